namespace BELVANIA.GiftCard
{
    partial class FrmRecharge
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
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRecharge = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.LblCardValueTitle = new System.Windows.Forms.Label();
            this.LblCardValue = new System.Windows.Forms.Label();
            this.lblSalesAmountTitle = new System.Windows.Forms.Label();
            this.lblSalesAmount = new System.Windows.Forms.Label();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.lblExpiryDateTitle = new System.Windows.Forms.Label();
            this.btnItem = new System.Windows.Forms.Button();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCardNum = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardNumber.Location = new System.Drawing.Point(201, 53);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(269, 39);
            this.lblCardNumber.TabIndex = 39;
            this.lblCardNumber.Text = "Card Number";
            this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(869, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(119, 57);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRecharge
            // 
            this.btnRecharge.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRecharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecharge.Location = new System.Drawing.Point(518, 310);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(198, 55);
            this.btnRecharge.TabIndex = 5;
            this.btnRecharge.Text = "Recharge";
            this.btnRecharge.UseVisualStyleBackColor = true;
            this.btnRecharge.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblError
            // 
            this.lblError.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(120, 532);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(733, 22);
            this.lblError.TabIndex = 56;
            this.lblError.Text = "error";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblCardValueTitle
            // 
            this.LblCardValueTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.LblCardValueTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblCardValueTitle.Location = new System.Drawing.Point(197, 109);
            this.LblCardValueTitle.Name = "LblCardValueTitle";
            this.LblCardValueTitle.Size = new System.Drawing.Size(273, 38);
            this.LblCardValueTitle.TabIndex = 57;
            this.LblCardValueTitle.Text = "Card Value";
            this.LblCardValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LblCardValue
            // 
            this.LblCardValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.LblCardValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblCardValue.Location = new System.Drawing.Point(490, 104);
            this.LblCardValue.Name = "LblCardValue";
            this.LblCardValue.Size = new System.Drawing.Size(236, 50);
            this.LblCardValue.TabIndex = 58;
            this.LblCardValue.Text = "Card Value";
            this.LblCardValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalesAmountTitle
            // 
            this.lblSalesAmountTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSalesAmountTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesAmountTitle.Location = new System.Drawing.Point(190, 165);
            this.lblSalesAmountTitle.Name = "lblSalesAmountTitle";
            this.lblSalesAmountTitle.Size = new System.Drawing.Size(280, 38);
            this.lblSalesAmountTitle.TabIndex = 59;
            this.lblSalesAmountTitle.Text = "Sales Amount";
            this.lblSalesAmountTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSalesAmount
            // 
            this.lblSalesAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSalesAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesAmount.Location = new System.Drawing.Point(490, 157);
            this.lblSalesAmount.Name = "lblSalesAmount";
            this.lblSalesAmount.Size = new System.Drawing.Size(256, 51);
            this.lblSalesAmount.TabIndex = 60;
            this.lblSalesAmount.Text = "SalesAmount";
            this.lblSalesAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblExpiryDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiryDate.Location = new System.Drawing.Point(490, 217);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(279, 50);
            this.lblExpiryDate.TabIndex = 62;
            this.lblExpiryDate.Text = "SalesAmount";
            this.lblExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExpiryDateTitle
            // 
            this.lblExpiryDateTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblExpiryDateTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiryDateTitle.Location = new System.Drawing.Point(183, 220);
            this.lblExpiryDateTitle.Name = "lblExpiryDateTitle";
            this.lblExpiryDateTitle.Size = new System.Drawing.Size(287, 40);
            this.lblExpiryDateTitle.TabIndex = 61;
            this.lblExpiryDateTitle.Text = "ExpiryDate";
            this.lblExpiryDateTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnItem
            // 
            this.btnItem.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItem.Location = new System.Drawing.Point(256, 311);
            this.btnItem.Name = "btnItem";
            this.btnItem.Size = new System.Drawing.Size(203, 55);
            this.btnItem.TabIndex = 65;
            this.btnItem.Text = "Item";
            this.btnItem.UseVisualStyleBackColor = true;
            this.btnItem.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AllowUserToResizeColumns = false;
            this.dgvItems.AllowUserToResizeRows = false;
            this.dgvItems.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dgvItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.ColumnHeadersVisible = false;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.dgvItems.EnableHeadersVisualStyles = false;
            this.dgvItems.Location = new System.Drawing.Point(256, 373);
            this.dgvItems.MultiSelect = false;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 23;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(460, 136);
            this.dgvItems.TabIndex = 66;
            this.dgvItems.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Key";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // lblCardNum
            // 
            this.lblCardNum.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCardNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardNum.Location = new System.Drawing.Point(491, 48);
            this.lblCardNum.Name = "lblCardNum";
            this.lblCardNum.Size = new System.Drawing.Size(255, 52);
            this.lblCardNum.TabIndex = 67;
            this.lblCardNum.Text = "Card Value";
            this.lblCardNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmRecharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(1000, 678);
            this.Controls.Add(this.lblCardNum);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.btnItem);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.lblExpiryDateTitle);
            this.Controls.Add(this.lblSalesAmount);
            this.Controls.Add(this.lblSalesAmountTitle);
            this.Controls.Add(this.LblCardValue);
            this.Controls.Add(this.LblCardValueTitle);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCardNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmRecharge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.CashInCashOut_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRecharge;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label LblCardValueTitle;
        private System.Windows.Forms.Label LblCardValue;
        private System.Windows.Forms.Label lblSalesAmountTitle;
        private System.Windows.Forms.Label lblSalesAmount;
        private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.Label lblExpiryDateTitle;
        private System.Windows.Forms.Button btnItem;
        private System.Windows.Forms.DataGridView dgvItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Label lblCardNum;
    }
}
