/*
 * Drives the console's product, floor plan and category forms with real clicks and keys, opening
 * each form from the menu through FromMenu. Each OnDialog is registered before the click that
 * opens its dialog, and that dialog's steps run inside the handler. Rows that a test inserts carry
 * a name with a ticks suffix and are deleted in finally, so a failed assertion leaves the seed as
 * it was.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Forms;
using Xunit;
using static IntelliConsole.Tests.ConsoleJobsTests;

namespace IntelliConsole.Tests
{
    /// <summary>A new product's components, a floor plan's reload and a category's parent list, through the console's own forms.</summary>
    [Collection("Database")]
    public class ConsoleFindsMoreTests
    {
        [Fact]
        public void AComponentAddedToANewProductIsDeletedByItsButton()
        {
            // The value stays -1 if the dialog never opens, so the test fails instead of passing
            // on a default of 0.
            int left = -1;
            FromMenu<mcSubFormProduct>("Product", form =>
            {
                UserInput.Click((TreeView)Field(form, "tvwCategory"));
                // Home selects the tree's first node and Down moves to the node below it.
                UserInput.Key("Home", "Down");   // Mains
                OnDialog<frmProductDetail>(d =>
                {
                    ((TabControl)Field(d, "tabProduct")).SelectedTab = (TabPage)Field(d, "tbRelation");
                    Enter((TextBox)Field(d, "txtRelationQuantity"), "1");
                    Enter((TextBox)Field(d, "txtMaterialQuantity"), "2");
                    UserInput.Click((Button)Field(d, "btnRelation_Add"));
                    var grid = (DataGridView)Field(d, "dataGridView_Data");
                    // The first row's centre is in the grid's own coordinates, and clicking it
                    // selects the component that the delete button then removes.
                    Rectangle r = grid.GetRowDisplayRectangle(0, true);
                    UserInput.Click(grid, new Point(r.Left + r.Width / 2, r.Top + r.Height / 2));
                    UserInput.Click((Button)Field(d, "btnRelationDelete"));
                    // The count is read while the dialog is still open, before it is cancelled.
                    left = grid.Rows.Count;
                });   // the new product is cancelled
                UserInput.Click((Button)Field(form, "btnNewProduct"));
            });
            // No rows left means the component added above was removed by its own button.
            Assert.Equal(0, left);
        }

        [Fact]
        public void AFloorPlansTableSavedAtTheTopIsReloadedThere()
        {
            // Ticks modulo 100000 give a suffix of at most five digits, so names from different
            // runs don't clash.
            string name = "Test Hall " + DateTime.Now.Ticks % 100000;
            // Two tables are stored at 40,300 and 300,0. The second sits on the top edge (Y is 0),
            // and that is the place the reload must keep.
            Scalar("INSERT INTO FloorPlan ([Name], [Value], [Sort]) VALUES (@n, @v, 1)", new SqlParameter("@n", name),
                new SqlParameter("@v", "Object: Type = DinningR2; Location = 40,300; Size = 60,100; Angle = 0; ID =1\r\nObject: Type = DinningR2; Location = 300,0; Size = 60,100; Angle = 0; ID =2\r\n"));
            Point[] shown = null;
            try
            {
                FromMenu<frmFloorPlan>("Floor Plan", form =>
                {
                    // File, Open, the plan: Mono's menus take no keys while a test pumps, and UserInput clicks no menu item
                    var open = (ToolStripMenuItem)Field(form, "openToolStripMenuItem");
                    // The handler is invoked with the plan's menu item as its sender, as a click
                    // on that item would pass it.
                    typeof(frmFloorPlan).GetMethod("FloorPlanMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { open.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == name), EventArgs.Empty });
                    // The buttons are ordered by Left, so 40 comes before 300 and the expected
                    // order holds whatever order the panel holds its controls in.
                    shown = ((Control)Field(form, "pnlFloorPlan")).Controls.OfType<IntelliButton>().OrderBy(b => b.Left).Select(b => b.Location).ToArray();
                });
                Assert.Equal(new[] { new Point(40, 300), new Point(300, 0) }, shown);
            }
            finally
            {
                Scalar("DELETE FROM FloorPlan WHERE [Name] = @n", new SqlParameter("@n", name));
            }
        }

        [Fact]
        public void AnEditedCategorysSubCategoryIsNotOfferedAsItsParent()
        {
            string name = "Test Starters " + DateTime.Now.Ticks % 100000;
            string[] offered = null;
            // INSERT ... SELECT takes Mains' id as the parent, so the new category becomes a
            // sub-category of Mains. If there is no Mains row, nothing is inserted.
            Scalar("INSERT INTO ProductCategory (ParentCategoryID, ProductCategoryName, ProductCategoryName2, Description, CateNumber, ImageFile, FlagShowPrice, FlagIsDeleted, FlagBeDeleted) " +
                "SELECT ProductCategoryID, @n, @n, N'', N'03', N'', 1, 0, 0 FROM ProductCategory WHERE ProductCategoryName = N'Mains'", new SqlParameter("@n", name));
            try
            {
                FromMenu<mcSubFormCategory>("Category", form =>
                {
                    var tree = (TreeView)Field(form, "tvwProductCategory");
                    TreeNode mains = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text.EndsWith("Mains"));
                    // The click lands on the centre of the Mains node, so the Edit button opens
                    // Mains.
                    UserInput.Click(tree, new Point(mains.Bounds.Left + mains.Bounds.Width / 2, mains.Bounds.Top + mains.Bounds.Height / 2));
                    // The parent list is read as the names of its DataRowView items while the
                    // dialog is open.
                    OnDialog<frmCategoryDetail>(d => offered = ((ComboBox)Field(d, "cmbParent")).Items.Cast<DataRowView>().Select(r => r["ProductCategoryName"].ToString()).ToArray());
                    UserInput.Click((Button)Field(form, "btnEditCategory"));
                });
                // Drinks in the list shows that the list was filled. The sub-category must be
                // missing, because making it the parent would put Mains under its own child.
                Assert.Contains("Drinks", offered);
                Assert.DoesNotContain(name, offered);
            }
            finally
            {
                Scalar("DELETE FROM ProductCategory WHERE ProductCategoryName = @n", new SqlParameter("@n", name));
            }
        }
    }
}
