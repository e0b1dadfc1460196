/*
 * Reads and writes supplier records in the SupplierData table by building SQL text from fixed
 * templates. Each method gets a DataAccess object for the system constants, fills its
 * _SqlCommandString, swaps the '@IMSInventory' token for the schema prefix, then passes the object
 * to Utility.Data.DataAccess. Readers store rows in _RetrieveDataSet and return the whole object,
 * while the insert and update return its _ErrorMessage. Values enter the SQL only through string
 * replacement: text is trimmed and its single quotes doubled. _ReplaceFieldData is the one place
 * that maps entity fields onto the insert and update placeholders.
 */
using System;


using IMS.InventoryEntity;

namespace IMS.InventoryData
{
/// <summary>
/// Every method is static, so callers never need an instance, and the empty constructor holds no
/// state.
/// </summary>
public class TableSupplierData
{
    public TableSupplierData()
    {
    }



    /// <summary>
    /// Returns only the id and English name of active suppliers with a positive id, sorted by name,
    /// which is lighter than the full-column reads below.
    /// </summary>
    public static Utility.Entity.DataAccess _RetrieveASupplierDataNameID(Utility.Entity.TableSystemConstants _systemConstants)
    {

        // The table name given with the constants is SupplierData, the same table the query reads.
        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "SupplierData"
             );

        // The '@IMSInventory' marker in FROM is not valid SQL until the replacement two steps
        // below turns it into the schema prefix.
        _dataAccess._SqlCommandString =
                @"SELECT           SupplierData.supplierDataID,                          
                                   SupplierData.supplierEnglishName                             
                   FROM             @IMSInventory.SupplierData          SupplierData      

                   WHERE            (SupplierData.supplierDataID > 0)
                                    AND (SupplierData.isActive = 'true')

                   ORDER BY         SupplierData.supplierEnglishName      
                    ";
           
        // Replace changes every occurrence of the token, so one call covers the whole text; it has
        // to run after the template is assigned.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The query runs here, and its rows land in _RetrieveDataSet on the same object that
        // carries the settings and the SQL text.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        // Returning the whole object lets callers read both the data set and the command text that
        // was sent.
        return (_dataAccess);
    }


    /// <summary>
    /// Returns every supplier with a positive id, active or not, with category, city and trade
    /// payment names joined in. Unlike _RetrieveAllSupplierData, it has no isActive filter, so
    /// inactive suppliers still appear.
    /// </summary>
    public static Utility.Entity.DataAccess _RetrieveAllSupplierDataForEdit(Utility.Entity.TableSystemConstants _systemConstants)
    {

        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "SupplierData"
             );

        // All four joins are INNER JOINs, so a supplier is dropped if its account, category, city
        // or trade payment type id has no matching row. SupplierAccount adds no columns and is
        // joined only for that matching. The two category name columns are aliased so the result
        // set has distinct column names for them.
        _dataAccess._SqlCommandString =
                @"SELECT           SupplierData.supplierDataID,                                            
                                   SupplierData.supplierAccountID,                                         
                                   SupplierData.codeSupplierCategoryID,                                    
                                   CodeSupplierCategory.englishName     categoryEnglishName,               
                                   CodeSupplierCategory.unicodeName     categoryUnicodeName,               
                                   SupplierData.supplierUnicodeName,                                       
                                   SupplierData.supplierEnglishName,                                       
                                   SupplierData.supplierHomePage,                                          
                                   SupplierData.supplierEMail,                                             
                                   SupplierData.phoneAreaCode,                                             
                                   SupplierData.phoneNumber,                                               
                                   SupplierData.faxAreaCode,                                               
                                   SupplierData.faxNumber,                                                 
                                   SupplierData.additionalInformation,                                     
                                   SupplierData.unitNumber,                                                
                                   SupplierData.civicNumber,                                               
                                   SupplierData.streetName,                                                
                                   CodeCity.cityEnglishName,                                               
                                   CodeCity.cityChineseName,                                               
                                   SupplierData.postCode,                                                  
                                   SupplierData.codeCityID,                                                
                                   SupplierData.contactName,                                               
                                   SupplierData.contactExtension,                                          
                                   SupplierData.contactEMail,                                              
                                   SupplierData.cellAreaCode,                                              
                                   SupplierData.cellNumber,                                                
                                   TradePaymentType.tradePaymentEnglishName,                               
                                   TradePaymentType.tradePaymentUnicodeName,                               
                                   SupplierData.tradePaymentTypeID,                                        
                                   SupplierData.tollFreeAreaCode,                                          
                                   SupplierData.tollFreeNumber,                                            
                                   SupplierData.isActive,                                                  
                                   SupplierData.memo                                      
                                   
