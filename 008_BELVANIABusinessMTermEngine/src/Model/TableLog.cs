/*
 * Property bag for one log entry. It links a caller and a callee terminal to an event, an action,
 * and timing and server IDs, plus resolution state. The Dal.TableLog subclass moves these values
 * to and from the database.
 */
using System;

namespace BELVANIA.Business.MTermEngine.Model
{
    /// <summary>
    /// TableLog的数据实体模型
    /// 日志表，TableLog
    /// </summary>
    public class TableLog
    {
        /// <summary>
        /// 0 until Save stores the new identity; Update and GetByTableLogID use it to locate the
        /// row.
        /// </summary>
        private int _TableLogID = 0;
        public int TableLogID
        {
            get { return _TableLogID; }
            set { _TableLogID = value; }
        }

        private string _TableCode = string.Empty;
        public string TableCode
        {
            get { return _TableCode; }
            set { _TableCode = value; }
        }

        private string _CallerTerminalNumber = string.Empty;
        public string CallerTerminalNumber
        {
            get { return _CallerTerminalNumber; }
            set { _CallerTerminalNumber = value; }
        }

        private string _CalleeTerminalNumber = string.Empty;
        public string CalleeTerminalNumber
        {
            get { return _CalleeTerminalNumber; }
            set { _CalleeTerminalNumber = value; }
        }

        private int _EventID = 0;
        public int EventID
        {
            get { return _EventID; }
            set { _EventID = value; }
        }

        private int _ActionID = 0;
        public int ActionID
        {
            get { return _ActionID; }
            set { _ActionID = value; }
        }

        private int _TimingID = 0;
        public int TimingID
        {
            get { return _TimingID; }
            set { _TimingID = value; }
        }

        private int _ServerID = 0;
        public int ServerID
        {
            get { return _ServerID; }
            set { _ServerID = value; }
        }

        /// <summary>
        /// Starts false; the Create overloads also set it false, and CheckLog matches only entries
        /// whose stored value is false.
        /// </summary>
        private bool _IsResolved = false;
        public bool IsResolved
        {
            get { return _IsResolved; }
            set { _IsResolved = value; }
        }

        /// <summary>
        /// Defaults to construction time rather than to an empty value, so an unresolved entry
        /// inserted by Save still carries a resolved time.
        /// </summary>
        private DateTime _ResolvedTime = System.DateTime.Now;
        public DateTime ResolvedTime
        {
            get { return _ResolvedTime; }
            set { _ResolvedTime = value; }
        }

        private bool _FlagBeDeleted = false;
        public bool FlagBeDeleted
        {
            get { return _FlagBeDeleted; }
            set { _FlagBeDeleted = value; }
        }

        /// <summary>
        /// Defaults to construction time; Save does not insert it, while GetByTableLogID overwrites
        /// it with the stored value.
        /// </summary>
        private DateTime _CreatedTime = System.DateTime.Now;
        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }


		public TableLog()
		{
		}
		
    }
}
