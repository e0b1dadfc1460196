/*
 * Wraps a TaxGroupDetailInfo row that ties a tax to a tax group and gives it a compound sequence
 * number. Static lookups load all rows for a group or for a tax item through a shared DAL. Save
 * and Delete write through the same DAL and then clear the cache entry keyed by the group's ID.
 * The related tax item and tax group are loaded on first access and kept on the instance.
 * CompareSequenceNumber orders details for sorting, with the highest sequence number first.
 */
using System;
using System.Collections.Generic;

namespace BELVANIA.Business
{
    [Serializable]   
    public class TaxGroupDetail
    {
        private static readonly Data.TaxGroupDetailDAL dal =new BELVANIA.Data.TaxGroupDetailDAL();

        private BELVANIA.Data.TaxGroupDetailInfo taxTaxGroupDetail = null;
        /// <summary>
        /// Filled on the first read of RelatedTaxItem and then reused. It is not reset when TaxID
        /// changes.
        /// </summary>
        private TaxItem relatedTaxItem = null;
        /// <summary>
        /// Filled on the first read of RelatedTaxGroup from the TaxGroupID at that moment, and not
        /// refreshed when TaxGroupID changes later.
        /// </summary>
        private TaxGroup relatedTaxGroup = null;
        #region ObjectConstructors

        public TaxGroupDetail()
        {
            taxTaxGroupDetail = new Data.TaxGroupDetailInfo();
        }

        public TaxGroupDetail(BELVANIA.Data.TaxGroupDetailInfo taxTaxGroupDetail)
        {
            this.taxTaxGroupDetail = taxTaxGroupDetail;
            LoadStatus();
        }
        #endregion

        #region  Create GetInfoObject

        private Data.TaxGroupDetailInfo getInfoObject()
        {
            return this.taxTaxGroupDetail;
        }

        #endregion

        #region  Create Getter or Setter

        public int Id
        {
            get { return this.taxTaxGroupDetail.Id; }
            set { this.taxTaxGroupDetail.Id = value; }
        }

        public int TaxGroupID
        {
            get { return this.taxTaxGroupDetail.TaxGroupID; }
            set { this.taxTaxGroupDetail.TaxGroupID = value; }
        }

        public int TaxID
        {
            get { return this.taxTaxGroupDetail.TaxID; }
            set { this.taxTaxGroupDetail.TaxID = value; }
        }

        public int CompoundSequenceNumber
        {
            get { return this.taxTaxGroupDetail.CompoundSequenceNumber; }
            set { this.taxTaxGroupDetail.CompoundSequenceNumber = value; }
        }

        #endregion

        #region Public Methods

        public void LoadStatus()
        {

        }
        #endregion Public Methods


        public static List<TaxGroupDetail> GetTaxGroupDetails(TaxGroup tg)
        {
            try
            {

                // tg must not be null. Its Id is read inside the try, so a null group surfaces as
                // the generic ApplicationException.
                List<Data.TaxGroupDetailInfo> infos = dal.GetTaxTaxGroupDetailsByTaxGroupID(tg.Id);

                List<TaxGroupDetail> ds = new List<TaxGroupDetail>();
                foreach (Data.TaxGroupDetailInfo info in infos)
                {
                    ds.Add(new TaxGroupDetail(info));
                }

                return ds;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "TaxGroupDetail> GetTaxGroupDetails");
                throw new System.ApplicationException("Application error:Can't obtain the tax items info.");
            }
        }

        public static List<TaxGroupDetail> GetTaxGroupDetails(TaxItem taxItem)
        {
            try
            {

                // Same pattern as the group overload, but keyed on the tax item's Id.
                List<Data.TaxGroupDetailInfo> infos = dal.GetTaxTaxGroupDetailsByTaxTaxID(taxItem.Id);

                List<TaxGroupDetail> ds = new List<TaxGroupDetail>();
                foreach (Data.TaxGroupDetailInfo info in infos)
                {
                    ds.Add(new TaxGroupDetail(info));
                }

                return ds;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "TaxGroupDetail> GetTaxGroupDetails");
                throw new System.ApplicationException("Application error:Can't obtain the tax items info.");
            }
        }
        public void Save()
        {

            try
            {
                // One DAL call, InsertUpdate, serves both new and existing rows. The cache entry
                // is cleared only after that call returns, so when the DAL throws, the entry is
                // left as it was. Example: TaxGroupID 12 clears the key TaxGroupDetail.12.
                dal.InsertUpdate(this.getInfoObject());
                Cache.Clear(string.Format("TaxGroupDetail.{0}", this.TaxGroupID));

            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't save the tax group item.");
            }

        }
        public void Delete()
        {
            try
            {
                dal.Delete(this.getInfoObject());
                // The cache key uses the TaxGroupID held in memory, so it must still match the
                // row's group when Delete runs.
                Cache.Clear(string.Format("TaxGroupDetail.{0}", this.TaxGroupID));

            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't delete the tax group item.");
            }
        }

        public TaxItem RelatedTaxItem
        {
            get
            {
                if (relatedTaxItem == null)
                    relatedTaxItem = TaxItem.GetTaxItem(this.getInfoObject());
                return relatedTaxItem;
            }
        }

        public TaxGroup RelatedTaxGroup
        {
            get
            {
                if (relatedTaxGroup == null)
                    relatedTaxGroup = TaxGroup.GetTaxGroup(this.TaxGroupID);
                return relatedTaxGroup;
            }
        }

        /// <summary>
        /// Matches the Comparison&lt;TaxGroupDetail&gt; signature, so it can be passed to
        /// List.Sort. Nulls sort first, and higher CompoundSequenceNumber values come before lower
        /// ones. Example: sequence numbers 1, 3 and 2 sort to 3, 2, 1.
        /// </summary>
        public static int CompareSequenceNumber(TaxGroupDetail tgdA, TaxGroupDetail tgdB)
        {
            if (tgdA == null)
            {
                if (tgdB == null)
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (tgdB == null)
                    return 1;
                else
                {
                    int firstNum = tgdA.CompoundSequenceNumber;
                    int secondNum = tgdB.CompoundSequenceNumber;
                    if (firstNum == secondNum)
                        return 0;
                    else
                    {
                        // Reversed from ascending order: the larger number returns -1 so that it
                        // sorts earlier.
                        if (firstNum > secondNum)
                            return -1;
                        else
                            return 1;
                    }
                }
            }
        }
    }
}
