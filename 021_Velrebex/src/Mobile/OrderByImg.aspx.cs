/*
 * Renders the mobile ordering screen for one product category as a grid of image tiles with prices
 * and order buttons. Page_Load checks the login and sends staff with screen style 1 to the older
 * order page. Otherwise it parses CateID and calls ShowProductList, which runs a stored procedure
 * for table, sold-out and product data and caches the product table in application state shared by
 * every user. ShowList joins that data with the category table, also read from application state,
 * and writes the menu, title, table details and tile HTML into the page's server controls.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Drawing.Imaging;

namespace Velrebex.Mobile
{
    public class OrderByImg : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlGenericControl Menu;
        protected HtmlGenericControl TableValue;
        protected HtmlInputText PeopleValue;
        protected HtmlGenericControl productlist;

        /// <summary>
        /// Holds a back-arrow table cell for staff; for customers it stays an empty string.
        /// </summary>
        public string path = string.Empty;       

        public UserInfo u = null;

        /// <summary>
        /// Parsed from the CateID query value; every product and category lookup in ShowList
        /// filters on it.
        /// </summary>
        private int CateID = 0;
        private string OrderID=string.Empty; 

        protected void Page_Load(object sender, EventArgs e)
        {
             u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");            
            }

            if (!u.IsCustomer)
            {
                 // Carries the current query string to the screen-change page, escaped for use
                 // inside the JavaScript string.
                 path= "<td style='width:5%;text-align:left;'><a href=\"Javascript:void(0);\" onclick='location.replace(\"changeorderscreen.aspx" + HttpUtility.JavaScriptStringEncode(Request.Url.Query) + "\");'><</a></td>";
            }

                    // Staff with OrderScreenStyle 1 are sent to the older order page with the same
                    // query; customers always get this screen.
                    if(u.OrderScreenStyle==1&&!u.IsCustomer)
                {
                 Response.Redirect("OrderOld.aspx"+Request.Url.Query);
                    }
                    else
                {
                    // Prefixing 0 turns a missing value into 0 and leaves digits unchanged, e.g.
                    // 12 becomes 012 and parses as 12.
                    CateID = Convert.ToInt32(string.Format("0{0}", Request.QueryString["CateID"]));    
                    ShowProductList();
                }
                    }

        protected void ShowProductList()
        {
            bool isFirstGeting = true;
            //判断是否第一次加载该分类下的商品
            DataTable dtCommunication = null;
            DataTable dtProduct = null;
            DataTable dtSalesOut = null;

            // The product table is cached application-wide, so once any request has stored it,
            // later requests ask the procedure not to resend it.
            object tm = Application.Get("Product");
            if (tm != null)
            {
                isFirstGeting = false;
                dtProduct = (DataTable)tm;
            }

    
           string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = "dbo.Mobile_GetProductList";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    // When true, the procedure's third result set is read as the product table;
                    // when false, only the first two are used.
                    cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", isFirstGeting));

                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        dtCommunication = ds.Tables[0];
                        dtSalesOut = ds.Tables[1];
                        // A freshly loaded product table replaces the cached one for all sessions.
                        if (isFirstGeting)
                        {
                            dtProduct = ds.Tables[2];
                            object temp = Application["Product"];
                            if (temp == null)
                            {
                                Application.Add("Product", dtProduct);
                            }
                            else
                            {
                                Application["Product"] = dtProduct;
                            }
                        }

                        ShowList(dtCommunication, dtProduct,dtSalesOut);
                    }

                    cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch
            {
                // Any exception here or inside ShowList sends the user to the site root.
                Response.Redirect("/");
            }
        }

        private void ShowList(DataTable dtTableInfo, DataTable dtProduct,DataTable dtSalesOut)
        {
            // Expects a DataTable under Category in application state; the first row matching
            // CateID supplies the heading and description.
            DataTable dtCat = (DataTable)Application.Get("Category");
            DataRow[] dr = dtTableInfo.Select();
            DataRow[] drcat = dtCat.Select(string.Format("ProductCategoryID='{0}'", CateID));            

            if(u.OrderStyle==89)//if the orderstyle is gift card and add balance
            {
                  // The currency symbol is the first character of zero formatted as currency in
                  // the current culture; the balance follows it.
                  Title = string.Format("{0} {1}{2}", 
                    dr[0]["TableName"],
                    new decimal(0).ToString("C2").Substring(0,1), 
                    Func.GetGiftCardBalance(string.Format("{0}",u.SessionID) ));
            }
            else 

            {
                Title = string.Format("{1} 台号:{0} 点单", dr[0]["TableName"], u.UserName);
            }

            StringBuilder sb = new StringBuilder();

                // Customers get only the back and view-order links; staff also get the quick-order
                // and handwritten-order pages, in a smaller font.
                if (u.IsCustomer)
                {
                    sb.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"Categroy.aspx\")'><span  style='font-size:150%;'>返回</span></a></li>");
                    sb.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"ShowOrderInfo.aspx\")'><span  style='font-size:150%;'>查看订单</span></a></li>");
                }
                else
                {
                    sb.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"Categroy.aspx\")'><span  style='font-size:130%;'>返回</span></a></li>");
                    sb.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OrderByPinYin.aspx\")'><span  style='font-size:130%;'>快速下单</span></a></li>");
                    sb.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"OpenItem.aspx\")'><span  style='font-size:130%;'>手写单</span></a></li>");
                    sb.AppendLine("<li><a href='Javascript:void(0);'  onclick='Javascript:location.replace(\"ShowOrderInfo.aspx\")'><span  style='font-size:130%;'>查看订单</span></a></li>");
                }

            Menu.InnerHtml = sb.ToString();
            // Table name and head count come from the first table row and are stored on the user
            // object as well as shown on the page.
            u.TableName = dr[0]["TableName"].ToString();
            u.People = dr[0]["NumberOfPeople"].ToString();
            PeopleValue.Value = u.People.ToString();
            TableValue.InnerHtml = string.Format("{0}", u.TableName);

            StringBuilder sb1 = new StringBuilder();
            sb1.AppendFormat("<div class='menutitle'>{0}</div>", drcat[0]["ProductCategoryName"]);
            string strDes;
            try 
            {
                strDes=string.Format("{0}", drcat[0]["Description"]);
                // Descriptions of two characters or fewer are not shown, and any error reading the
                // column is ignored.
                if (strDes.Length>2)
                {
                    sb1.AppendFormat("<div class='s101'>{0}</div>", strDes);
                }
            }catch
            { }

            // Tiles per row follow the window width, at least two. A width of 1000 gives
            // 1000/500*2 = 4, so each tile is 100/4-2 = 23 percent wide and 1000*23/100*0.85 = 195
            // pixels tall. A width of 320 gives 1.28, which rounds to 1 and is raised to 2, so
            // tiles are 48 percent wide and 130 pixels tall. Height never drops below 80.
            int onerow = Convert.ToInt32((double)u.WinWidth/ 500 * 2);
            if (onerow < 2)
                onerow = 2;
            int pwidth = 100 / onerow-2;
            int height = (int)(u.WinWidth * pwidth / 100 * 0.85);
            if (height < 80)
                height = 80;

            // A SalesOrderID shorter than three characters is replaced by the current time to the
            // millisecond.
            OrderID = string.Format("{0}", dr[0]["SalesOrderID"]);
            if (OrderID.Length < 3)
                OrderID =DateTime.Now.ToString("yyyyMMddHHmmssfff");

            int cci = Convert.ToInt32(dr[0]["CostCentreID"]);


            // Works on a copy, so the price changes below never reach the cached table in
            // application state.
            DataTable dtAllProduct = dtProduct.Copy();

            int tePriceTypeID = -1;
            int memPriceTypeID = -1;

            // The product table holds one row per product and price type. Open items are excluded;
            // drs keeps the normal rows in button order and drm the rows of the 厢房 price type.
            DataRow[] drs = dtAllProduct.Select(string.Format("ProductCategoryID='{0}' and FlagOpenItem='False' and ProductPriceTypeName <>'厢房'", CateID), "ProductButtonID ASC");
            DataRow[] drm = dtAllProduct.Select(string.Format("ProductCategoryID='{0}' and FlagOpenItem='False' and ProductPriceTypeName = '厢房'", CateID));
         
                if(drm.Length>0)
                {
                // The first 厢房 row's price type id is later excluded from the selectable prices.
                tePriceTypeID = Convert.ToInt32(drm[0]["ProductPriceTypeID"]);
                }

            //成本中心为8时，厢房价可选
            if (cci == 8 && tePriceTypeID > 0)
            {
                // With cost centre 8, each non-member row takes the 厢房 price of the same product,
                // so that price is shown on the tile. Member rows only record the member price
                // type id, and the last one found wins.
                for (int i = 0; i < drs.Length; i++)
                {
                    string str = string.Format("{0}", drs[i]["ProductPriceTypeName"]);
                    if (str.IndexOf("会员") < 0)
                    {
                        drm = dtAllProduct.Select(string.Format("ProductCategoryID='{0}' and ProductID='{1}' and ProductPriceTypeName ='厢房'", CateID, drs[i]["ProductID"]));
                        if (drm.Length>0)
                            {
                                drs[i]["Price"] = drm[0]["Price"];
                            }
                        }
                    else
                        memPriceTypeID = Convert.ToInt32(drs[i]["ProductPriceTypeID"]);
                }
            }
            else
            {
                // Otherwise prices stay as loaded, and the first member price type found is used.
                for (int i = 0; i < drs.Length; i++)
                {
                    string str = string.Format("{0}", drs[i]["ProductPriceTypeName"]);
                    if (str.IndexOf("会员") >= 0)
                    {
                        memPriceTypeID = Convert.ToInt32(drs[i]["ProductPriceTypeID"]);
                        break;
                    }
                }
            }

            List<string> productNames = new List<string>();
            List<string> combolist = new List<string>();
            // Products appear once per price type, so addedid lets each product produce only one
            // tile.
            List<int> addedid = new List<int>();

            if (drs.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    int productID = Convert.ToInt32(drs[i]["ProductID"]);
                    if(!addedid.Contains(productID))
                    {
                    addedid.Add(productID);
                        try
                        {
                            // info holds the product's member-price row; drcombo holds its other
                            // prices, cheapest first, without the 厢房 and member types.
                            DataRow[] info = dtAllProduct.Select(string.Format("ProductCategoryID='{0}' and ProductID='{1}' and ProductPriceTypeID ='{2}'", CateID, productID,memPriceTypeID));
                            DataRow[] drcombo = dtAllProduct.Select(string.Format("ProductCategoryID='{0}' and ProductID='{1}' and ProductPriceTypeID <>'{2}' and ProductPriceTypeID <>'{3}'", CateID, productID, tePriceTypeID,memPriceTypeID), "Price ASC");

                            //菜名
                            string prdname = drs[i]["ProductName"].ToString();
                            //单位
                            string UnitName = drs[i]["UnitName"].ToString();
                            //厢房价

                            string tePriceComment = string.Empty;
                            string memPriceComment = string.Empty;

                        string price = string.Empty;
                        string mprice = string.Empty;

                        //pic处理
                        string picname = string.Format("{0}",drs[i]["ImageFile"]);
                        // Falls back to Product.jpg when the name is shorter than three characters
                        // or no file of that name exists under img/Product/.
                        if (picname.Length < 3 || !System.IO.File.Exists( Server.MapPath("img/Product/" + picname)))
                        {
                            picname = "Product.jpg";
                        }

                        //是否modifer商品
                        int FlagModifier = Convert.ToBoolean(drs[i]["FlagModifier"]) == true ? 1 : 0;
                        //是否套餐商品
                        int FlagIsCombo = Convert.ToBoolean(drs[i]["FlagIsCombo"]) == true ? 1 : 0;

                        Guid guid = Guid.Empty;
                        //获取是否已经沽清的
                        DataRow[] dr1 = dtSalesOut.Select("ProductID='" + productID + "'");
                        bool isOut = dr1.Length > 0;
                        if (isOut)
                        {
                            if (!u.FlagShowSoldOutProduct)
                                continue;
                        }
                        string strIsPromotion = string.Empty;
                        string strMPrice = string.Empty;
                        Double intMPrice = 0;
                        int isModifier = 0;
                        bool flag = true;

                        if (isOut)
                        {

                            sb1.AppendFormat("<div class='p' style='width:{0}%;'>", pwidth);
                            sb1.AppendFormat("<div style='width:100%'>");
                            sb1.AppendFormat("<img  class='imglist'  src='img/Product/{0}'  width='100%' height='{1}' border='0'>", picname, height, productID);
                            sb1.AppendFormat("</div>");
                            sb1.AppendFormat("<div class='pname'>{0}</div>", prdname);
                            sb1.AppendFormat("<div ><span style='font-size:90%;'>沽清</span><span style='font-size:50%;'>({0}:{1})</span></div>", dr1[0]["UserName"], Convert.ToDateTime(dr1[0]["CreatedTime"]).ToString("HH:mm"));
                        sb1.AppendFormat("</div>");
                        }
                        else
                        {
                            if (drcombo != null)
                            {
                                // With one remaining price, the icon orders it directly with that
                                // price type id. A price of zero or less shows the 时价 text, and
                                // product type code 5 wraps the price in a popup link that calls
                                // SetProductID.
                                if (drcombo.Length == 1)
                                {
                                    Double.TryParse(drcombo[0]["Price"].ToString(), out intMPrice);
                                    isModifier = Convert.ToInt32(drcombo[0]["ProductPriceTypeID"]);
                                    if (intMPrice > 0)
                                    {
                                        //有的菜单商品没有指定价格.做特殊处理
                                        if(Convert.ToInt32(string.Format("{0}", drs[i]["ProductTypeCodeID"])) == 5)
                                        {
                                            price = string.Format("<a href='#Amount'  onclick='SetProductID({2})'  data-rel='popup' ><font color='red'>￥{0}/{1}</font></a>", intMPrice, UnitName, productID);
                                        }
                                        else
                                        price = string.Format("￥{0}/{1}", intMPrice, UnitName);
                                    }
                                    else
                                #region 时价
                                    {
                                        price = string.Format("时价");
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // Several prices, or none, land here. A hidden popup gets one
                                    // button per price type calling o with that type id, the price
                                    // text lists them all, and flag is cleared so the icon calls m
                                    // to open the popup instead. With no rows, the popup is empty
                                    // and no price text is written.
                                    mprice = string.Format("<div id='mprice_{0}' style='position:absolute;float:left;left:1px;top:-100px;display:none;'>",productID);
                                    flag = false;
                                    for (int j = 0; j < drcombo.Length; j++)
                                    {
                                        Double.TryParse(drcombo[j]["Price"].ToString(), out intMPrice);
                                        isModifier = Convert.ToInt32(drcombo[j]["ProductPriceTypeID"]);
                                        price += string.Format("￥{0}/{1} ", intMPrice, drcombo[j]["ProductPriceTypeName"]);

                                        mprice += string.Format("<a href='#' data-role='button'　 data-icon='plus' onclick='o({0},{1},{2})' >￥{3}/{4}</a>　", productID, isModifier, FlagModifier, intMPrice, drcombo[j]["ProductPriceTypeName"]);
                                    }
                                    mprice += "</div>";
                                }
                            }

                            sb1.AppendFormat("<div class='p' style='width:{0}%;'>", pwidth);
                            sb1.AppendFormat("<div style='width:100%'>");
                            // Combo products call combo with category, product, price type and
                            // price; others call s with the product id. Both use the image in the
                            // i subfolder.
                            if (FlagIsCombo == 1)
                            {
                                sb1.AppendFormat("<a href='#BigImg'  onclick='combo({0},{1},{2},{3})' ><img  class='imglist'  src='img/Product/i/{5}'  width='100%' height='{4}' border='0'></a>", CateID, productID, isModifier, intMPrice, height, picname);
                            }
                            else
                            {
                            sb1.AppendFormat("<a href='#BigImg' onclick='s({2})'  data-rel='dialog' data-transition='pop'><img  class='imglist'  src='img/Product/i/{0}'  width='100%' height='{1}' border='0'></a>", picname, height, productID);
                            }
                            
                            sb1.AppendFormat("<div class='f'>");

                            if (flag)
                            {
                                if (FlagIsCombo == 1)
                                {
                                    sb1.AppendFormat("<div class='o'><img id='q_{1}' src='img/s1.gif' width='40' border='0'  onclick='combo({0},{1},{2},{3})'></div>", CateID, productID, isModifier, intMPrice);

                                }
                                else
                                {
                                    sb1.AppendFormat("<div class='o'><img id='q_{0}' src='img/s1.gif' width='40' border='0'  onclick='o({0},{1},{2})'></div>", productID, isModifier, FlagModifier);
                                }
                            }
                            else
                            {
                                sb1.AppendFormat("<div class='o'><img id='q_{0}' src='img/s1.gif' width='40' border='0' onclick='m({0})'></div>", productID);
                                sb1.Append(mprice);
                            }

                            //检测是否有会员价
                            if (info != null && info.Length > 0)
                            {
                                // The member price is appended in red after the other prices; it
                                // overwrites intMPrice only after the buttons have been written.
                                Double.TryParse(info[0]["Price"].ToString(), out intMPrice);
                                price += string.Format(" <span style='color:red;'>{1}￥{0}</span>", intMPrice, info[0]["ProductPriceTypeName"]);
                            }
                            sb1.AppendFormat("</div></div>");

                        sb1.AppendFormat("<div class='pname'>{0}</div>", prdname);
                            sb1.AppendFormat("<div style='font-size:90%;'>{0}</div>", price);
                        sb1.AppendFormat("</div>");
                        }
                    }
                catch
                { }
                    }
                }
            }
            // The grid is assigned in one step. An exception for one product ends that product's
            // processing, and the loop moves on to the next.
            productlist.InnerHtml = sb1.ToString();
               }
    }
}
