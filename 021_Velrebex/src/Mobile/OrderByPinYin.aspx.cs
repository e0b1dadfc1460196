/*
 * Builds the pinyin ordering page for a table from one stored procedure. It returns table info,
 * items, options, sold-out products and, on first use, the full product list. The product list is
 * cached in application state under "Product" and shared by all requests. On the first load, each
 * product gets a PinYin column holding every possible initial-letter spelling of its name, plus
 * its number and name. Later loads reuse the cached table and tell the procedure not to send it
 * again. ShowList then writes the table name, the page title and a script block of client
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BELVANIA.Business;
using Microsoft.International.Converters.PinYinConverter;
using System.Text.RegularExpressions;
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;


namespace Velrebex.Mobile
{
    public partial class OrderByPinYin : System.Web.UI.Page
    {
        UserInfo u = null; 
        /// <summary>
        /// Never assigned in this class, so the script block always reports 0 for CateID.
        /// </summary>
        int CateID = 0;
        string OrderID = string.Empty;
        DateTime st = DateTime.Now;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Redirect ends the request, so ShowProductList never runs with a null u.
                Response.Redirect("Login.aspx");
            }           
            ShowProductList();
        }
        #region  显示未下单的产品列表

        protected void ShowProductList()
        {
            bool FirstGeting = true;
            DataTable dtTableInfo = null;
            DataTable dtProduct = null;
            DataTable dtItems = null;
            DataTable dtOptions = null;
            DataTable dtSalesOut = null;
            Object pObject = null;
            // A cached product table means an earlier request already built it, so FirstGeting is
            // turned off and the procedure is told not to return it.
            pObject = Application.Get("Product");
            if (pObject != null)
            {
                FirstGeting = false;
                dtProduct = (DataTable)pObject;
            }

            string conn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cn = new SqlConnection(conn))
                {
                    SqlCommand com = new SqlCommand();
                    com.Connection = cn;
                    com.CommandText = "dbo.Mobile_GetProductListByAll";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    com.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    com.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    com.Parameters.Add(new SqlParameter("@IsFirstGeting", FirstGeting));
                    SqlDataAdapter da = new SqlDataAdapter(com);
                    DataSet ds = new DataSet();
                    // Expected result sets are 0 table info, 1 items, 2 options, 3 sold-out
                    // products and, only when FirstGeting is true, 4 the product list.
                    da.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        dtTableInfo = ds.Tables[0];
                        dtItems = ds.Tables[1];
                        dtOptions = ds.Tables[2];
                        dtSalesOut = ds.Tables[3];
                        if (FirstGeting)
                        {
                            dtProduct = ds.Tables[4];
                            dtProduct.Columns.Add("PinYin",typeof(string));
                            
                            DataRow[] rows = dtProduct.Select();
                            foreach (DataRow row in rows)
                            {
                                // For a name whose spellings come back as "kl" and "ky" and a
                                // product number of 12, the column becomes "kl,ky,12," followed by
                                // the name itself.
                                List<string> l =GetFirstPinyin2(row["ProductName"].ToString());
                                string RealPinyin = "";
                                foreach(string s in l)
                                {
                                    RealPinyin = RealPinyin + s + ",";
                                }
                                RealPinyin = RealPinyin + row["ProductNumber"].ToString() +"," + row["ProductName"].ToString();
                                row["PinYin"] = RealPinyin;
                                
                            }
                            Object pObject1 = Application["Product"];  
                            if (pObject1 == null)  
                            {  
                                // Add and the indexer both store the table; the null check only
                                // chooses which call is used.
                                Application.Add("Product", dtProduct);  
                            }  
                            else  
                            {  
                                Application["Product"] = dtProduct;  
                            } 
                        }
                        ShowList(dtTableInfo, dtProduct, dtItems, dtOptions, dtSalesOut);
                    }
                    com.Dispose();
                    cn.Close();
                    cn.Dispose();
                }

            }
            catch
            {
                // Any exception, including a missing result table, redirects to the site root.
                Response.Redirect("/");
            }
        }
        #region 获取拼音首字母
        /// <summary>
        /// Builds every combination of initials: each character multiplies the list by its distinct
        /// initials. With result ["a","b"] and a character whose readings start with x and y, the
        /// result becomes ["ax","bx","ay","by"].
        /// </summary>
        public static List<string> GetFirstPinyin2(string str)
        {
            List<string> result = new List<string>();
            // Traditional characters are converted first, so both written forms of a name give the
            // same initials.
            string simplifiedstr = GetSimplified(str);
            foreach (char c in simplifiedstr)
            {
                try
                {
                    // Letters and digits are appended unchanged, keeping their case, to every
                    // combination built so far.
                    if (Regex.IsMatch(c.ToString(), "[a-zA-Z0-9]"))
                    {
                        List<string> temp = new List<string>();
                        foreach (string s in result)
                        {
                            temp.Add(s);
                        }
                        // The old combinations are copied out before clearing, because AddPinYing
                        // reads them while writing the new ones into result.
                        result.Clear();
                        AddPinYing(temp, result, c.ToString());
                        continue;
                    }
                    // Only characters in the range U+4E00 to U+9FA5 use the converter's readings;
                    // other characters, such as spaces or punctuation, add nothing.
                    if (Regex.IsMatch(c.ToString(), "[\u4E00-\u9FA5]"))
                    {
                        ChineseChar chineseChar = new ChineseChar(c);
                        List<string> templist = new List<string>();
                        List<string> temp = new List<string>();
                        foreach (string s in result)
                        {
                            temp.Add(s);
                        }
                        result.Clear();
                        for (int i = 0; i < chineseChar.PinyinCount; i++)
                        {
                            string t = chineseChar.Pinyins[i];
                            if (!string.IsNullOrEmpty(t))
                            {
                                string firstPingYin = t.Substring(0, 1);
                                // templist keeps first letters distinct, so two readings starting
                                // with the same letter add only one branch.
                                if (!templist.Contains(firstPingYin))
                                {
                                    templist.Add(firstPingYin);
                                    AddPinYing(temp, result, firstPingYin);
                                }
                            }
                        }
                    }


                }
                catch
                {
                    List<string> temp = new List<string>();
                    foreach (string s in result)
                    {
                        temp.Add(s);
                    }
                    result.Clear();
                    AddPinYing(temp, result, c.ToString());
                    //字典中没有的字，当做英文、数字或其他处理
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
        /// With no existing combinations, obj starts the first one; otherwise obj is appended to
        /// each, keeping their order.
        /// </summary>
        private static void AddPinYing(List<string> Rt, List<string> r, string obj)
        {
            if (Rt.Count == 0)
                r.Add(obj);
            else
                for (int i = 0; i < Rt.Count; i++)
                    r.Add(Rt[i] + obj);

        }
        #endregion
        //显示数据区
        private void ShowList(DataTable dtTableInfo, DataTable dtProduct, DataTable dtItems, DataTable dtOptions, DataTable dtSalesOut)
        {

            //显示已售清的产品
            string productids = ",";
            // Sold-out IDs are joined into a comma-wrapped list such as ",3,7,"; an empty table
            // leaves just ",".
            DataRow[] rows2 = dtSalesOut.Select();
            if (rows2 != null && rows2.Length > 0)
            {
                for (int i = 0; i < rows2.Length; i++)
                {
                    productids = productids + rows2[i]["ProductID"].ToString() + ",";
                }
            }

            // An empty table-info result throws on rows1[0], and the caller's catch turns that
            // into a redirect.
            DataRow[] rows1 = dtTableInfo.Select();
            TableValue.InnerHtml = rows1[0]["TableName"].ToString();
            Title = string.Format("台号:{0} {1}下单",rows1[0]["TableName"], u.UserName);

            // Booleans are written as 1 or 0, so the client script receives numbers rather than
            // True or False.
            Response.Write(string.Format("<Script>var CateID='{0}';var HiddenOption={1};var IsCustomer={2};var SalesOut='{3}';var PriceShowType={4};var ShowTakeOutButton={5};var FlagToGo=0;</Script>", CateID, u.FlagHiddenOption ? 1 : 0, u.IsCustomer ? 1 : 0, productids, u.PriceShowType, u.FlagShowTakeOutButton ? 1 : 0));
        }
        #endregion



    }
}
