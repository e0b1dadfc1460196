using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The party-size (number of guests) pad for a table: OK keeps the number typed in Number and in
    /// App.CustomerQuantity, where the callers read it; Number stays 0 when cancelled. The split-bill and
    /// all-you-can-eat callers read Number as a count too.
    /// </summary>
    public partial class FrmPartySize : Form
    {
        protected int Minimum = 1;
        protected int Maximum = 999;

        public FrmPartySize(Table table)
            : this(string.Format("{0}{1}", Language.Get("TableNumberName", "台号："), table == null ? string.Empty : table.Name), Language.Get("NumberOfPeople", "人数"), 0)
        {
        }

        protected FrmPartySize(string title, string caption, int value)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            lblTitle.Text = title;
            lblCaption.Text = caption;
            txtNumber.Text = value > 0 ? value.ToString() : string.Empty;
        }

        public int Number { get; private set; }

        private void numButton_Click(object sender, EventArgs e)
        {
            if (txtNumber.Text.Length < 3)
            {
                txtNumber.Text += ((Button)sender).Text;
            }
            lblErrMsg.Text = string.Empty;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtNumber.Text = string.Empty;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (txtNumber.Text.Length > 0)
            {
                txtNumber.Text = txtNumber.Text.Substring(0, txtNumber.Text.Length - 1);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int number;
            if (!int.TryParse(txtNumber.Text, out number) || number < Minimum || number > Maximum)
            {
                lblErrMsg.Text = string.Format("{0} {1} - {2}", Language.Get("PleaseInputANumber", "请输入数量"), Minimum, Maximum);
                return;
            }
            Number = number;
            Accept(number);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The guests' count is the program's current customer quantity.
        /// </summary>
        protected virtual void Accept(int number)
        {
            App.CustomerQuantity = number;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Number = 0;
            DialogResult = DialogResult.Cancel;
        }
    }
}
