/*
 * Modal prompt for text. OK stays disabled until the box holds something other than whitespace,
 * and clicking it sets DialogResult to OK so the dialog closes. The caller then reads Value, which
 * is returned untrimmed.
 */
using System;
using System.Windows.Forms;

namespace BELVANIA.Forms.GiftCard
{
    public partial class FrmInputBox : Form
    {
        public FrmInputBox()
        {
            InitializeComponent();
            Language.Set(this);
            lblTitle.Text = string.Empty;
        }
        public FrmInputBox(string Title)
        {
            InitializeComponent();
            Language.Set(this);
            lblTitle.Text = Title;
            this.Text = Title;
        }
        /// <summary>
        /// Here Title goes to the window caption and Desc to the label.
        /// </summary>
        public FrmInputBox(string Title,string Desc)
        {
            InitializeComponent();
            Language.Set(this);
            lblTitle.Text = Desc;
            this.Text = Title;
        }

        private void FrmInputBox_Load(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
        }

        private void tValue_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = tValue.Text.Trim().Length > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        public string Value
        {
            get
            {
                return tValue.Text;
            }
        }
    }
}
