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
        // J6/J49: a call from an unknown number opens the caller's window (as Program.ShowWin does on a
        // caller-ID event); its "Unregistered" row (lblNew, drawn from <app>\\Image, which the test runner's
        // folder lacks) makes the caller a customer and opens the phone order, whose
        // 外卖 opens the ordering screen for that customer on a take-out ticket.
        [Fact]
        public void TakesAPhoneOrderFromACall()
        {
            string phone = "0771" + (DateTime.Now.Ticks % 10000000).ToString("0000000");
            FloorPlan();
            App.TakeOutEnabled = true;    // the store takes take-out orders (setting TakeOutEnabled)
            BELVANIA.frmCustomerPhone call = new BELVANIA.frmCustomerPhone(phone) { TopMost = true };
            call.Show();
            Pump(500);
            object ticket = null;
            Steps(() => Call(call.GetType(), call, "lblNew_Click", null, EventArgs.Empty),
                ("frmPhoneOrder", f => Press(f, "btnTakeOut")),
                ("POSForm2", f => { ticket = App.CurrentTakeOut.CustomerID; Assert.Equal(App.CurrentTakeOut.TicketNumber, App.CurrentTable.Id); f.DialogResult = DialogResult.Cancel; }));
            Assert.Equal(Scalar("IntelliConsole", "SELECT ID FROM dbo.Customer WHERE Phone = @p0", phone), ticket);
        }

        // J30/J46/J51: floor plan Delivery → the delivery list → 点单: an item ordered on the take-out menu page
        // (the category panel opens on page TakeOutCategoryPageNumber, 2; the test pages back to Drinks) and
        // sent, the pickup time confirmed, no driver picked; then the order's tile is touched and paid in
        // cash: the delivery is marked delivered (spSetDeliveryed, on the console) and its ticket checked out.
        [Fact]
        public void TakesADeliveryOrderAndDeliversIt()
        {
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            Call(typeof(CheckoutTests), null, "DayOpen");
            App.DeliveryEnabled = App.TakeOutEnabled = true;    // the store's settings DeliveryEnabled, TakeOutEnabled
            string order = null;
            Steps(() => floor.button_Delivery_Click(null, EventArgs.Empty),
                ("FrmTakeOutList", f => Press(f, "btnOrder")),
                ("POSForm2", f => { Call(typeof(Control), Field<Control>(Field<Control>(f, "CategoryContainer"), "btnPageUp"), "OnClick", EventArgs.Empty); OrderingTests.Touch(f, "Drinks"); OrderingTests.Touch(f, "Coffee"); order = App.CurrentTakeOut.TakeOutID.ToString(); OrderingTests.Press(f, "btnSendOrder"); }),
                ("TakeOutConfirm", f => Press(f, "btnOK")),
                ("frmDeliveryUser", f => f.DialogResult = DialogResult.Cancel),
                ("FrmTakeOutList", f => { Call(f.GetType(), f, "Bill_Click", Field<TextBox[]>(f, "Bills").First(b => b.Tag != null && ((BELVANIA.Model.TakeOutModel)b.Tag).TakeOutID.ToString() == order), EventArgs.Empty); OrderingTests.Press(f, "btnCheckout"); }),
                ("frmCheckOut", f => Call(typeof(CheckoutTests), null, "Tender", f, "100", BELVANIA.Business.SettlementTypeEnum.Cash)),
                ("FrmTakeOutList", f => Press(f, "btnClose")));
            Assert.Equal(1, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.TakeOut WHERE TakeOutID = @p0 AND OrderType = 1 AND FlagOrderSettled = 1 AND StatusType = 3", int.Parse(order)));
        }

        // J31/J48: floor plan 预订 → the reservation list → 新增: the caller's number finds the customer,
        // 确定 saves the booking.
        [Fact]
        public void MakesAReservation()
        {
            string phone = "0772" + (DateTime.Now.Ticks % 10000000).ToString("0000000");
            Scalar("IntelliConsole", "INSERT INTO dbo.Customer (ID, FirstName, LastName, Phone, Mobile, FlagBeDeleted) VALUES (NEWID(), N'Li', N'', @p0, N'', 0)", phone);
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            App.ReserveEnabled = true;    // the store's setting ReserveEnabled: the floor plan makes its Reserve
            App.Reserve = new BELVANIA.Reservation.Reserve(floor);
            Steps(() => floor.button_Reserve_Click(null, EventArgs.Empty),
                ("frmPhoneReservationList", f => Press(f, "btnNew")),
                ("frmPhoneReservation", f => { Type(f, "tPhone", phone); Type(f, "tNote", "window seat"); Press(f, "BtnClose"); }),
                ("frmPhoneReservationList", f => Press(f, "BtnClose")));
            Assert.Equal("window seat", Scalar("IntelliConsole", "SELECT o.Note FROM dbo.CustomerOrder o JOIN dbo.Customer c ON c.ID = o.CustomerID WHERE c.Phone = @p0", phone));
        }

        // J31: a reservation made, then seated from the list (its 入座 item, toolStripMenuItemOK) at table 3
        // typed on the number pad with no table selected on the floor plan; an item sent there: the table
        // holds the reservation's order.
        [Fact]
        public void SeatsAReservation()
        {
            string phone = "0773" + (DateTime.Now.Ticks % 10000000).ToString("0000000");
            Scalar("IntelliConsole", "INSERT INTO dbo.Customer (ID, FirstName, LastName, Phone, Mobile, FlagBeDeleted) VALUES (NEWID(), N'Wu', N'', @p0, N'', 0)", phone);
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = 3");
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            App.ReserveEnabled = true;
            App.Reserve = new BELVANIA.Reservation.Reserve(floor);
            App.CurrentTable = null;    // no table selected
            App.OrderDispatchMode = BELVANIA.Business.DispatchMode.TableService;    // the floor plan's dine-in mode
            Steps(() => floor.button_Reserve_Click(null, EventArgs.Empty),
                ("frmPhoneReservationList", f => Press(f, "btnNew")),
                ("frmPhoneReservation", f => { Type(f, "tPhone", phone); Type(f, "tNote", phone); Press(f, "BtnClose"); }),
                ("frmPhoneReservationList", f =>
                {
                    DataGridView grid = Field<DataGridView>(f, "dgvOrders");
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => phone.Equals(r.Cells[4].Value)).Cells[0];
                    Call(f.GetType(), f, "contextMenuStripRes_ItemClicked", null, new ToolStripItemClickedEventArgs(Field<ToolStripItem>(f, "toolStripMenuItemOK")));
                }),
                ("TableNumber", f => { Type(f, "txtNumber", "3"); Press(f, "btnOK"); }),
                ("POSForm2", f => { OrderingTests.Touch(f, "Drinks"); OrderingTests.Touch(f, "Coffee"); OrderingTests.Press(f, "btnSendOrder"); }));
            Assert.Equal(Scalar("IntelliConsole", "SELECT b.SalesOrderID FROM dbo.CustomerOrderID b JOIN dbo.CustomerOrder o ON o.CustomerOrderID = b.CustomerOrderID WHERE o.Note = @p0", phone),
                Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = 3"));
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = 3");
        }
    }
}
