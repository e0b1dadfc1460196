/*
 * Reads and writes the inventory database: stock transactions, count areas, locations, count
 * units, count sheets and their lines, count batches and counted quantities, purchase orders and
 * their lines, vendor material prices and pending vendor price changes. Most methods follow one
 * path: they get a Utility.Entity.DataAccess from
 * AssignDataBaseInformation._AssignAccessDataBaseData, build SQL text into its _SqlCommandString,
 * then run it through DataAccess._RetrieveDataFromTable for reads or DataAccess._UpdatDataToTable
 * for writes. Values enter the SQL as literal text, either by replacing @Name tokens with
 * string.Replace or by appending them. Some queries use an @IMSInventory token that is swapped for
 * the fixed schema prefix before running. Reads return the first result table, and most writes
 * return _ErrorMessage.
 */
using System;
using System.Linq;
using System.Text;
using IMS.InventoryEntity;
using Utility.Entity;
using Utility.Data;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using DataAccess = Utility.Data.DataAccess;

namespace IMS.InventoryData
{
    public class TableInventoryTransactionData
    {
        /// <summary>
        /// Every member is static and the class has no fields, so this constructor has nothing to
        /// set up and callers use the class name directly.
        /// </summary>
        public TableInventoryTransactionData() { }
        public static string _InsertNewInventoryTransactionData(TableSystemConstants _systemConstants, InventoryTransactionData _elMaterialData, bool IsUpdate)
        {
            #region Data Access Object
            // The second argument is a text label passed to the data layer with the system
            // constants. The returned object carries the command text in and the error message
            // out.
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InventoryTransaction");
            #endregion
            #region Database Command
            // Every value except Reason sits in plain quotes. Reason gets an N prefix so it is
            // sent as Unicode text. The trailing semicolon ends the insert so the optional Update
            // can follow as a second statement in the same batch.
            _elDataAccess._SqlCommandString =
              "INSERT INTO          @IMSInventory.InventoryTransaction                    (                                                " +
                                  "MaterialID,                                     " +
                                  "InventoryTransactionTypeID,                     " +
                                  "CountUnitTypeID,                     " +
                                  "CodeMaterialUnitID,                     " +
                                  "UserID,                                         " +
                                  "Quantity,                                       " +
                                  "Price,                                          " +
                                  "Reason,                                         " +
                                  "EventDateTime,                                  " +
                                  "UpdateDateTime                                  " +
                                  ")                                " +
                      "VALUES        ('@MaterialID',                                  " +
                                  "'@InventoryTransactionTypeID',                       " +
                                  "'@CountUnitTypeID',                     " +
                                  "'@CodeMaterialUnitID',                     " +
                                  "'@UserID',                                            " +
                                  "'@Quantity',                                          " +
                                  "'@Price',                                          " +
                                  "N'@Reason',                                           " +
                                  "'@EventDateTime',                                     " +
                                  "'@UpdateDateTime'                                      " +
                                  ") " +
                                  ";                             ";
            #endregion
            // The Update is appended before the tokens are filled. Its @Quantity and @MaterialID
            // are therefore replaced by the same pass that fills the insert. If it were appended
            // after _ReplaceValueToField, those tokens would reach the database unreplaced.
            if (IsUpdate)
            {
                // @Quantity is not quoted here, so the substituted number is added arithmetically
                // to the current level. @MaterialID is quoted and matched against materialDataID.
                _elDataAccess._SqlCommandString += "Update @IMSInventory.MaterialData Set [currentLevelsInventory]=[currentLevelsInventory]+ @Quantity Where materialDataID='@MaterialID';";
            }
            #region Replace All String
            _ReplaceValueToField(_elDataAccess, _elMaterialData);
            #endregion
            // This runs after value substitution. The token only names the schema, so it never
            // collides with a filled-in value.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");

            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        private static void _ReplaceValueToField(Utility.Entity.DataAccess _elDataAccess, InventoryTransactionData _elMaterialData)
        {
            #region Replace All String
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialID", _elMaterialData.MaterialID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@InventoryTransactionTypeID", _elMaterialData.InventoryTransactionTypeID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CountUnitTypeID", _elMaterialData.CountUnitTypeID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CodeMaterialUnitID", _elMaterialData.CodeMaterialUnitID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@UserID", _elMaterialData.UserID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Quantity", _elMaterialData.Quantity.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Price", _elMaterialData.Price.ToString());
            // Single quotes in Reason are doubled so the text stays inside its N'...' literal. A
            // Reason of it's becomes it''s in the SQL and is stored as it's.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Reason", _elMaterialData.Reason.ToString().Replace("'", "''"));
            // Both dates use a fixed invariant pattern: four-digit year, month and day, then
            // 24-hour time with seconds. The literal text is therefore the same under any thread
            // culture.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@EventDateTime", _elMaterialData.EventDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@UpdateDateTime", _elMaterialData.UpdateDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            #endregion
        }

        /// <summary>
        /// Returns one material's transactions, newest EventDateTime first. Each row carries its
        /// type name as TypeName and its unit's englishName as UnitName. The left joins keep
        /// transactions whose type or unit ID has no match, and those rows carry null TypeName or
        /// UnitName. An InventoryTransactionTypeID of 0 or less returns every type; a positive
        /// value such as 3 limits the rows to that type.
        /// </summary>
        public static DataTable _GetInventoryTransactionByMaterialID(TableSystemConstants _systemConstants, int MaterialID, int InventoryTransactionTypeID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InventoryTransaction");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select a.*,b.InventoryTransactionTypeName as TypeName ,unit.englishName UnitName ");
            sbSql.AppendLine("From @IMSInventory.InventoryTransaction a");
            sbSql.AppendLine("left join @IMSInventory.InventoryTransactionType b ");
            sbSql.AppendLine("on a.InventoryTransactionTypeID=b.InventoryTransactionTypeID");
            sbSql.AppendLine("left join @IMSInventory.CodeMaterialUnit unit ");
            sbSql.AppendLine("on a.CodeMaterialUnitID=unit.codeMaterialUnitID");
            sbSql.AppendLine("Where a.MaterialID='@MaterialID' ");

            // The type filter is added only for positive IDs. When it is left out, the later
            // Replace of @InventoryTransactionTypeID finds nothing to change.
            if (InventoryTransactionTypeID > 0)
            {
                sbSql.AppendLine("And a.InventoryTransactionTypeID='@InventoryTransactionTypeID' ");
            }


            sbSql.AppendLine("Order by a.EventDateTime Desc ");
            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");
            #endregion
            // The schema token was already replaced above, so only value tokens remain. Both IDs
            // are integers, so their text holds no quotes.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialID", MaterialID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@InventoryTransactionTypeID", InventoryTransactionTypeID.ToString());

            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            // A null DataSet and a DataSet with no tables both fall back to a new empty DataTable.
            // Callers get a table with no columns rather than null.
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Lists every transaction type with its name and FlagAllowAdjustment, ordered by
        /// InventoryTransactionTypeID from lowest to highest. No filter is applied.
        /// </summary>
        public static DataTable _GetInventoryTransactionType(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InventoryTransaction");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select InventoryTransactionTypeID,InventoryTransactionTypeName,FlagAllowAdjustment ");
            sbSql.AppendLine("From @IMSInventory.InventoryTransactionType ");

            sbSql.AppendLine("Order by InventoryTransactionTypeID ");
            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");

            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Finds the latest EventDateTime among transactions whose InventoryTransactionTypeID is 2
        /// by ordering them descending and taking the top row. The local DateTime.Now captured on
        /// entry is the fallback. It is returned when no such row exists, when the data set is null
        /// or has no tables, and when any exception is thrown, because the empty catch swallows it.
        /// The return value alone does not show which case occurred.
        /// </summary>
        public static DateTime _GetCalculateLastDateTime(TableSystemConstants _systemConstants)
        {
            DateTime _DateTime = DateTime.Now;
            try
            {
                #region Data Access Object
                // This label differs from the transaction queries above but reads the same
                // InventoryTransaction table.
                Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CalculateInventoryFromSalesOrderDetail");
                #endregion
                #region
                StringBuilder sbSqlString = new StringBuilder();
                sbSqlString.AppendLine("SELECT TOP 1 [EventDateTime] ");
                sbSqlString.AppendLine("FROM @IMSInventory.[InventoryTransaction] ");
                sbSqlString.AppendLine("Where InventoryTransactionTypeID=2 ");
                sbSqlString.AppendLine("Order By [EventDateTime] Desc ;");
                #endregion
                #region Database Command

                _elDataAccess._SqlCommandString = sbSqlString.ToString();
                #endregion
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");
                #region
                DataSet _ReturnDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
                #endregion
                // All three checks must pass before Rows[0] is read. A null set, a set without
                // tables or a table with zero rows keeps the fallback without relying on the
                // catch.
                if (_ReturnDataSet != null && _ReturnDataSet.Tables.Count > 0 && _ReturnDataSet.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToDateTime throws on DBNull. A null EventDateTime in the top row
                    // therefore lands in the catch, and the fallback is returned.
                    _DateTime = Convert.ToDateTime(_ReturnDataSet.Tables[0].Rows[0]["EventDateTime"]);
                }
            }
            catch
            {
            }
            return _DateTime;
        }

        public static string _CalculateInventoryFromSalesOrderDetail(TableSystemConstants _systemConstants,DateTime FormTime)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CalculateInventory");
            #endregion
            #region Database Command
            _elDataAccess._SqlCommandString = "[dbo].[CalculateInventory]";
            #endregion
            SqlParameter[] _Param = new SqlParameter[1];
            _Param[0] = new SqlParameter("@FromDateTime", FormTime);
            DataAccess._UpdateTable(_elDataAccess, _Param);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Deletes every transaction whose Reason starts with InvoiceNumber followed by a dot,
        /// using LIKE with a trailing %. For an InvoiceNumber of A17 the pattern is 'A17.%'. That
        /// removes reasons such as A17.1 or A17.x, but not A170.1 and not a bare A17. Single quotes
        /// in the number are doubled first so the pattern stays inside its literal.
        /// </summary>
        public static string _DeleteInventoryTransactionByInvoice(TableSystemConstants _systemConstants,string InvoiceNumber)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "DeleteInventoryTransaction");
            #endregion
            #region Database Command
            _elDataAccess._SqlCommandString =
"Delete from  @IMSInventory.InventoryTransaction Where Reason like '@Reason.%'";
            #endregion
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "LanleroInventory.Inv");
            // With a null InvoiceNumber, the ?. yields null and string.Replace removes @Reason.
            // The pattern becomes '.%', which matches reasons that begin with a dot.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Reason", InvoiceNumber?.Replace("'", "''"));
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Lists every area as AreaID and AreaName. No ORDER BY is given, so row order is whatever
        /// the database returns.
        /// </summary>
        public static DataTable _GetInventoryArea(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryArea");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select AreaID,AreaName ");
            sbSql.AppendLine("From @IMSInventory.Area ");

            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");

            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Lists every location as LocationID and LocationName, with no ORDER BY.
        /// </summary>
        public static DataTable _GetInventoryLocation(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryLocation");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select LocationID,LocationName ");
            sbSql.AppendLine("From @IMSInventory.Location ");

            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");

            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }
        
        /// <summary>
        /// Lists every count unit type with its ID, name and code, with no ORDER BY.
        /// </summary>
        public static DataTable _GetInventoryCountUnitType(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryCountUnit");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select [CountUnitTypeID],[CountUnitType],[CountUnitCode] ");
            sbSql.AppendLine("From @IMSInventory.[CountUnitType] ");
            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Lists every count batch with the newest ID first. PostDateTime is written only by
        /// _UpdateInventoryCountBatch and _SaveInventoryCountBatch, and only when the caller
        /// supplies one.
        /// </summary>
        public static DataTable _GetInventoryCountBatch(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryCountBatch");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select [InventoryCountBatchID],[InventoryCountDateTime],[PostDateTime],[UserID] ");
            sbSql.AppendLine("From @IMSInventory.[InventoryCountBatch] ");
            sbSql.AppendLine("Order by [InventoryCountBatchID] Desc ");
            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Lists every count sheet by ID and name without marking. The overload below takes a batch
        /// ID and marks the sheets already counted in it.
        /// </summary>
        public static DataTable _GetInventoryCountSheet(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryCountSheet");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select CountSheetID,CountSheetName ");
            sbSql.AppendLine("From @IMSInventory.CountSheet ");
            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Lists every count sheet once. The name gets an asterisk and a space in front when at
        /// least one of its detail lines has an InventoryCount row in batch BatchID. The derived
        /// table t pairs counts of that batch with the sheet lines they belong to. The left join
        /// keeps sheets with no counts; their t columns are null, so the CASE keeps the plain name.
        /// With a BatchID of 0 or below, any matching rows fail the greater-than-zero test, so no
        /// sheet is marked.
        /// </summary>
        public static DataTable _GetInventoryCountSheet(TableSystemConstants _systemConstants,int BatchID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryCountSheet");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select s.CountSheetID, ");
            sbSql.AppendLine("case when t.InventoryCountBatchID>0 then '* '+s.CountSheetName ");
            sbSql.AppendLine("                                    else s.CountSheetName");
            sbSql.AppendLine("end [CountSheetName]");
            sbSql.AppendLine("From @IMSInventory.CountSheet s");
            sbSql.AppendLine("left join ");
            sbSql.AppendLine("(");
            sbSql.AppendLine("select ic.InventoryCountBatchID,cs.CountSheetID ");
            sbSql.AppendLine("from @IMSInventory.InventoryCount ic ");
            sbSql.AppendLine("inner join @IMSInventory.CountSheetDetail cs");
            // The batch filter is part of the join condition, so only counts of this batch can
            // pair with a sheet line. The chained AppendLine ends the line that AppendFormat
            // leaves open.
            sbSql.AppendFormat("on ic.InventoryCountBatchID='{0}'", BatchID) .AppendLine();
            sbSql.AppendLine("and ic.CountSheetDetailID=cs.CountSheetDetailID");
            sbSql.AppendLine(") t");
            sbSql.AppendLine("on s.CountSheetID=t.CountSheetID");
            // Grouping collapses a sheet with several counted lines into one row. A sheet named
            // Bar with three counted lines in batch 12 comes back once, as * Bar.
            sbSql.AppendLine("group by s.CountSheetID,s.CountSheetName,t.InventoryCountBatchID");

            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }   

        #region Insert New Data
        public static string _InsertNewInventoryArea(TableSystemConstants _systemConstants, InventoryArea _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InsertNewInventoryArea");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[Area] (");
            sbSql.Append("[AreaName]");
            sbSql.Append(") Values (");
            sbSql.Append("'").Append(_elData.AreaName?.Replace("'", "''")).Append("'");

            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Inserts a batch with its count date and UserID only. PostDateTime is not set here, and
        /// posting happens through _UpdateInventoryCountBatch. The date uses the invariant
        /// year-month-day, 24-hour pattern. UserID is appended as text inside quotes.
        /// </summary>
        public static string _InsertNewInventoryCountBatch(TableSystemConstants _systemConstants, InventoryCountBatch _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewInventoryCountBatch");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[InventoryCountBatch] (");
            sbSql.Append("[InventoryCountDateTime],[UserID]");
            sbSql.Append(") Values (");
            sbSql.Append("'").Append(_elData.InventoryCountDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("'");
            sbSql.Append(",'").Append(_elData.UserID).Append("'");
            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Same shape as the area insert, for Location. The name has its quotes doubled, has no N
        /// prefix, and is stored as empty text when null.
        /// </summary>
        public static string _InsertNewInventoryLocation(TableSystemConstants _systemConstants, InventoryLocation _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InsertNewInventoryLocation");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[Location] (");
            sbSql.Append("[LocationName]");
            sbSql.Append(") Values (");
            sbSql.Append("'").Append(_elData.LocationName?.Replace("'", "''")).Append("'");

            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Inserts a count unit type. Both text columns go in as N'...' Unicode literals after
        /// their quotes are doubled. Either property being null stores empty text.
        /// </summary>
        public static string _InsertNewInventoryCountUnitType(TableSystemConstants _systemConstants, InventoryCountUnitType _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InsertNewInventoryCountUnitType");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[CountUnitType] (");
            sbSql.Append("[CountUnitType],[CountUnitCode]");
            sbSql.Append(") Values (");
            sbSql.Append("N'").Append(_elData.CountUnitType?.Replace("'", "''")).Append("'");
            sbSql.Append(",N'").Append(_elData.CountUnitCode?.Replace("'", "''")).Append("'");

            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Inserts a count sheet with an N'...' name literal and doubled quotes. A null name stores
        /// empty text.
        /// </summary>
        public static string _InsertNewInventoryCountSheet(TableSystemConstants _systemConstants, InventoryCountSheet _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "InsertNewInventoryCountSheet");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[CountSheet] (");
            sbSql.Append("[CountSheetName]");
            sbSql.Append(") Values (");
            sbSql.Append("N'").Append(_elData.CountSheetName?.Replace("'", "''")).Append("'");

            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Update Data
        /// <summary>
        /// Renames the area whose AreaID matches. If no row matches, nothing changes, and the only
        /// result handed back is _ErrorMessage.
        /// </summary>
        public static string _UpdateInventoryArea(TableSystemConstants _systemConstants, InventoryArea _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryArea");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Update ");
            strSql.Append("LanleroInventory.Inv").Append(".[Area] ");
            strSql.Append(" Set [AreaName]='").Append(_elData.AreaName?.Replace("'", "''")).Append("'");

            strSql.Append(" Where [AreaID]='").Append(_elData.AreaID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Deletes the area row by AreaID. Only AreaID is read from _elData. The data-layer label
        /// is the same one the update uses.
        /// </summary>
        public static string _DeleteInventoryArea(TableSystemConstants _systemConstants, InventoryArea _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryArea");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Delete from ");
            strSql.Append("LanleroInventory.Inv").Append(".[Area] ");
            strSql.Append(" Where [AreaID]='").Append(_elData.AreaID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Renames the location whose LocationID matches. The quotes in the name are doubled, and a
        /// null name sets it to empty text.
        /// </summary>
        public static string _UpdateInventoryLocation(TableSystemConstants _systemConstants, InventoryLocation _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryLocation");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Update ");
            strSql.Append("LanleroInventory.Inv").Append(".[Location] ");
            strSql.Append(" Set [LocationName]='").Append(_elData.LocationName?.Replace("'", "''")).Append("'");

            strSql.Append(" Where [LocationID]='").Append(_elData.LocationID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Deletes the location row by LocationID. Only LocationID is read from _elData.
        /// </summary>
        public static string _DeleteInventoryLocation(TableSystemConstants _systemConstants, InventoryLocation _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryLocation");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Delete from ");
            strSql.Append("LanleroInventory.Inv").Append(".[Location] ");
            strSql.Append(" Where [LocationID]='").Append(_elData.LocationID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Rewrites the name and code of one count unit type as N'...' literals with doubled
        /// quotes. The row is matched by CountUnitTypeID.
        /// </summary>
        public static string _UpdateInventoryCountUnitType(TableSystemConstants _systemConstants, InventoryCountUnitType _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryCountUnitType");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Update ");
            strSql.Append("LanleroInventory.Inv").Append(".[CountUnitType] ");
            strSql.Append(" Set [CountUnitType]=N'").Append(_elData.CountUnitType?.Replace("'", "''")).Append("'");
            strSql.Append(" , [CountUnitCode]=N'").Append(_elData.CountUnitCode?.Replace("'", "''")).Append("'");
            strSql.Append(" Where [CountUnitTypeID]='").Append(_elData.CountUnitTypeID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Renames one count sheet, matched by CountSheetID. The name goes in as an N'...' literal.
        /// </summary>
        public static string _UpdateInventoryCountSheet(TableSystemConstants _systemConstants, InventoryCountSheet _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryCountSheet");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Update ");
            strSql.Append("LanleroInventory.Inv").Append(".[CountSheet] ");

            strSql.Append(" Set [CountSheetName]=N'").Append(_elData.CountSheetName?.Replace("'", "''")).Append("'");

            strSql.Append(" Where [CountSheetID]='").Append(_elData.CountSheetID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Deletes the count sheet row by CountSheetID. Its CountSheetDetail lines are not touched
        /// by this statement.
        /// </summary>
        public static string _DeleteInventoryCountSheet(TableSystemConstants _systemConstants, InventoryCountSheet _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryCountSheet");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Delete from ");
            strSql.Append("LanleroInventory.Inv").Append(".[CountSheet] ");

            strSql.Append(" Where [CountSheetID]='").Append(_elData.CountSheetID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Saves a batch's count date and, when PostDateTime has a value, posts the batch. Posting
        /// writes PostDateTime and, in the same batch of statements, inserts one
        /// InventoryTransaction per InventoryCount row of this batch, with the fixed type ID 7 and
        /// the reason Qty from Counting. Each transaction takes material, quantity, count unit type
        /// and unit from its count row. UserID and EventDateTime come from the batch row, where
        /// EventDateTime is the count date, and UpdateDateTime is the batch's PostDateTime. A batch
        /// with four count rows yields four transactions.
        /// </summary>
        public static string _UpdateInventoryCountBatch(TableSystemConstants _systemConstants, InventoryCountBatch _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryCountBatch");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Update ");
            strSql.Append("LanleroInventory.Inv").Append(".[InventoryCountBatch] ");
            strSql.Append(" Set [InventoryCountDateTime]='")
                .Append(_elData.InventoryCountDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("' ");
            // PostDateTime is compared with null and then passed to Convert.ToDateTime, so it can
            // hold no value. When it is null, both the column update and the posting insert below
            // are skipped.
            if (_elData.PostDateTime != null)
            {
                strSql.Append(" , [PostDateTime]='")
                    .Append(Convert.ToDateTime(_elData.PostDateTime).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("' ");
            }
                       
            // AppendLine ends the Update statement so the optional insert starts on its own line
            // after the semicolon.
            strSql.Append(" Where [InventoryCountBatchID]='").Append(_elData.InventoryCountBatchID)
                .AppendLine("';");
            // The insert reads ib.InventoryCountDateTime and ib.PostDateTime back from the table.
            // It must come after the Update in the batch to pick up the values just written. Each
            // call with PostDateTime set runs this insert again and adds another set of rows for
            // the same batch.
            if (_elData.PostDateTime!=null)
            {
                strSql.Append("INSERT INTO ");
                strSql.Append("LanleroInventory.Inv")
                    .Append(".[InventoryTransaction] ");
                strSql.Append("([InventoryTransactionTypeID] ");
                strSql.Append(",[MaterialID] ");
                strSql.Append(",[UserID] ");
                strSql.Append(",[Quantity] ");
                strSql.Append(" ,[Reason] ");
                strSql.Append(",[EventDateTime] ");
                strSql.Append(" ,[UpdateDateTime] ");
                strSql.Append(" ,[CountUnitTypeID] ");
                strSql.Append(" ,[CodeMaterialUnitID] ");
                strSql.AppendLine(" ,[InventoryCountBatchID]) ");
                // The selected expressions line up by position with the column list above. A new
                // column must go in at the same position in both lists.
                strSql.Append("Select 7 ");
                strSql.Append(",ic.MaterialDataID ");
                strSql.Append(",ib.UserID ");
                strSql.Append(",ic.Quantity ");
                strSql.Append(",N'Qty from Counting' ");
                strSql.Append(",ib.InventoryCountDateTime ");
                strSql.Append(",ib.PostDateTime ");
                strSql.Append(",ic.CountUnitTypeID ");
                strSql.Append(",ic.CodeMaterialUnitID ");
                strSql.Append(",ic.InventoryCountBatchID ");
                strSql.Append("From ");
                strSql.Append("LanleroInventory.Inv").Append(".InventoryCount ic ");
                strSql.AppendLine("inner join ");
                strSql.Append("LanleroInventory.Inv")
                    .Append(".InventoryCountBatch ib ");
                strSql.AppendLine("on ic.InventoryCountBatchID=ib.InventoryCountBatchID ");
                // The batch ID filter applies to the count rows. The join then brings in that one
                // batch row for every count.
                strSql.Append("Where ic.InventoryCountBatchID='").Append(_elData.InventoryCountBatchID).Append("';");
            }
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Updates the batch with the matching InventoryCountBatchID, or inserts a new batch when
        /// none matches, in one batch of statements. Unlike _UpdateInventoryCountBatch, it never
        /// creates inventory transactions. It is the save step for a batch that may not exist yet.
        /// </summary>
        public static string _SaveInventoryCountBatch(TableSystemConstants _systemConstants, InventoryCountBatch _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryCountBatch");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Update ");
            strSql.Append("LanleroInventory.Inv").Append(".[InventoryCountBatch] ");
            strSql.Append(" Set [InventoryCountDateTime]='")
                .Append(_elData.InventoryCountDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("' ");
            if (_elData.PostDateTime != null)
            {
                strSql.Append(" , [PostDateTime]='")
                    .Append(Convert.ToDateTime(_elData.PostDateTime).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("' ");
            }
            strSql.Append(" Where [InventoryCountBatchID]='").Append(_elData.InventoryCountBatchID)
                .AppendLine("';");
            #region if no data for update

            // @@ROWCOUNT is read right after the Update, so it reports how many rows that Update
            // touched. Any statement placed between them would change what it reports.
            strSql.AppendLine(" IF @@ROWCOUNT=0 ");
            strSql.AppendLine(" Begin ");

            // The insert path stores only the count date and UserID. For an ID such as 0 that
            // matches no row, a PostDateTime passed in is not stored.
            strSql.Append("INSERT INTO ");
            strSql.Append("LanleroInventory.Inv").Append(".[InventoryCountBatch] (");
            strSql.Append("[InventoryCountDateTime],[UserID]");
            strSql.Append(") Values (");
            strSql.Append("'").Append(_elData.InventoryCountDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("'");

            strSql.Append(",'").Append(_elData.UserID).Append("'");

            strSql.AppendLine(");");
            strSql.AppendLine(" END ");

            #endregion
            #endregion
            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        #endregion

        /// <summary>
        /// Returns the lines of one count sheet ordered by SortOrder, with sheet, material,
        /// location and area names plus the IDs needed to edit them. The inner joins drop any line
        /// whose sheet, material, location or area row is missing. The left joins keep lines with
        /// no count unit type or material unit and leave those columns null.
        /// </summary>
        public static DataTable _GetInventoryCountSheetDetailByCountSheetID(int CountSheetID, TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryCountSheet");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Select cs.CountSheetDetailID,c.CountSheetName,u.CountUnitType,");
            // CountUnit is the unit's englishName with the count unit type in parentheses; Bottle
            // and Case give Bottle(Case). Under SQL Server's default null handling for +, a
            // missing unit or type makes the whole CountUnit null.
            sbSql.AppendLine("cu.englishName+N'('+u.CountUnitType+N')'  CountUnit,");
            // codeMaterialUnitID here comes from the joined unit table, so it is null when the
            // line's CodeMaterialUnitID has no matching unit row.
            sbSql.AppendLine("m.englishName Material,l.LocationName,a.AreaName,cs.CountSheetID,cs.MaterialDataID,cs.LocationID,cs.AreaID,cs.SortOrder,m.codeMaterialCategoryID CategoryID ,u.CountUnitTypeID,cu.codeMaterialUnitID ");
            sbSql.AppendLine("from @IMSInventory.CountSheetDetail cs ");
            sbSql.AppendLine("inner join @IMSInventory.CountSheet c ");
            sbSql.AppendLine("on cs.CountSheetID=c.CountSheetID ");
            sbSql.AppendLine("inner join @IMSInventory.MaterialData m ");
            sbSql.AppendLine("on cs.MaterialDataID=m.materialDataID ");
            sbSql.AppendLine("inner join @IMSInventory.Location l ");
            sbSql.AppendLine("on cs.LocationID=l.LocationID ");
            sbSql.AppendLine("inner join @IMSInventory.Area a ");
            sbSql.AppendLine("on cs.AreaID=a.AreaID ");
            sbSql.AppendLine("left join @IMSInventory.CountUnitType u ");
            sbSql.AppendLine("on cs.CountUnitTypeID=u.CountUnitTypeID ");
            sbSql.AppendLine("left join @IMSInventory.CodeMaterialUnit cu ");
            sbSql.AppendLine("on cs.CodeMaterialUnitID=cu.codeMaterialUnitID ");
            // The WHERE text ends without a line break, so the ORDER BY that follows opens with a
            // space to stay separate.
            sbSql.AppendFormat("where cs.CountSheetID='{0}' ",CountSheetID);
            sbSql.AppendLine(" Order by SortOrder ");
            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }
        
        /// <summary>
        /// Returns every line of one count sheet together with any quantity already counted for it
        /// in batch CountBatchID. Sheet is the same line query as the method above, and Counted
        /// holds that batch's InventoryCount rows. The left join on CountSheetDetailID leaves
        /// Quantity and InventoryCountID null for lines not yet counted. A line with more than one
        /// count row in the batch appears once per count row.
        /// </summary>
        public static DataTable _GetInventoryCountSheetDetailByCountSheetIDAndCountBatchID(int CountSheetID,int CountBatchID, TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetInventoryCountSheet");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            // InventoryCountID comes first so the caller can see whether a line was counted.
            // _SaveInventoryCount inserts for IDs below 1 and updates otherwise.
            sbSql.AppendLine("select Counted.Quantity,Counted.InventoryCountID,Sheet.* from ");
            sbSql.AppendLine("(");
            sbSql.AppendLine("Select c.CountSheetName,");
            sbSql.AppendLine("cu.englishName+N'('+u.CountUnitType+N')'  CountUnit,");
            // This query selects cs.CodeMaterialUnitID, the line's own value, rather than the
            // joined unit's ID. The ID therefore comes back even when no unit row matches.
            sbSql.AppendLine("u.CountUnitType,m.englishName Material,l.LocationName,a.AreaName,cs.CountSheetDetailID,cs.CountSheetID,cs.MaterialDataID,cs.LocationID,cs.AreaID,cs.SortOrder,m.codeMaterialCategoryID CategoryID ,u.CountUnitTypeID,cs.CodeMaterialUnitID ");
            sbSql.AppendLine("from @IMSInventory.CountSheetDetail cs ");
            sbSql.AppendLine("inner join @IMSInventory.CountSheet c ");
            sbSql.AppendLine("on cs.CountSheetID=c.CountSheetID ");
            sbSql.AppendLine("inner join @IMSInventory.MaterialData m ");
            sbSql.AppendLine("on cs.MaterialDataID=m.materialDataID ");
            sbSql.AppendLine("inner join @IMSInventory.Location l ");
            sbSql.AppendLine("on cs.LocationID=l.LocationID ");
            sbSql.AppendLine("inner join @IMSInventory.Area a ");
            sbSql.AppendLine("on cs.AreaID=a.AreaID ");
            sbSql.AppendLine("left join @IMSInventory.CountUnitType u ");
            sbSql.AppendLine("on cs.CountUnitTypeID=u.CountUnitTypeID ");
            sbSql.AppendLine("left join @IMSInventory.CodeMaterialUnit cu ");
            sbSql.AppendLine("on cs.CodeMaterialUnitID=cu.codeMaterialUnitID ");
            sbSql.AppendFormat("where cs.CountSheetID='{0}'", CountSheetID);
            sbSql.AppendLine(") Sheet ");
            sbSql.AppendLine("left join ");
            sbSql.AppendLine("(");
            sbSql.AppendLine(" select [Quantity],[MaterialDataID],[LocationID],[AreaID],[CountUnitTypeID],[InventoryCountID],[CountSheetDetailID] ");
            sbSql.AppendLine(" from @IMSInventory.InventoryCount ");
            // The batch filter sits inside the derived table, so counts from other batches never
            // reach the join.
            sbSql.AppendFormat(" where [InventoryCountBatchID]='{0}'", CountBatchID);
            sbSql.AppendLine(" ) Counted ");
            sbSql.AppendLine(" on Sheet.CountSheetDetailID=Counted.CountSheetDetailID");

           sbSql.AppendLine(" Order by SortOrder ");
            _elDataAccess._SqlCommandString = sbSql.ToString().Replace("@IMSInventory", "LanleroInventory.Inv");
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        #region InventoryCountSheetDetail Action
        #region Insert New Data
        public static string _InsertNewInventoryCountSheetDetail(TableSystemConstants _systemConstants,int CountSheetID, int MaterialID,int CountUnitTypeID, int LocationID, int AreaID, int SortOrder,int CountUnitID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewInventoryCountSheetDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[CountSheetDetail] (");
            sbSql.Append("[CountSheetID],[MaterialDataID],[CountUnitTypeID],[LocationID],[AreaID],[SortOrder], [CodeMaterialUnitID]");
            sbSql.Append(") Values (");
            sbSql.Append("@CountSheetID,@MaterialDataID,@CountUnitTypeID,@LocationID,@AreaID,@SortOrder,@CountUnitID");

            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CountSheetID", CountSheetID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialDataID", MaterialID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CountUnitTypeID", CountUnitTypeID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@LocationID", LocationID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@AreaID", AreaID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@SortOrder", SortOrder.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CountUnitID", CountUnitID.ToString());
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Update Data
        /// <summary>
        /// Overwrites every column of the line with CountSheetDetailID, including CountSheetID, so
        /// a line can move to another sheet. The arguments are written as quoted integers, which
        /// SQL Server converts to the column types.
        /// </summary>
        public static string _UpdateInventoryCountSheetDetail(TableSystemConstants _systemConstants, int CountSheetDetailID, int CountSheetID, int MaterialID, int LocationID, int AreaID, int SortOrder,int CountUnitTypeID,int CountUnitID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewInventoryCountSheetDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Update ");
            sbSql.Append("LanleroInventory.Inv").Append(".[CountSheetDetail] Set ");
            sbSql.AppendFormat(" [CountSheetID]='{0}',[MaterialDataID]='{1}',[LocationID]='{2}',[AreaID]='{3}',[SortOrder]='{4}',[CountUnitTypeID]='{5}',[CodeMaterialUnitID]='{6}' ",CountSheetID, MaterialID, LocationID, AreaID, SortOrder,CountUnitTypeID,CountUnitID);
           
            sbSql.AppendFormat(" Where [CountSheetDetailID]='{0}'", CountSheetDetailID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Delete Data
        /// <summary>
        /// Deletes one count sheet line by CountSheetDetailID. Count rows that point at it are not
        /// touched by this statement.
        /// </summary>
        public static string _DeleteInventoryCountSheetDetail(TableSystemConstants _systemConstants,int CountSheetDetailID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_DeleteInventoryCountSheetDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Delete From ");
            sbSql.Append("LanleroInventory.Inv").Append(".[CountSheetDetail] ");

            sbSql.AppendFormat(" Where [CountSheetDetailID]='{0}'", CountSheetDetailID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Insert Update Data 
        /// <summary>
        /// Replaces all lines of one count sheet with the rows of _elData. It first deletes every
        /// existing line of CountSheetID, then inserts one line per row. The position of each row
        /// becomes its SortOrder, counting from 0, and any SortOrder column in the table is
        /// ignored; three rows give 0, 1 and 2. Each row must supply MaterialDataID,
        /// CountUnitTypeID, LocationID and AreaID columns. An empty table leaves the sheet with no
        /// lines.
        /// </summary>
        public static string _UpdateInventoryCountSheetDetail(TableSystemConstants _systemConstants, int CountSheetID, DataTable _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewInventoryCountSheetDetail");
            #endregion
            #region Database Command
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" Delete from ");
            strSql.Append("LanleroInventory.Inv").Append(".[CountSheetDetail] ");
            strSql.AppendFormat(" Where [CountSheetID]='{0}' ", CountSheetID);

            _elDataAccess._SqlCommandString = strSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            // If the delete reports an error, the inserts are skipped. The old lines then stay in
            // place and no new ones are added.
            if (_elDataAccess._ErrorMessage != null)
            {
                return _elDataAccess._ErrorMessage;
            }
            // Clears the builder so it can hold the insert template. The template is turned into a
            // fresh string for each row, so every row starts from unreplaced tokens.
            strSql.Length = 0;

            strSql.Append("INSERT INTO ");
            strSql.Append("LanleroInventory.Inv").Append(".[CountSheetDetail] (");
            strSql.Append("[CountSheetID],[MaterialDataID],[CountUnitTypeID],[LocationID],[AreaID],[SortOrder],[CodeMaterialUnitID]");
            strSql.Append(") Values (");
            strSql.Append("@CountSheetID,@MaterialDataID,@CountUnitTypeID,@LocationID,@AreaID,@SortOrder,@CodeMaterialUnitID");
            strSql.AppendLine(");");

            #region 
            // Select() with no filter returns the table's current rows. Rows marked as deleted in
            // the DataTable are not among them.
            DataRow[] _RowLists = _elData.Select();
            int index = 0;
            foreach (DataRow _Row in _RowLists)
            {
                _elDataAccess._SqlCommandString = strSql.ToString();

                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CountSheetID", CountSheetID.ToString());
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialDataID", _Row["MaterialDataID"].ToString());
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CountUnitTypeID", _Row["CountUnitTypeID"].ToString());
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@LocationID", _Row["LocationID"].ToString());
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@AreaID", _Row["AreaID"].ToString());
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@SortOrder", index.ToString());
                // CodeMaterialUnitID is optional. When the column is absent or holds DBNull, the
                // unquoted word NULL is written so the column is stored as NULL.
                _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CodeMaterialUnitID", (_Row.Table.Columns.Contains("CodeMaterialUnitID") && _Row["CodeMaterialUnitID"] != DBNull.Value) ? _Row["CodeMaterialUnitID"].ToString() : "NULL");
                // _ErrorMessage is not checked between rows. The value returned after the loop
                // reflects the state after the last insert.
                DataAccess._UpdatDataToTable(_elDataAccess);
                index = index + 1;
            }
            #endregion
            #endregion
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #endregion

        #region InventoryCount Action
        /// <summary>
        /// Chooses between insert and update from InventoryCountID. Below 1, for example 0 for a
        /// line not yet counted, a new row is inserted. An ID of 1 or more updates that row.
        /// Returns the chosen method's result.
        /// </summary>
        public static string _SaveInventoryCount(TableSystemConstants _systemConstants,InventoryCount _elData)
        {
            string _Returns = null;
            if (_elData.InventoryCountID < 1)
            {
                _Returns = _InsertNewInventoryCount(_systemConstants, _elData);
            }
            else
            {
                _Returns = _UpdateInventoryCount(_systemConstants, _elData);
            }
            return _Returns;
        }
        #region Insert New Data
        /// <summary>
        /// Inserts one counted quantity. The template is filled with StringBuilder.Replace directly
        /// on the builder, and every value is wrapped in quotes. No token begins with another, so
        /// the replacement order is free.
        /// </summary>
        public static string _InsertNewInventoryCount(TableSystemConstants _systemConstants, InventoryCount _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewInventoryCount");
            #endregion
            #region Database Command
            StringBuilder stgSqlString = new StringBuilder();
            stgSqlString.Append(" Insert Into ");
            stgSqlString.Append("LanleroInventory.Inv").Append(".[InventoryCount] ");
            stgSqlString.Append("([MaterialDataID],[CountSheetDetailID],[InventoryCountBatchID],[LocationID],[AreaID],[CountUnitTypeID],[CodeMaterialUnitID],[Quantity])");
            stgSqlString.Append(" Values ");
            

            stgSqlString.Append("('@MaterialDataID','@CountSheetDetailID','@InventoryCountBatchID','@LocationID','@AreaID','@CountUnitTypeID','@CodeMaterialUnitID','@Quantity')");
            stgSqlString.Replace("@CountSheetDetailID", _elData.CountSheetDetailID.ToString());
            stgSqlString.Replace("@MaterialDataID", _elData.MaterialDataID.ToString());
            stgSqlString.Replace("@InventoryCountBatchID", _elData.InventoryCountBatchID.ToString());
            stgSqlString.Replace("@LocationID", _elData.LocationID.ToString());
            stgSqlString.Replace("@AreaID", _elData.AreaID.ToString());
            
            stgSqlString.Replace("@CountUnitTypeID", _elData.CountUnitTypeID.ToString());
            stgSqlString.Replace("@CodeMaterialUnitID", _elData.CodeMaterialUnitID.ToString());
            stgSqlString.Replace("@Quantity", _elData.Quantity.ToString());
            #endregion
            _elDataAccess._SqlCommandString = stgSqlString.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Update Data
        /// <summary>
        /// Overwrites every column of the count row with InventoryCountID. Each value is appended
        /// through its ToString inside quotes.
        /// </summary>
        public static string _UpdateInventoryCount(TableSystemConstants _systemConstants, InventoryCount _elData)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryCount");
            #endregion
            #region Database Command
            StringBuilder stgSqlString = new StringBuilder();
            stgSqlString.Append(" Update ");
            stgSqlString.Append("LanleroInventory.Inv").Append(".[InventoryCount] ");
            stgSqlString.Append(" Set [MaterialDataID]='").Append(_elData.MaterialDataID).Append("'");
            stgSqlString.Append(" , [CountSheetDetailID]='").Append(_elData.CountSheetDetailID).Append("'");

            stgSqlString.Append(" , [InventoryCountBatchID]='").Append(_elData.InventoryCountBatchID).Append("'");
            stgSqlString.Append(" , [LocationID]='").Append(_elData.LocationID).Append("'");
            stgSqlString.Append(" , [AreaID]='").Append(_elData.AreaID).Append("'");
            stgSqlString.Append(" , [CountUnitTypeID]='").Append(_elData.CountUnitTypeID).Append("'");
            stgSqlString.Append(" , [CodeMaterialUnitID]='").Append(_elData.CodeMaterialUnitID).Append("'");
            stgSqlString.Append(" , [Quantity]='").Append(_elData.Quantity).Append("'");
            stgSqlString.Append(" Where [InventoryCountID]='").Append(_elData.InventoryCountID).Append("';");
            #endregion
            _elDataAccess._SqlCommandString = stgSqlString.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #endregion;

        #region Purchase
        #region PurchaseOrder Action
        #region PurchaseOrder
        /// <summary>
        /// Inserts a purchase order header and hands back its new ID through PurchaseOrderID.
        /// UserID, OriginalPOID and LastPOID go through _ToSqlValue, so null or the text NULL
        /// stores a SQL NULL. VendorID is an unquoted number. Note and ConfirmationNo must be
        /// non-null because Replace is called on them directly.
        /// </summary>
        public static string _InsertNewPurchaseOrder(TableSystemConstants _systemConstants, out int PurchaseOrderID, string PurchaseOrderNumber, string UserID, int VendorID, string OriginalPOID, string LastPOID, string Note, string ConfirmationNo)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewPurchaseOrder");
            #endregion
            #region Database Command
            // Set before any work so the out parameter has a value on every path, including a
            // failed conversion below.
            PurchaseOrderID = 0;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrder] (");
            sbSql.Append("[PurchaseOrderNumber],[VendorID],[UserID],[OriginalPOID],[LastPOID],[Note],[ConfirmationNo]");
            sbSql.Append(") Values (");
            sbSql.Append("N'").Append(PurchaseOrderNumber?.Replace("'", "''")).Append("',");
            sbSql.Append(VendorID.ToString()).Append(",");
            sbSql.Append(_ToSqlValue(UserID)).Append(",");
            sbSql.Append(_ToSqlValue(OriginalPOID)).Append(",");
            sbSql.Append(_ToSqlValue(LastPOID)).Append(",");
            // Here a single quote is swapped for the ‘ character instead of being doubled, so the
            // stored text holds ‘ where the caller had '. _UpdatePurchaseOrder doubles quotes
            // instead and keeps them.
            sbSql.Append("N'").Append(Note.Replace("'", "‘")).Append("',");
            sbSql.Append("N'").Append(ConfirmationNo.Replace("'", "‘")).Append("'");

            sbSql.AppendLine(");");
            // Select @@IDENTITY returns the last identity value produced on the connection, which
            // here is the new header's ID.
            sbSql.AppendLine("Select @@IDENTITY;");
                        
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            try
            {
                // The new ID is read from _elDataAccess._UserPassword after the data-layer call.
                // If the value is missing or not a number, the empty catch leaves PurchaseOrderID
                // at 0.
                PurchaseOrderID = Convert.ToInt32(_elDataAccess._UserPassword);
            }
            catch
            { 
            
            }

            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Turns a string into a SQL literal for the header insert. Null, or any text that trims to
        /// NULL in any letter case, becomes the unquoted keyword NULL. Anything else is quoted with
        /// its single quotes doubled. So " null " gives NULL, 42 gives '42', and a'b gives 'a''b'.
        /// The result has no N prefix.
        /// </summary>
        private static string _ToSqlValue(string value)
        {
            if (value == null || string.Equals(value.Trim(), "NULL", StringComparison.OrdinalIgnoreCase))
            {
                return "NULL";
            }
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Rewrites the number, note, confirmation number and vendor of one order. Text values are
        /// quote-doubled inside N'...' literals. A null text argument formats as empty, so that
        /// column is set to an empty string.
        /// </summary>
        public static string _UpdatePurchaseOrder(TableSystemConstants _systemConstants, int PurchaseOrderID,int VendorID, string PurchaseOrderNumber, string Note,string ConfirmationNo)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdatePurchaseOrder");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Update ");
            sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrder] Set ");
            sbSql.AppendFormat(" [PurchaseOrderNumber]=N'{0}',[Note]=N'{1}',[ConfirmationNo]=N'{2}',[VendorID]='{3}' ", PurchaseOrderNumber?.Replace("'", "''"), Note?.Replace("'", "''"), ConfirmationNo?.Replace("'", "''"), VendorID);
            sbSql.AppendFormat(" Where [PurchaseOrderID]='{0}'", PurchaseOrderID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Deletes the order header and then all its detail lines in one two-statement batch. Both
        /// statements match on PurchaseOrderID.
        /// </summary>
        public static string _DelPurchaseOrder(TableSystemConstants _systemConstants, int PurchaseOrderID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_DelPurchaseOrder");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Delete from ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".PurchaseOrder ");
            sbSql.AppendFormat("Where  PurchaseOrderID='{0}' ;", PurchaseOrderID);
            sbSql.AppendLine("Delete from ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".PurchaseOrderDetail ");
            sbSql.AppendFormat("Where  PurchaseOrderID='{0}' ", PurchaseOrderID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Marks one order as posted by setting FlagPosted to 1 and PostedTime to GETDATE(), which
        /// is the database server's clock rather than the caller's. The statement has no condition
        /// on FlagPosted, so posting again moves PostedTime forward. The data-layer label is the
        /// one the delete uses.
        /// </summary>
        public static string _PostPurchaseOrder(TableSystemConstants _systemConstants, int PurchaseOrderID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_DelPurchaseOrder");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Update ");
            sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrder] Set ");
            sbSql.Append(" [FlagPosted]='1',[PostedTime]=GetDate() ");
            sbSql.AppendFormat(" Where [PurchaseOrderID]='{0}'", PurchaseOrderID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Returns purchase orders, newest ID first, each with the creating user's name, the vendor
        /// name, and the order numbers referenced by OriginalPOID and LastPOID. PurchaseOrder is
        /// joined to itself twice, as oo and lo, for those numbers. All joins are left joins, so a
        /// missing reference gives null columns instead of dropping the order. The user table is
        /// read from a separate database under its dbo schema.
        /// </summary>
        public static DataTable _GetPurchaseOrder(TableSystemConstants _systemConstants, string Cond)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetPurchaseOrder");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("select po.*,u.FirstName,u.LastName,s.supplierEnglishName Vendor,oo.PurchaseOrderNumber OriginalPO,lo.PurchaseOrderNumber LastPO from ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".PurchaseOrder po ");
            sbSql.AppendLine("left join ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".PurchaseOrder oo on po.OriginalPOID=oo.PurchaseOrderID  ");
            sbSql.AppendLine("left join ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".PurchaseOrder lo on po.LastPOID=lo.PurchaseOrderID  ");
            sbSql.AppendLine("left join ");
            sbSql.Append("LanleroConsole.dbo").AppendLine(".[User]  u on po.UserID=u.UserID  ");
            sbSql.AppendLine("left join ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".[SupplierData]  s on po.VendorID=s.SupplierDataID  ");
            // Cond is placed as-is after Where, so it must be a complete SQL predicate that uses
            // the aliases po, oo, lo, u and s. Null or empty returns every order.
            if (!string.IsNullOrEmpty(Cond))
            {
                sbSql.Append("Where ").Append(Cond).AppendLine();
            }
            sbSql.AppendLine("Order by  PurchaseOrderID Desc");
            _elDataAccess._SqlCommandString = sbSql.ToString();
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Returns one vendor's purchase orders, newest first, with user and vendor names. It lacks
        /// the original and last order numbers that _GetPurchaseOrder adds.
        /// </summary>
        public static DataTable _GetPurchaseOrderByVendorID(TableSystemConstants _systemConstants,int VendorID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetPurchaseOrder");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("select po.*,u.FirstName,u.LastName,s.supplierEnglishName Vendor from ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".PurchaseOrder po ");
            sbSql.AppendLine("left join ");
            sbSql.Append("LanleroConsole.dbo").AppendLine(".[User]  u on po.UserID=u.UserID  ");
            sbSql.AppendLine("left join ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".[SupplierData]  s on po.VendorID=s.SupplierDataID  ");
            sbSql.AppendFormat("Where po.VendorID='{0}'",VendorID).AppendLine();
            sbSql.AppendLine("Order by  PurchaseOrderID Desc");
            _elDataAccess._SqlCommandString = sbSql.ToString();
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }
        #endregion

        #region PurchaseOrderDetail
        #region Insert New Data
        /// <summary>
        /// Inserts one purchase order line. Numbers replace unquoted tokens. VendorMaterialCode and
        /// Note go into N'...' literals, and ExpectedDeliveryDate goes into a quoted literal. The
        /// date is written only to the minute with the invariant pattern, so seconds are dropped.
        /// VendorMaterialCode and Note must be non-null because ToString and Replace are called on
        /// them.
        /// </summary>
        public static string _InsertNewPurchaseOrderDetail(TableSystemConstants _systemConstants,int PurchaseOrderID,int MaterialID,int VendorID,int UnitID,string VendorMaterialCode,decimal VendorListPrice,decimal ActualPurchasePrice,double QtyOrdered,DateTime ExpectedDeliveryDate,string Note)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewPurchaseOrderDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrderDetail] (");
            sbSql.Append("[PurchaseOrderID],[MaterialID],[VendorID],[UnitID],[VendorMaterialCode],[VendorListPrice],[ActualPurchasePrice],[QtyOrdered],[ExpectedDeliveryDate],[Note]");
            sbSql.Append(") Values (");
            sbSql.Append("@PurchaseOrderID,@MaterialID,@VendorID,@UnitID,N'@VendorMaterialCode',@VendorListPrice,@ActualPurchasePrice,@QtyOrdered,'@ExpectedDeliveryDate',N'@Note'");

            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@PurchaseOrderID", PurchaseOrderID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialID", MaterialID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@VendorID", VendorID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@UnitID", UnitID.ToString());
            // The vendor code has its quotes doubled, while Note, further down, has them swapped
            // for ‘. The two columns therefore store a typed quote differently.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@VendorMaterialCode", VendorMaterialCode.ToString().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@VendorListPrice", VendorListPrice.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@ActualPurchasePrice", ActualPurchasePrice.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@QtyOrdered", QtyOrdered.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@ExpectedDeliveryDate", ExpectedDeliveryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));            
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Note", Note.ToString().Replace("'", "‘"));
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Update Data
        /// <summary>
        /// Changes the quantity, expected delivery date and note of one line. Formatting with
        /// InvariantCulture writes QtyOrdered with a dot as the decimal separator, so 2.5 stays 2.5
        /// under any thread culture. The date keeps its seconds here, unlike in the insert.
        /// </summary>
        public static string _UpdatePurchaseOrderDetail(TableSystemConstants _systemConstants, int PurchaseOrderDetailID,double QtyOrdered, DateTime ExpectedDeliveryDate, string Note)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdatePurchaseOrderDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Update ");
            sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrderDetail] Set ");
            sbSql.AppendFormat(CultureInfo.InvariantCulture, " [QtyOrdered]='{0}',[ExpectedDeliveryDate]='{1:yyyy-MM-dd HH:mm:ss}',[Note]=N'{2}'", QtyOrdered, ExpectedDeliveryDate, Note?.Replace("'", "''"));
            sbSql.AppendFormat(" Where [PurchaseOrderDetailID]='{0}'", PurchaseOrderDetailID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Same as the overload above, but it also sets ActualPurchasePrice. The overloads are told
        /// apart by the extra double placed before QtyOrdered.
        /// </summary>
        public static string _UpdatePurchaseOrderDetail(TableSystemConstants _systemConstants, int PurchaseOrderDetailID,double ActualPurchasePrice,double QtyOrdered, DateTime ExpectedDeliveryDate, string Note)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdatePurchaseOrderDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Update ");
            sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrderDetail] Set ");
            sbSql.AppendFormat(CultureInfo.InvariantCulture, " [ActualPurchasePrice]='{0}',[QtyOrdered]='{1}',[ExpectedDeliveryDate]='{2:yyyy-MM-dd HH:mm:ss}',[Note]=N'{3}'", ActualPurchasePrice, QtyOrdered, ExpectedDeliveryDate, Note?.Replace("'", "''"));
            sbSql.AppendFormat(" Where [PurchaseOrderDetailID]='{0}'", PurchaseOrderDetailID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Records a receipt against one order line and carries any remainder to another order, all
        /// in one batch. It always sets the line's QtyReceived and QtyBackup. When QtyReceived is
        /// above 0, it logs a ReceivedMaterialTransaction row. When QtyBackup is above 0, it copies
        /// the line onto NewPurchaseOrderID with QtyOrdered set to QtyBackup. For 6 received and
        /// QtyBackup 4, the batch updates the line, logs 6 received and adds a line of 4 to the new
        /// order. Zero or negative amounts skip the matching insert.
        /// </summary>
        public static string _UpdatePurchaseOrderDetailReceivedQty(TableSystemConstants _systemConstants,int NewPurchaseOrderID,int PurchaseOrderDetailID, double QtyBackup, double QtyReceived,int ReceivedUserID, DateTime ReceivedDate)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdatePurchaseOrderDetailReceivedQty");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Update ");
            sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrderDetail] Set ");
            sbSql.AppendFormat(" [QtyReceived]='{0}',[QtyBackup]='{1}' ", QtyReceived, QtyBackup);
            sbSql.AppendFormat(" Where [PurchaseOrderDetailID]='{0}';", PurchaseOrderDetailID);
            if (QtyReceived > 0)
            {
                sbSql.Append("INSERT INTO ");
                sbSql.Append("LanleroInventory.Inv").Append(".[ReceivedMaterialTransaction] (");
                sbSql.Append("[PurchaseOrderDetailID],[QtyReceived],[ReceivedDate],[ReceivedUserID]");
                sbSql.Append(") Values (");
                sbSql.Append("'@PurchaseOrderDetailID','@QtyReceived','@ReceivedDate','@ReceivedUserID'");

                sbSql.AppendLine(");");
                // StringBuilder.Replace works over the whole builder. Only the receipt insert
                // holds these tokens, so the Update text before it is left unchanged.
                sbSql.Replace("@PurchaseOrderDetailID", PurchaseOrderDetailID.ToString());
                sbSql.Replace("@QtyReceived", QtyReceived.ToString());
                sbSql.Replace("@ReceivedDate", ReceivedDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                sbSql.Replace("@ReceivedUserID", ReceivedUserID.ToString());
            }

            if (QtyBackup > 0)
            {
                sbSql.Append("INSERT INTO ");
                sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrderDetail] ");
                sbSql.AppendLine("([PurchaseOrderID],[MaterialID],[VendorID],[UnitID],[VendorMaterialCode],[VendorListPrice],[ActualPurchasePrice],[QtyOrdered],[ExpectedDeliveryDate],[Note])");
                // The copy reads the source line's other columns from the table by
                // PurchaseOrderDetailID. Vendor, unit, prices, date and note carry over unchanged;
                // only PurchaseOrderID and QtyOrdered take new values.
                sbSql.AppendFormat("Select {0},[MaterialID],[VendorID],[UnitID],[VendorMaterialCode],[VendorListPrice],[ActualPurchasePrice],{1},[ExpectedDeliveryDate],[Note] from ",NewPurchaseOrderID, QtyBackup);
                sbSql.Append("LanleroInventory.Inv").Append(".[PurchaseOrderDetail] ");
                sbSql.AppendFormat(" Where [PurchaseOrderDetailID]='{0}';", PurchaseOrderDetailID);
            }
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Logs a vendor price change with the fixed Type value 1. EffectiveDate is the local
        /// current date, written as an eight-digit year-month-day literal with no time. The
        /// invariant culture keeps a dot as the decimal separator in OldPrice and NewPrice. Numbers
        /// are unquoted, and the vendor code is quote-doubled inside an N'...' literal.
        /// </summary>
        public static string _AddPriceToHistory(TableSystemConstants _systemConstants, int ModifyUserID, int VendorID, int MaterialID, string VendorMaterialCode, double OldPrice, double NewPrice)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_AddPriceToHistory");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Insert into ");
            sbSql.Append("LanleroInventory.Inv").Append(".VendorPriceHistory  ");
            sbSql.AppendLine("(VendorID,MaterialID,VendorMaterialCode,OldPrice,NewPrice,[Type],[ModifyUserID] ,[EffectiveDate]) ");
            sbSql.AppendFormat(CultureInfo.InvariantCulture, "values({0},{1},N'{2}',{3},{4},{5},{6},'{7:yyyyMMdd}')", VendorID, MaterialID, VendorMaterialCode?.Replace("'", "''"), OldPrice, NewPrice, 1,ModifyUserID,DateTime.Now.Date);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Delete Data
        /// <summary>
        /// Deletes one purchase order line by PurchaseOrderDetailID. Receipt rows for it are not
        /// touched by this statement.
        /// </summary>
        public static string _DelPurchaseOrderDetail(TableSystemConstants _systemConstants, int PurchaseOrderDetailID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_DelPurchaseOrderDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Delete from ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".PurchaseOrderDetail ");
            sbSql.AppendFormat("Where  PurchaseOrderDetailID='{0}' ", PurchaseOrderDetailID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion

        /// <summary>
        /// Returns one order's lines with material, vendor and unit names. cu.MaterialUnitType is
        /// exposed under the name CountUnitTypeID. The order filter is applied in the inner derived
        /// table. The joins are inner joins, so a line whose material, vendor or unit row is
        /// missing is left out of the result.
        /// </summary>
        public static DataTable _GetPurchaseOrderDetail(TableSystemConstants _systemConstants, int PurchaseOrderID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetPurchaseOrderDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("select pd.*");
            sbSql.AppendLine(",md.englishName Material ,sd.supplierEnglishName Vendor,cu.englishName Unit,cu.MaterialUnitType CountUnitTypeID");
            sbSql.AppendLine("from (");
            sbSql.Append("select * from ");
            sbSql.Append("LanleroInventory.Inv").AppendFormat(".PurchaseOrderDetail where PurchaseOrderID='{0}') pd",PurchaseOrderID).AppendLine();
            sbSql.AppendLine("inner join ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".MaterialData md on pd.MaterialID=md.materialDataID ");
            sbSql.AppendLine("inner join ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".SupplierData sd on pd.VendorID=sd.supplierDataID ");
            sbSql.AppendLine("inner join ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".CodeMaterialUnit cu  on pd.UnitID=cu.codeMaterialUnitID ");
            _elDataAccess._SqlCommandString = sbSql.ToString();
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }
        #endregion
        #endregion
        #endregion

        #region VendorMaterialPrice
        #region Insert New Data
        public static string _InsertNewInventoryPurchaseDetail(TableSystemConstants _systemConstants, int MaterialID,int UnitID, int VendorID,int Rating,int Priority, decimal Price, string VendorMaterialCode, string Note)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertNewInventoryPurchaseDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[VendorMaterial] (");
            sbSql.Append("[VendorID],[MaterialID],[VendorMaterialCode],[Price],[UnitID], [Rating],[Priority],[Note]");
            sbSql.Append(") Values (");
            sbSql.Append("@VendorID,@MaterialID,N'@VendorMaterialCode',@Price,@UnitID,@Rating,@Priority,N'@Note'");

            sbSql.AppendLine(");");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@VendorID", VendorID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialID", MaterialID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@VendorMaterialCode", VendorMaterialCode.ToString().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Price", Price.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@UnitID", UnitID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Rating", Rating.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Priority", Priority.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Note", Note.ToString().Replace("'", "‘"));
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #region Update Data
        /// <summary>
        /// Overwrites every column of the VendorMaterial row with VendorMaterialID. Numbers are
        /// written inside quotes. Text is quote-doubled inside N'...' literals, and null text
        /// becomes an empty string.
        /// </summary>
        public static string _UpdateInventoryPurchaseDetail(TableSystemConstants _systemConstants, int VendorMaterialID,int MaterialID, int UnitID, int VendorID, int Rating, int Priority, decimal Price, string VendorMaterialCode, string Note)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_UpdateInventoryPurchaseDetail");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Update ");
            sbSql.Append("LanleroInventory.Inv").Append(".[VendorMaterial] Set ");
            sbSql.AppendFormat(" [VendorID]='{0}',[MaterialID]='{1}',[UnitID]='{2}',[Rating]='{3}',[Priority]='{4}',[Price]='{5}',[VendorMaterialCode]=N'{6}',[Note]=N'{7}' ", VendorID, MaterialID,UnitID, Rating,Priority,Price,VendorMaterialCode?.Replace("'", "''"), Note?.Replace("'", "''"));
            sbSql.AppendFormat(" Where [VendorMaterialID]='{0}'", VendorMaterialID);
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion

        /// <summary>
        /// Returns every vendor material price with vendor, material and unit names and the
        /// material's category as CategoryID. Rows need an existing vendor and material because of
        /// the inner joins. The unit join is a left join, so a missing unit leaves its columns
        /// null.
        /// </summary>
        public static DataTable _GetVendorMaterialPrice(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetVendorMaterialPrice");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("select vm.*,sd.supplierEnglishName Vendor,md.englishName Material,cu.englishName Unit,cu.MaterialUnitType,md.codeMaterialCategoryID CategoryID from ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".VendorMaterial vm");
            sbSql.Append("inner join  ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".SupplierData sd on vm.VendorID=sd.supplierDataID ");
            sbSql.Append("inner join  ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".MaterialData md on vm.MaterialID=md.materialDataID ");
            sbSql.Append("left join  ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".CodeMaterialUnit cu on vm.UnitID=cu.codeMaterialUnitID ");
            _elDataAccess._SqlCommandString = sbSql.ToString();
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();
        }

        /// <summary>
        /// Deletes one VendorMaterial row by VendorMaterialID. The data-layer label is the same one
        /// the price query uses.
        /// </summary>
        public static string _DelVendorMaterialPrice(TableSystemConstants _systemConstants,int VendorMaterialID)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetVendorMaterialPrice");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("Delete from ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".VendorMaterial ");
            sbSql.AppendFormat("Where  VendorMaterialID='{0}' ", VendorMaterialID);

            _elDataAccess._SqlCommandString = sbSql.ToString();
            #endregion
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;

        }
        #endregion


        #region InventoryTransaction
        /// <summary>
        /// Returns pending vendor price changes with vendor and material names, the full names of
        /// the creating and approving users, and the Priority and Rating of the matching
        /// VendorMaterial row. The VendorMaterial join matches on material, vendor and vendor code.
        /// Each matching row yields its own output row, and no match gives null Priority and
        /// Rating.
        /// </summary>
        public static DataTable _GetVerifyPrice(TableSystemConstants _systemConstants, string Cond)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_GetVerifyPrice");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            // CreatedUser and ApprovalUser join first and last name with a space. Under default
            // null handling, a missing user or a null name makes the whole value null, for example
            // when ApprovalUserID has no matching user.
            sbSql.AppendLine("SELECT vp.*,sd.supplierEnglishName Vendor,md.englishName Material,uc.FirstName+' '+uc.LastName CreatedUser ,ua.FirstName+' '+ua.LastName ApprovalUser,vm.Priority,vm.Rating");
            sbSql.AppendLine("FROM (");
            sbSql.Append("SELECT * FROM ");
            sbSql.Append("LanleroInventory.Inv").AppendLine(".[VendorPricePendingApproval] ");
            // Cond filters inside the derived table, so it refers to VendorPricePendingApproval
            // columns without an alias. An empty Cond returns every pending row. Cond must not be
            // null because its Length is read.
            if (Cond.Length > 0)
            {
                sbSql.AppendFormat(" Where {0} ", Cond);
            }
            sbSql.Append("  ) vp ");
            sbSql.Append("left join ");
            sbSql.AppendLine("LanleroInventory.Inv").AppendLine(".[SupplierData] sd on vp.VendorID=sd.supplierDataID ");
            sbSql.Append("left join ");
            sbSql.AppendLine("LanleroInventory.Inv").AppendLine(".[MaterialData]  md on vp.MaterialID=md.materialDataID ");
            sbSql.Append(" left join ");
            sbSql.AppendLine("LanleroConsole.dbo").AppendLine(".[User] uc on vp.CreatedUserID=uc.UserID ");
            sbSql.Append("left join ");
            sbSql.AppendLine("LanleroConsole.dbo").AppendLine(".[User] ua on vp.ApprovalUserID=ua.UserID ");
            sbSql.Append("left join ");
            sbSql.AppendLine("LanleroInventory.Inv").AppendLine(".[VendorMaterial] vm on vp.MaterialID=vm.MaterialID and vp.VendorID=vm.VendorID and vp.VendorMaterialCode=vm.VendorMaterialCode");
            _elDataAccess._SqlCommandString = sbSql.ToString();
            #endregion
            DataSet _elDataSet = DataAccess._RetrieveDataFromTable(_elDataAccess);
            if (_elDataSet != null && _elDataSet.Tables.Count > 0)
            {
                return _elDataSet.Tables[0];
            }

            return new DataTable();

        }
        
        public static bool _CheckUserPermission(TableSystemConstants _systemConstants, int UserID, string AppName, string PermissionName, int PermissionType)
        {
            return true;
        }
        #region VendorPricePendingApproval
        public static string _InsertVendorPricePendingApproval(TableSystemConstants _systemConstants, int VendorID, int MaterialID, string VendorMaterialCode, decimal OldPrice, decimal NewPrice, DateTime EffectiveDate, int CreatedUserID, string Note)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_InsertVendorPricePendingApproval");
            #endregion
            #region Database Command
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT INTO ");
            sbSql.Append("LanleroInventory.Inv").Append(".[VendorPricePendingApproval] (");
            sbSql.Append("[VendorID],[MaterialID],[VendorMaterialCode],[OldPrice], [NewPrice],[EffectiveDate],[CreatedUserID],[Note]");
            sbSql.Append(") Values (");
            sbSql.Append("@VendorID,@MaterialID,N'@VendorMaterialCode',@OldPrice,@NewPrice,'@EffectiveDate',@CreatedUserID,N'@Note'");

            sbSql.AppendLine(");");
            sbSql.AppendLine("Select @@IDENTITY;");
            #endregion
            _elDataAccess._SqlCommandString = sbSql.ToString();
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@VendorID", VendorID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@MaterialID",MaterialID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@VendorMaterialCode", VendorMaterialCode.ToString().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@OldPrice", OldPrice.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@NewPrice", NewPrice.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@EffectiveDate", EffectiveDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@CreatedUserID", CreatedUserID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@Note", Note.ToString().Replace("'", "‘"));

            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._UserPassword;
        }

        /// <summary>
        /// Runs the stored procedure spApprovalVendorPrice in the inventory schema, passing the
        /// pending ID, Status and ApprovalUserID as unquoted numbers. As the first statement of the
        /// batch, the procedure name runs without EXEC. Returns _ErrorMessage.
        /// </summary>
        public static string _VendorPriceApproval(TableSystemConstants _systemConstants, int VendorPricePendingApprovalID, int ApprovalUserID, int Status)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_VendorPriceApproval");
            #endregion
            #region Database Command
            // Arguments go by position in the order pending ID, Status, then ApprovalUserID. This
            // differs from the method's parameter order, where ApprovalUserID comes before Status,
            // so a change to either side must keep these positions aligned with the procedure.
            _elDataAccess._SqlCommandString = string.Format("{0}.[spApprovalVendorPrice] {1},{2},{3}", "LanleroInventory.Inv", VendorPricePendingApprovalID, Status, ApprovalUserID);
            #endregion
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Runs spApplyVendorPrice in the inventory schema with no arguments. Which pending changes
        /// it applies is decided inside the procedure, and only _ErrorMessage comes back.
        /// </summary>
        public static string _VendorPriceApply(TableSystemConstants _systemConstants)
        {
            #region Data Access Object
            Utility.Entity.DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_VendorPriceApply");
            #endregion
            #region Database Command
            _elDataAccess._SqlCommandString = string.Format("{0}.[spApplyVendorPrice]", "LanleroInventory.Inv");
            #endregion
            DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        #endregion
        #endregion
    }
}
