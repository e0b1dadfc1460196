namespace BELVANIA.Forms.TakeOut
{
    partial class FrmCustomMadeClotheManage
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
            this.dgv = new System.Windows.Forms.DataGridView();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.cmbBodyType = new System.Windows.Forms.ComboBox();
            this.cmbMatril = new System.Windows.Forms.ComboBox();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.cmbPickuped = new System.Windows.Forms.ComboBox();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBodyType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaterial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnClotheStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnClotheLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnChestCircumference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFrontCircumference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBackCircumference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnShoulder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSleeveLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLowerHem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPantsStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOutsideLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWaistCircumference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHipCircumference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLegCircumference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMidRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLegOpenging = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFinishTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPickupTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCreatedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCustomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv.ColumnHeadersHeight = 30;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnBodyType,
            this.ColumnMaterial,
            this.ColumnColor,
            this.ColumnClotheStyle,
            this.ColumnClotheLength,
            this.ColumnChestCircumference,
            this.ColumnFrontCircumference,
            this.ColumnBackCircumference,
            this.ColumnShoulder,
            this.ColumnSleeveLength,
            this.ColumnLowerHem,
            this.ColumnPantsStyle,
            this.ColumnOutsideLength,
            this.ColumnWaistCircumference,
            this.ColumnHipCircumference,
            this.ColumnLegCircumference,
            this.ColumnMidRange,
            this.ColumnLegOpenging,
            this.ColumnPrice,
            this.ColumnFinishTime,
            this.ColumnPickupTime,
            this.ColumnCreatedDate,
            this.ColumnCustomer,
            this.ColumnPhone});
            this.dgv.Location = new System.Drawing.Point(12, 39);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 45;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(948, 670);
            this.dgv.TabIndex = 33;
            this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSex.FormattingEnabled = true;
            this.cmbSex.Location = new System.Drawing.Point(12, 18);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new System.Drawing.Size(64, 21);
            this.cmbSex.TabIndex = 34;
            this.cmbSex.SelectedIndexChanged += new System.EventHandler(this.cmbSex_SelectedIndexChanged);
            // 
            // cmbBodyType
            // 
            this.cmbBodyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBodyType.FormattingEnabled = true;
            this.cmbBodyType.Location = new System.Drawing.Point(73, 18);
            this.cmbBodyType.Name = "cmbBodyType";
            this.cmbBodyType.Size = new System.Drawing.Size(60, 21);
            this.cmbBodyType.TabIndex = 35;
            this.cmbBodyType.SelectedIndexChanged += new System.EventHandler(this.cmbBodyType_SelectedIndexChanged);
            // 
            // cmbMatril
            // 
            this.cmbMatril.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMatril.FormattingEnabled = true;
            this.cmbMatril.Location = new System.Drawing.Point(132, 18);
            this.cmbMatril.Name = "cmbMatril";
            this.cmbMatril.Size = new System.Drawing.Size(62, 21);
            this.cmbMatril.TabIndex = 36;
            this.cmbMatril.SelectedIndexChanged += new System.EventHandler(this.cmbMatril_SelectedIndexChanged);
            // 
            // cmbColor
            // 
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Location = new System.Drawing.Point(193, 18);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(62, 21);
            this.cmbColor.TabIndex = 37;
            this.cmbColor.SelectedIndexChanged += new System.EventHandler(this.cmbColor_SelectedIndexChanged);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(862, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(98, 33);
            this.btnEdit.TabIndex = 38;
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrder.Location = new System.Drawing.Point(761, 6);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(98, 33);
            this.btnOrder.TabIndex = 39;
            this.btnOrder.Text = "定做";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // cmbPickuped
            // 
            this.cmbPickuped.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPickuped.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPickuped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPickuped.FormattingEnabled = true;
            this.cmbPickuped.Items.AddRange(new object[] {
            "未领取",
            "已领取"});
            this.cmbPickuped.Location = new System.Drawing.Point(676, 9);
            this.cmbPickuped.Name = "cmbPickuped";
            this.cmbPickuped.Size = new System.Drawing.Size(80, 28);
            this.cmbPickuped.TabIndex = 40;
            this.cmbPickuped.SelectedIndexChanged += new System.EventHandler(this.cmbPickuped_SelectedIndexChanged);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "性别";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 60;
            // 
            // ColumnBodyType
            // 
            this.ColumnBodyType.HeaderText = "体型";
            this.ColumnBodyType.Name = "ColumnBodyType";
            this.ColumnBodyType.Width = 60;
            // 
            // ColumnMaterial
            // 
            this.ColumnMaterial.HeaderText = "布料";
            this.ColumnMaterial.Name = "ColumnMaterial";
            this.ColumnMaterial.Width = 60;
            // 
            // ColumnColor
            // 
            this.ColumnColor.HeaderText = "颜色";
            this.ColumnColor.Name = "ColumnColor";
            this.ColumnColor.Width = 60;
            // 
            // ColumnClotheStyle
            // 
            this.ColumnClotheStyle.HeaderText = "衣服款式";
            this.ColumnClotheStyle.Name = "ColumnClotheStyle";
            this.ColumnClotheStyle.Width = 80;
            // 
            // ColumnClotheLength
            // 
            this.ColumnClotheLength.HeaderText = "衣长";
            this.ColumnClotheLength.Name = "ColumnClotheLength";
            this.ColumnClotheLength.Width = 45;
            // 
            // ColumnChestCircumference
            // 
            this.ColumnChestCircumference.HeaderText = "胸围";
            this.ColumnChestCircumference.Name = "ColumnChestCircumference";
            this.ColumnChestCircumference.Width = 45;
            // 
            // ColumnFrontCircumference
            // 
            this.ColumnFrontCircumference.HeaderText = "前胸";
            this.ColumnFrontCircumference.Name = "ColumnFrontCircumference";
            this.ColumnFrontCircumference.Width = 45;
            // 
            // ColumnBackCircumference
            // 
            this.ColumnBackCircumference.HeaderText = "后背";
            this.ColumnBackCircumference.Name = "ColumnBackCircumference";
            this.ColumnBackCircumference.Width = 45;
            // 
            // ColumnShoulder
            // 
            this.ColumnShoulder.HeaderText = "肩膀";
            this.ColumnShoulder.Name = "ColumnShoulder";
            this.ColumnShoulder.Width = 45;
            // 
            // ColumnSleeveLength
            // 
            this.ColumnSleeveLength.HeaderText = "袖长";
            this.ColumnSleeveLength.Name = "ColumnSleeveLength";
            this.ColumnSleeveLength.Width = 45;
            // 
            // ColumnLowerHem
            // 
            this.ColumnLowerHem.HeaderText = "下摆";
            this.ColumnLowerHem.Name = "ColumnLowerHem";
            this.ColumnLowerHem.Width = 45;
            // 
            // ColumnPantsStyle
            // 
            this.ColumnPantsStyle.HeaderText = "裤款式";
            this.ColumnPantsStyle.Name = "ColumnPantsStyle";
            this.ColumnPantsStyle.Width = 80;
            // 
            // ColumnOutsideLength
            // 
            this.ColumnOutsideLength.HeaderText = "裤长";
            this.ColumnOutsideLength.Name = "ColumnOutsideLength";
            this.ColumnOutsideLength.Width = 45;
            // 
            // ColumnWaistCircumference
            // 
            this.ColumnWaistCircumference.HeaderText = "腰围";
            this.ColumnWaistCircumference.Name = "ColumnWaistCircumference";
            this.ColumnWaistCircumference.Width = 45;
            // 
            // ColumnHipCircumference
            // 
            this.ColumnHipCircumference.HeaderText = "臀围";
            this.ColumnHipCircumference.Name = "ColumnHipCircumference";
            this.ColumnHipCircumference.Width = 45;
            // 
            // ColumnLegCircumference
            // 
            this.ColumnLegCircumference.HeaderText = "腿围";
            this.ColumnLegCircumference.Name = "ColumnLegCircumference";
            this.ColumnLegCircumference.Width = 45;
            // 
            // ColumnMidRange
            // 
            this.ColumnMidRange.HeaderText = "中档";
            this.ColumnMidRange.Name = "ColumnMidRange";
            this.ColumnMidRange.Width = 45;
            // 
            // ColumnLegOpenging
            // 
            this.ColumnLegOpenging.HeaderText = "裤口";
            this.ColumnLegOpenging.Name = "ColumnLegOpenging";
            this.ColumnLegOpenging.Width = 45;
            // 
            // ColumnPrice
            // 
            this.ColumnPrice.HeaderText = "金额";
            this.ColumnPrice.Name = "ColumnPrice";
            this.ColumnPrice.Width = 60;
            // 
            // ColumnFinishTime
            // 
            this.ColumnFinishTime.HeaderText = "交衣时间";
            this.ColumnFinishTime.Name = "ColumnFinishTime";
            this.ColumnFinishTime.Width = 110;
            // 
            // ColumnPickupTime
            // 
            this.ColumnPickupTime.HeaderText = "取衣时间";
            this.ColumnPickupTime.Name = "ColumnPickupTime";
            this.ColumnPickupTime.Width = 110;
            // 
            // ColumnCreatedDate
            // 
            this.ColumnCreatedDate.HeaderText = "创建时间";
            this.ColumnCreatedDate.Name = "ColumnCreatedDate";
            this.ColumnCreatedDate.Width = 110;
            // 
            // ColumnCustomer
            // 
            this.ColumnCustomer.HeaderText = "姓名";
            this.ColumnCustomer.Name = "ColumnCustomer";
            this.ColumnCustomer.ReadOnly = true;
            this.ColumnCustomer.Width = 60;
            // 
            // ColumnPhone
            // 
            this.ColumnPhone.HeaderText = "电话";
            this.ColumnPhone.Name = "ColumnPhone";
            this.ColumnPhone.ReadOnly = true;
            // 
            // FrmCustomMadeClotheManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 721);
            this.Controls.Add(this.cmbPickuped);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.cmbColor);
            this.Controls.Add(this.cmbMatril);
            this.Controls.Add(this.cmbBodyType);
            this.Controls.Add(this.cmbSex);
            this.Controls.Add(this.dgv);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomMadeClotheManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "衣服定做参数";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCustomMadeClotheManage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.ComboBox cmbSex;
        private System.Windows.Forms.ComboBox cmbBodyType;
        private System.Windows.Forms.ComboBox cmbMatril;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.ComboBox cmbPickuped;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBodyType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaterial;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnClotheStyle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnClotheLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChestCircumference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFrontCircumference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBackCircumference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnShoulder;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSleeveLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLowerHem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPantsStyle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOutsideLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWaistCircumference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHipCircumference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLegCircumference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMidRange;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLegOpenging;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFinishTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPickupTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCreatedDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhone;
    }
}
