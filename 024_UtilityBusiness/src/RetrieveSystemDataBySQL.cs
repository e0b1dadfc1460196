using Utility.Entity;

namespace Utility.Business
{
    public class RetrieveSystemDataBySQL
    {
        /// <summary>
        /// The name of the host the SQL Server runs on, or "" when the query failed.
        /// </summary>
        public static string _RetrieveHostNameRunningServer(TableSystemConstants _systemConstants)
        {
            DataAccess _dataAccess = Utility.Data.RetrieveSystemDataBySQL._RetrieveHostNameRunningServer(_systemConstants);
            if (_dataAccess._ErrorMessage != null || _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows.Count == 0)
            {
                return "";
            }
            return _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows[0]["hostName"].ToString();
        }
    }
}
