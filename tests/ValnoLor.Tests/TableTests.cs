using System;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class TableTests
    {
        static IntelliButton Table(frmValnoLor form, string name)
        {
            return form.pnlFloorPlan.Controls.OfType<IntelliButton>().First(b => b.Tag is Table && ((Table)b.Tag).Name == name);
        }

        static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            Pump(300);
        }

        // J19: a double click on a free table opens the ordering screen for it (closed again here, as
        // leaving the screen without ordering).
        [Fact]
        public void OpensATable()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton table = Table(form, "3");
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = @p0", ((Table)table.Tag).Id);   // a free table, also on a rerun
            App.MultipleEngine.UDP.IsRefresh = true;
            Pump(1500);
            string opened = null;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        if (f.GetType().Name.StartsWith("POSForm")) opened = f.GetType().Name + " " + App.CurrentTable?.Name;
                        f.DialogResult = DialogResult.Cancel;
                        break;
                    }
            };
            t.Start();
            try
            {
                Click(table);
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(table, new object[] { EventArgs.Empty });
                Pump(1000);
            }
            finally { t.Stop(); t.Dispose(); }
            Assert.Equal("POSForm2 3", opened);
        }

        // J26: 拼台 on the toolbar, then the main table and the table to join; the joined table is saved
        // as Associate with the main table's id. Selecting it and pressing 拼台 again breaks the join.
        [Fact]
        public void JoinsTwoTablesAndBreaksTheJoin()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton main = Table(form, "1"), joined = Table(form, "2");
            Button associate = Field<Button>(form, "btnAssociate");
            associate.PerformClick();
            Pump(300);
            Click(main);
            Click(joined);
            Assert.Equal(TableStaus.Associate, joined.Status);
            Assert.Equal(((Table)main.Tag).Id, joined.AssoniatiolID);
            Assert.Contains(((Table)joined.Tag).Id, ((Table)main.Tag).TableAssociation);

            form.intelliObject.CurrentSelectTable = joined;
            associate.PerformClick();
            Pump(300);
            Assert.DoesNotContain(((Table)joined.Tag).Id, ((Table)main.Tag).TableAssociation);
        }
    }
}
