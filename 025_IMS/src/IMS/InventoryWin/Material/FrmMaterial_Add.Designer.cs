using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using IMS.InventoryEntity;
using Utility.Entity;
using IMS.InventoryBusiness;
using BELVANIA;

namespace IMS.InventoryWin.Material
{
    public partial class FrmMaterial_Add
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEditData = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.groupBoxMaterialStatus = new System.Windows.Forms.GroupBox();
            this.radioButtonMaterialInactive = new System.Windows.Forms.RadioButton();
            this.radioButtonMaterialActive = new System.Windows.Forms.RadioButton();
            this.comboBoxMaterialCategory = new System.Windows.Forms.ComboBox();
            this.labelInventoryCategory = new System.Windows.Forms.Label();
            this.textBoxUsageEvaluationPeriod = new System.Windows.Forms.TextBox();
            this.textBoxBaseStockInventory = new System.Windows.Forms.TextBox();
            this.textBoxMaximumStockInventory = new System.Windows.Forms.TextBox();
            this.panelAsetValue = new System.Windows.Forms.Panel();
            this.radioButtonNo = new System.Windows.Forms.RadioButton();
            this.radioButtonYes = new System.Windows.Forms.RadioButton();
            this.comboBoxUnitInStock = new System.Windows.Forms.ComboBox();
            this.comboBoxMaterialType = new System.Windows.Forms.ComboBox();
            this.labelUsageEvaluatePeriod = new System.Windows.Forms.Label();
            this.labelBaseStockInventory = new System.Windows.Forms.Label();
            this.labelMaximumStockInventory = new System.Windows.Forms.Label();
            this.labelMaterialAssetValue = new System.Windows.Forms.Label();
            this.labelUnitInStock = new System.Windows.Forms.Label();
            this.labelMaterialType = new System.Windows.Forms.Label();
            this.textBoxMaterialUnicodeName = new System.Windows.Forms.TextBox();
            this.textBoxMaterialDescription = new System.Windows.Forms.TextBox();
            this.textBoxMaterialEnglishName = new System.Windows.Forms.TextBox();
            this.buttonDataSave = new System.Windows.Forms.Button();
            this.labelMaterialOtherName = new System.Windows.Forms.Label();
            this.labelMaterialDescription = new System.Windows.Forms.Label();
            this.labelMaterialEnglishName = new System.Windows.Forms.Label();
            this.panelEditData.SuspendLayout();
            this.groupBoxMaterialStatus.SuspendLayout();
            this.panelAsetValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEditData
            // 
            this.panelEditData.BackColor = System.Drawing.Color.Gainsboro;
            this.panelEditData.Controls.Add(this.lblStatus);
            this.panelEditData.Controls.Add(this.groupBoxMaterialStatus);
            this.panelEditData.Controls.Add(this.comboBoxMaterialCategory);
            this.panelEditData.Controls.Add(this.labelInventoryCategory);
            this.panelEditData.Controls.Add(this.textBoxUsageEvaluationPeriod);
            this.panelEditData.Controls.Add(this.textBoxBaseStockInventory);
            this.panelEditData.Controls.Add(this.textBoxMaximumStockInventory);
            this.panelEditData.Controls.Add(this.panelAsetValue);
            this.panelEditData.Controls.Add(this.comboBoxUnitInStock);
            this.panelEditData.Controls.Add(this.comboBoxMaterialType);
            this.panelEditData.Controls.Add(this.labelUsageEvaluatePeriod);
            this.panelEditData.Controls.Add(this.labelBaseStockInventory);
            this.panelEditData.Controls.Add(this.labelMaximumStockInventory);
            this.panelEditData.Controls.Add(this.labelMaterialAssetValue);
            this.panelEditData.Controls.Add(this.labelUnitInStock);
            this.panelEditData.Controls.Add(this.labelMaterialType);
            this.panelEditData.Controls.Add(this.textBoxMaterialUnicodeName);
            this.panelEditData.Controls.Add(this.textBoxMaterialDescription);
            this.panelEditData.Controls.Add(this.textBoxMaterialEnglishName);
            this.panelEditData.Controls.Add(this.buttonDataSave);
            this.panelEditData.Controls.Add(this.labelMaterialOtherName);
            this.panelEditData.Controls.Add(this.labelMaterialDescription);
            this.panelEditData.Controls.Add(this.labelMaterialEnglishName);
            this.panelEditData.Location = new System.Drawing.Point(4, 3);
            this.panelEditData.Name = "panelEditData";
            this.panelEditData.Size = new System.Drawing.Size(675, 485);
            this.panelEditData.TabIndex = 5;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(14, 362);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(157, 22);
            this.lblStatus.TabIndex = 23;
            this.lblStatus.Text = "Status：";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStatus.Visible = false;
            // 
            // groupBoxMaterialStatus
            // 
            this.groupBoxMaterialStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxMaterialStatus.Controls.Add(this.radioButtonMaterialInactive);
            this.groupBoxMaterialStatus.Controls.Add(this.radioButtonMaterialActive);
            this.groupBoxMaterialStatus.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxMaterialStatus.Location = new System.Drawing.Point(185, 362);
            this.groupBoxMaterialStatus.Name = "groupBoxMaterialStatus";
            this.groupBoxMaterialStatus.Size = new System.Drawing.Size(183, 51);
            this.groupBoxMaterialStatus.TabIndex = 22;
            this.groupBoxMaterialStatus.TabStop = false;
            this.groupBoxMaterialStatus.Visible = false;
            // 
            // radioButtonMaterialInactive
            // 
            this.radioButtonMaterialInactive.AutoSize = true;
            this.radioButtonMaterialInactive.Location = new System.Drawing.Point(91, 21);
            this.radioButtonMaterialInactive.Name = "radioButtonMaterialInactive";
            this.radioButtonMaterialInactive.Size = new System.Drawing.Size(63, 19);
            this.radioButtonMaterialInactive.TabIndex = 1;
            this.radioButtonMaterialInactive.Text = "Inactive";
            this.radioButtonMaterialInactive.UseVisualStyleBackColor = true;
            // 
            // radioButtonMaterialActive
            // 
            this.radioButtonMaterialActive.AutoSize = true;
            this.radioButtonMaterialActive.Checked = true;
            this.radioButtonMaterialActive.Location = new System.Drawing.Point(11, 22);
            this.radioButtonMaterialActive.Name = "radioButtonMaterialActive";
            this.radioButtonMaterialActive.Size = new System.Drawing.Size(57, 19);
            this.radioButtonMaterialActive.TabIndex = 0;
            this.radioButtonMaterialActive.TabStop = true;
            this.radioButtonMaterialActive.Text = "Active";
            this.radioButtonMaterialActive.UseVisualStyleBackColor = true;
            // 
            // comboBoxMaterialCategory
            // 
            this.comboBoxMaterialCategory.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxMaterialCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterialCategory.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxMaterialCategory.FormattingEnabled = true;
            this.comboBoxMaterialCategory.Location = new System.Drawing.Point(190, 182);
            this.comboBoxMaterialCategory.Name = "comboBoxMaterialCategory";
            this.comboBoxMaterialCategory.Size = new System.Drawing.Size(459, 23);
            this.comboBoxMaterialCategory.TabIndex = 12;
            // 
            // labelInventoryCategory
            // 
            this.labelInventoryCategory.Location = new System.Drawing.Point(14, 177);
            this.labelInventoryCategory.Name = "labelInventoryCategory";
            this.labelInventoryCategory.Size = new System.Drawing.Size(157, 22);
            this.labelInventoryCategory.TabIndex = 2;
            this.labelInventoryCategory.Text = "Category：";
            this.labelInventoryCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxUsageEvaluationPeriod
            // 
            this.textBoxUsageEvaluationPeriod.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxUsageEvaluationPeriod.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUsageEvaluationPeriod.Location = new System.Drawing.Point(597, 332);
            this.textBoxUsageEvaluationPeriod.MaxLength = 3;
            this.textBoxUsageEvaluationPeriod.Name = "textBoxUsageEvaluationPeriod";
            this.textBoxUsageEvaluationPeriod.Size = new System.Drawing.Size(52, 21);
            this.textBoxUsageEvaluationPeriod.TabIndex = 19;
            this.textBoxUsageEvaluationPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxUsageEvaluationPeriod.Visible = false;
            // 
            // textBoxBaseStockInventory
            // 
            this.textBoxBaseStockInventory.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxBaseStockInventory.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBaseStockInventory.Location = new System.Drawing.Point(597, 295);
            this.textBoxBaseStockInventory.MaxLength = 8;
            this.textBoxBaseStockInventory.Name = "textBoxBaseStockInventory";
            this.textBoxBaseStockInventory.Size = new System.Drawing.Size(52, 21);
            this.textBoxBaseStockInventory.TabIndex = 18;
            this.textBoxBaseStockInventory.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxBaseStockInventory.Visible = false;
            // 
            // textBoxMaximumStockInventory
            // 
            this.textBoxMaximumStockInventory.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxMaximumStockInventory.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMaximumStockInventory.Location = new System.Drawing.Point(597, 257);
            this.textBoxMaximumStockInventory.MaxLength = 8;
            this.textBoxMaximumStockInventory.Name = "textBoxMaximumStockInventory";
            this.textBoxMaximumStockInventory.Size = new System.Drawing.Size(52, 21);
            this.textBoxMaximumStockInventory.TabIndex = 17;
            this.textBoxMaximumStockInventory.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMaximumStockInventory.Visible = false;
            // 
            // panelAsetValue
            // 
            this.panelAsetValue.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelAsetValue.Controls.Add(this.radioButtonNo);
            this.panelAsetValue.Controls.Add(this.radioButtonYes);
            this.panelAsetValue.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAsetValue.Location = new System.Drawing.Point(183, 327);
            this.panelAsetValue.Name = "panelAsetValue";
            this.panelAsetValue.Size = new System.Drawing.Size(185, 30);
            this.panelAsetValue.TabIndex = 16;
            this.panelAsetValue.Visible = false;
            // 
            // radioButtonNo
            // 
            this.radioButtonNo.AutoSize = true;
            this.radioButtonNo.Location = new System.Drawing.Point(91, 8);
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.Size = new System.Drawing.Size(40, 19);
            this.radioButtonNo.TabIndex = 1;
            this.radioButtonNo.Text = "No";
            this.radioButtonNo.UseVisualStyleBackColor = true;
            // 
            // radioButtonYes
            // 
            this.radioButtonYes.AutoSize = true;
            this.radioButtonYes.Checked = true;
            this.radioButtonYes.Location = new System.Drawing.Point(11, 8);
            this.radioButtonYes.Name = "radioButtonYes";
            this.radioButtonYes.Size = new System.Drawing.Size(42, 19);
            this.radioButtonYes.TabIndex = 0;
            this.radioButtonYes.TabStop = true;
            this.radioButtonYes.Text = "Yes";
            this.radioButtonYes.UseVisualStyleBackColor = true;
            // 
            // comboBoxUnitInStock
            // 
            this.comboBoxUnitInStock.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxUnitInStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnitInStock.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxUnitInStock.FormattingEnabled = true;
            this.comboBoxUnitInStock.Location = new System.Drawing.Point(183, 295);
            this.comboBoxUnitInStock.Name = "comboBoxUnitInStock";
            this.comboBoxUnitInStock.Size = new System.Drawing.Size(185, 23);
            this.comboBoxUnitInStock.TabIndex = 15;
            this.comboBoxUnitInStock.Visible = false;
            // 
            // comboBoxMaterialType
            // 
            this.comboBoxMaterialType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxMaterialType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterialType.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxMaterialType.FormattingEnabled = true;
            this.comboBoxMaterialType.Location = new System.Drawing.Point(183, 257);
            this.comboBoxMaterialType.Name = "comboBoxMaterialType";
            this.comboBoxMaterialType.Size = new System.Drawing.Size(185, 23);
            this.comboBoxMaterialType.TabIndex = 14;
            this.comboBoxMaterialType.Visible = false;
            // 
            // labelUsageEvaluatePeriod
            // 
            this.labelUsageEvaluatePeriod.Location = new System.Drawing.Point(386, 332);
            this.labelUsageEvaluatePeriod.Name = "labelUsageEvaluatePeriod";
            this.labelUsageEvaluatePeriod.Size = new System.Drawing.Size(196, 22);
            this.labelUsageEvaluatePeriod.TabIndex = 9;
            this.labelUsageEvaluatePeriod.Text = "Usage Evaluation Period(Days)：";
            this.labelUsageEvaluatePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelUsageEvaluatePeriod.Visible = false;
            // 
            // labelBaseStockInventory
            // 
            this.labelBaseStockInventory.Location = new System.Drawing.Point(386, 295);
            this.labelBaseStockInventory.Name = "labelBaseStockInventory";
            this.labelBaseStockInventory.Size = new System.Drawing.Size(196, 22);
            this.labelBaseStockInventory.TabIndex = 8;
            this.labelBaseStockInventory.Text = "Base Stock Inventory：";
            this.labelBaseStockInventory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelBaseStockInventory.Visible = false;
            // 
            // labelMaximumStockInventory
            // 
            this.labelMaximumStockInventory.Location = new System.Drawing.Point(386, 257);
            this.labelMaximumStockInventory.Name = "labelMaximumStockInventory";
            this.labelMaximumStockInventory.Size = new System.Drawing.Size(196, 22);
            this.labelMaximumStockInventory.TabIndex = 7;
            this.labelMaximumStockInventory.Text = "Maximum Stock Inventory：";
            this.labelMaximumStockInventory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelMaximumStockInventory.Visible = false;
            // 
            // labelMaterialAssetValue
            // 
            this.labelMaterialAssetValue.Location = new System.Drawing.Point(14, 332);
            this.labelMaterialAssetValue.Name = "labelMaterialAssetValue";
            this.labelMaterialAssetValue.Size = new System.Drawing.Size(157, 22);
            this.labelMaterialAssetValue.TabIndex = 6;
            this.labelMaterialAssetValue.Text = "Asset Value：";
            this.labelMaterialAssetValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelMaterialAssetValue.Visible = false;
            // 
            // labelUnitInStock
            // 
            this.labelUnitInStock.Location = new System.Drawing.Point(14, 295);
            this.labelUnitInStock.Name = "labelUnitInStock";
            this.labelUnitInStock.Size = new System.Drawing.Size(157, 22);
            this.labelUnitInStock.TabIndex = 5;
            this.labelUnitInStock.Text = "Unit In Stock：";
            this.labelUnitInStock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelUnitInStock.Visible = false;
            // 
            // labelMaterialType
            // 
            this.labelMaterialType.Location = new System.Drawing.Point(14, 257);
            this.labelMaterialType.Name = "labelMaterialType";
            this.labelMaterialType.Size = new System.Drawing.Size(157, 22);
            this.labelMaterialType.TabIndex = 4;
            this.labelMaterialType.Text = "Type：";
            this.labelMaterialType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelMaterialType.Visible = false;
            // 
            // textBoxMaterialUnicodeName
            // 
            this.textBoxMaterialUnicodeName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxMaterialUnicodeName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMaterialUnicodeName.Location = new System.Drawing.Point(187, 213);
            this.textBoxMaterialUnicodeName.MaxLength = 80;
            this.textBoxMaterialUnicodeName.Name = "textBoxMaterialUnicodeName";
            this.textBoxMaterialUnicodeName.Size = new System.Drawing.Size(462, 21);
            this.textBoxMaterialUnicodeName.TabIndex = 13;
            // 
            // textBoxMaterialDescription
            // 
            this.textBoxMaterialDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxMaterialDescription.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMaterialDescription.Location = new System.Drawing.Point(187, 46);
            this.textBoxMaterialDescription.MaxLength = 400;
            this.textBoxMaterialDescription.Multiline = true;
            this.textBoxMaterialDescription.Name = "textBoxMaterialDescription";
            this.textBoxMaterialDescription.Size = new System.Drawing.Size(462, 123);
            this.textBoxMaterialDescription.TabIndex = 11;
            // 
            // textBoxMaterialEnglishName
            // 
            this.textBoxMaterialEnglishName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxMaterialEnglishName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMaterialEnglishName.Location = new System.Drawing.Point(187, 14);
            this.textBoxMaterialEnglishName.MaxLength = 50;
            this.textBoxMaterialEnglishName.Name = "textBoxMaterialEnglishName";
            this.textBoxMaterialEnglishName.Size = new System.Drawing.Size(462, 21);
            this.textBoxMaterialEnglishName.TabIndex = 10;
            // 
            // buttonDataSave
            // 
            this.buttonDataSave.Location = new System.Drawing.Point(301, 438);
            this.buttonDataSave.Name = "buttonDataSave";
            this.buttonDataSave.Size = new System.Drawing.Size(85, 38);
            this.buttonDataSave.TabIndex = 20;
            this.buttonDataSave.Text = "&Save";
            this.buttonDataSave.UseVisualStyleBackColor = true;
            this.buttonDataSave.Click += new System.EventHandler(this.buttonDataSave_Click);
            // 
            // labelMaterialOtherName
            // 
            this.labelMaterialOtherName.Location = new System.Drawing.Point(14, 215);
            this.labelMaterialOtherName.Name = "labelMaterialOtherName";
            this.labelMaterialOtherName.Size = new System.Drawing.Size(157, 22);
            this.labelMaterialOtherName.TabIndex = 3;
            this.labelMaterialOtherName.Text = "Materail Name (Other)：";
            this.labelMaterialOtherName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMaterialDescription
            // 
            this.labelMaterialDescription.Location = new System.Drawing.Point(14, 46);
            this.labelMaterialDescription.Name = "labelMaterialDescription";
            this.labelMaterialDescription.Size = new System.Drawing.Size(157, 22);
            this.labelMaterialDescription.TabIndex = 1;
            this.labelMaterialDescription.Text = "Description：";
            this.labelMaterialDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMaterialEnglishName
            // 
            this.labelMaterialEnglishName.Location = new System.Drawing.Point(0, 15);
            this.labelMaterialEnglishName.Name = "labelMaterialEnglishName";
            this.labelMaterialEnglishName.Size = new System.Drawing.Size(171, 22);
            this.labelMaterialEnglishName.TabIndex = 0;
            this.labelMaterialEnglishName.Text = "Material Name (English)：";
            this.labelMaterialEnglishName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmMaterial_Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 492);
            this.Controls.Add(this.panelEditData);
            this.MaximizeBox = false;
            this.Name = "FrmMaterial_Add";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmMaterial_Add";
            this.Load += new System.EventHandler(this.FrmMaterial_Add_Load);
            this.panelEditData.ResumeLayout(false);
            this.panelEditData.PerformLayout();
            this.groupBoxMaterialStatus.ResumeLayout(false);
            this.groupBoxMaterialStatus.PerformLayout();
            this.panelAsetValue.ResumeLayout(false);
            this.panelAsetValue.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region 宣告控制項
        private Panel panelEditData;
        private Label lblStatus;
        private GroupBox groupBoxMaterialStatus;
        private RadioButton radioButtonMaterialInactive;
        private RadioButton radioButtonMaterialActive;
        private ComboBox comboBoxMaterialCategory;
        private Label labelInventoryCategory;
        private TextBox textBoxUsageEvaluationPeriod;
        private TextBox textBoxBaseStockInventory;
        private TextBox textBoxMaximumStockInventory;
        private Panel panelAsetValue;
        private RadioButton radioButtonNo;
        private RadioButton radioButtonYes;
        private ComboBox comboBoxUnitInStock;
        private ComboBox comboBoxMaterialType;
        private Label labelUsageEvaluatePeriod;
        private Label labelBaseStockInventory;
        private Label labelMaximumStockInventory;
        private Label labelMaterialAssetValue;
        private Label labelUnitInStock;
        private Label labelMaterialType;
        private TextBox textBoxMaterialUnicodeName;
        private TextBox textBoxMaterialDescription;
        private TextBox textBoxMaterialEnglishName;
        private Button buttonDataSave;
        private Label labelMaterialOtherName;
        private Label labelMaterialDescription;
        private Label labelMaterialEnglishName;
        #endregion
    }
}
