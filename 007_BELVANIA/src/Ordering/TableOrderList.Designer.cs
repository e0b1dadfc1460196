namespace BELVANIA.QuickMeal
{
    partial class TableOrderList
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlTable = new System.Windows.Forms.Panel();
            this.btnUp = new Namtuk.MyCommandButtonNET();
            this.btnDown = new Namtuk.MyCommandButtonNET();
            this.btnCancel = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(776, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "选择台号";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTable
            // 
            this.pnlTable.Location = new System.Drawing.Point(12, 45);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(780, 460);
            this.pnlTable.TabIndex = 1;
            // 
            // btnUp
            // 
            this.btnUp.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnUp.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Location = new System.Drawing.Point(12, 516);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(96, 52);
            this.btnUp.TabIndex = 2;
            this.btnUp.Text = "∧";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnDown.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Location = new System.Drawing.Point(114, 516);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(96, 52);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "∨";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnCancel.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(666, 516);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 52);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TableOrderList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(804, 580);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.pnlTable);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TableOrderList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TableOrderList";
            this.Load += new System.EventHandler(this.TableOrderList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlTable;
        private Namtuk.MyCommandButtonNET btnUp;
        private Namtuk.MyCommandButtonNET btnDown;
        private Namtuk.MyCommandButtonNET btnCancel;
    }
}
