namespace IMS.InventoryWin.Material
{
    partial class FrmMaterialCate_Add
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
            this.panelEditCategory = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.groupBoxCategoryAcitve = new System.Windows.Forms.GroupBox();
            this.radioButtonCategoryInactive = new System.Windows.Forms.RadioButton();
            this.radioButtonCategoryActive = new System.Windows.Forms.RadioButton();
            this.textBoxCategoryUnicodeDescription = new System.Windows.Forms.TextBox();
            this.textBoxCategoryUnicodeName = new System.Windows.Forms.TextBox();
            this.textBoxCategoryEnglishDescription = new System.Windows.Forms.TextBox();
            this.textBoxCategoryEnglishName = new System.Windows.Forms.TextBox();
            this.buttonCategorySave = new System.Windows.Forms.Button();
            this.labelCategoryUnicodeDescription = new System.Windows.Forms.Label();
            this.labelCategoryUnicodeName = new System.Windows.Forms.Label();
            this.labelCategoryEnglishDescription = new System.Windows.Forms.Label();
            this.labelCategoryEnglishName = new System.Windows.Forms.Label();
            this.panelEditCategory.SuspendLayout();
            this.groupBoxCategoryAcitve.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEditCategory
            // 
            this.panelEditCategory.BackColor = System.Drawing.Color.Gainsboro;
            this.panelEditCategory.Controls.Add(this.labelStatus);
            this.panelEditCategory.Controls.Add(this.groupBoxCategoryAcitve);
            this.panelEditCategory.Controls.Add(this.textBoxCategoryUnicodeDescription);
            this.panelEditCategory.Controls.Add(this.textBoxCategoryUnicodeName);
            this.panelEditCategory.Controls.Add(this.textBoxCategoryEnglishDescription);
            this.panelEditCategory.Controls.Add(this.textBoxCategoryEnglishName);
            this.panelEditCategory.Controls.Add(this.buttonCategorySave);
            this.panelEditCategory.Controls.Add(this.labelCategoryUnicodeDescription);
            this.panelEditCategory.Controls.Add(this.labelCategoryUnicodeName);
            this.panelEditCategory.Controls.Add(this.labelCategoryEnglishDescription);
            this.panelEditCategory.Controls.Add(this.labelCategoryEnglishName);
            this.panelEditCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditCategory.Location = new System.Drawing.Point(0, 0);
            this.panelEditCategory.Name = "panelEditCategory";
            this.panelEditCategory.Size = new System.Drawing.Size(680, 424);
            this.panelEditCategory.TabIndex = 4;
            // 
            // labelStatus
            // 
            this.labelStatus.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(12, 304);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(146, 20);
            this.labelStatus.TabIndex = 12;
            this.labelStatus.Text = "Status：";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxCategoryAcitve
            // 
            this.groupBoxCategoryAcitve.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxCategoryAcitve.Controls.Add(this.radioButtonCategoryInactive);
            this.groupBoxCategoryAcitve.Controls.Add(this.radioButtonCategoryActive);
            this.groupBoxCategoryAcitve.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxCategoryAcitve.Location = new System.Drawing.Point(173, 300);
            this.groupBoxCategoryAcitve.Name = "groupBoxCategoryAcitve";
            this.groupBoxCategoryAcitve.Size = new System.Drawing.Size(183, 47);
            this.groupBoxCategoryAcitve.TabIndex = 11;
            this.groupBoxCategoryAcitve.TabStop = false;
            // 
            // radioButtonCategoryInactive
            // 
            this.radioButtonCategoryInactive.AutoSize = true;
            this.radioButtonCategoryInactive.Location = new System.Drawing.Point(91, 19);
            this.radioButtonCategoryInactive.Name = "radioButtonCategoryInactive";
            this.radioButtonCategoryInactive.Size = new System.Drawing.Size(63, 19);
            this.radioButtonCategoryInactive.TabIndex = 1;
            this.radioButtonCategoryInactive.TabStop = true;
            this.radioButtonCategoryInactive.Text = "Inactive";
            this.radioButtonCategoryInactive.UseVisualStyleBackColor = true;
            // 
            // radioButtonCategoryActive
            // 
            this.radioButtonCategoryActive.AutoSize = true;
            this.radioButtonCategoryActive.Checked = true;
            this.radioButtonCategoryActive.Location = new System.Drawing.Point(11, 20);
            this.radioButtonCategoryActive.Name = "radioButtonCategoryActive";
            this.radioButtonCategoryActive.Size = new System.Drawing.Size(57, 19);
            this.radioButtonCategoryActive.TabIndex = 0;
            this.radioButtonCategoryActive.TabStop = true;
            this.radioButtonCategoryActive.Text = "Active";
            this.radioButtonCategoryActive.UseVisualStyleBackColor = true;
            // 
            // textBoxCategoryUnicodeDescription
            // 
            this.textBoxCategoryUnicodeDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxCategoryUnicodeDescription.Font = new System.Drawing.Font("DFKai-SB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCategoryUnicodeDescription.Location = new System.Drawing.Point(173, 188);
            this.textBoxCategoryUnicodeDescription.MaxLength = 300;
            this.textBoxCategoryUnicodeDescription.Multiline = true;
            this.textBoxCategoryUnicodeDescription.Name = "textBoxCategoryUnicodeDescription";
            this.textBoxCategoryUnicodeDescription.Size = new System.Drawing.Size(483, 79);
            this.textBoxCategoryUnicodeDescription.TabIndex = 7;
            // 
            // textBoxCategoryUnicodeName
            // 
            this.textBoxCategoryUnicodeName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxCategoryUnicodeName.Font = new System.Drawing.Font("DFKai-SB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCategoryUnicodeName.Location = new System.Drawing.Point(173, 159);
            this.textBoxCategoryUnicodeName.MaxLength = 80;
            this.textBoxCategoryUnicodeName.Name = "textBoxCategoryUnicodeName";
            this.textBoxCategoryUnicodeName.Size = new System.Drawing.Size(483, 23);
            this.textBoxCategoryUnicodeName.TabIndex = 6;
            // 
            // textBoxCategoryEnglishDescription
            // 
            this.textBoxCategoryEnglishDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxCategoryEnglishDescription.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCategoryEnglishDescription.Location = new System.Drawing.Point(173, 64);
            this.textBoxCategoryEnglishDescription.MaxLength = 480;
            this.textBoxCategoryEnglishDescription.Multiline = true;
            this.textBoxCategoryEnglishDescription.Name = "textBoxCategoryEnglishDescription";
            this.textBoxCategoryEnglishDescription.Size = new System.Drawing.Size(483, 67);
            this.textBoxCategoryEnglishDescription.TabIndex = 5;
            // 
            // textBoxCategoryEnglishName
            // 
            this.textBoxCategoryEnglishName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxCategoryEnglishName.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCategoryEnglishName.Location = new System.Drawing.Point(173, 37);
            this.textBoxCategoryEnglishName.MaxLength = 80;
            this.textBoxCategoryEnglishName.Name = "textBoxCategoryEnglishName";
            this.textBoxCategoryEnglishName.Size = new System.Drawing.Size(483, 22);
            this.textBoxCategoryEnglishName.TabIndex = 4;
            // 
            // buttonCategorySave
            // 
            this.buttonCategorySave.Location = new System.Drawing.Point(309, 375);
            this.buttonCategorySave.Name = "buttonCategorySave";
            this.buttonCategorySave.Size = new System.Drawing.Size(85, 35);
            this.buttonCategorySave.TabIndex = 8;
            this.buttonCategorySave.Text = "&Save";
            this.buttonCategorySave.UseVisualStyleBackColor = true;
            this.buttonCategorySave.Click += new System.EventHandler(this.buttonCategorySave_Click);
            // 
            // labelCategoryUnicodeDescription
            // 
            this.labelCategoryUnicodeDescription.Location = new System.Drawing.Point(5, 187);
            this.labelCategoryUnicodeDescription.Name = "labelCategoryUnicodeDescription";
            this.labelCategoryUnicodeDescription.Size = new System.Drawing.Size(162, 20);
            this.labelCategoryUnicodeDescription.TabIndex = 3;
            this.labelCategoryUnicodeDescription.Text = "Description(Other)：";
            this.labelCategoryUnicodeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategoryUnicodeName
            // 
            this.labelCategoryUnicodeName.Location = new System.Drawing.Point(3, 159);
            this.labelCategoryUnicodeName.Name = "labelCategoryUnicodeName";
            this.labelCategoryUnicodeName.Size = new System.Drawing.Size(164, 20);
            this.labelCategoryUnicodeName.TabIndex = 2;
            this.labelCategoryUnicodeName.Text = "Category Name (Other)：";
            this.labelCategoryUnicodeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategoryEnglishDescription
            // 
            this.labelCategoryEnglishDescription.Location = new System.Drawing.Point(3, 67);
            this.labelCategoryEnglishDescription.Name = "labelCategoryEnglishDescription";
            this.labelCategoryEnglishDescription.Size = new System.Drawing.Size(164, 20);
            this.labelCategoryEnglishDescription.TabIndex = 1;
            this.labelCategoryEnglishDescription.Text = "Description(English)：";
            this.labelCategoryEnglishDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategoryEnglishName
            // 
            this.labelCategoryEnglishName.Location = new System.Drawing.Point(3, 39);
            this.labelCategoryEnglishName.Name = "labelCategoryEnglishName";
            this.labelCategoryEnglishName.Size = new System.Drawing.Size(164, 20);
            this.labelCategoryEnglishName.TabIndex = 0;
            this.labelCategoryEnglishName.Text = "Category Name (English)：";
            this.labelCategoryEnglishName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmMaterialCate_Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 424);
            this.Controls.Add(this.panelEditCategory);
            this.MaximizeBox = false;
            this.Name = "FrmMaterialCate_Add";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmMaterialCategroy_Add";
            this.Load += new System.EventHandler(this.FrmMaterial_Add_Load);
            this.panelEditCategory.ResumeLayout(false);
            this.panelEditCategory.PerformLayout();
            this.groupBoxCategoryAcitve.ResumeLayout(false);
            this.groupBoxCategoryAcitve.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelEditCategory;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.GroupBox groupBoxCategoryAcitve;
        private System.Windows.Forms.RadioButton radioButtonCategoryInactive;
        private System.Windows.Forms.RadioButton radioButtonCategoryActive;
        private System.Windows.Forms.TextBox textBoxCategoryUnicodeDescription;
        private System.Windows.Forms.TextBox textBoxCategoryUnicodeName;
        private System.Windows.Forms.TextBox textBoxCategoryEnglishDescription;
        private System.Windows.Forms.TextBox textBoxCategoryEnglishName;
        private System.Windows.Forms.Button buttonCategorySave;
        private System.Windows.Forms.Label labelCategoryUnicodeDescription;
        private System.Windows.Forms.Label labelCategoryUnicodeName;
        private System.Windows.Forms.Label labelCategoryEnglishDescription;
        private System.Windows.Forms.Label labelCategoryEnglishName;

    }
}
