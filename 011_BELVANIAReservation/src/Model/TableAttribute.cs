/*
 * Describes dining tables for the reservation module. TableAttribute holds one table's ID, name,
 * section, seat range and flags for in use, closed, closed for reservations, reserved, by a window
 * and associated. SuggestedTable groups one or more table IDs with a single seat range.
 * TableAssociation links a table ID to an association number and has a broken flag. Data keeps
 * TableAttribute objects in a map keyed by int and keeps the other two types in lists.
 */
using System.Collections.Generic;
using BELVANIA.Business;
namespace BELVANIA.Reservation.Model
{
    /// <summary>
    /// Every flag starts false and both seat limits start at 0, so a new table has no capacity
    /// until MinSeat and MaxSeat are set. Closed and closed for reservations are separate flags, so
    /// a table can be marked as one without the other.
    /// </summary>
    public class TableAttribute
    {



        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _TableID;
        public int TableID
        {
            get { return _TableID; }
            set { _TableID = value; }
        }

        private bool _IsInUse = false;
        public bool IsInUse
        {
            get { return _IsInUse; }
            set { _IsInUse = value; }
        }

        private bool _IsClosed = false;
        public bool IsClosed
        {
            get { return _IsClosed; }
            set { _IsClosed = value; }
        }

        private bool _IsClosedForReservation = false;
        public bool IsClosedForReservation
        {
            get { return _IsClosedForReservation; }
            set { _IsClosedForReservation = value; }
        }

        private bool _IsReserved = false;
        public bool IsReserved
        {
            get { return _IsReserved; }
            set { _IsReserved = value; }
        }

        private int _MinSeat = 0;
        public int MinSeat
        {
            get { return _MinSeat; }
            set { _MinSeat = value; }
        }

        private int _MaxSeat = 0;
        public int MaxSeat
        {
            get { return _MaxSeat; }
            set { _MaxSeat = value; }
        }

        private bool _IsAssociated = false;
        public bool IsAssociated
        {
            get { return _IsAssociated; }
            set { _IsAssociated = value; }
        }

        private bool _ByWindow = false;
        public bool ByWindow
        {
            get { return _ByWindow; }
            set { _ByWindow = value; }
        }

        /// <summary>
        /// Starts as null until a section is assigned.
        /// </summary>
        private string _Section;
        public string Section
        {
            get { return _Section; }
            set { _Section = value; }
        }
    }

    /// <summary>
    /// The table list starts empty and both seat limits start at 0. The list can be turned into
    /// display text with Data.TableIdToString.
    /// </summary>
    public class SuggestedTable
    {
        public List<int> TableID = new List<int> { };



        private int _MinSeat = 0;
        public int MinSeat
        {
            get { return _MinSeat; }
            set { _MinSeat = value; }
        }

        private int _MaxSeat = 0;
        public int MaxSeat
        {
            get { return _MaxSeat; }
            set { _MaxSeat = value; }
        }
    }

    /// <summary>
    /// All three numbers start at 0 and IsBroken starts false. The association number is a plain
    /// int and refers to no object here.
    /// </summary>
    public class TableAssociation
    {
        private int _TableAssoicationID = 0;
        public int TableAssoicationID
        {
            get { return _TableAssoicationID; }
            set { _TableAssoicationID = value; }
        }

        private int _TableID = 0;
        public int TableID
        {
            get { return _TableID; }
            set { _TableID = value; }
        }

        private int _Association = 0;
        public int Association
        {
            get { return _Association; }
            set { _Association = value; }
        }

        private bool _IsBroken = false;
        public bool IsBroken
        {
            get { return _IsBroken; }
            set { _IsBroken = value; }
        }
    }
}
