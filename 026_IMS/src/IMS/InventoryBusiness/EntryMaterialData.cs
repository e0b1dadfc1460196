/*
 * Turns data-layer results about material categories, material types, units, material records and
 * unit conversions into DataTables, and passes saves and deletes straight through to that layer.
 * Each retrieval calls a static method on TableCodeMaterialCategory, TableCodeMaterialType,
 * TableCodeMaterialUnit or TableMaterialData and gets back an object carrying _RetrieveDataSet and
 * _DataSetName. Some methods copy its rows into a newly defined table, collapsing doubled single
 * quotes in text back to one quote. Others hand back the DataSet's first table as it is. Save
 * methods insert in AddMode and update in any other mode, and no state is kept between calls.
 */
using IMS.InventoryEntity;
using IMS.InventoryData;

namespace IMS.InventoryBusiness
{
	public class EntryMaterialData
	{	
		public EntryMaterialData() {}

		/// <summary>
		/// (CodeMaterialCategory) 取得所有的類別名稱及說明
		/// </summary>
		public static System.Data.DataTable _RetrieveAllMaterialCategory(Utility.Entity.TableSystemConstants _systemConstants)
		{
			// The five string columns are added before any data is read, so callers get the same
			// schema even when nothing comes back. If _RetrieveDataSet is null or has no tables,
			// the loop is skipped and an empty five-column table is returned.
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			_dataTable.Columns.Add("CodeMaterialCategoryID", typeof(string));
			_dataTable.Columns.Add("EnglishName", typeof(string));
			_dataTable.Columns.Add("EnglishDescription", typeof(string));
			_dataTable.Columns.Add("UnicodeName", typeof(string));
			_dataTable.Columns.Add("UnicodeDescription", typeof(string));
			
			System.Data.DataRow _dataRow;
			var _elDataAccess = TableCodeMaterialCategory._RetrieveAllCodeMaterialCategory(_systemConstants);
			
			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				// Rows are read from the table named by _DataSetName, while the guard above only
				// checks that at least one table exists.
				foreach (System.Data.DataRow _setDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
				{
					_dataRow = _dataTable.NewRow();
					// The ID is copied as plain text. Each name and description has "''" replaced
					// by "'", so a stored "Chef''s" comes out as "Chef's".
					_dataRow["CodeMaterialCategoryID"] = (_setDataRow["CodeMaterialCategoryID"].ToString());
					_dataRow["EnglishName"] = (_setDataRow["EnglishName"].ToString().Replace("''", "'"));
					_dataRow["EnglishDescription"] = (_setDataRow["EnglishDescription"].ToString().Replace("''", "'"));
					_dataRow["UnicodeName"] = (_setDataRow["UnicodeName"].ToString().Replace("''", "'"));
					_dataRow["UnicodeDescription"] = (_setDataRow["UnicodeDescription"].ToString().Replace("''", "'"));
			
					_dataTable.Rows.Add(_dataRow);
				}
			}
			return _dataTable;
		}

        /// <summary>
        /// (MaterialData) 取得材料類別依照類別編號
        /// </summary>
        public static System.Data.DataTable _RetrieveAllMaterialByCategory(int CategoryID, Utility.Entity.TableSystemConstants _systemConstants)
		{
			// Unlike the category list, this method defines no columns of its own. When data
			// exists, the caller gets the query's first table with whatever columns it has.
			// Otherwise it gets an empty table with no columns.
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			var _elDataAccess = TableCodeMaterialCategory._RetrieveAllMaterialByCategory(CategoryID, _systemConstants);

			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				// The reference to the DataSet's own table is returned, so callers work on that
				// table object itself.
				_dataTable = _elDataAccess._RetrieveDataSet.Tables[0];
			}
			return _dataTable;
		}

        /// <summary>
        /// (MaterialData) 取得GroupID 在這之下的所有商品種類
        /// </summary>
        public static System.Data.DataTable _RetrieveAllMaterialByCategoryID(int CategoryID, Utility.Entity.TableSystemConstants _systemConstants)
        {
            System.Data.DataTable _dataTable = new System.Data.DataTable();
            // This has the same shape as the method above, but calls the data-layer variant keyed
            // by category ID.
            var _elDataAccess = TableCodeMaterialCategory._RetrieveAllMaterialByCategoryID(CategoryID, _systemConstants);

            if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
            {
                _dataTable = _elDataAccess._RetrieveDataSet.Tables[0];
            }
            return _dataTable;
        }

