/*
 * Defines the reservation record and the customer record that belongs to a reservation. A new
 * Reservation takes its ID from Data.DateTimeToNumber, a party size of zero, a time one hour after
 * construction, and zero for the status, validation and way codes. Those integer codes are turned
 * into localized labels through Language.Get, which is given English fallback text. Res_Customer
 * extends the business Customer with a fresh Guid, a placeholder birth date, a new address with
 * its own Guid, and a reservation ID field that starts at 0.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Business;
namespace BELVANIA.Reservation.Model
{
    public class Reservation
    {
        /// <summary>
        /// Assigned by the field initializer, so every constructed Reservation has an ID even if it
        /// is replaced later.
        /// </summary>
        private Int64 _ReservationID = Data.DateTimeToNumber();
        public Int64 ReservationID
        {
            get { return _ReservationID; }
            set { _ReservationID = value; }
        }

        /// <summary>
        /// Holds one or more table IDs. Data.TableIdToString turns them into display text.
        /// </summary>
        public List<int> TableID = new List<int> { };

        private Guid _CustomerId = new Guid();
        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        private int _ServerId = 0;
        public int ServerId
        {
            get { return _ServerId; }
            set { _ServerId = value; }
        }

        private int _NumberOfPeople = 0;
        public int NumberOfPeople
        {
            get { return _NumberOfPeople; }
            set { _NumberOfPeople = value; }
        }

        /// <summary>
        /// Defaults to one hour after the object is constructed.
        /// </summary>
        private DateTime _ReservationTime = DateTime.Now.AddHours(1);
        public DateTime ReservationTime
        {
            get { return _ReservationTime; }
            set { _ReservationTime = value; }
        }

        private bool _ByWindow = false;
        public bool ByWindow
        {
            get { return _ByWindow; }
            set { _ByWindow = value; }
        }

        public List<string> Section = new List<string> { };
        public List<string> Confirmation = new List<string> { };
        private bool _IsConfirmation = false;
        public bool IsConfirmation
        {
            get { return _IsConfirmation; }
            set { _IsConfirmation = value; }
        }

        private DateTime _ConfirmationTime = DateTime.Now;
        public DateTime ConfirmationTime
        {
            get { return _ConfirmationTime; }
            set { _ConfirmationTime = value; }
        }

        private int _Status = 0;
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        private int _Validation = 0;
        public int Validation
        {
            get { return _Validation; }
            set { _Validation = value; }
        }

        private DateTime _ValidationTime = DateTime.Now;
        public DateTime ValidationTime
        {
            get { return _ValidationTime; }
            set { _ValidationTime = value; }
        }

        private int _Way = 0;
        public int Way
        {
            get { return _Way; }
            set { _Way = value; }
        }

        /// <summary>
        /// Produces the party size, the localized " People @ " label, then the time as formatted by
        /// Data.DateTimeToString, for example "4 People @ 7:30PM ...".
        /// </summary>
        public string Infomation()
        {
            return _NumberOfPeople + BELVANIA.Language.Get("Reservation.People", " People @ ") + Data.DateTimeToString(_ReservationTime);
        }

        public string GetWay()
        {
            return GetWay(_Way);
        }

        /// <summary>
        /// Way codes map 0 to Phone, 1 to Web, 2 to Email, 3 to Delivery and 4 to Net Sales. The
        /// lookup key drops spaces, so 4 looks up "Reservation.Way.NetSales" with "Net Sales" as
        /// the fallback. A value outside 0 to 4 throws IndexOutOfRangeException.
        /// </summary>
        public string GetWay(int Way)
        {
            string[] way = { "Phone", "Web", "Email", "Delivery", "Net Sales" };
            return Language.Get("Reservation.Way." + way[Way].Replace(" ", ""), way[Way]);
        }

        /// <summary>
        /// Rebuilds the whole localized array on each call and then indexes it. A code outside 0 to
        /// 3 throws IndexOutOfRangeException.
        /// </summary>
        public string GetStatus(int Status)
        {
            return GetStatus()[Status];
        }

        /// <summary>
        /// The array order defines what each Status code means: 0 New, 1 Cancel, 2 Pending, 3
        /// Spent. Inserting an entry would shift the meaning of the codes after it.
        /// </summary>
        public string[] GetStatus()
        {
            string[] status = { Language.Get("Reservation.Status.New", "New"), Language.Get("Reservation.Status.Cancel", "Cancel"), 
                                  Language.Get("Reservation.Status.Pending", "Pending"), Language.Get("Reservation.Status.Spent", "Spent")};
            return status;
        }
    }

    public class Res_Customer : Customer
    {
        /// <summary>
        /// Each instance gets new Guids for both the customer and its address. The birth date is a
        /// fixed placeholder, and the anniversary is set to the construction time.
        /// </summary>
        public Res_Customer()
        {
            ID = Guid.NewGuid();
            DateOfBirth = new DateTime(1900, 1, 1);
            DateAnniversay = DateTime.Now;
            CustomerAddress = new CustomerAddress();
            if (CustomerAddress == null)
            {
                CustomerAddress = new CustomerAddress().NewCustomerAddress();
            }
            CustomerAddress.ID = Guid.NewGuid();
        }

        private DateTime _LastTime = DateTime.Now;
        public DateTime LastTime
        {
            get { return _LastTime; }
            set { _LastTime = value; }
        }

        private Int64 _ReservationID = 0;
        public Int64 ReservationID
        {
            get { return _ReservationID; }
            set { _ReservationID = value; }
        }

        /// <summary>
        /// Returns this same object typed as Customer, not a copy, so changes made through the
        /// result also affect this instance.
        /// </summary>
        public Customer ToCustomer()
        {
            return this;
        }
    }
}
