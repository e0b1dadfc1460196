namespace BELVANIA
{
    partial class frmPhoneReservationDateTime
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneReservationDateTime));
            this.BtnClose = new System.Windows.Forms.Button();
            this.gbTime = new System.Windows.Forms.GroupBox();
            this.gbMinute = new System.Windows.Forms.GroupBox();
            this.gbHour = new System.Windows.Forms.GroupBox();
            this.gbDate = new System.Windows.Forms.GroupBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.gbTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // gbTime
            // 
            resources.ApplyResources(this.gbTime, "gbTime");
            this.gbTime.Controls.Add(this.gbMinute);
            this.gbTime.Controls.Add(this.gbHour);
            this.gbTime.Controls.Add(this.gbDate);
            this.gbTime.Controls.Add(this.dtpDate);
            this.gbTime.Name = "gbTime";
            this.gbTime.TabStop = false;
            // 
            // gbMinute
            // 
            resources.ApplyResources(this.gbMinute, "gbMinute");
            this.gbMinute.Name = "gbMinute";
            this.gbMinute.TabStop = false;
            // 
            // gbHour
            // 
            resources.ApplyResources(this.gbHour, "gbHour");
            this.gbHour.Name = "gbHour";
            this.gbHour.TabStop = false;
            // 
            // gbDate
            // 
            resources.ApplyResources(this.gbDate, "gbDate");
            this.gbDate.Name = "gbDate";
            this.gbDate.TabStop = false;
            // 
            // dtpDate
            // 
            resources.ApplyResources(this.dtpDate, "dtpDate");
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Name = "dtpDate";
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.BackColor = System.Drawing.Color.Transparent;
            this.lblDateTime.Name = "lblDateTime";
            // 
            // frmPhoneReservationDateTime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDateTime);
            this.Controls.Add(this.gbTime);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPhoneReservationDateTime";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmPhoneReservation_Load);
            this.gbTime.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.GroupBox gbTime;
        private System.Windows.Forms.GroupBox gbMinute;
        private System.Windows.Forms.GroupBox gbHour;
        private System.Windows.Forms.GroupBox gbDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblDateTime;
    }
}
