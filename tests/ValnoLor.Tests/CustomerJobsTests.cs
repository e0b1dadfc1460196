using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class CustomerJobsTests
    {
        // Runs a job that opens modal forms and acts on each in turn as a user does: a step waits for
        // the modal form of its type (the newest one open) and acts on it; an act that opens the next
        // form goes on while the steps after it run, and a form is acted on again only once its last act
        // has ended (then the dialog it opened has gone from the screen); the POS's OK messages are
        // answered with their OK key.
        public static void Steps(Action start, params (string form, Action<Form> act)[] steps)
        {
            int next = 0;
            Exception failed = null;
            DateTime since = DateTime.Now;
            var acting = new List<Form>();
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (failed != null) { if (top != null) top.DialogResult = DialogResult.Cancel; return; }   // a failed step closes the job's forms
                if (top == null || acting.Contains(top)) return;
                Action<Form> act;
                int step = -1;
                if (top is InfoForm && (next >= steps.Length || steps[next].form != "InfoForm")) act = f => Press(f, "btnOK");
                else if (next >= steps.Length || top.GetType().Name != steps[next].form)
                {
                    if (next < steps.Length && DateTime.Now > since.AddSeconds(30)) failed = new TimeoutException("no " + steps[next].form + ", " + top.GetType().Name + " shows");
                    return;
                }
                else { act = steps[next++].act; step = next; }
                since = DateTime.Now;
                acting.Add(top);
                top.BeginInvoke(new Action(() =>    // after this tick: the next forms open in the act
                {
                    try { act(top); }
                    catch (NotYet) { next = step - 1; }
                    catch (Exception ex) { failed = failed ?? ex; }
                    finally { acting.Remove(top); }
                }));
            };
            t.Start();
            try { start(); }
            finally { t.Stop(); t.Dispose(); }
            if (failed != null) throw new Exception("step " + next + " failed", failed);
            Assert.Equal(steps.Length, next);
        }

        // Thrown by a step whose form is not ready yet (its timer still working): the step runs again on the next tick.
        public class NotYet : Exception { }

        // A management panel entry run through its dispatch.
        public static void Manage(string func)
        {
            ManagePanel panel = new ManagePanel(FloorPlan());
            Call(typeof(ManagePanel), panel, "DoFunc", func);
            panel.Dispose();
        }

        // The floor plan's Management key, the manager's password on the authorisation pad, then the panel's menu
        // and function (by their captions); the job's steps follow, and the panel is closed after them.
        public static void Manage(string menu, string function, params (string form, Action<Form> act)[] job)
        {
            var steps = new List<(string, Action<Form>)>
            {
                ("FrmOperationAuth", f => { foreach (char key in "1234") Touch(Field<Control>(f, "numberKeyboard1"), key.ToString()); }),
                ("FrmOperationAuth", f => { if (!Field<Control>(f, "btnOK").Enabled) throw new NotYet(); Press(f, "btnOK"); }),
                ("ManagePanel", f => { Control m = All(f).First(c => c.Visible && c.Text == menu); if (m.Enabled) Click(m); Touch(f, function); }),    // the open menu shows disabled
            };
            steps.AddRange(job);
            steps.Add(("ManagePanel", f => Press(f, "btnClose")));
            Steps(() => Press(FloorPlan(), "btn_Managment"), steps.ToArray());
        }

        // A click as UserInput gives it. Mono's X driver takes two quick clicks at the same point of two controls
        // (their centres, for controls of one size) for a double click, and a label then raises DoubleClick, not
        // Click (a button still clicks): such a click waits till the double-click time has passed.
        public static void Click(Control c)
        {
            Point at = new Point(c.ClientSize.Width / 2, c.ClientSize.Height / 2);
            if (!(c is ButtonBase)) AfterLastClick(at);
            UserInput.Click(c);
            lastAt = at;
            lastClick = DateTime.Now;
        }

        static DateTime lastClick;
        static Point lastAt;

        static void AfterLastClick(Point at)
        {
            double wait = SystemInformation.DoubleClickTime + 50 - (DateTime.Now - lastClick).TotalMilliseconds;
            if (at == lastAt && wait > 0) Pump((int)wait);
        }

        // Touches a control of the form, found by its field name, as a user does.
        public static void Press(Control f, string control) { Click(Field<Control>(f, control)); }

        // Touches the visible control showing the caption.
        public static void Touch(Control root, string caption) { Click(All(root).First(c => c.Visible && c.Text == caption)); }

        // Touches a box and types the text into it.
        public static void Type(Control f, string box, string text) { Press(f, box); UserInput.Type(text); }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        // A touch (button 1; clicks 2 for a double click) or right click (3) at a point of a control (a grid's cell,
        // a calendar's day), or a touch on an item of an open menu: cells, days and menu items are no controls, so
        // UserInput can't take them; the control is checked as UserInput checks one, then the pointer goes to the
        // point as UserInput sends it.
        public static void Click(Control c, Point at, int button = 1, int clicks = 1)
        {
            UserInput.Reachable(c);
            Assert.True(c.ClientRectangle.Contains(at), at + " is not in " + c.Name);
            AfterLastClick(at);
            Send(c.PointToScreen(at), button, clicks);
            lastAt = at;
        }

        public static void Click(DataGridViewCell cell, int button = 1, int clicks = 1)
        {
            Rectangle r = cell.DataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
            Assert.True(r.Width > 0 && r.Height > 0, "the cell is not shown");
            Click(cell.DataGridView, new Point(r.Left + r.Width / 2, r.Top + r.Height / 2), button, clicks);
        }

        public static void Click(ToolStripItem item)
        {
            Assert.True(item.Visible && item.Enabled && item.Owner.Visible, item.Text + " is not shown");
            Rectangle r = item.Owner.RectangleToScreen(item.Bounds);
            Assert.True(Screen.PrimaryScreen.Bounds.Contains(r), item.Text + " at " + r + " is not on the screen");
            AfterLastClick(lastAt);
            Send(new Point(r.Left + r.Width / 2, r.Top + r.Height / 2), 1, 1);
        }

        static void Send(Point p, int button, int clicks)
        {
            using (var x = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool",
                "mousemove --sync " + (p.X == 0 ? 1 : 0) + " 0 mousemove --sync " + p.X + " " + p.Y + " click --repeat " + clicks + " --delay 80 " + button) { UseShellExecute = false }))
                while (!x.HasExited) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
            lastClick = DateTime.Now;
            Pump(300);
        }

        // panel Customer → new customer (name, phone), found by phone, edited, given a car and a preference.
        [Fact]
        public void AddsFindsAndEditsACustomer()
        {
            string phone = "139" + DateTime.Now.ToString("HHmmssff");
            Manage("Manage", "Customer",
                ("FrmCustomerList", f => Press(f, "btnNew")),
                ("FrmCustomerDetail", f => { Type(f, "tFirstName", "Zhang"); Type(f, "tPhone", phone); Press(f, "btnOK"); }),
                ("FrmCustomerList", f => Type(Field<Control>(f, "fromKeyBoard1"), "txtValue", phone)),
                ("FrmCustomerList", f =>
                {
                    DataGridView grid = Field<DataGridView>(f, "dataGridViewGuest");
                    if (grid.Rows.Count != 1) throw new NotYet();    // the list's timer takes up the key word
                    Click(grid.Rows[0].Cells[0]);
                    Press(f, "btnDetail");
                }),
                ("FrmCustomerDetail", f => { Press(f, "tFirstName"); UserInput.Key("End"); UserInput.Type(" Wei"); Press(f, "btnCar"); }),
                ("FrmCustomerCar", f => { Type(f, "cmbBrand", "Audi"); Type(f, "tCarNumber", "A12345"); Press(f, "btnAdd"); Press(f, "btnClose"); }),
                ("FrmCustomerDetail", f => Press(f, "btnPreference")),
                ("FrmCustomerPreference", f => { Type(f, "tPreferrnce", "no onion"); Press(f, "btnAdd"); Press(f, "btnCancel"); }),
                ("FrmCustomerDetail", f => Press(f, "btnOK")),
                ("FrmCustomerList", f => Press(f, "btnClose")));
            object id = Scalar("IntelliConsole", "SELECT ID FROM dbo.Customer WHERE Mobile = @p0 AND FirstName = 'Zhang Wei'", phone);
            Assert.NotNull(id);
            Assert.Equal("A12345", Scalar("IntelliConsole", "SELECT c.CarNumber FROM dbo.CustomerCar c WHERE c.CustomerID = @p0", id));
            Assert.Equal("no onion", Scalar("IntelliConsole", "SELECT Preference FROM dbo.CustomerPreference WHERE CustomerID = @p0", id));
        }

        // panel Service → new complaint: a type and its reason (the seed's), a comment, saved.
        [Fact]
        public void RecordsAServiceComplaint()
        {
            string comment = "late " + DateTime.Now.Ticks;
            Manage("Manage", "Service",
                ("FrmQualityOfServiceMgt", f => Press(f, "btnNew")),
                ("QualityOfServiceAdd", f =>
                {
                    Touch(Field<GroupBox>(f, "gbType"), "Food");
                    Touch(Field<GroupBox>(f, "gbSelect"), "Cold dish");
                    Type(f, "txtOtherReason", comment);
                    Press(f, "btnAdd");
                }),
                ("FrmQualityOfServiceMgt", f => Press(f, "btnCancel")));
            Assert.Equal("Cold dish", Scalar("IntelliConsole", "SELECT q.Message FROM dbo.QualityOfService q JOIN dbo.QualityOfServiceComment c ON c.QualityOfServiceID = q.QualityOfServiceID WHERE c.Comment = @p0", comment));
        }

        // panel Party → a new party: its name and time (the time dialog's tiles: tomorrow, 18:30), saved.
        [Fact]
        public void SavesAParty()
        {
            string name = "Party " + DateTime.Now.Ticks % 100000;
            DateTime time = DateTime.Today.AddDays(1).AddHours(18).AddMinutes(30);
            Manage("Orders", "Party",
                ("FrmPartyList", f => Press(f, "btnAdd")),
                ("FrmPartyAdd", f => { Type(f, "tPartyName", name); Press(f, "tDinningTime"); }),
                ("frmPhoneReservationDateTime", f =>
                {
                    Click(Field<GroupBox>(f, "gbDate").Controls.Cast<Control>().First(c => time.Date.Equals(c.Tag)));
                    Touch(Field<GroupBox>(f, "gbHour"), "18");
                    Touch(Field<GroupBox>(f, "gbMinute"), "30");
                    Press(f, "BtnClose");
                }),
                ("FrmPartyAdd", f => Press(f, "btnOK")),
                ("MessageBoxForm", f => Click(All(f).OfType<Button>().First())),
                ("FrmPartyList", f => Press(f, "btnClose")));
            Assert.Equal(time, Scalar("IntelliConsole", "SELECT OrderDateTime FROM dbo.CustomerOrder WHERE OrderName = @p0 AND CustomerOrderType = 1", name));
        }

        // expenses: panel Expenses → a new expense type and item, today's amount typed into the week grid.
        [Fact]
        public void RecordsAnExpense()
        {
            string item = "Gas" + DateTime.Now.Ticks % 100000;
            Manage("Cash", "Expenses",
                ("FrmExpenses", f => Press(f, "btnTypeAdd")),
                ("FrmExpType", f => { Type(f, "tName", "Utilities"); Press(f, "btnOK"); }),
                ("FrmExpenses", f =>
                {
                    DataGridView types = Field<DataGridView>(f, "dgvType");
                    Click(types.Rows.Cast<DataGridViewRow>().First(r => "Utilities".Equals(r.Cells[0].Value)).Cells[0]);
                    Press(f, "btnItemAdd");
                }),
                ("FrmExpItem", f => { Type(f, "tName", item); Press(f, "cmbType"); UserInput.Key("Down", "Return"); Press(f, "btnOK"); }),
                ("FrmExpenses", f =>
                {
                    DataGridView detail = Field<DataGridView>(f, "dgv_detail");
                    Click(detail.Rows.Cast<DataGridViewRow>().First(r => item.Equals(r.Cells[0].Value)).Cells[7], 1, 2);    // a double click edits the cell
                    UserInput.Type("120");
                    UserInput.Key("Return");
                    Press(f, "btnClose");
                }));
            Assert.Equal(120m, Scalar("IntelliConsole", "SELECT d.Amount FROM dbo.ExpensesDetail d JOIN dbo.ExpensesItem i ON i.ExpensesItemID = d.ExpensesItemID WHERE i.ItemName = @p0 AND d.ExpensesDate = @p1", item, DateTime.Today));
        }
    }
}
