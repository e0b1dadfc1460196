using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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
        const string Console = "Data Source=127.0.0.1;User ID=sa;Password=Velrebex2026;Initial Catalog=IntelliConsole";

        static ConsoleJobsTests()
        {
            // What MCFrame.Main does before its main window: the settings file, the connection check that fills
            // the pool, the texts, the login of the seeded administrator and its permissions.
            File.WriteAllLines(Cache.GetDataDir("velrebex.dll"), new[] { "Server=127.0.0.1", "UID=sa", "PWD=Velrebex2026" });
            DatabaseHelper.connString = string.Empty;
            DatabaseHelper.DataBaseName = "IntelliConsole";
            Assert.True((bool)typeof(MCFrame).GetMethod("dbConnectionStringIsFine", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            Language.Init(BELVANIA.ConnectionPool.ConnectionPool.LocalTerminalNumber);
            App.CurrentUser = User.Login("1", "1234");
            App.GetPermissionInfo(App.CurrentUser);
            App.EnterMC();
            // the pool key of the reservation settings, which the main window registers
            BELVANIA.ConnectionPool.ConnectionPool.Add("C1", DatabaseHelper.GetDatabaseConnectionString());
        }

        internal static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        internal static void Call(object o, string name) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty });

        internal static object Scalar(string sql, params SqlParameter[] ps)
        {
            using (var cn = new SqlConnection(Console))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.AddRange(ps);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Acts on the dialog of type T once its ShowDialog loop runs; a dialog left open is cancelled.</summary>
        internal static void OnDialog<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                try { act(form); }
                finally { if (form.DialogResult == DialogResult.None) form.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
        }

        [Fact]
        public void TheConsoleStartsByLoginArgument()
        {
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Velrebex", "IM_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            int before = File.Exists(log) ? File.ReadAllText(log).Split(new[] { "User(Employee Id: 1) login." }, StringSplitOptions.None).Length : 1;
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "IntelliConsole.exe"));
            using (Process console = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"1,1234\"") { UseShellExecute = false }))
            {
                try
                {
                    int after = before;
                    for (int i = 0; i < 120 && after == before && !console.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        if (File.Exists(log)) after = File.ReadAllText(log).Split(new[] { "User(Employee Id: 1) login." }, StringSplitOptions.None).Length;
                    }
                    Assert.True(after > before, "no login logged");
                    Thread.Sleep(2000);
                    Assert.False(console.HasExited);
                }
                finally
                {
                    if (!console.HasExited) console.Kill();
                }
            }
        }

        [Fact]
        public void AProductIsAddedWithItsPriceThroughTheProductForms()
        {
            string number = (DateTime.Now.Ticks % 100000000).ToString(), title = null;
            using (var form = new mcSubFormProduct())
            {
                form.Show();
                var tree = (TreeView)Field(form, "tvwCategory");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                OnDialog<frmProductDetail>(d =>
                {
                    ((TextBox)Field(d, "txtProductNumber")).Text = number;
                    ((TextBox)Field(d, "txtProductName")).Text = "Test Dumplings " + number;
                    ((TextBox)Field(d, "tUnitPrice")).Text = "12.50";
                    ((TextBox)Field(d, "txtMaxQtyCustomer")).Text = "99";
                    ((TextBox)Field(d, "txtMaxQtyTable")).Text = "99";
                    ((CheckBox)Field(d, "ckFreeTax")).Checked = false;
                    ((ComboBox)Field(d, "cbTaxGroups")).SelectedIndex = 0;
                    Call(d, "btnOK_Click");
                    title = d.Text;
                    // after a save the form offers the next new product: that one is cancelled
                    OnDialog<frmProductDetail>(next => { });
                });
                Call(form, "btnNewProduct_Click");
            }
            object id = Scalar("SELECT ProductID FROM Product WHERE ProductNumber = @n", new SqlParameter("@n", number));
            Assert.True(id != null, title);
            Assert.Equal(12.50m, Convert.ToDecimal(Scalar("SELECT Price FROM ProductPrice WHERE ProductID = @p", new SqlParameter("@p", id))));
        }

        [Fact]
        public void ACategoryIsAddedThroughTheCategoryForm()
        {
            string name = "Test Soups " + DateTime.Now.Ticks % 100000;
            using (var form = new mcSubFormCategory())
            {
                form.Show();
                var tree = (TreeView)Field(form, "tvwProductCategory");
                tree.SelectedNode = tree.Nodes[0];
                OnDialog<frmCategoryDetail>(d =>
                {
                    ((TextBox)Field(d, "tCateNumber")).Text = "T" + DateTime.Now.Second;
                    ((TextBox)Field(d, "txtCategoryName")).Text = name;
                    Call(d, "btnOK_Click");
                });
                Call(form, "btnNewCategory_Click");
            }
            Assert.NotNull(ProductCategory.GetCategory(name));
        }

        [Fact]
        public void AModifierGroupIsAddedThroughTheModifierGroupForm()
        {
            string name = "Test Sauces " + DateTime.Now.Ticks % 100000, message = "no dialog";
            using (var form = new mcSubFormModifierGroup2())
            {
                form.Show();
                OnDialog<frmModifierGroupDetail>(d =>
                {
                    ((TextBox)Field(d, "txtModifierGroupName")).Text = name;
                    ((TextBox)Field(d, "txtMinSelectionCount")).Text = "1";
                    ((TextBox)Field(d, "txtMaxSelectionCount")).Text = "2";
                    Call(d, "btnOK_Click");
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                Call(form, "btnAddModifierGroup_Click");
            }
            object max = Scalar("SELECT MaximumSelection FROM ModifierGroup WHERE ModifierGroupName = @n", new SqlParameter("@n", name));
            Assert.True(max != null, message);
            Assert.Equal(2, Convert.ToInt32(max));
        }

        [Fact]
        public void ATableIsAddedThroughTheStoreForm()
        {
            string name = "T" + DateTime.Now.Ticks % 100000;
            using (var form = new mcSubFormTable())
            {
                form.Show();
                OnDialog<frmTableDetail>(d =>
                {
                    ((TextBox)Field(d, "txtTableName")).Text = name;
                    ((TextBox)Field(d, "tNumberOfPeopleMax")).Text = "6";
                    Call(d, "btnOK_Click");
                });
                Call(form, "btnAddTable_Click");
            }
            Assert.Equal(6, Convert.ToInt32(Scalar("SELECT NumberOfPeopleMax FROM [Table] WHERE TableName = @n", new SqlParameter("@n", name))));
        }

        [Fact]
        public void ATaxItemIsAddedThroughTheTaxForm()
        {
            string name = "Test Tax " + DateTime.Now.Ticks % 100000;
            using (var form = new mcSubFormTax())
            {
                form.Show();
                OnDialog<frmTaxItemDetail>(d =>
                {
                    ((TextBox)Field(d, "txtName")).Text = name;
                    ((TextBox)Field(d, "txtTaxRate")).Text = "7";
                    ((Button)Field(d, "btnOK")).PerformClick();
                });
                Call(form, "btnNewTaxItem_Click");
            }
            Assert.Equal(7m, Convert.ToDecimal(Scalar("SELECT TaxRate FROM Tax WHERE TaxName = @n", new SqlParameter("@n", name))));
        }

        [Fact]
        public void AUserIsAddedThroughTheUserForm()
        {
            string number = (DateTime.Now.Ticks % 10000 + 2000).ToString();
            using (var form = new mcSubFormUser())
            {
                form.Show();
                OnDialog<frmUserDetail>(d =>
                {
                    ((TextBox)Field(d, "txtEmployeeNum")).Text = number;
                    ((TextBox)Field(d, "txtFirstName")).Text = "Test Waiter";
                    ((MaskedTextBox)Field(d, "mtxtSSN")).Text = "123-45-6789";
                    Call(d, "btnOK_Click");
                });
                Call(form, "btnNewUser_Click");
            }
            User user = User.GetUserByEmployeeNumber(number);
            Assert.NotNull(user);
            Assert.Equal("Test Waiter", user.FirstName);
        }

        [Fact]
        public void ARoleIsAddedThroughTheRoleForm()
        {
            string name = "Test Cashier " + DateTime.Now.Ticks % 100000;
            using (var form = new mcSubFormRole())
            {
                form.Show();
                OnDialog<frmRoleDetail>(d =>
                {
                    ((TextBox)Field(d, "txtRoleName")).Text = name;
                    ((TextBox)Field(d, "txtDiscountLimit")).Text = "10";
                    ((Button)Field(d, "btnOK")).PerformClick();
                });
                Call(form, "btnNewRole_Click");
            }
            Role role = Role.Get(name);
            Assert.NotNull(role);
            Assert.Equal(10m, role.DiscountLimit);
        }

        [Fact]
        public void AnAccountIsAddedThroughTheChartOfAccounts()
        {
            if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM AccountType")) == 0)
                Scalar("INSERT INTO AccountType (AccountTypeName, Description, FlagDebit, StatementTypeID) VALUES (N'Assets', N'', 1, 2)");
            string id = "T" + DateTime.Now.Ticks % 100000, message = "no dialog";
            using (var form = new mcSubFormAccount())
            {
                form.Show();
                OnDialog<frmNewAccount>(d =>
                {
                    ((TextBox)Field(d, "txtAccountID")).Text = id;
                    ((TextBox)Field(d, "txtAccountName")).Text = "Test Cash " + id;
                    ((ComboBox)Field(d, "cbbParentAccount")).SelectedIndex = 0;
                    ((CheckBox)Field(d, "ckbIsLeafAccount")).Checked = false;
                    Call(d, "btnOK_Click");
                    message = ((Label)Field(d, "lblErrMsg")).Text;
                });
                Call(form, "btnNew_Click");
            }
            Account account = Account.Get(id);
            Assert.True(account != null, message);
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
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => string.Equals(r.Cells[0].Value as string, "Product", StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
