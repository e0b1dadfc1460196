/*
 * Renders, for a logged-in user, the products that Mobile_GetProductByAD returns for the user's
 * table, as a JavaScript object literal assigned to the page variable Datas. The first result set
 * gives one entry per product. The second gives price rows, which are matched to products by
 * ProductID and nested under each product's Prices array. Users without a positive UserID are sent
 * to the site root by script before any query runs. An empty product result redirects to
 * ShowOrderInfo.aspx instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Velrebex
{
    public class Ad : System.Web.UI.Page
    {
        public UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            // Response.End stops the page here, so the query below runs only for a user with a
            // positive UserID.
            if (u.UserID < 1)
            {
                Response.Write("<script language='javascript' type='text/javascript'>location.replace('/');</script>");
                Response.End();
            }
            StringBuilder Sb = new StringBuilder();
            try
            {
                // The DataSet is filled inside the inner try. If Fill throws, the set has no
                // tables, and the check after the using blocks takes the redirect branch.
                DataSet ds = new DataSet();
                string sqlValidCode = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection Connection = new SqlConnection(sqlValidCode))
                {
                    using (SqlCommand Command = new SqlCommand())
                    {
                        Command.Connection = Connection;
                        Command.CommandText = "[Mobile_GetProductByAD]";
                        Command.CommandType = System.Data.CommandType.StoredProcedure;
                        try
                        {
                            Command.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                            SqlDataAdapter ad = new SqlDataAdapter(Command);
                            ad.Fill(ds);
                            Command.Dispose();
                        }
                        catch (Exception x)
                        {
                            Sb.Append("{'ErrCode':101,'ErrMsg':'" + x.Message + "'}");
                        }
                    }

                    Connection.Close();
                    Connection.Dispose();
                }
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    DataRow[] dr1 = ds.Tables[0].Select();
                    if (dr1.Length > 0)
                    {
                        // The product part uses single-quoted keys, so this is a JavaScript
                        // literal rather than strict JSON. That works because the text is written
                        // inside a script tag and evaluated as code.
                        Sb.Append("{");
                        Sb.Append("'ErrCode':0,");
                        Sb.Append("'Data':[");
                        StringBuilder Sb1 = new StringBuilder();
                        for (int i = 0; i < dr1.Length; i++)
                        {
                            // Each product and each price is written with a leading comma, and the
                            // first character is removed after the loop. For two products,
                            // ',{A},{B}' becomes '{A},{B}'.
                            Sb1.Append(",{");
                            #region 产品结构
                            Sb1.AppendFormat("'ProductID':{0},", dr1[i]["ProductID"]);
                            Sb1.AppendFormat("'FlagIsCombo':{0},", Convert.ToBoolean(dr1[i]["FlagIsCombo"]) ? 1 : 0);
                            Sb1.AppendFormat("'FlagModifier':{0},", Convert.ToBoolean(dr1[i]["FlagModifier"]) ? 1 : 0);
                            Sb1.AppendFormat("'FlagAutoSetOption':{0},", Convert.ToBoolean(dr1[i]["FlagAutoSetOption"]) ? 1 : 0);
                            Sb1.AppendFormat("'DefaultOptionCategoryID':{0},", dr1[i]["DefaultOptionCategoryID"]);
                            // Text columns go through JavaScriptStringEncode, so quotes and line
                            // breaks in product data cannot end the single-quoted value early.
                            Sb1.AppendFormat("'ImgName':'{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(dr1[i]["ImgName"])));
                            Sb1.AppendFormat("'ImgSrc':'img/Product/i/{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(dr1[i]["ImgSrc"])));
                            Sb1.AppendFormat("'Desc':'{0}',", HttpUtility.JavaScriptStringEncode(Convert.ToString(dr1[i]["Desc"])));
                            #endregion

                            #region 产品时价结构
                            Sb1.AppendFormat("'Prices':[");
                            StringBuilder Sb2 = null;
                            // A database NULL formats to an empty string. Any non-empty
                            // SoldOutUserID marks the product sold out, and it gets one
                            // placeholder price whose ID, price and quantity are all 0 in place of
                            // its real prices.
                            if ((string.Format("{0}", dr1[i]["SoldOutUserID"])).Length > 0)
                            {
                                Sb2 = new StringBuilder();
                                Sb2.Append("{");
                                Sb2.Append("\"PriceTypeName\":\"卖完了\",\"PriceTypeID\":0,\"Price\":0,\"Qty\":0");
                                Sb2.Append("}");
                                Sb1.Append(Sb2.ToString());
                            }
                            else
                            {
                                Sb2 = new StringBuilder();
                                DataRow[] dr = ds.Tables[1].Select("ProductID='" + dr1[i]["ProductID"].ToString() + "'");

                                for (int j = 0; j < dr.Length; j++)
                                {
                                    // An empty or NULL Qty is sent as 0, and a Price that does not
                                    // parse also becomes 0.
                                    string dd = string.Format("{0}", dr[j]["Qty"]);
                                    if (dd.Length < 1) dd = "0";

                                    double price = 0;
                                    double.TryParse(dr[j]["Price"].ToString(), out price);
                                    string ppName = "";
                                    // Price type 1 gets an empty name. Higher types get their name
                                    // after a slash, e.g. PriceTypeID 2 named Large gives
                                    // '/Large'.
                                    if (Convert.ToInt32(dr[j]["PriceTypeID"]) > 1)
                                    {
                                        ppName = "/" + dr[j]["PriceTypeName"].ToString();
                                    }
                                    Sb2.Append(",{");
                                    Sb2.AppendFormat("\"PriceTypeName\":\"{3}\",\"PriceTypeID\":{0},\"Price\":{1},\"Qty\":{2}", dr[j]["PriceTypeID"], price, dd, ppName);
                                    Sb2.Append("}");
                                }
                                // This drops the first price's leading comma. With no matching
                                // price rows the buffer stays empty, and Prices is an empty array.
                                if (Sb2.Length > 0) { Sb2.Remove(0, 1); }
                                Sb1.Append(Sb2.ToString());
                            }
                            Sb1.Append("]}");
                            #endregion
                        }

                        if (Sb1.Length > 0) { Sb1.Remove(0, 1); }
                        Sb.Append(Sb1.ToString());
                        Sb.Append("]");
                        Sb.Append("}");
                    }
                    else
                    {
                        Response.Redirect("ShowOrderInfo.aspx");
                    }
                }
                else
                {
                    Response.Redirect("ShowOrderInfo.aspx");
                }
            }
            catch (Exception x)
            {
                // Other failures yield an error object with ErrCode 100, which is still assigned
                // to Datas below.
                Sb.Append("{'ErrCode':100,'ErrMsg':'" + x.Message + "'}");
            }
            Response.Write("<script language='javascript' type='text/javascript'>var Datas=" + Sb.ToString() + ";</script>");
        }
    }
}
