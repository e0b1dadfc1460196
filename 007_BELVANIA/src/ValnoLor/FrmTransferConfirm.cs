/*
 * Confirms and carries out a balance transfer between two gift cards at a POS terminal. On load it
 * reads customer and card-product tables and the full gift-card list from the console terminal's
 * database, then wires the two card readers and the amount box to handlers. Each card read looks
 * up that card's row, refuses cards with product rows or incompatible card types, and refreshes
 * the balance boxes. Amount changes recompute both new balances and are the only place that
 * enables Transfer. Transfer asks for confirmation, calls the business transfer, then prints a
 * receipt and may send SMS notices before closing with OK.
 */
#region using

using BELVANIA.Business;
using BELVANIA.Business.GiftCard;
using BELVANIA.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion using

namespace BELVANIA.ValnoLor
{
    public partial class FrmTransferConfirm : Form
    {
        #region Constructor

        #region FrmTransferConfirm - 1st Constructor

        /// <summary>
        /// Starts with no cards chosen: both readers are empty, the on-screen keyboard types into
        /// the source reader, and Transfer stays disabled until both cards and a valid amount are
        /// set.
        /// </summary>
        public FrmTransferConfirm(User DoUser, System.Data.DataTable Datas)
        {
            _DoUser = DoUser;
            InitializeComponent();
            // Must follow InitializeComponent, since the controls whose text is localized do not
            // exist before it.
            Language.Set(this);
            btnTransfer.Enabled = false;
            // The keyboard needs a target before any Enter event fires; later Enter events
            // retarget it through CardNumberReader_Enter.
            keyboardCashinOut1.TargetControl = CardNumberReader_Form;
            CardNumberReader_Form.Focus();
        }

        #endregion FrmTransferConfirm - 1st Constructor

        #region FrmTransferConfirm - 2nd Constructor

        /// <summary>
        /// Opens with both cards already chosen; the two rows' card types seed the compatibility
        /// checks used by later card reads.
        /// </summary>
        public FrmTransferConfirm(System.Data.DataTable Datas, System.Data.DataRow FromDataRow, System.Data.DataRow ToDataRow, User DoUser)
        {
            _ToDataRow = ToDataRow;
            _FromDataRow = FromDataRow;
            if (_ToDataRow!=null) ToGiftCardType = Convert.ToInt32(_ToDataRow["GiftCardTypeID"]);
            if (_FromDataRow!=null) FromGiftCardType= Convert.ToInt32(_FromDataRow["GiftCardTypeID"]);

            _DoUser = DoUser;
            InitializeComponent();
            Language.Set(this);
            btnTransfer.Enabled = false;
            CardNumberReader_Form.Text = _FromDataRow["CardNumber"].ToString();
            CardNumberReader_To.Text = _ToDataRow["CardNumber"].ToString();

            tFromCurrentBalance.Text = _FromDataRow["GiftCardBalance"].ToString();
            tToCurrentBalance.Text = _ToDataRow["GiftCardBalance"].ToString();

            // Proposes moving the whole source balance, e.g. a source balance of 80 fills the
            // amount box with 80.
            tTransferAmount.Text = _FromDataRow["GiftCardBalance"].ToString();
            keyboardCashinOut1.TargetControl = tTransferAmount;
            // Called directly because the amount box's TextChanged handler is attached only in
            // Load, so setting the text above did not recompute the new balances or the Transfer
            // button.
            tTransferBalance_TextChanged(null,null);
        }

        #endregion FrmTransferConfirm - 2nd Constructor

        #endregion Constructor
        #region Parameters
        /// <summary>
        /// The operator recorded on the transfer and on the printed receipt's sales order.
        /// </summary>
        User _DoUser = null;


        /// <summary>
        /// Every gift card returned by spGet_AllGiftCard; both card handlers search it by card
        /// number.
        /// </summary>
        System.Data.DataTable _Datas = null;
        System.Data.DataRow _FromDataRow = null;
        System.Data.DataRow _ToDataRow = null;
        /// <summary>
        /// Card type of the current source card; 0 means no source card has set one yet, which the
        /// target handler treats as compatible with any type.
        /// </summary>
        int FromGiftCardType = 0;
        /// <summary>
        /// Card type of the current target card; 0 likewise lets any source type pass.
        /// </summary>
        int ToGiftCardType = 0;

