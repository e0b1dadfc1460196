/*
 * Round-trip tests for the adjustment and general ledger data access classes. Each test inserts
 * rows under a fresh account value, reads them back through the same DAL, and then updates or
 * deletes them and checks the effect. Every query is keyed on the test's own account, so the
 * counts asserted depend only on rows the test created, as long as that account value is not used
 * elsewhere.
 */
using System;
using BELVANIA.Data;
using Xunit;

namespace Procedures.Tests
{
    // The accounting DAL discovers each procedure's parameters from the server and sets them by position;
    // an Insert gets the new id back in the last, OUTPUT, parameter.
    [Collection("Database")]
    public class AccountingTests
    {
        public AccountingTests() { Db.Init(); }

        [Fact]
        public void AdjustmentInsertReturnsItsIdAndTheRowReadsBack()
        {
            AdjustmentDAL dal = new AdjustmentDAL();
            string account = Db.NewId("A");
            // The returned object, not the one passed in, carries the id that GetAdjustment,
            // Update and Delete use below.
            AdjustmentInfo added = dal.Insert(new AdjustmentInfo { AccountID = account, Debit = 12.5m, Credit = 0m,
                EffectiveDate = new DateTime(2026, 3, 1), TransactionDate = new DateTime(2026, 3, 2), UserID = 1 });

            Assert.True(added.Id > 0);
            AdjustmentInfo read = dal.GetAdjustment(added.Id);
            Assert.Equal(account, read.AccountID);
            Assert.Equal(12.5m, read.Debit);
            // TransactionDate is one day after EffectiveDate, so swapping those two positional
            // parameters would fail this check.
            Assert.Equal(new DateTime(2026, 3, 2), read.TransactionDate);

            added.Credit = 3m;
            dal.Update(added);
            // Assert.Single shows that Update changed the row rather than adding a second one, and
            // it returns that row for the Credit check.
            Assert.Equal(3m, Assert.Single(dal.GetAdjustmentsByAccount(account)).Credit);
            dal.Delete(added);
            // After Delete, a lookup by id is expected to return null rather than throw.
            Assert.Null(dal.GetAdjustment(added.Id));
        }

        [Fact]
        public void GeneralLedgerEntriesOfAnAccountAreRemovedTogether()
        {
            GeneralLedgerDAL dal = new GeneralLedgerDAL();
            string account = Db.NewId("L");
            GeneralLedgerInfo first = dal.Insert(new GeneralLedgerInfo { AccountID = account, Description = "opening", Debit = 100m,
                EffectiveDate = DateTime.Today, TransactionDate = DateTime.Today });
            GeneralLedgerInfo second = dal.Insert(new GeneralLedgerInfo { AccountID = account, Description = "sale", Credit = 40m,
                EffectiveDate = DateTime.Today, TransactionDate = DateTime.Today });

            // Ids are expected to grow in insertion order, so the later entry must have the larger
            // id.
            Assert.True(second.Id > first.Id);
            Assert.Equal(2, dal.GetGeneralLedgerByAccount(account).Count);
            // One call removes both entries, and the empty result below shows that nothing of the
            // account is left.
            dal.DeleteByAccount(account);
            Assert.Empty(dal.GetGeneralLedgerByAccount(account));
        }
    }
}
