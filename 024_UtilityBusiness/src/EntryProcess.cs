/*
 * Provides screen-side helpers for maintaining the continent, nation, province and city code
 * tables in a Windows Forms program, plus two input-length checks. Each list method clears or
 * binds a control and fetches a DataTable through a retrieval helper that reports failure through
 * a ref error string. On success it writes one fixed-width text line per row; on failure it passes
 * the error, the program text and the immersion type to PopupMessageBox and still returns the
 * table. Each save method picks insert or update from the new-mode flag and returns the error text
 * the data-layer call gives back. Localized messages are chosen by comparing the immersion type
 * with "CHINESE" and "ENGLISH".
 */
using System;
using System.Data;
using System.Windows.Forms;

using Utility.Data;
using Utility.Entity;

namespace Utility.Business
{
    /// <summary>
    /// All members are static and the constructor does nothing, so callers use the class through
    /// its type name.
    /// </summary>
    public class EntryProcess
    {
        public EntryProcess()
        {
          
        }

        /// <summary>
        /// Line i of the list box comes from row i of the returned table, so the row order links a
        /// selection back to its CodeContinentID; the lines themselves carry no ID. The list is
        /// filled only when the retrieval reports no error.
        /// </summary>
        public static DataTable _EntryCodeContinent_WinRetrieveAllToListBox(TableSystemConstants _systemConstants, string _programText, ListBox _listBox)
        {
            String _errorMessage = null;
            // Clearing first means a failed retrieval leaves an empty list rather than the
            // previous lines.
            _listBox.Items.Clear();

            // Within this namespace this name binds to the business-layer TableCodeContinent,
            // which copies the rows into a new table and sets the error from its DataAccess
            // result.
            DataTable _temporaryTable = TableCodeContinent._RetrieveAllCodeContinent(_systemConstants, ref _errorMessage);

            // A null error means success even when the table has no rows, in which case the list
            // simply stays empty.
            if (_errorMessage == null)
            {
                String _windowsListBoxLineText;
                foreach (DataRow _rows in _temporaryTable.Rows)
                {
                    // The trailing run of spaces is longer than 50 characters, so the Substring on
                    // the next line cannot run past the end even for an empty name; e.g. "Asia"
                    // becomes "Asia" followed by 46 spaces after the cut.
                    _windowsListBoxLineText = _rows["ContinentEnglishName"].ToString() +
                        "                                                                                                      ";
                    // Cutting to 50 characters puts every Chinese name at the same offset; English
                    // names longer than 50 characters are truncated.
                    _windowsListBoxLineText = _windowsListBoxLineText.Substring(0, 50) + "   " + _rows["ContinentChineseName"];
                    _listBox.Items.Add(_windowsListBoxLineText);
                }
            }
            else
            {
                // The error text is not returned, so the caller only sees an empty list and table.
                PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _errorMessage);
            }
            return _temporaryTable;
        }
        /// <summary>
        /// Validates and then saves a continent. _isSQLError tells the caller where a non-null
        /// return came from: it is true when the insert or update was attempted, so the message is
        /// the data layer's, and false when the English name was empty, so the message is a
        /// validation text. With an empty name and an immersion type that is neither CHINESE nor
        /// ENGLISH after upper-casing, it returns null with _isSQLError false. _codeContinentID is
        /// used only by the update.
        /// </summary>
        public static String _EntryCodeContient_SaveToCodeContient(TableSystemConstants _systemConstants, ref Boolean _isSQLError, String _continentEnglishName, String _continentChineseName, String _codeContinentID, Boolean _isNewMode)
        {
            String _errorMessage = null;
            // Only the English name is required; an empty Chinese name is passed through. A null
            // English name throws NullReferenceException here.
            if (_continentEnglishName.Length > 0)
            {
                _isSQLError = true;
                if (_isNewMode)
                {
                    _errorMessage = Utility.Data.TableCodeContinent._InsertNewCodeContinent(_systemConstants, _continentEnglishName, _continentChineseName);
                }
                else
                {
                    _errorMessage = Utility.Data.TableCodeContinent._UpdateCodeContinent(_systemConstants, _continentEnglishName, _continentChineseName, _codeContinentID);
                }
            }
            else
            {
                _isSQLError = false;
                // ToUpper makes the match ignore case, so "english" selects the English text.
                switch (_systemConstants._ImmersionType.ToUpper())
                {
                    case "CHINESE":
                        _errorMessage = "请输入中文大洲名字";
                        break;
                    case "ENGLISH":
                        _errorMessage = "English name can't be blank";
                        break;
                }
            }
            return _errorMessage;
        }

