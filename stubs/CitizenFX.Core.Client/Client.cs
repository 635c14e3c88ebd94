// Stand-in for the FiveM client's C# scripting API with GTA V's natives (CitizenFX.Core.Client): the members
// that ClientMain calls, over a plain world that stubs/Host keeps: each joined player is a ClientContext with its
// own commands, keys, on-screen keyboard, props and NUI; what would be drawn or shown is printed instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using CitizenFX.Core.Native;

namespace CitizenFX.Core
{
    public abstract partial class BaseScript
    {
        public PlayerList Players { get; } = new PlayerList();

        public static void TriggerServerEvent(string eventName, params object[] args) =>
            Runtime.Send(ClientContext.Me.ServerId, eventName, JsonConvert.SerializeObject(args));
    }

    /// <summary>One player's client: its scripts and the state that its natives read and write.</summary>
    public class ClientContext : ScriptContext
    {
        public static readonly List<ClientContext> All = new List<ClientContext>();
        public static ClientContext Me => (ClientContext)Current;
        public static ClientContext Find(int serverId) => All.FirstOrDefault(c => c.ServerId == serverId);

        internal static readonly Dictionary<int, string> HashNames = new Dictionary<int, string>();
        internal static int nextHandle = 10000;
        /// <summary>Player n's ped has the handle PedBase + n.</summary>
        internal const int PedBase = 100;

        public readonly int ServerId;
        public readonly string Name;
        public readonly StateBag State = new StateBag();
        internal readonly Dictionary<string, Delegate> Commands = new Dictionary<string, Delegate>();
        internal readonly Dictionary<int, KeyValuePair<int, Vector3>> Props = new Dictionary<int, KeyValuePair<int, Vector3>>();
        internal readonly HashSet<int> Pressed = new HashSet<int>();
        internal int Looking;
        internal int KeyboardStatus = -1;
        internal string KeyboardResult;
        internal string Text = "";
        internal HashSet<string> Drawn = new HashSet<string>(), Shown = new HashSet<string>();

        public ClientContext(int serverId, string name)
        {
            ServerId = serverId;
            Name = name;
        }

        internal int PedHandle => PedBase + ServerId;
        internal Vector3 Position => new Vector3(3f * ServerId, 0, 0);

        /// <summary>The player types a command: "/name args".</summary>
        public void Command(string line) => Run(() =>
        {
            var words = line.TrimStart('/').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || !Commands.TryGetValue(words[0], out var handler)) Print("no such command: " + line);
            else Runtime.Invoke(this, handler, new object[] { 0, words.Skip(1).Cast<object>().ToList(), line.TrimStart('/') }, null);
        });

        /// <summary>A key goes down and up: its controls are just pressed and just released for one frame.</summary>
        public void Press(IEnumerable<int> controls) => Pressed.UnionWith(controls);

        /// <summary>The player answers the on-screen keyboard.</summary>
        public void Type(string text)
        {
            KeyboardResult = text;
            KeyboardStatus = 1;
        }

        /// <summary>The player faces another player (0: nobody).</summary>
        public void Look(int serverId) => Looking = serverId;

        /// <summary>An ATM prop stands within reach.</summary>
        public void PlaceAtm() => Props[nextHandle++] = new KeyValuePair<int, Vector3>(API.GetHashKey("prop_atm_01"), Position + new Vector3(0, 1, 0));

        /// <summary>The NUI page posts a callback with its json body.</summary>
        public void Nui(string callback, string json) => Runtime.Dispatch(this, "__cfx_nui:" + callback,
            new object[] { JsonConvert.DeserializeObject<Dictionary<string, object>>(json ?? "{}"), new CallbackDelegate(args => null) }, null);

