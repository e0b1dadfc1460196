/*
 * Carries out the per-item commands of the order screen: reprint, send now, repeat, hold, undo a
 * recall, move, edit a combo, and change the item's user or server. Most static commands return 1
 * when the action went through, 0 when the user cancelled, a check refused or nothing changed, and
 * -1 after an exception that is written to the error log. Commands that need an authority first
 * test the current user's permission, and otherwise ask FrmOperationAuth for an authorising user.
 * The instance Update, Delete and Save methods write an item locally, then write it again when a
 * console terminal is reachable, with the item's Server switched to that terminal's number.
 */
using System;
using System.Collections.Generic;

namespace BELVANIA.Instruction
{
    public class Item
    {
        /// <summary>
        /// Process-wide flag that MarkSent sets to true; this class only ever sets it and never
        /// clears it.
        /// </summary>
        public static bool IsAddNew = false;
        public static bool IsPrintInfo = false;
        /// <summary>
        /// 副本打印
        /// </summary>
        public static int Reprint(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            try
            {
                // Starts from the signed-in user. Without the Reprint authority, an authorising
                // user is requested instead, and a null result ends the command with 0.
                BELVANIA.Business.User user = BELVANIA.App.CurrentUser;
                if (!BELVANIA.App.HasPermission("Reprint", BELVANIA.Business.PermissionType.Authority))
                {
                    user = BELVANIA.Forms.FrmOperationAuth.GetUser("Reprint Item");
                }
                if (user == null) { return 0; }
                // The reprint works on clones so the live order and item are left as they are: the
                // copy order holds only the copied item, which is set back to unsent, and the copy
                // is flagged as reprinted.
                BELVANIA.Business.SalesOrder newOrder = Order.Clone();
                BELVANIA.Business.SalesOrderItem newItem = Item.Clone();
                newItem.SetSentStatus(false);
                newOrder.Items.Clear();
                newOrder.Items.Add(newItem);
                newOrder.FlagReprinted = true;

                // When the original order has no priority text and
                // FlagReprintAutoDisplayPriorityMessage is on (default true), the priority prompt
                // runs on the copy, and a 0 from it cancels the reprint.
                if (Order.Priority.Length < 1 && BELVANIA.Business.AppConfiguration.GetValue("FlagReprintAutoDisplayPriorityMessage", true))
                {
                    if (BELVANIA.Instruction.Order.Priority(newOrder) == 0) { return 0; }
                }

                // Only the one-item copy is passed to Printing.
                new BELVANIA.App().Printing(newOrder);
                return 1;
            }
            catch (Exception ex)
            {
                // Any failure, including one during printing, is logged with the order id and
                // product name and reported as -1.
                BELVANIA.Business.Utility.WriteErrorLog(string.Format("Reprint Item {0}.{1}, Error:{2}", Order.Id, Item.ProductName, ex.Message), "Instruction.Item.Reprint");
                return -1;
            }
        }

