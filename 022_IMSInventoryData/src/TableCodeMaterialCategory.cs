/*
 * Static data-access helpers for material categories and related material records in the
 * IntelliInventory database. Each method asks AssignDataBaseInformation._AssignAccessDataBaseData
 * for a Utility.Entity.DataAccess object, puts SQL text on it, and hands that object to
 * Utility.Data.DataAccess to run. Queries are written with @-prefixed placeholders that are filled
 * by plain string replacement. @IMSInventory always becomes the IntelliInventory.Inv schema
 * prefix, and every string argument has its single quotes doubled before it is pasted in. Reads
 * return the DataAccess object with the result in _RetrieveDataSet; insert, update and delete
 * return its _ErrorMessage after the write.
 */
using System;
using System.Text;

using Utility.Data;
using Utility.Entity;

namespace IMS.InventoryData
{
    /// <summary>
    /// Holds no state; every member is static and builds a fresh DataAccess object per call, so
    /// calls do not depend on each other or on call order.
    /// </summary>
    public class TableCodeMaterialCategory
    {
        public TableCodeMaterialCategory()
        {
        }

        /// <summary>
        /// Returns every category with an ID above 0, active or not, sorted by englishName, and
        /// includes the isActive column; unlike _RetrieveAllCodeMaterialCategory it applies no
        /// isActive filter.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllCodeMaterialCategoryForEdit(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialCategory");

            // The ID filter keeps rows with ID 0 or below out of this list and out of the
            // active-only list alike.
            _elDataAccess._SqlCommandString = "SELECT               CodeMaterialCategory.codeMaterialCategoryID,                                     " +
                                              "                     CodeMaterialCategory.englishName,                                                " +
                                              "                     CodeMaterialCategory.englishDescription,                                         " +
                                              "                     CodeMaterialCategory.unicodeName,                                                " +
                                              "                     CodeMaterialCategory.unicodeDescription,                                         " +
                                              "                     CodeMaterialCategory.isActive                               " +
                                              "                     FROM                 @IMSInventory.CodeMaterialCategory  CodeMaterialCategory    " +
                                              "                     WHERE               (CodeMaterialCategory.codeMaterialCategoryID > 0)            " +
                                              "                     ORDER BY             CodeMaterialCategory.englishName                            ";

            // Turns @IMSInventory.CodeMaterialCategory into
            // IntelliInventory.Inv.CodeMaterialCategory, a three-part name that names the database
            // itself, so this query does not rely on the connection's default catalog; ToString on
            // a string literal returns the same text.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());

            // The query runs here, and the result set travels back to the caller on the same
            // object that carried the SQL.
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }
        /// <summary>
        /// Returns only categories with an ID above 0 whose isActive equals the text 'true', sorted
        /// by englishName, and leaves the isActive column out of the result.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllCodeMaterialCategory(TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialCategory");

