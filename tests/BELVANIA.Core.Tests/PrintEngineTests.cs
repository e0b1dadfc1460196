using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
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
    public class PrintEngineTests : IDisposable
    {
        private static readonly List<int> printers = new List<int>();

        private static readonly string Queue = Environment.GetEnvironmentVariable("CUPS_QUEUE") ?? "PDF";
        private static readonly string Port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";

        static PrintEngineTests()
        {
            // the print batch finds the database through velrebex.dll, the spool through the pool
            File.WriteAllLines(Cache.GetDataDir("velrebex.dll"), new[] { "Server=127.0.0.1," + Port, "UID=sa", "PWD=Velrebex2026" });
            Pool.Add("PRINT", "Data Source=127.0.0.1," + Port + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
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
            printers.Add(id);
            File.WriteAllLines(Cache.GetDataDir("Printers.dll"), new[] { Cache.jiami(id + "<|>" + Queue + "<|>" + Queue) });
            return PrinterMapping.GetMappings().Find(m => m.LogicPrinter.Id == id);
        }

        // The test's printers are deleted and the printer map removed again: the programs tested later on the same
        // database and home would otherwise take them (a customer printer with no physical printer opens the POS's
        // printer configuration instead of printing).
        public void Dispose()
        {
            if (printers.Count == 0)
                return;
            SqlConnection conn = Pool.Get();
            try
            {
                foreach (int id in printers)
                    SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "UPDATE [dbo].[Printer] SET [FlagBeDeleted] = 1 WHERE [PrinterID] = @Id", new SqlParameter("@Id", id));
            }
            finally
            {
                Pool.Close(conn);
            }
            printers.Clear();
            File.Delete(Cache.GetDataDir("Printers.dll"));
        }

        // An order of two of the seed's "Fish and Chips" (its product row is what the engine reads back for
        // each item of a spooled order).
        private static SalesOrder Order()
        {
            SqlConnection conn = Pool.Get();
            int productId;
            try
            {
                productId = Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [ProductID] FROM [dbo].[Product] WHERE [ProductNumber] = N'101'"));
            }
            finally
            {
                Pool.Close(conn);
            }
            SalesOrder order = new SalesOrder { Id = "P" + DateTime.Now.Ticks, TableID = 1, TerminalNumber = "PRINT" };
            order.Items.Add(new SalesOrderItem { ProductID = productId, ProductName = "Fish and Chips", Quantity = 2, UnitPrice = 6m,
                SalesAmount = 12m, OrderTime = DateTime.Now, OrderDate = DateTime.Now });
            return order;
        }

        // A logical printer of the given type on the queue, and an engine that prints to it.
        private static BELVANIA.PrintEnginee.Print Engine(string name, int printerType, out PrinterMapping printer)
        {
            printer = MapPrinter(name, printerType);
            BELVANIA.PrintEnginee.Print engine = new BELVANIA.PrintEnginee.Print();
            engine.SetPrinters(new List<PrinterMapping> { printer }, new BELVANIA.Business.GiftCardService.Register());
            return engine;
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
            PrinterMapping kitchen;
            BELVANIA.PrintEnginee.Print engine = Engine(name, 0, out kitchen);
            Assert.Equal(Queue, kitchen.PhysicalPrinter);
            SalesOrder order = Order();
            DateTime start = DateTime.Now;

            engine.PrintToKitchen(order, kitchen, "1");
            string msg;
            engine.PrintByBatch(out msg);

            // the batch claimed the spooled ticket (Status 1) and did not mark it failed (4)
            SqlConnection conn = Pool.Get();
            try
            {
                Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [Status] FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @SalesOrderID", new SqlParameter("@SalesOrderID", order.Id))));
            }
            finally
            {
                Pool.Close(conn);
            }
            // the whole ticket: the logical printer in its head, the item with its quantity below
            string ticket = WaitForPdf(start, name);
            Assert.True(ticket != null, "no PDF in " + PdfFolder() + " shows the ticket of " + name);
            Assert.Contains("2[Each]Fish and Chips", ticket);
        }

        [Fact]
        public void RecallTicketFromTheSpoolComesOutOfThePrinter()
        {
            string name = "Recall" + DateTime.Now.Ticks % 100000;
            PrinterMapping kitchen;
            BELVANIA.PrintEnginee.Print engine = Engine(name, 0, out kitchen);
            DateTime start = DateTime.Now;

            engine.PrintByRecall(Order(), kitchen);
            string msg;
            engine.PrintByBatch(out msg);

            string ticket = WaitForPdf(start, name);
            Assert.True(ticket != null, "no PDF in " + PdfFolder() + " shows the recall of " + name);
            Assert.Contains("Fish and Chips", ticket);
        }

        [Fact]
        public void PreBillAndPaidReceiptComeOutOfThePrinter()
        {
            string name = "Till" + DateTime.Now.Ticks % 100000;
            PrinterMapping receipt;
            BELVANIA.PrintEnginee.Print engine = Engine(name, 2, out receipt);
            SalesOrder order = Order();
            DateTime start = DateTime.Now;

            engine.PrintByCustomer(order, receipt);
            string bill = WaitForPdf(start, name);
            start = DateTime.Now;
            engine.PrintByCheckOut(order, new List<Settlement> { new Settlement { SettlementTypeID = (int)SettlementTypeEnum.Cash, ReceivedAmount = 12m } }, receipt);
            string paid = WaitForPdf(start, "Cash:12.00");

            // the bill lists the items; both show the totals as an unregistered store prints them
            // (Register.NonRegShowChar), the receipt below them its payment
            Assert.True(bill != null, "no PDF in " + PdfFolder() + " shows the pre-bill of " + name);
            Assert.Matches(@"Fish and Chips\s+6\s+2\s+12", bill);
            Assert.Contains("应付金额:***", bill);
            Assert.True(paid != null, "no PDF in " + PdfFolder() + " shows the receipt of " + name);
            Assert.Contains(name, paid);
            Assert.Contains("应付金额:***", paid);
        }

        [Fact]
        public void ReceiptMessageWithALongWordAfterTheFirstWordComesOutOfThePrinter()
        {
            string name = "Thanks" + DateTime.Now.Ticks % 100000;
            PrinterMapping receipt;
            BELVANIA.PrintEnginee.Print engine = Engine(name, 2, out receipt);
            AppConfiguration.SetValue("FlagPrintCheckOutWelcomeInfo", true);
            AppConfiguration.SetValue("ReceiptMessage1", "Visit www.velrebexrestaurantgroupofficialwebsiteforonlineordering.example");
            try
            {
                DateTime start = DateTime.Now;
                engine.PrintByCheckOut(Order(), new List<Settlement> { new Settlement { SettlementTypeID = (int)SettlementTypeEnum.Cash, ReceivedAmount = 12m } }, receipt);
                Assert.True(WaitForPdf(start, name) != null, "no PDF in " + PdfFolder() + " shows the receipt of " + name);
            }
            finally
            {
                AppConfiguration.SetValue("FlagPrintCheckOutWelcomeInfo", false);
                AppConfiguration.SetValue("ReceiptMessage1", string.Empty);
            }
        }

        [Fact]
        public void CashDrawerKickReachesThePrinterQueueAsARawJob()
        {
            PrinterMapping receipt;
            BELVANIA.PrintEnginee.Print engine = Engine("Drawer", 2, out receipt);
            SalesOrder order = Order();

            engine.OpenCashdrawer(order, receipt);

            // the job list of the queue, read through CUPS's own socket with ipptool (cups-ipp-utils)
            string test = Path.Combine(Path.GetTempPath(), "get-jobs.test");
            File.WriteAllText(test, "{\n OPERATION Get-Jobs\n GROUP operation-attributes-tag\n ATTR charset attributes-charset utf-8\n" +
                " ATTR naturalLanguage attributes-natural-language en\n ATTR uri printer-uri $uri\n ATTR name requesting-user-name $user\n" +
                " ATTR keyword which-jobs all\n ATTR keyword requested-attributes job-name\n DISPLAY job-name\n}\n");
            string jobs = Run("ipptool", "-c ipp://%2Frun%2Fcups%2Fcups.sock/printers/" + Queue + " \"" + test + "\"");
            Assert.Contains("CashDrawer " + order.Id, jobs);
        }

        // The printer check screen (print-job screen 打印机检测) lists each printer whose port names an address:
        // under CUPS the queue's device URI. A network queue is added for it and removed again.
        [Fact]
        public void PrinterCheckScreenListsANetworkPrinter()
        {
            string name = "Net" + DateTime.Now.Ticks % 100000;
            Run("lpadmin", "-p " + name + " -v socket://127.0.0.1:9100");
            try
            {
                PrinterMapping net = MapPrinter(name, 0);
                File.WriteAllLines(Cache.GetDataDir("Printers.dll"), new[] { Cache.jiami(net.LogicPrinter.Id + "<|>" + name + "<|>" + name) });
                using (PrinterStatus screen = new PrinterStatus())
                {
                    screen.Show();
                    System.Windows.Forms.Application.DoEvents();
                    string[] shown = screen.Controls.Find("gb", true)[0].Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text).ToArray();
                    Assert.Contains(name, shown);
                    Assert.Contains("127.0.0.1", shown);
                }
            }
            finally
            {
                Run("lpadmin", "-x " + name);
            }
        }
    }
}
