namespace BELVANIA.Forms.GiftCard
{
    partial class FrmDiscount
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
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.cmbNum = new System.Windows.Forms.ComboBox();
            this.labelInDate = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.dgv_rule = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpiryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tSalesAmount = new System.Windows.Forms.TextBox();
            this.labelSalesAmount = new System.Windows.Forms.Label();
            this.tStartCardValue = new System.Windows.Forms.TextBox();
            this.labelStartCardValue = new System.Windows.Forms.Label();
            this.ChkExpiry = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDiscount = new System.Windows.Forms.ComboBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_rule)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbUnit
            // 
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.Font = new System.Drawing.Font("宋体", 10.5F);
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(680, 16);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(57, 22);
            this.cmbUnit.TabIndex = 5;
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.cmbUnit_SelectedIndexChanged);
            // 
            // cmbNum
            // 
            this.cmbNum.Font = new System.Drawing.Font("宋体", 10.5F);
            this.cmbNum.FormattingEnabled = true;
            this.cmbNum.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "12",
            "15",
            "30",
            "50",
            "60",
            "90",
            "100",
            "180",
            "360"});
            this.cmbNum.Location = new System.Drawing.Point(634, 16);
            this.cmbNum.Name = "cmbNum";
            this.cmbNum.Size = new System.Drawing.Size(45, 22);
            this.cmbNum.TabIndex = 4;
            this.cmbNum.Text = "1";
            this.cmbNum.SelectedIndexChanged += new System.EventHandler(this.cmbNum_SelectedIndexChanged);
            // 
            // labelInDate
            // 
            this.labelInDate.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelInDate.Location = new System.Drawing.Point(550, 16);
            this.labelInDate.Name = "labelInDate";
            this.labelInDate.Size = new System.Drawing.Size(80, 22);
            this.labelInDate.TabIndex = 171;
            this.labelInDate.Text = "ExpiryDate";
            this.labelInDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(809, 10);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(65, 35);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(741, 10);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(65, 35);
            this.btnok.TabIndex = 6;
            this.btnok.Text = "OK";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // dgv_rule
            // 
            this.dgv_rule.AllowUserToAddRows = false;
            this.dgv_rule.AllowUserToDeleteRows = false;
            this.dgv_rule.AllowUserToResizeRows = false;
            this.dgv_rule.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_rule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_rule.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.ColumnDiscount,
            this.dataGridViewTextBoxColumn3,
            this.ExpiryDate});
            this.dgv_rule.Location = new System.Drawing.Point(10, 51);
            this.dgv_rule.Name = "dgv_rule";
            this.dgv_rule.RowTemplate.Height = 23;
            this.dgv_rule.Size = new System.Drawing.Size(989, 727);
            this.dgv_rule.TabIndex = 168;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Card Value";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // ColumnDiscount
            // 
            this.ColumnDiscount.HeaderText = "Discount";
            this.ColumnDiscount.Name = "ColumnDiscount";
            this.ColumnDiscount.ReadOnly = true;
            this.ColumnDiscount.Width = 200;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Sales Amount";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // ExpiryDate
            // 
            this.ExpiryDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ExpiryDate.HeaderText = "Expiry Date";
            this.ExpiryDate.Name = "ExpiryDate";
            this.ExpiryDate.ReadOnly = true;
            // 
            // tSalesAmount
            // 
            this.tSalesAmount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tSalesAmount.Location = new System.Drawing.Point(419, 15);
            this.tSalesAmount.Name = "tSalesAmount";
            this.tSalesAmount.Size = new System.Drawing.Size(71, 23);
            this.tSalesAmount.TabIndex = 2;
            this.tSalesAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelSalesAmount
            // 
            this.labelSalesAmount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSalesAmount.Location = new System.Drawing.Point(320, 15);
            this.labelSalesAmount.Name = "labelSalesAmount";
            this.labelSalesAmount.Size = new System.Drawing.Size(93, 22);
            this.labelSalesAmount.TabIndex = 167;
            this.labelSalesAmount.Text = "Sales Amount";
            this.labelSalesAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tStartCardValue
            // 
            this.tStartCardValue.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tStartCardValue.Location = new System.Drawing.Point(108, 13);
            this.tStartCardValue.Name = "tStartCardValue";
            this.tStartCardValue.Size = new System.Drawing.Size(63, 23);
            this.tStartCardValue.TabIndex = 1;
            this.tStartCardValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelStartCardValue
            // 
            this.labelStartCardValue.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelStartCardValue.Location = new System.Drawing.Point(15, 13);
            this.labelStartCardValue.Name = "labelStartCardValue";
            this.labelStartCardValue.Size = new System.Drawing.Size(88, 22);
            this.labelStartCardValue.TabIndex = 165;
            this.labelStartCardValue.Text = "Card Value";
            this.labelStartCardValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ChkExpiry
            // 
            this.ChkExpiry.AutoSize = true;
            this.ChkExpiry.Checked = true;
            this.ChkExpiry.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkExpiry.Location = new System.Drawing.Point(532, 21);
            this.ChkExpiry.Name = "ChkExpiry";
            this.ChkExpiry.Size = new System.Drawing.Size(15, 14);
            this.ChkExpiry.TabIndex = 3;
            this.ChkExpiry.UseVisualStyleBackColor = true;
            this.ChkExpiry.CheckedChanged += new System.EventHandler(this.ChkExpiry_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(176, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 22);
            this.label1.TabIndex = 173;
            this.label1.Text = "Discount";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDiscount
            // 
            this.cmbDiscount.FormattingEnabled = true;
            this.cmbDiscount.Location = new System.Drawing.Point(248, 15);
            this.cmbDiscount.Name = "cmbDiscount";
            this.cmbDiscount.Size = new System.Drawing.Size(65, 21);
            this.cmbDiscount.TabIndex = 174;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(876, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(65, 35);
            this.btnClose.TabIndex = 175;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(949, 10);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(50, 35);
            this.btnDel.TabIndex = 176;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // FrmDiscount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 791);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cmbDiscount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ChkExpiry);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.cmbNum);
            this.Controls.Add(this.labelInDate);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.dgv_rule);
            this.Controls.Add(this.tSalesAmount);
            this.Controls.Add(this.labelSalesAmount);
            this.Controls.Add(this.tStartCardValue);
            this.Controls.Add(this.labelStartCardValue);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDiscount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmDiscountCoupon";
            this.Load += new System.EventHandler(this.FrmDiscountCoupon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_rule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.ComboBox cmbNum;
        private System.Windows.Forms.Label labelInDate;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.DataGridView dgv_rule;
        private System.Windows.Forms.TextBox tSalesAmount;
        private System.Windows.Forms.Label labelSalesAmount;
        private System.Windows.Forms.TextBox tStartCardValue;
        private System.Windows.Forms.Label labelStartCardValue;
        private System.Windows.Forms.CheckBox ChkExpiry;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpiryDate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDel;
    }
}
