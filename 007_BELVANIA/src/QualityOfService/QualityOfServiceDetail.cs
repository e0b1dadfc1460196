/*
 * Shows one stored quality-of-service record from a DataRow and lets the operator pick its type, a
 * preset option, customer, user and free text. The constructor copies the row's IDs into fields
 * and fills the order, customer, user and date controls. The Load handler then reads the type and
 * option tables, builds one button per type and, when a row is present, replays clicks to
 * highlight the stored type and matching option. Option buttons exist only after a type click, so
 * the type must be selected before the message is matched.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static BELVANIA.Language;
using BELVANIA.Business;
using BELVANIA.Customers;
using BELVANIA.ValnoLor;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;

namespace BELVANIA.QualityOfService
{
    public class QualityOfServiceDetail : Form
    {
        /// <summary>
        /// Set from the row, then replaced by each type click; SelectType compares button Tags
        /// against it.
        /// </summary>
        private int _TypeID = 0;            //类型ID
        private int _UserID = 0;            //员工ID
        /// <summary>
        /// Replaced when the customer picker returns OK; _UserID is updated the same way by the
        /// user picker.
        /// </summary>
        private Guid _CustomerID = Guid.Empty;      //客户ID
        private SalesOrder _SalesOrder = null;
        private int _PreID = 0;
        private string _SalesOrderID = string.Empty;// 销售单ID
        /// <summary>
        /// Text of the highlighted option button, or empty when no option is highlighted.
        /// </summary>
        private string _Message = string.Empty;
        /// <summary>
        /// Both tables start empty, so if the query fails DisplayType and DisplaySelect just return
        /// without adding buttons.
        /// </summary>
        private DataTable dtType = new DataTable();
        private DataTable dtSelect = new DataTable();
        private RadioButton[] RadioSelectReason;
        private DataRow rowSelect;

        /// <summary>
        /// Number of option buttons per row in DisplaySelect.
        /// </summary>
        private int Col = 5;

        public QualityOfServiceDetail(DataRow RowSelect)
        {
            InitializeComponent();
            Language.Set(this);
            rowSelect = RowSelect;
            // The row must carry these columns; the IDs are cast or converted directly, so a value
            // of the wrong type throws here.
            _TypeID = Convert.ToInt32(rowSelect["QualityOfServiceTypeID"]);
            _UserID = Convert.ToInt32(rowSelect["UserID"]);
            _CustomerID = (Guid)Convert.ChangeType(rowSelect["CustomerID"], typeof(Guid));
            tOrder.Text = rowSelect["SalesOrderID"].ToString();
            // Names are only looked up for a real ID; otherwise the customer and user boxes stay
            // blank.
            if (_CustomerID != Guid.Empty)
            {
                Customer customer = (new Customer()).Get(_CustomerID, App.ConsoleTerminal.TerminalNumber);
                if (customer != null)
                {
                    tCustomer.Text = customer.FullName;
                }
            }
            if (_UserID > 0)
            {
                User user = User.Get(_UserID);
                if (user != null)
                {
                    tUser.Text = user.FullName;
                }
            }
            EventDateTime.Value = Convert.ToDateTime(rowSelect["EventDateTime"]);
        }

        /// <summary>
        /// Order matters: GetData fills the tables DisplayType reads, and SelectType builds the
        /// option buttons that SelectMsg then scans.
        /// </summary>
        private void QualityOfServiceAdd_Load(object sender, EventArgs e)
        {
            GetData();
            DisplayType();
            // Typing goes to txtOtherReason by default; entering tOrder redirects it there.
            KbOtherReason.TargetControl = txtOtherReason;
            tOrder.Enter += tOrder_Enter;
            tCustomer.Click += tCustomer_Click;
            tUser.Click += tUser_Click;

            if (rowSelect != null)
            {
                SelectType();
                SelectMsg();
            }
        }

        private void tOrder_Enter(object sender, EventArgs e)
        {
            KbOtherReason.TargetControl = (Control)sender;
        }



        private void tCustomer_Click(object sender, EventArgs e)
        {
            FrmGetCustomer frmGetCustomer = new FrmGetCustomer();
            if (frmGetCustomer.ShowDialog() == DialogResult.OK)
            {
                _CustomerID = frmGetCustomer.SelectCustomer.ID;
                tCustomer.Text = frmGetCustomer.SelectCustomer.FullName;
            }
            frmGetCustomer.Dispose();
        }

        private void GetData()
        {
            // The pooled connection is closed right after the query, before the tables are
            // inspected; a null connection leaves both tables empty.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "AuditLog.GetSelectReason");
            if (conn != null)
            {
                BELVANIA.Data.SqlServer dbserver = new BELVANIA.Data.SqlServer();
                dbserver.Connection = conn;
                dbserver.CmdText = "Select [QualityOfServiceTypeID],[QualityOfServiceTypeName] From [dbo].[QualityOfServiceType]; "
                    + "Select [QualityOfServiceTypeID],[QualityOfServiceOptionalName] From [dbo].[QualityOfServiceOptional]";
                DataSet ds = dbserver.GetDataSet();
                ConnectionPool.ConnectionPool.Close(conn);
                if (ds != null)
                {
                    // Two result sets are expected; if only one comes back, the option table stays
                    // empty and no option buttons can appear.
                    if (ds.Tables.Count == 2)
                    {
                        dtType = ds.Tables[0];
                        dtSelect = ds.Tables[1];
                    }
                    else if (ds.Tables.Count == 1)
                    {
                        dtType = ds.Tables[0];
                    }
                }
            }
        }

        private void DisplayType()
        {
            gbType.Controls.Clear();
            DataRow[] rows = dtType.Select();
            if (rows.Length == 0) return;
            // Buttons share the group width with 1px gaps. For example, width 310 and 3 types give
            // (310-3-10)/3 = 99 each, with a height of 51-15 = 36.
            int width = (gbType.Width - rows.Length - 10) / rows.Length;
            int height = gbType.Height - 15;
            Button[] bt = new Button[rows.Length];
            int left = 5;
            int top = 12;
            for (int i = 0; i < rows.Length; i++)
            {
                bt[i] = new Button();
                bt[i].Text = rows[i]["QualityOfServiceTypeName"].ToString();
                bt[i].Tag = rows[i]["QualityOfServiceTypeID"];
                bt[i].Size = new Size(width, height);
                bt[i].Location = new Point(left, top);
                bt[i].Click += Type_Click;
                left += width + 1;
            }
            gbType.Controls.AddRange(bt);
        }

        private void Type_Click(object sender, EventArgs e)
        {
            ShowButton(gbType, (Button)sender);
            // Tag holds the boxed database value, so this unboxing needs the ID column to be an
            // int.
            int TypeID = (int)((Button)sender).Tag;
            DisplaySelect(TypeID);
            _TypeID = TypeID;
        }

        private void DisplaySelect(int TypeID)
        {
            gbSelect.Controls.Clear();
            DataRow[] rows = dtSelect.Select(string.Format("QualityOfServiceTypeID='{0}'", TypeID));
            if (rows.Length == 0) return;
            // Grid sizing. For example, 12 options with Col 5 give ceiling(2.4) = 3 rows, width
            // (953-5-10)/5 = 187 and height (93-10)/3 = 27, capped at 50.
            int rowss = (int)Math.Ceiling(Convert.ToDouble(rows.Length) / Convert.ToDouble(Col));
            int width = (gbSelect.Width - Col - 10) / Col;
            int height = (gbSelect.Height - 10) / rowss;
            if (height > 50) height = 50;
            Button[] bt = new Button[rows.Length];
            int left = 10;
            int top = 15;
            int col = 1;
            for (int i = 0; i < rows.Length; i++)
            {
                bt[i] = new Button();
                bt[i].Text = rows[i]["QualityOfServiceOptionalName"].ToString();
                bt[i].Size = new Size(width, height);
                bt[i].Location = new Point(left, top);
                bt[i].Click += Optional_Click;
                left += width + 1;
                // The comparison uses the value before the increment, so the row wraps after the
                // fifth button and the count restarts at 1.
                if (col++ == Col)
                {
                    top += height + 1;
                    left = 10;
                    col = 1;
                }
            }
            gbSelect.Controls.AddRange(bt);
        }

        private void Optional_Click(object sender, EventArgs e)
        {
            // Acts as a toggle: clicking the highlighted option clears it and _Message, while any
            // other click makes it the only highlighted one.
            if (((Button)sender).BackColor == Color.OrangeRed)
            {
                ((Button)sender).BackColor = Color.Empty;
                _Message = string.Empty;
            }
            else
            {
                ShowButton(gbSelect, (Button)sender);
                _Message = ((Button)sender).Text;
            }
        }

        private void ShowButton(GroupBox gb, Button SelectBt)
        {
            // Every control in the group is reset first, which keeps at most one button
            // highlighted.
            foreach (Control c in gb.Controls)
            {
                c.BackColor = Color.Empty;
            }
            SelectBt.BackColor = Color.OrangeRed;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.Cancel;
        }

        private void tUser_Click(object sender, EventArgs e)
        {
            FrmGetUser frmGetUser = new FrmGetUser();
            if (frmGetUser.ShowDialog() == DialogResult.OK)
            {
                tUser.Text = frmGetUser.SelectedUser.FullName;
                _UserID = frmGetUser.SelectedUser.Id;
            }
            frmGetUser.Dispose();
        }

        private void tOrder_TextChanged(object sender, EventArgs e)
        {
        }

        private void SelectType()
        {
            foreach (Control c in gbType.Controls)
            {
                // The first button whose Tag matches replays Type_Click with null EventArgs, which
                // also rebuilds the option buttons.
                if (Convert.ToInt32(c.Tag) == _TypeID)
                {
                    Type_Click(c, null);
                    break;
                }
            }
        }

        private void SelectMsg()
        {
            foreach (Control c in gbSelect.Controls)
            {
                // The first option whose text starts the stored message is highlighted. For
                // example, a message of "Slow" + NewLine + "late" selects "Slow" and puts "late"
                // into txtOtherReason, with any newlines removed.
                string text = rowSelect["Message"].ToString();
                if (text.StartsWith(c.Text))
                {
                    Optional_Click(c, null);
                    int index = text.IndexOf(Environment.NewLine);
                    if (index >= 0)
                    {
                        string OhterText = text.Substring(index).Replace(Environment.NewLine, "");
                        txtOtherReason.Text = OhterText;
                    }
                    return;
                }
            }
            // When no option text prefixes the message, the whole message is shown as free text.
            txtOtherReason.Text = rowSelect["Message"].ToString();
        }

        #region 窗体布局
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only set by designer code; the base call releases the form's controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.gbSelect = new System.Windows.Forms.GroupBox();
            this.gbUserComment = new System.Windows.Forms.GroupBox();
            this.KbOtherReason = new KeyboardCashinOut();
            this.txtOtherReason = new System.Windows.Forms.TextBox();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.EventDateTime = new System.Windows.Forms.DateTimePicker();
            this.gbOrder = new System.Windows.Forms.GroupBox();
            this.tOrder = new System.Windows.Forms.TextBox();
            this.gbCustomer = new System.Windows.Forms.GroupBox();
            this.tCustomer = new System.Windows.Forms.TextBox();
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.tUser = new System.Windows.Forms.TextBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbUserComment.SuspendLayout();
            this.gbOrder.SuspendLayout();
            this.gbCustomer.SuspendLayout();
            this.gbUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(24, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(964, 20);
            this.lblTitle.TabIndex = 15;
            this.lblTitle.Text = "Quality of service";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbSelect
            // 
            this.gbSelect.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gbSelect.Location = new System.Drawing.Point(26, 84);
            this.gbSelect.Name = "gbSelect";
            this.gbSelect.Size = new System.Drawing.Size(953, 93);
            this.gbSelect.TabIndex = 48;
            this.gbSelect.TabStop = false;
            this.gbSelect.Text = "Select Service";
            // 
            // gbUserComment
            // 
            this.gbUserComment.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbUserComment.Controls.Add(this.btnCancel);
            this.gbUserComment.Controls.Add(this.btnAdd);
            this.gbUserComment.Controls.Add(this.dgv);
            this.gbUserComment.Controls.Add(this.KbOtherReason);
            this.gbUserComment.Controls.Add(this.txtOtherReason);
            this.gbUserComment.ImeMode = System.Windows.Forms.ImeMode.On;
            this.gbUserComment.Location = new System.Drawing.Point(26, 183);
            this.gbUserComment.Name = "gbUserComment";
            this.gbUserComment.Size = new System.Drawing.Size(953, 317);
            this.gbUserComment.TabIndex = 49;
            this.gbUserComment.TabStop = false;
            this.gbUserComment.Text = "User Comment";
            // 
            // KbOtherReason
            // 
            this.KbOtherReason.Anchor = AnchorStyles.Top;
            this.KbOtherReason.Location = new System.Drawing.Point(217, 78);
            this.KbOtherReason.Name = "KbOtherReason";
            this.KbOtherReason.Size = new System.Drawing.Size(733, 234);
            this.KbOtherReason.TabIndex = 49;
            this.KbOtherReason.TabStop = false;
            this.KbOtherReason.TargetControl = null;
            // 
            // txtOtherReason
            // 
            this.txtOtherReason.Anchor = AnchorStyles.Top;
            this.txtOtherReason.Location = new System.Drawing.Point(230, 20);
            this.txtOtherReason.Multiline = true;
            this.txtOtherReason.Name = "txtOtherReason";
            this.txtOtherReason.Size = new System.Drawing.Size(488, 52);
            this.txtOtherReason.TabIndex = 48;
            // 
            // gbType
            // 
            this.gbType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gbType.Location = new System.Drawing.Point(26, 31);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(310, 51);
            this.gbType.TabIndex = 50;
            this.gbType.TabStop = false;
            this.gbType.Text = "Service Type";
            // 
            // EventDateTime
            // 
            this.EventDateTime.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.EventDateTime.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.EventDateTime.Location = new System.Drawing.Point(780, 50);
            this.EventDateTime.Name = "EventDateTime";
            this.EventDateTime.Size = new System.Drawing.Size(199, 23);
            this.EventDateTime.TabIndex = 53;
            // 
            // gbOrder
            // 
            this.gbOrder.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.gbOrder.Controls.Add(this.tOrder);
            this.gbOrder.Location = new System.Drawing.Point(336, 31);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(147, 51);
            this.gbOrder.TabIndex = 51;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "Order";
            // 
            // tOrder
            // 
            this.tOrder.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tOrder.Location = new System.Drawing.Point(6, 17);
            this.tOrder.Multiline = true;
            this.tOrder.Name = "tOrder";
            this.tOrder.Size = new System.Drawing.Size(135, 28);
            this.tOrder.TabIndex = 49;
            this.tOrder.TextChanged += new EventHandler(this.tOrder_TextChanged);
            // 
            // gbCustomer
            // 
            this.gbCustomer.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.gbCustomer.Controls.Add(this.tCustomer);
            this.gbCustomer.Location = new System.Drawing.Point(482, 31);
            this.gbCustomer.Name = "gbCustomer";
            this.gbCustomer.Size = new System.Drawing.Size(147, 51);
            this.gbCustomer.TabIndex = 54;
            this.gbCustomer.TabStop = false;
            this.gbCustomer.Text = "Customer";
            // 
            // tCustomer
            // 
            this.tCustomer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tCustomer.BackColor = System.Drawing.Color.White;
            this.tCustomer.Location = new System.Drawing.Point(6, 16);
            this.tCustomer.Multiline = true;
            this.tCustomer.Name = "tCustomer";
            this.tCustomer.ReadOnly = true;
            this.tCustomer.Size = new System.Drawing.Size(135, 29);
            this.tCustomer.TabIndex = 50;
            // 
            // gbUser
            // 
            this.gbUser.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.gbUser.Controls.Add(this.tUser);
            this.gbUser.Location = new System.Drawing.Point(627, 31);
            this.gbUser.Name = "gbUser";
            this.gbUser.Size = new System.Drawing.Size(147, 51);
            this.gbUser.TabIndex = 55;
            this.gbUser.TabStop = false;
            this.gbUser.Text = "User";
            // 
            // tUser
            // 
            this.tUser.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tUser.BackColor = System.Drawing.Color.White;
            this.tUser.Location = new System.Drawing.Point(6, 16);
            this.tUser.Multiline = true;
            this.tUser.Name = "tUser";
            this.tUser.ReadOnly = true;
            this.tUser.Size = new System.Drawing.Size(135, 29);
            this.tUser.TabIndex = 50;
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(7, 21);
            this.dgv.Name = "dgv";
            this.dgv.RowTemplate.Height = 23;
            this.dgv.Size = new System.Drawing.Size(217, 280);
            this.dgv.TabIndex = 51;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)(AnchorStyles.Top));
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(839, 20);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 52);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((AnchorStyles)(AnchorStyles.Top));
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(737, 20);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(99, 52);
            this.btnAdd.TabIndex = 52;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // QualityOfServiceDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 508);
            this.Controls.Add(this.gbUser);
            this.Controls.Add(this.gbCustomer);
            this.Controls.Add(this.gbOrder);
            this.Controls.Add(this.EventDateTime);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.gbUserComment);
            this.Controls.Add(this.gbSelect);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "QualityOfServiceDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmQualityOfService";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.QualityOfServiceAdd_Load);
            this.gbUserComment.ResumeLayout(false);
            this.gbUserComment.PerformLayout();
            this.gbOrder.ResumeLayout(false);
            this.gbOrder.PerformLayout();
            this.gbCustomer.ResumeLayout(false);
            this.gbCustomer.PerformLayout();
            this.gbUser.ResumeLayout(false);
            this.gbUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Its TargetControl decides which text box receives its input; it is switched between
        /// txtOtherReason and tOrder.
        /// </summary>
        private KeyboardCashinOut KbOtherReason;
        private TextBox txtOtherReason;
        private GroupBox gbType;
        private DateTimePicker EventDateTime;
        private GroupBox gbOrder;
        private TextBox tOrder;
        private GroupBox gbCustomer;
        private GroupBox gbUser;
        private TextBox tCustomer;
        private TextBox tUser;
        private DataGridView dgv;
        private Button btnCancel;
        private Button btnAdd;
        private GroupBox gbUserComment;
        private GroupBox gbSelect;
        private Label lblTitle;
        #endregion
    }
}
