namespace BELVANIA
{
    partial class frmPhoneOrder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneOrder));
            this.BtnClose = new System.Windows.Forms.Button();
            this.pnlUserList = new System.Windows.Forms.Panel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnTakeOut = new System.Windows.Forms.Button();
            this.btnDelivery = new System.Windows.Forms.Button();
            this.lblBirthDay = new System.Windows.Forms.Label();
            this.lblPreference = new System.Windows.Forms.Label();
            this.tBirthDay = new System.Windows.Forms.TextBox();
            this.tAddress = new System.Windows.Forms.TextBox();
            this.tPreference = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tPoints = new System.Windows.Forms.TextBox();
            this.lblPoints = new System.Windows.Forms.Label();
            this.tLevel = new System.Windows.Forms.TextBox();
            this.lblLevel = new System.Windows.Forms.Label();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAddrss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlUserList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.cancel_Click);
            // 
            // pnlUserList
            // 
            resources.ApplyResources(this.pnlUserList, "pnlUserList");
            this.pnlUserList.Controls.Add(this.dgv);
            this.pnlUserList.Name = "pnlUserList";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnAddrss,
            this.ColumnAmount});
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.Red;
            this.lblTitle.Name = "lblTitle";
            // 
            // btnTakeOut
            // 
            resources.ApplyResources(this.btnTakeOut, "btnTakeOut");
            this.btnTakeOut.Name = "btnTakeOut";
            this.btnTakeOut.UseVisualStyleBackColor = true;
            this.btnTakeOut.Click += new System.EventHandler(this.btnTakeOut_Click);
            // 
            // btnDelivery
            // 
            resources.ApplyResources(this.btnDelivery, "btnDelivery");
            this.btnDelivery.Name = "btnDelivery";
            this.btnDelivery.UseVisualStyleBackColor = true;
            this.btnDelivery.Click += new System.EventHandler(this.btnDelivery_Click);
            // 
            // lblBirthDay
            // 
            resources.ApplyResources(this.lblBirthDay, "lblBirthDay");
            this.lblBirthDay.Name = "lblBirthDay";
            // 
            // lblPreference
            // 
            resources.ApplyResources(this.lblPreference, "lblPreference");
            this.lblPreference.Name = "lblPreference";
            // 
            // tBirthDay
            // 
            resources.ApplyResources(this.tBirthDay, "tBirthDay");
            this.tBirthDay.Name = "tBirthDay";
            // 
            // tAddress
            // 
            resources.ApplyResources(this.tAddress, "tAddress");
            this.tAddress.Name = "tAddress";
            // 
            // tPreference
            // 
            resources.ApplyResources(this.tPreference, "tPreference");
            this.tPreference.Name = "tPreference";
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.Name = "lblAddress";
            // 
            // tPoints
            // 
            resources.ApplyResources(this.tPoints, "tPoints");
            this.tPoints.Name = "tPoints";
            // 
            // lblPoints
            // 
            resources.ApplyResources(this.lblPoints, "lblPoints");
            this.lblPoints.Name = "lblPoints";
            // 
            // tLevel
            // 
            resources.ApplyResources(this.tLevel, "tLevel");
            this.tLevel.Name = "tLevel";
            // 
            // lblLevel
            // 
            resources.ApplyResources(this.lblLevel, "lblLevel");
            this.lblLevel.Name = "lblLevel";
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnAddrss
            // 
            this.ColumnAddrss.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnAddrss, "ColumnAddrss");
            this.ColumnAddrss.Name = "ColumnAddrss";
            this.ColumnAddrss.ReadOnly = true;
            // 
            // ColumnAmount
            // 
            this.ColumnAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnAmount, "ColumnAmount");
            this.ColumnAmount.Name = "ColumnAmount";
            this.ColumnAmount.ReadOnly = true;
            // 
            // frmPhoneOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tLevel);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.tPoints);
            this.Controls.Add(this.lblPoints);
            this.Controls.Add(this.tPreference);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.tAddress);
            this.Controls.Add(this.tBirthDay);
            this.Controls.Add(this.lblPreference);
            this.Controls.Add(this.lblBirthDay);
            this.Controls.Add(this.btnDelivery);
            this.Controls.Add(this.btnTakeOut);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlUserList);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPhoneOrder";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.UserInfo_Load);
            this.pnlUserList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Panel pnlUserList;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnTakeOut;
        private System.Windows.Forms.Button btnDelivery;
        private System.Windows.Forms.Label lblBirthDay;
        private System.Windows.Forms.Label lblPreference;
        private System.Windows.Forms.TextBox tBirthDay;
        private System.Windows.Forms.TextBox tAddress;
        private System.Windows.Forms.TextBox tPreference;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox tPoints;
        private System.Windows.Forms.Label lblPoints;
        private System.Windows.Forms.TextBox tLevel;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAddrss;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;
    }
}
