/*
 * Shows a picture page for a logged-in user; anyone with a UserID below 1 gets a script that jumps
 * to the site root, and the response ends. The emitted startup script sets the content height to
 * the user's window height minus 40 and calls Pic with the image index and ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
namespace Velrebex
{
    public partial class PImg : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u.UserID < 1)
            {
                Response.Write("<script language='javascript' type='text/javascript'>location.replace('/');</script>");
                Response.End();               
            }

            string cidx = string.Format("{0}", Request["CurImgIndex"]);
            string id = string.Format("{0}", Request["ID"]);
            int num;
            // Missing or non-integer values fall back to 1, so only integers reach the emitted
            // script.
            if (id.Length < 1 || !int.TryParse(id, out num))
            {
                id = "1";
            }
            if (cidx.Length<1 || !int.TryParse(cidx, out num))
            {
                cidx = "1";
            }
            script.InnerHtml = string.Format("<script>$('#content').css('height', '{2}px');Pic({0},{1});</script>", cidx, id,u.WinHeight-40);
            this.Title = HttpUtility.HtmlEncode(string.Format("{0}", Request["p"]));
        }
    }
}
