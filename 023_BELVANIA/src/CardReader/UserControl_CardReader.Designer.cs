namespace BELVANIA.CardReader
{
    partial class UserControl_CardReader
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
            this.tCardNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tCardNumber
            // 
            this.tCardNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tCardNumber.Location = new System.Drawing.Point(0, 0);
            this.tCardNumber.Name = "tCardNumber";
            this.tCardNumber.Size = new System.Drawing.Size(19, 31);
            this.tCardNumber.TabIndex = 0;
            this.tCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tCardNumber.TextChanged += new System.EventHandler(this.tCardNumber_TextChanged);
            // 
            // UserControl_CardReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tCardNumber);
            this.Name = "UserControl_CardReader";
            this.Size = new System.Drawing.Size(19, 31);
            this.Load += new System.EventHandler(this.UserControl_CardReader_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox tCardNumber;
    }
}
