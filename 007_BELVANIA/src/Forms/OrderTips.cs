/*
 * Lets the user pick a tip percentage from up to five labels and choose whether the tip applies
 * after or before tax. The choice is returned through TipsValue and TipsStyle, and the dialog
 * closes with OK, Cancel or Abort. On Load it fills the percentage labels from the "TipsValue"
 * setting, then restores the last tip index and style from Cache. SetSelectColor and
 * RemoveSelectColor share one index scheme: 0 to 4 address lbls, 100 the after-tax label and 101
 * the before-tax label. Highlighting a tip writes its index to Cache.OrderTipsIndex and its
 * percentage to TipsValue.
 */
using System;
using System.Windows.Forms;

using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class OrderTips : Form
    {
        public OrderTips()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// Stays 0 until SetSelectColor highlights a tip label.
        /// </summary>
        private int _TipsValue = 0;
        public int TipsValue
        {
            get { return _TipsValue; }
        }
        /// <summary>
        /// Overwritten from Cache.OrderTipsStyle on Load and by the two style label clicks;
        /// compared case-insensitively against "AfterTax".
        /// </summary>
        private string _TipsStyle = "AfterTax";
        public string TipsStyle
        {
            get { return _TipsStyle;  }
        }

        /// <summary>
        /// Empty until Load, and SetSelectColor and RemoveSelectColor index into it, so they rely
        /// on Load having run first.
        /// </summary>
        Label[] lbls = new Label[] { };
        private void OrderTips_Load(object sender, EventArgs e)
        {
            // This order fixes which value goes to which label: the second parsed value lands on
            // Tips8, whatever its designer text says.
            lbls = new Label[] { Tips5, Tips8, Tips10, Tips15, Tips20 };

            string TipsValues = AppConfiguration.GetValue("TipsValue", "5,10,15,20,30");
            // With the default "5,10,15,20,30" the five labels show 5%, 10%, 15%, 20% and 30%.
            // Entries that fail to parse are skipped without using a label, and values past the
            // fifth are ignored. With "5,x,12" only two labels get values and the other three are
            // hidden. If the setting has no entries, the designer texts and string tags stay.
            string[] Tipss = TipsValues.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (Tipss.Length > 0)
            {
                int i = 0;
                foreach (string Item in Tipss)
                {
                    int Val;
                    if (Int32.TryParse(Item, out Val))
                    {
                        lbls[i].Text = string.Format("{0}%", Val);
                        // The int tag replaces the designer's string tag, and the cast in
                        // SetSelectColor needs it to be an int.
                        lbls[i].Tag = Val;

                        if (++i == lbls.Length) break;
                    }
                }
                for (; i < lbls.Length; i++)
                    lbls[i].Visible = false;
            }

            _TipsStyle = Cache.OrderTipsStyle;
            SetSelectColor(Cache.OrderTipsIndex);
            // Maps the style string to 100 or 101; any value other than "AfterTax" highlights the
            // before-tax label.
            SetSelectColor(_TipsStyle.Equals("AfterTax", StringComparison.CurrentCultureIgnoreCase) ? 100 : 101);
        }

        private void SetSelectColor(int Index)
        {
            // Clears the previously cached tip before highlighting, so only one tip label is
            // coloured at a time; indices from 5 to 99 or above 101 change nothing.
            if (Index < 5)
            {
                this.RemoveSelectColor(Cache.OrderTipsIndex);

                lbls[Index].BackColor = System.Drawing.Color.OrangeRed;
                lbls[Index].ForeColor = System.Drawing.Color.White;

                // The cache is written on each selection, before the user confirms with OK or
                // Cancel.
                Cache.OrderTipsIndex = Index;
                _TipsValue = (int)lbls[Index].Tag;
            }
            else if (Index == 100)
            {
                this.RemoveSelectColor(101);

                LblAfterTax.BackColor = System.Drawing.Color.OrangeRed;
                LblAfterTax.ForeColor = System.Drawing.Color.White;
            }
            else if (Index == 101)
            {
                this.RemoveSelectColor(100);

                LblBeforeTax.BackColor = System.Drawing.Color.OrangeRed;
                LblBeforeTax.ForeColor = System.Drawing.Color.White;
            }
        }
        private void RemoveSelectColor(int Index)
        {
            if (Index < 5)
            {
                lbls[Index].BackColor = System.Drawing.Color.White;
                lbls[Index].ForeColor = System.Drawing.Color.Black;
            }
            else if (Index == 100)
            {
                LblAfterTax.BackColor = System.Drawing.Color.White;
                LblAfterTax.ForeColor = System.Drawing.Color.Black;
            }
            else if (Index == 101)
            {
                LblBeforeTax.BackColor = System.Drawing.Color.White;
                LblBeforeTax.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void Tips5_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            // Relies on each tip label's TabIndex, set from resources, equalling its position in
            // lbls.
            SetSelectColor(lbl.TabIndex);
        }

        private void Tips8_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            SetSelectColor(lbl.TabIndex);
        }

        private void Tips10_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            SetSelectColor(lbl.TabIndex);
        }

        private void Tips15_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            SetSelectColor(lbl.TabIndex);
        }

        private void Tips20_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            SetSelectColor(lbl.TabIndex);
        }

        private void LblAfterTax_Click(object sender, EventArgs e)
        {
            _TipsStyle = "AfterTax";
            SetSelectColor(100);
        }

        private void LblBeforeTax_Click(object sender, EventArgs e)
        {
            _TipsStyle = "BeforeTax";
            SetSelectColor(101);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Abort gives the caller a third outcome besides OK and Cancel.
            DialogResult = DialogResult.Abort;
        }
    }
}
