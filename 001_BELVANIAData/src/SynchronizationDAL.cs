/*
 * Builds T-SQL text and runs it through ConnectionPool, SqlHelper and SqlServer to keep per-table
 * push flags, read pending rows, list tables, columns and key settings, and copy table rows from
 * one database into another. Every method is static and opens or borrows its own connection, so no
 * state is shared between calls. The copy methods expect column rows shaped like the GetAllColumns
 * result, with ColumnName and TypeName. They return warnings and errors as accumulated text rather
 * than throwing. Table and column names are put inside brackets via SqlName, and literal values
 * inside quotes via SqlText.
 */
namespace BELVANIA.Data
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using System.Text;
  using BELVANIA.ConnectionPool;
  
  /// <summary>
  /// Stateless helper class: callers pass table names, terminal numbers or column metadata, and
  /// each method builds one statement or batch from them.
  /// </summary>
  public class SynchronizationDAL
  {
    /// <summary>
    /// 设置备份标志
    /// </summary>
    public static void SetSyncFlag(string tableName, bool flag)
    {
      // Tables in this list never get a row in StgTablePublishStatus. The match ignores case
      // through ToLower, so "salesorder" returns early just as "SalesOrder" does.
      string[] unSyncTableNames =
        {
          "DatabaseVersion", "SalesOrder", "SalesOrderDetail", "SalesTaxDetail", "Settlement", "Terminal", "UsedTable"
        };
      foreach (string x in unSyncTableNames)
      {
        if (tableName.ToLower() == x.ToLower())
        {
          return;
        }
      }

      StringBuilder sb = new StringBuilder();
      // One batch inserts a status row with FlagDefaultPushStatus 1 when none exists for the
      // table, and otherwise updates FlagPushStatus. The bool is formatted into the text as "True"
      // or "False", which is the form SyncEnable compares against.
      sb.AppendFormat("IF NOT EXISTS(select 'x' from [dbo].[StgTablePublishStatus] where lower([TableName]) = lower('{0}')){1}", SqlText(tableName), Environment.NewLine);
      sb.AppendFormat("  INSERT INTO  [dbo].[StgTablePublishStatus](TableName, FlagDefaultPushStatus, FlagPushStatus) ");
      sb.AppendFormat("  VALUES('{0}',1,'{1}'){2}", SqlText(tableName), flag, Environment.NewLine);
      // The trailing space keeps ELSE apart from the following UPDATE, because this line adds no
      // newline.
      sb.AppendFormat("ELSE ");
      sb.AppendFormat("  UPDATE [dbo].[StgTablePublishStatus]{0}", Environment.NewLine);
      sb.AppendFormat("  SET [FlagPushStatus] = '{0}'{1}", flag, Environment.NewLine);
      sb.AppendFormat("  WHERE [TableName] = '{0}'", SqlText(tableName));
      string sql = sb.ToString();

      // When the pool returns no connection, the flag is silently left unchanged. The connection
      // goes back to the pool after the statement.
      SqlConnection conn = ConnectionPool.Get();
      if (conn != null)
      {
        SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
        ConnectionPool.Close(conn);
      }
    }

    /// <summary>
    /// Sets FlagPushStatus on every existing status row at once. It skips no table names and
    /// inserts no missing rows, unlike the per-table overload.
    /// </summary>
    public static void SetSyncFlag(bool flag)
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat("UPDATE [dbo].[StgTablePublishStatus]{0}", Environment.NewLine);
      sb.AppendFormat("   SET [FlagPushStatus] = '{0}'", flag);
      string sql = sb.ToString();

      SqlConnection conn = ConnectionPool.Get();
      if (conn != null)
      {
        SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
        ConnectionPool.Close(conn);
      }
    }

    /// <summary>
    /// 执行SQL
    /// </summary>
    public static void ExecSql(string sql)
    {
      // Runs caller-supplied SQL text on a new connection built from DatabaseHelper's connection
      // string rather than one taken from the pool. The affected-row count from Execute is
      // discarded.
      SqlServer sqlserver = new SqlServer();

      SqlConnection conn = new SqlConnection(DatabaseHelper.GetDatabaseConnectionString());
      if (conn == null)
      {
        return;
      }

      sqlserver.Connection = conn;
      sqlserver.CmdText = sql;
      sqlserver.Execute();
    }

    /// <summary>
    /// 查询备份开关
    /// </summary>
    public static bool SyncEnable()
    {
      // Gives true when at least one table's FlagPushStatus holds the text of true.ToString(),
      // which is the same "True" text that SetSyncFlag writes. Only the first row is read.
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
      sb.AppendFormat("FROM [dbo].[StgTablePublishStatus]{0} ", Environment.NewLine);
      sb.AppendFormat("WHERE [FlagPushStatus] = '{0}'", true.ToString());
      string sql = sb.ToString();

      bool r = false;
      SqlConnection conn = ConnectionPool.Get();
      if (conn != null)
      {
        try
        {
          SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
          if (reader.Read())
          {
            r = true;
          }

          reader.Close();
        }
        catch (Exception ex)
        {
          // A failed query is logged with level 1 and the SQL text, and the result stays false.
          // The connection is still returned to the pool below.
          Cache.WriteLog(1, "Sql:" + sql, ex.Message);
        }

        ConnectionPool.Close(conn);
      }

      return r;
    }

    /// <summary>
    /// 获取待同步的1条数据
    /// </summary>
    public static DataSet GetDataSet(string TableName)
    {
      // Gives at most one row that is not yet sent, meaning FlagSyncToServer is null or 0. The
      // table must have that column. Callers are expected to mark the row and ask again, as the
      // three-argument overload does.
      SqlServer sqlserver = new SqlServer();

      SqlConnection conn = new SqlConnection(DatabaseHelper.GetDatabaseConnectionString());
      if (conn == null)
      {
        return new DataSet();
      }

      sqlserver.Connection = conn;
      DataSet ds = sqlserver.GetDataSet($"Select top 1 * from [{SqlName(TableName)}] where FlagSyncToServer is null or FlagSyncToServer=0 ");
      ConnectionPool.Close(conn);
      return ds;
    }

    /// <summary>
    /// Same connection handling as GetDataSet, but returns every row of the table with no sync
    /// filter.
    /// </summary>
    public static DataSet GetDataSetFroImage(string TableName)
    {
      SqlServer sqlserver = new SqlServer();

      SqlConnection conn = new SqlConnection(DatabaseHelper.GetDatabaseConnectionString());
      if (conn == null)
      {
        return new DataSet();
      }

      sqlserver.Connection = conn;
      DataSet ds = sqlserver.GetDataSet($"Select * from [{SqlName(TableName)}] ");
      ConnectionPool.Close(conn);
      return ds;
    }

    /// <summary>
    /// 获取服务器ID列表
    /// </summary>
    public static string GetServerIDs(string TableName)
    {
      // Concatenates every non-null ServerID with a trailing comma; for example, IDs 3 and 7 give
      // "3,7,". Because @s starts as '', a table with no IDs yields an empty string rather than
      // NULL.
      SqlServer sqlserver = new SqlServer();

      SqlConnection conn = new SqlConnection(DatabaseHelper.GetDatabaseConnectionString());
      if (conn == null)
      {
        return string.Empty;
      }

      sqlserver.Connection = conn;
      string strID = sqlserver.GetValue($"declare @s varchar(Max);set @s='';  Select @s=@s+Convert(varchar(5),ServerID)+',' from [{SqlName(TableName)}]  where ServerID  is not null;select @s;");
      ConnectionPool.Close(conn);
      return strID;
    }

    /// <summary>
    /// 获取待同步的1条数据
    /// </summary>
    /// <param name="Cond">同步到服务器上的条件</param>
    public static DataSet GetDataSet(string TableName, string ServerID, string Cond)
    {
      // One batch first stamps the rows matching Cond with ServerID and FlagSyncToServer=1, then
      // selects the next unsent row. Running the update first keeps the row just acknowledged out
      // of the result. Cond is inserted verbatim as the WHERE clause, so it must be a complete
      // predicate, e.g. "ID=5".
      SqlServer sqlserver = new SqlServer();

      SqlConnection conn = new SqlConnection(DatabaseHelper.GetDatabaseConnectionString());
      if (conn == null)
      {
        return new DataSet();
      }

      sqlserver.Connection = conn;
      DataSet ds = sqlserver.GetDataSet($"Update [{SqlName(TableName)}] Set ServerID='{SqlText(ServerID)}',FlagSyncToServer=1 Where {Cond};Select top 1 * from [{SqlName(TableName)}] where FlagSyncToServer is null or FlagSyncToServer=0; ");
      ConnectionPool.Close(conn);
      return ds;
    }

    /// <summary>
    /// Reads the whole table from the local database named by DatabaseHelper's connection string.
    /// </summary>
    public static DataTable GetTableData(string TableName)
    {
      SqlServer sqlserver = new SqlServer();

      SqlConnection conn = new SqlConnection(DatabaseHelper.GetDatabaseConnectionString());
      if (conn == null)
      {
        return new DataTable();
      }

      sqlserver.Connection = conn;
      DataTable dt = sqlserver.GetTable($"Select * from [{SqlName(TableName)}]");
      ConnectionPool.Close(conn);
      return dt;
    }

    /// <summary>
    /// A RemoteTerminalNumber shorter than 10 characters is treated as a pool key. Longer values
    /// are handed to IsConn as they stand. When IsConn fails, the empty table created above is
    /// returned.
    /// </summary>
    public static DataTable GetTableData(string RemoteTerminalNumber, string TableName)
    {
      SqlServer sqlserver = new SqlServer();
      DataTable dt = new DataTable();
      if (RemoteTerminalNumber.Length < 10)
      {
        SqlConnection conn = ConnectionPool.Get(RemoteTerminalNumber, "SalesTaxDetail.Insert");
        if (conn == null)
        {
          return new DataTable();
        }

        sqlserver.Connection = conn;
        dt = sqlserver.GetTable($"Select * from [{SqlName(TableName)}]");
      }
      else
      {
        if (sqlserver.IsConn(RemoteTerminalNumber))
        {
          dt = sqlserver.GetTable($"Select * from [{SqlName(TableName)}]");
        }
      }

      return dt;
    }

    /// <summary>
    /// Passes the text spSynchronizationTable to GetTable on the terminal's pooled connection and
    /// returns whatever table comes back.
    /// </summary>
    public static DataTable GetAllTables(string TerminalNumber)
    {
      SqlServer sqlserver = new SqlServer();

      SqlConnection conn = ConnectionPool.Get(TerminalNumber, "GetAllTables");
      if (conn == null)
      {
        return new DataTable();
      }

      sqlserver.Connection = conn;
      DataTable dt = sqlserver.GetTable("spSynchronizationTable");
      return dt;
    }

    public static DataTable GetInvAllTables(string TerminalNumber)
    {
      SqlServer sqlserver = new SqlServer();

      // The same pool label is used as in GetTableData and GetAllICTerminals.
      SqlConnection conn = ConnectionPool.Get(TerminalNumber, "SalesTaxDetail.Insert");
      if (conn == null)
      {
        return new DataTable();
      }

      sqlserver.Connection = conn;
      // Lists the user tables in the database named in the query that have both a ServerID and a
      // FlagSync column. CC=2 requires both names to appear, and Status is returned empty for the
      // caller to fill. The p.[name]<>'sysname' filter drops duplicate join rows, because sysname
      // shares its xtype with nvarchar in systypes.
      DataTable dt = sqlserver.GetTable("select [TableName],'' [Status] from (Select t.[name] [TableName],Count(*) CC From IntelliInventory.[dbo].[syscolumns] c,IntelliInventory.[sys].[objects] t ,IntelliInventory.[dbo].[systypes] p where c.[id]=t.[object_id] and c.[xtype]=p.[xtype] and t.[type]='u' and p.[name]<>'sysname' and (c.[name]='ServerID' or c.[name]='FlagSync')group by t.[name]) d where CC=2");
      return dt;
    }

    /// <summary>
    /// Terminal numbers of 10 or more characters go to IsConn, and its result is not checked. The
    /// query then runs on whatever connection the SqlServer instance holds at that point.
    /// </summary>
    public static DataTable GetAllColumns(string TerminalNumber)
    {
      SqlServer sqlserver = new SqlServer();
      if (TerminalNumber.Length < 10)
      {
        SqlConnection conn = ConnectionPool.Get(TerminalNumber, "GetAllColumns");
        if (conn == null)
        {
          return new DataTable();
        }

        sqlserver.Connection = conn;
      }
      else
      {
        sqlserver.IsConn(TerminalNumber);
      }

      StringBuilder sb = new StringBuilder();
      // Produces one row per column of every user table: TableName, ColumnName, TypeName, Length,
      // and IsKey. IsKey is 1 when the column takes part in that table's primary key.
      // Synchronization and SynchronizationIC read ColumnName and TypeName from rows of this
      // shape.
      sb.AppendLine("Select t.[name] [TableName],c.[name] [ColumnName],p.[name] [TypeName] ,c.[length] [Length] ");
      sb.AppendLine(",Case When Exists(Select * From [INFORMATION_SCHEMA].[TABLE_CONSTRAINTS] tc inner join [INFORMATION_SCHEMA].[KEY_COLUMN_USAGE] k on k.[CONSTRAINT_NAME]=tc.[CONSTRAINT_NAME] and k.[TABLE_NAME]=tc.[TABLE_NAME] ");
      sb.AppendLine("where tc.[CONSTRAINT_TYPE]='PRIMARY KEY' and tc.[TABLE_NAME]=t.[name] and k.[COLUMN_NAME]=c.[name]) Then 1 Else 0 End [IsKey] ");
      sb.AppendLine("From [dbo].[syscolumns] c ");
      sb.AppendLine("inner join [sys].[objects] t on c.[id]=t.[object_id] ");
      sb.AppendLine("inner join [dbo].[systypes] p on c.[xtype]=p.[xtype] ");
      sb.AppendLine("where t.[type]='u'");
      sb.AppendLine("and p.[name]<>'sysname'");
      // These three columns are left out of the metadata, so the copy methods never read or write
      // them.
      sb.AppendLine("and c.[name]<>'SynchronizationTableID'");
      sb.AppendLine("and c.[name]<>'PhysicalPrinter'");
      sb.AppendLine("and c.[name]<>'ReservePrinter'");
      DataTable dt = sqlserver.GetTable(sb.ToString());
      return dt;
    }

    //ICDatas:IC系统数据
    //IMDatas:IM系统数据
    //TableName:表名
    //ICCols:IC表信息
    //IMCols:IM表信息
    public static string Synchronization(string TableName, string key, DataTable ICDatas, DataRow[] ICCols, DataRow[] IMCols, TerminalInfo IM)
    {
      // Copies every row of ICDatas into TableName on terminal IM. The result is the warnings
      // followed by the errors, and an empty string means every row was written. Column names are
      // compared ignoring case.
      StringBuilder sb = new StringBuilder();
      string ret = string.Empty;
      string warn = string.Empty;

      //IC数据的主键
      List<string> icKey = new List<string>();

      //IC数据里多出来的列
      List<string> icNoMatchColumns = new List<string>();
      key = key.Trim();
      // The key text is split on commas, spaces and semicolons; for example, "StoreID, ItemID"
      // gives two key names. An empty key, or one made only of separators, stops here with NOT
      // FOUND PRIMARY KEY.
      string[] ks = key.Split(new char[]
                                {
                                  ',', ' ', ';'
                                }, StringSplitOptions.RemoveEmptyEntries);
      if (key.Length == 0 || ks.Length < 1)
      {
        ret += string.Format("{0} {1} NOT FOUND PRIMARY KEY.\r\n", IM.TerminalNumber, TableName);
        return warn + ret;
      }

      bool isDeletedByIM = false;
      List<string> imColNames = new List<string>();
      // A column that IM has but IC lacks is only a warning: it goes into icNoMatchColumns and is
      // left out of every statement built later. A FlagBeDeleted column on IM switches each row to
      // update-first handling.
      for (int j = 0; j < IMCols.Length; j++)
      {
        string cName = IMCols[j]["ColumnName"].ToString();
        bool isFindCol = false;
        for (int i = 0; i < ICCols.Length; i++)
        {
          string cName1 = ICCols[i]["ColumnName"].ToString();
          if (cName1.Equals(cName, StringComparison.CurrentCultureIgnoreCase))
          {
            isFindCol = true;
            break;
          }
        }

        if (!isFindCol)
        {
          icNoMatchColumns.Add(cName);
          warn += string.Format("WARN:{0} {1} FOUND column {2},but NOT FOUND in IC.\r\n", IM.TerminalNumber, TableName, cName);
        }

        if (!isDeletedByIM)
        {
          if (cName.Equals("FlagBeDeleted", StringComparison.CurrentCultureIgnoreCase))
          {
            isDeletedByIM = true;
          }
        }
      }

      // A column that IC has but IM lacks is an error that stops the copy before any connection is
      // opened. UpdatedDate and CreatedDate are exempt, so differences in those two columns never
      // block it.
      for (int i = 0; i < ICCols.Length; i++)
      {
        string cName1 = ICCols[i]["ColumnName"].ToString();

        if (cName1.Equals("UpdatedDate", StringComparison.CurrentCultureIgnoreCase) || cName1.Equals("CreatedDate", StringComparison.CurrentCultureIgnoreCase))
        {
        }
        else
        {
          bool isFindCol = false;
          for (int j = 0; j < IMCols.Length; j++)
          {
            string cName = IMCols[j]["ColumnName"].ToString();
            if (cName1.Equals(cName, StringComparison.CurrentCultureIgnoreCase))
            {
              isFindCol = true;
              break;
            }
          }

          if (!isFindCol)
          {
            ret += string.Format("WARN:{0} {1} NOT FOUND column {2}.\r\n", IM.TerminalNumber, TableName, cName1);
          }
        }
      }

      if (ret != string.Empty)
      {
        return warn + ret;
      }

      SqlServer s = new SqlServer();
      // The destination connection comes from the pool by terminal number and is shared by every
      // statement below.
      SqlConnection conn = ConnectionPool.Get(IM.TerminalNumber, "SynchronizationDAL.Synchronization");
      if (conn == null)
      {
        ret += string.Format("Can not connect to {0}.\r\n", IM.TerminalNumber);
        return warn + ret;
      }

      s.Connection = conn;

      // Keys are lowercased so they compare directly with the lowercased column names used when
      // building the SET list.
      for (int i = 0; i < ks.Length; i++)
      {
        icKey.Add(ks[i].ToLower());
      }

      DataRow[] drs = ICDatas.Select();
      try
      {
        StringBuilder sbsql = new StringBuilder();

        // For Configuration, only rows with FlagSync=1 are copied and existing destination rows
        // stay in place. Every other table is emptied first, so its contents end up replaced by
        // the IC rows. Rows deleted here are not restored if a later statement fails.
        if (TableName.Equals("Configuration", StringComparison.CurrentCultureIgnoreCase))
        {
          drs = ICDatas.Select("FlagSync=1");
        }
        else
        {
          s.CmdText = $"Delete from [{SqlName(TableName)}];";
          s.Execute();
        }

        for (int k = 0; k < drs.Length; k++)
        {
          int r = 0;
          // With FlagBeDeleted present, an UPDATE keyed on the primary key columns is tried first.
          // r holds the affected-row count, and a count of 0 falls through to the INSERT below.
          if (isDeletedByIM)
          {
            StringBuilder upsql = new StringBuilder();
            upsql.AppendFormat("Update [{0}] SET ", SqlName(TableName));
            // With several columns, key columns and IM-only columns are left out of SET. A lone
            // column is set anyway so the SET list is never empty. Example: columns ID and Name
            // with key "ID" give "Update [T] SET [name]=@name  Where [id]=@id".
            if (IMCols.Length > 1)
            {
              for (int i = 0; i < IMCols.Length; i++)
              {
                string cname = IMCols[i]["ColumnName"].ToString().ToLower();

                if (!icKey.Contains(cname) && !icNoMatchColumns.Contains(IMCols[i]["ColumnName"].ToString()))
                {
                  upsql.AppendFormat("[{0}]=@{0},", cname);
                }
              }
            }
            else
            {
              for (int i = 0; i < IMCols.Length; i++)
              {
                upsql.AppendFormat("[{0}]=@{0},", IMCols[i]["ColumnName"]);
              }
            }

            // Drops the trailing comma left by the last SET item.
            upsql.Remove(upsql.Length - 1, 1);
            upsql.AppendFormat("  Where [{0}]=@{0}", icKey[0]);
            for (int i = 1; i < icKey.Count; i++)
            {
              upsql.AppendFormat("  And [{0}]=@{0} ", icKey[i]);
            }

            s.CmdText = upsql.ToString();
            // Every matched column, keys included, is bound from the current IC row by name. Its
            // SqlServer type comes from the TypeName column through GetDbStyle.
            for (int i = 0; i < IMCols.Length; i++)
            {
              string name001 = IMCols[i]["ColumnName"].ToString();
              if (!icNoMatchColumns.Contains(name001))
              {
                s.Param("@" + name001, drs[k][name001], GetDbStyle(IMCols[i]["TypeName"].ToString()));
              }
            }

            r = s.Execute();
            // A negative count is treated as failure, and the whole copy stops here with the error
            // text from s.Error.
            if (r < 0)
            {
              ret += string.Format("{0} {1} Error:{2}.\r\n", IM.TerminalNumber, TableName, s.Error);
              return warn + ret;
            }
          }

          // Reached when no update ran (r stays 0) or the update matched no row. The insert lists
          // every matched column, including the keys.
          if (r < 1)
          {
            StringBuilder insql = new StringBuilder();
            insql.AppendFormat("Insert Into [{0}] (", SqlName(TableName));
            for (int i = 0; i < IMCols.Length; i++)
            {
              if (!icNoMatchColumns.Contains(IMCols[i]["ColumnName"].ToString()))
              {
                insql.AppendFormat("[{0}],", IMCols[i]["ColumnName"]);
              }
            }

            insql.Remove(insql.Length - 1, 1);
            insql.AppendFormat(") Values (");
            for (int i = 0; i < IMCols.Length; i++)
            {
              if (!icNoMatchColumns.Contains(IMCols[i]["ColumnName"].ToString()))
              {
                insql.AppendFormat("@{0},", IMCols[i]["ColumnName"]);
              }
            }

            insql.Remove(insql.Length - 1, 1);
            insql.AppendFormat(")");

            s.CmdText = insql.ToString();
            for (int i = 0; i < IMCols.Length; i++)
            {
              if (!icNoMatchColumns.Contains(IMCols[i]["ColumnName"].ToString()))
              {
                s.Param("@" + IMCols[i]["ColumnName"], drs[k][IMCols[i]["ColumnName"].ToString()], GetDbStyle(IMCols[i]["TypeName"].ToString()));
              }
            }

            r = s.Execute();
            // An insert failure is recorded, but the loop carries on with the next row, unlike an
            // update failure.
            if (r < 0)
            {
              ret += string.Format("{0} {1} Error:{2}.\r\n", IM.TerminalNumber, TableName, s.Error);
            }
          }
        }
      }
      catch (Exception e)
      {
        // Any exception ends the remaining rows, and only its message is added to the result.
        ret += string.Format("{0} {1} synchronization fail.....Error:{2}\r\n", IM.TerminalNumber, TableName, e.Message);
      }

      return warn + ret;
    }

    /// <summary>
    /// Same column check and per-row update-then-insert as Synchronization, with these differences:
    /// it connects through IM.ConnectionString, never deletes, always tries the UPDATE, and handles
    /// identity columns. Mismatches in either direction go into ret, so any of them stops the copy
    /// before connecting. UpdatedDate and CreatedDate get no exemption here.
    /// </summary>
    public static string SynchronizationIC(string TableName, string key, DataTable ICDatas, DataRow[] ICCols, DataRow[] ToICCols, TerminalInfo IM)
    {
      string ret = string.Empty;
      string warn = string.Empty;
      if (key == string.Empty)
      {
        ret += string.Format("{0} {1} NOT FOUND PRIMARY KEY.\r\n", IM.TerminalNumber, TableName);
        return warn + ret;
      }

      List<string> toIcNoMatchColumns = new List<string>();
      for (int j = 0; j < ToICCols.Length; j++)
      {
        string cName = ToICCols[j]["ColumnName"].ToString();
        bool isFindCol = false;
        for (int i = 0; i < ICCols.Length; i++)
        {
          string cName1 = ICCols[i]["ColumnName"].ToString();
          if (cName1.Equals(cName, StringComparison.CurrentCultureIgnoreCase))
          {
            isFindCol = true;
            break;
          }
        }

        if (!isFindCol)
        {
          toIcNoMatchColumns.Add(cName);
          ret += string.Format("WARN:{0} {1} FOUND column {2},but NOT FOUND in IC.\r\n", IM.TerminalNumber, TableName, cName);
        }
      }

      for (int i = 0; i < ICCols.Length; i++)
      {
        string cName1 = ICCols[i]["ColumnName"].ToString();
        {
          bool isFindCol = false;
          for (int j = 0; j < ToICCols.Length; j++)
          {
            string cName = ToICCols[j]["ColumnName"].ToString();
            if (cName1.Equals(cName, StringComparison.CurrentCultureIgnoreCase))
            {
              isFindCol = true;
              break;
            }
          }

          if (!isFindCol)
          {
            ret += string.Format("WARN:{0} {1} NOT FOUND column {2}.\r\n", IM.TerminalNumber, TableName, cName1);
          }
        }
      }

      if (ret != string.Empty)
      {
        return warn + ret;
      }

      SqlServer s = new SqlServer();
      if (!s.IsConn(IM.ConnectionString))
      {
        ret += string.Format("Can not connect to {0}.\r\n", IM.TerminalNumber);
        return warn + ret;
      }

      // Looks up the table's identity column name. An empty result means the table has none, and
      // the WHERE clause then falls back to the key columns.
      string IdenkeyName = s.GetValue($"SELECT name FROM syscolumns where id=object_id(N'{SqlText(TableName)}') and COLUMNPROPERTY(id,name, 'IsIdentity')=1");

      List<string> icKey = new List<string>();
      string[] ks = key.Split(new char[]
                                {
                                  ',', ' ', ';'
                                }, StringSplitOptions.RemoveEmptyEntries);
      for (int i = 0; i < ks.Length; i++)
      {
        icKey.Add(ks[i].ToLower());
      }

      DataRow[] drs = ICDatas.Select();
      try
      {
        StringBuilder sbsql = new StringBuilder();

        for (int k = 0; k < drs.Length; k++)
        {
          int r = 0;
          StringBuilder upsql = new StringBuilder();
          upsql.AppendFormat("Update [{0}] SET ", SqlName(TableName));
          // The identity column is kept out of SET, because SQL Server rejects updates to identity
          // columns. It is still bound as a parameter so the WHERE clause can use it.
          if (ToICCols.Length > 1)
          {
            for (int i = 0; i < ToICCols.Length; i++)
            {
              string cname = ToICCols[i]["ColumnName"].ToString().ToLower();
              if (!IdenkeyName.Equals(cname, StringComparison.CurrentCultureIgnoreCase) && !toIcNoMatchColumns.Contains(cname))
              {
                upsql.AppendFormat("[{0}]=@{0},", cname);
              }
            }
          }
          else
          {
            for (int i = 0; i < ToICCols.Length; i++)
            {
              upsql.AppendFormat("[{0}]=@{0},", ToICCols[i]["ColumnName"]);
            }
          }

          upsql.Remove(upsql.Length - 1, 1);
          // When an identity column exists, it alone identifies the row, and the key list is
          // ignored.
          if (IdenkeyName.Length > 0)
          {
            upsql.AppendFormat("  Where [{0}]=@{0}", IdenkeyName);
          }
          else
          {
            upsql.AppendFormat("  Where [{0}]=@{0}", icKey[0]);
            for (int i = 1; i < icKey.Count; i++)
            {
              upsql.AppendFormat("  And [{0}]=@{0} ", icKey[i]);
            }
          }

          s.CmdText = upsql.ToString();
          for (int i = 0; i < ToICCols.Length; i++)
          {
            string name001 = ToICCols[i]["ColumnName"].ToString();
            if (!toIcNoMatchColumns.Contains(name001))
            {
              s.Param("@" + name001, drs[k][name001], GetDbStyle(ToICCols[i]["TypeName"].ToString()));
            }
          }

          // A negative count stops the whole copy. Zero affected rows leads to the INSERT instead.
          r = s.Execute();
          if (r < 0)
          {
            ret += string.Format("{0} {1} Error:{2}.\r\n", IM.TerminalNumber, TableName, s.Error);
            return warn + ret;
          }

          if (r < 1)
          {
            StringBuilder insql = new StringBuilder();
            insql.AppendFormat("Insert Into [{0}] (", SqlName(TableName));
            // The identity column is left out of the INSERT, so the destination server assigns a
            // new value. An explicit value would be rejected without IDENTITY_INSERT.
            for (int i = 0; i < ToICCols.Length; i++)
            {
              if (!IdenkeyName.Equals(ToICCols[i]["ColumnName"].ToString(), StringComparison.CurrentCultureIgnoreCase)
                    && !toIcNoMatchColumns.Contains(ToICCols[i]["ColumnName"].ToString()))
              {
                insql.AppendFormat("[{0}],", ToICCols[i]["ColumnName"]);
              }
            }

            insql.Remove(insql.Length - 1, 1);
            insql.AppendFormat(") Values (");
            for (int i = 0; i < ToICCols.Length; i++)
            {
              if (!IdenkeyName.Equals(ToICCols[i]["ColumnName"].ToString(), StringComparison.CurrentCultureIgnoreCase)
                    && !toIcNoMatchColumns.Contains(ToICCols[i]["ColumnName"].ToString()))
              {
                insql.AppendFormat("@{0},", ToICCols[i]["ColumnName"]);
              }
            }

            insql.Remove(insql.Length - 1, 1);
            insql.AppendFormat(")");
            s.CmdText = insql.ToString();
            for (int i = 0; i < ToICCols.Length; i++)
            {
              if (!IdenkeyName.Equals(ToICCols[i]["ColumnName"].ToString(), StringComparison.CurrentCultureIgnoreCase)
                    && !toIcNoMatchColumns.Contains(ToICCols[i]["ColumnName"].ToString()))
              {
                s.Param("@" + ToICCols[i]["ColumnName"], drs[k][ToICCols[i]["ColumnName"].ToString()], GetDbStyle(ToICCols[i]["TypeName"].ToString()));
              }
            }

            r = s.Execute();
            // An insert failure is recorded, and the remaining rows are still processed.
            if (r < 0)
            {
              ret += string.Format("{0} {1} Error:{2}.\r\n", IM.TerminalNumber, TableName, s.Error);
            }
          }
        }
      }
      catch (Exception e)
      {
        ret += string.Format("{0} {1} synchronization fail.....Error:{2}\r\n", IM.TerminalNumber, TableName, e.Message);
      }

      return warn + ret;
    }

    /// <summary>
    /// Maps a SQL type name to the SqlServer.DbType member with the same name, ignoring case; for
    /// example, "nvarchar" gives NVarchar. A name with no matching member falls back to Varchar.
    /// </summary>
    private static SqlServer.DbType GetDbStyle(string DbStyleName)
    {
      string[] styles = Enum.GetNames(typeof(SqlServer.DbType));
      foreach (string i in styles)
      {
        if (i.Equals(DbStyleName, StringComparison.CurrentCultureIgnoreCase))
        {
          return (SqlServer.DbType)Enum.Parse(typeof(SqlServer.DbType), i);
        }
      }

      return SqlServer.DbType.Varchar;
    }

    /// <summary>
    /// Upsert into SynchronizationPK: the table's key column text is updated. When no row is
    /// affected, a new row is inserted with SortOrder 1. The parameters are added again before the
    /// insert.
    /// </summary>
    public static void SavePK(string TableName, string Value)
    {
      SqlServer s = new SqlServer();
      SqlConnection conn = ConnectionPool.Get();
      if (conn != null)
      {
        s.Connection = conn;
        s.CmdText = "Update [dbo].[SynchronizationPK] Set [ColumnName]=@ColumnName Where [TableName]=@TableName";
        s.Param("@ColumnName", Value, SqlServer.DbType.NVarchar, 100);
        s.Param("@TableName", TableName, SqlServer.DbType.NVarchar, 100);
        // Any count below 1 leads to the insert, including a negative result from a failed update.
        if (s.Execute() < 1)
        {
          s.CmdText = "Insert Into [dbo].[SynchronizationPK] ([TableName],[ColumnName],[SortOrder])Values(@TableName,@ColumnName,@SortOrder)";
          s.Param("@TableName", TableName, SqlServer.DbType.NVarchar, 100);
          s.Param("@ColumnName", Value, SqlServer.DbType.NVarchar, 100);
          s.Param("@SortOrder", 1);
          s.Execute();
        }

        ConnectionPool.Close(conn);
      }
    }

    /// <summary>
    /// Same update-then-insert pattern for SortOrder. A newly inserted row gets an empty
    /// ColumnName.
    /// </summary>
    public static void SaveSort(string TableName, int Value)
    {
      SqlServer s = new SqlServer();
      SqlConnection conn = ConnectionPool.Get();
      if (conn != null)
      {
        s.Connection = conn;
        s.CmdText = "Update [dbo].[SynchronizationPK] Set [SortOrder]=@SortOrder Where [TableName]=@TableName";
        s.Param("@SortOrder", Value);
        s.Param("@TableName", TableName, SqlServer.DbType.NVarchar, 100);
        if (s.Execute() < 1)
        {
          s.CmdText = "Insert Into [dbo].[SynchronizationPK] ([TableName],[ColumnName],[SortOrder])Values(@TableName,@ColumnName,@SortOrder)";
          s.Param("@TableName", TableName, SqlServer.DbType.NVarchar, 100);
          s.Param("@ColumnName", "", SqlServer.DbType.NVarchar, 100);
          s.Param("@SortOrder", Value);
          s.Execute();
        }

        ConnectionPool.Close(conn);
      }
    }

    public static void SaveIsSync(string TableName, string ColumnName, bool Value)
    {
      SqlServer s = new SqlServer();
      SqlConnection conn = ConnectionPool.Get();
      if (conn != null)
      {
        s.Connection = conn;
        s.CmdText = $"Update [dbo].[SynchronizationPK] Set [{SqlName(ColumnName)}]=@IsSync Where [TableName]=@TableName";
        s.Param("@IsSync", Value);
        s.Param("@TableName", TableName, SqlServer.DbType.NVarchar, 100);
        if (s.Execute() < 1)
        {
          s.CmdText = $"Insert Into [dbo].[SynchronizationPK] ([TableName],[ColumnName],[{SqlName(ColumnName)}])Values(@TableName,@ColumnName,@IsSync)";
          s.Param("@TableName", TableName, SqlServer.DbType.NVarchar, 100);
          s.Param("@ColumnName", "", SqlServer.DbType.NVarchar, 100);
          s.Param("@IsSync", Value);
          s.Execute();
        }

        ConnectionPool.Close(conn);
      }
    }

    /// <summary>
    /// Reads the TerminalRemote table from the terminal's pooled connection.
    /// </summary>
    public static DataTable GetAllICTerminals(string TerminalNumber)
    {
      SqlServer sqlserver = new SqlServer();
      SqlConnection conn;
      conn = ConnectionPool.Get(TerminalNumber, "SalesTaxDetail.Insert");

      if (conn == null)
      {
        return new DataTable();
      }

      sqlserver.Connection = conn;
      DataTable dt = sqlserver.GetTable("Select * from dbo.TerminalRemote");
      return dt;
    }

    /// <summary>
    /// Doubles every ']' so the name stays inside the surrounding brackets; for example, "a]b"
    /// becomes "a]]b". Null passes through as null.
    /// </summary>
    private static string SqlName(string name)
    {
      return name == null ? null : name.Replace("]", "]]");
    }

    /// <summary>
    /// Doubles every single quote so the text stays inside a quoted literal; for example, "it's"
    /// becomes "it''s". Null passes through as null.
    /// </summary>
    private static string SqlText(string text)
    {
      return text == null ? null : text.Replace("'", "''");
    }
  }
}
