/*
 * Lists option categories for a logged-in user. Page_Load checks the login and writes the back
 * button, then ShowCategroyList runs the Mobile_GetOptionForProductNumber procedure. It caches the
 * first result table in application state and passes it to ShowCont, which renders each
 * non-instruction category as a clickable div that opens AddOption.aspx with that category's ID.
 * Any database error redirects to the site root.
 */
using System;
using System.Configuration;
using System.Text;
using System.Data;
using System.Data.SqlClient;
namespace Velrebex.Mobile
{
    public partial class AddOptionSelectCategroy : System.Web.UI.Page
    {
        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }
            Title = "增加修改菜品备注分类";
            ShowTitle();
            ShowCategroyList();
        }
        protected void ShowCategroyList()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection Conn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = Conn;
                    cmd.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // The table is stored application-wide under OptionCategory, so every
                            // session reading that key sees the result of the latest load of this
                            // page.
                            Application["OptionCategory"] = ds.Tables[0];
                            ShowCont(ds.Tables[0]);
                        }
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    Conn.Close();
                    Conn.Dispose();
                }
            }
            catch
            {
                Response.Redirect("/");
            }
        }
        private void ShowTitle()
        {
            lblTitle.Text = string.Format("<p class=Fs><input class='btn' type='button' onclick=\"Javascript:location.replace('MainMenu.aspx')\" value=\"返回\" /></p><br><hr><br");
        }
        private void ShowCont(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            // Only rows whose FlagisInstruction equals '0' are shown, so a category with flag 1
            // gets no entry. An empty result leaves LblInfo empty.
            DataRow[] dr = dt.Select("FlagisInstruction='0'");
            for (int i = 0; i < dr.Length; i++)
            {
                // Format index {1} puts the category ID into the AddOption.aspx query string and
                // {0} is the visible name. Because location.replace is used, the list page is not
                // kept in browser history.
                sb.AppendFormat("<div class=\"txt\" onclick=\"location.replace('AddOption.aspx?CateID={1}')\">{0}</div>", dr[i]["OptionCategoryName"], dr[i]["OptionCategoryID"]);
            }
            LblInfo.Text = sb.ToString();
        }
    }
}
