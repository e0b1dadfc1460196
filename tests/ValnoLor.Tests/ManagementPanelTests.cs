using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // §9: the management panel's entries, run through its dispatch (DoFunc) as its buttons run them,
    // after btn_Managment_Click let the administrator in (ManageUser).
    [Collection("POS")]
    public class ManagementPanelTests
    {
        // Runs an entry; each modal form it opens is handed to answer (which closes it).
        static void Run(frmValnoLor form, string entry, Action<Form> answer)
        {
            form.ManageUser = App.CurrentUser;
            var seen = new HashSet<Form>();
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal && f.Visible && seen.Add(f)) { answer(f); break; }
            };
            t.Start();
            try
            {
                using (var panel = new ManagePanel(form))
                    Call(typeof(ManagePanel), panel, "DoFunc", entry);
            }
            finally { t.Stop(); t.Dispose(); }
        }

        // Each entry that opens a form opens its own (closed again unused).
        [Fact]
        public void EachEntryOpensItsForm()
        {
            frmValnoLor form = FloorPlan();
            var entries = new Dictionary<string, string>
            {
                { "checkmgmt", "FormCheckQuery" }, { "soldout", "FrmSetSoldOut" }, { "modifytime", "ModifyClock" },
                { "sms", "frmSms" }, { "server", "Servers" }, { "service", "FrmQualityOfServiceMgt" },
                { "customer", "FrmCustomerList" }, { "resetpwd", "ResetPassWord" },
                { "expenses", "FrmExpenses" }, { "reopencheck", "FrmRecently" }, { "undocancel", "FrmCancelled" },
                { "uncheck", "FrmUnCheck" }, { "orderlayout", "FrmOrderLayout" }, { "printerconfig", "FrmPrintJob" },
                { "register", "FrmRegister" }, { "party", "FrmPartyList" },
            };
            var opened = new List<string>();
            foreach (string entry in entries.Keys)
            {
                string first = null;
                try { Run(form, entry, f => { if (first == null) first = f.GetType().Name; f.Close(); }); }
                catch (Exception e) { first += " " + (e.InnerException ?? e).GetType().Name + " " + (e.InnerException ?? e).StackTrace.Split('\n')[0]; }
                opened.Add(entry + ":" + first);
            }
            Assert.True(entries.Select(e => e.Key + ":" + e.Value).SequenceEqual(opened), string.Join("\n", opened));
        }

        // soldout: the selected product is marked sold out on the POS, and pressed again, on sale again.
        [Fact]
        public void SoldOutMarksTheSelectedProduct()
        {
            frmValnoLor form = FloorPlan();
            int product = 0;
            bool marked = false, cleared = false;
            Run(form, "soldout", f =>
            {
                var grid = Field<DataGridView>(f, "dgv");
                Button button = Field<Button>(f, "btnSoldOut");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((Product)r.Tag).Name == "Fish and Chips");    // no modifiers to ask about
                grid.CurrentCell = row.Cells[0];
                product = ((Product)row.Tag).Id;
                button.PerformClick();
                marked = new Product().GetSlodOut().Contains(product);
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((Product)r.Tag).Id == product).Cells[0];
                button.PerformClick();
                cleared = !new Product().GetSlodOut().Contains(product);
                f.Close();
            });
            Assert.NotEqual(0, product);
            Assert.True(marked);
            Assert.True(cleared);
        }

        // checkmgmt: today's checks are listed, the table's new order among them.
        [Fact]
        public void CheckManagementListsTodaysChecks()
        {
            frmValnoLor form = FloorPlan();
            Table table = App.Tables.First(t => t.Name == "4");
            App.OrderDispatchMode = DispatchMode.TableService;
            SalesOrder order = App.AppPos.SalesOrderCreate(table);
            Assert.True(App.AppPos.SalesOrderSave(order));
            var listed = new List<string>();
            Run(form, "checkmgmt", f =>
            {
                foreach (DataGridViewRow row in Field<DataGridView>(f, "dgv").Rows) listed.Add(row.Tag as string);
                f.Close();
            });
            Assert.Contains(order.Id, listed);
        }

        // unlocktable: a table left locked in Ordering (a terminal gone while ordering) is confirmed
        // and put back to dining (ItemPrinted), its order unlocked.
        [Fact]
        public void UnlockTableReleasesALockedTable()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton button = form.pnlFloorPlan.Controls.OfType<IntelliButton>().First(b => b.Tag is Table && ((Table)b.Tag).Name == "4");
            Table table = (Table)button.Tag;
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = @p0", table.Id);
            App.OrderDispatchMode = DispatchMode.TableService;
            SalesOrder order = App.AppPos.SalesOrderCreate(table);
            Assert.True(App.AppPos.SalesOrderSave(order));
            App.AppPos.SaveTableStatus(table, TableStaus.Ordering, order.Id);
            form.intelliObject.CurrentSelectTable = button;
            Run(form, "unlocktable", f => f.DialogResult = DialogResult.OK);
            Assert.Equal((int)TableStaus.ItemPrinted, Convert.ToInt32(Scalar("ValnoLor", "SELECT TableStausID FROM dbo.UsedTable WHERE TableID = @p0", table.Id)));
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = @p0", table.Id);
        }
    }
}
