namespace BELVANIA.ValnoLor.Control_Button
{
    partial class UserControl_Table
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl_Table));
            this.dgv_ShowOrderInfo = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ShowOrderInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_ShowOrderInfo
            // 
            this.dgv_ShowOrderInfo.AllowUserToAddRows = false;
            this.dgv_ShowOrderInfo.AllowUserToDeleteRows = false;
            this.dgv_ShowOrderInfo.AllowUserToResizeColumns = false;
            this.dgv_ShowOrderInfo.AllowUserToResizeRows = false;
            this.dgv_ShowOrderInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgv_ShowOrderInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ShowOrderInfo.ColumnHeadersVisible = false;
            this.dgv_ShowOrderInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnValue});
            resources.ApplyResources(this.dgv_ShowOrderInfo, "dgv_ShowOrderInfo");
            this.dgv_ShowOrderInfo.MultiSelect = false;
            this.dgv_ShowOrderInfo.Name = "dgv_ShowOrderInfo";
            this.dgv_ShowOrderInfo.ReadOnly = true;
            this.dgv_ShowOrderInfo.RowHeadersVisible = false;
            this.dgv_ShowOrderInfo.RowTemplate.Height = 23;
            this.dgv_ShowOrderInfo.TabStop = false;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnValue
            // 
            resources.ApplyResources(this.ColumnValue, "ColumnValue");
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // UserControl_Table
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgv_ShowOrderInfo);
            this.Name = "UserControl_Table";
            this.Load += new System.EventHandler(this.UserControl_Table_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ShowOrderInfo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgv_ShowOrderInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
    }
}
