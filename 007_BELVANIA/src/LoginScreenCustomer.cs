/*
 * Runs a full-screen customer sign-in dialog for a touch terminal that accepts either a swiped or
 * typed card number, or a mobile number with a password. An on-screen keypad edits whichever text
 * box was last entered, tracked in currentControl. A one-second timer refreshes the clock and
 * registration labels and also polls the user-ID box. Once the text has stayed the same for more
 * than a second, it looks the card up. Both the card path and the mobile path store the found
 * customer in App.CurrentDeliveryCustomer and end the dialog with DialogResult.OK.
 */
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.ValnoLor;
using Namtuk;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;



namespace BELVANIA
{
    /// <summary>
    /// 登录
    /// </summary>
    public class LoginScreenCustomer : System.Windows.Forms.Form
    {
        #region -- 窗体对象定义 ---
        private System.Windows.Forms.Panel pnlUserNameAndPwd;
        private System.Windows.Forms.Label lblUserPwd;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.Panel pnlKeyPad;
        private Namtuk.MyCommandButtonNET myCommandButtonNET4;
        private Namtuk.MyCommandButtonNET myCommandButtonNET11;
        private Namtuk.MyCommandButtonNET myCommandButtonNET10;
        private Namtuk.MyCommandButtonNET myCommandButtonNET9;
        private Namtuk.MyCommandButtonNET myCommandButtonNET8;
        private Namtuk.MyCommandButtonNET myCommandButtonNET7;
        private Namtuk.MyCommandButtonNET myCommandButtonNET6;
        private Namtuk.MyCommandButtonNET myCommandButtonNET3;
        private Namtuk.MyCommandButtonNET myCommandButtonNET2;
        private Namtuk.MyCommandButtonNET myCommandButtonNET1;
        private Namtuk.MyCommandButtonNET myCommandButtonNET5;
        private Namtuk.MyCommandButtonNET myCommandButtonNET14;
        private Namtuk.MyCommandButtonNET myCommandButtonNET13;
        private Namtuk.MyCommandButtonNET myCommandButtonNET12;
        private Namtuk.MyCommandButtonNET btnLogin;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label lblCloseIM;
        private System.Windows.Forms.Label lblTel;
        private System.Windows.Forms.Label lblSoft;
        private System.Windows.Forms.TextBox tPwd;
        private System.Windows.Forms.TextBox tUserID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        #endregion
        /// <summary>
        /// Ticks once per second after Load; the tick handler drives the clock, the registration
        /// labels and the card-number polling.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// The text box the keypad writes into, switched by each box's Enter event and by the
        /// keypad's Enter key; ctl_Click casts it to TextBox.
        /// </summary>
        private Control currentControl = null;

        public User LoginUser = null;

        public string SelectLanguage = string.Empty;

