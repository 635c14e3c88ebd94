/*
 * Keeps each player's bank, cash and dirty balances in the bd_money table and relays money events
 * between clients. When this resource starts, the configured DesyncKey goes through
 * LicenceServer.Check and appsync. Spawn handshakes, account loads, account writes and the
 * paycheck tick only proceed once that sets synchronized. Account rows are found by the player's
 * license or discord identifier from GetLicenses. GetAccountsAsync loads or creates the row,
 * pushes it to the client with UpdateClient and caches it as JSON in the replicated "current"
 * state entry. Writes go through UpdateTotals or SetMoney, and the payment handlers read the
 * balances, check them, then call UpdateTotals for each side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CitizenFX.Core;
using CitizenFX.Core.Native;
using TelleRen;
using Config;
using Config.Reader;
using TelleRen.Server;
using TelleRen.Licence;
namespace ZenneLio.Server
{
    public partial class ServerMain : BaseScript
    {
        /// <summary>
        /// Reads the resource's settings.ini at call time in each handler, so defaults such as
        /// startingBank 2500 apply wherever a key is absent.
        /// </summary>
        private iniconfig config = new iniconfig("TelleRen-Money", "settings.ini");
        /// <summary>
        /// Passed to every Sync and Desync call here, so the values compared in appsync and the
        /// value sent to clients all depend on it.
        /// </summary>
        private string prophash = "TelleRen";
        /// <summary>
        /// Empty until appsync succeeds; it then holds the Sync form of the check result, which
        /// OnPlayerSpawned hands to each spawning client.
        /// </summary>
        private string prophandle = "";
        /// <summary>
        /// Set only by appsync; while false, spawn handshakes, account loads, UpdateTotals and
        /// SetMoney do nothing, and OnResourceStart runs Desync.
        /// </summary>
        private bool synchronized = false;

        public ServerMain()
        {
            // Handlers registered as Func return a value to the event's caller (GetAccounts
            // returns JSON, SetTotals and PayPerson a bool); the Action ones return nothing.
            EventHandlers["onResourceStart"] += new Action<string>(OnResourceStart);
            EventHandlers["TelleRen-Money:PlayerSpawned"] += new Action<Player>(OnPlayerSpawned);
            EventHandlers["TelleRen-Money:DesyncProtector"] += new Action<Player, string>(DesyncProtector);
            EventHandlers["TelleRen-Money:SetupTotals"] += new Action<Player, int, int>(SetupTotals);
            EventHandlers["TelleRen-Money:GetAccounts"] += new Func<Player, int, int, string>(GetAccounts);
            EventHandlers["TelleRen-Money:UpdateTotals"] += new Action<Player, int, double, double, double, int>(UpdateTotals);
            EventHandlers["TelleRen-Money:SetTotals"] += new Func<Player, double, double, double, int, bool>(SetTotals);
            EventHandlers["TelleRen-Money:SetMoney"] += new Action<Player, int, string, double, int>(SetMoney);
            EventHandlers["TelleRen-Money:AddMoney"] += new Action<Player, int, double, int, int>(AddMoney);
            EventHandlers["TelleRen-Money:PayPerson"] += new Func<Player, int, double, AccountType, int, int, Task<bool>>(PayPerson);
            EventHandlers["TelleRen-Money:PayGeneric"] += new Action<Player, double, AccountType, int>(PayGeneric);
            EventHandlers["TelleRen-Money:RequestMoney"] += new Action<Player, string, double, int>(RequestMoney);
            EventHandlers["TelleRen-Money:RefusePayment"] += new Action<Player, int, bool>(RefusePayment);
            EventHandlers["TelleRen-Money:CreditCardMachine"] += new Action<Player, int>(CreditCardMachine);
            EventHandlers["TelleRen-Money:SyncGiveCash"] += new Action<Player, int>(SyncGiveCash);
            EventHandlers["TelleRen-Money:SyncMakeItRain"] += new Action<Player, string, double>(SyncMakeItRain);
        }

        private void OnResourceStart(string resourceName)
        {
            // onResourceStart fires for every resource on the server, so starts of other resources
            // are ignored.
            if (resourceName != API.GetCurrentResourceName())
                return;
            // appsync reads the same DesyncKey with the same default again, so the check result is
            // compared against the key it came from.
            appsync(LicenceServer.Check(config.GetStringValue("settings", "DesyncKey", "1234567890")));
            if (!synchronized)
                Desync();
        }
        private void appsync(int r)
        {
            // A negative result from LicenceServer.Check leaves synchronized false, which makes
            // OnResourceStart run Desync.
            if(r > -1)
            {
                string anticheck = r.ToString().Sync(prophash);
                string supercheck = config.GetStringValue("settings", "DesyncKey", "1234567890").ParseVal().Sync(prophash);
                // Both sides pass through Sync with prophash, so they match only when the check
                // result equals ParseVal of the configured key.
                if(anticheck == supercheck)
                {
                    synchronized = true;
                    prophandle = r.ToString().Sync(prophash);
                    if (config.GetBoolValue("settings", "autoPaycheck", true) == true)
                    {

                        // The paycheck tick is added only after a successful check and only while
                        // autoPaycheck is true (the default), so with the setting off no paychecks
                        // go out.
                        Tick += PaycheckCycle;
                    }
                }
            }
        }
        private void OnPlayerSpawned([FromSource] Player source)
        {
            if(synchronized == true)
            {
                // This is the only place clients receive prophandle; before the check succeeds, a
                // spawn gets no StartScript event.
                source.TriggerEvent("TelleRen-Money:StartScript", prophandle);
            }
        }
        private void DesyncProtector([FromSource] Player source, string key)
        {
            // Answers whether or not synchronized is set, sending back to the same client the Sync
            // form of ParseVal of the key it sent.
            string realsync = key.ParseVal().Sync(prophash);
            source.TriggerEvent("TelleRen-Money:DesyncReturn", realsync);
        }
        private async void Desync()
        {
            // Runs only when the check fails: it writes a message to the server console, tells
            // every client to Desync, then calls DesyncFix on this resource's name.
            Debug.WriteLine("iKhFL7KOh3IpJSsS9MWLJoXTFZQyYGPyNidAX4VqL28/CwtcMgvg0tlJA8Imgycj6T6Y5qvRdujdbubo9/J8rP/yvdqK8NXM".Desync(prophash));
            BaseScript.TriggerClientEvent("TelleRen-Money:Desync");
            API.GetCurrentResourceName().DesyncFix();
        }
        private async void SetupTotals([FromSource] Player source,int playerId, int characterId = -1)
        {
            // GetAccountsAsync already sets "current" when a row is found; this stores it again,
            // and on a null account stores the JSON text "null", which GetAccounts treats as no
            // cache.
            accounts _account = await GetAccountsAsync(source, playerId, characterId);
            source.State.Set("current", JsonConvert.SerializeObject(_account),true);
        }
        private async Task<accounts> GetAccountsAsync(Player source, int playerId, int characterId = -1)
        {
            // The parameter is overwritten, so every row read or created here uses characterId -1
            // whatever the caller passed.
            characterId = -1;
            if (synchronized == false)
                return null;
            // Server callers pass a null source with a player id; for client events source is the
            // sender and playerId is not used.
            if (source == null) source = Players[playerId];
            string[] ids = GetLicenses(source);
            if (ids != null && ids.Length > 0 && !string.IsNullOrEmpty(ids[0]))
            {
                try
                {
                    // ids[0], the license identifier, is matched against the steam column; without
                    // a discord identifier the placeholder "whynolic" fills the OR side.
                    string q = "SELECT * FROM bd_money WHERE (steam = '"+ ids[0] + "' OR discord = '"+ ((ids[1] != null && ids[1] != "")? ids[1]:"whynolic") + "') AND characterId="+  characterId;
                    List<accounts> _accounts = new List<accounts>();
                    object result = await WSQL.ExecuteAsync(q);
                    // A non-null result counts as an existing row: it is round-tripped through
                    // JSON into accounts, and the first row is pushed to the client and cached in
                    // "current".
                    if (result != null)
                    {
                        string json = JsonConvert.SerializeObject(result);
                        _accounts = JsonConvert.DeserializeObject<List<accounts>>(json);
                        source.TriggerEvent("TelleRen-Money:UpdateClient", _accounts.First().bank, _accounts.First().cash, _accounts.First().dirty, characterId);
                        source.State.Set("current", JsonConvert.SerializeObject(_accounts.First()),true);
                        return _accounts.First();
                    }
                    else
                    {
                        // InvariantCulture keeps the decimal point, so a startingBank of 2500.5 is
                        // written as 2500.5 and not 2500,5 under a comma culture.
                        q = string.Format(System.Globalization.CultureInfo.InvariantCulture, "INSERT INTO bd_money (characterId,steam,discord,bank,cash,dirty) VALUES ({0}, '{1}', '{2}', {3}, {4}, {5})", 
                            characterId,ids[0], ids[1],config.GetDoubleValue("settings","startingBank",2500), config.GetDoubleValue("settings", "startingCash", 50), config.GetDoubleValue("settings", "startingDirty", 0));
                        int id = (int)await WSQL.InsertAsync(q);
                        if (id > 0)
                        {
                            source.TriggerEvent("TelleRen-Money:UpdateClient", config.GetDoubleValue("settings", "startingBank", 2500), config.GetDoubleValue("settings", "startingCash", 50), config.GetDoubleValue("settings", "startingDirty", 0), characterId);
                            // Reads the new row back so the caller gets a real account.
                            // characterId (-1) lands in the playerId slot, which goes unused
                            // because source is already set.
                            return await GetAccountsAsync(source, characterId);
                        }
                        else
                        {
                            return null;
                        }
                    }

                }
                catch (Exception e)
                {
                }
            }
            // Reached when identifiers are missing, the license is empty, the insert returned no
            // id, or any step threw, since the catch is empty.
            return null;
        }
        /// <summary>
        /// Returns the cached "current" JSON at once when present. Otherwise it starts a database
        /// read through the executeAsync event and returns an empty string. The callback fills the
        /// cache and the client later, so a repeat call then gets the JSON.
        /// </summary>
        private string GetAccounts([FromSource] Player source, int playerId, int characterId = -1)
        {
            characterId = -1;
            string ret = "";
            try
            {
                if (source == null) source = Players[playerId];
                var answer = source.State.Get("current") != null ? source.State.Get("current") : "";
                // The cache may hold the text "null" stored by SetupTotals, so that also counts as
                // no cache.
                if (answer != "" && answer != null && answer != "null")//json
                {
                    accounts totals = JsonConvert.DeserializeObject<accounts>(answer);
                    source.TriggerEvent("TelleRen-Money:UpdateClient", totals.bank, totals.cash, totals.dirty, characterId);
                    return answer;
                }
                else
                {
                    // With no cache and no successful check, nothing is queried.
                    if (!synchronized)
                        return "";
                }
            }
            catch (System.Exception e)
            {
            }

            string[] ids = GetLicenses(source);
            if (ids != null && ids.Length > 0 && !string.IsNullOrEmpty(ids[0]))
            {
                try
                {
                    string q = "SELECT * FROM bd_money WHERE (steam = '" + ids[0] + "' OR discord = '" + ((ids[1] != null && ids[1] != "") ? ids[1] : "whynolic") + "') AND characterId=" + characterId;
                    List<accounts> _accounts = new List<accounts>();
                    // The callback runs after this method has returned ret, so this call's answer
                    // stays empty; only later calls see the row it caches.
                    BaseScript.TriggerEvent("TelleRen-Money:executeAsync", q, null, new Action<List<object>>((prop) =>
                    {
                        string json = JsonConvert.SerializeObject(prop);
                        _accounts = JsonConvert.DeserializeObject<List<accounts>>(json);
                        source.TriggerEvent("TelleRen-Money:UpdateClient", _accounts.First().bank, _accounts.First().cash, _accounts.First().dirty, characterId);
                        source.State.Set("current", JsonConvert.SerializeObject(_accounts.First()), true);
                    }),"s114_telleren");
                    
                }
                catch(Exception e)
                {
                }
            }
            return ret;
        }

        private Player GetPlayer(int Id)
        {
            // Looks up a connected player by server id through the Players list.
            return Players[Id];
        }
        //set accounts
        //This function is only used when replacing the values in the account. adding/removing should be done via functions AddMoney and RemoveMoney
        private async void UpdateTotals([FromSource] Player source, int playerId, double bank, double cash, double dirty, int characterId = -1)
        {
            try
            {
                string q = "";
                characterId = -1;
                // Only calls with a null source get through: SetTotals, PayPerson, PayGeneric and
                // AddMoney (through SetTotals) pass null, so a client firing this event directly
                // is ignored.
                if (synchronized == false || source != null)//other resources and this script only; a client sends SetTotals
                    return;
                source = Players[playerId];
                string[] ids = GetLicenses(source);
                if (ids != null && ids.Length > 0 && !string.IsNullOrEmpty(ids[0]))
                {
                    // Loading first checks for an existing row and also refreshes the client and
                    // "current" with the balances as they were before this update.
                    accounts totals = await GetAccountsAsync(source, playerId);
                    if (totals != null)
                    {
                        // Overwrites all three balances at once, so callers must pass every value;
                        // PayPerson, for example, passes the payer's unchanged bank and dirty
                        // along with the new cash.
                        q = string.Format(System.Globalization.CultureInfo.InvariantCulture, "UPDATE bd_money SET cash = {0}, bank = {1}, dirty = {2} WHERE (steam = '{3}' OR discord = '{4}') AND characterId = {5}",
                            cash, bank, dirty, ids[0], (ids[1] != null && ids[1] != "") ? ids[1] : "whynolic", characterId);
                        await WSQL.ExecuteAsync(q);
                        source.TriggerEvent("TelleRen-Money:UpdateClient", bank, cash, dirty, characterId);
                    }
                    else//if we can't find a row; If it somehow missed registering them, we'll insert the values.
                    {
                        // With no row found, the passed balances, not the starting amounts, become
                        // the new row.
                        q = string.Format(System.Globalization.CultureInfo.InvariantCulture, "INSERT INTO bd_money (steam, discord, bank, cash, dirty, characterId) VALUES ('{0}', '{1}', {2}, {3}, {4}, {5})",
                            ids[0], ids[1], bank, cash, dirty, characterId);
                        await WSQL.InsertAsync(q);
                        source.TriggerEvent("TelleRen-Money:UpdateClient", bank, cash, dirty, characterId);
                    }
                }
                else
                {
                    source.TriggerEvent("TelleRen-Money:Notification", NotificationType.Debug, "Did not get licenses successfully");
                }
            }
            catch (Exception e)
            {
            }
        }

        private string[] GetLicenses(Player source)   
        {
            var Ids = source.Identifiers;
            // Slot 0 receives the license identifier and slot 1 the discord one. Either stays null
            // when the player lacks it, and if several match, the last one wins.
            string[] licenses = new string[2];
            if (Ids != null)
            {
                foreach (string id in Ids)
                {
                    if (id.Contains("license:"))
                    {
                        licenses[0] = id;
                    }
                    else if (id.Contains("discord:"))
                    {
                        licenses[1] = id;
                    }
                }
                // Null is returned only when Identifiers itself is null; callers then skip the
                // database work.
                return licenses;
            }
            else
                return null;
        }
        private async Task PaycheckCycle()
        {
            // paycheckCycle is in minutes, so the default 30 gives 30 * 60 * 1000 = 1,800,000 ms
            // before the paycheck event.
            await BaseScript.Delay((config.GetIntValue("settings", "paycheckCycle", 30) * 60) * 1000);
            // Sends the flat amount to every connected client at once; no balance is written here,
            // so any credit depends on the clients' GetPaycheck handling.
            BaseScript.TriggerClientEvent("TelleRen-Money:GetPaycheck", config.GetDoubleValue("settings", "flatPaycheckAmount", 1000));
            BaseScript.TriggerClientEvent("TelleRen-Money:Notify", "You received your paycheck");
        }
        //Account Modification
        private async void SetMoney([FromSource] Player source, int playerId, string which, double total, int characterId = -1)
        {
            try
            {
                characterId = -1;
                if (synchronized == false)
                    return;
                if (source == null) source = Players[playerId];
                string[] ids = GetLicenses(source);
                if (ids != null && ids.Length > 0 && !string.IsNullOrEmpty(ids[0]))
                {
                    // Fetches the current balances so that only the named one changes in the
                    // client update. For example, which "bank" with total 900 on 100/50/0 sends
                    // bank 900, cash 50 and dirty 0.
                    accounts account = await GetAccountsAsync(source, playerId);
                    if (account != null)
                    {
                        double bank = account.bank;
                        double cash = account.cash;
                        double dirty = account.dirty;

                        switch (which)
                        {
                            case "cash":
                                cash = total;
                                break;
                            case "bank":
                                bank = total;
                                break;
                            case "dirty":
                                dirty = total;
                                break;
                            default:
                                // Any other name returns before the query, which keeps which,
                                // written straight into the SET clause, to the three column names.
                                return;
                        }

                        string q = string.Format(System.Globalization.CultureInfo.InvariantCulture, "UPDATE bd_money SET {0} = {1} WHERE (steam = '{2}' OR discord = '{3}') AND characterId = {4}",
                            which, total, ids[0], (ids[1] != null && ids[1] != "") ? ids[1] : "whynolic", characterId);

                        await WSQL.ExecuteAsync(q);
                        source.TriggerEvent("TelleRen-Money:UpdateClient", bank, cash, dirty, characterId);
                    }
                    else//if we can't find a row; If it somehow missed registering them, we'll insert the values.
                    {
                        // When no row exists the fallback writes the starting amounts, not total,
                        // so the requested value is not applied on this call.
                        double bank = config.GetDoubleValue("settings", "startingBank", 2500);
                        double cash = config.GetDoubleValue("settings", "startingCash", 50);
                        double dirty = config.GetDoubleValue("settings", "startingDirty", 0);

                        string q = string.Format(System.Globalization.CultureInfo.InvariantCulture, "INSERT INTO bd_money (steam, discord, bank, cash, dirty, characterId) VALUES ('{0}', '{1}', {2}, {3}, {4}, {5})",
                             ids[0], ids[1], bank, cash, dirty, characterId);
                        await WSQL.InsertAsync(q);
                        source.TriggerEvent("TelleRen-Money:UpdateClient", bank, cash, dirty, characterId);
                    }
                }
                else
                {
                    source.TriggerEvent("TelleRen-Money:Notification", NotificationType.Debug, "Did not get licenses successfully");
                }
            }
            catch (Exception e)
            {
            }
        }
        private bool SetTotals([FromSource] Player source, double bank, double cash, double dirty, int characterId = -1)
        {
            // Passing null as source lets UpdateTotals run for a client request, with the client's
            // own handle as the target id. UpdateTotals is not awaited, so true comes back before
            // the write and regardless of it.
            UpdateTotals(null, int.Parse(source.Handle), bank, cash, dirty, characterId);

            return true;
        }



        private async void RequestMoney([FromSource] Player source, string type, double amount, int ToPlayer)
        {
            // Relays the request to the target with the requester's name and server id; no balance
            // changes here.
            Player to = GetPlayer(ToPlayer);
            to.TriggerEvent("TelleRen-Money:MoneyRequest", source.Name, int.Parse(source.Handle), type, amount);
        }
        private async void RefusePayment([FromSource] Player source, int playerId, bool timeout)
        {
            // Relays the refusal to playerId; timeout tells that client whether the refusal came
            // from a timeout.
            Player to = Players[playerId];
            to.TriggerEvent("TelleRen-Money:PaymentRefused", timeout);
        }
        private async Task<bool> PayPerson([FromSource] Player source, int ToPlayer, double amount, AccountType accountType = AccountType.Cash, int FromCharacterId = -1, int ToCharacterId = -1)
        {
            FromCharacterId = -1;
            ToCharacterId = -1;
            Player toPlayer = GetPlayer(ToPlayer);
            // Rejects a missing target, paying oneself and negative amounts; an amount of zero
            // passes and still goes through both writes.
            if (toPlayer == null || ToPlayer == int.Parse(source.Handle) || amount < 0)
                return false;
            // Both accounts are read before any write, so the balance check below uses the values
            // as loaded.
            accounts From = await GetAccountsAsync(source,int.Parse(source.Handle));
            accounts To = await GetAccountsAsync(toPlayer, int.Parse(toPlayer.Handle));
            if (From == null || To == null)
                return false;

            double FromBank = From.bank;
            double FromCash = From.cash;
            double FromDirty = From.dirty;

            double ToBank = To.bank;
            double ToCash = To.cash;
            double ToDirty = To.dirty;

            bool GoodToGo = false;
            // Only the chosen account is checked and moved. For example, a Bank payment of 30 from
            // a bank balance of 100 leaves the payer 70 and adds 30 to the payee's bank, while the
            // other balances are written back unchanged.
            if (accountType == AccountType.Bank && From.bank >= amount)
            {
                GoodToGo = true;
                FromBank -= amount;
                ToBank += amount;
            }
            else if (accountType == AccountType.Cash && From.cash >= amount)
            {
                GoodToGo = true;
                ToCash += amount;
                FromCash -= amount;
            }
            else if (accountType == AccountType.Dirty && From.dirty >= amount)
            {
                GoodToGo = true;
                FromDirty -= amount;
                ToDirty += amount;
            }
            // Fails when the chosen balance is too low or the type is none of the three, with no
            // write or message.
            if (!GoodToGo)
            {
                return false;
            }
            // Both writes start without being awaited, so the notifications and true are sent
            // while the database updates may still be running.
            UpdateTotals(null, int.Parse(source.Handle), FromBank, FromCash, FromDirty, FromCharacterId);
            UpdateTotals(null, ToPlayer, ToBank, ToCash, ToDirty, ToCharacterId);
            // "#.##" drops trailing zeros and a leading zero, so 12.50 shows as "12.5" and 0.5 as
            // ".5". The " in cash." suffix appears only for cash payments.
            source.TriggerEvent("TelleRen-Money:Notify", "You paid " + config.GetStringValue("locales", "currencySymbol", "$") + amount.ToString("#.##") + (accountType == AccountType.Cash?" in cash.":"") + " to " + toPlayer.Name);
            toPlayer.TriggerEvent("TelleRen-Money:Notify", "You received " + config.GetStringValue("locales", "currencySymbol", "$") + amount.ToString("#.##") + (accountType == AccountType.Cash? " in cash.":"") + " from " + source.Name);
            return true;
        }
        private async void AddMoney([FromSource] Player source, int playerId, double amount, int accountType, int characterId = -1)
        {
            // Only server-side callers passing a null source get through; the player then comes
            // from playerId.
            if (source != null)//other resources only, not a client
                return;
            source = Players[playerId];
            accounts Totals = await GetAccountsAsync(source, int.Parse(source.Handle), characterId);
            if (Totals == null)
                return;
            // accountType is the int value of AccountType and amount is added as given, so a
            // negative amount subtracts. An unmatched type leaves all totals unchanged but still
            // writes them back.
            if (accountType == (int)AccountType.Cash)
            {
                Totals.cash = Totals.cash + amount;
            }
            else if (accountType == (int)AccountType.Bank)
            {
                Totals.bank = Totals.bank + amount;
            }
            else if (accountType == (int)AccountType.Dirty)
            {
                Totals.dirty = Totals.dirty + amount;
            }
            // SetTotals passes null on to UpdateTotals, so this write gets past its server-only
            // check.
            SetTotals(source, Totals.bank, Totals.cash, Totals.dirty, characterId);
        }
        private async void PayGeneric([FromSource] Player source, double amount, AccountType accountType, int characterId = -1)
        {
            // When synchronized is false, GetAccountsAsync returns null, which ends the payment
            // here.
            accounts From = await GetAccountsAsync(source, int.Parse(source.Handle));
            if (From == null || amount < 0)
                return;
            double FromBank = From.bank;
            double FromCash = From.cash;
            double FromDirty = From.dirty;

            // Deducts from a single account with no recipient; a short balance or an unknown type
            // returns without a write or message.
            if (accountType == AccountType.Bank && From.bank >= amount)
                FromBank -= amount;
            else if (accountType == AccountType.Cash && From.cash >= amount)
                FromCash -= amount;
            else if (accountType == AccountType.Dirty && From.dirty >= amount)
                FromDirty -= amount;
            else
                return;
            // characterId is passed on, but UpdateTotals resets it to -1.
            UpdateTotals(null, int.Parse(source.Handle), FromBank, FromCash, FromDirty, characterId);
            source.TriggerEvent("TelleRen-Money:Notify", "You paid " + config.GetStringValue("locales", "currencySymbol", "$") + amount.ToString("#.##") + (accountType == AccountType.Cash ? " in cash." : ""));
        }
        private void CreditCardMachine([FromSource] Player source, int ToPlayer)
        {
            // Relays only: the target client gets the card machine event with no data, and no
            // balance changes.
            GetPlayer(ToPlayer).TriggerEvent("TelleRen-Money:CreditCardMachine_cl");
        }
        private void SyncGiveCash([FromSource] Player source, int ToPlayer)
        {
            // Same relay shape: no amount is sent and no balance is changed on the server.
            GetPlayer(ToPlayer).TriggerEvent("TelleRen-Money:ReceiveCash");
        }
        private void SyncMakeItRain([FromSource] Player source, string players, double amount)
        {
            // players is a comma list of server ids with empty entries dropped, so "3,,7" reaches
            // players 3 and 7, and ids with no connected player are skipped by the null check.
            // Each target gets the sender's server id and the amount, and nothing is written to
            // accounts.
            foreach (string id in players.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                GetPlayer(int.Parse(id))?.TriggerEvent("TelleRen-Money:SyncMakeItRain_cl", int.Parse(source.Handle), amount);
        }
    }
}
