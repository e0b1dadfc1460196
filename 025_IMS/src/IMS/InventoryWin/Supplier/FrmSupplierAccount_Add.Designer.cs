namespace IMS.InventoryWin.Supplier
{
    partial class FrmSupplierAccount_Add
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEditData = new System.Windows.Forms.Panel();
            this.textBoxAccountUnicodeName = new System.Windows.Forms.TextBox();
            this.buttonDataSave = new System.Windows.Forms.Button();
            this.textBoxAccountEnglishName = new System.Windows.Forms.TextBox();
            this.labelSupplierChineseName = new System.Windows.Forms.Label();
            this.labelSupplier = new System.Windows.Forms.Label();
            this.panelEditData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEditData
            // 
            this.panelEditData.BackColor = System.Drawing.Color.Gainsboro;
            this.panelEditData.Controls.Add(this.textBoxAccountUnicodeName);
            this.panelEditData.Controls.Add(this.buttonDataSave);
            this.panelEditData.Controls.Add(this.textBoxAccountEnglishName);
            this.panelEditData.Controls.Add(this.labelSupplierChineseName);
            this.panelEditData.Controls.Add(this.labelSupplier);
            this.panelEditData.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEditData.Location = new System.Drawing.Point(7, 4);
            this.panelEditData.Name = "panelEditData";
            this.panelEditData.Size = new System.Drawing.Size(418, 332);
            this.panelEditData.TabIndex = 4;
            // 
            // textBoxAccountUnicodeName
            // 
            this.textBoxAccountUnicodeName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxAccountUnicodeName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAccountUnicodeName.Location = new System.Drawing.Point(193, 122);
            this.textBoxAccountUnicodeName.MaxLength = 100;
            this.textBoxAccountUnicodeName.Name = "textBoxAccountUnicodeName";
            this.textBoxAccountUnicodeName.Size = new System.Drawing.Size(184, 21);
            this.textBoxAccountUnicodeName.TabIndex = 19;
            // 
            // buttonDataSave
            // 
            this.buttonDataSave.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDataSave.Location = new System.Drawing.Point(152, 186);
            this.buttonDataSave.Name = "buttonDataSave";
            this.buttonDataSave.Size = new System.Drawing.Size(85, 35);
            this.buttonDataSave.TabIndex = 32;
            this.buttonDataSave.Text = "&Save";
            this.buttonDataSave.Click += new System.EventHandler(this.buttonDataSave_Click);
            // 
            // textBoxAccountEnglishName
            // 
            this.textBoxAccountEnglishName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxAccountEnglishName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAccountEnglishName.Location = new System.Drawing.Point(193, 66);
            this.textBoxAccountEnglishName.MaxLength = 50;
            this.textBoxAccountEnglishName.Name = "textBoxAccountEnglishName";
            this.textBoxAccountEnglishName.Size = new System.Drawing.Size(184, 21);
            this.textBoxAccountEnglishName.TabIndex = 15;
            // 
            // labelSupplierChineseName
            // 
            this.labelSupplierChineseName.Font = new System.Drawing.Font("DFKai-SB", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelSupplierChineseName.Location = new System.Drawing.Point(26, 123);
            this.labelSupplierChineseName.Name = "labelSupplierChineseName";
            this.labelSupplierChineseName.Size = new System.Drawing.Size(158, 20);
            this.labelSupplierChineseName.TabIndex = 1;
            this.labelSupplierChineseName.Text = "Other name：";
            this.labelSupplierChineseName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSupplier
            // 
            this.labelSupplier.Font = new System.Drawing.Font("DFKai-SB", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelSupplier.Location = new System.Drawing.Point(5, 66);
            this.labelSupplier.Name = "labelSupplier";
            this.labelSupplier.Size = new System.Drawing.Size(182, 20);
            this.labelSupplier.TabIndex = 0;
            this.labelSupplier.Text = "Categroy Name(English)：";
            this.labelSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmSupplierAccount_Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 342);
            this.Controls.Add(this.panelEditData);
            this.MaximizeBox = false;
            this.Name = "FrmSupplierAccount_Add";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmMaterial_Add";
            this.Load += new System.EventHandler(this.FrmMaterial_Add_Load);
            this.panelEditData.ResumeLayout(false);
            this.panelEditData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelEditData;
        private System.Windows.Forms.TextBox textBoxAccountUnicodeName;
        private System.Windows.Forms.Button buttonDataSave;
        private System.Windows.Forms.TextBox textBoxAccountEnglishName;
        private System.Windows.Forms.Label labelSupplierChineseName;
        private System.Windows.Forms.Label labelSupplier;
    }
}
