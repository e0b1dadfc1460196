/*
 * Lists one customer's gift cards from the IC server's GiftCard table and lets the operator open a
 * card's detail or issue a new card bound to that customer. The constructor stores the user and
 * the customer. Load checks that a customer is given and the console terminal can be reached, then
 * fills the header and calls ShowCards. Each grid row carries its card number in Tag, which
 * dgv_Click uses to enable Detail and btnDetail_Click passes to FrmGiftCardDetail. ShowCards
 * reloads the grid after a detail dialog closes or after a new-card dialog returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// Gift-card management of one customer (from the customer screens): the customer's cards with
    /// their balances, the detail of a card, and a new card issued to this customer.
    /// </summary>
    public partial class GiftCardMgtForCustomer : Form
    {
        private User _CashUser = null;
        private Customer _Customer = null;

        public GiftCardMgtForCustomer(User CashUser, Customer CurCustomer)
        {
            // With no cashier passed in, the application's current user is the one passed to the
            // detail and issue forms.
            _CashUser = CashUser ?? App.CurrentUser;
            _Customer = CurCustomer;
            InitializeComponent();
            Language.Set(this);
        }

        private void GiftCardMgtForCustomer_Load(object sender, EventArgs e)
        {
            // A missing customer gets the same server message. Each failure ends the dialog as
            // Cancel before ShowCards, which reads _Customer.ID and the terminal's connection
            // string.
            if (_Customer == null || App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            lblCustomer.Text = string.Format("{0}  {1}", _Customer.FullName, _Customer.Phone);
            ShowCards();
        }

        private void ShowCards()
        {
            // Each reload starts with Detail disabled, so it stays off until a row is clicked
            // again.
            dgv.Rows.Clear();
            btnDetail.Enabled = false;
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            // If the connection can't be opened, the grid stays empty and no message is shown.
            if (sql.IsConn())
            {
                // Cards with FlagBeDeleted set to 1 are left out, a null flag counts as not
                // deleted, and the newest card comes first.
                sql.CmdText = "select [CardNumber],[GiftCardBalance],[BonusBalance],[CreatedDate],[ExpiryDate],[FlagActive] from [dbo].[GiftCard] where [CustomerID]=@CustomerID and isnull([FlagBeDeleted],0)=0 order by [CreatedDate] desc";
                sql.Param("@CustomerID", _Customer.ID);
                foreach (DataRow r in sql.GetRows())
                {
                    // Amounts get two decimals and dates yyyy-MM-dd, so 25 shows as 25.00. A
                    // DBNull value formats to an empty cell.
                    int i = dgv.Rows.Add(new object[] { r["CardNumber"], string.Format("{0:0.00}", r["GiftCardBalance"]), string.Format("{0:0.00}", r["BonusBalance"]),
                        string.Format("{0:yyyy-MM-dd}", r["CreatedDate"]), string.Format("{0:yyyy-MM-dd}", r["ExpiryDate"]) });
                    // The card number, kept as a string, is what Detail later hands to the detail
                    // form.
                    dgv.Rows[i].Tag = r["CardNumber"].ToString();
                    dgv.Rows[i].Height = 40;
                }
            }
            sql.Dispose();
        }

        private void dgv_Click(object sender, EventArgs e)
        {
            // Clicking where no row is current leaves Detail disabled.
            btnDetail.Enabled = dgv.CurrentRow != null && dgv.CurrentRow.Tag != null;
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            // The selection is checked again so the string cast below always has a Tag.
            if (dgv.CurrentRow == null || dgv.CurrentRow.Tag == null) return;
            FrmGiftCardDetail f = new FrmGiftCardDetail(_CashUser, (string)dgv.CurrentRow.Tag);
            f.ShowDialog();
            f.Dispose();
            // Reloads so the grid shows the card as it is stored once the dialog has closed.
            ShowCards();
        }

        /// <summary>Issues a card as the gift-card management does, with this customer already chosen.</summary>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            // Issuing needs the local terminal's cash drawer flagged and opened. Otherwise only
            // the error is shown.
            if (!(App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening))
            {
                App.POSError(Language.Get("PleaseOpenTheCashDrawerFirst", "Please open the cash drawer first!"));
                return;
            }
            // GiftCardList picks the value, sales amount, expiry and discount. These are copied
            // into NewGiftCard only when the list returns OK.
            GiftCardList Frm = new GiftCardList(false);
            if (Frm.ShowDialog() == DialogResult.OK)
            {
                NewGiftCard f = new NewGiftCard(_CashUser);
                f.SetCustomer(_Customer);
                f.CardValue = Frm.CardValue;
                f.SalesAmount = Frm.SalesAmount;
                f.ExpiryDateName = Frm.ExpiryDateName;
                f.ExpiryDate = Frm.ExpiryDate;
                f.DiscountValue = Frm.DiscountValue;
                // The grid is reloaded only when the new card is confirmed.
                if (f.ShowDialog() == DialogResult.OK)
                    ShowCards();
                f.Dispose();
            }
            Frm.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
