using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Reservation;
using Xunit;
using static IntelliConsole.Tests.ConsoleJobsTests;

namespace IntelliConsole.Tests
{
    /// <summary>The rest of the console's menu jobs, through its own forms (the login of ConsoleJobsTests).</summary>
    [Collection("Database")]
    public class ConsoleMenuJobsTests
    {
        /// <summary>Answers the next message box with the given button; seen gets its text.</summary>
        static void OnMessageBox(DialogResult answer, Action<string> seen = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                timer.Dispose();
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (seen != null) seen(text == null ? box.Text : (string)text.GetValue(box));
                box.DialogResult = answer;
            };
            timer.Start();
        }

        static string Unique(string prefix) => prefix + DateTime.Now.Ticks % 100000;

        [Fact]
        public void TheConsoleStartsByItsLoginDialog()
        {
            User before = App.CurrentUser;
            App.CurrentUser = null;
            bool shown = false;
            OnDialog<LoginForm>(d =>
            {
                ((TextBox)Field(d, "txtEmployeeNumber")).Text = "1";
                ((TextBox)Field(d, "txtPassword")).Text = "1234";
                ((Button)Field(d, "btnOK")).PerformClick();
                OnDialog<MCFrameMain>(main => { shown = true; main.Close(); });
            });
            try { MCFrame.Main(new string[0]); }
            finally { App.EnterMC(); }
            Assert.True(shown);
            Assert.Equal("1", App.CurrentUser.EmployeeNumber);
            App.CurrentUser = before ?? App.CurrentUser;
        }

