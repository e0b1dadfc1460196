/*
 * Drives the console's management forms from start to finish and checks what they write by
 * querying the database directly. The static constructor runs the console's startup steps once, in
 * order: settings file, connection check, texts, administrator login, permissions and pool key.
 * Each test then opens a menu entry through FromMenu or InMain, types with UserInput, and answers
 * modal dialogs through OnDialog timers. Each timer is armed before the click that opens its
 * dialog. Find, Field, AssertCaptioned and AssertColumnsNamed walk control trees and private
 * fields by reflection. All tests share one database and the process-wide App and pool state, so
 * the Database collection keeps them from running in parallel with ConsoleMenuJobsTests, which
 * reuses these helpers.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms;
using Xunit;

namespace IntelliConsole.Tests
{
    /// <summary>The console's menu jobs, through its own forms, against the stand-in with the project's scripts.</summary>
    [Collection("Database")]
    public class ConsoleJobsTests
    {
        /// <summary>
        /// Used only by the tests' own queries (Scalar here and the data adapter in
        /// ConsoleMenuJobsTests), so the checks read the database apart from the console's pool;
        /// internal so the other class can reach it.
        /// </summary>
        internal const string Console = "Data Source=127.0.0.1;User ID=sa;Password=Velrebex2026;Initial Catalog=IntelliConsole";

        /// <summary>
        /// Runs once, before the first member of this class is used; ConsoleMenuJobsTests forces it
        /// with RunClassConstructor where it needs these settings. The order matters: the settings
        /// file must exist before the connection check reads it, the check fills the pool whose
        /// LocalTerminalNumber Language.Init takes, and the permissions are read for the user the
        /// login returns.
        /// </summary>
        static ConsoleJobsTests()
        {
            // What MCFrame.Main does before its main window: the settings file, the connection check that fills
            // the pool, the texts, the login of the seeded administrator and its permissions.
            File.WriteAllLines(Cache.GetDataDir("velrebex.dll"), new[] { "Server=127.0.0.1", "UID=sa", "PWD=Velrebex2026" });
            // Cleared so the check below starts as a fresh start does, with no connection string
            // held from before.
            DatabaseHelper.connString = string.Empty;
            DatabaseHelper.DataBaseName = "IntelliConsole";
            // The check is private and static on MCFrame, so it is found and invoked by
            // reflection. A false result throws here, and an exception in a static constructor
            // leaves the type unusable, so every test of the class fails at once.
            Assert.True((bool)typeof(MCFrame).GetMethod("dbConnectionStringIsFine", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            Language.Init(BELVANIA.ConnectionPool.ConnectionPool.LocalTerminalNumber);
            // Employee number 1 with its password; the argument test passes the same pair on the
            // command line.
            App.CurrentUser = User.Login("1", "1234");
            App.GetPermissionInfo(App.CurrentUser);
            // InMain calls this again after each main window closes, because that close leaves the
            // console.
            App.EnterMC();
            // the pool key of the reservation settings, which the main window registers
            BELVANIA.ConnectionPool.ConnectionPool.Add("C1", DatabaseHelper.GetDatabaseConnectionString());
        }

        /// <summary>
        /// Reads an instance field by its exact name, public or private. A wrong name makes
        /// GetField return null, and the GetValue call then throws, so a renamed designer field
        /// shows up here. Private fields declared on a base class of the object's type are not
        /// found.
        /// </summary>
        internal static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>Clicks a box and types the text over what it holds.</summary>
        internal static void Enter(Control box, string text)
        {
            // The click focuses the box, ctrl+a selects all of its text, and the typing replaces
            // the selection; without the select, the typed text would be added to what the box
            // already held.
            UserInput.Click(box);
            UserInput.Key("ctrl+a");
            UserInput.Type(text);
        }

        internal static object Scalar(string sql, params SqlParameter[] ps)
        {
            // Each call opens and disposes its own connection, so it sees what the forms committed
            // and holds nothing between calls. It returns the first column of the first row, or
            // null when no row matches; the tests read null as "not saved".
            using (var cn = new SqlConnection(Console))
            using (var cmd = new SqlCommand(sql, cn))
            {
                // An empty params array adds nothing, so plain statements need no parameters.
                cmd.Parameters.AddRange(ps);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>The first control of type T under parent (depth first) that matches.</summary>
        internal static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            // Depth first: a child's whole subtree is searched before its next sibling, so the
            // first match in control order wins; null when nothing matches.
            foreach (Control c in parent.Controls)
            {
                if (c is T && match((T)c)) return (T)c;
                T found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Each box shown under parent has its caption in words on its row, left of it, in a colour that shows (a group's only
        /// box: the group's).</summary>
        internal static void AssertCaptioned(Control parent)
        {
            // A text counts as words when it holds at least one Unicode letter, and null counts as
            // empty. So "123" and "--" fail while "Qty:" passes.
            Func<string, bool> words = text => Regex.IsMatch(text ?? "", @"\p{L}");
            foreach (Control box in parent.Controls)
            {
                // Only text boxes, combo boxes and date pickers need captions; other controls are
                // only containers to search inside.
                if (!(box is TextBoxBase || box is ComboBox || box is DateTimePicker))
                {
                    if (!(box is UserControl)) AssertCaptioned(box);   // not the on-screen keyboard's own box
                    continue;
                }
                // Hidden boxes are skipped, which is why the product and user tests select each
                // tab page and pump messages before calling this.
                if (!box.Visible) continue;
                // A label captions a box when it is visible, not fully transparent (alpha above
                // 0), holds a letter, sits in the same parent with its top within 10 pixels of the
                // box's top, and ends no more than 2 pixels past the box's left edge. Example: a
                // box at Top 40, Left 120 is captioned by a label at Top 45 with Right 121, but
                // not by one at Top 52 or one with Right 125. The fallback accepts a group box
                // whose text holds words when it holds exactly one such box.
                bool captioned = parent.Controls.OfType<Label>().Any(l => l.Visible && l.ForeColor.A > 0 && words(l.Text) && Math.Abs(l.Top - box.Top) <= 10 && l.Right <= box.Left + 2)
                    || parent is GroupBox && words(parent.Text) && parent.Controls.Cast<Control>().Count(c => c is TextBoxBase || c is ComboBox || c is DateTimePicker) == 1;
                // FindForm names the form, so a failure points at the dialog as well as the box.
                Assert.True(captioned, box.Name + " of " + box.FindForm().Name + " has no caption");
            }
        }

        /// <summary>Each label shown under parent shows no designer name (Productlabel), and each column of its grids and lists is
        /// named in words, not by its designer name (Column quantity), no two columns of one list alike.</summary>
        internal static void AssertColumnsNamed(Control parent)
        {
            // Lowercases the text and strips everything but letters and digits, so "Product
            // label", "product_label" and "Productlabel" all squash to "productlabel".
            Func<string, string> squash = text => Regex.Replace((text ?? "").ToLowerInvariant(), @"[^\p{L}0-9]", "");
            foreach (Control c in parent.Controls)
            {
                if (!c.Visible) continue;
                if (c is Label)
                {
                    // A label fails when its text squashes to its own name; for example, the name
                    // lblTotal and the text "lbl Total" both give "lbltotal".
                    Assert.True(squash(c.Text) != squash(c.Name), c.Name + " shows its designer name");
                    continue;
                }
                // A grid gives its visible columns, and a ListView gives all of its headers, but
                // only in Details view. Each column is a pair of header text and name. Anything
                // else yields null and is searched as a container; grids and lists are not
                // searched inside.
                var columns = c is DataGridView ? ((DataGridView)c).Columns.Cast<DataGridViewColumn>().Where(k => k.Visible).Select(k => Tuple.Create(k.HeaderText, k.Name)).ToList()
                    : c is ListView && ((ListView)c).View == View.Details ? ((ListView)c).Columns.Cast<ColumnHeader>().Select(k => Tuple.Create(k.Text, k.Name)).ToList() : null;
                if (columns == null) { AssertColumnsNamed(c); continue; }
                // Each heading needs a letter and must not squash to the column's name; for
                // example, the header "Column quantity" and the name "Columnquantity" both give
                // "columnquantity" and fail.
                foreach (var k in columns)
                    Assert.True(Regex.IsMatch(k.Item1 ?? "", @"\p{L}") && squash(k.Item1) != squash(k.Item2), "column " + k.Item2 + " of " + c.Name + " is named \"" + k.Item1 + "\"");
                // Duplicates are found on the exact header text, not squashed, so "Price" and
                // "price" count as different; only the first repeated heading is reported.
                string twice = columns.GroupBy(k => k.Item1).Where(g => g.Count() > 1).Select(g => g.Key).FirstOrDefault();
                Assert.True(twice == null, c.Name + " names two columns \"" + twice + "\"");
            }
        }

        /// <summary>Clicks the list's row whose text holds the given text, at the row's centre.</summary>
        internal static void Row(ListView list, string text)
        {
            // First throws when no row's text contains the given text. The match is a substring,
            // so a short text picks the first of several rows that contain it.
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text.Contains(text));
            Rectangle r = item.Bounds;
            // Only the left, top and bottom edges are checked. A row scrolled out of the list's
            // client area fails here, rather than taking a click meant for another row.
            Assert.True(r.Left >= 0 && r.Top >= 0 && r.Bottom <= list.ClientSize.Height, "the row " + item.Text + " is not shown");
            // The x is the middle of the row or of the list's visible width, whichever is
            // narrower, so a wide row is clicked inside the list; for example, a row 600 wide in a
            // list 400 wide is clicked at Left + 200.
            UserInput.Click(list, new Point(r.Left + Math.Min(r.Width, list.ClientSize.Width) / 2, r.Top + r.Height / 2));
            // Fails if the click landed but did not select the item.
            Assert.True(item.Selected, "the row " + item.Text + " did not take the click");
        }

        /// <summary>Acts on the console's main window, open on the screen.</summary>
        internal static void InMain(Action<MCFrameMain> act)
        {
            // A new main window for each call; closing and disposing it in finally keeps it from
            // lingering into the next test even when act throws.
            var main = new MCFrameMain();
            try
            {
                main.Show();
                act(main);
            }
            finally
            {
                main.Close();
                main.Dispose();
                App.EnterMC();   // the main window's close leaves the console
            }
        }

        /// <summary>Clicks the main window's menu entry and acts on the form it opens there.</summary>
        internal static void FromMenu<T>(string entry, Action<T> act) where T : Form
        {
            InMain(main =>
            {
                // Menu entries are link labels found by their exact text; an entry with other text
                // yields null here.
                UserInput.Click(Find<LinkLabel>(main, l => l.Text == entry));
                // The sub-form is looked for among the main window's child controls, not among the
                // open forms, and the first visible one is taken.
                T form = Find<T>(main, f => f.Visible);
                Assert.True(form != null, entry + " opened no " + typeof(T).Name);
                act(form);
            });
        }

        /// <summary>Acts on the dialog of type T once its ShowDialog loop runs; a dialog left open is cancelled.</summary>
        internal static void OnDialog<T>(Action<T> act) where T : Form
        {
            // ShowDialog blocks the click that opens the dialog until the dialog closes, so this
            // timer must be armed before that click. A Windows Forms timer ticks on the UI thread
            // inside the dialog's own message loop, so act runs while ShowDialog waits. The timer
            // polls every 300 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // Only a visible dialog with no result yet is taken, so a dialog already given a
                // result and closing is not acted on again.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                // not while a Load that pumps messages runs: the dialog is not yet on the screen
                if (form == null || new StackTrace().GetFrames().Any(f => f.GetMethod().Name == "OnLoad")) return;
                // Stopped and disposed before act runs, so a long act or a nested dialog does not
                // re-enter this handler. OnDialog calls inside act arm their own timers for the
                // dialogs that act opens.
                timer.Stop();
                timer.Dispose();
                // After act, even one that threw, a dialog still without a result gets Cancel,
                // which ends its ShowDialog so the test can go on; a dialog that act closed with
                // OK keeps that result.
                try { act(form); }
                finally { if (form.DialogResult == DialogResult.None) form.DialogResult = DialogResult.Cancel; }
            };
            // Start returns at once, and the first tick comes 300 ms later, by which time the
            // caller's click has opened the dialog.
            timer.Start();
        }

        [Fact]
        public void TheConsoleStartsByLoginArgument()
        {
            // Today's log file lives under the Documents folder. Logins are counted by splitting
            // the log on the logged phrase, so the count of parts is the number of logins plus 1,
            // and a missing file counts as 1 (none). Example: two earlier logins give 3 parts, and
            // the run must raise that to 4.
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Velrebex", "IM_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            int before = File.Exists(log) ? File.ReadAllText(log).Split(new[] { "User(Employee Id: 1) login." }, StringSplitOptions.None).Length : 1;
            // The executable two folders above the test's base folder, started under mono with
            // "1,1234" as one quoted argument: the employee number and the password joined by a
            // comma.
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "IntelliConsole.exe"));
            using (Process console = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"1,1234\"") { UseShellExecute = false }))
            {
                try
                {
                    int after = before;
                    // Polls every 500 ms for at most 120 rounds (60 seconds), stopping early when
                    // a new login line appears or the process exits.
                    for (int i = 0; i < 120 && after == before && !console.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        if (File.Exists(log)) after = File.ReadAllText(log).Split(new[] { "User(Employee Id: 1) login." }, StringSplitOptions.None).Length;
                    }
                    Assert.True(after > before, "no login logged");
                    // The console must still be running two seconds after the login, which catches
                    // a start that logs in and then exits.
                    Thread.Sleep(2000);
                    Assert.False(console.HasExited);
                }
                finally
                {
                    // Killed in finally, so a running console never outlives the test, whatever
                    // the asserts did.
                    if (!console.HasExited) console.Kill();
                }
            }
        }

        [Fact]
        public void AProductIsAddedWithItsPriceThroughTheProductForms()
        {
            // The product number is the last eight digits of the tick count, so it differs between
            // runs; title keeps the dialog's caption for the failure message.
            string number = (DateTime.Now.Ticks % 100000000).ToString(), title = null;
            FromMenu<mcSubFormProduct>("Product", form =>
            {
                UserInput.Click((TreeView)Field(form, "tvwCategory"));
                UserInput.Key("Home", "Down");   // the first category under the root
                // Armed before the New Product click below, which blocks while this dialog is
                // shown.
                OnDialog<frmProductDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtProductNumber"), number);
                    Enter((TextBox)Field(d, "txtProductName"), "Test Dumplings " + number);
                    Enter((TextBox)Field(d, "tUnitPrice"), "12.50");
                    UserInput.Click((ComboBox)Field(d, "cbTaxGroups"));
                    // Down and Return choose a tax group from the opened list; the database check
                    // only needs a TaxGroupID other than 0.
                    UserInput.Key("Down", "Return");
                    // the most a customer and a table may order are on the Other page; a user clicks its caption, which
                    // UserInput (a click at a control's centre) can't, and Mono's tabs take no keys from the page
                    ((TabControl)Field(d, "tabProduct")).SelectedTab = (TabPage)Field(d, "tbOther");
                    Enter((TextBox)Field(d, "txtMaxQtyCustomer"), "99");
                    Enter((TextBox)Field(d, "txtMaxQtyTable"), "99");
                    // after a save the form offers the next new product: that one is cancelled
                    OnDialog<frmProductDetail>(next => { });
                    UserInput.Click((Button)Field(d, "btnOKOther"));
                    // Read after the OK click, so the failure message shows the caption the dialog
                    // had after saving.
                    title = d.Text;
                });
                UserInput.Click((Button)Field(form, "btnNewProduct"));
            });
            // A null result means no product has that number; its id is then used for the price
            // and tax group checks.
            object id = Scalar("SELECT ProductID FROM Product WHERE ProductNumber = @n", new SqlParameter("@n", number));
            Assert.True(id != null, title);
            Assert.Equal(12.50m, Convert.ToDecimal(Scalar("SELECT Price FROM ProductPrice WHERE ProductID = @p", new SqlParameter("@p", id))));
            Assert.NotEqual(0, Convert.ToInt32(Scalar("SELECT TaxGroupID FROM Product WHERE ProductID = @p", new SqlParameter("@p", id))));
        }

        [Fact]
        public void ASeededComboKeepsItsKitchenPrinterAndTakesItsDearestSelectionsPriceThroughTheProductDialog()
        {
            // Set one second back, so an UpdateDate written in the same second still counts as
            // after the start; for example, a start at 10:00:00.700 gives 09:59:59.700.
            DateTime before = DateTime.Now.AddSeconds(-1);
            // title starts as "no dialog", so a dialog that never appeared is named in the
            // assertion.
            string title = "no dialog", kinds = null, listed = null, shown = null;
            try
            {
                FromMenu<mcSubFormProduct>("Product", form =>
                {
                    var products = (ListView)Field(form, "lvwProducts");
                    UserInput.Click((TreeView)Field(form, "tvwCategory"));
                    UserInput.Key("Home", "Down");   // Mains
                    Row(products, "Lunch Set");
                    OnDialog<frmProductDetail>(d =>
                    {
                        // every page names its fields and columns (its pages turned as the other tests do)
                        var pages = (TabControl)Field(d, "tabProduct");
                        try
                        {
                            // Selecting each page and pumping messages once with DoEvents lets the
                            // page show its controls before the checks, which skip hidden
                            // controls.
                            foreach (TabPage page in pages.TabPages)
                            {
                                pages.SelectedTab = page;
                                Application.DoEvents();
                                AssertCaptioned(page); AssertColumnsNamed(page);
                            }
                            // the combo costs its dearest selection's price: that kind is chosen and its own price deleted
                            pages.SelectedTab = (TabPage)Field(d, "tpCombo");
                            var kind = (ComboBox)Field(d, "cmbComboPriceType");
                            kinds = string.Join(" | ", kind.Items.Cast<string>());
                            // Index 1 is the second kind, "Dearest selection if higher", in the
                            // order the kinds are asserted below.
                            ConsoleMenuJobsTests.Choose(kind, 1);
                            pages.SelectedTab = (TabPage)Field(d, "tpPrice");
                            // The "Every Day" price row is selected for deletion; the confirmation
                            // is answered Yes by a message box timer, which must be armed before
                            // the delete click.
                            Row((ListView)Field(d, "lvwProductPrices"), "Every Day");
                            ConsoleMenuJobsTests.OnMessageBox(DialogResult.Yes);
                            UserInput.Click((Button)Field(d, "btnPriceDelete"));
                        }
                        catch (Exception e) { title = e.Message; return; }   // not saved: the dialog is cancelled
                        // The save is made from the Other page, whose OK button is btnOKOther.
                        pages.SelectedTab = (TabPage)Field(d, "tbOther");
                        UserInput.Click((Button)Field(d, "btnOKOther"));
                        title = d.Text;
                    });
                    // Returns once the edit dialog has closed, so the list row read next reflects
                    // the save.
                    UserInput.Click((Button)Field(form, "btnEditProduct"));
                    // SubItems[1] is the list's second column. It is compared below with the price
                    // box of a dialog reopened on the same row; both must show the combo kind's
                    // text rather than a number.
                    listed = products.Items.Cast<ListViewItem>().First(i => i.Text.Contains("Lunch Set")).SubItems[1].Text;
                    Row(products, "Lunch Set");
                    OnDialog<frmProductDetail>(d => shown = ((TextBox)Field(d, "tUnitPrice")).Text);
                    UserInput.Click((Button)Field(form, "btnEditProduct"));
                });
                // saved (the dialog's checks passed: a printer of its list was chosen) with the Kitchen printer it had
                Assert.True(Convert.ToDateTime(Scalar("SELECT UpdateDate FROM Product WHERE ProductNumber = N'107'")) >= before, title);
                // Compares the two raw scalar values, so the product's PrinterID must be the
                // Kitchen printer's id and of the same type.
                Assert.Equal(Scalar("SELECT PrinterID FROM Printer WHERE PrinterName = N'Kitchen'"), Scalar("SELECT PrinterID FROM Product WHERE ProductNumber = N'107'"));
                // The kinds in the combo's own order, joined with " | ".
                Assert.Equal("The combo's own price | Dearest selection if higher | Sum of selections if higher", kinds);
                Assert.Equal(new[] { "拼菜中最高价", "拼菜中最高价" }, new[] { listed, shown });
            }
            finally
            {
                // the seed's Lunch Set again: the combo's own price, and its price of every day
                Scalar("UPDATE ProductPrice SET FlagBeDeleted = 0 WHERE ProductID IN (SELECT ProductID FROM Product WHERE ProductNumber = N'107'); UPDATE Product SET ComboPriceType = 0 WHERE ProductNumber = N'107'");
            }
        }

        [Fact]
        public void ACategoryIsAddedThroughTheCategoryForm()
        {
            // The suffix is the last five digits of the tick count, so the name differs between
            // runs.
            string name = "Test Soups " + DateTime.Now.Ticks % 100000;
            FromMenu<mcSubFormCategory>("Category", form =>
            {
                UserInput.Click((TreeView)Field(form, "tvwProductCategory"));
                UserInput.Key("Home");   // the root: the new category goes under it
                OnDialog<frmCategoryDetail>(d =>
                {
                    // The dialog's boxes must be captioned before anything is typed.
                    AssertCaptioned(d);
                    // the code it offers is kept
                    UserInput.Click((TextBox)Field(d, "txtCategoryName"));
                    UserInput.Type(name);
                    // The OK button belongs to the on-screen keyboard control inside the dialog,
                    // so Field is applied twice: first for fromKeyBoard1, then for its btnOK.
                    UserInput.Click((Button)Field(Field(d, "fromKeyBoard1"), "btnOK"));
                });
                UserInput.Click((Button)Field(form, "btnNewCategory"));
            });
            // Checked through the business layer, by name, rather than by a query.
            Assert.NotNull(ProductCategory.GetCategory(name));
        }

        [Fact]
        public void AModifierGroupIsAddedThroughTheModifierGroupForm()
        {
            // message starts as "no dialog" and is replaced by the dialog's error label, to
            // explain a missing row.
            string name = "Test Sauces " + DateTime.Now.Ticks % 100000, message = "no dialog";
            FromMenu<mcSubFormModifierGroup2>("Modifier Group", form =>
            {
                OnDialog<frmModifierGroupDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtModifierGroupName"), name);
                    Enter((TextBox)Field(d, "txtMinSelectionCount"), "1");
                    Enter((TextBox)Field(d, "txtMaxSelectionCount"), "2");
                    UserInput.Click((Button)Field(d, "btnOK"));
                    // Read after the OK click, so a save refused by the dialog's checks leaves its
                    // reason here.
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                UserInput.Click((Button)Field(form, "btnAddModifierGroup"));
            });
            object max = Scalar("SELECT MaximumSelection FROM ModifierGroup WHERE ModifierGroupName = @n", new SqlParameter("@n", name));
            Assert.True(max != null, message);
            // Only the maximum of 2 is checked; the minimum of 1 is typed so the pair passes the
            // dialog's checks.
            Assert.Equal(2, Convert.ToInt32(max));
        }

        [Fact]
        public void ATableIsAddedThroughTheStoreForm()
        {
            // "T" followed by up to five digits.
            string name = "T" + DateTime.Now.Ticks % 100000;
            FromMenu<mcSubFormTable>("Store", form =>
            {
                OnDialog<frmTableDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtTableName"), name);
                    Enter((TextBox)Field(d, "tNumberOfPeopleMax"), "6");
                    UserInput.Click((Button)Field(d, "btnOK"));
                });
                UserInput.Click((Button)Field(form, "btnAddTable"));
            });
            // Convert.ToInt32 of a null result gives 0, so a missing table fails as 0 against 6
            // rather than by throwing.
            Assert.Equal(6, Convert.ToInt32(Scalar("SELECT NumberOfPeopleMax FROM [Table] WHERE TableName = @n", new SqlParameter("@n", name))));
        }

        [Fact]
        public void ATaxItemIsAddedThroughTheTaxForm()
        {
            string name = "Test Tax " + DateTime.Now.Ticks % 100000;
            FromMenu<mcSubFormTax>("Taxation", form =>
            {
                OnDialog<frmTaxItemDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtName"), name);
                    Enter((TextBox)Field(d, "txtTaxRate"), "7");
                    UserInput.Click((Button)Field(d, "btnOK"));
                });
                UserInput.Click((Button)Field(form, "btnNewTaxItem"));
            });
            // The tax is deleted in finally, so later tax tests do not see it among the items.
            try
            {
                Assert.Equal(7m, Convert.ToDecimal(Scalar("SELECT TaxRate FROM Tax WHERE TaxName = @n", new SqlParameter("@n", name))));
                Assert.Equal(7m, TaxItem.GetTaxItem(name).Calculate(100m));   // a percentage: 7 on 100
            }
            finally
            {
                Scalar("DELETE FROM Tax WHERE TaxName = @n", new SqlParameter("@n", name));
            }
        }

        [Fact]
        public void AUserIsAddedThroughTheUserForm()
        {
            // Employee numbers fall from 2000 to 11999 (ticks mod 10000, plus 2000), above the
            // administrator's number 1.
            string number = (DateTime.Now.Ticks % 10000 + 2000).ToString();
            FromMenu<mcSubFormUser>("User", form =>
            {
                OnDialog<frmUserDetail>(d =>
                {
                    // its pages as a user turns them (Mono's tabs take no click at a caption here, as on the product dialog)
                    var pages = (TabControl)Field(d, "tbcUser");
                    // Pages are visited last to first, so the dialog is left on its first page
                    // when the typing starts.
                    foreach (TabPage page in pages.TabPages.Cast<TabPage>().Reverse())
                    {
                        pages.SelectedTab = page;
                        Application.DoEvents();
                        AssertCaptioned(page);
                    }
                    Enter((TextBox)Field(d, "txtEmployeeNum"), number);
                    Enter((TextBox)Field(d, "txtFirstName"), "Test Waiter");
                    // The button name is lower-case "btnok", as the field stands.
                    UserInput.Click((Button)Field(d, "btnok"));
                });
                UserInput.Click((Button)Field(form, "btnNewUser"));
            });
            User user = User.GetUserByEmployeeNumber(number);
            Assert.NotNull(user);
            Assert.Equal("Test Waiter", user.FirstName);
        }

        [Fact]
        public void ARoleIsAddedThroughTheRoleForm()
        {
            string name = "Test Cashier " + DateTime.Now.Ticks % 100000;
            FromMenu<mcSubFormRole>("Role", form =>
            {
                OnDialog<frmRoleDetail>(d =>
                {
                    Enter((TextBox)Field(d, "txtRoleName"), name);
                    Enter((TextBox)Field(d, "txtDiscountLimit"), "10");
                    UserInput.Click((Button)Field(d, "btnOK"));
                });
                UserInput.Click((Button)Field(form, "btnNewRole"));
            });
            // Role.Get looks the role up by name; null means not saved.
            Role role = Role.Get(name);
            Assert.NotNull(role);
            Assert.Equal(10m, role.DiscountLimit);
        }

        [Fact]
        public void TheRoleScreenNamesThePermissions()
        {
            FromMenu<mcSubFormRole>("Role", form =>
            {
                // the Manager row chosen: a user clicks it; UserInput clicks a control's centre, and Mono's list takes
                // its arrow keys only in a modal message loop's pre-processing, which the tests' pumping skips
                var roles = (ListView)Field(form, "lvwRoles");
                roles.Items.Cast<ListViewItem>().First(i => i.Text == "Manager").Selected = true;
                var grid = (DataGridView)Field(form, "dgv");
                // More than ten rows, the seed's permission groups for the Manager row.
                Assert.True(grid.Rows.Count > 10);
                // each row is its permission group, named
                DataGridViewRow unnamed = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == null || string.IsNullOrEmpty(r.Cells[1].Value as string));
                Assert.True(unnamed == null, "row " + unnamed?.Index + " names no permission group");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => ((RolePermissionGroup)r.Tag).GroupName == "Allow Gift");
            });
        }

        [Fact]
        public void AnAccountIsAddedThroughTheChartOfAccounts()
        {
            // Seeds one account type only when the table is empty; the new account's type is
            // compared with its relative type below.
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM AccountType")) == 0)
                Scalar("INSERT INTO AccountType (AccountTypeName, Description, FlagDebit, StatementTypeID) VALUES (N'Assets', N'', 1, 2)");
            string id = "T" + DateTime.Now.Ticks % 100000, message = "no dialog";
            using (var form = new mcSubFormAccount())   // no menu entry names it
            {
                form.Show();
                OnDialog<frmNewAccount>(d =>
                {
                    Enter((TextBox)Field(d, "txtAccountID"), id);
                    Enter((TextBox)Field(d, "txtAccountName"), "Test Cash " + id);
                    UserInput.Click((ComboBox)Field(d, "cbbParentAccount"));
                    // Down and Return pick a parent account from the opened list.
                    UserInput.Key("Down", "Return");
                    var leaf = (CheckBox)Field(d, "ckbIsLeafAccount");
                    // The leaf box is cleared when it is ticked, so the new account can hold
                    // children.
                    if (leaf.Checked) UserInput.Click(leaf);
                    UserInput.Click((Button)Field(d, "btnOK"));
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                UserInput.Click((Button)Field(form, "btnNew"));
            }
            Account account = Account.Get(id);
            Assert.True(account != null, message);
            // A new account under a top-level parent is expected at level 1, with the same type as
            // its relative type.
            Assert.Equal(1, account.AccountLevel);
            Assert.Equal(account.AccountTypeID, account.RelativeAccountType.Id);
        }

        [Fact]
        public void TheSynchronisationScreenListsTheTables()
        {
            using (var form = new frmSynchronization(false))
            {
                var grid = (DataGridView)Field(form, "dataGridViewSyncTable");
                Assert.True(grid.Rows.Count > 10);
                // The first cell is compared case-insensitively with the table name.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => string.Equals(r.Cells[0].Value as string, "Product", StringComparison.OrdinalIgnoreCase));
            }
        }

        [Fact]
        public void AGiftCardTransferWaitsForAKnownTargetCard()
        {
            // Seeds one gift card type only when there is none, since each card takes the lowest
            // type id.
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM GiftCardType")) == 0)
                Scalar("INSERT INTO GiftCardType (GiftCardTypeName) VALUES (N'Gift Card')");
            // The target number is the source number with "1" appended, so the two never match;
            // for example, 812345 and 8123451.
            string from = "8" + DateTime.Now.Ticks % 100000, to = from + "1";
            foreach (var card in new[] { Tuple.Create(from, 50), Tuple.Create(to, 10) })
                Scalar("INSERT INTO GiftCard (CardNumber, GiftCardBalance, GiftCardTypeID, FlagActive, InDate) SELECT @n, @b, MIN(GiftCardTypeID), 1, GETDATE() FROM GiftCardType",
                    new SqlParameter("@n", card.Item1), new SqlParameter("@b", card.Item2));
            bool? offered = null, kept = null;
            using (var form = new BELVANIA.Forms.GiftCard.FrmGiftCard())   // no menu entry names it
            {
                form.Show();
                OnDialog<BELVANIA.Forms.GiftCard.FrmTransfer>(d =>
                {
                    Enter((TextBox)Field(d, "tFromCardNumber"), from);
                    Enter((TextBox)Field(d, "tToCardNumber"), to);
                    Enter((TextBox)Field(d, "tFromTransferAmount"), "5");
                    // Read straight after the typing: the transfer button must follow what the
                    // target box holds.
                    offered = ((Button)Field(d, "btnTransfer")).Enabled;
                    Enter((TextBox)Field(d, "tToCardNumber"), to + "9");   // a number no card has
                    kept = ((Button)Field(d, "btnTransfer")).Enabled;
                });
                UserInput.Click((Button)Field(form, "btnTransfer"));
            }
            // Both flags stay null if the dialog never ran, and null fails both checks.
            Assert.True(offered == true, "a known target card: transfer not offered");
            Assert.True(kept == false, "an unknown target card: transfer still offered, to the card typed before");
        }

        [Fact]
        public void ANewProductIsOfferedTheNextNumberOfItsCategory()
        {
            string offered = null, expected = null;
            FromMenu<mcSubFormProduct>("Product", form =>
            {
                var tree = (TreeView)Field(form, "tvwCategory");
                UserInput.Click(tree);
                UserInput.Key("Home", "Down");   // the first category under the root
                // The stored procedure's highest product number for the selected category, kept as
                // a string so its length is known.
                string max = Convert.ToString(Scalar("EXEC GetMaxProductNumberByCateID @c", new SqlParameter("@c", ((ProductCategory)tree.SelectedNode.Tag).Id)));
                // The next number keeps the leading zeros: "0041" gives 42 padded to "0042", while
                // "99" gives "100", which is longer, so PadLeft adds nothing.
                expected = (Convert.ToInt64(max) + 1).ToString().PadLeft(max.Length, '0');
                OnDialog<frmProductDetail>(d => offered = ((TextBox)Field(d, "txtProductNumber")).Text);
                UserInput.Click((Button)Field(form, "btnNewProduct"));
            });
            Assert.Equal(expected, offered);
        }

        [Fact]
        public void AUnitClickedIsTheOneRenamedThroughTheUnitForm()
        {
            // The tick count is read twice, so the two suffixes may differ.
            string first = "Test Box " + DateTime.Now.Ticks % 100000, second = "Test Tray " + DateTime.Now.Ticks % 100000;
            // One count query, used for both names.
            const string Named = "SELECT COUNT(*) FROM MeasureUnit WHERE MeasureUnitName = @n";
            try
            {
                FromMenu<mcSubFormProduct>("Product", form =>
                {
                    UserInput.Click((TreeView)Field(form, "tvwCategory"));
                    UserInput.Key("Home", "Down");
                    OnDialog<frmProductDetail>(d =>
                    {
                        OnDialog<frmProductUnit>(u =>
                        {
                            var grid = (DataGridView)Field(u, "dgv_list");
                            // Both units are added through the same open unit dialog, one OK click
                            // each.
                            foreach (string name in new[] { first, second })
                            {
                                Enter((TextBox)Field(u, "txtTypeName"), name);
                                UserInput.Click((Button)Field(u, "btnOK"));
                            }
                            // the first one clicked, the selection moved on by the arrow key, and the name typed
                            int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[1].Value) == first).Index;
                            // With cutOverflow true, the rectangle covers only the visible part of
                            // the row, and the click lands at its centre.
                            Rectangle r1 = grid.GetRowDisplayRectangle(row, true);
                            UserInput.Click(grid, new Point(r1.Left + r1.Width / 2, r1.Top + r1.Height / 2));
                            // The arrow key moves the selection to the next row before the new
                            // name is typed; the checks then expect the clicked unit renamed and
                            // the second one unchanged.
                            UserInput.Key("Down");
                            Enter((TextBox)Field(u, "txtTypeName"), first + " Large");
                            UserInput.Click((Button)Field(u, "btnOK"));
                        });
                        UserInput.Click((Button)Field(d, "btnMoreProductUnit"));
                    });
                    UserInput.Click((Button)Field(form, "btnNewProduct"));
                });
                // Exactly one unit must carry the new name, and the second must still carry its
                // own.
                Assert.Equal(1, Convert.ToInt32(Scalar(Named, new SqlParameter("@n", first + " Large"))));
                Assert.Equal(1, Convert.ToInt32(Scalar(Named, new SqlParameter("@n", second))));
            }
            finally
            {
                // The LIKE on the first name's prefix removes both the first name and the same
                // name with " Large".
                Scalar("DELETE FROM MeasureUnit WHERE MeasureUnitName LIKE @n + N'%' OR MeasureUnitName = @s", new SqlParameter("@n", first), new SqlParameter("@s", second));
            }
        }
    }
}
