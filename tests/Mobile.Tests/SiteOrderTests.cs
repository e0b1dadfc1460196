using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Business;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace Mobile.Tests
{
    // An order placed on the ordering site (021_Velrebex) goes through the Mobile_* procedures of Sql/ValnoLor/Mobile.sql,
    // called the way the site calls them, on the SQL Server stand-in that the test run starts with the project's scripts;
    // the POS's own classes then read it back.
    [Collection("Database")]
    public class SiteOrderTests
    {
        private static readonly string Conn = "Data Source=127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433")
            + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5";

        static SiteOrderTests()
        {
            Pool.Add("MOBILE", Conn);
            Pool.DefaultTerminalNumber = "MOBILE";
        }

        // Stored-procedure calls as the site makes them: SqlCommand, CommandType.StoredProcedure, parameters by name.
        private static object Scalar(string proc, params object[] nameValues)
        {
            using (SqlConnection cn = new SqlConnection(Conn))
            using (SqlCommand cmd = new SqlCommand(proc, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.Add(new SqlParameter((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value));
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static int NonQuery(string proc, params object[] nameValues)
        {
            using (SqlConnection cn = new SqlConnection(Conn))
            using (SqlCommand cmd = new SqlCommand(proc, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.Add(new SqlParameter((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value));
                cn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static DataSet Fill(string proc, params object[] nameValues)
        {
            using (SqlConnection cn = new SqlConnection(Conn))
            using (SqlCommand cmd = new SqlCommand(proc, cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.Parameters.Add(new SqlParameter((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value));
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }

        private static int FreeTable()
        {
            using (SqlConnection cn = new SqlConnection(Conn))
            using (SqlCommand cmd = new SqlCommand("select top 1 TableID from dbo.[Table] where FlagBeDeleted=0 and TableID not in (select TableID from dbo.UsedTable) "
                + "and TableID not in (select TableID from dbo.Mobile_Items) order by TableID desc", cn))
            {
                cn.Open();
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        // The menu as the order pages read it (Mobile_GetProductList: table, sold-out products, products at each price), sold-out left out.
        private static DataRow[] Menu(int tableId)
        {
            DataSet ds = Fill("dbo.Mobile_GetProductList", "@TableID", tableId, "@OrderStyle", 2, "@SessionID", Guid.NewGuid(), "@IsFirstGeting", true);
            string soldOut = "0";
            foreach (DataRow r in ds.Tables[1].Rows) soldOut += "," + r["ProductID"];
            return ds.Tables[2].Select("ProductPriceTypeID=1 and FlagOpenItem=false and ProductID not in (" + soldOut + ")", "ProductID");
        }

        // BridaVo's call (Print.CheckMobile): the batch @ID is done, give the next one.
        private static DataSet Kitchen(int doneId)
        {
            SqlServer db = new SqlServer(Conn);
            Assert.True(db.IsConn());
            db.CmdText = "[Mobile_SentToKitchen]";
            db.Param("@ID", doneId);
            db.Param("@OrderStyle", 2);
            return db.GetDataSet();
        }

        // nothing queued comes back as no result set at all (BridaVo then waits for its next round)
        private static int Queued(DataSet batch, int tableId)
        {
            return batch.Tables.Count == 0 ? 0 : batch.Tables[0].Select("TableID=" + tableId).Length;
        }

        [Fact]
        public void SiteOrderReachesThePosThroughTheKitchenQueue()
        {
            // staff login (Exec LOGIN -> Func.LoginUser)
            DataSet login = Fill("dbo.Mobile_UserLogin", "@EmployeeNumber", "1", "@UserPassword", "1234");
            int userId = Convert.ToInt32(login.Tables[0].Rows[0]["UserID"]);
            Assert.False(Convert.ToBoolean(login.Tables[0].Rows[0]["IsCustomer"]));
            Guid session = Guid.NewGuid();

            // a note to choose, made the way the admin pages make one (Exec ADDOPTIONCATE / ADDOPTION)
            int noteCategory = Convert.ToInt32(Scalar("[dbo].[Mobile_AddOptionCategroy]", "@CateID", 0, "@Name", "口味"));
            int note = Convert.ToInt32(Scalar("[dbo].[Mobile_AddOption]", "@CateID", noteCategory, "@OptionID", 0, "@Name", "少辣"));

            // open the table (t.aspx lock check, then Exec SETNUMBEROFPEOPLE)
            int tableId = FreeTable();
            Assert.Equal(0, Fill("dbo.Mobile_GetTableLockedStatus", "@TableID", tableId).Tables[0].Rows.Count);
            Assert.Equal("1", Convert.ToString(Scalar("dbo.Mobile_SetNumberOfPeople", "@TableID", tableId, "@OrderStyle", 2, "@SessionID", session,
                "@OrderID", "", "@NumberOfPeople", 3, "@OpenTableUserID", userId, "@UserID", userId)));

            // add two of a product (Exec ADDONEPRODUCT) and one of another on its own line (Exec PRODUCTQUANTITY)
            DataRow[] menu = Menu(tableId);
            int first = Convert.ToInt32(menu[0]["ProductID"]);
            int second = Convert.ToInt32(menu[menu.Length - 1]["ProductID"]);
            decimal firstPrice = Convert.ToDecimal(menu[0]["Price"]);
            Assert.Equal(2m, Convert.ToDecimal(Scalar("dbo.Mobile_AddProductByOne", "@TableID", tableId, "@UserID", userId, "@ProductID", first,
                "@Quantity", 2.0, "@FlagToGo", false, "@ProductPriceTypeID", 1, "@OrderStyle", 2, "@SessionID", session, "@WxID", null)));
            Guid lineId = Guid.NewGuid();
            string set = Convert.ToString(Scalar("dbo.Mobile_ProductQuantity", "@TableID", tableId, "@UserID", userId, "@OrderID", "", "@ItemID", lineId,
                "@ItemName", "", "@ProductID", second, "@Quantity", 1.0, "@FlagToGo", false, "@UnitPrice", 0.0, "@Amount", 0.0, "@ProductPriceTypeID", 1,
                "@ParentItemID", Guid.Empty, "@OrderStyle", 2, "@SessionID", session, "@Terminal", "M1", "@WxID", null));
            Assert.Equal(1.0, Convert.ToDouble(set.Split('~')[0]));
            Assert.Equal(lineId, new Guid(set.Split('~')[1]));

            // the note on the first line (Exec SETOPTION reads the notes, then their count)
            DataSet selected = Fill("[Mobile_GetSelectedQty]", "@TableID", tableId, "@OrderStyle", 2, "@SessionID", session);
            Guid firstLine = (Guid)selected.Tables[0].Select("ProductID=" + first)[0]["ItemID"];
            using (SqlConnection cn = new SqlConnection(Conn))
            using (SqlCommand cmd = new SqlCommand("dbo.Mobile_SetOption", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@UserID", userId));
                cmd.Parameters.Add(new SqlParameter("@ItemID", firstLine));
                cmd.Parameters.Add(new SqlParameter("@OptionID", note));
                cmd.Parameters.Add(new SqlParameter("@InstructionID", -noteCategory));
                cmd.Parameters.Add(new SqlParameter("@OptionName", "少辣"));
                cmd.Parameters.Add(new SqlParameter("@Price", 0.0));
                cn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("少辣", r.GetString(0));
                    r.NextResult();
                    r.Read();
                    Assert.Equal(1, r.GetInt32(0));
                }
            }

            // the POS sees the table held by the phone with lines not sent (IntelliObject: Ordering + Mobile_Items)
            UsedTableInfo held = new UsedTableDAL.Monkey().Get("MOBILE", tableId);
            Assert.Equal(1, held.TableStausID);
            Assert.Equal(userId, held.UserID);

            // send to the kitchen (Exec CONFIRMORDER by staff)
            Assert.True(NonQuery("dbo.Mobile_OrderConfirm", "@UserID", userId, "@TableID", tableId, "@OrderStyle", 2, "@SessionID", session,
                "@OrderID", "", "@FlagIsSent", true, "@FlagSentToKitchen", true) > 0);

            // the POS's classes find the table's order with the guests and server set on the phone
            held = new UsedTableDAL.Monkey().Get("MOBILE", tableId);
            Assert.True(held.SalesOrderID.Length > 6);
            List<SalesOrder> orders = new SalesOrder().GetSalesOrderAndDetailsByTableIDForMobile("MOBILE", tableId);
            Assert.Single(orders);
            Assert.Equal(held.SalesOrderID, orders[0].Id);
            Assert.Equal(3, orders[0].NumberOfPeople);
            Assert.Equal(userId, orders[0].SalesUserID);

            // BridaVo's read of the queue (Print.CheckMobile / doByDataSet / GetItemByRow): the order, its lines, their notes;
            // batches queued before ours are reported done the way BridaVo does, by passing their ID back
            DataSet batch = Kitchen(0);
            while (Convert.ToInt32(batch.Tables[0].Rows[0]["TableID"]) != tableId)
                batch = Kitchen(Convert.ToInt32(batch.Tables[0].Rows[0]["ID"]));
            Assert.Equal(3, batch.Tables.Count);
            DataRow order = batch.Tables[0].Rows[0];
            Assert.Equal(held.SalesOrderID, order["OrderID"].ToString());
            Assert.Equal(tableId, Convert.ToInt32(order["TableID"]));
            Assert.Equal(3, Convert.ToInt32(order["NumberOfPeople"]));
            DataRow[] lines = batch.Tables[1].Select("ParentItemID='00000000-0000-0000-0000-000000000000'", "CreateTime ASC");
            Assert.Equal(2, lines.Length);
            DataRow line = batch.Tables[1].Select("ItemID='" + firstLine + "'")[0];
            Assert.Equal(Guid.Empty, (Guid)line["ParentItemID"]);
            Assert.Equal(2m, Convert.ToDecimal(line["Qty"]));
            Assert.Equal(firstPrice, Convert.ToDecimal(line["UnitPrice"]));
            Assert.Equal(2m * firstPrice, Math.Round(Convert.ToDecimal(line["Amount"]), 2));
            Assert.Equal(1, Convert.ToInt32(line["ProductPriceTypeID"]));
            Assert.False(Convert.ToBoolean(line["FlagToGo"]));
            DataRow[] notes = batch.Tables[2].Select("ItemID='" + firstLine + "'");
            Assert.Equal("少辣", notes[0]["OptionName"].ToString());
            Assert.Equal(note, Convert.ToInt32(notes[0]["OptionID"]));

            // BridaVo reports the batch done: the lines leave the basket and the queue is empty
            batch = Kitchen(Convert.ToInt32(order["ID"]));
            Assert.Equal(0, Queued(batch, tableId));
            Assert.Equal(0, Fill("[Mobile_GetSelectedQty]", "@TableID", tableId, "@OrderStyle", 2, "@SessionID", session).Tables[0].Rows.Count);
        }

        [Fact]
        public void CustomerFinishingWaitsForStaffThenClearingFreesTheTable()
        {
            DataSet login = Fill("dbo.Mobile_UserLogin", "@EmployeeNumber", "1", "@UserPassword", "1234");
            int userId = Convert.ToInt32(login.Tables[0].Rows[0]["UserID"]);
            int tableId = FreeTable();
            int product = Convert.ToInt32(Menu(tableId)[0]["ProductID"]);
            Scalar("dbo.Mobile_AddProductByOne", "@TableID", tableId, "@UserID", userId, "@ProductID", product, "@Quantity", 1.0, "@FlagToGo", false,
                "@ProductPriceTypeID", 1, "@OrderStyle", 2, "@SessionID", Guid.NewGuid(), "@WxID", "wx-1");

            // a customer's CONFIRMORDER: FlagSentToKitchen without FlagIsSent; the table waits for staff, nothing is queued
            Assert.True(NonQuery("dbo.Mobile_OrderConfirm", "@UserID", userId, "@TableID", tableId, "@OrderStyle", 2, "@SessionID", Guid.NewGuid(),
                "@OrderID", "", "@FlagIsSent", false, "@FlagSentToKitchen", true) > 0);
            DataTable waiting = Fill("Mobile_GetCustomerSendtoKitchen").Tables[0];
            Assert.True(Convert.ToInt32(waiting.Rows[0]["Count"]) >= 1);
            Assert.Equal(0, Queued(Kitchen(0), tableId));

            // the POS's "清台" (IntelliObject.PickTable): the phone's lines go and the table is free again
            NonQuery("[Mobile_ClearTable]", "@TableID", tableId);
            Assert.Null(new UsedTableDAL.Monkey().Get("MOBILE", tableId));
            Assert.Equal(0, Fill("[Mobile_GetSelectedQty]", "@TableID", tableId, "@OrderStyle", 2, "@SessionID", Guid.NewGuid()).Tables[0].Rows.Count);
        }

        [Fact]
        public void OnlineOrderKeepsItsTotalThroughTheKitchen()
        {
            // an online order of 25.00 with 5.00 redeemed (NetSaleEngine.GetNetSalesOrder: NewNetSalesOrder, Insert)
            string id = "NET" + DateTime.Now.Ticks;
            var customer = new BELVANIA.Business.NetSale.Customer { ID = Guid.NewGuid(), FirstName = "Ann", LastName = "Lee", Phone = "5551234",
                Address1 = "", CreatedDatetime = DateTime.Now, FlagIsActive = true };
            var line = new BELVANIA.Business.NetSale.OrderLine { SalesOrderID = id, ProductNumber = "101", ProductName = "Fish and Chips",
                Quantity = 1, UnitPrice = 25m, SalesAmount = 25m, CreateDatetime = DateTime.Now, OrderLines = new BELVANIA.Business.NetSale.OrderLine[0] };
            NetSalesOrder.NewNetSalesOrder(new BELVANIA.Business.NetSale.Order { SalesOrderID = id, Storecode = "S1", NetCustomerID = customer.ID,
                CommittDateTime = DateTime.Now, PickUpDatetime = DateTime.Now, PickUpType = "PickUp", TotalReceivedAmount = 25m, AmountRedeemed = 5m,
                Customer = customer, OrderLines = new[] { line } }).Insert(new List<string> { "MOBILE" });

            // the POS's network-sale screen lists it, sends it to the kitchen and lists it again: the net total stays 20.00
            NetSalesOrder listed = NetSalesOrder.GetOrderHeader(id);
            Assert.Equal(20.00m, listed.NewTotalAmount);
            listed.SendToKitchen(new List<string> { "MOBILE" });
            Assert.Equal(20.00m, NetSalesOrder.GetOrderHeader(id).NewTotalAmount);
        }
    }
}
