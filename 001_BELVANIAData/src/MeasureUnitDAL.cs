/*
 * Reads and writes [dbo].[MeasureUnit] rows through static methods that build SQL text, borrow a
 * connection from ConnectionPool and run it with SqlHelper. The readers and IsExist keep only rows
 * whose [FlagBeDeleted] is '0'; any failure is passed to Cache.WriteLog and they fall back to an
 * empty list, null or false. Update and Insert send the unit name as the @MeasureUnitName
 * parameter while the other values are formatted into the text. Update, Insert and Delete close
 * the connection in a finally block and let exceptions reach the caller. Delete flags rows as
 * deleted instead of removing them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;
using System.Data;

namespace BELVANIA.Data
{
    using ConnectionPool = BELVANIA.ConnectionPool.ConnectionPool;

    [Serializable]
    public class MeasureUnitDAL
    {

        /// <summary>
        /// Returns every row that is not deleted and matches the predicate. Each call uses a fresh
        /// local list, so nothing is shared between calls.
        /// </summary>
        public static List<MeasureUnitInfo> GetMeasureUnitInfos(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[MeasureUnit]{0}", Environment.NewLine);
            // The condition is raw SQL joined with AND. A null or empty condition leaves only the
            // deleted-row filter, which is how GetAllMeasureUnit lists everything.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = myStringBuilder.ToString();
            List<MeasureUnitInfo> measureUnitInfos = new List<MeasureUnitInfo>();
            // When the pool gives no connection, no query runs and the empty list is returned.
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    while (reader.Read())
                    {
                        measureUnitInfos.Add(new MeasureUnitInfo(reader));
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    // The failure is logged with the full SQL and swallowed; rows already added
                    // before it remain in the returned list.
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                    //出错记录
                }


                ConnectionPool.Close(conn);
            }

            return measureUnitInfos;
        }
        /// <summary>
        /// Same as the single-argument overload but limited to count rows with TOP. There is no
        /// ORDER BY, so the server picks which rows are returned.
        /// </summary>
        public static List<MeasureUnitInfo> GetMeasureUnitInfos(string condition, int count)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT TOP {0}{1}",count, Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[MeasureUnit]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = myStringBuilder.ToString();
            List<MeasureUnitInfo> measureUnitInfos = new List<MeasureUnitInfo>();
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    while (reader.Read())
                    {
                        measureUnitInfos.Add(new MeasureUnitInfo(reader));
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

            return measureUnitInfos;
        }


        /// <summary>
        /// Returns the first matching row that is not deleted, or null on no match, no connection
        /// or error. With no ORDER BY, the server decides which row comes first.
        /// </summary>
        public static MeasureUnitInfo GetMeasureUnitInfo(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[MeasureUnit]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = myStringBuilder.ToString();
            MeasureUnitInfo measureUnitInfo = null;
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {

                try
                {
                    SqlDataReader reader;
                    reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);

                    if (reader.Read())
                    {
                        measureUnitInfo = new MeasureUnitInfo(reader);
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

            return measureUnitInfo;
        }

        /// <summary>
        /// Unlike the ComboSelectionProductDetail check, this one applies the deleted-row filter. A
        /// name that exists only on a flagged row therefore yields false.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[MeasureUnit]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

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
        /// Rewrites the name and deletion flag of the row with the object's MeasureUnitID and
        /// clears [FlagSyncToServer].
        /// </summary>
        public static void Update(MeasureUnitInfo measureUnitInfo)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("UPDATE [dbo].[MeasureUnit] SET{0}", Environment.NewLine);
            // The name goes through a parameter rather than the formatted text, so quotes inside a
            // name need no escaping.
            myStringBuilder.AppendFormat("		[MeasureUnitName] = @MeasureUnitName,{0}", Environment.NewLine);
            // false formats as 'False', which SQL Server stores as 0 in a bit column.
            myStringBuilder.AppendFormat("		[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted] = '{0}'{1}", measureUnitInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitID] = '{0}'{1}", measureUnitInfo.MeasureUnitID, Environment.NewLine);
           

            string sql = myStringBuilder.ToString();

            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {
                SqlParameter[] parameters = {
                                                new SqlParameter("@MeasureUnitName", measureUnitInfo.MeasureUnitName ?? string.Empty)
                                            };
                try
                {
                    SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
                }
                finally
                {
                    // The finally block returns the connection even when ExecuteNonQuery throws;
                    // the exception still goes on to the caller.
                    ConnectionPool.Close(conn);
                }
            }
        }

        /// <summary>
        /// Inserts a row, then copies the generated identity into the given object and returns it.
        /// The result is null only when no connection is available.
        /// </summary>
        public static MeasureUnitInfo Insert(MeasureUnitInfo measureUnitInfo)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("INSERT INTO [dbo].[MeasureUnit] ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[MeasureUnitName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		@MeasureUnitName,{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		'{0}' {1}", measureUnitInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("){0}", Environment.NewLine);
            // The NewLine argument has no placeholder and is ignored. SCOPE_IDENTITY gives the
            // identity created by this batch's INSERT.
            myStringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string sql = myStringBuilder.ToString();
            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {
                SqlParameter[] parameters = {
                                                new SqlParameter("@MeasureUnitName", measureUnitInfo.MeasureUnitName ?? string.Empty)
                                            };

                int measureUnitId;
                try
                {
                    // The identity comes back as the single scalar and is unboxed to int. If this
                    // throws, the lines after the finally never run, so measureUnitId is only read
                    // once it has been set.
                    measureUnitId = (int)SqlHelper.ExecuteScalar(conn, CommandType.Text, sql, parameters);
                }
                finally
                {
                    ConnectionPool.Close(conn);
                }
                measureUnitInfo.MeasureUnitID = measureUnitId;
                return measureUnitInfo;
            }

            return null;
        }

        /// <summary>
        /// Flags matching rows as deleted and clears their sync flag. A null or empty condition has
        /// no WHERE and flags every row in the table.
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();

            myStringBuilder.AppendFormat("UPDATE [MeasureUnit]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);

            string sql = myStringBuilder.ToString();

            SqlConnection conn = ConnectionPool.Get();

            if (conn != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                }
                finally
                {
                    // The connection is closed whether or not the statement succeeds.
                    ConnectionPool.Close(conn);
                }
            }
        }

        /// <summary>
        /// An instance method that passes a null condition to the static reader, giving all rows
        /// that are not deleted.
        /// </summary>
        public List<MeasureUnitInfo> GetAllMeasureUnit()
        {
            return GetMeasureUnitInfos(null);
        }
    }
}
