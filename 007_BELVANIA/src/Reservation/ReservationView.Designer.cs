namespace BELVANIA.Reservation
{
    partial class ReservationView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.Validation = new System.Windows.Forms.Button();
            this.ReservationID = new System.Windows.Forms.ComboBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.Confirm = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LastName = new System.Windows.Forms.TextBox();
            this.OrderTime = new System.Windows.Forms.TextBox();
            this.Total = new System.Windows.Forms.TextBox();
            this.Email = new System.Windows.Forms.TextBox();
            this.Phone = new System.Windows.Forms.TextBox();
            this.FirstName = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Status = new System.Windows.Forms.ComboBox();
            this.Confirmation = new System.Windows.Forms.TextBox();
            this.Section = new System.Windows.Forms.TextBox();
            this.ByWindow = new System.Windows.Forms.TextBox();
            this.Way = new System.Windows.Forms.TextBox();
            this.Table = new System.Windows.Forms.TextBox();
            this.DiningTime = new System.Windows.Forms.TextBox();
            this.People = new System.Windows.Forms.TextBox();
            this.LblMsg = new System.Windows.Forms.Label();
            this.Keyboard = new ReservationKeyboard();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label15 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label2.Location = new System.Drawing.Point(199, 24);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(166, 21);
            label2.TabIndex = 31;
            label2.Text = "ReservationID";
            // 
            // label14
            // 
            label14.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label14.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label14.Location = new System.Drawing.Point(25, 194);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(100, 25);
            label14.TabIndex = 59;
            label14.Text = "OrderTime";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            label8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label8.Location = new System.Drawing.Point(25, 159);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(100, 25);
            label8.TabIndex = 57;
            label8.Text = "Total";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label7.Location = new System.Drawing.Point(25, 125);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(100, 25);
            label7.TabIndex = 55;
            label7.Text = "Email";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label4.Location = new System.Drawing.Point(25, 90);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(100, 25);
            label4.TabIndex = 53;
            label4.Text = "Phone";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label5.Location = new System.Drawing.Point(25, 25);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(100, 25);
            label5.TabIndex = 52;
            label5.Text = "First Name";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            label15.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label15.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label15.Location = new System.Drawing.Point(6, 179);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(154, 25);
            label15.TabIndex = 64;
            label15.Text = "Confirmation";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            label13.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label13.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label13.Location = new System.Drawing.Point(60, 153);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(100, 25);
            label13.TabIndex = 62;
            label13.Text = "Section";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            label12.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label12.Location = new System.Drawing.Point(60, 126);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(100, 25);
            label12.TabIndex = 60;
            label12.Text = "By Window";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            label11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label11.Location = new System.Drawing.Point(60, 101);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(100, 25);
            label11.TabIndex = 58;
            label11.Text = "Method";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            label10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label10.Location = new System.Drawing.Point(60, 74);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(100, 25);
            label10.TabIndex = 56;
            label10.Text = "Table";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label9.Location = new System.Drawing.Point(60, 47);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(100, 25);
            label9.TabIndex = 54;
            label9.Text = "Dining Time";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label1.Location = new System.Drawing.Point(60, 21);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 25);
            label1.TabIndex = 52;
            label1.Text = "People";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label3.Location = new System.Drawing.Point(60, 208);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(100, 25);
            label3.TabIndex = 66;
            label3.Text = "Status";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label6.Location = new System.Drawing.Point(25, 59);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(100, 25);
            label6.TabIndex = 61;
            label6.Text = "Last Name";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(648, 289);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(135, 42);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // Validation
            // 
            this.Validation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Validation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Validation.Location = new System.Drawing.Point(104, 289);
            this.Validation.Name = "Validation";
            this.Validation.Size = new System.Drawing.Size(135, 42);
            this.Validation.TabIndex = 7;
            this.Validation.Text = "Validation";
            this.Validation.UseVisualStyleBackColor = true;
            this.Validation.Click += new System.EventHandler(this.Validation_Click);
            // 
            // ReservationID
            // 
            this.ReservationID.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ReservationID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReservationID.FormattingEnabled = true;
            this.ReservationID.Location = new System.Drawing.Point(387, 24);
            this.ReservationID.Name = "ReservationID";
            this.ReservationID.Size = new System.Drawing.Size(282, 24);
            this.ReservationID.TabIndex = 0;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.Location = new System.Drawing.Point(468, 289);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(135, 42);
            this.btnUpdate.TabIndex = 9;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.Update_Click);
            // 
            // Confirm
            // 
            this.Confirm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Confirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Confirm.Location = new System.Drawing.Point(287, 289);
            this.Confirm.Name = "Confirm";
            this.Confirm.Size = new System.Drawing.Size(135, 42);
            this.Confirm.TabIndex = 8;
            this.Confirm.Text = "Confirm";
            this.Confirm.UseVisualStyleBackColor = true;
            this.Confirm.Click += new System.EventHandler(this.Confirm_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(label6);
            this.groupBox1.Controls.Add(this.LastName);
            this.groupBox1.Controls.Add(label14);
            this.groupBox1.Controls.Add(this.OrderTime);
            this.groupBox1.Controls.Add(label8);
            this.groupBox1.Controls.Add(this.Total);
            this.groupBox1.Controls.Add(label7);
            this.groupBox1.Controls.Add(this.Email);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(label5);
            this.groupBox1.Controls.Add(this.Phone);
            this.groupBox1.Controls.Add(this.FirstName);
            this.groupBox1.Location = new System.Drawing.Point(70, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 234);
            this.groupBox1.TabIndex = 60;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Customer Infomation";
            // 
            // LastName
            // 
            this.LastName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.LastName.Location = new System.Drawing.Point(140, 59);
            this.LastName.Name = "LastName";
            this.LastName.ReadOnly = true;
            this.LastName.Size = new System.Drawing.Size(195, 21);
            this.LastName.TabIndex = 60;
            this.LastName.TabStop = false;
            // 
            // OrderTime
            // 
            this.OrderTime.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.OrderTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.OrderTime.Location = new System.Drawing.Point(140, 194);
            this.OrderTime.Name = "OrderTime";
            this.OrderTime.ReadOnly = true;
            this.OrderTime.Size = new System.Drawing.Size(195, 21);
            this.OrderTime.TabIndex = 58;
            this.OrderTime.TabStop = false;
            // 
            // Total
            // 
            this.Total.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.Total.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Total.Location = new System.Drawing.Point(140, 159);
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.Total.Size = new System.Drawing.Size(195, 21);
            this.Total.TabIndex = 56;
            this.Total.TabStop = false;
            // 
            // Email
            // 
            this.Email.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.Email.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Email.Location = new System.Drawing.Point(140, 125);
            this.Email.Name = "Email";
            this.Email.Size = new System.Drawing.Size(195, 21);
            this.Email.TabIndex = 2;
            // 
            // Phone
            // 
            this.Phone.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.Phone.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Phone.Location = new System.Drawing.Point(140, 90);
            this.Phone.Name = "Phone";
            this.Phone.Size = new System.Drawing.Size(195, 21);
            this.Phone.TabIndex = 1;
            this.Phone.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            // 
            // FirstName
            // 
            this.FirstName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.FirstName.Location = new System.Drawing.Point(140, 29);
            this.FirstName.Name = "FirstName";
            this.FirstName.ReadOnly = true;
            this.FirstName.Size = new System.Drawing.Size(195, 21);
            this.FirstName.TabIndex = 50;
            this.FirstName.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox2.Controls.Add(this.Status);
            this.groupBox2.Controls.Add(label3);
            this.groupBox2.Controls.Add(this.Confirmation);
            this.groupBox2.Controls.Add(label15);
            this.groupBox2.Controls.Add(this.Section);
            this.groupBox2.Controls.Add(label13);
            this.groupBox2.Controls.Add(this.ByWindow);
            this.groupBox2.Controls.Add(label12);
            this.groupBox2.Controls.Add(this.Way);
            this.groupBox2.Controls.Add(label11);
            this.groupBox2.Controls.Add(this.Table);
            this.groupBox2.Controls.Add(label10);
            this.groupBox2.Controls.Add(this.DiningTime);
            this.groupBox2.Controls.Add(label9);
            this.groupBox2.Controls.Add(this.People);
            this.groupBox2.Controls.Add(label1);
            this.groupBox2.Location = new System.Drawing.Point(446, 51);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(384, 234);
            this.groupBox2.TabIndex = 61;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Reservation Infomation";
            // 
            // Status
            // 
            this.Status.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status.FormattingEnabled = true;
            this.Status.Location = new System.Drawing.Point(173, 205);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(171, 24);
            this.Status.TabIndex = 6;
            this.Status.SelectedIndexChanged += new System.EventHandler(this.Status_SelectedIndexChanged);
            // 
            // Confirmation
            // 
            this.Confirmation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Confirmation.Location = new System.Drawing.Point(173, 179);
            this.Confirmation.Name = "Confirmation";
            this.Confirmation.ReadOnly = true;
            this.Confirmation.Size = new System.Drawing.Size(171, 21);
            this.Confirmation.TabIndex = 65;
            this.Confirmation.TabStop = false;
            // 
            // Section
            // 
            this.Section.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Section.Location = new System.Drawing.Point(173, 153);
            this.Section.Name = "Section";
            this.Section.ReadOnly = true;
            this.Section.Size = new System.Drawing.Size(171, 21);
            this.Section.TabIndex = 63;
            this.Section.TabStop = false;
            // 
            // ByWindow
            // 
            this.ByWindow.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ByWindow.Location = new System.Drawing.Point(173, 126);
            this.ByWindow.Name = "ByWindow";
            this.ByWindow.ReadOnly = true;
            this.ByWindow.Size = new System.Drawing.Size(171, 21);
            this.ByWindow.TabIndex = 61;
            this.ByWindow.TabStop = false;
            // 
            // Way
            // 
            this.Way.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Way.Location = new System.Drawing.Point(173, 101);
            this.Way.Name = "Way";
            this.Way.ReadOnly = true;
            this.Way.Size = new System.Drawing.Size(171, 21);
            this.Way.TabIndex = 59;
            this.Way.TabStop = false;
            // 
            // Table
            // 
            this.Table.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Table.Location = new System.Drawing.Point(173, 74);
            this.Table.Name = "Table";
            this.Table.Size = new System.Drawing.Size(171, 21);
            this.Table.TabIndex = 5;
            // 
            // DiningTime
            // 
            this.DiningTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.DiningTime.Location = new System.Drawing.Point(173, 47);
            this.DiningTime.Name = "DiningTime";
            this.DiningTime.Size = new System.Drawing.Size(171, 21);
            this.DiningTime.TabIndex = 4;
            // 
            // People
            // 
            this.People.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.People.Location = new System.Drawing.Point(173, 21);
            this.People.Name = "People";
            this.People.Size = new System.Drawing.Size(171, 21);
            this.People.TabIndex = 3;
            // 
            // LblMsg
            // 
            this.LblMsg.AutoSize = true;
            this.LblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMsg.Location = new System.Drawing.Point(282, 570);
            this.LblMsg.Name = "LblMsg";
            this.LblMsg.Size = new System.Drawing.Size(94, 24);
            this.LblMsg.TabIndex = 63;
            this.LblMsg.Text = "message";
            // 
            // Keyboard
            // 
            this.Keyboard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Keyboard.Location = new System.Drawing.Point(81, 333);
            this.Keyboard.Name = "Keyboard";
            this.Keyboard.Size = new System.Drawing.Size(736, 226);
            this.Keyboard.TabIndex = 62;
            this.Keyboard.TabStop = false;
            this.Keyboard.TargetControl = null;
            // 
            // ReservationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(902, 622);
            this.Controls.Add(this.LblMsg);
            this.Controls.Add(this.Keyboard);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Confirm);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.ReservationID);
            this.Controls.Add(label2);
            this.Controls.Add(this.Validation);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReservationView";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ReservationView_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button Validation;
        private System.Windows.Forms.ComboBox ReservationID;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button Confirm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox OrderTime;
        private System.Windows.Forms.TextBox Total;
        private System.Windows.Forms.TextBox Email;
        private System.Windows.Forms.TextBox Phone;
        private System.Windows.Forms.TextBox FirstName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox Confirmation;
        private System.Windows.Forms.TextBox Section;
        private System.Windows.Forms.TextBox ByWindow;
        private System.Windows.Forms.TextBox Way;
        private System.Windows.Forms.TextBox Table;
        private System.Windows.Forms.TextBox DiningTime;
        private System.Windows.Forms.TextBox People;
        private System.Windows.Forms.ComboBox Status;
        private ReservationKeyboard Keyboard;
        private System.Windows.Forms.TextBox LastName;
        private System.Windows.Forms.Label LblMsg;
    }
}
