using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using MySqlConnector;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelleRen.Tests
{
    /// <summary>The host with the test resource folder (its own settings.ini), behind the licence:
    /// the scripts are created without onResourceStart and appsync gets the number of the test DesyncKey.</summary>
    public sealed class Session : IDisposable
    {
        public const string Database = "Server=localhost;User ID=telleren;Password=telleren;Database=telleren";
        public readonly FiveMHost Host;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "telleren-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> names = new List<string>();

        /// <param name="settings">ini lines added to the test settings.ini.</param>
        /// <param name="clientSettings">ini lines added once the server has read its settings, before the players join.</param>
        /// <param name="names">the players' names (identifiers license:name), new ones when not given.</param>
        public Session(int players, string settings = "", string clientSettings = null, string[] names = null)
        {
            Directory.CreateDirectory(Folder);
            string ini = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "resource", "settings.ini")) + "\n" + settings;
            File.WriteAllText(Path.Combine(Folder, "settings.ini"), ini);
            Host = new FiveMHost(Folder, new Dictionary<string, string> { ["mysql_connection_string"] = Database });
            Host.CreateScripts();
            var synced = new ManualResetEventSlim();
            string key = ini.Split('\n').First(l => l.Trim().StartsWith("DesyncKey")).Split('=')[1].Trim();
            Host.OnServer(scripts =>
            {
                var main = scripts.First(s => s.GetType().Name == "ServerMain");
                main.GetType().GetMethod("appsync", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { int.Parse(key.Substring(4, 4)) });
                synced.Set();
            });
            synced.Wait(10000);
            if (clientSettings != null) File.AppendAllText(Path.Combine(Folder, "settings.ini"), "\n" + clientSettings);
            for (int i = 1; i <= players; i++)
            {
                this.names.Add(names?[i - 1] ?? "p" + i + Guid.NewGuid().ToString("N").Substring(0, 10));
                Host.Type("join " + this.names[i - 1]);
            }
            if (clientSettings == null)
                for (int i = 1; i <= players; i++)
                {
                    WaitFor(i, "Do not use, internal script use only");
                    WaitFor(i, "event money:updateClient");
                }
        }

        public string Name(int player) => names[player - 1];

        public void Type(params string[] lines)
        {
            foreach (string line in lines) Host.Type(line);
        }

        /// <summary>What was printed for "server" or a player's id that contains the text, waiting for it.</summary>
        public string WaitFor(object who, string text, int timeout = 10000)
        {
            string line = null;
            Assert.True(Eventually(() => (line = Shown(who, text)) != null, timeout), $"[{who}] never showed: {text}");
            return line;
        }

        public string Shown(object who, string text) =>
            Host.Output.FirstOrDefault(l => l.StartsWith("[" + who + "] ") && l.Contains(text));

        public static bool Eventually(Func<bool> condition, int timeout = 10000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(timeout);
            while (!condition())
            {
                if (DateTime.UtcNow > until) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>The player's bd_money row: bank, cash, dirty; null when there is none.</summary>
        public double[] Row(int player) => Query(conn =>
        {
            using var command = new MySqlCommand("SELECT bank, cash, dirty FROM bd_money WHERE steam = @steam", conn);
            command.Parameters.AddWithValue("@steam", "license:" + Name(player));
            using var reader = command.ExecuteReader();
            return reader.Read() ? new[] { reader.GetDouble(0), reader.GetDouble(1), reader.GetDouble(2) } : null;
        });

        /// <summary>Waits until the player's row holds bank, cash and dirty.</summary>
        public void Holds(int player, double bank, double cash, double dirty)
        {
            double[] row = null;
            Assert.True(Eventually(() => (row = Row(player)) != null && row.SequenceEqual(new[] { bank, cash, dirty })),
                $"row of {player}: {string.Join(", ", row ?? new double[0])}, wanted {bank}, {cash}, {dirty}");
        }

        /// <summary>Changes the row behind the game's back, as an admin editing the database would.</summary>
        public void Edit(int player, string column, double value) => Query(conn =>
        {
            using var command = new MySqlCommand($"UPDATE bd_money SET {column} = @value WHERE steam = @steam", conn);
            command.Parameters.AddWithValue("@value", value);
            command.Parameters.AddWithValue("@steam", "license:" + Name(player));
            return command.ExecuteNonQuery();
        });

        public static T Query<T>(Func<MySqlConnection, T> query)
        {
            using var conn = new MySqlConnection(Database);
            conn.Open();
            return query(conn);
        }

        public void Dispose()
        {
            Host.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
