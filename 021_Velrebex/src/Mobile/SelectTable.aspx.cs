/*
 * Guards the table selection page so only a logged-in user reaches it. The back button sends the
 * browser to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BELVANIA.Business;

namespace Velrebex.Mobile
{
    public partial class SelectTable : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {


            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            if (u.UserID < 1)
            {
                Response.Write("<script language='javascript' type='text/javascript'>location.replace('/');</script>");
                Response.End();
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Navigation happens in the browser through an inline script written into the
            // response, not through a server redirect.
            Response.Write("<script language='javascript' type='text/javascript'>location.replace('Login.aspx');</script>");
        }
    }

}
