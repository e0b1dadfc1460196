using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Velrebex.Web.Tests
{
    /// <summary>The waiter's and the customer's jobs, through the site's real pages.</summary>
    [Collection("Site")]
    public class OrderingTests
    {
        readonly SiteFixture site;
        public OrderingTests(SiteFixture site) { this.site = site; }

        // a waiter on table t: log in, floor plan, table grid, enter the table, open it with the guest count
        Browser OpenTable(int t)
        {
            var w = new Browser(site);
            w.LogIn("1", "1234");
            string floor = Regex.Match(w.Get("floorplan.aspx"), @"o\('([^']+)'\)").Groups[1].Value;
            Assert.Matches(string.Format(@"[pc]\('{0}','{0}'\)", t), w.Get("default.aspx?fp=" + Uri.EscapeDataString(floor)));
            // a table not opened yet leads to opentable.aspx or straight to the menu, by the store's setting
            string page = w.Follow("t.aspx?t=" + t + "&TableName=" + t + "&q=Categroy.aspx");
            if (page.Contains("强行进入")) page = w.Follow("t.aspx?t=" + t + "&TableName=" + t + "&q=Categroy.aspx&enter=enter");   // held by another user
            Assert.Matches("台号：" + t + "|id=\"TableValue\">" + t + "<", page);
            Assert.Equal("ok", w.Exec("SETNUMBEROFPEOPLE", "NumberOfPeople", "2", "UserID", "0", "UserName", "", "OrderID", ""));
            return w;
        }

        // the product list of category 1 (order.aspx, or OrderOld.aspx by the screen setting): its order number
        static string OrderID(Browser b, int cate)
        {
            string list = b.Follow("order.aspx?CateID=" + cate);
            Assert.Contains("Qty_Click(", list);
            return Regex.Match(list, "OrderID='([0-9]*)'").Groups[1].Value;
        }

        static string Add(Browser b, string order, int product, string price)
        {
            string item = b.Exec("ADDPRODUCT", "OrderID", order, "ProductID", product.ToString(), "Qty", "+1", "UnitPrice", price,
                "Amount", "0", "ProductPriceTypeID", "1", "FlagToGo", "false", "ItemName", "");
            Guid.Parse(item);
            return item.ToLower();
        }

        [Fact]
        public void WaiterAddsItemsWithAnOptionAndSendsTheOrderToThePos()
        {
            // the seed holds no notes: the admin pages add a note category and a note (the next login loads them)
            var admin = new Browser(site);
            admin.LogIn("1", "1234");
            int cate = Convert.ToInt32(admin.Exec("ADDOPTIONCATE", "CateID", "0", "Name", "辣度"));
            admin.Exec("ADDOPTION", "CateID", cate.ToString(), "OptionID", "0", "Name", "微辣");

            var w = OpenTable(2);
            Assert.Contains("productlist", w.Get("Categroy.aspx"));
            string order = OrderID(w, 1);
            string item = Add(w, order, 1, "12.95");
            Add(w, order, 2, "10.5");

            string options = w.Get("Option.aspx?FlagToGo=false&ProductID=1&ProductPriceTypeID=1&ItemID=" + item + "&DefaultOptionCategoryID=0&backfile=ShowOrderInfo.aspx");
            Match m = Regex.Match(options, @"SetOption_Click\('(\d+)','([^']*)','(\d+)','微辣'");
            Assert.True(m.Success, options);
            w.Exec("SETOPTION", "ItemID", item, "ProductID", "1", "PriceTypeID", "1", "FlagToGo", "false",
                "OptionID", m.Groups[1].Value, "InstructionID", m.Groups[3].Value, "OptionName", "微辣", "Price", m.Groups[2].Value);

            string shown = w.Get("ShowOrderInfo.aspx");
            Assert.Contains("微辣", shown);
            Assert.Contains("ConfirmOrder_Click('ConfirmOrder','1','2','" + order + "')", shown);
            Assert.Equal("操作成功！", w.Exec("CONFIRMORDER", "OrderID", order, "OtherInfo", "CONFIRMORDER"));

            Assert.Equal(order, site.Scalar("select SalesOrderID from dbo.UsedTable where TableID = 2"));
            Assert.Equal(2, site.Scalar("select TableID from dbo.SalesOrder where SalesOrderID = @o", new SqlParameter("@o", order)));
            Assert.Equal(true, site.Scalar("select FlagSent from dbo.Mobile_Items where ItemID = @i", new SqlParameter("@i", new Guid(item))));
        }

        [Fact]
        public void WaiterViewsTheOrderAndDeletesAnItem()
        {
            var w = OpenTable(3);
            string order = OrderID(w, 1);
            string keep = Add(w, order, 1, "12.95");
            string drop = Add(w, order, 2, "10.5");

            string shown = w.Get("ShowOrderInfo.aspx");
            Assert.Contains("Fried Rice", shown);
            Assert.Contains("DeleteNonSentItem_Click('3','" + drop + "')", shown);
            Assert.Equal("1", w.Exec("DEL", "ID", drop, "ReasonID", "0", "Reason", ""));

            shown = w.Get("ShowOrderInfo.aspx");
            Assert.DoesNotContain(drop, shown);
            Assert.Contains(keep, shown);
            Assert.Equal(0, site.Scalar("select count(*) from dbo.Mobile_Items where ItemID = @i", new SqlParameter("@i", new Guid(drop))));

            // a sent line, taken onto the POS order by BridaVo, deleted with a reason (DeleteReason.aspx): the order's total is
            // the remaining lines with their tax, in the console's copy too (the floor plan's)
            string sent = Add(w, order, 2, "10.5");
            using (var f = new BridaVo.Tests.BridaVoFixture())
            {
                Assert.Equal("操作成功！", w.Exec("CONFIRMORDER", "OrderID", order, "OtherInfo", "CONFIRMORDER"));
                Assert.True(f.WaitFor(() => Items(site, "ItemID = @i", sent) == 0), "BridaVo did not take the order");
            }
            Assert.Contains("DeleteSentItem_Click('3','" + sent + "')", w.Get("ShowOrderInfo.aspx"), StringComparison.OrdinalIgnoreCase);
            Match reason = Regex.Match(w.Get("DeleteReason.aspx?ID=" + sent), @"onClick=""Info_Click\(\d+,(\d+)\)"">([^<]+)<");
            Assert.True(reason.Success, "no reason to choose");
            Assert.Equal("1", w.Exec("DEL", "ID", sent, "ReasonID", reason.Groups[1].Value, "Reason", reason.Groups[2].Value));
            object remaining = site.Scalar("select sum(SalesAmount + TaxAmount) from dbo.SalesOrderDetail where SalesOrderID = @o and FlagBeDeleted = 0", new SqlParameter("@o", order));
            Assert.Equal(remaining,
                site.Scalar("select TotalReceivedAmount + TotalTaxes from dbo.SalesOrder where SalesOrderID = @o", new SqlParameter("@o", order)));
            Assert.Equal(remaining,
                site.Scalar("select TotalReceivedAmount + TotalTaxes from IntelliConsole.dbo.SalesOrder where SalesOrderID = @o", new SqlParameter("@o", order)));
        }

        // the page's own script run by node as the phone's browser runs it, with the fields typed and m.js: where call() sends
        // the phone, after the Exec.aspx call it makes ("url body", answered '1'), and the script's error
        string Script(string url, string page, string call, params string[] fields)
        {
            var js = new StringBuilder("var f = {};");
            for (int i = 0; i < fields.Length; i += 2) js.AppendFormat("f['{0}'] = decodeURIComponent('{1}');", fields[i], Uri.EscapeDataString(fields[i + 1]));
            int q = url.IndexOf('?');
            js.AppendFormat("var location = {{ href: '{2}', pathname: '{0}', search: '{1}', replace: function (u) {{ console.log(u); }} }};", url.Substring(0, q), url.Substring(q), url);
            js.Append("var document = { getElementById: function (id) { return id in f ? { value: f[id] } : null; } };");
            js.Append(File.ReadAllText(Path.Combine(site.Site, "js", "m.js"))).Append("function post(u, d) { console.log(u + ' ' + d); return '1'; }");
            foreach (Match m in Regex.Matches(page, @"<script>([\s\S]*?)</script>")) js.Append(m.Groups[1].Value).Append(";\n");
            js.Append(call);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, js.ToString());
            using (var p = Process.Start(new ProcessStartInfo("node", file) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string to = (p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd()).Trim();
                p.WaitForExit();
                File.Delete(file);
                return to;
            }
        }

        // 叫起/备注 and a note category's page: 添加 sends the entry typed in the page's new box (its own SaveNew) and the page
        // lists it; the customer's 整单备注 (OrderInfo.aspx from ShowOrderInfo.aspx) then offers the messages, and the ones
        // picked there (the page's own Info_Click and save over the offered entries) reach the waiters' call list
        [Fact]
        public void AdminAddsAMessageAndANoteAndTheCustomerIsOfferedTheMessage()
        {
            var admin = new Browser(site);
            admin.LogIn("1", "1234");
            Func<string, Browser, string> send = (call, b) =>
            {
                Match m = Regex.Match(call, @"^/(Exec\.aspx\?Action=\w+) (\S*)\n");
                Assert.True(m.Success, "the page sent nothing: " + call);
                return b.Post(m.Groups[1].Value, m.Groups[2].Value);
            };
            string url = "/Admin/AddPriorityMessage.aspx?";
            int message = Convert.ToInt32(send(Script(url, admin.Get(url.Substring(1)), "SaveNew();", "Message", "呼叫服务员"), admin));
            int tea = Convert.ToInt32(admin.Exec("ADDPRIORITYMESSAGE", "PriorityMessageID", "0", "Message", "加茶水"));
            int cate = Convert.ToInt32(admin.Exec("ADDOPTIONCATE", "CateID", "0", "Name", "冰量"));
            try
            {
                Assert.Contains("value=\"呼叫服务员\"", admin.Get(url.Substring(1)));
                // the category's page, from the list of 口味
                Assert.Contains("location.replace('AddOption.aspx?CateID=" + cate + "')", admin.Get("Admin/AddOptionSelectCategroy.aspx"));
                url = "/Admin/AddOption.aspx?CateID=" + cate;
                send(Script(url, admin.Get(url.Substring(1)), "SaveNew();", "NewOption", "少冰"), admin);
                Assert.Contains("value=\"少冰\"", admin.Get(url.Substring(1)));

                OpenTable(1);
                var c = new Browser(site);
                c.Get("wx.aspx?000000001~11~1");
                Assert.Equal("/ShowOrderInfo.aspx", c.Location);
                Assert.StartsWith("{'ErrCode':0,'Qty':", c.Exec("ADDONEPRODUCT", "ProductID", "3", "Qty", "1", "ProductPriceTypeID", "1"));
                string info = Regex.Match(c.Get("ShowOrderInfo.aspx"), @"location\.replace\('(OrderInfo\.aspx\?OrderID=\d+)'\)""\s*>整单备注<").Groups[1].Value;
                Assert.NotEqual("", info);
                string offered = c.Get(info);
                Assert.Contains("onClick='Info_Click(this)'>呼叫服务员</div>", offered);
                var pick = new StringBuilder("var l = [");
                foreach (Match m in Regex.Matches(offered, @"<div class='(\w+)'\s+onClick='Info_Click\(this\)'>([^<]*)</div>"))
                    pick.AppendFormat("{{ className: '{0}', innerText: '{1}' }},", m.Groups[1].Value, m.Groups[2].Value);
                pick.Append("]; document.querySelectorAll = function (q) { return l.filter(function (e) { return q == '#infos .' + e.className; }); };");
                pick.Append("l.forEach(function (e) { if (e.innerText == '呼叫服务员' || e.innerText == '加茶水') Info_Click(e); }); save();");
                Assert.Equal("操作成功！", send(Script("/" + info, offered, pick.ToString()), c));
                Assert.Equal("呼叫服务员 加茶水", site.Scalar("select top 1 Info from dbo.Mobile_Command where TableID = 1 order by ID desc"));
            }
            finally
            {
                site.Scalar("delete from dbo.PriorityMessage where PriorityMessageID in (@m, @t); delete from dbo.OptionItem where OptionCategoryID = @c; " +
                    "delete from dbo.OptionCategory where OptionCategoryID = @c; delete from dbo.Mobile_Items where TableID = 1 and ProductID = 3 and ParentItemID is null; " +
                    "delete from dbo.Mobile_Command where TableID = 1",
                    new SqlParameter("@m", message), new SqlParameter("@t", tea), new SqlParameter("@c", cate));
            }
        }

        [Fact]
        public void CustomerOrdersByTheTableCodeUpToPayment()
        {
            OpenTable(4);   // "请等待服务员开台" until a waiter opens the table
            var c = new Browser(site);
            string wx = "wxTest" + DateTime.Now.Ticks;
            site.Scalar("insert into dbo.Configuration (ConfigItem, ConfigValue) values (N'Mobile.CustomerRegByWx', N'1')");
            try { c.Get("wx.aspx?000000001~11~4~" + wx); }
            finally { site.Scalar("delete from dbo.Configuration where ConfigItem = N'Mobile.CustomerRegByWx'"); }
            // sign-up (Mobile.CustomerRegByWx): 确定 with the name alone is refused, then name and phone sign the customer up
            string reg = c.Location;
            string page = c.Get(reg.Substring(1));
            Assert.Contains("tmobile", page);
            reg = Script(reg, page, "ok();", "tname", "张三", "tmobile", "", "month", "5", "day", "6");
            page = c.Get(reg.Substring(1));
            Assert.Null(c.Location);
            reg = Script(reg, page, "ok();", "tname", "张三", "tmobile", "13800001111", "month", "5", "day", "6");
            c.Get(reg.Substring(1));
            Assert.StartsWith("/wx.aspx?", c.Location);
            Assert.Equal("张三", site.Scalar("select FirstName from dbo.Customer where WxID = @w", new SqlParameter("@w", wx)));
            Assert.Equal("13800001111", site.Scalar("select Mobile from dbo.Customer where WxID = @w", new SqlParameter("@w", wx)));
            c.Get(c.Location.Substring(1));
            Assert.Equal("/ShowOrderInfo.aspx", c.Location);

            // the picture screen (a customer always gets it): one coffee
            Assert.Contains("o(3,1,0)", c.Follow("order.aspx?CateID=2"));
            Assert.StartsWith("{'ErrCode':0,'Qty':", c.Exec("ADDONEPRODUCT", "ProductID", "3", "Qty", "1", "ProductPriceTypeID", "1"));
            Assert.Equal(1, site.Scalar("select count(*) from dbo.Mobile_Items where TableID = 4 and ProductID = 3 and FlagSent = 0"));
            Assert.Contains("Coffee", c.Get("ShowOrderInfo.aspx"));
            Assert.Equal("操作成功！", c.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));

            // pay.aspx reserves the payment and sends the phone to the payment site (outside, not reached)
            string so = (string)site.Scalar("select SalesOrderID from dbo.UsedTable where TableID = 4");
            c.Get("pay.aspx?orderid=" + so + "&total_fee=300&body=test&paytype=2");
            Assert.StartsWith("http://wx.paygateway.example/pay/wx/pay.aspx?", c.Location);
            Assert.Equal(1, site.Scalar("select Status from dbo.Mobile_PayCheck where TableID = 4 and WxID = @w", new SqlParameter("@w", wx)));
        }

        // A product scanned by its code (OrderByQr.aspx) is ordered at the price type it was scanned with when the customer
        // then comes in by the table's code: Lemonade, priced as Large (type 2) alone for the test, comes in as Large.
        [Fact]
        public void CustomerScansAProductAndGetsItAtItsPriceType()
        {
            OpenTable(4);
            site.Scalar("delete from dbo.Mobile_Items where TableID = 4 and isnull(FlagSent, 0) = 0");   // other tests' lines stay out of the order it sends
            var c = new Browser(site);
            string wx = "wxScan" + DateTime.Now.Ticks;
            Action<int> large = t => site.Scalar("update dbo.ProductPrice set ProductPriceTypeID = @t where ProductID = 4", new SqlParameter("@t", t));
            large(2);
            try
            {
                c.Get("wx.aspx?000000001~11~4~" + wx);   // the customer's visit loads the products with their prices
                Assert.Contains("Lemonade", c.Get("OrderByQr.aspx?000000001~4~" + wx));
                c.Get("wx.aspx?000000001~11~4~" + wx);
                Assert.Equal(2, site.Scalar("select ProductPriceTypeID from dbo.Mobile_Items where TableID = 4 and ProductID = 4 and WxID = @w", new SqlParameter("@w", wx)));
            }
            finally
            {
                large(1);
                site.Scalar("delete from dbo.Mobile_Items where TableID = 4 and ProductID = 4 and WxID = @w", new SqlParameter("@w", wx));
                c.Get("wx.aspx?000000001~11~4~" + wx);   // and again at their own prices
            }
        }

        // A member paying from the gift card (Mobile.OrderStyle 89) is shown the card's balance (20) in the category page's title
        // and the basket's 帐户余额, and sends a Lunch Set the balance covers: the balance check counts the combo at its price, not
        // the selections the combo makes free. As kind 1 with Fried Rice at 16.00 the Lunch Set counts 16, refused from a card of 15.
        [Fact]
        public void GiftCardMemberSendsAComboTheBalanceCovers()
        {
            string wx = "wxGift" + DateTime.Now.Ticks;
            var id = new SqlParameter("@c", Guid.NewGuid());
            object style = site.Scalar("select ConfigValue from dbo.Configuration where ConfigItem = N'Mobile.OrderStyle'");
            site.Scalar("insert into dbo.Customer (ID, FirstName, WxID, FlagBeDeleted, CreatedDatetime) values (@c, N'Gift', @w, 0, getdate()); " +
                "insert into IntelliConsole.dbo.GiftCard (CustomerID, GiftCardBalance, BonusBalance, FlagBeDeleted) values (@c, 20, 0, 0); " +
                "update dbo.Configuration set ConfigValue = N'89' where ConfigItem = N'Mobile.OrderStyle'", id, new SqlParameter("@w", wx));
            try
            {
                var c = new Browser(site);
                OpenTable(4);
                c.Follow("wx.aspx?000000001~11~4~" + wx);
                Assert.Matches(@"<title>\s*4 \D?20\s*</title>", c.Get("Categroy.aspx"));
                Guid.Parse(AddLunchSet(c, ""));
                Assert.Contains("帐户余额:</span><br><br><a class=Pr></a></div><div  class=\"amount\">20<", c.Get("ShowOrderInfo.aspx"));
                Assert.Equal("操作成功！", c.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));
                // a member's send waits for the waiter, its lines stay and would count again: they go, and the card now holds 15
                site.Scalar("delete from dbo.Mobile_Items where SessionID = @c; update IntelliConsole.dbo.GiftCard set GiftCardBalance = 15 where CustomerID = @c", new SqlParameter("@c", id.Value));
                LunchSetKindOne(true);
                Guid.Parse(AddLunchSet(c, ""));
                Assert.Matches(@"\[拼\]Lunch Set　<a [^>]*>备注</a></span><br>　16\.0000<", c.Get("ShowOrderInfo.aspx"));   // the set's price, not its last selection's
                // the refusal ends the response (Response.End inside the page's catch-all); under Mono the abort is now and then
                // caught without being raised again, which appends "操作失败 error:Thread was being aborted" after it
                Assert.StartsWith("帐户余额:15.0000元 不足支付本次交易，请先充值....", c.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));
            }
            finally
            {
                LunchSetKindOne(false);
                site.Scalar("update dbo.Configuration set ConfigValue = @s where ConfigItem = N'Mobile.OrderStyle'; delete from dbo.Mobile_Items where SessionID = @c; " +
                    "delete from IntelliConsole.dbo.GiftCard where CustomerID = @c; delete from dbo.Customer where ID = @c", new SqlParameter("@c", id.Value), new SqlParameter("@s", style));
            }
        }

        // Lunch Set as kind 1 (the dearest selection's price) with Fried Rice at 16.00 in both databases, or back to the seed
        void LunchSetKindOne(bool on)
        {
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                site.Scalar(string.Format("update {0}.dbo.Product set ComboPriceType = @k where ProductID = 7; update {0}.dbo.ProductPrice set Price = @to where ProductID = 2 and Price = @from", db),
                    new SqlParameter("@k", on ? 1 : 0), new SqlParameter("@to", on ? 16m : 10.5m), new SqlParameter("@from", on ? 10.5m : 16m));
        }

        // the seeded Lunch Set at 14 with Fried Rice and Coffee, by the combo dialog's call; returns the line's id
        static string AddLunchSet(Browser b, string order)
        {
            return b.Exec("PRODUCTQUANTITY", "OrderID", order, "ProductID", "7", "Qty", "1", "FlagToGo", "false", "UnitPrice", "14", "Amount", "14",
                "ProductPriceTypeID", "1", "ItemID", "", "ItemName", "", "OptionID", "", "OptionName", "", "ComboID", ",2,3,", "ModifierID", "");
        }

        static int Items(SiteFixture site, string where, string id)
        {
            return Convert.ToInt32(site.Scalar("select count(*) from dbo.Mobile_Items where " + where, new SqlParameter("@i", new Guid(id))));
        }

        // The product list's combo and modifier entries open their dialogs (the URL m.js's Qty_Click builds), and the dialogs'
        // scripts add the combo with its parts and put a modifier on the burger's line. The combo is charged by its kind, as
        // the POS charges it: on the seed 14 / 0 / 0, with Coffee adding its price to the combo 14 / 0 / 2.25, and as kind 1
        // (the dearest selection's price) with Fried Rice at 16.00, 16 / 0 / 0 (LunchSet).
        [Fact]
        public void WaiterOrdersAComboAndAModifierThroughTheirDialogs()
        {
            var w = OpenTable(1);
            string order = OrderID(w, 1);
            Assert.Contains("'&Qty=' + parseFloat(Qty) + '&FlagToGo=false&UnitPrice=' + Price + '&ProductPriceTypeID=' + PriceTypeID", w.Get("js/m.js"));
            string line = "&Qty=1&FlagToGo=false&ProductPriceTypeID=1&OrderID=" + order + "&CateID=1&backfile=OrderOld.aspx";

            string combo = w.Get("GetCombo.aspx?ProductID=7&UnitPrice=14" + line);
            Assert.Null(w.Location);
            Assert.Contains("function ok_Click", combo);
            Assert.Matches(@"Combo_Click\(\d+,2,0,'Fried Rice'\)", combo);
            site.Scalar("delete from dbo.Mobile_Items where TableID = 1 and isnull(FlagSent, 0) = 0");   // other tests' lines stay off the combo's ticket
            string[] dbs = { "ValnoLor", "IntelliConsole" };
            using (var f = new BridaVo.Tests.BridaVoFixture())
            {
                LunchSet(w, f, "14.00/0.00/0.00");
                try
                {
                    foreach (string db in dbs) f.Exec(db, "update dbo.Product set FlagAddPriceToCombo = 1 where ProductID = 3");
                    LunchSet(w, f, "14.00/0.00/2.25");
                }
                finally { foreach (string db in dbs) f.Exec(db, "update dbo.Product set FlagAddPriceToCombo = 0 where ProductID = 3"); }
                try
                {
                    LunchSetKindOne(true);
                    LunchSet(w, f, "16.00/0.00/0.00");
                }
                finally { LunchSetKindOne(false); }
            }
            order = OrderID(w, 1);

            string burger = Add(w, order, 5, "9.5");
            string mod = w.Get("getmodifier.aspx?ProductID=5&UnitPrice=9.5&new=1&ItemID=" + burger + line);
            Assert.Null(w.Location);
            Assert.Contains("function m_Click", mod);
            Assert.Matches(new Regex(@"m_Click\(\d+,'6','" + burger + @"','Extra Cheese'\)", RegexOptions.IgnoreCase), mod);
            Guid.Parse(w.Exec("ADDMODIFIER", "ItemID", "", "ProductID", "5", "PriceTypeID", "1", "FlagToGo", "false", "ModifierID", "6"));
            Assert.Equal(1, Items(site, "ParentItemID = @i and ProductID = 6", burger));
        }

        // A Lunch Set of Fried Rice and Coffee by the combo dialog's call, sent: the summary's lines and the rise of its 合计 before
        // and after BridaVo takes it, the kitchen ticket's 合计 and its lines in both databases are the amounts given (set/rice/coffee)
        void LunchSet(Browser w, BridaVo.Tests.BridaVoFixture f, string amounts)
        {
            Func<string, decimal> total = page => { var m = Regex.Matches(page, @"合计: ?\D?([-\d.]+)<"); return m.Count == 0 ? 0 : decimal.Parse(m[m.Count - 1].Groups[1].Value); };
            decimal before = total(w.Get("ShowOrderInfo.aspx")), sum = amounts.Split('/').Sum(a => decimal.Parse(a));
            string set = AddLunchSet(w, OrderID(w, 1));
            Assert.Equal(2, Items(site, "ParentItemID = @i and ProductID in (2, 3)", set));
            string[] lines = { set, site.Scalar("select ItemID from dbo.Mobile_Items where ParentItemID = @i and ProductID = 2", new SqlParameter("@i", new Guid(set))).ToString(),
                site.Scalar("select ItemID from dbo.Mobile_Items where ParentItemID = @i and ProductID = 3", new SqlParameter("@i", new Guid(set))).ToString() };
            Action shown = () =>
            {
                string page = w.Get("ShowOrderInfo.aspx");
                Assert.Equal(amounts, string.Join("/", lines.Select(l => decimal.Parse(Regex.Match(page, @">=\D?([-\d.]+)</div>(<a [^>]*>)?<div[^>]*id='Q_" + l + "'", RegexOptions.IgnoreCase).Groups[1].Value).ToString("0.00"))));
                Assert.Equal(sum, total(page) - before);
            };
            shown();
            string pdfs = Path.Combine(File.ReadAllLines("/etc/passwd").First(l => l.StartsWith(Environment.UserName + ":")).Split(':')[5], "PDF");
            var printed = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs) : new string[0];
            Assert.Equal("操作成功！", w.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));
            Assert.True(f.WaitFor(() => Items(site, "ItemID = @i", set) == 0), "BridaVo did not take the order");
            shown();
            Func<string, string> saved = db => string.Join("/", lines.Select(l => Convert.ToDecimal(f.Exec(db, "select SalesAmount from dbo.SalesOrderDetail where SalesOrderDetailGuid = @g",
                new SqlParameter("@g", new Guid(l)))).ToString("0.00")));
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                Assert.True(f.WaitFor(() => saved(db) == amounts), db + ": " + saved(db));
            // the kitchen ticket: 合计, the order's lines with their tax
            string ticket = null;
            Assert.True(f.WaitFor(() => (ticket = Directory.GetFiles(pdfs).Except(printed).Select(PdfText).FirstOrDefault(t => t.Contains("合计"))) != null), "no kitchen ticket");
            Assert.Equal(Math.Round(Convert.ToDecimal(site.Scalar("select sum(SalesAmount + TaxAmount) from dbo.SalesOrderDetail where FlagBeDeleted = 0 and SalesOrderID = " +
                "(select SalesOrderID from dbo.SalesOrderDetail where SalesOrderDetailGuid = @i)", new SqlParameter("@i", new Guid(set)))), 2), decimal.Parse(Regex.Match(ticket, @"合计：\D?([-\d.]+)").Groups[1].Value));
        }

        static string PdfText(string pdf)
        {
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                return p.StandardOutput.ReadToEnd();
        }

        // The quantity page names its product, the number keys set the guest count, the hand-written item page adds its item.
        [Fact]
        public void QuantityNumberKeysAndOpenItemPagesDoTheirJobs()
        {
            var w = OpenTable(1);
            string order = OrderID(w, 1);
            Assert.Contains(">Fish and Chips</span>", w.Get("Quantity.aspx?ProductID=1&ProductPriceTypeID=1&FlagToGo=false&OrderID=" + order + "&UnitPrice=12.95&ProductName=Fish%20and%20Chips"));

            Assert.Contains("ShowKey('NumberOfPeople')", w.Get("OrderOld.aspx?CateID=1"));
            string keys = w.Get("NumberKeyboard.aspx?ID=NumberOfPeople&Value=2");
            Assert.Contains("value=\"7\" onclick=\"k(this)\"", keys);
            Assert.Contains("SETNUMBEROFPEOPLE", keys);
            Assert.Equal("ok", w.Exec("SETNUMBEROFPEOPLE", "NumberOfPeople", "5", "UserID", "0", "UserName", "", "OrderID", ""));
            Assert.Equal(5, site.Scalar("select NumberOfPeople from dbo.Mobile_Orders where TableID = 1"));

            string open = w.Get("OpenItem.aspx");
            Assert.Contains("function SetPrinterID", open);
            Assert.Contains("SetPrinterID(1,", open);
            Assert.Contains("id=\"Price\"", open);
            Assert.True(int.Parse(w.Exec("ORDEROPENITEM", "Name", "Grilled Squid", "Price", "18", "Qty", "1", "PrinterID", "1")) > 0);
            Assert.Equal(18m, Convert.ToDecimal(site.Scalar("select UnitPrice from dbo.Mobile_Items where TableID = 1 and ItemName = @n", new SqlParameter("@n", "Grilled Squid"))));
        }

        // The picture page of a product opened from a link (no referring page), then of the next product with a picture: each
        // shows the product asked for. The pictures (Fish and Chips, Fried Rice) are set for the test and taken off after it.
        [Fact]
        public void ProductPicturePagesShowTheProductAskedFor()
        {
            var w = OpenTable(1);
            site.Scalar("update dbo.Product set ImageFile = N'test.png' where ProductID in (1, 2)");
            try
            {
                Assert.Contains("var ProductName='Fish and Chips';", w.Get("ProductImg.aspx?ProductID=1&CateID=1"));
                Assert.Contains("var ProductName='Fried Rice';", w.Get("ProductImg.aspx?ProductID=2&CateID=1"));
            }
            finally { site.Scalar("update dbo.Product set ImageFile = N'' where ProductID in (1, 2)"); }
        }

        // "再来一份" of a burger with a modifier and of a combo: their dialogs order the line again with the parts picked.
        [Fact]
        public void RepeatDialogsOrderALineAgainWithItsParts()
        {
            var w = OpenTable(1);
            string order = OrderID(w, 1);
            string burger = Add(w, order, 5, "9.5");
            Func<int> cheese = () => Convert.ToInt32(site.Scalar("select count(*) from dbo.Mobile_Items c inner join dbo.Mobile_Items p on p.ItemID = c.ParentItemID " +
                "where p.TableID = 1 and p.ProductID = 5 and c.ProductID = 6"));
            int before = cheese();
            string page = w.Get("RepeatModifier.aspx?ItemID=" + burger);
            Assert.Contains("function OK_Click", page);
            Assert.Matches(@"m_Click\(\d+,'6','[^']*','Extra Cheese'\)", page);
            w.Exec("REPEATMODIFIER", "ID", burger, "ItemID", burger, "MIDS", "6");
            Assert.Equal(before + 1, cheese());

            page = w.Get("RepeatCombo.aspx?ItemID=" + Guid.NewGuid() + "&ProductID=7");
            Assert.Contains("function ok()", page);
            Assert.Matches(@"Combo_Click\('\d+','3','Coffee'\)", page);
            string set = w.Exec("PRODUCTQUANTITY", "OrderID", "", "ProductID", "7", "Qty", "1", "FlagToGo", "false", "UnitPrice", "0", "Amount", "0",
                "ProductPriceTypeID", "1", "ItemID", "", "ItemName", "", "OptionID", "", "OptionName", "", "ComboID", ",2,3,", "ModifierID", "");
            Assert.Equal(2, Items(site, "ParentItemID = @i", set));
        }

        // a category added while the waiter is logged in: the menu (Categroy.aspx) brings it, and its product page opens
        [Fact]
        public void ACategoryAddedDuringTheShiftOpensFromTheMenu()
        {
            var w = OpenTable(3);
            var admin = new Browser(site);
            admin.LogIn("1", "1234");
            string name = "Specials" + DateTime.Now.Ticks % 100000;
            int cate = Convert.ToInt32(admin.Exec("ADDCATE", "CateID", "0", "Name", name));
            Assert.Contains(name, w.Get("Categroy.aspx"));
            Assert.Contains(name, w.Follow("order.aspx?CateID=" + cate));
        }

        // 换台 (ChangeTable.aspx, from ShowOrderInfo.aspx) from "Booth <B>" to "Bar & Grill": the answer names the tables
        // HTML-encoded, the page's own script says the move with the names as typed (the browser's textarea decodes them)
        [Fact]
        public void WaiterMovesATableWhoseNamesHoldAngleBracketsAndAmpersands()
        {
            Func<string, int> table = n => Convert.ToInt32(site.Scalar("insert into dbo.[Table] (TableName, CostCentreID, MinCharge, FloorPlan, NumberOfPeopleMin, NumberOfPeopleMax, " +
                "ProductListPrinterID, FlagBeDeleted, FlagEnabled) values (@n, 3, 0, N'Main', 1, 4, 0, 0, 1); select scope_identity()", new SqlParameter("@n", n)));
            int from = table("Booth <B>"), to = table("Bar & Grill");
            site.Scalar("insert into dbo.UsedTable (TableID, TableStausID, LastUpdateTime) values (@t, 1, getdate())", new SqlParameter("@t", from));
            try
            {
                var w = new Browser(site);
                w.LogIn("1", "1234");
                string url = "/ChangeTable.aspx?Action=" + from + "&TableSrc=" + Uri.EscapeDataString("Booth <B>");
                string page = w.Get(url.Substring(1));
                string textarea = "document.createElement = function () { return { set innerHTML(h) { this.value = h.replace(/&lt;/g, '<').replace(/&gt;/g, '>').replace(/&amp;/g, '&'); } }; };";
                Match m = Regex.Match(Script(url, page, textarea + "ChangeTable_Click();", "TableSrc", "Booth <B>", "TableTar", "Bar & Grill"), @"^/(Exec\.aspx\?Action=\w+) (\S*)\n");
                Assert.True(m.Success, "the page sent nothing");
                string answer = w.Post(m.Groups[1].Value, m.Groups[2].Value);
                Assert.Equal("台:【Booth &lt;B&gt;】 成功换到 台:【Bar &amp; Grill】", answer.Trim());
                Assert.Equal(to, site.Scalar("select TableID from dbo.UsedTable where TableID in (@f, @t)", new SqlParameter("@f", from), new SqlParameter("@t", to)));
                string said = Script(url, page, textarea + "post = function () { return decodeURIComponent('" + Uri.EscapeDataString(answer) + "'); }; alert = console.log; ChangeTable_Click();", "TableSrc", "Booth <B>", "TableTar", "Bar & Grill");
                Assert.StartsWith("台:【Booth <B>】 成功换到 台:【Bar & Grill】", said);
            }
            finally
            {
                site.Scalar("delete from dbo.UsedTable where TableID in (@f, @t); delete from dbo.[Table] where TableID in (@f, @t)", new SqlParameter("@f", from), new SqlParameter("@t", to));
            }
        }
    }
}
