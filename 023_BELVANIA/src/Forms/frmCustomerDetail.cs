/*
 * A dialog for creating, editing or viewing a customer and the customer's address. The
 * parameterless constructor gives new mode, in which Load builds a fresh customer. The other
 * constructor gives edit or view mode for a given customer. OK validates the trimmed inputs,
 * copies them and the current user's id into the customer, saves it, and closes with
 * DialogResult.OK. Callers then read NewCustomer, which is null after a cancel. Only view mode
 * keeps the orders tab, and the other modes remove it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    public class frmCustomerDetail : Form
    {
        private IContainer components = null;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomerDetail));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.lblCustomerID = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.tbPhoneNumber = new System.Windows.Forms.TextBox();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.tbEmail2 = new System.Windows.Forms.TextBox();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.dtpBirthday = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbPostalCode = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbProvince = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbAddress2 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbAddress1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.tcCustomer = new System.Windows.Forms.TabControl();
            this.tpCustomer = new System.Windows.Forms.TabPage();
            this.tpCustomerOrder = new System.Windows.Forms.TabPage();
            this.btnQuery = new System.Windows.Forms.Button();
            this.cbbOrderSettleType = new System.Windows.Forms.ComboBox();
            this.dgvCustomerOrders = new System.Windows.Forms.DataGridView();
            this.salesOrderIdCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkDatetimeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.costCentreCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.salesAmountCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shortfallCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.tcCustomer.SuspendLayout();
            this.tpCustomer.SuspendLayout();
            this.tpCustomerOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbFirstName
            // 
            resources.ApplyResources(this.tbFirstName, "tbFirstName");
            this.tbFirstName.Name = "tbFirstName";
            // 
            // lblCustomerID
            // 
            resources.ApplyResources(this.lblCustomerID, "lblCustomerID");
            this.lblCustomerID.Name = "lblCustomerID";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbLastName
            // 
            resources.ApplyResources(this.tbLastName, "tbLastName");
            this.tbLastName.Name = "tbLastName";
            // 
            // tbPhoneNumber
            // 
            resources.ApplyResources(this.tbPhoneNumber, "tbPhoneNumber");
            this.tbPhoneNumber.Name = "tbPhoneNumber";
            // 
            // tbEmail
            // 
            resources.ApplyResources(this.tbEmail, "tbEmail");
            this.tbEmail.Name = "tbEmail";
            // 
            // tbEmail2
            // 
            resources.ApplyResources(this.tbEmail2, "tbEmail2");
            this.tbEmail2.Name = "tbEmail2";
            // 
            // tbNotes
            // 
            resources.ApplyResources(this.tbNotes, "tbNotes");
            this.tbNotes.Name = "tbNotes";
            // 
            // dtpBirthday
            // 
            resources.ApplyResources(this.dtpBirthday, "dtpBirthday");
            this.dtpBirthday.Name = "dtpBirthday";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbPostalCode);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.tbProvince);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbCity);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.tbAddress2);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.tbAddress1);
            this.groupBox1.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tbPostalCode
            // 
            resources.ApplyResources(this.tbPostalCode, "tbPostalCode");
            this.tbPostalCode.Name = "tbPostalCode";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tbProvince
            // 
            resources.ApplyResources(this.tbProvince, "tbProvince");
            this.tbProvince.Name = "tbProvince";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tbCity
            // 
            resources.ApplyResources(this.tbCity, "tbCity");
            this.tbCity.Name = "tbCity";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tbAddress2
            // 
            resources.ApplyResources(this.tbAddress2, "tbAddress2");
            this.tbAddress2.Name = "tbAddress2";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tbAddress1
            // 
            resources.ApplyResources(this.tbAddress1, "tbAddress1");
            this.tbAddress1.Name = "tbAddress1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // tcCustomer
            // 
            resources.ApplyResources(this.tcCustomer, "tcCustomer");
            this.tcCustomer.Controls.Add(this.tpCustomer);
            this.tcCustomer.Controls.Add(this.tpCustomerOrder);
            this.tcCustomer.Name = "tcCustomer";
            this.tcCustomer.SelectedIndex = 0;
            // 
            // tpCustomer
            // 
            this.tpCustomer.Controls.Add(this.lblCustomerID);
            this.tpCustomer.Controls.Add(this.lblErrMsg);
            this.tpCustomer.Controls.Add(this.tbNotes);
            this.tpCustomer.Controls.Add(this.label10);
            this.tpCustomer.Controls.Add(this.groupBox1);
            this.tpCustomer.Controls.Add(this.label1);
            this.tpCustomer.Controls.Add(this.dtpBirthday);
            this.tpCustomer.Controls.Add(this.tbFirstName);
            this.tpCustomer.Controls.Add(this.label3);
            this.tpCustomer.Controls.Add(this.label8);
            this.tpCustomer.Controls.Add(this.tbEmail2);
            this.tpCustomer.Controls.Add(this.tbLastName);
            this.tpCustomer.Controls.Add(this.tbEmail);
            this.tpCustomer.Controls.Add(this.label7);
            this.tpCustomer.Controls.Add(this.label4);
            this.tpCustomer.Controls.Add(this.tbPhoneNumber);
            this.tpCustomer.Controls.Add(this.label5);
            this.tpCustomer.Controls.Add(this.label6);
            resources.ApplyResources(this.tpCustomer, "tpCustomer");
            this.tpCustomer.Name = "tpCustomer";
            this.tpCustomer.UseVisualStyleBackColor = true;
            // 
            // tpCustomerOrder
            // 
            this.tpCustomerOrder.Controls.Add(this.btnQuery);
            this.tpCustomerOrder.Controls.Add(this.cbbOrderSettleType);
            this.tpCustomerOrder.Controls.Add(this.dgvCustomerOrders);
            resources.ApplyResources(this.tpCustomerOrder, "tpCustomerOrder");
            this.tpCustomerOrder.Name = "tpCustomerOrder";
            this.tpCustomerOrder.UseVisualStyleBackColor = true;
            // 
            // btnQuery
            // 
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // cbbOrderSettleType
            // 
            this.cbbOrderSettleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbOrderSettleType.FormattingEnabled = true;
            this.cbbOrderSettleType.Items.AddRange(new object[] {
            resources.GetString("cbbOrderSettleType.Items"),
            resources.GetString("cbbOrderSettleType.Items1")});
            resources.ApplyResources(this.cbbOrderSettleType, "cbbOrderSettleType");
            this.cbbOrderSettleType.Name = "cbbOrderSettleType";
            // 
            // dgvCustomerOrders
            // 
            this.dgvCustomerOrders.AllowUserToAddRows = false;
            this.dgvCustomerOrders.AllowUserToDeleteRows = false;
            this.dgvCustomerOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomerOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.salesOrderIdCol,
            this.checkDatetimeCol,
            this.tableCol,
            this.costCentreCol,
            this.salesAmountCol,
            this.shortfallCol});
            resources.ApplyResources(this.dgvCustomerOrders, "dgvCustomerOrders");
            this.dgvCustomerOrders.MultiSelect = false;
            this.dgvCustomerOrders.Name = "dgvCustomerOrders";
            this.dgvCustomerOrders.ReadOnly = true;
            this.dgvCustomerOrders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvCustomerOrders.RowTemplate.Height = 23;
            this.dgvCustomerOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomerOrders.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCustomerOrders_RowHeaderMouseDoubleClick);
            this.dgvCustomerOrders.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCustomerOrders_DataError);
            // 
            // salesOrderIdCol
            // 
            this.salesOrderIdCol.DataPropertyName = "Id";
            this.salesOrderIdCol.Frozen = true;
            resources.ApplyResources(this.salesOrderIdCol, "salesOrderIdCol");
            this.salesOrderIdCol.Name = "salesOrderIdCol";
            this.salesOrderIdCol.ReadOnly = true;
            // 
            // checkDatetimeCol
            // 
            this.checkDatetimeCol.DataPropertyName = "OrderEndDateTime";
            resources.ApplyResources(this.checkDatetimeCol, "checkDatetimeCol");
            this.checkDatetimeCol.Name = "checkDatetimeCol";
            this.checkDatetimeCol.ReadOnly = true;
            // 
            // tableCol
            // 
            this.tableCol.DataPropertyName = "RelatedTable";
            resources.ApplyResources(this.tableCol, "tableCol");
            this.tableCol.Name = "tableCol";
            this.tableCol.ReadOnly = true;
            // 
            // costCentreCol
            // 
            this.costCentreCol.DataPropertyName = "RelatedCostCentre";
            resources.ApplyResources(this.costCentreCol, "costCentreCol");
            this.costCentreCol.Name = "costCentreCol";
            this.costCentreCol.ReadOnly = true;
            // 
            // salesAmountCol
            // 
            this.salesAmountCol.DataPropertyName = "TotalAmount";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = "0";
            this.salesAmountCol.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.salesAmountCol, "salesAmountCol");
            this.salesAmountCol.Name = "salesAmountCol";
            this.salesAmountCol.ReadOnly = true;
            // 
            // shortfallCol
            // 
            this.shortfallCol.DataPropertyName = "Shortfall";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0";
            this.shortfallCol.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.shortfallCol, "shortfallCol");
            this.shortfallCol.Name = "shortfallCol";
            this.shortfallCol.ReadOnly = true;
            // 
            // frmCustomerDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tcCustomer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmCustomerDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCustomerDetail_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tcCustomer.ResumeLayout(false);
            this.tpCustomer.ResumeLayout(false);
            this.tpCustomer.PerformLayout();
            this.tpCustomerOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerOrders)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        private Label label1;
        private TextBox tbFirstName;
        private Label lblCustomerID;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label10;
        private TextBox tbLastName;
        private TextBox tbPhoneNumber;
        private TextBox tbEmail;
        private TextBox tbEmail2;
        private TextBox tbNotes;
        private DateTimePicker dtpBirthday;
        private GroupBox groupBox1;
        private Button btnOK;
        private Button btnCancel;
        private TextBox tbAddress2;
        private Label label11;
        private TextBox tbAddress1;
        private Label label9;
        private TextBox tbPostalCode;
        private Label label14;
        private TextBox tbProvince;
        private Label label13;
        private TextBox tbCity;
        private Label label12;
        /// <summary>
        /// Only the two-argument constructor changes this, so new mode is reached only through the
        /// parameterless constructor.
        /// </summary>
        private CustomerFormMode mode = CustomerFormMode.NewCustomer;
        /// <summary>
        /// Stays null until the constructor assigns it or Load creates one in new mode. If a null
        /// customer is passed, it stays null and displayCustomer throws NullReferenceException in
        /// Load.
        /// </summary>
        private BELVANIA.Business.Customer _customer = null;
        private Label lblErrMsg;
        private TabControl tcCustomer;
        private TabPage tpCustomer;
        private TabPage tpCustomerOrder;
        private DataGridView dgvCustomerOrders;
        private Button btnQuery;
        private ComboBox cbbOrderSettleType;
        private DataGridViewTextBoxColumn salesOrderIdCol;
        private DataGridViewTextBoxColumn checkDatetimeCol;
        private DataGridViewTextBoxColumn tableCol;
        private DataGridViewTextBoxColumn costCentreCol;
        private DataGridViewTextBoxColumn salesAmountCol;
        private DataGridViewTextBoxColumn shortfallCol;
        #endregion

        #region Constructor

        public frmCustomerDetail() {
            InitializeComponent();
            Language.Set(this);
        }

        public frmCustomerDetail(BELVANIA.Business.Customer customer,
                bool isEdit)
            : this() {
            if (customer != null)
                _customer = customer;
            else
                new ApplicationException(Language.Get("TheCustomerObjectIsNull",
                    Properties.Resources.TheCustomerObjectIsNull));

            // Passing false gives view mode, not new mode.
            if (isEdit)
                mode = CustomerFormMode.EditCustomer;
            else
                mode = CustomerFormMode.ViewCustomer;
        }

        #endregion

        #region Form Event Handlers

        // Properties for Customer
        #region Customer

        private string firstName;
        /// <summary>
        /// These fields, like the address fields below, are filled by validateInput and read by
        /// btnOK_Click. They hold the current form input only after validateInput returns true.
        /// </summary>
        private string lastName;
        private string phone;
        private string email;
        private string email2;
        private string notes;
        private DateTime birthday;

        /// <summary>
        /// After a cancel, the getter also clears _customer, so every later read returns null too.
        /// In edit and view mode, it otherwise returns the same object that was passed in.
        /// </summary>
        public BELVANIA.Business.Customer NewCustomer {
            get {
                if (this.DialogResult == DialogResult.Cancel)
                    this._customer = null;
                return this._customer;
            }
        }

        #endregion

        #region Customer Address

        private string address1;
        private string address2;
        private string city;
        private string province;
        private string postalCode;
        
        #endregion

        private void frmCustomerDetail_Load(object sender, EventArgs e) {
            lblCustomerID.Text = string.Empty;
            lblErrMsg.Text = string.Empty;
            if (mode == CustomerFormMode.NewCustomer) {
                // The customer must exist before displayCustomer runs, because displayCustomer
                // reads its fields directly.
                _customer = new BELVANIA.Business.Customer().NewCustomer(Guid.NewGuid());
            }
            displayCustomer(_customer);
            if (mode != CustomerFormMode.ViewCustomer)
            {
                this.tcCustomer.TabPages.Remove(this.tpCustomerOrder);
            }
            else
            {
                this.btnOK.Visible = false;
                this.btnCancel.Text = "Close";
                // This centers the Close button now that OK is hidden; for example, a form 400
                // wide and a button 80 wide give Left = 160.
                this.btnCancel.Left = (this.Width - this.btnCancel.Width) / 2;
                this.cbbOrderSettleType.SelectedIndex = 0;
            }
            // When the customer equals a freshly built NonDeliveryCustomer, OK is disabled so that
            // customer cannot be saved from this dialog.
            if (_customer.Equals(new BELVANIA.Business.Customer().NonDeliveryCustomer)) {
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// When CustomerAddress is null, the address boxes keep their designer values.
        /// DateTimePicker.Value throws if DateOfBirth lies outside the picker's MinDate–MaxDate
        /// range.
        /// </summary>
        private void displayCustomer(Business.Customer customer) {
            lblCustomerID.Text = customer.ID.ToString();
            tbFirstName.Text = customer.FirstName;
            tbLastName.Text = customer.LastName;
            tbPhoneNumber.Text = customer.Mobile;
            tbEmail.Text = customer.Email;
            tbEmail2.Text = customer.Email2;
            dtpBirthday.Value = customer.DateOfBirth;
            tbNotes.Text = customer.Notes;

            if (customer.CustomerAddress != null) {
                BELVANIA.Business.CustomerAddress address = customer.CustomerAddress;
                tbAddress1.Text = address.Address1;
                tbAddress2.Text = address.Address2;
                tbCity.Text = address.City;
                tbProvince.Text = address.ProvinceState;
                tbPostalCode.Text = address.PostalCode;
            }
        }

        /// <summary>
        /// validateInput must run first because it fills the fields copied below. An address is
        /// created when missing so the assignments never hit null. New mode sets both the added-by
        /// and edited-by ids, while edit mode sets only the edited-by ids.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (validateInput()) {
                _customer.FirstName = firstName;
                _customer.LastName = lastName;
                _customer.Mobile = phone;
                _customer.Email = email;
                _customer.Email2 = email2;
                _customer.Notes = notes;
                _customer.DateOfBirth = birthday;

                if (_customer.CustomerAddress == null)
                {
                    _customer.CustomerAddress = new Business.CustomerAddress().NewCustomerAddress();
                }
                _customer.CustomerAddress.Address1 = address1;
                _customer.CustomerAddress.Address2 = address2;
                _customer.CustomerAddress.City = city;
                _customer.CustomerAddress.ProvinceState = province;
                _customer.CustomerAddress.PostalCode = postalCode;
                if(mode == CustomerFormMode.NewCustomer)
                {
                    // The chained assignment runs right to left, so all four properties receive
                    // App.CurrentUser.Id.
                    _customer.EditedByUserId = _customer.AddedByUserId = 
                        _customer.CustomerAddress.EditedByUserId = _customer.CustomerAddress.AddedByUserId = App.CurrentUser.Id;
                }
                else if(mode == CustomerFormMode.EditCustomer)
                {
                    _customer.CustomerAddress.EditedByUserId = _customer.EditedByUserId =
                        App.CurrentUser.Id;
                }
                _customer.Save();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Setting DialogResult closes the modal dialog, after which NewCustomer returns null.
            this.DialogResult = DialogResult.Cancel;
        }

        private bool validateInput() {
            lblErrMsg.Text = string.Empty;
            firstName = tbFirstName.Text.Trim();
            lastName = tbLastName.Text.Trim();
            if (lastName == string.Empty) {
                lblErrMsg.Text = Language.Get("PleaseInputTheLastName",
                Properties.Resources.PleaseInputTheLastName);
                tbLastName.Focus();
                return false;
            }
            phone = tbPhoneNumber.Text.Trim();
            if (phone == string.Empty) {
                lblErrMsg.Text = Language.Get("PleaseInputThePhoneNumber",
                Properties.Resources.PleaseInputThePhoneNumber);
                tbPhoneNumber.Focus();
                return false;
            }
            email = tbEmail.Text.Trim();
            email2 = tbEmail2.Text.Trim();
            notes = tbNotes.Text.Trim();
            birthday = dtpBirthday.Value;
            address1 = tbAddress1.Text.Trim();
            if (address1 == string.Empty) {
                lblErrMsg.Text = Language.Get("PleaseInputTheAddress1",
                Properties.Resources.PleaseInputTheAddress1);
                tbAddress1.Focus();
                return false;
            }
            address2 = tbAddress2.Text.Trim();
            city = tbCity.Text.Trim();
            province = tbProvince.Text.Trim();
            postalCode = tbPostalCode.Text.Trim();
            return true;
        }

        #endregion

        /// <summary>
        /// This only turns off automatic column generation. No data source is set here, so the grid
        /// keeps whatever it already shows.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e) {
            dgvCustomerOrders.AutoGenerateColumns = false;
        }

        /// <summary>
        /// With MultiSelect off, at most one row is selected. The detail dialog opens only when
        /// that row is bound to a SalesOrder, and if it returns OK with ReChecked set, the query
        /// handler runs again.
        /// </summary>
        private void dgvCustomerOrders_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            BELVANIA.Business.SalesOrder so = null;
            if (dgvCustomerOrders.SelectedRows.Count == 1)
            {
                so = dgvCustomerOrders.SelectedRows[0].DataBoundItem as BELVANIA.Business.SalesOrder;
            }
            if ( so != null)
            {
                frmSalesOrderDetail sodf = new frmSalesOrderDetail(so);
                if (sodf.ShowDialog() == DialogResult.OK)
                {
                    if (sodf.ReChecked)
                        btnQuery_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Handling DataError, even with an empty body, stops DataGridView from showing its default
        /// error dialog for values it cannot format.
        /// </summary>
        private void dgvCustomerOrders_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
    }
}
