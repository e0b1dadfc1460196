/*
 * Shows a modal prompt that turns a swiped card or typed password into a user and checks that
 * user's role for a named operation. The static Authenticate and GetUser methods each build the
 * dialog, show it, read IsAuthenticated or OrderDiscountUser, and dispose it. Every change to the
 * card-reader box runs the lookup. A match enables OK for a typed password, or closes the dialog
 * at once for a card swipe. Each path that closes the dialog stops and disposes the card reader
 * before setting DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public class FrmOperationAuth : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private Label label3;
        private Label label2;
        private Label lblOperationName;
        private Label lblErrMsg;
        private Panel pnlNumPad;
        private Button btnClear;
        private Reservation.NumberKeyboard numberKeyboard1;
        private string _operationName = "";
        /// <summary>
        /// Set by checkManager to the user that User.CheckRole returns for this operation, or null
        /// when the role check fails; GetUser returns it after an OK close.
        /// </summary>
        public User OrderDiscountUser = null;
        private BELVANIA.CardReader.TextBox_CardReader CardReaderNumber;
        /// <summary>
        /// Holds the result of the most recent lookup that found a password; it stays false if no
        /// lookup got that far.
        /// </summary>
        private bool isAuthenticated = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Event handlers are attached only after InitializeComponent has created the card-reader
        /// control. OK starts disabled so that neither a click nor Enter can confirm before a
        /// successful check.
        /// </summary>
        private FrmOperationAuth()
        {
            InitializeComponent();
            Language.Set(this);
            this.KeyPress += new KeyPressEventHandler(FrmOperationAuth_KeyPress);
            this.CardReaderNumber.Enter +=new EventHandler(CardReaderNumber_Enter);
            this.CardReaderNumber.Value_Changed += new CardReader.TextBox_CardReader.CardReader_Changed(CardReaderNumber_CardReader_Changed);
            this.CardReaderNumber.Error_Changed += new CardReader.TextBox_CardReader.CardReader_Changed(CardReaderNumber_Error_Changed);
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Load runs after the public constructor has stored _operationName, so the label is looked
        /// up under "OperationAuth." plus that name and falls back to the raw name.
        /// </summary>
        private void FrmOperationAuth_Load(object sender, EventArgs e)
        {
            this.CardReaderNumber.IsPassWord = true;
            lblOperationName.Text = Language.Get("OperationAuth." + _operationName, _operationName);
            lblErrMsg.Text = "";
            loadNumberKeyboard();
        }

        /// <summary>
        /// Chaining through this() means the controls and handlers exist before the operation name
        /// is stored.
        /// </summary>
        public FrmOperationAuth(string operationName)
            : this()
        {
            _operationName = operationName;
        }

        private void loadNumberKeyboard()
        {
            numberKeyboard1.TargetControl = CardReaderNumber;
            CardReaderNumber.Focus();
        }

        private void CardReaderNumber_Enter(object sender, EventArgs e)
        {
            // Points the on-screen number pad at whichever control gains focus, so its keys type
            // into that control.
            Control target = (Control)sender;
            if (target != null)
            {
                numberKeyboard1.TargetControl = target;
            }
        }

        public void CardReaderNumber_Error_Changed(string errors)
        {
            lblErrMsg.Text = errors;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CardReaderNumber.Stop();
            CardReaderNumber.Dispose();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CardReaderNumber.Stop();
            CardReaderNumber.Dispose();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns true only when CheckRole yields a user. A failed check also clears
        /// OrderDiscountUser and shows the no-permission message.
        /// </summary>
        private bool checkManager(string passcode)
        {
            OrderDiscountUser = User.CheckRole(_operationName, passcode);
            if (OrderDiscountUser != null)
            {
                return true;
            }
            else
            {
                lblErrMsg.Text = Language.Get("TheUserHasNoPermissionToExecuteTheOperation", BELVANIA.Properties.Resources.TheUserHasNoPermissionToExecuteTheOperation);
                return false;
            }
        }

        /// <summary>
        /// 当前操作是否通过了PIN验证.
        /// </summary>
        public bool IsAuthenticated
        {
            get { return isAuthenticated; }
        }

        /// <summary>
        /// A Cancel close returns false. An OK close returns IsAuthenticated, which the OK paths
        /// reach only after checkManager succeeded.
        /// </summary>
        public static bool Authenticate(string operationName)
        {
            FrmOperationAuth dlg = new FrmOperationAuth(operationName);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                bool result = dlg.IsAuthenticated;
                dlg.Dispose();
                return result;
            }
            else
            {
                dlg.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled, otherwise the user found by the last
        /// successful role check.
        /// </summary>
        public static User GetUser(string operationName)
        {
            FrmOperationAuth dlg = new FrmOperationAuth(operationName);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                User result = dlg.OrderDiscountUser;
                dlg.Dispose();
                return result;
            }
            else
            {
                dlg.Dispose();
                return null;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            CardReaderNumber.Text = string.Empty;
        }

        private void FrmOperationAuth_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview lets the form see Enter (character 13) before the focused box does. Enter
            // confirms only while OK is enabled, which is the same condition a click needs.
            int keyValue = e.KeyChar;
            if (keyValue == 13)//Enter
            {
                if (btnOK.Enabled)
                {
                    CardReaderNumber.Stop();
                    CardReaderNumber.Dispose();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void CardReaderNumber_CardReader_Changed(string CardNumber)
        {
            // Resetting OK and the error text on every change means a later edit cannot leave an
            // earlier success confirmable.
            btnOK.Enabled = false;
            lblErrMsg.Text = string.Empty;
            string Password = string.Empty;
            // Empty input stops here, after the reset, with no message.
            if (CardNumber.Length < 1)
                return;
            // The first pass treats the input as a card number and takes that user's password.
            // Only if no card matches does the second pass compare the input with each user's
            // password.
            foreach (User user in App.Users.Values)
            {
                if (user.CardNumber == CardNumber)
                {
                    Password = user.UserPassword;
                    break;
                }
            }
            if (Password == string.Empty)
            {
                foreach (User user in App.Users.Values)
                {
                    if (user.UserPassword == CardNumber)
                    {
                        Password = user.UserPassword;
                        break;
                    }
                }
            }
            if (Password == string.Empty)
            {
                // The error text depends on whether the reader saw a card or typed input.
                if (this.CardReaderNumber.IsCard)
                    lblErrMsg.Text = Language.Get("Thiscardnumberdoesnotexist", "This card number does not exist");
                else
                    lblErrMsg.Text = Language.Get("ThisPasswordiswrong", "This password is wrong.");
            }
            else
            {
                isAuthenticated = checkManager(Password);
                if (isAuthenticated)
                {
                    // A card swipe that passes closes the dialog immediately, while a typed
                    // password waits for OK or Enter.
                    if (this.CardReaderNumber.IsCard)
                    {
                        CardReaderNumber.Stop();
                        CardReaderNumber.Dispose();
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        btnOK.Enabled = true;
                    }
                }
                else
                {
                    lblErrMsg.Text = Language.Get("ThePasscodeIsNotAuthenticated", BELVANIA.Properties.Resources.ThePasscodeIsNotAuthenticated);
                    
                }
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOperationAuth));
            this.label1 = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.CardReaderNumber = new BELVANIA.CardReader.TextBox_CardReader();
            this.label3 = new System.Windows.Forms.Label();
            this.lblOperationName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.pnlNumPad = new System.Windows.Forms.Panel();
            this.numberKeyboard1 = new BELVANIA.Reservation.NumberKeyboard();
            this.pnlContent.SuspendLayout();
            this.pnlNumPad.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(247, 255, 255);
            this.pnlContent.Controls.Add(this.CardReaderNumber);
            this.pnlContent.Controls.Add(this.label3);
            this.pnlContent.Controls.Add(this.lblOperationName);
            this.pnlContent.Controls.Add(this.label2);
            this.pnlContent.Name = "pnlContent";
            // 
            // CardReaderNumber
            // 
            resources.ApplyResources(this.CardReaderNumber, "CardReaderNumber");
            this.CardReaderNumber.Name = "CardReaderNumber";
            this.CardReaderNumber.Value = "";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblOperationName
            // 
            resources.ApplyResources(this.lblOperationName, "lblOperationName");
            this.lblOperationName.Name = "lblOperationName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // pnlNumPad
            // 
            this.pnlNumPad.Controls.Add(this.numberKeyboard1);
            resources.ApplyResources(this.pnlNumPad, "pnlNumPad");
            this.pnlNumPad.Name = "pnlNumPad";
            // 
            // numberKeyboard1
            // 
            resources.ApplyResources(this.numberKeyboard1, "numberKeyboard1");
            this.numberKeyboard1.Name = "numberKeyboard1";
            this.numberKeyboard1.TargetControl = null;
            // 
            // FrmOperationAuth
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.pnlNumPad);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "FrmOperationAuth";
            this.Load += new System.EventHandler(this.FrmOperationAuth_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlNumPad.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
