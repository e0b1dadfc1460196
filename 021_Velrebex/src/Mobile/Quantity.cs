/*
 * Passes the product chosen on the ordering page into client script as global variables for the
 * quantity entry screen, and builds a hidden link back to OrderOld.aspx for the current table and
 * category. Numbers default to 0 when absent, text is escaped for script strings, and the table
 * comes from the session user rather than the request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Velrebex.Mobile
{
    public class Quantity : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Label ProductName;
        protected Label back;
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }

            Response.Write("<script>");
            // Declared before the try so the script has value even when parsing below fails.
            Response.Write("var value='';");
            Response.Write("</script>");
            try
            {
                // Prefixing "0" makes a missing value read as 0 and leaves "12" as 12; a
                // non-numeric or negative value such as "-5" becomes "0-5" and throws.
                int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("0{0}", Request["ProductPriceTypeID"]));
                // FlagToGo must be true or false in any letter case; a missing or other value
                // throws, and the catch then skips every later variable and the back link.
                bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
                string ID = Convert.ToString(string.Format("{0}", Request["ID"]));
                string OrderID = Convert.ToString(string.Format("{0}", Request["OrderID"]));
                decimal UnitPrice = Convert.ToDecimal(string.Format("0{0}", Request["UnitPrice"]));
                string ProductName = Convert.ToString(string.Format("{0}", Request["ProductName"]));
                string User = Convert.ToString(string.Format("{0}", Request["UserID"]));
                this.Title = HttpUtility.HtmlEncode(ProductName);
                this.ProductName.Text = HttpUtility.HtmlEncode(ProductName);
                Response.Write("<script>");
                Response.Write("var id='" + HttpUtility.JavaScriptStringEncode(ID) + "';");
                Response.Write("var ProductID='" + ProductID + "';");
                Response.Write("var TableID='" + u.TableID + "';");
                Response.Write("var ProductPriceTypeID='" + ProductPriceTypeID + "';");
                Response.Write("var FlagToGo='" + FlagToGo + "';");
                Response.Write("var OrderID='" + HttpUtility.JavaScriptStringEncode(OrderID) + "';");
                Response.Write("var UnitPrice='" + UnitPrice + "';");
                Response.Write("var UserID='" + HttpUtility.JavaScriptStringEncode(User) + "';");
                Response.Write("var ProductName='" + HttpUtility.JavaScriptStringEncode(ProductName) + "';");
                Response.Write("</script>");
                // CateID is URL-encoded into the link's query, while TableID comes from the
                // session user.
                back.Text = string.Format("<a id='cid' href='OrderOld.aspx?TableID={0}&CateID={1}'></a>", u.TableID, HttpUtility.UrlEncode(Request["CateID"]));
            }
            catch
            { }

        }


    }
}
