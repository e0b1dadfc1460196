namespace IMS.InventoryWin {
    partial class FrmPurchaseOrder {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblPurchaseOrder = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.tNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.tNumber = new System.Windows.Forms.TextBox();
            this.lblVendor = new System.Windows.Forms.Label();
            this.cmbVendor = new System.Windows.Forms.ComboBox();
            this.tConfirmationNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPurchaseOrder
            // 
            this.lblPurchaseOrder.Location = new System.Drawing.Point(19, 36);
            this.lblPurchaseOrder.Name = "lblPurchaseOrder";
            this.lblPurchaseOrder.Size = new System.Drawing.Size(199, 23);
            this.lblPurchaseOrder.TabIndex = 5;
            this.lblPurchaseOrder.Text = "Purchase Number:";
            this.lblPurchaseOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(241, 242);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(111, 38);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tNote
            // 
            this.tNote.Location = new System.Drawing.Point(224, 125);
            this.tNote.Multiline = true;
            this.tNote.Name = "tNote";
            this.tNote.Size = new System.Drawing.Size(187, 57);
            this.tNote.TabIndex = 2;
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(19, 124);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(199, 23);
            this.lblNote.TabIndex = 18;
            this.lblNote.Text = "Note:";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tNumber
            // 
            this.tNumber.Location = new System.Drawing.Point(224, 36);
            this.tNumber.Multiline = true;
            this.tNumber.Name = "tNumber";
            this.tNumber.Size = new System.Drawing.Size(187, 23);
            this.tNumber.TabIndex = 1;
            // 
            // lblVendor
            // 
            this.lblVendor.Location = new System.Drawing.Point(19, 76);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new System.Drawing.Size(199, 23);
            this.lblVendor.TabIndex = 19;
            this.lblVendor.Text = "Vendor:";
            this.lblVendor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVendor
            // 
            this.cmbVendor.FormattingEnabled = true;
            this.cmbVendor.Location = new System.Drawing.Point(224, 78);
            this.cmbVendor.Name = "cmbVendor";
            this.cmbVendor.Size = new System.Drawing.Size(187, 20);
            this.cmbVendor.TabIndex = 20;
            // 
            // tConfirmationNo
            // 
            this.tConfirmationNo.Location = new System.Drawing.Point(224, 199);
            this.tConfirmationNo.Multiline = true;
            this.tConfirmationNo.Name = "tConfirmationNo";
            this.tConfirmationNo.Size = new System.Drawing.Size(187, 23);
            this.tConfirmationNo.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 198);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 23);
            this.label1.TabIndex = 22;
            this.label1.Text = "Confirmation Number:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmPurchaseOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 295);
            this.Controls.Add(this.tConfirmationNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbVendor);
            this.Controls.Add(this.lblVendor);
            this.Controls.Add(this.tNumber);
            this.Controls.Add(this.tNote);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblPurchaseOrder);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPurchaseOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vendor Material Price";
            this.Load += new System.EventHandler(this.FrmCountSheetDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblPurchaseOrder;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox tNumber;
        private System.Windows.Forms.Label lblVendor;
        private System.Windows.Forms.ComboBox cmbVendor;
        private System.Windows.Forms.TextBox tConfirmationNo;
        private System.Windows.Forms.Label label1;

    }
}
