using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    partial class frmModifier_Edit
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPickModifier));
            fpnlMGs = new FlowLayoutPanel();
            pnlBottom = new Panel();
            this.btnOK = new System.Windows.Forms.Button();
            lblErrMsg = new Label();
            lblProductName = new Label();
            btnCancel = new Button();
            lblSetting = new Label();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // fpnlMGs
            // 
            resources.ApplyResources(fpnlMGs, "fpnlMGs");
            fpnlMGs.BackColor = Color.FromArgb(247, 255, 255);
            fpnlMGs.BorderStyle = BorderStyle.FixedSingle;
            fpnlMGs.Name = "fpnlMGs";
            // 
            // pnlBottom
            // 
            resources.ApplyResources(pnlBottom, "pnlBottom");
            pnlBottom.Controls.Add(this.btnOK);
            pnlBottom.Controls.Add(lblErrMsg);
            pnlBottom.Name = "pnlBottom";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(lblErrMsg, "lblErrMsg");
            lblErrMsg.ForeColor = Color.Red;
            lblErrMsg.Name = "lblErrMsg";
            // 
            // lblProductName
            // 
            resources.ApplyResources(lblProductName, "lblProductName");
            lblProductName.Name = "lblProductName";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // lblSetting
            // 
            resources.ApplyResources(lblSetting, "lblSetting");
            lblSetting.Name = "lblSetting";
            lblSetting.Click += lblSetting_Click;
            // 
            // frmModifier_Edit
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(lblSetting);
            Controls.Add(btnCancel);
            Controls.Add(lblProductName);
            Controls.Add(pnlBottom);
            Controls.Add(fpnlMGs);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "frmPickModifier";
            ShowInTaskbar = false;
            Load += new System.EventHandler(frmPickModifier_Load);
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private FlowLayoutPanel fpnlMGs;
        private Panel pnlBottom;
        private Label lblProductName;
        private Label lblErrMsg;
        private Button btnCancel;
        public System.Windows.Forms.Button btnOK;
        private Label lblSetting;
    }
}
