using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Velrebex.Web.Tests;
using Xunit;

namespace BridaVo.Tests
{
    // Orders from the ordering site, through the Mobile_* procedures as its Exec.aspx actions call them, taken by BridaVo.exe.
    [Collection("Database")]
    public class PhoneOrderTests : IClassFixture<PhoneOrderTests.Tables>, IClassFixture<SiteFixture>
    {
        // The seed's four tables are held by the other test classes' orders: three tables of their own (in both databases,
        // as the console's table form keeps them) before BridaVo starts and reads the tables; taken off the floor plan at the end.
        public sealed class Tables : IDisposable
        {
            public readonly BridaVoFixture F;
            public readonly int[] Ids = new int[3];

            public Tables()
            {
                string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
                foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                    using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + port + ";Database=" + db + ";Uid=sa;Pwd=Velrebex2026;Connect Timeout=5"))
                    {
                        c.Open();
                        int next = db == "ValnoLor" ? Convert.ToInt32(new SqlCommand("SELECT MAX([TableID]) FROM [dbo].[Table]", c).ExecuteScalar()) + 1 : Ids[0];
                        for (int i = 0; i < Ids.Length; i++)
                        {
                            Ids[i] = next + i;
                            SqlCommand cmd = new SqlCommand("SET IDENTITY_INSERT [dbo].[Table] ON; INSERT INTO [dbo].[Table] ([TableID],[TableName],[CostCentreID],[MinCharge],[FloorPlan]," +
                                "[NumberOfPeopleMin],[NumberOfPeopleMax],[ProductListPrinterID],[FlagBeDeleted],[FlagEnabled]) VALUES (@T, N'P' + CAST(@T AS nvarchar(10)), 3, 0, N'Main', 1, 4, 0, 0, 1); " +
                                "SET IDENTITY_INSERT [dbo].[Table] OFF", c);
                            cmd.Parameters.AddWithValue("@T", Ids[i]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                F = new BridaVoFixture();
            }

            public void Dispose()
            {
                foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
                    F.Exec(db, "UPDATE [dbo].[Table] SET [FlagBeDeleted] = 1 WHERE [TableID] >= @T", new SqlParameter("@T", Ids[0]));
                F.Dispose();
            }
        }

        private readonly BridaVoFixture f;
        private readonly int[] tables;
        private readonly SiteFixture site;

        public PhoneOrderTests(Tables fixture, SiteFixture site)
        {
            f = fixture.F;
            tables = fixture.Ids;
            this.site = site;
        }

        object Proc(string name, params object[] nv)
        {
            SqlParameter[] ps = new SqlParameter[nv.Length / 2];
            for (int i = 0; i < nv.Length; i += 2) ps[i / 2] = new SqlParameter((string)nv[i], nv[i + 1]);
            return f.Exec("ValnoLor", "[dbo].[" + name + "]", ps);
        }

        int Count(string db, string sql, object p)
        {
            return Convert.ToInt32(f.Exec(db, sql, new SqlParameter("@P", p)));
        }

        // one of this class's tables with nothing on it, none of the ones given (each test pays and clears what it used)
        int FreeTable(params int[] not)
        {
            return Convert.ToInt32(f.Exec("ValnoLor", "SELECT TOP 1 [TableID] FROM [dbo].[Table] WHERE [TableID] IN (" + string.Join(",", tables) + ") " +
                "AND [TableID] NOT IN (SELECT [TableID] FROM [dbo].[UsedTable]) AND [TableID] NOT IN (SELECT [TableID] FROM [dbo].[Mobile_Items]) " +
                "AND [TableID] NOT IN (SELECT [TableID] FROM [dbo].[SalesOrder] WHERE [FlagOrderSettled] = 0) " +
                "AND [TableID] NOT IN (" + string.Join(",", not.Concat(new[] { 0 })) + ") ORDER BY [TableID]"));
        }

        // paid on the phone (payResult.aspx: Mobile_Pay, WeChat) and settled by BridaVo, then the paid table is cleared as the POS's
        // 清台 does (Mobile_ClearTable and its UsedTable row)
        void PayAndClear(int table, string order)
        {
            Proc("Mobile_Pay", "@UserID", 1, "@TableID", table, "@PayType", 2);
            Assert.True(f.WaitFor(() => Convert.ToBoolean(f.Exec("ValnoLor", "SELECT [FlagOrderSettled] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @P", new SqlParameter("@P", order)))),
                "BridaVo did not settle " + order);
            Proc("Mobile_ClearTable", "@TableID", table);
            f.Exec("ValnoLor", "DELETE FROM [dbo].[UsedTable] WHERE [TableID] = @P AND [SalesOrderID] = @O", new SqlParameter("@P", table), new SqlParameter("@O", order));
        }

        // a waiter's order (PRODUCTQUANTITY, SETOPTION, PRODUCTQUANTITY with ComboID, CONFIRMORDER): Fish and Chips with the note
        // "No ice", a Lunch Set of Fried Rice and Coffee; returns the fish line's id
        Guid Send(int table)
        {
            Guid fish = Guid.NewGuid(), set = Guid.NewGuid();
            Proc("Mobile_ProductQuantity", "@TableID", table, "@UserID", 1, "@ItemID", fish, "@ProductID", 1, "@Quantity", 1.0, "@ProductPriceTypeID", 1);
            Proc("Mobile_SetOption", "@UserID", 1, "@ItemID", fish, "@OptionID", 1, "@InstructionID", 1, "@OptionName", "No ice", "@Price", 0.0);
            Proc("Mobile_ProductQuantity", "@TableID", table, "@UserID", 1, "@ItemID", set, "@ProductID", 7, "@Quantity", 1.0, "@ProductPriceTypeID", 1);
            Proc("Mobile_SaveCombo", "@ItemID", set, "@ProductID", 2);
            Proc("Mobile_SaveCombo", "@ItemID", set, "@ProductID", 3);
            Proc("Mobile_OrderConfirm", "@UserID", 1, "@TableID", table, "@FlagIsSent", true);
            return fish;
        }

        string Taken(int table)
        {
            Assert.True(f.WaitFor(() => Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[Mobile_Items] WHERE [TableID] = @P", table) == 0), "BridaVo did not take table " + table);
            return (string)f.Exec("ValnoLor", "SELECT TOP 1 [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [TableID] = @P AND [FlagOrderSettled] = 0 ORDER BY [SalesOrderID] DESC", new SqlParameter("@P", table));
        }

        static string PdfText(DateTime since, string text)
        {
            string dir = Path.Combine(File.ReadAllLines("/etc/passwd").First(l => l.StartsWith(Environment.UserName + ":")).Split(':')[5], "PDF");
            for (int i = 0; i < 120; i++)
            {
                foreach (string pdf in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0])
                {
                    if (File.GetLastWriteTime(pdf) < since.AddSeconds(-1)) continue;
                    using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                    {
                        string body = p.StandardOutput.ReadToEnd();
                        if (body.Contains(text)) return body;
                    }
                }
                Thread.Sleep(500);
            }
            return null;
        }

        // A line with a note and a combo reach SalesOrderDetail and the kitchen ticket, the combo at its own 14.00 and its selections
        // at 0 in both databases (the seed's kind 0, no selection adding its price) and the ticket's 合计 the order's, the order's
        // total reaches the console's day figures (GetFloorplanInfo, the floor plan's status line), and the order queued after it is taken too.
        [Fact]
        public void OrderWithANoteAndAComboIsTakenAndTheNextFollows()
        {
            DateTime start = DateTime.Now;
            int table = FreeTable(), next = FreeTable(table);
            Guid fish = Send(table);
            Proc("Mobile_ProductQuantity", "@TableID", next, "@UserID", 1, "@ItemID", Guid.NewGuid(), "@ProductID", 3, "@Quantity", 1.0, "@ProductPriceTypeID", 1);
            Proc("Mobile_OrderConfirm", "@UserID", 1, "@TableID", next, "@FlagIsSent", true);

            string order = Taken(table);
            Assert.Equal(4, Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @P", order));
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
            {
                Assert.Equal(14.00m, Convert.ToDecimal(f.Exec(db, "SELECT [SalesAmount] FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @P AND [ProductID] = 7", new SqlParameter("@P", order))));
                Assert.Equal(Guid.Empty, f.Exec(db, "SELECT [CustomerID] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @P", new SqlParameter("@P", order)));
                Assert.Equal(2, Count(db, "SELECT COUNT(*) FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @P AND [ProductID] IN (2, 3) AND [SalesAmount] = 0 " +
                    "AND [ParentOrderItemGuid] IN (SELECT [SalesOrderDetailGuid] FROM [dbo].[SalesOrderDetail] WHERE [ProductID] = 7)", order));
            }
            Assert.Equal("No ice", f.Exec("ValnoLor", "SELECT [OptionName] FROM [dbo].[SalesOrderDetailOptionItem] WHERE [SalesOrderDetailGuid] = @P", new SqlParameter("@P", fish)));
            Assert.True(f.WaitFor(() => Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @P AND [ReceiptType] = 1 AND [Status] = 3", order) == 1),
                "the kitchen ticket was not printed");
            Assert.Contains("合计：￥28.3", PdfText(start, "[Lunch Set]"));   // 26.95 and GST 5 %
            Assert.Equal(26.95m, Convert.ToDecimal(f.Exec("IntelliConsole", "SELECT [TotalSalesAmounNoTaxNoDiscount] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @P", new SqlParameter("@P", order))));
            using (SqlConnection c = new SqlConnection(f.ConnectionString("IntelliConsole")))
            {
                c.Open();
                using (SqlDataReader r = new SqlCommand("EXEC [dbo].[GetFloorplanInfo]", c).ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.True(Convert.ToDecimal(r["CurrentAmounts"]) >= 26.95m);
                }
            }
            string nextOrder = Taken(next);
            Assert.NotNull(nextOrder);
            PayAndClear(table, order);
            PayAndClear(next, nextOrder);
        }

        // Paid on the phone (payResult.aspx: Mobile_Pay, WeChat), the order is settled and its checkout slip printed on the receipt printer.
        [Fact]
        public void PhonePaymentSettlesAndPrintsTheSlip()
        {
            int table = FreeTable();
            Send(table);
            string order = Taken(table);
            DateTime start = DateTime.Now;
            PayAndClear(table, order);
            Assert.Equal((int)BELVANIA.Business.SettlementTypeEnum.WeiXin, Convert.ToInt32(f.Exec("ValnoLor", "SELECT [SettlementTypeID] FROM [dbo].[Settlement] WHERE [SalesOrderID] = @P", new SqlParameter("@P", order))));
            Assert.NotNull(PdfText(start, "WeiXin:28.30"));   // 26.95 and GST 5 %
        }

        // A table moved on the phone (ChangeTable.aspx: Mobile_ChangeTable) moves the console's open order too, which the POS
        // gives a UsedTable row when its table has none (App.CheckOrderNotInUsedTable): the old table stays free.
        [Fact]
        public void MovedTableStaysMoved()
        {
            int from = FreeTable();
            Send(from);
            string order = Taken(from);
            int to = FreeTable(from);
            string name = (string)f.Exec("ValnoLor", "SELECT [TableName] FROM [dbo].[Table] WHERE [TableID] = @P", new SqlParameter("@P", to));
            string fromName = (string)f.Exec("ValnoLor", "SELECT [TableName] FROM [dbo].[Table] WHERE [TableID] = @P", new SqlParameter("@P", from));

            Assert.Equal(1, Convert.ToInt32(Proc("Mobile_ChangeTable", "@TableSrc", fromName, "@TableNew", name)));
            Assert.Equal(to, Count("IntelliConsole", "SELECT [TableID] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @P", order));
            Assert.Equal(0, Count("IntelliConsole", "SELECT COUNT(*) FROM [dbo].[SalesOrder] WHERE [TableID] = @P AND [FlagOrderSettled] = 0 AND [FlagBeDeleted] = 0", from));
            Assert.Equal(0, Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[UsedTable] WHERE [TableID] = @P", from));
            PayAndClear(to, order);
        }

        // BridaVo marks sold out (SetSoldOutAuto) a product whose tracked material has run out; the phone can no longer order it.
        [Fact]
        public void ProductSoldOutByBridaVoIsRefused()
        {
            int lemonade = Convert.ToInt32(f.Exec("ValnoLor", "SELECT [ProductID] FROM [dbo].[Product] WHERE [ProductNumber] = N'202'"));
            int material = Convert.ToInt32(f.Exec("IntelliInventory", "INSERT INTO [Inv].[MaterialData] ([englishName], [baseStockInventory], [currentLevelsInventory], [isActive]) " +
                "VALUES (N'Lemons', 10, 0, 1); SELECT SCOPE_IDENTITY()"));
            f.Exec("IntelliInventory", "INSERT INTO [Inv].[ProductMaterialConversion] ([productID], [materialDataID], [QuantityPerUnit]) VALUES (@P, @M, 1)",
                new SqlParameter("@P", lemonade), new SqlParameter("@M", material));
            try
            {
                Assert.True(f.WaitFor(() => Count("IntelliConsole", "SELECT COUNT(*) FROM [dbo].[SoldOut] WHERE [ProductID] = @P", lemonade) == 1), "BridaVo did not mark it sold out");
                int table = FreeTable();
                Assert.Equal(0m, Convert.ToDecimal(Proc("Mobile_AddProductByOne", "@TableID", table, "@UserID", 1, "@ProductID", lemonade, "@Quantity", 1.0,
                    "@FlagToGo", false, "@ProductPriceTypeID", 1, "@OrderStyle", 2, "@SessionID", Guid.NewGuid())));
                Assert.Equal(0, Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[Mobile_Items] WHERE [ProductID] = @P", lemonade));
                Proc("Mobile_ClearTable", "@TableID", table);
            }
            finally
            {
                f.Exec("IntelliInventory", "DELETE FROM [Inv].[ProductMaterialConversion] WHERE [materialDataID] = @M", new SqlParameter("@M", material));
                f.Exec("IntelliConsole", "DELETE FROM [dbo].[SoldOut] WHERE [ProductID] = @P", new SqlParameter("@P", lemonade));
            }
        }

        // a waiter on the site opens the table (t.aspx, then the guest count)
        Browser Waiter(int table)
        {
            Browser w = new Browser(site);
            w.LogIn("1", "1234");
            string name = (string)f.Exec("ValnoLor", "SELECT [TableName] FROM [dbo].[Table] WHERE [TableID] = @P", new SqlParameter("@P", table));
            Assert.Matches("台号：" + name + "|id=\"TableValue\">" + name + "<", w.Follow("t.aspx?t=" + table + "&TableName=" + name + "&q=Categroy.aspx"));
            Assert.Equal("ok", w.Exec("SETNUMBEROFPEOPLE", "NumberOfPeople", "2", "UserID", "0", "UserName", "", "OrderID", ""));
            return w;
        }

        bool KitchenPrinted(string order)
        {
            return f.WaitFor(() => Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @P AND [ReceiptType] = 1 AND [Status] < 2", order) == 0
                && Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @P AND [ReceiptType] = 1 AND [Status] = 3", order) > 0);
        }

        // A sent line whose kitchen ticket has printed shows 划单 and 再来一份 on ShowOrderInfo, and 划单 marks it served; RePrint.aspx's
        // choices (the text of an entry, as its Info_Click reads it) reprint, after a second round, that round's lines or the whole order's.
        // The table is paid only once BridaVo has taken the reprint: the table's one queue row would carry the payment, and BridaVo
        // clears that row when the reprint is done.
        [Fact]
        public void PrintedLineShowsItsLinksAndTheOrderIsReprinted()
        {
            int table = FreeTable();
            Browser w = Waiter(table);
            Guid.Parse(w.Exec("ADDPRODUCT", "OrderID", "", "ProductID", "1", "Qty", "+1", "UnitPrice", "12.95", "Amount", "0", "ProductPriceTypeID", "1",
                "FlagToGo", "false", "ItemName", ""));
            Assert.Equal("操作成功！", w.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));
            string order = Taken(table);
            Assert.True(KitchenPrinted(order), "the kitchen ticket was not printed");
            Guid line = (Guid)f.Exec("ValnoLor", "SELECT [SalesOrderDetailGuid] FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @P AND [ProductID] = 1", new SqlParameter("@P", order));

            string shown = w.Get("ShowOrderInfo.aspx");
            Assert.Contains("Confirm_Click('Confirm','" + line + "')", shown, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("再来一份", shown);
            Assert.Equal("已上", w.Exec("CONFIRMITEM", "ID", line.ToString()));
            Assert.Contains("已上", w.Get("ShowOrderInfo.aspx"));

            DateTime start = DateTime.Now;
            Guid.Parse(w.Exec("ADDPRODUCT", "OrderID", "", "ProductID", "3", "Qty", "+2", "UnitPrice", "2.25", "Amount", "0", "ProductPriceTypeID", "1",
                "FlagToGo", "false", "ItemName", ""));
            Guid.Parse(w.Exec("ADDPRODUCT", "OrderID", "", "ProductID", "5", "Qty", "+1", "UnitPrice", "9.50", "Amount", "0", "ProductPriceTypeID", "1",
                "FlagToGo", "false", "ItemName", ""));
            Assert.Equal("操作成功！", w.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));
            Assert.Equal(order, Taken(table));
            Assert.NotNull(PdfText(start, "Burger"));

            string page = w.Get("RePrint.aspx?OrderID=" + order);
            Assert.Contains("Info = e.textContent;", page);
            foreach (string choice in new[] { "整张订单产品", "最近一次下的产品" })
            {
                string entry = Regex.Match(page, "onClick=\"Info_Click\\(this\\)\">(重印确认单[^<]*(<br>)*" + choice + ")</div>").Groups[1].Value;
                Assert.NotEqual("", entry);
                start = DateTime.Now;
                Assert.Equal("操作成功！", w.Exec("REPRINTORDER", "OrderID", order, "OtherInfo", Regex.Replace(entry, "<[^>]*>", "")));
                Assert.True(f.WaitFor(() => Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[Mobile_Orders] WHERE [TableID] = @P AND [FlagIsSent] = 1", table) == 0),
                    "BridaVo did not take the reprint");
                string slip = PdfText(start, choice == "整张订单产品" ? "手机重印" : "最后下的产品");
                Assert.NotNull(slip);
                Assert.Contains("2[Each]Co", slip);   // pdftotext drops the ff ligature
                Assert.Contains("Burger", slip);
                Assert.Equal(choice == "整张订单产品", slip.Contains("Fish and Chips"));
            }
            PayAndClear(table, order);
        }

        // The picture screen (order.aspx, a customer's) opens a combo as the waiter pages do (GetCombo.aspx, whose ok adds it with its
        // parts); sent by the waiter, it reaches the POS order and the kitchen. The customer signed up first (Mobile.CustomerRegByWx):
        // the order carries the member in both databases, and a second sign-up with the same phone updates that one member in both.
        [Fact]
        public void CustomerOrdersAComboFromThePictureScreen()
        {
            int table = FreeTable();
            Browser w = Waiter(table);
            Browser c = new Browser(site);
            string wx = "wxCombo" + DateTime.Now.Ticks, phone = "139" + wx.Substring(wx.Length - 8);
            f.Exec("ValnoLor", "INSERT INTO [dbo].[Configuration] ([ConfigItem], [ConfigValue]) VALUES (N'Mobile.CustomerRegByWx', N'1')");
            try { c.Get("wx.aspx?000000001~11~" + table + "~" + wx); }
            finally { f.Exec("ValnoLor", "DELETE FROM [dbo].[Configuration] WHERE [ConfigItem] = N'Mobile.CustomerRegByWx'"); }
            string reg = c.Location.TrimStart('/');
            c.Get(reg);
            c.Post(reg, "tName=Li&tMobile=" + phone + "&m=5&d=6");
            c.Get(c.Location.Substring(1));
            Assert.Equal("/ShowOrderInfo.aspx", c.Location);

            string list = c.Follow("order.aspx?CateID=1");
            Assert.Contains("combo(1,7,1,14)", list);
            Match combo = Regex.Match(list, @"function combo\(CateID, ProductID, PriceType, Price\) \{\s*location\.href = 'GetCombo\.aspx\?ProductID=' \+ ProductID \+ '&Qty=1&FlagToGo=false&UnitPrice=' \+ Price \+ '&ProductPriceTypeID=' \+ PriceType \+ '&OrderID=&CateID=' \+ CateID \+ '&backfile=' \+ page\(\);");
            Assert.True(combo.Success, "order.aspx opens no combo");
            string dialog = c.Get("GetCombo.aspx?ProductID=7&Qty=1&FlagToGo=false&UnitPrice=14&ProductPriceTypeID=1&OrderID=&CateID=1&backfile=order.aspx");
            Assert.Null(c.Location);
            Assert.Contains("function ok_Click", dialog);
            Assert.Matches(@"Combo_Click\(\d+,2,0,'Fried Rice'\)", dialog);
            string set = c.Exec("PRODUCTQUANTITY", "OrderID", "", "ProductID", "7", "Qty", "1", "FlagToGo", "false", "UnitPrice", "14", "Amount", "14",
                "ProductPriceTypeID", "1", "ItemID", "", "ItemName", "", "OptionID", "", "OptionName", "", "ComboID", ",2,3,", "ModifierID", "");
            Guid.Parse(set);
            Assert.Equal("操作成功！", c.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));
            DateTime start = DateTime.Now;
            Assert.Equal("操作成功！", w.Exec("CONFIRMORDER", "OrderID", "", "OtherInfo", "CONFIRMORDER"));

            string order = Taken(table);
            Assert.Equal(2, Count("ValnoLor", "SELECT COUNT(*) FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @P AND [ProductID] IN (2, 3) " +
                "AND [ParentOrderItemGuid] IN (SELECT [SalesOrderDetailGuid] FROM [dbo].[SalesOrderDetail] WHERE [ProductID] = 7)", order));
            Assert.True(KitchenPrinted(order), "the kitchen ticket was not printed");
            Assert.NotNull(PdfText(start, "Lunch Set"));
            object member = f.Exec("ValnoLor", "SELECT [ID] FROM [dbo].[Customer] WHERE [WxID] = @P", new SqlParameter("@P", wx));
            new Browser(site).Post(reg.Replace(wx, wx + "b"), "tName=Wang&tMobile=" + phone + "&m=5&d=6");
            foreach (string db in new[] { "ValnoLor", "IntelliConsole" })
            {
                Assert.Equal(member, f.Exec(db, "SELECT [CustomerID] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @P", new SqlParameter("@P", order)));
                Assert.Equal(1, Count(db, "SELECT COUNT(*) FROM [dbo].[Customer] WHERE [Mobile] = @P", phone));
                Assert.Equal("Wang", f.Exec(db, "SELECT [FirstName] FROM [dbo].[Customer] WHERE [Mobile] = @P AND [WxID] = @W", new SqlParameter("@P", phone), new SqlParameter("@W", wx + "b")));
            }
            PayAndClear(table, order);
        }
    }
}
