namespace BELVANIA.Scheduler
{
    partial class frmScheduler
    {
        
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
           
            this.dgv = new System.Windows.Forms.DataGridView();
            this.EmplyeeNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StoreCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGet = new System.Windows.Forms.Button();
            this.lblFromTime = new System.Windows.Forms.Label();
            this.dateTimePicker_fromdate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_todate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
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
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EmplyeeNumber,
            this.FirstName,
            this.LastName,
            this.StoreCode,
            this.Status});
            this.dgv.Location = new System.Drawing.Point(12, 54);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.Size = new System.Drawing.Size(822, 313);
            this.dgv.TabIndex = 0;
            // 
            // EmplyeeNumber
            // 
            this.EmplyeeNumber.HeaderText = "Emplyee Number";
            this.EmplyeeNumber.Name = "EmplyeeNumber";
            this.EmplyeeNumber.ReadOnly = true;
            this.EmplyeeNumber.Width = 150;
            // 
            // FirstName
            // 
            this.FirstName.HeaderText = "First Name";
            this.FirstName.Name = "FirstName";
            this.FirstName.ReadOnly = true;
            // 
            // LastName
            // 
            this.LastName.HeaderText = "Last Name";
            this.LastName.Name = "LastName";
            this.LastName.ReadOnly = true;
            // 
            // StoreCode
            // 
            this.StoreCode.HeaderText = "StoreCode";
            this.StoreCode.Name = "StoreCode";
            this.StoreCode.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(655, 12);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(86, 31);
            this.btnGet.TabIndex = 2;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // lblFromTime
            // 
            this.lblFromTime.Location = new System.Drawing.Point(13, 16);
            this.lblFromTime.Name = "lblFromTime";
            this.lblFromTime.Size = new System.Drawing.Size(100, 23);
            this.lblFromTime.TabIndex = 4;
            this.lblFromTime.Text = "From Date :";
            this.lblFromTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePicker_fromdate
            // 
            this.dateTimePicker_fromdate.Location = new System.Drawing.Point(119, 18);
            this.dateTimePicker_fromdate.Name = "dateTimePicker_fromdate";
            this.dateTimePicker_fromdate.Size = new System.Drawing.Size(202, 21);
            this.dateTimePicker_fromdate.TabIndex = 5;
            // 
            // dateTimePicker_todate
            // 
            this.dateTimePicker_todate.Location = new System.Drawing.Point(439, 18);
            this.dateTimePicker_todate.Name = "dateTimePicker_todate";
            this.dateTimePicker_todate.Size = new System.Drawing.Size(185, 21);
            this.dateTimePicker_todate.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(327, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 21);
            this.label1.TabIndex = 6;
            this.label1.Text = "To Date :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(747, 12);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(86, 31);
            this.btnUpdate.TabIndex = 8;
            this.btnUpdate.Text = "Sync user";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // frmScheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 372);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.dateTimePicker_todate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePicker_fromdate);
            this.Controls.Add(this.lblFromTime);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.dgv);
            this.Name = "frmScheduler";
            this.Text = "frmScheduler";
            this.Load += new System.EventHandler(this.frmScheduler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        
        private System.ComponentModel.IContainer components = null;
    }
}
