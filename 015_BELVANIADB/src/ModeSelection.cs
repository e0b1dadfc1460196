/*
 * Window that lets the user choose how the main application's database connection is set up,
 * handing the work to a DBConfiguration dialog opened in the chosen ActionMode. When that dialog
 * ends with OK, the connection string it produced is written into the main application's
 * configuration file beside the executable, replacing any earlier entry of the same name.
 * Configuration starts straight from the constructor and its outcome is carried back in this
 * form's DialogResult; the update and create handlers instead bring this window back when their
 * dialog is cancelled.
 */
#region
using System;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;
using BELVANIA.Data;
#endregion

namespace BELVANIA.DB
{
    /// <summary>
    /// timesheet系统数据库配置选择程序的运行模式选择界面
    /// </summary>
    internal class ModeSelection : System.Windows.Forms.Form
    {

        // Summary:
        //     根据主程序App.config文件配置timesheet系统的店数据库定位器模块的运行方式
        //     方式1：timesheet数据库配置 
        //         如果timesheet已经安装好，但需要重新定位应用程序的数据库连接，可
        //         使用此方式。
        //     方式2：timesheet数据库升级 
        //         当旧版本的timesheet需要使用新版本的dll时，需要升级timesheet数据库，
        //         使用此方式，将其对应的版本的数据库用版本升级脚本升级为新版本。
        //     方式3：timesheet数据库创建
        //         当第一次使用时，使用此方式来构建新的数据库

        #region Component Designer generated code

        /// <summary> 必需的设计器变量。</summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        private GroupBox groupBox1;

        private Button btnConfig;

        /// <summary>
        /// The constructor goes straight into configuration mode; the result of the configuration
        /// dialog is kept in DialogResult, which DBConfigurator.Do reads.
        /// </summary>
        public ModeSelection()
        {
            InitializeComponent();
            config();
        }

        /// <summary>
        /// Runs the configuration flow again, overwriting DialogResult with the new outcome.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            config();
        }


        /// <summary>
        /// 进行数据库配置
        /// </summary>
        private void config()
        {
            DBConfiguration cfgObject = new DBConfiguration(ActionMode.Configure);
            // The selection window stays hidden while the modal dialog is up, and this flow never
            // shows it again.
            this.Hide();
            if (cfgObject.ShowDialog() == DialogResult.OK)
            {
                string connString = cfgObject.ConnString;
                WriteConnStringIntoConfigFile(connString, DBConfigurator.TargetAppConfigFileName);
            }
            // Copying the dialog's result, OK or not, is how the caller learns whether a new
            // connection string was saved.
            this.DialogResult = cfgObject.DialogResult;
        }

        /// <summary>
        /// 进行数据库升级
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            DBConfiguration cfgObject = new DBConfiguration(ActionMode.Update);
            this.Hide();
            if (cfgObject.ShowDialog() == DialogResult.OK)
            {
                string connString = cfgObject.ConnString;
                WriteConnStringIntoConfigFile(connString, DBConfigurator.TargetAppConfigFileName);
            }
            else
            {
                // On cancel the selection window reappears so another mode can be chosen; after OK
                // it stays hidden.
                this.Show();
            }
        }

        /// <summary>
        /// 进行数据库创建
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            DBConfiguration cfgObject = new DBConfiguration(ActionMode.Create);
            this.Hide();
            if (cfgObject.ShowDialog() == DialogResult.OK)
            {
                string connString = cfgObject.ConnString;
                WriteConnStringIntoConfigFile(connString, DBConfigurator.TargetAppConfigFileName);
            }
            else
            {
                // As in the update path, only a dialog that does not return OK brings the
                // selection window back.
                this.Show();
            }
        }

        /// <summary>
        ///  将执行了确定操作的数据库连接写入主程序的配置文件中
        /// </summary>
        /// <param name="connString">新的数据库连接字符串</param>
        public static void WriteConnStringIntoConfigFile(string connString,string configFile)
        {
            string configFilePath = Application.ExecutablePath;
            // Cuts the executable path at its last separator to get its folder, e.g.
            // C:\App\Tool.exe becomes C:\App.
            configFilePath = configFilePath.Remove(configFilePath.LastIndexOf(Path.DirectorySeparatorChar));
            string filePath;
            // An empty name falls back to DBConfigurator.TargetAppConfigFileName; a null name is
            // not caught here and goes on to Path.Combine, which throws on null.
            if (configFile != string.Empty)
                filePath = Path.Combine(configFilePath, configFile);
            else
                filePath = Path.Combine(configFilePath, DBConfigurator.TargetAppConfigFileName);
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = filePath;
            // Opening the file as a mapped exe configuration lets this tool edit another program's
            // config rather than its own.
            System.Configuration.Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            // remove old connection string
            cfg.ConnectionStrings.ConnectionStrings.Remove(DatabaseHelper.ConnectionStringConfigName);
            // add new connection string from result form
            ConnectionStringSettings connSettings = new ConnectionStringSettings(DatabaseHelper.ConnectionStringConfigName, DatabaseHelper.jiami(connString), "System.Data.SqlClient");
            // Removing by name first keeps the add from failing on a duplicate key; the stored
            // value is the output of DatabaseHelper.jiami rather than the plain string.
            cfg.ConnectionStrings.ConnectionStrings.Add(connSettings);
            // save
            cfg.Save(ConfigurationSaveMode.Modified);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer code shown never assigns components, so it stays null and only the base
            // form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(ModeSelection));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnConfig = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.btnConfig);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnConfig
            // 
            this.btnConfig.AccessibleDescription = null;
            this.btnConfig.AccessibleName = null;
            resources.ApplyResources(this.btnConfig, "btnConfig");
            this.btnConfig.BackgroundImage = null;
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // ModeSelection
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "ModeSelection";
            this.ShowIcon = false;
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }

}
