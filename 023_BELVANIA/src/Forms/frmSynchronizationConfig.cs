/*
 * Lets the user choose which staging tables are pushed by default. Each StgTablePublishStatu from
 * GetAll becomes a grid row whose check box is bound to FlagDefaultPushStatus. Clear unchecks
 * every row in memory only. OK writes back just the rows whose DataChanged is set, then closes
 * with OK.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.DB;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public class frmSynchronizationConfig : Form
    {
        private System.Windows.Forms.DataGridView dgvSyncTables;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DefaultSync;
        private System.Windows.Forms.Button btnClear;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSynchronizationConfig));
            this.dgvSyncTables = new System.Windows.Forms.DataGridView();
            this.TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DefaultSync = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSyncTables)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSyncTables
            // 
            this.dgvSyncTables.AccessibleDescription = null;
            this.dgvSyncTables.AccessibleName = null;
            resources.ApplyResources(this.dgvSyncTables, "dgvSyncTables");
            this.dgvSyncTables.BackgroundImage = null;
            this.dgvSyncTables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSyncTables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TableName,
            this.DefaultSync});
            this.dgvSyncTables.Font = null;
            this.dgvSyncTables.Name = "dgvSyncTables";
            this.dgvSyncTables.RowTemplate.Height = 23;
            // 
            // TableName
            // 
            this.TableName.DataPropertyName = "TableName";
            this.TableName.Frozen = true;
            resources.ApplyResources(this.TableName, "TableName");
            this.TableName.Name = "TableName";
            this.TableName.ReadOnly = true;
            // 
            // DefaultSync
            // 
            this.DefaultSync.DataPropertyName = "FlagDefaultPushStatus";
            this.DefaultSync.Frozen = true;
            resources.ApplyResources(this.DefaultSync, "DefaultSync");
            this.DefaultSync.Name = "DefaultSync";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClear
            // 
            this.btnClear.AccessibleDescription = null;
            this.btnClear.AccessibleName = null;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackgroundImage = null;
            this.btnClear.Font = null;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmSynchronizationConfig
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvSyncTables);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "frmSynchronizationConfig";
            this.Load += new System.EventHandler(this.frmSynchronizationConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSyncTables)).EndInit();
            this.ResumeLayout(false);
        }

        public frmSynchronizationConfig()
        {
            InitializeComponent();
            Language.Set(this);
        }

        private void frmSynchronizationConfig_Load(object sender, EventArgs e)
        {
            List<StgTablePublishStatu> stgTables = new List<StgTablePublishStatu>();
            stgTables = StgTablePublishStatu.GetAll();
            dgvSyncTables.DataSource = stgTables;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            StgTablePublishStatu stgTable;
            foreach (DataGridViewRow dr in dgvSyncTables.Rows)
            {
                // Rows with no bound item, such as the grid's new-row placeholder, are skipped.
                stgTable = dr.DataBoundItem as StgTablePublishStatu;
                if (stgTable != null)
                {
                    if (stgTable.DataChanged)
                        stgTable.Update();
                }
            }

            DialogResult = DialogResult.OK;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            StgTablePublishStatu stgTable;
            foreach (DataGridViewRow dr in dgvSyncTables.Rows)
            {
                stgTable = dr.DataBoundItem as StgTablePublishStatu;
                if (stgTable != null)
                {
                    // Only the bound objects change here; nothing is saved until OK.
                    stgTable.FlagDefaultPushStatus = false;
                }
            }

            // Repaints so the grid shows the cleared flags.
            dgvSyncTables.Refresh();
        }
    }
}
