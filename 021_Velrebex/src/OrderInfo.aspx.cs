/*
 * Shows the priority message choices for an order. The set of messages depends on whether the
 * logged-in user is a customer. All messages come from the Mobile_PriorityMessage stored
 * procedure. A leading '#' or '@' on a message decides who may see it, and the marker is stripped
 * before display. The user's ids and the OrderID are written as script variables, and the chosen
 * messages are rendered into the infos control.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Velrebex
{
    public class OrderInfo : System.Web.UI.Page
    {
        protected HtmlGenericControl content;
        /// <summary>
        /// Receives the rendered message blocks. It stays empty when nothing qualifies or rendering
        /// fails.
        /// </summary>
        protected HtmlGenericControl infos;
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            string OrderID = string.Format("{0}", Request.QueryString["OrderID"]);
            string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            DataSet ds = new DataSet();
            // The messages are loaded before the user type is checked. Fill opens and closes the
            // connection itself.
            using (SqlConnection sqlConn = new SqlConnection(strConn))
            {
                SqlCommand comm = new SqlCommand();
                comm.Connection = sqlConn;
                comm.CommandText = "[dbo].[Mobile_PriorityMessage]";
                comm.CommandType = CommandType.StoredProcedure;
                try
                {
                    SqlDataAdapter adap = new SqlDataAdapter(comm);
                    adap.Fill(ds);
                    comm.Dispose();
                }
                finally
                {
                    if (comm != null) ((IDisposable)comm).Dispose();
                }
                sqlConn.Close();
                sqlConn.Dispose();
            }

            StringBuilder sb = new StringBuilder();
            Response.Write("<script>");
            Response.Write("var UserID=" + u.UserID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            Response.Write("var OrderID='" + HttpUtility.JavaScriptStringEncode(OrderID) + "';");
            Response.Write("</script>");
            // Customers see messages only when an OrderID is given. Other users see them whether
            // or not an OrderID is present.
            if (u.IsCustomer)
            {
                if (OrderID.Length > 0)
                {
                    try
                    {
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow[] drs = ds.Tables[0].Select();
                            foreach (DataRow dr in drs)
                            {
                                string msg = dr["Message"].ToString();
                                // Customers skip messages that start with '#'. "@Rush" is shown as
                                // "Rush", while "#Rush" is hidden.
                                if (!msg.StartsWith("#"))
                                {
                                    // TrimStart removes any leading run of '#' and '@' characters,
                                    // so "@#Note" is shown as "Note".
                                    msg = msg.TrimStart(new char[] { '#', '@' });
                                    sb.AppendLine(string.Format("<div class='st2'   onClick='Info_Click(this)'>{0}</div>", msg));
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                try
                {
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] drs = ds.Tables[0].Select();
                        foreach (DataRow dr in drs)
                        {
                            string msg = dr["Message"].ToString();
                            // Non-customers skip messages that start with '@'. Here "#Rush" is
                            // shown as "Rush", while "@Rush" is hidden.
                            if (!msg.StartsWith("@"))
                            {
                                msg = msg.TrimStart(new char[] { '#', '@' });
                                // The CSS class separates the two kinds of user: customers get st2
                                // and other users get nonselected.
                                sb.AppendLine(string.Format("<div class='nonselected'   onClick='Info_Click(this)'>{0}</div>", msg));
                            }
                        }
                    }
                }
                catch
                {
                }
            }


            infos.InnerHtml = sb.ToString();
        }
    }
}
