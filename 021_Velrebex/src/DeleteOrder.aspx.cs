/*
 * Shows the reasons a user can pick when deleting an order. After the login check it writes the
 * user, table and order IDs into inline script and loads the reasons from a stored procedure. Each
 * reason becomes a clickable div in LblOrderInfo, followed by back and confirm buttons.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using Velrebex;

namespace Velrebex
{
    public class DeleteOrder : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label LblOrderInfo;

        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so nothing below runs for a visitor
            // without a valid login.
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }

            // Formatting through "{0}" turns a missing OrderID into an empty string rather than
            // null. It is JavaScript-encoded below because it comes straight from the query
            // string.
            string OrderID = string.Format("{0}", Request.QueryString["OrderID"]);

            Response.Write("<script>");
            Response.Write("var UserID=" + u.UserID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            Response.Write("var OrderID='" + HttpUtility.JavaScriptStringEncode(OrderID) + "';");
            Response.Write("</script>");


            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection Conn = new SqlConnection(connectionString))
                {
                    using (SqlCommand Cmd = new SqlCommand())
                    {
                        Cmd.Connection = Conn;
                        Cmd.CommandText = "[dbo].[Mobile_DeleteReason]";
                        Cmd.CommandType = CommandType.StoredProcedure;
                        Cmd.Parameters.Add(new SqlParameter("@ReasonTypeID", 2));

                        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
                        Adapter.Fill(ds);

                        Cmd.Dispose();
                    }
                    Conn.Close();
                    Conn.Dispose();

                }


                // Without at least one reason row, no Count variable or markup is written and
                // LblOrderInfo keeps its markup value.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    DataRow[] rows = ds.Tables[0].Select();

                    Response.Write("<script>");
                    Response.Write("var Count=" + rows.Length + ";");
                    Response.Write("</script>");

                    StringBuilder str = new StringBuilder();
                    int n = 0;
                    foreach (DataRow row in rows)
                    {
                        // The zero-based counter gives each div its ID, and the database ID goes
                        // to Info_Click. For example, three reasons yield R_0, R_1 and R_2, with
                        // Count=3 written above.
                        str.AppendLine(string.Format("<div class=st2 ID='R_{2}'   onClick=\"Info_Click(this,{0})\">{1}</div>", row["ID"], row["Reason"], n));
                        n++;
                    }

                    // The confirm button starts disabled in the markup. The back button returns to
                    // the order view for the logged-in user's TableID.
                    str.AppendLine(string.Format("<div  class=bv ><input id=\"del\" class=bdel type=\"button\" value=\"返回\" onClick=\"Javascript:location.replace('ShowOrderInfo.aspx?TableID={0}')\"  /><input id=\"ok\" class=bdel type=\"button\" value=\"确定\" disabled =\"true\" onClick=\"Javascript:ConfirmOrder_Click(this)\"  /></div>", u.TableID));
                    this.LblOrderInfo.Text = str.ToString();
                }
            }
            catch
            {

            }
        }
    }
}
