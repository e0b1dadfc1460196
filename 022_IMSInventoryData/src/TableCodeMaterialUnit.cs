/*
 * Reads and writes rows of the CodeMaterialUnit table by building SQL text that holds placeholder
 * tokens, filling the tokens by string replacement, and handing the finished text to the shared
 * Utility.Data helpers. Every method first gets a DataAccess object from AssignDataBaseInformation
 * for "CodeMaterialUnit" and sets its command string. It then replaces the @IMSInventory token
 * with a fixed database-and-schema prefix and runs the command. The read methods return that
 * DataAccess with its result set filled in, and the write methods return its error message. The
 * insert and update paths share _ReplaceValueToField, which must run after the command text is
 * assigned because it edits that text in place.
 */
using System;
using Utility.Entity;
using System.Text;

namespace IMS.InventoryData
{
    public class TableCodeMaterialUnit
    {   
        public TableCodeMaterialUnit() { }
        /// <summary>
        /// Returns every material unit, active or not, together with its count unit type name. The
        /// LEFT JOIN keeps units whose MaterialUnitType has no matching CountUnitTypeID, and for
        /// those MaterialUnitTypeName comes back NULL. Rows with an ID of 0 or below are left out,
        /// and the rest are ordered by englishName.
        /// </summary>
        public static DataAccess _RetrieveAllCodeMaterialUnitForEdit(TableSystemConstants _systemConstants)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialUnit");
            string strCommand = "SELECT               CodeMaterialUnit.codeMaterialUnitID,                                 CodeMaterialUnit.MaterialUnitType,CountUnitType.CountUnitType MaterialUnitTypeName,                      CodeMaterialUnit.englishName,                                        CodeMaterialUnit.englishDescription,                                 CodeMaterialUnit.unicodeName,                                        CodeMaterialUnit.unicodeDescription,                                 CodeMaterialUnit.isActive                       FROM                 @IMSInventory.CodeMaterialUnit CodeMaterialUnit Left join            @IMSInventory.CountUnitType CountUnitType On CodeMaterialUnit.MaterialUnitType=CountUnitType.CountUnitTypeID WHERE               (CodeMaterialUnit.codeMaterialUnitID > 0)        ORDER BY             CodeMaterialUnit.englishName                    ";
            
            _elDataAccess._SqlCommandString = strCommand;
            // This replacement has to follow the assignment above; without it the table references
            // would stay as the literal @IMSInventory token.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
            // The rows are stored on the same object that is returned, so callers read
            // _RetrieveDataSet from it.
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            return _elDataAccess;
        }
        /// <summary>
        /// Runs the same query as the edit version but keeps only rows whose isActive is 'true',
        /// and optionally only one unit type.
        /// </summary>
        public static DataAccess _RetrieveAllCodeMaterialUnit(TableSystemConstants _systemConstants,int UnitType)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialUnit");

            StringBuilder _strBulder = new StringBuilder();
            _strBulder.AppendLine("SELECT               CodeMaterialUnit.codeMaterialUnitID,            ");
            _strBulder.AppendLine("                     CodeMaterialUnit.MaterialUnitType,CountUnitType.CountUnitType MaterialUnitTypeName, ");
            _strBulder.AppendLine("                     CodeMaterialUnit.englishName,                   ");
            _strBulder.AppendLine("                     CodeMaterialUnit.englishDescription,            ");
            _strBulder.AppendLine("                     CodeMaterialUnit.unicodeName,                   ");
            _strBulder.AppendLine("                     CodeMaterialUnit.unicodeDescription,            ");
            _strBulder.AppendLine("                     CodeMaterialUnit.isActive                       ");
            _strBulder.AppendLine("FROM                 @IMSInventory.CodeMaterialUnit CodeMaterialUnit ");
            _strBulder.AppendLine("Left join            @IMSInventory.CountUnitType CountUnitType On CodeMaterialUnit.MaterialUnitType=CountUnitType.CountUnitTypeID ");
            _strBulder.AppendLine("WHERE               (CodeMaterialUnit.codeMaterialUnitID > 0)        ");
            _strBulder.AppendLine("                AND (CodeMaterialUnit.isActive = 'true')             ");
            // A UnitType of 0 or below adds no filter, so all active units come back. For example,
            // UnitType 3 appends AND (CodeMaterialUnit.MaterialUnitType = '3').
            if (UnitType > 0)
            {
                _strBulder.AppendLine("                AND (CodeMaterialUnit.MaterialUnitType = '" + UnitType.ToString() + "')             ");
            }
            // ORDER BY must stay after every WHERE condition, so any new filter has to be appended
            // before this line.
            _strBulder.AppendLine("ORDER BY             CodeMaterialUnit.englishName                    ");
                   
