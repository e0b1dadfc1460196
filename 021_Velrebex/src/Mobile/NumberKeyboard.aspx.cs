/*
 * Gives a numeric keypad page its starting data. After the login check, it writes a script block
 * that declares the JavaScript variables id and value from the request's ID and Value fields.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velrebex.Mobile
{
    public partial class NumberKeyboard : System.Web.UI.Page
    {
        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            string v_id= string.Format("{0}", Request["ID"]);
            double v_value = 0;
            try
            {
                v_value = Convert.ToDouble(string.Format("{0}", Request["Value"]));
            }
            catch
            {
            }
            Response.Write("<script>");
            // JavaScriptStringEncode escapes quotes and backslashes, so the ID stays inside the
            // single-quoted literal.
            Response.Write("var id='" + HttpUtility.JavaScriptStringEncode(v_id) + "';");
            Response.Write("var value=" + v_value + ";");
            Response.Write("</script>");
        }
    }
}
