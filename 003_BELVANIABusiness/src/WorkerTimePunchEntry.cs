/*
 * Wraps one WorkerTimePunchEntryDAO, a punch record with user, job, store, start and end times,
 * and exposes its columns as properties. Most static queries build a WHERE clause string and pass
 * it through the private get and getOne helpers, which add a FlagBeDeleted = '0' filter before
 * asking the DAO, so soft-deleted rows are left out. An entry whose StartTime equals its EndTime
 * is treated as not yet punched out, both by GetAllByNonCheckOut and by Closed. Several overloads
 * that take a terminal number borrow a SqlConnection from ConnectionPool and close it in a finally
 * block, so it is returned even when the DAO throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Business
{
	/// <summary>
	/// WorkerPunchEntry is a class that encapsulates the basic attributes of a worder .
	/// </summary>
	[Serializable]
	public class WorkerTimePunchEntry
	{
        #region Object Context and Status Mangent

        private void loadStatus()
        {

        }
        #endregion

        #region Query Map Interface

        public static List<WorkerTimePunchEntry> GetAllByNonCheckOut(string  connstring)
        {
            // The argument goes to get(string, string), which hands it to ConnectionPool.Get as
            // the terminal number for the borrowed connection.
            return get("[StartTime]=[EndTime]",connstring);
        }

        public static List<WorkerTimePunchEntry> GetAllByNonCheckOut()
        {
            // Selects open punches, where StartTime still equals EndTime. After the helper adds
            // its filter, the clause reads [StartTime]=[EndTime] AND [FlagBeDeleted] = '0'.
            return get("[StartTime]=[EndTime]");
        }

         public static List<WorkerTimePunchEntry> GetAll(string StartID)
         {
             // StartID is quoted with its single quotes doubled, and null is treated as empty. For
             // example, StartID 120 gives WorkerTimePunchEntryID>'120' AND [FlagBeDeleted] = '0'.
             return get(String.Format("WorkerTimePunchEntryID>'{0}'", (StartID ?? string.Empty).Replace("'", "''")));   
         }

		public static List<WorkerTimePunchEntry> GetAll()
		{
			return get(null);
		}

		public static WorkerTimePunchEntry Get(int workerTimePunchEntryID)
		{
            return getOne(String.Format("[WorkerTimePunchEntryID] = '{0}'",
                workerTimePunchEntryID));
		}

        public static WorkerTimePunchEntry Get(int workerTimePunchEntryID, string TerminalNumber)
        {
            // The terminal number goes straight to the DAO lookup rather than through
            // ConnectionPool. A deleted or missing entry gives null.
            return getOne(String.Format("[WorkerTimePunchEntryID] = '{0}'",
                workerTimePunchEntryID), TerminalNumber);
        }
        #endregion

        #region Data Access Layer Fields

        private WorkerTimePunchEntryDAO _workerTimePunchEntryDAO = null;

        #endregion
        #region Constructor Sections

        /// <summary>
        /// This constructor is internal, so code outside this assembly creates entries through
        /// NewWorkerTimePunchEntry. The fresh DAO holds no row yet.
        /// </summary>
        internal WorkerTimePunchEntry()
        {
            _workerTimePunchEntryDAO = new WorkerTimePunchEntryDAO();
            
        }
        private WorkerTimePunchEntry(WorkerTimePunchEntryDAO workerTimePunchEntryDAO)
        {
            _workerTimePunchEntryDAO = workerTimePunchEntryDAO;
            loadStatus();
        }
        #endregion

        #region Factory Method

        public static WorkerTimePunchEntry NewWorkerTimePunchEntry()
        {
            WorkerTimePunchEntry workerTimePunchEntry = new WorkerTimePunchEntry();
            return workerTimePunchEntry;
        }

        #endregion

        #region Command Map Interface

        public void Delete()
        {
            delete();
        }
        #endregion

        #region Properties

        /// <summary>
        /// For information expose...
        /// </summary>
        public int WorkerTimePunchEntryID
        {
            get { return _workerTimePunchEntryDAO.WorkerTimePunchEntryID; }
            set { _workerTimePunchEntryDAO.WorkerTimePunchEntryID = value; }
        }
        public int UserID
        {
            get { return _workerTimePunchEntryDAO.UserID; }
            set { _workerTimePunchEntryDAO.UserID = value; }
        }
        public DateTime StartTime
        {
            get { return _workerTimePunchEntryDAO.StartTime; }
            set { _workerTimePunchEntryDAO.StartTime = value; }
        }
        public DateTime EndTime
        {
            get { return _workerTimePunchEntryDAO.EndTime; }
            set { _workerTimePunchEntryDAO.EndTime = value; }
        }
        public int JobID
        {
            get { return _workerTimePunchEntryDAO.JobID; }
            set { _workerTimePunchEntryDAO.JobID = value; }
        }
        public int StoreID
        {
            get { return _workerTimePunchEntryDAO.StoreID; }
            set { _workerTimePunchEntryDAO.StoreID = value; }
        }
        public bool FlagBeDeleted
        {
            get { return _workerTimePunchEntryDAO.FlagBeDeleted; }
            set { _workerTimePunchEntryDAO.FlagBeDeleted = value; }
        }

        #endregion
        #region Functions
        /// <summary>
        /// Compares by WorkerTimePunchEntryID only, and the same boxed id supplies the hash, so
        /// equal entries hash alike.
        /// </summary>
        public override bool Equals(object obj)
		{
			if (obj is WorkerTimePunchEntry)
			{
				object id = getIdValue();
				return ((WorkerTimePunchEntry)obj).getIdValue().Equals(id);
			}
			return false;
		}
		public override int GetHashCode()
		{
			object id = getIdValue();
			return id.GetHashCode();
		}
		private object getIdValue()
		{
            return WorkerTimePunchEntryID;
		}
        #endregion
        #region Paticular Operator Interface

        private static List<WorkerTimePunchEntry> get(string condition)
		{
            // An empty or null condition becomes just the deleted-row filter; otherwise the filter
            // is joined with AND. Because AND binds tighter than OR, a condition with a top-level
            // OR would only have its last term filtered.
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";
            List<WorkerTimePunchEntryDAO> workerTimePunchEntrys = WorkerTimePunchEntryDAO.GetWorkerTimePunchEntryDAOs(condition);
          
            List<WorkerTimePunchEntry> workerTimePunchEntries = new List<WorkerTimePunchEntry>();
			foreach(WorkerTimePunchEntryDAO workerTimePunchEntry in workerTimePunchEntrys)
			{
				workerTimePunchEntries.Add(new WorkerTimePunchEntry(workerTimePunchEntry));
			}
			return workerTimePunchEntries;
		}
        /// <summary>
        /// 获取某个user最近的一次上班时间
        /// </summary>
        public static WorkerTimePunchEntry GetLastestWorkerTimePunchEntry(int userID, string Connstring)
        {
            // Unlike the helpers, this adds no deleted-row filter. It returns null when the DAO
            // finds no entry for the user.
            WorkerTimePunchEntryDAO wtpeDAO = WorkerTimePunchEntryDAO.GetLastWorkerTimePunchEntryDAOs(userID,Connstring);
            if (wtpeDAO != null)
            {          
                return new WorkerTimePunchEntry(wtpeDAO);
            }
            else
            {
                return null;
            }
        }
        private static List<WorkerTimePunchEntry> get(string condition, string TerminalNumber)
        {
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";
            // The borrowed connection is passed into the DAO and closed in finally, so it goes
            // back even when reading or wrapping fails.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "WorkerTimePunchEntryDAO.Get");
            try
            {
                List<WorkerTimePunchEntryDAO> workerTimePunchEntrys = WorkerTimePunchEntryDAO.GetWorkerTimePunchEntryDAOs(condition,conn);
                List<WorkerTimePunchEntry> workerTimePunchEntries = new List<WorkerTimePunchEntry>();
                foreach (WorkerTimePunchEntryDAO workerTimePunchEntry in workerTimePunchEntrys)
                {
                    workerTimePunchEntries.Add(new WorkerTimePunchEntry(workerTimePunchEntry));
                }
                return workerTimePunchEntries;
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// 获取指定用户的上班打卡的下班时间
        /// </summary>
        /// <param name="UserID">打卡人Id</param>
        /// <param name="StartTime">打卡开始时间</param>
        /// <returns>下班时间</returns>
        public static DateTime GetEndTime(int UserID, DateTime StartTime, string TerminalNumber)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "WorkerTimePunchEntryDAO.GetEndTime");
            try
            {
                // Reads through the pooled connection. What comes back when no matching punch
                // exists is up to the DAO.
                DateTime End = WorkerTimePunchEntryDAO.GetEndTime(UserID, StartTime,conn);
                return End;
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        public static bool SetEndTime(int WorkerTimePunchEntryID, string TerminalNumber)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "WorkerTimePunchEntryDAO.SetEndTime");
            try
            {
                // Works by entry id alone and returns the DAO's bool unchanged.
                bool Flag = WorkerTimePunchEntryDAO.SetEndTime(WorkerTimePunchEntryID,conn);
                return Flag;
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        /// <summary>
        /// 添加一个新的记录
        /// </summary>
        /// <param name="WorkerTime">要添加的新纪录</param>
        public static bool Insert(WorkerTimePunchEntry WorkerTime, string TerminalNumber)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "WorkerTimePunchEntryDAO.Insert");
            try
            {
                // The entry's fields are passed one by one, and WorkerTimePunchEntryID is not
                // among them. The id on WorkerTime is therefore neither used nor updated by this
                // call.
                bool Flag = WorkerTimePunchEntryDAO.Insert(conn, WorkerTime.UserID, WorkerTime.StartTime, WorkerTime.EndTime, WorkerTime.JobID,WorkerTime.StoreID,WorkerTime.FlagBeDeleted);
                return Flag;
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        private static List<WorkerTimePunchEntry> get(string condition, int count)
        {
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";
            List<WorkerTimePunchEntryDAO> workerTimePunchEntrys = 
                WorkerTimePunchEntryDAO.GetWorkerTimePunchEntryDAOs(condition, count);
            List<WorkerTimePunchEntry> workerTimePunchEntries = new List<WorkerTimePunchEntry>();
            foreach (WorkerTimePunchEntryDAO workerTimePunchEntry in workerTimePunchEntrys)
            {
                workerTimePunchEntries.Add(new WorkerTimePunchEntry(workerTimePunchEntry));
            }
            return workerTimePunchEntries;
        }

        private static WorkerTimePunchEntry getOne(string condition)
		{
            // Uses the same filter joining as get, so Get by id returns null for a soft-deleted
            // entry as well as for a missing one.
            if(string.IsNullOrEmpty(condition))
                condition="[FlagBeDeleted] = '0'";
            else
                condition+=" AND [FlagBeDeleted] = '0'";
			WorkerTimePunchEntryDAO workerTimePunchEntryDAO =
                WorkerTimePunchEntryDAO.GetWorkerTimePunchEntryDAO(condition);
			if (workerTimePunchEntryDAO != null)
				return new WorkerTimePunchEntry(workerTimePunchEntryDAO);
			else
				return null;
		}

        private static WorkerTimePunchEntry getOne(string condition, string TerminalNumber)
        {
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";
            WorkerTimePunchEntryDAO workerTimePunchEntryDAO =
                WorkerTimePunchEntryDAO.GetWorkerTimePunchEntryDAO(condition, TerminalNumber);
            if (workerTimePunchEntryDAO != null)
                return new WorkerTimePunchEntry(workerTimePunchEntryDAO);
            else
                return null;
        }
		private void delete()
		{
            // Soft delete: the flag is set on the DAO and saved through the plain Update. After
            // that, the filtered queries above no longer return this entry.
            FlagBeDeleted = true;
            update();
		}
		private WorkerTimePunchEntry update()
		{
            _workerTimePunchEntryDAO.Update();
			return this;
		}
		private WorkerTimePunchEntry insert()
		{
            _workerTimePunchEntryDAO.Insert();
			return this;
        }

        #endregion

        /// <summary>
        /// return info
        /// </summary>
        public override string ToString()
        {
            return "WorkerTimePunchEntry ID:" + getIdValue().ToString();
        }
        /// <summary>
        /// 增加一个Insert函数
        /// </summary>
        /// <returns>返回记录</returns>
        public WorkerTimePunchEntry Insert()
        {
            // Returns this same instance after the DAO insert, not a reloaded copy.
            return insert();
            
        }

        /// <summary>
        /// 增加一个Update函数
        /// </summary>
        public void Update()
        {
            update();
        }

        public int CheckTime(string TerminalNumber)
        {
            // Hands the terminal number to the DAO. The meaning of the returned int is defined
            // there.
            return _workerTimePunchEntryDAO.CheckTime(TerminalNumber);
        }
        /// <summary>
        /// 增加一个Update函数
        /// </summary>
        public void Update(string TerminalNumber)
        {
            // Same borrow-and-close pattern as the static methods, but here the connection goes to
            // the DAO's Update for this entry.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "workerTimePunchEntryDAO.Update");
            try
            {
                _workerTimePunchEntryDAO.Update(conn);
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        //未打下班卡错误
        public bool Closed
        {
            get
            {
                // A new DateTime is the default value, DateTime.MinValue, which counts as unset
                // here. If either time is unset the entry counts as closed; otherwise it is closed
                // only when the times differ, so an open punch with StartTime equal to EndTime
                // gives false.
                DateTime testdatetime = new DateTime();
                if ((StartTime == testdatetime) || (EndTime == testdatetime))
                    return true;
                else
                    return StartTime != EndTime;
            }
        }

   
    }

}
