/*
 * Renders an older one-category ordering screen for a logged-in staff user and writes all of it as
 * raw HTML into three labels. Page_Load checks the login and the screen style, and ShowProductList
 * runs a stored procedure for table info, ordered items, options and sold-out rows, keeping the
 * product table cached in application state. ShowList filters that product table to the current
 * category. For each product, ShowProduct picks a single-price, multi-price or no-price layout,
 * builds the pieces with GetPriceString, TogoString, OptionString, ModifierString, GetImgString
 * and GetProductNameString, and the six-argument ShowProduct wraps them in a table block. The
 * fields u, CateID, OrderID and FlagHiddenOptionInMobile are set in Page_Load and ShowList and
 * read by every piece builder, so those steps must run first. The running ordered amount is passed
 * by ref through ShowProduct and added to the received amount shown in the header.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Velrebex
{
    public class OrderOld : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        /// <summary>
        /// These labels are filled with raw HTML: lblTitle gets the header and the page script
        /// variables, LblInfo the product list, and lblBottom the navigation buttons.
        /// </summary>
        protected Label lblBottom;
        protected Label lblTitle;
        protected Label LblInfo;

        #region/*===========默认执行部分*/
        /// <summary>
        /// Logged-in user from Func.LoginUser. Every piece builder reads table id, user id and
        /// display flags from it, so it must be set before ShowProductList runs.
        /// </summary>
        private UserInfo u = null;
        /// <summary>
        /// Category whose products are listed. It is set in Page_Load and used in every DataTable
        /// filter and in every link and click call the page emits.
        /// </summary>
        private Int32 CateID = 0;
        /// <summary>
        /// Set in ShowList from the table's SalesOrderID, or from a timestamp when that is too
        /// short. It is embedded in every Amount_Click, Quantity_Click, Qty_Click and To_Click
        /// argument list.
        /// </summary>
        private String OrderID = String.Empty;//订单ID
        /// <summary>
        /// Read from the category row in ShowList. OptionString hides the taste link when this or
        /// the user's FlagHiddenOption is true, unless the product has a positive default option
        /// category.
        /// </summary>
        private Boolean FlagHiddenOptionInMobile = false;

        /// <summary>
        /// Redirects to Login.aspx when no user with a positive UserID is resolved. Only
        /// non-customer users with OrderScreenStyle 1 get this page; everyone else goes to
        /// order.aspx with the same query string, so the request parameters carry over.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                this.Response.Redirect("Login.aspx");
            }

            if (u.OrderScreenStyle == 1 && !u.IsCustomer)
            {
                // A "0" is put in front of the query value, so a missing CateID becomes "0" and
                // parses to 0, while "12" becomes "012" and parses to 12.
                this.CateID = Convert.ToInt32(String.Format("0{0}", this.Request.QueryString["CateID"]));
                this.ShowProductList();
            }
            else { this.Response.Redirect("order.aspx" + this.Request.Url.Query); }
        }
        #endregion

        /// <summary>
        /// 加载 产品列表信息
        /// </summary>
        protected void ShowProductList()
        {

            // Tells the procedure whether it must also return the product list. It becomes false
            // once a cached table exists in application state, so later requests skip that result
            // set.
            Boolean IsFirstGeting = true;
            //信息表结构
            DataTable dtTableInfo = null;
            DataTable dtProduct = null;
            DataTable dtItems = null;
            //口味等
            DataTable dtOptions = null;
            //沽清
            DataTable dtSalesOut = null;

            // The product table is shared through Application state across all sessions. ShowList
            // copies it before changing any prices, so this cached instance keeps the stored
            // values.
            System.Object oTemp = this.Application.Get("Product");
            if (oTemp != null)
            {
                IsFirstGeting = false;
                dtProduct = (DataTable)oTemp;
            }

            String connectionString = System.Configuration.
              ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;

            try
            {
                using (System.Data.SqlClient.SqlConnection objConn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand obc = new System.Data.SqlClient.SqlCommand
                    {
                        Connection = objConn,
                        CommandText = "dbo.Mobile_GetProductListOld",
                        CommandType = System.Data.CommandType.StoredProcedure
                    })
                    {
                        // The table, order style and session identify the diner's order.
                        // @IsFirstGeting decides whether a fifth result set with the products is
                        // read below.
                        obc.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        obc.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        obc.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));

                        obc.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));

                        System.Data.SqlClient.SqlDataAdapter objAdapter = new System.Data.SqlClient.SqlDataAdapter(obc);
                        DataSet ds = new DataSet();
                        objAdapter.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // Result sets are taken by position, so the procedure output must stay
                            // in this order: table info, ordered items, options, sold-out rows,
                            // then products.
                            dtTableInfo = ds.Tables[0];
                            dtItems = ds.Tables[1];
                            dtOptions = ds.Tables[2];
                            dtSalesOut = ds.Tables[3];
                            if (IsFirstGeting)
                            {
                                dtProduct = ds.Tables[4];

                                // Add is used when the key is absent and the indexer otherwise.
                                // Either way, the fresh table replaces the cached one for all
                                // later requests.
                                Object obj = this.Application["Product"];
                                if (obj == null)
                                {
                                    this.Application.Add("Product", dtProduct);
                                }
                                else
                                {
                                    this.Application["Product"] = dtProduct;
                                }
                            }
                            // When this request did not fetch products, the cached table read at
                            // the start is rendered instead.
                            ShowList(dtTableInfo, dtProduct, dtItems, dtOptions, dtSalesOut);
                        }
                        obc.Dispose();
                    }
                    objConn.Close();
                    objConn.Dispose();
                }
            }
            catch
            {
                // Any failure while loading or rendering sends the browser to the site root
                // instead of showing an error page.
                this.Response.Redirect("/");
            }
        }

        /// <summary>
        /// 列出产品
        /// </summary>
        private void ShowList(DataTable dtTableInfo, DataTable dtProduct, DataTable dtItems, DataTable dtOptions, DataTable dtSalesOut)
        {
            // The category table comes from Application state under the key Category. ShowList
            // reads the current category's name and option-hiding flag from it.
            DataTable dtCategory = (DataTable)Application.Get("Category");

            // Only the first table-info row is used: it supplies the table name, order id, cost
            // centre, guest count and received amount.
            DataRow[] TableRow = dtTableInfo.Select();

            // OrderStyle 89 titles the page with the table name, a currency symbol and the
            // session's gift card balance from Func.GetGiftCardBalance. Other styles show the
            // table name and the ordering user's name.
            if (u.OrderStyle == 89)
            {
                // Zero is formatted as C2 in the current culture and only the first character is
                // kept, which gives the leading currency symbol; for example "¥0.00" yields "¥".
                this.Title = String.Format("{0} {1}{2}", TableRow[0]["TableName"], (new decimal(0)).ToString("C2").Substring(0, 1),
                  Func.GetGiftCardBalance(String.Format("{0}", u.SessionID)));
            }
            else
            {
                this.Title = String.Format("台号:{0} {1}下单", TableRow[0]["TableName"], u.UserName);
            }
            //订单ID
            OrderID = String.Format("{0}", TableRow[0]["SalesOrderID"]);
            // A SalesOrderID shorter than three characters, including the empty text of a null
            // value, is replaced by a 17-digit yyyyMMddHHmmssfff timestamp, so the client calls
            // always get an order id.
            if (OrderID.Length < 3) OrderID = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // Cost centre 8 turns on the 厢房 price substitution further down.
            Int32 CostCentreID = Convert.ToInt32(TableRow[0]["CostCentreID"]);

            Boolean IsHaveItems = dtItems != null && dtItems.Rows.Count > 0;

            // Sums the Amount of every ordered item that is matched while rendering. ShowProduct
            // adds to it by ref, and the header total is this plus TotalReceivedAmount.
            Double SalesAmount = 0;
            StringBuilder sb = new StringBuilder();

            //取得大类里的部分信息
            DataRow[] Crows = dtCategory.Select(String.Format("ProductCategoryID='{0}'", CateID));
            // If the stored value is not a boolean string, TryParse sets the field to false.
            Boolean.TryParse(Crows[0]["FlagHiddenOptionInMobile"].ToString(), out this.FlagHiddenOptionInMobile);

            sb.AppendFormat(String.Format("<div class=cat>&nbsp;&nbsp;{0}&nbsp;&nbsp;&nbsp;&nbsp;(点击名称下单)</div>", Crows[0]["ProductCategoryName"]));

            // Works on a copy, so the price overwrite below does not change the shared cached
            // product table.
            DataTable dt = dtProduct.Copy();

            Int32 cytPriceTypeID = -1;
            //取小类信息
            DataRow[] rows = dt.Select(String.Format("ProductCategoryID='{0}' and FlagOpenItem='False' and ProductPriceTypeName <>'厢房'", CateID), "ProductButtonID ASC");

            // The 厢房 price rows are kept apart from the regular rows. The first of them supplies
            // cytPriceTypeID, which stays -1 when the category has no such row.
            DataRow[] rows8 = dt.Select(String.Format("ProductCategoryID='{0}' and FlagOpenItem='False' and ProductPriceTypeName = '厢房'", CateID));
            if (rows8.Length > 0)
            {
                cytPriceTypeID = Convert.ToInt32(rows8[0]["ProductPriceTypeID"]);
            }

            // In cost centre 8, each regular row whose price type name lacks 会员 takes the 厢房 price
            // of the same product. For example, a product at 30 regular and 45 厢房 shows 45, while
            // a 会员 row keeps its own price.
            if (CostCentreID == 8 && cytPriceTypeID > 0)
            {
                for (int j = 0; j < rows.Length; j++)
                {
                    String strTemp = String.Format("{0}", rows[j]["ProductPriceTypeName"]);
                    if (strTemp.IndexOf("会员") < 0)
                    {
                        rows8 = dt.Select(String.Format("ProductCategoryID='{0}' and ProductID='{1}' and ProductPriceTypeName ='厢房'", CateID, rows[j]["ProductID"]));
                        if (rows8.Length > 0)
                        {
                            // Select returns the copy's own DataRow objects, so this assignment is
                            // also seen by the later Select calls on dt that gather each product's
                            // price rows.
                            rows[j]["Price"] = rows8[0]["Price"];
                        }
                    }
                }
            }

            //已经显示了的
            List<Int32> ListProductID = new List<Int32>();

            if (rows.Length > 0)
            {
                Int32 ProductID;
                for (Int32 i = 0; i < rows.Length; i++)
                {
                    ProductID = Convert.ToInt32(rows[i]["ProductID"]);
                    // A product with several price types has one row per type, and ListProductID
                    // keeps only the first in ProductButtonID order. Rrows then gathers all of
                    // that product's non-厢房 price rows, cheapest first, for ShowProduct to render.
                    if (!ListProductID.Contains(ProductID))
                    {
                        ListProductID.Add(ProductID);
                        // An exception while rendering one product is swallowed, so the rest of
                        // the list still renders.
                        try
                        {
                            //获取有效的 非厢房 的记录
                            DataRow[] Rrows = dt.Select(String.Format("ProductCategoryID='{0}' and ProductID='{1}' and ProductPriceTypeID <>'{2}'", CateID, ProductID, cytPriceTypeID), "Price ASC");
                            //取商品和子类对应的价格
                            ShowProduct(rows[i], dtOptions, dtSalesOut, dtItems, Rrows, sb, ref SalesAmount);
                        }
                        catch { }
                    }
                }
            }

            //取小类信息
            rows = dt.Select(String.Format("ProductCategoryID='{0}' and FlagOpenItem='True' ", CateID), "ProductButtonID ASC");
            // Open items are listed after the regular products and get null price rows, which
            // sends ShowProduct into its no-price layout. ListProductID is shared with the loop
            // above, so a product already shown is skipped.
            if (rows.Length > 0)
            {
                Int32 ProductID;
                for (Int32 i = 0; i < rows.Length; i++)
                {
                    ProductID = Convert.ToInt32(rows[i]["ProductID"]);
                    if (!ListProductID.Contains(ProductID))
                    {
                        ListProductID.Add(ProductID);
                        //取商品和子类对应的价格
                        ShowProduct(rows[i], dtOptions, dtSalesOut, dtItems, null, sb, ref SalesAmount);
                    }
                }
            }

            Double TotalReceivedAmount = 0;
            try
            {
                // A missing or non-numeric received amount leaves this at zero. The header shows
                // it plus SalesAmount; for example, 100 received plus 35.5 of items gives 135.5.
                TotalReceivedAmount = Math.Round(Convert.ToDouble(TableRow[0]["TotalReceivedAmount"]), 2);
            }
            catch { }
            //显示价格和菜单
            lblTitle.Text =
          string.Format(
              "<table width='100%'><tr><td style='width:5%;text-align:left;'><a href='Javascript:void(0);' onclick='location.replace(\"changeorderscreen.aspx{7}\");'><</a></td><td class='title'>台号:{0}　总额：￥<a ID='Amount'>{2}</a>　人数:</td><td onclick=\"ShowKey('NumberOfPeople')\"><table width='80px'><tr><td  id='NumberOfPeople' style='border: 2px solid #008080; width: 100%;height:40px;font-size:120%;'>{1}</td></tr></table></td></tr></table><div id='Ky' style='width:100%;font-size:100%;'></div><hr><script language='javascript' type='text/javascript'>var TableID={3};var OrderID='{4}';var CateID='{5}';var HiddenOption='{6}';</script>",
              TableRow[0]["TableName"],
              TableRow[0]["NumberOfPeople"],
              TotalReceivedAmount + SalesAmount,
              u.TableID,
              OrderID, CateID, u.FlagHiddenOption, System.Web.HttpUtility.JavaScriptStringEncode(this.Request.Url.Query));

            // The header built just above also declares TableID, OrderID, CateID and HiddenOption
            // as page script variables for the click handlers. The query string is
            // JavaScript-encoded before it goes into the back link.
            LblInfo.Text = sb.ToString();

            // The bottom buttons lead back to the categories, to quick ordering and to the order
            // view for the current table.
            lblBottom.Text =
              string.Format(
              "<input  class=\"btnc\" type=\"button\"  onclick=\"Javascript:location.href=('Categroy.aspx?TableID={0}')\" value=\"返回分类\" />" +
              "<input class='btnc' type='button' onclick=\"Javascript:location.href=('OrderByPinYin.aspx')\" value=\"快速下单\" />" +
              "<input  class=\"btnc\" type=\"button\"  onclick=\"Javascript:location.href=('ShowOrderInfo.aspx?TableID={0}')\" value=\"查看订单\" /></p>", u.TableID);
        }

        /// <summary>
        /// 显示产品
        /// </summary>
        private void ShowProduct(DataRow Crow, DataTable dtOptions, DataTable dtSalesOut, DataTable dtItems, DataRow[] RrowsPrices, StringBuilder sb, ref Double salesamount)
        {

            //口味分类
            String DefaultOptionCategoryID = String.Format("{0}", Crow["DefaultOptionCategoryID"]);
            // Crow is the product's first row for the category. Its prices come from RrowsPrices,
            // which is null for open items.
            Int32 ProductID = Convert.ToInt32(Crow["ProductID"].ToString());
            String productName = Crow["ProductName"].ToString();
            String ImageFile = String.Format("{0}", Crow["ImageFile"]);
            String PriceStr = String.Empty;
            String PriceAndTypeName = String.Empty;
            String InfoStr = String.Empty;
            // Falls back to Product.jpg when the stored file name is shorter than three characters
            // or no such file exists under img/Product.
            if (ImageFile.Length < 3 || !System.IO.File.Exists(Server.MapPath("img/Product/" + ImageFile)))
            {
                ImageFile = "Product.jpg";
            }

            // Both flags are turned into 0 or 1 here and passed as numbers into the client-side
            // click arguments.
            Int32 FlagIsModifier = Convert.ToBoolean(Crow["FlagModifier"]) ? 1 : 0;
            Int32 FlagIsCombo = Convert.ToBoolean(Crow["FlagIsCombo"]) ? 1 : 0;

            Boolean FlagToGo = false;
            Boolean IsOnePrice = RrowsPrices != null && RrowsPrices.Length < 2;

            Boolean FlagOpenItem = Convert.ToBoolean(Crow["FlagOpenItem"]);

            Guid ItemID = Guid.Empty;

            Double Price = 0.00;
            Int32 ProductPriceTypeID = 0;


            //是否沽清
            DataRow[] solds = dtSalesOut.Select("ProductID='" + ProductID + "'");
            // Any sold-out row marks the product as sold out. A sold-out product is skipped
            // entirely unless the user's FlagShowSoldOutProduct is set.
            Boolean IsNonSoldOut = solds.Length < 1;
            if (!IsNonSoldOut)
            {
                if (!u.FlagShowSoldOutProduct)
                {
                    return;
                }
            }

            StringBuilder sbio = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            //产品多个或只有一个对应的价格
            if (RrowsPrices != null)
            {
                //只有一个子类
                if (RrowsPrices.Length == 1)
                {
                    // Single price. GetPrice swaps a price below 0.01 for a cached one, and the
                    // label adds the currency symbol, so a price of 28 reads ¥28.
                    Double Qty = 0.00;
                    Double Amount = 0.00;

                    ProductPriceTypeID = Convert.ToInt32(RrowsPrices[0]["ProductPriceTypeID"]);
                    Price = GetPrice(ProductID, Convert.ToDouble(RrowsPrices[0]["Price"]));
                    PriceAndTypeName = (new decimal(0)).ToString("C2").Substring(0, 1) + Price.ToString();

                    // PriceShowType 1 hides the price label from customers only, 2 hides it from
                    // everyone, and any other value shows it.
                    if (u.PriceShowType > 0)
                    {
                        if (u.PriceShowType == 1)
                        {
                            if (u.IsCustomer)
                            {
                                PriceAndTypeName = string.Empty;
                            }
                        }
                        else if (u.PriceShowType == 2)
                        {
                            PriceAndTypeName = string.Empty;
                        }
                    }

                    // The first ordered item for this product and price type supplies the
                    // quantity, amount, item id and take-out flag. Its amount is added to the page
                    // total.
                    if (dtItems != null && dtItems.Rows.Count > 0)
                    {
                        DataRow[] rows = dtItems.Select(String.Format("ProductID='{0}' and ProductPriceTypeID='{1}'", ProductID, ProductPriceTypeID));
                        if (rows.Length > 0)
                        {
                            Qty = Math.Round(Convert.ToDouble(rows[0]["Qty"]), 2);
                            Amount = Math.Round(Convert.ToDouble(rows[0]["Amount"]), 2);
                            ItemID = new Guid(rows[0]["ItemID"].ToString());
                            salesamount = salesamount + Amount;
                            FlagToGo = Convert.ToBoolean(rows[0]["FlagToGo"]);
                        }
                    }

                    // A take-out item shows its quantity in the take-out control and gets no
                    // price, modifier or option block. Otherwise the take-out control starts at
                    // zero, and the price, quantity, modifier and option blocks are appended in
                    // that order.
                    if (FlagToGo)
                    {
                        InfoStr = TogoString(ProductID, Qty, Price, ProductPriceTypeID, FlagIsCombo, FlagIsModifier, productName);
                    }
                    else
                    {
                        //产品价格下单的按钮
                        InfoStr = TogoString(ProductID, 0, Price, ProductPriceTypeID, FlagIsCombo, FlagIsModifier, productName);
                        PriceStr = GetPriceString(ProductID, Price, false, ProductPriceTypeID, PriceAndTypeName, Qty, solds, IsNonSoldOut, FlagIsCombo, FlagIsModifier, productName, FlagOpenItem);
                        //产品和子类对应的做法
                        PriceStr = PriceStr + ModifierString(dtOptions, ItemID, ProductID, Qty, FlagIsModifier, ProductPriceTypeID);
                        PriceStr = PriceStr + OptionString(dtOptions, DefaultOptionCategoryID, ItemID, ProductID, Qty, false, FlagIsModifier, ProductPriceTypeID);
                    }

                    ImageFile = GetImgString(ProductID, Price, ProductPriceTypeID, IsNonSoldOut, FlagIsCombo, FlagIsModifier, ImageFile, FlagOpenItem);

                    // IsOnePrice is passed as true here, so tapping the name calls Qty_Click to
                    // add one unit at once.
                    productName = GetProductNameString(ProductID, Price, ProductPriceTypeID, true, IsNonSoldOut, FlagIsCombo, FlagIsModifier, productName, FlagOpenItem);

                    ShowProduct(sb, ProductID, productName, ImageFile, PriceStr, InfoStr);
                }
                //有多个子类（记录行数大于1）
                else if (RrowsPrices.Length > 1)
                {

                    // Multi price. Each price type adds its own button labelled price/type name,
                    // so 28 with a type named Large reads 28/Large. Price is used as stored,
                    // without the GetPrice fallback.
                    for (int j = 0; j < RrowsPrices.Length; j++)
                    {
                        Double Qty = 0.00;
                        Double Amount = 0.00;

                        ProductPriceTypeID = Convert.ToInt32(RrowsPrices[j]["ProductPriceTypeID"]);
                        Price = Convert.ToDouble(RrowsPrices[j]["Price"]);
                        PriceAndTypeName = String.Format("{0}/{1}", Price, RrowsPrices[j]["ProductPriceTypeName"]);
                        // ItemID, Qty and FlagToGo keep their values from the last matching price
                        // type. A later type with no ordered item resets only Qty and Amount.
                        if (dtItems != null && dtItems.Rows.Count > 0)
                        {
                            DataRow[] rows = dtItems.Select(String.Format("ProductID='{0}' and ProductPriceTypeID='{1}'", ProductID, ProductPriceTypeID));
                            if (rows.Length > 0)
                            {
                                Qty = Math.Round(Convert.ToDouble(rows[0]["Qty"]), 2);
                                Amount = Math.Round(Convert.ToDouble(rows[0]["Amount"]), 2);
                                ItemID = new Guid(rows[0]["ItemID"].ToString());
                                salesamount = salesamount + Amount;
                                FlagToGo = Convert.ToBoolean(rows[0]["FlagToGo"]);
                                DataRow[] Orows = dtOptions.Select(String.Format("ItemID='{0}'", ItemID));
                            }
                        }
                        // For a take-out item, the take-out control is filled only when the
                        // quantity is positive, and the price button is drawn with zero quantity.
                        // Otherwise the button shows the quantity, and the option link follows
                        // only once something is ordered.
                        if (FlagToGo)
                        {
                            if (Qty > 0)
                            {
                                InfoStr = TogoString(ProductID, Qty, Price, ProductPriceTypeID, FlagIsCombo, FlagIsModifier, productName);
                            }
                            PriceStr = PriceStr + GetPriceString(ProductID, Price, true, ProductPriceTypeID, PriceAndTypeName, 0, solds, IsNonSoldOut, FlagIsCombo, FlagIsModifier, productName, FlagOpenItem);
                        }
                        else
                        {
                            PriceStr = PriceStr + GetPriceString(ProductID, Price, true, ProductPriceTypeID, PriceAndTypeName, Qty, solds, IsNonSoldOut, FlagIsCombo, FlagIsModifier, productName, FlagOpenItem);
                            if (Qty > 0)
                            {
                                PriceStr = PriceStr + OptionString(dtOptions, DefaultOptionCategoryID, ItemID, ProductID, Qty, true, FlagIsModifier, ProductPriceTypeID);
                            }
                        }
                        // GetPriceString returns the same sold-out note for every price type, so a
                        // sold-out product stops after the first one.
                        if (!IsNonSoldOut)
                        {
                            break;
                        }
                    }

                    // After the loop, Price and ProductPriceTypeID hold the last type processed,
                    // and the image's click arguments use those. The name is built with IsOnePrice
                    // false, so it links to ProductImg.aspx unless the product is a combo.
                    ImageFile = GetImgString(ProductID, Price, ProductPriceTypeID, IsNonSoldOut, FlagIsCombo, FlagIsModifier, ImageFile, FlagOpenItem);

                    productName = GetProductNameString(ProductID, Price, ProductPriceTypeID, false, IsNonSoldOut, FlagIsCombo, FlagIsModifier, productName, FlagOpenItem);

                    ShowProduct(sb, ProductID, productName, ImageFile, PriceStr, InfoStr);
                }
            }
            else
            {
                //产品价格下单的按钮
                ImageFile = GetImgString(ProductID, Price, ProductPriceTypeID, IsNonSoldOut, FlagIsCombo, FlagIsModifier, ImageFile, FlagOpenItem);
                // With no price rows, -99999 is passed as the price. GetPriceString returns
                // nothing for open items, and GetProductNameString treats any negative price as 0.
                PriceStr = GetPriceString(ProductID, -99999, false, ProductPriceTypeID, PriceAndTypeName, 0, solds, IsNonSoldOut, FlagIsCombo, FlagIsModifier, productName, FlagOpenItem);
                productName = GetProductNameString(ProductID, -99999, ProductPriceTypeID, true, IsNonSoldOut, FlagIsCombo, FlagIsModifier, productName, FlagOpenItem);
                ShowProduct(sb, ProductID, productName, ImageFile, PriceStr, InfoStr);
            }
        }

        /// <summary>
        /// 取得产品呈现
        /// </summary>
        private void ShowProduct(StringBuilder sb, Int32 ProductID, String productName, String ImageFile, String PriceStr, String ToGoString)
        {
            // Each product starts with an anchor named p plus the product id, then a two-row
            // table. The image spans both rows beside the name, and the second row holds the price
            // block and the take-out block.
            sb.AppendFormat("<div class=hr ><a name='p{0}'></a><hr  style='width:100%;height:1px'></div>", ProductID);
            sb.AppendLine("<div class=s100>");
            sb.AppendLine("<Table width='100%'>");
            sb.AppendLine("<tr>");

            sb.AppendFormat(
              "<td  rowspan=\"2\"  class=\"imgw\">");
            sb.AppendLine(ImageFile);
            sb.AppendFormat("</td>");

            sb.AppendFormat("<td  colspan='3' valign='middle'>");
            sb.AppendLine(productName);
            sb.AppendFormat("</td>");

            sb.AppendLine("</tr>");

            sb.AppendLine("<tr>");
            sb.AppendLine("<td  valign='bottom' width='50%' >");
            sb.AppendLine(PriceStr);
            sb.AppendFormat("</td>");
            sb.AppendFormat("<td  valign='bottom' width='100px' align='right' >");
            sb.AppendLine(ToGoString);
            sb.AppendFormat("</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("</Table>");
            sb.AppendLine("</div>");

        }

        /// <summary>
        /// 取得产品的口味
        /// </summary>
        private String OptionString(DataTable dtOptions, String DefaultOptionCategoryID, Guid ItemID, Int32 ProductID, Double Qty, Boolean MorePrice, Int32 FlagIsCombo, Int32 ProductPriceTypeID)
        {

            // Builds the red taste (口味) link for one item and price type; it returns an empty
            // string when the link is not shown.
            StringBuilder sb = new StringBuilder();

            try
            {
                Boolean HiddenOption = u.FlagHiddenOption;

                StringBuilder OptionsAndStyle = new StringBuilder();

                // When something is ordered, the link lists the item's Type 0 option names, each
                // followed by a full-width space. If no option is chosen it shows the placeholder
                // 口味.
                if (Qty > 0)
                {
                    OptionsAndStyle.Append("<font color=red>");
                    DataRow[] Orows = dtOptions.Select(String.Format("Type=0 And ItemID='{0}'", ItemID));
                    if (Orows.Length > 0)
                    {
                        foreach (DataRow d in Orows)
                        {
                            OptionsAndStyle.AppendFormat("{0}　", d["OptionName"]);
                        }
                    }
                    else
                    {
                        OptionsAndStyle.Append("口味");
                    }
                    OptionsAndStyle.Append("</font>");

                    // && binds tighter than ||, so a default option category above zero shows the
                    // link even when the user or the category hides options.
                    if (!HiddenOption && !FlagHiddenOptionInMobile || Convert.ToInt32(DefaultOptionCategoryID) > 0)
                    {
                        // MorePrice selects the orderredm class used under multi-price buttons
                        // instead of orderred.
                        if (MorePrice)
                        {
                            sb.AppendFormat("<div class='orderredm' >　<a onClick=\"Option_Click('{0}','{1}','{2}','{4}','{5}');\"  ID='op_{1}_{2}'>{3}</a>　</div>", u.TableID, ProductID, ProductPriceTypeID, OptionsAndStyle.ToString(), CateID, DefaultOptionCategoryID);
                        }
                        else
                        {
                            sb.AppendFormat("<div class='orderred' >　<a onClick=\"Option_Click('{0}','{1}','{2}','{4}','{5}');\"  ID='op_{1}_{2}'>{3}</a>　</div>", u.TableID, ProductID, ProductPriceTypeID, OptionsAndStyle.ToString(), CateID, DefaultOptionCategoryID);
                        }
                    }
                }
                else
                {
                    // With nothing ordered, the same link is emitted with visibility hidden,
                    // keeping its op_ProductID_PriceTypeID id in the page.
                    if (!HiddenOption && !FlagHiddenOptionInMobile || Convert.ToInt32(DefaultOptionCategoryID) > 0)
                    {
                        if (MorePrice)
                        {
                            sb.AppendFormat("<div class='orderredm' style='visibility:hidden;'  >　<a onClick=\"Option_Click('{0}','{1}','{2}','{4}','{5}');\"  ID='op_{1}_{2}' >口味</a>　</div>", u.TableID, ProductID, ProductPriceTypeID, OptionsAndStyle.ToString(), CateID, DefaultOptionCategoryID);
                        }
                        else
                        {
                            sb.AppendFormat("<div class='orderred' style='visibility:hidden;'  >　<a onClick=\"Option_Click('{0}','{1}','{2}','{4}','{5}');\"  ID='op_{1}_{2}' >口味</a>　</div>", u.TableID, ProductID, ProductPriceTypeID, OptionsAndStyle.ToString(), CateID, DefaultOptionCategoryID);
                        }
                    }
                }
            }
            catch { }

            // Any error, such as a non-numeric DefaultOptionCategoryID, ends before anything is
            // appended, so an empty string is returned.
            return sb.ToString();
        }

        /// <summary>
        /// 取得产品的价格
        /// </summary>
        private Double GetPrice(Int32 ProductID, Double Price)
        {
            // The -99999 marker passes through unchanged. A price below 0.01 is replaced by the
            // product's entry in the ProductPrice dictionary from application state when one
            // exists, so 0 with an entry of 12.50 returns 12.5; any failure returns the input
            // price.
            try
            {
                if (!(-99999 == Price))
                {
                    if (Price < 0.01)
                    {
                        Object objTemp = Application.Get("ProductPrice");
                        if (objTemp != null)
                        {
                            Dictionary<Int32, Decimal> dicProductPrice = (Dictionary<Int32, Decimal>)objTemp;
                            if (dicProductPrice.ContainsKey(ProductID))
                            {
                                Price = Convert.ToDouble(dicProductPrice[ProductID]);
                            }
                        }
                    }
                }
            }
            catch { }
            return Price;
        }

        /// <summary>
        /// 取得产品的价格
        /// </summary>
        private String GetPriceString(Int32 ProductID, Double Price, Boolean MorePrice, Int32 ProductPriceTypeID, String ProductPriceAndTypeName, Double Qty, DataRow[] soldouts, Boolean IsNonSoldOut, Int32 FlagIsCombo, Int32 FlagIsModifier, String productName, Boolean FlagOpenItem)
        {
            // Open items produce an empty string. Any other product gets a price button plus
            // quantity and delete controls when in stock, or a single sold-out note.
            StringBuilder sb = new StringBuilder();
            try
            {
                //开放分类无价格
                if (!FlagOpenItem)
                {
                    //无沽清
                    if (IsNonSoldOut)
                    {
                        // A negative price, such as the -99999 marker, is shown as ￥0 and passed
                        // to the client as 0.
                        if (Price < 0)
                        {
                            ProductPriceAndTypeName = "￥0";
                            Price = 0;
                        }
                        //价格的呈现
                        if (MorePrice)
                        {
                            // When the user's FlagHiddenAmountOrder is set, the price is plain
                            // text without the Amount_Click handler.
                            if (!u.FlagHiddenAmountOrder)
                            {
                                sb.AppendFormat("<div class='orderedm' onClick=\"Amount_Click('Qty_{0}_{4}','{0}','{1}','{2}','{6}','{4}','{5}','{7}','{8}','{9}','{10}')\" >{3}</div>", ProductID, u.UserID, u.TableID, ProductPriceAndTypeName, ProductPriceTypeID, OrderID, Price, FlagIsCombo, FlagIsModifier, CateID, productName);
                            }
                            else
                            {
                                sb.AppendFormat("<div class='orderedm' >{0}</div>", ProductPriceAndTypeName);
                            }
                        }
                        else
                        {
                            if (!u.FlagHiddenAmountOrder)
                            {
                                sb.AppendFormat("<div class='ordered' onClick=\"Amount_Click('Qty_{0}_{4}','{0}','{1}','{2}','{6}','{4}','{5}','{7}','{8}','{9}','{10}')\" >{3}</div>", ProductID, u.UserID, u.TableID, ProductPriceAndTypeName, ProductPriceTypeID, OrderID, Price, FlagIsCombo, FlagIsModifier, CateID, productName);
                            }
                            else
                            {
                                sb.AppendFormat("<div class='ordered' >{0}</div>", ProductPriceAndTypeName);
                            }
                        }

                        //数量的呈现
                        if (Qty > 0)
                        {
                            // The quantity boxes and delete icon are always emitted with the ids
                            // Qty_ProductID_PriceTypeID and del_ProductID_PriceTypeID. With no
                            // quantity the boxes are empty and the icon uses the del class instead
                            // of show; its Qty_Click call passes -1.
                            sb.AppendFormat("<div class='qty' ID='syl_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\" >x</div><div class='qty' ID='Qty_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\" >{6}</div>", ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, Qty, FlagIsCombo, FlagIsModifier, productName);
                            sb.AppendFormat("<div class='show' ><img  ID='del_{0}_{4}' onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','-1','{6}','{7}')\" src='img/del.gif' width='25'></div>", ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagIsModifier);
                        }
                        else
                        {
                            sb.AppendFormat("<div class='qty' ID='syl_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\"></div><div class='qty' ID='Qty_{0}_{4}'  onClick=\"Quantity_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','{7}','{8}','{9}')\"></div>", ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, Qty, FlagIsCombo, FlagIsModifier, productName);
                            sb.AppendFormat("<div class='del'  ><img ID='del_{0}_{4}' onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','-1','{6}','{7}')\" src='img/del.gif' width='25'></div>", ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagIsModifier);
                        }
                    }
                    else
                    {
                        String strTemp = String.Format("<a  class=Pr >已沽清</a>");
                        try
                        {
                            // Appends the time and user from the first sold-out row; a missing or
                            // unconvertible value leaves just the label.
                            strTemp = strTemp + String.Format("({0} {1})", Convert.ToDateTime(soldouts[0]["CreatedTime"]).ToShortTimeString(), soldouts[0]["UserName"]);
                        }
                        catch { }
                        sb.AppendFormat("<div class='ordered'>{0}</div>", strTemp);
                    }
                }
            }
            catch { }
            return sb.ToString();
        }

        /// <summary>
        /// 取得打包的呈现
        /// </summary>
        private String TogoString(Int32 ProductID, Double Qty, Double Price, Int32 ProductPriceTypeID, Int32 FlagIsCombo, Int32 FlagIsModifier, String productName)
        {
            // Returns an empty string unless the user's FlagShowTakeOutButton is set.
            StringBuilder sb = new StringBuilder();
            try
            {
                if (u.FlagShowTakeOutButton)
                {
                    sb.AppendFormat("<table>");
                    sb.AppendFormat("<tr>");

                    sb.AppendFormat("<td >");
                    // The 打包 link calls To_Click with +1 and the delete icon calls it with -1,
                    // both aimed at the ToQty_ProductID_PriceTypeID element.
                    sb.AppendFormat("<a class='ToGo' onClick=\"To_Click('ToQty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','+1','{6}','{7}')\" >打包</a>", ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagIsModifier, productName);
                    sb.AppendFormat("</td>");

                    sb.AppendFormat("<td rowspan=\"2\" >");
                    // With nothing taken out, the delete icon is hidden rather than left out, so
                    // the ToDel_ id exists in both states.
                    if (Qty > 0)
                    {
                        sb.AppendFormat("<img  ID='ToDel_{0}_{4}' onClick=\"To_Click('ToQty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','-1','{6}','{7}')\" src='img/del.gif' width='25'>", ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagIsModifier, productName);
                    }
                    else
                    {
                        sb.AppendFormat("<img style='visibility:hidden;'  ID='ToDel_{0}_{4}' onClick=\"To_Click('ToQty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','-1','{6}','{7}')\" src='img/del.gif' width='25'>", ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagIsModifier, productName);
                    }
                    sb.AppendFormat("</td>");

                    sb.AppendFormat("</tr>");

                    sb.AppendFormat("<tr>");

                    sb.AppendFormat("<td align='center'>");
                    if (Qty > 0)
                    {
                        // A positive quantity shows as x followed by the number, for example x and
                        // 2; otherwise both boxes stay empty but keep their ids.
                        sb.AppendFormat("<div class='toqty'  ID='ToSyl_{0}_{1}'> x</div><div class='toqty' id='ToQty_{0}_{1}'>{2}</div>", ProductID, ProductPriceTypeID, Qty);

                    }
                    else
                    {
                        sb.AppendFormat("<div class='toqty'   ID='ToSyl_{0}_{1}'></div><div class='toqty' id='ToQty_{0}_{1}'></div>", ProductID, ProductPriceTypeID);
                    }

                    sb.AppendFormat("</td>");

                    sb.AppendFormat("</tr>");
                    sb.AppendFormat("</table>");
                }

            }
            catch { }
            return sb.ToString();

        }

        /// <summary>
        /// 取得产品的图片
        /// </summary>
        private String GetImgString(Int32 ProductID, Double Price, Int32 ProductPriceTypeID, Boolean IsNonSoldOut, Int32 FlagIsCombo, Int32 FlagIsModifier, String ImageFile, Boolean FlagOpenItem)
        {
            // Regular in-stock products get a clickable 90x80 image: non-combos link to
            // ProductImg.aspx, and combos add one unit through Qty_Click. Sold-out products get a
            // plain image, open items link to OpenItem.aspx for non-customers, and customers get
            // nothing for open items.
            StringBuilder sb = new StringBuilder();

            try
            {
                if (!FlagOpenItem)
                {
                    // The -99999 marker and any other negative price reach the client call as 0.
                    if (Price < 0) Price = 0;
                    if (IsNonSoldOut)
                    {
                        if (FlagIsCombo == 0)
                        {
                            sb.AppendFormat(
                                "<a href=\"ProductImg.aspx?TableID={1}&ProductID={2}&CateID={3}\"><img border=\"0\" src=\"img/Product/{0}\"  width=\"90\" height=\"80\"></a>",
                                ImageFile, u.TableID, ProductID, CateID);
                        }
                        else
                        {
                            sb.AppendFormat(
                                "<a href=\"javascript:\" onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','+1','{6}','{7}')\"><img border=\"0\" src=\"img/Product/{8}\"  width=\"90\" height=\"80\"></a>",
                                ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagIsModifier, ImageFile);
                        }
                    }
                    else
                    {
                        sb.AppendFormat("<img border=\"0\" src=\"img/Product/{0}\"  width=\"90\" height=\"80\">", ImageFile);
                    }
                }
                else if (!u.IsCustomer)
                {
                    sb.AppendFormat(
                                "<a href=\"OpenItem.aspx?TableID={1}&ProductID={2}&CateID={3}\"><img border=\"0\" src=\"img/Product/{0}\"  width=\"90\" height=\"80\"></a>",
                                ImageFile, u.TableID, ProductID, CateID);
                }

            }
            catch { }

            return sb.ToString();
        }

        /// <summary>
        /// 取得产品的名称
        /// </summary>
        private String GetProductNameString(Int32 ProductID, Double Price, Int32 ProductPriceTypeID, Boolean IsOnePrice, Boolean IsNonSoldOut, Int32 FlagIsCombo, Int32 FlagIsModifier, String productName, Boolean FlagOpenItem)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The CSS class grows with the name's length: under 7 characters productName10,
                // under 10 productName12, under 15 productName15, otherwise productName20. A
                // 12-character name therefore uses productName15.
                if (productName.Length < 7)
                {
                    sb.Append("<a Class=\"productName10\" ");
                }
                else if (productName.Length < 10)
                {
                    sb.Append("<a Class=\"productName12\" ");
                }
                else if (productName.Length < 15)
                {
                    sb.Append("<a Class=\"productName15\" ");
                }
                else
                {
                    sb.Append("<a Class=\"productName20\" ");
                }

                if (!FlagOpenItem)
                {

                    if (Price < 0) Price = 0;

                    if (IsNonSoldOut)
                    {
                        // Single-price products and combos add one unit on tap through Qty_Click.
                        // Multi-price products link to ProductImg.aspx instead.
                        if (IsOnePrice || FlagIsCombo == 1)
                        {
                            sb.AppendFormat(
                              " onClick=\"Qty_Click('Qty_{0}_{4}','{0}','{1}','{2}','{3}','{4}','{5}','+1','{6}','{7}')\" >{8}</a>",
                              ProductID, u.UserID, u.TableID, Price, ProductPriceTypeID, OrderID, FlagIsCombo, FlagIsModifier, productName);
                        }
                        else
                        {
                            sb.AppendFormat(
                                " href=\"ProductImg.aspx?TableID={0}&ProductID={1}&CateID={2}\">{3}</a>",
                                u.TableID, ProductID, CateID, productName);
                        }
                    }
                    else
                    {
                        // A sold-out name is an anchor with no handler or link.
                        sb.AppendFormat(" >{0}</a>", productName);
                    }
                }
                else if (!u.IsCustomer)
                {
                    // Open items link to OpenItem.aspx, but only for non-customers.
                    sb.AppendFormat(
                                " href=\"OpenItem.aspx?TableID={0}&ProductID={1}&CateID={2}\">{3}</a>",
                                u.TableID, ProductID, CateID, productName);
                }
            }
            catch { }
            return sb.ToString();
        }

        /// <summary>
        /// 取得产品的做法
        /// </summary>
        private String ModifierString(DataTable dtOptions, Guid ItemID, Int32 ProductID, Double Qty, Int32 FlagIsModifier, Int32 ProductPriceTypeID)
        {

            // Only products with FlagIsModifier 1 get a 做法 link, which calls SetModifier with the
            // table, product and price type and carries the id Combo_ProductID_PriceTypeID.
            StringBuilder sb = new StringBuilder();
            try
            {
                if (Qty > 0)
                {
                    if (FlagIsModifier == 1)
                    {
                        StringBuilder sbio = new StringBuilder();
                        // Once something is ordered, the link text is red.
                        sbio.Append("<font color=red>");
                        //显示的做法
                        DataRow[] Orows = dtOptions.Select(String.Format("Type=1 And ItemID='{0}'", ItemID));
                        // The link lists the item's Type 1 option names, or the placeholder 做法
                        // when none is chosen.
                        if (Orows.Length > 0)
                        {
                            foreach (DataRow d in Orows)
                            {
                                sbio.AppendFormat("{0}　", d["OptionName"]);
                            }
                        }
                        else
                        {
                            sbio.Append("做法");
                        }
                        sbio.Append("</font>");
                        sb.AppendFormat("<div class='orderred'  >　<a onClick=\"SetModifier({0},{1},{2});\" ID='Combo_{1}_{2}'>{3}</a></div>", u.TableID,ProductID, ProductPriceTypeID, sbio.ToString());
                    }
                }
                else
                {
                    // With nothing ordered, the link is still emitted with the orderhidden class
                    // and the placeholder text, so its Combo_ id is in the page.
                    if (FlagIsModifier == 1)
                    {
                        sb.AppendFormat("<div class='orderhidden'  >　<a onClick=\"SetModifier({0},{1},{2});\" ID='Combo_{1}_{2}'>做法</a></div>", u.TableID, ProductID, ProductPriceTypeID);
                    }
                }

            }
            catch { }
            return sb.ToString();
        }
    }
}
