/*
 * Prepares the quantity entry page for one product. After the login check, it copies product and
 * order details from the request into global JavaScript variables for client script and shows the
 * encoded product name. It also builds a link with no text back to OrderOld.aspx for the current
 * table and category. Any exception while reading or writing these values is swallowed, so the
 * page still renders with whatever was already written.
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
    public partial class Amount : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            // Declares value before the try block, so the variable exists on the client even if
            // reading the request fails.
            Response.Write("<script>");
            Response.Write("var value='';");
            Response.Write("</script>");
            try
            {
                Title = HttpUtility.HtmlEncode(Convert.ToString(string.Format("{0}", Request["ProductName"])));
                ProductName.Text = Title;                
                // Prefixing "0" lets a missing parameter parse as 0: an absent ProductID gives
                // "0", and "12" gives "012", which is 12.
                int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("0{0}", Request["ProductPriceTypeID"]));
                // FlagToGo must read "True" or "False" in any case; an absent value gives an empty
                // string, which throws and skips the rest of the block.
                bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
                string id = Convert.ToString(string.Format("{0}", Request["ID"]));
                string OrderID = Convert.ToString(string.Format("{0}", Request["OrderID"]));
                decimal UnitPrice=Convert.ToDecimal(string.Format("0{0}", Request["UnitPrice"]));
                string UserID=Convert.ToString(string.Format("{0}", Request["UserID"]));


                string CateID= Convert.ToString(string.Format("{0}", Request["CateID"]));
                Response.Write("<script>");
                // Free-text values pass through JavaScriptStringEncode; the numeric and boolean
                // values were already parsed, so they are written directly.
                Response.Write("var id='" + HttpUtility.JavaScriptStringEncode(id) + "';");
                Response.Write("var ProductID='" + ProductID + "';");
                Response.Write("var TableID='" + u.TableID + "';");
                Response.Write("var ProductPriceTypeID='" + ProductPriceTypeID + "';");
                Response.Write("var FlagToGo='" + FlagToGo + "';");
                Response.Write("var OrderID='" + HttpUtility.JavaScriptStringEncode(OrderID) + "';");
                Response.Write("var UnitPrice='" + UnitPrice + "';");
                Response.Write("var UserID='" + HttpUtility.JavaScriptStringEncode(UserID) + "';");
                Response.Write("</script>");
                // CateID is URL-encoded for the query string and then attribute-encoded for the
                // href.
                back.Text= string.Format("<a id='cid' href='OrderOld.aspx?TableID={0}&CateID={1}'></a>",u.TableID,HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(CateID))) ;
            }
            catch
            {
            }
        }
    }
}
