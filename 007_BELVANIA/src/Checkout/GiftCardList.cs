using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.ValnoLor.Control_Button;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// <b>功能：</b>选择礼品卡面值。One card tile per gift card rule of the console (card value, price,
    /// validity, discount); another value can be typed in, sold at the price typed (the value when
    /// none) without expiry. The choice is read back from CardValue, SalesAmount, ExpiryDate,
    /// ExpiryDateName and DiscountValue.
    /// </summary>
    public partial class GiftCardList : Form
    {
        private bool _IsRecharge = false;
        private UserControl_Card _selected = null;

        /// <param name="IsRecharge">true: choosing the amount of a top-up rather than of a new card</param>
        public GiftCardList(bool IsRecharge)
        {
            _IsRecharge = IsRecharge;
            InitializeComponent();
            Language.Set(this);
        }

        public decimal CardValue { get { return _selected.CardValue; } }
        public decimal SalesAmount { get { return _selected.SalesAmount; } }
        public DateTime ExpiryDate { get { return _selected.ExpiryDate; } }
        public string ExpiryDateName { get { return _selected.ExpiryDateName; } }
        public Discount DiscountValue { get { return _selected.DiscountValue; } }

        private void GiftCardList_Load(object sender, EventArgs e)
        {
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            if (_IsRecharge)
                lblTitle.Text = Language.Get("SelectTheRechargeValue", "Select the recharge value");
            keyboardCashinOut1.TargetControl = tCardValue;

            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            DataTable rules = null;
            if (sql.IsConn())
            {
                sql.CmdText = "spGet_GiftCardRule";
                rules = sql.GetTable();
            }
            sql.Dispose();
            if (rules == null) return;
            foreach (DataRow r in rules.Rows)
            {
                // EndAmount is the validity count and RuleType its unit (1 year, 2 month, 3 day); -1 is no expiry.
                UserControl_Card card = new UserControl_Card(Convert.ToDecimal(r["StartAmount"]), Convert.ToDecimal(r["SalesAmount"]),
                    r["EndAmount"] == DBNull.Value ? 0 : Convert.ToInt32(r["EndAmount"]), r["RuleType"] == DBNull.Value ? 0 : Convert.ToInt32(r["RuleType"]), Convert.ToInt32(string.Format("0{0}", r["DiscountID"])));
                AddCard(card);
            }
        }

        private void AddCard(UserControl_Card card)
        {
            card.Size = new Size(170, 130);
            card.BackColor = Color.SteelBlue;
            card.Click += new EventHandler(card_Click);
            foreach (Control c in card.Controls)
                c.Click += new EventHandler(card_Click);
            pnlCards.Controls.Add(card);
        }

        private void card_Click(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            UserControl_Card card = c as UserControl_Card ?? c.Parent as UserControl_Card;
            if (card == null) return;
            if (_selected != null) _selected.BackColor = Color.SteelBlue;
            _selected = card;
            _selected.BackColor = Color.OrangeRed;
            tCardValue.Text = string.Empty;
            tSalesAmount.Text = string.Empty;
        }

        private void tBox_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        /// <summary>Typing a value drops the tile chosen.</summary>
        private void tCardValue_TextChanged(object sender, EventArgs e)
        {
            if (tCardValue.Text.Length > 0 && _selected != null)
            {
                _selected.BackColor = Color.SteelBlue;
                _selected = null;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            if (tCardValue.Text.Trim().Length > 0)
            {
                decimal value, price;
                if (!decimal.TryParse(tCardValue.Text.Trim(), out value) || value <= 0 || value > 99999999.99m)
                {
                    lblErrMsg.Text = Language.Get("TheInputValueMustBeLargerThanZero", "The input value must be larger than zero");
                    return;
                }
                if (tSalesAmount.Text.Trim().Length == 0)
                    price = value;
                else if (!decimal.TryParse(tSalesAmount.Text.Trim(), out price) || price < 0 || price > 99999999.99m)
                {
                    lblErrMsg.Text = Language.Get("PleaseInputVaildDecimalValue", "Please input a valid decimal value");
                    return;
                }
                _selected = new UserControl_Card(value, price, 0, 0, 0);
            }
            if (_selected == null)
            {
                lblErrMsg.Text = Language.Get("PleaseSelectTheCardValue", "Please select the card value");
                return;
            }
            keyboardCashinOut1.SaveData();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            keyboardCashinOut1.SaveData();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
