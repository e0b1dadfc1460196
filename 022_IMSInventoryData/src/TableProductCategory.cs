/*
 * Loads product categories whose FlagBeDeleted is 0, sorted by name. It builds the SELECT, swaps
 * the '@dorvaNiaDataPath' token for a schema prefix, runs the query and returns the DataAccess
 * object with the rows in _RetrieveDataSet.
 */
using System;


namespace IMS.InventoryData
{
public class TableProductCategory
{
    public TableProductCategory()
    {
    }

    public static Utility.Entity.DataAccess _RetrieveAllProductCategory(Utility.Entity.TableSystemConstants _systemConstants)
    {
        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "ProductCategory"
             );

        _dataAccess._SqlCommandString =
                @"SELECT               ProductCategory.ProductCategoryID,                   
                                       ProductCategory.ProductCategoryName,                 
                                       ProductCategory.FlagIsDeleted                                     
                 FROM                 @dorvaNiaDataPath.ProductCategory          ProductCategory   
                 WHERE               (ProductCategory.FlagBeDeleted = 0)                                
        
                 ORDER BY             ProductCategory.ProductCategoryName                               
                    ";

        // This query uses its own placeholder and a different prefix from the '@IMSInventory'
        // tables, so it reads from another schema.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@dorvaNiaDataPath",
         "DorvaNiae.dbo");

        // The rows are stored on the same object that is returned below.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        return (_dataAccess);
    }
}
}
