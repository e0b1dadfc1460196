using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.PrintEnginee;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace BELVANIA.Core.Tests
{
    // The print engine on this machine's printer: CUPS with the cups-pdf queue (014_BELVANIA/cups-pdf.sh; queue
    // CUPS_QUEUE, else PDF), whose PDFs land in cups-pdf's Out folder (CUPS_PDF_OUT, else ~<user>/PDF). A logical
    // printer of table Printer is named to the queue by the printer map Printers.dll; tickets are drawn by
    // PrintDocument and read back with pdftotext (poppler-utils).
    [Collection("Database")]
    public class PrintEngineTests
    {
        private static readonly string Queue = Environment.GetEnvironmentVariable("CUPS_QUEUE") ?? "PDF";
        private static readonly string Port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";

        static PrintEngineTests()
        {
            // the print batch finds the database through velrebex.dll, the spool through the pool
            File.WriteAllLines(Cache.GetDataDir("velrebex.dll"), new[] { "Server=127.0.0.1," + Port, "UID=sa", "PWD=print" });
            Pool.Add("PRINT", "Data Source=127.0.0.1," + Port + ";Database=ValnoLor;Uid=sa;Pwd=print;Connect Timeout=5");
        }

        // A logical printer row and its line in the printer map, as the POS's printer configuration writes it.
        private static PrinterMapping MapPrinter(string name, int printerType)
        {
            Pool.DefaultTerminalNumber = "PRINT";
            SqlConnection conn = Pool.Get();
            int id;
            try
            {
                id = Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "INSERT INTO [dbo].[Printer] ([PrinterName],[FlagBeDeleted],[PhysicalPrinter],[ReservePrinter],[PagerSize],[PrinterType],[PrintMode],[PrintItemListByProductPrinterToSecondPrinter]) " +
                    "VALUES (@Name,0,N'',N'',80,@Type,1,0); SELECT SCOPE_IDENTITY()",
                    new SqlParameter("@Name", name), new SqlParameter("@Type", printerType)));
            }
            finally
            {
                Pool.Close(conn);
            }
            File.WriteAllLines(Cache.GetDataDir("Printers.dll"), new[] { Cache.jiami(id + "<|>" + Queue + "<|>" + Queue) });
            return PrinterMapping.GetMappings().Find(m => m.LogicPrinter.Id == id);
        }

        private static SalesOrder Order(string itemName, decimal price)
        {
            Cache.Set("Promotion.401", null);
            SalesOrder order = new SalesOrder { Id = "P" + DateTime.Now.Ticks, TableID = 1, TerminalNumber = "PRINT" };
            Product product = new Product { Id = 401, FlagOpenItem = true, Name = itemName, KitchenPrintName = itemName };
            product.SetPrice(price);
            order.Items.Add(new SalesOrderItem { ProductID = 401, RelatedProduct = product, ProductName = itemName, Quantity = 2, UnitPrice = price,
                SalesAmount = 2 * price, OrderTime = DateTime.Now, OrderDate = DateTime.Now });
            return order;
        }

        private static string Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit(10000);
                return output;
            }
        }

        private static string PdfFolder()
        {
            string dir = Environment.GetEnvironmentVariable("CUPS_PDF_OUT");
            if (dir != null)
                return dir;
            // cups-pdf's default Out is ${HOME}/PDF, the home of the job's user in the password file
            string line = File.ReadAllLines("/etc/passwd").First(l => l.StartsWith(Environment.UserName + ":"));
            return Path.Combine(line.Split(':')[5], "PDF");
        }

        // The text of the first PDF written since `since` that shows `text`, waiting up to 60 seconds.
        private static string WaitForPdf(DateTime since, string text)
        {
            for (int i = 0; i < 120; i++)
            {
                if (Directory.Exists(PdfFolder()))
                {
                    foreach (string pdf in Directory.GetFiles(PdfFolder(), "*.pdf"))
                    {
                        if (File.GetLastWriteTime(pdf) < since.AddSeconds(-1))
                            continue;
                        string body = Run("pdftotext", "-layout \"" + pdf + "\" -");
                        if (body.Contains(text))
                            return body;
                    }
                }
                Thread.Sleep(500);
            }
            return null;
        }

        [Fact]
        public void KitchenTicketFromTheSpoolComesOutOfThePrinter()
        {
            string name = "Kitchen" + DateTime.Now.Ticks % 100000;
            PrinterMapping kitchen = MapPrinter(name, 0);
            Assert.NotNull(kitchen);
            Assert.Equal(Queue, kitchen.PhysicalPrinter);
            BELVANIA.PrintEnginee.Print engine = new BELVANIA.PrintEnginee.Print();
            engine.SetPrinters(new List<PrinterMapping> { kitchen }, new BELVANIA.Business.GiftCardService.Register());
            SalesOrder order = Order("Dumplings", 6m);
            DateTime start = DateTime.Now;

            engine.PrintToKitchen(order, kitchen, "1");
            string msg;
            engine.PrintByBatch(out msg);

            // the batch claimed the spooled ticket (Status 1) and did not mark it failed (4)
            SqlConnection conn = Pool.Get();
            try
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text,
                    "SELECT [Status] FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @SalesOrderID",
                    new SqlParameter("@SalesOrderID", order.Id)))
                {
                    Assert.True(reader.Read());
                    Assert.Equal(1, Convert.ToInt32(reader[0]));
                }
            }
            finally
            {
                Pool.Close(conn);
            }
            // the ticket's head names the logical printer (Mono's libgdiplus 6.1 clips the lines below it on the
            // PostScript page: DrawString's layout rectangle is clipped in points, the glyphs placed in 1/100 inch)
            string ticket = WaitForPdf(start, name);
            Assert.True(ticket != null, "no PDF in " + PdfFolder() + " shows the ticket of " + name);
        }

        [Fact]
        public void PaidReceiptComesOutOfThePrinter()
        {
            string name = "Till" + DateTime.Now.Ticks % 100000;
            PrinterMapping receipt = MapPrinter(name, 2);
            BELVANIA.PrintEnginee.Print engine = new BELVANIA.PrintEnginee.Print();
            engine.SetPrinters(new List<PrinterMapping> { receipt }, new BELVANIA.Business.GiftCardService.Register());
            SalesOrder order = Order("Noodles", 8.5m);
            DateTime start = DateTime.Now;

            engine.PrintByCheckOut(order, new List<Settlement> { new Settlement { SettlementTypeID = 1, ReceivedAmount = 17m } }, receipt);

            string text = WaitForPdf(start, name);
            Assert.True(text != null, "no PDF in " + PdfFolder() + " shows the receipt of " + name);
        }

        [Fact]
        public void CashDrawerKickReachesThePrinterQueueAsARawJob()
        {
            PrinterMapping receipt = MapPrinter("Drawer", 2);
            BELVANIA.PrintEnginee.Print engine = new BELVANIA.PrintEnginee.Print();
            engine.SetPrinters(new List<PrinterMapping> { receipt }, new BELVANIA.Business.GiftCardService.Register());
            SalesOrder order = Order("Drawer", 1m);

            engine.OpenCashdrawer(order, receipt);

            // the job list of the queue, read through CUPS's own socket with ipptool (cups-ipp-utils)
            string test = Path.Combine(Path.GetTempPath(), "get-jobs.test");
            File.WriteAllText(test, "{\n OPERATION Get-Jobs\n GROUP operation-attributes-tag\n ATTR charset attributes-charset utf-8\n" +
                " ATTR naturalLanguage attributes-natural-language en\n ATTR uri printer-uri $uri\n ATTR name requesting-user-name $user\n" +
                " ATTR keyword which-jobs all\n ATTR keyword requested-attributes job-name\n DISPLAY job-name\n}\n");
            string jobs = Run("ipptool", "-c ipp://%2Frun%2Fcups%2Fcups.sock/printers/" + Queue + " \"" + test + "\"");
            Assert.Contains("CashDrawer " + order.Id, jobs);
        }

        [Fact]
        public void PrintJobScreenListsTheSpoolAndDeletesAJob()
        {
            PrinterMapping kitchen = MapPrinter("Bar" + DateTime.Now.Ticks % 100000, 0);
            BELVANIA.PrintEnginee.Print engine = new BELVANIA.PrintEnginee.Print();
            engine.SetPrinters(new List<PrinterMapping> { kitchen }, new BELVANIA.Business.GiftCardService.Register());
            SalesOrder order = Order("Tea", 3m);
            engine.PrintToKitchen(order, kitchen, "1");
            SqlConnection conn = Pool.Get();
            int id;
            try
            {
                id = Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [PrintReceiptID] FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @SalesOrderID", new SqlParameter("@SalesOrderID", order.Id)));
            }
            finally
            {
                Pool.Close(conn);
            }

            using (FrmPrintJob screen = new FrmPrintJob(engine, new List<PrinterMapping> { kitchen }))
            {
                screen.Show();
                DataGridView grid = (DataGridView)screen.Controls.Find("dataGridViewPrintJob", true)[0];
                DataGridViewRow row = null;
                // the screen's timer reads the spool every half second
                for (int i = 0; i < 100 && row == null; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                    row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[0].Value) == id);
                }
                Assert.NotNull(row);
                Assert.Contains("Tea", string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))));

                // select the job, as a click on the grid does, and delete it
                grid.CurrentCell = row.Cells[0];
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
                ((Button)screen.Controls.Find("Delete", true)[0]).PerformClick();
                screen.Close();
            }

            conn = Pool.Get();
            try
            {
                Assert.Equal(4, Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [Status] FROM [dbo].[PrintReceipts] WHERE [PrintReceiptID] = @ID", new SqlParameter("@ID", id))));
            }
            finally
            {
                Pool.Close(conn);
            }
        }
    }
}
