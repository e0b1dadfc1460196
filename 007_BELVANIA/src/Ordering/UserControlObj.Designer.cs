namespace BELVANIA.Forms.Controls
{
    partial class UserControlObj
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
            this.lblQty = new System.Windows.Forms.Label();
            this.btnObj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.BackColor = System.Drawing.Color.Red;
            this.lblQty.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQty.ForeColor = System.Drawing.Color.White;
            this.lblQty.Location = new System.Drawing.Point(0, 0);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(16, 16);
            this.lblQty.TabIndex = 1;
            this.lblQty.Visible = false;
            this.lblQty.Click += new System.EventHandler(this.btnObj_Click);
            // 
            // btnObj
            // 
            this.btnObj.BackColor = System.Drawing.Color.Lavender;
            this.btnObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnObj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnObj.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnObj.Location = new System.Drawing.Point(0, 0);
            this.btnObj.Name = "btnObj";
            this.btnObj.Size = new System.Drawing.Size(120, 70);
            this.btnObj.TabIndex = 0;
            this.btnObj.UseVisualStyleBackColor = false;
            this.btnObj.Visible = false;
            this.btnObj.Click += new System.EventHandler(this.btnObj_Click);
            // 
            // UserControlObj
            // 
            this.Controls.Add(this.lblQty);
            this.Controls.Add(this.btnObj);
            this.Name = "UserControlObj";
            this.Size = new System.Drawing.Size(120, 70);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Button btnObj;
    }
}
