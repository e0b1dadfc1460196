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

        static void Touch(Control root, string caption)
        {
            foreach (Control c in root.Controls)
            {
                if (c is Button && c.Text == caption && c.Visible) { Call(typeof(Control), c, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)); Pump(300); return; }
                Touch(c, caption);
            }
        }

        // J30/J46: floor plan Delivery → the take-out list → 点单: an item ordered and sent; the list
        // holds the new take-out ticket.
        [Fact(Skip = "the ordering screen's menu buttons stay blank on this branch (POSForm2's panels are the ordering-screen work), so no item can be touched")]
        public void TakesATakeOutOrder()
        {
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            App.DeliveryEnabled = App.TakeOutEnabled = true;    // the store's settings DeliveryEnabled, TakeOutEnabled
            object before = Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.TakeOut");
            Steps(() => floor.button_Delivery_Click(null, EventArgs.Empty),
                ("FrmTakeOutList", f => Press(f, "btnOrder")),
                ("POSForm2", f => { Touch(f, "Drinks"); Touch(f, "Coffee"); Press(f, "btnSendOrder"); }),
                ("FrmTakeOutList", f => Press(f, "btnClose")));
            Assert.Equal((int)before + 1, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.TakeOut"));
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
    }
}
