/*
 * Wraps one stored combo selection record and adds lazy loading of the products it offers and of
 * the main product it is attached to, plus the database calls that read, save and link it.
 * Properties read and write through the wrapped ComboSelectionInfo, so a caller edits them and
 * then calls Insert or Update to store the record. Offered items come from detail rows, where a
 * row flagged as a category becomes a placeholder Product whose ProductCategoryID is 0. AddItem,
 * AddOpenItem and IsInclude read that same 0 as the category marker. Most data methods log the
 * exception message and rethrow a generic ApplicationException, but getItems logs and returns
 * whatever it has gathered.
 */
#define DEBUG
#define TRACE

using System;
using System.Collections.Generic;
using BELVANIA.Data;
using System.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// A combo meal selection is one of the selections of a combo meal.
    /// </summary>
    [Serializable]
    public class ComboSelection
    {
        #region Properties
        /// <summary>
        /// Backing record behind every property in the Interface region. The parameterless
        /// constructor fills it with a fresh info object, and the other constructor stores whatever
        /// it is given.
        /// </summary>
        private ComboSelectionInfo comboSelection = null;

        /// <summary>
        /// Item collection.
        /// </summary>
        private List<Product> items = null;
        /// <summary>
        /// Set to true only by the constructor that takes an existing info record. Insert does not
        /// change it on this instance.
        /// </summary>
        private bool isPersistent = false;

        /// <summary>
        /// The product object of the combo product to which this combo
        /// selection applies.
        /// </summary>
        private Product mainProduct = null;
        #endregion


        #region Data access objects
        /// <summary>
        /// Shared DAL used by Get(int) and delete. Several other methods create a new
        /// ComboSelectionDAL or detail DAL for each call instead.
        /// </summary>
        private readonly ComboSelectionDAL dal = new ComboSelectionDAL();
        /// <summary>
        /// Detail rows linking this selection to its offered products or categories, used by
        /// getItems, GetComboSelections and RemoveItem.
        /// </summary>
        private readonly ComboSelectionProductDetailDAL cspd =
            new ComboSelectionProductDetailDAL();
        /// <summary>
        /// Rows linking this selection to its main product, used by getMainProduct and unAssociate.
        /// </summary>
        private readonly ProductComboSelectionDetailDAL pcsd =
            new ProductComboSelectionDetailDAL();
        #endregion


        /// <summary>
        /// Builds an unsaved selection with an empty record, so IsPersistent stays false.
        /// </summary>
        public ComboSelection()
        {
            comboSelection = new ComboSelectionInfo();
        }

        /// <summary>
        /// Wraps a record already read from the database and marks it persistent. LoadStatus is
        /// called here but its body is empty.
        /// </summary>
        public ComboSelection(ComboSelectionInfo comboSelection)
        {
            this.comboSelection = comboSelection;
            isPersistent = true;
            LoadStatus();
        }

        /// <summary>
        /// Returns the backing record object itself, which Insert, Update and delete hand straight
        /// to the DAL.
        /// </summary>
        private ComboSelectionInfo getInfoObject()
        {
            return comboSelection;
        }

        #region Interface
        public Int32 Id
        {
            get { return comboSelection.ComboSelectionID; }
            set { comboSelection.ComboSelectionID = value; }
        }

        public Int32 SelectionNumber
        {
            get { return comboSelection.SelectionNumber; }
            set { comboSelection.SelectionNumber = value; }
        }

        public String SelectionName
        {
            get { return comboSelection.SelectionName; }
            set { comboSelection.SelectionName = value; }
        }

        public Int32 MinimumSelection
        {
            get { return comboSelection.MinimumSelection; }
            set { comboSelection.MinimumSelection = value; }
        }

        public Int32 MaximumSelection
        {
            get { return comboSelection.MaximumSelection; }
            set { comboSelection.MaximumSelection = value; }
        }

        public Int32 DefaultProductID
        {
            get { return comboSelection.DefaultProductID; }
            set { comboSelection.DefaultProductID = value; }
        }

        /// <summary>
        /// Empty; it runs only from the record-taking constructor.
        /// </summary>
        public void LoadStatus()
        {                        
        }

        /// <summary>
        /// Items offered in this selection.
        /// </summary>
        public List<Product> Items
        {
            get
            {
                // Reloads when the cache is null or empty. A selection with no items therefore
                // queries the database on every read, and assigning an empty list or null forces a
                // reload on the next read.
                if (items == null || items.Count < 1)
                    items = getItems(this);
                return items;
            }
            set
            {
                items = value;
            }
        }

        /// <summary>
        /// Refresh items.
        /// </summary>
        public void RefreshItems()
        {
            // Reloads unconditionally and replaces any list assigned through the Items setter.
            items = getItems(this);
        }

        /// <summary>
        /// If the object is saved in database.
        /// </summary>
        public bool IsPersistent
        {
            // There is no setter, so only the record-taking constructor can make this true.
            get { return isPersistent; }
        }

        /// <summary>
        /// The product to which the selection applies.
        /// </summary>
        public Product MainProduct
        {
            get
            {
                // A null result is not cached, so every read retries the lookup until a main
                // product is found or Associate sets one.
                if (mainProduct == null)
                {
                    mainProduct = getMainProduct(this);
                }
                return mainProduct;
            }
        }
        #endregion


        #region Data access
        /// <summary>
        /// Get all combo meal selections.
        /// </summary>
        public List<ComboSelection> Get()
        {
            try
            {
                List<ComboSelection> combSelections = new List<ComboSelection>();
                // Reads every selection, with null as the DAL argument, and wraps each record in a
                // persistent ComboSelection.
                List<ComboSelectionInfo> list = new ComboSelectionDAL().GetComboSelectionInfos(null);
                if (list != null && list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        combSelections.Add(new ComboSelection(list[i]));
                    }
                    return combSelections;
                }
                // Returns null rather than an empty list when nothing is found, unlike
                // GetByProductID, so callers must check for null.
                return null;
            }
            catch (Exception ex)
            {
                // Only the message text is logged, and the thrown ApplicationException carries no
                // inner exception, so the original stack trace is not passed on.
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't retrieve the combo product info.");
            }
        }
        public List<ComboSelection> GetByProductID(Int32 ProductID)
        {
            try
            {
                List<ComboSelection> combSelections = new List<ComboSelection>();
                List<ComboSelectionInfo> list = new ComboSelectionDAL().GetComboSelectionInfosByProductID(ProductID);
                if (list != null && list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        combSelections.Add(new ComboSelection(list[i]));
                    }
                }

                // Always returns a list, which is empty when the product has no selections.
                return combSelections;
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't retrieve the combo product info.");
            }
        }

        
        /// <summary>
        /// Does not read this instance's state; callers such as GetComboSelections call it on a
        /// throwaway instance. Returns null when no record has the id.
        /// </summary>
        public ComboSelection Get(Int32 comboSelectionId)
        {
            try
            {
                ComboSelectionInfo info = dal.GetComboSelection(comboSelectionId);
                if (info != null)
                    return new ComboSelection(info);                
                return null;
            }
            catch(Exception ex)
            {
                String s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't retrieve the combo product info.");
            }
        }

        public ComboSelection Insert()
        {
            try
            {
                ComboSelectionDAL d = new ComboSelectionDAL();                
                // Sends this object's own record to the DAL. The result is wrapped in a new
                // persistent ComboSelection, while this instance stays non-persistent.
                ComboSelectionInfo info = d.Insert(getInfoObject());
                ComboSelection ret = null;
                if (info != null)
                    ret = new ComboSelection(info);   
                return ret;
            }
            catch (Exception ex)
            {
                String s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't save the combo product info.");
            }

        }

        public void Update()
        {
            try
            {
                ComboSelectionDAL d = new ComboSelectionDAL();
                // Writes the current record without checking IsPersistent first.
                d.Update(getInfoObject());                
            }
            catch (Exception ex)
            {
                String s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't save the combo product info.");
            }
        }

        /// <summary>
        /// Logs under the tag "MC", unlike the other methods, which use "BELVANIA".
        /// </summary>
        private void delete()
        {
            try
            {
                dal.Delete(getInfoObject());
            }
            catch (Exception ex)
            {
                String s = ex.Message;
                Utility.WriteErrorLog(s, "MC");
                throw new ApplicationException("Application error:Can't delete the combo product info.");
            }
        }


        /// <summary>
        /// Select item list.
        /// </summary>
        /// <param name="cs">The combo selection whose items are read.</param>
        /// <returns>The items of the selection.</returns>
        public List<Product> getItems(ComboSelection cs)
        {
            // Created before the try block, so a failure part way through still returns the items
            // gathered so far.
            List<Product> selectionItems = new List<Product>();
            List<ComboSelectionProductDetailInfo> detailInfoArray;
            try
            {
                detailInfoArray = cspd.GetByComboSelection(cs.Id);
                foreach (ComboSelectionProductDetailInfo detailInfo in detailInfoArray)
                {
                    // For a category row, ProductID holds a category id. A placeholder Product is
                    // built with that id, the category's name and ProductCategoryID 0, which
                    // AddItem and IsInclude later read as "this is a category".
                    if (detailInfo.FlagIsCategoryID)
                    {
                        ProductCategory pc = ProductCategory.GetCategory(detailInfo.ProductID);
                        Product item = new Product();
                        item.Id = detailInfo.ProductID;
                        item.Name = pc.Name;
                        item.ProductCategoryID = 0;
                        selectionItems.Add(item);
                    }
                    else
                    {
                        // A product id that Get cannot find is skipped, so the list can be shorter
                        // than the detail rows.
                        Product item = new Product().Get(detailInfo.ProductID);
                        if (item != null)
                        {
                            selectionItems.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                string s = ex.Message;
                // The error is swallowed here: callers get a partial or empty list and no
                // exception.
                Utility.WriteErrorLog(s, "BELVANIA");                
            }
            return selectionItems;
        }


        /// <summary>
        /// Get all relative combo meal selections for specified product.
        /// </summary>
        /// <param name="productItem">The product to look up.</param>
        /// <returns>The combo selections that include the product.</returns>
        public List<ComboSelection> GetComboSelections(Product productItem)
        {
            List<ComboSelectionProductDetailInfo> infoList;
            List<ComboSelection> list;
            try
            {
                // Each detail row that references the product leads to one selection lookup, and
                // rows whose selection no longer exists are dropped.
                infoList = cspd.GetByProduct(productItem.Id);
                list = new List<ComboSelection>();
                foreach (ComboSelectionProductDetailInfo info in infoList)
                {
                    ComboSelection cs = new ComboSelection().Get(info.ComboSelectionID);
                    if (cs != null)
                        list.Add(cs);
                }
                return list;
            }
            catch (Exception ex)
            {           
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException(
                    "Application error:Can't retrieve the product's relative combo selection info.");
            }
        }
        public DataTable GetLeyout(int ProductId)
        {
            // Forwards the call with -1 as the category argument; the overload below passes the
            // caller's category.
            return new ComboSelectionProductDetailDAL().GetLeyout(ProductId,-1);
        }
        public DataTable GetLeyout(int ProductId,int CategoryID)
        {
            return new ComboSelectionProductDetailDAL().GetLeyout(ProductId,CategoryID);
        }
        /// <summary>
        /// Select main product.
        /// </summary>
        /// <param name="cs">The combo selection whose main product is read.</param>
        /// <returns>The main product, or null.</returns>
        private Product getMainProduct(ComboSelection cs)
        {
            try
            {
                // Only one main-product link is read for the selection, and a missing link yields
                // null.
                ProductComboSelectionDetailInfo info  = pcsd.GetByComboSelection(cs.Id);
                Product product = null;
                if (info != null)
                    product = new Product().Get(info.ProductID);                
                return product;
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't retrieve the combo product info.");
            }
        }

        /// <summary>
        /// Combo products are rejected with false before any database call.
        /// </summary>
        public bool AddItem(Product product)
        {
            //An combo meal cannot includes another combo meal.
            if (product.FlagIsCombo)
                return false;

            ComboSelectionProductDetailInfo info = new ComboSelectionProductDetailInfo();
            info.ComboSelectionID = Id;
            info.ProductID = product.Id;
            // Reading Items may first load them from the database. With 3 existing items the new
            // row gets sequence number 4, and an existing row that is updated is renumbered the
            // same way.
            info.ItemSequenceNumber = Items.Count + 1;
            // A Product with ProductCategoryID 0, such as a placeholder built by getItems, is
            // saved as a category row.
            info.FlagIsCategoryID = product.ProductCategoryID == 0;
            info.FlagBeDeleted = false;
            try
            {
                // Upsert keyed on the selection and product ids: an existing row is updated,
                // otherwise a new one is inserted.
                if (new ComboSelectionProductDetailDAL().IsExist(String.Format("ComboSelectionID={0} and ProductID={1}", info.ComboSelectionID, info.ProductID)))
                {
                    new ComboSelectionProductDetailDAL().Update(info);
                }
                else
                {
                    new ComboSelectionProductDetailDAL().Insert(info);
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't save the combo product info.");
            }            
            // The cached Items list is not changed; once it has been loaded and is not empty, the
            // new item shows only after RefreshItems.
            return true;
        }

        
        /// <summary>
        /// Returns 0 for combo products. Otherwise it returns the detail id that the info object
        /// holds after the inserts.
        /// </summary>
        public int AddOpenItem(Product product)
        {
            //An combo meal cannot includes another combo meal.
            if (product.FlagIsCombo)
                return 0;

            ComboSelectionProductDetailInfo info = new ComboSelectionProductDetailInfo();
            info.ComboSelectionID = Id;
            info.ProductID = product.Id;
            info.ItemSequenceNumber = Items.Count + 1;
            info.FlagIsCategoryID = product.ProductCategoryID == 0;
            info.FlagBeDeleted = false;
            try
            {
                // Inserts only when IsExistInIC finds no row. When a row exists, nothing is
                // written and the returned id is whatever the new info object holds by default.
                if (!new ComboSelectionProductDetailDAL().IsExistInIC(String.Format("ComboSelectionID={0} and ProductID={1}", info.ComboSelectionID, info.ProductID)))
                {
                    new ComboSelectionProductDetailDAL().Insert(info,ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                    // The second insert, on the local terminal, runs only if the console insert
                    // left a positive id on info, so it depends on Insert writing the id back.
                    if (info.ComboSelectionProductDetailID > 0)
                    {
                        new ComboSelectionProductDetailDAL().Insert(info,ConnectionPool.ConnectionPool.LocalTerminalNumber);
                    }
               }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't save the combo product info.");
            }

            return info.ComboSelectionProductDetailID;
        }

        
        /// <summary>
        /// Remove an item from combo meal.
        /// </summary>
        /// <param name="product">The item to remove.</param>
        /// <returns>True when the item was removed.</returns>
        public bool RemoveItem(Product product)
        {            
            // The delete is keyed only on the selection id and product id; the other detail fields
            // are left unset.
            ComboSelectionProductDetailInfo info = new ComboSelectionProductDetailInfo();
            info.ComboSelectionID = Id;
            info.ProductID = product.Id;
            try
            {
                cspd.Delete(info);
            }
            catch (Exception ex)
            {            
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error:Can't delete the combo product info.");
            }

            // List.Remove uses Product's equality, so unless Product overrides Equals only the
            // same instance is removed. Reading Items here may also load a fresh list that already
            // reflects the delete.
            Items.Remove(product);
            return true;
        }
        /// <summary>
        /// Removes the main-product link row for the given product, not an offered item. It has no
        /// try/catch, so DAL errors reach the caller unwrapped, and it returns true whenever no
        /// exception is thrown.
        /// </summary>
        public bool Delete(int ProductID)
        {
            new ProductComboSelectionDetailDAL().Delete(string.Format("ComboSelectionID={0} AND ProductID={1}", Id, ProductID));
            return true;
        }
        /// <summary>
        /// Upserts the link between this selection and a main product, carrying this selection's
        /// SelectionNumber, then caches the product so MainProduct does not query again.
        /// </summary>
        public bool Associate(Product mainProduct)
        {
            ProductComboSelectionDetailInfo info = new ProductComboSelectionDetailInfo();
            info.ComboSelectionID = Id;
            info.ProductID = mainProduct.Id;
            info.SelectionNumber = SelectionNumber;
            info.FlagBeDeleted = false;
            try
            {
                if (new ProductComboSelectionDetailDAL().IsExist(String.Format("ComboSelectionID={0} and ProductID={1}", info.ComboSelectionID, info.ProductID)))
                {
                    new ProductComboSelectionDetailDAL().Update(info);
                }
                else
                {
                    new ProductComboSelectionDetailDAL().Insert(info);
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Utility.WriteErrorLog(s, "BELVANIA");
                throw new ApplicationException("Application error: Can't delete the combo product info.");
            }
            this.mainProduct = mainProduct;
               
            return true;
        }


        /// <summary>
        /// Unassociate a combo selection with a main product.
        /// </summary>
        /// <param name="mainProduct">The main product to unassociate.</param>
        private void unAssociate(Product mainProduct)
        {
            // A null argument is ignored. Otherwise the link row is deleted and the cached main
            // product is cleared, so the next MainProduct read queries again.
            if (mainProduct != null)
            {
                ProductComboSelectionDetailInfo info = new ProductComboSelectionDetailInfo();
                info.ComboSelectionID = Id;
                info.ProductID = mainProduct.Id;
                try
                {
                    pcsd.Delete(info);
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                    Utility.WriteErrorLog(s, "BELVANIA");
                    throw new ApplicationException("Application error: Can't delete the combo product info.");
                }
                this.mainProduct = null;                    
            }
        }
        #endregion


        public bool IsInclude(Product product)
        {
            // Category placeholders, which have ProductCategoryID 0, are never reported as
            // included. Other products are matched by id against Items, which may load from the
            // database.
            if (product.ProductCategoryID == 0)
                return false;

            foreach (Product item in Items)
            {
                if (item.Id == product.Id)
                    return true;
            }
            return false;
        }
        
        #region Overriden methods

        public override string ToString()
        {
            // Returns the selection name as is, which may be null for a new selection.
            return SelectionName;
        }
        #endregion    
    }
}
