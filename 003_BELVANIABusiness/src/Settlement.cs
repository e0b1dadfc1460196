/*
 * Wraps one SettlementInfo record and exposes its columns as properties, while Points and
 * PointProductID live only in this object. Reads, writes and deletes go through a per-instance
 * SettlementDAL. Retrieval methods wrap each SettlementInfo in a new Settlement, and most methods
 * log a failure with Utility.WriteErrorLog before throwing an ApplicationException. TypeName
 * resolves a display name from SettlementTypeID and stores it in typeName, and on one path it also
 * sets the flag that FlagPrintOnPaymentSummary reports, so that property evaluates TypeName before
 * answering. Save tries an update and inserts only when no row was updated.
 */
namespace BELVANIA.Business
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using BELVANIA.Data;
    using System.Windows.Forms;
    using System.Data.Common;
    #endregion

    [Serializable()]
    public class Settlement
    {
        #region Field

        /// <summary>
        /// This is the record that every base property reads and writes. Both constructors set it,
        /// and getInfoObject hands it to the DAL.
        /// </summary>
        private SettlementInfo settlement = null;
        private int _GiftCardID = 0;
        /// <summary>
        /// Points and PointProductID are held only in these fields, outside SettlementInfo, so Save
        /// and the Delete overloads never pass them to the DAL.
        /// </summary>
        private int _Points = 0;
        private int _PointProductID = 0;
        /// <summary>
        /// Each Settlement builds its own DAL instance, including every wrapper created by the list
        /// methods.
        /// </summary>
        private readonly SettlementDAL dal = new SettlementDAL();

        #endregion

        #region Construction

        public Settlement()
        {
            settlement = new SettlementInfo();
        }

        public Settlement(SettlementInfo settlement)
        {
            // Keeps the reference rather than copying it, so property setters change the caller's
            // SettlementInfo. A null argument is accepted here, but every base property then
            // throws NullReferenceException.
            this.settlement = settlement;

            //load business object's status.
            LoadStatus();
        }

        #endregion

        #region General Methods

        //To get the settlement object.
        private SettlementInfo getInfoObject()
        {
            return settlement;
        }

        #endregion

        #region Base Properties

        public Guid Id
        {
            get { return settlement.SettlementID; }
            set { settlement.SettlementID = value; }
        }

        public Guid CustomerId
        {
            get { return settlement.CustomerID; }
            set { settlement.CustomerID = value; }
        }

        public int SettlementTypeID
        {
            get { return settlement.SettlementTypeID; }
            set { settlement.SettlementTypeID = value; }
        }

        public int GiftCardID
        {
            get { return settlement.GiftCardID; }
            set { settlement.GiftCardID = value; }
        }

        public decimal ReceivedAmount
        {
            get { return settlement.ReceivedAmount; }
            set { settlement.ReceivedAmount = value; }
        }

        public string SalesOrderID
        {
            get { return settlement.SalesOrderID; }
            set { settlement.SalesOrderID = value; }
        }

        public string PayBarCode
        {
            get { return settlement.PayBarCode; }
            set { settlement.PayBarCode = value; }
        }

        public string PayID
        {
            get { return settlement.PayID; }
            set { settlement.PayID = value; }
        }

        public int UserID
        {
            get { return settlement.UserID; }
            set { settlement.UserID = value; }
        }

        public int CurrencyID
        {
            get { return settlement.CurrencyID; }
            set { settlement.CurrencyID = value; }
        }

        public decimal ExchangeRate
        {
            get { return settlement.ExchangeRate; }
            set { settlement.ExchangeRate = value; }
        }

        public decimal ChangeAmount
        {
            get { return settlement.ChangeAmount; }
            set { settlement.ChangeAmount = value; }
        }

        public DateTime SettlementDateTime
        {
            get { return settlement.SettlementDateTime; }
            set { settlement.SettlementDateTime = value; }
        }

        public String TerminalNumber
        {
            get { return settlement.TerminalNumber; }
            set { settlement.TerminalNumber = value; }
        }

        public bool FlagBePartial
        {
            get { return settlement.FlagBePartial; }
            set { settlement.FlagBePartial = value; }
        }

        public bool FlagBeDeposit
        {
            get { return settlement.FlagBeDeposit; }
            set { settlement.FlagBeDeposit = value; }
        }

        public bool FlagRefund
        {
            get { return settlement.FlagRefund; }
            set { settlement.FlagRefund = value; }
        }

        public int ENTUserID
        {
            get { return settlement.ENTUserID; }
            set { settlement.ENTUserID = value; }
        }

        #endregion

        #region Business Properties

        public int Points
        {
            get { return _Points; }
            set { _Points = value; }
        }

        public int PointProductID
        {
            get { return _PointProductID; }
            set { _PointProductID = value; }
        }

        /// <summary>
        /// Does nothing; the SettlementInfo constructor calls it.
        /// </summary>
        public void LoadStatus()
        {
        }
        #endregion

        #region Business Methods

        public bool Save(string TerminalNumber)
        {
            // Update returns a count, and any value above zero counts as saved. With zero, the
            // same info is inserted and the insert result is returned.
            if (dal.Update(getInfoObject(), TerminalNumber) > 0)
            {
                return true;
            }
            else
                return dal.Insert(getInfoObject(), TerminalNumber);
        }

        /// <summary>
        /// Remove the Customer point
        /// </summary>
        /// <param name="salesOrderID"></param>
        public void RemoveCustomerPointByOrderId( string salesOrderID,string server)
        {
            try
            {
                // On failure the original message is logged and also becomes the message of the
                // new ApplicationException, so callers see the underlying text. The original
                // exception is not attached as an inner exception.
                dal.RemoveCustomerPointByOrderId(salesOrderID,server);
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException(message);
            }
        }
        public void Delete(SalesOrder salesOrder,string server)
        {
            try
            {
                // Deletes the settlements of the order by its Id and passes server through to the
                // DAL. A null salesOrder throws inside the try, so it is logged and rethrown like
                // any other failure.
                dal.DeleteBySalesOrder(salesOrder.Id, server);
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException(message);
            }
        }
        /// <summary>
        /// delete settlement by salesorderid
        /// </summary>
        /// <param name="salesOrder">sales order object</param>
        public void Delete(SalesOrder salesOrder)
        {
            try
            {
                // Same as the overload above, but without a server argument.
                dal.DeleteBySalesOrder(salesOrder.Id);
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException(message);
            }
        }

        /// <summary>
        /// Delete the settlement.
        /// </summary>
        public void Delete()
        {
            try
            {
                dal.Delete(getInfoObject());
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                // The message here is fixed, so the underlying text reaches only the error log.
                throw new System.ApplicationException("Application error:Can't delete the settlement informatoin.");
            }
        }

        /// <summary>
        /// Delete the settlement.
        /// </summary>
        public void Delete(string Server)
        {
            try
            {
                dal.Delete(getInfoObject(), Server);
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException("Application error:Can't delete the settlement informatoin.");
            }
        }

        /// <summary>
        /// Get sales order's settlement list.
        /// </summary>
        /// <param name="salesOrder">saleorder object</param>
        /// <returns>settlement object list</returns>
        public List<Settlement> Get(SalesOrder salesOrder)
        {
            try
            {
                // salesOrder.Id is read inside the try, so a null order is also reported as the
                // generic retrieval error after being logged.
                List<SettlementInfo> settlementInfoList = dal.GetBySalesOrder(salesOrder.Id);
                List<Settlement> settlementList = new List<Settlement>();
                foreach(SettlementInfo settlementInfo in settlementInfoList)
                {
                    settlementList.Add(new Settlement(settlementInfo));
                }
                return settlementList;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message,"Settlement.Get");
                throw new  System.ApplicationException("Application error:Can't retrieve the settlement info.");
            }
        }

        /// <summary>
        /// for preview check
        /// </summary>
        /// <param name="salesOrder"></param>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public List<Settlement> GetPreviwCheck(SalesOrder salesOrder,string TerminalNumber)
        {
            try
            {
                // Follows the same wrapping pattern as Get, with the terminal number passed to the
                // preview-check query.
                List<SettlementInfo> settlementInfoList = dal.GetPreviwCheckBySalesOrder(salesOrder.Id, TerminalNumber);
                List<Settlement> settlementList = new List<Settlement>();
                foreach (SettlementInfo settlementInfo in settlementInfoList)
                {
                    settlementList.Add(new Settlement(settlementInfo));
                }
                return settlementList;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "Settlement.GetPreviwCheck");
                throw new System.ApplicationException("Application error:Can't retrieve the settlement info.");
            }

        }


        public List<Settlement> GetPreviwCheckForMobile(SalesOrder salesOrder, string TerminalNumber)
        {
            try
            {
                // Makes the same DAL call with the same arguments as GetPreviwCheck and uses the
                // same log tag, so both methods give identical results and error output.
                List<SettlementInfo> settlementInfoList = dal.GetPreviwCheckBySalesOrder(salesOrder.Id, TerminalNumber);
                List<Settlement> settlementList = new List<Settlement>();
                foreach (SettlementInfo settlementInfo in settlementInfoList)
                {
                    settlementList.Add(new Settlement(settlementInfo));
                }
                return settlementList;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "Settlement.GetPreviwCheck");
                throw new System.ApplicationException("Application error:Can't retrieve the settlement info.");
            }

        }
        /// <summary>
        /// for preview check
        /// </summary>
        /// <param name="salesOrder"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public List<Settlement> GetPreviwCheckByBack(SalesOrder salesOrder, string conn)
        {
            try
            {
                // Uses the ByBack query and passes conn straight to the DAL.
                List<SettlementInfo> settlementInfoList = dal.GetPreviwCheckBySalesOrderByBack(salesOrder.Id, conn);
                List<Settlement> settlementList = new List<Settlement>();
                foreach (SettlementInfo settlementInfo in settlementInfoList)
                {
                    settlementList.Add(new Settlement(settlementInfo));
                }
                return settlementList;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "Settlement.GetPreviwCheckByBack");
                throw new System.ApplicationException("Application error:Can't retrieve the settlement info.");
            }

        }

        /// <summary>
        /// Get sales order's last settlement  object.
        /// </summary>
        /// <param name="SalesOrderID">sales order id</param>
        /// <returns>settlement object</returns>
        public Settlement GetLastTime(string SalesOrderID, string TerminalNumber)
        {
            try
            {
                // The result is wrapped with no null check. If the DAL returns null, a Settlement
                // is still returned, but its base properties throw when read.
                SettlementInfo settlementInfo = dal.GetLastTime(SalesOrderID, TerminalNumber);
                Settlement settlement = new Settlement(settlementInfo);
                return settlement;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "Settlement.GetLastTime");
                throw new System.ApplicationException("Application error:Can't retrieve the settlement info.");
            }
        }

        public decimal GetSum(DateTime startDatetime, DateTime endDatetime)
        {
            // There is no try/catch, so any exception from the DAL reaches the caller unchanged
            // and is not logged.
            return dal.GetSum(startDatetime, endDatetime);
        }

        public decimal GetDepositOrWithdrawal(string TerminalNumber, DateTime startDatetime, DateTime endDatetime)
        {
            // Also unguarded: the terminal number and the date range go to the DAL unchanged.
            return dal.GetDepositOrWithdrawal(TerminalNumber, startDatetime, endDatetime);
        }

        #endregion

        #region helper method

        public SettlementTypeEnum Type
        {
            get
            {
                // Casts the stored integer directly. A value with no matching SettlementTypeEnum
                // member still converts, and its ToString gives the number.
                return (SettlementTypeEnum)SettlementTypeID;
            }
        }

        /// <summary>
        /// Holds the last name TypeName resolved. string.Empty means it has not been resolved yet,
        /// which FlagPrintOnPaymentSummary tests.
        /// </summary>
        private string typeName=string.Empty;


        public string TypeName
        {
            get
            {
                // && binds tighter than ||, so the refund branch runs when FlagRefund is set or
                // when a non-Round settlement has a negative amount. For example, with FlagRefund
                // false, a Round settlement of -0.02 goes to the second branch, while the same
                // amount with any other type takes the refund branch.
                if (FlagRefund || Type != SettlementTypeEnum.Round && ReceivedAmount < 0)
                {
                    try
                    {
                        // A positive type ID shows that type's own name. A zero or negative ID
                        // gives the refund text with an asterisk appended.
                        if (SettlementTypeID > 0)
                        {
                            SettlementType settlementType = SettlementType.Get(SettlementTypeID);
                            // If Get returns null, reading Name throws and the catch falls back to
                            // the plain refund text. This branch never changes
                            // _FlagPrintOnPaymentSummary.
                            typeName = settlementType.Name;
                        }
                        else
                        {
                            typeName = Language.Get("Refund", "Refund")+"*";
                        }
                    }
                    catch
                    {
                        typeName = Language.Get("Refund", "Refund");
                    }
                }
                else if (SettlementTypeID > 0)
                {
                    // Reached for non-refund settlements with a positive type ID. When neither
                    // branch applies, typeName keeps its previous value, which is string.Empty on
                    // the first call.
                    SettlementType settlementType = SettlementType.Get(SettlementTypeID);
                    if (settlementType != null)
                    {
                        typeName = settlementType.Name;
                        // This is the one place the print flag changes, so it stays true unless a
                        // non-refund type is found.
                        _FlagPrintOnPaymentSummary = settlementType.FlagPrintOnPaymentSummary;
                    }
                    else
                    {
                        // The lookup key joins the prefix and the ID, so ID 7 gives
                        // "SettlementType.ID.7". The enum name is passed as the second argument.
                        typeName = Language.Get("SettlementType.ID." + SettlementTypeID, Type.ToString());
                    }
                }

                return typeName;
            }
        }

        /// <summary>
        /// Starts true and changes only when TypeName finds a SettlementType for a non-refund
        /// settlement.
        /// </summary>
        bool _FlagPrintOnPaymentSummary = true;
        public bool FlagPrintOnPaymentSummary
        {
            get 
            {
                // Reads TypeName for its side effect: while typeName is still empty, this runs the
                // lookup that can update _FlagPrintOnPaymentSummary. Both paths return the same
                // field, so the inner test adds nothing else. Once typeName is non-empty the
                // lookup is not repeated here, so a later change to SettlementTypeID reaches the
                // flag only through another read of TypeName.
                if(typeName==string.Empty)
                {
                    if( TypeName==string.Empty)
                    {
                        return _FlagPrintOnPaymentSummary;
                    }

                }
                return _FlagPrintOnPaymentSummary; 
            }
        }
        #endregion

    }
}
