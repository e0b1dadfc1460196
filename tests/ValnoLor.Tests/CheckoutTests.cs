using System;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.Touch;

namespace ValnoLor.Tests
{
    // Checkout, shift and day end, pay-out, gift cards and refunds, through the real forms,
    // clicked as a cashier does.
    [Collection("POS")]
    public class CheckoutTests
    {
        // (also called by the reservation tests)
        static void DayOpen() { Touch.DayOpen(); }

        static void OpenDay()
        {
            Panel("Cash", "OpenCloseCashDrawer", f => { Type(f, "tAmount", "100"); Press(f, "btnOpen"); });
        }

        static void CloseDay()
        {
            Panel("Cash", "OpenCloseCashDrawer", f =>
            {
                Type(f, "tAmount", "1");
                Press(f, "btnCloseRegister");
                Type(f, "tExplanation", "short");
                Press(f, "btnCloseRegister");
            });
        }

        static Button TenderKey(Form f, SettlementTypeEnum type)
        {
            return Field<GroupBox>(f, "gbPayType").Controls.OfType<Button>().First(x => (int)x.Tag == (int)type);
        }

        // On the checkout (or payment) screen: the amount typed, then the tender's key.
        static void Pay(Form f, string amount, SettlementTypeEnum type)
        {
            if (amount != null) Type(f, "txtPaidAmount", amount);
            UserInput.Click(TenderKey(f, type));
        }

        // The same with the change confirmation it opens answered (called by the delivery test).
        static void Tender(Form f, string amount, SettlementTypeEnum type) { Answering(() => Pay(f, amount, type), OK); }

        // Answers the checkout of the whole balance in cash (the Exact key) and its confirmation.
        static void PayExactInCash(Form f)
        {
            if (f is frmCheckOut) { Press(f, "btnExact"); UserInput.Click(TenderKey(f, SettlementTypeEnum.Cash)); }
            else OK(f);
        }

        static decimal Paid(string order, SettlementTypeEnum type, string column = "ReceivedAmount")
        {
            object v = Scalar("ValnoLor", "SELECT SUM(" + column + ") FROM dbo.Settlement WHERE SalesOrderID = @p0 AND SettlementTypeID = @p1", order, (int)type);
            return v == DBNull.Value ? 0 : Convert.ToDecimal(v);
        }

        static SalesOrder Order(string id)
        {
            return new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, id);
        }

        // 开班 — the panel's Open CashDrawer opens the register with the opening cash; checkout needs it.
        [Fact]
        public void OpensTheDay()
        {
            Floor();
            if (App.LocalTerminal.FlagOpening) CloseDay();
            OpenDay();
            Assert.True(App.LocalTerminal.FlagOpening);
            Assert.Equal(true, Scalar("ValnoLor", "SELECT FlagOpening FROM dbo.Terminal WHERE TerminalNumber = @p0", App.LocalTerminal.TerminalNumber));
            Assert.Equal(100m, Scalar("ValnoLor", "SELECT TOP 1 OpenCashBalance FROM dbo.OpenCloseOperation WHERE FlagOpening = 1 ORDER BY OpenCloseOperationID DESC"));
        }

        // a table whose order the POS sent is selected on the floor plan and checked out there in cash
        // above the total: the confirmation shows the change, the receipt prints, the order is settled.
        [Fact]
        public void PaysASentTableInCashWithChange()
        {
            DayOpen();
            string id = Send("4");
            frmValnoLor floor = Select("4");
            decimal total = Order(id).ShowTotalReceived;
            string shown = null;
            DateTime since = DateTime.Now;
            Answering(() => Press(floor, "btnCheckOut"), f =>
            {
                if (f is frmCheckOut) { Press(f, "btnDollar100"); UserInput.Click(TenderKey(f, SettlementTypeEnum.Cash)); }
                else if (f is frmCheckConfirm) { shown = Field<Label>(f, "lblChange").Text; OK(f); }
                else OK(f);
            });
            Assert.Contains((100 - total).ToString("0.00"), shown);
            Assert.Equal(total, Paid(id, SettlementTypeEnum.Cash));
            Assert.Equal(100 - total, Paid(id, SettlementTypeEnum.Cash, "ChangeAmount"));
            Assert.Equal(true, Scalar("ValnoLor", "SELECT FlagOrderSettled FROM dbo.SalesOrder WHERE SalesOrderID = @p0", id));
            Assert.NotNull(Pdf(since, "Cash:100.00"));
            ClearTable("4");
        }

