using System;
using System.Windows.Forms;

namespace BELVANIA.Forms.POS
{
    /// <summary>
    /// Asks how an order discount is given when gift-card discounts are on: DiscountType 0 is a plain discount
    /// (frmApplyDiscount), 1 a discount bound to a gift/member card (FormGiftCard). Closing it leaves 0.
    /// </summary>
    public partial class frmSelectDiscountType : Form
    {
        public frmSelectDiscountType()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        public int DiscountType { get; private set; }

        private void btnDiscount_Click(object sender, EventArgs e)
        {
            DiscountType = 0;
            DialogResult = DialogResult.OK;
        }

        private void btnGiftCard_Click(object sender, EventArgs e)
        {
            DiscountType = 1;
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DiscountType = 0;
            DialogResult = DialogResult.Cancel;
        }
    }
}
