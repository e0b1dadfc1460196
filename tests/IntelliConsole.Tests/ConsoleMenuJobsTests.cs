/*
 * Runs the rest of the console's menu jobs end to end. Each test opens a form from the menu, from
 * the main window or by constructing it, works it with real clicks and keys, then checks the rows
 * it left in the console database and, where the job copies data, in the POS terminal's database.
 * Dialogs and message boxes are answered by handlers registered before the click that opens them.
 * Added rows carry a unique name and are removed in finally. Shared state such as the user, the
 * settings file, caches and POS tables is put back for later tests.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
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
        /// <summary>Answers the next message box (the next whose text holds saying, when given) by clicking its button for the
        /// given answer; seen gets its text.</summary>
        internal static void OnMessageBox(DialogResult answer, Action<string> seen = null, string saying = null)
        {
            // The text is read from a msgbox_text field when the form's type has one, and from the
            // caption otherwise.
            Func<Form, string> text = f =>
            {
                FieldInfo field = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                return field == null ? f.Text : (string)field.GetValue(f);
            };
            // A Windows Forms timer ticks only while messages are pumped, so the box is found from
            // inside the loop that shows it. It polls every 300 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // The handler takes the first visible MessageBoxForm. When saying is given, the
                // box must also hold that text, so boxes without it are passed over.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm"
                    && (saying == null || text(f).Contains(saying)));
                // No box is showing yet, so the timer keeps ticking.
                if (box == null) return;
                // The timer stops before the click, so each call answers exactly one box and never
                // the same box twice.
                timer.Stop();
                timer.Dispose();
                // The text is handed over before the click closes the box.
                if (seen != null) seen(text(box));
                // The button is matched by the answer's name, for example OK, Yes or Cancel.
                UserInput.Click(Find<Button>(box, b => b.Text == answer.ToString()));
            };
            timer.Start();
        }

        /// <summary>Picks a list's item by the keys: the list opens on a click, Home goes to its first item.</summary>
        internal static void Choose(ComboBox box, int index)
        {
            // The click opens the list, and the loop below waits for it to be open before any key
            // is sent.
            UserInput.Click(box);
            // the keys go to the list once it is open (the first list of a run opens slowly)
            for (DateTime end = DateTime.Now.AddSeconds(3); !box.DroppedDown && DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
            // For index 2 the keys are Home, Down, Down, Return. A negative index makes
            // Enumerable.Repeat throw.
            UserInput.Key(new[] { "Home" }.Concat(Enumerable.Repeat("Down", index)).Concat(new[] { "Return" }).ToArray());
            // The selected index must end up at the requested one.
            Assert.Equal(index, box.SelectedIndex);
        }

        /// <summary>Runs an event handler the tests can't reach by a click (a menu item, a drop, a grid cell).</summary>
        static void Handler(object o, string name, object args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, args });

        /// <summary>
        /// The suffix has at most five digits, so names from different runs differ.
        /// </summary>
        static string Unique(string prefix) => prefix + DateTime.Now.Ticks % 100000;

        [Fact]
        public void TheConsoleStartsByItsLoginDialog()
        {
            // The user is saved here and put back at the end of the test.
            User before = App.CurrentUser;
            // The current user is cleared, so the start runs without anyone signed in.
            App.CurrentUser = null;
            bool shown = false;
            // The handler is registered before Main, which blocks until the console closes.
            OnDialog<LoginForm>(d =>
            {
                Enter((TextBox)Field(d, "txtEmployeeNumber"), "1");
                Enter((TextBox)Field(d, "txtPassword"), "1234");
                // It is registered inside the login, before OK. Closing the main window lets Main
                // return.
                OnDialog<MCFrameMain>(main => { shown = true; main.Close(); });
                UserInput.Click((Button)Field(d, "btnOK"));
            });
            // EnterMC runs in finally however Main ends, so later tests still have the console set
            // up.
            try { MCFrame.Main(new string[0]); }
            finally { App.EnterMC(); }
            Assert.True(shown);
            // Employee 1's login must be the one signed in.
            Assert.Equal("1", App.CurrentUser.EmployeeNumber);
            // The earlier user comes back, unless there was none, in which case the login's user
            // stays.
            App.CurrentUser = before ?? App.CurrentUser;
        }

        [Fact]
        public void TheConsoleOnAWrongPasswordSaysSoAndOffersTheDatabaseSettings()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ConsoleJobsTests).TypeHandle);   // its settings first
            // as at a start whose settings file holds a wrong password: no terminal in the pool, the file's connection
            string file = Cache.GetDataDir("velrebex.dll"), kept = DatabaseHelper.connString, terminal = ConnectionPool.LocalTerminalNumber, message = null;
            // All lines are kept, so finally can write the file back exactly as it was.
            string[] settings = File.ReadAllLines(file);
            bool offered = false;
            // Only the line that starts with "PWD=" changes.
            File.WriteAllLines(file, settings.Select(l => l.StartsWith("PWD=") ? "PWD=wrong" : l));
            // The connection and the terminal are emptied, so the start has only the file to
            // connect with.
            DatabaseHelper.connString = string.Empty;
            ConnectionPool.LocalTerminalNumber = null;
            // The configuration dialog is registered inside the message box's handler, because it
            // opens only after the box. It is cancelled.
            OnMessageBox(DialogResult.OK, text =>
            {
                message = text;
                OnDialog<BELVANIA.DB.DBConfiguration>(d => { offered = true; UserInput.Click((Button)Field(d, "btnCancel")); });
            });
            try { MCFrame.Main(new string[0]); }
            finally
            {
                // The file, the connection and the terminal are restored before EnterMC sets the
                // console up again.
                File.WriteAllLines(file, settings);
                DatabaseHelper.connString = kept;
                ConnectionPool.LocalTerminalNumber = terminal;
                App.EnterMC();
            }
            // the message's resource name is written as two joined strings
            Assert.Equal("Database connection information is invalid please specify database connection information manually", message);
            Assert.True(offered);
        }

        [Fact]
        public void ADiscountIsAddedThroughTheDiscountForm()
        {
            // The message stays "no dialog" if the dialog never opens. Otherwise it takes the
            // dialog's error text.
            string name = Unique("Test Staff Discount "), message = "no dialog";
            FromMenu<mcSubFormDiscount>("Discount", form =>
            {
                OnDialog<frmDiscountDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtDiscountName"), name);
                    Choose((ComboBox)Field(d, "cbDiscountType"), 0);
                    Enter((TextBox)Field(d, "txtDiscountValue"), "15");
                    UserInput.Click((Button)Field(d, "btnOK"));
                    // The error label is read after OK and becomes the assertion's message if
                    // nothing was saved.
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                UserInput.Click((Button)Field(form, "btnNewDiscount"));
            });
            // The result is null when no discount of that name was stored.
            object value = Scalar("SELECT DiscountValue FROM Discount WHERE DiscountName = @n", new SqlParameter("@n", name));
            Assert.True(value != null, message);
            Assert.Equal(15m, Convert.ToDecimal(value));
        }

        [Fact]
        public void APromotionIsAddedThroughThePromotionForm()
        {
            string discount = Unique("Test Happy Hour "), name = Unique("Test Lunch Promotion "), message = "no dialog";
            // The discount is made directly with the lowest positive type id, a value of 10 and
            // quantities from 1 to 999, so the promotion has one to pick.
            Scalar("INSERT INTO Discount (DiscountName, DiscountTypeID, DiscountValueTypeID, DiscountValue, MinimumQuantity, MaximumQuantity, FlagOrderItemDiscount) " +
                "VALUES (@n, (SELECT MIN(DiscountTypeID) FROM DiscountType WHERE DiscountTypeID > 0), 1, 10, 1, 999, 1)", new SqlParameter("@n", discount));
            FromMenu<mcSubFormPromotion>("Promotion", form =>
            {
                OnDialog<frmPromotionDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtPromotionName"), name);
                    Choose((ComboBox)Field(d, "cbPromotionType"), 0);
                    Choose((ComboBox)Field(d, "cbDiscountType"), 0);
                    var discounts = (ComboBox)Field(d, "cbDiscount");
                    // This is the index of the test's own discount in the list. If it is missing,
                    // the index is -1 and Choose throws.
                    Choose(discounts, discounts.Items.Cast<Discount>().ToList().FindIndex(x => x.Name == discount));
                    UserInput.Click((Button)Field(d, "btnOK"));
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                UserInput.Click((Button)Field(form, "btnNewPromotion"));
            });
            // The join on both names returns null unless the promotion was saved and linked to
            // this discount.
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
                // The click is made while the form is shown, and the form is disposed when the
                // using block ends.
                UserInput.Click((Button)Field(form, "btnAutoLayout"));
            }
            // The kept buttons go back and the kept table is dropped in a single batch.
            Scalar("INSERT INTO ValnoLor.dbo.ProductButton SELECT * FROM ValnoLor.dbo.ProductButtonKept; DROP TABLE ValnoLor.dbo.ProductButtonKept");
            // This counts active products that are not modifiers and not flagged deleted.
            int products = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Product WHERE ProductCategoryID = @c AND FlagActiveProduct = 1 AND ISNULL(FlagModifier, 0) = 0 AND ISNULL(FlagBeDeleted, 0) = 0", new SqlParameter("@c", drinks.Id)));
            Assert.True(products > 0);
            // Each such product must get exactly one button with the Description 'IC'.
            Assert.Equal(products, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ProductButton WHERE ProductCategoryID = @c AND Description = 'IC'", new SqlParameter("@c", drinks.Id))));
        }

        [Fact]
        public void AProductIsSoldOutAndTheTerminalsAreUpdated()
        {
            string message = null;
            Product product = null;
            FromMenu<mcSubFormProduct>("Product", form =>
            {
                UserInput.Click((TreeView)Field(form, "tvwCategory"));
                UserInput.Key("Home", "Down");   // the first category under the root
                var list = (ListView)Field(form, "lvwProducts");
                UserInput.Click(list);
                UserInput.Key("Home");
                // If Home leaves nothing selected, space selects the focused item.
                if (list.SelectedItems.Count == 0) UserInput.Key("space");   // the keys move, space selects
                // Each item's Tag holds its Product.
                product = (Product)list.SelectedItems[0].Tag;
                // A product that is already on the sold-out list is cleared first, so the job
                // starts from a product that is on sale.
                if (new Product().GetSlodOut().Contains(product.Id)) UserInput.Click((Button)Field(form, "btnClear"));
                UserInput.Click((Button)Field(form, "btnSlodOut"));
                // The handler is registered before Update, because the result message comes up
                // during it.
                OnMessageBox(DialogResult.OK, text => message = text);
                UserInput.Click((Button)Field(form, "btnUpdate"));
            });
            // Exactly one row must exist, so the product is listed once and not twice.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SoldOut WHERE ProductID = @p", new SqlParameter("@p", product.Id))));
            // POS terminal T1 gets the list in its own database
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ValnoLor.dbo.SoldOut WHERE ProductID = @p", new SqlParameter("@p", product.Id))));
            Scalar("DELETE FROM SoldOut WHERE ProductID = @p; DELETE FROM ValnoLor.dbo.SoldOut WHERE ProductID = @p", new SqlParameter("@p", product.Id));   // on sale again for the POS's tests
            // The message must report success and no failure.
            Assert.DoesNotContain("failed", message, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("successfully", message, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void PricesAreRaisedThroughThePriceForm()
        {
            ProductCategory drinks = ProductCategory.GetCategory("Drinks");
            // This sums the category's prices of type 1.
            const string Sum = "SELECT SUM(pp.Price) FROM ProductPrice pp JOIN Product p ON p.ProductID = pp.ProductID WHERE p.ProductCategoryID = @c AND pp.ProductPriceTypeID = 1";
            decimal before = Convert.ToDecimal(Scalar(Sum, new SqlParameter("@c", drinks.Id)));
            int count = 0;
            FromMenu<mcSubFormProduct>("Product", form =>
            {
                var tree = (TreeView)Field(form, "tvwCategory");
                UserInput.Click(tree);
                // The index is among the root's children, and the extra Down passes the root. With
                // Drinks at index 1 the keys are Home, Down, Down.
                int index = tree.Nodes[0].Nodes.Cast<TreeNode>().ToList().FindIndex(n => ((ProductCategory)n.Tag).Id == drinks.Id);
                UserInput.Key(new[] { "Home" }.Concat(Enumerable.Repeat("Down", index + 1)).ToArray());
                // The selection must be Drinks before the price dialog opens for it.
                Assert.Equal(drinks.Id, ((ProductCategory)tree.SelectedNode.Tag).Id);
                OnDialog<frmModifyPrice>(d =>
                {
                    // The row count is read before the prices change.
                    count = ((DataGridView)Field(d, "dgv")).Rows.Count;
                    Enter((TextBox)Field(d, "tPrice"), "1");
                    // OK applies the raise of 1 to the rows and Save stores them.
                    UserInput.Click((Button)Field(d, "btnOK"));
                    UserInput.Click((Button)Field(d, "btnSave"));
                });
                UserInput.Click((Button)Field(form, "btnModifyPrice"));
            });
            Assert.True(count > 0);
            // Each row's price rises by 1, so the sum rises by the row count. For example, 3 rows
            // at a sum of 12.00 become 15.00.
            Assert.Equal(before + count, Convert.ToDecimal(Scalar(Sum, new SqlParameter("@c", drinks.Id))));
        }

        [Fact]
        public void AnOptionIsAddedThroughTheOptionForm()
        {
            string category = Unique("Test Spice "), item = Unique("Test Extra Hot ");
            using (var form = new mcSubFormOption())   // no menu entry names it
            {
                form.Show();
                OnDialog<frmOptionCategoryDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtOptionCategoryName"), category);
                    UserInput.Click((Button)Field(d, "btnOK"));
                });
                // New Category opens the dialog, and its OK saves the name.
                UserInput.Click((Button)Field(form, "btnNewCategory"));
                var grid = (DataGridView)Field(form, "dgvOptionCategory");
                // The row is found through the bound OptionCategory, whose name is the test's own.
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => ((OptionCategory)r.DataBoundItem).OptionCategoryName == category).Index;
                Handler(form, "dgvOptionCategory_CellClick", new DataGridViewCellEventArgs(0, row));   // a click on its row
                OnDialog<frmOptionItemDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtName"), item);
                    Enter((TextBox)Field(d, "txtUnitPrice"), "1.50");
                    UserInput.Click((Button)Field(d, "btnOK"));
                });
                // The item is added to the category that the row click selected.
                UserInput.Click((Button)Field(form, "btnNewItem"));
            }
            // The price 1.50 was typed as text and must be stored as a decimal.
            Assert.Equal(1.50m, Convert.ToDecimal(Scalar("SELECT i.UnitPrice FROM OptionItem i JOIN OptionCategory c ON c.OptionCategoryID = i.OptionCategoryID WHERE c.OptionCategoryName = @c AND i.OptionItemName = @i",
                new SqlParameter("@c", category), new SqlParameter("@i", item))));
        }

        [Fact]
        public void ATerminalIsAddedThroughTheTerminalForm()
        {
            // Ticks modulo 1000, plus 100, give a number from 100 to 1099.
            string number = (DateTime.Now.Ticks % 1000 + 100).ToString();
            InMain(main =>
            {
                OnDialog<frmTerminalDetail>(d =>
                {
                    AssertCaptioned(d);
                    Enter((TextBox)Field(d, "txtTerminalNumber"), number);
                    Enter((TextBox)Field(d, "txtTerminalName"), "Kitchen Printer " + number);
                    Enter((TextBox)Field(d, "txtHostName"), "127.0.0.1");
                    Enter((TextBox)Field(d, "tbDBName"), "ValnoLor");
                    Enter((TextBox)Field(d, "tbDBLoginName"), "sa");
                    Enter((TextBox)Field(d, "tbDBLoginPwd"), "Velrebex2026");
                    // The index is Printer's enum value, so the list must follow the enum's order.
                    Choose((ComboBox)Field(d, "cbTerminalType"), (int)TerminalType.Printer);
                    UserInput.Click((Button)Field(d, "btnOK"));
                });
                // The main window's Terminal link opens the terminal form, and New in it opens the
                // dialog registered above.
                UserInput.Click(Find<LinkLabel>(main, l => l.Text == "Terminal"));
            });
            // The filter is built from the number's digits.
            Terminal terminal = Terminal.GetOne("[TerminalNumber] = '" + number + "'");
            Assert.NotNull(terminal);
            Assert.Equal(TerminalType.Printer, terminal.Type);
            // The pool must hold a connection to the new terminal.
            Assert.True(BELVANIA.ConnectionPool.ConnectionPool.IsConnect(number));
        }

        [Fact]
        public void AFloorPlanIsDesignedAndSaved()
        {
            string name = Unique("Patio ");
            FromMenu<frmFloorPlan>("Floor Plan", form =>
            {
                var chair = (ToolStripButton)Field(form, "tsbChair");
                // The chair's tool button is the drag data, and it is dropped at 100,100 with
                // Copy.
                Handler(form, "PnlFloorPlan_DragDrop", new DragEventArgs(new DataObject(chair), 0, 100, 100, DragDropEffects.Copy, DragDropEffects.Copy));   // a chair dropped
                // The name dialog is registered before Save as, which asks for the plan's name.
                OnDialog<BELVANIA.FloorPlan.frmPloorPlanName>(d =>
                {
                    Enter((TextBox)Field(d, "txtName"), name);
                    UserInput.Click((Button)Field(d, "btnOK"));
                });
                Handler(form, "saveAsToolStripMenuItem_Click", EventArgs.Empty);   // File, Save as
            });
            // The stored Value must hold the dropped chair.
            Assert.Contains("Type = Chair", Convert.ToString(Scalar("SELECT [Value] FROM FloorPlan WHERE [Name] = @n", new SqlParameter("@n", name))));
        }

        [Fact]
        public void AProductEditIsSynchronisedToThePosDatabase()
        {
            string name = Unique("Test Lemonade ");
            // a product of its own (no category, off sale): the POS's tests keep the seed's products
            Scalar("INSERT INTO Product (ProductNumber, ProductName, ProductCategoryID, FlagActiveProduct, FlagBeDeleted) VALUES (N'', @n, 0, 0, 0)", new SqlParameter("@n", name));
            string caption = null;
            bool shown = false;
            try
            {
                // Coffee adds its price to a combo: ticked in its dialog, saved, and ticked when the dialog opens again
                FromMenu<mcSubFormProduct>("Product", form =>
                {
                    UserInput.Click((TreeView)Field(form, "tvwCategory"));
                    UserInput.Key("Home", "Down", "Down");   // Drinks
                    Row((ListView)Field(form, "lvwProducts"), "Coffee");
                    OnDialog<frmProductDetail>(d =>
                    {
                        ((TabControl)Field(d, "tabProduct")).SelectedTab = (TabPage)Field(d, "tbOther");
                        var box = (CheckBox)Field(d, "ckbAddpricetocombo");
                        // The caption is read before the tick, and it is checked after the dialog
                        // closes.
                        caption = box.Text;
                        UserInput.Click(box);
                        // OK on the Other tab saves and closes the dialog.
                        UserInput.Click((Button)Field(d, "btnOKOther"));
                    });
                    UserInput.Click((Button)Field(form, "btnEditProduct"));
                    Row((ListView)Field(form, "lvwProducts"), "Coffee");
                    // The dialog is opened again only to read the box as it shows on loading.
                    OnDialog<frmProductDetail>(d => shown = ((CheckBox)Field(d, "ckbAddpricetocombo")).Checked);
                    UserInput.Click((Button)Field(form, "btnEditProduct"));
                });
                using (var form = new frmSynchronization(false))
                {
                    OnMessageBox(DialogResult.Cancel); // not yet the synchronisation it offers on opening
                    form.Show();
                    var grid = (DataGridView)Field(form, "dataGridViewSyncTable");
                    // Column 3 of the Product row is the cell whose editor marks the table for
                    // synchronisation.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => string.Equals(r.Cells[0].Value as string, "Product", StringComparison.OrdinalIgnoreCase)).Cells[3];
                    Handler(form, "dataGridViewSyncTable_Click", EventArgs.Empty); // a click on the cell shows its editor
                    ((ComboBox)Field(form, "cmb_IsSync")).SelectedIndex = 0; // the table is marked to be synchronised
                }
                // This second form runs modally. Its message box is answered with OK, which starts
                // the synchronisation.
                using (var form = new frmSynchronization(false))
                {
                    OnMessageBox(DialogResult.OK);
                    OnDialog<frmSynchronization>(f => { }); // it closes itself after the synchronisation
                    form.ShowDialog();
                }
                // The new product must reach the POS database.
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ValnoLor.dbo.Product WHERE ProductName = @n", new SqlParameter("@n", name))));
                Assert.Equal("Add price to combo", caption);
                Assert.True(shown, "Coffee's dialog shows Add price to combo unticked after the save");
                // saved in the console and carried to the POS, where its orders read it
                Assert.Equal(new[] { true, true }, new[] { "", "ValnoLor.dbo." }.Select(db => Convert.ToBoolean(Scalar("SELECT FlagAddPriceToCombo FROM " + db + "Product WHERE ProductNumber = N'201'"))));
            }
            finally
            {
                // the seed's Coffee again (the dialog's save also stores no combo kind, -1, and its name as its pinyin)
                foreach (string db in new[] { "", "ValnoLor.dbo." })
                    Scalar("UPDATE " + db + "Product SET FlagAddPriceToCombo = 0, ComboPriceType = 0, PinYin = N'KF' WHERE ProductNumber = N'201'");
            }
        }

        [Fact]
        public void TheTaxCalculatorCountsATaxJustAddedToTheGroup()
        {
            string name = Unique("Test PST ");
            // The tax is 7 percent and is in force over a wide span of dates, so the calculator
            // counts it.
            Scalar("INSERT INTO Tax (TaxName, TaxRuleID, TaxRate, EffectiveDate, ExpiryDate, TaxAuthorityID, FlagFlatAmount, FlagBeDeleted) VALUES (@n, 1, 7, '2000-01-01', '2099-12-31', 1, 0, 0)", new SqlParameter("@n", name));
            string total = null;
            try
            {
                FromMenu<mcSubFormTax>("Taxation", form =>
                {
                    // the GST group chosen (as the Role screen's row: Mono's list takes no arrow keys here)
                    ((ListView)Field(form, "lvwTaxGroups")).Items.Cast<ListViewItem>().First(i => i.Text == "GST").Selected = true;
                    OnDialog<frmTaxGroupItemDetail>(d =>
                    {
                        var items = (ComboBox)Field(d, "cbTaxItems");
                        // The tax is found in the list by its name.
                        Choose(items, items.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(name));
                        // Level 2 is the second entry, index 1.
                        Choose((ComboBox)Field(d, "cbCompoundSeqNumber"), 1);   // level 2: on the price with GST
                        UserInput.Click((Button)Field(d, "btnOK"));
                    });
                    UserInput.Click((Button)Field(form, "btnNewTaxGroupDetail"));
                    Enter((TextBox)Field(form, "txtExamplePrice"), "100");
                    UserInput.Click((Button)Field(form, "btnCalcTotalTax"));
                    // Single requires exactly one calculator to be open.
                    frmTaxCalc calc = Application.OpenForms.OfType<frmTaxCalc>().Single();
                    total = ((TextBox)Field(calc, "txtTotalTax")).Text;
                    calc.Close();
                });
            }
            finally
            {
                // The group's links are deleted before the tax. The cache is cleared so later
                // reads don't keep the group's old details.
                Scalar("DELETE FROM TaxTaxGroupDetail WHERE TaxID IN (SELECT TaxID FROM Tax WHERE TaxName = @n)", new SqlParameter("@n", name));
                Scalar("DELETE FROM Tax WHERE TaxName = @n", new SqlParameter("@n", name));
                Cache.Clear("TaxGroupDetail.1");
            }
            // 5 on 100 plus 7 percent of 105, which is 7.35, gives 12.35.
            Assert.Equal("12.35", total);   // GST 5 on 100, PST 7 on 105
        }

        [Fact]
        public void SynchronisingButtonsLeavesEveryCategorysButtonsOnThePos()
        {
            var pos = new DataTable();
            // The POS buttons are copied before the synchronisation, so finally can rebuild the
            // table as it was.
            using (var adapter = new SqlDataAdapter("SELECT * FROM ValnoLor.dbo.ProductButton", ConsoleJobsTests.Console)) adapter.Fill(pos);
            // This records whether a key row existed, so finally removes one only when the
            // synchronisation added it.
            bool keyed = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM SynchronizationPK WHERE TableName = N'ProductButton'")) > 0;
            // the console numbers each category's buttons from 1 (mcSubFormProduct): a new category's first is 1, as Mains' Fish and Chips
            int category = Convert.ToInt32(Scalar("SELECT MAX(ProductCategoryID) FROM ProductCategory")) + 1;
            // The button id is 1, the same id that Mains' first button has.
            Scalar("INSERT INTO ProductButton (ProductButtonID, ProductCategoryID, ProductID, ColorID, Description, FlagBeDeleted) VALUES (1, @c, 3, 4, N'Test Coffee', 0)", new SqlParameter("@c", category));
            try
            {
                using (var form = new frmSynchronization(false))
                {
                    OnMessageBox(DialogResult.Cancel);
                    form.Show();
                    var grid = (DataGridView)Field(form, "dataGridViewSyncTable");
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => string.Equals(r.Cells[0].Value as string, "ProductButton", StringComparison.OrdinalIgnoreCase)).Cells[3];
                    Handler(form, "dataGridViewSyncTable_Click", EventArgs.Empty);
                    ((ComboBox)Field(form, "cmb_IsSync")).SelectedIndex = 0;
                }
                using (var form = new frmSynchronization(false))
                {
                    OnMessageBox(DialogResult.OK);
                    OnDialog<frmSynchronization>(f => { });
                    form.ShowDialog();
                }
                // Mains' button 1 must survive next to the new category's.
                Assert.Equal("Fish and Chips", Scalar("SELECT Description FROM ValnoLor.dbo.ProductButton WHERE ProductButtonID = 1 AND ProductCategoryID = 1"));
                // The new category's button 1 must be there too, so both buttons with id 1 exist
                // together.
                Assert.Equal("Test Coffee", Scalar("SELECT Description FROM ValnoLor.dbo.ProductButton WHERE ProductButtonID = 1 AND ProductCategoryID = @c", new SqlParameter("@c", category)));
            }
            finally
            {
                Scalar("DELETE FROM ProductButton WHERE Description = N'Test Coffee'");
                if (!keyed) Scalar("DELETE FROM SynchronizationPK WHERE TableName = N'ProductButton'");
                // the POS's buttons as they were
                Scalar("DELETE FROM ValnoLor.dbo.ProductButton");
                // Parameters are named by column ordinal, for example @0, and each row is inserted
                // with its own new parameters.
                string columns = string.Join(", ", pos.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "]"));
                string values = string.Join(", ", pos.Columns.Cast<DataColumn>().Select(c => "@" + c.Ordinal));
                foreach (DataRow row in pos.Rows)
                    Scalar("INSERT INTO ValnoLor.dbo.ProductButton (" + columns + ") VALUES (" + values + ")",
                        pos.Columns.Cast<DataColumn>().Select(c => new SqlParameter("@" + c.Ordinal, row[c])).ToArray());
            }
        }

        [Fact]
        public void TheReservationSettingsAreSaved()
        {
            FromMenu<FormReservationSettings>("Setting", form =>
            {
                // the settings are open while reservations are turned on; they are left as they were found
                var on = (CheckBox)Field(form, "checkBox_function");
                // The old state is kept so the check box is set back at the end.
                bool was = on.Checked;
                if (!was) UserInput.Click(on);
                Enter((TextBox)Field(form, "textBox_DinningDuration"), "75");
                // The handler is registered before OK, because OK brings up a message box.
                OnMessageBox(DialogResult.OK);
                UserInput.Click((Button)Field(form, "button_ok"));
                if (!was) UserInput.Click(on);
            });
            // The duration must be stored as "75".
            Assert.Equal("75", Convert.ToString(Scalar("SELECT [Value] FROM Res.Settings WHERE [Name] = 'DinningDuration'")));
        }

        [Fact]
        public void AReportIsGrantedToARoleThroughTheReportForm()
        {
            using (var form = new mcSubFormReport())
            {
                form.Show();
                var grid = (DataGridView)Field(form, "dgv");
                // The first row is used. The last column is one role's grant.
                DataGridViewRow row = grid.Rows[0];
                int column = grid.Columns.Count - 1;
                // A cell that does not hold true counts as not granted.
                bool granted = row.Cells[column].Value as bool? == true;
                row.Cells[column].Value = !granted;
                // RoleID holds the report's roles as a comma-separated list.
                string roles = Convert.ToString(Scalar("SELECT RoleID FROM Report WHERE ReportID = @r", new SqlParameter("@r", row.Cells[0].Value)));
                // RoleIDS maps each role id to its column, and this takes the role whose column is
                // the last one.
                int role = ((System.Collections.Generic.Dictionary<int, int>)Field(form, "RoleIDS")).First(p => p.Value == column).Key;
                // The role must be in the list exactly when the cell now says granted.
                Assert.Equal(!granted, roles.Split(',').Contains(role.ToString()));
            }
        }

        [Fact]
        public void SavingTheReceiptSettingsKeepsTheKitchenSeparator()
        {
            string message = Unique("Thank you "), stars = new string('*', 49);   // the third of the separator lines
            // The separator is set before the form loads, so the save must write it back
            // unchanged.
            AppConfiguration.KitchenReceiptSplitLine = stars;
            using (var form = new frmConfig())   // the POS's printer settings, built into the console too
            {
                form.Show();
                Enter((TextBox)Field(form, "txtMsg1"), message);
                UserInput.Click((Button)Field(form, "btnOK"));
            }
            Assert.Equal(message, AppConfiguration.ReceiptMessage1);
            // The save must keep the separator as it was.
            Assert.Equal(stars, AppConfiguration.KitchenReceiptSplitLine);
        }

        [Fact]
        public void OpeningTheDiscountFormKeepsTheAutomaticDiscountOn()
        {
            const string flag = "UPDATE Configuration SET ConfigValue = @v WHERE ConfigItem = 'FlagPrizeDiscountEnabled'";
            Scalar(flag, new SqlParameter("@v", "True"));
            // The cache is cleared so the form reads the new value and not a cached one.
            Cache.Clear("FlagPrizeDiscountEnabled");
            try
            {
                FromMenu<mcSubFormDiscount>("Discount", form => Assert.True(((CheckBox)Field(form, "chkDiscountAuto")).Checked));
                // The value is lowercased, so both "True" and "true" pass.
                Assert.Equal("true", Convert.ToString(Scalar("SELECT ConfigValue FROM Configuration WHERE ConfigItem = 'FlagPrizeDiscountEnabled'")).ToLower());
            }
            finally
            {
                Scalar(flag, new SqlParameter("@v", "false"));   // as the seed has it
                Cache.Clear("FlagPrizeDiscountEnabled");
            }
        }

        [Fact]
        public void UpdatingTheTerminalsKeepsTheProductsSoldOutBefore()
        {
            // a product sold out before the product form opens (by the POS, or an earlier session)
            int product = Convert.ToInt32(Scalar("SELECT TOP 1 ProductID FROM Product WHERE FlagBeDeleted = 0 ORDER BY ProductID"));
            var p = new SqlParameter("@p", product);
            // The sold-out row is written by user 1 before the form opens.
            Scalar("INSERT INTO SoldOut (ProductID, UserID) VALUES (@p, 1)", p);
            try
            {
                FromMenu<mcSubFormProduct>("Product", form =>
                {
                    OnMessageBox(DialogResult.OK);
                    UserInput.Click((Button)Field(form, "btnUpdate"));
                });
                // Update must carry the earlier sold-out row to the POS database.
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM ValnoLor.dbo.SoldOut WHERE ProductID = @p", new SqlParameter("@p", product))));
            }
            finally
            {
                // Both databases are cleared, so the product is on sale again.
                Scalar("DELETE FROM SoldOut WHERE ProductID = @p; DELETE FROM ValnoLor.dbo.SoldOut WHERE ProductID = @p", new SqlParameter("@p", product));
            }
        }
    }
}
