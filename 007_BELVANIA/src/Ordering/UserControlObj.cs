using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// One category or product slot of POSFormFull: Value is the ProductCategory or Product it shows (null: an
    /// empty slot), Qty the count ordered shown in its corner, ButtonClick (sender: this slot) when a filled
    /// slot is touched. The touched slot is marked; SwipeColor makes the marked slot blink on the screen's
    /// timer and DefaultColor unmarks it. SetSoldOut marks a sold-out product.
    /// </summary>
    public partial class UserControlObj : UserControl
    {
        private static readonly Color NormalBackColor = Color.Lavender;
        private static readonly Color SelectedBackColor = Color.DarkBlue;
        private static readonly Color SelectedBackColor2 = Color.RoyalBlue;
        private object _value = null;
        private decimal _qty = 0;
        private bool selected = false;

        public event EventHandler ButtonClick;

        public UserControlObj()
        {
            InitializeComponent();
        }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                selected = false;
                btnObj.Font = new Font(btnObj.Font, FontStyle.Regular);
                btnObj.Enabled = true;
                if (value is Product)
                {
                    btnObj.Text = new BELVANIA.POS.Commom().GetProductName((Product)value);
                }
                else if (value is ProductCategory)
                {
                    ProductCategory category = (ProductCategory)value;
                    btnObj.Text = (Cache.MenuLanguageType == 2 && !string.IsNullOrEmpty(category.Name2) ? category.Name2 : category.Name).Replace("&", "&&");
                }
                else
                {
                    btnObj.Text = string.Empty;
                }
                btnObj.Visible = value != null;
                DefaultColor();
                Qty = 0;
            }
        }

        public decimal Qty
        {
            get { return _qty; }
            set
            {
                _qty = value;
                lblQty.Text = Convert.ToDouble(value).ToString();
                lblQty.Visible = value > 0 && _value != null;
            }
        }

        public void DefaultColor()
        {
            selected = false;
            btnObj.BackColor = NormalBackColor;
            btnObj.ForeColor = Color.Black;
        }

        public void SwipeColor()
        {
            if (!selected) return;
            btnObj.BackColor = btnObj.BackColor == SelectedBackColor ? SelectedBackColor2 : SelectedBackColor;
        }

        public void SetSoldOut()
        {
            btnObj.Enabled = false;
            btnObj.BackColor = Color.Red;
            btnObj.Font = new Font(btnObj.Font, FontStyle.Strikeout);
        }

        private void btnObj_Click(object sender, EventArgs e)
        {
            if (_value == null) return;
            // The screen unmarks its previous slot in the handler, so this one is marked afterwards.
            if (ButtonClick != null)
            {
                ButtonClick(this, e);
            }
            selected = true;
            btnObj.BackColor = SelectedBackColor;
            btnObj.ForeColor = Color.White;
        }
    }
}
