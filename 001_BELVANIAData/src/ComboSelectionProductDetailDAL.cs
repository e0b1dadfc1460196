/*
 * Reads and writes rows of [dbo].[ComboSelectionProductDetail]. Each method builds SQL text in a
 * StringBuilder, takes a connection from ConnectionPool, runs the text through SqlHelper and hands
 * the connection back with ConnectionPool.Close. The query methods keep only rows whose
 * [FlagBeDeleted] is '0'; any failure is passed to Cache.WriteLog and the method returns an empty
 * list, null or false instead, while the write methods let exceptions reach the caller. Delete
 * only flags rows, but DeleteLayout removes rows from [ComboSelectionProductDetailLeyout]. Most
 * methods take a caller-written SQL predicate and paste it into the WHERE clause as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BELVANIA.ConnectionPool;
namespace BELVANIA.Data
{
    using ConnectionPool = BELVANIA.ConnectionPool.ConnectionPool;

    [Serializable]
    public class ComboSelectionProductDetailDAL
    {
        /// <summary>
        /// Holds the result of the latest GetComboSelectionProductDetailInfo call on this instance;
        /// each call first sets it to null, so a miss or a failure never returns an older row.
        /// </summary>
        ComboSelectionProductDetailInfo comboSelectionProductDetailInfo = null;
        /// <summary>
        /// Holds the list built by the latest list query on this instance; each call puts a new
        /// list here, so a list returned earlier is not changed by later calls.
        /// </summary>
        List<ComboSelectionProductDetailInfo> comboSelectionProductDetailInfos = new List<ComboSelectionProductDetailInfo>();

        /// <summary>
        /// Returns every row that is not deleted and matches the given predicate, one
        /// ComboSelectionProductDetailInfo per row in the order the server returns them. If no
        /// connection is available, or the query fails, the result is an empty list rather than
        /// null.
        /// </summary>
        public List<ComboSelectionProductDetailInfo> GetComboSelectionProductDetailInfos(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ItemSequenceNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionProductDetailID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ComboSelectionProductDetail]{0}", Environment.NewLine);
            // The condition is raw SQL text joined with AND, so it must be a complete predicate
            // such as "[ProductID] = '5'". A null or empty condition leaves only the deleted-row
            // filter.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = myStringBuilder.ToString();
            // A new list is put in the field before querying, so rows from an earlier call can
            // never mix with this result.
            comboSelectionProductDetailInfos = new List<ComboSelectionProductDetailInfo>();
            // When the pool returns null, the whole block is skipped and the empty list is
            // returned unchanged.
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    while (reader.Read())
                    {
                        // Each row is mapped by the ComboSelectionProductDetailInfo constructor,
                        // which reads the current record of the reader.
                        comboSelectionProductDetailInfos.Add(new ComboSelectionProductDetailInfo(reader));
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    // The exception is logged together with the full SQL text and then swallowed.
                    // Rows read before the failure stay in the list, so callers may get a partial
                    // result.
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                    //出错记录
                }


                // This call sits outside the try, so the connection is returned to the pool after
                // both the success path and the caught-error path.
                ConnectionPool.Close(conn);
            }

            return comboSelectionProductDetailInfos;
        }
        /// <summary>
        /// Works like the single-argument overload but caps the number of rows. No ORDER BY is
        /// added, so the server decides which rows make up the cap.
        /// </summary>
        public List<ComboSelectionProductDetailInfo> GetComboSelectionProductDetailInfos(string condition, int count)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            // With count 3 the text starts "SELECT TOP 3" followed by a newline. A count of 0
            // yields no rows. A negative count makes SQL Server reject the query, and that error
            // is logged and an empty list returned.
            myStringBuilder.AppendFormat("SELECT TOP {0}{1}",count, Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ItemSequenceNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionProductDetailID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ComboSelectionProductDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = myStringBuilder.ToString();
            comboSelectionProductDetailInfos = new List<ComboSelectionProductDetailInfo>();
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    while (reader.Read())
                    {
                        comboSelectionProductDetailInfos.Add(new ComboSelectionProductDetailInfo(reader));
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                    //出错记录
                }


                ConnectionPool.Close(conn);
            }

            return comboSelectionProductDetailInfos;
        }


        /// <summary>
        /// Returns the first matching row that is not deleted, or null when nothing matches, no
        /// connection is available or the query fails.
        /// </summary>
        public ComboSelectionProductDetailInfo GetComboSelectionProductDetailInfo(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ItemSequenceNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionProductDetailID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ComboSelectionProductDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = myStringBuilder.ToString();
            comboSelectionProductDetailInfo = null;
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    // Only the first record is read. With no ORDER BY, when several rows match,
                    // which one comes first is up to the server.
                    if (reader.Read())
                    {
                        comboSelectionProductDetailInfo = new ComboSelectionProductDetailInfo(reader);
                    }
                    reader.Close();

                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                    //出错记录
                }


                ConnectionPool.Close(conn);
            }

            return comboSelectionProductDetailInfo;
        }

        /// <summary>
        /// Returns true when at least one row matches the condition. Unlike the readers above, it
        /// adds no [FlagBeDeleted] filter, so rows that were flagged as deleted also count.
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ComboSelectionProductDetail]{0}", Environment.NewLine);
            // With a null or empty condition there is no WHERE clause, so the result is true
            // whenever the table holds any row at all.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);

            string sql = myStringBuilder.ToString();

            bool isExist = false;
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                    //出错记录
                }


                ConnectionPool.Close(conn);
            }

            return isExist;
        }
        /// <summary>
        /// Runs the same check as IsExist, but gets its connection from the pool overload with
        /// ConnectionPool.ConsoleTerminalNumner and a label instead of the parameterless Get.
        /// </summary>
        public bool IsExistInIC(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ComboSelectionProductDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);

            string sql = myStringBuilder.ToString();

            bool isExist = false;
            SqlConnection conn = ConnectionPool.Get(ConnectionPool.ConsoleTerminalNumner, "ComboSelectionProductDetail.IsExistInIC");

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                    //出错记录
                }


                ConnectionPool.Close(conn);
            }

            return isExist;
        }

        /// <summary>
        /// Calls the stored procedure [dbo].[spGet_ComboSelectionProductDetailLeyout] and returns
        /// its first result table. If there is no connection, no result set or an error, it returns
        /// a new empty DataTable, never null.
        /// </summary>
        public DataTable GetLeyout(int ProductID, int CategoryID)
        {
            DataTable dt = new DataTable();

            string sql = "[dbo].[spGet_ComboSelectionProductDetailLeyout]";

            SqlConnection conn = ConnectionPool.Get(ConnectionPool.ConsoleTerminalNumner, "GetLeyout");

            if (conn != null)
            {
                try
                {
                    // The ProductID argument is sent as @ComboProductID, not @ProductID, so the
                    // procedure receives it under that name.
                    SqlParameter[] parameters = {
												new SqlParameter("@ComboProductID", ProductID),
                                                	new SqlParameter("@CategoryID", CategoryID)
											};
                    DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, sql, parameters);

                    // Only the first table of the DataSet is used; any further result sets the
                    // procedure returns are ignored.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:"+sql, ex.Message);
                    //出错记录
                }


                ConnectionPool.Close(conn);
            }
            return dt;
        }

        /// <summary>
        /// Overwrites the non-key columns of the row or rows matching the object's ComboSelectionID
        /// and ProductID pair. The row is not located by ComboSelectionProductDetailID, so every
        /// row sharing that pair is changed.
        /// </summary>
        public void Update(ComboSelectionProductDetailInfo comboSelectionProductDetailInfo)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("UPDATE [dbo].[ComboSelectionProductDetail] SET{0}", Environment.NewLine);
            // ComboSelectionID and ProductID are written back with the same values used in the
            // WHERE clause, so these two assignments leave them as they were.
            myStringBuilder.AppendFormat("		[ComboSelectionID] = N'{0}',{1}", comboSelectionProductDetailInfo.ComboSelectionID, Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductID] = N'{0}',{1}", comboSelectionProductDetailInfo.ProductID, Environment.NewLine);
            myStringBuilder.AppendFormat("		[ItemSequenceNumber] = N'{0}',{1}", comboSelectionProductDetailInfo.ItemSequenceNumber, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsCategoryID] = '{0}',{1}", comboSelectionProductDetailInfo.FlagIsCategoryID, Environment.NewLine);

            // Formatting the bool false yields the text 'False', which SQL Server turns into 0 for
            // a bit column. Every update therefore clears the sync flag.
            myStringBuilder.AppendFormat("		[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted] = '{0}'{1}", comboSelectionProductDetailInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionID] = '{0}'{1}", comboSelectionProductDetailInfo.ComboSelectionID, Environment.NewLine);
            myStringBuilder.AppendFormat("AND	[ProductID] = '{0}'{1}", comboSelectionProductDetailInfo.ProductID, Environment.NewLine);
           

            string sql = myStringBuilder.ToString();

            SqlConnection conn = ConnectionPool.Get();

            // There is no try block here, so a failing statement throws to the caller and the
            // Close call after it is not reached.
            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// Inserts a new row and lets the table supply the identity. The new
        /// ComboSelectionProductDetailID is written into the same object that was passed in, and
        /// that object is returned; the result is null when no connection is available.
        /// </summary>
        public ComboSelectionProductDetailInfo Insert(ComboSelectionProductDetailInfo comboSelectionProductDetailInfo)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("INSERT INTO [dbo].[ComboSelectionProductDetail] ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ComboSelectionID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ItemSequenceNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", comboSelectionProductDetailInfo.ComboSelectionID, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", comboSelectionProductDetailInfo.ProductID, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", comboSelectionProductDetailInfo.ItemSequenceNumber, Environment.NewLine);
            myStringBuilder.AppendFormat("		'{0}', {1}", comboSelectionProductDetailInfo.FlagIsCategoryID, Environment.NewLine);
            myStringBuilder.AppendFormat("		'{0}' {1}", comboSelectionProductDetailInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("){0}", Environment.NewLine);
            // The Environment.NewLine argument has no placeholder, so nothing is appended after
            // the SELECT. SCOPE_IDENTITY returns the identity produced by this batch's INSERT.
            myStringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string sql = myStringBuilder.ToString();
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                // ExecuteScalar returns the first column of the first row of the last result, here
                // the cast identity, which is unboxed to int.
                int comboSelectionProductDetailId = (int)SqlHelper.ExecuteScalar(conn, CommandType.Text, sql);
                comboSelectionProductDetailInfo.ComboSelectionProductDetailID = comboSelectionProductDetailId;

                ConnectionPool.Close(conn);

                return comboSelectionProductDetailInfo;
            }

            return null;
        }

        /// <summary>
        /// Inserts through the connection the pool gives for TerminalNumber. A positive
        /// ComboSelectionProductDetailID is written explicitly, and a zero ID takes a generated
        /// identity that is copied back into the object.
        /// </summary>
        public ComboSelectionProductDetailInfo Insert(ComboSelectionProductDetailInfo comboSelectionProductDetailInfo, string TerminalNumber)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("INSERT INTO [dbo].[ComboSelectionProductDetail] ({0}", Environment.NewLine);
            // With ID 57, the column list gains [ComboSelectionProductDetailID] and the value list
            // gains N'57'. The two checks must stay matched, or the column and value counts
            // differ.
            if (comboSelectionProductDetailInfo.ComboSelectionProductDetailID > 0)
            {
                myStringBuilder.AppendFormat("		[ComboSelectionProductDetailID],{0}", Environment.NewLine);
            }
            myStringBuilder.AppendFormat("		[ComboSelectionID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ItemSequenceNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            if (comboSelectionProductDetailInfo.ComboSelectionProductDetailID > 0)
            {
                myStringBuilder.AppendFormat("		N'{0}',{1}", comboSelectionProductDetailInfo.ComboSelectionProductDetailID, Environment.NewLine);
            }
            myStringBuilder.AppendFormat("		N'{0}',{1}", comboSelectionProductDetailInfo.ComboSelectionID, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", comboSelectionProductDetailInfo.ProductID, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", comboSelectionProductDetailInfo.ItemSequenceNumber, Environment.NewLine);
            myStringBuilder.AppendFormat("		'{0}', {1}", comboSelectionProductDetailInfo.FlagIsCategoryID, Environment.NewLine);
            myStringBuilder.AppendFormat("		'{0}' {1}", comboSelectionProductDetailInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("){0}", Environment.NewLine);
            // The identity is only read back when the server generates it, that is when the ID is
            // 0.
            if (comboSelectionProductDetailInfo.ComboSelectionProductDetailID == 0)
            {
                myStringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            }
            string sql = myStringBuilder.ToString();
            SqlConnection conn = ConnectionPool.Get(TerminalNumber, "ComboSelectionProductDetailInfo.Insert");

            if (conn != null)
            {
                // A negative ID takes neither path that adds the ID column or the SELECT. It falls
                // to the else branch, so the row gets a generated identity but the object keeps
                // its negative ID.
                if (comboSelectionProductDetailInfo.ComboSelectionProductDetailID == 0)
                {
                    int comboSelectionProductDetailId = (int)SqlHelper.ExecuteScalar(conn, CommandType.Text, sql);
                    comboSelectionProductDetailInfo.ComboSelectionProductDetailID = comboSelectionProductDetailId;
                }
                else
                {
                    // The scalar result is discarded because the batch has no SELECT and the
                    // object already holds its ID.
                    SqlHelper.ExecuteScalar(conn, CommandType.Text, sql);
                }
                ConnectionPool.Close(conn);

                return comboSelectionProductDetailInfo;
            }

            return null;
        }

        /// <summary>
        /// Marks the matching rows as deleted and clears [FlagSyncToServer]; nothing is removed
        /// from the table. A null or empty condition adds no WHERE, so every row in the table is
        /// flagged.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("UPDATE [ComboSelectionProductDetail]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);

            string sql = myStringBuilder.ToString();

            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// Removes rows from [ComboSelectionProductDetailLeyout] with a real DELETE. A null or
        /// empty condition removes every row in that table.
        /// </summary>
        public void DeleteLayout(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("DELETE from [ComboSelectionProductDetailLeyout]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat(" WHERE {0}", condition);

            string sql = myStringBuilder.ToString();

            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// For id 12 the condition is "[ComboSelectionID] = '12'", which is passed to the list
        /// query, so deleted rows stay excluded.
        /// </summary>
        public List<ComboSelectionProductDetailInfo> GetByComboSelection(int comboSelectionId)
        {
            string condition = string.Format("[ComboSelectionID] = '{0}'", comboSelectionId);
            return GetComboSelectionProductDetailInfos(condition);
        }

        /// <summary>
        /// Same pattern as GetByComboSelection, filtering on [ProductID] instead.
        /// </summary>
        public List<ComboSelectionProductDetailInfo> GetByProduct(int productId)
        {
            string condition = string.Format("[ProductID] = '{0}'", productId);
            return GetComboSelectionProductDetailInfos(condition);
        }


        /// <summary>
        /// Flags as deleted every row whose ComboSelectionID and ProductID match the given object,
        /// using the same key pair as Update.
        /// </summary>
        public void Delete(ComboSelectionProductDetailInfo comboSelectionProductDetailInfo)
        {
            string condition = string.Format("[ComboSelectionID] = '{0}' AND [ProductID] = '{1}'", comboSelectionProductDetailInfo.ComboSelectionID, comboSelectionProductDetailInfo.ProductID);
            Delete(condition);
        }
    }
}
