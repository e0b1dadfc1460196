/*
 * Lets an employee change their password by typing on the keyboard or tapping the on-screen
 * keypad. Each text box records itself as the current target when it gains focus. On load, every
 * keypad button is wired to one click handler, which edits that target according to the button's
 * Tag. The Enter key, the keypad's Enter button and the OK button all run the same submit routine.
 * It validates the fields in order, looks up the user and checks the old password, then writes the
 * new one to the local and console terminals and closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BELVANIA.CardReader;
using static BELVANIA.Business.Terminal;


namespace BELVANIA.ValnoLor
{
    public class ResetPassWord : Form
    {
        #region events

        private Panel pnlUserNameAndPwd;

        private Label lblUID;
        private Label lblPWD;
        private Label lblMsg;
        private Timer timer;
        private Namtuk.MyCommandButtonNET btnOK;
        private BELVANIA.Forms.Controls.NumberKeyPad numberKeyPad1;
        private Panel pnlKeyPad;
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
        #endregion events

        #region Fields
        /// <summary>
        /// Text box that keypad presses edit; it is set only by setKeyboardFocus, so it stays null
        /// until some field has received focus.
        /// </summary>
        private Control currentControl = null;
        private TextBox tNewRe;
        private Label label1;
        private TextBox tNew;
        private TextBox tOld;
        private Namtuk.MyCommandButtonNET btnCancel;
        private Label lblTitle;
        private TextBox tEmployeeNumber;
        private Label lblNumber;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// When a user is passed in, the title shows their full name and the employee number is
        /// prefilled; otherwise the employee number field is given the first tab position so it is
        /// focused first.
        /// </summary>
        public ResetPassWord(BELVANIA.Business.User CurUser)
        {
            InitializeComponent();
            lblMsg.Text = string.Empty;
            this.KeyPreview = true;
            // KeyPreview lets the form see key presses before the focused text box does, so Enter
            // submits from any field.
            this.KeyPress += new KeyPressEventHandler(LoginScreen_KeyPress);
            if (CurUser != null)
            {
                this.lblTitle.Text = string.Format("{0}　修改密码", CurUser.FullName);
                this.tEmployeeNumber.Text = CurUser.EmployeeNumber;
            }
            else
            {
                this.lblTitle.Text = "修改密码";
                this.tEmployeeNumber.TabIndex = 0;
            }

        }
        #endregion Constructor

        #region EventHandling
        private void LoginScreen_KeyPress(object sender, KeyPressEventArgs e)
        {
            string key = e.KeyChar.ToString();
            // A carriage return means Enter was pressed; sender and args are unused by the submit
            // handler, so nulls are passed.
            if (key == "\r")
            {
                this.btnOK_Click(null, null);
            }
        }
        private void ClockInOut_Load(object sender, EventArgs e)
        {
            // Attaches every keypad button to ctl_Click here rather than in the designer, so a
            // button added to pnlKeyPad is wired automatically.
            foreach (var c in this.pnlKeyPad.Controls)
            {
                ((Control)c).Click += new EventHandler(this.ctl_Click);
            }

        }
        //工号设为光标焦点
        private void tEmployeeNumber_Enter(object sender, EventArgs e)
        {
            this.setKeyboardFocus(this.tEmployeeNumber);
        }
        //旧密码设为光标焦点
        private void tOld_Enter(object sender, EventArgs e)
        {
            this.setKeyboardFocus(this.tOld);
        }
        //新密码设为光标焦点
        private void tNew_Enter(object sender, EventArgs e)
        {
            this.setKeyboardFocus(this.tNew);
        }
        //重复新密码设为光标焦点
        private void tNewRe_Enter(object sender, EventArgs e)
        {
            this.setKeyboardFocus(this.tNewRe);
        }

        /// <summary>
        /// Called from each field's Enter handler to remember which field the keypad should type
        /// into.
        /// </summary>
        private void setKeyboardFocus(Control txtbox)
        {
            currentControl = txtbox;
        }

        //设置焦点
        private void SetFocus()
        {
            // Moves focus back to the remembered field only when that control reports it is not
            // already focused.
            if (currentControl != null)
            {
                if (!((TextBox_CardReader)currentControl).GetFocused)
                {
                    currentControl.Focus();
                }
            }
        }
        /// <summary>
        /// 键盘按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctl_Click(object sender, EventArgs e)
        {
            lblMsg.Text = string.Empty;
            // The button's Tag, not its caption, selects the action, for example "clear" for the
            // Clr button and "←" for backspace.
            string key = ((Control)sender).Tag.ToString();
            if (key.Equals("←", StringComparison.CurrentCultureIgnoreCase))
            {
                // Backspace trims the text and then drops its last character, for example "123 "
                // becomes "12"; text shorter than two characters becomes empty.
                key = this.currentControl.Text.Trim();
                if (key.Length < 2)
                    this.currentControl.Text = string.Empty;
                else
                    this.currentControl.Text = key.Substring(0, key.Length - 1);
            }
            else if (key.Equals("clear", StringComparison.CurrentCultureIgnoreCase))
            {
                this.currentControl.Text = string.Empty;
            }
            else if (key.Equals("enter", StringComparison.CurrentCultureIgnoreCase))
            {
                this.btnOK_Click(null, null);
            }
            else
                this.currentControl.Text += key;
        }
        /// <summary>
        /// Checks run in order and stop at the first failure, which focuses the offending field and
        /// shows the message; all inputs are trimmed first, so spaces alone count as empty.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //判断输入是否为空
            string EmployeeNumber = this.tEmployeeNumber.Text.Trim();
            string OldPassword = this.tOld.Text.Trim();
            string NewPassWord = this.tNew.Text.Trim();
            string Newpasswordrepeat = this.tNewRe.Text.Trim();
            if (EmployeeNumber.Length < 1)
            {
                this.tEmployeeNumber.Focus();
                this.lblMsg.Text = "请输入工号";
                return;
            }
            else if (OldPassword.Length < 1)
            {
                this.tOld.Focus();
                this.lblMsg.Text = "请输入旧密码";
                return;
            }
            else if (NewPassWord.Length < 1)
            {
                this.tNew.Focus();
                this.lblMsg.Text = "请输入新密码";
                return;
            }
            else if (Newpasswordrepeat.Length < 1)
            {
                this.tNewRe.Focus();
                this.lblMsg.Text = "请重复输入新密码";
                return;
            }
            else if (Newpasswordrepeat != NewPassWord)
            {
                this.tNewRe.Focus();
                this.lblMsg.Text = "两次输入的新密码不相同";
                return;
            }
            // A number with no matching user stops here before any password check.
            BELVANIA.Business.User user = BELVANIA.Business.User.GetUserByEmployeeNumber(EmployeeNumber);
            if (user == null)
            {
                this.tEmployeeNumber.Focus();
                this.lblMsg.Text = "输入的工号不正确";
                return;
            }
            // The old password is compared as an exact, case-sensitive string against the stored
            // value.
            if (user.UserPassword != OldPassword)
            {
                this.tOld.Focus();
                this.lblMsg.Text = "输入的旧密码不正确";
                return;
            }
            // Writes the change to the local terminal first and then to the console terminal; a
            // failure in the second call leaves only the first updated.
            user.ResetPassword(OldPassword, NewPassWord, App.LocalTerminal.ConnectionString);
            user.ResetPassword(OldPassword, NewPassWord, App.ConsoleTerminal.ConnectionString);

            App.POSInfo("密码修改成功!");
            // Setting DialogResult closes a modally shown form and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion EventHandling

        #region Windows Form Designer generated code


        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keypad buttons have TabStop off, so tapping them does not take the focus away from the
        /// field being edited.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlUserNameAndPwd = new System.Windows.Forms.Panel();
            this.tEmployeeNumber = new System.Windows.Forms.TextBox();
            this.lblNumber = new System.Windows.Forms.Label();
            this.tNewRe = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tNew = new System.Windows.Forms.TextBox();
            this.tOld = new System.Windows.Forms.TextBox();
            this.lblPWD = new System.Windows.Forms.Label();
            this.lblUID = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btnOK = new Namtuk.MyCommandButtonNET();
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
            this.btnCancel = new Namtuk.MyCommandButtonNET();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlUserNameAndPwd.SuspendLayout();
            this.pnlKeyPad.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserNameAndPwd
            // 
            this.pnlUserNameAndPwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlUserNameAndPwd.BackColor = System.Drawing.Color.Transparent;
            this.pnlUserNameAndPwd.Controls.Add(this.tEmployeeNumber);
            this.pnlUserNameAndPwd.Controls.Add(this.lblNumber);
            this.pnlUserNameAndPwd.Controls.Add(this.tNewRe);
            this.pnlUserNameAndPwd.Controls.Add(this.label1);
            this.pnlUserNameAndPwd.Controls.Add(this.tNew);
            this.pnlUserNameAndPwd.Controls.Add(this.tOld);
            this.pnlUserNameAndPwd.Controls.Add(this.lblPWD);
            this.pnlUserNameAndPwd.Controls.Add(this.lblUID);
            this.pnlUserNameAndPwd.Location = new System.Drawing.Point(99, 95);
            this.pnlUserNameAndPwd.Name = "pnlUserNameAndPwd";
            this.pnlUserNameAndPwd.Size = new System.Drawing.Size(319, 195);
            this.pnlUserNameAndPwd.TabIndex = 0;
            // 
            // tEmployeeNumber
            // 
            this.tEmployeeNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tEmployeeNumber.Location = new System.Drawing.Point(166, 12);
            this.tEmployeeNumber.Name = "tEmployeeNumber";
            this.tEmployeeNumber.Size = new System.Drawing.Size(129, 29);
            this.tEmployeeNumber.TabIndex = 7;
            this.tEmployeeNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tEmployeeNumber.Enter += new System.EventHandler(this.tEmployeeNumber_Enter);
            // 
            // lblNumber
            // 
            this.lblNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.Location = new System.Drawing.Point(32, 9);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(119, 34);
            this.lblNumber.TabIndex = 6;
            this.lblNumber.Text = "工号:";
            this.lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tNewRe
            // 
            this.tNewRe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tNewRe.Location = new System.Drawing.Point(166, 151);
            this.tNewRe.Name = "tNewRe";
            this.tNewRe.Size = new System.Drawing.Size(129, 29);
            this.tNewRe.TabIndex = 5;
            this.tNewRe.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tNewRe.UseSystemPasswordChar = true;
            this.tNewRe.Enter += new System.EventHandler(this.tNewRe_Enter);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(14, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 31);
            this.label1.TabIndex = 4;
            this.label1.Text = "重复新密码 :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tNew
            // 
            this.tNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tNew.Location = new System.Drawing.Point(166, 106);
            this.tNew.Name = "tNew";
            this.tNew.Size = new System.Drawing.Size(129, 29);
            this.tNew.TabIndex = 3;
            this.tNew.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tNew.UseSystemPasswordChar = true;
            this.tNew.Enter += new System.EventHandler(this.tNew_Enter);
            // 
            // tOld
            // 
            this.tOld.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tOld.Location = new System.Drawing.Point(166, 58);
            this.tOld.Name = "tOld";
            this.tOld.Size = new System.Drawing.Size(129, 29);
            this.tOld.TabIndex = 2;
            this.tOld.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tOld.UseSystemPasswordChar = true;
            this.tOld.Enter += new System.EventHandler(this.tOld_Enter);
            // 
            // lblPWD
            // 
            this.lblPWD.BackColor = System.Drawing.Color.Transparent;
            this.lblPWD.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblPWD.Location = new System.Drawing.Point(22, 104);
            this.lblPWD.Name = "lblPWD";
            this.lblPWD.Size = new System.Drawing.Size(129, 31);
            this.lblPWD.TabIndex = 1;
            this.lblPWD.Text = "新密码 :";
            this.lblPWD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUID
            // 
            this.lblUID.BackColor = System.Drawing.Color.Transparent;
            this.lblUID.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUID.Location = new System.Drawing.Point(32, 55);
            this.lblUID.Name = "lblUID";
            this.lblUID.Size = new System.Drawing.Size(119, 34);
            this.lblUID.TabIndex = 0;
            this.lblUID.Text = "旧密码 :";
            this.lblUID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(105, 429);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(588, 30);
            this.lblMsg.TabIndex = 4;
            this.lblMsg.Text = "lblMsg";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnOK.BackColor = System.Drawing.Color.OrangeRed;
            this.btnOK.BackColorDisabled = System.Drawing.Color.Bisque;
            this.btnOK.BackColorDown = System.Drawing.Color.Red;
            this.btnOK.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnOK.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOK.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnOK.Depth = ((short)(2));
            this.btnOK.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.DropDownPicture = null;
            this.btnOK.DropDownWidth = ((short)(18));
            this.btnOK.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnOK.ForeColorDown = System.Drawing.Color.Red;
            this.btnOK.ForeColorFocus = System.Drawing.Color.OrangeRed;
            this.btnOK.ForeColorOver = System.Drawing.Color.Red;
            this.btnOK.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnOK.Image = null;
            this.btnOK.ImageDisabled = null;
            this.btnOK.ImageDown = null;
            this.btnOK.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnOK.ImageFocus = null;
            this.btnOK.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnOK.ImageOver = null;
            this.btnOK.Location = new System.Drawing.Point(294, 305);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocus = false;
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "更改";
            this.btnOK.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnOK.TextEffectSize = 1F;
            this.btnOK.TextFadeCycle = ((short)(-1));
            this.btnOK.TextFadeSpeed = ((short)(10));
            this.btnOK.TextOffset = new System.Drawing.Point(0, 0);
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlKeyPad
            // 
            this.pnlKeyPad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.pnlKeyPad.Location = new System.Drawing.Point(477, 95);
            this.pnlKeyPad.Name = "pnlKeyPad";
            this.pnlKeyPad.Size = new System.Drawing.Size(309, 265);
            this.pnlKeyPad.TabIndex = 9;
            // 
            // btnEnter
            // 
            this.btnEnter.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnEnter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEnter.BackColor = System.Drawing.Color.OrangeRed;
            this.btnEnter.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnEnter.BackColorDown = System.Drawing.Color.Red;
            this.btnEnter.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnEnter.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEnter.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnEnter.Depth = ((short)(2));
            this.btnEnter.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn0.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn0.BackColor = System.Drawing.Color.OrangeRed;
            this.btn0.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn0.BackColorDown = System.Drawing.Color.Red;
            this.btn0.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn0.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn0.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn0.Depth = ((short)(2));
            this.btn0.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btnDot.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnDot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDot.BackColor = System.Drawing.Color.OrangeRed;
            this.btnDot.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnDot.BackColorDown = System.Drawing.Color.Red;
            this.btnDot.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnDot.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDot.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnDot.Depth = ((short)(2));
            this.btnDot.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn3.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn3.BackColor = System.Drawing.Color.OrangeRed;
            this.btn3.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn3.BackColorDown = System.Drawing.Color.Red;
            this.btn3.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn3.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn3.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn3.Depth = ((short)(2));
            this.btn3.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btnClr.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnClr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClr.BackColor = System.Drawing.Color.OrangeRed;
            this.btnClr.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnClr.BackColorDown = System.Drawing.Color.Red;
            this.btnClr.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnClr.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnClr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnClr.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnClr.Depth = ((short)(2));
            this.btnClr.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn1.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn1.BackColor = System.Drawing.Color.OrangeRed;
            this.btn1.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn1.BackColorDown = System.Drawing.Color.Red;
            this.btn1.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn1.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn1.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn1.Depth = ((short)(2));
            this.btn1.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn2.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn2.BackColor = System.Drawing.Color.OrangeRed;
            this.btn2.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn2.BackColorDown = System.Drawing.Color.Red;
            this.btn2.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn2.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn2.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn2.Depth = ((short)(2));
            this.btn2.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn6.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn6.BackColor = System.Drawing.Color.OrangeRed;
            this.btn6.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn6.BackColorDown = System.Drawing.Color.Red;
            this.btn6.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn6.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn6.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn6.Depth = ((short)(2));
            this.btn6.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn4.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn4.BackColor = System.Drawing.Color.OrangeRed;
            this.btn4.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn4.BackColorDown = System.Drawing.Color.Red;
            this.btn4.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn4.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn4.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn4.Depth = ((short)(2));
            this.btn4.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn5.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn5.BackColor = System.Drawing.Color.OrangeRed;
            this.btn5.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn5.BackColorDown = System.Drawing.Color.Red;
            this.btn5.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn5.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn5.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn5.Depth = ((short)(2));
            this.btn5.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn9.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn9.BackColor = System.Drawing.Color.OrangeRed;
            this.btn9.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn9.BackColorDown = System.Drawing.Color.Red;
            this.btn9.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn9.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn9.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn9.Depth = ((short)(2));
            this.btn9.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btnDel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnDel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDel.BackColor = System.Drawing.Color.OrangeRed;
            this.btnDel.BackColorDisabled = System.Drawing.Color.Gold;
            this.btnDel.BackColorDown = System.Drawing.Color.Red;
            this.btnDel.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnDel.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDel.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnDel.Depth = ((short)(2));
            this.btnDel.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn7.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn7.BackColor = System.Drawing.Color.OrangeRed;
            this.btn7.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn7.BackColorDown = System.Drawing.Color.Red;
            this.btn7.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn7.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn7.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn7.Depth = ((short)(2));
            this.btn7.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btn8.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btn8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn8.BackColor = System.Drawing.Color.OrangeRed;
            this.btn8.BackColorDisabled = System.Drawing.Color.Gold;
            this.btn8.BackColorDown = System.Drawing.Color.Red;
            this.btn8.BackColorFocus = System.Drawing.Color.Yellow;
            this.btn8.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn8.BorderColor = System.Drawing.Color.OrangeRed;
            this.btn8.Depth = ((short)(2));
            this.btn8.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.Flat;
            this.btnCancel.BackColor = System.Drawing.Color.OrangeRed;
            this.btnCancel.BackColorDisabled = System.Drawing.Color.Bisque;
            this.btnCancel.BackColorDown = System.Drawing.Color.Red;
            this.btnCancel.BackColorFocus = System.Drawing.Color.Yellow;
            this.btnCancel.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.BorderColor = System.Drawing.Color.OrangeRed;
            this.btnCancel.Depth = ((short)(2));
            this.btnCancel.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.MouseDownUp;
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
            this.btnCancel.Location = new System.Drawing.Point(126, 305);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocus = false;
            this.btnCancel.Size = new System.Drawing.Size(100, 50);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnCancel.TextEffectSize = 1F;
            this.btnCancel.TextFadeCycle = ((short)(-1));
            this.btnCancel.TextFadeSpeed = ((short)(10));
            this.btnCancel.TextOffset = new System.Drawing.Point(0, 0);
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(81, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(705, 45);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "label2";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ResetPassWord
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(864, 559);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlKeyPad);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.pnlUserNameAndPwd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "ResetPassWord";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ClockInOut_Load);
            this.pnlUserNameAndPwd.ResumeLayout(false);
            this.pnlUserNameAndPwd.PerformLayout();
            this.pnlKeyPad.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
