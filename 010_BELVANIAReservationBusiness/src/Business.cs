/*
 * Implements the reservation business layer. Thin static wrappers pass connection-string lists to
 * DAL.DAL for schema checks, customers, tables, settings and reservations. The table-finding
 * methods work only on shared static Data state: they read Data.CurrentReservation,
 * Data.Reservations, Data.Tables, Data.AssociationTables and Data.ReservationSetting, and rebuild
 * Data.SuggestedTables. That data and the current reservation must therefore be in place before
 * they run. Both list single tables first and then joined-table groups, and return how many
 * suggestions they left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELVANIA.Reservation.Model;
using BELVANIA.Reservation.DAL;


namespace BELVANIA.Reservation.Business
{
    public class Business
    {

        #region DataBase

        /// <summary>
        /// 检查更新数据库结构
        /// </summary>
        /// <param name="Connstr">数据库连接字符串构成的集合</param>
        /// <returns>0:更新失败；1:插入成功</returns>
        public static int CheckDataBase(List<string> Connstr)
        {
            return DAL.DAL.CheckDataBase(Connstr);
        }
        #endregion

        #region Customer

        public static void GetCustomers(List<string> Connstr)
        {
            DAL.DAL.GetCustomer(Connstr);
        }

        /// <summary>
        /// Takes no customer argument and works from shared state; NetOrder fills
        /// Data.CurrentCustomer before calling it.
        /// </summary>
        public static bool SaveCustomer(List<string> Connstr)
        {
            return DAL.DAL.SaveCustomer(Connstr);
        }

        public static bool UpdateCustomer(List<string> Connstr)
        {
            return DAL.DAL.UpdateCustomer(Connstr);
        }

        #endregion

        #region Reservation Set

        /// <summary>
        /// NetOrder calls this, GetAssociationTables and GetReservations, in that order, right
        /// before choosing a table with GetSuggestedTable.
        /// </summary>
        public static void GetTables(List<string> Connstr)
        {
            DAL.DAL.GetTables(Connstr);
        }

        public static void GetAssociationTables(List<string> Connstr)
        {
            DAL.DAL.GetTableAssociation(Connstr);
        }

        public static void GetReservationSetting(List<string> Connstr)
        {
            DAL.DAL.GetReservationSetting(Connstr);
        }

        /// <summary>
        /// Loads the confirmation texts, then replaces each entry in place with Language.Get's
        /// result, passing the text itself as both arguments. The indexed loop is needed because a
        /// foreach could not assign to the list's elements.
        /// </summary>
        public static void GetConfirmation()
        {
            DAL.DAL.GetConfirmation();

            for (int i = 0; i < Data.Confirmation.Count; i++)
            {
                Data.Confirmation[i] = BELVANIA.Language.Get(Data.Confirmation[i], Data.Confirmation[i]);
            }
        }
        #endregion

        #region Reservation Table

        public static void GetReservations(List<string> Connstr)
        {
            DAL.DAL.GetReservation(Connstr);
        }

        /// <summary>
        /// Like SaveCustomer, this takes no reservation. NetOrder sets Data.CurrentReservation
        /// before calling it and treats false as a failed import.
        /// </summary>
        public static bool SaveReservation(List<string> Connstr)
        {
             return DAL.DAL.SaveReservation(Connstr);
        }

        public static bool UpdateReservation(List<string> Connstr)
        {
            return DAL.DAL.UpdateReservation(Connstr);
        }
        #endregion

        #region Reservation Function

        /// <summary>
        /// Builds suggestions for Data.CurrentReservation that fit its party size, window
        /// preference and sections. It skips tables that are in use, closed or closed for
        /// reservation, and any table booked near the same time. Singles are added first, so when
        /// any single table fits, Data.SuggestedTables[0], which NetOrder takes, is a single table.
        /// </summary>
        public static int GetSuggestedTable()
        {
            Data.SuggestedTables.Clear();
            // Collects every table of any reservation that overlaps the time window. IDs may
            // repeat, which does no harm because the list is only searched with Contains.
            List<int> ReservationedTableIDs = new List<int>();
            // The window is DinningDuration minutes either side of the requested time. Example: a
            // duration of 90 and a 19:00 request give 17:30 to 20:30.
            DateTime StartTimeLimit = Data.CurrentReservation.ReservationTime.AddMinutes(-(double)Data.ReservationSetting.DinningDuration);
            DateTime EndTimeLimit = Data.CurrentReservation.ReservationTime.AddMinutes((double)Data.ReservationSetting.DinningDuration);

            foreach (Model.Reservation res in Data.Reservations.Values)
            {
                // Both bounds are strict, so in that example a booking at exactly 17:30 or 20:30
                // does not block its tables.
                if (res.ReservationTime > StartTimeLimit && res.ReservationTime < EndTimeLimit)
                {
                    foreach (int id in res.TableID)
                    {
                        ReservationedTableIDs.Add(id);
                    }
                }
            }
            foreach (int id in Data.Tables.Keys)
            {
                if (!Data.Tables[id].IsInUse
                    && !Data.Tables[id].IsClosed
                    && !Data.Tables[id].IsClosedForReservation
                    && Data.CurrentReservation.NumberOfPeople >= Data.Tables[id].MinSeat
                    && Data.CurrentReservation.NumberOfPeople <= Data.Tables[id].MaxSeat
                    && !ReservationedTableIDs.Contains(id))
                {
                    // A window request rules out tables that are not by a window; without the
                    // request, window tables stay eligible.
                    if (Data.CurrentReservation.ByWindow && !Data.Tables[id].ByWindow)
                    {
                        continue;
                    }
                    // An empty Section list means any section is acceptable.
                    if (Data.CurrentReservation.Section.Count > 0 && !Data.CurrentReservation.Section.Contains(Data.Tables[id].Section))
                    {
                        continue;
                    }
                    SuggestedTable st = new SuggestedTable();
                    st.TableID.Add(Convert.ToInt32(Data.Tables[id].TableID));
                    st.MinSeat = Data.Tables[id].MinSeat;
                    st.MaxSeat = Data.Tables[id].MaxSeat;
                    Data.SuggestedTables.Add(st);
                }
            }

            // Prepares joined-table groups. IDs lists the base table of each unbroken link whose
            // two tables are both free of nearby bookings. ID2Ass maps each linked table to the
            // first base table it was found with, so a linked table joins at most one group.
            List<SuggestedTable> AssociationTables = new List<SuggestedTable>();
            List<int> IDs = new List<int>();
            Dictionary<int, int> ID2Ass = new Dictionary<int, int>();
            for (int i = 0; i < Data.AssociationTables.Count; i++)
            {
                if (Data.AssociationTables[i].IsBroken
                    || ReservationedTableIDs.Contains(Data.AssociationTables[i].TableID)
                    || ReservationedTableIDs.Contains(Data.AssociationTables[i].Association))
                {
                    continue;
                }
                if (!IDs.Contains(Data.AssociationTables[i].TableID))
                {
                    IDs.Add(Data.AssociationTables[i].TableID);
                }
                if (!ID2Ass.ContainsKey(Data.AssociationTables[i].Association))
                {
                    ID2Ass.Add(Data.AssociationTables[i].Association, Convert.ToInt32(Data.AssociationTables[i].TableID));
                }
            }
            foreach (int id in IDs)
            {
                // Window and section preferences are checked on the base table only, not on the
                // tables joined to it.
                if (Data.CurrentReservation.ByWindow && !Data.Tables[id].ByWindow)
                {
                    continue;
                }
                if (Data.CurrentReservation.Section.Count > 0 && !Data.CurrentReservation.Section.Contains(Data.Tables[id].Section))
                {
                    continue;
                }

                List<int> usedIDs = new List<int>();

                // Seat limits add up over the group. Example: a base of 2–4 plus a linked 2–6
                // gives 4–10, so a party of 3 is rejected below.
                int MinSeat = Data.Tables[id].MinSeat;
                int MaxSeat = Data.Tables[id].MaxSeat;
                SuggestedTable st = new SuggestedTable();
                st.TableID.Add(Data.Tables[id].TableID);
                usedIDs.Add(id);
                // Adds every linked table mapped to this base; usedIDs keeps a table from being
                // added twice.
                foreach (int ID in ID2Ass.Keys)
                {
                    if (id == ID2Ass[ID] && !usedIDs.Contains(ID))
                    {
                        usedIDs.Add(ID);
                        st.TableID.Add(ID);
                        MinSeat += Data.Tables[ID].MinSeat;
                        MaxSeat += Data.Tables[ID].MaxSeat;
                    }
                }
                st.MinSeat = MinSeat;
                st.MaxSeat = MaxSeat;
                if (Data.CurrentReservation.NumberOfPeople < MinSeat || Data.CurrentReservation.NumberOfPeople > MaxSeat)
                {
                    continue;
                }
                // Unlike the seat check, the in-use and closed flags are tested on every table in
                // the group.
                if (st.TableID.Any(t => Data.Tables[t].IsInUse || Data.Tables[t].IsClosed || Data.Tables[t].IsClosedForReservation))
                {
                    continue;
                }

                // A group counts as a duplicate when an earlier group has the same size and all
                // its tables appear in this one, i.e. the same set in any order. Only earlier
                // groups are compared, not single-table suggestions.
                bool HaveSameTable = false;
                foreach (SuggestedTable st1 in AssociationTables)
                {
                    if (st1.TableID.Count == st.TableID.Count)
                    {
                        bool IsSame = true;
                        foreach (int tempid in st1.TableID)
                        {
                            if (!st.TableID.Contains(tempid))
                            {
                                IsSame = false;
                                break;
                            }
                        }
                        if (IsSame)
                        {
                            HaveSameTable = true;
                            break;
                        }
                    }
                }
                if (HaveSameTable)
                {
                    continue;
                }
                AssociationTables.Add(st);
                Data.SuggestedTables.Add(st);
            }

            // The count covers singles and groups together; zero means nothing fits.
            return Data.SuggestedTables.Count;
        }

        /// <summary>
        /// Lists every table and group that is not closed and not booked near the requested time.
        /// It ignores party size, in-use and closed-for-reservation flags, and window or section
        /// preferences, but still fills MinSeat and MaxSeat so callers can show them.
        /// </summary>
        public static int GetAvailableTable()
        {
            Data.SuggestedTables.Clear();
            List<int> ReservationedTableIDs = new List<int>();
            DateTime StartTimeLimit = Data.CurrentReservation.ReservationTime.AddMinutes(-(double)Data.ReservationSetting.DinningDuration);
            DateTime EndTimeLimit = Data.CurrentReservation.ReservationTime.AddMinutes((double)Data.ReservationSetting.DinningDuration);

            foreach (Model.Reservation res in Data.Reservations.Values)
            {
                if (res.ReservationTime > StartTimeLimit && res.ReservationTime < EndTimeLimit)
                {
                    foreach (int id in res.TableID)
                    {
                        ReservationedTableIDs.Add(id);
                    }
                }
            }
            foreach (int id in Data.Tables.Keys)
            {
                if (Data.Tables[id].IsClosed || ReservationedTableIDs.Contains(Data.Tables[id].TableID))
                {
                    continue;
                }
                SuggestedTable st = new SuggestedTable();
                st.TableID.Add(Data.Tables[id].TableID);
                st.MinSeat = Data.Tables[id].MinSeat;
                st.MaxSeat = Data.Tables[id].MaxSeat;
                Data.SuggestedTables.Add(st);
            }

            List<SuggestedTable> AssociationTables = new List<SuggestedTable>();
            List<int> IDs = new List<int>();
            Dictionary<int, int> ID2Ass = new Dictionary<int, int>();
            for (int i = 0; i < Data.AssociationTables.Count; i++)
            {
                if (Data.AssociationTables[i].IsBroken
                    || ReservationedTableIDs.Contains(Data.AssociationTables[i].TableID)
                    || ReservationedTableIDs.Contains(Data.AssociationTables[i].Association))
                {
                    continue;
                }
                if (!IDs.Contains(Data.AssociationTables[i].TableID))
                {
                    IDs.Add(Data.AssociationTables[i].TableID);
                }
                if (!ID2Ass.ContainsKey(Data.AssociationTables[i].Association))
                {
                    ID2Ass.Add(Data.AssociationTables[i].Association, Data.AssociationTables[i].TableID);
                }
            }
            foreach (int id in IDs)
            {
                List<int> usedIDs = new List<int>();

                int MinSeat = Data.Tables[id].MinSeat;
                int MaxSeat = Data.Tables[id].MaxSeat;
                SuggestedTable st = new SuggestedTable();
                st.TableID.Add(Data.Tables[id].TableID);
                usedIDs.Add(id);
                foreach (int ID in ID2Ass.Keys)
                {
                    if (id == ID2Ass[ID] && !usedIDs.Contains(ID))
                    {
                        usedIDs.Add(ID);
                        st.TableID.Add(ID);
                        MinSeat += Data.Tables[ID].MinSeat;
                        MaxSeat += Data.Tables[ID].MaxSeat;
                    }
                }
                st.MinSeat = MinSeat;
                st.MaxSeat = MaxSeat;
                // Groups are checked only for the closed flag; seat totals are kept but never
                // compared with the party size.
                if (st.TableID.Any(t => Data.Tables[t].IsClosed))
                {
                    continue;
                }

                bool HaveSameTable = false;
                foreach (SuggestedTable st1 in AssociationTables)
                {
                    if (st1.TableID.Count == st.TableID.Count)
                    {
                        bool IsSame = true;
                        foreach (int tempid in st1.TableID)
                        {
                            if (!st.TableID.Contains(tempid))
                            {
                                IsSame = false;
                                break;
                            }
                        }
                        if (IsSame)
                        {
                            HaveSameTable = true;
                            break;
                        }
                    }
                }
                if (HaveSameTable)
                {
                    continue;
                }
                AssociationTables.Add(st);
                Data.SuggestedTables.Add(st);
            }

            return Data.SuggestedTables.Count;
        }

        public static void SetConfirmation(List<string> Confirmation)
        {
            // Stores the caller's list object itself, so later changes to that list show through
            // on the reservation.
            Data.CurrentReservation.Confirmation = Confirmation;
        }

        /// <summary>
        /// Returns column 0 of the first row from GetAllReservationByValidation(1, ...) whose
        /// column 1, parsed by Data.StringToTableId, contains TableID. With no match it returns
        /// Data.DateTimeToNumber() as text instead, so the caller always gets a string.
        /// </summary>
        public static string GetOrderIDByTableID(int TableID, List<string> Connstr)
        {
            IList<IList<string>> list = DAL.DAL.GetAllReservationByValidation(1, Connstr);
            for (int i = 0; i < list.Count; i++)
            {
                List<int> IDs = Data.StringToTableId(list[i][1]);
                if (IDs.Contains(TableID))
                {
                    return list[i][0];
                }
            }
            return Data.DateTimeToNumber().ToString();
        }
        #endregion
    }
}
