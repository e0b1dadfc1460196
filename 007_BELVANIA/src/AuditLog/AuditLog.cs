/*
 * Shows a borderless dialog that asks the user for a reason and records that reason as an
 * audit-log row. The user either taps one of the preset reasons loaded for the log type or types
 * at least two characters on the on-screen keyboard. On Load, GetSelectReason reads the log type's
 * name and its reasons through the local terminal's connection, and DisplaySelectReason lays the
 * reasons out as buttons. Either choice calls SaveAuditLog and closes with DialogResult.OK, after
 * which the caller can read GetComment. SaveAuditLog inserts the row with FlagSynchronization
 * false. When the console terminal is reachable, it then copies up to ten rows still flagged
 * unsynchronized to the console and marks the copied ones as synchronized.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using BELVANIA.Business;

namespace BELVANIA.AuditLog
{
    public class AuditLog : Form
    {
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox gbSelectReason;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbOtherReason;
        private BELVANIA.Forms.FromKeyBoard KeyBoard;
        private System.Windows.Forms.Panel pnlList;

        /// <summary>
        /// Returns the reason passed to the last SaveAuditLog call. It stays empty when the dialog
        /// is cancelled, so it is meaningful only after DialogResult.OK.
        /// </summary>
        public string GetComment
        {
            get
            {
                return _Comment;
            }
        }
        /// <summary>
        /// Shape of the preset-reason grid: six buttons per row, and cell height is a half of the
        /// panel height.
        /// </summary>
        private int RowCount = 2;
        private int ColCount = 6;
        /// <summary>
        /// A _LogTypeID below 1 skips both the database lookup and the button grid, leaving only
        /// the typed reason.
        /// </summary>
        private int _LogTypeID = 0;
        private int _UserID = 0;
        /// <summary>
        /// Stays 0 when the six-argument constructor is used, which keeps the Mobile_AddSoldOut
        /// branch in SaveAuditLog from running.
        /// </summary>
        private int _ProductID = 0;
        private string _SalesOrderID = string.Empty;
        private Guid _ItemID = Guid.Empty;
        private decimal _Price = 0;
        private string _Comment = string.Empty;
        /// <summary>
        /// Starts as an empty table, so DisplaySelectReason finds no rows when the lookup is
        /// skipped or no connection is returned.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Title goes into the label now; GetSelectReason later prefixes it with the log type's
        /// name.
        /// </summary>
        public AuditLog(int LogTypeID, int UserID, string Title, string SalesOrderID, Guid ItemID, decimal Price)
        {
            InitializeComponent();
            _LogTypeID = LogTypeID;
            _UserID = UserID;
            lblTitle.Text = Title;
            _SalesOrderID = SalesOrderID;
            _ItemID = ItemID;
            _Price = Price;
        }
        public AuditLog(int LogTypeID, int UserID, string Title, string SalesOrderID, Guid ItemID,int ProductID, decimal Price)
        {
            InitializeComponent();
            _LogTypeID = LogTypeID;
            _UserID = UserID;
            lblTitle.Text = Title;
            _SalesOrderID = SalesOrderID;
            _ItemID = ItemID;
            _ProductID = ProductID;
            _Price = Price;
        }
        /// <summary>
        /// The reasons must be loaded into dt before DisplaySelectReason builds buttons from it.
        /// </summary>
        private void AuditLog_Load(object sender, EventArgs e)
        {
            GetSelectReason();
            DisplaySelectReason();
            // The keyboard's own OK key goes through the same handler as btnOk, so both paths
            // enforce the two-character minimum.
            KeyBoard.OKClick += new EventHandler(btnOk_Click);
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            string value = KeyBoard.KeyValue;
            // A typed reason shorter than two characters, e.g. "x", shows an error and keeps the
            // dialog open; preset buttons in btn_Click skip this check.
            if (value.Length < 2)
            {
                App.POSError(Language.Get("PleaseSelectOrInputAreason", "Please select or input a reason..."));
            }
            else
            {
                SaveAuditLog(value);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        private void btn_Click(object sender, EventArgs e)
        {
            // The tapped button's text, which is the LogReason value it was built from, becomes
            // the comment.
            string value = ((Control)sender).Text;
            SaveAuditLog(value);
            // The callers dispose the dialog after ShowDialog; disposed here, inside its own click, Mono's
            // ShowDialog waited for a quit message that any message pump running then took away.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void GetSelectReason()
        {
           
            if (_LogTypeID < 1)
                return;
            BELVANIA.Data.SqlServer Sql = new BELVANIA.Data.SqlServer();
            System.Data.SqlClient.SqlConnection cn = ConnectionPool.ConnectionPool.Get(App.LocalTerminal.TerminalNumber, "AuditLog.GetSelectReason");
            if (cn != null)
            {
                Sql.Connection = cn;
                Sql.CmdText = string.Format("Select [LogTypeName] From [dbo].[LogType] Where [LogTypeID]={0}", _LogTypeID);
                string name = Sql.GetValue();
                // Language.Get is given the key Auditlog.LogType.{id}, e.g. Auditlog.LogType.3 for
                // type 3, with the database name as its second argument; the result is prefixed to
                // the title set by the constructor.
                lblTitle.Text = Language.Get(string.Format("Auditlog.LogType.{0}", _LogTypeID), name) + " " + lblTitle.Text;
                Sql.CmdText = string.Format("Select [LogReason] From [dbo].[LogReason] Where [LogTypeID]={0}", _LogTypeID);
                // DisplaySelectReason uses only the first column, LogReason, of this table.
                dt = Sql.GetTable();
                ConnectionPool.ConnectionPool.Close(cn);
            }
           
        }
        private void DisplaySelectReason()
        {
            if (_LogTypeID < 1) return;
            // Removing earlier controls first means a repeated call does not stack a second grid.
            pnlList.Controls.Clear();
            DataRow[] Rows = null;
            Rows = dt.Select();
            int j = 0;
            int width = 0, height = 0;
            // Cell size is taken from the panel's size at Load. With the designer size of 728 by
            // 114 it is 121 by 57, using integer division.
            Size size = new Size(pnlList.Width / ColCount, pnlList.Height / RowCount);
            for (int i = 0; i < Rows.Length; i++)
            {

                Button btn = new Button();
                btn.Size = size;
                btn.Text = Rows[i][0].ToString();
                btn.Location = new Point(width, height);
                btn.Click += new EventHandler(btn_Click);
                pnlList.Controls.Add(btn);
                // j counts buttons in the current row. After the sixth, x resets to 0 and y moves
                // down one cell, so with 121 by 57 cells the seventh reason lands at (0, 57) and
                // the eighth at (121, 57).
                if ((j = j + 1) == ColCount)
                {
                    width = 0;
                    height += size.Height;
                    j = 0;
                }
                else
                {
                    width += size.Width;
                }
            }
        }
        /// <summary>
        /// Also callable directly. It stores comment in _Comment before any database work, so
        /// GetComment returns it even when every write fails.
        /// </summary>
        public void SaveAuditLog(string comment)
        {
            System.Data.SqlClient.SqlConnection cn = ConnectionPool.ConnectionPool.Get();
            _Comment = comment;

            BELVANIA.Data.SqlServer Sql = new BELVANIA.Data.SqlServer();
            //售完例外处理
            if (_LogTypeID == 1 && _ProductID > 0)
            {
                // Runs only for log type 1 with a product id, and only when the comment equals one
                // of the two fixed strings, compared ignoring case under the current culture. In
                // that case the sold-out procedure runs before the audit row is written.
                if (comment.Equals("产品售完", StringComparison.CurrentCultureIgnoreCase) || comment.Equals("沽清", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (cn != null)
                    {
                        Sql.Connection = cn;
                        Sql.CmdText = "Mobile_AddSoldOut";
                        Sql.Param("@UserID", _UserID);
                        Sql.Param("@ProductID", _ProductID);
                        Sql.Execute();
                        ConnectionPool.ConnectionPool.Close(cn);
                    }
                }
            }
            // A failure here is only logged, with Sql.Error appended, so the dialog still closes
            // with OK and the synchronization step still runs.
            try
            {
                if (cn != null)
                {
                    Sql.Connection = cn;
                    // FlagSynchronization starts false, which is the value the synchronization
                    // select below looks for.
                    Sql.CmdText = "Insert into AuditLog([LogTypeID],[UserID],[Comment],[SalesOrderID],[SalesOrderDetailGuid],[Price],[TerminalNumber],[FlagSynchronization]) Values (@LogTypeID,@UserID,@Comment,@SalesOrderID,@SalesOrderDetailGuid,@Price,@TerminalNumber,@FlagSynchronization)";
                    Sql.Param("@LogTypeID", _LogTypeID);
                    Sql.Param("@UserID", _UserID);
                    Sql.Param("@Comment", comment, 256);
                    Sql.Param("@SalesOrderID", _SalesOrderID, 50);
                    Sql.Param("@SalesOrderDetailGuid", _ItemID);
                    Sql.Param("@Price", _Price);
                    Sql.Param("@TerminalNumber", App.LocalTerminal.TerminalNumber, 25);
                    Sql.Param("@FlagSynchronization", false);// 同步结果
                    Sql.Execute();
                    ConnectionPool.ConnectionPool.Close(cn);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("TypeID:{0} UserID:{1} Terminal:{2} Comment:{3} ERROR:{4}", _LogTypeID, App.CurrentUser.Id, App.LocalTerminal.TerminalNumber, comment,ex.Message + Sql.Error), "AuditLog.SaveAuditLog");
            }
           
            try{
                // Synchronization is tried only when a console terminal exists and reports
                // Connectable; otherwise unsynchronized rows wait for a later call.
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    System.Data.SqlClient.SqlConnection scn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "AuditLog.SaveAuditLog");
                    if (scn != null)
                    {
                        //将客户机未同步的日志写入到服务器
                        Sql.CmdText = "Select top 10 [LogTypeID],[UserID],[Comment],[SalesOrderID],[SalesOrderDetailGuid],[Price],[TerminalNumber],[AuditDateTime],[AuditLogID] From [dbo].[AuditLog] Where [FlagSynchronization]=@FlagSynchronization";
                        Sql.Param("@FlagSynchronization", false);// 同步结果
                        // The select is capped at ten rows, so a backlog is sent at most ten rows
                        // per call.
                        DataRow[] Rows = Sql.GetRows();
                        int k = 0;
                        int row = Rows.Length;
                        if (row > 0)
                        {
                            // Inserts go to the console connection, and AuditDateTime is copied
                            // from the selected row rather than set anew.
                            Sql.Connection = scn;
                            //已经同步成功的ID保存
                            StringBuilder bd = new StringBuilder();
                            List<string> ids = new List<string>();
                            while (k < row)
                            {
                                Sql.CmdText = "Insert into AuditLog([LogTypeID],[UserID],[Comment],[SalesOrderID],[SalesOrderDetailGuid],[Price],[TerminalNumber],[AuditDateTime]) Values (@LogTypeID,@UserID,@Comment,@SalesOrderID,@SalesOrderDetailGuid,@Price,@TerminalNumber,@AuditDateTime)";
                                Sql.Param("@LogTypeID", Rows[k][0], BELVANIA.Data.SqlServer.DbType.Int);
                                Sql.Param("@UserID", Rows[k][1], BELVANIA.Data.SqlServer.DbType.Int);
                                Sql.Param("@Comment", Rows[k][2], BELVANIA.Data.SqlServer.DbType.VarChar, 256);
                                Sql.Param("@SalesOrderID", Rows[k][3], BELVANIA.Data.SqlServer.DbType.VarChar, 50);
                                Sql.Param("@SalesOrderDetailGuid", Rows[k][4], BELVANIA.Data.SqlServer.DbType.UniqueIdentifier);
                                Sql.Param("@Price", Rows[k][5], BELVANIA.Data.SqlServer.DbType.Decimal);
                                Sql.Param("@TerminalNumber", Rows[k][6], BELVANIA.Data.SqlServer.DbType.VarChar, 25);
                                Sql.Param("@AuditDateTime", Rows[k][7], BELVANIA.Data.SqlServer.DbType.DateTime);
                                // Only rows whose insert reports affected rows are listed for
                                // marking; any other row keeps its false flag and is selected
                                // again on a later call.
                                if (Sql.Execute() > 0)
                                {
                                    // Each accepted row appends " OR [AuditLogID]=@AuditLogIDn "
                                    // with n its index in ids, so the parameter names match the
                                    // values bound in the loop below.
                                    bd.AppendFormat(" OR [AuditLogID]=@AuditLogID{0} ", ids.Count);
                                    ids.Add(Rows[k][8].ToString());
                                }

                                k++;
                            }
                            ConnectionPool.ConnectionPool.Close(scn);
                            //已经同步成功的ID保存
                            if (bd.Length > 10)
                            {
                                cn = ConnectionPool.ConnectionPool.Get();
                                Sql.Connection = cn;
                                // One clause already makes bd longer than 10 characters.
                                // Substring(3) drops the leading " OR", so for two rows the
                                // condition becomes " [AuditLogID]=@AuditLogID0  OR
                                // [AuditLogID]=@AuditLogID1 ".
                                Sql.CmdText = "Update [AuditLog] Set [FlagSyncToServer]=0 ,[FlagSynchronization]=@FlagSynchronization Where " + bd.ToString().Substring(3);
                                // Marked rows get FlagSynchronization true, which keeps them out
                                // of the next select, and FlagSyncToServer 0.
                                Sql.Param("@FlagSynchronization", true);
                                for (int n = 0; n < ids.Count; n++)
                                {
                                    Sql.Param("@AuditLogID" + n, ids[n], 50);
                                }
                                Sql.Execute();
                            }
                            ConnectionPool.ConnectionPool.Close(cn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("TypeID:{0} UserID:{1} Terminal:{2} Comment:{3} ERROR:{4}", _LogTypeID, App.CurrentUser.Id, App.LocalTerminal.TerminalNumber, comment, ex.Message + Sql.Error), "AuditLog.SaveAuditLog");
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it. No log row is written and _Comment stays
        /// empty.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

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
            this.btnOk = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gbSelectReason = new System.Windows.Forms.GroupBox();
            this.pnlList = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbOtherReason = new System.Windows.Forms.GroupBox();
            this.KeyBoard = new BELVANIA.Forms.FromKeyBoard();
            this.gbSelectReason.SuspendLayout();
            this.gbOtherReason.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(493, 24);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(117, 53);
            this.btnOk.TabIndex = 17;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(69, 33);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(64, 20);
            this.lblTitle.TabIndex = 15;
            this.lblTitle.Text = "title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbSelectReason
            // 
            this.gbSelectReason.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSelectReason.Controls.Add(this.pnlList);
            this.gbSelectReason.Location = new System.Drawing.Point(23, 83);
            this.gbSelectReason.Name = "gbSelectReason";
            this.gbSelectReason.Size = new System.Drawing.Size(748, 139);
            this.gbSelectReason.TabIndex = 48;
            this.gbSelectReason.TabStop = false;
            this.gbSelectReason.Text = "选择原因";
            // 
            // pnlList
            // 
            this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlList.Location = new System.Drawing.Point(9, 19);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(728, 114);
            this.pnlList.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(616, 24);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 53);
            this.btnClose.TabIndex = 51;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbOtherReason
            // 
            this.gbOtherReason.Controls.Add(this.KeyBoard);
            this.gbOtherReason.ImeMode = System.Windows.Forms.ImeMode.On;
            this.gbOtherReason.Location = new System.Drawing.Point(21, 228);
            this.gbOtherReason.Name = "gbOtherReason";
            this.gbOtherReason.Size = new System.Drawing.Size(750, 343);
            this.gbOtherReason.TabIndex = 49;
            this.gbOtherReason.TabStop = false;
            this.gbOtherReason.Text = "其他原因";
            // 
            // KeyBoard
            // 
            this.KeyBoard.BackColor = System.Drawing.Color.Black;
            this.KeyBoard.KeySource = "";
            this.KeyBoard.KeyValue = "";
            this.KeyBoard.Location = new System.Drawing.Point(0, 0);
            this.KeyBoard.Name = "KeyBoard";
            this.KeyBoard.Size = new System.Drawing.Size(718, 318);
            this.KeyBoard.TabIndex = 0;
            // 
            // AuditLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ClientSize = new System.Drawing.Size(798, 596);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gbOtherReason);
            this.Controls.Add(this.gbSelectReason);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AuditLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSplitBills";
            this.Load += new System.EventHandler(this.AuditLog_Load);
            this.gbSelectReason.ResumeLayout(false);
            this.gbOtherReason.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
