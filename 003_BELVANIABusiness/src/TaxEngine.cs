using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Data;
namespace BELVANIA.Business
{
    [Serializable]
    public class TaxEngine
    {
        /// <summary>
        /// The order whose Items are taxed; set only by the constructor, and every Calculate call
        /// reads and writes it.
        /// </summary>
        private SalesOrder salesOrder = null;
        /// <summary>
        /// Collects per-item tax details from every Calculate or Calculate2 call on this instance;
        /// nothing here clears it, so repeated calls append to the same details.
        /// </summary>
        private OrderTaxDetail orderTaxDetail = new OrderTaxDetail();

        public TaxEngine(SalesOrder salesOrder)
        {
            this.salesOrder = salesOrder;
        }

        /// <summary>
        /// Returns the details gathered so far, so it is meaningful only after Calculate or
        /// Calculate2 has run.
        /// </summary>
        public OrderTaxDetail GetOrderTaxDetail()
        {
            return orderTaxDetail;
        }

        /// <summary>
        /// Sums the tax of each item whose product has a positive TaxGroupID and stores the sum in
        /// TotalTaxes, replacing any earlier value; Exemption is passed by ref down to
        /// TaxGroup.Calculate, which may replace the list.
        /// </summary>
        public void Calculate(ref List<TaxItem> Exemption)
        {
            decimal totalTaxes = 0;

            decimal temp;
            foreach (SalesOrderItem orderItem in salesOrder.Items)
            {
                // Captures the item's tax before the group calculation so it can be put back
                // below.
                temp = orderItem.TaxAmount;

                if (orderItem.RelatedProduct != null && orderItem.RelatedProduct.TaxGroupID > 0)
                {

                    List<SalesTaxDetailInfo> orderItemTaxDetails = new List<SalesTaxDetailInfo>();
                    decimal tax = calculate(orderItem, orderItemTaxDetails, ref Exemption);
                    // A zero result adds neither to the total nor to the details.
                    if (tax != 0)
                    {
                        totalTaxes += tax;
                        orderTaxDetail.AddTaxDetails(orderItemTaxDetails);
                    }
                }

                // For items whose SplitBillComment has two or more characters, any change the
                // calculation made to TaxAmount is undone; the comment must not be null, since
                // Length is read unguarded.
                if (orderItem.SplitBillComment.Length > 1)
                {
                    orderItem.TaxAmount = temp;
                }
            }
            salesOrder.TotalTaxes = totalTaxes;
        }

        /// <summary>
        /// Same flow as Calculate, except that each item goes through TaxGroup.Calculate2.
        /// </summary>
        public void Calculate2(ref List<TaxItem> Exemption)
        {
            decimal totalTaxes = 0;

            foreach (SalesOrderItem orderItem in salesOrder.Items)
            {
                decimal temp = orderItem.TaxAmount;

                if (orderItem.RelatedProduct != null && orderItem.RelatedProduct.TaxGroupID > 0)
                {

                    List<SalesTaxDetailInfo> orderItemTaxDetails = new List<SalesTaxDetailInfo>();
                    decimal tax = calculate2(orderItem, orderItemTaxDetails, ref Exemption);
                    if (tax != 0)
                    {
                        totalTaxes += tax;
                        orderTaxDetail.AddTaxDetails(orderItemTaxDetails);
                    }
                }

                if (orderItem.SplitBillComment.Length > 1)
                {
                    orderItem.TaxAmount = temp;
                }
            }
            salesOrder.TotalTaxes = totalTaxes;
        }

        #region Tax Item calculation

        /// <summary>
        /// Resolves the product's tax group through Cache under a key such as "TaxGroup.7" for
        /// TaxGroupID 7; on a miss it loads the group and caches the result even if it is null, and
        /// a cached null yields 0.
        /// </summary>
        private decimal calculate(SalesOrderItem orderItem, List<SalesTaxDetailInfo> orderItemTaxDetails, ref List<TaxItem> Exemption)
        {
            decimal tax = 0;
            Product product = orderItem.RelatedProduct;
            TaxGroup taxGroup = null;

            string key = string.Format("TaxGroup.{0}", product.TaxGroupID);
            object cacheItem = Cache.Get(key);
            if (!Cache.ContainsKey(key))
            {
                taxGroup = TaxGroup.GetTaxGroup(product.TaxGroupID);
                Cache.Set(key, taxGroup);
            }
            else if (cacheItem != null) taxGroup = (TaxGroup)cacheItem;
            if (taxGroup != null)
            {
                // Emptied so the list holds only this item's details.
                orderItemTaxDetails.Clear();
                tax = taxGroup.Calculate(orderItem, orderItemTaxDetails, ref Exemption);
                return tax;
            }
            else return 0;
        }

        /// <summary>
        /// Identical lookup to calculate, but it delegates to TaxGroup.Calculate2.
        /// </summary>
        private decimal calculate2(SalesOrderItem orderItem, List<SalesTaxDetailInfo> orderItemTaxDetails, ref List<TaxItem> Exemption)
        {
            decimal tax = 0;
            Product product = orderItem.RelatedProduct;
            TaxGroup taxGroup = null;

            string key = string.Format("TaxGroup.{0}", product.TaxGroupID);
            object cacheItem = Cache.Get(key);
            if (!Cache.ContainsKey(key))
            {
                taxGroup = TaxGroup.GetTaxGroup(product.TaxGroupID);
                Cache.Set(key, taxGroup);
            }
            else if (cacheItem != null) taxGroup = (TaxGroup)cacheItem;
            if (taxGroup != null)
            {
                orderItemTaxDetails.Clear();
                tax = taxGroup.Calculate2(orderItem, orderItemTaxDetails, ref Exemption);
                return tax;
            }
            else return 0;
        }

        #endregion
    }
}
