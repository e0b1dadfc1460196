/*
 * Checks that a user is signed in, sending anyone else to Login.aspx, then fills the printerlist
 * element with printer buttons. The printers come from dbo.Printer rows that are not flagged
 * deleted, have type 0 and have a positive ID. Each button calls the client-side SetPrinterID with
 * that printer's ID and name, and one more button passes ID 0 with a fixed label.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Velrebex.Mobile
{
    public class OpenItem : System.Web.UI.Page
    {
        UserInfo userInfo = null;
        /// <summary>
        /// Server-side element whose InnerHtml receives the generated button markup.
        /// </summary>
        protected HtmlGenericControl printerlist;

        protected void Page_Load(object sender, EventArgs e)
        {
            userInfo = Func.LoginUser(this);
            // Response.Redirect ends the request here, so the rest of the load runs only for a
            // user with a UserID of 1 or more.
            if (userInfo == null || userInfo.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }

            this.Title = "手写单";

            GetPrinters();

        }

        private void GetPrinters()
        {
            string connstr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            // Any failure in the query or in building the markup is absorbed by the empty catch,
            // leaving printerlist unchanged.
            try
            {
                DataSet ds = new DataSet();

                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    SqlCommand comm = new SqlCommand
                    {
                        Connection = conn,
                        CommandText = "select PrinterID,PrinterName from dbo.Printer where FlagBeDeleted=0 and PrinterType=0 and PrinterID>0",
                        CommandType = CommandType.Text

                    };
                    using (comm)
                    {
                        SqlDataAdapter da = new SqlDataAdapter()
                        {
                            SelectCommand = comm
                        };
                        da.Fill(ds);

                        comm.Dispose();

                    }
                    conn.Dispose();
                }
                // When the query returns no rows, printerlist keeps its markup content, so not
                // even the ID 0 button is added.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow[] rows = ds.Tables[0].Select();

                    StringBuilder sb = new StringBuilder();
                    foreach (DataRow row in rows)
                    {
                        string printerName = Convert.ToString(row["PrinterName"]);
                        // The name is JavaScript-string-encoded and then HTML-encoded because it
                        // sits in a script string inside an HTML attribute: a double quote becomes
                        // \" and then \&quot;, and the browser turns that back into \" before the
                        // script reads it. The link text needs only HtmlEncode.
                        sb.AppendFormat("<a href='Javascript:void(0);' data-inline='true' data-role='button' onclick='SetPrinterID({0},\"{1}\")'>{2}</a>",
                            HttpUtility.HtmlEncode(Convert.ToString(row["PrinterID"])),
                            HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(printerName)),
                            HttpUtility.HtmlEncode(printerName)).AppendLine();
                    }

                    sb.AppendLine("<a href='Javascript:void(0);' data-inline='true'  data-role='button' onclick='SetPrinterID(0,\"不印单\")'>不印单</a>");
                    printerlist.InnerHtml = sb.ToString();
                }
            }
            catch
            {

            }
        }

    }


}
