namespace BELVANIA.ValnoLor
{
    partial class GiftCardMgt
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
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAddNew = new System.Windows.Forms.Button();
            this.butDetail = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.lblErr = new System.Windows.Forms.Label();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.btnPayOut = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.CardNumberReader = new BELVANIA.CardReader.TextBox_CardReader();
            this.keyboardCashinOut1 = new KeyboardCashinOut();
            this.ColumnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCardNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCardValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.salesamount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFlagActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnExpiryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCardNumber.Location = new System.Drawing.Point(104, 251);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(186, 20);
            this.lblCardNumber.TabIndex = 39;
            this.lblCardNumber.Text = "Card Number";
            this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(809, 284);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 35);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAddNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddNew.Location = new System.Drawing.Point(135, 284);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(100, 35);
            this.btnAddNew.TabIndex = 2;
            this.btnAddNew.Text = "New Card";
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // butDetail
            // 
            this.butDetail.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.butDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butDetail.Location = new System.Drawing.Point(267, 284);
            this.butDetail.Name = "butDetail";
            this.butDetail.Size = new System.Drawing.Size(100, 35);
            this.butDetail.TabIndex = 3;
            this.butDetail.Text = "Detail";
            this.butDetail.UseVisualStyleBackColor = true;
            this.butDetail.Click += new System.EventHandler(this.butDetail_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNo,
            this.ColumnStore,
            this.ColumnCardNumber,
            this.ColumnCardValue,
            this.salesamount,
            this.ColumnBalance,
            this.ColumnDiscount,
            this.ColumnType,
            this.ColumnFlagActive,
            this.ColumnExpiryDate,
            this.ColumnUser,
            this.CreatedDate,
            this.ColumnDesc});
            this.dgv.Location = new System.Drawing.Point(27, 325);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(986, 158);
            this.dgv.TabIndex = 150;
            // 
            // lblErr
            // 
            this.lblErr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErr.Location = new System.Drawing.Point(779, 249);
            this.lblErr.Name = "lblErr";
            this.lblErr.Size = new System.Drawing.Size(235, 20);
            this.lblErr.TabIndex = 151;
            this.lblErr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnTransfer
            // 
            this.btnTransfer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransfer.Location = new System.Drawing.Point(403, 284);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(100, 35);
            this.btnTransfer.TabIndex = 4;
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // btnPayOut
            // 
            this.btnPayOut.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPayOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPayOut.Location = new System.Drawing.Point(924, 74);
            this.btnPayOut.Name = "btnPayOut";
            this.btnPayOut.Size = new System.Drawing.Size(100, 35);
            this.btnPayOut.TabIndex = 152;
            this.btnPayOut.Text = "Pay out";
            this.btnPayOut.UseVisualStyleBackColor = true;
            this.btnPayOut.Visible = false;
            this.btnPayOut.Click += new System.EventHandler(this.btnPayOut_Click);
            // 
            // btndel
            // 
            this.btndel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btndel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btndel.Location = new System.Drawing.Point(675, 284);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(100, 35);
            this.btndel.TabIndex = 153;
            this.btndel.Text = "删除";
            this.btndel.UseVisualStyleBackColor = true;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // CardNumberReader
            // 
            this.CardNumberReader.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CardNumberReader.Location = new System.Drawing.Point(296, 247);
            this.CardNumberReader.Name = "CardNumberReader";
            this.CardNumberReader.Size = new System.Drawing.Size(476, 31);
            this.CardNumberReader.TabIndex = 1;
            this.CardNumberReader.Value = "";
            // 
            // keyboardCashinOut1
            // 
            this.keyboardCashinOut1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.keyboardCashinOut1.Location = new System.Drawing.Point(149, 12);
            this.keyboardCashinOut1.Name = "keyboardCashinOut1";
            this.keyboardCashinOut1.Size = new System.Drawing.Size(733, 234);
            this.keyboardCashinOut1.TabIndex = 46;
            this.keyboardCashinOut1.TabStop = false;
            this.keyboardCashinOut1.TargetControl = null;
            // 
            // ColumnNo
            // 
            this.ColumnNo.HeaderText = "";
            this.ColumnNo.Name = "ColumnNo";
            this.ColumnNo.ReadOnly = true;
            this.ColumnNo.Width = 45;
            // 
            // ColumnStore
            // 
            this.ColumnStore.HeaderText = "Store";
            this.ColumnStore.Name = "ColumnStore";
            this.ColumnStore.ReadOnly = true;
            // 
            // ColumnCardNumber
            // 
            this.ColumnCardNumber.HeaderText = "Card Number";
            this.ColumnCardNumber.Name = "ColumnCardNumber";
            this.ColumnCardNumber.ReadOnly = true;
            this.ColumnCardNumber.Width = 120;
            // 
            // ColumnCardValue
            // 
            this.ColumnCardValue.HeaderText = "Card Value";
            this.ColumnCardValue.Name = "ColumnCardValue";
            this.ColumnCardValue.ReadOnly = true;
            this.ColumnCardValue.Width = 88;
            // 
            // salesamount
            // 
            this.salesamount.HeaderText = "售价";
            this.salesamount.Name = "salesamount";
            this.salesamount.Width = 80;
            // 
            // ColumnBalance
            // 
            this.ColumnBalance.HeaderText = "Balance";
            this.ColumnBalance.Name = "ColumnBalance";
            this.ColumnBalance.ReadOnly = true;
            this.ColumnBalance.Width = 80;
            // 
            // ColumnDiscount
            // 
            this.ColumnDiscount.HeaderText = "Discount";
            this.ColumnDiscount.Name = "ColumnDiscount";
            this.ColumnDiscount.ReadOnly = true;
            this.ColumnDiscount.Width = 80;
            // 
            // ColumnType
            // 
            this.ColumnType.HeaderText = "Type";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            this.ColumnType.Width = 75;
            // 
            // ColumnFlagActive
            // 
            this.ColumnFlagActive.HeaderText = "IsActive";
            this.ColumnFlagActive.Name = "ColumnFlagActive";
            this.ColumnFlagActive.ReadOnly = true;
            this.ColumnFlagActive.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnFlagActive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnFlagActive.Width = 75;
            // 
            // ColumnExpiryDate
            // 
            this.ColumnExpiryDate.HeaderText = "Expiry Date";
            this.ColumnExpiryDate.Name = "ColumnExpiryDate";
            this.ColumnExpiryDate.ReadOnly = true;
            this.ColumnExpiryDate.Width = 110;
            // 
            // ColumnUser
            // 
            this.ColumnUser.HeaderText = "User";
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            this.ColumnUser.Width = 80;
            // 
            // CreatedDate
            // 
            this.CreatedDate.HeaderText = "Created Date";
            this.CreatedDate.Name = "CreatedDate";
            this.CreatedDate.ReadOnly = true;
            this.CreatedDate.Width = 125;
            // 
            // ColumnDesc
            // 
            this.ColumnDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDesc.HeaderText = "Description";
            this.ColumnDesc.Name = "ColumnDesc";
            this.ColumnDesc.ReadOnly = true;
            // 
            // GiftCardMgt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1036, 495);
            this.Controls.Add(this.btndel);
            this.Controls.Add(this.btnPayOut);
            this.Controls.Add(this.CardNumberReader);
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.lblErr);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.butDetail);
            this.Controls.Add(this.btnAddNew);
            this.Controls.Add(this.keyboardCashinOut1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCardNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GiftCardMgt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.GiftCardMgt_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblCardNumber;
        private System.Windows.Forms.Button btnClose;
        private KeyboardCashinOut keyboardCashinOut1;
        private System.Windows.Forms.Button btnAddNew;
        private System.Windows.Forms.Button butDetail;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label lblErr;
        private System.Windows.Forms.Button btnTransfer;
        private BELVANIA.CardReader.TextBox_CardReader CardNumberReader;
        private System.Windows.Forms.Button btnPayOut;
        private System.Windows.Forms.Button btndel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCardNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCardValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn salesamount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnFlagActive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnExpiryDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreatedDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDesc;
    }
}
