/*
 * Holds an option item's stored fields, kept in an OptionItemDAO (ID, name, three prices,
 * category, sort order, deleted flag), alongside values kept in plain fields (quantity, amount,
 * discount, linked product and discount). Lookups are instance methods: the private get and getOne
 * helpers pass a condition string to a fresh DAO and wrap each DAO that comes back. Writes call
 * Insert or Update on this object's own DAO, and Delete is a soft delete that sets FlagBeDeleted
 * and then updates. Equality and hashing depend on OptionItemID alone.
 */
using BELVANIA.Data;
using System;
using System.Collections.Generic;

namespace BELVANIA.Business
{
    [Serializable]
    public class OptionItem
    {
        #region Fields
        private Guid _SalesOrderDetailGuid= Guid.Empty;
        public Guid SalesOrderDetailGuid
        {
            get { return _SalesOrderDetailGuid; }
            set { _SalesOrderDetailGuid = value; }
        }
        private decimal _Quantity = 0;
        public decimal Quantity
        {
            get { return _Quantity; }
            // Setting Quantity recomputes Amount as Price times the new quantity, using Price as
            // it is at that moment, so Price must be set first. For example, Price 2.50 and then
            // Quantity 3 gives Amount 7.50, but Quantity 3 set while Price is still 0 gives 0.
            set { _Quantity = value; _Amount = Price * value; }
        }
        private decimal _Amount = 0;
        public decimal Amount
        {
            get { return _Amount; }
            // Amount can also be set directly, but the next Quantity assignment overwrites it.
            set { _Amount = value; }
        }
        private decimal _discount = 0;
        public decimal DiscountAmount
        {
            get { return _discount; }
            set { _discount = value;}
        }
        /// <summary>
        /// 计算总的折扣
        /// </summary>
        public void CalcDiscount()
        {
            // Stays 0 when no OptionDiscount is attached, so calling this method also clears any
            // earlier discount.
            decimal disc = 0.0m;
            if (_OptionDiscount != null)
            {
                // The discount calculates against a SalesOrderItem, so a temporary one is filled
                // with this option's amount and product only to pass those values in.
                SalesOrderItem soi = new SalesOrderItem();
                soi.SalesAmount = this.Amount;
                soi.RelatedProduct = this.OptionProduct;
                decimal toTality = _OptionDiscount.CalculateDisc(soi);
                // Adding 0.001 before rounding to two places pushes exact midpoints upward, which
                // decimal.Round's default to-even rounding would not do. For example, 1.225
                // becomes 1.226 and rounds to 1.23, while rounding 1.225 directly would give 1.22.
                disc = decimal.Round(toTality + 0.001m, 2);
            }
            this._discount = disc;

        }
        private Discount _OptionDiscount = null;
        public Discount OptionDiscount
        {
            get { return _OptionDiscount; }
            set { _OptionDiscount = value; }
        }
        private Product _OptionProduct = null;
        public Product OptionProduct
        {
            get { return _OptionProduct; }
            set { _OptionProduct = value; }
        }
        /// <summary>
        /// Kept only in this object, separate from UnitPrice, Price2 and Price3 in the DAO.
        /// Quantity, Amount and PrintedInCheckReceipt all use this value.
        /// </summary>
        public decimal Price = 0;
        public int InstructionID = 0;
        /// <summary>
        /// These properties read and write _optionItemDAO directly, so they depend on it being set,
        /// which both constructors do.
        /// </summary>
        public int OptionItemID { get { return _optionItemDAO.OptionItemID; } set { _optionItemDAO.OptionItemID = value; } }
        public string OptionItemName { get { return _optionItemDAO.OptionItemName; } set { _optionItemDAO.OptionItemName = value; } }
        public decimal UnitPrice { get { return _optionItemDAO.UnitPrice; } set { _optionItemDAO.UnitPrice = value; } }
        public decimal Price2 { get { return _optionItemDAO.Price2; } set { _optionItemDAO.Price2 = value; } }
        public decimal Price3 { get { return _optionItemDAO.Price3; } set { _optionItemDAO.Price3 = value; } }
        public int OptionCategoryID { get { return _optionItemDAO.OptionCategoryID; } set { _optionItemDAO.OptionCategoryID = value; } }
        public int SortOrder { get { return _optionItemDAO.SortOrder; } set { _optionItemDAO.SortOrder = value; } }
        public bool FlagBeDeleted { get { return _optionItemDAO.FlagBeDeleted; } set { _optionItemDAO.FlagBeDeleted = value; } }
        #endregion

