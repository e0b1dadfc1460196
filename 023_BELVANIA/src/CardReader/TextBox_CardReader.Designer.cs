namespace BELVANIA.CardReader
{
    partial class TextBox_CardReader
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                timer.Stop();
                timer.Dispose();
                CardReader.ClosingCardReader();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tCardNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tCardNumber
            // 
            this.tCardNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tCardNumber.Location = new System.Drawing.Point(0, 0);
            this.tCardNumber.Name = "tCardNumber";
            this.tCardNumber.Size = new System.Drawing.Size(19, 31);
            this.tCardNumber.TabIndex = 0;
            this.tCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tCardNumber.TextChanged += new System.EventHandler(this.tCardNumber_TextChanged);
            // 
            // TextBox_CardReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tCardNumber);
            this.Name = "TextBox_CardReader";
            this.Size = new System.Drawing.Size(19, 31);
            this.Load += new System.EventHandler(this.TextBox_CardReader_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tCardNumber;
    }
}
