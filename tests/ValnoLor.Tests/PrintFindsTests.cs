/*
 * Builds an order with two items, each mapped to a different logic printer. The private
 * printKitchenReceipt of iSales and of FrmNetworkSale is invoked by reflection. The test then
 * checks that dbo.PrintReceipts holds exactly one spooled row for each item's printer.
 */
using System;
using System.Linq;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.PrintEnginee;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // The network-sale screens send an order's kitchen parts through the spool, each part to its own printer.
    [Collection("POS")]
    public class PrintFindsTests
    {
        // "Fish and Chips" for the seed's Kitchen printer and "Lemonade" for its Receipt printer.
        static SalesOrder TwoPrinterOrder()
        {
            // The millisecond timestamp gives each run a new order id, which the PrintReceipts
            // count selects on.
            SalesOrder order = new SalesOrder { Id = DateTime.Now.ToString("yyyyMMddHHmmssfff"), TerminalNumber = App.LocalTerminal.TerminalNumber };
            foreach (string[] line in new[] { new[] { "101", "Kitchen" }, new[] { "202", "Receipt" } })
            {
                // Products 101 and 202 are looked up by number, and their printer ids come from
                // the mapping with the given logic printer name; First throws if no such mapping
                // exists.
                Product product = new Product { Id = Convert.ToInt32(Scalar("ValnoLor", "SELECT ProductID FROM dbo.Product WHERE ProductNumber = @p0", line[0])),
                    PrinterID = App.POS.PrinterMappings.First(m => m.LogicPrinter.Name == line[1]).LogicPrinter.Id, FlagDisableKitchenPrinting = false };
                order.Items.Add(new SalesOrderItem { ProductID = product.Id, RelatedProduct = product, ProductName = line[0], Quantity = 1, UnitPrice = 5m,
                    SalesAmount = 5m, OrderTime = DateTime.Now, OrderDate = DateTime.Now });
            }
            return order;
        }

        static void AssertEachPartOnItsPrinter(SalesOrder order)
        {
            // With the two items on different printers, this checks for two separate rows, one per
            // printer.
            foreach (SalesOrderItem item in order.Items)
                Assert.Equal(1, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.PrintReceipts WHERE SalesOrderID = @p0 AND PrinterID = @p1",
                    order.Id, item.RelatedProduct.PrinterID)));
        }

        [Fact]
        public void NetSalesSendPrintsEachKitchenPartOnItsPrinter()
        {
            SalesOrder order = TwoPrinterOrder();
            using (iSales form = new iSales(FloorPlan()))
                Assert.True((bool)Call(typeof(iSales), form, "printKitchenReceipt", order, ReceiptType.Kitchen));
            AssertEachPartOnItsPrinter(order);
        }

        [Fact]
        public void NetworkSaleSendPrintsEachKitchenPartOnItsPrinter()
        {
            SalesOrder order = TwoPrinterOrder();
            using (FrmNetworkSale form = new FrmNetworkSale(FloorPlan()))
                Assert.True((bool)Call(typeof(FrmNetworkSale), form, "printKitchenReceipt", order, ReceiptType.Kitchen));
            AssertEachPartOnItsPrinter(order);
        }
    }
}
