namespace BELVANIA.Customers
{
    partial class FrmCustomerList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomerList));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.dataGridViewGuest = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnPay = new System.Windows.Forms.Button();
            this.btnGiftCard = new System.Windows.Forms.Button();
            this.btnExpense = new System.Windows.Forms.Button();
            this.btnPoints = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnCustExpense = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.picRuning = new System.Windows.Forms.PictureBox();
            this.lblWx = new System.Windows.Forms.Label();
            this.fromKeyBoard1 = new BELVANIA.Forms.FromKeyBoard();
            this.ColumnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCardNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OnAccountLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OnAccountAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBirthDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGuest)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRuning)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlContent.Controls.Add(this.dataGridViewGuest);
            this.pnlContent.Name = "pnlContent";
            // 
            // dataGridViewGuest
            // 
            this.dataGridViewGuest.AllowUserToAddRows = false;
            this.dataGridViewGuest.AllowUserToDeleteRows = false;
            this.dataGridViewGuest.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewGuest, "dataGridViewGuest");
            this.dataGridViewGuest.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewGuest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGuest.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNo,
            this.ColumnCardNumber,
            this.ColumnName,
            this.ColumnStore,
            this.ColumnLevel,
            this.ColumnPoints,
            this.phone,
            this.OnAccountLimit,
            this.OnAccountAmount,
            this.ColumnBirthDay,
            this.ColumnDate});
            this.dataGridViewGuest.Name = "dataGridViewGuest";
            this.dataGridViewGuest.RowHeadersVisible = false;
            this.dataGridViewGuest.RowTemplate.Height = 23;
            this.dataGridViewGuest.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewGuest.ShowCellErrors = false;
            this.dataGridViewGuest.ShowCellToolTips = false;
            this.dataGridViewGuest.ShowEditingIcon = false;
            this.dataGridViewGuest.ShowRowErrors = false;
            this.dataGridViewGuest.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDetail
            // 
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.FlatAppearance.BorderSize = 0;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.FlatAppearance.BorderSize = 0;
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnPay
            // 
            resources.ApplyResources(this.btnPay, "btnPay");
            this.btnPay.FlatAppearance.BorderSize = 0;
            this.btnPay.Name = "btnPay";
            this.btnPay.UseVisualStyleBackColor = true;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnGiftCard
            // 
            resources.ApplyResources(this.btnGiftCard, "btnGiftCard");
            this.btnGiftCard.FlatAppearance.BorderSize = 0;
            this.btnGiftCard.Name = "btnGiftCard";
            this.btnGiftCard.UseVisualStyleBackColor = true;
            this.btnGiftCard.Click += new System.EventHandler(this.btnGiftCard_Click);
            // 
            // btnExpense
            // 
            resources.ApplyResources(this.btnExpense, "btnExpense");
            this.btnExpense.FlatAppearance.BorderSize = 0;
            this.btnExpense.Name = "btnExpense";
            this.btnExpense.UseVisualStyleBackColor = true;
            this.btnExpense.Click += new System.EventHandler(this.btnExpense_Click);
            // 
            // btnPoints
            // 
            resources.ApplyResources(this.btnPoints, "btnPoints");
            this.btnPoints.FlatAppearance.BorderSize = 0;
            this.btnPoints.Name = "btnPoints";
            this.btnPoints.UseVisualStyleBackColor = true;
            this.btnPoints.Click += new System.EventHandler(this.btnPoints_Click);
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.FlatAppearance.BorderSize = 0;
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnCustExpense
            // 
            resources.ApplyResources(this.btnCustExpense, "btnCustExpense");
            this.btnCustExpense.FlatAppearance.BorderSize = 0;
            this.btnCustExpense.Name = "btnCustExpense";
            this.btnCustExpense.UseVisualStyleBackColor = true;
            this.btnCustExpense.Click += new System.EventHandler(this.btnCustExpense_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.fromKeyBoard1);
            this.panel1.Name = "panel1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.FlatAppearance.BorderSize = 0;
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // picRuning
            // 
            resources.ApplyResources(this.picRuning, "picRuning");
            this.picRuning.Name = "picRuning";
            this.picRuning.TabStop = false;
            // 
            // lblWx
            // 
            resources.ApplyResources(this.lblWx, "lblWx");
            this.lblWx.Name = "lblWx";
            // 
            // fromKeyBoard1
            // 
            this.fromKeyBoard1.BackColor = System.Drawing.Color.Black;
            this.fromKeyBoard1.ForeColor = System.Drawing.Color.White;
            this.fromKeyBoard1.KeySource = "";
            this.fromKeyBoard1.KeyValue = "";
            resources.ApplyResources(this.fromKeyBoard1, "fromKeyBoard1");
            this.fromKeyBoard1.Name = "fromKeyBoard1";
            // 
            // ColumnNo
            // 
            resources.ApplyResources(this.ColumnNo, "ColumnNo");
            this.ColumnNo.Name = "ColumnNo";
            this.ColumnNo.ReadOnly = true;
            // 
            // ColumnCardNumber
            // 
            resources.ApplyResources(this.ColumnCardNumber, "ColumnCardNumber");
            this.ColumnCardNumber.Name = "ColumnCardNumber";
            this.ColumnCardNumber.ReadOnly = true;
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumnStore
            // 
            resources.ApplyResources(this.ColumnStore, "ColumnStore");
            this.ColumnStore.Name = "ColumnStore";
            this.ColumnStore.ReadOnly = true;
            // 
            // ColumnLevel
            // 
            resources.ApplyResources(this.ColumnLevel, "ColumnLevel");
            this.ColumnLevel.Name = "ColumnLevel";
            // 
            // ColumnPoints
            // 
            resources.ApplyResources(this.ColumnPoints, "ColumnPoints");
            this.ColumnPoints.Name = "ColumnPoints";
            // 
            // phone
            // 
            this.phone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.phone, "phone");
            this.phone.Name = "phone";
            this.phone.ReadOnly = true;
            // 
            // OnAccountLimit
            // 
            resources.ApplyResources(this.OnAccountLimit, "OnAccountLimit");
            this.OnAccountLimit.Name = "OnAccountLimit";
            this.OnAccountLimit.ReadOnly = true;
            // 
            // OnAccountAmount
            // 
            resources.ApplyResources(this.OnAccountAmount, "OnAccountAmount");
            this.OnAccountAmount.Name = "OnAccountAmount";
            this.OnAccountAmount.ReadOnly = true;
            // 
            // ColumnBirthDay
            // 
            resources.ApplyResources(this.ColumnBirthDay, "ColumnBirthDay");
            this.ColumnBirthDay.Name = "ColumnBirthDay";
            this.ColumnBirthDay.ReadOnly = true;
            // 
            // ColumnDate
            // 
            resources.ApplyResources(this.ColumnDate, "ColumnDate");
            this.ColumnDate.Name = "ColumnDate";
            this.ColumnDate.ReadOnly = true;
            // 
            // FrmCustomerList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.lblWx);
            this.Controls.Add(this.picRuning);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCustExpense);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnPoints);
            this.Controls.Add(this.btnExpense);
            this.Controls.Add(this.btnGiftCard);
            this.Controls.Add(this.btnPay);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmCustomerList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCustomerList_Load);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGuest)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRuning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridViewGuest;
        private System.Windows.Forms.Button btnDetail;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnPay;
        private System.Windows.Forms.Button btnGiftCard;
        private System.Windows.Forms.Button btnExpense;
        private System.Windows.Forms.Button btnPoints;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnCustExpense;
        private System.Windows.Forms.Panel panel1;
        private BELVANIA.Forms.FromKeyBoard fromKeyBoard1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.PictureBox picRuning;
        private System.Windows.Forms.Label lblWx;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCardNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPoints;
        private System.Windows.Forms.DataGridViewTextBoxColumn phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn OnAccountLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn OnAccountAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBirthDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDate;
    }
}
