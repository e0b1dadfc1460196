/*
 * Maintains three lookup tables in SQL Server: service options joined to their types, service
 * types, and service statuses. Each has its own tab with a grid and add, edit and delete buttons.
 * Each Init method clears its grid and disables that tab's edit and delete buttons. When the
 * connection check passes, it reloads the rows and stores each source DataRow in the grid row's
 * Tag, which the edit and delete handlers read back from the current row. Add and edit open a
 * modal dialog, and every action reloads its grid afterwards. Edit and delete are re-enabled only
 * by a grid click on a tagged row.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.Reservation.Model;
using BELVANIA.Reservation.Business;
using System.Collections.Generic;
using System.Data;

namespace BELVANIA.Forms
{
    public class frmQOS : Form
    {
        private TabPage tabPageType;
        private Button btn_ServiceType_Del;
        private Button btn_ServiceType_Edit;
        private Button btn_ServiceType_add;
        private DataGridView dgv_QOSType;
        private TabPage tabPageList;
        private Button btn_service_del;
        private Button btn_service_edit;
        private Button btn_Service_add;
        private DataGridView dgv_Service;
        /// <summary>
        /// Tabs are added in the order options, types, statuses, so SelectedIndex 0 opens the
        /// options tab.
        /// </summary>
        private TabControl tabControl1;
        /// <summary>
        /// In dgv_Service this column receives the type name, and ColumnBatch receives the option
        /// name, matching the argument order in InitService.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnYear;
        private DataGridViewTextBoxColumn ColumnBatch;
        /// <summary>
        /// Sole column of dgv_QOSType, filled with the type name.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private TabPage tabPageStatus;
        private Button btn_Status_del;
        private Button btn_Status_edit;
        private Button btn_Status_add;
        private DataGridView dgvStatus;
        /// <summary>
        /// Status grid columns: status name, color value, and the localized text for FlagDefault.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn ColumnStatusColor;
        private DataGridViewTextBoxColumn ColumnStatusDefault;

        /// <summary>
        /// The components container is released only on explicit disposal; the base form then
        /// disposes its child controls.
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
        /// Position and text for every control come from the resource file through ApplyResources.
        /// The grids block user row adding and deleting, allow single selection only, and make
        /// every column read-only. Layout stays suspended until all controls are attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQOS));
            this.tabPageType = new TabPage();
            this.btn_ServiceType_Del = new Button();
            this.btn_ServiceType_Edit = new Button();
            this.btn_ServiceType_add = new Button();
            this.dgv_QOSType = new DataGridView();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.tabPageList = new TabPage();
            this.btn_service_del = new Button();
            this.btn_service_edit = new Button();
            this.btn_Service_add = new Button();
            this.dgv_Service = new DataGridView();
            this.ColumnYear = new DataGridViewTextBoxColumn();
            this.ColumnBatch = new DataGridViewTextBoxColumn();
            this.tabControl1 = new TabControl();
            this.tabPageStatus = new TabPage();
            this.btn_Status_del = new Button();
            this.btn_Status_edit = new Button();
            this.btn_Status_add = new Button();
            this.dgvStatus = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.ColumnStatusColor = new DataGridViewTextBoxColumn();
            this.ColumnStatusDefault = new DataGridViewTextBoxColumn();
            this.tabPageType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_QOSType)).BeginInit();
            this.tabPageList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Service)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPageType
            // 
            this.tabPageType.Controls.Add(this.btn_ServiceType_Del);
            this.tabPageType.Controls.Add(this.btn_ServiceType_Edit);
            this.tabPageType.Controls.Add(this.btn_ServiceType_add);
            this.tabPageType.Controls.Add(this.dgv_QOSType);
            resources.ApplyResources(this.tabPageType, "tabPageType");
            this.tabPageType.Name = "tabPageType";
            this.tabPageType.UseVisualStyleBackColor = true;
            // 
            // btn_ServiceType_Del
            // 
            resources.ApplyResources(this.btn_ServiceType_Del, "btn_ServiceType_Del");
            this.btn_ServiceType_Del.Name = "btn_ServiceType_Del";
            this.btn_ServiceType_Del.UseVisualStyleBackColor = true;
            this.btn_ServiceType_Del.Click += new EventHandler(this.btn_QOSType_Del_Click);
            // 
            // btn_ServiceType_Edit
            // 
            resources.ApplyResources(this.btn_ServiceType_Edit, "btn_ServiceType_Edit");
            this.btn_ServiceType_Edit.Name = "btn_ServiceType_Edit";
            this.btn_ServiceType_Edit.UseVisualStyleBackColor = true;
            this.btn_ServiceType_Edit.Click += new EventHandler(this.btn_QOSType_Edit_Click);
            // 
            // btn_ServiceType_add
            // 
            resources.ApplyResources(this.btn_ServiceType_add, "btn_ServiceType_add");
            this.btn_ServiceType_add.Name = "btn_ServiceType_add";
            this.btn_ServiceType_add.UseVisualStyleBackColor = true;
            this.btn_ServiceType_add.Click += new EventHandler(this.btn_QOSType_add_Click);
            // 
            // dgv_QOSType
            // 
            this.dgv_QOSType.AllowUserToAddRows = false;
            this.dgv_QOSType.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgv_QOSType, "dgv_QOSType");
            this.dgv_QOSType.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_QOSType.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2});
            this.dgv_QOSType.MultiSelect = false;
            this.dgv_QOSType.Name = "dgv_QOSType";
            this.dgv_QOSType.RowTemplate.Height = 23;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // tabPageList
            // 
            this.tabPageList.Controls.Add(this.btn_service_del);
            this.tabPageList.Controls.Add(this.btn_service_edit);
            this.tabPageList.Controls.Add(this.btn_Service_add);
            this.tabPageList.Controls.Add(this.dgv_Service);
            resources.ApplyResources(this.tabPageList, "tabPageList");
            this.tabPageList.Name = "tabPageList";
            this.tabPageList.UseVisualStyleBackColor = true;
            // 
            // btn_service_del
            // 
            resources.ApplyResources(this.btn_service_del, "btn_service_del");
            this.btn_service_del.Name = "btn_service_del";
            this.btn_service_del.UseVisualStyleBackColor = true;
            this.btn_service_del.Click += new EventHandler(this.btn_Service_del_Click);
            // 
            // btn_service_edit
            // 
            resources.ApplyResources(this.btn_service_edit, "btn_service_edit");
            this.btn_service_edit.Name = "btn_service_edit";
            this.btn_service_edit.UseVisualStyleBackColor = true;
            this.btn_service_edit.Click += new EventHandler(this.btn_Service_edit_Click);
            // 
            // btn_Service_add
            // 
            resources.ApplyResources(this.btn_Service_add, "btn_Service_add");
            this.btn_Service_add.Name = "btn_Service_add";
            this.btn_Service_add.UseVisualStyleBackColor = true;
            this.btn_Service_add.Click += new EventHandler(this.btn_Service_add_Click);
            // 
            // dgv_Service
            // 
            this.dgv_Service.AllowUserToAddRows = false;
            this.dgv_Service.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgv_Service, "dgv_Service");
            this.dgv_Service.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Service.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnYear,
            this.ColumnBatch});
            this.dgv_Service.MultiSelect = false;
            this.dgv_Service.Name = "dgv_Service";
            this.dgv_Service.RowTemplate.Height = 23;
            // 
            // ColumnYear
            // 
            resources.ApplyResources(this.ColumnYear, "ColumnYear");
            this.ColumnYear.Name = "ColumnYear";
            this.ColumnYear.ReadOnly = true;
            // 
            // ColumnBatch
            // 
            this.ColumnBatch.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnBatch, "ColumnBatch");
            this.ColumnBatch.Name = "ColumnBatch";
            this.ColumnBatch.ReadOnly = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageList);
            this.tabControl1.Controls.Add(this.tabPageType);
            this.tabControl1.Controls.Add(this.tabPageStatus);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageStatus
            // 
            this.tabPageStatus.Controls.Add(this.btn_Status_del);
            this.tabPageStatus.Controls.Add(this.btn_Status_edit);
            this.tabPageStatus.Controls.Add(this.btn_Status_add);
            this.tabPageStatus.Controls.Add(this.dgvStatus);
            resources.ApplyResources(this.tabPageStatus, "tabPageStatus");
            this.tabPageStatus.Name = "tabPageStatus";
            this.tabPageStatus.UseVisualStyleBackColor = true;
            // 
            // btn_Status_del
            // 
            resources.ApplyResources(this.btn_Status_del, "btn_Status_del");
            this.btn_Status_del.Name = "btn_Status_del";
            this.btn_Status_del.UseVisualStyleBackColor = true;
            this.btn_Status_del.Click += new EventHandler(this.btn_Status_del_Click);
            // 
            // btn_Status_edit
            // 
            resources.ApplyResources(this.btn_Status_edit, "btn_Status_edit");
            this.btn_Status_edit.Name = "btn_Status_edit";
            this.btn_Status_edit.UseVisualStyleBackColor = true;
            this.btn_Status_edit.Click += new EventHandler(this.btn_Status_edit_Click);
            // 
            // btn_Status_add
            // 
            resources.ApplyResources(this.btn_Status_add, "btn_Status_add");
            this.btn_Status_add.Name = "btn_Status_add";
            this.btn_Status_add.UseVisualStyleBackColor = true;
            this.btn_Status_add.Click += new EventHandler(this.btn_Status_add_Click);
            // 
            // dgvStatus
            // 
            this.dgvStatus.AllowUserToAddRows = false;
            this.dgvStatus.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvStatus, "dgvStatus");
            this.dgvStatus.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStatus.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.ColumnStatusColor,
            this.ColumnStatusDefault});
            this.dgvStatus.MultiSelect = false;
            this.dgvStatus.Name = "dgvStatus";
            this.dgvStatus.RowTemplate.Height = 23;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // ColumnStatusColor
            // 
            resources.ApplyResources(this.ColumnStatusColor, "ColumnStatusColor");
            this.ColumnStatusColor.Name = "ColumnStatusColor";
            this.ColumnStatusColor.ReadOnly = true;
            // 
            // ColumnStatusDefault
            // 
            resources.ApplyResources(this.ColumnStatusDefault, "ColumnStatusDefault");
            this.ColumnStatusDefault.Name = "ColumnStatusDefault";
            this.ColumnStatusDefault.ReadOnly = true;
            // 
            // frmQOS
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "frmQOS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmQOS_Load);
            this.tabPageType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_QOSType)).EndInit();
            this.tabPageList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Service)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        public frmQOS()
        {
            // Language.Set runs after InitializeComponent so the form it receives already holds
            // its controls.
            InitializeComponent();
            Language.Set(this);
        }
        private void frmQOS_Load(object sender, EventArgs e)
        {
            // Edit and delete buttons are enabled only through these Click handlers, so moving the
            // current row with the keyboard leaves the buttons as they were.
            dgv_QOSType.Click += new EventHandler(dgv_ServiceType_Click);
            dgv_Service.Click+=new EventHandler(dgv_Service_Click);
            dgvStatus.Click += new EventHandler(dgvStatus_Click);
            dgv_QOSType.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_Service.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvStatus.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            InitService();
            InitQOSType();
            InitQOSStatus();
            btn_service_edit.Enabled = false;
            btn_service_del.Enabled = false;
            btn_ServiceType_Edit.Enabled = false;
            btn_ServiceType_Del.Enabled = false;
            btn_Status_edit.Enabled = false;
            btn_Status_del.Enabled = false;
            // Sizes the form to the primary screen minus a margin; on a 1920x1080 screen this
            // gives 1890x1030.
            this.Size = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width - 30, Screen.PrimaryScreen.Bounds.Height - 50);
        }

        private void btn_Service_add_Click(object sender, EventArgs e)
        {
            // Passes the grid's own Tag, which InitService sets to the first loaded row, plus
            // true. The Tag is null if no load has ever returned rows.
            frmService frmQosService = new frmService(dgv_Service.Tag as DataRow,true);
            frmQosService.ShowDialog();
            InitService();
        }

        private void btn_Service_edit_Click(object sender, EventArgs e)
        {
            // Assumes CurrentRow carries a DataRow. That holds while the button can be enabled
            // only by dgv_Service_Click.
            frmService frmQosService = new frmService(dgv_Service.CurrentRow.Tag as DataRow, false);
            frmQosService.ShowDialog();
            InitService();
        }

        private void btn_Service_del_Click(object sender, EventArgs e)
        {
            // If the connection check fails, nothing is deleted, but the grid is still reloaded
            // and the buttons are disabled.
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                sql.CmdText = "Delete from [dbo].[QualityOfServiceOptional] Where [QualityOfServiceOptionalID]=@QualityOfServiceOptionalID";
                // The key comes from the DataRow kept in the row's Tag, not from the visible
                // cells, which show only names.
                sql.Param("@QualityOfServiceOptionalID", Convert.ToInt32((dgv_Service.CurrentRow.Tag as DataRow)["QualityOfServiceOptionalID"]));
                sql.Execute();
            }
            InitService();
        }

        private void dgv_Service_Click(object sender, EventArgs e)
        {

            // Both buttons turn on only when a current row exists and carries the DataRow set by
            // InitService.
            if (dgv_Service.CurrentRow != null && dgv_Service.CurrentRow.Tag != null)
            {
                btn_service_edit.Enabled = true;
                btn_service_del.Enabled = true;
            }
            else
            {
                btn_service_edit.Enabled = false;
                btn_service_del.Enabled = false;
            }
        }



        private void InitService()
        {
            btn_service_edit.Enabled = false;
            btn_service_del.Enabled = false;
            // Rows are cleared before reloading, and the buttons are disabled because the previous
            // selection no longer points at valid data.
            dgv_Service.Rows.Clear();
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // The inner join leaves out options whose type row is missing. Descending ID order
                // puts the highest ID first.
                sql.CmdText = "select [QualityOfServiceOptionalID],qs.[QualityOfServiceTypeID],[QualityOfServiceOptionalName],tp.QualityOfServiceTypeName from [dbo].[QualityOfServiceOptional]  qs inner join  dbo.QualityOfServiceType tp on qs.QualityOfServiceTypeID=tp.QualityOfServiceTypeID order by QualityOfServiceOptionalID Desc ";
                DataTable listTable = sql.GetTable();
                DataRow[] Rows = listTable.Select();
                int index = 0;
                foreach (DataRow row in Rows)
                {
                    // The manual counter matches each added row's position because the grid was
                    // cleared and AllowUserToAddRows is off. That means no placeholder new row
                    // sits at the end.
                    dgv_Service.Rows.Add(row["QualityOfServiceTypeName"], row["QualityOfServiceOptionalName"]);
                    dgv_Service.Rows[index++].Tag = row;
                }

                // Updated only when rows come back, so after an empty load the Tag still holds the
                // previous first row.
                if (Rows.Length > 0)
                    dgv_Service.Tag = Rows[0];
            }
        }

        private void btn_QOSType_add_Click(object sender, EventArgs e)
        {
            // Opened without a row, unlike edit, which hands over the selected type's DataRow.
            frmQOSType frmType = new frmQOSType();
            frmType.ShowDialog();
            InitQOSType();
        }

        private void btn_QOSType_Edit_Click(object sender, EventArgs e)
        {
            frmQOSType frmType = new frmQOSType(dgv_QOSType.CurrentRow.Tag as DataRow);
            frmType.ShowDialog();
            InitQOSType();
        }

        private void btn_QOSType_Del_Click(object sender, EventArgs e)
        {
            // Deletes by the ID read from the current row's Tag, then reloads even if the
            // connection check failed.
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                sql.CmdText = "Delete from [dbo].[QualityOfServiceType] Where [QualityOfServiceTypeID]=@QualityOfServiceTypeID ";
                sql.Param("@QualityOfServiceTypeID", Convert.ToInt32((dgv_QOSType.CurrentRow.Tag as DataRow)["QualityOfServiceTypeID"]));
                sql.Execute();
            }
            InitQOSType();
        }

        private void dgv_ServiceType_Click(object sender, EventArgs e)
        {
            if (dgv_QOSType.CurrentRow != null && dgv_QOSType.CurrentRow.Tag != null)
            {
                btn_ServiceType_Edit.Enabled = true;
                btn_ServiceType_Del.Enabled = true;
            }
            else
            {
                btn_ServiceType_Edit.Enabled = false;
                btn_ServiceType_Del.Enabled = false;
            }
        }



        private void InitQOSType()
        {
            btn_ServiceType_Edit.Enabled = false;
            btn_ServiceType_Del.Enabled = false;
            dgv_QOSType.Rows.Clear();
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // No ORDER BY, so the row order is whatever the server returns.
                sql.CmdText = "select [QualityOfServiceTypeID],[QualityOfServiceTypeName] from [dbo].[QualityOfServiceType] ";
                DataTable listTable = sql.GetTable();
                DataRow[] Rows = listTable.Select();
                int index = 0;
                foreach (DataRow row in Rows)
                {
                    dgv_QOSType.Rows.Add(row["QualityOfServiceTypeName"]);
                    dgv_QOSType.Rows[index++].Tag = row;
                }
            }
        }

        private void btn_Status_add_Click(object sender, EventArgs e)
        {
            frmQOSStatus frmStatus = new frmQOSStatus();
            frmStatus.ShowDialog();
            InitQOSStatus();
        }

        private void btn_Status_edit_Click(object sender, EventArgs e)
        {
            // Unlike the other edit handlers, this one checks the current row itself before
            // opening the dialog.
            if (dgvStatus.CurrentRow != null && dgvStatus.CurrentRow.Tag != null)
            {
                frmQOSStatus frmStatus = new frmQOSStatus(dgvStatus.CurrentRow.Tag as DataRow);
                frmStatus.ShowDialog();
                InitQOSStatus();
            }
        }

        private void btn_Status_del_Click(object sender, EventArgs e)
        {
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // The ID is taken from the Tag of dgvStatus.CurrentRow, which the enabled button
                // implies is set.
                sql.CmdText = "Delete from [dbo].[QualityOfServiceStatus] Where [QualityOfServiceStatusID]=@QualityOfServiceStatusID ";
                sql.Param("@QualityOfServiceStatusID", Convert.ToInt32((dgvStatus.CurrentRow.Tag as DataRow)["QualityOfServiceStatusID"]));
                sql.Execute();
            }
            InitQOSStatus();
        }

        private void dgvStatus_Click(object sender, EventArgs e)
        {
            if (dgvStatus.CurrentRow != null && dgvStatus.CurrentRow.Tag != null)
            {
                btn_Status_edit.Enabled = true;
                btn_Status_del.Enabled = true;
            }
            else
            {
                btn_Status_edit.Enabled = false;
                btn_Status_del.Enabled = false;
            }
        }


        private void InitQOSStatus()
        {
            btn_Status_edit.Enabled = false;
            btn_Status_del.Enabled = false;
            dgvStatus.Rows.Clear();
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                sql.CmdText = "select [QualityOfServiceStatusID],[QualityOfServiceStatusName],[Color],[FlagDefault] from [dbo].[QualityOfServiceStatus] ";
                DataTable listTable = sql.GetTable();
                DataRow[] Rows = listTable.Select();
                int index = 0;
                foreach (DataRow row in Rows)
                {
                    // The Default column shows Language.Get for a key built from FlagDefault, with
                    // the raw flag text as the second argument. For example, a flag of 1 gives the
                    // key QualityOfServiceStatus.Default.1.
                    dgvStatus.Rows.Add(row["QualityOfServiceStatusName"], row["Color"], Language.Get(string.Format("QualityOfServiceStatus.Default.{0}", row["FlagDefault"]), row["FlagDefault"].ToString()));
                    // The Tag must be set before index advances so it lands on the row just added.
                    dgvStatus.Rows[index].Tag = row;
                    index++;
                }
            }
        }
    }
}