        /// <summary>
        /// 马上打印
        /// </summary>
        public static int MarkSent(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            try
            {
                // Adds the item to the sent-item list and keeps the screen from returning to the
                // floor plan after this command.
                BELVANIA.Instruction.Order.MarkSentItemList(Item);
                BELVANIA.POS.Commom.IsExitToFloorPlan = false;
                IsAddNew = true;

                // The item is marked sent and given the order's server before either branch below
                // saves it.
                Item.SetSentStatus(true);
                Item.Server = Order.Server;
                // If the order is already recorded as sent to the kitchen, only this item needs
                // saving. It is saved locally, then saved again with Server switched to the
                // console terminal's number when that terminal is reachable, and Server is
                // restored afterwards.
                if (Order.FlagSentToKitchen)
                {
                    Item.Save();
                    if (BELVANIA.App.ConsoleTerminal != null && BELVANIA.App.ConsoleTerminal.Connectable)
                    {
                        Item.Server = BELVANIA.App.ConsoleTerminal.TerminalNumber;
                        Item.Save();
                        Item.Server = Order.Server;
                    }
                }
                else
                {
                    // Otherwise the whole order is saved, with Items temporarily replaced by this
                    // one item so only it is written. A copy of the full list is kept so the
                    // finally block can put it back even if Save throws.
                    List<BELVANIA.Business.SalesOrderItem> oldItem = new List<BELVANIA.Business.SalesOrderItem>();
                    oldItem.AddRange(Order.Items);
                    try
                    {
                        Order.Items.Clear();
                        Order.Items.Add(Item);
                        // Sets the end time to now and moves any receipt time older than one day
                        // up to now. For example, a receipt stamped 30 hours ago is restamped,
                        // while one stamped 20 hours ago is kept.
                        Order.OrderEndDateTime = System.DateTime.Now;
                        if (Order.ReceiptDateTime < System.DateTime.Now.AddDays(-1))
                        {
                            Order.ReceiptDateTime = System.DateTime.Now;
                        }
                        // A positive result from Save marks the order as sent. It also sets
                        // FlagSentToKitchen on the entry in the kept list with the same GUID,
                        // stopping at the first match.
                        if (new Order().Save(Order) > 0)
                        {
                            Order.FlagSentToKitchen = true;
                            for (int i = 0; i < oldItem.Count; i++)
                            {
                                if (oldItem[i].GUID == Item.GUID)
                                {
                                    oldItem[i].FlagSentToKitchen = true;
                                    break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Restores the full item list; because the copy is assigned, Order.Items
                        // is a different list object afterwards.
                        Order.Items = oldItem;
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(string.Format("MarkSent Item {0}.{1}, Error:{2}", Order.Id, Item.ProductName, ex.Message), "Instruction.Item.MarkSent");
                return -1;
            }
        }
        /// <summary>
        /// 重复菜
        /// </summary>
        public static int Repeat(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            try
            {
                // The copy becomes a separate line: it gets a fresh GUID so it no longer matches
                // the source item, is set to unsent, and takes the order's current server.
                BELVANIA.Business.SalesOrderItem newItem = Item.Clone();
                newItem.SetSentStatus(false);
                newItem.ChangeGuid(System.Guid.NewGuid());
                newItem.Server = Order.Server;
                // The new line is added both to the order and to the pending item list.
                Order.AddOrderItem(newItem);
                BELVANIA.Instruction.Order.AddItemList(newItem);
                return 1;
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(string.Format("Repeat Item {0}.{1}, Error:{2}", Order.Id, Item.ProductName, ex.Message), "Instruction.Item.Repeat");
                return -1;
            }
        }
        /// <summary>
        /// 暂不上菜
        /// </summary>
        public static int HoldTime(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            try
            {
                // PickupOrderPrintTime is shared state. It is set to the hold delay only while the
                // confirm dialog is open, and put back to the saved value on both the cancel path
                // and the confirm path.
                int time = BELVANIA.App.PickupOrderPrintTime;
                // Hold delay in minutes: 10, unless the HoldTimeOrderPrintTime setting gives
                // another value.
                int newTime = 10;//新菜延时打印时间
                newTime = BELVANIA.Business.AppConfiguration.GetValue("HoldTimeOrderPrintTime", newTime);
                BELVANIA.App.PickupOrderPrintTime = newTime;
                BELVANIA.TakeOutConfirm frm = new BELVANIA.TakeOutConfirm(BELVANIA.Language.Get("HoldTime", "Hold Time"));
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    BELVANIA.App.PickupOrderPrintTime = time;
                    frm.Dispose();
                    return 0;
                }
                frm.Dispose();
                BELVANIA.App.PickupOrderPrintTime = time;
                BELVANIA.Data.SqlServer sqlServer = new BELVANIA.Data.SqlServer();
                // The print-time row is written only when the pool returns a connection for the
                // order's server; without one, the item is still marked held.
                System.Data.SqlClient.SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(Order.Server, "SalesOrderDetailDAL.UpdateByGuid");
                if (connection != null)
                {
                    // Update first, then insert: an existing hold row of type 0 for this order and
                    // item gets the new print time, and a row is inserted only when the update
                    // affected none.
                    string cmdText = "Update [dbo].[HoldTime] Set [PrintTime]=@PrintTime Where SalesOrderID=@SalesOrderID and ItemGuid=@ItemGuid and HoldType=@HoldType ";
                    // The print time is the pickup time minus the delay; for a PickupTime of 12:30
                    // and a delay of 10, the stored print time is 12:20.
                    sqlServer.Param("@PrintTime", BELVANIA.App.PickupTime.AddMinutes(-newTime));
                    sqlServer.Param("@SalesOrderID", Order.Id, 50);
                    sqlServer.Param("@ItemGuid", Item.GUID);
                    sqlServer.Param("@HoldType", 0);
                    if (sqlServer.Execute(cmdText) == 0)
                    {
                        cmdText = "Insert into [dbo].[HoldTime] ([SalesOrderID],[ItemGuid],[PrintTime],[HoldType])values(@SalesOrderID,@ItemGuid,@PrintTime,@HoldType)";
                        sqlServer.Param("@SalesOrderID", Order.Id, 50);
                        sqlServer.Param("@ItemGuid", Item.GUID);
                        sqlServer.Param("@PrintTime", BELVANIA.App.PickupTime.AddMinutes(-newTime));
                        sqlServer.Param("@HoldType", 0);
                        sqlServer.Execute(cmdText);
                    }
                }
                // The in-memory item is flagged as held after the database step.
                Item.SetHoldStatus(true);
                return 1;
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(string.Format("HoldTime Item {0}.{1}, Error:{2}", Order.Id, Item.ProductName, ex.Message), "Instruction.Item.HoldTime");
                return -1;
            }
        }
        /// <summary>
        /// 菜品撤销
        /// </summary>
        public static int Regen(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            try
            {
                // Uses the Recall authority; the authorisation dialog is labelled Undo Recall, and
                // a null user returns 0.
                BELVANIA.Business.User user = BELVANIA.App.CurrentUser;
                if (!BELVANIA.App.HasPermission("Recall", BELVANIA.Business.PermissionType.Authority))
                {
                    user = BELVANIA.Forms.FrmOperationAuth.GetUser("Undo Recall");
                }
                if (user == null) { return 0; }
                // Reverses a deletion: the item is undeleted under the authorising user's id, set
                // back to unsent, given the order's server and appended to the order's items. The
                // item is then written through this class's Update, which also reaches a reachable
                // console terminal, and then the order is written.
                Item.SetDeletedStatus(false, user.Id, 0);
                Item.SetSentStatus(false);
                Item.Server = Order.Server;
                Order.Items.Add(Item);
                new Item().Update(Item);
                new Order().Update(Order);
                return 1;
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(string.Format("Regen Item {0}.{1}, Error:{2}", Order.Id, Item.ProductName, ex.Message), "Instruction.Item.Regen");
                return -1;
            }
        }
        /// <summary>
        /// 移菜
        /// </summary>
        public static int MoveItem(BELVANIA.Business.SalesOrder Order)
        {
            // Moving items is only offered in dine-in mode with a current table and a non-null
            // order; if any of these is missing, 0 is returned without any prompt.
            try
            {
                //以账单为单位（个人为单位）的时候并且OrderDispatchMode==0单独点菜界面支持移菜
                if (BELVANIA.App.OrderDispatchMode != BELVANIA.Business.DispatchMode.DineIn || BELVANIA.App.CurrentTable == null || Order == null) return 0;
                BELVANIA.Business.User user = BELVANIA.App.CurrentUser;
                if (!BELVANIA.App.HasPermission("MoveItem", BELVANIA.Business.PermissionType.Authority))
                {
                    user = BELVANIA.Forms.FrmOperationAuth.GetUser("Move Item");
                }
                if (user == null) { return 0; }
                // The move depends on the console terminal. An order whose TerminalNumber equals
                // the console's own number, or a console that cannot be reached, is refused with
                // the same network message.
                if (Order.TerminalNumber == BELVANIA.App.ConsoleTerminal.TerminalNumber)
                {
                    BELVANIA.App.POSError(BELVANIA.Language.Get("Cannotmoveitempleasecheckthenetwork", "Cannot move item,please check the network."));
                    return 0;
                }
                if (!BELVANIA.App.ConsoleTerminal.Connectable)
                {
                    BELVANIA.App.POSError(BELVANIA.Language.Get("Cannotmoveitempleasecheckthenetwork", "Cannot move item,please check the network."));
                    return 0;
                }
                // FrmMoveItem performs the move; this method returns 1 whatever the dialog's
                // result.
                BELVANIA.Forms.POS.FrmMoveItem frm = new BELVANIA.Forms.POS.FrmMoveItem(Order);
                frm.ShowDialog();
                frm.Dispose();
                return 1;
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(string.Format("Move Item {0}, Error:{1}", Order.Id, ex.Message), "Instruction.Item.MoveItem");
                return -1;
            }
        }

        /// <summary>
        /// 修改套餐
        /// </summary>
        public static int Modify(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            try
            {
                //判断菜品是否为套餐
                if (Item.ComboSelectionItems.Count < 1)
                {
                    // A plain item with no combo selections only gets the modifier editor, with no
                    // permission check, and the command returns 0 even if modifiers were changed.
                    BELVANIA.Forms.frmModifier_Edit f = new BELVANIA.Forms.frmModifier_Edit(Item.RelatedProduct, Item);
                    f.ShowDialog();
                    f.Dispose();
                    return 0;
                }
                // Combo editing needs the Modify Combo authority or an authorising user; a null
                // user returns 0.
                BELVANIA.Business.User user = BELVANIA.App.CurrentUser;
                if (!BELVANIA.App.HasPermission("Modify Combo", BELVANIA.Business.PermissionType.Authority))
                {
                    user = BELVANIA.Forms.FrmOperationAuth.GetUser("Modify Combo");
                }
                if (user == null) { return 0; }
                // All edits go to a clone, so the original item stays as it was until the result
                // has been compared and any recall has succeeded.
                BELVANIA.Business.SalesOrderItem orderItem = Item.Clone();
                // The layout table decides which editor is used. With no row whose CategoryID is
                // 0, ComboModify edits the clone directly. Otherwise the layout form is pre-filled
                // from the current selections, and the clone's sub-items are rebuilt from what the
                // user picks.
                System.Data.DataTable leyout = new BELVANIA.Business.ComboSelection().GetLeyout(Item.RelatedProduct.Id);
                if (leyout.Select("CategoryID=0").Length < 1)
                {
                    BELVANIA.Forms.ComboModify frm = new BELVANIA.Forms.ComboModify(orderItem);
                    frm.ShowDialog();
                    frm.Dispose();
                }
                else
                {
                    // One product list per combo selection group, filled by
                    // SetComboSelectionsSelectProduct with the item's current choices.
                    List<List<BELVANIA.Business.Product>> ComboSelectProducts = new List<List<BELVANIA.Business.Product>>();

                    SetComboSelectionsSelectProduct(orderItem, orderItem.RelatedProduct.ComboSelections, ComboSelectProducts);
                    BELVANIA.Forms.frmComboProductLeyout frmLeyout = new BELVANIA.Forms.frmComboProductLeyout(Item.RelatedProduct, 0, ComboSelectProducts);
                    bool flag = frmLeyout.ShowDialog() == System.Windows.Forms.DialogResult.Cancel;
                    frmLeyout.Dispose();
                    // Cancelling the layout form returns 0 and changes nothing.
                    if (flag) return 0;
                    orderItem.ComboSelectionItems.Clear();
                    for (int i = 0; i < ComboSelectProducts.Count; i++)
                    {
                        foreach (BELVANIA.Business.Product item in ComboSelectProducts[i])
                        {
                            // Each chosen product becomes a sub-item tied to the same order, with
                            // the parent's quantity and the order's current highest line number.
                            // Its selected modifiers become modifier sub-items built the same way,
                            // and each line is priced by CalculateSelf before it is attached.
                            BELVANIA.Business.SalesOrderItem saleorderItem = App.POS.InitSalesOrderItem(ref Order, item);
                            saleorderItem.SalesOrderID = Item.SalesOrderID;
                            saleorderItem.RelatedSalesOrder = Item.RelatedSalesOrder;
                            saleorderItem.OrderLineNumber = Item.RelatedSalesOrder.GetMaxLineNumber();
                            saleorderItem.Type = BELVANIA.Business.ProductType.None;
                            saleorderItem.OrderDate = System.DateTime.Now;
                            saleorderItem.OrderTime = System.DateTime.Now;
                            saleorderItem.Quantity = Item.Quantity;
                            foreach (BELVANIA.Business.Product item1 in item.SelectedModifierItems)
                            {
                                BELVANIA.Business.SalesOrderItem modifieritem = App.POS.InitSalesOrderItem(ref Order, item1);
                                modifieritem.SalesOrderID = Item.SalesOrderID;
                                modifieritem.RelatedSalesOrder = Item.RelatedSalesOrder;
                                modifieritem.OrderLineNumber = Item.RelatedSalesOrder.GetMaxLineNumber();
                                modifieritem.Type = BELVANIA.Business.ProductType.Modifier;
                                modifieritem.OrderDate = System.DateTime.Now;
                                modifieritem.OrderTime = System.DateTime.Now;
                                modifieritem.Quantity = Item.Quantity;
                                modifieritem.CalculateSelf();
                                saleorderItem.AddModifierItem(modifieritem);
                            }
                            saleorderItem.CalculateSelf();
                            orderItem.AddComboSelectionItem(saleorderItem);
                        }
                    }
                }
                // If the edited clone compares equal to the original, nothing changed and 0 is
                // returned.
                if (Order.ComparItem(orderItem, Item, 0)) return 0;

                // Pairs old and new sub-items. Each original sub-item takes the first equal new
                // entry that is not yet paired, and the original object replaces that entry in the
                // clone, so its GUID and sent state carry over; quitList stops one new entry from
                // pairing twice. For example, originals A, A, B against new A, C pair only the
                // first A.
                List<BELVANIA.Business.SalesOrderItem> recallItems = new List<BELVANIA.Business.SalesOrderItem>();
                List<Guid> quitList = new List<Guid>();

                for (int x = 0; x < Item.ComboSelectionItems.Count; x++)
                {
                    bool flag = false;
                    for (int y = 0; y < orderItem.ComboSelectionItems.Count; y++)
                    {
                        if (quitList.Contains(orderItem.ComboSelectionItems[y].GUID))
                        {
                            continue;
                        }
                        if (Order.ComparItem(Item.ComboSelectionItems[x], orderItem.ComboSelectionItems[y], 0))
                        {
                            flag = true;
                            quitList.Add(orderItem.ComboSelectionItems[y].GUID);
                            orderItem.ComboSelectionItems[y] = Item.ComboSelectionItems[x];
                            break;
                        }
                    }
                    // Unmatched originals that were already sent to the kitchen have to be
                    // recalled. If Recall returns false, the whole edit is dropped with 0.
                    if (!flag && Item.ComboSelectionItems[x].FlagSentToKitchen)
                    {
                        recallItems.Add(Item.ComboSelectionItems[x]);
                    }
                }
                if (recallItems.Count > 0)
                {
                    if (!BELVANIA.POS.Commom.Recall(Order, recallItems))
                    {
                        return 0;
                    }
                }
                // Only at this point does the original item take over the clone's sub-items, so a
                // refused recall leaves it unchanged.
                Item.ComboSelectionItems.Clear();
                foreach (BELVANIA.Business.SalesOrderItem item in orderItem.ComboSelectionItems)
                {
                    Item.AddComboSelectionItem(item);
                }
                // Combo pricing is recalculated on the clone, then the order is written.
                Order.CalcComboPriceType(orderItem);
                new BELVANIA.Instruction.Order().Update(Order);
                return 1;
            }
            catch (Exception ex)
            {
                BELVANIA.Business.Utility.WriteErrorLog(string.Format("Modify Combo {0}.{1}, Error:{2}", Order.Id, Item.ProductName, ex.Message), "Instruction.Item.Modify");
                return -1;
            }
        }

        /// <summary>
        /// Asks for a user with FrmSalesUser and applies it through the three-argument overload.
        /// Null arguments, or a dialog not closed with OK, give 0.
        /// </summary>
        public static int ChangeUser(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            if (Order == null || Item == null) return 0;
            int flag = 0;
            BELVANIA.Forms.POS.FrmSalesUser frm = new BELVANIA.Forms.POS.FrmSalesUser(BELVANIA.Language.Get("ChangeUser.lblTitle", "Change User"), 0);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                flag = ChangeUser(Order, Item, frm.SelectedUser);
            }

            frm.Dispose();
            return flag;
        }
        /// <summary>
        /// Same flow as ChangeUser above, but the chosen user is applied as the item's server.
        /// </summary>
        public static int ChangeServerUser(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item)
        {
            if (Order == null || Item == null) return 0;
            int flag = 0;
            BELVANIA.Forms.POS.FrmSalesUser frm = new BELVANIA.Forms.POS.FrmSalesUser(BELVANIA.Language.Get("ChangeServerUser.lblTitle", "Change Server"), 0);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                flag = ChangeServerUser(Order, Item, frm.SelectedUser);
            }

            frm.Dispose();
            return flag;
        }
        /// <summary>
        /// Sets the item's UserID to ChangeUser and writes it through Update. If that user is
        /// already assigned, it returns 0 without any change. ChangeUser must not be null, because
        /// its Id is read before the try.
        /// </summary>
        public static int ChangeUser(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item, BELVANIA.Business.User ChangeUser)
        {
            if (ChangeUser.Id == Item.UserID) { return 0; }
            try
            {
                // The previous user is looked up before the id is overwritten, so the audit entry
                // can name both users. The entry is written only when both that user and the
                // order's table are found, and it carries the table name plus the seat character.
                BELVANIA.Business.User usr = BELVANIA.Business.User.Get(Item.UserID);
                Item.UserID = ChangeUser.Id;
                new BELVANIA.Instruction.Item().Update(Item);

                BELVANIA.Business.Table table = new BELVANIA.Business.Table().Get(Order.TableID);
                if (table != null && usr != null)
                {
                    BELVANIA.AuditLog.AuditLog log = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ChangeUser, usr.Id, "", Item.SalesOrderID, Item.GUID, Item.SalesAmount);
                    log.SaveAuditLog(string.Format("变更操作员 {0} 为 {1} 在 {2}. ", usr.FullName, ChangeUser.FullName, table.Name + BELVANIA.Cache.GetSeatNumberShowChar(Order.MultipleOrderNumber)));
                }
            }
            catch
            {
            }
            // Returns 1 once the user differed, even if the update or the audit inside the try
            // threw.
            return 1;
        }
        /// <summary>
        /// Same flow as the three-argument ChangeUser, applied to ServerUserID and logged as a
        /// ChangeServer audit entry; it returns 0 if the server is already the same.
        /// </summary>
        public static int ChangeServerUser(BELVANIA.Business.SalesOrder Order, BELVANIA.Business.SalesOrderItem Item, BELVANIA.Business.User ChangeServer)
        {
            if (ChangeServer.Id == Item.ServerUserID) { return 0; }
            try
            {
                BELVANIA.Business.User usr = BELVANIA.Business.User.Get(Item.ServerUserID);
                Item.ServerUserID = ChangeServer.Id;
                new BELVANIA.Instruction.Item().Update(Item);

                BELVANIA.Business.Table table = new BELVANIA.Business.Table().Get(Order.TableID);
                if (table != null && usr != null)
                {
                    BELVANIA.AuditLog.AuditLog log = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ChangeServer, usr.Id, "", Item.SalesOrderID, Item.GUID, Item.SalesAmount);
                    log.SaveAuditLog(string.Format("变更服务员 {0} 为 {1} 在 {2}. ", usr.FullName, ChangeServer.FullName, table.Name + BELVANIA.Cache.GetSeatNumberShowChar(Order.MultipleOrderNumber)));
                }
            }
            catch
            {
            }
            return 1;
        }

