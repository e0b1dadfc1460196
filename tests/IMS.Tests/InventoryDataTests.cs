/*
 * Runs the IMS data classes against the database under cultures whose dates differ from the
 * invariant form, and checks that one data-access object still queries after many transactions are
 * begun on it. The constructor builds the main window from a server, login and password and takes
 * its private system constants, which give the data classes their connection. Dispose puts the
 * thread's culture back and closes the window. Field and Scalar come from InventoryJobsTests
 * through the static using.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IMS.InventoryData;
using IMS.InventoryEntity;
using IMS.InventoryWin;
using Utility.Entity;
using Xunit;
using static IMS.Tests.InventoryJobsTests;

namespace IMS.Tests
{
    /// <summary>The IMS data classes on a machine whose culture writes dates and numbers its own way, and the data access's own connections.</summary>
    [Collection("Database")]
    public class InventoryDataTests : IDisposable
    {
        readonly FrmMain main;
        readonly TableSystemConstants sc;
        /// <summary>
        /// Captured when the instance is built, before a test changes the culture, so Dispose can
        /// restore it; xunit builds a new instance for each test.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public InventoryDataTests()
        {
            main = new FrmMain(new[] { "127.0.0.1", "sa", "Velrebex2026" });
            sc = (TableSystemConstants)Field(main, "_systemConstants");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            main.Dispose();
        }

        [Fact]
        public void AnInvoiceIsListedOnItsDateUnderAGermanCulture()
        {
            // Under de-DE this date formats as 23.05.2025, so a date turned into text by culture
            // would not match the stored invoice date.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            DateTime date = new DateTime(2025, 5, 23);
            // Ticks make the number unique to this run, so the grid row found below can only be
            // this test's invoice.
            string number = "D" + DateTime.Now.Ticks;
            Scalar("INSERT INTO Inv.SupplierData (supplierEnglishName, supplierUnicodeName, codeSupplierCategoryID, codeCityID, tradePaymentTypeID, isActive) VALUES (N'Test Mühle', N'', 1, 1, 1, 1)");
            // The largest key is taken as the new supplier's ID, which holds while no other
            // session inserts a supplier in between.
            int supplier = Convert.ToInt32(Scalar("SELECT MAX(supplierDataID) FROM Inv.SupplierData"));
            Scalar("INSERT INTO Inv.Invoice (PurchaseOrderID, invoiceNumber, SupplierDataID, IsPaid, UserID, paidDate, receiveDate, invoiceDate, invoiceDescription) VALUES (0, @n, @s, 0, 1, @d, @d, @d, N'')",
                new SqlParameter("@n", number), new SqlParameter("@s", supplier), new SqlParameter("@d", date));

            main.Show();
            UserInput.Click(((Control)Field(main, "menu")).Controls.OfType<Button>().Single(b => (string)b.Tag == "InvoiceEntry"));
            using (var list = Application.OpenForms.OfType<IMS.InventoryWin.Invoice.InvoiceDataList>().Single())
            {
                // all vendors, on the invoice's date
                ((DateTimePicker)Field(list, "dateTimePickerRetrieveDate")).Value = date;
                // Setting the picker's value is expected to refill the grid for that date; some
                // row's first cell must then hold the invoice number.
                Assert.Contains(((DataGridView)Field(list, "dgv_invoice")).Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == number);
            }
        }

        [Fact]
        public void ACountBatchIsSavedWithItsDateUnderAThaiCulture()
        {
            // th-TH uses the Thai Buddhist calendar, so year 2025 formats as 2568 and a date
            // passed as text would be stored in the wrong year.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            var batch = new InventoryCountBatch { InventoryCountDateTime = new DateTime(2025, 5, 23, 10, 30, 0), UserID = 1 };
            Assert.Null(TableInventoryTransactionData._SaveInventoryCountBatch(sc, batch));
            // The new batch's key is read back as the newest row, so that the second save below
            // works on the same batch as an update.
            batch.InventoryCountBatchID = Convert.ToInt32(Scalar("SELECT MAX(InventoryCountBatchID) FROM Inv.InventoryCountBatch"));
            Assert.Equal(batch.InventoryCountDateTime, Scalar("SELECT InventoryCountDateTime FROM Inv.InventoryCountBatch WHERE InventoryCountBatchID = @b", new SqlParameter("@b", batch.InventoryCountBatchID)));

            // saved again, the batch is updated with its new time
            batch.InventoryCountDateTime = new DateTime(2025, 5, 24, 9, 0, 0);
            Assert.Null(TableInventoryTransactionData._SaveInventoryCountBatch(sc, batch));
            Assert.Equal(batch.InventoryCountDateTime, Scalar("SELECT InventoryCountDateTime FROM Inv.InventoryCountBatch WHERE InventoryCountBatchID = @b", new SqlParameter("@b", batch.InventoryCountBatchID)));
        }

        [Fact]
        public void BeginningTransactionsLeavesThePoolItsConnections()
        {
            // The pool's maximum size is parsed from the connection string the data access builds
            // for these settings.
            DataAccess da = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(sc, "InventoryDataTests");
            int size = new SqlConnectionStringBuilder(Utility.Data.DataAccess._SetDataBaseConnectionString(da)).MaxPoolSize;
            // As many transactions are begun as the pool has connections, so the query below can
            // open a connection only if beginning a transaction leaves none held from the pool.
            for (int i = 0; i < size; i++)
                Utility.Data.DataAccess.SqlBeginTransaction(da);

            da._SqlCommandString = "SELECT 1";
            DataSet ds = Utility.Data.DataAccess._RetrieveDataFromTable(da);
            // No error message and one row show that the query still got a connection.
            Assert.Null(da._ErrorMessage);
            Assert.Equal(1, ds.Tables[0].Rows.Count);
        }
    }
}
