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
    }
}
