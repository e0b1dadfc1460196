namespace BELVANIA.Forms.Sale
{
    partial class FrmCustomerLevel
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
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.lblLevel = new System.Windows.Forms.Label();
            this.lblLevelName = new System.Windows.Forms.Label();
            this.tLevelName = new System.Windows.Forms.TextBox();
            this.lblMinOrderPoint = new System.Windows.Forms.Label();
            this.tMinOrderPoint = new System.Windows.Forms.TextBox();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.lblMaxOrderPoint = new System.Windows.Forms.Label();
            this.tMaxOrderPoint = new System.Windows.Forms.TextBox();
            this.cmbDiscount = new System.Windows.Forms.ComboBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.cmbBackDis = new System.Windows.Forms.ComboBox();
            this.lblBackDiscount = new System.Windows.Forms.Label();
            this.ColumnLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMinOrderPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaxOrderPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnBackDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(661, 394);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(66, 36);
            this.btnDel.TabIndex = 7;
            this.btnDel.Text = "Del";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(591, 394);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(66, 36);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLevel,
            this.ColumnMsg,
            this.ColumnMinOrderPoint,
            this.ColumnMaxOrderPoint,
            this.ColumnDiscount,
            this.ColumnBackDiscount});
            this.dgv.Location = new System.Drawing.Point(30, 28);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(526, 509);
            this.dgv.TabIndex = 4;
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(599, 56);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(33, 13);
            this.lblLevel.TabIndex = 8;
            this.lblLevel.Text = "Level";
            // 
            // lblLevelName
            // 
            this.lblLevelName.AutoSize = true;
            this.lblLevelName.Location = new System.Drawing.Point(601, 111);
            this.lblLevelName.Name = "lblLevelName";
            this.lblLevelName.Size = new System.Drawing.Size(64, 13);
            this.lblLevelName.TabIndex = 10;
            this.lblLevelName.Text = "Level Name";
            // 
            // tLevelName
            // 
            this.tLevelName.Location = new System.Drawing.Point(601, 135);
            this.tLevelName.Name = "tLevelName";
            this.tLevelName.Size = new System.Drawing.Size(112, 20);
            this.tLevelName.TabIndex = 9;
            this.tLevelName.TextChanged += new System.EventHandler(this.tLevelName_TextChanged);
            // 
            // lblMinOrderPoint
            // 
            this.lblMinOrderPoint.AutoSize = true;
            this.lblMinOrderPoint.Location = new System.Drawing.Point(601, 169);
            this.lblMinOrderPoint.Name = "lblMinOrderPoint";
            this.lblMinOrderPoint.Size = new System.Drawing.Size(74, 13);
            this.lblMinOrderPoint.TabIndex = 12;
            this.lblMinOrderPoint.Text = "MinOrderPoint";
            // 
            // tMinOrderPoint
            // 
            this.tMinOrderPoint.Location = new System.Drawing.Point(601, 193);
            this.tMinOrderPoint.Name = "tMinOrderPoint";
            this.tMinOrderPoint.Size = new System.Drawing.Size(112, 20);
            this.tMinOrderPoint.TabIndex = 11;
            this.tMinOrderPoint.TextChanged += new System.EventHandler(this.tMinOrderPoint_TextChanged);
            // 
            // cmbLevel
            // 
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Location = new System.Drawing.Point(601, 80);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(112, 21);
            this.cmbLevel.TabIndex = 13;
            this.cmbLevel.Text = "0";
            // 
            // lblMaxOrderPoint
            // 
            this.lblMaxOrderPoint.AutoSize = true;
            this.lblMaxOrderPoint.Location = new System.Drawing.Point(600, 227);
            this.lblMaxOrderPoint.Name = "lblMaxOrderPoint";
            this.lblMaxOrderPoint.Size = new System.Drawing.Size(77, 13);
            this.lblMaxOrderPoint.TabIndex = 17;
            this.lblMaxOrderPoint.Text = "MaxOrderPoint";
            // 
            // tMaxOrderPoint
            // 
            this.tMaxOrderPoint.Location = new System.Drawing.Point(600, 250);
            this.tMaxOrderPoint.Name = "tMaxOrderPoint";
            this.tMaxOrderPoint.Size = new System.Drawing.Size(112, 20);
            this.tMaxOrderPoint.TabIndex = 16;
            this.tMaxOrderPoint.TextChanged += new System.EventHandler(this.tIntegral_TextChanged);
            // 
            // cmbDiscount
            // 
            this.cmbDiscount.FormattingEnabled = true;
            this.cmbDiscount.Location = new System.Drawing.Point(603, 304);
            this.cmbDiscount.Name = "cmbDiscount";
            this.cmbDiscount.Size = new System.Drawing.Size(112, 21);
            this.cmbDiscount.TabIndex = 19;
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(601, 280);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(49, 13);
            this.lblDiscount.TabIndex = 18;
            this.lblDiscount.Text = "Discount";
            // 
            // cmbBackDis
            // 
            this.cmbBackDis.FormattingEnabled = true;
            this.cmbBackDis.Location = new System.Drawing.Point(600, 358);
            this.cmbBackDis.Name = "cmbBackDis";
            this.cmbBackDis.Size = new System.Drawing.Size(112, 21);
            this.cmbBackDis.TabIndex = 21;
            // 
            // lblBackDiscount
            // 
            this.lblBackDiscount.AutoSize = true;
            this.lblBackDiscount.Location = new System.Drawing.Point(598, 337);
            this.lblBackDiscount.Name = "lblBackDiscount";
            this.lblBackDiscount.Size = new System.Drawing.Size(31, 13);
            this.lblBackDiscount.TabIndex = 20;
            this.lblBackDiscount.Text = "回扣";
            // 
            // ColumnLevel
            // 
            this.ColumnLevel.HeaderText = "Level";
            this.ColumnLevel.Name = "ColumnLevel";
            this.ColumnLevel.ReadOnly = true;
            this.ColumnLevel.Width = 60;
            // 
            // ColumnMsg
            // 
            this.ColumnMsg.HeaderText = "LevelName";
            this.ColumnMsg.Name = "ColumnMsg";
            this.ColumnMsg.Width = 90;
            // 
            // ColumnMinOrderPoint
            // 
            this.ColumnMinOrderPoint.HeaderText = "MinOrderPoint";
            this.ColumnMinOrderPoint.Name = "ColumnMinOrderPoint";
            // 
            // ColumnMaxOrderPoint
            // 
            this.ColumnMaxOrderPoint.HeaderText = "MaxOrderPoint";
            this.ColumnMaxOrderPoint.Name = "ColumnMaxOrderPoint";
            // 
            // ColumnDiscount
            // 
            this.ColumnDiscount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDiscount.HeaderText = "Discount";
            this.ColumnDiscount.Name = "ColumnDiscount";
            this.ColumnDiscount.ReadOnly = true;
            // 
            // ColumnBackDiscount
            // 
            this.ColumnBackDiscount.HeaderText = "回扣";
            this.ColumnBackDiscount.Name = "ColumnBackDiscount";
            this.ColumnBackDiscount.ReadOnly = true;
            this.ColumnBackDiscount.Width = 80;
            // 
            // FrmCustomerLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.cmbBackDis);
            this.Controls.Add(this.lblBackDiscount);
            this.Controls.Add(this.cmbDiscount);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.lblMaxOrderPoint);
            this.Controls.Add(this.tMaxOrderPoint);
            this.Controls.Add(this.cmbLevel);
            this.Controls.Add(this.lblMinOrderPoint);
            this.Controls.Add(this.tMinOrderPoint);
            this.Controls.Add(this.lblLevelName);
            this.Controls.Add(this.tLevelName);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgv);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomerLevel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmCustomerLevel";
            this.Load += new System.EventHandler(this.FrmCustomerLevel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.Label lblLevelName;
        private System.Windows.Forms.TextBox tLevelName;
        private System.Windows.Forms.Label lblMinOrderPoint;
        private System.Windows.Forms.TextBox tMinOrderPoint;
        private System.Windows.Forms.ComboBox cmbLevel;
        private System.Windows.Forms.Label lblMaxOrderPoint;
        private System.Windows.Forms.TextBox tMaxOrderPoint;
        private System.Windows.Forms.ComboBox cmbDiscount;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.ComboBox cmbBackDis;
        private System.Windows.Forms.Label lblBackDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMsg;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMinOrderPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaxOrderPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBackDiscount;
    }
}