        /// <summary>After each frame: prints text drawn now that was not drawn the frame before; keys go up.</summary>
        public static void EndFrame()
        {
            foreach (var client in All)
            {
                foreach (var text in client.Drawn.Where(t => !client.Shown.Contains(t))) client.Print("screen: " + text);
                client.Shown = client.Drawn;
                client.Drawn = new HashSet<string>();
                client.Pressed.Clear();
            }
        }
    }

    public class Player
    {
        public Player(int handle) { Handle = handle; }

        public int Handle { get; }
        public Ped Character => new Ped(ClientContext.PedBase + Handle);
        public bool IsAlive => true;
        public StateBag State => ClientContext.Find(Handle)?.State;
    }

    public class PlayerList : IEnumerable<Player>
    {
        public Player this[int netId] => ClientContext.Find(netId) == null ? null : new Player(netId);
        public IEnumerator<Player> GetEnumerator() => ClientContext.All.Select(c => new Player(c.ServerId)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class StateBag
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Set by the host at join: where a replicated value of this player's state goes on the server.</summary>
        public Action<string, object> Replicate;

        public void Set(string key, object data, bool replicated)
        {
            values[key] = data;
            if (replicated) Replicate?.Invoke(key, data);
        }
    }

    public static class Game
    {
        public static Player Player => new Player(ClientContext.Me.ServerId);
        public static Ped PlayerPed => Player.Character;
    }

    public static class World
    {
        public static Prop[] GetAllProps() => ClientContext.Me.Props.Keys.Select(h => new Prop(h)).ToArray();
    }

    public abstract class Entity
    {
        protected Entity(int handle) { Handle = handle; }
        public int Handle { get; }
        public Vector3 Position => API.GetEntityCoords(Handle, false);
        public float Heading => 0f;
        public bool IsDead => false;
        public bool IsAlive => !IsDead;
    }

    public class Ped : Entity
    {
        public Ped(int handle) : base(handle) { }
        public bool IsOnFoot => true;
        public Tasks Task => new Tasks();
    }

    public class Prop : Entity
    {
        public Prop(int handle) : base(handle) { }
        public Model Model => new Model(ClientContext.Me.Props.TryGetValue(Handle, out var prop) ? prop.Key : 0);
    }

    public struct Model
    {
        public Model(int hash) { Hash = hash; }
        public int Hash { get; }
    }

    /// <summary>A ped's tasks: the plain world has no movement to play.</summary>
    public class Tasks
    {
        public void TurnTo(Entity target, int duration = -1) { }
        public void GoTo(Vector3 position, bool ignorePaths = false) { }
        public void ClearAll() { }
    }

    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public static Vector3 Zero => new Vector3(0, 0, 0);
        public float Length() => (float)Math.Sqrt(X * X + Y * Y + Z * Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3 v && v == this;
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
    }
}

namespace CitizenFX.Core.Native
{
    public static partial class API
    {
        private static ClientContext Me => ClientContext.Me;

        // players, peds and the world
        public static bool NetworkIsSessionActive() => true;
        public static int PlayerId() => Me.ServerId;
        public static int GetPlayerServerId(int player) => player;
        public static int GetPlayerPed(int player) => ClientContext.PedBase + (player == -1 ? Me.ServerId : player);
        public static List<int> GetActivePlayers() => ClientContext.All.Select(c => c.ServerId).ToList();
        public static bool IsPedAPlayer(int ped) => ClientContext.All.Any(c => c.PedHandle == ped);
        public static int GetGameTimer() => (int)Runtime.Now;

        public static Vector3 GetEntityCoords(int entity, bool alive)
        {
            var client = ClientContext.All.FirstOrDefault(c => c.PedHandle == entity);
            if (client != null) return client.Position;
            return Me.Props.TryGetValue(entity, out var prop) ? prop.Value : Vector3.Zero;
        }

        public static Vector3 GetOffsetFromEntityInWorldCoords(int entity, float offsetX, float offsetY, float offsetZ) =>
            GetEntityCoords(entity, false) + new Vector3(offsetX, offsetY, offsetZ);

