/*
 * Reads and writes rows of dbo.ProductSize by building SQL text and running it on a connection
 * from ConnectionPool.Get, which is handed back through ConnectionPool.Close. Every read puts a
 * FlagBeDeleted = '0' filter in front of the caller's condition, so rows flagged by Delete drop
 * out of all lookups while staying in the table. The read methods catch failures, log the SQL
 * through Cache.WriteLog and return whatever they have. Update, Insert and Delete let errors reach
 * the caller. Text values pass through ToSqlText before going inside N'...' literals, but the
 * condition string is inserted as is.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [Serializable]
    public class ProductSizeDAL
    {
        #region Fields


        #endregion

        #region para method

        #region obsolete

        /// <summary>
        /// 获得所有ProductSize
        /// <see cref="BELVANIA.Data.ProductSizeInfo"/>
        /// </summary>
        /// <returns></returns>
        public List<ProductSizeInfo> GetAllProductSize()
        {
            // Passing null takes the no-condition branch, so the result is every row whose
            // FlagBeDeleted is '0'.
            return GetProductSizeInfos(null);
        }

        #endregion

        #region private method

        /// <summary>
        /// 获得指定条件查询SQL
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static List<ProductSizeInfo> GetProductSizeInfos(string condition)
        {
            // The same three-column SELECT is repeated in the TOP overload and in
            // GetProductSizeInfo, and all three feed ProductSizeInfo(reader), so a column change
            // belongs in all of them.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductSizeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductSizeName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductSize]{0}", Environment.NewLine);
            // condition is raw SQL joined with AND. For example, [ProductSizeName] = N'XL' gives
            // WHERE [FlagBeDeleted] = '0' AND [ProductSizeName] = N'XL', so the caller must quote
            // and escape any values inside it. Null or empty leaves only the deleted-flag filter.
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql =  sb.ToString();

            // The list is created before the connection is fetched, so the caller always gets a
            // list: it is empty when no connection is available, and it holds the rows already
            // read if the query fails partway.
            List<ProductSizeInfo> productSizeInfos = new List<ProductSizeInfo>();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    // Each row becomes a ProductSizeInfo while the reader is positioned on it, and
                    // the reader is closed after the loop and before the connection goes to
                    // ConnectionPool.Close.
                    System.Data.SqlClient.SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql);
                    while (reader.Read())
                    {
                        productSizeInfos.Add(new ProductSizeInfo(reader));
                    }
                    reader.Close();
                   
                }
                catch (Exception ex)
                {
                    // Failures are logged with the full SQL text and then swallowed, so the result
                    // alone cannot tell an empty table from a failed query.
                    BELVANIA.Cache.WriteLog(1, "Sql:" +
                        sql, ex.Message);
                }
                // This line is reached both on success and after a caught failure, because the
                // catch does not rethrow.
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return productSizeInfos;
        }

        /// <summary>
        /// 获得指定条件的Top记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static List<ProductSizeInfo> GetProductSizeInfos(string condition, int count)
        {
            StringBuilder sb = new StringBuilder();
            // count is written straight into the text, so 5 gives SELECT TOP 5. No ORDER BY is
            // added, so SQL Server decides which matching rows come back.
            sb.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sb.AppendFormat("\t\t[ProductSizeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductSizeName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductSize]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sb.ToString();

            List<ProductSizeInfo> productSizeInfos = new List<ProductSizeInfo>();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    System.Data.SqlClient.SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql);
                    while (reader.Read())
                    {
                        productSizeInfos.Add(new ProductSizeInfo(reader));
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

            return productSizeInfos;
        }

        /// <summary>
        /// 获得指定条件的ProductSizeInfo
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static ProductSizeInfo GetProductSizeInfo(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductSizeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductSizeName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductSize]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sb.ToString();

            // The value stays null when no connection is obtained, when no row matches, or when
            // the query fails.
            ProductSizeInfo productSizeInfo = null;

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    System.Data.SqlClient.SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql);
                    // Only the first row is used even if several match, and without an ORDER BY
                    // the first row is not fixed.
                    if (reader.Read())
                    {
                        productSizeInfo = new ProductSizeInfo(reader);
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

            return productSizeInfo;
            
        }

        /// <summary>
        /// IsExist
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder sb = new StringBuilder();
            // A constant is selected because only the existence of a first row matters, not its
            // columns.
            sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[ProductSize]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sb.ToString();

            // false is also returned when there is no connection or the query throws, so false
            // does not prove the row is absent.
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
        /// 保存ProductSizeInfo实体类
        /// </summary>
        public static void Update(ProductSizeInfo productSizeInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[ProductSize] SET{0}", Environment.NewLine);
            // ToSqlText doubles single quotes, so a name like O'Neil is written as N'O''Neil' and
            // stays one literal. A null name is stored as empty text, not NULL.
            sb.AppendFormat("\t\t[ProductSizeName] = N'{0}',{1}", ToSqlText(productSizeInfo.ProductSizeName), 
                Environment.NewLine);
            // The flag is written as its ToString text inside quotes, without escaping. Setting it
            // so the column reads '0' again makes the row visible to the read methods.
            sb.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", productSizeInfo.FlagBeDeleted, 
                Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            // The row is matched by ProductSizeID alone, so an ID that matches nothing changes no
            // row and raises no error.
            sb.AppendFormat("\t\t[ProductSizeID] = '{0}'{1}", productSizeInfo.ProductSizeID, 
                Environment.NewLine);

            string sql = sb.ToString();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // There is no try block here, so a failing statement throws to the caller.
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            
        }

        /// <summary>
        /// 插入ProductSizeInfo实体类
        /// </summary>
        public static ProductSizeInfo Insert(ProductSizeInfo productSizeInfo)
        {
            StringBuilder sb = new StringBuilder();
            // ProductSizeID is left out of the column list so the database assigns it, and the
            // same batch reads it back with SCOPE_IDENTITY.
            sb.AppendFormat("INSERT INTO [dbo].[ProductSize] ({0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ProductSizeName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", ToSqlText(productSizeInfo.ProductSizeName), Environment.NewLine);
            sb.AppendFormat("\t\t'{0}' {1}", productSizeInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            // SCOPE_IDENTITY yields a decimal, and casting it to int in SQL makes ExecuteScalar
            // return a boxed Int32, which the C# (int) unboxing cast below needs. The extra
            // NewLine argument has no placeholder and is ignored.
            sb.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string sql = sb.ToString();

            System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // The new ID is stored on the same object that was passed in, and that object is
                // returned. A null return means no connection was obtained and nothing was
                // inserted.
                int id = (int)SqlHelper.ExecuteScalar(connection, System.Data.CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
                productSizeInfo.ProductSizeID = id;
                return productSizeInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// 根据条件删除记录ProductSizeInfo实体类
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder sb = new StringBuilder();
            // This is a soft delete: the row stays in the table with FlagBeDeleted set to '1',
            // which the '0' filter in every read then excludes.
            sb.AppendFormat("UPDATE [ProductSize]{0}", Environment.NewLine);
            sb.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            // No flag filter is added here. A null or empty condition adds no WHERE at all, so
            // every row in the table gets flagged.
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
            // Turns any value into text for a single-quoted SQL literal by doubling each quote, so
            // It's becomes It''s. Null maps to empty text.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        #endregion

        #endregion

    }
}
