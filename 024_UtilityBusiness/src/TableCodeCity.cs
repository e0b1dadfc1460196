/*
 * Wraps the Utility.Data city queries in business-layer methods. Each method calls a data-layer
 * method that returns a DataAccess and copies its error message to the caller through a ref
 * string. On success it copies the rows of the dataset table named by _DataSetName into a freshly
 * built DataTable whose columns are all typed string. On failure the new table is still returned,
 * with its columns but no rows. The combo-box method builds a display text per city, binds it and
 * selects the first entry.
 */
using System;
using System.Data;
using Utility.Entity;
using System.Windows.Forms;

namespace Utility.Business
{
    public class TableCodeCity
    {
        public TableCodeCity()
        {
        }
        /// <summary>
        /// The error is copied out before the rows, so the caller sees it even though the table
        /// comes back empty.
        /// </summary>
        public static DataTable _RetrieveAllCodeCityWithProvinceAndNation(TableSystemConstants _systemConstants, ref string _errorMessage)
        {
            DataTable _dataTableForCityFullInformation = _CreateDataTableForCityFullInformation();
            DataAccess _dataAccess = Utility.Data.TableCodeCity._RetrieveAllCodeCityWithProvinceAndNation(_systemConstants);
            _errorMessage = _dataAccess._ErrorMessage;

            if (_dataAccess._ErrorMessage == null)
            {
                DataRow _rows;
                // Each column named in the copy must exist in the dataset table, or the DataRow
                // indexer throws ArgumentException.
                foreach (DataRow _rowsInDataSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
                {
                    _rows = _dataTableForCityFullInformation.NewRow();
                    _rows["CodeProvinceID"] = _rowsInDataSet["CodeProvinceID"];
                    _rows["ProvinceEnglishName"] = _rowsInDataSet["ProvinceEnglishName"];
                    _rows["ProvinceChineseName"] = _rowsInDataSet["ProvinceChineseName"];

                    _rows["CodeNationID"] = _rowsInDataSet["CodeNationID"];
                    _rows["NationEnglishName"] = _rowsInDataSet["NationEnglishName"];
                    _rows["NationChineseName"] = _rowsInDataSet["NationChineseName"];
                    _rows["LengthOfPostCode"] = _rowsInDataSet["LengthOfPostCode"];
                    _rows["PostCodePartILength"] = _rowsInDataSet["PostCodePartILength"];
                    _rows["PostCodePartIILength"] = _rowsInDataSet["PostCodePartIILength"];

                    _rows["CodeCityID"] = _rowsInDataSet["CodeCityID"];
                    _rows["CityEnglishName"] = _rowsInDataSet["CityEnglishName"];
                    _rows["CityChineseName"] = _rowsInDataSet["CityChineseName"];

                    _rows["CityTaxRate"] = _rowsInDataSet["CityTaxRate"];
                    _dataTableForCityFullInformation.Rows.Add(_rows);
                }
            }
            return _dataTableForCityFullInformation;
        }
        /// <summary>
        /// Shared by the full list and the single-city lookup, so both return the same 13 string
        /// columns. Numbers such as LengthOfPostCode and CityTaxRate are kept as text, which is why
        /// callers parse them with Convert.
        /// </summary>
        private static DataTable _CreateDataTableForCityFullInformation()
        {
            DataTable _dataTableForCityFullInformation = new DataTable();
            _dataTableForCityFullInformation.Columns.Add("CodeNationID", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("NationEnglishName", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("NationChineseName", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("LengthOfPostCode", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("PostCodePartILength", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("PostCodePartIILength", typeof(string));

            _dataTableForCityFullInformation.Columns.Add("CodeProvinceID", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("ProvinceEnglishName", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("ProvinceChineseName", typeof(string));

            _dataTableForCityFullInformation.Columns.Add("CodeCityID", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("CityEnglishName", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("CityChineseName", typeof(string));

            _dataTableForCityFullInformation.Columns.Add("CityTaxRate", typeof(string));

            return _dataTableForCityFullInformation;
        }

        /// <summary>
        /// Returns a four-column variant without province or nation data.
        /// </summary>
        public static DataTable _RetrieveAllOnlyCodeCity(TableSystemConstants _systemConstants, ref string _errorMessage)
        {
            DataTable _dataTableForCityFullInformation = new DataTable();
            _dataTableForCityFullInformation.Columns.Add("CodeCityID", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("CityEnglishName", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("CityChineseName", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("CityTaxRate", typeof(string));

            DataAccess dataAccess = Utility.Data.TableCodeCity._RetrieveAllOnlyCodeCity(_systemConstants);
            _errorMessage = dataAccess._ErrorMessage;

            if (dataAccess._ErrorMessage == null)
            {
                DataRow _rows;
                foreach (DataRow _rowsInDataSet in dataAccess._RetrieveDataSet.Tables[dataAccess._DataSetName].Rows)
                {
                    _rows = _dataTableForCityFullInformation.NewRow();
                    _rows["CodeCityID"] = _rowsInDataSet["CodeCityID"];
                    _rows["CityEnglishName"] = _rowsInDataSet["CityEnglishName"];
                    _rows["CityChineseName"] = _rowsInDataSet["CityChineseName"];
                    _rows["CityTaxRate"] = _rowsInDataSet["CityTaxRate"];

                    _dataTableForCityFullInformation.Rows.Add(_rows);
                }
            }


            return _dataTableForCityFullInformation;
        }

        /// <summary>
        /// Returns the same shape for one city. An ID that matches no city yields zero rows, which
        /// the post code check handles apart from a retrieval error.
        /// </summary>
        public static DataTable _RetrieveCityWithProvinceAndNationByCodeCityID(TableSystemConstants _systemConstants, ref string _errorMessage, string _codeCityID)
        {
            DataTable _dataTableForCityFullInformation = _CreateDataTableForCityFullInformation();
            DataAccess _dataAccess = Utility.Data.TableCodeCity._RetrieveCodeCityInformationByCityID(_systemConstants, _codeCityID);
            _errorMessage = _dataAccess._ErrorMessage;

            if (_dataAccess._ErrorMessage == null)
            {
                DataRow _rows;
                foreach (DataRow _rowsInDataSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
                {
                    _rows = _dataTableForCityFullInformation.NewRow();
                    _rows["CodeProvinceID"] = _rowsInDataSet["CodeProvinceID"];
                    _rows["ProvinceEnglishName"] = _rowsInDataSet["ProvinceEnglishName"];
                    _rows["ProvinceChineseName"] = _rowsInDataSet["ProvinceChineseName"];

                    _rows["CodeNationID"] = _rowsInDataSet["CodeNationID"];
                    _rows["NationEnglishName"] = _rowsInDataSet["NationEnglishName"];
                    _rows["NationChineseName"] = _rowsInDataSet["NationChineseName"];
                    _rows["LengthOfPostCode"] = _rowsInDataSet["LengthOfPostCode"];
                    _rows["PostCodePartILength"] = _rowsInDataSet["PostCodePartILength"];
                    _rows["PostCodePartIILength"] = _rowsInDataSet["PostCodePartIILength"];

                    _rows["CodeCityID"] = _rowsInDataSet["CodeCityID"];
                    _rows["CityEnglishName"] = _rowsInDataSet["CityEnglishName"];
                    _rows["CityChineseName"] = _rowsInDataSet["CityChineseName"];
                    _rows["CityTaxRate"] = _rowsInDataSet["CityTaxRate"];

                    _dataTableForCityFullInformation.Rows.Add(_rows);
                }
            }
            return _dataTableForCityFullInformation;
        }

        //EntryCodeCity
        public static string _RetrieveCodeCityToComboBox(TableSystemConstants _systemConstants, ComboBox _comboBox)
        {
            // The initial empty string is replaced by the data layer's message in the next call,
            // so the later null test reflects the query result.
            string _errorMessage = "";
            DataTable _temporaryTable = _CreateCityNameDataTableForComboBox(_systemConstants, ref _errorMessage);
            DataTableSetWinComboBox._SetComboBoxInWindows(_comboBox, _temporaryTable, "CityName", "CodeCityID");
            // An empty combo box with no query error returns a message text rather than null. So a
            // non-null return does not always mean a database error; for other immersion types it
            // stays null.
            if (_comboBox.Items.Count == 0)
            {
                if (_errorMessage == null)
                {
                    switch (_systemConstants._ImmersionType)
                    {
                        case "CHINESE":
                            _errorMessage = "\uE06Dカ\uE6BD嘿";
                            break;
                        case "ENGLISH":
                            _errorMessage = "City name";
                            break;
                    }
                }

            }
            else
            {
                if (_comboBox.Items.Count > 0) _comboBox.SelectedIndex = 0;
            }

            return _errorMessage;
        }

        public static DataTable _CreateCityNameDataTableForComboBox(TableSystemConstants _systemConstants, ref string _errorMessage)
        {
            DataTable _dataTableForCityFullInformation = _CreateEmptyCityNameDataTableForComboBox();

            DataAccess _dataAccess = Utility.Data.TableCodeCity._RetrieveAllOnlyCodeCityForComboBox(_systemConstants);

            if (_dataAccess._ErrorMessage == null)
            {
                DataRow _rows;
                foreach (DataRow _rowsInDataSet in _dataAccess._RetrieveDataSet.Tables[_dataAccess._DataSetName].Rows)
                {      
                    _rows = _dataTableForCityFullInformation.NewRow();
                    _rows["CodeCityID"] = _rowsInDataSet["CodeCityID"];
                    // The display text is English city, two spaces, English province, three
                    // spaces, then Chinese city. Each doubled single quote in the English names
                    // collapses to one, e.g. "O''Brien" shows as "O'Brien".
                    _rows["CityName"] = _rowsInDataSet["CityEnglishName"].ToString().Replace("''", "'") + "  " 
                        + _rowsInDataSet["ProvinceEnglishName"].ToString().Replace("''", "'") + "   "
                        + _rowsInDataSet["CityChineseName"]; 

                    // Trimming removes the separator spaces, so the text is blank only when all
                    // three names are blank; such rows show "None".
                    if (_rows["CityName"].ToString().Trim().Length == 0)
                        {
                        _rows["CityName"] = "None";
                    }

                    _dataTableForCityFullInformation.Rows.Add(_rows);
                }
            }
            // Assigned after the loop, so on failure the caller gets the error together with an
            // empty table.
            _errorMessage = _dataAccess._ErrorMessage;
            return _dataTableForCityFullInformation;
        }

        /// <summary>
        /// Provides the two-column schema used by the combo box binding above, and it can also bind
        /// an empty list.
        /// </summary>
        public static DataTable _CreateEmptyCityNameDataTableForComboBox()
        {
            DataTable _dataTableForCityFullInformation = new DataTable();
            _dataTableForCityFullInformation.Columns.Add("CodeCityID", typeof(string));
            _dataTableForCityFullInformation.Columns.Add("CityName", typeof(string));

            return _dataTableForCityFullInformation;
        }

    }
}
