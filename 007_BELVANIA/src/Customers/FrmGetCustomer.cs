/*
 * A full-screen dialog for finding a customer, either by typing a keyword on the on-screen
 * keyboard or by scanning a code whose WeChat ID is written to a data file. A one-second timer
 * drives both paths. Each tick consumes a recent "wxid.txt" and closes with OK if that ID is bound
 * to a customer. Each tick also reruns the search when the keyboard text has changed. InitCoumter
 * pages through the [dbo].[GetCustomersBySearch] results, and ShowCustomers renders them. Child
 * dialogs stop the timer while open and restart it afterwards, and callers read SelectCustomer
 * once the dialog returns OK.
 */
using BELVANIA.Business;
using BELVANIA.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace BELVANIA.Customers
{
	/// <summary>
	/// 获取会员卡窗口
	/// </summary>
	public class FrmGetCustomer : System.Windows.Forms.Form
	{
        private Panel pnlContent;
        private Label label1;
        private DataGridView dataGridViewGuest;
        private DataGridViewTextBoxColumn CardNumber;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnStore;
        private DataGridViewTextBoxColumn ColumnLevel;
        private DataGridViewTextBoxColumn ColumnPoints;
        private DataGridViewTextBoxColumn phone;
        private DataGridViewTextBoxColumn OnAccountLimit;
        private DataGridViewTextBoxColumn OnAccountAmount;
        private DataGridViewTextBoxColumn ColumnDate;
        private Button btnDetail;
        private Button btnNew;
        private Button btnSelect;
        private Button btnExpense;
        private Button btnVip;
        private Panel panel1;
        private BELVANIA.Forms.FromKeyBoard fromKeyBoard1;
        private Button btnCloseTop;
        private Label lblMsg;
        private Button btnUp;
        private Button btnDown;
        private Button btnCancel;
        private System.Windows.Forms.Timer timergetwxid = new System.Windows.Forms.Timer();

        private PictureBox picWxGetting;
        private Label lblWx;


        /// <summary>
        /// Orders grid rows by one column index. Cells that both parse as doubles compare
        /// numerically, and any parse failure falls back to culture-sensitive string comparison;
        /// SortMode 1 keeps ascending order and -1 reverses it.
        /// </summary>
        private class RowComparer : IComparer
        {
            private int sortmode = 1;
            private int index = 0;
            public RowComparer(int Index, int SortMode)
            {
                index = Index;
                sortmode = SortMode;
            }
            #region IComparer Members

            public int Compare(object x, object y)
            {
                DataGridViewRow dgvx = (DataGridViewRow)x;
                DataGridViewRow dgvy = (DataGridViewRow)y;
                // Formats 5 as currency in the current culture and keeps only its first character,
                // which is removed from both cells so that formatted amounts compare as plain
                // numbers.
                decimal sampleValue = new decimal(5);
                string strCurrencyPrefix = sampleValue.ToString("c2").Substring(0, 1);

                string xstr = dgvx.Cells[index].Value.ToString().Replace(strCurrencyPrefix, "");
                // Colons are stripped so time-like text such as "10:30" parses as 1030.
                xstr = xstr.Replace(":", "");

                string ystr = dgvy.Cells[index].Value.ToString().Replace(strCurrencyPrefix, "");
                ystr = ystr.Replace(":", "");

                
                int iReturn = 0;

                 try
                {
                    double x1 = Convert.ToDouble(xstr);
                    double y1 = Convert.ToDouble(ystr);
                    if (x1 > y1)
                        iReturn = 1;
                    else if (x1 < y1)
                        iReturn = -1;
                    
                }
                catch 
                {
                    iReturn = String.Compare(xstr, ystr);
                }
                // Multiplying by -1 flips every comparison, giving descending order.
                return iReturn * sortmode;

            }

            #endregion
        }
        /// <summary>
        /// Starts at "init" so the first timer tick after load sees a different keyboard value and
        /// reloads from page 1.
        /// </summary>
        private string keywords = "init";
        /// <summary>
        /// False while a query is running; the timer only checks for keyword changes when this is
        /// true.
        /// </summary>
        bool IsGetted = false;
        private DataSet ds = new DataSet();
        /// <summary>
        /// Always the next page to request, because InitCoumter post-increments it; after page 1 is
        /// shown it holds 2.
        /// </summary>
        private int CurPage = 1;
        private bool _IsGiftCard = false;

        private Customer _selectCustomer = null;
        private string _PhoneNumber = string.Empty;

        /// <summary>
        /// Column index mapped to the last sort direction used for it (1 or -1).
        /// </summary>
        private Dictionary<int, int> SortMode = new Dictionary<int, int>();

        private System.ComponentModel.IContainer components = null;
        public FrmGetCustomer()
        {
            InitializeComponent();
            Language.Set(this);
            inittmer();
        }
        public FrmGetCustomer(Customer CurCustomer)
        {
            InitializeComponent();
            Language.Set(this);
            _selectCustomer = CurCustomer;
            inittmer();
        }
        public FrmGetCustomer(bool IsGiftCard)
        {
            _IsGiftCard = IsGiftCard;
            InitializeComponent();
            Language.Set(this);
            inittmer();
        }

        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the tick handler can touch controls
        /// directly. Each constructor calls this once, so the handler is attached once.
        /// </summary>
        private void inittmer()
        {
            timergetwxid.Enabled = true;
            timergetwxid.Interval = 1000;
            timergetwxid.Tick += new EventHandler(timergetwxid_Tick);
            timergetwxid.Start();
        }

        private void timergetwxid_Tick(object sender, EventArgs e)
        {
            // Toggling visibility every second makes the scan indicator blink.
            this.picWxGetting.Visible = !this.picWxGetting.Visible;
            Application.DoEvents();
            string filepath = Cache.GetDataDir("wxid.txt");
            if (System.IO.File.Exists(filepath))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(filepath);
                // Only files written within the last 60 seconds are read. The delete below runs
                // whenever the file exists, so each scan is consumed once and stale files are
                // discarded unread.
                if ((DateTime.Now - file.LastWriteTime).TotalSeconds < 60)
                {
                    string wxid = System.IO.File.ReadAllText(filepath);
                    // Content of three characters or fewer is ignored.
                    if (wxid.Length > 3)
                    {
                        lblWx.Text = "扫码成功";
                        Application.DoEvents();
                        Customer curcustomer = new Customer().GetByWxID(wxid, App.ConsoleTerminal.TerminalNumber);
                        if (curcustomer != null)
                        {
                            timergetwxid.Stop();
                            _selectCustomer = curcustomer;
                            // Setting DialogResult closes the modal dialog, and SelectCustomer
                            // then returns the scanned customer.
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                            lblWx.Text = "扫码成功,但此微信号尚未绑定会员！";
                    }
                }
                System.IO.File.Delete(filepath);
            }
            Application.DoEvents();


            // The keyboard's TextChanged handler does nothing, so this polling is how typing
            // filters the list: a changed value resets to page 1 and queries again.
            if (IsGetted)
            {
                lblMsg.Visible = false;
                string curkeywords = fromKeyBoard1.KeyValue;
                if (keywords != curkeywords)
                {
                    CurPage = 1;
                    keywords = curkeywords;
                    InitCoumter();
                }
            }
        }
        /// <summary>
        /// Runs the first query, hooks the keyboard events and keeps the action buttons disabled
        /// until a row is clicked.
        /// </summary>
        private void FrmCustomerList_Load(object sender, EventArgs e)
        {

            this.InitCoumter();
            fromKeyBoard1.CloseClick += new EventHandler(fromKeyBoard1_CloseClick);
            fromKeyBoard1.TextChanged += new EventHandler(fromKeyBoard1_TextChanged);
            btnDetail.Enabled = false;
            btnSelect.Enabled = false;
            btnExpense.Enabled = false;
            SetButtonEnabled(false);

            dataGridViewGuest.Click += new EventHandler(dataGridViewGuest_Click);
        }
        /// <summary>
        /// Pre-fills the phone field of the new-customer form opened by btnNew.
        /// </summary>
        public string PhoneNumber
        {
            set { _PhoneNumber = value; }
        }

        #region 初始化会员列表

        /// <summary>
        /// Queries one page for the current keyboard value. If the connection check fails, neither
        /// ds nor CurPage changes. Exceptions are logged and swallowed, and IsGetted returns to
        /// true in every case.
        /// </summary>
        private void InitCoumter()
        {
            IsGetted = false;
            string KeyWord = fromKeyBoard1.KeyValue;
            try
            {
                BELVANIA.Data.SqlServer sqlcmd = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlcmd.IsConn())
                {
                    sqlcmd.CmdText = "[dbo].[GetCustomersBySearch]";
                    sqlcmd.Param("@KeyWord", KeyWord, 30);
                    sqlcmd.Param("@FlagGiftCard", _IsGiftCard);
                    // Post-increment: sends the current page, then advances it; with CurPage = 1,
                    // page 1 is requested and CurPage becomes 2.
                    sqlcmd.Param("@CurPage", CurPage++);
                    ds = sqlcmd.GetDataSet();
                    ShowCustomers();
                }
                sqlcmd.Dispose();
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "App.GetCustomerPoints");
            }
            IsGetted = true;
        }


        #endregion

        #region 窗口事件

        private void fromKeyBoard1_CloseClick(object sender, EventArgs e)
        {
            timergetwxid.Stop();
            DialogResult = DialogResult.Cancel;
        }

        private void fromKeyBoard1_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The row Tag holds the customer Guid, used to load the full Customer. A current row
        /// without a Tag disables the action buttons.
        /// </summary>
        private void dataGridViewGuest_Click(object sender, EventArgs e)
        {
            if (dataGridViewGuest.CurrentRow != null && dataGridViewGuest.CurrentRow.Tag != null)
            {
                _selectCustomer = new Customer().Get((Guid)dataGridViewGuest.CurrentRow.Tag);
                SetButtonEnabled(true);
            }
            else
            {
                SetButtonEnabled(false);
            }
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            if (dataGridViewGuest.CurrentRow != null)
            {
                timergetwxid.Stop();
                Customer curCustomer = new Customer().Get((Guid)dataGridViewGuest.CurrentRow.Tag);
                FrmCustomerDetail FrmCustomerDetailCls = new FrmCustomerDetail(curCustomer);
                FrmCustomerDetailCls.ShowDialog();
                FrmCustomerDetailCls.Dispose();
                // Steps back one so InitCoumter reloads the page just shown, picking up edits from
                // the detail form. Example: showing page 3 means CurPage = 4; it drops to 3, page
                // 3 reloads, and CurPage returns to 4.
                CurPage--;
                InitCoumter();
                timergetwxid.Start();
            }
        }
        #endregion

        #region show

        /// <summary>
        /// Expects the customer rows in table 0 and the total count in the first cell of table 1.
        /// Any exception ends rendering silently, leaving whatever rows were already added.
        /// </summary>
        private void ShowCustomers()
        {
            this.SetButtonEnabled(false);
            string KeyWord = fromKeyBoard1.KeyValue;
            try
            {
                DataRow[] rowarr = ds.Tables[0].Select();
                // Down is enabled only when the page returned more than four rows.
                btnDown.Enabled = (rowarr.Length > 4);
                btnUp.Enabled = (CurPage > 1);

                dataGridViewGuest.Rows.Clear();
                
                for (int i = 0; i < rowarr.Length; i++)
                {
                    // Sex 1 appends "(男)" and 2 appends "(女)" to the name; any other value adds
                    // nothing.
                    int isex = Convert.ToInt32(rowarr[i]["Sex"]);
                    string ssex = string.Empty;
                    if (isex == 1)
                        ssex = "(男)";
                    else if (isex == 2)
                        ssex = "(女)";
                    
                    // Cell order must match the column order set in InitializeComponent, because
                    // RowComparer sorts by column index.
                    dataGridViewGuest.Rows.Add(new object[]{rowarr[i]["CardNumber"],
                                                                rowarr[i]["UserName"]?.ToString()+ssex,
                                                                rowarr[i]["StoreName"],                                                              
                                                                rowarr[i]["MembershipLevelName"],
                                                                rowarr[i]["AvailablePoints"],
                                                                rowarr[i]["Phone"],
                                                                Convert.ToDouble(rowarr[i]["OnAccountLimit"]),
                                                                Convert.ToDouble(rowarr[i]["OnAccountAmount"]),
                                                                Convert.ToDateTime(rowarr[i]["CreatedDate"]).ToString("yyyy-MM-dd")});
                    // The CustomerID stored here is what the grid click and btnDetail cast to
                    // Guid.
                    dataGridViewGuest.Rows[i].Tag = rowarr[i]["CustomerID"];
                    dataGridViewGuest.Rows[i].Height = 45;                    
                }
                label1.Text = string.Format("共有会员 {0}", ds.Tables[1].Rows[0][0]);
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// After the new-customer form closes, the list reloads from page 1. If a customer was
        /// created, its phone goes into the keyboard, and the next tick sees the changed keyword
        /// and searches for it.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            timergetwxid.Stop();
            FrmCustomerDetail NewCustomerCls = new FrmCustomerDetail();
            NewCustomerCls.SetPhoneNumber(_PhoneNumber);
            NewCustomerCls.ShowDialog();
            NewCustomerCls.Dispose();
            CurPage = 1;
            InitCoumter();
            Customer curCustomer = NewCustomerCls.GetCustomer();
            if (curCustomer != null)
                this.fromKeyBoard1.KeyValue = curCustomer.Phone;
            timergetwxid.Start();
        }

        /// <summary>
        /// Opens the on-account payment form for the selected customer, reloads the shown page the
        /// same way btnDetail does, and puts that customer's phone into the keyboard.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            if (_selectCustomer != null && _selectCustomer.ID != Guid.Empty)
            {
                timergetwxid.Stop();
                FrmOnAccountPay onaccount = new FrmOnAccountPay(App.CurrentUser, _selectCustomer);
                onaccount.ShowDialog();
                onaccount.Dispose();
                CurPage--;
                InitCoumter();
                Customer c = _selectCustomer;
                if (c != null)
                    this.fromKeyBoard1.KeyValue = c.Phone;
                timergetwxid.Start();
            }
        }

        /// <summary>
        /// Clears the sort glyph on every column sorted before. A column's first click sorts
        /// ascending and each later click flips its stored direction.
        /// </summary>
        private void dataGridViewGuest_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            foreach (int key in SortMode.Keys)
            {
                dataGridViewGuest.Columns[key].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            int colIndex = e.ColumnIndex;
            int sortmode = 1;
            if (SortMode.ContainsKey(colIndex))
            {
                sortmode = SortMode[colIndex] == 1 ? -1 : 1;

                SortMode[colIndex] = sortmode;
            }
            else
            {
                SortMode.Add(colIndex, sortmode);
            }

            dataGridViewGuest.Columns[colIndex].HeaderCell.SortGlyphDirection = (sortmode == 1 ? SortOrder.Ascending : SortOrder.Descending);
            dataGridViewGuest.Sort(new RowComparer(colIndex, sortmode));
        }

        /// <summary>
        /// The four action buttons always share one enabled state, which depends on whether a
        /// customer row is selected.
        /// </summary>
        private void SetButtonEnabled(bool Value)
        {
            btnDetail.Enabled = Value;
            btnSelect.Enabled = Value;
            btnExpense.Enabled = Value;
            btnVip.Enabled = Value;
        }

        public Customer SelectCustomer
        {
            get { return _selectCustomer; }
        }

        /// <summary>
        /// Returns OK with whatever _selectCustomer holds: a clicked row, a scanned customer, or
        /// the customer passed to the constructor.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            timergetwxid.Stop();
            this.DialogResult = DialogResult.OK;
        }

        private void btnExpense_Click(object sender, EventArgs e)
        {
            if (_selectCustomer != null && _selectCustomer.ID != Guid.Empty)
            {
                timergetwxid.Stop();
                FrmCustomerConsumptionList formCustomerConsumption = new FrmCustomerConsumptionList(_selectCustomer);
                formCustomerConsumption.ShowDialog();
                formCustomerConsumption.Dispose();
                timergetwxid.Start();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            timergetwxid.Stop();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            btnCloseTop_Click(sender, e);
        }

        /// <summary>
        /// Abort is separate from btnCancel's Cancel, so the caller can tell the top close button
        /// from the cancel button.
        /// </summary>
        private void btnCloseTop_Click(object sender, EventArgs e)
        {
            timergetwxid.Stop();
            this.DialogResult = DialogResult.Abort;
        }

        private void btnVip_Click(object sender, EventArgs e)
        {
            if (this._selectCustomer != null && this._selectCustomer.ID != Guid.Empty)
            {
                timergetwxid.Stop();
                BELVANIA.ValnoLor.GiftCardMgtForCustomer giftcardForm = new BELVANIA.ValnoLor.GiftCardMgtForCustomer(App.CurrentUser, this._selectCustomer);
                giftcardForm.ShowDialog();
                timergetwxid.Start();
            }
        }

        /// <summary>
        /// CurPage is one past the shown page, so subtracting 2 targets the previous page, clamped
        /// at 1. Example: showing page 3 means CurPage = 4; it becomes 2, page 2 loads, and CurPage
        /// ends at 3.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            CurPage = CurPage - 2;
            if (CurPage < 1)
                CurPage = 1;
            InitCoumter();
        }

        /// <summary>
        /// CurPage already holds the next page, so reloading is enough to move forward.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            InitCoumter();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls and applies layout and text from the form's resources; the column
        /// order added here fixes the cell indices used by ShowCustomers and RowComparer.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGetCustomer));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.dataGridViewGuest = new System.Windows.Forms.DataGridView();
            this.CardNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OnAccountLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OnAccountAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnExpense = new System.Windows.Forms.Button();
            this.btnVip = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fromKeyBoard1 = new BELVANIA.Forms.FromKeyBoard();
            this.btnCloseTop = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picWxGetting = new System.Windows.Forms.PictureBox();
            this.lblWx = new System.Windows.Forms.Label();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGuest)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWxGetting)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlContent.Controls.Add(this.lblMsg);
            this.pnlContent.Controls.Add(this.dataGridViewGuest);
            this.pnlContent.Name = "pnlContent";
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.lblMsg.Name = "lblMsg";
            // 
            // dataGridViewGuest
            // 
            this.dataGridViewGuest.AllowUserToAddRows = false;
            this.dataGridViewGuest.AllowUserToDeleteRows = false;
            this.dataGridViewGuest.AllowUserToResizeColumns = false;
            this.dataGridViewGuest.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewGuest, "dataGridViewGuest");
            this.dataGridViewGuest.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewGuest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGuest.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CardNumber,
            this.ColumnName,
            this.ColumnStore,
            this.ColumnLevel,
            this.ColumnPoints,
            this.phone,
            this.OnAccountLimit,
            this.OnAccountAmount,
            this.ColumnDate});
            this.dataGridViewGuest.Name = "dataGridViewGuest";
            this.dataGridViewGuest.RowHeadersVisible = false;
            this.dataGridViewGuest.RowTemplate.Height = 23;
            this.dataGridViewGuest.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewGuest.ShowCellErrors = false;
            this.dataGridViewGuest.ShowCellToolTips = false;
            this.dataGridViewGuest.ShowEditingIcon = false;
            this.dataGridViewGuest.ShowRowErrors = false;
            this.dataGridViewGuest.TabStop = false;
            // 
            // CardNumber
            // 
            resources.ApplyResources(this.CardNumber, "CardNumber");
            this.CardNumber.Name = "CardNumber";
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumnStore
            // 
            resources.ApplyResources(this.ColumnStore, "ColumnStore");
            this.ColumnStore.Name = "ColumnStore";
            this.ColumnStore.ReadOnly = true;
            // 
            // ColumnLevel
            // 
            resources.ApplyResources(this.ColumnLevel, "ColumnLevel");
            this.ColumnLevel.Name = "ColumnLevel";
            // 
            // ColumnPoints
            // 
            resources.ApplyResources(this.ColumnPoints, "ColumnPoints");
            this.ColumnPoints.Name = "ColumnPoints";
            // 
            // phone
            // 
            this.phone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.phone, "phone");
            this.phone.Name = "phone";
            this.phone.ReadOnly = true;
            // 
            // OnAccountLimit
            // 
            resources.ApplyResources(this.OnAccountLimit, "OnAccountLimit");
            this.OnAccountLimit.Name = "OnAccountLimit";
            this.OnAccountLimit.ReadOnly = true;
            // 
            // OnAccountAmount
            // 
            resources.ApplyResources(this.OnAccountAmount, "OnAccountAmount");
            this.OnAccountAmount.Name = "OnAccountAmount";
            this.OnAccountAmount.ReadOnly = true;
            // 
            // ColumnDate
            // 
            resources.ApplyResources(this.ColumnDate, "ColumnDate");
            this.ColumnDate.Name = "ColumnDate";
            this.ColumnDate.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDetail
            // 
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.FlatAppearance.BorderSize = 0;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.FlatAppearance.BorderSize = 0;
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.FlatAppearance.BorderSize = 0;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnExpense
            // 
            resources.ApplyResources(this.btnExpense, "btnExpense");
            this.btnExpense.FlatAppearance.BorderSize = 0;
            this.btnExpense.Name = "btnExpense";
            this.btnExpense.UseVisualStyleBackColor = true;
            this.btnExpense.Click += new System.EventHandler(this.btnExpense_Click);
            // 
            // btnVip
            // 
            resources.ApplyResources(this.btnVip, "btnVip");
            this.btnVip.FlatAppearance.BorderSize = 0;
            this.btnVip.Name = "btnVip";
            this.btnVip.UseVisualStyleBackColor = true;
            this.btnVip.Click += new System.EventHandler(this.btnVip_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.fromKeyBoard1);
            this.panel1.Name = "panel1";
            // 
            // fromKeyBoard1
            // 
            this.fromKeyBoard1.BackColor = System.Drawing.Color.Black;
            this.fromKeyBoard1.ForeColor = System.Drawing.Color.White;
            this.fromKeyBoard1.KeySource = "";
            this.fromKeyBoard1.KeyValue = "";
            resources.ApplyResources(this.fromKeyBoard1, "fromKeyBoard1");
            this.fromKeyBoard1.Name = "fromKeyBoard1";
            // 
            // btnCloseTop
            // 
            resources.ApplyResources(this.btnCloseTop, "btnCloseTop");
            this.btnCloseTop.FlatAppearance.BorderSize = 0;
            this.btnCloseTop.Name = "btnCloseTop";
            this.btnCloseTop.UseVisualStyleBackColor = true;
            this.btnCloseTop.Click += new System.EventHandler(this.btnCloseTop_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.FlatAppearance.BorderSize = 0;
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // picWxGetting
            // 
            resources.ApplyResources(this.picWxGetting, "picWxGetting");
            this.picWxGetting.Name = "picWxGetting";
            this.picWxGetting.TabStop = false;
            // 
            // lblWx
            // 
            resources.ApplyResources(this.lblWx, "lblWx");
            this.lblWx.Name = "lblWx";
            // 
            // FrmGetCustomer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.lblWx);
            this.Controls.Add(this.picWxGetting);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnCloseTop);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnVip);
            this.Controls.Add(this.btnExpense);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmGetCustomer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCustomerList_Load);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGuest)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWxGetting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
