using System;
using BELVANIA;
using BELVANIA.Business;
using Xunit;

namespace BELVANIA.Core.Tests
{
    // Order arithmetic of SalesOrder/SalesOrderItem. Products and promotions are put in the Cache under the
    // keys the items look them up by, so no database is needed.
    public class OrderTotalsTests
    {
        static OrderTotalsTests()
        {
            Cache.Set("RoundAmountType", "0");
            Cache.MaxQuantityEnabled = true;
        }

        private static SalesOrderItem Line(int productId, decimal price, decimal qty, Promotion promotion)
        {
            Cache.Set("Promotion." + productId, promotion);
            SalesOrderItem item = new SalesOrderItem();
            item.ProductID = productId;
            // an open-price product keeps the price it is given, instead of looking it up in ProductPrice
            Product product = new Product { Id = productId, FlagOpenItem = true };
            product.SetPrice(price);
            item.RelatedProduct = product;
            item.Type = ProductType.Normal;
            item.UnitPrice = price;
            item.Quantity = qty;
            return item;
        }

        [Fact]
        public void TotalsApplyFixedPricePromotionItemDiscountAndTax()
        {
            Promotion promotion = new Promotion { Id = 7, PromotionTypeID = 2, IndividualProductPrice = 9,
                StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(1), FromTime = "0000", ToTime = "2359" };
            SalesOrder order = new SalesOrder();
            SalesOrderItem promoted = Line(101, 12m, 2, promotion);
            SalesOrderItem plain = Line(102, 5m, 1, null);
            order.Items.Add(promoted);
            order.Items.Add(plain);
            promoted.CalculateSelf();
            plain.CalculateSelf();
            plain.DiscountAmount = 1m;

            order.calculate();

            Assert.Equal(9m, promoted.UnitPrice);
            Assert.Equal(7, promoted.PromotionID);
            Assert.Equal(23m, order.TotalSalesAmounNoTaxNoDiscount);
            Assert.Equal(1m, order.TotalOrderItemsDiscount);
            Assert.Equal(22m, order.TotalReceivedAmount);
            TaxItem gst = new TaxItem { TaxRuleID = 1, TaxRate = 13m };
            Assert.Equal(2.86m, gst.Calculate(order.TotalReceivedAmount));
        }

        [Fact]
        public void ExpiredPromotionKeepsTheListPrice()
        {
            Promotion expired = new Promotion { Id = 8, PromotionTypeID = 2, IndividualProductPrice = 1,
                StartDate = DateTime.Today.AddDays(-10), EndDate = DateTime.Today.AddDays(-1), FromTime = "0000", ToTime = "2359" };
            SalesOrderItem item = Line(103, 6m, 3, expired);
            item.CalculateSelf();
            Assert.Equal(18m, item.SalesAmount);
            Assert.Equal(0, item.PromotionID);
        }

        [Fact]
        public void DiscountsLargerThanTheSalesGiveZeroNotANegativeTotal()
        {
            SalesOrder order = new SalesOrder();
            SalesOrderItem item = Line(104, 4m, 1, null);
            order.Items.Add(item);
            item.CalculateSelf();
            item.DiscountAmount = 10m;
            order.calculate();
            Assert.Equal(0m, order.TotalReceivedAmount);
        }

        [Fact]
        public void ComboPartsAndModifiersFollowTheComboQuantityAndPartsArePricedOnlyWhenTheyAddToTheCombo()
        {
            SalesOrder order = new SalesOrder();
            SalesOrderItem combo = Line(110, 30m, 2, null);
            SalesOrderItem included = Line(111, 8m, 1, null);
            SalesOrderItem extra = Line(112, 3m, 1, null);
            extra.RelatedProduct.FlagAddPriceToCombo = true;
            SalesOrderItem modifier = Line(113, 2m, 1, null);
            combo.ComboSelectionItems.Add(included);
            combo.ComboSelectionItems.Add(extra);
            combo.ModifierItems.Add(modifier);
            order.Items.Add(combo);

            combo.CalculateSelf();
            order.calculate();

            Assert.Equal(60m, combo.SalesAmount);
            Assert.Equal(0m, included.SalesAmount);
            Assert.Equal(6m, extra.SalesAmount);
            Assert.Equal(4m, modifier.SalesAmount);
            Assert.Equal(70m, order.TotalReceivedAmount);
        }
    }
}
