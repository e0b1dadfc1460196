/*
 * Collects an order's sales-tax detail records, and merges added entries that share a TaxID into
 * one entry with a summed amount. Records are saved one at a time through a shared data-access
 * object, and each is stamped with the current time just before its insert; the Save overloads
 * differ in how failures are handled. The static Get methods build a new instance whose Details
 * list is replaced by what the data layer returns for an order, either from the default store,
 * from the order's remote server, or through a given connection string.
 */
using BELVANIA.Data;
using System;
using System.Collections.Generic;
using System.Text;
namespace BELVANIA.Business
{
    /// <summary>
    /// Summary description for OrderTaxDetail.
    /// </summary>
    /// 
    [Serializable()]
    public class OrderTaxDetail//子集合类或直接使用 List<SalesTaxDetailInfo>
    {
        /// <summary>
        /// This list is public, and the Get methods replace it wholesale, so code that holds the
        /// old list reference does not see the loaded data.
        /// </summary>
        public List<SalesTaxDetailInfo> Details = new List<SalesTaxDetailInfo>();
        private static readonly SalesTaxDetailDAL dal = new SalesTaxDetailDAL();

        public void AddTaxDetails(List<SalesTaxDetailInfo> orderItemTaxDetails)
        {
            SalesTaxDetailInfo existedTaxDetail = null;
            foreach (SalesTaxDetailInfo orderItemTaxDetail in orderItemTaxDetails)
            {
                existedTaxDetail = getSameTypeTaxDetail(orderItemTaxDetail);
                if (existedTaxDetail == null)
                {
                    // The incoming object itself is stored, not a copy, so later merges also
                    // change its TaxAmount where the caller still holds it. Example: adding TaxID
                    // 1 at 0.50 and then TaxID 1 at 0.30 leaves one entry of 0.80.
                    this.Details.Add(orderItemTaxDetail);
                }
                else
                {
                    existedTaxDetail.TaxAmount += orderItemTaxDetail.TaxAmount;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first stored entry with the same TaxID, or null when
        /// there is none.
        /// </summary>
        private SalesTaxDetailInfo getSameTypeTaxDetail(SalesTaxDetailInfo orderItemTaxDetail)
        {
            foreach (SalesTaxDetailInfo item in this.Details)
            {
                if (item.TaxID == orderItemTaxDetail.TaxID)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// A failing insert stops the loop, so the entries before it stay stored and the rest are
        /// skipped; the error is logged and becomes a generic ApplicationException.
        /// </summary>
        public void Save(string TerminalNumber)
        {
         try {
            if (Details.Count != 0) {
               foreach (SalesTaxDetailInfo item in Details) {
                  item.TransactionDate = DateTime.Now;
                  dal.Insert(item, TerminalNumber);
               }
            }
         } catch (Exception exc) {
            string msg = exc.Message;
            Utility.WriteErrorLog(msg, "SalesTaxDetailDAL.Save");
            throw new ApplicationException("Application error:Can't save the order tax statistic info.");
         }
      }

        /// <summary>
        /// An insert that returns false does not stop the loop; it is recorded as a line in the
        /// error file and the next detail is tried. Exceptions from the data layer are not caught
        /// here.
        /// </summary>
        public void Save(string TerminalNumber, SalesOrder order)
        {
            if (Details.Count != 0)
            {
               foreach (SalesTaxDetailInfo item in Details)
               {
                  item.TransactionDate = DateTime.Now;
                  if (!dal.Insert(item, TerminalNumber))
                  {
                     ErrorData data = new ErrorData();
                     StringBuilder strb = new StringBuilder();
                     // Record layout is SaveTaxDetail, order Id, TerminalNumber, DataTerminal,
                     // TargetTerminal and the detail Id, each followed by the separator.
                     strb.AppendFormat("SaveTaxDetail{0}", data.Separator);
                     strb.AppendFormat("{0}{1}", order.Id, data.Separator);
                     strb.AppendFormat("{0}{1}", order.TerminalNumber, data.Separator);
                     strb.AppendFormat("{0}{1}", order.DataTerminal, data.Separator);
                     strb.AppendFormat("{0}{1}", order.TargetTerminal, data.Separator);
                     strb.AppendFormat("{0}{1}", item.Id, data.Separator);

                     data.WriteFile(strb.ToString());
                  }
               }
            }
        }

      /// <summary>
      /// Each detail is inserted as a refund record attributed to UserID and gets a fresh
      /// TransactionDate.
      /// </summary>
      public void SaveRefund(string TerminalNumber, SalesOrder order, int UserID)
      {
         if (Details.Count != 0)
         {
            foreach (SalesTaxDetailInfo item in Details)
            {
               item.TransactionDate = DateTime.Now;
               dal.InsertRefund(item, TerminalNumber, UserID);
            }
         }
      }

      public static void DeleteTaxDetails(TaxItem taxItem)
      {
         try {
            // Removes the tax details linked to the tax item through a single data-layer call
            // keyed on taxItem.Id.
            dal.DeleteByTaxItem(taxItem.Id);
         } catch (Exception exc) {
            string msg = exc.Message;
            Utility.WriteErrorLog(msg, "DeleteTaxDetails");
            throw new ApplicationException("Application error:Can't delete the order tax statistic info.");
         }
      }

      /// <summary>
      /// 获得与订单相关的税信息
      /// </summary>
      /// <param name="salesOrder"></param>
      /// <returns></returns>
      public static OrderTaxDetail Get(SalesOrder salesOrder)
        {
            OrderTaxDetail od = new OrderTaxDetail();
            // Remote orders are read from the order's Server, and local ones through the data
            // layer's default overload.
            if (salesOrder.IsRemote)
            {
                od.Details = dal.GetBySalesOrder(salesOrder.Id, salesOrder.Server);
            }
            else
            {
                od.Details = dal.GetBySalesOrder(salesOrder.Id);
            }

            return od;
        }

        public static OrderTaxDetail Get(SalesOrder salesOrder, string Connstr)
        {
            OrderTaxDetail od = new OrderTaxDetail();
            try
            {
                // Connstr selects the store to read from; failures are logged and rethrown with
                // the original message appended.
                od.Details = dal.GetBySalesOrder(salesOrder.Id, Connstr);
            }
            catch (Exception exc)
            {
                Utility.WriteErrorLog(exc.Message, "OrderTaxDetail.Get");
                throw new ApplicationException("OrderTaxDetail.Get:" + exc.Message);
            }
            return od;
        }

        public static OrderTaxDetail GetByBack(SalesOrder salesOrder, string Connstr)
        {
            OrderTaxDetail od = new OrderTaxDetail();
            try
            {
                // Same shape as Get(SalesOrder, string), but it reads through the data layer's
                // GetBySalesOrderByBack query.
                od.Details = dal.GetBySalesOrderByBack(salesOrder.Id, Connstr);
            }
            catch (Exception exc)
            {
                Utility.WriteErrorLog(exc.Message, "OrderTaxDetail.Get");
                throw new ApplicationException("OrderTaxDetail.Get:" + exc.Message);
            }
            return od;
        }
    }
}
