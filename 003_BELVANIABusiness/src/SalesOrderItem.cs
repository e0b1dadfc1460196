/*
 * Represents one sales-order item together with its modifier and combo-selection children. Almost
 * every persisted value lives in a SalesOrderDetailInfo record that the properties wrap, and the
 * data layer receives that same record when the item is saved. Pricing runs through CalculateSelf,
 * which sets the unit price from combo, promotion or per-customer limit rules, lets CalcAmount
 * turn it into an amount, adds options and discounts, and then recalculates each child; a flat
 * discount's remaining amount is handed down the tree through a ref total. Product, promotion,
 * discount, options and display name are resolved lazily on first read, so several getters load
 * data or change fields. Send, save, update and delete methods walk the tree parent first and
 * stamp each child's ParentOrderItemGuid, while the loaders read flat rows and rebuild the tree
 * from ParentOrderItemGuid.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BELVANIA.Business
{
    /// <summary>
    /// The private fields below hold in-memory state that is not part of the record: resolved
    /// lookups, the display-name override, the hold flag and the server name used by the data
    /// calls.
    /// </summary>
    [System.Serializable]
    public class SalesOrderItem
    {
        #region All Fields
        /// <summary>
        /// Backing record for nearly all public properties; getInfoObject returns this same object
        /// to the data layer, so whatever the properties hold at that moment is what gets written.
        /// The parameterless constructor creates a fresh record and the record constructor adopts
        /// the caller's.
        /// </summary>
        private BELVANIA.Data.SalesOrderDetailInfo salesOrderDetail = null;
        /// <summary>
        /// Flags value combined with | and tested with (Type | flag) == Type. It is taken from the
        /// product when the product is resolved, gains InCombo through AddComboSelectionItem, and
        /// is overwritten outright by CalculateSelf and the loaders when they assign WithModifier,
        /// InCombo, Modifier or Combo.
        /// </summary>
        private ProductType orderItemType;
        private int _CustomMadeClotheID;
        /// <summary>
        /// Held outside the record, so it is not written with the item; Clone copies it.
        /// </summary>
        private decimal _OldPrice;
        private bool _FlagReprintComboLine = false;
        /// <summary>
        /// Hold flag for the kitchen. SetHoldStatus leaves it alone once the item is sent, every
        /// send method stores its negation in FlagSentToKitchen, and the loaders start it as the
        /// negation of the stored FlagSentToKitchen.
        /// </summary>
        private bool _Hold = false;
        /// <summary>
        /// Server name passed to every data call of this item. While it is empty, the Server getter
        /// copies the order's Server once; an explicit assignment, as the parents do for their
        /// children, then sticks.
        /// </summary>
        private string server = string.Empty;
        public bool IsSplit = false;

        /// <summary>
        ///The base order this item belong
        /// </summary>
        public SalesOrder RelatedSalesOrder = null;
        public bool isNew = true;

        /// <summary>
        /// Resolved from ProductID by getRelatedProduct on first need; the Product constructor,
        /// Clone and SetProductName set it directly, which keeps the lookup from running
        /// afterwards.
        /// </summary>
        private Product relatedProduct = null;
        /// <summary>
        /// Display-name cache for ProductName; once non-empty it wins over OpenItem and the
        /// product's name, so assigning ProductName overrides both for display and for ToString.
        /// </summary>
        private string producename = string.Empty;

        public bool IsUsedPrinter2Time = false;
        public bool IsUsedPrinter2Enabled = false;

        private decimal _NonDiscountAmount = 0;
        #endregion

        #region all child list
        /// <summary>
        /// ModifierItems who have some SeasoningModifiers belong to the item 
        /// </summary>
        public List<SalesOrderItem> ModifierItems = new List<SalesOrderItem>();
        /// <summary>
        /// the item which belong to the combo item
        /// </summary>
        public List<SalesOrderItem> ComboSelectionItems = new List<SalesOrderItem>();
        #endregion
        #region sub - PSO
        #region field
        /// <summary>
        /// Number of guests this item is split across; only setSharedGuestCount changes it and only
        /// with a positive count, so 0 means the item is not shared.
        /// </summary>
        private int sharedGuestCount = 0;
        /// <summary>
        /// Last known tax types. PromotionTaxType and DiscountTaxType refresh them from the
        /// resolved promotion or discount and otherwise return the last value, Taxable at start.
        /// </summary>
        private TaxatonType promotionTaxType = TaxatonType.Taxable;
        private TaxatonType discountTaxType = TaxatonType.Taxable;
        private Promotion relatedPromotion = null;
        private Discount relatedDiscount = null;

        /// <summary>
        /// Set after getRelatedPromotion has run once, so the promotion lookup and the reset of
        /// PromotionID happen once per instance; Clone copies the flag.
        /// </summary>
        private bool relatedPromotionIsUpdate = false;
        /// <summary>
        /// Set whenever a discount is resolved or assigned; getRelatedDiscount does not read it and
        /// resolves again on every call.
        /// </summary>
        public bool relatedDiscountIsUpdate = false;
        /// <summary>
        /// Set once a promotion amount has been computed on this item; the flat-discount
        /// CalculateSelf overload checks it and skips computing the promotion a second time.
        /// </summary>
        private bool promotionCalculated = false;
        #endregion
        #region get - set
        /// <summary>
        /// TaxFree as soon as the product carries any exemption code; reading it loads the product
        /// if none is resolved yet.
        /// </summary>
        public TaxatonType TaxType
        {
            get
            {
                if (RelatedProduct.TaxExemptCode != string.Empty)
                    return TaxatonType.TaxFree;
                else
                    return TaxatonType.Taxable;
            }
        }
        /// <summary>
        /// Reading it resolves the promotion first; with no current promotion it returns the last
        /// remembered tax type.
        /// </summary>
        public TaxatonType PromotionTaxType
        {
            get
            {
                if (RelatedPromotion != null)
                    promotionTaxType = relatedPromotion.TaxType;
                return promotionTaxType;
            }
        }
        /// <summary>
        /// Reading it re-resolves the discount from DiscountID; with DiscountID 0 the last
        /// remembered tax type is returned.
        /// </summary>
        public TaxatonType DiscountTaxType
        {
            get
            {
                if (RelatedDiscount != null)
                    discountTaxType = relatedDiscount.TaxType;
                return discountTaxType;
            }
        }
        /// <summary>
        /// Resolved at most once per instance; after the first read the field is returned as it
        /// stands, null included, even if the product or the cache change later.
        /// </summary>
        public Promotion RelatedPromotion
        {
            get
            {
                getRelatedPromotion();
                return relatedPromotion;
            }
        }
        /// <summary>
        /// Unlike RelatedPromotion this re-resolves on every read: DiscountID 0 yields null,
        /// otherwise the cached Discount for that id replaces the field unless the cache holds
        /// null, so an object given to SetManualDiscount can be swapped for the cached one with the
        /// same id.
        /// </summary>
        public Discount RelatedDiscount
        {
            get
            {
                getRelatedDiscount();
                return relatedDiscount;
            }
        }
        #endregion

        #region function
        /// <summary>
        /// Looks the promotion up by product id under the key Promotion.{id};
        /// Promotion.GetPromotion is queried only when the key is absent, and its result is cached
        /// even when null, so a product without promotion is not queried again.
        /// </summary>
        private void getRelatedPromotion()
        {
            if (!relatedPromotionIsUpdate)
            {
                const string key = "Promotion.{0}";
                string cacheKey = string.Format(key, RelatedProduct.Id);
                // The value is read before the key test; a key that exists with a null value
                // leaves relatedPromotion as it was.
                object val = Cache.Get(cacheKey);
                if (!Cache.ContainsKey(cacheKey))
                {
                    relatedPromotion = Promotion.GetPromotion(RelatedProduct);
                    Cache.Set(cacheKey, relatedPromotion);
                }
                else
                    if (val != null)
                        relatedPromotion = (Promotion)val;
                //set promotionID
                PromotionID = 0;
                // A promotion that is expired or not available is dropped, so PromotionID ends up
                // as the id of a current promotion or 0, and callers comparing it to 0 see only
                // current promotions.
                if (relatedPromotion != null)
                {
                    if (relatedPromotion.IsNonExpired && relatedPromotion.IsAvaildable)
                        PromotionID = relatedPromotion.Id;
                    else
                        relatedPromotion = null;
                }
                relatedPromotionIsUpdate = true;
            }
        }
        /// <summary>
        /// DiscountID 0 clears the discount. Otherwise the Discount comes from the cache under
        /// Discount.{id}, loaded from storage and cached, null included, when the key is absent; a
        /// cached null leaves the field unchanged.
        /// </summary>
        private void getRelatedDiscount()
        {
            if (DiscountID ==0)
            {
                relatedDiscount = null;
            }
            else {
                const string key = "Discount.{0}";
                string cacheKey = string.Format(key, DiscountID);
                object val = Cache.Get(cacheKey);
                if (!Cache.ContainsKey(cacheKey))
                {
                    relatedDiscount = new Discount().Get(DiscountID);
                    Cache.Set(cacheKey, relatedDiscount);
                }
                else if (val != null)
                    relatedDiscount = (Discount)val;
                relatedDiscountIsUpdate = true;
            }
           
        }
        /// <summary>
        /// the interface to set the discount of this item.
        /// The method will call CalculateSelf.
        /// </summary>
        /// <param name="discount">the discount. null for no discount</param>
        public void SetManualDiscount(Discount discount)
        {
            // The object is stored directly, and DiscountID and OpenDiscountValue are copied into
            // the record so that saving keeps the choice and a later re-resolution by id finds the
            // same discount.
            relatedDiscount = discount;
            if (discount != null)
            {
                DiscountID = discount.Id;
                OpenDiscountValue = discount.DiscountValue;
            }
            else
            {
                DiscountID = 0;
                OpenDiscountValue = 0;
            }
            relatedDiscountIsUpdate = true;
            // CalculateSelf already copies DiscountID into each modifier and recalculates it; with
            // a flat discount that pass also hands the remaining amount down to the children.
            CalculateSelf();

            // For no discount or a percentage one, each modifier receives the discount object
            // itself and is recalculated again. CalculateSelf only looks a discount up while the
            // field is null, so without this assignment a modifier would keep an earlier discount
            // object, or keep discounting after the discount was removed.
            if (discount == null || discount.DiscountValueType == DiscountValueType.PercentageDiscount)
            {
                //ModifierItem has no DiscountValue.
                //When discountable, ModifierItem should accord with item.
                //When flateDiscountValue,ModifierItem's amount should be counted into amount by item.
                foreach (SalesOrderItem it in ModifierItems)
                {
                    it.relatedDiscount = discount;

                    if (discount == null)
                        it.DiscountID = 0;
                    else
                        it.DiscountID = discount.Id;
                    it.CalculateSelf();
                }
            }
        }
        #endregion

        #region static methods
        //for Sort
        public static int ComparePromotion(SalesOrderItem a, SalesOrderItem b)
        {
            // Null items sort first; otherwise the higher PromotionID sorts first, e.g.
            // PromotionID 5 against 3 returns -1, so items with a promotion come before items with
            // PromotionID 0.
            if (a == null)
                if (b == null)
                    return 0;
                else
                    return -1;
            else
                if (b == null)
                    return 1;
                else
                {
                    int i = a.PromotionID;
                    int j = b.PromotionID;
                    if (i == j)
                        return 0;
                    else
                        if (i > j)
                            return -1;
                        else
                            return 1;
                }
        }
        #endregion
        #endregion
        #region AddItem (simple version)
        public bool IsAyce
        {
            get { return salesOrderDetail.IsAyce; }
            set { salesOrderDetail.IsAyce = value; }
        }
        public int CustomMadeClotheID
        {
            get { return this._CustomMadeClotheID; }
            set { this._CustomMadeClotheID = value; }
        }
       
        #region properties

        /// <summary>
        /// the unique ID to distinguish OrderItems
        /// </summary>
        public Guid GUID { get { return salesOrderDetail.SalesOrderDetailGuid; } set { salesOrderDetail.SalesOrderDetailGuid = value; } }
        /// <summary>
        /// the unique ID of the parent item
        /// </summary>
        public Guid ParentOrderItemGuid { get { return salesOrderDetail.ParentOrderItemGuid; } set { salesOrderDetail.ParentOrderItemGuid = value; } }
        /// <summary>
        /// The related Sales Order ID
        /// </summary>
        public string SalesOrderID { get { return salesOrderDetail.SalesOrderID; } set { salesOrderDetail.SalesOrderID = value; } }
        public string WxID { get { return salesOrderDetail.WxID; } set { salesOrderDetail.WxID = value; } }
        public bool FlagMobile { get { return salesOrderDetail.FlagMobile; } set { salesOrderDetail.FlagMobile = value; } }

        public int OrderLineNumber { get { return salesOrderDetail.OrderLineNumber; }set { salesOrderDetail.OrderLineNumber = value; } }
        public int OrderingNumber { get { return salesOrderDetail.OrderingNumber; } set { salesOrderDetail.OrderingNumber = value; } }
        /// <summary>
        /// the userID who operate the POS
        /// </summary>
        public int UserID { get { return salesOrderDetail.UserID; } set { salesOrderDetail.UserID = value; } }

        public int ServerUserID { get { return salesOrderDetail.ServerUserID; } set { salesOrderDetail.ServerUserID = value; } }

        /// <summary>
        /// the Store Code where the shift is on
        /// </summary>
        public int StoreID { get { return salesOrderDetail.StoreID; } set { salesOrderDetail.StoreID = value; } }
        /// <summary>
        /// the shift ID where the shift is on
        /// </summary>
        public int ShiftID { get { return salesOrderDetail.ShiftID; } set { salesOrderDetail.ShiftID = value; } }

        /// <summary>
        /// the saleable product ID 
        /// </summary>
        public int ProductID { get { return salesOrderDetail.ProductID; } set { salesOrderDetail.ProductID = value; } }
        /// <summary>
        /// the ID of Teiminal where the Shift is on
        /// </summary>
        public int TerminalID { get { return salesOrderDetail.TerminalID; } set { salesOrderDetail.TerminalID = value; } }
        /// <summary>
        /// the date the order done.
        /// </summary>
        public DateTime OrderDate { get { return salesOrderDetail.OrderDate; } set { salesOrderDetail.OrderDate = value; } }
        /// <summary>
        /// the time the order done.
        /// </summary>
        public DateTime OrderTime { get { return salesOrderDetail.OrderTime; } set { salesOrderDetail.OrderTime = value; } }
        /// <summary>
        /// the quantity for the item.
        /// </summary>        
        public decimal Quantity { get { return salesOrderDetail.Quantity; } set { salesOrderDetail.Quantity = value; } }
        public decimal OldPrice { get { return this._OldPrice; } set { this._OldPrice = value; } }
        /// <summary>
        /// the empty string or the split times4ind
        /// </summary>
        public string SplitBillComment { get { return salesOrderDetail.SplitBillComment; } set { salesOrderDetail.SplitBillComment = value; } }
        /// <summary>
        /// A SplitBillComment longer than one character is shown instead of the number; otherwise
        /// the quantity goes through double so trailing decimal zeros disappear, e.g. 2.50 is shown
        /// as 2.5.
        /// </summary>
        public string QuantityForShow
        {
            get
            {
                return SplitBillComment.Length > 1 ? SplitBillComment : ((double)Quantity).ToString();
            }
        }
        /// <summary>
        /// the amount for the single item.
        /// </summary>
        public decimal SalesAmount
        {
            // Reading this getter reprices as a side effect: it can change UnitPrice, PriceTypeID
            // and the stored amount, so merely reading SalesAmount, as Clone, FlagHasPrice and the
            // option steps of CalculateSelf do, may alter the item.
            get
            {
                // An item with an option whose name contains either of the two marker texts is
                // free: 0 is returned and the stored amount is left as it was.
                if (this.Options != null && this.Options.Count > 0)
                {
                    if (this.Options.Exists(delegate(OptionItem item) { return ((item.OptionItemName.IndexOf("赠送") >= 0) || (item.OptionItemName.IndexOf("续杯") >= 0)); }))
                        return 0;
                }

                decimal salesOrderDetailSalesAmount = salesOrderDetail.SalesAmount;
                try
                {
                    // Special prices apply only to items on an order that has a table, and only to
                    // products that are not open items; all other items return the stored amount
                    // unchanged.
                    if (this.RelatedSalesOrder != null && this.RelatedSalesOrder.RelatedTable != null)
                    {
                        if (!this.RelatedProduct.FlagOpenItem)
                        {
                            bool bl = true;
                            Dictionary<int, decimal> dict = new Dictionary<int, decimal>();
                            Dictionary<int, decimal> WRDict = new Dictionary<int, decimal>();
                            // Both tables map product id to a unit price and come from the cache;
                            // an absent key leaves an empty map, so that price kind never applies.
                            if (Cache.ContainsKey("MemberPrice"))
                                dict = (Dictionary<int, decimal>)Cache.Get("MemberPrice");
                            if (Cache.ContainsKey("WingRoomPrice"))
                                WRDict = (Dictionary<int, decimal>)Cache.Get("WingRoomPrice");

                            // The member price wins whenever the order has a customer and the
                            // product is listed; e.g. member price 8 with quantity 3 sets
                            // UnitPrice to 8, the amount to 24 and PriceTypeID to the cached
                            // member price type id.
                            if (this.RelatedSalesOrder != null && this.RelatedSalesOrder.CustomerID != Guid.Empty && dict.ContainsKey(this.ProductID))
                            {
                                UnitPrice = dict[ProductID];
                                salesOrderDetailSalesAmount = dict[ProductID] * Quantity; //加達促銷價和會員價的共存問題
                                PriceTypeID = (int)Cache.Get("MemberPriceTypeID");
                                bl = false;
                            }
                            else if (this.RelatedSalesOrder != null && this.RelatedSalesOrder.RelatedTable.CostCentreID == 8 && WRDict.ContainsKey(ProductID))
                            {
                                UnitPrice = WRDict[ProductID];
                                salesOrderDetailSalesAmount = WRDict[ProductID] * Quantity; //加達促銷價和會員價的共存問題
                                PriceTypeID = (int)Cache.Get("WingRoomPriceTypeID");
                                bl = false;
                            }
                            // When neither special price applies now, a unit price still equal to
                            // this product's member or wing-room price is reset to the list price
                            // and the amount recomputed, so a special price set by an earlier read
                            // is undone once the customer or table no longer qualifies.
                            if (bl)
                            {
                                if (WRDict.ContainsKey(ProductID))
                                {
                                    if (this.UnitPrice == WRDict[ProductID])
                                    {
                                        this.UnitPrice = this.RelatedProduct.Price;
                                        salesOrderDetailSalesAmount = this.UnitPrice * Quantity;
                                    }
                                }
                                if (dict.ContainsKey(ProductID))
                                {
                                    if (this.UnitPrice == dict[ProductID])
                                    {
                                        this.UnitPrice = this.RelatedProduct.Price;
                                        salesOrderDetailSalesAmount = this.UnitPrice * Quantity;
                                    }
                                }
                            }
                            // Written back so the record, and anything saved from it, agrees with
                            // the value returned.
                            salesOrderDetail.SalesAmount = salesOrderDetailSalesAmount;
                        }
                    }
                }
                catch { }

                // Any exception inside the block is swallowed, and the local amount reached so far
                // is returned.
                return salesOrderDetailSalesAmount;
            }
            set { salesOrderDetail.SalesAmount = value; }
        }
        /// <summary>
        /// the tax amount for the single item.
        /// </summary>
        public decimal TaxAmount { get { return salesOrderDetail.TaxAmount; } set { salesOrderDetail.TaxAmount = value; } }
        /// <summary>
        /// the unit price for the single item.
        /// </summary>
        public decimal UnitPrice { get { return salesOrderDetail.UnitPrice; } set { salesOrderDetail.UnitPrice = value; } }
        /// <summary>
        /// the price perform type ID
        /// </summary>
        public int PriceTypeID { get { return salesOrderDetail.PriceTypeID; } set { salesOrderDetail.PriceTypeID = value; } }
        /// <summary>
        /// the count about the priceType
        /// </summary>
        public int WeightRecognitionCount { get { return salesOrderDetail.WeightRecognitionCount; } set { salesOrderDetail.WeightRecognitionCount = value; } }
        /// <summary>
        /// the description(related to the priceType )
        /// </summary>
        public string PriceUnit
        {
            get
            {
                // Builds a ProductPrice for the product on every read and returns the name of the
                // current PriceTypeID.
                ProductPrice pprice = new ProductPrice(this.RelatedProduct);
                return pprice.TypeName(this.PriceTypeID);
            }
        }
        /// <summary>
        /// the unit of the single Item
        /// </summary>
        public string ProductUnit
        {
            get
            {
                return this.RelatedProduct.UnitName;
            }
        }

        public int DiscountUserID { get { return salesOrderDetail.DiscountUserID; } set { salesOrderDetail.DiscountUserID = value; } }
        public int DiscountID { get { return salesOrderDetail.DiscountID; } set { salesOrderDetail.DiscountID = value; } }
        public decimal DiscountAmount { get { return salesOrderDetail.DiscountAmount; } set { salesOrderDetail.DiscountAmount = value; } }

        public int PromotionID { get { return salesOrderDetail.PromotionID; } set { salesOrderDetail.PromotionID = value; } }
        /// <summary>
        /// Stored in the record's PromotionDiscountAmount value.
        /// </summary>
        public decimal PromotionAmount { get { return salesOrderDetail.PromotionDiscountAmount; } set { salesOrderDetail.PromotionDiscountAmount = value; } }

        public int SalesCategoryID { get { return salesOrderDetail.SalesCategoryID; } set { salesOrderDetail.SalesCategoryID = value; } }
        public int DeletedUserID { get { return salesOrderDetail.DeletedUserID; } set { salesOrderDetail.DeletedUserID = value; } }
        public bool FlagDeletion { get { return salesOrderDetail.FlagDeletion; } set { salesOrderDetail.FlagDeletion = value; } }
        public bool FlagBeDeleted { get { return salesOrderDetail.FlagBeDeleted; } set { salesOrderDetail.FlagBeDeleted = value; } }
        public bool FlagSentToKitchen { get { return salesOrderDetail.FlagSentToKitchen; } set { salesOrderDetail.FlagSentToKitchen = value; } }
        public int DeletionReasonID { get { return salesOrderDetail.DeletionReasonID; } set { salesOrderDetail.DeletionReasonID = value; } }

        /// <summary>
        /// Stored in the record's FlagIsSubItem; AddModifierItem sets it and the loaders use it to
        /// tell modifier rows from combo-selection rows.
        /// </summary>
        public bool FlagIsModifier { get { return salesOrderDetail.FlagIsSubItem; } set { salesOrderDetail.FlagIsSubItem = value; } }
        public bool FlagToGo { get { return salesOrderDetail.FlagToGo; } set { salesOrderDetail.FlagToGo = value; } }
        public int SeatNumber { get { return salesOrderDetail.SeatNumber; } set { salesOrderDetail.SeatNumber = value; } }
        public string OpenItem { get { return salesOrderDetail.OpenItem; } set { salesOrderDetail.OpenItem = value; } }
        public string Comment { get { return salesOrderDetail.Comment; } set { salesOrderDetail.Comment = value; } }
        /// <summary>
        /// Returns the backing record itself, so the data layer works on the very object the
        /// properties read and write.
        /// </summary>
        private BELVANIA.Data.SalesOrderDetailInfo getInfoObject()
        {
            return salesOrderDetail;
        }        
        public DateTime LastUpdateTime { get { return salesOrderDetail.LastUpdateTime; } set { salesOrderDetail.LastUpdateTime = value; } }
        /// <summary>
        /// CalculateSelf copies this value into the resolved discount's DiscountValue before
        /// computing, so it is the value actually applied, whether it was typed in or loaded from
        /// the record.
        /// </summary>
        public decimal OpenDiscountValue { get { return salesOrderDetail.OpenDiscountValue; } set { salesOrderDetail.OpenDiscountValue = value; } }
        public bool FlagReprintComboLine { get { return _FlagReprintComboLine; } set { _FlagReprintComboLine = value; } }
        #endregion

        #region Constructor & Clone
        /// <summary>
        /// Construct an empty SalesOrderItem
        /// </summary>
        public SalesOrderItem()
        {
            // Starts with a fresh record and no product; the product is loaded from ProductID on
            // first use of RelatedProduct.
            salesOrderDetail = new BELVANIA.Data.SalesOrderDetailInfo();
        }
        public SalesOrderItem(BELVANIA.Data.SalesOrderDetailInfo salesOrderDetail)
        {
            // Adopts an existing record, as the loaders do for every row, and resolves the product
            // at once so that Type reflects the product's flags before the tree is built.
            this.salesOrderDetail = salesOrderDetail;
            LoadStatus();
        }
        /// <summary>
        /// Loads the product only if none is set yet, so calling it again has no effect.
        /// </summary>
        public void LoadStatus()
        {
            this.getRelatedProduct();
        }

        /// <summary>
        /// Contruct a new OrderItem
        /// </summary>
        /// <param name="product"></param>
        public SalesOrderItem(Product product)
            : this()
        {
            // Starts a new item of one unit at the product's list price, with Type taken from the
            // product.
            relatedProduct = product;
            orderItemType = relatedProduct.Type;
            ProductID = product.Id;
            UnitPrice = product.Price;
            Quantity = 1;
            // Goes through the SalesAmount setter straight into the record, without the repricing
            // done by the getter.
            SalesAmount = UnitPrice * Quantity;
            //set PriceTypeID for the price type , if this item need.
            if (PriceTypeID == 0)
            {
                // When the product has price items, the price type of the matching item is taken;
                // any exception leaves PriceTypeID at 0.
                try
                {
                    ProductPrice price = new ProductPrice(product);
                    if (price != null && price.Items.Count > 0)
                    {
                        ProductPriceItem item = price.GetProductPriceItem(product);
                        if (item != null)
                        {
                            this.PriceTypeID = item.ProductPriceTypeID;
                        }
                    }
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Create a SalesOrderItem instance which is clone from this instance
        /// </summary>
        /// <returns></returns>
        public SalesOrderItem Clone()
        {
            // Creates a new item with its own record and copies values property by property. Child
            // items, options and the product are cloned, while RelatedSalesOrder is shared and
            // GUID is kept, so a caller that needs a separate item must give the clone a new GUID,
            // as the limit split in CalculateSelf does.
            SalesOrderItem cloneObj = new SalesOrderItem();

            List<SalesOrderItem> lstComboSelectionItem = new List<SalesOrderItem>();
            List<SalesOrderItem> lstModifierItems = new List<SalesOrderItem>();
            List<OptionItem> lstOptions = new List<OptionItem>();
            // Child items are cloned through this same method, so the whole subtree is copied.
            foreach (SalesOrderItem item in ComboSelectionItems)
            {
                lstComboSelectionItem.Add(item.Clone());
            }
            foreach (SalesOrderItem item in ModifierItems)
            {
                lstModifierItems.Add(item.Clone());
            }

            // Reading Options loads them from storage first when they were never loaded.
            foreach (OptionItem item in Options)
            {
                lstOptions.Add(item.Clone());
            }
            // RelatedProduct never returns null, so a product is always cloned, possibly a bare
            // Product with Id 0.
            if (RelatedProduct != null)
            {
                cloneObj.RelatedProduct = this.RelatedProduct.Clone();
            }
            cloneObj.UnitPrice = UnitPrice;
            cloneObj.GUID = GUID;
            cloneObj.ParentOrderItemGuid = this.ParentOrderItemGuid;
            cloneObj.FlagReprintComboLine = this.FlagReprintComboLine;
            cloneObj.ComboSelectionItems = lstComboSelectionItem;
            cloneObj.ModifierItems = lstModifierItems;
            cloneObj.OldPrice = this.OldPrice;
            cloneObj.isNew = this.isNew;
            cloneObj.orderItemType = this.orderItemType;
            cloneObj.producename = this.producename;
            cloneObj.promotionCalculated = this.promotionCalculated;
            cloneObj.relatedDiscountIsUpdate = this.relatedDiscountIsUpdate;
            cloneObj.relatedPromotionIsUpdate = this.relatedPromotionIsUpdate;
            cloneObj.RelatedSalesOrder = this.RelatedSalesOrder;

            cloneObj.FlagBeDeleted = FlagBeDeleted;
            cloneObj.Comment = Comment;
            cloneObj.DeletedUserID = DeletedUserID;
            cloneObj.DeletionReasonID = DeletionReasonID;// 放在这里传递才能保证DeletionReasonID的正确
            cloneObj.DiscountAmount = DiscountAmount;
            cloneObj.DiscountID = DiscountID;
            cloneObj.OpenDiscountValue = OpenDiscountValue;
            cloneObj.DiscountUserID = DiscountUserID;
            cloneObj.FlagDeletion = FlagDeletion;
            cloneObj.FlagIsModifier = FlagIsModifier;
            cloneObj.FlagSentToKitchen = FlagSentToKitchen;
            cloneObj.FlagToGo = FlagToGo;
            cloneObj.IsAyce = IsAyce;
            cloneObj.IsWithOption = IsWithOption;
            cloneObj.OpenItem = OpenItem;
            cloneObj.options = lstOptions;
            cloneObj.OrderLineNumber = OrderLineNumber;
            cloneObj.OrderDate = OrderDate;
            cloneObj.OrderTime = OrderTime;
            cloneObj.ProductID = ProductID;
            // Reading ProductName here fills the source's name cache, and its OpenItem if that was
            // empty.
            cloneObj.ProductName = ProductName;
            cloneObj.PromotionAmount = PromotionAmount;
            cloneObj.PromotionID = PromotionID;
            cloneObj.Quantity = Quantity;
            cloneObj.WeightRecognitionCount = WeightRecognitionCount;
            // Reading SalesAmount runs the source's special-price logic, which may change its
            // UnitPrice; UnitPrice was copied before this read and is copied again after it, so
            // the clone gets the value left by the read.
            cloneObj.SalesAmount = SalesAmount;
            cloneObj.SalesCategoryID = SalesCategoryID;
            cloneObj.SalesOrderID = SalesOrderID;
            cloneObj.SeatNumber = SeatNumber;
            // Copies the field directly: SharedGuestCount has no setter, and setSharedGuestCount
            // would recompute the amount.
            cloneObj.sharedGuestCount = SharedGuestCount;
            cloneObj.ShiftID = ShiftID;
            cloneObj.StoreID = StoreID;
            cloneObj.TaxAmount = TaxAmount;
            cloneObj.TerminalID = TerminalID;
            cloneObj.UnitPrice = UnitPrice;
            cloneObj.PriceTypeID = PriceTypeID;
            cloneObj.UserID = UserID;
            cloneObj.ServerUserID = ServerUserID;
            cloneObj.Server = this.Server;
            cloneObj._Hold = this._Hold;
            cloneObj.SplitBillComment = this.SplitBillComment;

            cloneObj.WxID = WxID;
            cloneObj.FlagMobile = FlagMobile;

            return cloneObj;
        }

        #region Modified logic about Modifier Item

        /// <summary>
        /// Show the SalesOrderItem
        /// </summary>
        /// <returns>SalesOrderItem </returns>
        public SalesOrderItem ShowType(List<SalesOrderItem> Modifiers)
        {
            // Works on a clone so the stored item keeps its own name and prices; if cloning
            // throws, the error is logged, the original is returned and nothing is added to
            // Modifiers.
            SalesOrderItem postfix = null;
            SalesOrderItem prefix = null;
            try
            {
                postfix = this.Clone();
                //clone the Item
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "SalesOrderItem.ShowType.Clone");
                return this;
            }

            try
            {
                string prefixName = string.Empty;
                string postfixName = string.Empty;

                // Counts the modifiers assigned to each group id. A group that has reached its
                // MaximumSelection is skipped, so a further modifier with the same product falls
                // to the next group listing it; e.g. with a maximum of 1, a second identical
                // modifier lands in another group or in none.
                Dictionary<int, int> maxCntDict = new Dictionary<int, int>();

                for (int i = 0; i < postfix.ModifierItems.Count; i++)
                {
                    SalesOrderItem modItem = postfix.ModifierItems[i];
                    ModifierGroup tmg = null;

                    // Groups are searched in the product's order and the first group listing the
                    // modifier's product is taken.
                    List<ModifierGroup> gs = postfix.RelatedProduct.ModifierGroups;
                    for (int j = 0; j < gs.Count; j++)
                    {
                        if (maxCntDict.ContainsKey(gs[j].Id) && maxCntDict[gs[j].Id] >= gs[j].MaximumSelection) continue;
                        for (int k = 0; k < gs[j].Items.Count; k++)
                        {
                            if (modItem.ProductID == gs[j].Items[k].ProductID)
                            {
                                tmg = gs[j];
                                if (maxCntDict.ContainsKey(gs[j].Id))
                                    maxCntDict[gs[j].Id] = maxCntDict[gs[j].Id] + 1;
                                else
                                    maxCntDict.Add(gs[j].Id, 1);
                                break;
                            }
                        }

                        if (tmg != null) break;
                    }

                    // A modifier that matches no group is neither returned in Modifiers nor priced
                    // into the result.
                    if (tmg != null)
                    {
                        // Display type 1 keeps the modifier as its own entry in the caller's list
                        // and adds its price only when the group asks for it; types 2 and 3 merge
                        // it into the name and always add its amount and unit price; any other
                        // type leaves it out.
                        switch (tmg.NameDisplayType)
                        {
                            case 1:
                                Modifiers.Add(modItem);
                                if (tmg.FlagAddPriceToProduct)
                                {
                                    postfix.SalesAmount = postfix.SalesAmount + modItem.SalesAmount;
                                    postfix.UnitPrice = postfix.UnitPrice + modItem.UnitPrice;
                                }
                                break;
                            case 2:
                                //前墜
                                prefixName = prefixName + " " + this.GetProductName(modItem.RelatedProduct);
                                postfix.SalesAmount = postfix.SalesAmount + modItem.SalesAmount;
                                postfix.UnitPrice = postfix.UnitPrice + modItem.UnitPrice;
                                break;
                            case 3:
                                //后綴
                                postfixName = postfixName + " " + this.GetProductName(modItem.RelatedProduct);
                                postfix.SalesAmount = postfix.SalesAmount + modItem.SalesAmount;
                                postfix.UnitPrice = postfix.UnitPrice + modItem.UnitPrice;
                                break;
                        }
                    }
                }

                // Names were joined with a leading space each, which the trim removes, e.g. "
                // Large Hot" becomes "Large Hot".
                prefixName = prefixName.Trim();
                postfixName = postfixName.Trim();

                // The prefix form gives e.g. [Large]Tea. When both parts exist the postfix form is
                // written last and replaces the prefix form.
                if (prefixName.Length > 0)
                {
                    postfix.ProductName = string.Format("[{0}]{1}", prefixName, this.GetProductName(postfix.RelatedProduct));
                }

                if (postfixName.Length > 0)
                {
                    postfix.ProductName = string.Format("{0}[{1}]", this.GetProductName(postfix.RelatedProduct), postfixName);
                }
            }
            catch (Exception ex)
            {
                // Errors after cloning are logged and the partly built clone is still returned.
                Utility.WriteErrorLog(ex.Message, "SalesOrderItem.ShowType");
            }
            return postfix;
        }

        #region  GetProductName
        public string GetProductName(Product product)
        {
            string name = string.Empty;

            // A null or open-item product yields an empty name before the logo check.
            if (product != null && !product.FlagOpenItem)
            {
                // Read from configuration on every call, default true; when set, the kitchen print
                // name is used whenever it is non-empty.
                bool sortName = AppConfiguration.GetValue("POSOrderingIsShowSortProductName", true);

                // With menu language type 2 the second-language names are tried first; an empty
                // result falls through to the primary-language names below.
                if (Cache.MenuLanguageType == 2)
                {
                    if (sortName && product.KitchenPrintName2.Length > 0)
                        name = product.KitchenPrintName2.Replace("&", "&&");
                    else
                        name = product.Name2.Replace("&", "&&");

                    if (name.Length > 0)
                        return name;
                }

                if (sortName && product.KitchenPrintName.Length > 0)
                    name = product.KitchenPrintName.Replace("&", "&&");
                else
                    name = product.Name.Replace("&", "&&");
            }

            // The logo prefix follows this item's own ProductName, not the product passed in, so
            // ShowType's modifier names carry the logo exactly when the parent item's name starts
            // with it.
            if (ProductName.StartsWith(Cache.RelatedProductLogo))
                name = string.Format("{0}{1}", Cache.RelatedProductLogo, name);

            return name;
        }
        #endregion
        #endregion

        #region Send To Kitchen

        /// <summary>
        /// Gets or sets a value indicating whether this instance is hold status.
        /// </summary>
        /// <value>
        /// <c>true</c> if hold; otherwise, <c>false</c>.
        /// </value>
        public bool Hold
        {
            get { return _Hold; }
            set { _Hold = value; }
        }

        /// <summary>
        /// Set the hold status of the item and its child items
        /// </summary>
        public void SetHoldStatus(bool Value)
        {
            // Items already sent keep their hold flag, but every child is still visited, so unsent
            // children under a sent parent change too.
            if (!FlagSentToKitchen)
                _Hold = Value;
            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                it.SetHoldStatus(Value);
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                it.SetHoldStatus(Value);
            }
        }
        public void SetSentStatus(bool Value)
        {
            // Sets the flag on the whole subtree without looking at Hold.
            FlagSentToKitchen = Value;
            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                it.SetSentStatus(Value);
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                it.SetSentStatus(Value);
            }
        }

        public void SetDeletedStatus(bool Value, int userid, int DeletionReasonID)
        {
            // The same flag, user and reason are applied to this item, to each of its options and
            // to every descendant; reading Options may load them first.
            this.FlagBeDeleted = Value;
            DeletedUserID = userid;
            this.DeletionReasonID = DeletionReasonID; // 传递DeletionReasonID
            foreach (OptionItem oi in Options)
            {
                oi.FlagBeDeleted = Value;
            }
            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                it.SetDeletedStatus(Value, userid, DeletionReasonID); // 放在这里传递才能保证DeletionReasonID的正确
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                it.SetDeletedStatus(Value, userid, DeletionReasonID); // 放在这里传递才能保证DeletionReasonID的正确
            }
        }
        public void SetQuantity(decimal value)
        {
            // Children copy the new quantity, except under a product whose ProductTypeCodeID is 5,
            // where they get 1, which also flows on to grandchildren; e.g. a parent set to 3 gives
            // normal children 3 and children of such a product 1.
            Quantity = value;
            if (this.RelatedProduct.ProductTypeCodeID == 5)
            {
                value = 1;
            }
            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                it.SetQuantity(value);
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                it.SetQuantity(value);
            }
        }
        /// <summary>
        /// To Change item guid for new split bill person
        /// </summary>
        /// <param name="id"></param>
        public void ChangeGuid(Guid id)
        {
            // The new id goes to this item and to its options; each child is re-parented to it and
            // then receives a fresh Guid of its own, recursively, so afterwards no item or option
            // in the subtree keeps its earlier id.
            this.GUID = id;
            if (options != null)
            {
                foreach (OptionItem it in options)
                {
                    it.SalesOrderDetailGuid = id;
                }
            }
            foreach (SalesOrderItem item in ComboSelectionItems)
            {
                item.ParentOrderItemGuid = id;
                item.ChangeGuid(System.Guid.NewGuid());
            }
            foreach (SalesOrderItem item in this.ModifierItems)
            {
                item.ParentOrderItemGuid = id;
                item.ChangeGuid(System.Guid.NewGuid());
            }
        }

        /// <summary>
        /// Switch the item and its child items to the second printer of the product
        /// </summary>
        /// <param name="IsUsedPrninter2Enabled">whether the second printer is enabled</param>
        /// <param name="IsUsedPrinter2Time">whether the second printer is used this time</param>
        public void SetPrinter2(bool IsUsedPrninter2Enabled, bool IsUsedPrinter2Time)
        {
            // When enabled, the item moves to the product's second printer only if it is used this
            // time and that printer id is positive. The second printer id is then set to 0 on the
            // related Product in either case, so a repeated call finds none. The PrinterID setter
            // also pushes the id to the modifiers, and the loops repeat this for every child.
            if (IsUsedPrninter2Enabled)
            {
                if (IsUsedPrinter2Time)
                {
                    if (this.RelatedProduct.PrinterID2 > 0)
                    {
                        this.PrinterID = this.RelatedProduct.PrinterID2;
                    }
                }
                this.RelatedProduct.PrinterID2 = 0;
            }
            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                it.SetPrinter2(IsUsedPrninter2Enabled, IsUsedPrinter2Time);
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                it.SetPrinter2(IsUsedPrninter2Enabled, IsUsedPrinter2Time);
            }
        }

        public void GetMaxLineNumber(SalesOrderItem item, ref int num)
        {
            // Raises num to the highest OrderLineNumber in the subtree; the caller seeds num, e.g.
            // with 0, and reads it afterwards.
            if (num < item.OrderLineNumber)
                num = item.OrderLineNumber;

            foreach (SalesOrderItem it in item.ModifierItems)
            {
                GetMaxLineNumber(it, ref  num);
            }
            foreach (SalesOrderItem it in item.ComboSelectionItems)
            {
                GetMaxLineNumber(it, ref  num);
            }
        }

        public decimal GetProductExemption()
        {
            decimal pe = 0;

            // Sums list price times quantity over products flagged as qualifying prepared food and
            // beverage, skipping products with Id 0; it uses the product's Price, not the item's
            // UnitPrice, e.g. price 5 with quantity 2 adds 10.
            if (RelatedProduct != null && RelatedProduct.Id > 0 && RelatedProduct.FlagQualifyingPreparedFoodAndBeverage)
            {
                pe += RelatedProduct.Price * Quantity;
            }

            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                pe += it.GetProductExemption();
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                pe += it.GetProductExemption();
            }

            return pe;
        }

        public List<decimal> GetCombinationProduct(decimal diff)
        {
            List<decimal> pl = new List<decimal>();

            // Collects list price times quantity for products flagged to combine with qualifying
            // products but not qualifying themselves, keeping values not above diff; e.g. with
            // diff 10, 4 times 2 gives 8 and is kept, 6 times 2 gives 12 and is left out. Children
            // add to the same flat list.
            if (RelatedProduct != null && RelatedProduct.Id > 0 && RelatedProduct.FlagCombinationWithQualifyingProduct && !RelatedProduct.FlagQualifyingPreparedFoodAndBeverage)
            {
                decimal p = RelatedProduct.Price * Quantity;
                if (p <= diff)
                {
                    pl.Add(p);
                }
            }

            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                pl.AddRange(it.GetCombinationProduct(diff));
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                pl.AddRange(it.GetCombinationProduct(diff));
            }

            return pl;
        }
        #endregion

        #region propertyies and Method
        public string Server
        {
            get
            {
                if (server == string.Empty)
                {
                    if (RelatedSalesOrder != null)
                    {
                        server = RelatedSalesOrder.Server;
                    }
                }
                return server;
            }
            set
            {
                server = value;
            }
        }
        public bool IsAllYouCanEat
        {
            get
            {
                // Only products with ProductTypeCodeID 3 can qualify; for them the result is
                // whether the product's category equals the all-you-can-eat category id.
                if (RelatedProduct.ProductTypeCodeID != 3)
                    return false;
                else
                {
                    // The category id is cached under AYCECategoryID.0 and the active top-level
                    // categories under ProductCategory.0, so the search runs once per cache
                    // lifetime; 0 is cached when no category matches.
                    int ayceCategoryID = 0;
                    const string ayceCategoryIDKey = "AYCECategoryID.{0}";
                    string acEvalue = string.Format(ayceCategoryIDKey, 0);
                    object valAycc = Cache.Get(acEvalue);
                    if (!Cache.ContainsKey(acEvalue))
                    {
                        List<ProductCategory> cl = null;
                        string acvalue = string.Format("ProductCategory.{0}", 0);
                        object valAc = Cache.Get(acvalue);
                        if (!Cache.ContainsKey(acvalue))
                        {
                            cl = ProductCategory.GetActiveCategoriesByParentCategory(0);
                            Cache.Set(acvalue, cl);
                        }
                        else if (valAc != null)
                        {
                            cl = (List<ProductCategory>)valAc;
                        }
                        //get AYCE Category
                        if (cl != null)
                        {
                            // The first category flagged IsAyce, or named a.y.c.e or ayce ignoring
                            // case, wins.
                            foreach (ProductCategory item in cl)
                            {
                                // get AYCE Category
                                if (item.IsAyce || item.Name.Equals("a.y.c.e", StringComparison.CurrentCultureIgnoreCase) ||
                                    item.Name.Equals("ayce", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    ayceCategoryID = item.Id;
                                    break;
                                }
                            }
                        }
                        Cache.Set(acEvalue, ayceCategoryID);
                    }
                    else if (valAycc != null)
                    {
                        ayceCategoryID = Convert.ToInt32(valAycc);
                    }
                    return ayceCategoryID == this.RelatedProduct.ProductCategoryID;
                }
            }
        }
        public Product RelatedProduct
        {
            get
            {
                if (relatedProduct == null)
                {
                    getRelatedProduct();
                }
                // When the lookup fails, a bare Product with Id 0 is stored and returned, so
                // callers never see null; because it is stored, later reads do not retry the
                // lookup.
                if (relatedProduct == null)
                {
                    relatedProduct = new Product();
                    relatedProduct.Id = 0;
                }
                return relatedProduct;
            }
            set
            {
                relatedProduct = value;
            }
        }
        public string ProductName
        {
            get
            {
                // An assigned or previously computed name wins.
                if (producename.Length > 0)
                {
                    return producename;
                }
                // Otherwise the open-item text is used, falling back to the product's name; that
                // choice is written back into OpenItem, so reading the name can change what gets
                // saved.
                string name = OpenItem;
                if (name.Length < 1)
                {
                    if (RelatedProduct != null)
                    {
                        name = RelatedProduct.Name;
                    }
                    else
                    {
                        name = Language.Get("OpenItem", "Open Item");
                    }
                    OpenItem = name;
                }
                producename = name;
                return name;
            }
            set
            {
                producename = value;
            }
        }
        public string ProductName2
        {
            get
            {
                // RelatedProduct is never null, so this returns the product's second name, empty
                // for a bare product.
                if (RelatedProduct != null)
                    return RelatedProduct.Name2;
                else
                    return Language.Get("OpenItem", "Open Item");
            }
        }
        public void SetProductName(string productName, string productName2)
        {
            // Creates a bare Product when none is set, which then keeps the lookup by ProductID
            // from running; the names are changed on the product object, not on the item's record.
            if (relatedProduct == null)
                relatedProduct = new Product();
            relatedProduct.Name = productName;
            relatedProduct.Name2 = productName2;
        }
        private void getRelatedProduct()
        {
            if (relatedProduct == null)
            {
                // Loads by ProductID only while no product is set; Type follows the loaded product
                // and is left unchanged when nothing is found.
                relatedProduct = new Product().Get(ProductID);
                if (relatedProduct != null)
                    this.orderItemType = relatedProduct.Type;
            }
        }
        public ProductType Type
        {
            get { return orderItemType; }
            set { orderItemType = value; }
        }
        public int PrinterID
        {
            get
            {
                // Reads the field, not RelatedProduct, so no lookup is triggered; 1 is returned
                // while no product is loaded.
                if (relatedProduct != null)
                    return relatedProduct.PrinterID;
                else
                    return 1;
            }
            set
            {
                // Writes the id onto the product object and copies it to each modifier through its
                // own setter, so it reaches modifiers of modifiers too; combo selections are not
                // changed here.
                this.relatedProduct.PrinterID = value;
                foreach (SalesOrderItem it in this.ModifierItems)
                {
                    it.PrinterID = value;
                }
            }
        }
        public bool IsCheckOut()
        {
            try
            {
                // Searches CheckoutStatus for the entry seat,4 followed by a semicolon, with a
                // semicolon put in front so the first entry also has a delimiter; e.g. status
                // 1,4;2,0; gives true for seat 1, false for seat 2, and seat 1 does not match
                // inside 11,4. Any exception, such as a missing order, yields false.
                string newstr = ";" + RelatedSalesOrder.CheckoutStatus;
                if (newstr.IndexOf(";" + SeatNumber + ",4;") >= 0)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }
        #endregion
        #region event method(logic method)
        /// <summary>
        /// check the Item's price
        /// </summary>
        /// <returns></returns>
        public bool FlagHasPrice()
        {
            // True as soon as the item has a non-zero amount or unit price, has any combo
            // selection, or its product's ComboPriceType is 1; otherwise a non-zero modifier
            // amount or option price makes it true. Reading SalesAmount may reprice the item
            // first.
            if (SalesAmount != 0 || UnitPrice != 0 || ComboSelectionItems.Count > 0 || RelatedProduct.ComboPriceType == 1)
                return true;
            else
            {
                foreach (SalesOrderItem it in ModifierItems)
                {
                    if (it.SalesAmount != 0)
                        return true;
                }
                foreach (SalesOrderItem it in ComboSelectionItems)
                {
                    if (it.SalesAmount != 0)
                        return true;
                }
                foreach (OptionItem oi in Options)
                {
                    if (oi.Price != 0)
                        return true;
                }
            }
            return false;
        }
        public decimal NonDiscountAmount { get { return _NonDiscountAmount; } }

        public void ComboSort()
        {
            // Needs at least two selections to reorder.
            if (this.ComboSelectionItems.Count < 2) return;

            try
            {
                // 转换为Dictionary
                Dictionary<int, SalesOrderItem> dictSoi = new Dictionary<int, SalesOrderItem>();
                // Selections are indexed by product id, the first one winning when several share
                // an id.
                foreach (SalesOrderItem item in this.ComboSelectionItems)
                {
                    if (!dictSoi.ContainsKey(item.ProductID))
                        dictSoi.Add(item.ProductID, item);
                }
                // 获取当前指定Combo排序好的Combo下属 ProductID
                List<int> newsortlist = new BELVANIA.Data.SalesOrderDetailDAL().ComboItemSort(this.GUID, this.Server);
                // 创建新的ComboSelectionItems
                List<SalesOrderItem> newComboSelectionItems = new List<SalesOrderItem>();
                // The list is rebuilt in the product-id order the data layer returns for this
                // combo's GUID on Server, so a selection whose id is not returned is dropped; any
                // exception, such as a returned id missing from the index, leaves the list as it
                // was.
                for (int i=0; i<newsortlist.Count; i++)
                {
                    newComboSelectionItems.Add(dictSoi[newsortlist[i]]);
                }

                // 重新赋值给ComboSelectionItems
                this.ComboSelectionItems = newComboSelectionItems;
            }
            catch { }
        }

        public void AddComboSelectionItem(SalesOrderItem item)
        {
            this.ComboSelectionItems.Add(item);
            // The InCombo bit is added to the selection and to its current modifiers, keeping
            // their other bits; CalculateSelf tests this bit to price the selection by combo
            // rules. Modifiers added to the selection later do not get it.
            item.orderItemType = item.orderItemType | ProductType.InCombo;

            foreach (SalesOrderItem it in item.ModifierItems)
            {
                it.orderItemType = it.orderItemType | ProductType.InCombo;

            }
        }

        public void AddModifierItem(SalesOrderItem item)
        {
            this.ModifierItems.Add(item);
            // Marks the child as a modifier, so it is saved with FlagIsSubItem set and recognised
            // as a modifier when the order is reloaded.
            item.FlagIsModifier = true;
        }
        public void EditQtyPrice(decimal Qty, decimal Price, int NewName)
        {
            // Only an increase with the max-quantity feature on is checked against the product's
            // per-customer and per-table limits; decreases and everything with the feature off
            // take the requested quantity.
            decimal fQty = Qty - Quantity;
            if (fQty > 0 && Cache.MaxQuantityEnabled)
            {
                // qty is this product's count already on the order and is passed to both limit
                // checks; a result of 0 or decimal.MaxValue is treated as no limit.
                decimal qty = RelatedSalesOrder.GetItemCount(ProductID);
                decimal maxQtyCustomer = RelatedProduct.CheckMaxQtyCustomer(qty, RelatedSalesOrder.NumberOfPeople);
                decimal maxQtyTable = RelatedProduct.CheckMaxQtyTable(qty);

                decimal a1 = 0;
                decimal a2 = 0;

                // Each active limit caps the new quantity at the old quantity plus the allowed
                // increase; e.g. quantity 2, request 5 (increase 3) and a customer limit result of
                // 2 give a1 = 4.
                if (maxQtyCustomer > 0 && maxQtyCustomer < decimal.MaxValue)
                {
                    a1 = fQty < maxQtyCustomer ? Qty : (maxQtyCustomer + Quantity);
                }

                if (maxQtyTable > 0 && maxQtyTable < decimal.MaxValue)
                {
                    a2 = fQty < maxQtyTable ? Qty : (maxQtyTable + Quantity);
                }

                // No active limit keeps the request, two active limits take the smaller cap, and
                // one takes its own cap; in the example with no table limit, Quantity becomes 4.
                if (a1 == 0 && a2 == 0)
                {
                    Quantity = Qty;
                }
                else if (a1 > 0 && a2 > 0)
                {
                    Quantity = Math.Min(a1, a2);
                }
                else
                {
                    Quantity = Math.Max(a1, a2);
                }
            }
            else
            {
                Quantity = Qty;
            }
            // The price is applied as given; the limits above only shape the quantity.
            LastUpdateTime = DateTime.Now;
            UnitPrice = Price;
            // A NewName above 1 renames the item as a share, e.g. 3 gives 1/3 followed by the
            // product name, in both OpenItem and the display name.
            if (NewName > 1)
            {
                OpenItem = string.Format("1/{0} {1}", NewName, RelatedProduct.Name);
                ProductName = string.Format("1/{0} {1}", NewName, RelatedProduct.Name);
            }

            // This item is recalculated before any order-wide recalculation below.
            CalculateSelf();
            // 未启动限量功能重新计算整单
            if (!Cache.MaxQuantityEnabled)
            {
                // For an all-you-can-eat item the quantity change is added to or taken from the
                // order's NumberOfPeople, rounded by Convert.ToInt32, and every top-level item
                // with a per-customer limit is recalculated, because its allowance is limit times
                // people; other items only recalculate themselves, and only when they carry such a
                // limit.
                if (IsAllYouCanEat)
                {
                    if (fQty > 0)
                    {
                        RelatedSalesOrder.NumberOfPeople += Convert.ToInt32(fQty);
                        ReCalcItem();
                    }
                    else if (fQty < 0)
                    {
                        RelatedSalesOrder.NumberOfPeople -= Convert.ToInt32(-fQty);
                        ReCalcItem();
                    }
                }
                else
                {
                    ReCalcItem(this);
                }
            }
        }

        /// <summary>
        /// Some items have Per order qty set which may affect by the added item 
        /// </summary>
        public void ReCalcItem()
        {
            // Visits the order's top-level items; their children are reached through each item's
            // own CalculateSelf.
            foreach (SalesOrderItem item in this.RelatedSalesOrder.Items)
            {
                ReCalcItem(item);
            }
        }
        private void ReCalcItem(SalesOrderItem item)
        {
            //> 0 是说明这个 item 的 Max Qty Customer/Per Order 设置是生效的
            if (item.RelatedProduct.MaxQtyCustomer > 0)
            {
                item.CalculateSelf();
            }
        }

        /// <summary>
        /// 主菜、点单菜 计算金额
        /// </summary>
        private void CalcAmount()
        {
            // 按分钟
            if (this.RelatedProduct.ProductTypeCodeID == 7)
            {
                // 获取该菜的ProductPrice
                List<ProductPriceItem> ppi = new ProductPriceItem().GetProductPricesByProduct(this.RelatedProduct);

                // 只有一种类型按份或按斤
                if (ppi.Count == 1)
                {
                    // With a single price item the amount is UnitPrice times Quantity over 60,
                    // rounded to cents, e.g. 30 and 90 give 45.00.
                    this.SalesAmount = decimal.Round(this.UnitPrice * this.Quantity / 60, 2);
                }
                // 其他多种类型
                else
                {
                    // With several price items the time from OrderTime to now is split across the
                    // day's price bands and each slice is charged at its band's price per 60
                    // minutes. currentOrderTime is the cursor that moves forward as slices are
                    // charged. Bands are taken in the order returned, so they must arrive in time
                    // order for the slices to line up.
                    DateTime currentOrderTime = this.OrderTime; // 订单开始时间
                    DateTime dtNow = DateTime.Now; // 现在
                    decimal ret = 0; // 返回值
                    decimal price = 0; // 当前单价
                    decimal price_default = 0; // 最后的价格

                    //防止选择刺身时间的时候为week 8，如果是8改为7，这样才可以。
                    int wk = (int)currentOrderTime.DayOfWeek;
                    if (wk == 0) wk = 7;

                    // Example: bands 12:00 to 14:00 at 60 and 14:00 to 18:00 at 90, ordered at
                    // 13:00, now 15:30. The first band ends before now, so 60 minutes at 60 add 60
                    // and the cursor moves to 14:00; the second band reaches now, so 90 minutes at
                    // 90 add 135 and the loop stops, giving 195.00.
                    foreach (ProductPriceItem item in ppi)
                    {
                        // Only bands for the cursor's weekday count, with Sunday as 7; DayID 0
                        // rows only supply the fallback price.
                        if (item.DayID == wk)
                        {
                            DateTime itemToTime = item.GetDateTime(currentOrderTime, item.ToTime);

                            // Bands that ended at or before the cursor are skipped.
                            if (currentOrderTime < itemToTime)
                            {
                                // This band reaches now, so everything from the cursor to now is
                                // charged in one slice and the loop ends.
                                if (itemToTime >= dtNow)
                                {
                                    DateTime itemFromTime = item.GetDateTime(currentOrderTime, item.FromTime);

                                    // If the cursor is still before this band's start and an
                                    // earlier band already set a price, the whole remaining span
                                    // is charged at whichever price covers the longer part, the
                                    // higher one on a tie; otherwise this band's price covers all
                                    // of it, including time before the band starts.
                                    if (currentOrderTime < itemFromTime && price > 0)
                                    {
                                        TimeSpan ts1 = itemFromTime - currentOrderTime;
                                        double m1 = ts1.TotalMinutes;
                                        TimeSpan ts2 = dtNow - itemFromTime;
                                        double m2 = ts2.TotalMinutes;
                                        if (m2 > m1)
                                        {
                                            price = item.Price;
                                        }
                                        else if (m2 == m1)
                                        {
                                            price = Math.Max(item.Price, price);
                                        }
                                    }
                                    else
                                    {
                                        price = item.Price;
                                    }

                                    TimeSpan ts3 = dtNow - currentOrderTime;
                                    decimal m3 = Convert.ToDecimal(ts3.TotalMinutes);
                                    ret = ret + m3 * price / 60;

                                    currentOrderTime = dtNow;
                                    break;
                                }
                                else
                                {
                                    // This band closed before now: charge up to its end, move the
                                    // cursor there and take the weekday of the new cursor for the
                                    // remaining bands.
                                    price = item.Price;
                                    TimeSpan ts4 = itemToTime - currentOrderTime;
                                    decimal m4 = Convert.ToDecimal(ts4.TotalMinutes);
                                    ret = ret + m4 * item.Price / 60;

                                    currentOrderTime = currentOrderTime.AddMinutes(Decimal.ToDouble(m4));
                                    wk = (int)currentOrderTime.DayOfWeek;
                                    if (wk == 0) wk = 7;
                                }
                            }
                        }
                        else if (item.DayID == 0)
                        {
                            price_default = item.Price; // 缺省价格
                        }
                    }

                    // Time no band covered up to now is charged at the last band price or, failing
                    // that, at the DayID 0 price; with neither it adds nothing.
                    if (currentOrderTime < dtNow)
                    {
                        TimeSpan ts5 = dtNow - currentOrderTime;
                        decimal m5 = Convert.ToDecimal(ts5.TotalMinutes);
                        if (price > 0)
                        {
                            ret = ret + m5 * price / 60;
                        }
                        else if (price_default > 0)
                        {
                            ret = ret + m5 * price_default / 60;
                        }
                    }

                    // decimal.Round with two places uses banker's rounding, unlike the
                    // away-from-zero rounding in CalculateSelf.
                    this.SalesAmount = decimal.Round(ret, 2);
                }
            }
            else
            {
                // All other products: unit price times quantity, not rounded here.
                this.SalesAmount = this.UnitPrice * this.Quantity;
            }
        }  

        /// <summary>
        /// Calculate the amounts of the item, then of its modifier items and combo items.
        /// </summary>
        public void CalculateSelf()
        {
            // An option whose name contains either marker text makes the item free: the list price
            // is kept as the unit price, amount and discount are zeroed, and nothing after this
            // runs, so children and promotions are not recalculated.
            bool isfreee = false;
            foreach (OptionItem oitem in this.Options)
            {
                if (oitem.OptionItemName.IndexOf("赠送") >= 0 || oitem.OptionItemName.IndexOf("续杯") >= 0)
                {
                    isfreee = true;
                    break;
                }
            }

            if (isfreee == true)
            {
                UnitPrice = this.RelatedProduct.Price;
                SalesAmount = 0;
                DiscountAmount = 0;
            }
            else
            {
                // With the max-quantity feature on, quantity limits are applied in EditQtyPrice,
                // so here only combo and promotion rules set the unit price.
                if (Cache.MaxQuantityEnabled)
                {
                    //if the item is in Combo,its price should decide by Combo
                    if ((this.Type | ProductType.InCombo) == this.Type)
                    {
                        //if relatedProduct add price to the combo,So the upItem should get the price from the product
                        if (this.RelatedProduct.FlagAddPriceToCombo || this.RelatedProduct.ComboPriceType == 1 || this.RelatedProduct.ComboPriceType == 2)
                            UnitPrice = this.RelatedProduct.Price;
                        else
                            UnitPrice = 0;
                    }

                    // A current type 2 promotion replaces the unit price with its individual
                    // product price and records its id.
                    if (RelatedPromotion != null && RelatedPromotion.PromotionTypeID == 2)
                    {
                        if (RelatedPromotion.IsNonExpired && RelatedPromotion.IsAvaildable)
                        {
                            this.UnitPrice = (decimal)RelatedPromotion.IndividualProductPrice;
                            PromotionID = RelatedPromotion.Id;
                        }
                    }

                    CalcAmount();
                }
                else
                {

                    //if the product is a limit product (which has max qty/per order set), then the calculation is different than before
                    //we split the item into 2, one is from to allow to have the discount, other is full paying
                    if (RelatedProduct != null && RelatedSalesOrder != null && RelatedProduct.MaxQtyCustomer > 0)
                    {
                        //initialize
                        this.UnitPrice = 0;
                        // With the zero unit price above, the item starts free, and one within the
                        // order's allowance stays at price 0 and amount 0 because nothing below
                        // runs for it.
                        this.SalesAmount = 0;

                        //get the qty based on the guid order sequence
                        decimal currentqty = this.GetCount();
                        // The allowance is MaxQtyCustomer times NumberOfPeople, compared with the
                        // running total for this product up to this item; e.g. a limit of 2 and 3
                        // people give 6.
                        decimal upperlimit = Convert.ToDecimal(this.RelatedProduct.MaxQtyCustomer * this.RelatedSalesOrder.NumberOfPeople);

                        // Only quantity beyond the allowance is charged, at the list price or a
                        // current type 2 promotion price; CurrentOrderIsAyce is cleared on the
                        // product object.
                        if (currentqty > upperlimit)
                        {
                            this.RelatedProduct.CurrentOrderIsAyce = false;

                            //get the qty that might have promotion
                            UnitPrice = this.RelatedProduct.Price;

                            //check if it is a new customer promotion code
                            if (this.RelatedPromotion != null && this.RelatedPromotion.PromotionTypeID == 2)
                            {
                                if (RelatedPromotion.IsNonExpired && RelatedPromotion.IsAvaildable)
                                {
                                    this.UnitPrice = (decimal)RelatedPromotion.IndividualProductPrice;
                                    this.PromotionID = RelatedPromotion.Id;
                                }
                            }

                            // If the allowance was used up before this item, i.e. running total
                            // minus own quantity is at least the limit, e.g. 10 - 3 = 7 >= 6, the
                            // whole quantity is charged at the paying price.
                            if (currentqty - this.Quantity >= upperlimit)
                            {
                                //full pricing
                                this.CalcAmount();
                            }
                            else
                            {
                                //mixture pricing
                                SalesOrderItem item = this.Clone();
                                // Otherwise the item is split: the clone gets a new GUID and the
                                // excess at the paying price, and this item keeps the free part.
                                // E.g. allowance 6, running total 8, own quantity 4: the clone has
                                // quantity 2 and amount 2 times the price, and this item becomes
                                // quantity 2 at price 0 with amount 0.
                                item.GUID = Guid.NewGuid();
                                item.Quantity = currentqty - upperlimit;
                                item.UnitPrice = this.UnitPrice;
                                item.SalesAmount = UnitPrice * (currentqty - upperlimit);
                                this.UnitPrice = 0;
                                this.Quantity = upperlimit + Quantity - currentqty;

                                // The paying clone is added to the order only when its price is
                                // above 0.01.
                                if (item.UnitPrice > 0.01M)
                                {
                                    RelatedSalesOrder.AddOrderItem(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        //check if it is a new customer promotion code
                        if (this.RelatedPromotion != null && this.RelatedPromotion.PromotionTypeID == 2)
                        {
                            if (RelatedPromotion.IsNonExpired && RelatedPromotion.IsAvaildable)
                            {
                                this.UnitPrice = (decimal)RelatedPromotion.IndividualProductPrice;
                                this.PromotionID = RelatedPromotion.Id;
                            }
                        }

                        CalcAmount();
                    }
                }

            
                // The resolved discount takes OpenDiscountValue as its value before any discount
                // is computed.
                if (DiscountID != 0)
                {
                    if (relatedDiscount == null)
                        getRelatedDiscount();
                    if (relatedDiscount != null)
                        relatedDiscount.DiscountValue = OpenDiscountValue;
                }
                //Deuct DiscountValue
                DiscountAmount = 0;
                // With options, a positive display mode discounts the item and then each priced
                // option separately; a mode of 0 or below adds option prices first and discounts
                // the total once.
                if (Options != null && Options.Count > 0)
                {
                    isWithOption = true;
                    int optionDispMode = 1; //从系统设置获得selfcheckout模式
                    // The mode is read from configuration once and cached under
                    // OptionDisplayMode.1; the flat-discount overload caches under
                    // OptionDisplayMode.0, so the two paths keep separate entries.
                    const string key = "OptionDisplayMode.{0}";
                    string okeyvalue = string.Format(key, 1);
                    object valSlef = Cache.Get(okeyvalue);
                    if (!Cache.ContainsKey(okeyvalue))
                    {
                        optionDispMode = AppConfiguration.GetValue("OptionDisplayMode", optionDispMode);
                        Cache.Set(okeyvalue, optionDispMode);
                    }
                    else if (valSlef != null)
                    {
                        optionDispMode = Convert.ToInt32(valSlef);
                    }

                    if (optionDispMode > 0) // Qty FP  主菜加选项
                    {
                        if (relatedDiscount != null)
                        {
                            DiscountAmount = relatedDiscount.CalculateDisc(this);
                        }
                        foreach (OptionItem oi in Options) //要放到这儿的原因是为了精确计算的时候fp没有被改
                        {
                            if (oi.Price > 0)
                            {
                                // Options on a product with ProductTypeCodeID 5 count once; others
                                // follow the item quantity.
                                if (this.RelatedProduct.ProductTypeCodeID == 5)
                                {
                                    oi.Quantity = 1;
                                }
                                else
                                {
                                    oi.Quantity = Quantity;
                                }
                                oi.OptionDiscount = RelatedDiscount;
                                oi.OptionProduct = RelatedProduct;
                                oi.CalcDiscount();
                              
								// A flat discount is capped for the item as a whole, e.g. discount
								// value 10, item discount 8 and option discount 5 leave the option
								// 2.
								if (relatedDiscount != null
									&& relatedDiscount.DiscountValueType == DiscountValueType.FlatAmountDiscount
									&& oi.DiscountAmount + DiscountAmount > relatedDiscount.DiscountValue)
								{
									oi.DiscountAmount = relatedDiscount.DiscountValue - DiscountAmount;
								}

                                // The option's net amount is rounded to cents and its discount
                                // added back, so Amount stays gross while gross minus discount is
                                // exact to cents; e.g. 5.00 with discount 1.333 becomes 3.67 +
                                // 1.333 = 5.003.
                                DiscountAmount += oi.DiscountAmount;
                                oi.Amount = decimal.Round(oi.Amount - oi.DiscountAmount, 2, MidpointRounding.AwayFromZero);
                                oi.Amount = oi.Amount + oi.DiscountAmount;
                                // The gross option amount adds to the item's amount, while its
                                // discount is already counted in DiscountAmount.
                                SalesAmount += oi.Amount;
                            }
                        }
                    }
                    else // 单菜 主菜加选项
                    {
                        // Mode 0 or below: priced options add their price once for a product with
                        // ProductTypeCodeID 5 and once per unit otherwise, before the discount is
                        // computed on the total.
                        if (this.RelatedProduct.ProductTypeCodeID == 5)
                        {
                            foreach (OptionItem oi in Options)
                            {
                                if (oi.Price > 0)
                                {
                                    SalesAmount += oi.Price;
                                }
                            }
                        }
                        else
                        {
                            foreach (OptionItem oi in Options)
                            {
                                if (oi.Price > 0)
                                {
                                    SalesAmount += oi.Price * Quantity;
                                }
                            }
                        }
                        if (relatedDiscount != null)
                        {
                            DiscountAmount = relatedDiscount.CalculateDisc(this);
                        }
                    }
                }
                else
                {
                    // Without options only the item itself is discounted.
                    if (relatedDiscount != null)
                    {
                        DiscountAmount = relatedDiscount.CalculateDisc(this);
                    }
                }
                // A type 1 promotion is computed after the discounts and marked as done on this
                // item.
                if (RelatedPromotion != null && RelatedPromotion.PromotionTypeID == 1)
                {
                    PromotionAmount = RelatedPromotion.CalcDiscount(this);
                    promotionCalculated = true;
                }
                // Amounts are rounded to cents, away from zero, before the children are processed.
                SalesAmount = decimal.Round(SalesAmount, 2, MidpointRounding.AwayFromZero);
                PromotionAmount = decimal.Round(PromotionAmount, 2, MidpointRounding.AwayFromZero);
                DiscountAmount = decimal.Round(DiscountAmount, 2, MidpointRounding.AwayFromZero);
                // A flat discount is one amount for the item and all of its children, so children
                // go through the ref overload with a running total that starts at this item's
                // discount, each taking what is left; a percentage discount or none lets every
                // child compute on its own.
                if (relatedDiscount != null && relatedDiscount.DiscountValueType == DiscountValueType.FlatAmountDiscount)
                {
                    decimal DiscountTotal = DiscountAmount;
                    foreach (SalesOrderItem it in ModifierItems)
                    {
                        it.DiscountID = DiscountID;
                        it.Server = Server;
                        // With ModifierQtyIsOne on, a modifier with a unit price counts once;
                        // otherwise modifiers follow the parent's quantity. Assigning Type
                        // replaces all of the child's bits with WithModifier.
                        if (AppConfiguration.GetValue("ModifierQtyIsOne", false) && it.UnitPrice > 0)
                        {
                            it.Quantity = 1;
                        }
                        else
                        {
                            it.Quantity = this.Quantity;
                        }
                        it.Type = ProductType.WithModifier;
                        it.CalculateSelf(ref DiscountTotal);
                    }
                    foreach (SalesOrderItem it in ComboSelectionItems)
                    {
                        // Combo selections follow the parent's quantity, except under a product
                        // with ProductTypeCodeID 5, where they count once; Type becomes InCombo
                        // only.
                        if (this.RelatedProduct.ProductTypeCodeID != 5)
                        {
                            it.Quantity = this.Quantity;
                        }
                        else
                        {
                            it.Quantity = 1;
                        }
                        it.Type = ProductType.InCombo;
                        it.DiscountID = DiscountID;
                        it.Server = Server;
                        it.CalculateSelf(ref DiscountTotal);
                    }
                }
                else
                {
                    foreach (SalesOrderItem it in ModifierItems)
                    {
                        it.DiscountID = DiscountID;
                        it.Server = Server;
                        if (AppConfiguration.GetValue("ModifierQtyIsOne", false) && it.UnitPrice > 0)
                        {
                            it.Quantity = 1;
                        }
                        else
                        {
                            it.Quantity = this.Quantity;
                        }
                        it.Type = ProductType.WithModifier;
                        it.CalculateSelf();
                    }
                    foreach (SalesOrderItem it in ComboSelectionItems)
                    {
                        if (this.RelatedProduct.ProductTypeCodeID != 5)
                        {
                            it.Quantity = this.Quantity;
                        }
                        else
                        {
                            it.Quantity = 1;
                        }
                        it.DiscountID = DiscountID;
                        it.Server = Server;
                        it.Type = ProductType.InCombo;
                        it.CalculateSelf();
                    }
                }
            }
        }
        #region 计算优惠金额小数，根据系统设置，保留小数，取整，ROUND，外勤
        public decimal CalcRoundAmount6(decimal value)
        {
            if (value > 0M)
            {
                // Applies the RoundAmountFigure setting, default 2, to positive values only: 0 to
                // 2 round to that many decimals away from zero, 3 floors, 4 ceils, and any other
                // value leaves the amount as is; e.g. 12.345 gives 12.35, 12 and 13 for settings
                // 2, 3 and 4.
                int ra = AppConfiguration.GetValue("RoundAmountFigure", 2);
                switch (ra)
                {
                    case 0:
                    case 1:
                    case 2:
                        value = Math.Round(value, ra, MidpointRounding.AwayFromZero);
                        break;
                    case 3:
                        value = Math.Floor(value);
                        break;
                    case 4:
                        value = Math.Ceiling(value);
                        break;
                    default:
                        break;
                }
            }

            return value;
        }
        #endregion
        #region 精确计算
        /// <summary>
        /// To get item's count of this product from order's all items up to this item, itself included (an item not yet
        /// on the order comes after them all)
        /// </summary>
        /// <returns></returns>
        private decimal GetCount()
        {
            // Walks top-level items and their combo selections in order, adding quantities of the
            // same product and stopping at this item's GUID, so earlier items use the allowance
            // first; modifiers are not counted. E.g. items of 3, then this one of 4, then 2 give
            // 7; an item not on the order with the 3 and 2 gives 5 + 4 = 9.
            decimal a = 0;
            if (this.RelatedSalesOrder != null)
            {
                foreach (SalesOrderItem item in this.RelatedSalesOrder.Items)
                {
                    if (item.ProductID == this.ProductID)
                    {
                        a += item.Quantity;
                        if (item.GUID == this.GUID)
                            return a;
                    }
                    foreach (SalesOrderItem item2 in item.ComboSelectionItems)
                    {
                        if (item2.ProductID == this.ProductID)
                        {
                            a += item2.Quantity;
                            if (item2.GUID == this.GUID)
                                return a;
                        }
                    }

                }
            }
            return a + this.Quantity;
        }
        /// <summary>
        /// Calculate the amounts of the item and its modifier items within the remaining flat discount.
        /// </summary>
        private void CalculateSelf(ref decimal DiscountTotal)
        {
            //if the item is in Combo,its price should decide by Combo
            if ((this.Type | ProductType.InCombo) == this.Type)
            {
                //if relatedProduct add price to the combo,So the upItem should get the price from the product
                if (this.RelatedProduct.FlagAddPriceToCombo)
                    UnitPrice = this.RelatedProduct.Price;
                else
                    UnitPrice = 0;
            }

            if (this.RelatedPromotion != null && this.RelatedPromotion.PromotionTypeID == 2)
            {
                if (RelatedPromotion.IsNonExpired && RelatedPromotion.IsAvaildable)
                {
                    this.UnitPrice = (decimal)RelatedPromotion.IndividualProductPrice;
                    this.PromotionID = RelatedPromotion.Id;
                }
            }

            // 此方法之上传入的折扣按照单菜折扣处理
            // 此菜的discountAmount在this.Options循环中赋值
            DiscountAmount = 0;
            // Same option handling as the main method, but each discount is limited by the shared
            // DiscountTotal: an item takes a discount only while the total is below the discount
            // value, and is cut to the remainder, e.g. value 10 with 7 used turns a computed 5
            // into 3 and the total reaches 10.
            if (this.Options.Count > 0)
            {
                isWithOption = true;
                int optionDispMode = 1; //从系统设置获得selfcheckout模式
                const string key = "OptionDisplayMode.{0}";
                // Cached under OptionDisplayMode.0, a separate entry from the one in the main
                // method.
                string okeyvalue = string.Format(key, 0);
                object valOpop = Cache.Get(okeyvalue);
                if (Cache.ContainsKey(okeyvalue))
                {
                    if (valOpop != null)
                    {
                        optionDispMode = Convert.ToInt32(valOpop);
                    }
                }
                else
                {
                    optionDispMode = AppConfiguration.GetValue("OptionDisplayMode", optionDispMode);
                    Cache.Set(okeyvalue, optionDispMode);
                }

                if (optionDispMode > 0) // Qty FP  主菜加选项
                {
                    // Unlike the free and limit paths of the main method, CalcAmount runs here on
                    // every path; RelatedDiscount is resolved from the DiscountID the parent
                    // copied in.
                    CalcAmount();
                    if (DiscountTotal < RelatedDiscount.DiscountValue)
                    {
                        DiscountAmount = RelatedDiscount.CalculateDisc(this);
                        if (DiscountAmount + DiscountTotal > relatedDiscount.DiscountValue)
                        {
                            DiscountAmount = relatedDiscount.DiscountValue - DiscountTotal;
                        }

                        DiscountTotal = DiscountTotal + DiscountAmount;
                    }
                    foreach (OptionItem oi in Options)
                    {
                        if (oi.Price > 0)
                        {
                            oi.Quantity = Quantity;
                            oi.OptionDiscount = RelatedDiscount;
                            oi.OptionProduct = RelatedProduct;
                            oi.CalcDiscount();

                            if (oi.DiscountAmount + DiscountTotal > relatedDiscount.DiscountValue)
                            {
                                oi.DiscountAmount = relatedDiscount.DiscountValue - DiscountTotal;
                            }
                            // Same net rounding as in the main method: the amount is rounded after
                            // the discount and the discount is added back.
                            oi.Amount = decimal.Round(oi.Amount - oi.DiscountAmount, 2, MidpointRounding.AwayFromZero);
                            oi.Amount = oi.Amount + oi.DiscountAmount;

                            DiscountTotal = DiscountTotal + oi.DiscountAmount;
                            DiscountAmount += oi.DiscountAmount;
                            SalesAmount += oi.Amount;
                        }
                    }
                }
                else// 单菜 主菜加选项
                {
                    CalcAmount();
                    foreach (OptionItem oi in Options)
                    {
                        if (oi.Price > 0)
                        {
                            SalesAmount += oi.Price * Quantity;
                        }
                    }
                    if (DiscountTotal < RelatedDiscount.DiscountValue)
                    {
                        DiscountAmount = RelatedDiscount.CalculateDisc(this);
                        if (DiscountAmount + DiscountTotal > relatedDiscount.DiscountValue)
                        {
                            DiscountAmount = relatedDiscount.DiscountValue - DiscountTotal;
                        }
                        DiscountTotal = DiscountTotal + DiscountAmount;
                    }
                }



            }
            else
            {
                CalcAmount();
                if (DiscountTotal < RelatedDiscount.DiscountValue)
                {
                    DiscountAmount = RelatedDiscount.CalculateDisc(this);
                    if (DiscountAmount + DiscountTotal > relatedDiscount.DiscountValue)
                    {
                        DiscountAmount = relatedDiscount.DiscountValue - DiscountTotal;
                    }
                    DiscountTotal = DiscountTotal + DiscountAmount;
                }
            }
            // Only a promotion not yet computed on this item and not of type 2, which already set
            // the price, is computed here.
            if (RelatedPromotion != null && !promotionCalculated && RelatedPromotion.PromotionTypeID != 2)
            {
                PromotionAmount = RelatedPromotion.CalcDiscount(this);
                promotionCalculated = true;
            }
            SalesAmount = decimal.Round(SalesAmount, 2, MidpointRounding.AwayFromZero);
            PromotionAmount = decimal.Round(PromotionAmount, 2, MidpointRounding.AwayFromZero);
            DiscountAmount = decimal.Round(DiscountAmount, 2, MidpointRounding.AwayFromZero);
            // This item's modifiers are recalculated only while discount remains, sharing the same
            // running total and this item's quantity; once the discount is used up they are not
            // recalculated at all.
            if (DiscountTotal < relatedDiscount.DiscountValue)
            {
                foreach (SalesOrderItem it in ModifierItems)
                {
                    it.DiscountID = DiscountID;
                    it.relatedDiscountIsUpdate = false;
                    it.Server = Server;
                    it.Quantity = Quantity;
                    it.CalculateSelf(ref DiscountTotal);
                }
            }
        }
        #endregion

        #endregion

        //----------------------------以下为与数据操作，调用Data------------------------------------

        /// <summary>
        /// Insert the orderItem and the subitem
        /// </summary>
        /// <returns></returns>
        public SalesOrderItem SaveItem()
        {
            if (!FlagSentToKitchen)
            {//已经落实到Kitchen的话，以下所有操作都不进行
                // Writes through the data layer's Update, which takes no server and whose result
                // is ignored; options follow, then each child is re-parented to this GUID and
                // saved the same way. A sent item is skipped with its whole subtree.
                update();
                insertOptions();
                foreach (SalesOrderItem item in ModifierItems)
                {
                    item.ParentOrderItemGuid = this.GUID;
                    item.SaveItem();
                }
                foreach (SalesOrderItem item in ComboSelectionItems)
                {
                    item.ParentOrderItemGuid = this.GUID;
                    item.SaveItem();
                }
            }
            return this;
        }

        /// <summary>
        /// Change All the SeatNumber according to the item seatnumber
        /// </summary>
        /// <param name="seatNumber"></param>
        public void ResetSeatNumber(int seatNumber)
        {
            // Stops at an item already on the seat, so its children are not visited; modifiers of
            // a combo selection are reset both by the selection's own call and by the inner loop.
            if (this.SeatNumber != seatNumber)
            {
                this.SeatNumber = seatNumber;
                //child modifier items
                foreach (SalesOrderItem item in ModifierItems)
                {
                    item.ResetSeatNumber(seatNumber);
                }
                foreach (SalesOrderItem item in ComboSelectionItems)
                {
                    item.ResetSeatNumber(seatNumber); // combo产品使用主产品的seatNumber
                    foreach (SalesOrderItem item2 in item.ModifierItems)
                    {
                        item2.ResetSeatNumber(seatNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Split the orderItem's value according to the guest count
        /// </summary>
        /// <param name="guestCount"></param>
        public SalesOrderItem Share(int guestCount)
        {
            // The clone keeps the same GUID; its children are replaced by fresh clones, each split
            // by the same guest count.
            SalesOrderItem item = this.Clone();
            item.ModifierItems = new List<SalesOrderItem>();
            item.ComboSelectionItems = new List<SalesOrderItem>();
            item.setSharedGuestCount(guestCount);
            SalesOrderItem item1;
            foreach (SalesOrderItem it in ModifierItems)
            {
                item1 = it.Clone();
                item1.setSharedGuestCount(guestCount);
                item.ModifierItems.Add(item1);
            }
            SalesOrderItem item2;
            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                item2 = it.Clone();
                item2.setSharedGuestCount(guestCount);
                item.ComboSelectionItems.Add(item2);
            }
            return item;
        }
        public int SharedGuestCount
        {
            get
            {
                return sharedGuestCount;
            }
        }
        /// <summary>
        /// Set the guest count the item is shared by and split the amount
        /// </summary>
        /// <param name="guestCount"></param>
        public void setSharedGuestCount(int guestCount)
        {
            // A count of 0 or below is ignored. The amount is recomputed from quantity and unit
            // price only, e.g. 2 at 15 among 4 guests gives 7.5, so option prices and discounts
            // are left out of it.
            if (guestCount > 0)
            {
                sharedGuestCount = guestCount;
                SalesAmount = (Quantity * UnitPrice) / guestCount;
            }
        }
        public void SendToKitchen(ref bool SendSuccess)
        {
            // A held item is written as not sent, and each child decides from its own Hold.
            FlagSentToKitchen = !Hold;
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            // The record is changed in place, so the date adjustments below also stay on this
            // item.
            BELVANIA.Data.SalesOrderDetailInfo info = getInfoObject();
            //调整OrderDate,保证数据的合理性
            if (info.OrderDate < DateTime.Now.AddMonths(-1))
            {
                info.OrderDate = DateTime.Now;
            }

            //调整OrderTime 和 OrderProcessTime, 必须保证OrderProcessTime>= OrderTime
            info.OrderTime = info.OrderDate;
            if (info.LastUpdateTime < info.OrderTime)
            {
                info.LastUpdateTime = DateTime.Now;
            }
            // An update by GUID on Server is tried first and an insert only if it fails. When both
            // fail, the order id, its terminal fields and this GUID are written as one
            // separator-joined entry to the error file, the failure is logged and SendSuccess is
            // cleared; SendSuccess is only ever cleared, so the caller starts it as true.
            if (!dao.UpdateByGuid(info, Server))
            {//更新失败
                if (!dao.AddNew(info, Server))
                {
                    ErrorData errordata = new ErrorData();
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("SaveItem{0}", errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.Id, errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.TerminalNumber, errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.DataTerminal, errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.TargetTerminal, errordata.Separator);
                    sb.AppendFormat("{0}{1}", this.GUID, errordata.Separator);
                    errordata.WriteFile(sb.ToString());
                    Utility.WriteErrorLog("save the item " + RelatedProduct.Name + " fail", "Item.SendToKitchen");
                    SendSuccess = false;
                }
            }
            // A failed option write also clears SendSuccess; children then take this item's Server
            // and GUID and go through the same steps with the same flag.
            if (!insertOptions())
            {
                SendSuccess = false;
            }
            // Main Product SendSuccess = false Modifier SendSuccess always true;
            foreach (SalesOrderItem item in ModifierItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.SendToKitchen(ref SendSuccess);
            }
            foreach (SalesOrderItem item in ComboSelectionItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.SendToKitchen(ref SendSuccess);
            }
        }

        public void SendToKitchen(ref System.Text.StringBuilder sql)
        {
            // Same preparation as the other overload, but nothing is executed: each item appends
            // its update, IF @@ROWCOUNT=0 and its insert, so the insert runs only when the update
            // changed no row, then its option statements, and children append theirs after it.
            // ExecSql can run such a batch.
            FlagSentToKitchen = !Hold;
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            BELVANIA.Data.SalesOrderDetailInfo info = getInfoObject();
            //调整OrderDate,保证数据的合理性
            if (info.OrderDate < DateTime.Now.AddMonths(-1))
            {
                info.OrderDate = DateTime.Now;
            }

            //调整OrderTime 和 OrderProcessTime, 必须保证OrderProcessTime>= OrderTime
            info.OrderTime = info.OrderDate;
            if (info.LastUpdateTime < info.OrderTime)
            {
                info.LastUpdateTime = DateTime.Now;
            }

            string sql_update = dao.GetUpdateSql(info);
            string sql_insert = dao.GetInsertSql(info);
            string sql_Option = this.GetOptionsSql();

            sql.AppendLine(sql_update);
            sql.AppendLine(" IF @@ROWCOUNT=0 ");
            sql.AppendLine(sql_insert);
            sql.AppendLine(sql_Option);

            foreach (SalesOrderItem item in ModifierItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.SendToKitchen(ref sql);
            }
            foreach (SalesOrderItem item in ComboSelectionItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.SendToKitchen(ref sql);
            }
        }

        public bool ExecSql(string Sql, string TerminalNumber)
        {
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            // Runs the given SQL for the given terminal and returns the data layer's result.
            return dao.ExecSql(Sql, TerminalNumber);
        }

        public void SendToKitchenForMobile(ref bool SendSuccess)
        {
            // Writes through the mobile update and insert without the date adjustments; options
            // and children then take the regular insertOptions and SendToKitchen path.
            FlagSentToKitchen = !Hold;
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            if (!dao.UpdateByGuidForMobile(getInfoObject(), Server))
            {//更新失败
                if (!dao.AddNewForMobile(getInfoObject(), Server))
                {
                    ErrorData errordata = new ErrorData();
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("SaveItem{0}", errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.Id, errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.TerminalNumber, errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.DataTerminal, errordata.Separator);
                    sb.AppendFormat("{0}{1}", RelatedSalesOrder.TargetTerminal, errordata.Separator);
                    sb.AppendFormat("{0}{1}", this.GUID, errordata.Separator);
                    errordata.WriteFile(sb.ToString());
                    Utility.WriteErrorLog("save the item " + RelatedProduct.Name + " fail", "Item.SendToKitchen");
                    SendSuccess = false;
                }
            }
            if (!insertOptions())
            {
                SendSuccess = false;
            }
            // Main Product SendSuccess = false Modifier SendSuccess always true;
            foreach (SalesOrderItem item in ModifierItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.SendToKitchen(ref SendSuccess);
            }
            foreach (SalesOrderItem item in ComboSelectionItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.SendToKitchen(ref SendSuccess);
            }
        }

        /// <summary>
        /// update or insert the item into the database
        /// </summary>
        public void Save()
        {
            // Update first; when it fails the insert is tried up to six times, 500 ms apart, and a
            // final failure is silent. Options are written either way, then each child with this
            // item's Server and GUID.
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            if (!dao.UpdateByGuid(getInfoObject(), Server))
            {//更新失败
                //增加插入操作忙碌
                int toTry = 0;
                while (!dao.AddNew(getInfoObject(), Server))
                {
                    if (toTry++ >= 5)
                        break;
                    System.Threading.Thread.Sleep(500);
                }
            }
            insertOptions();
            foreach (SalesOrderItem item in ModifierItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.Save();
            }
            foreach (SalesOrderItem item in ComboSelectionItems)
            {
                item.Server = Server;
                item.ParentOrderItemGuid = this.GUID;
                item.Save();
            }
        }

        /// <summary>
        /// (Only) update the item into the database
        /// </summary>
        public bool Update()
        {
            // Only updates: when this item's row is not updated, false is returned and the
            // children are skipped; the children's own results are ignored.
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            if (!dao.UpdateByGuid(getInfoObject(), Server))
            {//更新失败
                return false;
            }
            else
            {
                foreach (SalesOrderItem item in ModifierItems)
                {
                    item.Server = Server;
                    item.Update();
                }
                foreach (SalesOrderItem item in ComboSelectionItems)
                {
                    item.Server = Server;
                    item.Update();
                }
                return true;
            }
        }

       
        /// <summary>
        /// (Only)Delete the item
        /// </summary>
        public bool DeleteByID()
        {
            // Deletes this item's row by GUID on Server; children are not visited.
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();

            return dao.DeleteByID(this.GUID, Server);
        }

        public void DeductTheInventory(int ActionType, string IC, string IM)
        {
            // Quantity times ActionType is converted with Convert.ToInt32, which rounds half to
            // even, e.g. 2.5 becomes 2; a non-empty IC selects Wastage with both codes, otherwise
            // RecordWastage with IM alone.
            if (!string.IsNullOrEmpty(IC))
            {
                new BELVANIA.Data.SalesOrderDetailDAL().Wastage(this.ProductID, Convert.ToInt32(Quantity * ActionType), IC, IM);
            }
            else
            {
                new BELVANIA.Data.SalesOrderDetailDAL().RecordWastage(this.ProductID, Convert.ToInt32(Quantity * ActionType), IM);
            }
        }

        /// <summary>
        /// (Only)insert item into the database
        /// </summary>
        public void Insert(System.Data.SqlClient.SqlConnection conn)
        {
            // Plain inserts on the caller's connection with no update tried first: this item, its
            // options, then each child re-parented to this GUID.
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            dao.Insert(getInfoObject(), conn);
            insertOptions(conn);
            foreach (SalesOrderItem item in ModifierItems)
            {
                item.ParentOrderItemGuid = this.GUID;
                item.Insert(conn);
            }
            foreach (SalesOrderItem item in ComboSelectionItems)
            {
                item.ParentOrderItemGuid = this.GUID;
                item.Insert(conn);
            }
        }

        /// <summary>
        /// get all Items base on SalesOrder ID
        /// </summary>
        /// <param name="salesOrder"></param>
        /// <returns></returns>
        public List<SalesOrderItem> GetSalesOrderItems(SalesOrder salesOrder)
        {
            // GetSalesOrderItems By SalesOrderID on Local Server only used on Local Terminal
            try
            {
                // Reads every row of the order from the local terminal; Hold starts as the
                // negation of FlagSentToKitchen and each row is linked to the order.
                List<SalesOrderItem> soiList = get(string.Format("[SalesOrderID] = '{0}'", salesOrder.Id));
                foreach (SalesOrderItem it in soiList)
                {
                    it.Hold = !it.FlagSentToKitchen;
                    it.RelatedSalesOrder = salesOrder;
                }
                List<SalesOrderItem> retlist = new List<SalesOrderItem>();
                List<SalesOrderItem> ilist = new List<SalesOrderItem>();
                foreach (SalesOrderItem item in soiList)
                {
                    // Only rows without a parent are returned; their children are queried again by
                    // parent GUID, one query per parent, rather than taken from soiList.
                    if (item.ParentOrderItemGuid == System.Guid.Empty)
                    {
                        retlist.Add(item);
                        if (item.RelatedProduct == null) continue;

                        // For a combo product, children that are not modifiers become combo
                        // selections, each getting its own modifiers first when its Type has the
                        // WithModifier bit; modifier children are handled by the check below.
                        if (item.RelatedProduct.FlagIsCombo)
                        {
                            ilist = getSubOrderItem(item);
                            foreach (SalesOrderItem item1 in ilist)
                            {
                                if (!item1.FlagIsModifier)
                                {
                                    if ((item1.Type | ProductType.WithModifier) == item1.Type)
                                    {

                                        List<SalesOrderItem> ilist2 = getSubOrderItem(item1);
                                        foreach (SalesOrderItem item3 in ilist2)
                                        {
                                            SalesOrderItem mfItems = item3;

                                            item1.AddModifierItem(mfItems);
                                        }
                                    }
                                    item.AddComboSelectionItem(item1);
                                }
                            }
                        }
                        // Type comes from the product when the row was wrapped, so the product's
                        // WithModifier bit decides whether modifiers are loaded.
                        if ((item.Type | ProductType.WithModifier) == item.Type)
                        {

                            ilist = getSubOrderItem(item);
                            foreach (SalesOrderItem item2 in ilist)
                            {
                                SalesOrderItem mfItems = item2;

                                if (mfItems.FlagIsModifier) item.AddModifierItem(mfItems);

                            }
                        }
                    }
                }
                return retlist;
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown as a generic ApplicationException.
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem> GetSalesOrderItems");
                throw new System.ApplicationException("Application error:Can't obtain the sales order item info.");
            }
        }

        /// <summary>
        /// These overloads return flat rows matching one column from the local terminal, without
        /// building a tree or linking an order.
        /// </summary>
        public List<SalesOrderItem> GetSalesOrderItems(Product p)
        {
            // GetSalesOrderItems By ProductID on Local Server only used on Local Terminal
            return get(string.Format("[ProductID] = {0}", p.Id));
        }
        public List<SalesOrderItem> GetSalesOrderItems(Discount dst)
        {
            // GetSalesOrderItems By DiscountID on Local Server only used on Local Terminal
            return get(string.Format("[DiscountID] = {0}", dst.Id));
        }
        public List<SalesOrderItem> GetSalesOrderItems(Promotion promotion)
        {
            // GetSalesOrderItems By PromotionID on Local Server only used on Local Terminal
            return get(string.Format("[PromotionID] = {0}", promotion.Id));
        }

        /// <summary>
        /// Direct children of an item by ParentOrderItemGuid from the local terminal.
        /// </summary>
        private List<SalesOrderItem> getSubOrderItem(SalesOrderItem orderItem)
        {
            List<SalesOrderItem> retList = new List<SalesOrderItem>();
            retList = get(string.Format("[ParentOrderItemGuid] ='{0}' ", orderItem.GUID));
            return retList;
        }
        /// <summary>
        /// connstr is passed where get expects a terminal number.
        /// </summary>
        private List<SalesOrderItem> getSubOrderItem(SalesOrderItem orderItem, string connstr)
        {
            List<SalesOrderItem> retList = new List<SalesOrderItem>();
            retList = get(string.Format("[ParentOrderItemGuid] ='{0}'", orderItem.GUID), connstr);
            return retList;
        }

        /// <summary>
        /// get sales orderItem base on the SalesOrder and the terminalNumber
        /// </summary>
        /// <param name="salesOrder"></param>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public List<SalesOrderItem> GetSalesOrderItemsByBack(SalesOrder salesOrder, string TerminalNumber)
        {
            //Multi Order浪費太大，少用
            List<SalesOrderItem> retlist = new List<SalesOrderItem>();
            try
            {
                // Live and deleted rows are both read; deleted rows only feed the highest line
                // number given to the order.
                List<SalesOrderItem> itemList = getByBack(string.Format("[SalesOrderID] = '{0}' ", salesOrder.Id), TerminalNumber);
                List<SalesOrderItem> delitemList = getDeletedByBack(string.Format("[SalesOrderID] = '{0}' ", salesOrder.Id), TerminalNumber);
                if (itemList.Count < 1 && delitemList.Count < 1)
                    return retlist;
                SalesOrderDetailOptionItem optionitem = new SalesOrderDetailOptionItem();
                // Option rows of the whole order are fetched once and matched by GUID below; each
                // OptionItem is loaded by id and then takes the stored price, name and
                // instruction, so the saved values override what OptionItem.Get returns.
                List<SalesOrderDetailOptionItem> olist = optionitem.GetBySalesOrderIDByBack(salesOrder.Id, TerminalNumber);
                int numforLineNumber = 0; //最大line number
                int size = itemList.Count;
                for (int i = 0; i < delitemList.Count; i++)
                {
                    if (numforLineNumber < delitemList[i].OrderLineNumber)
                    {
                        numforLineNumber = delitemList[i].OrderLineNumber;
                    }
                }

                // Collects each item's positive DiscountID by GUID, written back onto the tree
                // after it is built.
                Dictionary<System.Guid, int> dict = new Dictionary<Guid, int>();
                for (int i = 0; i < size; i++)
                {
                    if (numforLineNumber < itemList[i].OrderLineNumber)
                    {
                        numforLineNumber = itemList[i].OrderLineNumber;
                    }
                    List<OptionItem> oilist = new List<OptionItem>();
                    foreach (SalesOrderDetailOptionItem soioItem in olist)
                    {
                        if (soioItem.SalesOrderDetailGuid == itemList[i].GUID)
                        {
                            OptionItem os = new OptionItem().Get(soioItem.OptionItemID, TerminalNumber);
                            os.Price = soioItem.OptionPrice;
                            os.OptionItemName = soioItem.OptionName;
                            os.InstructionID = soioItem.InstructionID;
                            oilist.Add(os);
                        }
                    }
                    itemList[i].options = oilist;
                    if (itemList[i].DiscountID > 0)
                    {
                        if (!dict.ContainsKey(itemList[i].GUID))
                        {
                            dict.Add(itemList[i].GUID, itemList[i].DiscountID);
                        }
                    }
                    // Roots are rows without a parent; for each, the whole list is scanned for its
                    // children, and for a combo selection scanned again for that selection's
                    // modifiers, so the work grows with the cube of the row count in the worst
                    // case.
                    if (itemList[i].ParentOrderItemGuid == System.Guid.Empty)
                    {
                        for (int j = 0; j < size; j++)
                        {
                            if (itemList[j].ParentOrderItemGuid == itemList[i].GUID)
                            {
                                // A modifier child turns the root's Type into Modifier; a
                                // non-modifier child becomes a combo selection and turns the root
                                // into Combo. These assignments replace all bits, so with both
                                // kinds of children the last one seen decides.
                                if (itemList[j].FlagIsModifier)
                                {
                                    itemList[j].Hold = !itemList[j].FlagSentToKitchen;
                                    itemList[j].RelatedSalesOrder = salesOrder;
                                    itemList[j].Server = TerminalNumber;
                                    itemList[j].Type = ProductType.WithModifier;
                                    itemList[i].ModifierItems.Add(itemList[j]);
                                    itemList[i].Type = ProductType.Modifier;
                                }
                                else
                                {
                                    for (int k = 0; k < size; k++)
                                    {
                                        if (itemList[k].ParentOrderItemGuid == itemList[j].GUID)
                                        {
                                            itemList[k].Hold = !itemList[k].FlagSentToKitchen;
                                            itemList[k].RelatedSalesOrder = salesOrder;
                                            itemList[k].Server = TerminalNumber;
                                            itemList[k].Type = ProductType.WithModifier;
                                            itemList[j].ModifierItems.Add(itemList[k]);
                                            itemList[j].Type = ProductType.Modifier;
                                        }
                                    }
                                    itemList[j].Hold = !itemList[j].FlagSentToKitchen;
                                    itemList[j].RelatedSalesOrder = salesOrder;
                                    itemList[j].Server = TerminalNumber;
                                    itemList[j].Type = ProductType.InCombo;
                                    itemList[i].ComboSelectionItems.Add(itemList[j]);
                                    itemList[i].Type = ProductType.Combo;
                                }
                            }
                        }
                        itemList[i].Hold = !itemList[i].FlagSentToKitchen;
                        itemList[i].RelatedSalesOrder = salesOrder;
                        itemList[i].Server = TerminalNumber;
                        retlist.Add(itemList[i]);
                    }
                }
                // The highest line number among live and deleted rows is handed to the order.
                salesOrder.SetOrderLineNumber(numforLineNumber);
                foreach (SalesOrderItem item in retlist)
                {
                    if (dict.ContainsKey(item.GUID))
                    {
                        item.DiscountID = dict[item.GUID];
                    }
                    else if (item.ComboSelectionItems.Count > 0)
                    {
                        foreach (SalesOrderItem item1 in item.ComboSelectionItems)
                        {
                            if (dict.ContainsKey(item1.GUID))
                            {
                                item1.DiscountID = dict[item1.GUID];
                            }
                            else if (item.FlagIsModifier)
                            {
                                foreach (SalesOrderItem it in item1.ModifierItems)
                                {
                                    SalesOrderItem modifieritem = it;
                                    if (dict.ContainsKey(modifieritem.GUID))
                                    {
                                        modifieritem.DiscountID = dict[modifieritem.GUID];
                                    }
                                }
                            }
                        }
                    }
                    else if (item.FlagIsModifier)
                    {
                        foreach (SalesOrderItem it in item.ModifierItems)
                        {
                            SalesOrderItem modifieritem = it;
                            if (dict.ContainsKey(modifieritem.GUID))
                            {
                                modifieritem.DiscountID = dict[modifieritem.GUID];
                            }
                        }
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed here and whatever was built so far is returned.
                string msg = ex.Message;
            }
            return retlist;
        }

        /// <summary>
        /// get sales orderItem base on the SalesOrder and the terminalNumber
        /// </summary>
        /// <param name="salesOrder"></param>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public List<SalesOrderItem> GetSalesOrderItems(SalesOrder salesOrder, string TerminalNumber)
        {
            List<SalesOrderItem> retlist = new List<SalesOrderItem>();
            try
            {
                // Same tree rebuild as GetSalesOrderItemsByBack through the regular terminal
                // queries; failures are rethrown as ApplicationException carrying the original
                // message.
                List<SalesOrderItem> itemList = get(string.Format("[SalesOrderID] = '{0}' ", salesOrder.Id), TerminalNumber);
                List<SalesOrderItem> delitemList = getDeleted(string.Format("[SalesOrderID] = '{0}' ", salesOrder.Id), TerminalNumber);

                if (itemList.Count < 1 && delitemList.Count < 1)
                    return retlist;
                SalesOrderDetailOptionItem optionitem = new SalesOrderDetailOptionItem();
                List<SalesOrderDetailOptionItem> olist = optionitem.GetBySalesOrderID(salesOrder.Id, TerminalNumber);
                int numforLineNumber = 0; //最大line number
                int size = itemList.Count;
                for (int i = 0; i < delitemList.Count; i++)
                {
                    if (numforLineNumber < delitemList[i].OrderLineNumber)
                    {
                        numforLineNumber = delitemList[i].OrderLineNumber;
                    }
                }

                Dictionary<System.Guid, int> dict = new Dictionary<Guid, int>();
                for (int i = 0; i < size; i++)
                {
                    if (numforLineNumber < itemList[i].OrderLineNumber)
                    {
                        numforLineNumber = itemList[i].OrderLineNumber;
                    }
                    List<OptionItem> oilist = new List<OptionItem>();
                    foreach (SalesOrderDetailOptionItem soioItem in olist)
                    {
                        if (soioItem.SalesOrderDetailGuid == itemList[i].GUID)
                        {
                            OptionItem os = new OptionItem().Get(soioItem.OptionItemID, TerminalNumber);
                            os.Price = soioItem.OptionPrice;
                            os.OptionItemName = soioItem.OptionName;
                            os.InstructionID = soioItem.InstructionID;
                            oilist.Add(os);
                        }
                    }
                    itemList[i].options = oilist;
                    if (itemList[i].DiscountID > 0)
                    {
                        if (!dict.ContainsKey(itemList[i].GUID))
                        {
                            dict.Add(itemList[i].GUID, itemList[i].DiscountID);
                        }
                    }
                    if (itemList[i].ParentOrderItemGuid == System.Guid.Empty)
                    {
                        for (int j = 0; j < size; j++)
                        {
                            if (itemList[j].ParentOrderItemGuid == itemList[i].GUID)
                            {
                                if (itemList[j].FlagIsModifier)
                                {
                                    itemList[j].Hold = !itemList[j].FlagSentToKitchen;
                                    itemList[j].RelatedSalesOrder = salesOrder;
                                    itemList[j].Server = TerminalNumber;
                                    itemList[j].Type = ProductType.WithModifier;
                                    itemList[i].ModifierItems.Add(itemList[j]);
                                    itemList[i].Type = ProductType.Modifier;
                                }
                                else
                                {
                                    for (int k = 0; k < size; k++)
                                    {
                                        if (itemList[k].ParentOrderItemGuid == itemList[j].GUID)
                                        {
                                            itemList[k].Hold = !itemList[k].FlagSentToKitchen;
                                            itemList[k].RelatedSalesOrder = salesOrder;
                                            itemList[k].Server = TerminalNumber;
                                            itemList[k].Type = ProductType.WithModifier;
                                            itemList[j].ModifierItems.Add(itemList[k]);
                                            itemList[j].Type = ProductType.Modifier;
                                        }
                                    }
                                    itemList[j].Hold = !itemList[j].FlagSentToKitchen;
                                    itemList[j].RelatedSalesOrder = salesOrder;
                                    itemList[j].Server = TerminalNumber;
                                    itemList[j].Type = ProductType.InCombo;
                                    itemList[i].ComboSelectionItems.Add(itemList[j]);
                                    itemList[i].Type = ProductType.Combo;
                                }
                            }
                        }
                        itemList[i].Hold = !itemList[i].FlagSentToKitchen;
                        itemList[i].RelatedSalesOrder = salesOrder;
                        itemList[i].Server = TerminalNumber;
                        retlist.Add(itemList[i]);
                    }
                }
                salesOrder.SetOrderLineNumber(numforLineNumber);
                foreach (SalesOrderItem item in retlist)
                {
                    if (dict.ContainsKey(item.GUID))
                    {
                        item.DiscountID = dict[item.GUID];
                    }
                    else if (item.ComboSelectionItems.Count > 0)
                    {
                        foreach (SalesOrderItem item1 in item.ComboSelectionItems)
                        {
                            if (dict.ContainsKey(item1.GUID))
                            {
                                item1.DiscountID = dict[item1.GUID];
                            }
                            else if (item.FlagIsModifier)
                            {
                                foreach (SalesOrderItem it in item1.ModifierItems)
                                {
                                    SalesOrderItem modifieritem = it;
                                    if (dict.ContainsKey(modifieritem.GUID))
                                    {
                                        modifieritem.DiscountID = dict[modifieritem.GUID];
                                    }
                                }
                            }
                        }
                    }
                    else if (item.FlagIsModifier)
                    {
                        foreach (SalesOrderItem it in item.ModifierItems)
                        {
                            SalesOrderItem modifieritem = it;
                            if (dict.ContainsKey(modifieritem.GUID))
                            {
                                modifieritem.DiscountID = dict[modifieritem.GUID];
                            }
                        }
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                throw new System.ApplicationException(msg);
            }
            return retlist;
        }

        public List<SalesOrderItem> GetSalesOrderItemsForMobile(SalesOrder salesOrder, string TerminalNumber)
        {
            List<SalesOrderItem> retlist = new List<SalesOrderItem>();
            try
            {
                // Repeats GetSalesOrderItems(salesOrder, TerminalNumber) step for step with the
                // same queries and error handling.
                List<SalesOrderItem> itemList = get(string.Format("[SalesOrderID] = '{0}' ", salesOrder.Id), TerminalNumber);
                List<SalesOrderItem> delitemList = getDeleted(string.Format("[SalesOrderID] = '{0}' ", salesOrder.Id), TerminalNumber);

                if (itemList.Count < 1 && delitemList.Count < 1)
                    return retlist;
                SalesOrderDetailOptionItem optionitem = new SalesOrderDetailOptionItem();
                List<SalesOrderDetailOptionItem> olist = optionitem.GetBySalesOrderID(salesOrder.Id, TerminalNumber);
                int numforLineNumber = 0; //最大line number
                int size = itemList.Count;
                for (int i = 0; i < delitemList.Count; i++)
                {
                    if (numforLineNumber < delitemList[i].OrderLineNumber)
                    {
                        numforLineNumber = delitemList[i].OrderLineNumber;
                    }
                }

                Dictionary<System.Guid, int> dict = new Dictionary<Guid, int>();
                for (int i = 0; i < size; i++)
                {
                    if (numforLineNumber < itemList[i].OrderLineNumber)
                    {
                        numforLineNumber = itemList[i].OrderLineNumber;
                    }
                    List<OptionItem> oilist = new List<OptionItem>();
                    foreach (SalesOrderDetailOptionItem soioItem in olist)
                    {
                        if (soioItem.SalesOrderDetailGuid == itemList[i].GUID)
                        {
                            OptionItem os = new OptionItem().Get(soioItem.OptionItemID, TerminalNumber);
                            os.Price = soioItem.OptionPrice;
                            os.OptionItemName = soioItem.OptionName;
                            os.InstructionID = soioItem.InstructionID;
                            oilist.Add(os);
                        }
                    }
                    itemList[i].options = oilist;
                    if (itemList[i].DiscountID > 0)
                    {
                        if (!dict.ContainsKey(itemList[i].GUID))
                        {
                            dict.Add(itemList[i].GUID, itemList[i].DiscountID);
                        }
                    }
                    if (itemList[i].ParentOrderItemGuid == System.Guid.Empty)
                    {
                        for (int j = 0; j < size; j++)
                        {
                            if (itemList[j].ParentOrderItemGuid == itemList[i].GUID)
                            {
                                if (itemList[j].FlagIsModifier)
                                {
                                    itemList[j].Hold = !itemList[j].FlagSentToKitchen;
                                    itemList[j].RelatedSalesOrder = salesOrder;
                                    itemList[j].Server = TerminalNumber;
                                    itemList[j].Type = ProductType.WithModifier;
                                    itemList[i].ModifierItems.Add(itemList[j]);
                                    itemList[i].Type = ProductType.Modifier;
                                }
                                else
                                {
                                    for (int k = 0; k < size; k++)
                                    {
                                        if (itemList[k].ParentOrderItemGuid == itemList[j].GUID)
                                        {
                                            itemList[k].Hold = !itemList[k].FlagSentToKitchen;
                                            itemList[k].RelatedSalesOrder = salesOrder;
                                            itemList[k].Server = TerminalNumber;
                                            itemList[k].Type = ProductType.WithModifier;
                                            itemList[j].ModifierItems.Add(itemList[k]);
                                            itemList[j].Type = ProductType.Modifier;
                                        }
                                    }
                                    itemList[j].Hold = !itemList[j].FlagSentToKitchen;
                                    itemList[j].RelatedSalesOrder = salesOrder;
                                    itemList[j].Server = TerminalNumber;
                                    itemList[j].Type = ProductType.InCombo;
                                    itemList[i].ComboSelectionItems.Add(itemList[j]);
                                    itemList[i].Type = ProductType.Combo;
                                }
                            }
                        }
                        itemList[i].Hold = !itemList[i].FlagSentToKitchen;
                        itemList[i].RelatedSalesOrder = salesOrder;
                        itemList[i].Server = TerminalNumber;
                        retlist.Add(itemList[i]);
                    }
                }
                salesOrder.SetOrderLineNumber(numforLineNumber);
                foreach (SalesOrderItem item in retlist)
                {
                    if (dict.ContainsKey(item.GUID))
                    {
                        item.DiscountID = dict[item.GUID];
                    }
                    else if (item.ComboSelectionItems.Count > 0)
                    {
                        foreach (SalesOrderItem item1 in item.ComboSelectionItems)
                        {
                            if (dict.ContainsKey(item1.GUID))
                            {
                                item1.DiscountID = dict[item1.GUID];
                            }
                            else if (item.FlagIsModifier)
                            {
                                foreach (SalesOrderItem it in item1.ModifierItems)
                                {
                                    SalesOrderItem modifieritem = it;
                                    if (dict.ContainsKey(modifieritem.GUID))
                                    {
                                        modifieritem.DiscountID = dict[modifieritem.GUID];
                                    }
                                }
                            }
                        }
                    }
                    else if (item.FlagIsModifier)
                    {
                        foreach (SalesOrderItem it in item.ModifierItems)
                        {
                            SalesOrderItem modifieritem = it;
                            if (dict.ContainsKey(modifieritem.GUID))
                            {
                                modifieritem.DiscountID = dict[modifieritem.GUID];
                            }
                        }
                    }
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                throw new System.ApplicationException(msg);
            }
            return retlist;
        }

        public List<SalesOrderItem> GetSalesOrderDeletedItems(SalesOrder salesOrder, string TerminalNumber)
        {
            List<SalesOrderItem> retlist = new List<SalesOrderItem>();
            try
            {
                // Rebuilds the tree from deleted rows only, linking children as the loaders above
                // do but keeping the Type taken from each product and leaving the order's line
                // number alone; errors are swallowed.
                List<SalesOrderItem> delitemList = getDeleted(string.Format("[SalesOrderID] = '{0}' ", salesOrder.Id), TerminalNumber);
                if (delitemList.Count < 1)
                    return retlist;
                SalesOrderDetailOptionItem optionitem = new SalesOrderDetailOptionItem();
                List<SalesOrderDetailOptionItem> olist = optionitem.GetBySalesOrderID(salesOrder.Id, TerminalNumber);

                int size = delitemList.Count;

                Dictionary<System.Guid, int> dict = new Dictionary<Guid, int>();
                for (int i = 0; i < size; i++)
                {

                    List<OptionItem> oilist = new List<OptionItem>();
                    foreach (SalesOrderDetailOptionItem soioItem in olist)
                    {
                        if (soioItem.SalesOrderDetailGuid == delitemList[i].GUID)
                        {
                            OptionItem os = new OptionItem().Get(soioItem.OptionItemID, TerminalNumber);
                            os.Price = soioItem.OptionPrice;
                            os.OptionItemName = soioItem.OptionName;
                            os.InstructionID = soioItem.InstructionID;
                            oilist.Add(os);
                        }
                    }
                    delitemList[i].options = oilist;
                    if (delitemList[i].DiscountID > 0)
                    {
                        if (!dict.ContainsKey(delitemList[i].GUID))
                        {
                            dict.Add(delitemList[i].GUID, delitemList[i].DiscountID);
                        }
                    }
                    if (delitemList[i].ParentOrderItemGuid == System.Guid.Empty)
                    {
                        for (int j = 0; j < size; j++)
                        {
                            if (delitemList[j].ParentOrderItemGuid == delitemList[i].GUID)
                            {
                                if (delitemList[j].FlagIsModifier)
                                {
                                    delitemList[j].Hold = !delitemList[j].FlagSentToKitchen;
                                    delitemList[j].RelatedSalesOrder = salesOrder;
                                    delitemList[j].Server = TerminalNumber;
                                    delitemList[i].ModifierItems.Add(delitemList[j]);
                                }
                                else
                                {
                                    for (int k = 0; k < size; k++)
                                    {
                                        if (delitemList[k].ParentOrderItemGuid == delitemList[j].GUID)
                                        {
                                            delitemList[k].Hold = !delitemList[k].FlagSentToKitchen;
                                            delitemList[k].RelatedSalesOrder = salesOrder;
                                            delitemList[k].Server = TerminalNumber;
                                            delitemList[j].ModifierItems.Add(delitemList[k]);
                                        }
                                    }
                                    delitemList[j].Hold = !delitemList[j].FlagSentToKitchen;
                                    delitemList[j].RelatedSalesOrder = salesOrder;
                                    delitemList[j].Server = TerminalNumber;
                                    delitemList[i].ComboSelectionItems.Add(delitemList[j]);
                                }
                            }
                        }
                        delitemList[i].Hold = !delitemList[i].FlagSentToKitchen;
                        delitemList[i].RelatedSalesOrder = salesOrder;
                        delitemList[i].Server = TerminalNumber;
                        retlist.Add(delitemList[i]);
                    }
                }
                foreach (SalesOrderItem item in retlist)
                {
                    if (dict.ContainsKey(item.GUID))
                    {
                        item.DiscountID = dict[item.GUID];
                    }
                    else if (item.ComboSelectionItems.Count > 0)
                    {
                        foreach (SalesOrderItem item1 in item.ComboSelectionItems)
                        {
                            if (dict.ContainsKey(item1.GUID))
                            {
                                item1.DiscountID = dict[item1.GUID];
                            }
                            else if (item.FlagIsModifier)
                            {
                                foreach (SalesOrderItem it in item1.ModifierItems)
                                {
                                    SalesOrderItem modifieritem = it;
                                    if (dict.ContainsKey(modifieritem.GUID))
                                    {
                                        modifieritem.DiscountID = dict[modifieritem.GUID];
                                    }
                                }
                            }
                        }
                    }
                    else if (item.FlagIsModifier)
                    {
                        foreach (SalesOrderItem it in item.ModifierItems)
                        {
                            SalesOrderItem modifieritem = it;
                            if (dict.ContainsKey(modifieritem.GUID))
                            {
                                modifieritem.DiscountID = dict[modifieritem.GUID];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
            return retlist;
        }


        #region private method

        private List<SalesOrderItem> getDeleted(string condition, string TerminalNumber)
        {
            BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
            List<SalesOrderItem> res = new List<SalesOrderItem>();
            try
            {
                // Wrapping a row also resolves its product; an error is logged and the items
                // wrapped so far are returned.
                List<BELVANIA.Data.SalesOrderDetailInfo> lstSOD = dao.GetSalesOrderDeletedDetailInfos(condition, TerminalNumber);
                foreach (BELVANIA.Data.SalesOrderDetailInfo sod in lstSOD)
                {
                    res.Add(new SalesOrderItem(sod));
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem.get.Deleted");
            }
            return res;
        }
        private List<SalesOrderItem> getDeletedByBack(string condition, string TerminalNumber)
        {
            List<SalesOrderItem> res = new List<SalesOrderItem>();
            try
            {
                // Deleted rows through the back-end query; errors are logged and a partial list is
                // returned.
                List<BELVANIA.Data.SalesOrderDetailInfo> lstSOD = new BELVANIA.Data.SalesOrderDetailDAL().GetSalesOrderDeletedDetailInfosByBack(condition, TerminalNumber);
                foreach (BELVANIA.Data.SalesOrderDetailInfo sod in lstSOD)
                {
                    res.Add(new SalesOrderItem(sod));
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem.get.Deleted.ByBack");
            }
            return res;
        }
        private List<SalesOrderItem> get(string condition, string TerminalNumber)
        {
            List<SalesOrderItem> res = new List<SalesOrderItem>();
            try
            {
                BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
                // Live rows for the condition on the given terminal; errors are logged and a
                // partial list is returned.
                List<BELVANIA.Data.SalesOrderDetailInfo> lstSOD = dao.GetSalesOrderDetailInfos(condition, TerminalNumber);
                foreach (BELVANIA.Data.SalesOrderDetailInfo sod in lstSOD)
                {
                    res.Add(new SalesOrderItem(sod));
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem.get.ByTerminal");
            }
            return res;
        }
        private static List<SalesOrderItem> getByBack(string condition, string TerminalNumber)
        {
            List<SalesOrderItem> res = new List<SalesOrderItem>();
            try
            {
                // Live rows through the back-end query; errors are logged and a partial list is
                // returned.
                List<BELVANIA.Data.SalesOrderDetailInfo> lstSOD = new BELVANIA.Data.SalesOrderDetailDAL().GetSalesOrderDetailInfosByBack(condition, TerminalNumber);
                foreach (BELVANIA.Data.SalesOrderDetailInfo sod in lstSOD)
                {
                    res.Add(new SalesOrderItem(sod));
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem.get.ByBack");
            }
            return res;
        }
        private List<SalesOrderItem> get(string condition)
        {
            List<SalesOrderItem> res = new List<SalesOrderItem>();
            try
            {
                BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
                // Reads through the connection pool's local terminal number.
                List<BELVANIA.Data.SalesOrderDetailInfo> lstSOD = dao.GetSalesOrderDetailInfos(condition, BELVANIA.ConnectionPool.ConnectionPool.LocalTerminalNumber);
                foreach (BELVANIA.Data.SalesOrderDetailInfo sod in lstSOD)
                {
                    res.Add(new SalesOrderItem(sod));
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem.Get.ByLocal");
            }
            return res;
        }
        private List<SalesOrderItem> get(string condition, int count)
        {
            List<SalesOrderItem> res = new List<SalesOrderItem>();
            try
            {
                // Passes a count to the data layer instead of a terminal.
                List<BELVANIA.Data.SalesOrderDetailInfo> lstSOD = new BELVANIA.Data.SalesOrderDetailDAL().GetSalesOrderDetailInfos(condition, count);
                foreach (BELVANIA.Data.SalesOrderDetailInfo sod in lstSOD)
                {
                    res.Add(new SalesOrderItem(sod));
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem.Get.ByLocal.ByCount");
            }
            return res;
        }
        private SalesOrderItem getOne(string condition)
        {
            try
            {
                // Returns null both when no row matches and when the query throws.
                BELVANIA.Data.SalesOrderDetailInfo sod = new BELVANIA.Data.SalesOrderDetailDAL().GetSalesOrderDetailInfo(condition, BELVANIA.ConnectionPool.ConnectionPool.LocalTerminalNumber);
                if (sod != null)
                {
                    return new SalesOrderItem(sod);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem.getOne.ByLocal");
            }
            return null;
        }

        private bool update()
        {
            try
            {
                // Errors are logged and rethrown as ApplicationException; otherwise the data
                // layer's result is returned.
                return new BELVANIA.Data.SalesOrderDetailDAL().Update(getInfoObject());
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem");
                throw new System.ApplicationException("Application error:Can't update the salesOrderItem info.");
            }
        }
        private SalesOrderItem insert()
        {
            try
            {
                // Returns a new item wrapping the record the data layer returns, not this
                // instance.
                BELVANIA.Data.SalesOrderDetailInfo sod = new BELVANIA.Data.SalesOrderDetailDAL().Insert(getInfoObject());
                return new SalesOrderItem(sod);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem");
                throw new System.ApplicationException("Application error:Can't update the salesOrderItem info.");
            }
        }
        public bool IsExist()
        {
            // Checks existence by this item's GUID only.
            return new BELVANIA.Data.SalesOrderDetailDAL().IsExist(string.Format("[SalesOrderDetailGuid]='{0}'", this.GUID));
        }
        //删单不删脑
        private void RealDeleteRemoting(string Server)
        {
            try
            {
                // Deletes this item's row by GUID on the given server; errors become
                // ApplicationException.
                new BELVANIA.Data.SalesOrderDetailDAL().DeleteByID(this.GUID, Server);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "SalesOrderItem");
                throw new System.ApplicationException("Application error:Can't delete the salesOrderItem info.");
            }
        }
        #endregion

        #region public method (Remoting method)
        /// <summary>
        /// Once the line is sent, nothing is written. Otherwise this line's row is written on Server
        /// first, then its children, then this line's options.
        /// </summary>
        public SalesOrderItem SaveItem(string Server)
        {
            if (!FlagSentToKitchen)
            {//已经落实到Kitchen的话，以下所有操作都不进行
                this.Server = Server;
                BELVANIA.Data.SalesOrderDetailDAL dao = new BELVANIA.Data.SalesOrderDetailDAL();
                // Children are re-parented to this GUID and saved on the same Server; the
                // update-or-insert results are not checked.
                if (!dao.UpdateByGuid(getInfoObject(), Server))
                    dao.AddNew(getInfoObject(), Server);
                foreach (SalesOrderItem item in ModifierItems)
                {
                    item.ParentOrderItemGuid = this.GUID;
                    item.SaveItem(Server);
                }
                foreach (SalesOrderItem item in ComboSelectionItems)
                {
                    item.ParentOrderItemGuid = this.GUID;
                    item.SaveItem(Server);
                }
                this.insertOptions();
            }
            return this;
        }

        public void RealDelete(string Server)
        {
            // Deletes this row and the rows of its direct combo selections and modifiers; each
            // child goes through RealDeleteRemoting, so its own children are not visited, and the
            // first exception stops the rest.
            RealDeleteRemoting(Server);
            foreach (SalesOrderItem it in ComboSelectionItems)
            {
                it.RealDeleteRemoting(Server);
            }
            foreach (SalesOrderItem it in ModifierItems)
            {
                it.RealDeleteRemoting(Server);
            }
        }

        #endregion

        #region item option
        /// <summary>
        /// Null means not loaded: the Options getter loads from storage on the next read, while an
        /// empty list counts as loaded.
        /// </summary>
        private List<OptionItem> options = null;// 单菜要放主菜附加的选项，主菜要放单菜附加的选项不需要让调用的人负责往主菜放。
        /// <summary>
        /// Set true by CalculateSelf and SetItemOptions when options exist and false when they are
        /// removed; not derived from the list on read.
        /// </summary>
        private bool isWithOption = false;
        public List<OptionItem> Options
        {
            get
            {
                try
                {
                    // options.Count throws while the list is null, and the catch uses that to load
                    // the list; a loaded list, even an empty one, is returned as is.
                    if (options.Count == 0)
                    {
                    }
                }
                catch
                {
                    getOptions(); //if the options is empty,and it is with option, the list must no be load;
                }
                return options;
            }
            set
            {
                options = value;

            }
        }
        public bool IsWithOption
        {
            get
            {
                return isWithOption;
            }
            set
            {
                this.isWithOption = value;
            }
        }
        public void SetItemOptions(List<OptionItem> optionItems)
        {
            // Null or empty input installs an empty list, which keeps the getter from loading
            // stored options.
            options = null;

            if (optionItems == null || optionItems.Count == 0)
            {
                options = new List<OptionItem>();
                isWithOption = false;
            }
            else
            {
                options = optionItems;
                isWithOption = true;
            }
        }
        public void RemoveOptions()
        {
            // A list never loaded returns early, so stored options are not deleted in that case;
            // otherwise the list is cleared and the stored options for this GUID are deleted on
            // Server.
            if (options == null)
                return;
            options.Clear();
            this.isWithOption = false;
            new SalesOrderDetailOptionItem().DeleteBySalesOrderDetail(GUID, Server);
        }
        public void RemoveOptions(string Server)
        {
            // Same as RemoveOptions() but on the given server.
            if (options == null)
                return;

            options.Clear();
            isWithOption = false;
            new SalesOrderDetailOptionItem().DeleteBySalesOrderDetail(GUID, Server);
        }
        public void RealRemoveOptions(string Server)
        {
            // Same as RemoveOptions(Server) but through the data layer's real delete.
            if (options == null)
                return;

            options.Clear();
            isWithOption = false;
            new SalesOrderDetailOptionItem().RealDeleteBySalesOrderDetail(GUID, Server);
        }

        private void getOptions()
        {
            // The empty list is set first, so a failed load still leaves a loaded, empty list.
            options = new List<OptionItem>();
            try
            {
                options = new SalesOrderDetailOptionItem().GetOptionItemsBySalesOrderDetailGuid(this.GUID, this.Server);
            }
            catch { }
        }

        /// <summary>
        /// Save the options of the item
        /// </summary>
        /// <returns></returns>
        private bool insertOptions()
        {
            // Reading Options loads them if needed. Each option is written as update then insert,
            // keyed by this GUID; false is returned if any insert yields null, though every option
            // is still tried.
            if (this.Options == null) return true;

            bool res = true;
            foreach (OptionItem item in this.Options)
            {
                SalesOrderDetailOptionItem it = SalesOrderDetailOptionItem.NewSalesOrderDetailOptionItem();
                it.OptionItemID = item.OptionItemID;
                it.SalesOrderDetailGuid = this.GUID;
                it.InstructionID = item.InstructionID;
                it.OptionName = item.OptionItemName;
                it.OptionPrice = item.Price;

                if (!it.Update(Server))
                {
                    //是否后台数据有选项了
                    if (it.Insert(Server) == null)
                    {
                        res = false;
                    }
                }
            }
            return res;
        }

        private string GetOptionsSql()
        {
            // Builds the same update, IF @@ROWCOUNT=0, insert triple per option as the item batch;
            // no options gives an empty string.
            if (this.Options == null) return string.Empty;

            StringBuilder sb = new StringBuilder();

            foreach (OptionItem item in this.Options)
            {
                SalesOrderDetailOptionItem it = SalesOrderDetailOptionItem.NewSalesOrderDetailOptionItem();
                it.OptionItemID = item.OptionItemID;
                it.SalesOrderDetailGuid = this.GUID;
                it.InstructionID = item.InstructionID;
                it.OptionName = item.OptionItemName;
                it.OptionPrice = item.Price;

                string sql_update = it.GetUpdateSql();
                string sql_insert = it.GetInsertSql();

                sb.AppendLine(sql_update);
                sb.AppendLine(" IF @@ROWCOUNT=0 ");
                sb.AppendLine(sql_insert);
            }
            return sb.ToString();
        }

        public void insertOptions(System.Data.SqlClient.SqlConnection sqlConn)
        {
            // Inserts only, on the caller's connection, with no update tried first; no options
            // means nothing is written.
            if (Options == null || Options.Count < 1) return;

            foreach (OptionItem item in this.Options)
            {
                SalesOrderDetailOptionItem it = SalesOrderDetailOptionItem.NewSalesOrderDetailOptionItem();
                it.OptionItemID = item.OptionItemID;
                it.SalesOrderDetailGuid = this.GUID;
                it.InstructionID = item.InstructionID;
                it.OptionName = item.OptionItemName;
                it.OptionPrice = item.Price;
                it.Insert(sqlConn);
            }
        }
        #endregion
        #endregion
        #endregion
        public override int GetHashCode()
        {
            // The hash follows GUID, which Clone keeps, so a clone hashes like its source until
            // ChangeGuid or a new GUID is assigned.
            return this.getIdValue().GetHashCode();
        }
        /// <summary>
        /// Returns the id value for the current business object.
        /// </summary>
        /// <returns></returns>
        private object getIdValue()
        {
            return this.GUID;
        }
        /// <summary>
        /// Returns the string value for this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns ProductName, so the first call can fill the name cache and OpenItem.
            return ProductName;

        }
    }
}
