/*
 * Lets the user pick a customer by touch. The constructor builds a screen keyboard that types into
 * txtKey, plus eight hidden result buttons. btnSearch_Click fills those buttons from a phone or
 * first-name search, and touching one of them, or btnNew_Click, hands a Customer to Choose. Choose
 * is the only place App.CurrentDeliveryCustomer is set, so Cancel leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;

namespace BELVANIA
{
    /// <summary>
    /// The customer of a bar tab or take-out ticket: a phone number or name is typed on the screen keyboard and
    /// looked up among the customers; the touched customer, or a new one saved with what was typed, becomes
    /// App.CurrentDeliveryCustomer and the dialog closes with OK.
    /// </summary>
    public partial class BarUser : Form
    {
        private ScreenKeyboard keyboard;
        /// <summary>
        /// A fixed pool of eight result buttons, reused by every search; button i shows the i-th
        /// customer found.
        /// </summary>
        private List<Button> buttonList = new List<Button>();

        public BarUser()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            keyboard = new ScreenKeyboard();
            keyboard.Dock = DockStyle.Fill;
            keyboard.TargetControl = txtKey;
            // Pressing Enter on the screen keyboard runs the same search as the search button.
            keyboard.EnterKeyPressed += btnSearch_Click;
            pnlKeyboard.Controls.Add(keyboard);
            for (int i = 0; i < 8; i++)
            {
                Button b = new Button();
                b.Size = new Size(pnlCustomers.Width / 2 - 6, pnlCustomers.Height / 4 - 6);
                // Buttons fill a two-column, four-row grid row by row: i=5 lands in column 1, row
                // 2. Taking 6 pixels off the size leaves a gap between buttons.
                b.Location = new Point((i % 2) * (pnlCustomers.Width / 2), (i / 2) * (pnlCustomers.Height / 4));
                b.Font = new Font(this.Font.FontFamily, 12, FontStyle.Bold);
                b.BackColor = Color.Lavender;
                b.Visible = false;
                b.Click += new EventHandler(customerButton_Click);
                pnlCustomers.Controls.Add(b);
                buttonList.Add(b);
            }
        }

        /// <summary>
        /// Digits are looked up as a phone number, anything else as a name.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string key = txtKey.Text.Trim();
            if (key.Length == 0) return;
            long number;
            // Text that parses as a long is searched as a phone; text with a space or a letter
            // goes to the first-name search.
            List<Customer> found = long.TryParse(key, out number)
                ? new Customer().FuzzySearchByPhone(key)
                : new Customer().FuzzySearchByFirstName(key);
            for (int i = 0; i < buttonList.Count; i++)
            {
                // Only the first eight results are shown, and a null result hides every button.
                buttonList[i].Visible = found != null && i < found.Count;
                if (!buttonList[i].Visible) continue;
                buttonList[i].Tag = found[i];
                // Doubling the ampersand makes the Button show it literally instead of treating it
                // as a mnemonic prefix; Mobile is shown when Phone is empty.
                buttonList[i].Text = string.Format("{0}\r\n{1}", found[i].FullName, string.IsNullOrEmpty(found[i].Phone) ? found[i].Mobile : found[i].Phone).Replace("&", "&&");
            }
            lblMsg.Text = found == null || found.Count == 0 ? Language.Get("CustomerNotFound", "没有找到客户") : string.Empty;
        }

        private void customerButton_Click(object sender, EventArgs e)
        {
            Customer customer = ((Button)sender).Tag as Customer;
            if (customer == null) return;
            Choose(customer);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string key = txtKey.Text.Trim();
            if (key.Length == 0) return;
            long number;
            // The same parse rule decides whether the typed key is stored as the phone or the
            // name.
            Customer customer = long.TryParse(key, out number)
                ? new Customer().NewCustomer(key, string.Empty, string.Empty, string.Empty)
                : new Customer().NewCustomer(string.Empty, key, string.Empty, string.Empty);
            // If Save returns null, the unsaved customer is still chosen.
            Choose(customer.Save() ?? customer);
        }

        private void Choose(Customer customer)
        {
            App.CurrentDeliveryCustomer = customer;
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