        /// <summary>
        /// Follows the continent-list pattern for nations joined with their continent. Each line
        /// holds the continent and nation English names, the three post code lengths and the
        /// Chinese nation name.
        /// </summary>
        public static DataTable _EntryCodeNation_WinRetrieveAllToListBox(TableSystemConstants _systemConstants, string _programText, ListBox _listBox)
        {
            String _errorMessage = null;
            _listBox.Items.Clear();

            DataTable _temporaryTable = TableCodeNation._RetrieveAllCodeNationWithContinent(_systemConstants, ref _errorMessage);

            if (_errorMessage == null)
            {
                String _windowsListBoxLineText;
                string _temporaryText;
                foreach (DataRow _rows in _temporaryTable.Rows)
                {
                    _windowsListBoxLineText = _rows["ContinentEnglishName"].ToString() +
                        "                                                                                                      ";
                    _temporaryText = _rows["NationEnglishName"].ToString() +
                        "                                                                                                      ";
                    // The layout is continent (30) + 3 spaces + nation (30) + 2 spaces + total
                    // length + 2 spaces + part I + "/" + part II + 2 spaces + Chinese name.
                    // Convert.ToInt16 throws FormatException on blank or non-numeric text and
                    // OverflowException above 32767. Such an exception leaves the list holding
                    // only the lines added so far.
                    _windowsListBoxLineText = _windowsListBoxLineText.Substring(0, 30) + "   " + _temporaryText.Substring(0, 30) +
                        "  " + NumericFormatSpecifiers._FormatForIntegerToString(System.Convert.ToInt16(_rows["LengthOfPostCode"].ToString()), NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) +
                        "  " + NumericFormatSpecifiers._FormatForIntegerToString(System.Convert.ToInt16(_rows["PostCodePartILength"].ToString()), NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) +
                        "/" + NumericFormatSpecifiers._FormatForIntegerToString(System.Convert.ToInt16(_rows["PostCodePartIILength"].ToString()), NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) +
                        "  " + _rows["NationChineseName"];
                    // One list line per table row keeps the index correspondence with the returned
                    // table.
                    _listBox.Items.Add(_windowsListBoxLineText);
                }
            }
            else
            {
                PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _errorMessage);
            }
            return _temporaryTable;
        }
        /// <summary>
        /// Saves a nation without validating any field. The post code lengths go to the data layer
        /// as strings, and _codeNationID is passed only on update.
        /// </summary>
        public static String _EntryCodeNation_SaveToCodeNation(TableSystemConstants _systemConstants, string _codeContinentID,
             string _nationEnglishName, string _nationChineseName, string _lengthOfPostCode, string _postCodePartILength, string _postCodePartIILength, string _codeNationID, Boolean _isNewMode)
        {
            string _errorMessage = null;

            if (_isNewMode)
            {
                _errorMessage = Utility.Data.TableCodeNation._InsertNewCodeNation(_systemConstants, _codeContinentID, _nationEnglishName, _nationChineseName,
                    _lengthOfPostCode, _postCodePartILength, _postCodePartIILength);
            }
            else
            {
                _errorMessage = Utility.Data.TableCodeNation._UpdateCodeNation(_systemConstants, _codeNationID, _codeContinentID, _nationEnglishName, _nationChineseName,
                     _lengthOfPostCode, _postCodePartILength, _postCodePartIILength);
            }
            return _errorMessage;
        }

        /// <summary>
        /// Follows the same pattern for provinces joined with their nation. Nation and province
        /// English names are cut to 30 characters, followed by the post code lengths as for nations
        /// and then the Chinese province name.
        /// </summary>
        public static DataTable _EntryCodeProvince_WinRetrieveAllToListBox(TableSystemConstants _systemConstants, string _programText, ListBox _listBox)
        {
            String _errorMessage = null;
            _listBox.Items.Clear();

            DataTable _temporaryTable = TableCodeProvince._RetrieveAllCodeProvinceWithNation(_systemConstants, ref _errorMessage);

            if (_errorMessage == null)
            {
                String _windowsListBoxLineText;
                string _temporaryText;
                foreach (DataRow _rows in _temporaryTable.Rows)
                {
                    _windowsListBoxLineText = _rows["NationEnglishName"].ToString() +
                        "                                                                                                      ";
                    _temporaryText = _rows["ProvinceEnglishName"].ToString() +
                        "                                                                                                 ";
                    _windowsListBoxLineText = _windowsListBoxLineText.Substring(0, 30) + "   " + _temporaryText.Substring(0, 30) +
                        "  " + NumericFormatSpecifiers._FormatForIntegerToString(System.Convert.ToInt16(_rows["LengthOfPostCode"].ToString()),
                        NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) + "  " + NumericFormatSpecifiers._FormatForIntegerToString
                        (System.Convert.ToInt16(_rows["PostCodePartILength"].ToString()), NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) +
                        "/" + NumericFormatSpecifiers._FormatForIntegerToString(System.Convert.ToInt16(_rows["PostCodePartIILength"].ToString()),
                        NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) +
                        "  " + _rows["ProvinceChineseName"];
                    _listBox.Items.Add(_windowsListBoxLineText);
                }
            }
            else
            {
                PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _errorMessage);
            }
            return _temporaryTable;
        }
        /// <summary>
        /// Binds all provinces to a DataGrid and returns the row count. It returns -1 when
        /// retrieval failed, so callers can tell an error from an empty table, which returns 0.
        /// </summary>
        public static int _EntryCodeProvince_WinRetrieveAllToDataGrid(TableSystemConstants _systemConstants, string _programText, DataGrid _dataGrid)
        {
            String _errorMessage = null;

            DataTable _temporaryTable = TableCodeProvince._RetrieveAllCodeProvinceWithNation(_systemConstants, ref _errorMessage);
            int _totalRecordCount = -1;
            if (_errorMessage == null)
            {
                _totalRecordCount = _temporaryTable.Rows.Count;
            }
            else
            {
                PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _errorMessage);
            }
            // Binding happens even after an error, so the grid shows whatever table the failed
            // call returned. The table style is added only after the binding.
            _dataGrid.SetDataBinding(_temporaryTable, "");
            _EntryCodeProvince_CreateProvinceDataGridTableStyle(_systemConstants._ImmersionType, _dataGrid);
            return _totalRecordCount;
        }
        /// <summary>
        /// Builds one table style with Bisque alternating rows. CodeProvinceID comes first and
        /// CodeNationID last, each given 0 where the displayed columns get 40 to 100. Between them
        /// come the nation, province, post code and tax columns, with headers in the immersion
        /// language. Any other immersion type yields a style holding only the two ID columns. Each
        /// _SetTextColumnStyle result is fed into the next call.
        /// </summary>
        private static void _EntryCodeProvince_CreateProvinceDataGridTableStyle(string _immersionType, DataGrid _dataGrid)
        {
            DataGridTableStyle _dataGridTableStyle = new DataGridTableStyle();
            _dataGridTableStyle.MappingName = "";
            _dataGridTableStyle.AlternatingBackColor = System.Drawing.Color.Bisque;

            _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "CodeProvinceID", "CodeProvinceID", 0);
            // Upper-casing here makes "english" and "English" choose the same headers.
            switch (_immersionType.ToUpper())
            {
                // The English set reuses the headers "Nation" and "Province" for the Chinese-name
                // columns.
                case "ENGLISH":
                    {
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NationEnglishName", "Nation", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "ProvinceEnglishName", "Province", 100);

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "LengthOfPostCode", "PostCode Digits", 40, "CENTER");
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "PostCodePartILength", "Front Digits", 40, "CENTER");
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "PostCodePartIILength", "Rear Digits", 40, "CENTER");

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "DeductibleTaxName", "Deductible Tax", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "DeductibleTaxRate", "Deductible Rate", 50, "RIGHT");

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NonDeductibleTaxName", "NonDeductible Tax", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NonDeductibleTaxRate", "NonDeductible Rate", 50, "RIGHT");

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NationChineseName", "Nation", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "ProvinceChineseName", "Province", 100);
                        break;
                    }
                case "CHINESE":
                    {
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NationEnglishName", "瓣\uE6BD", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "ProvinceEnglishName", "\uE0F4\uE6BD", 100);

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "LengthOfPostCode", "秎患跋腹\uE794计", 40, "CENTER");
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "PostCodePartILength", "玡\uE668\uE794计", 40, "CENTER");
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "PostCodePartIILength", "", 40, "CENTER");

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "DeductibleTaxName", "", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "DeductibleTaxRate", "", 50, "RIGHT");

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NonDeductibleTaxName", "", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NonDeductibleTaxRate", "", 50, "RIGHT");

                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "NationChineseName", "瓣\uE6BD", 100);
                        _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "ProvinceChineseName", "\uE0F4\uE6BD", 100);
                        break;
                    }
            }

            _dataGridTableStyle = DataTableStyleInWinDataGrid._SetTextColumnStyle(_dataGridTableStyle, "CodeNationID", "CodeNationID", 0);
            _dataGrid.TableStyles.Add(_dataGridTableStyle);       
        }

        /// <summary>
        /// Loads one province by ID onto an edit screen. It returns the retrieval error when the
        /// call failed, a localized not-found text for CHINESE or ENGLISH when no row comes back,
        /// and the still-null message after a successful fill. On success the nation combo box
        /// moves to the entry whose value equals the row's CodeNationID, and the six text boxes
        /// receive the names and rates.
        /// </summary>
        public static String _EntryCodeProvince_RetrieveCodeProvinceByIDToScreen(TableSystemConstants _systemConstants, string _codeProvinceID,
            ComboBox _comboBox, TextBox _textBoxProvinceEnglishName, TextBox _textBoxProvinceChineseName, TextBox _textBoxDeductibleTaxName, TextBox _textBoxDeductibleTaxRate, TextBox _textBoxNonDeductibleTaxName, TextBox _textBoxNonDeductibleTaxRate)
        {
            String _errorMessage = null;
            System.Data.DataTable _temporaryTable = TableCodeProvince._RetrieveCodeProvinceByID(_systemConstants, _codeProvinceID, ref _errorMessage);

            if (_errorMessage == null)
            {
                if (_temporaryTable.Rows.Count == 0)
                {
                    switch (_systemConstants._ImmersionType)
                    {
                        case "CHINESE":
                            _errorMessage = "该省份数据检索不到";
                            break;
                        case "ENGLISH":
                            _errorMessage = "Retrieve province data failue \uE4CF\uE4CF";
                            break;
                    }
                }
                else
                {
                    // Only the first row is used. The nation ID is parsed as a 16-bit integer, so
                    // it must be numeric text within Int16 range.
                    int _codeNationID = System.Convert.ToInt16(_temporaryTable.Rows[0]["CodeNationID"].ToString());

                    // Each SelectedIndex assignment really selects that entry, so the
                    // selection-change events fire for every item passed. If no value matches, the
                    // last item stays selected. E.g. with values 3, 7 and 9 and a CodeNationID of
                    // 7, the loop stops at index 1.
                    for (int _i = 0; _i < _comboBox.Items.Count; _i++)
                    {
                        _comboBox.SelectedIndex = _i;
                        if (_codeNationID == System.Convert.ToInt16(_comboBox.SelectedValue.ToString()))
                        {
                            break;
                        }
                    }

                    // The name and tax boxes take the stored text as is.
                    _textBoxProvinceEnglishName.Text = _temporaryTable.Rows[0]["ProvinceEnglishName"].ToString();
                    _textBoxProvinceChineseName.Text = _temporaryTable.Rows[0]["ProvinceChineseName"].ToString();
                    _textBoxDeductibleTaxName.Text = _temporaryTable.Rows[0]["DeductibleTaxName"].ToString();
                    // The percent sign is stripped so the box holds a bare number; e.g. "12%"
                    // becomes "12".
                    _textBoxDeductibleTaxRate.Text = _temporaryTable.Rows[0]["DeductibleTaxRate"].ToString().Replace("%", "");

                    _textBoxNonDeductibleTaxName.Text = _temporaryTable.Rows[0]["NonDeductibleTaxName"].ToString();
                    _textBoxNonDeductibleTaxRate.Text = _temporaryTable.Rows[0]["NonDeductibleTaxRate"].ToString().Replace("%", "");
                }
            }
            return _errorMessage;
        }
        /// <summary>
        /// Saves a province without tax data. Both tax names are sent as empty text and both rates
        /// as "0", on update as well as on insert.
        /// </summary>
        public static String _EntryCodeProvince_SaveToCodeProvince(TableSystemConstants _systemConstants,
                    string _codeProvinceID, string _codeNationID, string _provinceEnglishName, string _provinceChineseName, Boolean _isNewMode)
        {
            string _deductibleTaxName, _deductibleTaxRate, _nonDeductibleTaxName, _nonDeductibleTaxRate;
            _deductibleTaxRate = _nonDeductibleTaxRate = "0";
            _deductibleTaxName = _nonDeductibleTaxName = "";
            string _errorMessage = null;

            if (_isNewMode)
            {
                _errorMessage = Utility.Data.TableCodeProvince._InsertNewCodeProvince(_systemConstants, _codeNationID, _provinceEnglishName, _provinceChineseName,
                _deductibleTaxName, _deductibleTaxRate, _nonDeductibleTaxName, _nonDeductibleTaxRate);
            }
            else
            {
                _errorMessage = Utility.Data.TableCodeProvince._UpdateCodeProvince(_systemConstants, _codeProvinceID, _codeNationID, _provinceEnglishName, _provinceChineseName,
                 _deductibleTaxName, _deductibleTaxRate, _nonDeductibleTaxName, _nonDeductibleTaxRate);
            }
            return _errorMessage;
        }

        /// <summary>
        /// Overload that carries the tax fields. Blank or whitespace-only rates become "0" before
        /// the insert or update, while the tax names are passed unchanged. A null rate throws at
        /// Trim.
        /// </summary>
        public static String _EntryCodeProvince_SaveToCodeProvince(TableSystemConstants _systemConstants,
        string _codeProvinceID, string _codeNationID, string _provinceEnglishName, string _provinceChineseName,
        string _deductibleTaxName, string _deductibleTaxRate, string _nonDeductibleTaxName, string _nonDeductibleTaxRate,
        Boolean _isNewMode)
        {
            if (_deductibleTaxRate.Trim().Length == 0)
            {
                _deductibleTaxRate = "0";
            }

            if (_nonDeductibleTaxRate.Trim().Length == 0)
            {
                _nonDeductibleTaxRate = "0";
            }

            string _errorMessage = null;

            if (_isNewMode)
            {
                _errorMessage = Utility.Data.TableCodeProvince._InsertNewCodeProvince(_systemConstants, _codeNationID, _provinceEnglishName, _provinceChineseName,
                _deductibleTaxName, _deductibleTaxRate, _nonDeductibleTaxName, _nonDeductibleTaxRate);
            }
            else
            {
                _errorMessage = Utility.Data.TableCodeProvince._UpdateCodeProvince(_systemConstants, _codeProvinceID, _codeNationID, _provinceEnglishName, _provinceChineseName,
                 _deductibleTaxName, _deductibleTaxRate, _nonDeductibleTaxName, _nonDeductibleTaxRate);
            }
            return _errorMessage;
        }

        /// <summary>
        /// Follows the same pattern for cities joined with province and nation. Each line joins the
        /// nation name, the province name and a city text, each cut to 20 characters. Then come the
        /// post code lengths, the city tax rate with two decimals and a percent sign, and the
        /// Chinese city name.
        /// </summary>
        public static DataTable _EntryCodeCity_WinRetrieveAllToListBox(TableSystemConstants _systemConstants, string _programText, ListBox _listBox)
        {
            String _errorMessage = null;
            _listBox.Items.Clear();

            DataTable _temporaryTable = TableCodeCity._RetrieveAllCodeCityWithProvinceAndNation(_systemConstants, ref _errorMessage);

            if (_errorMessage == null)
            {
                string _temporaryText, _temporaryCityText;
                foreach (DataRow _rows in _temporaryTable.Rows)
                {
                    string _nationText = _rows["NationEnglishName"].ToString() +
                           "                                                                                 ";
                    _temporaryText = _rows["ProvinceEnglishName"].ToString() +
                           "                                                                                                      ";
                    // The city column starts with the Chinese name directly followed by the
                    // English name. Under the 20-character cut, a 4-character Chinese name leaves
                    // 16 characters for the English one.
                    _temporaryCityText = _rows["CityChineseName"].ToString() +
                        _rows["CityEnglishName"].ToString() +
                        "                                                                                                 ";

                    // The layout is nation (20) + 2 spaces + province (20) + 3 spaces + city (20)
                    // + 2 spaces + lengths as for nations + "  Tax Rate: " + rate + "  % " +
                    // Chinese city name. CityTaxRate must parse with Convert.ToDecimal under the
                    // current culture.
                    _temporaryText = _nationText.Substring(0, 20) + "  " + _temporaryText.Substring(0, 20) +
                            "   " + _temporaryCityText.Substring(0, 20) +
                            "  " + NumericFormatSpecifiers._FormatForIntegerToString(System.Convert.ToInt16(_rows["LengthOfPostCode"].ToString()),
                            NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) + "  " + NumericFormatSpecifiers._FormatForIntegerToString
                            (System.Convert.ToInt16(_rows["PostCodePartILength"].ToString()), NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) +
                            "/" + NumericFormatSpecifiers._FormatForIntegerToString(System.Convert.ToInt16(_rows["PostCodePartIILength"].ToString()),
                            NumericFormatSpecifier._integerFormatSpecifier.Number, 2, 2) +
                            "  Tax Rate: " + NumericFormatSpecifiers._FormatForDecimalToString(System.Convert.ToDecimal(_rows["CityTaxRate"].ToString()), NumericFormatSpecifier._decimalFormatSpecifier.Number, 2) +
                            "  % " + _rows["CityChineseName"];

                    _listBox.Items.Add(_temporaryText);
                }
            }
            else
            {
                PopupMessageBox._PopUpSQLErrorMessageByImmersionType(_systemConstants._ImmersionType, _programText, _errorMessage);

            }
            return _temporaryTable;
        }

        /// <summary>
        /// Saves a city with its tax rate fixed at "0" on both insert and update; _codeCityID is
        /// used only by the update.
        /// </summary>
        public static String _EntryCodeCity_SaveToCodeCity(TableSystemConstants _systemConstants,
           string _codeCityID, string _codeProvinceID, string _cityEnglishName, string _cityChineseName,
           Boolean _isNewMode)
        {
            string _cityTaxRate = "0";

            string _errorMessage = null;

            if (_isNewMode)
            {
                _errorMessage = Utility.Data.TableCodeCity._InsertNewCodeCity(_systemConstants, _codeProvinceID, _cityEnglishName, _cityChineseName, _cityTaxRate);
            }
            else
            {
                _errorMessage = Utility.Data.TableCodeCity._UpdateCodeCity(_systemConstants,
                   _codeCityID, _codeProvinceID, _cityEnglishName, _cityChineseName, _cityTaxRate);
            }

            return _errorMessage;
        }

        /// <summary>
        /// Overload that passes the caller's tax rate through unchanged. Unlike the province
        /// overload, it does not replace a blank rate with "0".
        /// </summary>
        public static String _EntryCodeCity_SaveToCodeCity(TableSystemConstants _systemConstants,
           string _codeCityID, string _codeProvinceID, string _cityEnglishName, string _cityChineseName, 
            string _cityTaxRate, Boolean _isNewMode)
        {

            string _errorMessage = null;

            if (_isNewMode)
            {
                _errorMessage = Utility.Data.TableCodeCity._InsertNewCodeCity(_systemConstants, _codeProvinceID, _cityEnglishName, _cityChineseName, _cityTaxRate);
            }
            else
            {
                _errorMessage = Utility.Data.TableCodeCity._UpdateCodeCity(_systemConstants,
                   _codeCityID, _codeProvinceID, _cityEnglishName, _cityChineseName ,_cityTaxRate);
            }

            return _errorMessage;
        }
        #region Check phone and Post Code
        /// <summary>
        /// Accepts an empty number, taken as not entered, or one of at least 7 characters, and
        /// clears the label's error. Lengths 1 to 6 show the message and return false; e.g. "12345"
        /// fails, while "" and "1234567" pass. Only the length is checked, not which characters are
        /// used.
        /// </summary>
        public static Boolean _CheckPhoneLengthShowMessage(string _textNumber,
      string _messageIfError, System.Windows.Forms.ErrorProvider _errorProvider, Label _labelNameForErrorProvider)
        {
            Boolean _isOK = true;

            if (_textNumber.Length == 0 || _textNumber.Length >= 7)
            {
                // Setting an empty string removes any error icon left on the label by an earlier
                // failed check.
                _errorProvider.SetError(_labelNameForErrorProvider, "");
            }
            else
            {
                _isOK = false;
                _errorProvider.SetError(_labelNameForErrorProvider, _messageIfError);
            }
            return _isOK;
        }

        /// <summary>
        /// Checks that a post code has exactly the LengthOfPostCode of the city's joined row. A
        /// failed lookup shows the retrieval error, a missing city row shows
        /// _messageIfRetrieveCityIsNull, and a length mismatch shows _messageIfError, each
        /// returning false. E.g. with a LengthOfPostCode of 6, "A1B2C3" passes and "A1B 2C3" fails,
        /// since the space makes it 7 characters.
        /// </summary>
        public static Boolean _CheckAddressPostCodeLengthByCodeCityID(TableSystemConstants _systemConstants, string _codeCityID, string _textPostCode,
           string _messageIfError, string _messageIfRetrieveCityIsNull, System.Windows.Forms.ErrorProvider _errorProvider, Label _labelNameForErrorProvider)
        {
            String _errorMessage = null;
            bool _isOK = true;

            DataTable _temporaryTable = TableCodeCity._RetrieveCityWithProvinceAndNationByCodeCityID(_systemConstants, ref _errorMessage, _codeCityID);

            if (_errorMessage == null)
            {
                if (_temporaryTable.Rows.Count == 0)
                {
                    _isOK = false;
                    _errorProvider.SetError(_labelNameForErrorProvider, _messageIfRetrieveCityIsNull);
                }
                else
                {
                    // Only the total length is compared; PostCodePartILength and
                    // PostCodePartIILength are not checked.
                    if (_textPostCode.Length == System.Convert.ToInt16(_temporaryTable.Rows[0]["LengthOfPostCode"].ToString()))
                    {
                        _errorProvider.SetError(_labelNameForErrorProvider, "");
                    }
                    else
                    {
                        _isOK = false;
                        _errorProvider.SetError(_labelNameForErrorProvider, _messageIfError);
                    }
                }
            }
            else
            {
                _isOK = false;
                _errorProvider.SetError(_labelNameForErrorProvider, _errorMessage);
            }
            return _isOK;
        }
        #endregion
    }
}
