/*
 * Holds one record of a table ID with its status, terminal number, user ID, printed flag,
 * timestamps and the sales order IDs attached to it. The reader constructor fills the fields by
 * column position and then splits the comma-separated order string into a list. The SalesOrderID
 * setter merges new IDs into that list, and the getter rebuilds the comma string from the list
 * through IDS.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable()]
    public class UsedTableInfo
    {
        #region Model
        protected int _tableID = 0;
        protected int _tableStausID = 0;
        protected int _UserID = 0;
        protected string _terminalNumber = String.Empty;
        protected string _salesOrderID = String.Empty;
        protected List<string> _salesOrderIDs = new List<string>();
        /// <summary>
        /// Both timestamps default to the time of construction and keep that value when the
        /// matching column is NULL.
        /// </summary>
        protected DateTime _LastUpdateTime = DateTime.Now;
        protected DateTime _CreatedDate = DateTime.Now;
        protected bool _FlagPrinted = false;

        public UsedTableInfo()
        { }

        /// <summary>
        /// The reader must already be positioned on a row. Columns are read by ordinal 0 to 7:
        /// table ID, status, terminal number, sales order ID, printed flag, created date, last
        /// update time, then user ID.
        /// </summary>
        internal UsedTableInfo(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves every field at its default. A NULL column leaves only
            // its own field at the default.
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _tableID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _tableStausID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _terminalNumber = reader.GetString(2);
                if (!reader.IsDBNull(3)) _salesOrderID = reader.GetString(3);
                if (!reader.IsDBNull(4)) _FlagPrinted = reader.GetBoolean(4);
                if (!reader.IsDBNull(5)) _CreatedDate = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) _LastUpdateTime = reader.GetDateTime(6);
                if (!reader.IsDBNull(7)) _UserID = reader.GetInt32(7);

                // The list is rebuilt from scratch here without removing duplicates or sorting.
                // Pieces of 7 characters or fewer, including empty ones, are dropped, so
                // 'AB12345678,,X' keeps only 'AB12345678'.
                _salesOrderIDs.Clear();
                var ids = _salesOrderID.Split(new char[] { ',' });
                foreach (string id in ids)
                {
                    if (id.Length > 7) _salesOrderIDs.Add(id);
                }
            }
        }

        public int TableID
        {
            set { _tableID = value; }
            get { return _tableID; }
        }
        public int TableStausID
        {
            set { _tableStausID = value; }
            get { return _tableStausID; }
        }
        public int UserID
        {
            set { _UserID = value; }
            get { return _UserID; }
        }
        public string TerminalNumber
        {
            set { _terminalNumber = value; }
            get { return _terminalNumber; }
        }
        public string SalesOrderID
        {
            set
            {
                // New IDs are merged into the existing list rather than replacing it. With the
                // list ['S0000002'], setting 'S0000001,S0000002' leaves ['S0000001','S0000002'] in
                // sorted order. A null value throws at Split.
                _salesOrderID = value;

                // split these ids and removed duplicates
                var ids = _salesOrderID.Split(new char[] { ',' });
                foreach (string id in ids)
                {
                    if (id.Length > 7 && !_salesOrderIDs.Contains(id)) _salesOrderIDs.Add(id);
                }

                _salesOrderIDs.Sort();
            }
            // The getter returns the string rebuilt by IDS, not the value last assigned.
            get { return IDS; }
        }

        public List<string> SalesOrderIDs
        {
            // This replaces the list object itself, and later SalesOrderID assignments merge into
            // the replacement.
            set { _salesOrderIDs = value; }
            get { return _salesOrderIDs; }
        }

        public DateTime CreatedDate
        {
            set { _CreatedDate = value; }
            get { return _CreatedDate; }
        }
        public bool FlagPrinted
        {
            set { _FlagPrinted = value; }
            get { return _FlagPrinted; }
        }

        public string IDS
        {
            get
            {
                string ret = String.Empty;

                // When no piece passed the length filter, the raw string is returned instead. For
                // example, '123' leaves the list empty, so IDS returns '123'.
                if (_salesOrderIDs.Count > 0)
                {
                    ret = _salesOrderIDs[0];
                    for (int i = 1; i < _salesOrderIDs.Count; i++)
                    {
                        ret += "," + _salesOrderIDs[i];
                    }
                }
                else
                {
                    ret = _salesOrderID;
                }

                return ret;
            }
        }

        public DateTime LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set { _LastUpdateTime = value; }
        }
        #endregion Model
    }
}