        // the sent table's bill printed from the floor plan (the pre-bill), then split evenly in two
        // there and each part paid in cash; the parts together pay the order.
        [Fact]
        public void PreBillsASentTableAndPaysItSplitInTwo()
        {
            DayOpen();
            string id = Send("4");
            SalesOrder order = Order(id);
            frmValnoLor floor = Select("4");
            DateTime since = DateTime.Now;
            Answering(() => Press(floor, "btnPrint"), OK);
            Assert.NotNull(Pdf(since, "#" + order.ShortID));

            floor = Select("4");
            Answering(() => Press(floor, "btnSpiltBill"), f =>
            {
                if (f is FrmSplitBills)
                {
                    Press(f, "btnSplitEvenly");
                    var bills = Field<System.Collections.Generic.List<GroupBox>>(f, "gbBills").Where(g => g.Tag is SalesOrder && ((SalesOrder)g.Tag).Items.Count > 0).ToList();
                    Assert.Equal(2, bills.Count);
                    foreach (GroupBox bill in bills)
                    {
                        UserInput.Click(bill);
                        Press(f, "btnCheckout");
                    }
                    if (!f.IsDisposed && f.Visible) Press(f, "btnClose");
                }
                else if (f is FrmPartySize) { Caption(f, "2"); Press(f, "btnOK"); }
                else PayExactInCash(f);
            });
            // The parts are stored under the order's number, one cash settlement each.
            Assert.Equal(2, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.Settlement WHERE SalesOrderID = @p0", id));
            Assert.Equal(order.ShowTotalReceived, Paid(id, SettlementTypeEnum.Cash));
            ClearTable("4");
        }

        // part by card, the rest in cash; the order closes when the balance is covered.
        [Fact]
        public void PaysByTwoTenders()
        {
            DayOpen();
            string id = Send("4");
            decimal total = Order(id).ShowTotalReceived;
            frmValnoLor floor = Select("4");
            Answering(() => Press(floor, "btnCheckOut"), f =>
            {
                if (f is frmCheckOut)
                {
                    Pay(f, "1", SettlementTypeEnum.Visa);
                    Assert.Equal((total - 1).ToString("0.00"), Field<Label>(f, "lblBalance").Text);
                    Pay(f, (total - 1).ToString("0.00"), SettlementTypeEnum.Cash);
                }
                else OK(f);
            });
            Assert.Equal(1m, Paid(id, SettlementTypeEnum.Visa));
            Assert.Equal(total - 1, Paid(id, SettlementTypeEnum.Cash));
            Assert.Equal(true, Scalar("ValnoLor", "SELECT FlagOrderSettled FROM dbo.SalesOrder WHERE SalesOrderID = @p0", id));
            ClearTable("4");
        }

        // Answers the gift-card dialogs: a value typed in the value list, the card number, cash for the price.
        static void GiftCardDialogs(Form f, string number, string value)
        {
            switch (f.GetType().Name)
            {
                case "GiftCardList": Type(f, "tCardValue", value); Press(f, "btnOK"); break;
                case "NewGiftCard": Type(f, "CardNumberReader", number); Press(f, "btnAdd"); break;
                case "FrmRecharge": Press(f, "btnRecharge"); break;
                case "frmPayment": Pay(f, value, SettlementTypeEnum.Cash); break;
                default: OK(f); break;
            }
        }

        // The panel's gift-card management: a new card of the value paid in cash; returns its number.
        static string IssueGiftCard(string value)
        {
            string number = DateTime.Now.ToString("MMddHHmmss");
            Panel("Manage", "GiftCardMgt", f =>
            {
                if (f is GiftCardMgt) { Press(f, "btnAddNew"); Press(f, "btnClose"); }
                else GiftCardDialogs(f, number, value);
            });
            return number;
        }

        static decimal Balance(string number)
        {
            return Convert.ToDecimal(Scalar("IntelliConsole", "SELECT GiftCardBalance FROM dbo.GiftCard WHERE CardNumber = @p0", number));
        }

        // a card issued from the gift-card management for 100 paid in cash, then topped up by 50.
        [Fact]
        public void IssuesAGiftCardAndTopsItUp()
        {
            DayOpen();
            string number = IssueGiftCard("100");
            Assert.Equal(100m, Balance(number));
            Answering(() => { using (var detail = new FrmGiftCardDetail(App.CurrentUser, number)) detail.ShowDialog(); }, f =>
            {
                if (f is FrmGiftCardDetail) { Press(f, "btnRecharge"); Press(f, "btnClose"); }
                else GiftCardDialogs(f, number, "50");
            });
            Assert.Equal(150m, Balance(number));
        }

        // a top-up overpaid in cash whose change is then refused, and paid again: the card's payment is what was paid.
        [Fact]
        public void TopsUpAgainAfterRefusingTheChange()
        {
            DayOpen();
            string number = IssueGiftCard("100");
            int confirms = 0;
            Answering(() => { using (var detail = new FrmGiftCardDetail(App.CurrentUser, number)) detail.ShowDialog(); }, f =>
            {
                if (f is FrmGiftCardDetail) { Press(f, "btnRecharge"); Press(f, "btnClose"); }
                else if (f.GetType().Name == "frmPayment") { Pay(f, "80", SettlementTypeEnum.Cash); Pay(f, "50", SettlementTypeEnum.Cash); }
                else if (f.GetType().Name == "frmPayConfirm" && confirms++ == 0) Press(f, "btnCancel");
                else GiftCardDialogs(f, number, "50");
            });
            Assert.Equal(50m, Scalar("IntelliConsole", "SELECT SUM(Amount) FROM dbo.GiftCardSettlement WHERE GiftCardNumber = @p0", number));
        }

        // a balance moved between cards: a To card of another type is refused, and an amount typed after it moves nothing.
        [Fact]
        public void RefusesATransferToACardOfAnotherType()
        {
            DayOpen();
            string from = IssueGiftCard("100");
            Pump(1100);    // the next card's number is the next second
            string to = IssueGiftCard("100");
            Scalar("IntelliConsole", "UPDATE dbo.GiftCard SET GiftCardTypeID = 2 WHERE CardNumber = @p0", to);
            Answering(() => { using (var transfer = new FrmTransferConfirm(App.CurrentUser, null)) transfer.ShowDialog(); }, f =>
            {
                if (f is FrmTransferConfirm)
                {
                    Type(f, "CardNumberReader_Form", from);
                    Pump(500);
                    Type(f, "CardNumberReader_To", to);
                    Pump(500);
                    Type(f, "tTransferAmount", "10");
                    Assert.Equal(90m, Convert.ToDecimal(Field<TextBox>(f, "tFromNewBalance").Text));
                    Assert.False(Field<Button>(f, "btnTransfer").Enabled, "Transfer is enabled for the refused card");
                    Press(f, "btnCancel");
                }
                else OK(f);
            });
            Assert.Equal(100m, Balance(to));
        }

        // the order paid from a gift card read by its number; the card is charged.
        [Fact]
        public void PaysByGiftCard()
        {
            DayOpen();
            string number = IssueGiftCard("100");
            string id = Send("4");
            decimal total = Order(id).ShowTotalReceived;
            frmValnoLor floor = Select("4");
            Answering(() => Press(floor, "btnCheckOut"), f =>
            {
                if (f is frmCheckOut) UserInput.Click(TenderKey(f, SettlementTypeEnum.Gift));
                else if (f.GetType().Name == "FormGiftCard") { Type(f, "CardNumberReader", number); Press(f, "btnOK"); }
                else OK(f);
            });
            Assert.Equal(total, Paid(id, SettlementTypeEnum.Gift));
            Assert.Equal(100 - total, Balance(number));
            ClearTable("4");
        }

        // with a second card: a card of 1 read first, its number erased, then a card of 100; the second is charged the
        // whole order, not the first card's 1.
        [Fact]
        public void PaysByTheSecondGiftCardRead()
        {
            DayOpen();
            string low = IssueGiftCard("1");
            Pump(1100);    // card numbers are the issuing second
            string number = IssueGiftCard("100");
            string id = Send("4");
            decimal total = Order(id).ShowTotalReceived;
            frmValnoLor floor = Select("4");
            Answering(() => Press(floor, "btnCheckOut"), f =>
            {
                if (f is frmCheckOut) UserInput.Click(TenderKey(f, SettlementTypeEnum.Gift));
                else if (f.GetType().Name == "FormGiftCard")
                {
                    Type(f, "CardNumberReader", low);
                    UserInput.Click(Field<Control>(f, "CardNumberReader"));
                    UserInput.Key("ctrl+a", "BackSpace");
                    Pump(500);    // the reader takes the emptied box a moment later
                    Type(f, "CardNumberReader", number);
                    Assert.Equal(total.ToString("C2"), Field<TextBox>(f, "tPayment").Text);
                    Press(f, "btnOK");
                }
                else OK(f);
            });
            Assert.Equal(total, Paid(id, SettlementTypeEnum.Gift));
            Assert.Equal(100 - total, Balance(number));
            ClearTable("4");
        }

        // A table's order sent from the ordering screen and paid in full in cash from the floor plan.
        static SalesOrder PaidOrder()
        {
            string id = Send("4");
            PayAtTable("4");
            return Order(id);
        }

        // the floor plan's order list (i), its completed orders, the paid order refunded in full in cash: a
        // refund settlement of minus the total on the console.
        [Fact]
        public void RefundsAPaidOrderFromTheOrderList()
        {
            DayOpen();
            SalesOrder order = PaidOrder();
            frmValnoLor floor = Floor();
            Pictures();
            // The store's setting FlagRecordRefundResion off: no reason dialog after the save (its OK, closing it
            // inside the refund's own save, now and then leaves Mono's nested modal loops waiting for ever).
            AppConfiguration.SetValue("FlagRecordRefundResion", false);
            try
            {
                Answering(() => Press(floor, "btnInfo"), f =>
                {
                    if (f is BELVANIA.Other.FrmCheckOutList)
                    {
                        Press(f, "btnCompletedOrders");
                        DataGridView list = Field<DataGridView>(f, "dgv_orderlist");
                        int row = list.Rows.Cast<DataGridViewRow>().First(r => r.Tag is SalesOrder && ((SalesOrder)r.Tag).Id == order.Id).Index;
                        Cell(list, row, 2);
                        Press(f, "btnClose");
                    }
                    else if (f is ManageOrder) { Press(f, "btnRefund"); if (!f.IsDisposed && f.Visible) Press(f, "btnClose"); }
                    else if (f is FrmRefund) { Press(f, "btnCash"); Press(f, "btnSaveAndExit"); }
                    else OK(f);
                });
            }
            finally { AppConfiguration.SetValue("FlagRecordRefundResion", true); }
            Assert.Equal(-order.ShowTotalReceived, Scalar("IntelliConsole", "SELECT SUM(ReceivedAmount) FROM dbo.Settlement WHERE SalesOrderID = @p0 AND FlagRefund = 1", order.Id));
        }

        // a refund of an online payment is queued in refund.txt (Instruction.Order), which the status loop
        // (Program.CheckStatus → refund) sends, keeping for the next round what the pay service did not take (here it
        // is not reached): a record cut short ahead of a whole one stays queued, and so does the whole one.
        [Fact]
        public void KeepsQueuedRefundsBehindARecordCutShort()
        {
            string path = Cache.GetLogDir("refund.txt");
            string[] cut = { "------1-----", "mchnt_order_no:P1", "refund_order_no:R1" };
            string[] whole = { "------2-----", "mchnt_order_no:P2", "refund_order_no:R2", "total_amt:100", "refund_amt:100", "operator_id:1", "order_type:x" };
            System.IO.File.WriteAllLines(path, cut.Concat(whole));
            try
            {
                typeof(Program).GetMethod("refund", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null).Invoke(null, null);
                Assert.Equal(cut.Concat(whole), System.IO.File.ReadAllLines(path));
            }
            finally { System.IO.File.Delete(path); }
        }

        // 重开已结账单 — a paid check brought back by its number and table is open again.
        [Fact]
        public void ReopensAPaidCheck()
        {
            DayOpen();
            SalesOrder order = PaidOrder();
            Panel("Order", "ReopenCheck", f =>
            {
                if (f is BELVANIA.Recently.FrmRecently)
                {
                    Type(f, "txtOrderID", order.ShortID);
                    Type(f, "txtTableID", "4");
                    Press(f, "btnBringBack");
                    if (!f.IsDisposed && f.Visible) Press(f, "btnClose");
                }
                else if (f is BELVANIA.AuditLog.AuditLog) Press(f, "btnClose");
                else OK(f);
            });
            Assert.Equal(false, Scalar("ValnoLor", "SELECT FlagOrderSettled FROM dbo.SalesOrder WHERE SalesOrderID = @p0", order.Id));
        }

        // pay-out from the management panel: the drawer access is recorded, then the cash taken out.
        [Fact]
        public void PaysMoneyOut()
        {
            DayOpen();
            object before = Scalar("IntelliConsole", "SELECT COUNT(*) FROM dbo.CashDrawerAccess");
            Panel("Cash", "PayOut", f =>
            {
                if (f is CashInCashOut)
                {
                    Type(f, "tAmount", "12.5");
                    Type(f, "tComment", "milk");
                    Press(f, "btnCashOut");
                    Press(f, "btnClose");
                }
                else if (f is FrmOperationAuth) Authorise(f);
                else OK(f);
            });
            Assert.Equal((int)before + 1, Scalar("IntelliConsole", "SELECT COUNT(*) FROM dbo.CashDrawerAccess"));
            Assert.Equal(-12.5m, Scalar("IntelliConsole", "SELECT TOP 1 ChangeInCash FROM dbo.CashInCashOut WHERE Comment = N'milk' ORDER BY CashInCashOutID DESC"));
        }

        // 结班 — closing counts the cash; a difference asks for its reason; the register is closed.
        [Fact]
        public void ClosesTheDay()
        {
            DayOpen();
            CloseDay();
            Assert.False(App.LocalTerminal.FlagOpening);
            Assert.Equal(false, Scalar("ValnoLor", "SELECT FlagOpening FROM dbo.Terminal WHERE TerminalNumber = @p0", App.LocalTerminal.TerminalNumber));
            Assert.Equal("short", Scalar("ValnoLor", "SELECT TOP 1 CashOverExplanation FROM dbo.OpenCloseOperation ORDER BY OpenCloseOperationID DESC"));
        }
    }
}
