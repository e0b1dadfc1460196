using System;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class PhonePaidTableTests
    {
        // A table with an order sent to the kitchen (ItemPrinted) is paid by phone: payResult.aspx's Mobile_Pay queues the
        // payment, and BridaVo (Print.CheckMobile) takes the queued batches in turn through Mobile_SentToKitchen, settles the
        // paid order and reports its batch done. The floor plan then shows the table paid, and 清台 confirmed frees it.
        [Fact]
        public void TablePaidByPhoneIsFreedByClearTable()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton button = form.pnlFloorPlan.Controls.OfType<IntelliButton>().First(b => b.Tag is Table && ((Table)b.Tag).Name == "4");
            Table table = (Table)button.Tag;
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = @p0", table.Id);
            App.OrderDispatchMode = DispatchMode.TableService;
            SalesOrder order = App.AppPos.SalesOrderCreate(table);
            Assert.True(App.AppPos.SalesOrderSave(order));
            App.AppPos.SaveTableStatus(table, TableStaus.ItemPrinted, order.Id);

            Scalar("ValnoLor", "EXEC dbo.Mobile_Pay @UserID = 1, @TableID = @p0, @PayType = 2", table.Id);
            int batch = 0;
            for (int i = 0; i < 100 && (batch == 0 || Convert.ToInt32(Scalar("ValnoLor", "SELECT TableID FROM dbo.Mobile_Orders WHERE ID = @p0", batch)) != table.Id); i++)
                batch = Convert.ToInt32(Scalar("ValnoLor", "EXEC dbo.Mobile_SentToKitchen @ID = @p0", batch));
            Assert.NotEqual(0, batch);
            Scalar("ValnoLor", "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE SalesOrderID = @p0", order.Id);
            Scalar("ValnoLor", "EXEC dbo.Mobile_SentToKitchen @ID = @p0", batch);

            App.MultipleEngine.UDP.IsRefresh = true;
            Pump(1500);
            UserInput.Click(button);
            Pump(300);
            Button clear = Field<Button>(form, "btnClearTable");
            Assert.Equal(TableStaus.CheckOut, button.Status);
            Assert.True(clear.Enabled);
            AnswerOK(() => { UserInput.Click(clear); Pump(300); });
            Assert.Null(Scalar("ValnoLor", "SELECT TableStausID FROM dbo.UsedTable WHERE TableID = @p0", table.Id));
        }
    }
}
