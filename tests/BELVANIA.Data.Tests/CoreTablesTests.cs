/*
 * Reads and writes terminals, users, products and sales orders through the data-access classes
 * against the database. The test file gives the server and login lines in a settings file under
 * the data folder and the database name. Each test inserts or reads rows and reads them back by a
 * WHERE clause passed as text.
 */
using System;
using System.IO;
using BELVANIA;
using BELVANIA.Data;
using Xunit;

namespace BELVANIA.Data.Tests
{
    /// <summary>The DALs read and write the core tables of the POS database made by the project's scripts.</summary>
    [Collection("Database")]
    public class CoreTablesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one: the settings
        /// file is rewritten and the stored connection string emptied.
        /// </summary>
        public CoreTablesTests()
        {
            File.WriteAllLines(Cache.GetDataDir("velrebex.dll"), new[] { "Server=127.0.0.1", "UID=sa", "PWD=Velrebex2026" });
            DatabaseHelper.connString = string.Empty;
            DatabaseHelper.DataBaseName = "ValnoLor";
        }

        /// <summary>
        /// Empties the stored connection string again after each test, so nothing set during a test
        /// carries into the next.
        /// </summary>
        public void Dispose()
        {
            DatabaseHelper.connString = string.Empty;
        }

        [Fact]
        public void TheSeededTerminalsNameThisMachine()
        {
            // An empty filter reads every terminal.
            var terminals = TerminalDAL.GetTerminalInfos("");
            Assert.Contains(terminals, t => t.TerminalTypeID == 0);
            TerminalInfo pos = terminals.Find(t => t.TerminalTypeID == 0);
            // The terminal of type 0 that the data set up must point at the local server and the
            // test database.
            Assert.Contains("Data Source=127.0.0.1", pos.ConnectionString);
            Assert.Contains("Initial Catalog=ValnoLor", pos.ConnectionString);
        }

        [Fact]
        public void AUserIsAddedAndFoundByEmployeeNumber()
        {
            var user = new UserDAO { EmployeeNumber = "T900", FirstName = "Test", LastName = "Waiter", UserPassword = "4321",
                FlagAccessPOS = true, BirthDay = new DateTime(1990, 1, 2), JoinDate = DateTime.Today };
            Assert.NotNull(user.Insert());
            // The lookup takes the condition as raw SQL text.
            UserDAO found = UserDAO.GetUserDAO("[EmployeeNumber]='T900'");
            Assert.Equal("Waiter", found.LastName);
            Assert.True(found.FlagAccessPOS);
        }

        [Fact]
        public void AProductIsAddedUpdatedAndReadBack()
        {
            var dal = new ProductDAL();
            ProductInfo product = dal.Insert(new ProductInfo { ProductNumber = "T-1", ProductName = "Test Noodles", ProductCategoryID = 1,
                FlagActiveProduct = true, CreateDate = DateTime.Now, UpdateDate = DateTime.Now });
            // The inserted product comes back with a positive ProductID assigned on insert, which
            // the update and the read below use.
            Assert.True(product.ProductID > 0);
            product.ProductName = "Test Noodles L";
            dal.Update(product);
            Assert.Equal("Test Noodles L", dal.GetProductInfo("[ProductID]=" + product.ProductID).ProductName);
        }

        [Fact]
        public void ASalesOrderIsWrittenAndReadBack()
        {
            // The ticks make the order id unique per run, so the read-back finds this order only.
            string id = "T" + DateTime.Now.Ticks;
            var order = new SalesOrderDAO { SalesOrderID = id, TableID = 1, GuestCount = 2, StoreID = 1, CostCentreID = 3,
                OrderStartDateTime = DateTime.Now, OrderEndDateTime = DateTime.Now, ReciptDateTime = DateTime.Now,
                TotalSalesAmounNoTaxNoDiscount = 12.50m, TotalTaxes = 0.63m, CheckoutStaus = "0" };
            Assert.True(order.Insert(null));
            SalesOrderDAO read = new SalesOrderDAO().GetSalesOrderDAO("[SalesOrderID]='" + id + "'");
            // The amount must survive the round trip with both decimal places.
            Assert.Equal(12.50m, read.TotalSalesAmounNoTaxNoDiscount);
            Assert.Equal(2, read.GuestCount);
            read.FlagOrderSettled = true;
            // Update returns true on success, and the flag is read back by a fresh query.
            Assert.True(read.Update());
            Assert.True(new SalesOrderDAO().GetSalesOrderDAO("[SalesOrderID]='" + id + "'").FlagOrderSettled);
        }
    }
}
