using System;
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
        // form goes on while the steps after it run; the POS's OK messages are answered.
        public static void Steps(Action start, params (string form, Action<Form> act)[] steps)
        {
            int next = 0;
            Exception failed = null;
            DateTime since = DateTime.Now;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (failed != null) { if (top != null) top.DialogResult = DialogResult.Cancel; return; }   // a failed step closes the job's forms
                if (top is InfoForm && (next >= steps.Length || steps[next].form != "InfoForm")) { top.DialogResult = DialogResult.OK; return; }
                if (top == null || next >= steps.Length || top.GetType().Name != steps[next].form)
                {
                    if (next < steps.Length && DateTime.Now > since.AddSeconds(30)) failed = new TimeoutException("no " + steps[next].form + ", " + top?.GetType().Name + " shows");
                    return;
                }
                since = DateTime.Now;
                Action<Form> act = steps[next++].act;
                int step = next;
                top.BeginInvoke(new Action(() => { try { act(top); } catch (NotYet) { next = step - 1; } catch (Exception ex) { failed = failed ?? ex; } }));    // after this tick: the next forms open in the act
            };
            t.Start();
            try { start(); }
            finally { t.Stop(); t.Dispose(); }
            if (failed != null) throw new Exception("step " + next + " failed", failed);
            Assert.Equal(steps.Length, next);
        }

        // Thrown by a step whose form is not ready yet (its timer still working): the step runs again on the next tick.
        public class NotYet : Exception { }

        public static void Manage(string func)
        {
            ManagePanel panel = new ManagePanel(FloorPlan());
            Call(typeof(ManagePanel), panel, "DoFunc", func);
            panel.Dispose();
        }

        public static void Press(Control f, string button) { Field<Button>(f, button).PerformClick(); }
        public static void Type(Form f, string box, string text) { Field<Control>(f, box).Text = text; }

        // J56: panel 顾客 → new customer (name, phone), found by phone, edited, given a car and a preference.
        [Fact]
        public void AddsFindsAndEditsACustomer()
        {
            string phone = "139" + DateTime.Now.ToString("HHmmssff");
            Steps(() => Manage("customer"),
                ("FrmCustomerList", f => Press(f, "btnNew")),
                ("FrmCustomerDetail", f => { Type(f, "tFirstName", "Zhang"); Type(f, "tPhone", phone); Press(f, "btnOK"); }),
                ("FrmCustomerList", f => Field<BELVANIA.Forms.FromKeyBoard>(f, "fromKeyBoard1").KeyValue = phone),
                ("FrmCustomerList", f =>
                {
                    DataGridView grid = Field<DataGridView>(f, "dataGridViewGuest");
                    if (grid.Rows.Count != 1) throw new NotYet();    // the list's timer takes up the key word
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    Call(f.GetType(), f, "dataGridViewGuest_Click", grid, EventArgs.Empty);
                    Press(f, "btnDetail");
                }),
                ("FrmCustomerDetail", f => { Type(f, "tFirstName", "Zhang Wei"); Press(f, "btnCar"); }),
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

        // J61: panel 服务 → new complaint: a type, its reason, a comment, saved.
        [Fact]
        public void RecordsAServiceComplaint()
        {
            // The complaint types, reasons and statuses are kept by the console (frmQOSType).
            Scalar("IntelliConsole", "IF NOT EXISTS (SELECT * FROM dbo.QualityOfServiceType) BEGIN INSERT INTO dbo.QualityOfServiceType (QualityOfServiceTypeName) VALUES (N'Food'); INSERT INTO dbo.QualityOfServiceOptional (QualityOfServiceTypeID, QualityOfServiceOptionalName) VALUES (SCOPE_IDENTITY(), N'Cold dish'); INSERT INTO dbo.QualityOfServiceStatus (QualityOfServiceStatusName, Color, FlagDefault) VALUES (N'Open', N'Red', 1) END");
            string comment = "late " + DateTime.Now.Ticks;
            Steps(() => Manage("service"),
                ("FrmQualityOfServiceMgt", f => Press(f, "btnNew")),
                ("QualityOfServiceAdd", f =>
                {
                    Field<GroupBox>(f, "gbType").Controls.OfType<Button>().First().PerformClick();
                    Field<GroupBox>(f, "gbSelect").Controls.OfType<Button>().First().PerformClick();
                    Type(f, "txtOtherReason", comment);
                    Press(f, "btnOk");
                }),
                ("FrmQualityOfServiceMgt", f => Press(f, "btnCancel")));
            Assert.Equal("Cold dish", Scalar("IntelliConsole", "SELECT q.Message FROM dbo.QualityOfService q JOIN dbo.QualityOfServiceComment c ON c.QualityOfServiceID = q.QualityOfServiceID WHERE c.Comment = @p0", comment));
        }

        // §9 expenses: panel 费用 → a new expense type and item, today's amount typed into the week grid.
        [Fact]
        public void RecordsAnExpense()
        {
            string item = "Gas" + DateTime.Now.Ticks % 100000;
            Steps(() => Manage("expenses"),
                ("FrmExpenses", f => Press(f, "btnTypeAdd")),
                ("FrmExpType", f => { Type(f, "tName", "Utilities"); Press(f, "btnOK"); }),
                ("FrmExpenses", f =>
                {
                    DataGridView types = Field<DataGridView>(f, "dgvType");
                    types.CurrentCell = types.Rows.Cast<DataGridViewRow>().First(r => "Utilities".Equals(r.Cells[0].Value)).Cells[0];
                    Press(f, "btnItemAdd");
                }),
                ("FrmExpItem", f => { Type(f, "tName", item); Field<ComboBox>(f, "cmbType").Text = "Utilities"; Press(f, "btnOK"); }),
                ("FrmExpenses", f =>
                {
                    DataGridView detail = Field<DataGridView>(f, "dgv_detail");
                    detail.Rows.Cast<DataGridViewRow>().First(r => item.Equals(r.Cells[0].Value)).Cells[7].Value = "120";
                    Press(f, "btnClose");
                }));
            Assert.Equal(120m, Scalar("IntelliConsole", "SELECT d.Amount FROM dbo.ExpensesDetail d JOIN dbo.ExpensesItem i ON i.ExpensesItemID = d.ExpensesItemID WHERE i.ItemName = @p0 AND d.ExpensesDate = @p1", item, DateTime.Today));
        }
    }
}
