using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace BELVANIA.Core.Tests
{
    // A category's options read from the terminal's database the caller names, and a category's product
    // buttons after they were all removed.
    [Collection("Database")]
    public class OptionAndButtonLookupTests
    {
        static readonly string Port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";

        /// <summary>
        /// Borrows a connection for the named terminal and hands it back in the finally, so a
        /// failing statement does not keep it out of the pool.
        /// </summary>
        static void Exec(string terminal, string sql, params SqlParameter[] args)
        {
            SqlConnection conn = Pool.Get(terminal, "OptionAndButtonLookupTests");
            try
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, args);
            }
            finally
            {
                Pool.Close(conn);
            }
        }

        [Fact]
        public void OptionsOfACategoryComeFromTheNamedTerminalsDatabase()
        {
            Pool.Add("OPTPOS", "Data Source=127.0.0.1," + Port + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
            Pool.Add("OPTCONSOLE", "Data Source=127.0.0.1," + Port + ";Database=IntelliConsole;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
            // The default points at ValnoLor, so the row in IntelliConsole is found only through
            // the OPTCONSOLE name passed below.
            Pool.DefaultTerminalNumber = "OPTPOS";
            // Gives a category from 9000 to 9899, which keeps this run's rows apart from earlier
            // ones; for example, ticks ending in 1234 give 1234 % 900 = 334, so 9334.
            int category = 9000 + (int)(DateTime.Now.Ticks % 900);
            Exec("OPTCONSOLE", "INSERT INTO [OptionItem] ([OptionItemName],[UnitPrice],[OptionCategoryID],[FlagBeDeleted],[SortOrder]) VALUES (N'Extra Cheese',1.5,@c,0,1)",
                new SqlParameter("@c", category));

            var items = new OptionItem().GetByCategory(category, 10, "OPTCONSOLE");

            Assert.Single(items);
            Assert.Equal("Extra Cheese", items[0].OptionItemName);
        }

        [Fact]
        public void ACategoryWhoseButtonsWereAllRemovedShowsNoButtons()
        {
            Pool.Add("BUTTONS", "Data Source=127.0.0.1," + Port + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
            Pool.DefaultTerminalNumber = "BUTTONS";
            int category = 9000 + (int)(DateTime.Now.Ticks % 900);
            ProductButtonDAL.Insert(new ProductButtonInfo { ProductButtonID = 1, ProductCategoryID = category, ProductID = 1, ColorID = 3, Description = "Fish and Chips" });
            Assert.Single(ProductButton.GetProductButtonsByCategory(category));

            // Removes the rows from the database only; the list already loaded for this category
            // is still held.
            ProductButtonDAL.Delete("[ProductCategoryID] = " + category);
            // the list loaded above is past its 60 seconds
            Cache.Set("ProductButton.UpdateTime.ID." + category, DateTime.Now.AddSeconds(-61));

            Assert.Empty(ProductButton.GetProductButtonsByCategory(category));
            // The second read checks that the list stays empty once it has been loaded again.
            Assert.Empty(ProductButton.GetProductButtonsByCategory(category));
        }
    }
}
