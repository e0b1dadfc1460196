/*
 * Builds SQL text for the ProductMaterialConversion table by putting values into placeholder
 * tokens with string Replace, then runs it through the DataAccess object from
 * AssignDataBaseInformation. Read, upsert, delete and update each create their own DataAccess, so
 * nothing is shared between calls. Reads return the whole DataAccess with its dataset filled, and
 * writes return only its error message. Token substitution always runs before the schema prefix is
 * filled in.
 */
using System;
using Utility.Entity;
namespace IMS.InventoryData
{
    public class TableProductMaterialConversion
    {
        public TableProductMaterialConversion() { }
        /// <summary>
        /// Filters rows by product and price type and returns the DataAccess, so the caller reads
        /// both _RetrieveDataSet and any error state from it.
        /// </summary>
        public static DataAccess _RetrieveProductMaterialComversionByProductID(TableSystemConstants _systemConstants, int _productID, int _PriceTypeID)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "ProductMaterialConversion");
            string strCommand = "SELECT               ProductMaterialConversion.productMaterialConversionID,                                        ProductMaterialConversion.productID,                                                          ProductMaterialConversion.materialDataID,                                                     ProductMaterialConversion.QuantityPerUnit,                                                     ProductMaterialConversion.PriceTypeID,                                                     ProductMaterialConversion.MaterialUnitID                                   FROM                 @inventoryDataPath.ProductMaterialConversion   ProductMaterialConversion WHERE               (productID = @productID And PriceTypeID=@PriceTypeID)                                                  ";

            _elDataAccess._SqlCommandString = strCommand;
            // Both ids are ints, so they go in unquoted as plain digits: productID 12 and
            // PriceTypeID 3 give WHERE (productID = 12 And PriceTypeID=3).
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@productID", _productID.ToString());
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@PriceTypeID", _PriceTypeID.ToString());

            // Replaces the path token with a fixed database-and-schema prefix, so the table is not
            // looked up under the connection's default schema.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@inventoryDataPath", "IntelliInventory.Inv".ToString());

            // The filled dataset is stored on the same object that is returned, so one round trip
            // carries both the query and its result.
            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            return _elDataAccess;
        }
        /// <summary>
        /// Acts as an upsert keyed on product, material and price type: it updates quantity and
        /// unit on a matching row, or inserts a new row when none matched.
        /// </summary>
        public static string _InsertProductMaterialComversion(TableSystemConstants _systemConstants,
            string _productID, string _materialDataID, string _materialUnitID, string _quantityPerUnit, string _PriceTypeID)
        {

            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "ProductMaterialComversion");
            // Both statements run as one batch, so @@ROWCOUNT sees the UPDATE just before it; none
            // of the Replace tokens match @@ROWCOUNT, so it reaches the server unchanged.
            string strCommand = "UPDATE               @IMSInvntory.ProductMaterialConversion                                   SET                  QuantityPerUnit = '@quantityPerUnit',MaterialUnitID= '@materialUnitID' WHERE                (productID = '@productID'  And  materialDataID = '@materialDataID' And  PriceTypeID= '@PriceTypeID') ;      " + Environment.NewLine +
                                "if @@ROWCOUNT=0 " + Environment.NewLine +
                                "INSERT INTO          @IMSInvntory.ProductMaterialConversion                                                      (productID, materialDataID,materialUnitID, QuantityPerUnit,PriceTypeID)               VALUES              ('@productID', '@materialDataID','@materialUnitID', '@quantityPerUnit','@PriceTypeID'   ) ; ";


            _elDataAccess._SqlCommandString = strCommand;
            // Every value sits inside single quotes in the template, so each one is passed through
            // _EscapeSqlText first: a unit value 5'x becomes '5''x'.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@productID", _EscapeSqlText(_productID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@materialDataID", _EscapeSqlText(_materialDataID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@materialUnitID", _EscapeSqlText(_materialUnitID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@PriceTypeID", _EscapeSqlText(_PriceTypeID));

            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@quantityPerUnit", _EscapeSqlText(_quantityPerUnit));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInvntory", "IntelliInventory.Inv".ToString());

            // The call gives back no row count; failures are reported only through _ErrorMessage,
            // which is null or empty when there is no error, depending on DataAccess.
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Deletes using the same three-column key the upsert matches on, so it removes exactly the
        /// row that upsert would have written for that key.
        /// </summary>
        public static string _DeleteProductMaterialComversion(TableSystemConstants _systemConstants,
            string _productID, string _materialDataID, string _PriceTypeID)
        {

            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "ProductMaterialComversion");
            string strCommand = "Delete From          @IMSInvntory.ProductMaterialConversion                                   WHERE                (productID = '@productID' And  materialDataID = '@materialDataID' And  PriceTypeID= '@PriceTypeID')       " + Environment.NewLine;

            _elDataAccess._SqlCommandString = strCommand;
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@productID", _EscapeSqlText(_productID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@materialDataID", _EscapeSqlText(_materialDataID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@PriceTypeID", _EscapeSqlText(_PriceTypeID));

            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInvntory", "IntelliInventory.Inv".ToString());

            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Targets a single row by its productMaterialConversionID and changes only the quantity,
        /// leaving the unit and key columns as they are.
        /// </summary>
        public static string _UpdateProductMaterialComversion(TableSystemConstants _systemConstants,
             string _quantityPerUnit, string _productMaterialConversionID)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "ProductMaterialComversion");
            string strCommand = "UPDATE                        @IMSInvntory.ProductMaterialConversion                          SET                           quantityPerUnit = '@quantityPerUnit'                            WHERE                        (productMaterialConversionID = '@productMaterialConversionID' )  ";

            _elDataAccess._SqlCommandString = strCommand;
            // The quantity is substituted before the id token; its quoted text reaches the server
            // as a string, which the server converts to the column's type.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@quantityPerUnit", _EscapeSqlText(_quantityPerUnit));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@productMaterialConversionID", _EscapeSqlText(_productMaterialConversionID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@IMSInvntory", "IntelliInventory.Inv".ToString());
            Utility.Data.DataAccess._UpdatDataToTable(_elDataAccess);
            return _elDataAccess._ErrorMessage;
        }
        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted literal. A null value stays
        /// null, and string.Replace with a null replacement removes the token, so the column
        /// receives an empty literal ''.
        /// </summary>
        private static string _EscapeSqlText(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }


    }
}
