namespace BELVANIA.Forms.Controls
{
    partial class CategoryPanel3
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
            this.btnPageUp = new System.Windows.Forms.Button();
            this.btnPageDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.Location = new System.Drawing.Point(14, 236);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageUp.Size = new System.Drawing.Size(96, 45);
            this.btnPageUp.TabIndex = 37;
            this.btnPageUp.Text = "∧";
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.Location = new System.Drawing.Point(426, 236);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageDown.Size = new System.Drawing.Size(96, 45);
            this.btnPageDown.TabIndex = 38;
            this.btnPageDown.Text = "∨";
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // CategoryPanel3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.btnPageDown);
            this.Name = "CategoryPanel3";
            this.Size = new System.Drawing.Size(536, 292);
            this.Load += new System.EventHandler(this.CategoryPanel_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnPageUp;
        private System.Windows.Forms.Button btnPageDown;
    }
}
