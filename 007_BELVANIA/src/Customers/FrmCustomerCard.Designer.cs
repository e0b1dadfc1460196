namespace BELVANIA.Customers
{
    partial class FrmCustomerCard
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
            this.CardNumberReader = new BELVANIA.CardReader.TextBox_CardReader();
            this.dgvCustomer = new System.Windows.Forms.DataGridView();
            this.ColumnKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.keyboardCashinOut1 = new BELVANIA.KeyboardCashinOut();
            this.btnQuery = new Namtuk.MyCommandButtonNET();
            this.btnClose = new Namtuk.MyCommandButtonNET();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblCardNumber.Location = new System.Drawing.Point(12, 15);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(130, 30);
            this.lblCardNumber.TabIndex = 0;
            this.lblCardNumber.Text = "Card No.:";
            // 
            // CardNumberReader
            // 
            this.CardNumberReader.Location = new System.Drawing.Point(148, 12);
            this.CardNumberReader.Name = "CardNumberReader";
            this.CardNumberReader.Size = new System.Drawing.Size(300, 31);
            this.CardNumberReader.TabIndex = 1;
            this.CardNumberReader.Value = "";
            // 
            // dgvCustomer
            // 
            this.dgvCustomer.AllowUserToAddRows = false;
            this.dgvCustomer.AllowUserToDeleteRows = false;
            this.dgvCustomer.BackgroundColor = System.Drawing.Color.White;
            this.dgvCustomer.ColumnHeadersVisible = false;
            this.dgvCustomer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnKey,
            this.ColumnValue});
            this.dgvCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.dgvCustomer.Location = new System.Drawing.Point(12, 56);
            this.dgvCustomer.Name = "dgvCustomer";
            this.dgvCustomer.ReadOnly = true;
            this.dgvCustomer.RowHeadersVisible = false;
            this.dgvCustomer.RowTemplate.Height = 40;
            this.dgvCustomer.Size = new System.Drawing.Size(436, 208);
            this.dgvCustomer.TabIndex = 2;
            // 
            // ColumnKey
            // 
            this.ColumnKey.Name = "ColumnKey";
            this.ColumnKey.Width = 150;
            // 
            // ColumnValue
            // 
            this.ColumnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnValue.Name = "ColumnValue";
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Location = new System.Drawing.Point(12, 270);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(436, 26);
            this.lblErrMsg.TabIndex = 3;
            // 
            // keyboardCashinOut1
            // 
            this.keyboardCashinOut1.Location = new System.Drawing.Point(466, 12);
            this.keyboardCashinOut1.Name = "keyboardCashinOut1";
            this.keyboardCashinOut1.TabIndex = 4;
            // 
            // btnQuery
            // 
            this.btnQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnQuery.Location = new System.Drawing.Point(466, 264);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(145, 52);
            this.btnQuery.TabIndex = 5;
            this.btnQuery.Text = "Query";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(621, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(145, 52);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmCustomerCard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(780, 330);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.keyboardCashinOut1);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.dgvCustomer);
            this.Controls.Add(this.CardNumberReader);
            this.Controls.Add(this.lblCardNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmCustomerCard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Member Card";
            this.Load += new System.EventHandler(this.FrmCustomerCard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomer)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblCardNumber;
        private BELVANIA.CardReader.TextBox_CardReader CardNumberReader;
        private System.Windows.Forms.DataGridView dgvCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.Label lblErrMsg;
        private BELVANIA.KeyboardCashinOut keyboardCashinOut1;
        private Namtuk.MyCommandButtonNET btnQuery;
        private Namtuk.MyCommandButtonNET btnClose;
    }
}