        //取得快速商品庫存檢查所有資料
        public static System.Data.DataTable _RetrieveAllQuickInv(Utility.Entity.TableSystemConstants _systemConstants)
        {
            System.Data.DataTable _dataTable = new System.Data.DataTable();
            
            // This takes no filter. Whatever rows the quick inventory query returns come back in
            // its first table.
            var _elDataAccess = TableCodeMaterialCategory._RetrieveAllQuickInv(_systemConstants);

            if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
            {
                _dataTable = _elDataAccess._RetrieveDataSet.Tables[0];
            }
            return _dataTable;
        }

        public static System.Data.DataTable _RetrieveAllMaterialByMaterialID(int MaterialID, Utility.Entity.TableSystemConstants _systemConstants)
		{
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			
			// Despite the method's name, this calls the unit-conversion retrieval. The rows
			// returned are the inventory unit conversions for the given MaterialID.
			var _elDataAccess = TableCodeMaterialCategory._RetrieveAllInventoryUnitConversionByMaterialID(MaterialID, _systemConstants);
			
			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				_dataTable = _elDataAccess._RetrieveDataSet.Tables[0];
			}
			return _dataTable;
		}

        /// <summary>
        /// (MaterialData) 取得材料類別依照類別編號 For Adjustment
        /// </summary>
        public static System.Data.DataTable _RetrieveAllMaterialForAdjustmentByCategory(int CategoryID, Utility.Entity.TableSystemConstants _systemConstants)
		{
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			
			// This uses the adjustment variant of the category query. The empty-table fallback is
			// the same as the other pass-through retrievals.
			var _elDataAccess = TableCodeMaterialCategory._RetrieveAllMaterialForAdjustmentByCategory(CategoryID, _systemConstants);
			
			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				_dataTable = _elDataAccess._RetrieveDataSet.Tables[0];
			}
			return _dataTable;
		}
		
		public static System.Data.DataTable _RetrieveAllMaterialCategoryForEdit(Utility.Entity.TableSystemConstants _systemConstants)
		{
			// This is the same schema as the plain category list, plus a bool IsActive column, so
			// edit screens can show and change the active flag.
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			_dataTable.Columns.Add("CodeMaterialCategoryID", typeof(string));
			_dataTable.Columns.Add("EnglishName", typeof(string));
			_dataTable.Columns.Add("EnglishDescription", typeof(string));
			_dataTable.Columns.Add("UnicodeName", typeof(string));
			_dataTable.Columns.Add("UnicodeDescription", typeof(string));
			_dataTable.Columns.Add("IsActive", typeof(bool));
			
			System.Data.DataRow _dataRow;
			var _elDataAccess = TableCodeMaterialCategory._RetrieveAllCodeMaterialCategoryForEdit(_systemConstants);
			
			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				foreach (System.Data.DataRow _setDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
				{
					_dataRow = _dataTable.NewRow();
					_dataRow["CodeMaterialCategoryID"] = (_setDataRow["CodeMaterialCategoryID"].ToString());
					_dataRow["EnglishName"] = (_setDataRow["EnglishName"].ToString().Replace("''", "'"));
					_dataRow["EnglishDescription"] = (_setDataRow["EnglishDescription"].ToString().Replace("''", "'"));
					_dataRow["UnicodeName"] = (_setDataRow["UnicodeName"].ToString().Replace("''", "'"));
					_dataRow["UnicodeDescription"] = (_setDataRow["UnicodeDescription"].ToString().Replace("''", "'"));
					// IsActive is true only when the stored value's text is "true", ignoring case.
					// A bit column holding True gives "True", which becomes "true", so the flag is
					// true. A value of "1", or a DBNull whose ToString is "", gives false.
					if (_setDataRow["IsActive"].ToString().ToLower() == "true")
					{
						_dataRow["IsActive"] = true;
					}
					else
					{
						_dataRow["IsActive"] = false;
					}
					_dataTable.Rows.Add(_dataRow);
				}
			}
			return _dataTable;
		}

		/// <summary>
		/// (CodeMaterialCategory) 儲存 材料類別基本資料
		/// </summary>
		public static string _SaveToCodeMaterialCategory(Utility.Entity.TableSystemConstants _systemConstants,
		                                                 Utility.Entity.ProgressModes.Modes _modes,
						                                 
						                                 string _codeMaterialCategoryID,
						                                 string _englishName,
						                                 string _englishDescription,
						                                 string _unicodeName,
						                                 string _unicodeDescription,
						                                 string _isActive)
		{
			// The mode alone picks between insert and update. The value returned is whatever
			// string the chosen data-layer call returns.
			string _elNewCodeMaterialCategoryID = null;
            //判斷是新增還是修改
			if (_modes == Utility.Entity.ProgressModes.Modes.AddMode)
			{
				// In AddMode the caller's _codeMaterialCategoryID is not passed on, so the data
				// layer decides the new record's identity.
				_elNewCodeMaterialCategoryID = TableCodeMaterialCategory._InsertNewCodeMaterialCategory(_systemConstants,
				                                                          _englishName,
				                                                          _englishDescription,
				                                                          _unicodeName,
						                                                  _unicodeDescription,
				                                                          _isActive);
			}
			else
			{
				// Every mode other than AddMode lands here, and the existing ID is passed so the
				// data layer can locate the row to update.
				_elNewCodeMaterialCategoryID = TableCodeMaterialCategory._UpdateCodeMaterialCategory(_systemConstants,
				                                                        _codeMaterialCategoryID,
				                                                          _englishName,
				                                                          _englishDescription,
				                                                          _unicodeName,
						                                                  _unicodeDescription,
				                                                          _isActive);
			}
			return _elNewCodeMaterialCategoryID;
		}

        /// <summary>
        /// (CodeMaterialCategory) 刪除材料類別
        /// </summary>
        public static string _DeleteMaterialCategory(Utility.Entity.TableSystemConstants _systemConstants, string _codeMaterialCategoryID)
		{
			string _elResult = null;
			// This forwards the ID unchanged. The meaning of the returned string is set by
			// TableCodeMaterialCategory._DeleteCodeMaterialCategory.
			_elResult = TableCodeMaterialCategory._DeleteCodeMaterialCategory(_systemConstants, _codeMaterialCategoryID);
			return _elResult;
		}
		
		/// <summary>
		/// (MaterialType) 取得所有的材料型態
		/// </summary>
		public static System.Data.DataTable _RetrieveAllMaterialType(Utility.Entity.TableSystemConstants _systemConstants)
		{
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			_dataTable.Columns.Add("CodeMaterialTypeID", typeof(string));
			_dataTable.Columns.Add("EnglishName", typeof(string));
			_dataTable.Columns.Add("EnglishDescription", typeof(string));
			_dataTable.Columns.Add("UnicodeName", typeof(string));
			_dataTable.Columns.Add("UnicodeDescription", typeof(string));
			// UseDecomposeFormula is held as bool so callers do not need to parse the mixed "0",
			// "1", "true" and "false" text the source may hold.
			_dataTable.Columns.Add("UseDecomposeFormula", typeof(bool));

			System.Data.DataRow _dataRow;

			var _elDataAccess = TableCodeMaterialType._RetrieveAllCodeMaterialType(_systemConstants);
			
			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				foreach (System.Data.DataRow _setDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
				{
					_dataRow = _dataTable.NewRow();
					_dataRow["CodeMaterialTypeID"] = (_setDataRow["CodeMaterialTypeID"].ToString());
					_dataRow["EnglishName"] = (_setDataRow["EnglishName"].ToString().Replace("''", "'"));
					_dataRow["EnglishDescription"] = (_setDataRow["EnglishDescription"].ToString().Replace("''", "'"));
					_dataRow["UnicodeName"] = (_setDataRow["UnicodeName"].ToString().Replace("''", "'"));
					_dataRow["UnicodeDescription"] = (_setDataRow["UnicodeDescription"].ToString().Replace("''", "'"));
					// Only "0" or a case-insensitive "false" gives false. Anything else, including
					// "1", "True" and the empty string from a DBNull, gives true. This is the
					// reverse default of IsActive and IsAssetValue, which fall to false.
					if ((_setDataRow["UseDecomposeFormula"].ToString() == "0") || (_setDataRow["UseDecomposeFormula"].ToString().ToLower() == "false"))
					{
                        _dataRow["UseDecomposeFormula"] = false;
					}
                    else
                    {
                        _dataRow["UseDecomposeFormula"] = true;
                    }

					_dataTable.Rows.Add(_dataRow);
				}
			}
			return _dataTable;
		}
		
		/// <summary>
		/// (MaterialUnit) 取得所有的材料單位
		/// </summary>
		public static System.Data.DataTable _RetrieveAllMaterialUnit(Utility.Entity.TableSystemConstants _systemConstants, int UnitType)
		{
			// The unit list is filtered by UnitType inside the data layer. This method only
			// reshapes the rows it gets back.
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			_dataTable.Columns.Add("CodeMaterialUnitID", typeof(string));
			_dataTable.Columns.Add("MaterialUnitTypeName", typeof(string));
			_dataTable.Columns.Add("EnglishName", typeof(string));
			_dataTable.Columns.Add("EnglishDescription", typeof(string));
			_dataTable.Columns.Add("UnicodeName", typeof(string));
			_dataTable.Columns.Add("UnicodeDescription", typeof(string));
			
			System.Data.DataRow _dataRow;
			var _elDataAccess = TableCodeMaterialUnit._RetrieveAllCodeMaterialUnit(_systemConstants, UnitType);
			
			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				foreach (System.Data.DataRow _setDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
				{
					_dataRow = _dataTable.NewRow();
					_dataRow["CodeMaterialUnitID"] = (_setDataRow["CodeMaterialUnitID"].ToString());
					// The unit type's display name gets the same quote collapsing as the other
					// text columns.
					_dataRow["MaterialUnitTypeName"] = (_setDataRow["MaterialUnitTypeName"].ToString().Replace("''", "'"));
					_dataRow["EnglishName"] = (_setDataRow["EnglishName"].ToString().Replace("''", "'"));
					_dataRow["EnglishDescription"] = (_setDataRow["EnglishDescription"].ToString().Replace("''", "'"));
					_dataRow["UnicodeName"] = (_setDataRow["UnicodeName"].ToString().Replace("''", "'"));
					_dataRow["UnicodeDescription"] = (_setDataRow["UnicodeDescription"].ToString().Replace("''", "'"));
			
					_dataTable.Rows.Add(_dataRow);
				}
			}
			return _dataTable;
		}
		
		/// <summary>
		/// (MaterialUnit) 取得所有材料單位以供編輯用
		/// </summary>
		public static System.Data.DataTable _RetrieveAllMaterialUnitForEdit(Utility.Entity.TableSystemConstants _systemConstants)
		{
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			_dataTable.Columns.Add("CodeMaterialUnitID", typeof(string));
			// MaterialUnitType is kept as int here, unlike the string ID, so edit screens get the
			// numeric type alongside its name.
			_dataTable.Columns.Add("MaterialUnitType", typeof(int));
			_dataTable.Columns.Add("MaterialUnitTypeName", typeof(string));
			_dataTable.Columns.Add("EnglishName", typeof(string));
			_dataTable.Columns.Add("EnglishDescription", typeof(string));
			_dataTable.Columns.Add("UnicodeName", typeof(string));
			_dataTable.Columns.Add("UnicodeDescription", typeof(string));
			_dataTable.Columns.Add("IsActive", typeof(bool));
			
			System.Data.DataRow _dataRow;
			var _elDataAccess = TableCodeMaterialUnit._RetrieveAllCodeMaterialUnitForEdit(_systemConstants);
			
			if ((_elDataAccess._RetrieveDataSet != null) && (_elDataAccess._RetrieveDataSet.Tables.Count > 0))
			{
				foreach (System.Data.DataRow _setDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
				{
					_dataRow = _dataTable.NewRow();
					// The ID and the unit type are assigned as raw objects, not strings. The
					// DataColumn converts them to its own type, so the stored type value must be
					// convertible to int or be DBNull.
					_dataRow["CodeMaterialUnitID"] = _setDataRow["CodeMaterialUnitID"];
					_dataRow["MaterialUnitType"] = _setDataRow["MaterialUnitType"];
					_dataRow["MaterialUnitTypeName"] = (_setDataRow["MaterialUnitTypeName"].ToString().Replace("''", "'"));
					_dataRow["EnglishName"] = (_setDataRow["EnglishName"].ToString().Replace("''", "'"));
					_dataRow["EnglishDescription"] = (_setDataRow["EnglishDescription"].ToString().Replace("''", "'"));
					_dataRow["UnicodeName"] = (_setDataRow["UnicodeName"].ToString().Replace("''", "'"));
					_dataRow["UnicodeDescription"] = (_setDataRow["UnicodeDescription"].ToString().Replace("''", "'"));
					// The same text test as the category edit list is used, so only a
					// case-insensitive "true" marks the unit active.
					if (_setDataRow["IsActive"].ToString().ToLower() == "true")
					{
						_dataRow["IsActive"] = true;
					}
					else
					{
						_dataRow["IsActive"] = false;
					}
					_dataTable.Rows.Add(_dataRow);
				}
			}
			return _dataTable;
		}

		/// <summary>
		/// (CodeMaterialUnit) 儲存到 CodeMaterialUnit 代號資料
		/// </summary>
		public static string _SaveToCodeMaterialUnit(Utility.Entity.TableSystemConstants _systemConstants,
		                                                 Utility.Entity.ProgressModes.Modes _modes,
						                                 string _codeMaterialUnitID,
						                                 string MaterialUnitType,
						                                 string _englishName,
						                                 string _englishDescription,
						                                 string _unicodeName,
						                                 string _unicodeDescription,
						                                 string _isActive)
		{
			string _elNewCodeMaterialUnitID = null;
			
			if (_modes == Utility.Entity.ProgressModes.Modes.AddMode)
			{
				// In AddMode the unit ID is left out and MaterialUnitType is sent as the caller's
				// string. The insert call's return value becomes the result.
				_elNewCodeMaterialUnitID = TableCodeMaterialUnit._InsertNewCodeMaterialUnit(_systemConstants, 
						                                                 MaterialUnitType,
				                                                          _englishName,
				                                                          _englishDescription,
				                                                          _unicodeName,
						                                                  _unicodeDescription,
				                                                          _isActive);
			}
			else
			{
				// The update receives the existing unit ID first, then the same fields as the
				// insert.
				_elNewCodeMaterialUnitID = TableCodeMaterialUnit._UpdateCodeMaterialUnit(_systemConstants,
				                                                        _codeMaterialUnitID,
				                                                        MaterialUnitType,
				                                                          _englishName,
				                                                          _englishDescription,
				                                                          _unicodeName,
						                                                  _unicodeDescription,
				                                                          _isActive);
			}
			return _elNewCodeMaterialUnitID;
		}

		/// <summary>
		/// (CodeMaterialUnit) 刪除單位
		/// </summary>
		public static string _DeleteMaterialUnit(Utility.Entity.TableSystemConstants _systemConstants, string _codeMaterialUnitID)
		{
			string _elResult = null;
			// This is a pass-through delete, and the returned string comes straight from
			// TableCodeMaterialUnit.
			_elResult = TableCodeMaterialUnit._DeleteCodeMaterialUnit(_systemConstants, _codeMaterialUnitID);
			return _elResult;
		}
		
		/// <summary>
		/// Both material retrievals share the same row mapping. They differ only in which
		/// TableMaterialData query supplies the rows.
		/// </summary>
		public static System.Data.DataTable _RetrieveMaterialDataByCategoryIDForEdit(Utility.Entity.TableSystemConstants _systemConstants, string _categoryID)
		{
			var _elDataAccess = TableMaterialData._RetrieveMaterialDataByCategoryIDForEdit(_systemConstants, _categoryID);
			return _MaterialFromDatabaseToTable(_elDataAccess);
		}
		
		public static System.Data.DataTable _RetrieveMaterialDataByCategoryID(Utility.Entity.TableSystemConstants _systemConstants, string _categoryID)
		{
			var _elDataAccess = TableMaterialData._RetrieveMaterialDataByCategoryID(_systemConstants, _categoryID);
			return _MaterialFromDatabaseToTable(_elDataAccess);
		}
		
		/// <summary>
		/// This converts the data layer's material rows into a fixed 21-column table. The table
		/// joins each material with its category, type and unit names.
		/// </summary>
		private static System.Data.DataTable _MaterialFromDatabaseToTable(Utility.Entity.DataAccess _elDataAccess)
		{
			System.Data.DataTable _dataTable = new System.Data.DataTable();
			_dataTable.Columns.Add("MaterialDataID", typeof(string));
			_dataTable.Columns.Add("MaterialEnglishName", typeof(string));
			_dataTable.Columns.Add("MaterialUnicodeName", typeof(string));
			_dataTable.Columns.Add("MaterialDescription", typeof(string));
			_dataTable.Columns.Add("CodeMaterialCategoryID", typeof(string));
			_dataTable.Columns.Add("CodeMaterialTypeID", typeof(string));
			_dataTable.Columns.Add("CodeMaterialUnitIDInStock", typeof(string));
			// IsAssetValue and IsActive are bool columns. Every other column, including the
			// numeric stock figures, is kept as string.
			_dataTable.Columns.Add("IsAssetValue", typeof(bool));
			_dataTable.Columns.Add("BaseStockInventory", typeof(string));
			_dataTable.Columns.Add("MaximumStockInventory", typeof(string));
			_dataTable.Columns.Add("CurrentLevelsInventory", typeof(string));
			_dataTable.Columns.Add("InventoryAssetValue", typeof(string));
			_dataTable.Columns.Add("UsageEvaluationPeriod", typeof(string));
			_dataTable.Columns.Add("DailyAmountOfUsage", typeof(string));
			_dataTable.Columns.Add("CategoryEnglishName", typeof(string));
			_dataTable.Columns.Add("CategoryUnicodeName", typeof(string));
			_dataTable.Columns.Add("TypeEnglishName", typeof(string));
			_dataTable.Columns.Add("TypeUnicodeName", typeof(string));
			_dataTable.Columns.Add("UnitEnglishName", typeof(string));
			_dataTable.Columns.Add("UnitUnicodeName", typeof(string));
			_dataTable.Columns.Add("IsActive", typeof(bool));

			System.Data.DataRow _dataRow;
			// The DataSet is read with no null or table-count check before it, so callers rely on
			// it holding a table named _DataSetName.
			foreach (System.Data.DataRow _setDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
			{
				_dataRow = _dataTable.NewRow();
				_dataRow["MaterialDataID"] = (_setDataRow["MaterialDataID"].ToString());
				_dataRow["CodeMaterialCategoryID"] = (_setDataRow["CodeMaterialCategoryID"].ToString());
				_dataRow["CodeMaterialTypeID"] = (_setDataRow["CodeMaterialTypeID"].ToString());
				_dataRow["CodeMaterialUnitIDInStock"] = (_setDataRow["CodeMaterialUnitIDInStock"].ToString());
				// IsAssetValue is true for "1" or a case-insensitive "true", and false for
				// everything else. For example "0", "False" and the empty string from a DBNull all
				// give false.
				if ((_setDataRow["IsAssetValue"].ToString() == "1") || (_setDataRow["IsAssetValue"].ToString().ToLower() == "true"))
				{
					_dataRow["IsAssetValue"] = true;
				}
				else
				{
					_dataRow["IsAssetValue"] = false;
				}
				// The stock levels, asset value, usage period and daily usage are copied as the
				// database value's text, without parsing or rounding. Their format depends on the
				// source column's ToString.
				_dataRow["BaseStockInventory"] = (_setDataRow["BaseStockInventory"].ToString());
				_dataRow["MaximumStockInventory"] = (_setDataRow["MaximumStockInventory"].ToString());
				_dataRow["CurrentLevelsInventory"] = (_setDataRow["CurrentLevelsInventory"].ToString());
				_dataRow["InventoryAssetValue"] = (_setDataRow["InventoryAssetValue"].ToString());
				_dataRow["UsageEvaluationPeriod"] = (_setDataRow["UsageEvaluationPeriod"].ToString());
				_dataRow["DailyAmountOfUsage"] = (_setDataRow["DailyAmountOfUsage"].ToString());
				// Name and description fields are trimmed before the quote collapsing, so "
				// Chef''s Salt " becomes "Chef's Salt". ID and numeric columns are not trimmed.
				_dataRow["MaterialEnglishName"] = (_setDataRow["MaterialEnglishName"].ToString().Trim().Replace("''", "'"));
				_dataRow["MaterialUnicodeName"] = (_setDataRow["MaterialUnicodeName"].ToString().Trim().Replace("''", "'"));
				_dataRow["MaterialDescription"] = (_setDataRow["MaterialDescription"].ToString().Trim().Replace("''", "'"));
				_dataRow["CategoryEnglishName"] = (_setDataRow["CategoryEnglishName"].ToString().Trim().Replace("''", "'"));
				_dataRow["CategoryUnicodeName"] = (_setDataRow["CategoryUnicodeName"].ToString().Trim().Replace("''", "'"));
				_dataRow["TypeEnglishName"] = (_setDataRow["TypeEnglishName"].ToString().Trim().Replace("''", "'"));
				_dataRow["TypeUnicodeName"] = (_setDataRow["TypeUnicodeName"].ToString().Trim().Replace("''", "'"));
				_dataRow["UnitEnglishName"] = (_setDataRow["UnitEnglishName"].ToString().Trim().Replace("''", "'"));
				_dataRow["UnitUnicodeName"] = (_setDataRow["UnitUnicodeName"].ToString().Trim().Replace("''", "'"));
				// IsActive uses the stricter test, so a stored "1" gives false here even though
				// the same text gives true for IsAssetValue above.
				if (_setDataRow["IsActive"].ToString().ToLower() == "true")
				{
					_dataRow["IsActive"] = true;
				}
				else
				{
					_dataRow["IsActive"] = false;
				}
				
				_dataTable.Rows.Add(_dataRow);
			}
			return _dataTable;
		}
		
		
		/// <summary>
		/// The whole MaterialData entity goes to the data layer, which inserts it in AddMode and
		/// updates it otherwise.
		/// </summary>
		public static string _SaveToCodeMaterialData(Utility.Entity.TableSystemConstants _systemConstants,
		                                                 Utility.Entity.ProgressModes.Modes _modes,
						                                 MaterialData _elMaterialData)
		{
			string _elResult = null;
			if (_modes == Utility.Entity.ProgressModes.Modes.AddMode)
			{
				_elResult = TableMaterialData._InsertNewMaterialData(_systemConstants, _elMaterialData);
			}
			else
			{
				_elResult = TableMaterialData._UpdateMaterialData(_systemConstants, _elMaterialData);
			}
			return _elResult;
		}

		public static string _DeleteMaterialData(Utility.Entity.TableSystemConstants _systemConstants, string _MaterialDataID)
		{
			string _elResult = null;
			// The material ID string is forwarded unchanged, and the data layer's string result is
			// returned.
			_elResult = TableMaterialData._DeleteMaterialData(_systemConstants, _MaterialDataID);
			return _elResult;
		}




		/// <summary>
		/// (InventoryUnitConversion) 儲存 材料轉換基本資料
		/// </summary>
		public static string _SaveToInventoryUnitConversion(Utility.Entity.TableSystemConstants _systemConstants,
		                                                 Utility.Entity.ProgressModes.Modes _modes,
						                                 InventoryUnitConversion _elMaterialData)
		{
			string _elResult = null;
			// Unit conversions are saved through TableMaterialData, not a conversion-specific
			// class. The same AddMode-or-update rule applies.
			if (_modes == Utility.Entity.ProgressModes.Modes.AddMode)
			{
				_elResult = TableMaterialData._InsertNewInventoryUnitConversion(_systemConstants, _elMaterialData);
			}
			else
			{
				_elResult = TableMaterialData._UpdateInventoryUnitConversion(_systemConstants, _elMaterialData);
			}
			return _elResult;
		}

		public static string _DeleteInventoryUnitConversion(Utility.Entity.TableSystemConstants _systemConstants, string InventoryUnitConversionID)
		{
			string _elResult = null;
			// The conversion ID is forwarded as given. The returned string is whatever
			// TableMaterialData._DeleteInventoryUnitConversion produces.
			_elResult = TableMaterialData._DeleteInventoryUnitConversion(_systemConstants, InventoryUnitConversionID);
			return _elResult;
		}
	}
}
