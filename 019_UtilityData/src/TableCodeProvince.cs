/*
 * Lists, looks up, inserts and updates province codes, each holding English and Chinese names, a
 * nation link, and a deductible and a non-deductible tax, each with a name and a rate. The full
 * list and the ID lookup join the nation for its names and post-code lengths, while the plain list
 * reads the province table alone. Numeric arguments are normalized by _ToSqlNumber before any
 * setup; then a SQL template is filled by text replacement, the table prefix placeholder is
 * swapped in, and the command runs through DataAccess. Reads return the DataAccess with
 * _RetrieveDataSet filled; writes return its _ErrorMessage.
 */
using System;
using System.Globalization;

using Utility;
using Utility.Entity;

namespace Utility.Data
{
    public class TableCodeProvince
    {
        /// <summary>
        /// Provinces with an ID above zero, joined to their nation and sorted by nation, then
        /// province English name; a province whose nation row is missing is dropped.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllCodeProvinceWithNation(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeProvince");

            // Trailing spaces at the end of each fragment keep the next keyword separate once the
            // pieces are joined.
            _dataAccess._SqlCommandString =

           "SELECT               CodeProvince.codeProvinceID,                                             " +
           "               CodeProvince.provinceEnglishName,                                        " +
           "               CodeProvince.provinceChineseName,                                        " +
           "               CodeProvince.deductibleTaxName,                                          " +
           "               CodeProvince.deductibleTaxRate,                                          " +
           "               CodeProvince.nonDeductibleTaxName,                                       " +
           "               CodeProvince.nonDeductibleTaxRate,                                       " +
           "               CodeNation.codeNationID,                                                 " +
           "               CodeNation.nationEnglishName,                                            " +
           "               CodeNation.nationChineseName,                                            " +
           "               CodeNation.lengthOfPostCode,                                             " +
           "               CodeNation.postCodePartILength,                                          " +
           "               CodeNation.postCodePartIILength                   " +
           "FROM                 @CityInformation.CodeProvince    CodeProvince       " +
           "INNER JOIN           @CityInformation.CodeNation      CodeNation                 " +
           "     ON              CodeProvince.codeNationID                                                            " +
           "                     = CodeNation.codeNationID             " +
           "WHERE                CodeProvince.codeProvinceID > 0                    " +
           "ORDER BY             CodeNation.nationEnglishName,                                            " +
           "                     CodeProvince.provinceEnglishName                    ";

            // Replaces the prefix placeholder in both FROM and JOIN in one call, since Replace
            // changes every occurrence.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");

            // The result rows are kept on the returned DataAccess as _RetrieveDataSet.
            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        /// <summary>
        /// Same columns as the full list, but filtered on one ID and with no ID &gt; 0 test, so an
        /// ID of zero can be looked up; e.g. " 12 " is sent as 12.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveCodeProvinceByID(TableSystemConstants _systemConstants, string _codeProvinceID)
        {
            _codeProvinceID = _ToSqlNumber(_codeProvinceID);
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeProvince");

            _dataAccess._SqlCommandString =

           "SELECT               CodeProvince.codeProvinceID,                                             " +
           "               CodeProvince.provinceEnglishName,                                        " +
           "               CodeProvince.provinceChineseName,                                        " +
           "               CodeProvince.deductibleTaxName,                                          " +
           "               CodeProvince.deductibleTaxRate,                                          " +
           "               CodeProvince.nonDeductibleTaxName,                                       " +
           "               CodeProvince.nonDeductibleTaxRate,                                       " +
           "               CodeNation.codeNationID,                                                 " +
           "               CodeNation.nationEnglishName,                                            " +
           "               CodeNation.nationChineseName,                                            " +
           "               CodeNation.lengthOfPostCode,                                             " +
           "               CodeNation.postCodePartILength,                                          " +
           "               CodeNation.postCodePartIILength                   " +
           "FROM                 @CityInformation.CodeProvince    CodeProvince       " +
           "INNER JOIN           @CityInformation.CodeNation      CodeNation                 " +
           "     ON              CodeProvince.codeNationID                                                            " +
           "                     = CodeNation.codeNationID             " +
           "WHERE                CodeProvince.codeProvinceID = @codeProvinceID      ";
            
            // Only the normalized number from _ToSqlNumber is placed here, unquoted, right after
            // the = in the WHERE clause.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeProvinceID", _codeProvinceID);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        /// <summary>
        /// Province columns only, with provinceChineseName moved to the last position; code that
        /// reads by index must use this order.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllOnlyCodeProvince(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeProvince");

            _dataAccess._SqlCommandString =

           "SELECT               CodeProvince.codeProvinceID,                                             " +
           "               CodeProvince.provinceEnglishName,                                        " +
           "               CodeProvince.deductibleTaxName,                                          " +
           "               CodeProvince.deductibleTaxRate,                                          " +
           "               CodeProvince.nonDeductibleTaxName,                                       " +
           "               CodeProvince.nonDeductibleTaxRate,                                       " +
           "               CodeProvince.provinceChineseName                   " +
           "FROM                 @CityInformation.CodeProvince    CodeProvince       " +
           "WHERE                CodeProvince.codeProvinceID > 0                    " +
           "ORDER BY             CodeProvince.provinceEnglishName                   ";

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");

            _dataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(_dataAccess);

            return (_dataAccess);
        }
        /// <summary>
        /// Inserts one province; the nation ID and both tax rates are normalized first, e.g. a rate
        /// of "0.05 " becomes "0.05", and a non-number throws FormatException before setup.
        /// </summary>
        public static string _InsertNewCodeProvince(TableSystemConstants _systemConstants,
            string _codeNationID, string _provinceEnglishName, string _provinceChineseName, 
            string _deductibleTaxName, string _deductibleTaxRate, string _nonDeductibleTaxName,
            string _nonDeductibleTaxRate)
        {
            _codeNationID = _ToSqlNumber(_codeNationID);
            _deductibleTaxRate = _ToSqlNumber(_deductibleTaxRate);
            _nonDeductibleTaxRate = _ToSqlNumber(_nonDeductibleTaxRate);

            // Setup comes after normalization, so a FormatException never leaves the log files
            // touched.
            Utility.Entity.DataAccess _dataAccess =
               AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeProvince");

            // Seven values with no column list, so they must follow the table's column order:
            // nation ID, English name, Chinese name as an N'' literal, deductible tax name and
            // rate, then non-deductible tax name and rate.
            _dataAccess._SqlCommandString =
                "INSERT INTO          @CityInformation.CodeProvince                                          " +
                "                     VALUES              (@codeNationID, '@provinceEnglishName', N'@provinceChineseName',       " +
                "                                 '@deductibleTaxName', @deductibleTaxRate, " +
                "                                 '@nonDeductibleTaxName', @nonDeductibleTaxRate               )         ";

            // Numeric placeholders sit unquoted in the template, which is why only normalized
            // numbers from _ToSqlNumber are substituted there.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeNationID", _codeNationID);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@provinceEnglishName", 
                _provinceEnglishName.Trim().Replace("'","''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@provinceChineseName",
                _provinceChineseName.Trim().Replace("'", "''"));

            // Tax names use plain quoted literals; only the Chinese name uses N''.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@deductibleTaxName",
                _deductibleTaxName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@deductibleTaxRate", _deductibleTaxRate);

            // The leading @ keeps @deductibleTaxName from matching inside @nonDeductibleTaxName,
            // since there the @ is followed by "non"; the same holds for the two rate
            // placeholders.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nonDeductibleTaxName",
                _nonDeductibleTaxName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nonDeductibleTaxRate", _nonDeductibleTaxRate);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation", 
                    "IntelliInventory.Inv");

