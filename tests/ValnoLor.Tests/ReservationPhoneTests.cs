using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.CustomerJobsTests;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class ReservationPhoneTests
    {
        // a call from an unknown number opens the caller's window (as Program.ShowWin does on a
        // caller-ID event); a touch on its "Unregistered" row makes the caller a customer and opens the phone
        // order, whose 外卖 opens the ordering screen for that customer on a take-out ticket, left by its exit.
        [Fact]
        public void TakesAPhoneOrderFromACall()
        {
            string phone = "0771" + (DateTime.Now.Ticks % 10000000).ToString("0000000");
            FloorPlan();
            App.TakeOutEnabled = true;    // the store takes take-out orders (setting TakeOutEnabled)
            Pictures();
            object ticket = null;
            using (BELVANIA.frmCustomerPhone call = new BELVANIA.frmCustomerPhone(phone) { TopMost = true })
            {
                call.Show();
                Pump(500);
                Steps(() => Touch(call, Language.Get("frmPhoneIgnore.Unregistered", "Unregistered")),
                    ("frmPhoneOrder", f => Press(f, "btnTakeOut")),
                    ("POSForm2", f => { ticket = App.CurrentTakeOut.CustomerID; Assert.Equal(App.CurrentTakeOut.TicketNumber, App.CurrentTable.Id); OrderingTests.Press(f, "btnExit"); }));
            }
            Assert.Equal(Scalar("IntelliConsole", "SELECT ID FROM dbo.Customer WHERE Phone = @p0", phone), ticket);
        }

        // The caller's window draws its rows with pictures from <program folder>/Image, the build's placeholders beside
        // the program; here the program folder is the test runner's: the pictures are copied there.
        static void Pictures()
        {
            string pictures = System.IO.Path.Combine(Application.StartupPath, "Image");
            System.IO.Directory.CreateDirectory(pictures);
            foreach (string picture in new[] { "Back3.jpg", "new_en.png", "finger2.jpg" })
                if (!System.IO.File.Exists(System.IO.Path.Combine(pictures, picture)))
                    System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(App).Assembly.Location), "..", "..", "Image", picture), System.IO.Path.Combine(pictures, picture));
        }

        // a call from a known customer opens the caller's window, which shows the number and the customer's
        // name whole (Mono draws no line that its label cannot hold whole); a touch on the name, then Take out: two
        // items sent for pickup now, on today's first ticket. The POS's status loop, which seats the open orders that
        // no table record holds, leaves ticket 1 off the free dining table 1. The ticket is on the take-out board (the
        // list that the floor plan's Take Out key opens) with the customer and its pickup time, and is checked out
        // there in cash.
        [Fact]
        public void TakesAPhoneTakeOutOrderAndChecksItOut()
        {
            string phone = "0772" + (DateTime.Now.Ticks % 10000000).ToString("0000000");
            Guid customer = Guid.NewGuid();
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                Scalar(db, "INSERT INTO dbo.Customer (ID, FirstName, LastName, Phone, Mobile, OrderCount, FlagBeDeleted) VALUES (@p0, N'Lin', N'Mei', @p1, N'', 0, 0)", customer, phone);
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            Call(typeof(CheckoutTests), null, "DayOpen");
            Pictures();
            Field<Control>(floor, "TakeOut").Enabled = App.DeliveryEnabled = App.TakeOutEnabled = true;    // the store's settings, as in the delivery test below
            BELVANIA.Business.AppConfiguration.SetValue("TakeOutCategoryPageNumber", 1);
            ValnoLor.Tests.Touch.Clear("1");
            Action today = ValnoLor.Tests.Touch.FirstTicket();    // the ticket is number 1
            string order = null;
            try
            {
                using (BELVANIA.frmCustomerPhone call = new BELVANIA.frmCustomerPhone(phone) { TopMost = true })
                {
                    call.Show();
                    Pump(500);
                    foreach (string text in new[] { phone, "Lin Mei" })
                    {
                        Assert.True(ValnoLor.Tests.Touch.Fits(All(call).OfType<Label>().Single(l => l.Text == text)), text + " does not fit its label");
                    }
                    Steps(() => Touch(call, "Lin Mei"),
                        ("frmPhoneOrder", f => Press(f, "btnTakeOut")),
                        ("POSForm2", f =>
                        {
                            OrderingTests.Touch(f, "Drinks"); OrderingTests.Touch(f, "Coffee"); OrderingTests.Touch(f, "Lemonade");
                            order = OrderingTests.Order(f).Id;
                            OrderingTests.Press(f, "btnSendOrder");
                        }),
                        ("TakeOutConfirm", f => { Press(f, "TimeInterval_0"); Press(f, "btnOK"); }));
                }
                Assert.NotNull(order);
                App.CheckOrderNotInUsedTable();    // the status loop's check, once a minute
                Assert.Equal(1, Scalar("IntelliConsole", "SELECT TableID FROM dbo.SalesOrder WHERE SalesOrderID = @p0", order));
                Assert.Equal(0, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.UsedTable WHERE SalesOrderID = @p0", order));
                Steps(() => Press(floor, "TakeOut"),
                    ("FrmTakeOutList", f =>
                    {
                        TextBox bill = Field<TextBox[]>(f, "Bills").FirstOrDefault(b => b.Tag != null && ((BELVANIA.Model.TakeOutModel)b.Tag).SalesOrderID == order);
                        Assert.True(bill != null, "the phone order is not on the board");
                        Assert.Equal(customer, ((BELVANIA.Model.TakeOutModel)bill.Tag).CustomerID);
                        Assert.True(((BELVANIA.Model.TakeOutModel)bill.Tag).PickupTime > DateTime.Now.AddHours(-1), "no pickup time");
                        for (int i = 0; i < 40 && Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0 AND FlagSentToKitchen = 0", order)) > 0; i++)
                        {
                            Call(typeof(Program), null, "do_print");
                            Pump(250);
                        }
                        Click(bill);
                        Press(f, "btnCheckout");
                    }),
                    ("frmCheckOut", f => Call(typeof(CheckoutTests), null, "Tender", f, "100", BELVANIA.Business.SettlementTypeEnum.Cash)),
                    ("FrmTakeOutList", f => Press(f, "btnClose")));
            }
            finally { App.DeliveryEnabled = App.TakeOutEnabled = false; BELVANIA.Business.AppConfiguration.SetValue("TakeOutCategoryPageNumber", 2); today(); ValnoLor.Tests.Touch.Clear("1"); }    // the seed's settings again (the key stays as the floor plan's start, with delivery off, leaves it: enabled)
            Assert.Equal(1, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.TakeOut WHERE SalesOrderID = @p0 AND FlagOrderSettled = 1", order));
            Assert.Equal(2, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", order));
        }

        // floor plan Delivery → the delivery list → 点单: an item ordered on the take-out menu page
        // (the category panel opens on page TakeOutCategoryPageNumber, the seed's 2; its page key ∧ goes back to the
        // seeded categories of page 1) and
        // sent for pickup now (0 minutes: the kitchen gets it at once), no driver picked; once the kitchen ticket
        // is printed the order's tile is touched and paid in cash: the delivery is marked delivered
        // (spSetDeliveryed, on the console) and its ticket checked out.
        [Fact]
        public void TakesADeliveryOrderAndDeliversIt()
        {
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            Call(typeof(CheckoutTests), null, "DayOpen");
            Field<Control>(floor, "Delivery").Enabled = App.DeliveryEnabled = App.TakeOutEnabled = true;    // the store's settings DeliveryEnabled, TakeOutEnabled, as the floor plan's start reads them
            string order = null;
            try
            {
                Steps(() => Press(floor, "Delivery"),
                    ("FrmTakeOutList", f => Press(f, "btnOrder")),
                    ("POSForm2", f => { UserInput.Click(Field<Control>(Field<Control>(f, "CategoryContainer"), "btnPageUp")); OrderingTests.Touch(f, "Drinks"); OrderingTests.Touch(f, "Coffee"); order = App.CurrentTakeOut.TakeOutID.ToString(); OrderingTests.Press(f, "btnSendOrder"); }),
                    ("TakeOutConfirm", f => { Press(f, "TimeInterval_0"); Press(f, "btnOK"); }),
                    ("frmDeliveryUser", f => Press(f, "btnCancel")),
                    ("FrmTakeOutList", f =>
                    {
                        // the POS's status thread prints the kitchen ticket, which marks the items sent
                        for (int i = 0; i < 40 && Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail d JOIN dbo.TakeOut t ON t.SalesOrderID = d.SalesOrderID WHERE t.TakeOutID = @p0 AND d.FlagSentToKitchen = 0", int.Parse(order))) > 0; i++)
                        {
                            Call(typeof(Program), null, "do_print");
                            Pump(250);
                        }
                        Click(Field<TextBox[]>(f, "Bills").First(b => b.Tag != null && ((BELVANIA.Model.TakeOutModel)b.Tag).TakeOutID.ToString() == order));
                        Press(f, "btnCheckout");
                    }),
                    ("frmCheckOut", f => Call(typeof(CheckoutTests), null, "Tender", f, "100", BELVANIA.Business.SettlementTypeEnum.Cash)),
                    ("FrmTakeOutList", f => Press(f, "btnClose")));
            }
            finally { Field<Control>(floor, "Delivery").Enabled = App.DeliveryEnabled = App.TakeOutEnabled = false; }    // the seed's settings again
            Assert.Equal(1, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.TakeOut WHERE TakeOutID = @p0 AND OrderType = 1 AND FlagOrderSettled = 1 AND StatusType = 3", int.Parse(order)));
        }

        // floor plan Reserve → the reservation list → New: the caller's number finds the customer,
        // a note and a time (tomorrow 18:30, on the form's tiles), saved; then the booking's menu (a right
        // click on its row) → Seat, at table 3 typed on the number pad with no table selected on the floor
        // plan; an item sent there: the table holds the reservation's order.
        [Fact]
        public void MakesAndSeatsAReservation()
        {
            string phone = "0773" + (DateTime.Now.Ticks % 10000000).ToString("0000000");
            Scalar("IntelliConsole", "INSERT INTO dbo.Customer (ID, FirstName, LastName, Phone, Mobile, FlagBeDeleted) VALUES (NEWID(), N'Wu', N'', @p0, N'', 0)", phone);
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = 3");
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            Field<Control>(floor, "button_Reserve").Enabled = App.ReserveEnabled = true;    // the store's setting ReserveEnabled: the floor plan makes its Reserve
            App.Reserve = new BELVANIA.Reservation.Reserve(floor);
            App.CurrentTable = null;    // no table selected
            App.OrderDispatchMode = BELVANIA.Business.DispatchMode.TableService;    // the floor plan's dine-in mode
            DateTime time = DateTime.Today.AddDays(1).AddHours(18).AddMinutes(30);
            try
            {
                Steps(() => Press(floor, "button_Reserve"),
                    ("frmPhoneReservationList", f => Press(f, "btnNew")),
                    ("frmPhoneReservation", f =>
                    {
                        Type(f, "tPhone", phone);
                        Type(f, "tNote", phone);
                        Click(Field<GroupBox>(f, "gbDate").Controls.Cast<Control>().First(c => time.Date.Equals(c.Tag)));
                        Touch(Field<GroupBox>(f, "gbHour"), "18");
                        Touch(Field<GroupBox>(f, "gbMinute"), "30");
                        Press(f, "BtnClose");
                    }),
                    ("frmPhoneReservationList", f =>
                    {
                        DataGridView grid = Field<DataGridView>(f, "dgvOrders");
                        Click(grid.Rows.Cast<DataGridViewRow>().First(r => phone.Equals(r.Cells[4].Value)).Cells[4], 3);
                        Click(Field<ToolStripItem>(f, "toolStripMenuItemOK"));
                    }),
                    ("TableNumber", f => { Touch(f, "3"); Press(f, "btnOK"); }),
                    ("POSForm2", f => { OrderingTests.Touch(f, "Drinks"); OrderingTests.Touch(f, "Coffee"); OrderingTests.Press(f, "btnSendOrder"); }));
            }
            finally { Field<Control>(floor, "button_Reserve").Enabled = App.ReserveEnabled = false; }    // the seed's setting again
            Assert.Equal(time, Scalar("IntelliConsole", "SELECT OrderDateTime FROM dbo.CustomerOrder WHERE Note = @p0", phone));
            Assert.Equal(Scalar("IntelliConsole", "SELECT b.SalesOrderID FROM dbo.CustomerOrderID b JOIN dbo.CustomerOrder o ON o.CustomerOrderID = b.CustomerOrderID WHERE o.Note = @p0", phone),
                Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = 3"));
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = 3");
        }
    }
}
