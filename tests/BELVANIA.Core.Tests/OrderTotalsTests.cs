/*
 * Checks how an order's totals come out: unit price after a promotion, item discounts, a floor at
 * zero, combos with their parts and modifiers, and tax on the amount received. Each test builds
 * items with the Line helper, runs CalculateSelf on each item, then runs the order's calculate or
 * AddOrderItem, and asserts the amounts. The settings are held in the static Cache and shared by
 * every test. A test that changes them puts them back in a finally block, so later tests see the
 * defaults set by the static constructor.
 */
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
        /// <summary>
        /// Runs once, before any test in the class. It sets the rounding setting and turns the
        /// quantity limit on as the default that tests restore.
        /// </summary>
        static OrderTotalsTests()
        {
            Cache.Set("RoundAmountType", "0");
            Cache.MaxQuantityEnabled = true;
        }

        /// <summary>
        /// Builds one priced item and registers its promotion under "Promotion.&lt;productId&gt;",
        /// the key the item reads its promotion from; passing null stores no promotion. Every test
        /// uses its own product ids, so these cache entries do not collide across tests.
        /// </summary>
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
            // The promotion's date window runs from yesterday to tomorrow and its time window
            // covers the whole day, so it is in force whenever the test runs.
            Promotion promotion = new Promotion { Id = 7, PromotionTypeID = 2, IndividualProductPrice = 9,
                StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(1), FromTime = "0000", ToTime = "2359" };
            SalesOrder order = new SalesOrder();
            SalesOrderItem promoted = Line(101, 12m, 2, promotion);
            SalesOrderItem plain = Line(102, 5m, 1, null);
            order.Items.Add(promoted);
            order.Items.Add(plain);
            // Each item is calculated before the order. The discount on the plain line is set only
            // after its CalculateSelf.
            promoted.CalculateSelf();
            plain.CalculateSelf();
            plain.DiscountAmount = 1m;

            order.calculate();

            // The promotion replaces the list price of 12 with 9, so the promoted line gives 2 × 9
            // = 18. Adding the plain line's 5 gives the 23 before discount. Taking off the 1
            // discount leaves 22 received.
            Assert.Equal(9m, promoted.UnitPrice);
            Assert.Equal(7, promoted.PromotionID);
            Assert.Equal(23m, order.TotalSalesAmounNoTaxNoDiscount);
            Assert.Equal(1m, order.TotalOrderItemsDiscount);
            Assert.Equal(22m, order.TotalReceivedAmount);
            TaxItem gst = new TaxItem { TaxRuleID = 1, TaxRate = 13m };
            // Tax at a rate of 13 on 22 is 22 × 0.13 = 2.86.
            Assert.Equal(2.86m, gst.Calculate(order.TotalReceivedAmount));
        }

        [Fact]
        public void ExpiredPromotionKeepsTheListPrice()
        {
            // The end date was yesterday, so the promotion is outside its window and is not
            // applied.
            Promotion expired = new Promotion { Id = 8, PromotionTypeID = 2, IndividualProductPrice = 1,
                StartDate = DateTime.Today.AddDays(-10), EndDate = DateTime.Today.AddDays(-1), FromTime = "0000", ToTime = "2359" };
            SalesOrderItem item = Line(103, 6m, 3, expired);
            item.CalculateSelf();
            // The list price stays: 3 × 6 = 18, and PromotionID keeps its default of 0.
            Assert.Equal(18m, item.SalesAmount);
            Assert.Equal(0, item.PromotionID);
        }

        [Fact]
        public void FixedPricePromotionAlsoAppliesWithTheQuantityLimitOff()
        {
            // the seed leaves the quantity limit off
            Cache.MaxQuantityEnabled = false;
            try
            {
                Promotion promotion = new Promotion { Id = 9, PromotionTypeID = 2, IndividualProductPrice = 4,
                    StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(1), FromTime = "0000", ToTime = "2359" };
                SalesOrderItem item = Line(105, 6m, 2, promotion);
                item.CalculateSelf();
                // The promotion applies even with the limit off: 2 × 4 = 8 instead of 2 × 6 = 12.
                Assert.Equal(8m, item.SalesAmount);
                Assert.Equal(9, item.PromotionID);
            }
            finally
            {
                // Restored in finally so that a failed assert does not leave the shared Cache
                // setting off for other tests.
                Cache.MaxQuantityEnabled = true;
            }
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
            // A discount of 10 on a sale of 4 would give −6. The total received is held at 0
            // instead.
            Assert.Equal(0m, order.TotalReceivedAmount);
        }

        [Fact]
        public void ComboPartsAndModifiersFollowTheComboQuantityAndPartsArePricedOnlyWhenTheyAddToTheCombo()
        {
            SalesOrder order = new SalesOrder();
            SalesOrderItem combo = Line(110, 30m, 2, null);
            SalesOrderItem included = Line(111, 8m, 1, null);
            SalesOrderItem extra = Line(112, 3m, 1, null);
            // Only this selection adds its price to the combo. The other selection is covered by
            // the combo's own price.
            extra.RelatedProduct.FlagAddPriceToCombo = true;
            SalesOrderItem modifier = Line(113, 2m, 1, null);
            combo.ComboSelectionItems.Add(included);
            combo.ComboSelectionItems.Add(extra);
            combo.ModifierItems.Add(modifier);
            order.Items.Add(combo);

            combo.CalculateSelf();
            order.calculate();

            // Everything follows the combo's quantity of 2. The combo is 2 × 30 = 60, the added
            // part is 2 × 3 = 6 and the modifier is 2 × 2 = 4, while the included part is 0. That
            // gives 60 + 6 + 4 = 70.
            Assert.Equal(60m, combo.SalesAmount);
            Assert.Equal(0m, included.SalesAmount);
            Assert.Equal(6m, extra.SalesAmount);
            Assert.Equal(4m, modifier.SalesAmount);
            Assert.Equal(70m, order.TotalReceivedAmount);
        }

        [Fact]
        public void ComboAddedAtTheTillChargesItsSelectionsByTheComboKindThroughAQuantityEdit()
        {
            // the seed leaves the quantity limit off, so CalculateSelf does not price the selections itself
            Cache.MaxQuantityEnabled = false;
            try
            {
                // kind 0, the combo's own price: a selection costs nothing unless it adds its price to the combo
                SalesOrder order = new SalesOrder();
                SalesOrderItem combo = Line(120, 14m, 2, null);
                SalesOrderItem plain = Line(121, 10.5m, 1, null);
                SalesOrderItem added = Line(122, 2.25m, 1, null);
                added.RelatedProduct.FlagAddPriceToCombo = true;
                // AddComboSelectionItem is used here, not a direct add to ComboSelectionItems, as
                // the till does. The order is then filled through AddOrderItem.
                combo.AddComboSelectionItem(plain);
                combo.AddComboSelectionItem(added);
                combo.CalculateSelf();
                order.AddOrderItem(combo);

                // The combo gives 2 × 14 = 28 and the added selection gives 2 × 2.25 = 4.5, so the
                // order is 32.5. The plain selection costs nothing.
                Assert.Equal(28m, combo.SalesAmount);
                Assert.Equal(0m, plain.SalesAmount);
                Assert.Equal(4.5m, added.SalesAmount);
                Assert.Equal(32.5m, order.TotalReceivedAmount);

                // A quantity edit to 3 at the same unit price carries the new quantity down to the
                // selections. The combo becomes 3 × 14 = 42 and the added selection 3 × 2.25 =
                // 6.75, for 48.75.
                combo.EditQtyPrice(3, combo.UnitPrice, 1);
                order.calculate();

                Assert.Equal(42m, combo.SalesAmount);
                Assert.Equal(0m, plain.SalesAmount);
                Assert.Equal(6.75m, added.SalesAmount);
                Assert.Equal(48.75m, order.TotalReceivedAmount);

                // kind 2, the sum of the selections if higher: the combo's own 20.00 is higher than 8.00 + 3.00
                SalesOrder order2 = new SalesOrder();
                SalesOrderItem combo2 = Line(123, 20m, 1, null);
                combo2.RelatedProduct.ComboPriceType = 2;
                combo2.AddComboSelectionItem(Line(124, 8m, 1, null));
                combo2.AddComboSelectionItem(Line(125, 3m, 1, null));
                combo2.CalculateSelf();
                order2.AddOrderItem(combo2);

                // Under kind 2, the selections sum to 8 + 3 = 11, which is lower than 20. The
                // combo therefore keeps its own 20 as the unit price.
                Assert.Equal(20m, combo2.UnitPrice);
                Assert.Equal(20m, order2.TotalReceivedAmount);
            }
            finally
            {
                Cache.MaxQuantityEnabled = true;
            }
        }
    }
}
