// Stand-in for the scripting core that FiveM's client and FXServer share, compiled into both
// CitizenFX.Core stand-ins: BaseScript's events and ticks, Delay, callbacks, Debug, and the frame loop
// that stubs/Host drives (one thread, continuations after await queued back to the script's side).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CitizenFX.Core
{
    public delegate object CallbackDelegate(params object[] args);

    [AttributeUsage(AttributeTargets.Parameter)]
    public class FromSourceAttribute : Attribute { }

    public class EventHandlerEntry
    {
        internal readonly List<Delegate> Handlers = new List<Delegate>();

        public static EventHandlerEntry operator +(EventHandlerEntry entry, Delegate handler)
        {
            entry.Handlers.Add(handler);
            return entry;
        }

        public static EventHandlerEntry operator -(EventHandlerEntry entry, Delegate handler)
        {
            entry.Handlers.Remove(handler);
            return entry;
        }
    }

    public class EventHandlerDictionary
    {
        private readonly Dictionary<string, EventHandlerEntry> entries = new Dictionary<string, EventHandlerEntry>();

        public EventHandlerEntry this[string eventName]
        {
            get
            {
                if (!entries.TryGetValue(eventName, out var entry)) entries[eventName] = entry = new EventHandlerEntry();
                return entry;
            }
            set { entries[eventName] = value; }
        }

        internal List<Delegate> For(string eventName) =>
            entries.TryGetValue(eventName, out var entry) ? entry.Handlers.ToList() : new List<Delegate>();
    }

    public abstract partial class BaseScript
    {
        internal readonly List<Func<Task>> ticks = new List<Func<Task>>();
        internal readonly Dictionary<Func<Task>, Task> running = new Dictionary<Func<Task>, Task>();

        public EventHandlerDictionary EventHandlers { get; } = new EventHandlerDictionary();

        protected event Func<Task> Tick
        {
            add { ticks.Add(value); }
            remove { ticks.Remove(value); running.Remove(value); }
        }

        public static Task Delay(int msecs) => Runtime.Delay(msecs);

        public static void TriggerEvent(string eventName, params object[] args) =>
            Runtime.Dispatch(ScriptContext.Current, eventName, args, null);
    }

    public static class Debug
    {
        public static void WriteLine(string message) => ScriptContext.Current?.Print(message);
        public static void WriteLine(string format, params object[] args) => WriteLine(string.Format(format, args));
    }

    /// <summary>One side's scripts (the server, or one player's client) and where their code runs.</summary>
    public class ScriptContext : SynchronizationContext
    {
        public static new ScriptContext Current { get; private set; }
        public readonly List<BaseScript> Scripts = new List<BaseScript>();
        public Action<string> Print = Console.WriteLine;
        public bool Stopped;

        public override void Post(SendOrPostCallback d, object state) => Runtime.Queue.Enqueue(() => Run(() => d(state)));

        public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));

        public void Run(Action action)
        {
            if (Stopped) return;
            var previous = Current;
            var previousSync = SynchronizationContext.Current;
            Current = this;
            SetSynchronizationContext(this);
            try { action(); }
            catch (Exception e) { Print("error: " + (e is TargetInvocationException t ? t.InnerException : e)); }
            finally
            {
                Current = previous;
                SetSynchronizationContext(previousSync);
            }
        }

        /// <summary>Creates every BaseScript of the assembly here, as FiveM does when it loads a resource.</summary>
        public void CreateScripts(Assembly assembly) => Run(() =>
        {
            foreach (var type in assembly.GetTypes().Where(t => typeof(BaseScript).IsAssignableFrom(t) && !t.IsAbstract))
                Scripts.Add((BaseScript)Activator.CreateInstance(type));
        });
    }

    public static class Runtime
    {
        internal static readonly ConcurrentQueue<Action> Queue = new ConcurrentQueue<Action>();
        private static readonly List<KeyValuePair<long, TaskCompletionSource<bool>>> timers = new List<KeyValuePair<long, TaskCompletionSource<bool>>>();
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>Set by the host: what leaves this side. Client: (sender's id, event, json args) to the server.
        /// Server: (player id, or -1 for all, event, json args) to the clients.</summary>
        public static Action<int, string, string> Send;

        /// <summary>Set by the host: a resource was stopped by StopResource.</summary>
        public static Action<string> Stopped;

        public static string ResourceName = "TelleRen-Money";
        public static string ResourceFolder = ".";

        public static long Now => clock.ElapsedMilliseconds;

        public static Task Delay(int msecs)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (timers) timers.Add(new KeyValuePair<long, TaskCompletionSource<bool>>(Now + msecs, done));
            return done.Task;
        }

        /// <summary>One frame: due delays complete, every tick handler that is not still running runs,
        /// then the queued events and continuations.</summary>
        public static void Frame(IEnumerable<ScriptContext> contexts)
        {
            List<TaskCompletionSource<bool>> due;
            lock (timers)
            {
                long now = Now;
                due = timers.Where(t => t.Key <= now).Select(t => t.Value).ToList();
                timers.RemoveAll(t => t.Key <= now);
            }
            due.ForEach(d => d.SetResult(true));

            foreach (var context in contexts.Where(c => !c.Stopped).ToList())
                foreach (var script in context.Scripts.ToList())
                    foreach (var tick in script.ticks.ToList())
                    {
                        if (script.running.TryGetValue(tick, out var task) && !task.IsCompleted) continue;
                        if (task != null && task.IsFaulted) context.Print("error: " + task.Exception.InnerException);
                        context.Run(() =>
                        {
                            if (script.ticks.Contains(tick)) script.running[tick] = tick();
                        });
                    }

            while (Queue.TryDequeue(out var work)) work();
        }

        /// <summary>An event that arrives from the other side: its arguments come as data (a json array).</summary>
        public static void Receive(ScriptContext context, string eventName, string json, object source) =>
            Queue.Enqueue(() => Dispatch(context, eventName, JArray.Parse(json).Cast<object>().ToArray(), source));

        internal static void Dispatch(ScriptContext context, string eventName, object[] args, object source)
        {
            if (context == null || context.Stopped) return;
            var handlers = context.Scripts.SelectMany(s => s.EventHandlers.For(eventName)).ToList();
            if (handlers.Count == 0 && !eventName.StartsWith("__cfx"))
                context.Print("event " + eventName + " " + Json(args));
            foreach (var handler in handlers)
                context.Run(() => Invoke(context, handler, args, source));
        }

        internal static string Json(object value)
        {
            try { return JsonConvert.SerializeObject(value); }
            catch (Exception) { return value.ToString(); }
        }

        /// <summary>Calls a handler or callback with the arguments given, each converted to its parameter's type,
        /// the [FromSource] player put in, missing optional ones defaulted.</summary>
        internal static object Invoke(ScriptContext context, Delegate handler, object[] args, object source)
        {
            var parameters = handler.Method.GetParameters();
            var call = new object[parameters.Length];
            int next = 0;
            for (int i = 0; i < parameters.Length; i++)
            {
                var type = parameters[i].ParameterType;
                if (parameters[i].IsDefined(typeof(FromSourceAttribute))) call[i] = source;
                else if (args != null && next < args.Length) call[i] = Convert(context, args[next++], type);
                else if (parameters[i].HasDefaultValue) call[i] = parameters[i].DefaultValue;
                else call[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            object result;
            try { result = handler.DynamicInvoke(call); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            if (result is Task task)
                task.ContinueWith(t => context.Print("error: " + t.Exception.InnerException), TaskContinuationOptions.OnlyOnFaulted);
            return result;
        }

        private static object Convert(ScriptContext context, object value, Type type)
        {
            if (value == null || value is JValue v && v.Type == JTokenType.Null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (value is Delegate callback && type == typeof(CallbackDelegate))
                return new CallbackDelegate(args => Invoke(context, callback, args, null));
            return (value as JToken ?? JToken.FromObject(value)).ToObject(type);
        }
    }
}

namespace CitizenFX.Core.Native
{
    public static partial class API
    {
        public static string GetCurrentResourceName() => Runtime.ResourceName;

        /// <summary>A file of the resource's folder, or null when it has none.</summary>
        public static string LoadResourceFile(string resourceName, string fileName)
        {
            string path = System.IO.Path.Combine(Runtime.ResourceFolder, fileName);
            return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : null;
        }
    }
}
