/*
 * Renders the mobile editor for option categories. After checking the logged-in user, it loads
 * every category through a stored procedure and caches the table in application state. It then
 * builds one editable row per category, with up and down swap arrows, and ends with a blank row
 * for adding a new category. Page_Load must run the login check before ShowCategroyList, and
 * ShowCont only builds markup from the table it is given.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Velrebex;

namespace Velrebex.Mobile
{
    public partial class AddOptionCategroy : System.Web.UI.Page
    {
        /// <summary>
        /// Set by Page_Load and used only for the login check.
        /// </summary>
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            // A missing user or a UserID below 1 sends the browser to the login page.
            if (u == null || u.UserID < 1)
                Response.Redirect("/Login.aspx");

            Title = "增加修改菜品备注分类";
			ShowTitle();
			ShowCategroyList();
        }
        protected void ShowCategroyList()
        {

            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
			// A failure in the query or in ShowCont redirects to the site root; the connection
			// string is read before this try.
			try
			{
            using (SqlConnection cnn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                    cmd.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                    // Application state is shared by every session, so each load of this page
                    // replaces the cached category table for all users.
                    Application["OptionCategory"] = ds.Tables[0];
                    ShowCont(ds.Tables[0]);
                    }
                    cmd.Dispose();
                }
                cnn.Close();
                cnn.Dispose();
            }
			}catch{Response.Redirect("/");}
 
        }


        private void ShowTitle()
        {
            // The button uses location.replace, so going back to MainMenu.aspx replaces this page
            // in the browser history instead of adding an entry.
            lblTitle.Text = string.Format(@"<p class=Fs><input class='btn' type='button' onclick=""Javascript:location.replace('MainMenu.aspx')"" value=""返回"" /></p><br><hr><br>");
        }
        private void ShowCont(DataTable dt)
        { 

            StringBuilder sb = new StringBuilder();
            // Select() with no filter keeps table order, which sets both the on-screen order and
            // the neighbour each arrow swaps with.
            DataRow[] drs = dt.Select();
            // With rows whose IDs are 5, 7 and 9, the first gets only a down arrow, Swap(5,7). The
            // middle gets Swap(7,5) and Swap(7,9), and the last gets only an up arrow, Swap(9,7).
            // An empty div keeps the arrow columns aligned.
            if (drs.Length > 1)
            {
                //最后一个
                int l = drs.Length - 1;
                //第一个和最后一个不一样
                sb.AppendFormat(@"<div class=""cate""><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveCate({1},this)""></input></div><div class=""alow"" > </div><div class=""alow"" onclick=""Swap({1},{2})"">↓</div></div><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[0]["OptionCategoryName"])), drs[0]["OptionCategoryID"], drs[1]["OptionCategoryID"]);
                for (int i = 1; i < drs.Length - 1; i++)
                {
                    sb.AppendFormat(@"<div class=""cate""><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveCate({1},this)""></input></div><div class=""alow"" onclick=""Swap({1},{2})"">↑</div><div class=""alow"" onclick=""Swap({1},{3})"">↓</div></div><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[i]["OptionCategoryName"])), drs[i]["OptionCategoryID"], drs[i - 1]["OptionCategoryID"], drs[i + 1]["OptionCategoryID"]);
                }
                sb.AppendFormat(@"<div class=""cate""><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveCate({1},this)""></input></div><div class=""alow"" onclick=""Swap({1},{2})"">↑</div><div class=""alow"" > </div></div><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[l]["OptionCategoryName"])), drs[l]["OptionCategoryID"], drs[l - 1]["OptionCategoryID"]);
            }
            else if (drs.Length > 0)
            {
                // A single category gets no arrows, since there is nothing to swap it with.
                sb.AppendFormat(@"<div class=""cate""><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveCate({1},this)""></input></div><div class=""alow"" > </div><div class=""alow"" > </div></div><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[0]["OptionCategoryName"])), drs[0]["OptionCategoryID"]);
            }
            // Always appended, so an empty table still shows the NewCate input and the add button
            // wired to SaveNew.
            sb.AppendFormat(@"<div class=""cate""><div class=""txt""><input class=""rs"" id=""NewCate"" type=""text""  onchange=""Change()"" ></input></div><div class=Fb><input class='btn2' type='button' ID='addnew' value=""添加"" onclick=""SaveNew()"" /></div><br><hr><br>");
            LblInfo.Text = sb.ToString();  

        }

    }
}
