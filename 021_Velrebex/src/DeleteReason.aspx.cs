/*
 * Shows the list of delete reasons for one item to a logged-in user. It sends the user's ids, the
 * item's Guid and the row count to client script as script variables. It reads the reasons from
 * the Mobile_DeleteReason stored procedure and renders each one as a button inside the list
 * control. Any error while loading or rendering is swallowed, which leaves the list empty.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Business;
using System.Text;

namespace Velrebex
{
    public class DeleteItem : System.Web.UI.Page
    {
        /// <summary>
        /// Container whose InnerHtml gets the whole block of reason buttons; it stays empty when
        /// the procedure returns no rows or fails.
        /// </summary>
        protected HtmlGenericControl list;
        protected UserInfo u = null;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Response.Redirect ends the request here, so the code below runs only for a
                // logged-in user.
                Response.Redirect("Login.aspx");
            }          
            // The ID query value must parse as a Guid. A missing or malformed value makes the
            // constructor throw before anything is written.
            Guid id = new Guid(string.Format("{0}", Request.QueryString["ID"]));
           
            // These script variables go into the response ahead of the page markup, so the page's
            // client script can read them once it loads.
            Response.Write("<script>");
            Response.Write("var UserID=" + u.UserID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            Response.Write("var ID='" + id + "';");
            Response.Write("</script>");
            string strConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            // Any failure in the database call or in rendering lands in the empty catch, so the
            // page still renders with an empty list.
            try
            {
                DataSet ds = new DataSet();
                // The connection is never opened explicitly. SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again afterwards.
                using (SqlConnection sqlConn = new SqlConnection(strConn))
                {
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = sqlConn;
                    comm.CommandText = "[dbo].[Mobile_DeleteReason]";
                    comm.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        // The reason type is fixed at 1 for this page.
                        comm.Parameters.Add(new SqlParameter("@ReasonTypeID", 1));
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
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow[] drs = ds.Tables[0].Select();
                    Response.Write("<script>");
                    // Count matches the number of buttons, so client script can walk the ids R_0
                    // to R_{Count-1}.
                    Response.Write("var Count=" + drs.Length + ";");                  
                    Response.Write("</script>");
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<div class=cv>");
                    int count = 0;
                    foreach (DataRow dr in drs)
                    {
                        // Argument {2} is the zero-based row index, used both in the element id
                        // and as the first Info_Click argument. {0} is the reason's database ID
                        // and {1} is its visible text. The third row with ID 42 becomes id R_2
                        // with Info_Click(2,42).
                        sb.AppendLine(string.Format("<a href='Javascript:void(0);' data-role='button' data-inine='true' class=st2 ID='R_{2}'   onClick=\"Info_Click({2},{0})\">{1}</a>", dr["ID"], dr["Reason"],count));
                        count++;
                    }
                    sb.AppendLine("</div>");
                    list.InnerHtml = sb.ToString();
                }
            }
            catch
            {
            }
        }
    }
}
