/*
 * Wraps a TaxGroupInfo record, holds the group's TaxItem list, and computes tax by applying items
 * in sequence order. Each later sequence taxes the base plus all tax found so far. Building from a
 * record calls LoadStatus, which loads the items through TaxItem.GetTaxItemByTaxGroup. Nothing in
 * this class sets MaxSequenceNumber, yet it bounds every calculation loop, so the caller must
 * assign it before calling Calculate; left at 0, no tax is computed. Equality and hash code go by
 * Id alone.
 */
using System;
using System.Collections.Generic;

using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class TaxGroup
    {
        private static readonly TaxGroupDAL taxGroupDAL = new TaxGroupDAL();
        private static readonly TaxGroupDetailDAL taxTaxGroupDetailDAL = new TaxGroupDetailDAL();

        /// <summary>
        /// Filled on construction from a record and reloaded by TaxItems whenever it is empty.
        /// </summary>
        private List<TaxItem> taxItems = new List<TaxItem>();
        private int maxSequenceNumber = 0;
        public List<TaxGroupDetail> tgdList = new List<TaxGroupDetail>();
        public const int FreeTax = 0;
        private TaxGroupInfo taxGroup = null;

        public TaxGroup()
        {
            taxGroup = new TaxGroupInfo();
        }

        public TaxGroup(TaxGroupInfo taxGroup)
        {
            this.taxGroup = taxGroup;
            // Loads the items at once, so GetAll triggers one item lookup per group it returns.
            LoadStatus();
        }

        private TaxGroupInfo getInfoObject()
        {
            return taxGroup;
        }
        //Property List
        //Id,Property Type:int
        public int Id
        {
            set { taxGroup.Id = value; }
            get { return taxGroup.Id; }
        }

        //Name,Property Type:string
        public string Name
        {
            set { taxGroup.Name = value; }
            get { return taxGroup.Name; }
        }

        //Desc,Property Type:string
        public string Description
        {
            set { taxGroup.Description = value; }
            get { return taxGroup.Description; }
        }

        public void LoadStatus()
        {
            getTaxItems();
        }

        /// <summary>
        /// An empty list triggers a reload on every access, so a group that has no items queries
        /// again each time.
        /// </summary>
        public List<TaxItem> TaxItems
        {
            get
            {
                if (taxItems.Count == 0)
                {
                    getTaxItems();
                }
                return taxItems;
            }
        }

        public int MaxSequenceNumber
        {
            get { return maxSequenceNumber; }
            set { maxSequenceNumber = value; }
        }


        /// <summary>
        /// Replaces the list reference. getSameSeqTaxItems reads the field directly, so
        /// calculations use whatever was last loaded and never trigger the lazy reload.
        /// </summary>
        private void getTaxItems()
        {
            //Load Static Data
            taxItems = TaxItem.GetTaxItemByTaxGroup(this);
        }
        #region Query
        public static List<TaxGroupDetailInfo> GetTaxTaxGroupDetailInfoByTaxGroupID(int taxGroupId)
        {
            try
            {
                // Returns the DAL's info records unwrapped; this does not touch any TaxGroup
                // instance.
                return taxTaxGroupDetailDAL.GetTaxTaxGroupDetailsByTaxGroupID(taxGroupId);
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility
                    .WriteErrorLog(strex, "TaxGroupDetailInfo> GetTaxTaxGroupDetailInfoByTaxGroupID");
                throw new ApplicationException("Application error:Can't obtain the tax items info.");
            }

        }
        public static TaxGroup GetTaxGroup(int taxGroupId)
        {
            try
            {
                // A missing id gives null rather than an exception.
                TaxGroupInfo taxGroupInfo = taxGroupDAL.GetTaxGroup(taxGroupId);
                if (taxGroupInfo != null)
                    return new TaxGroup(taxGroupInfo);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility
                    .WriteErrorLog(strex, "TaxGroup GetTaxGroup");
                throw new ApplicationException("Application error:Can't obtain the tax group info.");
            }
        }

        public static TaxGroup GetTaxGroup(string taxGroupName)
        {
            try
            {
                // Same as the id lookup, but matched by name through the DAL.
                TaxGroupInfo taxGroupInfo = taxGroupDAL.GetTaxGroupByName(taxGroupName);
                if (taxGroupInfo != null)
                    return new TaxGroup(taxGroupInfo);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "TaxGroup GetTaxGroup");
                throw new ApplicationException("Application error:Can't obtain the tax group info.");
            }
        }

        public static List<TaxGroup> GetAll()
        {

            try
            {
                List<TaxGroupInfo> tgiList = taxGroupDAL.GetAllTaxGroup();
                List<TaxGroup> returnList = new List<TaxGroup>();

                foreach (TaxGroupInfo tgi in tgiList)
                {
                    returnList.Add(new TaxGroup(tgi));
                }
                return returnList;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "TaxGroup> GetAll");
                throw new ApplicationException("Application error:Can't obtain the tax group info.");
            }
        }
        #endregion

        #region Transaction
        public void Save()
        {
            try
            {
                // Saves through the shared DAL instance; Insert and Update call static TaxGroupDAL
                // members instead.
                taxGroupDAL.InsertUpdate(getInfoObject());
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "MC");
                throw new ApplicationException("Application error:Can't save the tax group info.");
            }
        }

        /// <summary>
        /// Returns a new TaxGroup built from the record the DAL hands back, or null when it hands
        /// back none; this object is left unchanged.
        /// </summary>
        public TaxGroup Insert()
        {
            try
            {
                TaxGroupInfo tgi = TaxGroupDAL.Insert(getInfoObject());
                TaxGroup rTaxGroup = null;
                if (tgi != null)
                    return new TaxGroup(tgi);
                else
                    return rTaxGroup;
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "MC");
                throw new ApplicationException("Application error:Can't insert the tax group info.");
            }

        }

        public void Update()
        {
            try
            {
                TaxGroupDAL.Update(getInfoObject());
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "MC");
                throw new ApplicationException("Application error:Can't update the tax group info.");
            }
        }

        public void Delete()
        {
            try
            {
                taxGroupDAL.Delete(getInfoObject());
            }
            catch (Exception ex)
            {
                string strex = ex.Message;
                Utility.WriteErrorLog(strex, "MC");
                throw new ApplicationException("Application error:Can't delete the tax group info.");
            }
        }
        #endregion

        #region Tax Calculation

        //计算的不是含比率，而是含税金额
        public decimal Calculate(SalesOrderItem orderItem, List<SalesTaxDetailInfo> taxDetails, ref List<TaxItem> Exemption)
        {
            // Each sequence uses the item's taxable base plus all tax so far. If sequence 1 items
            // return 10 on a base of 100, sequence 2 items are computed on 110. All items within
            // one sequence share the same base.
            decimal taxAmount = 0.0M;

            decimal taxBase = getTaxBase(orderItem);
            // A zero base skips every item, adds no details and sets TaxAmount to 0. A negative
            // base, such as tax-free discounts larger than sales, still runs through the items.
            if (taxBase != 0M)
            {
                //按序列号从小到大，也即先从内往外计算

                SalesTaxDetailInfo std = null;

                List<TaxItem> titemlist = new List<TaxItem>();
                // Sequences are counted from 1, so items numbered 0 or above MaxSequenceNumber are
                // never applied.
                for (int i = 1; i <= maxSequenceNumber; i++)
                {
                    titemlist = this.getSameSeqTaxItems(i);

                    foreach (TaxItem titem in titemlist)
                    {
                        std = new SalesTaxDetailInfo();
                        // Each item adds its own detail row, which TaxItem.Calculate fills through
                        // the ref parameter.
                        std.SalesOrderID = orderItem.SalesOrderID;

                        taxAmount += titem.Calculate(taxBase, ref std);
                        taxDetails.Add(std);

                        if (titem.FlagPOSRebate)
                        { //如果是返回的话 ，
                            // Rebate items are gathered into Exemption at most once each, even
                            // across several calls sharing the same list.
                            if (!Exemption.Contains(titem))
                            {
                                Exemption.Add(titem);
                            }

                        }

                    }
                    // The base is recomputed from scratch each pass, walking the combo and
                    // modifier items again.
                    taxBase = getTaxBase(orderItem) + taxAmount;
                }
            }
            // Writes the total onto the order item as well as returning it.
            orderItem.TaxAmount = taxAmount;
            return taxAmount;
        }

        /// <summary>
        /// Runs exactly the same steps as Calculate, including the details, the rebate collection
        /// and the TaxAmount write.
        /// </summary>
        public decimal Calculate2(SalesOrderItem orderItem, List<SalesTaxDetailInfo> taxDetails, ref List<TaxItem> Exemption)
        {
            decimal taxAmount = 0.0M;

            decimal taxBase = getTaxBase(orderItem);
            if (taxBase != 0M)
            {
                //按序列号从小到大，也即先从内往外计算

                SalesTaxDetailInfo std = null;

                List<TaxItem> titemlist = new List<TaxItem>();
                for (int i = 1; i <= maxSequenceNumber; i++)
                {
                    titemlist = this.getSameSeqTaxItems(i);

                    foreach (TaxItem titem in titemlist)
                    {
                        std = new SalesTaxDetailInfo();
                        std.SalesOrderID = orderItem.SalesOrderID;

                        taxAmount += titem.Calculate(taxBase, ref std);
                        taxDetails.Add(std);

                        if (titem.FlagPOSRebate)
                        { //如果是返回的话 ，
                            if (!Exemption.Contains(titem))
                            {
                                Exemption.Add(titem);
                            }

                        }

                    }
                    taxBase = getTaxBase(orderItem) + taxAmount;
                }
            }
            orderItem.TaxAmount = taxAmount;
            return taxAmount;
        }


        /// <summary>
        /// Price-only variant: it applies the same sequence stacking but records no details,
        /// collects no rebates and has no zero-base check.
        /// </summary>
        public decimal Calculate(decimal productPrice)
        {
            decimal taxAmount = 0.0M;

            decimal taxBase = productPrice;

            //按序列号从小到大，也即先从内往外计算

            List<TaxItem> titemlist = new List<TaxItem>();
            for (int i = 1; i <= maxSequenceNumber; i++)
            {
                titemlist = this.getSameSeqTaxItems(i);

                foreach (TaxItem titem in titemlist)
                {
                    taxAmount += titem.Calculate(taxBase);
                }

                taxBase = productPrice + taxAmount;
            }
            return taxAmount;
        }

        /// <summary>
        /// Linear scan per sequence; items keep their order from taxItems within a sequence.
        /// </summary>
        private List<TaxItem> getSameSeqTaxItems(int sequenceNumber)
        {
            List<TaxItem> taxItemList = new List<TaxItem>();
            foreach (TaxItem ti in taxItems)
            {
                if (ti.CurrentSequenceNumber == sequenceNumber)
                    taxItemList.Add(ti);
            }

            return taxItemList;
        }

        /// <summary>
        /// A tax-free item contributes 0 itself, but its combo selections and modifiers are still
        /// added, each by its own tax type. Otherwise sales are reduced by the promotion and
        /// discount only when those are tax free: sales 50, a tax-free promotion of 5 and a taxable
        /// discount of 3 give 45.
        /// </summary>
        private decimal getTaxBase(SalesOrderItem orderItem)
        {
            decimal taxBase = 0.0M;

            if (orderItem.TaxType == TaxatonType.TaxFree)
            {
                taxBase = 0.0M;
            }
            else
            {
                taxBase = orderItem.SalesAmount;

                if (orderItem.PromotionTaxType == TaxatonType.TaxFree)
                {
                    taxBase -= orderItem.PromotionAmount;
                }
                if (orderItem.DiscountTaxType == TaxatonType.TaxFree)
                {
                    taxBase -= orderItem.DiscountAmount;
                }
            }

            foreach (SalesOrderItem soi in orderItem.ComboSelectionItems)
            {
                taxBase += this.getTaxBase(soi);
            }

            foreach (SalesOrderItem soi in orderItem.ModifierItems)
            {
                taxBase += this.getTaxBase(soi);
            }

            return taxBase;
        }
        #endregion

        #region Override Methods

        public override string ToString()
        {
            // Returns Name, which may be null on a blank group.
            return Name;
        }
        /// <summary>
        /// Sorts in descending sequence order: a higher CurrentSequenceNumber compares as smaller,
        /// so List.Sort puts it first. Nulls sort ahead of everything.
        /// </summary>
        public static int CompareTaxItemSequenceNumber(TaxItem tiA, TaxItem tiB)
        {

            if (tiA == null)
            {
                if (tiB == null)
                    return 0;
                return -1;
            }
            else
            {
                if (tiB == null)
                    return 1;
                else
                {
                    int ia = tiA.CurrentSequenceNumber;
                    int ib = tiB.CurrentSequenceNumber;
                    if (ia == ib)
                        return 0;
                    else
                    {
                        if (ia > ib)
                            return -1;
                        return 1;
                    }
                }

            }
        }
        /// <summary>
        /// object.Equals with null is used instead of == so the null checks do not call back into
        /// this operator. Two nulls are equal, one null is not, and otherwise only Id is compared.
        /// </summary>
        public static bool operator ==(TaxGroup p1, TaxGroup p2)
        {
            bool isp1Null = object.Equals(p1, null);
            bool isp2Null = object.Equals(p2, null);
            if (isp1Null && isp2Null)
                return true;
            else if (isp1Null || isp2Null)
                return false;
            if (p1.Id == p2.Id)
                return true;
            else
                return false;
        }

        public static bool operator !=(TaxGroup p1, TaxGroup p2)
        {
            return !(p1 == p2);
        }

        public override int GetHashCode()
        {
            // Matches the Id-only equality, so groups that compare equal also hash alike.
            return this.Id;
        }
        #endregion
    }
}
