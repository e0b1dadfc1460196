using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // The ordering screen (J40, POSForm2 for the default order style 2) opened from the floor plan by a double
    // click on a table, as a user does; each test takes its order there with the screen's own buttons.
    [Collection("POS")]
    public class OrderingTests
    {
        // Opens the table from the floor plan and runs body on the ordering screen while it is open (it is
        // modal); a screen that body leaves open is closed as by Escape.
        public static void OnTable(string name, Action<Form> body)
        {
            frmValnoLor floor = FloorPlan();
            IntelliButton table = floor.pnlFloorPlan.Controls.OfType<IntelliButton>().First(b => b.Tag is Table && ((Table)b.Tag).Name == name);
            Exception failure = null;
            bool ran = false;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                Form screen = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.StartsWith("POSForm"));
                if (screen == null) return;
                t.Stop();
                ran = true;
                try { Pump(500); body(screen); }
                catch (Exception ex) { failure = ex; }
                if (!screen.IsDisposed && screen.Visible) screen.DialogResult = DialogResult.Cancel;
            };
            t.Start();
            try
            {
                Invoke(table, "OnClick", EventArgs.Empty);
                Pump(300);
                Invoke(table, "OnDoubleClick", EventArgs.Empty);
                Pump(500);
            }
            finally { t.Stop(); t.Dispose(); }
            Assert.True(ran, "the ordering screen did not open");
            if (failure != null) throw new Exception("on the ordering screen", failure);
        }

        // Presses a button of the screen by its field name (the screen's side panel is out of view, so the
        // click goes straight to the button, as a touch on it).
        public static void Press(Form screen, string button)
        {
            Invoke(Field<Control>(screen, button), "OnClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Pump(300);
        }

        // Touches a menu button (category or product) of the screen by its caption.
        public static void Touch(Control root, string caption)
        {
            Button b = All(root).OfType<Button>().First(x => x.Text == caption && x.Visible);
            Invoke(b, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Pump(300);
        }

        // Presses, answering the modal dialog of the given type that the press opens with answer.
        public static void Answer(string dialog, Action<Form> answer, Action press)
        {
            Exception failure = null;
            bool seen = false;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.GetType().Name == dialog);
                if (f == null) return;
                t.Stop();
                seen = true;
                try { Pump(300); answer(f); }
                catch (Exception ex) { failure = ex; if (f.Visible) f.DialogResult = DialogResult.Cancel; }
            };
            t.Start();
            try { press(); Pump(300); }
            finally { t.Stop(); t.Dispose(); }
            Assert.True(seen, dialog + " did not open");
            if (failure != null) throw new Exception("in " + dialog, failure);
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        static void Invoke(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        static SalesOrder Order(Form screen)
        {
            return Field<SalesOrder>(screen, "_CurrentSalesOrder");
        }

        // A free table, also on a rerun.
        static void Free(string name)
        {
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = (SELECT TableID FROM dbo.[Table] WHERE TableName = @p0)", name);
            Scalar("ValnoLor", "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID = (SELECT TableID FROM dbo.[Table] WHERE TableName = @p0)", name);
            App.MultipleEngine.UDP.IsRefresh = true;
            Pump(1500);
        }

        // J40a + J40j: category and product buttons put items on the order; 下单 saves it and the kitchen
        // ticket (receipt type 1) reaches the print spool.
        [Fact]
        public void OrdersFromTheMenuAndSendsToTheKitchen()
        {
            Free("4");
            string id = null;
            OnTable("4", screen =>
            {
                Touch(screen, "Mains");
                Touch(screen, "Fish and Chips");
                Touch(screen, "Drinks");
                Touch(screen, "Coffee");
                id = Order(screen).Id;
                Assert.Equal(2, Order(screen).Items.Count);
                Press(screen, "btnSendOrder");
            });
            Assert.Equal(2, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", id)));
            Assert.Equal(1, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.PrintReceipts WHERE SalesOrderID = @p0 AND ReceiptType = 1", id)));
        }
    }
}
