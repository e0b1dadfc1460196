/*
 * Installs or selects a local SQL Server instance, restores the application databases from .bak
 * files, runs the follow-up SQL scripts and then launches a second installer. The form shows one
 * group box at a time: instance and login first, then the database set, then a progress label that
 * WriteLog keeps updated. The instance name, login and password are kept in shared fields. Every
 * connection string is built from them, and CheckConn briefly swaps the instance field to test
 * other instances. The usual order of calls is load, then connect or install, then restore and run
 * scripts, then SetupIM.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Management;
using System.Security.Principal;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Setup.Properties;
using System.Configuration;
namespace Setup
{
	public class FrmInstallSQL : System.Windows.Forms.Form
	{
		#region 变量区
		private System.Windows.Forms.Label lblSAPWD;
		private System.Windows.Forms.TextBox tPwd;
		private System.Windows.Forms.TextBox cPWD;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnok;
		private System.Windows.Forms.GroupBox gbDataBasePWD;
		private System.Windows.Forms.GroupBox gbInfo;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.GroupBox gbSelectDataBase;
		
		/// <summary>
		/// Instance name used for the /InstanceName argument of a fresh install. On load it is also
		/// preselected in the instance list when an instance with this name already exists. After a
		/// successful connect it holds the chosen instance.
		/// </summary>
		protected string _ComputerInstanceName = "Velrebex";
		protected string _ComputerName = ".";
		#endregion
		private System.Windows.Forms.ComboBox cmbDataBase;
		private System.Windows.Forms.Button btnSelected;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox gbSelectSql;
		private System.Windows.Forms.TextBox tPassword;
		private System.Windows.Forms.Label lblPWD;
		private System.Windows.Forms.TextBox tUID;
		private System.Windows.Forms.Label lblUID;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.ComboBox cmbInstance;
		private System.Windows.Forms.Button btnIntallData;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Login and password used for every connection string. SetUidPwd overwrites both from the
		/// text boxes, and on load the password's initial value is copied into tPassword.
		/// </summary>
		private string _UID="sa";
		private string _PWD="<sa-password>";
		#region ====新增文件夹设置=======
		private System.Windows.Forms.Button btnInstalIMF;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tDir;
		/// <summary>
		/// Folder below the application base directory where Setup.exe of the SQL Express installer
		/// is expected.
		/// </summary>
		protected string _SQLEXPRSourcePath = "SQLEXPR";
		/// <summary>
		/// Set once the restore step has run. btnInstalIMF_Click checks it so the scripts are not
		/// run a second time.
		/// </summary>
		private bool isExecSql=false;
		private System.Windows.Forms.Button btnSelectDir;
		#endregion
		private System.Windows.Forms.CheckBox chkCustomer;
		private System.Windows.Forms.CheckBox chkType;
		private System.Windows.Forms.Button btnImportImage;
		/// <summary>
		/// True only after btnNew_Click installed an instance that enumeration can then see. The
		/// restore step uses it to decide whether to launch the second installer.
		/// </summary>
		private bool IsNewSetup = false;
		private System.ComponentModel.IContainer components = null;

		#region PreSql
		/// <summary>
		/// Batches of script text, grouped by database name. SetSql fills it in file order, ExecSql
		/// clears it and then runs it.
		/// </summary>
		private Dictionary<string,List<string>> SqlCmd = new Dictionary<string,List<string>>();
		#endregion
		public FrmInstallSQL()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Closes running processes and deletes old language files before anything else. It then
		/// stacks all group boxes at the same spot, shows only the instance group, and enables the
		/// buttons according to which SQL instances are found.
		/// </summary>
		private void FrmInstallSQL_Load(object sender, System.EventArgs e)
		{
            KillProc();
            DeleteLanguage();
            chkType.Enabled = false;
            btnSelectDir.Enabled = false;
            btnImportImage.Enabled = false;
			gbDataBasePWD.Visible = false;
			gbSelectDataBase.Visible = false;
			gbInfo.Visible = false;
			gbSelectSql.Visible = false;
            this.Size = new Size(330, 350);
			gbSelectSql.Location = new Point(10,10);
			gbDataBasePWD.Location = new Point(10,10);
			gbSelectDataBase.Location = new Point(10,10);	
			gbInfo.Location = new Point(1,55);
			List<string> li = EnumerateSQLInstances();
			if (li.Count > 0)
			{
				cmbInstance.DataSource = li;
				// When an instance named like _ComputerInstanceName already exists, installing a
				// new one is blocked and that instance is preselected.
				if (li.Contains(this._ComputerInstanceName))
				{
					btnNew.Enabled = false;
					cmbInstance.SelectedIndex = li.IndexOf(this._ComputerInstanceName);
				}				
			}
			else
			{
				// With no instances found there is nothing to connect to, so only installing a new
				// instance stays possible.
				btnIntallData.Enabled = false;				
			}
			gbSelectSql.Visible = true;
			this.tPassword.Text = this._PWD;
		}
		/// <summary>
		/// Validates the login fields and tests a 3-second connection to master on the selected
		/// instance. The instance is committed to _ComputerInstanceName only after the test
		/// succeeds, so a failed attempt leaves the earlier selection in place.
		/// </summary>
		private void btnSelectSql_Click(object sender, System.EventArgs e)
		{
			if (SetUidPwd()==false)
			{
				return;
			}
			if (CheckConn(this.cmbInstance.Text)==false)
			{
				MessageBox.Show(Resources.CannotConnectToTheSqlServerInstance+this.cmbInstance.Text);
				this.tPassword.Focus();
				return;
			}
			gbSelectSql.Visible = false;
			gbSelectDataBase.Visible = true;
			this._ComputerInstanceName = this.cmbInstance.Text;
			ShowDatabase();
		}
		/// <summary>
		/// Runs the silent SQL Express install. Install returns 1 for success, 0 when a restart is
		/// needed, and -1 or -2 for failure. Only 1 followed by a non-empty re-enumeration moves on
		/// to the database choice. Every other outcome falls through and closes the form with
		/// DialogResult.Cancel.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			if (SetUidPwd()==false)
			{
				return;
			}
			int Res = Install();
            System.Windows.Forms.Application.DoEvents();
			if (Res == 1)
			{
				// The new instance must also show up in enumeration, because the installer's
				// output alone does not prove the service exists.
				if (EnumerateSQLInstances().Count > 0)
				{
					this.IsNewSetup = true;
					ShowDatabase();
					return;
				}
				else
				{
					string info = "数据库安装失败.";
                    this.WriteLog(info);
					MessageBox.Show(info);
				}
			}
            try
            {	//先强制关闭界面，后面的处理缓慢
                System.Windows.Forms.Application.DoEvents();
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                this.Dispose();
            }
            catch
            {
                this.Close();
            }

		}

		/// <summary>
		/// Only writes a log line. This handler is wired to btnok in the password group.
		/// </summary>
		private void btnInstall_Click(object sender, System.EventArgs e)
		{			
			this.WriteLog("Click ok_button to install sql server....");
		}

		/// <summary>
		/// Restores the three databases and, when enough of them succeed, runs the SQL scripts. It
		/// first waits for the server by polling CheckConn up to 100 times. Each failed poll can
		/// take up to the 3-second connect timeout, so the wait can run to about five minutes
		/// before restores are tried anyway.
		/// </summary>
		private void btnSelected_Click(object sender, System.EventArgs e)
		{
			gbSelectSql.Visible = false;
			gbDataBasePWD.Visible = false;
			gbSelectDataBase.Visible = false;
			gbInfo.Visible = true;			
			string info = "";
			int I = 0;
			while (I++ < 100)
			{
				bool res = CheckConn(this._ComputerInstanceName);
				info = string.Format("检查 SQL SERVER :{0} 状态={1}",this._ComputerInstanceName,res);
				this.WriteLog(info );
                System.Windows.Forms.Application.DoEvents();
				if (res==true)
				{
					break;
				}
				info = "正在等待 SQL SERVER 启动...."+I.ToString();
				this.WriteLog(info );
                System.Windows.Forms.Application.DoEvents();
			}
            System.Windows.Forms.Application.DoEvents();
            info = "正在还原数据库:ValnoLor...."; 
			this.WriteLog(info );	
			int I1 = 0;
			// SetTerminal runs only after a successful restore, because it updates a table inside
			// the restored database.
			if (createDatabase("ValnoLor")==true)
			{
				I1++;
                System.Windows.Forms.Application.DoEvents();
                SetTerminal("ValnoLor");
			}
            System.Windows.Forms.Application.DoEvents();
			info = "正在还原数据库:IntelliConsole...."; 
			this.WriteLog(info );		
			if (createDatabase("IntelliConsole")==true)
			{
				I1++;
                System.Windows.Forms.Application.DoEvents();
                SetTerminal("IntelliConsole");
			}
            System.Windows.Forms.Application.DoEvents();
			info = "正在还原数据库:IntelliInventory...."; 
			this.WriteLog(info );		
			if (createDatabase("IntelliInventory")==true)
			{
				I1++;
			}
			// Set even when every restore fails, so btnInstalIMF_Click will not run the scripts
			// again later.
			this.isExecSql=true;
            System.Windows.Forms.Application.DoEvents();
            // I1 counts successful restores out of three. Scripts run only when at least two
            // succeeded; for example, ValnoLor and IntelliConsole restored with IntelliInventory
            // missing gives I1 = 2.
            if (I1 > 1)
            {
                ExecSql();
                if (IsNewSetup)
                {
                    SetupIM();
                }
            }
            
		}
        /// <summary>
        /// Copies the trimmed login and password into the shared fields. It returns false and
        /// focuses the empty box if either is blank; only a blank password also shows a message.
        /// </summary>
        bool SetUidPwd()
        {
            if (this.tUID.Text.Trim().Length < 1)
            {
                this.tUID.Focus();
                return false;
            }
            if (this.tPassword.Text.Trim().Length < 1)
            {
                this.tPassword.Focus();
                string info = "请输入数据库安装密码.";
                MessageBox.Show(info);
                return false;
            }
            this._UID = this.tUID.Text.Trim();
            this._PWD = this.tPassword.Text.Trim();
            return true;
        }
        /// <summary>
        /// Clears old .exe and .dll files from the target folder, then starts
        /// IM.Img\velrebex.setup.exe from the application directory. The form stays hidden while
        /// that process runs. Any exception closes the form.
        /// </summary>
        private void SetupIM()
        {
            this.Visible = false;
            this.Hide();    
			try
			{
                if (Directory.Exists("D:\\velrebex\\food\\"))
                {
                    string[] files = Directory.GetFiles("D:\\velrebex\\food\\");
                    if (files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            // Only .exe and .dll files are removed, and each delete that fails is
                            // skipped so the loop goes on with the rest.
                            if (file.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase) || file.EndsWith(".dll", StringComparison.CurrentCultureIgnoreCase))
                            {
                                try
                                {
                                    File.Delete(file);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                string SetupIMFPath = AppDomain.CurrentDomain.BaseDirectory;
                SetupIMFPath += "IM.Img\\velrebex.setup.exe";
                WriteLog("start to setup IM...path=" + SetupIMFPath);
                Process.Start(SetupIMFPath);
                this.Visible = false;
                Application.DoEvents();
                int i = 0;
                // Polls once a second for at most 60 tries, so the form becomes visible again
                // after about a minute even if the setup process is still running.
                while (CheckProcessExistanceByName("velrebex.setup") && i++ < 60)
                {
                    Application.DoEvents();
                    Thread.Sleep(1000);
                    Application.DoEvents();
                }     
				this.Visible = true;
                Application.DoEvents();     
			}
			catch
			{
				this.Close();
			}
		}

		/// <summary>
		/// Kills every process named ValnoLor and then every process named BridaVo. It kills the
		/// first match, waits a second, and queries again until none are left. An exception ends
		/// that name's loop without a message.
		/// </summary>
		private void KillProc()
		{
			try
			{
                Process[] Ps = Process.GetProcessesByName("ValnoLor");
                while (Ps.Length > 0)
                {
                    Ps[0].Kill();
                    Application.DoEvents();
                    Thread.Sleep(1000);
                    Application.DoEvents();
                    Ps = Process.GetProcessesByName("ValnoLor");
                }
			}
			catch
			{
			}
			try
			{
				Process[] Ps = Process.GetProcessesByName("BridaVo");
				while (Ps.Length > 0)
				{
					Ps[0].Kill();
                    Application.DoEvents();
                    Thread.Sleep(1000);
                    Application.DoEvents();
					Ps = Process.GetProcessesByName("BridaVo");
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Returns true when at least one process has this name. Any error while querying counts as
		/// false.
		/// </summary>
		private bool CheckProcessExistanceByName(string processName)
		{
			bool result = false;
			try
			{
				Process[] Ps = Process.GetProcessesByName(processName);
				if (Ps.Length > 0)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Builds the unattended SQL Express command line and runs the installer. It returns 0 when
		/// the install cannot go on (installer missing, or a restart needed) and otherwise the
		/// result of the last Install(param, file) call.
		/// </summary>
		private int Install()
		{
			gbDataBasePWD.Visible = false;
			gbSelectSql.Visible = false;
			gbInfo.Visible = true;		
			string info = string.Empty;
			// GetSQLEXPRSourceFullPath creates the folder if it is missing, so a missing installer
			// is caught only by the Setup.exe check below.
			string _SQLEXPRFullPath = GetSQLEXPRSourceFullPath();
			string _SQLEXPRFullFile = System.IO.Path.Combine(_SQLEXPRFullPath,"Setup.exe");
			if (!System.IO.File.Exists(_SQLEXPRFullFile))
			{
				info = "没有找到 SQL SERVER 数据库安装文件： "+_SQLEXPRFullFile;
				WriteLog(info);
				MessageBox.Show(info);
				return 0;
			}
			WriteLog("Find the SQL EXPRESS Installer  in :"+_SQLEXPRFullFile);
			info = "正在安装 SQL SERVER 数据库... ";	
			WriteLog(info);
			StringBuilder sb=new StringBuilder();
			sb.Append(" /qs");
			sb.Append(" /action=Install");
			sb.Append(" /features=SQL ");
			sb.Append(" /InstanceName=").Append(this._ComputerInstanceName);
			sb.Append(" /SQLSYSADMINACCOUNTS=\"BUILTIN\\Administrators\" ");
			sb.Append(" /SQLSVCACCOUNT=\"NT AUTHORITY\\System\" ");
			sb.Append(" /SECURITYMODE=SQL ");
			sb.Append(" /TCPENABLED=1 ");

			string setupCmd = AppDomain.CurrentDomain.BaseDirectory+"Setup.ini";
			string setupArg = sb.ToString();
			// A Setup.ini longer than 10 characters replaces the built arguments completely. When
			// the file is missing or shorter, the built arguments are written to it instead. This
			// is done before /SAPWD is added, so the password never reaches the file.
			if (System.IO.File.Exists(setupCmd))
			{
				string ss = System.IO.File.ReadAllText(setupCmd);
				if (ss.Length > 10)
				{
					WriteLog("Get the setup command arguments from setup.ini: "+ss );
					setupArg = ss;
				}
				else
				{
					StreamWriter SW = System.IO.File.CreateText(setupCmd);
					SW.WriteLine(setupArg);
					SW.Close();SW.Dispose();
				}
			}
			else
			{
				StreamWriter SW = System.IO.File.CreateText(setupCmd);
				SW.WriteLine(setupArg);
				SW.Close();SW.Dispose();
			}
			// Inner double quotes are escaped with a backslash so the password stays one argument;
			// for example, ab"c becomes /SAPWD="ab\"c".
			setupArg = setupArg + " /SAPWD=\""+this._PWD.Replace("\"", "\\\"")+"\"";
			int res = Install(setupArg, _SQLEXPRFullFile );

			// A result of -1 means the installer output mentioned /IAcceptSQLServerLicenseTerms.
			// The call is repeated once with that switch removed if the arguments had it, or added
			// if they did not.
			if (-1 == res)//重试解决兼容问题
			{
				if (setupArg.IndexOf("/IAcceptSQLServerLicenseTerms",StringComparison.CurrentCultureIgnoreCase) > 0)
				{
					string newSetupArg = Regex.Replace(setupArg, "/IAcceptSQLServerLicenseTerms", "",RegexOptions.IgnoreCase);
					res = Install(newSetupArg, _SQLEXPRFullFile);
				}
				else
				{
					res = Install(setupArg + " /IAcceptSQLServerLicenseTerms", _SQLEXPRFullFile);
				}
			}
			else if (0 == res)
			{
				info = "请重新启动计算机以完成数据库的安装.";
				MessageBox.Show(info);
				return 0;
			}

			info = "安装sql server完成！";
			WriteLog(info);
			return res;
		}
		/// <summary>
		/// Runs the installer and classifies its standard output. It returns 0 when the text
		/// mentions a required restart (in English or Chinese), -1 when it mentions the license
		/// switch, 1 otherwise, and -2 when starting the process throws.
		/// </summary>
		private int Install(string param,string _SQLEXPRFullFile)
		{
			try
			{
				WriteLog("IsRunAsAdmin: "+this.IsRunAsAdmin().ToString());
				ProcessStartInfo psi = new ProcessStartInfo();
				psi.FileName = _SQLEXPRFullFile;
				psi.Arguments =param;
				psi.RedirectStandardOutput = true;
				psi.UseShellExecute = false;
				psi.Verb="runas";
				Process p=new Process();
				p.StartInfo= psi;
				p.Start(); //启动线程 
				// Output is read to the end before WaitForExit; waiting first could block for good
				// once the child fills the redirected output buffer.
				string setupInfo = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				p.Close();
				p.Dispose();
				WriteLog("setup output info:"+setupInfo );

				if (setupInfo.IndexOf("restart is required", StringComparison.CurrentCultureIgnoreCase) > 0
					|| setupInfo.IndexOf("重新启动", StringComparison.CurrentCultureIgnoreCase) > 0)
				{
					return 0;
				}

				if (setupInfo.IndexOf("/IAcceptSQLServerLicenseTerms",StringComparison.CurrentCultureIgnoreCase) > 0)
				{
					return -1;
				}
				return 1;
			}
			catch (Exception err)
			{
				string info = "Install error:"+err.Message;
				info = "安装失败，原因:" +err.Message;
				WriteLog(info);
				MessageBox.Show(info);
				return -2;
			}
		}
		/// <summary>
		/// Fills the database list with the subfolder names of Data under the startup path. For
		/// example, ...\Data\Demo becomes Demo, and the first entry is selected. If Data is missing
		/// it only logs, and the database group stays hidden.
		/// </summary>
		private void ShowDatabase()
		{
			string DataBasePath = System.Windows.Forms.Application.StartupPath + "\\Data";
			if (!System.IO.Directory.Exists(DataBasePath))
			{
				WriteLog("Cannot find the data Directory...");
			}
			else
			{
				string[] DataBase = System.IO.Directory.GetDirectories(DataBasePath);
				if (DataBase.Length > 0)
				{
					for (int I = 0;I < DataBase.Length;I++)
					{
						DataBase[I] = DataBase[I].Substring(DataBase[I].LastIndexOf("\\")+1);
					}
					this.cmbDataBase.DataSource = DataBase;
					this.cmbDataBase.SelectedIndex = 0;
				}
				gbDataBasePWD.Visible = false;
				gbSelectSql.Visible = false;
				gbInfo.Visible = false;
				gbSelectDataBase.Visible = true;
			}
		}
		#region SQLEXPR 
		protected string GetSQLEXPRSourceFullPath()
		{
			string _SQLEXPRFullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,_SQLEXPRSourcePath);
			if( !Directory.Exists(_SQLEXPRFullPath) ) Directory.CreateDirectory(_SQLEXPRFullPath);
			return _SQLEXPRFullPath;
		}
		#endregion
		#region Server
		/// <summary>
		/// Lists instance names from the SQL Server WMI provider, reading one row per service that
		/// carries the instanceID property. When no provider namespace is found, it returns
		/// SqlBrowser.LocalInstances() instead. The version of each instance is read only so it can
		/// be logged.
		/// </summary>
		private List<string> EnumerateSQLInstances()
		{
			List<string> InstanceList = new List<string>();
			WriteLog("start to check the sql instances...");
			string WmiInstanceName = GetCorrectWmiNameSpace(); 
			if (string.Equals(WmiInstanceName,string.Empty))
			{
				WriteLog("Cannot find sql server Namespace...");
				return SqlBrowser.LocalInstances();
			}
			string Query = string.Format(@"select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = 'instanceID'");
			ManagementObjectSearcher searcherEngines = new ManagementObjectSearcher(WmiInstanceName, Query);
			ManagementObjectCollection moc = searcherEngines.Get();
			WriteLog("SqlEngines count:"+moc.Count.ToString());
			if (moc.Count == 0)
			{
				WriteLog("Cannot find sql server Engines...");
				return InstanceList;
			}
			string currentServiceName = string.Empty;
			string currentInstanceName = string.Empty;
			string currentVersion = string.Empty;
			string currentHostName = string.Empty;
			foreach (ManagementObject currentObject in moc)
			{
				currentServiceName = currentObject["ServiceName"].ToString();            
				currentInstanceName = GetInstanceNameFromServiceName(currentServiceName);				
				currentVersion = GetWmiPropertyValueForEngineService(currentServiceName, WmiInstanceName, "Version");
				InstanceList.Add(currentInstanceName);
				WriteLog(string.Format("InstanceName:{0}\r\n",currentInstanceName ));
				WriteLog(string.Format("Version:{0}\r\n",currentVersion ));
			}
			return InstanceList;
		}
		/// <summary>
		/// Enumerates the child namespaces under root\Microsoft\sqlserver. It prefers
		/// ComputerManagement10 over ComputerManagement and returns an empty string when neither
		/// exists. The caller treats that empty string as "no WMI provider".
		/// </summary>
		private string GetCorrectWmiNameSpace()
		{
			string sqlServerNameKey = "root\\Microsoft\\sqlserver";
			List<String> result = new List<String>();
			try
			{
				ManagementClass nameSpaceClass = new ManagementClass(new ManagementScope(sqlServerNameKey), new ManagementPath("__namespace"), null);
				foreach (ManagementObject instance in nameSpaceClass.GetInstances())
				{
					result.Add(instance["Name"].ToString());
				}
			}
			catch (Exception mex)
			{
				WriteLog("Enumerate all WMI instances of __namespace WMI class...err:"+mex.Message);                       
			}
			WriteLog("Enumerate all WMI instances count:"+result.Count.ToString());                   
			if (result.Count > 0)
			{
				if (result.Contains("ComputerManagement10"))
				{
					sqlServerNameKey = sqlServerNameKey + "\\ComputerManagement10";
					WriteLog("Use WMI instance :"+sqlServerNameKey);
				}
				else if (result.Contains("ComputerManagement"))
				{
					sqlServerNameKey = sqlServerNameKey + "\\ComputerManagement";
					WriteLog("Use WMI instance :"+sqlServerNameKey);
				}
				else
				{
					sqlServerNameKey = string.Empty;
				}
			}
			else
			{
				sqlServerNameKey = string.Empty;
			}
			return sqlServerNameKey;
		}
		/// <summary>
		/// Turns a service name into an instance name. MSSQL$SQLEXPRESS gives SQLEXPRESS, and the
		/// default service MSSQLSERVER is returned unchanged. A name without '$' gives IndexOf = -1
		/// and so comes back whole.
		/// </summary>
		private string GetInstanceNameFromServiceName(string serviceName)
		{
			if (!string.IsNullOrEmpty(serviceName))
			{
				if (string.Equals(serviceName,"MSSQLSERVER",StringComparison.OrdinalIgnoreCase))
				{
					return serviceName;
				}
				return serviceName.Substring(serviceName.IndexOf('$') + 1, serviceName.Length - serviceName.IndexOf('$') - 1);
			}
			return string.Empty;
		}

		/// <summary>
		/// Data Source value for the current instance: . and MSSQLSERVER map to the local default
		/// instance ".", and any other name such as Velrebex becomes .\Velrebex.
		/// </summary>
		private string GetInstanceName()
		{
            if (this._ComputerInstanceName == "." || string.Equals(this._ComputerInstanceName, "MSSQLSERVER", StringComparison.OrdinalIgnoreCase))
            {
                return ".";
            }
            return ".\\" + this._ComputerInstanceName;
		}

		/// <summary>
		/// Returns the string value of one advanced property for a service, or empty on error or no
		/// match. If several rows match, the last one wins.
		/// </summary>
		private string GetWmiPropertyValueForEngineService(string serviceName, string wmiNamespace, string propertyName)
		{
			string result = string.Empty;
			try
			{
				string Query = string.Format("select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = '{0}' and ServiceName = '{1}'", propertyName, serviceName);
				ManagementObjectSearcher search = new ManagementObjectSearcher(wmiNamespace, Query);
				foreach (ManagementObject resultObject in search.Get())
				{
					result = resultObject["PropertyStrValue"].ToString();
				}
			}
			catch (Exception err)
			{
				WriteLog("GetWmiPropertyValueForEngineService:"+err.Message );                       
			}
			return result;
		}

		/// <summary>
		/// Sets _ComputerInstanceName to the candidate so GetInstanceName builds its Data Source,
		/// then restores it. The caller's selection is therefore unchanged whatever the result. The
		/// 3-second timeout keeps each failed test short.
		/// </summary>
		private bool CheckConn(string _InstanceName)
		{
			string bak = this._ComputerInstanceName;
			this._ComputerInstanceName = _InstanceName;
			bool res = false;
			try
			{
				string connectStr = string.Format("Data Source={0};Initial Catalog=master;UID={1};PWD={2};Connection Timeout=3;",GetInstanceName(),this._UID,this._PWD);
				SqlConnection conn = new SqlConnection(connectStr);
				conn.Open();
				conn.Close();
				conn.Dispose();
				res = true;
			}
			catch (Exception err)
			{
				WriteLog("CheckConn:"+err.Message );              
			}			
			this._ComputerInstanceName = bak;
			return res;
		}
		/// <summary>
		/// Same test as the master overload but against a given database. ExecSql uses it to find
		/// out which restored databases exist before queuing their scripts.
		/// </summary>
		private bool CheckConn(string _InstanceName,string db)
		{
			string bak = this._ComputerInstanceName;
			this._ComputerInstanceName = _InstanceName;
			bool res = false;
			try
			{
				string connectStr = string.Format("Data Source={0};Initial Catalog={3};UID={1};PWD={2};Connection Timeout=3;",GetInstanceName(),this._UID,this._PWD,db);
				SqlConnection conn = new SqlConnection(connectStr);
				conn.Open();
				conn.Close();
				conn.Dispose();
				res = true;
			}
			catch (Exception err)
			{
				WriteLog("CheckConn:"+err.Message );              
			}			
			this._ComputerInstanceName = bak;

			return res;
		}
		#endregion
		/// <summary>
		/// Writes the current server, login and password into every row of dbo.Terminal in the
		/// given database. It then rewrites a three-line Server=/UID=/PWD= file under the user's
		/// Personal folder. Any failure is logged and ignored.
		/// </summary>
		private void SetTerminal(string DataBase)
		{
			string connectstring = string.Format("Data Source={0};Initial Catalog={1};UID={2};PWD={3};",GetInstanceName(),DataBase,this._UID,this._PWD);
			try
			{
				SqlConnection Conn = new SqlConnection(connectstring);
				Conn.Open();
				SqlCommand C = new SqlCommand();
				C.Connection = Conn;
				C.CommandText = "Update dbo.Terminal set IPAddress=@IPAddress,DBLoginName=@DBLoginName,DBLoginPwd=@DBLoginPwd";
				C.Parameters.AddWithValue("@IPAddress", GetInstanceName());
				C.Parameters.AddWithValue("@DBLoginName", this._UID);
				C.Parameters.AddWithValue("@DBLoginPwd", this._PWD);
				C.CommandType = CommandType.Text;
				C.ExecuteNonQuery();
				C.Dispose();
				Conn.Close();
				Conn.Dispose();
				WriteLog("Update Terminal info successfuly.");

				#region
				string logPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +"\\Velrebex\\velrebex.dll";
				// Creates the velrebex folder that holds this file; GetLogFile's log path lives in
				// the same folder.
				Directory.CreateDirectory(logPath.Remove(logPath.LastIndexOf('\\')));
				// The old file is deleted first so the append that follows leaves only the three
				// current lines.
				if(System.IO.File.Exists(logPath))
				{
					System.IO.File.Delete(logPath);
				}
				StreamWriter SW = System.IO.File.AppendText(logPath);
				SW.WriteLine(string.Format("Server={0}",GetInstanceName()));
				SW.WriteLine(string.Format("UID={0}",this._UID));
				SW.WriteLine(string.Format("PWD={0}",this._PWD));
				SW.Close();
				#endregion
			}
			catch (Exception err)
			{
				WriteLog("Update Terminal info fail.err:"+err.Message );                  
			}			
		}
		#region 后置 SQL
		/// <summary>
		/// Queues the script files for each database that accepts a connection, names the missing
		/// ones, and then runs every queued batch in turn. The progress label counts across all
		/// databases. For example, 5 batches for IntelliConsole and 3 for ValnoLor show 1/8 up to
		/// 8/8.
		/// </summary>
		private void ExecSql()
		{
			SqlCmd.Clear();
			gbSelectSql.Visible = false;
			gbInfo.Visible = true;
            Application.DoEvents();
			string NotIC=string.Empty;
			// With an empty instance list nothing is queued or run, and the form just goes back to
			// the instance group.
			if (this.cmbInstance.Items.Count > 0)
			{
				if (CheckConn(this.cmbInstance.Text, "IntelliConsole"))
				{
					// Files are added in this order, and batches run in the order they were
					// queued. Later scripts can therefore build on tables created by
					// CreateTable.sql and Column.sql.
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\CreateTable.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\Column.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\Commom\Column.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\Report.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\Config.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\data.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\Proc.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\Role.sql",Application.StartupPath));
					SetSql("IntelliConsole" ,string.Format(@"{0}\Sql\IntelliConsole\Language.sql",Application.StartupPath));
				}
				else
				{
					NotIC +="IntelliConsole";
				}
				if (CheckConn(this.cmbInstance.Text, "ValnoLor"))
				{
					SetSql("ValnoLor" ,string.Format(@"{0}\Sql\ValnoLor\CreateTable.sql",Application.StartupPath));
					SetSql("ValnoLor" ,string.Format(@"{0}\Sql\ValnoLor\Column.sql",Application.StartupPath));
					SetSql("ValnoLor" ,string.Format(@"{0}\Sql\Commom\Column.sql",Application.StartupPath));
					SetSql("ValnoLor" ,string.Format(@"{0}\Sql\ValnoLor\Mobile.sql",Application.StartupPath));
					SetSql("ValnoLor" ,string.Format(@"{0}\Sql\ValnoLor\Proc.sql",Application.StartupPath));
					SetSql("ValnoLor" ,string.Format(@"{0}\Sql\ValnoLor\Language.sql",Application.StartupPath));

				}
				else
				{
					NotIC +="  ValnoLor";
				}
				if (CheckConn(this.cmbInstance.Text, "IntelliInventory"))
				{
					SetSql("IntelliInventory" ,string.Format(@"{0}\Sql\IntelliInventory\IntelliInventory.sql",Application.StartupPath));
				}
				else
				{
					NotIC +="  IntelliInventory";
				}

				if (this.SqlCmd.Count > 0)
				{
					if(NotIC.Length>0)
					{
						MessageBox.Show("缺少数据库:"+NotIC);
					}
					int AllCount=0;
					int Loop = 1;
					foreach (string DBase in this.SqlCmd.Keys)
                    {
                        AllCount += this.SqlCmd[DBase].Count;
                    }
					foreach (string DBase in this.SqlCmd.Keys)
					{
						foreach (string cmd in this.SqlCmd[DBase])
						{
                            this.lblInfo.Text = string.Format("更新进度-{0}：{1}/{2}", DBase, Loop++, AllCount);
                            Application.DoEvents();
                            ExecSql(DBase, cmd);
						}
					}
				}
			}
			gbSelectSql.Visible = true;
			gbInfo.Visible = false;
            Application.DoEvents();
		}

		/// <summary>
		/// Reads a script file with the system default encoding and splits it into batches at GO
		/// separators, matching any letter case. It adds the batches to SqlCmd under the database
		/// name, keeping their order. A missing file is only logged.
		/// </summary>
		private void SetSql(string DataBase,string SqlFile)
		{
			if (File.Exists(SqlFile))
			{
				string SQLLIST = File.ReadAllText(SqlFile,Encoding.Default).Trim();
				if (SQLLIST.Length>0)
				{
					// Two spaces are added at both ends so a GO on the first or last line matches
					// the space forms. For example, GO\r\nA becomes "  GO\r\nA  ", which splits at
					// " GO\r\n" and leaves one batch, "A  ".
					SQLLIST = "  "+SQLLIST+"  ";
                    string[] SQL = SQLLIST.Split(new string[16]{"\r\nGO\r\n","\r\ngo\r\n","\r\nGo\r\n","\r\ngO\r\n",
																   " GO "," go "," Go "," gO ",
																   "\r\nGO ","\r\ngo ","\r\nGo ","\r\ngO ",
																   " GO\r\n"," go\r\n"," Go\r\n"," gO\r\n"},StringSplitOptions.RemoveEmptyEntries);
					WriteLog(DataBase+":"+SqlFile+":"+SQL.Length.ToString() );
					
					foreach (string sql in SQL)
					{
						if (SqlCmd.ContainsKey(DataBase))
						{
							SqlCmd[DataBase].Add(sql);
						}
						else
						{
							List<string> ls = new List<string>();
							ls.Add(sql);
							SqlCmd.Add(DataBase,ls);
						}
					}
				}
			}
			else
			{
				WriteLog("未找到文件:"+SqlFile);
			}
		}
		/// <summary>
		/// Runs one batch on its own connection. SQL errors are logged and swallowed, so a failing
		/// batch does not stop the batches after it.
		/// </summary>
		private void ExecSql(string DataBase,string Sql)
		{
            string connectstring = string.Format("Data Source={0};Initial Catalog={1};UID={2};PWD={3};", GetInstanceName(), DataBase, this._UID, this._PWD);
            // Same connection details without PWD, so the log lines below do not carry the
            // password.
            string logConnect = string.Format("Data Source={0};Initial Catalog={1};UID={2};", GetInstanceName(), DataBase, this._UID);
			try
			{
				SqlConnection Conn = new SqlConnection(connectstring);
				{
					Conn.Open();
					SqlCommand C = new SqlCommand();
					{
						C.Connection = Conn;
						C.CommandText = Sql;
						C.CommandType = CommandType.Text;
						C.ExecuteNonQuery();
						C.Dispose();
					}
					Conn.Close();
					Conn.Dispose();
				}
			}
			catch (SqlException ee)
			{				
				WriteLog(string.Format("Update Database <{0}> fail. SqlException.err:{1} conn:{2} SQL:{3}",DataBase,ee.Message,logConnect,Sql));
            }
			catch (Exception err)
			{
				WriteLog(string.Format("Update Database <{0}> fail. Exception.err:{1} conn:{2} SQL:{3}",DataBase,err.Message,logConnect,Sql));                  
			}	
		}
		#endregion

		#region 还原 Database
		/// <summary>
		/// Restores one database from its backup into a fixed data folder. It first drops any
		/// existing database of that name and then restores with SMO. Exceptions outside the inner
		/// block switch to createDatabase2. It returns false only when no backup is found, no
		/// customer folder is chosen, or createDatabase2 fails.
		/// </summary>
		private bool createDatabase(string DataBase)
		{
			bool res = true;

			string outputDir = "d:\\velrebex\\Data";
			string inputDir = Application.StartupPath + "\\Data";
			// In customer-data mode the backups come from the chosen folder. Fewer than 3
			// characters counts as no selection.
			if (this.chkCustomer.Checked)
			{
				if (this.tDir.Text.Trim().Length < 3)
				{
					MessageBox.Show("请选择要导入的客户数据的位置...");
					return false;
				}
				inputDir = this.tDir.Text.Trim();
			}

			try
			{
				if (!Directory.Exists(outputDir))
				{
					Directory.CreateDirectory(outputDir);
				}

                // Looks first in a subfolder named after the selected set, for example
                // Data\Demo\ValnoLor.bak. It then falls back to Data\ValnoLor.bak directly under
                // the input folder.
                string backupFile = string.Format(@"{0}\{1}\{2}.bak", inputDir,cmbDataBase.Text, DataBase);
				if (!File.Exists(backupFile))
				{
					WriteLog(string.Format("createDatabase.Cannot find the database backupfile:{0}",backupFile));
					backupFile = string.Format(@"{0}\{1}.bak", inputDir, DataBase);
					if (!File.Exists(backupFile))
					{
						WriteLog(string.Format("createDatabase.Cannot find the database backupfile:{0}",backupFile));
						return false;
					}
					else
					{
						WriteLog(string.Format("createDatabase find the database backupfile:{0}",backupFile));
					}

				}

				string connstr = string.Format("Data Source={0};Initial Catalog=master;UID={1};PWD={2};",GetInstanceName(),this._UID,this._PWD);
				System.Data.SqlClient.SqlConnection myConn = new SqlConnection( connstr );
				try
				{
					myConn.Open();
					try
					{
						WriteLog(string.Format("正在删除数据库:{0} ...",DataBase));
						StringBuilder sb = new StringBuilder();
						// The database is dropped only when db_id finds it. It is switched to
						// single-user first so open sessions do not block the DROP.
						sb.AppendFormat("if db_id('{0}') >0",DataBase) .AppendLine();
						sb.AppendLine("begin");
						sb.AppendFormat("EXEC sp_dboption '{0}', 'Single User', 'TRUE' ;",DataBase) .AppendLine();
						sb.AppendFormat("DROP DATABASE {0};",DataBase).AppendLine();
						sb.AppendLine("end");
						SqlCommand mySqlCmd=new SqlCommand(sb.ToString(),myConn);
						mySqlCmd.ExecuteNonQuery();
						
						Server dsServer = new Server(new ServerConnection(myConn));
						dsServer.KillAllProcesses(DataBase);
						WriteLog(string.Format("正在还原数据库:{0} ...",DataBase));

						Microsoft.SqlServer.Management.Smo.Restore restoreDB = new Microsoft.SqlServer.Management.Smo.Restore();
						string exTime = DateTime.Now.ToString("yyyyMMddHHmmss");
						restoreDB.Action = RestoreActionType.Database;
						restoreDB.Devices.AddDevice(backupFile, DeviceType.File);
						// Moves the logical data and log files, named DataBase and DataBase_log,
						// to new files with a yyyyMMddHHmmss suffix. Each restore therefore writes
						// fresh file names instead of colliding with files from earlier runs.
						RelocateFile rFileD = new RelocateFile(DataBase, string.Format(@"{0}\{1}_{2}.mdf", outputDir, DataBase, exTime));
						RelocateFile rFileL = new RelocateFile(DataBase + "_log", string.Format(@"{0}\{1}_{2}_Log.ldf", outputDir, DataBase, exTime));
						restoreDB.RelocateFiles.Add(rFileD);
						restoreDB.RelocateFiles.Add(rFileL);
						restoreDB.Database = DataBase;
						restoreDB.NoRecovery = false;
						// ReplaceDatabase lets the restore overwrite a database of the same name;
						// NoRecovery false leaves it online when the restore finishes.
						restoreDB.ReplaceDatabase = true;
						restoreDB.PercentCompleteNotification = 10;
						restoreDB.PercentComplete += new PercentCompleteEventHandler(this.rostoreProgressEventHandler);
						restoreDB.Complete += new ServerMessageEventHandler(this.restoreCompleted);
						restoreDB.SqlRestore(dsServer);
						WriteLog(string.Format("数据库:{0} 还原成功.",DataBase));

					}
					catch (Exception err)
					{
						WriteLog(string.Format("createDatabase.Restore database:{0} fail. err:{1}.",DataBase,err.Message));                  
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("RESTORE DATABASE A FROM DISK = @backupFile with RECOVERY,");
						sb.AppendLine("NOUNLOAD,REPLACE,STATS = 10, ");
						sb.AppendFormat("MOVE '{0}' TO '{1}\\{0}.mdf'",DataBase,outputDir) .AppendLine();
						sb.AppendFormat("MOVE '{0}_Log' TO '{1}\\Data\\{0}_log.ldf'",DataBase,outputDir) .AppendLine();
						SqlCommand mySqlCmd=new SqlCommand(sb.ToString(),myConn);
						mySqlCmd.Parameters.AddWithValue("@backupFile", backupFile);
						mySqlCmd.ExecuteNonQuery();
					}
					if (myConn.State != ConnectionState.Closed)
					{
						myConn.Close();
					}
					myConn.Dispose();
				}
				finally
				{
					if (myConn!=null)myConn.Dispose();
				}
			}
			catch (Exception err)
			{
				WriteLog(string.Format("createDatabase.Restore database:{0} fail. err:{1}.",DataBase,err.Message));                  
				res = createDatabase2(DataBase);
			}
			return res;
			
		}
		/// <summary>
		/// Second restore attempt that reads only the backup in the selected set's subfolder. It
		/// expects the logical file names to carry a 2 suffix, and SMO matches RelocateFile entries
		/// to the backup by logical name. It returns true only when SqlRestore completes.
		/// </summary>
		private bool createDatabase2(string DataBase)
		{
			string outputDir = "d:\\velrebex\\Data";
			string inputDir = Application.StartupPath + "\\Data";
			if (this.chkCustomer.Checked)
			{
				if (this.tDir.Text.Trim().Length < 3)
				{
					MessageBox.Show("请选择要导入的客户数据的位置...");
					return false;
				}
				inputDir = this.tDir.Text.Trim();
			}

			try
			{
				if (!Directory.Exists(outputDir))
				{
					Directory.CreateDirectory(outputDir);
				}

				WriteLog(string.Format("createDatabase2.Restore database:{0} ...",DataBase));

				string connstr = string.Format("Data Source={0};Initial Catalog=master;UID={1};PWD={2};",
					GetInstanceName(),this._UID, this._PWD);
				string backupFile = string.Format(@"{0}\{1}\{2}.bak", inputDir,
                    cmbDataBase.Text, DataBase);
				System.Data.SqlClient.SqlConnection myConn = new SqlConnection( connstr );
				try
				{
					myConn.Open();

					Server dsServer = new Server(new ServerConnection(myConn));
					dsServer.KillAllProcesses(DataBase);

					string exTime = DateTime.Now.ToString("yyyyMMddHHmmss");

					Microsoft.SqlServer.Management.Smo.Restore restoreDB = new Microsoft.SqlServer.Management.Smo.Restore();
					restoreDB.Action = RestoreActionType.Database;
					restoreDB.Devices.AddDevice(backupFile, DeviceType.File);

					RelocateFile rFileD = new RelocateFile(DataBase + "2", string.Format(@"{0}\{1}_{2}.mdf", outputDir, DataBase, exTime));
					RelocateFile rFileL = new RelocateFile(DataBase + "2_log", string.Format(@"{0}\{1}_{2}_Log.ldf", outputDir, DataBase, exTime));

					restoreDB.RelocateFiles.Add(rFileD);
					restoreDB.RelocateFiles.Add(rFileL);
					restoreDB.Database = DataBase;
					restoreDB.NoRecovery = false;
					restoreDB.ReplaceDatabase = true;
					restoreDB.PercentCompleteNotification = 10;
					restoreDB.PercentComplete += new PercentCompleteEventHandler(this.rostoreProgressEventHandler);
					restoreDB.Complete += new ServerMessageEventHandler(this.restoreCompleted);
					restoreDB.SqlRestore(dsServer);
					myConn.Close();
					myConn.Dispose();
					WriteLog(string.Format("createDatabase2.Restore database:{0} successfuly. from:{0}2",DataBase));
					
				}
				finally
				{
					if (myConn!=null)myConn.Dispose();
				}
			}
			catch (Exception err)
			{
				WriteLog(string.Format("createDatabase2.Restore database:{0} fail. err:{1}.",DataBase,err.Message));                  
				return false;
			}
			return true;
		}
        #region --还原数据库备份
        /// <summary>
        /// Ends every session on the database by looping over sysprocesses and running KILL, then
        /// restores the database from the file path. The path is passed as a parameter. Errors are
        /// shown in a message box, and the result is false.
        /// </summary>
        private bool Restore(string DbName, string FilePath)
        {
            bool res = false;
            System.Windows.Forms.Application.DoEvents();
			#region --恢复数据库
            try
            {
                StringBuilder sql = new StringBuilder();

                sql.AppendLine("declare  @sql  nvarchar(500) ");
                sql.AppendLine("declare  @spid  int");
                sql.AppendLine("set  @sql='declare  getspid  cursor  for   ");
                sql.AppendFormat("select  spid  from  sysprocesses  where  dbid=db_id(''{0}'')'  ", DbName).AppendLine();
                sql.AppendLine("exec  (@sql)  ");
                sql.AppendLine("open  getspid  ");
                sql.AppendLine("fetch  next  from  getspid  into  @spid  ");
                sql.AppendLine("while  @@fetch_status<>-1  ");
                sql.AppendLine("begin  ");
                sql.AppendLine("set  @sql='kill '+ Convert(varchar(10),@spid)");
                sql.AppendLine("exec(@sql)  ");
                sql.AppendLine("fetch  next  from  getspid  into  @spid  ");
                sql.AppendLine("end  ");
                sql.AppendLine("close  getspid  ");
                sql.AppendLine("deallocate  getspid  ");

                sql.AppendFormat("Restore database {0} from disk=@FilePath; ", DbName).AppendLine();

                string connstr = string.Format("Data Source={0};Initial Catalog=master;UID={1};PWD={2};", GetInstanceName(), this._UID, this._PWD);

                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.CommandType= System.Data.CommandType.Text;
                        cmd.Connection = conn;
                        cmd.CommandText = sql.ToString();
                        cmd.Parameters.AddWithValue("@FilePath", FilePath);
                        try
                        {
                            cmd.ExecuteNonQuery();
                            res = true;
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.Message);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            #endregion
            System.Windows.Forms.Application.DoEvents();
            return res;
        }
        #endregion

		private void rostoreProgressEventHandler(object sender, PercentCompleteEventArgs e)
		{
		}

        private void restoreCompleted(object sender, Microsoft.SqlServer.Management.Common.ServerMessageEventArgs e)
		{
		}
		#endregion
		/// <summary>
		/// Shows the message on the progress label and pumps messages so the label repaints during
		/// long blocking work. It then appends a timestamped line to the day's log file. If the log
		/// folder is missing or the write fails, the line is dropped without an error.
		/// </summary>
		private void WriteLog(string msg)
		{
			try
			{
                this.lblInfo.Text = msg;
				Application.DoEvents();
				Application.DoEvents();
				Application.DoEvents();
				Application.DoEvents();
				Application.DoEvents();
				StreamWriter SW = System.IO.File.AppendText(GetLogFile());
				SW.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+" :" +msg);
				SW.Close();
				Application.DoEvents();
				Application.DoEvents();
				Application.DoEvents();
				Application.DoEvents();
			}
			catch
			{}
		}
		/// <summary>
		/// Opens configFile.exe.config next to the running executable, for example X.exe.config for
		/// X. It replaces the named connection string with the hex form produced by jiami. Failures
		/// are logged and ignored.
		/// </summary>
		private void WriteConnStringIntoConfigFile(string connString,string configFile)
		{
			try
			{
				string str = Application.ExecutablePath;
				str = str.Remove(str.LastIndexOf(@"\"));	
				string res = Path.Combine(str,configFile+".exe.config");

				ExeConfigurationFileMap map = new ExeConfigurationFileMap();
				map.ExeConfigFilename=res;
				System.Configuration.Configuration cfa = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
				cfa.ConnectionStrings.ConnectionStrings.Remove("BELVANIA.Properties.Settings.connString");
				ConnectionStringSettings csstring = new ConnectionStringSettings("BELVANIA.Properties.Settings.connString", jiami(connString), "System.Data.SqlClient");
				
				cfa.ConnectionStrings.ConnectionStrings.Add(csstring);
				cfa.Save(ConfigurationSaveMode.Modified);
				WriteLog("write ConnString Into ConfigFile successfuly.");
			}
			catch (Exception err)
			{
				WriteLog("Write ConnString Into ConfigFile fail.err:"+err.Message);
			}
			
		}

		/// <summary>
		/// Writes each character as the two bytes of its UTF-16 little-endian form, in hex. For
		/// example, A becomes 4100, so the output is always four times the input length.
		/// </summary>
		private string jiami(string Connstring)
		{
			StringBuilder  sb=new StringBuilder();
			for (int ii=0;ii<Connstring.Length;ii++)
			{
				byte[] a= System.Text.Encoding.Unicode.GetBytes(Connstring[ii].ToString());
				sb.AppendFormat ("{0:X2}{1:X2}",a[0],a[1]);
			}
			return sb.ToString();
		}
		private bool IsRunAsAdmin()
		{
			WindowsIdentity id = WindowsIdentity.GetCurrent();
			WindowsPrincipal p = new WindowsPrincipal(id);
			return p.IsInRole(WindowsBuiltInRole.Administrator);
		}
		/// <summary>
		/// Uses the typed login and the selected instance, then runs the scripts if ValnoLor.exe is
		/// not yet in the target folder and they have not already run. It then launches the second
		/// installer and closes the form with DialogResult.OK.
		/// </summary>
		private void btnInstalIMF_Click(object sender, System.EventArgs e)
		{
			if (SetUidPwd()==false)
			{
				return;
			}
			if (this.cmbInstance.Text.Length > 0)
			{
				this._ComputerInstanceName = this.cmbInstance.Text;
			}
			if (System.IO.File.Exists("D:\\velrebex\\food\\ValnoLor.exe") == false)
			{
				if (this.isExecSql == false)
					ExecSql();
			}
			SetupIM();
            this.DialogResult = DialogResult.OK;
			this.Close();
            this.Dispose();
		}

		#region 日志文件
        /// <summary>
        /// One log file per day under the user's Personal folder, named IM_Install_ followed by the
        /// date as yyyy-MM-dd and _Log.log.
        /// </summary>
        private static string GetLogFile()
        {
            const string logPath = @"\velrebex\IM_Install_";
            string logPrefix = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string str = logPrefix + logPath;
            str += DateTime.Now.Date.ToString("yyyy-MM-dd") + "_Log.log";
            return str;
        }
		#endregion
		#region IIS 站点
		/// <summary>
		/// Requires IIS, creates the Mobile folder if needed, and then points the named virtual
		/// directory at it. An existing entry is deleted and created again so it takes the current
		/// settings.
		/// </summary>
		private bool CheckSite()
		{
			if (!IISHelper.IsIISSetup)
			{
				MessageBox.Show("请先安装IIS服务,再进行此操作");
				return false;
			}

			string temp = @"D:\Velrebex\Food\Mobile";
			if (!Directory.Exists(temp))
			{
				Directory.CreateDirectory(temp);
			}

			string defaultSite = "Velrebex";
			string defaultSiteName = "示例点餐系统";
			PropertyCollection collection = IISHelper.GetDefaultVirtualDirSetting(temp, defaultSite);
			if (IISHelper.GetVirtualDir(defaultSiteName, defaultSite))
			{
				IISHelper.DeleteVirtualDir(defaultSiteName, defaultSite);
				IISHelper.CreateNewVirtualDir(defaultSiteName, defaultSite, collection);
			}
			else
			{
				IISHelper.CreateNewVirtualDir(defaultSiteName, defaultSite, collection);
			}
            return true;
		}


		#endregion

		#region 获取文件夹路径
		/// <summary>
		/// Cancelling the dialog clears the path, so createDatabase then treats customer data as
		/// not chosen.
		/// </summary>
		private void btnSelectDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fDialog = new FolderBrowserDialog();
			fDialog.ShowNewFolderButton = false;
			if (fDialog.ShowDialog()== DialogResult.OK)
			{
				tDir.Text = fDialog.SelectedPath;
			}
			else
			{
				tDir.Text = string.Empty;
			}
		}
		#endregion

		/// <summary>
		/// Re-entry guard: setting Checked inside these handlers raises CheckedChanged again, and
		/// this flag makes that nested call return at once.
		/// </summary>
		private bool ischeck = false;
		/// <summary>
		/// Makes the two check boxes act like radio buttons. The checked one is disabled so it
		/// cannot be cleared, and the other is re-enabled. Packaged-set mode uses the database list
		/// and disables folder selection and image import.
		/// </summary>
		private void chkType_CheckedChanged(object sender, EventArgs e)
		{
			if (ischeck == true) return;
			ischeck = true;
			chkType.Checked = true; chkType.Enabled = false;
			chkCustomer.Checked = false; chkCustomer.Enabled = true;
			btnSelectDir.Enabled = false;
			cmbDataBase.Enabled = true;
			btnImportImage.Enabled = false;
			ischeck = false;
		}

		/// <summary>
		/// Customer-data mode: enables folder selection and image import, and disables the packaged
		/// database list.
		/// </summary>
		private void chkCustomer_CheckedChanged(object sender, EventArgs e)
		{
			if (ischeck == true) return;
			ischeck = true;
			chkType.Checked = false; chkType.Enabled = true;
			chkCustomer.Checked = true; chkCustomer.Enabled = false;
			btnImportImage.Enabled = true;
			btnSelectDir.Enabled = true;
			cmbDataBase.Enabled = false;
			ischeck = false;
		}

		/// <summary>
		/// Copies every file from Img\Ad, Img\Category and Img\Product under the chosen folder to
		/// matching folders under the mobile site, overwriting existing copies. Missing subfolders
		/// and failed copies are skipped, so the final message appears even after a partial copy.
		/// </summary>
		private void btnImportImage_Click(object sender, EventArgs e)
		{
			string oldpath = tDir.Text.Trim();
			if (!Directory.Exists(oldpath))
			{
				MessageBox.Show("请选择客户数据所在位置...");
				return;
			}
			oldpath += @"\Img\";
			if (!Directory.Exists(oldpath))
			{
				MessageBox.Show(string.Format("请先把图片拷贝到此位置<{0}>", oldpath));
				return;
			}
			string[] Paths = { "Ad", "Category", "Product" };

			foreach (string path in Paths)
			{
				if (Directory.Exists(oldpath+path))
				{
					string[] lst = Directory.GetFiles(oldpath+path);
					if (lst.Length > 0)
					{
						string newpath = (@"D:\velrebex\food\mobile\Img\" + path).Replace('\\', Path.DirectorySeparatorChar);
						if (Directory.Exists(newpath) == false)
						{
							Directory.CreateDirectory(newpath);
						}
						foreach (string f in lst)
						{
							try
							{
								File.Copy(f,newpath + @"\" + Path.GetFileName(f),true );								
							}
							catch
							{}
						}
					}
				}
			}
			MessageBox.Show("完成！");
		}
        /// <summary>
        /// Deletes three language DLLs from the target folder if present; a file that cannot be
        /// deleted throws out of the load handler.
        /// </summary>
        private void DeleteLanguage()
        {
            string f = @"D:\velrebex\food\INV.Language.DLL";
            string f1 = @"D:\velrebex\food\Language.IC.SimplifiedChinese.Dll";
            string f2 = @"D:\velrebex\food\Language.IM.SimplifiedChinese.Dll";
            if (System.IO.File.Exists(f))
                System.IO.File.Delete(f);
            if (System.IO.File.Exists(f1))
                System.IO.File.Delete(f1);
            if (System.IO.File.Exists(f2))
                System.IO.File.Delete(f2);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the four group boxes from resources and wires the handlers. btnIntallData runs
		/// btnSelectSql_Click, btnNew runs the install, and btnok only logs. chkType starts
		/// checked, so the packaged database set is the default mode.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInstallSQL));
			this.lblSAPWD = new System.Windows.Forms.Label();
			this.tPwd = new System.Windows.Forms.TextBox();
			this.cPWD = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnok = new System.Windows.Forms.Button();
			this.gbDataBasePWD = new System.Windows.Forms.GroupBox();
			this.gbInfo = new System.Windows.Forms.GroupBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.gbSelectDataBase = new System.Windows.Forms.GroupBox();
			this.btnImportImage = new System.Windows.Forms.Button();
			this.chkCustomer = new System.Windows.Forms.CheckBox();
			this.chkType = new System.Windows.Forms.CheckBox();
			this.btnSelectDir = new System.Windows.Forms.Button();
			this.tDir = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbDataBase = new System.Windows.Forms.ComboBox();
			this.btnSelected = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.gbSelectSql = new System.Windows.Forms.GroupBox();
			this.btnInstalIMF = new System.Windows.Forms.Button();
			this.tPassword = new System.Windows.Forms.TextBox();
			this.lblPWD = new System.Windows.Forms.Label();
			this.tUID = new System.Windows.Forms.TextBox();
			this.lblUID = new System.Windows.Forms.Label();
			this.btnNew = new System.Windows.Forms.Button();
			this.cmbInstance = new System.Windows.Forms.ComboBox();
			this.btnIntallData = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.gbDataBasePWD.SuspendLayout();
			this.gbInfo.SuspendLayout();
			this.gbSelectDataBase.SuspendLayout();
			this.gbSelectSql.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSAPWD
			// 
			resources.ApplyResources(this.lblSAPWD, "lblSAPWD");
			this.lblSAPWD.Name = "lblSAPWD";
			// 
			// tPwd
			// 
			resources.ApplyResources(this.tPwd, "tPwd");
			this.tPwd.Name = "tPwd";
			this.tPwd.UseSystemPasswordChar = true;
			// 
			// cPWD
			// 
			resources.ApplyResources(this.cPWD, "cPWD");
			this.cPWD.Name = "cPWD";
			this.cPWD.UseSystemPasswordChar = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnok
			// 
			resources.ApplyResources(this.btnok, "btnok");
			this.btnok.Name = "btnok";
			this.btnok.UseVisualStyleBackColor = true;
			this.btnok.Click += new System.EventHandler(this.btnInstall_Click);
			// 
			// gbDataBasePWD
			// 
			this.gbDataBasePWD.Controls.Add(this.lblSAPWD);
			this.gbDataBasePWD.Controls.Add(this.btnok);
			this.gbDataBasePWD.Controls.Add(this.tPwd);
			this.gbDataBasePWD.Controls.Add(this.cPWD);
			this.gbDataBasePWD.Controls.Add(this.label1);
			resources.ApplyResources(this.gbDataBasePWD, "gbDataBasePWD");
			this.gbDataBasePWD.Name = "gbDataBasePWD";
			this.gbDataBasePWD.TabStop = false;
			// 
			// gbInfo
			// 
			this.gbInfo.Controls.Add(this.lblInfo);
			resources.ApplyResources(this.gbInfo, "gbInfo");
			this.gbInfo.Name = "gbInfo";
			this.gbInfo.TabStop = false;
			// 
			// lblInfo
			// 
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.Name = "lblInfo";
			// 
			// gbSelectDataBase
			// 
			this.gbSelectDataBase.Controls.Add(this.btnImportImage);
			this.gbSelectDataBase.Controls.Add(this.chkCustomer);
			this.gbSelectDataBase.Controls.Add(this.chkType);
			this.gbSelectDataBase.Controls.Add(this.btnSelectDir);
			this.gbSelectDataBase.Controls.Add(this.tDir);
			this.gbSelectDataBase.Controls.Add(this.label4);
			this.gbSelectDataBase.Controls.Add(this.cmbDataBase);
			this.gbSelectDataBase.Controls.Add(this.btnSelected);
			this.gbSelectDataBase.Controls.Add(this.label3);
			resources.ApplyResources(this.gbSelectDataBase, "gbSelectDataBase");
			this.gbSelectDataBase.Name = "gbSelectDataBase";
			this.gbSelectDataBase.TabStop = false;
			// 
			// btnImportImage
			// 
			resources.ApplyResources(this.btnImportImage, "btnImportImage");
			this.btnImportImage.Name = "btnImportImage";
			this.btnImportImage.UseVisualStyleBackColor = true;
			this.btnImportImage.Click += new System.EventHandler(this.btnImportImage_Click);
			// 
			// chkCustomer
			// 
			resources.ApplyResources(this.chkCustomer, "chkCustomer");
			this.chkCustomer.Name = "chkCustomer";
			this.chkCustomer.UseVisualStyleBackColor = true;
			this.chkCustomer.CheckedChanged += new System.EventHandler(this.chkCustomer_CheckedChanged);
			// 
			// chkType
			// 
			resources.ApplyResources(this.chkType, "chkType");
			this.chkType.Checked = true;
			this.chkType.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkType.Name = "chkType";
			this.chkType.UseVisualStyleBackColor = true;
			this.chkType.CheckedChanged += new System.EventHandler(this.chkType_CheckedChanged);
			// 
			// btnSelectDir
			// 
			resources.ApplyResources(this.btnSelectDir, "btnSelectDir");
			this.btnSelectDir.Name = "btnSelectDir";
			this.btnSelectDir.UseVisualStyleBackColor = true;
			this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
			// 
			// tDir
			// 
			resources.ApplyResources(this.tDir, "tDir");
			this.tDir.Name = "tDir";
			this.tDir.ReadOnly = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// cmbDataBase
			// 
			this.cmbDataBase.FormattingEnabled = true;
			resources.ApplyResources(this.cmbDataBase, "cmbDataBase");
			this.cmbDataBase.Name = "cmbDataBase";
			// 
			// btnSelected
			// 
			resources.ApplyResources(this.btnSelected, "btnSelected");
			this.btnSelected.Name = "btnSelected";
			this.btnSelected.UseVisualStyleBackColor = true;
			this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// gbSelectSql
			// 
			this.gbSelectSql.Controls.Add(this.btnInstalIMF);
			this.gbSelectSql.Controls.Add(this.tPassword);
			this.gbSelectSql.Controls.Add(this.lblPWD);
			this.gbSelectSql.Controls.Add(this.tUID);
			this.gbSelectSql.Controls.Add(this.lblUID);
			this.gbSelectSql.Controls.Add(this.btnNew);
			this.gbSelectSql.Controls.Add(this.cmbInstance);
			this.gbSelectSql.Controls.Add(this.btnIntallData);
			this.gbSelectSql.Controls.Add(this.label2);
			resources.ApplyResources(this.gbSelectSql, "gbSelectSql");
			this.gbSelectSql.Name = "gbSelectSql";
			this.gbSelectSql.TabStop = false;
			// 
			// btnInstalIMF
			// 
			resources.ApplyResources(this.btnInstalIMF, "btnInstalIMF");
			this.btnInstalIMF.Name = "btnInstalIMF";
			this.btnInstalIMF.UseVisualStyleBackColor = true;
			this.btnInstalIMF.Click += new System.EventHandler(this.btnInstalIMF_Click);
			// 
			// tPassword
			// 
			resources.ApplyResources(this.tPassword, "tPassword");
			this.tPassword.Name = "tPassword";
			this.tPassword.UseSystemPasswordChar = true;
			// 
			// lblPWD
			// 
			resources.ApplyResources(this.lblPWD, "lblPWD");
			this.lblPWD.Name = "lblPWD";
			// 
			// tUID
			// 
			resources.ApplyResources(this.tUID, "tUID");
			this.tUID.Name = "tUID";
			// 
			// lblUID
			// 
			resources.ApplyResources(this.lblUID, "lblUID");
			this.lblUID.Name = "lblUID";
			// 
			// btnNew
			// 
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.Name = "btnNew";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// cmbInstance
			// 
			this.cmbInstance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInstance.FormattingEnabled = true;
			resources.ApplyResources(this.cmbInstance, "cmbInstance");
			this.cmbInstance.Name = "cmbInstance";
			// 
			// btnIntallData
			// 
			resources.ApplyResources(this.btnIntallData, "btnIntallData");
			this.btnIntallData.Name = "btnIntallData";
			this.btnIntallData.UseVisualStyleBackColor = true;
			this.btnIntallData.Click += new System.EventHandler(this.btnSelectSql_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// FrmInstallSQL
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbSelectSql);
			this.Controls.Add(this.gbSelectDataBase);
			this.Controls.Add(this.gbInfo);
			this.Controls.Add(this.gbDataBasePWD);
			this.MaximizeBox = false;
			this.Name = "FrmInstallSQL";
			this.Load += new System.EventHandler(this.FrmInstallSQL_Load);
			this.gbDataBasePWD.ResumeLayout(false);
			this.gbDataBasePWD.PerformLayout();
			this.gbInfo.ResumeLayout(false);
			this.gbSelectDataBase.ResumeLayout(false);
			this.gbSelectDataBase.PerformLayout();
			this.gbSelectSql.ResumeLayout(false);
			this.gbSelectSql.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
