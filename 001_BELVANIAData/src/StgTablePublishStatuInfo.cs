/*
 * Carries one StgTablePublishStatus row, a table name plus default and current push flags, filled
 * either from constructor arguments or from a data reader.
 */
using System;
using System.Text;
using System.Data;

namespace BELVANIA.Data
{
    [Serializable()]
    public class StgTablePublishStatuInfo
    {
        public StgTablePublishStatuInfo()
        {

        }

        public StgTablePublishStatuInfo(string tableName, bool flagDefaultPushStatus, bool flagPushStatus)
        {
            _tableName = tableName;
            _flagDefaultPushStatus = flagDefaultPushStatus;
            _flagPushStatus = flagPushStatus;
        }

        /// <summary>
        /// Used by the data-access methods while their reader is positioned on a row.
        /// </summary>
        internal StgTablePublishStatuInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Reads by position, so the query must select TableName, FlagDefaultPushStatus and
        /// FlagPushStatus in that order. NULL columns and a null or closed reader keep the
        /// defaults: an empty name and false flags.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                    _tableName = reader.GetString(0);
                if (!reader.IsDBNull(1))
                    _flagDefaultPushStatus = reader.GetBoolean(1);
                if (!reader.IsDBNull(2))
                    _flagPushStatus = reader.GetBoolean(2);
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected string _tableName = string.Empty;
        public string TableName { get { return _tableName; } set { _tableName = value; } }
       
        protected bool _flagDefaultPushStatus;
        /// <summary>
        /// 默认推送状态
        /// </summary>
        public bool FlagDefaultPushStatus { get { return _flagDefaultPushStatus; } set { _flagDefaultPushStatus = value; } }

        protected bool _flagPushStatus;
        /// <summary>
        /// 推送状态
        /// </summary>
        public bool FlagPushStatus { get { return _flagPushStatus; } set { _flagPushStatus = value; } }
    }
}
