/*
 * Manages the sales-order side of the POS. It picks which connected terminals (console, local,
 * remote) receive a write, saves, checks out, refunds and deletes orders, and builds and edits
 * order items. All of these methods share the static ConsoleTerminal, LocalTerminal,
 * RemoteTerminals, CurrentUser, ServerUser and CurrentSeatNumber. Writes usually go to the order's
 * own server or local terminal and are repeated on the console terminal when it is Connectable.
 * When a save cannot reach a terminal, a separator-delimited "SaveOrder" record is written through
 * ErrorData instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELVANIA.Instruction;
using System.Threading;
using BELVANIA.POS;
using BELVANIA.Business;
using BELVANIA.Forms;
using System.Text;

using static BELVANIA.Business.Terminal;

using System.Data;
using System.Net.Sockets;
using System.Web;

using static BELVANIA.FloorPlan.Commom;
using BELVANIA.Reservation.Model;
using BELVANIA.Properties;
using System.Linq;

namespace BELVANIA
{
    public partial class App
    {
        public partial class POS
        {
            #region static method            
            /// <summary>
            /// Returns the numbers of the Connectable terminals for a routing code, in a fixed
            /// order: 0 console; 1 local; 2 console, local; 3 remotes; 4 local, remotes; 5 console,
            /// remotes; 6 console, local, remotes; 7 local, console, remotes; 8 remotes, console,
            /// local. Any other code yields an empty list. A terminal number that is already
            /// present is not added again, so a console and local terminal that share a number
            /// appear once.
            /// </summary>
            public static List<string> GetTerminalNumbers(int type)
            {
                // Built fresh on every call, so callers may change the returned list freely.
                List<string> tnlist = new List<string>();
                switch (type)
                {
                    // Console terminal only; a null or unreachable console gives an empty list.
                    case 0:
                        if(ConsoleTerminal != null && ConsoleTerminal.Connectable && !tnlist.Contains(ConsoleTerminal.TerminalNumber))
                            tnlist.Add(ConsoleTerminal.TerminalNumber);
                        break;
                    case 1:
                        if (LocalTerminal != null && LocalTerminal.Connectable && !tnlist.Contains(LocalTerminal.TerminalNumber))
                            tnlist.Add(LocalTerminal.TerminalNumber);
                        break;
                    case 2:
                        if (ConsoleTerminal != null && ConsoleTerminal.Connectable && !tnlist.Contains(ConsoleTerminal.TerminalNumber))
                            tnlist.Add(ConsoleTerminal.TerminalNumber);
                        if (LocalTerminal != null && LocalTerminal.Connectable && !tnlist.Contains(LocalTerminal.TerminalNumber))
                            tnlist.Add(LocalTerminal.TerminalNumber);
                        break;
                    case 3:
                        // Remote terminals are not null-checked individually; only Connectable
                        // ones are kept.
                        foreach(Terminal t2 in RemoteTerminals)
                        {
                            if (t2.Connectable)
                            {
                                if (!tnlist.Contains(t2.TerminalNumber))
                                    tnlist.Add(t2.TerminalNumber);
                            }
                        }
                        break;
                    case 4:
                        if (LocalTerminal != null && LocalTerminal.Connectable && !tnlist.Contains(LocalTerminal.TerminalNumber))
                            tnlist.Add(LocalTerminal.TerminalNumber);
                        foreach (Terminal t2 in RemoteTerminals)
                        {
                            if (t2.Connectable)
                            {
                                if (!tnlist.Contains(t2.TerminalNumber))
                                    tnlist.Add(t2.TerminalNumber);
                            }
                        }
                        break;
                    case 5:
                        if (ConsoleTerminal != null && ConsoleTerminal.Connectable && !tnlist.Contains(ConsoleTerminal.TerminalNumber))
                            tnlist.Add(ConsoleTerminal.TerminalNumber);
                        foreach (Terminal t2 in RemoteTerminals)
                        {
                            if (t2.Connectable)
                            {
                                if (!tnlist.Contains(t2.TerminalNumber))
                                    tnlist.Add(t2.TerminalNumber);
                            }
                        }
                        break;
                    case 6:
                        if (ConsoleTerminal != null && ConsoleTerminal.Connectable && !tnlist.Contains(ConsoleTerminal.TerminalNumber))
                            tnlist.Add(ConsoleTerminal.TerminalNumber);
                        if (LocalTerminal != null && LocalTerminal.Connectable && !tnlist.Contains(LocalTerminal.TerminalNumber))
                            tnlist.Add(LocalTerminal.TerminalNumber);
                        foreach (Terminal t2 in RemoteTerminals)
                        {
                            if (t2.Connectable)
                            {
                                if (!tnlist.Contains(t2.TerminalNumber))
                                    tnlist.Add(t2.TerminalNumber);
                            }
                        }
                        break;
                    case 7:
                        if (LocalTerminal != null && LocalTerminal.Connectable && !tnlist.Contains(LocalTerminal.TerminalNumber))
                            tnlist.Add(LocalTerminal.TerminalNumber);
                        if (ConsoleTerminal != null && ConsoleTerminal.Connectable && !tnlist.Contains(ConsoleTerminal.TerminalNumber))
                            tnlist.Add(ConsoleTerminal.TerminalNumber);
                        foreach (Terminal t2 in RemoteTerminals)
                        {
                            if (t2.Connectable)
                            {
                                if (!tnlist.Contains(t2.TerminalNumber))
                                    tnlist.Add(t2.TerminalNumber);
                            }
                        }
                        break;
                    case 8:
                        foreach (Terminal t2 in RemoteTerminals)
                        {
                            if (t2.Connectable)
                            {
                                if (!tnlist.Contains(t2.TerminalNumber))
                                    tnlist.Add(t2.TerminalNumber);
                            }
                        }
                        // Remotes come first here, so a remote that shares the console's or local
                        // terminal's number keeps the remote's position.
                        if (ConsoleTerminal != null && ConsoleTerminal.Connectable && !tnlist.Contains(ConsoleTerminal.TerminalNumber))
                            tnlist.Add(ConsoleTerminal.TerminalNumber);
                        if (LocalTerminal != null && LocalTerminal.Connectable && !tnlist.Contains(LocalTerminal.TerminalNumber))
                            tnlist.Add(LocalTerminal.TerminalNumber);
                        break;
                }
                return tnlist;
            }
            #endregion

            #region SalesOrder method
            /// <summary>
            /// Marks the order Sent in memory, loads its table by TableID and records the table as
            /// SentOrder through SaveTableStatus. The status on the order object itself is not
            /// persisted here.
            /// </summary>
            public void SalesOrderIsSent(SalesOrder salesOrder)
            {
                salesOrder.Status = SalesOrderStatus.Sent;
                Business.Table tableObj = new Business.Table().Get(salesOrder.TableID);
                SaveTableStatus(tableObj, TableStaus.SentOrder, salesOrder);
            }
            /// <summary>
            /// Public entry point that forwards to salesordersave and returns its result unchanged.
            /// </summary>
            public bool SalesOrderSave(SalesOrder order)
            {
                bool ret = salesordersave(order);
                return ret;

            }
            /// <summary>
            /// Saves the order to the console terminal and to its own server terminal, and returns
            /// true if either save succeeded. It takes an object and casts it, so any argument
            /// other than a SalesOrder throws InvalidCastException.
            /// </summary>
            private bool salesordersave(object _order)
            {
                SalesOrder order = (SalesOrder)_order;
                Utility.WriteLog(string.Format("start to save the sales order :{0}.", order.Id), "App.SalesOrderSave");
                // Stamps the end time on every save, so repeated saves move OrderEndDateTime
                // forward.
                order.OrderEndDateTime = DateTime.Now;

                // A receipt time older than 24 hours is replaced with now. For example, an order
                // with a receipt time two days old is re-dated to the moment of this save.
                if (order.ReceiptDateTime < DateTime.Now.AddDays(-1))
                {
                    order.ReceiptDateTime = DateTime.Now;
                }
                bool ret1 = false;
                bool ret2 = false;
                // TargetTerminal is set before either branch, so the console number is included in
                // the ErrorData record even when the console is unreachable.
                order.TargetTerminal = ConsoleTerminal.TerminalNumber;
                if (ConsoleTerminal.Connectable)
                {
                    // The flag is set before the save and cleared on failure, so it stays true
                    // only when the console accepted the order.
                    order.FlagSynchronized = true;
                    ret2 = order.Save(ConsoleTerminal.TerminalNumber);

                    if (ret2)
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to IC  successfuly.", order.Id), "App.SalesOrderSave");
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to IC  fail.", order.Id), "App.SalesOrderSave");
                        order.FlagSynchronized = false;
                    }

                }
                else
                {
                    // Console unreachable: the order is flagged unsynchronized and a record of id,
                    // terminal, data terminal and target terminal, each followed by ed.Separator,
                    // is written for later handling.
                    order.FlagSynchronized = false;
                    ErrorData ed = new ErrorData();
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("SaveOrder{0}", ed.Separator);
                    sb.AppendFormat("{0}{1}", order.Id, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TerminalNumber, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.DataTerminal, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TargetTerminal, ed.Separator);
                    ed.WriteFile(sb.ToString());

                }
                // When the order's server is the console itself (case-insensitive comparison), no
                // second save is tried; the same SaveOrder record is written, and the result then
                // depends only on the console save.
                if (order.Server.Equals(ConsoleTerminal.TerminalNumber, StringComparison.CurrentCultureIgnoreCase))
                {
                    ErrorData ed = new ErrorData();
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("SaveOrder{0}", ed.Separator);
                    sb.AppendFormat("{0}{1}", order.Id, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TerminalNumber, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.DataTerminal, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TargetTerminal, ed.Separator);
                    ed.WriteFile(sb.ToString());
                }
                else
                {
                    // Any exception while looking up the server terminal or saving is swallowed
                    // and counts as a failed local save.
                    try
                    {
                        if (GetTerminalByNumber(order.Server).Connectable)
                        {
                            ret1 = order.Save();
                        }
                    }
                    catch { }
                    if (ret1)
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to local successfuly.", order.Id), "App.SalesOrderSave");
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to local fail.", order.Id), "App.SalesOrderSave");
                    }
                }
                // Either save succeeding is enough; only when both fail is an error logged and
                // false returned.
                if (ret1 || ret2)
                {
                    return true;
                }
                Utility.WriteErrorLog("Save the sales order fail...", "App.SalesOrderSave");
                return false;
            }
            /// <summary>
            /// Follows the same steps as salesordersave (timestamps, console save, ErrorData
            /// records, server save), but calls SaveForMobile and logs under its own tag. A change
            /// to one of the two methods usually needs to be mirrored in the other.
            /// </summary>
            public bool SalesOrderSaveForMobile(SalesOrder order)
            {
                Utility.WriteLog(string.Format("start to save the sales order :{0}.", order.Id), "App.SalesOrderSaveForMobile");
                order.OrderEndDateTime = DateTime.Now;

                if (order.ReceiptDateTime < DateTime.Now.AddDays(-1))
                {
                    order.ReceiptDateTime = DateTime.Now;
                }
                bool ret1 = false;
                bool ret2 = false;
                order.TargetTerminal = ConsoleTerminal.TerminalNumber;
                if (ConsoleTerminal.Connectable)
                {
                    order.FlagSynchronized = true;
                    ret2 = order.SaveForMobile(ConsoleTerminal.TerminalNumber);

                    if (ret2)
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to IC  successfuly.", order.Id), "App.SalesOrderSaveForMobile");
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to IC  fail.", order.Id), "App.SalesOrderSaveForMobile");
                        order.FlagSynchronized = false;
                    }

                }
                else
                {
                    order.FlagSynchronized = false;
                    ErrorData ed = new ErrorData();
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("SaveOrder{0}", ed.Separator);
                    sb.AppendFormat("{0}{1}", order.Id, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TerminalNumber, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.DataTerminal, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TargetTerminal, ed.Separator);
                    ed.WriteFile(sb.ToString());

                }
                // As in the desktop path, an order whose server is the console gets an ErrorData
                // record instead of a second save.
                if (order.Server.Equals(ConsoleTerminal.TerminalNumber, StringComparison.CurrentCultureIgnoreCase))
                {
                    ErrorData ed = new ErrorData();
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("SaveOrder{0}", ed.Separator);
                    sb.AppendFormat("{0}{1}", order.Id, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TerminalNumber, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.DataTerminal, ed.Separator);
                    sb.AppendFormat("{0}{1}", order.TargetTerminal, ed.Separator);
                    ed.WriteFile(sb.ToString());
                }
                else
                {
                    try
                    {
                        if (GetTerminalByNumber(order.Server).Connectable)
                        {
                            ret1 = order.SaveForMobile();
                        }
                    }
                    catch { }
                    if (ret1)
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to local successfuly.", order.Id), "App.SalesOrderSaveForMobile");
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to local fail.", order.Id), "App.SalesOrderSaveForMobile");
                    }
                }
                if (ret1 || ret2)
                {
                    return true;
                }
                Utility.WriteErrorLog("Save the sales order fail...", "App.SalesOrderSaveForMobile");
                return false;
            }
            /// <summary>
            /// Saves to the console terminal only, and only when it is set and Connectable. Nothing
            /// else happens if it is unreachable. The object argument must be a SalesOrder.
            /// </summary>
            private void OrderSaveToIC(object order)
            {
                SalesOrder o = (SalesOrder)order;
                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    Utility.WriteLog(string.Format("Save the sales order({0}) to IC .", o.Id), "OrderSaveToIC");
                    if (o.Save(ConsoleTerminal.TerminalNumber))
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to IC  successfuly.", o.Id), "OrderSaveToIC");
                    }
                    else
                    {
                        Utility.WriteLog(string.Format("Save the sales order({0}) to IC  fail.", o.Id), "OrderSaveToIC");
                    }
                }
            }

            /// <summary>
            /// Assigns the new table, writes the change through the parameterless ChangeTableID,
            /// and repeats it on the console when it is reachable. Both results are discarded, so
            /// the caller cannot tell whether either write succeeded.
            /// </summary>
            public void ChangeTableID(SalesOrder order, int TableID)
            {
                order.TableID = TableID;
                bool ret = order.ChangeTableID();
                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    ret = order.ChangeTableID(ConsoleTerminal.TerminalNumber);
                }
            }

            /// <summary>
            /// Deletes with cancellation printing requested; whether anything prints still depends
            /// on App.FlagPrintCancellingOrder.
            /// </summary>
            public void SalesOrderDelete(SalesOrder order, int UserID, int DeletionReasonID, string action)
            {
                SalesOrderDelete(order, UserID, DeletionReasonID, action, true);
            }
            /// <summary>
            /// Marks the order deleted, optionally prints a cancellation slip, deletes it on the
            /// order's server and then on the console when reachable, and clears cached data tied
            /// to the order id.
            /// </summary>
            public void SalesOrderDelete(SalesOrder order, int UserID, int DeletionReasonID, string action, bool FlagPrint)
            {

                order.FlagBeDeleted = true;
                
                bool ret;
                // A missing ManageUser is filled from UserID, or from CurrentUser when that id
                // resolves to no user.
                if (order.ManageUser == null)
                {
                    User manageUser = Business.User.Get(UserID);
                    if (manageUser == null) manageUser = CurrentUser;
                    order.ManageUser = manageUser;
                }
                if (App.FlagPrintCancellingOrder && FlagPrint)
                {
                    // The items added to the clone are the same objects as the order's items.
                    // SetDeletedStatus therefore also marks the original order's items as deleted
                    // before the delete calls run.
                    SalesOrder rid = order.Clone();
                    foreach (SalesOrderItem soi in order.Items)
                    {
                        soi.SetDeletedStatus(true, 1, 0);
                        rid.Items.Add(soi);
                    }
                    rid.FlagBeDeleted = true;

                    List<string> ir = BELVANIA.Instruction.Order.PrintItemListForDeleteOrder(rid);
                }
                // The first delete targets order.Server. Its result is overwritten by the console
                // delete whenever the console is reachable.
                ret = order.Delete(order.Id, UserID, action, DeletionReasonID, order.Server);
                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    ret = order.Delete(order.Id, UserID, action, DeletionReasonID, ConsoleTerminal.TerminalNumber);
                }
                //删除配置文件中的缓存数据
                BELVANIA.FloorPlan.Commom.Function.DelValueToConfig(order.Id);
                // Clears the merged-table label on the main form's selected table, but only when
                // the main form, its intelliObject and its selected table all exist.
                if (BELVANIA.Program.FrmMain != null && BELVANIA.Program.FrmMain.intelliObject != null && BELVANIA.Program.FrmMain.intelliObject.CurrentSelectTable != null)
                {
                    BELVANIA.Program.FrmMain.intelliObject.CurrentSelectTable.MergeOrderTableName = string.Empty;

                }
            }
            /// <summary>
            /// Returns the order's start time once the shift boundary that follows it has passed,
            /// and the current time before then. The boundary hour comes from "ShiftTime.Hour",
            /// with a default of 6.
            /// </summary>
            public static DateTime GetSettlementDatetime(SalesOrder order)
            {
                DateTime ret = DateTime.Now;

                int hour = BELVANIA.Business.AppConfiguration.GetValue("ShiftTime.Hour", 6);
                DateTime ordertimemin = order.OrderStartDateTime;
                // A start at or before the boundary hour keeps its own date, and a later start
                // moves to the next day. With the hour at 6, a 02:00 start gives a boundary of
                // 06:00 the same day. A 20:00 start gives 06:00 the next day, so until then the
                // result is now. Because the test is on the hour alone, a 06:30 start also keeps
                // its own date.
                if (ordertimemin.Hour <= hour)
                {
                    ordertimemin = ordertimemin.Date;
                }
                else
                {
                    ordertimemin = ordertimemin.Date.AddDays(1);
                }
                ordertimemin = new DateTime(ordertimemin.Year, ordertimemin.Month, ordertimemin.Day, hour, 0, 0);
                if (DateTime.Now >= ordertimemin)
                {
                    ret = order.OrderStartDateTime;
                }
                return ret;
            }
            /// <summary>
            /// Records the refund totals on the original order and saves each refund settlement to
            /// the console. It then spreads the refunded tax across the order's tax details, marks
            /// the refunded items deleted, and reduces the order's received amount and taxes. Any
            /// exception stops the sequence and shows the localized refund-failure message.
            /// </summary>
            public void SalesOrderRefund(SalesOrder salesOrder, SalesOrder RefundSalesOrder, int UserID, List<Settlement> settlements, decimal refundTotalAmount, decimal refundSalesAmount, decimal refundTaxAmount)
            {

                salesOrder.RefundTotalAmount = refundTotalAmount;
                salesOrder.RefundSalesAmount = refundSalesAmount;
                salesOrder.RefundTaxAmount = refundTaxAmount;

                try
                {
                    foreach (Settlement stment in settlements)
                    {// set datetime for refund report
                        // Every refund settlement is dated with GetSettlementDatetime of the
                        // original order, not with the time of the refund.
                        stment.SettlementDateTime = GetSettlementDatetime(salesOrder);
                        stment.Save(App.ConsoleTerminal.TerminalNumber);

                    }

                    // Tax is only redistributed for settled orders that have at least one tax
                    // detail.
                    if (salesOrder.FlagOrderSettled && salesOrder.TaxDetails != null && salesOrder.TaxDetails.Details.Count > 0)
                    {
                        decimal totalTaxAmount = 0;
                        int lastIndex = salesOrder.TaxDetails.Details.Count - 1;
                        // Every detail except the last gets its proportional share, rounded to 2
                        // places, and the last takes the remainder, so the parts add up to
                        // refundTaxAmount exactly. For example, a refund tax of 10.00 over details
                        // of 3 and 6 out of 9 gives 3.33, and the last gets 6.67.
                        for (int i = 0; i < lastIndex; i++)
                        {
                            // Dividing by TotalTaxes throws when it is zero, and that exception
                            // lands in the catch below.
                            decimal taxAmount = Math.Round(refundTaxAmount * (salesOrder.TaxDetails.Details[i].TaxAmount / salesOrder.TotalTaxes), 2);
                            salesOrder.TaxDetails.Details[i].TaxAmount = taxAmount;
                            totalTaxAmount = totalTaxAmount + taxAmount;
                        }
                        if (lastIndex >= 0)
                        {
                            salesOrder.TaxDetails.Details[lastIndex].TaxAmount = refundTaxAmount - totalTaxAmount;
                            // The redistributed details are saved, and then a refund record is
                            // saved under UserID, both on the console.
                            salesOrder.TaxDetails.Save(App.ConsoleTerminal.TerminalNumber, salesOrder);

                            salesOrder.TaxDetails.SaveRefund(App.ConsoleTerminal.TerminalNumber, salesOrder, UserID);
                        }
                    }

                    if (RefundSalesOrder != null && RefundSalesOrder.Items.Count > 0)
                    {
                        // Each refunded item is stamped with the refunding user, deletion reason 6
                        // and the current time, and is written through Instruction.Item.
                        foreach (SalesOrderItem item in RefundSalesOrder.Items)
                        {
                            item.DeletedUserID = UserID;
                            item.DeletionReasonID = 6;
                            item.FlagBeDeleted = true;
                            item.LastUpdateTime = DateTime.Now;
                            new Instruction.Item().Update(item);
                        }
                        // The refund order's received amount and taxes are subtracted from the
                        // original before UpdateByRefund persists it.
                        salesOrder.TotalReceivedAmount -= RefundSalesOrder.TotalReceivedAmount;
                        salesOrder.TotalTaxes -= RefundSalesOrder.TotalTaxes;
                        salesOrder.UpdateByRefund();
                    }

                }
                catch (Exception ex)
                {
                    string error = ex.Message;
                    App.POSError(Language.Get("SaveRefundDataFaild", Resources.SaveRefundDataFaild));
                }
            }
            /// <summary>
            /// Attaches the settlements, marks the order CheckedOut and, for settled orders, may
            /// add a rounding settlement and derive the party size. It then checks the order out on
            /// both the console and local terminals. It returns true if either checkout succeeded.
            /// </summary>
            public bool SalesOrderCheckOut(SalesOrder salesOrder, List<Settlement> settlements)
            {


                salesOrder.Settlements = settlements;
                if (salesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                {
                    salesOrder.ReceiptDateTime = DateTime.Now;
                }//此处有隐患，会影响以后的数据报表统计。。。这样相当于没有设置日结时间。
                salesOrder.Status = SalesOrderStatus.CheckedOut;
                // An order that was not split is always treated as fully settled.
                if (!salesOrder.FlagSalesOrderSplitted)
                {
                    salesOrder.FlagOrderSettled = true;
                }
                if (salesOrder.FlagOrderSettled)
                {
                    // A non-zero rounding amount is balanced by an UnPay settlement of the
                    // opposite sign, unless the list already has one. For example, RoundAmount
                    // 0.03 adds an UnPay settlement of -0.03. A null settlements list skips this
                    // step.
                    if (salesOrder.RoundAmount != 0 && settlements != null)
                    {
                        //增加未付的结算方式
                        bool ret = true;
                        foreach (Settlement item in settlements)
                        {
                            if (item.Type == SettlementTypeEnum.UnPay)
                            {
                                ret = false;
                                break;
                            }
                        }
                        if (ret)
                        {
                            Settlement s = MakeSettlement((int)SettlementTypeEnum.UnPay, salesOrder, -salesOrder.RoundAmount, -salesOrder.RoundAmount);
                            settlements.Add(s);
                        }
                    }

                    // When no party size was entered, it is derived from items whose product name
                    // contains any keyword from "PeopleProductName". The keywords are split on
                    // ASCII or full-width commas. A setting of two characters or fewer after
                    // trimming is ignored.
                    if (salesOrder.NumberOfPeople < 1)
                    {
                        string peopleTypeProducts = AppConfiguration.GetValue("PeopleProductName", "餐位,餐具,茶位,床位").Trim();
                        if (peopleTypeProducts.Length > 2)
                        {
                            string[] tempPPTypeProducts = peopleTypeProducts.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                            if (tempPPTypeProducts != null && tempPPTypeProducts.Length > 0)
                            {
                                foreach (SalesOrderItem item in salesOrder.Items)
                                {
                                    foreach (string pn in tempPPTypeProducts)
                                    {
                                        // Each item counts at most once even if several keywords
                                        // match, and its quantity is truncated to an int. For
                                        // example, a quantity of 2.5 adds 2.
                                        if (item.ProductName.IndexOf(pn) >= 0)
                                        {
                                            salesOrder.NumberOfPeople += (int)item.Quantity;
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // Set before both checkouts and not cleared on failure, unlike in salesordersave.
                salesOrder.FlagSynchronized = true;
                bool retConsole = false;
                bool retLocal = false;
                retConsole = salesOrder.CheckOut(App.ConsoleTerminal.TerminalNumber);
                retLocal = salesOrder.CheckOut(App.LocalTerminal.TerminalNumber);

                try
                {
                    // Party checkout runs on a separate thread that is not awaited. Any exception
                    // while starting it is swallowed, so it never affects the returned result.
                    BELVANIA.POS.Commom commom = new Commom(salesOrder);
                    Thread task = new Thread(commom.SetPartyCheckout);
                    task.Start();
                }
                catch { }
                return retConsole || retLocal;
            }
            /// <summary>
            /// Removes the order from the kitchen monitor when that setting is on, then deletes the
            /// used-table record on the local terminal.
            /// </summary>
            public void ClearCurrentTable(UsedTable cut, SalesOrder salesOrder)
            {
                if (Properties.Settings.Default.KitchenMonitorEnable)
                    App.RemoveOrderFromKitchenMonitor(salesOrder);
                App.MonkeyUsedTable.Delete(cut, App.LocalTerminal);
            }
            /// <summary>
            /// Returns true for every table; the argument is not examined.
            /// </summary>
            public bool CanCheckOut(Table table)
            {


                return true;
            }
            /// <summary>
            /// Takes an object argument. A null argument does nothing; otherwise it sets the
            /// reservation status on the console and the Connectable remote terminals (routing code
            /// 5).
            /// </summary>
            private void SetReservationStatus(object ResOrder)
            {
                if (ResOrder != null)
                {
                    ((SalesOrder)ResOrder).SetReservationStatus(((SalesOrder)ResOrder).Id, GetTerminalNumbers(5));
                }
            }
            #endregion

            #region Order Order Item
            /// <summary>
            /// Builds a new item for the product, with quantity 1 and the current user, store and
            /// local terminal. Before that it moves CurrentSeatNumber past seats that are already
            /// checked out. The item is not added to the order here; AddOrderItem does that.
            /// </summary>
            public static SalesOrderItem InitSalesOrderItem(ref SalesOrder CurrentSalesOrder, Product product)
            {
                if (CurrentSalesOrder != null)
                {
                    int currentSeat = 0;
                    // The scan stops at the first item on the current seat. If that item is
                    // checked out, the seat number is increased and the scan restarts from the
                    // first item. For example, with seat 1 checked out and seat 2 open, a current
                    // seat of 1 becomes 2 and the new item goes to seat 2. If no item has the
                    // seat, the number is left as it is.
                    while (currentSeat < CurrentSalesOrder.Items.Count)
                    {
                        SalesOrderItem item = CurrentSalesOrder.Items[currentSeat++];
                        if (item.SeatNumber == CurrentSeatNumber)
                        {
                            if (item.IsCheckOut())
                            {
                                CurrentSeatNumber++;
                                currentSeat = 0;
                                continue;
                            }
                            break;
                        }
                    }
                }

                // ServerUser falls back to CurrentUser so that ServerUserID below always has a
                // user.
                if (App.ServerUser == null) { App.ServerUser = App.CurrentUser; }
                SalesOrderItem orderItem = new SalesOrderItem(product);
                // Without an order the item has an empty order id and uses the local terminal as
                // its server.
                orderItem.SalesOrderID = CurrentSalesOrder != null ? CurrentSalesOrder.Id : "";
                orderItem.UserID = App.CurrentUser.Id;
                orderItem.ServerUserID = App.ServerUser.Id;
                orderItem.StoreID = App.CurrentStore.Id;
                orderItem.ShiftID = 1;
                orderItem.TerminalID = App.LocalTerminal.TerminalID;
                orderItem.OrderDate = DateTime.Now;
                orderItem.OrderTime = DateTime.Now;
                orderItem.Quantity = 1;
                orderItem.SalesCategoryID = 1;
                orderItem.DeletionReasonID = 0;
                orderItem.SeatNumber = CurrentSeatNumber;
                orderItem.RelatedSalesOrder = CurrentSalesOrder;
                orderItem.Server = CurrentSalesOrder != null ? CurrentSalesOrder.Server : App.LocalTerminal.TerminalNumber;
                orderItem.CustomMadeClotheID = product.ImageID;
                // The unit price is shown on the customer display as soon as the item is built,
                // before it is added to any order.
                DisplayPortData.CustomerDisplay.ShowPrice(orderItem.UnitPrice);
                return orderItem;
            }
            /// <summary>
            /// Adds the item only when an order exists, and only then sets IsOrdered.
            /// </summary>
            private static void AddOrderItem(ref SalesOrder CurrentSalesOrder, SalesOrderItem orderItem)
            {
                if (CurrentSalesOrder != null)
                {
                    CurrentSalesOrder.AddOrderItem(orderItem);
                    IsOrdered = true;
                }
            }
            public static void RemoveOrderItem(ref SalesOrder CurrentSalesOrder, SalesOrderItem orderItem)
            {
                CurrentSalesOrder.RemoveOrderItem(orderItem);
            }
            /// <summary>
            /// Sets FlagDeletion on the item in memory; nothing is saved.
            /// </summary>
            public static void SetFinishedFlag(SalesOrderItem item)
            {
                item.FlagDeletion = true;
            }

            /// <summary>
            /// Moves a single item to another seat, saves it, and makes that seat the current one
            /// for items ordered afterwards. Modifier items and combo items are refused with a
            /// message and left unchanged.
            /// </summary>
            public static void SetOrderItemSeatNumber(ref SalesOrder CurrentSalesOrder, SalesOrderItem item, int seatNumber)
            {
                if (item.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("CanTModifyTheModifierItemSSeatNumber", Resources.CanTModifyTheModifierItemSSeatNumber));
                    return;
                }

                // This is a flag test: it is true when every bit of ComboItem is set in the item's
                // type.
                if (item.Type == (item.Type | ProductType.ComboItem))
                {
                    App.POSInfo(Language.Get("TheItemIsInComboCanNotModifyTheItemSSeatNumber", Resources.TheItemIsInComboCanNotModifyTheItemSSeatNumber));
                    return;
                }
                item.LastUpdateTime = DateTime.Now;
                item.ResetSeatNumber(seatNumber);
                item.Update();
                // The item is saved again on the console by pointing its Server there temporarily.
                // The Server is then reset to the order's server, so the order must not be null on
                // this path.
                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    item.Server = ConsoleTerminal.TerminalNumber;
                    item.Update();
                    item.Server = CurrentSalesOrder.Server;
                }
                CurrentSeatNumber = seatNumber;
            }
            /// <summary>
            /// Marks a product sold out on every reachable terminal. For a combo with selections,
            /// or a product with modifier groups, the user can instead open a dialog to mark
            /// individual choices sold out. A combo with no selections falls through to the
            /// modifier check and then to a plain sold-out save.
            /// </summary>
            public void SetSoldOut(Product product, int UserID)
            {
                if (product.Type == (product.Type | ProductType.Combination))
                {
                    if (product.ComboSelections.Count != 0)
                    {
                        List<int> soldOutProduct = product.GetSlodOut();
                        // If the product's own id is already on the sold-out list, it is saved
                        // again without asking.
                        if (soldOutProduct.Contains(product.Id))
                        {
                            SaveSoldOut(product.Id, UserID);
                        }
                        else
                        {
                            if (App.POSConfirm(Language.Get("ThisIsAComboProductDoYouWantToSetItAsSoldOut", "This is a Combo product. Do you want to set it as SoldOut?")))
                            {
                                SaveSoldOut(product.Id, UserID);
                            }
                            else
                            {
                                // "ComboSelectionLeyoutAuto" decides which combo selection dialog
                                // opens; each one is disposed after it closes.
                                if (BELVANIA.Business.AppConfiguration.GetValue("ComboSelectionLeyoutAuto", false))
                                {
                                    frmComboProduct leyout = new frmComboProduct(product);
                                    leyout.ShowDialog();
                                    leyout.Dispose();
                                }
                                else
                                {
                                    frmComboProductLeyoutSoldOut leyout = new frmComboProductLeyoutSoldOut(product, 0);
                                    leyout.ShowDialog();
                                    leyout.Dispose();
                                }
                            }
                        }
                        return;
                    }
                }
                if (product.Type == (product.Type | ProductType.WithModifier))
                {
                    if (product.ModifierGroups.Count > 0)
                    {
                        List<int> soldOutProduct = product.GetSlodOut();
                        if (soldOutProduct.Contains(product.Id))
                        {
                            SaveSoldOut(product.Id, UserID);
                        }
                        else
                        {
                            if (App.POSConfirm(Language.Get("ThisIsAModifierProductDoYouWantToSetItAsSoldOut", "This is a Modifier product. Do you want to set it as SoldOut?")))
                            {
                                SaveSoldOut(product.Id, UserID);
                            }
                            else
                            {
                                frmPickModifier pickModifierForm = new frmPickModifier(product);
                                pickModifierForm.ShowDialog();
                                pickModifierForm.Dispose();
                            }
                        }
                        return;
                    }
                }
                SaveSoldOut(product.Id, UserID);
            }
            /// <summary>
            /// Writes the sold-out mark once per terminal from routing code 6 (console, local,
            /// remotes, each Connectable and listed once). The individual results are ignored.
            /// </summary>
            public void SaveSoldOut(int id, int UserID)
            {
                List<string> tnlist = GetTerminalNumbers(6);
                foreach (string tn in tnlist)
                {
                    new Product().SaveSlodOut(id, tn, UserID);
                }

            }
            /// <summary>
            /// Decides whether a product with ProductTypeCodeID 7 may be ordered now; every other
            /// product passes. With no order, a product with MaxQtyTable &gt; 0 is refused with a
            /// prompt. With an order, a product with MaxQtyTable &gt; 0 is refused silently when
            /// CheckTimeProduct(true) holds, and with the prompt when CheckTimeProduct(false) does
            /// not. A product with MaxQtyTable &lt;= 0 is refused when CheckTimeProduct(false)
            /// holds.
            /// </summary>
            private bool CheckTimeProduct(ref SalesOrder CurrentSalesOrder, Product product)
            {
                if (product.ProductTypeCodeID == 7)
                {
                    if (CurrentSalesOrder == null)
                    {
                        if (product.MaxQtyTable > 0)
                        {
                            App.POSInfo(Language.Get("PleaseSelectATimeProduct", "请先选择计时收费标准！"));
                            return false;
                        }
                        return true;
                    }

                    bool ret = CurrentSalesOrder.CheckTimeProduct(false);
                    if (product.MaxQtyTable > 0)
                    {
                        bool ret1 = CurrentSalesOrder.CheckTimeProduct(true);
                        if (ret1)
                        {
                            return false;
                        }
                        if (!ret)
                        {
                            App.POSInfo(Language.Get("PleaseSelectATimeProduct", "请先选择计时收费标准！"));
                            return false;
                        }
                    }
                    else
                    {
                        if (ret)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            /// <summary>
            /// Orders the product by calling the overload that takes an extra string argument,
            /// passing an empty string.
            /// </summary>
            public bool OrderProduct(ref SalesOrder CurrentSalesOrder, Product product)
            {
                return OrderProduct(ref CurrentSalesOrder, product, string.Empty);
            }
            /// <summary>
            /// Orders the product in the given quantity by calling the overload that takes a string
            /// and a quantity, passing an empty string.
            /// </summary>
            public bool OrderProduct(ref SalesOrder CurrentSalesOrder, Product product, decimal Quantity)
            {
                return OrderProduct(ref CurrentSalesOrder, product, string.Empty, Quantity);
            }


            #endregion
        }
    }
}
