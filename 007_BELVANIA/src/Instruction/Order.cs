/*
 * Static command handlers behind the point-of-sale order screen cover reprinting, marking items
 * sent, repeating rounds, hold times, user changes, reopening checks, tips, party bookings,
 * customer selection and a prize-discount draw. The static ItemLists buffer collects unsent items
 * from AddRound, Repeat and AddItemList until PrintItemList routes them to customer-list, product
 * and kitchen printers and then empties it. The ItemListing flag makes a second PrintItemList call
 * wait while one is printing. PartyDatas holds the party row set by PartyOrder or GetPartyByOrder,
 * and it makes PrintItemList scale quantities by the party's table count. The deletion printers
 * share a list of physical printer names so that each physical printer gets at most one cancel or
 * recall slip per pass. Most handlers return 1 on success, 0 when there is nothing to do or the
 * user cancels, and -1 after logging an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.POS;
using System.Data;

using Print;
using BELVANIA.ConnectionPool;
using BELVANIA.PrintEnginee;
using System.IO;
using System.Threading;
using BELVANIA.Data;
using System.Data.SqlClient;
namespace BELVANIA.Instruction
{
    /// <summary>
    /// Static handlers sit beside three instance methods, Update, Save and PrintChangeTableList.
    /// Static code that needs the two-store write calls new Order().Update(...).
    /// </summary>
    public class Order
    {
        /// <summary>
        /// One buffer is shared by all orders for the whole process. AddItemList(item) stores
        /// clones in it, while AddItemList(list) stores the given objects.
        /// PrintItemList(SalesOrder) empties it after printing, and also empties it when called
        /// with a null order.
        /// </summary>
        static List<SalesOrderItem> ItemLists = new List<SalesOrderItem>();

        /// <summary>
        /// PrintItemList(order, items) sets this flag to true for as long as it runs, and its catch
        /// block resets it. PrintItemList(SalesOrder) polls the flag before it prints.
        /// </summary>
        public static bool ItemListing = false;
        /// <summary>
        /// The row provides OrderName and TableIDs to PrintItemList. It stays set until PartyOrder
        /// or GetPartyByOrder replaces it.
        /// </summary>
        public static System.Data.DataRow PartyDatas = null;
        #region 重印
        /// <summary>
        /// Reprints an order on the kitchen and receipt path without changing the sent state of the
        /// caller's items. The work is done on a cloned order whose cloned items are marked unsent
        /// and whose FlagReprinted is true. Returns 0 when the order is null, when authorisation is
        /// refused or when the priority prompt is cancelled. Returns -1 on an exception.
        /// </summary>
        public static int Reprint(SalesOrder Order)
        {
			if (Order == null) return 0;
            
            try
            {
                User AuthorUser = App.CurrentUser;
                // A user without the Reprint launch permission needs another user to authorise the
                // reprint. If the auth dialog returns null, the method returns 0.
                if (!App.HasPermission("Reprint", PermissionType.Launch))
                {
                    AuthorUser = Forms.FrmOperationAuth.GetUser("Reprint Order");
                }
                if (AuthorUser == null)
                {
                    return 0;
                }
                // Each item is cloned and its sent status cleared, so the printing path sees every
                // line as new.
                List<SalesOrderItem> lstItem = new List<SalesOrderItem>();
                foreach (SalesOrderItem soi in Order.Items)
                {
                    SalesOrderItem item = soi.Clone();
                    item.SetSentStatus(false);
                    lstItem.Add(item);
                }                
                SalesOrder newOrder = Order.Clone();
                newOrder.Items = lstItem;
                newOrder.FlagReprinted = true;
                // The priority prompt appears only when the order has no priority text and
                // FlagReprintAutoDisplayPriorityMessage is true (the default is true). The chosen
                // text goes onto the clone. Cancelling the prompt stops the reprint.
                if (Order.Priority.Length< 1 && AppConfiguration.GetValue("FlagReprintAutoDisplayPriorityMessage", true))
                {
                    if (Priority(newOrder) == 0)
                    {
                        return 0;
                    }
                }
                
                // The clone, not Order, is handed to App.Printing.
                new App().Printing(newOrder);
                return 1;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("Reprint Order {0}, Error:{1}", Order.Id, ex.Message), "Instruction.Order.Reprint");
                return -1;
            }
        }
        #endregion

		#region MarkSent
        /// <summary>
        /// Marks every item of the order, and every item buffered in ItemLists, as sent. It then
        /// flags the order as sent to the kitchen and saves it through App.POS. The buffered items
        /// need their own call because they are separate clones of the order lines. Returns 0 for a
        /// null order and -1 when an exception is logged.
        /// </summary>
        public static int MarkSent(SalesOrder Order)
		{
			if (Order==null) return 0;

			try
			{
				foreach (SalesOrderItem item in Order.Items)
				{
				    item.SetSentStatus(true);
				}
                foreach (SalesOrderItem item in ItemLists)
                {
                    item.SetSentStatus(true);
                }
                // These global flags in Commom and Item are set before the save, so they already
                // hold their new values while SalesOrderSave runs.
                BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                Item.IsAddNew = true;
                Order.FlagSentToKitchen = true;                
                // FlagSentToKitchen is set before this save, so the saved order carries it.
                new App.POS().SalesOrderSave(Order);
				return 1;
			}
			catch(Exception ex) 
			{
				Utility.WriteErrorLog(string.Format("MarkSent Order {0}, Error:{1}",Order.Id, ex.Message),"Instruction.Order.MarkSent");
				return -1;
			}
		}

        /// <summary>
        /// Finds the buffered entry by GUID and marks it sent. If the buffer holds no matching
        /// entry, nothing happens.
        /// </summary>
        public static void MarkSentItemList(SalesOrderItem Item)
        {
            SalesOrderItem so = ItemLists.Find(new Predicate<SalesOrderItem>(p => p.GUID == Item.GUID));
            if (so != null)
            {
                so.SetSentStatus(true);
            }

        }

        #endregion

        #region AddRound
        /// <summary>
        /// Repeats the latest round. The round number is the highest OrderingNumber among the
        /// items, or 0 when the order is empty. Every item in that round is cloned with a new GUID,
        /// marked unsent, appended to the order and buffered for item-list printing. For example,
        /// OrderingNumber values 1, 2, 2 give lastRound 2, and two clones are added. An empty order
        /// adds nothing and still returns 1.
        /// </summary>
        public static int AddRound(SalesOrder Order)
        {
            if (Order == null) return 0;
            try
            {
                int lastRound = 0;
                foreach (SalesOrderItem item in Order.Items)
                {
                    if (item.OrderingNumber > lastRound)
                    {
                        lastRound = item.OrderingNumber;
                    }
                }


                // The clones are collected first, so Order.AddOrderItem never runs while
                // Order.Items is being enumerated.
                List<SalesOrderItem> lstItem = new List<SalesOrderItem>();
                foreach (SalesOrderItem soi in Order.Items)
                {
                    if (soi.OrderingNumber == lastRound)
                    {
                        SalesOrderItem item = soi.Clone();
                        // A fresh GUID makes AddItemList add each clone as a new buffer entry.
                        // With the old GUID, AddItemList would find the source item's entry and
                        // overwrite it.
                        item.ChangeGuid(Guid.NewGuid());
                        item.SetSentStatus(false);
                        lstItem.Add(item);
                    }

                }
                // Each clone is both added to the order and buffered for printing. These two calls
                // are what make a repeated round appear on the next item-list print.
                foreach (SalesOrderItem item in lstItem)
                {
                    Order.AddOrderItem(item);
                    AddItemList(item);
                }
                return 1;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("Repeat Order {0}, Error:{1}", Order.Id, ex.Message), "Instruction.Order.Repeat");
                return -1;
            }
        }
        #endregion

        #region Repeat
        /// <summary>
        /// Like AddRound, but clones every item in the order, whatever its round. For example, an
        /// order with 3 items grows to 6, and the 3 new lines wait in ItemLists as unsent.
        /// </summary>
        public static int Repeat(SalesOrder Order)
        {
            if (Order == null) return 0;
            try
            {
                // Clones are built in a separate list, so Order.AddOrderItem is never called while
                // Order.Items is being enumerated.
                List<SalesOrderItem> lstItem = new List<SalesOrderItem>();
                foreach (SalesOrderItem soi in Order.Items)
                {
                    SalesOrderItem item = soi.Clone();
                    item.ChangeGuid(Guid.NewGuid());
                    item.SetSentStatus(false);
                    lstItem.Add(item);
                }
                foreach (SalesOrderItem item in lstItem)
                {
                    Order.AddOrderItem(item);
                    AddItemList(item);
                }
                return 1;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("Repeat Order {0}, Error:{1}", Order.Id, ex.Message), "Instruction.Order.Repeat");
                return -1;
            }
        }
        #endregion

		#region HoldTime
        /// <summary>
        /// Shows the hold-time dialog. On confirm, it writes a PrintTime for the whole order into
        /// the HoldTime table and marks every item as held. Cancel returns 0, leaves the database
        /// alone and leaves the items unchanged.
        /// </summary>
        public static int HoldTime(SalesOrder Order)
		{
			try
			{
                // App.PickupOrderPrintTime is swapped for the HoldTimeOrderPrintTime setting
                // (default 10) only while the dialog is open. Both the cancel and the confirm
                // branch restore the saved value.
                int tempPickupOrderPrintTime = App.PickupOrderPrintTime;
                int OrderPrintTime =10;
                OrderPrintTime = AppConfiguration.GetValue("HoldTimeOrderPrintTime", OrderPrintTime);
                App.PickupOrderPrintTime = OrderPrintTime;
                TakeOutConfirm frm = new TakeOutConfirm(BELVANIA.Language.Get("HoldTime", "Hold Time"));
				if (frm.ShowDialog() == DialogResult.Cancel)
				{
                    App.PickupOrderPrintTime = tempPickupOrderPrintTime;
					frm.Dispose();
                    return 0;
				}
				frm.Dispose();
                App.PickupOrderPrintTime = tempPickupOrderPrintTime;
				SqlServer sqldb = new SqlServer();
				// If no pooled connection can be obtained, the database step is skipped. The items
				// are still marked held, and the method returns 1.
				SqlConnection conn = ConnectionPool.ConnectionPool.Get(Order.Server,"SalesOrderDetailDAL.UpdateByGuid");
				if (conn != null)
				{
					sqldb.Connection = conn;                    
                    // Order-level hold rows use HoldType 1 and Guid.Empty as ItemGuid, so each
                    // order has a single row.
                    sqldb.CmdText = @"Update [dbo].[HoldTime] Set [PrintTime]=@PrintTime Where SalesOrderID=@SalesOrderID and ItemGuid=@ItemGuid and HoldType=@HoldType ";
                    // PrintTime is the pickup time minus the offset. For example, a pickup at
                    // 12:30 with the default offset of 10 gives a PrintTime of 12:20.
                    sqldb.Param("@PrintTime", App.PickupTime.AddMinutes(-OrderPrintTime));
                    sqldb.Param("@SalesOrderID", Order.Id, 50);
					sqldb.Param("@ItemGuid", Guid.Empty);
                    sqldb.Param("@HoldType", 1);
					// Update-then-insert: a new row is inserted only when the update touched no
					// rows.
					if (sqldb.Execute() == 0)
					{
                        sqldb.CmdText = "Insert into [dbo].[HoldTime] ([SalesOrderID],[ItemGuid],[PrintTime],[HoldType])values(@SalesOrderID,@ItemGuid,@PrintTime,@HoldType)";
                        sqldb.Param("@SalesOrderID", Order.Id, 50);
                        sqldb.Param("@ItemGuid", Guid.Empty);
                        sqldb.Param("@PrintTime", App.PickupTime.AddMinutes(-OrderPrintTime));
                        sqldb.Param("@HoldType", 1);						
						sqldb.Execute();
					}
					// The connection is closed only on the path where it was obtained.
					ConnectionPool.ConnectionPool.Close(conn);
				}
                foreach (var item in Order.Items)
                {
                    item.SetHoldStatus(true);
                }
				return 1;
			}
			catch(Exception ex) 
			{
				Utility.WriteErrorLog(string.Format("HoldTime Order {0}, Error:{1}",Order.Id, ex.Message),"Instruction.Order.HoldTime");
				return -1;
			}
		}
		#endregion

		#region ChangeUser
		/// <summary>
		/// Applies the chosen user to every item through Item.ChangeUser. The return value is that
		/// of the last item's call, or 0 when the dialog is not confirmed. Orders that are null or
		/// have no items return 0 without showing the dialog.
		/// </summary>
		public static int ChangeUser(SalesOrder Order)
		{
            if (Order == null || Order.Items.Count < 1) return 0;
			int ret = 0;            
			Forms.POS.FrmSalesUser FrmUser= new Forms.POS.FrmSalesUser(BELVANIA.Language.Get("ChangeUser.lblTitle", "Change User"),0);
			if (FrmUser.ShowDialog()==DialogResult.OK)
			{
                foreach (var item in Order.Items)
                {
                    ret = Item.ChangeUser(Order, item, FrmUser.SelectedUser);
                }                
				
			}
			FrmUser.Dispose();
			return ret;
		}
        #endregion

        #region ChangeServerUser
        /// <summary>
        /// Same flow as ChangeUser, but uses Item.ChangeServerUser. The result of the last item's
        /// call is returned, or 0 on cancel.
        /// </summary>
        public static int ChangeServerUser(SalesOrder Order)
        {
            if (Order == null || Order.Items.Count < 1) return 0;
            int ret = 0;
            Forms.POS.FrmSalesUser FrmUser = new Forms.POS.FrmSalesUser(BELVANIA.Language.Get("ChangeServer.lblTitle", "Change Server"), 0);
            if (FrmUser.ShowDialog() == DialogResult.OK)
            {
                foreach (var item in Order.Items)
                {
                    ret = Item.ChangeServerUser(Order, item, FrmUser.SelectedUser);
                }
                
            }
            FrmUser.Dispose();
            return ret;
        }
        #endregion


        #region ChangeSalesUser
        /// <summary>
        /// Sets the order's SalesUserID from the picker. An order already sent to the kitchen is
        /// also updated on the local and console terminals. The returned ret is never changed, so
        /// the method returns 0 in every case.
        /// </summary>
        public static int ChangeSalesUser(SalesOrder Order)
        {
            if (Order == null) return 0;
            int ret = 0;
            Forms.POS.FrmSalesUser FrmUser = new Forms.POS.FrmSalesUser("设置或修改销售员", 0);
            if (FrmUser.ShowDialog() == DialogResult.OK)
            {
                Order.SalesUserID = FrmUser.SelectedUser.Id;
                if (Order.FlagSentToKitchen)
                {
                    Order.Update(App.LocalTerminal.TerminalNumber);
                    Order.Update(App.ConsoleTerminal.TerminalNumber);
                }
            }
            FrmUser.Dispose();
            return ret;
        }
        #endregion

        #region ItemLists
        /// <summary>
        /// Merges one item into the print buffer. If the buffer already holds an entry with the
        /// same GUID, that entry's quantity, discount, amount, to-go flag, options and sub-items
        /// are overwritten. An unsent item with no entry is either buffered as a clone or, if it is
        /// a FreeChoiceCombo, matched against the nested items of buffered lines. An already-sent
        /// item with no entry is ignored.
        /// </summary>
        public static void AddItemList(SalesOrderItem item)
        {
            SalesOrderItem so = ItemLists.Find(new Predicate<SalesOrderItem>(p => p.GUID == item.GUID));
            if (so != null)
            {                
                so.FlagSentToKitchen = item.FlagSentToKitchen;
                so.FlagToGo = item.FlagToGo;
                so.Quantity = item.Quantity;
                so.DiscountID = item.DiscountID;
                so.DiscountAmount = item.DiscountAmount;
                so.SalesAmount = item.SalesAmount; 
                so.Options = item.Options;
                so.ModifierItems = item.ModifierItems;
                so.ComboSelectionItems = item.ComboSelectionItems;
                
            }
            else if (!item.FlagSentToKitchen)
            {
                // A FreeChoiceCombo item is looked for among the combo selections, and then the
                // modifiers, of each buffered line. The first match is updated and the whole loop
                // stops. If nothing matches, the item is not added to the buffer.
                if (item.Type == ProductType.FreeChoiceCombo)
                {
                    foreach (SalesOrderItem soi in ItemLists)
                    {
                        if (soi.ComboSelectionItems.Count > 0)
                        {
                            SalesOrderItem csi = soi.ComboSelectionItems.Find(new Predicate<SalesOrderItem>(p => p.GUID == item.GUID));
                            if (csi != null)
                            {
                                csi.FlagSentToKitchen = item.FlagSentToKitchen;
                                csi.FlagToGo = item.FlagToGo;
                                csi.Quantity = item.Quantity;
                                csi.DiscountID = item.DiscountID;
                                csi.DiscountAmount = item.DiscountAmount;
                                csi.SalesAmount = item.SalesAmount; 
                                csi.Options = item.Options;
                                csi.ModifierItems = item.ModifierItems;
                                csi.ComboSelectionItems = item.ComboSelectionItems;
                                break;
                            }
                        }
                        if (soi.ModifierItems.Count > 0)
                        {
                            SalesOrderItem msi = soi.ModifierItems.Find(new Predicate<SalesOrderItem>(p => p.GUID == item.GUID));
                            if (msi != null)
                            {
                                // Modifier matches get the same fields as combo matches, except
                                // that ModifierItems and ComboSelectionItems are not copied.
                                msi.FlagSentToKitchen = item.FlagSentToKitchen;
                                msi.FlagToGo = item.FlagToGo;
                                msi.Quantity = item.Quantity;
                                msi.DiscountID = item.DiscountID;
                                msi.DiscountAmount = item.DiscountAmount;
                                msi.SalesAmount = item.SalesAmount; 
                                msi.Options = item.Options;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Only ordinary unsent items reach this branch, and they are buffered as
                    // clones.
                    ItemLists.Add(item.Clone());
                }
            }

        }

        public static bool HasItemList()
        {
            return ItemLists.Count > 0;
        }

        /// <summary>
        /// Replaces the whole buffer with the given list. This overload does not clone the items,
        /// unlike the single-item one.
        /// </summary>
        public static void AddItemList(List<SalesOrderItem> items)
        {
            ItemLists.Clear();
            ItemLists.AddRange(items);
        }

        /// <summary>
        /// Removes the first buffered entry whose GUID matches. If there is no match, nothing
        /// changes.
        /// </summary>
        public static void DeleteItemList(SalesOrderItem item)
        {
            SalesOrderItem so = ItemLists.Find(new Predicate<SalesOrderItem>(d => d.GUID == item.GUID));
            if (so != null)
            {
                ItemLists.Remove(so);
            }
        }

        /// <summary>
        /// Removes each item of the list from the buffer through the single-item overload.
        /// </summary>
        public static void DeleteItemList(List<SalesOrderItem> items)
        {
            items.ForEach(d => 
                DeleteItemList(d)
                );
            
        }

        public static void ClearItemList()
        {
            ItemLists.Clear();
        }

        /// <summary>
        /// Prints and then empties the shared buffer for the given order. A null order discards the
        /// buffer and returns 0. An empty buffer returns 1 without printing.
        /// </summary>
        public static int PrintItemList(SalesOrder _Order)
        {
            if (_Order == null)
            {
                ItemLists.Clear();
                return 0;
            }
            if (ItemLists.Count>0)
            {
                int speed = 1;
                // Waits while another print holds ItemListing, for at most 19 rounds of 500 ms,
                // which is about 9.5 seconds. After the last round it prints anyway. DoEvents
                // keeps the UI responsive during the wait.
                while (ItemListing && speed++ <20)
                {
                    Utility.WriteErrorLog("Waiting:" + speed.ToString(), "PrintItemList");
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
                // For a party, the order's Priority becomes the party's OrderName and each
                // buffered quantity is multiplied by the number of party tables. For example, 2
                // units across tables "3,5,8" become 6, and CalculateSelf then recalculates the
                // amounts.
                if (PartyDatas!=null)
                {
                    List<Table> tabs = BELVANIA.POS.Commom.GetPartyTableList(string.Format("{0}", PartyDatas["TableIDs"]));
                    _Order.Priority = PartyDatas["OrderName"].ToString();
                    foreach (SalesOrderItem soi in ItemLists)
                    {
                        soi.Quantity *= tabs.Count;
                        soi.CalculateSelf();
                    }
                    PrintItemList(_Order, ItemLists);
                }
                else
                {
                    PrintItemList(_Order, ItemLists);
                }
                // The buffer is cleared after either branch. Exceptions inside the printing call
                // are caught there, so this line still runs.
                ItemLists.Clear();
            }
            return 1;

        }

        /// <summary>
        /// Routes items to printers and always returns 1 once the guards pass, even when printing
        /// throws. It returns 0 without printing when the order is null, the item list is empty or
        /// no printer mappings exist. Work is done on a clone of the order carrying the given
        /// items. SplitItemList divides them into kitchenItems, which go to customer-list printers,
        /// and pickItems, which go to product and kitchen printers.
        /// </summary>
        public static int PrintItemList(SalesOrder _Order, List<SalesOrderItem> Items)
        {
            if (_Order == null) return 0;
            if (Items.Count < 1) return 0;
            if (App.POS.PrinterMappings.Count < 1) return 0;
            SalesOrder Order = _Order.Clone();
            ItemListing = true;
            try
            {

                List<SalesOrderItem> pickItems = new List<SalesOrderItem>();
                List<SalesOrderItem> kitchenItems = new List<SalesOrderItem>();

                // Maps each logic printer id to two flags, FlagPrintKitchenList at index 0 and
                // FlagPrintCustomerList at index 1. When several mappings share a logic printer
                // id, the first one supplies the flags.
                Dictionary<int, List<bool>> logicPrinterProperties = new Dictionary<int, List<bool>>();
                foreach (var p in App.POS.PrinterMappings)
                {
                    if (!logicPrinterProperties.ContainsKey(p.LogicPrinter.Id))
                    {
                        List<bool> flags = new List<bool>();
                        flags.Add(p.LogicPrinter.FlagPrintKitchenList);
                        flags.Add(p.LogicPrinter.FlagPrintCustomerList);
                        logicPrinterProperties.Add(p.LogicPrinter.Id, flags);
                    }
                }
                Order.Items = Items;
                Order.SplitItemList(logicPrinterProperties, ref pickItems, ref kitchenItems);
                

                if (App.POS.PrinterMappings.Count > 0)
                {
                    // pOrder is reused for every print. Its Items list is swapped per target, so
                    // each call below relies on the assignment made just before it.
                    SalesOrder pOrder = Order.Clone();
                    
                    if (kitchenItems.Count > 0)
                    {
                        pOrder.Items = kitchenItems;

                        // When the table names its own product-list printer and that printer is
                        // mapped, customer lists go only there, plus its configured second
                        // printer. Otherwise they go to every printer flagged
                        // FlagPrintItemListByCustomerPrinter, each with its own second printer.
                        if (pOrder.RelatedTable != null && pOrder.RelatedTable.ProductListPrinterID > 0)
                        {
                            if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == pOrder.RelatedTable.ProductListPrinterID))
                            {
                                PrinterMapping Lp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == pOrder.RelatedTable.ProductListPrinterID);
                                App.PrintEnginee.PrintByCustomerList(pOrder, Lp);
                                // A positive PrintItemListByProductPrinterToSecondPrinter names
                                // another logic printer id, which gets a duplicate only if a
                                // mapping for it exists.
                                if (Lp.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                                {
                                    if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == Lp.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter))
                                    {
                                        Lp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == Lp.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);
                                        App.PrintEnginee.PrintByCustomerList(pOrder, Lp);
                                    }
                                }

                            }
                        }
                        else
                        {
                            List<PrinterMapping> selectLogicPrinters = App.POS.PrinterMappings.FindAll(d => d.LogicPrinter.FlagPrintItemListByCustomerPrinter);

                            foreach (PrinterMapping Lprinter in selectLogicPrinters)
                            {
                                App.PrintEnginee.PrintByCustomerList(pOrder, Lprinter);

                                if (Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                                {
                                    if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter))
                                    {
                                        PrinterMapping Lp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);
                                        App.PrintEnginee.PrintByCustomerList(pOrder, Lp);
                                    }
                                }
                            }
                        }

                    }
                    if (pickItems.Count > 0)
                    { 
                        //分配到指定厨房
                        List<PrinterMapping> selectLogicPrinters = App.POS.PrinterMappings.FindAll(d => d.LogicPrinter.FlagPrintItemListByProductPrinter);

                        // Each product printer receives only its own share of pickItems. The
                        // receipt title comes from the ProductPrinter.KitchenList.Receipt.Title
                        // setting.
                        if (selectLogicPrinters.Count > 0)
                        {
                            string kitchenListTitle = AppConfiguration.GetValue("ProductPrinter.KitchenList.Receipt.Title", "留底单");
                            foreach (PrinterMapping Lprinter in selectLogicPrinters)
                            {
                                // An item is included when its PrinterID, or its product's
                                // PrinterID2 or PrinterID3, equals this logic printer's id, or
                                // when any of its combo selections matches in the same way. For
                                // example, for printer 4, an item with PrinterID 2 and PrinterID2
                                // 4 is included.
                                List<SalesOrderItem> printitems = pickItems.FindAll(d => d.PrinterID == Lprinter.LogicPrinter.Id || d.RelatedProduct.PrinterID2 == Lprinter.LogicPrinter.Id || d.RelatedProduct.PrinterID3 == Lprinter.LogicPrinter.Id || (d.ComboSelectionItems.Count > 0 && d.ComboSelectionItems.Exists(b => b.PrinterID == Lprinter.LogicPrinter.Id || b.RelatedProduct.PrinterID2 == Lprinter.LogicPrinter.Id || b.RelatedProduct.PrinterID3 == Lprinter.LogicPrinter.Id)));
                                if (printitems.Count > 0)
                                {
                                    // The title is set on a clone of the mapping, and that clone
                                    // is what gets printed. The duplicate for the second printer
                                    // is cloned and retitled the same way.
                                    PrinterMapping newPm = Lprinter.Clone();
                                    newPm.LogicPrinter.Name = kitchenListTitle;
                                    pOrder.Items = printitems;
                                    App.PrintEnginee.PrintByKitchenList(pOrder, newPm);
                                    if (newPm.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                                    {
                                        if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter))
                                        {
                                            PrinterMapping Lp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);
                                            newPm = Lp.Clone();
                                            newPm.LogicPrinter.Name = kitchenListTitle;
                                            App.PrintEnginee.PrintByKitchenList(pOrder, newPm);
                                        }
                                    }
                                }
                            }
                        }
                        // Items are reset to the full pickItems after the product-printer loop.
                        // Every kitchen-list printer therefore gets all pick items, not the last
                        // printer's subset.
                        pOrder.Items = pickItems;
                        selectLogicPrinters = App.POS.PrinterMappings.FindAll(d => d.LogicPrinter.FlagPrintItemListByKitchenPrinter);
                        foreach (PrinterMapping Lprinter in selectLogicPrinters)
                        {
                            App.PrintEnginee.PrintByKitchenList(pOrder, Lprinter);
                            if (Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
                            {
                                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter))
                                {
                                    PrinterMapping Lp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter);
                                    App.PrintEnginee.PrintByKitchenList(pOrder, Lp);
                                }
                            }
                        }
                    }
                }
                ItemListing = false;
            }
            catch
            {
                // An exception stops the remaining prints without being logged. The flag is still
                // reset, so later PrintItemList calls do not wait.
                ItemListing = false;
            }
            return 1;
        }
        #endregion

        #region PrintItemListForDeleteItem
        /// <summary>
        /// Sends one recall slip listing all the given items to each physical printer reached
        /// through any item's PrinterID, PrinterID2 or PrinterID3. Printers are skipped when their
        /// physical name is already in PrintedForDeleted, and each one printed is added to that
        /// list. Callers can share the list across calls to avoid duplicates. For example, if
        /// PrinterID 2 and PrinterID2 3 map to the same physical printer, one slip is printed.
        /// </summary>
        public static void PrintItemListForDeleteItem(List<string> PrintedForDeleted, SalesOrder _Order, List<SalesOrderItem> Items)
        {
            if (_Order == null || Items.Count<1) return ;

            if (App.POS.PrinterMappings.Count < 1) return ;
            SalesOrder Order = _Order.Clone();
            Order.Items = Items;
            foreach (SalesOrderItem im in Items)
            {
                if (im.RelatedProduct.PrinterID > 0)
                {
                    if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID))
                    {
                        PrinterMapping Lprinter = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID);
                        if (!PrintedForDeleted.Contains(Lprinter.PhysicalPrinter))
                        {
                            App.PrintEnginee.PrintByRecall(Order, Lprinter);
                            PrintedForDeleted.Add(Lprinter.PhysicalPrinter);
                        }
                    }
                }
                // PrinterID2 is skipped when it equals PrinterID, and PrinterID3 is skipped when
                // it equals either of the others, so one product does not hit the same logic
                // printer twice.
                if (im.RelatedProduct.PrinterID2 > 0 && im.RelatedProduct.PrinterID2 != im.RelatedProduct.PrinterID)
                {
                    if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID2))
                    {
                        PrinterMapping Lprinter = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID2);
                        if (!PrintedForDeleted.Contains(Lprinter.PhysicalPrinter))
                        {
                            App.PrintEnginee.PrintByRecall(Order, Lprinter);
                            PrintedForDeleted.Add(Lprinter.PhysicalPrinter);
                        }
                    }
                }
                if (im.RelatedProduct.PrinterID3 > 0 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID2 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID)
                {
                    if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID3))
                    {
                        PrinterMapping Lprinter = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID3);
                        if (!PrintedForDeleted.Contains(Lprinter.PhysicalPrinter))
                        {
                            App.PrintEnginee.PrintByRecall(Order, Lprinter);
                            PrintedForDeleted.Add(Lprinter.PhysicalPrinter);
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Prints cancel slips for a deleted order and returns the physical printer names that
        /// received one. Null, empty or unmapped input returns an empty list. First, PrintSubItem
        /// walks every item and its nested combo and modifier items, printing to their product
        /// printers and recording whether any of them wants customer or kitchen lists. Then the
        /// table's product-list printer and the item-list printers are added as needed.
        /// </summary>
        public static List<string> PrintItemListForDeleteOrder(SalesOrder Order)
        {
            List<string> PrintedForDeleted = new List<string>();
            if (Order == null || Order.Items.Count<1) return PrintedForDeleted;

            if (App.POS.PrinterMappings.Count < 1) return PrintedForDeleted;

            bool IsPrintKitchenList = false;
            bool IsPrintCustomerList = false;
            Order.Items.ForEach(im => PrintSubItem(Order, im, PrintedForDeleted, ref IsPrintKitchenList, ref IsPrintCustomerList)); //打印各级产品

            // The table's own product-list printer gets a cancel only when some product printer
            // asked for customer lists, and only if its physical printer has not printed yet.
            if (Order.RelatedTable != null && Order.RelatedTable.ProductListPrinterID > 0)//优先按单头打印
            {
                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == Order.RelatedTable.ProductListPrinterID))
                {
                    PrinterMapping Lprinter = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == Order.RelatedTable.ProductListPrinterID);
                    if (!PrintedForDeleted.Contains(Lprinter.PhysicalPrinter))
                    {
                        if (IsPrintCustomerList)
                        {
                           
                             App.PrintEnginee.PrintByCancel(Order, Lprinter);
                             PrintedForDeleted.Add(Lprinter.PhysicalPrinter);
                        }
                    }
                }
            }
            // Each remaining mapping is checked twice against PrintedForDeleted. A mapping flagged
            // both as a customer-list and a kitchen-list printer therefore prints once, because
            // the second check sees the name added by the first. Customer-list printers here are
            // used even when the table has its own product-list printer.
            foreach (var p in App.POS.PrinterMappings)
            {
                if (!PrintedForDeleted.Contains(p.PhysicalPrinter))
                {
                    if (IsPrintCustomerList && p.LogicPrinter.FlagPrintItemListByCustomerPrinter)
                    {
                        App.PrintEnginee.PrintByCancel(Order, p);
                        PrintedForDeleted.Add(p.PhysicalPrinter);
                    }
                }
                if (!PrintedForDeleted.Contains(p.PhysicalPrinter))
                {
                    if (IsPrintKitchenList && p.LogicPrinter.FlagPrintItemListByKitchenPrinter)
                    {
                        App.PrintEnginee.PrintByCancel(Order, p);
                        PrintedForDeleted.Add(p.PhysicalPrinter);
                    }
                }
            }
            return PrintedForDeleted;
        }

        /// <summary>
        /// Prints a cancel slip for the order on each distinct logic printer of this item's
        /// product, skipping physical printers already in the list. It then recurses into combo
        /// selections and modifiers. Both ref flags are raised by every matching printer, even when
        /// its physical printer is skipped, and they are never lowered. FlagDisableKitchenPrinting
        /// on the product keeps an item from requesting kitchen lists.
        /// </summary>
        private static void PrintSubItem(SalesOrder _O, SalesOrderItem im, List<string> PrintedForDeleted, ref bool IsPrintKitchenList, ref bool IsPrintCustomerList)
        {
            if (im.RelatedProduct.PrinterID > 0)
            {
                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID))
                {
                    PrinterMapping Lprinter = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID);
                    if (Lprinter.LogicPrinter.FlagPrintCustomerList) IsPrintCustomerList = true;
                    if (Lprinter.LogicPrinter.FlagPrintKitchenList && !im.RelatedProduct.FlagDisableKitchenPrinting) IsPrintKitchenList = true;
                    if (!PrintedForDeleted.Contains(Lprinter.PhysicalPrinter))
                    {
                        App.PrintEnginee.PrintByCancel(_O, Lprinter);
                        PrintedForDeleted.Add(Lprinter.PhysicalPrinter);
                    }
                }
            }
            if (im.RelatedProduct.PrinterID2 > 0 && im.RelatedProduct.PrinterID2 != im.RelatedProduct.PrinterID)
            {
                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID2))
                {
                    PrinterMapping Lprinter = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID2);
                    if (Lprinter.LogicPrinter.FlagPrintCustomerList) IsPrintCustomerList = true;
                    if (Lprinter.LogicPrinter.FlagPrintKitchenList && !im.RelatedProduct.FlagDisableKitchenPrinting) IsPrintKitchenList = true;
                    if (!PrintedForDeleted.Contains(Lprinter.PhysicalPrinter))
                    {
                        App.PrintEnginee.PrintByCancel(_O, Lprinter);
                        PrintedForDeleted.Add(Lprinter.PhysicalPrinter);
                    }
                }
            }
            if (im.RelatedProduct.PrinterID3 > 0 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID2 && im.RelatedProduct.PrinterID3 != im.RelatedProduct.PrinterID)
            {
                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID3))
                {
                    PrinterMapping Lprinter = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == im.RelatedProduct.PrinterID3);
                    if (Lprinter.LogicPrinter.FlagPrintCustomerList) IsPrintCustomerList = true;
                    if (Lprinter.LogicPrinter.FlagPrintKitchenList && !im.RelatedProduct.FlagDisableKitchenPrinting) IsPrintKitchenList = true;
                    if (!PrintedForDeleted.Contains(Lprinter.PhysicalPrinter))
                    {
                        App.PrintEnginee.PrintByCancel(_O, Lprinter);
                        PrintedForDeleted.Add(Lprinter.PhysicalPrinter);
                    }
                }
            }
            if (im.ComboSelectionItems.Count > 0)
            {
                foreach (SalesOrderItem i in im.ComboSelectionItems)
                {
                    PrintSubItem(_O, i, PrintedForDeleted, ref IsPrintKitchenList, ref IsPrintCustomerList);
                }
            }

            if (im.ModifierItems.Count > 0)
            {
                foreach (SalesOrderItem i in im.ModifierItems)
                {
                    PrintSubItem(_O, i, PrintedForDeleted, ref IsPrintKitchenList, ref IsPrintCustomerList);
                }
            }
        }

        /// <summary>
        /// Builds a one-off logic printer named Title that copies the physical printer, the
        /// second-printer id, the print mode, the receipt interval and the id from Lprinter. It
        /// then prints the order as a customer list on that printer. Fields not copied keep the new
        /// Printer's defaults.
        /// </summary>
        private static void PrintDeletedOrder(PrinterMapping Lprinter, SalesOrder pOrder , string Title)
        {
            PrinterMapping newPm = new PrinterMapping();
            Printer p = new Printer();
            p.Name = Title;
            p.PhysicalPrinter = Lprinter.LogicPrinter.PhysicalPrinter;
            p.PrintItemListByProductPrinterToSecondPrinter = Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter;
            p.PrintMode = Lprinter.LogicPrinter.PrintMode;
            p.PrintReceiptInterval = Lprinter.LogicPrinter.PrintReceiptInterval;
            p.Id = Lprinter.LogicPrinter.Id;
            newPm.LogicPrinter = p;
            newPm.PhysicalPrinter = Lprinter.PhysicalPrinter;
            newPm.ReservePrinter = Lprinter.ReservePrinter;
            App.PrintEnginee.PrintByCustomerList(pOrder, newPm);
        }
        #endregion

        #region PrintChangeTableList
        /// <summary>
        /// Prints a table-move slip, titled with the old and new table names, once per physical
        /// printer. The printers used are mappings flagged FlagDetail that are either item-list
        /// printers or a product printer of any item. This method writes the move text into the
        /// caller's Order.Priority. Returns 0 for an empty order or when no printer mappings exist,
        /// and 1 otherwise.
        /// </summary>
        public int PrintChangeTableList(SalesOrder Order, string fromTableName, string toTableName)
        {
            if (Order == null || Order.Items.Count < 1) return 0;
            if (App.POS.PrinterMappings.Count < 1)
            {
                return 0;
            }
            // Distinct non-zero product printer ids of the order's items are collected first;
            // zeros are ignored.
            List<int> printerids = new List<int>();
            List<PrinterMapping> printers = new List<PrinterMapping>();
            foreach (SalesOrderItem item in Order.Items)
            {
                if (item.RelatedProduct.PrinterID > 0 && !printerids.Contains(item.RelatedProduct.PrinterID))
                {
                    printerids.Add(item.RelatedProduct.PrinterID);
                }
                if (item.RelatedProduct.PrinterID2 > 0 && !printerids.Contains(item.RelatedProduct.PrinterID2))
                {
                    printerids.Add(item.RelatedProduct.PrinterID2);
                }
                if (item.RelatedProduct.PrinterID3 > 0 && !printerids.Contains(item.RelatedProduct.PrinterID3))
                {
                    printerids.Add(item.RelatedProduct.PrinterID3);
                }
            }
            printers.AddRange(App.POS.PrinterMappings.FindAll(d => d.LogicPrinter.FlagDetail && (d.LogicPrinter.FlagPrintItemListByCustomerPrinter || d.LogicPrinter.FlagPrintItemListByKitchenPrinter || printerids.Contains(d.LogicPrinter.Id))));

            
            List<string> physuals = new List<string>();
            foreach (PrinterMapping Lprinter in printers)
            {
                // The first mapping in the list for each physical printer decides that printer's
                // slip. Its name is recorded before the table check below, so a skipped
                // customer-list mapping also blocks later mappings on the same physical printer.
                if (physuals.Contains(Lprinter.PhysicalPrinter))
                {
                    continue;
                }
                physuals.Add(Lprinter.PhysicalPrinter);
                // When the order's table names a product-list printer, customer-list printers
                // other than that one are skipped. The table is fetched again for each such
                // mapping.
                if (Lprinter.LogicPrinter.FlagPrintItemListByCustomerPrinter)
                {
                    Table t = new Table().Get(Order.TableID);
                    if (t.ProductListPrinterID > 0)
                    {
                        if (Lprinter.LogicPrinter.Id != t.ProductListPrinterID)
                        {
                            continue;
                        }
                    }
                }
                PrinterMapping newPm = new PrinterMapping();

                Order.Priority = string.Format("移台:{0},{1}", fromTableName, toTableName);

                Printer p = new Printer();
                try
                {
                    // The localized ChangeTableReceiptName format is used when it can be
                    // formatted. If String.Format throws, for example on malformed placeholders,
                    // the built-in format is used instead.
                    p.Name = String.Format(Language.Get("ChangeTableReceiptName", "移台:{0}→{1}"), fromTableName, toTableName);
                }
                catch
                {
                    p.Name = String.Format("移台:{0}→{1}", fromTableName, toTableName);
                }
                p.PhysicalPrinter = Lprinter.LogicPrinter.PhysicalPrinter;
                p.PrintItemListByProductPrinterToSecondPrinter = Lprinter.LogicPrinter.PrintItemListByProductPrinterToSecondPrinter;
                p.PrintMode = Lprinter.LogicPrinter.PrintMode;
                p.PrintReceiptInterval = Lprinter.LogicPrinter.PrintReceiptInterval;
                p.Id = Lprinter.LogicPrinter.Id;
                newPm.LogicPrinter = p;
                newPm.PhysicalPrinter = Lprinter.PhysicalPrinter;
                newPm.ReservePrinter = Lprinter.ReservePrinter;
                // Customer-list printers print a customer list, and every other selected printer
                // prints a kitchen list.
                if (Lprinter.LogicPrinter.FlagPrintItemListByCustomerPrinter)
                {
                    App.PrintEnginee.PrintByCustomerList(Order, newPm);
                }
                else if (Lprinter.LogicPrinter.FlagPrintItemListByKitchenPrinter)
                {
                    App.PrintEnginee.PrintByKitchenList(Order, newPm);
                }
                else
                {
                    App.PrintEnginee.PrintByKitchenList(Order, newPm);
                }
            }
            return 1;
        }
		#endregion

        #region ReOpenCheckTakeOutOrder
        /// <summary>
        /// Reopens a take-out or delivery check through the take-out terminal. It returns -1 with
        /// an error message when no take-out terminal exists or it is not connectable. If
        /// TakeOutDataAccess accepts the reopen, the order is reopened on that terminal and also on
        /// the console terminal when that is a different, connectable terminal, and the method
        /// returns 1. Otherwise it returns 0.
        /// </summary>
        public static int ReOpenCheckTakeOutOrder(int UserID, SalesOrder Order)
        {
            if(Order == null) return 0;

            Terminal tterminal = App.MultipleEngine.GetTakeOutTerminal();
            if (tterminal == null || !tterminal.Connectable)
            {
                App.POSError(String.Format(BELVANIA.Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterrupted", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), tterminal == null ? string.Empty : tterminal.TerminalNumber));
                return -1;
            }

            BELVANIA.Model.TakeOutModel tom = new Model.TakeOutModel();
            tom.SalesOrderID = Order.Id;
            Data.TakeOutDataAccess da = new Data.TakeOutDataAccess();
            // The data access object is pointed at the take-out terminal by setting ConnectString
            // to that terminal's number.
            da.ConnectString = tterminal.TerminalNumber;

            if (da.ReOpenCheck(tom))
            {
                Order.ReOpenCheck(UserID, Order.Id, tterminal.TerminalNumber);

                if (App.ConsoleTerminal != null && tterminal.TerminalNumber != App.ConsoleTerminal.TerminalNumber && App.ConsoleTerminal.Connectable )
                {
                    Order.ReOpenCheck(UserID, Order.Id, App.ConsoleTerminal.TerminalNumber);
                }
                return 1;
            }

            return 0;
        }
        #endregion

		#region ReOpenCheck
        /// <summary>
        /// Reopens a settled check. Take-out and delivery orders go to ReOpenCheckTakeOutOrder. For
        /// other orders, the first terminal from GetTerminalNumbers(4) that holds the order becomes
        /// its server and data terminal, and the console becomes its target. Returns -1 when, for
        /// OrderStyle 1, 2 or 99, the table is already in App.MonkeyUsedTable. Returns -2 when no
        /// terminal holds the order, 0 when the reopen fails and 1 on success.
        /// </summary>
        public static int ReOpenCheck(int UserID, SalesOrder order, int TableID)
        {
            if (order == null) return 0;

            if (order.OrderDispatchType == SalesOrderDispatchType.TakeOut || order.OrderDispatchType == SalesOrderDispatchType.Delivery)
            {
                return ReOpenCheckTakeOutOrder(UserID, order);
            }
            if (App.OrderStyle == 1 || App.OrderStyle == 2 || App.OrderStyle == 99)
            {
                if (App.MonkeyUsedTable.Get(TableID) != null)
                {
                    return -1;
                }
            }
            int ret = 0;
            List<string> lsTerminalNumbers = App.POS.GetTerminalNumbers(4);
            string OrderID = order.Id;
            string ServerID = string.Empty;
            // Terminals are tried in the order returned, and the search stops at the first one
            // where the order loads.
            foreach (string terminalNumber in lsTerminalNumbers)
            {
                SalesOrder orderc = new SalesOrder().GetSalesOrderAndDetailsByID(terminalNumber, OrderID);
                if (orderc != null)
                {
                    ServerID = terminalNumber;
                    break;
                }
            }
            if (ServerID == string.Empty)
            {
                App.POSError(BELVANIA.Language.Get("ReopenCheckFailedCannotconnectToOrderTerminal", "ReopenCheck failed.Cannot connect To the Order Terminal"));
                return -2;
            }

            order.Server = ServerID;
            order.DataTerminal = ServerID;
            order.TargetTerminal = App.ConsoleTerminal.TerminalNumber; 

            bool result = order.ReOpenCheck(UserID , order.Id,  order.Server);
            if (result)
            {
                if (App.OrderStyle == 1 || App.OrderStyle == 2 || App.OrderStyle == 99)
                {
                    // For the same order styles, the table is recorded as used by this order, with
                    // FlagPrinted false.
                    UsedTable ut = new UsedTable(TableID, TableStaus.Used, ServerID, order.Id);
                    ut.FlagPrinted = false;
                    //当打印单上只有未上菜的项目,不在floorplan上显示,这里改成直接显示
                    new App.POS().SaveTableStatus(ut);
                }
                // The console keeps its own copy, so it is reopened separately when the order
                // lives on another terminal.
                if (order.Server != App.ConsoleTerminal.TerminalNumber)
                {
                    order.ReOpenCheck(UserID, order.Id, App.ConsoleTerminal.TerminalNumber);
                }
                ret = 1;
            }
            else
            {
                ret = -1;
                order = null;
            }
            if (ret == -1)
            {
                App.POSError(BELVANIA.Language.Get("ReopenCheckFailed", "ReopenCheck failed."));
                return 0;
            }

            // Each settlement with SettlementTypeID 15 on the reopened order goes through refund.
            foreach (Settlement stl in order.Settlements)
            {
                if (stl.SettlementTypeID == 15)//微支付在费用过分失败的情况下,发生二次扣款,所以这里提示退款处理
                {
                    refund(stl);
                }
            }
            
            return 1;
        }
        #endregion

        #region 微支付退款确认
        /// <summary>
        /// Records a refund request for one settlement and tells the cashier. Settlements older
        /// than the RefundLimitMinute setting (default 60 minutes) only get a message that the
        /// money cannot be returned. A PayID shorter than 3 characters returns without any message.
        /// This method itself only appends the record to refund.txt in the log directory and shows
        /// a confirmation.
        /// </summary>
        public static void refund(Settlement stl)
        {
            int RefundLimitMinute = AppConfiguration.GetValue("RefundLimitMinute", 60);
            if ((DateTime.Now - stl.SettlementDateTime).TotalMinutes > RefundLimitMinute)
            {
                App.POSConfirm(string.Format("此单已结帐超过{0}分钟,资金不能原路退回,请联系管理员退单!", RefundLimitMinute));
                return;
            }
            if (stl.PayID.Length < 3)
            {
                return;
            }
            // The amount is written in hundredths, and the int cast drops any remainder. For
            // example, 12.345 becomes 1234.
            string amt = ((int)(stl.ReceivedAmount * 100)).ToString();
            List<string> s = new List<string>();
            s.Add("------" + stl.SalesOrderID + "-----");
            s.Add("mchnt_order_no:" + stl.PayID);
            // The refund order number is a new id from CommomClass.GetPayID for the settlement's
            // order. The merchant order number is the stored PayID.
            s.Add("refund_order_no:" + CommomClass.GetPayID(stl.SalesOrderID));
            s.Add("total_amt:" + amt);
            s.Add("refund_amt:" + amt);
            s.Add(string.Format("operator_id:{0}", stl.UserID));
            s.Add("order_type:" + stl.PayBarCode);
            File.AppendAllLines(Cache.GetLogDir("refund.txt"), s);
            App.POSConfirm(stl.ReceivedAmount.ToString("C2") + "元将原路退回到客户的支付帐户中");
        } 
        #endregion

        #region Update
        /// <summary>
        /// Recalculates the order, then updates it in the default store and, when the console
        /// terminal is connectable, on the console too. Returns the number of successful updates,
        /// from 0 to 2.
        /// </summary>
        public int Update(BELVANIA.Business.SalesOrder Order)
        {
            Order.calculate();
            int ret=0;
            if (Order.Update()) { ret ++; }
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                if (Order.Update(App.ConsoleTerminal.TerminalNumber)) { ret++; }
            }
            return ret;
        }
        #endregion

        #region Save

        /// <summary>
        /// Recalculates and saves the order like Update, returning the number of successful saves,
        /// from 0 to 2. When the console is missing or unreachable, an ErrorData record is written
        /// instead. It holds SaveOrder, the order id, the terminal number, the data terminal and
        /// the target terminal, each followed by the separator. No record is written when the
        /// console is reachable but its save fails.
        /// </summary>
        public int Save(BELVANIA.Business.SalesOrder Order)
        {
            
            Order.calculate();
            int ret = 0;
            if (Order.Save()) { ret++; }
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                if (Order.Save(App.ConsoleTerminal.TerminalNumber)) { ret++; }
            }
            else
            {
                ErrorData ed = new ErrorData();
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("SaveOrder{0}", ed.Separator);
                sb.AppendFormat("{0}{1}", Order.Id, ed.Separator);
                sb.AppendFormat("{0}{1}", Order.TerminalNumber, ed.Separator);
                sb.AppendFormat("{0}{1}", Order.DataTerminal, ed.Separator);
                sb.AppendFormat("{0}{1}", Order.TargetTerminal, ed.Separator);
                ed.WriteFile(sb.ToString());
            }
            return ret;
        }
        #endregion

        #region Priority
        /// <summary>
        /// Lets the user pick a priority message. On OK it stores the message and, for orders
        /// already sent, updates them through Order.Update, then returns 1. Any other dialog result
        /// returns 0 and leaves Priority unchanged.
        /// </summary>
        public static int Priority(SalesOrder Order)
        {
            if (Order == null) return 0;
            
                BELVANIA.POS.FrmPriority frmManagerMessage = new BELVANIA.POS.FrmPriority();
                if (frmManagerMessage.ShowDialog() == DialogResult.OK)
                {
                    Order.Priority = frmManagerMessage.SelectMessage;
                    if (Order.FlagSentToKitchen)
                    {
                        new Order().Update(Order);
                    }
                }
                else
                {
                    return 0;
                }
                frmManagerMessage.Dispose();
            return 1;
        }

        #endregion

        #region Tips
        /// <summary>
        /// Shows the tips dialog and returns its DialogResult as an int: 1 for OK, 3 for Abort. On
        /// OK, changed tip value or style settings are copied to Cache and saved to configuration,
        /// then tips are enabled, recalculated and the order is updated even if it is not sent. On
        /// Abort, tips are disabled and zeroed, with an update only for sent orders. Other results
        /// change nothing.
        /// </summary>
        public static int Tips(SalesOrder Order)
        {
            if (Order == null) return 0;
            BELVANIA.Forms.OrderTips frm = new BELVANIA.Forms.OrderTips();
            int result = (int)frm.ShowDialog();
            if (result == (int)DialogResult.OK)
            {
                if (frm.TipsValue != Cache.OrderTipsIndex)
                {
                    Cache.OrderTipsIndex = frm.TipsValue;
                    new AppConfiguration().Save("OrderTipsValue", Cache.OrderTipsIndex);
                }
                if (frm.TipsStyle != Cache.OrderTipsStyle)
                {
                    Cache.OrderTipsStyle = frm.TipsStyle;
                    new AppConfiguration().Save("OrderTipsStyle", Cache.OrderTipsStyle);
                }

                Order.IsCalcTips = true;
                Order.CalcTips();
                new Order().Update(Order);
            }
            else if (result == (int)DialogResult.Abort)//不需要Tips收银台
            {
                Order.IsCalcTips = false;
                Order.TipsAmount = 0m;
                if (Order.FlagSentToKitchen)
                {
                    new Order().Update(Order);
                }
            }
            frm.Dispose();
            return result;
        }
        #endregion

        #region Party
        /// <summary>
        /// Lets the user pick a party booking and loads it into the order with PartyOrder, passing
        /// the second table of the party data as the item rows. A positive SalesUserID on the party
        /// row then becomes the order's sales user when that user exists. This runs even if
        /// PartyOrder returned early because of a table mismatch.
        /// </summary>
        public static void GetParty(SalesOrder Order)
        {
            BELVANIA.ValnoLor.FrmSelectParty frm = new BELVANIA.ValnoLor.FrmSelectParty();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                PartyOrder(Order,frm.PartyDatas, frm.PartyAllDatas.Tables[1]);
                string SalesUserID = string.Format("{0}", frm.PartyDatas["SalesUserID"]);
                int uid = 0;
                if (int.TryParse(SalesUserID, out uid))
                {
                    if (uid > 0)
                    {
                        User user = User.Get(uid);
                        if (user != null)
                        {
                            Order.SalesUserID = user.Id;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Attaches a party booking to the order. It first works out the party's tables, then
        /// rejects the current table if it is not one of them. For an order not yet sent to the
        /// kitchen, it adds the booked products with their options and price types. Exceptions are
        /// swallowed, and PartyDatas is then still set. The table-mismatch return is the only path
        /// that leaves PartyDatas as it was.
        /// </summary>
        public static void PartyOrder(SalesOrder Order , DataRow _PartyDatas, DataTable _dtItems)
        {
            try
            {
                List<int> TabIDs = new List<int>();
                System.Text.StringBuilder sb = new StringBuilder();
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    BELVANIA.Data.SqlServer sqldb = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (sqldb.IsConn())
                    {
                        // Open orders on the console that are not deleted and are linked to this
                        // CustomerOrderID give the party's tables.
                        sqldb.CmdText = "select TableID from IntelliConsole.dbo.SalesOrder where FlagOrderSettled=0 and FlagBeDeleted=0 and SalesOrderID in (select SalesOrderID from IntelliConsole.dbo.CustomerOrderID where CustomerOrderID=@CustomerOrderID) ";
                        sqldb.Param("@CustomerOrderID", Convert.ToInt32(_PartyDatas["CustomerOrderID"]));
                        DataTable dt = sqldb.GetTable();
                        DataRow[] Rows = dt.Select();
                        if (Rows.Length > 0)
                        {
                            foreach (DataRow dr in Rows)
                            {
                                int tid = 0;
                                if (int.TryParse(string.Format("{0}", dr["TableID"]), out tid))
                                {
                                    // Table ids are kept once each in first-seen order. For
                                    // example, rows 5, 7, 5 build ",5,7". The leading comma is
                                    // dropped, and the row's TableIDs becomes "5,7".
                                    if (!TabIDs.Contains(tid))
                                    {
                                        sb.Append(",").Append(tid);
                                        TabIDs.Add(tid);
                                    }
                                }
                            }
                            sb.Remove(0, 1);
                            _PartyDatas["TableIDs"] = sb.ToString();
                        }
                    }
                    sqldb.Dispose();
                }
                // If the console gave no tables, or was unreachable, the TableIDs already stored
                // in the row are parsed instead. Non-numeric and duplicate entries are skipped.
                if (sb.Length < 1)
                {
                    string ss = string.Format("{0}", _PartyDatas["TableIDs"]);
                    string[] ids = ss.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (ids.Length > 0)
                    {
                        foreach (string s in ids)
                        {
                            int t = 0;
                            if (int.TryParse(s, out t))
                            {
                                if (!TabIDs.Contains(t))
                                {
                                    TabIDs.Add(t);
                                }
                            }
                        }
                    }
                }
                // With no known tables the check is skipped and any table is accepted.
                if (TabIDs.Count > 0)
                {
                    bool IsCurrentTable = TabIDs.Exists(d => d == App.CurrentTable.Id);
                    if (!IsCurrentTable)
                    {
                        App.POSInfo(string.Format("操作失败!原因是此台不是 {0} 用的！", _PartyDatas["OrderName"]));
                        return;
                    }
                }

                // Products are added only while the order has not been sent to the kitchen. Item
                // rows are filtered by the party's CustomerOrderID.
                if (Order != null && !Order.FlagSentToKitchen)
                {
                    if (_dtItems != null && _dtItems.Rows.Count > 0)
                    {
                        DataRow[] Rows = _dtItems.Select(string.Format("CustomerOrderID='{0}'", Convert.ToInt32(_PartyDatas["CustomerOrderID"])));
                        if (Rows.Length > 0)
                        {
                            foreach (DataRow dr in Rows)
                            {
                                Product product = new Product().Get(Convert.ToInt32(dr["ProductID"]));
                                string choiceoption = string.Format("{0}", dr["Option"]);
                                App.AppPos.OrderProduct(ref Order, product);
                                if (choiceoption.Length > 0)
                                {
                                    OptionItem oit = new OptionItem();
                                    oit.OptionItemName = choiceoption;
                                    oit.OptionItemID = 0;
                                    // The option text is attached to the first order item with
                                    // this ProductID. That may be an earlier line of the same
                                    // product.
                                    if (Order.Items.Exists(d => d.ProductID == product.Id))
                                    {
                                        Order.Items.Find(d => d.ProductID == product.Id).Options.Add(oit);
                                    }
                                }
                                ProductPrice pp = new ProductPrice(product);
                                if (pp.PriceTypeCount > 0)
                                {
                                    // When the product has price types, the booked PriceTypeID is
                                    // set on the last item in Order.Items, which is then
                                    // recalculated.
                                    Order.Items[Order.Items.Count - 1].PriceTypeID = Convert.ToInt32(dr["PriceTypeID"]);
                                    Order.Items[Order.Items.Count - 1].CalculateSelf();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            PartyDatas = _PartyDatas;
        }
        /// <summary>
        /// Loads the party row linked to the order from the console, but only when the query
        /// returns exactly one row, and stores it in PartyDatas. Its TableIDs is rebuilt from every
        /// Partys entry whose name equals the row's OrderName, in the dictionary's enumeration
        /// order. For example, {3:"A", 5:"B", 8:"A"} with OrderName "A" gives "3,8". When no entry
        /// matches, the row's TableIDs is left as it came.
        /// </summary>
        public static void GetPartyByOrder(SalesOrder _Order, Dictionary<int, string> Partys)
        {
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                BELVANIA.Data.SqlServer sqldb = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqldb.IsConn())
                {
                    sqldb.CmdText = "select * from IntelliConsole.dbo.CustomerOrder where CustomerOrderID=(select top 1 CustomerOrderID from IntelliConsole.dbo.CustomerOrderID where SalesOrderID=@SalesOrderID)";
                    sqldb.Param("@SalesOrderID", _Order.Id, 50);
                    DataTable dt = sqldb.GetTable();
                    DataRow[] Rows = dt.Select();
                    if (Rows != null && Rows.Length == 1)
                    {
                        DataRow dr = Rows[0];
                        PartyDatas = dr;
                        string OrderName = string.Format("{0}", PartyDatas["OrderName"]);
                        string tableNos = string.Empty;
                        foreach (int tableID in Partys.Keys)
                        {
                            if (OrderName == Partys[tableID])
                            {
                                tableNos = tableNos + tableID + ",";
                            }
                        }
                        if (!string.IsNullOrEmpty(tableNos))
                        {
                            tableNos = tableNos.TrimEnd(',');
                            PartyDatas["TableIDs"] = tableNos;
                        }
                    }
                }
                sqldb.Dispose();
            }
        }
        #endregion

        #region 扫码
        /// <summary>
        /// Holds the result of the last background lookup, and is written from the lookup thread.
        /// </summary>
        static string wxid = "";
        /// <summary>
        /// Returns the id fetched by the previous call's background lookup, clears it, and starts a
        /// new lookup. The first call therefore returns an empty string. A later call returns
        /// whatever the last lookup had stored by then.
        /// </summary>
        public static string GetWxID()
        {
            string ss = wxid;
            wxid = string.Empty;
            new Thread(getwxid).Start();
            return ss;
        }
        /// <summary>
        /// Runs on its own thread and stores the id read by App.BridaVo.GetWxIDByQR.
        /// </summary>
        static void getwxid()
        {
            wxid = App.BridaVo.GetWxIDByQR();            
        }
        #endregion

        #region 选择客户
        /// <summary>
        /// Lets the user choose the order's customer. Take-out and delivery modes use the
        /// TakeOutUser form with the current customer preset, and other modes use FrmGetCustomer.
        /// OK applies App.CurrentDeliveryCustomer through SetSalesOrderCustomer. Cancel switches to
        /// the non-delivery customer, clears the order discount and recalculates it, updating sent
        /// orders. Other results change nothing. Exceptions are only logged.
        /// </summary>
        internal static void SelectCustomer(BELVANIA.Business.SalesOrder salesOrder)
        {
            try
            {
                Customer c = null;
                if (salesOrder != null)
                {
                    c = salesOrder.Customer;
                }
                DialogResult dr;
                if (App.OrderDispatchMode == DispatchMode.TakeOut || App.OrderDispatchMode == DispatchMode.Delivery)
                {
                    App.CurrentDeliveryCustomer = c;
                    TakeOutUser frm = new TakeOutUser(Program.FrmMain, false);
                    dr = frm.ShowDialog();
                }
                else
                {
                    BELVANIA.Customers.FrmGetCustomer frm = new BELVANIA.Customers.FrmGetCustomer(c);
                    dr = frm.ShowDialog();
                    App.CurrentDeliveryCustomer = frm.SelectCustomer;
                    frm.Dispose();
                }
                if (dr == DialogResult.OK)
                {
                    SetSalesOrderCustomer(salesOrder);
                }
                else if (dr == DialogResult.Cancel)
                {
                    App.CurrentDeliveryCustomer = new Customer().NonDeliveryCustomer;
                    if (salesOrder != null)
                    {
                        salesOrder.Customer = App.CurrentDeliveryCustomer;
                        salesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                        salesOrder.DiscountID = 0;
                        salesOrder.OrderDiscount = null;
                        salesOrder.calculateDiscount();
                        if (salesOrder.FlagSentToKitchen)
                        {
                            new Order().Update(salesOrder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(ex.Message, "SelectCustomer");
            }
        }

        //扫码花消门店抽奖券
        internal static bool QrCustomer(BELVANIA.Business.SalesOrder salesOrder)
        {
            // Returns true only when the scanned id is longer than 3 characters and matches a
            // customer on the console terminal. That customer is then applied through
            // SetSalesOrderCustomer. Because GetWxID returns the previous lookup's result, a scan
            // is picked up on a later call. Exceptions are logged and give false.
            bool IsGetPrize = false;
            try
            {
                string wxid = GetWxID();                
                if(wxid.Length>3)
                {
                    Customer c = new Customer().GetByWxID(wxid, App.ConsoleTerminal.TerminalNumber);
                    if (c != null)
                    {
                        App.CurrentDeliveryCustomer = c;
                        salesOrder.Customer = c;
                        salesOrder.CustomerID = c.ID;
                        SetSalesOrderCustomer(salesOrder);
                        IsGetPrize = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(ex.Message, "SelectCustomer");
            }
            return IsGetPrize;
        }

        /// <summary>
        /// Applies App.CurrentDeliveryCustomer to the order. A customer with a WxID longer than 5
        /// characters may get a prize item, unless the order already has an item with
        /// ProductTypeCodeID 4. The customer's discount is applied when it is positive, otherwise
        /// the order is recalculated when it has a customer id. Sent orders are then updated. A
        /// null order is ignored.
        /// </summary>
        private static void SetSalesOrderCustomer(BELVANIA.Business.SalesOrder salesOrder)
        {
            if (salesOrder != null)
            {
                salesOrder.Customer = App.CurrentDeliveryCustomer;
                salesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                if (salesOrder.Customer.WxID.Length>5 )
                {
                    if (!salesOrder.Items.Exists(d=>d.RelatedProduct.ProductTypeCodeID == 4))
                    {
                        //检查抽奖券情况
                        Dictionary<string, string> resultDic = App.BridaVo.GetSharePrize(salesOrder.Customer.WxID, salesOrder.Id);
                        if (resultDic != null && resultDic.Count > 0)
                        {
                            // ShareID, ProductID, ProductName and Price must all be in the result.
                            // A missing key throws KeyNotFoundException, which SelectCustomer and
                            // QrCustomer catch and log.
                            int shareID = Convert.ToInt32(resultDic["ShareID"]);
                            int productid = Convert.ToInt32(resultDic["ProductID"]);
                            string ProductName = resultDic["ProductName"];
                            decimal price = Convert.ToDecimal(resultDic["Price"]);
                            List<Product> lp = new Product().GetSharePrizeProducts();
                            // A null product list ends the method here. The customer is already
                            // set, but the discount and update steps below are skipped.
                            if (lp == null) return;

                            // The prize product is chosen by falling back from a match on price
                            // and id, to name, to price alone, to id alone. The first product
                            // found at the earliest level wins.
                            Product p = lp.Find(d => d.Price == price && d.Id == productid);
                            if (p == null)
                            {
                                p = lp.Find(d => d.Name == ProductName );
                                if (p == null)
                                {
                                    p = lp.Find(d => d.Price == price);
                                    if (p == null)
                                    {
                                        p = lp.Find(d => d.Id == productid);
                                    }
                                }
                            }

                            if (p != null)
                            {
                                // The prize line keeps the name and price from the prize result,
                                // not from the product, and carries the customer's WxID.
                                SalesOrderItem soi = new SalesOrderItem(p);
                                soi.WxID = salesOrder.Customer.WxID;
                                soi.ProductName = ProductName;
                                soi.UnitPrice = price;
                                soi.SalesAmount = price;
                                salesOrder.AddOrderItem(soi);
                                salesOrder.calculate();
                            }
                            else
                            {
                                Utility.WriteErrorLog(string.Format("奖品 {0}.￥{1} 不存在了", ProductName, price), "SelectCustomer");
                            }
                                    
                                    
                        }
                    }
                }
                int DiscountID = salesOrder.Customer.GetDiscountID();

                if (DiscountID > 0)
                {

                    salesOrder.DiscountID = DiscountID;
                    salesOrder.OrderDiscount = new Discount().Get(DiscountID);
                    salesOrder.calculateDiscount();
                }
                else if (salesOrder.CustomerID != Guid.Empty)
                {
                    salesOrder.calculate();
                }

                if (salesOrder.FlagSentToKitchen)
                {
                    new Order().Update(salesOrder);
                }
            }
        }
        #endregion


        /// <summary>
        /// Runs the prize draw for an order when FlagPrizeDiscountEnabled is true (the default is
        /// false). The number of draws is 1 plus the items with ProductTypeCodeID 4 whose unit
        /// price rounds to zero. The outcome is stored under the key PrizeDiscountID.&lt;order
        /// id&gt; as "discountId~draws", with 0 as the id when nothing was won. The first call
        /// draws and records the result. Later calls draw only the extra draws earned since then.
        /// </summary>
        public static void GetPrizeDiscount(SalesOrder CurrentSalesOrder, int UserID)
        {
            if (!AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
            {
                return;
            }

             //1.获取折扣信息
            Discount PrizeDiscount = null;
            int Num = 1; //抽一个
            // Unit price is compared after rounding to 3 decimals, so a price such as 0.0004
            // counts as free.
            List<SalesOrderItem> lsp = CurrentSalesOrder.Items.FindAll(d => d.RelatedProduct.ProductTypeCodeID == 4 && Math.Round(d.UnitPrice,3)== 0m);
            if (lsp != null && lsp.Count > 0)
            {
                Num +=lsp.Count;
            }
            //检查是否已经抽过
            string DiscountID = BELVANIA.FloorPlan.Commom.Function.GetValueFromConfig("PrizeDiscountID." + CurrentSalesOrder.Id);
            if(string.IsNullOrEmpty(DiscountID))
            {
                // First draw. For example, one free prize item gives Num 2 and two draws. With no
                // prize, "0~2" is recorded. A winning discount is applied, written to the console
                // and local terminals and recorded as "id~2".
                PrizeDiscount = GetPrizeDiscountID(Num);
                if (PrizeDiscount == null)
                {
                    BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("PrizeDiscountID." + CurrentSalesOrder.Id, string.Format("0~{0}",Num));
                    App.POSInfo("未中奖！欢迎下次再来！");
                    return;
                }
                else
                {
                    CurrentSalesOrder.OrderDiscountUserID = UserID;
                    CurrentSalesOrder.OrderDiscount = PrizeDiscount;
                    CurrentSalesOrder.calculateDiscount();
                    CurrentSalesOrder.Update(Terminal.GetConsoleTerminal().TerminalNumber);
                    CurrentSalesOrder.Update(Terminal.GetLocalTerminal().TerminalNumber);
                    BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("PrizeDiscountID." + CurrentSalesOrder.Id, string.Format("{0}~{1}", PrizeDiscount.Id,Num));
                    App.POSInfo("恭喜你，获得 " + PrizeDiscount.Name);
                    return;
                }
            }
            else
            {
                string[] ss = DiscountID.Split('~');
                int d1 = Convert.ToInt32(ss[0]);
                int Num1 = Convert.ToInt32(ss[1]);
                PrizeDiscount = new Discount().Get(d1);

                // Only a higher draw count allows another draw, and only Num - Num1 extra draws
                // are made. For example, a record of "7~2" and Num 3 gives one draw. The new
                // discount replaces the old one only if there was none or its DiscountValue is
                // higher, and only then is the record rewritten.
                if (Num > Num1)
                {
                    Discount PrizeDiscount2 = GetPrizeDiscountID(Num - Num1);
                    if (PrizeDiscount2 != null && (PrizeDiscount == null || PrizeDiscount2.DiscountValue > PrizeDiscount.DiscountValue))
                    {
                        CurrentSalesOrder.OrderDiscountUserID = UserID;
                        CurrentSalesOrder.OrderDiscount = PrizeDiscount2;
                        CurrentSalesOrder.calculateDiscount();
                        CurrentSalesOrder.Update(Terminal.GetConsoleTerminal().TerminalNumber);
                        CurrentSalesOrder.Update(Terminal.GetLocalTerminal().TerminalNumber);

                        BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("PrizeDiscountID." + CurrentSalesOrder.Id, string.Format("{0}~{1}", PrizeDiscount2.Id,Num));
                        App.POSInfo("恭喜你，获得 " + PrizeDiscount2.Name);
                    }
                }
                else
                {
                    App.POSInfo("已抽过奖了！欢迎下次再来！");
                }
                return;
            }

        }

        /// <summary>
        /// Draws num random numbers against the prefixes listed in each order-level discount's
        /// PrizeRate, and returns the matched discount with the highest DiscountValue. Order
        /// discounts are loaded by discount type id 1. If no draw matches, the discount that lists
        /// the prefix "0" is returned, or null when there is none.
        /// </summary>
        private static Discount GetPrizeDiscountID(int num)
        {
            Discount rtnDiscount = null;
            Dictionary<string, Discount> dcsp = new Dictionary<string, Discount>();
            DiscountType dt = new DiscountType();
            dt.Id = 1;
            List<Discount> lsd = new Discount().GetDiscountsForOrderByType(dt);

            List<string> ns = new List<string>();
            foreach (Discount d in lsd)
            {
                // PrizeRate is split on spaces, commas, semicolons and pipes. A prefix is mapped
                // to the first discount that lists it, and later duplicates are ignored.
                string[] bandodes = d.PrizeRate.Split(new char[] { ' ', ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string b in bandodes)
                {
                    if (!ns.Contains(b))
                    {
                        ns.Add(b);
                        dcsp.Add(b, d);
                    }
                }
            }

            // The prefixes are sorted with a comparison on their length. Matching takes the first
            // prefix in the sorted list that the number starts with, so list order decides between
            // overlapping prefixes such as 1 and 12.
            ns.Sort(
                delegate(string d1, string d2)
                {
                    if (d1.Length > d2.Length) return 1;
                    else return 0;
                }
             );
            while (num > 0)
            {
                num--;
                string sn = GetPrizeNumber();
                foreach (string d1 in ns)
                {
                    if (sn.StartsWith(d1))
                    {
                        // Across several draws the best result is kept. A later match with a lower
                        // DiscountValue does not replace an earlier one.
                        if (rtnDiscount == null || rtnDiscount.DiscountValue < dcsp[d1].DiscountValue)
                        {
                            rtnDiscount = dcsp[d1];
                        }
                        break;
                    }
                }
            }
            if (rtnDiscount == null)
            {
                if (dcsp.ContainsKey("0")) rtnDiscount = dcsp["0"];
            }
            return rtnDiscount;
        }

        /// <summary>
        /// Builds a nine-character string of digits from a Random seeded with 4 bytes from
        /// RNGCryptoServiceProvider. Each character is taken from the digit string at an index from
        /// Next(0, nums.Length - 1), which is 0 to 28. The result can start with 0.
        /// </summary>
        private static string GetPrizeNumber()
        {
            string ss = string.Empty;
            byte[] Num = new byte[4];
            (new System.Security.Cryptography.RNGCryptoServiceProvider()).GetBytes(Num);
            Random rd = new Random(BitConverter.ToInt32(Num, 0));

            string nums = "012345678901234567890123456789";
            for (int i = 0; i < 9; i++)
            {
                ss += nums.Substring(rd.Next(0, nums.Length - 1), 1);
            }
            return ss;
        }
    }
}
