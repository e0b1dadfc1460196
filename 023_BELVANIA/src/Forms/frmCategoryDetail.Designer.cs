namespace BELVANIA.Forms
{
    partial class frmCategoryDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoryDetail));
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCategoryDesc = new System.Windows.Forms.TextBox();
            this.txtCategoryName2 = new System.Windows.Forms.TextBox();
            this.lblCateName2 = new System.Windows.Forms.Label();
            this.chkIsAyce = new System.Windows.Forms.CheckBox();
            this.chkShowPrice = new System.Windows.Forms.CheckBox();
            this.chkFlagWidthButton = new System.Windows.Forms.CheckBox();
            this.chkFlagShowProductGroup = new System.Windows.Forms.CheckBox();
            this.tCateNumber = new System.Windows.Forms.TextBox();
            this.lblCategoryCode = new System.Windows.Forms.Label();
            this.lblmoring = new System.Windows.Forms.Label();
            this.lblnoon = new System.Windows.Forms.Label();
            this.lbleven = new System.Windows.Forms.Label();
            this.cmb_moring_from_hour = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_moring_from_minute = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmb_moring_to_minute = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmb_moring_to_hour = new System.Windows.Forms.ComboBox();
            this.cmb_noon_to_minute = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmb_noon_to_hour = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmb_noon_from_minute = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmb_noon_from_hour = new System.Windows.Forms.ComboBox();
            this.cmb_even_to_minute = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmb_even_to_hour = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmb_even_from_minute = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmb_even_from_hour = new System.Windows.Forms.ComboBox();
            this.ChkSupplyTime = new System.Windows.Forms.CheckBox();
            this.ChkFlagHiddenByCustomerInMobile = new System.Windows.Forms.CheckBox();
            this.ChkFlagHiddenOptionInMobile = new System.Windows.Forms.CheckBox();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.btnDelPic = new System.Windows.Forms.Button();
            this.pnlPic = new System.Windows.Forms.GroupBox();
            this.btnPicRefresh = new System.Windows.Forms.Button();
            this.pic3 = new System.Windows.Forms.PictureBox();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.tImg = new System.Windows.Forms.TextBox();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.chkFlagBeAD = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbParent = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fromKeyBoard1 = new FromKeyBoard();
            this.gbImage.SuspendLayout();
            this.pnlPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCategoryName
            // 
            resources.ApplyResources(this.txtCategoryName, "txtCategoryName");
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.TextChanged += new System.EventHandler(this.txtCategoryName_TextChanged);
            this.txtCategoryName.Enter += new System.EventHandler(this.txtCategoryName_Enter);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtCategoryDesc
            // 
            resources.ApplyResources(this.txtCategoryDesc, "txtCategoryDesc");
            this.txtCategoryDesc.Name = "txtCategoryDesc";
            this.txtCategoryDesc.TextChanged += new System.EventHandler(this.txtCategoryDesc_TextChanged);
            this.txtCategoryDesc.Enter += new System.EventHandler(this.txtCategoryDesc_Enter);
            // 
            // txtCategoryName2
            // 
            resources.ApplyResources(this.txtCategoryName2, "txtCategoryName2");
            this.txtCategoryName2.Name = "txtCategoryName2";
            // 
            // lblCateName2
            // 
            resources.ApplyResources(this.lblCateName2, "lblCateName2");
            this.lblCateName2.Name = "lblCateName2";
            // 
            // chkIsAyce
            // 
            resources.ApplyResources(this.chkIsAyce, "chkIsAyce");
            this.chkIsAyce.Name = "chkIsAyce";
            this.chkIsAyce.UseVisualStyleBackColor = true;
            // 
            // chkShowPrice
            // 
            resources.ApplyResources(this.chkShowPrice, "chkShowPrice");
            this.chkShowPrice.Name = "chkShowPrice";
            this.chkShowPrice.UseVisualStyleBackColor = true;
            // 
            // chkFlagWidthButton
            // 
            resources.ApplyResources(this.chkFlagWidthButton, "chkFlagWidthButton");
            this.chkFlagWidthButton.Name = "chkFlagWidthButton";
            this.chkFlagWidthButton.UseVisualStyleBackColor = true;
            // 
            // chkFlagShowProductGroup
            // 
            resources.ApplyResources(this.chkFlagShowProductGroup, "chkFlagShowProductGroup");
            this.chkFlagShowProductGroup.Name = "chkFlagShowProductGroup";
            this.chkFlagShowProductGroup.UseVisualStyleBackColor = true;
            // 
            // tCateNumber
            // 
            resources.ApplyResources(this.tCateNumber, "tCateNumber");
            this.tCateNumber.Name = "tCateNumber";
            this.tCateNumber.Enter += new System.EventHandler(this.tCateNumber_Enter);
            // 
            // lblCategoryCode
            // 
            resources.ApplyResources(this.lblCategoryCode, "lblCategoryCode");
            this.lblCategoryCode.Name = "lblCategoryCode";
            // 
            // lblmoring
            // 
            resources.ApplyResources(this.lblmoring, "lblmoring");
            this.lblmoring.Name = "lblmoring";
            // 
            // lblnoon
            // 
            resources.ApplyResources(this.lblnoon, "lblnoon");
            this.lblnoon.Name = "lblnoon";
            // 
            // lbleven
            // 
            resources.ApplyResources(this.lbleven, "lbleven");
            this.lbleven.Name = "lbleven";
            // 
            // cmb_moring_from_hour
            // 
            this.cmb_moring_from_hour.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_moring_from_hour, "cmb_moring_from_hour");
            this.cmb_moring_from_hour.Name = "cmb_moring_from_hour";
            this.cmb_moring_from_hour.SelectedIndexChanged += new System.EventHandler(this.cmb_moring_from_hour_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmb_moring_from_minute
            // 
            this.cmb_moring_from_minute.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_moring_from_minute, "cmb_moring_from_minute");
            this.cmb_moring_from_minute.Name = "cmb_moring_from_minute";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmb_moring_to_minute
            // 
            this.cmb_moring_to_minute.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_moring_to_minute, "cmb_moring_to_minute");
            this.cmb_moring_to_minute.Name = "cmb_moring_to_minute";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmb_moring_to_hour
            // 
            this.cmb_moring_to_hour.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_moring_to_hour, "cmb_moring_to_hour");
            this.cmb_moring_to_hour.Name = "cmb_moring_to_hour";
            // 
            // cmb_noon_to_minute
            // 
            this.cmb_noon_to_minute.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_noon_to_minute, "cmb_noon_to_minute");
            this.cmb_noon_to_minute.Name = "cmb_noon_to_minute";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmb_noon_to_hour
            // 
            this.cmb_noon_to_hour.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_noon_to_hour, "cmb_noon_to_hour");
            this.cmb_noon_to_hour.Name = "cmb_noon_to_hour";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cmb_noon_from_minute
            // 
            this.cmb_noon_from_minute.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_noon_from_minute, "cmb_noon_from_minute");
            this.cmb_noon_from_minute.Name = "cmb_noon_from_minute";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cmb_noon_from_hour
            // 
            this.cmb_noon_from_hour.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_noon_from_hour, "cmb_noon_from_hour");
            this.cmb_noon_from_hour.Name = "cmb_noon_from_hour";
            this.cmb_noon_from_hour.SelectedIndexChanged += new System.EventHandler(this.cmb_noon_from_hour_SelectedIndexChanged);
            // 
            // cmb_even_to_minute
            // 
            this.cmb_even_to_minute.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_even_to_minute, "cmb_even_to_minute");
            this.cmb_even_to_minute.Name = "cmb_even_to_minute";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cmb_even_to_hour
            // 
            this.cmb_even_to_hour.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_even_to_hour, "cmb_even_to_hour");
            this.cmb_even_to_hour.Name = "cmb_even_to_hour";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cmb_even_from_minute
            // 
            this.cmb_even_from_minute.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_even_from_minute, "cmb_even_from_minute");
            this.cmb_even_from_minute.Name = "cmb_even_from_minute";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cmb_even_from_hour
            // 
            this.cmb_even_from_hour.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_even_from_hour, "cmb_even_from_hour");
            this.cmb_even_from_hour.Name = "cmb_even_from_hour";
            this.cmb_even_from_hour.SelectedIndexChanged += new System.EventHandler(this.cmb_even_from_hour_SelectedIndexChanged);
            // 
            // ChkSupplyTime
            // 
            resources.ApplyResources(this.ChkSupplyTime, "ChkSupplyTime");
            this.ChkSupplyTime.Name = "ChkSupplyTime";
            this.ChkSupplyTime.UseVisualStyleBackColor = true;
            this.ChkSupplyTime.CheckedChanged += new System.EventHandler(this.ChkSupplyTime_CheckedChanged);
            // 
            // ChkFlagHiddenByCustomerInMobile
            // 
            resources.ApplyResources(this.ChkFlagHiddenByCustomerInMobile, "ChkFlagHiddenByCustomerInMobile");
            this.ChkFlagHiddenByCustomerInMobile.Name = "ChkFlagHiddenByCustomerInMobile";
            this.ChkFlagHiddenByCustomerInMobile.UseVisualStyleBackColor = true;
            // 
            // ChkFlagHiddenOptionInMobile
            // 
            resources.ApplyResources(this.ChkFlagHiddenOptionInMobile, "ChkFlagHiddenOptionInMobile");
            this.ChkFlagHiddenOptionInMobile.Name = "ChkFlagHiddenOptionInMobile";
            this.ChkFlagHiddenOptionInMobile.UseVisualStyleBackColor = true;
            // 
            // gbImage
            // 
            this.gbImage.Controls.Add(this.btnDelPic);
            this.gbImage.Controls.Add(this.pnlPic);
            this.gbImage.Controls.Add(this.btnBrowser);
            this.gbImage.Controls.Add(this.tImg);
            this.gbImage.Controls.Add(this.picImg);
            resources.ApplyResources(this.gbImage, "gbImage");
            this.gbImage.Name = "gbImage";
            this.gbImage.TabStop = false;
            // 
            // btnDelPic
            // 
            resources.ApplyResources(this.btnDelPic, "btnDelPic");
            this.btnDelPic.Name = "btnDelPic";
            this.btnDelPic.UseVisualStyleBackColor = true;
            this.btnDelPic.Click += new System.EventHandler(this.btnDelPic_Click);
            // 
            // pnlPic
            // 
            this.pnlPic.Controls.Add(this.btnPicRefresh);
            this.pnlPic.Controls.Add(this.pic3);
            this.pnlPic.Controls.Add(this.pic2);
            this.pnlPic.Controls.Add(this.pic1);
            resources.ApplyResources(this.pnlPic, "pnlPic");
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.TabStop = false;
            // 
            // btnPicRefresh
            // 
            resources.ApplyResources(this.btnPicRefresh, "btnPicRefresh");
            this.btnPicRefresh.Name = "btnPicRefresh";
            this.btnPicRefresh.UseVisualStyleBackColor = true;
            this.btnPicRefresh.Click += new System.EventHandler(this.btnPicRefresh_Click);
            // 
            // pic3
            // 
            resources.ApplyResources(this.pic3, "pic3");
            this.pic3.Name = "pic3";
            this.pic3.TabStop = false;
            this.pic3.Click += new System.EventHandler(this.pic3_Click);
            // 
            // pic2
            // 
            resources.ApplyResources(this.pic2, "pic2");
            this.pic2.Name = "pic2";
            this.pic2.TabStop = false;
            this.pic2.Click += new System.EventHandler(this.pic2_Click);
            // 
            // pic1
            // 
            resources.ApplyResources(this.pic1, "pic1");
            this.pic1.Name = "pic1";
            this.pic1.TabStop = false;
            this.pic1.Click += new System.EventHandler(this.pic1_Click);
            // 
            // btnBrowser
            // 
            resources.ApplyResources(this.btnBrowser, "btnBrowser");
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // tImg
            // 
            resources.ApplyResources(this.tImg, "tImg");
            this.tImg.Name = "tImg";
            this.tImg.ReadOnly = true;
            // 
            // picImg
            // 
            resources.ApplyResources(this.picImg, "picImg");
            this.picImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImg.Name = "picImg";
            this.picImg.TabStop = false;
            // 
            // chkFlagBeAD
            // 
            resources.ApplyResources(this.chkFlagBeAD, "chkFlagBeAD");
            this.chkFlagBeAD.Name = "chkFlagBeAD";
            this.chkFlagBeAD.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cmbParent
            // 
            this.cmbParent.FormattingEnabled = true;
            resources.ApplyResources(this.cmbParent, "cmbParent");
            this.cmbParent.Name = "cmbParent";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fromKeyBoard1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            // frmCategoryDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmbParent);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.chkFlagBeAD);
            this.Controls.Add(this.gbImage);
            this.Controls.Add(this.ChkFlagHiddenOptionInMobile);
            this.Controls.Add(this.ChkFlagHiddenByCustomerInMobile);
            this.Controls.Add(this.ChkSupplyTime);
            this.Controls.Add(this.cmb_even_to_minute);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cmb_even_to_hour);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmb_even_from_minute);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cmb_even_from_hour);
            this.Controls.Add(this.cmb_noon_to_minute);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmb_noon_to_hour);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmb_noon_from_minute);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmb_noon_from_hour);
            this.Controls.Add(this.cmb_moring_to_minute);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmb_moring_to_hour);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmb_moring_from_minute);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmb_moring_from_hour);
            this.Controls.Add(this.lbleven);
            this.Controls.Add(this.lblnoon);
            this.Controls.Add(this.lblmoring);
            this.Controls.Add(this.tCateNumber);
            this.Controls.Add(this.lblCategoryCode);
            this.Controls.Add(this.chkFlagShowProductGroup);
            this.Controls.Add(this.chkFlagWidthButton);
            this.Controls.Add(this.chkShowPrice);
            this.Controls.Add(this.chkIsAyce);
            this.Controls.Add(this.txtCategoryName2);
            this.Controls.Add(this.lblCateName2);
            this.Controls.Add(this.txtCategoryDesc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCategoryName);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategoryDetail";
            this.Load += new System.EventHandler(this.CategoryDetailForm_Load);
            this.gbImage.ResumeLayout(false);
            this.gbImage.PerformLayout();
            this.pnlPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtCategoryName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCategoryDesc;
        private System.Windows.Forms.TextBox txtCategoryName2;
        private System.Windows.Forms.Label lblCateName2;
        private System.Windows.Forms.CheckBox chkIsAyce;
        private System.Windows.Forms.CheckBox chkShowPrice;
        private System.Windows.Forms.CheckBox chkFlagWidthButton;
        private System.Windows.Forms.CheckBox chkFlagShowProductGroup;
        private System.Windows.Forms.TextBox tCateNumber;
        private System.Windows.Forms.Label lblCategoryCode;
        private System.Windows.Forms.Label lblmoring;
        private System.Windows.Forms.Label lblnoon;
        private System.Windows.Forms.Label lbleven;
        private System.Windows.Forms.ComboBox cmb_moring_from_hour;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmb_moring_from_minute;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmb_moring_to_minute;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmb_moring_to_hour;
        private System.Windows.Forms.ComboBox cmb_noon_to_minute;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmb_noon_to_hour;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmb_noon_from_minute;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmb_noon_from_hour;
        private System.Windows.Forms.ComboBox cmb_even_to_minute;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmb_even_to_hour;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmb_even_from_minute;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmb_even_from_hour;
        private System.Windows.Forms.CheckBox ChkSupplyTime;
        private System.Windows.Forms.CheckBox ChkFlagHiddenByCustomerInMobile;
        private System.Windows.Forms.CheckBox ChkFlagHiddenOptionInMobile;
        private System.Windows.Forms.GroupBox gbImage;
        private System.Windows.Forms.GroupBox pnlPic;
        private System.Windows.Forms.Button btnPicRefresh;
        private System.Windows.Forms.PictureBox pic3;
        private System.Windows.Forms.PictureBox pic2;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.TextBox tImg;
        private System.Windows.Forms.PictureBox picImg;
        private System.Windows.Forms.CheckBox chkFlagBeAD;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbParent;
        private System.Windows.Forms.Button btnDelPic;
        private System.Windows.Forms.Panel panel1;
        private FromKeyBoard fromKeyBoard1;
    }
}
