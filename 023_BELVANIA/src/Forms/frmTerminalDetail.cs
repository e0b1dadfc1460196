/*
 * Dialog for adding or editing one terminal record and its database login settings. The
 * parameterless constructor opens it in add mode, and the Terminal constructor opens it in edit
 * mode. The Load handler fills the controls from _terminal, or creates a new Terminal in add mode.
 * On OK, validateInput copies the trimmed control text into the private scratch fields and checks
 * terminal uniqueness. btnOK_Click then writes those fields onto _terminal, saves it, registers
 * its connection string and closes with OK. The type combo and displayCashDrawer keep the
 * cash-drawer choice forced to No for console terminals.
 */
namespace BELVANIA.Forms
{
   using System;
   using System.Windows.Forms;
   using BELVANIA.Business;
   using BELVANIA.ConnectionPool;
   using BELVANIA.Properties;

   /// <summary>
   /// 终端信息管理界面
   /// </summary>
   public class frmTerminalDetail : Form
   {
      /// <summary>
      /// These scratch fields are filled only by validateInput and read by btnOK_Click, so they
      /// hold current values only after validateInput has returned true.
      /// </summary>
      private string terminalNumber;
      private string terminalName;
      /// <summary>
      /// No control feeds hostName. Load copies it from _terminal and btnOK_Click writes it back,
      /// so the stored host name passes through unchanged.
      /// </summary>
      private string hostName;
      private string ip;
      private string dbInstance;
      private string dbName;
      private string dbLoginName;
      private string dbLoginPwd;
      private int terminalTypeId;
      private bool flagCashDrawer;      //收银抽屉
      private TextBox txtTerminalName;
      private Label label3;
      private Label label2;
      private TextBox txtTerminalNumber;
      private Label label1;
      /// <summary>
      /// Despite its name, this box carries the IP address: Load fills it from IPAddress and
      /// validateInput reads it into ip.
      /// </summary>
      private TextBox txtHostName;
      private Label lblErrMsg;
      private Button btnCancel;
      private Button btnOK;
      private Label label4;
      private Label label5;
      private TextBox tbDBLoginName;
      private TextBox tbDBLoginPwd;
      private Label label6;
      private ComboBox cbTerminalType;
      private Label label7;
      private TextBox tbDBName;
      private Label label8;
      private TextBox tbDBInstanceName;
      private Label label9;
      //收银抽屉
      private RadioButton rbCashDrawerYes;
      private RadioButton rbCashDrawerNo;
      /// <summary>
      /// In add mode this stays null until the Load handler creates a new Terminal.
      /// </summary>
      private Terminal _terminal = null;    //终端
      private bool _isEditMode = false;     //编辑模式
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Initializes a new instance of the <see cref="frmTerminalDetail"/> class.
      /// </summary>
      public frmTerminalDetail()
      {
         InitializeComponent();
         // Runs after InitializeComponent so that every control already exists when its text is
         // localized.
         Language.Set(this);
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="frmTerminalDetail"/> class.
      /// </summary>
      /// <param name="terminal">The terminal.</param>
      public frmTerminalDetail(Terminal terminal)
         : this()
      {
         this._terminal = terminal;
         this._isEditMode = true;
      }

      private void frmTerminalDetail_Load(object sender, EventArgs e)
      {
         this.lblErrMsg.Text = String.Empty;

         // In edit mode the number is locked, because the uniqueness checks and ConnectionPool.Add
         // identify the terminal by it.
         this.txtTerminalNumber.ReadOnly = this._isEditMode;

         //载入终端类型列表
         String[] terminalTypeList = System.Enum.GetNames(typeof(TerminalType));
         // Items are the enum names in declaration order, and the code treats each item's index as
         // the TerminalTypeID value.
         this.cbTerminalType.Items.Clear();
         foreach (String type in terminalTypeList)
         {
            this.cbTerminalType.Items.Add(type);
         }

         if (this._isEditMode)
         {
            this.txtTerminalNumber.Text = this._terminal.TerminalNumber;
            this.txtTerminalName.Text = this._terminal.TerminalName;
            this.txtHostName.Text = this._terminal.IPAddress;
            this.tbDBInstanceName.Text = this._terminal.DBInstanceName;
            this.tbDBName.Text = this._terminal.DBName;
            this.tbDBLoginName.Text = this._terminal.DBLoginName;
            this.tbDBLoginPwd.Text = this._terminal.DBLoginPwd;
         }
         else
         {
            // A new terminal supplies default values for the type, host name and cash-drawer flag
            // read below.
            this._terminal = new Terminal();
         }
         //新增和编辑都需要的
         this.hostName = this._terminal.HostName;
         // Setting SelectedIndex raises cbTerminalType_SelectedIndexChanged, which already calls
         // displayCashDrawer. The id must be a valid index into the enum names, or the assignment
         // throws.
         this.cbTerminalType.SelectedIndex = this._terminal.TerminalTypeID;
         displayCashDrawer(this._terminal.Type == TerminalType.Console);
         //权限管理
         this.btnOK.Enabled = App.HasPermission("Terminal", PermissionType.Write);
      }

      //进行收银抽屉设置时显示
      private void displayCashDrawer(Boolean isConsoleTerminal)
      {
         // A console terminal gets no cash-drawer choice: both buttons are disabled and forced to
         // No. Otherwise the buttons show the terminal's stored flag.
         if (isConsoleTerminal)
         {
            this.rbCashDrawerYes.Enabled = this.rbCashDrawerNo.Enabled = false;
            this.rbCashDrawerYes.Checked = false;
            this.rbCashDrawerNo.Checked = true;
         }
         else
         {
            this.rbCashDrawerYes.Enabled = this.rbCashDrawerNo.Enabled = true;
            this.rbCashDrawerYes.Checked = this._terminal.FlagCashDrawer;
            this.rbCashDrawerNo.Checked = !this._terminal.FlagCashDrawer;
         }
      }

      private void btnOK_Click(object sender, EventArgs e)
      {
         // If validation fails, _terminal is left untouched and lblErrMsg already holds the
         // reason.
         if (validateInput())
         {
            this._terminal.TerminalNumber = this.terminalNumber;
            this._terminal.TerminalName = this.terminalName;
            this._terminal.HostName = this.hostName;
            this._terminal.IPAddress = this.ip;
            this._terminal.DBInstanceName = this.dbInstance;
            this._terminal.DBName = this.dbName;
            this._terminal.DBLoginName = this.dbLoginName;
            this._terminal.DBLoginPwd = this.dbLoginPwd;
            this._terminal.TerminalTypeID = this.terminalTypeId;
            this._terminal.FlagCashDrawer = this.flagCashDrawer;  //收银抽屉

            try
            {
               if (this._isEditMode)
                  this._terminal.Update();
               else
                  this._terminal.Insert();

               // Runs only after Update or Insert succeeds. The new or changed connection string
               // is then registered under the terminal number.
               ConnectionPool.Add(this._terminal.TerminalNumber, this._terminal.ConnectionString);

               DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
               // On failure the message is shown and DialogResult is not set, so the dialog stays
               // open for correction.
               App.Info(ex.Message);
            }
         }
      }

      private void btnCancel_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
      }

