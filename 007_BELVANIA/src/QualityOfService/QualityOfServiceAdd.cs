/*
 * Builds a full-screen touch form that creates or updates one quality-of-service entry. On load it
 * reads three lookup tables (types, reasons per type, statuses) from one stored procedure and
 * turns each into buttons made at run time. When it is opened with an existing row, it preselects
 * that row's type, reason and status, locks the order, customer, employee and date fields, and
 * pages through the entry's earlier comments. Picking a type rebuilds the reason buttons, and the
 * chosen reason's text is held in _Message. btnOk_Click needs that text before it sends the
 * collected fields to spAddQualityOfService. The on-screen keyboard types into whichever text box
 * was entered last.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace BELVANIA.QualityOfService
{
    /// <summary>
    /// Which constructor is used sets the mode: a DataRow means editing (rowSelect is non-null),
    /// and the IDs plus sales order mean a new entry; the Load handler branches on rowSelect.
    /// </summary>
    public class QualityOfServiceAdd : Form
    {
        private System.Windows.Forms.RadioButton[] RadioSelectReason;
        private System.Data.DataRow rowSelect;
        /// <summary>
        /// The three lookup tables start empty, so the Display methods and InitStatus can still
        /// call Select() and get zero rows when GetData has no connection or returns fewer tables.
        /// </summary>
        private System.Data.DataTable dtType = new System.Data.DataTable();
        private System.Data.DataTable dtSelect = new DataTable();
        private System.Data.DataTable dtStatus = new DataTable();
        private Button btnOk;
        private Label lblTitle;
        private GroupBox gbSelect;
        private GroupBox gbUserComment;
        private KeyboardCashinOut KbOtherReason;
        private TextBox txtOtherReason;
        private GroupBox gbType;
        private DateTimePicker EventDateTime;
        private Button btnClose;
        private GroupBox gbOrder;
        private TextBox tOrder;
        private GroupBox gbCustomer;
        private GroupBox gbEmployee;
        private TextBox tCustomer;
        private TextBox tUser;
        private Button btnCancel;
        private Button btnAdd;
        private DataGridView dgv;
        private DataGridViewTextBoxColumn ColumnComment;
        private Button btnDown;
        private Button btnUp;
        private Button btnStatus;
        private Label lblCompensation;
        private TextBox tCompensation;
        private GroupBox gbStatus;
        private GroupBox gbDate;
        private GroupBox groupBoxStatus;
        private int _TypeID = 0;
        private int _UserID = 0;
        private Guid _CustomerID = Guid.Empty;
        /// <summary>
        /// Col is the number of reason buttons per row in DisplaySelect; Rows holds the comment
        /// rows from GetComment, Index is the next of them to show, and PageSize is how many
        /// entries fit on a page, each taking two grid lines.
        /// </summary>
        private int Col = 5;
        private DataRow[] Rows = null;
        private int Index = 0;
        private int PageSize = 2;
        private BELVANIA.Business.SalesOrder _SalesOrder = null;
        private int _QualityOfServiceID = 0;
        private string _SalesOrderID = string.Empty;
        /// <summary>
        /// _Message holds the text of the selected reason button; while it is empty, btnOk_Click
        /// refuses to save.
        /// </summary>
        private string _Message = string.Empty;
        private System.ComponentModel.IContainer components = null;
        public QualityOfServiceAdd()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// The row must supply these columns with non-null values, because Convert.ToInt32 throws
        /// on DBNull.
        /// </summary>
        public QualityOfServiceAdd(DataRow RowSelect)
        {
            InitializeComponent();
            Language.Set(this);
            this.rowSelect = RowSelect;
            this._TypeID = Convert.ToInt32(this.rowSelect["QualityOfServiceTypeID"]);
            this._UserID = Convert.ToInt32(this.rowSelect["UserID"]);
            this._QualityOfServiceID = Convert.ToInt32(this.rowSelect["QualityOfServiceID"]);
            this._CustomerID = (Guid)Convert.ChangeType(this.rowSelect["CustomerID"], typeof(Guid));
            tOrder.Text =  this.rowSelect["SalesOrderID"].ToString();
            this.btnStatus.Text = this.rowSelect["QualityOfServiceStatusName"].ToString();
            // btnStatus.Tag carries the status ID that btnOk_Click later reads back as @StatusID.
            this.btnStatus.Tag = this.rowSelect["StatusID"];
            this.btnStatus.BackColor = this.GetColor(this.rowSelect["StatusColor"].ToString());
            // The customer and user are looked up only for a non-empty Guid or a positive ID; if a
            // lookup returns null, the box stays blank.
            if (this._CustomerID != Guid.Empty)
            {
                BELVANIA.Business.Customer c = new BELVANIA.Business.Customer().Get(this._CustomerID, App.ConsoleTerminal.TerminalNumber);
                if (c != null)
                {
                    this.tCustomer.Text = c.FullName;
                }
            }
            if (this._UserID > 0)
            {
                BELVANIA.Business.User u = BELVANIA.Business.User.Get(this._UserID);
                if (u != null)
                {
                    this.tUser.Text = u.FullName;
                }
            }
        }

        /// <summary>
        /// Any exception from parsing the colour code is swallowed and Color.Empty is returned,
        /// which as a BackColor gives the control's default colour.
        /// </summary>
        private Color GetColor(string p)
        {
            Color co = Color.Empty;
            try
            {
                co = BELVANIA.Business.Utility.GetColorFromCode(p);
            }
            catch { }
            return co;
        }
        public QualityOfServiceAdd(int TypeID, int UserID, Guid CustomerID, BELVANIA.Business.SalesOrder salesorder)
        {
            InitializeComponent();
            Language.Set(this);
            this._TypeID = TypeID;
            this._UserID = UserID;
            this._SalesOrder = salesorder;
            this._CustomerID = CustomerID;
            if (_SalesOrder != null)
            {
                tOrder.Text = this._SalesOrder.ShortID;
                if (_SalesOrder.Customer != null)
                {
                    tCustomer.Text = _SalesOrder.Customer.FullName;
                }
            }
        }
        /// <summary>
        /// Order matters here: GetData fills the tables before they are displayed, SelectType must
        /// run before SelectMsg because reason buttons exist only after a type is chosen, and
        /// GetComment must fill Rows before ShowComment.
        /// </summary>
        private void QualityOfServiceAdd_Load(object sender, EventArgs e)
        {
            // The form is maximized; where that takes no effect (Mono with no window manager) it takes the
            // screen itself, its anchored controls following.
            Bounds = Screen.FromControl(this).Bounds;
            // The paging arrows stay off unless ShowComment finds comments to page through.
            this.btnUp.Enabled = false;
            this.btnDown.Enabled = false;
            this.GetData();
            this.DisplayType();
            this.DisplayStatus();
            
            if (rowSelect != null)
            {
                this.SelectType();
                this.SelectMsg();
                this.GetComment();
                this.ShowComment();

                this.EventDateTime.Value = Convert.ToDateTime(rowSelect["EventDateTime"]);
                this.EventDateTime.Refresh();

                // In edit mode the identity fields are locked, and the picker handlers below are
                // never attached.
                tOrder.Enabled = false;
                tCustomer.Enabled = false;
                tUser.Enabled = false;
                EventDateTime.Enabled = false;
            }
            else
            {
                // Only a new entry gets the customer and user pickers, keyboard redirection for
                // tOrder, and the default status.
                this.EventDateTime.Value = DateTime.Now;
                this.tOrder.Enter += new EventHandler(tOrder_Enter);
                this.tCustomer.Click += new EventHandler(tCustomer_Click);
                this.tUser.Click += new EventHandler(tUser_Click);
                this.InitStatus();
            }
            this.KbOtherReason.TargetControl = txtOtherReason;
            // tCompensation and txtOtherReason reuse tOrder_Enter, so the on-screen keyboard
            // follows whichever box was entered last.
            this.tCompensation.Enter += new EventHandler(tOrder_Enter);
            this.txtOtherReason.Enter += new EventHandler(tOrder_Enter);
        }

        void tOrder_Enter(object sender, EventArgs e)
        {
            this.KbOtherReason.TargetControl = (Control)sender;
        }

        /// <summary>
        /// Cancelling the picker leaves the current customer unchanged; the dialog is disposed in
        /// either case.
        /// </summary>
        private void tCustomer_Click(object sender, EventArgs e)
        {
            BELVANIA.Customers.FrmGetCustomer frm = new BELVANIA.Customers.FrmGetCustomer();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this._CustomerID = frm.SelectCustomer.ID;
                this.tCustomer.Text = frm.SelectCustomer.FullName;
            }
            frm.Dispose();
        }

        /// <summary>
        /// The stored procedure's result sets are taken by position as types, reasons and statuses;
        /// with fewer sets, the later tables keep their previous (initially empty) contents. The
        /// connection is closed before the data set is examined.
        /// </summary>
        private void GetData()
        {
            var connection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "AuditLog.GetSelectReason");
            if (connection != null)
            {
                BELVANIA.Data.SqlServer sr = new BELVANIA.Data.SqlServer();
                sr.Connection = connection;
                sr.CmdText = "spGetQualityOfServiceBaseData";
                DataSet ds = sr.GetDataSet();
                ConnectionPool.ConnectionPool.Close(connection);
                if (ds != null)
                {
                    if (ds.Tables.Count == 3)
                    {
                        this.dtType = ds.Tables[0];
                        this.dtSelect = ds.Tables[1];
                        this.dtStatus = ds.Tables[2];
                    }
                    else if (ds.Tables.Count == 2)
                    {
                        this.dtType = ds.Tables[0];
                        this.dtSelect = ds.Tables[1];
                    }
                    else if (ds.Tables.Count == 1)
                    {
                        this.dtType = ds.Tables[0];
                    }
                }
            }
        }

        /// <summary>
        /// Lays the type buttons in one row. Example: gbType 945 wide with 4 types gives
        /// (945-4-10)/4 = 232, capped to 150, and height 51-15 = 36, placing buttons at x 5, 156,
        /// 307, 458. The early return on zero rows also avoids dividing by zero.
        /// </summary>
        private void DisplayType()
        {
            gbType.Controls.Clear();
            DataRow[] rows = dtType.Select();
            if (rows.Length == 0) return;

            int width = (gbType.Width - rows.Length - 10) / rows.Length;
            int height = gbType.Height - 15;
            if (width > 150) width = 150;

            Button[] RadioGroup = new Button[rows.Length];
            int x = 5;
            int y = 12;
            for (int i = 0; i < rows.Length; i++)
            {
                RadioGroup[i] = new Button();
                RadioGroup[i].Text = rows[i]["QualityOfServiceTypeName"].ToString();
                // Type_Click unboxes this Tag straight to int, so the ID column must arrive as
                // Int32.
                RadioGroup[i].Tag = rows[i]["QualityOfServiceTypeID"];
                RadioGroup[i].Size = new Size(width, height);
                RadioGroup[i].Location = new Point(x, y);
                // Click handlers are attached only for a new entry; in edit mode SelectType calls
                // Type_Click directly instead.
                if (rowSelect == null)
                {
                    RadioGroup[i].Click += new EventHandler(Type_Click);
                }

                x += width + 1;
            }

            gbType.Controls.AddRange(RadioGroup);
        }
        /// <summary>
        /// Status buttons have a fixed width of 140, and gbStatus is resized to fit them and
        /// centred under groupBoxStatus. Example: 3 statuses make gbStatus 140*3+10 = 430 wide;
        /// groupBoxStatus's centre is 696+153/2 = 772, so gbStatus.Left = 772-215 = 557.
        /// </summary>
        private void DisplayStatus()
        {
            gbStatus.Controls.Clear();
            DataRow[] rows = dtStatus.Select();
            if (rows.Length == 0) return;

            int width =130+10;
            int height = gbStatus.Height - 15;
            gbStatus.Width = width*rows.Length + 10;
            Button[] RadioGroup = new Button[rows.Length];
            int x = 5;
            int y = 12;
            for (int i = 0; i < rows.Length; i++)
            {
                RadioGroup[i] = new Button();
                RadioGroup[i].Text = rows[i]["QualityOfServiceStatusName"].ToString();
                RadioGroup[i].Tag = rows[i]["QualityOfServiceStatusID"];
                RadioGroup[i].BackColor = GetColor(rows[i]["Color"].ToString());

                RadioGroup[i].Size = new Size(width, height);
                RadioGroup[i].Location = new Point(x, y);
                RadioGroup[i].Click += new EventHandler(Status_Click);
                x += width + 1;
            }

            gbStatus.Controls.AddRange(RadioGroup);
            // Despite its name, this variable holds the horizontal centre of groupBoxStatus.
            int grouBoxStatusRight = groupBoxStatus.Left + groupBoxStatus.Width / 2;
            gbStatus.Left = grouBoxStatusRight - gbStatus.Width / 2;
        }
        /// <summary>
        /// The default status is the first row flagged FlagDefault; without one, the button reads
        /// "Status" with Tag 0, and 0 is what gets saved as the status ID.
        /// </summary>
        private void InitStatus()
        {
            DataRow[] rows = dtStatus.Select("FlagDefault='true'");
            if (rows.Length > 0)
            {
                this.btnStatus.Text = rows[0]["QualityOfServiceStatusName"].ToString();
                this.btnStatus.Tag = rows[0]["QualityOfServiceStatusID"];
                this.btnStatus.BackColor = this.GetColor(rows[0]["Color"].ToString());
            }
            else
            {
                this.btnStatus.Text = "Status";
                this.btnStatus.Tag = 0;
            }
        }
        /// <summary>
        /// Lays the reasons for one type in rows of Col buttons. Example: 7 reasons with gbSelect
        /// 953 by 125 give Row = ceil(7/5) = 2, width (953-5-10)/5 = 187 capped to 150, and height
        /// (125-10)/2 = 57 capped to 50.
        /// </summary>
        private void DisplaySelect(int TypeID)
        {
            gbSelect.Controls.Clear();
            DataRow[] rows = dtSelect.Select(String.Format("QualityOfServiceTypeID='{0}'", TypeID));
            if (rows.Length == 0) return;

            int Row = (int)Math.Ceiling(Convert.ToDouble(rows.Length) / Convert.ToDouble(this.Col));
            int width = (gbSelect.Width - this.Col - 10) / this.Col;
            int height = (gbSelect.Height - 10) / Row;
            if (width > 150) width = 150;
            if (height > 50) height = 50;

            Button[] RadioGroup = new Button[rows.Length];
            int x = 10;
            int y = 15;
            int c = 1;
            for (int i = 0; i < rows.Length; i++)
            {
                RadioGroup[i] = new Button();
                RadioGroup[i].Text = rows[i]["QualityOfServiceOptionalName"].ToString();
                RadioGroup[i].Size = new Size(width, height);
                RadioGroup[i].Location = new Point(x, y);
                if (rowSelect == null)
                {
                    RadioGroup[i].Click += new EventHandler(Optional_Click);
                }
                x += width + 1;
                // c counts buttons in the current row; after the Col-th button, y moves down one
                // row height and c restarts at 1.
                if (c++ == this.Col)
                {
                    y += height + 1;
                    c = 1;
                }
            }

            gbSelect.Controls.AddRange(RadioGroup);
        }
        /// <summary>
        /// The chosen status's text, ID and colour are copied onto btnStatus, which is where the
        /// save reads them, and then the panel is hidden.
        /// </summary>
        private void Status_Click(object sender, EventArgs e)
        {
            Button rb = (Button)sender;
            this.btnStatus.Text = rb.Text;
            this.btnStatus.Tag = rb.Tag;
            this.btnStatus.BackColor = rb.BackColor;
            this.gbStatus.Visible = false;
        }
        /// <summary>
        /// Highlights the chosen type, rebuilds the reason buttons for it, and records it as
        /// _TypeID for the save. SelectType calls it with a null EventArgs.
        /// </summary>
        private void Type_Click(object sender, EventArgs e)
        {
            this.ShowButton(gbType, (Button)sender);
            int TypeID = (int)((Button)sender).Tag;
            this.DisplaySelect(TypeID);
            this._TypeID = TypeID;
        }

        private void Optional_Click(object sender, EventArgs e)
        {
            if (((Button)sender).BackColor == Color.OrangeRed)
            {
                ((Button)sender).BackColor = Color.Empty;
                this._Message = string.Empty;
            }
            else
            {
                // ShowButton highlights the reason, and its button text becomes the message that
                // is saved.
                this.ShowButton(gbSelect, (Button)sender);
                this._Message = ((Button)sender).Text;
            }
        }
        /// <summary>
        /// Resets every control in the group box to its default colour, then paints the chosen one
        /// Olive, so only one button looks selected.
        /// </summary>
        private void ShowButton(GroupBox gb, Button SelectBt)
        {
            foreach (Control c in gb.Controls)
            {
                c.BackColor = Color.Empty;
            }
            SelectBt.BackColor = System.Drawing.Color.Olive;
        }
        /// <summary>
        /// Handles both btnOk and btnAdd. If no connection is returned, nothing is saved and the
        /// form stays open with the button still enabled.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this._Message.Length < 1)
            {
                App.POSInfo(Language.Get("QualityOfService.Warning", "Please select a service type ..."));
                return;
            }
            var connection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "AuditLog.GetSelectReason");
            if (connection != null)
            {
                // Compensation text that does not parse as a number is saved as 0.
                double compansition = 0;
                try { compansition = Convert.ToDouble(tCompensation.Text.Trim()); }
                catch { }
                btnOk.Enabled = false;
                this._SalesOrderID = tOrder.Text.Trim();

                BELVANIA.Data.SqlServer sr = new BELVANIA.Data.SqlServer();
                sr.Connection = connection;
                sr.CmdText = "spAddQualityOfService";
                sr.Param("@CustomerID", _CustomerID);
                sr.Param("@EventDateTime", EventDateTime.Value);
                sr.Param("@UserID", _UserID);
                sr.Param("@CreatedUserID", App.CurrentUser.Id);
                sr.Param("@StatusID", Convert.ToInt32(this.btnStatus.Tag));
                sr.Param("@SalesOrderID", _SalesOrderID, 50);
                sr.Param("@Message", _Message, 500);
                sr.Param("@Compensation", compansition);
                sr.Param("@Comment", txtOtherReason.Text, 500);
                sr.Param("@QualityOfServiceTypeID", _TypeID);
                sr.Param("@QualityOfServiceID", _QualityOfServiceID);
                sr.Execute();
                ConnectionPool.ConnectionPool.Close(connection);
                // In edit mode the caller's row gets the new status name, ID and colour code, so
                // whatever list holds that row can show the change without reloading.
                if (rowSelect != null)
                {
                    rowSelect["StatusID"] = Convert.ToInt32(this.btnStatus.Tag);
                    rowSelect["QualityOfServiceStatusName"] = this.btnStatus.Text;
                    rowSelect["StatusColor"] = BELVANIA.Business.Utility.ColorDecode(this.btnStatus.BackColor);
                }
                // Setting DialogResult closes the form when it is shown modally, handing OK back
                // to the caller.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Handles both the Close and Cancel buttons.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cancelling the picker leaves the previous employee; the dialog is disposed in either
        /// case.
        /// </summary>
        private void tUser_Click(object sender, EventArgs e)
        {
            BELVANIA.ValnoLor.FrmGetUser frm = new BELVANIA.ValnoLor.FrmGetUser();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                tUser.Text = frm.SelectedUser.FullName;
                this._UserID = frm.SelectedUser.Id;
            }
            frm.Dispose();
        }

        private void tOrder_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Finds the type button whose Tag matches the loaded type and selects it. With no match,
        /// no reasons appear, _Message stays empty, and saving is refused.
        /// </summary>
        private void SelectType()
        {
            foreach (Control c in gbType.Controls)
            {
                if (Convert.ToInt32(c.Tag) == this._TypeID)
                {
                    this.Type_Click(c, null);
                    break;
                }
            }
        }
        /// <summary>
        /// The stored message is matched by prefix against each reason button, and the first button
        /// whose text begins the message is selected. For example, a message "Late delivery - 20
        /// min" selects a button "Late delivery".
        /// </summary>
        private void SelectMsg()
        {
            foreach (Control c in gbSelect.Controls)
            {
                string msg = rowSelect["Message"].ToString();
                if (msg.StartsWith(c.Text))
                {
                    this.Optional_Click(c, null);
                    return;
                }
            }
        }
        /// <summary>
        /// Loads the entry's earlier comments into Rows; with no connection or no tables, Rows
        /// stays null and ShowComment does nothing.
        /// </summary>
        private void GetComment()
        {
            var connection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "AuditLog.GetSelectReason");
            if (connection != null)
            {
                BELVANIA.Data.SqlServer sr = new BELVANIA.Data.SqlServer();
                sr.Connection = connection;
                sr.CmdText = "spGetQualityOfServiceComment";
                sr.Param("@QualityOfServiceID", this._QualityOfServiceID);
                DataSet ds = sr.GetDataSet();
                ConnectionPool.ConnectionPool.Close(connection);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        this.Rows = ds.Tables[0].Select();
                    }
                }
            }
        }

        /// <summary>
        /// After ShowComment, Index points past the page just shown, so going back one page
        /// subtracts two page sizes. Example: with PageSize 2 and rows 2-3 on screen, Index 4
        /// becomes 0 and rows 0-1 are shown again; the result is clamped at 0.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            this.Index -= this.PageSize * 2;
            if (this.Index < 0) this.Index = 0;
            this.ShowComment();
        }

        /// <summary>
        /// Index already points at the next page, so showing again moves forward.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            this.ShowComment();
        }

        /// <summary>
        /// Shows PageSize entries from Index, each as a header line (time, author, employee) and a
        /// line with the compensation padded to 10 characters plus the comment. Example with 5
        /// rows: Index goes 0 to 2 (up off, down on), then 2 to 4 (up on), then 4 to 6 with only
        /// row 4 shown, which turns down off.
        /// </summary>
        private void ShowComment()
        {
            if (this.Rows == null || this.Rows.Length < 1) return;
            dgv.Rows.Clear();
            int c = 0;
            while (c++ < this.PageSize)
            {
                string sw = string.Empty;
                // The catch also covers Index running past the last row, which throws before the
                // bounds check below, and a non-numeric compensation; either way the compensation
                // is left blank. A zero or negative amount is not shown.
                try
                {
                    double w = Convert.ToDouble(this.Rows[Index]["Compensation"]);
                    if (w > 0)
                    {
                        sw = w.ToString("c2");
                    }
                }
                catch { }
                if (this.Index < this.Rows.Length)
                {
                    DateTime t = Convert.ToDateTime(this.Rows[Index]["CreatedTime"]);
                    string sEnteredBy = Language.Get("EnteredBy", "Entered By");
                    string m = string.Format("{0}:{1} {2}", sEnteredBy, Rows[Index]["FirstName"], Rows[Index]["LastName"]);
                    string sEmloyee = Language.Get("Employee", "Employee");
                    // Every entry shows the employee currently in tUser, not a value from its own
                    // row.
                    string eu = string.Format("{0}:{1}", sEmloyee, this.tUser.Text);
                    dgv.Rows.Add(String.Format("[{0}]   {1}   {2}", t, m, eu));
                    dgv.Rows.Add(String.Format("{0}   {1}", sw.PadRight(10), Rows[Index]["Comment"]));
                }
                Index++;
            }
            btnUp.Enabled = Index > this.PageSize;
            btnDown.Enabled = Index < this.Rows.Length;
        }

        /// <summary>
        /// When App.CheckPrice returns false, the text it passes back by ref replaces the box's
        /// contents.
        /// </summary>
        private void tCompensation_TextChanged(object sender, EventArgs e)
        {
            string tx = tCompensation.Text.Trim();
            if (!App.CheckPrice(ref tx))
            {
                tCompensation.Text = tx;
            }
        }

        /// <summary>
        /// Without the QosStatus execute permission the panel never opens, so the status stays at
        /// its default or loaded value.
        /// </summary>
        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (App.HasPermission("QosStatus", BELVANIA.Business.PermissionType.Execute))
            {
                this.gbStatus.Visible = !this.gbStatus.Visible;
            }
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
        /// btnAdd sits on top of btnOk and btnClose sits on top of btnCancel; each pair shares one
        /// handler. gbStatus starts hidden, and the keyboard has no target until Load assigns one.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gbSelect = new System.Windows.Forms.GroupBox();
            this.gbUserComment = new System.Windows.Forms.GroupBox();
            this.lblCompensation = new System.Windows.Forms.Label();
            this.tCompensation = new System.Windows.Forms.TextBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtOtherReason = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.EventDateTime = new System.Windows.Forms.DateTimePicker();
            this.gbOrder = new System.Windows.Forms.GroupBox();
            this.tOrder = new System.Windows.Forms.TextBox();
            this.gbCustomer = new System.Windows.Forms.GroupBox();
            this.tCustomer = new System.Windows.Forms.TextBox();
            this.gbEmployee = new System.Windows.Forms.GroupBox();
            this.tUser = new System.Windows.Forms.TextBox();
            this.btnStatus = new System.Windows.Forms.Button();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.gbDate = new System.Windows.Forms.GroupBox();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.KbOtherReason = new KeyboardCashinOut();
            this.gbUserComment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.gbOrder.SuspendLayout();
            this.gbCustomer.SuspendLayout();
            this.gbEmployee.SuspendLayout();
            this.gbDate.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.SuspendLayout();

            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(743, 119);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(99, 52);
            this.btnOk.TabIndex = 17;
            this.btnOk.Text = "ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(24, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(964, 20);
            this.lblTitle.TabIndex = 15;
            this.lblTitle.Text = "Quality Of Service";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.gbSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSelect.Location = new System.Drawing.Point(26, 144);
            this.gbSelect.Name = "gbSelect";
            this.gbSelect.Size = new System.Drawing.Size(953, 25);
            this.gbSelect.TabIndex = 48;
            this.gbSelect.TabStop = false;
            this.gbSelect.Text = "Select Service";

            this.gbUserComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUserComment.Controls.Add(this.lblCompensation);
            this.gbUserComment.Controls.Add(this.tCompensation);
            this.gbUserComment.Controls.Add(this.btnDown);
            this.gbUserComment.Controls.Add(this.btnUp);
            this.gbUserComment.Controls.Add(this.dgv);
            this.gbUserComment.Controls.Add(this.btnCancel);
            this.gbUserComment.Controls.Add(this.btnClose);
            this.gbUserComment.Controls.Add(this.KbOtherReason);
            this.gbUserComment.Controls.Add(this.txtOtherReason);
            this.gbUserComment.Controls.Add(this.btnAdd);
            this.gbUserComment.Controls.Add(this.btnOk);
            this.gbUserComment.ImeMode = System.Windows.Forms.ImeMode.On;
            this.gbUserComment.Location = new System.Drawing.Point(26, 175);
            this.gbUserComment.Name = "gbUserComment";
            this.gbUserComment.Size = new System.Drawing.Size(953, 417);
            this.gbUserComment.TabIndex = 49;
            this.gbUserComment.TabStop = false;
            this.gbUserComment.Text = "User Comment";

            this.lblCompensation.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCompensation.Location = new System.Drawing.Point(5, 119);
            this.lblCompensation.Name = "lblCompensation";
            this.lblCompensation.Size = new System.Drawing.Size(149, 52);
            this.lblCompensation.TabIndex = 55;
            this.lblCompensation.Text = "Compensation";
            this.lblCompensation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.tCompensation.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tCompensation.Location = new System.Drawing.Point(160, 120);
            this.tCompensation.Multiline = true;
            this.tCompensation.Name = "tCompensation";
            this.tCompensation.Size = new System.Drawing.Size(126, 52);
            this.tCompensation.TabIndex = 54;
            this.tCompensation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tCompensation.TextChanged += new System.EventHandler(this.tCompensation_TextChanged);

            this.btnDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDown.Location = new System.Drawing.Point(897, 66);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(50, 45);
            this.btnDown.TabIndex = 53;
            this.btnDown.Text = "∨";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);

            this.btnUp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUp.Location = new System.Drawing.Point(897, 15);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(50, 45);
            this.btnUp.TabIndex = 52;
            this.btnUp.Text = "∧";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);

            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnComment});
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new System.Drawing.Point(6, 16);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(885, 95);
            this.dgv.TabIndex = 51;

            this.ColumnComment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnComment.HeaderText = "Comment";
            this.ColumnComment.Name = "ColumnComment";
            this.ColumnComment.ReadOnly = true;

            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(846, 119);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 52);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);

            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(845, 119);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(99, 52);
            this.btnClose.TabIndex = 50;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.txtOtherReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOtherReason.Location = new System.Drawing.Point(292, 120);
            this.txtOtherReason.Multiline = true;
            this.txtOtherReason.Name = "txtOtherReason";
            this.txtOtherReason.Size = new System.Drawing.Size(441, 52);
            this.txtOtherReason.TabIndex = 48;

            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(744, 119);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(99, 52);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "Save";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnOk_Click);

            this.gbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbType.Location = new System.Drawing.Point(32, 87);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(945, 51);
            this.gbType.TabIndex = 50;
            this.gbType.TabStop = false;
            this.gbType.Text = "Service Type";

            this.EventDateTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.EventDateTime.Location = new System.Drawing.Point(6, 17);
            this.EventDateTime.Name = "EventDateTime";
            this.EventDateTime.Size = new System.Drawing.Size(199, 23);
            this.EventDateTime.TabIndex = 53;

            this.gbOrder.Controls.Add(this.tOrder);
            this.gbOrder.Location = new System.Drawing.Point(33, 30);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(147, 51);
            this.gbOrder.TabIndex = 51;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "Order";

            this.tOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tOrder.Location = new System.Drawing.Point(6, 17);
            this.tOrder.Multiline = true;
            this.tOrder.Name = "tOrder";
            this.tOrder.Size = new System.Drawing.Size(135, 28);
            this.tOrder.TabIndex = 49;
            this.tOrder.TextChanged += new System.EventHandler(this.tOrder_TextChanged);

            this.gbCustomer.Controls.Add(this.tCustomer);
            this.gbCustomer.Location = new System.Drawing.Point(179, 30);
            this.gbCustomer.Name = "gbCustomer";
            this.gbCustomer.Size = new System.Drawing.Size(147, 51);
            this.gbCustomer.TabIndex = 54;
            this.gbCustomer.TabStop = false;
            this.gbCustomer.Text = "Customer";

            this.tCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tCustomer.BackColor = System.Drawing.Color.White;
            this.tCustomer.Location = new System.Drawing.Point(6, 16);
            this.tCustomer.Multiline = true;
            this.tCustomer.Name = "tCustomer";
            this.tCustomer.ReadOnly = true;
            this.tCustomer.Size = new System.Drawing.Size(135, 29);
            this.tCustomer.TabIndex = 50;

            this.gbEmployee.Controls.Add(this.tUser);
            this.gbEmployee.Location = new System.Drawing.Point(324, 30);
            this.gbEmployee.Name = "gbEmployee";
            this.gbEmployee.Size = new System.Drawing.Size(147, 51);
            this.gbEmployee.TabIndex = 55;
            this.gbEmployee.TabStop = false;
            this.gbEmployee.Text = "Employee";

            this.tUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tUser.BackColor = System.Drawing.Color.White;
            this.tUser.Location = new System.Drawing.Point(6, 16);
            this.tUser.Multiline = true;
            this.tUser.Name = "tUser";
            this.tUser.ReadOnly = true;
            this.tUser.Size = new System.Drawing.Size(135, 29);
            this.tUser.TabIndex = 50;

            this.btnStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStatus.Location = new System.Drawing.Point(7, 14);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(140, 35);
            this.btnStatus.TabIndex = 56;
            this.btnStatus.Text = "Status";
            this.btnStatus.UseVisualStyleBackColor = true;
            this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);

            this.gbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStatus.Location = new System.Drawing.Point(550, 88);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new System.Drawing.Size(428, 79);
            this.gbStatus.TabIndex = 57;
            this.gbStatus.TabStop = false;
            this.gbStatus.Text = "Status";
            this.gbStatus.Visible = false;

            this.gbDate.Controls.Add(this.EventDateTime);
            this.gbDate.Location = new System.Drawing.Point(477, 30);
            this.gbDate.Name = "gbDate";
            this.gbDate.Size = new System.Drawing.Size(213, 51);
            this.gbDate.TabIndex = 58;
            this.gbDate.TabStop = false;
            this.gbDate.Text = "Date";

            this.groupBoxStatus.Controls.Add(this.btnStatus);
            this.groupBoxStatus.Location = new System.Drawing.Point(696, 30);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(153, 51);
            this.groupBoxStatus.TabIndex = 59;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";

            this.KbOtherReason.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.KbOtherReason.Location = new System.Drawing.Point(110, 177);
            this.KbOtherReason.Name = "KbOtherReason";
            this.KbOtherReason.Size = new System.Drawing.Size(733, 234);
            this.KbOtherReason.TabIndex = 49;
            this.KbOtherReason.TabStop = false;
            this.KbOtherReason.TargetControl = null;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.groupBoxStatus);
            this.Controls.Add(this.gbDate);
            this.Controls.Add(this.gbStatus);
            this.Controls.Add(this.gbEmployee);
            this.Controls.Add(this.gbCustomer);
            this.Controls.Add(this.gbOrder);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.gbUserComment);
            this.Controls.Add(this.gbSelect);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "QualityOfServiceAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmQualityOfService";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.QualityOfServiceAdd_Load);
            this.gbUserComment.ResumeLayout(false);
            this.gbUserComment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.gbOrder.ResumeLayout(false);
            this.gbOrder.PerformLayout();
            this.gbCustomer.ResumeLayout(false);
            this.gbCustomer.PerformLayout();
            this.gbEmployee.ResumeLayout(false);
            this.gbEmployee.PerformLayout();
            this.gbDate.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
