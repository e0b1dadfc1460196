/*
 * Lists the option items of one option category so a signed-in user can rename, reorder and add
 * them. Page_Load turns away anonymous users, reads CateID from the query string and publishes it
 * to client script. It then has ShowTitle draw the back button and ShowCategroyList load all
 * option data through dbo.Mobile_GetOptionForProductNumber. The second result table is stored in
 * Application["Option"], the key opdiv reads as its shared cache, and ShowCont filters it by
 * CateID into one editable row per item plus an empty row for a new item.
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
using System.Data.SqlClient;

namespace Velrebex.Mobile
{
    public partial class AddOption : System.Web.UI.Page
    {
        private UserInfo u = null;
        /// <summary>
        /// Set in Page_Load before ShowCategroyList runs, because ShowCont filters rows by it; it
        /// stays 0 until then.
        /// </summary>
        Int32 CateID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Response.Redirect ends the response, so nothing below runs for an anonymous
                // user.
                Response.Redirect("/Login.aspx");
            }
            // A missing CateID formats to an empty string, which Convert.ToInt32 rejects with a
            // FormatException; this line is outside any try block.
            CateID = Convert.ToInt32(string.Format("{0}", Request.QueryString["CateID"]));
            Response.Write("<script>");
            Response.Write("var CateID='" + CateID + "';");
            Response.Write("</script>");

            Title = "增加修改菜品备注分类";
            ShowTitle();
            ShowCategroyList();
        }
        protected void ShowCategroyList()
        {
            string strCon = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    //存储过程初始化
                    using (SqlCommand myCommand = new SqlCommand())
                    {
                        myCommand.Connection = conn;
                        myCommand.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                        myCommand.CommandType = CommandType.StoredProcedure;

                        SqlDataAdapter da = new SqlDataAdapter(myCommand);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        // Only the second result set is used; with fewer than two tables the cache
                        // keeps its old value and no item rows or new-item box are drawn.
                        if (ds != null && ds.Tables.Count > 1)
                        {
                            // Each load replaces the application-wide option table, so opdiv,
                            // which reads this key as a cache, uses this fresher copy.
                            Application["Option"] = ds.Tables[1];
                            ShowCont(ds.Tables[1]);

                        }
                        myCommand.Dispose();
                    }
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch
            {
                // Any database or rendering error sends the user to the site root instead of
                // showing an error.
                Response.Redirect("/");
            }
        }

        private void ShowTitle()
        {
            lblTitle.Text = string.Format("<p class=Fs><input class='btn' type='button' onclick=\"Javascript:location.replace('AddOptionSelectCategroy.aspx')\" value=\"返回\" /></p><br><hr><br>");
        }

        private void ShowCont(DataTable dt)
        {

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Rows keep the table's order, and that order decides the arrows below. Example: items
            // 7, 9, 4 give row 7 a down arrow Swap(7,9), row 9 an up arrow Swap(9,7) and a down
            // arrow Swap(9,4), and row 4 an up arrow Swap(4,9).
            DataRow[] drCFunc = dt.Select(string.Format("OptionCategoryID='{0}'", CateID));
            if (drCFunc.Length > 1)
            {
                Int32 L = drCFunc.Length - 1;
                sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" > </div><div class=\"alow\" onclick=\"Swap({1},{2})\">↓</div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(drCFunc[0]["OptionItemName"])), drCFunc[0]["OptionItemID"], drCFunc[1]["OptionItemID"]);
                for (int i = 1; i < drCFunc.Length - 1; i++)
                {
                    sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" onclick=\"Swap({1},{2})\">↑</div><div class=\"alow\" onclick=\"Swap({1},{3})\">↓</div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(drCFunc[i]["OptionItemName"])), drCFunc[i]["OptionItemID"], drCFunc[i - 1]["OptionItemID"], drCFunc[i + 1]["OptionItemID"]);
                }
                sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" onclick=\"Swap({1},{2})\">↑</div><div class=\"alow\" > </div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(drCFunc[L]["OptionItemName"])), drCFunc[L]["OptionItemID"], drCFunc[L - 1]["OptionItemID"]);
            }
            else if (drCFunc.Length > 0)
            {
                // A single item gets blank arrow cells because there is nothing to swap it with.
                sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div><div class=\"alow\" > </div><div class=\"alow\" > </div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(drCFunc[0]["OptionItemName"])), drCFunc[0]["OptionItemID"]);
            }
            // Always appended, so even a category with no items offers the new-item box.
            sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" id=\"NewOption\" type=\"text\"  onchange=\"Change()\" ></input></div><div class=Fb><input class='btn2' type='button' ID='addnew' value=\"添加\" onclick=\"SaveNew()\" /></div><br><hr><br>");
            LblInfo.Text = sb.ToString();
        }
        
    }
}
