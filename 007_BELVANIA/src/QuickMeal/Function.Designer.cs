namespace BELVANIA.QuickMeal
{
    partial class Function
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
            this.btnMoveTable = new Namtuk.MyCommandButtonNET();
            this.btnMergeTable = new Namtuk.MyCommandButtonNET();
            this.btnSplitBill = new Namtuk.MyCommandButtonNET();
            this.btnMoveItem = new Namtuk.MyCommandButtonNET();
            this.btnLanguage = new Namtuk.MyCommandButtonNET();
            this.btnCancel = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // btnMoveTable
            // 
            this.btnMoveTable.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnMoveTable.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnMoveTable.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMoveTable.Location = new System.Drawing.Point(12, 12);
            this.btnMoveTable.Name = "btnMoveTable";
            this.btnMoveTable.Size = new System.Drawing.Size(160, 70);
            this.btnMoveTable.TabIndex = 0;
            this.btnMoveTable.Tag = "MoveTable";
            this.btnMoveTable.Text = "转台";
            this.btnMoveTable.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnMergeTable
            // 
            this.btnMergeTable.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnMergeTable.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnMergeTable.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMergeTable.Location = new System.Drawing.Point(178, 12);
            this.btnMergeTable.Name = "btnMergeTable";
            this.btnMergeTable.Size = new System.Drawing.Size(160, 70);
            this.btnMergeTable.TabIndex = 1;
            this.btnMergeTable.Tag = "MergeTable";
            this.btnMergeTable.Text = "并台";
            this.btnMergeTable.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnSplitBill
            // 
            this.btnSplitBill.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnSplitBill.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnSplitBill.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSplitBill.Location = new System.Drawing.Point(12, 88);
            this.btnSplitBill.Name = "btnSplitBill";
            this.btnSplitBill.Size = new System.Drawing.Size(160, 70);
            this.btnSplitBill.TabIndex = 2;
            this.btnSplitBill.Tag = "SplitBill";
            this.btnSplitBill.Text = "分单";
            this.btnSplitBill.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnMoveItem
            // 
            this.btnMoveItem.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnMoveItem.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnMoveItem.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMoveItem.Location = new System.Drawing.Point(178, 88);
            this.btnMoveItem.Name = "btnMoveItem";
            this.btnMoveItem.Size = new System.Drawing.Size(160, 70);
            this.btnMoveItem.TabIndex = 3;
            this.btnMoveItem.Tag = "MoveItem";
            this.btnMoveItem.Text = "转菜";
            this.btnMoveItem.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnLanguage.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnLanguage.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLanguage.Location = new System.Drawing.Point(12, 164);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Size = new System.Drawing.Size(160, 70);
            this.btnLanguage.TabIndex = 4;
            this.btnLanguage.Tag = "Language";
            this.btnLanguage.Text = "语言";
            this.btnLanguage.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnCancel.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(178, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(160, 70);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Function
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(350, 246);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.btnMoveItem);
            this.Controls.Add(this.btnSplitBill);
            this.Controls.Add(this.btnMergeTable);
            this.Controls.Add(this.btnMoveTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Function";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Function";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Namtuk.MyCommandButtonNET btnMoveTable;
        private Namtuk.MyCommandButtonNET btnMergeTable;
        private Namtuk.MyCommandButtonNET btnSplitBill;
        private Namtuk.MyCommandButtonNET btnMoveItem;
        private Namtuk.MyCommandButtonNET btnLanguage;
        private Namtuk.MyCommandButtonNET btnCancel;
    }
}
