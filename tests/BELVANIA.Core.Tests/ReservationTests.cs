/*
 * Checks which tables are suggested for a booking. Every test calls Suggest, which rebuilds all
 * the static reservation data: four tables, tables 2 and 3 joinable, and table 4 booked an hour
 * before the new booking. It then calls GetSuggestedTable and turns each suggestion into its table
 * ids joined with "+". The data is rebuilt on every call, so no test depends on what an earlier
 * one left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELVANIA.Reservation.Model;
using Xunit;
using ReservationBusiness = BELVANIA.Reservation.Business.Business;
using ReservationData = BELVANIA.Reservation.Data;
using Booking = BELVANIA.Reservation.Model.Reservation;

namespace BELVANIA.Core.Tests
{
    // Table suggestion for a booking (Reservation.Business.GetSuggestedTable) over the in-memory
    // reservation data: party size, bookings inside the dining window, window wish, joined tables.
    public class ReservationTests
    {
        private static TableAttribute Table(int id, int min, int max, bool byWindow = false)
        {
            return new TableAttribute { TableID = id, Name = "T" + id, MinSeat = min, MaxSeat = max, ByWindow = byWindow, Section = "A" };
        }

        /// <summary>
        /// Table 3's closed flag is set last, on the table just created, so it takes effect only
        /// for the call that asks for it.
        /// </summary>
        private static List<string> Suggest(int people, bool byWindow, bool closeTable3 = false)
        {
            DateTime at = DateTime.Today.AddHours(19);
            // The 90-minute dining duration sets the window: a booking at 18:00 is within 90
            // minutes of 19:00, so it blocks table 4.
            ReservationData.ReservationSetting = new ReservationSetting { DinningDuration = 90 };
            ReservationData.Tables = new Dictionary<int, TableAttribute> {
                { 1, Table(1, 2, 4, byWindow: true) }, { 2, Table(2, 2, 4) }, { 3, Table(3, 2, 4) }, { 4, Table(4, 6, 8) } };
            // Tables 2 and 3 can be joined, which gives 4 + 4 = 8 seats as a combined suggestion.
            ReservationData.AssociationTables = new List<TableAssociation> { new TableAssociation { TableID = 2, Association = 3 } };
            // table 4 is booked at 18:00, inside 19:00 +/- 90 minutes
            Booking booked = new Booking { ReservationTime = at.AddHours(-1) };
            booked.TableID.Add(4);
            ReservationData.Reservations = new Dictionary<long, Booking> { { 1, booked } };
            ReservationData.CurrentReservation = new Booking { NumberOfPeople = people, ReservationTime = at, ByWindow = byWindow };
            ReservationData.Tables[3].IsClosed = closeTable3;

            ReservationBusiness.GetSuggestedTable();
            return ReservationData.SuggestedTables.Select(s => string.Join("+", s.TableID)).ToList();
        }

        [Fact]
        public void SmallPartyGetsEverySingleTableThatFitsBeforeJoinedTables()
        {
            // Tables 1, 2 and 3 each seat 2 to 4, so a party of 3 fits any of them. Table 4 is out
            // because it seats at least 6 and is booked.
            Assert.Equal(new[] { "1", "2", "3" }, Suggest(3, false));
        }

        [Fact]
        public void LargePartyGetsTheJoinedTablesBecauseTheBigTableIsBooked()
        {
            // Six people are more than any free single table holds, and table 4 is booked, so only
            // the joined tables 2 and 3 are left.
            Assert.Equal(new[] { "2+3" }, Suggest(6, false));
        }

        [Fact]
        public void JoinedTablesAreNotSuggestedWhenOneOfThemIsClosed()
        {
            // Table 3 is closed, so the join of 2 and 3 is dropped and nothing fits six people.
            Assert.Empty(Suggest(6, false, closeTable3: true));
        }

        [Fact]
        public void WindowWishLeavesOnlyWindowTables()
        {
            // Tables 1, 2 and 3 all fit two people, but only table 1 is by the window.
            Assert.Equal(new[] { "1" }, Suggest(2, true));
        }
    }
}
