/*
 * Wraps a GeneralLedgerInfo record as a business object whose properties read and write straight
 * through to it, plus a Balance that only the loading code sets. Get fetches an account's entries
 * for a date range and gives each entry a running balance in the order the data layer returns the
 * rows. Insert, Update and the static Delete pass through to the shared data-access object; on
 * failure each one logs the message and rethrows a generic ApplicationException.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// Summary description for GeneralLedger.
    /// </summary>
    [Serializable]
    public class GeneralLedger
    {
        #region AutoFields
        private static readonly GeneralLedgerDAL dal = new GeneralLedgerDAL();

        private GeneralLedgerInfo generalLedger = null;
        /// <summary>
        /// Running balance up to and including this entry; only Get assigns it, so an entry built
        /// any other way reports 0.
        /// </summary>
        private decimal balance = 0.00M;

        public GeneralLedger()
        {
            this.generalLedger = new GeneralLedgerInfo();
        }

        public GeneralLedger(GeneralLedgerInfo generalLedger)
        {
            this.generalLedger = generalLedger;
            LoadStatus();
        }

        private GeneralLedgerInfo getInfoObject()
        {
            return this.generalLedger;
        }

        public int Id
        {
            get { return generalLedger.Id; }
            set { generalLedger.Id = value; }
        }

        public string AccountID
        {
            get { return generalLedger.AccountID; }
            set { generalLedger.AccountID = value; }
        }

        public string Description
        {
            get { return generalLedger.Description; }
            set { generalLedger.Description = value; }
        }

        public decimal Debit
        {
            get { return generalLedger.Debit; }
            set { generalLedger.Debit = value; }
        }

        public decimal Credit
        {
            get { return generalLedger.Credit; }
            set { generalLedger.Credit = value; }
        }

        public DateTime EffectiveDate
        {
            get { return generalLedger.EffectiveDate; }
            set { generalLedger.EffectiveDate = value; }
        }

        public DateTime TransactionDate
        {
            get { return generalLedger.TransactionDate; }
            set { generalLedger.TransactionDate = value; }
        }

        public void LoadStatus()
        {
        }

      public decimal Balance
      {
         get { return balance; }
      }
      #endregion

      #region Business Methods

      /// <summary>
      /// Each balance depends on the row order from GetByAccountAndDatetime, because every entry
      /// adds its amounts to the totals of all the rows before it. A failure while loading is
      /// logged and turned into an ApplicationException.
      /// </summary>
      public static List<GeneralLedger> Get(Account account, DateTime startDatetime, DateTime endDatetime)
        {
            try
            {
                List<GeneralLedgerInfo> lsData = dal.GetByAccountAndDatetime(account.Id, startDatetime, endDatetime);
                List<GeneralLedger> result = new List<GeneralLedger>();
                decimal totalDebit = 0.00M;
                decimal totalCredit = 0.00M;

                foreach (GeneralLedgerInfo info in lsData)
                {
                    totalDebit += info.Debit;
                    totalCredit += info.Credit;

                    GeneralLedger globj = new GeneralLedger(info);
                    // Debit-normal accounts show debits minus credits, and all others show credits
                    // minus debits. Example: the rows (debit 100, credit 0) and then (debit 0,
                    // credit 30) give balances 100 and 70 for a debit account, and -100 and -70
                    // otherwise.
                    globj.balance = account.IsDebit ? (totalDebit - totalCredit) : (totalCredit - totalDebit);
                    result.Add(globj);
                }
                return result;
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteLog(msg, "Accounting");
                throw new ApplicationException("Application error:Can't obtain the account's general ledger info.");
            }
        }

        public static void Delete(Account account)
        {
            try
            {
                // Removes the account's entries through one data-layer call keyed on account.Id.
                dal.DeleteByAccount(account.Id);
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Accounting");
                throw new ApplicationException("Application error:Can't delete the account's general ledger info.");
            }
        }

        public GeneralLedger Insert()
        {
            try
            {
                // The result wraps the record the data layer returns, not this instance, so
                // callers should use the returned object; it is null when the data layer returns
                // null.
                GeneralLedgerInfo obj = dal.Insert(getInfoObject());
                GeneralLedger result = null;
                if (obj != null) result = new GeneralLedger(obj);
                return result;
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Accounting");
                throw new ApplicationException("Application error:Can't generate the account's general ledger info.");
            }
        }

        public void Update()
        {
            try
            {
                // Writes the current field values of this wrapper's record back through the data
                // layer.
                dal.Update(getInfoObject());
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
                Utility.WriteErrorLog(msg, "Accounting");
                throw new ApplicationException("Application error:Can't generate the account's general ledger info.");
            }
        }
        #endregion
    }
}
