/*
 * Gathers the shared helpers for the mobile pages: reading a customer's card balance, signing a
 * user in through a stored procedure, fetching the session user for a page, turning text to and
 * from a hex form, and reading one setting from a configuration table. All database access uses
 * the connection string named ValnoLorConnectionString and swallows errors, so callers get 0,
 * null, an empty string or the input back instead of an exception. Sign-in produces a UserInfo
 * whose OrderScreenStyle is -1, and the page-level LoginUser later replaces that marker from the
 * configuration table, so the two LoginUser overloads work in that order.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System;
using System.Web.UI;
using System.Collections.Generic;
namespace Velrebex
{
    public class Func
    {
        /// <summary>
        /// Returns gift balance plus bonus balance of the customer's newest card not flagged
        /// deleted, chosen by the highest GiftCardID, with null columns counted as 0; for example a
        /// balance of 50 and a bonus of 10 gives 60. A null CustomerID is bound as an empty string.
        /// </summary>
        public static double GetGiftCardBalance(string CustomerID)
        {
            double r = 0;
            // Any failure, including a customer with no card, where Rows[0] throws on the empty
            // table, ends in the catch and the method returns 0, so 0 does not tell an empty card
            // apart from an error.
            try
            {
                string connectString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                DataSet ds = new DataSet();
                StringBuilder sb = new StringBuilder();
                sb.Append("Select top 1 Isnull(Isnull(GiftCardBalance,0)+Isnull(BonusBalance,0),0) GiftCardBalance from IntelliConsole.dbo.GiftCard where FlagBeDeleted=0 and [CustomerID]=@CustomerID order by GiftCardID desc;");

                using (SqlConnection sqlcon = new SqlConnection(connectString))
                {
                    SqlDataAdapter ad = new SqlDataAdapter(sb.ToString(), sqlcon);
                    ad.SelectCommand.Parameters.AddWithValue("@CustomerID", CustomerID ?? string.Empty);
                    ad.Fill(ds);
                }
                if (ds != null && ds.Tables != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // The cell is formatted to text and parsed with the current culture; a
                        // value that does not parse sets r to 0.
                        double.TryParse(string.Format("{0}", ds.Tables[0].Rows[0][0]), out r);
                    }
                }
            }
            catch
            {

            }

            return r;
        }

        /// <summary>
        /// Returns the session user, or redirects to /Login.aspx when the session has none.
        /// </summary>
        public static UserInfo LoginUser(Page p)
        {
            object obj = p.Session["LoginUser"];
            if (obj == null)
            {
                p.Response.Redirect("/Login.aspx");
                p.Response.End();
                return null;
            }
            UserInfo r = obj as UserInfo;
            // A negative style is the -1 marker set at sign-in. The value of the
            // Mobile.OrderScreenStyle setting is written into the object taken from the session,
            // so later calls skip the lookup; if the setting is missing or not an integer, the
            // marker stays and the lookup repeats on every call.
            if (r.OrderScreenStyle < 0)
            {
                int res = 0;
                if (int.TryParse(GetValueFromConfig("Mobile.OrderScreenStyle"), out res)) r.OrderScreenStyle = res;
            }

            return r;
        }

        /// <summary>
        /// Checks the credentials through dbo.Mobile_UserLogin and builds a UserInfo from the first
        /// returned row. No row, or any exception such as a database error or a null in a column
        /// read with Convert.ToInt32 or Convert.ToBoolean, yields null.
        /// </summary>
        public static UserInfo LoginUser(string EmployeeNumber, string UserPassword)
        {
            UserInfo r = null;
            string connectString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection myConnection = new SqlConnection(connectString))
                {
                    myConnection.Open();
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandText = "dbo.Mobile_UserLogin";
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add(new SqlParameter("@EmployeeNumber", EmployeeNumber));
                    myCommand.Parameters.Add(new SqlParameter("@UserPassword", UserPassword));

                    SqlDataReader rd = myCommand.ExecuteReader();
                    if (rd != null)
                    {
                        if (rd.Read())
                        {
                            r = new UserInfo();
                            // -1 marks the screen style as not yet loaded; LoginUser(Page) fills
                            // it from configuration on first use.
                            r.OrderScreenStyle = -1;
                            r.StoreCode = Convert.ToString(rd["StoreCode"]).Trim();
                            r.UserID = Convert.ToInt32(rd["UserID"]);
                            r.UserName = string.Format("{0}", rd["UserName"]).Trim();
                            r.IsCustomer = Convert.ToBoolean(rd["IsCustomer"]);
                            r.RoleID = Convert.ToInt32(rd["RoleID"]);
                            r.PriceShowType = Convert.ToInt32(rd["PriceShowType"]);
                            r.FlagShowTakeOutButton = Convert.ToBoolean(rd["FlagShowTakeOutButton"]);
                            r.FlagShowSoldOutProduct = Convert.ToBoolean(rd["FlagShowSoldOutProduct"]);
                            r.FlagShowCheckOutButton = Convert.ToBoolean(rd["FlagShowCheckOutButton"]);
                            r.FlagHiddenOption = Convert.ToBoolean(rd["FlagHiddenOption"]);
                            r.FlagHiddenAmountOrder = Convert.ToBoolean(rd["FlagHiddenAmountOrder"]);
                            // The two payment flags are read as text, so both a numeric 1 and a
                            // case-insensitive "true" count as set, while a null column formats to
                            // an empty string and becomes false instead of throwing like the
                            // Convert calls above.
                            string v1 = string.Format("{0}", rd["FlagCheckOutByAliPay"]);
                            string v2 = string.Format("{0}", rd["FlagCheckOutByWeiXin"]);
                            if (v1 == "1" || v1.ToLower() == "true")
                            {
                                r.FlagCheckOutByAliPay = true;
                            }
                            else
                            {
                                r.FlagCheckOutByAliPay = false;
                            }
                            if (v2 == "1" || v2.ToLower() == "true")
                            {
                                r.FlagCheckOutByWeiXin = true;
                            }
                            else
                            {
                                r.FlagCheckOutByWeiXin = false;
                            }
                        }
                        rd.Close();
                        rd.Dispose();
                    }
                    myCommand.Dispose();
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
            catch (Exception)
            {
                r = null;
            }
            return r;
        }

        /// <summary>
        /// Encodes each character as its two UTF-16 little-endian bytes in two-digit uppercase hex,
        /// low byte first, so "AB" becomes "41004200" and every character adds four digits; jiemi
        /// reverses it.
        /// </summary>
        public static string jiami(string Str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Str.Length; i++)
            {
                byte[] s = System.Text.Encoding.Unicode.GetBytes(Str[i].ToString());
                sb.AppendFormat("{0:X2}{1:X2}", s[0], s[1]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Reads four hex digits per pass, two for the low byte and two for the high byte, and
        /// appends the decoded character. Tracing "41004200": the limit j is 6, the pass starting
        /// at 0 yields A, the pass starting at 4 yields B, then i reaches 8 and the loop stops.
        /// </summary>
        public static string jiemi(string Str)
        {
            string result = string.Empty;
            try
            {
                int j = Str.Length - 2;
                for (int i = 0; i < j; i += 2)
                {
                    byte[] bts = new byte[2];
                    bts[0] = byte.Parse(int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    // The index moves here and again in the loop header, so each pass advances
                    // four digits.
                    i += 2;
                    bts[1] = byte.Parse(int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());

                    result += System.Text.Encoding.Unicode.GetString(bts);
                }
            }
            catch
            {
                // Any failure, such as a non-hex digit or a pair that runs past the end, discards
                // the partial result and returns the input unchanged; a null input comes back as
                // null.
                result = Str;
            }
            return result;
        }

        /// <summary>
        /// Returns the ConfigValue of the first row matching Key, read with ExecuteScalar. A
        /// missing row, an error or a database null all give an empty string, and a null Key is
        /// bound as an empty string.
        /// </summary>
        private static string GetValueFromConfig(string Key)
        {
            string Value = "";
            try
            {
                string connectString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection myConnection = new SqlConnection(connectString))
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandText = "select ConfigValue from IntelliConsole.dbo.Configuration where ConfigItem=@Key;";
                    myCommand.CommandType = CommandType.Text;
                    myCommand.Parameters.AddWithValue("@Key", Key ?? string.Empty);
                    myConnection.Open();
                    object s = myCommand.ExecuteScalar();
                    myCommand.Dispose();
                    if (s != null)
                    {
                        Value = s.ToString();
                    }
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
            catch
            {

            }
            return Value;
        }
    }

    /// <summary>
    /// Holds one signed-in user's account, permission flags and working state such as the chosen
    /// floor plan; the pages read it from the session through Func.LoginUser(Page).
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// Each instance gets a fresh SessionID and an empty WxID; the other reference properties,
        /// including GiftCardItems, start as null.
        /// </summary>
        public UserInfo()
        {
            SessionID = Guid.NewGuid();
            WxID = string.Empty;
        }
        public string StoreCode { get; set; }
        public int OrderStyle { get; set; }

        /// <summary>
        /// -1 after sign-in means not yet loaded; LoginUser(Page) replaces it from configuration.
        /// </summary>
        public int OrderScreenStyle { get; set; }
        public int TableID { get; set; }
        public string TableName { get; set; }
        public string People { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string WxID { get; set; }
        public int RoleID { get; set; }
        public bool IsCustomer { get; set; }
        public bool FlagShowSoldOutProduct { get; set; }
        public bool FlagShowCheckOutButton { get; set; }
        /// <summary>
        /// 微信在线关单
        /// </summary>
        public bool FlagCheckOutByWeiXin { get; set; }
        /// <summary>
        /// 支付宝在线关单
        /// </summary>
        public bool FlagCheckOutByAliPay { get; set; }

        public bool FlagShowTakeOutButton { get; set; }
        public bool FlagHiddenAmountOrder { get; set; }
        public bool FlagHiddenOption { get; set; }
        public int PriceShowType { get; set; }
        public Guid SessionID { get; set; }
        public string FloorPlan { get; set; }


        public decimal GiftCardBalance { get; set; }
        public decimal OnAccount { get; set; }

        public Dictionary<string, List<int>> GiftCardItems { get; set; }

        /// <summary>
        /// Window size in pixels; Default uses it to choose the number of table columns and the
        /// tile height, and a width of 0 still yields the minimum of three columns.
        /// </summary>
        public int WinWidth { get; set; }
        public int WinHeight { get; set; }
        public int SalesUserID { get; set; }
        public string SalesUserName { get; set; }
    }
}
