namespace IMS.InventoryWin.Inventory
{
    partial class FrmCountSheetDetail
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
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.cmbMaterial = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.cmbLocation = new System.Windows.Forms.ComboBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.cmbArea = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblCountUnit = new System.Windows.Forms.Label();
            this.cmbCountUnit = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbCategory
            // 
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(231, 49);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(172, 20);
            this.cmbCategory.TabIndex = 0;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.Location = new System.Drawing.Point(26, 46);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(199, 23);
            this.lblCategory.TabIndex = 1;
            this.lblCategory.Text = "Category:";
            this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterial
            // 
            this.lblMaterial.Location = new System.Drawing.Point(26, 83);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(199, 23);
            this.lblMaterial.TabIndex = 3;
            this.lblMaterial.Text = "Material:";
            this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMaterial
            // 
            this.cmbMaterial.FormattingEnabled = true;
            this.cmbMaterial.Location = new System.Drawing.Point(231, 86);
            this.cmbMaterial.Name = "cmbMaterial";
            this.cmbMaterial.Size = new System.Drawing.Size(172, 20);
            this.cmbMaterial.TabIndex = 2;
            this.cmbMaterial.SelectedIndexChanged += new System.EventHandler(this.cmbMaterial_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(26, 155);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(199, 23);
            this.lblLocation.TabIndex = 5;
            this.lblLocation.Text = "Location:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cmbLocation
            // 
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Location = new System.Drawing.Point(231, 158);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(172, 20);
            this.cmbLocation.TabIndex = 4;
            // 
            // lblArea
            // 
            this.lblArea.Location = new System.Drawing.Point(26, 191);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(199, 23);
            this.lblArea.TabIndex = 7;
            this.lblArea.Text = "Area:";
            this.lblArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbArea
            // 
            this.cmbArea.FormattingEnabled = true;
            this.cmbArea.Location = new System.Drawing.Point(231, 194);
            this.cmbArea.Name = "cmbArea";
            this.cmbArea.Size = new System.Drawing.Size(172, 20);
            this.cmbArea.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(249, 251);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(111, 38);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblCountUnit
            // 
            this.lblCountUnit.Location = new System.Drawing.Point(26, 119);
            this.lblCountUnit.Name = "lblCountUnit";
            this.lblCountUnit.Size = new System.Drawing.Size(199, 23);
            this.lblCountUnit.TabIndex = 12;
            this.lblCountUnit.Text = "Count unit:";
            this.lblCountUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCountUnit
            // 
            this.cmbCountUnit.FormattingEnabled = true;
            this.cmbCountUnit.Location = new System.Drawing.Point(231, 122);
            this.cmbCountUnit.Name = "cmbCountUnit";
            this.cmbCountUnit.Size = new System.Drawing.Size(172, 20);
            this.cmbCountUnit.TabIndex = 11;
            // 
            // FrmCountSheetDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 331);
            this.Controls.Add(this.lblCountUnit);
            this.Controls.Add(this.cmbCountUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblArea);
            this.Controls.Add(this.cmbArea);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.cmbLocation);
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.cmbMaterial);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cmbCategory);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCountSheetDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmCountSheetDetail";
            this.Load += new System.EventHandler(this.FrmCountSheetDetail_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.ComboBox cmbMaterial;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.ComboBox cmbLocation;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.ComboBox cmbArea;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblCountUnit;
        private System.Windows.Forms.ComboBox cmbCountUnit;
    }
}
