using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;
using Timer = System.Windows.Forms.Timer;

namespace ValnoLor.Tests
{
    // Touches on the floor plan and the dialogs its jobs open, each a real click (UserInput).
    public static class Touch
    {
        // Clicks the control held in the form's field.
        public static void Press(Control form, string field) { UserInput.Click(Field<Control>(form, field)); }

        // Clicks the visible button (or label) under root that shows the caption.
        public static void Caption(Control root, string text)
        {
            UserInput.Click(OrderingTests.All(root).First(c => (c is ButtonBase || c is Label) && c.Visible && c.Text == text));
        }

        // Clicks into the text box of the field and types the text.
        public static void Type(Control form, string field, string text)
        {
            Control box = Field<Control>(form, field);
            UserInput.Click(box);
            if (box is TextBox) ((TextBox)box).SelectAll();
            UserInput.Type(text);
            Pump(150);    // boxes that check their input do it a moment after the last key
        }

        // Clicks a cell of a grid at the cell's centre, after the checks UserInput makes for the grid (the
        // cell must lie in the grid's visible area).
        public static void Cell(DataGridView grid, int row, int column)
        {
            UserInput.Reachable(grid);
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            Assert.True(cell.Width > 0 && cell.Height > 0 && grid.ClientRectangle.Contains(cell), "cell " + row + "," + column + " is not shown");
            Point p = grid.PointToScreen(new Point(cell.Left + cell.Width / 2, cell.Top + cell.Height / 2));
            bool clicked = false;
            DataGridViewCellEventHandler h = (s, e) => clicked |= e.RowIndex == row;
            grid.CellClick += h;
            try
            {
                using (Process x = Process.Start(new ProcessStartInfo("xdotool", "mousemove --sync " + (p.X == 0 ? 1 : 0) + " 0 mousemove --sync " + p.X + " " + p.Y + " click 1") { UseShellExecute = false }))
                {
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while ((!x.HasExited || !clicked) && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
                }
            }
            finally { grid.CellClick -= h; }
            Assert.True(clicked, "the grid's row " + row + " did not receive the click");
            Pump(200);
        }

        // Runs press while a timer hands each modal form it opens, once each and topmost first, to answer
        // (run from the form's own message loop, so a dialog it opens is answered too). A failing answer
        // cancels the forms still open and fails the call.
        public static void Answering(Action press, Action<Form> answer)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>().Where(f => f.Modal));    // open before the press
            Exception failed = null;
            laterFailed = null;
            Timer t = new Timer { Interval = 250 };
            t.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null) return;
                if ((failed ?? laterFailed) != null) { top.DialogResult = DialogResult.Cancel; return; }
                if (!seen.Add(top)) return;
                top.BeginInvoke(new Action(() =>
                {
                    try { Pump(200); answer(top); }
                    catch (Exception ex)
                    {
                        failed = failed ?? new Exception("answering " + top.GetType().Name, ex);
                        if (!top.IsDisposed) top.DialogResult = DialogResult.Cancel;
                    }
                }));
            };
            t.Start();
            try { press(); Pump(300); }
            finally { t.Stop(); t.Dispose(); }
            if ((failed ?? laterFailed) != null) throw failed ?? laterFailed;
        }

        static Exception laterFailed;

        // For an answer: runs act from a timer once ready holds (or after 30 s), not from the answer itself, which may
        // come while the form's Load still pumps, before the form is ready. What act throws fails Answering.
        public static void Later(Func<bool> ready, Action act)
        {
            var wait = new Timer { Interval = 250 };
            int ticks = 0;
            wait.Tick += (s, e) =>
            {
                if (!ready() && ++ticks < 120) return;
                wait.Dispose();
                try { act(); }
                catch (Exception ex) { laterFailed = laterFailed ?? ex; }
            };
            wait.Start();
        }

        // The confirm and message dialogs' OK.
        public static void OK(Form f) { Press(f, "btnOK"); }

        // The authorisation dialog: the password on its keys, then OK.
        public static void Authorise(Form f)
        {
            foreach (string key in new[] { "1", "2", "3", "4" }) Caption(f, key);
            Pump(500);    // the card box takes its input a moment after the last key
            Press(f, "btnOK");
        }

        public static IntelliButton Table(frmValnoLor floor, string name)
        {
            return floor.pnlFloorPlan.Controls.OfType<IntelliButton>().First(b => b.Tag is Table && ((Table)b.Tag).Name == name);
        }

        // The floor plan as the tests use it: the terminal set to stay on it (ExitFloorPlanTime 0, which the
        // setting allows), since the pauses between a test's steps are no user's idle time; made again when the
        // idle return to the login closed it.
        public static frmValnoLor Floor()
        {
            App.ExitFloorPlanTime = 0;
            if (Program.FrmMain != null && Program.FrmMain.IsDisposed) Program.FrmMain = null;
            frmValnoLor floor;
            if (Program.FrmMain != null && Program.FrmMain.Visible)
            {
                floor = Program.FrmMain;    // the administrator logged in, as FloorPlan leaves it (without its wait)
                App.CurrentUser = App.ServerUser = User.GetUserByEmployeeNumber("1");
                App.GetPermissionInfo(App.CurrentUser);
            }
            else floor = FloorPlan();
            floor.ExitFloorPlanStayDateTime = 0;
            return floor;
        }

        // Selects a table on the floor plan with a click (after the status refresh has shown its record).
        public static frmValnoLor Select(string name)
        {
            frmValnoLor floor = Floor();
            App.MultipleEngine.UDP.IsRefresh = true;
            Pump(800);    // the status refresh shows the table's record
            UserInput.Click(Table(floor, name));
            return floor;
        }

        // A free table, also on a rerun: its records and open orders gone on both databases (the terminal's and
        // the console's, whose open orders the status loop seats again).
        public static void Clear(string table)
        {
            int id = App.Tables.First(t => t.Name == table).Id;
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                Scalar(db, "DELETE FROM dbo.UsedTable WHERE TableID = @p0; UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID = @p0 AND FlagOrderSettled = 0", id);
            App.MultipleEngine.UDP.IsRefresh = true;
            Pump(800);
        }

        // Today's take-out tickets moved to yesterday on both databases, so that the next ticket is number 1; the
        // action returned moves them back.
        public static Action FirstTicket()
        {
            Dictionary<string, object> last = new[] { "ValnoLor", "IntelliConsole" }.ToDictionary(db => db, db => Scalar(db, "SELECT ISNULL(MAX(TakeOutID), 0) FROM dbo.TakeOut; UPDATE dbo.TakeOut SET OrderTime = DATEADD(day, -1, OrderTime) WHERE DATEDIFF(day, OrderTime, GETDATE()) = 0"));
            return () => { foreach (KeyValuePair<string, object> db in last) Scalar(db.Key, "UPDATE dbo.TakeOut SET OrderTime = DATEADD(day, 1, OrderTime) WHERE TakeOutID <= @p0 AND DATEDIFF(day, OrderTime, GETDATE()) = 1", db.Value); };
        }

        // Orders the products on the table's ordering screen and sends them to the kitchen, as a waiter does;
        // returns the order's id. (A second try when the screen did not open: the floor plan now and then lets
        // the first touches after a dialog go by.)
        public static string Send(string table, params string[] products)
        {
            for (int attempt = 1; ; attempt++)
            {
                Clear(table);
                string id = null;
                try
                {
                    OrderingTests.OnTable(table, screen =>
                    {
                        OrderingTests.Touch(screen, "Mains");
                        foreach (string product in products.Length > 0 ? products : new[] { "Fish and Chips" }) OrderingTests.Touch(screen, product);
                        id = Field<SalesOrder>(screen, "_CurrentSalesOrder").Id;
                        OrderingTests.Press(screen, "btnSendOrder");
                    });
                    return id;
                }
                catch (Exception e) when (attempt < 2 && id == null && e.Message.Contains("did not open")) { Pump(1000); }
            }
        }

        // An entry of the management panel: the floor plan's Management key, the password, the entry's group
        // and the entry; the forms the entry opens go to answer, and the panel is closed after it.
        public static void Panel(string group, string entry, Action<Form> answer)
        {
            frmValnoLor floor = Floor();
            Answering(() => Press(floor, "btn_Managment"), f =>
            {
                if (f is BELVANIA.Forms.FrmOperationAuth) Authorise(f);
                else if (f is ManagePanel)
                {
                    Control menu = f.Controls.Find("btn" + group, true).First();
                    if (menu.Enabled) UserInput.Click(menu);    // the group shown first is disabled
                    UserInput.Click(f.Controls.Find("btn" + entry, true).First());
                    if (!f.IsDisposed && f.Visible) Press(f, "btnClose");
                }
                else answer(f);
            });
        }

        // The terminal opened for the day (checkout needs it): the panel's Open CashDrawer with 100 in the drawer.
        public static void DayOpen()
        {
            Floor();
            if (!App.LocalTerminal.FlagOpening) Panel("Cash", "OpenCloseCashDrawer", f => { Type(f, "tAmount", "100"); Press(f, "btnOpen"); });
        }

        // The table's order checked out from the floor plan, the whole balance in cash (the Exact key).
        public static void PayAtTable(string table)
        {
            frmValnoLor floor = Select(table);
            Answering(() => Press(floor, "btnCheckOut"), f =>
            {
                if (f is BELVANIA.Forms.frmCheckOut) { Press(f, "btnExact"); Caption(Field<GroupBox>(f, "gbPayType"), "Cash"); }
                else OK(f);
            });
            ClearTable(table);
        }

        // A paid table cleared with the floor plan's Clear Table key, as the cashier leaves it (a paid table whose
        // record is only deleted keeps showing as paid, and a later move to it would merge).
        public static void ClearTable(string table)
        {
            frmValnoLor floor = Select(table);
            Answering(() => Press(floor, "btnClearTable"), OK);
        }

        // The check-out pictures (the order list's cost centres, the tender keys) beside the program the tests
        // run in, xunit's runner (Application.StartupPath), as the build puts them beside ValnoLor.exe: the
        // order list's grid cannot paint a row without its picture.
        public static void Pictures()
        {
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Image", "CheckOutButton");
            string to = Path.Combine(Application.StartupPath, "Image", "CheckOutButton");
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        }

        // A label shown with its whole text inside it (Mono draws no line of a label that its size cannot hold whole).
        public static bool Fits(Label label)
        {
            Size size = TextRenderer.MeasureText(label.Text, label.Font);
            return label.Visible && size.Width <= label.ClientSize.Width && size.Height <= label.ClientSize.Height;
        }

        // The text of a PDF the CUPS printer wrote since the time that holds all the texts (pdftotext), or null.
        public static string Pdf(DateTime since, params string[] texts)
        {
            string line = File.ReadAllLines("/etc/passwd").First(l => l.StartsWith(Environment.UserName + ":"));
            string dir = Path.Combine(line.Split(':')[5], "PDF");
            for (int i = 0; i < 60; i++)
            {
                foreach (string pdf in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0])
                {
                    if (File.GetLastWriteTime(pdf) < since.AddSeconds(-1)) continue;
                    var psi = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
                    using (Process p = Process.Start(psi))
                    {
                        string body = p.StandardOutput.ReadToEnd();
                        p.WaitForExit(10000);
                        if (texts.All(body.Contains)) return body;
                    }
                }
                Pump(500);
            }
            return null;
        }
    }
}
