/*
 * Translates Windows Forms captions from a Language table in SQL Server and derives pinyin
 * initials and readings from Chinese text. Init reads the configured language column and loads its
 * non-null rows into the shared value table; Refresh switches to another column after checking
 * that it exists. Set walks a form or user control, builds dotted keys from control names, and
 * passes each caption to Get, which returns the stored translation or the caption itself. When
 * IsExist is set, Get also writes unknown keys and their default text into the table. The pinyin
 * helpers convert input to simplified characters first and then work character by character.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.International.Converters.PinYinConverter;
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;

namespace BELVANIA
{
    /// <summary>
    /// 多语言设定
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// Connection string saved by Init and reused by Refresh, so Refresh needs Init to have run
        /// first.
        /// </summary>
        static string _Conn = string.Empty;
        /// <summary>
        /// Translations for the current language: a Key column plus the CurrentLanguage column, and
        /// also Default after Refresh. Init and Refresh replace it as a whole, and Get treats a
        /// table with no columns as not loaded.
        /// </summary>
        static DataTable value = new DataTable();

        /// <summary>
        /// When true, Get writes unknown keys into the Language table. Init clears it when the
        /// configured language is not a column of that table, and Refresh leaves it as it is.
        /// </summary>
        static bool IsExist = true;

        /// <summary>
        /// Name of the column that Get reads translations from; Init and a successful Refresh set
        /// it.
        /// </summary>
        public static string CurrentLanguage = "SimplifiedChinese";

        static string _Program = "IC";

        public static string Program
        {
            set
            {
                _Program = value;
            }
        }

        static Dictionary<string, string> _PinYing = new Dictionary<string, string>();

        /// <summary>
        /// 根据对应的Key取得对应的语言对应字符，第二个参数是默认值
        /// </summary>
        /// <param name="Key">关键词</param>
        /// <param name="DefaultValue">默认值</param>
        /// <returns></returns>
        public static string Get(string Key, string DefaultValue)
        {
            {
                // The lookup uses the trimmed, upper-cased key, but the insert below stores Key as
                // passed.
                string XML_Tag = Key.Trim().ToUpper();
                // Until Init loads a table there are no columns, so Get returns the default
                // without any database call.
                if (value.Columns.Count < 1)
                    return DefaultValue;

                // Doubling single quotes keeps the key inside the filter's string literal: A'B
                // becomes key='A''B'.
                DataRow[] dr = value.Select(string.Format("key='{0}'", XML_Tag.Replace("'", "''")));
                if (dr.Length > 0)
                {
                    // The value comes from the column named by CurrentLanguage. A DBNull cell
                    // formats as an empty string, not as DefaultValue. Tables loaded by Init and
                    // Refresh hold no such cells.
                    string temp = string.Format("{0}", dr[0][CurrentLanguage]);
                    return temp;
                }

                // Only a non-empty default is recorded. A key that contains one of the first
                // fragments after its first character, or that starts with one of the listed
                // prefixes, is returned without being recorded. Because the test is IndexOf <= 0,
                // a key that begins with one of those fragments is still let through.
                if (DefaultValue.Length >= 1
                    && Key.IndexOf("KeyBoard", StringComparison.CurrentCultureIgnoreCase) <= 0
                    && Key.IndexOf("NumPad", StringComparison.CurrentCultureIgnoreCase) <= 0
                    && Key.IndexOf("NumberPad", StringComparison.CurrentCultureIgnoreCase) <= 0
                    && Key.IndexOf("SeatNumberName", StringComparison.CurrentCultureIgnoreCase) <= 0
                    && Key.IndexOf("KbOtherReason", StringComparison.CurrentCultureIgnoreCase) <= 0
                    && Key.IndexOf("lvwSalesOrder", StringComparison.CurrentCultureIgnoreCase) <= 0
                    && Key.IndexOf("RelatedProductPanel", StringComparison.CurrentCultureIgnoreCase) <= 0
                    && !Key.StartsWith("ModifyClock.groupBox", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("frmValnoLor.pnlFloorPlan", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("pnlCategory.CategoryPanel", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("frmValnoLor.AllFloorPlans.lbl", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("frmValnoLor.AllFloorPlans.pnlFloorDesigns", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("frmCheckConfirm.panel1.tips", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("FrmRegister.pnlKeyPad", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("ModifyClock.groupBoxDay.label", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("TakeOutConfirm.groupBoxPickupTime.groupBoxTimeInterval.TimeInterval", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("TakeOutConfirm.groupBoxPickupTime.groupBoxMinutes.l", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("TakeOutConfirm.groupBoxPickupTime.groupBoxHour.Hour", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("FrmRecalQty.gbQty.l", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("FrmRecalQty.gbQty.p", StringComparison.CurrentCultureIgnoreCase)
                    && !Key.StartsWith("POSFormQuickMeal.pnlCategory.CategoryPanel2.btnCategory", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The inserted row is not added to value, so the same missing key reaches the
                    // database on every call. Init and Refresh load only rows whose language
                    // column is not null, so a row that holds only Default stays missing after a
                    // reload.
                    if (IsExist)
                    {
                        BELVANIA.Data.SqlServer c = new BELVANIA.Data.SqlServer();
                        // Falls back to a direct connection when the pool has none; either way the
                        // connection is passed to ConnectionPool.Close afterwards.
                        System.Data.SqlClient.SqlConnection temp = ConnectionPool.ConnectionPool.Get();
                        if (temp == null)
                        {
                            temp = BELVANIA.Data.DatabaseHelper.GetDatabaseConnection();
                        }
                        c.Connection = temp;

                        // The existence check stops repeated calls from adding duplicate rows for
                        // the same key.
                        string cmdText = "if Not Exists(Select [Key] from [dbo].[Language] Where [Key]=@Key) " + Environment.NewLine;
                        cmdText += "Insert Into [dbo].[Language] ([Key],[Default]) Values (@Key,@Value)";
                        c.CmdText = cmdText;
                        c.Param("@Key", Key, 512);
                        c.Param("@Value", DefaultValue, 1024);
                        c.Execute();

                        ConnectionPool.ConnectionPool.Close(temp);
                    }
                }
                // A missing key, a filtered key and an empty default all end here with the
                // caller's text returned.
                return DefaultValue;
            }
        }

        /// <summary>
        /// 根据配置文件设定窗体语言
        /// </summary>
        /// <param name="Form">窗体</param>
        public static void Set(Form Form)
        {
            // Any exception stops the walk silently. Controls handled so far stay translated, and
            // the background colour stays unchanged.
            try
            {
                // The form's own caption uses its Name alone as the key, and every child key
                // starts with that name.
                Form.Text = Get(Form.Name, Form.Text);
                foreach (Control Ctrl in Form.Controls)
                {
                    Set(Ctrl, Form.Name);
                }
                Form.BackColor = Color.Linen;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 根据配置文件设定窗体语言
        /// </summary>
        /// <param name="Form">窗体</param>
        public static void Set(UserControl Form)
        {
            {
                // Unlike the Form overload, this one has no exception guard, does not translate
                // the control's own Text and does not change its colour.
                foreach (Control Ctrl in Form.Controls)
                {
                    Set(Ctrl, Form.Name);
                }
            }
        }

        /// <summary>
        /// 根据配置文件设定窗体语言
        /// </summary>
        /// <param name="Ctrl">控件</param>
        /// <param name="key">父名称</param>
        private static void Set(Control Ctrl, string key)
        {
            // Types are matched exactly, so a subclass of Label, GroupBox and so on falls through
            // to the generic branch at the end. Keys are dotted paths: a button btnOk in panel
            // pnl1 on form frmA becomes frmA.pnl1.btnOk.
            Type type = Ctrl.GetType();
            string name = string.Empty;
            // Plain text boxes keep their text, and their children are not visited.
            if (type.Equals(typeof(TextBox)))
            {
            }
            else if (type.Name.Equals("TextBox_CardReader", StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
            else
            {
                #region
                name = string.Format("{0}.{1}", key, Ctrl.Name);
                if (type.Equals(typeof(Label)))
                {
                    Ctrl.Text = Get(name, Ctrl.Text);
                }
                else if (type.Equals(typeof(GroupBox)))
                {
                    Ctrl.Text = Get(name, Ctrl.Text);
                    foreach (Control _ctrl in Ctrl.Controls)
                    {
                        Set(_ctrl, string.Format("{0}.{1}", key, Ctrl.Name));
                    }
                }
                else if (type.Equals(typeof(DataGrid)))
                {
                    DataGrid gd = (DataGrid)Ctrl;
                    for (int i = 0; i < gd.TableStyles.Count; i++)
                    {
                        for (int c = 0; c < gd.TableStyles[i].GridColumnStyles.Count; c++)
                        {
                            // Grid column keys end in the column's MappingName, e.g.
                            // frmA.grid1.Price.
                            name = string.Format("{0}.{1}.{2}", key, Ctrl.Name, gd.TableStyles[i].GridColumnStyles[c].MappingName);
                            gd.TableStyles[i].GridColumnStyles[c].HeaderText = Get(name, gd.TableStyles[i].GridColumnStyles[c].HeaderText);
                        }
                    }
                }
                else if (type.Equals(typeof(DataGridView)))
                {
                    DataGridView view = (DataGridView)Ctrl;
                    for (int i = 0; i < view.Columns.Count; i++)
                    {
                        // The key uses the column's Name, not its DataPropertyName.
                        name = string.Format("{0}.{1}.{2}", key, Ctrl.Name, view.Columns[i].Name);
                        view.Columns[i].HeaderText = Get(name, view.Columns[i].HeaderText);
                    }
                }
                else if (type.Equals(typeof(ListView)))
                {
                    ListView view = (ListView)Ctrl;
                    for (int i = 0; i < view.Columns.Count; i++)
                    {
                        name = string.Format("{0}.{1}.{2}", key, Ctrl.Name, view.Columns[i].Name);
                        view.Columns[i].Text = Get(name, view.Columns[i].Text);
                    }
                }
                else if (type.Equals(typeof(TabControl)))
                {
                    TabControl tab = (TabControl)Ctrl;
                    for (int i = 0; i < tab.TabPages.Count; i++)
                    {
                        // Here name is key.TabControlName from above, so a page's key is
                        // key.tab.page. The recursive call sends the page through the generic
                        // branch. That branch looks up the same key again, using the already
                        // translated text as default, and then visits the page's children under
                        // it.
                        tab.TabPages[i].Text = Get(string.Format("{0}.{1}", name, tab.TabPages[i].Name), tab.TabPages[i].Text);
                        Set(tab.TabPages[i], name);
                    }
                }
                else if (type.Equals(typeof(MenuStrip)))
                {
                    // The strip's own Text is not translated. Each top-level item goes to the
                    // ToolStripItem overload, which descends into drop-down menus.
                    MenuStrip menuStrip = (MenuStrip)Ctrl;
                    for (int i = 0; i < menuStrip.Items.Count; i++)
                    {
                        Set(menuStrip.Items[i], name);
                    }
                }
                else if (type.Equals(typeof(ToolStrip)))
                {
                    #region
                    name = string.Format("{0}.{1}", key, Ctrl.Name);
                    Ctrl.Text = Get(name, Ctrl.Text);
                    ToolStrip bar = (ToolStrip)Ctrl;
                    for (int i = 0; i < bar.Items.Count; i++)
                    {
                        #region
                        // Items with empty text or tooltip are skipped, so no empty default
                        // reaches Get. Tooltips get their own key with the suffix .ToolTipText.
                        // Drop-down children of these items are not visited.
                        string itemKey = string.Format("{0}.{1}", name, bar.Items[i].Name);
                        if (string.IsNullOrEmpty(bar.Items[i].Text) == false)
                        {
                            bar.Items[i].Text = Get(itemKey, bar.Items[i].Text);
                        }
                        if (string.IsNullOrEmpty(bar.Items[i].ToolTipText) == false)
                        {
                            bar.Items[i].ToolTipText = Get(string.Format("{0}{1}", itemKey, ".ToolTipText"), bar.Items[i].ToolTipText);
                        }
                        #endregion
                    }
                    #endregion
                }
                else if (type.Equals(typeof(StatusStrip)))
                {
                    #region
                    // Handled the same way as ToolStrip, item by item.
                    name = string.Format("{0}.{1}", key, Ctrl.Name);
                    Ctrl.Text = Get(name, Ctrl.Text);
                    StatusStrip bar = (StatusStrip)Ctrl;
                    for (int i = 0; i < bar.Items.Count; i++)
                    {
                        #region
                        string itemKey = string.Format("{0}.{1}", name, bar.Items[i].Name);
                        if (string.IsNullOrEmpty(bar.Items[i].Text) == false)
                        {
                            bar.Items[i].Text = Get(itemKey, bar.Items[i].Text);
                        }
                        if (string.IsNullOrEmpty(bar.Items[i].ToolTipText) == false)
                        {
                            bar.Items[i].ToolTipText = Get(string.Format("{0}{1}", itemKey, ".ToolTipText"), bar.Items[i].ToolTipText);
                        }
                        #endregion
                    }
                    #endregion
                }
                else
                {
                    // An exception from reading or setting Text is ignored, so the children below
                    // are still visited.
                    try
                    {
                        Ctrl.Text = Get(name, Ctrl.Text);
                    }
                    catch { }
                    if (Ctrl.HasChildren)
                    {
                        // Children get key.ControlName as their prefix, which extends the dotted
                        // path one level.
                        foreach (Control _ctrl in Ctrl.Controls)
                        {
                            Set(_ctrl, string.Format("{0}.{1}", key, Ctrl.Name));
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Translates a menu or strip item under key.ItemName, then repeats for each drop-down
        /// child with that key as prefix, e.g. frmA.menu1.mnuFile.mnuOpen. Unlike the ToolStrip
        /// branch, empty text is also passed to Get, which returns it at once when the key is
        /// unknown.
        /// </summary>
        private static void Set(ToolStripItem item, string key)
        {
            string value = string.Format("{0}.{1}", key, item.Name);
            item.Text = Language.Get(value, item.Text);
            ToolStripDropDownItem item2 = item as ToolStripDropDownItem;
            if (item2 != null && item2.HasDropDownItems)
            {
                int i = 0;
                while (i < item2.DropDownItems.Count)
                {
                    Set(item2.DropDownItems[i], value);
                    i++;
                }
            }
        }

        private static void Set(ComboBox ComboBox, string key)
        {
            string value = string.Format("{0}.{1}", key, ComboBox.Name);
            ComboBox.Text = Language.Get(value, ComboBox.Text);
        }

        /// <summary>
        /// 多语言设置载入
        /// </summary>
        /// <param name="Connstring">连接串</param>
        public static void Init(string Connstring)
        {
            // The connection string is kept before any query, so Refresh can reuse it even if this
            // call returns early.
            _Conn = Connstring;
            // Clear removes only rows. Columns from an earlier load stay, so Get still searches
            // the emptied table if no connection is available below.
            value.Clear();

            string defaultLanguage = "SimplifiedChinese";

            // With no pooled connection it returns without loading, and CurrentLanguage and
            // IsExist keep their previous values.
            System.Data.SqlClient.SqlConnection temp = ConnectionPool.ConnectionPool.Get(Connstring, "Init");

            if (temp == null)
                return;
            BELVANIA.Data.SqlServer c = new BELVANIA.Data.SqlServer();
            c.Connection = temp;
            StringBuilder sb = new StringBuilder();
            // Returns the configured language name only when the Language user table has a column
            // by that name; otherwise the result is empty.
            sb.AppendLine("Select [name] From [dbo].[syscolumns] ");
            sb.AppendLine("where [id]=(");
            sb.AppendLine("select top 1 [id] from [dbo].[Sysobjects] ");
            sb.AppendLine("where [type]=N'u' and [name]=N'Language') ");
            sb.AppendLine("and [name]=(");
            sb.AppendLine("Select [ConfigValue] from [dbo].[Configuration] Where [ConfigItem]=N'Language'");
            sb.AppendLine(")");

            c.CmdText = sb.ToString();
            string temp_CurrentLanguage = c.GetValue();

            // An empty result falls back to SimplifiedChinese and turns off the recording of
            // missing keys in Get.
            if (temp_CurrentLanguage.Length > 0)
            {
                CurrentLanguage = temp_CurrentLanguage;
                IsExist = true;
            }
            else
            {
                CurrentLanguage = defaultLanguage;
                IsExist = false;
            }
            // A second pooled connection is taken for the load.
            c.Connection = ConnectionPool.ConnectionPool.Get(Connstring, "Init");
            // The column name comes from syscolumns or the fixed default. Rows without a
            // translation are left out, so their keys fall back to the caller's text in Get.
            string sql = "Select [Key],[" + CurrentLanguage + "] from [dbo].[Language] where [" + CurrentLanguage + "] is not null";

            c.CmdText = sql;
            value = c.GetTable();
        }

        public static void Refresh()
        {
            // Reloads the current column, which picks up translations added since the last load.
            Refresh(CurrentLanguage);
        }
        /// <summary>
        /// 多语言设置载入
        /// </summary>
        /// <param name="UserLanguage">语言名称</param>
        public static void Refresh(string UserLanguage)
        {
            // Uses the connection string saved by Init. With no connection, nothing changes.
            System.Data.SqlClient.SqlConnection temp = ConnectionPool.ConnectionPool.Get(_Conn, "Refresh");

            if (temp == null)
                return;
            BELVANIA.Data.SqlServer c = new BELVANIA.Data.SqlServer();
            c.Connection = temp;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Select [name] From [dbo].[syscolumns] ");
            sb.AppendLine("where [id]=(");
            sb.AppendLine("select top 1 [id] from [dbo].[Sysobjects] ");
            sb.AppendLine("where [type]=N'u' and [name]=N'Language') ");
            // Lists the language columns, leaving out the table's bookkeeping columns.
            sb.AppendLine("and [name]<>'LanguageID' and [name]<>'Key' and [name]<>'Count' and [name]<>'CreatedDate' ");
            c.CmdText = sb.ToString();
            IList<IList<string>> list = c.RowsList();
            bool HaveLanguage = false;
            for (int i = 0; i < list.Count; i++)
            {
                string s = list[i][0];
                // The match ignores case. An unknown name returns below without touching
                // CurrentLanguage or value.
                if (s.Equals(UserLanguage, StringComparison.CurrentCultureIgnoreCase))
                {
                    HaveLanguage = true;
                }
            }

            if (!HaveLanguage) return;
            // Stored with the caller's casing, not the column's.
            CurrentLanguage = UserLanguage;
            // Like Init, this loads only rows with a translation in the current language, plus
            // the Default column.
            string sql = "Select [Key],[" + UserLanguage + "],[Default] from [dbo].[Language] where [" + UserLanguage + "] is not null";
            c.CmdText = sql;
            value = c.GetTable();
        }

        public static string GetFirstPinyin(string str)
        {
            // Takes only the first combination. The input needs at least one letter, digit or CJK
            // character, because an empty list makes the index throw.
            return GetFirstPinyin2(str)[0];
        }

        public static string GetAllFirstPinyin(string str)
        {
            // Joins every combination with a trailing comma: [AX, AH] gives AX,AH, and an empty
            // list gives an empty string.
            List<string> linyings = GetFirstPinyin2(str);

            string items = string.Empty;
            foreach (string item in linyings)
            {
                items += string.Format("{0},",item);
            }
            return items;
        }

        public static string ToPinYing(string str)
        {
            // Spaces are removed first, although GetFirstPinyin2 skips them anyway.
            str = str.Replace(" ", "");
            string t = str;
            t = GetAllFirstPinyin(str);
            return t;
        }

        /// <summary>
        /// Builds every combination of first letters and branches on characters that have several
        /// readings. Rt holds the combinations so far; each step copies it, clears it and refills
        /// it through AddPinYing with the new letter appended. Characters that are neither ASCII
        /// letters or digits nor in the CJK range tested below add nothing.
        /// </summary>
        public static List<string> GetFirstPinyin2(string str)
        {
            List<string> Rt = new List<string>();
            string Bstr = GetSimplified(str);

            foreach (char ch in Bstr)
            {
                #region
                try
                {
                    // ASCII letters and digits are appended to every combination as they are.
                    if (System.Text.RegularExpressions.Regex.IsMatch(ch.ToString(), "[a-zA-Z0-9]"))
                    {
                        List<string> r_temp = new List<string>();
                        foreach (var item in Rt)
                        {
                            r_temp.Add(item);
                        }
                        Rt.Clear();
                        AddPinYing(r_temp, Rt, ch.ToString());
                        continue;
                    }
                    if (System.Text.RegularExpressions.Regex.IsMatch(ch.ToString(), @"[\u4e00-\u9fa5]"))
                    {
                        ChineseChar t = new ChineseChar(ch);
                        List<string> r_temp = new List<string>();
                        List<string> Rt2 = new List<string>();
                        foreach (var item in Rt)
                        {
                            r_temp.Add(item);
                        }
                        Rt.Clear();
                        // Each distinct first letter of the readings forms one branch: with Rt =
                        // [A] and readings that start with X, X and H, Rt becomes [AX, AH]. The
                        // list can grow multiplicatively with the number of such characters.
                        for (int i = 0; i < t.PinyinCount; i++)
                        {
                            string pytemp = t.Pinyins[i];
                            if (string.IsNullOrEmpty(pytemp) == false)
                            {
                                string ot = pytemp.Substring(0, 1);
                                if (Rt2.Contains(ot) == false)
                                {
                                    Rt2.Add(ot);
                                    AddPinYing(r_temp, Rt, ot);
                                }
                            }
                        }
                        continue;
                    }
                }
                catch
                {
                    // On an exception, the character itself is appended to every combination.
                    List<string> r_temp = new List<string>();
                    foreach (var item in Rt)
                    {
                        r_temp.Add(item);
                    }
                    Rt.Clear();
                    AddPinYing(r_temp, Rt, ch.ToString());
                    continue;
                }

                #endregion
            }
            return Rt;
        }

        /// <summary>
        /// The first list is the source and the second the destination. An empty source yields just
        /// obj; otherwise each source entry is added with obj appended.
        /// </summary>
        private static void AddPinYing(List<string> Rt, List<string> r, string obj)
        {
            #region
            if (Rt.Count == 0)
            {
                r.Add(obj);
            }
            else
            {
                for (int i = 0; i < Rt.Count; i++)
                {
                    r.Add(string.Format("{0}{1}", Rt[i], obj));
                }
            }
            #endregion
        }

        /// <summary>
        /// Joins the first reading of each character with its final character dropped, which
        /// removes the tone digit the converter puts at the end. Characters the converter rejects
        /// are copied unchanged.
        /// </summary>
        public static string GetPinyin(string str)
        {
            string Rt = string.Empty;
            string Bstr = GetSimplified(str);

            foreach (char ch in Bstr)
            {
                try
                {
                    ChineseChar t = new ChineseChar(ch);
                    string pytemp = t.Pinyins[0].ToString();
                    Rt += pytemp.Substring(0, pytemp.Length - 1);
                }
                catch
                {
                    Rt += ch.ToString();
                }
            }

            return Rt;
        }

        public static string GetTraditional(string str)
        {
            // Converts with the Microsoft Chinese converter. GetSimplified does the reverse
            // direction and feeds both pinyin helpers.
            str = ChineseConverter.Convert(str, ChineseConversionDirection.SimplifiedToTraditional);
            return str;
        }

        public static string GetSimplified(string str)
        {
            str = ChineseConverter.Convert(str, ChineseConversionDirection.TraditionalToSimplified);
            return str;
        }
    }
}
