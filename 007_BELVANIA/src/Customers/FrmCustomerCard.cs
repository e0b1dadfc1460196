/*
 * Looks up one member in the console database by card number and shows the result as label/value
 * rows. A lookup starts either from the card reader's change event or from the Query button, and
 * both paths go through ShowCard. Each lookup first clears the grid and the message, then opens
 * its own SqlServer connection and disposes it at the end. The on-screen keyboard types into
 * whichever control last got focus, starting with the reader.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Customers
{
    /// <summary>
    /// Member card lookup of the food-court screen: a swiped or typed card number shows the
    /// member's name, phone, level, available points and gift-card balance.
    /// </summary>
    public partial class FrmCustomerCard : Form
    {
        public FrmCustomerCard()
        {
            InitializeComponent();
            Language.Set(this);
            // A swipe starts the lookup without pressing Query.
            CardNumberReader.Value_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_CardReader_Changed);
            CardNumberReader.Enter += new EventHandler(tBox_Enter);
        }

        private void FrmCustomerCard_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            // The keyboard target is set here so typing works before the reader ever raises Enter.
            keyboardCashinOut1.TargetControl = CardNumberReader;
            CardNumberReader.Focus();
        }

        private void tBox_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        private void CardNumberReader_CardReader_Changed(string CardNumber)
        {
            ShowCard(CardNumber);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            ShowCard(CardNumberReader.Text);
        }

        private void ShowCard(string CardNumber)
        {
            dgvCustomer.Rows.Clear();
            lblErrMsg.Text = string.Empty;
            // Clearing comes first, so a blank number leaves an empty grid and no message.
            if (CardNumber.Trim().Length == 0) return;
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                lblErrMsg.Text = Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !");
                return;
            }
            SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
            // If the connection cannot open, nothing is shown and no message appears.
            if (sql.IsConn())
            {
                // The card is the member card number or a gift card of the member.
                sql.CmdText = "select top 1 c.[FirstName],c.[LastName],c.[Phone],c.[Mobile],l.[MembershipLevelName],isnull(p.[AvailablePoints],0) as [AvailablePoints],"
                    + "(select isnull(sum(g.[GiftCardBalance]),0) from [dbo].[GiftCard] g where g.[CustomerID]=c.[ID] and isnull(g.[FlagBeDeleted],0)=0) as [GiftCardBalance]"
                    + " from [dbo].[Customer] c left join [dbo].[MembershipLevel] l on l.[MembershipLevel]=c.[MembershipLevel]"
                    + " left join [dbo].[CustomerPoints] p on p.[CustomerID]=c.[ID]"
                    + " where isnull(c.[FlagBeDeleted],0)=0 and (c.[CardNumber]=@CardNumber or c.[ID] in (select g.[CustomerID] from [dbo].[GiftCard] g where g.[CardNumber]=@CardNumber and isnull(g.[FlagBeDeleted],0)=0))";
                // One parameter, limited to 50 characters, fills both places it is used: the
                // member card and the gift card.
                sql.Param("@CardNumber", CardNumber.Trim(), 50);
                DataRow[] rows = sql.GetRows();
                if (rows.Length == 0)
                {
                    lblErrMsg.Text = Language.Get("CardNotFound", "The card is not found!");
                }
                else
                {
                    DataRow r = rows[0];
                    // Trim drops the joining space when one name part is empty, for example "Ann "
                    // becomes "Ann".
                    dgvCustomer.Rows.Add(new object[] { Language.Get("Customer", "Customer"), string.Format("{0} {1}", r["FirstName"], r["LastName"]).Trim() });
                    // A null Mobile formats to an empty string, so Phone is shown instead.
                    dgvCustomer.Rows.Add(new object[] { Language.Get("Phone", "Phone"), string.Format("{0}", r["Mobile"]).Length > 0 ? r["Mobile"] : r["Phone"] });
                    dgvCustomer.Rows.Add(new object[] { Language.Get("MembershipLevel", "Level"), r["MembershipLevelName"] });
                    // The isnull in the query gives 0 when the member has no points row.
                    dgvCustomer.Rows.Add(new object[] { Language.Get("AvailablePoints", "Points"), r["AvailablePoints"] });
                    // The balance is shown with two decimals, for example 12.5 becomes "12.50".
                    dgvCustomer.Rows.Add(new object[] { Language.Get("GiftCardBalance", "Balance"), string.Format("{0:0.00}", r["GiftCardBalance"]) });
                }
            }
            sql.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The reader is stopped before the Cancel result closes the form.
            CardNumberReader.Stop();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
