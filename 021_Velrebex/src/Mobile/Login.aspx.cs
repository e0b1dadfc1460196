/*
 * Ends the user's session when the request's q value is exactly Logout: every session item is
 * removed, then the session is abandoned.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velrebex.Mobile
{
    public partial class Login : System.Web.UI.Page
    {
       

        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.Format("{0}", Request["q"]) == "Logout")
            {
                Session.RemoveAll();
                Session.Abandon();
            }
        }
    }
}
