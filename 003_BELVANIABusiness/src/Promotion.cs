/*
 * Wraps a PromotionInfo record and adds the logic that uses it. Static loaders read a promotion by
 * id through Cache, or lists by discount, type, name or product detail, and wrap the records in
 * Promotion objects. The related Discount and PromotionType are fetched on first use and kept on
 * the instance. CalcQuantityDiscount uses the discount's quantity limits to spread free units over
 * a sales order's matching items, and IsAvaildable turns the FromTime/ToTime strings into a time
 * window for today. Errors are logged under "POS" for reads and "MC" for writes, then replaced by
 * ApplicationException.
 */
using System;
using System.Data.SqlClient ;
using System.Collections.Generic;

using BELVANIA.Data ;
using BELVANIA.Business ;

namespace BELVANIA.Business
{
	/// <summary> 
	/// Business object for a promotion.
	/// </summary>
	[Serializable]
	public class Promotion
	{

		#region Fields
		private PromotionInfo promotion = null ;
		/// <summary>
		/// Both DALs are static and shared by every Promotion and every call.
		/// </summary>
		private static readonly PromotionDAL promotionDAL = new PromotionDAL() ;
		private static readonly PromotionProductDetailDAL promotionProductDetailDAL = new PromotionProductDetailDAL();

		/// <summary>
		/// Filled by RelatedDiscount on first read; when Discount.Get returns null the field stays
		/// null and the lookup repeats on each access.
		/// </summary>
		private Discount relatedDiscount = null ;
		#endregion
		/// <summary>
		/// Replaced by CalcQuantityDiscount with the products linked to this promotion.
		/// </summary>
		private	List<Product> promotionRelatedProducts = new List<Product>() ;

		private PromotionType relatedPromotionType = null ;
		/// <summary>
		/// Kept apart from the null check so that a promotion type that cannot be found is looked
		/// up only once.
		/// </summary>
		private	bool promotionTypeIsUpdated = false ;
		#region Constructor

		public Promotion()
		{
			promotion =  new PromotionInfo() ;
		}

		public Promotion(PromotionInfo promotion)
		{
			this.promotion = promotion ;
			LoadStatus() ;
		}

		#endregion

		#region Data Access Method
	
		private PromotionInfo getInfoObject() 
		{
			return promotion ;
		}
		
		public int Id 
		{
			get { return promotion.PromotionID ; }
			set { promotion.PromotionID = value ;}
		}

		public string Name 
		{ 
			get { return promotion.PromotionName ; }
			set { promotion.PromotionName = value ;} 
		}

		public string Description 
		{ 
			get { return promotion.Description ; }
			set { promotion.Description = value ;} 
		}

		public int PromotionTypeID 
		{ 
			get { return promotion.PromotionTypeID ; }
			set { promotion.PromotionTypeID = value ;} 
		}

		public DateTime StartDate
		{ 
			get { return promotion.StartDate ; }
			set { promotion.StartDate = value ;} 
		}

		public DateTime EndDate 
		{ 
			get { return promotion.EndDate ; }
			set { promotion.EndDate = value ;} 
		}

		public int DiscountID 
		{ 
			get { return promotion.DiscountID ; }
			set { promotion.DiscountID = value ;} 
		}

		public string FromTime
		{
			get { return promotion.FromTime ; }
			set { promotion.FromTime = value ;} 
		}

		public string ToTime
		{
			get { return promotion.ToTime ; }
			set { promotion.ToTime = value ;} 
		}

		public DateTime CreateDate
		{
			get {return promotion.CreateDate ;}
			set {promotion.CreateDate = value ;}
		}

		public DateTime UpdateDate
		{
			get {return promotion.UpdateDate ;}
			set {promotion.UpdateDate = value ;}
		}

		public bool FlagIsDeleted
		{
			get {return promotion.FlagIsDeleted ;}
			set {promotion.FlagIsDeleted = value ;}
		}
		public double IndividualProductPrice
		{
			get { return promotion.IndividualProductPrice ; }
			set { promotion.IndividualProductPrice = value ;} 
		}
		public void LoadStatus()
		{

		}
		#endregion

