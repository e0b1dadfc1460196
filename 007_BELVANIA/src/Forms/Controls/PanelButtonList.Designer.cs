namespace BELVANIA.Forms.Controls
{
    partial class PanelButtonList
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
            this.btnProduct1 = new System.Windows.Forms.Button();
            this.btnPageUp = new System.Windows.Forms.Button();
            this.btnPageDown = new System.Windows.Forms.Button();
            this.btnGeneral = new System.Windows.Forms.Button();
            this.btnAyce = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnProduct1
            // 
            this.btnProduct1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProduct1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProduct1.Location = new System.Drawing.Point(6, 7);
            this.btnProduct1.Name = "btnProduct1";
            this.btnProduct1.Size = new System.Drawing.Size(103, 60);
            this.btnProduct1.TabIndex = 0;
            this.btnProduct1.UseVisualStyleBackColor = true;
            this.btnProduct1.Click += new System.EventHandler(this.productButton_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.Location = new System.Drawing.Point(6, 324);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(57, 25);
            this.btnPageUp.TabIndex = 0;
            this.btnPageUp.Text = "∧";
            this.btnPageUp.UseVisualStyleBackColor = true;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.Location = new System.Drawing.Point(95, 324);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Size = new System.Drawing.Size(65, 25);
            this.btnPageDown.TabIndex = 0;
            this.btnPageDown.Text = "∨";
            this.btnPageDown.UseVisualStyleBackColor = true;
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // btnGeneral
            // 
            this.btnGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGeneral.ForeColor = System.Drawing.Color.Black;
            this.btnGeneral.Location = new System.Drawing.Point(349, 320);
            this.btnGeneral.Name = "btnGeneral";
            this.btnGeneral.Size = new System.Drawing.Size(79, 29);
            this.btnGeneral.TabIndex = 1006;
            this.btnGeneral.Text = "Regular";
            this.btnGeneral.UseVisualStyleBackColor = true;
            this.btnGeneral.Click += new System.EventHandler(this.btnGeneral_Click);
            // 
            // btnAyce
            // 
            this.btnAyce.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAyce.ForeColor = System.Drawing.Color.Black;
            this.btnAyce.Location = new System.Drawing.Point(438, 320);
            this.btnAyce.Name = "btnAyce";
            this.btnAyce.Size = new System.Drawing.Size(79, 29);
            this.btnAyce.TabIndex = 1007;
            this.btnAyce.Text = "A.Y.C.E";
            this.btnAyce.UseVisualStyleBackColor = true;
            this.btnAyce.Click += new System.EventHandler(this.btnAyce_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1008;
            this.label1.Text = "label1";
            // 
            // PanelButtonList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAyce);
            this.Controls.Add(this.btnGeneral);
            this.Controls.Add(this.btnProduct1);
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.btnPageDown);
            this.Name = "PanelButtonList";
            this.Size = new System.Drawing.Size(535, 357);
            this.Load += new System.EventHandler(this.ProductPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnPageDown;
        private System.Windows.Forms.Button btnPageUp;
        private System.Windows.Forms.Button btnProduct1;
        private System.Windows.Forms.Button btnGeneral;
        private System.Windows.Forms.Button btnAyce;
        private System.Windows.Forms.Label label1;
    }
}
