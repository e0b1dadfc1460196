/*
 * Prepares a weighing page for one order item. It parses the item ID and unit price from the
 * request into client script and titles the page with the encoded product name.
 */
using System;
using System.Data.SqlClient;
using System.Web;

namespace Velrebex.Mobile
{
    public class Weight : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label back;

        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }

            Response.Write("<script>");
            // Written before the try, so value exists even when the parsing below fails.
            Response.Write("var value='';");
            Response.Write("</script>");

            try
            {
                // A missing or malformed ID or UnitPrice throws here. The empty catch then leaves
                // the title, the ID and UnitPrice variables and the back link unset.
                Guid OrderItemID = new Guid(string.Format("{0}", Request["ID"]));
                double UnitPrice = Convert.ToDouble(string.Format("{0}", Request["UnitPrice"]));
                this.Title = HttpUtility.HtmlEncode(string.Format("{0}", Request["ProductName"]));

                Response.Write("<script>");
                Response.Write("var ID='" + OrderItemID + "';");
                Response.Write("var UnitPrice=" + UnitPrice + ";");
                Response.Write("</script>");

                back.Text = string.Format("<a id='cid' href='ShowOrderInfo.aspx'></a>");
            }
            catch
            {
            }
        }
    }
}
