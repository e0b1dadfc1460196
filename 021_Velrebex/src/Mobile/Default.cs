/*
 * Renders the table map for one floor plan on the mobile ordering site. Page_Load takes the
 * signed-in user, picks the floor plan from the fp request value or the one saved in the session,
 * and decides from NonShowADForFloorPlan.txt which script function a click on an empty table
 * calls. ShowTableList then loads lock status into dt_locked, lays out tiles from the user's
 * window size and hands each row to ShowData, which appends one tile and adds to running counts
 * passed by reference. The counts become the summary line placed above the tiles in the content
 * element.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;
using System.IO;

namespace Velrebex.Mobile
{
    public class Default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl content;
        /// <summary>
        /// Name of the client script function that empty tables call on click; Page_Load sets it to
        /// "p" for listed floor plans or when the list file is absent, otherwise it stays "o".
        /// </summary>
        private string Fn = "o";
        private UserInfo u;
        /// <summary>
        /// Rows of locked tables, filled by ShowTableList before any tile is drawn; it stays null
        /// when the query fails or returns nothing, and then no tile gets the lock colour.
        /// </summary>
        DataTable dt_locked = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            var fp = Request["fp"];
            // Without an fp value the floor plan saved in the session is used, so returning to the
            // page keeps the last plan chosen.
            if (fp == null || fp.ToString().Length < 1) fp = u.FloorPlan;
            this.Title = u.UserName + "-选择台号";
            try
            {
                string str_fp = Convert.ToString(fp);
                if (string.IsNullOrEmpty(str_fp))
                {
                    Response.Redirect("floorplan.aspx");
                }
                // Saved back into the session user so later requests without fp land on this plan.
                u.FloorPlan = str_fp;

                string nfp=",宴会厅,外卖,";
                string path = System.Web.HttpContext.Current.Request.PhysicalApplicationPath;
            
                string Webconfig = path + "NonShowADForFloorPlan.txt";
                // When the file is missing every floor plan gets "p"; when it exists only the
                // names it lists do, and all others keep "o".
                if (File.Exists(Webconfig))
                {
                    // Both sides are wrapped in commas so only whole names match. For example,
                    // ",A1," is not found in ",A10,B,". Names must be separated by commas alone,
                    // because spaces become part of a name.
                    nfp = string.Format(",{0},",File.ReadAllText(Webconfig,Encoding.UTF8).Trim());
                    string sfp = string.Format(",{0},", str_fp);
                    if (nfp.IndexOf(sfp) >= 0)
                    {
                        Fn = "p";
                    }
                }
                else
                {
                    Fn = "p";
                }
                ShowTableList(str_fp);
            }
            catch
            {
                // Any failure while reading the list file or setting up the page sends the user
                // back to choose a floor plan; errors from the table query itself are handled
                // inside ShowTableList.
                Response.Redirect("floorplan.aspx");
            }
        }
        /// <summary>
        /// Runs two stored procedures on separate connections: the first fills dt_locked and may
        /// fail silently, the second returns the tables of floor plan fp and, when it has rows,
        /// replaces the content element with a summary line and one tile per table.
        /// </summary>
        protected void ShowTableList(string fp)
        {
            try
            {
                string connectString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection myConnection = new SqlConnection(connectString))
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandText = "dbo.Mobile_GetTableLockedStatus";
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add(new SqlParameter("@TableID", SqlDbType.Int));
                    // Lock rows are matched per tile by TableID and UserID in ShowData, so this
                    // result must carry both columns.
                    myCommand.Parameters[0].Value = 0;

                    DataSet da = new DataSet();
                    SqlDataAdapter adapter = new SqlDataAdapter();

                    adapter.SelectCommand = myCommand;
                    adapter.Fill(da);
                    if (da != null && da.Tables != null && da.Tables.Count > 0 && da.Tables[0].Rows.Count > 0)
                    {
                        dt_locked = da.Tables[0];
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                string connectString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection myConnection = new SqlConnection(connectString))
                {
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;
                    myCommand.CommandText = "dbo.Mobile_GetTableList";
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.Add(new SqlParameter("@FloorPlan", fp));

                    DataSet da = new DataSet();
                    SqlDataAdapter adapter = new SqlDataAdapter();

                    adapter.SelectCommand = myCommand;
                    adapter.Fill(da);
                    if (da != null && da.Tables != null && da.Tables.Count > 0 && da.Tables[0].Rows.Count > 0)
                    {

                        DataRow[] rows = da.Tables[0].Select();
                        // Columns scale with screen width at three per 460 pixels, rounded by
                        // Convert.ToInt32 to the nearest integer with ties to even, and never
                        // fewer than three. For a width of 920, w is 6, each tile takes 100/6-1 =
                        // 15 percent and ph is 65+(6-3)*10 = 95 pixels.
                        int w = Convert.ToInt32((u.WinWidth / 460.0) * 3);
                        if (w < 3) w = 3;
                        int pw = 100 / w - 1;
                        int ph = 65 + (w - 3) * 10;
                        // hn is taken from the column count before the adjustment below and is not
                        // recomputed after it.
                        int hn = (int)Math.Ceiling((double)rows.Length / (double)w);                         
                        // With an even number of tables an odd column count drops by one; for 10
                        // tables at width 460, w goes from 3 to 2, pw to 49 and ph to 55 while hn
                        // stays 4.
                        if (w > 2 && rows.Length % 2 == 0)
                        {
                            if (w % 2 != 0)
                            {
                                w--;
                                pw = 100 / w - 1;
                                ph = 65 + (w - 3) * 10;
                            }
                        }
                        // When the rows at double height would not fill the window, the tiles are
                        // stretched; with hn 4, ph 55 and a height of 800, 440 is under 800, so ph
                        // becomes 800/8-4 = 96.
                        if (hn * ph * 2 < u.WinHeight)
                        {
                            ph = (u.WinHeight / (hn * 2)) - hn;
                        }

                        StringBuilder sb = new StringBuilder();
                        int total = 0;
                        int People = 0;
                        double People1 = 0;
                        double amount = 0;
                        string Storey = string.Empty;
                        foreach (DataRow rd in rows)
                        {
                            total += 1;
                            // ShowData's ref parameters are named total, People and amount, but
                            // here they receive People, People1 and amount: People counts tables
                            // that are not empty, People1 sums guests and amount sums ordered plus
                            // received amounts. Storey carries the last storey seen from row to
                            // row.
                            ShowData(rd,pw,ph,ref Storey, ref People, ref People1, ref amount, ref sb);
                        }
                        string All = string.Empty;
                        // The summary gives all tables, empty tables as total minus the non-empty
                        // count, non-empty tables and the amount, adding the guest count only when
                        // it is above zero.
                        if (People1 > 0)
                        {
                            All += string.Format("<p class=t30> 总:{0}　　空:{1}　　用:{2}　　金:{3}({4}人)</p>", total, total - People, People, amount,People1);
                        }
                        else
                        {
                            All += string.Format("<p class=t30> 总:{0}　　空:{1}　　用:{2}　　金:{3}</p>", total, total - People, People, amount);
                        }
                        
                        // Only reached when the list has rows; with no tables the content element
                        // keeps its markup.
                        this.content.InnerHtml = All + sb.ToString();
                    }
                    da.Dispose();
                    adapter.Dispose();
                    myCommand.Dispose();
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }
            catch (Exception er)
            {
                // Any failure in the table query or in a row conversion writes the exception text
                // into the response, and tiles already built are not shown because content is set
                // only after the loop.
                this.Response.Write(er);
            }
        }

        /// <summary>
        /// Appends one tile for row rd and updates the running totals. The first matching case sets
        /// the style: status 7 is closed, drawn red with no click handler; then sent to kitchen,
        /// status 5, a nonzero ordered amount, and a received amount or items each get their own
        /// class; any other table is empty and calls the Fn function. Every case but the empty one
        /// adds 1 to total.
        /// </summary>
        private void ShowData(DataRow rd,int pw, int ph, ref string Storey,
            ref int total, ref double People, ref double amount, 
            ref StringBuilder sb)
        {
            string TableID = string.Format("{0}", rd["TableID"]);
            string TotalAmount = string.Format("{0}", rd["TotalAmount"]);
            // A leading 0 turns a null or empty column into "0" and leaves numbers intact, so "3"
            // becomes "03", which converts to 3; TotalAmount and TotalReceivedAmount get no such
            // prefix and must hold a number, or conversion throws.
            string NumberOfPeople = string.Format("0{0}", rd["NumberOfPeople"]);
            string TotalReceivedAmount = string.Format("{0}", rd["TotalReceivedAmount"]);
            string TableName = rd["TableName"].ToString();
            string htmlTableName = HttpUtility.HtmlEncode(TableName);
            // For the onClick argument the name is escaped as a script string and then as an
            // attribute value, because it sits inside single quotes within a double-quoted
            // attribute; the tile text uses the HTML-encoded form.
            string jsTableName = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(TableName));
            string St = rd["Storey"].ToString();
            string ItemCount = string.Format("{0}", rd["ItemCount"]);
            bool FlagSentToKitchen = Convert.ToBoolean(rd["FlagSentToKitchen"]);
            string str_TableStausID = string.Format("0{0}", rd["TableStausID"]);
            string OrderID = string.Format("{0}", rd["OrderID"]);
            int TableStausID = Convert.ToInt32(str_TableStausID);

            // A heading is emitted each time the storey changes between consecutive rows, so rows
            // need to arrive grouped by storey; a leading run with an empty storey gets no heading
            // because both values are empty.
            if (St != Storey)
            {
                if (St.Length > 0 || Storey.Length > 0)
                {
                    sb.Append("<div style='width:100%;float:left;height:40px;' >&nbsp;</div>");
                    sb.AppendFormat("<div style='width:100%;font-size:200%;float:left;' >{0}</div>", HttpUtility.HtmlEncode(St));
                    sb.Append("<div style='width:100%;float:left;' ><hr style='width:100%;border:1;' /></div>");
                }
                Storey = St;
            }


            int mTableID = Convert.ToInt32(TableID);
            int mItemCount = Convert.ToInt32("0" + ItemCount);
            double mAmount = Convert.ToDouble(TotalAmount);
            double mPeople = Convert.ToDouble(NumberOfPeople);
            double rAmount = Convert.ToDouble(TotalReceivedAmount);

            People += mPeople;
            // Every row adds its ordered and received amounts, empty tables included.
            amount += mAmount + rAmount;
            string nc = "";
            #region 判断是否被其他系统锁定
            if (dt_locked != null && dt_locked.Rows.Count > 0)
            {
                try
                {
                    // A lock held by another user on this table turns the tile purple; a lock held
                    // by the current user is ignored, and a failing filter is skipped.
                    DataRow[] rows_locked = dt_locked.Select(string.Format("TableID='{0}' and UserID<>'{1}'", mTableID, u.UserID));
                    if (rows_locked != null && rows_locked.Length > 0)
                    {
                        nc = "background-color:#8B008B;";
                    }
                }
                catch
                {
                }
            }
            #endregion
            string pp;
            if (TableStausID == 7)
            {
                total += 1;
                pp = string.Empty;//None
                if (mPeople > 0)
                {
                    pp = string.Format("({0}人)", mPeople);
                }
                // For example 120 ordered, 30 received and 4 guests gives "￥150(4人)".
                pp = string.Format("￥{1}{0}", pp, mAmount + rAmount);
                nc = "background-color:red;";//closed
                sb.AppendFormat(string.Format("<div class=\"s30b\" style=\"width:{4}%;height:{5}px;{6}\" >{1}<br>{2}[已结]</div>", mTableID, htmlTableName, pp, OrderID, pw, ph, nc));
            }
            else if (FlagSentToKitchen)//sent to kitchen
            {
                total += 1;
                pp = string.Empty;//None
                if (mPeople > 0)
                {
                    pp = string.Format("({0}人)", mPeople);
                }
                pp = string.Format("￥{1}{0}", pp, mAmount + rAmount);
                sb.AppendFormat(string.Format("<div class=\"s30b\" style=\"width:{4}%;height:{5}px;{6}\" onClick=\"c('{0}','{7}')\">{1}<br>{2}</div>", mTableID, htmlTableName, pp, OrderID, pw, ph, nc, jsTableName));
            }
            else if (TableStausID == 5)//Occupied
            {
                total += 1;
                pp = string.Empty;//None
                if (mPeople > 0)
                {
                    pp = string.Format("({0}人)", mPeople);
                }
                pp = string.Format("￥{1}{0}", pp, mAmount + rAmount);
                sb.AppendFormat(string.Format("<div class=\"s30y\"  style=\"width:{4}%;height:{5}px;{6}\"  onClick=\"c('{0}','{7}')\">{1}<br>{2}</div>", mTableID, htmlTableName, pp, OrderID, pw, ph, nc, jsTableName));
            }
            else if (mAmount != 0)
            {
                total += 1;
                pp = string.Empty;//None
                if (mPeople > 0)
                {
                    pp = string.Format("({0}人)", mPeople);
                }
                pp = string.Format("￥{1}{0}", pp, mAmount + rAmount);
                sb.AppendFormat(string.Format("<div class=\"s30r\"  style=\"width:{4}%;height:{5}px;{6}\"  onClick=\"c('{0}','{7}')\">{1}<br>{2}</div>", mTableID, htmlTableName, pp, OrderID, pw, ph, nc, jsTableName));
            }
            else if (rAmount != 0 || mItemCount > 0)//Reordered
            {
                total += 1;
                pp = string.Empty;//None
                if (mPeople > 0)
                {
                    pp = string.Format("({0}人)", mPeople);
                }
                // This case shows only the received amount, since the ordered amount is zero here.
                pp = string.Format("￥{1}{0}", pp, rAmount);
                sb.AppendFormat("<div class=\"s30g\"  style=\"width:{4}%;height:{5}px;{6}\"  onClick=\"c('{0}','{7}')\">{1}<br>{2}</div>", mTableID, htmlTableName, pp, OrderID, pw, ph, nc, jsTableName);
            }
            else
            {
                pp = string.Empty;//None
                if (mPeople > 0)
                {
                    pp = string.Format("({0}人)", mPeople);
                }
                // Empty tiles show the guest count without an amount and call the function named
                // by Fn instead of c.
                sb.AppendFormat("<div class=\"s30\"  style=\"width:{4}%;height:{5}px;{7}\"  onClick=\"{6}('{0}','{8}')\">{1}<br>{2}</div>", mTableID, htmlTableName, pp, OrderID, pw, ph, this.Fn, nc, jsTableName);
            }
        }
    }
}
