/*
 * Holds static database helpers: one inserts a Material row, and two fetch the rows whose name
 * equals a given string exactly. Each call takes its own connection from DatabaseHelper, passes
 * values as SQL parameters, and closes the connection once the command or fill has finished.
 */
namespace BELVANIA
{
    using BELVANIA.Data;
    using System.Data;
    using System.Data.SqlClient;

    public class Recipe
    {
        public static bool AddMaterial(int MeasureUnitID, string materialName, string toRecord, string usedForFishSummary)
        {
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            string cmdText = "insert into Material(MeasureUnitID,MaterialName,ToRecord,UsedForFishSummary) values(@MeasureUnitID,@MaterialName,@ToRecord,@UsedForFishSummary)";
            SqlCommand command = new SqlCommand(cmdText, databaseConnection);
            command.Parameters.AddWithValue("@MeasureUnitID", MeasureUnitID);
            // Null strings become empty strings because a parameter whose value is null is not
            // sent at all, and the insert would then fail for a missing parameter.
            command.Parameters.AddWithValue("@MaterialName", materialName ?? string.Empty);
            command.Parameters.AddWithValue("@ToRecord", toRecord ?? string.Empty);
            command.Parameters.AddWithValue("@UsedForFishSummary", usedForFishSummary ?? string.Empty);
            int num = command.ExecuteNonQuery();
            if (databaseConnection.State != ConnectionState.Closed)
            {
                databaseConnection.Close();
            }
            // ExecuteNonQuery returns the number of affected rows, so one inserted row gives true.
            return (num > 0);
        }

        public static DataSet GetProductCategoriesByName(string productCategoryName)
        {
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            string selectCommandText = "select ProductCategoryID,ProductCategoryName from ProductCategory where ProductCategoryName=@ProductCategoryName";
            SqlDataAdapter adapter = new SqlDataAdapter(selectCommandText, databaseConnection);
            adapter.SelectCommand.Parameters.AddWithValue("@ProductCategoryName", productCategoryName ?? string.Empty);
            DataSet dataSet = new DataSet();
            // Results go into a DataSet table named tb; callers must use that name to reach the
            // ProductCategoryID and ProductCategoryName columns.
            adapter.Fill(dataSet, "tb");
            if (databaseConnection.State != ConnectionState.Closed)
            {
                databaseConnection.Close();
            }
            return dataSet;
        }

        public static DataSet GetMaterialsByName(string materialName)
        {
            SqlConnection databaseConnection = DatabaseHelper.GetDatabaseConnection();
            string selectCommandText = "select MaterialID,MaterialName from Material where MaterialName=@MaterialName";
            SqlDataAdapter adapter = new SqlDataAdapter(selectCommandText, databaseConnection);
            // Matching is by equality on MaterialName, so a partial name finds nothing; whether
            // case matters depends on the database collation.
            adapter.SelectCommand.Parameters.AddWithValue("@MaterialName", materialName ?? string.Empty);
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet, "tb");
            if (databaseConnection.State != ConnectionState.Closed)
            {
                databaseConnection.Close();
            }
            return dataSet;
        }
    }
}
