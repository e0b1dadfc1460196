/*
 * Reads and writes inventory material rows, their version rows in MaterialDataVariate and their
 * unit-conversion rows, all by building T-SQL text for the shared data-access layer. Every method
 * gets a fresh DataAccess object from _AssignAccessDataBaseData and puts a SQL template into
 * _SqlCommandString. It then swaps @tokens for values with plain String.Replace, and finally
 * either fills _RetrieveDataSet or runs _UpdatDataToTable. Read methods return the whole
 * DataAccess object; write methods return only its _ErrorMessage. The @IMSInventory token is the
 * schema prefix of every table name and must be replaced before the SQL runs, or the table names
 * reach the server unchanged.
 */
using IMS.InventoryEntity;

using System;
using System.Text;

using Utility.Data;
using DataAccess = Utility.Data.DataAccess;
using Utility.Entity;

namespace IMS.InventoryData
{
    /// <summary>
    /// Every member is static and the class holds no fields, so calls may come in any order; all
    /// state of a call lives in the DataAccess object it creates and returns or discards.
    /// </summary>
    public class TableMaterialData
    {
        #region DATA

        /// <summary>
        /// Returns every material in one category, active or inactive, with its category, type and
        /// stock-unit names, sorted by English name. The inner joins drop any material whose
        /// category, type or stock-unit code has no matching row in its code table. The rows are
        /// already loaded into _RetrieveDataSet when the object is returned.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveMaterialDataByCategoryIDForEdit(TableSystemConstants _systemConstants, string _categoryID) {
            // A new DataAccess per call, so no SQL text carries over between methods.
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");

            // @codeMaterialCategoryID sits inside quotes and @IMSInventory before each table name;
            // both are text tokens for String.Replace, not SQL parameters, so the value ends up as
            // a quoted literal in the SQL text.
            _elDataAccess._SqlCommandString
                =
                @"SELECT

                MaterialData.materialDataID,

                MaterialData.englishName                AS materialEnglishName,

                MaterialData.unicodeName                AS materialUnicodeName,

                MaterialData.materialDescription,

                MaterialData.codeMaterialCategoryID,

                MaterialData.codeMaterialTypeID,

                MaterialData.codeMaterialUnitIDInStock,

                MaterialData.isAssetValue,

                MaterialData.baseStockInventory,

                MaterialData.maximumStockInventory,

                MaterialData.currentLevelsInventory,

                MaterialData.inventoryAssetValue,

                MaterialData.usageEvaluationPeriod,

                MaterialData.dailyAmountOfUsage,

                MaterialData.isActive,
                CodeMaterialCategory.englishName    AS categoryEnglishName,

                CodeMaterialCategory.unicodeName    AS categoryUnicodeName,

                CodeMaterialType.englishName        AS typeEnglishName,

                CodeMaterialType.unicodeName        AS typeUnicodeName,

                CodeMaterialUnit.englishName        AS unitEnglishName,

                CodeMaterialUnit.unicodeName        AS unitUnicodeName

            FROM

                @IMSInventory.MaterialData          MaterialData

                INNER JOIN

                @IMSInventory.CodeMaterialCategory  CodeMaterialCategory

                ON

                MaterialData.codeMaterialCategoryID 
                                                                = CodeMaterialCategory.codeMaterialCategoryID    

                INNER JOIN

                @IMSInventory.CodeMaterialType      CodeMaterialType

                ON

                MaterialData.codeMaterialTypeID 
                                                                    = CodeMaterialType.codeMaterialTypeID            

                INNER JOIN

                @IMSInventory.CodeMaterialUnit      CodeMaterialUnit

                ON

                MaterialData.codeMaterialUnitIDInStock 
                                                                = CodeMaterialUnit.codeMaterialUnitID

            WHERE

                (MaterialData.codeMaterialCategoryID = '@codeMaterialCategoryID')

            ORDER BY

                MaterialData.englishName                                        ";


            // Single quotes in the ID are doubled before substitution, so a value such as it's
            // becomes it''s inside the literal. A null ID makes Replace remove the token, leaving
            // an empty literal that matches no category.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@codeMaterialCategoryID", _EscapeSqlValue(_categoryID));


            // The two tokens do not overlap, so the order of these two replacements does not
            // change the result.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                                                          "IntelliInventory.Inv");
            // The query runs here, before the method returns, so callers never execute it
            // themselves.
            _elDataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(
                _elDataAccess);
            return _elDataAccess;
        }
        
