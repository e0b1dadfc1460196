/*
 * Lists, inserts and updates continent codes. Each method takes its DataAccess from
 * AssignDataBaseInformation and builds a SQL template. Escaped names, any normalized ID and the
 * table prefix are then put in by text replacement, and the command runs through DataAccess. The
 * list returns the DataAccess with its rows in _RetrieveDataSet; insert and update return its
 * _ErrorMessage.
 */
using System;
using System.Globalization;

using Utility;
using Utility.Entity;

namespace Utility.Data
{
    public class TableCodeContinent
    {
        /// <summary>
        /// Continents with an ID of zero or below are left out; the rest come sorted by English
        /// name.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllCodeContinent(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeContinent");

            _dataAccess._SqlCommandString =
            "SELECT               CodeContinent.codeContinentID,                                           " +
            "               CodeContinent.continentEnglishName,                                      " +
            "               CodeContinent.continentChineseName                  " +
            "FROM                 @CityInformation.CodeContinent      CodeContinent    " +
            "WHERE                CodeContinent.codeContinentID > 0                    " +
            "ORDER BY             CodeContinent.continentEnglishName                 ";

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);

        }
        /// <summary>
        /// There is no numeric argument here, so this insert cannot throw FormatException; the two
        /// VALUES must match the table's column order, English name then Chinese name.
        /// </summary>
        public static string _InsertNewCodeContinent(TableSystemConstants _systemConstants,string _continentEnglishName,
            string _continentChineseName)
        {
            Utility.Entity.DataAccess _dataAccess =
               AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeContinent");

            _dataAccess._SqlCommandString =
                "INSERT INTO          @CityInformation.CodeContinent              " +
                "     VALUES ('@continentEnglishName', N'@continentChineseName')        ";

            // ToString on a string returns the same string, so a null name still throws at that
            // call; trimming and doubling single quotes keep the name inside one literal.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@continentEnglishName",
                _continentEnglishName.ToString().Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@continentChineseName",
                _continentChineseName.ToString().Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);
        }
        /// <summary>
        /// Parameter order here is English name, Chinese name, then ID, unlike the city and nation
        /// updates, where the ID comes first.
        /// </summary>
        public static string _UpdateCodeContinent(TableSystemConstants _systemConstants, string _continentEnglishName,
            string _continentChineseName, string _codeContinentID)
        {
            Utility.Entity.DataAccess _dataAccess =
               AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeContinent");

            _dataAccess._SqlCommandString =
                "UPDATE               @CityInformation.CodeContinent                                    " +
                "     SET                  continentEnglishName     = '@continentEnglishName',                                    " +
                "                          continentChineseName     = N'@continentChineseName'                " +
                "     WHERE                codeContinentID          =  @codeContinentID                      ";

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@continentEnglishName",
                _continentEnglishName.ToString().Trim().Replace("'","''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@continentChineseName",
                _continentChineseName.ToString().Trim().Replace("'","''"));

            // The ID is normalized only at this point, after the setup call, so a non-numeric ID
            // such as "abc" throws FormatException after the log files were already handled.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeContinentID", _ToSqlNumber(_codeContinentID));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);
        }

        /// <summary>
        /// Returns the invariant text of the parsed decimal; for example " 4 " yields "4", and null
        /// throws FormatException rather than NullReferenceException because of the explicit null
        /// test.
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
