using Utility.Entity;

namespace Utility.Business
{
    /// <summary>
    /// Opens a connection with the settings of the TableSystemConstants to see that the server
    /// answers; the SQL error, if any, is shown under the caller's caption.
    /// </summary>
    public class ConnectSQLServer
    {
        public static bool _ConnectDataBaseServer(TableSystemConstants _systemConstants, string _programText)
        {
            DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "ConnectSQLServer");
            if (Utility.Data.DataAccess._ConnectToDataBase(_dataAccess))
            {
                return true;
            }
            PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _dataAccess._ErrorMessage);
            return false;
        }
    }
}
