/*
 * Builds the list of floor plans as a grid of clickable tiles. Page_Load resolves the logged-in
 * user and sends anonymous users and customers back to Login.aspx. For everyone else it calls
 * ShowTableList, which sizes the grid from the window width, reads the plans and writes one tile
 * per plan into the content element.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;


namespace Velrebex.Mobile
{
    public partial class Floorplan : System.Web.UI.Page
    {
        /// <summary>
        /// The logged-in user, set by Page_Load; ShowTableList reads its WinWidth, so it must be
        /// assigned before that call.
        /// </summary>
        UserInfo u;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            
            // Response.Redirect with one argument ends the response, so no later line runs for a
            // missing or unidentified user.
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            Title = "选择环境---" + u.UserName;
            if (u.IsCustomer)
            {
                Session.Abandon();
                Response.Redirect("Login.aspx");

            }
            else
            {
                ShowTableList();
            }

        }

        protected void ShowTableList()
        {
            try
            {
                StringBuilder sbTable = new StringBuilder();
                int myWidth = 0;

                // Two columns per 460 units of window width, never fewer than two: a width of 1000
                // gives 2 * 2 = 4 columns.
                int xColumn = Convert.ToInt32((u.WinWidth / 460) * 2);
                if (xColumn < 2) xColumn = 2;

                // Each tile takes an equal share of 100% minus one point and grows 10px taller per
                // column beyond two: 4 columns give tiles 24% wide and 170px high.
                int txtWidthRow = (100 / xColumn) - 1;
                int txtHeightRow = 150 + (xColumn - 2) * 10;

                string myConnString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;  //获取数据库连接的方式  

                using (SqlConnection cnConnection = new SqlConnection(myConnString))
                {

                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnConnection;
                        cmd.CommandText = "dbo.Mobile_GetFloorplanList";
                        cmd.CommandType = CommandType.StoredProcedure;
                        DataSet ds = new DataSet();
                        SqlDataAdapter adapter = new SqlDataAdapter();
                        adapter.SelectCommand = cmd;
                        adapter.Fill(ds);
                        cmd.Dispose();
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow[] allrows = ds.Tables[0].Select("", "Sort DESC");


                            // With an even number of plans, an odd column count is dropped by one
                            // so the rows fill evenly; for example, 3 columns and 4 plans become 2
                            // columns of 49% by 150px.
                            if (xColumn > 2 && allrows.Length % 2 == 0)
                            {
                                if (xColumn % 2 != 0)
                                {
                                    xColumn -= 1;
                                    txtWidthRow = (100 / xColumn) - 1;
                                    txtHeightRow = 150 + (xColumn - 2) * 10;
                                }
                            }

                            foreach (DataRow dr in allrows)
                            {

                                // The raw name is the tile's visible text, while the URL-encoded
                                // form is the argument passed to the o() click handler.
                                string bf = string.Format("{0}", dr["FloorPlan"]);
                                string bo = Server.UrlEncode(bf);
                                string CB = string.Format("{0}", dr["SendingCount"]);
                                string CSs = string.Format("{0}", dr["SentCount"]);
                                // A non-empty SendingCount picks the s30b style, and a null or
                                // empty one (DBNull formats as an empty string) picks s30g;
                                // SentCount is shown under the name either way.
                                if (CB.Length > 0)
                                {
                                    sbTable.AppendFormat("<div class=\"s30b\"  style=\"width:{3}%;height:{4}px;\"  onClick=\"o('{0}')\">{2}<br>{1}</div>", bo, CSs, bf, txtWidthRow, txtHeightRow);
                                }
                                else
                                {
                                    sbTable.AppendFormat("<div class=\"s30g\"  style=\"width:{3}%;height:{4}px;\" onClick=\"o('{0}')\">{2}<br>{1}</div>", bo, CSs, bf, txtWidthRow, txtHeightRow);

                                }
                            }
                        }



                    }

                    cnConnection.Dispose();
                }
                content.InnerHtml = sbTable.ToString();
            }
            catch (Exception ee)
            {
                // Any failure while building the list writes the exception text to the response in
                // place of the tiles.
                Response.Write(ee);
            }
        }
    }
}
