using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// <b>功能：</b>礼品卡明细。One card from the console: its values and balance and its transactions,
    /// with a top-up (GiftCardList then FrmRecharge), switching the card active or inactive and a new
    /// password.
    /// </summary>
    public partial class FrmGiftCardDetail : Form
    {
        private User _CashUser = null;
        private string _CardNumber = string.Empty;
        private DataRow _Card = null;

        public FrmGiftCardDetail(User CashUser, string CardNumber)
        {
            _CashUser = CashUser ?? App.CurrentUser;
            _CardNumber = CardNumber;
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmGiftCardDetail_Load(object sender, EventArgs e)
        {
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            ShowData();
        }

        private void ShowData()
        {
            lblCardNumber.Text = string.Format("{0}: {1}", Language.Get("CardNumber", "Card Number"), _CardNumber);
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (!sql.IsConn())
            {
                sql.Dispose();
                return;
            }
            sql.CmdText = "spGet_GiftCardInfo";
            sql.Param("@CardNumber", _CardNumber, 100);
            DataTable card = sql.GetTable();
            sql.Dispose();
            _Card = card != null && card.Rows.Count > 0 ? card.Rows[0] : null;
            btnRecharge.Enabled = btnActive.Enabled = btnPassword.Enabled = _Card != null;
            if (_Card == null) return;

            // 1 January 2500 marks a card with no expiry.
            DateTime expiry = _Card["ExpiryDate"] == DBNull.Value ? new DateTime(2500, 1, 1) : Convert.ToDateTime(_Card["ExpiryDate"]);
            bool active = Convert.ToBoolean(_Card["FlagActive"]);
            lblInfo.Text = string.Format("{0}: {1}    {2}: {3:0.00}    {4}: {5:0.00}\r\n{6}: {7:0.00}    {8}: {9:0.00}\r\n{10}: {11}    {12}: {13}\r\n{14}: {15} {16}\r\n{17}",
                Language.Get("Type", "Type"), _Card["GiftCardTypeName"],
                Language.Get("CardValue", "Card Value"), ToDecimal(_Card["CardValue"]),
                Language.Get("SalesAmount", "Amount"), ToDecimal(_Card["SalesAmount"]),
                Language.Get("Balance", "Balance"), ToDecimal(_Card["GiftCardBalance"]),
                Language.Get("BonusBalance", "Bonus"), ToDecimal(_Card["BonusBalance"]),
                Language.Get("ExpiryDate", "ExpiryDate"), expiry == new DateTime(2500, 1, 1) ? "N/A" : expiry.ToLongDateString(),
                Language.Get("Status", "Status"), active ? Language.Get("Active", "Active") : Language.Get("Inactive", "Inactive"),
                Language.Get("Customer", "Customer"), _Card["FirstName"], _Card["LastName"],
                _Card["Description"]);
            btnActive.Text = active ? Language.Get("Deactivate", "Deactivate") : Language.Get("Activate", "Activate");

            sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            DataTable trans = null;
            if (sql.IsConn())
            {
                sql.CmdText = "SELECT [TransactionDate],[GiftCardTransactionTypeID],[Amount],[Description] FROM [dbo].[GiftCardTransaction] WHERE [GiftCardID] = @GiftCardID ORDER BY [TransactionDate] DESC";
                sql.Param("@GiftCardID", GiftCardID);
                trans = sql.GetTable();
            }
            sql.Dispose();
            dgv.Rows.Clear();
            if (trans == null) return;
            foreach (DataRow r in trans.Rows)
            {
                int type = r["GiftCardTransactionTypeID"] == DBNull.Value ? 0 : Convert.ToInt32(r["GiftCardTransactionTypeID"]);
                dgv.Rows.Add(r["TransactionDate"] == DBNull.Value ? string.Empty : Convert.ToDateTime(r["TransactionDate"]).ToString("yyyy-MM-dd HH:mm"),
                    TypeName(type), ToDecimal(r["Amount"]).ToString("0.00"), r["Description"].ToString());
            }
        }

        private int GiftCardID
        {
            get { return Convert.ToInt32(_Card["GiftCardID"]); }
        }

        private static decimal ToDecimal(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        }

        /// <summary>The transaction types of GiftCardTransaction.</summary>
        private static string TypeName(int type)
        {
            string[] names = { "", "Consume", "Sold", "Recharge", "Refund", "Transfer Out", "Transfer In", "Changed", "Deleted" };
            string name = type > 0 && type < names.Length ? names[type] : type.ToString();
            return Language.Get("GiftCardTransactionType." + type, name);
        }

        /// <summary>A top-up takes money, so the register must be open as for a new card.</summary>
        private void btnRecharge_Click(object sender, EventArgs e)
        {
            if (!(App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening))
            {
                App.POSError(Language.Get("PleaseOpenTheCashDrawerFirst", "Please open the cash drawer first!"));
                return;
            }
            GiftCardList list = new GiftCardList(true);
            if (list.ShowDialog() == DialogResult.OK)
            {
                SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                DataTable datas = null;
                if (sql.IsConn())
                {
                    sql.CmdText = "spGet_AllGiftCard";
                    datas = sql.GetTable();
                }
                sql.Dispose();

                BELVANIA.GiftCard.FrmRecharge f = new BELVANIA.GiftCard.FrmRecharge(_CashUser);
                f.GiftCardID = GiftCardID;
                f.CardTypeID = Convert.ToInt32(string.Format("0{0}", _Card["GiftCardTypeID"]));
                f.CardNumber = _CardNumber;
                f.CardValue = list.CardValue;
                f.SalesAmount = list.SalesAmount;
                f.Balance = ToDecimal(_Card["GiftCardBalance"]);
                f.ExpiryDate = list.ExpiryDate;
                f.ExpiryDateName = list.ExpiryDateName;
                f.DiscountValue = list.DiscountValue;
                f.DiscountID = list.DiscountValue != null ? list.DiscountValue.Id : 0;
                f.CustomerID = _Card["CustomerID"] == DBNull.Value ? Guid.Empty : (Guid)_Card["CustomerID"];
                f.Datas = datas;
                if (f.ShowDialog() == DialogResult.OK)
                    ShowData();
                f.Dispose();
            }
            list.Dispose();
        }

        private void btnActive_Click(object sender, EventArgs e)
        {
            string err;
            if (!BELVANIA.Business.GiftCard.Function.SetActive(GiftCardID, _CashUser.Id, btnActive.Text, out err))
                App.POSError(err);
            ShowData();
        }

        private void btnPassword_Click(object sender, EventArgs e)
        {
            BELVANIA.GiftCard.FrmPwd frm = new BELVANIA.GiftCard.FrmPwd();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string err;
                if (!BELVANIA.Business.GiftCard.Function.ChangePassword(GiftCardID, _CashUser.Id, frm.Pwd, out err))
                    App.POSError(err);
                ShowData();
            }
            frm.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
