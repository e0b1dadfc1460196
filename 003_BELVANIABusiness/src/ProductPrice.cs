/*
 * Builds a product's price list and the part of it that applies right now, using a cache keyed by
 * product Id that is refreshed when it is older than 60 seconds. Construction runs UpdatePrice.
 * That method drops deleted items and the member and wing-room price types, keeps the rest in
 * Items, and copies into ItemsNow those whose day and date window cover the current moment; both
 * lists are then sorted by ascending price. Add, Remove and Save edit itemsAll and then write new,
 * deleted and changed items back through each item, and the price lookups and flags read itemsAll,
 * so they reflect edits made since loading.
 */
using System;
using System.Collections.Generic;


namespace BELVANIA.Business
{
    [Serializable()]
    public class ProductPrice
    {
        Product currentProduct = null;
        List<ProductPriceItem> itemsAll = new List<ProductPriceItem>();
        /// <summary>
        /// This is the part of itemsAll whose day matches today or every day and whose From/To
        /// window contains the load time; only UpdatePrice fills it.
        /// </summary>
        List<ProductPriceItem> itemsNow = new List<ProductPriceItem>();

        public void UpdatePrice()
        {
            itemsNow.Clear();
            itemsAll.Clear();
            List<ProductPriceItem> p_list = null;
            
            string keyUpdateTime = "ProductPriceItem.UpdateTime." + this.currentProduct.Id.ToString();
            string keyProductList = "ProductPriceItem.List." + this.currentProduct.Id.ToString();

            // Reloads when either key is missing or the stored time is more than 60 seconds old.
            // Example: a list cached at 10:00:00 is reused until 10:01:00 and reloaded on the
            // first call after that.
            if (!Cache.ContainsKey(keyUpdateTime) || !Cache.ContainsKey(keyProductList) ||
                (DateTime.Now - (DateTime)Cache.Get(keyUpdateTime)).TotalSeconds > 60
                )
            {
                p_list = new ProductPriceItem().GetProductPricesByProductForIC(currentProduct);
                Cache.Set(keyProductList, p_list);
                Cache.Set(keyUpdateTime, DateTime.Now);
            }
            else
            {
                p_list = (List<ProductPriceItem>)Cache.Get(keyProductList);
            }

            if (p_list != null)
            {
                DateTime now = DateTime.Now;
                //DayOfWeek星期天等于0在这里却等于7
                int currentDayOfWeek = (now.DayOfWeek == DayOfWeek.Sunday) ? 7 : (int)now.DayOfWeek;
                // Items of the member and wing-room price types named in the cache never enter
                // either list.
                int memberTypeID = 0;
                if (Cache.ContainsKey("MemberPriceTypeID"))
                {
                    memberTypeID = Convert.ToInt32(Cache.Get("MemberPriceTypeID"));
                }
                int wingTypeID = 0;
                if (Cache.ContainsKey("WingRoomPriceTypeID"))
                {
                    wingTypeID = Convert.ToInt32(Cache.Get("WingRoomPriceTypeID"));
                }

                foreach (ProductPriceItem ppi in p_list)
                {
                    if (ppi.IsDeleted)
                       continue;

                    if (memberTypeID == ppi.ProductPriceTypeID)
                       continue;

                    if (wingTypeID == ppi.ProductPriceTypeID)
                        continue;

                    itemsAll.Add(ppi);

                    // DayID 0 stands for every day, and 1 to 7 run from Monday to Sunday given the
                    // mapping above; the window test includes both ends.
                    if (ppi.DayID == currentDayOfWeek || ppi.DayID == 0)//当天或每天
                    {
                        if (now >= ppi.FromDateTime && now <= ppi.ToDateTime)
                        {
                            itemsNow.Add(ppi);
                        }
                    }
                }
                // Ascending order puts the cheapest item first, and GetCurrentPrice and
                // GetProductPriceItem take that first item.
                itemsNow.Sort(ComparPrice);
                itemsAll.Sort(ComparPrice);
            }
        }

        public List<ProductPriceItem> Items
        {
            get { return itemsAll; }
        }

        public List<ProductPriceItem> ItemsNow
        {
            get { return itemsNow; }
        }

        private int ComparPrice(ProductPriceItem x, ProductPriceItem y)
        {
            return x.Price.CompareTo(y.Price);
        }

        public Product RelatedProduct
        {
            get { return this.currentProduct; }
            set
            {
                currentProduct = value;
                // Points every loaded item at the new product's Id; itemsNow holds the same item
                // objects, so it follows too.
                foreach (ProductPriceItem ppi in itemsAll)
                    ppi.ProductID = currentProduct.Id;
            }
        }

        /// <summary>
        /// Counts distinct price types among ItemsNow.
        /// </summary>
        public int PriceTypeCount
        {
            get
            {
                Dictionary<int, ProductPriceItem> dic = new Dictionary<int, ProductPriceItem>();
                for (int i = 0; i < itemsNow.Count; i++)
                {
                    // Keeps only the first item for each type id. Example: items of types 2, 2 and
                    // 5 give a count of 2.
                    if (!dic.ContainsKey(itemsNow[i].ProductPriceTypeID))
                        dic.Add(itemsNow[i].ProductPriceTypeID, itemsNow[i]);
                }
                return dic.Count;
            }
        }

        /// <summary>
        /// Returns the first matching item in itemsAll, which right after loading is the cheapest
        /// of that type, or 0 when no item matches.
        /// </summary>
        public decimal Price(int TypeID)
        {
            decimal price = new decimal(0);
            foreach (ProductPriceItem item in itemsAll)
            {
                if (TypeID == item.ProductPriceTypeID)
                {
                    price = item.Price;
                    break;
                }
            }
            return price;
        }

