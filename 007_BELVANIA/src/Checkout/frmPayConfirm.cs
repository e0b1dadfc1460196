using System;
using System.Windows.Forms;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// <b>功能：</b>付款确认，显示找零。OK confirms that the change was given and the payment is
    /// stored; Cancel drops the payment.
    /// </summary>
    public partial class frmPayConfirm : Form
    {
        private decimal _change;

        public frmPayConfirm(decimal change)
        {
            _change = change;
            InitializeComponent();
            Language.Set(this);
        }

        private void frmPayConfirm_Load(object sender, EventArgs e)
        {
            lblChange.Text = string.Format("{0}: {1:0.00}", Language.Get("Change", "Change"), _change);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
