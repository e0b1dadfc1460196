/*
 * A Windows Forms screen with three tabs that list pay periods, earn codes and earn code types
 * from SQL Server tables and let the user add, edit or delete them. Each grid row keeps its source
 * DataRow in its Tag, and the edit and delete handlers read it back through CurrentRow.Tag. The
 * Init methods clear and reload a grid and switch its edit and delete buttons off, so those
 * buttons come back on only after the user clicks a row that carries a Tag. Add and edit open a
 * modal dialog and reload the grid once it closes, whatever the dialog returns. A text box keeps
 * the days-in-period setting in the application configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public class frmPay : Form
    {
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btn_earncode_del;
        private Button btn_earncode_edit;
        private Button btn_earncode_add;
        private DataGridView dgv_earncode;
        private DataGridView dgv_PayPeriod;
        private Button btn_PayPeriod_del;
        private Button btn_PayPeriod_edit;
        private Button btn_PayPeriod_add;
        private TabPage tabPage3;
        private Button btn_earnCodeType_Del;
        private Button btn_earnCodeType_Edit;
        private Button btn_earnCodeType_add;
        private DataGridView dgv_earncodeType;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Label label1;
        private TextBox tDaysInPeriod;
        private Label label2;
        private DataGridViewTextBoxColumn ColumnYear;
        private DataGridViewTextBoxColumn ColumnBatch;
        private DataGridViewTextBoxColumn ColumnPeriod;
        private DataGridViewTextBoxColumn ColumnStartDate;
        private DataGridViewTextBoxColumn ColumnEndDate;
        private DataGridViewTextBoxColumn ColumnCreatedDate;
        private DataGridViewTextBoxColumn ColumnDescription;
        private DataGridViewTextBoxColumn ColumnEarnCode;
        private DataGridViewTextBoxColumn ColumnEarnCodeName;
        private DataGridViewTextBoxColumn ColumnEarnCodeType;
        private DataGridViewTextBoxColumn ColumnHourlyRate;
        private DataGridViewTextBoxColumn ColumnEarnCodeDescription;
        /// <summary>
        /// Holds components created by the designer; Dispose releases them before the base form is
        /// disposed.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs; sizes, positions and captions come from the form's resources
        /// through ApplyResources. SuspendLayout and BeginInit are paired with ResumeLayout and
        /// EndInit at the end, so no layout runs while controls are half set up. The grids forbid
        /// user-added rows and multiselect, so CurrentRow is the single selected row and Rows holds
        /// only data rows. The grids' Click handlers are not wired here but in frmPay_Load.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmPay));
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            label2 = new Label();
            tDaysInPeriod = new TextBox();
            label1 = new Label();
            btn_PayPeriod_del = new Button();
            btn_PayPeriod_edit = new Button();
            btn_PayPeriod_add = new Button();
            dgv_PayPeriod = new DataGridView();
            ColumnYear = new DataGridViewTextBoxColumn();
            ColumnBatch = new DataGridViewTextBoxColumn();
            ColumnPeriod = new DataGridViewTextBoxColumn();
            ColumnStartDate = new DataGridViewTextBoxColumn();
            ColumnEndDate = new DataGridViewTextBoxColumn();
            ColumnCreatedDate = new DataGridViewTextBoxColumn();
            ColumnDescription = new DataGridViewTextBoxColumn();
            tabPage2 = new TabPage();
            btn_earncode_del = new Button();
            btn_earncode_edit = new Button();
            btn_earncode_add = new Button();
            dgv_earncode = new DataGridView();
            tabPage3 = new TabPage();
            btn_earnCodeType_Del = new Button();
            btn_earnCodeType_Edit = new Button();
            btn_earnCodeType_add = new Button();
            dgv_earncodeType = new DataGridView();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            ColumnEarnCode = new DataGridViewTextBoxColumn();
            ColumnEarnCodeName = new DataGridViewTextBoxColumn();
            ColumnEarnCodeType = new DataGridViewTextBoxColumn();
            ColumnHourlyRate = new DataGridViewTextBoxColumn();
            ColumnEarnCodeDescription = new DataGridViewTextBoxColumn();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)dgv_PayPeriod).BeginInit();
            tabPage2.SuspendLayout();
            ((ISupportInitialize)dgv_earncode).BeginInit();
            tabPage3.SuspendLayout();
            ((ISupportInitialize)dgv_earncodeType).BeginInit();
            this.SuspendLayout();
            // tabControl1
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // tabPage1
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(tDaysInPeriod);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(btn_PayPeriod_del);
            tabPage1.Controls.Add(btn_PayPeriod_edit);
            tabPage1.Controls.Add(btn_PayPeriod_add);
            tabPage1.Controls.Add(dgv_PayPeriod);
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // tDaysInPeriod
            resources.ApplyResources(tDaysInPeriod, "tDaysInPeriod");
            tDaysInPeriod.Name = "tDaysInPeriod";
            tDaysInPeriod.TextChanged += new EventHandler(tDaysInPeriod_TextChanged);
            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // btn_PayPeriod_del
            resources.ApplyResources(btn_PayPeriod_del, "btn_PayPeriod_del");
            btn_PayPeriod_del.Name = "btn_PayPeriod_del";
            btn_PayPeriod_del.UseVisualStyleBackColor = true;
            btn_PayPeriod_del.Click += new EventHandler(btn_PayPeriod_del_Click);
            // btn_PayPeriod_edit
            resources.ApplyResources(btn_PayPeriod_edit, "btn_PayPeriod_edit");
            btn_PayPeriod_edit.Name = "btn_PayPeriod_edit";
            btn_PayPeriod_edit.UseVisualStyleBackColor = true;
            btn_PayPeriod_edit.Click += new EventHandler(btn_PayPeriod_edit_Click);
            // btn_PayPeriod_add
            resources.ApplyResources(btn_PayPeriod_add, "btn_PayPeriod_add");
            btn_PayPeriod_add.Name = "btn_PayPeriod_add";
            btn_PayPeriod_add.UseVisualStyleBackColor = true;
            btn_PayPeriod_add.Click += new EventHandler(btn_PayPeriod_add_Click);
            // dgv_PayPeriod
            dgv_PayPeriod.AllowUserToAddRows = false;
            dgv_PayPeriod.AllowUserToDeleteRows = false;
            resources.ApplyResources(dgv_PayPeriod, "dgv_PayPeriod");
            dgv_PayPeriod.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_PayPeriod.Columns.AddRange(new DataGridViewColumn[] {
                ColumnYear,
                ColumnBatch,
                ColumnPeriod,
                ColumnStartDate,
                ColumnEndDate,
                ColumnCreatedDate,
                ColumnDescription });
            dgv_PayPeriod.MultiSelect = false;
            dgv_PayPeriod.Name = "dgv_PayPeriod";
            dgv_PayPeriod.RowTemplate.Height = 23;
            // ColumnYear
            resources.ApplyResources(ColumnYear, "ColumnYear");
            ColumnYear.Name = "ColumnYear";
            ColumnYear.ReadOnly = true;
            // ColumnBatch
            resources.ApplyResources(ColumnBatch, "ColumnBatch");
            ColumnBatch.Name = "ColumnBatch";
            ColumnBatch.ReadOnly = true;
            // ColumnPeriod
            resources.ApplyResources(ColumnPeriod, "ColumnPeriod");
            ColumnPeriod.Name = "ColumnPeriod";
            ColumnPeriod.ReadOnly = true;
            // ColumnStartDate
            resources.ApplyResources(ColumnStartDate, "ColumnStartDate");
            ColumnStartDate.Name = "ColumnStartDate";
            ColumnStartDate.ReadOnly = true;
            // ColumnEndDate
            resources.ApplyResources(ColumnEndDate, "ColumnEndDate");
            ColumnEndDate.Name = "ColumnEndDate";
            ColumnEndDate.ReadOnly = true;
            // ColumnCreatedDate
            resources.ApplyResources(ColumnCreatedDate, "ColumnCreatedDate");
            ColumnCreatedDate.Name = "ColumnCreatedDate";
            ColumnCreatedDate.ReadOnly = true;
            // ColumnDescription
            ColumnDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(ColumnDescription, "ColumnDescription");
            ColumnDescription.Name = "ColumnDescription";
            ColumnDescription.ReadOnly = true;
            // tabPage2
            tabPage2.Controls.Add(btn_earncode_del);
            tabPage2.Controls.Add(btn_earncode_edit);
            tabPage2.Controls.Add(btn_earncode_add);
            tabPage2.Controls.Add(dgv_earncode);
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;
            // btn_earncode_del
            resources.ApplyResources(btn_earncode_del, "btn_earncode_del");
            btn_earncode_del.Name = "btn_earncode_del";
            btn_earncode_del.UseVisualStyleBackColor = true;
            btn_earncode_del.Click += new EventHandler(btn_earncode_del_Click);
            // btn_earncode_edit
            resources.ApplyResources(btn_earncode_edit, "btn_earncode_edit");
            btn_earncode_edit.Name = "btn_earncode_edit";
            btn_earncode_edit.UseVisualStyleBackColor = true;
            btn_earncode_edit.Click += new EventHandler(btn_earncode_edit_Click);
            // btn_earncode_add
            resources.ApplyResources(btn_earncode_add, "btn_earncode_add");
            btn_earncode_add.Name = "btn_earncode_add";
            btn_earncode_add.UseVisualStyleBackColor = true;
            btn_earncode_add.Click += new EventHandler(btn_earncode_add_Click);
            // dgv_earncode
            dgv_earncode.AllowUserToAddRows = false;
            dgv_earncode.AllowUserToDeleteRows = false;
            resources.ApplyResources(dgv_earncode, "dgv_earncode");
            dgv_earncode.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_earncode.Columns.AddRange(new DataGridViewColumn[] {
                ColumnEarnCode,
                ColumnEarnCodeName,
                ColumnEarnCodeType,
                ColumnHourlyRate,
                ColumnEarnCodeDescription });
            dgv_earncode.MultiSelect = false;
            dgv_earncode.Name = "dgv_earncode";
            dgv_earncode.RowTemplate.Height = 23;
            // tabPage3
            tabPage3.Controls.Add(btn_earnCodeType_Del);
            tabPage3.Controls.Add(btn_earnCodeType_Edit);
            tabPage3.Controls.Add(btn_earnCodeType_add);
            tabPage3.Controls.Add(dgv_earncodeType);
            resources.ApplyResources(tabPage3, "tabPage3");
            tabPage3.Name = "tabPage3";
            tabPage3.UseVisualStyleBackColor = true;
            // btn_earnCodeType_Del
            resources.ApplyResources(btn_earnCodeType_Del, "btn_earnCodeType_Del");
            btn_earnCodeType_Del.Name = "btn_earnCodeType_Del";
            btn_earnCodeType_Del.UseVisualStyleBackColor = true;
            btn_earnCodeType_Del.Click += new EventHandler(btn_earnCodeType_Del_Click);
            // btn_earnCodeType_Edit
            resources.ApplyResources(btn_earnCodeType_Edit, "btn_earnCodeType_Edit");
            btn_earnCodeType_Edit.Name = "btn_earnCodeType_Edit";
            btn_earnCodeType_Edit.UseVisualStyleBackColor = true;
            btn_earnCodeType_Edit.Click += new EventHandler(btn_earnCodeType_Edit_Click);
            // btn_earnCodeType_add
            resources.ApplyResources(btn_earnCodeType_add, "btn_earnCodeType_add");
            btn_earnCodeType_add.Name = "btn_earnCodeType_add";
            btn_earnCodeType_add.UseVisualStyleBackColor = true;
            btn_earnCodeType_add.Click += new EventHandler(btn_earnCodeType_add_Click);
            // dgv_earncodeType
            dgv_earncodeType.AllowUserToAddRows = false;
            dgv_earncodeType.AllowUserToDeleteRows = false;
            resources.ApplyResources(dgv_earncodeType, "dgv_earncodeType");
            dgv_earncodeType.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_earncodeType.Columns.AddRange(new DataGridViewColumn[] {
                dataGridViewTextBoxColumn2,
                dataGridViewTextBoxColumn4 });
            dgv_earncodeType.MultiSelect = false;
            dgv_earncodeType.Name = "dgv_earncodeType";
            dgv_earncodeType.RowTemplate.Height = 23;
            // dataGridViewTextBoxColumn2
            resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            // dataGridViewTextBoxColumn4
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            // ColumnEarnCode
            resources.ApplyResources(ColumnEarnCode, "ColumnEarnCode");
            ColumnEarnCode.Name = "ColumnEarnCode";
            ColumnEarnCode.ReadOnly = true;
            // ColumnEarnCodeName
            resources.ApplyResources(ColumnEarnCodeName, "ColumnEarnCodeName");
            ColumnEarnCodeName.Name = "ColumnEarnCodeName";
            ColumnEarnCodeName.ReadOnly = true;
            // ColumnEarnCodeType
            resources.ApplyResources(ColumnEarnCodeType, "ColumnEarnCodeType");
            ColumnEarnCodeType.Name = "ColumnEarnCodeType";
            ColumnEarnCodeType.ReadOnly = true;
            // ColumnHourlyRate
            resources.ApplyResources(ColumnHourlyRate, "ColumnHourlyRate");
            ColumnHourlyRate.Name = "ColumnHourlyRate";
            ColumnHourlyRate.ReadOnly = true;
            // ColumnEarnCodeDescription
            ColumnEarnCodeDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(ColumnEarnCodeDescription, "ColumnEarnCodeDescription");
            ColumnEarnCodeDescription.Name = "ColumnEarnCodeDescription";
            ColumnEarnCodeDescription.ReadOnly = true;
            // frmPay
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(tabControl1);
            this.Name = "frmPay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(frmPay_Load);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ((ISupportInitialize)dgv_PayPeriod).EndInit();
            tabPage2.ResumeLayout(false);
            ((ISupportInitialize)dgv_earncode).EndInit();
            tabPage3.ResumeLayout(false);
            ((ISupportInitialize)dgv_earncodeType).EndInit();
            this.ResumeLayout(false);
        }

        public frmPay()
        {
            InitializeComponent();
            // Runs after InitializeComponent so every control already exists when the form is
            // passed on.
            Language.Set(this);
        }

        /// <summary>
        /// The earn code type grid also listens to SelectionChanged because its handler must query
        /// whether the type is in use before Delete can be offered. Setting tDaysInPeriod.Text
        /// fires tDaysInPeriod_TextChanged, which saves nothing when the text equals the stored
        /// value.
        /// </summary>
        private void frmPay_Load(object sender, EventArgs e)
        {
            dgv_earncodeType.Click += new EventHandler(dgv_earncodeType_Click);
            dgv_earncodeType.SelectionChanged += new EventHandler(dgv_earncodeType_Click);
            dgv_earncode.Click += new EventHandler(dgv_earncode_Click);
            dgv_PayPeriod.Click += new EventHandler(dgv_PayPeriod_Click);
            dgv_earncodeType.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_earncode.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_PayPeriod.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            InitPayPeriod();
            InitEarnCode();
            InitEarnCodeType();
            btn_PayPeriod_edit.Enabled = false;
            btn_PayPeriod_del.Enabled = false;
            btn_earncode_edit.Enabled = false;
            btn_earncode_del.Enabled = false;
            btn_earnCodeType_Edit.Enabled = false;
            btn_earnCodeType_Del.Enabled = false;
            tDaysInPeriod.Text = AppConfiguration.GetValue("DaysInPeriod", 14).ToString();
            // Overrides the Maximized state from the designer with a size 30 pixels narrower and
            // 50 pixels shorter than the primary screen.
            this.Size = new Size(Screen.PrimaryScreen.Bounds.Width-30, Screen.PrimaryScreen.Bounds.Height - 50);
        }
        #region

        private void btn_PayPeriod_add_Click(object sender, EventArgs e)
        {
            // Passes the grid's own Tag, which InitPayPeriod sets to the row with the highest
            // PayPeriodID; it is null if no pay period has been loaded yet.
            var frm = new frmPayPeriod((DataRow) dgv_PayPeriod.Tag, true);
            frm.ShowDialog();
            InitPayPeriod();
        }

        private void btn_PayPeriod_edit_Click(object sender, EventArgs e)
        {
            // CurrentRow.Tag is only read here after dgv_PayPeriod_Click has enabled this button
            // for a row that has a Tag.
            var frm = new frmPayPeriod((DataRow)dgv_PayPeriod.CurrentRow.Tag, false);
            frm.ShowDialog();
            InitPayPeriod();
        }

        /// <summary>
        /// Deletes the selected pay period at once, with no confirmation; if no connection can be
        /// made, only the reload runs.
        /// </summary>
        private void btn_PayPeriod_del_Click(object sender, EventArgs e)
        {
            var execute = new BELVANIA.Data.SqlServer();
            if (execute.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                execute.CmdText = "Delete from [dbo].[PayPeriod] Where [PayPeriodID]=@PayPeriodID";
                execute.Param("@PayPeriodID", Convert.ToInt32(((DataRow)dgv_PayPeriod.CurrentRow.Tag)["PayPeriodID"]));
                execute.Execute();
            }
            InitPayPeriod();
        }

        /// <summary>
        /// Keeps edit and delete usable only while the current row carries the DataRow that the
        /// handlers need.
        /// </summary>
        private void dgv_PayPeriod_Click(object sender, EventArgs e)
        {
            if (dgv_PayPeriod.CurrentRow != null && dgv_PayPeriod.CurrentRow.Tag != null)
            {
                btn_PayPeriod_edit.Enabled = true; 
                btn_PayPeriod_del.Enabled = true;  
            }
            else
            {
                btn_PayPeriod_edit.Enabled = false; 
                btn_PayPeriod_del.Enabled = false; 
            }
        }

        /// <summary>
        /// The grid's row indexes match the loop counter i because Rows is cleared first and
        /// user-added rows are off. Example: if the query returns IDs 7, 5 and 3, rows 0, 1 and 2
        /// get those DataRows as Tag, and the grid's Tag is set to the row for ID 7.
        /// </summary>
        private void InitPayPeriod()
        { 
            btn_PayPeriod_edit.Enabled = false;
            btn_PayPeriod_del.Enabled = false;
            dgv_PayPeriod.Rows.Clear();
            var execute = new BELVANIA.Data.SqlServer();
            if (execute.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                execute.CmdText = "select [PayPeriodID],[Year],[Batch],[Period],[StartDate],[EndDate],[CreatDate],[Description] from [dbo].[PayPeriod] order by PayPeriodID Desc ";
                DataTable dt = execute.GetTable();
                DataRow[] dr = dt.Select();
                int i = 0;
                foreach (var row in dr)
                {
                    // The three dates are shown with ToShortDateString, so their format follows
                    // the current culture.
                    dgv_PayPeriod.Rows.Add(new object[] {row["Year"], row["Batch"],row["Period"],  Convert.ToDateTime(row["StartDate"]).ToShortDateString(), Convert.ToDateTime(row["EndDate"]).ToShortDateString(),
                                                   Convert.ToDateTime(row["CreatDate"]).ToShortDateString(),    row["Description"] });
                    dgv_PayPeriod.Rows[i++].Tag = row;
                }
                if (dr.Length > 0)
                    dgv_PayPeriod.Tag = dr[0];
            }
        }
        #endregion region
        #region
        private void btn_earncode_add_Click(object sender, EventArgs e)
        {
            var frm = new frmEarnCodeDetail();
            frm.ShowDialog();
            InitEarnCode();
        }

        private void btn_earncode_edit_Click(object sender, EventArgs e)
        {
            // Same rule as the pay period edit: the button is only enabled for a row whose Tag is
            // set.
            var frm = new frmEarnCodeDetail((DataRow)dgv_earncode.CurrentRow.Tag);
            frm.ShowDialog();
            InitEarnCode();
        }

        /// <summary>
        /// Deletes the earn code by its EarnCodeID straight away, then reloads the grid even if
        /// nothing was deleted.
        /// </summary>
        private void btn_earncode_del_Click(object sender, EventArgs e)
        {
            var execute = new BELVANIA.Data.SqlServer();
            if (execute.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                execute.CmdText = "Delete from [dbo].[EarnCode] Where [EarnCodeID]=@EarnCodeID";
                execute.Param("@EarnCodeID", Convert.ToInt32(((DataRow)dgv_earncode.CurrentRow.Tag)["EarnCodeID"]));
                execute.Execute();
            }
            InitEarnCode();
        }

        private void dgv_earncode_Click(object sender, EventArgs e)
        {
            if (dgv_earncode.CurrentRow != null && dgv_earncode.CurrentRow.Tag != null)
            {
                btn_earncode_edit.Enabled = true; 
                btn_earncode_del.Enabled = true; 
            }
            else
            {
                btn_earncode_edit.Enabled = false; 
                btn_earncode_del.Enabled = false;  
            }

        }

        /// <summary>
        /// The inner join lists only earn codes whose EarnCodeTypeID matches an EarnCodeType row.
        /// The grid shows the type name, while the Tag keeps both the ID and the name.
        /// </summary>
        private void InitEarnCode()
        {
            btn_earncode_edit.Enabled = false;
            btn_earncode_del.Enabled = false;
            dgv_earncode.Rows.Clear();
            var execute = new BELVANIA.Data.SqlServer();
            if (execute.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                execute.CmdText = "select [EarnCodeID],[EarnCode],[EarnCodeName],[HourlyRate],a.[EarnCodeTypeID],b.[EarnCodeTypeName],a.[Description] from [dbo].[EarnCode] a inner join [EarnCodeType] b on a.[EarnCodeTypeID]=b.[EarnCodeTypeID] ";
                DataTable dt = execute.GetTable();
                DataRow[] dr = dt.Select();
                int i = 0;
                foreach (var row in dr)
                {
                    dgv_earncode.Rows.Add(new object[] {row["EarnCode"], row["EarnCodeName"],row["EarnCodeTypeName"],row["HourlyRate"],  row["Description"] });
                    dgv_earncode.Rows[i++].Tag = row;                
                }
            }
        }
        #endregion region
        #region

        private void btn_earnCodeType_add_Click(object sender, EventArgs e)
        {
            var frm = new frmEarnCodeType();
            frm.ShowDialog();
            InitEarnCodeType();
        }

        private void btn_earnCodeType_Edit_Click(object sender, EventArgs e)
        {
            var frm = new frmEarnCodeType((DataRow)dgv_earncodeType.CurrentRow.Tag);
            frm.ShowDialog();
            InitEarnCodeType();
        }

        private void btn_earnCodeType_Del_Click(object sender, EventArgs e)
        {
            var execute = new BELVANIA.Data.SqlServer();
            if (execute.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                execute.CmdText = "Delete from [dbo].[EarnCodeType] Where [EarnCodeTypeID]=@EarnCodeTypeID ";
                execute.Param("@EarnCodeTypeID", Convert.ToInt32(((DataRow)dgv_earncodeType.CurrentRow.Tag)["EarnCodeTypeID"]));
                execute.Execute();
            }
            InitEarnCodeType();
        }

        /// <summary>
        /// Delete is offered only when no EarnCode row refers to this type, treating a null or
        /// empty first value from the query as no reference. Because it also runs on
        /// SelectionChanged, it can run while InitEarnCodeType is adding rows, before their Tag is
        /// set; the null-Tag branch then keeps both buttons off.
        /// </summary>
        private void dgv_earncodeType_Click(object sender, EventArgs e)
        {
            if (dgv_earncodeType.CurrentRow != null && dgv_earncodeType.CurrentRow.Tag != null)
            {
                btn_earnCodeType_Edit.Enabled = true;
                var execute = new BELVANIA.Data.SqlServer();
                if (execute.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
                {
                    execute.CmdText = "select [EarnCodeID] from [dbo].[EarnCode] Where [EarnCodeTypeID]=@EarnCodeTypeID";
                    execute.Param("@EarnCodeTypeID", Convert.ToInt32(((DataRow)dgv_earncodeType.CurrentRow.Tag)["EarnCodeTypeID"]));
                    string value = execute.GetValue();
                    btn_earnCodeType_Del.Enabled = string.IsNullOrEmpty(value);
                }
                else
                {
                    // Without a connection, whether the type is in use cannot be checked, so
                    // Delete stays off.
                    btn_earnCodeType_Del.Enabled = false;
                }
            }
            else
            {
                btn_earnCodeType_Edit.Enabled = false;
                btn_earnCodeType_Del.Enabled = false;
            }
        }

        /// <summary>
        /// Same reload pattern as InitPayPeriod: clear, query, then add rows with index i kept in
        /// step with the Tag assignment.
        /// </summary>
        private void InitEarnCodeType()
        {
            btn_earnCodeType_Edit.Enabled = false;
            btn_earnCodeType_Del.Enabled = false;
            dgv_earncodeType.Rows.Clear();
            var execute = new BELVANIA.Data.SqlServer();
            if (execute.IsConn(BELVANIA.Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                execute.CmdText = "select [EarnCodeTypeID],[EarnCodeTypeName],[Description] from [dbo].[EarnCodeType] ";
                DataTable dt = execute.GetTable();
                DataRow[] dr = dt.Select();
                int i = 0;
                foreach (var row in dr)
                {
                    dgv_earncodeType.Rows.Add(new object[] {row["EarnCodeTypeName"],row["Description"] });
                    dgv_earncodeType.Rows[i++].Tag = row;
                }
            }
        }
        #endregion region

        /// <summary>
        /// Runs on every keystroke and saves each positive whole number that differs from the
        /// stored value. Example: typing "21" over "14" saves 2, then 21. Empty, non-numeric or
        /// too-large text makes Convert.ToInt32 throw; the exception is caught, so nothing is saved
        /// and no error is shown. Zero and negative numbers are ignored.
        /// </summary>
        private void tDaysInPeriod_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToInt32(tDaysInPeriod.Text.Trim()) > 0 && Convert.ToInt32(tDaysInPeriod.Text.Trim()) !=  BELVANIA.Business.AppConfiguration.GetValue("DaysInPeriod", 14))
                {
                    var config = new AppConfiguration();
                    config.Save("DaysInPeriod", Convert.ToInt32(tDaysInPeriod.Text.Trim()));
                }
            }
            catch (Exception)
            {
            }
        }
        
    }
}
