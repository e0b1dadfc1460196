/*
 * Shows a logged-in user the product categories as tappable blocks, with a back button to
 * MainMenu.aspx. Page_Load resolves the user and then ShowCategroyList calls the
 * Mobile_GetCategroyList stored procedure with the user's table, order style and session. The
 * first result table triggers the header and the second becomes the block list, which is also
 * stored in Application state under "Category" for every request of the application to read.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BELVANIA.Business;
namespace Velrebex.Mobile
{
    public partial class AddProductSelectCategroy : System.Web.UI.Page
    {
        /// <summary>
        /// Set by Page_Load before ShowCategroyList runs; its TableID, OrderStyle and SessionID
        /// become the procedure parameters.
        /// </summary>
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);

            if (u == null || u.UserID < 1)
            {
                // Redirect without a second argument ends the response, so nothing is queried for
                // an unknown or non-positive user.
                Response.Redirect("/Login.aspx");
            }

            this.Title = "选择产品分类";

            ShowCategroyList();
        }
        protected void ShowCategroyList()
        {
            bool IsFirstGeting = true;
            string ConnStr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnStr))
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        Connection = conn,
                        CommandText = "dbo.Mobile_GetCategroyList",
                        CommandType = CommandType.StoredProcedure
                    };

                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));
                        SqlDataAdapter ad = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        ad.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ShowTitle(ds.Tables[0]);
                            if (ds.Tables.Count > 1)
                            {
                                // Overwritten on every load, so the application-wide copy holds
                                // the latest request's result.
                                Application["Category"] = ds.Tables[1];
                                ShowCont(ds.Tables[1]);
                            }
                        }

                        cmd.Dispose();
                    }

                    conn.Close();
                    conn.Dispose();
                }
            }
            catch
            {
                // Any failure while querying or rendering sends the user to the site root.
                Response.Redirect("/");
            }
        }
        private void ShowTitle(DataTable dt)
        {            
            // The DataTable argument is not read; apart from the q query value, which is encoded
            // as a JavaScript string literal and exposed to page script as Purl, the header is
            // fixed.
            lblTitle.Text = string.Format("<p class=Fs><input class='btn' type='button' onclick=\"Javascript:location.replace('MainMenu.aspx')\" value=\"返回\" /></p><script>var Purl='{0}';</script>", HttpUtility.JavaScriptStringEncode(Request["q"]));
        }
        private void ShowCont(DataTable dt)
        {
            StringBuilder s = new StringBuilder();
            DataRow[] rows = dt.Select(); ;

            for (int i = 0; i < rows.Length; i++)
            {

                // Picks the CSS class by name length: 3 characters gives c3g, 4 or 5 gives c3gm, 6
                // or more gives c3gs. Each block calls the page script p with the category ID.
                if (rows[i]["ProductCategoryName"].ToString().Length < 4)
                {
                    s.AppendFormat("<div class=\"c3g\" onClick=\"p('{0}')\">{1}</div>", rows[i]["ProductCategoryID"], rows[i]["ProductCategoryName"]);
                }
                else if (rows[i]["ProductCategoryName"].ToString().Length < 6)
                {
                    s.AppendFormat("<div class=\"c3gm\" onClick=\"p('{0}')\">{1}</div>", rows[i]["ProductCategoryID"], rows[i]["ProductCategoryName"]);
                }
                else
                {
                    s.AppendFormat("<div class=\"c3gs\" onClick=\"p('{0}')\">{1}</div>", rows[i]["ProductCategoryID"], rows[i]["ProductCategoryName"]);
                }
            }
            LblInfo.Text = s.ToString();
        }
    }
}
