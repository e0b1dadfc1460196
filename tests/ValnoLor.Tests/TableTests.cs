using System;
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
    // The floor plan's table jobs, the tables seated through the ordering screen's own send and touched as a
    // waiter does.
    [Collection("POS")]
    public class TableTests
    {
        static int Id(string table) { return App.Tables.First(t => t.Name == table).Id; }

        static object UsedOrder(string table)
        {
            return Scalar("ValnoLor", "SELECT SalesOrderID FROM dbo.UsedTable WHERE TableID = @p0", Id(table));
        }

        // J19: a double click on a free table opens the ordering screen for it (left again without ordering).
        [Fact]
        public void OpensATable()
        {
            Clear("3");
            string opened = null;
            OrderingTests.OnTable("3", screen => opened = screen.GetType().Name + " " + App.CurrentTable?.Name);
            Assert.Equal("POSForm2 3", opened);
        }

        // J26: 拼台 on the toolbar, then the main table and the table to join; the joined table is saved as
        // Associate with the main table's id. Selected again with 拼台 (now 拆台) the join is broken.
        [Fact]
        public void JoinsTwoTablesAndBreaksTheJoin()
        {
            Clear("1");
            Clear("2");
            frmValnoLor floor = Floor();
            IntelliButton main = Table(floor, "1"), joined = Table(floor, "2");
            Press(floor, "btnAssociate");
            UserInput.Click(main);
            UserInput.Click(joined);
            Assert.Equal(TableStaus.Associate, joined.Status);
            Assert.Equal(Id("1"), joined.AssoniatiolID);
            Assert.Contains(Id("2"), ((Table)main.Tag).TableAssociation);

            if (floor.intelliObject.IsAssociate) Press(floor, "btnAssociate");    // leaves join mode
            UserInput.Click(joined);
            Press(floor, "btnAssociate");
            Assert.DoesNotContain(Id("2"), ((Table)main.Tag).TableAssociation);
            if (floor.intelliObject.IsAssociate) Press(floor, "btnAssociate");
        }

        // J27: 移台 on the toolbar, the table with the order, then a free table, confirmed: the order and the
        // table's record go to the free table and the first table is free.
        [Fact]
        public void MovesAnOrderToAFreeTable()
        {
            string order = Send("1");
            Clear("4");
            frmValnoLor floor = Select("1");
            Press(floor, "btnMoveTable");
            UserInput.Click(Table(floor, "1"));
            Answering(() => UserInput.Click(Table(floor, "4")), OK);
            Assert.Equal(Id("4"), Convert.ToInt32(Scalar("ValnoLor", "SELECT TableID FROM dbo.SalesOrder WHERE SalesOrderID = @p0", order)));
            Assert.Equal(order, UsedOrder("4"));
            Assert.Null(UsedOrder("1"));
        }

        // J28: the management panel's 并台, two tables with an order each, confirmed: one order is left, on the
        // second table, and the first table is free.
        [Fact]
        public void MergesTwoTablesFromTheManagementPanel()
        {
            Send("1");
            string kept = Send("2");
            frmValnoLor floor = Select("2");
            Panel("Order", "MergeTable", OK);
            UserInput.Click(Table(floor, "1"));
            Answering(() => UserInput.Click(Table(floor, "2")), OK);
            Assert.Null(UsedOrder("1"));
            Assert.Equal(kept, UsedOrder("2"));
        }

        // J22: a table whose order is paid at the floor plan (the record stays, checked out) is selected and
        // 清台 confirmed: its record goes.
        [Fact]
        public void ClearsAPaidTable()
        {
            DayOpen();
            Send("3");
            PayAtTable("3");
            frmValnoLor floor = Select("3");
            Assert.NotNull(Scalar("ValnoLor", "SELECT TableStausID FROM dbo.UsedTable WHERE TableID = @p0", Id("3")));
            Answering(() => Press(floor, "btnClearTable"), OK);
            Assert.Null(Scalar("ValnoLor", "SELECT TableStausID FROM dbo.UsedTable WHERE TableID = @p0", Id("3")));
        }

        // J29: the management panel's search, then a table: the search form shows the table's orders (the order
        // sent to it among them).
        [Fact]
        public void SearchShowsTheTablesOrder()
        {
            string order = Send("2");
            Scalar("IntelliConsole", "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE SalesOrderID = @p0", order);    // the search lists the checks paid today
            frmValnoLor floor = Floor();
            Panel("Order", "Search", OK);
            string shown = null;
            Answering(() => UserInput.Click(Table(floor, "2")), f =>
            {
                if (f is BELVANIA.Recently.FrmSearch)
                {
                    shown = string.Join("|", Field<TextBox[]>(f, "Bills").Where(b => b.Tag is SalesOrder).Select(b => ((SalesOrder)b.Tag).Id));
                    Press(f, "btnClose");
                }
                else OK(f);
            });
            Assert.Contains(order, shown);
        }
    }
}
