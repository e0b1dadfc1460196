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
            UserInput.Click(c);
            Pump(300);
        }

        // A table with an order whose items went to the kitchen (ItemPrinted), as the ordering screen
        // leaves it: the order saved by the POS and the table status saved through the terminal engine.
        static SalesOrder Seat(IntelliButton button)
        {
            Table t = (Table)button.Tag;
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = @p0", t.Id);
            App.OrderDispatchMode = DispatchMode.TableService;
            SalesOrder order = App.AppPos.SalesOrderCreate(t);
            Assert.True(App.AppPos.SalesOrderSave(order));
            App.AppPos.SaveTableStatus(t, TableStaus.ItemPrinted, order.Id);
            return order;
        }

        static void Free(IntelliButton button)
        {
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = @p0", ((Table)button.Tag).Id);
        }

        // An entry of the management panel, as its button runs it after btn_Managment_Click ended a
        // pending move or merge and let the administrator in (ManageUser).
        static void Panel(frmValnoLor form, string entry)
        {
            form.intelliObject.CurrentSelectTable = null;
            form.intelliObject.IsMoveTable = form.intelliObject.IsMergeTable = false;
            form.ManageUser = App.CurrentUser;
            using (var panel = new ManagePanel(form))
                Call(typeof(ManagePanel), panel, "DoFunc", entry);
        }

        static void Refresh()
        {
            App.MultipleEngine.UDP.IsRefresh = true;
            Pump(1500);
        }

        // a double click on a free table opens the ordering screen for it (closed again here, as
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
                UserInput.DoubleClick(table);
                Pump(1000);
            }
            finally { t.Stop(); t.Dispose(); }
            Assert.Equal("POSForm2 3", opened);
        }

        // 拼台 on the toolbar, then the main table and the table to join; the joined table is saved
        // as Associate with the main table's id. Selecting it and pressing 拼台 again breaks the join.
        [Fact]
        public void JoinsTwoTablesAndBreaksTheJoin()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton main = Table(form, "1"), joined = Table(form, "2");
            Free(main);
            Free(joined);
            Refresh();
            Button associate = Field<Button>(form, "btnAssociate");
            Click(associate);
            Pump(300);
            Click(main);
            Click(joined);
            Assert.Equal(TableStaus.Associate, joined.Status);
            Assert.Equal(((Table)main.Tag).Id, joined.AssoniatiolID);
            Assert.Contains(((Table)joined.Tag).Id, ((Table)main.Tag).TableAssociation);

            form.intelliObject.CurrentSelectTable = joined;
            Click(associate);
            Pump(300);
            Assert.DoesNotContain(((Table)joined.Tag).Id, ((Table)main.Tag).TableAssociation);
            if (form.intelliObject.IsAssociate) Click(associate);    // leaves join mode
            Pump(300);
        }
        // 移台 on the toolbar, the table with the order, then a free table, confirmed: the order
        // and the table's record go to the free table and the first table is free.
        [Fact]
        public void MovesAnOrderToAFreeTable()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton from = Table(form, "1"), to = Table(form, "4");
            SalesOrder order = Seat(from);
            Free(to);
            Refresh();
            Click(Field<Button>(form, "btnMoveTable"));
            Pump(300);
            AnswerOK(() => { Click(from); Click(to); });
            Assert.Equal(((Table)to.Tag).Id, Convert.ToInt32(Scalar("ValnoLor", "SELECT TableID FROM dbo.SalesOrder WHERE SalesOrderID = @p0", order.Id)));
            Assert.Equal(order.Id, Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = @p0", ((Table)to.Tag).Id));
            Assert.Null(Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = @p0", ((Table)from.Tag).Id));
        }

        // the management panel's 并台, two tables with an order each, confirmed: one order is
        // left, on the second table, and the first table is free.
        [Fact]
        public void MergesTwoTablesFromTheManagementPanel()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton from = Table(form, "1"), to = Table(form, "2");
            Seat(from);
            SalesOrder kept = Seat(to);
            Refresh();
            Panel(form, "mergetable");
            AnswerOK(() => { Click(from); Click(to); });
            Assert.Null(Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = @p0", ((Table)from.Tag).Id));
            Assert.Equal(kept.Id, Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = @p0", ((Table)to.Tag).Id));
        }

        // a table whose order is paid (as checkout leaves it: the order settled, the table paid but
        // not cleared) is selected and 清台 confirmed: its record goes.
        [Fact]
        public void ClearsAPaidTable()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton table = Table(form, "3");
            SalesOrder order = Seat(table);
            Scalar("ValnoLor", "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE SalesOrderID = @p0", order.Id);
            App.AppPos.SaveTableStatus((Table)table.Tag, TableStaus.CheckOut, order.Id);
            Refresh();
            Click(table);
            Assert.NotNull(Scalar("ValnoLor", "SELECT TableStausID FROM dbo.UsedTable WHERE TableID = @p0", ((Table)table.Tag).Id));
            AnswerOK(() => Click(Field<Button>(form, "btnClearTable")));
            Assert.Null(Scalar("ValnoLor", "SELECT TableStausID FROM dbo.UsedTable WHERE TableID = @p0", ((Table)table.Tag).Id));
        }

        // the management panel's search, then a table: the search form shows the table's orders paid
        // today (the order is settled on the console, as checkout leaves it).
        [Fact]
        public void SearchShowsTheTablesOrder()
        {
            frmValnoLor form = FloorPlan();
            IntelliButton table = Table(form, "2");
            SalesOrder order = Seat(table);
            Scalar("IntelliConsole", "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE SalesOrderID = @p0", order.Id);
            Panel(form, "search");
            string shown = null;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is BELVANIA.Recently.FrmSearch)
                    {
                        shown = string.Join("|", Field<TextBox[]>(f, "Bills").Where(b => b.Tag is SalesOrder).Select(b => ((SalesOrder)b.Tag).Id));
                        f.Close();
                        break;
                    }
            };
            t.Start();
            try { Click(table); }
            finally { t.Stop(); t.Dispose(); }
            Assert.Contains(order.Id, shown);
        }
    }
}
