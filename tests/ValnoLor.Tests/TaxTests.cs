using System;
using BELVANIA;
using Xunit;
using static ValnoLor.Tests.OrderingTests;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // The taxes of an order's items: the tax group of each product, a tax added to the group (by the console and
    // its synchronisation) counted on the price with the taxes of the levels before it.
    [Collection("POS")]
    public class TaxTests
    {
        [Fact]
        public void AnOrderIsChargedTheTaxesOfItsItemsGroup()
        {
            // PST 7 % at level 2 of the seed's GST group (GST 5 % at level 1), as the console writes it
            decimal taxes = TaxesOfFishAndChipsWith(new[] { "Test PST" }, new decimal[] { 7 });
            Assert.Equal(1.60m, Math.Round(taxes, 2));   // on 12.95: GST 0.65, PST 7 % of 13.60 = 0.95
        }

        [Fact]
        public void ALevelIsChargedOnThePriceWithTheTaxesOfTheLevelsBeforeItOnce()
        {
            // 7 % at level 2 and 10 % at level 3 of the seed's GST group (GST 5 % at level 1)
            decimal taxes = TaxesOfFishAndChipsWith(new[] { "Test Level 2", "Test Level 3" }, new decimal[] { 7, 10 });
            // on 12.95: GST 0.65, 7 % of 13.60 = 0.95, 10 % of 12.95 + 0.65 + 0.95 = 1.45
            Assert.Equal(3.05m, Math.Round(taxes, 2));
        }

        // The taxes named are added to the seed's GST group at levels 2, 3 ...; Fish and Chips is ordered on table 4
        // and sent, and the order's taxes are returned. The taxes are removed afterwards.
        static decimal TaxesOfFishAndChipsWith(string[] names, decimal[] rates)
        {
            for (int i = 0; i < names.Length; i++)
            {
                Scalar("ValnoLor", "INSERT INTO dbo.Tax (TaxName, TaxRuleID, TaxRate, EffectiveDate, ExpiryDate, TaxAuthorityID, FlagFlatAmount, FlagBeDeleted) VALUES (@p0, 1, @p1, '2000-01-01', '2099-12-31', 1, 0, 0)", names[i], rates[i]);
                Scalar("ValnoLor", "INSERT INTO dbo.TaxTaxGroupDetail (TaxGroupID, TaxID, CompoundSequenceNumber, FlagBeDeleted) SELECT 1, TaxID, @p1, 0 FROM dbo.Tax WHERE TaxName = @p0", names[i], i + 2);
            }
            Cache.Clear("TaxGroup.1");
            Cache.Clear("TaxGroupDetail.1");
            decimal taxes = 0;
            try
            {
                Free("4");
                OnTable("4", screen =>
                {
                    Touch(screen, "Mains");
                    Touch(screen, "Fish and Chips");
                    taxes = Order(screen).TotalTaxes;
                    Press(screen, "btnSendOrder");
                });
            }
            finally
            {
                foreach (string name in names)
                {
                    Scalar("ValnoLor", "DELETE FROM dbo.TaxTaxGroupDetail WHERE TaxID IN (SELECT TaxID FROM dbo.Tax WHERE TaxName = @p0)", name);
                    Scalar("ValnoLor", "DELETE FROM dbo.Tax WHERE TaxName = @p0", name);
                }
                Cache.Clear("TaxGroup.1");
                Cache.Clear("TaxGroupDetail.1");
                Free("4");
            }
            return taxes;
        }
    }
}
