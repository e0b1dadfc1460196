/*
 * Lists, adds and edits supplier categories in CodeSupplierCategory by filling SQL templates
 * through string replacement and passing them to the shared Utility.Data helpers. Each method gets
 * a DataAccess for the table, sets its command text, substitutes the value placeholders and the
 * @IMSInventory schema token, then runs it. The read returns the DataAccess holding the result
 * set, and the writes return its error message. Insert and update share _ReplaceValueToField,
 * which also handles the schema token.
 */
using System;
using Utility.Entity;
using System.Data.Sql;
using System.Data.SqlClient;

namespace IMS.InventoryData
{
    public class TableCodeSupplierCategory
    {
        #region Code Table SupplierCategory
        public TableCodeSupplierCategory() 
        { 
        }
        /// <summary>
        /// Returns all categories whose ID is above 0, ordered by englishName, in the DataAccess's
        /// _RetrieveDataSet.
        /// </summary>
        public static DataAccess _RetrieveAllCodeSupplierCategory(TableSystemConstants _systemConstants)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeSupplierCategory");
            string strCommand = "SELECT               CodeSupplierCategory.codeSupplierCategoryID,                                     CodeSupplierCategory.englishName,                                                CodeSupplierCategory.englishDescription,                                         CodeSupplierCategory.unicodeName,                                                CodeSupplierCategory.unicodeDescription                     FROM                 @IMSInventory.CodeSupplierCategory  CodeSupplierCategory    WHERE               (CodeSupplierCategory.codeSupplierCategoryID > 0)            ORDER BY             CodeSupplierCategory.englishName                            ";

            _elDataAccess._SqlCommandString = strCommand;
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
            
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            return _elDataAccess;
        }
        /// <summary>
        /// Runs a plain INSERT with no existence check, so calling it twice with the same name adds
        /// two rows.
        /// </summary>
        public static string _InsertNewCodeSupplierCategory(TableSystemConstants _systemConstants,
             string _englishName, string _englishDescription, string _unicodeName, string _unicodeDescription)
        {

            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeSupplierCategory");
            string strCommand = "INSERT INTO          @IMSInventory.CodeSupplierCategory                                                                      (englishName, englishDescription, unicodeName, unicodeDescription)                   VALUES              (N'@englishName', N'@englishDescription', N'@unicodeName', N'@unicodeDescription')   ";
            

            _elDataAccess._SqlCommandString = strCommand;
            // The schema token is filled inside this call, so the command is complete once it
            // returns.
            _ReplaceValueToField(_elDataAccess, _englishName, _englishDescription, _unicodeName, _unicodeDescription);

            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Rewrites all four text columns of the one row picked by codeSupplierCategoryID, which is
        /// compared as a quoted literal.
        /// </summary>
        public static string _UpdateCodeSupplierCategory(TableSystemConstants _systemConstants,
            string _codeSupplierCategoryID, string _englishName, string _englishDescription, string _unicodeName, 
            string _unicodeDescription)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeSupplierCategory");
            string strCommand = "UPDATE                        @IMSInventory. CodeSupplierCategory                  SET                           englishName = N'@englishName',                                                     englishDescription = N'@englishDescription',                                       unicodeName = N'@unicodeName',                                                     unicodeDescription = N'@unicodeDescription'          WHERE                        (codeSupplierCategoryID = '@codeSupplierCategoryID')  ";

            _elDataAccess._SqlCommandString = strCommand;
            _ReplaceValueToField(_elDataAccess, _englishName, _englishDescription, _unicodeName, _unicodeDescription);
            // The ID gets the same quote doubling inline. A null ID makes String.Replace delete
            // the token and leave an empty quoted literal.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@codeSupplierCategoryID", _codeSupplierCategoryID == null ? null : _codeSupplierCategoryID.Replace("'", "''"));
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Trims and quote-doubles each value, so kg's becomes kg''s. A null argument throws
        /// NullReferenceException before any command runs.
        /// </summary>
        private static void _ReplaceValueToField(DataAccess _elDataAccess,
            string _englishName, string _englishDescription, string _unicodeName,
             string _unicodeDescription)
        {
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@englishName",_englishName.Trim().Replace("'","''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@englishDescription", _englishDescription.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@unicodeName",_unicodeName.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@unicodeDescription", _unicodeDescription.Trim().Replace("'", "''"));

            // Because the schema token is replaced here, callers must assign the command text
            // before calling this method.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
        }
        #endregion
    }
}
