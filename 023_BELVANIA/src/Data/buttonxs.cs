/*
 * Runs three report stored procedures and returns each result table's DefaultView. Each method
 * gets a connection from DatabaseHelper, fills a new DataTable through a SqlDataAdapter, and
 * closes the connection in a finally block. The top-five sales and top-five shortage queries also
 * rename a single "Others" row with a localized label. Nothing is shared between the methods, so
 * they can be called in any order.
 */
using System.Data;
using System.Data.SqlClient;
namespace BELVANIA.Data
{
    public  class buttonxs
    {
        public DataView GetSaleData()
        {
            SqlConnection con = DatabaseHelper.GetDatabaseConnection();
            try
            {
                //Load dataset with data from the stored procedure "spRptGetTop5SalesProduct"
                string sqlcmd = "spRptGetTop5SalesProduct";
                SqlDataAdapter adap = new SqlDataAdapter(sqlcmd, con);
                DataTable tb = new DataTable("SalesOrderDetail");
                // Fill opens the connection if it is closed and puts it back in its earlier state;
                // the finally block still closes it in case it was returned already open.
                adap.Fill(tb);

                try
                {
                    // The label is replaced only when exactly one row matches; zero or several
                    // matches leave the table as it is. Any exception here is swallowed, so the
                    // view is still returned with the label unchanged.
                    DataRow[] row = tb.Select("ProductName='Others'");
                    if (row.Length == 1)
                    {
                        row[0]["ProductName"] = BELVANIA.Language.Get("Others", "Others");
                    }
                }catch
                {
                }
                return tb.DefaultView;
            }
            catch(SqlException excep)
            {
                // Only SqlException is caught, and it is passed on to the caller; the finally
                // block still closes the connection.
                throw excep;
            }
            finally { con.Close(); }

		}
        public DataView GetData()
        {
            SqlConnection con = DatabaseHelper.GetDatabaseConnection();
            try
            {
                //Load dataset with data from the stored procedure "spGetGrossSalesByLastWeek"
                string sqlcmd = "spGetGrossSalesByLastWeek";
                SqlDataAdapter adap = new SqlDataAdapter(sqlcmd, con);
                DataTable tbgrossSales = new DataTable("SalesOrder");
                adap.Fill(tbgrossSales);
                // Unlike the other two reports, this one leaves the rows as the procedure returned
                // them.
                return tbgrossSales.DefaultView;
            }
            catch(SqlException excep)
            {
                throw excep;
            }
            finally { con.Close(); }

		}


        //Stored Procedure for getting short history
        //by calling stored procedure spRptGetTop5ShortageProducts
        public DataView GetData2()
        {
            SqlConnection con = DatabaseHelper.GetDatabaseConnection();
            try
            {
                //Load dataset with data from the stored procedure "spRptGetTop5ShortageProducts"
                string sqlcmd = "spRptGetTop5ShortageProducts";
                SqlDataAdapter adap = new SqlDataAdapter(sqlcmd, con);
                DataTable tbShortage = new DataTable("Inventory");
                adap.Fill(tbShortage);
                try
                {
                    // Same rule as the sales report: only a single "Others" row is relabeled, and
                    // failures are ignored.
                    DataRow[] row = tbShortage.Select("ProductName='Others'");
                    if (row.Length == 1)
                    {
                        row[0]["ProductName"] = BELVANIA.Language.Get("Others", "Others");
                    }
                }
                catch
                {
                }
                return tbShortage.DefaultView;
            }
            catch(SqlException excep)
            {
                throw excep;
            }
            finally { con.Close(); }

		}


	}
}
