/*
 * Starts an online payment for an order. It builds the external payment page URL from the request
 * and the logged-in user, then calls Mobile_CheckPay to see whether the payment may go ahead. The
 * procedure's scalar result decides what happens: redirect to the payment page, show a page about
 * a payment already in progress, or show a failure message. Only paytype "2" builds a URL. Type
 * "3" produces no output, and any other value writes an error.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Velrebex
{
    public class Pay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UserInfo u = Func.LoginUser(this);
            // A user id below 1 ends the response with a plain message, before any request values
            // are read.
            if (u.UserID < 1)
            {
                Response.Write("未登录！");
                Response.End();
            }
            string orderid = string.Format("{0}", Request["orderid"]);
            string total_fee = string.Format("{0}", Request["total_fee"]);
            string body = string.Format("{0}", Request["body"]);
            string paytype = string.Format("{0}", Request["paytype"]);
            string url = string.Empty;
            // The URL stays empty unless paytype is "2", and the check-pay step runs only when a
            // URL was built.
            if (paytype == "2")
            {
                // The return address uses the current request host, so the payment page sends the
                // user back to payResult.aspx on the same site with PayType=2.
                string BackUrl =System.Web.HttpUtility.UrlPathEncode("http://" + Request.Url.Host + "/payResult.aspx?PayType=2");
                // The order id, fee and body come from the request and are URL-encoded. Store code
                // and WxID come from the logged-in user.
                url = string.Format("http://wx.paygateway.example/pay/wx/pay.aspx?storecode={0}&orderid={1}&openid={2}&total_fee={3}&body={4}&OrderType=1&BackUrl={5}&PrizeID=", u.StoreCode, System.Web.HttpUtility.UrlEncode(orderid), u.WxID, System.Web.HttpUtility.UrlEncode(total_fee), System.Web.HttpUtility.UrlEncode(body),BackUrl);
            }
            else if (paytype == "3")
            {
            }
            else
            {
                // The rejected paytype is HTML-encoded before it is echoed back.
                Response.Write("参数错误：paytype:" + System.Web.HttpUtility.HtmlEncode(paytype));
            }
            if (url.Length > 0)
            {
                int result = -1;
                string conn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection sqlConn = new SqlConnection(conn))
                {
                    // ExecuteScalar needs an open connection, unlike the adapter Fill calls
                    // elsewhere, so it is opened explicitly.
                    sqlConn.Open();
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = sqlConn;
                    comm.CommandText = "dbo.Mobile_CheckPay";
                    comm.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        comm.Parameters.Add(new SqlParameter("@StoreCode", u.StoreCode));
                        comm.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        comm.Parameters.Add(new SqlParameter("@OrderID", orderid));
                        comm.Parameters.Add(new SqlParameter("@WxID", u.WxID));
                        comm.Parameters.Add(new SqlParameter("@Amount", total_fee));
                        comm.Parameters.Add(new SqlParameter("@PayType", paytype));
                        // The procedure gets the same order, amount and pay type as the URL, plus
                        // the table id. Its first column of the first row is the status.
                        object obj = comm.ExecuteScalar();
                        if (obj != null)
                        {
                            // A null scalar leaves result at -1, which leads to the failure
                            // message.
                            int.TryParse(string.Format("{0}", obj), out result);
                        }
                        comm.Dispose();
                    }
                    finally
                    {
                        if (comm != null) ((IDisposable)comm).Dispose();
                    }
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
                // Status 0 sends the browser to the payment page, 1 shows the payment-in-progress
                // page, and any other value shows a failure message.
                if (result == 0)
                { 
                  Response.Redirect(url);
                }
                else if (result == 1)
                {
                    Response.Write("<div style='font-size:40px;height:200px;width:100%;text-align:center;float:left;'>");
                    Response.Write("<br><br><br><br>其他人正在支付中.....");
                    Response.Write("</div>");
                    Response.Write("<div style='font-size:50px;height:200px;width:100%;text-align:center;float:left;'>");
                    Response.Write(string.Format("<br><br><br><br><a href='Javascript:void(0);' onclick='Javascript:location.href=(\"{0}\");'>返回</a>","ShowOrderInfo.aspx"));
                    Response.Write("　　　");
                    // The continue link reuses the payment URL. It is encoded as a JavaScript
                    // string and then as an HTML attribute, because it sits inside a quoted
                    // literal inside onclick.
                    Response.Write(string.Format("<a href='Javascript:void(0);' onclick='Javascript:location.href=(\"{0}\");'>继续支付</a>", System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode(url))));
                    Response.Write("</div>");
                }
                else
                {
                    // Any status other than 0 or 1, including the default -1, shows this message
                    // with no links.
                    Response.Write("<span style='font-size:50px;'>支付请求失败，请重新支付!</span>");
                }

            }
        }
    }
}
