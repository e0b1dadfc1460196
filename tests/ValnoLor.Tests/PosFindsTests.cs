/*
 * Drives several POS screens through simulated touches and typing, then checks the result on the
 * order or in the databases. Each test changes global App state (order style, dispatch mode,
 * delivery and take-out flags, configuration values) and puts it back in a finally block, because
 * every test of the "POS" collection shares one started POS. The helpers Field, Scalar, Pump and
 * FloorPlan come from PosStart, while Press, Steps, Type and Manage come from CustomerJobsTests
 * and the screen helpers from OrderingTests.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.CustomerJobsTests;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class PosFindsTests
    {
        // Style 1 (POSFormFull): the head count box, 2.5 on its keyboard and OK: the screen goes on, the count as it was.
        [Fact]
        public void FullScreenTakesAHeadCountWithAPoint()
        {
            // Only the first exception raised on the UI thread is kept, because of the ?? in the
            // handler below.
            Exception thrown = null;
            // Starts at -1 so that a callback which never runs cannot pass as the expected count
            // of 0.
            int people = -1;
            ThreadExceptionEventHandler caught = (s, e) => thrown = thrown ?? e.Exception;
            App.OrderStyle = 1;
            Application.ThreadException += caught;
            try
            {
                // Table 3 is freed both before and after the test, so it starts from an unoccupied
                // table and leaves one.
                OrderingTests.Free("3");
                OrderingTests.OnTable("3", s =>
                {
                    OrderingTests.Press(s, "tPeople");
                    Control keys = Field<Control>(s, "keyboard");
                    // The keys are touched one by one, so the box receives 2, then the decimal
                    // point, then 5.
                    foreach (string key in new[] { "2", ".", "5" }) OrderingTests.Touch(keys, key);
                    UserInput.Click(Field<Control>(keys, "btnOK"));
                    people = OrderingTests.Order(s).NumberOfPeople;
                });
            }
            finally
            {
                Application.ThreadException -= caught;
                App.OrderStyle = 2;
                OrderingTests.Free("3");
            }
            Assert.Null(thrown);
            // The test expects the head count to stay 0 after 2.5 is entered and no exception to
            // surface.
            Assert.Equal(0, people);
        }

        // Style 9 (the bakery screen): Other, then Open Item asks the open item's name and price, and the line takes them.
        [Fact]
        public void BakeryOpenItemOrdersTheItem()
        {
            // Any unsettled orders on table ids 0 and 1 are marked settled in both databases
            // before and after the test, so only the order created here is open there.
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                Scalar(db, "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID IN (0, 1)");
            DispatchMode mode = App.OrderDispatchMode;
            SalesOrderItem line = null;
            var main = FloorPlan();
            App.OrderStyle = 9;
            // The table is built in memory, with only Id 1 and CostCentreID 3 set, rather than
            // taken from App.Tables.
            App.CurrentTable = new Table { Id = 1, CostCentreID = 3 };
            SalesOrder so = App.AppPos.SalesOrderCreate(App.CurrentTable);
            try
            {
                using (Form form = new BELVANIA.QuickMeal.POSFormBakery(main, ref so))
                    OrderingTests.OnScreen(() => form.ShowDialog(), s =>
                    {
                        // The handler for the FrmOpenProduct dialog is registered first, and the
                        // action that opens it (pressing btnOpenItem) is passed second.
                        OrderingTests.Answer("FrmOpenProduct", f =>
                        {
                            // The control returned by OrderingTests.Beside for each label is
                            // clicked before that field's text is typed.
                            UserInput.Click((Control)Call(typeof(OrderingTests), null, "Beside", Field<Label>(f, "lblItemName")));
                            UserInput.Type("Sea Bream");
                            UserInput.Click((Control)Call(typeof(OrderingTests), null, "Beside", Field<Label>(f, "lblPrice")));
                            UserInput.Type("16.50");
                            OrderingTests.Press(f, "buttonOK");
                        }, () => OrderingTests.Press(s, "btnOpenItem"));
                        // Single fails unless the open item produced exactly one line.
                        line = OrderingTests.Order(s).Items.Single();
                    });
            }
            finally
            {
                App.OrderStyle = 2;
                App.OrderDispatchMode = mode;
                // The rows that refer to the Sea Bream product are deleted before the product row
                // itself.
                Scalar("ValnoLor", "DELETE FROM dbo.ProductButton WHERE ProductID IN (SELECT ProductID FROM dbo.Product WHERE ProductName = N'Sea Bream'); " +
                    "DELETE FROM dbo.ProductPrice WHERE ProductID IN (SELECT ProductID FROM dbo.Product WHERE ProductName = N'Sea Bream'); DELETE FROM dbo.Product WHERE ProductName = N'Sea Bream'");
                foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                    Scalar(db, "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID IN (0, 1)");
            }
            Assert.Equal("Sea Bream", line.ProductName);
            Assert.Equal(16.50m, line.UnitPrice);
        }

        // Party list: the type Order chosen at once after the list opens shows the delivery orders only.
        [Fact]
        public void PartyListShowsTheTypeChosenAtOnce()
        {
            // The tick remainder gives a suffix from 0 to 99999, so the rows of this run can be
            // found and later deleted with LIKE name%.
            string name = "Find" + DateTime.Now.Ticks % 100000;
            const string add = "INSERT INTO dbo.CustomerOrder (Status, OrderName, OrderDateTime, CustomerOrderType, FormType, People, CreatedDate) VALUES (0, @p0, @p1, @p2, 0, 2, GETDATE())";
            // The party row (type 1) is dated two years back and the delivery row (type 0) one
            // year back.
            Scalar("IntelliConsole", add, name + "P", DateTime.Today.AddYears(-2), 1);    // the first cards of all types: a party,
            Scalar("IntelliConsole", add, name + "D", DateTime.Today.AddYears(-1), 0);    // then a delivery order
            DataRow[] shown = null;
            try
            {
                Manage("Orders", "Party",
                    ("FrmPartyList", f =>
                    {
                        Press(f, "cmbOrderType");
                        // Down and then Return pick the combo entry that follows the one shown
                        // when the list opens.
                        UserInput.Key("Down", "Return");
                        shown = Field<GroupBox>(f, "gbList").Controls.Cast<Control>().Select(c => (DataRow)c.Tag).ToArray();
                        Press(f, "btnClose");
                    }));
            }
            finally { Scalar("IntelliConsole", "DELETE FROM dbo.CustomerOrder WHERE OrderName LIKE @p0", name + "%"); }
            Assert.Contains(shown, r => (string)r["OrderName"] == name + "D");
            // Every listed row must be of type 0, so the test fails if the party row also appears.
            Assert.All(shown, r => Assert.Equal(0, Convert.ToInt32(r["CustomerOrderType"])));
        }

        // Delivery list, customer asked first: a new customer whose name begins an existing one's, typed and selected,
        // is saved and is the ticket's customer.
        [Fact]
        public void TakeOutUserSavesANewCustomerLikeAnOldOne()
        {
            // The existing customer is named first + "gling", so the new name typed below is the
            // start of the old one.
            string first = "Qin" + DateTime.Now.Ticks % 100000;
            Guid old = Guid.NewGuid();
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                Scalar(db, "INSERT INTO dbo.Customer (ID, FirstName, LastName, Phone, Mobile, FlagBeDeleted, CreatedDate) VALUES (@p0, @p1, N'Old', N'', N'', 0, GETDATE())", old, first + "gling");
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            // The chained assignment sets both App flags and the Delivery button's Enabled to
            // true.
            Field<Control>(floor, "Delivery").Enabled = App.DeliveryEnabled = App.TakeOutEnabled = true;    // the store's settings, as the floor plan's start reads them
            AppConfiguration.SetValue("TakeOutCustomerEnabled", true);
            AppConfiguration.SetValue("SelectCustomerBeforeOrdering", true);
            Customer chosen = null;
            try
            {
                Steps(() => Press(floor, "Delivery"),
                    ("FrmTakeOutList", f => Press(f, "btnOrder")),
                    ("TakeOutUser", f =>
                    {
                        Type(f, "textBox_FirstName", first);
                        // This gives the screen time to react to the typed name before Select is
                        // pressed.
                        Pump(300);
                        Press(f, "btnSelect");
                    }),
                    ("POSForm2", f => { chosen = App.CurrentDeliveryCustomer; OrderingTests.Press(f, "btnExit"); }),
                    ("FrmTakeOutList", f => Press(f, "btnClose")));
            }
            finally
            {
                Field<Control>(floor, "Delivery").Enabled = App.DeliveryEnabled = App.TakeOutEnabled = false;    // the seed's settings again
                AppConfiguration.SetValue("TakeOutCustomerEnabled", false);
                AppConfiguration.SetValue("SelectCustomerBeforeOrdering", false);
                App.CurrentDeliveryCustomer = null;
            }
            // The equality test matches only the new customer, because the old customer's first
            // name is longer.
            Assert.Equal(1, Scalar("IntelliConsole", "SELECT COUNT(*) FROM dbo.Customer WHERE FirstName = @p0", first));
            Assert.True(chosen != null && chosen.FirstName == first, "the new customer is not the ticket's");
            // The LIKE pattern matches both the old and the new customer, so both are removed from
            // each database.
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                Scalar(db, "DELETE FROM dbo.Customer WHERE FirstName LIKE @p0", first + "%");
        }
    }
}
