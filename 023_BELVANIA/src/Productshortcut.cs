/*
 * Static helpers that read product shortcut data and soft-delete it, using plain ADO.NET. Each
 * call gets its own connection from DatabaseHelper, runs one statement and closes the connection
 * if it is not already closed. The read methods return a DataSet whose single table is named "tb".
 * Every read filters out rows flagged as deleted, and Productdel changes that flag instead of
 * removing rows.
 */
using System.Data;
using System.Windows.Forms;
using BELVANIA.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace BELVANIA
{
    public class Productshortcut
    {
        public static DataSet ProductCategory()
        {
            SqlConnection sqlcon = DatabaseHelper.GetDatabaseConnection();
            string strSQL = "select ProductCategoryID,ProductCategoryName from ProductCategory  WHERE [FlagBeDeleted] = '0' ";
            SqlDataAdapter da = new SqlDataAdapter(strSQL, sqlcon);
            DataSet ds = new DataSet();

            // SqlDataAdapter.Fill opens a closed connection itself and closes it afterwards, so
            // the explicit Close below matters only when the helper hands back a connection that
            // is already open.
            da.Fill(ds, "tb");

            if (sqlcon.State != System.Data.ConnectionState.Closed)
            {
                sqlcon.Close();
            }
            return ds;
        }
        public static DataSet Product(int ProductCategoryID)
        {
            SqlConnection sqlcon = DatabaseHelper.GetDatabaseConnection();
            // Leaves out products flagged as shortcuts as well as deleted ones; the category is
            // passed as a parameter.
            string strSQL = "select ProductID,b.ProductCategoryID,ProductName,a.FlagBeDeleted,a.FlagIsShortcut from Product as a inner join ProductCategory as b on (a.ProductCategoryID=b.ProductCategoryID) WHERE  b.ProductCategoryID=@ProductCategoryID and a.[FlagBeDeleted] = '0' and  a.[FlagIsShortcut] ='0' ";
            SqlDataAdapter da = new SqlDataAdapter(strSQL, sqlcon);
            da.SelectCommand.Parameters.Add(new SqlParameter("@ProductCategoryID", ProductCategoryID));
            DataSet ds = new DataSet();

            da.Fill(ds, "tb");
            if (sqlcon.State != System.Data.ConnectionState.Closed)
            {
                sqlcon.Close();
            }
            return ds;
        }

        public static DataSet ProductsShortcut(int Product)
        {
            SqlConnection sqlcon = DatabaseHelper.GetDatabaseConnection();
            // Lists the products that a shortcut product bundles, with quantity and with price
            // from ProductPrice. An associated product with several price rows appears once per
            // price row, and one with none is dropped by the inner join. Concatenating 0 builds
            // the deleted-flag literal '0'.
            string strSQL = "select ProductShortcutID,a.ProductID,c.ProductName,Quantity,d.Price,a.FlagBeDeleted" +
                          "  from ProductShortcut as a inner join Product as c on (a.AssociatedProductID=c.ProductID)" +
                          " inner join ProductPrice as d on (c.ProductID=d.ProductID)" +
            "  where a.ProductID=@ProductID and a.[FlagBeDeleted]='" + 0 + "'";

            SqlDataAdapter da = new SqlDataAdapter(strSQL, sqlcon);
            da.SelectCommand.Parameters.Add(new SqlParameter("@ProductID", Product));
            DataSet ds = new DataSet();
            da.Fill(ds, "tb");
            if (sqlcon.State != System.Data.ConnectionState.Closed)
            {
                sqlcon.Close();
            }
            return ds;
        }



        /// <summary>
        /// Sets FlagBeDeleted to the given value: passing 0 makes the shortcut appear again in
        /// ProductsShortcut, and any other value hides it. Returns true when at least one row
        /// changed.
        /// </summary>
        public static bool Productdel(int ProductShortcutID, int FlagBeDeleted)
        {
            SqlConnection sqlcon = DatabaseHelper.GetDatabaseConnection();
            string strSQL = "update ProductShortcut set [FlagBeDeleted]=@FlagBeDeleted where ProductShortcutID=@ProductShortcutID";
            SqlCommand dbCmd = new SqlCommand(strSQL, sqlcon);
            dbCmd.Parameters.Add(new SqlParameter("@FlagBeDeleted", FlagBeDeleted));
            dbCmd.Parameters.Add(new SqlParameter("@ProductShortcutID", ProductShortcutID));
            // Unlike Fill, ExecuteNonQuery does not open the connection, so this call needs
            // GetDatabaseConnection to return an open one.
            int Retval = dbCmd.ExecuteNonQuery();

            if (sqlcon.State != System.Data.ConnectionState.Closed)
            {
                sqlcon.Close();
            }
            if (Retval > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the same query as ProductCategory.
        /// </summary>
        public static DataSet GetActiveProductCategories()
        {
            SqlConnection sqlcon = DatabaseHelper.GetDatabaseConnection();
            string strSQL = "select ProductCategoryID,ProductCategoryName from ProductCategory  WHERE [FlagBeDeleted] = '0'";
            SqlDataAdapter da = new SqlDataAdapter(strSQL, sqlcon);
            DataSet ds = new DataSet();

            da.Fill(ds, "tb");
            if (sqlcon.State != System.Data.ConnectionState.Closed)
            {
                sqlcon.Close();
            }

            return ds;
        }
    }

}
