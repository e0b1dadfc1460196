/*
 * Renders the mobile category grid for a logged-in user, either the top-level categories or, with
 * a CID query value, the single category with that ID. Page_Load authenticates and parses CID;
 * ShowCategroyList takes the category table from Application state under "Category" or from
 * Mobile_GetCategroyList, fills header and menu through ShowTitle and builds the grid through
 * ShowCont. ShowCont lays out leaf categories as table cells and hands parents with children to
 * ShowSubCate, which appends a nested grid to the same builder. Both consult GetSupplyTime, an
 * application-wide cached table of daily windows that hides categories outside them.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Velrebex.Mobile
{
    public partial class Categroy : System.Web.UI.Page
    {
        /// <summary>
        /// Filled in Page_Load; ShowTitle also writes TableName and People back onto it.
        /// </summary>
        private UserInfo u = null;
        /// <summary>
        /// Set from the first result table in ShowTitle; shorter than 7 characters, it is replaced
        /// by a timestamp.
        /// </summary>
        private string OrderID = string.Empty;
        /// <summary>
        /// Category to show, 0 meaning the top level; it also decides which menu links ShowTitle
        /// emits.
        /// </summary>
        private int CID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);

            if (u == null || u.UserID < 1)
            {
                // Redirect ends the response, so nothing is queried for an unknown or non-positive
                // user.
                Response.Redirect("Login.aspx");
            }

            try
            {
                // Prefixing "0" makes a missing CID parse as 0 and "12" as "012", that is 12;
                // anything non-numeric, including "-5" which becomes "0-5", throws and is ignored,
                // leaving CID at 0.
                CID = Convert.ToInt32(string.Format("0{0}", Request["CID"]));
            }
            catch (Exception ex)
            {
            }

            ShowCategroyList();
        }
        protected void ShowCategroyList()
        {
            bool IsFirstGeting = true;
            // A table cached by an earlier request of this page or of AddProductSelectCategroy
            // lets the grid render before the query; IsFirstGeting then goes to the procedure as
            // false.
            object objDT = Application.Get("Category");
            if (objDT != null)
            {
                IsFirstGeting = false;
                ShowCont((DataTable)objDT);
            }
            string ConnStr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnStr))
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        Connection = conn,
                        CommandText = "dbo.Mobile_GetCategroyList",
                        CommandType = CommandType.StoredProcedure
                    };

                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));
                        SqlDataAdapter ad = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        ad.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ShowTitle(ds.Tables[0]);
                            if (ds.Tables.Count > 1)
                            {
                                // When the query returns a list, the cache is refreshed and
                                // ShowCont runs again, replacing the grid drawn from the cached
                                // copy.
                                Application.Set("Category", ds.Tables[1]);
                                ShowCont(ds.Tables[1]);
                            }
                        }

                        cmd.Dispose();
                    }

                    conn.Close();
                    conn.Dispose();
                }
            }
            catch
            {
                // Any failure while querying or rendering sends the user to the site root.
                Response.Redirect("/");
            }
        }
        private void ShowTitle(DataTable dt)
        {
            string NumberOfPeople = string.Empty;
            string TableName = string.Empty;

            // With no row the title is left as is and the table name and people count stay empty
            // strings.
            if (dt.Rows.Count > 0)
            {
                NumberOfPeople = string.Format("{0}", dt.Rows[0]["NumberOfPeople"]);
                TableName = string.Format("{0}", dt.Rows[0]["TableName"]);
                OrderID = string.Format("{0}", dt.Rows[0]["SalesOrderID"]);
                if (u.OrderStyle == 89)
                {
                    // Order style 89 shows the table name, the first character of zero formatted
                    // as currency in the current culture, and the gift card balance for the
                    // session.
                    Title = string.Format("{0} {1}{2}", TableName, 0M.ToString("C2").Substring(0, 1), Func.GetGiftCardBalance(string.Format("{0}", u.SessionID)));
                }
                else
                {
                    Title = u.UserName + " 产品分类";
                }
            }
            // Example: an empty or 6-character ID becomes a 17-digit value in yyyyMMddHHmmssfff
            // form.
            if (OrderID.Length < 7)
                OrderID = DateTime.Now.ToString("yyyyMMddHHmmssfff");

            StringBuilder menu = new StringBuilder();
            // Customers get larger links and only the full menu and order view; staff also get
            // quick ordering and handwritten orders. When CID is set the back link returns to the
            // top-level view; staff at top level go back to default.aspx.
            if (u.IsCustomer)
            {
                if (CID > 0)
                {
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"Categroy.aspx\")'><span  style='font-size:150%;'>返回</span></a></li>");
                }
                menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OrderAll.aspx\")'><span  style='font-size:150%;'>全部菜单</span></a></li>");
                menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"ShowOrderInfo.aspx\")'><span  style='font-size:150%;'>查看订单</span></a></li>");
            }
            else
            {
                if (CID > 0)
                {
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"Categroy.aspx\")'><span  style='font-size:130%;'>返回</span></a></li>");
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OrderByPinYin.aspx\")'><span  style='font-size:130%;'>快速下单</span></a></li>");
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OpenItem.aspx\")'><span  style='font-size:130%;'>手写单</span></a></li>");
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"ShowOrderInfo.aspx\")'><span  style='font-size:130%;'>查看订单</span></a></li>");
                }
                else
                {
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"default.aspx\")'><span  style='font-size:130%;'>返回</span></a></li>");
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OrderByPinYin.aspx\")'><span  style='font-size:130%;'>快速下单</span></a></li>");
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OpenItem.aspx\")'><span  style='font-size:130%;'>手写单</span></a></li>");
                    menu.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"ShowOrderInfo.aspx\")'><span  style='font-size:130%;'>查看订单</span></a></li>");
                }
            }
            Menu.InnerHtml = menu.ToString();

            u.TableName = TableName;
            u.People = NumberOfPeople;
            TableValue.InnerHtml = string.Format("{0}", TableName);
            // PeopleValue is a text input, so the people count is prefilled rather than shown as
            // plain text.
            PeopleValue.Value = NumberOfPeople;
        }
        private void ShowCont(DataTable dt)
        {
            StringBuilder s = new StringBuilder();
            List<string> TableBox = new List<string>();
            List<string> TableA = new List<string>();
            DataRow[] CateRows = null;

            // Null when the supply-time query failed, in which case no category is hidden by time.
            DataTable TF = GetSupplyTime();

            // Top level means ParentCategoryID 0; with a CID only that one category is selected
            // and its children are found in the loop below. Customers never get rows flagged
            // FlagHiddenByCustomerInMobile. Rows are ordered by CateNumber.
            if (CID < 1)
            {
                if (u.IsCustomer) CateRows = dt.Select(string.Format("ParentCategoryID=0 and FlagHiddenByCustomerInMobile='{0}'", false), "CateNumber ASC");
                else CateRows = dt.Select(string.Format("ParentCategoryID=0 "), "CateNumber ASC");
            }
            else
            {
                if (u.IsCustomer) CateRows = dt.Select(string.Format("ProductCategoryID='{0}' and FlagHiddenByCustomerInMobile='{1}'", CID, false), "CateNumber ASC");
                else CateRows = dt.Select(string.Format("ProductCategoryID='{0}' ", CID), "CateNumber ASC");
            }

            // Columns per row grow with the reported window width, at least 3. Example: WinWidth
            // 1040 gives 6 columns, emWidth 100/6 = 16 percent and h = 1040*0.85/6 = 147 pixels;
            // WinWidth 360 gives 2, raised to 3, with emWidth 33 and h 102.
            int emScale = Convert.ToInt32((u.WinWidth / 520.0) * 3);
            if (emScale < 3) emScale = 3;
            int emWidth = (100 / emScale);
            int h = (int)((u.WinWidth * 0.85) / emScale);
            if (h < 90) h = 90;

            List<int> IDs = new List<int>();
            for (int i = 0; i < CateRows.Length; i++)
            {
                int ID = Convert.ToInt32(CateRows[i]["ProductCategoryID"]);

                // Children sorted by CategoryButtonID; whether any exist decides between a section
                // header with a nested grid and a single cell in the main grid.
                DataRow[] SubCateRows = null;
                if (u.IsCustomer) SubCateRows = dt.Select(string.Format("ParentCategoryID='{0}' and FlagHiddenByCustomerInMobile='{1}'", ID, false), "CategoryButtonID ASC");
                else SubCateRows = dt.Select(string.Format("ParentCategoryID='{0}' ", ID), "CategoryButtonID ASC");

                string name = CateRows[i]["ProductCategoryName"].ToString();
                if (TF != null)
                {
                    DataRow[] drs = TF.Select(string.Format("CateID='{0}'", ID));
                    if (drs.Length > 0)
                    {
                        bool hasTime = false;
                        foreach (DataRow dr in drs)
                        {
                            // Times become HHMM integers: hour 9 with minute 5 gives "9" + "05" =
                            // 905, and 14:30 now gives 1430. A category is kept if any of its
                            // windows has start <= now <= end, so 905 to 1430 includes 1430.
                            int ft = Convert.ToInt32(string.Format("{0}", dr["FormHour"]) + string.Format("{0}", dr["FormMinute"]).PadLeft(2, '0'));
                            int tt = Convert.ToInt32(string.Format("{0}", dr["ToHour"]) + string.Format("{0}", dr["ToMinute"]).PadLeft(2, '0'));

                            int nh = Convert.ToInt32(string.Format("{0}", DateTime.Now.Hour) + string.Format("{0}", DateTime.Now.Minute).PadLeft(2, '0'));
                            if (ft > nh || nh > tt)
                            {
                                //上市时间设定
                            }
                            else
                            {
                                hasTime = true;
                                break;
                            }
                        }
                        // Categories with no SupplyTime rows are always shown; those with rows but
                        // no current window are skipped entirely.
                        if (!hasTime)
                            continue;
                    }
                }

                string img1 = string.Format("{0}", CateRows[i]["ImageFile"]);
                // Values shorter than 3 characters, including a null column, fall back to
                // Cate.jpg.
                if (img1.Length < 3)
                {
                    img1 = "Cate.jpg";
                }
                // Font size in percent for the name cell, shrinking as names lengthen: up to 4
                // characters 100, 5 gives 90, 6 gives 80, 7 gives 65, 8 gives 60, 9 gives 55, 10
                // to 12 gives 50, longer 40.
                string imgsize = "100";
                if (name.Length < 5)
                { }
                else if (name.Length < 6)
                { imgsize = "90"; }
                else if (name.Length < 7)
                { imgsize = "80"; }
                else if (name.Length < 8)
                { imgsize = "65"; }
                else if (name.Length < 9)
                { imgsize = "60"; }
                else if (name.Length < 10)
                { imgsize = "55"; }
                else if (name.Length < 13)
                { imgsize = "50"; }
                else
                { imgsize = "40"; }

                string cp = "p";

                if (SubCateRows.Length > 0)
                {
                    // Spacer before each parent section except the first selected row; the test
                    // uses the row index, so rows skipped earlier by the time check still count.
                    if (i > 0)
                    {
                        s.AppendFormat("<div style='width:100%;height:30px;text-align:center;'>&nbsp;</div>");
                    }
                    cp = "c";
                    // A parent with the default image is headed by its name as text, otherwise by
                    // its image at one third of the cell height.
                    if (img1 == "Cate.jpg")
                    {
                        s.AppendFormat("<div class='menutitle'>{0}</div>", name);
                    }
                    else
                    {
                        s.AppendFormat("<div style='width:100%;text-align:center;'><img class='imglist' src='img/Category/i/{0}' height='{1}'></div>", img1, h / 3);
                    }
                    s.AppendFormat("<div style='width:100%;text-align:center;'><hr style='width:100%;border:1;' /></div>");

                    ShowSubCate(dt, SubCateRows, s, emScale, emWidth, h);
                }
                else
                {
                    // Leaf cells call the page script p with table ID, user ID and category ID;
                    // images and names go into parallel lists so they can be written as separate
                    // rows.
                    string onclick = string.Format("onclick='{3}({0},{1},{2})'", u.TableID, u.UserID, CateRows[i]["ProductCategoryID"], cp);

                    TableBox.Add(string.Format("<td width='{2}%'><img class='imglist' src='img/Category/i/{0}'  width=100% height={3} border='0' {1}></td>", img1, onclick, emWidth, h));

                    TableA.Add(string.Format("<td style='font-size:{1}%;text-align:center;' {2}>{0}</td>", name, imgsize, onclick));
                }
            }
            s.AppendFormat("<div style='width:100%;text-align:center;'><hr style='width:100%;border:1;' /></div>");



            StringBuilder sTitle = new StringBuilder();
            s.AppendFormat("<div width='100%'><table width='100%'>");
            s.Append("<tr>");
            sTitle.Append("<tr>");
            int counter = 0;
            // Writes image rows into s and matching name rows into sTitle, emitting each name row
            // right after its image row. Example with emScale 3 and 5 cells: the fourth cell finds
            // counter 3, closes the first pair and restarts at 1; the loop ends at counter 2 and
            // one empty cell pads each last row. With no cells a pair of rows of 3 empty cells is
            // still written.
            for (int i = 0; i < TableBox.Count; i++)
            {
                if (counter++ == emScale)
                {
                    s.Append("</tr>");
                    sTitle.Append("</tr>");

                    s.Append(sTitle.ToString());

                    sTitle.Remove(0, sTitle.Length);
                    sTitle.Append("<tr>");
                    counter = 1;
                }
                s.Append(TableBox[i]);
                sTitle.Append(TableA[i]);
            }
            for (; counter < emScale; counter++)
            {
                s.Append("<td></td>");
                sTitle.Append("<td></td>");
            }

            s.Append("</tr>");
            sTitle.Append("</tr>");

            s.Append(sTitle.ToString());

            s.AppendFormat("</table></div>");

            // Sets the whole grid at once, including any parent sections that ShowSubCate appended
            // to s.
            productlist.InnerHtml = s.ToString();
        }
        /// <summary>
        /// Appends a grid of one parent's children to s, using the caller's column count and cell
        /// width and height; it writes nothing to the page itself.
        /// </summary>
        private void ShowSubCate(DataTable dt, DataRow[] Prows, StringBuilder s, int rowCount, int pw, int ph)
        {
            List<string> TableBox = new List<string>();
            List<string> SubTableA = new List<string>();

            // Called once per parent; after the first load this reads the Application copy.
            DataTable TF = GetSupplyTime();
            for (int i = 0; i < Prows.Length; i++)
            {
                int ID = Convert.ToInt32(Prows[i]["ProductCategoryID"]);

                DataRow[] SubCateRows = null;
                if (u.IsCustomer) SubCateRows = dt.Select(string.Format("ParentCategoryID='{0}' and FlagHiddenByCustomerInMobile='{1}'", ID, false), "CategoryButtonID ASC");
                else SubCateRows = dt.Select(string.Format("ParentCategoryID='{0}' ", ID), "CategoryButtonID ASC");

                string name = Prows[i]["ProductCategoryName"].ToString();

                if (TF != null)
                {
                    DataRow[] drs = TF.Select(string.Format("CateID='{0}'", ID));
                    if (drs.Length > 0)
                    {
                        bool hasTime = false;
                        foreach (DataRow dr in drs)
                        {
                            int ft = Convert.ToInt32(string.Format("{0}", dr["FormHour"]) + string.Format("{0}", dr["FormMinute"]).PadLeft(2, '0'));
                            int tt = Convert.ToInt32(string.Format("{0}", dr["ToHour"]) + string.Format("{0}", dr["ToMinute"]).PadLeft(2, '0'));

                            int nh = Convert.ToInt32(string.Format("{0}", DateTime.Now.Hour) + string.Format("{0}", DateTime.Now.Minute).PadLeft(2, '0'));
                            if (ft > nh || nh > tt)
                            {
                                //上市时间设定
                            }
                            else
                            {
                                hasTime = true;
                                break;
                            }
                        }
                        if (!hasTime)
                            continue;
                    }
                }


                string img1 = string.Format("{0}", Prows[i]["ImageFile"]);
                if (img1.Length < 3)
                {
                    img1 = "Cate.jpg";
                }
                string imgsize = "100";
                if (name.Length < 5)
                { }
                else if (name.Length < 6)
                { imgsize = "90"; }
                else if (name.Length < 7)
                { imgsize = "80"; }
                else if (name.Length < 8)
                { imgsize = "65"; }
                else if (name.Length < 9)
                { imgsize = "60"; }
                else if (name.Length < 10)
                { imgsize = "55"; }
                else if (name.Length < 13)
                { imgsize = "50"; }
                else
                { imgsize = "40"; }

                string cp = "p";
                // A child opens with c rather than p when it has children of its own or
                // FlagShowProductGroup is set; such children stay as cells here instead of
                // becoming nested sections.
                if (Convert.ToBoolean(Prows[i]["FlagShowProductGroup"]) || SubCateRows.Length > 0)
                {
                    cp = "c";
                }

                string onclick = string.Format("onclick='{3}({0},{1},{2})'", u.TableID, u.UserID, ID, cp);

                TableBox.Add(string.Format("<td width='{2}%'><img {1} class='imglist' src='img/Category/i/{0}'  width='100%' height='{3}' border='0' ></td>", img1, onclick, pw, ph));


                SubTableA.Add(string.Format("<td style='font-size:{1}%;text-align:center;' {2}>{0}</td>", name, imgsize, onclick));
            }

            StringBuilder sTitle = new StringBuilder();
            s.AppendFormat("<div width='100%'><table width='100%'>");
            s.Append("<tr>");
            sTitle.Append("<tr>");
            int counter = 0;
            // Same two-row layout as in ShowCont, with rowCount as the number of columns.
            for (int i = 0; i < TableBox.Count; i++)
            {
                if (counter++ == rowCount)
                {
                    s.Append("</tr>");
                    sTitle.Append("</tr>");

                    s.Append(sTitle.ToString());

                    sTitle.Remove(0, sTitle.Length);
                    sTitle.Append("<tr>");
                    counter = 1;
                }
                s.Append(TableBox[i]);
                sTitle.Append(SubTableA[i]);
            }
            for (; counter < rowCount; counter++)
            {
                s.Append("<td></td>");
                sTitle.Append("<td></td>");
            }

            s.Append("</tr>");
            sTitle.Append("</tr>");

            s.Append(sTitle.ToString());

            s.AppendFormat("</table></div>");
        }
        private DataTable GetSupplyTime()
        {
            DataTable dt = null;
            // Shared by all requests; once stored, the table is not reloaded here.
            object objDT = Application.Get("SupplyTime");
            if (objDT != null)
            {
                dt = (DataTable)objDT;
            }
            else
            {
                string ConnStr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                // Failures are swallowed and null is returned; nothing is cached then, so the next
                // call queries again.
                try
                {
                    using (SqlConnection conn = new SqlConnection(ConnStr))
                    {
                        SqlCommand cmd = new SqlCommand
                        {
                            Connection = conn,
                            CommandText = "select CateID,FormHour,FormMinute,ToHour,ToMinute from dbo.SupplyTime",
                            CommandType = CommandType.Text
                        };

                        {
                            SqlDataAdapter ad = new SqlDataAdapter(cmd);
                            DataSet ds = new DataSet();
                            ad.Fill(ds);
                            if (ds != null && ds.Tables.Count > 0)
                            {
                                if (ds.Tables.Count > 0)
                                {
                                    dt = ds.Tables[0];
                                    Application.Add("SupplyTime", ds.Tables[0]);
                                }
                            }

                            cmd.Dispose();
                        }

                        conn.Close();
                        conn.Dispose();
                    }
                }
                catch
                {
                }
            }
            return dt;
        }
    }
}