        /// <summary>
        /// Last number handled by the source reader, used to drop repeated reads; the target
        /// handler clears it.
        /// </summary>
        string CardNumberReader = string.Empty;
        /// <summary>
        /// Last number handled by the target reader; the source handler clears it.
        /// </summary>
        string CardNumberReaderTo = string.Empty;
        #endregion Parameters
        #region Event

        #region FrmTransferConfirm_Load

        /// <summary>
        /// Load order matters: InitCoumters fills dtItems before any card lookup uses it, and the
        /// card handlers are attached only after _Datas is loaded.
        /// </summary>
        private void FrmTransferConfirm_Load(object sender, EventArgs e)
        {
            InitCoumters();
            SqlServer cmd = new SqlServer(App.ConsoleTerminal.ConnectionString);
            // Without a connection no handlers are attached, so card reads and amount edits do not
            // update the form and Transfer stays disabled.
            if (!cmd.IsConn())
            {
                cmd.Dispose();
            }
            else
            {
                cmd.CmdText = "spGet_AllGiftCard";
                _Datas = cmd.GetTable();
                cmd.Dispose();

                CardNumberReader_Form.Value_Changed += new CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_Form_TextChanged);
                CardNumberReader_To.Value_Changed += new CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_To_TextChanged);
                this.tTransferAmount.TextChanged += new EventHandler(tTransferBalance_TextChanged);
                CardNumberReader_Form.Enter += new EventHandler(CardNumberReader_Enter);
                CardNumberReader_To.Enter += new EventHandler(CardNumberReader_Enter);
                tTransferAmount.Enter += new EventHandler(CardNumberReader_Enter);
            }
        } 

        #endregion FrmTransferConfirm_Load

        #region CardNumberReader_Enter

        /// <summary>
        /// Whichever of the two readers or the amount box gains focus becomes where the on-screen
        /// keyboard types.
        /// </summary>
        private void CardNumberReader_Enter(object sender, EventArgs e)
        { keyboardCashinOut1.TargetControl = (System.Windows.Forms.Control)sender; } 

        #endregion CardNumberReader_Enter

        #region btnClose_Click

        // Close this dialog without any action
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Both readers are stopped and disposed before closing; the OK paths in btnOK_Click do
            // the same.
            CardNumberReader_Form.Stop();
            CardNumberReader_Form.Dispose();
            CardNumberReader_To.Stop();
            CardNumberReader_To.Dispose();
            // Setting DialogResult on a modally shown form closes it and returns Cancel to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        } 

        #endregion btnClose_Click

        #region btnOK_Click

        /// <summary>
        /// Reads the current box values, asks for confirmation, then transfers; if the transfer
        /// succeeds the dialog closes with OK even when printing or messaging fails.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {
                // Every Convert.ToDecimal below throws on non-numeric box text; the catch then
                // shows a message, logs it and returns before any confirmation is asked.
                sb.AppendFormat("{0}: {1}",  Language.Get("FromCard", "From Card"), BELVANIA.Business.GiftCard.Function.Format(CardNumberReader_Form.Text));
                sb.AppendLine();
                sb.AppendFormat("{0}: {1:c2}", Language.Get("CurrentBalance", "Current Balance"), Convert.ToDecimal(tFromCurrentBalance.Text));
                sb.AppendLine();
                sb.AppendFormat("{0}: {1:c2}", Language.Get("NewBalance", "New Balance"), Convert.ToDecimal(tFromNewBalance.Text));
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendFormat("{0}: {1:c2}", Language.Get("TransferBalance", "Transfer Balance"), Convert.ToDecimal(tTransferAmount.Text));
                sb.AppendLine();   
                sb.AppendLine();
                sb.AppendFormat("{0}: {1}",  Language.Get("ToCard", "To Card"), BELVANIA.Business.GiftCard.Function.Format(CardNumberReader_To.Text));
                sb.AppendLine();
                sb.AppendFormat("{0}: {1:c2}", Language.Get("CurrentBalance", "Current Balance"), Convert.ToDecimal(tToCurrentBalance.Text));
                sb.AppendLine();
                sb.AppendFormat("{0}: {1:c2}", Language.Get("NewBalance", "New Balance"), Convert.ToDecimal(tToNewBalance.Text));
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendFormat(Language.Get("Areyousuretotransferthebalance", "Are you sure to transfer the balance?"));
                sb.AppendLine();
                
            }
            catch (Exception ex)
            {
                LblMsg.Text = Language.Get("TransferBalanceFail", "Transfer Balance Fail...Input string is error!");
                Business.Utility.WriteErrorLog(ex.Message, "TransferBalanceFail.Input.Error");
                return;
            }

            // Nothing is transferred unless the operator confirms the summary built above.
            if (App.POSConfirm(sb.ToString(), 120))
            {
                string ErrMessage;
                // The amount is taken from the amount box again at this point, and the database
                // IDs come from the two selected rows.
                if (Function.TransferBalance(Convert.ToInt32(_FromDataRow["GiftCardID"]), Convert.ToInt32(_ToDataRow["GiftCardID"]), Convert.ToDecimal(tTransferAmount.Text), _DoUser.Id, out ErrMessage))
                {
                    // Failures in printing or messaging are only shown in LblMsg and logged. The
                    // dialog still closes with OK.
                    try
                    {
                        // With no checkout printer the dialog closes with OK at once, so neither
                        // the receipt nor any SMS is sent.
                        PrintEnginee.PrinterMapping pm = App.GetCheckOutPrinter();
                        if(pm==null)
                        {
                            CardNumberReader_Form.Stop();
                            CardNumberReader_Form.Dispose();
                            CardNumberReader_To.Stop();
                            CardNumberReader_To.Dispose();
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            return;
                        }
                        List<string> headText = new List<string>();
                        headText.Add(AppConfiguration.GetValue("GiftCardReceiptHeaderName", "Gift Card Receipt"));
                        headText.Add(string.Format("{0}: {1}",  Language.Get("FromCard", "From Card"), BELVANIA.Business.GiftCard.Function.Format(CardNumberReader_Form.Text)));
                        headText.Add(string.Format("{0}: {1:c2}", Language.Get("CurrentBalance", "Current Balance"), Convert.ToDecimal(tFromCurrentBalance.Text)));
                        headText.Add(string.Format("{0}: {1:c2}", Language.Get("NewBalance", "New Balance"), Convert.ToDecimal(tFromNewBalance.Text)));
                        headText.Add("");
                        headText.Add(string.Format("{0}: {1:c2}", Language.Get("TransferBalance", "Transfer Balance"), Convert.ToDecimal(tTransferAmount.Text)));
                        headText.Add("");
                        headText.Add(string.Format("{0}: {1}",  Language.Get("ToCard", "To Card"), BELVANIA.Business.GiftCard.Function.Format(CardNumberReader_To.Text)));
                        headText.Add(string.Format("{0}: {1:c2}", Language.Get("CurrentBalance", "Current Balance"), Convert.ToDecimal(tToCurrentBalance.Text)));
                        headText.Add(string.Format("{0}: {1:c2}", Language.Get("NewBalance", "New Balance"), Convert.ToDecimal(tToNewBalance.Text)));
                        
                        // A sales order is built only to carry store, operator, terminal and time
                        // information to the print engine for this receipt.
                        SalesOrder so = new SalesOrder().NewSalesOrder("000");
                        so.StoreID = App.CurrentStore.Id;
                        so.ActionUserID = _DoUser.Id;
                        so.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        // A receipt time more than a day old is replaced with now, e.g. one set
                        // two days ago prints as the current time.
                        if (so.ReceiptDateTime < DateTime.Now.AddDays(-1))
                        {
                            so.ReceiptDateTime = DateTime.Now;
                        }

                        App.PrintEnginee.PrintByDataList(headText, pm, so);
                        if (App.WebService_Register.FlagSms)
                        {
                            Customer custTo = null;
                            Customer custFrom = null;
                            try
                            {
                                // A failed customer lookup leaves that side null, which only
                                // narrows who is messaged.
                                custFrom = new Customer().Get((Guid)_FromDataRow["CustomerID"], App.ConsoleTerminal.TerminalNumber);
                            }
                            catch
                            { }
                            try
                            {
                                custTo = new Customer().Get((Guid)_ToDataRow["CustomerID"], App.ConsoleTerminal.TerminalNumber);
                            }
                            catch
                            { }
                            try
                            {
                                string mobile = string.Empty;

                                var ParaPairs = new Dictionary<string, string>();
                                ParaPairs.Add("转出卡号", BELVANIA.Business.GiftCard.Function.Format(CardNumberReader_Form.Text));
                                ParaPairs.Add("金额", Convert.ToDecimal(tTransferAmount.Text).ToString("C2"));
                                ParaPairs.Add("转入卡号", BELVANIA.Business.GiftCard.Function.Format(CardNumberReader_To.Text));
                                // When both cards belong to different known customers, a single
                                // SMS goes to the source card's customer and reports both new
                                // balances.
                                if (custFrom!=null && custTo!=null && custFrom.ID!=custTo.ID)
                                {
                                    mobile = custFrom.GetMobile();
                                    if (mobile.Length > 0)
                                    {
                                        ParaPairs.Add("顾客", custFrom.FullName);
                                        ParaPairs.Add("余额", string.Format("转出卡余额:{0} 转入卡余额:{1}", Convert.ToDecimal(tFromNewBalance.Text).ToString("C2"), Convert.ToDecimal(tToNewBalance.Text).ToString("C2")));
                                        App.BridaVo.SendSms(mobile, "Customer.GiftCard.Transfer", ParaPairs);
                                    }
                                }
                                else
                                {
                                    // Otherwise each side with a known, non-empty customer ID is
                                    // messaged separately with its own new balance.
                                    if (custFrom != null && custFrom.ID != Guid.Empty) {
                                        mobile = custFrom.GetMobile();
                                        if (mobile.Length > 0)
                                        {
                                            ParaPairs.Add("顾客", custFrom.FullName);
                                            ParaPairs.Add("余额", string.Format("转出卡余额:{0}", Convert.ToDecimal(tFromNewBalance.Text).ToString("C2")));
                                            App.BridaVo.SendSms(mobile, "Customer.GiftCard.Transfer", ParaPairs);
                                        }
                                    }
                                    if (custTo != null && custTo.ID != Guid.Empty)
                                    {
                                        mobile = custTo.GetMobile();
                                        if (mobile.Length > 0)
                                        {
                                            ParaPairs.Add("顾客", custTo.FullName);
                                            ParaPairs.Add("余额", string.Format("转入卡余额:{0}", Convert.ToDecimal(tToNewBalance.Text).ToString("C2")));
                                            App.BridaVo.SendSms(mobile, "Customer.GiftCard.Transfer", ParaPairs);
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    catch (Exception ex)
                    {
                        LblMsg.Text = Language.Get("TransferPrintFail", "Transfer Balance Print Receipt ERROR...!");
                        
                        Business.Utility.WriteErrorLog(ex.Message  , "TransferPrintFail.Print.Error");
                    }

                    CardNumberReader_Form.Stop();
                    CardNumberReader_Form.Dispose();
                    CardNumberReader_To.Stop();
                    CardNumberReader_To.Dispose();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    LblMsg.Text = Language.Get("TransferBalanceFail",   "Transfer Balance Fail...Error:" + ErrMessage);
                }
            }
        } 

        #endregion btnOK_Click
       
        /// <summary>
        /// Handles a new number from the source reader: finds its row, refuses cards that appear in
        /// dtItems or whose type is incompatible with the target, and otherwise loads the balance
        /// and proposes moving all of it.
        /// </summary>
        private void CardNumberReader_Form_TextChanged(string CardNumber)
        {
            // A value equal to the last number handled by this reader, with no number handled by
            // the other one since, is ignored.
            if (CardNumberReader == CardNumber) return;
            // Clearing the other reader's memory lets the same number be handled again there; e.g.
            // reading A as source, B as target, then A as source again is processed rather than
            // ignored.
            CardNumberReader = CardNumber;
            CardNumberReaderTo = string.Empty;
            //Search CardNumber
            try
            {
                System.Data.DataRow[] drs;
                // Single quotes are doubled for the DataTable filter literal, e.g. A'1 becomes
                // CardNumber='A''1'.
                drs = _Datas.Select(string.Format("CardNumber='{0}'", CardNumberReader_Form.Text.Trim().Replace("'", "''")));
                if (drs != null && drs.Length > 0)
                {
                    _FromDataRow = drs[0];
                    // A card with any row in dtItems is refused as a source.
                    var drsProduct = dtItems.Select(string.Format("CardNumber='{0}'", drs[0]["CardNumber"]));
                    if (drsProduct != null && drsProduct.Length > 0)
                    {
                        tFromCurrentBalance.Text = "0";
                        tFromNewBalance.Text = "0";
                        tTransferAmount.Text = "0";
                        btnTransfer.Enabled = false;

                        App.POSInfo("计次卡不能转移余额！");
                    }
                    else
                    {
                        FromGiftCardType = Convert.ToInt32(_FromDataRow["GiftCardTypeID"]);

                        // Types are compatible when equal, when the target has none yet (0), or
                        // when they are 1 and 3 in either order; e.g. source 3 with target 1
                        // passes, source 2 with target 3 does not.
                        if (ToGiftCardType == FromGiftCardType || ToGiftCardType == 0
                            || (FromGiftCardType == 1 && ToGiftCardType == 3) || (FromGiftCardType == 3 && ToGiftCardType == 1))
                        {
                            tFromCurrentBalance.Text = _FromDataRow["GiftCardBalance"].ToString();
                            tFromNewBalance.Text = "0";

                            // Changing the amount text raises TextChanged, which recomputes the
                            // new balances and the Transfer button.
                            tTransferAmount.Text = _FromDataRow["GiftCardBalance"].ToString();
                        }
                        else
                        {
                            tFromCurrentBalance.Text = "0";
                            tFromNewBalance.Text = "0";

                            tTransferAmount.Text = "0";
                            btnTransfer.Enabled = false;
                            // The type-mismatch message appears only when both sides have a card
                            // type set.
                            if (FromGiftCardType > 0 && ToGiftCardType > 0)
                            {

                                App.POSInfo("卡类型不同，不能转移！");
                            }
                        }
                    }
                }
                else
                {
                    tFromCurrentBalance.Text = "0";
                    tFromNewBalance.Text = "0";

                    tTransferAmount.Text = "0";
                    btnTransfer.Enabled = false;
                }
            }
            catch
            {
                
                btnTransfer.Enabled = false;
                Business.Utility.WriteErrorLog(string.Format(" Cardnumber:{0} is not exists...", CardNumberReader_Form.Text.Trim()), "TransferPrintFail.CardNumberReader_Form");
            }
        }
        /// <summary>
        /// Mirror of the source handler for the target reader, with one extra rule: the target may
        /// not equal the source number.
        /// </summary>
        private void CardNumberReader_To_TextChanged(string CardNumber)
        {
            if (CardNumberReaderTo == CardNumber) return;
            CardNumberReaderTo = CardNumber;
            CardNumberReader = string.Empty;
            try
            {
                // Cleared first so that every early exit leaves no target row, which keeps the
                // Transfer button disabled when the amount is recomputed.
                _ToDataRow = null;
                // A target equal to the source card, compared after trimming, is rejected without
                // a lookup.
                if (CardNumberReader_To.Text.Trim() == CardNumberReader_Form.Text.Trim())
                {
                    tToCurrentBalance.Text = "0";
                    tToNewBalance.Text = "0";
                    btnTransfer.Enabled = false;
                    return;
                }
                System.Data.DataRow[] drs;
                drs = _Datas.Select(string.Format("CardNumber='{0}'", CardNumberReader_To.Text.Trim().Replace("'", "''")));
                if (drs != null && drs.Length > 0)
                {
                    _ToDataRow = drs[0];
                    var drsProduct = dtItems.Select(string.Format("CardNumber='{0}'", drs[0]["CardNumber"]));
                    if (drsProduct != null && drsProduct.Length > 0)
                    {
                        tToCurrentBalance.Text = "0";
                        tToNewBalance.Text = "0";
                        btnTransfer.Enabled = false;
                        _ToDataRow = null;

                        App.POSInfo("计次卡不能转移余额！");
                    }
                    else
                    {
                        ToGiftCardType = Convert.ToInt32(_ToDataRow["GiftCardTypeID"]);

                        // Same compatibility rule as the source handler, with the roles reversed:
                        // a source type of 0 accepts any target.
                        if (ToGiftCardType == FromGiftCardType || FromGiftCardType == 0
                            || (FromGiftCardType == 1 && ToGiftCardType == 3) || (FromGiftCardType == 3 && ToGiftCardType == 1))
                        {
                            tToCurrentBalance.Text = _ToDataRow["GiftCardBalance"].ToString();
                            // Called directly because the amount text has not changed, so
                            // TextChanged would not fire to recompute the target's new balance.
                            tTransferBalance_TextChanged(null, null);
                        }
                        else
                        {
                            tToCurrentBalance.Text = "0";
                            tToNewBalance.Text = "0";
                            btnTransfer.Enabled = false;
                            _ToDataRow = null;
                            if (FromGiftCardType > 0 && ToGiftCardType > 0)
                            {
                                
                                App.POSInfo("卡类型不同，不能转移！");
                            }
                        }
                    }
                }
                else
                {
                    tToCurrentBalance.Text = "0";
                    tToNewBalance.Text = "0";

                    btnTransfer.Enabled = false;
                }

            }
            catch
            {
                
                btnTransfer.Enabled = false;
                Business.Utility.WriteErrorLog(string.Format(" Cardnumber:{0} is not exists...", CardNumberReader_To.Text.Trim()), "TransferPrintFail.CardNumberReader_To");
            }
        }
        /// <summary>
        /// Recomputes both new balances from the amount and current balances and decides whether
        /// Transfer is enabled.
        /// </summary>
        private void tTransferBalance_TextChanged(object sender, EventArgs e)
        {
            try
            {
                tTransferAmount.BackColor = Color.Empty;
                // Prefixing "0" lets an empty box parse as 0 and keeps "12.5" as 12.5; text that
                // still fails to parse goes to the catch.
                Decimal d = Convert.ToDecimal("0" + tTransferAmount.Text);
                if (d > 0)
                {
                    Decimal dFrom = Convert.ToDecimal("0" + tFromCurrentBalance.Text);
                    // An amount above the source balance, e.g. 150 against 100, turns the box red,
                    // disables Transfer and leaves both new-balance boxes as they were.
                    if (d > dFrom)
                    {
                        btnTransfer.Enabled = false;
                        tTransferAmount.BackColor = Color.Red;
                        return;
                    }
                    Decimal dTo = Convert.ToDecimal("0" + tToCurrentBalance.Text);
                    // E.g. source 100, target 20, amount 30 gives new balances of 70 and 50.
                    tFromNewBalance.Text = (dFrom - d).ToString();
                    tToNewBalance.Text = (dTo + d).ToString();
                    // Enabled only when a target row is set, since the transfer reads the target's
                    // GiftCardID.
                    btnTransfer.Enabled = _ToDataRow != null;
                }
                else
                {
                    // A zero amount cannot be transferred; the target's new balance falls back to
                    // its current balance.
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
        /// <summary>
        /// Loads customer names and the card-product table in one two-statement batch from the
        /// console terminal; if the terminal is not connectable or the query fails, both tables
        /// stay null.
        /// </summary>
        private void InitCoumters()
        {
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                SqlServer cmd = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (cmd.IsConn())
                {
                    cmd.CmdText = "Select ID, FirstName+LastName FullName from dbo.Customer where ID in (Select CustomerID from dbo.GiftCard where  CustomerID<>'00000000-0000-0000-0000-000000000000');" +
                        "select a.CardNumber,p.ProductName,a.TimesTotal,a.TimesUsed,a.TimesRemain from dbo.GiftCardProducts a inner join dbo.Product p on a.ProductID=p.ProductID";
                    var dsm = cmd.GetDataSet();
                    if (dsm != null)
                    {
                        // Both tables are set only when exactly two result tables come back, in
                        // the order of the statements in the batch.
                        if (dsm.Tables != null && dsm.Tables.Count == 2)
                        {
                            dtCusts = dsm.Tables[0];
                            dtItems = dsm.Tables[1];
                        }
                    }
                }
                cmd.Dispose();
            }
        }
        #endregion Event
        /// <summary>
        /// Filled by InitCoumters with customer IDs and names.
        /// </summary>
        System.Data.DataTable dtCusts = null;
        /// <summary>
        /// Rows of GiftCardProducts joined to product names; a card number found here is refused by
        /// both card handlers.
        /// </summary>
        System.Data.DataTable dtItems = null;
    }
}
