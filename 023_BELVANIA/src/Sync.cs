using System;
using System.Collections.Generic;
using System.Data;
using BELVANIA.Data;
using BELVANIA.Business.GiftCardService;

namespace BELVANIA.Business
{
    /// <summary>
    /// Synchronisation of the console's tables: the settings of each table (primary key, order, sync
    /// flag, kept by SynchronizationDAL in the console database), the column lists of the POS terminals
    /// ("IM") and of other consoles ("IC"), and the copy of a table's rows to them. Inventory tables are
    /// sent to the cloud.
    /// </summary>
    public class Sync
    {
        /// <summary>
        /// The key of a table taken from its column list: all the columns of its primary key, comma separated,
        /// else the column named table + "ID" if there is one, else the first column ending in "ID", else the
        /// first column.
        /// </summary>
        public string PK(string TableName, DataTable Columns)
        {
            DataRow[] cols = Columns.Select(string.Format("TableName='{0}'", TableName.Replace("'", "''")));
            if (cols.Length == 0) return string.Empty;
            List<string> key = new List<string>();
            foreach (DataRow c in cols)
                if (Convert.ToInt32(c["IsKey"]) == 1)
                    key.Add(Convert.ToString(c["ColumnName"]));
            if (key.Count > 0) return string.Join(",", key);
            foreach (DataRow c in cols)
                if (Convert.ToString(c["ColumnName"]).Equals(TableName + "ID", StringComparison.OrdinalIgnoreCase))
                    return Convert.ToString(c["ColumnName"]);
            foreach (DataRow c in cols)
                if (Convert.ToString(c["ColumnName"]).EndsWith("ID", StringComparison.OrdinalIgnoreCase))
                    return Convert.ToString(c["ColumnName"]);
            return Convert.ToString(cols[0]["ColumnName"]);
        }

        public void SavePK(string TableName, string Value)
        {
            SynchronizationDAL.SavePK(TableName, Value);
        }

        public void SaveSort(string TableName, int Value)
        {
            SynchronizationDAL.SaveSort(TableName, Value);
        }

        public void SaveIsSync(string TableName, string ColumnName, bool Value)
        {
            SynchronizationDAL.SaveIsSync(TableName, ColumnName, Value);
        }

        /// <summary>
        /// The column lists of the POS terminals, by terminal. Terminals that give no columns (not
        /// reachable) are left out and named in FailMessage. Each POS terminal's own database is put in
        /// the pool under its number (as the terminal dialog does), where Synchronization writes.
        /// </summary>
        public Dictionary<TerminalInfo, DataTable> IMColumns(ref string FailMessage)
        {
            Dictionary<TerminalInfo, DataTable> result = new Dictionary<TerminalInfo, DataTable>();
            foreach (TerminalInfo im in TerminalDAL.GetTerminalInfos("[TerminalTypeID] = " + (int)TerminalType.POS))
            {
                ConnectionPool.ConnectionPool.Add(im.TerminalNumber, im.ConnectionString);
                DataTable columns = SynchronizationDAL.GetAllColumns(im.TerminalNumber);
                if (columns.Rows.Count > 0)
                    result.Add(im, columns);
                else
                    FailMessage += im.TerminalNumber + " ";
            }
            return result;
        }

        /// <summary>The column list of another console's database.</summary>
        public DataTable ICColumns(TerminalInfo IC)
        {
            return SynchronizationDAL.GetAllColumns(IC.ConnectionString);
        }

        /// <summary>
        /// Copies the console's rows of a table to each POS terminal of IMColumns, matching rows by the key.
        /// Returns the messages of all terminals, or "OK" when there are none.
        /// </summary>
        public string Synchronize(string TableName, string Key, DataTable Columns, Dictionary<TerminalInfo, DataTable> IMColumns)
        {
            string filter = string.Format("TableName='{0}'", TableName.Replace("'", "''"));
            DataTable icDatas = SynchronizationDAL.GetTableData(TableName);
            DataRow[] icCols = Columns.Select(filter);
            string msg = string.Empty;
            foreach (KeyValuePair<TerminalInfo, DataTable> im in IMColumns)
                msg += SynchronizationDAL.Synchronization(TableName, Key, icDatas, icCols, im.Value.Select(filter), im.Key);
            return msg.Length > 0 ? msg : "OK";
        }

        /// <summary>
        /// Copies a table's rows from the console Source to the console Dest (columns DestColumns).
        /// </summary>
        public string SynchronizeIC(TerminalInfo Source, TerminalInfo Dest, string TableName, string Key, DataTable Columns, DataTable DestColumns)
        {
            string filter = string.Format("TableName='{0}'", TableName.Replace("'", "''"));
            DataTable icDatas = SynchronizationDAL.GetTableData(Source.ConnectionString, TableName);
            string msg = SynchronizationDAL.SynchronizationIC(TableName, Key, icDatas, Columns.Select(filter), DestColumns.Select(filter), Dest);
            return msg.Length > 0 ? msg : "OK";
        }

        /// <summary>
        /// Sends the inventory table's rows not yet sent (FlagSync unset) to the cloud, for the store.
        /// </summary>
        public string SyncInvToServer(string StoreCode, string TableName)
        {
            try
            {
                Store store = new Store().GetLocalStore();
                if (store == null || store.StoreCode != StoreCode) return "Store " + StoreCode + " not found.";
                SqlServer sql = new SqlServer();
                if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return "Can not connect to the database.";
                DataSet ds = sql.GetDataSet(string.Format("Select * From [IntelliInventory].[dbo].[{0}] Where [FlagSync] Is Null Or [FlagSync]=0", TableName.Replace("]", "]]")));
                if (ds.Tables.Count == 0) return "Fail.";
                ds.Tables[0].TableName = TableName;
                if (ds.Tables[0].Rows.Count == 0) return "OK 0";
                Velrebex.Server server = new Velrebex.Server(store, new GiftCardService.Register());
                Dictionary<string, int> result = server.SyncTableToServer(ds);
                return result.ContainsKey(TableName) ? "OK " + result[TableName] : "Fail.";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
