/*
 * Reads and writes per-order tax rows in the SalesTaxDetail table, and records refund tax rows in
 * SalesTaxDetailByRefund. Insert keeps one row per order and tax and adds new amounts to it.
 * Delete and its order-based wrappers only flag rows as deleted, while RealDeleteBySalesOrderID
 * removes them. The readers join Tax to add each tax's name and skip flagged rows. Every method
 * takes a connection from ConnectionPool, either the default one or one chosen by a terminal or
 * server string, and does nothing or returns false or an empty list when none comes back.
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
    public class SalesTaxDetailDAL
    {
        private string spName = String.Empty;
        private SqlParameter[] storedParams = null;

        /// <summary>
        /// GetBySalesOrder(string) clears and refills this buffer on every call and returns it. A
        /// list returned earlier by that overload on the same instance therefore changes when the
        /// overload is called again.
        /// </summary>
        private List<SalesTaxDetailInfo> salesTaxDetailList = new List<SalesTaxDetailInfo>();

        #region Insert, Update, Delete

        /// <summary>
        /// Keeps one row per SalesOrderID and TaxID. The first call for a pair inserts a row with a
        /// new GUID key; later calls add their TaxAmount to the stored one and overwrite
        /// TransactionDate. Returns true when the statement that ran affected at least one row, and
        /// false when no connection is returned.
        /// </summary>
        public bool Insert(SalesTaxDetailInfo stdi,String TerminalNumber)
        {
            bool flag = false;
            SqlServer db = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesTaxDetail.Insert");
            if (conn != null)
            {
                db.Connection = conn;

                // This lookup only tests whether a row for this order and tax exists; its result
                // chooses between the insert and the update below.
                db.CmdText = "Select  SalesOrderID from [SalesTaxDetail] where SalesOrderID=@SalesOrderID and TaxID=@TaxID";

                db.Param("SalesOrderID", stdi.SalesOrderID, 50);
                db.Param("TaxID", stdi.TaxID);

                // Any result other than this same order ID, such as no row found, takes the insert
                // path.
                if (!Equals(db.GetValue(), stdi.SalesOrderID))
                {
                    db.CmdText = "Insert into [SalesTaxDetail] ([SalesTaxDetailID],[SalesOrderID],[TaxID],[TaxAmount],[TransactionDate]) Values (@SalesTaxDetailID,@SalesOrderID,@TaxID,@TaxAmount,@TransactionDate)";

                    db.Param("SalesTaxDetailID", System.Guid.NewGuid());
                    db.Param("SalesOrderID", stdi.SalesOrderID, 50);
                    db.Param("TaxID", stdi.TaxID);
                    db.Param("TaxAmount", stdi.TaxAmount);
                    db.Param("TransactionDate", stdi.TransactionDate);

                    flag = db.Execute() > 0;
                }
                else
                {
                    // Adds rather than replaces, so amounts accumulate: with 5.00 stored and a
                    // TaxAmount of 1.50 passed in, the row ends at 6.50.
                    db.CmdText = "Update [SalesTaxDetail] set [TaxAmount]=[TaxAmount]+@TaxAmount,[TransactionDate]=@TransactionDate where SalesOrderID=@SalesOrderID and TaxID=@TaxID";

                    db.Param("SalesOrderID", stdi.SalesOrderID, 50);
                    db.Param("TaxID", stdi.TaxID);
                    db.Param("TaxAmount", stdi.TaxAmount);
                    db.Param("TransactionDate", stdi.TransactionDate);

                    flag = db.Execute() > 0;
                }
                db.Dispose();
            }
            return flag;
        }
        /// <summary>
        /// Records a refund tax line together with the UserID. Unlike Insert there is no existence
        /// check, so every call adds a new row with its own GUID, even for an order and tax already
        /// recorded. FlagBeDeleted starts as false.
        /// </summary>
        public bool InsertRefund(SalesTaxDetailInfo stdi, String TerminalNumber,int UserID)
        {
            bool flag = false;
            SqlServer db = new SqlServer();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesTaxDetail.InsertRefund");
            if (conn != null)
            {
                db.Connection = conn;


                    db.CmdText = "Insert into [SalesTaxDetailByRefund] ([SalesTaxDetailByRefundID],[UserID],[SalesOrderID],[TaxID],[TaxAmount],[TransactionDate],[FlagBeDeleted]) Values (@SalesTaxDetailByRefundID,@UserID,@SalesOrderID,@TaxID,@TaxAmount,@TransactionDate,@FlagBeDeleted)";

                    db.Param("SalesTaxDetailByRefundID", System.Guid.NewGuid());
                    db.Param("UserID", UserID);
                    db.Param("SalesOrderID", stdi.SalesOrderID, 50);
                    db.Param("TaxID", stdi.TaxID);
                    db.Param("TaxAmount", stdi.TaxAmount);
                    db.Param("TransactionDate", stdi.TransactionDate);
                    db.Param("FlagBeDeleted", false);


                    flag = db.Execute() > 0;

                db.Dispose();
            }
            return flag;
        }
        #endregion

        /// <summary>
        /// Soft delete that sets FlagBeDeleted to '1' on the rows matched by condition, which is
        /// raw SQL placed after WHERE as given. This method closes the connection it is handed, so
        /// callers must not use sqlConn afterwards. When sqlConn is null, nothing runs.
        /// </summary>
        public static void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("UPDATE [SalesTaxDetail]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);

            // With a null or empty condition no WHERE clause is written, and every row in the
            // table is flagged.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);

            string spName = myStringBuilder.ToString();
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, spName);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        public void DeleteByOrder(string salesOrderId, SqlConnection sqlConn)
        {
            // Single quotes are doubled so the ID stays inside the string literal: an ID of A'1
            // yields [SalesOrderID] = 'A''1'. A null ID formats as an empty string, giving
            // [SalesOrderID] = ''.
            string cnd = string.Format("[SalesOrderID] = '{0}'", salesOrderId?.Replace("'", "''"));
            Delete(cnd, sqlConn);
        }
        /// <summary>
        /// 根据订单的订单ID删除税项
        /// </summary>
        /// <param name="SalesOrderID"></param>
        public static void RealDeleteBySalesOrderID(string SalesOrderID,String TerminalNumber)
        {
            // Removes the order's rows outright, flagged or not, unlike the soft Delete. The
            // connection is fetched for TerminalNumber and closed here.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("Delete from [SalesTaxDetail] WHERE [SalesOrderID]='{0}' {1}", SalesOrderID?.Replace("'", "''"), Environment.NewLine);
            string spName = myStringBuilder.ToString();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber,"SalesTaxDetailDAL.RealDeleteBySalesOrderID");
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, spName);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        /// <summary>
        /// Uses the pool's default connection, which Delete closes after the update.
        /// </summary>
        public void DeleteByOrder(string salesOrderId)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            DeleteByOrder(salesOrderId, sqlConn);
        }
        public void DeleteByTaxItem(int taxItemId)
        {
            // The integer is written inside quotes, so TaxID 7 yields [TaxID] = '7', and SQL
            // Server converts the literal to the column's type.
            string cnd = string.Format("[TaxID] = '{0}'", taxItemId);
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            Delete(cnd, sqlConn);
        }

        /// <summary>
        /// Returns the order's non-deleted tax rows, with TaxName taken from Tax; rows whose TaxID
        /// has no Tax row are dropped by the join. On an error it logs and returns the rows read
        /// before the failure.
        /// </summary>
        public List<SalesTaxDetailInfo> GetBySalesOrder(string salesOrderId)
        {
            string sql = string.Format(
                "SELECT " +
                "a.[SalesTaxDetailID]," +
                "a.[SalesOrderID]," +
                "a.[TaxID]," +
                "a.[TaxAmount]," +
                "a.[TransactionDate], " +
                "b.[TaxName] "+
                "FROM [dbo].[SalesTaxDetail] a,[dbo].[Tax] b " +
                "WHERE " +
                "a.[FlagBeDeleted] = '0' And a.[TaxID]=b.[TaxID] AND " +
                "a.[SalesOrderID] = '{0}'"
                , salesOrderId?.Replace("'", "''"));
            // Clearing first means a call with no connection returns an empty list rather than the
            // previous order's rows.
            salesTaxDetailList.Clear();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        salesTaxDetailList.Add(new SalesTaxDetailInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return salesTaxDetailList;
        }
       /// <summary>
       /// Runs the same query as the one-argument overload, but on a connection fetched for
       /// TerminalNumber and into a new list per call, so earlier results are untouched.
       /// </summary>
       public   List<SalesTaxDetailInfo> GetBySalesOrder(string salesOrderId,string TerminalNumber)
        {
            string sql = string.Format(
                "SELECT " +
                "a.[SalesTaxDetailID]," +
                "a.[SalesOrderID]," +
                "a.[TaxID]," +
                "a.[TaxAmount]," +
                "a.[TransactionDate], " +
                "b.[TaxName] "+
                "FROM [dbo].[SalesTaxDetail] a,[dbo].[Tax] b " +
                "WHERE " +
                "a.[FlagBeDeleted] = '0' And a.[TaxID]=b.[TaxID] AND " +
                "a.[SalesOrderID] = '{0}'"
                , salesOrderId?.Replace("'", "''"));
            List<SalesTaxDetailInfo> list = new List<SalesTaxDetailInfo>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesTaxDetailDAL.GetBySalesOrder");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        list.Add(new SalesTaxDetailInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return list;
        }

        /// <summary>
        /// Same query and fresh list as the terminal overload, but the connection comes from
        /// GetForBackGround.
        /// </summary>
        public List<SalesTaxDetailInfo> GetBySalesOrderByBack(string salesOrderId, string TerminalNumber)
        {
            string sql = string.Format(
                "SELECT " +
                "a.[SalesTaxDetailID]," +
                "a.[SalesOrderID]," +
                "a.[TaxID]," +
                "a.[TaxAmount]," +
                "a.[TransactionDate], " +
                "b.[TaxName] " +
                "FROM [dbo].[SalesTaxDetail] a,[dbo].[Tax] b " +
                "WHERE " +
                "a.[FlagBeDeleted] = '0' And a.[TaxID]=b.[TaxID] AND " +
                "a.[SalesOrderID] = '{0}'"
                , salesOrderId?.Replace("'", "''"));
            List<SalesTaxDetailInfo> list = new List<SalesTaxDetailInfo>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "SalesTaxDetailDAL.GetBySalesOrder");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        list.Add(new SalesTaxDetailInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return list;
        }
        /// <summary>
        /// Soft-deletes the order's rows through Delete, exactly as DeleteByOrder(string, string)
        /// does; only the tag handed to the pool differs.
        /// </summary>
        public void UpdateByOrderID(string salesOrderId,string Server)
        {
            string cnd = string.Format("[SalesOrderID] = '{0}'", salesOrderId?.Replace("'", "''"));

            Delete(cnd, ConnectionPool.ConnectionPool.Get(Server,"SalesTaxDetailDAL.UpdateByOrderID")); 
        }

        public void DeleteByOrder(string salesOrderId,string Server)
        {
            string cnd = string.Format("[SalesOrderID] = '{0}'", salesOrderId?.Replace("'", "''"));
            Delete(cnd,ConnectionPool.ConnectionPool.Get(Server,"SalesTaxDetailDAL.DeleteByOrder"));
        }
    }
}
