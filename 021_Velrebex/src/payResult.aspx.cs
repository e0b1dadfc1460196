/*
 * Records a mobile payment for the logged-in user when the query string's result_code is SUCCESS.
 * It calls the Mobile_Pay stored procedure with the user, table and pay type. Any other result
 * code skips the database call, and every path that passes the login check ends by redirecting to
 * ShowOrderInfo.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data;
using Velrebex.Mobile;
using System.Configuration;

namespace Velrebex
{
    public partial class payResult : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Write("未登录！");
                // Response.End stops the request, so the payment call never runs without a user.
                Response.End();
            }
            String result_code = string.Format("{0}", Request.QueryString["result_code"]);
            if (result_code == "SUCCESS")
            {
                String paytype = string.Format("{0}", Request.QueryString["paytype"]);
                string conn = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection cn = new SqlConnection(conn))
                {
                    cn.Open();
                    SqlCommand com = new SqlCommand();
                    com.Connection = cn;
                    com.CommandText = "dbo.Mobile_Pay";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                    com.Parameters.Add(new SqlParameter("@WxID", u.WxID));
                    com.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    // paytype must parse as an integer; a missing value becomes an empty string,
                    // which Convert.ToInt32 rejects with an exception.
                    com.Parameters.Add(new SqlParameter("@PayType", Convert.ToInt32(paytype)));
                    com.Parameters.Add(new SqlParameter("@PayInfo", "已在手机端支付"));
                    com.ExecuteNonQuery();
                    com.Dispose();
                    cn.Close();
                    cn.Dispose();
                }

            }
            Response.Redirect("ShowOrderInfo.aspx");
        }
       
    }
}
