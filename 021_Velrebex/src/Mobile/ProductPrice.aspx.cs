/*
 * For a signed-in user, shows the requested product name and hands the table, category, product
 * and price-type IDs to the page's client script as global string variables.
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
    public partial class ProductPrice : System.Web.UI.Page
    {
        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Redirect ends the response here, so the try block never runs without a login.
                Response.Redirect("Login.aspx");
            }
            try
            {

                // Encoded once and reused for both the browser title and the label.
                Title = HttpUtility.HtmlEncode(Convert.ToString(string.Format("{0}", Request["ProductName"])));
                ProductName.Text = Title;

                // Any missing or non-numeric ID throws here, and the catch sends the user to
                // Login.aspx.
                int ProductID = Convert.ToInt32(string.Format("{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("{0}", Request["ProductPriceTypeID"]));
                int CateID = Convert.ToInt32(string.Format("{0}", Request["CateID"]));


                Response.Write("<script>");

                Response.Write("var TableID='" + u.TableID + "';");
                Response.Write("var CateID='" + CateID + "';");
                Response.Write("var ProductID='" + ProductID + "';");
                Response.Write("var ProductPriceTypeID='" + ProductPriceTypeID + "';");
                Response.Write("</script>");
            }
            catch
            {
                Response.Redirect("Login.aspx");
            }

        }
    }
}
