/*
 * Serves a mobile ordering entry page that a guest reaches by scanning a table code. It parses the
 * query string into a store code, an event type, a table number and an optional WeChat user key,
 * writes a bare XHTML shell, and fills the page body from Action. Action reads the order style
 * from configuration, checks the user's registration and card balances, asks the database whether
 * the table may be opened, and stores a login record in Session. It then replays any pending QR
 * order held in application state and refreshes the category and product caches in Application.
 * Finally it either shows the guest's balances or redirects to the order page.
 */
namespace Velrebex
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;
    using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;
    using Microsoft.International.Converters.PinYinConverter;
    using System.Text.RegularExpressions;

    /// <summary>
    /// A new instance serves each request, so IsWx, w and h start fresh every time. IsWx is set
    /// only by CheckCustomerRegByWxID and read later in Action, so the registration check has to
    /// run before that read.
    /// </summary>
    public class wx : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Request.Url.Query keeps its leading '?', so idx is normally 0. An empty query or a
            // bare '?' takes the first branch, and the page answers only "v=1;".
            System.String androidQuery = Request.Url.Query;
            int idx = androidQuery.IndexOf('?');
            if (idx < 0 || idx == androidQuery.Length - 1)
            {
                Response.Write("v=1;");
            }
            else
            {
                string qstr = androidQuery.Substring(idx + 1);
                // Both '~' and '=' act as separators and empty pieces are dropped. So
                // "?123456789~10~5~abc" and "?123456789=10~5" both yield store, event and table,
                // plus the optional user key in the first. Pieces beyond the fourth are ignored.
                string[] args = qstr.Split(new[] { '~', '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (args.Length < 3)
                {
                    Response.Write("参数个数错误！param:" + HttpUtility.HtmlEncode(qstr));
                    // Response.End stops the request here, so the index reads below never run with
                    // fewer than three pieces.
                    Response.End();
                }
                string StoreCode = args[0];
                // Only the length is checked: any nine characters pass.
                if (StoreCode.Length != 9)
                {
                    Response.Write("参数错误！StoreCode:" + HttpUtility.HtmlEncode(StoreCode));
                    Response.End();
                }
                int EventType = 0;
                // TryParse leaves 0 on non-numeric text, and 0 is not 10, 11 or 12, so bad text is
                // rejected the same way as a wrong number.
                int.TryParse(args[1], out EventType);
                if (!(EventType == 10 || EventType == 11 || EventType == 12))
                {
                    Response.Write("参数错误！EventType:" + EventType);
                    Response.End();
                }
                int TableID = 0;
                // A non-numeric or zero table gives 0 and stops here. Negative numbers pass, and
                // Action turns them away with its TableID > 0 test.
                int.TryParse(args[2], out TableID);
                if (TableID == 0)
                {
                    Response.Write("参数错误！TableID:" + TableID);
                    Response.End();
                }
                string WxID = string.Empty;
                // WxID stays empty when absent, and Action then skips the registration check,
                // which needs more than five characters.
                if (args.Length > 3) WxID = args[3];
                // The head is written before Action runs, so every message Action writes lands
                // inside the body. Action's Response.End calls also cut off the closing tags
                // written after it.
                Response.Write("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                Response.Write("<html xmlns='http://www.w3.org/1999/xhtml'>");
                Response.Write("<head id='Head1' runat='server'>");
                Response.Write("<title></title>");
                Response.Write("<meta name='viewport' content='width=device-width,height=device-height,inital-scale=1.0,maximum-scale=1.0,user-scalable=no;'  />");
                Response.Write("<meta name='apple-mobile-web-app-capable' content='yes' />");
                Response.Write("<meta name='apple-mobile-web-app-status-bar-style' content='black' />");
                Response.Write("<meta name='format-detection' content='telephone=no' />");
                Response.Write("</head>");
                Response.Write("<body>");
                Action(StoreCode, EventType, TableID, WxID);
                Response.Write("</body>");
                Response.Write("</html>");
            }
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        /// <param name="EventType">操作类型</param>
        private void Action(string StoreCode, int EventType, int TableID, string WxID)
        {
            // When the order style is 89, plain table codes (event 10) are refused and a
            // WeChat-registered user is required further on. GetValueFromConfig gives 2 when its
            // lookup fails.
            int OrderStyle = GetValueFromConfig("OrderStyle");
            Guid CustomerID = Guid.Empty;
            string CustomerName = string.Empty;
            // These stay empty or zero unless the registration check fills them. login copies them
            // into the session record, and the balance table at the end reads them.
            Dictionary<string, List<int>> GiftCardItems = new Dictionary<string, List<int>>();
            decimal GiftCardBalance = 0, OnAccount = 0;

            if (OrderStyle == 89)
            {
                //在微信移动点餐是，不允许直接通过二维码点餐
                if (EventType == 10)
                {
                    Response.Write("请扫描微信专用二维码!");
                    Response.End();
                    return;
                }
            }

            // Event 12 and short or missing keys skip the check and leave CustomerID as
            // Guid.Empty. That empty ID later keeps the VIP check from running.
            if (EventType != 12 && WxID.Length > 5)
            {
                //检查用户是否已经注册
                if (!CheckCustomerRegByWxID(WxID, out CustomerID, out CustomerName, out GiftCardBalance, out OnAccount, out GiftCardItems))
                {
                    // An unregistered user goes to the registration page with the event forced to
                    // 10 and the same store, table and key passed along.
                    Response.Redirect("CustomerRegByWx.aspx?StoreCode=" + StoreCode + "&EventType=10&TableID=" + TableID + "&WxID=" + WxID);
                    Response.End();
                    return;
                }

            }
            // Zero was already rejected in Page_Load, so this test turns away negative table
            // numbers.
            if (TableID > 0)
            {
                #region 开台
                // autoInfo stays empty if the procedure fails or returns nothing, and the
                // open-table gate below is then skipped rather than blocking.
                string autoInfo = string.Empty;
                try
                {
                    string NetDb_StrConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                    using (SqlConnection conn = new SqlConnection(NetDb_StrConn))
                    {
                        conn.Open();
                        using (SqlCommand cmd = new SqlCommand()
                        {
                            Connection = conn,
                            CommandText = "Mobile_CheckKaiTaiAutoEnabled",
                            CommandType = CommandType.StoredProcedure
                        })
                        {
                            cmd.Parameters.Add(new SqlParameter("@TableID", TableID));
                            // Formatting with "{0}" turns a null or DBNull scalar into an empty
                            // string.
                            autoInfo = string.Format("{0}", cmd.ExecuteScalar());
                            cmd.Dispose();
                        }
                        conn.Close();
                        conn.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('KaiTaiAutoEnabled:{0}');</script>", ex.Message));
                }
                if (autoInfo.Length > 0)
                {
                    // The scalar is read as three comma-separated parts: an opened flag, a number
                    // compared with 1, and the table label shown to the guest. For example,
                    // "False,0,A3" blocks with the wait message naming A3, while "True,0,A3" and
                    // "False,2,A3" continue. Any other part count skips the gate.
                    string[] ss = autoInfo.Split(new char[] { ',' });
                    if (ss.Length == 3)
                    {
                        if (ss[0].Equals("False", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //没开台
                            if (Convert.ToInt32(ss[1]) < 1)
                            {
                                //错单金额小于1，不允许开台
                                Response.Write(string.Format("<br><br>台号：{0}<br><br>请等待服务员开台...", ss[2]));
                                Response.End();
                                return;
                            }
                        }
                    }
                }
                #endregion
                // login stores the user record in Session. AddOneProductByQR and ConfirmOrder
                // below fetch the user through Func.LoginUser(this), and Action calls them only
                // after login has succeeded.
                if (login(OrderStyle, StoreCode, TableID, CustomerID, CustomerName, WxID, GiftCardBalance, OnAccount, GiftCardItems))
                {
                    List<QrData> list = new List<QrData>();
                    // "OrderQr" holds pending orders from all requests, matched by WeChat user
                    // key. Lookup and removal therefore lock the shared list itself.
                    object objQr = Application.Get("OrderQr");
                    if (objQr != null)
                    {
                        list = objQr as List<QrData>;
                        QrData qd;
                        lock (list) qd = list.Find(d => d.WxID == WxID);
                        if (qd != null)
                        {
                            // A pending order not yet marked VIP, for a known customer, is checked
                            // against the product table cached in Application. This runs before
                            // the refresh below, so it uses a table cached by an earlier request
                            // and is skipped if none exists yet.
                            if (!qd.IsVip)
                            {
                                if (CustomerID != Guid.Empty)
                                {
                                    object objPro = Application.Get("Product");
                                    if (objPro != null)
                                    {
                                        DataTable dt = objPro as DataTable;
                                        qd.CheckVip(dt);
                                    }
                                }
                            }
                            // Each pending product is added with its own quantity and price type.
                            // The table's order is then confirmed once with the fixed order ID and
                            // both flags true, and only then is the entry removed, so the order is
                            // not replayed on a later visit.
                            foreach (QrData.ProductInfo item in qd.Products)
                            {
                                AddOneProductByQR(item.ProductID, item.Qty, item.ProductPriceTypeID);
                            }
                            ConfirmOrder("9999999999999", true, true);
                            lock (list) list.Remove(qd);
                        }
                    }
                    // IsWx becomes true only when the registration check returned a member row. In
                    // WeChat mode, a guest without one is sent to registration by a client-side
                    // location replace.
                    if (OrderStyle == 89)
                    {
                        if (!IsWx)
                        {
                            Response.Write(string.Format("<script language='javascript' type='text/javascript'>location.replace('CustomerRegByWx.aspx');</script>"));
                            Response.End();
                            return;
                        }
                    }
                    // Categories are refreshed first because RefreshProductList looks up each
                    // product's category numbers in the "Category" table that this call stores.
                    RefreshCateList();
                    RefreshProductList();
                    // Any stored value, account credit or item count shows the balance table with
                    // a link onward; with none, the guest goes straight to the order page.
                    if (GiftCardBalance > 0 || OnAccount > 0 || GiftCardItems.Count > 0)
                    {
                        Response.Write("<table style='font-size:150%;'>");
                        Response.Write("<tr>");
                        Response.Write(string.Format("<td>VIP卡余额：</td><td>￥{0}</td>", (double)GiftCardBalance));
                        Response.Write("</tr>");
                        Response.Write("<tr>");
                        Response.Write(string.Format("<td>记　　帐：</td><td>￥{0}</td>", (double)OnAccount));
                        Response.Write("</tr>");
                        if (GiftCardItems.Count > 0)
                        {
                            Response.Write("<tr>");
                            Response.Write(string.Format("<td>项目余次：</td><td>&nbsp;</td>"));
                            Response.Write("</tr>");
                            foreach (string item in GiftCardItems.Keys)
                            {
                                Response.Write("<tr>");
                                // Each list holds ProductID at index 0 and remaining times at
                                // index 1, so this cell shows the remaining count for the item
                                // name.
                                Response.Write(string.Format("<td>{0}</td><td>{1}</td>", item, GiftCardItems[item][1]));
                                Response.Write("</tr>");
                            }
                        }
                        Response.Write("<tr>");
                        Response.Write(string.Format("<td>&nbsp;</td><td>&nbsp;</td>"));
                        Response.Write("</tr>");
                        Response.Write("<tr>");
                        Response.Write(string.Format("<td></td><td><a href='ShowOrderInfo.aspx'>进入</a></td>"));
                        Response.Write("</tr>");
                        Response.Write("</table>");
                    }
                    else
                    {
                        // A script replace and a server redirect both point to the same order
                        // page.
                        Response.Write(string.Format("<script language='javascript' type='text/javascript'>location.replace('ShowOrderInfo.aspx');</script>"));
                        Response.Redirect("ShowOrderInfo.aspx");
                        Response.End();
                    }
                }
                else
                {
                    Response.Write("未开通客人下单功能!");
                }
            }
            else
            {
                Response.Write("台号不正确!");
            }
        }
        /// <summary>
        /// 微信独自检查注册用户的基本信息，包括会员卡余额等
        /// </summary>
        /// <param name="WxID">微信用户I</param>
        /// <param name="CustomerID">客人ID</param>
        /// <param name="CustomerName">客人姓名</param>
        /// <param name="GiftCardBalance">会员卡的余额</param>
        /// <param name="OnAccount">记帐额度</param>
        /// <param name="GiftCardItems">会员卡活的的项目 和 剩余次数</param>
        /// <returns>注册或未注册</returns>
        private bool CheckCustomerRegByWxID(string WxID, out Guid CustomerID, out string CustomerName, out decimal GiftCardBalance, out decimal OnAccount, out Dictionary<string, List<int>> GiftCardItems)
        {
            // C# requires every out parameter to be assigned before returning, and the catch path
            // relies on these defaults.
            GiftCardBalance = 0; OnAccount = 0; CustomerID = Guid.Empty;
            CustomerName = string.Empty;
            bool rtn = false;
            GiftCardItems = new Dictionary<string, List<int>>();
            string NetDb_StrConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(NetDb_StrConn))
                {
                    using (SqlCommand cmd = new SqlCommand()
                    {
                        Connection = conn,
                        CommandText = "dbo.Mobile_CheckCustomerByWxID",
                        CommandType = CommandType.StoredProcedure
                    })
                    {
                        cmd.Parameters.Add(new SqlParameter("@WxID", WxID));
                        conn.Open();
                        // Use DataAdapter to fetch data to a table
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        // Build up a DataSet
                        DataSet objDataSet = new DataSet();
                        // Fill loads every result set the procedure returns, and the number of
                        // tables decides how the result is read.
                        da.Fill(objDataSet);
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                        if (objDataSet != null && objDataSet.Tables.Count > 0)
                        {
                            DataRow[] drs = objDataSet.Tables[0].Select();
                            switch (objDataSet.Tables.Count)
                            {
                                // With one table, its first cell is read as a flag. "False"
                                // returns true with no customer data, leaving CustomerID empty;
                                // any other value returns false, which sends the guest to
                                // registration.
                                case 1://1会员未登录，2会员已登录
                                    string s = string.Format("{0}", drs[0][0]);
                                    if (s.Equals("False", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        //会员未登录
                                        rtn = true;
                                    }
                                    break;
                                case 2:
                                    // With two tables, the first must hold exactly one row with
                                    // CustomerID, CustomerName and OnAccount, and the second lists
                                    // card rows. Zero or several rows in the first table leave
                                    // every output at its default and return false.
                                    if (drs.Length == 1)
                                    {
                                        rtn = true;
                                        IsWx = true;
                                        // The Guid constructor throws on text that is not a GUID;
                                        // the catch below then alerts and ends the request.
                                        CustomerID = new Guid(string.Format("{0}", drs[0]["CustomerID"]));
                                        CustomerName = string.Format("{0}", drs[0]["CustomerName"]);
                                        decimal.TryParse(string.Format("{0}", drs[0]["OnAccount"]), out OnAccount);
                                        //for Gifts
                                        DataRow[] drgs = objDataSet.Tables[1].Select();
                                        foreach (DataRow dr in drgs)
                                        {
                                            decimal giftCardBalance = 0;
                                            // A row whose GiftCardBalance does not parse is
                                            // skipped entirely, including its item counts.
                                            if (decimal.TryParse(string.Format("{0}", dr["GiftCardBalance"]), out giftCardBalance))
                                            {
                                                GiftCardBalance += giftCardBalance;
                                                decimal Price = 0;
                                                int TimesRemain = 0;
                                                // For rows with a price and a remaining count, the
                                                // value of the remaining uses is subtracted, so
                                                // GiftCardBalance ends as stored value minus prepaid
                                                // item value. For example, a row with balance 100,
                                                // price 10 and 3 times adds 100 − 30 = 70. A second
                                                // row with balance 50 and no price adds 50, for a
                                                // total of 120.
                                                if (decimal.TryParse(string.Format("{0}", dr["Price"]), out Price)
                                                    &&
                                                    int.TryParse(string.Format("{0}", dr["TimesRemain"]), out TimesRemain))
                                                {
                                                    List<int> rtnPriceTimes = new List<int>();
                                                    rtnPriceTimes.Add(Convert.ToInt32(dr["ProductID"]));
                                                    rtnPriceTimes.Add(TimesRemain);
                                                    string itemName = string.Format("{0}", dr["ProductName"]);
                                                    // Items are keyed by product name. A repeated name
                                                    // adds its times to the first entry and keeps that
                                                    // entry's ProductID.
                                                    if (GiftCardItems.ContainsKey(itemName))
                                                        GiftCardItems[itemName][1] += TimesRemain;
                                                    else
                                                        GiftCardItems.Add(itemName, rtnPriceTimes);
                                                    GiftCardBalance -= Price * (decimal)TimesRemain;
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an empty first table read through drs[0], shows the
                // message in an alert and ends the request.
                Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('CheckCustomerRegByWxID:{0}');</script>", ex.Message));
                Response.End();
            }

            return rtn;
        }

        /// <summary>
        /// Copies the table and order style into the record returned by Func.LoginUser. Customer
        /// identity and balances are copied only when IsCustomer is set. SessionID takes
        /// CustomerID, so it is Guid.Empty when the registration check was skipped or gave no
        /// customer; AddOneProductByQR and ConfirmOrder pass it on. The method returns true
        /// whenever a record exists.
        /// </summary>
        protected bool login(int OrderStyle, string StoreCode, int TableID, Guid CustomerID, string CustomerName, string WxID, decimal GiftCardBalance, decimal OnAccount, Dictionary<string, List<int>> GiftCardItems)
        {
            UserInfo li = Func.LoginUser(string.Empty, string.Empty);
            if (li == null)
            {
                Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('login:未开通客人点餐功能');</script>"));
                Response.End();
                return false;
            }
            li.OrderStyle = OrderStyle;
            li.TableID = TableID;
            if (li.IsCustomer)
            {
                li.WxID = WxID;
                li.SessionID = CustomerID;
                li.UserName = CustomerName;
                li.GiftCardBalance = GiftCardBalance;
                li.OnAccount = OnAccount;
                li.GiftCardItems = GiftCardItems;
            }
            // w and h are never assigned in this class, so the stored width and height are 0.
            li.WinWidth = w;
            li.WinHeight = h;
            Session["LoginUser"] = li;
            return true;
        }
        private int w = 0, h = 0;
        /// <summary>
        /// 扫描二维码功能点击
        /// </summary>
        public void AddOneProductByQR(int ProductID, double Qty, int ProductPriceTypeID)
        {
            // Adds one product line for the session's table. User, table, order style, session and
            // key come from the login record, so this must run after login. Any failure alerts
            // with a JavaScript-encoded message and ends the request, so Action's remaining
            // pending products are not added.
            try
            {
                string NetDb_StrConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                UserInfo li = Func.LoginUser(this);
                bool isGiveAway = false;
                using (SqlConnection conn = new SqlConnection(NetDb_StrConn))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand()
                    {
                        Connection = conn,
                        CommandText = "dbo.Mobile_AddProductByOne",
                        CommandType = CommandType.StoredProcedure
                    })
                    {
                        // Parameters are declared here and filled by position below, so both lists
                        // must keep the same order; inserting one parameter shifts every value
                        // after it.
                        cmd.Parameters.Add(new SqlParameter("@TableID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@UserID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@Quantity", SqlDbType.Float));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", SqlDbType.Bit));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", SqlDbType.UniqueIdentifier));
                        cmd.Parameters.Add(new SqlParameter("@WxID", SqlDbType.VarChar, 60));

                        int i = 0;
                        cmd.Parameters[i++].Value = li.TableID;
                        cmd.Parameters[i++].Value = li.UserID;
                        cmd.Parameters[i++].Value = ProductID;
                        cmd.Parameters[i++].Value = Qty;
                        // isGiveAway is always false here, so @FlagToGo is always sent as false
                        // for QR items.
                        cmd.Parameters[i++].Value = isGiveAway;
                        cmd.Parameters[i++].Value = ProductPriceTypeID;
                        cmd.Parameters[i++].Value = li.OrderStyle;
                        cmd.Parameters[i++].Value = li.SessionID;
                        cmd.Parameters[i++].Value = li.WxID;
                        // The scalar result is not used.
                        cmd.ExecuteScalar();
                        cmd.Dispose();
                    }
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('AddOneProductByQR:{0}');</script>", HttpUtility.JavaScriptStringEncode(ex.Message)));
                Response.End();
            }
        }
        /// <summary>
        /// 下单使用
        /// </summary>
        public string ConfirmOrder(string OrderID, bool FlagSentToKitchen, bool FlagIsSent)
        {
            // Confirms the table's order using the session's user, table, style and SessionID.
            // ExecuteNonQuery reports affected rows, and only a positive count gives the success
            // text; -1, which SQL Server returns when row counts are turned off, gives the failure
            // text. There is no try/catch, so database errors reach the caller, and Action ignores
            // the returned text.
            Velrebex.UserInfo li = Velrebex.Func.LoginUser(this);
            string ConfirmInfo = "操作失败";
            string NetDb_StrConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            using (SqlConnection conn = new SqlConnection(NetDb_StrConn))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand() { Connection = conn, CommandText = "dbo.Mobile_OrderConfirm", CommandType = CommandType.StoredProcedure })
                {
                    cmd.Parameters.Add(new SqlParameter("@UserID", li.UserID));
                    cmd.Parameters.Add(new SqlParameter("@TableID", li.TableID));
                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", li.OrderStyle));
                    cmd.Parameters.Add(new SqlParameter("@SessionID", li.SessionID));
                    cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                    cmd.Parameters.Add(new SqlParameter("@FlagIsSent", FlagIsSent));
                    cmd.Parameters.Add(new SqlParameter("@FlagSentToKitchen", FlagSentToKitchen));

                    int rtn = cmd.ExecuteNonQuery();
                    if (rtn > 0)
                    {
                        ConfirmInfo = "操作成功！";
                    }
                    cmd.Dispose();
                }
                conn.Close();
                conn.Dispose();
            }
            return ConfirmInfo;
        }
        #region 不常用
        /// <summary>
        /// 从配置表中查询点单模式
        /// </summary>
        /// <param name="Key">配置项</param>
        /// <returns>配置的值</returns>
        private int GetValueFromConfig(string Key)
        {
            // Reads ConfigValue of the Mobile.OrderStyle row. If no row exists, obj is null and
            // ToString throws into the silent catch, leaving 2. A non-integer or NULL value makes
            // TryParse set val to 0, not 2.
            int val = 2;
            try
            {
                string NetDb_StrConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(NetDb_StrConn))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand() { Connection = conn, CommandText = @"select ConfigValue from dbo.Configuration where ConfigItem='Mobile.OrderStyle'", CommandType = CommandType.Text })
                    {
                        object obj = cmd.ExecuteScalar();
                        cmd.Dispose();
                        int.TryParse(obj.ToString(), out val);
                    }
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch
            {
            }
            return val;
        }
        /// <summary>
        /// 暂时没有用到
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        private string jiemi(string Str)
        {
            string sbuilder = string.Empty;
            try
            {
                // Reads the string as hex, four digits per loop: two digits give the low byte and
                // the next two the high byte, decoded as one UTF-16 little-endian character. The
                // index moves by 2 inside the body and by 2 in the step. For example, "41004200"
                // yields "4100" → 'A' and "4200" → 'B', giving "AB". Any parse failure or overrun
                // returns the input unchanged.
                int fen = Str.Length - 2;
                for (int i = 0; i < fen; i += 2)
                {
                    byte[] bs = new byte[2];
                    bs[0] = byte.Parse(int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    i = i + 2;
                    bs[1] = byte.Parse(int.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    sbuilder += System.Text.Encoding.Unicode.GetString(bs);
                }
            }
            catch
            {
                sbuilder = Str;
            }
            return sbuilder;
        }
        /// <summary>
        /// Set to true only by a two-table registration result with one customer row; Action reads
        /// it in WeChat mode.
        /// </summary>
        private bool IsWx = false;
        public void RefreshCateList()
        {
            // Loads categories with fixed arguments (table 1, style 2, empty session, first
            // fetch), so the cached list is the same for every table. The connection is never
            // opened here; Fill opens and closes it itself. Failures alert and end the request.
            string NetDb_StrConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(NetDb_StrConn))
                {
                    using (SqlCommand cmd = new SqlCommand() { Connection = conn, CommandText = "dbo.Mobile_GetCategroyList", CommandType = CommandType.StoredProcedure })
                    {
                        cmd.Parameters.Add(new SqlParameter("@TableID", 1));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", 2));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", Guid.Empty));
                        cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", true));

                        // Use DataAdapter to fetch data to a table
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        // Build up a DataSet
                        DataSet objDataSet = new DataSet();
                        da.Fill(objDataSet);
                        if (objDataSet != null && objDataSet.Tables.Count > 0)
                        {
                            // Only the second result set is kept, and only when at least two come
                            // back; both branches below simply set the Application value.
                            if (objDataSet.Tables.Count > 1)
                            {
                                object objCate = Application.Get("Category");
                                if (objCate == null)
                                    Application.Add("Category", objDataSet.Tables[1]);
                                else
                                    Application["Category"] = objDataSet.Tables[1];
                            }
                        }
                        cmd.Dispose();
                    }
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('RefreshCateList:读取分类信息错误：{0}');</script>", ex.Message));
                Response.End();
            }
        }

        public void RefreshProductList()
        {
            try
            {
                string NetDb_StrConn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                // Reads the categories stored by RefreshCateList. If that cache is absent, the
                // first product's lookup throws, the product section reports an error, and the
                // option section still runs.
                System.Data.DataTable cateTable = (System.Data.DataTable)Application.Get("Category");
                using (SqlConnection conn = new SqlConnection(NetDb_StrConn))
                {
                    #region 菜品 性能优化
                    // The two inner try blocks are independent, so a product failure does not
                    // block the options. Errors here alert but do not end the request, unlike in
                    // RefreshCateList.
                    try
                    {
                        using (SqlCommand cmd = new SqlCommand()
                        {
                            Connection = conn,
                            CommandText = "dbo.Mobile_RefreshProductList",
                            CommandType = CommandType.StoredProcedure
                        })
                        {
                            // Use DataAdapter to fetch data to a table
                            SqlDataAdapter da = new SqlDataAdapter(cmd);
                            // Build up a DataSet
                            DataSet objDataSet = new DataSet();
                            da.Fill(objDataSet);
                            if (objDataSet != null && objDataSet.Tables.Count > 0)
                            {
                                DataTable dt = objDataSet.Tables[0];
                                DataRow[] drs = dt.Select();
                                foreach (DataRow dr in drs)
                                {
                                    string CateNumber = string.Empty;
                                    string PCateNumber = string.Empty;
                                    // Category and parent category numbers come from the cached
                                    // category row with the same ProductCategoryID; with no match,
                                    // both stay empty.
                                    DataRow[] parent = cateTable.Select(string.Format("ProductCategoryID='{0}'", dr["ProductCategoryID"]));
                                    if (parent.Length > 0)
                                    {
                                        CateNumber = parent[0]["CateNumber"].ToString();
                                        PCateNumber = parent[0]["PCateNumber"].ToString();
                                    }
                                    // Builds a search key that is written back into PinYin. It
                                    // joins the stored comma-separated spellings with '|', or uses
                                    // generated initials when the column is empty. It then appends
                                    // category, parent category, product number and name, and
                                    // upper-cases the whole key. For example, "hsr,hsrou" with
                                    // categories "01" and "0", number "1001" and name "xx" gives
                                    // "HSR|HSROU|01|0|1001|XX".
                                    string pinyin = "|";
                                    string ProductName = dr["ProductName"].ToString();
                                    string PinYin = string.Format("{0}", dr["PinYin"]);
                                    string[] pinyins = PinYin.Split(new char[] { ',' });
                                    // Splitting an empty string still returns one empty piece, so
                                    // the Length test on PinYin is what picks the branch.
                                    if (PinYin.Length > 0 && pinyins.Length > 0)
                                    {
                                        pinyin = pinyins[0];
                                        for (int i = 1; i < pinyins.Length; i++)
                                        {
                                            pinyin = pinyin + "|" + pinyins[i];
                                        }
                                    }
                                    else
                                    {
                                        // If the name yields no initials, pinyin stays "|", and
                                        // the key starts with "||", as in "||01|0|1001|XX".
                                        List<string> rtnPinYins = GetFirstPinyin2(dr["ProductName"].ToString());
                                        if (rtnPinYins.Count > 0)
                                        {
                                            pinyin = rtnPinYins[0];
                                            for (int i = 1; i < rtnPinYins.Count; i++)
                                            {
                                                pinyin = pinyin + "|" + rtnPinYins[i];
                                            }
                                        }
                                    }
                                    pinyin = pinyin + string.Format("|{0}|{1}|{2}|{3}", CateNumber, PCateNumber, dr["ProductNumber"], ProductName);
                                    // Writing into dr changes dt itself, which is then cached as
                                    // "Product" and later used by Action's VIP check.
                                    dr["PinYin"] = pinyin.ToUpper();
                                }
                                object obj = Application.Get("Product");
                                if (obj == null)
                                    Application.Add("Product", dt);
                                else
                                    Application["Product"] = dt;
                            }

                            cmd.Dispose();

                        }
                    }
                    catch (Exception ex)
                    {
                        Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('RefreshProductList:读取产品信息错误：{0}');</script>", ex.Message));
                    }

                    #endregion

                    #region 口味
                    try
                    {
                        using (SqlCommand cmd = new SqlCommand()
                        {
                            Connection = conn,
                            CommandText = "dbo.Mobile_GetOptionForProductNumber",
                            CommandType = CommandType.StoredProcedure
                        })
                        {
                            // Use DataAdapter to fetch data to a table
                            SqlDataAdapter da = new SqlDataAdapter(cmd);
                            // Build up a DataSet
                            DataSet objDataSet = new DataSet();
                            da.Fill(objDataSet);
                            cmd.Dispose();
                            // Options are cached only when exactly two result sets come back:
                            // option categories first, then options.
                            if (objDataSet != null && objDataSet.Tables != null && objDataSet.Tables.Count == 2)
                            {
                                Application["OptionCategory"] = objDataSet.Tables[0];
                                Application["Option"] = objDataSet.Tables[1];
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('RefreshProductList:读取口味信息错误：{0}');</script>", ex.Message));
                    }
                    #endregion
                    conn.Dispose();
                }

            }
            catch (Exception ex)
            {
                Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('RefreshProductList:读取产品列表信息错误：{0}');</script>", ex.Message));
            }
        }
        public static List<string> GetFirstPinyin2(string str)
        {
            // Walks the simplified text. ASCII letters and digits are appended as they are, and
            // common CJK ideographs contribute the first letter of each distinct reading. Anything
            // else, such as spaces or punctuation, is dropped. Because AddPinYing only seeds an
            // empty list and otherwise appends, the list holds at most one string, and several
            // readings of one character are appended in sequence. For example, "A1" gives ["A1"],
            // and a character with readings starting Z and C contributes "ZC".
            List<string> pyVals = new List<string>();
            string pinyin = string.Empty;
            string strs = GetSimplified(str);
            //中文转简体
            for (int i = 0; i < strs.Length; i++)
            {
                char c = strs[i];
                try
                {
                    // Latin letters and digits are tested first, so they keep their position in
                    // the key.
                    if (Regex.IsMatch(c.ToString(), "[a-zA-Z0-9]"))
                    {
                        pinyin = c.ToString();
                        AddPinYing(pyVals, pinyin);
                        continue;
                    }
                    if (Regex.IsMatch(c.ToString(), @"[\u4e00-\u9fa5]"))
                    {
                        ChineseChar chineseChar = new ChineseChar(c);

                        List<string> tmp = new List<string>();
                        for (int j = 0; j < chineseChar.PinyinCount; j++)
                        {
                            //20130622此处不应该变成小写
                            string py = chineseChar.Pinyins[j];
                            // Null or empty readings are skipped, and tmp stops a character's
                            // repeated initial from being added twice.
                            if (string.IsNullOrEmpty(py) || py.Length == 0)
                                continue;
                            pinyin = py.Substring(0, 1);
                            if (!tmp.Contains(pinyin))
                            {
                                tmp.Add(pinyin);
                                AddPinYing(pyVals, pinyin);
                            }
                        }
                    }
                }
                catch
                {
                    // If reading the character throws, the raw character is appended instead.
                    AddPinYing(pyVals, c.ToString());
                }
            }
            return pyVals;
        }

        /// <summary> 
        /// 简繁体转换 
        /// </summary> 
        /// <param name="str">要转换的字符串</param> 
        /// <returns>转换后的字符串</returns> 
        public static string GetSimplified(string str)
        {
            // Converting first makes a traditional name and its simplified form produce the same
            // initials.
            str = ChineseConverter.Convert(str, ChineseConversionDirection.TraditionalToSimplified);
            return str;
        }

        private static void AddPinYing(List<string> r, string obj)
        {
            // With an empty list, the first piece becomes the only entry. After that, every entry
            // gets the piece appended, so the list never grows beyond that first element.
            if (r.Count == 0)
            {
                r.Add(obj);
                return;
            }

            for (int i = 0; i < r.Count; i++)
            {
                r[i] = r[i] + obj;
            }

        }
        #endregion
    }
}
