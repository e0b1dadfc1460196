namespace BELVANIA.Forms.Controls
{
    partial class ProductPanel3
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
            this.btnBack = new System.Windows.Forms.Button();
            this.btnGeneral = new System.Windows.Forms.Button();
            this.btnAyce = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.Location = new System.Drawing.Point(11, 442);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageUp.Size = new System.Drawing.Size(96, 45);
            this.btnPageUp.TabIndex = 1034;
            this.btnPageUp.Tag = "";
            this.btnPageUp.Text = "∧";
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.Location = new System.Drawing.Point(108, 442);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageDown.Size = new System.Drawing.Size(96, 45);
            this.btnPageDown.TabIndex = 1033;
            this.btnPageDown.Text = "∨";
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnBack.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBack.Location = new System.Drawing.Point(429, 442);
            this.btnBack.Name = "btnBack";
            this.btnBack.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnBack.Size = new System.Drawing.Size(96, 45);
            this.btnBack.TabIndex = 1037;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnGeneral
            // 
            this.btnGeneral.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGeneral.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGeneral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGeneral.Location = new System.Drawing.Point(220, 442);
            this.btnGeneral.Name = "btnGeneral";
            this.btnGeneral.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnGeneral.Size = new System.Drawing.Size(96, 45);
            this.btnGeneral.TabIndex = 1036;
            this.btnGeneral.Tag = "";
            this.btnGeneral.Text = "Regular";
            this.btnGeneral.Click += new System.EventHandler(this.btnGeneral_Click);
            // 
            // btnAyce
            // 
            this.btnAyce.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAyce.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAyce.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAyce.Location = new System.Drawing.Point(317, 442);
            this.btnAyce.Name = "btnAyce";
            this.btnAyce.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnAyce.Size = new System.Drawing.Size(96, 45);
            this.btnAyce.TabIndex = 1035;
            this.btnAyce.Text = "A.Y.C.E";
            this.btnAyce.Click += new System.EventHandler(this.btnAyce_Click);
            // 
            // ProductPanel3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnGeneral);
            this.Controls.Add(this.btnAyce);
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.btnPageDown);
            this.Name = "ProductPanel3";
            this.Size = new System.Drawing.Size(535, 497);
            this.Load += new System.EventHandler(this.ProductPanel_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnPageUp;
        private System.Windows.Forms.Button btnPageDown;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnGeneral;
        private System.Windows.Forms.Button btnAyce;
    }
}
