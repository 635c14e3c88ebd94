// Stand-in for FXServer's C# scripting API (CitizenFX.Core.Server): the members that ServerMain, WSQL
// and GenUtil call. Players are the ones stubs/Host joins; events to clients leave through Runtime.Send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CitizenFX.Core
{
    public abstract partial class BaseScript
    {
        public PlayerList Players { get; } = new PlayerList();

        public static void TriggerClientEvent(string eventName, params object[] args) =>
            Runtime.Send(-1, eventName, JsonConvert.SerializeObject(args));
    }

    public class Player
    {
        /// <summary>The joined players by server id, kept by the host.</summary>
        public static readonly Dictionary<int, Player> All = new Dictionary<int, Player>();

        public Player(int id, string name)
        {
            Handle = id.ToString();
            Name = name;
            Identifiers = new[] { "license:" + name, "discord:" + name };
        }

        public string Handle { get; }
        public string Name { get; }
        public IEnumerable<string> Identifiers { get; }
        public StateBag State { get; } = new StateBag();

        public void TriggerEvent(string eventName, params object[] args) =>
            Runtime.Send(int.Parse(Handle), eventName, JsonConvert.SerializeObject(args));
    }

    public class PlayerList : IEnumerable<Player>
    {
        public Player this[int netId] => Player.All.TryGetValue(netId, out var player) ? player : null;
        public IEnumerator<Player> GetEnumerator() => Player.All.Values.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class StateBag
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Set(string key, object data, bool replicated) => values[key] = data;
        public dynamic Get(string key) => values.TryGetValue(key, out var value) ? value : null;
    }
}

namespace CitizenFX.Core.Native
{
    public static partial class API
    {
        public static void StopResource(string resourceName) => Runtime.Stopped?.Invoke(resourceName);

        /// <summary>Convars as the host was given them (+set name value, or set lines of a server.cfg).</summary>
        public static readonly Dictionary<string, string> Convars = new Dictionary<string, string>();

        public static string GetConvar(string varName, string defaultValue) =>
            Convars.TryGetValue(varName, out var value) ? value : defaultValue;
    }
}
