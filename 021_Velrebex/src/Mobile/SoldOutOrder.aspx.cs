/*
 * Lists the products of one category with their sold-out state and a button to toggle it.
 * ShowProductList reuses a product table cached application-wide under "Product". On the first
 * request it builds that table from the procedure's third result and adds a PinYin key built from
 * each name. ShowList filters products by CateID, checks each against the sold-out table and
 * writes the rows into LblInfo and the navigation into lblTitle.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;
using Microsoft.International.Converters.PinYinConverter;

namespace Velrebex.Mobile
{
    public class SoldOutOrder : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.Label LblInfo;

        UserInfo u = null;
        int CateID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }

            // An absent CateID becomes "0", which is 0, and "5" becomes "05", which is 5;
            // non-numeric text throws outside any try.
            CateID = Convert.ToInt32(string.Format("0{0}", Request.QueryString["CateID"]));

            ShowProductList();
        }
        protected void ShowProductList()
        {
            // Stays true only when no product table is cached yet. It is passed to the procedure
            // and decides whether table 2 is read and cached.
            bool IsFirstGeting = true;
            DataTable dtTableInfo = null;
            DataTable dtProduct = null;
            DataTable dt = null;
            DataTable dtIgnore = null;
            DataTable dtSalesOut = null;
            // The cached table is shared by all users and requests, so once stored it is reused
            // whatever this user's TableID or SessionID.
            object ProductTable = Application.Get("Product");
            if (ProductTable != null)
            {
                IsFirstGeting = false;
                dtProduct = (DataTable)ProductTable;
            }

            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection Conn = new SqlConnection(connectionString))
                {
                    using (SqlCommand Cmd = new SqlCommand())
                    {
                        Cmd.Connection = Conn;
                        Cmd.CommandText = "dbo.Mobile_GetProductList";
                        Cmd.CommandType = CommandType.StoredProcedure;
                        Cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        Cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        Cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        Cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));

                        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
                        DataSet ds = new DataSet();
                        Adapter.Fill(ds);

                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dtTableInfo = ds.Tables[0];
                            // Table 1 is the sold-out list, read on every request even when the
                            // products come from the cache.
                            dtSalesOut = ds.Tables[1];
                            if (IsFirstGeting)
                            {
                                dtProduct = ds.Tables[2];
                                dtProduct.Columns.Add("PinYin", typeof(string));

                                DataRow[] proRows = dtProduct.Select();
                                foreach (DataRow proRow in proRows)
                                {
                                    List<string> pinyins = GetFirstPinyin2(proRow["ProductName"].ToString());
                                    string en = ",";
                                    foreach (string str in pinyins)
                                    {
                                        en += str;
                                    }
                                    // The key is a comma, then the initials, then ProductNumber. A
                                    // two-character name with initials x and y and number P01
                                    // gives ",xyP01".
                                    en += proRow["ProductNumber"].ToString();
                                    proRow["PinYin"] = en;
                                }

                                Application.Add("Product", dtProduct);
                            }
                            ShowList(dtTableInfo, dtProduct, dtSalesOut);
                        }
                        Cmd.Dispose();
                    }
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            catch
            {
                // Any exception in the query, the table setup or ShowList sends the browser to the
                // site root.
                Response.Redirect("/");
            }
        }


        /// <summary>
        /// Returns the initials of a name after converting it to Simplified Chinese. ASCII letters
        /// and digits are kept as they are. Each character in U+4E00–U+9FA5 adds the first letter
        /// of each of its distinct readings. Other characters are dropped. Because AddPinYing adds
        /// an entry only to an empty list, the result holds at most one string, and several
        /// readings of one character are appended one after another.
        /// </summary>
        public static List<string> GetFirstPinyin2(string str)
        {
            List<string> result = new List<string>();
            string newStr = GetSimplified(str);
            foreach (char obj in newStr)
            {
                try
                {
                    if (Regex.IsMatch(obj.ToString(), "[a-zA-Z0-9]"))
                    {
                        AddPinYing(result, obj.ToString());
                        continue;
                    }

                    if (Regex.IsMatch(obj.ToString(), @"[\u4e00-\u9fa5]"))
                    {

                        ChineseChar chineseChar = new ChineseChar(obj);
                        List<string> pinyins = new List<string>();
                        for (int i = 0; i < chineseChar.PinyinCount; i++)
                        {
                            string s = chineseChar.Pinyins[i];
                            if (!string.IsNullOrEmpty(s))
                            {
                                string result2 = s.Substring(0, 1);
                                // Only first letters are compared, so two readings that share an
                                // initial add it once.
                                if (!pinyins.Contains(result2))
                                {
                                    pinyins.Add(result2);
                                    AddPinYing(result, result2);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // If handling a character throws, the character itself is appended instead.
                    AddPinYing(result, obj.ToString());
                }
            }
            return result;
        }

        public static string GetSimplified(string str)
        {
            str = ChineseConverter.Convert(str, ChineseConversionDirection.TraditionalToSimplified);
            return str;
        }

        /// <summary>
        /// Adds obj as the first entry of an empty list; otherwise appends it to every existing
        /// entry.
        /// </summary>
        private static void AddPinYing(List<string> r, string obj)
        {
            if (r.Count == 0)
            {
                r.Add(obj);
            }
            else
            {
                for (int i = 0; i < r.Count; i++)
                {
                    r[i] = r[i] + obj;
                }
            }
        }

        private void ShowList(DataTable dtTableInfo, DataTable dtProduct, DataTable dtSalesOut)
        {
            StringBuilder str = new StringBuilder();

            // Expects a "Category" table already stored in Application state. A missing table or a
            // CateID with no category row throws, and ShowProductList's catch turns that into a
            // redirect.
            DataTable dtCategory = (DataTable)Application.Get("Category");
            DataRow[] dtNameRows = dtCategory.Select(string.Format("ProductCategoryID='{0}'", CateID));
            str.AppendFormat(string.Format("<div class=cat><br> {0}</div>", dtNameRows[0]["ProductCategoryName"]));

            DataRow[] rows = dtProduct.Select(string.Format("ProductCategoryID='{0}'", CateID));
            if (rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    int productId = Convert.ToInt32(row["ProductID"]);
                    string str1 = string.Format("{0}", row["ProductName"]);

                    double price = Convert.ToDouble(row["Price"]);
                    // Default double formatting drops trailing zeros, so a price of 12.50 shows as
                    // ￥12.5.
                    string str2 = string.Format("￥{0}", price);

                    // A product counts as sold out when any row of the sold-out table carries its
                    // ID.
                    DataRow[] dtSoldOutRow = dtSalesOut.Select("ProductID='" + productId + "'");
                    bool isSoldOut = dtSoldOutRow.Length > 0;

                    str.AppendLine("<div class=h100>");
                    str.AppendLine("<hr width=99%>");
                    str.AppendLine("</div>");
                    str.AppendLine("<div class=s100>");

                    string strClass = string.Empty;
                    if (isSoldOut)
                    {
                        str2 += " 已沽清";
                        // Time and user name are extras. A CreatedTime that does not convert to a
                        // date leaves them out but keeps the sold-out label.
                        try
                        {
                            str2 += string.Format("({0} {1})", Convert.ToDateTime(dtSoldOutRow[0]["CreatedTime"]).ToShortTimeString(), dtSoldOutRow[0]["UserName"]);
                        }
                        catch
                        {

                        }
                        // Both buttons call the same client SetSoldOut with the product ID. Only
                        // the colour class and label differ by state: 解除沽清 to lift the sold-out
                        // mark, 设为沽清 to set it.
                        strClass = string.Format("<input id='Product_{0}' class=btnRed  type=\"button\"  onclick=\"Javascript:SetSoldOut({0})\" value=\"解除沽清\" />", productId);
                    }
                    else
                    {
                        strClass = string.Format("<input id='Product_{0}' class=btnGreen  type=\"button\"  onclick=\"Javascript:SetSoldOut({0})\" value=\"设为沽清\" />", productId);
                    }

                    // Names shorter than 8 characters get class s30, longer ones s302; the rest of
                    // the markup is the same.
                    if (str1.Length < 8)
                    {

                        str.AppendFormat("<div class=s30>{1}<br>{2}</div><div class=s30s>{3}</div>", productId, str1, str2, strClass);
                    }
                    else
                    {
                        str.AppendFormat("<div class=s302>{1}<br>{2}</div><div class=s30s>{3}</div>", productId, str1, str2, strClass);
                    }

                    str.AppendLine("</div>");
                }
            }

            this.lblTitle.Text = string.Format("<input  class=\"btn\" type=\"button\"  onclick=\"Javascript:location.replace('SoldOutCategroy.aspx')\" value=\"返回分类\" /><input class='btn' type='button' onclick=\"Javascript:location.replace('SoldOutList.aspx')\" value=\"沽清列表\" />");
            this.LblInfo.Text = str.ToString();
        }
    }
}