		#region Load Promotion

		/// <summary>
		/// Returns the product's single promotion detail or null; a lookup error is logged and
		/// rethrown as ApplicationException.
		/// </summary>
		private static PromotionProductDetailInfo getPromotionProductDetail(Product product)
		{
			try
			{
				return promotionProductDetailDAL.GetPromotionProductDetailByProductID(product.Id) ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "POS") ;
				throw new ApplicationException("Application error:Can't obtain the promotion info.") ;
			}
		}

		private static List<PromotionProductDetailInfo> getPromotionProductDetails(Promotion promotion)
		{
			try
			{
				return promotionProductDetailDAL.GetPromotionProductDetailsByPromotionID(promotion.Id) ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "POS") ;
				throw new ApplicationException("Application error:Can't obtain the promotion related products info.") ;
			}
		}

		/// <summary>
		/// The detail's per-product price overrides the one read with the promotion record.
		/// </summary>
		private static Promotion getPromotion(PromotionProductDetailInfo ppdi)
		{
			Promotion promotion = Promotion.Get(ppdi.PromotionID) ;
			promotion.IndividualProductPrice = ppdi.IndividualProductPrice ;
			return promotion ;
		}

		public static Promotion Get(int promotionId)
		{
			try
			{
				PromotionInfo info = null;
                // For example, id 42 gives "PromotionInfoByPromotionID.42".
                string cacheKey = string.Format("PromotionInfoByPromotionID.{0}", promotionId);
                object obj = Cache.Get(cacheKey);
				// ContainsKey, not a null test, decides the hit, so a null cached for an id with
				// no record also skips the database and yields null.
				if (Cache.ContainsKey(cacheKey))
				{
                    if (obj != null)
                        info = (PromotionInfo)obj;
				}
				else
				{
					info = promotionDAL.GetPromotion(promotionId) ;
					Cache.Set(cacheKey, info) ;
				}
				if (info != null)
				{
					Promotion prom = new Promotion(info) ;
					prom.IndividualProductPrice = info.IndividualProductPrice ;
					return prom ;
				}
				else
					return null ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "POS") ;
				throw new ApplicationException("Application error:Can't obtain the promotion info.") ;
			}
		}

		/// <summary>
		/// Drops records flagged deleted and records with id 0; it reads the DAL directly, with no
		/// Cache and no try/catch, so errors reach the caller unchanged.
		/// </summary>
		public static List<Promotion> GetAllPromotions()
		{
			List<PromotionInfo> all = promotionDAL.GetAllPromotions() ;
			List<Promotion> items = new List<Promotion>() ;
			foreach (PromotionInfo prom in all)
			{
				if (!prom.FlagIsDeleted && prom.PromotionID != 0)
				{
					Promotion item = new Promotion(prom) ;
					item.IndividualProductPrice = prom.IndividualProductPrice ;
					items.Add(item) ;
				}
			}
			return items ;
		}

		/// <summary>
		/// GetAllPromotions has already dropped deleted records, so this returns the same
		/// promotions in a new list.
		/// </summary>
		public static List<Promotion> GetAll()
		{
			List<Promotion> all = GetAllPromotions() ;
			List<Promotion> items = new List<Promotion>() ;
			foreach (Promotion prom in all)
			{
				if (!prom.FlagIsDeleted)
					items.Add(prom) ;
			}
			return items ;
		}

		/// <summary>
		/// Deleted promotions are included; GetActivePromotionsByDiscount filters them out.
		/// </summary>
		public static  List<Promotion> Get(Discount dst)
		{
			try
			{
				List<PromotionInfo> all = promotionDAL.GetPromotionsByDiscount(dst.Id) ;
				List<Promotion> items = new List<Promotion>() ;
				foreach (PromotionInfo prom in all)
				{
					Promotion item = new Promotion(prom) ;
					item.IndividualProductPrice = prom.IndividualProductPrice ;
					items.Add(item) ;
				}
				return items ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "POS") ;
				throw new ApplicationException("Application error:Can't obtain the promotion info.") ;
			}
		}

		public static List<Promotion> GetActivePromotionsByDiscount(Discount dst)
		{
			List<Promotion> all = Get(dst) ;
			List<Promotion> items = new List<Promotion>() ;
			foreach (Promotion prom in all)
			{
				if (!prom.FlagIsDeleted)
				{
					items.Add(prom) ;
				}
			}
			return items ;
		}

		/// <summary>
		/// Deleted promotions are included; GetActivePromotionsByType is the filtered form.
		/// </summary>
		public static List<Promotion> GetPromotionsByType(PromotionType pt)
		{
			try
			{
				List<PromotionInfo> all = promotionDAL.GetPromotionsByType(pt.Id) ;
				List<Promotion> items = new List<Promotion>() ;
				foreach (PromotionInfo prom in all)
				{
					Promotion item = new Promotion(prom) ;
					item.IndividualProductPrice = prom.IndividualProductPrice ;
					items.Add(item) ;
				}
				return items ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "POS") ;
				throw new ApplicationException("Application error:Can't obtain the promotion info.") ;
			}
		}

		public static List<Promotion> GetActivePromotionsByType(PromotionType pt)
		{
			List<Promotion> all = GetPromotionsByType(pt) ;
			List<Promotion> items = new List<Promotion>() ;
			foreach (Promotion prom in all)
			{
				if (!prom.FlagIsDeleted)
				{
					items.Add(prom) ;
				}
			}
			return items ;
		}

		/// <summary>
		/// Null both when no promotion has the name and when it is flagged deleted.
		/// </summary>
		public static Promotion GetActivePromotionByName(string promotionName)
		{
			try
			{
				PromotionInfo info = promotionDAL.GetPromotionByName(promotionName) ;
				if (info != null && !info.FlagIsDeleted)
				{
					Promotion prom = new Promotion(info) ;
					prom.IndividualProductPrice = info.IndividualProductPrice ;
					return prom ;
				}
				else
					return null ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "POS") ;
				throw new ApplicationException("Application error:Can't obtain the promotion info.") ;
			}
		}
		#endregion

		#region 

		
		/// <summary> 
		/// Inserts the current state of this Promotion into the persistance store.
		/// </summary>
		public void Insert()
		{
			try
			{
				PromotionDAL.Insert(this.getInfoObject()) ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "MC") ;
				throw new ApplicationException("Application error:Can't save the promotion info.") ;
			}
		}

		/// <summary> 
		/// Deletes the Promotion instance's representation from the persistance store.
		/// </summary>
		public void Delete()
		{
			try
			{
				promotionDAL.Delete(this.getInfoObject()) ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "MC") ;
				throw new ApplicationException("Application error:Can't delete the promotion info.") ;
			}
		}

		/// <summary> 
		/// Saves the current state of this Promotion object to the persistance store.
		/// </summary>
		public void Update()
		{
			try
			{
				PromotionDAL.Update(this.getInfoObject()) ;
			}
			catch (System.Exception e)
			{
				string msg = e.Message ;
				Utility.WriteErrorLog(msg, "MC") ;
				throw new ApplicationException("Application error:Can't update the promotion info.") ;
			}
		}

		/// <summary> 
		/// Soft delete the current state of this Promotion object to the persistance store.
		/// </summary>
		public void SoftDelete()
		{
			// Keeps the record: the flag and a local-time UpdateDate are persisted through Update,
			// while Delete removes the record through the DAL.
			this.FlagIsDeleted = true ;
			this.UpdateDate = System.DateTime.Now ;
			this.Update() ;
		}
		#endregion

		#region Get Promotion

		/// <summary>
		/// Null when the product has no promotion detail; otherwise the promotion carries that
		/// detail's IndividualProductPrice.
		/// </summary>
		public static Promotion GetPromotion(Product product)
		{
			PromotionProductDetailInfo ppdi = null ;

			ppdi = getPromotionProductDetail(product) ;
			if (ppdi != null)
			{
				Promotion prom = getPromotion(ppdi) ;
				prom.IndividualProductPrice = ppdi.IndividualProductPrice ;
				return prom;
			}
			return null ;
		}

		public TaxatonType TaxType
		{
			get { return this.RelatedDiscount.TaxType ; }
		}
		/// <summary>
		/// Compares against today's midnight, so both ends are inclusive: an EndDate of today still
		/// counts as not expired.
		/// </summary>
		public bool IsNonExpired
		{
			get
			{
				return this.EndDate >= DateTime.Today && this.StartDate <= DateTime.Today ;
			}
		}

		/// <summary>
		/// Checks today's time window: FromTime "900" and ToTime "1730" give 09:00 to 17:30. The
		/// window cannot cross midnight, because "2200" to "0200" puts the end before the start and
		/// always yields false.
		/// </summary>
		public bool IsAvaildable
		{
			get
			{
				return this.ToDateTime >= DateTime.Now && this.FromDateTime <= DateTime.Now ;
			}
		}
		public Discount RelatedDiscount
		{
			get
			{
				if (relatedDiscount == null)
					getRelatedDiscount() ;
				return relatedDiscount ;
			}
		}

		private void getRelatedDiscount()
		{
			this.relatedDiscount = new Discount().Get(this.DiscountID) ;
		}

		
		/// <summary>
		/// Zero when no discount is found for DiscountID; otherwise the discount's CalculateProm
		/// decides the amount.
		/// </summary>
		public decimal CalcDiscount(SalesOrderItem orderItem)
		{
			if (RelatedDiscount != null)
				return RelatedDiscount.CalculateProm(orderItem) ;
			else
				return 0.00M;
		}

		public bool IsQuantityDiscount
		{
			get
			{
				return (RelatedDiscount.DiscountValueType == DiscountValueType.QuantityDiscount) ;
			}
		}
		/// <summary> 
		/// Gets the products related to this promotion.
		/// </summary>
		/// <returns>A list of Product objects</returns>
		public List<Product> getRelatedProudcts()
		{
			List<PromotionProductDetailInfo> items = getPromotionProductDetails(this) ;
		
			List<Product> products=new List<Product>() ;
			Product product ;
			foreach (PromotionProductDetailInfo item in items)
			{
				product = new Product().Get(item.ProductID) ;
				if (product!=null)
					products.Add(product) ;
			}

			return products;
		}

		#region quantity discount
		/// <summary>
		/// Runs only for a quantity discount on a promotion whose PromotionTypeID is not 3.
		/// Matching items are reset, their quantities summed and capped at MaximumQuantity, and
		/// floor(total / MinimumQuantity) × DiscountValue units are given away cheapest first.
		/// Example: minimum 3, maximum 10, value 1, item A (unit price 2, qty 4) and item B (unit
		/// price 5, qty 3). The total of 7 gives 2 free units, both taken from A, so A's
		/// PromotionAmount is 4 and B's is 0.
		/// </summary>
		public void CalcQuantityDiscount(SalesOrder salesOrder)
		{
			if (this.PromotionTypeID!=3 && RelatedDiscount.DiscountValueType == DiscountValueType.QuantityDiscount)
			{
				promotionRelatedProducts = getRelatedProudcts() ;
                    //get orderItems
                    List<SalesOrderItem> unsortedOrderItems = new List<SalesOrderItem>();
                    int qBegin = this.RelatedDiscount.MinimumQuantity;
                    int qEnd = this.RelatedDiscount.MaximumQuantity;
                    int dvalue = Convert.ToInt32(this.RelatedDiscount.DiscountValue);
                    decimal totalQinOrder = 0M;
                    decimal discountAmountPosiableByQuant = 0M;
                    foreach (Product p in promotionRelatedProducts)
                    {
                        unsortedOrderItems.AddRange(salesOrder.GetOrderItems(p));
                    }
                    //get total qtytity
                    SalesOrderItem orderItem;
                    foreach (SalesOrderItem item in unsortedOrderItems)
                    {
                        orderItem = item;
                        totalQinOrder += orderItem.Quantity; ;
                        // Clearing every matching item first means that when the total stays below
                        // MinimumQuantity the items end with no promotion rather than an earlier
                        // result.
                        orderItem.PromotionID = 0;
                        orderItem.PromotionAmount = 0M;
                    }

                    // With MinimumQuantity 0 this test passes for any non-negative total, and the
                    // division below throws DivideByZeroException.
                    if (totalQinOrder >= qBegin)
                    {
                        if (totalQinOrder > qEnd)
                            totalQinOrder = qEnd;
                        // Only whole multiples of the minimum count, so the quotient is rounded down.
                        discountAmountPosiableByQuant = Math.Floor(totalQinOrder / qBegin) * dvalue;
                        // Sorts ascending by the related product's Price, with null products
                        // first, so the free units go to the cheapest items.
                        unsortedOrderItems.Sort(compareUnitPrice);
                        foreach (SalesOrderItem item in unsortedOrderItems)
                        {
                            orderItem = item;
                            for (int i = 0; i < orderItem.Quantity; i++)
                            {
                                if (discountAmountPosiableByQuant > 0)
                                {
                                    discountAmountPosiableByQuant--;
                                    // Each free unit adds one UnitPrice of the item, while the
                                    // sort used Product.Price, so the two prices can differ.
                                    orderItem.PromotionAmount += orderItem.UnitPrice;
                                }

                            }
                            // Every matching item gets this promotion's id, even one whose
                            // PromotionAmount stays 0.
                            orderItem.PromotionID = this.Id;
                        }
                    }
                    else
                        return;
			}
		}

		private static int compareUnitPrice(SalesOrderItem order1, SalesOrderItem order2)
		{
			return compareProductPrice(order1.RelatedProduct, order2.RelatedProduct) ;
		}

		/// <summary>
		/// Null sorts before any product; otherwise prices sort ascending, returning -1, 0 or 1 as
		/// List.Sort expects.
		/// </summary>
		private static int compareProductPrice(Product pa, Product pb)
		{
			if (pa == null)
			{
				if (pb == null)
					return 0 ;
				else
					return -1 ;
			}
			else
			{
				if (pb == null)
					return 1 ;
				else
				{
					decimal pricea = pa.Price ;
					decimal priceb = pb.Price ;
					if (pricea == priceb)
						return 0 ;
					else
					{
						if (pricea < priceb)
							return -1 ;
						else
							return 1 ;
					}
				}
			}
		}
		#endregion

		#endregion

		#region PromotionType
		/// <summary>
		/// Empty string when no PromotionType exists for PromotionTypeID.
		/// </summary>
		public string PromotionTypeName
		{
			get
			{
				if (!this.promotionTypeIsUpdated)
					getRelatedPromotionType() ;
				if (relatedPromotionType != null)
					return this.relatedPromotionType.Name ;
				else
					return string.Empty ;
			}
		}

		private void getRelatedPromotionType()
		{
			this.relatedPromotionType = PromotionType.Get(this.PromotionTypeID);
			promotionTypeIsUpdated = true ;
		}
		#endregion


		/// <summary>
		/// Parses an HHMM string into a time today: "930" is padded to "0930" and gives 09:30.
		/// Values past 23:59 roll over because TimeSpan normalizes them: "2500" gives 01:00
		/// tomorrow, and "12345" splits into 12 h and 345 min, giving 17:45. Non-numeric parts
		/// return DateTime.MinValue, and a null string throws at PadLeft, outside the try.
		/// </summary>
		private DateTime getTimePoint(string stime)
		{
			stime = stime.PadLeft(4, '0') ;
			string hour = stime.Substring(0,2) ;
			string minute = stime.Substring(2) ;
			try
			{
				int h = Convert.ToInt32(hour) ;
				int m = Convert.ToInt32(minute) ;
				TimeSpan ts = new TimeSpan(h, m, 0) ;
				return DateTime.Today + ts ;
			}
			catch
			{
				return DateTime.MinValue ;
			}
		}

		public DateTime FromDateTime
		{
			get { return getTimePoint(this.FromTime) ; }
		}

		public DateTime ToDateTime
		{
			get { return getTimePoint(this.ToTime) ; }
		}

	
		#region public override string ToString() 
		public override string ToString()
		{
			return this.Name ;
		}
		#endregion
	}
}
