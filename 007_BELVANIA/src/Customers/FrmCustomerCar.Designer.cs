namespace BELVANIA.Customers
{
    partial class FrmCustomerCar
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
            this.dgv_car = new System.Windows.Forms.DataGridView();
            this.ColumnBrand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCarNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRelation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblBrand = new System.Windows.Forms.Label();
            this.cmbBrand = new System.Windows.Forms.ComboBox();
            this.lblCarNumber = new System.Windows.Forms.Label();
            this.tCarNumber = new System.Windows.Forms.TextBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.tColor = new System.Windows.Forms.TextBox();
            this.lblRelation = new System.Windows.Forms.Label();
            this.cmbRelation = new System.Windows.Forms.ComboBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.tNote = new System.Windows.Forms.TextBox();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.screenKeyboard1 = new BELVANIA.Forms.Controls.ScreenKeyboard();
            this.btnAdd = new Namtuk.MyCommandButtonNET();
            this.btnDel = new Namtuk.MyCommandButtonNET();
            this.btnClose = new Namtuk.MyCommandButtonNET();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_car)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_car
            // 
            this.dgv_car.AllowUserToAddRows = false;
            this.dgv_car.AllowUserToDeleteRows = false;
            this.dgv_car.BackgroundColor = System.Drawing.Color.White;
            this.dgv_car.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_car.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnBrand,
            this.ColumnCarNumber,
            this.ColumnColor,
            this.ColumnRelation,
            this.ColumnNote});
            this.dgv_car.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.dgv_car.Location = new System.Drawing.Point(12, 12);
            this.dgv_car.MultiSelect = false;
            this.dgv_car.Name = "dgv_car";
            this.dgv_car.ReadOnly = true;
            this.dgv_car.RowHeadersVisible = false;
            this.dgv_car.RowTemplate.Height = 36;
            this.dgv_car.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_car.Size = new System.Drawing.Size(640, 210);
            this.dgv_car.TabIndex = 0;
            this.dgv_car.Click += new System.EventHandler(this.dgv_car_Click);
            // 
            // ColumnBrand
            // 
            this.ColumnBrand.HeaderText = "Brand";
            this.ColumnBrand.Name = "ColumnBrand";
            this.ColumnBrand.ReadOnly = true;
            this.ColumnBrand.Width = 130;
            // 
            // ColumnCarNumber
            // 
            this.ColumnCarNumber.HeaderText = "Car No.";
            this.ColumnCarNumber.Name = "ColumnCarNumber";
            this.ColumnCarNumber.ReadOnly = true;
            this.ColumnCarNumber.Width = 130;
            // 
            // ColumnColor
            // 
            this.ColumnColor.HeaderText = "Color";
            this.ColumnColor.Name = "ColumnColor";
            this.ColumnColor.ReadOnly = true;
            this.ColumnColor.Width = 90;
            // 
            // ColumnRelation
            // 
            this.ColumnRelation.HeaderText = "Relation";
            this.ColumnRelation.Name = "ColumnRelation";
            this.ColumnRelation.ReadOnly = true;
            this.ColumnRelation.Width = 100;
            // 
            // ColumnNote
            // 
            this.ColumnNote.HeaderText = "Note";
            this.ColumnNote.Name = "ColumnNote";
            this.ColumnNote.ReadOnly = true;
            this.ColumnNote.Width = 170;
            // 
            // lblBrand
            // 
            this.lblBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblBrand.Location = new System.Drawing.Point(12, 236);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(96, 26);
            this.lblBrand.TabIndex = 1;
            this.lblBrand.Text = "Brand:";
            // 
            // cmbBrand
            // 
            this.cmbBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.cmbBrand.Location = new System.Drawing.Point(110, 232);
            this.cmbBrand.Name = "cmbBrand";
            this.cmbBrand.Size = new System.Drawing.Size(210, 29);
            this.cmbBrand.TabIndex = 2;
            // 
            // lblCarNumber
            // 
            this.lblCarNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblCarNumber.Location = new System.Drawing.Point(330, 236);
            this.lblCarNumber.Name = "lblCarNumber";
            this.lblCarNumber.Size = new System.Drawing.Size(96, 26);
            this.lblCarNumber.TabIndex = 3;
            this.lblCarNumber.Text = "Car No.:";
            // 
            // tCarNumber
            // 
            this.tCarNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.tCarNumber.Location = new System.Drawing.Point(428, 232);
            this.tCarNumber.Name = "tCarNumber";
            this.tCarNumber.Size = new System.Drawing.Size(210, 29);
            this.tCarNumber.TabIndex = 4;
            // 
            // lblColor
            // 
            this.lblColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblColor.Location = new System.Drawing.Point(12, 276);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(96, 26);
            this.lblColor.TabIndex = 5;
            this.lblColor.Text = "Color:";
            // 
            // tColor
            // 
            this.tColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.tColor.Location = new System.Drawing.Point(110, 272);
            this.tColor.Name = "tColor";
            this.tColor.Size = new System.Drawing.Size(210, 29);
            this.tColor.TabIndex = 6;
            // 
            // lblRelation
            // 
            this.lblRelation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblRelation.Location = new System.Drawing.Point(330, 276);
            this.lblRelation.Name = "lblRelation";
            this.lblRelation.Size = new System.Drawing.Size(96, 26);
            this.lblRelation.TabIndex = 7;
            this.lblRelation.Text = "Relation:";
            // 
            // cmbRelation
            // 
            this.cmbRelation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.cmbRelation.Location = new System.Drawing.Point(428, 272);
            this.cmbRelation.Name = "cmbRelation";
            this.cmbRelation.Size = new System.Drawing.Size(210, 29);
            this.cmbRelation.TabIndex = 8;
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblNote.Location = new System.Drawing.Point(12, 316);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(96, 26);
            this.lblNote.TabIndex = 9;
            this.lblNote.Text = "Note:";
            // 
            // tNote
            // 
            this.tNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.tNote.Location = new System.Drawing.Point(110, 312);
            this.tNote.Name = "tNote";
            this.tNote.Size = new System.Drawing.Size(542, 29);
            this.tNote.TabIndex = 10;
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Location = new System.Drawing.Point(12, 350);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(640, 26);
            this.lblErrMsg.TabIndex = 11;
            // 
            // screenKeyboard1
            // 
            this.screenKeyboard1.Location = new System.Drawing.Point(12, 380);
            this.screenKeyboard1.Name = "screenKeyboard1";
            this.screenKeyboard1.TabIndex = 12;
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnAdd.Location = new System.Drawing.Point(582, 380);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 64);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnDel.Location = new System.Drawing.Point(582, 454);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 64);
            this.btnDel.TabIndex = 14;
            this.btnDel.Text = "Delete";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(582, 528);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 64);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmCustomerCar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(664, 610);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.screenKeyboard1);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.tNote);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.cmbRelation);
            this.Controls.Add(this.lblRelation);
            this.Controls.Add(this.tColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.tCarNumber);
            this.Controls.Add(this.lblCarNumber);
            this.Controls.Add(this.cmbBrand);
            this.Controls.Add(this.lblBrand);
            this.Controls.Add(this.dgv_car);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmCustomerCar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cars";
            this.Load += new System.EventHandler(this.FrmCustomerCar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_car)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgv_car;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBrand;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCarNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRelation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNote;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.ComboBox cmbBrand;
        private System.Windows.Forms.Label lblCarNumber;
        private System.Windows.Forms.TextBox tCarNumber;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.TextBox tColor;
        private System.Windows.Forms.Label lblRelation;
        private System.Windows.Forms.ComboBox cmbRelation;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox tNote;
        private System.Windows.Forms.Label lblErrMsg;
        private BELVANIA.Forms.Controls.ScreenKeyboard screenKeyboard1;
        private Namtuk.MyCommandButtonNET btnAdd;
        private Namtuk.MyCommandButtonNET btnDel;
        private Namtuk.MyCommandButtonNET btnClose;
    }
}
