/*
 * Lets a user view and edit rows of IntelliConsole.dbo.Configuration in a grid. The constructor
 * first copies rows that exist only in ValnoLor.dbo.Configuration. Load then reads all rows into
 * dt, marks true/false values as boolean, and fills the grid through the tKey filter. Each grid
 * row's Tag is its DataRow, so a cell edit writes one column both to the database and to that
 * DataRow. Deleting either flags the row or removes it from both databases, then reloads; the sync
 * button passes the table to Business.Sync and shows its result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BELVANIA
{
    public partial class frmConfigurationSet : Form
    {
        public frmConfigurationSet()
        {
            InitializeComponent();
            // Runs before Load, so InitData already sees the rows copied from ValnoLor.
            SyncIMToIC();
        }

        /// <summary>
        /// Keeps its previous rows when the connection check fails, because InitData replaces it
        /// only on success.
        /// </summary>
        DataTable dt = new DataTable();
        private void frmConfiguration_Load(object sender, EventArgs e)
        {
            InitData();
            dgv_config.CellValueChanged += new DataGridViewCellEventHandler(dgv_config_CellValueChanged);
            dgv_config.DoubleClick += new EventHandler(dgv_config_DoubleClick);
            this.contextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuStrip1_ItemClicked);
        }
        private void InitData()
        {
            Data.SqlServer db = new Data.SqlServer();
            if (db.IsConn(Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                // FlagValue and IsBool are returned as constant zeros and filled in below. The
                // ordering puts flagged-deleted rows last and synced rows first.
                db.CmdText = "select ConfigItem KeyName,DescriptionChinese [Desc], 0 FlagValue,ConfigValue KeyValue,FlagSync Sync,0 IsBool,FlagBeDeleted from IntelliConsole.dbo.Configuration order by FlagBeDeleted asc,FlagSync desc,ConfigItem asc";
                dt = db.GetTable();
            }
            DataRow[] drs = dt.Select();
            foreach (DataRow dr in drs)
            {
                // A value of 'true' or 'false' in any letter case makes the row boolean and sets
                // FlagValue from it. For example, 'True' gives IsBool true and FlagValue true,
                // while '15' leaves FlagValue at 0.
                bool isbool = dr["KeyValue"].ToString().ToLower() == "true" || dr["KeyValue"].ToString().ToLower() == "false";
                dr["IsBool"] = isbool;
                if (isbool)
                {
                    dr["FlagValue"] = (dr["KeyValue"].ToString().ToLower() == "true" ? true : false);
                }
            }
            ShowData();
        }
        /// <summary>
        /// Rebuilds the grid from dt on every call, including each keystroke in tKey. A non-empty
        /// filter keeps rows whose name, value or description contains it, ignoring case, so
        /// 'print' matches 'PrintCount'.
        /// </summary>
        private void ShowData()
        {
            dgv_config.Rows.Clear();
            string QueryKey = tKey.Text.Trim().ToLower();
            DataRow[] drs = dt.Select();
            
            int rowIndex=0;
            if (QueryKey.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    string name = drs[i]["KeyName"].ToString().ToLower();
                    string value = drs[i]["KeyValue"].ToString().ToLower();
                    string desc = drs[i]["Desc"].ToString().ToLower();
                    if (name.IndexOf( QueryKey)>=0 || value.IndexOf(QueryKey)>=0 || desc.IndexOf(QueryKey)>=0)
                    {
                        dgv_config.Rows.Add(drs[i]["KeyName"],
                        drs[i]["Desc"], drs[i]["FlagValue"], drs[i]["KeyValue"], drs[i]["Sync"],drs[i]["FlagBeDeleted"]);
                        // rowIndex tracks the grid rows because the grid was cleared first and
                        // rows are added only here, so each Tag lands on the row just added.
                        dgv_config.Rows[rowIndex++].Tag = drs[i];
                    }
                }
            }
            else
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    dgv_config.Rows.Add(drs[i]["KeyName"],
                        drs[i]["Desc"], drs[i]["FlagValue"], drs[i]["KeyValue"], drs[i]["Sync"], drs[i]["FlagBeDeleted"]);
                    dgv_config.Rows[rowIndex++].Tag = drs[i];
                }
            }
        }
        /// <summary>
        /// Reads the row being edited from CurrentRow and writes the changed column to the database
        /// before updating the cached DataRow. The switch relies on the cell order set in ShowData;
        /// column 0 is read-only. Any exception raised here, such as a null cell value at ToString,
        /// is shown in a message box instead of propagating.
        /// </summary>
        private void dgv_config_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string ConfigItem = dgv_config.CurrentRow.Cells[0].Value.ToString();
                DataRow dr = (DataRow)dgv_config.CurrentRow.Tag;
                bool IsBool = Convert.ToBoolean( dr["IsBool"]);
                switch (e.ColumnIndex)
                { 
                    case 1:
                        Update(ConfigItem, "DescriptionChinese", dgv_config.CurrentCell.Value.ToString());
                        dr["Desc"] = Convert.ToString( dgv_config.CurrentCell.Value);
                        break;
                    case 2:
                        // The checkbox is saved only for boolean rows and the text value in column
                        // 3 only for other rows, so each row has one effective value column.
                        if (IsBool)
                        {
                            // Stored as the checkbox value's text, such as 'True', which InitData
                            // recognises as boolean on reload.
                            Update(ConfigItem, "ConfigValue", dgv_config.CurrentCell.Value.ToString());
                            dr["FlagValue"] = Convert.ToBoolean(dgv_config.CurrentCell.Value);
                        }
                        break;
                    case 3:
                        if (!IsBool)
                        {
                            Update(ConfigItem, "ConfigValue", dgv_config.CurrentCell.Value.ToString());
                            dr["KeyValue"] = Convert.ToString(dgv_config.CurrentCell.Value);
                        }
                        break;
                    case 4:
                        Update(ConfigItem, "FlagSync", dgv_config.CurrentCell.Value.ToString());
                        dr["Sync"] = Convert.ToBoolean(dgv_config.CurrentCell.Value);
                        break;
                    case 5:
                        Update(ConfigItem, "FlagBeDeleted", dgv_config.CurrentCell.Value.ToString());
                        dr["FlagBeDeleted"] = Convert.ToBoolean(dgv_config.CurrentCell.Value);
                        break;
                }
            }
            catch    (Exception ex)
            {
                MessageBox.Show("参数修改错误:"+ex.Message);
            }
        }
        /// <summary>
        /// ValnoLor.dbo.Configuration同步到 intelliconsole.dbo.Configuration
        /// </summary>
        private void SyncIMToIC()
        {
            // Inserts only items missing from IntelliConsole, so values already there are never
            // overwritten and a second run adds nothing. Does nothing if the connection check
            // fails.
            Data.SqlServer db = new Data.SqlServer();
            if (db.IsConn(Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                #region Insert
                string strCmd = "insert into IntelliConsole.dbo.Configuration(ConfigItem,ConfigValue,ValueTypeID,FlagBeDeleted,FlagSync,DescriptionChinese,DescriptionEnglish)";
                strCmd += "select ConfigItem,ConfigValue,ValueTypeID,FlagBeDeleted,FlagSync,DescriptionChinese,DescriptionEnglish from ValnoLor.dbo.Configuration ";
                strCmd += "where ConfigItem not in(select ConfigItem from IntelliConsole.dbo.Configuration)";
                #endregion
                db.CmdText = strCmd;
                db.Execute();
            }
        }
        private void Update(string ConfigItem,string FiledName,string ConfigValue)
        {
            Data.SqlServer db = new Data.SqlServer();
            if (db.IsConn(Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                // FiledName is placed in the SQL text rather than passed as a parameter, so it
                // must be a real column name; the callers here pass only fixed names.
                db.CmdText = string.Format("Update [dbo].[Configuration] set [{0}]=@ConfigValue  Where [ConfigItem]=@ConfigItem", FiledName);
                db.Param("@ConfigValue", ConfigValue, 500);
                db.Param("@ConfigItem", ConfigItem, 500);
                db.Execute();
            }
        }

        private void dgv_config_DoubleClick(object sender, EventArgs e)
        {
            if (dgv_config.CurrentRow != null)
            {
                // The default button is Cancel, so pressing Enter does not delete.
                DialogResult result = MessageBox.Show("确定要删除此参数吗？", "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    string ConfigItem = dgv_config.CurrentRow.Cells[0].Value.ToString();
                    Delete(ConfigItem);
                    InitData();
                }
            }
        }
        private void Delete(string ConfigItem)
        {
            Data.SqlServer db = new Data.SqlServer();
            if (db.IsConn(Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                // The row stays in the table with FlagBeDeleted set to 1, so after reload it sorts
                // to the end.
                db.CmdText = "Update [dbo].[Configuration] set FlagBeDeleted=1   Where [ConfigItem]=@ConfigItem";
                db.Param("@ConfigItem", ConfigItem, 500);
                db.Execute();
            }
        }
        private void RealDelete(string ConfigItem)
        {
            Data.SqlServer db = new Data.SqlServer();
            if (db.IsConn(Data.DatabaseHelper.GetDatabaseConnectionString()))
            {
                // Removes the item from both databases in one batch that shares @ConfigItem.
                // Deleting it only from IntelliConsole would let SyncIMToIC copy it back the next
                // time this form is created.
                db.CmdText = "Delete from IntelliConsole.[dbo].[Configuration]   Where [ConfigItem]=@ConfigItem;Delete from ValnoLor.[dbo].[Configuration]   Where [ConfigItem]=@ConfigItem";
                db.Param("@ConfigItem", ConfigItem, 500);
                db.Execute();
            }
        }

        private void tKey_TextChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are matched by their display text, so this text must match the designer's menu
            // text exactly.
            if (e.ClickedItem.Text == "删除")
            {
                string ConfigItem = dgv_config.CurrentRow.Cells[0].Value.ToString();
                Delete(ConfigItem);
                InitData();
            }
            if (e.ClickedItem.Text == "物理删除")
            {
                string ConfigItem = dgv_config.CurrentRow.Cells[0].Value.ToString();
                RealDelete(ConfigItem);
                InitData();
            }
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            string ParameterName = string.Empty;
            Business.Sync bllS = new Business.Sync();
            Business.Terminal curTerminal = Business.Terminal.GetConsoleTerminal();
            System.Data.DataTable SearchColumn = BELVANIA.Data.SynchronizationDAL.GetAllColumns(curTerminal.TerminalNumber);
            Dictionary<Data.TerminalInfo, DataTable> IMColumns = bllS.IMColumns(ref ParameterName);
            // The value IMColumns wrote into ParameterName by ref is replaced here by
            // Synchronize's return value, which is the text shown.
            ParameterName = bllS.Synchronize("Configuration", "ConfigItem", SearchColumn, IMColumns);
            MessageBox.Show(ParameterName);
        }
    }
}