        /// <summary>
        /// Used only by the lookup helpers, to wrap a DAO loaded from the data layer.
        /// </summary>
        private OptionItem(Data.OptionItemDAO optionItemDAO)
        {
            _optionItemDAO = optionItemDAO;
            loadStatus();
        }
        public OptionItem()
        {
            _optionItemDAO = new Data.OptionItemDAO();
        }
        /// <summary>
        /// Returns a new empty item and ignores every value on this instance.
        /// </summary>
        public OptionItem NewOptionItem()
        {
            OptionItem oi = new OptionItem();
            return oi;
        }
        public OptionItem Clone()
        {
            // Price and Quantity are assigned after Amount, and the Quantity setter then
            // recomputes Amount as Price times Quantity, replacing the copied value. UnitPrice,
            // Price2, Price3 and SortOrder are not copied. OptionDiscount and OptionProduct refer
            // to the same objects as in the source.
            OptionItem oi = new OptionItem();
            oi.FlagBeDeleted = this.FlagBeDeleted;
            oi.Amount = this.Amount;
            oi.DiscountAmount = this.DiscountAmount;
            oi.InstructionID = this.InstructionID;
            oi.OptionCategoryID = this.OptionCategoryID;
            oi.OptionDiscount = this.OptionDiscount;
            oi.OptionItemID = this.OptionItemID;
            oi.OptionItemName = this.OptionItemName;
            oi.OptionProduct = this.OptionProduct;
            oi.Price = this.Price;
            oi.Quantity = this.Quantity;
            oi.SalesOrderDetailGuid = this.SalesOrderDetailGuid;

            return oi;
        }
        #region dao
        #region Private Methods

        /// <summary>
        /// Two items are equal whenever their OptionItemID values match, regardless of name, price
        /// or quantity, so lists and dictionaries treat items with the same ID as duplicates.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OptionItem)
            {
                object thisIdValue = getIdValue();
                return ((OptionItem)obj).getIdValue().Equals(thisIdValue);
            }
            else
                return false;
        }
        public override int GetHashCode()
        {
            object thisIdValue = this.getIdValue();
            return thisIdValue.GetHashCode();
        }

        /// <summary>
        /// Returns the ID boxed as an object. Equals then compares the boxed ints by value.
        /// </summary>
        private object getIdValue()
        {
            return OptionItemID;
        }
        #endregion(Private Methods)

        #endregion dao
        #region Business Methods
        /// <summary>
        /// Wraps each DAO the data layer returns for the condition through the private constructor.
        /// The three overloads differ only in the arguments they forward to GetOptionItemDAOs, and
        /// GetAll passes a null condition.
        /// </summary>
        private List<OptionItem> get(string condition)
        {
            List<Data.OptionItemDAO> daoList = (new Data.OptionItemDAO()).GetOptionItemDAOs(condition);
            List<OptionItem> boList = new List<OptionItem>();
            foreach (Data.OptionItemDAO dao in daoList)
            {
                boList.Add(new OptionItem(dao));
            }
            return boList;
        }
        private List<OptionItem> get(string condition, int count)
        {
            List<Data.OptionItemDAO> daoList = (new Data.OptionItemDAO()).GetOptionItemDAOs(condition, count);
            List<OptionItem> boList = new List<OptionItem>();
            foreach (Data.OptionItemDAO dao in daoList)
            {
                boList.Add(new OptionItem(dao));
            }
            return boList;
        }

        private List<OptionItem> get(string condition, int count, string connstring)
        {
            List<Data.OptionItemDAO> daoList = (new Data.OptionItemDAO()).GetOptionItemDAOs(condition, count, connstring);
            List<OptionItem> boList = new List<OptionItem>();
            foreach (Data.OptionItemDAO dao in daoList)
            {
                boList.Add(new OptionItem(dao));
            }
            return boList;
        }

        /// <summary>
        /// Returns null when the DAO lookup returns null, so callers of GetByName and
        /// GetBySortOrder must check for it.
        /// </summary>
        private OptionItem getOne(string condition, string connstring)
        {
            Data.OptionItemDAO dao = (new Data.OptionItemDAO()).GetOptionItemDAO(condition, connstring);
            if (dao != null)
                return new OptionItem(dao);
            return null;
        }
        private OptionItem getOne(string condition)
        {
            Data.OptionItemDAO dao = (new Data.OptionItemDAO()).GetOptionItemDAO(condition);
            if (dao != null)
                return new OptionItem(dao);
            return null;
        }
        private void delete()
        {
            // A soft delete: FlagBeDeleted is saved as true through update, and the overload below
            // passes the terminal number on to the DAO's Update.
            FlagBeDeleted=true;
            update();
        }
        private void delete(string TerminalNumber)
        {
            FlagBeDeleted = true;
            update(TerminalNumber);
        }
        private OptionItem update()
        {
            _optionItemDAO.Update();
            return this;
        }

