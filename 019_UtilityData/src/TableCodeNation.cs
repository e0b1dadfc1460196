/*
 * Lists, inserts and updates nation codes, each carrying a continent link and three post-code
 * length values. The two list queries differ in whether continent names are joined in and in how
 * rows are ordered; both skip nation IDs that are not above zero. Insert and update normalize
 * every numeric argument with _ToSqlNumber before any setup, then fill a SQL template by text
 * replacement and hand it to DataAccess. Both return the DataAccess _ErrorMessage.
 */
using System;
using System.Globalization;

using Utility;
using Utility.Entity;

namespace Utility.Data
{
    public class TableCodeNation
    {
        /// <summary>
        /// Joins each nation to its continent and orders by continent, then nation English name; a
        /// nation whose continent ID has no match is dropped by the inner join.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllCodeNationWithContinent(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeNation");

            // The trailing spaces inside each fragment separate words after concatenation; without
            // them a column name would run into FROM or ORDER BY.
            _dataAccess._SqlCommandString =
               "SELECT               CodeNation.codeNationID,                                                  " +
               "               CodeNation.nationEnglishName,                                             " +
               "               CodeNation.nationChineseName,                                             " +
               "               CodeNation.lengthOfPostCode,                                              " +
               "               CodeNation.postCodePartILength,                                           " +
               "               CodeNation.postCodePartIILength,                                          " +
               "               CodeContinent.codeContinentID,                                            " +
               "               CodeContinent.continentEnglishName,                                       " +
               "               CodeContinent.continentChineseName                   " +
               "FROM                 @CityInformation.CodeNation         CodeNation        " +
               "INNER JOIN           @CityInformation.CodeContinent      CodeContinent             " +
               "     ON              CodeNation.codeContinentID                                                               " +
               "                     = CodeContinent.codeContinentID       " +
               "WHERE                CodeNation.codeNationID > 0                           " +
               "ORDER BY             CodeContinent.continentEnglishName,                                       " +
               "                     CodeNation.nationEnglishName                         ";

            // Swapped as plain text before execution, so the server sees the real table names and
            // not a variable.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        /// <summary>
        /// Nation columns only, with no join, so a nation is listed even if its continent row is
        /// missing.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllOnlyCodeNation(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeNation");

            // Same nation columns in the same order as the joined query, minus the continent
            // fields, sorted by English name.
            _dataAccess._SqlCommandString =
               "SELECT               CodeNation.codeNationID,                                                  " +
               "               CodeNation.nationEnglishName,                                             " +
               "               CodeNation.nationChineseName,                                             " +
               "               CodeNation.lengthOfPostCode,                                              " +
               "               CodeNation.postCodePartILength,                                           " +
               "               CodeNation.postCodePartIILength                      " +
               "FROM                 @CityInformation.CodeNation         CodeNation        " +
               "WHERE                CodeNation.codeNationID > 0                           " +
               "ORDER BY             CodeNation.nationEnglishName                        ";
          
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        /// <summary>
        /// All four numeric inputs pass through _ToSqlNumber first; e.g. a post-code length of " 6"
        /// becomes "6", while "six" throws FormatException and nothing is written.
        /// </summary>
        public static string _InsertNewCodeNation(TableSystemConstants _systemConstants, string _codeContainentID,
            string _nationEnglishName, string _nationChineseName, string _lengthOfPostCode, string _postCodePartILength,
            string _postCodePartIILength)
        {
            _codeContainentID = _ToSqlNumber(_codeContainentID);
            _lengthOfPostCode = _ToSqlNumber(_lengthOfPostCode);
            _postCodePartILength = _ToSqlNumber(_postCodePartILength);
            _postCodePartIILength = _ToSqlNumber(_postCodePartIILength);
            Utility.Entity.DataAccess _dataAccess =
               AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeNation");

            // Six values in table column order: continent ID, English name, Chinese name as an N''
            // literal, then the three post-code lengths, with the numbers unquoted.
            _dataAccess._SqlCommandString =
                "INSERT INTO          @CityInformation.CodeNation                                " +
                "     VALUES (@codeContinentID, '@nationEnglishName', N'@nationChineseName', " +
                "                 @lengthOfPostCode, @postCodePartILength, @postCodePartIILength)         ";
                
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeContinentID", _codeContainentID);

            // Names are trimmed before escaping, so leading and trailing spaces never reach the
            // table.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nationEnglishName",
                _nationEnglishName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nationChineseName",
                _nationChineseName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@lengthOfPostCode", _lengthOfPostCode);

            // @postCodePartILength is replaced before @postCodePartIILength; this works because
            // the first is not a prefix of the second, as they differ at the character after
            // "PartI".
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@postCodePartILength", _postCodePartILength);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@postCodePartIILength", _postCodePartIILength);


            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            // Executes the INSERT; no rows come back, only the error message.
            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);
        }
        /// <summary>
        /// Updates one nation by ID; the five numeric arguments are normalized first, so any bad
        /// one throws before setup.
        /// </summary>
        public static string _UpdateCodeNation(TableSystemConstants _systemConstants,string _codeNationID,
            string _codeContainentID,string _nationEnglishName, string _nationChineseName, string _lengthOfPostCode,
            string _postCodePartILength, string _postCodePartIILength)
        {
            _codeNationID = _ToSqlNumber(_codeNationID);
            _codeContainentID = _ToSqlNumber(_codeContainentID);
            _lengthOfPostCode = _ToSqlNumber(_lengthOfPostCode);
            _postCodePartILength = _ToSqlNumber(_postCodePartILength);
            _postCodePartIILength = _ToSqlNumber(_postCodePartIILength);
            Utility.Entity.DataAccess _dataAccess =
               AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeContinent");

            // Sets every editable column at once, so callers must pass the current values for
            // fields they do not mean to change.
            _dataAccess._SqlCommandString =
                "UPDATE               @CityInformation.CodeNation                                       " +
                "     SET                  nationEnglishName        = '@nationEnglishName',                                       " +
                "                          nationChineseName        = N'@nationChineseName',                                       " +
                "                          codeContinentID          = @codeContinentID,                                           " +
                "                          lengthOfPostCode         = @lengthOfPostCode,                                          " +
                "                          postCodePartILength      = @postCodePartILength,                                       " +
                "                          postCodePartIILength     = @postCodePartIILength                  " +
                "     WHERE                codeNationID             =  @codeNationID                         ";      

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeContinentID", _codeContainentID);

            // Trimming and quote doubling, e.g. Cote d'Ivoire becomes Cote d''Ivoire, keep the
            // name one literal.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nationEnglishName",
                _nationEnglishName.Trim().Replace("'","''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nationChineseName",
                _nationChineseName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@lengthOfPostCode", _lengthOfPostCode);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@postCodePartILength", _postCodePartILength);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@postCodePartIILength", _postCodePartIILength);


            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");

            // The ID placeholder is filled after the table prefix; the two are distinct strings,
            // so the order of these two steps makes no difference.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeNationID", _codeNationID);

            // Runs the finished UPDATE; the result reaches the caller only as _ErrorMessage.
            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);
        }

        /// <summary>
        /// Turns a parsed decimal back into invariant text: "8" stays "8", "+2" becomes "2", and a
        /// value with a comma thousands separator throws.
        /// </summary>
        private static string _ToSqlNumber(string _value)
        {
            decimal _number;

            if (_value == null ||
                !decimal.TryParse(_value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _number))
            {
                throw new FormatException("Input string was not in a correct format: " + _value);
            }

            return (_number.ToString(CultureInfo.InvariantCulture));
        }

    }
}
