using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // Printing in the POS: the seed's printers Kitchen and Receipt name the CUPS queue PDF (014_BELVANIA/cups-pdf.sh),
    // whose PDFs land in cups-pdf's Out folder (~<user>/PDF) and are read back with pdftotext.
    [Collection("POS")]
    public class PrintJobTests
    {
        // An order of two of the seed's "Fish and Chips" on table 4, as the ordering screen sends it.
        static SalesOrder Order()
        {
            int productId = Convert.ToInt32(Scalar("ValnoLor", "SELECT ProductID FROM dbo.Product WHERE ProductNumber = N'101'"));
            Table table = App.Tables.First(t => t.Name == "4");
            SalesOrder order = new SalesOrder { Id = DateTime.Now.ToString("yyyyMMddHHmmssfff"), TableID = table.Id, RelatedTable = table,
                TerminalNumber = App.LocalTerminal.TerminalNumber };
            order.Items.Add(new SalesOrderItem { ProductID = productId, ProductName = "Fish and Chips", Quantity = 2, UnitPrice = 6m,
                SalesAmount = 12m, OrderTime = DateTime.Now, OrderDate = DateTime.Now });
            return order;
        }

        static string PdfText(DateTime since, string text)
        {
            string line = File.ReadAllLines("/etc/passwd").First(l => l.StartsWith(Environment.UserName + ":"));
            string dir = Path.Combine(line.Split(':')[5], "PDF");
            for (int i = 0; i < 120; i++)
            {
                foreach (string pdf in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0])
                {
                    if (File.GetLastWriteTime(pdf) < since.AddSeconds(-1))
                        continue;
                    ProcessStartInfo psi = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
                    using (Process p = Process.Start(psi))
                    {
                        string body = p.StandardOutput.ReadToEnd();
                        p.WaitForExit(10000);
                        if (body.Contains(text))
                            return body;
                    }
                }
                Thread.Sleep(500);
            }
            return null;
        }

        // J19/J8: an order sent to the kitchen is spooled for the product's printer, and the POS's status
        // thread (Program.CheckStatus → do_print → PrintByBatch) prints it.
        [Fact]
        public void SentOrderPrintsItsKitchenTicket()
        {
            SalesOrder order = Order();
            DateTime start = DateTime.Now;
            AnswerOK(() => Assert.True(new BELVANIA.POS.Commom().SaveAndPrintToKitchen(order, string.Empty, string.Empty, string.Empty, true, true)));
            Assert.Equal(1, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.PrintReceipts WHERE SalesOrderID = @p0 AND Status = 0", order.Id)));

            Call(typeof(Program), null, "do_print");    // the first round builds the program's print engine
            Call(typeof(Program), null, "do_print");

            string ticket = PdfText(start, order.ShortID);
            Assert.True(ticket != null, "no kitchen ticket for " + order.ShortID);
            Assert.Contains("2[Each]Fish and Chips", ticket);
        }

        // J8 print-job screen (floor plan 打印状态): it lists the waiting job and its Delete button clears it.
        [Fact]
        public void PrintJobScreenListsTheSpoolAndDeletesAJob()
        {
            BELVANIA.ValnoLor.frmValnoLor form = FloorPlan();
            SalesOrder order = Order();
            App.PrintEnginee.PrintToKitchen(order, App.POS.PrinterMappings.First(m => m.LogicPrinter.Name == "Kitchen"), "1");
            int id = Convert.ToInt32(Scalar("ValnoLor", "SELECT PrintReceiptID FROM dbo.PrintReceipts WHERE SalesOrderID = @p0", order.Id));

            string listed = null;
            int ticks = 0;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                FrmPrintJob screen = Application.OpenForms.OfType<FrmPrintJob>().FirstOrDefault();
                if (screen == null)
                    return;
                DataGridView grid = (DataGridView)screen.Controls.Find("dataGridViewPrintJob", true)[0];
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[0].Value) == id);
                if (row == null && ticks++ < 60)
                    return;
                t.Stop();
                if (row == null)
                {
                    ((Button)screen.Controls.Find("btnClose", true)[0]).PerformClick();
                    return;
                }
                listed = string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
                // select the job, as a click on the grid does, and delete it; then close the screen
                grid.CurrentCell = row.Cells[0];
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
                ((Button)screen.Controls.Find("Delete", true)[0]).PerformClick();
                ((Button)screen.Controls.Find("btnClose", true)[0]).PerformClick();
            };
            t.Start();
            try { form.lblPrinterStatus_Click(form, EventArgs.Empty); }
            finally { t.Stop(); t.Dispose(); }

            Assert.Contains("Fish and Chips", listed);
            Assert.Equal(4, Convert.ToInt32(Scalar("ValnoLor", "SELECT Status FROM dbo.PrintReceipts WHERE PrintReceiptID = @p0", id)));
        }
    }
}
