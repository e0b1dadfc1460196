/*
 * Toggles the order-screen style between 1 and 0 and saves the new value to the
 * Mobile.OrderScreenStyle row of the IntelliConsole configuration table. It then redirects to
 * OrderOld.aspx for style 1 or to order.aspx otherwise, passing on the current query string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velrebex
{

    public partial class changeorderscreen : System.Web.UI.Page
    {
        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            // Only an exact 1 becomes 0; any other value, including 0, becomes 1.
            if (u.OrderScreenStyle == 1)
            {
                u.OrderScreenStyle = 0;
            }
            else
            {
                u.OrderScreenStyle = 1;
            }
            #region
            try
            {
                string cnStr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cn = new SqlConnection(cnStr))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        // The row is selected only by ConfigItem, so the saved style is one shared
                        // setting and not per user.
                        cmd.CommandText = "update IntelliConsole.dbo.Configuration set ConfigValue=@ConfigValue where ConfigItem='Mobile.OrderScreenStyle'";
                        cmd.Parameters.Add(new SqlParameter("@ConfigValue", string.Format("{0}", u.OrderScreenStyle)));
                        cmd.CommandType = CommandType.Text;
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                        cn.Close();
                    }
                    cn.Dispose();
                }
            }
            catch
            {
            }
            #endregion
            if (u.OrderScreenStyle == 1)
            {
                // Request.Url.Query includes its leading "?", or is empty when there is no query,
                // so it can be appended to the page name directly.
                Response.Redirect("OrderOld.aspx" + Request.Url.Query);
            }
            else
            {
                Response.Redirect("order.aspx" + Request.Url.Query);
            }
        }
    }
}
