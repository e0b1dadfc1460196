/*
 * A refund dialog for a finished sales order: on load it shows the order's summary and
 * settlements, then proposes refunding the full order total as a negative amount split into sales
 * and tax. The refund box, fed by the on-screen keypad, the dollar buttons or the item picker,
 * drives calcRefund and displayRefund through its TextChanged handler. A settlement-type button
 * turns the current amount into one refund settlement and adds it to the running refund totals.
 * Printing and saving then read those totals, and saving posts the refund, settles gift-card
 * balances and can open an audit-log dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using BELVANIA.Business;
using BELVANIA.PrintEnginee;
using BELVANIA.Forms.Controls;
using BELVANIA.Forms.POS;
using static BELVANIA.Business.Terminal;
using BELVANIA.AuditLog;
namespace BELVANIA.Forms
{
    public partial class FrmRefund : Form
    {
        /// <summary>
        /// Rows per page of the settlement grid; the up and down buttons scroll by this many rows.
        /// </summary>
        private const int settlementListPageSize = 6;
        private Button btnDebit;
        private Button btnMaster;
        private Button btnVisa;
        private Button btnCash;
        private Button btnDollar10;
        private Button btnDollar20;
        private Button btnDollar50;
        private Button btnDollar100;
        private Panel pnlNumPad;
        private GroupBox gpRefund;
        private Label label1;
        private Label label3;
        private Label label2;
        private TextBox txtTaxAmount;
        private TextBox txtSalesAmount;
        private GroupBox groupBox1;
        private Button btnExit;
        private Button btnPrintAndSave;
        private Button btnPrint;
        private Label label4;
        private DataGridView dgvSettlements;
        private Label label8;
        private Label label7;
        private Label label5;
        private Label lblTotalAmount;
        private Label lblOrderDate;
        private Label lblOrderShortID;
        private TextBox txtRefundAmount;
        private Label lblPaidAmount;
        private Label lblTotalRefund;
        private Button btnSaveAndExit;
        private Button btnAmex;
        private Label label6;
        private Button btnDown;
        private Button btnUp;
        private DataGridViewTextBoxColumn SettlementType;
        private DataGridViewTextBoxColumn Amount;
        private DataGridViewTextBoxColumn tips;
        private Button btnGift;
        private Button btnRefundItem;
        private SalesOrder _salesOrder = null;
        private NumberKeyPad _numpad = null;
        /// <summary>
        /// Share of the order total that is tax, as a fraction rather than a percent: taxes of 10
        /// on a total of 110 give about 0.0909.
        /// </summary>
        private decimal _taxPercent = 0;

        /// <summary>
        /// Amount being entered now, always zero or negative, with its sales and tax split in the
        /// next two fields.
        /// </summary>
        private decimal _totalAmount = 0;
        private decimal _salesAmount = 0;
        private decimal _taxAmount = 0;

        /// <summary>
        /// Running sums over the settlements added in btnPayButton_Click; print and save use these,
        /// not the entry fields.
        /// </summary>
        private decimal refundTotalAmount = 0;
        private decimal refundSalesAmount = 0;
        private decimal refundTaxAmount = 0;

        private List<Settlement> settlements = new List<Settlement>();

        /// <summary>
        /// One-based paging state for the settlement grid; calcPageCount keeps the page count at
        /// least 1.
        /// </summary>
        private int settlementListPageCount = 1;
        private int settlementListCurrentPageNum = 1;

        /// <summary>
        /// isSaved makes save run once, and isPaid keeps the pay buttons disabled after a
        /// settlement is taken.
        /// </summary>
        private bool isSaved = false;
        private bool isPaid = false;
        private int GiftCardID = 0;

        /// <summary>
        /// Set by the item picker: the refund order built there and the order it was built from;
        /// both stay null until items are picked.
        /// </summary>
        private SalesOrder _RefundOrder = null;
        private SalesOrder _FromOrder = null;

        /// <summary>
        /// The public constructor chains here, so the designer controls exist and Language.Set has
        /// localised them before the order is stored.
        /// </summary>
        private FrmRefund()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public FrmRefund(SalesOrder order)
            : this()
        {
            _salesOrder = order;
        }

        /// <summary>
        /// The order of steps matters: the settlement grid must be bound before paging can count
        /// its rows, and setDefaultRefund must fill _totalAmount before setPayButtonStatus checks
        /// it.
        /// </summary>
        private void FrmRefund_Load(object sender, EventArgs e)
        {
            dgvSettlements.AutoGenerateColumns = false;
            lblTotalRefund.Text = "";
            loadKeypad();
            initSettlementButton();
            displayOrderSummary(_salesOrder);
            loadOrderSettlement(_salesOrder);
            setDefaultRefund(_salesOrder);
            setPayButtonStatus(_totalAmount);

            // Picking items only makes sense when the order has more than one item.
            btnRefundItem.Enabled = _salesOrder.Items.Count > 1;
        }

        private void loadKeypad()
        {
            List<Control> controlList = new List<Control>();
            controlList.Add(txtRefundAmount);
            // The keypad writes only into the refund box, as decimals up to 9 characters.
            _numpad = new NumberKeyPad(controlList);
            pnlNumPad.Controls.Add(_numpad);
            _numpad.TargetControl = txtRefundAmount;
            _numpad.InputType = NumberKeyPad.InputValueType.Decimal;
            _numpad.InputLength = 9;
        }

        private void displayOrderSummary(SalesOrder order)
        {
            lblOrderShortID.Text = order.ShortID;
            lblOrderDate.Text = order.OrderEndDateTime.ToShortDateString();
            lblTotalAmount.Text = order.TotalAmount.ToString("c");
        }

        private void loadOrderSettlement(SalesOrder order)
        {
            // Binding replaces the grid rows, so the page count and arrow states are recomputed
            // right after.
            dgvSettlements.DataSource = new Settlement().GetPreviwCheck(order, App.ConsoleTerminal.TerminalNumber);
            calcPageCount();
            setUpDownButtonStatus();
        }

        private void setDefaultRefund(SalesOrder order)
        {
            // A zero or negative total would make the division meaningless, so the tax share falls
            // back to 0.
            if (order.TotalAmount > 0)
            {
                _taxPercent = order.TotalTaxes / order.TotalAmount;
            }
            else
            {
                _taxPercent = 0;
            }
            // The full order total, rounded to cents and negated, is the default refund.
            calcRefund(-Decimal.Round(order.TotalAmount, 2));

            // Setting the text raises TextChanged, which parses it back and recalculates the split
            // before displayRefund formats the fields.
            txtRefundAmount.Text = _totalAmount.ToString();
            displayRefund();
        }

        private void calcRefund(decimal totalAmount)
        {
            _totalAmount = totalAmount;
            // Example: a total of -110 with a tax share of 10/110 gives sales of -100.00. Tax is
            // taken as the remainder, so sales plus tax always equals the total exactly.
            _salesAmount = Decimal.Round(totalAmount * (1 - _taxPercent), 2); // 這裡被四舍五入為小數點後兩位
            _taxAmount = _totalAmount - _salesAmount; 
        }

        private void displayRefund()
        {
            // All minus signs are stripped and one is put in front, so typed or pasted text always
            // reads as negative. The changed text raises TextChanged again, but that pass yields
            // the same text, so it stops. The caret goes to the end so that keypad input appends.
            txtRefundAmount.Text = "-" + txtRefundAmount.Text.Replace("-", "");
            txtRefundAmount.SelectionStart = txtRefundAmount.Text.Length;
            txtSalesAmount.Text = _salesAmount.ToString();
            txtTaxAmount.Text = _taxAmount.ToString();
        }

        private void initSettlementButton()
        {
            // btnPayButton_Click reads the settlement type back from these tags, so a pay button
            // without a tag cannot take a payment.
            btnCash.Tag = SettlementTypeEnum.Cash;
            btnVisa.Tag = SettlementTypeEnum.Visa;
            btnMaster.Tag = SettlementTypeEnum.MasterCard;
            btnDebit.Tag = SettlementTypeEnum.Debit;
            btnAmex.Tag = SettlementTypeEnum.American;
            btnGift.Tag = SettlementTypeEnum.GiftCard;

            // Each button image is optional: when the file exists, the button shows it stretched
            // in place of its caption. The backslash path is changed to the platform separator
            // before loading.
            string path = String.Format(@"{0}\Image\CheckOutButton\Cash.bmp", Application.StartupPath);
            if (File.Exists(path))
            {
                btnCash.BackgroundImage = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                btnCash.BackgroundImageLayout = ImageLayout.Stretch;
                btnCash.Text = string.Empty;                
            }

            path = String.Format(@"{0}\Image\CheckOutButton\Visa.bmp", Application.StartupPath);
            if (File.Exists(path))
            {
                btnVisa.BackgroundImage = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                btnVisa.BackgroundImageLayout = ImageLayout.Stretch;
                btnVisa.Text = string.Empty;
            }

            path = String.Format(@"{0}\Image\CheckOutButton\Master.bmp", Application.StartupPath);
            if (File.Exists(path))
            {
                btnMaster.BackgroundImage = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                btnMaster.BackgroundImageLayout = ImageLayout.Stretch;
                btnMaster.Text = string.Empty;
            }

            path = String.Format(@"{0}\Image\CheckOutButton\Debit.bmp", Application.StartupPath);
            if (File.Exists(path))
            {
                btnDebit.BackgroundImage = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                btnDebit.BackgroundImageLayout = ImageLayout.Stretch;
                btnDebit.Text = string.Empty;
            }

            path = String.Format(@"{0}\Image\CheckOutButton\Amex.bmp", Application.StartupPath);
            if (File.Exists(path))
            {
                btnAmex.BackgroundImage = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                btnAmex.BackgroundImageLayout = ImageLayout.Stretch;
                btnAmex.Text = string.Empty;
            }

            path = String.Format(@"{0}\Image\CheckOutButton\Gift.bmp", Application.StartupPath);
            if (File.Exists(path))
            {
                btnGift.BackgroundImage = Image.FromFile(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                btnGift.BackgroundImageLayout = ImageLayout.Stretch;
                btnGift.Text = string.Empty;
            }

        }

        private void calcPageCount()
        {
            int rowCount = dgvSettlements.RowCount;
            // Rounds up: 13 rows give 13 / 6 = 2 with a remainder, so 3 pages; 0 rows give 0,
            // raised to 1.
            int pageAddOne = (rowCount % settlementListPageSize == 0) ? 0 : 1;
            settlementListPageCount = (rowCount / settlementListPageSize) + pageAddOne;
            if (settlementListPageCount == 0)
                settlementListPageCount = 1;
        }

        private void setUpDownButtonStatus()
        {
            // On a single page both arrows end disabled, because the current page is both first
            // and last.
            btnDown.Enabled = btnUp.Enabled = true;
            if (settlementListCurrentPageNum == 1) btnUp.Enabled = false;
            if (settlementListCurrentPageNum == settlementListPageCount) btnDown.Enabled = false;
            if (settlementListCurrentPageNum > 1 && settlementListCurrentPageNum < settlementListPageCount) 
                btnDown.Enabled = btnUp.Enabled = true;
            setUpDownButtonImage();
        }

        private void setUpDownButtonImage()
        {
            // Disabled arrows switch to the alternate images so their state is visible.
            btnUp.BackgroundImage = btnUp.Enabled ? BELVANIA.Properties.Resources.ArrowUp : BELVANIA.Properties.Resources.ArrowUp2;
            btnDown.BackgroundImage = btnDown.Enabled ? BELVANIA.Properties.Resources.ArrowDown : BELVANIA.Properties.Resources.ArrowDown2;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            settlementListCurrentPageNum--;
            setUpDownButtonStatus();
            // Scrolls so the page's first row is on top: page 3 starts at row (3 - 1) * 6 = 12.
            dgvSettlements.FirstDisplayedScrollingRowIndex = (settlementListCurrentPageNum - 1) * settlementListPageSize;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            settlementListCurrentPageNum++;
            setUpDownButtonStatus();
            dgvSettlements.FirstDisplayedScrollingRowIndex = (settlementListCurrentPageNum - 1) * settlementListPageSize;
        }

        private void btnDollar100_Click(object sender, EventArgs e)
        {
            // Each preset goes through TextChanged like typed input, so the split and the pay
            // buttons update.
            txtRefundAmount.Text = "-100";
        }

        private void btnDollar50_Click(object sender, EventArgs e)
        {
            txtRefundAmount.Text = "-50";
        }

        private void btnDollar20_Click(object sender, EventArgs e)
        {
            txtRefundAmount.Text = "-20";
        }

        private void btnDollar10_Click(object sender, EventArgs e)
        {
            txtRefundAmount.Text = "-10";
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            print();
        }

        private void print()
        {
            // The totals are written onto the order before cloning so that the clone carries them.
            // The clone then gets this form's settlements for the receipt. Printing does not save.
            _salesOrder.RefundTotalAmount = refundTotalAmount;
            _salesOrder.RefundSalesAmount = refundSalesAmount;
            _salesOrder.RefundTaxAmount = refundTaxAmount;
            var cloneOrder = _salesOrder.Clone();
            cloneOrder.Settlements = settlements;
            printRefundReceipt(cloneOrder);
        }

        private void btnPrintAndSave_Click(object sender, EventArgs e)
        {
            // Nothing is printed or saved until at least one refund settlement has been added.
            if (settlements.Count == 0)
                return;

            print();

            save();
        }

        private void save()
        {
            // The guard makes a second call a no-op, as when Print and Save is followed by Save
            // and Exit.
            if (!isSaved)
            {
                // Customer points tied to the order are removed before the refund is posted.
                new Settlement().RemoveCustomerPointByOrderId(_salesOrder.Id, App.ConsoleTerminal.TerminalNumber);  
                
                App.AppPos.SalesOrderRefund(_salesOrder, _RefundOrder, App.CurrentUser.Id, settlements, refundTotalAmount, refundSalesAmount, refundTaxAmount);

                #region 處理禮筒退款,如果是使用Gift Card儲值的退款作業
                decimal paidByGift = 0;
                // Sums what the original order took by customer card. Each gift-card refund below
                // is split against this amount in order. Example: 30 paid by card and a refund of
                // 50 call Refound with 20 and 30, and the remainder drops to 0; a refund of 10
                // calls it with 0 and 10, leaving 20.
                foreach (Settlement item in _salesOrder.Settlements)
                {
                    if (item.Type == SettlementTypeEnum.CustomerCard)
                    {
                        paidByGift = paidByGift + item.ReceivedAmount;
                    }
                }
                foreach (Settlement item in settlements)
                {
                    if (item.Type == SettlementTypeEnum.GiftCard && item.GiftCardID > 0)
                    {
                        // Received plus change, as a positive value, since refund amounts are
                        // negative.
                        decimal val = Math.Abs(item.ReceivedAmount + item.ChangeAmount);
                        if (val < paidByGift)
                        {
                            BELVANIA.Business.GiftCard.Function.Refound(item.GiftCardID, App.CurrentUser.Id, 0, val,
                                string.Format("{0}*{1}", Language.Get("Refound", "Refound"), item.SalesOrderID));
                            paidByGift = paidByGift - val;
                        }
                        else
                        {
                            BELVANIA.Business.GiftCard.Function.Refound(item.GiftCardID, App.CurrentUser.Id, val - paidByGift, paidByGift,
                                string.Format("{0}*{1}", Language.Get("Refound", "Refound"), item.SalesOrderID));
                            paidByGift = 0;
                        }
                    }
                }
                #endregion
                
                // Reloads the grid so that it shows the settlements just posted.
                loadOrderSettlement(_salesOrder);
                isSaved = true;
                // After saving, the plain exit is disabled; btnExit_Click would in any case report
                // OK once isSaved is set.
                btnExit.Enabled = false;
                // The configuration flag defaults to true, so the audit dialog opens unless the
                // setting turns it off.
                if (AppConfiguration.GetValue("FlagRecordRefundResion", true))
                {
                    BELVANIA.AuditLog.AuditLog au = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.Refund, App.CurrentUser.Id, Language.Get("Refund", "Refund"), _salesOrder.Id, Guid.Empty, refundTotalAmount);
                    au.ShowDialog();
                    au.Dispose();
                }
            }
        }

        private void btnSaveAndExit_Click(object sender, EventArgs e)
        {
            save();
            // OK is returned even when save did nothing because it had already run.
            this.DialogResult = DialogResult.OK;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = (isSaved) ? DialogResult.OK : DialogResult.Cancel;
        }

        private void printRefundReceipt(SalesOrder order)
        {
            PrinterMapping checkoutPrinter = App.GetCheckOutPrinter();

            App.PrintEnginee.PrintByRefund(order, checkoutPrinter);
        }

        private void setPayButtonStatus(decimal totalRefundAmount)
        {
            // Pay buttons stay off when the order's total paid plus this refund goes below zero,
            // for example 50 paid with -60 entered, and for good once a payment is taken.
            if (_salesOrder.TotalPaid + totalRefundAmount < 0 || isPaid)
                btnCash.Enabled = btnMaster.Enabled = btnDebit.Enabled = btnVisa.Enabled = btnAmex.Enabled = btnGift.Enabled = false;
            else
                btnCash.Enabled = btnMaster.Enabled = btnDebit.Enabled = btnVisa.Enabled = btnAmex.Enabled = btnGift.Enabled = true;
        }

        private void txtRefundAmount_TextChanged(object sender, EventArgs e)
        {
            getUserInputRefundValue();
            // The parsed text is taken as the total and split again, so the amount entered is the
            // amount refunded.
            calcRefund(_totalAmount); // 輸入多少則要退多少錢回去
            displayRefund();
            setPayButtonStatus(_totalAmount);
        }

        private void getUserInputRefundValue()
        {
            string userInput = txtRefundAmount.Text.Trim();
            if (userInput == String.Empty) _totalAmount = 0;
            else
            {
                // A trailing point, such as "12.", gets a 0 so that it parses as 12.0 while the
                // keypad is still typing.
                if (userInput.LastIndexOf(".") == userInput.Length - 1)
                    userInput += "0";

                // TryParse writes straight into _totalAmount; a failed parse sets it to 0, which
                // btnPayButton_Click refuses.
                if (!decimal.TryParse(userInput, out _totalAmount))
                {
                    _totalAmount = 0;
                }
                // 負0等於正0, 所以要判斷
                else if (_totalAmount >= 0) _totalAmount *= -1;
            }
        }

        private void btnPayButton_Click(object sender, EventArgs e)
        {
            // A zero amount is ignored, as is any amount that, with the refunds already taken,
            // would bring the total paid below zero.
            if (_totalAmount != 0 && _salesOrder.TotalPaid + refundTotalAmount + _totalAmount >= 0)
            {
                Button btn = sender as Button;
                SettlementTypeEnum type = (SettlementTypeEnum)btn.Tag;
                Settlement settlement = App.AppPos.MakeSettlement((Int32)type, _salesOrder, _totalAmount, _totalAmount);
                // A gift card chosen in btnGift_Click is attached once, then cleared so later
                // settlements don't carry it.
                settlement.GiftCardID = GiftCardID;
                GiftCardID = 0;
                settlement.FlagRefund = true;
                settlements.Add(settlement);
                // The amounts from the current entry are added to the running totals that print
                // and save use.
                refundTotalAmount += _totalAmount;
                refundSalesAmount += _salesAmount;
                refundTaxAmount += _taxAmount;
                lblTotalRefund.Text = refundTotalAmount.ToString();
                btnPrintAndSave.Enabled = btnPrint.Enabled = btnSaveAndExit.Enabled = true;

                isPaid = true;
                // Disabling the buttons with isPaid set means setPayButtonStatus keeps them off on
                // later edits, so no further settlement is taken this way.
                btnCash.Enabled = btnMaster.Enabled = btnDebit.Enabled = btnVisa.Enabled = btnAmex.Enabled = btnGift.Enabled = false;
            }
        }

        private void btnAmex_Click(object sender, EventArgs e)
        {
            // Amex has its own handler but takes payment through the shared path.
            btnPayButton_Click(sender, e);
        }

        private void btnGift_Click(object sender, EventArgs e)
        {
            Dictionary<int, decimal> dicAR = new Dictionary<int, decimal>();
            // The dialog gets the picked refund order, which is null if no items were picked, and
            // an empty dictionary. Cancel aborts with no payment.
            FormGiftCard frm = new FormGiftCard(_RefundOrder, dicAR);
            DialogResult r = frm.ShowDialog();
            if (r == DialogResult.Cancel)
            {
                frm.Dispose();
                return;
            }
            GiftCardID = frm.GiftCardID;
            frm.Dispose();

            btnPayButton_Click(sender, e);
        }

        private void btnRefundItem_Click(object sender, EventArgs e)
        {
            FrmRefundItem frm = null;

            // The first pick starts from the original order; later picks reopen the previous pair
            // so the selection can be edited.
            if (_RefundOrder == null)
            {
                frm = new FrmRefundItem(_salesOrder);
            }
            else
            {
                frm = new FrmRefundItem(_FromOrder, _RefundOrder);
            }

            if (frm.ShowDialog() == DialogResult.OK)
            {
                _RefundOrder = frm.RefundSalesOrder;
                _FromOrder = frm.PaySalesOrder;

                // The refunded items' total received, less the rounding amount, goes into the box;
                // TextChanged then negates it and recalculates the split.
                txtRefundAmount.Text = Convert.ToDouble(_RefundOrder.ShowTotalReceived - _RefundOrder.RoundAmount).ToString();
            }
        }
    }
}
