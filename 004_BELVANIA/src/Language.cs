/*
 * Translates Windows Forms captions from a SQL Server Language table, keyed by dotted control
 * paths. Init clears the static cache and loads each key's text for the language column named in
 * the Configuration table. Set then walks a form or user control and builds a key such as
 * Form.GroupBox.Button for each control, column header, tab page or strip item, replacing its text
 * through Get. Get answers from the cache, and for some uncached keys inserts the key with its
 * current text into the table. The IsExistsDataBase methods and connstring build connection
 * strings from configured access data, and the probes test them by opening a connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

using BELVANIA.ConnectionPool;
using BELVANIA.Data;

namespace BELVANIA
{
    public static class Language
    {
        /// <summary>
        /// Loaded once with the class and passed to every lookup of connection data below.
        /// </summary>
        public static Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();

        /// <summary>
        /// Cache of key to translated text for CurrentLanguage. Init refills it, and Get adds the
        /// keys it registers in the table, so it grows as forms are translated.
        /// </summary>
        static Dictionary<string, string> value = new Dictionary<string, string>();
        /// <summary>
        /// Gates registration in Get. It starts true, so keys can be inserted before Init runs;
        /// Init sets it false when the configured language column is not found in the Language
        /// table.
        /// </summary>
        static bool IsExist = true;
        /// <summary>
        /// Name of the Language table column that Init reads; it becomes "Default" when no
        /// configured column matches.
        /// </summary>
        static string CurrentLanguage = "Default";

        /// <summary>
        /// Returns the text to show for Key, falling back to DefaultValue; a cached non-blank text
        /// wins.
        /// </summary>
        public static string Get(string Key, string DefaultValue)
        {
            // A key registered with a blank text (below) keeps no caption of its own: the caller's text stands,
            // as for the blank rows that Init leaves out.
            if (value.ContainsKey(Key))
                return value[Key].Length > 0 ? value[Key] : DefaultValue;
            else
            {
                // A non-blank default is returned without touching the database unless one of
                // these names occurs after the first character of the key. IndexOf yields -1 when
                // the name is absent and 0 when it starts the key, so both count as not present.
                // Example: "Main.button1" with "OK" returns "OK" at once, while "Main.KeyBoard1"
                // (index 5), or any key with a blank default, goes on to registration.
                if (( DefaultValue.Length>=1 )&& ( Key.IndexOf("KeyBoard", StringComparison.CurrentCultureIgnoreCase)<=0 ) 
                    &&( Key.IndexOf("NumPad", StringComparison.CurrentCultureIgnoreCase)<=0 )
                    &&( Key.IndexOf("NumberPad", StringComparison.CurrentCultureIgnoreCase) <= 0 ) 
                    &&( Key.IndexOf("groupBoxPartySize", StringComparison.CurrentCultureIgnoreCase) <= 0 ) 
                    &&( Key.IndexOf("KbOtherReason", StringComparison.CurrentCultureIgnoreCase) <= 0 )
                    &&!( Key.IndexOf("ModifyClock.groupBox", StringComparison.CurrentCultureIgnoreCase)>0 ))
                {
                    return DefaultValue;
                }
                else
                {
                    // Registration runs only while IsExist holds and the connection check
                    // succeeds; otherwise the default is returned and nothing is cached, so the
                    // next call tries again.
                    if (IsExist)
                    {
                        SqlServer _sqlServer = new SqlServer();
                        if (_sqlServer.IsConn(connstring()))
                        {
                            // The existence check keeps a repeated registration from adding a
                            // second row for a key already in the table, such as one whose blank
                            // translation Init did not cache.
                            string strsql = "if Not Exists(Select [Key] from [dbo].[Language] Where [Key]=@Key) " + Environment.NewLine;
                            strsql += "Insert Into [dbo].[Language] ([Key],[Default]) Values (@Key,@Value)";
                            _sqlServer.CmdText = strsql;
                            _sqlServer.Param("@Key", Key, 512);
                            _sqlServer.Param("@Value", DefaultValue, 1024);
                            _sqlServer.Execute();
                            // Caching the default means later calls for this key are answered from
                            // memory without another insert.
                            value.Add(Key, DefaultValue);
                        }
                    }
                    return DefaultValue;
                }
            }
        }
        /// <summary>
        /// The form's Name keys its own caption and is the prefix for every child key.
        /// </summary>
        public static void Set(Form Form)
        {
            Form.Text = Get(Form.Name, Form.Text);
            foreach (Control item in Form.Controls)
            {
                Set(item, Form.Name);
            }
        }
        /// <summary>
        /// Only the children are translated; the user control's own Text is not looked up.
        /// </summary>
        public static void Set(UserControl Form)
        {
            foreach (Control item in Form.Controls)
            {
                Set(item, Form.Name);
            }
        }
        /// <summary>
        /// Dispatches on the exact runtime type, so a class derived from, say, GroupBox or
        /// DataGridView falls through to the general branch at the end. key is the dotted path of
        /// the parent.
        /// </summary>
        private static void Set(Control Ctrl, string key)
        {
            Type ctrlType=Ctrl.GetType();
            // Text boxes keep their text and are not descended into.
            if (ctrlType.Equals(typeof(TextBox))) { }
            else 
            { 
                string ctrlPathName=string.Format("{0}.{1}", key, Ctrl.Name);
                if (ctrlType.Equals(typeof(GroupBox)))
                {
                    // A group box keys its caption and passes its own path down as the prefix for
                    // its children.
                    Ctrl.Text = Get(ctrlPathName, Ctrl.Text);
                    foreach (Control item in Ctrl.Controls)
                    {
                        Set(item, string.Format("{0}.{1}", key, Ctrl.Name));
                    }
                }
                else if (ctrlType.Equals(typeof(DataGrid)))
                {
                    DataGrid dg = (DataGrid)Ctrl;
                    for (int i = 0; i < dg.TableStyles.Count; i++)
                    {
                        for (int j = 0; j < dg.TableStyles[i].GridColumnStyles.Count; j++)
                        {
                            // Grid column keys use the header text with spaces removed instead of
                            // a name: header "Unit Price" on grid "dg1" of form "Main" gives
                            // "Main.dg1.UnitPrice". Because the key is read from the header as it
                            // stands, a second pass over the same grid keys on the already
                            // translated header.
                            ctrlPathName = string.Format("{0}.{1}.{2}", key, Ctrl.Name, dg.TableStyles[i].GridColumnStyles[j].HeaderText.Replace(" ", "").Replace(" ", "").Replace(" ", ""));
                            dg.TableStyles[i].GridColumnStyles[j].HeaderText = Get(ctrlPathName, dg.TableStyles[i].GridColumnStyles[j].HeaderText);
                        }
                    }
                }
                else if (ctrlType.Equals(typeof(DataGridView)))
                {
                    DataGridView dgv = (DataGridView)Ctrl;
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        // Same header-based key as for DataGrid, built over the view's columns.
                        ctrlPathName = string.Format("{0}.{1}.{2}", key, Ctrl.Name, dgv.Columns[j].HeaderText.Replace(" ", "").Replace(" ", "").Replace(" ", ""));
                        dgv.Columns[j].HeaderText = Get(ctrlPathName, dgv.Columns[j].HeaderText);
                    }

                }
                else if (ctrlType.Equals(typeof(ListView)))
                {
                    ListView lv = (ListView)Ctrl;
                    for (int i = 0; i < lv.Columns.Count; i++)
                    {
                        // List view columns are keyed the same way, by their text.
                        ctrlPathName = string.Format("{0}.{1}.{2}", key, Ctrl.Name, lv.Columns[i].Text.Replace(" ", "").Replace(" ", "").Replace(" ", ""));
                        lv.Columns[i].Text = Get(ctrlPathName, lv.Columns[i].Text);
                    }
                }
                else if (ctrlType.Equals(typeof(TabControl)))
                {
                    TabControl Tc = (TabControl)Ctrl;
                    for (int i = 0; i < Tc.TabPages.Count; i++)
                    {
                        // Each page caption is keyed as Parent.TabControl.Page. The recursive call
                        // then reaches the page in the general branch under that same key, where
                        // the caption already set is the default, and the page's children get that
                        // key as their prefix.
                        Tc.TabPages[i].Text = Get(string.Format("{0}.{1}", ctrlPathName, Tc.TabPages[i].Name), Tc.TabPages[i].Text);
                        Set(Tc.TabPages[i], ctrlPathName);
                    }
                }
                else if (ctrlType.Equals(typeof(MenuStrip)))
                {
                    MenuStrip Ms=(MenuStrip)Ctrl;
                    for (int i = 0; i < Ms.Items.Count; i++)
                    {
                        // The menu strip's own text is not looked up; each top-level item starts
                        // at Parent.Menu, and drop-down items extend the path in the ToolStripItem
                        // overload.
                        Set(Ms.Items[i], ctrlPathName );
                    }
                }
                else if (ctrlType.Equals(typeof(ToolStrip)))
                {
                    string fullName = string.Format("{0}.{1}", key, Ctrl.Name);
                    Ctrl.Text = Get(fullName, Ctrl.Text);
                    ToolStrip ts = (ToolStrip)Ctrl;
                    for (int i = 0; i < ts.Items.Count; i++)
                    {
                        // fullName is reassigned on each pass, so each item's key extends the
                        // previous item's: items a and b on strip ts1 of form F are keyed F.ts1.a
                        // and F.ts1.a.b.
                        fullName = string.Format("{0}.{1}", fullName, ts.Items[i].Name);
                        ts.Items[i].Text = Get(fullName, ts.Items[i].Text);
                    }
                }
                else if (ctrlType.Equals(typeof(StatusStrip)))
                {
                    string fullName = string.Format("{0}.{1}", key, Ctrl.Name);
                    Ctrl.Text = Get(fullName, Ctrl.Text);
                    StatusStrip ss = (StatusStrip)Ctrl;
                    for (int i = 0; i < ss.Items.Count; i++)
                    {
                        // Keys grow item by item here, as in the ToolStrip branch.
                        fullName = string.Format("{0}.{1}", fullName, ss.Items[i].Name);
                        ss.Items[i].Text = Get(fullName, ss.Items[i].Text);
                    }
                }
                else
                {

                    // Any exception from reading or setting Text is swallowed, so the walk still
                    // reaches this control's children and its siblings.
                    try
                    {
                        Ctrl.Text = Get(ctrlPathName, Ctrl.Text);
                    }
                    catch
                    { }
                    if (Ctrl.HasChildren)
                    {
                        foreach (Control item in Ctrl.Controls)
                        {
                            Set(item, string.Format("{0}.{1}", key, Ctrl.Name));
                        }
                    }
                }
            }
        }
        private static void Set(ToolStripItem item, string key)
        {
            // Menu item keys nest by name: Open under File on menu strip ms1 of form Main is keyed
            // Main.ms1.File.Open.
            var fullName = string.Format("{0}.{1}", key, item.Name);
            item.Text = Get(fullName, item.Text);
            ToolStripDropDownItem ddi = item as ToolStripDropDownItem;
            if (ddi != null && ddi.HasDropDownItems)
            {
                for (int i = 0; i < ddi.DropDownItems.Count; i++)
                {
                    Set(ddi.DropDownItems[i], fullName);
                }
            }
        }
        private static void Set(ComboBox ComboBox, string key)
        {
            var fullName = string.Format("{0}.{1}", key, ComboBox.Name);
            ComboBox.Text = Get(fullName, ComboBox.Text);
        }
        /// <summary>
        /// Reloads the cache for the configured language. When the connection check fails, the
        /// cache stays empty and IsExist and CurrentLanguage keep their previous values.
        /// </summary>
        public static void Init()
        {
            value.Clear();
            string lang = "Default";
            SqlServer sqlserver = new SqlServer();
            if (sqlserver.IsConn(connstring()))
            {

                #region get default language column save static value
                // Returns the name of the Language table column that equals the Configuration
                // value for Language, or nothing when no such column exists.
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.AppendLine("Select [name] From [dbo].[syscolumns] ");
                strSql.AppendLine("where [id]=(");
                strSql.AppendLine("select top 1 [id] from [dbo].[Sysobjects] ");
                strSql.AppendLine("where [type]=N'u' and [name]=N'Language') ");
                strSql.AppendLine("and [name]=(");
                strSql.AppendLine("Select [ConfigValue] from [dbo].[Configuration] Where [ConfigItem]=N'Language'");
                strSql.AppendLine(")");
                sqlserver.CmdText=strSql.ToString();
                string l = sqlserver.GetValue();
                if (l.Length > 0)
                {
                    CurrentLanguage = l;
                    IsExist = true;
                }
                else
                {
                    CurrentLanguage = lang;
                    IsExist = false;
                }
                #endregion

                // The column name is placed in brackets with any closing bracket doubled, so it
                // stays a single quoted identifier.
                string strSql1 = "Select [Key],[" + CurrentLanguage.Replace("]", "]]") + "] from [dbo].[Language]";
                sqlserver.CmdText = strSql1;
                System.Collections.Generic.IList<System.Collections.Generic.IList<string>> r = sqlserver.RowsList();
                for (int i = 0; i < r.Count; i++)
                {
                    // A repeated key overwrites the earlier text. A new key is cached only when
                    // its text is non-blank before trimming, so keys with empty translations are
                    // left out and go through Get's registration path. A whitespace-only text is
                    // cached as empty, which Get treats as no caption.
                    if (value.ContainsKey(r[i][0]))
                    {
                        value[r[i][0]] = r[i][1].Trim();
                    }
                    else
                    {
                        if (r[i][1].Length > 0)
                        {
                            value.Add(r[i][0], r[i][1].Trim());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Probes the inventory database. When it opens, the console connection string is
        /// registered in the pool as C1 and C1 becomes the local terminal. The out value receives
        /// the inventory string either way.
        /// </summary>
        public static bool IsExistsDataBase(out string dataBaseConnectString)
        {
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "IsExistsDataBase");
            dataBaseConnectString = _SetDataBaseConnectionString(_elDataAccess);
            String partDataBaseConnectionString = String.Empty;
            // A string that names a catalog has the console name swapped for the inventory one;
            // otherwise both catalogs are appended. The test is > 0, so a catalog keyword at the
            // very start is treated as absent.
            if (dataBaseConnectString.IndexOf("Initial Catalog") > 0)
            {
                partDataBaseConnectionString = dataBaseConnectString;
                dataBaseConnectString = dataBaseConnectString.Replace("IntelliConsole", "IntelliInventory");
            }
            else
            {
                partDataBaseConnectionString = String.Format("{0};Initial Catalog={1};", dataBaseConnectString, "IntelliConsole");
                dataBaseConnectString = String.Format("{0};Initial Catalog={1};", dataBaseConnectString, "IntelliInventory");
            }
            System.Data.SqlClient.SqlConnection _objConnection = new System.Data.SqlClient.SqlConnection(dataBaseConnectString);

            try
            {

                // Any failure to open returns false before the pool is touched.
                _objConnection.Open();
                _objConnection.Close();
                _objConnection.Dispose();
                ConnectionPool.ConnectionPool.Add("C1", partDataBaseConnectionString);
                ConnectionPool.ConnectionPool.LocalTerminalNumber = "C1";
                return true;

            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same probe for a caller-chosen catalog, without registering anything in the pool: either
        /// known catalog name in an existing string is replaced by database, or the catalog is
        /// appended.
        /// </summary>
        public static bool IsExistsDataBase(string database, out string dataBaseConnectString)
        {
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "IsExistsDataBase");
            dataBaseConnectString = _SetDataBaseConnectionString(_elDataAccess);
            if (dataBaseConnectString.IndexOf("Initial Catalog") > 0)
            {
                dataBaseConnectString = dataBaseConnectString.Replace("IntelliConsole", database);
                dataBaseConnectString = dataBaseConnectString.Replace("IntelliInventory", database);
            }
            else
            {
                dataBaseConnectString = String.Format("{0};Initial Catalog={1};", dataBaseConnectString, database);
            }
            System.Data.SqlClient.SqlConnection _objConnection = new System.Data.SqlClient.SqlConnection(dataBaseConnectString);

            try
            {

                _objConnection.Open();
                _objConnection.Close();
                _objConnection.Dispose();
                return true;

            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Connection string for the Language table lookups in Get and Init, built from the access
        /// data for the Language entry with the console catalog appended.
        /// </summary>
        private static string connstring()
        {
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "Language");
            string dataBaseConnectString = _SetDataBaseConnectionString(_elDataAccess);
            dataBaseConnectString = String.Format("{0};Initial Catalog={1};", dataBaseConnectString, "IntelliConsole");
            return dataBaseConnectString;
        }
        /// <summary>
        /// An explicit connection string from the access data is returned unchanged. The built
        /// forms carry pooling settings (5 to 30 pooled connections, a 300-second lifetime, packet
        /// size 1000) but no catalog, which callers add.
        /// </summary>
        private static String _SetDataBaseConnectionString(Utility.Entity.DataAccess _elDataAccess)
        {
            String _strDataBaseConnectString = "";
            if (!string.IsNullOrEmpty(_elDataAccess._ConnectionString))
            {
                _strDataBaseConnectString = _elDataAccess._ConnectionString;
                return _strDataBaseConnectString;
            }
            else
            {
                // A blank IP address selects the server name. Otherwise the configured data source is
                // used.
                if (_elDataAccess._ServerIPAddress.Trim().Length == 0)
                {
                    _strDataBaseConnectString = "server = " + _elDataAccess._ServerName + "; user id = " + _elDataAccess._UserID + "; password =" + _elDataAccess._UserPassword + "; enlist        = true ; pooling       = true ; connection lifetime =  300; packet size   = 1000 ; max pool size = 30 ; min pool size = 5";
                }
                else
                {
                    _strDataBaseConnectString = "Data Source    = " + _elDataAccess._DataSource + "; user id       =    " + _elDataAccess._UserID + "; password      =   " + _elDataAccess._UserPassword + "; enlist        = true ; pooling       = true ; connection lifetime =  300; packet size   = 1000 ; max pool size = 30 ; min pool size = 5";
                }
            }

            return _strDataBaseConnectString;
        }



    }
}
