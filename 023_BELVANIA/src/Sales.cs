/*
 * Loads report data for sales charts, and each method returns the DefaultView of a freshly filled
 * DataTable. Three methods run a named stored procedure; the rest select the Top10TestData rows
 * for one fixed product name. Each method takes a connection from DatabaseHelper, fills through a
 * SqlDataAdapter, and closes the connection in a finally block, so it is released whether the fill
 * succeeds or throws. The returned view stays usable after the connection is closed because its
 * rows are held in memory.
 */
namespace BELVANIA
{
    using BELVANIA.Data;
    using System.Data;
    using System.Data.SqlClient;

    public class Sales
    {
        /// <summary>
        /// Sends the stored procedure name as plain command text. SQL Server runs a batch whose
        /// only statement is a procedure name as a call to that procedure, so CommandType is not
        /// changed.
        /// </summary>
        public DataView GetSaleData()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "spRptGetLast30DaysTop5SalesProduct";
                // The table is created fresh here and Fill adds columns from the result set's
                // schema, so no two calls share results.
                DataTable dataTable = new DataTable("SalesOrderDetail");
                // Fill opens the connection if it is closed and closes it again afterwards; an
                // already open connection is left open, which is what the explicit close below
                // handles.
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                // The view wraps the filled table, so the caller gets rows without a live
                // connection. The DataTable name is only a label and does not affect the query.
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                // Rethrows the SqlException so the caller handles database errors; the finally
                // block still closes the connection on the way out.
                throw exception;
            }
            finally
            {
                // Closing an already closed SqlConnection does nothing, so both this close and the
                // one inside the try can run without error.
                databaseConnection.Close();
            }
            return defaultView;
        }

        /// <summary>
        /// Follows GetSaleData step for step; only the procedure name differs, here
        /// spRptGetLast30DaysTop5SalesQuantity.
        /// </summary>
        public DataView GetSaleData1()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "spRptGetLast30DaysTop5SalesQuantity";
                DataTable dataTable = new DataTable("SalesOrderDetail");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        /// <summary>
        /// Selects every column of Top10TestData for one product. The product name is written into
        /// the SQL text, so changing it means editing the literal, and any quote inside a name
        /// would have to be doubled.
        /// </summary>
        public DataView GetSaleData10()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "select * from Top10TestData where productname='Meat Pie Dinner'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                // Non-SQL exceptions thrown by Fill are not caught here, but they still pass
                // through the finally block, which closes the connection.
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        /// <summary>
        /// Sends the same query text as GetSaleData10, so both methods return the same rows.
        /// </summary>
        public DataView GetSaleData11()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "select * from Top10TestData where productname='Meat Pie Dinner'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        public DataView GetSaleData12()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                // The parentheses and spaces in this product name are fine inside a quoted SQL
                // literal.
                string cmdText = "select * from Top10TestData where productname='Salmon (Wild) 2 pc'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                // This try has no explicit close; the finally block alone closes the connection.
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        public DataView GetSaleData13()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                // Same pattern as GetSaleData12, filtered to Salmon Salad.
                string cmdText = "select * from Top10TestData where productname='Salmon Salad'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        /// <summary>
        /// Runs spGetSalesbyGrossAmountinLast12Months in the same way as GetSaleData; the columns
        /// come from that procedure.
        /// </summary>
        public DataView GetSaleData2()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "spGetSalesbyGrossAmountinLast12Months";
                DataTable dataTable = new DataTable("SalesOrderDetail");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        public DataView GetSaleData3()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                // Like GetSaleData12, this method relies only on the finally block to close the
                // connection.
                string cmdText = "select * from Top10TestData where productname='Calamari Dinner'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        /// <summary>
        /// GetSaleData4 closes the connection inside the try and again in finally, like
        /// GetSaleData.
        /// </summary>
        public DataView GetSaleData4()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "select * from Top10TestData where productname='Cod 2 pc'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        /// <summary>
        /// From GetSaleData4 through GetSaleData9, the bodies match GetSaleData10 apart from the
        /// product name in the WHERE clause.
        /// </summary>
        public DataView GetSaleData5()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "select * from Top10TestData where productname='Cod Salad Dinner'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        public DataView GetSaleData6()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                // Equality on productname means the literal must match the stored name character
                // for character, except for differences the collation ignores, such as trailing
                // spaces.
                string cmdText = "select * from Top10TestData where productname='Fish or Oyster Burger'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        public DataView GetSaleData7()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                // Halibut 1 pc and Halibut 2 pc (next method) are separate filters; neither query
                // returns the other's rows.
                string cmdText = "select * from Top10TestData where productname='Halibut 1 pc'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        public DataView GetSaleData8()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                // Each call returns a new DataView, so sorting or filtering one chart's view does
                // not change another's.
                string cmdText = "select * from Top10TestData where productname='Halibut 2 pc'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }

        /// <summary>
        /// Last of the single-product queries; a product with no rows in Top10TestData yields an
        /// empty view, not null.
        /// </summary>
        public DataView GetSaleData9()
        {
            DataView defaultView;
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            try
            {
                string cmdText = "select * from Top10TestData where productname='Halibut Salad Dinner'";
                DataTable dataTable = new DataTable("Top10TestData");
                new SqlDataAdapter(cmdText, databaseConnection).Fill(dataTable);
                if (databaseConnection.State != ConnectionState.Closed)
                {
                    databaseConnection.Close();
                }
                defaultView = dataTable.DefaultView;
            }
            catch (SqlException exception)
            {
                // The catch covers only the try block. An exception from GetDatabaseConnection,
                // which is called before the try, reaches the caller with no close attempted.
                throw exception;
            }
            finally
            {
                databaseConnection.Close();
            }
            return defaultView;
        }
    }
}
