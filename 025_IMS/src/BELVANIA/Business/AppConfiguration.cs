using System;
using System.Data.SqlClient;

namespace BELVANIA.Business
{
    /// <summary>
    /// The settings of table Configuration (ConfigItem, ConfigValue) in IntelliConsole, read on
    /// the server the IMS is connected to (BELVANIA.Language._systemConstants).
    /// </summary>
    public class AppConfiguration
    {
        /// <summary>
        /// The setting as a bool; the default when the row is missing, unreadable or unreachable.
        /// </summary>
        public static bool GetValue(string key, bool defaultValue)
        {
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(BELVANIA.Language._systemConstants, "Configuration");
            string connectionString = String.Format("{0};Initial Catalog={1};", Utility.Data.DataAccess._SetDataBaseConnectionString(_elDataAccess), "IntelliConsole");
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand("SELECT [ConfigValue] FROM [dbo].[Configuration] WHERE [ConfigItem]=@ConfigItem", connection))
                {
                    command.Parameters.AddWithValue("@ConfigItem", key);
                    connection.Open();
                    object value = command.ExecuteScalar();
                    bool result;
                    if (value == null || value == DBNull.Value) return defaultValue;
                    string text = value.ToString().Trim();
                    if (text == "1") return true;
                    if (text == "0") return false;
                    return bool.TryParse(text, out result) ? result : defaultValue;
                }
            }
            catch (SqlException)
            {
                return defaultValue;
            }
        }
    }
}
