/*
 * Static helpers that read and write the ProductCategory, Product and ProductShortcut tables, plus
 * a weekly workload summary built from time punches. Each method takes its own connection from
 * DatabaseHelper.GetDatabaseConnection and runs a single statement. It then closes the connection
 * if it is still open, and returns either a DataSet whose one table is named "tb" or a count of
 * affected rows. Reads go through SqlDataAdapter.Fill, which opens a closed connection itself,
 * while writes call ExecuteNonQuery, which needs the connection already open. Nothing is kept
 * between calls, so the methods can be used in any order.
 */
using System.Windows.Forms;
using BELVANIA.Data;
using System.Data;
using System.Data.SqlClient;

namespace BELVANIA
{
    public class Workload
    {
        public static DataSet GetLastWeekWorkloads()
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            // The inner query sums each user's minutes from punch entries whose EndTime falls in
            // the week and year of the date one week before today. It turns the sum into hours
            // with /60.0 and labels it, and the outer query counts users per label. Example: 1500
            // minutes is 25.0 hours, so Medium, and 1190 minutes is about 19.83, so Low. BETWEEN
            // is inclusive, so exactly 30.0 is Medium and 30.02 is High. A label with no users
            // yields no row, so the table can have fewer than three rows.
            string aosql = "select WeekNum, Workload, count(*) NumOfEmployees from (select datepart(wk, EndTime) as WeekNum,case  when SUM(datediff(mi, starttime, endtime))/60.0 < 20 then 'Low' when SUM(datediff(mi, starttime, endtime))/60.0 between 20 and 30 then 'Medium' else 'High' end AS Workload,u.FirstName from dbo.WorkerTimePunchEntry w inner join [User] u on w.UserID = u.UserID where datepart(wk, EndTime) = datepart(wk, dateadd(wk, -1, getdate())) and datepart(yy, EndTime) = datepart(yy, dateadd(wk, -1, getdate())) group by u.UserID, u.FirstName, datepart(wk, EndTime)) hr group by WeekNum, Workload";
            SqlDataAdapter aosqlDap = new SqlDataAdapter(aosql, aosqlConn);
            DataSet aodatachart = new DataSet();
            // Callers read the result as Tables["tb"]; every DataSet method here uses that table
            // name.
            aosqlDap.Fill(aodatachart, "tb");
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aodatachart;
        }        
        /// <summary>
        /// Returns every category with no filter and no ORDER BY, so row order is whatever the
        /// server gives.
        /// </summary>
        public static DataSet GetProductCategories()
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "select ProductCategoryID,ProductCategoryName from ProductCategory";
            SqlDataAdapter aosqlDap = new SqlDataAdapter(aosql, aosqlConn);
            DataSet aodatachart = new DataSet();
            aosqlDap.Fill(aodatachart, "tb");
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aodatachart;
        }
        /// <summary>
        /// The integer ID goes into the SQL text as a quoted literal compared with
        /// ParentCategoryID; an ID with no children gives an empty table.
        /// </summary>
        public static DataSet GetChildCategories(int parentCategoryID)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            // Returns only the direct children of parentCategoryID. Deeper levels need one call per
            // child ID.
            string aosql = "select ProductCategoryID,ParentCategoryID,ProductCategoryName,Description from ProductCategory where ParentCategoryID='" + parentCategoryID + "'";
            SqlDataAdapter aosqlDap = new SqlDataAdapter(aosql, aosqlConn);
            DataSet aodatachart = new DataSet();
            aosqlDap.Fill(aodatachart, "tb");
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aodatachart;
        }
        /// <summary>
        /// Inserts one category under ParentCategoryID and returns the row count from
        /// ExecuteNonQuery, which is 1 when the insert succeeds. Name and description are bound as
        /// parameters, while the parent ID is written into the text.
        /// </summary>
        public static int AddProductCategory(string ProductCategoryName, int ParentCategoryID, string Description)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "insert into ProductCategory(ProductCategoryName,ParentCategoryID,Description) values(@ProductCategoryName,'" + ParentCategoryID + "',@Description)";
            SqlCommand aosqlCmd = new SqlCommand(aosql, aosqlConn);
            // A parameter whose value is null counts as not supplied, so a null name or
            // description is stored as an empty string instead.
            aosqlCmd.Parameters.AddWithValue("@ProductCategoryName", ProductCategoryName ?? string.Empty);
            aosqlCmd.Parameters.AddWithValue("@Description", Description ?? string.Empty);
            int aosqlDap = aosqlCmd.ExecuteNonQuery();
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aosqlDap;
        }
        public static DataSet GetProductCategoryIDs()
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "select ProductCategoryID from ProductCategory";
            SqlDataAdapter aosqlDap = new SqlDataAdapter(aosql, aosqlConn);
            DataSet aodatachart = new DataSet();
            aosqlDap.Fill(aodatachart, "tb");
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aodatachart;
        }

        /// <summary>
        /// Removes the row with this ID and returns how many rows went, so 0 means no such
        /// category. Rows whose ParentCategoryID points at it are not touched by this statement.
        /// </summary>
        public static int DeleteProductCategory(int ProductCategoryID)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "delete from ProductCategory where ProductCategoryID='" + ProductCategoryID + "'";
            SqlCommand aosqlCmd = new SqlCommand(aosql, aosqlConn);
            int aosqlDap = aosqlCmd.ExecuteNonQuery();
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aosqlDap;
        }

        /// <summary>
        /// Changes name and description only, and ParentCategoryID stays as it was. Returns the
        /// affected row count, which is 0 when the ID does not exist. Null text is stored as an
        /// empty string, as in AddProductCategory.
        /// </summary>
        public static int UpdateProductCategory(int ProductCategoryID, string ProductCategoryName, string Description)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "update ProductCategory set ProductCategoryName=@ProductCategoryName,Description=@Description where ProductCategoryID='" + ProductCategoryID + "'";
            SqlCommand aosqlCmd = new SqlCommand(aosql, aosqlConn);
            aosqlCmd.Parameters.AddWithValue("@ProductCategoryName", ProductCategoryName ?? string.Empty);
            aosqlCmd.Parameters.AddWithValue("@Description", Description ?? string.Empty);
            int aosqlDap = aosqlCmd.ExecuteNonQuery();
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aosqlDap;
        }


        /// <summary>
        /// FlagIsShortcut is returned too, though every row here has it set to 1.
        /// </summary>
        public static DataSet GetShortcutProducts()
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            // 只查询[FlagIsShortcut] = '1'的物料(即可以进行快捷物料的物料)
            string aosql = "select ProductID,ProductName,FlagIsShortcut from Product  WHERE [FlagIsShortcut] = '1' ";
            SqlDataAdapter aosqlDap = new SqlDataAdapter(aosql, aosqlConn);
            DataSet aodatachart = new DataSet();
            aosqlDap.Fill(aodatachart, "tb");
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aodatachart;
        }

        /// <summary>
        /// Lists the active shortcut lines of one product. The join is on AssociatedProductID, so
        /// ProductName is the associated product's name, not that of Product itself. Lines whose
        /// associated product is missing from Product drop out. Only FlagBeDeleted 0 matches, which
        /// is how Productdel hides a line.
        /// </summary>
        public static DataSet GetProductShortcuts(int Product)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "select ProductShortcutID,a.ProductID,c.ProductName,Quantity,a.FlagBeDeleted from ProductShortcut as a inner join Product as c on (a.AssociatedProductID=c.ProductID) where a.ProductID='" + Product + "' and  a.[FlagBeDeleted]='" + 0 + "'";
            SqlDataAdapter aosqlDap = new SqlDataAdapter(aosql, aosqlConn);
            DataSet aodatachart = new DataSet();
            aosqlDap.Fill(aodatachart, "tb");
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aodatachart;
        }

        /// <summary>
        /// Products whose FlagBeDeleted is 0; any other value is treated as deleted and left out.
        /// </summary>
        public static DataSet GetActiveProducts()
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "select ProductID,ProductName from Product  WHERE [FlagBeDeleted] = '0' ";
            SqlDataAdapter aosqlDap = new SqlDataAdapter(aosql, aosqlConn);
            DataSet aodatachart = new DataSet();
            aosqlDap.Fill(aodatachart, "tb");
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            return aodatachart;
        }
        /// <summary>
        /// Inserts one shortcut line linking ProductID to AssociatedProductID with a quantity, each
        /// value written into the SQL text. Nothing looks for an existing line with the same pair,
        /// so two calls give two rows. A FlagBeDeleted other than 0 creates a line that
        /// GetProductShortcuts does not list.
        /// </summary>
        public static bool Productadd(int ProductID, int AssociatedProductID, decimal Quantity, int FlagBeDeleted)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();

            string aosql = "insert into ProductShortcut(ProductID,AssociatedProductID,Quantity,FlagBeDeleted) values('" + ProductID + "','" + AssociatedProductID + "','" + Quantity + "','" + FlagBeDeleted + "')";

            SqlCommand aosqlCmd = new SqlCommand(aosql, aosqlConn);
            int aosqlDap = aosqlCmd.ExecuteNonQuery();
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            if (aosqlDap > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Changes only the quantity of one shortcut line, whether or not that line is flagged
        /// deleted. Returns false when no row has this ProductShortcutID.
        /// </summary>
        public static bool ProductEdit(int ProductShortcutID, decimal Quantity)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();
            string aosql = "update ProductShortcut set [Quantity]='" + Quantity + "' where ProductShortcutID='" + ProductShortcutID + "'";
            SqlCommand aosqlCmd = new SqlCommand(aosql, aosqlConn);
            int aosqlDap = aosqlCmd.ExecuteNonQuery();
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            if (aosqlDap > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is a soft delete: the row stays and only its flag changes. GetProductShortcuts lists only rows
        /// whose flag is 0, so any other value hides the line and 0 shows it again.
        /// </summary>
        public static bool Productdel(int ProductShortcutID, int FlagBeDeleted)
        {
            SqlConnection aosqlConn = DatabaseHelper.GetDatabaseConnection();

            string aosql = "update ProductShortcut set [FlagBeDeleted]='" + FlagBeDeleted + "' where ProductShortcutID='" + ProductShortcutID + "'";
            SqlCommand aosqlCmd = new SqlCommand(aosql, aosqlConn);
            int aosqlDap = aosqlCmd.ExecuteNonQuery();
            if (aosqlConn.State != ConnectionState.Closed)
            {
                aosqlConn.Close();
            }
            // False means no line has this ProductShortcutID; writing the flag's current value
            // still counts as a matched row.
            if (aosqlDap > 0)
            {
                return true;
            }
            return false;
        }
    }
}
