/*
 * Creates or edits a User in a modal dialog. On load it binds the department, role, earn-code and
 * language combo boxes from the database; in edit mode it also copies the user's fields into the
 * controls and lists that user's pay rates. OK runs validateInput, which copies trimmed control
 * text into private fields, and btnOK_Click then writes those fields onto newUser and sets
 * DialogResult to OK, which makes NewUser return the user. The Add button on the pay tab calls
 * SavePayInfo, which updates role membership and inserts a pay-rate row, then reloads the grid.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.CardReader;
using BELVANIA.Data;

using BELVANIA.Properties;


#endregion

namespace BELVANIA.Forms
{
    public class frmUserDetail : Form
    {
        /// <summary>
        /// Disposes the designer container's components along with the form when called from
        /// Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three-tab layout; most text, sizes and positions come from the form's
        /// resource file. The pay-rate grid has read-only columns and blocks user row adds and
        /// deletes, so rows come only from initPayinfo. btnCancel is the form's CancelButton, so
        /// Escape also cancels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserDetail));
            this.txtEmployeeNum = new System.Windows.Forms.TextBox();
            this.labelNum = new System.Windows.Forms.Label();
            this.tbcUser = new System.Windows.Forms.TabControl();
            this.tpUserBaseInfo = new System.Windows.Forms.TabPage();
            this.dateTimePickerJoinDate = new System.Windows.Forms.DateTimePicker();
            this.lblJoinDate = new System.Windows.Forms.Label();
            this.dateTimePickerBirthDay = new System.Windows.Forms.DateTimePicker();
            this.lblBirthDay = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDepartment = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtHomePhone = new System.Windows.Forms.TextBox();
            this.txtCellarPhone = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.tpUserPersonalInfo = new System.Windows.Forms.TabPage();
            this.chkMeal = new System.Windows.Forms.CheckBox();
            this.chkDeliever = new System.Windows.Forms.CheckBox();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.mtxtSSN = new System.Windows.Forms.MaskedTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAddressLine1 = new System.Windows.Forms.TextBox();
            this.txtAddressLine2 = new System.Windows.Forms.TextBox();
            this.txtDriverLicense = new System.Windows.Forms.TextBox();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.txtProvince = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.tabUserPayInfo = new System.Windows.Forms.TabPage();
            this.btnAddPayinfo = new System.Windows.Forms.Button();
            this.dgv_Hourlywage = new System.Windows.Forms.DataGridView();
            this.ColumnHourlyWage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEffectivedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnExpiryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmbEarnCode = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.dateTimePickerExpiryDate = new System.Windows.Forms.DateTimePicker();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.dateTimePickerEffecttivedate = new System.Windows.Forms.DateTimePicker();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.LblHourlyRate = new System.Windows.Forms.Label();
            this.tHourlyWage = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtPayrollID = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btnok = new System.Windows.Forms.Button();
            this.cmbPower = new System.Windows.Forms.ComboBox();
            this.lblRole = new System.Windows.Forms.Label();
            this.tCardReader = new BELVANIA.CardReader.TextBox_CardReader();
            this.tbcUser.SuspendLayout();
            this.tpUserBaseInfo.SuspendLayout();
            this.tpUserPersonalInfo.SuspendLayout();
            this.tabUserPayInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Hourlywage)).BeginInit();
            this.SuspendLayout();
            // 
            // txtEmployeeNum
            // 
            resources.ApplyResources(this.txtEmployeeNum, "txtEmployeeNum");
            this.txtEmployeeNum.Name = "txtEmployeeNum";
            // 
            // labelNum
            // 
            resources.ApplyResources(this.labelNum, "labelNum");
            this.labelNum.Name = "labelNum";
            // 
            // tbcUser
            // 
            this.tbcUser.Controls.Add(this.tpUserBaseInfo);
            this.tbcUser.Controls.Add(this.tpUserPersonalInfo);
            this.tbcUser.Controls.Add(this.tabUserPayInfo);
            resources.ApplyResources(this.tbcUser, "tbcUser");
            this.tbcUser.Name = "tbcUser";
            this.tbcUser.SelectedIndex = 0;
            // 
            // tpUserBaseInfo
            // 
            this.tpUserBaseInfo.Controls.Add(this.cmbPower);
            this.tpUserBaseInfo.Controls.Add(this.lblRole);
            this.tpUserBaseInfo.Controls.Add(this.dateTimePickerJoinDate);
            this.tpUserBaseInfo.Controls.Add(this.lblJoinDate);
            this.tpUserBaseInfo.Controls.Add(this.dateTimePickerBirthDay);
            this.tpUserBaseInfo.Controls.Add(this.lblBirthDay);
            this.tpUserBaseInfo.Controls.Add(this.tCardReader);
            this.tpUserBaseInfo.Controls.Add(this.label2);
            this.tpUserBaseInfo.Controls.Add(this.cmbDepartment);
            this.tpUserBaseInfo.Controls.Add(this.label1);
            this.tpUserBaseInfo.Controls.Add(this.label12);
            this.tpUserBaseInfo.Controls.Add(this.label7);
            this.tpUserBaseInfo.Controls.Add(this.label6);
            this.tpUserBaseInfo.Controls.Add(this.label5);
            this.tpUserBaseInfo.Controls.Add(this.lblUserName);
            this.tpUserBaseInfo.Controls.Add(this.labelNum);
            this.tpUserBaseInfo.Controls.Add(this.txtHomePhone);
            this.tpUserBaseInfo.Controls.Add(this.txtCellarPhone);
            this.tpUserBaseInfo.Controls.Add(this.txtEmail);
            this.tpUserBaseInfo.Controls.Add(this.txtLastName);
            this.tpUserBaseInfo.Controls.Add(this.txtFirstName);
            this.tpUserBaseInfo.Controls.Add(this.txtEmployeeNum);
            resources.ApplyResources(this.tpUserBaseInfo, "tpUserBaseInfo");
            this.tpUserBaseInfo.Name = "tpUserBaseInfo";
            this.tpUserBaseInfo.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerJoinDate
            // 
            resources.ApplyResources(this.dateTimePickerJoinDate, "dateTimePickerJoinDate");
            this.dateTimePickerJoinDate.Name = "dateTimePickerJoinDate";
            // 
            // lblJoinDate
            // 
            resources.ApplyResources(this.lblJoinDate, "lblJoinDate");
            this.lblJoinDate.Name = "lblJoinDate";
            // 
            // dateTimePickerBirthDay
            // 
            resources.ApplyResources(this.dateTimePickerBirthDay, "dateTimePickerBirthDay");
            this.dateTimePickerBirthDay.Name = "dateTimePickerBirthDay";
            // 
            // lblBirthDay
            // 
            resources.ApplyResources(this.lblBirthDay, "lblBirthDay");
            this.lblBirthDay.Name = "lblBirthDay";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDepartment, "cmbDepartment");
            this.cmbDepartment.Name = "cmbDepartment";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // txtHomePhone
            // 
            resources.ApplyResources(this.txtHomePhone, "txtHomePhone");
            this.txtHomePhone.Name = "txtHomePhone";
            // 
            // txtCellarPhone
            // 
            resources.ApplyResources(this.txtCellarPhone, "txtCellarPhone");
            this.txtCellarPhone.Name = "txtCellarPhone";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.Name = "txtLastName";
            // 
            // txtFirstName
            // 
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.Name = "txtFirstName";
            // 
            // tpUserPersonalInfo
            // 
            this.tpUserPersonalInfo.Controls.Add(this.chkMeal);
            this.tpUserPersonalInfo.Controls.Add(this.chkDeliever);
            this.tpUserPersonalInfo.Controls.Add(this.cmbLanguage);
            this.tpUserPersonalInfo.Controls.Add(this.lblLanguage);
            this.tpUserPersonalInfo.Controls.Add(this.mtxtSSN);
            this.tpUserPersonalInfo.Controls.Add(this.label15);
            this.tpUserPersonalInfo.Controls.Add(this.label14);
            this.tpUserPersonalInfo.Controls.Add(this.label8);
            this.tpUserPersonalInfo.Controls.Add(this.txtAddressLine1);
            this.tpUserPersonalInfo.Controls.Add(this.txtAddressLine2);
            this.tpUserPersonalInfo.Controls.Add(this.txtDriverLicense);
            this.tpUserPersonalInfo.Controls.Add(this.txtPostalCode);
            this.tpUserPersonalInfo.Controls.Add(this.label11);
            this.tpUserPersonalInfo.Controls.Add(this.label10);
            this.tpUserPersonalInfo.Controls.Add(this.label17);
            this.tpUserPersonalInfo.Controls.Add(this.label16);
            this.tpUserPersonalInfo.Controls.Add(this.label9);
            this.tpUserPersonalInfo.Controls.Add(this.txtCountry);
            this.tpUserPersonalInfo.Controls.Add(this.txtProvince);
            this.tpUserPersonalInfo.Controls.Add(this.txtCity);
            resources.ApplyResources(this.tpUserPersonalInfo, "tpUserPersonalInfo");
            this.tpUserPersonalInfo.Name = "tpUserPersonalInfo";
            this.tpUserPersonalInfo.UseVisualStyleBackColor = true;
            // 
            // chkMeal
            // 
            resources.ApplyResources(this.chkMeal, "chkMeal");
            this.chkMeal.Name = "chkMeal";
            this.chkMeal.UseVisualStyleBackColor = true;
            // 
            // chkDeliever
            // 
            resources.ApplyResources(this.chkDeliever, "chkDeliever");
            this.chkDeliever.Name = "chkDeliever";
            this.chkDeliever.UseVisualStyleBackColor = true;
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // mtxtSSN
            // 
            this.mtxtSSN.Culture = new System.Globalization.CultureInfo("en-CA");
            resources.ApplyResources(this.mtxtSSN, "mtxtSSN");
            this.mtxtSSN.Name = "mtxtSSN";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtAddressLine1
            // 
            resources.ApplyResources(this.txtAddressLine1, "txtAddressLine1");
            this.txtAddressLine1.Name = "txtAddressLine1";
            // 
            // txtAddressLine2
            // 
            resources.ApplyResources(this.txtAddressLine2, "txtAddressLine2");
            this.txtAddressLine2.Name = "txtAddressLine2";
            // 
            // txtDriverLicense
            // 
            resources.ApplyResources(this.txtDriverLicense, "txtDriverLicense");
            this.txtDriverLicense.Name = "txtDriverLicense";
            // 
            // txtPostalCode
            // 
            resources.ApplyResources(this.txtPostalCode, "txtPostalCode");
            this.txtPostalCode.Name = "txtPostalCode";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtCountry
            // 
            resources.ApplyResources(this.txtCountry, "txtCountry");
            this.txtCountry.Name = "txtCountry";
            // 
            // txtProvince
            // 
            resources.ApplyResources(this.txtProvince, "txtProvince");
            this.txtProvince.Name = "txtProvince";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // tabUserPayInfo
            // 
            this.tabUserPayInfo.Controls.Add(this.btnAddPayinfo);
            this.tabUserPayInfo.Controls.Add(this.dgv_Hourlywage);
            this.tabUserPayInfo.Controls.Add(this.cmbEarnCode);
            this.tabUserPayInfo.Controls.Add(this.label13);
            this.tabUserPayInfo.Controls.Add(this.dateTimePickerExpiryDate);
            this.tabUserPayInfo.Controls.Add(this.lblExpiryDate);
            this.tabUserPayInfo.Controls.Add(this.dateTimePickerEffecttivedate);
            this.tabUserPayInfo.Controls.Add(this.lblEffectiveDate);
            this.tabUserPayInfo.Controls.Add(this.LblHourlyRate);
            this.tabUserPayInfo.Controls.Add(this.tHourlyWage);
            this.tabUserPayInfo.Controls.Add(this.label18);
            this.tabUserPayInfo.Controls.Add(this.txtPayrollID);
            resources.ApplyResources(this.tabUserPayInfo, "tabUserPayInfo");
            this.tabUserPayInfo.Name = "tabUserPayInfo";
            this.tabUserPayInfo.UseVisualStyleBackColor = true;
            this.tabUserPayInfo.Click += new System.EventHandler(this.tabUserPayInfo_Click);
            // 
            // btnAddPayinfo
            // 
            resources.ApplyResources(this.btnAddPayinfo, "btnAddPayinfo");
            this.btnAddPayinfo.Name = "btnAddPayinfo";
            this.btnAddPayinfo.UseVisualStyleBackColor = true;
            this.btnAddPayinfo.Click += new System.EventHandler(this.btnAddPayinfo_Click);
            // 
            // dgv_Hourlywage
            // 
            this.dgv_Hourlywage.AllowUserToAddRows = false;
            this.dgv_Hourlywage.AllowUserToDeleteRows = false;
            this.dgv_Hourlywage.AllowUserToResizeColumns = false;
            this.dgv_Hourlywage.AllowUserToResizeRows = false;
            this.dgv_Hourlywage.BackgroundColor = System.Drawing.Color.White;
            this.dgv_Hourlywage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Hourlywage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnHourlyWage,
            this.ColumnEffectivedate,
            this.ColumnExpiryDate});
            resources.ApplyResources(this.dgv_Hourlywage, "dgv_Hourlywage");
            this.dgv_Hourlywage.Name = "dgv_Hourlywage";
            this.dgv_Hourlywage.RowHeadersVisible = false;
            this.dgv_Hourlywage.RowTemplate.Height = 23;
            // 
            // ColumnHourlyWage
            // 
            this.ColumnHourlyWage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnHourlyWage, "ColumnHourlyWage");
            this.ColumnHourlyWage.Name = "ColumnHourlyWage";
            this.ColumnHourlyWage.ReadOnly = true;
            // 
            // ColumnEffectivedate
            // 
            resources.ApplyResources(this.ColumnEffectivedate, "ColumnEffectivedate");
            this.ColumnEffectivedate.Name = "ColumnEffectivedate";
            this.ColumnEffectivedate.ReadOnly = true;
            // 
            // ColumnExpiryDate
            // 
            resources.ApplyResources(this.ColumnExpiryDate, "ColumnExpiryDate");
            this.ColumnExpiryDate.Name = "ColumnExpiryDate";
            this.ColumnExpiryDate.ReadOnly = true;
            // 
            // cmbEarnCode
            // 
            this.cmbEarnCode.FormattingEnabled = true;
            resources.ApplyResources(this.cmbEarnCode, "cmbEarnCode");
            this.cmbEarnCode.Name = "cmbEarnCode";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // dateTimePickerExpiryDate
            // 
            resources.ApplyResources(this.dateTimePickerExpiryDate, "dateTimePickerExpiryDate");
            this.dateTimePickerExpiryDate.Name = "dateTimePickerExpiryDate";
            // 
            // lblExpiryDate
            // 
            resources.ApplyResources(this.lblExpiryDate, "lblExpiryDate");
            this.lblExpiryDate.Name = "lblExpiryDate";
            // 
            // dateTimePickerEffecttivedate
            // 
            resources.ApplyResources(this.dateTimePickerEffecttivedate, "dateTimePickerEffecttivedate");
            this.dateTimePickerEffecttivedate.Name = "dateTimePickerEffecttivedate";
            // 
            // lblEffectiveDate
            // 
            resources.ApplyResources(this.lblEffectiveDate, "lblEffectiveDate");
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            // 
            // LblHourlyRate
            // 
            resources.ApplyResources(this.LblHourlyRate, "LblHourlyRate");
            this.LblHourlyRate.Name = "LblHourlyRate";
            // 
            // tHourlyWage
            // 
            resources.ApplyResources(this.tHourlyWage, "tHourlyWage");
            this.tHourlyWage.Name = "tHourlyWage";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // txtPayrollID
            // 
            resources.ApplyResources(this.txtPayrollID, "txtPayrollID");
            this.txtPayrollID.Name = "txtPayrollID";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // btnok
            // 
            resources.ApplyResources(this.btnok, "btnok");
            this.btnok.Name = "btnok";
            this.btnok.TabStop = false;
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbPower
            // 
            this.cmbPower.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPower, "cmbPower");
            this.cmbPower.Name = "cmbPower";
            // 
            // lblRole
            // 
            resources.ApplyResources(this.lblRole, "lblRole");
            this.lblRole.Name = "lblRole";
            // 
            // tCardReader
            // 
            resources.ApplyResources(this.tCardReader, "tCardReader");
            this.tCardReader.Name = "tCardReader";
            this.tCardReader.Value = "";
            // 
            // frmUserDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tbcUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmUserDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmUserDetail_Load);
            this.tbcUser.ResumeLayout(false);
            this.tpUserBaseInfo.ResumeLayout(false);
            this.tpUserBaseInfo.PerformLayout();
            this.tpUserPersonalInfo.ResumeLayout(false);
            this.tpUserPersonalInfo.PerformLayout();
            this.tabUserPayInfo.ResumeLayout(false);
            this.tabUserPayInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Hourlywage)).EndInit();
            this.ResumeLayout(false);

        }

        #region Fields

        private TextBox txtEmployeeNum;
        private Label labelNum;
        private TabControl tbcUser;
        private TabPage tpUserBaseInfo;
        private Label label7;
        private Label label6;
        private Label lblUserName;
        private TextBox txtCellarPhone;
        private TextBox txtEmail;
        private TextBox txtFirstName;
        private TabPage tpUserPersonalInfo;
        private Label label8;
        private TextBox txtPostalCode;
        private Label label11;
        private Label label10;
        private Label label9;
        private TextBox txtAddressLine2;
        private TextBox txtAddressLine1;
        private TextBox txtCity;
        private Label label15;
        private Label label14;
        private TextBox txtDriverLicense;
        private Label label17;
        private Label label16;
        private TextBox txtCountry;
        private TextBox txtProvince;
        private Label label12;
        private TextBox txtHomePhone;
        private Button btnCancel;
        private Label lblErrMsg;
        /// <summary>
        /// Designer container released in Dispose; null when the designer added no components.
        /// </summary>
        private IContainer components = null;
        private MaskedTextBox mtxtSSN;
        private ComboBox cmbDepartment;
        private Label label1;
        private Label label2;
        /// <summary>
        /// The user being edited: the constructor argument in edit mode, or a fresh User.NewUser()
        /// created in Load otherwise. btnOK_Click writes into it in place.
        /// </summary>
        private User newUser = null;
        /// <summary>
        /// True only when built through the User constructor; switches Load between filling the
        /// form and creating a new user.
        /// </summary>
        private bool isEditMode = false;
        private Button btnok;
        private TextBox_CardReader tCardReader;
        private DateTimePicker dateTimePickerBirthDay;
        private Label lblBirthDay;
        private DateTimePicker dateTimePickerJoinDate;
        private Label lblJoinDate;
        private ComboBox cmbLanguage;
        private Label lblLanguage;
        private CheckBox chkDeliever;
        private CheckBox chkMeal;
        private TabPage tabUserPayInfo;
        private Label label18;
        private TextBox txtPayrollID;
        private Label LblHourlyRate;
        private TextBox tHourlyWage;
        private DateTimePicker dateTimePickerExpiryDate;
        private Label lblExpiryDate;
        private DateTimePicker dateTimePickerEffecttivedate;
        private Label lblEffectiveDate;
        private ComboBox cmbEarnCode;
        private Label label13;
        private DataGridView dgv_Hourlywage;
        private DataGridViewTextBoxColumn ColumnHourlyWage;
        private DataGridViewTextBoxColumn ColumnEffectivedate;
        private DataGridViewTextBoxColumn ColumnExpiryDate;
        private Button btnAddPayinfo;
        private Label label5;
        private TextBox txtLastName;
        private ComboBox cmbPower;
        private Label lblRole;
        /// <summary>
        /// Defaults to 1 and is overwritten by validateInput from the department combo.
        /// </summary>
        private int departmentId = 1;
        /// <summary>
        /// Keeps "1" if the earn-code combo has no selected value when validateInput runs.
        /// </summary>
        private string EarnCodeID = "1";
        #endregion

        #region Constructors

        public frmUserDetail()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls exist when the language settings are
            // applied.
            Language.Set(this);
        }

        /// <summary>
        /// Chains to the default constructor so the controls are built before the user is stored.
        /// </summary>
        public frmUserDetail(User user)
            : this()
        {
            newUser = user;
            isEditMode = true;
        }

        #endregion

        #region Properties

        public User NewUser
        {
            // Returns null unless the dialog ended with OK, so a caller reading it after Cancel
            // gets null.
            get { return (DialogResult == DialogResult.OK) ? newUser : null; }
        }
        #endregion

        #region Event Handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            // validateInput must run first: it fills the private fields that the assignments below
            // read.
            if (validateInput())
            {
                // Primary
                newUser.PayrollID = empId;
                newUser.EmployeeNumber = empNum;
                newUser.FirstName = firstName;
                newUser.LastName = " ";

                // Contact
                newUser.EmailAddress = email;
                newUser.CellarPhone = cellarPhone;
                newUser.HomePhone = homePhone;
                newUser.DepartmentID = departmentId;
                newUser.EarnCodeID = EarnCodeID;

                // personal info
                newUser.City = city;
                newUser.Province = province;
                newUser.Country = country;
                newUser.AddressLine1 = addressLine1;
                newUser.AddressLine2 = addressLine2;
                newUser.PostalCode = postalCode;
                newUser.SocialSecurityNumber = ssn;
                newUser.DriverLicenseNumber = driverLicense;
                newUser.CardNumber = tCardReader.Value;

                newUser.BirthDay = dateTimePickerBirthDay.Value;
                newUser.JoinDate = dateTimePickerJoinDate.Value;
                newUser.UserLanguage = UserLanguage;

                newUser.FlagEmployeeMeal = chkMeal.Checked;
                newUser.FlagDelivery = chkDeliever.Checked;

                // Only a new user gets the employee number as the initial password; an edited user
                // keeps the existing one.
                if (!isEditMode)
                    newUser.UserPassword = newUser.EmployeeNumber;

                // Setting DialogResult closes a form shown with ShowDialog and makes NewUser
                // return newUser.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void frmUserDetail_Load(object sender, EventArgs e)
        {
            // The combos are bound before fillUserInfo, which finds its selections by searching
            // their bound tables.
            initDepartment();
            initEarnCode();
            initLanguage();
            if (isEditMode)
            {
                txtEmployeeNum.ReadOnly = true;
                fillUserInfo(newUser);
                initPayinfo();
            }
            else
            {
                cmbLanguage.Text = "简体中文";
                cmbDepartment.SelectedIndex = 0;
                // For a new user the User object is created here, not in the constructor, so
                // SavePayInfo and btnOK_Click work on this instance.
                newUser = User.NewUser();

            }

            // The pay-rate Add button is hidden by default. It appears only for an existing user
            // when the current login has Modify permission on "User". Without that permission, OK
            // is disabled.
            btnAddPayinfo.Visible = false;
            if (!App.HasPermission("User", PermissionType.Modify))
            {
                btnok.Enabled = false;
            }
            else
            {
                btnAddPayinfo.Visible = isEditMode;
            }

            tbcUser.Focus();
            tCardReader.TextFont = this.Font;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the controls from user. For each bound combo it searches the combo's DataTable
        /// rows for the stored key and uses the matching row's position as the SelectedIndex. If no
        /// row matches, that combo keeps its current selection.
        /// </summary>
        private void fillUserInfo(User user)
        {
            txtEmployeeNum.Text = user.EmployeeNumber;
            txtPayrollID.Text = user.PayrollID;
            txtFirstName.Text = user.FirstName;
            txtLastName.Text = user.LastName;
            txtEmail.Text = user.EmailAddress;
            txtCellarPhone.Text = user.CellarPhone;
            txtHomePhone.Text = user.HomePhone;
            txtCity.Text = user.City;
            txtProvince.Text = user.Province;
            txtCountry.Text = user.Country;
            txtAddressLine1.Text = user.AddressLine1;
            txtAddressLine2.Text = user.AddressLine2;
            txtPostalCode.Text = user.PostalCode;
            mtxtSSN.Text = user.SocialSecurityNumber;
            txtDriverLicense.Text = user.DriverLicenseNumber;
            tCardReader.Value = user.CardNumber;
            dateTimePickerBirthDay.Value = user.BirthDay;
            dateTimePickerJoinDate.Value = user.JoinDate;

            DataTable dt = cmbDepartment.DataSource as DataTable;
            if (dt != null)
            {
                DataRow[] dr = dt.Select();
                for (int i = 0; i < dr.Length; i++)
                {
                    // Example: if the table rows hold IDs 3, 5 and 7 and user.DepartmentID is 5,
                    // the index becomes 1.
                    if (Convert.ToInt32(dr[i]["DepartmentID"]) == user.DepartmentID)
                    {
                        cmbDepartment.SelectedIndex = i;
                        break;
                    }
                }
            }

            dt = cmbEarnCode.DataSource as DataTable;
            if (dt != null)
            {
                DataRow[] dr = dt.Select();
                for (int i = 0; i < dr.Length; i++)
                {
                    if (Convert.ToString(dr[i]["EarnCodeID"]) == user.EarnCodeID)
                    {
                        cmbEarnCode.SelectedIndex = i;
                        break;
                    }
                }
            }

            if (user != null)
            {
                if (user.Roles != null && user.Roles.Count > 0)
                {
                    // Shows the user's first role by text. The other roles stay attached until
                    // SavePayInfo reconciles them.
                    cmbPower.Text = user.Roles[0].RoleName;
                }
            }

            dt = cmbLanguage.DataSource as DataTable;
            if (dt != null)
            {
                DataRow[] dr = dt.Select();
                for (int i = 0; i < dr.Length; i++)
                {
                    if (Convert.ToString(dr[i]["Value"]) == user.UserLanguage)
                    {
                        cmbLanguage.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Reads the flags from newUser. Load passes newUser itself, so these come from the
            // same object as the other fields.
            chkDeliever.Checked = newUser.FlagDelivery;
            chkMeal.Checked = newUser.FlagEmployeeMeal;
        }

        /// <summary>
        /// Working copies filled by validateInput and read by btnOK_Click. They keep their values
        /// from the last call, even one that failed partway through.
        /// </summary>
        private string empId;
        private string empNum;
        private string firstName;
        private string lastName;
        private string email;
        private string cellarPhone;
        private string homePhone;
        private string UserLanguage;

        private string city;
        private string province;
        private string country;
        private string addressLine1;
        private string addressLine2;
        private string postalCode;
        private string ssn;
        private string driverLicense;

        /// <summary>
        /// Checks the fields in order. On the first failure it shows a message, focuses the
        /// offending control and returns false, so fields checked later are not refreshed.
        /// </summary>
        private bool validateInput()
        {
            empNum = txtEmployeeNum.Text.Trim();
            if (empNum == string.Empty)
            {
                MessageBox.Show(Language.Get("PleaseInputTheEmployeeId", Resources.PleaseInputTheEmployeeId));
                txtEmployeeNum.Focus();
                return false;
            }
            else if (empNum == "888" || empNum == "999")
            {
                MessageBox.Show("工号不能为 888 或 999");
                txtEmployeeNum.Focus();
                return false;
            }

            firstName = txtFirstName.Text.Trim();
            if (firstName == string.Empty)
            {
                MessageBox.Show(Language.Get("PleaseInputTheFirstName", Resources.PleaseInputTheFirstName));
                txtFirstName.Focus();
                return false;
            }

            lastName ="";
            email = txtEmail.Text.Trim();

            empId = txtPayrollID.Text.Trim();

            cellarPhone = txtCellarPhone.Text.Trim();
            homePhone = txtHomePhone.Text.Trim();
            city = txtCity.Text.Trim();
            province = txtProvince.Text.Trim();
            country = txtCountry.Text.Trim();
            addressLine1 = txtAddressLine1.Text.Trim();
            addressLine2 = txtAddressLine2.Text.Trim();
            postalCode = txtPostalCode.Text.Trim();
            driverLicense = txtDriverLicense.Text.Trim();

            // department property
            departmentId = Convert.ToInt32(cmbDepartment.SelectedValue);
            if (cmbEarnCode != null && cmbEarnCode.SelectedValue != null)
            {
                EarnCodeID = cmbEarnCode.SelectedValue.ToString();
            }
            ssn = mtxtSSN.Text.Trim();
            // Accepts only a trimmed value of exactly 11 or 4 characters. Example: 9 characters
            // fails, while 4 characters passes but is stored as an empty string on the next line.
            if (ssn.Length != 11 && ssn.Length != 4)
            {
                MessageBox.Show(Language.Get("PleaseInputValidSSN", Resources.PleaseInputValidSSN));
                mtxtSSN.Focus();
                return false;
            }

            if (ssn.Length == 4) ssn = string.Empty;
            UserLanguage = cmbLanguage.SelectedValue.ToString();

            return true;
        }

        /// <summary>
        /// Binds departments not flagged as deleted, then binds the role list. If the connection
        /// test fails, it returns before binding either combo.
        /// </summary>
        private void initDepartment()
        {
            SqlServer sqlServer = new SqlServer();
            if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return;
            sqlServer.CmdText = "Select DepartmentID,DepartmentName from dbo.Department Where FlagBeDeleted=0";
            DataTable dt = sqlServer.GetTable();
            cmbDepartment.DataSource = dt;
            cmbDepartment.DisplayMember = "DepartmentName";
            cmbDepartment.ValueMember = "DepartmentID";

            List<Role> roles = Role.GetAll();
            // Inserts a placeholder role with Id 0 at index 0. SavePayInfo treats index 0 as "no
            // role" and removes the user from every role.
            Role empRole = Role.NewRole();
            empRole.Id = 0;
            roles.Insert(0, empRole);
            cmbPower.DataSource = roles;
            cmbPower.DisplayMember = "RoleName";
            cmbPower.ValueMember = "ID";
            // The role list is kept in Tag so SavePayInfo can map the selected ID back to its Role
            // object.
            cmbPower.Tag = roles;
            
        }
        /// <summary>
        /// Binds every earn code, showing the name and using the ID as the value.
        /// </summary>
        private void initEarnCode()
        {
            SqlServer sqlServer = new SqlServer();
            if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return ;
            sqlServer.CmdText = "Select EarnCodeID,EarnCodeName from dbo.EarnCode ";
            DataTable dt = sqlServer.GetTable();
            cmbEarnCode.DataSource = dt;
            cmbEarnCode.DisplayMember ="EarnCodeName";
            cmbEarnCode.ValueMember = "EarnCodeID";
        }
        /// <summary>
        /// Builds the language choices from the column names of the Language table, leaving out the
        /// ID, key, date and count columns. Each remaining column is one language.
        /// </summary>
        private void initLanguage()
        {
            SqlServer sqlServer = new SqlServer();
            if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return;
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select [name],[name] [Value] From [dbo].[syscolumns] ");
            sbSql.AppendLine("where [id]=(");
            sbSql.AppendLine("select top 1 [id] from [dbo].[Sysobjects] ");
            sbSql.AppendLine("where [type]=N'u' and [name]=N'Language') ");
            sbSql.AppendLine("and [Name]<>'LanguageID' and [name]<>'Key' ");
            sbSql.AppendLine("and [Name]<>'creatdate' and [name]<>'updatedate' and [name]<>'Count' ");
            sqlServer.CmdText  =sbSql.ToString();
            DataTable dt = sqlServer.GetTable();
            foreach (DataRow dr in dt.Rows)
            {
                // Only the display column is translated, using the key "Language." plus the column
                // name and falling back to the raw name. Value keeps the raw column name, which is
                // what UserLanguage stores and fillUserInfo compares against.
                dr["name"] = Language.Get("Language." + dr["name"].ToString(), dr["name"].ToString());
            }
            cmbLanguage.DataSource = dt;
            cmbLanguage.DisplayMember = "name";
            cmbLanguage.ValueMember = "Value";


        }

        /// <summary>
        /// Reloads the grid with the user's pay-rate rows, showing the dates in short date format.
        /// </summary>
        private void initPayinfo()
        {
            // The grid is cleared before the connection check, so a failed connection leaves it
            // empty rather than holding stale rows.
            dgv_Hourlywage.Rows.Clear();
            SqlServer sqlServer = new SqlServer();
            if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return ;
            sqlServer.CmdText = "Select HourlyRate,EffectiveDate,ExpiryDate,CreatedDate from dbo.EmployeePayRate Where UserID=@UserID";
            sqlServer.Param("@UserID", newUser.Id);
            DataTable dt = sqlServer.GetTable();
            if (dt != null)
            {
                DataRow[] dr = dt.Select();
                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        dgv_Hourlywage.Rows.Add(new object[] { dr[i]["HourlyRate"],
                                                               Convert.ToDateTime(dr[i]["EffectiveDate"]).ToShortDateString(),
                                                               Convert.ToDateTime(dr[i]["ExpiryDate"]).ToShortDateString()});
                    }
                }
            }
        }


        /// <summary>
        /// Does two things: it reconciles the user's role membership with the role combo, then
        /// inserts a pay rate if one was typed in.
        /// </summary>
        public void SavePayInfo()
        {
            if (cmbPower.SelectedIndex > 0)
            {
                bool flag = false;
                List<Role> roles = (List<Role>)cmbPower.Tag;
               // Looks up the selected role by ID in the list stored in Tag by initDepartment.
               Role  role = roles.Find(d => d.Id == Convert.ToInt32(cmbPower.SelectedValue));
                if (newUser.Roles != null)
                {
                    foreach (Role r in newUser.Roles)
                    {
                        // Removes the user from every current role except the selected one. flag
                        // records that the user already belongs to the selected role, so AddMember
                        // runs only when they do not.
                        if (role.Id != r.Id)
                        {
                            r.RemoveMember(newUser);
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                }

                if (!flag)
                {
                    role.AddMember(newUser);
                }

            }
            else if (cmbPower.SelectedIndex == 0)
            {
                if (newUser.Roles != null)
                {
                    foreach (Role r in newUser.Roles)
                    {
                        r.RemoveMember(newUser);
                    }
                }
            }

            // An empty wage box skips the insert, so role changes can be saved without adding a
            // rate.
            string HourWage = tHourlyWage.Text.Trim();
            if (HourWage.Length > 0)
            {
                try
                {
                    decimal dHourWage = Convert.ToDecimal(HourWage);
                    DateTime effectiveDate = dateTimePickerEffecttivedate.Value.Date;
                    DateTime expiryDate = dateTimePickerExpiryDate.Value.Date;
                    // If the effective date falls after the expiry date, nothing is inserted and
                    // no message is shown. Equal dates are allowed. Only the date part is
                    // compared.
                    if (effectiveDate > expiryDate)
                        return ;
                    SqlServer sqlServer = new SqlServer();
                    if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        return ;
                    }
                    sqlServer.CmdText = "Insert Into dbo.EmployeePayRate (UserID,HourlyRate,EffectiveDate,ExpiryDate) Values(@UserID,@HourlyRate,@EffectiveDate,@ExpiryDate)";
                    sqlServer.Param("@UserID", newUser.Id);
                    sqlServer.Param("@HourlyRate", dHourWage);
                    sqlServer.Param("@EffectiveDate", effectiveDate);
                    sqlServer.Param("@ExpiryDate", expiryDate);
                    sqlServer.Execute();
                }
                catch 
                {
                    return ;
                }
            }
        }
        /// <summary>
        /// Untrimmed-free raw text of the wage box. It is not parsed or checked here.
        /// </summary>
        public string HourlyRate
        {
            get
            {
                return tHourlyWage.Text.Trim();
            }
        }

        /// <summary>
        /// Full DateTime from the picker, including the time part that SavePayInfo drops with
        /// .Date.
        /// </summary>
        public DateTime EffectiveDate 
        {
            get { return dateTimePickerEffecttivedate.Value; }
        }
        public DateTime ExpiryDate 
        {
            get { return dateTimePickerExpiryDate.Value; }
        }
        #endregion

        private void tabUserPayInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves, then reloads the grid so a newly inserted rate shows up, then clears the wage box
        /// so a second click does not insert the same rate again.
        /// </summary>
        private void btnAddPayinfo_Click(object sender, EventArgs e)
        {
            SavePayInfo();
            initPayinfo();
            tHourlyWage.Text = string.Empty;
        }
    }
}
