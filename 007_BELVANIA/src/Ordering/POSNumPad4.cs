using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// The quantity pad of the quick-service screens (POSForm5, POSFormBar, POSFormBakery, POSFormBrinoVia,
    /// POSFormQuickMeal): the digits typed set App.POS.QuantityDefault, which the product panels order with and
    /// then clear through ClearQuantity. Choosing another category (Refresh) starts a new quantity.
    /// </summary>
    public partial class POSNumPad4 : UserControl
    {
        public POSNumPad4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Quantities above 100 are refused (reset to 0), as on POSNumPad2.
        /// </summary>
        private void numButton_Click(object sender, EventArgs e)
        {
            txtValue.Text += ((Button)sender).Text;
            decimal quantity;
            if (decimal.TryParse(txtValue.Text, out quantity))
            {
                App.POS.QuantityDefault = quantity > 100 ? 0 : quantity;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearQuantity();
        }

        public void ClearQuantity()
        {
            txtValue.Text = string.Empty;
            App.POS.QuantityDefault = 0;
        }

        public void Refresh(int categoryID)
        {
            ClearQuantity();
        }

        public void Refresh(ProductCategory category)
        {
            Refresh(category == null ? 0 : category.Id);
        }
    }
}
