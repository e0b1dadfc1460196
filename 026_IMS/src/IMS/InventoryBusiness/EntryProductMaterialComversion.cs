/*
 * Reads product categories, products, materials and product-to-material conversion rows from the
 * inventory data layer and copies them into DataTables with fixed columns for grids. The product
 * and material lookups pass their results to _ProductFromDatabaseToTable or
 * _MaterialFromDatabaseToTable. Those helpers name the returned table after the category id, or
 * "All" for the unfiltered product list. Stored text has doubled single quotes collapsed back to
 * one. _RetrieveMaterialData instead returns the data layer's first table unchanged.
 */
using System;

namespace IMS.InventoryBusiness
{
    /// <summary>
    /// All members are static and keep no state; each public method runs one data-layer query.
    /// </summary>
    public class EntryProductMaterialComversion
    {

        //manage Category data

        //To get data from database
        //To get data from database
        //To get data from database
        public static System.Data.DataTable _RetrieveAllProductCategory(Utility.Entity.TableSystemConstants _systemConstants)
        {
            //creat a datatable
            System.Data.DataTable _productCategoryDataTable = new System.Data.DataTable();
            // Errors from the data layer are not checked here. The method expects _RetrieveDataSet
            // to be non-null and reads the table named by _DataSetName.
            _productCategoryDataTable.Columns.Add("ProductCategoryID", typeof(string));
            _productCategoryDataTable.Columns.Add("ProductCategoryName", typeof(string));

            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableProductCategory._RetrieveAllProductCategory(_systemConstants);

            if (_elDataAccess._RetrieveDataSet.Tables.Count > 0)
            {
                foreach (System.Data.DataRow _productDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
                {
                    System.Data.DataRow _newRow = _productCategoryDataTable.NewRow();
                    _newRow["ProductCategoryID"] = _productDataRow["ProductCategoryID"].ToString();
                    // Doubled single quotes in the name become one, so "Chef''s" shows as
                    // "Chef's".
                    _newRow["ProductCategoryName"] = _productDataRow["ProductCategoryName"].ToString().Replace("''", "'");

                    _productCategoryDataTable.Rows.Add(_newRow);
                }
            }

            return _productCategoryDataTable;
        }


        //mange product data

        //To get data from database
        //To get data from database
        //To get data from database
        public static System.Data.DataTable _RetrieveProductDataByCategoryID(Utility.Entity.TableSystemConstants _systemConstants, string _categoryID)
        {
            // The category id is also passed on as the name of the returned table.
            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableProduct._RetrieveAllProduct(_systemConstants, _categoryID);

            return _ProductFromDatabaseToTable(_elDataAccess, _categoryID);
        }

        //To get data from database
        //To get data from database
        //To get data from database
        public static System.Data.DataTable _RetrieveProductData(Utility.Entity.TableSystemConstants _systemConstants)
        {
            // Lists products of every category; the returned table is named "All".
            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableProduct._RetrieveAllProduct(_systemConstants);

            return _ProductFromDatabaseToTable(_elDataAccess, "All");
        }


        //Convert data from Database to dataGridView
        private static System.Data.DataTable _ProductFromDatabaseToTable(Utility.Entity.DataAccess _elDataAccess, string _categoryID)
        {
            //creat a datatable
            System.Data.DataTable _productDataTable = new System.Data.DataTable(_categoryID);
            // Both product lookups get these four string columns whatever the query returns.
            _productDataTable.Columns.Add("ProductID", typeof(string));
            _productDataTable.Columns.Add("ProductCategoryID", typeof(string));
            _productDataTable.Columns.Add("ProductName", typeof(string));
            _productDataTable.Columns.Add("ProductName2", typeof(string));


            // As in the category lookup, _RetrieveDataSet is expected to be non-null here; an
            // empty table list yields an empty table that still has its columns.
            if (_elDataAccess._RetrieveDataSet.Tables.Count > 0)
            {
                foreach (System.Data.DataRow _productDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
                {
                    System.Data.DataRow _newRow = _productDataTable.NewRow();
                    _newRow["ProductID"] = _productDataRow["ProductID"].ToString();
                    _newRow["ProductCategoryID"] = _productDataRow["ProductCategoryID"].ToString();
                    // Names are trimmed before doubled quotes are collapsed, so padding from
                    // fixed-width columns is removed.
                    _newRow["ProductName"] = _productDataRow["ProductName"].ToString().Trim().Replace("''", "'");
                    _newRow["ProductName2"] = _productDataRow["ProductName2"].ToString().Trim().Replace("''", "'");


                    _productDataTable.Rows.Add(_newRow);
                }
            }

            return _productDataTable;
        }



        //manage material data
        //manage material data
        //To get data from database
        //To get data from database
        //To get data from database
        public static System.Data.DataTable _RetrieveMaterialDataByCategoryID(Utility.Entity.TableSystemConstants _systemConstants, string _categoryID)
        {
            // The material query is filtered by category, and the category id also names the
            // returned table.
            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableMaterialData._RetrieveMaterialDataByCategoryID(_systemConstants, _categoryID);

            return _MaterialFromDatabaseToTable(_elDataAccess, _categoryID);

        }

        //To get data from database
        //To get data from database
        //To get data from database
        public static System.Data.DataTable _RetrieveMaterialData(Utility.Entity.TableSystemConstants _systemConstants)
        {
            // Unlike the other lookups, the result is not reshaped. A non-null data set is
            // expected to hold at least one table, and a null one gives a new DataTable with no
            // columns.
            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableMaterialData._RetrieveMaterialData(_systemConstants);

            if (_elDataAccess._RetrieveDataSet != null)

                return _elDataAccess._RetrieveDataSet.Tables[0];
            else
                return new System.Data.DataTable();

        }



        //Convert data from Database to dataGridView
        private static System.Data.DataTable _MaterialFromDatabaseToTable(Utility.Entity.DataAccess _elDataAccess, string _categoryID)
        {
            //creat a datatable
            System.Data.DataTable _materialDataTable = new System.Data.DataTable(_categoryID);
            // These six string columns are all a caller can rely on; any other column the query
            // returns is dropped.
            _materialDataTable.Columns.Add("MaterialDataID", typeof(string));
            _materialDataTable.Columns.Add("MaterialEnglishName", typeof(string));
            _materialDataTable.Columns.Add("MaterialUnicodeName", typeof(string));
            _materialDataTable.Columns.Add("CodeMaterialCategoryID", typeof(string));
            _materialDataTable.Columns.Add("CodeMaterialUnitIDInStock", typeof(string));
            _materialDataTable.Columns.Add("CurrentLevelsInventory", typeof(string));

            // This helper checks for a null data set, so a failed query yields an empty table that
            // still has its columns.
            if (_elDataAccess._RetrieveDataSet != null && _elDataAccess._RetrieveDataSet.Tables.Count > 0)
            {
                foreach (System.Data.DataRow _materialDataRow in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
                {
                    System.Data.DataRow _newRow = _materialDataTable.NewRow();

                    _newRow["MaterialDataID"] = _materialDataRow["MaterialDataID"].ToString();
                    // Both names are trimmed and have doubled single quotes collapsed back to one.
                    _newRow["MaterialEnglishName"] = _materialDataRow["MaterialEnglishName"].ToString().Trim().Replace("''", "'");
                    _newRow["MaterialUnicodeName"] = _materialDataRow["MaterialUnicodeName"].ToString().Trim().Replace("''", "'");
                    _newRow["CodeMaterialCategoryID"] = _materialDataRow["CodeMaterialCategoryID"].ToString();
                    _newRow["CodeMaterialUnitIDInStock"] = _materialDataRow["CodeMaterialUnitIDInStock"].ToString();
                    _newRow["CurrentLevelsInventory"] = _materialDataRow["CurrentLevelsInventory"].ToString();

                    _materialDataTable.Rows.Add(_newRow);
                }
            }

            return _materialDataTable;
        }



        //manage ProductMaterialConversion
        //manage ProductMaterialConversion
        //manage ProductMaterialConversion

        //To get products' variate by productID and priceTypeID
        //To get products' variate by productID and priceTypeID
        //To get products' variate by productID and priceTypeID
        public static System.Data.DataTable _RetrieveProductMaterialComversionByProductID(Utility.Entity.TableSystemConstants _systemConstants, int _productID, int _PriceTypeID,out string _message)
        {
            // One row per conversion of the product under the given price type.
            System.Data.DataTable _productMaterialConversionDataTable = new System.Data.DataTable();

            _productMaterialConversionDataTable.Columns.Add("productMaterialConversionID", typeof(string));
            _productMaterialConversionDataTable.Columns.Add("ProductID", typeof(string));
            _productMaterialConversionDataTable.Columns.Add("PriceTypeID", typeof(string));
            _productMaterialConversionDataTable.Columns.Add("MaterialDataID", typeof(string));
            _productMaterialConversionDataTable.Columns.Add("QuantityPerUnit", typeof(decimal));
            _productMaterialConversionDataTable.Columns.Add("MaterialUnitID", typeof(int));
           // The two flag columns are not read from the database; they are set below for each row.
           _productMaterialConversionDataTable.Columns.Add("IsRetrieveFromDataBase", typeof(bool));
           _productMaterialConversionDataTable.Columns.Add("IsInDataGrid", typeof(bool));

            Utility.Entity.DataAccess _elDataAccess = IMS.InventoryData.TableProductMaterialConversion._RetrieveProductMaterialComversionByProductID(_systemConstants, _productID,_PriceTypeID);

            // The message is copied even when rows come back, and rows are still read whenever a
            // data set with tables exists.
            _message = _elDataAccess._ErrorMessage;
            if (_elDataAccess._RetrieveDataSet != null && _elDataAccess._RetrieveDataSet.Tables.Count > 0)
            {
                foreach (System.Data.DataRow _productMaterailConversion in _elDataAccess._RetrieveDataSet.Tables[_elDataAccess._DataSetName].Rows)
                {
                    System.Data.DataRow _newRow = _productMaterialConversionDataTable.NewRow();

                    _newRow["productMaterialConversionID"] = _productMaterailConversion["productMaterialConversionID"].ToString();
                    _newRow["ProductID"] = _productMaterailConversion["ProductID"].ToString();
                    _newRow["PriceTypeID"] = _productMaterailConversion["PriceTypeID"].ToString();
                    _newRow["MaterialDataID"] = _productMaterailConversion["MaterialDataID"].ToString();
                    _newRow["MaterialUnitID"] = _productMaterailConversion["MaterialUnitID"].ToString();
                    // An empty QuantityPerUnit makes Convert.ToDecimal throw a FormatException.
                    _newRow["QuantityPerUnit"] = Convert.ToDecimal(_productMaterailConversion["QuantityPerUnit"].ToString());

                    // Every row here came from the database, so IsRetrieveFromDataBase is always
                    // true on rows from this method.
                    _newRow["IsRetrieveFromDataBase"] = true;

                    // A zero quantity marks the conversion as not shown in the grid. For example
                    // "0.000" gives 0, so IsInDataGrid is false; "1.5" gives true.
                    if (Convert.ToDecimal(_productMaterailConversion["QuantityPerUnit"].ToString()) == 0)
                    {
                        _newRow["IsInDataGrid"] = false;
                    }
                    else
                    {
                        _newRow["IsInDataGrid"] = true;
                    }


                    _productMaterialConversionDataTable.Rows.Add(_newRow);
                }
            }

            // With no data set, the table comes back empty but still has its eight columns.
            return _productMaterialConversionDataTable;

        }//end


        



    }//end EntryProductMaterialComversion
}//end namespace
