namespace BELVANIA.Forms
{
    partial class FrmRefund
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELVANIA.Forms.FrmRefund));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnDebit = new System.Windows.Forms.Button();
            this.btnMaster = new System.Windows.Forms.Button();
            this.btnVisa = new System.Windows.Forms.Button();
            this.btnCash = new System.Windows.Forms.Button();
            this.btnDollar10 = new System.Windows.Forms.Button();
            this.btnDollar20 = new System.Windows.Forms.Button();
            this.btnDollar50 = new System.Windows.Forms.Button();
            this.btnDollar100 = new System.Windows.Forms.Button();
            this.pnlNumPad = new System.Windows.Forms.Panel();
            this.gpRefund = new System.Windows.Forms.GroupBox();
            this.txtRefundAmount = new System.Windows.Forms.TextBox();
            this.txtTaxAmount = new System.Windows.Forms.TextBox();
            this.txtSalesAmount = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.lblOrderDate = new System.Windows.Forms.Label();
            this.lblOrderShortID = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dgvSettlements = new System.Windows.Forms.DataGridView();
            this.SettlementType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tips = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPrintAndSave = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblPaidAmount = new System.Windows.Forms.Label();
            this.lblTotalRefund = new System.Windows.Forms.Label();
            this.btnSaveAndExit = new System.Windows.Forms.Button();
            this.btnAmex = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnGift = new System.Windows.Forms.Button();
            this.btnRefundItem = new System.Windows.Forms.Button();
            this.gpRefund.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettlements)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDebit
            // 
            this.btnDebit.BackColor = System.Drawing.Color.YellowGreen;
            resources.ApplyResources(this.btnDebit, "btnDebit");
            this.btnDebit.Name = "btnDebit";
            this.btnDebit.UseVisualStyleBackColor = false;
            this.btnDebit.Click += new System.EventHandler(this.btnPayButton_Click);
            // 
            // btnMaster
            // 
            this.btnMaster.BackColor = System.Drawing.Color.YellowGreen;
            resources.ApplyResources(this.btnMaster, "btnMaster");
            this.btnMaster.Name = "btnMaster";
            this.btnMaster.UseVisualStyleBackColor = false;
            this.btnMaster.Click += new System.EventHandler(this.btnPayButton_Click);
            // 
            // btnVisa
            // 
            this.btnVisa.BackColor = System.Drawing.Color.YellowGreen;
            resources.ApplyResources(this.btnVisa, "btnVisa");
            this.btnVisa.Name = "btnVisa";
            this.btnVisa.UseVisualStyleBackColor = false;
            this.btnVisa.Click += new System.EventHandler(this.btnPayButton_Click);
            // 
            // btnCash
            // 
            this.btnCash.BackColor = System.Drawing.Color.YellowGreen;
            resources.ApplyResources(this.btnCash, "btnCash");
            this.btnCash.Name = "btnCash";
            this.btnCash.UseVisualStyleBackColor = false;
            this.btnCash.Click += new System.EventHandler(this.btnPayButton_Click);
            // 
            // btnDollar10
            // 
            resources.ApplyResources(this.btnDollar10, "btnDollar10");
            this.btnDollar10.Name = "btnDollar10";
            this.btnDollar10.UseVisualStyleBackColor = true;
            this.btnDollar10.Click += new System.EventHandler(this.btnDollar10_Click);
            // 
            // btnDollar20
            // 
            resources.ApplyResources(this.btnDollar20, "btnDollar20");
            this.btnDollar20.Name = "btnDollar20";
            this.btnDollar20.UseVisualStyleBackColor = true;
            this.btnDollar20.Click += new System.EventHandler(this.btnDollar20_Click);
            // 
            // btnDollar50
            // 
            resources.ApplyResources(this.btnDollar50, "btnDollar50");
            this.btnDollar50.Name = "btnDollar50";
            this.btnDollar50.UseVisualStyleBackColor = true;
            this.btnDollar50.Click += new System.EventHandler(this.btnDollar50_Click);
            // 
            // btnDollar100
            // 
            resources.ApplyResources(this.btnDollar100, "btnDollar100");
            this.btnDollar100.Name = "btnDollar100";
            this.btnDollar100.UseVisualStyleBackColor = true;
            this.btnDollar100.Click += new System.EventHandler(this.btnDollar100_Click);
            // 
            // pnlNumPad
            // 
            resources.ApplyResources(this.pnlNumPad, "pnlNumPad");
            this.pnlNumPad.Name = "pnlNumPad";
            // 
            // gpRefund
            // 
            this.gpRefund.Controls.Add(this.btnRefundItem);
            this.gpRefund.Controls.Add(this.txtRefundAmount);
            this.gpRefund.Controls.Add(this.txtTaxAmount);
            this.gpRefund.Controls.Add(this.txtSalesAmount);
            this.gpRefund.Controls.Add(this.label3);
            this.gpRefund.Controls.Add(this.label2);
            this.gpRefund.Controls.Add(this.label1);
            resources.ApplyResources(this.gpRefund, "gpRefund");
            this.gpRefund.Name = "gpRefund";
            this.gpRefund.TabStop = false;
            // 
            // txtRefundAmount
            // 
            resources.ApplyResources(this.txtRefundAmount, "txtRefundAmount");
            this.txtRefundAmount.Name = "txtRefundAmount";
            this.txtRefundAmount.TextChanged += new System.EventHandler(this.txtRefundAmount_TextChanged);
            // 
            // txtTaxAmount
            // 
            resources.ApplyResources(this.txtTaxAmount, "txtTaxAmount");
            this.txtTaxAmount.Name = "txtTaxAmount";
            this.txtTaxAmount.ReadOnly = true;
            // 
            // txtSalesAmount
            // 
            resources.ApplyResources(this.txtSalesAmount, "txtSalesAmount");
            this.txtSalesAmount.Name = "txtSalesAmount";
            this.txtSalesAmount.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.lblTotalAmount);
            this.groupBox1.Controls.Add(this.lblOrderDate);
            this.groupBox1.Controls.Add(this.lblOrderShortID);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.dgvSettlements);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblTotalAmount
            // 
            resources.ApplyResources(this.lblTotalAmount, "lblTotalAmount");
            this.lblTotalAmount.Name = "lblTotalAmount";
            // 
            // lblOrderDate
            // 
            resources.ApplyResources(this.lblOrderDate, "lblOrderDate");
            this.lblOrderDate.Name = "lblOrderDate";
            // 
            // lblOrderShortID
            // 
            resources.ApplyResources(this.lblOrderShortID, "lblOrderShortID");
            this.lblOrderShortID.Name = "lblOrderShortID";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dgvSettlements
            // 
            this.dgvSettlements.AllowUserToAddRows = false;
            this.dgvSettlements.AllowUserToDeleteRows = false;
            this.dgvSettlements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSettlements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SettlementType,
            this.Amount,
            this.tips});
            resources.ApplyResources(this.dgvSettlements, "dgvSettlements");
            this.dgvSettlements.MultiSelect = false;
            this.dgvSettlements.Name = "dgvSettlements";
            this.dgvSettlements.ReadOnly = true;
            this.dgvSettlements.RowTemplate.Height = 23;
            this.dgvSettlements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // SettlementType
            // 
            this.SettlementType.DataPropertyName = "TypeName";
            this.SettlementType.Frozen = true;
            resources.ApplyResources(this.SettlementType, "SettlementType");
            this.SettlementType.Name = "SettlementType";
            this.SettlementType.ReadOnly = true;
            // 
            // Amount
            // 
            this.Amount.DataPropertyName = "ReceivedAmount";
            dataGridViewCellStyle1.Format = "C2";
            dataGridViewCellStyle1.NullValue = null;
            this.Amount.DefaultCellStyle = dataGridViewCellStyle1;
            this.Amount.Frozen = true;
            resources.ApplyResources(this.Amount, "Amount");
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            // 
            // tips
            // 
            this.tips.DataPropertyName = "ChangeAmount";
            dataGridViewCellStyle2.Format = "C2";
            dataGridViewCellStyle2.NullValue = null;
            this.tips.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.tips, "tips");
            this.tips.Name = "tips";
            this.tips.ReadOnly = true;
            // 
            // btnDown
            // 
            this.btnDown.AllowDrop = true;
            this.btnDown.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowDown;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.AllowDrop = true;
            this.btnUp.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowUp;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnExit
            // 
            this.btnExit.AllowDrop = true;
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPrintAndSave
            // 
            this.btnPrintAndSave.AllowDrop = true;
            this.btnPrintAndSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.btnPrintAndSave, "btnPrintAndSave");
            this.btnPrintAndSave.ForeColor = System.Drawing.Color.Black;
            this.btnPrintAndSave.Name = "btnPrintAndSave";
            this.btnPrintAndSave.UseVisualStyleBackColor = false;
            this.btnPrintAndSave.Click += new System.EventHandler(this.btnPrintAndSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AllowDrop = true;
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblPaidAmount
            // 
            resources.ApplyResources(this.lblPaidAmount, "lblPaidAmount");
            this.lblPaidAmount.Name = "lblPaidAmount";
            // 
            // lblTotalRefund
            // 
            resources.ApplyResources(this.lblTotalRefund, "lblTotalRefund");
            this.lblTotalRefund.Name = "lblTotalRefund";
            // 
            // btnSaveAndExit
            // 
            this.btnSaveAndExit.AllowDrop = true;
            resources.ApplyResources(this.btnSaveAndExit, "btnSaveAndExit");
            this.btnSaveAndExit.ForeColor = System.Drawing.Color.Black;
            this.btnSaveAndExit.Name = "btnSaveAndExit";
            this.btnSaveAndExit.UseVisualStyleBackColor = false;
            this.btnSaveAndExit.Click += new System.EventHandler(this.btnSaveAndExit_Click);
            // 
            // btnAmex
            // 
            this.btnAmex.BackColor = System.Drawing.Color.YellowGreen;
            resources.ApplyResources(this.btnAmex, "btnAmex");
            this.btnAmex.Name = "btnAmex";
            this.btnAmex.UseVisualStyleBackColor = false;
            this.btnAmex.Click += new System.EventHandler(this.btnAmex_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnGift
            // 
            this.btnGift.BackColor = System.Drawing.Color.YellowGreen;
            resources.ApplyResources(this.btnGift, "btnGift");
            this.btnGift.Name = "btnGift";
            this.btnGift.UseVisualStyleBackColor = false;
            this.btnGift.Click += new System.EventHandler(this.btnGift_Click);
            // 
            // btnRefundItem
            // 
            resources.ApplyResources(this.btnRefundItem, "btnRefundItem");
            this.btnRefundItem.Name = "btnRefundItem";
            this.btnRefundItem.UseVisualStyleBackColor = true;
            this.btnRefundItem.Click += new System.EventHandler(this.btnRefundItem_Click);
            // 
            // FrmRefund
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnGift);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnAmex);
            this.Controls.Add(this.btnSaveAndExit);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnPrintAndSave);
            this.Controls.Add(this.lblTotalRefund);
            this.Controls.Add(this.lblPaidAmount);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gpRefund);
            this.Controls.Add(this.btnDebit);
            this.Controls.Add(this.btnMaster);
            this.Controls.Add(this.btnVisa);
            this.Controls.Add(this.btnCash);
            this.Controls.Add(this.btnDollar10);
            this.Controls.Add(this.btnDollar20);
            this.Controls.Add(this.btnDollar50);
            this.Controls.Add(this.btnDollar100);
            this.Controls.Add(this.pnlNumPad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmRefund";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmRefund_Load);
            this.gpRefund.ResumeLayout(false);
            this.gpRefund.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettlements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
