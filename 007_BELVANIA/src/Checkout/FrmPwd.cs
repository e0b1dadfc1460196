using System;
using System.Windows.Forms;

namespace BELVANIA.GiftCard
{
    /// <summary>
    /// <b>功能：</b>礼品卡密码。Without a password it asks for a new one twice and gives it in Pwd
    /// (issuing a card); with the card's password it asks for it once and closes with OK only when
    /// it matches (paying with the card).
    /// </summary>
    public partial class FrmPwd : Form
    {
        private string _cardPwd = null;

        /// <summary>Sets a new password.</summary>
        public FrmPwd()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>Checks the password entered against the card's password.</summary>
        public FrmPwd(string CardPassword)
            : this()
        {
            _cardPwd = CardPassword ?? string.Empty;
        }

        /// <summary>The new password entered.</summary>
        public string Pwd
        {
            get { return tPwd.Text; }
        }

        private void FrmPwd_Load(object sender, EventArgs e)
        {
            // Checking needs the one box only.
            lblPwd2.Visible = tPwd2.Visible = _cardPwd == null;
            keyboardCashinOut1.TargetControl = tPwd;
            keyboardCashinOut1.EnterKeyPressed += new EventHandler(btnOK_Click);
            tPwd.Focus();
        }

        private void tBox_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            if (_cardPwd != null)
            {
                if (tPwd.Text != _cardPwd)
                {
                    lblErrMsg.Text = Language.Get("ThePasswordIsIncorrect", "The password is incorrect.");
                    tPwd.Text = string.Empty;
                    return;
                }
            }
            else if (tPwd.Text != tPwd2.Text)
            {
                lblErrMsg.Text = Language.Get("ThePasswordsDoNotMatch", "The passwords do not match.");
                tPwd2.Text = string.Empty;
                return;
            }
            keyboardCashinOut1.SaveData();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            keyboardCashinOut1.SaveData();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
