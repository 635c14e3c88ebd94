using System.Linq;
using System.Threading;
using Xunit;

namespace TelleRen.Tests
{
    public class ClientTests
    {
        [Fact]
        public void PayCashToAnIdAndToThePlayerChosenWithE()
        {
            using var session = new Session(2);
            session.Type("1 /paycash 10 2");
            session.WaitFor(2, "net TelleRen-Money:ReceiveCash");
            session.Holds(1, 2500, 40, 0);
            session.Holds(2, 2500, 60, 0);
            session.Type("1 look 2", "1 /paycash 5", "wait 100", "1 press E");
            session.Holds(1, 2500, 35, 0);
            session.Holds(2, 2500, 65, 0);
            session.WaitFor(1, "feed: You paid $5 in cash. to " + session.Name(2));
        }

        [Fact]
        public void PayingNoOneInParticularOrCancelling()
        {
            using var session = new Session(1);
            session.Type("1 /paycash 10", "wait 100");
            session.WaitFor(1, "screen: Looking for who to pay... or [~r~X~w~] to just pay generic...");
            session.Type("1 press X");
            session.Holds(1, 2500, 40, 0);
            session.Type("wait 4000", "1 /paycard 7", "wait 100", "1 press BACKSPACE", "wait 100", "1 press X");
            Thread.Sleep(2500);
            session.Holds(1, 2500, 40, 0);
        }

        [Fact]
        public void PayCardMovesBankAndShowsTheCardMachine()
        {
            using var session = new Session(2);
            session.Type("1 /paycard 25 2");
            session.WaitFor(2, "object bzzz_prop_payment_terminal");
            session.Holds(1, 2475, 50, 0);
            session.Holds(2, 2525, 50, 0);
        }

        [Fact]
        public void PayDirtyMovesDirtyMoneyOnly()
        {
            using var session = new Session(2, "[settings]\nstartingDirty = 100");
            session.Type("1 /paydirty 150 2");
            session.WaitFor(1, "You do not have enough dirty cash");
            session.Type("1 /paydirty 30 2");
            session.Holds(1, 2500, 50, 70);
            session.Holds(2, 2500, 50, 130);
            session.Type("wait 4000", "1 look 2", "1 /paydirty 20", "wait 100", "1 press E");
            session.Holds(1, 2500, 50, 50);
            session.Holds(2, 2500, 50, 150);
            session.Type("wait 5000", "1 /paydirty 10", "wait 100", "1 press X");
            session.Holds(1, 2500, 50, 40);
        }

        [Fact]
        public void MakeItRainPaysAndOnlyTheOthersSeeIt()
        {
            using var session = new Session(3);
            session.Type("1 /makeitrain 10 2");
            session.WaitFor(2, "net TelleRen-Money:SyncMakeItRain_cl [1,10.0]");
            session.WaitFor(3, "net TelleRen-Money:SyncMakeItRain_cl [1,10.0]");
            session.WaitFor(2, "particles scr_xs_money_rain on player 1");
            session.Holds(1, 2500, 40, 0);
            session.Holds(2, 2500, 60, 0);
            Assert.Null(session.Shown(1, "SyncMakeItRain_cl"));
            Assert.Single(session.Host.Output, l => l == "[1] particles scr_xs_money_rain on player 1");
        }

        [Fact]
        public void RequestedPaymentIsPaidWithE()
        {
            using var session = new Session(2);
            session.Type("1 /paymecash 20 2");
            session.WaitFor(2, "is requesting a cash payment from you for ~o~$20~w~");
            session.WaitFor(2, "screen: Press [~g~E~w~] to accept and pay or [~r~X~w~] to refuse to pay ~o~$20~w~");
            session.Type("2 press E");
            session.Holds(1, 2500, 70, 0);
            session.Holds(2, 2500, 30, 0);
        }

        [Fact]
        public void RequestRefusedWithXOrTimedOut()
        {
            using var session = new Session(2);
            session.Type("1 /paymecard 20 2");
            session.WaitFor(2, "to accept and pay");
            session.Type("2 press X");
            session.WaitFor(1, "screen: They refused to pay.");
            session.Type("1 /paymecash 20 2");
            session.WaitFor(2, "screen: The request has timed out", 20000);
            session.WaitFor(1, "screen: They did not respond.");
            session.Holds(2, 2500, 50, 0);
        }

        [Fact]
        public void MoneyMenuEntryAsksTheAmount()
        {
            using var session = new Session(1);
            session.Type("1 /money");
            session.WaitFor(1, "nui {\"action\":\"menu\"");
            session.Type("1 nui MoneyMenu {\"command\":\"setcash\"}", "wait 100");
            session.WaitFor(1, "screen: Enter Amount");
            session.Type("1 type 500");
            session.Holds(1, 2500, 500, 0);
            session.Type("1 /money", "1 nui MoneyMenu {\"command\":\"setbank\"}", "wait 100", "1 type lots");
            session.WaitFor(1, "screen: Invalid amount");
            session.Holds(1, 2500, 500, 0);
        }

