/*
 * Represents one price of a product: the day, the time window and the price type it applies to,
 * held in a wrapped ProductPriceItemInfo. Reads go through a ProductPriceItemDAL. The price-type
 * lists and per-product price lists are kept in a keyed Cache that the lookups fill on first use,
 * and Save, Update and Delete clear the entry for the item's ProductID so the next per-product
 * read goes back to the DAL. The methods ending in ForIC read the same data without touching the
 * cache. FromTime and ToTime are HHmm strings that the extended properties turn into DateTime
 * values on today's date.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;
using System.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// 一個產品的一種價格
    /// </summary>
    [Serializable]
    public class ProductPriceItem
    {
        /// <summary>
        /// Backing record; the parameterised constructor stores the given object itself, so changes
        /// through these properties reach the caller's record.
        /// </summary>
        private ProductPriceItemInfo productPriceItem = null;

        /// <summary>
        /// Each instance creates its own DAL, including the temporary instance that
        /// ProductPriceTypeName builds; Save and Update each create another DAL instead of using
        /// this one.
        /// </summary>
        readonly ProductPriceItemDAL dal = new ProductPriceItemDAL();

        /// <summary>
        /// Starts true for every constructed item; only the two GetProductPricesByProduct methods
        /// set it false, on the items they build from database rows.
        /// </summary>
        private bool isNew = true;
        public ProductPriceItem()
        {
            productPriceItem = new ProductPriceItemInfo();
        }

        public ProductPriceItem(ProductPriceItemInfo productPrice)
        {
            productPriceItem = productPrice;
        }

        private ProductPriceItemInfo getInfoObject()
        {
            return productPriceItem;
        }

        #region [Properties]

        /// <summary>
        /// 編號ID
        /// </summary>
        public int Id
        {
            get
            {
                return productPriceItem.ProductPriceID;
            }
            set
            {
                productPriceItem.ProductPriceID = value;
            }
        }

        /// <summary>
        /// 產品編號 ProductID
        /// </summary>
        public int ProductID
        {
            get
            {
                return productPriceItem.ProductID;
            }
            set
            {
                productPriceItem.ProductID = value;
            }
        }

        /// <summary>
        /// 這個星期幾的價格 DayID
        /// </summary>
        public int DayID
        {
            get
            {
                return productPriceItem.DayID;
            }
            set
            {
                productPriceItem.DayID = value;
            }
        }

        /// <summary>
        /// 何時起(24小時制) FromTime
        /// </summary>
        public string FromTime
        {
            get
            {
                return productPriceItem.FromTime;
            }
            set
            {
                productPriceItem.FromTime = value;
            }
        }

        /// <summary>
        /// 何時止 ToTime
        /// </summary>
        public string ToTime
        {
            get
            {
                return productPriceItem.ToTime;
            }
            set
            {
                productPriceItem.ToTime = value;
            }
        }

        /// <summary>
        /// 價格
        /// </summary>
        public decimal Price
        {
            get
            {
                return productPriceItem.Price;
            }
            set
            {
                productPriceItem.Price = value;
            }
        }

        /// <summary>
        /// 價格型態
        /// </summary>
        public int ProductPriceTypeID
        {
            get
            {
                return productPriceItem.ProductPriceTypeID;
            }
            set
            {
                productPriceItem.ProductPriceTypeID = value;
            }
        }

        /// <summary>
        /// 價格型態名稱
        /// </summary>
        public string ProductPriceTypeName
        {
            get
            {
                string ppName = string.Empty;
                // Builds a fresh ProductPriceItem only to reach the cached type list, so after the
                // first load this is a dictionary lookup; an unknown ProductPriceTypeID, or a null
                // or empty list, gives an empty name rather than an error.
                Dictionary<int, ProductPriceType> ppList = new ProductPriceItem().GetProductPriceTypes();
                if (ppList != null && ppList.Count > 0 && ppList.ContainsKey(ProductPriceTypeID))
                {
                    ppName = ppList[ProductPriceTypeID].ProductPriceTypeName;
                }
                return ppName;
            }
        }
        #endregion [Properties]

        #region [Methods]

        /// <summary>
        /// 把代碼換成星期顯示
        /// </summary>
        /// <returns></returns>
        public DataSet GetDayName()
        {
            return dal.GetDayName();
        }

        /// <summary>
        /// 讀入價格型態列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, ProductPriceType> GetProductPriceTypes()
        {
            Dictionary<int, ProductPriceType> list = new Dictionary<int, ProductPriceType>();
            // The key is always "GetProductPriceTypes.All", so the full type list is loaded from
            // the DAL once and then served from the cache for as long as the entry stays there.
            string key = string.Format("GetProductPriceTypes.{0}", "All");
            if (Cache.ContainsKey(key))
            {
                list = (Dictionary<int, ProductPriceType>)Cache.Get(key);
            }
            else
            {
                list = dal.GetPriceTypes();
                Cache.Set(key, list);
            }
            return list;
        }

        public Dictionary<int, ProductPriceType> GetProductPriceTypesForIC()
        {
            Dictionary<int, ProductPriceType> list = new Dictionary<int, ProductPriceType>();
            // Goes to the DAL on every call and neither reads nor fills the cache.
            list = dal.GetPriceTypes();
            return list;
        }


        public Dictionary<int, ProductPriceType> GetProductPriceTypes(int ProductCategoryID)
        {
            Dictionary<int, ProductPriceType> list = new Dictionary<int, ProductPriceType>();
            // Each category gets its own entry; category 3, for example, is stored under
            // "GetProductPriceTypesByCategoryID.3".
            string key = string.Format("GetProductPriceTypesByCategoryID.{0}", ProductCategoryID);
            if (Cache.ContainsKey(key))
            {
                list = (Dictionary<int, ProductPriceType>)Cache.Get(key);
            }
            else
            {
                list = dal.GetPriceTypesByProductCategory(ProductCategoryID);
                Cache.Set(key, list);
            }
            return list;
        }

        /// <summary>
        /// 取出屬於某個產品的價格表
        /// </summary>
        /// <param name="p">哪個產品</param>
        /// <returns>List of ProductPriceItem</returns>
        public List<ProductPriceItem> GetProductPricesByProduct(Product p)
        {
            try
            {
                List<ProductPriceItem> list = new List<ProductPriceItem>();
                // A null product, or one with Id 0 or below, returns an empty list without
                // touching the DAL or the cache.
                if (p != null && p.Id > 0)
                {
                    string key = string.Format("ProductPriceItemsByProductID.{0}", p.Id);
                    // The cached value is read before the key is checked, but it is used only when
                    // ContainsKey confirms the entry; otherwise the list is rebuilt from the DAL.
                    object cacheItem = Cache.Get(key);
                    if (Cache.ContainsKey(key))
                    {
                        list = (List<ProductPriceItem>)cacheItem;
                    } 
                    else
                    {
                        foreach (ProductPriceItemInfo info in dal.GetProductPricesByProductID(p.Id))
                        {
                            ProductPriceItem item = new ProductPriceItem(info);
                            // These rows come from the database, so they are marked as existing;
                            // the same marked instances are what later calls receive from the
                            // cache.
                            item.isNew = false;
                            list.Add(item);
                        }
                        // Stored under "ProductPriceItemsByProductID.{Id}", the same key that
                        // Save, Update and Delete clear.
                        Cache.Set(key, list);//cache the entity instance
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "GetProductPricesByProduct");
                throw new ApplicationException("Application error:Can't obtain the product price info.");
            }
        }

        /// <summary>
        /// 取出屬於某個產品的價格表入快捷鍵
        /// </summary>
        /// <param name="p">哪個產品</param>
        /// <returns>List of ProductPriceItem</returns>
        public List<ProductPriceItem> GetProductPricesByProductForIC(Product p)
        {
            try
            {
                List<ProductPriceItem> list = new List<ProductPriceItem>();
                if (p != null && p.Id > 0)
                {
                    // Same conversion as GetProductPricesByProduct, but always read from the DAL
                    // and never cached.
                    foreach (ProductPriceItemInfo info in dal.GetProductPricesByProductID(p.Id))
                    {
                        ProductPriceItem item = new ProductPriceItem(info);
                        item.isNew = false;
                        list.Add(item);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "GetProductPricesByProductForIC");
                throw new ApplicationException("Application error:Can't obtain the product price info.");
            }
        }

        /// <summary>
        /// 刪除某個產品的“某個價格”,ByProductID,
        /// </summary>
        /// <returns></returns>
        public bool DeleteByProduct(Product p)
        {

            try
            {
                // Removes prices by product id through the DAL and returns true; a failure is
                // thrown as an ApplicationException instead, so false is never returned. A null p
                // fails on p.Id inside the try and surfaces the same way.
                dal.DeletePriceByProduct(p.Id);
                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't delete the product price data.");
            }

        }

        /// <summary>
        /// 刪除某個產品的“某個價格”
        /// </summary>
        public void Delete()
        {
            try
            {
                dal.Delete(getInfoObject());
                // The cache is cleared only after the DAL call returns, so a failed delete leaves
                // the cached list as it was; the key uses this item's ProductID.
                Cache.Clear(string.Format("ProductPriceItemsByProductID.{0}", ProductID));
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't delete the price data.");
            }
        }

        public int SavePriceType(ProductPriceType Types)
        {
           return dal.SavePriceType(Types);
        }
        public int SavePriceType(ProductPriceType Types,string TerminalNumber)
        {
            return dal.SavePriceType(Types,TerminalNumber);
        }
        /// <summary>
        /// 保存價目表
        /// </summary>
        public void Save()
        {
            try
            {
                // Inserts the wrapped record through a new DAL instance, then drops the product's
                // cached price list; isNew is not changed, so IsNew stays true on this instance
                // after saving.
                new ProductPriceItemDAL().Insert(getInfoObject());
                Cache.Clear(string.Format("ProductPriceItemsByProductID.{0}", ProductID));
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't save the price data.");
            }
        }
        public void Update()
        {
            try
            {
                // Same pattern as Save: write through a new DAL, then clear this product's cached
                // list.
                new ProductPriceItemDAL().Update(getInfoObject());
                Cache.Clear(string.Format("ProductPriceItemsByProductID.{0}", ProductID));
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't update the price data.");
            }
        }
        public void Update(string TerminalNumber)
        {
            try
            {
                // Passes the terminal number on to the DAL; cache clearing is the same as in the
                // other Update.
                new ProductPriceItemDAL().Update(getInfoObject(),TerminalNumber);
                Cache.Clear(string.Format("ProductPriceItemsByProductID.{0}", ProductID));
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't update the price data.");
            }
        }
        #endregion [Methods]

        #region [Extended Properties]

        /// <summary>
        /// 是否獨立訂價：指出這一項價格是否可以指定產品在某個(天，時)獨立的價格
        /// </summary>
        public bool MultiplyTimePeriodSupport
        {
            get
            {
                // Both times must be non-empty for the item to count as time-limited. FromTime
                // "1100" with ToTime "" gives false, and the price then covers the whole day.
                if (FromTime == String.Empty || ToTime == String.Empty)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// 取得價格生效(起)時間點
        /// </summary>
        public DateTime FromDateTime
        {
            get
            {
                // Without a window the start is today at midnight; with one, FromTime is parsed
                // onto today's date.
                if (this.MultiplyTimePeriodSupport == false)
                    return DateTime.Today;
                else
                    return getTimePointMin(this.FromTime);
            }
        }

        /// <summary>
        /// 取得價格生效(迄)時間點
        /// </summary>
        public DateTime ToDateTime
        {
            get
            {
                // Without a window the end is today at 23:59:59, so together with FromDateTime an
                // all-day price spans the whole date.
                if (this.MultiplyTimePeriodSupport == false)
                    return DateTime.Today+new TimeSpan(23,59,59);
                else
                    return getTimePointMax(this.ToTime);
            }
        }

        public WeekDay DayName
        {
            get
            {
                // A plain cast: any DayID converts without error, including values that no WeekDay
                // member names.
                return (WeekDay)this.DayID;
            }
        }

        /// <summary>
        /// 以字串設定時間點
        /// </summary>
        /// <param name="stime">The format is HHmm,HH is Hours,mm is Minutes</param>
        /// <returns></returns>
        private DateTime getTimePointMin(string stime)
        {
            // Short values are zero-padded on the left: "930" becomes "0930" and gives today at
            // 09:30, and "0" becomes "0000", midnight.
            stime = stime.PadLeft(4, '0');
            string shour = stime.Substring(0, 2);
            string sminute = stime.Substring(2);
            try
            {
                int hour = Convert.ToInt32(shour);
                int minute = Convert.ToInt32(sminute);
                TimeSpan timespan = new TimeSpan(hour, minute, 0);
                return DateTime.Today + timespan;
            }
            catch
            {
                // A part that is not a number, such as "12ab", lands here and yields
                // DateTime.MinValue. "2500" does not fail, because TimeSpan carries 25 hours into
                // the next day at 01:00.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// 以字串設定時間點
        /// </summary>
        /// <param name="stime">The format is HHmm,HH is Hours,mm is Minutes</param>
        /// <returns></returns>
        private DateTime getTimePointMax(string stime)
        {
            stime = stime.PadLeft(4, '0');
            string shour = stime.Substring(0, 2);
            string sminute = stime.Substring(2);

            try
            {
                int hour = Convert.ToInt32(shour);
                int minute = Convert.ToInt32(sminute);
                TimeSpan timespan = new TimeSpan(hour, minute, 0);
                return DateTime.Today + timespan;
            }
            catch
            {
                // The failing case yields DateTime.MaxValue, so an unreadable end time leaves the
                // window open-ended rather than closed.
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// 每日菜單
        /// </summary>
        public bool IsDailyPrice
        {
            get
            {
                // DayID 0 means the price is not tied to a weekday; any other value, negative ones
                // included, counts as a daily price.
                if (DayID == 0)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// True:New Instance or be not save in DB;False:Exist in DB
        /// </summary>
        public bool IsNew
        {
            get
            {
                return isNew;
            }
        }

        private bool isDeleted = false;
        //其物件狀態是否已被刪除
        /// <summary>
        /// Is deleted?
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return isDeleted;
            }
            set
            {
                isDeleted = value;
            }
        }

        private bool isChanged = false;
        //其物件狀態是否已被單改變
        /// <summary>
        /// Is changed?
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return isChanged;
            }
            set
            {
                isChanged = value;
            }
        }

        /// <summary>
        /// 判斷兩個物件是否相等
        /// </summary>
        /// <param name="ppi1">業務對象1</param>
        /// <param name="ppi2">業務對象2</param>
        /// <returns></returns>
        public static bool operator ==(ProductPriceItem ppi1, ProductPriceItem ppi2)
        {
            // object.Equals is used for the null checks because writing ppi1 == null here would
            // call this operator again and recurse.
            bool proop1 = object.Equals(ppi1, null);
            bool proop2 = object.Equals(ppi2, null);

            if (proop1 == true && proop2 == true)
                return true;
            if (proop1 == true || proop2 == true)
                return false;
            // Two non-null items are equal when their Id matches, whatever their price, day or
            // time.
            if (ppi1.Id == ppi2.Id)
                return true;

            return false;
        }

        /// <summary>
        /// 判斷兩個物件是否不相等
        /// </summary>
        /// <param name="ppi1">業務對象1</param>
        /// <param name="ppi2">業務對象2</param>
        /// <returns></returns>
        public static bool operator !=(ProductPriceItem ppi1, ProductPriceItem ppi2)
        {
            return !(ppi1 == ppi2);
        }

        /// <summary>
        /// 取得 hash code
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Returns Id, so items that are equal under == share a hash code.
            return Id;
        }

        /// <summary>
        /// 比較兩個價格的星期
        /// </summary>
        public  int CompareDayId(ProductPriceItem ppiA, ProductPriceItem ppiB)
        {
            // Fits Comparison<ProductPriceItem> for sorting by DayID, with null first. A null
            // against a non-null item gives -1, two nulls give 0, and DayID 2 against DayID 5
            // gives -1.
            if (ppiA == null)
            {
                if (ppiB == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (ppiB == null)
                    return 1;
                else
                {
                    int dayIdA = ppiA.DayID;
                    int dayIdB = ppiB.DayID;

                    if (dayIdA == dayIdB)
                        return 0;
                    else
                    {
                        if (dayIdA < dayIdB)
                            return -1;
                        else
                            return 1;
                    }
                }
            }
        }

        public override string ToString()
        {
            // An all-day item priced 12.5 renders as its DayName, then today's start and end in
            // the current culture's short time format, then "12.50".
            return string.Format("{0},{1}-{2},{3}",
               DayName.ToString(), FromDateTime.ToShortTimeString(), ToDateTime.ToShortTimeString(), Price.ToString("0.00"));
        }
        public DateTime GetDateTime(DateTime dt, string stime)
        {
            // There is no padding here, and the split happens before the try, so stime must have
            // at least two characters. "1415" gives dt's date at 14:15, and a non-numeric part
            // returns dt unchanged.
            string shour = stime.Substring(0, 2);
            string sminute = stime.Substring(2);
            try
            {
                int hour = Convert.ToInt32(shour);
                int minute = Convert.ToInt32(sminute);
                TimeSpan timespan = new TimeSpan(hour, minute, 0);
                return dt.Date + timespan;
            }
            catch
            {
                return dt;
            }
        }
        #endregion [Extended Properties]
    }
}