        /// <summary>GTA's joaat hash of the lower-cased name.</summary>
        public static int GetHashKey(string name)
        {
            uint hash = 0;
            foreach (byte b in Encoding.UTF8.GetBytes(name.ToLowerInvariant()))
            {
                hash += b;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            ClientContext.HashNames[(int)hash] = name;
            return (int)hash;
        }

        public static int CreateObject(int modelHash, float x, float y, float z, bool isNetwork, bool netMissionEntity, bool doorFlag)
        {
            int handle = ClientContext.nextHandle++;
            Me.Props[handle] = new KeyValuePair<int, Vector3>(modelHash, new Vector3(x, y, z));
            Me.Print("object " + (ClientContext.HashNames.TryGetValue(modelHash, out var name) ? name : modelHash.ToString()));
            return handle;
        }

        public static void DeleteEntity(ref int entity)
        {
            Me.Props.Remove(entity);
            entity = 0;
        }

        public static void AttachEntityToEntity(int entity1, int entity2, int boneIndex, float xPos, float yPos, float zPos, float xRot, float yRot, float zRot, bool p9, bool useSoftPinning, bool collision, bool isPed, int vertexIndex, bool fixedRot) { }
        public static void DetachEntity(int entity, bool dynamic, bool collision) { }
        public static int GetPedBoneIndex(int ped, int boneId) => boneId;

        // assets load at once
        public static void RequestModel(uint model) { }
        public static bool HasModelLoaded(uint model) => true;
        public static void SetModelAsNoLongerNeeded(uint model) { }
        public static void RequestAnimDict(string animDict) { }
        public static bool HasAnimDictLoaded(string animDict) => true;
        public static void RequestNamedPtfxAsset(string fxName) { }
        public static bool HasNamedPtfxAssetLoaded(string fxName) => true;
        public static void RemoveNamedPtfxAsset(string fxName) { }
        public static void UseParticleFxAssetNextCall(string name) { }

        public static int StartNetworkedParticleFxLoopedOnEntityBone(string effectName, int entity, float xOffset, float yOffset, float zOffset, float xRot, float yRot, float zRot, int boneIndex, float scale, bool xAxis, bool yAxis, bool zAxis)
        {
            Me.Print("particles " + effectName + " on player " + (entity - ClientContext.PedBase));
            return ClientContext.nextHandle++;
        }

        public static void SetParticleFxLoopedColour(int ptfxHandle, float r, float g, float b, bool p4) { }
        public static void StopParticleFxLooped(int ptfxHandle, bool p1) { }

        // tasks and animations
        public static void TaskPlayAnim(int ped, string animDictionary, string animationName, float blendInSpeed, float blendOutSpeed, int duration, int flag, float playbackRate, bool lockX, bool lockY, bool lockZ) { }
        public static void TaskGoStraightToCoord(int ped, float x, float y, float z, float speed, int timeout, float targetHeading, float distanceToSlide) { }
        public static void TaskStartScenarioInPlace(int ped, string scenarioName, int unkDelay, bool playEnterAnim) { }
        public static void SetCurrentPedWeapon(int ped, uint weaponHash, bool bForceInHand) { }

        // the shape test hits the ped of the player looked at
        public static int StartShapeTestCapsule(float x1, float y1, float z1, float x2, float y2, float z2, float radius, int flags, int entity, int p9) => 1;

        public static int GetShapeTestResult(int shapeTestHandle, ref bool hit, ref Vector3 endCoords, ref Vector3 surfaceNormal, ref int entityHit)
        {
            var target = ClientContext.Find(Me.Looking);
            entityHit = target == null ? 0 : target.PedHandle;
            hit = target != null;
            endCoords = target == null ? Vector3.Zero : target.Position;
            return 2;
        }

        // controls and commands
        public static bool IsControlJustPressed(int padIndex, int control) => Me.Pressed.Contains(control);
        public static bool IsControlJustReleased(int padIndex, int control) => Me.Pressed.Contains(control);
        public static bool IsUsingKeyboard(int padIndex) => true;
        public static void DisableAllControlActions(int padIndex) { }
        public static void RegisterCommand(string commandName, Delegate handler, bool restricted) => Me.Commands[commandName] = handler;
        public static void ExecuteCommand(string commandString) => Me.Command(commandString);

        // on-screen keyboard: waits until the player types
        public static void DisplayOnscreenKeyboard(int p0, string windowTitle, string p2, string defaultText, string defaultConcat1, string defaultConcat2, string defaultConcat3, int maxInputLength)
        {
            Me.KeyboardStatus = 0;
            Me.KeyboardResult = null;
        }

        public static int UpdateOnscreenKeyboard() => Me.KeyboardStatus;
        public static string GetOnscreenKeyboardResult() => Me.KeyboardResult;

        // NUI
        public static void SendNuiMessage(string jsonString) => Me.Print("nui " + jsonString);
        public static void SetNuiFocus(bool hasFocus, bool hasCursor) => Me.Print("nui focus " + hasFocus.ToString().ToLower() + " " + hasCursor.ToString().ToLower());
        public static void RegisterNuiCallbackType(string callbackType) { }

        // text: what is drawn is printed once per showing, feed posts at once
        public static bool World3dToScreen2d(float worldX, float worldY, float worldZ, ref float screenX, ref float screenY) => true;
        public static void SetTextEntry(string text) => Me.Text = "";
        public static void BeginTextCommandDisplayText(string text) => Me.Text = "";
        public static void BeginTextCommandThefeedPost(string text) => Me.Text = "";
        public static void AddTextComponentString(string text) => Me.Text += text;
        public static void AddTextComponentSubstringPlayerName(string text) => Me.Text += text;
        public static void DrawText(float x, float y) => Me.Drawn.Add(Me.Text);
        public static void EndTextCommandDisplayText(float x, float y) => Me.Drawn.Add(Me.Text);
        public static int EndTextCommandThefeedPostMessagetext(string txdName, string textureName, bool flash, int iconType, string sender, string subject) => 0;

        public static int EndTextCommandThefeedPostTicker(bool blink, bool p1)
        {
            Me.Print("feed: " + Me.Text);
            return 0;
        }

        public static void SetTextScale(float scale, float size) { }
        public static void SetTextFont(int fontType) { }
        public static void SetTextProportional(bool p0) { }
        public static void SetTextColour(int red, int green, int blue, int alpha) { }
        public static void SetTextDropshadow(int distance, int r, int g, int b, int a) { }
        public static void SetTextEdge(int p0, int r, int g, int b, int a) { }
        public static void SetTextDropShadow() { }
        public static void SetTextOutline() { }
        public static void SetTextCentre(bool align) { }
        public static void SetTextWrap(float start, float end) { }
        public static void SetTextJustification(int justifyType) { }
    }
}
