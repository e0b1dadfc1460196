namespace BELVANIA
{
    partial class LoginScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetupCommandButton(Namtuk.MyCommandButtonNET button, string name, string tag, string text, System.Drawing.Point location, System.Drawing.Size size, int tabIndex, System.Drawing.Font font)
        {
            button.Appearance = (Namtuk.MyCommandButtonNET.ecAppearance)10;
            button.BackColor = System.Drawing.Color.FromArgb(0, 0, 192);
            button.BackColorDisabled = System.Drawing.Color.LightGray;
            button.BackColorDown = System.Drawing.Color.Green;
            button.BackColorFocus = System.Drawing.Color.Purple;
            button.BackColorOver = System.Drawing.Color.Navy;
            button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            button.BorderColor = System.Drawing.Color.White;
            button.Depth = 2;
            button.DepthEvent = (Namtuk.MyCommandButtonNET.ecEvents)1;
            button.DropDownPicture = null;
            button.DropDownWidth = 18;
            button.Font = font;
            button.ForeColor = System.Drawing.Color.White;
            button.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            button.ForeColorDown = System.Drawing.Color.DarkRed;
            button.ForeColorFocus = System.Drawing.Color.FloralWhite;
            button.ForeColorOver = System.Drawing.Color.Red;
            button.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            button.Image = null;
            button.ImageDisabled = null;
            button.ImageDown = null;
            button.ImageEffect = (Namtuk.MyCommandButtonNET.ecImageEffect)0;
            button.ImageFocus = null;
            button.ImageOffset = new System.Drawing.Point(0, 0);
            button.ImageOver = null;
            button.Location = location;
            button.Name = name;
            button.Size = size;
            button.TabIndex = tabIndex;
            button.TabStop = false;
            button.Tag = tag;
            button.Text = text;
            button.TextEffect = (Namtuk.MyCommandButtonNET.ecTextEffect)2;
            button.TextEffectSize = 1F;
            button.TextFadeCycle = -1;
            button.TextFadeSpeed = 10;
            button.TextOffset = new System.Drawing.Point(0, 0);
            button.UseVisualStyleBackColor = false;
        }

        private System.Drawing.Font KeyPadFont()
        {
            return new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
        }

        private System.Drawing.Font CommandFont()
        {
            return new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginScreen));
            this.pnlUserNameAndPwd = new System.Windows.Forms.Panel();
            this.tPwd = new BELVANIA.CardReader.TextBox_CardReader();
            this.tUserID = new BELVANIA.CardReader.TextBox_CardReader();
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
            this.btnClock = new Namtuk.MyCommandButtonNET();
            this.btnLogin = new Namtuk.MyCommandButtonNET();
            this.btnExit = new Namtuk.MyCommandButtonNET();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.lblBirthDay = new System.Windows.Forms.Label();
            this.lblCloseIM = new System.Windows.Forms.Label();
            this.btnManage = new Namtuk.MyCommandButtonNET();
            this.lblUrl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.lblSoft = new System.Windows.Forms.Label();
            this.lblQR = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblWxShop = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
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
            this.pnlUserNameAndPwd.Location = new System.Drawing.Point(128, 295);
            this.pnlUserNameAndPwd.Name = "pnlUserNameAndPwd";
            this.pnlUserNameAndPwd.Size = new System.Drawing.Size(382, 119);
            this.pnlUserNameAndPwd.TabIndex = 1;
            // 
            // tPwd
            // 
            this.tPwd.Font = new System.Drawing.Font("宋体", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.tPwd.Location = new System.Drawing.Point(177, 65);
            this.tPwd.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.tPwd.Name = "tPwd";
            this.tPwd.Size = new System.Drawing.Size(184, 31);
            this.tPwd.TabIndex = 4;
            this.tPwd.Value = "";
            // 
            // tUserID
            // 
            this.tUserID.Font = new System.Drawing.Font("宋体", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.tUserID.Location = new System.Drawing.Point(177, 15);
            this.tUserID.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.tUserID.Name = "tUserID";
            this.tUserID.Size = new System.Drawing.Size(184, 33);
            this.tUserID.TabIndex = 3;
            this.tUserID.Value = "";
            // 
            // lblUserPwd
            // 
            this.lblUserPwd.BackColor = System.Drawing.Color.Transparent;
            this.lblUserPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUserPwd.ForeColor = System.Drawing.Color.White;
            this.lblUserPwd.Location = new System.Drawing.Point(3, 52);
            this.lblUserPwd.Name = "lblUserPwd";
            this.lblUserPwd.Size = new System.Drawing.Size(169, 49);
            this.lblUserPwd.TabIndex = 1;
            this.lblUserPwd.Text = "密码:";
            this.lblUserPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserID
            // 
            this.lblUserID.BackColor = System.Drawing.Color.Transparent;
            this.lblUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUserID.ForeColor = System.Drawing.Color.White;
            this.lblUserID.Location = new System.Drawing.Point(3, 5);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(169, 47);
            this.lblUserID.TabIndex = 0;
            this.lblUserID.Text = "工号:";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.pnlKeyPad.Location = new System.Drawing.Point(513, 297);
            this.pnlKeyPad.Name = "pnlKeyPad";
            this.pnlKeyPad.Size = new System.Drawing.Size(309, 265);
            this.pnlKeyPad.TabIndex = 10;
            // 
            // keypad buttons
            // 
            SetupCommandButton(this.myCommandButtonNET5, "myCommandButtonNET5", "Enter", "Enter", new System.Drawing.Point(160, 201), new System.Drawing.Size(146, 60), 50, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET14, "myCommandButtonNET14", "←", "←", new System.Drawing.Point(236, 3), new System.Drawing.Size(70, 126), 49, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET13, "myCommandButtonNET13", ".", ".", new System.Drawing.Point(80, 201), new System.Drawing.Size(70, 60), 48, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET12, "myCommandButtonNET12", "0", "0", new System.Drawing.Point(2, 201), new System.Drawing.Size(70, 60), 47, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET11, "myCommandButtonNET11", "clear", "Clr", new System.Drawing.Point(236, 135), new System.Drawing.Size(70, 60), 46, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET10, "myCommandButtonNET10", "3", "3", new System.Drawing.Point(158, 135), new System.Drawing.Size(70, 60), 45, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET9, "myCommandButtonNET9", "2", "2", new System.Drawing.Point(80, 135), new System.Drawing.Size(70, 60), 44, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET8, "myCommandButtonNET8", "1", "1", new System.Drawing.Point(2, 135), new System.Drawing.Size(70, 60), 43, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET7, "myCommandButtonNET7", "6", "6", new System.Drawing.Point(158, 69), new System.Drawing.Size(70, 60), 42, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET6, "myCommandButtonNET6", "5", "5", new System.Drawing.Point(80, 69), new System.Drawing.Size(70, 60), 41, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET3, "myCommandButtonNET3", "4", "4", new System.Drawing.Point(2, 69), new System.Drawing.Size(70, 60), 40, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET2, "myCommandButtonNET2", "9", "9", new System.Drawing.Point(158, 3), new System.Drawing.Size(70, 60), 39, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET1, "myCommandButtonNET1", "8", "8", new System.Drawing.Point(80, 3), new System.Drawing.Size(70, 60), 38, KeyPadFont());
            SetupCommandButton(this.myCommandButtonNET4, "myCommandButtonNET4", "7", "7", new System.Drawing.Point(2, 3), new System.Drawing.Size(70, 60), 23, KeyPadFont());
            // 
            // btnClock
            // 
            this.btnClock.Anchor = System.Windows.Forms.AnchorStyles.Top;
            SetupCommandButton(this.btnClock, "btnClock", "4", "上班打卡", new System.Drawing.Point(194, 498), new System.Drawing.Size(150, 60), 41, CommandFont());
            this.btnClock.Click += new System.EventHandler(this.btnClock_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLogin.Enabled = false;
            SetupCommandButton(this.btnLogin, "btnLogin", "4", "登录", new System.Drawing.Point(356, 424), new System.Drawing.Size(150, 60), 42, CommandFont());
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            SetupCommandButton(this.btnExit, "btnExit", "4", "退出", new System.Drawing.Point(356, 498), new System.Drawing.Size(150, 60), 43, CommandFont());
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblMsg.ForeColor = System.Drawing.Color.Crimson;
            this.lblMsg.Location = new System.Drawing.Point(224, 571);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(607, 35);
            this.lblMsg.TabIndex = 44;
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTime
            // 
            this.lblTime.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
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
            this.lblVer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblVer.ForeColor = System.Drawing.Color.Green;
            this.lblVer.Location = new System.Drawing.Point(728, 662);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(264, 22);
            this.lblVer.TabIndex = 52;
            this.lblVer.Text = "版本";
            this.lblVer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBirthDay
            // 
            this.lblBirthDay.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblBirthDay.AutoEllipsis = true;
            this.lblBirthDay.BackColor = System.Drawing.Color.Transparent;
            this.lblBirthDay.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.lblBirthDay.ForeColor = System.Drawing.Color.White;
            this.lblBirthDay.Location = new System.Drawing.Point(247, 606);
            this.lblBirthDay.Name = "lblBirthDay";
            this.lblBirthDay.Size = new System.Drawing.Size(467, 153);
            this.lblBirthDay.TabIndex = 53;
            this.lblBirthDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBirthDay.UseCompatibleTextRendering = true;
            // 
            // lblCloseIM
            // 
            this.lblCloseIM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblCloseIM.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseIM.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCloseIM.ForeColor = System.Drawing.Color.Cornsilk;
            this.lblCloseIM.Location = new System.Drawing.Point(944, 9);
            this.lblCloseIM.Name = "lblCloseIM";
            this.lblCloseIM.Size = new System.Drawing.Size(73, 30);
            this.lblCloseIM.TabIndex = 60;
            this.lblCloseIM.Text = "关闭";
            this.lblCloseIM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCloseIM.Click += new System.EventHandler(this.lblCloseIM_Click);
            // 
            // btnManage
            // 
            this.btnManage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnManage.Enabled = false;
            SetupCommandButton(this.btnManage, "btnManage", "4", "数据管理", new System.Drawing.Point(194, 424), new System.Drawing.Size(150, 60), 61, CommandFont());
            this.btnManage.Click += new System.EventHandler(this.btnManage_Click);
            // 
            // lblUrl
            // 
            this.lblUrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblUrl.BackColor = System.Drawing.Color.Transparent;
            this.lblUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUrl.ForeColor = System.Drawing.Color.Snow;
            this.lblUrl.Location = new System.Drawing.Point(278, 9);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(290, 28);
            this.lblUrl.TabIndex = 62;
            this.lblUrl.Text = "移动下单地址：192.168.1.8";
            this.lblUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblUrl.Click += new System.EventHandler(this.lblUrl_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.ForeColor = System.Drawing.Color.Snow;
            this.label1.Location = new System.Drawing.Point(876, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 28);
            this.label1.TabIndex = 63;
            this.label1.Text = "最小化";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // lblTel
            // 
            this.lblTel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblTel.BackColor = System.Drawing.Color.Transparent;
            this.lblTel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.lblTel.ForeColor = System.Drawing.Color.Green;
            this.lblTel.Location = new System.Drawing.Point(731, 699);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(261, 19);
            this.lblTel.TabIndex = 64;
            this.lblTel.Text = "服务咨询电话:13800000000";
            this.lblTel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTel.Click += new System.EventHandler(this.label2_Click);
            // 
            // lblSoft
            // 
            this.lblSoft.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblSoft.BackColor = System.Drawing.Color.Transparent;
            this.lblSoft.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSoft.ForeColor = System.Drawing.Color.Green;
            this.lblSoft.Location = new System.Drawing.Point(728, 622);
            this.lblSoft.Name = "lblSoft";
            this.lblSoft.Size = new System.Drawing.Size(264, 22);
            this.lblSoft.TabIndex = 65;
            this.lblSoft.Text = "版本";
            this.lblSoft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQR
            // 
            this.lblQR.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblQR.BackColor = System.Drawing.Color.Transparent;
            this.lblQR.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblQR.ForeColor = System.Drawing.Color.Snow;
            this.lblQR.Location = new System.Drawing.Point(578, 9);
            this.lblQR.Name = "lblQR";
            this.lblQR.Size = new System.Drawing.Size(87, 28);
            this.lblQR.TabIndex = 66;
            this.lblQR.Text = "台号二维码";
            this.lblQR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblQR.Click += new System.EventHandler(this.lblQR_Click);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label3.ForeColor = System.Drawing.Color.Snow;
            this.label3.Location = new System.Drawing.Point(12, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(403, 37);
            this.label3.TabIndex = 68;
            this.label3.Text = "香港星河管理咨询服务有限公司";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label4.ForeColor = System.Drawing.Color.Snow;
            this.label4.Image = (System.Drawing.Image)resources.GetObject("label4.Image");
            this.label4.Location = new System.Drawing.Point(101, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 106);
            this.label4.TabIndex = 69;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.ForeColor = System.Drawing.Color.Snow;
            this.label5.Location = new System.Drawing.Point(763, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 30);
            this.label5.TabIndex = 70;
            this.label5.Text = "收款二维码";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label6.ForeColor = System.Drawing.Color.Snow;
            this.label6.Location = new System.Drawing.Point(44, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(314, 28);
            this.label6.TabIndex = 71;
            this.label6.Text = "南宁星河科技有限公司";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWxShop
            // 
            this.lblWxShop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblWxShop.BackColor = System.Drawing.Color.Transparent;
            this.lblWxShop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblWxShop.ForeColor = System.Drawing.Color.Snow;
            this.lblWxShop.Location = new System.Drawing.Point(676, 9);
            this.lblWxShop.Name = "lblWxShop";
            this.lblWxShop.Size = new System.Drawing.Size(87, 28);
            this.lblWxShop.TabIndex = 72;
            this.lblWxShop.Text = "会员二维码";
            this.lblWxShop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWxShop.Click += new System.EventHandler(this.lblWxShop_Click);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label7.ForeColor = System.Drawing.Color.Cornsilk;
            this.label7.Location = new System.Drawing.Point(4, 733);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 30);
            this.label7.TabIndex = 73;
            this.label7.Text = "关机";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label8.ForeColor = System.Drawing.Color.Cornsilk;
            this.label8.Location = new System.Drawing.Point(103, 733);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 30);
            this.label8.TabIndex = 74;
            this.label8.Text = "修改密码";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // LoginScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblWxShop);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblQR);
            this.Controls.Add(this.lblSoft);
            this.Controls.Add(this.lblTel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.btnManage);
            this.Controls.Add(this.lblCloseIM);
            this.Controls.Add(this.lblBirthDay);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnClock);
            this.Controls.Add(this.pnlKeyPad);
            this.Controls.Add(this.pnlUserNameAndPwd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "LoginScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星河管理系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.LoginScreen_Load);
            this.pnlUserNameAndPwd.ResumeLayout(false);
            this.pnlKeyPad.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlUserNameAndPwd;
        private BELVANIA.CardReader.TextBox_CardReader tPwd;
        private BELVANIA.CardReader.TextBox_CardReader tUserID;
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
        private Namtuk.MyCommandButtonNET btnClock;
        private Namtuk.MyCommandButtonNET btnLogin;
        private Namtuk.MyCommandButtonNET btnExit;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label lblBirthDay;
        private System.Windows.Forms.Label lblCloseIM;
        private Namtuk.MyCommandButtonNET btnManage;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTel;
        private System.Windows.Forms.Label lblSoft;
        private System.Windows.Forms.Label lblQR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblWxShop;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
