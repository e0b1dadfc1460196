/*
 * Edits the rows of the Configuration table in the IntelliConsole database through a searchable
 * grid. Construction first copies in any ConfigItem present only in ValnoLor's Configuration
 * table; Load then reads all rows into dt, marks which values are booleans and shows them. Each
 * grid edit is written to the database and mirrored into the cached DataRow in the row's Tag, so
 * the search box filters without a new query. Double-click and the context menu soft- or
 * hard-delete the current item and reload.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Business;
using System.Windows.Forms;
using BELVANIA.Data;
using System.Data;

namespace BELVANIA
{
    public partial class frmLanguageSet : Form
    {
        /// <summary>
        /// Cached result of InitData's query; every grid row's Tag is one of its DataRows, and
        /// ShowData filters it in memory.
        /// </summary>
        private DataTable dt = new DataTable();
        public frmLanguageSet()
        {
            this.InitializeComponent();
            // Runs before Load so that InitData already sees items copied from ValnoLor.
            this.SyncIMToIC();
        } 

        private void frmConfiguration_Load(object sender, EventArgs e)
        {
            this.InitData();
            // Handlers are attached after the first InitData, so filling the grid on load does not
            // run dgv_config_CellValueChanged.
            dgv_config.CellValueChanged += new DataGridViewCellEventHandler(dgv_config_CellValueChanged);
            dgv_config.DoubleClick += new EventHandler(dgv_config_DoubleClick);
            this.contextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuStrip1_ItemClicked);
        }

        private void InitData()
        {
            SqlServer sqlConn = new SqlServer();
            if (sqlConn.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // FlagValue and IsBool come back as constant zeros and are filled per row below;
                // deleted items sort last, synced items before unsynced, then by name.
                sqlConn.CmdText = "select ConfigItem KeyName,DescriptionChinese [Desc], 0 FlagValue,ConfigValue KeyValue,FlagSync Sync,0 IsBool,FlagBeDeleted from IntelliConsole.dbo.Configuration order by FlagBeDeleted asc,FlagSync desc,ConfigItem asc";
                // If the connection check fails, dt keeps its previous contents, which is an empty
                // table on first load.
                this.dt = sqlConn.GetTable();
            }
            DataRow[] drs = dt.Select();
            foreach (DataRow dr in drs)
			{
                // A value counts as boolean only if it is the text true or false in any case; for
                // example "TRUE" gives IsBool true and FlagValue true, while "1" sets IsBool false
                // and leaves FlagValue at 0.
                bool IsBool=dr["KeyValue"].ToString().ToLower()=="true"||dr["KeyValue"].ToString().ToLower()=="false";
                dr["IsBool"]=IsBool;
                if(IsBool)
                {
                    dr["FlagValue"]=dr["KeyValue"].ToString().ToLower()=="true";
                }
			}
            this.ShowData();
        }
        private void ShowData()
        {
            dgv_config.Rows.Clear();
            // The keyword and each of KeyName, KeyValue and Desc are lowercased before the
            // substring test, so matching ignores case; an empty keyword shows every row.
            string keyWord = this.tKey.Text.Trim().ToLower();
            DataRow[] drs = dt.Select();
            int index = 0;
            if (keyWord.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    string keyName = drs[i]["KeyName"].ToString().ToLower();
                    string keyValue = drs[i]["KeyValue"].ToString().ToLower();
                    string desc = drs[i]["Desc"].ToString().ToLower();
                    if ((keyName.IndexOf(keyWord) >= 0)
                        || (keyValue.IndexOf(keyWord) >= 0)
                        || (desc.IndexOf(keyWord) >= 0))
                    {
                        dgv_config.Rows.Add(new object[] { drs[i]["KeyName"],
                            
                            drs[i]["Desc"] ,
                            drs[i]["FlagValue"] ,
                            drs[i]["KeyValue"] ,
                            drs[i]["Sync"],
                            drs[i]["FlagBeDeleted"] });
                        dgv_config.Rows[index++].Tag = drs[i];
                    }
                }
            }
            else
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    dgv_config.Rows.Add(new object[] { drs[i]["KeyName"],
                            drs[i]["Desc"] ,                          
                            drs[i]["FlagValue"] ,
                            drs[i]["KeyValue"] ,
                            drs[i]["Sync"],
                            drs[i]["FlagBeDeleted"]
                        });
                    dgv_config.Rows[index++].Tag = drs[i];
                }
            }
        }
        /// <summary>
        /// 修改配置项
        /// </summary>
        /// <param name="ConfigItem">配置项</param>
        /// <param name="ConfigValue">配置值</param>
        private void Update(string ConfigItem,string FiledName,string ConfigValue)
        {
            SqlServer sqlConn = new SqlServer();
            if (sqlConn.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // The column name is formatted into the text and only the values are parameters;
                // callers in this class pass only DescriptionChinese, ConfigValue, FlagSync or
                // FlagBeDeleted. The table has no database prefix, so it resolves in the
                // connection's default database.
                sqlConn.CmdText = string.Format("Update [dbo].[Configuration] set [{0}]=@ConfigValue  Where [ConfigItem]=@ConfigItem",FiledName);
                sqlConn.Param("@ConfigValue", ConfigValue, 500);
                sqlConn.Param("@ConfigItem", ConfigItem, 500);
                sqlConn.Execute();
            }
        }

        private void dgv_config_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string key = dgv_config.CurrentRow.Cells[0].Value.ToString();
                DataRow drTemp = (DataRow)dgv_config.CurrentRow.Tag;
                bool IsBool =Convert.ToBoolean(drTemp["IsBool"]);

                // Column 0 holds the read-only item name and has no case; each other column writes
                // its own database field, then updates the cached DataRow so a later ShowData
                // shows the new value.
                switch (e.ColumnIndex)
                {
                    case 1:
                        this.Update(key, "DescriptionChinese", dgv_config.CurrentCell.Value.ToString());
                        drTemp["Desc"] = Convert.ToString(dgv_config.CurrentCell.Value);
                        break;
                    case 2:
                        // The checkbox column saves only for boolean items, its value's ToString
                        // giving True or False as ConfigValue; ticking it on any other row writes
                        // nothing.
                        if (IsBool)
                        {
                            this.Update(key, "ConfigValue", dgv_config.CurrentCell.Value.ToString());
                            drTemp["FlagValue"] = Convert.ToBoolean(dgv_config.CurrentCell.Value);
                        }
                        break;
                    case 3:
                        // Text edits to the value column save only for non-boolean items, so
                        // boolean values change only through the checkbox.
                        if (!IsBool)
                        {
                            this.Update(key, "ConfigValue", dgv_config.CurrentCell.Value.ToString());
                            drTemp["KeyValue"] = Convert.ToString(dgv_config.CurrentCell.Value);
                        }
                        break;
                    case 4:
                        this.Update(key, "FlagSync", dgv_config.CurrentCell.Value.ToString());
                        drTemp["Sync"] = Convert.ToBoolean(dgv_config.CurrentCell.Value);
                        break;
                    case 5:
                        this.Update(key, "FlagBeDeleted", dgv_config.CurrentCell.Value.ToString());
                        drTemp["FlagBeDeleted"] = Convert.ToBoolean(dgv_config.CurrentCell.Value);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup, the database call or the conversions are reported
                // here in a message box.
                MessageBox.Show("参数修改错误:" + ex.Message);
            }
        }

        private void SyncIMToIC()
        {
            SqlServer sqlConn = new SqlServer();
            if (sqlConn.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                string cmdText = "insert into IntelliConsole.dbo.Configuration(ConfigItem,ConfigValue,ValueTypeID,FlagBeDeleted,FlagSync,DescriptionChinese,DescriptionEnglish)";
                cmdText += "select ConfigItem,ConfigValue,ValueTypeID,FlagBeDeleted,FlagSync,DescriptionChinese,DescriptionEnglish from ValnoLor.dbo.Configuration ";
                // Only items missing from IntelliConsole are copied, so existing values there are
                // never overwritten and running this on every form open adds no duplicates.
                cmdText += "where ConfigItem not in(select ConfigItem from IntelliConsole.dbo.Configuration)";
                sqlConn.CmdText = cmdText;
                sqlConn.Execute();
            }
        }

        /// <summary>
        /// 物理删除
        /// </summary>
        private void RealDelete(string ConfigItem)
        {
            SqlServer sqlConn = new SqlServer();
            if (sqlConn.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // Deletes from both databases. If the item stayed in ValnoLor, SyncIMToIC
                // would copy it back the next time the form opens.
                sqlConn.CmdText = "Delete from IntelliConsole.[dbo].[Configuration]   Where [ConfigItem]=@ConfigItem;Delete from ValnoLor.[dbo].[Configuration]   Where [ConfigItem]=@ConfigItem";

                sqlConn.Param("@ConfigItem", ConfigItem, 500);
                sqlConn.Execute();
            }
        }

        private void Delete(string ConfigItem)
        {
            SqlServer sqlConn = new SqlServer();
            if (sqlConn.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // A soft delete: the row stays and only its flag is set, so InitData's ordering
                // moves it toward the end of the list.
                sqlConn.CmdText = "Update [dbo].[Configuration] set FlagBeDeleted=1   Where [ConfigItem]=@ConfigItem";
                sqlConn.Param("@ConfigItem", ConfigItem, 500);
                sqlConn.Execute();
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void dgv_config_DoubleClick(object sender, EventArgs e)
        {
            if (dgv_config.CurrentRow != null)
            {
                DialogResult dRes = MessageBox.Show("确定要删除此参数吗？", "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dRes == DialogResult.OK)
                {
                    string key = dgv_config.CurrentRow.Cells[0].Value.ToString();
                    this.Delete(key);
                    // Requeries the table so the item reappears with its new flag in sorted
                    // position; the search text is kept and reapplied by ShowData.
                    this.InitData();
                }
            }
        }

        private void tKey_TextChanged(object sender, EventArgs e)
        {
            this.ShowData();
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (dgv_config.CurrentRow == null)
            {
                return;
            }
            // Items are told apart by their Text, which must match the captions set in the
            // designer.
            if (e.ClickedItem.Text == "删除")
            {
                string key = dgv_config.CurrentRow.Cells[0].Value.ToString();
                this.Delete(key);
                this.InitData();
            }
            if(e.ClickedItem.Text=="物理删除")
            {
                string key = dgv_config.CurrentRow.Cells[0].Value.ToString();
                this.RealDelete(key);
                this.InitData();
            }
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            string Msg=string.Empty;
            Sync syn=new Sync();
            Terminal terminal = Terminal.GetConsoleTerminal();
            // This local dt shadows the field, so the synchronization leaves the grid's cached
            // table untouched.
            DataTable dt = SynchronizationDAL.GetAllColumns(terminal.TerminalNumber);
            Dictionary<TerminalInfo, DataTable> Objdic = syn.IMColumns(ref Msg);
            // Synchronize replaces any message IMColumns wrote into Msg, so only its result is
            // shown.
            Msg = syn.Synchronize("Configuration", "ConfigItem", dt, Objdic);
            MessageBox.Show(Msg);
        }
    }
}
