/*
 * Sends a logged-in user to an external share page by writing a location.replace script into
 * LblInfo. The URL carries the ShareData and OrderID request values and the user's StoreCode;
 * users without a login see a message instead.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velrebex
{
    public partial class Share : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                LblInfo.Text = "信息缺失，请重新扫码再分享。。。";
            }
            else
            {
                StringBuilder Sb = new StringBuilder();
                // Each query value is URL-encoded, ShareID is fixed at 0 and WxID is left empty.
                // The whole URL is then JavaScript-encoded so it cannot end the quoted script
                // string.
                string path = string.Format("http://wx.velrebex.com/share.aspx?Txt={0}&StoreCode={1}&OrderID={2}&ShareID={3}&WxID={4}", HttpUtility.UrlEncode(string.Format("{0}", Request["ShareData"])), HttpUtility.UrlEncode(string.Format("{0}", u.StoreCode)), HttpUtility.UrlEncode(string.Format("{0}", Request["OrderID"])), 0, "");
                Sb.AppendLine("<Script>");
                Sb.AppendFormat("location.replace('{0}');", HttpUtility.JavaScriptStringEncode(path)).AppendLine();
                Sb.AppendLine("</Script>");
                LblInfo.Text = Sb.ToString();
            }
        }
    }
}