        /// <summary>
        /// Returns the name from the first item of the given type, or an empty string when none
        /// matches.
        /// </summary>
        public string TypeName(int TypeID)
        {
            string name = String.Empty;
            foreach (ProductPriceItem item in itemsAll)
            {
                if (TypeID == item.ProductPriceTypeID)
                {
                    name = item.ProductPriceTypeName;
                    break;
                }
            }
            return name;
        }


        public bool IsEmpty
        {
            get { return itemsAll.Count == 0; }
        }

        public bool IsDailyPrice
        {
            get
            {
                bool everyday = false;
                int nNotEveryday = 0;
                foreach (ProductPriceItem item in itemsAll)
                {
                    if(!item.IsDeleted)
                    {
                        if (item.DayID == 0) everyday = true;
                        else nNotEveryday++;
                    }
                }
                // True only when at least one non-deleted item is tied to a specific day and no
                // item covers every day. Example: DayIDs 1 and 3 give true, while DayIDs 0 and 3
                // give false.
                return  !everyday && nNotEveryday != 0;
            }
        }

        public bool IsEverydayPrice
        {
            get
            {
                foreach (ProductPriceItem item in itemsAll)
                {
                    if (!item.IsDeleted && item.DayID == 0) return true;
                }
                return false;
            }
        }
        #region Methods
        /// <summary>
        /// Deleted items never overlap, and an item without MultiplyTimePeriodSupport overlaps
        /// anything, so Add lets only one such item exist per day and type. For two supporting
        /// items, a 10:00–12:00 and b 12:00–14:00 do not overlap, but b 11:00–13:00 does.
        /// </summary>
        private bool isOverlap(ProductPriceItem ppia, ProductPriceItem ppib)
        {
            if (ppia.IsDeleted || ppib.IsDeleted)
                return false;
            if (!ppia.MultiplyTimePeriodSupport || !ppib.MultiplyTimePeriodSupport)
                return true;
            
            if (ppib.FromDateTime > ppia.FromDateTime)
            {
                if (ppib.FromDateTime < ppia.ToDateTime)
                    return true;
            }
            else
            {
                if (ppib.ToDateTime > ppia.FromDateTime)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a fresh ProductPrice for p rather than this instance. With no prices it returns 0.
        /// Otherwise it returns the cheapest current price, or else the cheapest price overall
        /// unless the list has only day-specific prices. If none of these apply, it marks p sold
        /// out and returns 0.
        /// </summary>
        public decimal GetCurrentPrice(Product p)
        {
            ProductPrice pp = new ProductPrice(p);
            if (pp == null || (pp.IsEmpty))
            {
                return new decimal(0);
            }
            else if (pp.itemsNow.Count > 0)
            {
                return pp.itemsNow[0].Price;
            }
            else if ((!pp.IsDailyPrice) && pp.itemsAll.Count > 0)
            {
                return pp.itemsAll[0].Price;
            }
            else
            {
                p.FlagIsSoldOut = true;
                return new decimal(0);
            }

        }

        /// <summary>
        /// Returns the cheapest item that applies now for p, or null when none applies at this
        /// moment.
        /// </summary>
        public ProductPriceItem GetProductPriceItem(Product p)
        {
            ProductPrice pp = new ProductPrice(p);

            if (pp.itemsNow.Count > 0)
            {
                return pp.itemsNow[0];
            }
            else
                return null;
        }

        public void Save()
        {
            foreach (ProductPriceItem item in itemsAll)
            {
                // New, unsaved, non-deleted items are inserted. For all the rest, a deleted item
                // is deleted and a changed item is updated, and both calls run when both flags are
                // set.
                if (item.Id == 0 && item.IsNew && !item.IsDeleted)
                {
                    item.Save();
                }
                else
                {
                    if (item.IsDeleted) item.Delete();
                    if (item.IsChanged) item.Update();
                }
            }
        }

        public void Add(ProductPriceItem item)
        {
            // An item is rejected only when a non-deleted item with the same day and price type
            // overlaps it, and the rejection is an ApplicationException. An accepted item is
            // appended without re-sorting.
            foreach (ProductPriceItem ppi in itemsAll)
            {
                if (ppi.IsDeleted)
                    continue;
                if (ppi.DayID != item.DayID)
                    continue;
                if (ppi.ProductPriceTypeID != item.ProductPriceTypeID)
                    continue;
                if (isOverlap(item, ppi))
                {
                    throw new ApplicationException("此价格已经存在了.");
                }
            }
            itemsAll.Add(item);
        }

        public void Remove(ProductPriceItem item)
        {
            // New items are simply dropped, while stored items are only flagged so that Save
            // deletes them.
            if (item.IsNew)
                itemsAll.Remove(item);
            else
                item.IsDeleted = true;
        }

        public List<ProductPriceItem> GetAllItems()
        {
            List<ProductPriceItem> p_list = new List<ProductPriceItem>();
            // Returns a copy of the list, so adding or removing entries in it does not change
            // itemsAll, though the items themselves are shared.
            p_list.AddRange(itemsAll);
            return p_list;
        }

      /// <summary>
      /// 返回list指明是为IC服务而用
      /// </summary>
      /// <returns></returns>
        public List<ProductPriceItem> GetAllItemsForIC()
        {
            // Replaces itemsAll with a fresh data-layer read that skips both the cache and the
            // filtering UpdatePrice applies, and leaves itemsNow as it was.
            itemsAll = new ProductPriceItem().GetProductPricesByProductForIC(currentProduct);
            List<ProductPriceItem> p_list = new List<ProductPriceItem>();
            p_list.AddRange(itemsAll);
            return p_list;
        }
        #endregion

        public ProductPrice(Product product)
        {
            currentProduct = product;
            UpdatePrice();
        }
    }
}
