/*
 * Lists every sold-out product for a logged-in user. Each product gets a button that calls
 * SetSoldOut with its id, and the header has buttons to go back to the categories or clear all
 * products at once. Rows come from the Mobile_GetSoldOut stored procedure and are rendered as HTML
 * into LblInfo, and any error sends the user to the site root.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Velrebex.Mobile
{
    public class SoldOutList : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Label lblTitle;
        protected Label LblInfo;
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Unlike the relative redirects on other pages, this one goes to the root login
                // page.
                Response.Redirect("/Login.aspx");
            }
            ShowProductList();
        }
        /// <summary>
        /// Loads the sold-out rows and passes the first result table to ShowList. If the procedure
        /// returns no tables, neither label is set.
        /// </summary>
        protected void ShowProductList()
        {
            string conn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection sqlConn = new SqlConnection(conn))
                {
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = sqlConn;
                    comm.CommandText = "dbo.Mobile_GetSoldOut";
                    comm.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        SqlDataAdapter adap = new SqlDataAdapter(comm);
                        DataSet ds = new DataSet();
                        adap.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            DataTable dtSalesOut = ds.Tables[0];
                            ShowList(dtSalesOut);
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
            }
            catch
            {
                // Any failure, including one inside ShowList, redirects to the site root.
                Response.Redirect("/");
            }
        }
        /// <summary>
        /// Builds one block per sold-out product, or a single placeholder block when there are
        /// none, then sets both labels.
        /// </summary>
        private void ShowList(DataTable dtSalesOut)
        {
            StringBuilder sb = new StringBuilder();
            DataRow[] drSalesOut = dtSalesOut.Select();          
            if (drSalesOut.Length > 0)
            {
                foreach (DataRow soldOut in drSalesOut)
                {
                    int productID = Convert.ToInt32(soldOut["ProductID"]);
                    string productName = string.Format("{0}", soldOut["ProductName"]);
                    string Info = " 已沽清";
                    string Created = string.Empty;
                    // The creator line is optional. A missing or non-date CreatedTime makes the
                    // conversion throw, and Created stays empty.
                    try
                    {
                        // Gives the user name followed by a time such as "2024-03-05 14:07 09".
                        // There is a space, not a colon, before the seconds.
                        Created = string.Format("{0} {1}", soldOut["UserName"], Convert.ToDateTime(soldOut["CreatedTime"]).ToString("yyyy-MM-dd HH:mm ss"));
                    }
                    catch { }
                    sb.AppendLine("<div class=h100>");
                    sb.AppendLine("<hr width=99%>");
                    sb.AppendLine("</div>");
                    sb.AppendLine("<div class=s100>");
                    string btn = string.Empty;
                    // The button id Product_{id} and the SetSoldOut argument both carry the
                    // product id, so client script can find the button for the product it just
                    // released.
                    btn = string.Format("<input id='Product_{0}' class=btnRed  type=\"button\"  onclick=\"Javascript:SetSoldOut({0})\" value=\"解除沽清\" />", productID);
                    // Names shorter than 8 characters use the s30 layout class, and longer names
                    // use s302.
                    if (productName.Length < 8)
                    {
                        sb.AppendFormat("<div class=s30><a class='cat'>{0}</a><br>{1}<br>{2}</div><div class=s30s>{3}</div>",
                            productName, Info, Created, btn);
                    }
                    else
                    {
                        sb.AppendFormat("<div class=s302><a class='cat'>{0}</a><br>{1}<br>{2}</div><div class=s30s>{3}</div>",
                            productName, Info, Created, btn);
                    }
                    sb.AppendLine("</div>");
                }
            }
            else
            {
                // With no rows a single text block is shown instead of an empty list.
                sb.AppendLine("<div class=h100>");
                sb.AppendLine("<hr width=99%>");
                sb.AppendLine("</div>");
                sb.AppendLine("<div class=s100>尚未设置有沽清产品...");
                sb.AppendLine("</div>");
            }
            // The header buttons are set in both cases, so release-all is offered even when the
            // list is empty.
            lblTitle.Text = string.Format("<input  class=\"btn\" type=\"button\"  onclick=\"Javascript:location.replace('SoldOutCategroy.aspx')\" value=\"返回分类\" />" +
                "<input  class=\"btn\" type=\"button\"  onclick=\"Javascript:SetSoldOutAll()\" value=\"全部解除\" />");
            LblInfo.Text = sb.ToString();
        }
    }
}
