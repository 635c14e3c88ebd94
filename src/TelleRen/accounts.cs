/*
 * Holds three double money balances, bank, cash and dirty, each with a public getter and setter.
 */
using CitizenFX.Core;
using CitizenFX.Core.Native;
using TelleRen;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelleRen
{
    public class accounts
    {
        public double bank { get; set; }
        public double cash { get; set; }
        public double dirty { get; set; }
    }
}