            // Runs the INSERT; callers learn the outcome only through the returned _ErrorMessage.
            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);
        }
        /// <summary>
        /// Updates one province by ID; all four numeric arguments are normalized before setup, so a
        /// bad one leaves the table untouched.
        /// </summary>
        public static string _UpdateCodeProvince(TableSystemConstants _systemConstants,string _codeProvinceID,
            string _codeNationID, string _provinceEnglishName, string _provinceChineseName,
            string _deductibleTaxName, string _deductibleTaxRate, string _nonDeductibleTaxName,
            string _nonDeductibleTaxRate)
        {
            _codeProvinceID = _ToSqlNumber(_codeProvinceID);
            _codeNationID = _ToSqlNumber(_codeNationID);
            _deductibleTaxRate = _ToSqlNumber(_deductibleTaxRate);
            _nonDeductibleTaxRate = _ToSqlNumber(_nonDeductibleTaxRate);

            Utility.Entity.DataAccess _dataAccess =
                AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeProvince");

            // Every editable column is rewritten, so callers must pass the current value for
            // anything unchanged; the WHERE on codeProvinceID picks the row.
            _dataAccess._SqlCommandString =

                "UPDATE               @CityInformation.CodeProvince                                     " +
                "     SET                  provinceEnglishName      = '@provinceEnglishName',                     " +
                "                          provinceChineseName      = N'@provinceChineseName',                                     " +
                "                          deductibleTaxName        = '@deductibleTaxName',                                       " +
                "                          deductibleTaxRate        = @deductibleTaxRate,                                         " +
                "                          nonDeductibleTaxName     = '@nonDeductibleTaxName',                                    " +
                "                          nonDeductibleTaxRate     = @nonDeductibleTaxRate,                                      " +
                "                          codeNationID             = @codeNationID                          " +
                "     WHERE                codeProvinceID           =  @codeProvinceID                       ";

            // Nation ID first, then names and tax values; because no placeholder is contained in
            // another, this order can change without affecting the result.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeNationID", _codeNationID);

            // Trimming and quote doubling, e.g. "  Val d'Aosta " becomes Val d''Aosta, keep the
            // value inside its quotes.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@provinceEnglishName",
                _provinceEnglishName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@provinceChineseName",
                _provinceChineseName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@deductibleTaxName",
                _deductibleTaxName.Trim().Replace("'", "''"));

            // Both rates come from _ToSqlNumber, e.g. "7" stays "7" and "7.50" stays "7.50", since
            // a decimal keeps its scale.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@deductibleTaxRate", _deductibleTaxRate);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nonDeductibleTaxName",
                _nonDeductibleTaxName.Trim().Replace("'", "''"));

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@nonDeductibleTaxRate", _nonDeductibleTaxRate);

            // The row ID is substituted last; it is the only value in the WHERE clause.
            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@codeProvinceID", _codeProvinceID);

            _dataAccess._SqlCommandString =
                _dataAccess._SqlCommandString.Replace("@CityInformation",
                    "IntelliInventory.Inv");

            DataAccess._UpdatDataToTable(_dataAccess);

            return (_dataAccess._ErrorMessage);
        }

        /// <summary>
        /// Parses with NumberStyles.Float, so exponent forms are accepted, and returns the
        /// invariant text; null throws FormatException because of the explicit null test ahead of
        /// Trim.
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
