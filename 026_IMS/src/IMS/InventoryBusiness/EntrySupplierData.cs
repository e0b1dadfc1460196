/*
 * Turns data-layer results for suppliers, supplier categories, trade payment types and supplier
 * accounts into new DataTables for display. It also sends saves to the data layer's insert or
 * update call, depending on the progress mode. Each retrieve method gets a DataAccess from a
 * data-layer call, reads the table named by its _DataSetName out of _RetrieveDataSet, and copies
 * every row into a fresh table, turning doubled single quotes back into single ones. The supplier
 * detail retrievals share _CreateSupplierDataTable for their column layout and
 * _RowDataFromSQLDataSetToDataTable for the row copy, which also builds the phone and address
 * strings. Every member is static and no state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Utility.Entity;
using Utility.Business;
using TableSupplierData = IMS.InventoryData.TableSupplierData;
using IMS.InventoryEntity;
using IMS.InventoryData;

namespace IMS.InventoryBusiness {
/// <summary>
/// Stateless static helpers; each call builds its own DataTable and hands it to the caller, so
/// callers may change the result freely.
/// </summary>
public class EntrySupplierData {
#region TradePaymentType
    ///<summary>
    /// Retrieve all TradePaymentType names
    ///</summary>
    public static DataTable _RetrieveTradePaymentType( TableSystemConstants _systemConstants){
        // Every column is declared as string, so the ID is stored as text even when the source
        // column is numeric.
        DataTable _dataTable = new DataTable();
        _dataTable.Columns.Add( "TradePaymentTypeID", typeof(string));
        _dataTable.Columns.Add( "TradePaymentUnicodeName", typeof(string));
        _dataTable.Columns.Add( "TradePaymentEnglishName", typeof(string));
        _dataTable.Columns.Add( "Text", typeof(string));
        DataRow _rebuildedDataRow;

        DataAccess _retrieveTradePaymentTypeData = TableTradePaymentType._RetrieveAllTradePaymentType( _systemConstants);
        // A non-null _ErrorMessage skips the copy loop, so on a failed read the caller gets the
        // empty table with its four columns and no rows, not null.
        if( _retrieveTradePaymentTypeData._ErrorMessage == null){
            foreach( DataRow _oldDataRow in _retrieveTradePaymentTypeData._RetrieveDataSet.Tables[_retrieveTradePaymentTypeData._DataSetName].Rows){
                _rebuildedDataRow = _dataTable.NewRow();
                _rebuildedDataRow["TradePaymentTypeID"] = _oldDataRow["TradePaymentTypeID"].ToString();
                // Doubled single quotes are turned back into one, so a stored value such as
                // O''Brien is shown as O'Brien.
                _rebuildedDataRow["TradePaymentUnicodeName"] = _oldDataRow["TradePaymentUnicodeName"].ToString().Replace("''","'");
                _rebuildedDataRow["TradePaymentEnglishName"] = _oldDataRow["TradePaymentEnglishName"].ToString().Replace("''","'");
                // Text is the English name, a space, then the Unicode name, for example "Cash" and
                // "X" give "Cash X". When both names are empty this yields a single space.
                _rebuildedDataRow["Text"] = _rebuildedDataRow["TradePaymentEnglishName"].ToString() + " " +
                    _rebuildedDataRow["TradePaymentUnicodeName"].ToString();
                // The single-space Text from two empty names trims to length zero, so such rows
                // are labelled "None" instead of showing a blank entry.
                if( _rebuildedDataRow["Text"].ToString().Trim().Length == 0) _rebuildedDataRow["Text"] = "None";

                _dataTable.Rows.Add( _rebuildedDataRow);
            }
            return _dataTable;
        }
        // Reached only when the data layer reported an error; the table holds its columns but no
        // rows.
        return _dataTable;
    }
#endregion
#region CodeSupplierCategory
    ///<summary>
    /// Retrieve all _RetrieveAllCodeSupplierCategories to DataTable
    ///<summary>
    public static DataTable _RetrieveAllSupplierCategory( TableSystemConstants _systemConstants){
        DataTable _dataTable = new DataTable();
        _dataTable.Columns.Add( "CodeSupplierCategoryID", typeof(string));
        _dataTable.Columns.Add( "EnglishName", typeof(string));
        _dataTable.Columns.Add( "EnglishDescription", typeof(string));
        _dataTable.Columns.Add( "UnicodeName", typeof(string));
        _dataTable.Columns.Add( "UnicodeDescription", typeof(string));
        _dataTable.Columns.Add( "Text", typeof(string));
        DataRow _rebuildedDataRow;


        // The result is read straight from _RetrieveDataSet with no check of _ErrorMessage, so the
        // loop below needs a dataset that holds a table named _DataSetName.
        DataAccess _retrieveAllCodeSupplierCategories = TableCodeSupplierCategory._RetrieveAllCodeSupplierCategory( _systemConstants);

        foreach( DataRow _oldDataRow in _retrieveAllCodeSupplierCategories._RetrieveDataSet.Tables[_retrieveAllCodeSupplierCategories._DataSetName].Rows){
            _rebuildedDataRow = _dataTable.NewRow();
            _rebuildedDataRow["CodeSupplierCategoryID"] = _oldDataRow["CodeSupplierCategoryID"].ToString();
            _rebuildedDataRow["EnglishName"] = _oldDataRow["EnglishName"].ToString().Replace("''","'");
            _rebuildedDataRow["EnglishDescription"] = _oldDataRow["EnglishDescription"].ToString().Replace("''","'");
            _rebuildedDataRow["UnicodeName"] = _oldDataRow["UnicodeName"].ToString().Replace("''","'");
            _rebuildedDataRow["UnicodeDescription"] = _oldDataRow["UnicodeDescription"].ToString().Replace("''","'");
            // Text is built the same way as in _RetrieveTradePaymentType, but here there is no
            // "None" fallback, so a category with both names empty gets a Text of one space.
            _rebuildedDataRow["Text"] = _rebuildedDataRow["EnglishName"].ToString() + " " +
                    _rebuildedDataRow["UnicodeName"].ToString();

            _dataTable.Rows.Add( _rebuildedDataRow);
        }
        return _dataTable;

    }

    ///<summary>
    /// Save To CodeSupplierCategory
    ///<summary>
    public static string _SaveToCodeSupplierCategory(
        TableSystemConstants _systemConstants, ProgressModes.Modes _modes,
        string _codeSupplierCategoryID, string _englishName,
        string _englishDescription, string _unicodeName, string _unicodeDescription){

        string _return = null;
        // Only INSERT goes to the insert call, which ignores _codeSupplierCategoryID; every other
        // mode updates the row with that ID. The data layer's return string is passed back
        // unchanged.
        if( _modes == ProgressModes.Modes.INSERT){
            _return = TableCodeSupplierCategory._InsertNewCodeSupplierCategory(
                _systemConstants, _englishName, _englishDescription,
                _unicodeName, _unicodeDescription);
        }else{
            _return = TableCodeSupplierCategory._UpdateCodeSupplierCategory(
                _systemConstants, _codeSupplierCategoryID, _englishName,
                _englishDescription, _unicodeName, _unicodeDescription);
        }
        return _return;
    }
#endregion
#region Select Detail and Transactions
    /// <summary>
    /// Builds a two-column ID and English-name list. _addAllInFirst puts an extra row with ID "-1"
    /// ahead of the real suppliers.
    /// </summary>
    public static DataTable _RetrieveAllSupplierNameID( TableSystemConstants _systemConstants, bool _addAllInFirst){
        DataAccess _retrieveData = TableSupplierData._RetrieveAllSupplierData( _systemConstants);

        DataTable _dataTable = new DataTable();
        _dataTable.Columns.Add( "SupplierDataID", typeof(string));
        _dataTable.Columns.Add( "SupplierEnglishName", typeof(string));
        DataRow _dataRow;

        if( _addAllInFirst){
            _dataRow = _dataTable.NewRow();
            // "-1" is the ID of this row, so callers that read the selected ID get "-1" when this
            // row is chosen.
            _dataRow["SupplierDataID"] = "-1";
            // The label goes through BELVANIA.Language.Get with "All" passed as both arguments.
            _dataRow["SupplierEnglishName"] = BELVANIA.Language.Get(
                "All", "All");
            _dataTable.Rows.Add( _dataRow);
        }
        // _retrieveData._RetrieveDataSet can be null
        if( _retrieveData._RetrieveDataSet != null && _retrieveData._RetrieveDataSet.Tables.Count > 0){
            // The check above only makes sure the dataset is there and holds at least one table;
            // the rows are still looked up by _DataSetName. If the dataset is missing, the table
            // holds just the optional "-1" row.
            foreach( DataRow _setDataRow in _retrieveData._RetrieveDataSet.Tables[_retrieveData._DataSetName].Rows){
                _dataRow = _dataTable.NewRow();
                _dataRow["SupplierDataID"] = _setDataRow["SupplierDataID"].ToString();
                _dataRow["SupplierEnglishName"] = _setDataRow["SupplierEnglishName"].ToString().Replace("''","'");
                _dataTable.Rows.Add( _dataRow);
            }
        }
        return _dataTable;
    }

    ///<summary>
    /// Retrieve all SupplierDatas to DataTable
    ///<summary>
    public static DataTable _RetrieveAllSupplierDataForEdit( TableSystemConstants _systemConstants){
        // Uses the data layer's ForEdit query, then converts the rows the same way as
        // _RetrieveAllSupplierData.
        DataAccess _retrieveData = TableSupplierData._RetrieveAllSupplierDataForEdit( _systemConstants);

        DataTable _dataTable = _CreateSupplierDataTable();

        DataRow _dataRow;
        // Needs _RetrieveDataSet to be non-null and to hold a table named _DataSetName; otherwise
        // this loop throws instead of returning an empty table.
        foreach( DataRow _setDataRow in _retrieveData._RetrieveDataSet.Tables[_retrieveData._DataSetName].Rows){
            _dataRow = _dataTable.NewRow();
            _RowDataFromSQLDataSetToDataTable( _setDataRow, _dataRow, _systemConstants);
            _dataTable.Rows.Add( _dataRow);
        }

        return _dataTable;
    }

    ///<summary>
    /// Retrieve all SupplierDatas to DataTable
    ///<summary>
    public static DataTable _RetrieveAllSupplierData( TableSystemConstants _systemConstants){
        DataAccess _retrieveData = TableSupplierData._RetrieveAllSupplierData( _systemConstants);

        DataTable _dataTable = _CreateSupplierDataTable();

        DataRow _dataRow = _dataTable.NewRow();
        // Each pass creates a new row before filling it, since a DataRow can be added to a table
        // only once.
        foreach( DataRow _setDataRow in _retrieveData._RetrieveDataSet.Tables[_retrieveData._DataSetName].Rows){
            _dataRow = _dataTable.NewRow();
            _RowDataFromSQLDataSetToDataTable( _setDataRow, _dataRow, _systemConstants);
            _dataTable.Rows.Add( _dataRow);

        }
        return _dataTable;
    }

    ///<summary>
    /// Retrieve SupplierDatas matching a name and/or phone substring to DataTable
    ///<summary>
    public static DataTable _RetrieveSupplierDataBySubStringNamePhone(TableSystemConstants _systemConstants,
            string _nameSubstring, string _phoneSubstring){
        DataAccess _retrieveData;
        // Trim is used only to test for empty input; the untrimmed strings are passed on. A null
        // argument throws here.
        if( _nameSubstring.Trim().Length != 0 && _phoneSubstring.Trim().Length != 0){
            _retrieveData = TableSupplierData._RetrieveSupplierNameIDBySubstring(
                _systemConstants, _nameSubstring, _phoneSubstring);
        }else if( _nameSubstring.Trim().Length == 0){
            _retrieveData = TableSupplierData._RetrieveSupplierNameIDBySubstring(
                _systemConstants, _phoneSubstring, false);
        }else{
            _retrieveData = TableSupplierData._RetrieveSupplierNameIDBySubstring(
                _systemConstants, _nameSubstring, true);
        }

        DataTable _dataTable = _CreateSupplierDataTable();
        DataRow _dataRow;
        foreach( DataRow _setDataRow in _retrieveData._RetrieveDataSet.Tables[_retrieveData._DataSetName].Rows){
            _dataRow = _dataTable.NewRow();
            _RowDataFromSQLDataSetToDataTable( _setDataRow, _dataRow, _systemConstants);
            _dataTable.Rows.Add( _dataRow);

        }
        return _dataTable;
    }

    /// <summary>
    /// Column layout shared by all supplier detail retrievals. Every column is a string except
    /// IsActive, which is a bool.
    /// </summary>
    private static DataTable _CreateSupplierDataTable(){
        DataTable _dataTable = new DataTable();
        _dataTable.Columns.Add( "SupplierDataID", typeof(string));
        _dataTable.Columns.Add( "SupplierAccountID", typeof(string));
        _dataTable.Columns.Add( "CodeSupplierCategoryID", typeof(string));
        _dataTable.Columns.Add( "CategoryUnicodeName", typeof(string));
        _dataTable.Columns.Add( "CategoryEnglishName", typeof(string));
        _dataTable.Columns.Add( "SupplierUnicodeName", typeof(string));
        _dataTable.Columns.Add( "SupplierEnglishName", typeof(string));
        _dataTable.Columns.Add( "SupplierHomePage", typeof(string));
        _dataTable.Columns.Add( "SupplierEMail", typeof(string));
        _dataTable.Columns.Add( "PhoneAreaCode", typeof(string));
        _dataTable.Columns.Add( "PhoneNumber", typeof(string));
        // Phone, Fax, Cell, TollFree and Address are not read from the source row;
        // _RowDataFromSQLDataSetToDataTable builds them from the area-code, number and address
        // parts.
        _dataTable.Columns.Add( "Phone", typeof(string));
        _dataTable.Columns.Add( "FaxNumber", typeof(string));
        _dataTable.Columns.Add( "FaxAreaCode", typeof(string));
        _dataTable.Columns.Add( "Fax", typeof(string));
        _dataTable.Columns.Add( "AdditionalInformation", typeof(string));
        _dataTable.Columns.Add( "UnitNumber", typeof(string));
        _dataTable.Columns.Add( "CivicNumber", typeof(string));
        _dataTable.Columns.Add( "StreetName", typeof(string));
        _dataTable.Columns.Add( "CityEnglishName", typeof(string));
        _dataTable.Columns.Add( "CityChineseName", typeof(string));
        _dataTable.Columns.Add( "PostCode", typeof(string));
        _dataTable.Columns.Add( "CodeCityID", typeof(string));
        _dataTable.Columns.Add( "CodeProvinceID", typeof(string));
        _dataTable.Columns.Add( "Address", typeof(string));
        _dataTable.Columns.Add( "ContactName", typeof(string));
        _dataTable.Columns.Add( "ContactExtension", typeof(string));
        _dataTable.Columns.Add( "ContactEMail", typeof(string));
        _dataTable.Columns.Add( "CellAreaCode", typeof(string));
        _dataTable.Columns.Add( "CellNumber", typeof(string));
        _dataTable.Columns.Add( "Cell", typeof(string));
        _dataTable.Columns.Add( "TollFreeAreaCode", typeof(string));
        _dataTable.Columns.Add( "TollFreeNumber", typeof(string));
        _dataTable.Columns.Add( "TollFree", typeof(string));
        // APAccountNumber, EntryDate, EntryUser, TransactSupplierDataID and CodeProvinceID are not
        // filled by _RowDataFromSQLDataSetToDataTable, so on rows built through it they keep their
        // default DBNull.
        _dataTable.Columns.Add( "APAccountNumber", typeof(string));
        _dataTable.Columns.Add( "TradePaymentEnglishName", typeof(string));
        _dataTable.Columns.Add( "TradePaymentUnicodeName", typeof(string));
        _dataTable.Columns.Add( "TradePaymentTypeID", typeof(string));
        _dataTable.Columns.Add( "Memo", typeof(string));
        _dataTable.Columns.Add( "EntryDate", typeof(string));
        _dataTable.Columns.Add( "EntryUser", typeof(string));
        _dataTable.Columns.Add( "TransactSupplierDataID", typeof(string));
        _dataTable.Columns.Add( "IsActive", typeof(bool));

        return _dataTable;
    }

    /// <summary>
    /// This function converts only the table data rows
    /// </summary>
    private static void _RowDataFromSQLDataSetToDataTable( DataRow _setDataRow, DataRow _dataRow, TableSystemConstants _systemConstants){

        // ID columns are copied as text without quote replacement; the free-text columns below are
        // unescaped.
        _dataRow["SupplierDataID"] = _setDataRow["SupplierDataID"].ToString();
        _dataRow["SupplierAccountID"] = _setDataRow["SupplierAccountID"].ToString();
        _dataRow["CodeSupplierCategoryID"] = _setDataRow["CodeSupplierCategoryID"].ToString();
        _dataRow["CategoryUnicodeName"] = _setDataRow["CategoryUnicodeName"].ToString().Replace("''","'");
        _dataRow["CategoryEnglishName"] = _setDataRow["CategoryEnglishName"].ToString().Replace("''","'");
        _dataRow["SupplierUnicodeName"] = _setDataRow["SupplierUnicodeName"].ToString().Replace("''","'");
        _dataRow["SupplierEnglishName"] = _setDataRow["SupplierEnglishName"].ToString().Replace("''","'");
        _dataRow["SupplierHomePage"] = _setDataRow["SupplierHomePage"].ToString().Replace("''","'");
        _dataRow["SupplierEMail"] = _setDataRow["SupplierEMail"].ToString().Replace("''","'");
        _dataRow["PhoneAreaCode"] = _setDataRow["PhoneAreaCode"].ToString().Replace("''","'");
        _dataRow["PhoneNumber"] = _setDataRow["PhoneNumber"].ToString().Replace("''","'");
        _dataRow["FaxAreaCode"] = _setDataRow["FaxAreaCode"].ToString().Replace("''","'");
        _dataRow["FaxNumber"] = _setDataRow["FaxNumber"].ToString().Replace("''","'");
        _dataRow["AdditionalInformation"] = _setDataRow["AdditionalInformation"].ToString().Replace("''","'");
        _dataRow["UnitNumber"] = _setDataRow["UnitNumber"].ToString().Replace("''","'");
        _dataRow["CivicNumber"] = _setDataRow["CivicNumber"].ToString().Replace("''","'");
        _dataRow["StreetName"] = _setDataRow["StreetName"].ToString().Replace("''","'");
        _dataRow["CodeCityID"] = _setDataRow["CodeCityID"].ToString();
        _dataRow["CityEnglishName"] = _setDataRow["CityEnglishName"].ToString().Replace("''","'");
        _dataRow["CityChineseName"] = _setDataRow["CityChineseName"].ToString().Replace("''","'");
        _dataRow["PostCode"] = _setDataRow["PostCode"].ToString().Replace("''","'");
        _dataRow["ContactName"] = _setDataRow["ContactName"].ToString().Replace("''","'");
        _dataRow["ContactExtension"] = _setDataRow["ContactExtension"].ToString().Replace("''","'");
        _dataRow["ContactEMail"] = _setDataRow["ContactEMail"].ToString().Replace("''","'");
        _dataRow["CellAreaCode"] = _setDataRow["CellAreaCode"].ToString().Replace("''","'");
        _dataRow["CellNumber"] = _setDataRow["CellNumber"].ToString().Replace("''","'");
        _dataRow["TradePaymentEnglishName"] = _setDataRow["TradePaymentEnglishName"].ToString().Replace("''","'");
        _dataRow["TradePaymentUnicodeName"] = _setDataRow["TradePaymentUnicodeName"].ToString().Replace("''","'");
        _dataRow["TradePaymentTypeID"] = _setDataRow["TradePaymentTypeID"].ToString().Replace("''","'");
        _dataRow["Memo"] = _setDataRow["Memo"].ToString().Replace("''","'");
        _dataRow["TollFreeAreaCode"] = _setDataRow["TollFreeAreaCode"].ToString().Replace("''","'");
        _dataRow["TollFreeNumber"] = _setDataRow["TollFreeNumber"].ToString().Replace("''","'");

        // The combined numbers are built from the values already copied into _dataRow, so they use
        // the unescaped text and must come after the copies above.
        _dataRow["Phone"] = JoinSeparateToString._FullPhoneNumberWithParentheses(
            _dataRow["PhoneAreaCode"].ToString(),_dataRow["PhoneNumber"].ToString());
        _dataRow["TollFree"] = JoinSeparateToString._FullPhoneNumberWithParentheses(
            _dataRow["TollFreeAreaCode"].ToString(),_dataRow["TollFreeNumber"].ToString());
        _dataRow["Fax"] = JoinSeparateToString._FullPhoneNumberWithParentheses(
            _dataRow["FaxAreaCode"].ToString(),_dataRow["FaxNumber"].ToString());
        _dataRow["Cell"] = JoinSeparateToString._FullPhoneNumberWithParentheses(
            _dataRow["CellAreaCode"].ToString(),_dataRow["CellNumber"].ToString());

        // build the complete address string
        ObjAddress _elAddress = JoinSeparateToString._EnvelopeAddress(
            _dataRow["AdditionalInformation"].ToString(),_dataRow["UnitNumber"].ToString(),
            _dataRow["CivicNumber"].ToString(), _dataRow["StreetName"].ToString(),
            _dataRow["PostCode"].ToString(), Convert.ToInt16(_dataRow["CodeCityID"].ToString()),_systemConstants);

        // Address is the street part, a space, then the city, province and postcode part, both
        // taken from the ObjAddress returned above.
        _dataRow["Address"] = _elAddress._StreeString + " " +
            _elAddress._CityProvincePostcodeString;

        // The source value is compared as lower-case text, so a boolean true ("True") and the
        // string "true" both give true. DBNull, "1" or any other value gives false.
        if( _setDataRow["IsActive"].ToString().ToLower() == "true"){
            _dataRow["IsActive"] = true;
        }else{
            _dataRow["IsActive"] = false;
        }

    }
#endregion

#region Save data
    ///<summary>
    ///Save all data into SupplierData
    ///</summary>
    public static string _SaveToCodeSupplierData( TableSystemConstants _systemConstants,
        ProgressModes.Modes _modes, IMS.InventoryEntity.TableSupplierData _elTableSupplierData){

        // Same mode rule as _SaveToCodeSupplierCategory: INSERT inserts and any other mode
        // updates. The whole entity goes to the data layer, and its return string is passed back
        // unchanged.
        string _return = null;
        if( _modes == ProgressModes.Modes.INSERT){
            _return = IMS.InventoryData.TableSupplierData._InsertNewSupplierData(_systemConstants, _elTableSupplierData);
        }else{
            _return = IMS.InventoryData.TableSupplierData._UpdateSupplierData(_systemConstants, _elTableSupplierData);
        }

        return _return;
    }
#endregion
#region TableSupplierAccount
    ///<summary>
    /// Retrieve all TableSupplierAccounts to DataTable
    ///<summary>
    public static DataTable _RetrieveAllSupplierAccount( TableSystemConstants _systemConstants, out string _errorMessage){
        // The four columns exist even when the read fails, so callers always get a table and
        // should check _errorMessage.
        DataTable _dataTable = new DataTable();
        _dataTable.Columns.Add( "SupplierAccountID", typeof(string));
        _dataTable.Columns.Add( "SupplierAccountChineseName", typeof(string));
        _dataTable.Columns.Add( "SupplierAccountEnglishName", typeof(string));
        _dataTable.Columns.Add( "SupplierAccountName", typeof(string));

        DataAccess _retrieveData = TableSupplierAccount._RetrieveAllSupplierAccountDetailData( _systemConstants);
        DataRow _rebuildedDataRow;

        // The out parameter is set before any rows are read, so it holds the data layer's message,
        // or null on success, whatever happens in the loop.
        _errorMessage = _retrieveData._ErrorMessage;
        if(_retrieveData._ErrorMessage == null){
            foreach( DataRow _oldDataRow in _retrieveData._RetrieveDataSet.Tables[_retrieveData._DataSetName].Rows){
                _rebuildedDataRow = _dataTable.NewRow();
                // The ID is assigned as the raw source value, without ToString or quote
                // replacement, unlike the name columns.
                _rebuildedDataRow["SupplierAccountID"] = _oldDataRow["SupplierAccountID"];
                _rebuildedDataRow["SupplierAccountChineseName"] = _oldDataRow["SupplierAccountChineseName"].ToString().Replace("''","'");
                _rebuildedDataRow["SupplierAccountEnglishName"] = _oldDataRow["SupplierAccountEnglishName"].ToString().Replace("''","'");
                // SupplierAccountName joins English and Chinese names with a space. When both are
                // empty, the one-space result trims to nothing and becomes "None".
                _rebuildedDataRow["SupplierAccountName"] = _rebuildedDataRow["SupplierAccountEnglishName"].ToString() + " " +
                                                          _rebuildedDataRow["SupplierAccountChineseName"].ToString();
                if( _rebuildedDataRow["SupplierAccountName"].ToString().Trim().Length == 0)
                    _rebuildedDataRow["SupplierAccountName"] = "None";

                _dataTable.Rows.Add( _rebuildedDataRow);
            }
        }
        return _dataTable;
    }
#endregion
}
}
