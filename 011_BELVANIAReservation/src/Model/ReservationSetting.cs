/*
 * Holds the reservation module's adjustable numbers and a three-part version. The ver struct
 * stores major, minor and build numbers, compares them in that order and prints them with dots
 * between. getVersion parses a dotted string into a ver, which can then be compared with Version.
 */
using System;
using BELVANIA.Business;
namespace BELVANIA.Reservation.Model
{
    public class ReservationSetting
    {
        public struct ver
        {
            public ver(int ma, int mi, int bu)
            {
                Major = ma;
                Minor = mi;
                Build = bu;
            }
            /// <summary>
            /// Returns true only when v is strictly newer than this value, checking Major, then
            /// Minor, then Build. With this value at 1.2.3, a v of 1.3.0 gives true, while a v of
            /// 1.2.3 or 1.1.9 gives false.
            /// </summary>
            public bool Equals(ver v)
            {
                if (v.Major > Major)
                    return true;
                else if (v.Major == Major)
                {
                    if (v.Minor > Minor)
                        return true;
                    else if (v.Minor == Minor)
                    {
                        if (v.Build > Build)
                            return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Prints the three parts with dots between them, so 1.2.3 becomes "1.2.3".
            /// </summary>
            public string ToString()
            {
                return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString();
            }

            public int Major;
            public int Minor;
            public int Build;
        }

        private int _DinningDuration = 2;
        public int DinningDuration
        {
            get { return _DinningDuration; }
            set { _DinningDuration = value; }
        }

        private int _Approximation = 15;
        public int Approximation
        {
            get { return _Approximation; }
            set { _Approximation = value; }
        }

        private int _ReservationExpiration = 15;
        public int ReservationExpiration
        {
            get { return _ReservationExpiration; }
            set { _ReservationExpiration = value; }
        }

        private int _Satatus = 0;
        public int Satatus
        {
            get { return _Satatus; }
            set { _Satatus = value; }
        }

        /// <summary>
        /// Starts at 0.0.0, so Version.Equals returns true for any parsed version with a positive
        /// part.
        /// </summary>
        public ver Version = new ver(0, 0, 0);

        public ver getVersion(string value)
        {
            ver sv = new ver(0, 0, 0);
            string[] v_str = value.Split('.');
            for (int i = 0; i < v_str.Length; i++)
            {
                switch (i)
                {
                    case 0: sv.Major = Convert.ToInt32(v_str[i]);
                        break;
                    case 1: sv.Minor = Convert.ToInt32(v_str[i]);
                        break;
                    case 2: sv.Build = Convert.ToInt32(v_str[i]);
                        break;
                }
            }
            return sv;
        }
    }
}
