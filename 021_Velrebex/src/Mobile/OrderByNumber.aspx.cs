/*
 * Prepares the page for ordering by product number. For the logged-in user's table, it asks
 * dbo.Mobile_GetOrderIDByTableID for the open order and the table name, and falls back to a new
 * time-based order ID. It then hands both to the page script as variables. Any database error is
 * ignored, leaving the defaults.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Velrebex.Mobile
{
    public partial class OrderByNumber : System.Web.UI.Page
    {
        private UserInfo u = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            //检查账户
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1) { Response.Redirect("Login.aspx"); }

            string tableName = "";//取得桌台编号
            // A 17-digit local-time stamp, used only when the procedure returns no usable order
            // ID.
            string orderid = DateTime.Now.ToString("yyyyMMddHHmmssfff");//创建新订单号
            string constr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(constr))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    command.CommandText = "[dbo].Mobile_GetOrderIDByTableID";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    command.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    command.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    connection.Open();
                    object dt = command.ExecuteScalar();
                    if (dt != null)
                    {
                        string fulltableInfo = dt.ToString();//格式T1(TableID~TableName)~20140702121212000(OrderID)

                        int index = fulltableInfo.IndexOf('~');
                        // A result of up to 7 characters, e.g. "A5~", keeps the generated ID and
                        // still sets TableName to "A5"; a result without '~' makes Substring
                        // throw, which the empty catch swallows.
                        if (fulltableInfo.Length > 7)
                        {
                            orderid = fulltableInfo.Substring(index + 1);//产生新单号
                        }
                        tableName = fulltableInfo.Substring(0, index);
                    }
                    command.Dispose();
                    connection.Close();
                    connection.Dispose();
                }
            }
            catch { }

            // Reached on success and after a swallowed error alike, so the script may get an empty
            // TableName and a generated OrderID.
            Title = "输入产品编码下单";
            #region 传递数据
            Response.Write("<script>");
            Response.Write("var UserID=" + u.UserID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            // OrderID and TableName are written inside quotes, so the script receives them as
            // strings.
            Response.Write("var OrderID='" + orderid + "';");
            Response.Write("var TableName='" + tableName + "';");
            Response.Write("</script>");
            #endregion
        }
    }//Clss End
}//NameSpace End
