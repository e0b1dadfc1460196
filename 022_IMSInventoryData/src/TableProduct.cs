/*
 * Reads rows from the Product table, always excluding rows whose FlagBeDeleted is not 0. Two
 * overloads build the same SELECT, and one of them narrows it to a single product category. Each
 * replaces the @intelliConsolDataPath token with a fixed database-and-schema prefix, runs the
 * query through the shared Utility.Data helper, and returns the DataAccess with _RetrieveDataSet
 * filled, ordered by ProductName.
 */
using System;
using Utility.Entity;
using System.Data.Sql;
using System.Data.SqlClient;
namespace IMS.InventoryData
{
    public class  TableProduct
    {
        #region Code Table Product
        public TableProduct()
        {
        }
        /// <summary>
        /// The category is compared as a quoted string literal. For example, "7" yields
        /// Product.ProductCategoryID = '7'.
        /// </summary>
        public static DataAccess _RetrieveAllProduct(TableSystemConstants _systemConstants, string _productCategoryID)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "Product");
            string strCommand = "SELECT               Product.ProductCategoryID,                                           Product.ProductName,                                                 Product.ProductName2,                                                Product.ProductID                               FROM                 @intelliConsolDataPath.Product  Product         WHERE               (FlagBeDeleted=0 And Product.ProductCategoryID = '@productCategoryID' )ORDER BY             Product.ProductName                             ";

            _elDataAccess._SqlCommandString = strCommand;
            // A null category makes String.Replace delete the token, leaving an empty quoted
            // literal in the filter.
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@productCategoryID", _EscapeSqlText(_productCategoryID));
            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@intelliConsolDataPath", "IntelliConsole.dbo".ToString());

            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            return _elDataAccess;
        }
        /// <summary>
        /// Returns every product not flagged for deletion, across all categories.
        /// </summary>
        public static DataAccess _RetrieveAllProduct(TableSystemConstants _systemConstants)
        {
            DataAccess _elDataAccess = Utility.Data.AssignDataBaseInformation._AssignAccessDataBaseData(_systemConstants, "Product");
            string strCommand = "SELECT               Product.ProductCategoryID,                                           Product.ProductName,                                                 Product.ProductName2,                                                Product.ProductID                               FROM                 @intelliConsolDataPath.Product  Product         WHERE               (FlagBeDeleted=0)ORDER BY             Product.ProductName                             ";
            _elDataAccess._SqlCommandString = strCommand;

            _elDataAccess._SqlCommandString = _elDataAccess._SqlCommandString.Replace("@intelliConsolDataPath", "IntelliConsole.dbo".ToString());

            _elDataAccess._RetrieveDataSet = Utility.Data.DataAccess._RetrieveDataFromTable(_elDataAccess);
            return _elDataAccess;
        }
        /// <summary>
        /// Doubles single quotes so that an apostrophe in the category value stays inside its
        /// literal. Null passes through unchanged.
        /// </summary>
        private static string _EscapeSqlText(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        #endregion
    }
}
