/*
 * Lists the product categories for the logged-in user's table, each image linking to addimg.aspx
 * to replace that category's picture. Page_Load checks the login, then ShowTitle sets the title
 * and back button. ShowProductList then calls Mobile_GetCategroyList and hands the second result
 * set to ShowCont, which writes the HTML into LblInfo.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace Velrebex.Mobile
{
    public partial class AddCategroyImg : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            // A missing user or a non-positive UserID ends here with a redirect to the login page.
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }

            ShowTitle();
            ShowProductList();
        }

        protected void ShowProductList()
        {
            // The @IsFirstGeting parameter is always sent as true from this page.
            bool IsFirstGeting = true;
            DataTable dt = null;
            string sqlValidCode = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection Connection = new SqlConnection(sqlValidCode))
                {
                    using (SqlCommand Command = new SqlCommand())
                    {
                        Command.Connection = Connection;
                        Command.CommandText = "dbo.Mobile_GetCategroyList";
                        Command.CommandType = CommandType.StoredProcedure;
                        Command.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        Command.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        Command.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        Command.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));
                        SqlDataAdapter ad = new SqlDataAdapter(Command);
                        DataSet ds = new DataSet();
                        ad.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // Category rows come from the second result set; the first is not used
                            // here.
                            dt = ds.Tables[1];
                            ShowCont(dt);
                        }
                        Command.Dispose();
                    }
                    Connection.Close();
                    Connection.Dispose();
                }
            }
            catch
            {
                // Any failure in the query or in rendering sends the user to the site root.
                Response.Redirect("/");
            }
        }

        private void ShowTitle()
        {
            Title = "修改产品分类图片";
            lblTitle.Text = string.Format("<input class='btn' type='button' onclick=\"Javascript:location.replace('MainMenu.aspx')\" value=\"返回\" /><hr>");
        }
        private void ShowCont(DataTable dt)
        {
            StringBuilder Sb = new StringBuilder();
            DataRow[] dr = dt.Select();
            if (dr.Length > 0)
            {
                for (int i = 0; i < dr.Length; i++)
                {
                    string d = dr[i]["ProductCategoryName"].ToString();
                    string imgsrc = string.Format("{0}",dr[i]["ImageFile"]);
                    // A value shorter than three characters, including the empty string from a
                    // NULL column, falls back to Category.jpg. So does a name with no file under
                    // img/Category, so every row shows an image.
                    if (imgsrc.Length<3 || !File.Exists(Server.MapPath("../img/Category/" + imgsrc))) 
                    {
                        imgsrc = "Category.jpg";
                    }
                    // In the link, pid is always 0 and cid carries the category ID. typ=Category
                    // and the category name as pn are passed in the query string.
                    Sb.AppendFormat("<div ><div ><a href=\"javascript:location.replace('addimg.aspx?pid={2}&cid={3}&typ=Category&pn={1}')\" ><img border=\"0\" src=\"../img/Category/{0}\"  width=\"90\" height=\"80\"></a>{1}</div></div><hr>", imgsrc, d, 0, dr[i]["ProductCategoryID"]);
                }
            }
            LblInfo.Text = Sb.ToString();
        }
    }
}
