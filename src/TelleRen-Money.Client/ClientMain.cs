/*
 * Client side of a money system for a FiveM game. Once the server answers with a matching start
 * key, it registers chat commands and NUI callbacks for paying, requesting money, ATM deposits and
 * withdrawals, and a money menu. A command either acts on a given server ID at once, or stores the
 * amount, payment type and direction in fields and adds PayTargeting to the tick loop so the
 * player can pick a person by facing them. Payment methods check the cached `current` balances,
 * play a hand-off animation with a temporary prop, and then ask the server to move the money.
 * Balances come back through UpdateClient, while two ATM tick handlers find nearby machines and
 * open the ATM UI.
 */
using TelleRen;
using Config.Reader;
using CitizenFX.Core;
using CitizenFX.Core.Native;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenneLio.Client
{
    /// <summary>
    /// BaseScript registration means the constructor runs on resource load. It only wires event
    /// handlers and the spawn tick; commands, NUI callbacks and the ATM watchers exist only after
    /// StartScript passes its key check and calls Start.
    /// </summary>
    public class ClientMain : BaseScript
    {
        /// <summary>
        /// Model hashes of the ATM props, stored as decimal strings. They are filled by
        /// SetAtmHashes and compared against `prop.Model.Hash.ToString()` in FindNearestATM. This
        /// array must be set before AtmWatcher runs, which Start ensures by calling SetAtmHashes
        /// before adding the watcher.
        /// </summary>
        private string[] atmHashes;
        /// <summary>
        /// Settings come from the "settings.ini" file of the TelleRen-Money resource. Values are
        /// read on each use throughout the class rather than cached, with a default supplied at
        /// every call.
        /// </summary>
        iniconfig config = new iniconfig("TelleRen-Money", "settings.ini");
        /// <summary>
        /// Holds the key the server returns through DesyncReturn. StartScript clears it to "" and
        /// polls until it changes, so an empty value means "no reply yet".
        /// </summary>
        private string DesyncKey = "";
        /// <summary>
        /// Set after the first StartScript call whether or not the key matched, so later
        /// StartScript events are ignored and commands are never registered twice.
        /// </summary>
        private bool isStarted = false;
        private bool desynced = false;

        /// <summary>
        /// Local cache of the player's bank, cash and dirty balances. Payment methods check it
        /// before acting. UpdateClient overwrites it from the server, and the ATM and paycheck
        /// handlers change it directly before sending the new totals up.
        /// </summary>
        private accounts current = new TelleRen.accounts();
        private accounts prevAccount = new TelleRen.accounts();
        /// <summary>
        /// True while the player is using an ATM or during the 5-second cooldown in ExitAtm. While
        /// it is set, AtmWatcher stops scanning and ShowAtmPromptWatcher draws no prompt.
        /// </summary>
        private bool isATMing = false;
        /// <summary>
        /// World point one unit above the nearest ATM, used as the prompt anchor. Vector3.Zero is
        /// the "no ATM in range" marker tested by ShowAtmPromptWatcher.
        /// </summary>
        private Vector3 ATM = Vector3.Zero;
        /// <summary>
        /// Prop of the nearest ATM. It is set together with ATM, so it is non-null whenever ATM is
        /// not Vector3.Zero; ShowAtmPromptWatcher relies on this when it reads `_atm.Handle`.
        /// </summary>
        private Prop _atm = null;
        /// <summary>
        /// Built-in ATM model names that are always watched. SetAtmHashes adds any extra models
        /// from the config after these.
        /// </summary>
        private string[] atmModels = "prop_atm_01,prop_atm_02,prop_atm_03,prop_fleeca_atm".Split(',');
        /// <summary>
        /// Maps key names from the config (such as "E", "X" or "BACKSPACE") to control IDs, and
        /// control IDs to display names for prompts.
        /// </summary>
        ControlKey Keys = new ControlKey();
        /// <summary>
        /// Set to true while PayTargeting runs and cleared on every path that removes PayTargeting
        /// from the tick loop.
        /// </summary>
        private bool searching = false;
        /// <summary>
        /// TargetAmount, PaymentType and PaymentDirection are written by a command or MenuCommand
        /// just before PayTargeting is added to the tick loop. PayTargeting reads them when the
        /// player confirms. PaymentType is one of "cash", "card", "dirty" or "rain", and
        /// PaymentDirection is "give" or "request".
        /// </summary>
        private double TargetAmount = 0;
        private string PaymentType = "cash";
        private string PaymentDirection = "request";
        /// <summary>
        /// ATM fee read from config in Start, with a default of 3.50. It is added on top of a
        /// withdrawal and taken out of a deposit.
        /// </summary>
        private double fee = 0;
        /// <summary>
        /// Set by PayTargeting for cash and dirty payments and cash requests. The hand-over methods
        /// walk to this player only when their server ID equals the ToId being paid.
        /// </summary>
        private Player TargetPlayer = null;
        private int atmscreen = -1;
        /// <summary>
        /// Guards displayTotals so two balance pop-ups queue one after another instead of drawing
        /// on top of each other.
        /// </summary>
        private bool isDisplaying = false;



        /// <summary>
        /// Handlers are bound here so server events can reach the script as soon as it loads.
        /// StartScript and DesyncReturn must exist before Start can run.
        /// </summary>
        public ClientMain()
        {


            EventHandlers["TelleRen-Money:StartScript"] += new Action<string>(StartScript);

            EventHandlers["TelleRen-Money:DesyncReturn"] += new Action<string>(DesyncReturn);


            // Runs once, shortly after load, to tell the server the player has spawned.
            // OnPlayerSpawned removes itself from the tick loop afterwards.
            Tick += OnPlayerSpawned;

            EventHandlers["TelleRen-Money:Desync"] += new Action(Desync);

            // The server pushes the bank, cash and dirty balances plus a character ID here. This
            // is the normal path by which `current` gets refreshed after payments.
            EventHandlers["TelleRen-Money:UpdateClient"] += new Action<double, double, double, int>(UpdateClient);
            EventHandlers["TelleRen-Money:Notification"] += new Action<NotificationType, string>(BDNotification);
            EventHandlers["TelleRen-Money:Notify"] += new Action<string>(Notify);

            // The server relays another player's make-it-rain to this client with that player's
            // server ID, so the particles play on their ped here as well.
            EventHandlers["TelleRen-Money:SyncMakeItRain_cl"] += new Action<int, double>(MakeItRainParticles);

            EventHandlers["TelleRen-Money:GetPaycheck"] += new Action<double>(GetPaycheck);

            EventHandlers["TelleRen-Money:CreditCardMachine_cl"] += new Action(CCMachine);
            EventHandlers["TelleRen-Money:ReceiveCash"] += new Action(ReceiveCash);
            // An incoming request to pay someone. MoneyRequest lets the player accept or refuse,
            // and accepting reuses HandCash or DebitPurchase.
            EventHandlers["TelleRen-Money:MoneyRequest"] += new Action<string, int, string, double>(MoneyRequest);
            EventHandlers["TelleRen-Money:PaymentRefused"] += new Action<bool>(PaymentRefused);

            // The same methods the commands call are also exposed as events, so other resources or
            // the server can start a card, cash or rain payment toward a server ID.
            EventHandlers["TelleRen-Money:DebitPurchase"] += new Action<double, int>(DebitPurchase);
            EventHandlers["TelleRen-Money:CashPurchase"] += new Action<double, int>(HandCash);
            EventHandlers["TelleRen-Money:MakeItRain"] += new Action<double, int>(MakeItRain);



        }

        /// <summary>
        /// A tick handler that does its work once. It waits 1.2 seconds, fires PlayerSpawned, and
        /// then unsubscribes so it never runs again.
        /// </summary>
        private async Task OnPlayerSpawned()
        {

            await Delay(1200);


            TriggerServerEvent("TelleRen-Money:PlayerSpawned");
            Tick -= OnPlayerSpawned;
        }

        private void Desync()
        {
            desynced = true;
        }

        /// <summary>
        /// Handles commands from the NUI money menu. Each command first asks for an amount with
        /// GetAmount, which returns -1 on invalid input. The set commands send the total to the
        /// server straight away. The pay and request commands store the amount, type and direction
        /// and then start PayTargeting. Unknown command strings do nothing.
        /// </summary>
        private async void MenuCommand(string command)
        {

            Debug.WriteLine("MenuCommand " + command);
            if (command == "setcash")
            {
                double amount = await GetAmount();
                // GetAmount returns -1 both for input that is not a number and for amounts above
                // 900000000, so this test is what rejects invalid input.
                if (amount > -1)
                {
                    SetMoney("cash", amount);
                }
            }
            else if (command == "setbank")
            {
                double amount = await GetAmount();
                if (amount > -1)
                {
                    SetMoney("bank", amount);
                }
            }
            else if (command == "paycash")
            {
                double amount = await GetAmount();
                if (amount > -1)
                {
                    TargetAmount = amount;
                    PaymentType = "cash";
                    PaymentDirection = "give";
                    Tick += PayTargeting;
                }
            }
            else if (command == "paycard")
            {
                double amount = await GetAmount();
                if (amount > -1)
                {
                    TargetAmount = amount;
                    PaymentType = "card";
                    PaymentDirection = "give";
                    Tick += PayTargeting;
                }
            }
            else if (command == "makeitrain")
            {
                double amount = await GetAmount();
                if (amount > -1)
                {
                    TargetAmount = amount;
                    PaymentType = "rain";
                    PaymentDirection = "give";
                    Tick += PayTargeting;
                }
            }
            else if (command == "reqcash")
            {
                double amount = await GetAmount();
                if (amount > -1)
                {
                    TargetAmount = amount;
                    PaymentType = "cash";
                    PaymentDirection = "request";
                    Tick += PayTargeting;
                }
            }
            else if (command == "reqcard")
            {
                double amount = await GetAmount();
                if (amount > -1)
                {
                    TargetAmount = amount;
                    PaymentType = "card";
                    PaymentDirection = "request";
                    Tick += PayTargeting;
                }
            }
        }

        private void CreateMenu()
        {

            Debug.WriteLine("Opening Menu... or trying to");
            TriggerEvent("TelleRen-Money:OpenMenuCommand");

        }

        /// <summary>
        /// The server's reply to DesyncProtector. Storing it here releases the polling loop in
        /// StartScript.
        /// </summary>
        private void DesyncReturn(string s)
        {
            DesyncKey = s;
        }

        /// <summary>
        /// Gates the whole script. It sends the configured DesyncKey to the server, waits for the
        /// reply in DesyncKey, and calls Start only when the reply equals the `prophandle` argument
        /// this event was raised with. Either way isStarted is set, so a mismatch leaves the script
        /// idle until a reload.
        /// </summary>
        private async void StartScript(string prophandle)
        {
            if (!isStarted)
            {

                // The key is cleared before sending so that an old reply cannot satisfy the wait
                // loop below.
                DesyncKey = "";
                TriggerServerEvent("TelleRen-Money:DesyncProtector", config.GetStringValue("settings", "DesyncKey", "111111111111"));
                // Polls every frame until DesyncReturn fills the key. There is no time limit, so
                // the method stays here if the server never replies.
                while (DesyncKey == "")
                {
                    await Delay(1);

                }
                if (prophandle != DesyncKey)
                {
                    isStarted = true;
                    Debug.WriteLine("Not started");
                    return;
                }
                Start();
                isStarted = true;
                Debug.WriteLine("Started");
            }
        }


        /// <summary>
        /// Does the real setup once a network session is active. If no session is active yet, it
        /// waits one second and calls itself again. Setup sends the ATM increment and fee to the
        /// NUI, builds the ATM hash list, starts both ATM watchers, and registers every chat
        /// command, chat suggestion and NUI callback.
        /// </summary>
        private async void Start()
        {
            if (API.NetworkIsSessionActive())
            {
                Debug.WriteLine("ZenneLio System Started");
                // Asks the server to send the current totals, which arrive through UpdateClient.
                // The one-second wait that follows gives that reply time before the UI is
                // configured.
                TriggerServerEvent("TelleRen-Money:SetupTotals", -1, -1);
                await Delay(1000);

                // NuiMessage has no generic value field, so setIncrement and setFee carry their
                // value in the `bank` property.
                API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("setIncrement", config.GetIntValue("settings", "atmIncrement", 10).ToString(), "", false, "")));
                fee = config.GetDoubleValue("settings", "atmFee", 3.50);
                API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("setFee", fee.ToString(), "", false, "")));

                // Must come before AtmWatcher is added to the tick loop, because FindNearestATM
                // reads atmHashes.
                SetAtmHashes();
                Tick += AtmWatcher;
                Tick += ShowAtmPromptWatcher;

                API.RegisterCommand("money", new Action(CreateMenu), false);
                TriggerEvent("chat:addSuggestion", "/money", "Open Money Menu.");

                // Every payment command follows the same argument rule. With one argument it
                // stores the amount and starts the on-screen selector. With two, the second
                // argument is a server ID that is paid or asked directly, after refusing the
                // player's own ID. If the second argument is not an integer, nothing happens, and
                // any other argument count is ignored.
                API.RegisterCommand("paymecard", new Action<int, List<object>, string>((source, arguments, raw) =>
                {
                    //call payment related event
                    if (arguments != null && arguments.Count == 1)
                    {
                        //request from anyone
                        double requestedamount = 0;
                        if (double.TryParse(arguments.First().ToString(), out requestedamount))
                        {
                            TargetAmount = requestedamount;
                            PaymentType = "card";
                            PaymentDirection = "request";
                            Tick += PayTargeting;
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }
                    }
                    else if (arguments != null && arguments.Count == 2)
                    {
                        //request from target
                        double requestedamount = 0;
                        int target = -1;
                        if (double.TryParse(arguments.First().ToString(), out requestedamount))
                        {
                            if (int.TryParse(arguments[1].ToString(), out target))
                            {
                                // Compares this client's own server ID with the target so a player
                                // cannot request from or pay themselves.
                                if (API.GetPlayerServerId(Game.Player.Handle) == target)
                                {
                                    BDNotification(NotificationType.Error, "You can't pay yourself");
                                }
                                else
                                {
                                    CardRequest(requestedamount, target);
                                }
                            }
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }

                    }

                }), false);

                // The empty statement after the call does nothing.
                TriggerEvent("chat:addSuggestion", "/paymecard", "Request a credit card payment from someone", new[] {
                    new { name = "How much...", help = "How much are you requesting"},
                    new { name = "Optional...", help = "Server ID of who you are requesting from"}
                }); ;



                API.RegisterCommand("paymecash", new Action<int, List<object>, string>((source, arguments, raw) =>
                {
                    //call payment related event
                    if (arguments != null && arguments.Count == 1)
                    {
                        //request from anyone
                        double requestedamount = 0;
                        if (double.TryParse(arguments.First().ToString(), out requestedamount))
                        {
                            TargetAmount = requestedamount;
                            PaymentType = "cash";
                            PaymentDirection = "request";
                            Tick += PayTargeting;
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }
                    }
                    else if (arguments != null && arguments.Count == 2)
                    {
                        //request from target
                        double requestedamount = 0;
                        int target = -1;
                        if (double.TryParse(arguments.First().ToString(), out requestedamount))
                        {
                            if (int.TryParse(arguments[1].ToString(), out target))
                            {
                                if (API.GetPlayerServerId(Game.Player.Handle) == target)
                                {
                                    BDNotification(NotificationType.Error, "You can't pay yourself");
                                }
                                else
                                {
                                    CashRequest(requestedamount, target);
                                }
                            }
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }

                    }

                }), false);

                TriggerEvent("chat:addSuggestion", "/paymecash", "Request a cash payment from someone", new[] {
                    new { name = "How much...", help = "How much are you requesting"},
                    new { name = "Optional...", help = "Server ID of who you are requesting from"}
                }); ;



                // Same argument rule as the other payment commands, with type "rain". With a
                // target ID it calls MakeItRain directly, which plays the animation and then pays
                // that player.
                API.RegisterCommand("makeitrain", new Action<int, List<object>, string>((source, arguments, raw) =>
                {
                    if (arguments != null && arguments.Count == 1)
                    {
                        //request from anyone
                        double amount = 0;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            TargetAmount = amount;
                            PaymentType = "rain";
                            PaymentDirection = "give";
                            Tick += PayTargeting;
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }
                    }
                    else if (arguments != null && arguments.Count == 2)
                    {
                        //request from target
                        double amount = 0;
                        int target = -1;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            if (int.TryParse(arguments[1].ToString(), out target))
                            {
                                if (API.GetPlayerServerId(Game.Player.Handle) == target)
                                {
                                    BDNotification(NotificationType.Error, "You can't pay yourself");
                                }
                                else
                                {
                                    MakeItRain(amount, target);
                                }
                            }
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }

                    }

                }), false);

                TriggerEvent("chat:addSuggestion", "/makeitrain", "Make it rain cash for something", new[] {
                                new { name = "How much...", help = "How much are you paying"},
                                new { name = "Optional...", help = "Server ID of who you are paying (or you can leave it blank and use the on screen selector)"}
                            }); ;

                API.RegisterCommand("paycash", new Action<int, List<object>, string>((source, arguments, raw) =>
                {
                    //call payment related event
                    if (arguments != null && arguments.Count == 1)
                    {
                        //request from anyone
                        double amount = 0;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            TargetAmount = amount;
                            PaymentType = "cash";
                            PaymentDirection = "give";
                            Tick += PayTargeting;
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }
                    }
                    else if (arguments != null && arguments.Count == 2)
                    {
                        //request from target
                        double amount = 0;
                        int target = -1;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            if (int.TryParse(arguments[1].ToString(), out target))
                            {
                                if (API.GetPlayerServerId(Game.Player.Handle) == target)
                                {
                                    BDNotification(NotificationType.Error, "You can't pay yourself");
                                }
                                else
                                {
                                    HandCash(amount, target);
                                }
                            }
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }

                    }

                }), false);

                TriggerEvent("chat:addSuggestion", "/paycash", "Pay cash for something", new[] {
                    new { name = "How much...", help = "How much are you paying"},
                    new { name = "Optional...", help = "Server ID of who you are paying"}
                }); ;



                API.RegisterCommand("paycard", new Action<int, List<object>, string>((source, arguments, raw) =>
                {
                    //call payment related event
                    if (arguments != null && arguments.Count == 1)
                    {
                        //request from anyone
                        double amount = 0;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            TargetAmount = amount;
                            PaymentType = "card";
                            PaymentDirection = "give";
                            Tick += PayTargeting;
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }
                    }
                    else if (arguments != null && arguments.Count == 2)
                    {
                        //request from target
                        double amount = 0;
                        int target = -1;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            if (int.TryParse(arguments[1].ToString(), out target))
                            {
                                if (API.GetPlayerServerId(Game.Player.Handle) == target)
                                {
                                    BDNotification(NotificationType.Error, "You can't pay yourself");
                                }
                                else
                                {
                                    DebitPurchase(amount, target);
                                }
                            }
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }

                    }

                }), false);

                TriggerEvent("chat:addSuggestion", "/paycard", "Pay with a credit card for something", new[] {
                    new { name = "How much...", help = "How much are you paying"},
                    new { name = "Optional...", help = "Server ID of who you are paying"}
                });

                // Dirty cash follows the same flow as cash, but HandDirty checks and pays from the
                // dirty balance.
                API.RegisterCommand("paydirty", new Action<int, List<object>, string>((source, arguments, raw) =>
                {
                    //call payment related event
                    if (arguments != null && arguments.Count == 1)
                    {
                        //request from anyone
                        double amount = 0;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            TargetAmount = amount;
                            PaymentType = "dirty";
                            PaymentDirection = "give";
                            Tick += PayTargeting;
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }
                    }
                    else if (arguments != null && arguments.Count == 2)
                    {
                        //request from target
                        double amount = 0;
                        int target = -1;
                        if (double.TryParse(arguments.First().ToString(), out amount))
                        {
                            if (int.TryParse(arguments[1].ToString(), out target))
                            {
                                if (API.GetPlayerServerId(Game.Player.Handle) == target)
                                {
                                    BDNotification(NotificationType.Error, "You can't pay yourself");
                                }
                                else
                                {
                                    HandDirty(amount, target);
                                }
                            }
                        }
                        else
                        {
                            BDNotification(NotificationType.Error, "Enter a valid amount");
                        }

                    }

                }), false);

                TriggerEvent("chat:addSuggestion", "/paydirty", "Pay dirty cash for something", new[] {
                    new { name = "How much...", help = "How much are you paying"},
                    new { name = "Optional...", help = "Server ID of who you are paying"}
                });


                // setcash and setbank are registered only when looseMode is on, which is the
                // default. Both reject amounts above 900000000 and anything that does not parse.
                if (config.GetBoolValue("settings", "looseMode", true))
                {
                    API.RegisterCommand("setcash", new Action<int, List<object>, string>((source, arguments, raw) =>
                    {
                        if (arguments != null && arguments.Count == 1)
                        {
                            double amount = 0;
                            if (double.TryParse(arguments.First().ToString(), out amount))
                            {
                                if (amount > 900000000)
                                {
                                    displayText("Invalid amount", "red", 2000);
                                }
                                else
                                {
                                    SetMoney("cash", amount);

                                }
                            }
                            else
                            {
                                displayText("Invalid amount", "red", 2000);
                            }
                        }


                    }), false);

                    TriggerEvent("chat:addSuggestion", "/setcash", "Set your cash total", new[] {
                        new { name = "How much...", help = "How much cash should you have"}
                    }); ;

                    API.RegisterCommand("setbank", new Action<int, List<object>, string>((source, arguments, raw) =>
                    {
                        double amount = 0;
                        // FirstOrDefault handles an empty argument list: null goes to TryParse,
                        // which fails, and the invalid-amount message is shown.
                        if (double.TryParse(arguments.FirstOrDefault()?.ToString(), out amount))
                        {
                            if (amount > 900000000)
                            {
                                displayText("Invalid amount - Be Reasonable", "red", 2000);
                            }
                            else
                            {
                                SetMoney("bank", amount);

                            }
                        }
                        else
                        {
                            displayText("Invalid amount - Be Reasonable", "red", 2000);
                        }

                    }), false);

                    TriggerEvent("chat:addSuggestion", "/setbank", "Set your bank total", new[] {
                        new { name = "How much...", help = "How much bank money should you have"}
                    }); ;
                }

                // Bridge for the NUI menu. The MoneyMenu callback runs this command with the
                // menu's command string, and the first argument is passed on to MenuCommand.
                API.RegisterCommand("moneymenucommand", new Action<int, List<object>, string>((source, arguments, raw) =>
                {
                    Debug.WriteLine("moneymenucommand " + arguments.FirstOrDefault()?.ToString());
                    MenuCommand(arguments.FirstOrDefault()?.ToString());
                }), false);

                TriggerEvent("chat:addSuggestion", "/moneymenucommand", "Do not use, internal script use only");

                // Raised locally by CreateMenu, which the /money command calls. It shows the menu
                // and gives the NUI keyboard and mouse focus.
                EventHandlers["TelleRen-Money:OpenMenuCommand"] += new Action(() =>
                {
                    API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("menu", "", "", true, "")));
                    API.SetNuiFocus(true, true);
                });

                API.RegisterNuiCallbackType("MoneyMenu");

                // Focus is released before the command runs so the amount keyboard and the
                // targeting controls receive input. `cb(true)` acknowledges the NUI request either
                // way.
                EventHandlers["__cfx_nui:MoneyMenu"] += new Action<IDictionary<string, object>, CallbackDelegate>((data, cb) =>
                {
                    API.SetNuiFocus(false, false);
                    object entry;
                    if (data.TryGetValue("command", out entry))
                    {
                        API.ExecuteCommand("moneymenucommand " + entry);
                    }
                    cb(true);
                });

                API.RegisterNuiCallbackType("ExitAtm");

                EventHandlers["__cfx_nui:ExitAtm"] += new Action<IDictionary<string, object>, CallbackDelegate>((data, cb) =>
                {

                    ExitAtm();

                    cb(true);
                });

                API.RegisterNuiCallbackType("AtmDeposit");

                // Deposit is computed locally. The fee comes out of the deposited amount, and cash
                // must cover the full amount. For example, with fee 3.50, depositing 100 needs
                // cash of at least 100, lowers cash by 100 and raises bank by 96.50. New totals
                // are then sent with SetTotals and the ATM screen is refreshed.
                EventHandlers["__cfx_nui:AtmDeposit"] += new Action<IDictionary<string, object>, CallbackDelegate>((data, cb) =>
                {


                    object amount;
                    if (!data.TryGetValue("amount", out amount))
                    {
                        cb(new { error = "Amount Invalid!" });
                    }
                    else
                    {
                        double total = 0;
                        // The TryParse result is not checked. A value that fails to parse leaves
                        // total at 0, so the `total > 0` test skips the transfer and only
                        // `cb(true)` runs.
                        double.TryParse(amount.ToString(), out total);

                        if (total > 0)
                        {
                            if (total > current.cash)
                            {
                                API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("atmerror", current.bank.ToString("C"), current.cash.ToString("C"), true, "INSUFFICIENT FUNDS")));
                            }
                            else
                            {
                                current.bank += total - fee;
                                current.cash -= total;
                                TriggerServerEvent("TelleRen-Money:SetTotals", current.bank, current.cash, current.dirty, -1);
                                API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("atm", current.bank.ToString("C"), current.cash.ToString("C"), true, "")));
                            }
                        }

                        cb(true);
                    }

                });

                API.RegisterNuiCallbackType("AtmWithdrawl");

                // Withdrawal charges the fee on top, so bank must cover the amount plus the fee.
                // For example, with fee 3.50, withdrawing 100 needs bank of at least 103.50,
                // lowers bank by 103.50 and raises cash by 100.
                EventHandlers["__cfx_nui:AtmWithdrawl"] += new Action<IDictionary<string, object>, CallbackDelegate>((data, cb) =>
                {


                    object amount;
                    if (!data.TryGetValue("amount", out amount))
                    {
                        cb(new { error = "Amount Invalid!" });
                    }
                    else
                    {
                        double total = 0;
                        double.TryParse(amount.ToString(), out total);

                        if (total > 0)
                        {
                            if (total + fee > current.bank)
                            {
                                API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("atmerror", current.bank.ToString("C"), current.cash.ToString("C"), true, "INSUFFICIENT FUNDS")));
                            }
                            else
                            {
                                current.bank -= total + fee;
                                current.cash += total;
                                TriggerServerEvent("TelleRen-Money:SetTotals", current.bank, current.cash, current.dirty, -1);
                                API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("atm", current.bank.ToString("C"), current.cash.ToString("C"), true, "")));
                            }
                        }

                        cb(true);
                    }

                });
            } else
            {
                // No active session yet, so it retries after a second. Each retry is a new Start
                // call, and the earlier call continues to the delay below.
                await Delay(1000);
                Start();
            }


            await Delay(5000);
        }

        /// <summary>
        /// JSON payload for the NUI page, serialised by Json.NET with these property names. The
        /// constructor's `display` argument becomes the `toggle` property. The `action` values used
        /// in this class are setIncrement, setFee, menu, atm and atmerror.
        /// </summary>
        class NuiMessage
        {
            public string action { get; set; }
            public string bank { get; set; }
            public string cash { get; set; }
            public bool toggle { get; set; }
            public string message { get; set; }

            public NuiMessage(string action, string bank, string cash, bool display, string message)
            {
                this.action = action;
                this.bank = bank;
                this.cash = cash;
                this.toggle = display;
                this.message = message;
            }
        }

        /// <summary>
        /// Closes the ATM session. It frees the cursor and stops the ATM scenario at once, but
        /// isATMing stays true for 5 more seconds, so the prompt cannot reappear and reopen the ATM
        /// right after leaving.
        /// </summary>
        private async void ExitAtm()
        {
            API.SetNuiFocus(false, false);
            Game.PlayerPed.Task.ClearAll();
            await Delay(5000);
            isATMing = false;
        }

        /// <summary>
        /// Runs every frame while the player chooses someone to pay or ask. It sweeps a capsule of
        /// radius 1 from 1 to 10 units in front of the player's ped. When another player's ped is
        /// hit, a 3D prompt is drawn over them, and releasing the choose key dispatches on
        /// PaymentDirection and PaymentType. The generic key pays without a target (-1), and
        /// Backspace or death cancels. Every exit path removes the handler from the tick loop.
        /// </summary>
        private async Task PayTargeting()
        {
            searching = true;
            Vector3 locPed = API.GetEntityCoords(API.GetPlayerPed(-1), false);
            // Both points come from GetOffsetFromEntityInWorldCoords with the offset on the Y
            // axis, so the sweep starts 1 unit and ends 10 units ahead of the ped, relative to
            // where it faces.
            Vector3 coords = API.GetOffsetFromEntityInWorldCoords(API.GetPlayerPed(-1), 0, 1f, 0);
            bool raycast = false;
            var endCoords = new Vector3();
            var surfaceNormal = new Vector3();
            var entityHit = -1;

            var direction = API.GetOffsetFromEntityInWorldCoords(API.GetPlayerPed(-1), 0, 10f, 0);


            var shape = API.StartShapeTestCapsule(coords.X, coords.Y, coords.Z, direction.X, direction.Y, direction.Z, 1f, 4, API.GetPlayerPed(-1), 4);

            // Only a result value of 2 is treated as usable. Any other result, or a hit that is
            // not another player's ped, falls through to the "looking for" hint instead.
            var result = API.GetShapeTestResult(shape, ref raycast, ref endCoords, ref surfaceNormal, ref entityHit);

            if (result == 2 && entityHit > -1 && entityHit != Game.PlayerPed.Handle && API.IsPedAPlayer(entityHit))
            {

                var playerpos = API.GetEntityCoords(entityHit, false);
                if (PaymentDirection == "give")
                {
                    if (config.GetBoolValue("settings", "ShowPrompts", true))
                    {
                        // The prompt text comes from the config, with defaults. With ShowPrompts
                        // off, only the key label is drawn.
                        DrawText3D(playerpos, "[~r~" + config.GetStringValue("keys", "SearchChoose", "E") + "~w~] " + config.GetStringValue("locales", "SearchPay", "PAY THIS PERSON"));
                    }
                    else
                    {
                        DrawText3D(playerpos, "[~r~" + config.GetStringValue("keys", "SearchChoose", "E") + "~w~] ");
                    }
                }
                else
                {
                    if (config.GetBoolValue("settings", "ShowPrompts", true))
                    {
                        DrawText3D(playerpos, "[~r~" + config.GetStringValue("keys", "SearchChoose", "E") + "~w~] " + config.GetStringValue("locales", "SearchRequest", "REQUEST FROM THIS PERSON"));
                    }
                    else
                    {
                        DrawText3D(playerpos, "[~r~" + config.GetStringValue("keys", "SearchChoose", "E") + "~w~] ");
                    }
                }

                if (API.IsControlJustReleased(0, Keys.FindKey(config.GetStringValue("keys", "SearchChoose", "E"))))
                {
                    searching = false;
                    if (entityHit > -1)
                    {
                        Player payee = null;
                        // Maps the hit ped handle back to a Player by comparing it with each
                        // player's character handle, because the payment calls need a server ID.
                        foreach (Player p in Players)
                        {
                            if (p.Character.Handle == entityHit)
                            {
                                payee = p;
                                break;
                            }
                        }

                        // The ped turns toward the payee and gets one second before its tasks are
                        // cleared and the payment starts.
                        Game.PlayerPed.Task.TurnTo(payee.Character);

                        await Delay(1000);

                        Game.PlayerPed.Task.ClearAll();
                        // Giving supports card, cash, dirty and rain. Requesting supports only
                        // card and cash; any other type in request mode sends nothing but still
                        // ends targeting.
                        if (PaymentDirection == "give")
                        {
                            if (PaymentType == "card")
                            {

                                DebitPurchase(TargetAmount, API.GetPlayerServerId(payee.Handle));

                            }
                            else if (PaymentType == "cash")
                            {
                                // TargetPlayer is set for cash and dirty so HandCash and HandDirty
                                // can walk the ped up to this player. The card and rain branches
                                // do not set it.
                                TargetPlayer = payee;
                                HandCash(TargetAmount, API.GetPlayerServerId(payee.Handle));
                            }
                            else if (PaymentType == "dirty")
                            {
                                TargetPlayer = payee;
                                HandDirty(TargetAmount, API.GetPlayerServerId(payee.Handle));
                            }
                            else if (PaymentType == "rain")
                            {
                                MakeItRain(TargetAmount, API.GetPlayerServerId(payee.Handle));
                            }
                        }
                        else
                        {
                            if (PaymentType == "card")
                            {

                                CardRequest(TargetAmount, API.GetPlayerServerId(payee.Handle));

                            }
                            else if (PaymentType == "cash")
                            {
                                TargetPlayer = payee;
                                CashRequest(TargetAmount, API.GetPlayerServerId(payee.Handle));
                            }
                        }

                        Tick -= PayTargeting;
                        payee = null;
                    }
                }
            }
            else
            {
                if (PaymentDirection == "give")
                {
                    displayText(config.GetStringValue("locales", "scanningPeopleTargets", "Looking for who to pay... or [~r~{PayGenericKey}~w~] to just pay generic").Replace("{PayGenericKey}", config.GetStringValue("keys", "PayGeneric", "X")) + "...", "white", 1);
                }
                else
                {
                    displayText(config.GetStringValue("locales", "scanningPeopleTargetsRequest", "Looking for who to request... or [~r~{PayGenericKey}~w~] to just request generic").Replace("{PayGenericKey}", config.GetStringValue("keys", "PayGeneric", "X")) + "...", "white", 1);
                }
            }

            // The generic key bypasses target selection. In give mode it pays with ToId -1, which
            // CheckPayee accepts and which sends PayGeneric instead of PayPerson. A request has no
            // generic form, so it only shows a message.
            if (API.IsControlJustReleased(0, Keys.FindKey(config.GetStringValue("keys", "PayGeneric", "X"))))
            {
                searching = false;
                Tick -= PayTargeting;
                if (PaymentDirection != "give")
                {
                    displayText("No one is willing to give you anything.", "red", 2000);
                }
                else
                {
                    if (PaymentType == "card")
                    {

                        DebitPurchase(TargetAmount, -1);

                    }
                    else if (PaymentType == "cash")
                    {
                        HandCash(TargetAmount, -1);
                    }
                    else if (PaymentType == "dirty")
                    {
                        HandDirty(TargetAmount, -1);
                    }
                    else if (PaymentType == "rain")
                    {
                        MakeItRain(TargetAmount, -1);
                    }
                }
            }
            // Backspace uses IsControlJustPressed, while the other keys here use JustReleased.
            // Dying also cancels, so the loop does not keep running after death.
            if (API.IsControlJustPressed(0, Keys.FindKey("BACKSPACE")) || Game.PlayerPed.IsDead)
            {
                searching = false;
                Tick -= PayTargeting;
            }

        }

        /// <summary>
        /// Sends a request for money to a server ID. The same server event is used for card
        /// requests, with the type given as the first argument.
        /// </summary>
        private async void CashRequest(double amount, int ToId)
        {
            TriggerServerEvent("TelleRen-Money:RequestMoney", "cash", amount, ToId);
        }

        private async void CardRequest(double amount, int ToId)
        {
            TriggerServerEvent("TelleRen-Money:RequestMoney", "card", amount, ToId);

        }

        /// <summary>
        /// Shown to a player who was asked to pay. It first shows the request for 2 seconds, then
        /// gives 15 seconds to accept or refuse, drawing the choice every frame. Accepting pays the
        /// requester through HandCash when the type is "cash" and through DebitPurchase for any
        /// other type, so the usual balance and payee checks still apply.
        /// </summary>
        private async void MoneyRequest(string FromName, int FromId, string type, double amount)
        {
            // Format "#.##" keeps up to two decimals and drops trailing zeros: 12.5 shows as
            // "12.5", 40 as "40", and 0.5 as ".5".
            await displayText(FromName + " is requesting a " + type + " payment from you for " + config.GetStringValue("locales", "currencySymbol", "~o~$") + amount.ToString("#.##") + "~w~", "white", 2000);

            bool asking = true;
            // The 15-second deadline is taken after the 2-second intro, so the player has the full
            // 15 seconds to answer.
            int timer = API.GetGameTimer() + 15000;
            while (asking)
            {
                displayText("Press [~g~" + config.GetStringValue("keys", "SearchChoose", "E") + "~w~] to accept and pay or [~r~" + config.GetStringValue("keys", "PayGeneric", "X") + "~w~] to refuse to pay " + config.GetStringValue("locales", "currencySymbol", "~o~$") + amount.ToString("#.##") + "~w~", "white", 2000);
                if (API.IsControlJustReleased(0, Keys.FindKey(config.GetStringValue("keys", "SearchChoose", "E"))))
                {


                    if (type == "cash")
                    {

                        HandCash(amount, FromId);

                    }
                    else
                    {

                        DebitPurchase(amount, FromId);

                    }

                    asking = false;
                    break;
                }
                else if (API.IsControlJustReleased(0, Keys.FindKey(config.GetStringValue("keys", "PayGeneric", "X"))))
                {
                    //cancel


                    TriggerServerEvent("TelleRen-Money:RefusePayment", FromId, false);
                    asking = false;
                    break;
                }
                if (API.GetGameTimer() > timer)
                {
                    displayText("The request has timed out", "white", 4000);
                    // On timeout the refusal is sent with `true`, and on a manual refusal with
                    // `false`. This matches the meaning PaymentRefused gives its `timeout` flag.
                    TriggerServerEvent("TelleRen-Money:RefusePayment", FromId, true);
                    asking = false;
                    break;
                }
                // Yields one frame per loop pass so the key checks see every frame's input.
                await Delay(0);
            }
        }

        /// <summary>
        /// Tells the requester why the payment did not happen, based on the timeout flag.
        /// </summary>
        private async void PaymentRefused(bool timeout)
        {
            if (timeout)
            {
                displayText("They did not respond.", "red", 2000);
            }
            else
            {
                displayText("They refused to pay.", "red", 2000);
            }
        }

        /// <summary>
        /// Pays from the bank balance. It rejects a zero amount, a bank balance below the amount,
        /// and a target that CheckPayee refuses. It then attaches a card prop to the ped, walks to
        /// the target when TargetPlayer matches ToId, tells the server to show the card machine to
        /// the target, plays the hand-off animation, and finally asks the server to transfer the
        /// money. The local `current` is not changed here.
        /// </summary>
        private async void DebitPurchase(double amount, int ToId)
        {
            if (amount == 0)
            {
                BDNotification(NotificationType.Error, "Amount needs to be more than zero");
                return;
            }

            if (current.bank < amount)
            {
                BDNotification(NotificationType.Error, "You do not have enough money in the bank");
                return;
            }

            if (!CheckPayee(ToId))
            {
                BDNotification(NotificationType.Error, "That ID is not currently valid. Trying using the visual selector by not putting in an ID");
                return;
            }


            // The anim dictionary and model must be loaded before TaskPlayAnim and CreateObject
            // can use them, so both loaders are awaited.
            await LoadAnim("mp_common");
            string prop = "p_ld_id_card_01";
            await LoadModel(prop);
            Vector3 coords = API.GetEntityCoords(Game.PlayerPed.Handle, false);
            int newProp = API.CreateObject(API.GetHashKey(prop), coords.X, coords.Y, coords.Z + 0.2f, true, true, true);
            // CreateObject returns 0 when it fails. The prop is attached only when it was created,
            // and the rest of the payment goes ahead regardless.
            if (newProp != 0)
            {
                API.AttachEntityToEntity(newProp, Game.PlayerPed.Handle, API.GetPedBoneIndex(Game.PlayerPed.Handle, 28422), 0.0f, 0.0f, 0.0f, 0, 45f, 180f, true, true, false, true, 1, true);
            }

            // Once the object exists, the model is no longer needed in memory.
            API.SetModelAsNoLongerNeeded((uint)API.GetHashKey(prop));

            // The walk-up happens only when the ped is on foot and TargetPlayer is the player
            // being paid. Direct command payments by ID skip it unless TargetPlayer was left over
            // from an earlier pick with the same ID.
            if (ToId > -1 && TargetPlayer != null && API.GetPlayerServerId(TargetPlayer.Handle) == ToId && Game.PlayerPed.IsOnFoot)
            {
                var pos = API.GetOffsetFromEntityInWorldCoords(TargetPlayer.Character.Handle, 0, 1f, 0);
                Game.PlayerPed.Task.GoTo(pos, false);

                await Delay(1000);

                Game.PlayerPed.Task.TurnTo(TargetPlayer.Character, 2500);

                await Delay(2500);
            }



            // Sent before the animation so the receiving player's terminal animation can play
            // alongside it. CCMachine is this file's handler for the matching client event.
            if (ToId > -1) TriggerServerEvent("TelleRen-Money:CreditCardMachine", ToId);
            API.TaskPlayAnim(Game.PlayerPed.Handle, "mp_common", "givetake1_a", 1.5f, 1.5f, 2500, 1, 0, false, false, false);

            await Delay(500);
            API.DeleteEntity(ref newProp);
            Game.PlayerPed.Task.ClearAll();
            // ToId -1 means no specific recipient, so the money goes through PayGeneric instead of
            // to a person.
            if (ToId > -1)
            {

                TriggerServerEvent("TelleRen-Money:PayPerson", ToId, amount, AccountType.Bank, -1, -1);
            }
            else
            {
                TriggerServerEvent("TelleRen-Money:PayGeneric", amount, AccountType.Bank, -1);
            }
        }

        /// <summary>
        /// Plays the payment terminal animation on this player's ped: it attaches the terminal prop
        /// to a hand bone, plays a 4.5-second phone reading animation, then after 6 seconds clears
        /// the tasks and removes the prop.
        /// </summary>
        private async void CCMachine()
        {
            await LoadAnim("cellphone@");
            string prop = "bzzz_prop_payment_terminal";
            await LoadModel(prop);
            Vector3 coords = API.GetEntityCoords(Game.PlayerPed.Handle, false);
            int newProp = API.CreateObject(API.GetHashKey(prop), coords.X, coords.Y, coords.Z + 0.2f, true, true, true);
            if (newProp != 0)
            {
                API.AttachEntityToEntity(newProp, Game.PlayerPed.Handle, API.GetPedBoneIndex(Game.PlayerPed.Handle, 57005), 0.13f, -0.01f, -0.01f, 17f, 185f, -64f, true, true, false, false, 2, true);
            }
            API.SetModelAsNoLongerNeeded((uint)API.GetHashKey(prop));
            API.TaskPlayAnim(Game.PlayerPed.Handle, "cellphone@", "cellphone_text_read_base", 1.5f, 1.5f, 4500, 1, 0, false, false, false);
            await Delay(6000);

            Game.PlayerPed.Task.ClearAll();
            API.DetachEntity(newProp, false, false);
            API.DeleteEntity(ref newProp);

        }
        /// <summary>
        /// Same flow as DebitPurchase but for cash: it checks `current.cash`, attaches a cash pile
        /// prop, sends SyncGiveCash so the receiver can play ReceiveCash, and pays with
        /// AccountType.Cash. The prop is deleted 500 ms after the animation starts, and the tasks
        /// are cleared 3 seconds after the payment request.
        /// </summary>
        private async void HandCash(double amount, int ToId)
        {
            if (amount == 0)
            {
                BDNotification(NotificationType.Error, "Amount needs to be more than zero");
                return;
            }

            if (current.cash < amount)
            {
                BDNotification(NotificationType.Error, "You do not have enough cash");
                return;
            }

            if (!CheckPayee(ToId))
            {
                BDNotification(NotificationType.Error, "That ID is not currently valid. Trying using the visual selector by not putting in an ID");
                return;
            }

            await LoadAnim("mp_common");
            string prop = "prop_anim_cash_pile_01";
            await LoadModel(prop);
            Vector3 coords = API.GetEntityCoords(Game.PlayerPed.Handle, false);
            int newProp = API.CreateObject(API.GetHashKey(prop), coords.X, coords.Y, coords.Z + 0.2f, true, true, true);
            if (newProp != 0)
            {
                API.AttachEntityToEntity(newProp, Game.PlayerPed.Handle, API.GetPedBoneIndex(Game.PlayerPed.Handle, 28422), 0.0f, 0.0f, 0.0f, 180f, 0, 70f, true, true, false, true, 1, true);
            }
            API.SetModelAsNoLongerNeeded((uint)API.GetHashKey(prop));



            if (ToId > -1 && TargetPlayer != null && API.GetPlayerServerId(TargetPlayer.Handle) == ToId && Game.PlayerPed.IsOnFoot)
            {
                var pos = API.GetOffsetFromEntityInWorldCoords(TargetPlayer.Character.Handle, 0, 1f, 0);
                Game.PlayerPed.Task.GoTo(pos, false);

                await Delay(1000);

                Game.PlayerPed.Task.TurnTo(TargetPlayer.Character, 2500);

                await Delay(2500);
            }

            // Only a real recipient gets the receive animation. A generic payment (-1) skips this
            // sync.
            if (ToId > -1) TriggerServerEvent("TelleRen-Money:SyncGiveCash", ToId);
            API.TaskPlayAnim(Game.PlayerPed.Handle, "mp_common", "givetake1_a", 1.5f, 1.5f, 1500, 1, 0, false, false, false);

            await Delay(500);
            API.DeleteEntity(ref newProp);


            if (ToId > -1)
            {
                TriggerServerEvent("TelleRen-Money:PayPerson", ToId, amount, AccountType.Cash, -1, -1);
            }
            else
            {
                TriggerServerEvent("TelleRen-Money:PayGeneric", amount, AccountType.Cash, -1);
            }

            await Delay(3000);

            Game.PlayerPed.Task.ClearAll();
            // A second delete on the same handle after the 3-second wait, so the prop is gone by
            // the time the ped's tasks are cleared.
            API.DeleteEntity(ref newProp);
        }
        /// <summary>
        /// Mirrors HandCash but checks `current.dirty` and pays with AccountType.Dirty. It uses the
        /// same cash pile prop and the same SyncGiveCash animation, so the receiving side looks the
        /// same as a cash payment.
        /// </summary>
        private async void HandDirty(double amount, int ToId)
        {
            if (amount == 0)
            {
                BDNotification(NotificationType.Error, "Amount needs to be more than zero");
                return;
            }

            if (current.dirty < amount)
            {
                BDNotification(NotificationType.Error, "You do not have enough dirty cash");
                return;
            }

            if (!CheckPayee(ToId))
            {
                BDNotification(NotificationType.Error, "That ID is not currently valid. Trying using the visual selector by not putting in an ID");
                return;
            }

            await LoadAnim("mp_common");
            string prop = "prop_anim_cash_pile_01";
            await LoadModel(prop);
            Vector3 coords = API.GetEntityCoords(Game.PlayerPed.Handle, false);
            int newProp = API.CreateObject(API.GetHashKey(prop), coords.X, coords.Y, coords.Z + 0.2f, true, true, true);
            if (newProp != 0)
            {
                API.AttachEntityToEntity(newProp, Game.PlayerPed.Handle, API.GetPedBoneIndex(Game.PlayerPed.Handle, 28422), 0.0f, 0.0f, 0.0f, 180.0f, 0, 70f, true, true, false, true, 1, true);
            }
            API.SetModelAsNoLongerNeeded((uint)API.GetHashKey(prop));



            if (ToId > -1 && TargetPlayer != null && API.GetPlayerServerId(TargetPlayer.Handle) == ToId && Game.PlayerPed.IsOnFoot)
            {
                var pos = API.GetOffsetFromEntityInWorldCoords(TargetPlayer.Character.Handle, 0, 1f, 0);
                Game.PlayerPed.Task.GoTo(pos, false);

                await Delay(1000);

                Game.PlayerPed.Task.TurnTo(TargetPlayer.Character, 2500);

                await Delay(2500);
            }


            if (ToId > -1) TriggerServerEvent("TelleRen-Money:SyncGiveCash", ToId);
            API.TaskPlayAnim(Game.PlayerPed.Handle, "mp_common", "givetake1_a", 1.5f, 1.5f, 1500, 1, 0, false, false, false);

            await Delay(500);
            API.DeleteEntity(ref newProp);


            if (ToId > -1)
            {
                TriggerServerEvent("TelleRen-Money:PayPerson", ToId, amount, AccountType.Dirty, -1, -1);
            }
            else
            {
                TriggerServerEvent("TelleRen-Money:PayGeneric", amount, AccountType.Dirty, -1);
            }

            await Delay(3000);

            Game.PlayerPed.Task.ClearAll();
            API.DeleteEntity(ref newProp);
        }

        /// <summary>
        /// Receiving side of a cash hand-over. The animation starts first, and the cash prop
        /// appears in the hand one second later. After 3 more seconds the prop is removed and the
        /// tasks are cleared.
        /// </summary>
        private async void ReceiveCash()
        {
            await LoadAnim("mp_common");
            string prop = "prop_anim_cash_pile_01";
            await LoadModel(prop);
            API.TaskPlayAnim(Game.PlayerPed.Handle, "mp_common", "givetake1_a", 1.5f, 1.5f, 1500, 1, 0, false, false, false);
            await Delay(1000);

            int newProp = API.CreateObject(API.GetHashKey(prop), Game.PlayerPed.Position.X, Game.PlayerPed.Position.Y, Game.PlayerPed.Position.Z + 0.2f, true, true, true);
            if (newProp != 0)
            {
                API.AttachEntityToEntity(newProp, Game.PlayerPed.Handle, API.GetPedBoneIndex(Game.PlayerPed.Handle, 28422), 0.0f, 0.0f, 0.0f, 180f, 0, 70f, true, true, false, true, 1, true);
            }
            API.SetModelAsNoLongerNeeded((uint)API.GetHashKey(prop));

            await Delay(3000);
            Game.PlayerPed.Task.ClearAll();
            API.DeleteEntity(ref newProp);
        }

        /// <summary>
        /// Pays cash while playing the money-rain effect. It checks the amount and cash balance
        /// like HandCash, starts MakeItRainAnim without awaiting it, and waits 1.5 seconds before
        /// asking the server to pay, so the payment goes out while the animation is still playing.
        /// </summary>
        private async void MakeItRain(double amount, int ToId)
        {

            if (amount == 0)
            {
                BDNotification(NotificationType.Error, "Amount needs to be more than zero");
                return;
            }

            // Any exception from the balance check is caught and ignored, so execution continues
            // on to the payee check.
            try
            {
                if (current.cash < amount)
                {
                    BDNotification(NotificationType.Error, "You do not have enough cash");
                    return;
                }
            }
            catch (Exception p)
            {
            }

            if (!CheckPayee(ToId))
            {
                BDNotification(NotificationType.Error, "That ID is not currently valid. Trying using the visual selector by not putting in an ID");
                return;
            }

            try
            {

                // MakeItRainAnim is async void, so this call returns at its first await. The
                // animation and particles run on their own while this method carries on after its
                // own delay.
                MakeItRainAnim(amount);
                await Delay(1500);

                if (ToId > -1)
                {
                    TriggerServerEvent("TelleRen-Money:PayPerson", ToId, amount, AccountType.Cash, -1, -1);
                }
                else
                {
                    TriggerServerEvent("TelleRen-Money:PayGeneric", amount, AccountType.Cash, -1);
                }
            }
            catch (Exception p)
            {
            }

        }

        /// <summary>
        /// Plays the rain animation with a cash prop on the ped and tells the server which other
        /// players should see it. It then starts the particles locally and removes the prop when
        /// the animation time is over. The duration scales with the amount, in the same way as
        /// MakeItRainParticles.
        /// </summary>
        private async void MakeItRainAnim(double amount)
        {

            int ped = Game.PlayerPed.Handle;

            await LoadAnim("anim@mp_player_intupperraining_cash");
            string prop = "prop_anim_cash_pile_01";
            await LoadModel(prop);
            Vector3 coords = API.GetEntityCoords(ped, false);
            int newProp = API.CreateObject(API.GetHashKey(prop), coords.X, coords.Y, coords.Z + 0.2f, true, true, true);
            if (newProp != 0)
            {
                API.AttachEntityToEntity(newProp, ped, API.GetPedBoneIndex(ped, 60309), 0.0f, 0.0f, 0.0f, 180f, 0, 70f, true, true, false, true, 1, true);
            }
            API.SetModelAsNoLongerNeeded((uint)API.GetHashKey(prop));

            // Builds a comma-separated list of the server IDs of every active player except this
            // one. It ends with a trailing comma, for example "3,7,12,", and is sent with the
            // amount so the server can relay the effect.
            string nearbyPlayers = "";
            var players = API.GetActivePlayers();
            if (players != null)
            {
                foreach (dynamic player in players)
                {
                    if (player != Game.Player.Handle)
                    {
                        nearbyPlayers += API.GetPlayerServerId(player) + ",";
                    }
                }

                TriggerServerEvent("TelleRen-Money:SyncMakeItRain", nearbyPlayers, amount);
            }

            // Animation length is 500 ms plus 100 ms per whole unit of money, capped at 7500 ms.
            // For example, 20 gives 2500 ms, 70.9 gives 7500 ms, and 100 gives 10500 ms, capped to
            // 7500 ms.
            int timer = 500 + (int)(Math.Floor(amount) * 100);
            if (timer > 7500) timer = 7500;

            API.TaskPlayAnim(ped, "anim@mp_player_intupperraining_cash", "idle_a", 1.5f, 1.5f, timer, 1, 0.5f, false, false, false);

            await Delay(500);


            // The local particles are started here rather than through the server relay, because
            // the relay list above leaves out this player.
            MakeItRainParticles(API.GetPlayerServerId(Game.Player.Handle), amount);


            // Waits out the rest of the animation, since 500 ms has already passed, before
            // deleting the prop.
            await Delay(timer - 500);
            API.DeleteEntity(ref newProp);
        }

        /// <summary>
        /// Shows the money-rain particles on a given player's ped. It is used both for this player
        /// and, through the server relay event, for other players. It returns without doing
        /// anything when the server ID does not resolve to a player.
        /// </summary>
        private async void MakeItRainParticles(int pedServerId, double amount)
        {
            Player player = Players[pedServerId];
            if (player == null) return;

            int ped = player.Character.Handle;

            await LoadParticles("scr_xs_celebration");
            // UseParticleFxAssetNextCall applies only to the next particle call, so it must come
            // right before the looped effect is started.
            API.UseParticleFxAssetNextCall("scr_xs_celebration");
            int newPtfx = API.StartNetworkedParticleFxLoopedOnEntityBone("scr_xs_money_rain", ped, 0, 0, 0, -65, 105, -15, API.GetPedBoneIndex(ped, 60309), 1, false, false, false);
            API.SetParticleFxLoopedColour(newPtfx, 1f, 1f, 1f, false);
            // Same timing formula as MakeItRainAnim, so the particles stop when the animation
            // ends.
            int timer = 500 + (int)(Math.Floor(amount) * 100);
            if (timer > 7500) timer = 7500;

            await Delay(timer);
            API.StopParticleFxLooped(newPtfx, false);
            // Releases the particle asset after the effect stops. LoadParticles requests it again
            // on the next use.
            API.RemoveNamedPtfxAsset("scr_xs_celebration");
        }



        /// <summary>
        /// Decides whether a payment target is acceptable. -1, the generic payment, is always
        /// accepted. Any other server ID is accepted only if it resolves to a player in the Players
        /// list who is alive.
        /// </summary>
        private bool CheckPayee(int serverId)
        {
            if (serverId == -1) return true;

            Player p = Players[serverId];
            if (p != null)
            {
                if (p.IsAlive)
                {
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Adds the paycheck to the cached bank balance and sends the new total to the server. For
        /// example, a bank balance of 500 and a paycheck of 250 sends 750 as this player's bank
        /// total.
        /// </summary>
        private void GetPaycheck(double amount)
        {
            current.bank += amount;

            TriggerServerEvent("TelleRen-Money:SetMoney", API.GetPlayerServerId(API.PlayerId()), "bank", current.bank, -1);
        }

        /// <summary>
        /// Draws centred text at a world position for one frame, so callers must call it every
        /// frame to keep it visible. When the point does not project onto the screen, nothing is
        /// drawn.
        /// </summary>
        public void DrawText3D(Vector3 pos, string text)
        {
            float _x = 0f;
            float _y = 0f;
            if (!API.World3dToScreen2d(pos.X, pos.Y, pos.Z, ref _x, ref _y))
                return;
            API.SetTextScale(0.30f, 0.30f);
            API.SetTextFont(0);
            API.SetTextProportional(true);
            API.SetTextColour(255, 255, 255, 255);
            API.SetTextDropshadow(0, 0, 0, 0, 255);
            API.SetTextEdge(2, 0, 0, 0, 150);
            API.SetTextDropShadow();
            API.SetTextOutline();
            API.SetTextEntry("STRING");
            API.SetTextCentre(true);
            API.AddTextComponentString(text);
            API.DrawText(_x, _y);
        }

        /// <summary>
        /// Draws right-aligned text near the top right corner every frame for `duration`
        /// milliseconds. Only "red" and "green" change the colour; any other value draws white.
        /// Callers that do not await it get the text drawn in parallel while they carry on.
        /// </summary>
        async Task displayText(string text, string color, int duration = 2000)
        {


            int ti = API.GetGameTimer();
            // Elapsed time is measured with the game timer, so the text stays for about `duration`
            // ms. A duration of 1, as in PayTargeting's hint, draws it for about one frame.
            while (API.GetGameTimer() - ti < duration)
            {

                int r = 255;
                int g = 255;
                int b = 255;
                if (color == "red")
                {
                    r = 255;
                    g = 0;
                    b = 0;
                }
                else if (color == "green")
                {
                    r = 0;
                    g = 255;
                    b = 0;
                }
                else
                {
                    r = 255;
                    g = 255;
                    b = 255;
                }




                API.SetTextFont(4);
                API.SetTextWrap(0.5f, 0.95f);
                API.SetTextScale(0.9f, 0.9f);
                API.SetTextJustification(2);
                API.SetTextColour(r, g, b, 255);
                API.SetTextOutline();
                API.BeginTextCommandDisplayText("STRING");
                API.AddTextComponentSubstringPlayerName(text);
                API.EndTextCommandDisplayText(0.95f, 0.05f);


                await Delay(0);
            }

        }

        /// <summary>
        /// Same drawing as displayText with a slightly smaller scale. It first waits until no other
        /// totals display is running, so pop-ups show one after another; isDisplaying stays true
        /// for the whole drawing loop.
        /// </summary>
        async Task displayTotals(string text, string color, int duration = 2000)
        {
            while (isDisplaying)
            {
                await Delay(0);
            }


            int ti = API.GetGameTimer();
            while (API.GetGameTimer() - ti < duration)
            {
                isDisplaying = true;
                int r = 255;
                int g = 255;
                int b = 255;
                if (color == "red")
                {
                    r = 255;
                    g = 0;
                    b = 0;
                }
                else if (color == "green")
                {
                    r = 0;
                    g = 255;
                    b = 0;
                }
                else
                {
                    r = 255;
                    g = 255;
                    b = 255;
                }




                API.SetTextFont(4);
                API.SetTextWrap(0.5f, 0.95f);
                API.SetTextScale(0.8f, 0.8f);
                API.SetTextJustification(2);
                API.SetTextColour(r, g, b, 255);
                API.SetTextOutline();
                API.BeginTextCommandDisplayText("STRING");
                API.AddTextComponentSubstringPlayerName(text);
                API.EndTextCommandDisplayText(0.95f, 0.05f);


                await Delay(0);
            }
            isDisplaying = false;
        }

        /// <summary>
        /// Posts a feed notification with the bank contact icon and "Bank" and "Account
        /// Notification" as the sender and subject.
        /// </summary>
        private void Notify(string message)
        {
            API.BeginTextCommandThefeedPost("STRING");
            API.AddTextComponentSubstringPlayerName(message);
            API.EndTextCommandThefeedPostMessagetext("CHAR_BANK_FLEECA", "CHAR_BANK_FLEECA", false, 9, "Bank", "Account Notification");
            API.EndTextCommandThefeedPostTicker(true, false);
        }

        /// <summary>
        /// Sends the message to chat with a prefix and colour based on its type. Error keeps the
        /// default red with the prefix "ERROR". Warning uses orange, while Info, Success and Debug
        /// use blue; Success shares the "INFO" prefix.
        /// </summary>
        private void BDNotification(NotificationType notificationType, string message)
        {

            string prefix = "INFO";
            int[] color = new[] { 255, 0, 0 };
            if (notificationType == NotificationType.Error)
            {
                prefix = "ERROR";
            }
            else if (notificationType == NotificationType.Warning)
            {
                prefix = "WARNING";
                color = new[] { 255, 150, 0 };
            }
            else if (notificationType == NotificationType.Info)
            {
                prefix = "INFO";
                color = new[] { 0, 0, 200 };
            }
            else if (notificationType == NotificationType.Success)
            {
                prefix = "INFO";
                color = new[] { 0, 0, 200 };
            }
            else if (notificationType == NotificationType.Debug)
            {
                prefix = "DEBUG";
                color = new[] { 0, 0, 200 };
            }

            TriggerEvent("chat:addMessage", new
            {
                color = color,
                multiline = true,
                args = new[] { prefix, message }
            });
        }


        /// <summary>
        /// Builds atmHashes from the built-in models and any comma-separated names in the
        /// additionalAtmModels setting. Hashes are stored as strings because FindNearestATM
        /// compares them against the string form of each prop's model hash.
        /// </summary>
        private void SetAtmHashes()
        {
            string hashes = "";
            foreach (string model in atmModels)
            {
                hashes += API.GetHashKey(model).ToString() + ",";
            }

            string aModels = config.GetStringValue("settings", "additionalAtmModels", "");
            if (aModels != "")
            {
                foreach (string model in aModels.Split(','))
                {
                    hashes += API.GetHashKey(model).ToString() + ",";
                }
            }

            atmHashes = hashes.Split(',');
        }



        /// <summary>
        /// Scans every prop in the world for ATM models and keeps the closest living one. The
        /// search starts with a 2.0 distance limit, so only ATMs closer than 2 units can be
        /// returned; otherwise the result is null. The tuple holds the prop, its distance and its
        /// position.
        /// </summary>
        public Tuple<Prop, float, Vector3> FindNearestATM()
        {

            Tuple<Prop, float, Vector3> nearest = new Tuple<Prop, float, Vector3>(new Prop(0), 2.0f, Vector3.Zero);
            Vector3 pos = Game.PlayerPed.Position;
            foreach (Prop prop in World.GetAllProps())
            {
                if (atmHashes.ToList().Contains(prop.Model.Hash.ToString()))
                {
                    if (prop.IsAlive)
                    {
                        float distance = (pos - prop.Position).Length();
                        if (distance < nearest.Item2)
                            nearest = new Tuple<Prop, float, Vector3>(prop, distance, prop.Position);
                    }
                }
            }

            // The starting entry has distance exactly 2.0, so when nothing is closer the strict
            // check fails and null is returned instead of the placeholder prop.
            if (nearest.Item2 < 2)
            {
                return nearest;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Tick handler that refreshes `_atm` and ATM about once a second, because the trailing
        /// one-second delay slows the full prop scan. It does not scan while isATMing is set, so
        /// the chosen ATM stays fixed during use.
        /// </summary>
        private async Task AtmWatcher()
        {

            if (!isATMing)
            {
                Tuple<Prop, float, Vector3> atm = FindNearestATM();
                if (atm != null && atm.Item3 != Vector3.Zero)
                {

                    if (atm.Item2 < 2 && Game.PlayerPed.IsAlive)
                    {

                        _atm = atm.Item1;
                        // The anchor is one unit above the ATM's origin in its own frame, which is
                        // where ShowAtmPromptWatcher draws the prompt.
                        ATM = API.GetOffsetFromEntityInWorldCoords(atm.Item1.Handle, 0, 0, 1);

                        await Delay(0);
                    }
                    else
                    {
                        _atm = null;
                        ATM = Vector3.Zero;
                    }
                }
                else
                {
                    _atm = null;
                    ATM = Vector3.Zero;
                }
            }

            await Delay(1000);
        }

        /// <summary>
        /// Runs every frame. If useLocalDisplay is on, pressing control 20 shows the balances. When
        /// an ATM is in range and not in use, it draws the prompt, and pressing control 23 walks
        /// the ped to the ATM, plays the ATM scenario and opens the ATM UI. Dying during ATM use
        /// exits it.
        /// </summary>
        private async Task ShowAtmPromptWatcher()
        {

            if (config.GetBoolValue("callbacks", "useLocalDisplay", false))
            {
                if (API.IsControlJustPressed(0, 20))
                {
                    // The currency format follows the culture set in the config ("en-us" by
                    // default). An unknown culture name makes the CultureInfo constructor throw.
                    var culture = new System.Globalization.CultureInfo(config.GetStringValue("callbacks", "local", "en-us"));
                    displayTotals("Bank: " + Math.Round(current.bank, 2).ToString("C", culture) + "~n~Cash: " + Math.Round(current.cash, 2).ToString("C", culture), "white", 5000);
                }
            }

            if (!isATMing && ATM != Vector3.Zero)
            {

                if(config.GetBoolValue("settings", "ShowPrompts", true)) DrawText3D(ATM, "~w~Press " + (API.IsUsingKeyboard(0) ? "[~r~" + Keys.GetKeyName(23) + "~w~]" : "(~y~" + Keys.GetKeyControllerButton(23) + "~w~)") + " to use ATM");

                if (API.IsControlJustPressed(0, 23))
                {
                    // isATMing is set before the walk so that AtmWatcher stops changing `_atm`
                    // while the ped is moving to it.
                    isATMing = true;
                    // The ped's target stands 0.75 units in front of the ATM along its negative Y
                    // axis. The ped is made unarmed before walking there.
                    Vector3 tcoords = API.GetOffsetFromEntityInWorldCoords(_atm.Handle, 0f, -0.75f, 0f);

                    API.SetCurrentPedWeapon(Game.PlayerPed.Handle, (uint)API.GetHashKey("weapon_unarmed"), true);
                    API.TaskGoStraightToCoord(Game.PlayerPed.Handle, tcoords.X, tcoords.Y, tcoords.Z, 0.1f, -1, Game.PlayerPed.Heading, 0.1f);
                    // The fixed delays give the ped time to walk and turn before the scenario
                    // starts. They are not tied to the ped actually arriving.
                    await Delay(1000);


                    Game.PlayerPed.Task.TurnTo(_atm, -1);
                    await Delay(1200);


                    API.TaskStartScenarioInPlace(Game.PlayerPed.Handle, "PROP_HUMAN_ATM", -1, true);

                    //display ATM UI

                    API.SendNuiMessage(JsonConvert.SerializeObject(new NuiMessage("atm", current.bank.ToString("C"), current.cash.ToString("C"), true, "")));
                    API.SetNuiFocus(true, true);


                }
            }
            else if (isATMing && Game.PlayerPed.IsDead)
            {
                ExitAtm();
            }

        }


        /// <summary>
        /// Requests a named particle asset only if it is not already loaded, then polls every 10 ms
        /// until it is loaded.
        /// </summary>
        private async Task LoadParticles(string particle)
        {
            if (!API.HasNamedPtfxAssetLoaded(particle))
            {
                API.RequestNamedPtfxAsset(particle);
                while (!API.HasNamedPtfxAssetLoaded(particle))
                {
                    await Delay(10);
                }
            }
        }

        /// <summary>
        /// Requests the model by hash and polls every 10 ms until it is loaded. Callers create
        /// objects only after this finishes.
        /// </summary>
        private async Task LoadModel(string model)
        {
            API.RequestModel((uint)API.GetHashKey(model));
            while (!API.HasModelLoaded((uint)API.GetHashKey(model)))
            {
                await Delay(10);
            }
        }

        /// <summary>
        /// Requests the animation dictionary and polls every 100 ms until it is loaded. Every
        /// animation in this class is played only after this returns.
        /// </summary>
        private async Task LoadAnim(string animlib)
        {
            API.RequestAnimDict(animlib);
            while (!API.HasAnimDictLoaded(animlib))
            {
                await Delay(100);
            }
        }


        /// <summary>
        /// Receives the server's balances. It can show them, replaces the local cache, publishes
        /// the cache as JSON in the player's state bag under "current" with replication turned on,
        /// and, if configured, forwards the values to another event with `true` added at the end.
        /// </summary>
        private void UpdateClient(double bank, double cash, double dirty, int characterId)
        {
            if (config.GetBoolValue("callbacks", "useLocalDisplay", false))
            {
                var culture = new System.Globalization.CultureInfo(config.GetStringValue("callbacks", "local", "en-us"));
                displayTotals("Bank: " + Math.Round(bank, 2).ToString("C",culture) + "~n~Cash: " + Math.Round(cash, 2).ToString("C",culture), "white", 5000);
            }



            current.bank = bank;
            current.cash = cash;
            current.dirty = dirty;
            Game.Player.State.Set("current", JsonConvert.SerializeObject(current), true);
            if (config.GetStringValue("callbacks", "updateClient", "") != "")
            {
                TriggerEvent(config.GetStringValue("callbacks", "updateClient", ""), bank, cash, dirty, characterId, true);
            }
        }

        /// <summary>
        /// Opens the on-screen keyboard (up to 15 characters) and waits for it to close while
        /// blocking all game controls. Returns the parsed amount, or -1 when the input does not
        /// parse or is above 900000000. A cancelled or empty keyboard leaves the result empty,
        /// which fails to parse and returns -1.
        /// </summary>
        private async Task<double> GetAmount()
        {

            string result = "";
            displayText("Enter Amount", "white", 2000);
            API.DisplayOnscreenKeyboard(1, "Enter Amount", "", "", "", "", "", 15);

            // UpdateOnscreenKeyboard returns 0 while the keyboard is still open for editing, so
            // the loop runs until the player confirms or cancels.
            while (API.UpdateOnscreenKeyboard() == 0)
            {
                API.DisableAllControlActions(0);
                await Delay(0);
            }
            if (!string.IsNullOrEmpty(API.GetOnscreenKeyboardResult()))
            {
                result = API.GetOnscreenKeyboardResult();
            }

            double amount = 0;
            if (double.TryParse(result, out amount))
            {
                if(amount > 900000000)
                {
                    await displayText("Invalid amount", "red", 2000);
                    return -1;
                }
                else
                {
                    return amount;
                }
            }
            else
            {
                await displayText("Invalid amount", "red", 2000);
                return -1;
            }

        }

        /// <summary>
        /// Sends an absolute total for one account ("cash" or "bank") of this player to the server.
        /// The cache is not touched here.
        /// </summary>
        private void SetMoney(string which, double total)
        {
            TriggerServerEvent("TelleRen-Money:SetMoney", API.GetPlayerServerId(API.PlayerId()), which, total, -1);
        }
    }
}
