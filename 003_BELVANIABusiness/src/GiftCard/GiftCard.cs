/*
 * Holds one gift card's data: each property reads and writes its own private field, with no checks
 * and no defaults beyond the language's.
 */
using System;

namespace BELVANIA.Business.GiftCard
{
    public class GiftCard
    {
        private int _GiftCardID;
        private string _CardNumber;
        private int _UserID;
        private int _GiftCardTypeID;
        /// <summary>
        /// A Guid, the same type as Customer.ID.
        /// </summary>
        private Guid _CustomerID;
        private DateTime _InDate;
        private decimal _CardValue;
        private decimal _SalesAmount;
        private string _Description;
        private DateTime _CreatedTime;

        public int GiftCardID
        {
            get { return _GiftCardID; }
            set { _GiftCardID = value; }
        }


        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }


        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }


        public int GiftCardTypeID
        {
            get { return _GiftCardTypeID; }
            set { _GiftCardTypeID = value; }
        }


        public Guid CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }


        public DateTime InDate
        {
            get { return _InDate; }
            set { _InDate = value; }
        }


        /// <summary>
        /// Two separate amounts are kept, CardValue and SalesAmount; nothing here ties one to the
        /// other.
        /// </summary>
        public decimal CardValue
        {
            get { return _CardValue; }
            set { _CardValue = value; }
        }

        public decimal SalesAmount
        {
            get { return _SalesAmount; }
            set { _SalesAmount = value; }
        }


        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }


        /// <summary>
        /// Separate from InDate; the class sets neither one itself.
        /// </summary>
        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }


    }
}
