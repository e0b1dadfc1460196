/*
 * Builds the header of the table-ordering page. After the login check, dbo.Mobile_GetProductList
 * runs for the user's table, order style and session, and the first result table supplies the page
 * title, the navigation menu and the table and people fields. The product list comes from the
 * third result table and is cached in Application state under "Product". Once that cache exists,
 * @IsFirstGeting is sent as false and no third table is read. ShowProductList and ShowList read u,
 * so they must run after Page_Load has set it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velrebex.Mobile
{

    public partial class OrderByAll : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the logged-in user from Func.LoginUser. ShowList also writes the table name and
        /// head count back into it.
        /// </summary>
        public UserInfo u = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Response.Redirect with one argument ends the response, so ShowProductList never
                // runs for a visitor who is not logged in.
                Response.Redirect("Login.aspx");
            }
            ShowProductList();
        }

        protected void ShowProductList()
        {

            bool IsFirstGeting = true; /// 是否第一次获取
            DataTable dtTableInfo = null;
            DataTable dtProduct = null;
            DataTable dtSalesOutProduct = null;

            // Application state is shared by every session, so one cached product table serves all
            // users until something replaces or removes it.
            object o = Application.Get("Product");
            ///检查上一次所获取的产品数据是否还有效
            if (o != null)
            {
                DataTable d3 = (DataTable)o;
                IsFirstGeting = false;
                dtProduct = d3;
            }

            string cnStr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cn = new SqlConnection(cnStr))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.CommandText = "dbo.Mobile_GetProductList";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        // The result sets are read by position: 0 is table info, 1 is sold-out
                        // products, and 2 is products, which is read only when @IsFirstGeting is
                        // true.
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dtTableInfo = ds.Tables[0];
                            dtSalesOutProduct = ds.Tables[1];
                            if (IsFirstGeting)
                            {
                                dtProduct = ds.Tables[2];
                                // The freshly read table is stored so that later requests skip the
                                // product query. Add is used when the key is absent and the
                                // indexer when it exists.
                                object dt = Application["Product"];
                                if (dt == null)
                                {
                                    Application.Add("Product", dtProduct);
                                }
                                else
                                {
                                    Application["Product"] = dtProduct;
                                }
                            }
                            ShowList(dtTableInfo, dtProduct, dtSalesOutProduct);
                        }
                        cmd.Dispose();
                    }
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch
            {
                // Any exception from the query or from ShowList, such as a refused connection or a
                // missing result table or column, sends the user to the site root.
                Response.Redirect("/");
            }
        }
        private void ShowList(DataTable dtTableInfo, DataTable dtProduct, DataTable dtSalesOut)
        {
            // Select with no filter returns every row, but only the first row is read, so the
            // procedure must return at least one table-info row.
            DataRow[] dr = dtTableInfo.Select();
            if (u.OrderStyle == 89)///如果是卡支付类
            {
                // Zero is formatted as currency in the current culture and its first character is
                // taken as the symbol placed before the gift-card balance, e.g. "¥0.00" gives "¥".
                Title = string.Format("{0} {1}{2}", dr[0]["TableName"], (new decimal(0)).ToString("C2").Substring(0, 1), Func.GetGiftCardBalance(string.Format("{0}", u.SessionID)));
            }
            else
            {
                // Argument 1, the user name, comes first in the output, followed by the table name
                // from argument 0.
                Title = string.Format("{1} 台号:{0} 点单", dr[0]["TableName"], u.UserName);
            }
            StringBuilder s = new StringBuilder();
            // Customers get two links at 150% font size; staff get four links at 130%. Each link
            // uses location.replace, so the ordering page is not kept in browser history.
            if (u.IsCustomer) /// 如果是客户，不需要弹出版本
            {
                s.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"Categroy.aspx\")'><span  style='font-size:150%;'>返回</span></a></li>");
                s.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"ShowOrderInfo.aspx\")'><span  style='font-size:150%;'>查看订单</span></a></li>");
            }
            else
            {
                s.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"Categroy.aspx\")'><span  style='font-size:130%;'>返回</span></a></li>");
                s.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OrderByPinYin.aspx\")'><span  style='font-size:130%;'>快速下单</span></a></li>");
                s.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OpenItem.aspx\")'><span  style='font-size:130%;'>手写单</span></a></li>");
                s.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"ShowOrderInfo.aspx\")'><span  style='font-size:130%;'>查看订单</span></a></li>");
            }
            Menu.InnerHtml = s.ToString();
            // The same first table-info row feeds u and the visible TableValue and PeopleValue
            // controls.
            u.TableName = dr[0]["TableName"].ToString();
            u.People = dr[0]["NumberOfPeople"].ToString();
            PeopleValue.Value = u.People.ToString();
            TableValue.InnerHtml = string.Format("{0}", u.TableName);
        }
    }
}
