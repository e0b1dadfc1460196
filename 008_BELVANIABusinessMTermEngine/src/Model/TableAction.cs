/*
 * Plain property bag for one action row, with defaults of ID 0, empty strings, FlagBeDeleted false
 * and CreatedTime set when the object is constructed.
 */
using System;

namespace BELVANIA.Business.MTermEngine.Model
{
    /// <summary>
    /// TableAction的数据实体模型
    /// 执行动作表,TableAction
    /// </summary>
    public class TableAction
    {
        /// <summary>
        /// Stays 0 until the Dal subclass's Save stores the identity returned by the insert.
        /// </summary>
        private int _TableActionID = 0;
        public int TableActionID
        {
            get { return _TableActionID; }
            set { _TableActionID = value; }
        }

        private string _ActionName = string.Empty;
        public string ActionName
        {
            get { return _ActionName; }
            set { _ActionName = value; }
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
        /// Captured at construction; the Dal methods shown neither insert this value nor read it
        /// back.
        /// </summary>
        private DateTime _CreatedTime = System.DateTime.Now;
        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }


		public TableAction()
		{
		}
		
    }
}
