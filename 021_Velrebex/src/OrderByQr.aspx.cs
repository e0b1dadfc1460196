/*
 * Serves a WeChat scan-to-order page: each scan lands here with a query of
 * StoreCode~ProductID~WxID, optionally followed by ~del. Category and product tables are loaded
 * once from the database into Application state, and the product table gets a searchable PinYin
 * key built by GetFirstPinyin2 and AddPinYing. Each scanner's picks live in a shared Application
 * list of QrData keyed by WxID, which is locked on access and purged after ten idle minutes.
 * Page_Load adds or removes one unit, then ShowMenu and ShowItem render the bottom menu and the
 * running order, with cancel and one-more links back to this page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Text;
using System.Data;
using System.Data.SqlClient;

using System.Configuration;

using Microsoft.International.Converters.PinYinConverter;
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;

namespace Velrebex
{
    public partial class OrderByQr : System.Web.UI.Page
    {

        /// <summary>
        /// Both values come from the query string and are echoed, encoded, into the menu and item
        /// links, so later scans and clicks keep the same store and scanner.
        /// </summary>
        public string StoreCode = string.Empty;
        public string WxID = string.Empty;

        /// <summary>
        /// Set by int.TryParse; it stays 0 on bad input, which the ProductID &lt; 1 check rejects.
        /// </summary>
        private int ProductID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Categories must be cached first, because RefreshProductList reads the cached
            // Category table to attach category numbers to each product.
            RefreshCateList();
            RefreshProductList();

            this.Title = "美食坊-微信扫一扫点餐";

            // Url.Query keeps its leading question mark, so a missing mark or nothing after it
            // means there are no parameters; Response.End stops the page there.
            string query = this.Request.Url.Query;
            int idx = query.IndexOf('?');
            if (idx < 0 || idx == query.Length - 1)
            {
                this.Response.Write("参数错误！" + HttpUtility.HtmlEncode(query));
                this.Response.End();
            }
            // Without the cached product table, nothing below runs and the page renders no order.
            object allProdList = Application.Get("Product");
            if(allProdList!=null)
            {
                DataTable dt = allProdList as DataTable;
                string qstr = query.Substring(idx + 1);
                // The query is split on both ~ and =, with empty parts removed. For example,
                // ?ABC123456~15~wx12345678 yields three parts (add one unit), and the same query
                // followed by ~del yields four parts (remove one unit).
                string[] qsstr = qstr.Split(new char[] { '~', '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (qsstr.Length == 4)
                {
                    StoreCode = qsstr[0];
                    int.TryParse(qsstr[1], out ProductID);
                    WxID = qsstr[2];
                    string dels = qsstr[3];
                    if (StoreCode.Length != 9)
                    {
                        this.Response.Write("参数错误！StoreCode:" + HttpUtility.HtmlEncode(StoreCode));
                        this.Response.End();
                    }
                    if (ProductID < 1)
                    {
                        this.Response.Write("参数错误！ProductID:" + ProductID);
                        this.Response.End();
                    }
                    if (WxID.Length < 10)
                    {
                        this.Response.Write("参数错误！WxID:" + HttpUtility.HtmlEncode(WxID));
                        this.Response.End();
                    }
                    // The fourth part is compared case-insensitively; any other fourth part leaves
                    // the page without order content.
                    if (dels.Equals("del", StringComparison.CurrentCultureIgnoreCase))
                    {
                        List<QrData> dataList = new List<QrData>();
                        QrData myData = null;
                        object logobj = Application.Get("OrderQr");
                        // The list is shared by all requests through Application state, so reads
                        // and purges happen under its lock.
                        dataList = logobj as List<QrData>;
                        if (dataList != null)
                        {
                            lock (dataList)
                            {
                            // On every access, entries idle for more than ten minutes since
                            // OrderTime are dropped before the scanner's entry is looked up.
                            dataList.RemoveAll(d => (DateTime.Now - d.OrderTime).TotalMinutes > 10);
                            myData = dataList.Find(d => d.WxID == WxID);
                            }
                        }
                        // An expired or unknown WxID leaves nothing to remove, and nothing is
                        // rendered.
                        if (myData != null)
                        {
                            QrData.ProductInfo pinfo = myData.Products.Find(d => d.ProductID == ProductID);
                            if (pinfo != null)
                            {
                                // One cancel removes one unit. A product at zero leaves the entry,
                                // and an entry with no products leaves the shared list, though it
                                // is still rendered once below with zero totals.
                                pinfo.Qty -= 1;
                                if (pinfo.Qty == 0)
                                {
                                    myData.Products.Remove(pinfo);
                                }
                                if (myData.Products.Count == 0)
                                {
                                    lock (dataList) dataList.Remove(myData);
                                }
                            }
                            ShowMenu();
                            ShowItem(myData);
                        }
                    }
                }else if (qsstr.Length == 3)
                {
                    StoreCode = qsstr[0];
                    int.TryParse(qsstr[1], out ProductID);
                    WxID = qsstr[2];
                    if (StoreCode.Length != 9)
                    {
                        this.Response.Write("参数错误！StoreCode:" + HttpUtility.HtmlEncode(StoreCode));
                        this.Response.End();
                    }
                    if (ProductID < 1)
                    {
                        this.Response.Write("参数错误！ProductID:" + ProductID);
                        this.Response.End();
                    }
                    if (WxID.Length < 10)
                    {
                        this.Response.Write("参数错误！WxID:" + HttpUtility.HtmlEncode(WxID));
                        this.Response.End();
                    }
                    // On the add path, the scanned product gets one more unit in the scanner's
                    // entry, and the entry or the shared list is created when missing.
                    List<QrData> dataList = new List<QrData>();
                    QrData myData = null;
                    //增加
                    object logobj = Application.Get("OrderQr");
                    // The very first scan creates the shared list and stores it under OrderQr.
                    if (logobj == null)
                    {
                        myData = new QrData(WxID);
                        myData.AddProduct(ProductID, dt);
                        dataList.Add(myData);
                        Application.Add("OrderQr", dataList);
                    }
                    else
                    {
                        dataList = logobj as List<QrData>;
                        lock (dataList)
                        {
                        dataList.RemoveAll(d => (DateTime.Now - d.OrderTime).TotalMinutes > 10);
                        myData = dataList.Find(d => d.WxID == WxID);
                        if (myData == null)
                        {
                            myData = new QrData(WxID);
                            myData.AddProduct(ProductID, dt);
                            dataList.Add(myData);
                        }
                        else
                        {
                            // Touching the entry restarts its ten-minute window: an entry scanned
                            // at minute 0 and again at minute 8 survives until minute 18.
                            myData.OrderTime = DateTime.Now;
                            QrData.ProductInfo pinfo = myData.Products.Find(d => d.ProductID == ProductID);
                            // A product not yet picked is added through AddProduct with the
                            // product table; a repeat scan of the same product only raises its
                            // quantity.
                            if (pinfo == null)
                            {
                                myData.AddProduct(ProductID, dt);
                            }
                            else
                            {
                                pinfo.Qty += 1;
                            }
                        }
                        }
                    }
                    //显示结果
                    ShowMenu();
                    ShowItem(myData);                    
                }
                else
                {
                    // Any other part count only reports the raw query, and no order is shown.
                    this.Response.Write("参数个数错误：" + HttpUtility.HtmlEncode(qstr));
                }

            }
            
        }


        /// <summary>
        /// 底部菜单
        /// </summary>
        private void ShowMenu()
        {
            // The scan entry replaces the current page with the external qr.aspx, passing the
            // store code, WxID and this host; the second entry opens the #Table popup.
            string s = string.Empty;
            s = string.Format("{0}<li><a  href='Javascript:void(0);'  onclick=\"Javascript:location.replace('http://wx.diner.example/qr.aspx?{1}~{2}~{3}');\" ><span  style='font-size:200%;'>扫一扫</span></a></li>", s, JsAttr(this.StoreCode), JsAttr(this.WxID), JsAttr(Request.Url.Host));
            s = string.Format("{0}<li><a  href='#Table' data-rel='popup' ><span  style='font-size:200%;'>选好了</span></a></li>", s);
            headMenu.InnerHtml = s;
        }

        /// <summary>
        /// Values are JavaScript-string encoded first and HTML-attribute encoded last, because they
        /// sit inside a quoted script string inside an onclick attribute. The browser undoes the
        /// attribute encoding before the script sees the string.
        /// </summary>
        private static string JsAttr(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value));
        }


        /// <summary>
        /// Renders one block per picked product, plus a total line, into Infotool, reading names
        /// and prices from the cached product table.
        /// </summary>
        private void ShowItem(QrData q)
        {

            if (q.IsVip)
            {
                this.Title = q.CustomerName + "-微信扫一扫点餐";
            }
            object allProdList = Application.Get("Product");
            if (allProdList == null)
            {
                return;
            }
            DataTable dt = allProdList as DataTable;
            StringBuilder sb = new StringBuilder();
            decimal zero = 0;
            // Formats zero as currency in the current culture and keeps the first character, so
            // ¥0.00 gives ¥. This yields the symbol only where a one-character symbol leads the
            // number.
            string cs = zero.ToString("C").Substring(0, 1);
            double allPrice = 0;
            double allOrder = 0;
            foreach (QrData.ProductInfo d in q.Products)
            {
                // This is the row for the exact price type picked; drs[0] requires that such a row
                // exists in the cached table.
                DataRow[] drs = dt.Select(string.Format("ProductID='{0}' and ProductPriceTypeID='{1}'", d.ProductID, d.ProductPriceTypeID));
                string p = string.Format("<div style='width:50%;float:left;text-align:left;'>{0}</div>", drs[0]["ProductName"]);
                string priceO = string.Format("{0}", drs[0]["Price"]);
                // These are all price rows for the product, highest ProductPriceTypeID first. When
                // there is more than one, every option is listed, the picked one is shown in red,
                // and type 1 is labelled as the regular price.
                drs = dt.Select(string.Format("ProductID='{0}'", d.ProductID), "ProductPriceTypeID DESC");
                if (drs.Length > 1)
                {
                    p += "<div style='width:50%;float:left;font-size:80%;text-align:center;'>";
                    //显示价格
                    foreach (DataRow dr in drs)
                    {
                        int pid = Convert.ToInt32(string.Format("{0}", dr["ProductPriceTypeID"]));
                        if (pid == d.ProductPriceTypeID)
                        {
                            if (pid == 1)
                            {
                                p += string.Format("<span style='color:red;'>{0}{1}/正价</span>　", cs, Convert.ToDouble(dr["Price"]));
                            }
                            else
                            {
                                p += string.Format("<span style='color:red;'>{0}{1}/{2}</span>　", cs, Convert.ToDouble(dr["Price"]), dr["ProductPriceTypeName"]);
                            }
                        }
                        else
                        {
                            if (pid == 1)
                            {
                                p += string.Format("<span>{0}{1}/正价</span>　", cs, Convert.ToDouble(dr["Price"]));
                            }
                            else
                            {
                                p += string.Format("<span>{0}{1}/{2}</span>　", cs, Convert.ToDouble(dr["Price"]), dr["ProductPriceTypeName"]);
                            }
                        }
                    }
                    p += "</div>";
                }

                double orderNmu = d.Qty;
                allOrder += orderNmu;
                double price = 0;
                // An unparseable price counts as 0.
                double.TryParse(priceO, out price);
                //order 下单时间
                double orderSumPrice = price * orderNmu;
                string orderTime = d.OrderTime.ToLongTimeString();

                priceO = string.Format("{0}{1}", cs, price);//单价￥
                string orderPrice = string.Format("{0}{1}", cs, orderSumPrice);//价钱小计￥

                sb.Append("<div class='Item'>");
                sb.AppendFormat("<div class='pname' style='width:100%;float:left;'>{0}</div>", p);

                sb.AppendFormat("<div class='pname' style='width:100%;float:left;'>");
                //下单时间
                sb.AppendFormat("<div style='width:50%;float:left;font-size:80%;'>{0}</div>", orderTime);

                sb.AppendFormat("<div style='width:50%;float:left;text-align:right;'>");
                //话费小计钱和数量
                sb.AppendFormat("<div style='float:right;font-size:80%;'>　=　{0}</div>", orderPrice);
                sb.AppendFormat("<div style='float:right;font-size:80%;'>{0}</div>", orderNmu);
                sb.AppendFormat("<div style='float:right'>　×　</div>", orderNmu);
                sb.AppendFormat("<div style='float:right;font-size:80%;'>{0}</div>", priceO);

                sb.AppendFormat("</div>");
                sb.AppendFormat("</div>");
                sb.AppendFormat("<div class='pname' style='width:100%;float:right;text-align:right;'>");

                // The cancel and one-more links reload this page through location.replace with the
                // same three values, and the cancel link adds ~del, so each click goes through
                // Page_Load again.
                sb.AppendFormat("<div style='width:50%;float:right;text-align:right;'><a href='Javascript:void(0);' onclick='location.replace(\"OrderByQr.aspx?{0}~{1}~{2}~del\")'>取消</a></div>", JsAttr(this.StoreCode),d.ProductID, JsAttr(this.WxID));
                sb.AppendFormat("<div style='width:50%;float:right;text-align:right;'><a href='Javascript:void(0);' onclick='location.replace(\"OrderByQr.aspx?{0}~{1}~{2}\")'>再来一份</a></div>", JsAttr(this.StoreCode),d.ProductID, JsAttr(this.WxID));


                sb.AppendFormat("</div>");
                sb.Append("</div>");
                sb.AppendFormat("<div class='Item'><hr /></div>", new object[0]);
                
                allPrice += orderSumPrice;
            }
            sb.Append("<div class='Item'>");
            // The dish count sums quantities and the total sums subtotals, so 3 × 12.5 and 1 × 8
            // give 4 dishes and 45.5.
            sb.AppendFormat("<div class='pname' style='width:100%;float:left;text-align:right;'>菜品数：{0}　　合计: {1}{2}</div>", allOrder, cs, allPrice);
            sb.Append("</div>");
            Infotool.InnerHtml = sb.ToString();
        }

        /// <summary>
        /// 获得所有的分类
        /// </summary>
        public void RefreshCateList()
        {
            // Loads categories once per application. Nothing is stored unless the procedure
            // returns at least two tables, and then only the second one is kept. On failure the
            // message is written to the page, and the next request tries again.
            object allCateList = Application.Get("Category");
            
            if (allCateList == null)
            {
                string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandText = "dbo.Mobile_GetCategroyList";
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The arguments are fixed, and the result is cached in Application state
                        // and shared by every request.
                        cmd.Parameters.Add(new SqlParameter("@TableID", 1));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", 2));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", System.Guid.Empty));
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", true));
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            if (ds.Tables.Count > 1)
                            {
                                Application.Add("Category", ds.Tables[1]);
                            }
                        }
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                }
            }
        }

        /// <summary>
        /// 更新产品数据(特价、折扣等信息不包括)
        /// </summary>     
        public void RefreshProductList()
        {
            // Loads products once per application and rewrites each row's PinYin column into a
            // |-separated search key before caching the table as Product.
            object allProdList = Application.Get("Product");
            if (allProdList == null)
            {
                DataTable allCateList = (DataTable)Application.Get("Category");
                string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandText = "dbo.Mobile_RefreshProductList";
                        cmd.CommandType = CommandType.StoredProcedure;
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            DataRow[] drs = dt.Select();
                            foreach (DataRow dr in drs)
                            {
                                string cNumber = string.Empty;
                                string pcNumber = string.Empty;
                                // Products whose category is not in the cached table get empty
                                // category numbers.
                                DataRow[] drsTmp = allCateList.Select(string.Format("ProductCategoryID='{0}'", dr["ProductCategoryID"]));
                                if (drsTmp.Length > 0)
                                {
                                    cNumber = drsTmp[0]["CateNumber"].ToString();
                                    pcNumber = drsTmp[0]["PCateNumber"].ToString();
                                }
                                string get = "|";
                                 
                                string pname = dr["ProductName"].ToString().ToUpper();
                                // Stored pinyin is comma-separated, so ab,cd becomes AB|CD once
                                // uppercased; when none is stored, variants are generated from the
                                // product name.
                                string sPinYin = string.Format("{0}", dr["PinYin"]) ;
                                string[] sPys = sPinYin.Split(new char[] { ',' });
                                if (sPinYin.Length>0 && sPys.Length>0)
                                {
                                    get = sPys[0];
                                    for (int i = 1; i < sPys.Length; i++)
                                    {
                                        get += "|" + sPys[i];
                                    }
                                }
                                else
                                {
                                    //无拼音 则生成
                                    List<string> pinList = GetFirstPinyin2(dr["ProductName"].ToString());
                                    // When no variant is generated, the key stays |, so the
                                    // appended fields start with ||.
                                    get = pinList.Count > 0 ? pinList[0] : get;
                                    for (int i = 1; i < pinList.Count; i++)
                                    {
                                        get += "|" + pinList[i];
                                    }
                                }
                                //加入分类编号+菜品编号+菜品名
                                get = get + string.Format("|{0}|{1}|{2}|{3}", cNumber, pcNumber, dr["ProductNumber"],pname);
                                // For example, variants ab|cd with CateNumber 01, PCateNumber 1,
                                // ProductNumber 105 and name X give AB|CD|01|1|105|X.
                                dr["PinYin"] = get.ToUpper();
                            }

                            // The table is cached with its rewritten PinYin column, because its
                            // rows were edited in place.
                            Application.Add("Product", dt);
                        }
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(ex.Message);
                }
            }
        }


       

        /// <summary>
        /// 获取中文的首字母,如果是英文就返回字符串本身。(列:"你好B快"，获取到的是NHBK)。
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>产生的拼音码</returns>
        public List<string> GetFirstPinyin2(string str)
        {
            // Builds every combination of initials, one string per way of reading the name.
            // Letters and digits are appended as they are, each Chinese character contributes each
            // distinct initial of its readings, and other characters are skipped. For example, A
            // followed by a character read as xing or hang gives AX and AH.
            List<string> fristPinYinS = new List<string>();
            // Traditional characters are converted first, so ChineseChar sees simplified forms.
            string simple = this.GetSimplified(str);
            foreach (char c in simple)
            {
                try
                {
                    // Letters keep their case here; the caller uppercases the final key.
                    if (System.Text.RegularExpressions.Regex.IsMatch(c.ToString(), @"[a-zA-Z0-9]"))
                    {
                        //新方案 accc accb abcc abcb
                        List<string> ts = new List<string>();
                        //复制拼音
                        foreach (string s in fristPinYinS)
                        {
                            string ss = s;
                            ts.Add(ss);
                        }
                        //清除
                        fristPinYinS.Clear();
                        //追加拼音
                        AddPinYing(ts, fristPinYinS, c.ToString());
                        continue;
                    }

                    if (System.Text.RegularExpressions.Regex.IsMatch(c.ToString(), @"[\u4e00-\u9fa5]"))
                    {
                        ChineseChar chineseChar = new ChineseChar(c);
                        List<string> tempPinYinS = new List<string>();
                        // ts is a snapshot of the current variants; the list is cleared and then
                        // rebuilt by extending each snapshot entry once per distinct initial.
                        List<string> ts = new List<string>();
                        //复制拼音
                        foreach (string s in fristPinYinS)
                        {
                            string ss = s;
                            ts.Add(ss);
                        }
                        //清除
                        fristPinYinS.Clear();

                        //往前追加拼音
                        foreach (string s in chineseChar.Pinyins)
                        {
                            // Readings that share an initial, such as tone variants, add it only
                            // once, and empty reading slots are skipped.
                            if (!string.IsNullOrEmpty(s))
                            {
                                string r = s.Substring(0, 1);
                                if (!tempPinYinS.Contains(r)) {
                                    tempPinYinS.Add(r);
                                    //追加拼音
                                    AddPinYing(ts, fristPinYinS, r.ToString());
                                }
                            }
                        }
                    }
                }
                catch
                {
                    //accc accb abcc abcb
                    List<string> ts = new List<string>();
                    //复制拼音
                    foreach (string s in fristPinYinS)
                    {
                        // When the character lookup throws, the character itself is appended to
                        // every variant instead.
                        string ss = s;
                        ts.Add(ss);
                    }
                    //清除
                    fristPinYinS.Clear();
                    //追加拼音
                    AddPinYing(ts, fristPinYinS, c.ToString());
                }
            }
            return fristPinYinS;
        }

        public string GetSimplified(string str)
        {
            str = ChineseConverter.Convert(str, ChineseConversionDirection.TraditionalToSimplified);
            return str;
        }


        /// <summary>
        /// Appends obj to every prefix in Rt and writes the results into r; an empty Rt starts r
        /// with obj alone. For example, Rt [A, B] with obj X adds AX and BX, so two prefixes and
        /// two initials give four variants.
        /// </summary>
        private void AddPinYing(List<string> Rt, List<string> r, string obj)
        {
            if (Rt.Count == 0)
            {
                r.Add(obj);
            }
            else
            {
                for (int i = 0; i < Rt.Count; i++)
                {
                    r.Add(Rt[i] + obj);
                }
            }
        }
    }
}
