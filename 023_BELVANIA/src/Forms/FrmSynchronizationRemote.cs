/*
 * Lets the user maintain the list of remote terminals and the tables to synchronize, and push data
 * from the console terminal to checked terminals or pull data from them. The constructor loads
 * every database column, then fills the terminal grid and the table grid, then sets up three
 * hidden editors that sit over the table grid. Clicking a table cell moves the matching editor
 * over that cell, and edits are written to the cell and saved at once through Sync. The push and
 * pull buttons go through SynchronizeTableToIC or SynchronizeAllToIC. These loop over the checked
 * terminals, call Sync.SynchronizeIC for each table flagged "Yes", and write a status text and a
 * last time for each terminal.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms.Other;

namespace BELVANIA.Forms
{
    public partial class frmSynchronizationRemote : System.Windows.Forms.Form
    {
        /// <summary>
        /// The console terminal; its TerminalNumber selects which terminals and tables are listed,
        /// and its ConnectionString is used to load Columns.
        /// </summary>
        Business.Terminal ic = BELVANIA.Business.Terminal.GetConsoleTerminal();
        Sync synchron = new Sync();
        /// <summary>
        /// Replaced by each init() call with the tables for the console terminal.
        /// </summary>
        DataTable Tables = new DataTable();
        /// <summary>
        /// Every column known to the console database; init() needs it to find a key when a table
        /// row has none, and it is passed into every SynchronizeIC call.
        /// </summary>
        DataTable Columns = new DataTable();

        /// <summary>
        /// Editors laid over the table grid: cmb_IsSync for the flag column (3), cmb_Number for the
        /// order column (2) and txt_PrimaryKey for the key column (1).
        /// </summary>
        ComboBox cmb_IsSync = new ComboBox();
        ComboBox cmb_Number = new ComboBox();
        TextBox txt_PrimaryKey = new TextBox();

        public frmSynchronizationRemote()
        {
            InitializeComponent();

            Language.Set(this);
            this.Size = new Size(1024, 768);
            butPushTable.Enabled = false;

            this.Text = Language.Get("FullSynchronization", BELVANIA.Properties.Resources.FullSynchronization);

            // Columns must be loaded before init() runs, because init() falls back to synchron.PK
            // over these columns.
            Columns = SynchronizationDAL.GetAllColumns(ic.ConnectionString);

            #region Bind
            initTerminal();
            init();

            dataGridViewSyncTable.Scroll += new ScrollEventHandler(dataGridViewSyncTable_Scroll);
            dataGridViewSyncTable.Click += new EventHandler(dataGridViewSyncTable_Click);
            // The editors are bound after the grids are filled, and each one is added to the table
            // grid's own Controls so that its position is relative to the grid's cell rectangles.
            BindIsSync();
            BindNumber();
            BindPrimaryKey();
            #endregion

        }
        /// <summary>
        /// Rebuilds the terminal grid; Add, Edit and Delete call it again after a change.
        /// </summary>
        private void initTerminal()
        {
            // Clearing first keeps the j counter below equal to each new row's index.
            dgv_terminal.Rows.Clear();
            
            DataTable dt = SynchronizationDAL.GetAllICTerminals(ic.TerminalNumber);
            DataRow[] dts = dt.Select();

            int j = 0;
            foreach (DataRow data in dts)
            {
                

                string Terminalname = data["TerminalName"].ToString();
                string IPAddress = data["IPAddress"].ToString();
                string Dbname = data["DBName"].ToString();
                string PushTime = data["PushLastTime"].ToString();
                string PullTime = data["PullLastTime"].ToString();
                
                // Grid column order is select, name, IP, database, pull time, push time, status,
                // so PullLastTime goes in column 4 and PushLastTime in column 5, matching the
                // cells the sync methods update.
                dgv_terminal.Rows.Add(new object[] { false, Terminalname, IPAddress, Dbname, PullTime , PushTime ,string.Empty });
                // The source DataRow is kept in Tag so that Edit, Delete and the sync methods can
                // read fields the grid does not show, such as TerminalRemoteID and the login
                // fields.
                dgv_terminal.Rows[j++].Tag = data;


            }
        }
        /// <summary>
        /// Reloads the table grid with name, key, order, flag text and an empty status;
        /// SynchronizeAllToIC calls it again, which clears earlier status results.
        /// </summary>
        private void init()
        {
            dataGridViewSyncTable.Rows.Clear();
            Tables = SynchronizationDAL.GetAllTables(ic.TerminalNumber);
            DataRow[] dts = Tables.Select();

            foreach (DataRow data in dts)
            {
                string TableName = data["TableName"].ToString();
                string ColumnName = data["ColumnName"].ToString();
                string SortOrder = data["SortOrder"].ToString();
                // Only a value whose text is "true" in any case becomes "Yes"; anything else,
                // including an empty value, shows as "No".
                string IsSyncRemote = (data["IsSyncRemote"].ToString().ToLower() == "true" ? "Yes" : "No");
                // An empty key column is filled from synchron.PK using the loaded Columns, so the
                // grid shows a key even when none is stored.
                if (ColumnName.Length < 1)
                {
                    ColumnName = synchron.PK(TableName, Columns);
                }

                dataGridViewSyncTable.Rows.Add(new object[] { TableName, ColumnName, SortOrder, IsSyncRemote, string.Empty });
            }
        }

        /// <summary>
        /// Builds the Yes/No source for the flag editor; the Name text matches the "Yes"/"No"
        /// strings that init() writes, so setting Text selects the right item.
        /// </summary>
        void BindIsSync()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Name");
            DataRow dr = dt.NewRow();
            dr[0] = true;
            dr[1] = "Yes";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr[0] = false;
            dr[1] = "No";
            dt.Rows.Add(dr);

            cmb_IsSync.ValueMember = "Value";
            cmb_IsSync.DisplayMember = "Name";
            cmb_IsSync.DataSource = dt;
            cmb_IsSync.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_IsSync.Visible = false;
            cmb_IsSync.SelectedIndexChanged += new EventHandler(cmb_IsSync_SelectedIndexChanged);
            dataGridViewSyncTable.Controls.Add(cmb_IsSync);
        }
        /// <summary>
        /// Fills the order editor with 1 through 29, because the loop stops before 30.
        /// </summary>
        void BindNumber()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value");
            dt.Columns.Add("Name");
            DataRow dr;
            for (int i = 1; i < 30; i++)
            {
                dr = dt.NewRow();
                dr[0] = i;
                dr[1] = i.ToString();
                dt.Rows.Add(dr);
            }

            cmb_Number.ValueMember = "Value";
            cmb_Number.DisplayMember = "Name";
            cmb_Number.DataSource = dt;
            cmb_Number.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Number.Visible = false;
            cmb_Number.SelectedIndexChanged += new EventHandler(cmb_Number_SelectedIndexChanged);
            dataGridViewSyncTable.Controls.Add(cmb_Number);

        }
        /// <summary>
        /// Clicking the table grid repositions the editors and recomputes which per-table buttons
        /// are enabled.
        /// </summary>
        void dataGridViewSyncTable_Click(object sender, EventArgs e)
        {
            dataGridViewSyncTable_CurrentCellChanged(sender, e);
        }
        /// <summary>
        /// Starts by hiding every editor and disabling both per-table buttons; only a current row
        /// flagged "Yes" turns those buttons back on.
        /// </summary>
        void dataGridViewSyncTable_CurrentCellChanged(object sender, EventArgs e)
        {
            butPushTable.Enabled = false;
            btnPullTable.Enabled = false;
            cmb_IsSync.Visible = false;
            cmb_Number.Visible = false;
            txt_PrimaryKey.Visible = false;

            if (dataGridViewSyncTable.CurrentCell == null)
            {
                return;
            }
            try
            {
                // The cell's on-screen rectangle in grid coordinates, used to lay the chosen
                // editor exactly over the cell.
                Rectangle r = dataGridViewSyncTable.GetCellDisplayRectangle(dataGridViewSyncTable.CurrentCell.ColumnIndex, dataGridViewSyncTable.CurrentCell.RowIndex, false);
                switch (dataGridViewSyncTable.CurrentCell.ColumnIndex)
                {
                    case 1:
                        // Setting Text here raises TextChanged, but the new text equals the cell
                        // value, so the handler saves nothing.
                        txt_PrimaryKey.Text = Convert.ToString(dataGridViewSyncTable.CurrentCell.Value);
                        txt_PrimaryKey.Left = r.Left; txt_PrimaryKey.Top = r.Top; txt_PrimaryKey.Width = r.Width; txt_PrimaryKey.Height = r.Height;
                        txt_PrimaryKey.Visible = true;
                        txt_PrimaryKey.Focus();
                        break;
                    case 2:
                        cmb_Number.Text = Convert.ToString(dataGridViewSyncTable.CurrentCell.Value);
                        cmb_Number.Left = r.Left; cmb_Number.Top = r.Top; cmb_Number.Width = r.Width; cmb_Number.Height = r.Height;
                        cmb_Number.Visible = true;
                        break;
                    case 3:
                        cmb_IsSync.Text = Convert.ToString(dataGridViewSyncTable.CurrentCell.Value);
                        cmb_IsSync.Left = r.Left; cmb_IsSync.Top = r.Top; cmb_IsSync.Width = r.Width; cmb_IsSync.Height = r.Height;
                        cmb_IsSync.Visible = true;
                        break;
                    default:
                        break;
                }

                // Reads the flag cell as text; if it throws, the catch below leaves the state set
                // at the top (editors hidden, buttons disabled).
                bool IsSync = dataGridViewSyncTable.CurrentRow.Cells[3].Value.ToString().ToLower() == "yes";
                if (IsSync)
                {
                    butPushTable.Enabled = true;
                    btnPullTable.Enabled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Editors are hidden on scroll because their position was fixed to the cell rectangle and
        /// would no longer line up with the cell.
        /// </summary>
        void dataGridViewSyncTable_Scroll(object sender, ScrollEventArgs e)
        {
            cmb_IsSync.Visible = false;
            cmb_Number.Visible = false;
            txt_PrimaryKey.Visible = false;
        }
        void BindPrimaryKey()
        {
            txt_PrimaryKey.Visible = false;
            txt_PrimaryKey.TextChanged += new EventHandler(txt_PrimaryKey_TextChanged);
            dataGridViewSyncTable.Controls.Add(txt_PrimaryKey);
        }
        /// <summary>
        /// Runs on every keystroke, so each change is written to the cell and saved through SavePK
        /// under the table name in column 0.
        /// </summary>
        void txt_PrimaryKey_TextChanged(object sender, EventArgs e)
        {
            string value = ((TextBox)sender).Text;
            string currentValue = dataGridViewSyncTable.CurrentCell.Value.ToString();
            // The comparison ignores case, so a change of case alone, such as "id" to "ID", is
            // neither written nor saved.
            if (!value.Equals(currentValue, StringComparison.CurrentCultureIgnoreCase))
            {
                if (dataGridViewSyncTable.CurrentRow != null)
                {
                    dataGridViewSyncTable.CurrentCell.Value = value;
                    synchron.SavePK(dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString(), value);

                }



            }

        }
        /// <summary>
        /// Saves the chosen order under the table name and hides the editors; a value equal to the
        /// cell's text does nothing, which covers the Text set when the editor is shown.
        /// </summary>
        void cmb_Number_SelectedIndexChanged(object sender, EventArgs e)
        {
            string value = ((ComboBox)sender).Text;
            string currentValue = dataGridViewSyncTable.CurrentCell.Value.ToString();
            if (!value.Equals(currentValue, StringComparison.CurrentCultureIgnoreCase))
            {
                if (dataGridViewSyncTable.CurrentRow != null)
                {
                    dataGridViewSyncTable.CurrentCell.Value = value;
                    // The text can be parsed as a number because every item in this editor is one
                    // of 1 to 29.
                    synchron.SaveSort(dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString(), Convert.ToInt32(value));

                    cmb_IsSync.Visible = false;
                    cmb_Number.Visible = false;
                    txt_PrimaryKey.Visible = false;
                }


            }


        }
        /// <summary>
        /// Saves the flag as a bool, true only for "yes" in any case, into the field named
        /// IsSyncRemote for the table in column 0.
        /// </summary>
        void cmb_IsSync_SelectedIndexChanged(object sender, EventArgs e)
        {
            string value = ((ComboBox)sender).Text;
            string currentValue = dataGridViewSyncTable.CurrentCell.Value.ToString();
            if (!value.Equals(currentValue, StringComparison.CurrentCultureIgnoreCase))
            {
                if (dataGridViewSyncTable.CurrentRow != null)
                {
                    dataGridViewSyncTable.CurrentCell.Value = value;
                    bool IsSync = (value.ToLower() == "yes");
                    synchron.SaveIsSync(dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString(), "IsSyncRemote", IsSync);

                    cmb_IsSync.Visible = false;
                    cmb_Number.Visible = false;
                    txt_PrimaryKey.Visible = false;
                }


            }

        }

        /// <summary>
        /// Keeps both per-table buttons off until a flagged row is clicked.
        /// </summary>
        private void frmSynchronization_Load(object sender, EventArgs e)
        {
            butPushTable.Enabled = false;
            btnPullTable.Enabled = false;
        }

        /// <summary>
        /// Push All: runs push for every flagged table; the buttons are disabled during the run and
        /// re-enabled afterwards, and any exception is shown as a message.
        /// </summary>
        private void butSynchronize_Click(object sender, EventArgs e)
        {
            setBtnStatus(false);
            try
            {
                // true means push.
                SynchronizeAllToIC(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            setBtnStatus(true);
        }

        private void butSynchronizeTable_Click(object sender, EventArgs e)
        {
            setBtnStatus(false);
            try
            {
                // This early return has to re-enable the buttons itself, because returning inside
                // try skips the setBtnStatus(true) call below.
                if (dataGridViewSyncTable.CurrentRow == null)
                {
                    setBtnStatus(true);
                    return;
                }
                SynchronizeTableToIC(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            setBtnStatus(true);
        }


        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reloads the terminal list only when the dialog returns OK.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            FrmTerminalRemote f = new FrmTerminalRemote();
            if (f.ShowDialog() == DialogResult.OK)
            {
                initTerminal();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
           
            // Works on the row's stored DataRow, so nothing happens when no row is current or when
            // the row has no Tag.
            if (dgv_terminal.CurrentRow != null && dgv_terminal.CurrentRow.Tag != null)
            {
               
                DataRow dtRow = (DataRow)dgv_terminal.CurrentRow.Tag;
                FrmTerminalRemote f = new FrmTerminalRemote(dtRow);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    initTerminal();
                }
            }
        }

        /// <summary>
        /// Deletes the current terminal's record by TerminalRemoteID, with no confirmation, then
        /// reloads the list; if the connection test fails, nothing is deleted.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgv_terminal.CurrentRow != null && dgv_terminal.CurrentRow.Tag != null)
            {
                DataRow dtRow = (DataRow)dgv_terminal.CurrentRow.Tag;

                SqlServer sqlo = new SqlServer();
                if (!sqlo.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    MessageBox.Show(Language.Get("Cannotconnecttodatabase", "Cannot connect to database..."));
                    return;
                }
                sqlo.CmdText = "delete from dbo.TerminalRemote  Where TerminalRemoteID=@TerminalRemoteID";
                sqlo.Param("@TerminalRemoteID", Convert.ToInt32(dtRow["TerminalRemoteID"]));
                int r = sqlo.Execute();
                // A negative result is treated as failure and shows the error text; the list is
                // then not reloaded.
                if ( r < 0)
                {

                    MessageBox.Show(sqlo.Error);
                    return;
                }
                initTerminal();
            }
        }

        /// <summary>
        /// Checks every terminal row; it only sets the boxes and never clears them.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            int count = dgv_terminal.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dgv_terminal.Rows[i].Cells[0].Value = true;
            }

        }

        private void btnPullAll_Click(object sender, EventArgs e)
        {
            setBtnStatus(false);
            try
            {
                // false means pull.
                SynchronizeAllToIC(false);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            setBtnStatus(true);
        }

        private void btnPullTable_Click(object sender, EventArgs e)
        {
            setBtnStatus(false);
            try
            {
                if (dataGridViewSyncTable.CurrentRow == null)
                {
                    setBtnStatus(true);
                    return;
                }
                SynchronizeTableToIC(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            setBtnStatus(true);
        }

        /// <summary>
        /// Turns all four sync buttons on or off together, so enabling them again also re-enables
        /// the per-table buttons whatever the current table's flag is.
        /// </summary>
        private void setBtnStatus(bool value)
        {
            butPushAll.Enabled = value;
            butPushTable.Enabled = value;
            btnPullAll.Enabled = value;
            btnPullTable.Enabled = value;
        }

        /// <summary>
        /// Synchronizes only the current table row with each checked terminal, after asking the
        /// user to confirm.
        /// </summary>
        private void SynchronizeTableToIC(bool isPush)
        {
            // A table whose flag is not "Yes" returns before the confirmation, and the user sees
            // no message.
            if (dataGridViewSyncTable.CurrentRow.Cells[3].Value.ToString().ToLower() != "yes")
            {
                return;
            }


            DialogResult dr = MessageBox.Show(Language.Get("ConfirmSynchronize", "Are you sure you want to synchronous."), "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.No)
            {
                return;
            }
            bool b = false;

            int count = dgv_terminal.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // Column 0 is the checkbox; an unset value converts to false, so that row is
                // skipped.
                if (Convert.ToBoolean(dgv_terminal.Rows[i].Cells[0].Value))// selected terminal
                {
                    b = true;

                    DataRow row = (DataRow)dgv_terminal.Rows[i].Tag;
                    dgv_terminal.Rows[i].Cells[6].Value = Language.Get("Synchronizing", "Synchronizing.....");
                    TerminalInfo TmiInfo = new TerminalInfo();
                    TerminalInfo DestInfo = new TerminalInfo();

                    // This local ic is fetched again for each terminal and hides the field of the
                    // same name.
                    Business.Terminal ic = BELVANIA.Business.Terminal.GetConsoleTerminal();
                    // On push, TmiInfo takes the console terminal's connection and DestInfo the
                    // remote row's; on pull the roles are swapped.
                    if (isPush)
                    {
                        DestInfo.IPAddress = row["IPAddress"].ToString();
                        DestInfo.DBName = row["DBName"].ToString();
                        DestInfo.DBLoginName = row["DBLoginName"].ToString();
                        DestInfo.DBLoginPwd = row["DBLoginPwd"].ToString();

                        TmiInfo.IPAddress = ic.IPAddress;
                        TmiInfo.DBName = ic.DBName;
                        TmiInfo.DBLoginName = ic.DBLoginName;
                        TmiInfo.DBLoginPwd = ic.DBLoginPwd;

                    }
                    else
                    {
                        TmiInfo.IPAddress = row["IPAddress"].ToString();
                        TmiInfo.DBName = row["DBName"].ToString();
                        TmiInfo.DBLoginName = row["DBLoginName"].ToString();
                        TmiInfo.DBLoginPwd = row["DBLoginPwd"].ToString();

                        DestInfo.IPAddress = ic.IPAddress;
                        DestInfo.DBName = ic.DBName;
                        DestInfo.DBLoginName = ic.DBLoginName;
                        DestInfo.DBLoginPwd = ic.DBLoginPwd;
                    }
                    // The column list is read from whichever side is in DestInfo and passed to
                    // SynchronizeIC together with the console Columns.
                    DataTable dtc = synchron.ICColumns(DestInfo);
                    // The terminal below is marked "ok" and its last time is stamped only for a
                    // current table flagged "Yes", as checked at the start of this method.
                    bool IsSync = dataGridViewSyncTable.CurrentRow.Cells[3].Value.ToString().ToLower() == "yes";
                    if (IsSync)
                    {
                        dataGridViewSyncTable.CurrentRow.Cells[4].Value = "Synchronizing.....";
                        // DoEvents lets the grid repaint the status text while the synchronous
                        // work runs on the UI thread.
                        Application.DoEvents();
                        string Tablename = dataGridViewSyncTable.CurrentRow.Cells[0].Value.ToString();
                        string PrimaryKey = dataGridViewSyncTable.CurrentRow.Cells[1].Value.ToString();
                        // Brackets are removed from the key, so "[ID]" is passed as "ID".
                        PrimaryKey = PrimaryKey.Replace("[", "");
                        PrimaryKey = PrimaryKey.Replace("]", "");
                        string result = synchron.SynchronizeIC(TmiInfo, DestInfo, Tablename, PrimaryKey, Columns, dtc);
                        // Whatever text SynchronizeIC returns is shown as the table's status.
                        dataGridViewSyncTable.CurrentRow.Cells[4].Value = result;
                        Application.DoEvents();
                    }

                    // The terminal is marked with the "Synchronized" text whatever result string
                    // the table returned.
                    dgv_terminal.Rows[i].Cells[6].Value = Language.Get("Synchronized", "ok");
                    if (isPush)
                    {
                        // The stored time comes from the database's GetDate(), while the grid
                        // shows the local DateTime.Now, so the two can differ slightly.
                        updateStatus(row, "PushLastTime");
                        dgv_terminal.Rows[i].Cells[5].Value = DateTime.Now.ToString();
                    }
                    else
                    {
                        updateStatus(row, "PullLastTime");
                        dgv_terminal.Rows[i].Cells[4].Value = DateTime.Now.ToString();
                    }

                    Application.DoEvents();
                }
            }

            // b stays false only when no terminal row is checked.
            if (!b)// no terminal selected
            {
                MessageBox.Show(Language.Get("PleaseSelectStoreFirst", "Please select a store first."));
            }
        }
        /// <summary>
        /// Same flow as SynchronizeTableToIC, but for each checked terminal it runs every table
        /// flagged "Yes", in grid order.
        /// </summary>
        private void SynchronizeAllToIC(bool isPush)
        {
            DialogResult dr = MessageBox.Show(Language.Get("ConfirmSynchronize", "Are you sure you want to synchronous."), "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.No)
            {
                return;
            }
            // Reloading the tables clears the earlier status texts and picks up any flag or order
            // changes before the run.
            this.init();
            Application.DoEvents();

            bool b = false;

            int count = dgv_terminal.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                if (Convert.ToBoolean(dgv_terminal.Rows[i].Cells[0].Value))// selected terminal
                {
                    b = true;

                    dgv_terminal.Rows[i].Cells[6].Value = Language.Get("Synchronizing", "Synchronizing.....");
                    DataRow row = (DataRow)dgv_terminal.Rows[i].Tag;
                    TerminalInfo TmiInfo = new TerminalInfo();
                    TerminalInfo DestInfo = new TerminalInfo();

                    Business.Terminal ic = BELVANIA.Business.Terminal.GetConsoleTerminal();
                    if (isPush)
                    {
                        DestInfo.IPAddress = row["IPAddress"].ToString();
                        DestInfo.DBName = row["DBName"].ToString();
                        DestInfo.DBLoginName = row["DBLoginName"].ToString();
                        DestInfo.DBLoginPwd = row["DBLoginPwd"].ToString();

                        TmiInfo.IPAddress = ic.IPAddress;
                        TmiInfo.DBName = ic.DBName;
                        TmiInfo.DBLoginName = ic.DBLoginName;
                        TmiInfo.DBLoginPwd = ic.DBLoginPwd;

                    }
                    else
                    {
                        TmiInfo.IPAddress = row["IPAddress"].ToString();
                        TmiInfo.DBName = row["DBName"].ToString();
                        TmiInfo.DBLoginName = row["DBLoginName"].ToString();
                        TmiInfo.DBLoginPwd = row["DBLoginPwd"].ToString();

                        DestInfo.IPAddress = ic.IPAddress;
                        DestInfo.DBName = ic.DBName;
                        DestInfo.DBLoginName = ic.DBLoginName;
                        DestInfo.DBLoginPwd = ic.DBLoginPwd;
                    }
           
                    DataTable dtc = synchron.ICColumns(DestInfo);
                    // Every table row is checked again against its flag text for each terminal, so
                    // a table set to "No" is skipped for all terminals.
                    for (int j = 0; j < dataGridViewSyncTable.Rows.Count; j++)
                    {
                        bool IsSync = dataGridViewSyncTable.Rows[j].Cells[3].Value.ToString().ToLower() == "yes";

                        if (IsSync)
                        {
                            // Keeps the row being synchronized in view: with j = 35 the grid
                            // scrolls so that row 15 is at the top, leaving row 35 visible further
                            // down.
                            if (j > 30)
                            {
                                dataGridViewSyncTable.FirstDisplayedScrollingRowIndex = j - 20;
                            }
                            dataGridViewSyncTable.Rows[j].Cells[4].Value = "Synchronizing.....";
                            Application.DoEvents();
                            string Tablename = dataGridViewSyncTable.Rows[j].Cells[0].Value.ToString();
                            string PrimaryKey = dataGridViewSyncTable.Rows[j].Cells[1].Value.ToString();
                            PrimaryKey = PrimaryKey.Replace("[", "");
                            PrimaryKey = PrimaryKey.Replace("]", "");
                            string result = synchron.SynchronizeIC(TmiInfo, DestInfo, Tablename, PrimaryKey, Columns, dtc);
                            dataGridViewSyncTable.Rows[j].Cells[4].Value = result;
                            Application.DoEvents();
                        }
                    }
                    dgv_terminal.Rows[i].Cells[6].Value = Language.Get("Synchronized", "ok");
                    if (isPush)
                    {
                        updateStatus(row, "PushLastTime");
                        dgv_terminal.Rows[i].Cells[5].Value = DateTime.Now.ToString();
                    }
                    else
                    {
                        updateStatus(row, "PullLastTime");
                        dgv_terminal.Rows[i].Cells[4].Value = DateTime.Now.ToString();
                    }
                    
                    Application.DoEvents();
                }
            }

            if (!b)// no terminal selected
            {
                MessageBox.Show(Language.Get("PleaseSelectStoreFirst", "Please select a store first."));
            }
        }


        /// <summary>
        /// Writes the database time into the column named by FiledName for this terminal; callers
        /// pass only PushLastTime or PullLastTime, and the column name is placed in brackets in the
        /// SQL text.
        /// </summary>
        private void updateStatus(DataRow _dtRow, string FiledName)
        {
            SqlServer _mssql = new SqlServer();
            // When the connection test fails, the update is skipped and no message is shown; the
            // grid still shows the new local time.
            if (_mssql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                _mssql.CmdText = string.Format("Update dbo.TerminalRemote set [{0}]=GetDate() Where TerminalRemoteID=@TerminalRemoteID", FiledName);
                _mssql.Param("@TerminalRemoteID", Convert.ToInt32(_dtRow["TerminalRemoteID"]));
                _mssql.Execute();
            }
        }
    }
}
