using System;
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
    public class ReopenFindsTests
    {
        // A take-out ticket ordered on the Take Out board and paid there in cash, then reopened from the check-out
        // list's completed orders (the floor plan's i): by another than its cashier it is refused with a message; by its
        // cashier the reopen asks its reason (AuditLog), which is logged, and the ticket leaves the completed orders.
        [Fact]
        public void ReopensATakeOutTicketFromTheCompletedOrders()
        {
            BELVANIA.ValnoLor.frmValnoLor floor = FloorPlan();
            Call(typeof(CheckoutTests), null, "DayOpen");
            ValnoLor.Tests.Touch.Pictures();
            Field<Control>(floor, "TakeOut").Enabled = App.DeliveryEnabled = App.TakeOutEnabled = true;    // the store's settings, as the floor plan's start reads them
            string order = null;
            bool listed = true;
            try
            {
                Steps(() => Press(floor, "TakeOut"),
                    ("FrmTakeOutList", f => Press(f, "btnOrder")),
                    ("POSForm2", f => { UserInput.Click(Field<Control>(Field<Control>(f, "CategoryContainer"), "btnPageUp")); OrderingTests.Touch(f, "Drinks"); OrderingTests.Touch(f, "Coffee"); order = OrderingTests.Order(f).Id; OrderingTests.Press(f, "btnSendOrder"); }),
                    ("TakeOutConfirm", f => { Press(f, "TimeInterval_0"); Press(f, "btnOK"); }),
                    ("FrmTakeOutList", f =>
                    {
                        // the POS's status thread prints the kitchen ticket, which marks the items sent
                        for (int i = 0; i < 40 && Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0 AND FlagSentToKitchen = 0", order)) > 0; i++)
                        {
                            Call(typeof(Program), null, "do_print");
                            Pump(250);
                        }
                        Click(Field<TextBox[]>(f, "Bills").First(b => b.Tag != null && ((BELVANIA.Model.TakeOutModel)b.Tag).SalesOrderID == order));
                        Press(f, "btnCheckout");
                    }),
                    ("frmCheckOut", f => Call(typeof(CheckoutTests), null, "Tender", f, "100", SettlementTypeEnum.Cash)),
                    ("FrmTakeOutList", f => Press(f, "btnClose")));
                (string, Action<Form>) completed = ("FrmCheckOutList", f =>
                {
                    Press(f, "btnCompletedOrders");
                    DataGridView list = Field<DataGridView>(f, "dgv_orderlist");
                    Func<DataGridViewRow> row = () => list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag is SalesOrder && ((SalesOrder)r.Tag).Id == order);
                    ValnoLor.Tests.Touch.Cell(list, row().Index, 2);
                    listed = row() != null;
                    Press(f, "btnClose");
                });
                // Only the order's cashier may reopen it (ManageOrder); the take-out checkout leaves the cashier unset, which is said.
                Exception thrown = null;
                ThreadExceptionEventHandler caught = (s, e) => thrown = thrown ?? e.Exception;
                Application.ThreadException += caught;
                try { Steps(() => Press(floor, "btnInfo"), completed, ("ManageOrder", f => Press(f, "btnReopenCheck"))); }
                finally { Application.ThreadException -= caught; }
                Assert.Null(thrown);
                Scalar("IntelliConsole", "UPDATE dbo.SalesOrder SET CashierID = @p1 WHERE SalesOrderID = @p0", order, App.CurrentUser.Id);
                Steps(() => Press(floor, "btnInfo"), completed,
                    ("ManageOrder", f => Press(f, "btnReopenCheck")),
                    ("AuditLog", f => { OrderingTests.Touch(f, "Q"); OrderingTests.Touch(f, "W"); Press(f, "btnOk"); }));
            }
            finally
            {
                Field<Control>(floor, "TakeOut").Enabled = true;
                App.DeliveryEnabled = App.TakeOutEnabled = false;    // the seed's settings again
                foreach (string db in new[] { "ValnoLor", "IntelliConsole" })    // no open ticket left for the status loop to seat
                    if (order != null) Scalar(db, "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE SalesOrderID = @p0; UPDATE dbo.TakeOut SET FlagOrderSettled = 1 WHERE SalesOrderID = @p0; DELETE FROM dbo.UsedTable WHERE SalesOrderID = @p0", order);
            }
            Assert.Equal(1, Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.AuditLog WHERE SalesOrderID = @p0 AND LogTypeID = 3", order));
            Assert.False(listed, "the reopened ticket stays in the completed orders");
        }
    }
}