            // isActive is compared with the literal 'true', so only rows stored with exactly that
            // value pass; the insert and update methods store whatever text the caller gives for
            // _isActive.
            _elDataAccess._SqlCommandString = "SELECT               CodeMaterialCategory.codeMaterialCategoryID,                                     " +
                                              "                     CodeMaterialCategory.englishName,                                                " +
                                              "                     CodeMaterialCategory.englishDescription,                                         " +
                                              "                     CodeMaterialCategory.unicodeName,                                                " +
                                              "                     CodeMaterialCategory.unicodeDescription                     " +
                                              "                     FROM                 @IMSInventory.CodeMaterialCategory  CodeMaterialCategory    " +
                                              "                     WHERE               (CodeMaterialCategory.codeMaterialCategoryID > 0)            " +
                                              "                     AND (CodeMaterialCategory.isActive = 'true')                     " +
                                              "                     ORDER BY             CodeMaterialCategory.englishName                            ";

            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());

            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }
       
        /// <summary>
        /// Runs the stored procedure spGetInventoryAdjustment with the category ID as its single
        /// argument, e.g. CategoryID 7 gives the command text spGetInventoryAdjustment 7.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllMaterialForAdjustmentByCategory(int CategoryID,TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_RetrieveAllMaterialForAdjustmentByCategory");

             
             // CategoryID is an int, so its text is only digits with an optional minus sign and is
             // appended without quotes.
             _elDataAccess._SqlCommandString= "spGetInventoryAdjustment " + CategoryID.ToString();

             // The procedure name carries no database prefix, so Initial Catalog=IntelliInventory
             // is appended to the connection string from _SetDataBaseConnectionString to point the
             // session at that database.
             _elDataAccess._ConnectionString = Utility.Data.DataAccess._SetDataBaseConnectionString(_elDataAccess) + ";Initial Catalog=IntelliInventory;";
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }

        /// <summary>
        /// Lists materials with ID, English name as materialName and category as CategoryID. A
        /// CategoryID above 0 filters to that category; 0 or a negative value adds no WHERE clause
        /// and returns every material.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllMaterialByCategory(int CategoryID, TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants,"Material");

          var  _SqlCommandString = new StringBuilder();
            // AppendLine ends each fragment with a newline, so adjacent fragments never run
            // together into one token.
            _SqlCommandString.AppendLine("select m.materialDataID,m.englishName  materialName,m.codeMaterialCategoryID CategoryID ");
            _SqlCommandString.AppendLine("from @IMSInventory.MaterialData m ");
            if (CategoryID > 0) {
                // For CategoryID 12 this line reads Where m.codeMaterialCategoryID='12' after the
                // replacement below; the ID is compared as a quoted literal.
                _SqlCommandString.AppendLine("Where m.codeMaterialCategoryID='@CategoryID'");
            }
            _SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
            // When the WHERE line was skipped, the text holds no @CategoryID and this replacement
            // changes nothing.
            _SqlCommandString.Replace("@CategoryID", CategoryID.ToString());

            _elDataAccess._SqlCommandString = _SqlCommandString.ToString();
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }


        /// <summary>
        /// Returns each material in one category joined to its unit conversions and the names of
        /// its case, inventory and recipe units. Left joins keep a material with no conversion row,
        /// with the conversion and unit columns null, and a material with several conversion rows
        /// appears once per row. The category filter is always applied, so CategoryID 0 matches
        /// only materials stored with category 0.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllMaterialByCategoryID(int CategoryID, TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "Material");

            var _SqlCommandString = new StringBuilder();
            _SqlCommandString.AppendLine("select m.materialDataID,m.englishName  materialName, ");
            _SqlCommandString.AppendLine("uc.InventoryUnitConversionID,uc.UPCCode,cu.englishName CaseName,");
            _SqlCommandString.AppendLine("ui.englishName InventoryUnitName,uc.QtyCaseToInventory, ");
            _SqlCommandString.AppendLine("ur.englishName RecipeUnitName,uc.QtyInventoryToRecipe, ");
            _SqlCommandString.AppendLine("uc.Yield,uc.CaseUnitID,uc.InventoryUnitID,uc.RecipeUnitID ");
            _SqlCommandString.AppendLine("from @IMSInventory.MaterialData m ");
            _SqlCommandString.AppendLine("left join @IMSInventory.InventoryUnitConversion uc ");
            _SqlCommandString.AppendLine("on m.materialDataID=uc.materialDataID");
            // CodeMaterialUnit is joined once per unit ID column, under the aliases ui, ur and cu,
            // so each of the inventory, recipe and case unit IDs gets its own name column.
            _SqlCommandString.AppendLine("left join @IMSInventory.CodeMaterialUnit ui");
            _SqlCommandString.AppendLine("on uc.InventoryUnitID=ui.codeMaterialUnitID");
            _SqlCommandString.AppendLine("left join @IMSInventory.CodeMaterialUnit ur");
            _SqlCommandString.AppendLine("on uc.RecipeUnitID=ur.codeMaterialUnitID");
            // This join spells out the schema prefix instead of using @IMSInventory; after the
            // replacement below both forms name the same table.
            _SqlCommandString.AppendLine("left join IntelliInventory.Inv.CodeMaterialUnit cu");
            _SqlCommandString.AppendLine("on uc.CaseUnitID=cu.codeMaterialUnitID");
            _SqlCommandString.AppendLine("Where m.codeMaterialCategoryID='@CategoryID'");
            // Placeholders are replaced once after all fragments are appended, so each
            // @IMSInventory and the single @CategoryID are covered in one pass.
            _SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
            _SqlCommandString.Replace("@CategoryID", CategoryID.ToString());
            _elDataAccess._SqlCommandString = _SqlCommandString.ToString();
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }


        /// <summary>
        /// Runs [dbo].[spGetQuickInv] with no arguments; as in
        /// _RetrieveAllMaterialForAdjustmentByCategory, the appended Initial Catalog makes dbo
        /// refer to the IntelliInventory database.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllQuickInv(TableSystemConstants _systemConstants)
        {
                Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "_RetrieveAllQuickInv");


             
            _elDataAccess._SqlCommandString = "[dbo].[spGetQuickInv]";

               _elDataAccess._ConnectionString = Utility.Data.DataAccess._SetDataBaseConnectionString(_elDataAccess) + ";Initial Catalog=IntelliInventory;";

                _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

                return _elDataAccess;
           }

        /// <summary>
        /// Returns the unit conversions of one material with the inventory and recipe unit names.
        /// DISTINCT collapses rows equal in the selected columns, and since the case unit and UPC
        /// columns are not selected, conversions that differ only there come back as one row. A
        /// material with no conversion still yields one row with null unit columns; an unknown ID
        /// yields no rows.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveAllInventoryUnitConversionByMaterialID(int MaterialDataID, TableSystemConstants _systemConstants)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "Material");

            var _SqlCommandString = new StringBuilder();
            _SqlCommandString.AppendLine("select distinct m.materialDataID,m.englishName  materialName,");
            _SqlCommandString.AppendLine("ui.englishName InventoryUnitName, ");
            _SqlCommandString.AppendLine("ur.englishName RecipeUnitName,uc.QtyInventoryToRecipe,");
            _SqlCommandString.AppendLine("uc.Yield,uc.InventoryUnitID,uc.RecipeUnitID ");
            _SqlCommandString.AppendLine("from @IMSInventory.MaterialData m ");
            _SqlCommandString.AppendLine("left join @IMSInventory.InventoryUnitConversion uc ");
            _SqlCommandString.AppendLine("on m.materialDataID=uc.materialDataID");
            _SqlCommandString.AppendLine("left join @IMSInventory.CodeMaterialUnit ui");
            _SqlCommandString.AppendLine("on uc.InventoryUnitID=ui.codeMaterialUnitID");
            _SqlCommandString.AppendLine("left join @IMSInventory.CodeMaterialUnit ur");
            _SqlCommandString.AppendLine("on uc.RecipeUnitID=ur.codeMaterialUnitID");
            // For MaterialDataID 42 this becomes Where m.materialDataID='42' once the replacement
            // below runs.
            _SqlCommandString.AppendLine("Where m.materialDataID='@MaterialDataID'");
            _SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
            _SqlCommandString.Replace("@MaterialDataID", MaterialDataID.ToString());
            _elDataAccess._SqlCommandString = _SqlCommandString.ToString();
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);

            return _elDataAccess;
        }


        /// <summary>
        /// Inserts one category row from the given values and returns the DataAccess object's
        /// _ErrorMessage after the write; the ID column is not in the column list.
        /// </summary>
        public static string _InsertNewCodeMaterialCategory(TableSystemConstants _systemConstants,
                                                    string _englishName,
                                                    string _englishDescription,
                                                    string _unicodeName,
                                                    string _unicodeDescription,
                                                    string _isActive)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialCategory");

            // The four text values go into N'...' literals, which SQL Server reads as Unicode
            // strings, so non-Latin text in the unicode columns is kept; isActive is a plain
            // literal.
            _elDataAccess._SqlCommandString = "INSERT INTO          @IMSInventory.CodeMaterialCategory                                                                                   " +
                                                                "(englishName, englishDescription, unicodeName, unicodeDescription, isActive)                      " +
                                              "                       VALUES              (N'@englishName', N'@englishDescription', N'@unicodeName', N'@unicodeDescription', '@isActive')   ";

            // Fills the five value placeholders and @IMSInventory; this must happen before the
            // write, since until then the command text still holds the placeholder names.
            _ReplaceValueToField(_elDataAccess, _englishName, _englishDescription, _unicodeName, _unicodeDescription, _isActive);

            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Overwrites all five editable columns of the category whose ID equals
        /// _codeMaterialCategoryID and returns _ErrorMessage; an ID that matches no row changes
        /// nothing.
        /// </summary>
        public static string _UpdateCodeMaterialCategory(TableSystemConstants _systemConstants, 
                                                         string _codeMaterialCategoryID, 
                                                         string _englishName, 
                                                         string _englishDescription,
                                                         string _unicodeName, 
                                                         string _unicodeDescription,
                                                         string _isActive)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialCategory");

            _elDataAccess._SqlCommandString = "UPDATE                        @IMSInventory. CodeMaterialCategory                  SET                           " +
                                                                 "englishName = N'@englishName',                                                     " +
                                                                 "englishDescription = N'@englishDescription',                                       " +
                                                                 "unicodeName = N'@unicodeName',                                                     " +
                                                                 "unicodeDescription = N'@unicodeDescription',                                       " +
                                                                 "isActive = '@isActive'                               " +
                                              "                  WHERE                        (codeMaterialCategoryID = '@codeMaterialCategoryID')  ";

            _ReplaceValueToField(_elDataAccess, _englishName, _englishDescription, _unicodeName, _unicodeDescription, _isActive);
            // The helper does not know the ID placeholder, so it is filled here; null becomes an
            // empty string, and any ' is doubled to stay inside the literal, e.g. 5 gives
            // (codeMaterialCategoryID = '5').
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@codeMaterialCategoryID", (_codeMaterialCategoryID ?? "").Replace("'", "''"));

            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Deletes the category row with the given ID and returns _ErrorMessage. It does its own
        /// two replacements instead of calling _ReplaceValueToField, because only the ID and schema
        /// placeholders appear in its text.
        /// </summary>
        public static string _DeleteCodeMaterialCategory(TableSystemConstants _systemConstants, string _codeMaterialCategoryID)
        {
            Utility.Entity.DataAccess _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "CodeMaterialCategory");

            _elDataAccess._SqlCommandString = "Delete from                        @IMSInventory. CodeMaterialCategory                  WHERE                        (codeMaterialCategoryID = '@codeMaterialCategoryID')  ";
                                              
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@codeMaterialCategoryID", (_codeMaterialCategoryID ?? "").Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());

            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Fills the five value placeholders and the schema prefix into the command text already
        /// set on _elDataAccess, storing the text back after each step. The four text values are
        /// trimmed and each ' is doubled, so O'Brien becomes O''Brien inside N'...'. Those four
        /// must not be null, since Trim on null throws NullReferenceException; only _isActive maps
        /// null to an empty string, and it is not trimmed.
        /// </summary>
        private static void _ReplaceValueToField(Utility.Entity.DataAccess _elDataAccess, 
                                                         string _englishName,
                                                         string _englishDescription,                                                 
                                                         string _unicodeName,
                                                         string _unicodeDescription,
                                                         string _isActive)
        {
            // No placeholder is a prefix of another, for example @englishName and
            // @englishDescription, so each Replace only hits its own spot whatever order they run
            // in.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@englishName", _englishName.Trim().Replace("'","''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@englishDescription", _englishDescription.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@unicodeName", _unicodeName.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@unicodeDescription", _unicodeDescription.Trim().Replace("'", "''"));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@isActive", (_isActive ?? "").Replace("'", "''"));
            // The schema prefix is replaced here, so the insert and update methods need no
            // separate @IMSInventory step of their own.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInventory", "IntelliInventory.Inv".ToString());
        }
    }
}
