/*
 * Holds one gift card settlement entry: each property just stores its value, with no validation.
 */
using System;

namespace BELVANIA.Business.GiftCard
{
    public class GiftCardSettlement
    {

        private int _GiftCardSettlementID;
        /// <summary>
        /// The card is referenced by number as a string, matching GiftCard.CardNumber, not by
        /// GiftCardID.
        /// </summary>
        private string _GiftCardNumber;
        private decimal _Amount;
        private int _SettlementTypeID;
        private int _UserID;
        private string _TerminalNumber;
        private DateTime _CreatedTime;
        /// <summary>
        /// A display name kept alongside SettlementTypeID; nothing here keeps the two consistent.
        /// </summary>
        private string _TypeName;

        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }

        public int GiftCardSettlementID
        {
            get { return _GiftCardSettlementID; }
            set { _GiftCardSettlementID = value; }
        }

        public string GiftCardNumber
        {
            get { return _GiftCardNumber; }
            set { _GiftCardNumber = value; }
        }


        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }


        public int SettlementTypeID
        {
            get { return _SettlementTypeID; }
            set { _SettlementTypeID = value; }
        }

      

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public string TerminalNumber
        {
            get { return _TerminalNumber; }
            set { _TerminalNumber = value; }
        }

        public DateTime CreatedTime
        {
            get { return _CreatedTime; }
            set { _CreatedTime = value; }
        }

        /// <summary>
        /// The payment service's order number and the scanned pay code of a WeChat/QR payment.
        /// </summary>
        public string PayID { get; set; }

        public string PayBarCode { get; set; }


    }
}