        private OptionItem update(string TerminalNumber)
        {
            _optionItemDAO.Update(TerminalNumber);
            return this;
        }
        private OptionItem insert()
        {
            _optionItemDAO.Insert();
            return this;
        }

        private void loadStatus()
        {

        }

        private static string escapeSql(string value)
        {
            // Doubles each single quote, so a value such as Chef's Choice becomes Chef''s Choice
            // inside the quoted literal of the condition. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        public List<OptionItem> GetAll()
        {
            return get(null);
        }
        public OptionItem Get(int optionItemID, string connstring)
        {
            OptionItem opItem = null;
            string cachekey = string.Format("OptionItemByID.{0}", optionItemID);
            // The value read here is used only when ContainsKey reports the key. The key holds
            // only the ID and not connstring.
            object cachevalue = Cache.Get(cachekey);
            if (!Cache.ContainsKey(cachekey))
            {
                opItem = getOne(string.Format("[OptionItemID] = '{0}'", optionItemID), connstring);
                // The result is cached even when it is null. An ID that was not found once keeps
                // yielding an empty item until that cache entry is cleared.
                Cache.Set(cachekey, opItem);

            }
            else if (cachevalue != null)
            {
                opItem = (OptionItem)cachevalue;
            }

            // The caller always gets a new OptionItem and never the cached one, so changes to it
            // do not reach the cache. When nothing was found, the caller gets an empty item rather
            // than null. SortOrder, Quantity, Amount, discount and product are not copied.
            OptionItem opTempItem = new OptionItem();
            if (opItem != null)
            {
                opTempItem.Price = opItem.Price;
                opTempItem.UnitPrice = opItem.UnitPrice;
                opTempItem.Price2 = opItem.Price2;
                opTempItem.Price3 = opItem.Price3;
                opTempItem.InstructionID = opItem.InstructionID;
                opTempItem.OptionCategoryID = opItem.OptionCategoryID;
                opTempItem.OptionItemID = opItem.OptionItemID;
                opTempItem.OptionItemName = opItem.OptionItemName;
                opTempItem.SalesOrderDetailGuid = opItem.SalesOrderDetailGuid;
                opTempItem.FlagBeDeleted = opItem.FlagBeDeleted;
            }
            return opTempItem;
        }

        public List<OptionItem> GetByCategory(int optionCategoryID)
        {
            // The int ID is formatted into a quoted literal. The overload below also forwards
            // Count and connstring.
            return get(string.Format("[OptionCategoryID] = '{0}'", optionCategoryID));
        }

        public List<OptionItem> GetByCategory(int optionCategoryID, int Count, string connstring)
        {
            return get(string.Format("[OptionCategoryID] = '{0}'", optionCategoryID), Count, connstring);
        }

        public OptionItem GetByName(string optionItemName,int optionCategoryID, string connstring)
        {
            return getOne(string.Format("[OptionItemName] = '{0}'And OptionCategoryID={1}", escapeSql(optionItemName), optionCategoryID), connstring);
        }
        public OptionItem GetByName(string optionItemName, int optionCategoryID)
        {
            return getOne(string.Format("[OptionItemName] = '{0}' And OptionCategoryID={1}", escapeSql(optionItemName), optionCategoryID));
        }
   
        public void Delete()
        {
            delete();
        }
        public void Delete(string TerminalNumber)
        {
            delete(TerminalNumber);
        }
        public void Update()
        {
            update();
        }
        public void Insert()
        {
            // insert returns this object, so the ID read back comes from the same DAO that the
            // insert used.
            OptionItemID = insert().OptionItemID;
        }
        public override string ToString()
        {
            return OptionItemName;
        }
        #endregion

        private Data.OptionItemDAO _optionItemDAO = null;
    
        /// <summary>
        /// 价格大于零时在打印小票时显示
        /// </summary>
        public bool PrintedInCheckReceipt
        {
            get
            {
                // Checks the public Price field and not UnitPrice, so an item whose Price was
                // never set reports false even when its UnitPrice is positive.
                if (Price > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// SortOrder is taken as a string and placed in quotes. Returns null when no row matches.
        /// </summary>
        public OptionItem GetBySortOrder(string SortOrder, string connstring)
        {
            return getOne(string.Format("[SortOrder] = '{0}'", escapeSql(SortOrder)), connstring);
        }
    }
}
