namespace BELVANIA
{
    partial class TakeOutUserAddr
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TakeOutUserAddr));
            this.textBox_province = new System.Windows.Forms.TextBox();
            this.lblProv = new System.Windows.Forms.Label();
            this.textBox_LastName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_FirstName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_AreaCode = new System.Windows.Forms.TextBox();
            this.label_phone = new System.Windows.Forms.Label();
            this.BtnClose = new System.Windows.Forms.Button();
            this.LblMsg = new System.Windows.Forms.Label();
            this.textBox_Note = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_Address = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tCity = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Keyboard = new BELVANIA.Reservation.ReservationKeyboard();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_province
            // 
            resources.ApplyResources(this.textBox_province, "textBox_province");
            this.textBox_province.Name = "textBox_province";
            this.textBox_province.Click += new System.EventHandler(this.TextBox_Enter);
            // 
            // lblProv
            // 
            resources.ApplyResources(this.lblProv, "lblProv");
            this.lblProv.Name = "lblProv";
            // 
            // textBox_LastName
            // 
            this.textBox_LastName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.textBox_LastName, "textBox_LastName");
            this.textBox_LastName.Name = "textBox_LastName";
            this.textBox_LastName.Click += new System.EventHandler(this.TextBox_Enter);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_FirstName
            // 
            this.textBox_FirstName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.textBox_FirstName, "textBox_FirstName");
            this.textBox_FirstName.Name = "textBox_FirstName";
            this.textBox_FirstName.Click += new System.EventHandler(this.TextBox_Enter);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_AreaCode
            // 
            resources.ApplyResources(this.textBox_AreaCode, "textBox_AreaCode");
            this.textBox_AreaCode.Name = "textBox_AreaCode";
            this.textBox_AreaCode.Click += new System.EventHandler(this.TextBox_Enter);
            // 
            // label_phone
            // 
            resources.ApplyResources(this.label_phone, "label_phone");
            this.label_phone.Name = "label_phone";
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // LblMsg
            // 
            resources.ApplyResources(this.LblMsg, "LblMsg");
            this.LblMsg.Name = "LblMsg";
            // 
            // textBox_Note
            // 
            resources.ApplyResources(this.textBox_Note, "textBox_Note");
            this.textBox_Note.Name = "textBox_Note";
            this.textBox_Note.Click += new System.EventHandler(this.TextBox_Enter);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBox_Address
            // 
            resources.ApplyResources(this.textBox_Address, "textBox_Address");
            this.textBox_Address.Name = "textBox_Address";
            this.textBox_Address.Click += new System.EventHandler(this.TextBox_Enter);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tCity
            // 
            resources.ApplyResources(this.tCity, "tCity");
            this.tCity.Name = "tCity";
            this.tCity.Click += new System.EventHandler(this.TextBox_Enter);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BtnClose);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.tCity);
            this.panel1.Controls.Add(this.Keyboard);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.LblMsg);
            this.panel1.Controls.Add(this.textBox_Note);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label_phone);
            this.panel1.Controls.Add(this.textBox_Address);
            this.panel1.Controls.Add(this.textBox_AreaCode);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBox_FirstName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBox_LastName);
            this.panel1.Controls.Add(this.lblProv);
            this.panel1.Controls.Add(this.textBox_province);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // Keyboard
            // 
            resources.ApplyResources(this.Keyboard, "Keyboard");
            this.Keyboard.Name = "Keyboard";
            this.Keyboard.TabStop = false;
            this.Keyboard.TargetControl = null;
            // 
            // TakeOutUserAddr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TakeOutUserAddr";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TakeOutUserAddr_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private BELVANIA.Reservation.ReservationKeyboard Keyboard;
        private System.Windows.Forms.TextBox textBox_province;
        private System.Windows.Forms.Label lblProv;
        private System.Windows.Forms.TextBox textBox_LastName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_FirstName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_AreaCode;
        private System.Windows.Forms.Label label_phone;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Label LblMsg;
        private System.Windows.Forms.TextBox textBox_Note;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_Address;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tCity;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel1;
    }
}
