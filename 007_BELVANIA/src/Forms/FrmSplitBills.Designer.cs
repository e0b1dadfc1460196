namespace BELVANIA.Forms
{
    partial class FrmSplitBills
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
            this.lblOrder = new System.Windows.Forms.Label();
            this.pnlBills = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCheckout = new System.Windows.Forms.Button();
            this.btnPrintAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnPageProduct = new System.Windows.Forms.Button();
            this.btnPageBill = new System.Windows.Forms.Button();
            this.btnSplitOrder = new System.Windows.Forms.Button();
            this.btnSplitItem = new System.Windows.Forms.Button();
            this.btnSplitEvenly = new System.Windows.Forms.Button();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrder.Location = new System.Drawing.Point(12, 12);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(72, 16);
            this.lblOrder.TabIndex = 1;
            this.lblOrder.Text = "OrderInfo";
            // 
            // pnlBills
            // 
            this.pnlBills.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBills.BackColor = System.Drawing.Color.LightCyan;
            this.pnlBills.Location = new System.Drawing.Point(12, 42);
            this.pnlBills.Name = "pnlBills";
            this.pnlBills.Size = new System.Drawing.Size(909, 432);
            this.pnlBills.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Location = new System.Drawing.Point(559, 481);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 46);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCheckout
            // 
            this.btnCheckout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheckout.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheckout.Location = new System.Drawing.Point(741, 481);
            this.btnCheckout.Name = "btnCheckout";
            this.btnCheckout.Size = new System.Drawing.Size(90, 46);
            this.btnCheckout.TabIndex = 4;
            this.btnCheckout.Text = "Check-Out";
            this.btnCheckout.UseVisualStyleBackColor = true;
            this.btnCheckout.Click += new System.EventHandler(this.btnCheckout_Click);
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintAll.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintAll.Location = new System.Drawing.Point(650, 481);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(90, 46);
            this.btnPrintAll.TabIndex = 5;
            this.btnPrintAll.Text = "Print All";
            this.btnPrintAll.UseVisualStyleBackColor = true;
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(832, 481);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 46);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(193, 481);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 46);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnPageProduct
            // 
            this.btnPageProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPageProduct.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPageProduct.Location = new System.Drawing.Point(12, 481);
            this.btnPageProduct.Name = "btnPageProduct";
            this.btnPageProduct.Size = new System.Drawing.Size(90, 46);
            this.btnPageProduct.TabIndex = 9;
            this.btnPageProduct.Text = "v";
            this.btnPageProduct.UseVisualStyleBackColor = true;
            this.btnPageProduct.Click += new System.EventHandler(this.btnPageProduct_Click);
            // 
            // btnPageBill
            // 
            this.btnPageBill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPageBill.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageBill.Location = new System.Drawing.Point(103, 481);
            this.btnPageBill.Name = "btnPageBill";
            this.btnPageBill.Size = new System.Drawing.Size(90, 46);
            this.btnPageBill.TabIndex = 8;
            this.btnPageBill.Text = ">";
            this.btnPageBill.UseVisualStyleBackColor = true;
            this.btnPageBill.Click += new System.EventHandler(this.btnPageBill_Click);
            // 
            // btnSplitOrder
            // 
            this.btnSplitOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSplitOrder.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSplitOrder.Location = new System.Drawing.Point(377, 481);
            this.btnSplitOrder.Name = "btnSplitOrder";
            this.btnSplitOrder.Size = new System.Drawing.Size(90, 46);
            this.btnSplitOrder.TabIndex = 10;
            this.btnSplitOrder.Text = "Split Order";
            this.btnSplitOrder.UseVisualStyleBackColor = true;
            this.btnSplitOrder.Click += new System.EventHandler(this.btnSplitOrder_Click);
            // 
            // btnSplitItem
            // 
            this.btnSplitItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSplitItem.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSplitItem.Location = new System.Drawing.Point(468, 481);
            this.btnSplitItem.Name = "btnSplitItem";
            this.btnSplitItem.Size = new System.Drawing.Size(90, 46);
            this.btnSplitItem.TabIndex = 11;
            this.btnSplitItem.Text = "Split Item";
            this.btnSplitItem.UseVisualStyleBackColor = true;
            this.btnSplitItem.Click += new System.EventHandler(this.btnSplitItem_Click);
            // 
            // btnSplitEvenly
            // 
            this.btnSplitEvenly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSplitEvenly.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSplitEvenly.Location = new System.Drawing.Point(285, 481);
            this.btnSplitEvenly.Name = "btnSplitEvenly";
            this.btnSplitEvenly.Size = new System.Drawing.Size(90, 46);
            this.btnSplitEvenly.TabIndex = 12;
            this.btnSplitEvenly.Text = "Split Evenly";
            this.btnSplitEvenly.UseVisualStyleBackColor = true;
            this.btnSplitEvenly.Click += new System.EventHandler(this.btnSplitEvenly_Click);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Controls.Add(this.pbStatus);
            this.pnlStatus.Location = new System.Drawing.Point(220, 145);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(520, 218);
            this.pnlStatus.TabIndex = 13;
            this.pnlStatus.Visible = false;
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(55, 143);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(413, 32);
            this.pbStatus.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatus.Location = new System.Drawing.Point(53, 82);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(415, 34);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmSplitBills
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 543);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.btnSplitEvenly);
            this.Controls.Add(this.btnSplitItem);
            this.Controls.Add(this.btnSplitOrder);
            this.Controls.Add(this.btnPageProduct);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnPageBill);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrintAll);
            this.Controls.Add(this.btnCheckout);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.pnlBills);
            this.Controls.Add(this.lblOrder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSplitBills";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSplitBills";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSplitBills_Load);
            this.pnlStatus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.Panel pnlBills;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCheckout;
        private System.Windows.Forms.Button btnPrintAll;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnPageProduct;
        private System.Windows.Forms.Button btnPageBill;
        private System.Windows.Forms.Button btnSplitOrder;
        private System.Windows.Forms.Button btnSplitItem;
        private System.Windows.Forms.Button btnSplitEvenly;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.Label lblStatus;
    }
}