                     FROM             @IMSInventory.SupplierData          SupplierData       
    
                     INNER JOIN       @IMSInventory.SupplierAccount       SupplierAccount    
                         ON       SupplierData.supplierAccountID                             
                                    = SupplierAccount.supplierAccountID      
    
                     INNER JOIN       @IMSInventory.CodeSupplierCategory  CodeSupplierCategory       
                         ON       SupplierData.codeSupplierCategoryID                       
                                    = CodeSupplierCategory.codeSupplierCategoryID   
    
                     INNER JOIN       @IMSInventory.CodeCity              CodeCity           
                         ON               SupplierData.codeCityID                            
                                    = CodeCity.codeCityID                   
    
                     INNER JOIN       @IMSInventory.TradePaymentType      TradePaymentType   
                         ON       SupplierData.tradePaymentTypeID                            
                                    = TradePaymentType.tradePaymentTypeID   

                     WHERE            (SupplierData.supplierDataID > 0)          
            
                     ORDER BY         SupplierData.supplierEnglishName                             
                    ";

        // All five table references share the same token, and this one call replaces them all.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The rows from the joined query become the object's data set.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        // The caller gets the access object, not just the rows.
        return (_dataAccess);


    }


    /// <summary>
    /// Same columns, joins and order as _RetrieveAllSupplierDataForEdit, but limited to active
    /// suppliers; the two templates must be changed together when a column is added.
    /// </summary>
    public static Utility.Entity.DataAccess _RetrieveAllSupplierData(Utility.Entity.TableSystemConstants _systemConstants)
    {
        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "SupplierData"
             );

        // The only difference from the edit query is the isActive = 'true' condition, which
        // compares against the string 'true'.
        _dataAccess._SqlCommandString =
                @"SELECT           SupplierData.supplierDataID,                                            
                                   SupplierData.supplierAccountID,                                         
                                   SupplierData.codeSupplierCategoryID,                                    
                                   CodeSupplierCategory.englishName     categoryEnglishName,               
                                   CodeSupplierCategory.unicodeName     categoryUnicodeName,               
                                   SupplierData.supplierUnicodeName,                                       
                                   SupplierData.supplierEnglishName,                                       
                                   SupplierData.supplierHomePage,                                          
                                   SupplierData.supplierEMail,                                             
                                   SupplierData.phoneAreaCode,                                             
                                   SupplierData.phoneNumber,                                               
                                   SupplierData.faxAreaCode,                                               
                                   SupplierData.faxNumber,                                                 
                                   SupplierData.additionalInformation,                                     
                                   SupplierData.unitNumber,                                                
                                   SupplierData.civicNumber,                                               
                                   SupplierData.streetName,                                                
                                   CodeCity.cityEnglishName,                                               
                                   CodeCity.cityChineseName,                                               
                                   SupplierData.postCode,                                                  
                                   SupplierData.codeCityID,                                                
                                   SupplierData.contactName,                                               
                                   SupplierData.contactExtension,                                          
                                   SupplierData.contactEMail,                                              
                                   SupplierData.cellAreaCode,                                              
                                   SupplierData.cellNumber,                                                
                                   TradePaymentType.tradePaymentEnglishName,                               
                                   TradePaymentType.tradePaymentUnicodeName,                               
                                   SupplierData.tradePaymentTypeID,                                        
                                   SupplierData.tollFreeAreaCode,                                          
                                   SupplierData.tollFreeNumber,                                            
                                   SupplierData.isActive,                                                  
                                   SupplierData.memo                                             
                                   
                     FROM             @IMSInventory.SupplierData          SupplierData       
    
                     INNER JOIN       @IMSInventory.SupplierAccount       SupplierAccount    
                         ON       SupplierData.supplierAccountID                             
                                    = SupplierAccount.supplierAccountID      
    
                     INNER JOIN       @IMSInventory.CodeSupplierCategory  CodeSupplierCategory       
                         ON       SupplierData.codeSupplierCategoryID                       
                                    = CodeSupplierCategory.codeSupplierCategoryID   
    
                     INNER JOIN       @IMSInventory.CodeCity              CodeCity           
                         ON               SupplierData.codeCityID                            
                                    = CodeCity.codeCityID                   
    
                     INNER JOIN       @IMSInventory.TradePaymentType      TradePaymentType   
                         ON       SupplierData.tradePaymentTypeID                            
                                    = TradePaymentType.tradePaymentTypeID   

                     WHERE            (SupplierData.supplierDataID > 0)          
                                      AND (SupplierData.isActive = 'true')       
            
                     ORDER BY         SupplierData.supplierEnglishName                             
                    ";

        // The schema token is swapped only after the template is complete.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");


        // Suppliers that fail any INNER JOIN or the isActive filter are absent from this data set.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        // Callers read the rows from _RetrieveDataSet on the returned object.
        return (_dataAccess);
    }


    /// <summary>
    /// Searches active suppliers by English name or by phone number, as chosen by _substringIsName,
    /// and matches the search text anywhere inside that column.
    /// </summary>
    public static Utility.Entity.DataAccess _RetrieveSupplierNameIDBySubstring(Utility.Entity.TableSystemConstants _systemConstants,
                                                                               string _subString,
                                                                               bool _substringIsName)
    {
        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "SupplierData"
             );

        // True searches supplierEnglishName and false searches phoneNumber; apart from that, both
        // branches share the full supplier column list, joins and filters.
        if (_substringIsName)
        {
          // The '@subString' token already sits inside quotes in the LIKE, so the replacement
          // below supplies only the pattern text and not the quotes.
          _dataAccess._SqlCommandString =
                @"SELECT           SupplierData.supplierDataID,                                            
                                   SupplierData.supplierAccountID,                                         
                                   SupplierData.codeSupplierCategoryID,                                    
                                   CodeSupplierCategory.englishName     categoryEnglishName,               
                                   CodeSupplierCategory.unicodeName     categoryUnicodeName,               
                                   SupplierData.supplierUnicodeName,                                       
                                   SupplierData.supplierEnglishName,                                       
                                   SupplierData.supplierHomePage,                                          
                                   SupplierData.supplierEMail,                                             
                                   SupplierData.phoneAreaCode,                                             
                                   SupplierData.phoneNumber,                                               
                                   SupplierData.faxAreaCode,                                               
                                   SupplierData.faxNumber,                                                 
                                   SupplierData.additionalInformation,                                     
                                   SupplierData.unitNumber,                                                
                                   SupplierData.civicNumber,                                               
                                   SupplierData.streetName,                                                
                                   CodeCity.cityEnglishName,                                               
                                   CodeCity.cityChineseName,                                               
                                   SupplierData.postCode,                                                  
                                   SupplierData.codeCityID,                                                
                                   SupplierData.contactName,                                               
                                   SupplierData.contactExtension,                                          
                                   SupplierData.contactEMail,                                              
                                   SupplierData.cellAreaCode,                                              
                                   SupplierData.cellNumber,                                                
                                   TradePaymentType.tradePaymentEnglishName,                               
                                   TradePaymentType.tradePaymentUnicodeName,                               
                                   SupplierData.tradePaymentTypeID,                                        
                                   SupplierData.tollFreeAreaCode,                                          
                                   SupplierData.tollFreeNumber,                                            
                                   SupplierData.isActive,                                                  
                                   SupplierData.memo                                             
                                   
                     FROM             @IMSInventory.SupplierData          SupplierData       
    
                     INNER JOIN       @IMSInventory.SupplierAccount       SupplierAccount    
                         ON       SupplierData.supplierAccountID                             
                                    = SupplierAccount.supplierAccountID      
    
                     INNER JOIN       @IMSInventory.CodeSupplierCategory  CodeSupplierCategory       
                         ON       SupplierData.codeSupplierCategoryID                       
                                    = CodeSupplierCategory.codeSupplierCategoryID   
    
                     INNER JOIN       @IMSInventory.CodeCity              CodeCity           
                         ON               SupplierData.codeCityID                            
                                    = CodeCity.codeCityID                   
    
                     INNER JOIN       @IMSInventory.TradePaymentType      TradePaymentType   
                         ON       SupplierData.tradePaymentTypeID                            
                                    = TradePaymentType.tradePaymentTypeID   

                     WHERE            (supplierEnglishName LIKE '@subString')
                                      AND (SupplierData.supplierDataID > 0)          
                                      AND (SupplierData.isActive = 'true')       
            
                     ORDER BY         SupplierData.supplierEnglishName                             
                    ";
        }
        else
        {
             // This branch matches the name branch except that the LIKE is on phoneNumber, so
             // searching '555' finds any supplier whose stored number contains those digits.
             _dataAccess._SqlCommandString =
               @"SELECT           SupplierData.supplierDataID,                                             
                                   SupplierData.supplierAccountID,                                         
                                   SupplierData.codeSupplierCategoryID,                                    
                                   CodeSupplierCategory.englishName     categoryEnglishName,               
                                   CodeSupplierCategory.unicodeName     categoryUnicodeName,               
                                   SupplierData.supplierUnicodeName,                                       
                                   SupplierData.supplierEnglishName,                                       
                                   SupplierData.supplierHomePage,                                          
                                   SupplierData.supplierEMail,                                             
                                   SupplierData.phoneAreaCode,                                             
                                   SupplierData.phoneNumber,                                               
                                   SupplierData.faxAreaCode,                                               
                                   SupplierData.faxNumber,                                                 
                                   SupplierData.additionalInformation,                                     
                                   SupplierData.unitNumber,                                                
                                   SupplierData.civicNumber,                                               
                                   SupplierData.streetName,                                                
                                   CodeCity.cityEnglishName,                                               
                                   CodeCity.cityChineseName,                                               
                                   SupplierData.postCode,                                                  
                                   SupplierData.codeCityID,                                                
                                   SupplierData.contactName,                                               
                                   SupplierData.contactExtension,                                          
                                   SupplierData.contactEMail,                                              
                                   SupplierData.cellAreaCode,                                              
                                   SupplierData.cellNumber,                                                
                                   TradePaymentType.tradePaymentEnglishName,                               
                                   TradePaymentType.tradePaymentUnicodeName,                               
                                   SupplierData.tradePaymentTypeID,                                        
                                   SupplierData.tollFreeAreaCode,                                          
                                   SupplierData.tollFreeNumber,                                            
                                   SupplierData.isActive,                                                  
                                   SupplierData.memo                                             
                                   
                     FROM             @IMSInventory.SupplierData          SupplierData       
    
                     INNER JOIN       @IMSInventory.SupplierAccount       SupplierAccount    
                         ON       SupplierData.supplierAccountID                             
                                    = SupplierAccount.supplierAccountID      
    
                     INNER JOIN       @IMSInventory.CodeSupplierCategory  CodeSupplierCategory       
                         ON       SupplierData.codeSupplierCategoryID                       
                                    = CodeSupplierCategory.codeSupplierCategoryID   
    
                     INNER JOIN       @IMSInventory.CodeCity              CodeCity           
                         ON               SupplierData.codeCityID                            
                                    = CodeCity.codeCityID                   
    
                     INNER JOIN       @IMSInventory.TradePaymentType      TradePaymentType   
                         ON       SupplierData.tradePaymentTypeID                            
                                    = TradePaymentType.tradePaymentTypeID   

                     WHERE            (phoneNumber LIKE '@subString')
                                      AND (SupplierData.supplierDataID > 0)          
                                      AND (SupplierData.isActive = 'true')       
            
                     ORDER BY         SupplierData.supplierEnglishName                             
                    ";       
        }

        // The search text is trimmed, its single quotes are doubled so they stay inside the
        // literal, and it is wrapped in % for a contains match. For example, ' O'Hara ' becomes
        // LIKE '%O''Hara%'. Blank text becomes '%%', which matches every non-null value, and a
        // null string throws when Trim is called.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@subString",
                                                                              "%" + _subString.Trim().Replace("'", "''") + "%");

        // The schema token is swapped after the search pattern is in place.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The filtered, name-ordered rows are stored on the access object.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        // The whole access object is returned, as in the other readers.
        return (_dataAccess);
    }
    /// <summary>
    /// This overload matches on name and phone in one query: an active supplier is returned when
    /// its English name contains _subStringName or its phone number contains _subStringPhone.
    /// </summary>
    public static Utility.Entity.DataAccess _RetrieveSupplierNameIDBySubstring(Utility.Entity.TableSystemConstants _systemConstants,
                                                                               string _subStringName,
                                                                               string _subStringPhone)
    {
        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "SupplierData"
             );

      
        // The OR pair is grouped in parentheses so the id and isActive conditions apply to both
        // alternatives, not only to the phone match.
        _dataAccess._SqlCommandString =
                @"SELECT           SupplierData.supplierDataID,                                             
                                   SupplierData.supplierAccountID,                                         
                                   SupplierData.codeSupplierCategoryID,                                    
                                   CodeSupplierCategory.englishName     categoryEnglishName,               
                                   CodeSupplierCategory.unicodeName     categoryUnicodeName,               
                                   SupplierData.supplierUnicodeName,                                       
                                   SupplierData.supplierEnglishName,                                       
                                   SupplierData.supplierHomePage,                                          
                                   SupplierData.supplierEMail,                                             
                                   SupplierData.phoneAreaCode,                                             
                                   SupplierData.phoneNumber,                                               
                                   SupplierData.faxAreaCode,                                               
                                   SupplierData.faxNumber,                                                 
                                   SupplierData.additionalInformation,                                     
                                   SupplierData.unitNumber,                                                
                                   SupplierData.civicNumber,                                               
                                   SupplierData.streetName,                                                
                                   CodeCity.cityEnglishName,                                               
                                   CodeCity.cityChineseName,                                               
                                   SupplierData.postCode,                                                  
                                   SupplierData.codeCityID,                                                
                                   SupplierData.contactName,                                               
                                   SupplierData.contactExtension,                                          
                                   SupplierData.contactEMail,                                              
                                   SupplierData.cellAreaCode,                                              
                                   SupplierData.cellNumber,                                                
                                   TradePaymentType.tradePaymentEnglishName,                               
                                   TradePaymentType.tradePaymentUnicodeName,                               
                                   SupplierData.tradePaymentTypeID,                                        
                                   SupplierData.tollFreeAreaCode,                                          
                                   SupplierData.tollFreeNumber,                                            
                                   SupplierData.isActive,                                                  
                                   SupplierData.memo                                             
                                   
                     FROM             @IMSInventory.SupplierData          SupplierData       
    
                     INNER JOIN       @IMSInventory.SupplierAccount       SupplierAccount    
                         ON       SupplierData.supplierAccountID                             
                                    = SupplierAccount.supplierAccountID      
    
                     INNER JOIN       @IMSInventory.CodeSupplierCategory  CodeSupplierCategory       
                         ON       SupplierData.codeSupplierCategoryID                       
                                    = CodeSupplierCategory.codeSupplierCategoryID   
    
                     INNER JOIN       @IMSInventory.CodeCity              CodeCity           
                         ON               SupplierData.codeCityID                            
                                    = CodeCity.codeCityID                   
    
                     INNER JOIN       @IMSInventory.TradePaymentType      TradePaymentType   
                         ON       SupplierData.tradePaymentTypeID                            
                                    = TradePaymentType.tradePaymentTypeID   

                     WHERE       (    (supplierEnglishName LIKE '@subStringName')
                                	    OR (phoneNumber LIKE '@subStringPhone')
                                     )     
                                     
                                      AND (SupplierData.supplierDataID > 0)          
                                      AND (SupplierData.isActive = 'true')       
            
                     ORDER BY         SupplierData.supplierEnglishName                             
                    ";
        

        // Each token gets its own trimmed, quote-doubled text wrapped in %. Replace swaps every
        // occurrence, so neither token may be the start of the other; '@subStringName' and
        // '@subStringPhone' meet that rule.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@subStringName",
                                                                              "%" + _subStringName.Trim().Replace("'", "''") + "%");
        // An empty phone text gives LIKE '%%', which matches every non-null phone number, so the
        // OR then returns every such active supplier whatever the name text is.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@subStringPhone",
                                                                              "%" + _subStringPhone.Trim().Replace("'", "''") + "%");

        // The schema token is replaced last, after both search patterns are filled in.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The query runs once with both conditions, and the rows go into _RetrieveDataSet.
        _dataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_dataAccess);

        // Callers read the matches from the returned access object.
        return (_dataAccess);
    }





    /// <summary>
    /// Inserts one supplier row built from the entity and returns the data layer's _ErrorMessage;
    /// no data set is filled and no new id is read back.
    /// </summary>
    public static string _InsertNewSupplierData(Utility.Entity.TableSystemConstants _systemConstants,
                                                IMS.InventoryEntity.TableSupplierData _tableSupplierData)
    {


        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "SupplierData"
             );




        // The column list and VALUES list are matched by position, so a column added to one needs
        // a placeholder at the same position in the other. Numeric ids go unquoted and text values
        // quoted, with N'...' on the Unicode fields. isActive is quoted too and receives the text
        // '1' or '0'.
        _dataAccess._SqlCommandString =
                @"INSERT INTO          @IMSInventory.SupplierData ([supplierAccountID]
           ,[codeSupplierCategoryID]
           ,[supplierUnicodeName]
           ,[supplierEnglishName]
           ,[supplierHomePage]
           ,[supplierEMail]
           ,[phoneAreaCode]
           ,[phoneNumber]
           ,[faxAreaCode]
           ,[faxNumber]
           ,[additionalInformation]
           ,[unitNumber]
           ,[civicNumber]
           ,[streetName]
           ,[codeCityID]
           ,[postCode]
           ,[contactName]
           ,[contactExtension]
           ,[contactEMail]
           ,[cellAreaCode]
           ,[cellNumber]
           ,[tradePaymentTypeID]
           ,[tollFreeAreaCode]
           ,[tollFreeNumber]
           ,[APAccountNumber]
           ,[memo]
           ,[isActive])
                         VALUES              (@supplierAccountID,                               
                                              @codeSupplierClassified,                          
                                              N'@supplierChineseName',                          
                                              '@supplierEnglishName',                           
                                              N'@supplierHomePage',                             
                                              '@supplierEMail',                                 
                                              '@phoneAreaCode',                                 
                                              '@phoneNumber',                                   
                                              '@faxAreaCode',                                   
                                              '@faxNumber',                                     
                                              N'@additionalInformation',                        
                                              '@unitNumber',                                    
                                              '@civicNumber',                                   
                                              N'@streetName',                                   
                                              @codeCityID,                                      
                                              '@postCode',                                      
                                              N'@contactName',                                  
                                              '@contactExtension',                              
                                              '@contactEMail',                                  
                                              '@cellAreaCode',                                  
                                              '@cellNumber',                                    
                                              @tradePaymentTypeID,                              
                                              '@tollFreeAreaCode',                              
                                              '@tollFreeNumber',                                
                                              '@APAccountNumber',                               
                                              N'@memo',                                         
                                              '@isActive'   
                                              );                                          
                    ";

        // _ReplaceFieldData fills every field placeholder. For example, supplierChineseName feeds
        // supplierUnicodeName, and codeSupplierClassified feeds codeSupplierCategoryID.
        _dataAccess._SqlCommandString = _ReplaceFieldData(_dataAccess._SqlCommandString, _tableSupplierData);


        // The schema token in the INSERT INTO target is replaced after all field placeholders.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The statement goes through the write call rather than _RetrieveDataFromTable.
        Utility.Data.DataAccess._UpdatDataToTable(_dataAccess);

        // Whatever _ErrorMessage holds after the write is the method's only result.
        return (_dataAccess._ErrorMessage);

    }


    /// <summary>
    /// Overwrites every editable column of the supplier whose id is _SupplierDataID with the
    /// entity's values, and returns _ErrorMessage.
    /// </summary>
    public static string _UpdateSupplierData(Utility.Entity.TableSystemConstants _systemConstants,
                                             IMS.InventoryEntity.TableSupplierData _tableSupplierData)
    {

        Utility.Entity.DataAccess _dataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData
            (_systemConstants,
             "AgencyData"
             );

        // The update uses the insert's placeholder names so _ReplaceFieldData can fill both; only
        // supplierDataID in the WHERE clause is left for a separate step. If no row has that id,
        // the UPDATE changes nothing.
        _dataAccess._SqlCommandString =
                @"UPDATE               @IMSInventory.SupplierData                                                            
                             SET                  codeSupplierCategoryID   = @codeSupplierClassified,                     
                                                  supplierAccountID        = @supplierAccountID,                
                                                  supplierEnglishName      = '@supplierEnglishName',       
                                                  supplierUnicodeName      = N'@supplierChineseName',              
                                                  supplierHomePage         = N'@supplierHomePage',                 
                                                  supplierEMail            = '@supplierEMail',                     
                                                  phoneAreaCode            = '@phoneAreaCode',                     
                                                  phoneNumber              = '@phoneNumber',                       
                                                  faxAreaCode              = '@faxAreaCode',                       
                                                  faxNumber                = '@faxNumber',                         
                                                  additionalInformation    = N'@additionalInformation',            
                                                  unitNumber               = '@unitNumber',                        
                                                  civicNumber              = '@civicNumber',                       
                                                  streetName               = N'@streetName',                       
                                                  codeCityID               = @codeCityID,                          
                                                  postCode                 = '@postCode',                          
                                                  contactName              = N'@contactName',                      
                                                  contactExtension         = '@contactExtension',                  
                                                  contactEMail             = '@contactEMail',                      
                                                  cellAreaCode             = '@cellAreaCode',                      
                                                  cellNumber               = '@cellNumber',                        
                                                  APAccountNumber          = '@APAccountNumber',                   
                                                  memo                     = N'@memo',                             
                                                  tollFreeAreaCode         = '@tollFreeAreaCode',                  
                                                  tollFreeNumber           = '@tollFreeNumber',                    
                                                  tradePaymentTypeID       = @tradePaymentTypeID,                  
                                                  isActive                 = '@isActive'                          
             WHERE                supplierDataID           = @supplierDataID ;                        
                    ";

        // Shared field placeholders are filled first, exactly as for the insert.
        _dataAccess._SqlCommandString = _ReplaceFieldData(_dataAccess._SqlCommandString, _tableSupplierData);

        // The key goes in unquoted as a number; for example, id 42 gives WHERE supplierDataID =
        // 42. _ReplaceFieldData does not handle this token.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@supplierDataID",
                                                                              _tableSupplierData._SupplierDataID.ToString());


        // The schema token in the UPDATE target is replaced last.
        _dataAccess._SqlCommandString = _dataAccess._SqlCommandString.Replace("@IMSInventory",
         "TorveRix.Inv");

        // The update is sent through the same write call as the insert.
        Utility.Data.DataAccess._UpdatDataToTable(_dataAccess);

        // Callers check the returned _ErrorMessage to learn how the write went.
        return (_dataAccess._ErrorMessage);

    }



    /// <summary>
    /// Replaces each insert and update placeholder with the matching entity value and returns the
    /// new text. Strings are trimmed and have single quotes doubled, and ids go in through
    /// ToString. Every string field and the nested phone, fax, address, cell and toll-free objects
    /// must be non-null, or Trim or member access throws. Replace swaps every occurrence, so a new
    /// placeholder must not start with the text of one replaced before it.
    /// </summary>
    private static string _ReplaceFieldData(string _sqlCommandString, IMS.InventoryEntity.TableSupplierData _tableSupplierData)
    {
        // The account id is a number and is written without quotes.
        _sqlCommandString = _sqlCommandString.Replace("@supplierAccountID",
                                                      _tableSupplierData._SupplierAccountID.ToString());
        // The token is named codeSupplierClassified but carries _CodeSupplierCategoryID, which
        // ends up in codeSupplierCategoryID.
        _sqlCommandString = _sqlCommandString.Replace("@codeSupplierClassified",
                                                      _tableSupplierData._CodeSupplierCategoryID.ToString());
        // For example, ' A's Parts ' becomes A''s Parts, and the template's quotes make that the
        // literal 'A''s Parts'.
        _sqlCommandString = _sqlCommandString.Replace("@supplierEnglishName",
                                                     _tableSupplierData._SupplierEnglishName.Trim().Replace("'", "''"));
        // The Chinese name fills an N'' literal and is written to supplierUnicodeName.
        _sqlCommandString = _sqlCommandString.Replace("@supplierChineseName",
                                                      _tableSupplierData._SupplierChineseName.Trim().Replace("'", "''"));
        // The home page also goes into an N'' literal.
        _sqlCommandString = _sqlCommandString.Replace("@supplierHomePage",
                                                      _tableSupplierData._SupplierHomePage.Trim().Replace("'", "''"));
        // The supplier e-mail is plain quoted text.
        _sqlCommandString = _sqlCommandString.Replace("@supplierEMail",
                                                      _tableSupplierData._SupplierEMail.Trim().Replace("'", "''"));
        // The phone area code and number come from _SupplierPhone; phoneNumber is the column that
        // the phone searches match against.
        _sqlCommandString = _sqlCommandString.Replace("@phoneAreaCode",
                                                      _tableSupplierData._SupplierPhone.
                                                      _AreaCode.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@phoneNumber",
                                                      _tableSupplierData._SupplierPhone.
                                                      _PhoneNumber.Trim().Replace("'", "''"));
        // The fax parts come from _SupplierFax, which must be non-null.
        _sqlCommandString = _sqlCommandString.Replace("@faxAreaCode",
                                                      _tableSupplierData._SupplierFax.
                                                      _AreaCode.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@faxNumber",
                                                      _tableSupplierData._SupplierFax.
                                                      _PhoneNumber.Trim().Replace("'", "''"));
        // All address parts come from _SupplierAddress; additional information and street name are
        // Unicode literals.
        _sqlCommandString = _sqlCommandString.Replace("@additionalInformation",
                                                      _tableSupplierData._SupplierAddress.
                                                      _AdditionalInformation.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@unitNumber",
                                                      _tableSupplierData._SupplierAddress.
                                                      _UnitNumber.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@civicNumber",
                                                      _tableSupplierData._SupplierAddress.
                                                      _CivicNumber.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@streetName",
                                                      _tableSupplierData._SupplierAddress.
                                                      _StreetName.Trim().Replace("'", "''"));
        // The city id is numeric and unquoted. The reads use an INNER JOIN to CodeCity, so an id
        // with no CodeCity row hides the saved supplier from them.
        _sqlCommandString = _sqlCommandString.Replace("@codeCityID",
                                                      _tableSupplierData._SupplierAddress.
                                                      _CodeCityID.ToString());
        // _PostalCode fills the postCode placeholder.
        _sqlCommandString = _sqlCommandString.Replace("@postCode",
                                                      _tableSupplierData._SupplierAddress.
                                                      _PostalCode.Trim().Replace("'", "''"));
        // The contact name goes into an N'' literal; the extension and e-mail below are plain
        // quoted text.
        _sqlCommandString = _sqlCommandString.Replace("@contactName",
                                                      _tableSupplierData._ContactName.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@contactExtension",
                                                      _tableSupplierData._ContactExtension.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@contactEMail",
                                                      _tableSupplierData._ContactEmail.Trim().Replace("'", "''"));
        // The cell area code and number come from _ContactCell.
        _sqlCommandString = _sqlCommandString.Replace("@cellAreaCode",
                                                      _tableSupplierData._ContactCell.
                                                      _AreaCode.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@cellNumber",
                                                      _tableSupplierData._ContactCell.
                                                      _PhoneNumber.Trim().Replace("'", "''"));
        // _APAccountNumber is written by both insert and update, but none of the read queries here
        // select it.
        _sqlCommandString = _sqlCommandString.Replace("@APAccountNumber",
                                                      _tableSupplierData._APAccountNumber.Trim().Replace("'", "''"));
        // The memo is stored as a Unicode literal.
        _sqlCommandString = _sqlCommandString.Replace("@memo",
                                                      _tableSupplierData._Memo.Trim().Replace("'", "''"));
       
        _sqlCommandString = _sqlCommandString.Replace("@entryUser", _tableSupplierData._EntryUser.Replace("'", "''"));
        // The toll-free parts come from _TollFree, which must be non-null.
        _sqlCommandString = _sqlCommandString.Replace("@tollFreeAreaCode",
                                                      _tableSupplierData._TollFree.
                                                      _AreaCode.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@tollFreeNumber",
                                                      _tableSupplierData._TollFree.
                                                      _PhoneNumber.Trim().Replace("'", "''"));
        _sqlCommandString = _sqlCommandString.Replace("@entryDate",
                                                      _tableSupplierData._EntryDate.Replace("'", "''"));
        // The template already quotes this token, so true is written as '1' and false as '0'; the
        // reads filter on isActive = 'true'.
        if (_tableSupplierData._IsActive)
        {
            _sqlCommandString = _sqlCommandString.Replace("@isActive", "1");
        }
        else
        {
            _sqlCommandString = _sqlCommandString.Replace("@isActive", "0");
        }
        // The trade payment type id is numeric and unquoted; it must match a TradePaymentType row
        // for the supplier to appear in the joined reads.
        _sqlCommandString = _sqlCommandString.Replace("@tradePaymentTypeID",
                                                      _tableSupplierData._TradePaymentTypeID.ToString());


        return (_sqlCommandString);

    }

}
}
