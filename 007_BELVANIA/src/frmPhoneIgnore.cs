/*
 * Lists the calls stored in PhoneOrder under one status, ignored (3) or blocked (4), and lets the
 * user block or unblock a number or pick a customer for it. InitPhone loads the rows for the
 * current Type, keeps the newest row per number and fetches every customer whose Phone or Mobile
 * matches one of them. ShowPhone then draws one page of panels from that data, keeping PageIndex
 * and CustIndex between calls so Next Page carries on where the last page stopped. Picking a
 * customer or an Unregistered entry sets the number to status 2, creating a customer if needed,
 * and closes the dialog with OK so the caller can read GetCustomer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ComponentModel;

using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;

namespace BELVANIA
{
    /// <summary>
    /// 忽略和屏蔽的电话管理
    /// </summary>
    public class frmPhoneIgnore : Form
    {
        private Label lblTitle;
        private Button btnClose;
        private Button btnBlockedList;
        private Panel PnlPc;
        private Button btnNextPage;
        /// <summary>
        /// PhoneOrder status being listed: 3 for the ignored list, 4 for the blocked list. It
        /// starts at 4, but the constructor's showtag call flips it to 3 before the form loads.
        /// </summary>
        int Type = 4;
        Customer _Customer = null;
        /// <summary>
        /// Phone rows after de-duplication, newest PhoneOrderID first; null until InitPhone finds
        /// at least one row, and ShowPhone then draws nothing.
        /// </summary>
        System.Data.DataRow[] rowsPhone = null;
        /// <summary>
        /// Customers matching any listed number, searched again per number by ShowPhone.
        /// </summary>
        System.Data.DataTable tableCust = null;
        /// <summary>
        /// Index in rowsPhone of the first number the next ShowPhone call draws.
        /// </summary>
        int PageIndex = 0;
        /// <summary>
        /// Offset into the current number's matching customers; non-zero means that number still
        /// has customers left for the next page.
        /// </summary>
        int CustIndex = 0;
        /// <summary>
        /// Row budget per page; both phone headers and customer rows count against it.
        /// </summary>
        int PageSize = 8;

        /// <summary>
        /// Number being acted on; the click handlers set it before calling UpdateStatus or Save,
        /// which both read it.
        /// </summary>
        string Phone = string.Empty;
        /// <summary>
        /// Customer ID to load after a selection; Save sets it to the new customer's ID.
        /// </summary>
        System.Guid _ID = System.Guid.Empty;

        private System.ComponentModel.IContainer components = null;

        public frmPhoneIgnore()
        {
            InitializeComponent();
            Language.Set(this);
            // Called here rather than on Load so Type and the captions are already set to the
            // ignored list when UserInfo_Load runs InitPhone.
            showtag();
        }

        /// <summary>
        /// Null until a customer or Unregistered entry is clicked while the ignored list is shown;
        /// read it after the dialog returns OK.
        /// </summary>
        public Customer GetCustomer
        {
            get
            {
                return _Customer;
            }
        }

        private void UserInfo_Load(object sender, EventArgs e)
        {
            try
            {
                InitPhone();
            }
            catch { DialogResult = DialogResult.Cancel; }
            CenterToScreen();
        }

        /// <summary>
        /// Rebuilds all list state for the current Type; it must run before ShowPhone, which only
        /// reads rowsPhone, tableCust and the two indexes.
        /// </summary>
        private void InitPhone()
        {
            PnlPc.Controls.Clear();
            PageIndex = 0;
            CustIndex = 0;
            rowsPhone = null;
            tableCust = new System.Data.DataTable();

            BELVANIA.Data.SqlServer _SqlServer = new SqlServer();
            System.Data.SqlClient.SqlConnection a = ConnectionPool.ConnectionPool.Get(App.LocalTerminal.TerminalNumber, "frmPhoneIgnore.InitPhone");
            if (a != null)
            {
                _SqlServer.Connection = a;
                System.Text.StringBuilder sb = new StringBuilder();
                sb.AppendLine("select [Phone],CreateTime from dbo.PhoneOrder ");
                sb.AppendFormat("where [Status]='{0}' Order By PhoneOrderID Desc;", Type).AppendLine();
                _SqlServer.CmdText = sb.ToString();
                System.Data.DataSet dsPhone = _SqlServer.GetDataSet();
                // The connection is returned as soon as the phone rows are read; the customer
                // query below gets its own connection keyed on the console terminal.
                ConnectionPool.ConnectionPool.Close(a);
                if (dsPhone != null)
                {
                    if (dsPhone.Tables != null && dsPhone.Tables.Count > 0 && dsPhone.Tables[0].Rows.Count > 0)
                    {
                        Dictionary<string, DateTime> PhoneList = new Dictionary<string, DateTime>();

                        //获取所有和未打进来电话相同的顾客
                        sb.Clear();
                        // The first row is added outside the loop so the WHERE text begins without
                        // a leading Or; quotes are doubled because the number is pasted into the
                        // SQL.
                        sb.AppendFormat(" (Phone='{0}' OR Mobile='{0}')", dsPhone.Tables[0].Rows[0]["Phone"].ToString().Replace("'", "''"));
                        PhoneList.Add(dsPhone.Tables[0].Rows[0]["Phone"].ToString(), Convert.ToDateTime(dsPhone.Tables[0].Rows[0]["CreateTime"]));
                        // i advances only when a row is kept, since RemoveAt shifts the next row
                        // into slot i. Example: numbers A, B, A in that order keep A and B; the
                        // second A is removed, so each number keeps its newest CreateTime.
                        for (int i = 1; i < dsPhone.Tables[0].Rows.Count; )
                        {
                            if (!PhoneList.ContainsKey(dsPhone.Tables[0].Rows[i]["Phone"].ToString()))
                            {
                                PhoneList.Add(dsPhone.Tables[0].Rows[i]["Phone"].ToString(), Convert.ToDateTime(dsPhone.Tables[0].Rows[i]["CreateTime"]));
                                sb.AppendFormat(" Or (Phone='{0}' OR Mobile='{0}')", dsPhone.Tables[0].Rows[i]["Phone"].ToString().Replace("'", "''"));
                                i++;
                            }
                            else
                            {
                                dsPhone.Tables[0].Rows.RemoveAt(i);
                            }
                        }
                        // Select() with no filter returns every remaining row in table order, so
                        // the newest-first order is kept.
                        rowsPhone = dsPhone.Tables[0].Select();

                        _SqlServer.Connection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "frmPhoneIgnore.InitPhone");
                        // One query fetches the customers for all numbers; ShowPhone later filters
                        // this table per number instead of going back to the database.
                        _SqlServer.CmdText = string.Format("select c.ID,c.Phone,c.Mobile, c.FirstName,c.LastName,c.OrderCount from dbo.Customer c where {0}", sb.ToString());
                        tableCust = _SqlServer.GetTable();
                        _SqlServer.Dispose();
                        ShowPhone();
                    }
                }
            }
        }

        private void ShowPhone()
        {
            // Each call draws the page that starts at PageIndex and CustIndex and then moves both
            // forward for the next call.
            PnlPc.Controls.Clear();
            //控件高度
            int TopIndex = 0;
            int PageNumber = 0;
            if (rowsPhone == null) return;
            // The limit is checked only before a number is started, so a number's header and up to
            // six of its customers are drawn even when that passes eight rows.
            while (PageNumber < PageSize && PageIndex < rowsPhone.Length)
            {
                Panel PhonePc = new Panel();
                // Image path is built under the startup folder, with backslashes turned into the
                // platform's directory separator; Image.FromFile throws if the file is missing.
                PhonePc.BackgroundImage = System.Drawing.Image.FromFile(string.Format("{0}\\Image\\Back3.jpg", Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                PhonePc.Size = new System.Drawing.Size(lblTitle.Width, lblTitle.Height);
                PhonePc.Location = new System.Drawing.Point(0, TopIndex);
                // Rows are spaced 52 pixels apart, independent of the panel height taken from
                // lblTitle.
                TopIndex += 52;
                PageNumber++;
                PnlPc.Controls.Add(PhonePc);

                //来电号码
                string sltime = string.Empty;
                TimeSpan t = (DateTime.Now - Convert.ToDateTime(rowsPhone[PageIndex]["CreateTime"]));
                // TimeSpan.Hours and Minutes are components, not totals, so whole days are left
                // out; 1 day 2 hours 5 minutes shows as 2 hr 5 mins.
                if (t.Hours > 0)
                {
                    sltime = string.Format("{0}{1}{2}{3}", t.Hours, Language.Get("frmPhoneIgnore.Hour", " hr "), t.Minutes, Language.Get("frmPhoneIgnore.Minute", " mins"));
                }
                else
                {
                    sltime = string.Format("{0}{1}", t.Minutes, Language.Get("frmPhoneIgnore.Minute", " mins"));
                }

                Label lblPhone = new Label();
                // hh:mm tt gives a 12-hour clock time with its AM/PM designator, such as 03:40 PM.
                lblPhone.Text = string.Format("{0} - {1} [{2}]", rowsPhone[PageIndex]["Phone"], Convert.ToDateTime(rowsPhone[PageIndex]["CreateTime"]).ToString("hh:mm tt"), sltime);
                lblPhone.TextAlign = ContentAlignment.MiddleLeft;
                lblPhone.Font = new Font(this.Font.FontFamily, 11, System.Drawing.FontStyle.Regular);
                lblPhone.BackColor = Color.Transparent;
                lblPhone.ForeColor = Color.White;
                lblPhone.BorderStyle = BorderStyle.None;
                lblPhone.Size = new System.Drawing.Size(300, 23);
                lblPhone.Location = new System.Drawing.Point(8, 15);
                lblPhone.AutoSize = true;
                PhonePc.Controls.Add(lblPhone);

                //Block
                Label lblBlock = new Label();
                // In the ignored list the button blocks the number; in the blocked list it
                // unblocks it. Tag holds the bare number for lblBlock_Click.
                lblBlock.Text = Type == 3 ? Language.Get("frmPhoneIgnore.Block", "Block") : Language.Get("frmPhoneIgnore.UnBlock", "UnBlock");
                lblBlock.Tag = rowsPhone[PageIndex]["Phone"];
                lblBlock.TextAlign = ContentAlignment.MiddleCenter;
                lblBlock.BackColor = Color.FromName("GradientActiveCaption");
                lblBlock.ForeColor = Color.Black;
                lblBlock.BorderStyle = BorderStyle.FixedSingle;
                lblBlock.Size = new System.Drawing.Size(50, 32);
                lblBlock.Location = new System.Drawing.Point(lblTitle.Width - 53, 7);
                lblBlock.AutoSize = false;
                lblBlock.Click += new EventHandler(lblBlock_Click);
                PhonePc.Controls.Add(lblBlock);

                // Quotes are doubled because the number is inserted into a DataTable filter
                // expression.
                DataRow[] rowsCustomer = tableCust.Select(string.Format("Phone='{0}' OR Mobile='{0}'", rowsPhone[PageIndex]["Phone"].ToString().Replace("'", "''")));
                if (rowsCustomer.Length > 0)
                {
                    int iBg = 0;
                    // Starts at CustIndex so a number whose customers spilled over resumes with
                    // the first one not yet shown.
                    for (int x = CustIndex; x < rowsCustomer.Length; x++)
                    {
                        Panel CustomerPc = new Panel();
                        CustomerPc.BackColor = Color.White;
                        CustomerPc.BorderStyle = BorderStyle.FixedSingle;
                        CustomerPc.Size = new System.Drawing.Size(lblTitle.Width, lblTitle.Height);
                        CustomerPc.Location = new System.Drawing.Point(0, TopIndex);
                        TopIndex += lblTitle.Height;
                        PageNumber++;
                        PnlPc.Controls.Add(CustomerPc);

                        //客户信息
                        Label lblLastName = new Label();
                        lblLastName.Text = string.Format("{0} {1}", rowsCustomer[x]["FirstName"], rowsCustomer[x]["LastName"]);
                        // Tag packs number and customer ID as "number,ID"; lblName_Click splits on
                        // the comma to recover both.
                        lblLastName.Tag = string.Format("{0},{1}", rowsPhone[PageIndex]["Phone"], rowsCustomer[x]["ID"]);
                        lblLastName.TextAlign = ContentAlignment.MiddleCenter;
                        lblLastName.Font = new Font(this.Font.FontFamily, 16, System.Drawing.FontStyle.Bold);
                        lblLastName.ForeColor = Color.Black;
                        lblLastName.BackColor = Color.Transparent;
                        lblLastName.BorderStyle = BorderStyle.None;
                        lblLastName.Size = new System.Drawing.Size(199, 23);
                        lblLastName.Location = new System.Drawing.Point(10, 13);
                        lblLastName.AutoSize = false;
                        lblLastName.Click += new EventHandler(lblName_Click);
                        CustomerPc.Controls.Add(lblLastName);

                        //指纹
                        Label lblDetail = new Label();
                        lblDetail.Image = System.Drawing.Image.FromFile(string.Format("{0}\\Image\\finger2.jpg", Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        lblDetail.Size = new System.Drawing.Size(50, 35);
                        lblDetail.Location = new System.Drawing.Point(193, 7);
                        lblDetail.AutoSize = false;
                        CustomerPc.Controls.Add(lblDetail);

                        //次数
                        Label lblScore = new Label();
                        lblScore.Text = string.Format("{0}", rowsCustomer[x]["OrderCount"]);
                        lblScore.TextAlign = ContentAlignment.MiddleCenter;
                        lblScore.Font = new Font(this.Font.FontFamily, 16, System.Drawing.FontStyle.Bold);
                        lblScore.Size = new System.Drawing.Size(50, 35);
                        lblScore.Location = new System.Drawing.Point(lblTitle.Width - 60, 7);
                        lblScore.AutoSize = false;
                        CustomerPc.Controls.Add(lblScore);

                        CustIndex++;
                        iBg++;
                        // Breaks after the sixth customer row. Example: with 8 matches, the first
                        // page shows 6 and leaves CustIndex at 6; the next page repeats the header
                        // and shows the last 2.
                        if (iBg > 5)
                        {
                            break;
                        }
                    }
                    // Resets the offset once every match has been shown, so the outer loop moves
                    // on to the next number.
                    if (rowsCustomer.Length <= CustIndex)
                    {
                        CustIndex = 0;
                    }
                }
                else
                {
                    //添加
                    Panel CustomerPc = new Panel();
                    CustomerPc.BackColor = Color.White;
                    CustomerPc.BorderStyle = BorderStyle.FixedSingle;
                    CustomerPc.Size = new System.Drawing.Size(lblTitle.Width, lblTitle.Height);
                    CustomerPc.Location = new System.Drawing.Point(0, TopIndex);
                    TopIndex += lblTitle.Height;
                    PageNumber++;
                    PnlPc.Controls.Add(CustomerPc);

                    Label lblNoCoustom = new Label();
                    lblNoCoustom.Text = Language.Get("frmPhoneIgnore.Unregistered", "Unregistered");
                    lblNoCoustom.Tag=string.Format("{0}", rowsPhone[PageIndex]["Phone"]);
                    lblNoCoustom.TextAlign = ContentAlignment.MiddleCenter;
                    lblNoCoustom.Font = new Font(this.Font.FontFamily, 16, System.Drawing.FontStyle.Bold);
                    lblNoCoustom.ForeColor = Color.Black;
                    lblNoCoustom.BackColor = Color.Transparent;
                    lblNoCoustom.BorderStyle = BorderStyle.None;
                    lblNoCoustom.Size = new System.Drawing.Size(199, 23);
                    lblNoCoustom.Location = new System.Drawing.Point(10, 13);
                    lblNoCoustom.AutoSize = true;
                    lblNoCoustom.Click += new EventHandler(lblNew_Click);
                    CustomerPc.Controls.Add(lblNoCoustom);

                    Label lblDetail = new Label();
                    lblDetail.Image = System.Drawing.Image.FromFile(string.Format("{0}\\Image\\new_en.png", Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    lblDetail.Size = new System.Drawing.Size(40, 35);
                    // Placed just right of the label, whose width is already sized by AutoSize.
                    lblDetail.Location = new System.Drawing.Point(15 + lblNoCoustom.Width, 7);
                    lblDetail.AutoSize = false;
                    CustomerPc.Controls.Add(lblDetail);
                }

                // Customers still pending for this number: stop without advancing PageIndex so the
                // next page continues the same number.
                if (CustIndex > 0)
                {
                    break;
                }
                else
                {
                    PageIndex++;
                    if (PageIndex >= rowsPhone.Length)
                    {
                        // After the last number the list wraps, so the next Next Page click starts
                        // again from the newest call.
                        PageIndex = 0;
                        break;
                    }
                }
            }

            // The form height grows or shrinks to fit the panels drawn plus the title and Next
            // Page button.
            TopIndex = TopIndex + lblTitle.Top + lblTitle.Height + btnNextPage.Height + 4;
            this.Height = TopIndex;
        }

        void lblName_Click(object sender, EventArgs e)
        {
            try
            {
                // Selecting a customer works only in the ignored list; clicks in the blocked list
                // do nothing.
                if (Type == 4) return;

                Label lbl = (Label)sender;
                string[] iTag = lbl.Tag.ToString().Split(',');

                this.Phone = iTag[0];
                // new Guid throws on a malformed ID; the empty catch then leaves the dialog open.
                _ID = new System.Guid(iTag[1]);
                // Moves every PhoneOrder row for this number to status 2, which takes it out of
                // both lists.
                UpdateStatus(2);
                _Customer = new BELVANIA.Business.Customer().Get(_ID, App.ConsoleTerminal.TerminalNumber);
                DialogResult = DialogResult.OK;
            }
            catch { }
        }

        void lblNew_Click(object sender, EventArgs e)
        {
            // As with lblName_Click, creating a customer is allowed only from the ignored list.
            if (Type == 4) return;
            Label lbl = (Label)sender;
            string Phone = lbl.Tag.ToString();
            this.Phone = Phone;
            // Save must run before the Get call below, because it sets _ID to the new customer's
            // ID.
            Save();
            UpdateStatus(2);
            _Customer = new BELVANIA.Business.Customer().Get(_ID, App.ConsoleTerminal.TerminalNumber);
            DialogResult = DialogResult.OK;
        }

        private bool Save()
        {
            try
            {
                string Firshname = string.Empty;
                string Surname = string.Empty;
                string PhoneNum = string.Empty;
                string MobilePhone = string.Empty;
                // A number longer than seven characters that starts with 1 is stored as Mobile,
                // anything else as Phone; 12345678 goes to Mobile and 5551234 to Phone. The length
                // is checked before trimming.
                if (this.Phone.Length > 7 && this.Phone.Trim().StartsWith("1"))
                {
                    MobilePhone = this.Phone.Trim();
                }
                else
                {
                    PhoneNum = this.Phone.Trim();
                }
                string Email = string.Empty;
                string PostalCode = string.Empty;
                string StreetAddress = string.Empty;
                string CityAndSuburb = string.Empty;
                string StateAndSuburb = string.Empty;
                decimal iOnAccountLimit = 0;
                string Notes = string.Empty;
                string CardNumber = string.Empty;

                BELVANIA.Business.Customer _Customer = new BELVANIA.Business.Customer();
                _Customer.ID = System.Guid.NewGuid();
                _Customer.DateOfBirth = new DateTime(1900, 1, 1);
                _Customer.DateAnniversay = DateTime.Now;
                _Customer.CreatedDatetime = DateTime.Now;
                _Customer.FirstName = Firshname;
                _Customer.LastName = Surname;
                _Customer.Phone = PhoneNum;

                _Customer.Email = Email;
                _Customer.OnAccountLimit = iOnAccountLimit;
                _Customer.Notes = Notes;

                _Customer.Mobile = MobilePhone;
                _Customer.CardNumber = CardNumber;
                _Customer.MembershipLevel = 0;

                if (StreetAddress.Length > 0)
                {
                    _Customer.CustomerAddress = new BELVANIA.Business.CustomerAddress();
                    _Customer.AddressID = System.Guid.NewGuid();
                    _Customer.CustomerAddress.ID = _Customer.AddressID;
                    _Customer.CustomerAddress.UpdatedDatetime = DateTime.Now;
                    _Customer.CustomerAddress.CreatedDatetime = DateTime.Now;
                    _Customer.CustomerAddress.PostalCode = string.Empty;
                    _Customer.CustomerAddress.Address1 = StreetAddress;
                    _Customer.CustomerAddress.City = CityAndSuburb;
                    _Customer.CustomerAddress.ProvinceState = StateAndSuburb;

                }
                // Saved through the console terminal, the same terminal InitPhone used to read
                // customers.
                _Customer.Save(App.ConsoleTerminal.TerminalNumber);
                _ID = _Customer.ID;
                return true;
            }
            catch (Exception err)
            {
                // Shows the message to the user and logs it, then returns false.
                App.POSError(err.Message);
                BELVANIA.Business.Utility.WriteErrorLog(err.Message, this.Name + ".Save");
            }
            return false;
        }

        void lblBlock_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            // Block labels carry only the number, so the first split part is the whole tag.
            string[] iTag = lbl.Tag.ToString().Split(',');

            this.Phone = iTag[0];
            // Blocking asks for confirmation first; unblocking from the blocked list does not.
            if (Type == 3)
            {
                InfoForm messageForm = new InfoForm(Language.Get("Warn", "Warn"), Language.Get("Doyouwanttoblockthisnumber", "Do you want to block this number ") + this.Phone + " ?", InformationType.Confirm);
                messageForm.OKText = Language.Get("Block", "Block");
                messageForm.CancelText = Language.Get("Cancel", "Cancel");

                if (messageForm.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Moves the number to the other list: ignored to blocked (4), blocked to ignored (3).
            // The list is reloaded only if at least one row changed.
            if (UpdateStatus(Type == 3 ? 4 : 3))
            {
                InitPhone();
                ShowPhone();
            }
        }


        /// <summary>
        /// Sets the PhoneOrder status for this.Phone. Status 3 (unblock) moves every blocked row
        /// of the number; any other status applies to every row of it. Returns true only if at
        /// least one row changed; errors are logged and give false.
        /// </summary>
        private bool UpdateStatus(int Status)
        {
            try
            {
                // Uses the local terminal's connection, as InitPhone does when it reads
                // PhoneOrder.
                BELVANIA.Data.SqlServer _SqlServer = new SqlServer(App.LocalTerminal.ConnectionString);
                if (_SqlServer.IsConn())
                {
                    if (Status == 3)
                    {
                        // The Status 4 filter limits unblocking to rows that are blocked, leaving
                        // the number's other rows as they are.
                        _SqlServer.CmdText = string.Format("Update [dbo].[PhoneOrder] Set [Status]='{0}' Where [Phone]='{1}' And [Status]='4' ", Status, Phone.Replace("'", "''"));
                    }
                    else
                    {
                        // Applies to every row of the number whatever its current status.
                        _SqlServer.CmdText = string.Format("Update [dbo].[PhoneOrder] Set [Status]='{0}' where [Phone]='{1}' ", Status, Phone.Replace("'", "''"));
                    }

                    int iUpdate = _SqlServer.Execute();
                    // Disposed before returning, so the row count is kept in iUpdate first.
                    _SqlServer.Dispose();
                    return iUpdate > 0;
                }
                _SqlServer.Dispose();
            }
            catch (Exception ex)
            {
                // The status value is added to the log source so block, unblock and selection
                // failures can be told apart.
                BELVANIA.Business.Utility.WriteErrorLog(ex.Message, this.Name + ".UpdateStatus." + Status.ToString());
            }
            return false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel closes the modal dialog, and GetCustomer stays null.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Flips Type and the captions first, then reloads, so the query uses the new status.
        /// </summary>
        private void btnSwitch_Click(object sender, EventArgs e)
        {
            showtag();
            InitPhone();
        }

        private void showtag()
        {
            // Each call switches to the other list and sets captions for the list it switches to;
            // the button text names the list the next press opens.
            if (Type == 4)
            {
                btnBlockedList.Text = Language.Get("frmPhoneIgnore.BlockedList", "Blocked List");//Blocked List
                lblTitle.Text = Language.Get("frmPhoneIgnore.lblTitle.Ignored", "Ignored Calls");//Ignored Calls
                Type = 3;
            }
            else
            {
                btnBlockedList.Text = Language.Get("frmPhoneIgnore.IgnoredList", "Ignored List");//Ignored List
                lblTitle.Text = Language.Get("frmPhoneIgnore.lblTitle.Blocked", " Ignored Calls");//Blocked Calls
                Type = 4;
            }
        }

        /// <summary>
        /// Draws the next page from the loaded data without querying the database again.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            ShowPhone();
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
        /// Layout comes from the form's resources; the handlers wired here are Close, the list
        /// switch, Next Page and the form's Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneIgnore));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnBlockedList = new System.Windows.Forms.Button();
            this.PnlPc = new System.Windows.Forms.Panel();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Name = "lblTitle";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBlockedList
            // 
            this.btnBlockedList.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.btnBlockedList, "btnBlockedList");
            this.btnBlockedList.Name = "btnBlockedList";
            this.btnBlockedList.UseVisualStyleBackColor = false;
            this.btnBlockedList.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // PnlPc
            // 
            resources.ApplyResources(this.PnlPc, "PnlPc");
            this.PnlPc.Name = "PnlPc";
            // 
            // btnNextPage
            // 
            resources.ApplyResources(this.btnNextPage, "btnNextPage");
            this.btnNextPage.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnNextPage.ForeColor = System.Drawing.Color.White;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // frmPhoneIgnore
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ControlBox = false;
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.PnlPc);
            this.Controls.Add(this.btnBlockedList);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPhoneIgnore";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.UserInfo_Load);
            this.ResumeLayout(false);

        }
    }
}
