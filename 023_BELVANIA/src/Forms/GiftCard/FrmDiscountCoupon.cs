/*
 * Lists the discounts flagged FlagIsGiftCard=1 in a drop-down list. On OK it issues a type-1
 * coupon tied to the chosen DiscountID through Function.AddGiftCard, with value and price both 0.
 * It closes only when AddGiftCard returns a positive result; otherwise it shows a failure message
 * and stays open.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business.GiftCard;
using BELVANIA.Data;

namespace BELVANIA.Forms.GiftCard
{
    /// <summary>Issues a discount coupon (gift-card type 1): card number, password, one of the gift-card discounts and a note.</summary>
    public class FrmDiscountCoupon : DetailDialog
    {
        private readonly TextBox txtCardNumber = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly ComboBox cmbDiscount = new ComboBox();
        private readonly TextBox txtDescription = new TextBox();

        public FrmDiscountCoupon()
        {
            this.Name = "FrmDiscountCoupon";
            this.Text = Language.Get("DiscountCoupon", "Discount Coupon");
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            // DropDownList allows no typed text, so the choice is always one of the bound rows and
            // SelectedValue is that row's DiscountID.
            cmbDiscount.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDiscount.DisplayMember = "DiscountName";
            cmbDiscount.ValueMember = "DiscountID";
            // When no gift-card discount exists the list is empty, and SelectedValue stays null.
            cmbDiscount.DataSource = sql.GetTable("select DiscountID,DiscountName from dbo.Discount where FlagIsGiftCard=1");
            AddField("txtCardNumber", Language.Get("CardNumber", "Card Number"), txtCardNumber);
            AddField("txtPassword", Language.Get("Password", "Password"), txtPassword);
            AddField("cmbDiscount", Language.Get("Discount", "Discount"), cmbDiscount);
            AddField("txtDescription", Language.Get("Description", "Description"), txtDescription);
        }

        protected override bool Accept()
        {
            // A missing discount is reported with the same card-number prompt as a missing card
            // number.
            if (txtCardNumber.Text.Trim().Length == 0 || cmbDiscount.SelectedValue == null)
            {
                App.Info(Language.Get("PleaseInputTheCardNumber", "Please input the card number."));
                return false;
            }
            // Type 1 is passed with the chosen discount, value and price 0, an empty Guid and the
            // current time. The password is passed untrimmed.
            if (Function.AddGiftCard(txtCardNumber.Text.Trim(), txtPassword.Text, App.CurrentUser.Id, Guid.Empty, Convert.ToInt32(cmbDiscount.SelectedValue), 1, DateTime.Now, 0, 0, txtDescription.Text.Trim()) > 0)
                return true;
            App.Info(Language.Get("Failure", "Failure"));
            return false;
        }
    }
}