        private string ver = string.Empty;
        public LoginScreenCustomer()
        {
            InitializeComponent();

            lblTime.Text = string.Empty;
            tUserID.Enter += new EventHandler(tUserID_Enter);
            tPwd.Enter += new EventHandler(tPwd_Enter);
            //循环当前控件集合事件
            foreach (Control c in pnlKeyPad.Controls)
            {
                // Every keypad button shares one handler, and the button's Tag string, not its
                // caption, chooses the action.
                c.Click += new System.EventHandler(this.ctl_Click);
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

        private void LoginScreen_Load(object sender, System.EventArgs e)
        {
            lblTel.Text = "咨询电话：00000000000";
            // The later lines override this bounds assignment, leaving a 1024x768 window centred
            // on the primary screen.
            this.Bounds = Screen.AllScreens[0].Bounds;
            this.Location = Screen.AllScreens[0].Bounds.Location;
            this.Size = new Size(1024, 768);
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2);
            //默认用户名文本框有焦点
            currentControl = tUserID;
            tUserID.ForeColor = Color.Red;
            tPwd.ForeColor = Color.Red;
            timer.Interval = 1000;//间隔为1秒
            timer.Enabled = true;//启动Timer
            timer.Start(); //开始
            timer.Tick += new EventHandler(timer_Tick);
            tUserID.Text = string.Empty;
            tPwd.Text = string.Empty;
            currentControl.Text = string.Empty;

            // ver keeps only the assembly version text; timer_Tick appends the store name or the
            // activation note on each tick.
            Version code = Assembly.GetExecutingAssembly().GetName().Version;
            lblSoft.Text = "示例信息化管理系统";
            ver = string.Format("版本：{0}", code.ToString());
        }


        void timer_Tick(object sender, EventArgs e)
        {
            lblTime.Text = System.DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss");
            // When registered, the labels are rebuilt from App.WebService_Register every second;
            // otherwise lblVer shows only the bare version.
            if (App.WebService_Register.IsReg)
            {
                lblVer.ForeColor = Color.White;
                if (App.WebService_Register.ServicePhone.Length > 0)
                {
                    lblTel.Text = "咨询电话：" + App.WebService_Register.ServicePhone;
                    lblTel.ForeColor = Color.White;
                }
                if (App.WebService_Register.RegStoreName.Length > 0)
                {
                    lblVer.Text = ver + string.Format(" ({0})", App.WebService_Register.RegStoreName);
                }
                else
                {
                    lblVer.Text = ver + " (已激活)";
                }

            }
            else 
            {
                lblVer.Text = ver;
            }
            try
            {
                // Card polling: for example, tUserID_TextChanged sets Card to "123456" at time T.
                // A tick at T+1.3s finds the text unchanged and 1.3 seconds elapsed, so the lookup
                // runs. The length must also reach the configured CustomerCardNumber.MinLength,
                // with 6 as the fallback.
                if (Card.Length > 0)
                {
                    string v = tUserID.Text.Trim();
                    if (v.Length >= AppConfiguration.GetValue("CustomerCardNumber.MinLength",6))
                    {
                        if (Card == v && (DateTime.Now - d1).TotalSeconds > 1)
                        {
                            // Card is cleared before the lookup, so a number with no match is not
                            // queried again until the text changes.
                            Card = string.Empty;
                            Guid gid = GetAllCustomers(v);
                            if (gid != Guid.Empty)
                            {
                                App.CurrentDeliveryCustomer = new Customer().Get(gid);
                                // Setting DialogResult closes a form shown with ShowDialog; the
                                // return skips the rest of the tick.
                                this.DialogResult = DialogResult.OK;
                                return;
                            }
                        }
                    }
                }
            }
            catch 
            { }
        }

        private void ctl_Click(object sender, System.EventArgs e)
        {
            // Tags are compared case-insensitively, so the button tagged "Enter" matches "enter";
            // any other tag, including ".", is appended as text.
            string strVal = ((MyCommandButtonNET)sender).Tag.ToString();

            if (strVal.Equals("←", StringComparison.CurrentCultureIgnoreCase))
            {
                // Backspace works on the trimmed text; a value of one character or less becomes
                // empty, otherwise the last character is dropped.
                strVal = currentControl.Text.Trim(); ;
                if (strVal.Length < 2)
                {
                    currentControl.Text = string.Empty;
                }
                else
                {
                    currentControl.Text = strVal.Substring(0, strVal.Length - 1);
                }
            }
            else if (strVal.Equals("clear", StringComparison.CurrentCultureIgnoreCase))
            {
                //清除
                currentControl.Text = string.Empty;
            }

            else if (strVal.Equals("enter", StringComparison.CurrentCultureIgnoreCase))
            {
                //enter
                #region MyRegion
                if (currentControl.Name == "tUserID")
                {
                    // Enter only moves from the user-ID box to the password box; pressed in the
                    // password box it changes nothing and does not log in.
                    currentControl = tPwd;
                    tPwd.Focus();
                }
                #endregion
            }
            else
            {
                currentControl.Text += strVal;
            }

            if (currentControl != null)
            {
                // Focus returns to the edited box with the caret at the end, so the next key or
                // hardware input continues the text.
                currentControl.Focus();
                ((TextBox)currentControl).SelectionStart = currentControl.Text.Length;
            }
        }

        /// <summary>
        /// The last trimmed user-ID text and the time it changed, written on each TextChanged and
        /// read by the timer's polling.
        /// </summary>
        string Card = string.Empty;
        DateTime d1 = System.DateTime.Now;
        private void tUserID_TextChanged(object sender, EventArgs e)
        {
            Card = tUserID.Text.Trim();
            d1 = System.DateTime.Now;
        }
        /// <summary>
        /// Finds a customer that is not flagged as deleted and whose CardNumber equals the value,
        /// with single quotes doubled. It returns the first row's ID as a Guid, or Guid.Empty when
        /// there is no row. If the connection cannot be opened, it shows an error and returns
        /// Guid.Empty. Db is disposed on both paths.
        /// </summary>
        Guid GetAllCustomers(string fieldvalue)
        {
            SqlServer Db = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (Db.IsConn())
            {
                Db.CmdText = string.Format( "Select ID from dbo.Customer where FlagBeDeleted=0 and [CardNumber]=N'{0}'",fieldvalue.Replace("'", "''"));
                DataRow[] rows = Db.GetRows();
                Db.Dispose();
                if (rows.Length > 0)
                {
                    return new Guid(rows[0][0].ToString());
                }
            }
            else
            {
                Db.Dispose();
                App.POSError("连接服务器错误！");
            }
            return Guid.Empty;
        }
        /// <summary>
        /// Same lookup pattern as the card overload, matching Mobile and Password columns together;
        /// Guid.Empty means no match or no connection.
        /// </summary>
        Guid GetAllCustomers(string Mobile,string Password)
        {
            SqlServer Db = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (Db.IsConn())
            {
                Db.CmdText = string.Format("Select ID from dbo.Customer where FlagBeDeleted=0 and [Mobile]=N'{0}' and [Password]='{1}'", Mobile.Replace("'", "''"), Password.Replace("'", "''"));
                DataRow[] rows = Db.GetRows();
                Db.Dispose();
                if (rows.Length > 0)
                {
                    return new Guid(rows[0][0].ToString());
                }
            }
            else
            {
                Db.Dispose();
                App.POSError("连接服务器错误！");
            }
            return Guid.Empty;
        }

        private void btnLogin_Click(object sender, System.EventArgs e)
        {
            // When CheckUser handles the input it returns true, and the mobile login is skipped
            // entirely.
            if (CheckUser())
            {
            }
            else
            {
                string strMobile = tUserID.Text.Trim();
                // Checks run in order: length 11, then the pattern, then the lookup. For example,
                // "13800000000" has 11 characters and contains "13", so it reaches the database
                // query.
                if (strMobile.Length == 11)
                {
                    if (Regex.IsMatch(strMobile, @"(13)|(15)|(17)|(18)\d{9}"))
                    {
                        Guid gid = GetAllCustomers(strMobile, tPwd.Text.Trim()); ;
                        if (gid != Guid.Empty)
                        {
                            App.CurrentDeliveryCustomer = new Customer().Get(gid);
                            this.DialogResult = DialogResult.OK;
                        }
                        else 
                        {
                            App.POSError("手机号或密码不正确");
                        }
                    }
                    else
                    {
                        App.POSError("手机号格式不正确");
                    }
                }
                else 
                {
                    App.POSError("手机号位数不正确");
                }
            }
        }
        /// <summary>
        /// Counts how many times in a row CheckUser has accepted the fixed password; reset to zero
        /// when the panel opens.
        /// </summary>
        int UserCount = 0;
        /// <summary>
        /// Applies only when the user-ID box is blank and the trimmed password equals the fixed
        /// string. Each match clears the password and returns true, so the login button does
        /// nothing further. On the third match, UserCount goes 1, 2, 3, exceeds 2 and resets.
        /// CheckUser then sets App.CurrentUser from employee number "999" and opens ManagePanel
        /// modally.
        /// </summary>
        private bool CheckUser()
        {
            if (tUserID.Text.Trim().Length == 0)
            {

                if (tPwd.Text.Trim() == "<MAINTENANCE_PASSWORD>")
                {
                    tPwd.Text = string.Empty;
                    UserCount++;
                    tPwd.Focus();
                    if (UserCount > 2)
                    {
                        UserCount = 0;
                        App.CurrentUser = User.GetUserByEmployeeNumber("999");
                        ManagePanel frmPanel = new ManagePanel(new frmValnoLor(this.ver));
                        frmPanel.ShowDialog();
                    }
                    return true;
                }

            }
            return false;
        }

        private void lblCloseIM_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 初始窗体，保持把所有内容放在以下分清线内，否则的话将会促成设计时加载错误。
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer container; base.Dispose always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginScreenCustomer));
            this.pnlUserNameAndPwd = new System.Windows.Forms.Panel();
            this.tPwd = new System.Windows.Forms.TextBox();
            this.tUserID = new System.Windows.Forms.TextBox();
            this.lblUserPwd = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.pnlKeyPad = new System.Windows.Forms.Panel();
            this.myCommandButtonNET5 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET14 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET13 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET12 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET11 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET10 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET9 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET8 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET7 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET6 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET3 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET2 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET1 = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET4 = new Namtuk.MyCommandButtonNET();
            this.btnLogin = new Namtuk.MyCommandButtonNET();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.lblCloseIM = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.lblSoft = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlUserNameAndPwd.SuspendLayout();
            this.pnlKeyPad.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserNameAndPwd
            // 
            this.pnlUserNameAndPwd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlUserNameAndPwd.BackColor = System.Drawing.Color.Transparent;
            this.pnlUserNameAndPwd.Controls.Add(this.tPwd);
            this.pnlUserNameAndPwd.Controls.Add(this.tUserID);
            this.pnlUserNameAndPwd.Controls.Add(this.lblUserPwd);
            this.pnlUserNameAndPwd.Controls.Add(this.lblUserID);
            this.pnlUserNameAndPwd.Location = new System.Drawing.Point(188, 276);
            this.pnlUserNameAndPwd.Name = "pnlUserNameAndPwd";
            this.pnlUserNameAndPwd.Size = new System.Drawing.Size(418, 236);
            this.pnlUserNameAndPwd.TabIndex = 1;
            // 
            // tPwd
            // 
            this.tPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tPwd.Location = new System.Drawing.Point(19, 175);
            this.tPwd.Name = "tPwd";
            this.tPwd.PasswordChar = '*';
            this.tPwd.Size = new System.Drawing.Size(396, 47);
            this.tPwd.TabIndex = 3;
            // 
            // tUserID
            // 
            this.tUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tUserID.Location = new System.Drawing.Point(19, 69);
            this.tUserID.Name = "tUserID";
            this.tUserID.Size = new System.Drawing.Size(396, 47);
            this.tUserID.TabIndex = 2;
            this.tUserID.TextChanged += new System.EventHandler(this.tUserID_TextChanged);
            // 
            // lblUserPwd
            // 
            this.lblUserPwd.BackColor = System.Drawing.Color.Transparent;
            this.lblUserPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserPwd.ForeColor = System.Drawing.Color.White;
            this.lblUserPwd.Location = new System.Drawing.Point(12, 120);
            this.lblUserPwd.Name = "lblUserPwd";
            this.lblUserPwd.Size = new System.Drawing.Size(169, 49);
            this.lblUserPwd.TabIndex = 1;
            this.lblUserPwd.Text = "密码:";
            this.lblUserPwd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUserID
            // 
            this.lblUserID.BackColor = System.Drawing.Color.Transparent;
            this.lblUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserID.ForeColor = System.Drawing.Color.White;
            this.lblUserID.Location = new System.Drawing.Point(12, 18);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(228, 47);
            this.lblUserID.TabIndex = 0;
            this.lblUserID.Text = "卡号/手机号:";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlKeyPad
            // 
            this.pnlKeyPad.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlKeyPad.BackColor = System.Drawing.Color.DodgerBlue;
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET5);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET14);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET13);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET12);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET11);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET10);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET9);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET8);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET7);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET6);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET3);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET2);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET1);
            this.pnlKeyPad.Controls.Add(this.myCommandButtonNET4);
            this.pnlKeyPad.Location = new System.Drawing.Point(625, 295);
            this.pnlKeyPad.Name = "pnlKeyPad";
            this.pnlKeyPad.Size = new System.Drawing.Size(309, 265);
            this.pnlKeyPad.TabIndex = 10;
            // 
            // myCommandButtonNET5
            // 
            this.myCommandButtonNET5.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET5.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET5.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET5.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET5.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET5.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET5.Depth = ((short)(2));
            this.myCommandButtonNET5.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET5.DropDownPicture = null;
            this.myCommandButtonNET5.DropDownWidth = ((short)(18));
            this.myCommandButtonNET5.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET5.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET5.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET5.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET5.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET5.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET5.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET5.Image = null;
            this.myCommandButtonNET5.ImageDisabled = null;
            this.myCommandButtonNET5.ImageDown = null;
            this.myCommandButtonNET5.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET5.ImageFocus = null;
            this.myCommandButtonNET5.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET5.ImageOver = null;
            this.myCommandButtonNET5.Location = new System.Drawing.Point(160, 201);
            this.myCommandButtonNET5.Name = "myCommandButtonNET5";
            this.myCommandButtonNET5.Size = new System.Drawing.Size(146, 60);
            this.myCommandButtonNET5.TabIndex = 50;
            this.myCommandButtonNET5.TabStop = false;
            this.myCommandButtonNET5.Tag = "Enter";
            this.myCommandButtonNET5.Text = "Enter";
            this.myCommandButtonNET5.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET5.TextEffectSize = 1F;
            this.myCommandButtonNET5.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET5.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET5.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET5.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET14
            // 
            this.myCommandButtonNET14.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET14.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET14.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET14.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET14.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET14.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET14.Depth = ((short)(2));
            this.myCommandButtonNET14.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET14.DropDownPicture = null;
            this.myCommandButtonNET14.DropDownWidth = ((short)(18));
            this.myCommandButtonNET14.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET14.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET14.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET14.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET14.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET14.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET14.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET14.Image = null;
            this.myCommandButtonNET14.ImageDisabled = null;
            this.myCommandButtonNET14.ImageDown = null;
            this.myCommandButtonNET14.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET14.ImageFocus = null;
            this.myCommandButtonNET14.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET14.ImageOver = null;
            this.myCommandButtonNET14.Location = new System.Drawing.Point(236, 3);
            this.myCommandButtonNET14.Name = "myCommandButtonNET14";
            this.myCommandButtonNET14.Size = new System.Drawing.Size(70, 126);
            this.myCommandButtonNET14.TabIndex = 49;
            this.myCommandButtonNET14.TabStop = false;
            this.myCommandButtonNET14.Tag = "←";
            this.myCommandButtonNET14.Text = "←";
            this.myCommandButtonNET14.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET14.TextEffectSize = 1F;
            this.myCommandButtonNET14.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET14.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET14.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET14.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET13
            // 
            this.myCommandButtonNET13.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET13.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET13.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET13.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET13.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET13.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET13.Depth = ((short)(2));
            this.myCommandButtonNET13.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET13.DropDownPicture = null;
            this.myCommandButtonNET13.DropDownWidth = ((short)(18));
            this.myCommandButtonNET13.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET13.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET13.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET13.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET13.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET13.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET13.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET13.Image = null;
            this.myCommandButtonNET13.ImageDisabled = null;
            this.myCommandButtonNET13.ImageDown = null;
            this.myCommandButtonNET13.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET13.ImageFocus = null;
            this.myCommandButtonNET13.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET13.ImageOver = null;
            this.myCommandButtonNET13.Location = new System.Drawing.Point(80, 201);
            this.myCommandButtonNET13.Name = "myCommandButtonNET13";
            this.myCommandButtonNET13.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET13.TabIndex = 48;
            this.myCommandButtonNET13.TabStop = false;
            this.myCommandButtonNET13.Tag = ".";
            this.myCommandButtonNET13.Text = ".";
            this.myCommandButtonNET13.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET13.TextEffectSize = 1F;
            this.myCommandButtonNET13.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET13.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET13.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET13.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET12
            // 
            this.myCommandButtonNET12.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET12.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET12.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET12.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET12.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET12.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET12.Depth = ((short)(2));
            this.myCommandButtonNET12.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET12.DropDownPicture = null;
            this.myCommandButtonNET12.DropDownWidth = ((short)(18));
            this.myCommandButtonNET12.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET12.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET12.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET12.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET12.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET12.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET12.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET12.Image = null;
            this.myCommandButtonNET12.ImageDisabled = null;
            this.myCommandButtonNET12.ImageDown = null;
            this.myCommandButtonNET12.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET12.ImageFocus = null;
            this.myCommandButtonNET12.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET12.ImageOver = null;
            this.myCommandButtonNET12.Location = new System.Drawing.Point(2, 201);
            this.myCommandButtonNET12.Name = "myCommandButtonNET12";
            this.myCommandButtonNET12.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET12.TabIndex = 47;
            this.myCommandButtonNET12.TabStop = false;
            this.myCommandButtonNET12.Tag = "0";
            this.myCommandButtonNET12.Text = "0";
            this.myCommandButtonNET12.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET12.TextEffectSize = 1F;
            this.myCommandButtonNET12.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET12.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET12.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET12.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET11
            // 
            this.myCommandButtonNET11.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET11.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET11.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET11.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET11.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET11.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET11.Depth = ((short)(2));
            this.myCommandButtonNET11.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET11.DropDownPicture = null;
            this.myCommandButtonNET11.DropDownWidth = ((short)(18));
            this.myCommandButtonNET11.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET11.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET11.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET11.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET11.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET11.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET11.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET11.Image = null;
            this.myCommandButtonNET11.ImageDisabled = null;
            this.myCommandButtonNET11.ImageDown = null;
            this.myCommandButtonNET11.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET11.ImageFocus = null;
            this.myCommandButtonNET11.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET11.ImageOver = null;
            this.myCommandButtonNET11.Location = new System.Drawing.Point(236, 135);
            this.myCommandButtonNET11.Name = "myCommandButtonNET11";
            this.myCommandButtonNET11.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET11.TabIndex = 46;
            this.myCommandButtonNET11.TabStop = false;
            this.myCommandButtonNET11.Tag = "clear";
            this.myCommandButtonNET11.Text = "Clr";
            this.myCommandButtonNET11.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET11.TextEffectSize = 1F;
            this.myCommandButtonNET11.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET11.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET11.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET11.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET10
            // 
            this.myCommandButtonNET10.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET10.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET10.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET10.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET10.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET10.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET10.Depth = ((short)(2));
            this.myCommandButtonNET10.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET10.DropDownPicture = null;
            this.myCommandButtonNET10.DropDownWidth = ((short)(18));
            this.myCommandButtonNET10.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET10.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET10.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET10.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET10.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET10.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET10.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET10.Image = null;
            this.myCommandButtonNET10.ImageDisabled = null;
            this.myCommandButtonNET10.ImageDown = null;
            this.myCommandButtonNET10.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET10.ImageFocus = null;
            this.myCommandButtonNET10.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET10.ImageOver = null;
            this.myCommandButtonNET10.Location = new System.Drawing.Point(158, 135);
            this.myCommandButtonNET10.Name = "myCommandButtonNET10";
            this.myCommandButtonNET10.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET10.TabIndex = 45;
            this.myCommandButtonNET10.TabStop = false;
            this.myCommandButtonNET10.Tag = "3";
            this.myCommandButtonNET10.Text = "3";
            this.myCommandButtonNET10.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET10.TextEffectSize = 1F;
            this.myCommandButtonNET10.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET10.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET10.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET10.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET9
            // 
            this.myCommandButtonNET9.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET9.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET9.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET9.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET9.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET9.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET9.Depth = ((short)(2));
            this.myCommandButtonNET9.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET9.DropDownPicture = null;
            this.myCommandButtonNET9.DropDownWidth = ((short)(18));
            this.myCommandButtonNET9.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET9.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET9.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET9.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET9.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET9.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET9.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET9.Image = null;
            this.myCommandButtonNET9.ImageDisabled = null;
            this.myCommandButtonNET9.ImageDown = null;
            this.myCommandButtonNET9.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET9.ImageFocus = null;
            this.myCommandButtonNET9.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET9.ImageOver = null;
            this.myCommandButtonNET9.Location = new System.Drawing.Point(80, 135);
            this.myCommandButtonNET9.Name = "myCommandButtonNET9";
            this.myCommandButtonNET9.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET9.TabIndex = 44;
            this.myCommandButtonNET9.TabStop = false;
            this.myCommandButtonNET9.Tag = "2";
            this.myCommandButtonNET9.Text = "2";
            this.myCommandButtonNET9.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET9.TextEffectSize = 1F;
            this.myCommandButtonNET9.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET9.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET9.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET9.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET8
            // 
            this.myCommandButtonNET8.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET8.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET8.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET8.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET8.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET8.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET8.Depth = ((short)(2));
            this.myCommandButtonNET8.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET8.DropDownPicture = null;
            this.myCommandButtonNET8.DropDownWidth = ((short)(18));
            this.myCommandButtonNET8.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET8.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET8.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET8.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET8.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET8.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET8.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET8.Image = null;
            this.myCommandButtonNET8.ImageDisabled = null;
            this.myCommandButtonNET8.ImageDown = null;
            this.myCommandButtonNET8.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET8.ImageFocus = null;
            this.myCommandButtonNET8.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET8.ImageOver = null;
            this.myCommandButtonNET8.Location = new System.Drawing.Point(2, 135);
            this.myCommandButtonNET8.Name = "myCommandButtonNET8";
            this.myCommandButtonNET8.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET8.TabIndex = 43;
            this.myCommandButtonNET8.TabStop = false;
            this.myCommandButtonNET8.Tag = "1";
            this.myCommandButtonNET8.Text = "1";
            this.myCommandButtonNET8.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET8.TextEffectSize = 1F;
            this.myCommandButtonNET8.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET8.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET8.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET8.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET7
            // 
            this.myCommandButtonNET7.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET7.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET7.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET7.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET7.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET7.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET7.Depth = ((short)(2));
            this.myCommandButtonNET7.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET7.DropDownPicture = null;
            this.myCommandButtonNET7.DropDownWidth = ((short)(18));
            this.myCommandButtonNET7.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET7.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET7.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET7.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET7.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET7.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET7.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET7.Image = null;
            this.myCommandButtonNET7.ImageDisabled = null;
            this.myCommandButtonNET7.ImageDown = null;
            this.myCommandButtonNET7.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET7.ImageFocus = null;
            this.myCommandButtonNET7.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET7.ImageOver = null;
            this.myCommandButtonNET7.Location = new System.Drawing.Point(158, 69);
            this.myCommandButtonNET7.Name = "myCommandButtonNET7";
            this.myCommandButtonNET7.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET7.TabIndex = 42;
            this.myCommandButtonNET7.TabStop = false;
            this.myCommandButtonNET7.Tag = "6";
            this.myCommandButtonNET7.Text = "6";
            this.myCommandButtonNET7.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET7.TextEffectSize = 1F;
            this.myCommandButtonNET7.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET7.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET7.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET7.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET6
            // 
            this.myCommandButtonNET6.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET6.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET6.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET6.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET6.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET6.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET6.Depth = ((short)(2));
            this.myCommandButtonNET6.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET6.DropDownPicture = null;
            this.myCommandButtonNET6.DropDownWidth = ((short)(18));
            this.myCommandButtonNET6.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET6.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET6.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET6.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET6.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET6.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET6.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET6.Image = null;
            this.myCommandButtonNET6.ImageDisabled = null;
            this.myCommandButtonNET6.ImageDown = null;
            this.myCommandButtonNET6.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET6.ImageFocus = null;
            this.myCommandButtonNET6.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET6.ImageOver = null;
            this.myCommandButtonNET6.Location = new System.Drawing.Point(80, 69);
            this.myCommandButtonNET6.Name = "myCommandButtonNET6";
            this.myCommandButtonNET6.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET6.TabIndex = 41;
            this.myCommandButtonNET6.TabStop = false;
            this.myCommandButtonNET6.Tag = "5";
            this.myCommandButtonNET6.Text = "5";
            this.myCommandButtonNET6.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET6.TextEffectSize = 1F;
            this.myCommandButtonNET6.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET6.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET6.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET6.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET3
            // 
            this.myCommandButtonNET3.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET3.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET3.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET3.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET3.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET3.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET3.Depth = ((short)(2));
            this.myCommandButtonNET3.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET3.DropDownPicture = null;
            this.myCommandButtonNET3.DropDownWidth = ((short)(18));
            this.myCommandButtonNET3.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET3.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET3.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET3.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET3.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET3.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET3.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET3.Image = null;
            this.myCommandButtonNET3.ImageDisabled = null;
            this.myCommandButtonNET3.ImageDown = null;
            this.myCommandButtonNET3.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET3.ImageFocus = null;
            this.myCommandButtonNET3.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET3.ImageOver = null;
            this.myCommandButtonNET3.Location = new System.Drawing.Point(2, 69);
            this.myCommandButtonNET3.Name = "myCommandButtonNET3";
            this.myCommandButtonNET3.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET3.TabIndex = 40;
            this.myCommandButtonNET3.TabStop = false;
            this.myCommandButtonNET3.Tag = "4";
            this.myCommandButtonNET3.Text = "4";
            this.myCommandButtonNET3.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET3.TextEffectSize = 1F;
            this.myCommandButtonNET3.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET3.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET3.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET3.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET2
            // 
            this.myCommandButtonNET2.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET2.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET2.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET2.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET2.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET2.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET2.Depth = ((short)(2));
            this.myCommandButtonNET2.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET2.DropDownPicture = null;
            this.myCommandButtonNET2.DropDownWidth = ((short)(18));
            this.myCommandButtonNET2.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET2.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET2.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET2.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET2.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET2.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET2.Image = null;
            this.myCommandButtonNET2.ImageDisabled = null;
            this.myCommandButtonNET2.ImageDown = null;
            this.myCommandButtonNET2.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET2.ImageFocus = null;
            this.myCommandButtonNET2.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET2.ImageOver = null;
            this.myCommandButtonNET2.Location = new System.Drawing.Point(158, 3);
            this.myCommandButtonNET2.Name = "myCommandButtonNET2";
            this.myCommandButtonNET2.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET2.TabIndex = 39;
            this.myCommandButtonNET2.TabStop = false;
            this.myCommandButtonNET2.Tag = "9";
            this.myCommandButtonNET2.Text = "9";
            this.myCommandButtonNET2.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET2.TextEffectSize = 1F;
            this.myCommandButtonNET2.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET2.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET2.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET2.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET1
            // 
            this.myCommandButtonNET1.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET1.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET1.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET1.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET1.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET1.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET1.Depth = ((short)(2));
            this.myCommandButtonNET1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET1.DropDownPicture = null;
            this.myCommandButtonNET1.DropDownWidth = ((short)(18));
            this.myCommandButtonNET1.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET1.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET1.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET1.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET1.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET1.Image = null;
            this.myCommandButtonNET1.ImageDisabled = null;
            this.myCommandButtonNET1.ImageDown = null;
            this.myCommandButtonNET1.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET1.ImageFocus = null;
            this.myCommandButtonNET1.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.ImageOver = null;
            this.myCommandButtonNET1.Location = new System.Drawing.Point(80, 3);
            this.myCommandButtonNET1.Name = "myCommandButtonNET1";
            this.myCommandButtonNET1.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET1.TabIndex = 38;
            this.myCommandButtonNET1.TabStop = false;
            this.myCommandButtonNET1.Tag = "8";
            this.myCommandButtonNET1.Text = "8";
            this.myCommandButtonNET1.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET1.TextEffectSize = 1F;
            this.myCommandButtonNET1.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET1.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET1.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET1.UseVisualStyleBackColor = false;
            // 
            // myCommandButtonNET4
            // 
            this.myCommandButtonNET4.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.myCommandButtonNET4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.myCommandButtonNET4.BackColorDisabled = System.Drawing.Color.LightGray;
            this.myCommandButtonNET4.BackColorDown = System.Drawing.Color.Green;
            this.myCommandButtonNET4.BackColorFocus = System.Drawing.Color.Purple;
            this.myCommandButtonNET4.BackColorOver = System.Drawing.Color.Navy;
            this.myCommandButtonNET4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.myCommandButtonNET4.BorderColor = System.Drawing.Color.White;
            this.myCommandButtonNET4.Depth = ((short)(2));
            this.myCommandButtonNET4.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.myCommandButtonNET4.DropDownPicture = null;
            this.myCommandButtonNET4.DropDownWidth = ((short)(18));
            this.myCommandButtonNET4.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.myCommandButtonNET4.ForeColor = System.Drawing.Color.White;
            this.myCommandButtonNET4.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.myCommandButtonNET4.ForeColorDown = System.Drawing.Color.DarkRed;
            this.myCommandButtonNET4.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.myCommandButtonNET4.ForeColorOver = System.Drawing.Color.Red;
            this.myCommandButtonNET4.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.myCommandButtonNET4.Image = null;
            this.myCommandButtonNET4.ImageDisabled = null;
            this.myCommandButtonNET4.ImageDown = null;
            this.myCommandButtonNET4.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.myCommandButtonNET4.ImageFocus = null;
            this.myCommandButtonNET4.ImageOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET4.ImageOver = null;
            this.myCommandButtonNET4.Location = new System.Drawing.Point(2, 3);
            this.myCommandButtonNET4.Name = "myCommandButtonNET4";
            this.myCommandButtonNET4.Size = new System.Drawing.Size(70, 60);
            this.myCommandButtonNET4.TabIndex = 23;
            this.myCommandButtonNET4.TabStop = false;
            this.myCommandButtonNET4.Tag = "7";
            this.myCommandButtonNET4.Text = "7";
            this.myCommandButtonNET4.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.myCommandButtonNET4.TextEffectSize = 1F;
            this.myCommandButtonNET4.TextFadeCycle = ((short)(-1));
            this.myCommandButtonNET4.TextFadeSpeed = ((short)(10));
            this.myCommandButtonNET4.TextOffset = new System.Drawing.Point(0, 0);
            this.myCommandButtonNET4.UseVisualStyleBackColor = false;
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLogin.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.FlatAlphaBlend;
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnLogin.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnLogin.BackColorDown = System.Drawing.Color.Green;
            this.btnLogin.BackColorFocus = System.Drawing.Color.Purple;
            this.btnLogin.BackColorOver = System.Drawing.Color.Navy;
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLogin.BorderColor = System.Drawing.Color.White;
            this.btnLogin.Depth = ((short)(2));
            this.btnLogin.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Down;
            this.btnLogin.DropDownPicture = null;
            this.btnLogin.DropDownWidth = ((short)(18));
            this.btnLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnLogin.ForeColorDown = System.Drawing.Color.DarkRed;
            this.btnLogin.ForeColorFocus = System.Drawing.Color.FloralWhite;
            this.btnLogin.ForeColorOver = System.Drawing.Color.Red;
            this.btnLogin.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnLogin.Image = null;
            this.btnLogin.ImageDisabled = null;
            this.btnLogin.ImageDown = null;
            this.btnLogin.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.Normal;
            this.btnLogin.ImageFocus = null;
            this.btnLogin.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnLogin.ImageOver = null;
            this.btnLogin.Location = new System.Drawing.Point(314, 512);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(207, 60);
            this.btnLogin.TabIndex = 42;
            this.btnLogin.TabStop = false;
            this.btnLogin.Tag = "4";
            this.btnLogin.Text = "登录";
            this.btnLogin.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.Shadow;
            this.btnLogin.TextEffectSize = 1F;
            this.btnLogin.TextFadeCycle = ((short)(-1));
            this.btnLogin.TextFadeSpeed = ((short)(10));
            this.btnLogin.TextOffset = new System.Drawing.Point(0, 0);
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.Green;
            this.lblTime.Location = new System.Drawing.Point(731, 728);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(261, 24);
            this.lblTime.TabIndex = 51;
            this.lblTime.Text = "时间";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVer
            // 
            this.lblVer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVer.ForeColor = System.Drawing.Color.Green;
            this.lblVer.Location = new System.Drawing.Point(728, 662);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(264, 22);
            this.lblVer.TabIndex = 52;
            this.lblVer.Text = "版本";
            this.lblVer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCloseIM
            // 
            this.lblCloseIM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCloseIM.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseIM.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloseIM.ForeColor = System.Drawing.Color.Cornsilk;
            this.lblCloseIM.Location = new System.Drawing.Point(944, 9);
            this.lblCloseIM.Name = "lblCloseIM";
            this.lblCloseIM.Size = new System.Drawing.Size(73, 30);
            this.lblCloseIM.TabIndex = 60;
            this.lblCloseIM.Text = "关闭";
            this.lblCloseIM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCloseIM.Click += new System.EventHandler(this.lblCloseIM_Click);
            // 
            // lblTel
            // 
            this.lblTel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTel.BackColor = System.Drawing.Color.Transparent;
            this.lblTel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTel.ForeColor = System.Drawing.Color.Green;
            this.lblTel.Location = new System.Drawing.Point(731, 699);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(261, 19);
            this.lblTel.TabIndex = 64;
            this.lblTel.Text = "服务咨询电话:00000000000";
            this.lblTel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSoft
            // 
            this.lblSoft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSoft.BackColor = System.Drawing.Color.Transparent;
            this.lblSoft.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoft.ForeColor = System.Drawing.Color.Green;
            this.lblSoft.Location = new System.Drawing.Point(728, 622);
            this.lblSoft.Name = "lblSoft";
            this.lblSoft.Size = new System.Drawing.Size(264, 22);
            this.lblSoft.TabIndex = 65;
            this.lblSoft.Text = "版本";
            this.lblSoft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Snow;
            this.label6.Location = new System.Drawing.Point(75, 125);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(314, 28);
            this.label6.TabIndex = 73;
            this.label6.Text = "示例软件科技公司";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Snow;
            this.label3.Location = new System.Drawing.Point(72, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(318, 28);
            this.label3.TabIndex = 72;
            this.label3.Text = "示例顾问服务公司";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Snow;
            this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            this.label4.Location = new System.Drawing.Point(132, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 106);
            this.label4.TabIndex = 74;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LoginScreenCustomer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblSoft);
            this.Controls.Add(this.lblTel);
            this.Controls.Add(this.lblCloseIM);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.pnlKeyPad);
            this.Controls.Add(this.pnlUserNameAndPwd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "LoginScreenCustomer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例管理系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.LoginScreen_Load);
            this.pnlUserNameAndPwd.ResumeLayout(false);
            this.pnlUserNameAndPwd.PerformLayout();
            this.pnlKeyPad.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Designer component container; it stays null in the shown InitializeComponent, which is
        /// why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
