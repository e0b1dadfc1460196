/*
 * Wraps a DiscountInfo record with pass-through properties and adds derived text and amount
 * calculations. The query methods are instance methods that create new Discount objects from DAL
 * records; each logs any failure and rethrows it as an ApplicationException. DiscountValueTypeID
 * selects the behaviour: 1 is a percentage, 2 a flat amount and 3 a quantity rule. The four
 * calculation methods each clamp their base amount at zero before applying that type. A negative
 * Id marks an open discount: its description is its Name, and its value is taken from the order.
 * SoftDelete sets FlagIsDeleted, which the active and GetAll queries filter out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELVANIA.Data;


namespace BELVANIA.Business
{
    #region Discount

    [Serializable]
    public class Discount
    {
        /// <summary>
        /// These labels are read once through Language.Get, with the English text as fallback, when
        /// the class is first used.
        /// </summary>
        public static readonly string DiscountValueTypeName1 = Language.Get("Discount.Value.Type.Percentage", "Percentage Discount");
        public static readonly string DiscountValueTypeName2 = Language.Get("Discount.Value.Type.FlatAmount", "Flat Amount Discount");
        public static readonly string DiscountValueTypeName3 = Language.Get("Discount.Value.Type.Quantity", "Quantity Discount");

        DiscountInfo discount = null;
        /// <summary>
        /// Holds the last mapped value. An ID outside 1 to 3 returns whatever was set before, which
        /// is PercentageDiscount at first.
        /// </summary>
        DiscountValueType valueType = DiscountValueType.PercentageDiscount;
        /// <summary>
        /// Keeps the last text built, so an ID outside 1 to 3 returns the previous text or empty.
        /// </summary>
        string discountValueDesc = string.Empty;
        bool discountValueDescIsUpdated = false;

        /// <summary>
        /// Unlike the other classes, each Discount creates its own DAL instances.
        /// </summary>
        readonly DiscountDAL discountDAL = new DiscountDAL();
        readonly DiscountTypeDAL discountTypeDAL = new DiscountTypeDAL();
        /// <summary>
        /// Cache for RelatedDiscountType; it stays null until first requested.
        /// </summary>
        DiscountType relatedDiscountType = null;

        public Discount()
        {
            discount = new DiscountInfo();
        }

        public Discount(DiscountInfo discount)
        {
            this.discount = discount;
            LoadStatus();
        }

        DiscountInfo getInfoObject()
        {
            return discount;
        }

        public int Id
        {
            get { return discount.DiscountID; }
            set { discount.DiscountID = value; }
        }

        public string Name
        {
            get { return discount.DiscountName; }
            set { discount.DiscountName = value; }
        }

        public string PrizeRate
        {
            get { return discount.PrizeRate; }
            set { discount.PrizeRate = value; }
        }

        public int DiscountTypeID
        {
            get { return discount.DiscountTypeID; }
            set { discount.DiscountTypeID = value; }
        }

        /// <summary>
        /// Percentage, flat amount or quantity discount
        /// </summary>
        public int DiscountValueTypeID
        {
            get { return discount.DiscountValueTypeID; }
            set { discount.DiscountValueTypeID = value; }
        }


        public decimal DiscountValue
        {
            get { return discount.DiscountValue; }
            set { discount.DiscountValue = value; }
        }

        public int MinimumQuantity
        {
            get { return discount.MinimumQuantity; }
            set { discount.MinimumQuantity = value; }
        }

        public int MaximumQuantity
        {
            get { return discount.MaximumQuantity; }
            set { discount.MaximumQuantity = value; }
        }

        public bool IsDiscountTaxable
        {
            get { return discount.IsDiscountTaxable; }
            set { discount.IsDiscountTaxable = value; }
        }

        public bool FlagIsGiftCard
        {
            get { return discount.FlagIsGiftCard; }
            set { discount.FlagIsGiftCard = value; }
        }

        public DateTime CreateDate
        {
            get { return discount.CreateDate; }
            set { discount.CreateDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return discount.UpdateDate; }
            set { discount.UpdateDate = value; }
        }

        public string Description
        {
            get { return discount.Description; }
            set { discount.Description = value; }
        }

        public bool FlagIsDeleted
        {
            get { return discount.FlagIsDeleted; }
            set { discount.FlagIsDeleted = value; }
        }

        public bool FlagOrderDiscount
        {
            get { return discount.FlagOrderDiscount; }
            set { discount.FlagOrderDiscount = value; }
        }

        public bool FlagOrderItemDiscount
        {
            get { return discount.FlagOrderItemDiscount; }
            set { discount.FlagOrderItemDiscount = value; }
        }

        public void LoadStatus() { }

        #region read only property sections

        public DiscountValueType DiscountValueType
        {
            get
            {
                if (DiscountValueTypeID == 1) valueType = DiscountValueType.PercentageDiscount;
                if (DiscountValueTypeID == 2) valueType = DiscountValueType.FlatAmountDiscount;
                if (DiscountValueTypeID == 3) valueType = DiscountValueType.QuantityDiscount;
                return valueType;
            }
        }

        public string DiscountValueTypeDesc
        {
            get
            {
                // Uses the static labels, so the language is the one in effect when the class was
                // first loaded.
                if (DiscountValueTypeID == 1) return DiscountValueTypeName1;
                if (DiscountValueTypeID == 2) return DiscountValueTypeName2;
                if (DiscountValueTypeID == 3) return DiscountValueTypeName3;

                return string.Empty;
            }
        }

        public string DiscountValueDesc
        {
            get
            {
                // A negative Id marks an open discount, so the description is its Name.
                if(this.Id < 0)
                {
                    return this.Name;
                }
                else
                {

                    // For example, a value of 10 gives "10% ", with a trailing space.
                    if (DiscountValueTypeID == 1) discountValueDesc = DiscountValue.ToString() + "% ";
                    // Formatted as currency in the current culture, for example 5 as "$5.00" under
                    // en-US.
                    if (DiscountValueTypeID == 2) discountValueDesc = DiscountValue.ToString("C");
                    // The decimal is cast to double so that 2.00m prints as "2". With value 2 and
                    // MinimumQuantity 1 and the default texts, this gives "Buy 2 Free 1".
                    if (DiscountValueTypeID == 3) discountValueDesc = Language.Get("Discount.Buy", "Buy") + " " + ((double)DiscountValue).ToString() + " " +
                        Language.Get("Discount.Free", "Free") + " " + MinimumQuantity.ToString();

                    return discountValueDesc;
                }
            }
        }


        #endregion

        public Discount Get(int discountId)
        {
            try
            {
                DiscountInfo info = null;

                info = discountDAL.GeDiscount(discountId);

                // Returns null when the DAL finds nothing; only DAL failures throw.
                if (info != null)
                    return new Discount(info);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new Discount().Get");
                throw new ApplicationException("Application error:Can't obtain the discount info.");
            }
        }

        public List<Discount> GetDiscountsByType(DiscountType discountType)
        {
            try
            {
                List<Discount> ls = new List<Discount>();

                // Deleted discounts are included. A null discountType throws here, and the catch
                // wraps it like any other failure.
                List<DiscountInfo> ilist = discountDAL.GetDiscountsByDiscountType(discountType.Id);
                foreach (DiscountInfo item in ilist)
                {
                    ls.Add(new Discount(item));
                }

                return ls;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new Discount().GetDiscountsByType");
                throw new ApplicationException("Application error:Can't obtain the discount info.");
            }
        }

        public List<Discount> GetActiveDiscountsByType(DiscountType discountType)
        {
            List<Discount> discounts = this.GetDiscountsByType(discountType);
            List<Discount> retvalue = new List<Discount>();
            foreach (var discount in discounts)
            {
                // Only soft-deleted entries are dropped; any failure has already been wrapped by
                // GetDiscountsByType.
                if (discount.FlagIsDeleted == false)
                    retvalue.Add(discount);
            }

            return retvalue;
        }

        public Discount GetActiveDiscountByName(string discountName)
        {
            try
            {
                DiscountInfo info = discountDAL.GetDiscountByName(discountName);

                // A name that matches only a deleted discount yields null, the same as no match.
                if (info != null && info.FlagIsDeleted == false)
                    return new Discount(info);


                return null;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new Discount().GetActiveDiscountByName");
                throw new ApplicationException("Application error:Can't obtain the discount info.");
            }
        }

        public List<Discount> GetDiscountsForOrderByType(DiscountType discountType)
        {
            List<Discount> discounts = this.GetDiscountsByType(discountType);
        
            List<Discount> retvalue = new List<Discount>();
        
            foreach (var discount in discounts)
            {
                // A discount is kept only if it is flagged for orders and not deleted;
                // FlagOrderItemDiscount plays no part.
                if (discount.FlagOrderDiscount && !discount.FlagIsDeleted)
                    retvalue.Add(discount);
            }
        
            return retvalue;
        }
        
        public List<Discount> GetDiscountsForOrderItemByType(DiscountType discountType)
        {
            List<Discount> discounts = this.GetDiscountsByType(discountType);
            List<Discount> retvalue = new List<Discount>();
        
            foreach (Discount discount in discounts)
            {
                if (discount.FlagOrderItemDiscount && !discount.FlagIsDeleted)
                    retvalue.Add(discount);
            }
        
            return retvalue;
        }

        public List<Discount> GetAll()
        {
            try
            {
                List<DiscountInfo> ilist = discountDAL.GetAllDiscounts();
                List<Discount> ls = new List<Discount>();

                foreach (DiscountInfo item in ilist)
                {
                    // Leaves out ID 0, the record GetNoDiscountObject returns, and every
                    // soft-deleted discount.
                    if (item.DiscountID != 0 && !item.FlagIsDeleted)
                        ls.Add(new Discount(item));
                }

                return ls;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new Discount().GetAll");
                throw new ApplicationException("Application error:Can't obtain the discount info.");
            }
        }

        public Discount GetNoDiscountObject()
        {
            // Fetches the record with ID 0 and returns null if there is none.
            return Get(0);
        }

        public Discount Insert()
        {
            try
            {
                // This instance is not updated; values the DAL sets, such as a new Id, appear only
                // on the returned wrapper, or null.
                DiscountInfo info = (new DiscountDAL()).Insert(getInfoObject());

                Discount obj = null;
                if (info != null)
                    obj = new Discount(info);
                return obj;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "MC");
                throw new ApplicationException("Application error:Can't save the discount info.");
            }
        }

        public void Delete()
        {
            try
            {
                // Passes the whole record to the DAL, unlike SoftDelete, which only flags it and
                // saves it through Update.
                discountDAL.Delete(getInfoObject());
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "MC");
                throw new ApplicationException("Application error:Can't delete the discount info.");
            }
        }

        public void Update()
        {
            try
            {
                new DiscountDAL().Update(getInfoObject());
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "MC");
                throw new ApplicationException("Application error:Can't update the discount info.");
            }
        }

        public void SoftDelete()
        {
            // The row stays stored; it carries local time in UpdateDate and is skipped by the
            // active and GetAll queries.
            this.FlagIsDeleted = true;
            this.UpdateDate = DateTime.Now;
            this.Update();
        }

        void getDiscountType()
        {
            // Loaded once, so a later change to DiscountTypeID is not seen; a null result is
            // looked up again on the next read.
            if (relatedDiscountType == null)
                relatedDiscountType = new DiscountType().Get(this.DiscountTypeID);
        }

        /// <summary>
        /// Get the DiscountType object related current instance which is used to identify the DiscountType of the instance 
        /// </summary>
        public DiscountType RelatedDiscountType
        {
            get
            {
                getDiscountType();
                return relatedDiscountType;
            }
        }

        /// <summary>
        /// Calculte the value of disc
        /// </summary>
        /// <returns></returns>
        public decimal CalculateDisc(SalesOrderItem orderItem)
        {
            decimal retvalue = 0;

            // Products that do not allow discounts yield 0, and so do value type IDs outside 1 to
            // 3.
            if (orderItem.RelatedProduct.FlagDiscountAllowed)
            {
                decimal total = orderItem.SalesAmount;
                if (total < 0.0m)
                    total = 0.0m;

                switch (this.DiscountValueTypeID)
                {
                    case 1:
                        // For example, SalesAmount 50 at 10 gives 5.
                        retvalue = total * DiscountValue / 100.0m;
                        break;
                    case 2:
                        // A flat amount is capped at the total; a value of 20 on a total of 15
                        // gives 15.
                        retvalue = Math.Min(DiscountValue, total);
                        break;
                    case 3:
                        // Subtracts UnitPrice times DiscountValue from the total, floored at 0.
                        // SalesAmount 30, UnitPrice 10 and value 2 give 10.
                        retvalue = total - orderItem.UnitPrice * DiscountValue;
                        if (retvalue < 0.0m)
                            retvalue = 0.0m;
                        break;
                }
            }

            return retvalue;
        }

        /// <summary>
        /// Get the value of prom from sales order item
        /// </summary>
        /// <param name="orderItem">sales order item</param>
        /// <returns></returns>
        public decimal CalculateProm(SalesOrderItem orderItem)
        {
            // The base is the amount after the item's own discount, and no product check is made
            // here.
            decimal total = orderItem.SalesAmount - orderItem.DiscountAmount;

            if (total < 0.0m)
                total = 0.0m;

            decimal retvalue = 0.0m;
            switch (this.DiscountValueTypeID)
            {
                case 1:
                    retvalue = total * DiscountValue / 100.0m;
                    break;
                case 2:
                    retvalue = Math.Min(DiscountValue, total);
                    break;
                case 3:
                    // UnitPrice times DiscountValue, capped at the total. UnitPrice 10, value 2
                    // and total 15 give min(20, 15) = 15.
                    retvalue = orderItem.UnitPrice * DiscountValue;
                    retvalue = Math.Min(retvalue, total);

                    break;
            }
            return retvalue;
        }

        /// <summary>
        /// Calculate the discount of Total
        /// </summary>
        /// <param name="Total"></param>
        /// <returns></returns>
        public decimal Calculate(decimal Total)
        {
            if (Total < 0.0m)
                Total = 0.0m;

            decimal retvalue = 0.0m;
            // Only types 1 and 2 are handled, so a quantity discount or any other ID gives 0.
            switch (this.DiscountValueTypeID)
            {
                case 1:
                    retvalue = Total * DiscountValue / 100.0m;
                    break;
                case 2:
                    retvalue = Math.Min(DiscountValue, Total);
                    break;
            }
            return retvalue;
        }

        public decimal Calculate(SalesOrder order)
        {
            decimal retvalue = 0.0m;
            // Returns 0 unless the order has an OrderDiscount and a non-zero DiscountID.
            if (order.OrderDiscount != null && order.DiscountID != 0)
            {
                // Items whose product type code is 3 or 8 are left out of the base.
                List<SalesOrderItem> allowItem = order.Items.FindAll(d => (d.RelatedProduct.ProductTypeCodeID != 3 && d.RelatedProduct.ProductTypeCodeID != 8));
                decimal total = order.getAllOrderItemsAllowDiscountAmount(allowItem, order.DiscountWithWholeOrder);
                if (total < 0.0m)
                    total = 0.0m;

                // An open discount copies the order's value into this instance's DiscountValue, so
                // later reads of this object see that value.
                if (this.Id < 0)
                    this.DiscountValue = order.OpenDiscountValue;

                switch (this.DiscountValueTypeID)
                {
                    case 1:
                        retvalue = total * DiscountValue / 100.0m;
                        break;
                    case 2:
                        retvalue = Math.Min(total, DiscountValue);
                        break;
                    // Quantity discounts give 0 at order level.
                    case 3:
                        break;
                }
            }
            return retvalue;
        }

        #region read only property section

        /// <summary>
        /// get the taxable type
        /// </summary>
        public TaxatonType TaxType
        {
            get
            {
                // Maps IsDiscountTaxable directly onto TaxatonType.
                if (IsDiscountTaxable)
                    return TaxatonType.Taxable;
                else
                    return TaxatonType.TaxFree;
            }
        }

        public bool IsOpenDiscount
        {
            get
            {
                // Matches the negative-Id checks in DiscountValueDesc and Calculate(SalesOrder).
                return Id < 0;
            }
        }

        #endregion

        public override string ToString()
        {
            return this.Name;
        }
    }
    #endregion
}
