/*
 * Reads and writes the city code table. The three list queries differ in what they join and
 * filter: one joins province and nation and sorts by nation, province and city name; one joins
 * only the province and skips IDs not above zero; the combo-box one has the same columns but no ID
 * filter. The lookup, insert and update methods first normalize each numeric argument with
 * _ToSqlNumber, then get a DataAccess from AssignDataBaseInformation, fill placeholders in a SQL
 * template by text replacement and run it through DataAccess. Reads hand back the whole DataAccess
 * with _RetrieveDataSet filled; writes hand back its _ErrorMessage.
 */
using System;
using System.Globalization;

using Utility;
using Utility.Entity;

namespace Utility.Data
{
    public class TableCodeCity
    {
        /// <summary>
        /// Lists every city with an ID above zero together with its province and nation, ordered by
        /// nation, province and city English name; cities lacking a matching province or nation are
        /// dropped by the inner joins.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllCodeCityWithProvinceAndNation(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeCity");

            // Each fragment ends in spaces so that neighbouring pieces, such as the last column
            // and FROM, stay separate words after concatenation.
            _dataAccess._SqlCommandString =
            "SELECT               CodeCity.codeCityID,                                                 " +
            "               CodeCity.cityEnglishName,                                            " +
            "               CodeCity.cityChineseName,                                            " +
            "               CodeCity.cityTaxRate,                                                " +
            "               CodeProvince.codeProvinceID,                                         " +
            "               CodeProvince.provinceEnglishName,                                    " +
            "               CodeProvince.provinceChineseName,                                    " +
            "               CodeNation.codeNationID,                                             " +
            "               CodeNation.nationEnglishName,                                        " +
            "               CodeNation.nationChineseName,                                        " +
            "               CodeNation.lengthOfPostCode,                                         " +
            "               CodeNation.postCodePartILength,                                      " +
            "               CodeNation.postCodePartIILength                   " +
            "FROM                 @CityInformation.CodeCity        CodeCity          " +
            "INNER JOIN           @CityInformation.CodeProvince    CodeProvince      " +
            "     ON              CodeCity.codeProvinceID                                                             " +
            "                     = CodeProvince.codeProvinceID         " +
            "INNER JOIN           @CityInformation.CodeNation      CodeNation                " +
            "     ON              CodeProvince.codeNationID                                                           " +
            "                     = CodeNation.codeNationID             " +
            "WHERE                CodeCity.codeCityID > 0                           " +
            "ORDER BY             CodeNation.nationEnglishName,                                        " +
            "                     CodeProvince.provinceEnglishName,                                    " +
            "                     CodeCity.cityEnglishName                          ";

            // @CityInformation is not a SQL variable: it is replaced as text before execution, so
            // the server only ever sees the real schema-qualified table names.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        /// <summary>
        /// Returns the city columns plus only the province names, with cityTaxRate placed before
        /// cityChineseName; code that reads columns by position must follow this order, which
        /// differs from the joined query.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllOnlyCodeCity(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeCity");

            _dataAccess._SqlCommandString =
            "SELECT               CodeCity.codeCityID,                                                 " +
            "               CodeCity.cityEnglishName,                                            " +
            "               CodeCity.cityTaxRate,                                                " +
            "               CodeCity.cityChineseName,                                            " +
            "               CodeProvince.provinceEnglishName,                                    " +
            "               CodeProvince.provinceChineseName                         " +
            "FROM                 @CityInformation.CodeCity        CodeCity          " +
            "INNER JOIN           @CityInformation.CodeProvince    CodeProvince      " +
            "     ON              CodeCity.codeProvinceID                                                             " +
            "                     = CodeProvince.codeProvinceID         " +
            "WHERE                CodeCity.codeCityID > 0                           " +
            "ORDER BY             CodeCity.cityEnglishName                          ";

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        /// <summary>
        /// Same columns and order as _RetrieveAllOnlyCodeCity but without the codeCityID &gt; 0
        /// filter, so rows with an ID of zero or below are included in this list.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllOnlyCodeCityForComboBox(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeCity");

