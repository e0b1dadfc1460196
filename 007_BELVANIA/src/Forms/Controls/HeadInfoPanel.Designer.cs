namespace BELVANIA.Forms.Controls
{
    partial class HeadInfoPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtOrderID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTableNo = new System.Windows.Forms.TextBox();
            this.txtEmployeeId = new System.Windows.Forms.TextBox();
            this.btnTableIcon = new System.Windows.Forms.Button();
            this.btnEmployeeIcon = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtOrderID
            // 
            this.txtOrderID.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderID.Location = new System.Drawing.Point(62, 20);
            this.txtOrderID.Name = "txtOrderID";
            this.txtOrderID.ReadOnly = true;
            this.txtOrderID.Size = new System.Drawing.Size(31, 27);
            this.txtOrderID.TabIndex = 3;
            this.txtOrderID.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(31, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "OrderID:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Visible = false;
            // 
            // txtTableNo
            // 
            this.txtTableNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtTableNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTableNo.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTableNo.Location = new System.Drawing.Point(62, 18);
            this.txtTableNo.Name = "txtTableNo";
            this.txtTableNo.ReadOnly = true;
            this.txtTableNo.Size = new System.Drawing.Size(90, 27);
            this.txtTableNo.TabIndex = 3;
            this.txtTableNo.Visible = false;
            // 
            // txtEmployeeId
            // 
            this.txtEmployeeId.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmployeeId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmployeeId.Enabled = false;
            this.txtEmployeeId.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtEmployeeId.Location = new System.Drawing.Point(718, 18);
            this.txtEmployeeId.Name = "txtEmployeeId";
            this.txtEmployeeId.ReadOnly = true;
            this.txtEmployeeId.Size = new System.Drawing.Size(90, 27);
            this.txtEmployeeId.TabIndex = 3;
            this.txtEmployeeId.Visible = false;
            // 
            // btnEmployeeIcon
            // 
            this.btnEmployeeIcon.BackgroundImage = global::BELVANIA.Properties.Resources.EmployeeIcon;
            this.btnEmployeeIcon.Enabled = false;
            this.btnEmployeeIcon.Location = new System.Drawing.Point(684, 18);
            this.btnEmployeeIcon.Name = "btnEmployeeIcon";
            this.btnEmployeeIcon.Size = new System.Drawing.Size(28, 27);
            this.btnEmployeeIcon.TabIndex = 4;
            this.btnEmployeeIcon.UseVisualStyleBackColor = true;
            this.btnEmployeeIcon.Visible = false;
            // 
            // HeadInfoPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnTableIcon);
            this.Controls.Add(this.btnEmployeeIcon);
            this.Controls.Add(this.txtEmployeeId);
            this.Controls.Add(this.txtTableNo);
            this.Controls.Add(this.txtOrderID);
            this.Controls.Add(this.label1);
            this.Name = "HeadInfoPanel";
            this.Size = new System.Drawing.Size(1024, 63);
            this.Load += new System.EventHandler(this.HeadInfoPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtOrderID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTableNo;
        private System.Windows.Forms.TextBox txtEmployeeId;
        private System.Windows.Forms.Button btnEmployeeIcon;
        private System.Windows.Forms.Button btnTableIcon;
    }
}