        #region 套餐处理
        /// <summary>
        /// Sorts the item's existing combo sub-items into one bucket per selection group, in group
        /// order. Each sub-item goes into the first group that is still below MaximumSelection and
        /// offers its product; a sub-item that no group accepts is left out. For example, two
        /// groups with a maximum of 1 each, both offering product 5, put two product-5 sub-items
        /// one in each group.
        /// </summary>
        private static void SetComboSelectionsSelectProduct(BELVANIA.Business.SalesOrderItem orderItem, List<BELVANIA.Business.ComboSelection> ComboSelections, List<List<BELVANIA.Business.Product>> ComboSelectProducts)
        {
            // Caches each category id with its product list for every CheckInComboSelections call
            // in this run, so each category is loaded at most once.
            Dictionary<int, List<BELVANIA.Business.Product>> ComboProducts = new Dictionary<int, List<BELVANIA.Business.Product>>();
            for (int i = 0; i < ComboSelections.Count; i++)
            {
                List<BELVANIA.Business.Product> products = new List<BELVANIA.Business.Product>();
                // Buckets are appended in group order, so the caller's list, passed in empty, ends
                // with bucket index equal to group index.
                ComboSelectProducts.Add(products);
            }
            for (int i = 0; i < orderItem.ComboSelectionItems.Count; i++)
            {
                for (int x = 0; x < ComboSelections.Count; x++)
                {
                    if (ComboSelectProducts[x].Count >= ComboSelections[x].MaximumSelection)
                    {
                        continue;
                    }
                    if (CheckInComboSelections(ComboProducts, orderItem.ComboSelectionItems[i].ProductID, ComboSelections[x].Items))
                    {
                        ComboSelectProducts[x].Add(orderItem.ComboSelectionItems[i].RelatedProduct);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Tells whether ProductID is offered by a selection list. An entry with ProductCategoryID
        /// above 0 is a product and is compared by Id. Any other entry is read as a category whose
        /// Id is the category id; its products are loaded into the cache on first use and searched
        /// recursively, so nested categories are followed too.
        /// </summary>
        private static bool CheckInComboSelections(Dictionary<int, List<BELVANIA.Business.Product>> ComboProducts, int ProductID, List<BELVANIA.Business.Product> Products)
        {
            for (int j = 0; j < Products.Count; j++)
            {
                if (Products[j].ProductCategoryID > 0)
                {
                    if (Products[j].Id == ProductID)
                    {
                        return true;
                    }
                }
                else
                {
                    if (!ComboProducts.ContainsKey(Products[j].Id))
                    {
                        BELVANIA.Business.ProductCategory pc = new BELVANIA.Business.ProductCategory();
                        pc.Id = Products[j].Id;
                        ComboProducts.Add(Products[j].Id, Products[j].GetProductsByCategory(pc));
                    }
                    if (CheckInComboSelections(ComboProducts, ProductID, ComboProducts[Products[j].Id]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 更新到本地，并根据配置更新到PC机
        /// </summary>
        public int Update(BELVANIA.Business.SalesOrderItem Item)
        {
            // Returns how many of the two writes succeeded (0, 1 or 2); the second write is only
            // tried when a console terminal exists and is reachable.
            int flag = 0;
            if (Item.Update())
            {
                flag++;
            }
           
            if (BELVANIA.App.ConsoleTerminal != null && BELVANIA.App.ConsoleTerminal.Connectable)
            {
                // Server picks which terminal receives the write, so it is switched to the
                // console's number for the second update and then set back.
                string serverTemp = Item.Server;
                Item.Server = BELVANIA.App.ConsoleTerminal.TerminalNumber;
                if (Item.Update())
                {
                    flag++;
                }
                Item.Server = serverTemp;
            }
            return flag;
        }
        /// <summary>
        /// 从本地删除，并根据配置从PC机删除
        /// </summary>
        public int Delete(BELVANIA.Business.SalesOrderItem Item)
        {
            // Counts successful deletions the same way as Update: local first, then the console
            // terminal when it is reachable.
            int flag = 0;
            if (Item.DeleteByID())
            {
                flag++;
            }

            if (BELVANIA.App.ConsoleTerminal != null && BELVANIA.App.ConsoleTerminal.Connectable)
            {
                string serverTemp = Item.Server;
                Item.Server = BELVANIA.App.ConsoleTerminal.TerminalNumber;
                if (Item.DeleteByID())
                {
                    flag++;
                }
                Item.Server = serverTemp;
            }
            return flag;
        }
        /// <summary>
        /// 保存到本地，并根据配置保存到PC机
        /// </summary>
        public int Save(BELVANIA.Business.SalesOrderItem Item)
        {
            int flag = 0;
            Item.Save();
            // Writes locally and, when the console is reachable, again under the console's
            // terminal number, restoring Server afterwards.
            if (BELVANIA.App.ConsoleTerminal != null && BELVANIA.App.ConsoleTerminal.Connectable)
            {
                string serverTemp = Item.Server;
                Item.Server = BELVANIA.App.ConsoleTerminal.TerminalNumber;
                Item.Save();
                Item.Server = serverTemp;
            }
            return flag;
        }

    }
}
