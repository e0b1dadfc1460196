/*
 * Loads every supplier account as an id plus Chinese and English names, sorted by English name. It
 * follows the same build, replace-token, run and return steps as the other table readers.
 */
using System;


namespace IMS.InventoryData
{
public class TableSupplierAccount
{
    public TableSupplierAccount()
    {
    }


    public static Utility.Entity.DataAccess _RetrieveAllSupplierAccountDetailData(Utility.Entity.TableSystemConstants _systemConstants)
    {

        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "SupplierAccount"
             );

        // There is no WHERE clause, so unlike the other code lists every row comes back, including
        // any with an id of zero or below.
        _dataAccess._SqlCommandString =
                @"SELECT                         SupplierAccount.supplierAccountID,                                              
                                                 SupplierAccount.supplierAccountChineseName,                                     
                                                 SupplierAccount.supplierAccountEnglishName                       
                   FROM                           @IMSInventory.SupplierAccount              SupplierAccount       
        
                   ORDER BY                       SupplierAccount.supplierAccountEnglishName                       
                    ";

        // Every '@IMSInventory' occurrence becomes the schema prefix in one call, and this must
        // happen before the query runs.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The result set is attached to the returned access object.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        return (_dataAccess);
    }




}
}
