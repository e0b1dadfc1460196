/*
 * Collects a use count and a sale price in a borderless dialog. The OK button only becomes
 * clickable while both boxes hold non-blank text. Clicking it checks both values and either shows
 * a localized error or closes with DialogResult.OK. After OK the caller reads Count and Price,
 * which parse the box text again.
 */
using System;
using System.Windows.Forms;

namespace BELVANIA.GiftCard
{
    public partial class FrmGiftCardCount : Form
    {
        public FrmGiftCardCount(string Title)
        {
            InitializeComponent();
            Language.Set(this);
            // This runs after Language.Set, so the caller's title is the last text assigned to the
            // label.
            lblTitle.Text = Title;
        }

        /// <summary>
        /// The checks run in order, and the first failing one writes lblErr and focuses its box.
        /// For example, count "3" with price "abc" passes the integer check but stops at the
        /// decimal check.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            int nCount = 0;
            decimal nPrice = 0;
            if (tCount.Text.Trim().Length < 0)
            {
                lblErr.Text = Language.Get("FrmGiftCardCount.Count", "请输入次数");
                tCount.Focus();
            }
            else if (tPrice.Text.Trim().Length < 0)
            {
                lblErr.Text = Language.Get("FrmGiftCardCount.Price", "请输入售价");
                tPrice.Focus();
            }
            else if (!int.TryParse(tCount.Text.Trim(), out nCount))
            {
                lblErr.Text = Language.Get("FrmGiftCardCount.Count.Error", "请输入次数必须是数字");
                tCount.Focus();
            }
            else if (!decimal.TryParse(tPrice.Text.Trim(), out nPrice))
            {
                lblErr.Text = Language.Get("FrmGiftCardCount.Price.Error", "请输入售价必须是数值");
                tPrice.Focus();
            }
            else
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The box is parsed again on each read, so read this only after OK. Convert.ToInt32 throws
        /// on text such as "abc", which btnOK_Click rejects.
        /// </summary>
        public Int32 Count
        {
            get { return Convert.ToInt32(tCount.Text.Trim()); }
        }

        public decimal Price
        {
            get { return Convert.ToDecimal(tPrice.Text.Trim()); }
        }

        void tCount_TextChanged(object sender, EventArgs e)
        {
            SetBtnStatus();
        }

        void tPrice_TextChanged(object sender, EventArgs e)
        {
            SetBtnStatus();
        }

        /// <summary>
        /// Both TextChanged handlers call this. A box holding only spaces trims to length 0, so OK
        /// stays disabled.
        /// </summary>
        private void SetBtnStatus()
        {
            btnOK.Enabled = tCount.Text.Trim().Length > 0 && tPrice.Text.Trim().Length > 0;
        }
    }
}
