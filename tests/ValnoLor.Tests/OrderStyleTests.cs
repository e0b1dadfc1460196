using System;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // Each order style (App.OrderStyle, §1 of the jobs) opens its ordering screen: the table-service styles from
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
            var main = FloorPlan();
            App.OrderStyle = style;
            DispatchMode mode = App.OrderDispatchMode;
            Form form = null;
            try
            {
                App.CurrentTable = new Table { Id = style == 8 ? 0 : 1, CostCentreID = style == 4 ? 1 : 3 };
                SalesOrder so = App.AppPos.SalesOrderCreate(App.CurrentTable);
                switch (style)
                {
                    case 4: form = new POSFormLite(main, ref so); break;
                    case 8: form = new BELVANIA.QuickMeal.POSFormQuickMeal(main, ref so); break;
                    case 9: form = new BELVANIA.QuickMeal.POSFormBakery(main, ref so); break;
                    case 88: form = new BELVANIA.QuickMeal.POSFormBrinoVia(main); break;
                    case 89:
                        App.CurrentDeliveryCustomer = new Customer { ID = Guid.NewGuid() };   // the member LoginScreenCustomer signs in
                        form = new BELVANIA.QuickMeal.POSFormCustomer(main); break;
                    case 98:
                        App.CurrentTable = null;
                        App.OrderDispatchMode = DispatchMode.TakeOut;
                        form = new BELVANIA.TakeOut.FrmWashing(main, 1);
                        break;
                }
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
    }
}
