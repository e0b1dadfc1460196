/*
 * Dialog that takes a SQL Server address, a database name and credentials, then acts according to
 * its ActionMode: it tests the connection, runs upgrade scripts against the database, or restores
 * a new database from a .bak template. validateInput copies the trimmed entries into the server,
 * database, login, pwd and templateName fields, and the connection-string builders and the three
 * action methods read those fields, so validation must run first. btnOK_Click drives this
 * sequence. On success it writes the server and credentials to a settings file under the user's
 * Documents folder and closes the dialog with OK. In Load, that file, if present, fills the
 * entries and triggers btnOK_Click at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

using Server = Microsoft.SqlServer.Management.Smo.Server;
using SmoRestore = Microsoft.SqlServer.Management.Smo.Restore;
using ServerConnection = Microsoft.SqlServer.Management.Common.ServerConnection;
using RelocateFile = Microsoft.SqlServer.Management.Smo.RelocateFile;
namespace BELVANIA.DB
{
    public partial class DBConfiguration : Form
    {
        #region Data member

        /// <summary>
        /// Set at construction, it picks the title, whether the template row is shown, and which of
        /// configureDatabase, updateDatabase or createDatabase btnOK_Click runs.
        /// </summary>
        private ActionMode _actionMode;

        /// <summary>
        /// Set to the database connection string on each OK attempt, before the action runs, so it
        /// changes even when the action then fails; callers read it through ConnString after the
        /// dialog closes.
        /// </summary>
        private string _connString = string.Empty;

        private string dbConnString = string.Empty;

        /// <summary>
        /// Connection string for the master catalog, used only by createDatabase to open the server
        /// for the restore.
        /// </summary>
        private string serverConnString = string.Empty;

        /// <summary>
        /// Filled by validateInput from the trimmed text boxes; login and pwd are set only while
        /// the first authentication entry is selected and otherwise keep any earlier values.
        /// </summary>
        private string server;

        private string database;

        private string login;

        private string pwd;

        private string templateName;

        public string ConnString
        {
            get
            {
                return _connString;
            }
        }

        #endregion

        #region Function member
        /// <summary>
        /// Initializes a new instance of the <see cref="DBConfiguration"/> class.
        /// </summary>
        public DBConfiguration()
        {
            // Parameterless construction defaults to Configure; the internal constructor replaces
            // this after InitializeComponent has run.
            _actionMode = ActionMode.Configure;
            InitializeComponent();
        }

        internal DBConfiguration(ActionMode mode)
            : this()
        {
            _actionMode = mode;
        }

        /// <summary>
        /// Gets the DB conn string.
        /// </summary>
        /// <returns></returns>
        private string getDBConnString()
        {
            string dbConnString;
            // Index 0 of cbAuthType builds a SQL login string with user and password; any other
            // index uses Windows integrated security. Example: server "db1", database "App", login
            // "sa" and password "x" give "Data Source=db1;Database=App;Uid=sa;Pwd=x".
            if (cbAuthType.SelectedIndex == 0)
                dbConnString = string.Concat("Data Source=", server, ";Database=", database, ";Uid=", login, ";Pwd=", pwd);
            else
                dbConnString = string.Concat("Data Source=", server, ";Initial Catalog=", database, ";Integrated Security=True");
            return dbConnString;
        }

        /// <summary>
        /// Gets the master DB conn string.(used to restore a new database)
        /// </summary>
        /// <returns></returns>
        private string getMasterDBConnString()
        {
            string masterDBConnString;
            // Makes the same choice as getDBConnString but always targets the master catalog,
            // because the database being restored may not exist yet.
            if (cbAuthType.SelectedIndex == 0)
                masterDBConnString = "Data Source=" + server + ";Initial Catalog=master" + ";User Id=" + login + ";Password=" + pwd;
            else
                masterDBConnString = "Data Source=" + server + ";Initial Catalog=master" + ";Integrated Security=True";
            return masterDBConnString;
        }

        /// <summary>
        /// Full path of the settings file, set in Load and rewritten by btnOK_Click after a
        /// successful action.
        /// </summary>
        private string path;

        private void DBConfiguration_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            setTitle();
            // Outside Create mode the template picker is hidden and the form shrinks; in Create
            // mode the picker is filled from the Data folder.
            if (_actionMode != ActionMode.Create)
                hideTemplateControl();
            else
                loadDBTemplate();
            slAppName.Text = DBConfigurator.TargetApplicationName;
            txtDatabaseName.Text = DBConfigurator.TargetApplicationName;
            // Selecting index 0 fires cbAuthType_SelectedIndexChanged, which enables the login
            // entries, and makes SQL login the default.
            cbAuthType.SelectedIndex = 0;

            //Read preset connection settings from the Velrebex folder in the user's Documents
            string SystemFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Velrebex\\";
            if (!Directory.Exists(SystemFolder))
            {
                Directory.CreateDirectory(SystemFolder);
            }
            // The file holds plain lines of the form Server=..., UID=... and PWD=..., the same
            // format btnOK_Click writes back.
            path = SystemFolder + "\\velrebex.dll";

            if (System.IO.File.Exists(path))
            {
                string[] lines = File.ReadAllLines(path);
                // Each line is matched by its prefix. Replace removes every occurrence of the
                // prefix, not only the leading one, and a key that appears twice keeps its later
                // value.
                foreach (string item in lines)
                {
                    if (item.StartsWith("Server="))
                    {
                        this.txtServerName.Text = item.Replace("Server=", "");
                    }
                    if (item.StartsWith("UID="))
                    {
                        this.txtLoginName.Text = item.Replace("UID=", "");
                    }
                    if (item.StartsWith("PWD="))
                    {
                        this.txtLoginPwd.Text = item.Replace("PWD=", "");
                    }
                }
                // With a settings file present, the dialog submits itself during Load: validation
                // and the mode's action run at once. On success DialogResult becomes OK, so the
                // form closes as soon as it would appear; on failure it stays open showing the
                // error.
                this.btnOK_Click(null, null);
            }
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        private void setTitle()
        {
            switch (_actionMode)
            {
                case ActionMode.Configure:
                    lblTitle.Text = Properties.Resources.UM_Title_Config;
                    break;
                case ActionMode.Update:
                    lblTitle.Text = Properties.Resources.UM_Title_Update;
                    break;
                case ActionMode.Create:
                    lblTitle.Text = Properties.Resources.UM_Title_Create;
                    break;
            }
            // Centers the title horizontally: a 400-pixel form and a 200-pixel label give Left =
            // 100.
            lblTitle.Left = (this.Width - lblTitle.Width) / 2;
        }

        /// <summary>
        /// Hides the template control.
        /// </summary>
        private void hideTemplateControl()
        {
            lblDBTemplate.Visible = cbbDBTemplate.Visible = false;
            // Shrinks the form by 30 pixels to take up the space of the hidden template row.
            this.Height -= 30;
        }

        /// <summary>
        /// Loads the DB template.
        /// </summary>
        private void loadDBTemplate()
        {
            string dbTemplateRoot = Application.StartupPath + "\\Data";
            try
            {
                // Lists only *.bak files directly inside the Data subfolder of the startup folder,
                // not in its subfolders.
                string[] dbTemplateFiles = Directory.GetFiles(dbTemplateRoot, "*.bak");
                foreach (string file in dbTemplateFiles)
                {
                    // Strips the folder, its separator and the four-character ".bak" extension, so
                    // "<root>\Demo.bak" becomes "Demo", the name createDatabase later turns back
                    // into the file path.
                    string dbTemplateName = file.Substring(dbTemplateRoot.Length + 1);
                    dbTemplateName = dbTemplateName.Substring(0, dbTemplateName.Length - 4);
                    cbbDBTemplate.Items.Add(dbTemplateName);
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                string msg = ex.Message + Properties.Resources.UM_CannotCreateNewDB;
                MessageBox.Show(msg, Properties.Resources.UM_IOEx, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting DialogResult during Load closes the modal dialog with Cancel when the
                // template folder is missing.
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                // Both strings are built from the fields validateInput has just set.
                dbConnString = getDBConnString();
                serverConnString = getMasterDBConnString();
                _connString = dbConnString;

                bool result = false;
                switch (_actionMode)
                {
                    case ActionMode.Configure:
                        result = configureDatabase();
                        break;
                    case ActionMode.Update:
                        result = updateDatabase();
                        break;
                    case ActionMode.Create:
                        result = createDatabase();
                        break;
                }
                // On failure the dialog stays open so the entries can be corrected. On success the
                // entries go back into the settings file Load read them from, which the programs connect by.
                if (result)
                {
                    File.WriteAllLines(path, new string[] { "Server=" + server, "UID=" + login, "PWD=" + pwd });
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private bool configureDatabase()
        {
            // The result of Helper.CheckConnectionString alone decides success; on failure an
            // error appears on the form and the dialog stays open.
            if (Helper.CheckConnectionString(_connString))
            {
                MessageBox.Show(Properties.Resources.UM_ConfigDBConSuccessfully);
                return true;
            }
            else
            {
                lblErrMsg.Text = Properties.Resources.UM_UnConnectToDB;
                return false;
            }
        }

        private bool updateDatabase()
        {
            if (!Helper.CheckConnectionString(_connString))
            {
                lblErrMsg.Text = Properties.Resources.UM_UnDetectDBForUpgrade;
                return false;
            }

            // If Helper.GetTargetDatabaseVersion returns -1, the upgrade ends with a message; any
            // other value goes to Helper.GetUpgradeScriptName to get the scripts to run.
            int version = Helper.GetTargetDatabaseVersion(dbConnString);
            if (version == -1)
            {
                MessageBox.Show(Properties.Resources.UM_DBIsDetectedButCanntUpgrade);
                return false;
            }

            List<string> scriptNames = new List<string>();
            scriptNames = Helper.GetUpgradeScriptName(version);

            if (scriptNames.Count != 0)
            {
                DialogResult result = MessageBox.Show(Properties.Resources.UM_ConfirmUpdate, Properties.Resources.UM_Confirm,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                    return false;

                int process = 0;
                // Uses integer division: three scripts give steps of 33, so the bar reads 33, 66
                // and 99, and is set to 100 after the loop. More than 100 scripts give a step of
                // 0.
                int offset = 100 / scriptNames.Count;
                try
                {
                    foreach (string scriptName in scriptNames)
                    {
                        // Looks up each script name as a static non-public property of the
                        // generated Resources class, whose properties are internal, and casts its
                        // value to the script text.
                        string targetDBScript =
                            (string)(typeof(Properties.Resources).InvokeMember(scriptName,
                            System.Reflection.BindingFlags.Static |
                            System.Reflection.BindingFlags.GetProperty |
                            System.Reflection.BindingFlags.NonPublic, null, null, new object[] { }));

                        // Runs the scripts in list order; the first exception stops the loop and
                        // returns false.
                        Helper.ExecuteSql(dbConnString, targetDBScript);

                        process += offset;

                        updateProgress(process);

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Properties.Resources.UM_UpdateDBFailed + ex.Message);
                    return false;
                }

                updateProgress(100);

                MessageBox.Show(Properties.Resources.UM_UpdateDBSuccessfully);
                return true;
            }
            else
            {
                // An empty list counts as success, so OK still closes the dialog and the settings
                // file is written.
                MessageBox.Show(Properties.Resources.UM_DBNeedNotBeUpgrade);
                return true;
            }
        }

        private void updateProgress(int percent)
        {
            tspBar.Value = percent;
        }

        private bool createDatabase()
        {
            //Overwrite the exist one?
            if (Helper.CheckConnectionString(_connString))
            {
                // If _connString reaches the database, it already exists, and the user must
                // confirm before the restore replaces it.
                string message = Properties.Resources.UM_ConfirmRewriteDB;
                DialogResult result = MessageBox.Show(message, Properties.Resources.UM_Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Cancel)
                    return false;
            }

            //Create the database
            string backupDevice = Application.StartupPath + "\\Data\\" + templateName + ".bak";
            // The connection is opened before the try, so a failure to open it is not caught here
            // and propagates out of btnOK_Click.
            SqlConnection sqlConn = new SqlConnection(serverConnString);
            sqlConn.Open();
            try
            {
                Server server = new Server(new ServerConnection(sqlConn));
                // Takes the instance's root directory; the restored files go under its Data
                // subfolder and are named after the database, so "App" gives App.mdf and
                // App_Log.ldf.
                string rootDirectory = server.Information.RootDirectory;

                SmoRestore restore = new SmoRestore();
                restore.Action = Microsoft.SqlServer.Management.Smo.RestoreActionType.Database;
                restore.Devices.AddDevice(backupDevice, Microsoft.SqlServer.Management.Smo.DeviceType.File);
                // Maps the backup's logical data and log files, by the names stored in the backup,
                // to new physical paths instead of the template's own file locations.
                RelocateFile fileDataMain = new RelocateFile("IntelliConsole2",
                    string.Format("{0}\\Data\\{1}.mdf", rootDirectory, database));
                RelocateFile fileDataLog = new RelocateFile("IntelliConsole2_log",
                    string.Format("{0}\\Data\\{1}_Log.ldf", rootDirectory, database));
                restore.RelocateFiles.Add(fileDataMain);
                restore.RelocateFiles.Add(fileDataLog);
                // Restoring with recovery and ReplaceDatabase leaves the database online and
                // overwrites any existing database of the same name.
                restore.Database = database;
                restore.NoRecovery = false;
                restore.ReplaceDatabase = true;

                // Ends every connection to the target database, since a database in use cannot be
                // replaced.
                server.KillAllProcesses(database);

                // Raises PercentComplete every 10 percent, each time moving the status bar to that
                // value; Complete then fills the bar.
                restore.PercentCompleteNotification = 10;
                restore.PercentComplete += new Microsoft.SqlServer.Management.Smo.PercentCompleteEventHandler(rostoreProgressEventHandler);
                restore.Complete += new Microsoft.SqlServer.Management.Common.ServerMessageEventHandler(restoreCompleted);

                restore.SqlRestore(server);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.UM_CreateNewDBFailed + ex.Message);
                return false;
            }
            MessageBox.Show(Properties.Resources.UM_CreateDBSuccessfully);
            return true;
        }

        /// <summary>
        /// Called by the restore's progress event; sets the bar directly to the reported percent.
        /// </summary>
        private void rostoreProgressEventHandler(object sender, Microsoft.SqlServer.Management.Smo.PercentCompleteEventArgs e)
        {
            tspBar.Value = e.Percent;
        }

        private void restoreCompleted(object sender, Microsoft.SqlServer.Management.Common.ServerMessageEventArgs e)
        {
            tspBar.Value = tspBar.Maximum;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// Checks the entries in order: server, database, login (SQL login only) and template
        /// (Create only). It stops at the first empty one, showing its message and focusing it, and
        /// stores the trimmed values in fields that later steps read. The password is kept
        /// untrimmed and may be empty.
        /// </summary>
        private bool validateInput()
        {
            server = txtServerName.Text.Trim();
            if (server == string.Empty)
            {
                lblErrMsg.Text = Properties.Resources.UM_PromptServerName;
                txtServerName.Focus();
                return false;
            }

            database = txtDatabaseName.Text.Trim();
            if (database == string.Empty)
            {
                lblErrMsg.Text = Properties.Resources.UM_PromptDBName;
                txtDatabaseName.Focus();
                return false;
            }

            if (cbAuthType.SelectedIndex == 0)
            {
                login = txtLoginName.Text.Trim();
                if (login == string.Empty)
                {
                    lblErrMsg.Text = Properties.Resources.UM_PromptLoginName;
                    txtLoginName.Focus();
                    return false;
                }
                pwd = txtLoginPwd.Text;
            }

            if (_actionMode == ActionMode.Create)
            {
                if (cbbDBTemplate.SelectedIndex == -1)
                {
                    lblErrMsg.Text = Properties.Resources.UM_PromptSelectTemplate;
                    cbbDBTemplate.Focus();
                    return false;
                }
                // Text of the selected entry, which is the template file name without its
                // extension.
                templateName = cbbDBTemplate.Text;
            }

            return true;
        }

        private void cbAuthType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 means integrated security, so the login and password entries are disabled;
            // their text remains but the connection strings ignore it.
            if (cbAuthType.SelectedIndex == 1)
            {
                lblLogin.Enabled = lblLoginPwd.Enabled = false;

                txtLoginName.Enabled = txtLoginPwd.Enabled = false;

            }
            else
            {
                lblLogin.Enabled = lblLoginPwd.Enabled = true;

                txtLoginName.Enabled = txtLoginPwd.Enabled = true;
            }
        }

        #endregion

        #region static function member
        /// <summary>
        /// Creates the database.
        /// </summary>
        public static void CreateDatabase()
        {
            // Shows a Create-mode dialog modally; its result and connection string are not read
            // here.
            DBConfiguration config = new DBConfiguration(ActionMode.Create);
            config.ShowDialog();
        }
        #endregion
    }
}
