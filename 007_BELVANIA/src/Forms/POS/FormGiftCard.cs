/*
 * Runs a point-of-sale dialog that looks up a stored-value card by number, shows its balance,
 * expiry, type and description, and works out how much of the order payment the card can cover. A
 * number can come from the card reader control, the on-screen keypad, a chosen customer or a
 * polled scan ID, and each of these paths ends in GetData. GetData queries the card and may ask
 * for a password or a choice among several matches. It then fills the shared fields _DataRow,
 * _CardAmountBalance, _CardAmountBalanceTimes and _Payment. tBalancePayout_TextChanged reads those
 * fields to apply any discount and to compute the payout and new balance. The Payment and Order
 * setters feed this computation, and the read-only properties expose the selected card once the
 * dialog ends.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using BELVANIA.CardReader;
using BELVANIA.ConnectionPool;
using BELVANIA.Forms.POS;
using BELVANIA.Data;
using BELVANIA.Instruction;

namespace BELVANIA.Forms.POS
{
	/// <summary>
	/// Summary description for FormGriftCard.
	/// </summary>
	public class FormGiftCard : System.Windows.Forms.Form
	{
        /// <summary>
        /// Order passed to the constructor. The Load handler prefills the reader from its customer,
        /// and the scan timer attaches scan IDs and a customer to it. It is kept apart from _order,
        /// which is set through the Order property.
        /// </summary>
        private BELVANIA.Business.SalesOrder CurrentSalesOrder = null;

        /// <summary>
        /// Control that keypad label clicks type into. The focus handlers wired in the Load handler
        /// switch it between CardNumberReader and tBalancePayout; while it is null, ctl_Click does
        /// nothing.
        /// </summary>
        private System.Windows.Forms.Control CurrentControl = null;

        /// <summary>
        /// Set only through the Order property. It is read by the Load handler for a preset card
        /// number, by GetData to count order quantities against per-product times, and by the
        /// discount rounding step.
        /// </summary>
        private SalesOrder _order;

        /// <summary>
        /// Keyed by GiftCardID. GetData subtracts each amount from that card's database balance,
        /// and btnCheckNet_Click adds it back. The first constructor stores the caller's dictionary
        /// itself; the second keeps this empty one.
        /// </summary>
        System.Collections.Generic.Dictionary<int, decimal> _CurBalance = new Dictionary<int, decimal>();// 当前消费余额

        /// <summary>
        /// DiscountID of the loaded card, set in GetData only when the card passes the expiry,
        /// active and non-zero balance checks.
        /// </summary>
        int _DiscountID = 0;

        /// <summary>
        /// Computed in GetData as all minus remainamount. It is added back onto the displayed new
        /// balance.
        /// </summary>
        decimal _CardAmountBalanceTimes = 0;//计次消费的金额.

        /// <summary>
        /// Floored at 0 in GetData. This is the spendable amount that caps _Payment and feeds
        /// tBalancePayout_TextChanged.
        /// </summary>
        decimal _CardAmountBalance = 0;//储值金额,减去计次消费后的金额

        /// <summary>
        /// Copied from _CardAmountBalance each time tBalancePayout_TextChanged runs and exposed by
        /// GiftCardBalance. It is reset to 0 at the start of each lookup.
        /// </summary>
        decimal _GiftCardBalance = 0;

        /// <summary>
        /// Set only after a card passes every check in GetData. tBalancePayout_TextChanged enables
        /// OK on a payout entry only when this is above 0.
        /// </summary>
        int _GiftCardID = 0;

        /// <summary>
        /// Row of the chosen card from spGet_GiftCardInfo, carrying the added BalancePayOut column.
        /// It stays null until the first lookup that finds a card, so reads before then throw and
        /// land in the callers' catch blocks.
        /// </summary>
        DataRow _DataRow = null;

        /// <summary>
        /// Amount the card is asked to pay. Each lookup resets it from _PaymentSet and then lowers
        /// it to _CardAmountBalance when that is smaller.
        /// </summary>
        decimal _Payment = 0;

        /// <summary>
        /// Amount given through the Payment setter. It is kept so each new lookup starts from it
        /// rather than from a value already capped for an earlier card.
        /// </summary>
        decimal _PaymentSet = 0;

        /// <summary>
        /// Lists each product's times left after the order's quantities. GetData rebuilds it, and
        /// tNewBalance shows it after the amount.
        /// </summary>
        string remains = string.Empty;

		private System.Windows.Forms.Label labelCardNumber;
        private System.Windows.Forms.Label lblPayment;
        private System.Windows.Forms.TextBox tPayment;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.TextBox tType;
		private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.TextBox tExpiryDate;
		private System.Windows.Forms.Label labelDesc;
		private System.Windows.Forms.TextBox tDesc;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label labelError;
		private System.Windows.Forms.GroupBox groupBoxPartySize;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label PartySize0;
		private System.Windows.Forms.Label PartySize9;
		private System.Windows.Forms.Label PartySize8;
		private System.Windows.Forms.Label PartySize7;
		private System.Windows.Forms.Label PartySize6;
		private System.Windows.Forms.Label PartySize5;
		private System.Windows.Forms.Label PartySize4;
		private System.Windows.Forms.Label PartySize3;
		private System.Windows.Forms.Label PartySize2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNewBalance;
        private System.Windows.Forms.TextBox tNewBalance;
        private System.Windows.Forms.Label lblCurrntBalance;
        private System.Windows.Forms.TextBox tCurrentBalance;
        /// <summary>
        /// Card-number input. Its Value_Changed event triggers GetData, and it is stopped and
        /// disposed when OK or Cancel is pressed.
        /// </summary>
        private TextBox_CardReader CardNumberReader;
        private Button btnCustomer;

        /// <summary>
        /// Last card number looked up. GetData skips a call whose number equals it, the Enter key
        /// accepts only when it matches the reader text, and CardNumber returns it.
        /// </summary>
        private string _GotNumber = string.Empty;
        /// <summary>
        /// Set while GetData runs, so a nested call returns at once, for example from the scan
        /// timer ticking while a password dialog is open.
        /// </summary>
        private bool isgeting = false;
        /// <summary>
        /// Blocks a second network check while btnCheckNet_Click is pumping messages with DoEvents.
        /// </summary>
        private bool IsChecking = false;

        private System.Windows.Forms.Label lblBalancePayout;
        private System.Windows.Forms.TextBox tBalancePayout;
        private System.Windows.Forms.Button btnCheckNet;
        private Button btnWx;
        string WxID = string.Empty;
        /// <summary>
        /// Polls for a scan ID every 500 ms once inittmer starts it. Both close buttons and the
        /// Load failure path stop it.
        /// </summary>
        System.Windows.Forms.Timer timergetwxid = new System.Windows.Forms.Timer();
        /// <summary>
        /// Time of the last poll; ticks within 3000 ms of it only blink btnWx.
        /// </summary>
        DateTime foretime = DateTime.Now;

        /// <summary>
        /// Maps each accepted scan ID to the time it was accepted, so the same ID is not handled
        /// again within 60 seconds.
        /// </summary>
        Dictionary<string, DateTime> lastwxid = new Dictionary<string, DateTime>();

        private System.ComponentModel.IContainer components = null;
    
        /// <summary>
        /// Opens with the card reader focused. GetData deducts the CurBalance amounts, per
        /// GiftCardID, from the balances it reads.
        /// </summary>
        public FormGiftCard(BELVANIA.Business.SalesOrder _CurrentSalesOrder, System.Collections.Generic.Dictionary<int, decimal> CurBalance)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            _CurBalance = CurBalance;
            InitializeComponent();
           
            this.labelError.Text = "";
            BELVANIA.Language.Set(this);
            KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(FormGiftCard_KeyPress);            
            CardNumberReader.Value_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_CardReader_Changed);

            CurrentControl = CardNumberReader;
            inittmer();
        }

        /// <summary>
        /// Starts with a known card number in the reader and _CurBalance left empty. It moves the
        /// payout box ahead in tab order and calls Focus on it. inittmer, called last, sets the
        /// reader's TabIndex back to 0 and focuses the reader, while CurrentControl still points at
        /// tBalancePayout until a focus event changes it.
        /// </summary>
        public FormGiftCard(BELVANIA.Business.SalesOrder _CurrentSalesOrder,String CardNumber)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            
            InitializeComponent();
            tBalancePayout.TabIndex = 1;
            CardNumberReader.TabIndex = 100;
            this.labelError.Text = "";
            BELVANIA.Language.Set(this);
            KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(FormGiftCard_KeyPress);
            CardNumberReader.Value_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_CardReader_Changed);

            CardNumberReader.Text = CardNumber;
            tBalancePayout.Focus();

            CurrentControl = tBalancePayout;
            inittmer();
        }
        
        /// <summary>
        /// Enter (char 13) acts like OK only when the last looked-up number equals the reader text
        /// and OK is enabled, so a number typed but not yet looked up is not accepted. KeyPreview
        /// lets the form see the key before the focused control does.
        /// </summary>
        private void FormGiftCard_KeyPress(object sender, KeyPressEventArgs e)
        {
            string s = e.KeyChar.ToString();
            if (s == ((char)13).ToString())
            {
                if (_GotNumber == CardNumberReader.Text && btnOK.Enabled)
                {
                    btnOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Holds the CardNumber column of the chosen row, which can differ from the text that was
        /// typed into the reader.
        /// </summary>
        public string CardNumber
        {
            get
            {
                return _GotNumber;
            }
        }

        public int DiscountID
        {
            get
            {
                return _DiscountID;
            }
        }

        public decimal GiftCardBalance
        {
            get
            {
                return _GiftCardBalance;
            }
        }

        public int GiftCardID
        {
            get
            {
                return _GiftCardID;
            }
        }

        /// <summary>
        /// Row of the selected card, including the BalancePayOut value written by
        /// tBalancePayout_TextChanged.
        /// </summary>
        public DataRow GetDatas
        {
            get
            {
                return _DataRow;
            }
        }

        /// <summary>
        /// Write-only. It sets both the working amount and the saved original that GetData resets
        /// to on every lookup.
        /// </summary>
        public decimal Payment
        {
            set
            {
                _Payment = value;
                _PaymentSet = value;
            }
        }

        /// <summary>
        /// Write-only. Set it before a card with product times or a rounding discount is looked up,
        /// since those paths read _order.Items and call _order.CalcRound.
        /// </summary>
        public BELVANIA.Business.SalesOrder Order
        {
            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// Ignores the passed value and looks up the trimmed reader text instead.
        /// </summary>
        private void CardNumberReader_CardReader_Changed(string CardNumber)
        {
            GetData(CardNumberReader.Text.Trim());
        }

        /// <summary>
        /// Without a reachable console terminal, the form shows a message, stops the timer and sets
        /// DialogResult to Cancel, which closes a modal dialog. Otherwise it wires the keypad and
        /// focus tracking. It then prefills the reader from the order's card number or, failing
        /// that, through ShowCustomer for the current customer.
        /// </summary>
        private void FormGriftCard_Load(object sender, System.EventArgs e)
        {
            if (App.ConsoleTerminal == null || App.ConsoleTerminal.Connectable == false)
            {
                App.POSInfo(BELVANIA.Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.timergetwxid.Enabled = false;
                this.timergetwxid.Stop();
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Every control in the keypad group gets the same click handler, which reads the
                // label text to choose between digit, backspace and clear.
                foreach (Control ctl in this.groupBoxPartySize.Controls)
                {
                    ctl.Click += new EventHandler(ctl_Click);
                }
                this.tPayment.Text = _Payment.ToString("C");
                this.Left += 140;
                this.btnCustomer.Enabled = true;

                // Focus tracking is cross-wired: focus leaving one of the two boxes points keypad
                // input at the other. Labels do not take focus, so keypad clicks leave
                // CurrentControl as it is.
                this.tBalancePayout.Enter += new EventHandler(tBalancePayout_Enter);
                this.tBalancePayout.LostFocus += new EventHandler(CardNumberReader_Enter);
                CardNumberReader.Enter += new EventHandler(CardNumberReader_Enter);
                CardNumberReader.LostFocus += new EventHandler(tBalancePayout_Enter);

                // A card number on _order wins over the customer. ShowCustomer fills the reader
                // only when that customer owns a gift card.
                if (this._order != null && !String.IsNullOrEmpty(_order.GiftCardNumber))
                {
                    CardNumberReader.Text = _order.GiftCardNumber;
                }
                else if (this.CurrentSalesOrder != null && this.CurrentSalesOrder.Customer != null)
                {
                    ShowCustomer(this.CurrentSalesOrder.Customer);
                }
            }
        }

        void tBalancePayout_Enter(object sender, EventArgs e)
        {
            CurrentControl = tBalancePayout;
        }

        private void CardNumberReader_Enter(object sender, EventArgs e)
        {
            CurrentControl = CardNumberReader;
        }

        /// <summary>
        /// Example: reader text '1234' becomes '12345' on the '5' label, '123' on '&lt;&lt;', and
        /// empty on 'Clr' or any other non-digit label. char.IsNumber reads index 0, so each label
        /// needs non-empty text.
        /// </summary>
        private void ctl_Click(object sender, System.EventArgs e)
        {
            if (CurrentControl == null) return;
            string cad = ((Label)sender).Text;
            if (char.IsNumber(cad, 0))
            {
                CurrentControl.Text += cad;
            }
            else
            {
                if (cad.Equals("<<", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Text of length 1 (1 - 1 = 0) and empty text both end up empty here, so
                    // Substring is never called with a negative length.
                    if (CurrentControl.Text.Length - 1 > 0)
                    {
                        CurrentControl.Text = CurrentControl.Text.Substring(0, CurrentControl.Text.Length - 1);
                    }
                    else
                    {
                        CurrentControl.Text = string.Empty;
                    }
                }
                else
                {
                    CurrentControl.Text = string.Empty;
                }
            }            
        }

        /// <summary>
        /// Stops the polling timer and the card reader, and disposes the reader, before setting
        /// DialogResult, which closes a modal form.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.timergetwxid.Enabled = false;
            this.timergetwxid.Stop();
            this.CardNumberReader.Stop();
            this.CardNumberReader.Dispose();
            DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Same shutdown as OK, ending with Cancel.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.timergetwxid.Enabled = false;
            this.timergetwxid.Stop();
            this.CardNumberReader.Stop();
            this.CardNumberReader.Dispose();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Looks up a card by number and loads it into the form's fields and text boxes; a call
        /// made while another lookup runs, or for the number already loaded, returns at once. The
        /// steps are: query spGet_GiftCardInfo, deduct _CurBalance, ask for a password or a choice
        /// among several rows, subtract the value of unused product times, and cap the payment.
        /// Expired, inactive or empty cards are then rejected before the payout is computed. OK is
        /// enabled only when every check passes.
        /// </summary>
        private void GetData(String CardNumber)
        {
            if (isgeting || _GotNumber == CardNumber)
                return;
            isgeting = true;
            // Each lookup starts from a cleared display with OK disabled and the previous card's
            // ID and balance reset, so a failed lookup leaves nothing selectable.
            btnOK.Enabled = false;
            labelError.Text = String.Empty;
            tCurrentBalance.Text = String.Empty;
            tNewBalance.Text = String.Empty;
            tExpiryDate.Text = String.Empty;
            tType.Text = String.Empty;
            tDesc.Text = String.Empty;

            tExpiryDate.BackColor = Color.Empty;
            tCurrentBalance.BackColor = Color.Empty;
            tDesc.BackColor = Color.Empty;
            tPayment.BackColor = Color.Empty;
            _GiftCardBalance = 0;
            _GiftCardID = 0;

            try
            {
                string number = CardNumber;
                if (number.Length > 0)
                {
                    // A null connection skips the lookup without a message. The cleared fields and
                    // _GotNumber are left unchanged, so the same number can be tried again.
                    System.Data.SqlClient.SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FormGiftCard.GetData");
                    if (conn != null)
                    {
                        BELVANIA.Data.SqlServer sqlData = new BELVANIA.Data.SqlServer();
                        sqlData.Connection = conn;

                        sqlData.CmdText = "spGet_GiftCardInfo";
                        sqlData.Param("@CardNumber", number, 100);
                        DataTable sqlData1 = sqlData.GetTable();
                        // The connection goes back to the pool right after the table is read. The
                        // later product query opens its own connection from the terminal's
                        // connection string.
                        BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                        DataRow[] rows = sqlData1.Select();
                        if (rows.Length > 0)
                        {
                            // With exactly one row, the password is checked here; with several
                            // rows, it is checked after the picker below. Cancelling clears the
                            // reader and leaves _GotNumber unchanged, so the number can be entered
                            // again.
                            if (rows.Length == 1)
                            {
                                bool use_password = AppConfiguration.GetValue("FlagGiftCardPasswordEnabled", false);
                                if (use_password)
                                {
                                    BELVANIA.GiftCard.FrmPwd fp = new BELVANIA.GiftCard.FrmPwd(rows[0]["Password"].ToString());
                                    if (fp.ShowDialog() == DialogResult.Cancel)
                                    {
                                        this.CardNumberReader.Text = string.Empty;
                                        isgeting = false;
                                        return;
                                    }
                                }
                            }    
                            // Added so tBalancePayout_TextChanged can store the payout amount on
                            // the selected row.
                            sqlData1.Columns.Add("BalancePayOut", Type.GetType("System.Double"));

                            // Amounts from _CurBalance are subtracted per card. Example: a
                            // database balance of 100 with _CurBalance[7] = 30 makes card 7 show
                            // 70.
                            if (_CurBalance.Count > 0)
                            {
                                for (int j = 0; j < rows.Length; ++j)
                                {
                                    int k = System.Convert.ToInt32(rows[j]["GiftCardID"].ToString());
                                    if (_CurBalance.ContainsKey(k))
                                    {
                                        rows[j]["GiftCardBalance"] = System.Convert.ToDecimal(rows[j]["GiftCardBalance"]) - _CurBalance[k];
                                    }
                                }
                            }

                            int index_row = 0;

                            // Several matching rows open a picker, and the chosen card then asks
                            // for its password as above. Cancelling the picker still records the
                            // number, so the same text does not reopen the picker.
                            if (rows.Length > 1)
                            {
                                BELVANIA.ValnoLor.GiftCardRegistered frr = new GiftCardRegistered(rows);
                                if (frr.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    _GotNumber = number;
                                    isgeting = false;
                                    frr.Dispose();
                                    return;
                                }
                                index_row = frr.RowIndex;
                                frr.Dispose();
                                if (AppConfiguration.GetValue("FlagGiftCardPasswordEnabled", false))
                                {
                                    BELVANIA.GiftCard.FrmPwd fpr = new BELVANIA.GiftCard.FrmPwd(rows[index_row]["Password"].ToString());
                                    if (fpr.ShowDialog() == DialogResult.Cancel)
                                    {
                                        this.CardNumberReader.Text = string.Empty;
                                        isgeting = false;
                                        return;
                                    }
                                }
                            }

                            // From here on, _DataRow and _GotNumber hold the chosen row, even if a
                            // later check rejects the card.
                            _DataRow = rows[index_row];

                            _GotNumber = rows[index_row]["CardNumber"].ToString();
                            number = _GotNumber;

                            int cardStyle = System.Convert.ToInt32(_DataRow["GiftCardTypeID"].ToString());
                            DateTime now = System.DateTime.Now;
                            // InDate is read as the expiry date; the fixed value 2500-01-01 shows
                            // 'N/A' instead of a date.
                            DateTime dateExpiredTime = System.Convert.ToDateTime(_DataRow["InDate"]);
                            decimal balance = System.Convert.ToDecimal(_DataRow["GiftCardBalance"]);
                            _CardAmountBalance = balance;

                            string ExpireDay = "N/A";
                            DateTime OldExpireDateYear = dateExpiredTime;
                            DateTime ForeverExpireYear = new DateTime(2500, 1, 1);

                            if (OldExpireDateYear != ForeverExpireYear)
                            {
                                ExpireDay = OldExpireDateYear.ToLongDateString();
                            }
                            this.tExpiryDate.Text = ExpireDay;
                            #region 次数卡的余额

                            // Product-times section. Every product with remaining times adds
                            // floor(Price × TimesRemain) to all, and the part this order uses adds
                            // ceil(quantity × Price) to remainamount.
                            remains = string.Empty;
                            decimal all = 0;
                            decimal remainamount = 0;
                            string freeproducts = string.Empty;
                            string desc = _DataRow["CardTypeDescription"].ToString();
                            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                            {
                                BELVANIA.Data.SqlServer smcs = new SqlServer(App.ConsoleTerminal.ConnectionString);
                                if (smcs.IsConn())
                                {
                                    smcs.CmdText = @"select gp.ProductName,u.MeasureUnitName UnitName,gp.TimesRemain,gp.Times,gp.ProductID,gp.Price from dbo.GiftCardProducts gp
inner join Product p on gp.ProductID=p.ProductID
inner join dbo.MeasureUnit u on p.ProductUnitID=u.MeasureUnitID
where gp.CardNumber=@CardNumber ";
                                    smcs.Param("@CardNumber", _GotNumber, 100);
                                    DataSet dscs = smcs.GetDataSet();
                                    if (dscs != null)
                                    {
                                        if (dscs.Tables != null && dscs.Tables.Count == 1)
                                        {
                                            DataTable dt = dscs.Tables[0];
                                            DataRow[] rs = dt.Select();
                                            if (rs != null && rs.Length > 0)
                                            {
                                                for (int i = 0; i < rs.Length; ++i)
                                                {
                                                    decimal cardPrice = System.Convert.ToDecimal(rs[i]["Price"]);
                                                    int remaintimes = System.Convert.ToInt32(rs[i]["TimesRemain"]);
                                                    int times = System.Convert.ToInt32(rs[i]["Times"]);
                                                    all += Math.Floor((cardPrice * Convert.ToDecimal(remaintimes)));
                                                    int iproductid = System.Convert.ToInt32(rs[i]["ProductID"]);

                                                    freeproducts = freeproducts + string.Format(" {0}{1}{2}", remaintimes, rs[i]["UnitName"], rs[i]["ProductName"]) + Environment.NewLine;
                                                    decimal counter = 0;
                                                    foreach (SalesOrderItem item in _order.Items)
                                                    {
                                                        if (item.ProductID == iproductid)
                                                        {
                                                            counter += item.Quantity;
                                                        }
                                                        if (item.ComboSelectionItems.Count > 0)
                                                        {
                                                            foreach (SalesOrderItem mitem in item.ComboSelectionItems)
                                                            {
                                                                if (mitem.ProductID == iproductid)
                                                                {
                                                                    counter += mitem.Quantity;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The order quantity is capped at the product's
                                                    // TimesRemain. Combo sub-items are
                                                    // counted as well as top-level items.
                                                    if (counter > (decimal)remaintimes)
                                                    {
                                                        counter = remaintimes;
                                                    }
                                                    if (counter > 0)
                                                    {
                                                        // Example: Price 10.5, TimesRemain 3 and an order
                                                        // quantity of 2 add floor(31.5) = 31 to all and
                                                        // ceil(21) = 21 to remainamount.
                                                        remainamount += Math.Ceiling(counter * cardPrice);
                                                        remains += string.Format(" {0}{1}{2}", remaintimes - counter, rs[i]["UnitName"], rs[i]["ProductName"]);
                                                    }
                                                }
                                                // Continuing the example with a stored balance of
                                                // 100: _CardAmountBalanceTimes = 31 - 21 = 10, so 90
                                                // is spendable. A product the order does not touch
                                                // counts in full in _CardAmountBalanceTimes.
                                                _CardAmountBalanceTimes = all - remainamount;//计次消费的金额.
                                                _CardAmountBalance = _CardAmountBalance - _CardAmountBalanceTimes;

                                                if (_CardAmountBalance < 0) _CardAmountBalance = 0;
                                                // The description gains the product list only when
                                                // the query returned rows.
                                                desc += Environment.NewLine + freeproducts;
                                            }
                                        }
                                    }
                                }
                                smcs.Dispose();
                            }
                            #endregion

                            // Example: Payment set to 120 with 90 spendable gives a _Payment of
                            // 90; a smaller Payment is kept as it is.
                            _Payment = _PaymentSet;
                            if (_CardAmountBalance < _Payment)
                            {
                                _Payment = _CardAmountBalance;
                            }
                            // Shows the balance after the _CurBalance deduction, not the spendable
                            // amount, followed by the product list.
                            this.tCurrentBalance.Text = String.Format("{0:C2}{1}", balance, freeproducts);
                            this.tDesc.Text = desc;
                            // Any positive time past InDate counts as expired. These early returns
                            // keep OK disabled and skip the type, payout and ID setup below,
                            // though _DataRow and _GotNumber are already set.
                            if ((now - dateExpiredTime).TotalDays > 0)
                            {
                                labelError.Text = BELVANIA.Language.Get("ThisGiftCardIsExpired", "This gift card is expired.");
                                this.tExpiryDate.BackColor = System.Drawing.Color.Red;
                                btnOK.Enabled = false;
                                isgeting = false;
                                return;
                            }
                            if (System.Convert.ToBoolean(_DataRow["FlagActive"]) == false)
                            {
                                labelError.Text = BELVANIA.Language.Get("ThisGiftCardIsInactive", "This gift card is inactive.");
                                this.tDesc.Text = "本卡已设置为冻结状态！";
                                this.tDesc.BackColor = System.Drawing.Color.Red;
                                btnOK.Enabled = false;
                                isgeting = false;
                                return;
                            }
                            // A balance under one cent is flagged but does not return; OK stays
                            // disabled from the reset at the top.
                            if (balance < 0.01m)
                            {
                                labelError.Text = BELVANIA.Language.Get("ThisGiftCardBalanceIsZero", "This gift card balance is 0.");
                                this.tCurrentBalance.BackColor = System.Drawing.Color.Red;
                                this.tPayment.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                // With payout enabled (the default) and a card type other than 2,
                                // the payout box is prefilled with balance minus payment, at least
                                // 0. Changing its Text raises TextChanged, which runs the full
                                // computation, but if the text already holds that value no event
                                // fires. In the other cases the handler is called directly.
                                if (AppConfiguration.GetValue("FlagGiftCardBalancePayout", true) == true)
                                {
                                    if (cardStyle != 2)
                                    {
                                        decimal amount = balance - _Payment;
                                        if (amount < 0)
                                        {
                                            amount = 0;
                                        }
                                        tBalancePayout.Text = ((double)amount).ToString();

                                    }
                                    else
                                    {
                                        tBalancePayout_TextChanged(tBalancePayout, null);

                                    }
                                }
                                else
                                {
                                    tBalancePayout_TextChanged(tBalancePayout, null);

                                }
                                // The card's ID and discount are recorded only in this branch,
                                // after the expiry, active and balance checks.
                                _GotNumber = _DataRow["CardNumber"].ToString();
                                _GiftCardID = Convert.ToInt32(_DataRow["GiftCardID"].ToString());
                                _DiscountID = System.Convert.ToInt32(_DataRow["DiscountID"].ToString());
                                // Type 4 shows a fixed type label and the discount's name in the
                                // description; other types show GiftCardTypeName from the row.
                                if (cardStyle == 4)
                                {
                                    tType.Text = "折扣卡";
                                    BELVANIA.Business.Discount d = new BELVANIA.Business.Discount().Get(_DiscountID);
                                    if (d != null)
                                    {
                                        tDesc.Text = "折扣率:" + d.Name;
                                    }
                                }
                                else
                                {
                                    tType.Text = _DataRow["GiftCardTypeName"].ToString();
                                }
                                btnOK.Enabled = true;
                            }
                            // This replaces whatever labelError holds, including the zero-balance
                            // message. Types 3 and above show the holder's first and last name;
                            // lower types get an empty label.
                            if (cardStyle >= 3)
                            {
                                labelError.Text = String.Format("{0} {1}", _DataRow["FirstName"], _DataRow["LastName"]);
                            }
                            else
                            {
                                labelError.Text = String.Empty;
                            }
                        }
                        else
                        {
                            labelError.Text = BELVANIA.Language.Get("Thisgiftcarddoesnotexist", "This gift card does not exist.");
                        }
                        // When the query reported no error, _GotNumber becomes the found
                        // CardNumber or, with no rows, the typed text. Re-entering the same text
                        // then does nothing until _GotNumber is cleared.
                        if (sqlData.Error.Length < 1)
                        {
                            _GotNumber = number;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the last looked-up number and shown in the error
                // label; isgeting is reset below in either case.
                Utility.WriteErrorLog("Get the card " + _GotNumber + " infomation error:" + ex.Message, "FormGiftCard.GetData");
                labelError.Text = "Get the card " + _GotNumber + " infomation error:" + ex.Message;
            }
			isgeting = false;
          
        }


        /// <summary>
        /// Picks a customer and lets ShowCustomer put their phone number into the reader. It then
        /// clears _GotNumber so GetData runs even when the reader text is unchanged.
        /// </summary>
        private void btnCustomer_Click(object sender, System.EventArgs e)
        {
            BELVANIA.Customers.FrmGetCustomer f = new BELVANIA.Customers.FrmGetCustomer(true);
            if (DialogResult.OK == f.ShowDialog())
            {

                ShowCustomer(f.SelectCustomer);
                _GotNumber = string.Empty;
                GetData(CardNumberReader.Text.Trim());
            }
            f.Dispose();
        }

        /// <summary>
        /// Fills the reader with the customer's mobile number, or their phone number when mobile is
        /// empty. This happens only when a GiftCard row for that customer returns an ID above 0; a
        /// null customer or an empty Guid does nothing.
        /// </summary>
        void ShowCustomer(Customer cus)
        {
            if (cus != null && cus.ID != Guid.Empty)
            {
                BELVANIA.Data.SqlServer sqlData = new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlData.IsConn())
                {
                    sqlData.CmdText = @"Select GiftCardID from dbo.GiftCard where CustomerID=@CustomerID";
                    sqlData.Param("@CustomerID", cus.ID);
                    string GiftCardID = sqlData.GetValue();
                    if (GiftCardID.Length > 0 && Convert.ToInt32(GiftCardID) > 0)
                    {
                        string mobile = cus.Mobile;
                        if (mobile.Length > 0)
                        {
                            CardNumberReader.Text = mobile;
                        }
                        else
                        {
                            string phone = cus.Phone;
                            if (phone.Length > 0)
                            {
                                CardNumberReader.Text = phone;
                            }
                        }
                    }
                }
                sqlData.Dispose();
            }
        }

        /// <summary>
        /// Recomputes the payment, discount, payout and new balance from the fields GetData set. It
        /// runs on every payout edit and is also called directly by GetData and the network check.
        /// Any exception, such as _DataRow still being null before a lookup, is swallowed by the
        /// empty catch and leaves the display as it was.
        /// </summary>
        private void tBalancePayout_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int cardStyle = System.Convert.ToInt32(_DataRow["GiftCardTypeID"].ToString());
                decimal balance = _CardAmountBalance;
                _GiftCardBalance = balance;
                int iDiscountID = System.Convert.ToInt32(_DataRow["DiscountID"].ToString());
                decimal discountamount = 0;
                // p starts from the capped _Payment; a discount lowers it, and the new balance is
                // computed from it.
                decimal p = _Payment;
                this.tPayment.Text = p.ToString("C2");
                if (iDiscountID > 0)
                {
                    BELVANIA.Business.Discount d = new BELVANIA.Business.Discount().Get(iDiscountID);
                    if (d != null)
                    {
                        // A 100 percent discount with value type 1 follows the free-days rule
                        // instead of Calculate. The order is free while the card is within its
                        // free days and under its daily use count.
                        if (d.DiscountValue == 100 && d.DiscountValueTypeID == 1)// 100% 免费时长.
                        {
                            decimal Prestoreamount = System.Convert.ToDecimal(_DataRow["CardValue"].ToString());//预存金额
                            DateTime BuyDateTime = System.Convert.ToDateTime(_DataRow["CreatedDate"].ToString());//购买的时间.
                            //多少个时间范围内,免费消费
                            //单日最大次数
                            string paras = "金额:天数:次数,*:30:1";
                            //使用多级参数.第一级:初始存储金额==参数 第二级,通用.
                            paras = AppConfiguration.GetValue("GiftCardDiscountFreeDays", paras);
                            // Each entry is amount:days:times. A '*' entry sets the values and
                            // keeps scanning; an entry whose amount equals CardValue sets them and
                            // stops. Example: '100:60:2,*:30:1' gives 60 days and 2 uses per day
                            // for CardValue 100, and 30 days and 1 use otherwise. The default's
                            // first entry is skipped because its amount field does not parse, and
                            // with no usable entry both values stay 0.
                            string[] ps = paras.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                            int FreeDays = 0;//免费天数.
                            int MaxTimesPerDay = 0;//每天最大免费消费次数.
                            if (ps.Length > 0)
                            {
                                foreach (string ts in ps)
                                {
                                    string[] fdays = ts.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (fdays.Length == 3)
                                    {
                                        if (fdays[0] == "*")
                                        {
                                            int d0;
                                            int d1;
                                            if (int.TryParse(fdays[1], out d0) && int.TryParse(fdays[2], out d1))
                                            {
                                                FreeDays = d0;
                                                MaxTimesPerDay = d1;
                                            }
                                        }
                                        else
                                        {
                                            decimal dv;
                                            if (decimal.TryParse(fdays[0], out dv))
                                            {
                                                if (Prestoreamount == dv)
                                                {
                                                    int d0;
                                                    int d1;
                                                    if (int.TryParse(fdays[1], out d0) && int.TryParse(fdays[2], out d1))
                                                    {
                                                        FreeDays = d0;
                                                        MaxTimesPerDay = d1;
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                            // Convert.ToInt32 rounds the elapsed days to the nearest whole number.
                            // Example: FreeDays 30 with 29.6 days since CreatedDate gives 30 - 30
                            // = 0 days left, which is still inside the window; the description
                            // shows fDaysleft + 1.
                            int fDaysleft = FreeDays - System.Convert.ToInt32((DateTime.Now - BuyDateTime).TotalDays);
                            if (fDaysleft >= 0)
                            {
                                int fTimes = 0;
                                BELVANIA.Data.SqlServer sqlserver = new SqlServer(App.ConsoleTerminal.ConnectionString);
                                if (sqlserver.IsConn())
                                {
                                    int iGiftCardID = System.Convert.ToInt32(_DataRow["GiftCardID"].ToString());
                                    // Counts today's transactions for this card by calendar date.
                                    // A failed connection or an unparsable result leaves the count
                                    // at 0.
                                    sqlserver.CmdText = string.Format(@"select count(*) from dbo.GiftCardTransaction where GiftCardID='{0}' and convert(date,TransactionDate)=convert(date,GETDATE())", iGiftCardID);
                                    string cs = sqlserver.GetValue();
                                    int t;
                                    if (int.TryParse(cs, out t))
                                    {
                                        fTimes = t;
                                    }
                                }
                                sqlserver.Dispose();
                                // With uses left today, the whole payment becomes the discount and
                                // p drops to 0. Example: with 1 use per day and 0 used, the order
                                // is free; after one use, it is charged in full.
                                if (MaxTimesPerDay > fTimes)
                                {
                                    discountamount = p;
                                    p = 0;
                                    this.tPayment.Text = "0";
                                }
                                System.Text.StringBuilder s = new StringBuilder();
                                s.AppendLine(this.tDesc.Text);
                                s.AppendLine("预存" + Prestoreamount + "元");
                                s.AppendLine(string.Format("免费{0}天,剩余{1}天", FreeDays, fDaysleft + 1));
                                s.AppendLine(string.Format("单日可用{0}次", MaxTimesPerDay));
                                s.AppendLine(string.Format("今日已用{0}次,可用{1}次", fTimes, MaxTimesPerDay - fTimes));
                                this.tDesc.Text = s.ToString();
                            }
                            else
                            {
                                this.tDesc.Text = this.tDesc.Text + Environment.NewLine + string.Format("预存{0}元免费{1}天", balance, paras) + Environment.NewLine + "免费期已过";
                            }
                        }
                        else
                        {
                            // Other discounts come from Discount.Calculate on the capped payment.
                            // With RoundAmountType 6 or 8, the discount is rounded through
                            // _order.CalcRound before it is taken off.
                            discountamount = d.Calculate(_Payment);
                            int rtype = BELVANIA.Business.AppConfiguration.GetValue("RoundAmountType", 0);

                            if (rtype == 6 || rtype == 8)
                            {
                                discountamount = this._order.CalcRound(discountamount);
                            }
                            p = p - discountamount;
                            this.tPayment.Text = string.Format("{0}(折扣:{1})", p.ToString("C2"), discountamount.ToString("C2"));
                        }
                    }
                }

                decimal bp = 0;
                try
                {
                    // An empty or unparsable payout counts as 0.
                    string iiod = this.tBalancePayout.Text.Trim();
                    if (iiod.Length > 0)
                    {
                        bp = System.Convert.ToDecimal(iiod);
                    }
                }
                catch
                {

                }

                // For types other than 2, the payout comes out of what remains after payment.
                // Example: 90 spendable and a payment of 30 leave 60. A payout of 80 is cut to 60,
                // the box is rewritten to '60', which re-enters this handler, and the new balance
                // is 0.
                if (cardStyle != 2)
                {
                    decimal amount = balance - p;
                    if (amount < 0) amount = 0;
                    decimal newbalance = amount;
                    if (bp > 0)
                    {
                        newbalance = amount - bp;
                        if (newbalance < 0)
                        {
                            bp = amount;
                            newbalance = 0;
                            this.tBalancePayout.Text = ((double)bp).ToString();
                        }
                        // Only a positive payout enables OK here, and only for a card that passed
                        // GetData's checks.
                        if (_GiftCardID > 0) this.btnOK.Enabled = true;
                    }
                   
                    _DataRow["BalancePayOut"] = bp;
                    // The unused product-times value is added back, since it was removed from the
                    // spendable balance but stays on the card.
                    this.tNewBalance.Text = (newbalance + _CardAmountBalanceTimes).ToString("C") + remains;
                    this.tBalancePayout.Enabled = true;
                }
                else
                {
                    // Type 2 cards take no payout. The box is disabled, and the new balance shows
                    // the spendable amount plus the product-times value, without subtracting the
                    // payment.
                    this.tNewBalance.Text = (balance + _CardAmountBalanceTimes).ToString("C") + remains;
                    this.tBalancePayout.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the server for the card's balance through BridaVo, reports success or a connection
        /// error, then recomputes the display. Buttons are disabled, and DoEvents lets the status
        /// text paint before the blocking call; IsChecking stops a repeat while messages are
        /// pumped.
        /// </summary>
        private void btnCheckNet_Click(object sender, System.EventArgs e)
        {
            if (CardNumberReader.Text.Trim().Length < 1 || this.IsChecking == true)
                return;
            this.labelError.Text = BELVANIA.Language.Get("Checkingthecard", "Checking the card ...");
            this.IsChecking = true;
            this.btnCheckNet.Enabled = false;
            this.btnClose.Enabled = false;
            this.btnOK.Enabled = false;
            this.btnCustomer.Enabled = false;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                decimal valueloc = -9999999;
                decimal value = decimal.MinusOne;

                if (_DataRow != null && _DataRow.ItemArray.Length > 0)
                {
                    int id = System.Convert.ToInt32(_DataRow["GiftCardID"]);
                    valueloc = System.Convert.ToDecimal(_DataRow["GiftCardBalance"]);
                    if (_CurBalance.ContainsKey(id))
                    {
                        valueloc += _CurBalance[id];
                    }
                }
                value = App.BridaVo.GetGiftCardBalanceByNumber(_DataRow["CardNumber"].ToString());
                // decimal.MinusOne marks a failed request.
                if (value == decimal.MinusOne)
                {

                    App.POSError(BELVANIA.Language.Get("ThereisanerrorconnectingtotheserverPleasecheckthenetworkconnection", "There is an error connecting to the server. Please check the network connection."));
                }
                else
                {
                    this.labelError.Text = "网络核卡成功!";
                }
                tBalancePayout_TextChanged(tBalancePayout, null);
            }
            catch (Exception ex)
            {
                this.labelError.Text = BELVANIA.Language.Get("Checkedthecard", "Checked the card fail...");
                App.POSError(string.Format("{0}{1}{2}:{3}", BELVANIA.Language.Get("ThereisanerrorconnectingtotheserverPleasecheckthenetworkconnection", "There is an error connecting to the server. Please check the network connection."), Environment.NewLine, BELVANIA.Language.Get("Error", "Error"), ex.Message));
            }
            // All four buttons are re-enabled whatever the outcome, OK included.
            this.btnCheckNet.Enabled = true;
            this.btnClose.Enabled = true;
            this.btnOK.Enabled = true;
            this.btnCustomer.Enabled = true;
            this.IsChecking = false;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Focuses the reader, giving it TabIndex 0, and starts the 500 ms polling timer. Each
        /// constructor calls it once, so the Tick handler is attached once.
        /// </summary>
        private void inittmer()
        {
            this.CardNumberReader.TabIndex = 0;
            this.CardNumberReader.Focus();
            this.timergetwxid.Enabled= true;
            this.timergetwxid.Interval = 500;
            this.timergetwxid.Tick+=new EventHandler(timergetwxid_Tick);
            this.timergetwxid.Start();
        }

        /// <summary>
        /// Blinks btnWx on ticks within 3 seconds of the last poll and polls for a scan ID
        /// otherwise, so a poll happens roughly every 3 seconds. An accepted ID is tagged on the
        /// order and resolved to a customer. That customer's contact value is passed to GetData,
        /// with App.WebService_Register.GetMd5 of the ID as the fallback.
        /// </summary>
        void timergetwxid_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - this.foretime).TotalMilliseconds < 3000)
            {
                this.btnWx.Visible = !this.btnWx.Visible;
            }
            else
            {
                this.btnWx.Visible = true;
                string WxID = BELVANIA.Instruction.Order.GetWxID();
                // && binds tighter than ||: a new ID must be longer than 3 characters, while a
                // known ID is accepted again once its last acceptance is over 60 seconds old.
                // Example: the same ID polled 20 s after acceptance is ignored; at 61 s it is
                // handled again.
                if (WxID.Length > 3 && !this.lastwxid.ContainsKey(WxID) || (this.lastwxid.ContainsKey(WxID) && (DateTime.Now - this.lastwxid[WxID]).TotalSeconds > 60))
                {
                    labelError.Text = "扫码成功";
                    System.Windows.Forms.Application.DoEvents();
                    if (this.lastwxid.ContainsKey(WxID))
                    {
                        this.lastwxid[WxID] = DateTime.Now;
                    }
                    else
                    {
                        this.lastwxid.Add(WxID, DateTime.Now);
                    }
                    // The ID goes onto the first order item whose WxID is shorter than 5
                    // characters; later items are left alone.
                    foreach (SalesOrderItem m in this.CurrentSalesOrder.Items)
                    {
                        if (m.WxID.Length < 5)
                        {
                            m.WxID = WxID;
                            break;
                        }
                    }

                    bool nomd5wx = true;

                    Customer mm = new Customer();
                    mm = mm.GetByWxID(WxID, App.ConsoleTerminal.TerminalNumber);
                    if (mm != null)
                    {
                        // The scanned customer is attached only when the order has no customer or
                        // one with an empty ID.
                        if (this.CurrentSalesOrder.Customer == null || this.CurrentSalesOrder.Customer.ID == Guid.Empty)
                        {
                            this.CurrentSalesOrder.Customer = mm;
                        }
                        // The first non-empty value among mobile, phone, email and full name is
                        // looked up. GetData skips it when it equals the number already loaded.
                        if (mm.Mobile.Length > 0)
                        {
                            nomd5wx = false;
                            GetData(mm.Mobile);
                        }
                        else if (mm.Phone.Length > 0)
                        {
                            nomd5wx = false;
                            GetData(mm.Phone);
                        }
                        else if (mm.Email.Length > 0)
                        {
                            nomd5wx = false;
                            GetData(mm.Email);
                        }
                        else if (mm.FullName.Length > 0)
                        {
                            nomd5wx = false;
                            GetData(mm.FullName);
                        }
                    }
                    // Falls back to the GetMd5 value when the customer had no contact value or
                    // when the lookup left OK disabled.
                    if (nomd5wx || btnOK.Enabled == false)
                    {
                        GetData(App.WebService_Register.GetMd5(WxID, 520));
                    }
                }
                // Reset after every poll, accepted or not, so the next poll waits another 3
                // seconds.
                this.foretime = DateTime.Now;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The keypad group holds labels '1' to '9', '0', '&lt;&lt;' and 'Clr'. The payout box, its
        /// label, btnCheckNet and btnWx start hidden, and OK, Customer and Check Net start
        /// disabled. The Load handler enables Customer and GetData enables OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGiftCard));
            this.labelCardNumber = new System.Windows.Forms.Label();
            this.lblPayment = new System.Windows.Forms.Label();
            this.tPayment = new System.Windows.Forms.TextBox();
            this.labelType = new System.Windows.Forms.Label();
            this.tType = new System.Windows.Forms.TextBox();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.tExpiryDate = new System.Windows.Forms.TextBox();
            this.labelDesc = new System.Windows.Forms.Label();
            this.tDesc = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            this.groupBoxPartySize = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.PartySize0 = new System.Windows.Forms.Label();
            this.PartySize9 = new System.Windows.Forms.Label();
            this.PartySize8 = new System.Windows.Forms.Label();
            this.PartySize7 = new System.Windows.Forms.Label();
            this.PartySize6 = new System.Windows.Forms.Label();
            this.PartySize5 = new System.Windows.Forms.Label();
            this.PartySize4 = new System.Windows.Forms.Label();
            this.PartySize3 = new System.Windows.Forms.Label();
            this.PartySize2 = new System.Windows.Forms.Label();
            this.lblNewBalance = new System.Windows.Forms.Label();
            this.tNewBalance = new System.Windows.Forms.TextBox();
            this.lblCurrntBalance = new System.Windows.Forms.Label();
            this.tCurrentBalance = new System.Windows.Forms.TextBox();
            this.btnCustomer = new System.Windows.Forms.Button();
            this.lblBalancePayout = new System.Windows.Forms.Label();
            this.tBalancePayout = new System.Windows.Forms.TextBox();
            this.btnCheckNet = new System.Windows.Forms.Button();
            this.CardNumberReader = new BELVANIA.CardReader.TextBox_CardReader();
            this.btnWx = new System.Windows.Forms.Button();
            this.groupBoxPartySize.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCardNumber
            // 
            this.labelCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelCardNumber.AutoSize = true;
            this.labelCardNumber.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCardNumber.ForeColor = System.Drawing.Color.Red;
            this.labelCardNumber.Location = new System.Drawing.Point(85, 182);
            this.labelCardNumber.Name = "labelCardNumber";
            this.labelCardNumber.Size = new System.Drawing.Size(107, 16);
            this.labelCardNumber.TabIndex = 117;
            this.labelCardNumber.Text = "Card number";
            // 
            // lblPayment
            // 
            this.lblPayment.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPayment.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayment.Location = new System.Drawing.Point(20, 276);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.Size = new System.Drawing.Size(154, 22);
            this.lblPayment.TabIndex = 119;
            this.lblPayment.Text = "Payment";
            this.lblPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tPayment
            // 
            this.tPayment.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tPayment.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tPayment.Location = new System.Drawing.Point(180, 274);
            this.tPayment.Name = "tPayment";
            this.tPayment.ReadOnly = true;
            this.tPayment.Size = new System.Drawing.Size(288, 29);
            this.tPayment.TabIndex = 118;
            this.tPayment.TabStop = false;
            // 
            // labelType
            // 
            this.labelType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelType.Location = new System.Drawing.Point(20, 403);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(154, 22);
            this.labelType.TabIndex = 121;
            this.labelType.Text = "Type";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tType
            // 
            this.tType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tType.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tType.Location = new System.Drawing.Point(180, 401);
            this.tType.Name = "tType";
            this.tType.ReadOnly = true;
            this.tType.Size = new System.Drawing.Size(288, 29);
            this.tType.TabIndex = 120;
            this.tType.TabStop = false;
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblExpiryDate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblExpiryDate.Location = new System.Drawing.Point(20, 370);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(154, 22);
            this.lblExpiryDate.TabIndex = 123;
            this.lblExpiryDate.Text = "Expiry Date";
            this.lblExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tExpiryDate
            // 
            this.tExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tExpiryDate.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tExpiryDate.Location = new System.Drawing.Point(180, 369);
            this.tExpiryDate.Name = "tExpiryDate";
            this.tExpiryDate.ReadOnly = true;
            this.tExpiryDate.Size = new System.Drawing.Size(288, 29);
            this.tExpiryDate.TabIndex = 122;
            this.tExpiryDate.TabStop = false;
            // 
            // labelDesc
            // 
            this.labelDesc.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDesc.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDesc.Location = new System.Drawing.Point(20, 437);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(154, 22);
            this.labelDesc.TabIndex = 125;
            this.labelDesc.Text = "Description";
            this.labelDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tDesc
            // 
            this.tDesc.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tDesc.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tDesc.Location = new System.Drawing.Point(180, 434);
            this.tDesc.Multiline = true;
            this.tDesc.Name = "tDesc";
            this.tDesc.ReadOnly = true;
            this.tDesc.Size = new System.Drawing.Size(288, 140);
            this.tDesc.TabIndex = 124;
            this.tDesc.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(293, 589);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 55);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClose.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(418, 589);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 55);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelError
            // 
            this.labelError.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelError.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(85, 243);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(383, 28);
            this.labelError.TabIndex = 128;
            this.labelError.Text = "errors";
            this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxPartySize
            // 
            this.groupBoxPartySize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxPartySize.Controls.Add(this.label1);
            this.groupBoxPartySize.Controls.Add(this.label2);
            this.groupBoxPartySize.Controls.Add(this.label5);
            this.groupBoxPartySize.Controls.Add(this.PartySize0);
            this.groupBoxPartySize.Controls.Add(this.PartySize9);
            this.groupBoxPartySize.Controls.Add(this.PartySize8);
            this.groupBoxPartySize.Controls.Add(this.PartySize7);
            this.groupBoxPartySize.Controls.Add(this.PartySize6);
            this.groupBoxPartySize.Controls.Add(this.PartySize5);
            this.groupBoxPartySize.Controls.Add(this.PartySize4);
            this.groupBoxPartySize.Controls.Add(this.PartySize3);
            this.groupBoxPartySize.Controls.Add(this.PartySize2);
            this.groupBoxPartySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxPartySize.Location = new System.Drawing.Point(37, 5);
            this.groupBoxPartySize.Name = "groupBoxPartySize";
            this.groupBoxPartySize.Size = new System.Drawing.Size(479, 168);
            this.groupBoxPartySize.TabIndex = 100;
            this.groupBoxPartySize.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(391, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 54);
            this.label1.TabIndex = 58;
            this.label1.Text = "Clr";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(391, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 54);
            this.label2.TabIndex = 57;
            this.label2.Text = "<<";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(28, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 54);
            this.label5.TabIndex = 56;
            this.label5.Text = "1";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize0
            // 
            this.PartySize0.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize0.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize0.Location = new System.Drawing.Point(320, 96);
            this.PartySize0.Name = "PartySize0";
            this.PartySize0.Size = new System.Drawing.Size(60, 54);
            this.PartySize0.TabIndex = 51;
            this.PartySize0.Text = "0";
            this.PartySize0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize9
            // 
            this.PartySize9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize9.Location = new System.Drawing.Point(249, 96);
            this.PartySize9.Name = "PartySize9";
            this.PartySize9.Size = new System.Drawing.Size(60, 54);
            this.PartySize9.TabIndex = 50;
            this.PartySize9.Text = "9";
            this.PartySize9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize8
            // 
            this.PartySize8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize8.Location = new System.Drawing.Point(175, 96);
            this.PartySize8.Name = "PartySize8";
            this.PartySize8.Size = new System.Drawing.Size(60, 54);
            this.PartySize8.TabIndex = 49;
            this.PartySize8.Text = "8";
            this.PartySize8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize7
            // 
            this.PartySize7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize7.Location = new System.Drawing.Point(102, 96);
            this.PartySize7.Name = "PartySize7";
            this.PartySize7.Size = new System.Drawing.Size(60, 54);
            this.PartySize7.TabIndex = 48;
            this.PartySize7.Text = "7";
            this.PartySize7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize6
            // 
            this.PartySize6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize6.Location = new System.Drawing.Point(28, 98);
            this.PartySize6.Name = "PartySize6";
            this.PartySize6.Size = new System.Drawing.Size(60, 54);
            this.PartySize6.TabIndex = 47;
            this.PartySize6.Text = "6";
            this.PartySize6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize5
            // 
            this.PartySize5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize5.Location = new System.Drawing.Point(320, 27);
            this.PartySize5.Name = "PartySize5";
            this.PartySize5.Size = new System.Drawing.Size(60, 54);
            this.PartySize5.TabIndex = 46;
            this.PartySize5.Text = "5";
            this.PartySize5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize4
            // 
            this.PartySize4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize4.Location = new System.Drawing.Point(249, 27);
            this.PartySize4.Name = "PartySize4";
            this.PartySize4.Size = new System.Drawing.Size(60, 54);
            this.PartySize4.TabIndex = 45;
            this.PartySize4.Text = "4";
            this.PartySize4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize3
            // 
            this.PartySize3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize3.Location = new System.Drawing.Point(175, 27);
            this.PartySize3.Name = "PartySize3";
            this.PartySize3.Size = new System.Drawing.Size(60, 54);
            this.PartySize3.TabIndex = 44;
            this.PartySize3.Text = "3";
            this.PartySize3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize2
            // 
            this.PartySize2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.PartySize2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PartySize2.Location = new System.Drawing.Point(102, 27);
            this.PartySize2.Name = "PartySize2";
            this.PartySize2.Size = new System.Drawing.Size(60, 54);
            this.PartySize2.TabIndex = 43;
            this.PartySize2.Text = "2";
            this.PartySize2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNewBalance
            // 
            this.lblNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblNewBalance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNewBalance.Location = new System.Drawing.Point(20, 339);
            this.lblNewBalance.Name = "lblNewBalance";
            this.lblNewBalance.Size = new System.Drawing.Size(154, 22);
            this.lblNewBalance.TabIndex = 131;
            this.lblNewBalance.Text = "New Balance";
            this.lblNewBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tNewBalance
            // 
            this.tNewBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tNewBalance.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tNewBalance.Location = new System.Drawing.Point(180, 337);
            this.tNewBalance.Name = "tNewBalance";
            this.tNewBalance.ReadOnly = true;
            this.tNewBalance.Size = new System.Drawing.Size(288, 29);
            this.tNewBalance.TabIndex = 130;
            this.tNewBalance.TabStop = false;
            // 
            // lblCurrntBalance
            // 
            this.lblCurrntBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCurrntBalance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrntBalance.Location = new System.Drawing.Point(20, 308);
            this.lblCurrntBalance.Name = "lblCurrntBalance";
            this.lblCurrntBalance.Size = new System.Drawing.Size(154, 22);
            this.lblCurrntBalance.TabIndex = 133;
            this.lblCurrntBalance.Text = "Current Balance";
            this.lblCurrntBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tCurrentBalance
            // 
            this.tCurrentBalance.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tCurrentBalance.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tCurrentBalance.Location = new System.Drawing.Point(180, 305);
            this.tCurrentBalance.Name = "tCurrentBalance";
            this.tCurrentBalance.ReadOnly = true;
            this.tCurrentBalance.Size = new System.Drawing.Size(288, 29);
            this.tCurrentBalance.TabIndex = 132;
            this.tCurrentBalance.TabStop = false;
            // 
            // btnCustomer
            // 
            this.btnCustomer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCustomer.Enabled = false;
            this.btnCustomer.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCustomer.Location = new System.Drawing.Point(172, 589);
            this.btnCustomer.Name = "btnCustomer";
            this.btnCustomer.Size = new System.Drawing.Size(110, 55);
            this.btnCustomer.TabIndex = 134;
            this.btnCustomer.Text = "Customer";
            this.btnCustomer.UseVisualStyleBackColor = true;
            this.btnCustomer.Click += new System.EventHandler(this.btnCustomer_Click);
            // 
            // lblBalancePayout
            // 
            this.lblBalancePayout.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblBalancePayout.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBalancePayout.Location = new System.Drawing.Point(20, 559);
            this.lblBalancePayout.Name = "lblBalancePayout";
            this.lblBalancePayout.Size = new System.Drawing.Size(154, 22);
            this.lblBalancePayout.TabIndex = 136;
            this.lblBalancePayout.Text = "Balance Payout";
            this.lblBalancePayout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBalancePayout.Visible = false;
            // 
            // tBalancePayout
            // 
            this.tBalancePayout.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tBalancePayout.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tBalancePayout.Location = new System.Drawing.Point(180, 557);
            this.tBalancePayout.Name = "tBalancePayout";
            this.tBalancePayout.Size = new System.Drawing.Size(288, 29);
            this.tBalancePayout.TabIndex = 135;
            this.tBalancePayout.TabStop = false;
            this.tBalancePayout.Visible = false;
            this.tBalancePayout.TextChanged += new System.EventHandler(this.tBalancePayout_TextChanged);
            // 
            // btnCheckNet
            // 
            this.btnCheckNet.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCheckNet.Enabled = false;
            this.btnCheckNet.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheckNet.Location = new System.Drawing.Point(49, 589);
            this.btnCheckNet.Name = "btnCheckNet";
            this.btnCheckNet.Size = new System.Drawing.Size(110, 55);
            this.btnCheckNet.TabIndex = 137;
            this.btnCheckNet.Text = "Check Net";
            this.btnCheckNet.UseVisualStyleBackColor = true;
            this.btnCheckNet.Visible = false;
            this.btnCheckNet.Click += new System.EventHandler(this.btnCheckNet_Click);
            // 
            // CardNumberReader
            // 
            this.CardNumberReader.Location = new System.Drawing.Point(88, 207);
            this.CardNumberReader.Name = "CardNumberReader";
            this.CardNumberReader.Size = new System.Drawing.Size(380, 34);
            this.CardNumberReader.TabIndex = 0;
            this.CardNumberReader.Value = "";
            // 
            // btnWx
            // 
            this.btnWx.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnWx.BackgroundImage")));
            this.btnWx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWx.Location = new System.Drawing.Point(50, 206);
            this.btnWx.Name = "btnWx";
            this.btnWx.Size = new System.Drawing.Size(33, 32);
            this.btnWx.TabIndex = 138;
            this.btnWx.UseVisualStyleBackColor = true;
            this.btnWx.Visible = false;
            // 
            // FormGiftCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(555, 650);
            this.Controls.Add(this.btnWx);
            this.Controls.Add(this.btnCheckNet);
            this.Controls.Add(this.lblBalancePayout);
            this.Controls.Add(this.tBalancePayout);
            this.Controls.Add(this.btnCustomer);
            this.Controls.Add(this.CardNumberReader);
            this.Controls.Add(this.lblCurrntBalance);
            this.Controls.Add(this.tCurrentBalance);
            this.Controls.Add(this.lblNewBalance);
            this.Controls.Add(this.tNewBalance);
            this.Controls.Add(this.groupBoxPartySize);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.tDesc);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.tExpiryDate);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.tType);
            this.Controls.Add(this.lblPayment);
            this.Controls.Add(this.tPayment);
            this.Controls.Add(this.labelCardNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGiftCard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormGriftCard";
            this.Load += new System.EventHandler(this.FormGriftCard_Load);
            this.groupBoxPartySize.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
