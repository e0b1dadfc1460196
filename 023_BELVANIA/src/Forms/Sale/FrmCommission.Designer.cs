namespace BELVANIA.Forms.Sale
{
    partial class FrmCommission
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridView dgv_commission;
        private System.Windows.Forms.GroupBox gbCommission;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.GroupBox gbProductCommission;
        private System.Windows.Forms.DataGridView dgv_product;
        private System.Windows.Forms.ComboBox cmb_Number = new System.Windows.Forms.ComboBox();
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCommission;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValueType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProductCommission;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCommissionValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCommissionTotal;
        private System.Windows.Forms.ComboBox cmbUser;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtFrom;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dgv_commission = new System.Windows.Forms.DataGridView();
            this.ColumnCommission = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValueType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbCommission = new System.Windows.Forms.GroupBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.gbProductCommission = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.cmbUser = new System.Windows.Forms.ComboBox();
            this.btnAll = new System.Windows.Forms.Button();
            this.dgv_product = new System.Windows.Forms.DataGridView();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProductCommission = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCommissionValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCommissionTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_commission)).BeginInit();
            this.gbCommission.SuspendLayout();
            this.gbProductCommission.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_product)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Location = new System.Drawing.Point(225, 653);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(66, 36);
            this.btnDel.TabIndex = 7;
            this.btnDel.Text = "Del";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(82, 653);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(66, 36);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgv_commission
            // 
            this.dgv_commission.AllowUserToAddRows = false;
            this.dgv_commission.AllowUserToDeleteRows = false;
            this.dgv_commission.AllowUserToResizeColumns = false;
            this.dgv_commission.AllowUserToResizeRows = false;
            this.dgv_commission.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgv_commission.BackgroundColor = System.Drawing.Color.White;
            this.dgv_commission.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_commission.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCommission,
            this.ColumnValue,
            this.ColumnValueType});
            this.dgv_commission.Location = new System.Drawing.Point(11, 22);
            this.dgv_commission.MultiSelect = false;
            this.dgv_commission.Name = "dgv_commission";
            this.dgv_commission.RowHeadersVisible = false;
            this.dgv_commission.RowTemplate.Height = 23;
            this.dgv_commission.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_commission.Size = new System.Drawing.Size(280, 625);
            this.dgv_commission.TabIndex = 4;
            this.dgv_commission.SelectionChanged += new System.EventHandler(this.dgv_commission_SelectionChanged);
            // 
            // ColumnCommission
            // 
            this.ColumnCommission.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnCommission.HeaderText = "Name";
            this.ColumnCommission.Name = "ColumnCommission";
            this.ColumnCommission.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.HeaderText = "Value";
            this.ColumnValue.Name = "ColumnValue";
            // 
            // ColumnValueType
            // 
            this.ColumnValueType.HeaderText = "Type";
            this.ColumnValueType.Name = "ColumnValueType";
            this.ColumnValueType.Width = 60;
            // 
            // gbCommission
            // 
            this.gbCommission.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbCommission.Controls.Add(this.btnEdit);
            this.gbCommission.Controls.Add(this.dgv_commission);
            this.gbCommission.Controls.Add(this.btnDel);
            this.gbCommission.Controls.Add(this.btnAdd);
            this.gbCommission.Location = new System.Drawing.Point(12, 9);
            this.gbCommission.Name = "gbCommission";
            this.gbCommission.Size = new System.Drawing.Size(301, 700);
            this.gbCommission.TabIndex = 20;
            this.gbCommission.TabStop = false;
            this.gbCommission.Text = "Commission";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(154, 653);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(66, 36);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // gbProductCommission
            // 
            this.gbProductCommission.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProductCommission.Controls.Add(this.lblTo);
            this.gbProductCommission.Controls.Add(this.dtTo);
            this.gbProductCommission.Controls.Add(this.lblFrom);
            this.gbProductCommission.Controls.Add(this.dtFrom);
            this.gbProductCommission.Controls.Add(this.cmbUser);
            this.gbProductCommission.Controls.Add(this.btnAll);
            this.gbProductCommission.Controls.Add(this.dgv_product);
            this.gbProductCommission.Location = new System.Drawing.Point(327, 9);
            this.gbProductCommission.Name = "gbProductCommission";
            this.gbProductCommission.Size = new System.Drawing.Size(665, 700);
            this.gbProductCommission.TabIndex = 21;
            this.gbProductCommission.TabStop = false;
            this.gbProductCommission.Text = "Product Commission";
            // 
            // lblTo
            // 
            this.lblTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(304, 665);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(19, 13);
            this.lblTo.TabIndex = 13;
            this.lblTo.Text = "到";
            // 
            // dtTo
            // 
            this.dtTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtTo.Location = new System.Drawing.Point(331, 662);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new System.Drawing.Size(137, 20);
            this.dtTo.TabIndex = 12;
            this.dtTo.ValueChanged += new System.EventHandler(this.dtTo_ValueChanged);
            // 
            // lblFrom
            // 
            this.lblFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(137, 665);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(19, 13);
            this.lblFrom.TabIndex = 11;
            this.lblFrom.Text = "从";
            // 
            // dtFrom
            // 
            this.dtFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtFrom.Location = new System.Drawing.Point(160, 662);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new System.Drawing.Size(137, 20);
            this.dtFrom.TabIndex = 10;
            this.dtFrom.ValueChanged += new System.EventHandler(this.dtFrom_ValueChanged);
            // 
            // cmbUser
            // 
            this.cmbUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbUser.FormattingEnabled = true;
            this.cmbUser.Location = new System.Drawing.Point(10, 661);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Size = new System.Drawing.Size(121, 21);
            this.cmbUser.TabIndex = 9;
            this.cmbUser.SelectedIndexChanged += new System.EventHandler(this.cmbUser_SelectedIndexChanged);
            // 
            // btnAll
            // 
            this.btnAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAll.Location = new System.Drawing.Point(593, 653);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(66, 36);
            this.btnAll.TabIndex = 8;
            this.btnAll.Text = "All";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // dgv_product
            // 
            this.dgv_product.AllowUserToAddRows = false;
            this.dgv_product.AllowUserToDeleteRows = false;
            this.dgv_product.AllowUserToResizeColumns = false;
            this.dgv_product.AllowUserToResizeRows = false;
            this.dgv_product.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_product.BackgroundColor = System.Drawing.Color.White;
            this.dgv_product.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_product.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnProduct,
            this.ColumnProductCommission,
            this.ColumnCommissionValue,
            this.ColumnQty,
            this.ColumnAmount,
            this.ColumnCommissionTotal});
            this.dgv_product.Location = new System.Drawing.Point(10, 22);
            this.dgv_product.MultiSelect = false;
            this.dgv_product.Name = "dgv_product";
            this.dgv_product.RowHeadersVisible = false;
            this.dgv_product.RowTemplate.Height = 23;
            this.dgv_product.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_product.Size = new System.Drawing.Size(649, 625);
            this.dgv_product.TabIndex = 4;
            // 
            // ColumnProduct
            // 
            this.ColumnProduct.HeaderText = "Product";
            this.ColumnProduct.Name = "ColumnProduct";
            this.ColumnProduct.ReadOnly = true;
            this.ColumnProduct.Width = 120;
            // 
            // ColumnProductCommission
            // 
            this.ColumnProductCommission.HeaderText = "Commission";
            this.ColumnProductCommission.Name = "ColumnProductCommission";
            this.ColumnProductCommission.ReadOnly = true;
            // 
            // ColumnCommissionValue
            // 
            this.ColumnCommissionValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnCommissionValue.HeaderText = "Commission Value";
            this.ColumnCommissionValue.Name = "ColumnCommissionValue";
            this.ColumnCommissionValue.ReadOnly = true;
            // 
            // ColumnQty
            // 
            this.ColumnQty.HeaderText = "Qty";
            this.ColumnQty.Name = "ColumnQty";
            this.ColumnQty.ReadOnly = true;
            // 
            // ColumnAmount
            // 
            this.ColumnAmount.HeaderText = "Amount";
            this.ColumnAmount.Name = "ColumnAmount";
            this.ColumnAmount.ReadOnly = true;
            // 
            // ColumnCommissionTotal
            // 
            this.ColumnCommissionTotal.HeaderText = "Commission Total";
            this.ColumnCommissionTotal.Name = "ColumnCommissionTotal";
            this.ColumnCommissionTotal.ReadOnly = true;
            this.ColumnCommissionTotal.Width = 120;
            // 
            // FrmCommission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 721);
            this.Controls.Add(this.gbProductCommission);
            this.Controls.Add(this.gbCommission);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCommission";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Commission";
            this.Load += new System.EventHandler(this.FrmCommission_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_commission)).EndInit();
            this.gbCommission.ResumeLayout(false);
            this.gbProductCommission.ResumeLayout(false);
            this.gbProductCommission.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_product)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
