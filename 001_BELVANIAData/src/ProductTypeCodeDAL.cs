/*
 * Reads and writes dbo.ProductTypeCode rows, selecting ID, code, description and a deleted flag,
 * with a FlagBeDeleted = '0' filter in front of any raw caller condition and a soft delete that
 * sets the flag to '1'. Two static fields hold shared results. The TOP overload clears and refills
 * the static list and returns that same instance, and GetProductTypeCodeInfo stores its row in the
 * static single-item field before returning it. Update and Delete also write FlagSyncToServer as
 * the text False on every call. Read failures are logged and swallowed, while write failures
 * propagate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [Serializable]
    public class ProductTypeCodeDAL
    {
        #region Fields

        /// <summary>
        /// Shared by every caller of GetProductTypeCodeInfo. Each call resets it to null and may
        /// then set it, so its value always reflects the most recent call from any caller.
        /// </summary>
        static ProductTypeCodeInfo productTypeCodeInfo = null;
        /// <summary>
        /// Only the TOP overload touches this list. It is cleared at the start of each such call,
        /// so a list handed out earlier is emptied and refilled by the next call.
        /// </summary>
        static List<ProductTypeCodeInfo> productTypeCodeInfos = new List<ProductTypeCodeInfo>();

        #endregion

        #region para method

        #region obsolete

        /// <summary>
        /// 获得所有ProductType
        /// <see cref="BELVANIA.Data.ProductTypeCodeInfo"/>
        /// </summary>
        /// <returns></returns>
        public List<ProductTypeCodeInfo> GetAllProductType()
        {
            // A null condition returns every row whose FlagBeDeleted is '0'.
            return GetProductTypeCodeInfos(null);
        }

        #endregion

        #region private method

        /// <summary>
        /// 获得指定条件查询SQL
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static List<ProductTypeCodeInfo> GetProductTypeCodeInfos(string condition)
        {
            // The four columns are selected in the same order in all three read queries that build
            // ProductTypeCodeInfo from the reader, so a column change belongs in each of them.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductTypeCodeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductTypeCode],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductTypeCode]{0}", Environment.NewLine);
            // The condition is appended as raw SQL, so [ProductTypeCode] = N'A1' gives WHERE
            // [FlagBeDeleted] = '0' AND [ProductTypeCode] = N'A1'. The caller escapes any values,
            // and a null or empty condition leaves only the flag filter.
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql =  sb.ToString();

            // This local list hides the static field of the same name, so this overload returns a
            // new list each call and leaves the shared one untouched.
            List<ProductTypeCodeInfo> productTypeCodeInfos = new List<ProductTypeCodeInfo>();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    // Each row is turned into a ProductTypeCodeInfo while the reader sits on it,
                    // and the reader is closed before the connection goes to ConnectionPool.Close.
                    System.Data.SqlClient.SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql);
                    while (reader.Read())
                    {
                        productTypeCodeInfos.Add(new ProductTypeCodeInfo(reader));
                    }
                    reader.Close();
                   
                }
                catch (Exception ex)
                {
                    // Errors are logged together with the SQL and are not rethrown, so the
                    // returned list may be empty or only partly filled.
                    BELVANIA.Cache.WriteLog(1, "Sql:" +
                        sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return productTypeCodeInfos;
        }

        /// <summary>
        /// 获得指定条件的Top记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static List<ProductTypeCodeInfo> GetProductTypeCodeInfos(string condition, int count)
        {
            StringBuilder sb = new StringBuilder();
            // count 10 gives SELECT TOP 10. There is no ORDER BY, so the rows picked are whichever
            // the server returns first.
            sb.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sb.AppendFormat("\t\t[ProductTypeCodeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductTypeCode],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductTypeCode]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sb.ToString();

            // Because the list is cleared rather than allocated, every caller of this overload
            // holds the same object. A second call empties the list the first caller received and
            // then refills it.
            productTypeCodeInfos.Clear();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    System.Data.SqlClient.SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql);
                    while (reader.Read())
                    {
                        productTypeCodeInfos.Add(new ProductTypeCodeInfo(reader));
                    }
                    reader.Close();

                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" +
                        sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            // This returns the static list itself, not a copy.
            return productTypeCodeInfos;
        }

        /// <summary>
        /// 获得指定条件的ProductTypeCodeInfo
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static ProductTypeCodeInfo GetProductTypeCodeInfo(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductTypeCodeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductTypeCode],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductTypeCode]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sb.ToString();

            // The field is reset before the query, so a miss, a missing connection or a failure
            // returns null rather than the row left by an earlier call.
            productTypeCodeInfo = null;

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    System.Data.SqlClient.SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql);
                    // Only the first matching row is kept, and which row is first is not fixed
                    // without an ORDER BY.
                    if (reader.Read())
                    {
                        productTypeCodeInfo = new ProductTypeCodeInfo(reader);
                    }
                    reader.Close();

                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" +
                        sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return productTypeCodeInfo;
            
        }

        /// <summary>
        /// IsExist
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder sb = new StringBuilder();
            // A constant is selected because only whether any non-deleted row matches is needed.
            sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductTypeCode]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sb.ToString();

            // false also results when no connection is available or the query throws.
            bool retval = false;

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    System.Data.SqlClient.SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql);
                    if (reader.Read())
                    {
                        retval = true;
                    }
                    reader.Close();

                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" +
                        sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return retval;
        }

        /// <summary>
        /// 保存ProductTypeCodeInfo实体类
        /// </summary>
        public static void Update(ProductTypeCodeInfo productTypeCodeInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[ProductTypeCode] SET{0}", Environment.NewLine);
            // The TypeCode property maps to the ProductTypeCode column. Both text fields are
            // escaped with ToSqlText and written inside N'...' literals.
            sb.AppendFormat("\t\t[ProductTypeCode] = N'{0}',{1}", ToSqlText(productTypeCodeInfo.TypeCode), 
                Environment.NewLine);
            sb.AppendFormat("\t\t[Description] = N'{0}',{1}", ToSqlText(productTypeCodeInfo.Description), 
                Environment.NewLine);
            // A C# bool formats as False, so every update sets FlagSyncToServer to N'False'
            // whatever the entity holds.
            sb.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", productTypeCodeInfo.FlagBeDeleted, 
                Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            // The row is matched by ProductTypeCodeID alone. An unmatched ID changes nothing and
            // raises no error.
            sb.AppendFormat("\t\t[ProductTypeCodeID] = '{0}'{1}", productTypeCodeInfo.ProductTypeCodeID, 
                Environment.NewLine);

            string sql = sb.ToString();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // There is no try block here, so a SQL error reaches the caller.
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            
        }

        /// <summary>
        /// 插入ProductTypeCodeInfo实体类
        /// </summary>
        public static ProductTypeCodeInfo Insert(ProductTypeCodeInfo productTypeCodeInfo)
        {
            StringBuilder sb = new StringBuilder();
            // ProductTypeCodeID is not listed, so the database supplies it and the batch returns
            // it through SCOPE_IDENTITY. Unlike Update, this statement does not set
            // FlagSyncToServer.
            sb.AppendFormat("INSERT INTO [dbo].[ProductTypeCode] ({0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductTypeCode],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", ToSqlText(productTypeCodeInfo.TypeCode), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", ToSqlText(productTypeCodeInfo.Description), Environment.NewLine);
            sb.AppendFormat("\t\t'{0}' {1}", productTypeCodeInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            // The int cast in SQL makes ExecuteScalar return a boxed Int32 that the C# (int) cast
            // can unbox, since SCOPE_IDENTITY alone yields a decimal.
            sb.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string sql = sb.ToString();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // The new ID is written onto the passed object, which is then returned. A null
                // return means no connection was obtained and no row was inserted.
                int id = (int)SqlHelper.ExecuteScalar(connection, System.Data.CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
                productTypeCodeInfo.ProductTypeCodeID = id;
                return productTypeCodeInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// 根据条件删除记录ProductTypeCodeInfo实体类
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder sb = new StringBuilder();
            // Rows stay in the table with FlagBeDeleted set to '1' and FlagSyncToServer set to
            // N'False', and the '0' filter in the reads then hides them.
            sb.AppendFormat("UPDATE [ProductTypeCode]{0}", Environment.NewLine);
            sb.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            // No flag filter is added. A null or empty condition adds no WHERE, so every row in
            // the table is flagged.
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE {0}", condition);            

            string sql = sb.ToString();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            
        }

        private static string ToSqlText(object value)
        {
            // Doubles single quotes so the text fits inside a quoted literal, so A'B becomes A''B.
            // Null becomes empty text.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        #endregion

        #endregion

    }
}
