// Stand-in for FiveM and FXServer (not a rebuild of either): one process and one thread that runs the
// resource's server scripts and each joined player's client scripts frame by frame, routes their events,
// takes the typed lines of shared/DESIGN.md and prints what each player is shown and what the server logs.
extern alias client;
extern alias server;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using C = client::CitizenFX.Core;
using S = server::CitizenFX.Core;

namespace StandIn
{
    public sealed class FiveMHost : IDisposable
    {
        public const string Resource = "TelleRen-Money";
        private readonly ConcurrentQueue<Action> work = new ConcurrentQueue<Action>();
        private readonly List<string> output = new List<string>();
        private readonly S.ScriptContext server = new S.ScriptContext();
        private readonly Assembly serverAssembly = Assembly.Load("TelleRen-Money.Server.net");
        private readonly Assembly clientAssembly = Assembly.Load("TelleRen-Money.Client.net");
        private readonly Thread loop;
        private volatile bool quit;
        private long waitUntil;
        private int nextId = 1;
        private bool stopped;

        /// <summary>Each printed line, as it is printed.</summary>
        public event Action<string> Printed;

        public FiveMHost(string resourceFolder, IDictionary<string, string> convars)
        {
            S.Runtime.ResourceFolder = C.Runtime.ResourceFolder = resourceFolder;
            server::CitizenFX.Core.Native.API.Convars.Clear();
            foreach (var convar in convars) server::CitizenFX.Core.Native.API.Convars[convar.Key] = convar.Value;
            C.ClientContext.All.Clear();
            S.Player.All.Clear();
            server.Print = line => Print("[server] " + line);
            S.Runtime.Send = ToClients;
            C.Runtime.Send = (id, name, json) => S.Runtime.Receive(server, name, json, S.Player.All[id]);
            S.Runtime.Stopped = C.Runtime.Stopped = Stop;
            loop = new Thread(Loop) { IsBackground = true, CurrentCulture = new CultureInfo("en-US") };
            loop.Start();
        }

        /// <summary>Creates the server's scripts (ServerMain, WSQL) without onResourceStart.</summary>
        public void CreateScripts() => work.Enqueue(() => server.CreateScripts(serverAssembly));

        /// <summary>Starts the resource as FXServer does: its scripts, then onResourceStart.</summary>
        public void Start()
        {
            CreateScripts();
            work.Enqueue(() => S.Runtime.Receive(server, "onResourceStart", "[\"" + Resource + "\"]", null));
        }

        /// <summary>Runs an action on the host's thread with the server's scripts.</summary>
        public void OnServer(Action<IReadOnlyList<object>> action) => work.Enqueue(() => server.Run(() => action(server.Scripts)));

        /// <summary>One typed line, as a person types it.</summary>
        public void Type(string line) => work.Enqueue(() => Do(line));

        public bool Running => !quit;

        public List<string> Output
        {
            get { lock (output) return output.ToList(); }
        }

        public void Dispose()
        {
            quit = true;
            loop.Join();
            Stop(null);
        }

        private void Print(string line)
        {
            lock (output) output.Add(line);
            Printed?.Invoke(line);
        }

        private void Loop()
        {
            while (!quit)
            {
                long start = C.Runtime.Now;
                if (C.Runtime.Now >= waitUntil && work.TryDequeue(out var action))
                {
                    try { action(); }
                    catch (Exception e) { Print("[host] " + e.Message); }
                }
                S.Runtime.Frame(new[] { server });
                C.Runtime.Frame(C.ClientContext.All);
                C.ClientContext.EndFrame();
                Thread.Sleep((int)Math.Max(1, 15 - (C.Runtime.Now - start)));
            }
        }

        private void Do(string line)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            if (words[0] == "quit") quit = true;
            else if (words[0] == "wait") waitUntil = C.Runtime.Now + int.Parse(words[1]);
            else if (words[0] == "join") Join(words[1]);
            else if (words[0] == "server") S.Runtime.Receive(server, words[1], words.Length > 2 ? words[2] : "[]", null);
            else if (int.TryParse(words[0], out int id) && C.ClientContext.Find(id) is C.ClientContext player && words.Length > 1)
            {
                string rest = line.Trim().Substring(words[0].Length).Trim();
                string[] args = rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (rest.StartsWith("/")) player.Command(rest);
                else if (args[0] == "press") player.Press(Controls(args[1]));
                else if (args[0] == "type") player.Type(rest.Substring(4).Trim());
                else if (args[0] == "look") player.Look(args[1] == "none" ? 0 : int.Parse(args[1]));
                else if (args[0] == "atm") player.PlaceAtm();
                else if (args[0] == "nui") player.Nui(args[1], args.Length > 2 ? args[2] : null);
                else if (args[0] == "event") C.Runtime.Receive(player, args[1], args.Length > 2 ? args[2] : "[]", null);
                else Print("[host] unknown line: " + line);
            }
            else Print("[host] unknown line: " + line);
        }

        private void Join(string name)
        {
            int id = nextId++;
            var player = new C.ClientContext(id, name) { Print = text => Print("[" + id + "] " + text), Stopped = stopped };
            C.ClientContext.All.Add(player);
            S.Player.All[id] = new S.Player(id, name);
            player.State.Replicate = (key, value) => S.Player.All[id].State.Set(key, value, true);
            Print("[server] " + name + " joined as " + id);
            if (!stopped) player.CreateScripts(clientAssembly);
        }

        /// <summary>The controls that ControlKey names with this key.</summary>
        private List<int> Controls(string key)
        {
            var type = clientAssembly.GetType("TelleRen.ControlKey");
            var keys = (IEnumerable)type.GetMethod("LoadKeys").Invoke(Activator.CreateInstance(type), null);
            return keys.Cast<object>().Where(k => (string)type.GetProperty("name").GetValue(k) == key.ToUpper())
                .Select(k => (int)type.GetProperty("value").GetValue(k)).ToList();
        }

        private void ToClients(int id, string name, string json)
        {
            foreach (var player in C.ClientContext.All.Where(c => id == -1 || c.ServerId == id).ToList())
            {
                player.Print("net " + name + " " + json);
                C.Runtime.Receive(player, name, json, null);
            }
        }

        private void Stop(string resourceName)
        {
            stopped = server.Stopped = true;
            C.ClientContext.All.ForEach(c => c.Stopped = true);
            if (resourceName != null) Print("[server] resource " + resourceName + " stopped");
        }
    }
}
