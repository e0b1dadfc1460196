namespace BELVANIA.Other
{
    partial class FrmCheckOutList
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgv_ordercate = new System.Windows.Forms.DataGridView();
            this.ColumnImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlTableListSummary = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.dgv_orderlist = new System.Windows.Forms.DataGridView();
            this.lblTotalAmount = new System.Windows.Forms.Label();
            this.lblTotalAmountValue = new System.Windows.Forms.Label();
            this.btnCurrentOrders = new System.Windows.Forms.Button();
            this.btnCompletedOrders = new System.Windows.Forms.Button();
            this.ColumnIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOrderTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDinnerTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ordercate)).BeginInit();
            this.pnlTableListSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_orderlist)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_ordercate
            // 
            this.dgv_ordercate.AllowUserToAddRows = false;
            this.dgv_ordercate.AllowUserToDeleteRows = false;
            this.dgv_ordercate.AllowUserToResizeColumns = false;
            this.dgv_ordercate.AllowUserToResizeRows = false;
            this.dgv_ordercate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgv_ordercate.BackgroundColor = System.Drawing.Color.White;
            this.dgv_ordercate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_ordercate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ordercate.ColumnHeadersVisible = false;
            this.dgv_ordercate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnImg,
            this.ColumnName});
            this.dgv_ordercate.Location = new System.Drawing.Point(17, 77);
            this.dgv_ordercate.MultiSelect = false;
            this.dgv_ordercate.Name = "dgv_ordercate";
            this.dgv_ordercate.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgv_ordercate.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_ordercate.RowTemplate.Height = 23;
            this.dgv_ordercate.Size = new System.Drawing.Size(236, 351);
            this.dgv_ordercate.TabIndex = 1;
            // 
            // ColumnImg
            // 
            this.ColumnImg.HeaderText = "img";
            this.ColumnImg.Name = "ColumnImg";
            this.ColumnImg.ReadOnly = true;
            this.ColumnImg.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnImg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnImg.Width = 50;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(884, 13);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(76, 54);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTableListSummary
            // 
            this.pnlTableListSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTableListSummary.BackColor = System.Drawing.Color.Transparent;
            this.pnlTableListSummary.Controls.Add(this.btnDown);
            this.pnlTableListSummary.Controls.Add(this.btnUp);
            this.pnlTableListSummary.Controls.Add(this.dgv_orderlist);
            this.pnlTableListSummary.Location = new System.Drawing.Point(257, 77);
            this.pnlTableListSummary.Name = "pnlTableListSummary";
            this.pnlTableListSummary.Size = new System.Drawing.Size(703, 351);
            this.pnlTableListSummary.TabIndex = 20;
            // 
            // btnDown
            // 
            this.btnDown.AllowDrop = true;
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowDown;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDown.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDown.Location = new System.Drawing.Point(635, 224);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(65, 65);
            this.btnDown.TabIndex = 57;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.AllowDrop = true;
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowUp;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUp.Location = new System.Drawing.Point(635, 59);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(65, 65);
            this.btnUp.TabIndex = 58;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // dgv_orderlist
            // 
            this.dgv_orderlist.AllowUserToAddRows = false;
            this.dgv_orderlist.AllowUserToDeleteRows = false;
            this.dgv_orderlist.AllowUserToResizeColumns = false;
            this.dgv_orderlist.AllowUserToResizeRows = false;
            this.dgv_orderlist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_orderlist.BackgroundColor = System.Drawing.Color.White;
            this.dgv_orderlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_orderlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_orderlist.ColumnHeadersHeight = 40;
            this.dgv_orderlist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_orderlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIcon,
            this.ColumnTable,
            this.ColumnOrder,
            this.ColumnOrderTime,
            this.ColumnDinnerTime,
            this.ColumnAmount,
            this.ColumnStatus});
            this.dgv_orderlist.Location = new System.Drawing.Point(4, 2);
            this.dgv_orderlist.MultiSelect = false;
            this.dgv_orderlist.Name = "dgv_orderlist";
            this.dgv_orderlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_orderlist.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_orderlist.RowHeadersVisible = false;
            this.dgv_orderlist.RowTemplate.Height = 23;
            this.dgv_orderlist.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv_orderlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_orderlist.ShowCellErrors = false;
            this.dgv_orderlist.ShowCellToolTips = false;
            this.dgv_orderlist.ShowEditingIcon = false;
            this.dgv_orderlist.ShowRowErrors = false;
            this.dgv_orderlist.Size = new System.Drawing.Size(627, 345);
            this.dgv_orderlist.TabIndex = 18;
            this.dgv_orderlist.TabStop = false;
            // 
            // lblTotalAmount
            // 
            this.lblTotalAmount.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalAmount.Location = new System.Drawing.Point(605, 48);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new System.Drawing.Size(100, 25);
            this.lblTotalAmount.TabIndex = 21;
            this.lblTotalAmount.Text = "Total:";
            this.lblTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalAmountValue
            // 
            this.lblTotalAmountValue.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalAmountValue.Location = new System.Drawing.Point(701, 48);
            this.lblTotalAmountValue.Name = "lblTotalAmountValue";
            this.lblTotalAmountValue.Size = new System.Drawing.Size(177, 25);
            this.lblTotalAmountValue.TabIndex = 22;
            this.lblTotalAmountValue.Text = "0";
            this.lblTotalAmountValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCurrentOrders
            // 
            this.btnCurrentOrders.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCurrentOrders.Location = new System.Drawing.Point(17, 13);
            this.btnCurrentOrders.Name = "btnCurrentOrders";
            this.btnCurrentOrders.Size = new System.Drawing.Size(120, 54);
            this.btnCurrentOrders.TabIndex = 23;
            this.btnCurrentOrders.Text = "Current Orders";
            this.btnCurrentOrders.UseVisualStyleBackColor = true;
            this.btnCurrentOrders.Click += new System.EventHandler(this.btnCurrentOrders_Click);
            // 
            // btnCompletedOrders
            // 
            this.btnCompletedOrders.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCompletedOrders.Location = new System.Drawing.Point(140, 13);
            this.btnCompletedOrders.Name = "btnCompletedOrders";
            this.btnCompletedOrders.Size = new System.Drawing.Size(120, 54);
            this.btnCompletedOrders.TabIndex = 24;
            this.btnCompletedOrders.Text = "Completed Orders";
            this.btnCompletedOrders.UseVisualStyleBackColor = true;
            this.btnCompletedOrders.Click += new System.EventHandler(this.btnCompletedOrders_Click);
            // 
            // ColumnIcon
            // 
            this.ColumnIcon.HeaderText = "";
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.ReadOnly = true;
            this.ColumnIcon.Width = 30;
            // 
            // ColumnTable
            // 
            this.ColumnTable.HeaderText = "";
            this.ColumnTable.Name = "ColumnTable";
            this.ColumnTable.ReadOnly = true;
            this.ColumnTable.Width = 80;
            // 
            // ColumnOrder
            // 
            this.ColumnOrder.HeaderText = "Order#";
            this.ColumnOrder.Name = "ColumnOrder";
            this.ColumnOrder.ReadOnly = true;
            this.ColumnOrder.Width = 70;
            // 
            // ColumnOrderTime
            // 
            this.ColumnOrderTime.HeaderText = "下单时间";
            this.ColumnOrderTime.Name = "ColumnOrderTime";
            this.ColumnOrderTime.ReadOnly = true;
            // 
            // ColumnDinnerTime
            // 
            dataGridViewCellStyle4.Format = "t";
            dataGridViewCellStyle4.NullValue = null;
            this.ColumnDinnerTime.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnDinnerTime.HeaderText = "Dinning time";
            this.ColumnDinnerTime.Name = "ColumnDinnerTime";
            this.ColumnDinnerTime.ReadOnly = true;
            this.ColumnDinnerTime.Width = 70;
            // 
            // ColumnAmount
            // 
            dataGridViewCellStyle5.Format = "C2";
            dataGridViewCellStyle5.NullValue = "0";
            this.ColumnAmount.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnAmount.HeaderText = "Total amount";
            this.ColumnAmount.Name = "ColumnAmount";
            this.ColumnAmount.ReadOnly = true;
            this.ColumnAmount.Width = 70;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnStatus.HeaderText = "Status";
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            // 
            // FrmCheckOutList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 460);
            this.Controls.Add(this.btnCompletedOrders);
            this.Controls.Add(this.btnCurrentOrders);
            this.Controls.Add(this.lblTotalAmountValue);
            this.Controls.Add(this.lblTotalAmount);
            this.Controls.Add(this.pnlTableListSummary);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgv_ordercate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmCheckOutList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmReceipts";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCheckOutList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ordercate)).EndInit();
            this.pnlTableListSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_orderlist)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_ordercate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlTableListSummary;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.DataGridView dgv_orderlist;
        private System.Windows.Forms.DataGridViewImageColumn ColumnImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.Label lblTotalAmount;
        private System.Windows.Forms.Label lblTotalAmountValue;
        private System.Windows.Forms.Button btnCurrentOrders;
        private System.Windows.Forms.Button btnCompletedOrders;
        private System.Windows.Forms.DataGridViewImageColumn ColumnIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOrderTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDinnerTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
    }
}
