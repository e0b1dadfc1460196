using System;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // Each order style (App.OrderStyle) opens its ordering screen: the table-service styles from
    // a table of the floor plan (App.POS.ShowPOS), the others straight after the login, as Program.Main opens them.
    [Collection("POS")]
    public class OrderStyleTests
    {
        [Theory]
        [InlineData(1, "POSFormFull")]
        [InlineData(2, "POSForm2")]
        [InlineData(3, "POSForm3")]
        [InlineData(5, "POSForm5")]
        [InlineData(6, "POSForm6")]
        [InlineData(99, "POSForm2")]
        public void OpensItsScreenFromATable(int style, string screen)
        {
            string opened = null;
            App.OrderStyle = style;
            try
            {
                OrderingTests.Free("3");
                OrderingTests.OnTable("3", s => opened = s.GetType().Name);
            }
            finally { App.OrderStyle = 2; }
            Assert.Equal(screen, opened);
        }

        // The screens Program.Main opens itself after the login (its switch on App.OrderStyle, same lines).
        [Theory]
        [InlineData(4)]
        [InlineData(8)]
        [InlineData(9)]
        [InlineData(88)]
        [InlineData(89)]
        [InlineData(98)]
        public void OpensItsScreenAfterTheLogin(int style)
        {
            DispatchMode mode = App.OrderDispatchMode;
            Form form = null;
            try
            {
                form = Screen(style);
                form.Show();
                Pump(1500);
                Assert.True(form.Visible);
            }
            finally
            {
                App.OrderStyle = 2;
                App.OrderDispatchMode = mode;
                App.CurrentDeliveryCustomer = null;
                if (form != null) form.Dispose();
            }
        }

        // "An order is taken on each screen": a coffee (or a main) touched on the screen and sent with the screen's own send
        // key reaches the database, and the screen's exit key leaves it (style 0: the bar screen, POSFormBar, that the
        // floor plan's function key opens); a table's or a ticket's order opens again with its items.
        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(4)]
        [InlineData(8)]
        [InlineData(9)]
        [InlineData(88)]
        [InlineData(89)]
        [InlineData(98)]
        [InlineData(0)]
        public void TakesAnOrderOnItsScreen(int style)
        {
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })    // no open order left on the screens' tables 0 and 1
                Scalar(db, "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID IN (0, 1)");
            Func<int> details = () => new[] { "ValnoLor", "IntelliConsole" }.Sum(db => Convert.ToInt32(Scalar(db, "SELECT COUNT(*) FROM dbo.SalesOrderDetail")));    // the food court saves through the console's terminal
            int before = details();
            DispatchMode mode = App.OrderDispatchMode;
            int sendMode = App.SendButtonMode;    // the bar screen sets its own (2: the screen stays after a send)
            Form form = null;
            Action<Form> reopened = s => Assert.NotEmpty(OrderingTests.Order(s).Items);
            Action today = null;
            try
            {
                if (style == 1 || style == 3 || style == 5 || style == 6)
                {
                    App.OrderStyle = style;
                    OrderingTests.Free("3");
                    OrderingTests.OnTable("3", Send);
                    OrderingTests.OnTable("3", reopened);
                }
                else if (style == 98)
                {
                    form = Screen(style);
                    form.Show();
                    Pump(1500);
                    // 收衣 takes a ticket's order; the new ticket then asks for its courier (none here: 取消)
                    OrderingTests.Answer("frmDeliveryUser", f => OrderingTests.Press(f, "btnCancel"), () => OrderingTests.OnScreen(() => Touch(Field<Control>(form, "btnOrder")), Send));
                    Touch(Field<TextBox[]>(form, "Bills").First(b => b.Tag != null));    // the ticket, then 收衣 opens it again
                    OrderingTests.OnScreen(() => Touch(Field<Control>(form, "btnOrder")), reopened);
                }
                else if (style == 4)    // today's first ticket leaves its order on table 1, which has no record: the status loop seats it
                {                       // there under this terminal, table 1 opens, and a style 88 order after it is saved here
                    ValnoLor.Tests.Touch.Clear("1");
                    today = ValnoLor.Tests.Touch.FirstTicket();
                    form = Screen(style);
                    OrderingTests.OnScreen(() => form.ShowDialog(), Send);
                    App.CheckOrderNotInUsedTable();    // the status loop's check
                    Assert.Equal(App.LocalTerminal.TerminalNumber, Scalar("ValnoLor", "SELECT TerminalNumber FROM dbo.UsedTable WHERE TableID = 1"));
                    App.OrderStyle = 2;
                    for (int i = 0; i < 20 && ValnoLor.Tests.Touch.Table(FloorPlan(), "1").Status == TableStaus.Free; i++) { App.MultipleEngine.UDP.IsRefresh = true; Pump(500); }   // the status refresh shows it seated
                    OrderingTests.OnTable("1", reopened);
                    string order = null;
                    using (Form food = Screen(88)) OrderingTests.OnScreen(() => food.ShowDialog(), s => Send(s, () => order = OrderingTests.Order(s).Id, "Coffee"));
                    Assert.Equal(1, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", order));
                }
                else
                {
                    form = Screen(style);
                    OrderingTests.OnScreen(() => form.ShowDialog(), Send);    // as Program.Main shows it
                }
            }
            finally
            {
                App.OrderStyle = 2;
                App.OrderDispatchMode = mode;
                App.SendButtonMode = sendMode;
                App.CurrentDeliveryCustomer = null;
                if (form != null) form.Dispose();
                OrderingTests.Free("3");
                if (today != null) { today(); ValnoLor.Tests.Touch.Clear("1"); }
            }
            Assert.True(details() > before);
        }

        // Style 8, quick meal: its Other key brings the order keys up over the menu, and Reprint (its priority note
        // left empty, OK) prints the order again: the ticket marked REPRINT reaches the printer.
        [Fact]
        public void QuickMealReprintsTheOrder()
        {
            DispatchMode mode = App.OrderDispatchMode;
            Form form = null;
            DateTime start = DateTime.Now;
            try
            {
                form = Screen(8);
                OrderingTests.OnScreen(() => form.ShowDialog(), s =>
                {
                    Touch(s, "Drinks");
                    Touch(s, "Coffee");
                    OrderingTests.Answer("FrmPriority", f => Touch(f, "OK"), () => OrderingTests.Press(s, "btnOrderReprint"));
                });
            }
            finally
            {
                App.OrderStyle = 2;
                App.OrderDispatchMode = mode;
                if (form != null) form.Dispose();
            }
            Call(typeof(Program), null, "do_print");    // the first round builds the program's print engine
            Call(typeof(Program), null, "do_print");
            Assert.NotNull(ValnoLor.Tests.Touch.Pdf(start, "REPRINT"));
        }

        // Style 89, the customer screen, as Program.Main runs it: the customer signs in on the login screen's keys
        // with the mobile number and password (LoginScreenCustomer), the screen runs as the seed's employee 999,
        // starts with an empty order of the customer's own (not dining table 3's open order), and the
        // customer's coffee is ordered, sent and paid from the card, its tax with it. The customer is
        // removed afterwards.
        [Fact]
        public void AKioskCustomerSignsInOrdersAndSends()
        {
            Guid member = Guid.NewGuid();
            string mobile = "13857924613";    // no key twice in a row (a second touch of a key at once is a double click)
            Scalar("IntelliConsole", "INSERT INTO dbo.Customer (ID, FirstName, LastName, Mobile, Password, Sex, FlagIsActive, FlagBeDeleted, CreatedDate) VALUES (@p0, N'Kim', N'Ho', @p1, N'2468', 2, 1, 0, GETDATE())", member, mobile);
            Scalar("IntelliConsole", "INSERT INTO dbo.GiftCard (CustomerID, GiftCardBalance, BonusBalance, FlagActive, FlagBeDeleted) VALUES (@p0, 100, 0, 1, 0)", member);    // with a card to pay by
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })    // no open order left on the screen's tables 0 and 1
                Scalar(db, "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID IN (0, 1)");
            Func<int> details = () => new[] { "ValnoLor", "IntelliConsole" }.Sum(db => Convert.ToInt32(Scalar(db, "SELECT COUNT(*) FROM dbo.SalesOrderDetail")));
            ValnoLor.Tests.Touch.Send("3");    // a waiter's open order on dining table 3
            int before = details();
            var main = FloorPlan();
            User staff = App.CurrentUser;
            App.OrderStyle = 89;
            try
            {
                using (var login = new LoginScreenCustomer())
                {
                    DialogResult signedIn = DialogResult.None;
                    ValnoLor.Tests.Touch.Answering(() => signedIn = login.ShowDialog(), f =>
                    {
                        if (!(f is LoginScreenCustomer)) { ValnoLor.Tests.Touch.OK(f); return; }
                        foreach (string key in mobile.Select(c => c.ToString()).Concat(new[] { "Enter", "2", "4", "6", "8" }))
                            Touch(Field<Panel>(f, "pnlKeyPad").Controls.Cast<Control>().First(c => key.Equals(c.Tag)));
                        ValnoLor.Tests.Touch.Press(f, "btnLogin");
                        if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;    // not signed in: the test fails below
                    });
                    Assert.Equal(DialogResult.OK, signedIn);
                }
                Assert.Equal(member, App.CurrentDeliveryCustomer.ID);
                App.CurrentUser = User.GetUserByEmployeeNumber("999");    // Program.Main's next lines for style 89
                App.CurrentTable = new Table { Id = 1, CostCentreID = 3 };
                string order = null;
                using (var screen = new BELVANIA.QuickMeal.POSFormCustomer(main))
                    OrderingTests.OnScreen(() => screen.ShowDialog(), s => { Assert.Empty(OrderingTests.Order(s).Items); Send(s); order = OrderingTests.Order(s).Id; });
                decimal total = Math.Round(Convert.ToDecimal(Scalar("IntelliConsole", "SELECT TotalReceivedAmount + TotalTaxes FROM dbo.SalesOrder WHERE SalesOrderID = @p0", order)), 2);
                Assert.Equal(2.36m, total);    // the coffee, 2.25, and its tax, in cents
                Assert.Equal(100 - total, Convert.ToDecimal(Scalar("IntelliConsole", "SELECT GiftCardBalance FROM dbo.GiftCard WHERE CustomerID = @p0", member)));    // the card paid the order's total
            }
            finally
            {
                App.OrderStyle = 2;
                App.CurrentUser = staff;
                App.CurrentDeliveryCustomer = null;
                Scalar("IntelliConsole", "DELETE FROM dbo.GiftCardTransaction WHERE CustomerID = @p0; DELETE FROM dbo.GiftCard WHERE CustomerID = @p0; DELETE FROM dbo.Customer WHERE ID = @p0", member);
                foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                    Scalar(db, "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID IN (0, 1)");
                ValnoLor.Tests.Touch.Clear("3");
            }
            Assert.True(details() > before);
        }

        // A ticket's order is its own: with dining table 1 open, today's first ticket (number 1) takes two
        // items on style 4, style 98 or the bar screen (0) and sends them; its order is saved under the ticket's number
        // with its two items, table 1 keeps its order and its one item, and the ticket (98, the bar's tab) opens again.
        [Theory]
        [InlineData(4)]
        [InlineData(98)]
        [InlineData(0)]
        public void KeepsTheTicketsOwnOrder(int style)
        {
            string table = ValnoLor.Tests.Touch.Send("1");
            Action today = ValnoLor.Tests.Touch.FirstTicket();    // the ticket is number 1
            DispatchMode mode = App.OrderDispatchMode;
            int sendMode = App.SendButtonMode;
            Form form = null;
            string ticket = null;
            Action<Form> send = s => Send(s, () => ticket = OrderingTests.Order(s).Id, "Coffee", "Lemonade");
            Action<Form> reopened = s => Assert.Equal(2, OrderingTests.Order(s).Items.Count);
            try
            {
                form = Screen(style);
                if (style == 98)
                {
                    form.Show();
                    Pump(1500);
                    OrderingTests.Answer("frmDeliveryUser", f => OrderingTests.Press(f, "btnCancel"), () => OrderingTests.OnScreen(() => Touch(Field<Control>(form, "btnOrder")), send));
                    Touch(Field<TextBox[]>(form, "Bills").First(b => b.Tag != null));
                    OrderingTests.OnScreen(() => Touch(Field<Control>(form, "btnOrder")), reopened);
                }
                else OrderingTests.OnScreen(() => form.ShowDialog(), send);
                Assert.NotNull(ticket);
                foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                {
                    Assert.Equal(1, Scalar(db, "SELECT TableID FROM dbo.SalesOrder WHERE SalesOrderID = @p0", ticket));
                    Assert.Equal(2, Scalar(db, "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", ticket));
                    Assert.Equal(Scalar(db, "SELECT SUM(SalesAmount) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", ticket), Scalar(db, "SELECT TotalSalesAmounNoTaxNoDiscount FROM dbo.SalesOrder WHERE SalesOrderID = @p0", ticket));
                    Assert.Equal(1, Scalar(db, "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", table));
                    Assert.Equal(12.95m, Scalar(db, "SELECT TotalSalesAmounNoTaxNoDiscount FROM dbo.SalesOrder WHERE SalesOrderID = @p0", table));
                }
                Assert.Equal(table, Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = 1"));
            }
            finally
            {
                App.OrderStyle = 2;
                App.OrderDispatchMode = mode;
                App.SendButtonMode = sendMode;
                App.CurrentDeliveryCustomer = null;
                if (form != null) form.Dispose();
                today();
                foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                    if (ticket != null) Scalar(db, "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE SalesOrderID = @p0", ticket);    // no open order left on ticket 1
                ValnoLor.Tests.Touch.Clear("1");
            }
        }

        static void Send(Form screen) { Send(screen, () => { }, "Coffee"); }

        // Touches the drinks (or a main where the screen shows no drinks), runs ordered, and sends them with the screen's send key.
        static void Send(Form screen, Action ordered, params string[] drinks)
        {
            Control tab = OrderingTests.All(screen).FirstOrDefault(c => c.Name == "btnStartTab");
            if (tab != null)    // the bar screen takes an order on a tab, a new customer's, named on its keyboard
                OrderingTests.Answer("BarUser", f => { foreach (string key in new[] { "B", "A", "R" }) OrderingTests.Touch(f, key); OrderingTests.Press(f, "btnNew"); }, () => Touch(tab));
            Touch(screen, "Drinks");    // the screens that show their categories
            if (!drinks.Aggregate(true, (all, drink) => Touch(screen, drink) && all))
            {
                Touch(screen, "Mains");
                foreach (string main in new[] { "Fish and Chips", "Fried Rice" }.Take(drinks.Length)) Assert.True(Touch(screen, main));
            }
            ordered();
            Control send = OrderingTests.All(screen).First(c => c.Name == "btnSendOrder" || c.Name.ToLower() == "send");
            AnswerOK(() => Touch(send));
        }

        // Touches the shown menu key (a button, or a category's caption) with that text.
        static bool Touch(Control root, string caption)
        {
            Control key = OrderingTests.All(root).FirstOrDefault(c => c.Text == caption && c.Visible);
            if (key != null) Touch(key);
            return key != null;
        }

        static void Touch(Control key)
        {
            UserInput.Click(key);
            Pump(500);
        }

        // The screen of the style as Program.Main (or the floor plan, style 0) creates it.
        static Form Screen(int style)
        {
            var main = FloorPlan();
            App.OrderStyle = style;
            App.CurrentTable = new Table { Id = style == 8 ? 0 : 1, CostCentreID = style == 4 ? 1 : 3 };
            SalesOrder so = App.AppPos.SalesOrderCreate(App.CurrentTable);
            switch (style)
            {
                case 0: return new POSFormBar(main, null);
                case 4: return new POSFormLite(main, ref so);
                case 8: return new BELVANIA.QuickMeal.POSFormQuickMeal(main, ref so);
                case 9: return new BELVANIA.QuickMeal.POSFormBakery(main, ref so);
                case 88: return new BELVANIA.QuickMeal.POSFormBrinoVia(main);
                case 89:
                    App.CurrentDeliveryCustomer = new Customer { ID = Guid.NewGuid() };   // the member LoginScreenCustomer signs in,
                    Scalar("IntelliConsole", "INSERT INTO dbo.GiftCard (CustomerID, GiftCardBalance, BonusBalance, FlagBeDeleted) VALUES (@p0, 100, 0, 0)", App.CurrentDeliveryCustomer.ID);   // with a card to pay by
                    return new BELVANIA.QuickMeal.POSFormCustomer(main);
                default:
                    App.CurrentTable = null;
                    App.OrderDispatchMode = DispatchMode.TakeOut;
                    return new BELVANIA.TakeOut.FrmWashing(main, 1);
            }
        }
    }
}