            _elDataAccess._SqlCommandString = _strBulder.ToString();
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            return _elDataAccess;
        }
        /// <summary>
        /// Works as an upsert keyed on the pair MaterialUnitType and englishName. If no row has
        /// that pair, it inserts one; otherwise it updates every row that matches the pair. It
        /// returns the DataAccess error message after the write.
        /// </summary>
        public static string _InsertNewCodeMaterialUnit(TableSystemConstants _systemConstants,
            string _MaterialUnitType,string _englishName, string _englishDescription, string _unicodeName,
            string _unicodeDescription, string _isActive)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialUnit");
            // The IF NOT EXISTS test and the UPDATE's WHERE compare against the same substituted
            // values. So passing a new englishName for an existing unit adds a new row instead of
            // renaming the old one.
            string strCommand = "If NOT EXISTS(Select * from @IMSInventory.CodeMaterialUnit Where MaterialUnitType=N'@MaterialUnitType' and englishName=N'@englishName') " + Environment.NewLine
                                + " Begin " + Environment.NewLine
                                + "      INSERT INTO   @IMSInventory.CodeMaterialUnit                                                                  " + Environment.NewLine
                                + "                    (MaterialUnitType,englishName, englishDescription, unicodeName, unicodeDescription, isActive)                     " + Environment.NewLine
                                + "      VALUES        (N'@MaterialUnitType',N'@englishName', N'@englishDescription', N'@unicodeName', N'@unicodeDescription', '@isActive')   " + Environment.NewLine
                                + " End    " + Environment.NewLine
                                + " Else   " + Environment.NewLine
                                + " Begin  " + Environment.NewLine
                                + "      UPDATE        @IMSInventory.CodeMaterialUnit                       " + Environment.NewLine
                                + "      SET           englishName = N'@englishName',                       " + Environment.NewLine
                                + "                    MaterialUnitType=N'@MaterialUnitType',               " + Environment.NewLine
                                + "                    englishDescription = N'@englishDescription',         " + Environment.NewLine
                                + "                    unicodeName = N'@unicodeName',                       " + Environment.NewLine
                                + "                    unicodeDescription = N'@unicodeDescription',         " + Environment.NewLine
                                + "                    isActive = '@isActive'                               " + Environment.NewLine
                                + "      WHERE         MaterialUnitType=N'@MaterialUnitType' and englishName=N'@englishName'          " + Environment.NewLine
                                + " End " + Environment.NewLine;

             _elDataAccess._SqlCommandString = strCommand;
            // String.Replace changes every occurrence of a token, so one call fills the existence
            // check, the INSERT and the UPDATE alike.
            _ReplaceValueToField(_elDataAccess, _MaterialUnitType,_englishName, _englishDescription, _unicodeName, _unicodeDescription, _isActive);


            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }       
        /// <summary>
        /// Updates the single row picked by codeMaterialUnitID. Unlike the insert path, this lets
        /// both englishName and MaterialUnitType change.
        /// </summary>
        public static string _UpdateCodeMaterialUnit(TableSystemConstants _systemConstants,
            string _codeMaterialUnitID,string _MaterialUnitType, string _englishName, string _englishDescription, string _unicodeName,
            string _unicodeDescription, string _isActive)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialUnit");
            string strCommand = "UPDATE                        @IMSInventory.CodeMaterialUnit                       SET                           englishName = N'@englishName',                                                     MaterialUnitType=N'@MaterialUnitType',                                             englishDescription = N'@englishDescription',                                       unicodeName = N'@unicodeName',                                                     unicodeDescription = N'@unicodeDescription',                                       isActive = '@isActive'                               WHERE                        (codeMaterialUnitID = '@codeMaterialUnitID')          ";

            _elDataAccess._SqlCommandString = strCommand;
            _ReplaceValueToField(_elDataAccess,_MaterialUnitType, _englishName, _englishDescription, _unicodeName, _unicodeDescription, _isActive);


            // The ID token is filled separately because _ReplaceValueToField does not know it. No
            // other token is a substring of @codeMaterialUnitID, so running this after the shared
            // fill leaves it intact.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@codeMaterialUnitID", _EscapeSqlText(_codeMaterialUnitID));
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Deletes the row with the given codeMaterialUnitID and returns the error message. It does
        /// not call _ReplaceValueToField, so it has to replace the schema token itself.
        /// </summary>
        public static string _DeleteCodeMaterialUnit(TableSystemConstants _systemConstants, string _codeMaterialUnitID)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialUnit");
            string strCommand = "Delete from                        @IMSInventory.CodeMaterialUnit                       WHERE                        (codeMaterialUnitID = '@codeMaterialUnitID')          ";
            
            _elDataAccess._SqlCommandString = strCommand;
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@codeMaterialUnitID", _EscapeSqlText(_codeMaterialUnitID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Fills the placeholders shared by insert and update. Each text value is trimmed and has
        /// every single quote doubled, so kg's becomes kg''s inside its N'...' literal.
        /// </summary>
        private static void _ReplaceValueToField(DataAccess _elDataAccess, 
            string _MaterialUnitType,string _englishName,string _englishDescription, string _unicodeName, 
            string _unicodeDescription, string _isActive)
        {
            // MaterialUnitType is quote-doubled but not trimmed. A null type, name or description
            // throws NullReferenceException here, before any command is sent.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialUnitType", _MaterialUnitType.Replace("'", "''"));

            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@englishName", _englishName.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@englishDescription", _englishDescription.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@unicodeName", _unicodeName.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@unicodeDescription", _unicodeDescription.Trim().Replace("'", "''"));
            // _isActive goes through _EscapeSqlText. When it is null, String.Replace with a null
            // replacement deletes the token and leaves '' in the SQL.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@isActive", _EscapeSqlText(_isActive));

            // The schema token is replaced here, so the insert and update methods need no separate
            // call for it.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
        }
        /// <summary>
        /// Doubles each single quote so that an apostrophe in the value is read as part of the
        /// quoted literal rather than ending it. Null passes through unchanged.
        /// </summary>
        private static string _EscapeSqlText(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

    }
}
