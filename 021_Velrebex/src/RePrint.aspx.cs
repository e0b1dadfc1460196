/*
 * Shows a reprint choice for an order. Page_Load checks the login and exposes UserID, TableID and
 * the OrderID query value to client script. It then renders two selectable print options, a back
 * button to the table's ShowOrderInfo page and a disabled OK button that calls ConfirmOrder_Click.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Web;

namespace Velrebex
{
    public partial class RePrint : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            string OrderID=string.Format("{0}", Request.QueryString["OrderID"]);
            Response.Write("<script>");
            Response.Write("var UserID=" + u.UserID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            // Passing true makes JavaScriptStringEncode add the surrounding quotes, so a missing
            // OrderID becomes the empty string literal "".
            Response.Write("var OrderID="+ HttpUtility.JavaScriptStringEncode(OrderID, true) + ";");
            Response.Write("</script>");
            try
            {

                List<string> _LstPrintType = new List<string>();
                _LstPrintType.Add("重印确认单<br><br>最近一次下的产品");
                _LstPrintType.Add("重印确认单<br><br>整张订单产品");
                StringBuilder sb = new StringBuilder();
                foreach (string s in _LstPrintType)
                {
                    // The option texts are fixed strings containing <br> markup. Info_Click
                    // receives the clicked div as its argument.
                    sb.AppendLine(string.Format("<div class='st2'   onClick=\"Info_Click(this)\">{0}</div>", s));
                }
                sb.AppendLine(string.Format("<div  class='bv' ><input id=\"del\" class='bdel' type=\"button\" value=\"返回\" onClick=\"Javascript:location.replace('ShowOrderInfo.aspx?TableID={0}')\"  /><input id=\"ok\" class=bdel type=\"button\" value=\"确定\" disabled =\"true\" onClick=\"Javascript:ConfirmOrder_Click(this)\"  /></div>",u.TableID));
                LblOrderInfo.Text = sb.ToString();
            }
            catch 
            {
            }
 
        }

    }
}
