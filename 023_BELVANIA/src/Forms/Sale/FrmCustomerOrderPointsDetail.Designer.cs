namespace BELVANIA.Forms.Sale
{
    partial class FrmCustomerOrderPointsDetail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.lblMemberShipLevel = new System.Windows.Forms.Label();
            this.tFromSalesAmount = new System.Windows.Forms.TextBox();
            this.lblFromSalesAmount = new System.Windows.Forms.Label();
            this.tToSalesAmount = new System.Windows.Forms.TextBox();
            this.lblToSalesAmount = new System.Windows.Forms.Label();
            this.tBonusPoint = new System.Windows.Forms.TextBox();
            this.lblBonusPoint = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.tOrderPointName = new System.Windows.Forms.TextBox();
            this.lblOrderPointName = new System.Windows.Forms.Label();
            this.cmbMemberShipLevel = new System.Windows.Forms.ComboBox();
            this.lblErr = new System.Windows.Forms.Label();
            this.chkSpecial = new System.Windows.Forms.CheckBox();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(222, 393);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 43);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblMemberShipLevel
            // 
            this.lblMemberShipLevel.Location = new System.Drawing.Point(285, 20);
            this.lblMemberShipLevel.Name = "lblMemberShipLevel";
            this.lblMemberShipLevel.Size = new System.Drawing.Size(196, 26);
            this.lblMemberShipLevel.TabIndex = 7;
            this.lblMemberShipLevel.Text = "MemberShipLevel";
            this.lblMemberShipLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tFromSalesAmount
            // 
            this.tFromSalesAmount.Location = new System.Drawing.Point(38, 115);
            this.tFromSalesAmount.Name = "tFromSalesAmount";
            this.tFromSalesAmount.Size = new System.Drawing.Size(194, 20);
            this.tFromSalesAmount.TabIndex = 10;
            // 
            // lblFromSalesAmount
            // 
            this.lblFromSalesAmount.Location = new System.Drawing.Point(36, 86);
            this.lblFromSalesAmount.Name = "lblFromSalesAmount";
            this.lblFromSalesAmount.Size = new System.Drawing.Size(196, 26);
            this.lblFromSalesAmount.TabIndex = 9;
            this.lblFromSalesAmount.Text = "FromSalesAmount";
            this.lblFromSalesAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tToSalesAmount
            // 
            this.tToSalesAmount.Location = new System.Drawing.Point(287, 114);
            this.tToSalesAmount.Name = "tToSalesAmount";
            this.tToSalesAmount.Size = new System.Drawing.Size(194, 20);
            this.tToSalesAmount.TabIndex = 14;
            // 
            // lblToSalesAmount
            // 
            this.lblToSalesAmount.Location = new System.Drawing.Point(285, 85);
            this.lblToSalesAmount.Name = "lblToSalesAmount";
            this.lblToSalesAmount.Size = new System.Drawing.Size(196, 26);
            this.lblToSalesAmount.TabIndex = 13;
            this.lblToSalesAmount.Text = "ToSalesAmount";
            this.lblToSalesAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tBonusPoint
            // 
            this.tBonusPoint.Location = new System.Drawing.Point(37, 177);
            this.tBonusPoint.Name = "tBonusPoint";
            this.tBonusPoint.Size = new System.Drawing.Size(194, 20);
            this.tBonusPoint.TabIndex = 12;
            // 
            // lblBonusPoint
            // 
            this.lblBonusPoint.Location = new System.Drawing.Point(35, 148);
            this.lblBonusPoint.Name = "lblBonusPoint";
            this.lblBonusPoint.Size = new System.Drawing.Size(196, 26);
            this.lblBonusPoint.TabIndex = 11;
            this.lblBonusPoint.Text = "BonusPoint";
            this.lblBonusPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Location = new System.Drawing.Point(285, 217);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(196, 26);
            this.lblEndDate.TabIndex = 17;
            this.lblEndDate.Text = "EndDate";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(29, 217);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(196, 26);
            this.lblStartDate.TabIndex = 15;
            this.lblStartDate.Text = "StartDate";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tOrderPointName
            // 
            this.tOrderPointName.Location = new System.Drawing.Point(38, 51);
            this.tOrderPointName.Name = "tOrderPointName";
            this.tOrderPointName.Size = new System.Drawing.Size(194, 20);
            this.tOrderPointName.TabIndex = 20;
            // 
            // lblOrderPointName
            // 
            this.lblOrderPointName.Location = new System.Drawing.Point(36, 21);
            this.lblOrderPointName.Name = "lblOrderPointName";
            this.lblOrderPointName.Size = new System.Drawing.Size(196, 26);
            this.lblOrderPointName.TabIndex = 19;
            this.lblOrderPointName.Text = "OrderPointName";
            this.lblOrderPointName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbMemberShipLevel
            // 
            this.cmbMemberShipLevel.FormattingEnabled = true;
            this.cmbMemberShipLevel.Location = new System.Drawing.Point(287, 49);
            this.cmbMemberShipLevel.Name = "cmbMemberShipLevel";
            this.cmbMemberShipLevel.Size = new System.Drawing.Size(194, 21);
            this.cmbMemberShipLevel.TabIndex = 21;
            // 
            // lblErr
            // 
            this.lblErr.ForeColor = System.Drawing.Color.Red;
            this.lblErr.Location = new System.Drawing.Point(36, 336);
            this.lblErr.Name = "lblErr";
            this.lblErr.Size = new System.Drawing.Size(452, 26);
            this.lblErr.TabIndex = 22;
            this.lblErr.Text = "StartDate";
            this.lblErr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkSpecial
            // 
            this.chkSpecial.AutoSize = true;
            this.chkSpecial.Location = new System.Drawing.Point(31, 289);
            this.chkSpecial.Name = "chkSpecial";
            this.chkSpecial.Size = new System.Drawing.Size(61, 17);
            this.chkSpecial.TabIndex = 23;
            this.chkSpecial.Text = "Special";
            this.chkSpecial.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(31, 246);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerStartDate.TabIndex = 24;
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(281, 246);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerEndDate.TabIndex = 25;
            // 
            // FrmCustomerOrderPointsDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 462);
            this.Controls.Add(this.dateTimePickerEndDate);
            this.Controls.Add(this.dateTimePickerStartDate);
            this.Controls.Add(this.chkSpecial);
            this.Controls.Add(this.lblErr);
            this.Controls.Add(this.cmbMemberShipLevel);
            this.Controls.Add(this.tOrderPointName);
            this.Controls.Add(this.lblOrderPointName);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.lblStartDate);
            this.Controls.Add(this.tToSalesAmount);
            this.Controls.Add(this.lblToSalesAmount);
            this.Controls.Add(this.tBonusPoint);
            this.Controls.Add(this.lblBonusPoint);
            this.Controls.Add(this.tFromSalesAmount);
            this.Controls.Add(this.lblFromSalesAmount);
            this.Controls.Add(this.lblMemberShipLevel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomerOrderPointsDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomerOrderPointsDetail";
            this.Load += new System.EventHandler(this.FrmCustomerOrderPointsDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblMemberShipLevel;
        private System.Windows.Forms.TextBox tFromSalesAmount;
        private System.Windows.Forms.Label lblFromSalesAmount;
        private System.Windows.Forms.TextBox tToSalesAmount;
        private System.Windows.Forms.Label lblToSalesAmount;
        private System.Windows.Forms.TextBox tBonusPoint;
        private System.Windows.Forms.Label lblBonusPoint;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.TextBox tOrderPointName;
        private System.Windows.Forms.Label lblOrderPointName;
        private System.Windows.Forms.ComboBox cmbMemberShipLevel;
        private System.Windows.Forms.Label lblErr;
        private System.Windows.Forms.CheckBox chkSpecial;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
    }
}
