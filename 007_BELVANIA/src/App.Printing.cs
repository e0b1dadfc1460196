/*
 * Chooses printers for receipts, customer copies and kitchen tickets from App.POS.PrinterMappings,
 * and sends orders to the kitchen split into one ticket per printer. Printing and
 * PrintingForMobile split a cloned order by printer and label each ticket "n/total" for its
 * printer. They then update the stored print number. When the split yields nothing, they may
 * instead send a reminder slip through PrintInfo, at most once per physical printer.
 * CheckNonSendOrder is a guarded periodic pass: CheckHoldTime handles each expired HoldTime row by
 * its hold type, then, on the take-out terminal only, CheckTakeOut prints take-out orders whose
 * pickup time is near. CheckOrderNotInUsedTable creates Occupied used-table records for unchecked
 * orders whose table has none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;
using BELVANIA.Data;
using System.Data;
using System.Xml.Serialization;
using BELVANIA.Business.MTermEngine;

namespace BELVANIA
{
    /// <summary>
    /// 引导
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Returns the mapping whose logic printer type is Recipt, or else the one whose logic
        /// printer Id is 2, or else null. When there are no mappings at all, it opens the printer
        /// config form once. If there are still none afterwards, it shows an error and returns
        /// null.
        /// </summary>
        public static PrinterMapping GetCheckOutPrinter()
        {
            if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
            {
                // The form gets one chance to fill the mappings. The check is repeated after it
                // because the list can still be null or empty when the form closes.
                PopPrinterConfigForm();

                if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                {
                    POSError(Language.Get("CannotFindPrinters", "Cannot Find Printers."));
                    return null;
                }
            }

            // List.Find returns the first match in list order, so if two mappings have the receipt
            // type, the earlier one is used.
            PrinterMapping pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.PrinterType == (int)PrinterType.Recipt);

            if (pm != null)
            {
                return pm;
            }
            // Fallback when no mapping has the receipt type: the logic printer with Id 2, if one
            // is mapped.
            pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == 2);
            if (pm != null)
            {
                return pm;
            }


            return null;
        }

        /// <summary>
        /// Same lookup as GetCheckOutPrinter, but it prefers the CustomerCopy type, then falls back
        /// to logic printer Id 2, then to null. It can open the printer config form, and it shows
        /// an error when no mappings exist after that.
        /// </summary>
        public static PrinterMapping GetCustomerPrinter()
        {
            if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
            {
                PopPrinterConfigForm();

                if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                {
                    POSError(Language.Get("CannotFindPrinters", "Cannot Find Printers."));
                    return null;
                }
            }

            PrinterMapping pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.PrinterType == (int)PrinterType.CustomerCopy);

            if (pm != null)
            {
                return pm;
            }
            pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == 2);
            if (pm != null)
            {
                return pm;
            }

            return null;
        }

        /// <summary>
        /// Tries the types in a fixed order: Oven, then Kitchen, then Bar, then logic printer Id 2.
        /// Each step returns the first match in list order. It ends with null, or with an error
        /// when no mappings exist even after the config form.
        /// </summary>
        public static PrinterMapping GetKitchecnPrinter()
        {

            if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
            {

                PopPrinterConfigForm();

                if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                {
                    POSError(Language.Get("CannotFindPrinters", "Cannot Find Printers."));
                    return null;
                }
            }

            PrinterMapping pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.PrinterType == (int)PrinterType.Oven);

            if (pm != null)
            {
                return pm;
            }


            pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.PrinterType == (int)PrinterType.Kitchen);

            if (pm != null)
            {
                return pm;
            }


            pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.PrinterType == (int)PrinterType.Bar);

            if (pm != null)
            {
                return pm;
            }
            pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == 2);

            if (pm != null)
            {
                return pm;
            }

            return null;
        }

        /// <summary>
        /// Takes object and casts it to SalesOrder, so any other argument type throws
        /// InvalidCastException. All later changes, such as PrintNumber, are made on the order
        /// returned by CloneOrder rather than on the argument itself.
        /// </summary>
        public void Printing(object PrintSalesOrder)
        {
            SalesOrder printOrder = PrintEnginee.CloneOrder(((SalesOrder)PrintSalesOrder));

            Utility.WriteLog("start to print the order:" + printOrder.Id, "App.Printing");

            bool flagPrintNumber = true;
            // The cache key is always "FlagPrintNumber.0". The first call reads the setting from
            // AppConfiguration, with true as the default, and caches it. Later calls use the
            // cached value. If the key is cached with a null value, the flag stays true.
            string key = string.Format("FlagPrintNumber.{0}", 0);
            object cacheResult = Cache.Get(key);

            if (Cache.ContainsKey(key))
            {
                if (cacheResult != null)
                {
                    flagPrintNumber = Convert.ToBoolean(cacheResult);
                }
            }
            else
            {
                flagPrintNumber = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintNumber", flagPrintNumber);
                Cache.Set(key, flagPrintNumber);
            }

            // SplitByPrinter, driven by PrintMode(), returns the tickets to print. Each ticket
            // carries a PrinterId, and one printer can receive several tickets.
            List<SalesOrder> splittedOrders = printOrder.SplitByPrinter(PrintMode());

            // Nothing to print. A reminder slip is sent only when Priority text is present and the
            // instruction order has no party data and no item list. In every case the method
            // returns here without updating the print number.
            if (splittedOrders.Count < 1)
            {
                if (printOrder.Priority.Length > 0)
                {
                    if (BELVANIA.Instruction.Order.PartyDatas == null) //如果沒有物品需要打印，則需要顯示infomation
                    {
                        if (!BELVANIA.Instruction.Order.HasItemList())
                        {
                            List<string> Prs = new List<string>();
                            foreach (SalesOrderItem SalesItem in printOrder.Items)
                            {
                                // Each product can name up to three printers. PrinterID2 is used
                                // only when it is positive and differs from PrinterID. PrinterID3
                                // is used only when it is positive and differs from both. Prs is
                                // shared across all items, so PrintInfo also skips repeats by
                                // physical printer name.
                                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == SalesItem.RelatedProduct.PrinterID))
                                {
                                    PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                                      SalesItem.RelatedProduct.PrinterID);
                                    PrintInfo(Prs, pmp, printOrder);
                                }
                                if (SalesItem.RelatedProduct.PrinterID2 > 0 && SalesItem.RelatedProduct.PrinterID != SalesItem.RelatedProduct.PrinterID2 && App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == SalesItem.RelatedProduct.PrinterID2))
                                {
                                    PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                                      SalesItem.RelatedProduct.PrinterID2);
                                    PrintInfo(Prs, pmp, printOrder);
                                }
                                if (SalesItem.RelatedProduct.PrinterID3 > 0 && SalesItem.RelatedProduct.PrinterID3 != SalesItem.RelatedProduct.PrinterID2 && SalesItem.RelatedProduct.PrinterID3 != SalesItem.RelatedProduct.PrinterID && App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == SalesItem.RelatedProduct.PrinterID3))
                                {
                                    PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                                      SalesItem.RelatedProduct.PrinterID3);
                                    PrintInfo(Prs, pmp, printOrder);
                                }
                            }
                        }

                    }
                }
                return;
            }

            bool FlagSuccess = false;

            //考虑直接打印一张单打印Kitchen Print（比如sushi两张单）
            //导致计算到厨房打印机序号时错误

            //将打印机打印份数加起来
            Dictionary<int, int> DIntPrinter = new Dictionary<int, int>();
            // First pass: counts the non-empty tickets per printer id to get the total for the
            // "n/total" label. For example, two tickets for printer 3 and one for printer 5 give
            // {3:2, 5:1}.
            foreach (SalesOrder TmpSalesOrder in splittedOrders)
            {
                if (TmpSalesOrder.Items.Count <= 0)
                {
                    continue;
                }
                int PrinterId = TmpSalesOrder.PrinterId;

                if (DIntPrinter.ContainsKey(PrinterId))
                    DIntPrinter[PrinterId] += 1;
                else
                    DIntPrinter.Add(PrinterId, 1);
            }

            #region 改好的打印机序号计数
            // Second pass: numbers the tickets in split order. In the example above, printer 3
            // gets "1/2" then "2/2", and printer 5 gets "1/1". Both passes skip empty tickets, so
            // every running number stays within its total.
            Dictionary<int, int> Num = new Dictionary<int, int>();
            foreach (SalesOrder printingOrder in splittedOrders)
            {
                if (printingOrder.Items.Count <= 0)
                {
                    continue;
                }
                int PrinterId = printingOrder.PrinterId;

                #region 得到打印机打印份数
                // The counter is advanced before the mapping check. A ticket for an unmapped
                // printer still takes a number, which leaves a gap in the labels of that printer.
                if (Num.ContainsKey(PrinterId))
                    Num[PrinterId] += 1;
                else
                    Num.Add(PrinterId, 1);
                #endregion


                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == PrinterId))
                {
                    PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                      PrinterId);
                    // The same App PrintNumber is stamped on the ticket and on the whole order.
                    // FlagSuccess becomes true once at least one ticket reaches a mapped printer.
                    printingOrder.PrintNumber = PrintNumber;
                    printOrder.PrintNumber = PrintNumber;
                    FlagSuccess = true;
                    PrintEnginee.PrintToKitchen(printingOrder, pmp, string.Format("{0}/{1}", Num[PrinterId], DIntPrinter[PrinterId]));
                }
                else
                {
                    // A ticket for an unmapped printer is logged and shown to the user, and the
                    // loop continues with the remaining tickets.
                    string ErrorMsg = string.Format(Language.Get("TheOrderFailedToPrintToKitchenNOTSetAprinter", "The order {0} failed to print to kitchen,NOT set a printer."), printingOrder.Id);
                    Utility.WriteErrorLog(ErrorMsg, "SendToKitchen");
                    POSInfo(ErrorMsg);
                }
            }
            #endregion

            #region 解决打印机份数丢失问题
            // The non-short-circuit & evaluates both flags and gives the same result as &&. The
            // print number is updated for the order's server and, when the console terminal is
            // reachable, for the console terminal too. In KDS dispatch mode the same update runs
            // even when nothing printed or the flag is off.
            if (flagPrintNumber & FlagSuccess)
            {
                printOrder.UpdatePrintNumber(printOrder.Server);
                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    printOrder.UpdatePrintNumber(ConsoleTerminal.TerminalNumber);
                }
            }
            else if (OrderDispatchMode == DispatchMode.KDS)
            {
                printOrder.UpdatePrintNumber(printOrder.Server);

                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    printOrder.UpdatePrintNumber(ConsoleTerminal.TerminalNumber);
                }
            }
            #endregion
        }
        /// <summary>
        /// Follows the same flow as Printing, with these differences. The reminder slip needs only
        /// non-empty Priority text. PrinterID2 and PrinterID3 are not checked against each other.
        /// Unmapped printers are logged but not shown to the user.
        /// </summary>
        public void PrintingForMobile(object PrintSalesOrder)
        {
            SalesOrder printOrder = PrintEnginee.CloneOrder(((SalesOrder)PrintSalesOrder));

            Utility.WriteLog("start to print the order:" + printOrder.Id, "App.PrintingForMobile");

            bool flagPrintNumber = true;
            string key = string.Format("FlagPrintNumber.{0}", 0);
            object cacheResult = Cache.Get(key);

            if (Cache.ContainsKey(key))
            {
                if (cacheResult != null)
                {
                    flagPrintNumber = Convert.ToBoolean(cacheResult);
                }
            }
            else
            {
                flagPrintNumber = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintNumber", flagPrintNumber);
                Cache.Set(key, flagPrintNumber);
            }
            List<SalesOrder> splittedOrders = printOrder.SplitByPrinter(PrintMode());
            // Unlike Printing, an empty split with an empty Priority does not return here. It
            // falls through with zero tickets, so FlagSuccess stays false and only the KDS branch
            // below can update the print number.
            if (splittedOrders.Count < 1 && printOrder.Priority.Length > 0)
            {
                List<string> Prs = new List<string>();
                foreach (SalesOrderItem SalesItem in printOrder.Items)
                {
                    if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == SalesItem.RelatedProduct.PrinterID))
                    {
                        PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                          SalesItem.RelatedProduct.PrinterID);
                        PrintInfo(Prs, pmp, printOrder);
                    }
                    // PrinterID2 and PrinterID3 may equal PrinterID here. A repeat still produces
                    // no second slip, because PrintInfo skips any physical printer already listed
                    // in Prs.
                    if (SalesItem.RelatedProduct.PrinterID2 > 0 && App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == SalesItem.RelatedProduct.PrinterID2))
                    {
                        PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                          SalesItem.RelatedProduct.PrinterID2);
                        PrintInfo(Prs, pmp, printOrder);
                    }
                    if (SalesItem.RelatedProduct.PrinterID3 > 0 && App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == SalesItem.RelatedProduct.PrinterID3))
                    {
                        PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                          SalesItem.RelatedProduct.PrinterID3);
                        PrintInfo(Prs, pmp, printOrder);
                    }
                }
                return;
            }
            bool FlagSuccess = false;

            //考虑直接打印一张单打印Kitchen Print（比如sushi两张单）
            //导致计算到厨房打印机序号时错误

            //将打印机打印份数加起来
            Dictionary<int, int> DIntPrinter = new Dictionary<int, int>();
            foreach (SalesOrder TmpSalesOrder in splittedOrders)
            {
                if (TmpSalesOrder.Items.Count <= 0)
                {
                    continue;
                }
                int PrinterId = TmpSalesOrder.PrinterId;

                if (DIntPrinter.ContainsKey(PrinterId))
                    DIntPrinter[PrinterId] += 1;
                else
                    DIntPrinter.Add(PrinterId, 1);
            }

            #region 改好的打印机序号计数
            Dictionary<int, int> Num = new Dictionary<int, int>();
            foreach (SalesOrder printingOrder in splittedOrders)
            {
                if (printingOrder.Items.Count <= 0)
                {
                    continue;
                }
                int PrinterId = printingOrder.PrinterId;

                #region 得到打印机打印份数
                if (Num.ContainsKey(PrinterId))
                    Num[PrinterId] += 1;
                else
                    Num.Add(PrinterId, 1);
                #endregion


                if (App.POS.PrinterMappings.Exists(d => d.LogicPrinter.Id == PrinterId))
                {
                    PrinterMapping pmp = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id ==
                      PrinterId);
                    printingOrder.PrintNumber = PrintNumber;
                    printOrder.PrintNumber = PrintNumber;
                    FlagSuccess = true;
                    PrintEnginee.PrintToKitchen(printingOrder, pmp, string.Format("{0}/{1}", Num[PrinterId], DIntPrinter[PrinterId]));
                }
                else
                {
                    // Only logged. No message box is shown on this path.
                    string ErrorMsg = string.Format(Language.Get("TheOrderFailedToPrintToKitchenNOTSetAprinter", "The order {0} failed to print to kitchen,NOT set a printer."), printingOrder.Id);
                    Utility.WriteErrorLog(ErrorMsg, "PrintingForMobile.PrintToKitchen");
                }
            }
            #endregion

            // Same print-number rule as in Printing: update when the flag is on and something
            // printed, or always in KDS dispatch mode.
            if (flagPrintNumber & FlagSuccess)
            {
                printOrder.UpdatePrintNumber(printOrder.Server);
                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    printOrder.UpdatePrintNumber(ConsoleTerminal.TerminalNumber);
                }
            }
            else if (OrderDispatchMode == DispatchMode.KDS)
            {
                printOrder.UpdatePrintNumber(printOrder.Server);

                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    printOrder.UpdatePrintNumber(ConsoleTerminal.TerminalNumber);
                }
            }
        }

        /// <summary>
        /// Prints a reminder slip, at most once per physical printer name per Prs list. The caller
        /// creates one Prs list per order, so the check spans all its items. The slip is a copy of
        /// the order with one placeholder line whose name is the Priority text.
        /// </summary>
        private void PrintInfo(List<string> Prs, PrinterMapping pm, SalesOrder Order)
        {
            // The name is added before printing. If printing fails, this printer is still treated
            // as done for the rest of this list.
            if (Prs.Contains(pm.LogicPrinter.PhysicalPrinter))
            {
                return;
            }
            else
            {
                Prs.Add(pm.LogicPrinter.PhysicalPrinter);
            }

            // Only Id, Name and PhysicalPrinter are copied into a fresh Printer, so other settings
            // of the original logic printer do not reach PrintToKitchen.
            PrinterMapping nPm = new PrinterMapping();
            nPm.LogicPrinter = new Printer();
            nPm.LogicPrinter.Id = pm.LogicPrinter.Id;
            nPm.LogicPrinter.Name = pm.LogicPrinter.Name;
            nPm.LogicPrinter.PhysicalPrinter = pm.LogicPrinter.PhysicalPrinter;

            // The placeholder line has product Id 0 and zero quantity, price and amount, and it
            // carries the Priority text as its name and open-item text.
            SalesOrderItem item = new SalesOrderItem();
            Product pro = new Product();
            pro.Id = 0;
            pro.Name = Order.Priority;
            item.ProductID = 0;
            item.RelatedProduct = pro;
            item.Quantity = 0;
            item.UnitPrice = 0;
            item.SalesAmount = 0;
            item.ProductName = Order.Priority;
            item.OpenItem = Order.Priority;
            // The cloned order keeps its header fields but loses its real items, so the slip shows
            // only the placeholder line.
            SalesOrder SOrder = Order.Clone();

            SOrder.Items.Clear();
            SOrder.Items.Add(item);
            // A fixed marker is placed in front of the Priority text. The empty label means the
            // slip has no "n/total" count.
            SOrder.Priority = "<><>提醒<><> " + SOrder.Priority;
            PrintEnginee.PrintToKitchen(SOrder, nPm, "");
        }

        /// <summary>
        /// 检查是否有时限到的订单需要处理（打印，退菜等）/需检查是否执行过
        /// </summary>
        public void CheckNonSendOrder()
        {
            // Skips when a pass is already running or when no printer mappings exist. The guard
            // flag is set here and cleared on every exit path: the early return, the empty catch,
            // and the normal end.
            if (IsCheckHoldTimeing || App.POS.PrinterMappings.Count < 1) return;

            IsCheckHoldTimeing = true;
            try
            {
                // Hold-time processing runs on every pass. The take-out check runs only when a
                // take-out terminal exists, take-out is enabled, and that terminal is this local
                // terminal.
                new App().CheckHoldTime();
                Terminal takeOutTerminal = MultipleEngine.GetTakeOutTerminal();

                if (takeOutTerminal == null || !TakeOutEnabled || takeOutTerminal.TerminalNumber != LocalTerminal.TerminalNumber)
                {
                    IsCheckHoldTimeing = false;
                    return;
                }
                CheckTakeOut();


            }
            catch
            {
            }
            IsCheckHoldTimeing = false;
        }

        /// <summary>
        /// 检查当前日期所有没有桌位的订单;
        /// </summary>
        public static void CheckOrderNotInUsedTable()
        {
            // GetUnCheckOrders can return null, which ends the method. Orders whose TableID is not
            // in Tables are skipped, and so are tables that already have a used-table record.
            List<SalesOrder> OrderList = new SalesOrder().GetUnCheckOrders();

            if (OrderList == null) return;

            if (OrderList.Count > 0)
            {
                foreach (SalesOrder SO in OrderList)
                {
                    if (Tables.Exists(d => d.Id == SO.TableID))
                    {
                        UsedTable ut = MonkeyUsedTable.GetByTableID(SO.TableID);
                        if (ut == null)
                        {
                            // The new record is Occupied with the fixed code "T1". It is linked to
                            // the order and time-stamped with the current time before it is saved.
                            ut = new UsedTable(SO.TableID, TableStaus.Occupied, "T1");
                            ut.SalesOrderID = SO.Id;

                            ut.LastUpdateTime = DateTime.Now;

                            SaveUsedTableForMobile(ut);
                            // Processes pending window messages between saves, so the UI keeps
                            // responding during a long list.
                            Application.DoEvents();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Finds take-out orders that are not deleted, have at least one detail line neither
        /// deleted nor sent to the kitchen, and are due for pickup soon. It prints each of them
        /// through PrintOrder on a new App. Any exception is logged and swallowed.
        /// </summary>
        private void CheckTakeOut()
        {
            try
            {
                SqlServer server = new SqlServer(LocalTerminal.ConnectionString);
                if (server.IsConn())
                {
                    server.CmdText = "Select [SalesOrderID] from [dbo].[TakeOut] where " +
                        " [SalesOrderID] in (select [SalesOrderID] from [dbo].[SalesOrderDetail]" +
                        " where [FlagBeDeleted]=0 AND [FlagSentToKitchen]=0) AND [FlagBeDeleted]=0" +
                        " AND [PickupTime]<=@PickupTime";

                    // The window reaches forward PickupOrderPrintTime minutes. With a value of 15
                    // at 12:00, every pickup up to 12:15 qualifies, including overdue ones.
                    server.Param("@PickupTime", DateTime.Now.AddMinutes(PickupOrderPrintTime));
                    DataRow[] dr = server.GetRows();
                    server.Dispose();

                    if (dr.Length > 0)
                    {
                        for (int i = 0; i < dr.Length; i++)
                        {
                            // Each qualifying order is printed once per pass. Whether it qualifies
                            // again later depends on the FlagSentToKitchen values of its detail
                            // lines.
                            new App().PrintOrder(Convert.ToString(dr[i]["SalesOrderID"]));
                        }
                    }

                }
                server.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.CheckTakeOut");
            }
        }
        /// <summary>
        /// 检查挂起时间到时订单
        /// </summary>
        private void CheckHoldTime()
        {
            try
            {
                SqlServer server = new SqlServer(LocalTerminal.ConnectionString);
                if (server.IsConn())
                {
                    // One batch reads the expired holds and then deletes them. The select and
                    // the delete both take every expired row of any
                    // type. A row read here is gone before it is handled, so it is never picked up
                    // again, even if the handling below fails.
                    server.CmdText = "declare @now DateTime;set @now=GetDate() ;" +
                                     "Select [SalesOrderID],[ItemGuid],[HoldType] from [dbo].[HoldTime] where DateDiff(s,[PrintTime],@now)>0;" +
                                     "Delete from [dbo].[HoldTime] where DateDiff(s,[PrintTime],@now)>0;";
                    // GetRows returns the rows of the select. The delete in the same batch has
                    // already removed them from HoldTime.
                    DataRow[] dr = server.GetRows();
                    server.Dispose();

                    if (dr == null || dr.Length == 0)
                    {
                        return;
                    }

                    // Flag decides whether the table is set to Occupied after a row is handled.
                    // The mobile hold types clear it, and an OrderItem row clears it when another
                    // item of the order is still held.
                    for (int i = 0; i < dr.Length; i++)
                    {
                        SalesOrder printOrder = null;
                        bool Flag = true;
                        string orderId = Convert.ToString(dr[i]["SalesOrderID"]);
                        int holdType = Convert.ToInt32(dr[i]["HoldType"]);
                        // Order hold: PrintOrder prints the whole order and returns it. A null
                        // result is logged and the row is skipped. After an exception printOrder
                        // stays null, so the table step below is skipped as well.
                        if (holdType == (int)HoldType.Order) //是订单
                        {
                            try
                            {
                                printOrder = PrintOrder(orderId);
                                if (printOrder == null)
                                {
                                    Utility.WriteErrorLog(" Cannot get the order:" + orderId, "App.CheckHoldTime.PrintOrder");
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteErrorLog(ex.Message, "App.CheckHoldTime.PrintOrder." + orderId);
                            }

                        }
                        else if (holdType == (int)HoldType.OrderItem)  //是普通订单项目
                        {
                            // OrderItem hold: the order is loaded and stamped with this terminal
                            // and the console terminal. A copy with no items is then built to
                            // carry only the released item.
                            string Guid = Convert.ToString(dr[i]["ItemGuid"]);
                            printOrder = GetOrder(orderId);
                            if (printOrder == null)
                            {
                                Utility.WriteErrorLog(" Cannot get the order:" + orderId, "App.CheckHoldTime.PrintItem." + Guid);
                                continue;
                            }
                            printOrder.DataTerminal = LocalTerminal.TerminalNumber;
                            if (ConsoleTerminal != null)
                                printOrder.TargetTerminal = ConsoleTerminal.TerminalNumber;
                            SalesOrder itemPrintOrder = printOrder.Clone();
                            itemPrintOrder.Items.Clear();
                            SalesOrderItem item = null;
                            try
                            {
                                // Matching compares the GUID text with the row's ItemGuid text,
                                // and it checks top-level items and their combo selections. The
                                // continue on a top-level match skips that item's own combo
                                // selections. Any other item or selection still on hold clears
                                // Flag.
                                foreach (SalesOrderItem im in printOrder.Items)
                                {
                                    if (im.GUID.ToString().Equals(Guid))
                                    {
                                        item = im;
                                        continue;
                                    }
                                    if (im.Hold)
                                        Flag = false;
                                    foreach (SalesOrderItem it in im.ComboSelectionItems)
                                    {
                                        if (it.GUID.ToString().Equals(Guid))
                                        {
                                            item = it;
                                            continue;
                                        }
                                        if (it.Hold)
                                            Flag = false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteErrorLog(ex.Message, "App.CheckHoldTime.FindItem." + Guid);

                            }

                            try
                            {
                                // The item is released from hold and cloned into the print copy
                                // first. Only then is the original marked as sent and saved with
                                // the order's server, so the printed copy keeps the unsent state.
                                item.SetHoldStatus(false);
                                itemPrintOrder.Items.Add(item.Clone());

                                item.SetSentStatus(true);//置为已打印
                                item.Server = printOrder.Server;
                                new BELVANIA.Instruction.Item().Update(item);

                                PrintHoldTimeOrderID = printOrder.Id;
                                itemPrintOrder.TerminalNumber = LocalTerminal.TerminalNumber;
                                // A receipt time more than one day old is replaced with the
                                // current time on the print copy only.
                                if (itemPrintOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                                {
                                    itemPrintOrder.ReceiptDateTime = DateTime.Now;
                                }
                                // Printing splits the single-item copy by printer and updates the
                                // print number as usual.
                                new App().Printing(itemPrintOrder);
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteErrorLog(ex.Message, "App.CheckHoldTime.PrintItem." + Guid);

                            }
                        }
                        else if (holdType == (int)HoldType.MobileRecallItem) //打印移动端退菜
                        {
                            // This is return, not continue. It ends the whole pass, and the rows
                            // after it in this batch are not handled. They were deleted from
                            // HoldTime, so they are not read again.
                            if (!FlagPrintRecallToKitchen)
                            {
                                return;
                            }
                            Flag = false;

                            // ItemGuid is cast straight to Guid here, while the OrderItem branch
                            // compares it as text.
                            Guid Guid = (Guid)dr[i]["ItemGuid"];

                            printOrder = GetOrder(orderId);
                            if (printOrder == null)
                            {
                                Utility.WriteErrorLog(" Cannot get the order:" + orderId, "App.CheckHoldTime.Mobile.DeleteItem.Item:" + Guid.ToString());
                                continue;
                            }

                            // The order is recalculated and written to both the console and the
                            // local database before the deleted items are read.
                            printOrder.calculate();
                            printOrder.UpdateForMobile(ConsoleTerminal.ConnectionString);
                            printOrder.UpdateForMobile(LocalTerminal.ConnectionString);

                            SalesOrder so = printOrder;
                            // The order's items are replaced by its deleted items for this
                            // terminal. If none exist, or none matches the GUID, the return ends
                            // the whole pass.
                            so.Items = new SalesOrderItem().GetSalesOrderDeletedItems(so, LocalTerminal.TerminalNumber);
                            if (so.Items == null || so.Items.Count < 1)
                            {
                                return;
                            }
                            SalesOrderItem targetSItem = null;
                            foreach (SalesOrderItem tItem in so.Items)
                            {
                                if (tItem.GUID == Guid)
                                {
                                    targetSItem = tItem;
                                    break;
                                }
                            }
                            if (targetSItem == null)
                            {
                                return;
                            }
                            try
                            {
                                if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                                {
                                    return;
                                }
                                // The deletion reason text becomes the Priority. The order is cut
                                // down to the one deleted item, given a fixed terminal label and
                                // the deleting user, and passed to Recall with 10000.
                                server.CmdText = "Select LogReason from [dbo].[LogReason] where LogReasonID=@LogReasonID";
                                server.Param("@LogReasonID", targetSItem.DeletionReasonID);
                                string reason = server.GetValue();
                                so.Priority = reason;
                                so.Items.Clear();
                                so.Items.Add(targetSItem);
                                so.TerminalNumber = "移动设备";
                                so.ActionUserID = targetSItem.DeletedUserID;
                                so.DeletedUserID = targetSItem.DeletedUserID;
                                BELVANIA.POS.Commom.Recall(so, targetSItem, 10000);
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteErrorLog(ex.Message, "App.CheckHoldTime.PrintMobileRecallItem." + Guid.ToString());
                            }
                        }
                        else if (holdType == (int)HoldType.MobileDeletedOrder) //移动设备删除订单
                        {
                            // Mobile order deletion: the Priority becomes a fixed cancel text
                            // followed by the deletion reason. A failed user lookup is swallowed,
                            // which leaves ManageUser unset.
                            Flag = false;
                            printOrder = GetOrder(orderId);
                            if (printOrder == null)
                            {
                                Utility.WriteErrorLog(" Cannot get the order:" + orderId, "App.CheckHoldTime.Mobile.DeleteOrder:" + orderId);
                                continue;
                            }
                            printOrder.Priority = "此台订单取消 " + printOrder.DeletedReson;
                            try
                            {
                                printOrder.ActionUserID = printOrder.DeletedUserID;
                                printOrder.ManageUser = Users[printOrder.ActionUserID];
                            }
                            catch { }


                            // The order is marked deleted and written to both databases before
                            // SalesOrderDelete runs. The used-table record is then set back to the
                            // Order status.
                            printOrder.TerminalNumber = "移动设备";
                            printOrder.FlagBeDeleted = true;
                            printOrder.UpdateForMobile(ConsoleTerminal.ConnectionString);
                            printOrder.UpdateForMobile(LocalTerminal.ConnectionString);


                            POS pos = new POS();
                            pos.SalesOrderDelete(printOrder, printOrder.ActionUserID, 2, "Cancel Order");
                            //如果桌位是订单退出时的状态，则需恢复桌位状状态，不然桌位会被锁住
                            UsedTable ut = MonkeyUsedTable.GetBySalesOrderID(printOrder.Id);
                            if (ut != null)
                            {
                                ut.TableStausID = (int)TableStaus.Order;
                                new POS().SaveTableStatus(ut);
                            }
                        }
                        else if (holdType == (int)HoldType.MobileOrderComplete) //移动设备上的订单已打包
                        {
                            // Mobile order completion: the order is marked Complete and written to
                            // both databases, and its used-table record is set to Billed.
                            Flag = false;
                            printOrder = GetOrder(orderId);
                            if (printOrder == null)
                            {
                                Utility.WriteErrorLog(" Cannot get the order:" + orderId, "App.CheckHoldTime.Mobile.DeleteOrder:" + orderId);
                                continue;
                            }

                            printOrder.TerminalNumber = "移动设备";
                            printOrder.Status = SalesOrderStatus.Complete;
                            printOrder.UpdateForMobile(ConsoleTerminal.ConnectionString);
                            printOrder.UpdateForMobile(LocalTerminal.ConnectionString);
                            UsedTable ut = MonkeyUsedTable.GetBySalesOrderID(printOrder.Id);
                            if (ut != null)
                            {
                                ut.TableStausID = (int)TableStaus.Billed;
                                new POS().SaveTableStatus(ut);
                            }
                            // GetCustomerPrinter may open the printer config form. When it finds
                            // no printer, the return ends the whole pass, and the later rows of
                            // this batch are not handled.
                            PrinterMapping pm = GetCustomerPrinter();
                            if (pm == null)
                            {
                                return;
                            }
                            PrintEnginee.PrintByCustomer(printOrder, pm);

                        }
                        //桌位释放和退出，不是吧桌位置为Ordered状态而不会置为Normal状态
                        if (Flag && printOrder != null && printOrder.CostCentreID != (int)CostCentre.Delivery && printOrder.CostCentreID != (int)CostCentre.ToGo)
                        {
                            Table table = new Table().GetByBack(printOrder.TableID);
                            AppPos.SaveTableStatus(table, TableStaus.Occupied, printOrder.Id, false);
                        }

                    }
                }
                server.Dispose();
            }
            catch (Exception ex)
            {

                // Errors outside the per-row try blocks end the pass. Rows not yet handled are
                // lost, because the batch already deleted them.
                Utility.WriteErrorLog(ex.Message, "App.CheckHoldTime");
            }
        }
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="im"></param>
        /// <param name="connstring"></param>
        private void SaveItem(SalesOrderItem im, string connstring)
        {
            // Saves the item, then inserts its options over a new SqlConnection built from the
            // same connection string. It then recurses depth-first into combo selections and then
            // modifiers, so each parent is saved before its children.
            AddNewItemForMobile(im, connstring);
            im.insertOptions(new System.Data.SqlClient.SqlConnection(connstring));
            foreach (SalesOrderItem item in im.ComboSelectionItems)
            {
                SaveItem(item, connstring);
            }
            foreach (SalesOrderItem item in im.ModifierItems)
            {
                SaveItem(item, connstring);
            }

        }

    }


}
