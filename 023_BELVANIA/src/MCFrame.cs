/*
 * Program entry point and a maximized shell form. Main either creates the database, or, after a
 * single-instance check, makes sure a config file exists and that the terminals listed in the
 * database can be registered in the connection pool. It then logs a user in from the command line
 * or through a login dialog. MCFrameMain runs only for a user who holds the "Login MC" execute
 * permission; failure paths show a message or write a log and return. The order is fixed: pool
 * registration sets the local terminal number that Language.Init reads, and permissions are loaded
 * before they are checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


using System.IO;

using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.DB;
using BELVANIA.ConnectionPool;

using BELVANIA.Forms;

namespace BELVANIA
{
    /// <summary>
    /// Shell window whose constructor registers entry into the console with App and hooks an empty
    /// closing handler; Main runs MCFrameMain instead of this form.
    /// </summary>
    public class MCFrame : Form
    {
        /// <summary>
        /// Public static slots for sub-form instances, grouped by menu area; all start null and
        /// nothing in this class assigns them.
        /// </summary>
        public static Form mcSubForm_Product_Product = null;
        public static Form mcSubForm_Product_ProductSoldOut = null;
        public static Form mcSubForm_Product_ProductCategory = null;
        public static Form mcSubForm_Product_ModifierGroup = null;
        public static Form mcSubForm_Product_ProductModifier = null;
        public static Form mcSubForm_Product_Option = null;

        public static Form mcSubForm_Configuration_StoreTable = null;

        public static Form mcSubForm_Sale_Tax = null;
        public static Form mcSubForm_Sale_Discount = null;
        public static Form mcSubForm_Sale_Promotion = null;
        public static Form mcSubForm_Sale_OrderView = null;
        public static Form mcSubForm_Sale_DailyProcess = null;
        public static Form mcSubForm_Sale_Customer = null;
        
        public static Form mcSubForm_User_User = null;
        public static Form mcSubForm_User_Role = null;
        public static Form mcSubForm_User_Language = null;

        public static Form mcSubForm_Terminal_Terminal = null;
        public static Form mcSubForm_Terminal_OpenCloseHistoiry = null;

        public static Form mcSubForm_Inventory_Vendor = null;
        public static Form mcSubForm_Inventory_InventoryItem = null;
        public static Form mcSubForm_Inventory_Invoice = null;
        public static Form mcSubForm_Inventory_AddStuff = null;
        public static Form mcSubForm_Inventory_Categories = null;

        public static Form mcSubForm_Report_List = null;
        public static Form mcSubForm_Report_Content = null;

        public static Form mcSubForm_Reservation_Setting = null;

        public static Form mcSubForm_TableAttribute_Setting = null;

        public static Form mcSubForm_FloorPlan_Decorate = null;

        public static Form mcSubForm_Ayce_Settings = null;

        [STAThread]
        public static void Main(string[] args)
        {
            // Compared after ToLower, so "-CreateDB" works too; the database is created and no
            // login happens.
            if (args.Length == 1 && args[0].ToLower().Equals("-createdb"))
            {
                DBConfiguration.CreateDatabase();
                return;
            }

            // Checked before any configuration or login, so a second instance never touches the
            // database.
            if (!Program.IsSingleton())
            {
                MessageBox.Show(Properties.Resources.CanNotSimultaneouslyRunMultipleInstancesOfTheApplication);
                return;
            }

            // A single argument is split on ',' or '&' into two fields, e.g. "a,b" gives "a" and
            // "b". A lone employee number takes its password from the environment variable
            // IntelliConsolePassword, which the POS sets. Any other number of fields ends the
            // process with no message. Zero or several arguments go to interactive login.
            if (args.Length == 1)
            {
                string[] userInfo = args[0].Split(',', '&');
                string password = Environment.GetEnvironmentVariable("IntelliConsolePassword");
                // The environment password is used only when the argument has no separator; "a,b"
                // keeps "b" even if the variable is set.
                if (userInfo.Length == 1 && password != null)
                {
                    userInfo = new string[] { userInfo[0], password };
                }
                if (userInfo.Length == 2)
                {
                    // Everything from the configuration checks to the main window runs inside this
                    // try, so any exception ends the process after logging its message, with
                    // nothing shown.
                    User user = null;
                    try
                    {
                        // Same checks as the interactive path, but the messages here are fixed
                        // strings rather than resources, and a successful configuration launches
                        // another program before returning.
                        if (!checkConfigFile())
                        {
                            MessageBox.Show("未找到数据库配置文件,请先进行数据库连接配置!");
                            DBConfigurator dbc1 = new DBConfigurator("IntelliConsole");
                            if (dbc1.Do())
                            {
                                MessageBox.Show("数据库配置完成！");
                                // After configuring, ValnoLor.exe is started and this
                                // process exits rather than logging in.
                                System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "ValnoLor.exe"));
                            }
                            return;
                        }
                        if (!dbConnectionStringIsFine())
                        {
                            MessageBox.Show("数据库连接不正确，或数据库服务未启动！");
                            DBConfigurator dbc2 = new DBConfigurator("IntelliConsole");
                            if (dbc2.Do())
                            {
                                MessageBox.Show("数据库配置完成！");
                                System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "ValnoLor.exe"));
                            }
                            return;
                        }

                        // Must follow dbConnectionStringIsFine, which sets the LocalTerminalNumber
                        // read here.
                        Language.Init(ConnectionPool.ConnectionPool.LocalTerminalNumber);

                        user = User.Login(userInfo[0], userInfo[1]);
                        // Set even when the login fails, which leaves CurrentUser null.
                        App.CurrentUser = user;

                        if (user != null)
                        {
                            // Permissions are loaded for this user before HasPermission is asked.
                            App.GetPermissionInfo(user);

                            // The same permission name gates both login paths.
                            if (App.HasPermission("Login MC", PermissionType.Execute))
                            {
                                string logText = "User(Employee Id: " + user.EmployeeNumber
                                                + ") login.";

                                Utility.WriteLog(logText, "MC");
                                // Blocks on the message loop until the main window closes.
                                Application.Run(new MCFrameMain());
                            }
                            else
                            {
                                App.Info(Language.Get("TheUserHasNoPermissionToExecuteTheApplication", Properties.Resources.TheUserHasNoPermissionToExecuteTheApplication));
                            }
                        }
                        else
                        {
                            App.Info("no user" + args[0]);
                        }
                    }
                    catch (Exception exp)
                    {
                        Utility.WriteLog(exp.Message, "IM.Lite.Login");
                        return;
                    }
                }

            }
            else
            {
                // Reached with zero or several arguments; the arguments are then ignored and the
                // login dialog is used.
                if (!checkConfigFile())
                {
                    MessageBox.Show(Properties.Resources.DatabaseConfigurationIsnTFoundPleaseSpecifyDatabaseConnectionInformationManually);
                    DBConfigurator dbc5 = new DBConfigurator("IntelliConsole");
                    if (dbc5.Do())
                    {
                        // Even after a successful configuration this run ends, and the user must
                        // start the application again.
                        MessageBox.Show(Properties.Resources.DatabaseConfigurationIsCompletedPleaseRestartTheApplication);
                    }
                    return;
                }

                if (!dbConnectionStringIsFine())
                {
                    MessageBox.Show(Properties.Resources.DatabaseConnectionInformationIsInvalidPleaseSpecifyDatabaseConnectionInformationManually);
                    DBConfigurator dbc6 = new DBConfigurator("IntelliConsole");
                    if (dbc6.Do())
                    {
                        MessageBox.Show(Properties.Resources.DatabaseConfigurationIsCompletedPleaseRestartTheApplication);
                    }
                    return;
                }

                Language.Init(ConnectionPool.ConnectionPool.LocalTerminalNumber);

                // UserLogon fills App.CurrentUser and its permissions on OK, so the check below
                // sees the logged-in user.
                if (UserLogon())
                {
                    if (App.HasPermission("Login MC", PermissionType.Execute))
                    {
                        string logText = "User(Employee Id: " + App.CurrentUser.EmployeeNumber
                                        + ") login.";

                        Utility.WriteLog(logText, "MC");
                        Application.Run(new MCFrameMain());
                    }
                    else
                    {
                        App.Info(Language.Get("TheUserHasNoPermissionToExecuteTheApplication", Properties.Resources.TheUserHasNoPermissionToExecuteTheApplication));
                    }
                }
            }
        }



        private static bool checkConfigFile()
        {
            // The file sits beside the executable with ".config" appended, e.g.
            // "C:\App\Console.exe" gives "C:\App\Console.exe.config"; only its existence is
            // tested, not its content.
            string configFile = Application.ExecutablePath + ".config";
            if (!File.Exists(configFile)) return false;
            return true;
        }

        /// <summary>
        /// Returns false when no terminal is found or when any step throws, including a database
        /// that cannot be reached. Terminal.GetAll is the first database access, so it serves as
        /// the connection test.
        /// </summary>
        private static bool dbConnectionStringIsFine()
        {
            try
            {
                List<Terminal> terminals = Terminal.GetAll();
                // An empty terminal table is treated like a bad connection, which sends the user
                // to the configurator.
                if (terminals.Count < 1)
                {
                    return false;
                }

                foreach (Terminal terminal in terminals)
                {
                    // Backup and POS terminals keep their own stored connection string. Every
                    // other terminal gets the local connection string.
                    if (terminal.Type == TerminalType.Backup || terminal.Type == TerminalType.POS)
                    {
                        ConnectionPool.ConnectionPool.Add(terminal.TerminalNumber, terminal.ConnectionString);
                    }
                    else
                    {
                        ConnectionPool.ConnectionPool.Add(terminal.TerminalNumber
                                            , DatabaseHelper.GetDatabaseConnectionString());
                        // With several such terminals, the last one in list order sets both
                        // numbers.
                        ConnectionPool.ConnectionPool.LocalTerminalNumber = terminal.TerminalNumber;
                        ConnectionPool.ConnectionPool.ConsoleTerminalNumner = terminal.TerminalNumber;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region Constructor

        public MCFrame()
        {
            InitializeComponent();
            Language.Set(this);

            App.EnterMC();

            FormClosing += new FormClosingEventHandler(MCFrmae_FormClosing);
        }

        void MCFrmae_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private static bool UserLogon()
        {
            LoginForm frm = new LoginForm();

            // Any result other than OK, such as closing the dialog, counts as a failed logon and
            // clears CurrentUser.
            if (DialogResult.OK == frm.ShowDialog())
            {
                App.CurrentUser = frm.LoginUser;
                App.GetPermissionInfo(App.CurrentUser);
                return true;
            }
            else
            {
                App.CurrentUser = null;
                return false;
            }
        }
        #endregion

        #region Initialize UI
        /// <summary>
        /// Starts maximized with a fixed title and the icon from the form's resources; the size
        /// grip is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCFrame));
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(292, 273);
            Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "MCFrame";
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "IntelliConsole";
            this.WindowState = FormWindowState.Maximized;

            this.Load += new System.EventHandler(this.MCFrame_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region Functions
        //Exit
        private void OnExit(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        private void MCFrame_Load(object sender, EventArgs e)
        {

        }
    }
}
