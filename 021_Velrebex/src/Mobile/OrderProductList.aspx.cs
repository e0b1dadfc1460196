/*
 * Renders product tiles for the mobile ordering page as an HTML fragment written straight to the
 * response. Page_Load checks the login, then ShowProductList fetches data through
 * dbo.Mobile_GetProductList, reusing the Application-wide "Product" table once it is cached.
 * ShowList builds the markup into the shared field s, which Page_Load writes after ShowProductList
 * returns. Tiles are filtered by the CateID request value, paged 50 rows at a time by CurPage and
 * shown once per product ID. Each tile carries its prices, sold-out state and a star rating
 * derived from the Total column.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velrebex.Mobile
{

    public partial class OrderProductList : System.Web.UI.Page
    {
        public UserInfo u = null;
        /// <summary>
        /// Collects the whole fragment for this request. It is written only after ShowProductList
        /// returns, so a redirect from that method's catch ends the response before anything is
        /// written.
        /// </summary>
        private StringBuilder s = new StringBuilder();

        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Response.Redirect with one argument ends the response, so no data is fetched for
                // a visitor who is not logged in.
                Response.Redirect("Login.aspx");
            }
            ShowProductList();
            Response.Write(s.ToString());
        }
        protected void ShowProductList()
        {

            bool IsFirstGeting = true; /// 是否第一次获取
            DataTable dtTableInfo = null;
            DataTable dtProduct = null;
            DataTable dtSalesOutProduct = null;

            // Application state is shared by every session, so the cached product table is reused
            // by all users. Its presence alone decides whether the procedure is asked for the
            // product table again.
            object o = Application.Get("Product");
            ///检查上一次所获取的产品数据是否还有效
            if (o != null)
            {
                DataTable d3 = (DataTable)o;
                IsFirstGeting = false;
                dtProduct = d3;
            }

            string cnStr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cn = new SqlConnection(cnStr))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.CommandText = "dbo.Mobile_GetProductList";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        // The result sets are read by position: 0 is table info with CostCentreID,
                        // 1 is sold-out products and 2 is products, which is read only on a first
                        // fetch.
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        sda.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dtTableInfo = ds.Tables[0];
                            dtSalesOutProduct = ds.Tables[1];
                            if (IsFirstGeting)
                            {
                                dtProduct = ds.Tables[2];
                                object dt = Application["Product"];
                                if (dt == null)
                                {
                                    Application.Add("Product", dtProduct);
                                }
                                else
                                {
                                    Application["Product"] = dtProduct;
                                }
                            }
                            // ShowList runs inside this try block, so any exception it does not
                            // catch itself, such as a bad CurPage or a missing category, ends up
                            // in the redirect below.
                            ShowList(dtTableInfo, dtProduct, dtSalesOutProduct);
                        }
                        cmd.Dispose();
                    }
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch
            {
                // Every failure, including one raised while building tiles outside the per-tile
                // catch, sends the user to the site root.
                Response.Redirect("/");
            }
        }
        private void ShowList(DataTable dtTableInfo, DataTable dtProduct, DataTable dtSalesOut)
        {
            // rows is the number of tiles per line and iwidth is each tile's width in percent. For
            // WinWidth 360, 360/500.0*2 = 1.44 rounds to 1 and is raised to 2, iwidth = 100/2 - 2
            // = 48, and imgWidth = 146.
            int rows = Convert.ToInt32((double)(u.WinWidth / 500.0 * 2)); /// 计算增加产品所占的宽度
            if (rows < 2) rows = 2;
            int iwidth = 100 / rows - 2;
            // imgWidth becomes the image's height attribute and is never below 80.
            int imgWidth = (int)(u.WinWidth * iwidth / 100 * 0.85);
            if (imgWidth < 80) imgWidth = 80;
            int PageLength = 50; /// 分页长度
            // The leading "0" turns a missing value into "0", which parses to 0. A non-numeric or
            // negative value such as "0-3" makes Convert.ToInt32 throw.
            int curpage = Convert.ToInt32(string.Format("0{0}", Request["CurPage"]));
            int CateID = Convert.ToInt32(string.Format("0{0}", Request["CateID"]));
            if (CateID > 0) /// 分类标题
            {
                // The Category table is read from Application state and not loaded here. If it is
                // absent or has no row for CateID, the exception propagates to the redirect in
                // ShowProductList.
                DataTable dtCate = (DataTable)Application.Get("Category");
                DataRow[] r2 = dtCate.Select(string.Format("ProductCategoryID='{0}'", CateID));
                s.AppendFormat("<div class='menutitle'>{0}</div>", r2[0]["ProductCategoryName"]);
            }

            DataRow[] dr = dtTableInfo.Select();
            int CostCentre = Convert.ToInt32(dr[0]["CostCentreID"]);

            // Working on a copy means the Price overwrites below change only this request's table
            // and never the cached "Product" table that other sessions read.
            DataTable dt = dtProduct.Copy();
            // A value of -1 means no such price type was found, and the filters below then match
            // no real price type ID.
            int pp_FlagBackCalcCofferPrice = -1;
            int pp_WebMemberPriceId = -1;
            DataRow[] r;
            string WHERE = string.Empty;
            string WHERE2 = string.Empty;
            // Each row of dt is one product paired with one price type. A category view is sorted
            // by ProductButtonID; without a category, rows are sorted by Total descending, the
            // same value that drives the star rating.
            if (CateID > 0)
            {
                // WHERE excludes type code 4, open items and the '厢房' price type, while WHERE2
                // selects only '厢房' rows under the same other conditions.
                WHERE = string.Format("ProductTypeCodeID<>4 and ProductCategoryID='{0}' and FlagOpenItem='False' and ProductPriceTypeName <>'厢房'", CateID);
                WHERE2 = string.Format("ProductTypeCodeID<>4 and ProductCategoryID='{0}' and FlagOpenItem='False' and ProductPriceTypeName ='厢房'", CateID);
                r = dt.Select(WHERE, "ProductButtonID ASC");
            }
            else
            {
                WHERE = string.Format("ProductTypeCodeID<>4 and FlagOpenItem='False' and ProductPriceTypeName <>'厢房'");
                WHERE2 = string.Format("ProductTypeCodeID<>4 and FlagOpenItem='False' and ProductPriceTypeName ='厢房'");
                r = dt.Select(WHERE, "Total DESC");
            }

            // The price type ID of the first '厢房' row becomes pp_FlagBackCalcCofferPrice. It stays
            // -1 when no such row exists, which disables the cost-centre-8 branch.
            DataRow[] r2x = dt.Select(WHERE2);
            if (r2x.Length > 0)
            {
                pp_FlagBackCalcCofferPrice = Convert.ToInt32(r2x[0]["ProductPriceTypeID"]);
            }



            if (CostCentre == 8 && pp_FlagBackCalcCofferPrice > 0) /// 如果是VIP卡客户点单，取“厢房”价格
            {
                // Each non-member row gets the same product's '厢房' price. Member rows only record
                // their price type ID, and with no break the last member row wins. Because r's
                // rows belong to dt, the r3 lookups below read the overwritten prices.
                for (int j = 0; j < r.Length; j++)
                {
                    string pricename = string.Format("{0}", r[j]["ProductPriceTypeName"]);
                    if (pricename.IndexOf("会员") < 0)
                    {
                        var r2 = dt.Select(string.Format(" ProductID='{0}' and ProductPriceTypeName ='厢房'", r[j]["ProductID"]));
                        if (r2.Length > 0)
                        {
                            r[j]["Price"] = r2[0]["Price"];
                        }
                    }
                    else
                    {
                        pp_WebMemberPriceId = Convert.ToInt32(r[j]["ProductPriceTypeID"]);
                    }
                }
            }
            else
            {
                // This branch keeps the ID of the first member price type found and stops.
                for (int j = 0; j < r.Length; j++)
                {
                    string pricename = string.Format("{0}", r[j]["ProductPriceTypeName"]);
                    if (pricename.IndexOf("会员") >= 0)
                    {
                        pp_WebMemberPriceId = Convert.ToInt32(r[j]["ProductPriceTypeID"]);
                        break;
                    }
                }
            }
            List<int> LN = new List<int>(); /// 避免重复显示，记录id

            if (r.Length > 0)
            {
                // The page window counts rows of r, not distinct products. For curpage 2, rows 50
                // to 99 are visited, and LN only remembers products seen within this request's
                // window.
                if (curpage < 1) curpage = 1;
                int iStart = PageLength * (curpage - 1);
                int iEnd = PageLength * curpage - 1;
                while (iStart < r.Length && iStart <= iEnd)
                {
                    int i = iStart;
                    // iStart advances before any continue, so skipped rows cannot stall the loop.
                    iStart++;

                    int pid = Convert.ToInt32(r[i]["ProductID"]);
                    if (LN.Contains(pid)) /// 如果已显示过了，不显示
                        continue;

                    LN.Add(pid); /// 记录此次显示id

                    // An exception while building one tile is swallowed, and the loop moves on to
                    // the next row.
                    try
                    {
                        /// 会员价格
                        DataRow[] r2 = dt.Select(string.Format("ProductID='{0}' and ProductPriceTypeID ='{1}'", pid, pp_WebMemberPriceId));
                        // r3 lists this product's price types other than '厢房' and the member type,
                        // cheapest first, while r2 above holds the member-price row.
                        DataRow[] r3 = dt.Select(string.Format("ProductID='{0}' and ProductPriceTypeID <>'{1}' and ProductPriceTypeID <>'{2}'", pid, pp_FlagBackCalcCofferPrice, pp_WebMemberPriceId), "Price ASC");
                        string ProductName = r[i]["ProductName"].ToString();
                        string UnitName = r[i]["UnitName"].ToString();
                        string Prices2 = string.Empty; /// 即弹出来的价格

                        string ProductImg = string.Format("{0}", r[i]["ImageFile"]);
                        // A name shorter than 3 characters, or a file missing under img/Product,
                        // falls back to Product.jpg. Unsold tiles later load the image from the
                        // img/Product/i folder.
                        if (ProductImg.Length < 3 || !System.IO.File.Exists(Server.MapPath("img/Product/" + ProductImg)))
                        {
                            ProductImg = "Product.jpg";
                        }
                        int FlagModifier = Convert.ToBoolean(r[i]["FlagModifier"]) ? 1 : 0;
                        ///参与促销组合
                        int FlagIsCombo = Convert.ToBoolean(r[i]["FlagIsCombo"]) ? 1 : 0;
                        /// 沽清的加入标记
                        DataRow[] dr3 = dtSalesOut.Select("ProductID='" + pid + "'");
                        // A product counts as sold out when any row in the sold-out table has its
                        // ID. The first such row supplies the name and time shown on the tile.
                        bool FlagSoldOut = dr3.Length > 0 ? true : false;
                        if (FlagSoldOut)
                        {
                            if (!u.FlagShowSoldOutProduct)
                            {
                                continue; /// 如果不显示沽清产品，跳过
                            }
                        }
                        string vPriceMemo = string.Empty; /// 价格描述
                        double vPrice = 0.0; /// 菜品最低价格
                        int VPriceId = 0;

                        // This stays true when the product has zero or one other price, so the add
                        // button can send a price type directly. Several prices switch it off, and
                        // the button opens a price chooser instead.
                        bool cansenduserpriceid = true; /// 可否向服务器端发送指定价格Id

                        s.AppendFormat("<div class='p' style='width:{0}%;'>", iwidth);
                        if (FlagSoldOut)
                        {
                            // Sold-out tiles show the plain image with no click handler, followed
                            // by the name of the user who marked the product sold out and the time
                            // as HH:mm.
                            s.AppendFormat("<div style='width:100%'><img  class='imglist'  src='img/Product/{0}'  width='100%' height='{1}' border='0'></div>", ProductImg, imgWidth, pid);
                            s.AppendFormat("<div class='pname'>{0}</div>", ProductName);
                            s.AppendFormat("<div ><span style='font-size:90%;'>沽清</span><span style='font-size:50%;'>({0}:{1})</span></div>", dr3[0]["UserName"], Convert.ToDateTime(dr3[0]["CreatedTime"]).ToString("HH:mm"));
                        }
                        else
                        {
                            if (r3 != null)
                            {
                                if (r3.Length == 1) /// 如果只有一种价格的话
                                {
                                    double.TryParse(r3[0]["Price"].ToString(), out vPrice);
                                    VPriceId = Convert.ToInt32(r3[0]["ProductPriceTypeID"]);
                                    // A zero price, or one that TryParse could not read, is shown
                                    // as "时价". With no r3 rows at all, vPrice and VPriceId stay 0
                                    // and no price text appears.
                                    if (vPrice > 0)
                                    {
                                        if (Convert.ToInt32(string.Format("{0}", r[i]["ProductTypeCodeID"])) == 5) /// 如果是套菜，则额外给与一个点击事件来显示详情
                                        {
                                            vPriceMemo = string.Format("<a href='#Amount'  onclick='SetProductID({2})'  data-rel='popup' ><font color='red'>￥{0}/{1}</font></a>", vPrice, UnitName, pid);
                                        }
                                        else
                                        {
                                            vPriceMemo = string.Format("￥{0}/{1}", vPrice, UnitName);
                                        }
                                    }
                                    else
                                    {
                                        vPriceMemo = string.Format("时价");
                                    }
                                }
                                else
                                {
                                    // Builds a hidden block of one button per price, each calling
                                    // o with the product, price type and modifier flag. After the
                                    // loop, vPrice and VPriceId hold the last and most expensive
                                    // entry, which the combo image link passes on.
                                    Prices2 = string.Format("<div id='mprice_{0}' style='position:absolute;float:left;left:1px;top:-100px;display:none;'>", pid);
                                    cansenduserpriceid = false;

                                    for (int j = 0; j < r3.Length; j++)
                                    {
                                        double.TryParse(r3[j]["Price"].ToString(), out vPrice);
                                        VPriceId = Convert.ToInt32(r3[j]["ProductPriceTypeID"]);
                                        vPriceMemo += string.Format("￥{0}/{1} ", vPrice, r3[j]["ProductPriceTypeName"]);

                                        Prices2 += string.Format("<a href='#' data-role='button'\u3000 data-icon='plus' onclick='o({0},{1},{2})' >￥{3}/{4}</a>\u3000", pid, VPriceId, FlagModifier, vPrice, r3[j]["ProductPriceTypeName"]);
                                    }
                                    Prices2 += "</div>";
                                }
                            }
                            s.AppendFormat("<div style='width:100%'>");
                            // Combo products open through combo(category, product, price type,
                            // price); other products call s with the product ID and open the
                            // BigImg dialog.
                            if (FlagIsCombo == 1)
                            {
                                s.AppendFormat("<a href='#BigImg'  onclick='combo({0},{1},{2},{3})' ><img  class='imglist'  src='img/Product/i/{5}'  width='100%' height='{4}' border='0'></a>", CateID, pid, VPriceId, vPrice, imgWidth, ProductImg);
                            }
                            else
                            {
                                s.AppendFormat("<a href='#BigImg' onclick='s({2})'  data-rel='dialog' data-transition='pop'><img  class='imglist'  src='img/Product/i/{0}'  width='100%' height='{1}' border='0'></a>", ProductImg, imgWidth, pid);
                            }

                            s.AppendFormat("<div class='f'>");
                            if (cansenduserpriceid) /// 可单击时执行函数
                            {
                                // Single-price add button: combo products call combo, and the rest
                                // call o with the one price type and the modifier flag.
                                if (FlagIsCombo == 1)
                                {
                                    s.AppendFormat("<div class='o'><img id='q_{1}' src='img/s1.gif' width='40' border='0'  onclick='combo({0},{1},{2},{3})'></div>", CateID, pid, VPriceId, vPrice);
                                }
                                else
                                {
                                    s.AppendFormat("<div class='o'><img id='q_{0}' src='img/s1.gif' width='40' border='0'  onclick='o({0},{1},{2})'></div>", pid, VPriceId, FlagModifier);
                                }
                            }
                            else
                            {
                                // The multi-price button calls m with the product ID, and the
                                // hidden mprice_ block is appended right after it.
                                s.AppendFormat("<div class='o'><img id='q_{0}' src='img/s1.gif' width='40' border='0' onclick='m({0})'></div>", pid);
                                s.Append(Prices2);
                            }

                            /// 会员价格
                            if (r2 != null && r2.Length > 0)
                            {
                                // vPrice is reused only after the button markup has been written,
                                // so the member price changes only the text line, where it is
                                // appended in red after the other prices.
                                double.TryParse(r2[0]["Price"].ToString(), out vPrice);
                                vPriceMemo += string.Format(" <span style='color:red;'>{1}￥{0}</span>", vPrice, r2[0]["ProductPriceTypeName"]);
                            }
                            s.AppendFormat("</div></div>");


                            s.AppendFormat("<div class='pname'>{0}</div>", ProductName);
                            s.AppendFormat("<div style='font-size:90%;'>{0}</div>", vPriceMemo);
                        }
                        #region 星级

                        try
                        {
                            // Total is scaled by 100 and truncated to choose a star band. For
                            // example, 0.75 gives 75, which falls in the v >= 70 branch, while an
                            // empty or non-numeric Total parses as 0 and gets the last branch.
                            string Memo = string.Format("{0}", r[i]["Total"]);
                            double dd = 0.0;
                            double.TryParse(Memo, out dd);
                            int v = (int)(dd * 100);
                            if (v >= 80)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★★★★★");
                            }
                            else if (v >= 70)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★★★★☆");
                            }
                            else if (v >= 60)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★★★★");
                            }
                            else if (v >= 50)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★★★☆");
                            }
                            else if (v >= 40)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★★★");
                            }
                            else if (v >= 30)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★★☆");
                            }
                            else if (v >= 20)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★★");
                            }
                            else if (v >= 10)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★☆");
                            }
                            else if (v >= 5)
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "★");
                            }
                            else
                            {
                                s.AppendFormat("<div style='font-size:80%;color:red;'>{0}</div>", "☆");
                            }
                        }
                        catch
                        {
                        }
                        #endregion

                        s.AppendFormat("</div>"); /// class='p'
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
