using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.Touch;

namespace ValnoLor.Tests
{
    // The management panel's entries, opened from the floor plan's Management key and touched there.
    [Collection("POS")]
    public class ManagementPanelTests
    {
        // Each entry that opens a form opens its own (left again unused).
        [Fact]
        public void EachEntryOpensItsForm()
        {
            var entries = new (string group, string entry, string form)[]
            {
                ("Order", "CheckMgmt", "FormCheckQuery"), ("Order", "ReopenCheck", "FrmRecently"), ("Order", "UndoCancel", "FrmCancelled"),
                ("Order", "UnCheck", "FrmUnCheck"), ("Order", "Party", "FrmPartyList"),
                ("Manage", "Customer", "FrmCustomerList"), ("Manage", "ModifyTime", "ModifyClock"), ("Manage", "Service", "FrmQualityOfServiceMgt"),
                ("Manage", "Server", "Servers"), ("Manage", "SoldOut", "FrmSetSoldOut"), ("Manage", "Sms", "frmSms"), ("Manage", "ResetPwd", "ResetPassWord"),
                ("Cash", "Expenses", "FrmExpenses"),
                ("System", "PrinterConfig", "FrmPrintJob"), ("System", "OrderLayout", "FrmOrderLayout"), ("System", "Register", "FrmRegister"),
            };
            var opened = new List<string>();
            string first = null;
            frmValnoLor floor = Floor();
            Answering(() => Press(floor, "btn_Managment"), f =>
            {
                if (f is BELVANIA.Forms.FrmOperationAuth) Authorise(f);
                else if (f is ManagePanel)
                {
                    foreach (var e in entries)
                    {
                        Control menu = f.Controls.Find("btn" + e.group, true).First();
                        if (menu.Enabled) UserInput.Click(menu);
                        first = null;
                        UserInput.Click(f.Controls.Find("btn" + e.entry, true).First());
                        opened.Add(e.entry + ":" + first);
                    }
                    Press(f, "btnClose");
                }
                else
                {
                    if (first == null) first = f.GetType().Name;
                    f.Close();    // left unused, as the window manager's close box does
                }
            });
            Assert.True(entries.Select(e => e.entry + ":" + e.form).SequenceEqual(opened), string.Join("\n", opened));
        }

        // soldout: the selected product is marked sold out on the POS, and pressed again, on sale again.
        [Fact]
        public void SoldOutMarksTheSelectedProduct()
        {
            int product = 0;
            bool marked = false, cleared = false;
            Panel("Manage", "SoldOut", f =>
            {
                if (!(f is FrmSetSoldOut)) { OK(f); return; }
                var grid = Field<DataGridView>(f, "dgv");
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => ((Product)r.Tag).Name == "Fish and Chips").Index;    // no modifiers to ask about
                product = ((Product)grid.Rows[row].Tag).Id;
                Cell(grid, row, 0);
                Press(f, "btnSoldOut");
                marked = new Product().GetSlodOut().Contains(product);
                Cell(grid, grid.Rows.Cast<DataGridViewRow>().First(r => ((Product)r.Tag).Id == product).Index, 0);
                Press(f, "btnSoldOut");
                cleared = !new Product().GetSlodOut().Contains(product);
                Press(f, "btnClose");
            });
            Assert.NotEqual(0, product);
            Assert.True(marked);
            Assert.True(cleared);
        }

        // checkmgmt: today's checks are listed, the table's sent order among them.
        [Fact]
        public void CheckManagementListsTodaysChecks()
        {
            string order = Send("4");
            var listed = new List<string>();
            Panel("Order", "CheckMgmt", f =>
            {
                if (!(f is FormCheckQuery)) { OK(f); return; }
                foreach (DataGridViewRow row in Field<DataGridView>(f, "dgv").Rows) listed.Add(row.Tag as string);
                Press(f, "btnClose");
            });
            Assert.Contains(order, listed);
        }

        // unlocktable: a table left locked in Ordering (a terminal gone while ordering) is selected, confirmed and
        // put back to dining (ItemPrinted), its order unlocked.
        [Fact]
        public void UnlockTableReleasesALockedTable()
        {
            string order = Send("4");
            Table table = App.Tables.First(t => t.Name == "4");
            App.AppPos.SaveTableStatus(table, TableStaus.Ordering, order);    // the terminal that held it went away
            frmValnoLor floor = Floor();
            App.MultipleEngine.UDP.IsRefresh = true;
            Pump(1500);
            Answering(() => UserInput.Click(Table(floor, "4")), f => Press(f, "btnCancel"));    // "being ordered on another terminal": not from here
            Panel("Order", "UnlockTable", OK);
            Assert.Equal((int)TableStaus.ItemPrinted, Convert.ToInt32(Scalar("ValnoLor", "SELECT TableStausID FROM dbo.UsedTable WHERE TableID = @p0", table.Id)));
            Clear("4");
        }
    }
}
