/*
 * Adds or edits one row of dbo.TerminalRemote from a small dialog with a terminal name, IP
 * address, database name, login name and password. The constructor that takes a DataRow fills the
 * boxes from that row and makes Save run an update keyed by its TerminalRemoteID. The
 * parameterless constructor leaves the row null, so Save inserts instead. OK runs Save and closes
 * the dialog only when a row was affected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms.Other
{
    public class FrmTerminalRemote : Form
    {
        private Label lblStore;
        private TextBox tStore;
        private TextBox tIPAddress;
        private Label lblIPAddress;
        private TextBox tDatabase;
        private Label lblDatabase;
        private TextBox tLoginName;
        private Label lblLoginName;
        private TextBox tPwd;
        private Label lblPwd;
        private Button btnOk;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStore = new System.Windows.Forms.Label();
            this.tStore = new System.Windows.Forms.TextBox();
            this.tIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.tDatabase = new System.Windows.Forms.TextBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.tLoginName = new System.Windows.Forms.TextBox();
            this.lblLoginName = new System.Windows.Forms.Label();
            this.tPwd = new System.Windows.Forms.TextBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStore
            // 
            this.lblStore.Location = new System.Drawing.Point(12, 25);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(88, 23);
            this.lblStore.TabIndex = 0;
            this.lblStore.Text = "Store:";
            this.lblStore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tStore
            // 
            this.tStore.Location = new System.Drawing.Point(106, 27);
            this.tStore.Name = "tStore";
            this.tStore.Size = new System.Drawing.Size(209, 21);
            this.tStore.TabIndex = 1;
            // 
            // tIPAddress
            // 
            this.tIPAddress.Location = new System.Drawing.Point(106, 72);
            this.tIPAddress.Name = "tIPAddress";
            this.tIPAddress.Size = new System.Drawing.Size(209, 21);
            this.tIPAddress.TabIndex = 3;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(14, 74);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(86, 18);
            this.lblIPAddress.TabIndex = 2;
            this.lblIPAddress.Text = "IPAddress:";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tDatabase
            // 
            this.tDatabase.Location = new System.Drawing.Point(106, 116);
            this.tDatabase.Name = "tDatabase";
            this.tDatabase.Size = new System.Drawing.Size(209, 21);
            this.tDatabase.TabIndex = 5;
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new System.Drawing.Point(14, 118);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(86, 18);
            this.lblDatabase.TabIndex = 4;
            this.lblDatabase.Text = "Data base:";
            this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tLoginName
            // 
            this.tLoginName.Location = new System.Drawing.Point(106, 157);
            this.tLoginName.Name = "tLoginName";
            this.tLoginName.Size = new System.Drawing.Size(209, 21);
            this.tLoginName.TabIndex = 7;
            // 
            // lblLoginName
            // 
            this.lblLoginName.Location = new System.Drawing.Point(14, 159);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new System.Drawing.Size(86, 18);
            this.lblLoginName.TabIndex = 6;
            this.lblLoginName.Text = "Login name:";
            this.lblLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tPwd
            // 
            this.tPwd.Location = new System.Drawing.Point(106, 200);
            this.tPwd.Name = "tPwd";
            this.tPwd.PasswordChar = '*';
            this.tPwd.Size = new System.Drawing.Size(209, 21);
            this.tPwd.TabIndex = 9;
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(14, 202);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(86, 18);
            this.lblPwd.TabIndex = 8;
            this.lblPwd.Text = "Login pwd:";
            this.lblPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(124, 286);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 43);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmTerminalRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 385);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tPwd);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.tLoginName);
            this.Controls.Add(this.lblLoginName);
            this.Controls.Add(this.tDatabase);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.tIPAddress);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.tStore);
            this.Controls.Add(this.lblStore);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTerminalRemote";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Terminal Remote";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Null means insert mode. Only the DataRow constructor sets it, and Save reads it both to
        /// choose insert or update and to get the key.
        /// </summary>
        private DataRow _dtRow = null;

        public FrmTerminalRemote()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public FrmTerminalRemote(DataRow dtRow)
        {
            InitializeComponent();
            Language.Set(this);


            _dtRow = dtRow;

            // Formatting with "{0}" turns a DBNull or null column into an empty string instead of
            // throwing, so a missing value shows as a blank box.
            tStore.Text = string.Format("{0}", _dtRow["TerminalName"]);
            tIPAddress.Text = string.Format("{0}", _dtRow["IPAddress"]);
            tDatabase.Text = string.Format("{0}", _dtRow["DBName"]);
            tLoginName.Text = string.Format("{0}", _dtRow["DBLoginName"]);
            tPwd.Text = string.Format("{0}", _dtRow["DBLoginPwd"]);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // On failure DialogResult stays unset, so the dialog remains open and the user can
            // correct the input.
            if (Save())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private bool Save()
        {
            var dd = new SqlServer();

            // The connection is tested before any command is built, and failure returns false
            // after showing a message.
            if (!dd.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                MessageBox.Show(Language.Get("Cannotconnecttodatabase", "Cannot connect to database..."));
                return false;
            }

            if (_dtRow == null)
                dd.CmdText = "Insert into dbo.TerminalRemote(TerminalName,IPAddress,DBName,DBLoginName,DBLoginPwd)" +
                             "values(@TerminalName,@IPAddress,@DBName,@DBLoginName,@DBLoginPwd)";
            else
            {
                // Convert.ToInt32 throws if the row's TerminalRemoteID is DBNull.
                dd.CmdText = "Update dbo.TerminalRemote " +
                             " set TerminalName=@TerminalName,IPAddress=@IPAddress,DBName=@DBName,DBLoginName=@DBLoginName,DBLoginPwd=@DBLoginPwd" +
                             " Where TerminalRemoteID=@TerminalRemoteID"; dd.Param("@TerminalRemoteID", Convert.ToInt32(_dtRow["TerminalRemoteID"]));
            }

            // Every value is trimmed before binding and passed with a size of 50.
            dd.Param("@TerminalName", tStore.Text.Trim(), 50);
            dd.Param("@IPAddress", tIPAddress.Text.Trim(), 50);
            dd.Param("@DBName", tDatabase.Text.Trim(), 50);
            dd.Param("@DBLoginName", tLoginName.Text.Trim(), 50);
            dd.Param("@DBLoginPwd", tPwd.Text.Trim(), 50);

            var row = dd.Execute();

            // Only a negative result shows dd.Error. A zero result, such as an update matching no
            // row, returns false silently and keeps the dialog open.
            if (row < 0)
            {
                MessageBox.Show(dd.Error);
            }
            return row > 0;
        }
    }
}
