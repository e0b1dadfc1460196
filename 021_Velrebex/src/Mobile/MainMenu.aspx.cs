/*
 * Shows the product-management menu and hides its ModifyProduct element unless the logged-in user
 * has the Product permission for app MC. Page_Load checks the login and calls ShowCategroyList,
 * which runs Mobile_GetPermission and reads a single scalar.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
namespace Velrebex.Mobile
{
    public partial class MainMenu : System.Web.UI.Page
    {
        private UserInfo u = null; 
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }
            Title = "产品管理";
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
                    cmd.CommandText = "dbo.Mobile_GetPermission";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        cmd.Parameters.Add(new SqlParameter("@PermissionName", "Product"));
                        cmd.Parameters.Add(new SqlParameter("@AppName", "MC"));
                        Conn.Open();
                        object o = cmd.ExecuteScalar();
                        cmd.Dispose();
                        // A null or empty scalar hides the element. Otherwise the value must
                        // convert to true, as a true bit or the string "True" does. A value that
                        // cannot convert throws and lands in the catch.
                        if (o == null || o.ToString().Length < 1 || !Convert.ToBoolean(o))
                        {
                            ModifyProduct.Visible = false;
                        }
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
                // Any failure, including the permission lookup, sends the user to floorplan.aspx
                // instead of the root.
                Response.Redirect("/floorplan.aspx");
            }
        }
    }
}
