/*
 * Drives the IMS menu jobs through their real forms with simulated keyboard and mouse input, sets
 * up rows directly in the database with parameterized SQL, and checks the stored results
 * afterwards. Each test gets a new main window, whose private system constants give the data
 * classes their connection. Helpers make categories and materials with unit conversions, read
 * private fields by reflection, and answer modal dialogs from a timer while the action that opened
 * them waits. Dispose closes the window and retires the categories the test made. The Database
 * collection keeps these tests from running in parallel with the other database tests.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IMS.InventoryBusiness;
using IMS.InventoryData;
using IMS.InventoryEntity;
using IMS.InventoryWin;
using Utility.Entity;
using Xunit;

namespace IMS.Tests
{
    /// <summary>The menu jobs of the IMS, through its forms and classes, against the stand-in with the project's scripts.</summary>
    [Collection("Database")]
    public class InventoryJobsTests : IDisposable
    {
        /// <summary>
        /// Connection to the inventory catalog, used by Scalar; console tables are reached through
        /// three-part names in the SQL or through a connection of their own.
        /// </summary>
        const string Server = "Data Source=127.0.0.1;User ID=sa;Password=Velrebex2026;Initial Catalog=IntelliInventory";
        readonly FrmMain main;
        readonly TableSystemConstants sc;

        public InventoryJobsTests()
        {
            // The session the IMS main window builds from its arguments.
            main = new FrmMain(new[] { "127.0.0.1", "sa", "Velrebex2026" });
            // The field is found by its private name, so renaming it in the form breaks every test
            // here.
            sc = (TableSystemConstants)Field(main, "_systemConstants");
        }

        /// <summary>
        /// Keys of the categories made through NewCategory; only these are retired in Dispose.
        /// </summary>
        readonly System.Collections.Generic.List<int> categories = new System.Collections.Generic.List<int>();

        // The main window closes with its forms; the test's own categories are retired, so that the lists of later runs
        // on the same data stay short.
        public void Dispose()
        {
            main.Dispose();
            // Categories are marked inactive rather than deleted, so the materials made in them
            // keep their category row.
            foreach (int category in categories)
                Scalar("UPDATE Inv.CodeMaterialCategory SET isActive = 0 WHERE codeMaterialCategoryID = @c", new SqlParameter("@c", category));
        }

        /// <summary>
        /// Reads a private instance field by its exact name. If the name is missing, GetField
        /// returns null and GetValue throws NullReferenceException. Private fields declared on a
        /// base class are not found this way.
        /// </summary>
        internal static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>
        /// Runs one statement on a new connection and returns the first column of the first row, or
        /// null when there is none, as after an INSERT. Each call opens and closes its own
        /// connection, so consecutive calls share no transaction.
        /// </summary>
        internal static object Scalar(string sql, params SqlParameter[] ps)
        {
            using (var cn = new SqlConnection(Server))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.AddRange(ps);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A material of the category kept in kilograms, bought by the case and used in grams.</summary>
        static int NewMaterial(string name, int category)
        {
            // The material is active, of type 1 and kept in unit 3; the largest key is then taken
            // as its ID, which holds while no other session adds a material in between.
            Scalar("INSERT INTO Inv.MaterialData (englishName, unicodeName, materialDescription, codeMaterialCategoryID, codeMaterialTypeID, codeMaterialUnitIDInStock, isActive) VALUES (@n, N'', N'', @c, 1, 3, 1)",
                new SqlParameter("@n", name), new SqlParameter("@c", category));
            int id = Convert.ToInt32(Scalar("SELECT MAX(materialDataID) FROM Inv.MaterialData"));
            // One conversion row: case unit 1 holds 10 of stock unit 3, one stock unit gives 1000
            // of recipe unit 6, yield 1, with no UPC code.
            Scalar("INSERT INTO Inv.InventoryUnitConversion (MaterialDataID, UPCCode, CaseUnitID, InventoryUnitID, QtyCaseToInventory, RecipeUnitID, QtyInventoryToRecipe, Yield) VALUES (@m, N'', 1, 3, 10, 6, 1000, 1)",
                new SqlParameter("@m", id));
            return id;
        }

        /// <summary>A material category of the test's own, so that its lists hold only the test's materials.</summary>
        int NewCategory(string name)
        {
            Scalar("INSERT INTO Inv.CodeMaterialCategory (englishName, englishDescription, unicodeName, unicodeDescription, isActive) VALUES (@n, N'', N'', N'', 1)", new SqlParameter("@n", name));
            // The key is recorded for Dispose before it is returned, so the category is retired
            // even if the test fails later.
            categories.Add(Convert.ToInt32(Scalar("SELECT MAX(codeMaterialCategoryID) FROM Inv.CodeMaterialCategory")));
            return categories[categories.Count - 1];
        }

        /// <summary>
        /// A material with no row gives null, which Convert.ToDecimal turns into 0; a NULL level
        /// gives DBNull, which it rejects with InvalidCastException.
        /// </summary>
        static decimal Stock(int material) =>
            Convert.ToDecimal(Scalar("SELECT currentLevelsInventory FROM Inv.MaterialData WHERE materialDataID = @m", new SqlParameter("@m", material)));

        /// <summary>
        /// A field of another type makes the cast throw InvalidCastException.
        /// </summary>
        static T Get<T>(object o, string name) => (T)Field(o, name);

        /// <summary>
        /// Finds the menu's button by its Tag string; Single throws when no button or several carry
        /// the tag.
        /// </summary>
        Button MenuButton(string value) =>
            Get<Control>(main, "menu").Controls.OfType<Button>().Single(b => (string)b.Tag == value);

        /// <summary>
        /// Runs an action while a timer answers the modal dialogs it opens, each new one with the next step, which
        /// uses it as a user does (a dialog that a step opens is answered by the step after it). A step that
        /// fails, or dialogs left unanswered after 60 s (an unreachable server takes 15 s to fail), close the dialogs and fail the test.
        /// </summary>
        static void WithDialogs(Action action, params Action<Form>[] steps)
        {
            // Dialogs already handed to a step, so a dialog that stays open over several ticks is
            // answered only once.
            var seen = new System.Collections.Generic.HashSet<Form>();
            int next = 0;
            Exception failure = null;
            // One deadline for the whole run of steps, not one for each dialog.
            DateTime end = DateTime.Now.AddSeconds(60);
            // A Windows Forms timer ticks on the UI thread through the message loop, which keeps
            // running inside the modal loop that the action blocks in.
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Only modal, visible forms count, so the main window and non-modal lists are
                // never answered.
                var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList();
                // The unseen dialog latest in the list of open forms is the one answered.
                Form f2 = open.LastOrDefault(f => !seen.Contains(f));
                // After a failure or the deadline, each tick sets Cancel on every open modal
                // dialog. That closes it and lets the action return, and this repeats until the
                // timer is stopped.
                if (failure != null || DateTime.Now > end)
                {
                    // A step's own exception is kept; a timeout is recorded only when nothing
                    // failed before it.
                    if (failure == null) failure = new TimeoutException("dialogs left open: " + string.Join(", ", open.Select(f => f.Text)));
                    foreach (Form f in open) f.DialogResult = DialogResult.Cancel;
                }
                else if (f2 != null && next < steps.Length)
                {
                    // The dialog is marked seen and the step index moved on before the step runs,
                    // so the next tick cannot hand the same dialog to the following step.
                    seen.Add(f2);
                    Action<Form> step = steps[next++];
                    // posted, so that the timer is free to answer a dialog that the step opens
                    f2.BeginInvoke((MethodInvoker)(() => { try { step(f2); } catch (Exception ex) { failure = ex; } }));
                }
            };
            // The timer starts before the action, so it is already ticking when the action opens
            // its first dialog and blocks.
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
            // An exception from a step is raised here on the test's thread, after the dialogs are
            // closed; the step itself runs posted, where a throw would have nowhere to go but the
            // message loop.
            if (failure != null) throw new Exception("answering a dialog failed", failure);
            // Every step must have run: a step left over means a dialog that the test expected
            // never opened.
            Assert.Equal(steps.Length, next);
        }

        /// <summary>A message box answered with its OK key.</summary>
        static void Ok(Form box) => UserInput.Click(box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "OK"));

        [Fact]
        public void AnInvoiceWithTwoLinesRaisesEachItemsStock()
        {
            // Invoices without a purchase order are entered only when the setting turns purchase orders off.
            using (var cn = new SqlConnection("Data Source=127.0.0.1;User ID=sa;Password=Velrebex2026;Initial Catalog=IntelliConsole"))
            using (var cmd = new SqlCommand("UPDATE dbo.Configuration SET ConfigValue = N'true' WHERE ConfigItem = N'FlagInvPODisabled'", cn))
            { cn.Open(); cmd.ExecuteNonQuery(); }
            // Ticks keep names distinct across runs, and the test's own category limits the
            // invoice form's material list to these two materials.
            int meat = NewCategory("Test Meat " + DateTime.Now.Ticks);
            int beef = NewMaterial("Test Beef " + DateTime.Now.Ticks, meat), pork = NewMaterial("Test Pork " + DateTime.Now.Ticks, meat);
            Scalar("INSERT INTO Inv.SupplierData (supplierEnglishName, supplierUnicodeName, codeSupplierCategoryID, codeCityID, tradePaymentTypeID, isActive) VALUES (N'Test Meats', N'', 1, 1, 1, 1)");
            // The newest supplier key is taken as this test's vendor.
            int supplier = Convert.ToInt32(Scalar("SELECT MAX(supplierDataID) FROM Inv.SupplierData"));
            // A number unique to this run, used to find the invoice's lines at the end.
            string number = "T" + DateTime.Now.Ticks;

            main.Show();
            UserInput.Click(MenuButton("InvoiceEntry"));
            // The invoice list opens as a non-modal form found among the open forms; Single fails
            // if a list from an earlier step is still open.
            using (var list = Application.OpenForms.OfType<IMS.InventoryWin.Invoice.InvoiceDataList>().Single())
                WithDialogs(() => UserInput.Click(Get<Button>(list, "buttonInvoiceNew")), form =>
                {
                    UserInput.Click(Get<TextBox>(form, "textBoxInvoiceNumber"));
                    UserInput.Type(number);
                    // The supplier combo's items are DataRowViews; the one whose SupplierDataID
                    // matches is picked.
                    Touch.Pick(Get<ComboBox>(form, "comboBoxInvoiceSupplier"), v => Convert.ToInt32(((DataRowView)v)["SupplierDataID"]) == supplier);
                    Touch.Pick(Get<ComboBox>(form, "comboBoxCategory"), c => Convert.ToInt32(((DataRowView)c)["codeMaterialCategoryID"]) == meat);
                    var materials = Get<DataGridView>(form, "dgv_MaterialList");
                    var lines = Get<DataGridView>(form, "dataGridViewInvoiceDetail");
                    // each line: the material, its quantity (3 boxes) and amount (60.00), each cell opened with a
                    // double click (after an edit, Mono's grid takes no typing on a single click once another grid
                    // was clicked), then the next material
                    foreach (var line in new[] { new { Id = beef, Qty = "3", Amount = "60" }, new { Id = pork, Qty = "2", Amount = "30" } })
                    {
                        // The material grid's rows carry their DataRow in Tag; clicking the first
                        // cell of this material's row is expected to add a line to the detail
                        // grid.
                        Touch.Cell(materials, materials.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(((DataRow)r.Tag)["MaterialDataID"]) == line.Id).Index, 0);
                        // The line just added is taken to be the detail grid's last row.
                        int row = lines.Rows.Count - 1;
                        Touch.Pause();
                        // Column 4 takes the quantity and column 5 the amount.
                        Touch.Cell(lines, row, 4, true);
                        UserInput.Type(line.Qty);
                        Touch.Pause();
                        Touch.Cell(lines, row, 5, true);
                        UserInput.Type(line.Amount);
                    }
                    UserInput.Click(Get<Button>(form, "buttonInvoiceSave"));
                    // The entry form must close with OK, which it does only when the save went
                    // through.
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                });
            // Worked: the beef line of 3 and the pork line of 2 each raise their material's stock
            // by that quantity, and the amounts 60 + 30 sum to 90 over the invoice's lines.
            Assert.Equal(3m, Stock(beef));
            Assert.Equal(2m, Stock(pork));
            Assert.Equal(90m, Convert.ToDecimal(Scalar("SELECT SUM(d.Amount) FROM Inv.InvoiceDetail d INNER JOIN Inv.Invoice i ON i.InvoiceID = d.InvoiceID WHERE i.invoiceNumber = @n", new SqlParameter("@n", number))));
        }

        [Theory]
        [InlineData("127.0.0.1,1", "Velrebex2026")]   // no server answers there
        [InlineData("127.0.0.1", "wrong")]            // the server refuses the login
        public void AFailedConnectionOpensTheDatabaseDialogAndAValidEntryGoesOn(string server, string password)
        {
            // The window is built with a server where nothing answers, or with a wrong password;
            // showing it is expected to try the connection, report the error and then open the
            // database dialog.
            using (var start = new FrmMain(new[] { server, "sa", password }))
            {
                // Three dialogs are expected in order: the error box, the database settings dialog
                // and the box that confirms the connection.
                WithDialogs(() => start.Show(),
                    // the connection's error, answered with Enter: with the SQL error's stack trace the box can be
                    // taller than the screen, its OK key below it
                    error => Touch.Key(error, "Return"),
                    dialog =>
                    {
                        // the server's address in the four boxes, then the boxes below in turn (each box enables the
                        // next when it is entered): server name (cleared), instance, database, login, password
                        foreach (var box in new[] { new[] { "textBoxIP1", "127" }, new[] { "textBoxIP2", "0" }, new[] { "textBoxIP3", "0" }, new[] { "textBoxIP4", "1" },
                            new[] { "textBoxServerName", "" }, new[] { "textBoxDatabaseInstance", null }, new[] { "textBoxDatabaseName", null },
                            new[] { "textBoxDatabaseLogin", null }, new[] { "textBoxLoginPassword", "Velrebex2026" } })
                        {
                            Touch.Pause();
                            UserInput.Click(Get<TextBox>(dialog, box[0]));
                            // A null value means the box is only clicked, which enables the next
                            // one, and its text is kept.
                            if (box[1] == null) continue;
                            // Ctrl+A and BackSpace clear the box; an empty value leaves it
                            // cleared, as for the server name.
                            UserInput.Key("ctrl+a", "BackSpace");
                            if (box[1].Length > 0) UserInput.Type(box[1]);
                        }
                        UserInput.Click(Get<Button>(dialog, "buttonSave"));
                    },
                    Ok);    // connected
                // After the new settings connect, the window must be shown and enabled, and the
                // Recipe job must list products, which needs a working database.
                Assert.True(start.Visible && start.Enabled);
                UserInput.Click(Get<Control>(start, "menu").Controls.OfType<Button>().Single(b => (string)b.Tag == "Recipe"));
                using (Form recipes = Application.OpenForms.OfType<IMS.InventoryWin.Material.EntryProductMaterialConversion>().Single())
                    Assert.NotEmpty(Get<TreeView>(recipes, "tvProduct").Nodes);
            }
        }

        [Fact]
        public void AnAdjustmentIsPostedFromTheMenu()
        {
            // Category 2 holds the new material, so it appears under the category row clicked
            // below.
            int material = NewMaterial("Test Lettuce " + DateTime.Now.Ticks, 2);
            main.Show();
            UserInput.Click(MenuButton("Adjustment"));
            using (var form = Application.OpenForms.OfType<IMS.InventoryWin.Inventory.FrmQuickInv>().Single())
            {
                // the category Produce, then the material's price and quantity (a double click opens the stock history)
                var categories = Get<DataGridView>(form, "dgvCate");
                // The category grid's rows carry the category key in Tag.
                Touch.Cell(categories, categories.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Tag) == 2).Index, 0);
                var products = Get<DataGridView>(form, "dgvProduct");
                // The product grid's rows carry their DataRow in Tag; the material's row is found
                // by its key.
                int row = products.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(((DataRow)r.Tag)["MaterialDataID"]) == material).Index;
                Touch.Pause();
                // Column 1 takes the price and column 3 the quantity.
                Touch.Cell(products, row, 1);
                UserInput.Type("2.5");
                Touch.Pause();
                Touch.Cell(products, row, 3);
                UserInput.Type("4");
                // OK is clicked directly, outside WithDialogs, so it must open no modal dialog, or
                // the test would block.
                UserInput.Click(Get<Button>(form, "btnOK"));
            }
            Assert.Equal(4m, Stock(material));
            // Type 9 is the transaction type this test expects an adjustment to post; should
            // several rows match, Scalar returns the first row's price.
            Assert.Equal(2.5m, Convert.ToDecimal(Scalar("SELECT Price FROM Inv.InventoryTransaction WHERE MaterialID = @m AND InventoryTransactionTypeID = 9", new SqlParameter("@m", material))));
        }

        [Fact]
        public void AnAdjustmentSavedTwiceIsPostedOnce()
        {
            int material = NewMaterial("Test Carrot " + DateTime.Now.Ticks, 2);
            main.Show();
            UserInput.Click(MenuButton("Adjustment"));
            using (var form = Application.OpenForms.OfType<IMS.InventoryWin.Inventory.FrmQuickInv>().Single())
            {
                var categories = Get<DataGridView>(form, "dgvCate");
                Touch.Cell(categories, categories.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Tag) == 2).Index, 0);
                var products = Get<DataGridView>(form, "dgvProduct");
                int row = products.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(((DataRow)r.Tag)["MaterialDataID"]) == material).Index;
                Touch.Pause();
                Touch.Cell(products, row, 1);
                UserInput.Type("2.5");
                Touch.Pause();
                Touch.Cell(products, row, 3);
                UserInput.Type("4");
                // OK, then OK again on the same page
                UserInput.Click(Get<Button>(form, "btnOK"));
                Touch.Pause();
                // The second OK is clicked on the page exactly as the first one left it.
                UserInput.Click(Get<Button>(form, "btnOK"));
            }
            // The stock must still be the 4 counted once.
            Assert.Equal(4m, Stock(material));
        }

        [Fact]
        public void AMaterialIsAddedWithUnitsAndConversions()
        {
            string unit = "Test Tray " + DateTime.Now.Ticks;
            // Each save method takes its own mode member (Add, AddMode, ADD); a null result is
            // success. The new unit is then found by its unique English name in the list returned
            // for 1.
            Assert.Null(EntryMaterialData._SaveToCodeMaterialUnit(sc, ProgressModes.Modes.Add, "0", "1", unit, "", "", "", "1"));
            DataRow tray = EntryMaterialData._RetrieveAllMaterialUnit(sc, 1).Select().First(r => r["EnglishName"].ToString() == unit);

            // Starts from the data class's initialized object and sets only the name, category 3,
            // type 1 and stock unit 3.
            MaterialData data = MaterialData._InitializeMaterialData();
            data._EnglishName = "Test Flour " + DateTime.Now.Ticks;
            data._CodeMaterialCategoryID = 3;
            data._CodeMaterialTypeID = 1;
            data._CodeMaterialUnitIDInStock = 3;
            Assert.Null(EntryMaterialData._SaveToCodeMaterialData(sc, ProgressModes.Modes.AddMode, data));
            // The new material's key is found by its unique name in category 3's list, not taken
            // from the save.
            int material = Convert.ToInt32(EntryMaterialData._RetrieveAllMaterialByCategory(3, sc).Select().First(r => r["materialName"].ToString() == data._EnglishName)["MaterialDataID"]);

            // The new unit is the case unit: 25 stock units (unit 3) to a case and 1000 recipe
            // units (unit 6) to a stock unit.
            var conversion = new InventoryUnitConversion { MaterialDataID = material, UPCCode = "", CaseUnitID = Convert.ToInt32(tray["CodeMaterialUnitID"]),
                InventoryUnitID = 3, QtyCaseToInventory = 25, RecipeUnitID = 6, QtyInventoryToRecipe = 1000, Yield = 1 };
            Assert.Null(EntryMaterialData._SaveToInventoryUnitConversion(sc, ProgressModes.Modes.ADD, conversion));

            DataTable units = TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(material, sc)._RetrieveDataSet.Tables[0];
            // Three rows are expected, one for each unit of the conversion; the case row's name is
            // the unit's name followed by "(Case)".
            Assert.Equal(3, units.Rows.Count);
            Assert.Contains(units.Select(), r => r["UnitName"].ToString() == unit + "(Case)");
        }

        [Fact]
        public void AMaterialEditedAndSavedKeepsItsStockUnit()
        {
            int category = NewCategory("Test Dairy " + DateTime.Now.Ticks);
            int butter = NewMaterial("Test Butter " + DateTime.Now.Ticks, category);
            main.Show();
            UserInput.Click(MenuButton("InventoryItem"));
            using (var form = Application.OpenForms.OfType<IMS.InventoryWin.Material.FrmEntryMaterialData>().Single())
            {
                Touch.Pick(Get<ComboBox>(form, "cmbCategroy"), v => Convert.ToInt32(((DataRowView)v)["CodeMaterialCategoryID"]) == category);
                // The first row of the material grid is the butter, since the test's own category
                // holds only it.
                Touch.Cell(Get<DataGridView>(form, "dgv_material"), 0, 0);
                // Edit opens the material's edit dialog, which is saved with nothing changed.
                WithDialogs(() => UserInput.Click(Get<Button>(form, "btnEdit_Material")), edit => UserInput.Click(Get<Button>(edit, "buttonDataSave")));
            }
            // kept in kilograms (unit 3), as it was
            Assert.Equal(3, Convert.ToInt32(Scalar("SELECT codeMaterialUnitIDInStock FROM Inv.MaterialData WHERE materialDataID = @m", new SqlParameter("@m", butter))));
        }

        [Fact]
        public void ARecipeIsSavedFromTheMenu()
        {
            string pantry = "Test Pantry " + DateTime.Now.Ticks;
            int rice = NewMaterial("Test Rice " + DateTime.Now.Ticks, NewCategory(pantry));
            main.Show();
            UserInput.Click(MenuButton("Recipe"));
            using (var form = Application.OpenForms.OfType<IMS.InventoryWin.Material.EntryProductMaterialConversion>().Single())
            {
                // a product (a price type where it has several), opened in the tree with the arrow key
                var products = Get<TreeView>(form, "tvProduct");
                // The first top node with children is taken; its first child is a product.
                TreeNode product = products.Nodes.Cast<TreeNode>().First(n => n.Nodes.Count > 0);
                Touch.Node(product);
                // Right expands the selected node, so its children can be reached.
                UserInput.Key("Right");
                product = product.Nodes[0];
                Touch.Pause();
                Touch.Node(product);
                if (product.Nodes.Count > 0)
                {
                    UserInput.Key("Right");
                    product = product.Nodes[0];
                    Touch.Pause();
                    Touch.Node(product);
                }
                // The node's Tag holds the product key and, on a price-type node, the price type
                // after a comma: "57,2" reads as product 57 at price type 2. Without a price type,
                // 0 is passed to the lookup below.
                string[] ids = product.Tag.ToString().Split(',');
                // the material from its category, which puts a line of 1 in the recipe
                TreeNode category = Get<TreeView>(form, "tvInventory").Nodes.Cast<TreeNode>().Single(n => n.Text == pantry);
                Touch.Pause();
                Touch.Node(category);
                UserInput.Key("Right");
                Touch.Pause();
                Touch.Node(category.Nodes[0]);
                // its quantity: the line, Edit, 150 in the edit dialog
                var lines = Get<DataGridView>(form, "dgv");
                // The recipe grid's rows carry the material key in Tag; column 1 of the rice line
                // is clicked to select it for Edit.
                Touch.Cell(lines, lines.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Tag) == rice).Index, 1);
                WithDialogs(() => UserInput.Click(Get<Button>(form, "btnEdit")), edit =>
                {
                    UserInput.Click(Get<TextBox>(edit, "txtQty"));
                    UserInput.Key("ctrl+a", "BackSpace");
                    UserInput.Type("150");
                    UserInput.Click(Get<Button>(edit, "btnOk"));
                });
                // Save reports with a message box, answered with OK.
                WithDialogs(() => UserInput.Click(Get<Button>(form, "btnSave")), Ok);

                string message;
                DataTable recipe = EntryProductMaterialComversion._RetrieveProductMaterialComversionByProductID(sc, Convert.ToInt32(ids[0]), ids.Length > 1 ? Convert.ToInt32(ids[1]) : 0, out message);
                // The quantity typed in the edit dialog, 150, must be what is stored for the rice.
                Assert.Equal(150m, Convert.ToDecimal(recipe.Select().Single(r => Convert.ToInt32(r["MaterialDataID"]) == rice)["QuantityPerUnit"]));
            }
        }

        // A product sold at two price types with the same material in both recipes: the material taken out of the
        // first price type's recipe (a double click on it) and saved stays in the second's.
        [Fact]
        public void AMaterialRemovedFromOnePriceTypesRecipeStaysInTheOthers()
        {
            string kitchen = "Test Kitchen " + DateTime.Now.Ticks, pantry = "Test Pantry " + DateTime.Now.Ticks;
            int oil = NewMaterial("Test Oil " + DateTime.Now.Ticks, NewCategory(pantry));
            // The product side lives in the console catalog, reached by three-part names over the
            // inventory connection.
            Scalar("INSERT INTO IntelliConsole.dbo.ProductCategory (ProductCategoryName, FlagBeDeleted) VALUES (@n, 0)", new SqlParameter("@n", kitchen));
            int category = Convert.ToInt32(Scalar("SELECT MAX(ProductCategoryID) FROM IntelliConsole.dbo.ProductCategory"));
            Scalar("INSERT INTO IntelliConsole.dbo.Product (ProductName, ProductName2, ProductCategoryID, FlagBeDeleted) VALUES (N'Test Fries', N'', @c, 0)", new SqlParameter("@c", category));
            int product = Convert.ToInt32(Scalar("SELECT MAX(ProductID) FROM IntelliConsole.dbo.Product"));
            // Each price type gets a price of 3 and the same oil recipe line, 10 in unit 6.
            foreach (string priceType in new[] { "1", "2" })
            {
                Scalar("INSERT INTO IntelliConsole.dbo.ProductPrice (ProductID, Price, ProductPriceTypeID, FlagBeDeleted) VALUES (@p, 3, @t, 0)", new SqlParameter("@p", product), new SqlParameter("@t", priceType));
                TableProductMaterialConversion._InsertProductMaterialComversion(sc, product.ToString(), oil.ToString(), "6", "10", priceType);
            }
            // The console rows are flagged deleted in finally, whatever the outcome of the test.
            try
            {
                main.Show();
                UserInput.Click(MenuButton("Recipe"));
                using (var form = Application.OpenForms.OfType<IMS.InventoryWin.Material.EntryProductMaterialConversion>().Single())
                {
                    // the product's first price type, opened in the tree with the arrow key
                    TreeNode node = Get<TreeView>(form, "tvProduct").Nodes.Cast<TreeNode>().Single(n => n.Text == kitchen);
                    Touch.Node(node);
                    UserInput.Key("Right");
                    node = node.Nodes[0];
                    Touch.Pause();
                    Touch.Node(node);
                    UserInput.Key("Right");
                    // The price-type node is picked by its Tag, "<product>,1", not by its
                    // position.
                    node = node.Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == product + ",1");
                    Touch.Pause();
                    Touch.Node(node);
                    // Price type 1's recipe shows its one oil line before it is changed.
                    Assert.Equal(1, Get<DataGridView>(form, "dgv").Rows.Count);
                    // the material double-clicked in its category, which takes it out of the recipe, then saved
                    TreeView materials = Get<TreeView>(form, "tvInventory");
                    node = materials.Nodes.Cast<TreeNode>().Single(n => n.Text == pantry);
                    Touch.Pause();
                    Touch.Node(node);
                    UserInput.Key("Right");
                    Touch.Pause();
                    Touch.Click(materials, node.Nodes[0].Bounds, "click --repeat 2 --delay 80 1");
                    Assert.Equal(0, Get<DataGridView>(form, "dgv").Rows.Count);
                    WithDialogs(() => UserInput.Click(Get<Button>(form, "btnSave")), Ok);
                }
                string message;
                // Price type 1 must have no lines left, while price type 2 keeps its one.
                Assert.Empty(EntryProductMaterialComversion._RetrieveProductMaterialComversionByProductID(sc, product, 1, out message).Rows);
                Assert.Single(EntryProductMaterialComversion._RetrieveProductMaterialComversionByProductID(sc, product, 2, out message).Rows);
            }
            finally
            {
                Scalar("UPDATE IntelliConsole.dbo.ProductCategory SET FlagBeDeleted = 1 WHERE ProductCategoryID = @c", new SqlParameter("@c", category));
                Scalar("UPDATE IntelliConsole.dbo.Product SET FlagBeDeleted = 1 WHERE ProductID = @p", new SqlParameter("@p", product));
            }
        }

        [Fact]
        public void ARecipeIsSetAndSalesDeductItsMaterial()
        {
            int material = NewMaterial("Test Rice " + DateTime.Now.Ticks, 3);
            // Stock set to 1000 so the deduction shows: 2 sold at 150 each makes 300, leaving 700.
            Scalar("UPDATE Inv.MaterialData SET currentLevelsInventory = 1000 WHERE materialDataID = @m", new SqlParameter("@m", material));
            // A product key from 900000 to 909999 with no product row; two runs whose ticks agree
            // modulo 10000 get the same key.
            int product = 900000 + (int)(DateTime.Now.Ticks % 10000);
            // Recipe line for price type 1: 150 of the material in unit 6 for each unit sold.
            TableProductMaterialConversion._InsertProductMaterialComversion(sc, product.ToString(), material.ToString(), "6", "150", "1");
            string message;
            DataTable recipe = EntryProductMaterialComversion._RetrieveProductMaterialComversionByProductID(sc, product, 1, out message);
            Assert.Equal(150m, Convert.ToDecimal(recipe.Select().Single()["QuantityPerUnit"]));

            // One sales line of quantity 2 at price type 1, dated now and not deleted.
            Scalar("INSERT INTO IntelliConsole.dbo.SalesOrderDetail (SalesOrderDetailGuid, SalesOrderID, ProductID, Quantity, OrderTime, PriceTypeID, FlagBeDeleted, FlagDeletion) VALUES (NEWID(), N'T1', @p, 2, GETDATE(), 1, 0, 0)",
                new SqlParameter("@p", product));
            // The console's report panel calculates from a hundred years back; the IMS from the last calculation.
            Assert.Null(TableInventoryTransactionData._CalculateInventoryFromSalesOrderDetail(sc, DateTime.Now.AddYears(-100)));
            Assert.Equal(700m, Stock(material));
            // The IMS's own run, from its last calculation, must not deduct the same sale again,
            // so the stock stays 700.
            InventoryTransaction._CalculateInventoryFromSalesOrderDetail(sc);
            Assert.Equal(700m, Stock(material));
        }

        [Fact]
        public void ACountSheetIsMadeCountedAndPostedFromTheMenu()
        {
            string shelf = "Test Shelf " + DateTime.Now.Ticks, sheet = "Test Sheet " + DateTime.Now.Ticks;
            int category = NewCategory(shelf);
            int salt = NewMaterial("Test Salt " + DateTime.Now.Ticks, category);
            main.Show();
            UserInput.Click(MenuButton("Counting"));
            using (var form = Application.OpenForms.OfType<InventoryCounting>().Single())
            {
                // the sheet, named on the CountSheet page
                var tabs = Get<TabControl>(form, "tabControlCounting");
                // Tab 1 is where sheets are named and given lines.
                Touch.Tab(tabs, 1);
                UserInput.Click(Get<Button>(form, "btnAddCountSheet"));
                UserInput.Click(Get<TextBox>(form, "tCountSheet"));
                UserInput.Type(sheet);
                UserInput.Click(Get<Button>(form, "btnCountSheetOK"));
                // The sheet editor is closed before the sheet combo is used.
                UserInput.Click(Get<Button>(form, "btnCloseCountSheet"));
                // its line: the material by category in the line dialog
                Touch.Pick(Get<ComboBox>(form, "cmbCountSheet"), v => ((DataRowView)v)["CountSheetName"].ToString() == sheet);
                WithDialogs(() => UserInput.Click(Get<Button>(form, "btnAddDetail")), line =>
                {
                    Touch.Pick(Get<ComboBox>(line, "cmbCategory"), v => Convert.ToInt32(((DataRowView)v)["codeMaterialCategoryID"]) == category);
                    Touch.Pick(Get<ComboBox>(line, "cmbMaterial"), v => Convert.ToInt32(((DataRowView)v)["materialDataID"]) == salt);
                    UserInput.Click(Get<Button>(line, "btnOK"));
                });
                // The new sheet now has the one salt line.
                Assert.Equal(1, Get<DataGridView>(form, "dgv_CountSheetDetail").Rows.Count);

                // the count: a new batch, the sheet, 7 in its line, saved (and its message), then posted
                Touch.Tab(tabs, 0);
                UserInput.Click(Get<Button>(form, "btnBatchNew"));
                Touch.Pick(Get<ComboBox>(form, "cmbCountingSheet"), v => ((DataRowView)v)["CountSheetName"].ToString() == sheet);
                // The batch's first row is the salt line; its first cell takes the count.
                Touch.Cell(Get<DataGridView>(form, "dgv_counting"), 0, 0, true);
                UserInput.Type("7");
                // Saving and posting each report with a message box, answered with OK.
                WithDialogs(() => UserInput.Click(Get<Button>(form, "btnCountingSave")), Ok);
                WithDialogs(() => UserInput.Click(Get<Button>(form, "btnPost")), Ok);
            }
            // Type 7 is the transaction type this test expects a posted count to have; its
            // quantity is the counted 7.
            Assert.Equal(7m, Convert.ToDecimal(Scalar("SELECT Quantity FROM Inv.InventoryTransaction WHERE MaterialID = @m AND InventoryTransactionTypeID = 7", new SqlParameter("@m", salt))));
        }

        [Fact]
        public void ASheetAddedAfterADetailLineIsClickedIsANewSheet()
        {
            string sheet = "Test Sheet " + DateTime.Now.Ticks, added = "Test Sheet Added " + DateTime.Now.Ticks;
            int salt = NewMaterial("Test Salt " + DateTime.Now.Ticks, NewCategory("Test Shelf " + DateTime.Now.Ticks));
            // The sheet and its one line are inserted directly; the line takes the newest sheet
            // key, so no other session may add a sheet in between.
            Scalar("INSERT INTO Inv.CountSheet (CountSheetName) VALUES (@n)", new SqlParameter("@n", sheet));
            Scalar("INSERT INTO Inv.CountSheetDetail (CountSheetID, MaterialDataID, CountUnitTypeID, LocationID, AreaID, SortOrder, CodeMaterialUnitID) VALUES ((SELECT MAX(CountSheetID) FROM Inv.CountSheet), @m, 2, 1, 1, 0, 3)",
                new SqlParameter("@m", salt));
            // The number of sheets before the form opens; the named sheet must add exactly one.
            int sheets = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Inv.CountSheet"));
            main.Show();
            UserInput.Click(MenuButton("Counting"));
            using (var form = Application.OpenForms.OfType<InventoryCounting>().Single())
            {
                // the sheet's line clicked on the CountSheet page, then a new sheet named
                Touch.Tab(Get<TabControl>(form, "tabControlCounting"), 1);
                Touch.Pick(Get<ComboBox>(form, "cmbCountSheet"), v => ((DataRowView)v)["CountSheetName"].ToString() == sheet);
                // A line of the existing sheet is selected before Add, so the add starts with a
                // sheet and a line already chosen.
                Touch.Cell(Get<DataGridView>(form, "dgv_CountSheetDetail"), 0, 0);
                UserInput.Click(Get<Button>(form, "btnAddCountSheet"));
                UserInput.Click(Get<TextBox>(form, "tCountSheet"));
                UserInput.Type(added);
                UserInput.Click(Get<Button>(form, "btnCountSheetOK"));
            }
            // one more sheet, none renamed
            Assert.Equal(sheets + 1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Inv.CountSheet")));
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Inv.CountSheet WHERE CountSheetName = @n", new SqlParameter("@n", added))));
        }

        [Fact]
        public void AVendorIsAddedFromTheMenu()
        {
            string name = "Test Produce Co " + DateTime.Now.Ticks;
            main.Show();
            UserInput.Click(MenuButton("Vendor"));
            using (var form = Application.OpenForms.OfType<IMS.InventoryWin.Supplier.FrmSupplier>().Single())
                WithDialogs(() => UserInput.Click(Get<Button>(form, "btnSupplier_Add")), add =>
                {
                    // The add dialog keeps its text boxes in a private dictionary keyed by field
                    // name.
                    var boxes = Get<System.Collections.Generic.Dictionary<string, TextBox>>(add, "textBoxes");
                    foreach (var field in new[] { new[] { "SupplierEnglishName", name }, new[] { "PhoneAreaCode", "416" }, new[] { "PhoneNumber", "5550100" } })
                    {
                        Touch.Pause();
                        UserInput.Click(boxes[field[0]]);
                        UserInput.Type(field[1]);
                    }
                    UserInput.Click(Get<Button>(add, "buttonSave"));
                });
            DataRow vendor = EntrySupplierData._RetrieveAllSupplierDataForEdit(sc).Select().Single(r => r["SupplierEnglishName"].ToString() == name);
            // Area code and number are stored apart and come back joined with parentheses and a
            // dash; spaces are removed before the comparison.
            Assert.Equal("(416)555-0100", vendor["Phone"].ToString().Replace(" ", ""));
        }

        // the place-name dialogs that the vendor screen opens show a caption by each box of their editor.
        [Fact]
        public void ThePlaceNameDialogsShowTheirCaptions()
        {
            main.Show();
            UserInput.Click(MenuButton("Vendor"));
            using (var form = Application.OpenForms.OfType<IMS.InventoryWin.Supplier.FrmSupplier>().Single())
                foreach (var dialog in new[] {
                    new[] { "btnContinent", "labelEnglishContinent", "labelChineseContinent" },
                    new[] { "btnNation", "labelContinent", "labelEnglishNation", "labelChineseNation", "labelPostCodeLength", "labelPostCodePartILength", "labelPostCodePartIILength" },
                    new[] { "btnCity", "labelProvince", "labelEnglishCity", "labelChineseCity" } })
                {
                    Touch.Pause();
                    WithDialogs(() => UserInput.Click(Get<Button>(form, dialog[0])), editor =>
                    {
                        // Edit is clicked before the labels are checked; Quit and then Exit close
                        // the dialog.
                        UserInput.Click(Get<Button>(editor, "buttonEdit"));
                        foreach (string name in dialog.Skip(1))
                            Assert.True(Drawn(Get<Label>(editor, name)), dialog[0] + ": " + name + " shows no caption");
                        UserInput.Click(Get<Button>(editor, "buttonQuit"));
                        UserInput.Click(Get<Button>(editor, "buttonExit"));
                    });
                }
        }

        // The supplier list's province tab: its Edit opens the province's own dialog, filled from the row, and the
        // name typed there renames that province (the grid shows it).
        [Fact]
        public void AProvinceIsRenamedFromTheSupplierList()
        {
            string name = "Test Province " + DateTime.Now.Ticks;
            Scalar("INSERT INTO Inv.CodeProvince (codeNationID, provinceEnglishName, provinceChineseName) VALUES ((SELECT MIN(codeNationID) FROM Inv.CodeProvince WHERE codeProvinceID > 0), @n, N'')", new SqlParameter("@n", name));
            // The largest key is taken as the new province's, which the row lookup and the final
            // check use.
            int province = Convert.ToInt32(Scalar("SELECT MAX(codeProvinceID) FROM Inv.CodeProvince"));
            using (var list = new IMS.InventoryWin.Supplier.FrmSupplierList(sc) { StartPosition = FormStartPosition.Manual })
            {
                list.Show();
                // Tab 4 of the supplier list holds the provinces.
                Touch.Tab(Get<TabControl>(list, "tabControlSupplier"), 4);
                var grid = Get<DataGridView>(list, "dgv_Province");
                // The province's row is found by its name in the first column.
                Touch.Cell(grid, grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == name).Index, 0);
                WithDialogs(() => UserInput.Click(Get<Button>(list, "btnProvince_Edit")), edit =>
                {
                    var english = Get<TextBox>(edit, "textBoxEnglishProvince");
                    Assert.Equal(name, english.Text);
                    UserInput.Click(english);
                    UserInput.Key("End");
                    UserInput.Type(" North");
                    // Clicking the other box moves focus out of the English box before the save.
                    UserInput.Click(Get<TextBox>(edit, "textBoxChineseProvince"));
                    UserInput.Click(Get<Button>(edit, "buttonSave"));
                });
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells[0].Value.ToString() == name + " North");
            }
            // Exactly one row starting with the name shows that the edit renamed the province and
            // added none.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Inv.CodeProvince WHERE provinceEnglishName LIKE @n", new SqlParameter("@n", name + "%"))));
            Assert.Equal(name + " North", Scalar("SELECT provinceEnglishName FROM Inv.CodeProvince WHERE codeProvinceID = @p", new SqlParameter("@p", province)));
            Scalar("DELETE FROM Inv.CodeProvince WHERE codeProvinceID = @p", new SqlParameter("@p", province));
        }

        // The supplier list's nation and continent tabs: each Edit opens that tab's editor.
        [Fact]
        public void TheSupplierListsNationAndContinentEditOpenTheirEditors()
        {
            using (var list = new IMS.InventoryWin.Supplier.FrmSupplierList(sc) { StartPosition = FormStartPosition.Manual })
            {
                list.Show();
                // Tab 5 lists nations and tab 6 continents; each grid and button name is built
                // from the tab's name.
                foreach (var tab in new[] { new { Index = 5, Name = "Nation", Editor = typeof(EntryCodeNation) }, new { Index = 6, Name = "Continent", Editor = typeof(EntryCodeContinent) } })
                {
                    Touch.Pause();
                    Touch.Tab(Get<TabControl>(list, "tabControlSupplier"), tab.Index);
                    Touch.Cell(Get<DataGridView>(list, "dgv_" + tab.Name), 0, 0);
                    WithDialogs(() => UserInput.Click(Get<Button>(list, "btn" + tab.Name + "_Edit")), editor =>
                    {
                        // The dialog must be the editor of that tab's kind.
                        Assert.IsType(tab.Editor, editor);
                        UserInput.Click(Get<Button>(editor, "buttonExit"));
                    });
                }
            }
        }

        // A city's form opened with its row (as the city list hands it over) shows the city, and the name typed
        // there renames that city.
        [Fact]
        public void ACityOpenedWithItsRowIsRenamed()
        {
            string name = "Test City " + DateTime.Now.Ticks;
            // The city goes under the lowest province with a positive key.
            Scalar("INSERT INTO Inv.CodeCity (codeProvinceID, cityEnglishName, cityChineseName, cityTaxRate) VALUES ((SELECT MIN(codeProvinceID) FROM Inv.CodeProvince WHERE codeProvinceID > 0), @n, N'', 0)", new SqlParameter("@n", name));
            int city = Convert.ToInt32(Scalar("SELECT MAX(codeCityID) FROM Inv.CodeCity"));
            string error = null;
            // The city's row is taken from the list that joins province and nation, as the city
            // list hands it over.
            DataRow row = Utility.Business.TableCodeCity._RetrieveAllCodeCityWithProvinceAndNation(sc, ref error).Select().Single(r => Convert.ToInt32(r["CodeCityID"]) == city);
            // ShowDialog blocks, so the edit is made by the dialog step.
            using (var form = new FrmCity(sc, row))
                WithDialogs(() => form.ShowDialog(), edit =>
                {
                    var english = Get<TextBox>(edit, "textBoxEnglishCity");
                    Assert.Equal(name, english.Text);
                    UserInput.Click(english);
                    UserInput.Key("End");
                    UserInput.Type(" East");
                    UserInput.Click(Get<TextBox>(edit, "textBoxChineseCity"));
                    UserInput.Click(Get<Button>(edit, "buttonSave"));
                });
            // Exactly one city starting with the name shows that the edit renamed the city and
            // added none.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Inv.CodeCity WHERE cityEnglishName LIKE @n", new SqlParameter("@n", name + "%"))));
            Assert.Equal(name + " East", Scalar("SELECT cityEnglishName FROM Inv.CodeCity WHERE codeCityID = @c", new SqlParameter("@c", city)));
            Scalar("DELETE FROM Inv.CodeCity WHERE codeCityID = @c", new SqlParameter("@c", city));
        }

        /// <summary>A label that a user sees (shown, uncovered) with its caption drawn: not of one colour.</summary>
        static bool Drawn(Label label)
        {
            // Reachable is expected to fail for a label that is hidden or covered; the drawing
            // below checks only the caption.
            UserInput.Reachable(label);
            using (var shot = new System.Drawing.Bitmap(label.Width, label.Height))
            {
                // The label is drawn on its own; any pixel that differs from the top-left one
                // counts as drawn text, so an empty caption, or text in the background colour,
                // fails.
                label.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, shot.Width, shot.Height));
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                        if (shot.GetPixel(x, y) != shot.GetPixel(0, 0)) return true;
            }
            return false;
        }

        [Fact]
        public void TheInventoryReportIsShown()
        {
            // The material in category 4 must appear among the report's rows.
            NewMaterial("Test Report Item " + DateTime.Now.Ticks, 4);
            // The form reads BaseDirectory + "Report\\"; under the test runner BaseDirectory has no closing slash.
            string folder = AppDomain.CurrentDomain.BaseDirectory + "Report";
            System.IO.Directory.CreateDirectory(folder);
            // The report definition is copied from the application's own output folder, replacing
            // a copy left by an earlier run.
            System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FrmMain).Assembly.Location), "Report", "InventoryLevels.rdlc"),
                System.IO.Path.Combine(folder, "InventoryLevels.rdlc"), true);
            // The Reports entry of the menu lists the reports of module Inventory; the report's link opens it.
            main.Show();
            UserInput.Click(MenuButton("Report"));
            using (Form list = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmReportList"))
            {
                // The report item is taken as the first child of the list's first control.
                var item = (BELVANIA.Forms.ucReportItem)list.Controls[0].Controls[0];
                Assert.Equal("InventoryLevels.rdlc", Get<BELVANIA.Business.ReportItem>(item, "_report").ReportFileName);
                var link = Get<LinkLabel>(item, "llblReportItemName");
                // The click is kept to the left 30 pixels of the link, where its text starts.
                WithDialogs(() => Touch.Click(link, new System.Drawing.Rectangle(0, 0, 30, link.Height)), report =>
                {
                    // The viewer's one data source is the table the report shows.
                    var table = (DataTable)Get<Microsoft.Reporting.WinForms.ReportViewer>(report, "reportViewer").LocalReport.DataSources.Single().Value;
                    Assert.Contains(table.Select(), r => r["Material"].ToString().StartsWith("Test Report Item"));
                    // The report is closed inside the step, so WithDialogs finishes without a
                    // timeout.
                    report.Close();
                });
            }
        }

        [Fact]
        public void ACountSheetsLinesAreWrittenAfterItsOldLinesAreCleared()
        {
            int salt = NewMaterial("Test Salt " + DateTime.Now.Ticks, NewCategory("Test Shelf " + DateTime.Now.Ticks));
            Scalar("INSERT INTO Inv.CountSheet (CountSheetName) VALUES (@n)", new SqlParameter("@n", "Test Sheet " + DateTime.Now.Ticks));
            int sheet = Convert.ToInt32(Scalar("SELECT MAX(CountSheetID) FROM Inv.CountSheet"));
            var lines = new DataTable();
            // The lines table holds the four key columns of a sheet line, all typed int.
            foreach (string column in new[] { "MaterialDataID", "CountUnitTypeID", "LocationID", "AreaID" }) lines.Columns.Add(column, typeof(int));
            // One line: salt, count unit type 2, location 1, area 1.
            lines.Rows.Add(salt, 2, 1, 1);
            // the sheet's lines are cleared, then its one line is written on the same connection settings
            Assert.Null(TableInventoryTransactionData._UpdateInventoryCountSheetDetail(sc, sheet, lines));
            // Exactly one line for the salt must be on the sheet after the write.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Inv.CountSheetDetail WHERE CountSheetID = @s AND MaterialDataID = @m",
                new SqlParameter("@s", sheet), new SqlParameter("@m", salt))));
        }

        [Fact]
        public void AnInvoiceLineBoughtByTheCaseShowsTheCase()
        {
            int beef = NewMaterial("Test Beef " + DateTime.Now.Ticks, NewCategory("Test Meat " + DateTime.Now.Ticks));
            Scalar("INSERT INTO Inv.InvoiceData (invoiceNumber, supplierDataID, isDeleted, paidDate, invoiceDescription) VALUES (@n, 1, 0, NULL, N'')", new SqlParameter("@n", "T" + DateTime.Now.Ticks));
            // The invoice header and its variant row are inserted directly, dated now, with a net
            // amount of 50.
            Scalar("INSERT INTO Inv.InvoiceVariateData (invoiceDataID, invoiceDate, receiveDate, netAmount, deductibleTax, nonDeductibleTax, entryDate, entryUser) VALUES ((SELECT MAX(invoiceDataID) FROM Inv.InvoiceData), GETDATE(), GETDATE(), 50, 0, 0, GETDATE(), N'')");
            int invoice = Convert.ToInt32(Scalar("SELECT MAX(invoiceVariateDataID) FROM Inv.InvoiceVariateData"));
            // A variant copied from the material row; the detail line below points to it as the
            // newest variant.
            Scalar("INSERT INTO Inv.MaterialDataVariate (materialDataID, englishName, unicodeName, materialDescription, codeMaterialCategoryID, codeMaterialTypeID, codeMaterialUnitIDInStock) SELECT materialDataID, englishName, unicodeName, materialDescription, codeMaterialCategoryID, codeMaterialTypeID, codeMaterialUnitIDInStock FROM Inv.MaterialData WHERE materialDataID = @m",
                new SqlParameter("@m", beef));
            // 2 cases (unit 1) on the invoice, 20 kilograms (unit 3) in stock
            Scalar("INSERT INTO Inv.InvoiceVariateDetail (invoiceVariateDataID, materialDataVariateID, invoiceQuantity, invoiceCodeMaterialUnitID, netAmount, deductibleTax, nonDeductibleTax, stockQuantity, stockCodeMaterialUnitID) VALUES (@i, (SELECT MAX(materialDataVariateID) FROM Inv.MaterialDataVariate), 2, 1, 50, 0, 0, 20, 3)",
                new SqlParameter("@i", invoice));
            var lines = new DataTable();
            // The table the retrieval fills comes from the caller, with text, decimal and flag
            // columns.
            foreach (string column in new[] { "invoiceVariateDetailID", "MaterialDataID", "MaterialEnglishName", "UnitEnglishName" }) lines.Columns.Add(column, typeof(string));
            foreach (string column in new[] { "MaterialQuantity", "MaterialQuantityInDataBase", "MaterialAmount", "MaterialAmountInDataBase" }) lines.Columns.Add(column, typeof(decimal));
            lines.Columns.Add("RetrieveFromDataBase", typeof(bool));
            lines.Columns.Add("IsDeleteFromDataGrid", typeof(bool));
            EntryInvoiceData._RetrieveInvoiceVariateDetailByInvoiceVariateDataID(sc, invoice.ToString(), lines);
            // The line must show the invoice's 2 in unit 1, named Case, not the 20 in stock unit
            // 3.
            Assert.Equal(2m, lines.Rows[0]["MaterialQuantity"]);
            Assert.Equal("Case", lines.Rows[0]["UnitEnglishName"]);
        }
    }
}
