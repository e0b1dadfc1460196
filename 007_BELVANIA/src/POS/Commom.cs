/*
 * Point-of-sale order helpers used by the ordering screens. They set the party size, change an
 * item's quantity and price, and push sold-out lists to every terminal. They send an order to the
 * kitchen: first over the multi-terminal channel, otherwise by saving and printing locally, with a
 * party split across tables. They also recall or delete items under role limits and print recall
 * slips, and build menu display names. Most methods are static and work on the SalesOrder passed
 * in together with shared App state (current table, user, terminals, printer mappings). Send may
 * hand off to SaveAndPrintToKitchen, which uses SendAndSaveOrder and printToKitchen, and every
 * recall or delete path ends in the private DeleteItem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms;
using BELVANIA.Forms.POS;
using BELVANIA.Instruction;
using BELVANIA.ValnoLor;
using BELVANIA.Other;
using BELVANIA.PrintEnginee;

namespace BELVANIA.POS{
    public class Commom{
        /// <summary>
        /// Send sets this to false when the order still has unsent items, and Recall sets it to
        /// false after an interactive recall; nothing here sets it back to true, so whoever reads
        /// it must also reset it.
        /// </summary>
        public static bool IsExitToFloorPlan = true;
        public static bool FlagSaveAndExit = false;
        /// <summary>
        /// Re-entry guard for SetQtyAndPrice: while one call is running, a second call returns at
        /// once without doing anything. The finally block there always clears it, even on an early
        /// return or an exception.
        /// </summary>
        private static bool IsSettingQty = false;
        /// <summary>
        /// Holds the back colour a category button had just before ChangeButtonBackColor switched
        /// it to light gray.
        /// </summary>
        private static System.Drawing.Color CurrentColor = System.Drawing.Color.LightGray;

        /// <summary>
        /// Order given to the second constructor; only the parameterless SetPartyCheckout reads it,
        /// and that method does nothing while it is null.
        /// </summary>
        private SalesOrder _SalesOrder = null;
        public Commom(){
            
        }
        public Commom(SalesOrder CurrentSalesOrder){
            _SalesOrder = CurrentSalesOrder;
        }
        /// <summary>
        /// 设置人员数量
        /// </summary>
        /// <param name="CurrentSalesOrder"></param>
        /// <param name="IsShow"></param>
        /// <returns></returns>
        public static int SetCustomerQuantity(SalesOrder CurrentSalesOrder, bool IsShow) {
            // The result is -1 when the user cancels a party-size dialog, 0 when no prompt
            // applies, and otherwise the headcount. Callers must treat -1 as "abort" rather than
            // as a count.
            int CustomerQuantity = 0;
            // Order mode 3 and all-you-can-eat tables never prompt: they take the count already
            // stored on the order, and with no order the result stays 0.
            if(App.OrderMode == 3 || (App.CurrentTable != null && App.CurrentTable.IsAyce)) {
                if(CurrentSalesOrder != null) {
                    CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                }
            }else {
                // A prompt is shown only when the caller asks for it and the order is a hall
                // (dine-in) order on a table that is not all-you-can-eat; every other case falls
                // through and returns 0.
                if(IsShow && App.OrderDispatchMode == DispatchMode.HallOrder && App.OrderMode != 3) {
                    if(App.CurrentTable != null && !App.CurrentTable.IsAyce) {
                        // Label handed to the quick open-table dialog; it becomes the prefix text
                        // followed by the current table's name.
                        var tableName = Language.Get("NOTABLE", "NO TABLE");
                        var textTable = "台号：";
                        if(App.CurrentTable != null) {
                            tableName = $"{textTable}{App.CurrentTable.Name}";
                        }
                        // Order styles above 1 use the party-size form, which leaves its count in
                        // App.CustomerQuantity. Style 1 or lower uses frmKT: its People and
                        // SalesUserID are read after the dialog closes, and KT then records the
                        // count on the local database.
                        if(App.OrderStyle > 1) {
                            FrmPartySize partySizeForm;
                            partySizeForm = new FrmPartySize(App.CurrentTable);
                            if(partySizeForm.ShowDialog() == DialogResult.Cancel) {
                                partySizeForm.Dispose();
                                return -1;
                            }
                            CustomerQuantity = App.CustomerQuantity;
                        }else {
                            BELVANIA.Forms.POS.frmKT ktform = new Forms.POS.frmKT(tableName);
                            if(ktform.ShowDialog() == DialogResult.Cancel) {
                                ktform.Dispose();
                                return -1;
                            }
                            // People is read after ShowDialog and before Dispose, and is copied
                            // into the shared App.CustomerQuantity that later steps use.
                            App.CustomerQuantity = ktform.People;
                            CustomerQuantity = App.CustomerQuantity;
                            if(CurrentSalesOrder != null) CurrentSalesOrder.SalesUserID = ktform.SalesUserID;
                            ktform.Dispose();

                            // Passes the order Id through the null-conditional, so with no current
                            // order the stored procedure gets a null order Id.
                            KT(App.CurrentTable.Id, CustomerQuantity, ktform.SalesUserID, CurrentSalesOrder?.Id);
                        }
                        // With an order, the opening user and the new headcount are written to it
                        // and saved before the per-person lines below are adjusted. Those lines
                        // read NumberOfPeople back from the order.
                        if(CurrentSalesOrder != null) {
                            CurrentSalesOrder.OpenTableUserID = App.CurrentUser.Id;
                            CurrentSalesOrder.NumberOfPeople = App.CustomerQuantity;
                            new Order().Update(CurrentSalesOrder);
                            if(App.CurrentTable != null) {

                                if(App.CurrentTable.DefaultProductCount > 0) {
                                    // Default products flagged FlagBeLocationFee are per-person
                                    // charges. Every order item for such a product gets its
                                    // quantity set to the headcount, is recalculated, saved and
                                    // refreshed in the item list. Example: 4 people turn a fee
                                    // line of quantity 2 into 4.
                                    DataRow[] rows = App.CurrentTable.DefaultProduct.Select("FlagBeLocationFee='True'");
                                    if(rows.Length > 0) {
                                        foreach(DataRow row in rows) {
                                            int Id = Convert.ToInt32(row["ProductID"]);
                                            foreach(SalesOrderItem item in CurrentSalesOrder.Items) {
                                                if(item.ProductID == Id) {
                                                    item.Quantity = CurrentSalesOrder.NumberOfPeople;
                                                    item.CalculateSelf();
                                                    new Item().Update(item);
                                                    Order.AddItemList(item);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return CustomerQuantity;
        }
        /// <summary>
        /// KT
        /// </summary>
        /// <param name="TableID"></param>
        /// <param name="NumberOfPeople"></param>
        /// <param name="SalesUserID"></param>
        /// <param name="OrderID"></param>
        internal static void KT(int TableID, int NumberOfPeople, int SalesUserID, string OrderID) {
            // Any exception from opening the connection or running the procedure is swallowed, so
            // the caller gets no sign that the count was not stored.
            try {
                int UserId = App.CurrentUser.Id;
                if(UserId < 1) UserId = 1;
                using(SqlConnection connection = new SqlConnection(App.LocalTerminal.ConnectionString)) {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;
                    // Stored procedure call with a fixed order style of 2 and a fresh random
                    // session Id on every call; the caller's SalesUserID is sent as @UserID.
                    cmd.CommandText = "dbo.Mobile_SetNumberOfPeople";
                    cmd.CommandType = CommandType.StoredProcedure;
                    using(SqlCommand command = cmd) {
                        command.Parameters.Add(new SqlParameter("@TableID", TableID));
                        command.Parameters.Add(new SqlParameter("@OrderStyle", 2));
                        command.Parameters.Add(new SqlParameter("@SessionID", Guid.NewGuid()));
                        command.Parameters.Add(new SqlParameter("@OrderID", OrderID));
                        command.Parameters.Add(new SqlParameter("@NumberOfPeople", NumberOfPeople));
                        command.Parameters.Add(new SqlParameter("@OpenTableUserID", App.CurrentUser.Id));
                        command.Parameters.Add(new SqlParameter("@UserID", SalesUserID));
                        connection.Open();
                        int ret = command.ExecuteNonQuery();
                        command.Dispose();
                    }
                    connection.Close();
                    connection.Dispose();
                }
            }catch {
            }
        }
        /// <summary>
        /// 设置数量
        /// </summary>
        /// <param name="CurrentSalesOrder"></param>
        /// <param name="item"></param>
        /// <param name="NewQty"></param>
        /// <param name="NewPrice"></param>
        public static void SetQtyAndPrice(SalesOrder CurrentSalesOrder, SalesOrderItem item, decimal NewQty, decimal NewPrice, int NewName) {
            // A call made while another is still in progress returns here without any change.
            if(IsSettingQty) return;
            IsSettingQty = true;
            try {
                string mesStr = string.Empty;
                // The limit is checked against the increase only. Example: changing quantity 2 to
                // 5 is an increase of 3 and is refused when the limit is below 3. A limit under 1
                // refuses every change, decreases included, and shows mesStr in a warning.
                decimal maxQty = App.AppPos.CheckMaxQty(CurrentSalesOrder, item.RelatedProduct, ref mesStr);
                if(maxQty < 1 | (NewQty - item.Quantity) > maxQty) {
                    InfoForm maxForm = new InfoForm(Language.Get("MaxQuantityExceeded", "Warning : Max Quantity Exceeded"),
                                mesStr, InformationType.Warn);
                    maxForm.ShowDialog();
                    maxForm.Dispose();
                    return;
                }
                // The old quantity is kept so the location-fee step below can tell whether the
                // quantity actually changed.
                decimal oldQty = item.Quantity;
                // The item is edited before the restriction check, so a restricted edit leaves the
                // new values on the item in memory.
                item.EditQtyPrice(NewQty, NewPrice, NewName);

                // When CheckRestriction returns true, the method stops here: the order is not
                // recalculated or saved, and the finally block still clears the guard.
                if(App.CheckRestriction(item, NewQty)) {
                    return;
                }
                if(App.CurrentTable != null && NewQty != oldQty) {
                    if(App.CurrentTable.DefaultProductCount > 0) {
                        // Filters this table's default products for the edited product with the
                        // location-fee flag. A match means the item is a per-person charge, so the
                        // headcount follows its quantity, cut to a whole number (3.5 becomes 3).
                        DataRow[] rows = App.CurrentTable.DefaultProduct.Select(string.Format("TableID='{0}' And ProductID={1} And FlagBeLocationFee='True'",
                                                                                App.CurrentTable.Id, item.ProductID));
                        if(rows.Length > 0) {
                            item.RelatedSalesOrder.NumberOfPeople = (int)item.Quantity;
                            App.CustomerQuantity = item.RelatedSalesOrder.NumberOfPeople;
                        }
                    }

                }
                // Combo price types are recomputed for every item before the order totals, so
                // totals see the updated combo prices.
                CurrentSalesOrder.Items.ForEach(d => CurrentSalesOrder.CalcComboPriceType(d));
                CurrentSalesOrder.calculate();
                // When the console is reachable, the item is saved there first under the console's
                // terminal number. It is then saved again under the order's own server before the
                // order itself is updated.
                if(App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable) {
                    item.Server = App.ConsoleTerminal.TerminalNumber;
                    item.Update();
                }
                item.Server = CurrentSalesOrder.Server;
                item.Update();
                new Order().Update(CurrentSalesOrder);
                Order.AddItemList(item);
            }
            catch {
            }
            finally {
                IsSettingQty = false;
            }
        }

        /// <summary>
        /// 无线传菜沽清
        /// </summary>
        public static void SaveSoldOut() {
            // Takes the current sold-out product list and, for each terminal, clears that
            // terminal's list and writes every product back. A terminal whose clear fails gets no
            // writes and is reported as failed.
            string mes = string.Empty;
            try {
                Product BLLProduct = new Product();
                List<Terminal> terminals = Terminal.GetAll();
                List<int> lsProduct = BLLProduct.GetSlodOut();
                string s1 = string.Empty, s2 = string.Empty;
                foreach(Terminal item in terminals) {
                    if(BLLProduct.ClearAllSlodOut(item.TerminalNumber)) {
                        foreach(int i in lsProduct) {
                            BLLProduct.SaveSlodOut(i, item.TerminalNumber, App.CurrentUser.Id);
                        }
                        // Terminal numbers collect into space-separated strings. A length above 1
                        // below means at least one non-empty terminal number was added.
                        s1 += item.TerminalNumber + " ";
                    }
                    else {
                        s2 += item.TerminalNumber + " ";
                    }
                }
                if(s1.Length > 1) {
                    mes += s1 + Language.Get("UpdateSuccessfully", " Update successfully!");
                }
                if(s2.Length > 1) {
                    mes += "\r\n" + s2 + Language.Get("UpdateFailed", " Update failed !");
                }
            }
            catch(Exception Ex) {
                // An exception replaces the whole message with its own text and is also written to
                // the error log.
                mes = Ex.Message;
                Utility.WriteErrorLog(mes, "SaveSoldOut");
            }
            // The message is shown only when it holds more than one character; with no terminals
            // nothing is shown.
            if(mes.Length>1)
                App.POSInfo(mes);
        }

        /// <summary>
        /// 送厨房
        /// </summary>
        /// <returns></returns>
		public static bool Send(SalesOrder CurrentSalesOrder, bool isprint = true,bool issave=true) {
            // A null order, or one with no items, counts as already sent and returns true.
            // Otherwise the order is prepared for take-out or dine-in, and then sent over the
            // multi-terminal channel or, failing that, saved and printed locally.
            Utility.WriteLog("Enter commom.Send", "Pos.Send");
            if(CurrentSalesOrder == null || CurrentSalesOrder.Items.Count < 1) {
                return true;
            }
            UsedTable CurrentUsedTable = null;
            CurrentSalesOrder.calculate();
            // Take-out and delivery orders go through the take-out terminal. The pickup time is
            // settled here and written to ReceiptDateTime at the end of this branch.
            if(CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.ToGo ||
                CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.Delivery) {
                if(App.CurrentTakeOut != null) {
                    App.CurrentTakeOut.SalesOrderID = CurrentSalesOrder.Id;
                }
                // Without a take-out terminal, or when it cannot be reached, Send returns false
                // and nothing is saved or printed.
                Terminal terminal = App.MultipleEngine.GetTakeOutTerminal();
                if(terminal == null) {
                    return false;
                }
                if(!terminal.Connectable) {
                    App.POSError(
                        string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterrupted",
                                                   "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."),
                                      terminal.TerminalNumber));
                    return false;
                }
                // Order style 98: flagWashClothe becomes true as soon as one item is not an open
                // item. Then, before the first send and when pickup printing is configured, a
                // date-time dialog asks for the pickup time; Cancel aborts the send.
                if(App.OrderStyle == 98) {
                    var flagWashClothe = false;
                    foreach(var item in CurrentSalesOrder.Items) {
                        if(!item.RelatedProduct.FlagOpenItem) {
                            flagWashClothe = true;
                            break;
                        }
                    }
                    if(flagWashClothe) {
                        if(App.PickupOrderPrintTime > 0 && !CurrentSalesOrder.FlagSentToKitchen) {
                            frmPhoneReservationDateTime take = new frmPhoneReservationDateTime();
                            take.TitleText = Language.Get("Washing.SelectPickupTime", "请选择取衣时间");
                            if(take.ShowDialog() == DialogResult.Cancel) {
                                take.Dispose();
                                return false;
                            }
                            App.PickupTime = take.OrderTime;
                            take.Dispose();
                        }
                    } else {
                        // When every item is an open item, the pickup time is read from the
                        // console's CustomMadeClothes row of the first open item with a
                        // CustomMadeClotheID. If no connection succeeds or a read fails,
                        // App.PickupTime keeps its earlier value.
                        try {
                            foreach(var item in CurrentSalesOrder.Items) {
                                if(item.RelatedProduct.FlagOpenItem && item.CustomMadeClotheID > 0) {
                                    var pro = new SqlServer(App.ConsoleTerminal.ConnectionString);
                                    if(pro.IsConn()) {
                                        pro.CmdText = "Select PickupTime from dbo.[CustomMadeClothes] where CustomMadeClotheID=@CustomMadeClotheID";
                                        pro.Param("@CustomMadeClotheID",item.CustomMadeClotheID);
                                        App.PickupTime = Convert.ToDateTime(pro.GetValue());
                                        pro.Dispose();
                                        break;
                                    }
                                    pro.Dispose();
                                }
                            }
                        } catch {
                        }
                    }
                }else {
                    // Other order styles show TakeOutConfirm on the first send when pickup
                    // printing is configured; Cancel returns false before anything is saved.
                    if(App.PickupOrderPrintTime > 0 && !CurrentSalesOrder.FlagSentToKitchen) {
                        TakeOutConfirm take = new TakeOutConfirm();
                        if(take.ShowDialog() == DialogResult.Cancel) {
                            take.Dispose();
                            return false;
                        }
                        take.Dispose();
                    }
                    // Unsent items are put on hold when the pickup time is more than
                    // PickupOrderPrintTime minutes away. Example: a setting of 30 at 12:00 holds
                    // items for a 13:00 pickup (12:30 < 13:00) but not for a 12:20 pickup.
                    if(App.PickupOrderPrintTime > 0 && DateTime.Now.AddMinutes(App.PickupOrderPrintTime) < App.PickupTime) {
                        foreach(SalesOrderItem item in CurrentSalesOrder.Items) {
                            if(!item.FlagSentToKitchen)
                                item.SetHoldStatus(true);
                        }
                    }
                }
                // The shared pickup time becomes the receipt time, and the take-out terminal
                // becomes the order's server.
                CurrentSalesOrder.ReceiptDateTime = App.PickupTime;
                CurrentSalesOrder.Server = terminal.TerminalNumber;
            }else {
                // Dine-in path, skipped for order styles 8, 88 and 89 and when there is no real
                // table; the order is tied to the current table's Id.
                if(App.OrderStyle != 8 && App.OrderStyle != 88 && App.OrderStyle != 89) {
                    if(App.CurrentTable != null && App.CurrentTable.Id > 0) {
                        CurrentSalesOrder.TableID = App.CurrentTable.Id;

                        // The table's used-table record is asked for over the multi-terminal
                        // channel first; a return of 0 falls back to the local MonkeyUsedTable
                        // lookup.
                        if(App.MultipleEngine.UDP.GetObject("Get", "UsedTable#TableID", App.CurrentTable.Id.ToString(),
                                                            ref CurrentUsedTable)
                        == 0) {
                            CurrentUsedTable = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);
                        }
                        // A take-out ticket's number (style 4, the bar's tabs, a take-away) names no
                        // dining table: only a table's order looks up the order the table holds.
                        if(!CurrentSalesOrder.FlagSentToKitchen && App.OrderStyle != 4 &&
                           CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.DineIn) {
                            // If the table already holds a different order (an Id longer than 10
                            // characters), that order is fetched and the current items are
                            // appended to it. From here on, Send works on that order; the caller's
                            // own reference is not changed.
                            if(CurrentUsedTable != null && CurrentUsedTable.SalesOrderID.Length > 10) {
                                if(CurrentUsedTable.SalesOrderID != CurrentSalesOrder.Id) {
                                    SalesOrder order = null;
                                    if(App.MultipleEngine.UDP.GetObject("Get", "SalesOrder#SalesOrderID",
                                                                        CurrentUsedTable.SalesOrderID,
                                                                        ref order)
                                    == 0) {
                                        order = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber,
                                                                                              CurrentUsedTable.SalesOrderID);
                                    }
                                    if(order != null) {
                                        order.Items.AddRange(CurrentSalesOrder.Items);
                                        CurrentSalesOrder = order;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // If any item is still unsent, the floor-plan flag is cleared and the Item add and
            // print flags are raised for the ordering screen.
            if(CurrentSalesOrder.Items.Exists(d => !d.FlagSentToKitchen)) {
                Commom.IsExitToFloorPlan = false;
                Item.IsAddNew = true;
                Item.IsPrintInfo = true;
            }
            // Copies the shared seat or split number onto the order; ChangeSeatNumber sets it.
            CurrentSalesOrder.MultipleOrderNumber = App.MultOrderNumber;
            string customerOrderID = string.Empty, partyTableID = string.Empty, partyName = string.Empty;
            // Party data adds the customer order Id, the table Id list and the party name. The
            // headcount is taken from it only before the first send and only when it parses to a
            // number above 0.
            if(Order.PartyDatas != null) {
                customerOrderID = $"{Order.PartyDatas["CustomerOrderID"]}";
                partyTableID = $"{Order.PartyDatas["TableIDs"]}";
                partyName = Convert.ToString(Order.PartyDatas["OrderName"]);
                if(!CurrentSalesOrder.FlagSentToKitchen) {
                    int d2 = 0;
                    int.TryParse($"{Order.PartyDatas["People"].ToString()}", out d2);
                    if(d2 > 0) {
                        CurrentSalesOrder.NumberOfPeople = d2;
                    }
                }
            }
            // The key packs the order Id, customer order Id, party tables and the party name
            // (passed through DatabaseHelper.jiami). If the channel saves the order, all items are
            // marked sent and no local save or print happens.
            if(App.MultipleEngine.UDP.Save("Send",
                                            string.Format("SalesOrder#{0}#{1}~{2}~{3}#", CurrentSalesOrder.Id, customerOrderID,
                                                           partyTableID, DatabaseHelper.jiami(partyName)),
                                            CurrentSalesOrder)) {
                CurrentSalesOrder.Items.ForEach(d => d.SetSentStatus(true));
                return true;
            }
            // If the channel send fails, the order is saved and printed locally through a fresh
            // instance.
            return new Commom().SaveAndPrintToKitchen(CurrentSalesOrder, customerOrderID, partyTableID, partyName, isprint, issave);
        }
        /// <summary>
        /// 打印
        /// </summary>
        public bool SaveAndPrintToKitchen(SalesOrder CurrentSalesOrder, string CustomerOrderID, string PartyTableID,
                                          string PartyName, bool isprint = true, bool issave = true) {
            // Without a customer order Id there is no party, so the order takes the single-order
            // save-and-print path.
            if(string.IsNullOrEmpty(CustomerOrderID)) {
                return SendAndSaveOrder(CurrentSalesOrder, isprint, issave);
            }
            // Copies of the unsent items, each with a new GUID, act as the template added to the
            // other tables' orders.
            List<SalesOrderItem> items = new List<SalesOrderItem>();
            foreach(SalesOrderItem item in CurrentSalesOrder.Items) {
                if(!item.FlagSentToKitchen) {
                    SalesOrderItem clone = item.Clone();
                    clone.ChangeGuid(Guid.NewGuid());
                    items.Add(clone);
                }
            }
            Dictionary<UsedTable, SalesOrder> orders = new Dictionary<UsedTable, SalesOrder>();
            // The party's tables come from the comma-separated Id list; when none match, only the
            // current table is used.
            List<Table> tables = GetPartyTableList(PartyTableID);
            if(tables.Count < 1) tables.Add(App.CurrentTable);
            int People = CurrentSalesOrder.NumberOfPeople;
            // The headcount is split evenly, and the order's own table takes the remainder.
            // Example: 10 people over 3 tables gives meanpeople 3 and otherpeople 3 + 10 - 9 = 4.
            int meanpeople = People / tables.Count;
            int otherpeople = meanpeople + People - meanpeople * tables.Count;
            DateTime partyIdTime = DateTime.Now;
            foreach(Table table in tables) {
                // The floor-plan button of each party table is relabelled with the party name.
                if(Program.FrmMain.intelliObject.IntelliButtonTable.Exists(d => d.ID == table.Id)) {
                    Program.FrmMain.intelliObject.IntelliButtonTable.Find(d => d.ID == table.Id).Text = PartyName;
                }
                SalesOrder order;
                UsedTable ut = App.MonkeyUsedTable.Get(table.Id);
                // The table the order belongs to keeps the current order object itself and the
                // remainder headcount.
                if(table.Id == CurrentSalesOrder.TableID) {
                    order = CurrentSalesOrder;
                    order.NumberOfPeople = otherpeople;
                    order.RelatedTable = table;
                }else {
                    // Any other table uses the order already on its used-table record, or a copy
                    // of the current order when there is no record or it cannot be loaded.
                    if(ut == null) {
                        order = CurrentSalesOrder.Clone();
                    }else {
                        order = CurrentSalesOrder.GetSalesOrderAndDetailsByID(ut.TerminalNumber, ut.SalesOrderID);
                        if(order == null) {
                            order = CurrentSalesOrder.Clone();
                        }
                    }
                    // A fresh clone for a table that is not the order's own table gets a new Id
                    // built from a time to the millisecond, one millisecond apart per table. An
                    // order loaded from its used table keeps its Id.
                    if(order.Id == CurrentSalesOrder.Id) {
                        order.Id = partyIdTime.ToString("yyyyMMddHHmmssfff");
                        partyIdTime = partyIdTime.AddMilliseconds(1);
                    }
                    order.TableID = table.Id;
                    order.RelatedTable = table;
                    order.NumberOfPeople = meanpeople;
                }
                // Each table is marked occupied by this terminal with its order's Id and saved
                // through MultipleEngine. Every UsedTable is a new object, so each dictionary
                // entry has its own key.
                UsedTable curtab = new UsedTable(table.Id, TableStaus.Occupied, App.LocalTerminal.TerminalNumber, order.Id);
                orders.Add(curtab, order);
                App.MultipleEngine.SaveUsedTable(curtab);
            }
            // PartyKitchenPrintType defaults to 1. With 0, orders are saved with items marked sent
            // and nothing is printed here. With 1, one combined ticket prints from the own table's
            // order. With 2, each table's order is saved and printed on its own through
            // SendAndSaveOrder.
            int PartyKitchenPrintType = AppConfiguration.GetValue("PartyKitchenPrintType", 1);
            if(PartyKitchenPrintType == 0) {
                foreach(UsedTable table in orders.Keys) {
                    SalesOrder order = orders[table];
                    // Type 0: the own order's items are all marked sent, and each other order gets
                    // fresh sent-marked copies of the template items.
                    if(order.Id == CurrentSalesOrder.Id) {
                        foreach(SalesOrderItem item in CurrentSalesOrder.Items) {
                            item.SetSentStatus(true);
                        }
                    }else {
                        foreach(SalesOrderItem item in items) {
                            SalesOrderItem clone = item.Clone();
                            clone.ChangeGuid(Guid.NewGuid());
                            clone.SetSentStatus(true);
                            order.AddOrderItem(clone);
                        }
                    }
                    // With issave false the orders are not saved here, but the party link is still
                    // written.
                    if(issave) {
                        App.AppPos.SalesOrderSave(order);
                    }
                    SetPartyStatus(order.Id, CustomerOrderID);
                }
            }else if(PartyKitchenPrintType == 1) {
                foreach(UsedTable table in orders.Keys) {
                    SalesOrder order = orders[table];
                    // Type 1 does nothing to the orders when no item was unsent; the orders are
                    // still saved and linked.
                    if(items.Count > 0) {
                        if(order.Id == CurrentSalesOrder.Id) {
                            SalesOrder printOrder = order.Clone();
                            foreach(SalesOrderItem item in order.Items) {
                                if(!item.FlagSentToKitchen) {
                                    SalesOrderItem clone = item.Clone();
                                    // The combined ticket multiplies each unsent quantity by the
                                    // number of tables. Example: 2 dishes over 3 tables print as
                                    // 6.
                                    clone.Quantity = clone.Quantity * tables.Count;
                                    clone.CalculateSelf();
                                    printOrder.AddOrderItem(clone);
                                }
                                // Every item of the own order is marked sent after the loop has
                                // looked at it, including items that were already sent.
                                item.SetSentStatus(true);
                            }
                            // Priority carries the party name onto the printed ticket.
                            printOrder.Priority = PartyName;
                            new App().Printing(printOrder);
                        }else {
                            // Other tables get copies marked sent, so nothing prints for them
                            // separately under type 1.
                            foreach(SalesOrderItem item in items) {
                                SalesOrderItem clone = item.Clone();
                                clone.ChangeGuid(Guid.NewGuid());
                                clone.SetSentStatus(true);
                                order.AddOrderItem(clone);
                            }
                        }
                    }
                    if(issave) {
                        App.AppPos.SalesOrderSave(order);
                    }
                    SetPartyStatus(order.Id, CustomerOrderID);
                }
            }else if(PartyKitchenPrintType == 2) {
                foreach(UsedTable table in orders.Keys) {
                    SalesOrder order = orders[table];
                    // Type 2: the copies added to other orders stay unsent, so SendAndSaveOrder
                    // prints each table's share on its own ticket.
                    if(items.Count > 0) {
                        order.Priority = PartyName;
                        if(order.Id != CurrentSalesOrder.Id) {
                            foreach(SalesOrderItem item in items) {
                                SalesOrderItem clone = item.Clone();
                                clone.ChangeGuid(Guid.NewGuid());
                                order.AddOrderItem(clone);
                            }
                        }
                    }
                    SendAndSaveOrder(order, isprint, issave);
                    SetPartyStatus(order.Id, CustomerOrderID);
                }
            }
            // The result is true for every print type, whatever the individual saves returned.
            return true;
        }
        /// <summary>
        /// Only a CustomerOrderID that parses to a positive integer, with a reachable console, is
        /// acted on; everything else and any error is ignored.
        /// </summary>
        public void SetPartyStatus(string SalesOrderID, string CustomerOrderID) {
            try {
                int CustomerOrderIDInt = 0;
                if(int.TryParse(CustomerOrderID, out CustomerOrderIDInt) && CustomerOrderIDInt > 0) {
                    if(App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable) {
                        SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                        if(sql.IsConn()){
                            var s = new System.Text.StringBuilder();
                            // One batch sets the customer order to status 2 and marks it unsynced
                            // unless it already has status 2. It adds the customer-order to
                            // sales-order link row only if that pair is absent, so repeated calls
                            // leave no duplicate links.
                            s.AppendLine("if not exists(select * from IntelliConsole.dbo.CustomerOrder Where [CustomerOrderID]=@CustomerOrderID and [Status]=@Status)");
                            s.AppendLine("Update IntelliConsole.dbo.CustomerOrder set [Status]=@Status,FlagSyncToServer=@FlagSyncToServer Where [CustomerOrderID]=@CustomerOrderID");
                            s.AppendLine("if not exists(select * from IntelliConsole.dbo.CustomerOrderID Where [CustomerOrderID]=@CustomerOrderID and SalesOrderID=@SalesOrderID)");
                            s.AppendLine("Insert into IntelliConsole.dbo.CustomerOrderID ([CustomerOrderID],[SalesOrderID])values(@CustomerOrderID,@SalesOrderID)");
                            sql.CmdText = s.ToString();
                            sql.Param("@Status", 2);
                            sql.Param("@FlagSyncToServer", false);
                            sql.Param("@CustomerOrderID", CustomerOrderIDInt);
                            sql.Param("@SalesOrderID", SalesOrderID,20);
                            sql.Execute();
                        }
                        sql.Dispose();
                    }
                }
            }
            catch {
            }
        }
        /// <summary>
        /// Sets status 3, unsynced, on the customer order linked to this sales order; the first
        /// matching link row picks the customer order. The console's Connectable flag is not
        /// checked here, and errors are swallowed.
        /// </summary>
        public void SetPartyCheckout(string SalesOrderID) {
            try {
                if(App.ConsoleTerminal != null) {
                    SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if(sql.IsConn()) {
                        var s = new System.Text.StringBuilder();
                        s.AppendLine("Update IntelliConsole.dbo.CustomerOrder set [Status]=@Status,FlagSyncToServer=@FlagSyncToServer Where [CustomerOrderID]=(select  top 1 CustomerOrderID from IntelliConsole.dbo.CustomerOrderID Where SalesOrderID=@SalesOrderID)");
                        sql.CmdText = s.ToString();
                        sql.Param("@Status", 3);
                        sql.Param("@FlagSyncToServer", false);
                        sql.Param("@SalesOrderID", SalesOrderID,20);
                        sql.Execute();
                    }
                    sql.Dispose();
                }
            } catch {
            }
        }
        public  void SetPartyCheckout() {
            try {
                // Uses the order given to the constructor; with none, nothing happens.
                if(_SalesOrder != null)
                {
                    SetPartyCheckout(_SalesOrder.Id);
                }
            } catch {
            }
        }
        /// <summary>
        /// 送厨房
        /// </summary>
        private bool SendAndSaveOrder(SalesOrder order,bool isprint=true,bool issave=true) {
            // One attempt, then up to three retries, each only after the user confirms. count++ <
            // 3 is true for counts 0, 1 and 2, so at most four attempts run. Choosing No stops at
            // once and returns false.
            bool result = printToKitchen(order, false, isprint,issave);
            int count = 0;
            while(!result && count++ < 3) {
                InfoForm form =
                    new InfoForm(
                        Language.Get("OrderIsNotSavedDoYouWantToTryAgainClickNoToExitWithoutSaving",
                                     "Order is not saved, do you want to try again? Click 'No' to exit without saving."),
                        InformationType.WarnAndConfirm);
                bool btnSave = form.ShowDialog() == DialogResult.OK;
                if(!btnSave) {
                    form.Dispose();
                    Utility.WriteLog("printToKitchen failed ...and Exit...", "Ordering.printToKitchen");
                    break;
                }
                form.Dispose();
                Utility.WriteLog("printToKitchen failed ...and try again...", "Ordering.printToKitchen");
                result = printToKitchen(order, false, isprint, issave);
            }
            return result;
        }
        /// <summary>
        /// 获取打印机打印单据
        /// </summary>
        private  bool printToKitchen(SalesOrder Order, bool IsRePrint, bool isprint = true, bool issave = true) {
			// Clones of the unsent items are collected for the ticket. The order is then marked
			// sent and pended, saved unless issave is false, and the clones are printed unless
			// isprint is false.
			BELVANIA.Business.Utility.WriteLog(Order.Id + ":enter print to kitchen....", "Commom.pos.printToKitchen");
			List<SalesOrderItem> items = new List<SalesOrderItem>();
            try {
                foreach (SalesOrderItem item in Order.Items) {
                    if (!item.FlagSentToKitchen) {

                        items.Add(item.Clone());
                        // CheckoutStatus holds "seat,state;" entries. A leading ';' is added so
                        // the first entry can match, the seat's ",3" is swapped for ",2", and the
                        // added character is cut off again. Example: "1,3;2,3;" for a seat 2 item
                        // becomes "1,3;2,2;".
                        string t1 = ";" + Order.CheckoutStatus;
                        string t2 = ";" + item.SeatNumber.ToString() + ",3;";
                        string t3 = ";" + item.SeatNumber.ToString() + ",2;";
                        Order.CheckoutStatus = t1.Replace(t2, t3).Substring(1);
                        // Item logging is wrapped on its own, so a logging error never stops the
                        // items from being collected.
                        try
                        {
                            Utility.WriteLog($"{Order.Id}.Item.{item.Quantity}.{item.ProductName}", "Commom.pos.printToKitchen");
                            foreach (var modifier in item.ModifierItems)
                            {
                                Utility.WriteLog($"{Order.Id}.Modifier.{modifier.Quantity}.{modifier.ProductName}", "Commom.pos.printToKitchen");
                            }
                            foreach (var combo in item.ComboSelectionItems)
                            {
                                Utility.WriteLog($"{Order.Id}.Combo.{combo.Quantity}.{combo.ProductName}", "Commom.pos.printToKitchen");
                                foreach (var modifier in combo.ModifierItems)
                                {
                                    Utility.WriteLog($"{Order.Id}.Combo.Modifier.{modifier.Quantity}.{modifier.ProductName}", "Commom.pos.printToKitchen");
                                }
                            }
                        }
                        catch
                        { }
                    }
                }

                // These flags and times are set even when no item was unsent.
                Order.FlagSentToKitchen = true;
                Order.FlagReprinted = IsRePrint;
                Order.Status = SalesOrderStatus.Pended;
                // A receipt time more than a day old is reset to now, while a recent one, such as
                // a take-out pickup time, is kept.
                if (Order.ReceiptDateTime < DateTime.Now.AddDays(-1)) {
                    Order.ReceiptDateTime = DateTime.Now;
                }
                Order.OrderEndDateTime = DateTime.Now;
            }
            catch (Exception e) {
                // A failure while cloning or updating returns false before anything is saved,
                // which lets SendAndSaveOrder offer a retry.
                Utility.WriteErrorLog("Clone SaveOrder Error:" + e.Message, "POS.PrintToKitchen");
                return false;
            }
            Order.calculate();
			// With issave false the save is skipped and the method still prints and returns true.
			// A failed save returns false and prints nothing.
			if (!issave || new App.POS().SalesOrderSave(Order)) {
                if (isprint)
                {
                   
                    SalesOrder printOrder = Order.Clone();
                    // The ticket copy carries only the items that were unsent on entry, not the
                    // whole order.
                    printOrder.Items = items;
                    new BELVANIA.App().Printing(printOrder);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Shows the recipe form for the current user, or for another user approved through the
        /// authorisation form when ShowRecipe permission is missing. A null user shows nothing.
        /// </summary>
        public static void Recipe() {
            BELVANIA.Business.User user = App.CurrentUser;
            if(!App.HasPermission("ShowRecipe", BELVANIA.Business.PermissionType.Exec)) {
                user = BELVANIA.Forms.FrmOperationAuth.GetUser("Show Recipe");
            }
            if(user == null) {
            }else {
                var f = new FrmRecipes();
                f.ShowDialog();
                f.Dispose();
            }
        }

        /// <summary>
        /// Qty chooses the mode: below 1 means ask for a quantity or take the whole item; 1 up to
        /// 9999 recalls that many. 10000 or more skips the checks, quantity prompt, role check and
        /// audit dialog; the confirmation still shows and the whole item is recalled.
        /// </summary>
        public static bool Recall(SalesOrder CurrentSalesOrder, SalesOrderItem item, decimal Qty) {
            User user = App.CurrentUser;
            string tmpPriority = CurrentSalesOrder.Priority;
            // The user who entered the item is shown in the confirmation; when it cannot be found,
            // the current user's name is used.
            BELVANIA.Business.User DelOrderUser = item == null ? null : BELVANIA.Business.User.Get(item.UserID);

            if(Qty < 10000) {
                if(item == null) {
                    App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem",
                                            BELVANIA.Properties.Resources.PleaseFirstSelectAnOrderItem));
                    return false;
                }
                if(item.FlagIsModifier) {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndCanTBeDeleted",
                                            BELVANIA.Properties.Resources.TheSelectedItemIsAModifierAndCanTBeDeleted));
                    return false;
                }
                // Without Recall permission, another user must authorise; a null result aborts.
                if(!App.HasPermission("Recall", BELVANIA.Business.PermissionType.Exec)) {
                    user = BELVANIA.Forms.FrmOperationAuth.GetUser("Recall");
                }
                if(user == null) {
                    return false;
                }

                // A quantity dialog appears only when the item has more than one unit, no quantity
                // was given and FlagRecallAllQuantity is off; an answer below 1 cancels the
                // recall.
                if(!App.FlagRecallAllQuantity && item.Quantity > 1 && Qty < 1) {
                    FrmRecalQty recall = new FrmRecalQty(item.ProductName, (int)item.Quantity);
                    recall.ShowDialog();
                    Qty = recall.Number;
                    recall.Dispose();
                    if(Qty < 1) {
                        return false;
                    }
                }
                // Reached only when a single-unit item or the recall-all setting left Qty at 0, so
                // the whole quantity is recalled.
                if(Qty < 1) {
                    Qty = item.Quantity;
                }


                // CheckRecallRole may replace user, through ref, with another user who authorised
                // the recall, and that user's Id is recorded below.
                if(AppConfiguration.GetValue("CheckRecallRoleEnabled", false)) {
                    if(!CheckRecallRole(ref user, item.ProductName)) {
                        return false;
                    }
                }
            }
            // With audit logging, the reason dialog takes the place of the confirmation, and its
            // comment is stored as the order's DeletedReson.
            if(App.AuditlogEnabled && Qty < 10000) {
                BELVANIA.AuditLog.AuditLog reasons = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.RecallItem, user.Id, item.ProductName, item.SalesOrderID, item.GUID,
                                                                       item.ProductID, item.SalesAmount);
                if(reasons.ShowDialog() != DialogResult.OK) {
                    reasons.Dispose();
                    return false;
                }
                reasons.Dispose();
                CurrentSalesOrder.DeletedReson = reasons.GetComment;
            }else {
                string strTitle = Language.Get("RecallItemConfirmation", "Recall Item Confirmation");
                System.Text.StringBuilder strText = new System.Text.StringBuilder();
                strText.AppendFormat("{0} : {1}\r\n", Language.Get("Item","Item"), item.ProductName);
                strText.AppendFormat("{0} : {1}\r\n", Language.Get("Price","Price") , item.SalesAmount.ToString("f2"));
                strText.AppendFormat("{0} : {1}\r\n", Language.Get("User","User"), (DelOrderUser != null ? DelOrderUser.FullName : App.CurrentUser.FullName));
                strText.AppendFormat("\r\n{0}", Language.Get("Doyouwanttorecallthisitem", "Do you want to recall this item?"));
                InfoForm t3 = new InfoForm(strTitle, strText.ToString(), InformationType.WarnAndConfirm);
                if(t3.ShowDialog() == DialogResult.Cancel) {
                    t3.Dispose();
                    return false;
                }
                t3.Dispose();
            }
            // A partial recall splits the line. Example: an item of 5 with 2 recalled leaves a
            // copy of 3 under a new GUID on the order, and the original, now 2, is the line
            // deleted. Both are saved on the console when it is reachable.
            if(Qty < item.Quantity) {
                SalesOrderItem itemClone = item.Clone();
                itemClone.Quantity = item.Quantity - Qty;
                item.Quantity = Qty;
                itemClone.ChangeGuid(Guid.NewGuid());
                item.CalculateSelf();
                item.DeletedUserID = user.Id;
                itemClone.CalculateSelf();
                if(App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable) {
                    itemClone.Server = App.ConsoleTerminal.TerminalNumber;
                    itemClone.Save();
                    item.Server = App.ConsoleTerminal.TerminalNumber;
                    item.Update();
                }
                // They are also saved under the order's own server, unless that server is the
                // console terminal (compared ignoring case), which was already written above.
                if(App.ConsoleTerminal == null || !CurrentSalesOrder.Server.Equals(App.ConsoleTerminal.TerminalNumber, StringComparison.CurrentCultureIgnoreCase)) {
                    itemClone.Server = CurrentSalesOrder.Server;
                    itemClone.Save();
                    item.Server = CurrentSalesOrder.Server;
                    item.Update();
                }
                CurrentSalesOrder.Items.Add(itemClone);
            }
            try {
                item.Server = CurrentSalesOrder.Server;
                // After the item is deleted, a slip order is built from a copy of the order plus a
                // copy of the deleted item marked unsent, recorded under the acting user.
                if(DeleteItem(CurrentSalesOrder, item, user.Id)) {
                    List<string> PrintedForDeleted = new List<string>();
                    SalesOrder delOrder = CurrentSalesOrder.Clone();
                    SalesOrderItem itemClone = item.Clone();
                  
                    // Recalling an all-you-can-eat item lowers the order's headcount by the item's
                    // quantity.
                    if(item.IsAllYouCanEat) {
                        CurrentSalesOrder.NumberOfPeople -= Convert.ToInt32(item.Quantity);
                    }
                    
                    delOrder.ActionUserID = user.Id;
                    itemClone.SetSentStatus(false);
                    delOrder.Items.Add(itemClone);

                    // RecallReceipt.Style defaults to 3: 0 prints no slip, 1 the customer list, 2
                    // the kitchen list, 3 both. PrintedForDeleted collects the printers already
                    // used so one printer is not printed twice.
                    var v1 = BELVANIA.Business.AppConfiguration.GetValue("RecallReceipt.Style", 3);
                    BELVANIA.Business.Utility.WriteLog("单号:" + delOrder.Id + " 退品：" + itemClone.ProductName + " 通知厨房：" + PrintedForDeleted.Count.ToString(), "退品单");
                    BELVANIA.Business.Utility.WriteLog("RecallReceipt.Style:" + v1.ToString(), "退品单");
                    switch (v1)
                    {
                        case 0:
                            //不打印退单
                            break;
                        case 1:
                            //打印退菜单
                            PrintRecallCustomerList(PrintedForDeleted, delOrder);
                            break;
                        case 2:
                            //打印地喱单
                            PrintRecallKitchenList(PrintedForDeleted, delOrder);
                            break;
                        case 3:
                            //打印退菜单+地喱单
                            PrintRecallCustomerList(PrintedForDeleted, delOrder);
                            PrintRecallKitchenList(PrintedForDeleted, delOrder);
                            break;
                    }

					// With kitchen recall printing on but no printer mappings, false is returned;
					// the deletion above has already been saved by then.
					if (App.FlagPrintRecallToKitchen) {
						if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0) {
							return false;
						}
                        BELVANIA.Business.Utility.WriteLog("单号:" + delOrder.Id + " 退品：" + itemClone.ProductName, "退品单");
                        // The slip is split by printer, each line is marked deleted under the
                        // acting user with reason code 1, and each part is printed as a deletion
                        // ticket.
                        List<SalesOrder> Orders = delOrder.SplitByPrinter(App.PrintMode());
						foreach (SalesOrder order in Orders) {
							foreach (SalesOrderItem item2 in order.Items) {
								item2.SetDeletedStatus(true, user.Id, 1);
							}
							order.FlagBeDeleted = true;
							Order.PrintItemListForDeleteItem(PrintedForDeleted, order, order.Items);
						}
                        
					}
                    // Only interactive recalls (Qty below 10000) clear the floor-plan flag and
                    // raise the add flag.
                    if (Qty < 10000) {
                        Commom.IsExitToFloorPlan = false;
                        Item.IsAddNew = true;
                    }
                }
                // Priority is put back to the value it had on entry.
                CurrentSalesOrder.Priority = tmpPriority;
                if(CurrentSalesOrder.Items.Count < 1) {
                    Utility.WriteLog(item.SalesOrderID, "recall All Item : ");
                }
            }
            catch(Exception ex) {
                // Errors are shown only for interactive recalls. The method returns true after an
                // error, and also when DeleteItem reports failure.
                if(Qty < 10000)
                App.POSError(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// 打印地喱单
        /// </summary>
        /// <param name="PrintedForDeleted"></param>
        /// <param name="delOrder"></param>
        private static void PrintRecallKitchenList(List<string> PrintedForDeleted, SalesOrder delOrder)
        {
            // Uses the first mapping whose logic printer is flagged to print the item list on the
            // kitchen printer, unless that physical printer is already in PrintedForDeleted.
            PrinterMapping mapping1 = App.POS.PrinterMappings.Find(d => d.LogicPrinter.FlagPrintItemListByKitchenPrinter);
            if (mapping1 != null && mapping1.LogicPrinter != null)
            {
                if (PrintedForDeleted.Contains(mapping1.LogicPrinter.PhysicalPrinter))
                {
                    Utility.WriteLog("出品单与地喱单 设置成了同一个打印机:" + mapping1.LogicPrinter.PhysicalPrinter, "退品单");
                }
                else
                {
                    Utility.WriteLog("地喱单 打印机:" + mapping1.LogicPrinter.PhysicalPrinter + " 菜品：" + delOrder.Items[0].ProductName, "退品单");
                    App.PrintEnginee.PrintByRecallForList(delOrder, mapping1);
                    PrintedForDeleted.Add(mapping1.PhysicalPrinter);
                }
            }
        }

        /// <summary>
        /// 打印退菜单出品单
        /// </summary>
        /// <param name="PrintedForDeleted"></param>
        /// <param name="delOrder"></param>
        private static void PrintRecallCustomerList(List<string> PrintedForDeleted, SalesOrder delOrder)
        {
            PrinterMapping mapping1 = null;
            // The table's own product-list printer is tried first, then the first mapping flagged
            // to print the item list on the customer printer.
            if (delOrder != null && delOrder.TableID > 0)
            {
                Table table = new Table().Get(delOrder.TableID);
                if (table != null && table.ProductListPrinterID > 0)
                    mapping1 = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == table.ProductListPrinterID);
            }
            if (mapping1 == null)
                mapping1 = App.POS.PrinterMappings.Find(d => d.LogicPrinter.FlagPrintItemListByCustomerPrinter);
            if (mapping1 != null && mapping1.LogicPrinter != null)
            {
                if (PrintedForDeleted.Contains(mapping1.LogicPrinter.PhysicalPrinter))
                {
                    Utility.WriteLog("出品单与确认单 设置成了同一个打印机:" + mapping1.LogicPrinter.PhysicalPrinter, "退品单");
                }
                else
                {
                    Utility.WriteLog("确认单 打印机:" + mapping1.LogicPrinter.PhysicalPrinter + " 菜品：" + delOrder.Items[0].ProductName, "退品单");
                    App.PrintEnginee.PrintByRecallForList(delOrder, mapping1);
                    PrintedForDeleted.Add(mapping1.PhysicalPrinter);
                }

            }
        }

		/// <summary>
		/// A null user fails. The user's recall amount comes from spGetRecallAmount and stays 0
		/// when it cannot be parsed. The limit is the highest RecallAmountLimit over all the user's
		/// roles. Example: roles with 100 and 200 give 200, and an amount of 200 already blocks.
		/// </summary>
		private static bool CheckRecallRole(ref User DelOrderUser, string ProductName) {
			if (DelOrderUser == null) {
				return false;
			}
			decimal RecallAmount = 0;
            try
            {
                using (SqlConnection connection = new SqlConnection(App.ConsoleTerminal.ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;
                    cmd.CommandText = "spGetRecallAmount";
                    cmd.CommandType = CommandType.StoredProcedure;
                    using (SqlCommand command = cmd)
                    {
                        command.Parameters.Add(new SqlParameter("@UserID", DelOrderUser.Id));
                        connection.Open();
                        object o = command.ExecuteScalar();
                        command.Dispose();
                        if (o != null)
                        {
                            decimal.TryParse(o.ToString(), out RecallAmount);
                        }

                    }
                    connection.Close();
                    connection.Dispose();
                }
                bool productAllowed = false;
                bool hasProductLimit = false;
                decimal RecallAmountLimit = 0;
                foreach (Role role in DelOrderUser.Roles) {
                    if (role.RecallAmountLimit > RecallAmountLimit) {
                        RecallAmountLimit = role.RecallAmountLimit;
                    }
                    // A role with an empty product list allows every product. Lists are split on
                    // CR, LF and comma, trimmed, and names are compared without regard to case.
                    if (role.RecallProducts != null && role.RecallProducts.Length > 0) {
                        // Once one role allows the product, later lists are not parsed, but their
                        // amount limits are still collected.
                        if (!productAllowed) {
                            string[] Products = role.RecallProducts.Split(new char[]
                            {
                                '\n',
                                '\r',
                                ','
                            }, StringSplitOptions.RemoveEmptyEntries);
                            if (Products.Length != 0) {
                                hasProductLimit = true;
                                foreach (string s in Products) {
                                    if (s.Trim().Equals(ProductName, StringComparison.CurrentCultureIgnoreCase)) {
                                        productAllowed = true;
                                        break;
                                    }
                                }
                            }
                        }
                    } else {
                        productAllowed = true;
                    }
                }
                // If the limit is used up, or the product is not allowed, another user is asked to
                // authorise and the check runs again for that user. This repeats until a user
                // passes or the prompt is cancelled. The ref parameter hands the final user back
                // to Recall.
                if (RecallAmountLimit > 0) {
                    if (RecallAmount >= RecallAmountLimit) {
                        App.POSInfo(string.Format("{0} 的退款额度 ￥{1} 已用完了，请与管理员联系", DelOrderUser.FullName, RecallAmountLimit));
                        DelOrderUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Recall");
                        if (DelOrderUser != null) {
                            return CheckRecallRole(ref DelOrderUser, ProductName);
                        }
                        return false;
                    }
                }
                if (hasProductLimit && !productAllowed) {
                    App.POSInfo(string.Format("{0} 没有权限取消此产品!", DelOrderUser.FullName));
                    DelOrderUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Recall");
                    if (DelOrderUser != null) {
                        return CheckRecallRole(ref DelOrderUser, ProductName);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "CheckRecallRole");
                App.POSError(ex.Message);
                return false;
            }
			return true;
		}


		/// <summary>
		/// Confirms and recalls several items at once. It needs Recall permission or an authorising
		/// user, then shows a confirmation with all the item names and their total. It can
		/// optionally print recall tickets, then deletes each item. The result is true if at least
		/// one deletion was saved.
		/// </summary>
		public static bool Recall(SalesOrder CurrentSalesOrder, List<SalesOrderItem> items) {
            bool result = false;
            User user = App.CurrentUser;
            if(!App.HasPermission("Recall", BELVANIA.Business.PermissionType.Exec)) {
                user = BELVANIA.Forms.FrmOperationAuth.GetUser("Recall");
            }
            if(user == null) {
                return result;
            }
            // Item names are joined with a leading comma that Remove drops. An empty list makes
            // Remove throw, so items must hold at least one item.
            StringBuilder sItem = new StringBuilder();
            decimal Amount = 0;
            List<SalesOrderItem> clone = new List<SalesOrderItem>();
            foreach(SalesOrderItem item in items) {
                SalesOrderItem order = item.Clone();
                sItem.Append(',').Append(order.ProductName);
                Amount += order.SalesAmount;
                order.SetSentStatus(false);
                clone.Add(order);
            }
            sItem = sItem.Remove(0, 1);
            string strTitle = Language.Get("RecallItemConfirmation", "Recall Item Confirmation");
            StringBuilder strText = new StringBuilder();
            strText.AppendFormat("{0} : {1}\r\n", Language.Get("Item","Item"), sItem);
            // The total is formatted as currency in the current culture.
            strText.AppendFormat("{0} : {1}\r\n", Language.Get("Amount", "Amount"), Amount.ToString("C2"));
            strText.AppendFormat("{0} : {1}\r\n", Language.Get("User", "User"), user.FullName);
            strText.AppendFormat("\r\n{0}", Language.Get("Doyouwanttorecalltheseitems", "Do you want to recall this item?"));
            InfoForm t3 = new InfoForm(strTitle, strText.ToString(), InformationType.WarnAndConfirm);
            if(t3.ShowDialog() == DialogResult.Cancel) {
                t3.Dispose();
                return result;
            }else {
                t3.Dispose();
            }
            // With audit logging on, the reason dialog is built from the first item only; Cancel
            // returns false before anything is printed or deleted.
            if(App.AuditlogEnabled) {
                string Reason = string.Empty;
                if(Reason.Length < 1) {
                    BELVANIA.AuditLog.AuditLog reasons = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.RecallItem, user.Id, items[0].ProductName, CurrentSalesOrder.Id, items[0].GUID,
                                                                           items[0].ProductID, items[0].SalesAmount);
                    if(reasons.ShowDialog() != DialogResult.OK) {
                        return result;
                    }
                    Reason = reasons.GetComment;
                    reasons.Dispose();
                }else {
                    BELVANIA.AuditLog.AuditLog reasons = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.RecallItem, user.Id, items[0].ProductName, CurrentSalesOrder.Id, items[0].GUID, items[0].ProductID, items[0].SalesAmount);
                    reasons.SaveAuditLog(Reason);
                    reasons.Dispose();
                }
            }
            try {
                // Recall tickets use copies of the items marked unsent, placed in a copy of the
                // order and split by printer. Parts with no items are skipped, and a part without
                // a mapped printer is reported. With no mappings at all, false is returned before
                // any item is deleted.
                if(App.FlagPrintRecallToKitchen) {
                    if(App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0) {
                        return false;
                    }
                    SalesOrder CloneOrder = CurrentSalesOrder.Clone();
                    CloneOrder.Items.Clear();
                    CloneOrder.Items = clone;
                    List<SalesOrder> printorders = CloneOrder.SplitByPrinter(App.PrintMode());
                    Utility.WriteLog(string.Format("Print the sales order({0})[{1}] to the kitchen.", CloneOrder.Id, printorders.Count), "Recall");
                    foreach(SalesOrder order in printorders) {
                        if(order.Items.Count == 0) {
                            continue;
                        }
                        int PrinterID = order.PrinterId;
                        if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == PrinterID)) {
                            PrinterMapping mapping =
                                App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == PrinterID);
                            App.PrintEnginee.PrintByRecall(order, mapping);
                        }else {
                            string msg =
                                string.Format(
                                    Language.Get("TheorderfailedtoprinttokitchenNOTsetaprinter", "The order {0} failed to print to kitchen,NOT set a printer."),
                                    order.Id);
                            Utility.WriteErrorLog(msg, "Recall");
                            App.POSInfo(msg);
                        }
                    }

                }
                // Each item is given the order's server before deletion, so it is saved under that
                // server.
                for(int i = 0; i < items.Count; i++) {
                    items[i].Server = CurrentSalesOrder.Server;
                    if(DeleteItem(CurrentSalesOrder, items[i], user.Id)) {
                        result = true;
                    }
                }
            }
            catch (Exception Ex){
                App.POSError(Ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Acts on the item selected on the POS screen. A sent item goes to an interactive Recall
        /// of the whole-or-ask kind (Qty 0). Combo parts and modifiers are refused with false.
        /// Other items are removed after an optional confirmation. True is returned in every other
        /// case, including a declined confirmation or no selection.
        /// </summary>
        public static bool DeleteItem(SalesOrder CurrentSalesOrder) {
            SalesOrderItem CurrentSalesOrderDetailItem = App.POS.CurrentSelectedOrderDetailItem;
            if(CurrentSalesOrderDetailItem != null) {
                if(CurrentSalesOrderDetailItem.FlagSentToKitchen) {
                    Recall(CurrentSalesOrder, CurrentSalesOrderDetailItem, 0);
                    return true;
                } else if((CurrentSalesOrderDetailItem.Type & ProductType.InCombo) == ProductType.InCombo) {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndCanTBeDeleted",
                                            BELVANIA.Properties.Resources.TheSelectedItemIsBelongToAComboAndCanTBeDeleted));
                    return false;
                }
                else if(CurrentSalesOrderDetailItem.FlagIsModifier) {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndCanTBeDeleted",
                                            BELVANIA.Properties.Resources.TheSelectedItemIsAModifierAndCanTBeDeleted));

                    return false;
                }
                bool EnableConfirmationForCancelItem = AppConfiguration.GetValue("EnableConfirmationForCancelItem", false);
                var rel = true;
                if(EnableConfirmationForCancelItem) {
                    string mes = Language.Get("ConfirmDeletingTheBelowItem",BELVANIA.Properties.Resources.ConfirmDeletingTheBelowItem)
                                + App.POS.CurrentSelectedOrderDetailItem.ProductName;
                    rel = App.POSConfirm(mes);
                }
                if(rel) {
                    // The item is removed from the order only if the order contains it, and totals
                    // are recalculated then; the item list entry is removed either way.
                    if(CurrentSalesOrder.Items.Contains(CurrentSalesOrderDetailItem)) {
                        CurrentSalesOrder.RemoveOrderItem(CurrentSalesOrderDetailItem);
                        CurrentSalesOrder.calculate();
                    }
                    Order.DeleteItemList(CurrentSalesOrderDetailItem);
                    if(CurrentSalesOrderDetailItem.RelatedSalesOrder.Items.Count < 1) {
                        Utility.WriteLog(CurrentSalesOrderDetailItem.SalesOrderID, "Delete All Item: ");
                    }
                    App.POS.CurrentSelectedOrderDetailItem = null;
                    App.POS.CurrentSelectedOrderDiscountItem = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Marks the item deleted with reason code 5 and takes it off the order before saving.
        /// Success needs the item update and the order update each to report at least one row;
        /// otherwise false comes back, and the in-memory removal stays.
        /// </summary>
        private static bool DeleteItem(SalesOrder CurrentSalesOrder, SalesOrderItem item, int Userid) {
            bool deleteItemSuccess = false;
            item.SetDeletedStatus(true, Userid, 5);
            CurrentSalesOrder.RemoveOrderItem(item);
            if(new Item().Update(item) > 0) {
                if(new Order().Update(CurrentSalesOrder) > 0) {
                    App.CheckRestrictionForDeletedItem(item);
                    App.POS.CurrentSelectedOrderDetailItem = null;
                    App.POS.CurrentSelectedOrderDiscountItem = null;
                    deleteItemSuccess = true;
                }
            }
            return deleteItemSuccess;
        }

        public static void SelectEmployee() {
            // The chosen user becomes the server user only on OK; Cancel keeps the current one.
            FrmSelectEmployee Emp = new FrmSelectEmployee();
            if(Emp.ShowDialog() == DialogResult.OK) {
                App.ServerUser = Emp.SelectedUser;
            }
            Emp.Dispose();
        }

        public static void ChangeUser() {
            FrmSalesUser SalesUser = new FrmSalesUser(0);
            if(SalesUser.ShowDialog() == DialogResult.OK) {
                App.ServerUser = SalesUser.SelectedUser;
            }
            SalesUser.Dispose();

        }
        /// <summary>
        /// 检查组合套餐
        /// </summary>
        /// <param name="CurrentSalesOrder"></param>
        /// <returns></returns>
        private static bool CheckProductRelation(SalesOrder CurrentSalesOrder) {
            // Checks that each related child product is covered by enough parent products. It
            // passes when the console is unreachable, when no relation rows exist, or when any
            // error occurs. The relation table is cached under "ProductRelation" only after a load
            // with no error.
            if(!App.ConsoleTerminal.Connectable) return true;
            Utility.WriteLog("start to check relation product....", "Send.CheckProductRelation");
            try {
                DataTable table = new DataTable();
                string key = "ProductRelation";
                object o = Cache.Get(key);//检查是否已经加载入缓存
                if(o == null) {
                    Utility.WriteLog("Get relation products.... ", "Send.CheckProductRelation");
                    BELVANIA.Data.SqlServer sql = new SqlServer();
                    SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber,
                                                                                    "POS.CheckProductRelation");
                    if(conn != null) {
                        sql.Connection = conn;
                        sql.CmdText = "select * from [dbo].[ProductRelation]";
                        table = sql.GetTable();
                        BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                        if(sql.Error.Length == 0) {
                            Utility.WriteLog("Get relation products is ok...", "Send.CheckProductRelation");
                            Cache.Set(key, table);
                        }
                    }
                }else {
                    table = (DataTable)o;
                }
                if(table == null || table.Rows.Count < 1) {
                    Utility.WriteLog("Cannot find any relation product...", "Send.CheckProductRelation");
                    return true; //如果套餐不存在，就不需要检查。
                }
                List<int> ID = new List<int>();
                // For each start position, the inner loop takes the first product from there on,
                // including combo selections, that has rows in the relation table, and adds up the
                // quantity counted for it. That quantity is then checked against the order's
                // parent items.
                for(int i = 0; i < CurrentSalesOrder.Items.Count; i++) {
                    int ChildProductID = 0;
                    DataRow[] ParentProduct = null;
                    decimal qty = 0;
                    for(int j = i; j < CurrentSalesOrder.Items.Count; j++) {
                        SalesOrderItem item = CurrentSalesOrder.Items[j];
                        CheckChildProduct(table, item, ref ChildProductID, ref qty, ref ParentProduct, ref ID);
                        foreach(SalesOrderItem childItem in item.ComboSelectionItems) {
                            CheckChildProduct(table, childItem, ref ChildProductID, ref qty, ref ParentProduct, ref ID);
                        }
                    }
                    if(ParentProduct != null && ParentProduct.Length > 0) {

                        // When coverage fails, the user may Cancel to go back and add the parent
                        // item (false), or press OK and have a user with Present permission
                        // approve (true only if one does).
                        if(!CheckParentProduct(CurrentSalesOrder, ParentProduct, qty)) {
                            Product CurrentProduct = new Product().Get(ChildProductID);
                            StringBuilder s =new StringBuilder();
                            string strTitle =Language.Get("WarmPrompt", "Warm Prompt");

                            s.AppendFormat(Language.Get("Youselecttheitem","You select the item") + " <{0}>." + "\r\n", CurrentProduct.Name);
                            s.AppendLine(Language.Get("ClickCancel", "Click Cancel"));
                            s.AppendFormat("--- " + Language.Get("Selecttherelationitem", "Select the relation item .") + "\r\n");
                            s.AppendLine(Language.Get("ClickOK", "Click OK"));
                            s.AppendLine("--- " + Language.Get("Enterthepassword", "Enter the password."));
                            InfoForm t3 = new InfoForm(strTitle, s.ToString(), InformationType.Confirm);
                            if(t3.ShowDialog() == DialogResult.Cancel) {
                                t3.Dispose();
                                return false;
                            }
                            t3.Dispose();
                            if(CheckPermission("Present") == null) {
                                return false;
                            }
                        }
                    }
                }
            }
            catch(Exception ex) {
                Utility.WriteLog("CheckProductRelation Error:" + ex.Message, "Send.CheckProductRelation");
            }
            Utility.WriteLog("Finished to Check Relation Product", "Send.CheckProductRelation");
            return true;
        }
        private static void CheckChildProduct(DataTable dt, SalesOrderItem item, ref  int ChildProductID, ref decimal qty,  ref DataRow[] ParentProduct,  ref List<int> ID) {
            // Until a child product with relation rows is found, each item is tried as the child
            // and its quantity is counted; once one is found, only items of that same product add
            // to the quantity.
            if(ParentProduct == null || ParentProduct.Length == 0) {
                if(ID.Contains(item.ProductID))
                    return;
                ChildProductID = item.ProductID;
                ParentProduct = dt.Select("ChildProductID=" + ChildProductID);
                if(ParentProduct != null || ParentProduct.Length != 0) {
                    qty += item.Quantity;
                }
            }else {
                if(ChildProductID == item.ProductID) {
                    qty += item.Quantity;
                }
            }
        }

        /// <summary>
        /// Adds up, for each parent product listed in the relation rows, the quantity ordered
        /// (items and combo selections) together with its ParentProductQty and ChildProductQty.
        /// Each parent allows ChildQty × ordered ÷ ParentQty children. Example: ratio 1:2 with 3
        /// parents allows 6, so 7 children fail.
        /// </summary>
        private static bool CheckParentProduct(SalesOrder CurrentSalesOrder, DataRow[] ParentProduct, decimal CurrentChildQty) {
            Dictionary<int,List<decimal>> dic=new Dictionary<int, List<decimal>>();
            foreach(SalesOrderItem item in CurrentSalesOrder.Items) {
                for(int i = 0; i < ParentProduct.Length; i++) {
                    // A "0" prefix turns an empty column into 0. A ParentProductQty of 0 then
                    // throws on division, and CheckProductRelation catches that and passes.
                    int ParentID = Convert.ToInt32("0" + ParentProduct[i]["ParentProductID"]);
                    if(item.ProductID == ParentID) {
                        if(dic.ContainsKey(ParentID)) {
                            List<decimal> l = dic[ParentID];
                            l[2] += item.Quantity;
                        }else{
                        List<decimal> l=new List<decimal>();
                            l.Add(Convert.ToDecimal("0" + ParentProduct[i]["ParentProductQty"]));
                            l.Add(Convert.ToDecimal("0" + ParentProduct[i]["ChildProductQty"]));
                            l.Add(item.Quantity);
                        dic.Add(ParentID, l);
                        }
                        break;
                    }
                }
                foreach(SalesOrderItem childItem in item.ComboSelectionItems) {
                    for(int i = 0; i < ParentProduct.Length; i++) {
                        int ParentID = Convert.ToInt32("0" + ParentProduct[i]["ParentProductID"]);
                        if(childItem.ProductID == ParentID) {
                            if(dic.ContainsKey(ParentID)) {
                                List<decimal> l = dic[ParentID];
                                l[2] += childItem.Quantity;
                            } else {
                                List<decimal> l = new List<decimal>();
                                l.Add(Convert.ToDecimal("0" + ParentProduct[i]["ParentProductQty"]));
                                l.Add(Convert.ToDecimal("0" + ParentProduct[i]["ChildProductQty"]));
                                l.Add(childItem.Quantity);
                                dic.Add(ParentID, l);
                            }
                            break;
                        }
                    }
                }
            }
            decimal Qty = 0;
            foreach(List<decimal> l in dic.Values) {
                Qty += ((l[1] * l[2]) / l[0]);
            }
            return Qty >= CurrentChildQty;
        }

        /// <summary>
        /// Returns the current user when they hold the permission, otherwise the user approved in
        /// the authorisation form, or null when none is.
        /// </summary>
        private static User CheckPermission(string PermissionName) {
            User user = null;
            if(!App.HasPermission(PermissionName, BELVANIA.Business.PermissionType.Exec)) {
                user = BELVANIA.Forms.FrmOperationAuth.GetUser(PermissionName);
            }else {
                user = App.CurrentUser;
            }
            return user;
        }

        public static void ChangeButtonBackColor(Button Btn, ProductCategory CurCat, System.Drawing.Color selectedButtonBackColor) {
            try {
                // Blinking is on unless CategoryButtonBlinkBySelected is set false.
                if(!AppConfiguration.GetValue("CategoryButtonBlinkBySelected", true)) {
                    return;
                }
                if(Btn != null) {
                    ProductCategory tmpCat = Btn.Tag as ProductCategory;
                    // Only a button whose Tag is a category, and matches CurCat or CurCat is null,
                    // changes. Light gray switches to the selected colour; any other colour is
                    // stored in CurrentColor and replaced by light gray. The font is made bold
                    // each time.
                    if(tmpCat != null && (CurCat == null || tmpCat.Id == CurCat.Id)) {
                        if(Btn.BackColor == Color.LightGray) {
                            Btn.BackColor = selectedButtonBackColor;
                        }else {
                            CurrentColor = Btn.BackColor;
                            Btn.BackColor = Color.LightGray;
                        }
                        Btn.Font = new System.Drawing.Font(Btn.Font, System.Drawing.FontStyle.Bold);
                    }
                }
            }
            catch {
            }
        }
		/// <summary>
		/// 获取菜品名称
		/// </summary>
		/// <param name="product"></param>
		/// <returns></returns>
		public string GetProductName(Product product) {
            // For menu language 2, the second-language short (kitchen print) name is used when
            // enabled and non-empty, else Name2. If that is empty, the primary short name or Name
            // is used. "&" is doubled so WinForms shows a literal ampersand rather than a
            // mnemonic.
            string Name = string.Empty;
            if(product != null) {
                bool EnableSortName = AppConfiguration.GetValue("POSOrderingIsShowSortProductName", true);
                if(Cache.MenuLanguageType == 2) {
                    if(EnableSortName && product.KitchenPrintName2.Length > 0) {
                        Name = product.KitchenPrintName2.Replace("&", "&&");
                    }else {
                        Name = product.Name2.Replace("&", "&&");
                    }
                    if(Name.Length > 0) {
                        return Name;
                    }
                }
                if(EnableSortName && product.KitchenPrintName.Length > 0) {
                    Name = product.KitchenPrintName.Replace("&", "&&");
                }else {
                    Name = product.Name.Replace("&", "&&");
                }
            }
            return Name;
        }
		/// <summary>
		/// 获取菜品类别
		/// </summary>
		/// <param name="productCategory"></param>
		/// <returns></returns>
		public string GetProductCategoryName(ProductCategory productCategory) {
            // Menu language 2 uses the category's Name2 when it is non-empty; otherwise the
            // primary name is used. "&" is doubled for display.
            string Name = string.Empty;
            if(productCategory != null) {
                if(Cache.MenuLanguageType == 2) {
                    if(productCategory.Name2.Length > 0) {
                        Name = productCategory.Name2.Replace("&", "&&");
                    }
                    if(Name.Length > 0) {
                        return Name;
                    }
                }
                Name = productCategory.Name.Replace("&", "&&");
            }
            return Name;
        }
		/// <summary>
		/// The lock states SetOrderLockStatus takes: 0 free, 1 being ordered (split bill uses 2 while it checks out).
		/// </summary>
		public enum OrderLock
		{
			Unlock = 0,
			Lock = 1
		}
		/// <summary>
		/// 锁台
		/// </summary>
		/// <param name="Order"></param>
		/// <param name="Status"></param>
		public void SetOrderLockStatus(SalesOrder Order, int Status)
		{
		}
        public bool ChangeSeatNumber(SalesOrder Order)
        {
            // The seat dialog starts at the order's MultipleOrderNumber, or 0 with no order. On OK
            // the shared number and the order are set; an order already sent is saved at once,
            // while an unsent one picks the number up when Send copies it.
            int SeatIndex = Order == null ? 0 : Order.MultipleOrderNumber;
            FrmSeatID dlg = new FrmSeatID(SeatIndex);
            if(dlg.ShowDialog() == DialogResult.OK) {
                App.MultOrderNumber = dlg.SeatNumber;
                if(Order != null) {
                    Order.MultipleOrderNumber = App.MultOrderNumber;
                    if(Order.FlagSentToKitchen) {
                        new Order().Save(Order);
                    }
                }
                dlg.Dispose();
                return true;
            }else {
                dlg.Dispose();
                return false;
            }

        }

        public static List<Table> GetPartyTableList(string s) {
            List<Table> tables = new List<Table>();
            // Splits a comma-separated Id list, skipping empty parts. Ids not found in App.Tables
            // are left out and repeated Ids are added again. Example: "3,5,,9" gives tables 3, 5
            // and 9 when they exist. A part that is not a number makes Convert.ToInt32 throw.
            string[] str = s.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            if(str.Length>0) {
                foreach(string s1 in str) {
                    int id = Convert.ToInt32(s1);
                    if(App.Tables.Exists(d => d.Id == id)) {
                        tables.Add(App.Tables.Find(d => d.Id == id));
                    }
                }
            }
            return tables;
        }
    }
}
