/*
 * Walks one gift card through its life on the console database: it is added once, spent, refused
 * an overspend, recharged and deleted. The stored balance is read back through spGet_GiftCardInfo.
 */
using System;
using System.Data;
using BELVANIA.Business.GiftCard;
using BELVANIA.Data;
using Xunit;

namespace Procedures.Tests
{
    // Gift cards through the business functions of the POS, on the console terminal.
    [Collection("Database")]
    public class GiftCardTests
    {
        public GiftCardTests() { Db.Init(); }

        private static DataRow Card(string number)
        {
            SqlServer db = new SqlServer { Connection = BELVANIA.ConnectionPool.ConnectionPool.Get(Db.Console, "test") };
            db.CmdText = "spGet_GiftCardInfo";
            db.Param("@CardNumber", number, 100);
            DataRow[] rows = db.GetRows();
            // Returns null unless exactly one row comes back, and the last assert relies on this.
            return rows.Length == 1 ? rows[0] : null;
        }

        [Fact]
        public void SoldCardIsSpentOnlyUpToItsBalance()
        {
            string number = Db.NewId("G");
            Guid customer = Guid.NewGuid();
            int id = Function.AddGiftCard(number, "1234", 1, customer, 0, 1, DateTime.Today.AddYears(1), 100m, 90m, "sold");

            Assert.True(id > 0);
            // Adding a number that already exists returns 0 instead of a new id.
            Assert.Equal(0, Function.AddGiftCard(number, "1234", 1, customer, 0, 1, DateTime.Today.AddYears(1), 50m, 50m, "again"));
            Assert.True(Function.AddTransaction(id, 1, customer, 1, -30m, "order"));
            // The card starts at 100 and 30 is spent, leaving 70, so a charge of 80 is refused.
            Assert.False(Function.AddTransaction(id, 1, customer, 1, -80m, "order"));
            Assert.Equal(id, Function.Recharge(number, 1, 20m, 20m, 0, "top up"));
            // 100 − 30 + 20 = 90. The refused charge of 80 left no trace.
            Assert.Equal(90m, Convert.ToDecimal(Card(number)["GiftCardBalance"]));

            Assert.True(Function.Delete(number));
            Assert.Null(Card(number));
        }
    }
}
