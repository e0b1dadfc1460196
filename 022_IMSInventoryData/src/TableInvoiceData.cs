/*
 * Builds and runs SQL Server statements for invoice records in the inventory database. Every
 * public static method gets a DataAccess from AssignDataBaseInformation, sets its command text and
 * passes it to Utility.Data.DataAccess to run. Read methods either return that DataAccess with the
 * result DataSet attached or fill a list the caller supplies; write methods return the DataAccess
 * error message, and some also pass back a new identity value. Two groups of tables are handled:
 * InvoiceData, its dated InvoiceVariateData rows and their detail lines, filled by replacing
 * @-named text placeholders; and Invoice with InvoiceDetail, mostly written through SqlParameter
 * arrays. Each statement either carries an @IMSInventory placeholder that is swapped for a fixed
 * database-and-schema prefix, or writes that prefix directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utility.Data;
using Utility.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using IMS.InventoryEntity;
using DataAccess = Utility.Entity.DataAccess;
namespace IMS.InventoryData
{
    /// <summary>
    /// 1.找出Invoice基本資料
    /// </summary>
    public class TableInvoiceData
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public TableInvoiceData()
        {
        }
        /// <summary>
        /// 將字串中的單引號跳脫
        /// </summary>
        /// <param name="_value">要放入SQL字串的值</param>
        /// <returns>跳脫後的值</returns>
        private static string _EscapeSqlValue(string _value)
        {
            // Doubles every single quote, so a value placed between the quotes around a
            // placeholder stays one SQL string literal: ab'c becomes ab''c. Null is returned as
            // null, and string.Replace with a null new value deletes the placeholder, leaving
            // empty quotes in the SQL text.
            return _value == null ? null : _value.Replace("'", "''");
        }
        /// <summary>
        /// 找出Invoice基本資料
        /// </summary>
        /// <param name="_systemConstants">系統常數物件</param>
        /// <param name="_invoiceDate">進貨日期</param>
        /// <param name="_supplierDataID">供應商基本資料ID</param>
        public static DataAccess _RetrieveInvoiceDataByInvoiceDate(TableSystemConstants _systemConstants, string _invoiceDate, string _supplierDataID)
        {
            // Lists InvoiceData headers, with the supplier English name, for invoices that have at
            // least one InvoiceVariateData row dated _invoiceDate. The DataAccess carries the
            // command in, and the result DataSet comes back on the same object.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");
          
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();
            // DISTINCT is needed because the query starts from InvoiceVariateData: an invoice with
            // two variate rows on the same date would otherwise be listed twice.
            _elStringBuilder.AppendLine("SELECT DISTINCT      InvoiceData.invoiceDataID,                     ");
            _elStringBuilder.AppendLine("                     InvoiceData.invoiceNumber,                                ");
            _elStringBuilder.AppendLine("                     InvoiceData.supplierDataID,                               ");
            _elStringBuilder.AppendLine("                     InvoiceData.isDeleted,                                    ");
            // CONVERT to CHAR(10) with style 111 turns the datetime into yyyy/mm/dd text and drops
            // the time part.
            _elStringBuilder.AppendLine("                     CONVERT(CHAR(10), InvoiceData.paidDate, 111) AS paidDate, ");
            _elStringBuilder.AppendLine("                     InvoiceData.invoiceDescription        AS Description,     ");
            _elStringBuilder.AppendLine("                     SupplierData.supplierEnglishName                          ");
            // @IMSInventory is a text placeholder, not a SQL parameter; it is replaced with the
            // real database-and-schema prefix further down, before the command runs.
            _elStringBuilder.AppendLine("FROM                 @IMSInventory.InvoiceVariateData   InvoiceVariateData     ");
            _elStringBuilder.AppendLine("INNER JOIN           @IMSInventory.InvoiceData          InvoiceData            ");
            _elStringBuilder.AppendLine("        ON           InvoiceVariateData.invoiceDataID                          ");
            _elStringBuilder.AppendLine("                                   = InvoiceData.invoiceDataID                 ");
            _elStringBuilder.AppendLine("INNER JOIN           @IMSInventory.SupplierData         SupplierData           ");
            _elStringBuilder.AppendLine("        ON           InvoiceData.supplierDataID                                ");
            _elStringBuilder.AppendLine("                                   = SupplierData.supplierDataID              ");
            _elStringBuilder.AppendLine("WHERE                (InvoiceVariateData.invoiceDate                           ");
            // The date is converted with style 111 as well, so _invoiceDate must be text in
            // yyyy/mm/dd form. Because the test is exact equality, only rows whose invoiceDate has
            // no time part match.
            _elStringBuilder.AppendLine("                                   = CONVERT(DATETIME, '@invoiceDate', 111))   ");

            // Convert.ToInt32 maps null to 0 and throws FormatException on non-numeric text. A
            // null, "0" or "-1" therefore adds no supplier filter, and invoices of every supplier
            // for that date are listed.
            if (System.Convert.ToInt32(_supplierDataID) > 0)
            {
                // This clause is appended only after the WHERE line, so it can start with And; the
                // placeholder sits inside quotes and is filled with the escaped ID below.
                _elStringBuilder.AppendLine("And                  (InvoiceData.supplierDataID = '@supplierDataID')          ");
            }

            // ORDER BY is appended after the optional filter so that the And clause stays inside
            // the WHERE part.
            _elStringBuilder.AppendLine("ORDER BY             SupplierData.supplierEnglishName                          ");

            // The placeholders are replaced as plain text. When the supplier filter was skipped,
            // the @supplierDataID replacement finds nothing and changes nothing.
            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();
            // The date goes through _EscapeSqlValue, so a quote in it cannot end the literal
            // early.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceDate", _EscapeSqlValue(_invoiceDate));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@supplierDataID", _EscapeSqlValue(_supplierDataID));
            // The prefix is filled last and turns every @IMSInventory.Table into a three-part
            // name, so the tables are found in that database whatever the connection's default
            // database is.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");

            // The DataSet is stored on the DataAccess, and the same object is returned so the
            // caller reads its rows from there.
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;  
        }
        /// <summary>
        /// 查詢指定日期中的供應商發票資料
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="_Date">發票日期</param>
        /// <param name="_SupplierID">供應商ID</param>
        public static  DataAccess _GetInvoiceByDateAndSupplierID(TableSystemConstants _systemConstants,
            DateTime _Date,int _SupplierID)
        {
            // Reads the Invoice table rather than InvoiceData, adding the supplier English name
            // and, where one is linked, the purchase order number.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");

            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();

            _elStringBuilder.AppendLine("Select iv.*,s.supplierEnglishName,po.PurchaseOrderNumber ");
                // This method writes the database-and-schema prefix directly instead of using the
                // @IMSInventory placeholder, so no replacement step follows.
                _elStringBuilder.Append("from " ).Append("LanleroInventory.Inv").AppendLine(".Invoice iv ");
            _elStringBuilder.AppendLine("Inner Join ").Append("LanleroInventory.Inv").AppendLine(".SupplierData s ");
            _elStringBuilder.AppendLine("On iv.supplierDataID=s.supplierDataID ");

            // A LEFT JOIN keeps invoices whose PurchaseOrderID matches no purchase order; for them
            // PurchaseOrderNumber comes back null.
            _elStringBuilder.AppendLine("Left Join ").Append("LanleroInventory.Inv").AppendLine(".PurchaseOrder po ");
                
            _elStringBuilder.AppendLine("On iv.PurchaseOrderID=po.PurchaseOrderID ");

            // Any year up to 1980, such as default(DateTime) with year 1, means no date was given.
            // Date and supplier set gives WHERE on the date AND on the supplier; only the supplier
            // gives WHERE on the supplier; neither gives no WHERE, and every invoice is returned.
            if (_Date.Year>1980)
            {
                // InvariantCulture with yyyyMMdd yields eight unseparated digits, which SQL Server
                // reads as year, month and day under any language setting. DATEDIFF(DAY, ...) = 0
                // matches any time of day on that calendar date.
                _elStringBuilder.AppendFormat(CultureInfo.InvariantCulture, "Where DATEDIFF(DAY,iv.InvoiceDate,'{0:yyyyMMdd}')=0",_Date).AppendLine();
                // The supplier ID is an int and is formatted straight into the text. It is joined
                // with And because WHERE was already written for the date.
                if (_SupplierID > 0)
                {
                    _elStringBuilder.AppendFormat("And iv.[SupplierDataID]='{0}'",_SupplierID ).AppendLine();
                }
            }else
            {
                // When there is no date filter, the supplier condition must open the WHERE clause
                // itself.
                if (_SupplierID > 0)
                {
                    _elStringBuilder.AppendFormat("Where iv.[SupplierDataID]='{0}'", _SupplierID).AppendLine();
                }
            }
            // Highest InvoiceID first. Because _InsertInvoice takes InvoiceID from SCOPE_IDENTITY,
            // the most recently inserted invoices come first.
            _elStringBuilder.AppendLine("Order by  iv.InvoiceID Desc");
            _elDataAccess._SqlCommandString =  _elStringBuilder.ToString();
            // The rows are attached to the DataAccess, which is returned to the caller.
            _elDataAccess._RetrieveDataSet=Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            return _elDataAccess;
            
                
            
        }
        /// <summary>
        /// 找出Invoice基本資料
        /// </summary>
        /// <param name="_systemConstants">系統常數物件</param>
        /// <param name="_supplierDataID">供應商基本資料ID</param>
        public static DataAccess _RetrieveInvoiceDataBySupplierDataID(TableSystemConstants _systemConstants, string _supplierDataID)
        {
            // Lists InvoiceData headers with their supplier names, highest invoiceDataID first.
            // Passing the string "-1" selects every supplier.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");

            // Only the exact string "-1" means all suppliers. "0", an empty string or any other
            // text goes into the WHERE clause as a supplier ID.
            if (_supplierDataID == "-1")
            {
                // This template has the same column list and join as the filtered one below, minus
                // the WHERE clause.
                _elDataAccess._SqlCommandString = "SELECT               InvoiceData.invoiceDataID,                                                     InvoiceData.invoiceNumber,                                                     InvoiceData.supplierDataID,                                                    CONVERT(CHAR(10), InvoiceData.paidDate, 111) AS paidDate,                      InvoiceData.isDeleted,                                                         InvoiceData.invoiceDescription        AS Description,                          SupplierData.supplierEnglishName                          FROM                 @IMSInventory.InvoiceData          InvoiceData            INNER JOIN           @IMSInventory.SupplierData         SupplierData                   ON           InvoiceData.supplierDataID                                                                   = SupplierData.supplierDataID               ORDER BY             InvoiceData.invoiceDataID DESC                            ";
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@supplierDataID", _EscapeSqlValue(_supplierDataID));
            }
            else
            {
                // The filtered template compares supplierDataID with the quoted, quote-escaped
                // text of _supplierDataID.
                _elDataAccess._SqlCommandString = "SELECT               InvoiceData.invoiceDataID,                                                     InvoiceData.invoiceNumber,                                                     InvoiceData.supplierDataID,                                                    CONVERT(CHAR(10), InvoiceData.paidDate, 111) AS paidDate,                      InvoiceData.isDeleted,                                                         InvoiceData.invoiceDescription        AS Description,                          SupplierData.supplierEnglishName                          FROM                 @IMSInventory.InvoiceData          InvoiceData            INNER JOIN           @IMSInventory.SupplierData         SupplierData                   ON           InvoiceData.supplierDataID                                                                   = SupplierData.supplierDataID               WHERE               (InvoiceData.supplierDataID = '@supplierDataID')           ORDER BY             InvoiceData.invoiceDataID DESC                            ";
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@supplierDataID", _EscapeSqlValue(_supplierDataID));
            }

            // The prefix is replaced after the branch because both templates contain the
            // placeholder.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }
        /// <summary>
        /// 查詢指定進貨單編號的發票
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="_InvoiceNumber">發票編號</param>
        public static  DataAccess _RetrieveInvoiceDataByInvoiceNumber(TableSystemConstants _systemConstants, string _InvoiceNumber)
        {
            // Looks up invoiceDataID by exact invoice number. An empty result table means no
            // InvoiceData row carries that number; if numbers repeat, several rows come back.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");
            _elDataAccess._SqlCommandString = "SELECT               invoiceDataID                                 FROM                 @IMSInventory.InvoiceData         WHERE               (invoiceNumber = '@invoiceNumber')           ";
            // The number is quote-escaped because it sits inside quotes in the WHERE clause.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceNumber", _EscapeSqlValue(_InvoiceNumber));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");

            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }
        /// <summary>
        /// 找出最新的Invoice變化資料
        /// </summary>
        /// <param name="_systemConstants">系統常數物件</param>
        /// <param name="_invoiceDataID">Invoice基本資料ID</param>
        public static DataAccess _RetrieveLaterestInvoiceVariateDataByInvoiceDataID(TableSystemConstants _systemConstants, string _invoiceDataID)
        {
            // Picks one InvoiceVariateData row of the invoice: TOP (1) with ORDER BY
            // invoiceVariateDataID DESC keeps the highest ID. _UpdateInvoiceData adds a new
            // variate row on every save instead of changing the old one, so this row holds the
            // invoice's latest dates and amounts.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceVariateData");

          
            // The invoice, receive and entry dates come back as yyyy/mm/dd text through style 111;
            // the amounts and entryUser are returned as stored.
            _elDataAccess._SqlCommandString = "SELECT     TOP (1)   InvoiceVariateData.invoiceVariateDataID,                                                     CONVERT(CHAR(10), InvoiceVariateData.invoiceDate, 111) AS invoiceDate,                       CONVERT(CHAR(10), InvoiceVariateData.receiveDate, 111) AS receiveDate,                       InvoiceVariateData.netAmount,                                                                InvoiceVariateData.deductibleTax,                                                            InvoiceVariateData.nonDeductibleTax,                                                         CONVERT(CHAR(10), InvoiceVariateData.entryDate, 111) AS entryDate,                           InvoiceVariateData.entryUser                                            FROM                 @IMSInventory.InvoiceVariateData      InvoiceVariateData                WHERE               (InvoiceVariateData.invoiceDataID = '@invoiceDataID')                    ORDER BY             InvoiceVariateData.invoiceVariateDataID     DESC                        ";
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceDataID", _EscapeSqlValue(_invoiceDataID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");

          

            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }
        /// <summary>
        /// 找出Invoice變化細項資料
        /// </summary>
        /// <param name="_systemConstants">系統常數物件</param>
        /// <param name="_invoiceVariateDataID">Invoice變化資料ID</param>
        public static DataAccess _RetrieveInvoiceDetailByInvoiceVariateDataID(TableSystemConstants _systemConstants, string _invoiceVariateDataID)
        {
            // Lists the detail lines of one variate row, with material names from both
            // MaterialDataVariate and MaterialData, and the names of the invoice unit and the
            // stock unit.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceDetail");

          
            // CodeMaterialUnit is joined twice under two aliases, once on the invoice unit and
            // once on the stock unit; stockUnit* names come from the stock alias and invoiceUnit*
            // names from the invoice alias. Every join is INNER, so a line whose variate, material
            // or either unit row is missing is left out. Rows are ordered by material category.
            _elDataAccess._SqlCommandString = "SELECT               InvoiceVariateDetail.invoiceVariateDetailID,                                              InvoiceVariateDetail.materialDataVariateID,                                               MaterialDataVariate.englishName  AS materialVariateEnglishName,                           MaterialDataVariate.unicodeName  AS materialVariateUnicodeName,                           MaterialData.englishName         AS materialEnglishName,                                  MaterialData.unicodeName         AS materialUnicodeName,                                  InvoiceVariateDetail.invoiceQuantity,                                                     InvoiceVariateDetail.invoiceCodeMaterialUnitID,                                           StockCodeMaterialUnit.englishName AS stockUnitEnglishName,                                StockCodeMaterialUnit.unicodeName AS stockUnitUnicodeName,                                InvoiceVariateDetail.netAmount,                                                           InvoiceVariateDetail.deductibleTax,                                                       InvoiceVariateDetail.nonDeductibleTax,                                                    InvoiceVariateDetail.stockQuantity,                                                       InvoiceVariateDetail.stockCodeMaterialUnitID,                                             InvoiceCodeMaterialUnit.englishName AS invoiceUnitEnglishName,                            InvoiceCodeMaterialUnit.unicodeName AS invoiceUnitMaterialName,                           MaterialDataVariate.codeMaterialCategoryID,                                               MaterialDataVariate.materialDataID,                                                       MaterialDataVariate.codeMaterialTypeID,                                                   MaterialDataVariate.codeMaterialUnitIDInStock                        FROM                @IMSInventory.InvoiceVariateDetail    InvoiceVariateDetail            INNER JOIN          @IMSInventory.MaterialDataVariate     MaterialDataVariate                     ON           InvoiceVariateDetail.materialDataVariateID                                                             = MaterialDataVariate.materialDataVariateID             INNER JOIN          @IMSInventory.CodeMaterialUnit     AS InvoiceCodeMaterialUnit                 ON          InvoiceVariateDetail.invoiceCodeMaterialUnitID                                                          = InvoiceCodeMaterialUnit.codeMaterialUnitID            INNER JOIN          @IMSInventory.CodeMaterialUnit     AS StockCodeMaterialUnit                   ON           InvoiceVariateDetail.stockCodeMaterialUnitID                                                           = StockCodeMaterialUnit.codeMaterialUnitID              INNER JOIN          @IMSInventory.MaterialData            MaterialData                            ON          MaterialDataVariate.materialDataID                                                                      = MaterialData.materialDataID                           WHERE              (InvoiceVariateDetail.invoiceVariateDataID = '@invoiceVariateDataID')  ORDER BY            MaterialDataVariate.codeMaterialCategoryID                            ";

            // The ID is quote-escaped because it sits inside quotes in the WHERE clause.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceVariateDataID", _EscapeSqlValue(_invoiceVariateDataID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");

           

            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }
        /// <summary>
        /// 新增 Invoice
        /// </summary>
        /// <param name="_systemConstants">系統常數物件</param>
        /// <param name="_elTableInvoiceData">Invoice基本資料</param>
        /// <param name="_invoiceVariateDataID">Invoice變化資料自動編號</param>
        public static string _InsertNewInvoiceData(TableSystemConstants _systemConstants, IMS.InventoryEntity.TableInvoiceData _elTableInvoiceData, out int _invoiceVariateDataID)
        {
            // Inserts one InvoiceData header and its first InvoiceVariateData row in a single
            // batch. The new variate ID goes out through _invoiceVariateDataID and the DataAccess
            // error message is returned.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");

           
            // The header INSERT uses positional VALUES with no column list, so the five values
            // must follow the table's column order. SCOPE_IDENTITY then puts the header's new ID
            // into the T-SQL variable @invoiceDataID, which the variate INSERT uses as its link,
            // and a second SCOPE_IDENTITY sets @invoiceVariateDataID. _ReplaceValueToField has no
            // entry for either name, so both stay real SQL variables.
            _elDataAccess._SqlCommandString = "DECLARE              @invoiceDataID  INT                                                                 INSERT INTO          @IMSInventory.InvoiceData                                                           VALUES              ('@invoiceNumber', '@supplierDataID', '@isDeleted',                                                                         CONVERT(DATETIME, '@paidDate', 111), '@invoiceDescription')       SET                  @invoiceDataID = SCOPE_IDENTITY()                                                   INSERT INTO          @IMSInventory.InvoiceVariateData                                                    VALUES              (@invoiceDataID, CONVERT(DATETIME, '@invoiceDate', 111),                                                                  CONVERT(DATETIME, '@receiveDate', 111), '@netAmount',                                                   '@deductibleTax', '@nonDeductibleTax',                                                                    CONVERT(DATETIME, '@entryDate', 111), '@entryUser')               SET                  @invoiceVariateDataID = SCOPE_IDENTITY()                                            ";
           
            // Fills every remaining placeholder of the batch, including the table prefix.
            _ReplaceValueToField(_elDataAccess, _elTableInvoiceData);

            // The variable name is passed to _UpdatDataToTable, and its int result becomes the out
            // value.
            _invoiceVariateDataID = Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess, "@invoiceVariateDataID");
            // The caller learns whether the batch failed only from this message.
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// 更新 Invoice
        /// </summary>
        /// <param name="_systemConstants">系統常數物件</param>
        /// <param name="_elTableInvoiceData">Invoice基本資料</param>
        /// <param name="_invoiceVariateDataID">Invoice變化資料自動編號</param>
        public static string _UpdateInvoiceData(TableSystemConstants _systemConstants, IMS.InventoryEntity.TableInvoiceData _elTableInvoiceData, out int _invoiceVariateDataID)
        {
            // Changes an existing header and records a new variate row instead of editing the old
            // one, so earlier variate rows remain as history.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");

           
            // The UPDATE sets the deleted flag, supplier, paid date and description, but not
            // invoiceNumber, so the number entered at insert is kept. The INSERT names its columns
            // and adds a new variate row for the same invoiceDataID, and SCOPE_IDENTITY gives that
            // row's ID.
            _elDataAccess._SqlCommandString = "UPDATE               @IMSInventory.InvoiceData                                                           SET                  isDeleted = '@isDeleted',                                                                                supplierDataID = '@supplierDataID',                                                                      paidDate = CONVERT(DATETIME, '@paidDate', 111),                                                          invoiceDescription = '@invoiceDescription'                                          WHERE               (invoiceDataID = '@invoiceDataID')                                                   INSERT INTO          @IMSInventory.InvoiceVariateData                                                                        (invoiceDataID, invoiceDate, receiveDate, netAmount,                                                                       deductibleTax, nonDeductibleTax, entryDate, entryUser)             VALUES              ('@invoiceDataID', CONVERT(DATETIME, '@invoiceDate', 111),                                                                  CONVERT(DATETIME, '@receiveDate', 111), '@netAmount',                                                   '@deductibleTax', '@nonDeductibleTax',                                                                    CONVERT(DATETIME, '@entryDate', 111), '@entryUser')               SET                  @invoiceVariateDataID = SCOPE_IDENTITY()                                            ";
           
            // In this batch @invoiceDataID is a text placeholder, used twice, not a declared SQL
            // variable. It is filled with the entity's ID before _ReplaceValueToField runs.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceDataID", _elTableInvoiceData._InvoiceDataID.ToString());
            _ReplaceValueToField(_elDataAccess, _elTableInvoiceData);

            // The out value is the ID of the variate row just added, which
            // _RetrieveLaterestInvoiceVariateDataByInvoiceDataID will now return.
            _invoiceVariateDataID = Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess, "@invoiceVariateDataID");
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// 設定Invoice基本資料欄位的值
        /// </summary>
        /// <param name="_elDataAccess">資料存取</param>
        /// <param name="_elTableInvoiceData">Invoice基本資料</param>
        private static void _ReplaceValueToField(DataAccess _elDataAccess, IMS.InventoryEntity.TableInvoiceData _elTableInvoiceData)
        {
            // Shared by the insert and update batches: each placeholder it knows is replaced
            // wherever it appears. The invoice number and description are trimmed and then
            // quote-doubled, so a null in either field throws NullReferenceException before any
            // SQL runs.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceNumber", _elTableInvoiceData._InvoiceNumber.Trim().Replace("'", "''"));
            // Numeric values are written with ToString; their text has no single quote, so no
            // escaping is applied.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@supplierDataID", _elTableInvoiceData._SupplierDataID.ToString());
            // The boolean becomes the digit 1 or 0, which sits inside quotes in the templates.
            if(_elTableInvoiceData._IsDeleted)
            {
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@isDeleted", "1");
            }
            else
            {
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@isDeleted", "0");
            }
            // Date strings go through _EscapeSqlValue and must be in yyyy/mm/dd form to match
            // CONVERT style 111 in the templates.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@paidDate", _EscapeSqlValue(_elTableInvoiceData._PaidDate));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceDescription", _elTableInvoiceData._InvoiceDescription.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceDate", _EscapeSqlValue(_elTableInvoiceData._InvoiceDate));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@receiveDate", _EscapeSqlValue(_elTableInvoiceData._ReceiveDate));
            // The amounts are written with ToString and land inside quotes in the templates.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@netAmount", _elTableInvoiceData._NetAmount.ToString());
            // Placeholder names do not overlap: @deductibleTax does not match inside
            // @nonDeductibleTax, because Replace is case-sensitive and the longer name has no @
            // directly before "deductible".
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@deductibleTax", _elTableInvoiceData._DeductibleTax.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@nonDeductibleTax", _elTableInvoiceData._NonDeductibleTax.ToString());
            // The entry date and entry user are quote-escaped like the other text values.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@entryDate", _EscapeSqlValue(_elTableInvoiceData._EntryDate));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@entryUser", _EscapeSqlValue(_elTableInvoiceData._EntryUser));
            // The prefix is replaced last; both statements of each batch contain it.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");
        }
        /// <summary>
        /// 新增Invoice變化細項
        /// </summary>
        /// <param name="_systemConstants">系統常數物件</param>
        /// <param name="_elTableInvoiceData">Invoice基本資料</param>
        /// <param name="_elTableInvoiceVariateDetail">Invoice變化細項</param>
        public static string _InsertNewInvoiceVariateDetail(TableSystemConstants _systemConstants, IMS.InventoryEntity.TableInvoiceData _elTableInvoiceData, TableInvoiceVariateDetail _elTableInvoiceVariateDetail)
        {
            // Inserts one InvoiceVariateDetail line and, in the same batch, raises the stock level
            // and asset value of a MaterialData row.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();

            // The INSERT names its nine columns, so their order in the table does not matter here.
            _elStringBuilder.AppendLine("INSERT INTO          @IMSInventory.InvoiceVariateDetail                                                      ");
            _elStringBuilder.AppendLine("                    (invoiceVariateDataID, materialDataVariateID, invoiceQuantity,                           ");
            _elStringBuilder.AppendLine("                                      invoiceCodeMaterialUnitID, netAmount, deductibleTax,                   ");
            _elStringBuilder.AppendLine("                                      nonDeductibleTax, stockQuantity, stockCodeMaterialUnitID)              ");
            _elStringBuilder.AppendLine("VALUES              ('@invoiceVariateDataID', '@materialDataVariateID', '@invoiceQuantity',                  ");
            _elStringBuilder.AppendLine("                                      '@invoiceCodeMaterialUnitID', '@netAmount', '@deductibleTax',          ");
            _elStringBuilder.AppendLine("                                      '@nonDeductibleTax', '@stockQuantity', '@stockCodeMaterialUnitID')     ");

            // For every line, currentLevelsInventory rises by stockQuantity and
            // inventoryAssetValue by netAmount plus nonDeductibleTax; deductibleTax is not added
            // to the asset value. For example, with numeric columns, stockQuantity 12, netAmount
            // 300 and nonDeductibleTax 15 raise the stock by 12 and the asset value by 315, since
            // SQL Server converts each quoted value to the column's type.
            _elStringBuilder.AppendLine("UPDATE               @IMSInventory.MaterialData                                                              ");
            _elStringBuilder.AppendLine("SET                  currentLevelsInventory = currentLevelsInventory + '@stockQuantity',                     ");
            _elStringBuilder.AppendLine("                     inventoryAssetValue = inventoryAssetValue + '@netAmount' + '@nonDeductibleTax'          ");
            // The material row to update is chosen by the detail's _MaterialDataID, which is
            // separate from the _MaterialDataVariateID stored in the inserted line.
            _elStringBuilder.AppendLine("WHERE               (materialDataID = '@materialDataID');                                                    ");

            // Every value below comes from numeric ToString, so no quote-doubling is applied.
            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceVariateDataID", _elTableInvoiceVariateDetail._InvoiceVariateDataID.ToString());
            // @materialDataVariateID is replaced before @materialDataID, and the shorter name is
            // not part of the longer one anyway, because "@materialData" is followed by "Variate".
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@materialDataVariateID", _elTableInvoiceVariateDetail._MaterialDataVariateID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceQuantity", _elTableInvoiceVariateDetail._InvoiceQuantity.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@invoiceCodeMaterialUnitID", _elTableInvoiceVariateDetail._InvoiceCodeMaterialUnitID.ToString());
            // @netAmount and @nonDeductibleTax each appear in both statements. string.Replace
            // changes every occurrence, so the line and the material update get the same numbers.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@netAmount", _elTableInvoiceVariateDetail._NetAmount.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@deductibleTax", _elTableInvoiceVariateDetail._DeductibleTax.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@nonDeductibleTax", _elTableInvoiceVariateDetail._NonDeductibleTax.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@stockQuantity", _elTableInvoiceVariateDetail._StockQuantity.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@stockCodeMaterialUnitID", _elTableInvoiceVariateDetail._StockCodeMaterialUnitID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@materialDataID", _elTableInvoiceVariateDetail._MaterialDataID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");

            // No identity is read back; only the error message tells the caller whether both
            // statements ran.
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// 增加 Inovice資料，抄發票
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="_elTableInvoice">發票資料</param>
        public static string _InsertInvoice(TableSystemConstants _systemConstants, TableInvoice _elTableInvoice)
        {
            // Writes a new Invoice row. The values are sent as SqlParameter objects rather than
            // placed into the text, and the new identity is stored on the entity's InvoiceID.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertInvoice");
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();

            // Only @IMSInventory is replaced in the text. The other @ names are real SQL
            // parameters and must match the names in the array below.
            _elStringBuilder.AppendLine(" INSERT INTO @IMSInventory.Invoice ");
            _elStringBuilder.AppendLine(" ([PurchaseOrderID],[invoiceNumber],[SupplierDataID],[IsPaid],[UserID],[deductibleTax],[netAmount],[TotalAmount],[paidDate],[receiveDate],[invoiceDate],[invoiceDescription]) ");
            _elStringBuilder.AppendLine(" Values ");
            _elStringBuilder.AppendLine(" (@PurchaseOrderID,@invoiceNumber,@SupplierDataID,@IsPaid,@UserID,@deductibleTax,@netAmount,@TotalAmount,@paidDate,@receiveDate,@invoiceDate,@invoiceDescription); ");
            // The new ID is left in @InvoiceID, whose name is passed to _UpdatDataToTable to read
            // it back.
            _elStringBuilder.AppendLine(" SET @InvoiceID = SCOPE_IDENTITY() ");
            

            _elStringBuilder.Replace("@IMSInventory", "LanleroInventory.Inv");

            // Each entry pairs a parameter name in the text with an entity property.
            // SqlParameter(string, object) infers the SQL type from the .NET type of the value.
            SqlParameter[] _elParameters = new SqlParameter[] {
                new SqlParameter("@PurchaseOrderID",_elTableInvoice.PurchaseOrderID),
                new SqlParameter("@invoiceNumber",_elTableInvoice.invoiceNumber),
                new SqlParameter("@SupplierDataID",_elTableInvoice.SupplierDataID),
                new SqlParameter("@IsPaid",_elTableInvoice.IsPaid),
                new SqlParameter("@UserID",_elTableInvoice.UserID),
                new SqlParameter("@deductibleTax",_elTableInvoice.deductibleTax),
                new SqlParameter("@netAmount",_elTableInvoice.netAmount),
                new SqlParameter("@TotalAmount",_elTableInvoice.TotalAmount),
                new SqlParameter("@paidDate",_elTableInvoice.paidDate),
                new SqlParameter("@receiveDate",_elTableInvoice.receiveDate),
                new SqlParameter("@invoiceDate",_elTableInvoice.invoiceDate),
                new SqlParameter("@invoiceDescription",_elTableInvoice.invoiceDescription),
                new SqlParameter("@UpdatedTime",_elTableInvoice.UpdatedTime)
            };
            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();
            // The int returned is written to InvoiceID, so the same entity can then be used by
            // _UpdateInvoice, or its ID copied onto detail lines for _InsertInvoiceDetail.
            _elTableInvoice.InvoiceID = Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess, _elParameters, "@InvoiceID");

            return _elDataAccess._ErrorMessage;
            
        }
        /// <summary>
        /// 覆蓋Invoice
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="_elTableInvoice">發票資料</param>
        public static string _UpdateInvoice(TableSystemConstants _systemConstants, TableInvoice _elTableInvoice)
        {
            // Overwrites every listed column of the Invoice row whose invoiceID equals the
            // entity's InvoiceID. Fields the caller never filled are written too, so the entity
            // should be fully loaded first.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertInvoice");
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();

            _elStringBuilder.AppendLine(" Update @IMSInventory.Invoice ");
            _elStringBuilder.AppendLine(" Set [invoiceNumber]=@invoiceNumber");
            _elStringBuilder.AppendLine("  ,[SupplierDataID]=@SupplierDataID");
            _elStringBuilder.AppendLine("  ,[IsPaid]=@IsPaid");
            _elStringBuilder.AppendLine("  ,[UserID]=@UserID");
            _elStringBuilder.AppendLine("  ,[PurchaseOrderID]=@PurchaseOrderID");
            _elStringBuilder.AppendLine("  ,[deductibleTax]=@deductibleTax");
            _elStringBuilder.AppendLine("  ,[netAmount]=@netAmount");
            _elStringBuilder.AppendLine("  ,[TotalAmount]=@TotalAmount");
            _elStringBuilder.AppendLine("  ,[paidDate]=@paidDate");
            _elStringBuilder.AppendLine("  ,[receiveDate]=@receiveDate");
            _elStringBuilder.AppendLine("  ,[invoiceDate]=@invoiceDate");
            _elStringBuilder.AppendLine("  ,[invoiceDescription]=@invoiceDescription ");
            // UpdatedTime is taken from the entity rather than set by the server.
            _elStringBuilder.AppendLine(" , [UpdatedTime]=@UpdatedTime ");
            _elStringBuilder.AppendLine(" where invoiceID=@invoiceID ");
        


            _elStringBuilder.Replace("@IMSInventory", "LanleroInventory.Inv");

            // The last entry supplies the WHERE key; the others give the new column values.
            SqlParameter[] _elParameters = new SqlParameter[] {
                new SqlParameter("@PurchaseOrderID",_elTableInvoice.PurchaseOrderID),
                new SqlParameter("@invoiceNumber",_elTableInvoice.invoiceNumber),
                new SqlParameter("@SupplierDataID",_elTableInvoice.SupplierDataID),
                new SqlParameter("@IsPaid",_elTableInvoice.IsPaid),
                new SqlParameter("@UserID",_elTableInvoice.UserID),
                new SqlParameter("@deductibleTax",_elTableInvoice.deductibleTax),
                new SqlParameter("@netAmount",_elTableInvoice.netAmount),
                new SqlParameter("@TotalAmount",_elTableInvoice.TotalAmount),
                new SqlParameter("@paidDate",_elTableInvoice.paidDate),
                new SqlParameter("@receiveDate",_elTableInvoice.receiveDate),
                new SqlParameter("@invoiceDate",_elTableInvoice.invoiceDate),
                new SqlParameter("@invoiceDescription",_elTableInvoice.invoiceDescription),
                new SqlParameter("@UpdatedTime",_elTableInvoice.UpdatedTime),
                new SqlParameter("@invoiceID",_elTableInvoice.InvoiceID)
            };
            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();
            // No identity is read back here; the error message is the only result.
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess, _elParameters);
            return _elDataAccess._ErrorMessage;

        }
        /// <summary>
        /// 增加發票明細
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="_elTableInvoiceDetail">發票明細</param>
        public static string _InsertInvoiceDetail(TableSystemConstants _systemConstants,  TableInvoiceDetail _elTableInvoiceDetail)
        {
            // Adds one InvoiceDetail line. It is tied to its invoice only by the entity's
            // InvoiceID, and the new line ID is stored back on InvoiceDetailID.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();
            _elStringBuilder.AppendLine(" INSERT INTO @IMSInventory.InvoiceDetail ");
            // The six named columns match the six parameters below.
            _elStringBuilder.AppendLine(" ([InvoiceID],[MaterialDataID],[UnitID],[UnitType],[Quantity],[Amount]) ");
            _elStringBuilder.AppendLine(" Values ");
            _elStringBuilder.AppendLine(" (@InvoiceID,@MaterialDataID,@UnitID,@UnitType,@Quantity,@Amount) ;");
            // The semicolons end each statement of the batch, and @InvoiceDetailID receives the
            // new line's identity.
            _elStringBuilder.AppendLine(" SET @InvoiceDetailID = SCOPE_IDENTITY() ;");
            _elStringBuilder.Replace("@IMSInventory", "LanleroInventory.Inv");

            SqlParameter[] _elParameters = new SqlParameter[] {
                new SqlParameter("@InvoiceID",_elTableInvoiceDetail.InvoiceID),
                new SqlParameter("@MaterialDataID",_elTableInvoiceDetail.MaterialDataID),
                new SqlParameter("@UnitID",_elTableInvoiceDetail.UnitID),
                new SqlParameter("@UnitType",_elTableInvoiceDetail.UnitType),
                new SqlParameter("@Quantity",_elTableInvoiceDetail.Quantity),
                new SqlParameter("@Amount",_elTableInvoiceDetail.Amount),

            };

            // The text holds only the prefix replacement; the values travel in the parameter
            // array.
            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();
            // The stored InvoiceDetailID is the key that _UpdateInvoiceDetail and
            // _DeleteInvoiceDetail later use to find the line.
            _elTableInvoiceDetail.InvoiceDetailID = Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess, _elParameters, "@InvoiceDetailID");

            return _elDataAccess._ErrorMessage;

        }
        /// <summary>
        /// 覆蓋InvoiceDetail
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="_elTableInvoiceDetail">發票明細</param>
        public static string _UpdateInvoiceDetail(TableSystemConstants _systemConstants, TableInvoiceDetail _elTableInvoiceDetail)
        {
            // Rewrites every field of one detail line, found by InvoiceDetailID, including
            // InvoiceID, so an update can move the line to another invoice.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InvoiceData");
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();

            _elStringBuilder.AppendLine(" Update @IMSInventory.InvoiceDetail ");
            _elStringBuilder.AppendLine(" Set [InvoiceID]=@InvoiceID ");
            _elStringBuilder.AppendLine(" , [MaterialDataID]=@MaterialDataID ");
            _elStringBuilder.AppendLine(" , [UnitID]=@UnitID ");
            _elStringBuilder.AppendLine(" , [UnitType]=@UnitType ");
            _elStringBuilder.AppendLine(" , [Quantity]=@Quantity");
            _elStringBuilder.AppendLine(" , [Amount]=@Amount ");
            // UpdatedTime comes from the entity, so the caller sets it before calling.
            _elStringBuilder.AppendLine(" , [UpdatedTime]=@UpdatedTime ");


            _elStringBuilder.AppendLine(" Where  [InvoiceDetailID]=@InvoiceDetailID ");
            _elStringBuilder.Replace("@IMSInventory", "LanleroInventory.Inv");

            // The key parameter comes last and drives the WHERE clause; the rest are new values.
            SqlParameter[] _elParameters = new SqlParameter[] {
                new SqlParameter("@InvoiceID",_elTableInvoiceDetail.InvoiceID),
                new SqlParameter("@MaterialDataID",_elTableInvoiceDetail.MaterialDataID),
                new SqlParameter("@UnitID",_elTableInvoiceDetail.UnitID),
                new SqlParameter("@UnitType",_elTableInvoiceDetail.UnitType),
                new SqlParameter("@Quantity",_elTableInvoiceDetail.Quantity),
                new SqlParameter("@Amount",_elTableInvoiceDetail.Amount),                
                new SqlParameter("@UpdatedTime",_elTableInvoiceDetail.UpdatedTime),
                new SqlParameter("@InvoiceDetailID",_elTableInvoiceDetail.InvoiceDetailID)
            };

            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();

            // No row count is returned; the caller only sees the error message.
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess, _elParameters);

            return _elDataAccess._ErrorMessage;

        }
        /// <summary>
        /// 刪除 InvoiceDetail
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="_elTableInvoiceDetail">發票明細</param>
        public static string _DeleteInvoiceDetail(TableSystemConstants _systemConstants,  TableInvoiceDetail _elTableInvoiceDetail)
        {
            // Deletes one detail line by InvoiceDetailID; no other property of the entity is read.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_DeleteInvoiceDetail");
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();
            _elStringBuilder.AppendLine(" Delete From @IMSInventory.InvoiceDetail ");
            // Unlike insert and update, this method puts the key into the text: the int is written
            // with ToString inside quotes.
            _elStringBuilder.AppendLine(" Where  [InvoiceDetailID]='@InvoiceDetailID'");
            // The prefix is replaced before the ID; neither placeholder name contains the other.
            _elStringBuilder.Replace("@IMSInventory", "LanleroInventory.Inv");
            _elStringBuilder.Replace("@InvoiceDetailID", _elTableInvoiceDetail.InvoiceDetailID.ToString());

            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();
            // The statement runs with no parameter array because the key is already in the text.
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;

        }
        /// <summary>
        /// 抓出InvoiceDetail
        /// </summary>
        /// <param name="_systemConstants">系統參數</param>
        /// <param name="InvoiceID">發票ID</param>
        /// <param name="InvoiceDetails">查詢結果的發票明細</param>
        public static string _GetInvoiceDetails(TableSystemConstants _systemConstants, int InvoiceID, List<TableInvoiceDetail> InvoiceDetails)
        {
            // Loads the detail lines of one invoice, with material and unit English names, and
            // appends one TableInvoiceDetail per row to the caller's list. It returns the
            // DataAccess error message.
            DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_DeleteInvoiceDetail");
            System.Text.StringBuilder _elStringBuilder = new System.Text.StringBuilder();
            // The inner query t selects the invoice's InvoiceDetail rows; the outer query adds
            // names, and t.* supplies the detail columns read by name below.
            _elStringBuilder.AppendLine(" select md.englishName MaterialName,u.englishName UnitName,t.* from  ");
            _elStringBuilder.AppendLine(" ( ");
            _elStringBuilder.AppendLine(" Select * From @IMSInventory.InvoiceDetail id ");
            _elStringBuilder.AppendLine(" Where  [InvoiceID]='@InvoiceID'");
            _elStringBuilder.AppendLine(" ) t ");
            // The INNER joins drop lines whose MaterialDataID or UnitID has no matching row, so
            // the list can hold fewer lines than the table has for that invoice.
            _elStringBuilder.AppendLine(" inner join @IMSInventory.MaterialData md  ");
            _elStringBuilder.AppendLine(" on t.MaterialDataID=md.materialDataID  ");
            // The unit table's prefix is written directly rather than through the placeholder.
            _elStringBuilder.AppendLine(" inner join LanleroInventory.Inv.CodeMaterialUnit u    ");
            _elStringBuilder.AppendLine(" on t.UnitID=u.codeMaterialUnitID  ");
            _elStringBuilder.Replace("@IMSInventory", "LanleroInventory.Inv");
            // The int ID is written with ToString into the quoted WHERE value.
            _elStringBuilder.Replace("@InvoiceID", InvoiceID.ToString());
         
            
            _elDataAccess._SqlCommandString = _elStringBuilder.ToString();
            // There is no ORDER BY, so lines arrive in whatever order the server returns.
            DataSet _elDataSet=Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            // When no DataSet or no table comes back, the list is left unchanged and only the
            // error message is returned.
            if (_elDataSet != null)
            {
                if (_elDataSet.Tables.Count > 0)
                {
                    // Select() with no filter returns all rows of the first table.
                    DataRow[] _elRows = _elDataSet.Tables[0].Select();
                    foreach (DataRow _elRow in _elRows)
                    {
                        // Each row gets a new object, and the list is appended to, not cleared, so
                        // calling twice with the same list adds the lines twice.
                        TableInvoiceDetail _elTableInvoiceDetail = new TableInvoiceDetail ();
                        // Convert.ToString turns DBNull into an empty string, but
                        // Convert.ToDecimal, ToInt32 and ToDateTime throw InvalidCastException on
                        // DBNull. A null CreatedTime or UpdatedTime therefore stops the loop, and
                        // rows already added stay in the list.
                        _elTableInvoiceDetail.MaterialName = Convert.ToString(_elRow["MaterialName"]);
                        _elTableInvoiceDetail.UnitName = Convert.ToString(_elRow["UnitName"]);
                        _elTableInvoiceDetail.Amount = Convert.ToDecimal(_elRow["Amount"]);
                        _elTableInvoiceDetail.CreatedTime = Convert.ToDateTime(_elRow["CreatedTime"]);
                        _elTableInvoiceDetail.InvoiceDetailID = Convert.ToInt32(_elRow["InvoiceDetailID"]);
                        _elTableInvoiceDetail.InvoiceID = Convert.ToInt32(_elRow["InvoiceID"]);
                        _elTableInvoiceDetail.MaterialDataID = Convert.ToInt32(_elRow["MaterialDataID"]);
                        _elTableInvoiceDetail.Quantity = Convert.ToDecimal(_elRow["Quantity"]);
                        _elTableInvoiceDetail.UnitID = Convert.ToInt32(_elRow["UnitID"]);
                        _elTableInvoiceDetail.UnitType = Convert.ToInt32(_elRow["UnitType"]);
                        _elTableInvoiceDetail.UpdatedTime = Convert.ToDateTime(_elRow["UpdatedTime"]);
                        InvoiceDetails.Add(_elTableInvoiceDetail);

                    }

                }
            }

            // The message is returned even when rows were added.
            return _elDataAccess._ErrorMessage;

        }
    }
}
