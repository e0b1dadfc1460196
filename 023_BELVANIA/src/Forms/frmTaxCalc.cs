/*
 * Shows a read-only summary of the tax that one tax group charges on one price. The public
 * constructor stores the group and the price, and the Load handler fills the three boxes from
 * them. The group must therefore be non-null before the form loads.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class frmTaxCalc : System.Windows.Forms.Form
    {
        private BELVANIA.Business.TaxGroup currentTaxgroup = null;
        private decimal price = 0;
        private frmTaxCalc()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

        }
        public frmTaxCalc(BELVANIA.Business.TaxGroup tg, decimal price): this()
        {
            currentTaxgroup = tg;
            this.price = price;
        }
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void TaxCalcForm_Load(object sender, System.EventArgs e)
        {
            this.txtTaxGroupName.Text = this.currentTaxgroup.Name;
            // The price and the result of Calculate are both shown with two decimals. For example,
            // 12.5 displays as 12.50.
            this.txtPrice.Text = this.price.ToString("0.00");
            decimal t = this.currentTaxgroup.Calculate(this.price);
            this.txtTotalTax.Text = t.ToString("0.00");
        }
    }

}
