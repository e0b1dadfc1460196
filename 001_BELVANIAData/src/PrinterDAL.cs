/*
 * Reads and writes rows of the [dbo].[Printer] table and maps each row to a PrinterInfo. Every
 * method builds one SQL batch in a StringBuilder, takes a connection from ConnectionPool, runs it
 * through SqlHelper and hands the connection back to the pool. The query methods catch failures,
 * log them through Cache.WriteLog and return an empty or partial result, while the write methods
 * let exceptions reach the caller. The instance methods build a WHERE fragment from an id or a
 * name and pass it to the static query and delete methods. Deletion is a soft delete: rows are
 * flagged, never removed, and most reads filter on that flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// Static helpers do all the work; the few instance methods only turn an id, a name or a
    /// PrinterInfo into a condition string for them.
    /// </summary>
    [Serializable]
    public class PrinterDAL
    {
        #region Private Static Methods
        /// <summary>
        /// Returns the shared column list for the SELECT statements, one column per line. The last
        /// entry has no trailing comma, so the next appended text can start directly with FROM.
        /// </summary>
        private static String GetFields()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\t\t[PrinterID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrinterName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDetail],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagKitchenMonitorEnable],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[KitchenMonitorAddress],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[KitchenMonitorPort],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagSplitPrint],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[RestartPrintServiceFilePath],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrintMode],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PhysicalPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ReservePrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagIncrease],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [PrintReceiptInterval],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [FlagPrintComboLine],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [FlagPrintItemListByProductPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [FlagPrintItemListByKitchenPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [FlagPrintItemListByCustomerPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [PrintKitchenList],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [PrintCustomerList],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [PrintItemListByProductPrinterToSecondPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [PagerSize],{0}", Environment.NewLine);
            sb.AppendFormat("\t    [PrinterType]{0}", Environment.NewLine);


            return sb.ToString();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal, e.g. O'Brien
        /// becomes O''Brien. A null value returns null, which String.Format renders as an empty
        /// string, so a null property is stored as N'' rather than as SQL NULL.
        /// </summary>
        private static String EscapeSql(Object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Holds the result of GetPrinterInfo. It is static, so every caller of GetPrinterInfo
        /// writes to the same slot.
        /// </summary>
        private static PrinterInfo printerInfo = null;


        /// <summary>
        /// 根据条件返回打印机信息
        /// </summary>
        public static List<PrinterInfo> GetPrinterInfos(String condition)
        {
            // The condition is spliced in as raw SQL text, so any literal inside it must already
            // be quoted and escaped by the caller, as GetPrintByName does with EscapeSql.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            // The field list goes in as a format string; it holds no braces, so AppendFormat
            // copies it unchanged.
            sb.AppendFormat(GetFields());
            sb.AppendFormat("FROM [dbo].[Printer]{0}", Environment.NewLine);
            // Soft-deleted rows ([FlagBeDeleted] = '1') are always excluded; a caller's condition
            // is ANDed onto that filter rather than replacing it.
            if (!String.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // Rows come back grouped by PrinterType.
            sb.Append(" Order By PrinterType ");

            string strSQL = sb.ToString();

            List<PrinterInfo> printerInfos = new List<PrinterInfo>();
            // If the pool yields no connection, no query runs and the caller gets an empty list.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();

            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSQL);

                    while (reader.Read())
                    {
                        // PrinterInfo reads its values from the current reader row, so the reader
                        // must stay open and positioned on that row during construction.
                        printerInfos.Add(new PrinterInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    // On failure the error is logged with the SQL text and the rows read so far
                    // are still returned, so a list can be partial as well as empty.
                    Cache.WriteLog(1, "Sql:" + strSQL, e.Message);
                }

                // Runs after both the success and the logged-failure path, returning the
                // connection to the pool.
                ConnectionPool.ConnectionPool.Close(connection);
            }

            return printerInfos;
        }


        /// <summary>
        /// 根据条件返回前几条数据
        /// </summary>
        public static List<PrinterInfo> GetPrinterInfos(String condition, int count)
        {
            StringBuilder sb = new StringBuilder();
            // count is an int, so it is formatted directly into TOP; with no ORDER BY in this
            // overload, which rows are returned is left to the server.
            sb.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sb.AppendFormat(GetFields());
            sb.AppendFormat("FROM [dbo].[Printer]{0}", Environment.NewLine);
            // Same soft-delete filter as the unbounded overload.
            if (!String.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSQL = sb.ToString();
            List<PrinterInfo> printerInfos = new List<PrinterInfo>();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSQL);

                    while (reader.Read())
                    {
                        printerInfos.Add(new PrinterInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    // As above, failures are logged and whatever rows were read are returned.
                    Cache.WriteLog(1, "Sql:" + strSQL, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(connection);
            }

            return printerInfos;
        }


        public static PrinterInfo GetPrinterInfo(String condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat(GetFields());
            sb.AppendFormat("FROM [dbo].[Printer]{0}", Environment.NewLine);
            // Unlike the list queries, no FlagBeDeleted filter is added, so a soft-deleted printer
            // can be returned; an empty condition reads the first row of the whole table.
            if (!String.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE {0}", condition);
            string strSQL = sb.ToString();

            // Reset before querying so a missing row, a failure or an absent connection yields
            // null instead of the previous call's result.
            printerInfo = null;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();

            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSQL);

                    // Only the first matching row is mapped; any further rows are ignored.
                    if (reader.Read())
                    {
                        printerInfo = new PrinterInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(1, "Sql:" + strSQL, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(connection);
            }

            return printerInfo;
        }

        public static bool IsExist(String condition)
        {
            StringBuilder sb = new StringBuilder();
            // Selects a constant only, since the caller needs to know whether a row exists, not
            // its contents.
            sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[Printer]{0}", Environment.NewLine);
            // Soft-deleted rows never count as existing.
            if (!String.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSQL = sb.ToString();

            // Stays false when no connection is available or the query fails, so an error reads as
            // "not found".
            Boolean result = false;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSQL);
                    if (reader.Read())
                    {
                        result = true;
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(1, "Sql:" + strSQL, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(connection);
            }

            return result;
        }
        #endregion

        #region Public Static Methods


        /// <summary>
        /// Overwrites every editable column of the row whose PrinterID equals printerInfo.Id;
        /// PrinterID itself is never changed. Non-string values are written through ToString inside
        /// N'...' literals and left to the server to convert to the column types.
        /// </summary>
        public static void Update(PrinterInfo printerInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[Printer] SET{0}", Environment.NewLine);
            // Only string properties pass through EscapeSql; the numeric and flag values are
            // formatted as they are.
            sb.AppendFormat("\t\t[PrinterName] = N'{0}',{1}", EscapeSql(printerInfo.Name), Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDetail] = N'{0}',{1}", printerInfo.FlagDetail, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagKitchenMonitorEnable] = N'{0}',{1}", printerInfo.FlagKitchenMonitorEnable, Environment.NewLine);
            // The address column is filled from printerInfo.IP here, whereas Insert reads
            // printerInfo.KitchenMonitorAddress for the same column.
            sb.AppendFormat("\t\t[KitchenMonitorAddress] = N'{0}',{1}", EscapeSql(printerInfo.IP), Environment.NewLine);
            sb.AppendFormat("\t\t[KitchenMonitorPort] = N'{0}',{1}", printerInfo.KitchenMonitorPort, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted] = N'{0}',{1}", printerInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagIncrease] = N'{0}',{1}", printerInfo.FlagIncrease, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagSplitPrint] = N'{0}',{1}", printerInfo.FlagSplitPrint, Environment.NewLine);
            sb.AppendFormat("\t\t[RestartPrintServiceFilePath] = N'{0}',{1}", EscapeSql(printerInfo.RestartPrintServiceFilePath), Environment.NewLine);
            sb.AppendFormat("\t\t[PhysicalPrinter] = N'{0}',{1}", EscapeSql(printerInfo.PhysicalPrinter), Environment.NewLine);
            sb.AppendFormat("\t\t[PrintReceiptInterval] = N'{0}',{1}", printerInfo.PrintReceiptInterval, Environment.NewLine);
            sb.AppendFormat("\t\t[ReservePrinter] = N'{0}',{1}", EscapeSql(printerInfo.ReservePrinter), Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintComboLine] = N'{0}',{1}", printerInfo.FlagPrintComboLine, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintItemListByProductPrinter] = N'{0}',{1}", printerInfo.FlagPrintItemListByProductPrinter, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintItemListByKitchenPrinter] = N'{0}',{1}", printerInfo.FlagPrintItemListByKitchenPrinter, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintItemListByCustomerPrinter] = N'{0}',{1}", printerInfo.FlagPrintItemListByCustomerPrinter, Environment.NewLine);
            sb.AppendFormat("\t\t[PrintKitchenList] = N'{0}',{1}", printerInfo.FlagPrintKitchenList, Environment.NewLine);
            sb.AppendFormat("\t\t[PrintCustomerList] = N'{0}',{1}", printerInfo.FlagPrintCustomerList, Environment.NewLine);
            sb.AppendFormat("\t\t[PrintItemListByProductPrinterToSecondPrinter] = N'{0}',{1}", printerInfo.PrintItemListByProductPrinterToSecondPrinter, Environment.NewLine);
            sb.AppendFormat("\t\t[PagerSize] = N'{0}',{1}", printerInfo.PagerSize, Environment.NewLine);
            sb.AppendFormat("\t\t[PrinterType] = N'{0}',{1}", printerInfo.PrinterType, Environment.NewLine);
            sb.AppendFormat("\t\t[PrintMode] = N'{0}',{1}", printerInfo.PrintMode, Environment.NewLine);

            // Every update marks the row with FlagSyncToServer = 'False' (Boolean.ToString), so it
            // counts as changed and not yet synced.
            sb.AppendFormat("\t\t[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            // printerInfo.Id picks the single row; when no row has that id nothing changes.
            sb.AppendFormat("\t\t[PrinterID] = '{0}';{1}", printerInfo.Id, Environment.NewLine);

            string strSQL = sb.ToString();

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();

            // Without a connection the update is skipped silently; exceptions from ExecuteNonQuery
            // are not caught here.
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSQL);

                ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// Inserts a new row and returns the same PrinterInfo instance with Id set to the identity
        /// the database assigned, or null if no connection was available.
        /// </summary>
        public static PrinterInfo Insert(PrinterInfo printerInfo)
        {
            StringBuilder sb = new StringBuilder();
            // PrinterID is left out so the database assigns it. The 22 columns listed here must
            // stay in the same order as the 22 values below, because they are matched by position.
            sb.AppendFormat("INSERT INTO [dbo].[Printer] ({0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrinterName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDetail],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagKitchenMonitorEnable],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[KitchenMonitorAddress],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[KitchenMonitorPort],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagSplitPrint],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[RestartPrintServiceFilePath],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PhysicalPrinter] ,{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[ReservePrinter]  ,{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagIncrease],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrintReceiptInterval],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintComboLine],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintItemListByProductPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintItemListByKitchenPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagPrintItemListByCustomerPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrintKitchenList],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrintCustomerList],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrintItemListByProductPrinterToSecondPrinter],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PagerSize],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrinterType],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PrintMode]{0}", Environment.NewLine);
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);

            // Values follow the column order above; string values pass through EscapeSql and the
            // rest are written by ToString inside N'...' literals.
            sb.AppendFormat("\t\tN'{0}',{1}", EscapeSql(printerInfo.Name), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagDetail, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagKitchenMonitorEnable, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", EscapeSql(printerInfo.KitchenMonitorAddress), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.KitchenMonitorPort, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagSplitPrint, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}', {1}", EscapeSql(printerInfo.RestartPrintServiceFilePath), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", EscapeSql(printerInfo.PhysicalPrinter), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", EscapeSql(printerInfo.ReservePrinter), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagIncrease, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.PrintReceiptInterval, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagPrintComboLine, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagPrintItemListByProductPrinter, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagPrintItemListByKitchenPrinter, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagPrintItemListByCustomerPrinter, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagPrintKitchenList, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.FlagPrintCustomerList, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.PrintItemListByProductPrinterToSecondPrinter, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.PagerSize, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", printerInfo.PrinterType, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}' {1}", printerInfo.PrintMode, Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            // Runs in the same batch as the INSERT, so SCOPE_IDENTITY returns this row's identity;
            // the CAST to int is what lets the (Int32) unboxing below succeed, because
            // SCOPE_IDENTITY itself returns a numeric type.
            sb.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string strSQL = sb.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                Int32 id = (Int32)SqlHelper.ExecuteScalar(connection, System.Data.CommandType.Text, strSQL);
                ConnectionPool.ConnectionPool.Close(connection);
                // The caller's object is mutated in place; the return value is that same instance.
                printerInfo.Id = id;
                return printerInfo;
            }
            else
                return null;
        }


        /// <summary>
        /// Soft delete: rows matching the raw SQL condition get FlagBeDeleted = '1' and are marked
        /// unsynced. The rows stay in the table, which is why the list queries filter on the flag.
        /// </summary>
        public static void Delete(String condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [Printer]{0}", Environment.NewLine);
            sb.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            // With a null or empty condition no WHERE clause is added, so every row in the table
            // is flagged as deleted.
            if (!String.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE {0}", condition);
            string strSQL = sb.ToString();

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();

            if (connection != null)
            {
                // Skipped silently when no connection is available; exceptions from
                // ExecuteNonQuery reach the caller.
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSQL);

                ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        #endregion

        #region Public Methods
        public PrinterInfo GetPrint(int printId)
        {
            // The integer id is quoted, e.g. 7 gives [PrinterID] = '7', and the server converts it
            // for the comparison.
            String condition = String.Format("[PrinterID] = '{0}'", printId);

            return GetPrinterInfo(condition);
        }

        public PrinterInfo GetPrintByName(String printerName)
        {
            // The name is escaped because it is embedded in a quoted literal. GetPrinterInfo
            // applies no soft-delete filter, so a deleted printer with this name can still be
            // found.
            String condition = String.Format("[PrinterName] = '{0}'", EscapeSql(printerName));

            return GetPrinterInfo(condition);
        }

        public List<PrinterInfo> GetAllPrints()
        {
            // A null condition means only the soft-delete filter applies, giving every non-deleted
            // printer ordered by PrinterType.
            return GetPrinterInfos(null);
        }

        public void Delete(PrinterInfo printerInfo)
        {
            // Delegates to the static soft delete for the single row with this printer's Id.
            String condition = String.Format("[PrinterID] = '{0}'", printerInfo.Id);

            Delete(condition);
        }

        /// <summary>
        /// Reports whether any Product row points at this printer, e.g. before it is deleted.
        /// Soft-deleted products are counted too, since the query does not filter on a deletion
        /// flag.
        /// </summary>
        public Boolean IsReferenced(PrinterInfo printerInfo)
        {
            String sql = "SELECT count(*)" + Environment.NewLine
                       + "  FROM [Product]" + Environment.NewLine
                       + "  WHERE [PrinterID] = @PrinterId";
            // Unlike the rest of the class, this query passes the id as a typed parameter instead
            // of formatting it into the SQL text.
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@PrinterId", System.Data.SqlDbType.Int)
            };
            parameters[0].Value = printerInfo.Id;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();

            if (connection != null)
            {
                // count(*) returns int, so the scalar unboxes directly to Int32.
                Int32 count = (Int32)SqlHelper.ExecuteScalar(connection, System.Data.CommandType.Text, sql, parameters);

                ConnectionPool.ConnectionPool.Close(connection);

                // Any count above zero counts as referenced; with no connection the method reports
                // false.
                return (count == 0 ? false : true);
            }
            else
                return false;
        }

        #endregion
    }
}
