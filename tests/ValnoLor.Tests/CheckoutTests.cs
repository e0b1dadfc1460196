using System;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Forms;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // Checkout, shift and day end, pay-out, gift cards and refunds (jobs J51-J55, J57), through the real forms.
    [Collection("POS")]
    public class CheckoutTests
    {
        // Runs an action while a timer answers the modal dialogs it opens: the topmost modal form goes to
        // answer, which presses its buttons as a user does (posted, so that a dialog it opens is answered too).
        static void Answering(Action action, Action<Form> answer)
        {
            Timer t = new Timer { Interval = 250 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    if (f.Modal && f.Visible) { f.BeginInvoke(answer, f); break; }
            };
            t.Start();
            try { action(); Pump(300); }
            finally { t.Stop(); t.Dispose(); }
        }

        static void Press(Form f, string button) { Field<Button>(f, button).PerformClick(); }

        // The OK of the confirm and message dialogs.
        static void OK(Form f)
        {
            if (f is InfoForm) f.DialogResult = DialogResult.OK;
            else Press(f, "btnOK");
        }

        // The terminal opened for the day, through the day-process form, when it is not open yet.
        static void DayOpen()
        {
            FloorPlan();
            if (App.LocalTerminal.FlagOpening) return;
            var dp = new BELVANIA.ValnoLor.Control_Button.frmDailyProcess(App.LocalTerminal);
            dp.Show();
            Pump(300);
            Field<TextBox>(dp, "tAmount").Text = "100";
            Press(dp, "btnOpen");
            dp.Dispose();
        }

        // An order on a table with one item, made and stored as the ordering screen does.
        static SalesOrder NewOrder()
        {
            Table table = App.Tables.First(t => t.Name == "4");
            SalesOrder order = App.AppPos.GetNewSalesOrder(table, App.CurrentUser.Id, DispatchMode.TableService);
            Product product = new Product().GetAll().First(p => p.Name == "Fish and Chips");    // a product without modifiers
            Assert.True(App.AppPos.OrderProduct(ref order, product, ""));
            Assert.True(order.Save(App.LocalTerminal.TerminalNumber));
            order.Save(App.ConsoleTerminal.TerminalNumber);
            return order;
        }

        static frmCheckOut CheckOut(SalesOrder order)
        {
            var form = new frmCheckOut(order);
            form.Show();
            Pump(300);
            return form;
        }

        // Enters an amount (empty: none) and presses the tender button of the type.
        static void Tender(frmCheckOut form, string amount, SettlementTypeEnum type)
        {
            Field<TextBox>(form, "txtPaidAmount").Text = amount;
            Button b = Field<GroupBox>(form, "gbPayType").Controls.OfType<Button>().First(x => (int)x.Tag == (int)type);
            Answering(() => b.PerformClick(), OK);
        }

        static decimal Paid(SalesOrder order, SettlementTypeEnum type, string column = "ReceivedAmount")
        {
            object v = Scalar("ValnoLor", "SELECT SUM(" + column + ") FROM dbo.Settlement WHERE SalesOrderID = @p0 AND SettlementTypeID = @p1", order.Id, (int)type);
            return v == DBNull.Value ? 0 : Convert.ToDecimal(v);
        }

        // J55 §9: 开班 — the day-process form opens the register with the opening cash; checkout needs it.
        [Fact]
        public void OpensTheDay()
        {
            FloorPlan();
            if (App.LocalTerminal.FlagOpening) CloseDay();
            DayOpen();
            Assert.True(App.LocalTerminal.FlagOpening);
            Assert.Equal(true, Scalar("ValnoLor", "SELECT FlagOpening FROM dbo.Terminal WHERE TerminalNumber = @p0", App.LocalTerminal.TerminalNumber));
            Assert.Equal(100m, Scalar("ValnoLor", "SELECT TOP 1 OpenCashBalance FROM dbo.OpenCloseOperation WHERE FlagOpening = 1 ORDER BY OpenCloseOperationID DESC"));
        }

        // J51: checkout from the floor plan (the licence check, unregistered, lets it pass): cash above the
        // total; the change is the difference and the order is checked out.
        [Fact]
        public void PaysByCashWithChange()
        {
            DayOpen();
            SalesOrder order = NewOrder();
            decimal total = order.ShowTotalReceived;
            Answering(() => FloorPlan().CheckOrder(order, false, false), f =>
            {
                if (f is frmCheckOut) Tender((frmCheckOut)f, "100", SettlementTypeEnum.Cash);
                else OK(f);
            });
            Assert.Equal(total, Paid(order, SettlementTypeEnum.Cash));
            Assert.Equal(100 - total, Paid(order, SettlementTypeEnum.Cash, "ChangeAmount"));
            Assert.Equal(true, Scalar("ValnoLor", "SELECT FlagOrderSettled FROM dbo.SalesOrder WHERE SalesOrderID = @p0", order.Id));
        }

        // J51: part by card, the rest in cash; the order closes when the balance is covered.
        [Fact]
        public void PaysByTwoTenders()
        {
            DayOpen();
            SalesOrder order = NewOrder();
            frmCheckOut form = CheckOut(order);
            decimal total = order.ShowTotalReceived;
            Tender(form, "1", SettlementTypeEnum.Visa);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Tender(form, (total - 1).ToString(), SettlementTypeEnum.Cash);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(1m, Paid(order, SettlementTypeEnum.Visa));
            Assert.Equal(total - 1, Paid(order, SettlementTypeEnum.Cash));
            form.Dispose();
        }

        // Answers the gift-card dialogs: a value typed in the value list, the card number, cash for the price.
        static void GiftCardDialogs(Form f, string number, string value)
        {
            switch (f.GetType().Name)
            {
                case "GiftCardList": Field<TextBox>(f, "tCardValue").Text = value; Press(f, "btnOK"); break;
                case "NewGiftCard":
                    Control reader = Field<Control>(f, "CardNumberReader");
                    if (reader.Text != number) reader.Text = number;
                    else if (Field<Button>(f, "btnAdd").Enabled) Press(f, "btnAdd");
                    break;
                case "FrmRecharge": Press(f, "btnRecharge"); break;
                case "frmPayment":
                    Field<TextBox>(f, "txtPaidAmount").Text = value;
                    Field<GroupBox>(f, "gbPayType").Controls.OfType<Button>().First(b => (SettlementTypeEnum)b.Tag == SettlementTypeEnum.Cash).PerformClick();
                    break;
                default: OK(f); break;
            }
        }

        static string IssueGiftCard(string value)
        {
            string number = DateTime.Now.ToString("MMddHHmmss");
            var mgt = new BELVANIA.ValnoLor.GiftCardMgt(App.CurrentUser);
            mgt.Show();
            Pump(300);
            Answering(() => Press(mgt, "btnAddNew"), f => GiftCardDialogs(f, number, value));
            mgt.Dispose();
            return number;
        }

        static decimal Balance(string number)
        {
            return Convert.ToDecimal(Scalar("IntelliConsole", "SELECT GiftCardBalance FROM dbo.GiftCard WHERE CardNumber = @p0", number));
        }

        // J57: a card issued from the gift-card management for 100 paid in cash, then topped up by 50.
        [Fact]
        public void IssuesAGiftCardAndTopsItUp()
        {
            DayOpen();
            string number = IssueGiftCard("100");
            Assert.Equal(100m, Balance(number));
            var detail = new BELVANIA.ValnoLor.FrmGiftCardDetail(App.CurrentUser, number);
            detail.Show();
            Pump(300);
            Answering(() => Press(detail, "btnRecharge"), f => GiftCardDialogs(f, number, "50"));
            detail.Dispose();
            Assert.Equal(150m, Balance(number));
        }

        // J53: the order paid from a gift card read by its number; the card is charged.
        [Fact]
        public void PaysByGiftCard()
        {
            DayOpen();
            string number = IssueGiftCard("100");
            SalesOrder order = NewOrder();
            frmCheckOut form = CheckOut(order);
            decimal total = order.ShowTotalReceived;
            Field<TextBox>(form, "txtPaidAmount").Text = "";
            Button gift = Field<GroupBox>(form, "gbPayType").Controls.OfType<Button>().First(x => (int)x.Tag == (int)SettlementTypeEnum.Gift);
            Answering(() => gift.PerformClick(), f =>
            {
                if (f.GetType().Name == "FormGiftCard")
                {
                    Control reader = Field<Control>(f, "CardNumberReader");
                    if (reader.Text != number) reader.Text = number;
                    else Press(f, "btnOK");
                }
                else OK(f);
            });
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(total, Paid(order, SettlementTypeEnum.Gift));
            Assert.Equal(100 - total, Balance(number));
            form.Dispose();
        }

        // Pays the form's balance in cash, as the cashier pressing the cash key on the exact amount.
        static void PayRestInCash(Form f)
        {
            if (f is frmCheckOut)
            {
                Field<TextBox>(f, "txtPaidAmount").Text = Field<Label>(f, "lblBalance").Text;
                Field<GroupBox>(f, "gbPayType").Controls.OfType<Button>().First(x => (int)x.Tag == (int)SettlementTypeEnum.Cash).PerformClick();
            }
            else OK(f);
        }

        static SalesOrder PaidOrder()
        {
            SalesOrder order = NewOrder();
            frmCheckOut form = CheckOut(order);
            Answering(() => PayRestInCash(form), OK);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            form.Dispose();
            return new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, order.Id);
        }

        // J25: the bill split evenly in two, each part checked out on its own; the parts together pay the order.
        [Fact]
        public void SplitsABillAndPaysEachPart()
        {
            DayOpen();
            SalesOrder order = NewOrder();
            var split = new FrmSplitBills(order);
            split.Show();
            Pump(500);
            Answering(() => Press(split, "btnSplitEvenly"), f =>
            {
                if (f is FrmPartySize) { Field<TextBox>(f, "txtNumber").Text = "2"; Press(f, "btnOK"); }
            });
            var bills = Field<System.Collections.Generic.List<GroupBox>>(split, "gbBills").Where(g => ((SalesOrder)g.Tag).Items.Count > 0).ToList();
            Assert.Equal(2, bills.Count);
            foreach (GroupBox bill in bills)
            {
                Call(typeof(FrmSplitBills), split, "FrmSplitBills_Click", bill, EventArgs.Empty);
                Answering(() => Press(split, "btnCheckout"), PayRestInCash);
            }
            // The parts are stored under the order's number, one cash settlement each.
            Assert.Equal(2, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.Settlement WHERE SalesOrderID = @p0", order.Id));
            Assert.Equal(order.ShowTotalReceived, Paid(order, SettlementTypeEnum.Cash));
            split.Dispose();
        }

        // J52: the whole of a paid order refunded in cash from the refund screen: a refund settlement of minus
        // the total on the console.
        [Fact]
        public void RefundsAPaidOrder()
        {
            DayOpen();
            SalesOrder order = PaidOrder();
            var refund = new FrmRefund(order);
            refund.Show();
            Pump(300);
            Field<TextBox>(refund, "txtRefundAmount").Text = order.ShowTotalReceived.ToString();
            Press(refund, "btnCash");
            Answering(() => Press(refund, "btnSaveAndExit"), f => { if (f is BELVANIA.AuditLog.AuditLog) Press(f, "btnClose"); else OK(f); });
            Assert.Equal(-order.ShowTotalReceived, Scalar("IntelliConsole", "SELECT SUM(ReceivedAmount) FROM dbo.Settlement WHERE SalesOrderID = @p0 AND FlagRefund = 1", order.Id));
            refund.Dispose();
        }

        // J52: 重开已结账单 — a paid check brought back by its number and table is open again.
        [Fact]
        public void ReopensAPaidCheck()
        {
            DayOpen();
            SalesOrder order = PaidOrder();
            var recent = new BELVANIA.Recently.FrmRecently(FloorPlan());
            recent.Show();
            Pump(300);
            Field<TextBox>(recent, "txtOrderID").Text = order.ShortID;
            Field<TextBox>(recent, "txtTableID").Text = "4";
            Answering(() => Press(recent, "btnBringBack"), f => { if (f is BELVANIA.AuditLog.AuditLog) Press(f, "btnClose"); else OK(f); });
            Assert.Equal(false, Scalar("ValnoLor", "SELECT FlagOrderSettled FROM dbo.SalesOrder WHERE SalesOrderID = @p0", order.Id));
            recent.Dispose();
        }

        // J55: pay-out from the management panel: the drawer access is recorded, then the cash taken out.
        [Fact]
        public void PaysMoneyOut()
        {
            DayOpen();
            var panel = new BELVANIA.ValnoLor.ManagePanel(FloorPlan());
            object before = Scalar("IntelliConsole", "SELECT COUNT(*) FROM dbo.CashDrawerAccess");
            Answering(() => Call(panel.GetType(), panel, "btnPayOut_Click"), f =>
            {
                if (f is BELVANIA.ValnoLor.CashInCashOut)
                {
                    if (Field<TextBox>(f, "tComment").Text == "")
                    {
                        Field<TextBox>(f, "tAmount").Text = "12.5";
                        Field<TextBox>(f, "tComment").Text = "milk";
                        Press(f, "btnCashOut");
                    }
                    Press(f, "btnClose");
                }
                else if (f.GetType().Name == "FrmOperationAuth")
                {
                    Control card = Field<Control>(f, "CardReaderNumber");
                    if (Field<Button>(f, "btnOK").Enabled) Press(f, "btnOK");
                    else if (card.Text == "") card.Text = "1234";
                }
                else OK(f);
            });
            Assert.Equal((int)before + 1, Scalar("IntelliConsole", "SELECT COUNT(*) FROM dbo.CashDrawerAccess"));
            Assert.Equal(-12.5m, Scalar("IntelliConsole", "SELECT TOP 1 ChangeInCash FROM dbo.CashInCashOut WHERE Comment = N'milk' ORDER BY CashInCashOutID DESC"));
            panel.Dispose();
        }

        // J55 §9: 结班 — closing counts the cash; a difference asks for its reason; the register is closed.
        [Fact]
        public void ClosesTheDay()
        {
            DayOpen();
            CloseDay();
            Assert.False(App.LocalTerminal.FlagOpening);
            Assert.Equal(false, Scalar("ValnoLor", "SELECT FlagOpening FROM dbo.Terminal WHERE TerminalNumber = @p0", App.LocalTerminal.TerminalNumber));
            Assert.Equal("short", Scalar("ValnoLor", "SELECT TOP 1 CashOverExplanation FROM dbo.OpenCloseOperation ORDER BY OpenCloseOperationID DESC"));
        }

        static void CloseDay()
        {
            var dp = new BELVANIA.ValnoLor.Control_Button.frmDailyProcess(App.LocalTerminal);
            dp.Show();
            Pump(300);
            Field<TextBox>(dp, "tAmount").Text = "1";
            Press(dp, "btnCloseRegister");
            Field<TextBox>(dp, "tExplanation").Text = "short";
            Press(dp, "btnCloseRegister");
            dp.Dispose();
        }
    }
}
