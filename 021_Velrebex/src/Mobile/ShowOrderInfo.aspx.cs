/*
 * Renders a mobile order-detail page: it checks for a logged-in user, loads one order's header,
 * categories, sent items, new items and their options through a stored procedure, and builds the
 * item list, totals and action buttons as HTML in a single StringBuilder that is then written into
 * a page control. ShowItemList drives the flow, calling ShowItemInfo once per category, which
 * calls ShowItem per top-level line; ShowItem recurses into combo children and folds modifier and
 * option prices in through GetModifierString and GetOptionString. The running totals, the line
 * counter and a share string travel by ref through these calls. Instance fields carry state across
 * them, such as the refresh delay, the settled flag, the per-category option flag and the set of
 * lines already drawn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
namespace Velrebex.Mobile
{
    /// <summary>
    /// Every field below is rebuilt on each request because ASP.NET creates a new page instance per
    /// request, so the dedupe list and flags never leak between requests.
    /// </summary>
    public class ShowOrderInfo : System.Web.UI.Page
    {
        /// <summary>
        /// Page controls that receive generated markup: headMenu gets the menu links, TableValue
        /// the table label, PeopleValue the guest count and Infotool the whole item list or an
        /// error text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl headMenu;
        protected System.Web.UI.HtmlControls.HtmlGenericControl content;
        protected System.Web.UI.HtmlControls.HtmlGenericControl TableValue;
        protected System.Web.UI.HtmlControls.HtmlInputText PeopleValue;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Infotool;

        /// <summary>
        /// Set in Page_Load from Func.LoginUser and read by every render method for table, order
        /// style, role, price display and payment settings.
        /// </summary>
        UserInfo u = null;
        /// <summary>
        /// Starts as the query-string value, then is replaced by the SalesOrderID from the header
        /// row, so later links and scripts use the stored ID.
        /// </summary>
        string OrderID = string.Empty;
        /// <summary>
        /// Milliseconds before the emitted script reloads the page; starts at 90000, and ShowItem
        /// lowers it to 5000 whenever a line is still printing, so pending lines are polled more
        /// often.
        /// </summary>
        int IsSending = 1000 * 90;
        /// <summary>
        /// Written by ShowItemInfo from each category row just before that category's items are
        /// drawn, then read by ShowItem; it is only meaningful for the category currently being
        /// rendered.
        /// </summary>
        bool FlagHiddenOptionInMobile = false;
        /// <summary>
        /// Read from the header row in ShowItemList and used by ShowItem to decide whether
        /// quantity, price and delete links stay editable.
        /// </summary>
        bool FlagOrderSettled = false;
        /// <summary>
        /// Replaced by the application-wide cache entry when one exists; otherwise it stays an
        /// empty dictionary.
        /// </summary>
        Dictionary<int, decimal> ProductPrice = new Dictionary<int, decimal>();
        /// <summary>
        /// SalesOrderDetailGuid values already drawn in this request; ShowItem skips any line whose
        /// guid is here, so a line reached twice is rendered and summed once.
        /// </summary>
        List<Guid> Products = new List<Guid>();
        /// <summary>
        /// Rejects callers without a valid user, reads the OrderID query value and renders the
        /// list.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Response.End stops the request here, so ShowItemList never runs with a null
                // user.
                Response.Write(string.Format("<script language='javascript' type='text/javascript'>alert('未登录');location.replace('/Login.aspx')</script>"));
                Response.End();
            }
            try
            {
                // Formatting a missing query value with "{0}" gives an empty string, so OrderID is
                // never null.
                OrderID = string.Format("{0}", Request.QueryString["OrderID"]);
            }
            catch { }
            ShowItemList();
        }

        /// <summary>
        /// Runs the Mobile_GetOrderInfo procedure and reads its result tables by position: 0 is the
        /// order header, 1 the categories, 2 the items drawn as sent with their options in 3, and 4
        /// the new items with their options in 5. It renders the new items first, then the sent
        /// ones, computes totals, appends buttons and emits the refresh script. Any exception is
        /// caught and its encoded message written to the response.
        /// </summary>
        protected void ShowItemList()
        {
            double GiftCardBalance = 0;
            // The cached price map is loaded into the field when present.
            object o = Application.Get("ProductPrice");
            if (o != null)
            {
                ProductPrice = (Dictionary<int, decimal>)o;
            }
            StringBuilder sb = new StringBuilder();
            string cs = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(cs))
                {
                    // The procedure is keyed by the user's table, order style and session plus the
                    // requested order ID.
                    SqlCommand cmd = new SqlCommand() { Connection = conn, CommandText = "dbo.Mobile_GetOrderInfo", CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    cmd.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        DataTable Categories = ds.Tables[1];
                        DataRow[] dr = dt.Select();
                        // No header row means the order cannot be resolved; the identifying values
                        // are shown, HTML-encoded where they are strings, and rendering stops
                        // before any buttons or the refresh script are written.
                        if (dr == null || dr.Length < 1)
                        {
                            Title = "台号信息错误";
                            Infotool.InnerHtml = string.Format("台号信息错误 <br />TableID:{0} <br />OrderStyle:{1} <br />SessionID:{2} <br />OrderID:{3}", u.TableID, u.OrderStyle, HttpUtility.HtmlEncode(string.Format("{0}", u.SessionID)), HttpUtility.HtmlEncode(OrderID));
                            return;
                        }
                        string TableName = string.Empty;
                        string otherinfo = string.Format("{0}", dr[0]["OtherInfo"]);
                        string Priority = string.Format("{0}", dr[0]["Priority"]);
                        TableName = string.Format("{0}", dr[0]["TableName"]);
                        // OtherInfo is read again and HTML-encoded because it is placed into
                        // button text in later markup.
                        otherinfo = HttpUtility.HtmlEncode(string.Format("{0}", dr[0]["OtherInfo"]));
                        ShowMenu(u.TableID, TableName);
                        if (Priority.Length > 0)
                        {
                            sb.AppendFormat("<div class='Priority'>{0}</div>", Priority);
                        }
                        // An empty remark, or one equal to the fixed request-checkout text, is
                        // replaced by the default order-remark label shown on the remark button.
                        if (otherinfo.Length < 1 || otherinfo == "请求结帐")
                        {
                            otherinfo = "整单备注";
                        }
                        // Orders with OrderStyle 89 show the gift-card balance in the title
                        // instead of the user and table text, and use a different row layout in
                        // ShowItem and ShowSalesInfo.
                        if (u.OrderStyle == 89)
                        {
                            GiftCardBalance = Func.GetGiftCardBalance(string.Format("{0}", u.SessionID));
                            // Formatting a zero decimal with "C2" and taking the first character
                            // yields the current culture's currency symbol; the same idiom recurs
                            // across this page.
                            Title = string.Format("{0} {1}{2}", TableName, new Decimal().ToString("C2").Substring(0, 1), GiftCardBalance);
                        }
                        else
                        {
                            Title = string.Format("{0} 台号:{1} 订单详情", u.UserName, TableName);
                        }
                        // A value that fails to parse leaves the flag false, and the same holds
                        // for the settled flag and the numeric fields parsed next, which fall back
                        // to 0.
                        bool FlagSentToKitchen = false;
                        bool.TryParse(string.Format("{0}", dr[0]["FlagSentToKitchen"]), out FlagSentToKitchen);

                        FlagOrderSettled = false;
                        bool.TryParse(string.Format("{0}", dr[0]["FlagOrderSettled"]), out FlagOrderSettled);

                        double DiscountAmount = 0;
                        double.TryParse(string.Format("{0}", dr[0]["DiscountAmount"]), out DiscountAmount);
                        double TotalReceivedAmount = 0;
                        double.TryParse(string.Format("{0}", dr[0]["TotalReceivedAmount"]), out TotalReceivedAmount);
                        double NumberOfPeople = 0;
                        double.TryParse(string.Format("{0}", dr[0]["NumberOfPeople"]), out NumberOfPeople);
                        // A SalesOrderID shorter than three characters is replaced by a 17-digit
                        // local timestamp string, so links and scripts always carry a non-empty
                        // order ID.
                        OrderID = string.Format("{0}", dr[0]["SalesOrderID"]);
                        if (OrderID.Length < 3) OrderID = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        PeopleValue.Value = NumberOfPeople.ToString();
                        // Customers see only the table name; staff also get a link to
                        // opentable.aspx labelled with the assigned sales user's name, or a
                        // placeholder label when SalesUserID is below 1.
                        if (u.IsCustomer)
                        {
                            TableValue.InnerHtml = string.Format("{0}", TableName);
                        }
                        else
                        {
                            if (u.SalesUserID < 1)
                            {
                                TableValue.InnerHtml = string.Format("{0}<a href='Javascript:void(0);' onclick=\"location.replace('opentable.aspx')\">[定台人]</a>", TableName);
                            }
                            else
                            {
                                TableValue.InnerHtml = string.Format("{0}<a href='Javascript:void(0);' onclick=\"location.replace('opentable.aspx')\">[{1}]</a>", TableName, u.SalesUserName);
                            }
                        }
                        DataRow[] AllItem = Categories.Select();
                        // The share list starts as "~" and each product is appended as "Name~", so
                        // it reads like "~Rice~Soup~" and a lookup of "~Name~" finds exact names.
                        string wxShare = "~";
                        bool flagShowDeleted = true;
                        double Salesamount = 0;
                        double OrderAmount = 0;
                        double Amount = 0;
                        double PrizeSalesamount = 0;
                        bool hasOrderInfo = ds.Tables[2].Rows.Count < 1;
                        bool hasNewItem = true;
                        bool IsAllSent = true; ;
                        // Shared line counter passed by ref through both passes, so new and sent
                        // items are numbered in one running sequence; combo children are drawn
                        // with 0 instead.
                        int Number = 1;
                        // The new-item section is only built when the result carries the extra
                        // tables; otherwise hasNewItem keeps its true default, which
                        // ShowFuncButton reads.
                        if (ds.Tables.Count > 4)
                        {
                            DataTable Options = ds.Tables[5];
                            hasNewItem = ds.Tables[4].Rows.Count > 0;
                            if (hasNewItem)
                            {
                                IsAllSent = false;
                                sb.AppendLine("<div class='NewItemInfo'>以下为新增加的产品，请确认！</div>");
                                foreach (DataRow item in AllItem)
                                {
                                    // New items accumulate into Amount and sent items into
                                    // Salesamount, keeping the two subtotals apart until they are
                                    // added together below.
                                    ShowItemInfo(ds.Tables[4], item, Options, sb, false, ref wxShare, flagShowDeleted, ref PrizeSalesamount, ref Amount, ref Number);
                                }
                                // With no sent items, the summary is drawn right after the new
                                // items using their amount alone; otherwise a combined summary is
                                // drawn after the sent pass.
                                if (ds.Tables[2].Rows.Count < 1)
                                {
                                    ShowSalesInfo(sb, GiftCardBalance, Amount, DiscountAmount);
                                }
                                // Once a customer's order has been sent to the kitchen, a waiting
                                // notice replaces the remark and confirm-and-send buttons.
                                if (u.IsCustomer && FlagSentToKitchen)
                                {
                                    sb.AppendLine(string.Format("<div  class='btn' ID='ConfirmOrder'>已提交，等待确认!</div>"));
                                }
                                else
                                {
                                    sb.AppendLine(string.Format("<div  class='btn' ID='OrderInfo'><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:location.replace('OrderInfo.aspx?OrderID={0}')\"  >{1}</a></div>", OrderID, otherinfo));
                                    sb.AppendLine(string.Format("<div  class='btn' ID='ConfirmOrder'><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:ConfirmOrder_Click('ConfirmOrder','{0}','{1}','{2}')\"  >确认并发送</a></div>", u.UserID, u.TableID, OrderID));
                                }
                            }

                        }
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            DataTable op = ds.Tables[3];
                            foreach (DataRow item in AllItem)
                            {
                                // Sent items use the options in Tables[3] and are drawn with
                                // IsSent true, which changes which links ShowItem offers.
                                ShowItemInfo(ds.Tables[2], item, op, sb, true, ref wxShare, flagShowDeleted, ref PrizeSalesamount, ref Salesamount, ref Number);
                            }
                        }
                        // Negative amounts from lines with product type 4 were collected in
                        // PrizeSalesamount and kept out of Salesamount; their absolute value is
                        // added to the discount. Example: discount 5, sent items 100, new items
                        // 30, prize −10 gives discount 15, order amount 130 and payable 115.
                        DiscountAmount = DiscountAmount + System.Math.Abs(PrizeSalesamount);
                        OrderAmount = Salesamount + Amount;
                        TotalReceivedAmount = OrderAmount - DiscountAmount;
                        // This summary only appears when sent items exist, because the
                        // new-items-only case was already summarised above.
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            ShowSalesInfo(sb, GiftCardBalance, TotalReceivedAmount, DiscountAmount);
                        }
                        // IsAllSent is false whenever new items were found.
                        ShowFuncButton(sb, ds, otherinfo, TotalReceivedAmount, wxShare, flagShowDeleted, hasNewItem, IsAllSent);
                        Infotool.InnerHtml = sb.ToString();
                        // Exposes TableID and the resolved OrderID as page-level script variables.
                        Response.Write(string.Format("<script language='javascript' type='text/javascript'>var TableID={0};var OrderID='{1}';</script>", u.TableID, OrderID));
                        // The delay is 90000 ms unless ShowItem lowered it while rendering lines.
                        if (IsSending > 0)
                        {
                            Response.Write("<script language=\"javascript\" type=\"text/javascript\">");
                            Response.Write("setTimeout(function () { location.replace('ShowOrderInfo.aspx');}," + IsSending + ");");
                            Response.Write("</script>");
                        }

                    }
                    cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
                // Empty output means no header table came back, so the user is sent to the site
                // root.
                if (sb.Length < 1)
                {
                    Response.Redirect("/");
                }
            }
            catch (Exception e)
            {
                Response.Write(HttpUtility.HtmlEncode(e.Message));
            }
        }

        /// <summary>
        /// Appends the action buttons inside one Item div. When there are sent or new items it
        /// offers share, payment, checkout, remark and delete actions by role and state; when the
        /// order is empty, customers are redirected by script and staff get a start-ordering
        /// button.
        /// </summary>
        private void ShowFuncButton(StringBuilder sb, DataSet ds, string otherinfo, double TotalReceivedAmount, string wxShare, bool flagShowDeleted, bool FlagHasNewItem, bool FlagShowRePrint)
        {
            sb.AppendFormat("<div class=\"Item\">");
            // FlagHasNewItem stays true when the new-item tables were absent, so this branch is
            // also taken in that case.
            if (FlagHasNewItem || ds.Tables[2].Rows.Count > 0)
            {
                if (ds.Tables[2].Rows.Count > 0)
                {
                    if (u.IsCustomer)
                    {
                        // Sharing needs a WxID on the user and a non-empty share string; the
                        // string is passed through Func.jiami before going into the URL.
                        if (u.WxID.Length > 0 && wxShare.Length > 0)
                        {
                            sb.AppendLine(string.Format("<div  class='btn' ID=\"Share\"><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:location.href=('share.aspx?OrderID={0}&ShareData={1}');\">微信分享</a></div>", OrderID, Func.jiami(wxShare)));
                        }
                        if (u.WxID.Length > 0 && u.FlagCheckOutByWeiXin)
                        {
                            // The pay link carries the payable amount in hundredths, truncated by
                            // the int cast: 115.5 becomes 11550. The product name comes from
                            // GetPayProductName and is URL-encoded.
                            sb.AppendFormat("<div  class='btn' ID=\"WeiXinPay\"><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:location.href=('pay.aspx?orderid={0}&total_fee={1}&body={2}&paytype=2');\" >微信支付</a></div>", OrderID, (int)(TotalReceivedAmount * 100), System.Web.HttpUtility.UrlEncode(GetPayProductName()));
                        }
                    }
                }
                // Checkout is offered only when no unsent items remain.
                if (!FlagHasNewItem) { sb.AppendLine(string.Format("<div  class='btn' ID=\"CheckOut\"><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:CheckOut_Click('CheckOut','{0}','{1}','{2}')\"  >请求结帐</a></div>", u.UserID, u.TableID, OrderID)); }
                if (ds.Tables.Count > 4)
                {
                    // The remark button appears here only when there are no new items, since the
                    // new-item section already rendered one.
                    if (ds.Tables[4].Rows.Count == 0)
                    {
                        sb.AppendLine(string.Format("<div  class='btn' ID=\"OrderInfo\"><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:location.replace('OrderInfo.aspx?OrderID={0}')\"  >{1}</a></div>", OrderID, otherinfo));
                    }
                }
                if (!u.IsCustomer)
                {
                    if (flagShowDeleted)
                    {
                        // Staff may delete the order only while it has no sent items.
                        if (ds.Tables[2].Rows.Count < 1)
                        {
                            sb.AppendLine(string.Format("<div  class='btn' ID=\"DeleteOrder\"><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:DeleteOrder_Click('DeleteOrder','{0}','{1}','{2}')\"  >删除订单</a></div>", ds.Tables[2].Rows.Count, u.TableID, OrderID));
                        }
                    }
                }
            }
            else
            {
                // An empty order sends customers away: to ad.aspx if Mobile_GetProductByAD returns
                // any row for the table, otherwise to the category page. Errors in that lookup are
                // swallowed and lead to the category page.
                if (u.IsCustomer)
                {
                    bool FlagHasAD = false;
                    try
                    {
                        DataSet dst = new DataSet();
                        string cst = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                        using (SqlConnection conn = new SqlConnection(cst))
                        {
                            SqlCommand cmdt = new SqlCommand() { Connection = conn, CommandText = "[Mobile_GetProductByAD]", CommandType = CommandType.StoredProcedure };
                            try
                            {
                                cmdt.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                                SqlDataAdapter adt = new SqlDataAdapter(cmdt);
                                adt.Fill(dst);
                                cmdt.Dispose();
                                if (dst != null && dst.Tables != null && dst.Tables.Count > 0)
                                {
                                    DataRow[] drt = dst.Tables[0].Select();
                                    if (drt.Length > 0)
                                    {
                                        FlagHasAD = true;
                                    }
                                }
                            }
                            catch { }
                            conn.Close();
                            conn.Dispose();
                        }
                    }
                    catch { }
                    if (FlagHasAD)
                    {
                        Response.Write("<script type='text/javascript' language='javascript'>");
                        Response.Write("location.replace('ad.aspx');");
                        Response.Write("</script>");
                    }
                    else
                    {
                        Response.Write("<script language='javascript' type='text/javascript'>");
                        Response.Write("location.replace('Categroy.aspx');");
                        Response.Write("</script>");
                    }
                }
                else
                {
                    // Staff see a button that opens the category page to start ordering.
                    sb.AppendLine(string.Format("<div  class='btn' ID=\"Order\"><a href='Javascript:void(0);' data-role=\"button\" onClick=\"Javascript:location.replace('Categroy.aspx')\"  >开始下单</a></div>", u.TableID));
                }
            }
            sb.AppendFormat("</div>");
        }

        /// <summary>
        /// Appends the totals block. For OrderStyle 89 it shows the gift-card balance and this
        /// order's amount; otherwise it shows one total, or, when there is a discount, the gross
        /// (payable plus discount), the discount and the payable amount.
        /// </summary>
        private void ShowSalesInfo(StringBuilder sb, double GiftCardBalance, double TotalReceivedAmount, double DiscountAmount)
        {
            if (u.OrderStyle == 89)
            {
                sb.AppendFormat("<div class=\"Item\"><span>{0}</span><br>{1}<br><a class=Pr>{6}{7}</a></div><div  class=\"amount\">{8}{2}<br><br>{3}</div><div class=\"s20\"  ID=\"Confirm{5}\">{4}</div>", "帐户余额:", "", GiftCardBalance, "", "", "", "", "", "");
                sb.AppendFormat("<div class=\"Item\"><span>{0}</span><br>{1}<br><a class=Pr>{6}{7}</a></div><div  class=\"amount\">{8}{2}<br><br>{3}</div><div class=\"s20\"  ID=\"Confirm{5}\">{4}</div>", "本次消费:", "", TotalReceivedAmount, "", "", "", "", "", "");
                sb.AppendFormat("<div style='width:100%;float:left;'><hr width=99%></div>");
            }
            else
            {
                // Example: payable 115 and discount 15 show 130, 15 and 115.
                if (DiscountAmount > 0)
                {
                    sb.Append("<div class='Item'>");
                    sb.AppendFormat("<div class='pname' style='width:100%;float:left;text-align:right;'>菜品总计:{0}{1}</div>", new Decimal().ToString("C2").Substring(0, 1), TotalReceivedAmount + DiscountAmount);
                    sb.AppendFormat("<div class='pname' style='width:100%;float:left;text-align:right;'>折扣总额:{0}{1}</div>", new Decimal().ToString("C2").Substring(0, 1), DiscountAmount);
                    sb.AppendFormat("<div class='pname' style='width:100%;float:left;text-align:right;'>应付合计:{0}{1}</div>", new Decimal().ToString("C2").Substring(0, 1), TotalReceivedAmount);
                    sb.Append("</div>");
                }
                else
                {
                    sb.Append("<div class='Item'>");
                    sb.AppendFormat("<div class='pname' style='width:100%;float:left;text-align:right;'>合计: {0}{1}</div>", new Decimal().ToString("C2").Substring(0, 1), TotalReceivedAmount);
                    sb.Append("</div>");
                }
                sb.AppendFormat("<div class=\"Item\"><hr /></div>");
            }
        }

        /// <summary>
        /// Draws one category heading with its count of top-level lines, that is rows whose
        /// ParentOrderItemGuid is Guid.Empty, then each line through ShowItem. Nothing is appended
        /// when the category has no such lines.
        /// </summary>
        private void ShowItemInfo(DataTable dtNewItem, DataRow CateRow, DataTable op, StringBuilder sb, bool IsSent, ref string wxShare, bool flagShowDeleted, ref double PrizeSalesamount, ref double Salesamount, ref int Number)
        {
            int CateID = Convert.ToInt32(CateRow["ProductCategoryID"]);
            // Sets the shared field ShowItem reads; a value that fails to parse sets it to false.
            Boolean.TryParse(CateRow["FlagHiddenOptionInMobile"].ToString(), out FlagHiddenOptionInMobile);
            DataRow[] drs = dtNewItem.Select(string.Format("ProductCategoryID='{0}' and ParentOrderItemGuid='{1}'", CateID, Guid.Empty));
            if (drs.Length > 0)
            {
                sb.AppendFormat("<div class=\"CateName\">{0} ({1})</div>", CateRow["ProductCategoryName"], drs.Length);
                foreach (DataRow item in drs)
                {
                    int ProductTypeID = Convert.ToInt32(item["ProductTypeCodeID"]);
                    double uAmount = Convert.ToDouble(item["SalesAmount"]);
                    // Lines with product type 4 add their own amount to a throwaway local, so they
                    // never reach Salesamount; only a negative amount is kept, in
                    // PrizeSalesamount, for the discount total.
                    if (ProductTypeID == 4)
                    {
                        if (uAmount < 0) PrizeSalesamount += uAmount;
                        // Number++ passes the current value and then advances the shared counter,
                        // so lines are numbered 1, 2, 3 across categories and both passes.
                        ShowItem(Number++, CateID, item, dtNewItem, op, sb, IsSent, flagShowDeleted, ref uAmount, ref wxShare);
                    }
                    else
                    {
                        ShowItem(Number++, CateID, item, dtNewItem, op, sb, IsSent, flagShowDeleted, ref Salesamount, ref wxShare);
                    }
                }

            }
        }
        /// <summary>
        /// Builds the header menu links and writes them to headMenu: customers get back and
        /// refresh; staff also get the floor page and a change-table link carrying the table ID and
        /// name.
        /// </summary>
        private void ShowMenu(int TableID, string TableName)
        {
            string ctrl = string.Empty;
            if (u.IsCustomer)
            {
                ctrl = string.Format("{0}<li><a  href='Javascript:void(0);'  onclick=\"Javascript:location.replace('Categroy.aspx');\" ><span  style='font-size:150%;'>返回</span></a></li>", ctrl);
                ctrl = string.Format("{0}<li><a  href='Javascript:void(0);'  onclick=\"Javascript:location.replace(location);\" ><span  style='font-size:150%;'>刷新</span></a></li>", ctrl);
            }
            else
            {
                ctrl = string.Format("{0}<li><a  href='Javascript:void(0);'  onclick=\"Javascript:location.replace('Categroy.aspx');\" ><span  style='font-size:150%;'>返回</span></a></li>", ctrl, TableID);
                ctrl = string.Format("{0}<li><a  href='Javascript:void(0);'  onclick=\"Javascript:location.replace('/');\"><span  style='font-size:150%;'>楼面</span></a></li>", ctrl);
                ctrl = string.Format("{0}<li><a  href='Javascript:void(0);'  onclick=\"Javascript:location.replace('ChangeTable.aspx?Action={1}&TableSrc={2}');\"><span  style='font-size:150%;'>换台</span></a></li>", ctrl, TableID, TableName);
                ctrl = string.Format("{0}<li><a  href='Javascript:void(0);'  onclick=\"Javascript:location.replace(location);\" ><span  style='font-size:150%;'>刷新</span></a></li>", ctrl);
            }
            headMenu.InnerHtml = ctrl;
        }
        /// <summary>
        /// Renders one order line and adds its effective amount to Salesamount. The amount starts
        /// from SalesAmount and gains modifier and option prices; a gift option sets it to 0; a
        /// combo can raise it to the highest child price. Labels, edit links, delete links and
        /// status text depend on role, sent state, confirmation time and whether Number is 0, which
        /// marks a combo child. Combo children are drawn afterwards by recursion.
        /// </summary>
        private void ShowItem(int Number, int CateID, DataRow RowItem, DataTable dtItem, DataTable dtOption, StringBuilder sb, bool IsSent, bool flagShowDeleted, ref double Salesamount, ref string wxShare)
        {
            DataRow[] drss = null;
            Guid SalesOrderDetailGuid = Guid.Parse(RowItem["SalesOrderDetailGuid"].ToString());
            // Guarding by guid makes each line render and count once per request even if it is
            // reached again.
            if (Products.Contains(SalesOrderDetailGuid)) return;
            Products.Add(SalesOrderDetailGuid);
            int ProductID = 0;
            int.TryParse(string.Format("{0}", RowItem["ProductID"]), out ProductID);
            // "@" in the stored comment is replaced by a full-width space before it is used as the
            // display name.
            string ProductName = string.Format("{0}", RowItem["Comment"]).Replace("@", "　").Trim();

            int ProductTypeCodeID = 0;
            int.TryParse(string.Format("{0}", RowItem["ProductTypeCodeID"]), out ProductTypeCodeID);

            int DefaultOptionCategoryID = 0;
            int.TryParse(string.Format("{0}", RowItem["DefaultOptionCategoryID"]), out DefaultOptionCategoryID);

            bool FlagOpenItem = false;
            bool.TryParse(string.Format("{0}", RowItem["FlagOpenItem"]), out FlagOpenItem);

            bool FlagModifier = false;
            bool.TryParse(string.Format("{0}", RowItem["FlagModifier"]), out FlagModifier);

            bool FlagIsCombo = false;
            bool.TryParse(string.Format("{0}", RowItem["FlagIsCombo"]), out FlagIsCombo);

            int ComboPriceType = 0;
            int.TryParse(string.Format("{0}", RowItem["ComboPriceType"]), out ComboPriceType);

            bool IsPrinting = false;
            int _IsPrinting = 0;
            int.TryParse(string.Format("{0}", RowItem["IsPrinting"]), out _IsPrinting);
            IsPrinting = (_IsPrinting == 1);

            bool FlagAllowGift = false;
            bool.TryParse(string.Format("{0}", RowItem["FlagAllowGift"]), out FlagAllowGift);

            int WeightRecognitionCount = 0;
            int.TryParse(string.Format("{0}", RowItem["WeightRecognitionCount"]), out WeightRecognitionCount);

            DateTime ConfirmDateTime = new DateTime();
            DateTime.TryParse(string.Format("{0}", RowItem["ConfirmDateTime"]), out ConfirmDateTime);

            DateTime OrderTime = new DateTime();
            DateTime.TryParse(string.Format("{0}", RowItem["OrderTime"]), out OrderTime);


            string uPrice = string.Format("{0}", RowItem["UnitPrice"]);
            string Quantity = string.Format("{0}", RowItem["Quantity"]);
            string uAmount = string.Format("{0}", RowItem["SalesAmount"]);

            double UnitPrice = 0; double.TryParse(uPrice, out UnitPrice);
            double Qty = 0; double.TryParse(Quantity, out Qty);
            double SalesAmount = 0; double.TryParse(uAmount, out SalesAmount);

            bool FlagToGo = false;
            bool.TryParse(string.Format("{0}", RowItem["FlagToGo"]), out FlagToGo);
            string Topacked = FlagToGo ? "[打包]" : string.Empty;

            int ProductPriceTypeID = 0;
            int.TryParse(string.Format("{0}", RowItem["ProductPriceTypeID"]), out ProductPriceTypeID);

            string ProductPriceTypeName = string.Format("{0}", RowItem["ProductPriceTypeName"]).Trim();

            string CustomerName = string.Format("{0}", RowItem["CustomerName"]).Trim();
            if (CustomerName.Length < 1)
            {
                CustomerName = string.Format("{0}", RowItem["UserName"]);
            }
            // The line's time label uses CustomerName, or UserName when CustomerName is blank.
            string timestamp = OrderTime.ToLongTimeString() + "  " + CustomerName;
            string AddInfo = "备注";
            bool FlagGift = false;
            string tempOption = string.Empty;
            // Modifier and option prices are added to SalesAmount before any gift or combo rule
            // changes it.
            tempOption += GetModifierString(RowItem, dtItem, ref SalesAmount);
            tempOption += GetOptionString(RowItem, dtOption, ref SalesAmount, FlagAllowGift, out FlagGift);
            if (!String.IsNullOrEmpty(tempOption))
            {
                AddInfo = tempOption;
            }
            // On sent lines customers see no option text; staff get an option-editing link only
            // when the product allows gifts, otherwise plain option text.
            if (IsSent)
            {
                if (u.IsCustomer)
                {
                    AddInfo = "";
                }
                else
                {
                    if (FlagAllowGift)
                    {
                        AddInfo = string.Format("<a href='#Modifier' data-rel='dialog' onclick=\"ShowOption({0},{1},'{2}',{3});\" id='op_{2}'>{4}</a>", ProductID, ProductPriceTypeID, SalesOrderDetailGuid, DefaultOptionCategoryID, AddInfo);
                    }
                    else
                    {
                        AddInfo = tempOption;
                    }
                }
            }
            else
            {
                // On unsent lines the option link is hidden when the user hides options, or when
                // the category hides them on mobile and the item is not an open item.
                if (u.FlagHiddenOption || (FlagHiddenOptionInMobile && !FlagOpenItem))
                {
                    AddInfo = "";
                }
                else
                {
                    AddInfo = string.Format("<a href='#Modifier' data-rel='dialog' onclick=\"ShowOption({0},{1},'{2}',{3});\" id='op_{2}'>{4}</a>", ProductID, ProductPriceTypeID, SalesOrderDetailGuid, DefaultOptionCategoryID, AddInfo);
                }
            }
            // uPrice set here is only printed by the OrderStyle 89 layout; the other layout
            // rebuilds it from UnitPrice further down.
            switch (u.PriceShowType)
            {
                case 1:
                    if (u.IsCustomer)
                    {
                        uPrice = string.Empty;
                    }
                    break;
                case 2:
                    uPrice = string.Empty;
                    break;
            }
            // Only priced lines whose name contains none of the three listed characters are added
            // to the share list, and only for customers with a WxID.
            if (UnitPrice > 0 && ProductName.IndexOfAny(new char[] { '补', '费', '位' }) < 0)
            {
                if (u.IsCustomer)
                {
                    if (u.WxID.Length > 0)
                    {
                        if (wxShare.IndexOf("~" + ProductName + "~") < 0)
                        {
                            wxShare = wxShare + string.Format("{0}~", ProductName);
                        }
                    }
                }
            }
            // Combo children are the rows whose ParentOrderItemGuid equals this line's guid. Their
            // UnitPrice and SalesAmount are zeroed in the DataTable before the recursive draw
            // below, so the children then show and add 0 unless the rules keep their price.
            if (FlagIsCombo)
            {
                drss = dtItem.Select(string.Format("ParentOrderItemGuid='{0}' ", SalesOrderDetailGuid));
                // Price type 1 charges the highest price among parent and children times the
                // parent quantity. Example: parent 10, children 12 and 8, quantity 2 gives
                // UnitPrice 12 and SalesAmount 24.
                if (ComboPriceType == 1)
                {
                    ProductName = string.Format("[拼]{0}", ProductName.Trim());
                    double uPrice1 = 0;
                    foreach (DataRow item in drss)
                    {
                        double.TryParse(string.Format("{0}", item["UnitPrice"]), out uPrice1);
                        UnitPrice = System.Math.Max(UnitPrice, uPrice1);
                        item["UnitPrice"] = 0;
                        item["SalesAmount"] = 0;
                    }
                    SalesAmount = UnitPrice * Qty;
                }
                else
                {
                    // Other combos keep the parent price; a child keeps its own price only when
                    // FlagAddPriceToCombo is set.
                    ProductName = string.Format("[{0}]", ProductName.Trim());
                    foreach (DataRow item in drss)
                    {
                        bool FlagAddPriceToCombo = false;
                        bool.TryParse(string.Format("{0}", item["FlagAddPriceToCombo"]), out FlagAddPriceToCombo);
                        if (!FlagAddPriceToCombo)
                        {
                            item["UnitPrice"] = 0;
                            item["SalesAmount"] = 0;
                        }
                    }
                }
            }
            else if (ProductPriceTypeName.Length > 0)
            {
                ProductName = string.Format("[{0}]{1}", ProductPriceTypeName, ProductName.Trim());
            }
            // Top-level lines get a red number prefix; combo children, drawn with 0, get an indent
            // instead.
            if (Number > 0)
            {
                ProductName = string.Format("<span style='color:red;font-size:120%;'>{0}. </span>{1}", Number, ProductName);
            }
            else
            {
                ProductName = string.Format("　{0}", ProductName);
            }
            ProductName = ProductName + "　" + AddInfo;
            bool IsubMitConfirm = false;
            string strSubmitConfirm = string.Empty;
            string subMitStar = "　* ";
            // Same currency-symbol idiom as elsewhere, here with format "C".
            string currentUnit = (new Decimal()).ToString("C").Substring(0, 1);
            // A gift line shows the gift label, and its amount is zeroed so it adds nothing to the
            // total.
            if (FlagGift)
            {
                SalesAmount = 0;
                uAmount = ("赠送");
            }
            else
            {
                uAmount = string.Format("{0}{1}", currentUnit, SalesAmount);
            }
            // A failed parse leaves DateTime.MinValue, which falls before the fixed cutoff, so
            // only a real confirmation time marks the line as served.
            if (ConfirmDateTime > new DateTime(2008, 1, 1))
            {
                strSubmitConfirm = ConfirmDateTime.ToShortTimeString() + "已上";
                if (u.IsCustomer)
                {
                    if (!FlagIsCombo && UnitPrice > 0 && Number > 0) strSubmitConfirm = strSubmitConfirm + string.Format("　　<a href=\"Javascript:ReOrder('{0}','{1}','{2}',{3});\">再来一份</a>", SalesOrderDetailGuid, FlagModifier, FlagIsCombo, ProductID);
                }
                else
                {
                    if (WeightRecognitionCount == 0 && ProductTypeCodeID == 5)
                    {
                        strSubmitConfirm = strSubmitConfirm + string.Format("　　<a href='#SetQty' data-rel='popup' onclick=\"SetItemID('{0}');setProductID('{1}');setPriceTypeID('{2}');setQtyType(2);\">重量确认</a>", SalesOrderDetailGuid, ProductID, ProductPriceTypeID);
                    }
                    else
                    {
                        if (!FlagIsCombo && UnitPrice > 0 && Number > 0) strSubmitConfirm = strSubmitConfirm + string.Format("　　<a href=\"Javascript:ReOrder('{0}','{1}','{2}',{3});\">再来一份</a>", SalesOrderDetailGuid, FlagModifier, FlagIsCombo, ProductID);
                    }
                }
                IsubMitConfirm = true;
            }
            else
            {
                // Unconfirmed sent lines show a sending notice while printing; otherwise staff get
                // a confirm link plus a weight link (type 5, no weight recognised) or a reorder
                // link, and customers only the reorder link.
                if (IsSent)
                {
                    if (IsPrinting)
                    {
                        strSubmitConfirm = "发送中...";
                        IsSending = 1000 * 5;
                    }
                    else
                    {
                        if (u.IsCustomer == false)
                        {
                            strSubmitConfirm = string.Format("<a href=\"Javascript:Confirm_Click('Confirm','{0}');\">划单</a>", SalesOrderDetailGuid);
                            if (WeightRecognitionCount == 0 && ProductTypeCodeID == 5)
                                strSubmitConfirm = strSubmitConfirm + string.Format("　　<a href='#SetQty' data-rel='popup' onclick=\"SetItemID('{0}');setProductID('{1}');setPriceTypeID('{2}');setQtyType(2);\">重量确认</a>", SalesOrderDetailGuid, ProductID, ProductPriceTypeID);
                            else if (!FlagIsCombo && UnitPrice > 0 && Number > 0) strSubmitConfirm = strSubmitConfirm + string.Format("　　<a href=\"Javascript:ReOrder('{0}','{1}','{2}',{3});\">再来一份</a>", SalesOrderDetailGuid, FlagModifier, FlagIsCombo, ProductID);
                        }
                        else
                        {
                            if (!FlagIsCombo && UnitPrice > 0 && Number > 0) strSubmitConfirm = string.Format("<a href=\"Javascript:ReOrder('{0}','{1}','{2}',{3});\">再来一份</a>", SalesOrderDetailGuid, FlagModifier, FlagIsCombo, ProductID);
                        }
                    }
                }
                else
                {
                    // Unconfirmed unsent lines that are not combos, or are price-type-1 combos,
                    // show a sending notice while printing, or a reorder link for numbered,
                    // priced, non-combo lines.
                    if (FlagIsCombo == false || (FlagIsCombo && ComboPriceType == 1))
                    {
                        if (IsPrinting)
                        {
                            strSubmitConfirm = ("发送中...");
                            IsSending = 1000 * 5;
                        }
                        else
                        {
                            if (u.IsCustomer == false)
                            {
                                if (IsubMitConfirm)
                                {
                                    if (IsSending != 1000 * 5) IsSending = 1000 * 50;
                                }
                                else
                                {
                                    if (!FlagIsCombo && UnitPrice > 0 && Number > 0) strSubmitConfirm = string.Format("<a href=\"Javascript:ReOrder('{0}','{1}','{2}',{3});\">再来一份</a>", SalesOrderDetailGuid, FlagModifier, FlagIsCombo, ProductID);
                                }
                            }
                            else
                            {
                                if (!FlagIsCombo && UnitPrice > 0 && Number > 0) strSubmitConfirm = string.Format("<a href=\"Javascript:ReOrder('{0}','{1}','{2}',{3});\">再来一份</a>", SalesOrderDetailGuid, FlagModifier, FlagIsCombo, ProductID);
                            }
                        }
                    }
                }
            }
            // Delete links are only offered on numbered, unconfirmed lines: unsent lines for
            // anyone, sent lines only for staff on an unsettled order. Otherwise the star
            // placeholder stays.
            if (Number > 0)
            {
                if (IsubMitConfirm == false)
                {
                    if (IsSent)
                    {
                        if (!u.IsCustomer && !FlagOrderSettled)
                        {
                            subMitStar = string.Format("<a href=\"Javascript:DeleteSentItem_Click('{0}','{1}');\" >删除</a>", u.TableID, SalesOrderDetailGuid);
                        }
                    }
                    else
                    {
                        subMitStar = string.Format("<a href=\"Javascript:DeleteNonSentItem_Click('{0}','{1}');\" >删除</a>", u.TableID, SalesOrderDetailGuid);
                    }
                }
            }
            // OrderStyle 89 uses a compact layout; sent lines there show a paid label in place of
            // the amount.
            if (u.OrderStyle == 89)
            {
                if (IsSent)
                {
                    sb.AppendFormat("<div class=\"Item\"><span>{0}</span><br>　{1}<br><a class=Pr>{5}{6}</a></div><div  class=\"sp\">已付<br><br>{2}</div><div class=\"s20\" ID=\"Confirm{4}\">{3}</div>", ProductName, uPrice, subMitStar, strSubmitConfirm, SalesOrderDetailGuid, timestamp, Topacked);
                }
                else
                {
                    sb.AppendFormat("<div class=\"Item\"><span>{0}</span><br>　{1}<br><a class=Pr>{6}{7}</a></div><div  class=\"sp\">{8}{2}<br><br>{3}</div><div class=\"s20\"  ID=\"Confirm{5}\">{4}</div>", ProductName, uPrice, uAmount, subMitStar, strSubmitConfirm, SalesOrderDetailGuid, timestamp, Topacked, (new Decimal()).ToString("C2").Substring(0, 1));
                }
            }
            else
            {

                // A numbered, zero-priced line on an unsettled order gets a boxed link that opens
                // the price popup.
                if (Number > 0 && UnitPrice == 0 && FlagOrderSettled == false)
                {
                    uPrice = string.Format("<a href='#SetPrice' data-rel='popup' onclick=\"SetItemID('{0}')\"><div style='float:right;border:1px solid red;width:40px;text-align:center;padding:1px;margin:2px'>{1}{2}</div></a>", SalesOrderDetailGuid, currentUnit, UnitPrice);
                }
                else
                {
                    uPrice = string.Format("<div style='float:right;width:40px;text-align:center;padding:1px;margin:2px'>{0}{1}</div>", currentUnit, UnitPrice);
                }
                // Quantity is read-only for combo children, and for sent lines with a positive
                // quantity or with zero quantity on a settled order; every other line gets the
                // quantity popup link.
                if (Number == 0 || (IsSent && (Qty > 0 || (Qty == 0 && FlagOrderSettled))))
                {
                    Quantity = string.Format("<div style='float:right;width:30px;text-align:center;padding:1px;margin:2px'　 id='Q_{0}'>{1}</div>", SalesOrderDetailGuid, Quantity);
                }
                else
                {
                    Quantity = string.Format("<a href='#SetQty' data-rel='popup' onclick=\"SetItemID('{0}');setProductID('{1}');setPriceTypeID('{2}');setQtyType(1);\"><div style='float:right;border:1px solid red;width:30px;text-align:center;padding:1px;margin:2px' id='Q_{0}'>{3}</div></a>", SalesOrderDetailGuid, ProductID, ProductPriceTypeID, Quantity);
                }
                sb.Append("<div class='Item'>");
                sb.AppendFormat("<div class='pname' style='width:100%;float:left;'>{0}</div>", ProductName);
                sb.AppendFormat("<div class='pname' style='width:100%;float:left;'>");
                sb.AppendFormat("<div style='width:50%;float:left;font-size:80%;'>　{0}</div>", timestamp);
                sb.AppendFormat("<div style='width:50%;float:left;text-align:right;'>");
                sb.AppendFormat("<div style='float:right'>={0}</div>", uAmount);
                sb.AppendFormat("{0}", Quantity);
                sb.AppendFormat("<div style='float:right'>×</div>");
                sb.AppendFormat("{0}", uPrice);
                sb.AppendFormat("</div>");
                sb.AppendFormat("</div>");
                sb.AppendFormat("<div class='pname' style='width:100%;float:left;'>");
                sb.AppendFormat("<div style='width:30%;float:left;' id='del{1}'>　{0}</div>", subMitStar, SalesOrderDetailGuid);
                sb.AppendFormat("<div style='width:70%;float:left;text-align:left;' id='Confirm{1}'>{0}</div>", strSubmitConfirm, SalesOrderDetailGuid);
                sb.AppendFormat("</div>");
                sb.Append("</div>");
            }
            // A rule follows every line, including combo children.
            sb.AppendFormat("<div class='Item'><hr /></div>");
            // Children are drawn with Number 0 and with this line's SalesAmount as their total, so
            // their remaining prices roll into the parent. The parent amount shown above was
            // already formatted, so only the running total includes them.
            if (FlagIsCombo)
            {
                drss = dtItem.Select(string.Format("ParentOrderItemGuid='{0}' ", SalesOrderDetailGuid));
                foreach (DataRow item in drss)
                {
                    ShowItem(0, CateID, item, dtItem, dtOption, sb, IsSent, flagShowDeleted, ref SalesAmount, ref wxShare);
                }
            }
            // The parent's effective amount, now including its children, goes into the caller's
            // total.
            Salesamount = Salesamount + SalesAmount;
        }
        /// <summary>
        /// Collects the option names for a line as text and adds each option's price times the line
        /// quantity to CurAmount. Example: option price 2 on quantity 3 adds 6. The gift option is
        /// skipped unless gifts are allowed, and when allowed it sets FlagGift. Errors are
        /// swallowed, so the text and amount may be partial.
        /// </summary>
        private string GetOptionString(DataRow ItemRow, DataTable dtOption, ref double CurAmount, bool FlagAllowGift, out bool FlagGift)
        {
            FlagGift = false;
            string result = string.Empty;
            if (dtOption != null)
            {
                try
                {
                    DataRow[] hasOption = dtOption.Select(string.Format("SalesOrderDetailGuid='{0}' ", ItemRow["SalesOrderDetailGuid"]));
                    if (hasOption.Length > 0)
                    {
                        string tmpOptionValue, tmpOptionPrice, tmpOptionQty;
                        double tmpPrice;
                        double tmpQtyValue;
                        foreach (DataRow item in hasOption)
                        {
                            tmpOptionValue = string.Format("{0}", item["OptionName"]).Trim();
                            // A gift option is ignored on products that do not allow gifts, so
                            // such a line is never zeroed as a gift.
                            if (tmpOptionValue == "赠送")
                            {
                                if (FlagAllowGift == false)
                                {
                                    continue;
                                }
                                FlagGift = true;
                            }
                            result = result + " " + tmpOptionValue + " ";
                            tmpOptionPrice = string.Format("{0}", item["OptionPrice"]);
                            // A blank or non-numeric price, or a non-numeric quantity, adds no
                            // amount, but the option name is still listed.
                            if (tmpOptionPrice.Length > 0)
                            {
                                if (double.TryParse(tmpOptionPrice, out tmpPrice))
                                {
                                    tmpOptionQty = string.Format("{0}", ItemRow["Quantity"]);
                                    if (tmpOptionQty.Length > 0 && double.TryParse(tmpOptionQty, out tmpQtyValue))
                                    {
                                        CurAmount = CurAmount + tmpPrice * tmpQtyValue;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return result;
        }
        /// <summary>
        /// For lines flagged as modifier parents, appends each child's Comment (with "@" replaced
        /// by a space) and adds each child's SalesAmount to CurAmount. Any error, including an
        /// unconvertible flag, leaves whatever was gathered so far.
        /// </summary>
        private string GetModifierString(DataRow ItemRow, DataTable dtItems, ref double CurAmount)
        {
            string result = string.Empty;
            try
            {
                // The flag is converted to an int and compared with 1.
                if (Convert.ToInt32(ItemRow["FlagModifier"]) == 1)
                {
                    DataRow[] drs = dtItems.Select(string.Format("ParentOrderItemGuid='{0}' ", ItemRow["SalesOrderDetailGuid"]));
                    if (drs.Length > 0)
                    {
                        double uamount;
                        string tempModifier;
                        foreach (DataRow temp in drs)
                        {
                            uamount = Convert.ToDouble(temp["SalesAmount"]);
                            CurAmount = CurAmount + uamount;
                            tempModifier = string.Format(" {0} ", temp["Comment"]).Replace("@", " ");
                            result += tempModifier;
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Reads the payment product name for the user's StoreCode from the Store table; any
        /// exception keeps the default name.
        /// </summary>
        string GetPayProductName()
        {
            string result = "餐费";
            try
            {
                string cs = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(cs))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand()
                    {
                        Connection = conn,
                        CommandText = "select top 1 PayProductName from [dbo].[Store] where StoreCode=@StoreCode",
                        CommandType =
                            CommandType.Text
                    };
                    // A null StoreCode is sent as DBNull.
                    cmd.Parameters.AddWithValue("@StoreCode", (object)u.StoreCode ?? DBNull.Value);
                    try
                    {
                        // When no row matches, ExecuteScalar returns null and the result becomes
                        // an empty string rather than the default name.
                        result = string.Format("{0}", cmd.ExecuteScalar());
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null) cmd.Dispose();
                    }
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch
            {
            }
            return result;
        }

    }
}
