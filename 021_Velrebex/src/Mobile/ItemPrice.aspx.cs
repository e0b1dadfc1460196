/*
 * Sets the page title and ProductName label from the ProductName request value. The user's TableID
 * and the requested ItemID are exposed to page script as global variables.
 */
using System;

namespace Velrebex.Mobile
{
    public partial class ItemPrice : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            try
            {
                // The title is HTML-encoded and ItemID is JavaScript-encoded before output; any
                // error sends the user to Login.aspx.
                Title = System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(string.Format("{0}", Request["ProductName"])));
                ProductName.Text = Title;
                string ItemID = string.Format("{0}", Request["ItemID"]);
                Response.Write("<script>");
                Response.Write("var TableID='" + u.TableID + "';");
                Response.Write("var ItemID='" + System.Web.HttpUtility.JavaScriptStringEncode(ItemID) + "';");
                Response.Write("</script>");
            }
            catch
            {
                Response.Redirect("Login.aspx");
            }
        }
    }
}
