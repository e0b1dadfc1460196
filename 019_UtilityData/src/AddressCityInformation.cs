/*
 * Fetches one city's English and Chinese names with its province and nation details, including the
 * nation's post-code length settings, in one joined query. Connection and log settings come first
 * from AssignDataBaseInformation. The caller's city ID is then checked as a number and written
 * into the SQL text, and the table prefix placeholder is swapped for the real database prefix. The
 * resulting rows are left in the returned DataAccess's _RetrieveDataSet.
 */
using System;
using System.Globalization;

using Utility;
using Utility.Entity;

namespace Utility.Data
{
    public class AddressCityInformation
    {
        public static Utility.Entity.DataAccess _RetrieveCityInformationByCodeCityID(string _codeCityID,TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "AddressCityInformation");

            // Inner joins mean a city whose province or nation row is missing returns no row at
            // all. The trailing spaces in each fragment keep words apart once the pieces are
            // joined.
            _dataAccess._SqlCommandString =
            "SELECT                                  " +
            "           CodeCity.cityEnglishName,    " +
            "           CodeCity.cityChineseName,    " +
            "           CodeProvince.codeProvinceID, " +
            "           CodeProvince.provinceEnglishName,    " +
            "           CodeProvince.provinceChineseName,    " +
            "           CodeNation.codeNationID,     " +
            "           CodeNation.nationEnglishName,     " +
            "           CodeNation.nationChineseName,     " +
            "           CodeNation.lengthOfPostCode,    " +
            "           CodeNation.postCodePartILength,    " +
            "           CodeNation.postCodePartIILength    " +
            "FROM             @CityInformation.CodeCity            CodeCity                     " +
            "INNER JOIN       @CityInformation.CodeProvince        CodeProvince                         " +
            "     ON       CodeCity.codeProvinceID = CodeProvince.codeProvinceID             " +
            "INNER JOIN       @CityInformation.CodeNation          CodeNation                           " +
            "     ON       CodeProvince.codeNationID = CodeNation.codeNationID               " +
            "WHERE            (CodeCity.codeCityID = @codeCityID)                               ";

            // The ID is normalized only after the setup call has already handled the log files, so
            // a non-numeric ID such as "12a" throws FormatException at this point; "  7 " becomes
            // "7".
            _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@codeCityID", _ToSqlNumber(_codeCityID));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);
            
            return (_dataAccess);

        }

        /// <summary>
        /// Returns the invariant-culture text of the parsed decimal, so a culture that writes
        /// decimals with a comma cannot turn "2.5" into "2,5" inside the SQL.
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
