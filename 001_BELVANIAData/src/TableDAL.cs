/*
 * Reads and maintains dining tables in the [Table] table and the default dishes linked to them in
 * TableDefaultProduct. The readers share getFields for their column list and always keep only rows
 * whose FlagBeDeleted is '0', with any caller condition ANDed on as raw SQL. The small wrappers at
 * the end build those conditions from IDs, names and cost centres. Update and Delete also clear
 * FlagSyncToServer. Each method takes a pool connection and closes it when done. With no
 * connection or a failed read, it returns an empty result, null or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BELVANIA;

namespace BELVANIA.Data
{
    [Serializable]
    public class TableDAL
    {
        /// <summary>
        /// Holds the result of the last GetTableInfo or GetTableInfoByBack call; each of those
        /// calls resets it to null first.
        /// </summary>
        private TableInfo tableInfo = null;
        /// <summary>
        /// Each GetTableInfos overload reassigns this to a new list, so lists returned earlier stay
        /// unchanged.
        /// </summary>
        private List<TableInfo> tableInfos = new List<TableInfo>();

        /// <summary>
        /// Appends the column list shared by the table readers, one column per line. The last
        /// column has no trailing comma, so the FROM clause that callers append next closes the
        /// select list; adding a column means moving that comma.
        /// </summary>
        void getFields(StringBuilder myStringBuilder)
        {
            myStringBuilder.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[TableName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[CostCentreID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[MinCharge],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FloorPlan],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[NumberOfPeopleMin],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[NumberOfPeopleMax],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductListPrinterID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagEnabled]{0}", Environment.NewLine);
        }


        /// <summary>
        /// Returns all non-deleted tables matching condition, sorted by FloorPlan and then TableID.
        /// For the condition [CostCentreID] = '3', the text ends in WHERE [FlagBeDeleted] = '0' AND
        /// [CostCentreID] = '3' Order By FloorPlan,TableID. A read error is logged, and the rows
        /// read so far are returned.
        /// </summary>
        public List<TableInfo> GetTableInfos(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            getFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[Table]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // The leading space is needed because the WHERE line above ends without a line break.
            myStringBuilder.AppendFormat(" Order By FloorPlan,TableID");

            string spName = myStringBuilder.ToString();
            tableInfos = new List<TableInfo>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, spName);
                    while (dr.Read())
                    {
                        tableInfos.Add(new TableInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return tableInfos;

        }


        /// <summary>
        /// Works like GetTableInfos(string) but caps the result at count rows and has no ORDER BY,
        /// so SQL Server does not promise which matching rows are chosen. A count of 0 returns no
        /// rows. A negative count makes the query fail, which is logged and yields an empty list.
        /// </summary>
        public List<TableInfo> GetTableInfos(string condition,int count)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT TOP {0}{1}",count, Environment.NewLine);
            getFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[Table]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string spName = myStringBuilder.ToString();
            tableInfos = new List<TableInfo>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, spName);
                    while (dr.Read())
                    {
                        tableInfos.Add(new TableInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return tableInfos;

        }

        /// <summary>
        /// 检查桌台是否客单设置了默认菜式
        /// </summary>
        /// <param name="TableID"></param>
        /// <returns></returns>
        public int CheckHasDefaultProduct(int TableID)
        {
            // Counts the table's default-product links whose product is not flagged deleted in
            // Product; links to deleted or missing products are not counted. Returns 0 when there
            // is no connection, the scalar is empty or the query fails.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT Count(*){0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[TableDefaultProduct]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE [TableID] = '{0}'  and ProductID in(select ProductID from dbo.Product where FlagBeDeleted='0') {1}", TableID, Environment.NewLine);

            string spName = myStringBuilder.ToString();
            int count = 0;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    Object recount = SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, spName);
                    // A null or empty scalar leaves count at its starting 0 instead of reaching
                    // Convert.
                    if (recount != null && recount.ToString().Length > 0)
                    {
                        count = Convert.ToInt32(recount);
                    }



                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);

            }
            return count;
        }


        /// <summary>
        /// 获取桌台设置的默认菜式
        /// </summary>
        /// <param name="TableID"></param>
        /// <returns></returns>
        public DataTable GetDefaultProduct(int TableID)
        {
            // Returns every TableDefaultProduct column plus ProductName. The inner join leaves out
            // links to products that are missing or flagged deleted.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT t.*,p.ProductName {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[TableDefaultProduct] t {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("Inner join  [dbo].[Product] p on t.ProductID=p.ProductID {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE [TableID] = '{0}' and p.FlagBeDeleted='0' {1}", TableID, Environment.NewLine);

            string spName = myStringBuilder.ToString();
            // Stays an empty DataTable with no columns when there is no connection, the query
            // fails or no table comes back, so callers always receive an object rather than null.
            DataTable dt = new DataTable();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    DataSet ds = SqlHelper.ExecuteDataset(sqlConn, CommandType.Text, spName);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                    }



                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);

            }
            return dt;
        }



        /// <summary>
        /// Returns the first non-deleted table matching condition, or null when none matches, there
        /// is no connection or the read fails. With no ORDER BY, SQL Server decides which row comes
        /// first when several match.
        /// </summary>
        public TableInfo GetTableInfo(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
            getFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[Table]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string spName = myStringBuilder.ToString();
            tableInfo = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, spName);
                    if (dr.Read())
                    {
                        tableInfo = new TableInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);

            }
            return tableInfo;

        }

        /// <summary>
        /// Same lookup as GetTableInfo, but on the GetForBackGround connection. It selects without
        /// TOP 1 yet reads only the first row before closing the reader.
        /// </summary>
        public TableInfo GetTableInfoByBack(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            getFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[Table]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string spName = myStringBuilder.ToString();
            tableInfo = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.GetForBackGround();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, spName);
                    if (dr.Read())
                    {
                        tableInfo = new TableInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);

            }
            return tableInfo;

        }

        /// <summary>
        /// Returns true when at least one non-deleted row matches condition; only the presence of a
        /// row is tested, and the selected constant is never read. Returns false when there is no
        /// connection or the query fails.
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[Table]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string spName = myStringBuilder.ToString();
            bool bo = false;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, spName);
                    if (dr.Read())
                    {
                        bo = true;
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);

            }
            return bo;
        }

        /// <summary>
        /// Overwrites the name, minimum charge, people limits, printer and cost centre of the row
        /// with tableInfo.Id. FloorPlan, FlagEnabled and FlagBeDeleted are left as they are.
        /// Exceptions from the command are not caught here and reach the caller.
        /// </summary>
        public void Update(TableInfo tableInfo)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("UPDATE [dbo].[Table] SET{0}", Environment.NewLine);
            // Doubling single quotes keeps the name inside the N'' literal, so O'Neil is written
            // as N'O''Neil'.
            myStringBuilder.AppendFormat("\t\t[TableName] = N'{0}',{1}", tableInfo.Name?.Replace("'", "''"), Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[MinCharge] = N'{0}',{1}", tableInfo.MinCharge, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[NumberOfPeopleMin] = '{0}',{1}", tableInfo.NumberOfPeopleMin, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[NumberOfPeopleMax] = '{0}',{1}", tableInfo.NumberOfPeopleMax, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductListPrinterID] = N'{0}',{1}", tableInfo.ProductListPrinterID, Environment.NewLine);
            // A C# false formats as False, which SQL Server converts to bit 0, so every update
            // clears FlagSyncToServer.
            myStringBuilder.AppendFormat("\t\t[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine); 
            myStringBuilder.AppendFormat("\t\t[CostCentreID] = '{0}'{1}", tableInfo.CostCentreID, Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[TableID] = '{0}'{1}", tableInfo.Id, Environment.NewLine);

            string spName = myStringBuilder.ToString();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, spName);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

        }

        /// <summary>
        /// Adds a new enabled table and returns the same tableInfo with Id set to the generated
        /// TableID, or null when no connection is available. FloorPlan is not part of the insert.
        /// Exceptions from the command reach the caller.
        /// </summary>
        public TableInfo Insert(TableInfo tableInfo)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("INSERT INTO [dbo].[Table] ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[TableName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[MinCharge],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductListPrinterID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[NumberOfPeopleMin],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[NumberOfPeopleMax],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagEnabled],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[CostCentreID]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", tableInfo.Name?.Replace("'", "''"), Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t'{0}',{1}", tableInfo.MinCharge, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t'{0}',{1}", tableInfo.ProductListPrinterID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t'{0}',{1}", tableInfo.NumberOfPeopleMin, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t'{0}',{1}", tableInfo.NumberOfPeopleMax, Environment.NewLine);
            // A C# true formats as True, which SQL Server converts to bit 1, so new tables start
            // enabled.
            myStringBuilder.AppendFormat("\t\t'{0}',{1}", true, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t'{0}'{1}", tableInfo.CostCentreID, Environment.NewLine);
            myStringBuilder.AppendFormat("){0}", Environment.NewLine);

            // Runs in the same batch as the INSERT, so SCOPE_IDENTITY returns the identity that
            // insert just generated. The cast lets the scalar be unboxed as int below.
            myStringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string spName = myStringBuilder.ToString();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                int tableId = (int)SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, spName);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                tableInfo.Id = tableId;
                return tableInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// Soft delete that flags matching rows as deleted and clears FlagSyncToServer. condition
        /// is raw SQL placed after WHERE; a null or empty one leaves out WHERE and flags every row.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("UPDATE [Table]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);

            myStringBuilder.AppendFormat("\t\t[FlagSyncToServer]='{0}'{1} ",false,Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);

            string spName = myStringBuilder.ToString();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, spName);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        /// <summary>
        /// Cost centre 3 gives [CostCentreID] = '3', and the result keeps the FloorPlan, TableID
        /// order of GetTableInfos.
        /// </summary>
        public List<TableInfo> GetTablesByCostCentre(int costCentreId)
        {
            string cnd = string.Format("[CostCentreID] = '{0}'", costCentreId);
            return GetTableInfos(cnd);
        }

        public TableInfo GetTableByName(string TableName)
        {
            // The N prefix keeps Unicode names intact, and quotes are doubled as in Update.
            string cnd = string.Format("[TableName] = N'{0}'", TableName?.Replace("'", "''"));
            return GetTableInfo(cnd);
        }

        public TableInfo GetTable(int tableId)
        {
            // Goes through GetTableInfo, so a deleted table comes back as null, just like a
            // missing one.
            string cnd = string.Format("[TableID] = '{0}'", tableId);
            return GetTableInfo(cnd);
        }

        public TableInfo GetTableByBack(int tableId)
        {
            string cnd = string.Format("[TableID] = '{0}'", tableId);
            return GetTableInfoByBack(cnd);
        }

        /// <summary>
        /// A null condition leaves only the FlagBeDeleted filter, so every non-deleted table is
        /// returned.
        /// </summary>
        public List<TableInfo> GetAllTables()
        {
            return GetTableInfos(null);
        }

        public List<TableInfo> GetAllTables(string cnd)
        {
            return GetTableInfos(cnd);
        }
    }
}
