/*
 * Reads the material type code list. It gets a DataAccess object for the CodeMaterialType table
 * and fills it with a SELECT of the id, the English and Unicode names and descriptions, and
 * useDecomposeFormula. It then swaps the '@IMSInventory' token for the schema prefix, runs the
 * query and returns the same object with the rows in _RetrieveDataSet.
 */
using System;


namespace IMS.InventoryData
{
public class TableCodeMaterialType
{
    public TableCodeMaterialType()
    {
    }


    //retrieve all Material data, specific in code;
    public static Utility.Entity.DataAccess _RetrieveAllCodeMaterialType(Utility.Entity.TableSystemConstants _systemConstants)
    {
        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "CodeMaterialType"
             );

        // Rows with a codeMaterialTypeID of zero or below are left out, and the rest are sorted by
        // English name.
        _dataAccess._SqlCommandString =
                @"SELECT               CodeMaterialType.codeMaterialTypeID,                 
                                       CodeMaterialType.englishName,                        
                                       CodeMaterialType.englishDescription,                 
                                       CodeMaterialType.unicodeName,                        
                                       CodeMaterialType.unicodeDescription,                 
                                       CodeMaterialType.useDecomposeFormula            
                                       
                 FROM                 @IMSInventory.CodeMaterialType CodeMaterialType
                 WHERE               (CodeMaterialType.codeMaterialTypeID > 0)
        
                 ORDER BY             CodeMaterialType.englishName                    
                    ";

        // The token appears only in the FROM clause, and it must be replaced before the query runs
        // or the table reference is not valid SQL.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        // Callers get the object that carries both the settings and the result set.
        return (_dataAccess);
    }

}
}
