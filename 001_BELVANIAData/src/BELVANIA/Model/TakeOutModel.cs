/*
 * Holds one takeout order as a plain data object, where each settable property reads and writes
 * its own private field with no checks. TicketShow is the one derived value: it is read-only and
 * is rebuilt from TicketNumber on every read. Fields that are never set keep the defaults given at
 * the bottom of the class.
 */
using System;

namespace BELVANIA.Model
{
    /// <summary>
    /// 此對象適用表 TakeOut 的全部欄位
    /// </summary>
    public class TakeOutModel
    {
        public int TakeOutID
        {
            get { return _TakeOutID; }
            set { _TakeOutID = value; }
        }

        public string TicketShow
        {
            // Pads with leading zeros to at least three characters: 7 gives "007" and 42 gives
            // "042", while 1234 stays "1234" because PadLeft never cuts a string.
            get { return _TicketNumber.ToString().PadLeft(3, '0'); }
        }

        public int TicketNumber
        {
            get { return _TicketNumber; }
            set { _TicketNumber = value; }
        }
        public string TerminalNumber
        {
            get { return _TerminalNumber; }
            set { _TerminalNumber = value; }
        }
        public string SalesOrderID
        {
            get { return _SalesOrderID; }
            set { _SalesOrderID = value; }
        }
        public Guid CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }
        public DateTime OrderTime
        {
            get { return _OrderTime; }
            set { _OrderTime = value; }
        }
        public DateTime PickupTime
        {
            get { return _PickupTime; }
            set { _PickupTime = value; }
        }
        public DateTime DeliveryStartTime
        {
            get { return _DeliveryStartTime; }
            set { _DeliveryStartTime = value; }
        }
        public DateTime DeliveryEndTime
        {
            get { return _DeliveryEndTime; }
            set { _DeliveryEndTime = value; }
        }
        public int OrderType
        {
            get { return _OrderType; }
            set { _OrderType = value; }
        }
        public int StatusType
        {
            get { return _StatusType; }
            set { _StatusType = value; }
        }
        public int DeliveryUserID
        {
            get { return _DeliveryUserID; }
            set { _DeliveryUserID = value; }
        }
        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        //程序控制Table栏位与变数
        private int _TakeOutID = 0;
        /// <summary>
        /// Starting at 0 means TicketShow reads "000" until a ticket number is assigned.
        /// </summary>
        private int _TicketNumber = 0;
        private string _TerminalNumber = String.Empty;
        private string _SalesOrderID = string.Empty;
        /// <summary>
        /// CustomerID stays Guid.Empty until it is set.
        /// </summary>
        private Guid _CustomerID = Guid.Empty;
        /// <summary>
        /// The four DateTime fields each take the local time at construction, so a time that is
        /// never assigned reads as the creation moment, not DateTime.MinValue.
        /// </summary>
        private DateTime _OrderTime = DateTime.Now;
        private DateTime _PickupTime = DateTime.Now;
        private DateTime _DeliveryStartTime = DateTime.Now;
        private DateTime _DeliveryEndTime = DateTime.Now;
        private int _OrderType = 0;
        private int _StatusType = 0;
        private int _DeliveryUserID = 0;
        private string _Note = String.Empty;
    }
}
