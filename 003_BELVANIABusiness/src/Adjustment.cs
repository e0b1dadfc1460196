/*
 * Wraps an AdjustmentInfo record as an object whose properties read and write straight through to
 * it. These cover the account, debit and credit amounts, effective and transaction dates, and user
 * ID. A static DAL field is declared and shared by all instances.
 */
using BELVANIA.Data;
using System;

namespace BELVANIA.Business
{
    [Serializable]
    public class Adjustment
    {
        public void LoadStatus()
        {
        }

        static readonly AdjustmentDAL dal = new AdjustmentDAL();

        AdjustmentInfo adjustment = null;

        /// <summary>
        /// Starts with a fresh empty record so that fields can be set before the object is used.
        /// </summary>
        public Adjustment()
        {
            adjustment = new AdjustmentInfo();
        }

        public Adjustment(AdjustmentInfo adjustment)
        {
            // Holds the given record; every property then reads and writes it directly, so it must
            // not be null.
            this.adjustment = adjustment;
            LoadStatus();
        }

        AdjustmentInfo getInfoObject()
        {
            return adjustment;
        }

        public int Id
        {
            get { return adjustment.Id; }
            set { adjustment.Id = value; }
        }

        /// <summary>
        /// AccountID is a string here, unlike the integer Id and UserID.
        /// </summary>
        public string AccountID
        {
            get { return adjustment.AccountID; }
            set { adjustment.AccountID = value; }
        }

        public decimal Debit
        {
            get { return adjustment.Debit; }
            set { adjustment.Debit = value; }
        }

        public decimal Credit
        {
            get { return adjustment.Credit; }
            set { adjustment.Credit = value; }
        }

        public DateTime EffectiveDate
        {
            get { return adjustment.EffectiveDate; }
            set { adjustment.EffectiveDate = value; }
        }

        public DateTime TransactionDate
        {
            get { return adjustment.TransactionDate; }
            set { adjustment.TransactionDate = value; }
        }

        public int UserID
        {
            get { return adjustment.UserID; }
            set { adjustment.UserID = value; }
        }
    }
}
