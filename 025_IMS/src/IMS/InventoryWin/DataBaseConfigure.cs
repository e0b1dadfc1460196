/*
 * A Windows Forms dialog that edits the database connection settings held in a shared
 * TableSystemConstants object and tests them. On Load the fields are filled from that object, and
 * a helper fills the DNS combo box. Each input's Enter handler calls _SetFieldStatus, which
 * enables only the next field in a fixed chain and disables every later field and Save, so the
 * user moves through the fields in order. The four octet boxes are checked one at a time as focus
 * enters the following box, and the hidden textBoxIPAddress collects the dotted address as it
 * grows. Save copies the fields into the shared object, derives the server name and address
 * through a helper, and closes the form only when a test connection succeeds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IMS.InventoryWin
{
    #region Class DatabaseConfigure

    public class DatabaseConfigure : System.Windows.Forms.Form
    {
        #region Control Variable Declaration

        private System.Windows.Forms.GroupBox groupBoxDatabaseConfigure;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.Label labelDatabaseInstance;
        private System.Windows.Forms.Label labelDatabaseName;
        private System.Windows.Forms.Label labelDatabaseLogin;
        private System.Windows.Forms.Label labelLoginPassword;
        private System.Windows.Forms.TextBox textBoxIPAddress;
        private System.Windows.Forms.TextBox textBoxDatabaseInstance;
        private System.Windows.Forms.TextBox textBoxDatabaseName;
        private System.Windows.Forms.TextBox textBoxDatabaseLogin;
        private System.Windows.Forms.TextBox textBoxLoginPassword;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.TextBox textBoxServerName;
        private System.Windows.Forms.TextBox textBoxIP1;
        private System.Windows.Forms.TextBox textBoxIP2;
        private System.Windows.Forms.TextBox textBoxIP3;
        private System.Windows.Forms.TextBox textBoxIP4;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label labelDot;
        private System.Windows.Forms.ComboBox comboBoxDNS;

        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Passed as the last argument to every _ValidateInteger call made for an octet box.
        /// </summary>
        System.Data.DataTable _textDataTable = new System.Data.DataTable();
        /// <summary>
        /// The object built here is replaced in the constructor, so all reads and writes go to the
        /// caller's instance.
        /// </summary>
        Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        /// <summary>
        /// Replaced on Load by the table that the helper returns after it fills comboBoxDNS.
        /// </summary>
        System.Data.DataTable _clientDNSDataTable = new System.Data.DataTable();

        #region Constructor

        /// <summary>
        /// Keeps a reference to the caller's object, so the _ClassName set here and every value
        /// later written by Save are seen by the caller. Language.Set runs after
        /// InitializeComponent, when every control already exists.
        /// </summary>
        public DatabaseConfigure(Utility.Entity.TableSystemConstants _systemConstants)
        {
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "DataBaseConfigure";
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        #endregion

        #region Dispose Form

        /// <summary>
        /// Disposes the designer container, which owns errorProvider, and then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Inside the group box, TabIndex values 7 to 17 run from comboBoxDNS
        /// through the octet boxes, server, instance, database name, login and password, the same
        /// order as the chain in _SetFieldStatus. textBoxIPAddress is created with Visible false.
        /// Each octet box accepts at most three characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseConfigure));
            this.groupBoxDatabaseConfigure = new System.Windows.Forms.GroupBox();
            this.comboBoxDNS = new System.Windows.Forms.ComboBox();
            this.textBoxIP4 = new System.Windows.Forms.TextBox();
            this.textBoxIP3 = new System.Windows.Forms.TextBox();
            this.textBoxIP2 = new System.Windows.Forms.TextBox();
            this.textBoxIP1 = new System.Windows.Forms.TextBox();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.labelServerName = new System.Windows.Forms.Label();
            this.textBoxLoginPassword = new System.Windows.Forms.TextBox();
            this.textBoxDatabaseLogin = new System.Windows.Forms.TextBox();
            this.textBoxDatabaseName = new System.Windows.Forms.TextBox();
            this.textBoxDatabaseInstance = new System.Windows.Forms.TextBox();
            this.textBoxIPAddress = new System.Windows.Forms.TextBox();
            this.labelLoginPassword = new System.Windows.Forms.Label();
            this.labelDatabaseLogin = new System.Windows.Forms.Label();
            this.labelDatabaseName = new System.Windows.Forms.Label();
            this.labelDatabaseInstance = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.labelDot = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBoxDatabaseConfigure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxDatabaseConfigure
            // 
            this.groupBoxDatabaseConfigure.Controls.Add(this.comboBoxDNS);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxIP4);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxIP3);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxIP2);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxIP1);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxServerName);
            this.groupBoxDatabaseConfigure.Controls.Add(this.labelServerName);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxLoginPassword);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxDatabaseLogin);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxDatabaseName);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxDatabaseInstance);
            this.groupBoxDatabaseConfigure.Controls.Add(this.textBoxIPAddress);
            this.groupBoxDatabaseConfigure.Controls.Add(this.labelLoginPassword);
            this.groupBoxDatabaseConfigure.Controls.Add(this.labelDatabaseLogin);
            this.groupBoxDatabaseConfigure.Controls.Add(this.labelDatabaseName);
            this.groupBoxDatabaseConfigure.Controls.Add(this.labelDatabaseInstance);
            this.groupBoxDatabaseConfigure.Controls.Add(this.labelIPAddress);
            this.groupBoxDatabaseConfigure.Controls.Add(this.labelDot);
            this.groupBoxDatabaseConfigure.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDatabaseConfigure.Location = new System.Drawing.Point(8, 16);
            this.groupBoxDatabaseConfigure.Name = "groupBoxDatabaseConfigure";
            this.groupBoxDatabaseConfigure.Size = new System.Drawing.Size(488, 352);
            this.groupBoxDatabaseConfigure.TabIndex = 0;
            this.groupBoxDatabaseConfigure.TabStop = false;
            this.groupBoxDatabaseConfigure.Text = "Configure database connection data";
            // 
            // comboBoxDNS
            // 
            this.comboBoxDNS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDNS.Location = new System.Drawing.Point(160, 32);
            this.comboBoxDNS.Name = "comboBoxDNS";
            this.comboBoxDNS.Size = new System.Drawing.Size(320, 23);
            this.comboBoxDNS.TabIndex = 7;
            this.comboBoxDNS.Enter += new System.EventHandler(comboBoxDNS_Enter);
            // 
            // textBoxIP4
            // 
            this.textBoxIP4.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxIP4.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorProvider.SetIconAlignment(this.textBoxIP4, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.errorProvider.SetIconPadding(this.textBoxIP4, 2);
            this.textBoxIP4.Location = new System.Drawing.Point(320, 80);
            this.textBoxIP4.MaxLength = 3;
            this.textBoxIP4.Name = "textBoxIP4";
            this.textBoxIP4.Size = new System.Drawing.Size(40, 21);
            this.textBoxIP4.TabIndex = 11;
            this.textBoxIP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxIP4.Enter += new System.EventHandler(textBoxIP4_Enter);
            // 
            // textBoxIP3
            // 
            this.textBoxIP3.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxIP3.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorProvider.SetIconAlignment(this.textBoxIP3, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.errorProvider.SetIconPadding(this.textBoxIP3, 2);
            this.textBoxIP3.Location = new System.Drawing.Point(272, 80);
            this.textBoxIP3.MaxLength = 3;
            this.textBoxIP3.Name = "textBoxIP3";
            this.textBoxIP3.Size = new System.Drawing.Size(40, 21);
            this.textBoxIP3.TabIndex = 10;
            this.textBoxIP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxIP3.Enter += new System.EventHandler(textBoxIP3_Enter);
            // 
            // textBoxIP2
            // 
            this.textBoxIP2.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxIP2.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorProvider.SetIconAlignment(this.textBoxIP2, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.errorProvider.SetIconPadding(this.textBoxIP2, 2);
            this.textBoxIP2.Location = new System.Drawing.Point(216, 80);
            this.textBoxIP2.MaxLength = 3;
            this.textBoxIP2.Name = "textBoxIP2";
            this.textBoxIP2.Size = new System.Drawing.Size(40, 21);
            this.textBoxIP2.TabIndex = 9;
            this.textBoxIP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxIP2.Enter += new System.EventHandler(textBoxIP2_Enter);
            // 
            // textBoxIP1
            // 
            this.textBoxIP1.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxIP1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorProvider.SetIconAlignment(this.textBoxIP1, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.errorProvider.SetIconPadding(this.textBoxIP1, 2);
            this.textBoxIP1.Location = new System.Drawing.Point(160, 80);
            this.textBoxIP1.MaxLength = 3;
            this.textBoxIP1.Name = "textBoxIP1";
            this.textBoxIP1.Size = new System.Drawing.Size(40, 21);
            this.textBoxIP1.TabIndex = 8;
            this.textBoxIP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxIP1.Enter += new System.EventHandler(textBoxIP1_Enter);
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxServerName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxServerName.Location = new System.Drawing.Point(160, 128);
            this.textBoxServerName.MaxLength = 30;
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(200, 21);
            this.textBoxServerName.TabIndex = 13;
            this.textBoxServerName.Enter += new System.EventHandler(textBoxServerName_Enter);
            // 
            // labelServerName
            // 
            this.labelServerName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerName.Location = new System.Drawing.Point(8, 128);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(152, 16);
            this.labelServerName.TabIndex = 2;
            this.labelServerName.Text = "Server/&Computer Name:";
            this.labelServerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLoginPassword
            // 
            this.textBoxLoginPassword.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLoginPassword.Location = new System.Drawing.Point(160, 320);
            this.textBoxLoginPassword.MaxLength = 30;
            this.textBoxLoginPassword.Name = "textBoxLoginPassword";
            this.textBoxLoginPassword.PasswordChar = '*';
            this.textBoxLoginPassword.Size = new System.Drawing.Size(200, 21);
            this.textBoxLoginPassword.TabIndex = 17;
            this.textBoxLoginPassword.Enter += new System.EventHandler(textBoxLoginPassword_Enter);
            // 
            // textBoxDatabaseLogin
            // 
            this.textBoxDatabaseLogin.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDatabaseLogin.Location = new System.Drawing.Point(160, 272);
            this.textBoxDatabaseLogin.MaxLength = 30;
            this.textBoxDatabaseLogin.Name = "textBoxDatabaseLogin";
            this.textBoxDatabaseLogin.Size = new System.Drawing.Size(200, 21);
            this.textBoxDatabaseLogin.TabIndex = 16;
            this.textBoxDatabaseLogin.Enter += new System.EventHandler(textBoxDatabaseLogin_Enter);
            // 
            // textBoxDatabaseName
            // 
            this.textBoxDatabaseName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDatabaseName.Location = new System.Drawing.Point(160, 224);
            this.textBoxDatabaseName.MaxLength = 30;
            this.textBoxDatabaseName.Name = "textBoxDatabaseName";
            this.textBoxDatabaseName.Size = new System.Drawing.Size(200, 21);
            this.textBoxDatabaseName.TabIndex = 15;
            this.textBoxDatabaseName.Enter += new System.EventHandler(textBoxDatabaseName_Enter);
            // 
            // textBoxDatabaseInstance
            // 
            this.textBoxDatabaseInstance.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDatabaseInstance.Location = new System.Drawing.Point(160, 176);
            this.textBoxDatabaseInstance.MaxLength = 30;
            this.textBoxDatabaseInstance.Name = "textBoxDatabaseInstance";
            this.textBoxDatabaseInstance.Size = new System.Drawing.Size(200, 21);
            this.textBoxDatabaseInstance.TabIndex = 14;
            this.textBoxDatabaseInstance.Enter += new System.EventHandler(textBoxDatabaseInstance_Enter);
            // 
            // textBoxIPAddress
            // 
            this.textBoxIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxIPAddress.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxIPAddress.Location = new System.Drawing.Point(160, 104);
            this.textBoxIPAddress.MaxLength = 30;
            this.textBoxIPAddress.Name = "textBoxIPAddress";
            this.textBoxIPAddress.Size = new System.Drawing.Size(200, 21);
            this.textBoxIPAddress.TabIndex = 12;
            this.textBoxIPAddress.Visible = false;
            this.textBoxIPAddress.Enter += new System.EventHandler(textBoxIPAddress_Enter);
            // 
            // labelLoginPassword
            // 
            this.labelLoginPassword.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLoginPassword.Location = new System.Drawing.Point(8, 320);
            this.labelLoginPassword.Name = "labelLoginPassword";
            this.labelLoginPassword.Size = new System.Drawing.Size(152, 16);
            this.labelLoginPassword.TabIndex = 6;
            this.labelLoginPassword.Text = "Database Login &Password:";
            this.labelLoginPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDatabaseLogin
            // 
            this.labelDatabaseLogin.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDatabaseLogin.Location = new System.Drawing.Point(8, 272);
            this.labelDatabaseLogin.Name = "labelDatabaseLogin";
            this.labelDatabaseLogin.Size = new System.Drawing.Size(152, 16);
            this.labelDatabaseLogin.TabIndex = 5;
            this.labelDatabaseLogin.Text = "Database &Login Name:";
            this.labelDatabaseLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDatabaseName
            // 
            this.labelDatabaseName.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDatabaseName.Location = new System.Drawing.Point(8, 224);
            this.labelDatabaseName.Name = "labelDatabaseName";
            this.labelDatabaseName.Size = new System.Drawing.Size(152, 16);
            this.labelDatabaseName.TabIndex = 4;
            this.labelDatabaseName.Text = "Database &Name:";
            this.labelDatabaseName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDatabaseInstance
            // 
            this.labelDatabaseInstance.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDatabaseInstance.Location = new System.Drawing.Point(8, 176);
            this.labelDatabaseInstance.Name = "labelDatabaseInstance";
            this.labelDatabaseInstance.Size = new System.Drawing.Size(152, 16);
            this.labelDatabaseInstance.TabIndex = 3;
            this.labelDatabaseInstance.Text = "Database &Instance:";
            this.labelDatabaseInstance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIPAddress.Location = new System.Drawing.Point(8, 32);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(152, 16);
            this.labelIPAddress.TabIndex = 0;
            this.labelIPAddress.Text = "I&P Address:";
            this.labelIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDot
            // 
            this.labelDot.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDot.Location = new System.Drawing.Point(206, 80);
            this.labelDot.Name = "labelDot";
            this.labelDot.Size = new System.Drawing.Size(152, 16);
            this.labelDot.TabIndex = 1;
            this.labelDot.Text = ".                .                 .";
            this.labelDot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(384, 376);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(50, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "&Save";
            this.buttonSave.Click += new System.EventHandler(buttonSave_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.Location = new System.Drawing.Point(448, 376);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(50, 23);
            this.buttonExit.TabIndex = 2;
            this.buttonExit.Text = "&Exit";
            this.buttonExit.Click += new System.EventHandler(buttonExit_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // DatabaseConfigure
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(504, 402);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBoxDatabaseConfigure);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DatabaseConfigure";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Database Configuration";
            this.Load += new System.EventHandler(DatabaseConfigure_Load);
            this.groupBoxDatabaseConfigure.ResumeLayout(false);
            this.groupBoxDatabaseConfigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Data Load event

        /// <summary>
        /// The octet boxes start empty, so the stored address appears only in the hidden
        /// textBoxIPAddress until the user enters new octets or picks a combo entry.
        /// </summary>
        private void DatabaseConfigure_Load(object sender, System.EventArgs e)
        {
            _clientDNSDataTable = Utility.Business.DataBaseMaintain._VELLENOClientIPComboBox(_systemConstants, comboBoxDNS);

            textBoxIP1.Text = textBoxIP2.Text = textBoxIP3.Text = textBoxIP4.Text = "";
            textBoxIPAddress.Text = _systemConstants._IPAddress;
            textBoxServerName.Text = _systemConstants._ServerName;
            textBoxDatabaseInstance.Text = _systemConstants._DBInstanceName;
            textBoxDatabaseName.Text = _systemConstants._DatabaseName;
            // The login always starts as "sa" and is not read from the shared object.
            textBoxDatabaseLogin.Text = "sa";
            // The password box holds a fixed run of asterisks, not a stored password. Unless it is
            // retyped, Save keeps the password already held.
            textBoxLoginPassword.Text = "*************";
            // Putting focus on the combo box raises its Enter event, which sets the starting
            // state: only IP1 and the database name are enabled.
            comboBoxDNS.Select();
            comboBoxDNS.Focus();
        }

        #endregion

        #region comboBoxDNS Enter Event

        /// <summary>
        /// Reentering the combo box enables IP1 again after the combo route in textBoxIP1_Enter has
        /// disabled it.
        /// </summary>
        private void comboBoxDNS_Enter(object sender, System.EventArgs e)
        {
            _SetFieldStatus("comboBoxDNS");
        }

        #endregion

        #region textBoxIP1 Enter Event

        /// <summary>
        /// Chooses between two routes. If a combo entry above index 0 is selected, its
        /// SelectedValue becomes the address, the octet, server and instance boxes are cleared, IP1
        /// is disabled and focus jumps to the database name, skipping the octet chain. Otherwise
        /// (index 0, or -1 with nothing selected) the user types the octets by hand. The Refresh
        /// calls repaint the cleared boxes at once.
        /// </summary>
        private void textBoxIP1_Enter(object sender, System.EventArgs e)
        {
            if (comboBoxDNS.SelectedIndex > 0)
            {
                textBoxIP1.Text = textBoxIP2.Text = textBoxIP3.Text = textBoxIP4.Text = textBoxDatabaseInstance.Text = textBoxServerName.Text = "";
                textBoxIPAddress.Text = comboBoxDNS.SelectedValue.ToString();
                textBoxIP1.Enabled = false;
                this.textBoxIP1.Refresh();
                this.textBoxIP2.Refresh();
                this.textBoxIP3.Refresh();
                this.textBoxIP4.Refresh();
                this.textBoxServerName.Refresh();
                this.textBoxDatabaseInstance.Refresh();
                textBoxDatabaseName.Select();
                textBoxDatabaseName.Focus();
            }
            else
                _SetFieldStatus("textBoxIP1");
        }

        #endregion

        #region textBoxIP2 Enter Event

        /// <summary>
        /// Checks IP1 when focus enters IP2. A blank octet becomes "0" first. The helper gets the
        /// bounds 0 and 255, and a null result counts as valid. Example: IP1 "192" clears the error
        /// icon, sets the address to "192" and enables IP3. For "300" the error is shown and focus
        /// goes back to IP1, whose Enter handler resets the chain at IP1.
        /// </summary>
        private void textBoxIP2_Enter(object sender, System.EventArgs e)
        {
            if (textBoxIP1.Text.ToString().Trim().Length == 0)
                textBoxIP1.Text = "0";
            string errorMeassage = Utility.Business.ValidateNumeric._ValidateInteger(textBoxIP1.Text.ToString().Trim(), 0, 255, _textDataTable);
            if (errorMeassage == null)
            {
                errorProvider.SetError(textBoxIP1, "");
                textBoxIPAddress.Text = textBoxIP1.Text.ToString().Trim();
                textBoxIPAddress.Refresh();
                _SetFieldStatus("textBoxIP2");
            }
            else
            {
                errorProvider.SetError(textBoxIP1, errorMeassage);
                textBoxIP1.Select();
                textBoxIP1.Focus();
            }
        }

        #endregion

        #region textBoxIP3 Enter Event

        /// <summary>
        /// Same check for IP2, run as focus enters IP3. Example: "192" and "168" give the address
        /// "192.168".
        /// </summary>
        private void textBoxIP3_Enter(object sender, System.EventArgs e)
        {
            if (textBoxIP2.Text.ToString().Trim().Length == 0) textBoxIP2.Text = "0";
            string errorMeassage = Utility.Business.ValidateNumeric._ValidateInteger(textBoxIP2.Text.ToString().Trim(), 0, 255, _textDataTable);
            if (errorMeassage == null)
            {
                errorProvider.SetError(textBoxIP2, "");
                textBoxIPAddress.Text = textBoxIP1.Text.ToString().Trim() + "." + textBoxIP2.Text.ToString().Trim();
                textBoxIPAddress.Refresh();
                _SetFieldStatus("textBoxIP3");
            }
            else
            {
                errorProvider.SetError(textBoxIP2, errorMeassage);
                textBoxIP2.Select();
                textBoxIP2.Focus();
            }
        }

        #endregion

        #region textBoxIP4 Enter Event

        /// <summary>
        /// Same check for IP3, run as focus enters IP4. Example: the address becomes "192.168.1".
        /// </summary>
        private void textBoxIP4_Enter(object sender, System.EventArgs e)
        {
            if (textBoxIP3.Text.ToString().Trim().Length == 0) textBoxIP3.Text = "0";
            string errorMeassage = Utility.Business.ValidateNumeric._ValidateInteger(textBoxIP3.Text.ToString().Trim(), 0, 255, _textDataTable);
            if (errorMeassage == null)
            {
                errorProvider.SetError(textBoxIP3, "");
                textBoxIPAddress.Text = textBoxIP1.Text.ToString().Trim() + "." + textBoxIP2.Text.ToString().Trim() + "." + textBoxIP3.Text.ToString().Trim();
                textBoxIPAddress.Refresh();
                _SetFieldStatus("textBoxIP4");
            }
            else
            {
                errorProvider.SetError(textBoxIP3, errorMeassage);
                textBoxIP3.Select();
                textBoxIP3.Focus();
            }
        }

        #endregion

        #region textBoxIPAddress Enter Event

        private void textBoxIPAddress_Enter(object sender, System.EventArgs e)
        {
            if (textBoxIP4.Text.ToString().Trim().Length == 0) textBoxIP4.Text = "0";
            string errorMeassage = Utility.Business.ValidateNumeric._ValidateInteger(textBoxIP4.Text.ToString().Trim(), 0, 255, _textDataTable);
            if (errorMeassage == null)
            {
                errorProvider.SetError(textBoxIP4, "");
                textBoxIPAddress.Text = textBoxIP1.Text.ToString().Trim() + "." + textBoxIP2.Text.ToString().Trim() + "." + textBoxIP3.Text.ToString().Trim() + "." + textBoxIP4.Text.ToString().Trim();
                _SetFieldStatus("textBoxIPAddress");
                if (textBoxIPAddress.Text.ToString().Trim() == "0.0.0.0")
                {
                    textBoxIPAddress.Text = "";
                    textBoxServerName.Select();
                    textBoxServerName.Focus();
                }
                textBoxIPAddress.Refresh();
            }
            else
            {
                errorProvider.SetError(textBoxIP4, errorMeassage);
                textBoxIP4.Select();
                textBoxIP4.Focus();
            }
        }

        #endregion

        #region textBoxServerName Enter Event

        private void textBoxServerName_Enter(object sender, System.EventArgs e)
        {
            if (textBoxIP4.Text.ToString().Trim().Length == 0) textBoxIP4.Text = "0";
            string errorMeassage = Utility.Business.ValidateNumeric._ValidateInteger(textBoxIP4.Text.ToString().Trim(), 0, 255, _textDataTable);
            if (errorMeassage == null)
            {
                errorProvider.SetError(textBoxIP4, "");
                textBoxIPAddress.Text = textBoxIP1.Text.ToString().Trim() + "." + textBoxIP2.Text.ToString().Trim() + "." + textBoxIP3.Text.ToString().Trim() + "." + textBoxIP4.Text.ToString().Trim();
                _SetFieldStatus("textBoxServerName");
                if (textBoxIPAddress.Text.ToString().Trim() == "0.0.0.0")
                {
                    textBoxIPAddress.Text = "";
                }
            }
            else
            {
                errorProvider.SetError(textBoxIP4, errorMeassage);
                textBoxIP4.Select();
                textBoxIP4.Focus();
            }
        }

        #endregion

        #region textBoxDatabaseInstance Enter Event

        /// <summary>
        /// Entering the instance box unlocks the database name.
        /// </summary>
        private void textBoxDatabaseInstance_Enter(object sender, System.EventArgs e)
        {
            _SetFieldStatus("textBoxDatabaseInstance");
        }

        #endregion

        #region textBoxDatabaseName Enter Event

        /// <summary>
        /// This box is reached either by the combo route or after the instance box, and in both
        /// cases it unlocks the login.
        /// </summary>
        private void textBoxDatabaseName_Enter(object sender, System.EventArgs e)
        {
            _SetFieldStatus("textBoxDatabaseName");
        }

        #endregion

        #region textBoxDatabaseLogin Enter Event

        /// <summary>
        /// Entering the login box unlocks the password box.
        /// </summary>
        private void textBoxDatabaseLogin_Enter(object sender, System.EventArgs e)
        {
            _SetFieldStatus("textBoxDatabaseLogin");
        }

        #endregion

        #region textBoxLoginPassword Enter Event

        /// <summary>
        /// Entering the password box is the only step that enables Save.
        /// </summary>
        private void textBoxLoginPassword_Enter(object sender, System.EventArgs e)
        {
            _SetFieldStatus("textBoxLoginPassword");
        }

        #endregion

        #region Set Field Status Function

        /// <summary>
        /// First resets every input's background to AliceBlue. The matching case then marks the
        /// current field LightBlue, enables the next field, and disables Save and every field after
        /// the next one, greying them WhiteSmoke. Fields earlier in the chain keep their enabled
        /// state, so the user can go back. Example: "textBoxIP2" enables IP3 and disables IP4
        /// through the password and Save. A name that matches no case leaves the enabled states as
        /// they were, with every background AliceBlue.
        /// </summary>
        private void _SetFieldStatus(string _fieldName)
        {
            comboBoxDNS.BackColor = textBoxIP1.BackColor = textBoxIP2.BackColor = textBoxIP3.BackColor = textBoxIP4.BackColor
                = textBoxIPAddress.BackColor = textBoxServerName.BackColor = textBoxDatabaseInstance.BackColor
                = textBoxDatabaseName.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.AliceBlue;

            switch (_fieldName)
            {
                // Enables two routes at once: manual octets through IP1, or the combo route
                // straight to the database name.
                case "comboBoxDNS":
                    textBoxIP1.Enabled = textBoxDatabaseName.Enabled = true;
                    comboBoxDNS.BackColor = Color.LightBlue;
                    textBoxIP2.Enabled = textBoxIP3.Enabled = textBoxIP4.Enabled = textBoxIPAddress.Enabled = textBoxServerName.Enabled = textBoxDatabaseInstance.Enabled = textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxIP2.BackColor = textBoxIP3.BackColor = textBoxIP4.BackColor = textBoxIPAddress.BackColor = textBoxServerName.BackColor = textBoxDatabaseInstance.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                case "textBoxIP1":
                    textBoxIP2.Enabled = true;
                    textBoxIP1.BackColor = Color.LightBlue;
                    textBoxIP3.Enabled = textBoxIP4.Enabled = textBoxIPAddress.Enabled = textBoxServerName.Enabled = textBoxDatabaseInstance.Enabled = textBoxDatabaseName.Enabled = textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxIP3.BackColor = textBoxIP4.BackColor = textBoxIPAddress.BackColor = textBoxServerName.BackColor = textBoxDatabaseInstance.BackColor = textBoxDatabaseName.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                case "textBoxIP2":
                    textBoxIP3.Enabled = true;
                    textBoxIP2.BackColor = Color.LightBlue;
                    textBoxIP4.Enabled = textBoxIPAddress.Enabled = textBoxServerName.Enabled = textBoxDatabaseInstance.Enabled = textBoxDatabaseName.Enabled = textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxIP4.BackColor = textBoxIPAddress.BackColor = textBoxServerName.BackColor = textBoxDatabaseInstance.BackColor = textBoxDatabaseName.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                case "textBoxIP3":
                    textBoxIP4.Enabled = true;
                    textBoxIP3.BackColor = Color.LightBlue;
                    textBoxIPAddress.Enabled = textBoxServerName.Enabled = textBoxDatabaseInstance.Enabled = textBoxDatabaseName.Enabled = textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxIPAddress.BackColor = textBoxServerName.BackColor = textBoxDatabaseInstance.BackColor = textBoxDatabaseName.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                // Leaving the octets through IP4 or through the address box both unlock the server
                // name.
                case "textBoxIP4":
                    textBoxServerName.Enabled = true;
                    textBoxIP4.BackColor = Color.LightBlue;
                    textBoxDatabaseInstance.Enabled = textBoxDatabaseName.Enabled = textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxDatabaseInstance.BackColor = textBoxDatabaseName.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                case "textBoxIPAddress":
                    textBoxServerName.Enabled = true;
                    textBoxDatabaseInstance.Enabled = textBoxDatabaseName.Enabled = textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxIPAddress.BackColor = Color.LightBlue;
                    textBoxDatabaseInstance.BackColor = textBoxDatabaseName.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                case "textBoxServerName":
                    textBoxDatabaseInstance.Enabled = true;
                    textBoxDatabaseName.Enabled = textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxServerName.BackColor = Color.LightBlue;
                    textBoxDatabaseName.BackColor = textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                case "textBoxDatabaseInstance":
                    textBoxDatabaseName.Enabled = true;
                    textBoxDatabaseLogin.Enabled = textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxDatabaseInstance.BackColor = Color.LightBlue;
                    textBoxDatabaseLogin.BackColor = textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                case "textBoxDatabaseName":
                    textBoxDatabaseLogin.Enabled = true;
                    textBoxLoginPassword.Enabled = buttonSave.Enabled = false;
                    textBoxDatabaseName.BackColor = Color.LightBlue;
                    textBoxLoginPassword.BackColor = Color.WhiteSmoke;
                    break;

                // Only the password box follows, so nothing needs greying, and Save stays disabled
                // until the password box is entered.
                case "textBoxDatabaseLogin":
                    textBoxLoginPassword.Enabled = true;
                    buttonSave.Enabled = false;
                    textBoxDatabaseLogin.BackColor = Color.LightBlue;
                    break;

                // This is the only case that enables Save.
                case "textBoxLoginPassword":
                    buttonSave.Enabled = true;
                    textBoxLoginPassword.BackColor = Color.LightBlue;
                    break;
            }
        }

        #endregion

        #region Save the Database Config and Prepare Database Connection String Button CLick Event

        /// <summary>
        /// Writes happen before the connection test, so the shared object keeps the new values even
        /// if the test fails, and the form then stays open. _DBServerName and _ServerIPAddress are
        /// cleared first so the helper below derives them only from the fields just copied.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            _systemConstants._DBServerName = _systemConstants._ServerIPAddress = "";
            _systemConstants._IPAddress = textBoxIPAddress.Text.ToString().Trim();
            _systemConstants._ServerName = textBoxServerName.Text.ToString().Trim();
            _systemConstants._DBInstanceName = textBoxDatabaseInstance.Text.ToString().Trim();
            _systemConstants._DatabaseName = textBoxDatabaseName.Text.ToString().Trim(); ;
            _systemConstants._DBUserID = textBoxDatabaseLogin.Text.ToString().Trim();
            // If the box still holds the placeholder text set on Load, the stored password is left
            // unchanged. Any other text is trimmed and stored.
            if (textBoxLoginPassword.Text.ToString() != "*************")
                _systemConstants._DBPassword = textBoxLoginPassword.Text.ToString().Trim();

            // Must run after the fields are copied, because it derives the server name and address
            // from them.
            Utility.Business.DataBaseMaintain._SetFullDBServerNameIPAddress(_systemConstants);

            // The window title is passed to the connect helper.
            if (Utility.Business.ConnectSQLServer._ConnectDataBaseServer(_systemConstants, this.Text.ToString()))
            {
                // On success, the server's host name is looked up and shown in a message before
                // the form closes.
                string _hostName = Utility.Business.RetrieveSystemDataBySQL._RetrieveHostNameRunningServer(_systemConstants);
                Utility.Business.PopupMessageBox._PopUpMeassageInformation(this.Text.ToString(), "Connect SQL Server Succcess !!!" + "\n\nRunning Server Host Name:" + _hostName);
                Close();
            }
        }

        #endregion

        #region Exit Button Click Event

        /// <summary>
        /// Closes without copying any field into the shared object.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
    #endregion
}
