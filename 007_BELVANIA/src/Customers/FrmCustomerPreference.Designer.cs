namespace BELVANIA.Customers
{
    partial class FrmCustomerPreference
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomerPreference));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.dgv_preference = new System.Windows.Forms.DataGridView();
            this.ColumnCardName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPreference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSelectCard = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tPreferrnce = new System.Windows.Forms.TextBox();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.numberKeyboard1 = new BELVANIA.Reservation.NumberKeyboard();
            this.screenKeyboard1 = new BELVANIA.Forms.Controls.ScreenKeyboard();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_preference)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlContent.Controls.Add(this.dgv_preference);
            this.pnlContent.Name = "pnlContent";
            // 
            // dgv_preference
            // 
            this.dgv_preference.AllowUserToAddRows = false;
            this.dgv_preference.AllowUserToDeleteRows = false;
            this.dgv_preference.AllowUserToResizeColumns = false;
            this.dgv_preference.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv_preference, "dgv_preference");
            this.dgv_preference.BackgroundColor = System.Drawing.Color.White;
            this.dgv_preference.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_preference.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCardName,
            this.ColumnPreference});
            this.dgv_preference.Name = "dgv_preference";
            this.dgv_preference.RowHeadersVisible = false;
            this.dgv_preference.RowTemplate.Height = 23;
            this.dgv_preference.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_preference.ShowCellErrors = false;
            this.dgv_preference.ShowCellToolTips = false;
            this.dgv_preference.ShowEditingIcon = false;
            this.dgv_preference.ShowRowErrors = false;
            this.dgv_preference.TabStop = false;
            // 
            // ColumnCardName
            // 
            resources.ApplyResources(this.ColumnCardName, "ColumnCardName");
            this.ColumnCardName.Name = "ColumnCardName";
            // 
            // ColumnPreference
            // 
            this.ColumnPreference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnPreference, "ColumnPreference");
            this.ColumnPreference.Name = "ColumnPreference";
            this.ColumnPreference.ReadOnly = true;
            // 
            // lblSelectCard
            // 
            resources.ApplyResources(this.lblSelectCard, "lblSelectCard");
            this.lblSelectCard.Name = "lblSelectCard";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tPreferrnce
            // 
            resources.ApplyResources(this.tPreferrnce, "tPreferrnce");
            this.tPreferrnce.Name = "tPreferrnce";
            // 
            // lblCardNumber
            // 
            resources.ApplyResources(this.lblCardNumber, "lblCardNumber");
            this.lblCardNumber.ForeColor = System.Drawing.Color.Black;
            this.lblCardNumber.Name = "lblCardNumber";
            // 
            // numberKeyboard1
            // 
            resources.ApplyResources(this.numberKeyboard1, "numberKeyboard1");
            this.numberKeyboard1.Name = "numberKeyboard1";
            this.numberKeyboard1.TabStop = false;
            this.numberKeyboard1.TargetControl = null;
            // 
            // screenKeyboard1
            // 
            resources.ApplyResources(this.screenKeyboard1, "screenKeyboard1");
            this.screenKeyboard1.Name = "screenKeyboard1";
            this.screenKeyboard1.TabStop = false;
            this.screenKeyboard1.TargetControl = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // cmbType
            // 
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Name = "cmbType";
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // FrmCustomerPreference
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCardNumber);
            this.Controls.Add(this.tPreferrnce);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.numberKeyboard1);
            this.Controls.Add(this.screenKeyboard1);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.lblSelectCard);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmCustomerPreference";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCustomerList_Load);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_preference)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Label lblSelectCard;
        private BELVANIA.Forms.Controls.ScreenKeyboard screenKeyboard1;
        private BELVANIA.Reservation.NumberKeyboard numberKeyboard1;
        private System.Windows.Forms.DataGridView dgv_preference;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox tPreferrnce;
        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCardName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPreference;
        private System.Windows.Forms.Button btnDel;
    }
}