      /// <summary>
      /// Validates the input.
      /// </summary>
      /// <returns></returns>
      private bool validateInput()
      {
         // Fields are checked in form order, and the first empty required field stops validation,
         // shows its message and takes focus.
         this.terminalNumber = this.txtTerminalNumber.Text.Trim();
         if (terminalNumber == String.Empty)
         {
            this.lblErrMsg.Text = Language.Get("PleaseFirstInputTerminalNumber", Resources.PleaseFirstInputTerminalNumber);
            this.txtTerminalNumber.Focus();
            return false;
         }

         this.terminalName = this.txtTerminalName.Text.Trim();
         if (this.terminalName == String.Empty)
         {
            this.lblErrMsg.Text = Language.Get("PleaseFirstInputTerminalName", Resources.PleaseFirstInputTerminalName);
            this.txtTerminalName.Focus();
            return false;
         }

         this.ip = this.txtHostName.Text.Trim();
         if (this.ip == String.Empty)
         {
            this.lblErrMsg.Text = Language.Get("PleaseFirstInputIpAddress", Resources.PleaseFirstInputIpAddress);
            this.txtHostName.Focus();
            return false;
         }

         // The instance name is the only text field that may be left empty.
         this.dbInstance = this.tbDBInstanceName.Text.Trim();

         this.dbName = this.tbDBName.Text.Trim();
         if (this.dbName == String.Empty)
         {
            this.lblErrMsg.Text = Language.Get("PleaseFirstInputDatabaseName", Resources.PleaseFirstInputDatabaseName);
            this.tbDBName.Focus();
            return false;
         }

         this.dbLoginName = this.tbDBLoginName.Text.Trim();
         if (this.dbLoginName == String.Empty)
         {
            this.lblErrMsg.Text = Language.Get("PleaseFirstInputDatabaseLoginName", Resources.PleaseFirstInputDatabaseLoginName);
            this.tbDBLoginName.Focus();
            return false;
         }

         // The password is taken exactly as typed, without trimming, and may be empty.
         this.dbLoginPwd = tbDBLoginPwd.Text;

         this.terminalTypeId = this.cbTerminalType.SelectedIndex;

         //关于终端的唯一性验证,收银端不能重复定义,POS每台机器机器只能定义一个
         Terminal checkTerminal;

         // Only one console terminal may exist in the whole table.
         if (this.terminalTypeId == (int)TerminalType.Console)
         {
            checkTerminal = Terminal.GetConsoleTerminal();
            if (null != checkTerminal)
            {
               // A console found here is a conflict unless the form is editing that very terminal,
               // as matched by terminal number.
               if ((!this._isEditMode) || (this._isEditMode && checkTerminal.TerminalNumber != this._terminal.TerminalNumber))
               {
                  this.lblErrMsg.Text = Language.Get("OnlyOneConsoleTerminalCanBeDefined", Resources.OnlyOneConsoleTerminalCanBeDefined);
                  this.cbTerminalType.Focus();
                  return false; //只能定义一个服务器端
               }
            }
         }
         else
         {
            // For any other type, a terminal with TerminalTypeID 0 at the same IP is a conflict.
            // Single quotes are doubled for the SQL literal, so an IP typed as a'b becomes 'a''b'.
            checkTerminal = Terminal.GetOne(String.Format("[TerminalTypeID] = 0 AND [IPAddress] = '{0}'", this.ip.Replace("'", "''")));
            if (null != checkTerminal)
            {
               if ((!this._isEditMode) || (this._isEditMode && checkTerminal.TerminalNumber != this._terminal.TerminalNumber))
               {
                  this.lblErrMsg.Text = Language.Get("OnlyOnePOSCanBeDefinedOnAMachine", Resources.OnlyOnePOSCanBeDefinedOnAMachine);
                  this.cbTerminalType.Focus();
                  return false; //每台POS机只能定义一个POS
               }
            }
         }

         // For a console type the Yes button is unchecked, so the flag saves as false.
         this.flagCashDrawer = this.rbCashDrawerYes.Checked;   //收银抽屉

         return true;
      }

