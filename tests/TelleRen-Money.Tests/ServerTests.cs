extern alias serverresource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using WSQL = serverresource::TelleRen.Server.WSQL;

namespace TelleRen.Tests
{
    public class ServerTests
    {
        [Fact]
        public void NewPlayerGetsStartingTotalsAndReturningPlayerKeepsHis()
        {
            string[] name;
            using (var first = new Session(1, "[settings]\nstartingBank = 100\nstartingCash = 20\nstartingDirty = 5"))
            {
                first.Holds(1, 100, 20, 5);
                first.Edit(1, "bank", 7);
                name = new[] { first.Name(1) };
            }
            using var again = new Session(1, names: name);
            again.WaitFor(1, "net TelleRen-Money:UpdateClient [7.0,20.0,5.0,-1]");
            Assert.Equal(1L, Session.Query(c => new MySqlConnector.MySqlCommand($"SELECT COUNT(*) FROM bd_money WHERE steam = 'license:{name[0]}'", c).ExecuteScalar()));
        }

        [Fact]
        public void OtherResourcesReplaceAddAndReadTotals()
        {
            using var session = new Session(1);
            session.Type("server TelleRen-Money:UpdateTotals [1, 10, 20, 30]");
            session.Holds(1, 10, 20, 30);
            session.Type("server TelleRen-Money:AddMoney [1, 5, 3]");
            session.Holds(1, 10, 20, 35);
            session.Type("server TelleRen-Money:AddMoney [1, 4, 1]");
            session.Holds(1, 14, 20, 35);
            session.Type("server TelleRen-Money:AddMoney [1, 6, 2]");
            session.Holds(1, 14, 26, 35);
            const string totals = "[1] net TelleRen-Money:UpdateClient [14.0,26.0,35.0,-1]";
            Assert.True(Session.Eventually(() => session.Host.Output.Contains(totals)));
            int updates = session.Host.Output.Count(l => l.StartsWith("[1] net TelleRen-Money:UpdateClient"));
            session.Type("server TelleRen-Money:GetAccounts [1]");
            Assert.True(Session.Eventually(() => session.Host.Output.Count(l => l.StartsWith("[1] net TelleRen-Money:UpdateClient")) > updates));
            Assert.Equal(totals, session.Host.Output.Last(l => l.StartsWith("[1] net TelleRen-Money:UpdateClient")));
        }

        [Fact]
        public void SetMoneyChangesOnlyTheNamedAccount()
        {
            using var session = new Session(1);
            session.Type("server TelleRen-Money:SetMoney [1, \"gold\", 99]", "server TelleRen-Money:SetMoney [1, \"dirty\", 12]");
            session.Holds(1, 2500, 50, 12);
        }

        [Fact]
        public void PaymentsAreRefusedWhenShortNegativeOrToThePayer()
        {
            using var session = new Session(2);
            session.Edit(1, "cash", 5);
            session.Type("1 /paycash 30 2", "1 /paycash 30", "wait 100", "1 press X");
            Thread.Sleep(3000);
            session.Holds(1, 2500, 5, 0);
            session.Holds(2, 2500, 50, 0);
            session.Type("1 /paycash -10 2", "1 event TelleRen-Money:CashPurchase [3, 1]", "wait 1000", "1 /paycash -10", "wait 100", "1 press X");
            Thread.Sleep(3000);
            session.Holds(1, 2500, 5, 0);
            session.Holds(2, 2500, 50, 0);
            Assert.Null(session.Shown(1, "feed: You paid"));
        }

        [Fact]
        public void PaycheckCycleCreditsTheBank()
        {
            using var session = new Session(1, "[settings]\nautoPaycheck = true\npaycheckCycle = 1\nflatPaycheckAmount = 700");
            session.WaitFor(1, "feed: You received your paycheck", 70000);
            session.Holds(1, 3200, 50, 0);
        }

        [Fact]
        public void DriverAnswersAsItsCallersExpect()
        {
            using var session = new Session(0);
            string steam = "license:wsql" + Guid.NewGuid().ToString("N");
            int id = (int)Sql(session, () => WSQL.InsertAsync($"INSERT INTO bd_money (characterId, steam, discord, bank, cash, dirty) VALUES (-1, '{steam}', '', 1, 2, 3)"));
            var rows = (List<object>)Sql(session, () => WSQL.ExecuteAsync($"SELECT bank FROM bd_money WHERE id = {id}"));
            Assert.Equal(1.0, ((IDictionary<string, object>)rows.Single())["bank"]);
            Assert.Null(Sql(session, () => WSQL.ExecuteAsync("SELECT * FROM bd_money WHERE id = -5")));
            Assert.Equal(1, Sql(session, () => WSQL.ExecuteAsync($"UPDATE bd_money SET cash = 7 WHERE id = {id}")));
            Assert.Equal(7.0, Sql(session, () => WSQL.FetchScalarAsync($"SELECT cash FROM bd_money WHERE id = {id}")));
            var parameters = new Dictionary<string, object> { ["@steam"] = steam };
            var first = (IDictionary<string, object>)Sql(session, () => WSQL.FetchFirstAsync("SELECT dirty FROM bd_money WHERE steam = @steam", parameters));
            Assert.Equal(3.0, first["dirty"]);
            Assert.Single((List<object>)Sql(session, () => WSQL.FetchAllAsync("SELECT id FROM bd_money WHERE steam = @steam", parameters)));
            Assert.Equal(1, Sql(session, () => WSQL.ExecuteNonQueryAsync("DELETE FROM bd_money WHERE steam = @steam", parameters)));
            Assert.ThrowsAny<Exception>(() => Sql(session, () => WSQL.ExecuteAsync("SELEC nothing")));
        }

        /// <summary>Calls WSQL on the server's thread, as ServerMain does, and waits for its answer.</summary>
        private static object Sql(Session session, Func<Task<dynamic>> call)
        {
            Task<dynamic> task = null;
            var called = new ManualResetEventSlim();
            session.Host.OnServer(_ =>
            {
                task = call();
                called.Set();
            });
            called.Wait(10000);
            try { return task.WaitAsync(TimeSpan.FromSeconds(10)).Result; }
            catch (AggregateException e) { throw e.InnerException; }
        }
    }
}
