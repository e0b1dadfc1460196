/*
 * Shows a borderless dialog that registers a new gift card at the till. The caller sets the card
 * value, sales amount, expiry and discount through setter-only properties before showing it, and
 * Load copies them into labels. Each change to the card number runs a database lookup that enables
 * Add and Print only when the number is not yet on file. A one-second timer polls for a WeChat ID
 * and either attaches the matching customer or puts a hash of the ID in the card number. Add takes
 * an optional password, runs the payment dialog, saves the card and its item rows, prints a
 * receipt, may send an SMS, then releases the reader and timer and closes with OK.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.PrintEnginee;
using System.Drawing;
using BELVANIA.Customers;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;
using BELVANIA.Instruction;
using BELVANIA.Business.GiftCard;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// The dialog ends with DialogResult OK only after a card is saved, and with Cancel on Close or
    /// when the IC server cannot be reached at load.
    /// </summary>
    public class NewGiftCard : Form
    {
        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.TextBox tDescription;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnAdd;
        private KeyboardCashinOut keyboardCashinOut1;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label LblCardValueTitle;
        private System.Windows.Forms.Label LblCardValue;
        private System.Windows.Forms.Label lblSalesAmountTitle;
        private System.Windows.Forms.Label lblSalesAmount;
        private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.Label lblExpiryDateTitle;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnRegistered;
        private BELVANIA.CardReader.TextBox_CardReader CardNumberReader;
        private System.Windows.Forms.DataGridView dgvCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.Button btnItem;
        private System.Windows.Forms.DataGridView dgvItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read-only view of the reader's text, so the caller can get the saved card number after
        /// the dialog returns OK.
        /// </summary>
        public string CardNumber { get { return CardNumberReader.Text; } }
        private User _CashUser = null;
        /// <summary>
        /// Polls for a WeChat ID; every closing path (failed load, successful add, Close) disposes
        /// it so no tick runs after the dialog ends.
        /// </summary>
        private System.Windows.Forms.Timer timergetwxid = new System.Windows.Forms.Timer();
        private Discount _Discount = null;
        /// <summary>
        /// The customer defaults to NonDeliveryCustomer before any control exists, so ShowCustomer
        /// at load has a customer to show. Both text boxes send the on-screen keyboard to
        /// themselves on Enter, and the reader's events drive the error label and the lookup.
        /// </summary>
        public NewGiftCard(User CashUser)
        {
            _Customer = new Customer().NonDeliveryCustomer;
            this._CashUser = CashUser;
            InitializeComponent();
            lblError.Text = string.Empty;
            Language.Set(this);
            keyboardCashinOut1.EnterKeyPressed += new EventHandler(keyboardCashinOut1_EnterKeyPressed);
            tDescription.Enter += new EventHandler(tBox_Enter);
            CardNumberReader.Enter += new EventHandler(tBox_Enter);
            CardNumberReader.Error_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_Error_Changed);
            CardNumberReader.Value_Changed += new BELVANIA.CardReader.TextBox_CardReader.CardReader_Changed(CardNumberReader_CardReader_Changed);
            inittmer();
        }

        /// <summary>
        /// Enabled = true and Start() both switch the timer on; the Tick handler is added here
        /// once, so calling this again would run the handler twice per tick.
        /// </summary>
        void inittmer()
        {
            timergetwxid.Enabled = true;
            timergetwxid.Interval = 1000;
            timergetwxid.Tick += timergetwxid_Tick;
            timergetwxid.Start();
        }
        /// <summary>
        /// Reentrancy guard for GetData: while a lookup runs, further value changes return at once
        /// instead of starting a second query.
        /// </summary>
        private bool isgeting = false;
        /// <summary>
        /// Runs every second. A returned ID of three characters or fewer counts as none. A known
        /// customer is attached and shown; otherwise the card number becomes GetMd5 of the ID and
        /// the description gets the bind label. The same ID seen again repeats the work on each
        /// tick.
        /// </summary>
        private void timergetwxid_Tick(object sender, EventArgs e)
        {
            var wxid = BELVANIA.Instruction.Order.GetWxID();
            if (wxid.Length > 3)
            {
                var customer = new Customer().GetByWxID(wxid, App.ConsoleTerminal.TerminalNumber);
                if (customer != null)
                {
                    SetCustomer(customer);
                    ShowCustomer();
                   
                }
                else
                {
                    CardNumberReader.Text =App.WebService_Register.GetMd5(wxid,520);
                    tDescription.Text = "绑定微信号";
                }
            }
        }

        /// <summary>
        /// Last card number whose lookup finished without a SQL error; GetData skips the query
        /// while the text still equals it.
        /// </summary>
        private string _GotNumber = string.Empty;
        /// <summary>
        /// Points the on-screen keyboard at whichever box just gained focus, so its keys type into
        /// that box.
        /// </summary>
        private void tBox_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        }
        private void CardNumberReader_Error_Changed(string msg)
        {
            lblError.Text = msg;
        }
        private void CardNumberReader_CardReader_Changed(string msg)
        {
            this.GetData();
        }
        /// <summary>
        /// Focus() returns whether the control took focus. When the reader takes it, focus moves
        /// straight on to the description. Only when it does not is the description tried, and if
        /// that succeeds, Add gets focus.
        /// </summary>
        private void keyboardCashinOut1_EnterKeyPressed(object sender, EventArgs e)
        {
            if (CardNumberReader.Focus())
            {
                tDescription.Focus();
            }
            else if (tDescription.Focus())
            {
                btnAdd.Focus();
            }
        }

        private void CashInCashOut_Resize(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Without a connectable console terminal, the reader is stopped and released, the timer
        /// disposed, a message shown and the dialog cancelled. Otherwise the values set by the
        /// caller are formatted. An expiry equal to MinDate (1 Jan 2500) shows as N/A, and a value
        /// of 100 with a discount shows as the C0 currency text followed by the discount name in
        /// parentheses.
        /// </summary>
        private void CashInCashOut_Load(object sender, EventArgs e)
        {
            dgvCustomer.Visible = false;
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                CardNumberReader.Stop();
                CardNumberReader.Dispose();
                timergetwxid.Dispose();
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
                var MinDate = new DateTime(2500, 1, 1);

                LblCardValue.Text = _Discount != null ? string.Format("{0}({1})", _CardValue.ToString("C0"), _Discount.Name) : _CardValue.ToString("C0");
                lblSalesAmount.Text = _SalesAmount.ToString("C0");
                lblExpiryDate.Text = MinDate != _ExpiryDate ? _ExpiryDate.ToLongDateString() : "N/A";
                keyboardCashinOut1.TargetControl = CardNumberReader;
                CardNumberReader.Focus();
                ShowCustomer();
            }
        }
        /// <summary>
        /// Id returned by the save; greater than zero means the card was stored. GetData resets it
        /// to 0 on each lookup.
        /// </summary>
        private int _GiftCardID = 0;
        private decimal _CardValue = 0;
        /// <summary>
        /// Setter-only inputs; they must be set before ShowDialog because Load reads them once to
        /// fill the labels.
        /// </summary>
        public decimal CardValue { set { _CardValue = value; } }
        private decimal _SalesAmount = 0;
        public decimal SalesAmount { set { _SalesAmount = value; } }
        /// <summary>
        /// Defaults to now when the caller sets no expiry; Load compares it with the 2500 sentinel
        /// to choose N/A.
        /// </summary>
        private DateTime _ExpiryDate = DateTime.Now;
        public DateTime ExpiryDate { set { _ExpiryDate = value; } }
        private string _ExpiryDateName = string.Empty;
        public string ExpiryDateName { set { _ExpiryDateName = value; } }
        public Discount DiscountValue { set { _Discount = value; } }

        #region Function 001.0A 
        /// <summary>
        /// Add and Print are disabled before the query, so they stay off when the text is empty, no
        /// pooled connection is returned or the call throws. The pooled connection is closed right
        /// after GetRows. Any row means the number exists and Add stays disabled; no rows enables
        /// both. _GotNumber is updated only when sql.Error is empty, so a failed query runs again
        /// on the next change. isgeting is cleared after the catch, so an exception does not leave
        /// the guard set.
        /// </summary>
        private void GetData()
        {
            if (isgeting || _GotNumber == CardNumberReader.Text) return;
            isgeting = true;

            lblError.Text = string.Empty;
            _GiftCardID = 0;
            btnAdd.Enabled = false;
            btnPrint.Enabled = false;
            try
            {
                if (CardNumberReader.Text.Length > 0)
                {
                    var Con = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "GiftCard.GetData");
                    if (Con != null)
                    {
                        var sql = new BELVANIA.Data.SqlServer();
                        sql.Connection = Con;
                        sql.CmdText = "spGet_GiftCardInfo";
                        sql.Param("@CardNumber", CardNumberReader.Text, 100);
                    
                        var rows = sql.GetRows();
                        ConnectionPool.ConnectionPool.Close(Con);
                        if (rows.Length > 0)
                        {
                            lblError.Text = Language.Get("ThisgiftcardhasalreadyexistedPleaseenteradifferentcardnumber", "This gift card has already existed. Please enter a different card number.");
                            btnAdd.Enabled = false;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnPrint.Enabled = true;
                        }
                        if (sql.Error.Length < 1)
                        {
                            _GotNumber = CardNumberReader.Text;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog("Get the card " + _GotNumber + " infomation error:" + ex.Message,"GiftCard.GetData");
            }
            isgeting = false;
        }
        #endregion

        /// <summary>
        /// 1 when no identified customer (empty Guid), 3 with a customer, and raised to 4 at save
        /// time when a discount id is set; Print lists customer details only for 3.
        /// </summary>
        private int CardType = 1;
        private Customer _Customer = null;
        /// <summary>
        /// Cancelling the password dialog aborts before anything else. Without a checkout printer
        /// the method returns silently before payment. Only an OK from frmPayment saves the card.
        /// Each item row's Tag must hold exactly five strings: [0] parsed as sf, [1] SKU, [2]
        /// amount, [3] quantity, [4] name. Failed parses give 0 and a quantity below 1 becomes 1.
        /// Errors on a row are swallowed so the other rows are still stored. The receipt is then
        /// printed, and an SMS is sent only with FlagSms, type 3 or more and a non-empty customer
        /// id. Its errors are swallowed so the saved card stands. frmP is disposed on every path
        /// that reaches payment.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var pwd =string.Empty;
            if(AppConfiguration.GetValue("FlagGiftCardPasswordEnabled",false))
            {
                var frm = new GiftCard.FrmPwd();
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                pwd = frm.Pwd;
            }



            CardType = _Customer.ID == Guid.Empty ? 1 : 3;
            var printer = App.GetCheckOutPrinter();
            if (printer == null) return;
            if (_Customer == null)
            {
                _Customer = new Customer();
            }
            var frmP = new frmPayment(_CashUser);
            frmP.CardValue = _CardValue;
            frmP.CardNumber = CardNumberReader.Text;
            frmP.SalesAmount = _SalesAmount;
            frmP.ExpiryDate = _ExpiryDate;
            frmP.ExpiryDateName = _ExpiryDateName;
            frmP.CustomerID = _Customer.ID;
            if (frmP.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var iDisId = _Discount != null ? _Discount.Id : 0;
                if (iDisId > 0)
                {
                    CardType = 4;
                }
                _GiftCardID = Function.AddGiftCard(CardNumberReader.Text,pwd, _CashUser.Id, _Customer.ID, iDisId, CardType, _ExpiryDate, _CardValue, _SalesAmount, tDescription.Text);
                if (_GiftCardID > 0)
                {
                    if (dgvItems.Rows.Count > 0)
                    {
                        for (int i = 0; i < dgvItems.Rows.Count; i++)
                        {
                            try
                            {
                                if (dgvItems.Rows[i].Tag == null) continue;
                                var rt = dgvItems.Rows[i].Tag as string[];
                                if (rt.Length != 5) continue;
                                int sf;
                                int.TryParse(rt[0], out sf);
                                string SkuNumber = rt[1];
                                string name = rt[4];
                                int amt;
                                int.TryParse(rt[2], out amt);
                                int qty;
                                int.TryParse(rt[3], out qty);
                                if (qty < 1) qty = 1;
                                Function.SetGiftCardItems(CardNumberReader.Text, SkuNumber, name, sf, amt,qty);
                            }
                            catch { }
                        }
                    }
                    btnPrint_Click(null, null);
                   
                    if (App.WebService_Register.FlagSms)
                    {
                        if (CardType >= 3 && _Customer != null && _Customer.ID != Guid.Empty)
                        {
                            try
                            {
                                
                                string mobile = _Customer.GetMobile();
                                if (mobile.Length > 0)
                                {
                                    var data = new Dictionary<string, string>();
                                    data.Add("顾客", _Customer.FullName);
                                    data.Add("卡号", CardNumberReader.Text.Trim());

                                    data.Add("面值", _CardValue.ToString("C2"));
                                    data.Add("金额", _SalesAmount.ToString("C2"));
                                    App.BridaVo.SendSms(mobile, "Customer.GiftCard.New", data);
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    CardNumberReader.Stop();
                    CardNumberReader.Dispose();
                    timergetwxid.Dispose();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            frmP.Dispose();


        }
        /// <summary>
        /// Stops the reader and releases it and the timer before cancelling, so no reader event or
        /// tick reaches a closed dialog.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            CardNumberReader.Stop();
            CardNumberReader.Dispose();
            timergetwxid.Dispose();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Receipt lines are built as plain strings and printed with a new SalesOrder for the card
        /// number as context. A receipt time more than a day old is reset to now. Item rows print
        /// Tag fields 1, 2 and 4 run together and replace the card value line. The discount is read
        /// again by id and its name printed only if found. The expiry uses the default DateTime
        /// format. Customer details appear only for type 3, with the phone skipped when it matches
        /// the mobile, and a blank customer line ends the slip.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Utility.WriteLog("new gift card start pinting...","GiftCard.New.btnPrint_Click");
          
            PrinterMapping printerMapping = App.GetCheckOutPrinter();
            if (printerMapping == null)
            {
                App.POSError("请先配置收银打印机");
                return;
            }
            Utility.WriteLog("CardType ..." + CardType.ToString(), "GiftCard.New.btnPrint_Click");
            Utility.WriteLog("sales store ..." + App.CurrentStore.StoreName, "GiftCard.New.btnPrint_Click");
            Utility.WriteLog("user ..." + _CashUser.FullName, "GiftCard.New.btnPrint_Click");
            List<string> PrintStr = new List<string>();
            var Sales = new SalesOrder().NewSalesOrder(CardNumberReader.Text);
            Sales.StoreID = App.CurrentStore.Id;
            Sales.Cashier = _CashUser;
            Sales.TerminalNumber = App.LocalTerminal.TerminalNumber;

            if (Sales.ReceiptDateTime < DateTime.Now.AddDays(-1)) Sales.ReceiptDateTime = DateTime.Now;

            Sales.OrderStartDateTime = DateTime.Now;

            PrintStr.Add(AppConfiguration.GetValue("GiftCardReceiptHeaderName", "Gift Card Receipt"));
            PrintStr.Add(string.Format("{0}: {1}", Language.Get("CardNumber", "Card Number"), CardNumberReader.Text));
            if (dgvItems.Rows.Count > 0)
            {
                for (int i = 0; i < dgvItems.Rows.Count; i++)
                {
                    if (dgvItems.Rows[i].Tag == null) continue;
                    var rt = dgvItems.Rows[i].Tag as string[];
                    if (rt.Length != 5) continue;
                    PrintStr.Add(rt[1] + rt[2] + rt[4]);

                }
            }
            else
            {
                PrintStr.Add(string.Format("{0}: {1:c2}", Language.Get("CardValue", "Card Value"), _CardValue));
            }
            PrintStr.Add(string.Format("{0}: {1:c2}", Language.Get("SalesAmount", "Amount"), _SalesAmount));

            int iDisId = _Discount != null ? _Discount.Id : 0;
            if (iDisId > 0)
            {
                var dis = new Discount().Get(iDisId);
                if (dis != null) PrintStr.Add(string.Format("{0}: {1}", Language.Get("Discount", "折扣率"), dis.Name));
            }

            PrintStr.Add(string.Format("{0}: {1}", Language.Get("ExpiryDate", "ExpiryDate"), _ExpiryDate));
            if (CardType == 3)
            {
                PrintStr.Add(string.Format("{0}: {1}", Language.Get("Customer", "Customer"), _Customer.FullName));
                if (_Customer.Mobile.Length > 0)
                {
                    PrintStr.Add(string.Format("{0}: {1}", Language.Get("Mobile", "Mobile"), _Customer.Mobile));
                }
                if (_Customer.Phone.Length > 0 && _Customer.Phone != _Customer.Mobile)
                {
                    PrintStr.Add(string.Format("{0}: {1}", Language.Get("Phone", "Phone"), _Customer.Phone));
                }
                if (_Customer.Email.Length > 0)
                {
                    PrintStr.Add(string.Format("{0}: {1}", Language.Get("Email", "Email"), _Customer.Email));
                }
            }
            PrintStr.Add("");
            PrintStr.Add(string.Format("{0}: {1}", Language.Get("Customer", "Customer"), "____________________"));
            Utility.WriteLog("PrintByDataList .printer." + printerMapping.LogicPrinter.Name +" ---"+ printerMapping.PhysicalPrinter, "GiftCard.New.btnPrint_Click");
            App.PrintEnginee.PrintByDataList(PrintStr, printerMapping,Sales);
        }
        private void tCardNumber_TextChanged(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;
        }

        /// <summary>
        /// An OK choice attaches and shows the customer. Any other result hides the grid, reverts
        /// to NonDeliveryCustomer and sets the button back to black, undoing the red mark
        /// ShowCustomer applies.
        /// </summary>
        private void btnRegistered_Click(object sender, EventArgs e)
        {
            var frm = new FrmGetCustomer();
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetCustomer(frm.SelectCustomer);
                ShowCustomer();

            }
            else
            {
                dgvCustomer.Visible = false;
                _Customer = new Customer().NonDeliveryCustomer;
                this.btnRegistered.ForeColor = Color.Black;
            }
            frm.Dispose();
        }
        /// <summary>
        /// Only stores the customer; ShowCustomer must follow to refresh the grid, the button
        /// colour and CardType.
        /// </summary>
        public void SetCustomer(Customer SelectCustomer)
        {
            _Customer = SelectCustomer;
        }
        /// <summary>
        /// Rebuilds five label/value rows from the current customer, marks the Register button red
        /// and recomputes CardType. An empty card number is filled with the customer's mobile, so
        /// that number becomes the card number.
        /// </summary>
        public void ShowCustomer()
        {
            if (_Customer == null) return;
            dgvCustomer.Rows.Clear();
            dgvCustomer.Rows.Add(new object[] { Language.Get("Customer", "Customer"), _Customer.FullName });
            dgvCustomer.Rows.Add(new object[] { Language.Get("Phone", "Phone#"), _Customer.Phone });
            dgvCustomer.Rows.Add(new object[] { Language.Get("Moblile", "Cell Phone#"), _Customer.Mobile });
            dgvCustomer.Rows.Add(new object[] { Language.Get("Email", "Email"), _Customer.Email });
            dgvCustomer.Rows.Add(new object[] { Language.Get("Address", "Address"), _Customer.Address });
            dgvCustomer.Visible = true;
          
            this.btnRegistered.ForeColor = Color.Red;
            CardType = _Customer.ID == Guid.Empty ? 1 : 3;
            if (CardNumberReader.Text.Length < 1)
            {
                CardNumberReader.Text = _Customer.Mobile;
            }
        }

        /// <summary>
        /// DataItemDisplay holds records split by '|' (empty ones dropped) with fields split by
        /// '~'. Each row shows fields 1, 2 and 4 joined, so "a~b~c~d~e" displays "bce", and keeps
        /// the whole array in Tag for Add and Print. On OK the grid is cleared even when the string
        /// is empty, but card value and sales amount are replaced by the dialog's totals only when
        /// items exist.
        /// </summary>
        private void btnItem_Click(object sender, EventArgs e)
        {
            var frm = new BELVANIA.GiftCard.frmGiftCardItem();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgvItems.Rows.Clear();
                if (frm.DataItemDisplay.Length > 0)
                {
                    int n = 0;
                    var lt = frm.DataItemDisplay.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var v in lt)
                    {
                        var lt2 = v.Split(new char[] { '~' });
                        dgvItems.Rows.Add(new object[] { lt2[1] + lt2[2] + lt2[4] });
                        dgvItems.Rows[n].Tag = lt2;
                        n++;
                    }
                    this._CardValue = frm.CardValue;
                    _SalesAmount = frm.Price;
                    LblCardValue.Text = _CardValue.ToString("C2");
                    lblSalesAmount.Text = _SalesAmount.ToString("C2");
                }
            }

        }

    
        #region Designer Code
        /// <summary>
        /// Releases designer components only on an explicit dispose, then lets the base Form
        /// release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; Add and Print start disabled here, and only a successful GetData lookup
        /// enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.tDescription = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.keyboardCashinOut1 = new KeyboardCashinOut();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.LblCardValueTitle = new System.Windows.Forms.Label();
            this.LblCardValue = new System.Windows.Forms.Label();
            this.lblSalesAmountTitle = new System.Windows.Forms.Label();
            this.lblSalesAmount = new System.Windows.Forms.Label();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.lblExpiryDateTitle = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnRegistered = new System.Windows.Forms.Button();
            this.dgvCustomer = new System.Windows.Forms.DataGridView();
            this.ColumnKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnItem = new System.Windows.Forms.Button();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardNumberReader = new BELVANIA.CardReader.TextBox_CardReader();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardNumber.Location = new System.Drawing.Point(348, 290);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(269, 20);
            this.lblCardNumber.TabIndex = 39;
            this.lblCardNumber.Text = "Card Number";
            // 
            // tDescription
            // 
            this.tDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tDescription.Location = new System.Drawing.Point(352, 371);
            this.tDescription.Multiline = true;
            this.tDescription.Name = "tDescription";
            this.tDescription.Size = new System.Drawing.Size(444, 47);
            this.tDescription.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(898, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 44);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAdd.Enabled = false;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(690, 424);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 35);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(348, 348);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(267, 20);
            this.lblDescription.TabIndex = 52;
            this.lblDescription.Text = "Description";
            // 
            // lblError
            // 
            this.lblError.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(133, 462);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(733, 20);
            this.lblError.TabIndex = 56;
            this.lblError.Text = "error";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblCardValueTitle
            // 
            this.LblCardValueTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.LblCardValueTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblCardValueTitle.Location = new System.Drawing.Point(127, 290);
            this.LblCardValueTitle.Name = "LblCardValueTitle";
            this.LblCardValueTitle.Size = new System.Drawing.Size(202, 20);
            this.LblCardValueTitle.TabIndex = 57;
            this.LblCardValueTitle.Text = "Card Value";
            this.LblCardValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LblCardValue
            // 
            this.LblCardValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.LblCardValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblCardValue.Location = new System.Drawing.Point(127, 313);
            this.LblCardValue.Name = "LblCardValue";
            this.LblCardValue.Size = new System.Drawing.Size(202, 20);
            this.LblCardValue.TabIndex = 58;
            this.LblCardValue.Text = "Card Value";
            this.LblCardValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSalesAmountTitle
            // 
            this.lblSalesAmountTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSalesAmountTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesAmountTitle.Location = new System.Drawing.Point(127, 348);
            this.lblSalesAmountTitle.Name = "lblSalesAmountTitle";
            this.lblSalesAmountTitle.Size = new System.Drawing.Size(202, 20);
            this.lblSalesAmountTitle.TabIndex = 59;
            this.lblSalesAmountTitle.Text = "Sales Amount";
            this.lblSalesAmountTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSalesAmount
            // 
            this.lblSalesAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSalesAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesAmount.Location = new System.Drawing.Point(107, 371);
            this.lblSalesAmount.Name = "lblSalesAmount";
            this.lblSalesAmount.Size = new System.Drawing.Size(222, 20);
            this.lblSalesAmount.TabIndex = 60;
            this.lblSalesAmount.Text = "SalesAmount";
            this.lblSalesAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblExpiryDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiryDate.Location = new System.Drawing.Point(84, 428);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(245, 20);
            this.lblExpiryDate.TabIndex = 62;
            this.lblExpiryDate.Text = "SalesAmount";
            this.lblExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExpiryDateTitle
            // 
            this.lblExpiryDateTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblExpiryDateTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiryDateTitle.Location = new System.Drawing.Point(127, 405);
            this.lblExpiryDateTitle.Name = "lblExpiryDateTitle";
            this.lblExpiryDateTitle.Size = new System.Drawing.Size(202, 20);
            this.lblExpiryDateTitle.TabIndex = 61;
            this.lblExpiryDateTitle.Text = "ExpiryDate";
            this.lblExpiryDateTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPrint.Enabled = false;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(601, 424);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 35);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnRegistered
            // 
            this.btnRegistered.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRegistered.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRegistered.Location = new System.Drawing.Point(455, 424);
            this.btnRegistered.Name = "btnRegistered";
            this.btnRegistered.Size = new System.Drawing.Size(90, 35);
            this.btnRegistered.TabIndex = 3;
            this.btnRegistered.Text = "Register";
            this.btnRegistered.UseVisualStyleBackColor = true;
            this.btnRegistered.Click += new System.EventHandler(this.btnRegistered_Click);
            // 
            // dgvCustomer
            // 
            this.dgvCustomer.AllowUserToAddRows = false;
            this.dgvCustomer.AllowUserToDeleteRows = false;
            this.dgvCustomer.AllowUserToResizeColumns = false;
            this.dgvCustomer.AllowUserToResizeRows = false;
            this.dgvCustomer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgvCustomer.BackgroundColor = System.Drawing.Color.White;
            this.dgvCustomer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomer.ColumnHeadersVisible = false;
            this.dgvCustomer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnKey,
            this.ColumnValue});
            this.dgvCustomer.EnableHeadersVisualStyles = false;
            this.dgvCustomer.Location = new System.Drawing.Point(504, 489);
            this.dgvCustomer.MultiSelect = false;
            this.dgvCustomer.Name = "dgvCustomer";
            this.dgvCustomer.RowHeadersVisible = false;
            this.dgvCustomer.RowTemplate.Height = 23;
            this.dgvCustomer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomer.Size = new System.Drawing.Size(312, 126);
            this.dgvCustomer.TabIndex = 63;
            // 
            // ColumnKey
            // 
            this.ColumnKey.HeaderText = "Key";
            this.ColumnKey.Name = "ColumnKey";
            this.ColumnKey.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnValue.HeaderText = "Value";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // btnItem
            // 
            this.btnItem.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem.Location = new System.Drawing.Point(366, 424);
            this.btnItem.Name = "btnItem";
            this.btnItem.Size = new System.Drawing.Size(90, 35);
            this.btnItem.TabIndex = 65;
            this.btnItem.Text = "Item";
            this.btnItem.UseVisualStyleBackColor = true;
            this.btnItem.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AllowUserToResizeColumns = false;
            this.dgvItems.AllowUserToResizeRows = false;
            this.dgvItems.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgvItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.ColumnHeadersVisible = false;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.dgvItems.EnableHeadersVisualStyles = false;
            this.dgvItems.Location = new System.Drawing.Point(193, 489);
            this.dgvItems.MultiSelect = false;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 23;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(305, 126);
            this.dgvItems.TabIndex = 66;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Key";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // CardNumberReader
            // 
            this.CardNumberReader.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CardNumberReader.Location = new System.Drawing.Point(352, 313);
            this.CardNumberReader.Name = "CardNumberReader";
            this.CardNumberReader.Size = new System.Drawing.Size(444, 31);
            this.CardNumberReader.TabIndex = 1;
            this.CardNumberReader.Value = "";
            // 
            // keyboardCashinOut1
            // 
            this.keyboardCashinOut1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.keyboardCashinOut1.Location = new System.Drawing.Point(133, 36);
            this.keyboardCashinOut1.Name = "keyboardCashinOut1";
            this.keyboardCashinOut1.Size = new System.Drawing.Size(733, 252);
            this.keyboardCashinOut1.TabIndex = 46;
            this.keyboardCashinOut1.TabStop = false;
            this.keyboardCashinOut1.TargetControl = null;
            // 
            // NewGiftCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(1000, 626);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.btnItem);
            this.Controls.Add(this.dgvCustomer);
            this.Controls.Add(this.CardNumberReader);
            this.Controls.Add(this.btnRegistered);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.lblExpiryDateTitle);
            this.Controls.Add(this.lblSalesAmount);
            this.Controls.Add(this.lblSalesAmountTitle);
            this.Controls.Add(this.LblCardValue);
            this.Controls.Add(this.LblCardValueTitle);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.keyboardCashinOut1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tDescription);
            this.Controls.Add(this.lblCardNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NewGiftCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.CashInCashOut_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
