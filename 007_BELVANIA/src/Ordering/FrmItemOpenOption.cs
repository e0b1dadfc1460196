/*
 * Edits a typed option for a product. The constructor preloads the name and price, and the screen
 * keyboard writes into whichever text box last got focus. btnOK_Click checks the price before
 * setting OptionName and OptionPrice and closing with OK.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Forms.Controls;

namespace BELVANIA.Forms
{
    /// <summary>
    /// An open (typed) option note for an order line: its text and price, on the screen keyboard.
    /// OptionName and OptionPrice after OK; an empty name means no option.
    /// </summary>
    public partial class FrmItemOpenOption : Form
    {
        private ScreenKeyboard keyboard;

        public FrmItemOpenOption(string productName)
            : this(productName, string.Empty, 0)
        {
        }

        public FrmItemOpenOption(string productName, string optionName, decimal price)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            lblProductName.Text = productName;
            txtOptionName.Text = optionName;
            // Shown with up to two decimals: 12.50 becomes 12.5 and 0 stays 0.
            txtOptionPrice.Text = price.ToString("0.##");
            keyboard = new ScreenKeyboard();
            keyboard.Dock = DockStyle.Fill;
            pnlKeyboard.Controls.Add(keyboard);
            // Enter on the screen keyboard acts as OK, so it runs the same price check.
            keyboard.EnterKeyPressed += btnOK_Click;
            keyboard.TargetControl = txtOptionName;
            // Starts empty so that a cancelled dialog reports no option.
            OptionName = string.Empty;
        }

        public string OptionName { get; private set; }

        public decimal OptionPrice { get; private set; }

        private void txt_Enter(object sender, EventArgs e)
        {
            // Both text boxes use this handler, which points the keyboard at the box just entered.
            keyboard.TargetControl = (Control)sender;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal price = 0;
            string priceText = txtOptionPrice.Text.Trim();
            // An empty price box means price 0. Text that does not parse as a decimal shows the
            // message and keeps the dialog open, with the name still unset.
            if (priceText.Length > 0 && !decimal.TryParse(priceText, out price))
            {
                lblErrMsg.Text = Language.Get("PleaseInputItemPriceWithLegalFormat", "Please input item price with legal format");
                txtOptionPrice.Focus();
                return;
            }
            OptionName = txtOptionName.Text.Trim();
            OptionPrice = price;
            keyboard.SaveData();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            keyboard.SaveData();
            DialogResult = DialogResult.Cancel;
        }
    }
}
