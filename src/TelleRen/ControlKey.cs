using System.Collections.Generic;

namespace TelleRen
{
    public class ControlKey
    {
        public string name { get; set; }
        public int value { get; set; }
        public string key { get; set; }

        public string controllerButton { get; set; }

        public List<ControlKey> LoadKeys()
        {
            List<ControlKey> keys = new List<ControlKey>();
            ControlKey el = null;

            el = new ControlKey();
            el.name = "V";
            el.controllerButton = "BACK";
            el.value = 0;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGTH STICK";
            el.controllerButton = "";
            el.value = 1;
            el.key = "b_112";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 2;
            el.key = "b_113";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RIGHT STICK";
            el.value = 3;
            el.key = "b_110";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 4;
            el.key = "b_111";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RIGHT STICK";
            el.value = 5;
            el.key = "b_108";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 6;
            el.key = "b_109";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "R3";
            el.value = 7;
            el.key = "t_L";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 8;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 9;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "PG UP";
            el.controllerButton = "LT";
            el.value = 10;
            el.key = "b_1009";
            keys.Add(el);

            el = new ControlKey();
            el.name = "PG DN";
            el.controllerButton = "RT";
            el.value = 11;
            el.key = "b_1010";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 12;
            el.key = "b_-1";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 13;
            el.key = "b_-1";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "DPAD RIGHT";
            el.value = 14;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL UP";
            el.controllerButton = "DPAD LEFT";
            el.value = 15;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "";
            el.value = 16;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL UP";
            el.controllerButton = "";
            el.value = 17;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "ENTER/SPACEBAR/LEFT CLICK";
            el.controllerButton = "A";
            el.value = 18;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT ALT";
            el.controllerButton = "X";
            el.value = 19;
            el.key = "b_1015";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT ALT";
            el.controllerButton = "";
            el.value = -1;
            el.key = "b_1016";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Z";
            el.controllerButton = "DPAD DOWN";
            el.value = 20;
            el.key = "t_Z";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "A";
            el.value = 21;
            el.key = "b_1000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "X";
            el.value = 22;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F";
            el.controllerButton = "Y";
            el.value = 23;
            el.key = "t_F";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "RT";
            el.value = 24;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "LT";
            el.value = 25;
            el.key = "b_101";
            keys.Add(el);

            el = new ControlKey();
            el.name = "C";
            el.controllerButton = "R3";
            el.value = 26;
            el.key = "t_C";
            keys.Add(el);

            el = new ControlKey();
            el.name = "UP ARROW/MOUSE WHEEL CLICK";
            el.controllerButton = "DPAD UP";
            el.value = 27;
            el.key = "b_194";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "L3";
            el.value = 28;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "B";
            el.controllerButton = "R3";
            el.value = 29;
            el.key = "t_B";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 30;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 31;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "LEFT STICK";
            el.value = 32;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 33;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "A";
            el.controllerButton = "LEFT STICK";
            el.value = 34;
            el.key = "t_A";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 35;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "L3";
            el.value = 36;
            el.key = "b_1013";
            keys.Add(el);

            el = new ControlKey();
            el.name = "TAB";
            el.controllerButton = "LB";
            el.value = 37;
            el.key = "b_1002";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "LB";
            el.value = 38;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "LEFT STICK";
            el.value = 39;
            el.key = "b_117";
            keys.Add(el);

            el = new ControlKey();
            el.name = "]";
            el.controllerButton = "LEFT STICK";
            el.value = 40;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "LEFT STICK";
            el.value = 41;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "]";
            el.controllerButton = "DPAD UP";
            el.value = 42;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "DPAD DOWN";
            el.value = 43;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "RB";
            el.value = 44;
            el.key = "t_Q";
            keys.Add(el);

            el = new ControlKey();
            el.name = "R";
            el.controllerButton = "B";
            el.value = 45;
            el.key = "t_R";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "DPAD RIGHT";
            el.value = 46;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "G";
            el.controllerButton = "DPAD LEFT";
            el.value = 47;
            el.key = "t_G";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Z";
            el.controllerButton = "DPAD DOWN";
            el.value = 48;
            el.key = "t_Z";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F";
            el.controllerButton = "Y";
            el.value = 49;
            el.key = "t_F";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "R3";
            el.value = 50;
            el.key = "b_117";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "DPAD RIGHT";
            el.value = 51;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "DPAD LEFT";
            el.value = 52;
            el.key = "t_Q";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "Y";
            el.value = 53;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "DPAD RIGHT";
            el.value = 54;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "RB";
            el.value = 55;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F9";
            el.controllerButton = "Y";
            el.value = 56;
            el.key = "b_178";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F10";
            el.controllerButton = "B";
            el.value = 57;
            el.key = "b_179";
            keys.Add(el);

            el = new ControlKey();
            el.name = "G";
            el.controllerButton = "DPAD LEFT";
            el.value = 58;
            el.key = "t_G";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 59;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "LEFT STICK";
            el.value = 60;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "LEFT STICK";
            el.value = 61;
            el.key = "b_1000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "LEFT STICK";
            el.value = 62;
            el.key = "b_1013";
            keys.Add(el);

            el = new ControlKey();
            el.name = "A";
            el.controllerButton = "LEFT STICK";
            el.value = 63;
            el.key = "t_A";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 64;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 66;
            el.key = "b_112";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 67;
            el.key = "b_113";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "LB";
            el.value = 68;
            el.key = "b_101";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "RB";
            el.value = 69;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "A";
            el.value = 70;
            el.key = "b_1014";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "RT";
            el.value = 71;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LT";
            el.value = 72;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 73;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "H";
            el.controllerButton = "DPAD RIGHT";
            el.value = 74;
            el.key = "t_H";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F";
            el.controllerButton = "Y";
            el.value = 75;
            el.key = "t_F";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "RB";
            el.value = 76;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "LT";
            el.value = 77;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "RT";
            el.value = 78;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "C";
            el.controllerButton = "R3";
            el.value = 79;
            el.key = "t_C";
            keys.Add(el);

            el = new ControlKey();
            el.name = "R";
            el.controllerButton = "B";
            el.value = 80;
            el.key = "t_R";
            keys.Add(el);

            el = new ControlKey();
            el.name = ".";
            el.controllerButton = "";
            el.value = 81;
            el.key = "t_.";
            keys.Add(el);

            el = new ControlKey();
            el.name = ",";
            el.controllerButton = "";
            el.value = 82;
            el.key = "t_,";
            keys.Add(el);

            el = new ControlKey();
            el.name = "=";
            el.controllerButton = "";
            el.value = 83;
            el.key = "t_=";
            keys.Add(el);

            el = new ControlKey();
            el.name = "-";
            el.controllerButton = "";
            el.value = 84;
            el.key = "t_-";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "DPAD LEFT";
            el.value = 85;
            el.key = "t_Q";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "L3";
            el.value = 86;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "RT";
            el.value = 87;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LT";
            el.value = 88;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "A";
            el.controllerButton = "LB";
            el.value = 89;
            el.key = "t_A";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "RB";
            el.value = 90;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "LT";
            el.value = 91;
            el.key = "b_101";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "RT";
            el.value = 92;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "R3";
            el.value = 93;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 95;
            el.key = "b_113";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM-/MOUSE WHEEL UP";
            el.controllerButton = "";
            el.value = 96;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM+/MOUSE WHEEL DOWN";
            el.controllerButton = "";
            el.value = 97;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 98;
            el.key = "b_112";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL UP";
            el.controllerButton = "X";
            el.value = 99;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "";
            el.value = 100;
            el.key = "t_[";
            keys.Add(el);

            el = new ControlKey();
            el.name = "H";
            el.controllerButton = "DPAD RIGHT";
            el.value = 101;
            el.key = "t_H";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "RB";
            el.value = 102;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "DPAD RIGHT";
            el.value = 103;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "H";
            el.controllerButton = "DPAD RIGHT";
            el.value = 104;
            el.key = "t_H";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 105;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "";
            el.value = 106;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 6";
            el.controllerButton = "LEFT STICK";
            el.value = 107;
            el.key = "b_139";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 4";
            el.controllerButton = "LEFT STICK";
            el.value = 108;
            el.key = "b_140";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 6";
            el.controllerButton = "LEFT STICK";
            el.value = 109;
            el.key = "b_142";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 8";
            el.controllerButton = "LEFT STICK";
            el.value = 111;
            el.key = "b_144";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 5";
            el.controllerButton = "LEFT STICK";
            el.value = 112;
            el.key = "b_141";
            keys.Add(el);

            el = new ControlKey();
            el.name = "G";
            el.controllerButton = "L3";
            el.value = 113;
            el.key = "t_G";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "A";
            el.value = 114;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL UP";
            el.controllerButton = "DPAD LEFT";
            el.value = 115;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "";
            el.value = 116;
            el.key = "t_[";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 7";
            el.controllerButton = "LB";
            el.value = 117;
            el.key = "b_143";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 9";
            el.controllerButton = "RB";
            el.value = 118;
            el.key = "b_145";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "DPAD RIGHT";
            el.value = 119;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 120;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "INSERT";
            el.controllerButton = "R3";
            el.value = 121;
            el.key = "b_200";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "";
            el.value = 122;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 6";
            el.controllerButton = "LEFT STICK";
            el.value = 123;
            el.key = "b_139";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 4";
            el.controllerButton = "LEFT STICK";
            el.value = 124;
            el.key = "b_140";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 6";
            el.controllerButton = "LEFT STICK";
            el.value = 125;
            el.key = "b_142";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 7";
            el.controllerButton = "LEFT STICK";
            el.value = 126;
            el.key = "b_143";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 8";
            el.controllerButton = "LEFT STICK";
            el.value = 127;
            el.key = "b_144";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM 5";
            el.controllerButton = "LEFT STICK";
            el.value = 128;
            el.key = "b_141";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "RT";
            el.value = 129;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LT";
            el.value = 130;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "X";
            el.value = 131;
            el.key = "b_1000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "A";
            el.value = 132;
            el.key = "b_1013";
            keys.Add(el);

            el = new ControlKey();
            el.name = "A";
            el.controllerButton = "LB";
            el.value = 133;
            el.key = "t_A";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "RB";
            el.value = 134;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "";
            el.value = 135;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "A";
            el.value = 136;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "CAPSLOCK";
            el.controllerButton = "A";
            el.value = 137;
            el.key = "b_1012";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "LT";
            el.value = 138;
            el.key = "t_Q";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "RT";
            el.value = 139;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "R";
            el.controllerButton = "B";
            el.value = 140;
            el.key = "t_R";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "A";
            el.value = 141;
            el.key = "t_Q";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "RT";
            el.value = 142;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "X";
            el.value = 143;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F/LEFT CLICK";
            el.controllerButton = "Y";
            el.value = 144;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F";
            el.controllerButton = "Y";
            el.value = 145;
            el.key = "t_F";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 146;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "A";
            el.controllerButton = "LEFT STICK";
            el.value = 147;
            el.key = "t_A";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 148;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 149;
            el.key = "t_S % t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "LEFT STICK";
            el.value = 150;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 151;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "LB";
            el.value = 152;
            el.key = "t_Q";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "RB";
            el.value = 153;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 154;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "";
            el.value = 155;
            el.key = "b_1000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "1";
            el.controllerButton = "";
            el.value = 157;
            el.key = "t_1";
            keys.Add(el);

            el = new ControlKey();
            el.name = "2";
            el.controllerButton = "";
            el.value = 158;
            el.key = "t_2";
            keys.Add(el);

            el = new ControlKey();
            el.name = "6";
            el.controllerButton = "";
            el.value = 159;
            el.key = "t_6";
            keys.Add(el);

            el = new ControlKey();
            el.name = "3";
            el.controllerButton = "";
            el.value = 160;
            el.key = "t_3";
            keys.Add(el);

            el = new ControlKey();
            el.name = "7";
            el.controllerButton = "";
            el.value = 161;
            el.key = "t_7";
            keys.Add(el);

            el = new ControlKey();
            el.name = "8";
            el.controllerButton = "";
            el.value = 162;
            el.key = "t_8";
            keys.Add(el);

            el = new ControlKey();
            el.name = "9";
            el.controllerButton = "";
            el.value = 163;
            el.key = "t_9";
            keys.Add(el);

            el = new ControlKey();
            el.name = "4";
            el.controllerButton = "";
            el.value = 164;
            el.key = "t_4";
            keys.Add(el);

            el = new ControlKey();
            el.name = "5";
            el.controllerButton = "";
            el.value = 165;
            el.key = "t_5";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F5";
            el.controllerButton = "";
            el.value = 166;
            el.key = "b_174";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F6";
            el.controllerButton = "";
            el.value = 167;
            el.key = "b_175";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F7";
            el.controllerButton = "";
            el.value = 168;
            el.key = "b_176";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F8";
            el.controllerButton = "";
            el.value = 169;
            el.key = "b_177";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F3";
            el.controllerButton = "B";
            el.value = 170;
            el.key = "b_172";
            keys.Add(el);

            el = new ControlKey();
            el.name = "CAPSLOCK";
            el.controllerButton = "";
            el.value = 171;
            el.key = "b_1012";
            keys.Add(el);

            el = new ControlKey();
            el.name = "UP ARROW";
            el.controllerButton = "DPAD UP";
            el.value = 172;
            el.key = "b_194";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DOWN ARROW";
            el.controllerButton = "DPAD DOWN";
            el.value = 173;
            el.key = "b_195";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT ARROW";
            el.controllerButton = "DPAD LEFT";
            el.value = 174;
            el.key = "b_196";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT ARROW";
            el.controllerButton = "DPAD RIGHT";
            el.value = 175;
            el.key = "b_197";
            keys.Add(el);

            el = new ControlKey();
            el.name = "ENTER/LEFT CLICK";
            el.controllerButton = "A";
            el.value = 176;
            el.key = "b_1003";
            keys.Add(el);

            el = new ControlKey();
            el.name = "BACKSPACE/ESC/RIGHT CLICK";
            el.controllerButton = "B";
            el.value = 177;
            el.key = "b_1004";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DEL";
            el.controllerButton = "Y";
            el.value = 178;
            el.key = "b_198";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "X";
            el.value = 179;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "";
            el.value = 180;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL UP";
            el.controllerButton = "";
            el.value = 181;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "L";
            el.controllerButton = "RT";
            el.value = 182;
            el.key = "t_L";
            keys.Add(el);

            el = new ControlKey();
            el.name = "G";
            el.controllerButton = "RB";
            el.value = 183;
            el.key = "t_G";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "R3";
            el.value = 184;
            el.key = "b_102";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F";
            el.controllerButton = "LB";
            el.value = 185;
            el.key = "t_F";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "L3";
            el.value = 186;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DOWN ARROW";
            el.controllerButton = "DPAD DOWN";
            el.value = 187;
            el.key = "b_195";
            keys.Add(el);

            el = new ControlKey();
            el.name = "UP ARROW";
            el.controllerButton = "DPAD UP";
            el.value = 188;
            el.key = "b_194";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT ARROW";
            el.controllerButton = "DPAD LEFT";
            el.value = 189;
            el.key = "b_196";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT ARROW";
            el.controllerButton = "DPAD RIGHT";
            el.value = 190;
            el.key = "b_197";
            keys.Add(el);

            el = new ControlKey();
            el.name = "ENTER";
            el.controllerButton = "A";
            el.value = 191;
            el.key = "b_1003";
            keys.Add(el);

            el = new ControlKey();
            el.name = "TAB";
            el.controllerButton = "Y";
            el.value = 192;
            el.key = "b_1002";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "X";
            el.value = 193;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "BACKSPACE";
            el.controllerButton = "B";
            el.value = 194;
            el.key = "b_1004";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 195;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 196;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "]";
            el.controllerButton = "RIGHT STICK";
            el.value = 197;
            el.key = "t_]";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 198;
            el.key = "b_117";
            keys.Add(el);

            el = new ControlKey();
            el.name = "P";
            el.controllerButton = "START";
            el.value = 199;
            el.key = "t_P";
            keys.Add(el);

            el = new ControlKey();
            el.name = "ESC";
            el.controllerButton = "";
            el.value = 200;
            el.key = "b_199";
            keys.Add(el);

            el = new ControlKey();
            el.name = "ENTER/NUMPAD ENTER";
            el.controllerButton = "A";
            el.value = 201;
            el.key = "b_1003";
            keys.Add(el);

            el = new ControlKey();
            el.name = "BACKSPACE/ESC";
            el.controllerButton = "B";
            el.value = 202;
            el.key = "b_199";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "X";
            el.value = 203;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "TAB";
            el.controllerButton = "Y";
            el.value = 204;
            el.key = "b_1002";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "LB";
            el.value = 205;
            el.key = "t_Q";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "RB";
            el.value = 206;
            el.key = "t_E";
            keys.Add(el);

            el = new ControlKey();
            el.name = "PG DN";
            el.controllerButton = "LT";
            el.value = 207;
            el.key = "b_1010";
            keys.Add(el);

            el = new ControlKey();
            el.name = "PG UP";
            el.controllerButton = "RT";
            el.value = 208;
            el.key = "b_1009";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "L3";
            el.value = 209;
            el.key = "b_1000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "R3";
            el.value = 210;
            el.key = "b_1013";
            keys.Add(el);

            el = new ControlKey();
            el.name = "TAB";
            el.controllerButton = "RB";
            el.value = 211;
            el.key = "b_1002";
            keys.Add(el);

            el = new ControlKey();
            el.name = "HOME";
            el.controllerButton = "BACK";
            el.value = 212;
            el.key = "b_1008";
            keys.Add(el);

            el = new ControlKey();
            el.name = "HOME";
            el.controllerButton = "RB";
            el.value = 213;
            el.key = "b_1008";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DEL";
            el.controllerButton = "X";
            el.value = 214;
            el.key = "b_198";
            keys.Add(el);

            el = new ControlKey();
            el.name = "ENTER";
            el.controllerButton = "A";
            el.value = 215;
            el.key = "b_1003";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "X";
            el.value = 216;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "CAPSLOCK";
            el.controllerButton = "BACK";
            el.value = 217;
            el.key = "b_1012";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 218;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 219;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 220;
            el.key = "b_112";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 221;
            el.key = "b_113";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "Y";
            el.value = 222;
            el.key = "b_101";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "A";
            el.value = 223;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "X";
            el.value = 224;
            el.key = "b_1013";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "B";
            el.value = 225;
            el.key = "b_101";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "LB";
            el.value = 226;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RB";
            el.value = 227;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "LT";
            el.value = 228;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "RT";
            el.value = 229;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "L3";
            el.value = 230;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "R3";
            el.value = 231;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "W";
            el.controllerButton = "DPAD UP";
            el.value = 232;
            el.key = "t_W";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "DPAD DOWN";
            el.value = 233;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "A";
            el.controllerButton = "DPAD LEFT";
            el.value = 234;
            el.key = "t_A";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "DPAD RIGHT";
            el.value = 235;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "V";
            el.controllerButton = "BACK";
            el.value = 236;
            el.key = "t_V";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "";
            el.value = 237;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "";
            el.value = 238;
            el.key = "b_101";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "";
            el.value = 239;
            el.key = "b_112";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "";
            el.value = 240;
            el.key = "b_113";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL UP";
            el.controllerButton = "";
            el.value = 241;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "";
            el.value = 242;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "~/`";
            el.controllerButton = "";
            el.value = 243;
            el.key = "t_`";
            keys.Add(el);

            el = new ControlKey();
            el.name = "M";
            el.controllerButton = "";
            el.value = 244;
            el.key = "t_M";
            keys.Add(el);

            el = new ControlKey();
            el.name = "T";
            el.controllerButton = "";
            el.value = 245;
            el.key = "t_T";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Y";
            el.controllerButton = "";
            el.value = 246;
            el.key = "t_Y";
            keys.Add(el);

            el = new ControlKey();
            el.name = "N";
            el.controllerButton = "";
            el.value = 249;
            el.key = "t_N";
            keys.Add(el);

            el = new ControlKey();
            el.name = "R";
            el.controllerButton = "L3";
            el.value = 250;
            el.key = "t_R";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F";
            el.controllerButton = "R3";
            el.value = 251;
            el.key = "t_F";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "LT";
            el.value = 252;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "C";
            el.controllerButton = "RT";
            el.value = 253;
            el.key = "t_C";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "";
            el.value = 254;
            el.key = "b_1000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "A";
            el.value = 255;
            el.key = "b_1003";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DEL";
            el.controllerButton = "X";
            el.value = 256;
            el.key = "b_198";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "RT";
            el.value = 257;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "A";
            el.value = 258;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "X";
            el.value = 259;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RT";
            el.value = 260;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SCROLLWHEEL UP";
            el.controllerButton = "DPAD LEFT";
            el.value = 261;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SCROLLWHEEL DOWN";
            el.controllerButton = "DPAD RIGHT";
            el.value = 262;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "R";
            el.controllerButton = "B";
            el.value = 263;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "Q";
            el.controllerButton = "A";
            el.value = 264;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 266;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 267;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 268;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "LEFT STICK";
            el.value = 269;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 270;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 271;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 272;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 273;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "RIGHT STICK";
            el.value = 274;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "RIGHT STICK";
            el.value = 275;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "LEFT STICK";
            el.value = 276;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "LEFT STICK";
            el.value = 277;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 278;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 279;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "LEFT STICK";
            el.value = 280;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "LEFT STICK";
            el.value = 281;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 282;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 283;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 284;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 285;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 286;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 287;
            el.key = "b_995";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F1";
            el.controllerButton = "A";
            el.value = 288;
            el.key = "b_170";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F2";
            el.controllerButton = "X";
            el.value = 289;
            el.key = "b_171";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 290;
            el.key = "b_112";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 291;
            el.key = "b_113";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RIGHT STICK";
            el.value = 292;
            el.key = "b_110";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RIGHT STICK";
            el.value = 293;
            el.key = "b_111";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RIGHT STICK";
            el.value = 294;
            el.key = "b_108";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RIGHT STICK";
            el.value = 295;
            el.key = "b_109";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DEL";
            el.controllerButton = "X";
            el.value = 296;
            el.key = "b_198";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DEL";
            el.controllerButton = "Y";
            el.value = 297;
            el.key = "b_198";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "A";
            el.value = 298;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "DOWN ARROW";
            el.controllerButton = "LB";
            el.value = 299;
            el.key = "b_195";
            keys.Add(el);

            el = new ControlKey();
            el.name = "UP ARROW";
            el.controllerButton = "RB";
            el.value = 300;
            el.key = "b_194";
            keys.Add(el);

            el = new ControlKey();
            el.name = "M";
            el.controllerButton = "A";
            el.value = 301;
            el.key = "t_M";
            keys.Add(el);

            el = new ControlKey();
            el.name = "S";
            el.controllerButton = "";
            el.value = 302;
            el.key = "t_S";
            keys.Add(el);

            el = new ControlKey();
            el.name = "U";
            el.controllerButton = "DPAD UP";
            el.value = 303;
            el.key = "t_U";
            keys.Add(el);

            el = new ControlKey();
            el.name = "H";
            el.controllerButton = "R3";
            el.value = 304;
            el.key = "t_H";
            keys.Add(el);

            el = new ControlKey();
            el.name = "B";
            el.controllerButton = "";
            el.value = 305;
            el.key = "t_B";
            keys.Add(el);

            el = new ControlKey();
            el.name = "N";
            el.controllerButton = "";
            el.value = 306;
            el.key = "t_N";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT ARROW";
            el.controllerButton = "DPAD RIGHT";
            el.value = 307;
            el.key = "b_197";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT ARROW";
            el.controllerButton = "DPAD LEFT";
            el.value = 308;
            el.key = "b_196";
            keys.Add(el);

            el = new ControlKey();
            el.name = "T";
            el.controllerButton = "DPAD DOWN";
            el.value = 309;
            el.key = "t_T";
            keys.Add(el);

            el = new ControlKey();
            el.name = "R";
            el.controllerButton = "BACK";
            el.value = 310;
            el.key = "t_R";
            keys.Add(el);

            el = new ControlKey();
            el.name = "K";
            el.controllerButton = "DPAD DOWN";
            el.value = 311;
            el.key = "t_K";
            keys.Add(el);

            el = new ControlKey();
            el.name = "[";
            el.controllerButton = "DPAD DOWN";
            el.value = 312;
            el.key = "t_[";
            keys.Add(el);

            el = new ControlKey();
            el.name = "]";
            el.controllerButton = "DPAD LEFT";
            el.value = 313;
            el.key = "t_]";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM +";
            el.controllerButton = "DPAD RIGHT";
            el.value = 314;
            el.key = "b_131";
            keys.Add(el);

            el = new ControlKey();
            el.name = "NUM -";
            el.controllerButton = "RB";
            el.value = 315;
            el.key = "b_130";
            keys.Add(el);

            el = new ControlKey();
            el.name = "PG UP";
            el.controllerButton = "LB";
            el.value = 316;
            el.key = "b_1009";
            keys.Add(el);

            el = new ControlKey();
            el.name = "PG DN";
            el.controllerButton = "";
            el.value = 317;
            el.key = "b_1010";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F5";
            el.controllerButton = "START";
            el.value = 318;
            el.key = "b_174";
            keys.Add(el);

            el = new ControlKey();
            el.name = "C";
            el.controllerButton = "";
            el.value = 319;
            el.key = "t_C";
            keys.Add(el);

            el = new ControlKey();
            el.name = "V";
            el.controllerButton = "";
            el.value = 320;
            el.key = "t_V";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "";
            el.value = 321;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "ESC";
            el.controllerButton = "";
            el.value = 322;
            el.key = "b_199";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "";
            el.value = 323;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "C";
            el.controllerButton = "";
            el.value = 324;
            el.key = "t_C";
            keys.Add(el);

            el = new ControlKey();
            el.name = "V";
            el.controllerButton = "";
            el.value = 325;
            el.key = "t_V";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "";
            el.value = 326;
            el.key = "b_1013";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F5";
            el.controllerButton = "";
            el.value = 327;
            el.key = "b_174";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "RT";
            el.value = 328;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "";
            el.value = 329;
            el.key = "b_100";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "";
            el.value = 330;
            el.key = "b_101";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "";
            el.value = 331;
            el.key = "b_2000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE DOWN";
            el.controllerButton = "RIGHT STICK";
            el.value = 332;
            el.key = "b_113";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE RIGHT";
            el.controllerButton = "RIGHT STICK";
            el.value = 333;
            el.key = "b_112";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "LEFT STICK";
            el.value = 334;
            el.key = "b_117";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL UP";
            el.controllerButton = "LEFT STICK";
            el.value = 335;
            el.key = "b_115";
            keys.Add(el);

            el = new ControlKey();
            el.name = "MOUSE WHEEL DOWN";
            el.controllerButton = "LEFT STICK";
            el.value = 336;
            el.key = "b_116";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 337;
            el.key = "t_X";
            keys.Add(el);

            el = new ControlKey();
            el.name = "A";
            el.controllerButton = "LEFT STICK";
            el.value = 338;
            el.key = "t_A";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 339;
            el.key = "t_D";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "LEFT STICK";
            el.value = 340;
            el.key = "b_1000";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "LEFT STICK";
            el.value = 341;
            el.key = "b_1013";
            keys.Add(el);

            el = new ControlKey();
            el.name = "D";
            el.controllerButton = "LEFT STICK";
            el.value = 342;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CTRL";
            el.controllerButton = "LEFT STICK";
            el.value = 343;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "F11";
            el.controllerButton = "DPAD RIGHT";
            el.value = 344;
            el.key = "b_102";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 345;
            el.key = "b_1002";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT CLICK";
            el.controllerButton = "LB";
            el.value = 346;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "RIGHT CLICK";
            el.controllerButton = "RB";
            el.value = 347;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SCROLLWHEEL CLICK";
            el.controllerButton = "Y";
            el.value = 348;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "TAB";
            el.controllerButton = "X";
            el.value = 349;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "L3";
            el.value = 350;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "L3";
            el.value = 351;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "LEFT SHIFT";
            el.controllerButton = "L3";
            el.value = 352;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "SPACEBAR";
            el.controllerButton = "A";
            el.value = 353;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 354;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "DPAD RIGHT";
            el.value = 355;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "E";
            el.controllerButton = "DPAD RIGHT";
            el.value = 356;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "X";
            el.controllerButton = "A";
            el.value = 357;
            el.key = "";
            keys.Add(el);

            el = new ControlKey();
            el.name = "";
            el.controllerButton = "RB";
            el.value = 358;
            el.key = "";
            keys.Add(el);

            return keys;
        }

        public int FindKey(string name)
        {
            return LoadKeys().Find(k => k.name == name.ToUpper())?.value ?? -1;
        }

        public int FindKeyByKey(string key)
        {
            return LoadKeys().Find(k => k.key.ToLower() == key.ToLower())?.value ?? -1;
        }

        public string GetKeyName(int key)
        {
            return LoadKeys().Find(k => k.value == key)?.name;
        }
        public string GetKeyControllerButton(int key)
        {
            return LoadKeys().Find(k => k.value == key)?.controllerButton;
        }
    }
}
