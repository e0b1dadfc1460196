/*
 * Collects the coupon fields and, on OK, issues the coupon with one Function.AddGiftCard call. The
 * dialog closes only when that call returns a positive result. An empty card number or a card
 * value or price that does not read as a decimal keeps it open without writing anything.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business.GiftCard;

namespace BELVANIA.Forms.GiftCard
{
    /// <summary>Issues a cash coupon (gift-card type 2): card number, password, face value, price paid and a note.</summary>
    public class FrmCashCoupon : DetailDialog
    {
        private readonly TextBox txtCardNumber = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly TextBox txtCardValue = new TextBox();
        private readonly TextBox txtSalesAmount = new TextBox();
        private readonly TextBox txtDescription = new TextBox();

        public FrmCashCoupon()
        {
            this.Name = "FrmCashCoupon";
            this.Text = Language.Get("CashCoupon", "Cash Coupon");
            AddField("txtCardNumber", Language.Get("CardNumber", "Card Number"), txtCardNumber);
            AddField("txtPassword", Language.Get("Password", "Password"), txtPassword);
            AddField("txtCardValue", Language.Get("CardValue", "Value"), txtCardValue);
            AddField("txtSalesAmount", Language.Get("SalesAmount", "Price"), txtSalesAmount);
            AddField("txtDescription", Language.Get("Description", "Description"), txtDescription);
        }

        protected override bool Accept()
        {
            if (txtCardNumber.Text.Trim().Length == 0)
            {
                App.Info(Language.Get("PleaseInputTheCardNumber", "Please input the card number."));
                return false;
            }
            // The price is read only after the value succeeds, so paid is null whenever either
            // read fails, and that single check covers both boxes.
            decimal? value = ReadDecimal(txtCardValue), paid = value == null ? null : ReadDecimal(txtSalesAmount);
            if (paid == null) return false;
            // Type 2 is passed with discount ID 0, an empty Guid, the current user and the current
            // time. The password goes through untrimmed while the card number and note are
            // trimmed.
            if (Function.AddGiftCard(txtCardNumber.Text.Trim(), txtPassword.Text, App.CurrentUser.Id, Guid.Empty, 0, 2, DateTime.Now, value.Value, paid.Value, txtDescription.Text.Trim()) > 0)
                return true;
            // A zero or negative result from AddGiftCard shows a failure message, and the dialog
            // stays open so the input can be changed.
            App.Info(Language.Get("Failure", "Failure"));
            return false;
        }
    }
}