      //收银抽屉
      private void cbTerminalType_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Re-evaluates the cash-drawer buttons whenever the type changes, including the
         // programmatic change made in Load.
         displayCashDrawer(this.cbTerminalType.SelectedIndex == (int)TerminalType.Console);
      }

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

      /// <summary>
      /// The resource manager applies each control's designer text, size and position. Language.Set
      /// later overrides the text with localized strings.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminalDetail));
         this.txtTerminalName = new TextBox();
         this.label3 = new Label();
         this.label2 = new Label();
         this.txtTerminalNumber = new TextBox();
         this.label1 = new Label();
         this.txtHostName = new TextBox();
         this.lblErrMsg = new Label();
         this.btnCancel = new Button();
         this.btnOK = new Button();
         this.label4 = new Label();
         this.label5 = new Label();
         this.tbDBLoginName = new TextBox();
         this.tbDBLoginPwd = new TextBox();
         this.label6 = new Label();
         this.cbTerminalType = new ComboBox();
         this.label7 = new Label();
         this.tbDBName = new TextBox();
         this.label8 = new Label();
         this.tbDBInstanceName = new TextBox();
         this.label9 = new Label();
         this.rbCashDrawerYes = new RadioButton();
         this.rbCashDrawerNo = new RadioButton();
         this.SuspendLayout();
         // 
         // txtTerminalName
         // 
         resources.ApplyResources(this.txtTerminalName, "txtTerminalName");
         this.txtTerminalName.Name = "txtTerminalName";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // txtTerminalNumber
         // 
         resources.ApplyResources(this.txtTerminalNumber, "txtTerminalNumber");
         this.txtTerminalNumber.Name = "txtTerminalNumber";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // txtHostName
         // 
         resources.ApplyResources(this.txtHostName, "txtHostName");
         this.txtHostName.Name = "txtHostName";
         // 
         // lblErrMsg
         // 
         resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
         this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
         this.lblErrMsg.Name = "lblErrMsg";
         // 
         // btnCancel
         // 
         resources.ApplyResources(this.btnCancel, "btnCancel");
         this.btnCancel.DialogResult = DialogResult.Cancel;
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
         // 
         // btnOK
         // 
         resources.ApplyResources(this.btnOK, "btnOK");
         this.btnOK.Name = "btnOK";
         this.btnOK.UseVisualStyleBackColor = true;
         this.btnOK.Click += new EventHandler(this.btnOK_Click);
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // tbDBLoginName
         // 
         resources.ApplyResources(this.tbDBLoginName, "tbDBLoginName");
         this.tbDBLoginName.Name = "tbDBLoginName";
         // 
         // tbDBLoginPwd
         // 
         resources.ApplyResources(this.tbDBLoginPwd, "tbDBLoginPwd");
         this.tbDBLoginPwd.Name = "tbDBLoginPwd";
         // 
         // label6
         // 
         resources.ApplyResources(this.label6, "label6");
         this.label6.Name = "label6";
         // 
         // cbTerminalType
         // 
         this.cbTerminalType.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cbTerminalType.FormattingEnabled = true;
         resources.ApplyResources(this.cbTerminalType, "cbTerminalType");
         this.cbTerminalType.Name = "cbTerminalType";
         this.cbTerminalType.SelectedIndexChanged += new EventHandler(this.cbTerminalType_SelectedIndexChanged);
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         // 
         // tbDBName
         // 
         resources.ApplyResources(this.tbDBName, "tbDBName");
         this.tbDBName.Name = "tbDBName";
         // 
         // label8
         // 
         resources.ApplyResources(this.label8, "label8");
         this.label8.Name = "label8";
         // 
         // tbDBInstanceName
         // 
         resources.ApplyResources(this.tbDBInstanceName, "tbDBInstanceName");
         this.tbDBInstanceName.Name = "tbDBInstanceName";
         // 
         // label9
         // 
         resources.ApplyResources(this.label9, "label9");
         this.label9.Name = "label9";
         // 
         // rbCashDrawerYes
         // 
         resources.ApplyResources(this.rbCashDrawerYes, "rbCashDrawerYes");
         this.rbCashDrawerYes.Name = "rbCashDrawerYes";
         this.rbCashDrawerYes.TabStop = true;
         this.rbCashDrawerYes.UseVisualStyleBackColor = true;
         // 
         // rbCashDrawerNo
         // 
         resources.ApplyResources(this.rbCashDrawerNo, "rbCashDrawerNo");
         this.rbCashDrawerNo.Name = "rbCashDrawerNo";
         this.rbCashDrawerNo.TabStop = true;
         this.rbCashDrawerNo.UseVisualStyleBackColor = true;
         // 
         // frmTerminalDetail
         // 
         this.AcceptButton = this.btnOK;
         this.AutoScaleMode = AutoScaleMode.None;
         this.CancelButton = this.btnCancel;
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.rbCashDrawerNo);
         this.Controls.Add(this.rbCashDrawerYes);
         this.Controls.Add(this.cbTerminalType);
         this.Controls.Add(this.lblErrMsg);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.tbDBLoginPwd);
         this.Controls.Add(this.tbDBName);
         this.Controls.Add(this.tbDBLoginName);
         this.Controls.Add(this.label9);
         this.Controls.Add(this.label6);
         this.Controls.Add(this.tbDBInstanceName);
         this.Controls.Add(this.txtHostName);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.label7);
         this.Controls.Add(this.txtTerminalName);
         this.Controls.Add(this.label8);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.txtTerminalNumber);
         this.Controls.Add(this.label1);
         this.FormBorderStyle = FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmTerminalDetail";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.Load += new EventHandler(this.frmTerminalDetail_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

   }
}
