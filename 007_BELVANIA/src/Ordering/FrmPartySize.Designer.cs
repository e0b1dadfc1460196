namespace BELVANIA.Forms
{
    partial class FrmPartySize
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
            this.lblCaption = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btn7 = new Namtuk.MyCommandButtonNET();
            this.btn8 = new Namtuk.MyCommandButtonNET();
            this.btn9 = new Namtuk.MyCommandButtonNET();
            this.btn4 = new Namtuk.MyCommandButtonNET();
            this.btn5 = new Namtuk.MyCommandButtonNET();
            this.btn6 = new Namtuk.MyCommandButtonNET();
            this.btn1 = new Namtuk.MyCommandButtonNET();
            this.btn2 = new Namtuk.MyCommandButtonNET();
            this.btn3 = new Namtuk.MyCommandButtonNET();
            this.btnClear = new Namtuk.MyCommandButtonNET();
            this.btn0 = new Namtuk.MyCommandButtonNET();
            this.btnBack = new Namtuk.MyCommandButtonNET();
            this.btnOK = new Namtuk.MyCommandButtonNET();
            this.btnCancel = new Namtuk.MyCommandButtonNET();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(276, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(12, 44);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(110, 36);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNumber
            // 
            this.txtNumber.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNumber.Location = new System.Drawing.Point(128, 44);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(160, 36);
            this.txtNumber.TabIndex = 2;
            this.txtNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumber.ReadOnly = true;
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErrMsg.Location = new System.Drawing.Point(12, 84);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(276, 20);
            this.lblErrMsg.TabIndex = 3;
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Text = "";
            this.lblErrMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn7
            // 
            this.btn7.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn7.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.Location = new System.Drawing.Point(12, 110);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(88, 60);
            this.btn7.TabIndex = 4;
            this.btn7.Text = "7";
            this.btn7.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn8
            // 
            this.btn8.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn8.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.Location = new System.Drawing.Point(106, 110);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(88, 60);
            this.btn8.TabIndex = 5;
            this.btn8.Text = "8";
            this.btn8.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn9
            // 
            this.btn9.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn9.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.Location = new System.Drawing.Point(200, 110);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(88, 60);
            this.btn9.TabIndex = 6;
            this.btn9.Text = "9";
            this.btn9.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn4
            // 
            this.btn4.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn4.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.Location = new System.Drawing.Point(12, 176);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(88, 60);
            this.btn4.TabIndex = 7;
            this.btn4.Text = "4";
            this.btn4.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn5
            // 
            this.btn5.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn5.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.Location = new System.Drawing.Point(106, 176);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(88, 60);
            this.btn5.TabIndex = 8;
            this.btn5.Text = "5";
            this.btn5.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn6
            // 
            this.btn6.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn6.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.Location = new System.Drawing.Point(200, 176);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(88, 60);
            this.btn6.TabIndex = 9;
            this.btn6.Text = "6";
            this.btn6.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn1
            // 
            this.btn1.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn1.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Location = new System.Drawing.Point(12, 242);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(88, 60);
            this.btn1.TabIndex = 10;
            this.btn1.Text = "1";
            this.btn1.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn2
            // 
            this.btn2.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn2.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.Location = new System.Drawing.Point(106, 242);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(88, 60);
            this.btn2.TabIndex = 11;
            this.btn2.Text = "2";
            this.btn2.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btn3
            // 
            this.btn3.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn3.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.Location = new System.Drawing.Point(200, 242);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(88, 60);
            this.btn3.TabIndex = 12;
            this.btn3.Text = "3";
            this.btn3.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btnClear
            // 
            this.btnClear.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnClear.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnClear.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.Location = new System.Drawing.Point(12, 308);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(88, 60);
            this.btnClear.TabIndex = 13;
            this.btnClear.Text = "C";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btn0
            // 
            this.btn0.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btn0.BackColor = System.Drawing.Color.DarkKhaki;
            this.btn0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.Location = new System.Drawing.Point(106, 308);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(88, 60);
            this.btn0.TabIndex = 14;
            this.btn0.Text = "0";
            this.btn0.Click += new System.EventHandler(this.numButton_Click);
            // 
            // btnBack
            // 
            this.btnBack.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnBack.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnBack.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.Location = new System.Drawing.Point(200, 308);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(88, 60);
            this.btnBack.TabIndex = 15;
            this.btnBack.Text = "←";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnOK
            // 
            this.btnOK.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnOK.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnOK.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(12, 378);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(135, 56);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.ecWindows2000;
            this.btnCancel.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(153, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(135, 56);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPartySize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(300, 446);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn7);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPartySize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPartySize";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.Label lblErrMsg;
        private Namtuk.MyCommandButtonNET btn7;
        private Namtuk.MyCommandButtonNET btn8;
        private Namtuk.MyCommandButtonNET btn9;
        private Namtuk.MyCommandButtonNET btn4;
        private Namtuk.MyCommandButtonNET btn5;
        private Namtuk.MyCommandButtonNET btn6;
        private Namtuk.MyCommandButtonNET btn1;
        private Namtuk.MyCommandButtonNET btn2;
        private Namtuk.MyCommandButtonNET btn3;
        private Namtuk.MyCommandButtonNET btnClear;
        private Namtuk.MyCommandButtonNET btn0;
        private Namtuk.MyCommandButtonNET btnBack;
        private Namtuk.MyCommandButtonNET btnOK;
        private Namtuk.MyCommandButtonNET btnCancel;
    }
}
