/*
 * Builds invoice tables for display and editing by joining each invoice row from the inventory
 * data layer with its first variate row, and saves an edited invoice together with its detail
 * rows. Both invoice retrieval methods create the same column layout through
 * _CreateInvoiceDataTable and fill rows through _InsertInvoiceDataToDataTable, so callers always
 * get one shape. Data-layer errors come back as message strings, with null meaning success. A save
 * writes the invoice header first, which yields the variate id that every detail row is attached
 * to. It then removes the invoice's inventory transactions and walks the detail rows, reversing
 * stock for rows loaded from the database and adding a detail and a transaction for each row still
 * in the grid.
 */
using System;
using System.Data;

namespace IMS.InventoryBusiness
{
    /// <summary>
    /// All members are static and hold no state between calls; each call does its own data-layer
    /// queries.
    /// </summary>
    public class EntryInvoiceData
    {
        //create datatable for invoiceData
        public static DataTable _RetrieveInvoiceDataByInvoiceDate(Utility.Entity.TableSystemConstants _systemConstants, string _invoiceDate, string _supplierDataID, out string _errorMessage)
        {
            // Returns the supplier's invoices whose variate InvoiceDate, as text, equals
            // _invoiceDate; a null message means every query succeeded.
            _errorMessage = null;

            // The table is created before any query, so even a failed lookup hands the caller an
            // empty table with the full column set.
            DataTable _invoiceDataTable = _CreateInvoiceDataTable();

            //invoice
            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableInvoiceData._RetrieveInvoiceDataByInvoiceDate(_systemConstants, _invoiceDate, _supplierDataID);

            // When the invoice query fails, the empty table is returned together with that query's
            // message.
            if (_elDataAccess._ErrorMessage == null)
            {
                // A null result or one with no tables is not an error: the empty table comes back
                // with a null message.
                if(_elDataAccess._RetrieveDataSet != null && _elDataAccess._RetrieveDataSet.Tables.Count > 0)
                {
                    // Result tables are looked up by the data-access object's _DataSetName rather
                    // than by position.
                    foreach (DataRow _invoiceRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
                    {
                        // Each invoice row costs one more query, for its variate data keyed by
                        // InvoiceDataID.
                        Utility.Entity.DataAccess _elVariateDataAccess = IMS.InventoryData.TableInvoiceData._RetrieveLaterestInvoiceVariateDataByInvoiceDataID(_systemConstants, _invoiceRow["InvoiceDataID"].ToString());

                        if (_elVariateDataAccess._ErrorMessage == null)
                        {
                            if (_elVariateDataAccess._RetrieveDataSet != null && _elVariateDataAccess._RetrieveDataSet.Tables.Count > 0)
                            {
                                // An invoice with no variate row is written to the error log and
                                // skipped; it does not set _errorMessage.
                                if (_elVariateDataAccess._RetrieveDataSet.Tables[_elVariateDataAccess._DataSetName].Rows.Count == 0)
                                {
                                    Utility.Data.WriteToLogFile._SaveToLogFile(_elVariateDataAccess._LogFilePath, 
                                                _elVariateDataAccess._LogFileDateTimeString + "_ErrorLog", "TXT", 
                                                "*****   EntryInvoiceData",
                                                "Retrieve InvoceVariateData by invoiceDataID = " + 
                                                _invoiceRow["InvoiceDataID"].ToString() + ", got nothing", 
                                                "       Non variate -  ");
                                }
                                else
                                {
                                    // This is a plain string comparison against ToString() of the
                                    // column, so the formats must match exactly. If the column
                                    // comes back as DateTime, its text has a time part and follows
                                    // the current culture, so a bare date string would not match.
                                    // Only Rows[0] of the variate result is used.
                                    if (_invoiceDate == _elVariateDataAccess._RetrieveDataSet.Tables[_elVariateDataAccess._DataSetName].Rows[0]["InvoiceDate"].ToString()) 
                                    {
                                        _InsertInvoiceDataToDataTable(_invoiceDataTable, _invoiceRow, _elVariateDataAccess._RetrieveDataSet.Tables[_elVariateDataAccess._DataSetName].Rows[0]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The first variate query that fails stops the loop; rows added before
                            // it stay in the returned table alongside the message.
                            _errorMessage = _elVariateDataAccess._ErrorMessage;
                            break;
                        }
                    }
                }
            }
            else
            {

                _errorMessage = _elDataAccess._ErrorMessage;

            }

            return _invoiceDataTable;

        }

        /// <summary>
        /// Unlike the other invoice lookups, this hands back the data layer's first table as is,
        /// with whatever columns the query returns.
        /// </summary>
        public static DataTable _GetInvoiceByDateAndSupplier(Utility.Entity.TableSystemConstants _systemConstants, DateTime _Date, int _SupplierID, out string _errorMessage)
        {

            Utility.Entity.DataAccess _elDataAccess = InventoryData.TableInvoiceData._GetInvoiceByDateAndSupplierID(_systemConstants, _Date, _SupplierID);
            // The message is copied whether or not rows came back, so a caller must check it
            // separately from the table.
            _errorMessage = _elDataAccess._ErrorMessage;
            // With no data set or no tables, the result is a new DataTable with no columns at all.
            if(_elDataAccess._RetrieveDataSet == null || _elDataAccess._RetrieveDataSet.Tables.Count == 0)
            return new DataTable();

            return _elDataAccess._RetrieveDataSet.Tables[0];

        }
        //create datatable for entryInvoiceListManageProductData
        public static DataTable _RetrieveInvoiceDataBySupplierDataID(Utility.Entity.TableSystemConstants _systemConstants, string _supplierDataID, out string _errorMessage)
        {
            // Returns every invoice of the supplier that has a variate row, with no date filter.
            // It expects the data set and its named table to be present whenever no error message
            // is set.
            _errorMessage = null;

            DataTable _invoiceDataTable = _CreateInvoiceDataTable();

            //invoice
            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableInvoiceData._RetrieveInvoiceDataBySupplierDataID(_systemConstants, _supplierDataID);

            if (_elDataAccess._ErrorMessage == null)
            {
                foreach (DataRow _invoiceRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
                {
                    Utility.Entity.DataAccess _elVariateDataAccess = IMS.InventoryData.TableInvoiceData._RetrieveLaterestInvoiceVariateDataByInvoiceDataID(_systemConstants, _invoiceRow["InvoiceDataID"].ToString());

                    if (_elVariateDataAccess._ErrorMessage == null)
                    {
                        // An invoice with no variate row is logged and left out; the loop goes on
                        // with the next invoice.
                        if(_elVariateDataAccess._RetrieveDataSet.Tables[_elVariateDataAccess._DataSetName].Rows.Count == 0)
                        {
                            Utility.Data.WriteToLogFile._SaveToLogFile(_elVariateDataAccess._LogFilePath, _elVariateDataAccess._LogFileDateTimeString + "_ErrorLog", "TXT", "*****   EntryInvoiceData","Retrieve InvoceVariateData by invoiceDataID = " + _invoiceRow["InvoiceDataID"].ToString() + ", got nothing","       Non variate -  ");
                        }
                        else
                        {
                            // Every invoice with a variate row is added, using Rows[0] of the
                            // variate result.
                            _InsertInvoiceDataToDataTable(_invoiceDataTable, _invoiceRow, _elVariateDataAccess._RetrieveDataSet.Tables[_elVariateDataAccess._DataSetName].Rows[0]);
                        }

                    }
                    else
                    {
                        // As in the date lookup, the first variate error ends the loop and is
                        // returned with the rows gathered so far.
                        _errorMessage = _elVariateDataAccess._ErrorMessage;
                        break;

                    }


                }
            }
            else
            {

                _errorMessage = _elDataAccess._ErrorMessage;

            }

            return _invoiceDataTable;

        }
        //creat a empty datatable for invoiceDataTable
        private static DataTable _CreateInvoiceDataTable()
        {
            // This column set must match the names written in _InsertInvoiceDataToDataTable,
            // because setting a DataRow by an unknown column name throws an ArgumentException.
            DataTable _invoiceDataTable = new DataTable();

            //disply in datagridview
            _invoiceDataTable.Columns.Add("InvoiceDataID", typeof(string));
            _invoiceDataTable.Columns.Add("InvoiceNumber", typeof(string));
            _invoiceDataTable.Columns.Add("SupplierDataID", typeof(string));
            // Only IsDeleted and IsPaid are typed as bool; dates and amounts are kept as the text
            // the data layer returned.
            _invoiceDataTable.Columns.Add("IsDeleted", typeof(bool));
            _invoiceDataTable.Columns.Add("IsPaid", typeof(bool));
            _invoiceDataTable.Columns.Add("PaidDate", typeof(string));
            _invoiceDataTable.Columns.Add("Description", typeof(string));

            //creat for entryInvoiceListManageProductData.cs to saveDataset
            _invoiceDataTable.Columns.Add("InvoiceVariateDataID", typeof(string));
            // These columns come from the variate row rather than the invoice row.
            _invoiceDataTable.Columns.Add("InvoiceDate", typeof(string));
            _invoiceDataTable.Columns.Add("ReceiveDate", typeof(string));
            _invoiceDataTable.Columns.Add("NetAmount", typeof(string));
            _invoiceDataTable.Columns.Add("DeductibleTax", typeof(string));
            _invoiceDataTable.Columns.Add("NonDeductibleTax", typeof(string));
            _invoiceDataTable.Columns.Add("EntryDate", typeof(string));
            _invoiceDataTable.Columns.Add("EntryUser", typeof(string));

            //for entryInvoiceListManageProductData.cs to displyInvoicelistView
            _invoiceDataTable.Columns.Add("SupplierEnglishName", typeof(string));

            return _invoiceDataTable;

        }


        //insert invoiceData into invoiceDataDataTable
        private static void _InsertInvoiceDataToDataTable(DataTable _dataTable, DataRow _invoiceDataRow, DataRow _variateDataRow)
        {
            // Both source rows must contain every column read below, or the DataRow indexer
            // throws.
            DataRow _newRow = _dataTable.NewRow();

            _newRow["InvoiceDataID"] = _invoiceDataRow["InvoiceDataID"].ToString();
            _newRow["SupplierDataID"] = _invoiceDataRow["SupplierDataID"].ToString();
            _newRow["InvoiceNumber"] = _invoiceDataRow["InvoiceNumber"].ToString();
            _newRow["SupplierEnglishName"] = _invoiceDataRow["SupplierEnglishName"].ToString();
            _newRow["PaidDate"] = _invoiceDataRow["PaidDate"].ToString();

            // An empty PaidDate marks the invoice unpaid, and DBNull also renders as empty here;
            // any other text marks it paid.
            if (_newRow["PaidDate"].ToString() == "")
            {
                _newRow["Ispaid"] = false;
            }
            else
            {
                _newRow["IsPaid"] = true;
            }

            // IsDeleted is false only when the text is "false" in any case. Anything else,
            // including an empty value from DBNull, becomes true; for example "False" gives false
            // and "" gives true.
            if (_invoiceDataRow["IsDeleted"].ToString().ToLower() == "false")
            {
                _newRow["IsDeleted"] = false;
            }
            else
            {
                _newRow["IsDeleted"] = true;
            }

            // Collapses doubled single quotes back to one, so stored text "it''s" shows as "it's".
            _newRow["Description"] = _invoiceDataRow["Description"].ToString().Replace("''", "'");

            // The amounts, the dates and the entry user are taken from the variate row passed in.
            _newRow["InvoiceVariateDataID"] = _variateDataRow["InvoiceVariateDataID"].ToString();
            _newRow["InvoiceDate"] = _variateDataRow["InvoiceDate"].ToString();
            _newRow["ReceiveDate"] = _variateDataRow["ReceiveDate"].ToString();
            _newRow["NetAmount"] = _variateDataRow["NetAmount"].ToString();
            _newRow["DeductibleTax"] = _variateDataRow["DeductibleTax"].ToString();
            _newRow["NonDeductibleTax"] = _variateDataRow["NonDeductibleTax"].ToString();
            _newRow["EntryDate"] = _variateDataRow["EntryDate"].ToString();
            _newRow["EntryUser"] = _variateDataRow["EntryUser"].ToString();


            _dataTable.Rows.Add(_newRow);


        }


        //To get data from database by invoiceVariateDataID
        public static void _RetrieveInvoiceVariateDetailByInvoiceVariateDataID(Utility.Entity.TableSystemConstants _systemConstant, string _invoiceVariateDataID, DataTable _dataTable)
        {
            // Appends one row per detail to the caller's table. That table must already have every
            // column set below. A data-layer error leaves the table unchanged and is not reported.
            Utility.Entity.DataAccess _elVariateDetailDataAccess = IMS.InventoryData.TableInvoiceData._RetrieveInvoiceDetailByInvoiceVariateDataID(_systemConstant, _invoiceVariateDataID);

            if (_elVariateDetailDataAccess._ErrorMessage == null)
            {
                if (_elVariateDetailDataAccess._RetrieveDataSet != null && _elVariateDetailDataAccess._RetrieveDataSet.Tables.Count > 0)
                {
                    foreach (DataRow _variateRow in _elVariateDetailDataAccess._RetrieveDataSet.Tables[_elVariateDetailDataAccess._DataSetName].Rows)
                    {
                        DataRow _newRow = _dataTable.NewRow();

                        // The caller's table must also have the column UnitEnglishName, which is
                        // filled from InvoiceUnitEnglishName.
                        _newRow["invoiceVariateDetailID"] = _variateRow["invoiceVariateDetailID"].ToString();
                        _newRow["MaterialDataID"] = _variateRow["MaterialDataID"].ToString();
                        _newRow["MaterialEnglishName"] = _variateRow["MaterialEnglishName"].ToString();
                        _newRow["UnitEnglishName"] = _variateRow["InvoiceUnitEnglishName"].ToString();

                        // Quantity and amount are stored twice: the first copy is edited in the
                        // grid, and the InDataBase copy stays as loaded so _SaveInvoiceData can
                        // reverse exactly what was stored. An empty value makes Convert.ToDecimal
                        // throw a FormatException.
                        _newRow["MaterialQuantity"] = Convert.ToDecimal(_variateRow["InvoiceQuantity"].ToString());
                        _newRow["MaterialQuantityInDataBase"] = Convert.ToDecimal(_variateRow["InvoiceQuantity"].ToString());

                        _newRow["MaterialAmount"] = Convert.ToDecimal(_variateRow["NetAmount"].ToString());
                        _newRow["MaterialAmountInDataBase"] = Convert.ToDecimal(_variateRow["NetAmount"].ToString());

                        // RetrieveFromDataBase true tells the save to reverse this row's stored
                        // stock; IsDeleteFromDataGrid starts false until the user removes the row.
                        _newRow["RetrieveFromDataBase"] = true;
                        _newRow["IsDeleteFromDataGrid"] = false;

                        _dataTable.Rows.Add(_newRow);
                    }
                }
            }
        }



        ////////for EntryInvoiceMaterialData.cs


        //To get all material data from database separated by category into different dataTable
        public static DataSet _RetrieveAllMaterialSeparateByCategory(Utility.Entity.TableSystemConstants _systemConstant, out DataTable _materialCategoryDataTable)
        {
            //creat a datatable to store date of code material category
            _materialCategoryDataTable = new DataTable();
            // The category table is given its columns before any query, so the out parameter
            // always has its columns even when nothing is found.
            _materialCategoryDataTable.Columns.Add("CodeMaterialCategoryID", typeof(string));
            _materialCategoryDataTable.Columns.Add("EnglishName", typeof(string));

            //create a dataset
            DataSet _materialDataSet = new DataSet();

            // One query lists the categories, then one more query runs per category for its
            // materials.
            Utility.Entity.DataAccess _elCategoryDataAccess = IMS.InventoryData.TableCodeMaterialCategory._RetrieveAllCodeMaterialCategory(_systemConstant);

            // A failed category query returns an empty DataSet and an empty category table, and no
            // message is reported.
            if (_elCategoryDataAccess._ErrorMessage == null)
            {
                if(_elCategoryDataAccess._RetrieveDataSet != null && _elCategoryDataAccess._RetrieveDataSet.Tables.Count > 0)
                {
                    foreach (DataRow _categoryDataRow in _elCategoryDataAccess._RetrieveDataSet.Tables[_elCategoryDataAccess._DataSetName].Rows)
                    {
                        // Each table is named by its category id, so the returned DataSet can be
                        // indexed by that id string. Two category rows with the same id would make
                        // DataSet.Tables.Add throw a DuplicateNameException.
                        DataTable _tempMaterialDataTable = new DataTable(_categoryDataRow["CodeMaterialCategoryID"].ToString());
                        _tempMaterialDataTable.Columns.Add("MaterialDataID", typeof(string));
                        _tempMaterialDataTable.Columns.Add("MaterialEnglishName", typeof(string));
                        _tempMaterialDataTable.Columns.Add("CodeMaterialUnitIDInStock", typeof(string));
                        _tempMaterialDataTable.Columns.Add("UnitEnglishName", typeof(string));
                        _tempMaterialDataTable.Columns.Add("currentLevelsInventory", typeof(string));
                        _tempMaterialDataTable.Columns.Add("UPCCode", typeof(string));
                        _tempMaterialDataTable.Columns.Add("CaseName", typeof(string));
                        // The typed columns below are filled with the raw source values rather
                        // than their text, so DBNull stays DBNull.
                        _tempMaterialDataTable.Columns.Add("InventoryUnitID", typeof(int));
                        _tempMaterialDataTable.Columns.Add("QtyCaseToInventory", typeof(double));
                        _tempMaterialDataTable.Columns.Add("RecipeUnitID", typeof(int));
                        _tempMaterialDataTable.Columns.Add("QtyInventoryToRecipe", typeof(double));
                        _tempMaterialDataTable.Columns.Add("Yield", typeof(double));

                        // Checked and CheckedListIndex are not read from the database. Checked
                        // starts false on every row, and CheckedListIndex is left unset.
                        _tempMaterialDataTable.Columns.Add("Checked", typeof(bool));

                        _tempMaterialDataTable.Columns.Add("CheckedListIndex", typeof(string));

                        Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableMaterialData._RetrieveMaterialDataByCategoryID(_systemConstant, _categoryDataRow["CodeMaterialCategoryID"].ToString());

                        // A category whose material query fails or returns no tables is left out
                        // of both outputs. So every category row in the out table has a table of
                        // that name in the DataSet. A category with zero materials still gets an
                        // empty table.
                        if (_elDataAccess._ErrorMessage == null)
                        {
                            if(_elDataAccess._RetrieveDataSet != null && _elDataAccess._RetrieveDataSet.Tables.Count >0)
                            {
                                foreach (DataRow _materialRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
                                {
                                    DataRow _newRow = _tempMaterialDataTable.NewRow();
                                    _newRow["MaterialDataID"] = _materialRow["MaterialDataID"].ToString();
                                    _newRow["MaterialEnglishName"] = _materialRow["MaterialEnglishName"].ToString();
                                    _newRow["CodeMaterialUnitIDInStock"] = _materialRow["CodeMaterialUnitIDInStock"].ToString();
                                    _newRow["UnitEnglishName"] = _materialRow["UnitEnglishName"].ToString();
                                    _newRow["currentLevelsInventory"] = _materialRow["currentLevelsInventory"].ToString();

                                    _newRow["UPCCode"] = _materialRow["UPCCode"];
                                    _newRow["CaseName"] = _materialRow["CaseName"];
                                    _newRow["InventoryUnitID"] = _materialRow["InventoryUnitID"];
                                    _newRow["QtyCaseToInventory"] = _materialRow["QtyCaseToInventory"];
                                    _newRow["RecipeUnitID"] = _materialRow["RecipeUnitID"];
                                    _newRow["QtyInventoryToRecipe"] = _materialRow["QtyInventoryToRecipe"];
                                    _newRow["Yield"] = _materialRow["Yield"];

                                    _newRow["Checked"] = false;
                                    _tempMaterialDataTable.Rows.Add(_newRow);

                                }

                                //put to dataset
                                _materialDataSet.Tables.Add(_tempMaterialDataTable);

                                //add a new category datatable row to materialCategoryDataTable
                                DataRow _categoryRow = _materialCategoryDataTable.NewRow();
                                // The category row is added only after its table has gone into the
                                // DataSet, which keeps the two outputs in step.
                                _categoryRow["CodeMaterialCategoryID"] = _categoryDataRow["CodeMaterialCategoryID"].ToString();
                                _categoryRow["EnglishName"] = _categoryDataRow["EnglishName"].ToString();

                                _materialCategoryDataTable.Rows.Add(_categoryRow);

                            }
                        }
                        
                    }
                }
            }

            // The DataSet holds one table per category that loaded, in category order.
            return _materialDataSet;
        }

        //manage update data, one table data into two table
        public static string _SaveInvoiceData(Utility.Entity.TableSystemConstants _systemConstants, Utility.Entity.ProgressModes.Modes _modes, IMS.InventoryEntity.TableInvoiceData _elTableInvoiceData, DataTable _detailDataTable)
        {
            // A failed insert or update of the invoice is returned before anything else is written.
            // After it, the first detail row whose stock reversal, variate lookup or detail insert
            // fails ends the save with that message; the rows before it stay written.
            string _returnMessage = null;
            // Filled by the insert or update call with the variate id that every detail row below
            // is attached to.
            int _invoiceDataVariateID = 0;


            // Only INSERT mode checks for a duplicate invoice number; every other mode updates the
            // existing invoice.
            if (_modes == Utility.Entity.ProgressModes.Modes.INSERT)
            {
                //double check this invoice number
                Utility.Entity.DataAccess _elDataAccess = InventoryData.TableInvoiceData._RetrieveInvoiceDataByInvoiceNumber(_systemConstants, _elTableInvoiceData._InvoiceNumber);
                // Only the row count of the first table is checked. A lookup that fails and
                // returns no rows does not block the insert.
                if(_elDataAccess._RetrieveDataSet != null && _elDataAccess._RetrieveDataSet.Tables.Count > 0 && _elDataAccess._RetrieveDataSet.Tables[0].Rows.Count > 0)
                {
                    return "This invoice number already exists!";
                }

                _returnMessage = IMS.InventoryData.TableInvoiceData._InsertNewInvoiceData(_systemConstants, _elTableInvoiceData,out _invoiceDataVariateID);
            }
            else
            {
                _returnMessage = IMS.InventoryData.TableInvoiceData._UpdateInvoiceData(_systemConstants, _elTableInvoiceData, out _invoiceDataVariateID);
            }
            // From here on the header is written and _invoiceDataVariateID is set.
            if (_returnMessage != null)
            {
                return _returnMessage;
            }

            //delete old transaction data
            IMS.InventoryData.TableInventoryTransactionData._DeleteInventoryTransactionByInvoice(_systemConstants, _elTableInvoiceData._InvoiceNumber);

            // All inventory transactions for this invoice number were removed just above, and one
            // is added below for each kept row, so a save replaces that whole set. A single detail
            // entity is reused for every row; each row overwrites all the fields it sets.
            IMS.InventoryEntity.TableInvoiceVariateDetail _elInvoiceVariateDetail = IMS.InventoryEntity.TableInvoiceVariateDetail._InitializeTableInvoiceVariateDetail();
            _elInvoiceVariateDetail._InvoiceVariateDataID = _invoiceDataVariateID;

            foreach (DataRow _detailRow in _detailDataTable.Rows)
            {
                // The caller's table must have RetrieveFromDataBase, IsDeleteFromDataGrid,
                // MaterialQuantity, MaterialQuantityInDataBase, MaterialAmountInDataBase,
                // MaterialDataID, UnitID, UnitType and MaterialAmount.
                bool _retrieveFromDataBase = Convert.ToBoolean(_detailRow["RetrieveFromDataBase"].ToString());
                bool _deleteFromDataGrid = Convert.ToBoolean(_detailRow["IsDeleteFromDataGrid"].ToString());
                decimal _materialQuantity = Convert.ToDecimal(_detailRow["MaterialQuantity"].ToString());
                // The "0" prefix lets a row added in the grid, whose snapshot is empty, parse as
                // zero. For example "" becomes "0", giving 0, and "12.5" becomes "012.5", still
                // 12.5.
                decimal _materialQuantityInDataBase = Convert.ToDecimal("0" + _detailRow["MaterialQuantityInDataBase"].ToString());
                decimal _materialAmountInDataBase = Convert.ToDecimal("0" + _detailRow["MaterialAmountInDataBase"].ToString());
                string _materialDataID = _detailRow["MaterialDataID"].ToString();
                int _invoiceUnitID = Convert.ToInt32(_detailRow["UnitID"].ToString());

                int _stockUnitTypeID = Convert.ToInt32(_detailRow["UnitType"].ToString());

                // Rows loaded from the database have their stored quantity and amount reversed
                // first, even when deleted in the grid. So a deleted row ends up with only its old
                // values undone.
                if (_retrieveFromDataBase)
                {
                    //anti update
                    _returnMessage = IMS.InventoryData.TableMaterialData._AntiUpdateMaterialDataByInvoice(_systemConstants, _materialQuantityInDataBase, _materialAmountInDataBase, _materialDataID);
                    if (_returnMessage != null)
                    {
                        return _returnMessage;
                    }
                }

                // Rows deleted in the grid get neither a detail row nor a transaction.
                if (!_deleteFromDataGrid)
                {
                    Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableMaterialData._RetrieveMaterialDataVariateIDByMaterialDataID(_systemConstants, _materialDataID);

                    if (_elDataAccess._ErrorMessage == null)
                    {
                        if(_elDataAccess._RetrieveDataSet != null && _elDataAccess._RetrieveDataSet.Tables.Count > 0)
                        {
                            // A material with no variate row gets no detail row, yet the
                            // transaction block below still runs for it, since that block checks
                            // only the delete flag.
                            if (_elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows.Count > 0)
                            {
                                _elInvoiceVariateDetail._MaterialDataVariateID = Convert.ToInt32(_elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows[0]["MaterialDataVariateID"].ToString());

                                _elInvoiceVariateDetail._InvoiceCodeMaterialUnitID = _invoiceUnitID;
                                _elInvoiceVariateDetail._StockCodeMaterialUnitID = _stockUnitTypeID;
                                // The stock quantity is set equal to the invoice quantity, and
                                // both unit ids are copied from the row; no unit conversion
                                // happens here.
                                _elInvoiceVariateDetail._StockQuantity = _elInvoiceVariateDetail._InvoiceQuantity = Convert.ToDecimal(_detailRow["MaterialQuantity"].ToString());

                                // Detail rows always carry zero tax; NetAmount holds the row
                                // amount.
                                _elInvoiceVariateDetail._DeductibleTax = _elInvoiceVariateDetail._NonDeductibleTax =default(decimal);

                                _elInvoiceVariateDetail._NetAmount = Convert.ToDecimal(_detailRow["MaterialAmount"].ToString());
                                _elInvoiceVariateDetail._MaterialDataID = Convert.ToInt32(_detailRow["materialDataID"].ToString());


                                _returnMessage = IMS.InventoryData.TableInvoiceData._InsertNewInvoiceVariateDetail(_systemConstants, _elTableInvoiceData, _elInvoiceVariateDetail);
                                if (_returnMessage != null)
                                {
                                    return _returnMessage;
                                }

                                
                            }
                        }
                        
                    }
                    else
                    {
                        return _elDataAccess._ErrorMessage;
                    }

                }

                //update transaction data
                if (!_deleteFromDataGrid)
                {
                    // EventDateTime is parsed from the invoice's _ReceiveDate with
                    // Convert.ToDateTime, which throws on text it cannot parse. Reason joins the
                    // invoice number and material id, so invoice "A7" with material "42" gives
                    // "A7.42".
                    InventoryEntity.InventoryTransactionData _elInventoryTransacationData = new IMS.InventoryEntity.InventoryTransactionData();

                    _elInventoryTransacationData.EventDateTime = Convert.ToDateTime(_elTableInvoiceData._ReceiveDate);
                    _elInventoryTransacationData.InventoryTransactionTypeID = 1;
                    _elInventoryTransacationData.CountUnitTypeID = _stockUnitTypeID;
                    _elInventoryTransacationData.CodeMaterialUnitID = _invoiceUnitID;
                    _elInventoryTransacationData.MaterialID = Convert.ToInt32(_materialDataID);
                    _elInventoryTransacationData.Quantity = _materialQuantity;
                    _elInventoryTransacationData.Reason = string.Format("{0}.{1}", _elTableInvoiceData._InvoiceNumber, _materialDataID);

                    IMS.InventoryData.TableInventoryTransactionData._InsertNewInventoryTransactionData(_systemConstants, _elInventoryTransacationData, false);
                }



            }


            // Every checked step that failed has already returned, so reaching here returns null
            // for success.
            return _returnMessage;

        }//end _saveInvoiceData

    }//end invoiceData Class
}
