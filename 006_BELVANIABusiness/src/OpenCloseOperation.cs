/*
 * Wraps one open/close shift record (an OpenCloseOperationInfo) with static lookups, persistence
 * and the arithmetic for closing a shift. Static finders build SQL condition text, pass it to
 * OpenCloseOperationDAL and wrap each returned info object in a new instance; any failure is
 * logged and rethrown as a generic ApplicationException. The shift flow here is Open, then Close,
 * which computes sales, deposits and the cash difference, then SetCashOverExplanation when a
 * difference remains, which saves the record. Overloads taking a Terminal or terminal number write
 * through a pooled connection from ConnectionPool. Synchronize copies unsynchronized local rows to
 * a console terminal.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;
namespace BELVANIA.Business
{
    /// <summary>
    /// OpenCloseOperation. 
    /// </summary>
    [Serializable]
    public class OpenCloseOperation
    {
        /// <summary>
        /// Holds every persisted field of the shift; all properties except DepositOrWithdrawal read
        /// and write through it, and getInfoObject hands this same instance to the DAL.
        /// </summary>
        private OpenCloseOperationInfo openCloseOperation = null;

        /// <summary>构造方法
        /// </summary>
        public OpenCloseOperation()
        {
            openCloseOperation = new OpenCloseOperationInfo();
        }

        /// <summary>Constructor
        /// </summary>
        /// <param name="openCloseOperation"></param>
        private OpenCloseOperation(OpenCloseOperationInfo openCloseOperation)
        {
            this.openCloseOperation = openCloseOperation;
            // LoadStatus has an empty body, so wrapping an info object does no further loading.
            LoadStatus();
        }
        /// <summary>新建一个OpenCloseOperation 对象（Create a new OpenCloseOperation object）
        /// </summary>
        /// <returns></returns>
        public static OpenCloseOperation NewOpenCloseOperation()
        {
            // Same result as calling the public constructor: a new instance over an empty info
            // object, not yet saved.
            OpenCloseOperation openCloseOperation = new OpenCloseOperation();
            return openCloseOperation;
        }
        //载入状态（Load status）
        private void LoadStatus()
        {
        }

        /// <summary>
        /// Returns the wrapped info object itself, so the DAL sees the current property values.
        /// </summary>
        private OpenCloseOperationInfo getInfoObject()
        {
            return openCloseOperation;
        }

        private static string escapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example O'Neil becomes O''Neil. Null stays null, and string.Format then inserts it
            // as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        #region 业务逻辑（Function）
        /// <summary>得到集合（请用此方法代替 getPaging，排序等方法）（Get the entire collection via passing in the search condition）
        /// </summary>
        /// <param name="condition">搜索条件(Search condition)</param>
        /// <returns></returns>
        private static List<OpenCloseOperation> get(string condition, string TerminalNumber)
        {
            // Lists shifts matching the condition text, reading through the DAL overload that also
            // takes a terminal number, the same key the write methods pass to ConnectionPool.Get.
            List<OpenCloseOperationInfo> coll;


            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfos(condition, TerminalNumber);
                List<OpenCloseOperation> list = new List<OpenCloseOperation>();
                foreach (OpenCloseOperationInfo atrObj in coll)
                {
                    // Each row is wrapped through the private constructor; an empty result gives
                    // an empty list, not null.
                    list.Add(new OpenCloseOperation(atrObj));
                }
                return list;
            }
            catch (Exception ex)
            {
                // The caller only sees the generic message below; the original error text goes to
                // the log under the "OpenCloseOperation" category and is not attached to the new
                // exception.
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }

        private static List<OpenCloseOperation> getByBack(string condition, string TerminalNumber)
        {
            // Same wrapping and error handling as get, but reads through the DAL's ByBack query.
            List<OpenCloseOperationInfo> coll;


            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfosByBack(condition, TerminalNumber);
                List<OpenCloseOperation> list = new List<OpenCloseOperation>();
                foreach (OpenCloseOperationInfo atrObj in coll)
                {
                    list.Add(new OpenCloseOperation(atrObj));
                }
                return list;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }
        /// <summary>得到集合（请用此方法代替 getPaging，排序等方法）（Get the entire collection via passing in the search condition）
        /// </summary>
        /// <param name="condition">搜索条件(Search condition)</param>
        /// <returns></returns>
        private static List<OpenCloseOperation> get(string condition)
        {
            // Condition-only variant; GetAll passes null here, and CountOpeningHistory,
            // GetOpenCloseHistory and Synchronize also read through it.
            List<OpenCloseOperationInfo> coll;


            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfos(condition);
                List<OpenCloseOperation> list = new List<OpenCloseOperation>();
                foreach (OpenCloseOperationInfo atrObj in coll)
                {
                    list.Add(new OpenCloseOperation(atrObj));
                }
                return list;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }

        private static List<OpenCloseOperation> getByBack(string condition)
        {
            // ByBack read without a terminal number, used by GetAllByBack(string ID).
            List<OpenCloseOperationInfo> coll;


            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfosByBack(condition);
                List<OpenCloseOperation> list = new List<OpenCloseOperation>();
                foreach (OpenCloseOperationInfo atrObj in coll)
                {
                    list.Add(new OpenCloseOperation(atrObj));
                }
                return list;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }

        /// <summary>得到集合（前面count条）（Get the entire collection via passing in the search condition）
        /// </summary>
        /// <param name="condition">搜索条件(Search condition)</param>
        /// <returns></returns>
        private static List<OpenCloseOperation> get(string condition, int count)
        {
            // Passes count to the DAL with the condition; GetLastestOpening uses count 1 and reads
            // only the first element.
            List<OpenCloseOperationInfo> coll;


            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfos(condition, count);
                List<OpenCloseOperation> list = new List<OpenCloseOperation>();
                foreach (OpenCloseOperationInfo atrObj in coll)
                {
                    list.Add(new OpenCloseOperation(atrObj));
                }
                return list;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }

        private static OpenCloseOperation getOneByBack(string condition, string TerminalNumber)
        {
            // Returns a single wrapped shift from the ByBack query, or null when the DAL finds no
            // match.
            OpenCloseOperationInfo coll;
            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfoByBack(condition, TerminalNumber);
                if (coll != null)
                    return new OpenCloseOperation(coll);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }
        private static OpenCloseOperation getOne(string condition, string TerminalNumber)
        {
            // Single-row lookup by condition and terminal number; returns null when nothing
            // matches.
            OpenCloseOperationInfo coll;
            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfo(condition, TerminalNumber);
                if (coll != null)
                    return new OpenCloseOperation(coll);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }
        private static OpenCloseOperation getOne(string condition)
        {
            // Single-row lookup by condition alone; Get(int) builds its condition from the ID.
            OpenCloseOperationInfo coll;
            try
            {
                coll = OpenCloseOperationDAL.GetOpenCloseOperationInfo(condition);
                if (coll != null)
                    return new OpenCloseOperation(coll);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't obtain the openCloseOperation info.");
            }
        }
        private static void delete(string condition)
        {
            // After the DAL delete succeeds, the "OpenCloseOperation" sync flag is raised; a
            // failing delete throws before the flag is set.
            try
            {
                OpenCloseOperationDAL.Delete(condition);
                SynchronizationDAL.SetSyncFlag("OpenCloseOperation", true);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't delete the openCloseOperation info.");
            }
        }
        private void update()
        {
            // Saves the current field values through the DAL's default path and then raises the
            // sync flag, in that order.
            try
            {
                OpenCloseOperationDAL.Update(getInfoObject());
                SynchronizationDAL.SetSyncFlag("OpenCloseOperation", true);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't update the openCloseOperation info.");
            }
        }

        public void Update(Terminal _Terminal)
        {
            // Writes through a pooled connection obtained for the terminal's number; unlike
            // update, this path does not raise the sync flag.
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(_Terminal.TerminalNumber, "OpenCloseOperation.Update"); 
                OpenCloseOperationDAL.Update(getInfoObject(), conn);
                ConnectionPool.ConnectionPool.Close(conn);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't update the openCloseOperation info.");
            }
        }
        private OpenCloseOperation insert()
        {
            // Inserts through the DAL's default path and returns a new wrapper around the info
            // object the DAL returns, not this instance; DepositOrWithdrawal is therefore 0 on the
            // result.
            try
            {
                OpenCloseOperationInfo item = OpenCloseOperationDAL.Insert(getInfoObject());
                return new OpenCloseOperation(item);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't insert the openCloseOperation info.");
            }
        }

        public OpenCloseOperation insert(string TerminalNumber)
        {
            // Insert through a pooled connection for the given terminal number; Open(string, int,
            // decimal, Terminal) relies on this overload.
            try
            {
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "OpenCloseOperation.insert"); 
                OpenCloseOperationInfo item = OpenCloseOperationDAL.Insert(getInfoObject(),conn);
                ConnectionPool.ConnectionPool.Close(conn); 
                return new OpenCloseOperation(item);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "OpenCloseOperation");
                throw new ApplicationException("Application error:Can't insert the openCloseOperation info.");
            }
        }
        /// <summary>
        /// /得到集合（取指定查询条件的集合，以数组的形式返回）  
        /// </summary>
        /// <returns></returns>
        public static List<OpenCloseOperation> GetAll()
        {
            // A null condition asks the DAL for all rows.
            return get(null);
        }
        /// <summary>
        /// /得到集合（取指定查询条件的集合，以数组的形式返回）  
        /// </summary>
        /// <param name="cond">查询条件</param>
        /// <returns></returns>
        public static List<OpenCloseOperation> GetAll(string cond, string TerminalNumber)
        {
            // Forwards caller-built condition text unchanged, so any literal it contains must
            // already be escaped.
            return get(cond, TerminalNumber);
        }

        public static List<OpenCloseOperation> GetAllByBack(string cond, string TerminalNumber)
        {
            // ByBack counterpart of GetAll(cond, TerminalNumber); the condition is passed
            // unchanged.
            return getByBack(cond, TerminalNumber);
        }

        public static List<OpenCloseOperation> GetAllByBack(string ID)
        {
            // Returns shifts whose ID is greater than the given value, compared against a quoted
            // literal; for ID "100" the condition is [OpenCloseOperationID]>'100'.
            return getByBack(string.Format("[OpenCloseOperationID]>'{0}'", escapeSql(ID)));
        }

        public static List<OpenCloseOperation> GetAll(string ID)
        {
            // Same greater-than-ID filter as GetAllByBack(string ID), but read through the plain
            // get path.
            return get(string.Format("[OpenCloseOperationID]>'{0}'", escapeSql(ID)));
        }

        public static OpenCloseOperation Get(int openCloseOperationID)
        {
            // The int is formatted directly into the quoted literal, so no escaping is involved;
            // returns null when no row has this ID.
            return getOne(string.Format("[OpenCloseOperationID] = '{0}'", openCloseOperationID));
        }
        public static OpenCloseOperation Get(string cond, string TerminalNumber)
        {
            // Condition text is forwarded as is; returns null when there is no match.
            return getOne(cond, TerminalNumber);
        }

        public static OpenCloseOperation GetByBack(string cond, string TerminalNumber)
        {
            // ByBack single-row lookup; the condition is forwarded as is.
            return getOneByBack(cond, TerminalNumber);
        }

        /// <summary>得到当前状态为FlagOpening的operation
        /// </summary>
        /// <returns></returns>
        public static OpenCloseOperation GetLastestOpening(string terminalNumber)
        {
            // The newest still-open shift for the terminal: rows with FlagOpening = 1 are sorted
            // by OpenDateTime descending, at most one is requested, and null is returned when none
            // exist.
            List<OpenCloseOperation> l = get(string.Format("TerminalNumber = '{0}' AND [FlagOpening] = 1 ORDER BY [OpenDateTime] DESC", escapeSql(terminalNumber)), 1);
            if (l.Count != 0)
                return l[0];
            else
                return null;
        }

        public static OpenCloseOperation GetLastestOpening(string terminalNumber, string TerminalNumber)
        {
            // Filters on terminalNumber but reads through the TerminalNumber overload; no count
            // limit is passed, so the whole sorted list is loaded and only its first item is used.
            List<OpenCloseOperation> l = get(string.Format("TerminalNumber = '{0}' AND [FlagOpening] = 1 ORDER BY [OpenDateTime] DESC", escapeSql(terminalNumber)), TerminalNumber);
            if (l.Count != 0)
                return l[0];
            else
                return null;
        }

        /// <summary>
        ///计算开班历史。
        /// </summary>
        /// <returns></returns>
        public static int CountOpeningHistory(string terminalNumber)
        {
            int _CountOpeningHistory = 0;
            // Counts by loading every shift row for the terminal, open or closed, and taking the
            // list length; with no rows the result is 0.
            List<OpenCloseOperation> l = get(string.Format("TerminalNumber = '{0}' ", escapeSql(terminalNumber)));
            if (l.Count != 0)
                return _CountOpeningHistory = l.Count;
            else
                return _CountOpeningHistory;
        }
        public OpenCloseOperation Update()
        {
            // Persists with the sync flag raised, then returns this instance so calls can be
            // chained.
            update();
            return this;
        }

        public static OpenCloseOperation Update(OpenCloseOperation openCloseOperation)
        {
            // Static form of Update; a null argument throws NullReferenceException.
            openCloseOperation.Update();
            return openCloseOperation;
        }

        public OpenCloseOperation Insert()
        {
            // Returns the new wrapper produced by insert, not this; callers must use the returned
            // object to see DAL-assigned values.
            return insert();
        }

        public static OpenCloseOperation Insert(OpenCloseOperation openCloseOperation)
        {
            // Static form of Insert; the result is a different instance from the argument.
            return openCloseOperation.Insert();
        }
        /// <summary>
        /// Held only on this wrapper, outside the info object passed to the DAL; every wrapper
        /// built from DAL results starts with 0 here.
        /// </summary>
        private decimal _DepositOrWithdrawal = 0;
        /// <summary>总收入
        /// </summary>
        public decimal TotalCash
        {
            get
            {
                // Expected cash in the drawer; for example opening 100 plus sales 250 plus
                // deposits -20 gives 330. Close sets TotalOverCash to CloseCashBalance minus this
                // same sum.
                return this.OpenCashBalance + this.TotalSalesCash + this.DepositOrWithdrawal;
            }
        }
        /// <summary>得到开班结班的时间。
        /// </summary>
        /// <param name="terminal">终端</param>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public static List<OpenCloseOperation> GetOpenCloseHistory(Terminal terminal, DateTime start, DateTime end)
        {
            string cond;
            // Times are formatted to the second; a shift counts when it opened at or after start
            // and closed strictly before end, so one closing exactly at end is left out. A shift
            // created by Open and not yet closed carries CloseDateTime equal to OpenDateTime, so
            // it matches whenever its open time falls in range.
            cond = string.Format("[OpenDateTime] >= '{0}' AND [CloseDateTime] < '{1}' ", start.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));
            // A null terminal leaves the terminal filter off, returning shifts from all terminals.
            if(terminal != null)
                cond += string.Format("AND [TerminalNumber] = '{0}' ", escapeSql(terminal.TerminalNumber));
            // The ORDER BY is appended at the end of the condition text, after every filter, so
            // the list comes back in opening order.
            cond += string.Format(" ORDER BY [OpenDateTime], [CloseDateTime]");
            return get(cond);
        }
        /// <summary>开班
        /// </summary>
        /// <param name="OpenDateTime">开班时间</param>
        /// <param name="terminalNumber">开班终端号</param>
        /// <param name="userId">操作员ID</param>
        /// <param name="openCashBalance">开业初始金额</param>
        /// <returns></returns>
        public static OpenCloseOperation Open(DateTime OpenDateTime, string terminalNumber, int userId, decimal openCashBalance)
        {
            OpenCloseOperation openClose =  new OpenCloseOperation();
            // Close time and close user start equal to the open values until Close overwrites
            // them.
            openClose.OpenDateTime = openClose.CloseDateTime = OpenDateTime;
            openClose.OpenCashBalance = openCashBalance;
            openClose.OpenUserID = openClose.CloseUserID = userId;
            openClose.TerminalNumber = terminalNumber;
            openClose.FlagOpening = true;
            // This overload only fills a new object and does not save it; the caller must call
            // Insert.
            return openClose;
        }

        /// <summary>开班
        /// </summary>
        /// <param name="terminalNumber">开班终端</param>
        /// <param name="userId">操作员ID</param>
        /// <param name="openCashBalance">开业金额</param>
        /// <param name="terminal">终端</param>
        /// <returns></returns>
        public static OpenCloseOperation Open(string terminalNumber, int userId, decimal openCashBalance,Terminal terminal)
        {
            OpenCloseOperation openClose = new OpenCloseOperation();
            // Takes the current clock time as the opening time instead of a supplied one.
            openClose.OpenDateTime = openClose.CloseDateTime = DateTime.Now;
            openClose.OpenCashBalance = openCashBalance;
            openClose.OpenUserID = openClose.CloseUserID = userId;
            openClose.TerminalNumber = terminalNumber;
            openClose.FlagOpening = true;
            try
            {
                // Saves immediately through terminal's pooled connection and returns the inserted
                // wrapper; a null terminal throws here and is turned into the error below.
                return openClose.insert(terminal.TerminalNumber);
            }
            catch (Exception ex)
            {
                // The inner message is usually insert's generic text, because insert already
                // replaces the original error.
                throw new ApplicationException("Open operation Error:" + ex.Message);
            }
        }
        /// <summary>关闭一个返回对象
        /// </summary>
        /// <param name="CloseTime">关班时间</param>
        /// <param name="userId">操作员ID</param>
        /// <param name="closeCashBalance">关班金额</param>
        /// <returns></returns>
        public OpenCloseOperation Close(DateTime CloseTime, Terminal terminal, int userId, decimal closeCashBalance)
        {
            this.CloseDateTime = CloseTime;
            this.CloseUserID = userId;
            this.CloseCashBalance = closeCashBalance;
            // Sales are summed from OpenDateTime up to the current time rather than up to
            // CloseTime, whereas deposits and withdrawals on the next line use CloseDateTime.
            this.TotalSalesCash = new Settlement().GetSum(this.OpenDateTime, DateTime.Now);
            this.DepositOrWithdrawal = new Settlement().GetDepositOrWithdrawal(TerminalNumber, OpenDateTime, CloseDateTime);
            // Cash difference, equal to CloseCashBalance minus TotalCash; for example close 335,
            // open 100, sales 250, deposits -20 gives 335 + 20 - 100 - 250 = 5.
            this.TotalOverCash = this.CloseCashBalance - this.DepositOrWithdrawal - this.OpenCashBalance - this.TotalSalesCash;
            // Marks the shift closed in memory; it stays unsaved unless the branch below runs or
            // SetCashOverExplanation is called.
            this.FlagOpening = false;

            // A balanced drawer is saved right away; with any difference the object comes back
            // unsaved so the caller can record an explanation first.
            if (this.TotalOverCash == 0)
            {
                try
                {
                    // Saves first through terminal's pooled connection and then through the
                    // default path with the sync flag, so the record is written twice.
                    this.Update(terminal);
                    return this.Update();
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("Close operation Error:" + ex.Message );
                }
            }
            else
                return this;
        }


        /// <summary>关闭一个返回对象
        /// </summary>
        /// <param name="CloseTime">关班时间</param>
        /// <param name="userId">操作员ID</param>
        /// <param name="closeCashBalance">关班金额</param>
        /// <returns></returns>
        public OpenCloseOperation Close(DateTime CloseTime, int userId, decimal closeCashBalance)
        {
            this.CloseDateTime = CloseTime;
            this.CloseUserID = userId;
            this.CloseCashBalance = closeCashBalance;
            // Unlike the Terminal overload, sales are summed up to CloseDateTime.
            this.TotalSalesCash = new Settlement().GetSum(this.OpenDateTime, this.CloseDateTime);
            this.DepositOrWithdrawal = new Settlement().GetDepositOrWithdrawal(TerminalNumber, OpenDateTime, CloseDateTime);
            this.TotalOverCash = this.CloseCashBalance - this.DepositOrWithdrawal - this.OpenCashBalance - this.TotalSalesCash;
            this.FlagOpening = false;
            // Nothing is saved here in any case; the caller must persist the closed state, for
            // example via SetCashOverExplanation or Update.
            return this;
        }
        /// <summary>设置班差原因。
        /// </summary>
        /// <param name="cashOverExplanation"></param>
        /// <returns></returns>
        public OpenCloseOperation SetCashOverExplanation(string cashOverExplanation)
        {
            // Only allowed after a Close that left a nonzero difference; with TotalOverCash at 0
            // the call throws and nothing is saved.
            if (this.TotalOverCash == 0)
                throw new ApplicationException("Cash is not over");
            this.CashOverExplanation = cashOverExplanation;

            try
            {
                // Saving here also stores every field Close changed, because they all live in the
                // same info object.
                return this.Update();
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Close operation Error:" + ex.Message);
            }
        }

        public void SetCashOverExplanation(Terminal terminal, string cashOverExplanation)
        {
            // Same guard as the other overload: a zero difference throws before anything changes.
            if (this.TotalOverCash == 0)
                throw new ApplicationException("Cash is not over");
            this.CashOverExplanation = cashOverExplanation;

            try
            {
                // Saves through terminal's pooled connection without raising the sync flag.
                this.Update(terminal);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Close operation Error:" + ex.Message);
            }
        }
        #endregion

        #region Equals and GetHasCode Method

        /// <summary>Compare this instance with another object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality goes only by OpenCloseOperationID, so two objects with the same ID are
            // equal whatever their other fields hold; a null or foreign object gives false.
            if (obj is OpenCloseOperation)
            {
                object targetId = getIdValue();
                return ((OpenCloseOperation)obj).getIdValue().Equals(targetId);
            }
            else
            {
                return false;
            }
        }

        /// <summary>Get the hash code of the objcet
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the same ID that Equals compares, keeping the two consistent for dictionaries
            // and sets.
            object targetId = getIdValue();
            return targetId.GetHashCode();
        }
        /// <summary>得到关键值（Get the key value of this obejct）
        /// </summary>
        /// <returns></returns>
        private object getIdValue()
        {
            // The ID is boxed as an int, so equality and hashing follow int rules.
            return OpenCloseOperationID;
        }
        #endregion
        #region ToString Method

        /// <summary>The to string method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The text form is just the ID number.
            return getIdValue().ToString();
        }
        #endregion
        #region New Synchronize Method	
        public static bool Synchronize(Terminal ConsoleTerminal)
        {
            // Pushes every local row with FlagSynchronized '0' to the console terminal, matching
            // on OpenDateTime to the second plus TerminalNumber. The return value is true when no
            // row is pending or when any row fails, and false only when every row was written and
            // marked synchronized.
            List<OpenCloseOperation> coll;
            int ConsoleTerminalOpenCloseOperationID;
            bool _return;
            int _id;
            bool IsSyncOK = false;

            coll = get("FlagSynchronized='0' ");

            if (coll.Count > 0)
            {
                foreach (OpenCloseOperation atrObj in coll)
                {
                    try
                    {
                        _id = atrObj.OpenCloseOperationID;
                        // The local key is kept in _id and cleared here, so the row sent to the
                        // console carries either 0 for an insert or the console's own ID for an
                        // update, never the local one.
                        atrObj.OpenCloseOperationID = 0;
                        // Looks up the console's ID for the same shift; a value above 0 means the
                        // console already has it.
                        ConsoleTerminalOpenCloseOperationID = OpenCloseOperationDAL.GetOpenCloseOperationID(
                            string.Format(" [OpenDateTime]='{0}' and [TerminalNumber]='{1}' ",
                            atrObj.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss"), escapeSql(atrObj.TerminalNumber)),
                            ConsoleTerminal.TerminalNumber);
                        _return = false;
                        // The connection is for the console terminal and is closed in the finally
                        // block whether the write succeeds or throws.
                        SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConsoleTerminal.TerminalNumber,"OpenCloseOperation.Synchronize");
                        try
                        {
                            if (ConsoleTerminalOpenCloseOperationID > 0)
                            {
                                atrObj.OpenCloseOperationID = ConsoleTerminalOpenCloseOperationID;
                                // An existing console row is overwritten by ID with the local
                                // values.
                                _return = OpenCloseOperationDAL.UpdateByID(atrObj.getInfoObject(), conn);
                            }
                            else
                            {
                                OpenCloseOperationInfo objInfo = OpenCloseOperationDAL.Insert(atrObj.getInfoObject(), conn);
                                // A new console row counts as written only if the DAL returns an
                                // ID above 0.
                                _return = objInfo.OpenCloseOperationID > 0;
                            }
                        }
                        finally
                        {
                            ConnectionPool.ConnectionPool.Close(conn);
                        }

                        if (_return)
                        {
                            // Only a successful write marks the local row, by its original key, as
                            // synchronized; failed rows stay '0' and are retried on the next call.
                            OpenCloseOperationDAL.UpdateSync(_id, true);
                        }
                        else
                        {
                            // The return false keeps the loop going, so the remaining rows are
                            // still tried.
                            IsSyncOK = true;
                        }
                    }
                    catch
                    {
                        // Any exception in this row, including the lookup or the local flag
                        // update, is swallowed here, and the loop moves on to the next row.
                        IsSyncOK = true;
                    }

                }
            }
            else
            {
                // No pending rows also yields true.
                IsSyncOK = true;
            }

            return IsSyncOK;
        }

        /// <summary>
        /// 更新同步状态
        /// </summary>
        public static void SetSynchronizeStatus(int id, bool value)
        {
            // Sets the synchronized flag of the row with this ID directly, the same call
            // Synchronize makes after a successful copy.
            OpenCloseOperationDAL.UpdateSync(id, value);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The DAL key; its value also drives Equals, GetHashCode and ToString.
        /// </summary>
        public int OpenCloseOperationID
        {
            get { return openCloseOperation.OpenCloseOperationID; }
            set { openCloseOperation.OpenCloseOperationID = value; }
        }

        public DateTime OpenDateTime
        {
            get { return openCloseOperation.OpenDateTime; }
            set { openCloseOperation.OpenDateTime = value; }
        }

        public decimal OpenCashBalance
        {
            get { return openCloseOperation.OpenCashBalance; }
            set { openCloseOperation.OpenCashBalance = value; }
        }

        public int OpenUserID
        {
            get { return openCloseOperation.OpenUserID; }
            set { openCloseOperation.OpenUserID = value; }
        }

        public DateTime CloseDateTime
        {
            get { return openCloseOperation.CloseDateTime; }
            set { openCloseOperation.CloseDateTime = value; }
        }

        public decimal CloseCashBalance
        {
            get { return openCloseOperation.CloseCashBalance; }
            set { openCloseOperation.CloseCashBalance = value; }
        }

        public int CloseUserID
        {
            get { return openCloseOperation.CloseUserID; }
            set { openCloseOperation.CloseUserID = value; }
        }

        /// <summary>
        /// True while the shift is open; Open sets it and both Close overloads clear it, and
        /// GetLastestOpening filters on it.
        /// </summary>
        public bool FlagOpening
        {
            get { return openCloseOperation.FlagOpening; }
            set { openCloseOperation.FlagOpening = value; }
        }

        public decimal TotalSalesCash
        {
            get { return openCloseOperation.TotalSalesCash; }
            set { openCloseOperation.TotalSalesCash = value; }
        }

        /// <summary>
        /// Written by Close; any nonzero value is what permits SetCashOverExplanation.
        /// </summary>
        public decimal TotalOverCash
        {
            get { return openCloseOperation.TotalOverCash; }
            set { openCloseOperation.TotalOverCash = value; }
        }

        public string CashOverExplanation
        {
            get { return openCloseOperation.CashOverExplanation; }
            set { openCloseOperation.CashOverExplanation = value; }
        }

        public string TerminalNumber
        {
            get { return openCloseOperation.TerminalNumber; }
            set { openCloseOperation.TerminalNumber = value; }
        }

        public decimal DepositOrWithdrawal
        {
            // Backed by the wrapper field, not the info object, unlike every other property here.
            get { return _DepositOrWithdrawal; }
            set { _DepositOrWithdrawal = value; }
        }
        #endregion
    }
}
