extern alias serverresource;
using System.Collections.Generic;
using System.IO;
using StandIn;
using Xunit;
using GenUtil = serverresource::TelleRen.GenUtil;

namespace TelleRen.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void SyncedTextComesBackOnlyWithItsKey()
        {
            string synced = GenUtil.Sync("1234", "TelleRen");
            Assert.Equal("1234", GenUtil.Desync(synced, "TelleRen"));
            Assert.NotEqual("1234", GenUtil.Desync(synced, "OtherKey"));
            Assert.Equal("5678", GenUtil.ParseVal("ABCD5678EFGH"));
            Assert.Equal("", GenUtil.ParseVal("ABC"));
        }

        [Fact]
        public void ShippedSettingsAreRefusedAndTheResourceStops()
        {
            string root = Directory.GetCurrentDirectory();
            while (!File.Exists(Path.Combine(root, "TelleRen-Money.sln"))) root = Path.GetDirectoryName(root);
            using var host = new FiveMHost(Path.Combine(root, "resources/TelleRen-Money"),
                new Dictionary<string, string> { ["mysql_connection_string"] = Session.Database });
            host.Type("join refused");
            host.Start();
            Assert.True(Session.Eventually(() => host.Output.Contains("[server] resource TelleRen-Money stopped")));
            Assert.Contains("[1] net TelleRen-Money:Desync []", host.Output);
            host.Type("1 /money");
            System.Threading.Thread.Sleep(2000);
            Assert.DoesNotContain(host.Output, l => l.Contains("Started") || l.Contains("StartScript") || l.Contains("nui"));
        }

        [Fact]
        public void BehindTheLicenceTheSpawnedClientStarts()
        {
            using var session = new Session(1);
            session.WaitFor(1, "Started");
            session.WaitFor(1, "nui {\"action\":\"setFee\",\"bank\":\"3.5\"");
            session.Holds(1, 2500, 50, 0);
        }

        [Fact]
        public void ClientWithAnotherKeyDoesNotStart()
        {
            using var session = new Session(1, clientSettings: "[settings]\nDesyncKey = TEST9999TEST");
            session.WaitFor(1, "Not started");
            Assert.DoesNotContain("[1] Started", session.Host.Output);
        }
    }
}
