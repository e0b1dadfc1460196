/*
 * Shows an editable description box for each product in one category. Page_Load checks the login,
 * reads CateID from the query string and exposes it to client script. ShowProductList then queries
 * Product for that category and hands the rows to ShowCont, which emits a label and a text input
 * for each product. Each input calls a SaveName script function on blur, passing the product ID
 * and the input itself.
 */
using System;
using System.Configuration;
using System.Text;
using System.Data;
using System.Data.SqlClient;
namespace Velrebex.Mobile
{
    public partial class AddProductNote : System.Web.UI.Page
    {
        private UserInfo u = null;
        private int CateID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }
            // Prefixing "0" makes a missing CateID parse as 0, and turns "12" into "012", which
            // parses as 12. A non-numeric value throws, because Page_Load has no catch.
            CateID = Convert.ToInt32("0" + Request.QueryString["CateID"]);
            Response.Write("<script>");
            // CateID is already an int, so the emitted script reads, for example, var CateID='12';
            // and the value is a string on the client.
            Response.Write("var CateID='" + CateID + "';");
            Response.Write("</script>");
            ShowTitle();
            ShowProductList();
        }
        protected void ShowProductList()
        {
            DataTable dt = null;
            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection Conn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = Conn;
                    cmd.CommandText = "select ProductID,ProductName,[Description] from dbo.Product where ProductCategoryID=@CateID";
                    cmd.CommandType = CommandType.Text;
                    try
                    {
                        // When CateID is 0 because the query string had none, only products whose
                        // ProductCategoryID is 0 match.
                        cmd.Parameters.Add(new SqlParameter("@CateID", CateID));
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                            ShowCont(dt);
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
            Title = "修改产品";
            lblTitle.Text = string.Format("<p class=Fs><input class='btn' type='button' onclick=\"Javascript:location.replace('AddProductSelectCategroy.aspx?q=AddProductNote.aspx')\" value=\"返回\" /><br><hr><br>");
        }
        private void ShowCont(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            DataRow[] dr = dt.Select();
            if (dr.Length > 0)
            {
                for (int i = 0; i < dr.Length; i++)
                {
                    sb.Append("<label for='Desc'><span>" + Server.HtmlEncode(Convert.ToString(dr[i]["ProductName"])) + "</span></label>");
                    // The product ID is written unquoted into SaveName(...), which relies on it
                    // being numeric. The description is HTML-encoded so that quotes cannot end the
                    // value attribute.
                    sb.Append("<input type='text' name='Desc' id='Desc' onchange='Change()' onBlur='SaveName(" + dr[i]["ProductID"] + ",this)'  value='" + Server.HtmlEncode(Convert.ToString(dr[i]["Description"])) + "'>");
                }
            }
            LblInfo.Text = sb.ToString();
        }
    }
}
