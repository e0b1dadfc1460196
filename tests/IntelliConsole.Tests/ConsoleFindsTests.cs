/*
 * Drives the product, customer level and floor plan code of the console through its forms, or
 * through reflection where no click reaches it. Each test counts rows with Scalar before and after
 * the job. It removes what it added in finally, either by a name with a ticks suffix or by ids
 * above the maximum found at the start.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Forms;
using BELVANIA.Forms.Sale;
using Xunit;
using static IntelliConsole.Tests.ConsoleJobsTests;

namespace IntelliConsole.Tests
{
    /// <summary>The combo layout, the customer levels grid and the floor plan's tables, through the console's own forms.</summary>
    [Collection("Database")]
    public class ConsoleFindsTests
    {
        [Fact]
        public void AComboLayoutSavedTwiceIsStoredOnce()
        {
            // The query counts every row of the table, so the two counts taken after each save
            // compare directly.
            const string Layout = "SELECT COUNT(*) FROM ComboSelectionProductDetailLeyout";
            // This is the highest id before the test (0 for an empty table), and finally deletes
            // only rows above it, which keeps the seeded layouts.
            object last = Scalar("SELECT ISNULL(MAX(ComboSelectionProductDetailLeyoutID), 0) FROM ComboSelectionProductDetailLeyout");
            int[] stored = new int[2];
            try
            {
                FromMenu<mcSubFormProduct>("Product", form =>
                {
                    UserInput.Click((TreeView)Field(form, "tvwCategory"));
                    UserInput.Key("Home", "Down");   // Mains
                    Row((ListView)Field(form, "lvwProducts"), "Lunch Set");
                    OnDialog<frmProductDetail>(d =>
                    {
                        ((TabControl)Field(d, "tabProduct")).SelectedTab = (TabPage)Field(d, "tpCombo");
                        Row((ListView)Field(d, "lvwComboSelection"), "Main and drink");
                        // the layout dialog opened and closed by OK twice; the product dialog is cancelled
                        for (int i = 0; i < 2; i++)
                        {
                            // The handler is registered again on each pass, before the click that
                            // opens the layout dialog, and OK closes the dialog.
                            OnDialog<frmSetProductLayout>(l => UserInput.Click(Find<Button>(l, b => b.Name == "btnOK")));
                            UserInput.Click((Button)Field(d, "btnComboDetailLeyout"));
                            // The count is taken right after each save.
                            stored[i] = Convert.ToInt32(Scalar(Layout));
                        }
                    });
                    UserInput.Click((Button)Field(form, "btnEditProduct"));
                });
                Assert.True(stored[0] > 0, "no layout stored");
                // The first save stores at least one row, and the second must add none.
                Assert.Equal(stored[0], stored[1]);
            }
            finally
            {
                Scalar("DELETE FROM ComboSelectionProductDetailLeyout WHERE ComboSelectionProductDetailLeyoutID > @l", new SqlParameter("@l", last));
            }
        }

        [Fact]
        public void ALevelsMinEditedToAFractionSaysItIsNotSaved()
        {
            string name = "Test Gold " + DateTime.Now.Ticks % 100000, seen = null;
            // Level 49 is given Min 100 and Max 500, so the edit below has a known value to keep.
            Scalar("INSERT INTO MembershipLevel (MembershipLevel, MembershipLevelName, MinOrderPoint, MaxOrderPoint) VALUES (49, @n, 100, 500)", new SqlParameter("@n", name));
            try
            {
                using (var form = new FrmCustomerLevel())
                {
                    form.Show();
                    var grid = (DataGridView)Field(form, "dgv");
                    // Cell 1 holds the level's name, which finds the test's own row.
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == name);
                    // The handler is registered before the edit, because the message comes up
                    // while the cell value is being set.
                    ConsoleMenuJobsTests.OnMessageBox(DialogResult.OK, text => seen = text);
                    row.Cells[2].Value = "150.5";   // the cell as typed; Min takes whole numbers
                    // Messages are pumped for up to 3 seconds, and the loop stops as soon as the
                    // box has been answered.
                    for (DateTime end = DateTime.Now.AddSeconds(3); seen == null && DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
                }
                // Min is still 100, so the fraction was not stored.
                Assert.Equal(100, Convert.ToInt32(Scalar("SELECT MinOrderPoint FROM MembershipLevel WHERE MembershipLevelName = @n", new SqlParameter("@n", name))));
                Assert.True(seen != null, "the edit was not saved and nothing said so");
            }
            finally
            {
                Scalar("DELETE FROM MembershipLevel WHERE MembershipLevelName = @n", new SqlParameter("@n", name));
            }
        }

        [Fact]
        public void ChairsPlacedAfterANewTableTakeNoDisabledTableTwice()
        {
            // Rows above this maximum are the ones finally deletes.
            object last = Scalar("SELECT MAX(TableID) FROM [Table]");
            // a table taken out of use: the floor plan hands it to a chair before it adds a table
            Scalar("INSERT INTO [Table] (TableName, CostCentreID, FlagEnabled, FlagBeDeleted) VALUES (N'Test Patio', 3, 0, 0)");
            // Tables whose FlagEnabled is NULL count as disabled too, and the new table is part of
            // the count.
            int disabled = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM [Table] WHERE ISNULL(FlagEnabled, 0) = 0"));
            var utility = new ObjectUtility();
            // SetObjectUniqueID is private, so it is reached through reflection, and each call
            // hands out the next id.
            MethodInfo next = typeof(ObjectUtility).GetMethod("SetObjectUniqueID", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                // every disabled table, then two new ones
                int[] ids = Enumerable.Range(0, disabled + 2).Select(i => (int)next.Invoke(utility, null)).ToArray();
                // With 3 disabled tables there are 5 ids, and all 5 must differ, so no id is
                // handed out twice.
                Assert.Equal(ids.Length, ids.Distinct().Count());
            }
            finally
            {
                Scalar("DELETE FROM [Table] WHERE TableID > @l", new SqlParameter("@l", last));
            }
        }
    }
}
