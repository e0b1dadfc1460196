/*
 * Passes the product page's request parameters to client script for a logged-in user: the order
 * id, category, product, table and user.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Velrebex.Mobile
{
    public class Product : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            string OrderID = string.Format("{0}", Request["OrderID"]);
            // Prefixing "0" lets a missing value parse as 0 ("" becomes "0"), and "12" becomes
            // "012", which is 12. A non-numeric or negative value such as "-5" becomes "0-5" and
            // throws.
            int CategoryID = Convert.ToInt32(string.Format("0{0}", Request["CategoryID"]));
            int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
            Response.Write("<script>");
            Response.Write("var ProductID=" + ProductID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            Response.Write("var CateID=" + CategoryID + ";");
            Response.Write("var UserID=" + u.UserID + ";");
            // OrderID is free text, so it is JavaScript-string-encoded before it goes inside the
            // quotes. The other variables are written as parsed integers.
            Response.Write("var OrderID='" + HttpUtility.JavaScriptStringEncode(OrderID) + "';");
            Response.Write("</script>");
        }
    }
}
