namespace IMS.InventoryWin.Material
{
    partial class FrmUnitConversion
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
            this.lblMaterial = new System.Windows.Forms.Label();
            this.lblMaterialName = new System.Windows.Forms.Label();
            this.lblUPCCode = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tYield = new System.Windows.Forms.TextBox();
            this.tQtyInventoryToRecipe = new System.Windows.Forms.TextBox();
            this.tQtyCaseToInventory = new System.Windows.Forms.TextBox();
            this.tUPCCode = new System.Windows.Forms.TextBox();
            this.cmbRecipeUnit = new System.Windows.Forms.ComboBox();
            this.cmbInventoryUint = new System.Windows.Forms.ComboBox();
            this.btnok = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCaseUnit = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblMaterial
            // 
            this.lblMaterial.Location = new System.Drawing.Point(26, 38);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(183, 23);
            this.lblMaterial.TabIndex = 0;
            this.lblMaterial.Text = "Material:";
            this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterialName
            // 
            this.lblMaterialName.Location = new System.Drawing.Point(213, 38);
            this.lblMaterialName.Name = "lblMaterialName";
            this.lblMaterialName.Size = new System.Drawing.Size(279, 23);
            this.lblMaterialName.TabIndex = 1;
            this.lblMaterialName.Text = "MaterialName";
            this.lblMaterialName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUPCCode
            // 
            this.lblUPCCode.Location = new System.Drawing.Point(26, 80);
            this.lblUPCCode.Name = "lblUPCCode";
            this.lblUPCCode.Size = new System.Drawing.Size(183, 23);
            this.lblUPCCode.TabIndex = 2;
            this.lblUPCCode.Text = "UPC Code:";
            this.lblUPCCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(26, 170);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(183, 23);
            this.label4.TabIndex = 4;
            this.label4.Text = "Inventory Unit:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(26, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(183, 23);
            this.label5.TabIndex = 6;
            this.label5.Text = " Case to Inv Qty:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(26, 212);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(183, 23);
            this.label7.TabIndex = 10;
            this.label7.Text = "Inventory to Recipe Qty:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(26, 238);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(183, 23);
            this.label9.TabIndex = 8;
            this.label9.Text = "Recipe Unit:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(26, 281);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(183, 23);
            this.label11.TabIndex = 12;
            this.label11.Text = "Yield:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tYield
            // 
            this.tYield.Location = new System.Drawing.Point(212, 283);
            this.tYield.Name = "tYield";
            this.tYield.Size = new System.Drawing.Size(123, 21);
            this.tYield.TabIndex = 7;
            // 
            // tQtyInventoryToRecipe
            // 
            this.tQtyInventoryToRecipe.Location = new System.Drawing.Point(212, 213);
            this.tQtyInventoryToRecipe.Name = "tQtyInventoryToRecipe";
            this.tQtyInventoryToRecipe.Size = new System.Drawing.Size(165, 21);
            this.tQtyInventoryToRecipe.TabIndex = 5;
            // 
            // tQtyCaseToInventory
            // 
            this.tQtyCaseToInventory.Location = new System.Drawing.Point(212, 146);
            this.tQtyCaseToInventory.Name = "tQtyCaseToInventory";
            this.tQtyCaseToInventory.Size = new System.Drawing.Size(165, 21);
            this.tQtyCaseToInventory.TabIndex = 3;
            // 
            // tUPCCode
            // 
            this.tUPCCode.Location = new System.Drawing.Point(212, 83);
            this.tUPCCode.Name = "tUPCCode";
            this.tUPCCode.Size = new System.Drawing.Size(165, 21);
            this.tUPCCode.TabIndex = 1;
            // 
            // cmbRecipeUnit
            // 
            this.cmbRecipeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecipeUnit.FormattingEnabled = true;
            this.cmbRecipeUnit.Location = new System.Drawing.Point(212, 240);
            this.cmbRecipeUnit.Name = "cmbRecipeUnit";
            this.cmbRecipeUnit.Size = new System.Drawing.Size(165, 20);
            this.cmbRecipeUnit.TabIndex = 6;
            this.cmbRecipeUnit.SelectedIndexChanged += new System.EventHandler(this.cmbRecipeUnit_SelectedIndexChanged);
            // 
            // cmbInventoryUint
            // 
            this.cmbInventoryUint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInventoryUint.FormattingEnabled = true;
            this.cmbInventoryUint.Location = new System.Drawing.Point(212, 173);
            this.cmbInventoryUint.Name = "cmbInventoryUint";
            this.cmbInventoryUint.Size = new System.Drawing.Size(165, 20);
            this.cmbInventoryUint.TabIndex = 4;
            this.cmbInventoryUint.SelectedIndexChanged += new System.EventHandler(this.cmbInventoryUint_SelectedIndexChanged);
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(210, 318);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(165, 38);
            this.btnok.TabIndex = 8;
            this.btnok.Text = "ok";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(336, 283);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 21);
            this.label1.TabIndex = 13;
            this.label1.Text = "%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(26, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(183, 23);
            this.label2.TabIndex = 15;
            this.label2.Text = "Case Unit:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCaseUnit
            // 
            this.cmbCaseUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCaseUnit.FormattingEnabled = true;
            this.cmbCaseUnit.Location = new System.Drawing.Point(212, 110);
            this.cmbCaseUnit.Name = "cmbCaseUnit";
            this.cmbCaseUnit.Size = new System.Drawing.Size(165, 20);
            this.cmbCaseUnit.TabIndex = 16;
            // 
            // FrmUnitConversion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 407);
            this.Controls.Add(this.cmbCaseUnit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.cmbInventoryUint);
            this.Controls.Add(this.cmbRecipeUnit);
            this.Controls.Add(this.tUPCCode);
            this.Controls.Add(this.tQtyCaseToInventory);
            this.Controls.Add(this.tQtyInventoryToRecipe);
            this.Controls.Add(this.tYield);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblUPCCode);
            this.Controls.Add(this.lblMaterialName);
            this.Controls.Add(this.lblMaterial);
            this.Name = "FrmUnitConversion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmUnitConversion";
            this.Load += new System.EventHandler(this.FrmUnitConversion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.Label lblMaterialName;
        private System.Windows.Forms.Label lblUPCCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tYield;
        private System.Windows.Forms.TextBox tQtyInventoryToRecipe;
        private System.Windows.Forms.TextBox tQtyCaseToInventory;
        private System.Windows.Forms.TextBox tUPCCode;
        private System.Windows.Forms.ComboBox cmbRecipeUnit;
        private System.Windows.Forms.ComboBox cmbInventoryUint;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbCaseUnit;
    }
}
