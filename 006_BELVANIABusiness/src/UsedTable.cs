/*
 * Wraps one UsedTableInfo record, exposing its fields as properties and storing it through
 * UsedTableDAL using condition strings such as "[TableID] = '12'". The private helpers create a
 * new UsedTableDAL for each call. They write any failure message to the "Terminal" error log.
 * Reads and deletes then throw a generic ApplicationException, while the update helpers return
 * false instead. Equality and hashing use only TableID. The nested Monkey class keeps one
 * UsedTableDAL.Monkey, wraps each UsedTableInfo it returns in a UsedTable, and for several of its
 * calls needs a record placed in Dal first, either through Set or by the Monkey method that
 * assigns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class UsedTable
    {
        /// <summary>
        /// The record behind every property; the class keeps no other state, so whatever the
        /// properties read or write lives here.
        /// </summary>
        private UsedTableInfo usedTable = null;

        public void LoadStatus()
        {
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public UsedTable()
        {
            // Gives the chained constructors a record to write into; without it their property
            // setters would dereference null.
            usedTable = new UsedTableInfo();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UsedTable(UsedTableInfo usedTable)
        {
            // Stores the caller's object itself, so later property changes on this UsedTable also
            // change that UsedTableInfo.
            this.usedTable = usedTable;
            LoadStatus();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UsedTable(int TableID, TableStaus staus, string terminalNumber)
            : this()
        {
            // Runs after the parameterless constructor, which is why usedTable already exists for
            // these setters.
            this.TableID = TableID;
            // The enum is kept as its integer value; TableStatus turns it back into TableStaus.
            this.TableStausID = (int)staus;
            this.TerminalNumber = terminalNumber;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public UsedTable(int TableID, TableStaus staus, string terminalNumber, string salesOrderId)
            : this(TableID, staus, terminalNumber)
        {
            // Runs after the three-argument constructor, so only the sales order is added on top
            // of table, status and terminal.
            this.SalesOrderID = salesOrderId;
        }

        /// <summary>
        /// Hands out the wrapped record, not a copy; the DAL calls and Monkey pass this instance's
        /// state this way.
        /// </summary>
        private UsedTableInfo getInfoObject()
        {
            return usedTable;
        }

        #region Base Property

        public int TableID
        {
            get { return usedTable.TableID; }
            set { usedTable.TableID = value; }
        }

        public int TableStausID
        {
            get { return usedTable.TableStausID; }
            set { usedTable.TableStausID = value; }
        }

        public int UserID
        {
            get { return usedTable.UserID; }
            set { usedTable.UserID = value; }
        }

        /// <summary>
        /// Same integer as TableStausID seen as the enum; a C# cast does not check the value, so an
        /// ID with no matching member comes back as an unnamed TableStaus value.
        /// </summary>
        public TableStaus TableStatus
        {
            get { return (TableStaus)usedTable.TableStausID; }
            set { usedTable.TableStausID = (int)value; }
        }

        public string TerminalNumber
        {
            get { return usedTable.TerminalNumber; }
            set { usedTable.TerminalNumber = value; }
        }

        public string SalesOrderID
        {
            get { return usedTable.SalesOrderID; }
            set { usedTable.SalesOrderID = value; }
        }

        /// <summary>
        /// Read-only here; there is no setter, so its value comes only from the record.
        /// </summary>
        public string IDS
        {
            get { return usedTable.IDS; }
        }

        public List<string> SalesOrderIDs
        {
            get { return usedTable.SalesOrderIDs; }
            set { usedTable.SalesOrderIDs = value; }
        }

        public DateTime CreatedDate
        {
            get { return usedTable.CreatedDate; }
            set
            {
                usedTable.CreatedDate = value;
            }
        }

        public bool FlagPrinted
        {
            get { return usedTable.FlagPrinted; }
            set
            {
                usedTable.FlagPrinted = value;
            }
        }
        #endregion
        #region 客户端Terminal使用的方法
        //Terminal使用的CheckOrderID
        /// <summary>
        /// 检查客户端和服务端的订单是否相同
        /// </summary>
        public bool CheckOrderID(List<string> OrderIDS)
        {
            // True when both lists have the same count and every client ID is found in
            // SalesOrderIDs, order ignored. Example: {A,B} against {B,A} gives true; {A,A} against
            // {A,B} also gives true, because each A is found and the counts match. A null list on
            // either side throws.
            bool flag = true;
            if (OrderIDS.Count != SalesOrderIDs.Count)
            {
                flag = false;
            }
            else
            {
                // Stops at the first client ID the server list lacks.
                foreach (string soid in OrderIDS)
                {
                    if (!SalesOrderIDs.Contains(soid))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        public DateTime LastUpdateTime
        {
            get { return usedTable.LastUpdateTime; }
            set
            {
                usedTable.LastUpdateTime = value;
            }
        }
        #endregion

        #region 对于Data层方法的包装

        /// <summary>
        /// 获取
        /// </summary>
        private List<UsedTable> get(string condition)
        {
            try
            {
                // Passes the condition through unchanged; GetAll() sends null here.
                List<UsedTableInfo> list = new UsedTableDAL().GetUsedTableInfos(condition);
                List<UsedTable> result = new List<UsedTable>();
                foreach (UsedTableInfo info in list)
                {
                    // Each row is wrapped with the one-argument constructor, so the UsedTable
                    // shares the DAL's record object.
                    result.Add(new UsedTable(info));
                }
                return result;
            }
            catch (Exception ex)
            {
                // Only the message is logged; the exception thrown next carries fixed text and not
                // the original cause.
                string message = ex.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new ApplicationException("Application error:Can't obtain the usedTable info.");
            }
        }

        /// <summary>
        /// 获取单条
        /// </summary>
        private UsedTable getOne(string condition)
        {
            try
            {
                UsedTableInfo info = new UsedTableDAL().GetUsedTableInfo(condition);
                // A missing row gives null rather than an exception, so callers such as Get(int)
                // and SaveUsedTable must check for it.
                if (info != null)
                    return new UsedTable(info);
                return null;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new ApplicationException("Application error:Can't obtain the usedTable info.");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void delete(string condition)
        {
            try
            {
                new UsedTableDAL().Delete(condition);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new ApplicationException("Application error:Can't delete the usedTable info.");
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        private bool updateByBack()
        {
            try
            {
                // Failures are logged and reported as false, not rethrown.
                new UsedTableDAL().UpdateByBack(getInfoObject());
                return true;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "Terminal");
            }
            return false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        private bool update()
        {
            try
            {
                // Same pattern as updateByBack: logged, then false; the public Update methods
                // discard this result.
                new UsedTableDAL().Update(getInfoObject());
                return true;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "Terminal");
            }
            return false;
        }

        /// <summary>
        /// 插入
        /// </summary>
        private UsedTable insertByBack()
        {
            UsedTableInfo res = new UsedTableDAL().InsertByBack(getInfoObject());
            return this;
        }

        /// <summary>
        /// 插入
        /// </summary>
        private UsedTable insert()
        {
            // Nothing is caught here, so DAL exceptions reach Insert and Save callers unchanged,
            // unlike the update helpers.
            UsedTableInfo res = new UsedTableDAL().Insert(getInfoObject());
            return this;
        }
        /// <summary>
        /// 插入
        /// </summary>
        private bool InsertInto()
        {
            try
            {
                // Any exception is swallowed without logging and turned into false; SaveUsedTable
                // returns this value.
                UsedTableInfo res = new UsedTableDAL().Insert(getInfoObject());
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the text fits inside a '...' literal in a condition, e.g.
        /// O'Neil becomes O''Neil. Null stays null, and string.Format then inserts it as an empty
        /// string.
        /// </summary>
        private static string quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Public Methods
        public List<UsedTable> GetAll()
        {
            // Null is passed on as the condition.
            return get(null);
        }

        /// <summary>
        /// The condition text goes to the DAL as written, so the caller must double any quotes in
        /// text values.
        /// </summary>
        public List<UsedTable> GetAll(string cnd)
        {
            return get(cnd);
        }

        public List<UsedTable> Get(Terminal terminal)
        {
            // The terminal must not be null, since its TerminalNumber is read here.
            return get(string.Format("[TerminalNumber] = '{0}'", quote(terminal.TerminalNumber)));
        }

        public UsedTable Get(int TableID)
        {
            // The int is formatted inside quotes, e.g. 12 becomes "[TableID] = '12'"; returns null
            // when no row matches.
            return getOne(string.Format("[TableID] = '{0}'", TableID));
        }

        /// <summary>
        /// Returns this whether or not update succeeded; a failure shows only in the error log.
        /// </summary>
        public UsedTable Update()
        {
            update();
            return this;
        }

        /// <summary>
        /// Same behaviour as Update().
        /// </summary>
        public UsedTable UpdateForMobile()
        {
            update();
            return this;
        }

        /// <summary>
        /// Acts on the argument, not on this instance, and returns the argument.
        /// </summary>
        public UsedTable Update(UsedTable usedTable)
        {
            usedTable.Update();
            return usedTable;
        }

        public UsedTable Insert()
        {
            return insert();
        }

        /// <summary>
        /// Inserts the argument, not this instance.
        /// </summary>
        public UsedTable Insert(UsedTable usedTable)
        {
            return usedTable.Insert();
        }

        public void Delete()
        {
            // The condition uses TableID alone, so terminal and order do not narrow the delete.
            this.delete(string.Format("[TableID] = '{0}'", TableID));
        }

        public void SaveByBack()
        {
            // No try/catch, so DAL exceptions propagate to the caller.
            new UsedTableDAL().SaveByBack(getInfoObject());
        }

        public void Save()
        {
            // The existence check and the write are separate DAL calls. An update failure is
            // silent, while an insert exception propagates.
            if (new UsedTableDAL().IsExist(string.Format("[TableID] = '{0}'", TableID)))
                update();
            else
                insert();
        }

        public bool SaveUsedTable()
        {
            // A throwaway UsedTable is used only to reach the private getOne and load the stored
            // row for this TableID.
            UsedTable ut = new UsedTable().getOne(string.Format("[TableID] = '{0}'", TableID));
            // With no stored row, the record is inserted. With a stored row, the result is false
            // when its SalesOrderID is longer than 7 characters and differs from this one, or when
            // its TerminalNumber differs. Otherwise this record updates it. Example: stored order
            // "SO12345678" against this "SO99999999" gives false. A null stored SalesOrderID
            // throws on Length.
            if (ut == null)
            {
                return InsertInto();
            }
            else if ((ut.SalesOrderID.Length > 7 && ut.SalesOrderID != this.SalesOrderID) || ut.TerminalNumber != this.TerminalNumber)
                return false;
            else
                return update();
        }
        #endregion

        /// <summary>
        /// Two UsedTables are equal when their TableIDs match, even if terminal, status or orders
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UsedTable)
            {
                object value = getIdValue();
                return ((UsedTable)obj).getIdValue().Equals(value);
            }
            return false;
        }

        /// <summary>
        /// Hashes the boxed TableID, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            object value = getIdValue();
            return value.GetHashCode();
        }

        private object getIdValue()
        {
            return TableID;
        }

        public override string ToString()
        {
            // The status is cast to the enum so its name prints, or the number when no member
            // matches.
            return string.Format("[Table] {0},[Terminal] {1}, [Status] {2}", TableID, TerminalNumber, (TableStaus)TableStausID);
        }

        /// <summary>
        /// All data access goes through the Dal field; each returned UsedTableInfo is wrapped in a
        /// new UsedTable.
        /// </summary>
        public class Monkey
        {
            /// <summary>
            /// The initializer gives the parameterless constructor a default DAL object; the other
            /// constructors replace it.
            /// </summary>
            UsedTableDAL.Monkey Dal = new UsedTableDAL.Monkey();

            public Monkey() { }

            public Monkey(List<string> AllTerminalConnectionString)
            {
                Dal = new UsedTableDAL.Monkey(AllTerminalConnectionString);
            }

            public Monkey(UsedTable UT, List<string> AllTerminalConnectionString)
            {
                // Passes this UsedTable's own record object, not a copy, together with the
                // connection strings.
                Dal = new UsedTableDAL.Monkey(UT.getInfoObject(), AllTerminalConnectionString);
            }

            /// <summary>
            /// 初始化所有表
            /// </summary>
            public void Init()
            {
                // Initialization is delegated entirely to Dal.
                Dal.Init();
            }
            public void Init(string TerminalNumber, List<UsedTable> AllUsedTable)
            {
                // Unwraps each UsedTable to its record for the DAL call below.
                List<UsedTableInfo> AllUsedTableInfo = new List<UsedTableInfo>();
                foreach (UsedTable UT in AllUsedTable)
                {
                    AllUsedTableInfo.Add(UT.getInfoObject());
                }
                // Runs on a new default UsedTableDAL.Monkey, not Dal, so neither Set nor
                // AllTerminalConnectionString on this instance takes part.
                new UsedTableDAL.Monkey().Init(TerminalNumber, AllUsedTableInfo);
            }

            public List<string> AllTerminalConnectionString
            {
                set
                {
                    Dal.AllTerminalConnectionString = value;
                }
                get
                {
                    return Dal.AllTerminalConnectionString;
                }
            }

            /// <summary>
            /// Write-only; the record placed in Dal here is what Save(), Delete(Terminal) and the
            /// other Dal-state calls act on.
            /// </summary>
            public UsedTable Set
            {
                set
                {
                    Dal.Set = value.getInfoObject();
                }
            }

            public UsedTable Get(int TableID)
            {
                // Same lookup as GetByTableID.
                return GetByTableID(TableID);
            }

            public UsedTable Get(Terminal terminal, int TableID)
            {
                UsedTable UT = null;
                // Null from the DAL means no match, and the method then returns null.
                UsedTableInfo UTI = Dal.Get(terminal.TerminalNumber, TableID);
                if (UTI != null)
                {
                    UT = new UsedTable(UTI);
                }
                return UT;
            }

            public Dictionary<int, UsedTable> GetAll(Terminal terminal)
            {
                // Keyed by TableID. When several rows share a TableID only the first is kept, and
                // a null or empty list gives an empty dictionary.
                Dictionary<int, UsedTable> Dictionary_UsedTable = new Dictionary<int, UsedTable>();
                List<UsedTableInfo> UsedTableInfoList = Dal.GetAll(terminal.TerminalNumber);
                if (UsedTableInfoList != null && UsedTableInfoList.Count > 0)
                {
                    foreach (UsedTableInfo TableInfo in UsedTableInfoList)
                    {
                        if (!Dictionary_UsedTable.ContainsKey(TableInfo.TableID))
                        {
                            Dictionary_UsedTable.Add(TableInfo.TableID, new UsedTable(TableInfo));
                        }
                    }
                }
                return Dictionary_UsedTable;
            }

            public Dictionary<int, UsedTable> GetAllByBack(Terminal terminal)
            {
                // Same keying and duplicate rule as GetAll(Terminal), reading through
                // GetAllByBack.
                Dictionary<int, UsedTable> Dictionary_UsedTable = new Dictionary<int, UsedTable>();
                List<UsedTableInfo> UsedTableInfoList = Dal.GetAllByBack(terminal.TerminalNumber);
                if (UsedTableInfoList != null && UsedTableInfoList.Count > 0)
                {
                    foreach (UsedTableInfo TableInfo in UsedTableInfoList)
                    {
                        if (!Dictionary_UsedTable.ContainsKey(TableInfo.TableID))
                        {
                            Dictionary_UsedTable.Add(TableInfo.TableID, new UsedTable(TableInfo));
                        }
                    }
                }
                return Dictionary_UsedTable;
            }

            public Dictionary<int, UsedTable> GetAll()
            {
                Dictionary<int, UsedTable> Dictionary_UsedTable = new Dictionary<int, UsedTable>();
                // Same keying over Dal.GetAll(), which takes no terminal filter.
                List<UsedTableInfo> UsedTableInfoList = Dal.GetAll();
                if (UsedTableInfoList != null && UsedTableInfoList.Count > 0)
                {
                    foreach (UsedTableInfo TableInfo in UsedTableInfoList)
                    {
                        if (!Dictionary_UsedTable.ContainsKey(TableInfo.TableID))
                        {
                            UsedTable NewUsedTable = new UsedTable(TableInfo);
                            Dictionary_UsedTable.Add(NewUsedTable.TableID, NewUsedTable);
                        }
                    }
                }
                return Dictionary_UsedTable;
            }

            /// <summary>
            /// 获取所有的临时信息
            /// 包括已经预定的信息
            /// </summary>
            public Dictionary<int, UsedTable> GetRemoting()
            {
                // Same first-wins keying over the rows from Dal.GetRemoting.
                Dictionary<int, UsedTable> Dictionary_UsedTable = new Dictionary<int, UsedTable>();
                List<UsedTableInfo> UsedTableInfoList = Dal.GetRemoting();
                if (UsedTableInfoList != null && UsedTableInfoList.Count > 0)
                {
                    foreach (UsedTableInfo TableInfo in UsedTableInfoList)
                    {
                        if (!Dictionary_UsedTable.ContainsKey(TableInfo.TableID))
                        {
                            Dictionary_UsedTable.Add(TableInfo.TableID, new UsedTable(TableInfo));
                        }
                    }
                }
                return Dictionary_UsedTable;
            }

            public UsedTable GetByTableID(int TableID)
            {
                UsedTable UT = null;
                // Returns null when the DAL finds no row.
                UsedTableInfo UTI = Dal.GetByTableID(TableID);
                if (UTI != null)
                {
                    UT = new UsedTable(UTI);
                }
                return UT;
            }

            public UsedTable GetBySalesOrderID(string SalesOrderID)
            {
                UsedTable UT = null;
                // Null from the DAL is passed on as null.
                UsedTableInfo UTI = Dal.GetBySalesOrderID(SalesOrderID);
                if (UTI != null)
                {
                    UT = new UsedTable(UTI);
                }
                return UT;
            }

            public UsedTable GetBySalesOrderIDByBack(string SalesOrderID)
            {
                UsedTable UT = null;
                // Same null handling, using the ByBack lookup.
                UsedTableInfo UTI = Dal.GetBySalesOrderIDByBack(SalesOrderID);
                if (UTI != null)
                {
                    UT = new UsedTable(UTI);
                }
                return UT;
            }

            public UsedTable GetBySalesOrderID(string SalesOrderID, string TerminalNumber)
            {
                UsedTable UT = null;
                // Lookup narrowed by both order and terminal; no match gives null.
                UsedTableInfo UTI = Dal.GetBySalesOrderID(SalesOrderID, TerminalNumber);
                if (UTI != null)
                {
                    UT = new UsedTable(UTI);
                }
                return UT;
            }

            public List<UsedTable> GetByTerminalNumber(string TerminalNumber)
            {
                // This local shadows the field, so the lookup uses a new default DAL object rather
                // than the configured one.
                UsedTableDAL.Monkey Dal = new UsedTableDAL.Monkey();

                List<UsedTable> ResultList = new List<UsedTable>();
                List<UsedTableInfo> InfoList = Dal.GetByTerminalNumber(TerminalNumber);
                // Unlike the GetAll methods there is no null check, so a null list from the DAL
                // throws here.
                if (InfoList.Count > 0)
                {
                    foreach (UsedTableInfo Info in InfoList)
                    {
                        ResultList.Add(new UsedTable(Info));
                    }
                }
                return ResultList;
            }

            public void Save()
            {
                // Saves whatever record Dal currently holds from Set or the constructor.
                Dal.Save();
            }

            public void Save(Terminal terminal, UsedTable usedTable)
            {
                // Dal.Save takes no argument, so the record is assigned first; it stays as Dal's
                // current record afterwards.
                Dal.Set = usedTable.getInfoObject();
                Dal.Save();
            }

            public void Save(UsedTable usedTable)
            {
                // Same assign-then-save sequence as the two-argument overload.
                Dal.Set = usedTable.getInfoObject();
                Dal.Save();
            }

            public bool Update(Terminal terminal)
            {
                // Passes only the terminal number; which rows change depends on Dal's current
                // state.
                return Dal.Update(terminal.TerminalNumber);
            }

            public bool ChangeTable(Terminal terminal, UsedTable usedTable)
            {
                // The record must be in Dal before ChangeTableByOrderID runs, which is why Set
                // comes first.
                Dal.Set = usedTable.getInfoObject();
                return Dal.ChangeTableByOrderID(terminal.TerminalNumber);
            }

            public bool UpdateStatus(Terminal terminal, int TableStatusID)
            {
                // Status is passed as a raw integer, not as TableStaus.
                return Dal.UpdateStatus(terminal.TerminalNumber, TableStatusID);
            }

            public bool AddNew(Terminal terminal)
            {
                // Only the terminal number is passed; Dal supplies the rest from its current
                // state.
                return Dal.AddNew(terminal.TerminalNumber);
            }

            public void DeleteByBack(UsedTable usedTable, string DeleteReason)
            {
                // DeleteByBack acts on the record assigned just before it.
                Dal.Set = usedTable.getInfoObject();
                Dal.DeleteByBack(DeleteReason);
            }

            public bool Delete(Terminal terminal)
            {
                // Acts on whatever record Dal already holds; use the two-argument overload to
                // choose it.
                return Dal.DeleteByConnectionstring(terminal.TerminalNumber);
            }

            public bool Delete(UsedTable usedTable, Terminal terminal)
            {
                // Assigns the record, then reuses Delete(Terminal).
                Dal.Set = usedTable.getInfoObject();
                return Delete(terminal);
            }

            public void Clear()
            {
                // Delegates to Dal.Clear with no extra handling.
                Dal.Clear();
            }

            public void WriteLog(string message, string source)
            {
                try
                {
                    // Log files go to a Velrebex folder under the user's Personal folder, one file
                    // per day named IM_yyyy-MM-dd_Usedtable.log.
                    string path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    string path1 = path + "\\Velrebex\\IM_" + DateTime.Now.Date.ToString("yyyy-MM-dd") + "_Usedtable.log";
                    string msg = string.Format("IM Source:{0} Message:{1} ", source, message);

                    // File.AppendText creates the file but not the folder. A missing folder or any
                    // other error ends in the empty catch, so logging never stops the caller.
                    System.IO.StreamWriter sw = System.IO.File.AppendText(path1);
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ":" + msg);
                    sw.Close();
                }
                catch
                {
                }
            }
        }
    }
}
