/*
 * Property bag for one timing row, shaped like the action and event models: an ID, a name, a
 * description, a deletion flag and a creation time.
 */
using System;

namespace BELVANIA.Business.MTermEngine.Model
{
    /// <summary>
    /// TableTiming的数据实体模型
    /// 时间列表,TableTiming
    /// </summary>
    public class TableTiming
    {
        /// <summary>
        /// Defaults to 0, the same starting value the other models keep for an ID not yet assigned.
        /// </summary>
        private int _TableTimingID = 0;
        public int TableTimingID
        {
            get { return _TableTimingID; }
            set { _TableTimingID = value; }
        }

        private string _TimingName = string.Empty;
        public string TimingName
        {
            get { return _TimingName; }
            set { _TimingName = value; }
        }

        private string _Description = string.Empty;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private bool _FlagBeDeleted = false;
        public bool FlagBeDeleted
        {
            get { return _FlagBeDeleted; }
            set { _FlagBeDeleted = value; }
        }

        /// <summary>
        /// Set to DateTime.Now when the object is constructed, not when any row is written.
        /// </summary>
        private DateTime _CreatedTime = System.DateTime.Now;
        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }


		public TableTiming()
		{
		}
		
    }
}