        [Fact]
        public void ADiscountIsAddedThroughTheDiscountForm()
        {
            string name = Unique("Test Staff Discount "), message = "no dialog";
            using (var form = new mcSubFormDiscount())
            {
                form.Show();
                OnDialog<frmDiscountDetail>(d =>
                {
                    ((TextBox)Field(d, "txtDiscountName")).Text = name;
                    ((ComboBox)Field(d, "cbDiscountType")).SelectedIndex = 0;
                    ((TextBox)Field(d, "txtDiscountValue")).Text = "15";
                    Call(d, "btnOK_Click");
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                Call(form, "btnNewDiscount_Click");
            }
            object value = Scalar("SELECT DiscountValue FROM Discount WHERE DiscountName = @n", new SqlParameter("@n", name));
            Assert.True(value != null, message);
            Assert.Equal(15m, Convert.ToDecimal(value));
        }

        [Fact]
        public void APromotionIsAddedThroughThePromotionForm()
        {
            string discount = Unique("Test Happy Hour "), name = Unique("Test Lunch Promotion "), message = "no dialog";
            Scalar("INSERT INTO Discount (DiscountName, DiscountTypeID, DiscountValueTypeID, DiscountValue, MinimumQuantity, MaximumQuantity, FlagOrderItemDiscount) " +
                "VALUES (@n, (SELECT MIN(DiscountTypeID) FROM DiscountType WHERE DiscountTypeID > 0), 1, 10, 1, 999, 1)", new SqlParameter("@n", discount));
            using (var form = new mcSubFormPromotion())
            {
                form.Show();
                OnDialog<frmPromotionDetail>(d =>
                {
                    ((TextBox)Field(d, "txtPromotionName")).Text = name;
                    ((ComboBox)Field(d, "cbPromotionType")).SelectedIndex = 0;
                    ((ComboBox)Field(d, "cbDiscountType")).SelectedIndex = 0;
                    var discounts = (ComboBox)Field(d, "cbDiscount");
                    discounts.SelectedItem = discounts.Items.Cast<Discount>().First(x => x.Name == discount);
                    Call(d, "btnOK_Click");
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                Call(form, "btnNewPromotion_Click");
            }
            object id = Scalar("SELECT p.DiscountID FROM Promotion p JOIN Discount d ON d.DiscountID = p.DiscountID WHERE p.PromotionName = @n AND d.DiscountName = @d",
                new SqlParameter("@n", name), new SqlParameter("@d", discount));
            Assert.True(id != null, message);
        }

        [Fact]
        public void ACategorysProductButtonsAreLaidOutAutomatically()
        {
            ProductCategory drinks = ProductCategory.GetCategory("Drinks");
            // the layout clears the category's buttons on the POS too: they are kept and put back for the POS's tests
            Scalar("SELECT * INTO ValnoLor.dbo.ProductButtonKept FROM ValnoLor.dbo.ProductButton WHERE ProductCategoryID = @c", new SqlParameter("@c", drinks.Id));
            using (var form = new frmProductLayout(drinks))
            {
                form.Show();
                Call(form, "btnAutoLayout_Click");
            }
            Scalar("INSERT INTO ValnoLor.dbo.ProductButton SELECT * FROM ValnoLor.dbo.ProductButtonKept; DROP TABLE ValnoLor.dbo.ProductButtonKept");
            int products = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Product WHERE ProductCategoryID = @c AND FlagActiveProduct = 1 AND ISNULL(FlagModifier, 0) = 0 AND ISNULL(FlagBeDeleted, 0) = 0", new SqlParameter("@c", drinks.Id)));
            Assert.True(products > 0);
            Assert.Equal(products, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ProductButton WHERE ProductCategoryID = @c AND Description = 'IC'", new SqlParameter("@c", drinks.Id))));
        }

        [Fact]
        public void AProductIsSoldOutAndTheTerminalsAreUpdated()
        {
            string message = null;
            Product product;
            using (var form = new mcSubFormProduct())
            {
                form.Show();
                var tree = (TreeView)Field(form, "tvwCategory");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                var list = (ListView)Field(form, "lvwProducts");
                list.Items[0].Selected = true;
                product = (Product)list.Items[0].Tag;
                if (new Product().GetSlodOut().Contains(product.Id)) Call(form, "btnClear_Click");
                Call(form, "btnSlodOut_Click");
                OnMessageBox(DialogResult.OK, text => message = text);
                Call(form, "btnUpdate_Click");
            }
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SoldOut WHERE ProductID = @p", new SqlParameter("@p", product.Id))));
            // POS terminal 1 gets the list in its own database
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ValnoLor.dbo.SoldOut WHERE ProductID = @p", new SqlParameter("@p", product.Id))));
            Scalar("DELETE FROM SoldOut WHERE ProductID = @p; DELETE FROM ValnoLor.dbo.SoldOut WHERE ProductID = @p", new SqlParameter("@p", product.Id));   // on sale again for the POS's tests
            Assert.DoesNotContain("failed", message, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("successfully", message, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void PricesAreRaisedThroughThePriceForm()
        {
            ProductCategory drinks = ProductCategory.GetCategory("Drinks");
            const string Sum = "SELECT SUM(pp.Price) FROM ProductPrice pp JOIN Product p ON p.ProductID = pp.ProductID WHERE p.ProductCategoryID = @c AND pp.ProductPriceTypeID = 1";
            decimal before = Convert.ToDecimal(Scalar(Sum, new SqlParameter("@c", drinks.Id)));
            int count = 0;
            using (var form = new mcSubFormProduct())
            {
                form.Show();
                var tree = (TreeView)Field(form, "tvwCategory");
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => ((ProductCategory)n.Tag).Id == drinks.Id);
                OnDialog<frmModifyPrice>(d =>
                {
                    count = ((DataGridView)Field(d, "dgv")).Rows.Count;
                    ((TextBox)Field(d, "tPrice")).Text = "1";
                    ((Button)Field(d, "btnOK")).PerformClick();
                    ((Button)Field(d, "btnSave")).PerformClick();
                });
                Call(form, "btnModifyPrice_Click");
            }
            Assert.True(count > 0);
            Assert.Equal(before + count, Convert.ToDecimal(Scalar(Sum, new SqlParameter("@c", drinks.Id))));
        }

        [Fact]
        public void AnOptionIsAddedThroughTheOptionForm()
        {
            string category = Unique("Test Spice "), item = Unique("Test Extra Hot ");
            using (var form = new mcSubFormOption())
            {
                form.Show();
                OnDialog<frmOptionCategoryDetail>(d =>
                {
                    var box = (TextBox)Field(d, "txtOptionCategoryName");
                    box.Text = category;
                    d.ValidateChildren();
                    Call(d, "btnOK_Click");
                });
                Call(form, "btnNew_Click");
                var grid = (DataGridView)Field(form, "dgvOptionCategory");
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => ((OptionCategory)r.DataBoundItem).OptionCategoryName == category).Index;
                form.GetType().GetMethod("dgvOptionCategory_CellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(0, row) });
                OnDialog<frmOptionItemDetail>(d =>
                {
                    ((TextBox)Field(d, "txtName")).Text = item;
                    ((TextBox)Field(d, "txtUnitPrice")).Text = "1.50";
                    ((Button)Field(d, "btnOK")).PerformClick();
                });
                Call(form, "btnNewItem_Click");
            }
            Assert.Equal(1.50m, Convert.ToDecimal(Scalar("SELECT i.UnitPrice FROM OptionItem i JOIN OptionCategory c ON c.OptionCategoryID = i.OptionCategoryID WHERE c.OptionCategoryName = @c AND i.OptionItemName = @i",
                new SqlParameter("@c", category), new SqlParameter("@i", item))));
        }

        [Fact]
        public void ATerminalIsAddedThroughTheTerminalForm()
        {
            string number = (DateTime.Now.Ticks % 1000 + 100).ToString();
            using (var form = new frmTerminalDetail())
            {
                OnDialog<frmTerminalDetail>(d =>
                {
                    ((TextBox)Field(d, "txtTerminalNumber")).Text = number;
                    ((TextBox)Field(d, "txtTerminalName")).Text = "Kitchen Printer " + number;
                    ((TextBox)Field(d, "txtHostName")).Text = "127.0.0.1";
                    ((TextBox)Field(d, "tbDBName")).Text = "ValnoLor";
                    ((TextBox)Field(d, "tbDBLoginName")).Text = "sa";
                    ((ComboBox)Field(d, "cbTerminalType")).SelectedIndex = (int)TerminalType.Printer;
                    Call(d, "btnOK_Click");
                });
                form.ShowDialog();
            }
            Terminal terminal = Terminal.GetOne("[TerminalNumber] = '" + number + "'");
            Assert.NotNull(terminal);
            Assert.Equal(TerminalType.Printer, terminal.Type);
            Assert.True(BELVANIA.ConnectionPool.ConnectionPool.IsConnect(number));
        }

        [Fact]
        public void AFloorPlanIsDesignedAndSaved()
        {
            string name = Unique("Patio ");
            using (var form = new frmFloorPlan())
            {
                form.Show();
                var chair = (ToolStripButton)Field(form, "tsbChair");
                form.GetType().GetMethod("PnlFloorPlan_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, new DragEventArgs(new DataObject(chair), 0, 100, 100, DragDropEffects.Copy, DragDropEffects.Copy) });
                OnDialog<BELVANIA.FloorPlan.frmPloorPlanName>(d =>
                {
                    d.FloorPlanName = name;
                    ((Button)Field(d, "btnOK")).PerformClick();
                });
                Call(form, "saveAsToolStripMenuItem_Click");
            }
            Assert.Contains("Type = Chair", Convert.ToString(Scalar("SELECT [Value] FROM FloorPlan WHERE [Name] = @n", new SqlParameter("@n", name))));
        }

        [Fact]
        public void AProductEditIsSynchronisedToThePosDatabase()
        {
            string name = Unique("Test Lemonade ");
            // a product of its own (no category, off sale): the POS's tests keep the seed's products
            Scalar("INSERT INTO Product (ProductNumber, ProductName, ProductCategoryID, FlagActiveProduct, FlagBeDeleted) VALUES (N'', @n, 0, 0, 0)", new SqlParameter("@n", name));
            using (var form = new frmSynchronization(false))
            {
                OnMessageBox(DialogResult.Cancel); // not yet the synchronisation it offers on opening
                form.Show();
                var grid = (DataGridView)Field(form, "dataGridViewSyncTable");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => string.Equals(r.Cells[0].Value as string, "Product", StringComparison.OrdinalIgnoreCase)).Cells[3];
                Call(form, "dataGridViewSyncTable_Click"); // the click shows the cell's editor
                ((ComboBox)Field(form, "cmb_IsSync")).SelectedIndex = 0; // the table is marked to be synchronised
            }
            using (var form = new frmSynchronization(false))
            {
                OnMessageBox(DialogResult.OK);
                OnDialog<frmSynchronization>(f => { }); // it closes itself after the synchronisation
                form.ShowDialog();
            }
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ValnoLor.dbo.Product WHERE ProductName = @n", new SqlParameter("@n", name))));
        }

        [Fact]
        public void TheReservationSettingsAreSaved()
        {
            using (var form = new FormReservationSettings())
            {
                form.Show();
                ((TextBox)Field(form, "textBox_DinningDuration")).Text = "75";
                OnMessageBox(DialogResult.OK);
                Call(form, "button_ok_Click");
            }
            Assert.Equal("75", Convert.ToString(Scalar("SELECT [Value] FROM Res.Settings WHERE [Name] = 'DinningDuration'")));
        }

        [Fact]
        public void AReportIsGrantedToARoleThroughTheReportForm()
        {
            using (var form = new mcSubFormReport())
            {
                form.Show();
                var grid = (DataGridView)Field(form, "dgv");
                DataGridViewRow row = grid.Rows[0];
                int column = grid.Columns.Count - 1;
                bool granted = row.Cells[column].Value as bool? == true;
                row.Cells[column].Value = !granted;
                string roles = Convert.ToString(Scalar("SELECT RoleID FROM Report WHERE ReportID = @r", new SqlParameter("@r", row.Cells[0].Value)));
                int role = ((System.Collections.Generic.Dictionary<int, int>)Field(form, "RoleIDS")).First(p => p.Value == column).Key;
                Assert.Equal(!granted, roles.Split(',').Contains(role.ToString()));
            }
        }
    }
}
