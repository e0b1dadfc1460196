/*
 * Plain property bag for one event row, with defaults of ID 0, empty name and description,
 * FlagBeDeleted false and CreatedTime taken at construction.
 */
using System;

namespace BELVANIA.Business.MTermEngine.Model
{
    /// <summary>
    /// TableEvent的数据实体模型
    /// 事件列表，TableEvent
    /// </summary>
    public class TableEvent
    {
        /// <summary>
        /// Remains 0 until the Dal subclass's Save copies in the identity from the insert.
        /// </summary>
        private int _TableEventID = 0;
        public int TableEventID
        {
            get { return _TableEventID; }
            set { _TableEventID = value; }
        }

        private string _EventName = string.Empty;
        public string EventName
        {
            get { return _EventName; }
            set { _EventName = value; }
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
        /// Taken when the object is built; the Dal Save and GetByEventID shown leave it out.
        /// </summary>
        private DateTime _CreatedTime = System.DateTime.Now;
        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }


		public TableEvent()
		{
		}
		
    }
}
