/*
 * Builds the DataAccess object that every table class starts from. It copies server, login,
 * connection string and the other connection settings from the system constants, picks the data
 * source, and tags the object with a data set name and a program name. It then handles the day's
 * error and transaction log files before returning. Callers fill in the SQL text afterward and
 * pass the object to DataAccess's retrieve or update calls.
 */
using System;

using Utility;
using Utility.Entity;

namespace Utility.Data
{
    public class AssignDataBaseInformation
    {
        public static Utility.Entity.DataAccess _AssignAccessDataBaseData(TableSystemConstants _systemConstants, string _dataSetName)
        {
            Utility.Entity.DataAccess _dataAccess = Utility.Entity.DataAccess._InitializeDataAccess();

            _dataAccess._ServerName = _systemConstants._DBServerName;
            _dataAccess._UserID = _systemConstants._DBUserID;
            _dataAccess._UserPassword = _systemConstants._DBPassword;
            
            _dataAccess._ServerIPAddress = _systemConstants._ServerIPAddress;
            // An address that is empty or all spaces falls back to "." as the data source; a null
            // address would throw here, because Trim is called on it.
            if (_dataAccess._ServerIPAddress.Trim().Length == 0)
            {
                _dataAccess._DataSource = ".";
            }
            else
            {
                _dataAccess._DataSource = _dataAccess._ServerIPAddress;
            }

             _dataAccess._ConnectionString = _systemConstants._ConnectionString;
            _dataAccess._ImmersionType = _systemConstants._ImmersionType;
            _dataAccess._DataSetName = _dataSetName;

            string _fileName = "";
            
            // The program name is stored with a fixed banner prefix in front of it.
            _dataAccess._ClassName = "   ***** Program Name = " + _systemConstants._ClassName;
            _dataAccess._LogFilePath = _systemConstants._LoginDirectory + @"\";

            // Builds a zero-padded year, month and day stamp, e.g. month 3 and day 9 become "03"
            // and "09", so each day gets its own log file names.
            _dataAccess._LogFileDateTimeString =
                string.Format("{0:D4}", DateTime.Now.Year) +
                string.Format("{0:D2}", DateTime.Now.Month) +
                string.Format("{0:D2}", DateTime.Now.Day);

            System.IO.StreamReader _streamReader =
                DataAccess._OpenStreamReader(_dataAccess._LogFilePath,
                _dataAccess._LogFileDateTimeString + "_ErrorLog", "TXT", out _fileName);

            // A null name reported by _OpenStreamReader leads only to closing the returned reader;
            // any other value opens a writer on the same name without append and closes it
            // straight away.
            if (_fileName == null)
            {
                _streamReader.Close();
            }
            else
            {
                System.IO.StreamWriter _streamWriter =
                    DataAccess._OpenStreamWriterWithoutAppend(_dataAccess._LogFilePath,
                    _dataAccess._LogFileDateTimeString + "_ErrorLog", "TXT", out _fileName);

                DataAccess._CloseStreamWriter(_streamWriter);
            }

            // Same handling as for the error log, repeated for the transaction log file.
            _streamReader =
                DataAccess._OpenStreamReader(_dataAccess._LogFilePath,
                _dataAccess._LogFileDateTimeString + "_TransactLog", "TXT", out _fileName);

            if (_fileName == null)
            {
                _streamReader.Close();
            }
            else
            {
                System.IO.StreamWriter _streamWriter =
                    DataAccess._OpenStreamWriterWithoutAppend(_dataAccess._LogFilePath,
                    _dataAccess._LogFileDateTimeString + "_TransactLog", "TXT", out _fileName);

                DataAccess._CloseStreamWriter(_streamWriter);
            }

            return (_dataAccess);
        }
    }
}
