namespace BELVANIA.Forms
{
    partial class frmWeightItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWeightItem));
            this.pnlNumberKeyboard = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tAmount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tWeight = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.tPrice = new System.Windows.Forms.TextBox();
            this.tbOpenItemName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbWeightPort = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNumberKeyboard
            // 
            resources.ApplyResources(this.pnlNumberKeyboard, "pnlNumberKeyboard");
            this.pnlNumberKeyboard.Name = "pnlNumberKeyboard";
            this.pnlNumberKeyboard.TabStop = true;
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlContent.Controls.Add(this.tAmount);
            this.pnlContent.Controls.Add(this.label4);
            this.pnlContent.Controls.Add(this.tWeight);
            this.pnlContent.Controls.Add(this.lblUnit);
            this.pnlContent.Controls.Add(this.label3);
            this.pnlContent.Controls.Add(this.lblErrMsg);
            this.pnlContent.Controls.Add(this.tPrice);
            this.pnlContent.Controls.Add(this.tbOpenItemName);
            this.pnlContent.Controls.Add(this.label2);
            this.pnlContent.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // tAmount
            // 
            resources.ApplyResources(this.tAmount, "tAmount");
            this.tAmount.Name = "tAmount";
            this.tAmount.TabStop = false;
            this.tAmount.TextChanged += new System.EventHandler(this.tAmount_TextChanged);
            this.tAmount.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tWeight
            // 
            resources.ApplyResources(this.tWeight, "tWeight");
            this.tWeight.Name = "tWeight";
            this.tWeight.TabStop = false;
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // tPrice
            // 
            resources.ApplyResources(this.tPrice, "tPrice");
            this.tPrice.Name = "tPrice";
            this.tPrice.TabStop = false;
            // 
            // tbOpenItemName
            // 
            resources.ApplyResources(this.tbOpenItemName, "tbOpenItemName");
            this.tbOpenItemName.Name = "tbOpenItemName";
            this.tbOpenItemName.ReadOnly = true;
            this.tbOpenItemName.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbWeightPort
            // 
            this.cmbWeightPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWeightPort.FormattingEnabled = true;
            this.cmbWeightPort.Items.AddRange(new object[] {
            resources.GetString("cmbWeightPort.Items"),
            resources.GetString("cmbWeightPort.Items1"),
            resources.GetString("cmbWeightPort.Items2"),
            resources.GetString("cmbWeightPort.Items3"),
            resources.GetString("cmbWeightPort.Items4"),
            resources.GetString("cmbWeightPort.Items5"),
            resources.GetString("cmbWeightPort.Items6"),
            resources.GetString("cmbWeightPort.Items7"),
            resources.GetString("cmbWeightPort.Items8"),
            resources.GetString("cmbWeightPort.Items9"),
            resources.GetString("cmbWeightPort.Items10"),
            resources.GetString("cmbWeightPort.Items11"),
            resources.GetString("cmbWeightPort.Items12"),
            resources.GetString("cmbWeightPort.Items13"),
            resources.GetString("cmbWeightPort.Items14")});
            resources.ApplyResources(this.cmbWeightPort, "cmbWeightPort");
            this.cmbWeightPort.Name = "cmbWeightPort";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            resources.GetString("cmbBaudRate.Items"),
            resources.GetString("cmbBaudRate.Items1"),
            resources.GetString("cmbBaudRate.Items2"),
            resources.GetString("cmbBaudRate.Items3"),
            resources.GetString("cmbBaudRate.Items4"),
            resources.GetString("cmbBaudRate.Items5")});
            resources.ApplyResources(this.cmbBaudRate, "cmbBaudRate");
            this.cmbBaudRate.Name = "cmbBaudRate";
            // 
            // frmWeightItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbBaudRate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbWeightPort);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlNumberKeyboard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmWeightItem";
            this.Load += new System.EventHandler(this.frmWeightItem_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlNumberKeyboard;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbOpenItemName;
        private System.Windows.Forms.TextBox tPrice;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tWeight;
        private System.Windows.Forms.TextBox tAmount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbWeightPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbBaudRate;





    }
}
