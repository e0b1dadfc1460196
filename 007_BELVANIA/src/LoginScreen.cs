/*
 * Runs a full-screen login form for a point-of-sale terminal. Staff identify themselves by typing
 * on an on-screen keypad or by swiping into two card-reader boxes, giving either an employee
 * number with a password or a card number alone. Every reader change first goes through
 * Card_Changed, which clears the previous match and, if the card number matches, logs in at once
 * through CheckPermission. Otherwise the employee-number or password handler picks a user from
 * App.Users and enables the Login and Manage buttons. LoginUser, currentControl and the one-second
 * timer are shared by all handlers, and the exit, shutdown, close and console paths stop the timer
 * and both readers before setting DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using BELVANIA.Data;
using BELVANIA.Business;
using static BELVANIA.Business.MTermEngine.MultipleEngine;
using BELVANIA.ValnoLor;

namespace BELVANIA
{
    public partial class LoginScreen : Form
    {
        /// <summary>
        /// Started in LoginScreen_Load. Each second timer_Tick refreshes the clock and the
        /// registration labels. It is stopped before the form closes and around the clock-in
        /// dialog.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// The text box that the keypad writes into. It is set by the Enter events of both boxes,
        /// by Load, and when Enter moves from the user ID box to the password box.
        /// </summary>
        private Control currentControl = null;
        /// <summary>
        /// The user matched so far, or null. Card_Changed and btnClock_Click reset it, and the
        /// reader handlers assign it before they enable btnLogin, so an enabled btnLogin implies a
        /// non-null LoginUser.
        /// </summary>
        public User LoginUser = null;
        public string SelectLanguage=string.Empty;

        /// <summary>
        /// Holds "版本：" plus the assembly version, built in Load. timer_Tick shows it alone, or with
        /// the store name appended once the terminal is registered.
        /// </summary>
        string ver = string.Empty;
        public LoginScreen()
        {
            InitializeComponent();
            lblTime.Text = string.Empty;
            // Lets the form's KeyPress see Enter presses made while either text box has focus.
            KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(LoginScreen_KeyPress);
            tUserID.Value_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(tUserID_CardReader_Changed);
            tPwd.Value_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(tPwd_CardReader_Changed);            
            tUserID.Enter += new EventHandler(tUserID_Enter);
            tPwd.Enter += new EventHandler(tPwd_Enter);
            // ctl_Click casts the sender to MyCommandButtonNET and reads its Tag, so every control
            // in this panel is expected to be such a button with a Tag.
            foreach (Control c in pnlKeyPad.Controls)
            {
                c.Click += new EventHandler(ctl_Click);
            }
        }
        /// <summary>
        /// Neither argument is stored. The ver field is filled later by LoginScreen_Load.
        /// </summary>
        public LoginScreen(LoginScreenMode mode,string ver)
            : this()
        {
        }

        /// <summary>
        /// Enter ("\r") behaves like the keypad's enter key. It logs in when btnLogin is enabled,
        /// and otherwise only moves focus from the user ID box to the password box. All other keys
        /// are left to the focused box.
        /// </summary>
        void LoginScreen_KeyPress(object sender, KeyPressEventArgs e)
        {

            string keyValue = e.KeyChar.ToString();
            if (keyValue == "\r")
            {
                if (btnLogin.Enabled)
                {
                    CheckPermission();
                }
                else {
                    if(currentControl.Name=="tUserID")
                    {
                        currentControl = tPwd;
                        tPwd.Focus();
                    }
                }
            }
        }

        void tUserID_Enter(object sender, EventArgs e)
        {
            currentControl = tUserID;
        }

        void tPwd_Enter(object sender, EventArgs e)
        {
            currentControl = tPwd;
        }

        /// <summary>
        /// The first two lines on screen bounds are overridden by the fixed 1024x768 size and the
        /// centring that follow. On a 1920x1080 primary screen the form lands at (1920/2-512,
        /// 1080/2-384) = (448, 156).
        /// </summary>
        private void LoginScreen_Load(object sender, EventArgs e)
        {
            lblTel.Text = "咨询电话：13800000000";
           
            this.Bounds = Screen.AllScreens[0].Bounds;
            this.Location = Screen.AllScreens[0].Bounds.Location;
            this.Size = new System.Drawing.Size(1024, 768);
            Location = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2);
            currentControl = tUserID;
            // The config key defaults to "UserName". Any other value puts the password box first
            // in the tab order.
            if (AppConfiguration.GetValue("LoginScreenDefaultFocus", "UserName").Equals("UserName", StringComparison.CurrentCultureIgnoreCase))
            {
                tUserID.TabIndex = 1;
                tPwd.TabIndex = 2;
            }
            else {
                tUserID.TabIndex = 2;
                tPwd.TabIndex = 1; 
            }
            
            tUserID.ForeColor = System.Drawing.Color.Red;
            tPwd.ForeColor = System.Drawing.Color.Red;
            tPwd.IsPassWord = true;

            // Tick is attached after Start, but no tick can run before Load returns because both
            // run on the UI thread.
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Start();
            timer.Tick += new EventHandler(timer_Tick);
            // Fills lblBirthDay with upcoming customer and staff birthdays.
            InitCoumter();
            tUserID.Text = string.Empty;
            tPwd.Text = string.Empty;
            currentControl.Text = string.Empty;
            string IP = App.BridaVo.GetLocalIP(App.ConsoleTerminal);
            // With OrderStyle 98 the address is shown only as the local IP. Otherwise it is also
            // kept in lblUrl.Tag, which lblUrl_Click and lblQR_Click require.
            if (App.OrderStyle == 98)
            {
                lblUrl.Text = "本机IP：" + IP.Trim();
            }
            else {
                lblUrl.Text ="移动下单：" + IP.Trim();
                lblUrl.Tag = IP.Trim();
            }
            System.Version amv = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            lblSoft.Text = "星河信息化管理系统";
            ver = string.Format("版本：{0}", amv.ToString());
        }


        /// <summary>
        /// Once App.WebService_Register.IsReg is true, the registered store name, service phone and
        /// server address replace the values set in Load. The server address is used only when it
        /// is longer than 3 characters. The phone label turns yellow when CheckNetStatus is not 1.
        /// When it is 1, the label is white if BridaVo is connected and red if not.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            lblTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (App.WebService_Register.IsReg)
            {
                lblVer.Text = ver + string.Format(" ({0})", App.WebService_Register.RegStoreName);
                lblTel.Text = "咨询电话：" + App.WebService_Register.ServicePhone;
                if (App.WebService_Register.ServerIP.Length > 3)
                {
                    lblUrl.Text = "移动下单地址：" + App.WebService_Register.ServerIP;
                    lblUrl.Tag = App.WebService_Register.ServerIP;
                }
                lblVer.ForeColor = Color.White;
                if (App.WebService_Register.CheckNetStatus == 1)
                {
                    lblTel.ForeColor = App.BridaVo.IsConnect ? Color.White : Color.Red;
                }
                else {
                    lblTel.ForeColor = Color.Yellow;
                }
            }
            else {
                lblVer.Text = ver;
            }
        }
        /// <summary>
        /// 每按一个按扭在文本框后加上按扭
        /// </summary>
        private void ctl_Click(object sender, EventArgs e)
        { 
            lblMsg.Text = string.Empty; 
            string key = (sender as Namtuk.MyCommandButtonNET).Tag.ToString(); 
            // Backspace works on the trimmed text. "12 " becomes "1", and any text shorter than 2
            // characters becomes empty.
            if (key.Equals("←", StringComparison.CurrentCultureIgnoreCase))
            {
                string oldValue = currentControl.Text.Trim();
                if (oldValue.Length < 2)
                {
                    currentControl.Text = string.Empty;
                }
                else {
                    currentControl.Text = oldValue.Substring(0, oldValue.Length - 1);
                }
            }
            else if (key.Equals("clear", StringComparison.CurrentCultureIgnoreCase))
            {
                currentControl.Text = string.Empty;
            }
            else if (key.Equals("enter", StringComparison.CurrentCultureIgnoreCase))
            {
                // Same rule as the keyboard Enter in LoginScreen_KeyPress: log in if a user is
                // fully matched, otherwise advance from user ID to password.
                if (btnLogin.Enabled)
                {
                    CheckPermission();
                }
                else
                {
                    if (currentControl.Name == "tUserID")
                    {
                        currentControl = tPwd;
                        tPwd.Focus();
                    }
                }
            }
            else {
                // Any other tag, such as a digit, is appended to the active box.
                currentControl.Text += key;
            }
            // Gives focus back to the active box after the click moved it to the keypad button.
            if (currentControl != null)
                currentControl.Focus();
        }

        #region //退出程序
        /// <summary>
        /// CheckLocalOrder returns a non-empty message when exit must be refused, and then the form
        /// stays open. On success the timer and readers are stopped, the POS is exited, used tables
        /// are cleared and the dialog closes with Cancel. Any exception is logged and the form
        /// stays open.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            { 
                ExitingPOS exitingPOS = new ExitingPOS();
                exitingPOS.LocalTerminal = App.LocalTerminal;
                exitingPOS.ConsoleTerminal = App.ConsoleTerminal;
                exitingPOS.RemoteTerminals = App.RemoteTerminals;
                string msg = exitingPOS.CheckLocalOrder();
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg, "退出提示", MessageBoxButtons.OK);
                    return;
                }
                timer.Stop();
                tPwd.Stop();
                tUserID.Stop();
                App.POS.ExitPOS();

                exitingPOS.ClearUsedTable();
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString() , "LogoutPOS");
            }
        }
        #endregion

        #region //登录
        /// <summary>
        /// With no tables loaded it goes to btnManage_Click instead, which opens the console only
        /// for users with "Login MC".
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (App.Tables.Count < 1)
            {
                btnManage_Click(null, null);
            }
            else
            {
                CheckPermission(); 
            }
        }
        #endregion

        #region //打卡
        /// <summary>
        /// With a fully matched user the punch is recorded directly and its returned text is shown.
        /// Otherwise the ClockInOut dialog runs modally while the timer and readers are paused.
        /// Both paths then clear the readers and LoginUser and disable both buttons, so the next
        /// action needs a fresh identification.
        /// </summary>
        private void btnClock_Click(object sender, EventArgs e)
        {
            if (btnLogin.Enabled)
            {
                lblMsg.Text = App.POS.EmployeeCheckIn(LoginUser);
                
            }
            else {
                timer.Stop();
                tPwd.Stop();
                tUserID.Stop();
                ClockInOut clockInout = new ClockInOut();
                clockInout.ShowDialog();
                timer.Start();
                tPwd.Start();
                tUserID.Start();
            }
            tUserID.Value = string.Empty;
            tPwd.Value = string.Empty;
            LoginUser = null;
            btnLogin.Enabled = false;
            btnManage.Enabled = false;
        }

        #endregion
         
        #region //读卡
        /// <summary>
        /// A card match in Card_Changed has already attempted login, so this runs only when the
        /// value is not a card number. It takes the first user with this employee number whose
        /// password is empty, or equal to the password box, or not yet typed. Buttons are enabled
        /// only when the password is empty or matches. Example: employee 1001 with password 88 and
        /// an empty password box gets a greeting but stays disabled until 88 is entered.
        /// </summary>
        private void tUserID_CardReader_Changed(string value)
        {
            if (!Card_Changed(value))
            {
                if (App.Users != null && value.Length > 0)
                {
                    foreach (User item in App.Users.Values)
                    {
                        if (item.EmployeeNumber == value)
                        {
                            if (tPwd.Value.Length < 1 || tPwd.Value == item.UserPassword)
                            {
                                LoginUser = item;
                                showUserInfo();
                                if (item.UserPassword.Length < 1 || tPwd.Value == item.UserPassword)
                                {
                                    btnLogin.Enabled = true;
                                    btnManage.Enabled = true;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Takes the first user in App.Users.Values order whose password equals the value and whose
        /// employee number matches the user ID box, or any user when that box is empty. A password
        /// match always enables both buttons.
        /// </summary>
        private void tPwd_CardReader_Changed(string value)
        {
            if (!Card_Changed(value))
            {
                if (App.Users != null && value.Length > 0)
                {
                    foreach (User item in App.Users.Values)
                    {
                        if (item.UserPassword == value)
                        {
                            if (tUserID.Value.Length < 1 || tUserID.Value == item.EmployeeNumber)
                            {
                                LoginUser = item;
                                showUserInfo();
                                btnLogin.Enabled = true;
                                btnManage.Enabled = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each reader change starts here. It resets the clock caption, the message, LoginUser and
        /// both buttons, then looks for a user with this card number. On a match it logs in through
        /// CheckPermission and returns true. An empty value or no match returns false with the
        /// reset already applied.
        /// </summary>
        private bool Card_Changed(string value)
        {
            btnClock.Text = "上班打卡";
            lblMsg.Text = string.Empty;
            LoginUser = null;
            btnLogin.Enabled = false;
            btnManage.Enabled = false;
            if (App.Users != null && value.Length > 0)
            {
                foreach (User item in App.Users.Values)
                {
                    if (item.CardNumber == value)
                    {
                        LoginUser = item;
                        CheckPermission();
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// With a reachable console terminal, the latest punch entry decides the prompt. A closed
        /// entry or no entry gives a clock-in prompt, and an open entry gives a clock-out prompt.
        /// Without a console terminal a generic greeting and caption are used.
        /// </summary>
        private void showUserInfo()
        {
            if (LoginUser != null)
            {
                WorkerTimePunchEntry wtpEntry = null;
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    wtpEntry = WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(LoginUser.Id, App.ConsoleTerminal.TerminalNumber);
                    if (wtpEntry != null)
                    {
                        if (wtpEntry.Closed)
                        {
                            btnClock.Text = "上班打卡";
                            lblMsg.Text = string.Format("您好！ {0}. 上班请打卡.", LoginUser.FullName);
                        }
                        else
                        {
                            btnClock.Text = "下班打卡";
                            lblMsg.Text = string.Format("您好！ {0}. 下班请打卡.", LoginUser.FullName);
                        }
                    }
                    else
                    {
                        btnClock.Text = "上班打卡";
                        lblMsg.Text = string.Format("您好！ {0}. 上班请打卡.", LoginUser.FullName);
                    }
                }
                else
                {
                    btnClock.Text = "请打卡";
                    lblMsg.Text = string.Format("您好！ {0}", LoginUser.FullName);
                }
                 
            }
        }

        /// <summary>
        /// Loads LoginUser's permissions and requires "Login POS" with Read. Callers reach it only
        /// with LoginUser set, as noted on the field. The timer and each reader are stopped in
        /// separate try blocks, so a failure in one still lets the others stop and the dialog
        /// close. Without the permission the form stays open with a refusal message.
        /// </summary>
        private void CheckPermission()
        {
            Utility.WriteLog("start...", "CheckPermission");
            Utility.WriteLog("start...LoginUser." + LoginUser.FullName, "GetPermissionInfo");
            App.GetPermissionInfo(LoginUser);
            Utility.WriteLog("end...", "GetPermissionInfo");
            Utility.WriteLog("Start...Check:Login POS", "CheckPermissionInfo");
            bool HadPermission = App.HasPermission("Login POS", PermissionType.Read);
            Utility.WriteLog("Start...Check:Login POS  Result:" + HadPermission.ToString(), "CheckPermissionInfo");
            if (HadPermission)
            {
                try
                {
                    Utility.WriteLog("timer.Stop()", "CheckPermission");
                    timer.Stop();
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "CheckPermission");
                }
                Application.DoEvents();
                try
                {
                    Utility.WriteLog("tPwd.Stop()", "CheckPermission");
                    tPwd.Stop();
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "CheckPermission");
                }
                Application.DoEvents();
                try
                {
                    Utility.WriteLog("tUserID.Stop()", "CheckPermission");
                    tUserID.Stop();
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "CheckPermission");
                }
                Application.DoEvents();
                Utility.WriteLog("Set App.CurrentUser = LoginUser." + LoginUser.FullName, "CheckPermission");
                // The dining style is reset to _外卖 when there was no previous valid current user
                // or it was a different user. The same user logging in again keeps the current
                // style.
                if (App.CurrentUser == null || App.CurrentUser.Id < 1 || App.CurrentUser.Id != LoginUser.Id)
                {
                    App.DinningStyle = DinningStyle._外卖;
                }
                Utility.WriteLog("Set DialogResult = DialogResult.OK", "CheckPermission");
                // Setting DialogResult on this modal form closes it with OK.
                this.DialogResult = DialogResult.OK;
                Utility.WriteLog("Set DialogResult = DialogResult.OK  .End", "CheckPermission");
            }
            else {
                lblMsg.Text = "对不起，你没有权限进入系统，请与管理员联系！";
            }

        }

        /// <summary>
        /// The SQL filter covers today plus warningDays-1 following dates, compared by month and
        /// day. With the default 7 on 28 Dec it lists 28 Dec through 3 Jan, because AddDays rolls
        /// into the next month and year. Staff birthdays are matched only within the current month,
        /// on days currDay to currDay+warningDays-1. Names are padded to 4 characters with
        /// ideographic spaces to align the columns. Any exception is swallowed and whatever was
        /// appended before it is still shown.
        /// </summary>
        private void InitCoumter()
        {
            StringBuilder sb = new StringBuilder();
            int currMonth = System.DateTime.Today.Month;
            int currDay = System.DateTime.Today.Day;
            int warningDays = AppConfiguration.GetValue("BirthDayWarningDays", 7);
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat(" (Month(dateofbirth)={0} and Day(dateofbirth)={1})", System.DateTime.Today.Month, System.DateTime.Today.Day);
            for (int i = 1; i < warningDays; ++i)
            {

                DateTime dt = System.DateTime.Today.AddDays(i);
                sql.AppendFormat(" OR (Month(dateofbirth)={0} and Day(dateofbirth)={1})", dt.Month, dt.Day);
            }
            sql.Append(" Order By Month(dateofbirth),Day(dateofbirth)");
            
            try
            {
                List<Customer> custList = (new Customer()).GetAll(sql.ToString(), App.ConsoleTerminal.TerminalNumber);
                foreach (Customer c in custList)
                {
                    sb.Append("生日  *").Append(c.FullName.PadRight(4,'\u3000')).Append(" ").AppendLine(c.DateOfBirth.ToString("MM月dd日"));
                }
                foreach (User u in App.Users.Values)
                {
                    if (u.BirthDay.Month == currMonth && u.BirthDay.Day >= currDay && u.BirthDay.Day < currDay + warningDays)
                    {
                        sb.Append("生日   ").Append(u.FullName.PadRight(4,'\u3000')).Append(" ").AppendLine(u.BirthDay.ToString("MM月dd日"));
                    }
                }
            }
            catch { }
            lblBirthDay.Text = sb.ToString();
        }

        /// <summary>
        /// After confirmation, the timer, both readers and the print engine are stopped, each
        /// reader stop logged separately, and the form closes with Cancel. Unlike btnExit_Click, it
        /// does not check local orders or call ExitPOS.
        /// </summary>
        private void lblCloseIM_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            msg = Language.Get("AreYouSureToExitIM", "Are you sure to exit IM?");
            if (App.POSConfirm(msg) == true)
            {
                try
                {
                    Utility.WriteLog("timer.Stop()", "lblCloseIM_Click.timer.Stop");
                    timer.Stop();
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "lblCloseIM_Click.timer.Stop"); }
                try
                {
                    Utility.WriteLog("tPwd.Stop()", "lblCloseIM_Click.tPwd.Stop");
                    tPwd.Stop();
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "lblCloseIM_Click.tPwd.Stop"); }
                try
                {
                    Utility.WriteLog("tUserID.Stop()", "lblCloseIM_Click.tUserID.Stop");
                    tUserID.Stop();
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "lblCloseIM_Click.tUserID.Stop"); }
                Utility.WriteLog("App.PrintEnginee.IsStop()", "lblCloseIM_Click");
                App.PrintEnginee.IsStop = true;
                this.DialogResult = DialogResult.Cancel;
                Utility.WriteLog("...........", "lblCloseIM_Click.Close");
            }
        }
        #region//管理
        /// <summary>
        /// Makes LoginUser the current user and loads its console permissions, requiring "Login
        /// MC". The console executable is expected in the application's startup folder and receives
        /// the employee number as its argument. After launch this form closes with Cancel.
        /// </summary>
        private void btnManage_Click(object sender, EventArgs e)
        {
            App.CurrentUser = LoginUser;
            App.GetICPermissionInfo(App.CurrentUser);
            if (App.HasPermission("Login MC", PermissionType.Read))
            {
                string filePath=Path.Combine(Application.StartupPath, "IntelliConsole.exe");
                if (!File.Exists(filePath))
                {
                    App.Info("IntelliConsole not found.");
                    return;
                }
                timer.Stop();
                tPwd.Stop();
                tUserID.Stop();
                // The password goes to the console in its environment, not on its command line.
                ProcessStartInfo psi = new ProcessStartInfo(filePath, App.CurrentUser.EmployeeNumber) { UseShellExecute = false };
                // EnvironmentVariables reach the child process only because UseShellExecute is
                // false.
                psi.EnvironmentVariables["IntelliConsolePassword"] = App.CurrentUser.UserPassword;
                Process.Start(psi);
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                lblMsg.Text = "对不起，你没有权限进入后台数据管理系统，请与管理员联系！";
            }
        }
        #endregion

        /// <summary>
        /// Minimizes the login window. DoEvents lets the state change be processed at once.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            Application.DoEvents();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the browser at the mobile ordering address. Tag is set only by Load outside
        /// OrderStyle 98, or by timer_Tick once a server address is registered.
        /// </summary>
        private void lblUrl_Click(object sender, EventArgs e)
        {
            if (lblUrl.Tag != null)
                Process.Start("IEXPLORE.EXE", "http://" + lblUrl.Tag.ToString().Trim());
        }

        /// <summary>
        /// Requires registration, a 9-character store code and a known address in lblUrl.Tag.
        /// Enabled tables are taken in returned order, and each run of consecutive tables on the
        /// same non-empty floor plan opens one QR page. Its comma-joined ids and names, with commas
        /// stripped from the names, go through DatabaseHelper.jiami. Example: floor plans A, A, B
        /// for ids 1, 2, 3 give one page for "1,2" and one for "3". Tables with an empty floor plan
        /// are skipped, and any exception is swallowed.
        /// </summary>
        private void lblQR_Click(object sender, EventArgs e)
        {
            try
            {
                if (App.WebService_Register.IsReg && App.CurrentStore.StoreCode.Length == 9)
                {
                    if (lblUrl.Tag != null)
                    {
                        List<Table> tables = new Table().GetAll("FlagEnabled=1");
                        if (tables != null && tables.Count > 0)
                        {
                            string iIds = "";
                            string names = "";
                            string oldFloorPlan = tables[0].FloorPlan.ToString();
                            for (int i = 0; i < tables.Count; i++)
                            {
                                if (tables[i].FloorPlan.Length > 0)
                                {
                                    if (oldFloorPlan.Length > 0 && oldFloorPlan != tables[i].FloorPlan)
                                    {
                                        iIds = DatabaseHelper.jiami(iIds.TrimStart(','));
                                        names = DatabaseHelper.jiami(names.TrimStart(','));

                                        string s = string.Format("http://wx.storeportal.example/qrc.aspx?{0}~Table~{1}~{2}", App.CurrentStore.StoreCode, iIds, names);
                                        Process.Start("IEXPLORE.EXE", s);
                                        iIds = "";
                                        names = "";
                                    }
                                    iIds = iIds + "," + tables[i].Id.ToString();
                                    names = names + "," + tables[i].Name.ToString().Replace(",", "");
                                    oldFloorPlan = tables[i].FloorPlan;
                                }
                            }

                            iIds = DatabaseHelper.jiami(iIds.TrimStart(','));
                            names = DatabaseHelper.jiami(names.TrimStart(','));

                            string s2 = string.Format("http://wx.storeportal.example/qrc.aspx?{0}~Table~{1}~{2}", App.CurrentStore.StoreCode, iIds, names);
                            Process.Start("IEXPLORE.EXE", s2);
                        }
                    }
                }
                else {
                    App.POSInfo("请先注册！" + App.CurrentStore.StoreCode);
                }
            }
            catch { }
        }

        /// <summary>
        /// Requires registration and a 9-character store code. It opens the page that creates a
        /// payment QR code for the store, and any exception is swallowed.
        /// </summary>
        private void label5_Click(object sender, EventArgs e)
        {
            try
            {
                if (App.WebService_Register.IsReg && App.CurrentStore.StoreCode.Length == 9)
                { 
                    string payUrl = "http://wx.storeportal.example/pay.aspx?req=qrpay";
                    string url = "http://wx.storeportal.example/qr.aspx?q=" + App.CurrentStore.StoreCode + ".WxID.create&url=" + payUrl;
                    Process.Start("IEXPLORE.EXE", url);
                }
                else
                {
                    App.POSInfo("请先注册！" + App.CurrentStore.StoreCode);
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the store's customer QR page without checking registration.
        /// </summary>
        private void lblWxShop_Click(object sender, EventArgs e)
        {
            string url = string.Format("http://wx.storeportal.example/customer.aspx?StoreCode={0}&act=qr", App.CurrentStore.StoreCode);
            Process.Start("IEXPLORE.EXE", url);
        }

        private void label7_Click(object sender, EventArgs e)
        {
            shutdown();
        }

        /// <summary>
        /// Stops BridaVo, then asks Windows to shut down after 5 seconds. In that window it stops
        /// the timer, both readers and the print engine and closes the form with Cancel. The outer
        /// catch swallows any exception, so a failure before DialogResult leaves the form open.
        /// </summary>
        private void shutdown()
        {
            try
            {
                Program.StopBridaVo();
                ProcessStartInfo p = new ProcessStartInfo("shutdown.exe", " -s -t 5");
                Process.Start(p);
                try
                {
                    Utility.WriteLog("timer.Stop()", "shutdown.timer.Stop");
                    timer.Stop();
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "shutdown.timer.Stop"); }
                try
                {
                    Utility.WriteLog("tPwd.Stop()", "shutdown.tPwd.Stop");
                    tPwd.Stop();
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "shutdown.tPwd.Stop"); }
                try
                {
                    Utility.WriteLog("tUserID.Stop()", "shutdown.tUserID.Stop");
                    tUserID.Stop();
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "shutdown.tUserID.Stop"); }
                Utility.WriteLog("App.PrintEnginee.IsStop()", "shutdown");
                App.PrintEnginee.IsStop = true;
                this.DialogResult = DialogResult.Cancel;
                Utility.WriteLog("...........", "shutdown.Close");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After the modal ResetPassWord dialog closes, whatever its result, App.Users is rebuilt
        /// from storage keyed by user Id. Card numbers are stored in formatted form, and
        /// Card_Changed compares against those.
        /// </summary>
        private void label8_Click(object sender, EventArgs e)
        {
            ResetPassWord rest = new ResetPassWord(null);
            rest.ShowDialog();
            List<User> list = User.GetAll();
            App.Users.Clear();
            foreach (User u in list)
            {
                u.CardNumber = BELVANIA.Business.GiftCard.Function.Format(u.CardNumber);
                App.Users.Add(u.Id, u);
            }
        }
    }
}
