/*
 * For a signed-in user, copies the TableSrc request value into the page's TableSrc input and
 * redirects anyone else to Login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Velrebex.Mobile
{
    public partial class ChangeTable : System.Web.UI.Page
    {
        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }

            // Throws a NullReferenceException when no TableSrc value is sent.
            TableSrc.Value = Request["TableSrc"].ToString();
        }
    }
}
