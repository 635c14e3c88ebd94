/*
 * An empty class with only a parameterless constructor, holding no data or behaviour.
 */
using CitizenFX.Core;
using CitizenFX.Core.Native;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelleRen
{
   public class MoneyObjects
    {
        public MoneyObjects()
        {
           
        }
    }
}
