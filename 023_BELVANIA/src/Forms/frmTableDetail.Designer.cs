namespace BELVANIA.Forms
{
    partial class frmTableDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTableDetail));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtTableID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbbCostCentre = new System.Windows.Forms.ComboBox();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.tMinCharge = new System.Windows.Forms.TextBox();
            this.lblMinCharge = new System.Windows.Forms.Label();
            this.cmbProductListPrinter = new System.Windows.Forms.ComboBox();
            this.lblProductListPrinter = new System.Windows.Forms.Label();
            this.tNumberOfPeopleMin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tNumberOfPeopleMax = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tfloorplan = new System.Windows.Forms.TextBox();
            this.lblfloorplan = new System.Windows.Forms.Label();
            this.tStorey = new System.Windows.Forms.TextBox();
            this.lblStorey = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtTableID
            // 
            resources.ApplyResources(this.txtTableID, "txtTableID");
            this.txtTableID.Name = "txtTableID";
            this.txtTableID.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtTableName
            // 
            resources.ApplyResources(this.txtTableName, "txtTableName");
            this.txtTableName.Name = "txtTableName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbbCostCentre
            // 
            this.cbbCostCentre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbCostCentre.FormattingEnabled = true;
            resources.ApplyResources(this.cbbCostCentre, "cbbCostCentre");
            this.cbbCostCentre.Name = "cbbCostCentre";
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // tMinCharge
            // 
            resources.ApplyResources(this.tMinCharge, "tMinCharge");
            this.tMinCharge.Name = "tMinCharge";
            // 
            // lblMinCharge
            // 
            resources.ApplyResources(this.lblMinCharge, "lblMinCharge");
            this.lblMinCharge.Name = "lblMinCharge";
            // 
            // cmbProductListPrinter
            // 
            this.cmbProductListPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductListPrinter.FormattingEnabled = true;
            resources.ApplyResources(this.cmbProductListPrinter, "cmbProductListPrinter");
            this.cmbProductListPrinter.Name = "cmbProductListPrinter";
            // 
            // lblProductListPrinter
            // 
            resources.ApplyResources(this.lblProductListPrinter, "lblProductListPrinter");
            this.lblProductListPrinter.Name = "lblProductListPrinter";
            // 
            // tNumberOfPeopleMin
            // 
            resources.ApplyResources(this.tNumberOfPeopleMin, "tNumberOfPeopleMin");
            this.tNumberOfPeopleMin.Name = "tNumberOfPeopleMin";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tNumberOfPeopleMax
            // 
            resources.ApplyResources(this.tNumberOfPeopleMax, "tNumberOfPeopleMax");
            this.tNumberOfPeopleMax.Name = "tNumberOfPeopleMax";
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
            // tfloorplan
            // 
            resources.ApplyResources(this.tfloorplan, "tfloorplan");
            this.tfloorplan.Name = "tfloorplan";
            this.tfloorplan.ReadOnly = true;
            // 
            // lblfloorplan
            // 
            resources.ApplyResources(this.lblfloorplan, "lblfloorplan");
            this.lblfloorplan.Name = "lblfloorplan";
            // 
            // tStorey
            // 
            resources.ApplyResources(this.tStorey, "tStorey");
            this.tStorey.Name = "tStorey";
            // 
            // lblStorey
            // 
            resources.ApplyResources(this.lblStorey, "lblStorey");
            this.lblStorey.Name = "lblStorey";
            // 
            // frmTableDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tStorey);
            this.Controls.Add(this.lblStorey);
            this.Controls.Add(this.tfloorplan);
            this.Controls.Add(this.lblfloorplan);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tNumberOfPeopleMax);
            this.Controls.Add(this.tNumberOfPeopleMin);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbProductListPrinter);
            this.Controls.Add(this.lblProductListPrinter);
            this.Controls.Add(this.tMinCharge);
            this.Controls.Add(this.lblMinCharge);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.cbbCostCentre);
            this.Controls.Add(this.txtTableName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTableID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTableDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmTableDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtTableID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTableName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbbCostCentre;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.TextBox tMinCharge;
        private System.Windows.Forms.Label lblMinCharge;
        private System.Windows.Forms.ComboBox cmbProductListPrinter;
        private System.Windows.Forms.Label lblProductListPrinter;
        private System.Windows.Forms.TextBox tNumberOfPeopleMin;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tNumberOfPeopleMax;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tfloorplan;
        private System.Windows.Forms.Label lblfloorplan;
        private System.Windows.Forms.TextBox tStorey;
        private System.Windows.Forms.Label lblStorey;
    }
}
