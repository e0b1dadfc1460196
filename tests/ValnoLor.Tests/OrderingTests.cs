using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // The ordering screen (POSForm2 for the default order style 2) opened from the floor plan by a double
    // click on a table, as a user does; each test takes its order there by touching the screen's own keys.
    // The jobs whose keys POSForm2 does not show (its designer parks them outside the screen) are done on
    // POSForm3 (order style 3), which shows them, or under its Other key.
    [Collection("POS")]
    public class OrderingTests
    {
        // Opens the table from the floor plan and runs body on the ordering screen while it is open (it is
        // modal); a screen that body leaves open is left by its exit button.
        public static void OnTable(string name, Action<Form> body)
        {
            frmValnoLor floor = FloorPlan();
            IntelliButton table = floor.pnlFloorPlan.Controls.OfType<IntelliButton>().First(b => b.Tag is Table && ((Table)b.Tag).Name == name);
            bool doubleClick = false;
            EventHandler seen = (s, e) => doubleClick = true;
            table.DoubleClick += seen;
            try { OnScreen(() => UserInput.DoubleClick(table), body); }
            catch (Exception ex) when (ex.Message.Contains("did not open")) { throw new Exception("table " + name + " (" + table.Status + ", double click " + (doubleClick ? "seen" : "not seen") + "): " + ex.Message); }
            finally { table.DoubleClick -= seen; }
        }

        // Runs body on the modal ordering screen that open opens; a screen that body leaves open is left by its
        // exit key, which must close it.
        public static void OnScreen(Action open, Action<Form> body)
        {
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
                Control exit = All(screen).Where(c => c.Name == "btnExit" || c.Name == "btnBarExit" || c.Name == "exit").OrderBy(c => !Shown(c)).FirstOrDefault();
                Func<bool> stillOpen = () => !screen.IsDisposed && screen.Visible && screen.DialogResult == DialogResult.None;    // a result ends its modal loop
                bool told = false;    // a screen may refuse the exit with a message (the quick-meal screens, a sent unpaid ticket)
                Timer watch = new Timer { Interval = 50 };
                watch.Tick += (s2, e2) => told = told || Application.OpenForms.OfType<InfoForm>().Any(x => x.Modal && x.Visible);
                watch.Start();
                try { if (stillOpen() && exit != null) AnswerOK(() => { Reveal(exit); UserInput.Click(exit); Pump(300); }); }
                catch (Exception ex) { failure = failure ?? ex; }
                finally { watch.Stop(); watch.Dispose(); }
                if (stillOpen() && told) screen.DialogResult = DialogResult.Cancel;
                if (stillOpen())
                {
                    failure = failure ?? new Exception("the exit key did not close the screen");
                    screen.DialogResult = DialogResult.Cancel;
                }
            };
            t.Start();
            try { open(); }
            finally { t.Stop(); t.Dispose(); }
            Assert.True(ran, "the ordering screen did not open");
            if (failure != null) throw new Exception("on the ordering screen", failure);
        }

        // The same on the screen of order style 3 (POSForm3).
        static void OnTable3(string name, Action<Form> body)
        {
            App.OrderStyle = 3;
            try { OnTable(name, body); }
            finally { App.OrderStyle = 2; }
        }

        // Presses a button of the screen (or dialog) by its field name, as a touch on it.
        public static void Press(Form screen, string button)
        {
            Control key = Field<Control>(screen, button);
            Reveal(key);
            UserInput.Click(key);
            Pump(150);
        }

        // A screen's other-commands panel (pnlOther) is shown with its Other key when the key to touch lies
        // in it, and put away when it covers the key, as a user does.
        static void Reveal(Control key)
        {
            Form screen = key.FindForm();
            if (screen == null || !HasField(screen, "pnlOther") || !HasField(screen, "btnOther")) return;
            Control other = Field<Control>(screen, "pnlOther"), toggle = Field<Control>(screen, "btnOther");
            if (other.Contains(toggle) || key == toggle) return;
            System.Drawing.Rectangle r = key.RectangleToScreen(key.ClientRectangle);
            bool covered = other.Visible && !other.Contains(key) && other.RectangleToScreen(other.ClientRectangle).Contains(r.Left + r.Width / 2, r.Top + r.Height / 2);
            if ((other.Contains(key) && !other.Visible) || covered) UserInput.Click(toggle);
        }

        static bool HasField(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) return true;
            return false;
        }

        // Touches a menu button (category or product) of the screen, or a key of a dialog, by its caption;
        // pump false leaves out the wait after the touch.
        public static void Touch(Control root, string caption, bool pump = true)
        {
            Func<Button> key = () => All(root).OfType<Button>().FirstOrDefault(x => x.Text == caption && Shown(x));
            Button b = key();
            Button back = All(root).OfType<Button>().FirstOrDefault(x => x.Name == "btnBack" && Shown(x));
            if (b == null && back != null) { UserInput.Click(back); b = key(); }    // from the products back to the categories
            Assert.True(b != null, "no key " + caption + " on the screen");
            Reveal(b);
            UserInput.Click(b);
            if (pump) Pump(150);
        }

        // Presses, answering the modal dialog of the given type that the press opens with answer.
        public static void Answer(string dialog, Action<Form> answer, Action press)
        {
            Exception failure = null;
            bool seen = false;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x.GetType().Name == dialog);   // shown: its keys are visible
                if (f == null) return;
                t.Stop();
                seen = true;
                try { Pump(300); answer(f); }
                catch (Exception ex) { failure = ex; f.DialogResult = DialogResult.Cancel; }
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

        static bool Shown(Control c)
        {
            for (; c != null; c = c.Parent) if (!c.Visible) return false;
            return true;
        }

        // Moves a list's current row to the one wanted by its arrow keys, as a user does (the list takes the
        // keys once touched).
        static void GoToRow(DataGridView list, Func<DataGridViewRow, bool> wanted)
        {
            UserInput.Click(list);
            UserInput.Key("ctrl+Home");
            for (int i = 0; i < list.Rows.Count && (list.CurrentRow == null || !wanted(list.CurrentRow)); i++) UserInput.Key("Down");
            Assert.True(list.CurrentRow != null && wanted(list.CurrentRow), "the row is not in the list");
        }

        public static SalesOrder Order(Form screen)
        {
            return Field<SalesOrder>(screen, HasField(screen, "_CurrentSalesOrder") ? "_CurrentSalesOrder" : "CurrentSalesOrder");
        }

        // A free table, also on a rerun.
        public static void Free(string name)
        {
            Scalar("ValnoLor", "UPDATE dbo.SalesOrder SET FlagOrderSettled = 1 WHERE TableID = (SELECT TableID FROM dbo.[Table] WHERE TableName = @p0)", name);
            Scalar("ValnoLor", "DELETE FROM dbo.UsedTable WHERE TableID = (SELECT TableID FROM dbo.[Table] WHERE TableName = @p0)", name);    // after: the POS gives an unsettled order without one a record again
            App.MultipleEngine.UDP.IsRefresh = true;
            // until the floor plan and the terminals' table record show the table free (a table they still show
            // busy does not open)
            IntelliButton table = Program.FrmMain == null ? null : Program.FrmMain.pnlFloorPlan.Controls.OfType<IntelliButton>().FirstOrDefault(b => b.Tag is Table && ((Table)b.Tag).Name == name);
            Func<TableStaus, bool> free = s => s == TableStaus.UnManaged || s == TableStaus.NotSeated;
            for (int i = 0; i < 100; i++)
            {
                Pump(100);
                UsedTable used = null;    // looked up as the floor plan's double click does
                if (table != null && App.MultipleEngine.UDP.GetObject<UsedTable>("Get", "UsedTable#TableID", ((Table)table.Tag).Id.ToString(), ref used) == 0)
                    used = App.MonkeyUsedTable.GetByTableID(((Table)table.Tag).Id);
                if (i >= 2 && (table == null || free(table.Status)) && (used == null || free(used.TableStatus))) break;
            }
        }

        // Category and product buttons put items on the order; 下单 saves it and the kitchen
        // ticket (receipt type 1) reaches the print spool. As the seed's printers have it, the Receipt printer's
        // item list (printed as the screen closes) and the Kitchen printer's 留底单 (spooled) list the lines the
        // kitchen ticket shows, the Lunch Set with its selections too.
        [Fact]
        public void OrdersFromTheMenuAndSendsToTheKitchen()
        {
            Free("4");
            string id = null, number = null;
            DateTime start = DateTime.Now;
            OnTable("4", screen =>
            {
                Touch(screen, "Mains");
                Touch(screen, "Fish and Chips");
                Touch(screen, "Lunch Set");
                Touch(screen, "Drinks");
                Touch(screen, "Coffee");
                id = Order(screen).Id;
                number = "#" + Order(screen).ShortID;
                Assert.Equal(3, Order(screen).Items.Count);
                Press(screen, "btnSendOrder");
            });
            Assert.Equal(5, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", id)));    // with the Lunch Set's two selections
            Assert.Equal(1, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.PrintReceipts WHERE SalesOrderID = @p0 AND ReceiptType = 1", id)));
            Call(typeof(Program), null, "do_print");    // the status loop's print rounds (the first builds the print engine)
            Call(typeof(Program), null, "do_print");
            Func<string, string[]> lines = title => Regex.Matches(ValnoLor.Tests.Touch.Pdf(start, title, number) ?? "", @"\[Each\](.+?)(?= {2,}|$)", RegexOptions.Multiline).Cast<Match>()
                .Select(m => Regex.Replace(m.Groups[1].Value, "[^A-Za-z]", "")).ToArray();    // letters only: pdftotext reads Coffee's ff as a ligature or a space
            string[] ticket = lines("Kitchen - ");
            Assert.Equal(new[] { "FishandChips", "LunchSet", "FriedRice" }, ticket.Take(3));
            Assert.Equal(ticket, lines("Receipt"));
            Assert.Equal(ticket, lines("留底单"));
        }

        // A product new from the console: its product dialog asks the most a guest may order (最大客人数), which the
        // seed's products leave at 0. At a table without guests none of the product is within that allowance, so its first
        // line rings its price (Coffee as the dialog leaves it, 2.25), not 0.
        [Fact]
        public void AProductWithAPerGuestLimitRingsItsPriceOnItsFirstLine()
        {
            Scalar("ValnoLor", "UPDATE dbo.Product SET MaxQtyCustomer = 99 WHERE ProductName = N'Coffee'");
            Cache.Clear("Products.All");
            try
            {
                Free("4");
                OnTable("4", screen =>
                {
                    Touch(screen, "Drinks");
                    Touch(screen, "Coffee");
                    Assert.Equal(2.25m, Order(screen).Items.Single().SalesAmount);
                });
            }
            finally
            {
                Scalar("ValnoLor", "UPDATE dbo.Product SET MaxQtyCustomer = 0 WHERE ProductName = N'Coffee'");
                Cache.Clear("Products.All");
            }
        }

        // + and − change the selected line's quantity; − at 1 and 删除 take an unsent line away.
        [Fact]
        public void ChangesTheQuantityAndDeletesALine()
        {
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Mains");
                Touch(screen, "Fish and Chips");
                Touch(screen, "Fried Rice");
                Press(screen, "btnAdd");
                Press(screen, "btnAdd");
                Assert.Equal(3m, App.POS.CurrentSelectedOrderDetailItem.Quantity);
                Press(screen, "btnNuims");
                Assert.Equal(2m, Order(screen).Items.Single(i => i.ProductName == "Fried Rice").Quantity);
                Press(screen, "btnDeleteItem");
                Assert.Equal(new[] { "Fish and Chips" }, Order(screen).Items.Select(i => i.ProductName).ToArray());
            });
        }

        // 份量 (frmItemQty) on a line sent to the kitchen locks its quantity: the pad's keys leave it, and the price
        // typed after a touch on the price box is stored (with the reason the audit log asks). On an unsent line the pad
        // types the quantity.
        [Fact]
        public void EditsTheQuantityAndPriceOfALine()
        {
            string id = ValnoLor.Tests.Touch.Send("4", "Fish and Chips");
            try
            {
                OnTable("4", screen =>
                {
                    ListView list = Field<ListView>(Field<Control>(screen, "SalesOrderContainer"), "lvwSalesOrder");
                    System.Drawing.Rectangle row = list.Items[0].Bounds;
                    UserInput.Click(list, new System.Drawing.Point(row.Left + 20, row.Top + row.Height / 2));
                    Answer("frmItemQty", f =>
                    {
                        Control pad = Field<Control>(f, "numpad");
                        Touch(pad, "2");
                        Assert.Equal("1", Field<TextBox>(f, "txtNewQuantity").Text);
                        UserInput.Click(Field<TextBox>(f, "txtNewPrice"));
                        Touch(pad, "C");
                        Touch(pad, "1");
                        Touch(pad, "2");
                        Answer("AuditLog", g => { Touch(g, "Q"); Touch(g, "W"); Press(g, "btnOk"); }, () => Press(f, "btnOK"));
                    }, () => Press(screen, "btnEditItemQty"));
                    Touch(screen, "Mains");
                    Touch(screen, "Fried Rice");
                    Answer("frmItemQty", f => { Touch(Field<Control>(f, "numpad"), "2"); Press(f, "btnOK"); }, () => Press(screen, "btnEditItemQty"));
                    Press(screen, "btnSendOrder");
                });
                Func<string, string> line = product => string.Join(" ", new[] { "Quantity", "UnitPrice", "SalesAmount" }.Select(c => Convert.ToDecimal(Scalar("ValnoLor",
                    "SELECT " + c + " FROM dbo.SalesOrderDetail d JOIN dbo.Product p ON p.ProductID = d.ProductID WHERE d.SalesOrderID = @p0 AND p.ProductName = @p1", id, product)).ToString("0.##")));
                Assert.Equal("1 12 12", line("Fish and Chips"));
                Assert.Equal("2 10.5 21", line("Fried Rice"));
            }
            finally { ValnoLor.Tests.Touch.Clear("4"); }    // on both databases: the console's open order would seat the table again
        }

        // 重复 repeats the selected line, 整单重复 the whole order.
        [Fact]
        public void RepeatsAnItemAndTheOrder()
        {
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Drinks");
                Touch(screen, "Coffee");
                Press(screen, "btnItemRepeat");
                Assert.Equal(2, Order(screen).Items.Count);
                Press(screen, "btnOrderRepeat");
                Assert.Equal(4, Order(screen).Items.Count);
            });
        }

        // 整单暂停 holds the unsent lines: the kitchen gets no ticket for them when the order is sent.
        [Fact]
        public void HoldsTheOrderFromTheKitchen()
        {
            Free("4");
            string id = null;
            OnTable3("4", screen =>
            {
                Touch(screen, "Drinks");
                Touch(screen, "Lemonade");
                Press(screen, "btnHoldOrder");
                Assert.True(Order(screen).Items.All(i => i.Hold));
                id = Order(screen).Id;
                Press(screen, "btnSendOrder");
            });
            Assert.Equal(1, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", id)));
            Assert.Equal(0, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.PrintReceipts WHERE SalesOrderID = @p0 AND ReceiptType = 1", id)));
        }

        // 人数 asks the party size (FrmPartySize) and the order keeps it.
        [Fact]
        public void SetsTheGuests()
        {
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Drinks");
                Touch(screen, "Coffee");
                Answer("FrmPartySize", f => { Touch(f, "3"); Press(f, "btnOK"); }, () => Press(screen, "btnOrderGuest"));
                Assert.Equal(3, Order(screen).NumberOfPeople);
            });
        }

        // 换服务员 (FrmSalesUser) puts the chosen server on every line.
        [Fact]
        public void ChangesTheServer()
        {
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Drinks");
                Touch(screen, "Coffee");
                App.ServerUser = null;
                Answer("FrmSalesUser", f => Touch(f, App.CurrentUser.FullName), () => Press(screen, "btnOrderChangeServer"));
                Assert.All(Order(screen).Items, i => Assert.Equal(App.CurrentUser.Id, i.ServerUserID));
            });
        }

        // Sent and left, the table reopens with its order.
        [Fact]
        public void ExitsAndReopensTheOrder()
        {
            Free("4");
            string id = null;
            OnTable("4", screen =>
            {
                Touch(screen, "Mains");
                Touch(screen, "Fried Rice");
                id = Order(screen).Id;
                Press(screen, "btnSendOrder");
            });
            try
            {
                OnTable("4", screen =>
                {
                    Assert.Equal(id, Order(screen).Id);
                    Assert.Equal(new[] { "Fried Rice" }, Order(screen).Items.Select(i => i.ProductName).ToArray());
                    Press(screen, "btnExit");
                });
            }
            finally { Free("4"); }    // the sent order leaves the table for the next test
        }

        // A line marked sent is recalled (Cancel Item) with a preset reason (AuditLog): the line
        // leaves the order and the reason is logged.
        [Fact]
        public void RecallsASentItemWithItsReason()
        {
            Free("4");
            string id = null;
            OnTable3("4", screen =>
            {
                Touch(screen, "Mains");
                Touch(screen, "Fish and Chips");
                id = Order(screen).Id;
                Press(screen, "btnOrderMarkSent");
                Answer("AuditLog", f => Touch(f, "Customer changed the order", false), () => Press(screen, "btnDeleteItem"));
                Assert.Empty(Order(screen).Items);
                Press(screen, "btnExit");
            });
            Assert.Equal("Customer changed the order", Scalar("ValnoLor", "SELECT TOP 1 Comment FROM dbo.AuditLog WHERE SalesOrderID = @p0", id));
        }

        // 单品折扣 and 整单折扣 (frmApplyDiscount) put the seeded 10% discounts on the line and the order.
        [Fact]
        public void DiscountsAnItemAndTheOrder()
        {
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Mains");
                Touch(screen, "Fish and Chips");
                Answer("frmApplyDiscount", f => { Touch(f, "Discount"); Touch(f, "10% Item"); Press(f, "btnOK"); }, () => Press(screen, "btnDiscountItem"));
                Assert.Equal("10% Item", Order(screen).Items[0].RelatedDiscount.Name);
                Assert.Equal(1.30m, Order(screen).Items[0].DiscountAmount);
                Touch(screen, "Drinks");
                Touch(screen, "Coffee");
                Answer("frmApplyDiscount", f => { Touch(f, "Discount"); Touch(f, "10% Order"); Press(f, "btnOK"); }, () => Press(screen, "btnDiscountOrder"));
                Assert.Equal("10% Order", Order(screen).OrderDiscount.Name);
                Assert.Equal(0.22m, Order(screen).TotalOrderDiscount);    // of the coffee: a line with its own discount is left out
            });
        }

        // On the default screen (POSForm2) with categories on two pages: a third or later category (the first free
        // slot from 3; the site's admin test leaves a category of its own) and one on the category panel's second page
        // (slot 25, past its 24 keys, reached with its page key ∨), each with a product of its own, are ordered from and
        // sent. The categories and products are removed afterwards.
        [Fact]
        public void OrdersFromTheThirdCategoryAndTheSecondPage()
        {
            string[] categories = { "Desserts", "Specials" }, products = { "Ice Cream", "Soup" };
            int[] slots = { Convert.ToInt32(Scalar("ValnoLor", "SELECT ISNULL(MAX(CategoryButtonID), 2) + 1 FROM dbo.CategoryButton WHERE CategoryButtonID BETWEEN 3 AND 23")), 25 };
            Action menuChanged = () => { foreach (string key in new[] { "CategoryButton.All", "ProductCategory.All", "Products.All" }) Cache.Clear(key); };
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    int category = Convert.ToInt32(Scalar("ValnoLor", "INSERT INTO dbo.ProductCategory (ParentCategoryID, ProductCategoryName, ProductCategoryName2, Description, CateNumber, ImageFile, FlagShowPrice, FlagIsDeleted, FlagBeDeleted) VALUES (0, @p0, @p0, N'', N'', N'', 1, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", categories[i]));
                    int product = Convert.ToInt32(Scalar("ValnoLor", "INSERT INTO dbo.Product (ProductNumber, ProductName, ProductName2, Description, TaxGroupID, ProductCategoryID, ProductSizeID, ProductUnitID, ImageID, ProductTypeCodeID, BarCodeNumber, TaxExemptCode, FlagActiveProduct, FlagDiscountAllowed, FlagAuthorizedForSale, FlagIsDeleted, CreateDate, UpdateDate, PrinterID, PrinterID2, PrinterID3, FlagBeDeleted, MaxQtyCustomer, MaxQtyTable, PrintColor, DefaultOptionCategoryID, KitchenPrintName, KitchenPrintName2, RelatedProductGroupID, ProductGroupID, ComboPriceType, ImageFile, PinYin) " +
                        "SELECT N'', @p0, @p0, Description, TaxGroupID, @p1, ProductSizeID, ProductUnitID, ImageID, ProductTypeCodeID, BarCodeNumber, TaxExemptCode, FlagActiveProduct, FlagDiscountAllowed, FlagAuthorizedForSale, FlagIsDeleted, GETDATE(), GETDATE(), PrinterID, PrinterID2, PrinterID3, FlagBeDeleted, MaxQtyCustomer, MaxQtyTable, PrintColor, DefaultOptionCategoryID, @p0, KitchenPrintName2, RelatedProductGroupID, ProductGroupID, ComboPriceType, ImageFile, N'' FROM dbo.Product WHERE ProductName = N'Coffee'; SELECT CAST(SCOPE_IDENTITY() AS int)", products[i], category));
                    Scalar("ValnoLor", "INSERT INTO dbo.ProductPrice (ProductID, DayID, FromTime, ToTime, Price, ProductPriceTypeID, FlagBeDeleted) VALUES (@p0, 0, N'', N'', 4.50, 1, 0)", product);
                    Scalar("ValnoLor", "INSERT INTO dbo.CategoryButton (CategoryButtonID, CategoryID, ColorID, Description, FlagBeDeleted) VALUES (@p0, @p1, 1, @p2, 0)", slots[i], category, categories[i]);
                    Scalar("ValnoLor", "INSERT INTO dbo.ProductButton (ProductButtonID, CategoryButtonID, CategoryID, ProductCategoryID, ProductID, ColorID, Description, FlagBeDeleted) VALUES (1, @p0, @p1, @p1, @p2, 3, @p3, 0)", slots[i], category, product, products[i]);
                }
                menuChanged();
                Free("4");
                string id = null;
                OnTable("4", screen =>
                {
                    Touch(screen, "Desserts");
                    Touch(screen, "Ice Cream");
                    UserInput.Click(Field<Control>(Field<Control>(screen, "CategoryContainer"), "btnPageDown"));
                    Touch(screen, "Specials");
                    Touch(screen, "Soup");
                    id = Order(screen).Id;
                    Press(screen, "btnSendOrder");
                });
                Assert.Equal(2, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail d JOIN dbo.Product p ON p.ProductID = d.ProductID WHERE d.SalesOrderID = @p0 AND p.ProductName IN (N'Ice Cream', N'Soup')", id)));
            }
            finally
            {
                foreach (string category in categories)
                    Scalar("ValnoLor", "DELETE FROM dbo.ProductButton WHERE ProductCategoryID IN (SELECT ProductCategoryID FROM dbo.ProductCategory WHERE ProductCategoryName = @p0); " +
                        "DELETE FROM dbo.CategoryButton WHERE CategoryID IN (SELECT ProductCategoryID FROM dbo.ProductCategory WHERE ProductCategoryName = @p0); " +
                        "DELETE FROM dbo.ProductPrice WHERE ProductID IN (SELECT p.ProductID FROM dbo.Product p JOIN dbo.ProductCategory c ON c.ProductCategoryID = p.ProductCategoryID WHERE c.ProductCategoryName = @p0); " +
                        "DELETE FROM dbo.Product WHERE ProductCategoryID IN (SELECT ProductCategoryID FROM dbo.ProductCategory WHERE ProductCategoryName = @p0); " +
                        "DELETE FROM dbo.ProductCategory WHERE ProductCategoryName = @p0", category);
                menuChanged();
                Free("4");
            }
        }

        // A product with a modifier group asks for its modifiers (frmPickModifier); the one touched goes
        // on the line.
        [Fact]
        public void OrdersAnItemWithAModifier()
        {
            Free("4");
            OnTable("4", screen =>
            {
                Touch(screen, "Mains");
                Answer("frmPickModifier", f => { Touch(f, "Extra Cheese"); Press(f, "btnOK"); }, () => Touch(screen, "Burger"));
                Assert.Equal("Extra Cheese", Order(screen).Items.Single().ModifierItems.Single().ProductName);
            });
        }

        // A combo whose one selection leaves nothing to choose puts its products under the combo line. As the
        // seed has it (ComboPriceType 0) it rings its own 14.00 and its selections 0, unless a selection's product
        // adds its price to the combo (FlagAddPriceToCombo); with the dearest-selection kind (1) or the sum of the
        // selections (2) and its own price deleted, as the console saves them, it rings Fried Rice's 10.50 or both's
        // 12.75 and its selections 0. A sent order keeps the amounts on the screen's total and in the database.
        [Fact]
        public void OrdersACombo()
        {
            int set = Convert.ToInt32(Scalar("ValnoLor", "SELECT ProductID FROM dbo.Product WHERE ProductName = N'Lunch Set'"));
            int coffee = Convert.ToInt32(Scalar("ValnoLor", "SELECT ProductID FROM dbo.Product WHERE ProductName = N'Coffee'"));
            Action changed = () => { foreach (string key in new[] { "Products.All", "ProductPriceItem.List." + set, "ProductPriceItem.UpdateTime." + set }) Cache.Clear(key); };
            // kind and Coffee's flag as saved; the combo's and its selections' amounts; the total of a sent order, or null
            Action<int, int, decimal[], string> rings = (kind, adds, amounts, total) =>
            {
                Scalar("ValnoLor", "UPDATE dbo.Product SET ComboPriceType = @p1 WHERE ProductID = @p0; UPDATE dbo.ProductPrice SET FlagBeDeleted = CASE WHEN @p1 = 0 THEN 0 ELSE 1 END WHERE ProductID = @p0; " +
                    "UPDATE dbo.Product SET FlagAddPriceToCombo = @p2 WHERE ProductID = @p3", set, kind, adds, coffee);
                changed();
                Free("4");
                string id = null;
                DateTime start = DateTime.Now;
                OnTable("4", screen =>
                {
                    Touch(screen, "Mains");
                    Touch(screen, "Lunch Set");
                    SalesOrderItem combo = Order(screen).Items.Single();
                    Assert.Equal(new[] { "Fried Rice", "Coffee" }, combo.ComboSelectionItems.Select(i => i.ProductName).ToArray());
                    Assert.Equal(amounts, new[] { combo.SalesAmount }.Concat(combo.ComboSelectionItems.Select(i => i.SalesAmount)).ToArray());
                    if (total == null) return;
                    Assert.EndsWith(total, Field<Label>(screen, "lblTotal").Text);    // with the seed's GST of 5 %
                    id = Order(screen).Id;
                    Press(screen, "btnSendOrder");
                });
                if (total == null) return;
                string list = ValnoLor.Tests.Touch.Pdf(start, "Receipt", "#" + id.Substring(8, 7)) ?? "";    // its item list, with what its lines ring
                Assert.Contains("1[Each]Lunch Set", list);
                Assert.Equal(amounts.Where(a => a > 0).Select(a => "￥" + (double)a), Regex.Matches(list, "￥\\S+").Cast<Match>().Select(m => m.Value));
                Assert.Equal(amounts[0], Scalar("ValnoLor", "SELECT SUM(SalesAmount) FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0", id));
                Assert.Equal(amounts[0], Scalar("ValnoLor", "SELECT SalesAmount FROM dbo.SalesOrderDetail WHERE SalesOrderID = @p0 AND ProductID = @p1", id, set));
            };
            try
            {
                rings(0, 0, new[] { 14.00m, 0m, 0m }, "14.7");    // the total shows no trailing 0
                rings(0, 1, new[] { 14.00m, 0m, 2.25m }, null);
                rings(1, 0, new[] { 10.50m, 0m, 0m }, "11.02");
                rings(2, 0, new[] { 12.75m, 0m, 0m }, null);
            }
            finally
            {
                Scalar("ValnoLor", "UPDATE dbo.Product SET ComboPriceType = 0 WHERE ProductID = @p0; UPDATE dbo.ProductPrice SET FlagBeDeleted = 0 WHERE ProductID = @p0; UPDATE dbo.Product SET FlagAddPriceToCombo = 0 WHERE ProductID = @p1", set, coffee);
                changed();
                Free("4");
            }
        }

        // An open item asks its name and price (FrmOpenProduct), each typed into the box that stands beside
        // its caption, and the line takes them. The product that the dialog's OK adds to the menu is removed afterwards.
        [Fact]
        public void OrdersAnOpenPriceItem()
        {
            Free("4");
            try
            {
                OnTable("4", screen =>
                {
                    Touch(screen, "Mains");
                    Answer("FrmOpenProduct", f =>
                    {
                        UserInput.Click(Beside(Field<Label>(f, "lblItemName")));
                        UserInput.Type("Sea Bass");
                        UserInput.Click(Beside(Field<Label>(f, "lblPrice")));
                        UserInput.Type("18.50");
                        Press(f, "buttonOK");
                    }, () => Touch(screen, "Market Fish"));
                    SalesOrderItem line = Order(screen).Items.Single();
                    Assert.Equal("Sea Bass", line.ProductName);
                    Assert.Equal(18.50m, line.UnitPrice);
                });
            }
            finally
            {
                Scalar("ValnoLor", "DELETE FROM dbo.ProductButton WHERE ProductID IN (SELECT ProductID FROM dbo.Product WHERE ProductName = N'Sea Bass'); " +
                    "DELETE FROM dbo.ProductPrice WHERE ProductID IN (SELECT ProductID FROM dbo.Product WHERE ProductName = N'Sea Bass'); DELETE FROM dbo.Product WHERE ProductName = N'Sea Bass'");
                foreach (string key in new[] { "Products.All", "GetProductButtonsByCategory.ID.1" }) Cache.Clear(key);    // the menu of Mains as it was
            }
        }

        // The first text box right of a caption, on its line, as a user reads a dialog.
        static TextBox Beside(Label caption)
        {
            System.Drawing.Rectangle c = caption.RectangleToScreen(caption.ClientRectangle);
            return All(caption.FindForm()).OfType<TextBox>().Where(Shown).Select(b => new { b, r = b.RectangleToScreen(b.ClientRectangle) })
                .Where(x => x.r.Left >= c.Left + c.Width / 2 && x.r.Top < c.Bottom && x.r.Bottom > c.Top).OrderBy(x => x.r.Left).Select(x => x.b).First();
        }

        // 移菜 (FrmMoveItem, then the table in FrmMoveItemSelectTable) moves a line to table 2's order.
        [Fact]
        public void MovesAnItemToAnotherTable()
        {
            Free("2");
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Mains");
                Touch(screen, "Fish and Chips");
                Touch(screen, "Drinks");
                Touch(screen, "Lemonade");
                Answer("FrmMoveItem", f =>
                {
                    DataGridView from = Field<DataGridView>(f, "dataGridViewFromTable");
                    GoToRow(from, r => ((SalesOrderItem)r.Tag).ProductName == "Lemonade");
                    Press(f, "btnMoveItem");
                    Answer("FrmMoveItemSelectTable", g => { Touch(g, "2"); Press(g, "btnMove"); }, () => Press(f, "btnNext"));
                }, () => Press(screen, "btnItemMoveItem"));
                Assert.Equal(new[] { "Fish and Chips" }, Order(screen).Items.Select(i => i.ProductName).ToArray());
            });
            Func<int> moved = () => Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.SalesOrderDetail d JOIN dbo.SalesOrder o ON o.SalesOrderID = d.SalesOrderID WHERE o.TableID = 2 AND o.FlagOrderSettled = 0 AND d.ProductID = 4"));
            for (int i = 0; i < 50 && moved() == 0; i++) Pump(100);    // table 2's order is saved through its terminal
            Assert.Equal(1, moved());
        }

        // 顾客 (FrmGetCustomer) lists the members; the one found by its phone number and picked goes on
        // the order.
        [Fact]
        public void PutsACustomerOnTheOrder()
        {
            Guid member = Guid.NewGuid();
            string phone = "555" + new Random().Next(1000000, 9999999);
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                Scalar(db, "INSERT INTO dbo.Customer (ID, FirstName, LastName, Phone, Sex, FlagIsActive, FlagBeDeleted, CreatedDate) VALUES (@p0, N'Ann', N'Lee', @p1, 2, 1, 0, GETDATE())", member, phone);
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Drinks");
                Touch(screen, "Coffee");
                Answer("FrmGetCustomer", f =>
                {
                    UserInput.Click(All(f).OfType<TextBox>().First(Shown));    // the search box over the keyboard
                    UserInput.Type(phone);
                    DataGridView list = Field<DataGridView>(f, "dataGridViewGuest");
                    for (int i = 0; i < 30 && !(list.Rows.Count == 1 && member.Equals(list.Rows[0].Tag)); i++) Pump(200);    // the list reloads on its timer
                    UserInput.Click(list);
                    Press(f, "btnSelect");
                }, () => Press(screen, "BtnCustomers"));
                Assert.Equal(member, Order(screen).CustomerID);
            });
        }

        // 附加说明 (FrmItemOption2) puts the seeded note on the selected line.
        [Fact]
        public void PutsANoteOnAnItem()
        {
            Free("4");
            OnTable3("4", screen =>
            {
                Touch(screen, "Drinks");
                Touch(screen, "Lemonade");
                Answer("FrmItemOption2", f => { Touch(f, "Notes"); Touch(f, "No ice"); Press(f, "btnCancel"); }, () => Press(screen, "btnOption"));
                Assert.Equal("No ice", Order(screen).Items[0].Options.Single().OptionItemName);
            });
        }
    }
}
