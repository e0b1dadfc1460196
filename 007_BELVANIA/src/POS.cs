/*
 * Runs the ordering screen for one sales order and tidies up the table and order when ordering
 * ends. ShowPOS settles the order, customer and server, then opens one of several order forms
 * chosen by OrderStyle. It locks dine-in orders while the form is open and prints the item list
 * when the form is accepted. ExitPos decides from the order's items what status the table gets,
 * and it deletes orders that were left empty. Both paths record table status through the
 * SaveTableStatus overloads, which merge with any used-table record that already exists.
 * SalesOrderCreate and the GetNewSalesOrder variants build orders from shared state such as
 * CurrentUser, CurrentTable, CurrentTakeOut and OrderDispatchMode. Item.IsAddNew carries the
 * "items were added" signal from ordering to the next status save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.FloorPlan;
using BELVANIA.Instruction;
using BELVANIA.ValnoLor;
using BELVANIA.Model;
using BELVANIA.POS;
using BELVANIA.Customers;
using BELVANIA.Forms;
using BELVANIA.QuickMeal;

namespace BELVANIA
{
    public partial class App
    {
        /// <summary>
        ///     点餐
        /// </summary>
        public partial class POS
        {
            /// <summary>
            /// Opens the ordering form for the selected table and returns true only when the form
            /// reports success. CurrentSalesOrder is passed by ref because it may be replaced: by
            /// an order rebuilt from a mobile booking, by a new order for the table, or by whatever
            /// the form assigns. Every early return hands back false after putting the table back
            /// to Idle or releasing the order lock.
            /// </summary>
            public bool ShowPOS(frmValnoLor Obj, ref SalesOrder CurrentSalesOrder)
            {
                // Resets the party size and the "items added" flag, so that nothing from the
                // previous order leaks into this session or into the next SaveTableStatus call.
                CustomerQuantity = 0;
                Item.IsAddNew = false;
                // Captures the table's status as it stands when ordering starts. ExitPos compares
                // against this captured value later. When no table is selected, OffLine is used.
                if (Obj.intelliObject != null && Obj.intelliObject.CurrentSelectTable != null)
                    CurrentTableStatus = Obj.intelliObject.CurrentSelectTable.Status;
                else
                    CurrentTableStatus = TableStaus.OffLine;
                // The else at the end of this block belongs to the inner test. So when an order
                // without a customer is not on an OpenAndCall table, the delivery customer falls
                // back to the non-delivery customer. An order that already has a customer skips
                // the whole block.
                if (CurrentSalesOrder == null || CurrentSalesOrder.CustomerID == Guid.Empty ||
                    CurrentSalesOrder.Customer == null)
                    if (CurrentTableStatus == TableStaus.OpenAndCall && CurrentTable != null)
                    {
                        // The table was opened from a mobile device, so its party size and sales
                        // user are read from the Mobile_Orders row for this table.
                        var db = new SqlServer(LocalTerminal.ConnectionString);
                        if (db.IsConn())
                        {
                            // The table id is formatted straight into the query text, and only the
                            // first row returned is used.
                            db.CmdText = string.Format(
                                "Select [NumberOfPeople],[SalesUserID],[OpenTableUserID],[CreateTime] from [dbo].[Mobile_Orders] where [TableID]={0}",
                                CurrentTable.Id);
                            var rs = db.GetRows();
                            if (rs != null && rs.Length > 0)
                            {
                                var SalesUserID = 0;
                                var PeopleNumber = 0;
                                // Prefixing "0" turns a null or DBNull value into "0", which
                                // parses as 0, while "12" becomes "012" and parses as 12. The
                                // order is rebuilt only when the sales user id parses; a value
                                // such as "-5" becomes "0-5", fails to parse, and leaves
                                // CurrentSalesOrder unchanged.
                                if (int.TryParse(string.Format("0{0}", rs[0]["SalesUserID"]), out SalesUserID))
                                {
                                    int.TryParse(string.Format("0{0}", rs[0]["NumberOfPeople"]), out PeopleNumber);
                                    CustomerQuantity = PeopleNumber;
                                    // SalesOrderCreate reads CustomerQuantity, which is why that
                                    // field is set just before this call. The two fields are then
                                    // assigned again on the new order explicitly.
                                    CurrentSalesOrder = SalesOrderCreate(CurrentTable);
                                    CurrentSalesOrder.NumberOfPeople = PeopleNumber;
                                    CurrentSalesOrder.SalesUserID = SalesUserID;
                                }
                            }
                        }

                        // The connection object is disposed whether or not the connection check
                        // succeeded.
                        db.Dispose();
                    }
                    else
                    {
                        CurrentDeliveryCustomer = new Customer().NonDeliveryCustomer;
                    }

                // Only dine-in orders are locked here. The lock is released after the form closes,
                // or when the party prompt is cancelled or party data cannot be loaded.
                if (CurrentSalesOrder != null && CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.DINEIN)
                    new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentSalesOrder, (int) BELVANIA.POS.Commom.OrderLock.Lock);

                // The shared item list is cleared before any form opens, so that the form starts
                // from the items of this order only.
                Order.ClearItemList();
                // Waiter and customer selection happens only for table service. Take-out and
                // delivery modes go straight on to order creation and the form.
                if (OrderDispatchMode == DispatchMode.TableService)
                {
                    // Tables whose cost centre id is -2 take the logged-in user as server, with an
                    // optional employee picker. They also skip the customer and server logic in
                    // the block below.
                    if (CurrentTable != null)
                        if (CurrentTable.CostCentreID == -2)
                        {
                            ServerUser = CurrentUser;
                            if (AppConfiguration.GetValue("SelectEmployeeEnabled", true)) BELVANIA.POS.Commom.SelectEmployee();
                        }

                    if (CurrentTable != null && CurrentTable.CostCentreID != -2)
                    {
                        // && binds tighter than ||, so this reads as "no order, or an order whose
                        // CustomerID is empty". A customer is offered only when none is attached
                        // yet.
                        if (CurrentSalesOrder == null || CurrentSalesOrder != null &&
                            CurrentSalesOrder.CustomerID == Guid.Empty)
                        {
                            var SelectCustomerEnabled = AppConfiguration.GetValue("SelectCustomerEnabled", false);
                            if (SelectCustomerEnabled)
                            {
                                var FormGetCustomer = new FrmGetCustomer();
                                if (FormGetCustomer.ShowDialog() == DialogResult.OK)
                                    CurrentDeliveryCustomer = FormGetCustomer.SelectCustomer;
                                FormGetCustomer.Dispose();
                            }
                        }

                        // This test uses the same precedence as the customer check. The block runs
                        // when there is no order or when the order's delivery user differs from
                        // the current server.
                        if (CurrentSalesOrder == null || CurrentSalesOrder != null &&
                            CurrentSalesOrder.DeliveryUserID != ServerUser.Id)
                        {
                            // Change_User stays true only for a brand-new order, or for an order
                            // with no delivery user and no items. Only in those cases can the
                            // server picker open.
                            var Change_User = true;
                            if (CurrentSalesOrder != null)
                            {
                                if (CurrentSalesOrder.DeliveryUserID == 0)
                                {
                                    //不存在交付用户
                                    ServerUser = CurrentUser;
                                    if (CurrentSalesOrder.Items.Count > 0) Change_User = false;
                                }
                                else
                                {
                                    //清除交付服务生
                                    CurrentSalesOrder.DeliveryUserID = 0;
                                    Change_User = false;
                                }
                            }

                            // Even when a server change is allowed, the picker opens only if
                            // SelectServerEnabled is switched on in the configuration.
                            if (Change_User)
                                if (AppConfiguration.GetValue("SelectServerEnabled", false))
                                    BELVANIA.POS.Commom.ChangeUser();
                        } //重新选服务生
                        else
                        {
                            // The order's delivery user matches ServerUser here. If the order has
                            // items, the server becomes whoever placed the last item. If it has
                            // none and the delivery user id is 0, the logged-in user is used.
                            // Otherwise the delivery user is cleared.
                            if (CurrentSalesOrder.Items.Count > 0)
                                //有单品选则最后下单的服务生                        
                                ServerUser = User.Get(CurrentSalesOrder.Items[CurrentSalesOrder.Items.Count - 1]
                                    .ServerUserID);
                            else if (CurrentSalesOrder.DeliveryUserID == 0)
                                ServerUser = CurrentUser;
                            else
                                CurrentSalesOrder.DeliveryUserID = 0;
                        }
                    }
                }

                // Stays false unless an order form reports success. The cancel paths below return
                // false directly.
                var ResultValue = false;
                // A new order is created only for a real table. Because this branch runs only when
                // the order was null at the lock step above, no lock exists that needs releasing
                // on the early return.
                if (CurrentTable != null)
                    if (CurrentSalesOrder == null)
                    {
                        CurrentSalesOrder = SalesOrderCreate(CurrentTable);
                        // The table's default products are added before the party-size prompt, so
                        // they appear even if the prompt is then cancelled.
                        if (CurrentTable.DefaultProductCount > 0) OrderDefaultProduct(CurrentTable, ref CurrentSalesOrder);
                        // SetCustomerQuantity returning a negative value is treated as cancel. The
                        // table's order is detached and the table is saved as Idle, so the table
                        // does not stay open with an empty order.
                        if (CustomerQuantityEnabled)
                            if (BELVANIA.POS.Commom.SetCustomerQuantity(CurrentSalesOrder, true) < 0)
                            {
                                // SaveTableStatus is an instance method, so a throwaway POS
                                // instance is created to call it.
                                var d = new POS();
                                CurrentTable.Order = null;
                                d.SaveTableStatus(CurrentTable, TableStaus.Idle, CurrentSalesOrder);
                                return false;
                            }
                    }

                // The prompt appears only for table service when no party data is loaded yet and
                // the main form reports that this table belongs to a banquet spread over several
                // tables.
                if (OrderDispatchMode == DispatchMode.TableService && CurrentSalesOrder != null &&
                    Order.PartyDatas == null)
                    if (Program.FrmMain.intelliObject.Partying != null)
                        if (Program.FrmMain.intelliObject.PartyIsMutilTables(CurrentSalesOrder.TableID))
                        {
                            // The prompt says the table is part of a banquet and asks whether
                            // dishes should be added to this table alone. OK means "add
                            // separately"; the other button means "add together".
                            var FormInfo = new InfoForm("此台正在宴会聚餐...是否要单独添菜?", InformationType.Confirm2) {OKText = "单独添菜", OtherText = "一起添菜"};
                            var FormInfoResult = FormInfo.ShowDialog();
                            FormInfo.Close();
                            FormInfo.Dispose();
                            // OK continues with this table on its own, so nothing extra is needed.
                            if (FormInfoResult == DialogResult.OK)
                            {
                            }
                            else if (FormInfoResult == DialogResult.Retry)
                            {
                                // The Retry result loads the banquet's party data, so items can be
                                // ordered for all of its tables. If no party data comes back, the
                                // lock is released and ordering is abandoned.
                                Order.GetPartyByOrder(CurrentSalesOrder, Program.FrmMain.intelliObject.Partying);
                                if (Order.PartyDatas == null)
                                {
                                    new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentSalesOrder, (int) BELVANIA.POS.Commom.OrderLock.Unlock);
                                    return false;
                                }
                            }
                            else
                            {
                                // Any other answer is treated as cancel. The lock taken above is
                                // released, the table's order is detached, and the table is set to
                                // Idle before returning.
                                new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentSalesOrder, (int) BELVANIA.POS.Commom.OrderLock.Unlock);
                                var d = new POS();
                                CurrentTable.Order = null;
                                d.SaveTableStatus(CurrentTable, TableStaus.Idle, CurrentSalesOrder);
                                return false;
                            }
                        }

                // Totals are recalculated for an order that already has items, so the form opens
                // with current figures.
                if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0) CurrentSalesOrder.calculate();
                // OrderStyle picks which order form to show, and numbers without a case of their
                // own fall to POSForm2. Every case except 1 clears Priority before the form opens,
                // and every form gets the order by ref so it can replace it.
                switch (OrderStyle)
                {
                    case 1:
                        var formPOSFull = new POSFormFull(ref CurrentSalesOrder);
                        if (formPOSFull.ShowDialog() == DialogResult.OK) ResultValue = true;
                        if (formPOSFull.BackgroundImage != null) formPOSFull.BackgroundImage.Dispose();
                        formPOSFull.Dispose();
                        formPOSFull = null;
                        break;
                    // Unlike the other cases, this one keeps the form in the shared FormPOS2 field
                    // while it is open. It reads the form's own ResultValue instead of the dialog
                    // result, and clears the field afterwards.
                    case 2:
                        CurrentSalesOrder.Priority = string.Empty;
                        FormPOS2 = new POSForm2(ref CurrentSalesOrder);
                        if (FormPOS2 != null)
                            FormPOS2.ShowDialog();
                        if (FormPOS2 != null)
                        {
                            ResultValue = FormPOS2.ResultValue;
                            if (FormPOS2.BackgroundImage != null) FormPOS2.BackgroundImage.Dispose();
                            FormPOS2.Dispose();
                        }

                        FormPOS2 = null;
                        break;
                    case 3:
                        CurrentSalesOrder.Priority = string.Empty;
                        var formPOS3 = new POSForm3(Obj, ref CurrentSalesOrder);
                        // Forms with a number pad get "-" preset on it before they are shown; the
                        // 5, 8 and default forms do not.
                        formPOS3.posNumberPad.SetValue("-");
                        if (DialogResult.OK == formPOS3.ShowDialog()) ResultValue = true;
                        formPOS3.Dispose();
                        formPOS3 = null;
                        break;
                    case 4:
                        CurrentSalesOrder.Priority = string.Empty;
                        var formPOSLite = new POSFormLite(Obj, ref CurrentSalesOrder);
                        formPOSLite.posNumberPad.SetValue("-");
                        if (DialogResult.OK == formPOSLite.ShowDialog()) ResultValue = true;
                        formPOSLite.Dispose();
                        formPOSLite = null;
                        break;
                    case 5:
                        CurrentSalesOrder.Priority = string.Empty;
                        var formPOS5 = new POSForm5(Obj, ref CurrentSalesOrder);
                        if (DialogResult.OK == formPOS5.ShowDialog()) ResultValue = true;
                        formPOS5.Dispose();
                        formPOS5 = null;
                        break;
                    case 6:
                        CurrentSalesOrder.Priority = string.Empty;
                        var formPOS6 = new POSForm6(Obj, ref CurrentSalesOrder);
                        formPOS6.posNumberPad.SetValue("-");
                        if (DialogResult.OK == formPOS6.ShowDialog()) ResultValue = true;
                        formPOS6.Dispose();
                        formPOS6 = null;
                        break;
                    case 8:
                        CurrentSalesOrder.Priority = string.Empty;
                        var formPosQuickMeal = new POSFormQuickMeal(Obj, ref CurrentSalesOrder);
                        if (DialogResult.OK == formPosQuickMeal.ShowDialog()) ResultValue = true;
                        formPosQuickMeal.Dispose();
                        formPosQuickMeal = null;
                        break;
                    default:
                        CurrentSalesOrder.Priority = string.Empty;
                        var formPOS2 = new POSForm2(ref CurrentSalesOrder);
                        if (DialogResult.OK == formPOS2.ShowDialog()) ResultValue = true;
                        formPOS2.Dispose();
                        formPOS2 = null;
                        break;
                }

                // The unlock runs after the form closes in every mode. This pairs with the lock
                // taken for dine-in orders earlier.
                new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentSalesOrder, (int) BELVANIA.POS.Commom.OrderLock.Unlock);
                if (CurrentSalesOrder != null)
                {
                    // The item list is printed only when the form reported success and the order
                    // was not flagged as deleted during the session.
                    if (ResultValue)
                        if (!CurrentSalesOrder.FlagBeDeleted)
                            Order.PrintItemList(CurrentSalesOrder);
                    CurrentSalesOrder.Priority = string.Empty;
                }

                // Banquet data is reloaded, then the per-session party data and party size are
                // cleared, so the next call starts clean.
                if (Obj != null && Obj.intelliObject != null) Obj.intelliObject.GetPartys();
                Order.PartyDatas = null;
                CustomerQuantity = 0;
                return ResultValue;
            }

            /// <summary>
            /// Settles the table and order after the ordering form closes. Take-out orders with no
            /// items are deleted. For table service, the table is marked by what the order now
            /// holds: occupied states when items exist, and Idle or OpenAndCall after the empty
            /// order has been deleted. Any exception raised along the way is caught inside and does
            /// not reach the caller.
            /// </summary>
            public static void ExitPos(frmValnoLor Obj, SalesOrder CurrentSalesOrder)
            {
                // This reads OrderStyle from the configuration with a default of 2, not from the
                // OrderStyle member. When the configured value is 8, the method does nothing at
                // all.
                if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 8) return;
                var p = new POS();
                MultOrderNumber = 0;
                try
                {
                    // Both take-out modes end inside this block. An empty order is deleted with
                    // reason 1, and its take-out record and stored config entry are removed too. A
                    // non-empty take-out order is left as it is.
                    if (OrderDispatchMode == DispatchMode.TakeOutHere ||
                        OrderDispatchMode == DispatchMode.TakeOutLeave)
                    {
                        if (CurrentSalesOrder != null)
                            if (CurrentSalesOrder.Items.Count == 0)
                            {
                                p.SalesOrderDelete(CurrentSalesOrder, CurrentUser.Id, 1, "ExitPos");
                                Utility.WriteLog("Order " + CurrentSalesOrder.Id + " has no item and delete the order.",
                                    "Delete from TakeOut");
                                var model = new TakeOutModel {SalesOrderID = CurrentSalesOrder.Id};
                                MultipleEngine.TakeOutDelete(model);
                                FloorPlan.Commom.Function.DelValueToConfig(CurrentSalesOrder.Id);
                            }

                        return;
                    }

                    // If the floor plan lost its selection, it is restored from the table buttons
                    // by CurrentTable.Id. Find returns null when no button matches, and then the
                    // table falls into the no-order branch further down.
                    if (Obj != null && Obj.intelliObject != null && Obj.intelliObject.CurrentSelectTable == null)
                    {
                        Utility.WriteLog(
                            "The Current Select Table is null and then set Current Table  , when logging out.",
                            "Exit Ordering: ExitPos");
                        Obj.intelliObject.CurrentSelectTable =
                            Obj.intelliObject.IntelliButtonTable.Find(d => d.ID == CurrentTable.Id);
                    }

                    if (CurrentSalesOrder != null && Obj != null && Obj.intelliObject != null &&
                        Obj.intelliObject.CurrentSelectTable != null)
                    {
                        // The in-memory order may lack items that were saved elsewhere, so the
                        // stored copy is read again. The local terminal is tried first. The
                        // console terminal is tried only when a local copy exists but has no
                        // items, and a copy is adopted only if it has items.
                        if (CurrentSalesOrder.Items.Count < 1)
                        {
                            var tempSalesOrder =
                                CurrentSalesOrder.GetSalesOrderAndDetailsByID(LocalTerminal.TerminalNumber,
                                    CurrentSalesOrder.Id);
                            if (tempSalesOrder != null)
                            {
                                if (tempSalesOrder.Items.Count > 0)
                                {
                                    CurrentSalesOrder = tempSalesOrder;
                                }
                                else
                                {
                                    tempSalesOrder =
                                        CurrentSalesOrder.GetSalesOrderAndDetailsByID(ConsoleTerminal.TerminalNumber,
                                            CurrentSalesOrder.Id);
                                    if (tempSalesOrder != null)
                                    {
                                        if (tempSalesOrder.Items.Count > 0)
                                        {
                                            CurrentSalesOrder = tempSalesOrder;
                                        }
                                    }
                                }
                            }
                        }

                        // Table status comes from the status captured when ordering began. Seated
                        // with nothing new added stays Seated, or becomes OffLine if
                        // ChangeTableColorForOpenAndExitWithoutAddingItem is on. DinningCarts with
                        // nothing new stays DinningCarts. Any other combination, including any
                        // session that added items, becomes OffLine.
                        if (CurrentSalesOrder.Items.Count > 0)
                        {
                            //退餐状态是迁出且没有点菜单品，改变台位状态为用餐
                            if (CurrentTableStatus == TableStaus.Seated && !Item.IsAddNew)
                            {
                                Obj.intelliObject.CurrentSelectTable.Status =
                                    AppConfiguration.GetValue("ChangeTableColorForOpenAndExitWithoutAddingItem", false)
                                        ? TableStaus.OffLine
                                        : TableStaus.Seated;
                            }
                            else if (CurrentTableStatus == TableStaus.DinningCarts && !Item.IsAddNew)
                            {
                                Obj.intelliObject.CurrentSelectTable.Status = TableStaus.DinningCarts;
                            }
                            else
                            {
                                Obj.intelliObject.CurrentSelectTable.Status = TableStaus.OffLine;
                            }

                            Utility.WriteLog(
                                "The current Order has order " + CurrentSalesOrder.Id + " with status " +
                                Obj.intelliObject.CurrentSelectTable.Status + ".", "Exit Ordering: ExitPos");
                            // CurrentTable is used here while the status comes from the selected
                            // floor-plan button. The two are expected to be the same table, given
                            // the restore step above.
                            p.SaveTableStatus(CurrentTable, Obj.intelliObject.CurrentSelectTable.Status,
                                CurrentSalesOrder);
                        }
                        else
                        {
                            // The order still has no items after the reload, so its stored config
                            // entry is removed and the order is deleted with reason 5.
                            FloorPlan.Commom.Function.DelValueToConfig(CurrentSalesOrder.Id);
                            Utility.WriteLog("The table has order:" + CurrentSalesOrder.Id + " but no item.",
                                "Exit Ordering: ExitPos");
                            // The used-table record is read before SalesOrderDelete runs, so its
                            // order list reflects the state before the delete.
                            var usedTable_CurrentTable = MonkeyUsedTable.Get(CurrentTable.Id);
                            p.SalesOrderDelete(CurrentSalesOrder, CurrentUser.Id, 5, "Recall All Item");
                            // The table keeps its Order reference while the used-table record
                            // still lists orders; in that case this only logs when the deleted
                            // order is one of them. Otherwise the table's order is cleared.
                            if (usedTable_CurrentTable != null && usedTable_CurrentTable.SalesOrderIDs.Count > 0 &&
                                CurrentSalesOrder != null)
                            {
                                if (usedTable_CurrentTable.SalesOrderIDs.Contains(CurrentSalesOrder.Id))
                                    Utility.WriteLog(
                                        "There isn't any item; delete the order :" + CurrentSalesOrder.Id,
                                        "Exit Ordering: ExitPos");
                            }
                            else
                            {
                                CurrentTable.Order = null;
                            }

                            // A table still tied to a sales user, such as one opened from a mobile
                            // order, goes back to OpenAndCall. Other tables become Idle.
                            if (CurrentSalesOrder != null && CurrentSalesOrder.SalesUserID > 0)
                                p.SaveTableStatus(CurrentTable, TableStaus.OpenAndCall, CurrentSalesOrder);
                            else
                                p.SaveTableStatus(CurrentTable, TableStaus.Idle, CurrentSalesOrder);
                        }
                    }
                    else
                    {
                        // No order or no selected table. With fewer than two orders on the table
                        // it becomes Idle and loses its order. With two or more, the shared
                        // used-table record is saved as OffLine so the other orders remain open.
                        var cTable = MonkeyUsedTable.Get(CurrentTable.Id);
                        if (cTable.SalesOrderIDs.Count < 2)
                        {
                            Utility.WriteLog("The table has no order, when logging out.", "Exit Ordering: ExitPos");
                            p.SaveTableStatus(CurrentTable, TableStaus.Idle, CurrentSalesOrder);
                            CurrentTable.Order = null;
                        }
                        else
                        {
                            cTable.TableStausID = (int)TableStaus.OffLine;
                            p.SaveTableStatus(cTable);
                        }
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Turns a null order into an empty order id. The full overload then keeps whatever
            /// order id the used-table record already holds.
            /// </summary>
            public void SaveTableStatus(Table table, TableStaus status, SalesOrder order)
            {
                SaveTableStatus(table, status, order != null ? order.Id : "");
            }

            /// <summary>
            /// Saves the status without marking the table as printed. A printed flag that is
            /// already stored is still kept by the merge in the full overload.
            /// </summary>
            public void SaveTableStatus(Table table, TableStaus status, string OrderID)
            {
                SaveTableStatus(table, status, OrderID, false);
            }

            /// <summary>
            /// Writes a used-table record for the table, merging it with the stored one. The
            /// terminal and the printed flag are carried over, and the stored order id fills in an
            /// empty OrderID. A new record is then built and saved, first through UDP and then
            /// through SaveUsedTable if that fails.
            /// </summary>
            public void SaveTableStatus(Table table, TableStaus status, string OrderID, bool FlagPrinted)
            {
                // Nothing is saved when OrderStyle is 88, 89 or 4, or when the dispatch mode is
                // TakeOutHere or TakeOutLeave. Only table-style ordering records table status.
                if (!(OrderStyle != 88 && OrderStyle != 89 && OrderStyle != 4 &&
                      DispatchMode.TakeOutHere != OrderDispatchMode) || OrderDispatchMode == DispatchMode.TakeOutLeave)
                    return;
                UsedTable utable = null;
                // The record is looked up over UDP first. A return value of 0 means no result, and
                // then the local used-table store is asked. With no record at all, the table is
                // claimed for the local terminal.
                if (MultipleEngine.UDP.GetObject("Get", "UsedTable#TableID", table.Id.ToString(), ref utable) == 0)
                    utable = MonkeyUsedTable.Get(table.Id);
                var TerminalNumber = string.Empty;
                if (utable == null)
                {
                    TerminalNumber = LocalTerminal.TerminalNumber;
                }
                else
                {
                    TerminalNumber = utable.TerminalNumber;
                    // The printed flag is ORed, so once the table is marked printed, a later save
                    // with false does not clear it. Example: stored true with argument false gives
                    // true.
                    FlagPrinted = utable.FlagPrinted || FlagPrinted;
                    if (OrderID.Length < 1) OrderID = utable.SalesOrderID;
                }

                utable = new UsedTable(table.Id, status, TerminalNumber, OrderID);
                // New items since the last save make the table unprinted again, whatever the
                // merged flag says. The flag is then consumed, so only one save sees it.
                utable.FlagPrinted = Item.IsAddNew ? false : FlagPrinted;
                Item.IsAddNew = false;
                utable.UserID = CurrentUser.Id;
                if (!MultipleEngine.UDP.Save("Save", "UsedTable#", utable)) MultipleEngine.SaveUsedTable(utable);
            }

            public void SaveTableStatus(UsedTable utable)
            {
                if (!(OrderStyle != 88 && OrderStyle != 89 && OrderStyle != 4 &&
                      DispatchMode.TakeOutHere != OrderDispatchMode) || OrderDispatchMode == DispatchMode.TakeOutLeave)
                    return;
                // Same gating and printed-flag rule as the full overload, but the given record is
                // saved as it is, with no merge of terminal, order id or flag.
                if (Item.IsAddNew) utable.FlagPrinted = false;
                Item.IsAddNew = false;
                utable.UserID = CurrentUser.Id;
                if (!MultipleEngine.UDP.Save("Save", "UsedTable#", utable)) MultipleEngine.SaveUsedTable(utable);
            }

            /// <summary>
            /// Builds a new order from the shared session state: current user, store, terminals,
            /// party size and customer. Its fields are then set by dispatch mode. For table service
            /// it may adopt a reservation through getSalesOrderID, and it applies the customer's
            /// discount last.
            /// </summary>
            public SalesOrder SalesOrderCreate(Table table)
            {
                var Dct = CurrentDeliveryCustomer;
                // A missing delivery customer falls back to the non-delivery customer, so Customer
                // is never null on the new order.
                if (Dct == null) Dct = new Customer().NonDeliveryCustomer;
                // For OrderStyle 99 an unset party size of 0 becomes 1. This also changes the
                // shared CustomerQuantity, not just the order.
                if (OrderStyle == 99)
                    if (CustomerQuantity == 0)
                        CustomerQuantity = 1;
                // The id is the creation time down to milliseconds, a 17-character string. It may
                // be replaced by a reservation's order id later.
                var CurrentSalesOrder =
                    new SalesOrder(DateTime.Now.ToString("yyyyMMddHHmmssfff"))
                    {
                        SalesCategoryID = 1,
                        GuestCount =   0,
                        NumberOfPeople =   CustomerQuantity,
                        StoreID =  CurrentStore.Id,
                        ActionUserID = CurrentUser.Id,
                        OpenTableUserID =  CurrentUser.Id,
                        Server = LocalTerminal.TerminalNumber,
                        CustomerID = Dct.ID,
                        Customer = Dct,
                        OrderDispatchTypeID = (int) OrderDispatchMode,
                        TerminalNumber = LocalTerminal.TerminalNumber,
                        DataTerminal = LocalTerminal.TerminalNumber,
                        TargetTerminal = ConsoleTerminal.TerminalNumber
                    };
                switch (OrderDispatchMode)
                {
                    case DispatchMode.TableService:
                        // With OrderStyle 4, table service runs as take-out. A ticket is taken
                        // from the take-out terminal and its number becomes the order's TableID
                        // and also the table's Id, which changes the caller's Table object.
                        if (OrderStyle != 4)
                        {
                            if (OrderStyle != 8)
                            {
                                // Except for OrderStyle 8, an order on a table already held by
                                // another terminal is attributed to that terminal. This way the
                                // data terminal matches the terminal that owns the table.
                                var c = MonkeyUsedTable.GetByTableID(table.Id);
                                if (c != null)
                                {
                                    CurrentSalesOrder.TerminalNumber = c.TerminalNumber;
                                    CurrentSalesOrder.Server = c.TerminalNumber;
                                    CurrentSalesOrder.DataTerminal = c.TerminalNumber;
                                }
                            }

                            CurrentSalesOrder.OrderStartDateTime = DateTime.Now;
                            CurrentSalesOrder.TableID = table.Id;
                            CurrentSalesOrder.CostCentreID = table.RelatedCostCentre.Id;
                            // All-you-can-eat is copied only when OrderMode is above Idle and the
                            // table itself is all-you-can-eat.
                            if (OrderMode > (int) TableMode.Idle && table.IsAyce)
                                CurrentSalesOrder.IsAyce = table.IsAyce;
                            table.Order = CurrentSalesOrder;
                        }
                        else
                        {
                            var cTerminal = MultipleEngine.GetTakeOutTerminal();
                            var t = new TakeOutBusiness {ConnectString = cTerminal.TerminalNumber};
                            CurrentTakeOut = t.GetTicketNumber(1);
                            CurrentSalesOrder.OrderStartDateTime = DateTime.Now;
                            CurrentSalesOrder.TableID = CurrentTakeOut.TicketNumber;
                            if (table != null) table.Id = CurrentTakeOut.TicketNumber;
                        }

                        // The reservation check runs for both table-service branches, and it reads
                        // CurrentTable, not the table argument.
                        getSalesOrderID(ref CurrentSalesOrder);
                        break;
                    // The take-out and delivery modes take TableID from CurrentTakeOut, so a
                    // take-out ticket must already be current before these modes create an order.
                    case DispatchMode.TakeOutHere:
                        CurrentSalesOrder.OrderStartDateTime = DateTime.Now;
                        CurrentSalesOrder.TableID = CurrentTakeOut.TicketNumber;
                        CurrentSalesOrder.CostCentreID = 1;
                        break;
                    case DispatchMode.TakeOutLeave:
                        CurrentSalesOrder.OrderStartDateTime = DateTime.Now;
                        CurrentSalesOrder.TableID = CurrentTakeOut.TicketNumber;
                        CurrentSalesOrder.CostCentreID = 2;
                        break;
                    case DispatchMode.Delivery:
                        CurrentSalesOrder.OrderStartDateTime = DateTime.Now;
                        CurrentSalesOrder.TableID = CurrentTakeOut.TicketNumber;
                        CurrentSalesOrder.CostCentreID = 6;
                        break;
                }
                //在创建点单订单对象的同时从当前用户上将其所属的折扣属性赋值给当前新订单作为点单折扣使用 
                if (CurrentSalesOrder.Customer!=null && CurrentSalesOrder.Customer.ID != Guid.Empty)
                {
                    //根据指定的订单所属的客户ID获取当前客户对象上的折扣方案的ID
                    var discountID = CurrentSalesOrder.Customer.GetDiscountID();
                    // A discount id of 0 or less means the customer has no discount scheme, and
                    // the order is left without one.
                    if (discountID > 0)
                    {
                        CurrentSalesOrder.DiscountID = discountID;
                        CurrentSalesOrder.OrderDiscount = new Discount().Get(discountID);
                    }
                }
                return CurrentSalesOrder;
            }

            /// <summary>
            /// Creates a new order for the given user and dispatch mode, one creation at a time,
            /// guarded by IsCreateing. Unlike SalesOrderCreate, it skips the OrderStyle branches,
            /// the reservation lookup and the discount step.
            /// </summary>
            public SalesOrder GetNewSalesOrder(Table t, int UserID, DispatchMode m)
            {
                var cTnt = 0;
                // Waits while another creation holds IsCreateing. It checks every 100 ms and pumps
                // Windows messages so the UI keeps responding, and it writes each wait count (0,
                // 1, 2, ...) to the error log.
                while (IsCreateing)
                {
                    var cTint = cTnt++;
                    Utility.WriteErrorLog(cTint.ToString(), "GetNewSalesOrder");
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                // The flag is set before the try, and the finally clears it however the body
                // exits, including when an exception is thrown.
                IsCreateing = true;
                try
                {
                var Dct = CurrentDeliveryCustomer;
                if (Dct == null) Dct = new Customer().NonDeliveryCustomer;
                var newSalesOrder =
                    new SalesOrder(DateTime.Now.ToString("yyyyMMddHHmmssfff"))
                    {
                        SalesCategoryID = 1,
                        GuestCount = 0,
                        NumberOfPeople = CustomerQuantity,
                        StoreID = CurrentStore.Id,
                        ActionUserID = UserID,
                        OpenTableUserID = UserID,
                        Server = LocalTerminal.TerminalNumber,
                        Customer = Dct,
                        OrderDispatchTypeID = (int) m,
                        TerminalNumber = LocalTerminal.TerminalNumber,
                        DataTerminal = LocalTerminal.TerminalNumber,
                        TargetTerminal = ConsoleTerminal.TerminalNumber
                    };
                switch (m)
                {
                    case DispatchMode.TableService:
                        // An order on a table already held by another terminal is attributed to
                        // that terminal, as in SalesOrderCreate.
                        var c = MonkeyUsedTable.GetByTableID(t.Id);
                        if (c != null)
                        {
                            newSalesOrder.TerminalNumber = c.TerminalNumber;
                            newSalesOrder.Server = c.TerminalNumber;
                            newSalesOrder.DataTerminal = c.TerminalNumber;
                        }

                        newSalesOrder.OrderStartDateTime = DateTime.Now;
                        newSalesOrder.TableID = t.Id;
                        newSalesOrder.CostCentreID = t.RelatedCostCentre.Id;
                        if (OrderMode > (int) TableMode.Idle && t.IsAyce) newSalesOrder.IsAyce = t.IsAyce;
                        t.Order = newSalesOrder;
                        break;
                    case DispatchMode.TakeOutHere:
                        newSalesOrder.OrderStartDateTime = DateTime.Now;
                        newSalesOrder.TableID = CurrentTakeOut.TicketNumber;
                        newSalesOrder.CostCentreID = 1;
                        break;
                    case DispatchMode.TakeOutLeave:
                        newSalesOrder.OrderStartDateTime = DateTime.Now;
                        newSalesOrder.TableID = CurrentTakeOut.TicketNumber;
                        newSalesOrder.CostCentreID = 2;
                        break;
                    case DispatchMode.Delivery:
                        newSalesOrder.OrderStartDateTime = DateTime.Now;
                        newSalesOrder.TableID = CurrentTakeOut.TicketNumber;
                        newSalesOrder.CostCentreID = 6;
                        break;
                }

                return newSalesOrder;
                }
                finally
                {
                    IsCreateing = false;
                }
            }

            /// <summary>
            /// Same guarded creation as GetNewSalesOrder, but the order is always tied to table t
            /// whatever m is. The mode is only recorded as OrderDispatchTypeID, and the terminals
            /// are always the local ones.
            /// </summary>
            public SalesOrder GetNewSalesOrderForMobile(Table t, int UserID, DispatchMode m)
            {
                var cTnt = 0;
                while (IsCreateing)
                {
                    var cTint = cTnt++;
                    Utility.WriteErrorLog(cTint.ToString(), "GetNewSalesOrderForMobile");
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                IsCreateing = true;
                try
                {
                var Dct = CurrentDeliveryCustomer;
                if (Dct == null) Dct = new Customer().NonDeliveryCustomer;
                var newSalesOrder =
                    new SalesOrder(DateTime.Now.ToString("yyyyMMddHHmmssfff"))
                    {
                        SalesCategoryID = 1,
                        GuestCount = 0,
                        NumberOfPeople = CustomerQuantity,
                        StoreID = CurrentStore.Id,
                        ActionUserID = UserID,
                        OpenTableUserID = UserID,
                        Server = LocalTerminal.TerminalNumber,
                        Customer = Dct,
                        OrderDispatchTypeID = (int) m,
                        TerminalNumber = LocalTerminal.TerminalNumber,
                        DataTerminal = LocalTerminal.TerminalNumber,
                        TargetTerminal = ConsoleTerminal.TerminalNumber,
                        OrderStartDateTime = DateTime.Now,
                        TableID = t.Id,
                        CostCentreID = t.RelatedCostCentre.Id
                    };
                t.Order = newSalesOrder;
                return newSalesOrder;
                }
                finally
                {
                    IsCreateing = false;
                }
            }

            /// <summary>
            /// When reservations are enabled, checks whether CurrentTable belongs to a reservation.
            /// If so, the new order takes over the reservation's order id, customer and party size.
            /// </summary>
            private void getSalesOrderID(ref SalesOrder CurrentSalesOrder)
            {
                if (ReserveEnabled)
                {
                    var _Tables = new List<int>();
                    var _CustomerID = Guid.Empty;
                    var _People = 0;
                    // Fills the reservation's customer id, party size and table list through ref.
                    // The returned id is used only if the list includes CurrentTable.
                    var OrderID = new SalesOrder().GetIdByCodeId(ref _CustomerID, ref _People, CurrentTable.Id,
                        ref _Tables, GetTerminalNumbers((int)DispatchMode.Reservation));
                    if (_Tables.Count > 0 && _Tables.Contains(CurrentTable.Id))
                    {
                        // The other reserved tables become the table's association list. Example:
                        // reserved tables {5, 7, 9} with CurrentTable 7 gives an association of
                        // {5, 9}.
                        _Tables.Remove(CurrentTable.Id);
                        CurrentSalesOrder.Id = OrderID;
                        CurrentSalesOrder.IsReservation = true;
                        CurrentTable.TableAssociation = _Tables;
                        var Customer = new Customer().Get(_CustomerID, ConsoleTerminal.TerminalNumber);
                        // The customer is looked up on the console terminal first, with the local
                        // terminal as the fallback when the console returns null or an empty id.
                        if (Customer == null || Customer.ID == Guid.Empty)
                            Customer = new Customer().Get(_CustomerID, LocalTerminal.TerminalNumber);
                        // The reservation's customer also becomes the session's delivery customer,
                        // so later orders in this session pick it up.
                        CurrentDeliveryCustomer = Customer;
                        CurrentSalesOrder.CustomerID = Customer.ID;
                        CurrentSalesOrder.Customer = Customer;
                        CurrentSalesOrder.NumberOfPeople = _People;
                    }
                }
            }
        }
    }
}
