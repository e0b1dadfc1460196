/*
 * Holds the reservation module's shared state in static fields and provides the string conversions
 * for table IDs, comma lists, dates and numeric IDs. Every field is static and set up once, so all
 * callers share the same setting, the table and reservation maps, the customer map, and the
 * current reservation and customer. TableIdToString and StringToTableId turn a table list into
 * display text and back. The two ListToString overloads pair with StringToList for comma-joined
 * text. DateTimeToNumber supplies the clock-based default ID that every new Reservation gets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELVANIA.Reservation.Model;
using System.Globalization;
namespace BELVANIA.Reservation
{
    public static class Data
    {
        public static ReservationSetting ReservationSetting = new ReservationSetting();
        public static Dictionary<int, TableAttribute> Tables = new Dictionary<int, TableAttribute>();
        public static List<SuggestedTable> SuggestedTables = new List<SuggestedTable>();
        public static List<TableAssociation> AssociationTables = new List<TableAssociation>();
        /// <summary>
        /// Keyed by 64-bit numbers, the same type as Reservation.ReservationID.
        /// </summary>
        public static Dictionary<Int64, Reservation.Model.Reservation> Reservations = new Dictionary<Int64, Reservation.Model.Reservation>();
        public static Dictionary<Guid, Res_Customer> Customers = new Dictionary<Guid, Res_Customer>();
        /// <summary>
        /// Built when Data is first used, so this placeholder takes its ID from DateTimeToNumber at
        /// that moment.
        /// </summary>
        public static Reservation.Model.Reservation CurrentReservation = new Reservation.Model.Reservation();
        public static Res_Customer CurrentCustomer = new Res_Customer();
        public static List<string> Section = new List<string>();
        public static List<string> Confirmation = new List<string>();


        /// <summary>
        /// Joins IDs with " &amp; ", so [3,7,12] gives "3 &amp; 7 &amp; 12" and an empty list gives
        /// "". StringToTableId can read this back because space is one of its separators, and each
        /// "&amp;" token fails to convert and is dropped.
        /// </summary>
        public static string TableIdToString(List<int> TableID)
        {
            if (TableID.Count < 1) return "";
            StringBuilder res = new StringBuilder(TableID[0].ToString());
            for (int i = 1; i < TableID.Count; i++)
            {
                res.Append(" & ");
                res.Append(TableID[i]);
            }
            return res.ToString();
        }

        public static List<int> StringToTableId(string IDS)
        {
            // Several separators in a row produce empty tokens, which the length check skips.
            string[] id = IDS.Split(new char[] { ' ', ',', '.', '|', '@', '~', '-', '_', '*' });

            List<int> tid = new List<int>();
            foreach (string tids in id)
            {
                if (tids.Length > 0)
                {
                    // A token that is not an integer or overflows Int32 throws and is dropped, so
                    // "5,x,9" yields [5,9]. Because '-' is a separator, "-4" yields 4.
                    try
                    {
                        tid.Add(Convert.ToInt32(tids));
                    }
                    catch
                    {

                    }
                }
            }
            return tid;
        }

        /// <summary>
        /// Puts a comma after every element but the last and never adds a trailing comma, so
        /// [1,2,3] gives "1,2,3". With one element the loop bound is 0, so only value[0] is
        /// appended.
        /// </summary>
        public static string ListToString(List<int> value)
        {
            if (value.Count < 1) return "";

            StringBuilder res = new StringBuilder();
            int m = value.Count - 1;
            int i = 0;
            for (; i < m; i++)
            {
                res.Append(value[i]);
                res.Append(",");
            }

            res.Append(value[i]);
            return res.ToString();
        }

        /// <summary>
        /// Elements that contain a comma, space or '|' will not come back the same through
        /// StringToList.
        /// </summary>
        public static string ListToString(List<string> value)
        {
            if (value.Count < 1) return "";

            StringBuilder res = new StringBuilder();
            int m = value.Count - 1;
            int i = 0;
            for (; i < m; i++)
            {
                res.Append(value[i]);
                res.Append(",");
            }

            res.Append(value[i]);
            return res.ToString();
        }

        /// <summary>
        /// Splits on space, comma or '|' and keeps empty tokens, so "a,,b" gives ["a","","b"]. An
        /// empty input returns an empty list rather than a list holding one empty string.
        /// </summary>
        public static List<string> StringToList(string value)
        {
            List<string> res = new List<string> { };
            if (value.Length > 0)
            {

                string[] idarr = value.Split(new char[] { ' ', ',', '|' });
                int m = idarr.Length;
                for (int i = 0; i < m; i++)
                {
                    res.Add(idarr[i]);
                }
            }
            return res; ;
        }

        /// <summary>
        /// Uses the invariant culture, so the month abbreviation and AM/PM are in English whatever
        /// the user's culture is. The hour has no leading zero, and there is no space between the
        /// day's comma and the year.
        /// </summary>
        public static string DateTimeToString(DateTime dt)
        {
            return dt.ToString("h:mmtt MMM d,yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds a 17-digit number from the local clock down to milliseconds, which fits in Int64.
        /// Two calls within the same millisecond return the same value.
        /// </summary>
        public static long DateTimeToNumber()
        {
            string t = DateTime.Now.ToString("yyyyMMddhhmmssfff");
            return Convert.ToInt64(t);
        }

        /// <summary>
        /// Keeps only the characters Char.IsNumber accepts, so "a1-b2 3" gives "123". IsNumber also
        /// accepts other Unicode numerals, such as superscripts, so the result may not parse as an
        /// int.
        /// </summary>
        public static string StringToNumber(string value)
        {
            StringBuilder res = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (Char.IsNumber(value[i]))
                {
                    res.Append(value[i]);
                }
            }
            return res.ToString();
        }
    }
}
