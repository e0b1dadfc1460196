/*
 * Shows a caller's phone number with the customers whose Phone or Mobile column matches it, and
 * lets the operator pick one, register a new one, ignore the call or block the number. On Load,
 * InitPhone reads the matching customers into tableCust, and ShowPhone builds a header and up to
 * six customer rows inside PnlPc; CustIndex keeps the paging position between calls from the
 * next-page label. Choosing or creating a customer sets _ID, writes status 2 to the number's
 * PhoneOrder rows, loads _Customer, closes this form and then opens frmPhoneOrder for that
 * customer. Ignore and Block write status 3 or 4 and close the form only when at least one row was
 * updated.
 */
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BELVANIA
{
    public class frmCustomerPhone : System.Windows.Forms.Form
    {
        System.Windows.Forms.Label lblTitle;
        System.Windows.Forms.Button btnClose;
        System.Windows.Forms.Label lblNextPage;
        System.Windows.Forms.Panel PnlPc;
        /// <summary>
        /// Set once by the constructor; every query, filter, header label and the new customer's
        /// phone fields come from it.
        /// </summary>
        private string _PhoneNumber = string.Empty;
        /// <summary>
        /// Filled only after a customer is chosen or created, and read by callers through
        /// GetCustomer; it stays null if the form is closed any other way.
        /// </summary>
        private Business.Customer _Customer = null;
        /// <summary>
        /// 当前号码对应客户信息DataTable
        /// </summary>
        private DataTable tableCust = null;
        /// <summary>
        /// 当前显示客户信息索引
        /// </summary>
        private int CustIndex = 0;
        /// <summary>
        /// 待分配客户信息ID
        /// </summary>
        Guid _ID = Guid.Empty;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 来电
        /// </summary>
        /// <param name="PhoneNumber"></param>
        public frmCustomerPhone(string PhoneNumber)
        {
            // Language.Set runs after InitializeComponent so the designer controls it translates
            // already exist.
            InitializeComponent();
            Language.Set(this);
            _PhoneNumber = PhoneNumber;
        }

        public Customer GetCustomer
        {
            get { return _Customer; }
        }

        /// <summary>
        /// 号码的转义形式，用于SQL及筛选表达式中的字符串
        /// </summary>
        private string EscapedPhone
        {
            // Doubles each single quote so the number can sit inside a '...' literal in both the
            // SQL of InitPhone and UpdateStatus and the DataTable.Select filter of ShowPhone; for
            // example a'b becomes a''b, and a null number becomes an empty string.
            get { return (_PhoneNumber ?? string.Empty).Replace("'", "''"); }
        }

        #region ...载入信息...
        private void UserInfo_Load(object sender, System.EventArgs e)
        {
            // Any failure while loading sets DialogResult to Cancel, so a caller using ShowDialog
            // sees Cancel; the form is still centred and shown afterwards.
            try
            {
                InitPhone();
            }
            catch
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            this.CenterToScreen();
            this.Show();
            System.Windows.Forms.Application.DoEvents();
        }

        #region ...初始化号码...
        private void InitPhone()
        {
            // Resetting CustIndex and tableCust makes a reload start again from the first matching
            // customer.
            PnlPc.Controls.Clear();
            CustIndex = 0;
            tableCust = new DataTable();

            SqlServer sqlhelper = new SqlServer();
            System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.LocalTerminal.TerminalNumber, "frmPhoneIgnore.InitPhone");
            // With no pooled connection nothing is drawn, not even the header, and the form keeps
            // its designer height.
            if (conn != null)
            {
                StringBuilder wherestr = new StringBuilder();
                wherestr.AppendFormat("(Phone='{0}' OR Mobile='{0}')", EscapedPhone);
                sqlhelper.Connection = conn;
                sqlhelper.CmdText = string.Format("select c.ID,c.Phone,c.Mobile, c.FirstName,c.LastName,c.OrderCount from dbo.Customer c where {0}", wherestr.ToString());
                tableCust = sqlhelper.GetTable();
                // The connection goes back to the pool as soon as the rows are read, before any
                // controls are built.
                ConnectionPool.ConnectionPool.Close(conn);//使用完毕后释放连接
                ShowPhone();
            }
        }

        /// <summary>
        /// 载入信息
        /// </summary>
        private void ShowPhone()
        {
            // Every call rebuilds the panel from scratch; y tracks the top of the next 52 px strip
            // and ends up as the basis of the form height.
            PnlPc.Controls.Clear();

            int y = 0;
            int height = 0;

            #region ...载入号码头...
            System.Windows.Forms.Panel phonel = new System.Windows.Forms.Panel();
            // The path is written with backslashes and then converted to the platform separator,
            // so the image resolves under Mono on Unix as well as on Windows.
            phonel.BackgroundImage = Image.FromFile(string.Format("{0}\\Image\\Back3.jpg", System.Windows.Forms.Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
            phonel.Size = new System.Drawing.Size(307, 52);
            phonel.Location = new System.Drawing.Point(0, y);
            y = y + 52;
            height = height + 1;
            PnlPc.Controls.Add(phonel);

            System.Windows.Forms.Label lblphone = new System.Windows.Forms.Label();
            lblphone.Text = string.Format("{0}", _PhoneNumber);
            lblphone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblphone.Font = new System.Drawing.Font(Font.FontFamily, 14, FontStyle.Bold);
            lblphone.BackColor = System.Drawing.Color.Transparent;
            lblphone.ForeColor = Color.White;
            lblphone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Mono draws no line of a label that its size cannot hold whole: an 11-digit number in 14 pt bold
            // takes 152 x 23 px (in 16 pt 174 x 26, past the Ignore key at 170).
            lblphone.Size = new System.Drawing.Size(158, 30);
            lblphone.Location = new System.Drawing.Point(10, 11);
            lblphone.AutoSize = false;
            phonel.Controls.Add(lblphone);

            System.Windows.Forms.Label lblIgnore = new System.Windows.Forms.Label();
            lblIgnore.Text = Language.Get("frmPhoneIgnore.Ignore", "Ignore");
            lblIgnore.Tag = _PhoneNumber;
            lblIgnore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblIgnore.BackColor = btnClose.BackColor;
            lblIgnore.ForeColor = Color.Black;
            lblIgnore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblIgnore.Size = new System.Drawing.Size(60, 37);
            lblIgnore.Location = new System.Drawing.Point(170, 4);
            lblIgnore.AutoSize = false;
            lblIgnore.Click += new System.EventHandler(this.lblIgnore_Click);
            phonel.Controls.Add(lblIgnore);

            System.Windows.Forms.Label lblBlock = new System.Windows.Forms.Label();
            lblBlock.Text = Language.Get("frmPhoneIgnore.Block", "Block");
            lblBlock.Tag = _PhoneNumber;
            lblBlock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblBlock.BackColor = btnClose.BackColor;
            lblBlock.ForeColor = Color.Black;
            lblBlock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblBlock.Size = new System.Drawing.Size(60, 37);
            lblBlock.Location = new System.Drawing.Point(240, 4);
            lblBlock.AutoSize = false;
            lblBlock.Click += new System.EventHandler(this.lblBlock_Click);
            phonel.Controls.Add(lblBlock);
            #endregion

            if (tableCust != null && tableCust.Rows.Count > 0)
            {
                // Filters with the same condition as the SQL query, so rows holds the customers of
                // tableCust in the table's order.
                DataRow[] rows = tableCust.Select(string.Format("Phone='{0}' OR Mobile='{0}'", EscapedPhone));
                int custnumber = 0;
                #region ...客户号码信息...
                // The loop starts at CustIndex and breaks after the sixth row drawn, since
                // custnumber is tested after its increment. With 8 matches the first call shows
                // rows 0 to 5 and leaves CustIndex at 6; the next call shows rows 6 and 7.
                for (int i = CustIndex; i < rows.Length; i++)
                {
                    System.Windows.Forms.Panel custl = new System.Windows.Forms.Panel();
                    custl.BackColor = Color.White;
                    custl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    custl.Size = new System.Drawing.Size(307, 52);
                    custl.Location = new System.Drawing.Point(0, y);
                    y = y + 52;
                    height = height + 1;
                    PnlPc.Controls.Add(custl);

                    #region ...姓名...
                    System.Windows.Forms.Label lblName = new System.Windows.Forms.Label();
                    // Names are joined with one space; a customer created by Save has both names
                    // empty and so shows as a blank label.
                    lblName.Text = string.Format("{0} {1}", rows[i]["FirstName"], rows[i]["LastName"]);
                    // The customer ID travels in Tag; lblName_Click parses it back into a Guid.
                    lblName.Tag = rows[i]["ID"];
                    lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    lblName.Font = new System.Drawing.Font(Font.FontFamily, 16, FontStyle.Bold);
                    lblName.ForeColor = Color.Black;
                    lblName.BackColor = System.Drawing.Color.Transparent;
                    lblName.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    lblName.Size = new System.Drawing.Size(199, 30);    // a 16 pt bold line takes 26 px (above)
                    lblName.Location = new System.Drawing.Point(10, 11);
                    lblName.AutoSize = false;
                    lblName.Click += new System.EventHandler(this.lblName_Click);
                    custl.Controls.Add(lblName);

                    System.Windows.Forms.Label lblfinger = new System.Windows.Forms.Label();
                    lblfinger.Image = Image.FromFile(string.Format("{0}\\Image\\finger2.jpg", System.Windows.Forms.Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    lblfinger.Size = new System.Drawing.Size(50, 35);
                    lblfinger.Location = new System.Drawing.Point(193, 7);
                    lblfinger.AutoSize = false;
                    custl.Controls.Add(lblfinger);

                    System.Windows.Forms.Label lblJobCount = new System.Windows.Forms.Label();
                    lblJobCount.Text = string.Format("{0}", rows[i]["OrderCount"]);
                    lblJobCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    lblJobCount.Font = new System.Drawing.Font(Font.FontFamily, 16, FontStyle.Bold);
                    lblJobCount.Size = new System.Drawing.Size(50, 35);
                    lblJobCount.Location = new System.Drawing.Point(237, 7);
                    lblJobCount.AutoSize = false;
                    custl.Controls.Add(lblJobCount);
                    #endregion

                    CustIndex++;
                    custnumber++;
                    if (custnumber > 5)
                        break;
                }
                // Once the last row has been shown CustIndex wraps to 0, so the next page starts
                // over; with 8 matches it reaches 8 after the second page and is reset.
                if (rows.Length <= CustIndex)
                    CustIndex = 0;
                #endregion
            }
            else
            {
                #region ...新客户...
                // With no match a single Unregistered row is shown, and clicking its text creates
                // a customer from the number.
                System.Windows.Forms.Panel custl = new System.Windows.Forms.Panel();
                custl.BackColor = Color.White;
                custl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                custl.Size = new System.Drawing.Size(307, 52);
                custl.Location = new System.Drawing.Point(0, y);
                y = y + 52;
                height = height + 1;
                PnlPc.Controls.Add(custl);

                #region ...姓名...
                System.Windows.Forms.Label lblName = new System.Windows.Forms.Label();
                lblName.Text = Language.Get("frmPhoneIgnore.Unregistered", "Unregistered");
                lblName.Tag = string.Format("{0}", _PhoneNumber);
                lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lblName.Font = new System.Drawing.Font(Font.FontFamily, 16, FontStyle.Bold);
                lblName.ForeColor = Color.Black;
                lblName.BackColor = System.Drawing.Color.Transparent;
                lblName.BorderStyle = System.Windows.Forms.BorderStyle.None;
                lblName.Size = new System.Drawing.Size(199, 23);
                lblName.Location = new System.Drawing.Point(10, 13);
                lblName.AutoSize = true;
                lblName.Click += new System.EventHandler(this.lblNew_Click);
                custl.Controls.Add(lblName);

                System.Windows.Forms.Label lblNew = new System.Windows.Forms.Label();
                lblNew.Image = Image.FromFile(string.Format("{0}\\Image\\new_en.png", System.Windows.Forms.Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                lblNew.Size = new System.Drawing.Size(40, 35);
                // lblName has AutoSize on, so its width follows the translated text and the New
                // image sits 15 px past the text's end.
                lblNew.Location = new System.Drawing.Point(15 + lblName.Width, 7);
                lblNew.AutoSize = false;
                custl.Controls.Add(lblNew);
                #endregion
                #endregion
            }

            // The form height is the stacked strips plus the title's offset and height, the
            // next-page label and a 4 px margin; with six customers the strips alone give 52 + 6 ×
            // 52 = 364 px.
            y = y + lblTitle.Top + lblTitle.Height + this.lblNextPage.Height + 4;
            this.Height = y;
        }
        #endregion

        #region ...选择客户...
        /// <summary>
        /// Any exception, from a bad Tag through UpdateStatus, Customer.Get or the order dialog,
        /// ends the handler silently, and the form stays open if Close had not been reached.
        /// </summary>
        private void lblName_Click(object sender, System.EventArgs e)
        {
            try
            {
                _ID = new Guid(((System.Windows.Forms.Label)sender).Tag.ToString());
                // Status 2 is written to every PhoneOrder row with this number; its result is not
                // checked here.
                UpdateStatus(2);
                _Customer = new Customer().Get(_ID, App.ConsoleTerminal.TerminalNumber);
                // Close comes before Order, so this form is closed when the modal order dialog
                // opens, and Order still runs inside this click handler.
                Close();
                Order();
            }
            catch { }
        }
        #endregion

        #region ...创建新客户...
        private void lblNew_Click(object sender, System.EventArgs e)
        {
            // Save assigns _ID to the new customer. If saving fails, the form stays open.
            if (!Save())
                return;
            // From here the steps match lblName_Click: write status 2, load the saved customer by
            // the _ID that Save assigned, close, then start the order.
            UpdateStatus(2);
            _Customer = new Customer().Get(_ID, App.ConsoleTerminal.TerminalNumber);
            Close();
            Order();
        }

        /// <summary>
        /// 保存到数据库
        /// </summary>
        private bool Save()
        {
            try
            {
                string firstname = string.Empty;
                string lastname = string.Empty;

                string cellphone = string.Empty;
                string phone = string.Empty;

                // Length is tested on the untrimmed number, the prefix on the trimmed one. A
                // number longer than seven characters that starts with 1 goes to Mobile, any other
                // to Phone; 12345678 becomes a mobile and 2345678 a landline, so only one of the
                // two fields is ever filled.
                if (_PhoneNumber.Length > 7 && _PhoneNumber.Trim().StartsWith("1"))
                    cellphone = _PhoneNumber.Trim();
                else
                    phone = _PhoneNumber.Trim();

                string email = string.Empty;
                string address = string.Empty;
                string city = string.Empty;
                string provincestate = string.Empty;
                string postal = string.Empty;

                decimal onaccountlimit = 0;
                string note = string.Empty;
                string cardnumber = string.Empty;
                //创建客户
                Customer item = new Customer();
                // A fresh Guid is assigned before saving; only after Save returns without an
                // exception is it copied to _ID for the caller to reload the record.
                item.ID = Guid.NewGuid();
                // Birth date gets a fixed placeholder, while anniversary and creation time take
                // the current time.
                item.DateOfBirth = new DateTime(1900, 01, 01);
                item.DateAnniversay = DateTime.Now;
                item.CreatedDatetime = DateTime.Now;
                item.FirstName = firstname;
                item.LastName = lastname;
                item.Mobile = cellphone;
                item.Phone = phone;
                item.Email = email;
                item.OnAccountLimit = onaccountlimit;
                item.Notes = note;
                item.CardNumber = cardnumber;
                item.MembershipLevel = 0;

                if (address.Length > 0)
                {
                    item.CustomerAddress = new CustomerAddress();
                    item.AddressID = Guid.NewGuid();
                    item.CustomerAddress.ID = item.AddressID;
                    item.CustomerAddress.UpdatedDatetime = DateTime.Now;
                    item.CustomerAddress.CreatedDatetime = DateTime.Now;
                    item.CustomerAddress.PostalCode = string.Empty;
                    item.CustomerAddress.Address1 = address;
                    item.CustomerAddress.City = city;
                    item.CustomerAddress.ProvinceState = provincestate;
                }

                // If saving throws, the message goes to POSError and the error log, _ID is left
                // unchanged and false keeps the form open.
                item.Save(App.ConsoleTerminal.TerminalNumber);
                _ID = item.ID;
                return true;
            }
            catch (Exception ex)
            {
                App.POSError(ex.Message);
                Utility.WriteErrorLog(ex.Message, "frmPhoneIgnore.Save");
            }
            return false;
        }
        #endregion

        #region ...块来电记录...
        /// <summary>
        /// Status 3 changes only the newest PhoneOrder row for the number; the form stays open if
        /// nothing was updated.
        /// </summary>
        private void lblIgnore_Click(object sender, System.EventArgs e)
        {
            if (UpdateStatus(3))
            {
                Close();
            }
        }
        /// <summary>
        /// 屏蔽来电
        /// </summary>
        private void lblBlock_Click(object sender, System.EventArgs e)
        {
            // The confirm dialog is disposed on both branches before any database work; on OK,
            // status 4 applies to every PhoneOrder row with this number.
            InfoForm info = new InfoForm(Language.Get("Warn", "Warn"), Language.Get("Doyouwanttoblockthisnumber","Do you want to block this number ") + _PhoneNumber + " ?", InformationType.Confirm);
            info.OKText = Language.Get("Block", "Block");
            info.CancelText = Language.Get("Cancel", "Cancel");
            if (info.ShowDialog() == DialogResult.OK)
            {
                info.Dispose();
                if (UpdateStatus(4))
                {
                    Close();
                }
            }
            else
            {
                info.Dispose();
            }
        }
        /// <summary>
        /// 2/客户录入,3/来电忽略,4/屏蔽来电
        /// </summary>
        /// <param name="Status"></param>
        private bool UpdateStatus(int Status)
        {
            // Returns true only when the update touched at least one row; a failed connection
            // check or an exception, logged together with the status code, gives false.
            try
            {
                SqlServer helper = new SqlServer(App.LocalTerminal.ConnectionString);
                if (helper.IsConn())
                {
                    // Status 3 targets only the row with the highest PhoneOrderID for this number,
                    // the latest call; statuses 2 and 4 update all rows for the number.
                    if (Status == 3)
                    {
                        helper.CmdText = string.Format("Update [dbo].[PhoneOrder] Set [Status]='{0}' Where [PhoneOrderID]=(Select top 1 PhoneOrderID from [dbo].[PhoneOrder] where [Phone]='{1}' Order By PhoneOrderID Desc) ", Status, EscapedPhone);
                    }
                    else
                    {
                        helper.CmdText = string.Format("Update [dbo].[PhoneOrder] Set [Status]='{0}' where [Phone]='{1}' ", Status, EscapedPhone);
                    }
                    int result = helper.Execute();
                    helper.Dispose();
                    return result > 0;
                }
                helper.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "frmPhoneIgnore.UpdateStatus." + Status);
            }
            return false;
        }
        #endregion

        #region ...关闭/前一页/下一页...
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each click shows the next six matches from CustIndex, wrapping to the first page after
        /// the last one; it uses the rows already in tableCust and does not query the database
        /// again.
        /// </summary>
        private void lblNextPage_Click(object sender, EventArgs e)
        {
            ShowPhone();
        }
        #endregion

        #region ...订单...
        private void Order()
        {
            SalesOrder _SalesOrder = null;
            // frmPhoneOrder is shown modally with the ID chosen or created here; its customer is
            // read before Dispose so the value is taken while the dialog still exists.
            frmPhoneOrder frmOrder = new frmPhoneOrder(_ID);
            DialogResult result = frmOrder.ShowDialog();
            Customer customer = frmOrder.GetCustomer;
            frmOrder.Dispose();
            GC.Collect();
            // OK and Yes both call App.PhoneOrder with the returned customer and a null sales
            // order, differing only in the last argument, 0 or 1; Cancel and any other result do
            // nothing.
            switch (result)
            {
                case DialogResult.OK://快速订单
                    App app = new App();
                    app.PhoneOrder(_SalesOrder, customer, 0);
                    break;
                case DialogResult.Yes://完整订单
                    App app1 = new App();
                    app1.PhoneOrder(_SalesOrder, customer, 1);
                    break;
                case DialogResult.Cancel:
                    break;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Releases the designer container's components before the base form's own cleanup; the
        /// panels and labels built at run time are children of the form's controls and are disposed
        /// with it.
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
        /// Sizes, positions and texts come from the resource file through ApplyResources;
        /// ControlBox is off, so the form closes only through btnClose or the action labels, and
        /// Load is wired to UserInfo_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomerPhone));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblNextPage = new System.Windows.Forms.Label();
            this.PnlPc = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Name = "lblTitle";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblNextPage
            // 
            resources.ApplyResources(this.lblNextPage, "lblNextPage");
            this.lblNextPage.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNextPage.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblNextPage.Name = "lblNextPage";
            this.lblNextPage.Click += new System.EventHandler(this.lblNextPage_Click);
            // 
            // PnlPc
            // 
            resources.ApplyResources(this.PnlPc, "PnlPc");
            this.PnlPc.Name = "PnlPc";
            // 
            // frmCustomerPhone
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ControlBox = false;
            this.Controls.Add(this.PnlPc);
            this.Controls.Add(this.lblNextPage);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomerPhone";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.UserInfo_Load);
            this.ResumeLayout(false);
        }
    }
}
