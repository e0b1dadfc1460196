/*
 * Wraps a ProductInfo record as a point-of-sale product: most properties read and write straight
 * through to that record, while sold-out state, price and selection lists live only on the
 * wrapper. Price is worked out on each read through ProductPrice, or forced to zero for
 * all-you-can-eat orders. Queries, inserts, updates and deletes go through ProductDAL; failures
 * are written to the error log and rethrown as ApplicationException. The full product list and the
 * product groups per category are kept in the shared Cache, and the full list is reloaded once its
 * "Product.UpdateTime" entry is more than 60 seconds old. Modifier groups, combo selections and
 * the promotion are loaded lazily on first read, and a product can bind itself to a WinForms
 * Button.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// Binary serialization of a Product also needs every field type, including ProductInfo,
    /// ModifierGroup, Promotion and ComboSelection, to be serializable.
    /// </summary>
    [Serializable]
    public class Product
    {
        /// <summary>
        /// Backing record behind nearly every property. The parameterless constructor creates a new
        /// one. The other constructor keeps the caller's instance, so setters change that same
        /// object.
        /// </summary>
        private ProductInfo product = null;

        /// <summary>
        /// Kept only on this wrapper and never written into ProductInfo, so it is lost when a
        /// product is rebuilt from the database.
        /// </summary>
        private bool _FlagIsSoldOut = false;
        /// <summary>
        /// Each instance starts with its own empty lists, but Clone hands the same list objects to
        /// the copy.
        /// </summary>
        public List<Product> SelectedModifierItems = new List<Product>();
        public List<Product> SelectedComboItems = new List<Product>();
        /// <summary>
        /// Set only through the write-only CurrentOrderIsAyce property. Price reads it to decide
        /// whether to return zero.
        /// </summary>
        private bool _CurrentOrderIsAyce = false;
        #region Properties : Map to database columns
        /// <summary>
        /// Returns the live backing record, not a copy, so update and insert send the current
        /// property values as they are.
        /// </summary>
        private ProductInfo getInfoObject()
        {
            return product;
        }
        public int Id
        {
            get { return product.ProductID; }
            set { product.ProductID = value; }
        }
        public int DefaultOptionCategoryID
        {
            get { return product.DefaultOptionCategoryID; }
            set { product.DefaultOptionCategoryID = value; }
        }
        public string ProductNumber
        {
            get { return product.ProductNumber; }
            set { product.ProductNumber = value; }
        }
        public string Name
        {
            get { return product.ProductName; }
            set { product.ProductName = value; }
        }
        public string PinYin
        {
            get { return product.PinYin; }
            set { product.PinYin = value; }
        }
        public string Name2
        {
            get { return product.ProductName2; }
            set { product.ProductName2 = value; }
        }
        public string Description
        {
            get { return product.Description; }
            set { product.Description = value; }
        }
        public int TaxGroupID
        {
            get { return product.TaxGroupID; }
            set { product.TaxGroupID = value; }
        }
        public int ProductCategoryID
        {
            get { return product.ProductCategoryID; }
            set { product.ProductCategoryID = value; }
        }
        public int ComboPriceType
        {
            get { return product.ComboPriceType; }
            set { product.ComboPriceType = value; }
        }
        public int ProductSizeID
        {
            get { return product.ProductSizeID; }
            set { product.ProductSizeID = value; }
        }
        public int ProductUnitID
        {
            get { return product.ProductUnitID; }
            set { product.ProductUnitID = value; }
        }
        public int ImageID
        {
            get { return product.ImageID; }
            set { product.ImageID = value; }
        }
        public int ProductTypeCodeID
        {
            get { return product.ProductTypeCodeID; }
            set { product.ProductTypeCodeID = value; }
        }
        public string BarCodeNumber
        {
            get { return product.BarCodeNumber; }
            set { product.BarCodeNumber = value; }
        }
        public string ImageFile
        {
            get { return product.ImageFile; }
            set { product.ImageFile = value; }
        }
        public string TaxExemptCode
        {
            get { return product.TaxExemptCode; }
            set { product.TaxExemptCode = value; }
        }
        public bool FlagActiveProduct
        {
            get { return product.FlagActiveProduct; }
            set { product.FlagActiveProduct = value; }
        }
        public bool FlagHalfOrder
        {
            get { return product.FlagHalfOrder; }
            set { product.FlagHalfOrder = value; }
        }
        public bool FlagModifier
        {
            get { return product.FlagModifier; }
            set { product.FlagModifier = value; }
        }
        public bool FlagDiscountAllowed
        {
            get { return product.FlagDiscountAllowed; }
            set { product.FlagDiscountAllowed = value; }
        }
        public bool FlagAddPriceToCombo
        {
            get { return product.FlagAddPriceToCombo; }
            set { product.FlagAddPriceToCombo = value; }
        }
        public bool FlagAuthorizedForSale
        {
            get { return product.FlagAuthorizedForSale; }
            set { product.FlagAuthorizedForSale = value; }
        }
        public bool FlagCalculatePriceFromCollection
        {
            get { return product.FlagCalculatePriceFromCollection; }
            set { product.FlagCalculatePriceFromCollection = value; }
        }
        public bool FlagIsDeleted
        {
            get { return product.FlagIsDeleted; }
            set { product.FlagIsDeleted = value; }
        }
        public bool FlagBeDeleted
        {
            get { return product.FlagBeDeleted; }
            set { product.FlagBeDeleted = value; }
        }
        public DateTime CreateDate
        {
            get { return product.CreateDate; }
            set { product.CreateDate = value; }
        }
        public DateTime UpdateDate
        {
            get { return product.UpdateDate; }
            set { product.UpdateDate = value; }
        }
        public bool FlagIsCombo
        {
            get { return product.FlagIsCombo; }
            set { product.FlagIsCombo = value; }
        }
        public int PrinterID
        {
            get { return product.PrinterID; }
            set { product.PrinterID = value; }
        }
        public int PrinterID2
        {
            get { return product.PrinterID2; }
            set { product.PrinterID2 = value; }
        }
        public int PrinterID3
        {
            get { return product.PrinterID3; }
            set { product.PrinterID3 = value; }
        }
        public bool FlagOpenItem
        {
            get { return product.FlagOpenItem; }
            set { product.FlagOpenItem = value; }
        }
        public bool IsAyce
        {
            get { return product.IsAyce; }
            set { product.IsAyce = value; }
        }
        public bool FlagPrintSeparately
        {
            get { return product.FlagPrintSeparately; }
            set { product.FlagPrintSeparately = value; }
        }
        public decimal MaxQtyCustomer
        {
            get { return product.MaxQtyCustomer; }
            set { product.MaxQtyCustomer = value; }
        }
        public decimal MaxQtyTable
        {
            get { return product.MaxQtyTable; }
            set { product.MaxQtyTable = value; }
        }
        public bool FlagQuantityDisplay
        {
            get { return product.FlagQuantityDisplay; }
            set { product.FlagQuantityDisplay = value; }
        }
        public string PrintColor
        {
            get { return product.PrintColor; }
            set { product.PrintColor = value; }
        }
        public bool FlagIsShortcut
        {
            get { return product.FlagIsShortcut; }
            set { product.FlagIsShortcut = value; }
        }
        public bool FlagDisableKitchenPrinting
        {
            get { return product.FlagDisableKitchenPrinting; }
            set { product.FlagDisableKitchenPrinting = value; }
        }
        public bool FlagPrintToProduct
        {
            get { return product.FlagPrintToProduct; }
            set { product.FlagPrintToProduct = value; }
        }
        /// <summary>
        /// Unlike its neighbours, this property reads and writes the in-memory field instead of the
        /// ProductInfo record.
        /// </summary>
        public bool FlagIsSoldOut
        {
            get { return _FlagIsSoldOut; }
            set { _FlagIsSoldOut = value; }
        }
        public string KitchenPrintName
        {
            get { return product.KitchenPrintName; }
            set { product.KitchenPrintName = value; }
        }
        public string KitchenPrintName2
        {
            get { return product.KitchenPrintName2; }
            set { product.KitchenPrintName2 = value; }
        }
        public bool FlagQualifyingPreparedFoodAndBeverage
        {
            get { return product.FlagQualifyingPreparedFoodAndBeverage; }
            set { product.FlagQualifyingPreparedFoodAndBeverage = value; }
        }
        public bool FlagCombinationWithQualifyingProduct
        {
            get { return product.FlagCombinationWithQualifyingProduct; }
            set { product.FlagCombinationWithQualifyingProduct = value; }
        }
        public bool FlagAutoSetOption
        {
            get { return product.FlagAutoSetOption; }
            set { product.FlagAutoSetOption = value; }
        }
        public int RelatedProductGroupID
        {
            get { return product.RelatedProductGroupID; }
            set { product.RelatedProductGroupID = value; }
        }
        public int ProductGroupID
        {
            get { return product.ProductGroupID; }
            set { product.ProductGroupID = value; }
        }
        public bool FlagTracking
        {
            get { return product.FlagTracking; }
            set { product.FlagTracking = value; }
        }
        public bool FlagPrintFollowConfirm
        {
            get { return product.FlagPrintFollowConfirm; }
            set { product.FlagPrintFollowConfirm = value; }
        }
        public bool FlagAllowGift
        {
            get { return product.FlagAllowGift; }
            set { product.FlagAllowGift = value; }
        }
        public bool FlagNetShopEnabled
        {
            get { return product.FlagNetShopEnabled; }
            set { product.FlagNetShopEnabled = value; }
        }
        public bool FlagShowRelatedProduct
        {
            // True when at least one related product group row exists for this product's Id. The
            // lookup is cached under "RelatedProductGroup.{Id}". A null result from the database
            // is not cached, so it is queried again on the next read.
            get
            {
                DataTable groups = null;
                string keyName = string.Format("RelatedProductGroup.{0}", Id);
                object cached = Cache.Get(keyName);
                if (!Cache.ContainsKey(keyName))
                {
                    // A throwaway Product is used only to reach the data layer. The product's own
                    // Id is passed as the group id.
                    groups = new Product().GetRelatedProductGroups(Id);
                    if (groups != null)
                        Cache.Set(keyName, groups);
                }
                else if (cached != null)
                {
                    // A cached table is reused as it is. A key that is present but holds null
                    // leaves groups null, so the property returns false.
                    groups = (DataTable)cached;
                }
                return groups != null && groups.Rows.Count > 0;
            }
        }

        #endregion

        #region Constructors
        public Product()
        {
            product = new ProductInfo();
        }
        public Product(ProductInfo product)
        {
            this.product = product;
            // Runs the status hook after wrapping an existing record. The hook currently has an
            // empty body.
            LoadStatus();
        }
        #endregion

        /// <summary>
        /// Price cache written by getRelatedPrice, by SetPrice and by Clone. For open items only
        /// SetPrice or Clone sets it.
        /// </summary>
        private decimal price = 0;
        private bool isNoPrice = true;
        private bool priceIsUpdate = false;

        /// <summary>
        /// 加載數據狀態
        /// </summary>
        public void LoadStatus()
        {

        }
        /// <summary>
        /// Write-only. The owning order sets it so that Price can zero out all-you-can-eat items.
        /// </summary>
        public bool CurrentOrderIsAyce
        {
            set
            {
                _CurrentOrderIsAyce = value;
            }
        }
        public Product Clone()
        {
            // Builds a new Product with its own fresh ProductInfo and copies selected properties
            // across. Properties not assigned here, such as PinYin, FlagBeDeleted and
            // FlagQuantityDisplay, stay as a new ProductInfo has them.
            Product clone = new Product();
            // Only the list references are copied. Adding a modifier or combo item to the clone
            // also adds it to the original.
            clone.SelectedModifierItems = SelectedModifierItems;
            clone.SelectedComboItems = SelectedComboItems;
            clone.ComboPriceType = ComboPriceType;
            clone.ImageFile = ImageFile;
            clone.BarCodeNumber = BarCodeNumber;
            clone.CreateDate = CreateDate;
            clone.FlagIsSoldOut = FlagIsSoldOut;
            clone.Description = Description;
            clone.FlagActiveProduct = FlagActiveProduct;
            clone.FlagAddPriceToCombo = FlagAddPriceToCombo;
            clone.FlagAuthorizedForSale = FlagAuthorizedForSale;
            clone.FlagCalculatePriceFromCollection = FlagCalculatePriceFromCollection;
            clone.FlagDiscountAllowed = FlagDiscountAllowed;
            clone.FlagHalfOrder = FlagHalfOrder;
            clone.FlagIsCombo = FlagIsCombo;
            clone.FlagIsDeleted = FlagIsDeleted;
            clone.FlagModifier = FlagModifier;
            clone.FlagOpenItem = FlagOpenItem;
            clone.FlagPrintSeparately = FlagPrintSeparately;
            clone.DefaultOptionCategoryID = DefaultOptionCategoryID;
            clone.Id = Id;
            clone.ImageID = ImageID;
            clone.IsAyce = IsAyce;
            // Copies the private cached price straight into the field, so an open item keeps a
            // price set by SetPrice.
            clone.price = price;
            clone.Name = Name;
            clone.Name2 = Name2;
            clone.KitchenPrintName = KitchenPrintName;
            clone.KitchenPrintName2 = KitchenPrintName2;
            clone.PrinterID = PrinterID;
            clone.PrinterID2 = PrinterID2;
            clone.PrinterID3 = PrinterID3;
            clone.FlagPrintFollowConfirm = FlagPrintFollowConfirm;
            clone.ProductCategoryID = ProductCategoryID;
            clone.ProductNumber = ProductNumber;
            clone.ProductSizeID = ProductSizeID;
            clone.ProductTypeCodeID = ProductTypeCodeID;
            clone.ProductUnitID = ProductUnitID;
            // This must come after FlagModifier is copied, because the RelatedModifierGroup setter
            // ignores the value unless FlagModifier is already true.
            clone.RelatedModifierGroup = RelatedModifierGroup;
            clone.TaxExemptCode = TaxExemptCode;
            clone.TaxGroupID = TaxGroupID;
            clone.UpdateDate = UpdateDate;
            clone.MaxQtyCustomer = MaxQtyCustomer;
            clone.MaxQtyTable = MaxQtyTable;
            clone.PrintColor = PrintColor;
            clone.FlagDisableKitchenPrinting = FlagDisableKitchenPrinting;
            clone.FlagTracking = FlagTracking;
            clone.FlagCombinationWithQualifyingProduct = FlagCombinationWithQualifyingProduct;
            clone.FlagQualifyingPreparedFoodAndBeverage = FlagQualifyingPreparedFoodAndBeverage;
            clone.FlagPrintToProduct = FlagPrintToProduct;
            clone.RelatedProductGroupID = RelatedProductGroupID;
            clone.ProductGroupID = ProductGroupID;
            return clone;
        }
        public bool NoPrice
        {
            // Runs a price lookup first, and that lookup clears isNoPrice before the flag is read.
            get
            {
                getRelatedPrice();
                return isNoPrice;
            }
        }

        public decimal Price
        {
            // Price is recomputed on every read, so each read may cost a database lookup.
            get
            {
                // Both the order and the product must be all-you-can-eat. Example: an
                // all-you-can-eat order reading an all-you-can-eat product with type code 2 gets
                // 0. With type code 3 it falls through to the normal lookup.
                if (_CurrentOrderIsAyce && product.IsAyce)
                {
                    if (ProductTypeCodeID != 3)
                    {
                        return 0;
                    }
                }
                getRelatedPrice();
                return price;
            }
        }
        /// <summary>
        /// Sets the cached price directly. For an open item this is the only value Price returns,
        /// because getRelatedPrice skips the lookup when FlagOpenItem is true.
        /// </summary>
        public void SetPrice(decimal price)
        {
            this.price = price;
        }

        /// <summary>
        /// Returns an empty string when the upper-cased unit name is found at a position after the
        /// first character of the tilde-separated list. Otherwise it returns the unit name
        /// unchanged. Example: a unit of "kg" becomes "KG", is found, and yields "". Matching is by
        /// substring, and each call queries the database once through UnitName.
        /// </summary>
        public string IsQtyForWeigth()
        {
            //{單位:高斤,公斤,市斤,兩,克}
            if ("~斤~公斤~市斤~两~克~KG~G~".IndexOf(UnitName.ToUpper()) > 0)
            { return String.Empty; }
            else
                return UnitName;
        }

        private void getRelatedPrice()
        {
            // Open items keep whatever price is already cached. Every other product builds a new
            // ProductPrice helper and asks it for the current price on each call.
            if (!FlagOpenItem)
                price = new ProductPrice(this).GetCurrentPrice(this);
            isNoPrice = false;
            priceIsUpdate = true;
        }


        /*獲取所有分店銷售對應的售罄產品商*/
        public List<int> GetSlodOut()
        {
            // Thin public wrapper over the private loader, which logs any failure and rethrows it.
            return getSlodOut();
        }


        /*保存所有分店銷售對應的售罄產品商*/
        public int SaveSlodOut(int id, string TerminalNumber, int UserID)
        {
            // Returns the data layer's integer result unchanged. Any failure is logged and
            // replaced with an ApplicationException carrying a fixed message.
            try
            {
                return new ProductDAL().SaveSlodOut(id, TerminalNumber, UserID);
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;

                Utility.WriteErrorLog(exMessage, "SaveSlodOut");

                throw new ApplicationException("Application error:Can't obtain the SaveSlodOut info.");
            }
        }

        /*清空所有分店銷售對應的售罄產品商*/
        public bool ClearAllSlodOut(string TerminalNumber)
        {
            try
            {
                // Returns the data layer's success flag. Exceptions are logged and rethrown as
                // ApplicationException, so a caller sees either a bool or an exception.
                return new ProductDAL().ClearAllSlodOut(TerminalNumber);
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;

                Utility.WriteErrorLog(exMessage, "ClearAllSlodOut");

                throw new ApplicationException("Application error:Can't obtain the ClearAllSlodOut info.");
            }
        }


        /*獲取數據庫所有售罄產品*/
        private List<int> getSlodOut()
        {
            try
            {
                // Returns the data layer's list of sold-out product ids as it is.
                List<int> result = new ProductDAL().GetSlodOutProducts();
                return result;
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;

                Utility.WriteErrorLog(exMessage, "SlodOutProducts");

                throw new ApplicationException("Application error:Can't obtain the SlodOutProducts info.");
            }
        }

        private string getUnit(int UnitID)
        {
            try
            {
                // Builds the condition text " MeasureUnitID={n}" from the integer id. Example:
                // unit 5 gives " MeasureUnitID=5".
                string result = new ProductDAL().getUnit(string.Format(" MeasureUnitID={0}", UnitID));
                return result;
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;

                // The log entry includes both the error and the condition so the failing unit id
                // can be traced.
                Utility.WriteErrorLog(string.Format("Error:{0} Cond:{1}", exMessage, string.Format(" MeasureUnitID={0}", UnitID)), "new Product().GetUnit");

                throw new ApplicationException("Application error:Can't obtain the product Unit.");
            }
        }

        #region Instance methods finding product info from the database
        /*獲取促銷組下的產品共億*/
        public DataTable GetRelatedProductGroups(int RelatedProductGroupID)
        {
            // Every call goes to the data layer with no caching here. FlagShowRelatedProduct adds
            // caching on top of this call.
            return new ProductDAL().GetRelatedProductGroups(RelatedProductGroupID);
        }

        /*獲取產品限制設定*/
        public DataTable GetProductRestrictions()
        {
            return new ProductDAL().GetProductRestrictions();
        }
        
        /*獲取產品限制設定詳情*/
        public DataTable GetRestrictionDetails()
        {
            return new ProductDAL().GetRestrictionDetails();
        }
        
        /*獲取被限制的產品*/
        public DataTable GetRestrictionProducts()
        {
            return new ProductDAL().GetRestrictionProducts();
        }
        /*獲取銷售組以外的產品*/
        public DataTable GetProductGroups(int CategoryID)
        {
            // Goes to the database on every call. GetProductGroupsForPos is the cached variant of
            // the same query.
            return new ProductDAL().GetProductGroups(CategoryID);
        }
        
        public DataTable GetProductGroupsForPos(int CategoryID)
        {
            // Looks up the table cached per category under "GetProductGroups.CategoryID.{id}".
            // Once loaded, it is reused for that key, and this method sets no refresh time.
            DataTable result = new DataTable();
            if (Cache.ContainsKey("GetProductGroups.CategoryID." + CategoryID.ToString()))
            {
                result = (DataTable)Cache.Get("GetProductGroups.CategoryID." + CategoryID.ToString());
            }
            else
            {
                // Whatever the data layer returns, including null, is cached and handed back.
                result = new ProductDAL().GetProductGroups(CategoryID);
                Cache.Set("GetProductGroups.CategoryID." + CategoryID.ToString(), result);
            }
            return result;
        }

        /*共通查詢*/
        public List<Product> get(string condition)
        {
            // Turns each ProductInfo row from the condition query into a Product in the same
            // order. A null condition is passed through, as GetAll does.
            try
            {
                List<ProductInfo> aList = new ProductDAL().GetProductInfosForIC(condition);
                List<Product> results = new List<Product>();
                foreach (ProductInfo item in aList)
                {
                    results.Add(new Product(item));
                }

                return results;
            }
            catch (Exception ex)
            {
                // Unlike the other helpers, the rethrown exception carries the original message
                // and the condition text, not a fixed message.
                string exMessage = string.Format("Error:{0} Cond:{1}", ex.Message, condition);
                Utility.WriteErrorLog(exMessage, "Product get");

                throw new ApplicationException(exMessage);
            }
        }
        /*共通查詢 By產品代碼*/
        public List<Product> getForIC(string condition)
        {
            try
            {
                // Calls the same data-layer method as get(string), so the two return the same
                // products for the same condition.
                List<ProductInfo> aList = new ProductDAL().GetProductInfosForIC(condition);
                List<Product> results = new List<Product>();
                foreach (ProductInfo item in aList)
                {
                    results.Add(new Product(item));
                }

                return results;
            }
            catch (Exception ex)
            {
                string exMessage = string.Format("Error:{0} Cond:{1}", ex.Message, condition);
                Utility.WriteErrorLog(exMessage, "Product get");

                throw new ApplicationException(exMessage);
            }
        }
        private List<Product> get(string condition, int count)
        {
            try
            {
                // Same wrapping as get(string), but through GetProductInfos with a row count.
                List<ProductInfo> aList = new ProductDAL().GetProductInfos(condition, count);
                List<Product> results = new List<Product>();
                foreach (ProductInfo item in aList)
                {
                    results.Add(new Product(item));
                }

                return results;
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;
                Utility.WriteErrorLog(string.Format("Error:{0} Cond:{1}", exMessage, condition), "Product get count");
                throw new ApplicationException("Application error:Can't obtain the product info.");
            }
        }

        private Product getOne(string condition)
        {
            try
            {
                // Returns null when no row matches, so callers of GetForIC and GetActiveProductBy…
                // must check for null.
                ProductInfo p = new ProductDAL().GetProductInfo(condition);
                if (p != null)
                    return new Product(p);
                return null;
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;
                Utility.WriteErrorLog(string.Format("Error:{0} Cond:{1}", exMessage, condition), "Product getOne");
                throw new ApplicationException("Application error:Can't obtain the product info.");
            }
        }

        private void delete(string condition)
        {
            try
            {
                // The condition is passed through unchanged to the data layer's Delete.
                new ProductDAL().Delete(condition);
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;
                Utility.WriteErrorLog(exMessage + " " + condition, "Product");
                throw new ApplicationException("Application error:Can't delete the product info.");
            }
        }

        private void update()
        {
            try
            {
                // Writes the live backing record through the data layer with no terminal given.
                // SoftDelete and Delete use this path.
                new ProductDAL().Update(getInfoObject());
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;
                Utility.WriteErrorLog(exMessage, "Product");
                throw new ApplicationException("Application error:Can't update the product info.");
            }
        }
        private void update(string TerminalNumber)
        {
            try
            {
                // Same as update(), but the terminal number is handed to the data layer.
                // GetProductAllForPOSByCategory calls it once per terminal.
                new ProductDAL().Update(getInfoObject(), TerminalNumber);
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;
                Utility.WriteErrorLog(exMessage, "Product");
                throw new ApplicationException("Application error:Can't update the product info.");
            }
        }

        private Product insert()
        {
            try
            {
                // Returns a new Product around the ProductInfo the data layer gives back. This
                // object is not changed here, so callers should keep the returned instance.
                ProductInfo p = new ProductDAL().Insert(getInfoObject());
                return new Product(p);
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;
                Utility.WriteErrorLog(exMessage, "Product");
                throw new ApplicationException("Application error:Can't update the product info.");
            }
        }

        private Product insert(string Ter)
        {
            try
            {
                // Terminal-specific insert. The terminal string is passed before the record,
                // matching the data layer's parameter order.
                ProductInfo p = new ProductDAL().Insert(Ter, getInfoObject());
                return new Product(p);
            }
            catch (Exception ex)
            {
                string exMessage = ex.Message;
                Utility.WriteErrorLog(exMessage, "Product");
                throw new ApplicationException("Application error:Can't update the product info.");
            }
        }
        /// <summary>
        /// Queries by this product's Id each time, with no caching.
        /// </summary>
        public Dictionary<int, int> GetShortcut()
        {
            return new ProductDAL().GetShortcut(Id);
        }
        #endregion


        public List<Product> GetAll()
        {
            // Reloads when the timestamp or the list is missing from Cache, or when the timestamp
            // is more than 60 seconds old. Example: a list cached 75 seconds ago is fetched again,
            // and one cached 30 seconds ago is reused.
            List<Product> aList=null;
            string keyName = "Product.UpdateTime";
            if (!Cache.ContainsKey(keyName) ||
                !Cache.ContainsKey("Products.All") ||
                (DateTime.Now -(DateTime)Cache.Get(keyName)).TotalSeconds > 60)
            {
                // A null condition loads every product. The list and a fresh timestamp are then
                // stored together so both keys stay in step.
                aList = get(null);
                Cache.Set("Products.All", aList);
                Cache.Set(keyName, DateTime.Now);
            }
            else
            {
                // Returns the cached list object itself, so any change a caller makes to it is
                // seen by every later reader until the next reload.
                aList = (List<Product>)Cache.Get("Products.All");
            }

            return aList;
        }
        /// <summary>
        /// Bypasses the cache and queries the database with the given condition.
        /// </summary>
        public List<Product> GetAll(string Cond)
        {
            return get(Cond);
        }

        /// <summary>
        /// 取得產品
        /// </summary>
        /// <param name="productID"></param>
        /// <returns></returns>
        public Product Get(int productID)
        {
            Product product = null;
            // Searches the cached full list instead of querying, so a product added less than a
            // minute ago may not be found yet.
            List<Product> products = GetAll();

            if (products != null)
            {
                // Linear search by Id. It returns null when no product matches.
                product = products.Find(d => d.Id == productID);

            }
            return product;
        }
        /// <summary>
        /// 取得所有分享獎品
        /// </summary>
        /// <returns></returns>
        public List<Product> GetSharePrizeProducts()
        {
            List<Product> product = null;
            List<Product> products = GetAll();

            if (products != null)
            {
                // Filters the cached list on type code 4 and returns a new list, which is empty
                // when nothing matches.
                product = products.FindAll(d => d.ProductTypeCodeID == 4);

            }
            return product;
        }
        /// <summary>
        /// 取得產品
        /// </summary>
        /// <param name="productID"></param>
        /// <returns></returns>
        public Product GetForIC(int productID)
        {
            // Goes straight to the database, skipping the cached list, so it sees changes made
            // within the last minute.
            string queryCondition = string.Format("[ProductID]='{0}'", productID);
            Product item = getOne(queryCondition);

            return item;
        }

        public Product Update()
        {
            // Returns this same instance so calls can be chained.
            update();
            return this;
        }
        public Product Update(string TerminalNumber)
        {
            update(TerminalNumber);
            return this;
        }
        /// <summary>
        /// Unlike Update, this returns a new Product built from the inserted record, not this
        /// instance.
        /// </summary>
        public Product Insert()
        {
            return insert();
        }
        public Product GetActiveProductByName(string productName)
        {
            // Single quotes are doubled so the name stays inside the N'…' literal. A null name
            // becomes an empty string in the formatted condition. Only rows with FlagIsDeleted = 0
            // match, and only the first match is returned.
            return getOne(string.Format(
                "[ProductName] = N'{0}' AND [FlagIsDeleted] = 0", productName == null ? null : productName.Replace("'", "''")
                ));
        }
        public Product GetActiveProductByNumber(string productNumber)
        {
            return getOne(string.Format(
                "[ProductNumber] = N'{0}' AND [FlagIsDeleted] = 0", productNumber == null ? null : productNumber.Replace("'", "''")
                ));
        }
        /// <summary>
        /// Includes deleted and modifier products. The active and modifier variants below narrow
        /// the same category condition.
        /// </summary>
        public List<Product> GetProductsByCategory(ProductCategory cat)
        {
            return get(string.Format(
                "[ProductCategoryID] = '{0}'", cat.Id
                ));
        }
        public List<Product> GetActiveProductsByCategory(ProductCategory cat)
        {
            return get(string.Format(
                "[ProductCategoryID] = '{0}' AND [FlagIsDeleted] = 0", cat.Id
                ));
        }
        public List<Product> GetActiveProductsByCategoryForIC(ProductCategory cat)
        {
            return getForIC(string.Format(
                "[ProductCategoryID] = '{0}' AND [FlagIsDeleted] = 0", cat.Id
                ));
        }
        public List<Product> GetModifiersByCategory(ProductCategory cat)
        {
            return get(string.Format(
                "[ProductCategoryID] = '{0}' AND [FlagModifier] = 1", cat.Id
                ));
        }

        /// <summary>
        /// Shares the "Products.All" cache entry and its 60-second rule with GetAll. A null
        /// category returns the whole cached list object instead of a filtered copy.
        /// </summary>
        public List<Product> GetProductsForPOSByCategory(ProductCategory cat)
        {
            List<Product> aList = new List<Product>();
            string keyName = "Product.UpdateTime";
            if (!Cache.ContainsKey(keyName) ||
                !Cache.ContainsKey("Products.All") ||
                (DateTime.Now - (DateTime)Cache.Get(keyName)).TotalSeconds > 60)
            {
                // GetAll applies the same staleness test, so it reloads and stores the list
                // itself. The two Set calls below store the same list again with a new timestamp.
                List<Product> productListAll = GetAll();

                Cache.Set("Products.All", productListAll);
                Cache.Set(keyName, DateTime.Now);

                if (cat != null)
                {
                    // Keeps products in the category that are not modifiers, are not marked
                    // FlagBeDeleted, and are active. Example: an active non-modifier in category 3
                    // is kept when cat.Id is 3, but a modifier in that category is dropped.
                    aList = productListAll.FindAll(
                        d => d.ProductCategoryID == cat.Id &&
                        !d.FlagModifier &&
                        !d.FlagBeDeleted && d.FlagActiveProduct);
                }
                else
                {
                    aList = productListAll;
                }
            }
            else
            {
                List<Product> productListAll = (List<Product>)Cache.Get("Products.All");
                if (cat != null)
                {
                    aList = productListAll.FindAll(
                        d => d.ProductCategoryID == cat.Id &&
                        !d.FlagModifier &&
                        !d.FlagBeDeleted && d.FlagActiveProduct);
                }
                else
                {
                    aList = productListAll;
                }
            }

            return aList;
        }

        public static List<Product> GetProductAllForPOSByCategory()
        {
            // Static loader that fills the same "Products.All" cache as GetAll, but it also fills
            // in any missing pinyin and saves it back to the database.
            List<Product> aList = new List<Product>();
            string keyName = "Product.UpdateTime";
            if (!Cache.ContainsKey(keyName) ||
                !Cache.ContainsKey("Products.All") ||
                (DateTime.Now - (DateTime)Cache.Get(keyName)).TotalSeconds > 60)
            {
                try
                {
                    List<ProductInfo> prolist = new ProductDAL().GetProductInfosForIC(null);
                    foreach (ProductInfo item in prolist)
                    {
                        Product product = new Product(item);
                        aList.Add(product);
                        //若產品資訊中沒有pinyin的資料，新增進去
                        if (product.PinYin.Length < 1)
                        {
                            // Joins every pinyin entry for the name with commas. Example: entries
                            // "ab" and "cd" give "ab,cd". The code reads the first entry without a
                            // count check, so the list must not be empty.
                            List<string> getOnlyPinyin = Language.GetFirstPinyin2(product.Name);
                            string pinyin = getOnlyPinyin[0];
                            for (int i = 1; i < getOnlyPinyin.Count; i++) { pinyin = pinyin + "," + getOnlyPinyin[i]; }

                            product.PinYin = pinyin;
                            // The new pinyin is written once through the console terminal and once
                            // through the local terminal, so both stores get the same value.
                            product.Update(BELVANIA.ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                            product.Update(BELVANIA.ConnectionPool.ConnectionPool.LocalTerminalNumber);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If any load or save fails, the cache is left as it was and the error is
                    // rethrown.
                    string exMessage = string.Format("Error:{0} ", ex.Message);
                    Utility.WriteErrorLog(exMessage, "GetProductAllForPOSByCategory");
                    throw new ApplicationException(exMessage);
                }
                // Caching happens only after the whole loop succeeds, so a partly built list is
                // never stored.
                Cache.Set("Products.All", aList);
                Cache.Set(keyName, DateTime.Now);
            }
            else
            {
                aList = (List<Product>)Cache.Get("Products.All");
            }

            return aList;
        }

        public DataTable GetProductGroupsByCategory(ProductCategory cat)
        {
            // Goes through the uncached GetProductGroups, not the cached GetProductGroupsForPos.
            return GetProductGroups(cat.Id);
        }
        public List<Product> GetAyceByCategory(ProductCategory cat)
        {
            // Together with GetGeneralByCategory, this splits a category's active, non-deleted,
            // non-modifier products by the IsAyce column, '1' here and '0' there.
            return get(string.Format(
                "[IsAyce] = '1' AND [ProductCategoryID] = '{0}' AND [FlagModifier] = 0 AND [FlagIsDeleted] = 0 AND [FlagActiveProduct] = 1", cat.Id
                ));
        }
        public List<Product> GetGeneralByCategory(ProductCategory cat)
        {
            return get(string.Format(
                "[IsAyce] = '0' AND [ProductCategoryID] = '{0}' AND [FlagModifier] = 0 AND [FlagIsDeleted] = 0 AND [FlagActiveProduct] = 1", cat.Id
                ));
        }
        public List<Product> GetProductsByTaxGroup(TaxGroup taxGroup)
        {
            return get(string.Format(
                "[TaxGroupID] = '{0}'", taxGroup.Id
                ));
        }
        public List<Product> GetActiveProductsByTaxGroup(TaxGroup taxGroup)
        {
            return get(string.Format(
                "[TaxGroupID] = '{0}' AND [FlagIsDeleted] = 0", taxGroup.Id
                ));
        }
        private void delete()
        {
            // Builds the single-row condition from this product's Id.
            delete(string.Format(
                "[ProductID] = '{0}'", Id
                ));
        }

        public void SoftDelete()
        {
            // Marks the product deleted and inactive and stamps the update time, then saves
            // through the terminal-less update. The row stays in the table.
            FlagIsDeleted = true;
            FlagBeDeleted = true;
            FlagActiveProduct = false;
            UpdateDate = DateTime.Now;

            this.update();
        }

        public bool Delete()
        {
            // check sales order
            SalesOrderItem _soi = new SalesOrderItem();
            // Loads the sales order items for this product. Only whether the list is empty matters
            // below.
            List<SalesOrderItem> _soList = _soi.GetSalesOrderItems(this);
            // check modifier
            Modifier _mf = new Modifier();
            List<ModifierGroup> _mgList = _mf.GetModifierGroups(this);
            // When the product has both order items and modifier groups, it is only flagged. In
            // every other case its price-list items are removed first, and false is returned if
            // that fails, before it is flagged.
            if (_soList.Count != 0 && _mgList.Count != 0)
            {
                FlagIsDeleted = true;
                FlagBeDeleted = true;
                this.update();
            }
            else
            {
                // check price list
                if (!new ProductPriceItem().DeleteByProduct(this))
                    return false;

                // After the price items are removed, the row itself is kept and only the deleted
                // flags are set and saved.
                FlagIsDeleted = true;
                FlagBeDeleted = true;
                this.update();
            }

            return true;
        }
        
        public Product Save()
        {
            // Save is an alias for insert and returns the newly built Product, not this instance.
            return this.insert();
        }
        public Product Save(string Ter)
        {
            return this.insert(Ter);
        }
        #region Interface : IButtonBinder
        /// <summary>
        /// Default button colour uses the "Control" system colour name. The selected colour is a
        /// separate property that callers read.
        /// </summary>
        private Color originalBackColor = Color.FromName("Control");
        private Color isSelectedBackColor = Color.Tomato;
        public Color OriginalBackColor
        {
            get
            {
                return originalBackColor;
            }
            set
            {
                originalBackColor = value;
            }
        }
        public Color IsSelectedBackColor
        {
            get
            {
                return isSelectedBackColor;
            }
            set
            {
                isSelectedBackColor = value;
            }
        }
        private void getRelatedButton() { }
        /// <summary>
        /// Uses the stored default colour. Changing OriginalBackColor first changes what later
        /// bindings use.
        /// </summary>
        public void BindToButton(Button btn)
        {
            BindToButton(btn, originalBackColor);
        }
        public void BindToButton(Button btn, Color color)
        {
            // The Tag holds this product so a click handler can recover it from the button.
            btn.Tag = this;

            // WinForms treats a single ampersand in button text as a mnemonic marker, so it is
            // doubled to show a literal "&".
            btn.Text = this.Name.Replace("&", "&&");
            btn.BackColor = color;
        }
        #endregion

        private ModifierGroup relatedModifierGroup = null;
        private List<ModifierGroup> modifierGroups = new List<ModifierGroup>();
        private bool modifierGroupUpdated = false;

        /// <summary>
        /// Only meaningful for modifiers. For other products the getter returns null and the setter
        /// does nothing, so FlagModifier must be set before assigning.
        /// </summary>
        public ModifierGroup RelatedModifierGroup    // for modiifier
        {
            get
            {
                if (FlagModifier)
                    return relatedModifierGroup;
                else
                    return null;
            }
            set
            {
                if (FlagModifier)
                    relatedModifierGroup = value;
            }
        }

        /// <summary>
        /// Loaded once, on the first read, and only for non-modifiers. A modifier gets the list as
        /// it stands, which is empty unless a loader was called directly.
        /// </summary>
        public List<ModifierGroup> ModifierGroups
        {
            get
            {
                if (!FlagModifier && !modifierGroupUpdated)
                    getRelatedModifierGroups();

                return modifierGroups;
            }
        }
        /// <summary>
        /// Uses the same list field and the same loaded flag as ModifierGroups, so whichever of the
        /// two loads first decides the contents both properties return.
        /// </summary>
        public List<ModifierGroup> ModifierGroupsForIC
        {
            get
            {
                if (!FlagModifier && !modifierGroupUpdated)
                    getRelatedModifierGroupsForIC();

                return modifierGroups;
            }
        }
        /// <summary>
        /// Replaces the list unconditionally and marks it loaded. Associate and UnAssociate call it
        /// to refresh after a change.
        /// </summary>
        public void getRelatedModifierGroups()
        {
            modifierGroups = new Modifier().GetModifierGroups(this);
            modifierGroupUpdated = true;
        }
        public void getRelatedModifierGroupsForIC()
        {
            modifierGroups = new Modifier().GetModifierGroupsForIC(this);
            modifierGroupUpdated = true;
        }
        public ModifierGroup Associate(ModifierGroup mg)
        {
            // A non-null detail from the association call means it succeeded. The list is then
            // reloaded from the database instead of having mg added in memory.
            ProductModifierGroupDetail pmgd = ProductModifierGroupDetail.Associate(this, mg);
            if (pmgd != null)
            {
                this.getRelatedModifierGroups();
                return mg;
            }
            else
                return null;
        }
        public bool UnAssociate(ModifierGroup mg)
        {
            // The group list is refreshed only when the removal reports success. On failure the
            // cached list is left untouched.
            bool result = ProductModifierGroupDetail.UnAsscoiate(this, mg);
            if (result)
            {
                this.getRelatedModifierGroups();
                return true;
            }
            else
                return false;
        }
        public string ModifierGroupName
        {
            get
            {
                // Empty for non-modifiers, and for a modifier whose group was never set.
                if (FlagModifier && relatedModifierGroup != null)
                    return relatedModifierGroup.Name;
                else
                    return string.Empty;
            }
        }
        private List<ComboSelection> _comboSelections = null;
        public List<ComboSelection> ComboSelections
        {
            get
            {
                // Loaded on the first read. Later reads return the same list, which Associate
                // extends in place.
                if (_comboSelections == null)
                    _comboSelections = getRelatedComboSelections();
                return _comboSelections;
            }
        }
        public List<ComboSelection> getRelatedComboSelections()
        {
            List<ComboSelection> c = new ComboSelection().GetByProductID(Id);
            return c;
        }
        public ComboSelection Associate(ComboSelection comboSelection)
        {
            // The selection is recorded in the database first. Reading ComboSelections then loads
            // the list if needed before the new item is appended, so it is not lost on a later
            // load.
            if (comboSelection.Associate(this))
            {
                ComboSelections.Add(comboSelection);
                return comboSelection;
            }
            else
                return null;
        }

        private Promotion relatedPromotion = null;

        public Promotion RelatedPromotion
        {
            get
            {
                // A null promotion is not remembered, so a product with no promotion queries again
                // on every read.
                if (relatedPromotion == null)
                    getRelatedPromotion();

                return relatedPromotion;
            }
        }
        private void getRelatedPromotion()
        {
            relatedPromotion = Promotion.GetPromotion(this);
        }


        public ProductType Type
        {
            get
            {
                // Combo is assigned after Modifier, so a product with both flags reports Combo.
                // WithModifier is OR'd on when modifier groups exist. Example: a combo with two
                // groups gives Combo | WithModifier. Reading ModifierGroups here can load them
                // from the database.
                ProductType pt = ProductType.Normal;
                if (this.FlagModifier)
                    pt = ProductType.Modifier;
                if (this.FlagIsCombo)
                    pt = ProductType.Combo;
                if (this.ModifierGroups.Count != 0)
                    pt |= ProductType.WithModifier;

                return pt;

            }
        }

        public string UnitName
        {
            get
            {
                // No caching. Every read queries the data layer for the unit with this product's
                // unit id.
                string result = getUnit(ProductUnitID);
                return result;
            }
        }

        public override string ToString()
        {
            return this.Name;
        }

        public static bool operator ==(Product p1, Product p2)
        {
            // Object.Equals is used for the null checks because p1 == null here would call this
            // operator again.
            bool b1 = Object.Equals(p1, null);
            bool b2 = Object.Equals(p2, null);
            if (b1 && b2)
                return true;
            else if (b1 || b2)
                return false;
            else
            {
                // Products are equal when their Ids match, whatever their other fields. Two new
                // products that both still have Id 0 compare equal.
                if (p1.Id == p2.Id)
                    return true;
                else
                    return false;
            }
        }
        public static bool operator !=(Product p1, Product p2)
        {
            return !(p1 == p2);
        }
        public override int GetHashCode()
        {
            // Returns the Id, consistent with Equals, so products with the same Id land in the
            // same hash bucket.
            return Id;
        }
        public override bool Equals(object obj)
        {
            Product p = obj as Product;
            // The cast to Product picks the overloaded operator, which handles null without
            // recursing into Equals.
            if (p == (Product)null)
                return false;
            return (p.Id == Id);
        }

        public List<Product> GetOpenProducts()
        {
            // Selects rows where both FlagOpenItem and FlagActiveProduct are '1'. Deletion flags
            // are not part of this condition.
            string queryCondition = "[FlagOpenItem] = '1' AND [FlagActiveProduct] = '1'";
            List<Product> productList = get(queryCondition);
            return productList;
        }

        #region 產品倉庫業務計算

        /// <summary>
        /// 計算產品庫存數量
        /// </summary>
        /// <param name="ItemCount">已點餐品數量</param>
        /// <param name="NumberOfPeople">用餐客數</param>
        /// <returns></returns>
        public decimal CheckMaxQtyCustomer(decimal ItemCount, int NumberOfPeople)
        {
            // A limit below 1 or a guest count below 1 means no limit, and Decimal.MaxValue is
            // returned as the remaining quantity.
            if (NumberOfPeople < 1 || this.MaxQtyCustomer < 1)
            {
                return Decimal.MaxValue;
            }
            else
            {
                decimal newQty = 0;
                // Remaining quantity equals guests times the per-customer limit, minus what is
                // already ordered. Example: 3 guests, a limit of 2 and 4 ordered give 6 − 4 = 2.
                // The result goes negative once more than the limit has been ordered.
                newQty = (decimal)NumberOfPeople * MaxQtyCustomer;

                return newQty - ItemCount;
            }
        }

        public decimal CheckMaxQtyTable(decimal ItemCount)
        {
            // A table limit below 1, or product type code 7, means no limit. Otherwise the
            // remainder is the limit minus the ordered count. Example: a limit of 5 with 3 ordered
            // leaves 2.
            if (this.MaxQtyTable < 1 || this.ProductTypeCodeID == 7)
            {
                return Decimal.MaxValue;
            }
            else
            {
                return this.MaxQtyTable - ItemCount;
            }
        }
        #endregion

    }
}
