/*
 * Loads the trade payment types as an id plus Unicode and English names, sorted by English name.
 * It builds the SELECT, swaps the '@IMSInventory' token for the schema prefix, runs the query and
 * returns the DataAccess object with the rows in _RetrieveDataSet.
 */
using System;


namespace IMS.InventoryData
{
public class TableTradePaymentType
{
    public TableTradePaymentType()
    {
    }

    public static Utility.Entity.DataAccess _RetrieveAllTradePaymentType(Utility.Entity.TableSystemConstants _systemConstants)
    {
        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "TradePaymentType"
             );

        // Only ids above zero come back; a supplier's tradePaymentTypeID must match one of these
        // rows to appear in the joined supplier reads.
        _dataAccess._SqlCommandString =
                @"SELECT                         TradePaymentType.tradePaymentTypeID,                  
                                                 TradePaymentType.tradePaymentUnicodeName,             
                                                 TradePaymentType.tradePaymentEnglishName              
                   FROM                           @IMSInventory.TradePaymentType              TradePaymentType 
    
                   WHERE                          TradePaymentType.tradePaymentTypeID > 0      
                       
                   ORDER BY                       TradePaymentType.tradePaymentEnglishName                       
                    ";

        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The rows are stored on the same object that is returned.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        return (_dataAccess);
    }




}
}
