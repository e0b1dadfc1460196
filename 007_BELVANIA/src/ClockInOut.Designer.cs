namespace BELVANIA
{
    partial class ClockInOut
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlUserNameAndPwd = new System.Windows.Forms.Panel();
            this.tPwd = new BELVANIA.CardReader.TextBox_CardReader();
            this.tUserID = new BELVANIA.CardReader.TextBox_CardReader();
            this.lblPWD = new System.Windows.Forms.Label();
            this.lblUID = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btnCancel = new Namtuk.MyCommandButtonNET();
            this.pnlKeyPad = new System.Windows.Forms.Panel();
            this.btnEnter = new Namtuk.MyCommandButtonNET();
            this.btn0 = new Namtuk.MyCommandButtonNET();
            this.btnDot = new Namtuk.MyCommandButtonNET();
            this.btn3 = new Namtuk.MyCommandButtonNET();
            this.btnClr = new Namtuk.MyCommandButtonNET();
            this.btn1 = new Namtuk.MyCommandButtonNET();
            this.btn2 = new Namtuk.MyCommandButtonNET();
            this.btn6 = new Namtuk.MyCommandButtonNET();
            this.btn4 = new Namtuk.MyCommandButtonNET();
            this.btn5 = new Namtuk.MyCommandButtonNET();
            this.btn9 = new Namtuk.MyCommandButtonNET();
            this.btnDel = new Namtuk.MyCommandButtonNET();
            this.btn7 = new Namtuk.MyCommandButtonNET();
            this.btn8 = new Namtuk.MyCommandButtonNET();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClockIn = new Namtuk.MyCommandButtonNET();
            this.lblprevious = new System.Windows.Forms.Label();
            this.LblNext = new System.Windows.Forms.Label();
            this.btnUp = new Namtuk.MyCommandButtonNET();
            this.btnDown = new Namtuk.MyCommandButtonNET();
            this.btnManager = new Namtuk.MyCommandButtonNET();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnModifyTime = new Namtuk.MyCommandButtonNET();
            this.pnlUserNameAndPwd.SuspendLayout();
            this.pnlKeyPad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserNameAndPwd
            // 
            this.pnlUserNameAndPwd.BackColor = System.Drawing.Color.Transparent;
            this.pnlUserNameAndPwd.Controls.Add(this.tPwd);
            this.pnlUserNameAndPwd.Controls.Add(this.tUserID);
            this.pnlUserNameAndPwd.Controls.Add(this.lblPWD);
            this.pnlUserNameAndPwd.Controls.Add(this.lblUID);
            this.pnlUserNameAndPwd.Location = new System.Drawing.Point(501, 15);
            this.pnlUserNameAndPwd.Name = "pnlUserNameAndPwd";
            this.pnlUserNameAndPwd.Size = new System.Drawing.Size(309, 108);
            this.pnlUserNameAndPwd.TabIndex = 0;
            // 
            // tPwd
            // 
            this.tPwd.Location = new System.Drawing.Point(138, 64);
            this.tPwd.Name = "tPwd";
            this.tPwd.Size = new System.Drawing.Size(142, 31);
            this.tPwd.TabIndex = 4;
            this.tPwd.Value = "";
            // 
            // tUserID
            // 
            this.tUserID.Location = new System.Drawing.Point(138, 23);
            this.tUserID.Name = "tUserID";
            this.tUserID.Size = new System.Drawing.Size(142, 31);
            this.tUserID.TabIndex = 3;
            this.tUserID.Value = "";
            // 
            // lblPWD
            // 
            this.lblPWD.BackColor = System.Drawing.Color.Transparent;
            this.lblPWD.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblPWD.Location = new System.Drawing.Point(7, 61);
            this.lblPWD.Name = "lblPWD";
            this.lblPWD.Size = new System.Drawing.Size(129, 31);
            this.lblPWD.TabIndex = 1;
            this.lblPWD.Text = "Password:";
            this.lblPWD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUID
            // 
            this.lblUID.BackColor = System.Drawing.Color.Transparent;
            this.lblUID.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUID.Location = new System.Drawing.Point(17, 19);
            this.lblUID.Name = "lblUID";
            this.lblUID.Size = new System.Drawing.Size(119, 34);
            this.lblUID.TabIndex = 0;
            this.lblUID.Text = "User ID :";
            this.lblUID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(239, 498);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(588, 23);
            this.lblMsg.TabIndex = 4;
            this.lblMsg.Text = "lblMsg";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnCancel.BackColor = System.Drawing.Color.OrangeRed;
            this.btnCancel.BackColorDisabled = System.Drawing.Color.Bisque;
            this.btnCancel.BackColorDown = System.Drawing.Color.Red;
            this.btnCancel.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnCancel.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnCancel.Depth = ((short)(2));
            this.btnCancel.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DropDownPicture = null;
            this.btnCancel.DropDownWidth = ((short)(18));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnCancel.ForeColorDown = System.Drawing.Color.Red;
            this.btnCancel.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnCancel.ForeColorOver = System.Drawing.Color.Red;
            this.btnCancel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnCancel.Image = null;
            this.btnCancel.ImageDisabled = null;
            this.btnCancel.ImageDown = null;
            this.btnCancel.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnCancel.ImageFocus = null;
            this.btnCancel.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnCancel.ImageOver = null;
            this.btnCancel.Location = new System.Drawing.Point(532, 427);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocus = false;
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Back";
            this.btnCancel.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnCancel.TextEffectSize = 1F;
            this.btnCancel.TextFadeCycle = ((short)(-1));
            this.btnCancel.TextFadeSpeed = ((short)(10));
            this.btnCancel.TextOffset = new System.Drawing.Point(0, 0);
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlKeyPad
            // 
            this.pnlKeyPad.BackColor = System.Drawing.Color.White;
            this.pnlKeyPad.Controls.Add(this.btnEnter);
            this.pnlKeyPad.Controls.Add(this.btn0);
            this.pnlKeyPad.Controls.Add(this.btnDot);
            this.pnlKeyPad.Controls.Add(this.btn3);
            this.pnlKeyPad.Controls.Add(this.btnClr);
            this.pnlKeyPad.Controls.Add(this.btn1);
            this.pnlKeyPad.Controls.Add(this.btn2);
            this.pnlKeyPad.Controls.Add(this.btn6);
            this.pnlKeyPad.Controls.Add(this.btn4);
            this.pnlKeyPad.Controls.Add(this.btn5);
            this.pnlKeyPad.Controls.Add(this.btn9);
            this.pnlKeyPad.Controls.Add(this.btnDel);
            this.pnlKeyPad.Controls.Add(this.btn7);
            this.pnlKeyPad.Controls.Add(this.btn8);
            this.pnlKeyPad.Location = new System.Drawing.Point(501, 148);
            this.pnlKeyPad.Name = "pnlKeyPad";
            this.pnlKeyPad.Size = new System.Drawing.Size(309, 265);
            this.pnlKeyPad.TabIndex = 9;
            // 
            // btnEnter
            // 
            this.btnEnter.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnEnter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEnter.BackColor = System.Drawing.Color.OrangeRed;
            this.btnEnter.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnEnter.BackColorDown = System.Drawing.Color.Red;
            this.btnEnter.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnEnter.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEnter.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnEnter.Depth = ((short)(2));
            this.btnEnter.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnEnter.DropDownPicture = null;
            this.btnEnter.DropDownWidth = ((short)(18));
            this.btnEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btnEnter.ForeColor = System.Drawing.Color.White;
            this.btnEnter.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnEnter.ForeColorDown = System.Drawing.Color.White;
            this.btnEnter.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnEnter.ForeColorOver = System.Drawing.Color.Red;
            this.btnEnter.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnEnter.Image = null;
            this.btnEnter.ImageDisabled = null;
            this.btnEnter.ImageDown = null;
            this.btnEnter.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnEnter.ImageFocus = null;
            this.btnEnter.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnEnter.ImageOver = null;
            this.btnEnter.Location = new System.Drawing.Point(158, 201);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.ShowFocus = false;
            this.btnEnter.Size = new System.Drawing.Size(148, 60);
            this.btnEnter.TabIndex = 37;
            this.btnEnter.TabStop = false;
            this.btnEnter.Tag = "Enter";
            this.btnEnter.Text = "Enter";
            this.btnEnter.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnEnter.TextEffectSize = 1F;
            this.btnEnter.TextFadeCycle = ((short)(-1));
            this.btnEnter.TextFadeSpeed = ((short)(10));
            this.btnEnter.TextOffset = new System.Drawing.Point(0, 0);
            this.btnEnter.UseVisualStyleBackColor = false;
            // 
            // btn0
            // 
            this.btn0.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn0.BackColor = System.Drawing.Color.OrangeRed;
            this.btn0.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn0.BackColorDown = System.Drawing.Color.Red;
            this.btn0.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn0.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn0.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn0.Depth = ((short)(2));
            this.btn0.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn0.DropDownPicture = null;
            this.btn0.DropDownWidth = ((short)(18));
            this.btn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn0.ForeColor = System.Drawing.Color.White;
            this.btn0.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn0.ForeColorDown = System.Drawing.Color.White;
            this.btn0.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn0.ForeColorOver = System.Drawing.Color.Red;
            this.btn0.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn0.Image = null;
            this.btn0.ImageDisabled = null;
            this.btn0.ImageDown = null;
            this.btn0.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn0.ImageFocus = null;
            this.btn0.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn0.ImageOver = null;
            this.btn0.Location = new System.Drawing.Point(2, 201);
            this.btn0.Name = "btn0";
            this.btn0.ShowFocus = false;
            this.btn0.Size = new System.Drawing.Size(70, 60);
            this.btn0.TabIndex = 35;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn0.TextEffectSize = 1F;
            this.btn0.TextFadeCycle = ((short)(-1));
            this.btn0.TextFadeSpeed = ((short)(10));
            this.btn0.TextOffset = new System.Drawing.Point(0, 0);
            this.btn0.UseVisualStyleBackColor = false;
            // 
            // btnDot
            // 
            this.btnDot.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnDot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDot.BackColor = System.Drawing.Color.OrangeRed;
            this.btnDot.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnDot.BackColorDown = System.Drawing.Color.Red;
            this.btnDot.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnDot.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDot.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnDot.Depth = ((short)(2));
            this.btnDot.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDot.DropDownPicture = null;
            this.btnDot.DropDownWidth = ((short)(18));
            this.btnDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btnDot.ForeColor = System.Drawing.Color.White;
            this.btnDot.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDot.ForeColorDown = System.Drawing.Color.White;
            this.btnDot.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnDot.ForeColorOver = System.Drawing.Color.Red;
            this.btnDot.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDot.Image = null;
            this.btnDot.ImageDisabled = null;
            this.btnDot.ImageDown = null;
            this.btnDot.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDot.ImageFocus = null;
            this.btnDot.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDot.ImageOver = null;
            this.btnDot.Location = new System.Drawing.Point(80, 201);
            this.btnDot.Name = "btnDot";
            this.btnDot.ShowFocus = false;
            this.btnDot.Size = new System.Drawing.Size(70, 60);
            this.btnDot.TabIndex = 34;
            this.btnDot.TabStop = false;
            this.btnDot.Tag = ".";
            this.btnDot.Text = ".";
            this.btnDot.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDot.TextEffectSize = 1F;
            this.btnDot.TextFadeCycle = ((short)(-1));
            this.btnDot.TextFadeSpeed = ((short)(10));
            this.btnDot.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDot.UseVisualStyleBackColor = false;
            // 
            // btn3
            // 
            this.btn3.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn3.BackColor = System.Drawing.Color.OrangeRed;
            this.btn3.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn3.BackColorDown = System.Drawing.Color.Red;
            this.btn3.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn3.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn3.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn3.Depth = ((short)(2));
            this.btn3.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn3.DropDownPicture = null;
            this.btn3.DropDownWidth = ((short)(18));
            this.btn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn3.ForeColor = System.Drawing.Color.White;
            this.btn3.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn3.ForeColorDown = System.Drawing.Color.White;
            this.btn3.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn3.ForeColorOver = System.Drawing.Color.Red;
            this.btn3.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn3.Image = null;
            this.btn3.ImageDisabled = null;
            this.btn3.ImageDown = null;
            this.btn3.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn3.ImageFocus = null;
            this.btn3.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn3.ImageOver = null;
            this.btn3.Location = new System.Drawing.Point(158, 135);
            this.btn3.Name = "btn3";
            this.btn3.ShowFocus = false;
            this.btn3.Size = new System.Drawing.Size(70, 60);
            this.btn3.TabIndex = 33;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn3.TextEffectSize = 1F;
            this.btn3.TextFadeCycle = ((short)(-1));
            this.btn3.TextFadeSpeed = ((short)(10));
            this.btn3.TextOffset = new System.Drawing.Point(0, 0);
            this.btn3.UseVisualStyleBackColor = false;
            // 
            // btnClr
            // 
            this.btnClr.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnClr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClr.BackColor = System.Drawing.Color.OrangeRed;
            this.btnClr.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnClr.BackColorDown = System.Drawing.Color.Red;
            this.btnClr.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnClr.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnClr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnClr.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnClr.Depth = ((short)(2));
            this.btnClr.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnClr.DropDownPicture = null;
            this.btnClr.DropDownWidth = ((short)(18));
            this.btnClr.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btnClr.ForeColor = System.Drawing.Color.White;
            this.btnClr.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnClr.ForeColorDown = System.Drawing.Color.White;
            this.btnClr.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnClr.ForeColorOver = System.Drawing.Color.Red;
            this.btnClr.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnClr.Image = null;
            this.btnClr.ImageDisabled = null;
            this.btnClr.ImageDown = null;
            this.btnClr.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnClr.ImageFocus = null;
            this.btnClr.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnClr.ImageOver = null;
            this.btnClr.Location = new System.Drawing.Point(236, 135);
            this.btnClr.Name = "btnClr";
            this.btnClr.ShowFocus = false;
            this.btnClr.Size = new System.Drawing.Size(70, 60);
            this.btnClr.TabIndex = 32;
            this.btnClr.TabStop = false;
            this.btnClr.Tag = "clear";
            this.btnClr.Text = "Clr";
            this.btnClr.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnClr.TextEffectSize = 1F;
            this.btnClr.TextFadeCycle = ((short)(-1));
            this.btnClr.TextFadeSpeed = ((short)(10));
            this.btnClr.TextOffset = new System.Drawing.Point(0, 0);
            this.btnClr.UseVisualStyleBackColor = false;
            // 
            // btn1
            // 
            this.btn1.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn1.BackColor = System.Drawing.Color.OrangeRed;
            this.btn1.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn1.BackColorDown = System.Drawing.Color.Red;
            this.btn1.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn1.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn1.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn1.Depth = ((short)(2));
            this.btn1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn1.DropDownPicture = null;
            this.btn1.DropDownWidth = ((short)(18));
            this.btn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn1.ForeColor = System.Drawing.Color.White;
            this.btn1.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn1.ForeColorDown = System.Drawing.Color.White;
            this.btn1.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn1.ForeColorOver = System.Drawing.Color.Red;
            this.btn1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn1.Image = null;
            this.btn1.ImageDisabled = null;
            this.btn1.ImageDown = null;
            this.btn1.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn1.ImageFocus = null;
            this.btn1.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn1.ImageOver = null;
            this.btn1.Location = new System.Drawing.Point(2, 135);
            this.btn1.Name = "btn1";
            this.btn1.ShowFocus = false;
            this.btn1.Size = new System.Drawing.Size(70, 60);
            this.btn1.TabIndex = 31;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn1.TextEffectSize = 1F;
            this.btn1.TextFadeCycle = ((short)(-1));
            this.btn1.TextFadeSpeed = ((short)(10));
            this.btn1.TextOffset = new System.Drawing.Point(0, 0);
            this.btn1.UseVisualStyleBackColor = false;
            // 
            // btn2
            // 
            this.btn2.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn2.BackColor = System.Drawing.Color.OrangeRed;
            this.btn2.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn2.BackColorDown = System.Drawing.Color.Red;
            this.btn2.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn2.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn2.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn2.Depth = ((short)(2));
            this.btn2.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn2.DropDownPicture = null;
            this.btn2.DropDownWidth = ((short)(18));
            this.btn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn2.ForeColor = System.Drawing.Color.White;
            this.btn2.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn2.ForeColorDown = System.Drawing.Color.White;
            this.btn2.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn2.ForeColorOver = System.Drawing.Color.Red;
            this.btn2.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn2.Image = null;
            this.btn2.ImageDisabled = null;
            this.btn2.ImageDown = null;
            this.btn2.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn2.ImageFocus = null;
            this.btn2.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn2.ImageOver = null;
            this.btn2.Location = new System.Drawing.Point(80, 135);
            this.btn2.Name = "btn2";
            this.btn2.ShowFocus = false;
            this.btn2.Size = new System.Drawing.Size(70, 60);
            this.btn2.TabIndex = 30;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn2.TextEffectSize = 1F;
            this.btn2.TextFadeCycle = ((short)(-1));
            this.btn2.TextFadeSpeed = ((short)(10));
            this.btn2.TextOffset = new System.Drawing.Point(0, 0);
            this.btn2.UseVisualStyleBackColor = false;
            // 
            // btn6
            // 
            this.btn6.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn6.BackColor = System.Drawing.Color.OrangeRed;
            this.btn6.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn6.BackColorDown = System.Drawing.Color.Red;
            this.btn6.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn6.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn6.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn6.Depth = ((short)(2));
            this.btn6.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn6.DropDownPicture = null;
            this.btn6.DropDownWidth = ((short)(18));
            this.btn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn6.ForeColor = System.Drawing.Color.White;
            this.btn6.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn6.ForeColorDown = System.Drawing.Color.White;
            this.btn6.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn6.ForeColorOver = System.Drawing.Color.Red;
            this.btn6.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn6.Image = null;
            this.btn6.ImageDisabled = null;
            this.btn6.ImageDown = null;
            this.btn6.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn6.ImageFocus = null;
            this.btn6.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn6.ImageOver = null;
            this.btn6.Location = new System.Drawing.Point(158, 69);
            this.btn6.Name = "btn6";
            this.btn6.ShowFocus = false;
            this.btn6.Size = new System.Drawing.Size(70, 60);
            this.btn6.TabIndex = 29;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn6.TextEffectSize = 1F;
            this.btn6.TextFadeCycle = ((short)(-1));
            this.btn6.TextFadeSpeed = ((short)(10));
            this.btn6.TextOffset = new System.Drawing.Point(0, 0);
            this.btn6.UseVisualStyleBackColor = false;
            // 
            // btn4
            // 
            this.btn4.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn4.BackColor = System.Drawing.Color.OrangeRed;
            this.btn4.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn4.BackColorDown = System.Drawing.Color.Red;
            this.btn4.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn4.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn4.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn4.Depth = ((short)(2));
            this.btn4.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn4.DropDownPicture = null;
            this.btn4.DropDownWidth = ((short)(18));
            this.btn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn4.ForeColor = System.Drawing.Color.White;
            this.btn4.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn4.ForeColorDown = System.Drawing.Color.White;
            this.btn4.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn4.ForeColorOver = System.Drawing.Color.Red;
            this.btn4.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn4.Image = null;
            this.btn4.ImageDisabled = null;
            this.btn4.ImageDown = null;
            this.btn4.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn4.ImageFocus = null;
            this.btn4.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn4.ImageOver = null;
            this.btn4.Location = new System.Drawing.Point(2, 69);
            this.btn4.Name = "btn4";
            this.btn4.ShowFocus = false;
            this.btn4.Size = new System.Drawing.Size(70, 60);
            this.btn4.TabIndex = 27;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn4.TextEffectSize = 1F;
            this.btn4.TextFadeCycle = ((short)(-1));
            this.btn4.TextFadeSpeed = ((short)(10));
            this.btn4.TextOffset = new System.Drawing.Point(0, 0);
            this.btn4.UseVisualStyleBackColor = false;
            // 
            // btn5
            // 
            this.btn5.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn5.BackColor = System.Drawing.Color.OrangeRed;
            this.btn5.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn5.BackColorDown = System.Drawing.Color.Red;
            this.btn5.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn5.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn5.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn5.Depth = ((short)(2));
            this.btn5.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn5.DropDownPicture = null;
            this.btn5.DropDownWidth = ((short)(18));
            this.btn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn5.ForeColor = System.Drawing.Color.White;
            this.btn5.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn5.ForeColorDown = System.Drawing.Color.White;
            this.btn5.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn5.ForeColorOver = System.Drawing.Color.Red;
            this.btn5.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn5.Image = null;
            this.btn5.ImageDisabled = null;
            this.btn5.ImageDown = null;
            this.btn5.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn5.ImageFocus = null;
            this.btn5.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn5.ImageOver = null;
            this.btn5.Location = new System.Drawing.Point(80, 69);
            this.btn5.Name = "btn5";
            this.btn5.ShowFocus = false;
            this.btn5.Size = new System.Drawing.Size(70, 60);
            this.btn5.TabIndex = 26;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn5.TextEffectSize = 1F;
            this.btn5.TextFadeCycle = ((short)(-1));
            this.btn5.TextFadeSpeed = ((short)(10));
            this.btn5.TextOffset = new System.Drawing.Point(0, 0);
            this.btn5.UseVisualStyleBackColor = false;
            // 
            // btn9
            // 
            this.btn9.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn9.BackColor = System.Drawing.Color.OrangeRed;
            this.btn9.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn9.BackColorDown = System.Drawing.Color.Red;
            this.btn9.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn9.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn9.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn9.Depth = ((short)(2));
            this.btn9.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn9.DropDownPicture = null;
            this.btn9.DropDownWidth = ((short)(18));
            this.btn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn9.ForeColor = System.Drawing.Color.White;
            this.btn9.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn9.ForeColorDown = System.Drawing.Color.White;
            this.btn9.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn9.ForeColorOver = System.Drawing.Color.Red;
            this.btn9.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn9.Image = null;
            this.btn9.ImageDisabled = null;
            this.btn9.ImageDown = null;
            this.btn9.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn9.ImageFocus = null;
            this.btn9.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn9.ImageOver = null;
            this.btn9.Location = new System.Drawing.Point(158, 3);
            this.btn9.Name = "btn9";
            this.btn9.ShowFocus = false;
            this.btn9.Size = new System.Drawing.Size(70, 60);
            this.btn9.TabIndex = 25;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn9.TextEffectSize = 1F;
            this.btn9.TextFadeCycle = ((short)(-1));
            this.btn9.TextFadeSpeed = ((short)(10));
            this.btn9.TextOffset = new System.Drawing.Point(0, 0);
            this.btn9.UseVisualStyleBackColor = false;
            // 
            // btnDel
            // 
            this.btnDel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnDel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDel.BackColor = System.Drawing.Color.OrangeRed;
            this.btnDel.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnDel.BackColorDown = System.Drawing.Color.Red;
            this.btnDel.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnDel.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDel.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnDel.Depth = ((short)(2));
            this.btnDel.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDel.DropDownPicture = null;
            this.btnDel.DropDownWidth = ((short)(18));
            this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDel.ForeColorDown = System.Drawing.Color.White;
            this.btnDel.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnDel.ForeColorOver = System.Drawing.Color.Red;
            this.btnDel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDel.Image = null;
            this.btnDel.ImageDisabled = null;
            this.btnDel.ImageDown = null;
            this.btnDel.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDel.ImageFocus = null;
            this.btnDel.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDel.ImageOver = null;
            this.btnDel.Location = new System.Drawing.Point(236, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.ShowFocus = false;
            this.btnDel.Size = new System.Drawing.Size(70, 126);
            this.btnDel.TabIndex = 24;
            this.btnDel.TabStop = false;
            this.btnDel.Tag = "←";
            this.btnDel.Text = "←";
            this.btnDel.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDel.TextEffectSize = 1F;
            this.btnDel.TextFadeCycle = ((short)(-1));
            this.btnDel.TextFadeSpeed = ((short)(10));
            this.btnDel.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDel.UseVisualStyleBackColor = false;
            // 
            // btn7
            // 
            this.btn7.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn7.BackColor = System.Drawing.Color.OrangeRed;
            this.btn7.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn7.BackColorDown = System.Drawing.Color.Red;
            this.btn7.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn7.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn7.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn7.Depth = ((short)(2));
            this.btn7.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn7.DropDownPicture = null;
            this.btn7.DropDownWidth = ((short)(18));
            this.btn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn7.ForeColor = System.Drawing.Color.White;
            this.btn7.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn7.ForeColorDown = System.Drawing.Color.White;
            this.btn7.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn7.ForeColorOver = System.Drawing.Color.Red;
            this.btn7.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn7.Image = null;
            this.btn7.ImageDisabled = null;
            this.btn7.ImageDown = null;
            this.btn7.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn7.ImageFocus = null;
            this.btn7.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn7.ImageOver = null;
            this.btn7.Location = new System.Drawing.Point(2, 3);
            this.btn7.Name = "btn7";
            this.btn7.ShowFocus = false;
            this.btn7.Size = new System.Drawing.Size(70, 60);
            this.btn7.TabIndex = 23;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn7.TextEffectSize = 1F;
            this.btn7.TextFadeCycle = ((short)(-1));
            this.btn7.TextFadeSpeed = ((short)(10));
            this.btn7.TextOffset = new System.Drawing.Point(0, 0);
            this.btn7.UseVisualStyleBackColor = false;
            // 
            // btn8
            // 
            this.btn8.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btn8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn8.BackColor = System.Drawing.Color.OrangeRed;
            this.btn8.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn8.BackColorDown = System.Drawing.Color.Red;
            this.btn8.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn8.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btn8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn8.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn8.Depth = ((short)(2));
            this.btn8.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btn8.DropDownPicture = null;
            this.btn8.DropDownWidth = ((short)(18));
            this.btn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            this.btn8.ForeColor = System.Drawing.Color.White;
            this.btn8.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btn8.ForeColorDown = System.Drawing.Color.White;
            this.btn8.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btn8.ForeColorOver = System.Drawing.Color.Red;
            this.btn8.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btn8.Image = null;
            this.btn8.ImageDisabled = null;
            this.btn8.ImageDown = null;
            this.btn8.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btn8.ImageFocus = null;
            this.btn8.ImageOffset = new System.Drawing.Point(0, 0);
            this.btn8.ImageOver = null;
            this.btn8.Location = new System.Drawing.Point(80, 3);
            this.btn8.Name = "btn8";
            this.btn8.ShowFocus = false;
            this.btn8.Size = new System.Drawing.Size(70, 60);
            this.btn8.TabIndex = 22;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btn8.TextEffectSize = 1F;
            this.btn8.TextFadeCycle = ((short)(-1));
            this.btn8.TextFadeSpeed = ((short)(10));
            this.btn8.TextOffset = new System.Drawing.Point(0, 0);
            this.btn8.UseVisualStyleBackColor = false;
            // 
            // lblDepartment
            // 
            this.lblDepartment.BackColor = System.Drawing.Color.Orange;
            this.lblDepartment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDepartment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDepartment.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepartment.Location = new System.Drawing.Point(102, 38);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDepartment.Size = new System.Drawing.Size(301, 40);
            this.lblDepartment.TabIndex = 6;
            this.lblDepartment.Tag = "7";
            this.lblDepartment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnUserName,
            this.ColumnStartTime,
            this.ColumnHour});
            this.dgv.Location = new System.Drawing.Point(53, 79);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(399, 339);
            this.dgv.TabIndex = 20;
            this.dgv.TabStop = false;
            // 
            // ColumnID
            // 
            this.ColumnID.HeaderText = "ID";
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            this.ColumnID.Width = 48;
            // 
            // ColumnUserName
            // 
            this.ColumnUserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnUserName.HeaderText = "UserName";
            this.ColumnUserName.Name = "ColumnUserName";
            this.ColumnUserName.ReadOnly = true;
            // 
            // ColumnStartTime
            // 
            this.ColumnStartTime.HeaderText = "Start";
            this.ColumnStartTime.Name = "ColumnStartTime";
            this.ColumnStartTime.ReadOnly = true;
            this.ColumnStartTime.Width = 90;
            // 
            // ColumnHour
            // 
            this.ColumnHour.HeaderText = "Hour";
            this.ColumnHour.Name = "ColumnHour";
            this.ColumnHour.ReadOnly = true;
            this.ColumnHour.Width = 48;
            // 
            // btnClockIn
            // 
            this.btnClockIn.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnClockIn.BackColor = System.Drawing.Color.OrangeRed;
            this.btnClockIn.BackColorDisabled = System.Drawing.Color.Khaki;
            this.btnClockIn.BackColorDown = System.Drawing.Color.Gold;
            this.btnClockIn.BackColorFocus = System.Drawing.Color.Red;
            this.btnClockIn.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnClockIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnClockIn.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnClockIn.Depth = ((short)(2));
            this.btnClockIn.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnClockIn.DropDownPicture = null;
            this.btnClockIn.DropDownWidth = ((short)(18));
            this.btnClockIn.Enabled = false;
            this.btnClockIn.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClockIn.ForeColor = System.Drawing.Color.White;
            this.btnClockIn.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnClockIn.ForeColorDown = System.Drawing.Color.Red;
            this.btnClockIn.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnClockIn.ForeColorOver = System.Drawing.Color.Red;
            this.btnClockIn.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnClockIn.Image = null;
            this.btnClockIn.ImageDisabled = null;
            this.btnClockIn.ImageDown = null;
            this.btnClockIn.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnClockIn.ImageFocus = null;
            this.btnClockIn.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnClockIn.ImageOver = null;
            this.btnClockIn.Location = new System.Drawing.Point(670, 427);
            this.btnClockIn.Name = "btnClockIn";
            this.btnClockIn.ShowFocus = false;
            this.btnClockIn.Size = new System.Drawing.Size(100, 50);
            this.btnClockIn.TabIndex = 4;
            this.btnClockIn.Text = "Clock in";
            this.btnClockIn.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnClockIn.TextEffectSize = 1F;
            this.btnClockIn.TextFadeCycle = ((short)(-1));
            this.btnClockIn.TextFadeSpeed = ((short)(10));
            this.btnClockIn.TextOffset = new System.Drawing.Point(0, 0);
            this.btnClockIn.UseVisualStyleBackColor = false;
            this.btnClockIn.Click += new System.EventHandler(this.btnClockIn_Click);
            // 
            // lblprevious
            // 
            this.lblprevious.BackColor = System.Drawing.Color.Orange;
            this.lblprevious.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblprevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblprevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblprevious.Location = new System.Drawing.Point(53, 38);
            this.lblprevious.Name = "lblprevious";
            this.lblprevious.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblprevious.Size = new System.Drawing.Size(50, 40);
            this.lblprevious.TabIndex = 10;
            this.lblprevious.Tag = "7";
            this.lblprevious.Text = ">";
            this.lblprevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblprevious.Click += new System.EventHandler(this.lblprevious_Click);
            // 
            // LblNext
            // 
            this.LblNext.BackColor = System.Drawing.Color.Orange;
            this.LblNext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LblNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LblNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblNext.Location = new System.Drawing.Point(402, 38);
            this.LblNext.Name = "LblNext";
            this.LblNext.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LblNext.Size = new System.Drawing.Size(50, 40);
            this.LblNext.TabIndex = 11;
            this.LblNext.Tag = "7";
            this.LblNext.Text = "<";
            this.LblNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblNext.Click += new System.EventHandler(this.LblNext_Click);
            // 
            // btnUp
            // 
            this.btnUp.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnUp.BackColor = System.Drawing.Color.OrangeRed;
            this.btnUp.BackColorDisabled = System.Drawing.Color.Bisque;
            this.btnUp.BackColorDown = System.Drawing.Color.Red;
            this.btnUp.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnUp.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnUp.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnUp.Depth = ((short)(2));
            this.btnUp.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnUp.DropDownPicture = null;
            this.btnUp.DropDownWidth = ((short)(18));
            this.btnUp.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.ForeColor = System.Drawing.Color.White;
            this.btnUp.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnUp.ForeColorDown = System.Drawing.Color.Red;
            this.btnUp.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnUp.ForeColorOver = System.Drawing.Color.Red;
            this.btnUp.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnUp.Image = null;
            this.btnUp.ImageDisabled = null;
            this.btnUp.ImageDown = null;
            this.btnUp.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnUp.ImageFocus = null;
            this.btnUp.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnUp.ImageOver = null;
            this.btnUp.Location = new System.Drawing.Point(57, 427);
            this.btnUp.Name = "btnUp";
            this.btnUp.ShowFocus = false;
            this.btnUp.Size = new System.Drawing.Size(60, 50);
            this.btnUp.TabIndex = 13;
            this.btnUp.TabStop = false;
            this.btnUp.Text = "∧";
            this.btnUp.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnUp.TextEffectSize = 1F;
            this.btnUp.TextFadeCycle = ((short)(-1));
            this.btnUp.TextFadeSpeed = ((short)(10));
            this.btnUp.TextOffset = new System.Drawing.Point(0, 0);
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnDown.BackColor = System.Drawing.Color.OrangeRed;
            this.btnDown.BackColorDisabled = System.Drawing.Color.Bisque;
            this.btnDown.BackColorDown = System.Drawing.Color.Red;
            this.btnDown.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnDown.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDown.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnDown.Depth = ((short)(2));
            this.btnDown.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnDown.DropDownPicture = null;
            this.btnDown.DropDownWidth = ((short)(18));
            this.btnDown.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.ForeColor = System.Drawing.Color.White;
            this.btnDown.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnDown.ForeColorDown = System.Drawing.Color.Red;
            this.btnDown.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnDown.ForeColorOver = System.Drawing.Color.Red;
            this.btnDown.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnDown.Image = null;
            this.btnDown.ImageDisabled = null;
            this.btnDown.ImageDown = null;
            this.btnDown.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnDown.ImageFocus = null;
            this.btnDown.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnDown.ImageOver = null;
            this.btnDown.Location = new System.Drawing.Point(123, 427);
            this.btnDown.Name = "btnDown";
            this.btnDown.ShowFocus = false;
            this.btnDown.Size = new System.Drawing.Size(60, 50);
            this.btnDown.TabIndex = 12;
            this.btnDown.TabStop = false;
            this.btnDown.Text = "∨";
            this.btnDown.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnDown.TextEffectSize = 1F;
            this.btnDown.TextFadeCycle = ((short)(-1));
            this.btnDown.TextFadeSpeed = ((short)(10));
            this.btnDown.TextOffset = new System.Drawing.Point(0, 0);
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnManager
            // 
            this.btnManager.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnManager.BackColor = System.Drawing.Color.OrangeRed;
            this.btnManager.BackColorDisabled = System.Drawing.Color.Bisque;
            this.btnManager.BackColorDown = System.Drawing.Color.Red;
            this.btnManager.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnManager.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnManager.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnManager.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnManager.Depth = ((short)(2));
            this.btnManager.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnManager.DropDownPicture = null;
            this.btnManager.DropDownWidth = ((short)(18));
            this.btnManager.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnManager.ForeColor = System.Drawing.Color.White;
            this.btnManager.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnManager.ForeColorDown = System.Drawing.Color.Red;
            this.btnManager.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnManager.ForeColorOver = System.Drawing.Color.Red;
            this.btnManager.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnManager.Image = null;
            this.btnManager.ImageDisabled = null;
            this.btnManager.ImageDown = null;
            this.btnManager.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnManager.ImageFocus = null;
            this.btnManager.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnManager.ImageOver = null;
            this.btnManager.Location = new System.Drawing.Point(226, 427);
            this.btnManager.Name = "btnManager";
            this.btnManager.ShowFocus = false;
            this.btnManager.Size = new System.Drawing.Size(107, 50);
            this.btnManager.TabIndex = 21;
            this.btnManager.Text = "Manage";
            this.btnManager.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnManager.TextEffectSize = 1F;
            this.btnManager.TextFadeCycle = ((short)(-1));
            this.btnManager.TextFadeSpeed = ((short)(10));
            this.btnManager.TextOffset = new System.Drawing.Point(0, 0);
            this.btnManager.UseVisualStyleBackColor = false;
            this.btnManager.Click += new System.EventHandler(this.btnManager_Click);
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Location = new System.Drawing.Point(53, 8);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(311, 23);
            this.lblTime.TabIndex = 22;
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnModifyTime
            // 
            this.btnModifyTime.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Custom;
            this.btnModifyTime.BackColor = System.Drawing.Color.OrangeRed;
            this.btnModifyTime.BackColorDisabled = System.Drawing.Color.Bisque;
            this.btnModifyTime.BackColorDown = System.Drawing.Color.Red;
            this.btnModifyTime.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnModifyTime.BackColorOver = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnModifyTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnModifyTime.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnModifyTime.Depth = ((short)(2));
            this.btnModifyTime.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.Over;
            this.btnModifyTime.DropDownPicture = null;
            this.btnModifyTime.DropDownWidth = ((short)(18));
            this.btnModifyTime.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnModifyTime.ForeColor = System.Drawing.Color.White;
            this.btnModifyTime.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnModifyTime.ForeColorDown = System.Drawing.Color.Red;
            this.btnModifyTime.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnModifyTime.ForeColorOver = System.Drawing.Color.Red;
            this.btnModifyTime.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnModifyTime.Image = null;
            this.btnModifyTime.ImageDisabled = null;
            this.btnModifyTime.ImageDown = null;
            this.btnModifyTime.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnModifyTime.ImageFocus = null;
            this.btnModifyTime.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnModifyTime.ImageOver = null;
            this.btnModifyTime.Location = new System.Drawing.Point(339, 427);
            this.btnModifyTime.Name = "btnModifyTime";
            this.btnModifyTime.ShowFocus = false;
            this.btnModifyTime.Size = new System.Drawing.Size(110, 50);
            this.btnModifyTime.TabIndex = 23;
            this.btnModifyTime.Text = "Modify Time";
            this.btnModifyTime.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnModifyTime.TextEffectSize = 1F;
            this.btnModifyTime.TextFadeCycle = ((short)(-1));
            this.btnModifyTime.TextFadeSpeed = ((short)(10));
            this.btnModifyTime.TextOffset = new System.Drawing.Point(0, 0);
            this.btnModifyTime.UseVisualStyleBackColor = false;
            this.btnModifyTime.Visible = false;
            this.btnModifyTime.Click += new System.EventHandler(this.btnModifyTime_Click);
            // 
            // ClockInOut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(872, 559);
            this.ControlBox = false;
            this.Controls.Add(this.btnModifyTime);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnManager);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.LblNext);
            this.Controls.Add(this.lblprevious);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.pnlKeyPad);
            this.Controls.Add(this.btnClockIn);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblDepartment);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.pnlUserNameAndPwd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "ClockInOut";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ClockInOut_Load);
            this.pnlUserNameAndPwd.ResumeLayout(false);
            this.pnlKeyPad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlUserNameAndPwd;
        private System.Windows.Forms.Label lblUID;
        private System.Windows.Forms.Label lblPWD;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Timer timer;
        private Namtuk.MyCommandButtonNET btnCancel;
        private BELVANIA.Forms.Controls.NumberKeyPad numberKeyPad1;
        private System.Windows.Forms.Panel pnlKeyPad;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.DataGridView dgv;
        private Namtuk.MyCommandButtonNET btnClockIn;
        private System.Windows.Forms.Label lblprevious;
        private System.Windows.Forms.Label LblNext;
        private Namtuk.MyCommandButtonNET btnUp;
        private Namtuk.MyCommandButtonNET btnDown;
        private Namtuk.MyCommandButtonNET btn8;
        private Namtuk.MyCommandButtonNET btnEnter;
        private Namtuk.MyCommandButtonNET btn0;
        private Namtuk.MyCommandButtonNET btnDot;
        private Namtuk.MyCommandButtonNET btn3;
        private Namtuk.MyCommandButtonNET btnClr;
        private Namtuk.MyCommandButtonNET btn1;
        private Namtuk.MyCommandButtonNET btn2;
        private Namtuk.MyCommandButtonNET btn6;
        private Namtuk.MyCommandButtonNET btn4;
        private Namtuk.MyCommandButtonNET btn5;
        private Namtuk.MyCommandButtonNET btn9;
        private Namtuk.MyCommandButtonNET btnDel;
        private Namtuk.MyCommandButtonNET btn7;
        private Namtuk.MyCommandButtonNET btnManager;
        private System.Windows.Forms.Label lblTime;
        private Namtuk.MyCommandButtonNET btnModifyTime;
        private BELVANIA.CardReader.TextBox_CardReader tPwd;
        private BELVANIA.CardReader.TextBox_CardReader tUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHour;
    }
}
