/*
 * Window that lists the tables set up for synchronization on the console terminal, lets the user
 * change each table's primary key, order and sync flag in place, and runs the synchronization or a
 * restore from the server. init fills the grid and keeps each table's sync flag as a boolean in
 * the Tag of column 3, while the cell itself shows text; the enable check and every sync and
 * restore loop read that Tag. Editors floating over the current cell save each change at once
 * through Sync. On load the user confirms, and on OK all flagged tables are synchronized and the
 * dialog closes. All work runs on the UI thread, and Application.DoEvents repaints the status text
 * between steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Velrebex;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Business.GiftCardService;

namespace BELVANIA.Forms
{
    public partial class frmSynchronization : Form
    {
        /// <summary>
        /// Index of the Status column, where each sync or restore writes its progress and result.
        /// The columns are 0 TableName, 1 PrimaryKey, 2 SyncOrder, 3 FlagSync, 4 Status.
        /// </summary>
        int StatusIndex = 4;
        Sync synchron = new Sync();
        /// <summary>
        /// Table and column metadata for the console terminal, reloaded on each init call. Columns
        /// is also passed to every Synchronize call.
        /// </summary>
        DataTable Tables = new DataTable();
        DataTable Columns = new DataTable();
        /// <summary>
        /// 请选择的同步终端号
        /// </summary>
        ComboBox cmb_IsSyncRemote = new ComboBox();
        /// <summary>
        /// 是否同步
        /// </summary>
        ComboBox cmb_IsSync = new ComboBox();
        /// <summary>
        /// 顺序号
        /// </summary>
        ComboBox cmb_Number = new ComboBox();
        /// <summary>
        /// 主键
        /// </summary>
        TextBox txt_PrimaryKey = new TextBox();

        public frmSynchronization(bool incremental)
        {
            InitializeComponent();

            Language.Set(this);
            this.Size = new System.Drawing.Size(1024, 768);
            lblStatus.Text = String.Empty;
            // Stays off until a cell is selected in a row whose flag is true.
            butSynchronizeTable.Enabled = false;
            this.Text = Language.Get("FullSynchronization", Properties.Resources.FullSynchronization);
            init();

            dataGridViewSyncTable.Scroll += new ScrollEventHandler(dataGridViewSyncTable_Scroll);
            dataGridViewSyncTable.Click += new EventHandler(dataGridViewSyncTable_Click);

            // The three editors are added to the grid's own Controls, so the cell rectangles from
            // GetCellDisplayRectangle, which are relative to the grid, can place them directly.
            BindIsSync();
            BindNumber();
            BindPrimaryKey();
        }

        /// <summary>
        /// Clears the grid and refills it from the database, one row per table. index follows the
        /// row just added so its FlagSync cell can receive the Tag.
        /// </summary>
        private void init()
        {
            dataGridViewSyncTable.Rows.Clear();

            Terminal t = Terminal.GetConsoleTerminal();

            Columns = SynchronizationDAL.GetAllColumns(t.TerminalNumber);
            Tables = SynchronizationDAL.GetAllTables(t.TerminalNumber);


            DataRow[] RowList = Tables.Select();
            int index = 0;
            foreach (DataRow Row in RowList)
            {
                string TableName = Row["TableName"].ToString();
                string PrimaryKey = Row["ColumnName"].ToString();
                string SortOrder = Row["SortOrder"].ToString();

                // A DBNull or empty IsSync turns into an empty string and counts as false. Any
                // other value goes through Convert.ToBoolean.
                bool isSync = Convert.ToString(Row["IsSync"]).Length > 0 ? Convert.ToBoolean(Row["IsSync"]) : false;

                // Sync.PK reads this.Columns, which is why Columns is loaded before Tables is
                // walked.
                if (PrimaryKey.Length < 1)
                {
                    // 如果没有主键，则新取一个
                    PrimaryKey = synchron.PK(TableName, this.Columns);
                }

                // The FlagSync cell gets display text here and the boolean goes into its Tag on
                // the next line. The handlers compare and save the Tag, not the text.
                this.dataGridViewSyncTable.Rows.Add(TableName, PrimaryKey, SortOrder, isSync ? "同步" : "不同步", String.Empty);

                this.dataGridViewSyncTable.Rows[index].Cells[3].Tag = isSync;
                index++;
            }
        }

        /// <summary>
        /// 添加combobox到dgvstyle
        /// </summary>
        private void BindIsSync()
        {
            // The columns are added without a type, so they hold strings: true is stored as
            // "True". cmb_IsSync_SelectedIndexChanged converts SelectedValue back to a bool with
            // Convert.ToBoolean.
            DataTable dt = new DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Name");
            DataRow dr = dt.NewRow();
            dr[0] = true;
            dr[1] = "同步";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr[0] = false;
            dr[1] = "不同步";
            dt.Rows.Add(dr);

            this.cmb_IsSync.ValueMember = "Value";
            this.cmb_IsSync.DisplayMember = "Name";
            this.cmb_IsSync.DataSource = dt;
            this.cmb_IsSync.DropDownStyle = ComboBoxStyle.DropDownList;
            // Hidden until a FlagSync cell becomes current.
            this.cmb_IsSync.Visible = false;
            this.cmb_IsSync.SelectedIndexChanged += new EventHandler(cmb_IsSync_SelectedIndexChanged);
            this.dataGridViewSyncTable.Controls.Add(cmb_IsSync);
        }

        private void BindNumber()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Name");
            DataRow dr;
            // Offers sort orders 1 to 29, because the loop stops before 30.
            for (int i = 1; i < 30; i++)
            {
                dr = dt.NewRow();
                dr[0] = i;
                dr[1] = i.ToString();
                dt.Rows.Add(dr);
            }

            this.cmb_Number.ValueMember = "Value";
            this.cmb_Number.DisplayMember = "Name";
            this.cmb_Number.DataSource = dt;
            this.cmb_Number.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Number.Visible = false;
            this.cmb_Number.SelectedIndexChanged += new EventHandler(cmb_Number_SelectedIndexChanged);
            this.dataGridViewSyncTable.Controls.Add(cmb_Number);
        }

        /// <summary>
        /// Sends grid clicks to the same logic that places the editors over the current cell.
        /// </summary>
        private void dataGridViewSyncTable_Click(object sender, EventArgs e)
        {
            this.dataGridViewSyncTable_CurrentCellChanged(sender, e);
        }

        /// <summary>
        /// Hides every editor, then shows only the one for the current column at the cell's
        /// rectangle. Columns 0 and 4 get no editor. The single-table button is turned on only when
        /// the current row's Tag flag is true.
        /// </summary>
        private void dataGridViewSyncTable_CurrentCellChanged(object sender, EventArgs e)
        {
            this.butSynchronizeTable.Enabled = false;

            this.cmb_IsSync.Visible = false;
            this.cmb_IsSyncRemote.Visible = false;
            this.cmb_Number.Visible = false;
            this.txt_PrimaryKey.Visible = false;

            if (dataGridViewSyncTable.CurrentCell == null) return;
            /*
                            0 TableName
                            1 PrimaryKey
                            2 SyncOrder
                            3 FlagSync
                            4 Status
             */
            try
            {
                // With false, the full cell rectangle comes back even when part of the cell has
                // scrolled out of view, so the editor keeps the cell's size.
                Rectangle rectangle = this.dataGridViewSyncTable.GetCellDisplayRectangle(this.dataGridViewSyncTable.CurrentCell.ColumnIndex,
                        this.dataGridViewSyncTable.CurrentCell.RowIndex, false);

                switch (dataGridViewSyncTable.CurrentCell.ColumnIndex)
                {
                    case 1:
                        // Setting Text raises TextChanged, but the text then equals the cell
                        // value, so txt_PrimaryKey_TextChanged saves nothing.
                        txt_PrimaryKey.Text = Convert.ToString(dataGridViewSyncTable.CurrentCell.Value);
                        txt_PrimaryKey.Left = rectangle.Left;
                        txt_PrimaryKey.Top = rectangle.Top;
                        txt_PrimaryKey.Width = rectangle.Width;
                        txt_PrimaryKey.Height = rectangle.Height;
                        txt_PrimaryKey.Visible = true;
                        txt_PrimaryKey.Focus();
                        break;
                    case 2:
                        // Text is set while the combo is still hidden. Any SelectedIndexChanged
                        // this raises is ignored by the handler's Visible check.
                        cmb_Number.Text = Convert.ToString(dataGridViewSyncTable.CurrentCell.Value);
                        cmb_Number.Left = rectangle.Left;
                        cmb_Number.Top = rectangle.Top;
                        cmb_Number.Width = rectangle.Width;
                        cmb_Number.Height = rectangle.Height;
                        cmb_Number.Visible = true;
                        break;
                    case 3:
                        // The cell holds the combo's display text, so setting Text selects the
                        // matching item. The combo is still hidden at this point, so the handler
                        // ignores that change.
                        this.cmb_IsSync.Text = this.dataGridViewSyncTable.CurrentRow.Cells[3].Value.ToString();
                        this.cmb_IsSync.Left = rectangle.Left;
                        this.cmb_IsSync.Top = rectangle.Top;
                        this.cmb_IsSync.Width = rectangle.Width;
                        this.cmb_IsSync.Height = rectangle.Height;
                        this.cmb_IsSync.Visible = true;

                        break;
                    
                }

                // This runs for any column, so clicking any cell of a flagged row turns on
                // single-table sync.
                bool isSync = Convert.ToBoolean(dataGridViewSyncTable.CurrentRow.Cells[3].Tag);
                if (isSync)
                {
                    this.butSynchronizeTable.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// The editors sit at fixed pixel offsets, so after a scroll they would no longer cover
        /// their cell. They are hidden instead.
        /// </summary>
        private void dataGridViewSyncTable_Scroll(object sender, ScrollEventArgs e)
        {
            this.cmb_IsSyncRemote.Visible = false;
            this.cmb_IsSync.Visible = false;
            this.cmb_Number.Visible = false;
            this.txt_PrimaryKey.Visible = false;
        }

        private void BindPrimaryKey()
        {
            this.txt_PrimaryKey.Visible = false;
            // Every edit is saved as it is typed through the handler below; there is no separate
            // confirm step.
            txt_PrimaryKey.TextChanged += new EventHandler(txt_PrimaryKey_TextChanged);
            this.dataGridViewSyncTable.Controls.Add(txt_PrimaryKey);
        }

        /// <summary>
        /// Runs on every keystroke. Any text that differs from the cell, ignoring case, is written
        /// to the cell and saved through SavePK for the row's table. A change in case alone, such
        /// as Id to ID, is not saved.
        /// </summary>
        private void txt_PrimaryKey_TextChanged(object sender, EventArgs e)
        {
            string primaryKey = ((TextBox)sender).Text;
            string pk = dataGridViewSyncTable.CurrentCell.Value.ToString();
            if (!primaryKey.Equals(pk, StringComparison.CurrentCultureIgnoreCase)
                && dataGridViewSyncTable.CurrentRow != null)
            {
                dataGridViewSyncTable.CurrentCell.Value = primaryKey;
                synchron.SavePK(dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString(), primaryKey);
            }
        }

        private void cmb_Number_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The overlay combos are also bound (and select) when the form first shows, before the user is on their cell.
            if (!((Control)sender).Visible) return;
            // The value is 1 to 29. It goes into the cell and into SaveSort as an int, and then
            // every editor is hidden.
            string sortOrder = ((ComboBox)sender).Text;
            string number = dataGridViewSyncTable.CurrentCell.Value.ToString();
            if (!sortOrder.Equals(number, StringComparison.CurrentCultureIgnoreCase)
                && dataGridViewSyncTable.CurrentRow != null)
            {
                dataGridViewSyncTable.CurrentCell.Value = sortOrder;
                synchron.SaveSort(dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString(), Convert.ToInt32(sortOrder));
                this.cmb_IsSyncRemote.Visible = false;
                this.cmb_IsSync.Visible = false;
                cmb_Number.Visible = false;
                txt_PrimaryKey.Visible = false;
            }
        }

        private void cmb_IsSync_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!((Control)sender).Visible) return;
            // The old flag comes from the cell's Tag. The new one comes from SelectedValue, which
            // holds "True" or "False" from BindIsSync.
            bool isSyncOld = Convert.ToBoolean(dataGridViewSyncTable.CurrentCell.Tag);
            bool isSyncNew = Convert.ToBoolean(((ComboBox)sender).SelectedValue);
            string isSyncText = ((ComboBox)sender).Text;
            if (isSyncOld != isSyncNew
                && dataGridViewSyncTable.CurrentRow != null)
            {
                // Both the text and the Tag are updated, so the enable check and later sync runs
                // see the new flag without a reload.
                dataGridViewSyncTable.CurrentCell.Value = isSyncText;
                dataGridViewSyncTable.CurrentCell.Tag = isSyncNew;
                synchron.SaveIsSync(dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString(), "IsSync", isSyncNew);
                cmb_IsSyncRemote.Visible = false;
                cmb_IsSync.Visible = false;
                cmb_Number.Visible = false;
                txt_PrimaryKey.Visible = false;
            }
        }

        /// <summary>
        /// Asks for confirmation as soon as the form loads. OK runs a full synchronization and then
        /// closes with OK through btnClose_Click; Cancel leaves the form open for editing.
        /// </summary>
        private void frmSynchronization_Load(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要同步数据吗？", "同步数据", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // Passing null is enough because neither handler reads its arguments.
                butSynchronize_Click(null, null);
                btnClose_Click(null, null);
            }
        }

        /// <summary>
        /// The buttons are disabled for the run because DoEvents inside the loop lets clicks
        /// through. Any exception ends the whole run and is shown in a message box, and then all
        /// three buttons are turned back on.
        /// </summary>
        private void butSynchronize_Click(object sender, EventArgs e)
        {
            this.btnClose.Enabled = false;
            this.butSynchronizeAll.Enabled = false;
            this.butSynchronizeTable.Enabled = false;
            try
            {
                SynchronizeAllToIM();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            this.butSynchronizeAll.Enabled = true;
            this.butSynchronizeTable.Enabled = true;
            this.btnClose.Enabled = true;

        }

        /// <summary>
        /// Reloads the grid first so the flags and keys come from the database. It then walks the
        /// rows in grid order and synchronizes each flagged table, writing the result to its Status
        /// cell. IMColumns is fetched once and shared by every table.
        /// </summary>
        private void SynchronizeAllToIM()
        {
            init();
            Application.DoEvents();

            string failMessage = string.Empty;
            Dictionary<TerminalInfo, DataTable> imColumns = synchron.IMColumns(ref failMessage);
            for (int i = 0; i < dataGridViewSyncTable.Rows.Count; i++)
            {
                bool isSync = Convert.ToBoolean(dataGridViewSyncTable.Rows[i].Cells[3].Tag);

                if (isSync)
                {
                    // Past row 30, the grid scrolls so the current row stays about 20 rows below
                    // the top. For example, row 45 scrolls the view to start at row 25.
                    if (i > 30)
                    {
                        dataGridViewSyncTable.FirstDisplayedScrollingRowIndex = i - 20;
                    }

                    /*
                        0 TableName
                        1 PrimaryKey
                        2 SyncOrder
                        3 FlagSync
                        4 Status
                     */
                    dataGridViewSyncTable.Rows[i].Cells[StatusIndex].Value = Language.Get("Synchronizing", "Synchronizing.....");
                    Application.DoEvents();
                    string tableName = dataGridViewSyncTable.Rows[i].Cells[0].Value.ToString();
                    string pk = dataGridViewSyncTable.Rows[i].Cells[1].Value.ToString();
                    // Brackets are removed before the key is passed to Synchronize, so "[Id]"
                    // becomes "Id".
                    pk = pk.Replace("[", "");pk = pk.Replace("]", "");
                    // The returned text becomes the row's status. An exception here ends the loop
                    // instead, and butSynchronize_Click shows it.
                    string exMsg = synchron.Synchronize(tableName,pk,Columns, imColumns);
                    dataGridViewSyncTable.Rows[i].Cells[StatusIndex].Value = exMsg;

                    DataRow[] columnFlagToParentServerDr = Columns.Select(string.Format("TableName='{0}' and ColumnName='FlagSyncToServer'",tableName));


                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Does nothing without a current row. Otherwise it uses the same disable, run and
        /// re-enable pattern as butSynchronize_Click, for one table.
        /// </summary>
        private void butSynchronizeTable_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewSyncTable.CurrentRow == null) return;

                this.btnClose.Enabled = false;
                this.butSynchronizeAll.Enabled = false;
                this.butSynchronizeTable.Enabled = false;
                SynchronizeTableToIM();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            this.butSynchronizeAll.Enabled = true;
            this.butSynchronizeTable.Enabled = true;
            this.btnClose.Enabled = true;
        }

        /// <summary>
        /// Runs the same steps as one pass of SynchronizeAllToIM, for the current row only and
        /// without reloading the grid. A failMessage from IMColumns is shown in lblStatus but does
        /// not stop the sync.
        /// </summary>
        private void SynchronizeTableToIM()
        {
            string failMessage = string.Empty;
            Dictionary<TerminalInfo, DataTable> imColumns = synchron.IMColumns(ref    failMessage);

            bool isSync = Convert.ToBoolean(dataGridViewSyncTable.CurrentRow.Cells[3].Tag);
            if (isSync)
            {
                if (failMessage.Length > 0)
                {
                    lblStatus.Text = failMessage + Language.Get("Fail", " fail.");
                }
                /*
                        0 TableName
                        1 PrimaryKey
                        2 SyncOrder
                        3 FlagSync
                        4 Status
                 */
                dataGridViewSyncTable.CurrentRow.Cells[StatusIndex].Value = Language.Get("Synchronizing", "Synchronizing.....");
                Application.DoEvents();
                string tableName = dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString();
                string pk = dataGridViewSyncTable.CurrentRow.Cells[1].Value.ToString();
                pk = pk.Replace("[", ""); pk = pk.Replace("]", "");
                string exMsg = synchron.Synchronize(tableName, pk, Columns, imColumns);
                dataGridViewSyncTable.CurrentRow.Cells[StatusIndex].Value = exMsg;
                Application.DoEvents();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnSynchronizeRemote_Click(object sender, EventArgs e)
        {
            // Opens the remote synchronization form as a modal dialog.
            frmSynchronizationRemote remote = new frmSynchronizationRemote();
            remote.ShowDialog();
        }

        /// <summary>
        /// 恢复存档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Connection settings for the parent server are copied from the console terminal
            // record, and ICColumns uses them to read the column list for each table.
            TerminalInfo parentServer=new TerminalInfo();
            Terminal console=Terminal.GetConsoleTerminal();
            parentServer.IPAddress=console.IPAddress;
            parentServer.DBName=console.DBName;
            parentServer.DBLoginName=console.DBLoginName;
            parentServer.DBLoginPwd=console.DBLoginPwd;
            DataTable dt_Columns=synchron.ICColumns(parentServer);
            SqlServer sql=new SqlServer();
            Business.GiftCardService.Register reg = new Business.GiftCardService.Register();
            // Check is called on the registration before it is handed to Server, which then
            // fetches table data for the store.
            reg.Check();
            Store store= new Store().GetLocalStore();
            Server server = new Server(store, reg);            
            // Reloads the grid so the loop below works on the flags currently stored.
            init();
            Application.DoEvents();
            // If the console connection fails, no table is restored and the grid just shows the
            // reloaded rows.
            if (sql.IsConn(console.ConnectionString))
            {
                for (int i = 0; i < dataGridViewSyncTable.Rows.Count; i++)
                {
                    bool isSync = Convert.ToBoolean(dataGridViewSyncTable.Rows[i].Cells[3].Tag);
                    if (isSync)//需要恢復的表
                    {
                        if (i > 30)
                        {
                            dataGridViewSyncTable.FirstDisplayedScrollingRowIndex = i - 20;
                        }
                        dataGridViewSyncTable.Rows[i].Cells[StatusIndex].Value = Language.Get("Synchronizing", "Synchronizing.....");
                        Application.DoEvents();
                        string tableName = dataGridViewSyncTable.Rows[i].Cells[0].Value.ToString();
                        // Doubling ] keeps the name inside the [..] brackets used in the DELETE
                        // and INSERT text, so a]b becomes [a]]b].
                        string quotedTableName = tableName.Replace("]", "]]");

                        try
                        {
                            long id = 0;
                            long serverID = 0;
                            // Rows arrive in batches. serverID starts at 0 and is raised to the
                            // largest ServerID seen, and each next GetTable call passes it. For
                            // example, after a batch ending at ServerID 500, the next call asks
                            // with 500. Fetching stops when a call returns no rows.
                            DataSet ds = server.GetTable(tableName, serverID);
                            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                // Only columns that are listed for this table and also present in
                                // the returned data go into the INSERT.
                                DataRow[] columns = dt_Columns.Select(string.Format("TableName='{0}'", tableName));
                                // The local table is emptied only after the first batch comes back
                                // non-empty, so a table with no server rows keeps its local data.
                                sql.GetValue(string.Format("DELETE FROM [dbo].[{0}]", quotedTableName));
                                while (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    DataRow[] rows = ds.Tables[0].Select();
                                    foreach (DataRow dr in rows)
                                    {
                                        long theServerID = Convert.ToInt64(dr["ServerID"].ToString());
                                        if (theServerID > serverID)
                                            serverID = theServerID;
                                        StringBuilder inserting = new StringBuilder();
                                        StringBuilder values = new StringBuilder();
                                        List<SqlParameter> plist = new List<SqlParameter>();
                                        inserting.AppendFormat("Insert Into [{0}] (", quotedTableName);
                                        values.Append(" Values(");
                                        for (int j = 0; j < columns.Length; j++)
                                        {
                                            string ColumnName = columns[j]["ColumnName"].ToString();
                                            if (ds.Tables[0].Columns.Contains(ColumnName))
                                            {
                                                inserting.AppendFormat("[{0}],", ColumnName.Replace("]", "]]"));
                                                values.AppendFormat("@{0},", ColumnName);
                                                plist.Add(new SqlParameter(string.Format("@{0}", ColumnName), dr[ColumnName]));
                                            }
                                        }
                                        // Removes the comma after the last item, so
                                        // "([Id],[Name]," becomes "([Id],[Name])".
                                        inserting.Remove(inserting.Length - 1, 1).Append(")");
                                        values.Remove(values.Length - 1, 1).Append(")");
                                        StringBuilder cmdText = new StringBuilder();
                                        // For a table with an identity column, IDENTITY_INSERT is
                                        // switched on and off around each insert in the same
                                        // command, so stored identity values are kept. SQL Server
                                        // allows it on for only one table per session.
                                        cmdText.AppendFormat("IF OBJECTPROPERTY(OBJECT_ID(N'[{0}]'), 'TableHasIdentity') = 1 SET IDENTITY_INSERT [{1}] ON;", quotedTableName.Replace("'", "''"), quotedTableName).AppendLine();
                                        cmdText.AppendLine(inserting.ToString());
                                        cmdText.AppendLine(values.ToString());
                                        cmdText.AppendFormat("IF OBJECTPROPERTY(OBJECT_ID(N'[{0}]'), 'TableHasIdentity') = 1 SET IDENTITY_INSERT [{1}] OFF;", quotedTableName.Replace("'", "''"), quotedTableName).AppendLine();
                                        sql.CmdText = cmdText.ToString();
                                        sql.SetParams(plist.ToArray());
                                        // id counts the inserted rows across all batches, for the
                                        // status text.
                                        if (sql.Execute() > 0)
                                        {
                                            id++;
                                            dataGridViewSyncTable.Rows[i].Cells[StatusIndex].Value = "完成："+id.ToString();
                                            Application.DoEvents();
                                        }
                                    }
                                    ds = server.GetTable(tableName, serverID);
                                }
                                dataGridViewSyncTable.Rows[i].Cells[StatusIndex].Value = "完成：" + id.ToString();
                            }
                            else
                            {
                                dataGridViewSyncTable.Rows[i].Cells[StatusIndex].Value = "完成：" + id.ToString();
                                Application.DoEvents();
                            }
                        }
                        catch(Exception ex)
                        {
                            // A failure stops this table after the rows already inserted, and the
                            // loop goes on to the next flagged table.
                            dataGridViewSyncTable.Rows[i].Cells[StatusIndex].Value = ex.Message;
                        }
                        Application.DoEvents();
                    }
                }
            }
        }
    }
}