            _dataAccess._SqlCommandString =
            "SELECT               CodeCity.codeCityID,                                                 " +
            "               CodeCity.cityEnglishName,                                            " +
            "               CodeCity.cityTaxRate,                                                " +
            "               CodeCity.cityChineseName,                                            " +
            "               CodeProvince.provinceEnglishName,                                    " +
            "               CodeProvince.provinceChineseName                         " +
            "FROM                 @CityInformation.CodeCity        CodeCity          " +
            "INNER JOIN           @CityInformation.CodeProvince    CodeProvince      " +
            "     ON              CodeCity.codeProvinceID                                                             " +
            "                     = CodeProvince.codeProvinceID         " +
            "ORDER BY             CodeCity.cityEnglishName                          ";

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            // The rows are stored on the DataAccess for the caller to read from _RetrieveDataSet.
            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        public static Utility.Entity.DataAccess _RetrieveCodeCityInformationByCityID(TableSystemConstants _systemConstants,
            string _codeCityID)
        {
            // Normalizing before setup means a bad ID, e.g. "x1", throws FormatException before
            // any DataAccess or log file work is done.
            _codeCityID = _ToSqlNumber(_codeCityID);
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeCity");

            // The full joined column set, limited by the WHERE clause to the requested city ID;
            // the ID sits unquoted in the SQL, so only the normalized number may go there.
            _dataAccess._SqlCommandString =
            "SELECT               CodeCity.codeCityID,                                                " +
            "               CodeCity.cityEnglishName,                                           " +
            "               CodeCity.cityChineseName,                                           " +
            "               CodeCity.cityTaxRate,                                               " +
            "               CodeProvince.codeProvinceID,                                        " +
            "               CodeProvince.provinceEnglishName,                                   " +
            "               CodeProvince.provinceChineseName,                                   " +
            "               CodeNation.codeNationID,                                            " +
            "               CodeNation.nationEnglishName,                                       " +
            "               CodeNation.nationChineseName,                                       " +
            "               CodeNation.lengthOfPostCode,                                        " +
            "               CodeNation.postCodePartILength,                                     " +
            "               CodeNation.postCodePartIILength                  " +
            "FROM                 @CityInformation.CodeCity          CodeCity      " +
            "INNER JOIN           @CityInformation.CodeProvince      CodeProvince          " +
            "     ON              CodeCity.codeProvinceID                                                             " +
            "                     = CodeProvince.codeProvinceID   " +
            "INNER JOIN           @CityInformation.CodeNation        CodeNation            " +
            "     ON              CodeProvince.codeNationID                                                           " +
            "                     = CodeNation.codeNationID       " +
            "WHERE                (CodeCity.codeCityID = @codeCityID)              ";

            // Replace is case-sensitive and ordinal, so filling @codeCityID leaves the
            // @CityInformation placeholders in the FROM clause untouched.
            _dataAccess._SqlCommandString = 
                _dataAccess._SqlCommandString.Replace("@codeCityID", _codeCityID);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");
            
            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);
            
            return(_dataAccess);
        }
        /// <summary>
        /// Inserts one city and returns the DataAccess error message; the tax rate is sent as a
        /// normalized number, e.g. " 0.075" becomes "0.075".
        /// </summary>
        public static string _InsertNewCodeCity(TableSystemConstants _systemConstants,string _codeProvinceID,
            string _cityEnglishName, string _cityChineseName, string _cityTaxRate)
        {
            _codeProvinceID = _ToSqlNumber(_codeProvinceID);
            _cityTaxRate = _ToSqlNumber(_cityTaxRate);
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeCity");

            // No column list is given, so the four values must follow the table's own column
            // order: province ID, English name, Chinese name, tax rate. The Chinese name uses an
            // N'' literal so its Unicode text is kept.
            _dataAccess._SqlCommandString =
            "INSERT INTO          @CityInformation.CodeCity                                 " +
            "                         VALUES (@codeProvinceID, " +
            "                                '@cityEnglishName', " +
            "                                N'@cityChineseName', " +
            "                                @cityTaxRate)                 ";

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeProvinceID", _codeProvinceID);

            // Names are trimmed and each single quote doubled, so St John's becomes St John''s and
            // stays one quoted literal; a null name throws NullReferenceException at Trim.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@cityEnglishName",
                _cityEnglishName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@cityChineseName",
                _cityChineseName.Trim().Replace("'", "''"));

            // Replace swaps every occurrence of a placeholder, so placeholder names must stay
            // distinct and none may be a prefix of another.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@cityTaxRate", _cityTaxRate);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            // The DataAccess update call executes the command; its outcome is read back only
            // through _ErrorMessage.
            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);

        }
        /// <summary>
        /// Updates one city row by ID. All three numeric inputs are normalized up front, so any
        /// unparsable one throws before the database is touched.
        /// </summary>
        public static string _UpdateCodeCity(TableSystemConstants _systemConstants, string _codeCityID,
            string _codeProvinceID, string _cityEnglishName, string _cityChineseName, string _cityTaxRate)
        {
            _codeCityID = _ToSqlNumber(_codeCityID);
            _codeProvinceID = _ToSqlNumber(_codeProvinceID);
            _cityTaxRate = _ToSqlNumber(_cityTaxRate);
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeCity");

            // Names sit inside quotes in the template and numbers stand bare; the WHERE on
            // codeCityID limits the change to rows with that ID.
            _dataAccess._SqlCommandString =
                "UPDATE               @CityInformation.CodeCity                                         " +
                "     SET                  cityEnglishName          = '@cityEnglishName',                                         " +
                "                          cityChineseName          = N'@cityChineseName',                                         " +
                "                          cityTaxRate              = @cityTaxRate,                                               " +
                "                          codeProvinceID           =  @codeProvinceID                       " +
                "     WHERE                codeCityID               =  @codeCityID                           ";

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@cityEnglishName",
                _cityEnglishName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@cityChineseName",
                _cityChineseName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeProvinceID", _codeProvinceID);

            _dataAccess._SqlCommandString =
               _dataAccess._SqlCommandString.Replace("@cityTaxRate", _cityTaxRate);

            // The ID is filled in last among the values; the order of these Replace calls does not
            // matter because the placeholders do not overlap.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeCityID", _codeCityID);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);
        }

        /// <summary>
        /// Parses with NumberStyles.Float and the invariant culture, which allows surrounding
        /// spaces, a sign, a decimal point and an exponent but no thousands separator: "-3" gives
        /// "-3" and "1,000" throws. The result is formatted back in the invariant culture, so the
        /// SQL always uses a dot.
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
