/*
 * Reads and writes rows of the [dbo].[OpenCloseOperation] table by building T-SQL text with
 * StringBuilder and running it through SqlHelper on a connection borrowed from ConnectionPool.
 * Every reader method follows the same path: build the select list, append the caller's condition
 * after WHERE, get a connection, read rows into OpenCloseOperationInfo objects, then hand the
 * connection back with ConnectionPool.Close. Reader methods catch and log exceptions through
 * Cache.WriteLog and return an empty or default result. The write methods let exceptions reach the
 * caller. The overloads taking a SqlConnection close the connection they were given, so the caller
 * must not use it again afterwards.
 */
using BELVANIA.ConnectionPool;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace BELVANIA.Data
{
    /// <summary>
    /// Stateless helper class; every method builds its own SQL string and borrows its own
    /// connection, so calls share nothing except the pool and the table itself.
    /// </summary>
    public static class OpenCloseOperationDAL
    {

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' literal in the generated
        /// SQL, for example O'Neil becomes O''Neil. A null value stays null, and AppendFormat then
        /// writes it as an empty string, so a null text field is stored as an empty literal rather
        /// than SQL NULL.
        /// </summary>
        private static string Escape(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns every row matching the condition, using a connection from ConnectionPool.Get().
        /// The result is never null: no connection, no matching rows and a failed query all give an
        /// empty list.
        /// </summary>
        public static List<OpenCloseOperationInfo> GetOpenCloseOperationInfos(string condition)
        {
            List<OpenCloseOperationInfo> openCloseOperationInfos = new List<OpenCloseOperationInfo>();
            StringBuilder stringBuilder = new StringBuilder();
            // The twelve columns are listed in the same order in every reader method of this
            // class. Each row is handed to the OpenCloseOperationInfo constructor, so a column
            // added or renamed here has to be added or renamed in all the copies too.
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            // The last column has no trailing comma because FROM follows directly after it.
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            // The condition is raw T-SQL and is inserted as written after WHERE, so callers must
            // quote and escape any literal values themselves. A null or empty condition leaves out
            // the WHERE clause entirely and selects the whole table.
            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            // When the pool returns null the query is skipped and the empty list goes back to the
            // caller, and the pool's Close is not called.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    // SqlHelper.ExecuteReader runs the built text as CommandType.Text. The reader
                    // is closed before the connection is returned, so the pooled connection has no
                    // open reader when it is released.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    while (reader.Read())
                    {
                        // One OpenCloseOperationInfo is built per row while the reader is
                        // positioned on it. The constructor receives the live reader, so it must
                        // do all its reading before the next Read call.
                        openCloseOperationInfos.Add(new OpenCloseOperationInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Any failure is logged with level 1, the full SQL text and the exception
                    // message, then swallowed. Rows read before the failure stay in the list, so a
                    // caller can receive a partial result that looks the same as a successful one.
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);

                }
                // This runs both after a successful read and after a caught exception, because the
                // catch block does not rethrow.
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return openCloseOperationInfos;
        }

        /// <summary>
        /// Same query and error handling as GetOpenCloseOperationInfos(string). The only difference
        /// is that the connection comes from ConnectionPool.GetForBackGround() instead of Get().
        /// </summary>
        public static List<OpenCloseOperationInfo> GetOpenCloseOperationInfosByBack(string condition)
        {
            List<OpenCloseOperationInfo> openCloseOperationInfos = new List<OpenCloseOperationInfo>();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            // The background pool call takes no arguments here. The result is checked for null
            // exactly as in the foreground variant.
            SqlConnection connection = ConnectionPool.ConnectionPool.GetForBackGround();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    while (reader.Read())
                    {
                        openCloseOperationInfos.Add(new OpenCloseOperationInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {

                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return openCloseOperationInfos;
        }


        /// <summary>
        /// Background-pool variant that passes the terminal number and a caller label to the pool.
        /// It also checks the reader for null before reading.
        /// </summary>
        public static List<OpenCloseOperationInfo> GetOpenCloseOperationInfosByBack(string condition,string TerminalNumber)
        {
            List<OpenCloseOperationInfo> openCloseOperationInfos = new List<OpenCloseOperationInfo>();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();

            // The pool receives the terminal number together with a fixed label string. Whatever
            // the pool does with them happens outside this method.
            SqlConnection connection = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber,"OpenCloseOperationDAL.GetOpenCloseOperationInfos");
            if (connection != null)
            {
                try
                {                    
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    // When SqlHelper returns no reader, no rows are read and the empty list is
                    // returned without anything being logged.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            openCloseOperationInfos.Add(new OpenCloseOperationInfo(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);

                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return openCloseOperationInfos;
        }

        /// <summary>
        /// Foreground-pool counterpart of the method above. It uses
        /// ConnectionPool.Get(TerminalNumber, label), and the reader null check and the empty-list
        /// defaults are the same.
        /// </summary>
        public static List<OpenCloseOperationInfo> GetOpenCloseOperationInfos(string condition,string TerminalNumber)
        {
            List<OpenCloseOperationInfo> openCloseOperationInfos = new List<OpenCloseOperationInfo>();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();

            // The label passed to the pool names this method, so the pool can tell which caller
            // asked for the connection.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get(TerminalNumber,"OpenCloseOperationDAL.GetOpenCloseOperationInfos");
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            openCloseOperationInfos.Add(new OpenCloseOperationInfo(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);

                }
                ConnectionPool.ConnectionPool.Close(connection);
            }

            return openCloseOperationInfos;
        }

        /// <summary>
        /// Limits the result with TOP. With no ORDER BY, which rows count as the first ones is up
        /// to the server, unless the condition text ends with its own ORDER BY clause after the
        /// WHERE predicate.
        /// </summary>
        public static List<OpenCloseOperationInfo> GetOpenCloseOperationInfos(string condition,int count)
        {
            List<OpenCloseOperationInfo> openCloseOperationInfos = new List<OpenCloseOperationInfo>();
            StringBuilder stringBuilder = new StringBuilder();
            // The count is written straight into the SQL, so count = 5 gives "SELECT TOP 5" and
            // count = 0 gives no rows. A negative count makes the server reject the statement, and
            // the catch block then logs it and an empty list is returned.
            stringBuilder.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    while (reader.Read())
                    {
                        openCloseOperationInfos.Add(new OpenCloseOperationInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);

                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return openCloseOperationInfos;
        }

        /// <summary>
        /// Returns only the first matching row, or null when there is no connection, no reader, no
        /// row, or an exception. A null result therefore does not tell the caller which of these
        /// cases happened.
        /// </summary>
        public static OpenCloseOperationInfo GetOpenCloseOperationInfo(string condition,string TerminalNumber)
        {
            OpenCloseOperationInfo openCloseOperationInfo = null;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get(TerminalNumber,"OpenCloseOperationDAL.GetOpenCloseOperationInfo");
            openCloseOperationInfo = null;
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (reader != null)
                    {
                        // Only one Read is done, and any further matching rows are dropped when
                        // the reader closes. Callers needing a particular row have to make the
                        // condition unique or add ORDER BY to it.
                        if (reader.Read())
                        {
                            openCloseOperationInfo = new OpenCloseOperationInfo(reader);
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);

                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return openCloseOperationInfo;
        }

        /// <summary>
        /// Single-row lookup like GetOpenCloseOperationInfo(condition, TerminalNumber), but the
        /// connection comes from the background pool. It passes the same label string as the
        /// foreground method.
        /// </summary>
        public static OpenCloseOperationInfo GetOpenCloseOperationInfoByBack(string condition, string TerminalNumber)
        {
            OpenCloseOperationInfo openCloseOperationInfo = null;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            // The terminal number and label are passed to GetForBackGround. A null connection
            // leaves the result null.
            SqlConnection connection = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "OpenCloseOperationDAL.GetOpenCloseOperationInfo");
            openCloseOperationInfo = null;
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (reader != null)
                    {
                        if (reader.Read())
                        {
                            openCloseOperationInfo = new OpenCloseOperationInfo(reader);
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {

                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return openCloseOperationInfo;
        }

        /// <summary>
        /// Single-row lookup on a connection from the parameterless ConnectionPool.Get(). It
        /// returns null in the same cases as the other single-row overloads.
        /// </summary>
        public static OpenCloseOperationInfo GetOpenCloseOperationInfo(string condition)
        {
            OpenCloseOperationInfo openCloseOperationInfo = null;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            openCloseOperationInfo = null;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (reader != null)
                    {
                        if (reader.Read())
                        {
                            openCloseOperationInfo = new OpenCloseOperationInfo(reader);
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {

                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return openCloseOperationInfo;
        }

        /// <summary>
        /// Tells whether at least one row matches the condition. It returns false when there is no
        /// connection, no matching row, or the query fails, so an error looks the same as "not
        /// found".
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Selecting a constant instead of real columns is enough here, because only the
            // presence of a first row is tested.
            stringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            bool result = false;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    // The first Read decides the answer, and the contents of the row are never
                    // looked at.
                    if (reader.Read())
                    {
                        result = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {

                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return result;
        }





        /// <summary>
        /// Returns the OpenCloseOperationID of the first matching row, or 0 when there is no
        /// connection, no row, or an error. Callers must not expect 0 to be a real ID.
        /// </summary>
        public static int GetOpenCloseOperationID(string condition,string TerminalNumber)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("SELECT [OpenCloseOperationID]{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            int result = 0;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get(TerminalNumber,"OpenCloseOperationDAL.GetOpenCloseOperationID");
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (reader != null)
                    {
                        if (reader.Read())
                        {
                            // GetInt32 requires the column to be an int. Any other type throws,
                            // and the catch block then logs it and 0 is returned.
                            result = reader.GetInt32(0);
                        }

                        reader.Close();
                    }
                }
                catch (Exception ex)
                {

                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);

                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return result;
        }

        /// <summary>
        /// Sets FlagSynchronized on the row with the given id. The statement runs without a try
        /// block, so SQL errors reach the caller.
        /// </summary>
        public static void UpdateSync(int id, bool value)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("UPDATE [dbo].[OpenCloseOperation] SET{0}", Environment.NewLine);
            // A bool formats as True or False, so the SQL gets [FlagSynchronized]='True' or
            // 'False'. SQL Server converts these two strings when the column is bit.
            stringBuilder.AppendFormat("\t\t[FlagSynchronized]='{0}'{1}", value, Environment.NewLine);
            stringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            // The integer id is written inside quotes, for example '42', and the server converts
            // it implicitly to compare it with the ID column.
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID] = '{0}'{1}", id, Environment.NewLine);

            string strSql = stringBuilder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // The connection is handed back to the pool only after ExecuteNonQuery returns
                // normally.
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose OpenCloseOperationID equals the object's ID,
        /// using a connection from the pool. Nothing in the statement checks whether a row was
        /// actually changed, and nothing is returned.
        /// </summary>
        public static void Update(OpenCloseOperationInfo openCloseOperationInfo)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("UPDATE [dbo].[OpenCloseOperation] SET{0}", Environment.NewLine);
            // Dates are written as yyyy-MM-dd HH:mm:ss in 24-hour time, so fractional seconds are
            // dropped on every write.
            stringBuilder.AppendFormat("\t\t[OpenDateTime] = N'{0}',{1}", openCloseOperationInfo.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance] = N'{0}',{1}", openCloseOperationInfo.OpenCashBalance, Environment.NewLine);
            // The free-text fields pass through Escape, while numbers and flags are formatted
            // directly into N'...' literals and left to the server to convert.
            stringBuilder.AppendFormat("\t\t[OpenUserID] = N'{0}',{1}", Escape(openCloseOperationInfo.OpenUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime] = N'{0}',{1}", openCloseOperationInfo.CloseDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance] = N'{0}',{1}", openCloseOperationInfo.CloseCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID] = N'{0}',{1}", Escape(openCloseOperationInfo.CloseUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening] = N'{0}',{1}", openCloseOperationInfo.FlagOpening, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash] = N'{0}',{1}", openCloseOperationInfo.TotalSalesCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash] = N'{0}',{1}", openCloseOperationInfo.TotalOverCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation] = N'{0}',{1}", Escape(openCloseOperationInfo.CashOverExplanation), Environment.NewLine);
            // TerminalNumber is written as a plain '...' literal without the N prefix, unlike the
            // other text columns.
            stringBuilder.AppendFormat("\t\t[TerminalNumber] = '{0}'{1}", Escape(openCloseOperationInfo.TerminalNumber), Environment.NewLine);
            stringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            // The target row is chosen only by the object's ID. TerminalNumber is in the SET list,
            // so this statement can also change it.
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID] = '{0}'{1}", openCloseOperationInfo.OpenCloseOperationID, Environment.NewLine);

            string strSql = stringBuilder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }
        /// <summary>
        /// Same SET list as Update(info), but it targets the newest open row of the object's
        /// terminal, not the row with the object's ID. The caller supplies the connection, and this
        /// method returns it to the pool when it is done.
        /// </summary>
        public static void Update(OpenCloseOperationInfo openCloseOperationInfo, SqlConnection SqlConn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("UPDATE [dbo].[OpenCloseOperation] SET{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime] = N'{0}',{1}", openCloseOperationInfo.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance] = N'{0}',{1}", openCloseOperationInfo.OpenCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID] = N'{0}',{1}", Escape(openCloseOperationInfo.OpenUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime] = N'{0}',{1}", openCloseOperationInfo.CloseDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance] = N'{0}',{1}", openCloseOperationInfo.CloseCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID] = N'{0}',{1}", Escape(openCloseOperationInfo.CloseUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening] = N'{0}',{1}", openCloseOperationInfo.FlagOpening, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash] = N'{0}',{1}", openCloseOperationInfo.TotalSalesCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash] = N'{0}',{1}", openCloseOperationInfo.TotalOverCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation] = N'{0}',{1}", Escape(openCloseOperationInfo.CashOverExplanation), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber] = '{0}'{1}", Escape(openCloseOperationInfo.TerminalNumber), Environment.NewLine);
            stringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            // The subquery takes the row with FlagOpening = 1 for this terminal that has the
            // latest OpenDateTime. For example, if open rows 7 and 9 exist and 9 opened later, row
            // 9 is updated. With no open row, the subquery yields NULL and nothing is updated.
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID] = (select top 1 [OpenCloseOperationID] from [dbo].[OpenCloseOperation] where TerminalNumber = '{0}' AND [FlagOpening] = 1 ORDER BY [OpenDateTime] DESC){1}", Escape(openCloseOperationInfo.TerminalNumber), Environment.NewLine);

            string strSql = stringBuilder.ToString();

            // A null connection means nothing is executed and nothing is reported back to the
            // caller.
            if (SqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(SqlConn, System.Data.CommandType.Text, strSql);
                // Ownership of SqlConn passes to this method: it is closed through the pool right
                // after the statement, so the caller must not reuse it. If ExecuteNonQuery throws,
                // this line is skipped.
                ConnectionPool.ConnectionPool.Close(SqlConn);
            }
        }
        /// <summary>
        /// Updates the row matching the object's ID on a connection supplied by the caller, then
        /// closes that connection through the pool. It reports whether at least one row was
        /// affected.
        /// </summary>
        public static bool UpdateByID(OpenCloseOperationInfo openCloseOperationInfo, SqlConnection SqlConn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("UPDATE [dbo].[OpenCloseOperation] SET{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime] = N'{0}',{1}", openCloseOperationInfo.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance] = N'{0}',{1}", openCloseOperationInfo.OpenCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID] = N'{0}',{1}", Escape(openCloseOperationInfo.OpenUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime] = N'{0}',{1}", openCloseOperationInfo.CloseDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance] = N'{0}',{1}", openCloseOperationInfo.CloseCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID] = N'{0}',{1}", Escape(openCloseOperationInfo.CloseUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening] = N'{0}',{1}", openCloseOperationInfo.FlagOpening, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash] = N'{0}',{1}", openCloseOperationInfo.TotalSalesCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash] = N'{0}',{1}", openCloseOperationInfo.TotalOverCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation] = N'{0}',{1}", Escape(openCloseOperationInfo.CashOverExplanation), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber] = '{0}'{1}", Escape(openCloseOperationInfo.TerminalNumber), Environment.NewLine);
            stringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            // The ID is written as a bare number here, not quoted as in Update(info).
            stringBuilder.AppendFormat("\t\t[OpenCloseOperationID] ={0} {1}", openCloseOperationInfo.OpenCloseOperationID, Environment.NewLine);

            string strSql = stringBuilder.ToString();

            int result = 0;
            if (SqlConn != null)
            {
                result = SqlHelper.ExecuteNonQuery(SqlConn, System.Data.CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(SqlConn);
            }

            // A result of 1 or more gives true. No matching row, or a null SqlConn (which leaves
            // the result at 0), gives false.
            return result > 0;
        }

        /// <summary>
        /// Inserts the object as a new row and writes the generated ID back into the same object,
        /// which is then returned. It returns null only when the pool gives no connection, and SQL
        /// errors reach the caller.
        /// </summary>
        public static OpenCloseOperationInfo Insert(OpenCloseOperationInfo openCloseOperationInfo)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("INSERT INTO [dbo].[OpenCloseOperation] ({0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            // The VALUES list must keep the same order as the column list above.
            // OpenCloseOperationID is left out of both because the database generates it.
            stringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.OpenCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", Escape(openCloseOperationInfo.OpenUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.CloseDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.CloseCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", Escape(openCloseOperationInfo.CloseUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.FlagOpening, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.TotalSalesCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.TotalOverCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", Escape(openCloseOperationInfo.CashOverExplanation), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t'{0}' {1}", Escape(openCloseOperationInfo.TerminalNumber), Environment.NewLine);
            stringBuilder.AppendFormat("){0}", Environment.NewLine);
            // SCOPE_IDENTITY() returns the identity value created by the INSERT in this same
            // batch. Casting it to int lets the C# side unbox it directly as an int.
            stringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string strSql = stringBuilder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // The cast assumes ExecuteScalar returns a boxed int. If no identity value comes
                // back, the cast throws and the connection is not returned to the pool.
                int Id = (int)SqlHelper.ExecuteScalar(connection, System.Data.CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(connection);
                // The caller's object is changed in place. The value returned is that same
                // instance, now holding the new ID.
                openCloseOperationInfo.OpenCloseOperationID = Id;
                return openCloseOperationInfo;
            }
            else
                return null;
        }
        /// <summary>
        /// Insert on a connection supplied by the caller. The connection is closed through the pool
        /// once the new ID has been read, and null is returned when SqlConn is null.
        /// </summary>
        public static OpenCloseOperationInfo Insert(OpenCloseOperationInfo openCloseOperationInfo, SqlConnection SqlConn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("INSERT INTO [dbo].[OpenCloseOperation] ({0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[OpenUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseDateTime],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseCashBalance],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CloseUserID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalSalesCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TotalOverCash],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[CashOverExplanation],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber]{0}", Environment.NewLine);
            stringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.OpenCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", Escape(openCloseOperationInfo.OpenUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.CloseDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.CloseCashBalance, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", Escape(openCloseOperationInfo.CloseUserID), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.FlagOpening, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.TotalSalesCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", openCloseOperationInfo.TotalOverCash, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", Escape(openCloseOperationInfo.CashOverExplanation), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t'{0}' {1}", Escape(openCloseOperationInfo.TerminalNumber), Environment.NewLine);
            stringBuilder.AppendFormat("){0}", Environment.NewLine);
            stringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string strSql = stringBuilder.ToString();

            if (SqlConn != null)
            {
                // Same batch as Insert(info), so the same int cast applies to the value returned
                // by SCOPE_IDENTITY.
                int Id = (int)SqlHelper.ExecuteScalar(SqlConn, System.Data.CommandType.Text, strSql);
                openCloseOperationInfo.OpenCloseOperationID = Id;
                // After this line the caller's connection has been released, so it cannot be used
                // for another statement.
                ConnectionPool.ConnectionPool.Close(SqlConn);
                return openCloseOperationInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// Deletes the rows matching the raw condition. A null or empty condition leaves out the
        /// WHERE clause, so every row in the table is removed.
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The table is named here without the [dbo] prefix that the other statements use, so
            // it is resolved through the connection's default schema.
            stringBuilder.AppendFormat("DELETE FROM [OpenCloseOperation]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                stringBuilder.AppendFormat("WHERE {0}", condition);

            string strSql = stringBuilder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // No try block surrounds this call, so any error from the delete reaches the
                // caller, and the pool's Close runs only when the delete succeeds.
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }

    }
}
