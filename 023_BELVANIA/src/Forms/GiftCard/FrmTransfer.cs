/*
 * Moves balance between two gift cards chosen from a table the caller supplies. Typing a card
 * number finds its row by CardNumber, shows its GiftCardBalance and stores the row in that text
 * box's Tag. Both lookups then rerun the amount check. That check previews both new balances and
 * enables Transfer only for a positive amount no larger than the source balance. After
 * confirmation, Function.TransferBalance receives both GiftCardID values, and on success the form
 * closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business.GiftCard;
using System.Linq;

namespace BELVANIA.Forms.GiftCard
{
    public partial class FrmTransfer : Form
    {
        /// <summary>
        /// The lookups filter on CardNumber and read GiftCardBalance and GiftCardID, so the table
        /// passed in needs those columns.
        /// </summary>
        private DataTable _Datas = new DataTable();

        public FrmTransfer()
        {
            InitializeComponent();
            Language.Set(this);
        }
        /// <summary>
        /// Chained to the default constructor so controls and language text are set before the
        /// table is stored.
        /// </summary>
        public FrmTransfer(DataTable Datas):this()
        {
            _Datas = Datas;             
        }

        private void FrmTransfer_Load(object sender, EventArgs e)
        {
            
        }

        private void tFromCardNumber_TextChanged(object sender, EventArgs e)
        {
            string scardsn = tFromCardNumber.Text.Trim();
            // Apostrophes are doubled so that a card number containing one stays a valid filter
            // literal; only the first matching row is used.
            DataRow[] drr = _Datas.Select(string.Format("CardNumber='{0}'",scardsn.Replace("'", "''")));
            if (drr.Length > 0)
            {
                tFromCurrentBalance.Text = drr[0]["GiftCardBalance"].ToString();
                tFromNewBalance.Text = drr[0]["GiftCardBalance"].ToString();
                // btnTransfer_Click reads the row from Tag; it is null while no card matches.
                tFromCardNumber.Tag = drr[0];
            }
            else
            {
                tFromCardNumber.Tag = null;
                tFromCurrentBalance.Text = string.Empty;
                tFromNewBalance.Text = string.Empty;
            }
            // Rechecks the amount so the button state and previews follow the newly selected card.
            tFromTransferAmount_TextChanged(sender, e);
            
        }

        private void tToCardNumber_TextChanged(object sender, EventArgs e)
        {
            string scardsn = tToCardNumber.Text.Trim();
            DataRow[] drr = _Datas.Select(string.Format("CardNumber='{0}'", scardsn.Replace("'", "''")));
            if (drr.Length > 0)
            {
                tToCurrentBalance.Text = drr[0]["GiftCardBalance"].ToString();
                tToNewBalance.Text = drr[0]["GiftCardBalance"].ToString();
                tToCardNumber.Tag = drr[0];
            }
            else
            {
                tToCardNumber.Tag = null;
                tToCurrentBalance.Text = string.Empty;
                tToNewBalance.Text = string.Empty;
            }
            tFromTransferAmount_TextChanged(sender, e);
        }

        /// <summary>
        /// Example: source balance 50, destination 10, amount 20 gives new balances 30 and 30. An
        /// amount of 60 turns the box red and disables Transfer. An empty or non-numeric value,
        /// including a blank balance when no card matched, falls into the catch block.
        /// </summary>
        private void tFromTransferAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                tFromTransferAmount.BackColor = Color.Empty;
                decimal dbalance = Convert.ToDecimal(tFromTransferAmount.Text);
                if (dbalance > 0)
                {
                    decimal dfc = Convert.ToDecimal(tFromCurrentBalance.Text);
                    if (dbalance > dfc)
                    {
                        btnTransfer.Enabled = false;
                        tFromTransferAmount.BackColor = Color.Red;
                        return;
                    }
                    decimal dtc = Convert.ToDecimal(tToCurrentBalance.Text);
                    tFromNewBalance.Text = (dfc - dbalance).ToString();
                    tToNewBalance.Text = (dtc + dbalance).ToString();
                    btnTransfer.Enabled = true;
                }
                else
                {
                    // For zero or a negative amount, only the destination's new balance is reset;
                    // the source preview keeps its last value.
                    btnTransfer.Enabled = false;
                    tToNewBalance.Text = tToCurrentBalance.Text;
                }
            }
            catch
            {
                btnTransfer.Enabled = false;
                tToNewBalance.Text = tToCurrentBalance.Text;
            }
        }

        private void btnTransfer_Click(object sender, EventArgs e)
        {
            string serr;
            // Nothing happens unless the user answers Yes.
            if (DialogResult.Yes == MessageBox.Show(Language.Get("Areyousuretotransferthebalance","Are you sure to transfer the balance?"), "Transfer balance", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                // These are the rows stored in Tag by the card number handlers.
                DataRow drf = tFromCardNumber.Tag as DataRow;
                DataRow drt = tToCardNumber.Tag as  DataRow;
                if (
                    Function.TransferBalance(
                        Convert.ToInt32(drf["GiftCardID"]),
                        Convert.ToInt32(drt["GiftCardID"]),
                        Convert.ToDecimal(tFromTransferAmount.Text),
                        App.CurrentUser.Id, out serr))
                {
                    // Setting DialogResult closes a modally shown form and returns OK to the
                    // caller.
                    DialogResult = DialogResult.OK;
                } 
                else
                {
                    // On failure, the form stays open and shows the error text returned by
                    // TransferBalance.
                    MessageBox.Show(Language.Get("TransferBalanceFail", "Transfer Balance Fail...Error:"+serr));
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


    }
}
