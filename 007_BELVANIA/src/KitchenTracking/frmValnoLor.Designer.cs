namespace BELVANIA.KitchenTracking
{
    partial class frmValnoLor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmValnoLor));
            this.AllFloorPlans = new System.Windows.Forms.Panel();
            this.button_WaiterName = new System.Windows.Forms.Button();
            this.btn_Managment = new System.Windows.Forms.Button();
            this.lblPrinterStatus = new System.Windows.Forms.Label();
            this.imageListPrinterStatus = new System.Windows.Forms.ImageList(this.components);
            this.lblDateTime = new System.Windows.Forms.Label();
            this.lblver = new System.Windows.Forms.Label();
            this.lblT6 = new System.Windows.Forms.Label();
            this.lblT5 = new System.Windows.Forms.Label();
            this.lblT4 = new System.Windows.Forms.Label();
            this.lblT3 = new System.Windows.Forms.Label();
            this.lblT2 = new System.Windows.Forms.Label();
            this.lblT1 = new System.Windows.Forms.Label();
            this.lblC1 = new System.Windows.Forms.Label();
            this.pnlFloorDesigns = new System.Windows.Forms.Panel();
            this.pnlFloorPlan = new ImsFpDesigner.IntelliFloorPlanPanel();
            this.LblPrinterError = new System.Windows.Forms.Label();
            this.btnInfo = new System.Windows.Forms.Button();
            this.lblTableInfo = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.AllFloorPlans.SuspendLayout();
            this.pnlFloorPlan.SuspendLayout();
            this.SuspendLayout();
            // 
            // AllFloorPlans
            // 
            this.AllFloorPlans.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AllFloorPlans.Controls.Add(this.btnSetting);
            this.AllFloorPlans.Controls.Add(this.button_WaiterName);
            this.AllFloorPlans.Controls.Add(this.btn_Managment);
            this.AllFloorPlans.Controls.Add(this.lblPrinterStatus);
            this.AllFloorPlans.Controls.Add(this.lblDateTime);
            this.AllFloorPlans.Controls.Add(this.lblver);
            this.AllFloorPlans.Controls.Add(this.lblT6);
            this.AllFloorPlans.Controls.Add(this.lblT5);
            this.AllFloorPlans.Controls.Add(this.lblT4);
            this.AllFloorPlans.Controls.Add(this.lblT3);
            this.AllFloorPlans.Controls.Add(this.lblT2);
            this.AllFloorPlans.Controls.Add(this.lblT1);
            this.AllFloorPlans.Controls.Add(this.lblC1);
            this.AllFloorPlans.Controls.Add(this.pnlFloorDesigns);
            resources.ApplyResources(this.AllFloorPlans, "AllFloorPlans");
            this.AllFloorPlans.Name = "AllFloorPlans";
            // 
            // button_WaiterName
            // 
            resources.ApplyResources(this.button_WaiterName, "button_WaiterName");
            this.button_WaiterName.Name = "button_WaiterName";
            this.button_WaiterName.UseVisualStyleBackColor = true;
            this.button_WaiterName.Click += new System.EventHandler(this.button_WaiterName_Click);
            // 
            // btn_Managment
            // 
            this.btn_Managment.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btn_Managment, "btn_Managment");
            this.btn_Managment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Managment.Name = "btn_Managment";
            this.btn_Managment.UseVisualStyleBackColor = true;
            this.btn_Managment.Click += new System.EventHandler(this.btn_Managment_Click);
            // 
            // lblPrinterStatus
            // 
            resources.ApplyResources(this.lblPrinterStatus, "lblPrinterStatus");
            this.lblPrinterStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblPrinterStatus.ImageList = this.imageListPrinterStatus;
            this.lblPrinterStatus.MinimumSize = new System.Drawing.Size(15, 15);
            this.lblPrinterStatus.Name = "lblPrinterStatus";
            this.lblPrinterStatus.Click += new System.EventHandler(this.lblPrinterStatus_Click);
            // 
            // imageListPrinterStatus
            // 
            this.imageListPrinterStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPrinterStatus.ImageStream")));
            this.imageListPrinterStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPrinterStatus.Images.SetKeyName(0, "printer_green.jpg");
            this.imageListPrinterStatus.Images.SetKeyName(1, "printer_red.jpg");
            this.imageListPrinterStatus.Images.SetKeyName(2, "printer_gray.jpg");
            this.imageListPrinterStatus.Images.SetKeyName(3, "printer_yellow.jpg");
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.Name = "lblDateTime";
            // 
            // lblver
            // 
            resources.ApplyResources(this.lblver, "lblver");
            this.lblver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblver.Name = "lblver";
            // 
            // lblT6
            // 
            resources.ApplyResources(this.lblT6, "lblT6");
            this.lblT6.Name = "lblT6";
            // 
            // lblT5
            // 
            resources.ApplyResources(this.lblT5, "lblT5");
            this.lblT5.Name = "lblT5";
            // 
            // lblT4
            // 
            resources.ApplyResources(this.lblT4, "lblT4");
            this.lblT4.Name = "lblT4";
            // 
            // lblT3
            // 
            resources.ApplyResources(this.lblT3, "lblT3");
            this.lblT3.Name = "lblT3";
            // 
            // lblT2
            // 
            resources.ApplyResources(this.lblT2, "lblT2");
            this.lblT2.Name = "lblT2";
            // 
            // lblT1
            // 
            resources.ApplyResources(this.lblT1, "lblT1");
            this.lblT1.Name = "lblT1";
            // 
            // lblC1
            // 
            resources.ApplyResources(this.lblC1, "lblC1");
            this.lblC1.Name = "lblC1";
            // 
            // pnlFloorDesigns
            // 
            resources.ApplyResources(this.pnlFloorDesigns, "pnlFloorDesigns");
            this.pnlFloorDesigns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlFloorDesigns.Name = "pnlFloorDesigns";
            // 
            // pnlFloorPlan
            // 
            resources.ApplyResources(this.pnlFloorPlan, "pnlFloorPlan");
            this.pnlFloorPlan.BackColor = System.Drawing.Color.Transparent;
            this.pnlFloorPlan.BackgroundImage = global::BELVANIA.Properties.Resources.IB_silver_leaf;
            this.pnlFloorPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFloorPlan.Controls.Add(this.LblPrinterError);
            this.pnlFloorPlan.Controls.Add(this.btnInfo);
            this.pnlFloorPlan.Controls.Add(this.lblTableInfo);
            this.pnlFloorPlan.Name = "pnlFloorPlan";
            // 
            // LblPrinterError
            // 
            resources.ApplyResources(this.LblPrinterError, "LblPrinterError");
            this.LblPrinterError.BackColor = System.Drawing.Color.Red;
            this.LblPrinterError.ForeColor = System.Drawing.Color.White;
            this.LblPrinterError.Name = "LblPrinterError";
            // 
            // btnInfo
            // 
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.FlatAppearance.BorderSize = 0;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // lblTableInfo
            // 
            resources.ApplyResources(this.lblTableInfo, "lblTableInfo");
            this.lblTableInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTableInfo.Name = "lblTableInfo";
            this.lblTableInfo.Click += new System.EventHandler(this.lblTableInfo_Click);
            // 
            // btnSetting
            // 
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // frmValnoLor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AllFloorPlans);
            this.Controls.Add(this.pnlFloorPlan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmValnoLor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmValnoLor_Load);
            this.AllFloorPlans.ResumeLayout(false);
            this.AllFloorPlans.PerformLayout();
            this.pnlFloorPlan.ResumeLayout(false);
            this.pnlFloorPlan.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel AllFloorPlans;
        private System.Windows.Forms.Button button_WaiterName;
        private System.Windows.Forms.Panel pnlFloorDesigns;
        public ImsFpDesigner.IntelliFloorPlanPanel pnlFloorPlan;
        private System.Windows.Forms.Button btn_Managment;
        private System.Windows.Forms.Label lblver;
        private System.Windows.Forms.Label lblT3;
        private System.Windows.Forms.Label lblT2;
        private System.Windows.Forms.Label lblT1;
        private System.Windows.Forms.Label lblC1;
        private System.Windows.Forms.Label lblT6;
        private System.Windows.Forms.Label lblT5;
        private System.Windows.Forms.Label lblT4;
        private System.Windows.Forms.Label lblTableInfo;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Label lblPrinterStatus;
        private System.Windows.Forms.ImageList imageListPrinterStatus;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Label LblPrinterError;
        private System.Windows.Forms.Button btnSetting;
    }
}
