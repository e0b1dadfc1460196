namespace BELVANIA.Customers
{
    partial class FrmCustomerDetail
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomerDetail));
            this.tNote = new System.Windows.Forms.TextBox();
            this.LblMsg = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tEmail = new System.Windows.Forms.TextBox();
            this.labelParent = new System.Windows.Forms.Label();
            this.tIDCard = new System.Windows.Forms.TextBox();
            this.lblIDCard = new System.Windows.Forms.Label();
            this.tFirstName = new System.Windows.Forms.TextBox();
            this.lblCustomerName = new System.Windows.Forms.Label();
            this.tPhone = new System.Windows.Forms.TextBox();
            this.label_phone = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkFlagCalcBackDiscount = new System.Windows.Forms.CheckBox();
            this.picWxGetting = new System.Windows.Forms.PictureBox();
            this.picWx = new System.Windows.Forms.PictureBox();
            this.Sex_Women = new System.Windows.Forms.RadioButton();
            this.Sex_Men = new System.Windows.Forms.RadioButton();
            this.dateBirthday = new System.Windows.Forms.DateTimePicker();
            this.CardReaderNumber = new BELVANIA.CardReader.TextBox_CardReader();
            this.label21 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tCity = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tProv = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tAddr = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblPoints = new System.Windows.Forms.Label();
            this.tPoints = new System.Windows.Forms.TextBox();
            this.cmbLevel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tLimit = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnCar = new System.Windows.Forms.Button();
            this.btnPreference = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fromKeyBoard1 = new BELVANIA.Forms.FromKeyBoard();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWxGetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWx)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tNote
            // 
            this.tNote.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tNote.Location = new System.Drawing.Point(30, 190);
            this.tNote.Multiline = true;
            this.tNote.Name = "tNote";
            this.tNote.Size = new System.Drawing.Size(169, 109);
            this.tNote.TabIndex = 19;
            // 
            // LblMsg
            // 
            this.LblMsg.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.LblMsg.AutoSize = true;
            this.LblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMsg.Location = new System.Drawing.Point(469, 369);
            this.LblMsg.Name = "LblMsg";
            this.LblMsg.Size = new System.Drawing.Size(71, 16);
            this.LblMsg.TabIndex = 93;
            this.LblMsg.Text = "message";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(472, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(172, 42);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(760, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 42);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // tEmail
            // 
            this.tEmail.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tEmail.Location = new System.Drawing.Point(350, 43);
            this.tEmail.Name = "tEmail";
            this.tEmail.Size = new System.Drawing.Size(270, 26);
            this.tEmail.TabIndex = 12;
            // 
            // labelParent
            // 
            this.labelParent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelParent.AutoSize = true;
            this.labelParent.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelParent.Location = new System.Drawing.Point(331, 22);
            this.labelParent.Name = "labelParent";
            this.labelParent.Size = new System.Drawing.Size(126, 16);
            this.labelParent.TabIndex = 89;
            this.labelParent.Text = "推荐人手机号：";
            // 
            // tIDCard
            // 
            this.tIDCard.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tIDCard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tIDCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tIDCard.Location = new System.Drawing.Point(50, 143);
            this.tIDCard.Name = "tIDCard";
            this.tIDCard.Size = new System.Drawing.Size(270, 26);
            this.tIDCard.TabIndex = 5;
            // 
            // lblIDCard
            // 
            this.lblIDCard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblIDCard.AutoSize = true;
            this.lblIDCard.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIDCard.Location = new System.Drawing.Point(32, 124);
            this.lblIDCard.Name = "lblIDCard";
            this.lblIDCard.Size = new System.Drawing.Size(70, 16);
            this.lblIDCard.TabIndex = 88;
            this.lblIDCard.Text = "ID Card";
            // 
            // tFirstName
            // 
            this.tFirstName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tFirstName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tFirstName.Location = new System.Drawing.Point(50, 43);
            this.tFirstName.Name = "tFirstName";
            this.tFirstName.Size = new System.Drawing.Size(116, 26);
            this.tFirstName.TabIndex = 0;
            // 
            // lblCustomerName
            // 
            this.lblCustomerName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCustomerName.AutoSize = true;
            this.lblCustomerName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCustomerName.Location = new System.Drawing.Point(32, 18);
            this.lblCustomerName.Name = "lblCustomerName";
            this.lblCustomerName.Size = new System.Drawing.Size(52, 16);
            this.lblCustomerName.TabIndex = 87;
            this.lblCustomerName.Text = "Name ";
            // 
            // tPhone
            // 
            this.tPhone.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tPhone.Location = new System.Drawing.Point(50, 94);
            this.tPhone.MinimumSize = new System.Drawing.Size(45, 25);
            this.tPhone.Name = "tPhone";
            this.tPhone.Size = new System.Drawing.Size(270, 26);
            this.tPhone.TabIndex = 1;
            this.tPhone.TextChanged += new System.EventHandler(this.textBox_AreaCode_TextChanged);
            // 
            // label_phone
            // 
            this.label_phone.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label_phone.AutoSize = true;
            this.label_phone.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_phone.Location = new System.Drawing.Point(32, 73);
            this.label_phone.Name = "label_phone";
            this.label_phone.Size = new System.Drawing.Size(70, 16);
            this.label_phone.TabIndex = 82;
            this.label_phone.Text = "Phone #";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.chkFlagCalcBackDiscount);
            this.groupBox1.Controls.Add(this.picWxGetting);
            this.groupBox1.Controls.Add(this.picWx);
            this.groupBox1.Controls.Add(this.Sex_Women);
            this.groupBox1.Controls.Add(this.Sex_Men);
            this.groupBox1.Controls.Add(this.dateBirthday);
            this.groupBox1.Controls.Add(this.CardReaderNumber);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.tEmail);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label_phone);
            this.groupBox1.Controls.Add(this.tCity);
            this.groupBox1.Controls.Add(this.tPhone);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.lblCustomerName);
            this.groupBox1.Controls.Add(this.tProv);
            this.groupBox1.Controls.Add(this.tFirstName);
            this.groupBox1.Controls.Add(this.lblIDCard);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tIDCard);
            this.groupBox1.Controls.Add(this.labelParent);
            this.groupBox1.Controls.Add(this.tAddr);
            this.groupBox1.Location = new System.Drawing.Point(12, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(632, 306);
            this.groupBox1.TabIndex = 98;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Information";
            // 
            // chkFlagCalcBackDiscount
            // 
            this.chkFlagCalcBackDiscount.AutoSize = true;
            this.chkFlagCalcBackDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFlagCalcBackDiscount.Location = new System.Drawing.Point(350, 234);
            this.chkFlagCalcBackDiscount.Name = "chkFlagCalcBackDiscount";
            this.chkFlagCalcBackDiscount.Size = new System.Drawing.Size(96, 24);
            this.chkFlagCalcBackDiscount.TabIndex = 121;
            this.chkFlagCalcBackDiscount.Text = "计算回扣";
            this.chkFlagCalcBackDiscount.UseVisualStyleBackColor = true;
            // 
            // picWxGetting
            // 
            this.picWxGetting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picWxGetting.BackgroundImage")));
            this.picWxGetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picWxGetting.Location = new System.Drawing.Point(266, 32);
            this.picWxGetting.Name = "picWxGetting";
            this.picWxGetting.Size = new System.Drawing.Size(26, 22);
            this.picWxGetting.TabIndex = 120;
            this.picWxGetting.TabStop = false;
            // 
            // picWx
            // 
            this.picWx.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picWx.BackgroundImage")));
            this.picWx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picWx.Location = new System.Drawing.Point(266, 31);
            this.picWx.Name = "picWx";
            this.picWx.Size = new System.Drawing.Size(54, 47);
            this.picWx.TabIndex = 119;
            this.picWx.TabStop = false;
            this.picWx.DoubleClick += new System.EventHandler(this.picWx_DoubleClick);
            // 
            // Sex_Women
            // 
            this.Sex_Women.AutoSize = true;
            this.Sex_Women.Location = new System.Drawing.Point(220, 47);
            this.Sex_Women.Name = "Sex_Women";
            this.Sex_Women.Size = new System.Drawing.Size(35, 16);
            this.Sex_Women.TabIndex = 118;
            this.Sex_Women.TabStop = true;
            this.Sex_Women.Text = "女";
            this.Sex_Women.UseVisualStyleBackColor = true;
            this.Sex_Women.CheckedChanged += new System.EventHandler(this.Sex_Women_CheckedChanged);
            // 
            // Sex_Men
            // 
            this.Sex_Men.AutoSize = true;
            this.Sex_Men.Location = new System.Drawing.Point(175, 47);
            this.Sex_Men.Name = "Sex_Men";
            this.Sex_Men.Size = new System.Drawing.Size(35, 16);
            this.Sex_Men.TabIndex = 117;
            this.Sex_Men.TabStop = true;
            this.Sex_Men.Text = "男";
            this.Sex_Men.UseVisualStyleBackColor = true;
            this.Sex_Men.CheckedChanged += new System.EventHandler(this.Sex_Men_CheckedChanged);
            // 
            // dateBirthday
            // 
            this.dateBirthday.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateBirthday.Location = new System.Drawing.Point(56, 196);
            this.dateBirthday.Name = "dateBirthday";
            this.dateBirthday.Size = new System.Drawing.Size(264, 26);
            this.dateBirthday.TabIndex = 116;
            // 
            // CardReaderNumber
            // 
            this.CardReaderNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CardReaderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CardReaderNumber.Location = new System.Drawing.Point(48, 268);
            this.CardReaderNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CardReaderNumber.Name = "CardReaderNumber";
            this.CardReaderNumber.Size = new System.Drawing.Size(572, 31);
            this.CardReaderNumber.TabIndex = 17;
            this.CardReaderNumber.Value = "";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.Location = new System.Drawing.Point(23, 241);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(142, 16);
            this.label21.TabIndex = 115;
            this.label21.Text = "Customer Number";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(23, 175);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 16);
            this.label11.TabIndex = 101;
            this.label11.Text = "Birthday";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(332, 123);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 16);
            this.label10.TabIndex = 97;
            this.label10.Text = "City";
            // 
            // tCity
            // 
            this.tCity.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tCity.Location = new System.Drawing.Point(350, 143);
            this.tCity.Name = "tCity";
            this.tCity.Size = new System.Drawing.Size(270, 26);
            this.tCity.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(331, 176);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 16);
            this.label7.TabIndex = 96;
            this.label7.Text = "Province";
            // 
            // tProv
            // 
            this.tProv.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tProv.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tProv.Location = new System.Drawing.Point(350, 196);
            this.tProv.Name = "tProv";
            this.tProv.Size = new System.Drawing.Size(270, 26);
            this.tProv.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(332, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 16);
            this.label9.TabIndex = 95;
            this.label9.Text = "Address";
            // 
            // tAddr
            // 
            this.tAddr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tAddr.Location = new System.Drawing.Point(350, 95);
            this.tAddr.Name = "tAddr";
            this.tAddr.Size = new System.Drawing.Size(270, 26);
            this.tAddr.TabIndex = 14;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox2.Controls.Add(this.lblPoints);
            this.groupBox2.Controls.Add(this.tPoints);
            this.groupBox2.Controls.Add(this.cmbLevel);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.tLimit);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.tNote);
            this.groupBox2.Location = new System.Drawing.Point(650, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(216, 306);
            this.groupBox2.TabIndex = 99;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Other";
            // 
            // lblPoints
            // 
            this.lblPoints.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPoints.AutoSize = true;
            this.lblPoints.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPoints.Location = new System.Drawing.Point(11, 71);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new System.Drawing.Size(61, 16);
            this.lblPoints.TabIndex = 98;
            this.lblPoints.Text = "Points";
            // 
            // tPoints
            // 
            this.tPoints.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tPoints.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tPoints.Location = new System.Drawing.Point(30, 92);
            this.tPoints.Name = "tPoints";
            this.tPoints.Size = new System.Drawing.Size(166, 22);
            this.tPoints.TabIndex = 97;
            // 
            // cmbLevel
            // 
            this.cmbLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Location = new System.Drawing.Point(30, 44);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new System.Drawing.Size(166, 24);
            this.cmbLevel.TabIndex = 96;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(11, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 16);
            this.label1.TabIndex = 95;
            this.label1.Text = "Level";
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(11, 121);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(142, 16);
            this.label14.TabIndex = 87;
            this.label14.Text = "OnAccount Limit";
            // 
            // tLimit
            // 
            this.tLimit.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tLimit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tLimit.Location = new System.Drawing.Point(30, 142);
            this.tLimit.Name = "tLimit";
            this.tLimit.Size = new System.Drawing.Size(166, 22);
            this.tLimit.TabIndex = 18;
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.Location = new System.Drawing.Point(11, 169);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 16);
            this.label18.TabIndex = 94;
            this.label18.Text = "Note";
            // 
            // btnCar
            // 
            this.btnCar.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnCar.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCar.Location = new System.Drawing.Point(11, 321);
            this.btnCar.Name = "btnCar";
            this.btnCar.Size = new System.Drawing.Size(90, 42);
            this.btnCar.TabIndex = 100;
            this.btnCar.Text = "Car";
            this.btnCar.UseVisualStyleBackColor = true;
            this.btnCar.Click += new System.EventHandler(this.btnCard_Click);
            // 
            // btnPreference
            // 
            this.btnPreference.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnPreference.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPreference.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreference.Location = new System.Drawing.Point(100, 321);
            this.btnPreference.Name = "btnPreference";
            this.btnPreference.Size = new System.Drawing.Size(90, 42);
            this.btnPreference.TabIndex = 101;
            this.btnPreference.Text = "Preference";
            this.btnPreference.UseVisualStyleBackColor = true;
            this.btnPreference.Click += new System.EventHandler(this.btnPreference_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.Controls.Add(this.fromKeyBoard1);
            this.panel1.Location = new System.Drawing.Point(12, 397);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(853, 292);
            this.panel1.TabIndex = 102;
            // 
            // fromKeyBoard1
            // 
            this.fromKeyBoard1.BackColor = System.Drawing.Color.Black;
            this.fromKeyBoard1.ForeColor = System.Drawing.Color.White;
            this.fromKeyBoard1.KeySource = "";
            this.fromKeyBoard1.KeyValue = "";
            this.fromKeyBoard1.Location = new System.Drawing.Point(0, 0);
            this.fromKeyBoard1.Name = "fromKeyBoard1";
            this.fromKeyBoard1.Size = new System.Drawing.Size(847, 286);
            this.fromKeyBoard1.TabIndex = 102;
            // 
            // FrmCustomerDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(877, 692);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnPreference);
            this.Controls.Add(this.btnCar);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.LblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmCustomerDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmCustomer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmCustomer_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWxGetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWx)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tNote;
        private System.Windows.Forms.Label LblMsg;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox tEmail;
        private System.Windows.Forms.Label labelParent;
        private System.Windows.Forms.TextBox tIDCard;
        private System.Windows.Forms.Label lblIDCard;
        private System.Windows.Forms.TextBox tFirstName;
        private System.Windows.Forms.Label lblCustomerName;
        private System.Windows.Forms.TextBox tPhone;
        private System.Windows.Forms.Label label_phone;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tLimit;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label21;
        private BELVANIA.CardReader.TextBox_CardReader CardReaderNumber;
        private System.Windows.Forms.Button btnCar;
        private System.Windows.Forms.Button btnPreference;
        private System.Windows.Forms.ComboBox cmbLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPoints;
        private System.Windows.Forms.TextBox tPoints;
        private System.Windows.Forms.DateTimePicker dateBirthday;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tCity;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tProv;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tAddr;
        private System.Windows.Forms.RadioButton Sex_Women;
        private System.Windows.Forms.RadioButton Sex_Men;
        private System.Windows.Forms.PictureBox picWx;
        private BELVANIA.Forms.FromKeyBoard fromKeyBoard1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox picWxGetting;
        private System.Windows.Forms.CheckBox chkFlagCalcBackDiscount;
    }
}
