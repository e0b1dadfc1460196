/*
 * Renders the mobile page for editing product categories. After the login check, it calls one
 * stored procedure with the user's table, order style and session. It stores the second result
 * table in application state under "Category" and builds HTML for the two labels. Each category
 * becomes a text box wired to the client-side SaveCate handler, with arrows that call Swap with a
 * neighbour's ID, and a final empty box whose button calls SaveNew. Page_Load must run the login
 * check before ShowCategroyList, because the query reads fields of u.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BELVANIA.Business;

using System.Data.SqlClient;
namespace Velrebex.Mobile
{
    public partial class AddCategroy : System.Web.UI.Page
    {
        /// <summary>
        /// Logged-in user from Func.LoginUser; set in Page_Load and read by ShowCategroyList for
        /// the procedure parameters.
        /// </summary>
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            // A missing user or a UserID below 1 counts as not logged in; Response.Redirect ends
            // the request here, so ShowCategroyList never runs with a null u.
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }
            Title = "增加修改产品分类";
            ShowCategroyList();
        }
        protected void ShowCategroyList()
        {
            // Always sent as true on this page; nothing here checks application state first.
            bool FirstGeting = true;

            string conn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cn = new SqlConnection(conn))
                {
                    SqlCommand com = new SqlCommand();
                    com.Connection = cn;
                    com.CommandText = "dbo.Mobile_GetCategroyList";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    com.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    com.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    com.Parameters.Add(new SqlParameter("@IsFirstGeting", FirstGeting));
                    SqlDataAdapter da = new SqlDataAdapter(com);
                    DataSet ds = new DataSet();
                    // Fill opens and closes the connection itself; table 0 is passed to ShowTitle
                    // and table 1 holds the category rows.
                    da.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        ShowTitle(ds.Tables[0]);
                        if (ds.Tables.Count > 1)
                        {   
                            // The category table is shared across all sessions through application
                            // state and replaced on every load of this page.
                            Application["Category"] = ds.Tables[1];  
                            ShowCont(ds.Tables[1]);
                        }
                    }
                    com.Dispose();
                    cn.Close();
                    cn.Dispose();
                }

            }
            catch
            {
                // Any failure in the query or the rendering sends the user to the site root.
                Response.Redirect("/");
            }
        }

        private void ShowTitle(DataTable dt)
        {
            // The markup ignores dt and always renders only a back button that replaces the
            // location with MainMenu.aspx.
            lblTitle.Text = string.Format("<p class=Fs><input class='btn' type='button' onclick=\"Javascript:location.replace('MainMenu.aspx')\" value=\"返回\" /></p><br><hr><br>");
        }

        private void ShowCont(DataTable dt)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
            // Select() with no filter returns every row in the table's order, which is the
            // on-screen order the swap targets are taken from.
            DataRow[] rows = dt.Select();

            // With two or more rows, the first row gets only a down arrow, middle rows get both
            // arrows, and the last row gets only an up arrow. Each arrow passes its own ID and its
            // neighbour's ID to Swap, so for IDs 5, 8 and 9 the middle row renders Swap(8,5) and
            // Swap(8,9).
            if (rows.Length > 1)
            {   
                int l=rows.Length-1;
                sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" > </div><div class=\"alow\" onclick=\"Swap({1},{2})\">↓</div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(rows[0]["ProductCategoryName"])), rows[0]["ProductCategoryID"], rows[1]["ProductCategoryID"]);

                // Covers indexes 1 to Length-2, so it does not run at all when there are exactly
                // two rows.
                for (int i = 1; i < rows.Length-1; i++)
                {
                    sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" onclick=\"Swap({1},{2})\">↑</div><div class=\"alow\" onclick=\"Swap({1},{3})\">↓</div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(rows[i]["ProductCategoryName"])), rows[i]["ProductCategoryID"], rows[i - 1]["ProductCategoryID"], rows[i + 1]["ProductCategoryID"]);
                }

                sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" onclick=\"Swap({1},{2})\">↑</div><div class=\"alow\" > </div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(rows[l]["ProductCategoryName"])), rows[l]["ProductCategoryID"], rows[l-1]["ProductCategoryID"]);

                

            }
            else if (rows.Length>0)
            {
                // A single row gets two empty arrow cells because it has no neighbour to swap
                // with.
                sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" > </div><div class=\"alow\" > </div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(rows[0]["ProductCategoryName"])), rows[0]["ProductCategoryID"]);                
            }
            // The new-category input is appended after any rows, so it appears even when the
            // category table is empty.
            sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" id=\"NewCate\"  onchange=\"Change()\" ></input></div><div class=Fb><input class='btn2' type='button' ID='addnew' value=\"添加\" onclick=\"SaveNew()\" /></div><br><hr><br>");

            LblInfo.Text = sb.ToString();
        }
    }
}