        [Fact]
        public void SetCashAndBankWithinTheLimit()
        {
            using (var session = new Session(1))
            {
                session.Type("1 /setcash 300", "1 /setbank 900000001");
                session.WaitFor(1, "screen: Invalid amount - Be Reasonable");
                session.Holds(1, 2500, 300, 0);
                session.Type("1 /setcash 900000001");
                Assert.True(Session.Eventually(() => session.Host.Output.Contains("[1] screen: Invalid amount")));
            }
            using var strict = new Session(1, "[settings]\nlooseMode = false");
            strict.Type("1 /setcash 300");
            strict.WaitFor(1, "no such command: /setcash 300");
        }

        [Fact]
        public void AtmDepositWithdrawAndExit()
        {
            using var session = new Session(1, clientSettings: "[callbacks]\nupdateClient =");
            session.WaitFor(1, "Do not use, internal script use only");
            session.Type("1 atm");
            session.WaitFor(1, "screen: ~w~Press [~r~F~w~] to use ATM");
            session.Type("1 press F");
            session.WaitFor(1, "nui {\"action\":\"atm\",\"bank\":\"$2,500.00\",\"cash\":\"$50.00\",\"toggle\":true");
            session.WaitFor(1, "nui focus true true");
            session.Type("1 nui AtmDeposit {\"amount\":20}");
            session.WaitFor(1, "net TelleRen-Money:UpdateClient [2516.5,30.0,0.0,-1]");
            session.Type("1 nui AtmWithdrawl {\"amount\":\"100\"}");
            session.Holds(1, 2413, 130, 0);
            session.WaitFor(1, "net TelleRen-Money:UpdateClient [2413.0,130.0,0.0,-1]");
            session.Type("1 nui AtmWithdrawl {\"amount\":5000}");
            session.WaitFor(1, "\"action\":\"atmerror\",\"bank\":\"$2,413.00\",\"cash\":\"$130.00\",\"toggle\":true,\"message\":\"INSUFFICIENT FUNDS\"");
            session.Type("1 nui AtmWithdrawl {\"amount\":2413}");
            Assert.True(Session.Eventually(() => session.Host.Output.Count(l => l.Contains("INSUFFICIENT FUNDS")) == 2));
            session.Holds(1, 2413, 130, 0);
            session.Type("1 nui ExitAtm");
            session.WaitFor(1, "nui focus false false");
        }

        [Fact]
        public void TotalsShownOnZWithLocalDisplay()
        {
            using var session = new Session(1, "[callbacks]\nuseLocalDisplay = true\nlocal = en-us");
            const string totals = "[1] screen: Bank: $2,500.00~n~Cash: $50.00";
            session.WaitFor(1, totals);
            Thread.Sleep(11000);
            int shown = session.Host.Output.Count(l => l == totals);
            session.Type("1 press Z");
            Assert.True(Session.Eventually(() => session.Host.Output.Count(l => l == totals) > shown));
        }

        [Fact]
        public void OtherResourcesPurchaseAndMakeItRain()
        {
            using var session = new Session(2);
            session.Type("1 event TelleRen-Money:DebitPurchase [100, 2]");
            session.Holds(1, 2400, 50, 0);
            session.Type("1 event TelleRen-Money:CashPurchase [10, -1]");
            session.Holds(1, 2400, 40, 0);
            session.Type("wait 4000", "1 event TelleRen-Money:MakeItRain [5, 2]");
            session.Holds(1, 2400, 35, 0);
            session.Holds(2, 2600, 55, 0);
        }

        [Fact]
        public void CommandsCheckTheirArguments()
        {
            using var session = new Session(2);
            session.Type("1 /paycash lots 2");
            session.WaitFor(1, "\"ERROR\",\"Enter a valid amount\"");
            session.Type("1 /paycard 10 1");
            session.WaitFor(1, "\"ERROR\",\"You can't pay yourself\"");
            session.Type("1 /makeitrain 0 2");
            session.WaitFor(1, "\"ERROR\",\"Amount needs to be more than zero\"");
            session.Type("1 /paycash 51 2");
            session.WaitFor(1, "\"ERROR\",\"You do not have enough cash\"");
            session.Type("1 /paycard 10 9");
            session.WaitFor(1, "\"ERROR\",\"That ID is not currently valid");
            Thread.Sleep(1000);
            session.Holds(1, 2500, 50, 0);
        }
    }
}