        /// <summary>
        /// Like the edit variant, but it keeps only active materials and adds the unit-conversion
        /// columns through a LEFT JOIN. A material with no conversion rows still appears once, with
        /// nulls in those columns. A material with three conversion rows appears three times, once
        /// per conversion row, so callers that expect one row per material must group the rows
        /// themselves.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveMaterialDataByCategoryID(
            TableSystemConstants _systemConstants, string _categoryID)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");

            // The WHERE clause joins the category filter with isActive = 'true'; the conversion
            // alias InventoryUnit is used only in the select list and the LEFT JOIN.
            _elDataAccess._SqlCommandString
                =
                @"SELECT

                MaterialData.materialDataID,

                MaterialData.englishName                AS materialEnglishName,

                MaterialData.unicodeName                AS materialUnicodeName,

                MaterialData.materialDescription,

                MaterialData.codeMaterialCategoryID,

                MaterialData.codeMaterialTypeID,

                MaterialData.codeMaterialUnitIDInStock,

                MaterialData.isAssetValue,

                MaterialData.baseStockInventory,

                MaterialData.maximumStockInventory,

                MaterialData.currentLevelsInventory,

                MaterialData.inventoryAssetValue,

                MaterialData.usageEvaluationPeriod,

                MaterialData.dailyAmountOfUsage,

                MaterialData.isActive,
                CodeMaterialCategory.englishName    AS categoryEnglishName,

                CodeMaterialCategory.unicodeName    AS categoryUnicodeName,

                CodeMaterialType.englishName        AS typeEnglishName,

                CodeMaterialType.unicodeName        AS typeUnicodeName,

                CodeMaterialUnit.englishName        AS unitEnglishName,

                CodeMaterialUnit.unicodeName        AS unitUnicodeName,
                 InventoryUnit.UPCCode ,
                  InventoryUnit.CaseName,   
                InventoryUnit.InventoryUnitID ,
                InventoryUnit.QtyCaseToInventory, 
                InventoryUnit.RecipeUnitID    ,
                InventoryUnit.QtyInventoryToRecipe ,
                   InventoryUnit.Yield

            FROM

                @IMSInventory.MaterialData          MaterialData

                INNER JOIN

                @IMSInventory.CodeMaterialCategory  CodeMaterialCategory

                ON

                MaterialData.codeMaterialCategoryID 
                                                                = CodeMaterialCategory.codeMaterialCategoryID    

                INNER JOIN

                @IMSInventory.CodeMaterialType      CodeMaterialType

                ON

                MaterialData.codeMaterialTypeID 
                                                                    = CodeMaterialType.codeMaterialTypeID            

                INNER JOIN

                @IMSInventory.CodeMaterialUnit      CodeMaterialUnit

                ON

                MaterialData.codeMaterialUnitIDInStock 
                                                                = CodeMaterialUnit.codeMaterialUnitID
                Left JOIN

                @IMSInventory.InventoryUnitConversion InventoryUnit

                ON

                MaterialData.MaterialDataID 
                                                                = InventoryUnit.MaterialDataID

            WHERE

                (MaterialData.codeMaterialCategoryID = '@codeMaterialCategoryID')
                
                AND (MaterialData.isActive = 'true' )
                 
            ORDER BY

                MaterialData.englishName                                        ";


            // Same quote doubling and null handling as in the edit variant.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@codeMaterialCategoryID", _EscapeSqlValue(_categoryID));


            // Done after the category value is inserted; the two tokens are distinct, so order
            // does not matter.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                                                          "IntelliInventory.Inv");
            // The DataSet is attached to the returned object; its _ErrorMessage is left as the
            // data layer set it.
            _elDataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(
                _elDataAccess);
            return _elDataAccess;
        }


        /// <summary>
        /// Lists all active materials across every category, with the same joined names and sort
        /// order as the category queries.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveMaterialData(
            TableSystemConstants _systemConstants)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");

            // The only token in this template is the schema prefix, so no value substitution comes
            // before it.
            _elDataAccess._SqlCommandString
                =
                @"SELECT

                MaterialData.materialDataID,

                MaterialData.englishName                AS materialEnglishName,

                MaterialData.unicodeName                AS materialUnicodeName,

                MaterialData.materialDescription,

                MaterialData.codeMaterialCategoryID,

                MaterialData.codeMaterialTypeID,

                MaterialData.codeMaterialUnitIDInStock,

                MaterialData.isAssetValue,

                MaterialData.baseStockInventory,

                MaterialData.maximumStockInventory,

                MaterialData.currentLevelsInventory,

                MaterialData.inventoryAssetValue,

                MaterialData.usageEvaluationPeriod,

                MaterialData.dailyAmountOfUsage,

                MaterialData.isActive,
                CodeMaterialCategory.englishName    AS categoryEnglishName,

                CodeMaterialCategory.unicodeName    AS categoryUnicodeName,

                CodeMaterialType.englishName        AS typeEnglishName,

                CodeMaterialType.unicodeName        AS typeUnicodeName,

                CodeMaterialUnit.englishName        AS unitEnglishName,

                CodeMaterialUnit.unicodeName        AS unitUnicodeName

            FROM

                @IMSInventory.MaterialData          MaterialData

                INNER JOIN

                @IMSInventory.CodeMaterialCategory  CodeMaterialCategory

                ON

                MaterialData.codeMaterialCategoryID 
                                                                = CodeMaterialCategory.codeMaterialCategoryID    

                INNER JOIN

                @IMSInventory.CodeMaterialType      CodeMaterialType

                ON

                MaterialData.codeMaterialTypeID 
                                                                    = CodeMaterialType.codeMaterialTypeID            

                INNER JOIN

                @IMSInventory.CodeMaterialUnit      CodeMaterialUnit

                ON

                MaterialData.codeMaterialUnitIDInStock 
                                                                = CodeMaterialUnit.codeMaterialUnitID

            WHERE

                (MaterialData.isActive = 'true' )
                 
            ORDER BY

                MaterialData.englishName                                        ";


            // Without this step the FROM and JOIN clauses would still name @IMSInventory tables.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                                                          "IntelliInventory.Inv");
            _elDataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(
                _elDataAccess);
            return _elDataAccess;
        }

        public static Utility.Entity.DataAccess GetPriceTypesByProduct(TableSystemConstants _systemConstants,int ProductID)
        {
            StringBuilder sb = new StringBuilder();

            // AppendLine ends each fragment with a newline, which keeps keywords from running into
            // each other.
            sb.AppendLine("SELECT ProductPriceTypeID,ProductPriceTypeName,ProductPriceTypePrintName,Description ");
            sb.AppendLine("FROM IntelliConsole.[dbo].[ProductPriceTypes]");
            sb.AppendLine("where ProductPriceTypeID in ( ");
            sb.AppendLine("Select ProductPriceTypeID from IntelliConsole.dbo.ProductPrice ");
            // AppendFormat writes the int into a quoted literal, for example 42 becomes where
            // ProductID ='42' ); an int only ever yields digits and an optional leading minus.
            sb.AppendFormat("where ProductID ='{0}' ) ", ProductID);

            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants,"GetPriceTypesByProduct");
            // The SQL string is set only after the DataAccess object exists, because
            // _AssignAccessDataBaseData creates the object that holds it.
            _elDataAccess._SqlCommandString = sb.ToString();
            _elDataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(
                _elDataAccess);
            return _elDataAccess;

        }


        /// <summary>
        /// Lists each distinct unit a material can be measured in, gathered from the case,
        /// inventory and recipe unit columns of all its conversion rows. Each output row gives the
        /// unit ID, a display name, the count-type ID and the count-type name. A material with no
        /// conversion rows returns an empty table.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveMaterialDataUnitConversionByMaterialID(int MaterialID,
            TableSystemConstants _systemConstants)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");


            StringBuilder sb = new StringBuilder();


            // The outer select reads d.caseUnitID for all three branches, because a UNION takes
            // its column names from the first branch. UnitName joins the unit name and the count
            // type: a unit named Box with count type Weight becomes Box(Weight).
            sb.AppendLine("select d.caseUnitID UnitID,d.CaseName+N'('+d.CountUnitType+N')' UnitName,d.CountUnitTypeID UnitType,d.CountUnitType  from (");
            // The first branch lists the case unit of each conversion row, with a constant 0 as
            // Quantity.
            sb.AppendLine("select a.InventoryUnitConversionID,MaterialDataID,UPCCode,CaseUnitID,u.englishName CaseName,t.CountUnitTypeID,t.CountUnitType, 0 Quantity, Yield ");
            sb.AppendLine("from IntelliInventory.Inv.InventoryUnitConversion a ");
            sb.AppendLine("inner join IntelliInventory.Inv.CodeMaterialUnit u on a.CaseUnitID=u.codeMaterialUnitID");
            sb.AppendLine("inner join IntelliInventory.Inv.CountUnitType t on u.MaterialUnitType=t.CountUnitTypeID");
            // MaterialID is an int, so Append writes only digits into the quoted literal.
            sb.Append("where MaterialDataID='").Append(MaterialID).AppendLine("'");
            // UNION removes rows that are identical across branches. Rows from different
            // conversion rows still differ by InventoryUnitConversionID, which is why the GROUP BY
            // below is also needed.
            sb.AppendLine("Union");
            
            
            // The second branch lists the inventory unit of each row, with QtyCaseToInventory as
            // Quantity, under the first branch's column names.
            sb.AppendLine("select a.InventoryUnitConversionID,MaterialDataID,UPCCode,a.InventoryUnitID,u.englishName CaseName,t.CountUnitTypeID,t.CountUnitType, a.QtyCaseToInventory Quantity, Yield ");
            sb.AppendLine("from IntelliInventory.Inv.InventoryUnitConversion a ");
            sb.AppendLine("inner join IntelliInventory.Inv.CodeMaterialUnit u on a.InventoryUnitID=u.codeMaterialUnitID");
            sb.AppendLine("inner join IntelliInventory.Inv.CountUnitType t on u.MaterialUnitType=t.CountUnitTypeID");
            sb.Append("where MaterialDataID='").Append(MaterialID).AppendLine("'");
             sb.AppendLine("Union");
            
            
            // The third branch lists the recipe unit of each row, joined the same way through
            // CodeMaterialUnit and CountUnitType.
            sb.AppendLine("select a.InventoryUnitConversionID,MaterialDataID,UPCCode,a.RecipeUnitID,u.englishName CaseName,t.CountUnitTypeID,t.CountUnitType, a.QtyCaseToInventory Quantity,Yield ");
            sb.AppendLine("from IntelliInventory.Inv.InventoryUnitConversion a ");
            sb.AppendLine("inner join IntelliInventory.Inv.CodeMaterialUnit u on a.RecipeUnitID=u.codeMaterialUnitID");
            sb.AppendLine("inner join IntelliInventory.Inv.CountUnitType t on u.MaterialUnitType=t.CountUnitTypeID");
            sb.Append("where MaterialDataID='").Append(MaterialID).AppendLine("'");
            // The three branches form the derived table d that the outer select reads.
            sb.AppendLine(") d");
            // Grouping keeps one row per unit. For example, two conversion rows that both use
            // inventory unit 7 give two union rows but only one output row for unit 7.
            sb.AppendLine("group by d.caseUnitID,d.CaseName,d.CountUnitTypeID,d.CountUnitType");
            // Sorted by count-type name only; the order of units with the same count type is not
            // fixed.
            sb.AppendLine("Order by d.CountUnitType");
                

            // The finished batch is handed to the data layer as one command string.
            _elDataAccess._SqlCommandString = sb.ToString();


            _elDataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(
                _elDataAccess);
            return _elDataAccess;
        }




        /// <summary>
        /// Overload with extra unit IDs. It runs the same union-and-group query as the overload
        /// above, keyed on MaterialID, and returns the loaded DataAccess object.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveMaterialDataUnitConversionByMaterialID(int MaterialID,
           int InvUnitID,int RecipeUnitID,
            TableSystemConstants _systemConstants)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");


            StringBuilder sb = new StringBuilder();
            // Same outer projection as above: d.caseUnitID carries the unit ID from all three
            // branches, and UnitName has the form name(countType).
            sb.AppendLine("select d.caseUnitID UnitID,d.CaseName+N'('+d.CountUnitType+N')' UnitName,d.CountUnitTypeID UnitType,d.CountUnitType  from (");
            sb.AppendLine("select a.InventoryUnitConversionID,MaterialDataID,UPCCode,CaseUnitID,u.englishName CaseName,t.CountUnitTypeID,t.CountUnitType, 0 Quantity, Yield ");
            sb.AppendLine("from IntelliInventory.Inv.InventoryUnitConversion a ");
            sb.AppendLine("inner join IntelliInventory.Inv.CodeMaterialUnit u on a.CaseUnitID=u.codeMaterialUnitID");
            sb.AppendLine("inner join IntelliInventory.Inv.CountUnitType t on u.MaterialUnitType=t.CountUnitTypeID");
            sb.Append("where MaterialDataID='").Append(MaterialID).AppendLine("'");
            // UNION removes exact duplicates across branches before the grouping step.
            sb.AppendLine("Union");
            
            
            sb.AppendLine("select a.InventoryUnitConversionID,MaterialDataID,UPCCode,a.InventoryUnitID,u.englishName CaseName,t.CountUnitTypeID,t.CountUnitType, a.QtyCaseToInventory Quantity, Yield ");
            sb.AppendLine("from IntelliInventory.Inv.InventoryUnitConversion a ");
            sb.AppendLine("inner join IntelliInventory.Inv.CodeMaterialUnit u on a.InventoryUnitID=u.codeMaterialUnitID");
            sb.AppendLine("inner join IntelliInventory.Inv.CountUnitType t on u.MaterialUnitType=t.CountUnitTypeID");
            sb.Append("where MaterialDataID='").Append(MaterialID).AppendLine("'");
             sb.AppendLine("Union");
            
            
            sb.AppendLine("select a.InventoryUnitConversionID,MaterialDataID,UPCCode,a.RecipeUnitID,u.englishName CaseName,t.CountUnitTypeID,t.CountUnitType, a.QtyCaseToInventory Quantity,Yield ");
            sb.AppendLine("from IntelliInventory.Inv.InventoryUnitConversion a ");
            sb.AppendLine("inner join IntelliInventory.Inv.CodeMaterialUnit u on a.RecipeUnitID=u.codeMaterialUnitID");
            sb.AppendLine("inner join IntelliInventory.Inv.CountUnitType t on u.MaterialUnitType=t.CountUnitTypeID");
            sb.Append("where MaterialDataID='").Append(MaterialID).AppendLine("'");
            sb.AppendLine(") d");
            // One output row per unit ID, name and count type, however many conversion rows share
            // that unit.
            sb.AppendLine("group by d.caseUnitID,d.CaseName,d.CountUnitTypeID,d.CountUnitType");
            sb.AppendLine("Order by d.CountUnitType");


            _elDataAccess._SqlCommandString = sb.ToString();


            _elDataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(
                _elDataAccess);
            return _elDataAccess;
        }


        /// <summary>
        /// Returns at most one row: the highest materialDataVariateID for the material, together
        /// with the material's stock unit. Insert and update both append a variate row, so when IDs
        /// grow with each insert this row is the most recent saved version. The result is empty
        /// when the material has no variate rows or does not exist.
        /// </summary>
        public static Utility.Entity.DataAccess _RetrieveMaterialDataVariateIDByMaterialDataID(
            TableSystemConstants _systemConstants, string _materialDataID)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");

            // The inner join drops the material entirely when no variate rows exist. TOP (1)
            // combined with the descending ORDER BY picks the largest ID.
            _elDataAccess._SqlCommandString
                =
                @"SELECT

                    TOP (1)

                    MaterialDataVariate.materialDataVariateID,

                    MaterialData.codeMaterialUnitIDInStock

                FROM

                    @IMSInventory.MaterialData                 MaterialData

                INNER JOIN

                    @IMSInventory.MaterialDataVariate          MaterialDataVariate

                 ON

                    MaterialData.materialDataID 
                                                                       = MaterialDataVariate.materialDataID

                WHERE

                    (MaterialData.materialDataID = '@materialDataID')

                 ORDER BY

                    MaterialDataVariate.materialDataVariateID   DESC

                    ";


            // Quotes in the ID are doubled. Replace fills every occurrence of the token, although
            // here it appears only once.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@materialDataID", _EscapeSqlValue(_materialDataID));


            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                                                          "IntelliInventory.Inv");
            _elDataAccess._RetrieveDataSet = DataAccess._RetrieveDataFromTable(
                _elDataAccess);
            return _elDataAccess;
        }

        #endregion DATA

        #region INSERT

        /// <summary>
        /// Inserts a material and its first variate row in a single batch and returns the data
        /// layer's _ErrorMessage, which callers test to learn whether the batch succeeded.
        /// </summary>
        public static String _InsertNewMaterialData(
                TableSystemConstants _systemConstants,
                MaterialData _elMaterialData)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                    _systemConstants, "MaterialData");

            // Here @materialDataID is a real T-SQL variable declared in the batch, not a token. No
            // Replace in this method targets it, so it keeps the SCOPE_IDENTITY() value of the
            // first insert and links the variate row to the new material. The variate insert
            // leaves out currentLevelsInventory, inventoryAssetValue and dailyAmountOfUsage.
            _elDataAccess._SqlCommandString

            =
                    @"DECLARE  @materialDataID INT

                  INSERT INTO

                  @IMSInventory.MaterialData 

                    (englishName,              unicodeName,                     
                     materialDescription,      codeMaterialCategoryID,         
                     codeMaterialTypeID,       codeMaterialUnitIDInStock, 
                     isAssetValue,             baseStockInventory,          
                     maximumStockInventory,    currentLevelsInventory,         
                     inventoryAssetValue,      usageEvaluationPeriod,      
                     dailyAmountOfUsage,       isActive) 
                    
                    VALUES        (N'@englishName',          N'@unicodeName', 
                     N'@materialDescription',  '@codeMaterialCategoryID',
                     '@codeMaterialTypeID',    '@codeMaterialUnitIDInStock',
                     '@isAssetValue',          '@baseStockInventory',
                     '@maximumStockInventory', '@currentLevelsInventory',
                     '@inventoryAssetValue',   '@usageEvaluationPeriod',
                     '@dailyAmountOfUsage',    '@isActive'  )  ;
  
                  SET      @materialDataID = SCOPE_IDENTITY();

                  INSERT INTO

                  @IMSInventory.MaterialDataVariate  

                    (materialDataID,           englishName,                         
                     unicodeName,              materialDescription,                         
                     codeMaterialCategoryID,   codeMaterialTypeID,                  
                     codeMaterialUnitIDInStock, isAssetValue,                     
                     baseStockInventory,       maximumStockInventory,             
                     usageEvaluationPeriod,    isActive)  
                   
                   VALUES              (@materialDataID,          N'@englishName' ,                         
                    N'@unicodeName',          N'@materialDescription'  ,                        
                    '@codeMaterialCategoryID','@codeMaterialTypeID',                           
                    '@codeMaterialUnitIDInStock', '@isAssetValue',                             
                    '@baseStockInventory',    '@maximumStockInventory',                        
                    '@usageEvaluationPeriod', '@isActive' ) 
                ";

            // Fills all value tokens and the schema prefix. It must run before execution, since it
            // is the only place in this method where @IMSInventory is replaced.
            _ReplaceValueToField(_elDataAccess, _elMaterialData);

            // Both INSERT statements go to the server in one call.
            DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }


        /// <summary>
        /// Overwrites every column of one material and then appends a variate row with the new
        /// values, so each edit leaves another version row behind. The latest of these rows is the
        /// one that _RetrieveMaterialDataVariateIDByMaterialDataID returns.
        /// </summary>
        public static string _UpdateMaterialData(
            TableSystemConstants _systemConstants,
             MaterialData _elMaterialData)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");

            // The UPDATE and INSERT follow each other with no separator, which T-SQL accepts. In
            // this template @materialDataID is a quoted token in both statements.
            _elDataAccess._SqlCommandString
                =
                @"UPDATE

                  @IMSInventory.MaterialData 

                 SET

                    englishName = N'@englishName',

                                unicodeName = N'@unicodeName',

                                materialDescription = N'@materialDescription',

                                codeMaterialCategoryID = '@codeMaterialCategoryID',

                                codeMaterialTypeID = '@codeMaterialTypeID',

                                codeMaterialUnitIDInStock = '@codeMaterialUnitIDInStock',

                                isAssetValue = '@isAssetValue',

                                baseStockInventory = '@baseStockInventory',

                                maximumStockInventory = '@maximumStockInventory',

                                currentLevelsInventory = '@currentLevelsInventory',

                                inventoryAssetValue = '@inventoryAssetValue',

                                usageEvaluationPeriod = '@usageEvaluationPeriod',

                                dailyAmountOfUsage = '@dailyAmountOfUsage',

                                isActive = '@isActive'
                
                 WHERE

                   (materialDataID = '@materialDataID')

                   INSERT INTO

                  @IMSInventory.MaterialDataVariate  

                    (materialDataID,           englishName,                         
                     unicodeName,              materialDescription,                         
                     codeMaterialCategoryID,   codeMaterialTypeID,                  
                     codeMaterialUnitIDInStock, isAssetValue,                     
                     baseStockInventory,       maximumStockInventory,             
                     usageEvaluationPeriod,    isActive)  
                   
                   VALUES              ('@materialDataID',          N'@englishName' ,                         
                    N'@unicodeName',            N'@materialDescription'  ,                        
                    '@codeMaterialCategoryID',   '@codeMaterialTypeID',                           
                    '@codeMaterialUnitIDInStock', '@isAssetValue',                              
                    '@baseStockInventory',       '@maximumStockInventory',                        
                    '@usageEvaluationPeriod',    '@isActive')

                ";

            // The shared filler leaves @materialDataID untouched, so the ID still has to be
            // substituted next.
            _ReplaceValueToField(_elDataAccess, _elMaterialData);


            // The ID comes from the entity's own property, so the row to update is the one the
            // entity carries. No token filled earlier contains @materialDataID, so the order of
            // the two steps does not change the text.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@materialDataID", _elMaterialData._MaterialDataID.ToString( ));


            // Runs the update and the version insert as one command.
            DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Deletes a material's version rows and then the material row itself, in one batch.
        /// Conversion rows in InventoryUnitConversion for the same material are not touched here.
        /// </summary>
        public static String _DeleteMaterialData(
                TableSystemConstants _systemConstants,
                String _MaterialDataID)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                    _systemConstants, "MaterialData");

            // Version rows are deleted first, before the MaterialData row they belong to.
            _elDataAccess._SqlCommandString

            =
                    @"Delete from

                  @IMSInventory.MaterialDataVariate 
                
                WHERE

                   (materialDataID = '@materialDataID')  ;

                   Delete from

                  @IMSInventory.MaterialData 
                
                WHERE

                   (materialDataID = '@materialDataID') ;
  
                ";


            // Quotes are doubled, and Replace fills both occurrences of the token, in the first
            // and the second DELETE.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@materialDataID", _EscapeSqlValue(_MaterialDataID));


            // Both DELETE statements refer to @IMSInventory tables, and this one call replaces the
            // prefix in both.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                    "IntelliInventory.Inv");



            DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }


        

        private static void _ReplaceValueToField(
            Utility.Entity.DataAccess _elDataAccess, MaterialData _elMaterialData)
        {
            // String.Replace is ordinal and case-sensitive, so each token must match the
            // template's spelling exactly; a template that wrote @EnglishName would keep that text
            // unchanged.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@englishName", _elMaterialData._EnglishName.Trim().Replace("'","''"));


            // In both templates the token sits after N', so the doubled-quote text lands inside a
            // Unicode string literal.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@unicodeName", _elMaterialData._UnicodeName.Trim().Replace("'", "''"));


            // Trimming removes leading and trailing whitespace, so a description of only spaces is
            // stored as an empty string.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@materialDescription",
                    _elMaterialData._MaterialDescription.Trim().Replace("'", "''"));


            // The numeric code IDs are written with ToString and end up inside quoted literals in
            // the template.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@codeMaterialCategoryID",
                    _elMaterialData._CodeMaterialCategoryID.ToString());


            // The token @codeMaterialTypeID does not appear inside any other token, so replacing
            // it cannot change another one.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@codeMaterialTypeID", _elMaterialData._CodeMaterialTypeID.ToString());


            // Written to codeMaterialUnitIDInStock in both the MaterialData and the variate
            // statements.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@codeMaterialUnitIDInStock",
                    _elMaterialData._CodeMaterialUnitIDInStock.ToString());



            // The bool becomes the text 1 or 0; for example true writes '1' into the isAssetValue
            // column.
            if (_elMaterialData._IsAssetValue)
                _elDataAccess._SqlCommandString
                    = _elDataAccess._SqlCommandString.Replace(

                        "@isAssetValue", "1");
            else
                _elDataAccess._SqlCommandString
                    = _elDataAccess._SqlCommandString.Replace(

                        "@isAssetValue", "0");



            // The base and maximum stock values go to both the material row and the variate row.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@baseStockInventory",
                    _elMaterialData._BaseStockInventory.ToString());


            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@maximumStockInventory",
                    _elMaterialData._MaximumStockInventory.ToString());


            // This token exists only in the MaterialData part of each template; where a template
            // lacks a token, Replace returns the text unchanged.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@currentLevelsInventory",
                    _elMaterialData._CurrentLevelsInventory.ToString());


            // @inventoryAssetValue does not contain @isAssetValue as a substring, so the earlier
            // flag replacement did not damage this token.
            _elDataAccess._SqlCommandString 
                = _elDataAccess._SqlCommandString.Replace(
                
                "@inventoryAssetValue",
                    _elMaterialData._InventoryAssetValue.ToString());



            _elDataAccess._SqlCommandString 
                = _elDataAccess._SqlCommandString.Replace(

                "@usageEvaluationPeriod",
                    _elMaterialData._UsageEvaluationPeriod.ToString());


            // Like the current level and the asset value, the daily usage is stored only on the
            // material row and not on its version row.
            _elDataAccess._SqlCommandString 
                = _elDataAccess._SqlCommandString.Replace(

                "@dailyAmountOfUsage", 
                _elMaterialData._DailyAmountOfUsage.ToString());

           
            // The schema prefix is filled here for both templates that use this helper, so neither
            // caller repeats the step.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                    "IntelliInventory.Inv");


            // Written as 1 or 0 into every isActive token of the template.
            if (_elMaterialData._IsActive)
                _elDataAccess._SqlCommandString
                    = _elDataAccess._SqlCommandString.Replace(

                        "@isActive", "1");
            else
                _elDataAccess._SqlCommandString
                    = _elDataAccess._SqlCommandString.Replace(

                        "@isActive", "0");
        }




        /// <summary>
        /// Adds a unit-conversion row unless one already exists for the same material and case
        /// unit. The batch returns the new identity on success or 0 on a duplicate. That number is
        /// read back from _UserPassword and stored in the entity's InventoryUnitConversionID, and a
        /// value below 1 becomes the error message.
        /// </summary>
        public static String _InsertNewInventoryUnitConversion(
                TableSystemConstants _systemConstants,
                InventoryUnitConversion _elMaterialData)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                    _systemConstants, "InventoryUnitConversion");

             // The duplicate test uses only MaterialDataID and CaseUnitID. For example, if
             // material 5 already has a row with case unit 3, the Else branch selects 0 and
             // nothing is inserted.
             _elDataAccess._SqlCommandString =
             "IF Not EXISTS(Select * from " +

                "  @IMSInventory.InventoryUnitConversion   Where " +
                " MaterialDataID=N'@MaterialDataID' And  CaseUnitID= N'@CaseUnitID') " + Environment.NewLine +
             "Begin      " + Environment.NewLine +

                   "INSERT INTO          @IMSInventory.InventoryUnitConversion       "  + Environment.NewLine


                    +"                    (MaterialDataID, UPCCode, CaseUnitID,         "  + Environment.NewLine
                    + "                     InventoryUnitID,      QtyCaseToInventory,   " + Environment.NewLine
                    + "                     RecipeUnitID,       QtyInventoryToRecipe,   " + Environment.NewLine
                    + "                     Yield)                     " + Environment.NewLine

                    +"      VALUES        (N'@MaterialDataID',N'@UPCCode',N'@CaseUnitID', " + Environment.NewLine
                    + "                     N'@InventoryUnitID',  '@QtyCaseToInventory', " + Environment.NewLine
                    + "                     '@RecipeUnitID',    '@QtyInventoryToRecipe', " + Environment.NewLine
                    + "                     '@Yield' );" + Environment.NewLine

                                 + "select SCOPE_IDENTITY() " + Environment.NewLine

             + "End" + Environment.NewLine


             + "Else      " + Environment.NewLine
             + "Begin      " + Environment.NewLine

             + "select 0 " + Environment.NewLine

            + "End" + Environment.NewLine
                ;

            // Fills every conversion token, including the schema prefix, before the batch is
            // executed.
            _ReplaceInventoryUnitConversionValueToField(_elDataAccess, _elMaterialData);
            DataAccess._UpdatDataToTable(_elDataAccess);

             // The result of the batch is read from the _UserPassword field of the DataAccess
             // object. The entity is overwritten with it, so after a duplicate its
             // InventoryUnitConversionID is 0.
             _elMaterialData.InventoryUnitConversionID = Convert.ToInt32(_elDataAccess._UserPassword);

            // 0 from the duplicate branch lands here; any ID of 1 or more counts as success and
            // leaves _ErrorMessage as the data layer set it.
            if (_elMaterialData.InventoryUnitConversionID < 1)
            {
                _elDataAccess._ErrorMessage = "Cannot add new...";
            }

            return _elDataAccess._ErrorMessage;

        }

        /// <summary>
        /// Updates one conversion row unless another row of the same material already uses its case
        /// unit, then aligns the material's other rows. It returns _ErrorMessage, which is set to a
        /// fixed text when the batch reports a duplicate through select 0.
        /// </summary>
        public static string _UpdateInventoryUnitConversion(
            TableSystemConstants _systemConstants,
             InventoryUnitConversion _elMaterialData)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "InventoryUnitConversion");

            // The duplicate check skips the row being edited. After the first UPDATE, the second
            // copies QtyInventoryToRecipe and Yield to all rows of the material with the same
            // inventory and recipe unit. The third then sets every row of the material to the new
            // RecipeUnitID. Because the second runs first, it only reaches rows whose recipe unit
            // already equals the new one. Select 1 reports success.
            _elDataAccess._SqlCommandString =
                "IF Not EXISTS(Select * from " +

                "  @IMSInventory.InventoryUnitConversion   Where " +

                " InventoryUnitConversionID <> '@InventoryUnitConversionID' And MaterialDataID=N'@MaterialDataID' And  CaseUnitID= N'@CaseUnitID') " + Environment.NewLine +

                "Begin      " + Environment.NewLine +

                 "UPDATE               @IMSInventory.InventoryUnitConversion  " + Environment.NewLine +

                 "SET                  UPCCode = N'@UPCCode',                 " + Environment.NewLine
                    + "                     CaseUnitID = N'@CaseUnitID', " + Environment.NewLine

                    + "                     InventoryUnitID = N'@InventoryUnitID', " + Environment.NewLine
                    + "                     RecipeUnitID = N'@RecipeUnitID',       " + Environment.NewLine
                    + "                     QtyCaseToInventory = N'@QtyCaseToInventory',               " + Environment.NewLine

                    + "                     QtyInventoryToRecipe = N'@QtyInventoryToRecipe',           " + Environment.NewLine

                    + "                     Yield = '@Yield' " + Environment.NewLine

                 +   "WHERE               (InventoryUnitConversionID = '@InventoryUnitConversionID'); " + Environment.NewLine

               
                             + "UPDATE               @IMSInventory.InventoryUnitConversion  " + Environment.NewLine

                +       "SET                  QtyInventoryToRecipe = N'@QtyInventoryToRecipe',           " + Environment.NewLine
                            + "                     Yield = '@Yield' " + Environment.NewLine

                +       "WHERE               MaterialDataID = '@MaterialDataID' And InventoryUnitID=N'@InventoryUnitID' And RecipeUnitID = '@RecipeUnitID'; " + Environment.NewLine

           

                             + "UPDATE               @IMSInventory.InventoryUnitConversion  " + Environment.NewLine

                +       "SET                  RecipeUnitID = N'@RecipeUnitID' " + Environment.NewLine

                +       "WHERE               MaterialDataID = '@MaterialDataID' ; " + Environment.NewLine

                 + "select 1 " + Environment.NewLine

                 + "End" + Environment.NewLine

                 + "Else      " + Environment.NewLine
             + "Begin      " + Environment.NewLine

             + "select 0 " + Environment.NewLine

            + "End" + Environment.NewLine




                ;







            // The shared filler does not touch @InventoryUnitConversionID, so it is replaced
            // separately in the next step.
            _ReplaceInventoryUnitConversionValueToField(_elDataAccess, _elMaterialData);

            // The ID token appears twice, in the duplicate check and in the first UPDATE's WHERE
            // clause, and Replace fills both.
            _elDataAccess._SqlCommandString
               = _elDataAccess._SqlCommandString.Replace(

                   "@InventoryUnitConversionID", _elMaterialData.InventoryUnitConversionID.ToString());

            DataAccess._UpdatDataToTable(_elDataAccess);

            // Select 1 marks success and select 0 a duplicate case unit; unlike the insert, the
            // result is not stored on the entity.
            if (Convert.ToInt32(_elDataAccess._UserPassword) < 1)
            {
                _elDataAccess._ErrorMessage = "Cannot Update...";
            }

            return _elDataAccess._ErrorMessage;
        }

        /// <summary>
        /// Removes one conversion row by its ID; the material and its other conversion rows stay as
        /// they are.
        /// </summary>
        public static String _DeleteInventoryUnitConversion(
               TableSystemConstants _systemConstants,
               String InventoryUnitConversionID)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                    _systemConstants, "InventoryUnitConversion");

            _elDataAccess._SqlCommandString =
                

             " Delete From " +

                "@IMSInventory.InventoryUnitConversion  " + Environment.NewLine

            + "WHERE               (InventoryUnitConversionID = '@InventoryUnitConversionID'); " + Environment.NewLine

                ;




            // Quotes in the ID are doubled; a null ID removes the token, leaving an empty literal
            // that matches no row.
            _elDataAccess._SqlCommandString
              = _elDataAccess._SqlCommandString.Replace(

                  "@InventoryUnitConversionID", _EscapeSqlValue(InventoryUnitConversionID));


            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                    "IntelliInventory.Inv");



            DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }


        /// <summary>
        /// Fills the conversion tokens used by the insert and update templates and replaces the
        /// schema prefix. A null UPCCode throws at Trim. The other values are numbers written with
        /// ToString.
        /// </summary>
        private static void _ReplaceInventoryUnitConversionValueToField(
            Utility.Entity.DataAccess _elDataAccess, InventoryUnitConversion _elMaterialData)
        {
            // This fills every occurrence of @MaterialDataID: in the duplicate check, in the
            // VALUES list and in the WHERE clauses of the update batch.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@MaterialDataID", _elMaterialData.MaterialDataID.ToString());


            // The UPC code is the only free-text field here, so it is the only one trimmed and
            // quote-doubled.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@UPCCode", _elMaterialData.UPCCode.Trim().Replace("'", "''"));


            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@CaseUnitID", _elMaterialData.CaseUnitID.ToString());


            // @InventoryUnitID is not a substring of @InventoryUnitConversionID (the first
            // continues with ID, the second with ConversionID), so this step leaves the ID token
            // for the caller to fill.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@InventoryUnitID",
                    _elMaterialData.InventoryUnitID.ToString());


            // The quantity is written with ToString into a quoted literal in both templates.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@QtyCaseToInventory", _elMaterialData.QtyCaseToInventory.ToString());


            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@RecipeUnitID",
                    _elMaterialData.RecipeUnitID.ToString());


            // In the update batch this value is written both to the edited row and to the matching
            // rows of the same material.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@QtyInventoryToRecipe",
                    _elMaterialData.QtyInventoryToRecipe.ToString());

            // Yield, like the recipe quantity, is copied to the matching rows of the same material
            // in the update batch.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@Yield",
                _elMaterialData.Yield.ToString());





            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                "IntelliInventory.Inv");
        }


        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal, for example it's
        /// becomes it''s. Null passes through as null, and Replace then removes the token from the
        /// SQL text.
        /// </summary>
        private static string _EscapeSqlValue(string _value)
        {
            if (_value == null)
                return null;

            return _value.Replace("'", "''");
        }



        #endregion


        #region ANTI UPDATE

        /// <summary>
        /// Subtracts a quantity and an amount from one material's stock level and asset value, and
        /// returns _ErrorMessage. The change is relative to the stored values, so each call
        /// subtracts again. Example: a level of 120 and a value of 600, with antiQuantity 20 and
        /// antiAmount 100, become 100 and 500. Negative arguments increase both figures.
        /// </summary>
        public static string _AntiUpdateMaterialDataByInvoice(
            TableSystemConstants _systemConstants,
            decimal _antiQuantity, decimal _antiAmount, string _materialDataID)
        {
            var _elDataAccess = AssignDataBaseInformation._AssignAccessDataBaseData(
                _systemConstants, "MaterialData");

            // Both columns are computed on the server from their current values, so the method
            // never reads the row before updating it.
            _elDataAccess._SqlCommandString
                =
                @"UPDATE

                  @IMSInventory.MaterialData 

                 SET

                    currentLevelsInventory = currentLevelsInventory - '@antiQuantity',

                    inventoryAssetValue    = inventoryAssetValue    - '@antiAmount'
                
                 WHERE

                   (materialDataID = '@materialDataID')

                ";

            // Quotes in the material ID are doubled before substitution.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@materialDataID", _EscapeSqlValue(_materialDataID));


            // decimal.ToString keeps the scale, so 2.50m is written as 2.50 inside the quoted
            // literal.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@antiQuantity", _antiQuantity.ToString());


            // The amount is substituted the same way and subtracted from inventoryAssetValue.
            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace(

                    "@antiAmount", _antiAmount.ToString());


            _elDataAccess._SqlCommandString
                = _elDataAccess._SqlCommandString.Replace("@IMSInventory",
                    "IntelliInventory.Inv");


            // One UPDATE changes both columns of the row in a single statement.
            DataAccess._UpdatDataToTable(_elDataAccess);

            return _elDataAccess._ErrorMessage;
        }

        #endregion ANTI UPDATE

    }
}
