/*
 * Lays out the body and footer of kitchen tickets, item-list receipts and labels on a GDI+
 * Graphics surface, moving the shared yPos cursor down as each row is drawn. The two printAllItem
 * overloads and the outer printItemList walk an order's item lists. They add a configured row gap
 * before each item and hand it to a per-item renderer. The kitchen and item-list renderers then
 * recurse into combo selections and modifiers with a scaled-down font. All renderers share mutable
 * layout fields such as xPosQty, xPosItemName, qtyWidth, itemNameWidth and _PrintColor, so later
 * calls see whatever earlier ones left. Most choices come from AppConfiguration with inline
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Linq;
using System.Drawing.Text;
namespace BELVANIA.PrintEnginee
{
    public partial class Print
    {

        #region Methods

        /// <summary>
        /// Draws the label footer in this order: an optional print time, then a pickup or delivery
        /// time chosen by the order's dispatch type, then one line joining the short order id,
        /// server name and print count. It reads and advances the shared yPos through printText,
        /// and stops once the cursor passes LabelPageHeight.
        /// </summary>
        private void printLabelBottom(Graphics graph)
        {
            // Nothing is drawn when an earlier section already ran past the label; a cursor
            // exactly equal to LabelPageHeight still gets through this check.
            if (yPos > LabelPageHeight)
            {
                return;
            }

            Utility.WriteLog(string.Format("Start to print Receipt {0}.", "Bottom"), "Print");
            // Footer text has its own size, defaulting to 60% of the label body font; e.g. a 10pt
            // body font gives 6pt.
            float sizeLabel = AppConfiguration.GetValue("LabelHeaderServerFontSize", _FontBodyLabel.Size * 0.6f);
            Font FontLabel = new Font(_FontBodyLabel.FontFamily, sizeLabel);


            // Print DateTime
            if (AppConfiguration.GetValue("FlagLabelPrintTime", true))
            {
                string sPrintTimeName = AppConfiguration.GetValue("PrintTimeName", "Time:");
                string sLongText = string.Format("{0}{1}", sPrintTimeName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // This check is strict while the entry check is not, so at yPos equal to
                // LabelPageHeight the time row is skipped but later rows are still drawn.
                if (yPos < LabelPageHeight)
                    printText(graph, sLongText, FontLabel, StringAlignment.Near); // Time
            }

            // Print Pickup Time
            if (salesOrder.OrderDispatchType == SalesOrderDispatchType.Pickup)
            {
                // The pickup time shown is the order's ReceiptDateTime in the same format as the
                // print time; if this row pushes the cursor past the label height, the method
                // returns before the server and number line.
                string sPickupTimeName = AppConfiguration.GetValue("PrintPickupTimeName", "Pickup time:");
                string sPickupTime = string.Format("{0}{1}", sPickupTimeName, salesOrder.ReceiptDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                printText(graph, sPickupTime, FontLabel, StringAlignment.Near);
                if (yPos > LabelPageHeight)
                {
                    return;
                }

            }


            else if (salesOrder.OrderDispatchType == SalesOrderDispatchType.Delivery)
            {
                // Delivery orders reuse ReceiptDateTime under a separate caption key; any other
                // dispatch type prints no time row.
                string sDeliveryTimeName = AppConfiguration.GetValue("PrintDeliveryName", "Delivery time:");
                string sDeliveryTime = string.Format("{0}{1}", sDeliveryTimeName, salesOrder.ReceiptDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                printText(graph, sDeliveryTime, FontLabel, StringAlignment.Near);
                if (yPos > LabelPageHeight)
                {
                    return;
                }
            }



            // Print Server
            string sServerName = string.Empty;
            // Both parts start empty so the final format still works when server printing or
            // numbering is off; with both off and ShortID 12 the line reads "#12" followed by two
            // spaces.
            string sPrintCount = string.Empty;
            if (AppConfiguration.GetValue("FlagLabelPrintServer", true))
            {
                // No server text is added when the order has no cashier; caption and name are
                // joined with no separator, so any spacing must be part of the configured caption.
                User cashier = salesOrder.Cashier;
                if (cashier != null)
                {
                    sServerName = AppConfiguration.GetValue("PrintServerName", "Server:") + cashier.FullName;
                }
            }

            bool flagPrintNumber = true;
            // Defaults to true when the setting is missing.
            flagPrintNumber = AppConfiguration.GetValue("FlagPrintNumber", flagPrintNumber);
            //Print Number
            if (flagPrintNumber && salesOrder.PrintNumber > 0 && this.receiptType == ReceiptType.Kitchen)
            {
                // The number appears only on kitchen receipts with a positive PrintNumber. With
                // FlagPrintReceiptCount on, PrintCount 2 and PrintNumber 3, the text is "2[3]";
                // with it off, the text is "[3]".
                if (AppConfiguration.GetValue("FlagPrintReceiptCount", false))
                    sPrintCount = string.Format("{0}[{1}]", PrintCount, salesOrder.PrintNumber);
                else
                    sPrintCount = string.Format("[{0}]", salesOrder.PrintNumber);
            }


            // The short id, server and count are drawn as one left-aligned line even when the two
            // optional parts are empty.
            string s = string.Format("#{0} {1} {2}", salesOrder.ShortID, sServerName, sPrintCount);
            printText(graph, s, FontLabel, StringAlignment.Near);

        }
        /// <summary>
        /// Prints the kitchen-ticket body. Dine-in items come first, grouped under seat dividers
        /// when the list holds more than one seat run. Takeout items follow between optional start
        /// and end divider lines, in their own font and with the print color flipped. Each item
        /// goes through printItemKitchen after a configured row gap. For cost centre Id -2, an
        /// employee name line may follow each item.
        /// </summary>
        private void printAllItem(Graphics graph, List<SalesOrderItem> nonTogoItems, List<SalesOrderItem> togoItems)
        {
            // stNumTmp tracks the seat whose divider was last drawn during the drawing pass;
            // starting at -1 guarantees a divider before the first item.
            int stNumTmp = -1;//第1次打印座位号时设置为-1
            int lastSeatNum = -1;//上次打印时的座位号

            // stCnt counts runs of equal seat numbers in the list's current order, not distinct
            // seats: seats 1,1,2 give 2 and seats 1,2,1 give 3. An empty list gives 0 and a
            // single-seat list gives 1, and both print without dividers.
            int stCnt = 0;
            foreach (SalesOrderItem kitchenItem in nonTogoItems)
            {
                if (kitchenItem.SeatNumber != lastSeatNum)
                {
                    lastSeatNum = kitchenItem.SeatNumber;
                    stCnt++;
                }
            }

            Utility.WriteLog(string.Format("Start to print {0} NonTogoItems and {1} TogoItems.", nonTogoItems.Count, togoItems.Count), "PrintItem");
            if (stCnt > 1) //当该餐台分单时，打印出座位号
            {
                // Sorting puts items of the same seat together so each seat gets a single divider;
                // the caller's list is reordered in place.
                nonTogoItems.Sort(new Comparison<SalesOrderItem>(compareSeatNumber));//根据SeatNumber排序
                foreach (SalesOrderItem kitchenItem in nonTogoItems)
                {

                    //打印分座位截断线
                    if (kitchenItem.SeatNumber != stNumTmp)
                    {
                        // Dividers use the kitchen body font and are drawn before the row gap of
                        // the seat's first item.
                        printText(graph, getStNumItemSplitLine(graph, kitchenItem.SeatNumber), _FontBodyKitchen, StringAlignment.Near);
                        stNumTmp = kitchenItem.SeatNumber;
                    }

                    // The configured gap (default 5) is added to yPos before every item, on top of
                    // whatever height printItemKitchen itself uses.
                    yPos = yPos + AppConfiguration.GetValue("ProductRowHeight", 5);

                    // The -1 is handed on as InventoryType to the nested combo and modifier calls.
                    printItemKitchen(graph, _FontBodyKitchen, kitchenItem, getItemQty(kitchenItem), -1);

                    // Any exception from the employee lookup or drawing is swallowed, so one
                    // failed name does not stop the remaining items.
                    try
                    {
                        if (salesOrder != null)
                        {
                            if (salesOrder.RelatedCostCentre != null)
                            {
                                // The server's name is added only for orders whose cost centre has
                                // Id -2, and only while FlagPrintEmployeeOnKitchenRecipt is on
                                // (default on).
                                if (salesOrder.RelatedCostCentre.Id == -2)
                                {
                                    if (AppConfiguration.GetValue("FlagPrintEmployeeOnKitchenRecipt", true))
                                    {
                                        // Looks up the user who served this item and wraps the
                                        // name in square brackets; a user named X gives "[X]".
                                        string sFullName = string.Format("[{0}]", BELVANIA.Business.User.Get(kitchenItem.ServerUserID).FullName);
                                        if (sFullName.Length > 0)
                                        {
                                            // A separate font, 9pt by default, in the kitchen body
                                            // family; the name is drawn within the itemNameWidth
                                            // left behind by the preceding printItemKitchen call.
                                            Font tempFontTextName = new Font(this._FontBodyKitchen.FontFamily, AppConfiguration.GetValue("PrintEmployeeOnKitchenReciptFontSize", 9f));
                                            printTextFromLeft(sFullName, itemNameWidth, 30, tempFontTextName, graph);
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch
                    {
                        ;
                    }

                }
            }
            else //当该餐台不分单时，不打印出座位号
            {
                // Single-seat or empty lists keep their original order and get no seat dividers.
                foreach (SalesOrderItem kitchenItem in nonTogoItems)
                {
                    yPos = yPos + AppConfiguration.GetValue("ProductRowHeight", 5);

                    printItemKitchen(graph, _FontBodyKitchen, kitchenItem, getItemQty(kitchenItem), -1);

                    // Same employee-name step as the seated branch, with failures swallowed in the
                    // same way.
                    try
                    {
                        if (salesOrder != null)
                        {
                            if (salesOrder.RelatedCostCentre != null)
                            {
                                if (salesOrder.RelatedCostCentre.Id == -2)
                                {
                                    if (AppConfiguration.GetValue("FlagPrintEmployeeOnKitchenRecipt", true))
                                    {
                                        string sFullName = string.Format("[{0}]", BELVANIA.Business.User.Get(kitchenItem.ServerUserID).FullName);
                                        if (sFullName.Length > 0)
                                        {
                                            Font tempFontTextName = new Font(this._FontBodyKitchen.FontFamily, AppConfiguration.GetValue("PrintEmployeeOnKitchenReciptFontSize", 9f));
                                            printTextFromLeft(sFullName, itemNameWidth, 30, tempFontTextName, graph);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        ;
                    }
                }
            }


            // The takeout section, dividers included, is drawn only when there is at least one
            // takeout item.
            if (togoItems.Count != 0)
            {

                // Divider and product fonts are set by name and size, defaulting to Microsoft Sans
                // Serif at 20pt for dividers and 18pt for products.
                string sFontName = AppConfiguration.GetValue("TakeoutSplitLineFontName", "Microsoft Sans Serif");

                float sFontSize = AppConfiguration.GetValue("TakeoutSplitLineFontSize", 20f);

                System.Drawing.Font TakeoutSplitLineFont = new System.Drawing.Font(sFontName, sFontSize);

                sFontName = AppConfiguration.GetValue("TakeoutProductFontName", "Microsoft Sans Serif");

                sFontSize = AppConfiguration.GetValue("TakeoutProductFontSize", 18f);

                System.Drawing.Font TakeoutProductFont = new System.Drawing.Font(sFontName, sFontSize);

                // Flips the shared print color so takeout rows stand apart: "Red" in any case
                // becomes "Black", and any other value becomes "Red".
                if (this._PrintColor.Equals("Red", StringComparison.CurrentCultureIgnoreCase))
                {
                    this._PrintColor = "Black";
                }
                else
                {
                    this._PrintColor = "Red";
                }

                // Divider texts come from configuration, falling back to the current field values,
                // and are trimmed; the fields keep the trimmed values for later tickets.
                _TakeoutStartSplitLine = AppConfiguration.GetValue("TakeoutStartSplitLine", _TakeoutStartSplitLine).Trim();
                _TakeoutEndSplitLine = AppConfiguration.GetValue("TakeoutEndSplitLine", _TakeoutEndSplitLine).Trim();
                // A blank or whitespace-only start divider is not printed.
                if (_TakeoutStartSplitLine.Length > 0)
                {
                    printText(graph,
                        this._TakeoutStartSplitLine,
                        TakeoutSplitLineFont,
                        StringAlignment.Near);
                }

                foreach (SalesOrderItem item in togoItems)
                {

                    // Each takeout item gets the same row gap as dine-in items but is drawn in the
                    // larger takeout product font.
                    yPos = yPos + AppConfiguration.GetValue("ProductRowHeight", 5);

                    printItemKitchen(graph, TakeoutProductFont, item, getItemQty(item), -1);

                    try
                    {
                        if (salesOrder != null)
                        {
                            if (salesOrder.RelatedCostCentre != null)
                            {
                                if (salesOrder.RelatedCostCentre.Id == -2)
                                {
                                    if (AppConfiguration.GetValue("FlagPrintEmployeeOnKitchenRecipt", true))
                                    {
                                        string sFullName = string.Format("[{0}]", BELVANIA.Business.User.Get(item.ServerUserID).FullName);
                                        if (sFullName.Length > 0)
                                        {
                                            Font tempFontTextName = new Font(this._FontBodyKitchen.FontFamily, AppConfiguration.GetValue("PrintEmployeeOnKitchenReciptFontSize", 9f));
                                            printTextFromLeft(sFullName, itemNameWidth, 30, tempFontTextName, graph);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        ;
                    }
                }
                // The end divider gets a row gap before it, while the start divider does not.
                if (_TakeoutEndSplitLine.Length > 0)
                {
                    yPos = yPos + AppConfiguration.GetValue("ProductRowHeight", 5);
                    printText(graph,
                        this._TakeoutEndSplitLine,
                        TakeoutSplitLineFont,
                        StringAlignment.Near);
                }

                // The second flip returns a starting "Red" or "Black" to its original value, e.g.
                // Black→Red→Black; any other starting color ends as "Black".
                if (this._PrintColor.Equals("Red", StringComparison.CurrentCultureIgnoreCase))
                {
                    this._PrintColor = "Black";
                }
                else
                {
                    this._PrintColor = "Red";
                }
            }
        }

        /// <summary>
        /// Prints label-receipt items. Every item goes through printItemLabel with one font built
        /// from the label settings, after a fixed configured row gap. For cost centre Id -2, the
        /// employee name may follow each item.
        /// </summary>
        private void printAllItem(Graphics graph, List<SalesOrderItem> labels)
        {



            // Row gap for labels (default 5) is read once and added before every item.
            int printHeight = AppConfiguration.GetValue("LabelProductRowHeight", 5);

            float printFontSize = AppConfiguration.GetValue("LabelProductFontSize", 10f);

            bool printFontIsBold = AppConfiguration.GetValue("LabelProductFontBold", false);

            Font printFont;

            // Bold is optional; both branches use the label body font family at
            // LabelProductFontSize (default 10).
            if (printFontIsBold)
            {
                printFont = new Font(_FontBodyLabel.FontFamily, printFontSize, FontStyle.Bold);
            }
            else
            {
                printFont = new Font(_FontBodyLabel.FontFamily, printFontSize);
            }

            // The quantity stays empty unless FlagPrintQuantityOnLabelRecept is on; when it is on,
            // the quantity is recomputed for each item before printing.
            string qty = string.Empty;

            foreach (SalesOrderItem item in labels)
            {

                yPos = yPos + printHeight;

                if (AppConfiguration.GetValue("FlagPrintQuantityOnLabelRecept", false))
                {
                    qty = getItemQty(item);
                }

                printItemLabel(graph, printFont, item, qty, -1);

                try
                {
                    if (salesOrder != null)
                    {
                        if (salesOrder.RelatedCostCentre != null)
                        {
                            if (salesOrder.RelatedCostCentre.Id == -2)
                            {
                                // Unlike on kitchen tickets, the employee name on labels is off by
                                // default.
                                if (AppConfiguration.GetValue("FlagPrintEmployeeOnLabelRecipt", false))
                                {
                                    string sFullName = string.Format("[{0}]", BELVANIA.Business.User.Get(item.ServerUserID).FullName);
                                    if (sFullName.Length > 0)
                                    {
                                        Font tempFontTextName = new Font(this._FontBodyLabel.FontFamily, AppConfiguration.GetValue("PrintEmployeeOnLabelReciptFontSize", 9f));
                                        printTextFromLeft(sFullName, itemNameWidth, 30, tempFontTextName, graph);
                                    }
                                }
                            }
                        }

                    }
                }
                catch
                {
                    // Lookup or drawing failures are ignored so the next label item still prints.
                    ;
                }

            }
        }


        /// <summary>
        /// Prints the item-list receipt body. It counts seat runs the same way as printAllItem.
        /// When there is more than one run, it sorts the list and inserts seat dividers. Each item
        /// is sent to the four-argument printItemList overload in _FontItemList, and one extra row
        /// gap is added after the last item.
        /// </summary>
        private void printItemList(Graphics graph, List<SalesOrderItem> items)
        {
            int stNumTmp = -1;//第1次打印座位号时设置为-1
            int lastSeatNum = -1;//上次打印时的座位号

            // Consecutive equal seats count once, so seats 2,2,3 give 2 and the list is printed
            // with dividers.
            int stCnt = 0;

            foreach (SalesOrderItem kitchenItem in items)
            {
                if (kitchenItem.SeatNumber != lastSeatNum)
                {
                    lastSeatNum = kitchenItem.SeatNumber;
                    stCnt++;
                }
            }

            Utility.WriteLog(string.Format("Start to print Item List {0} Items", items.Count), "printItemList");

            //print item
            if (stCnt > 1) //当该餐台分单时，打印出座位号
            {
                // The caller's list is sorted by seat in place.
                items.Sort(new Comparison<SalesOrderItem>(compareSeatNumber));//根据SeatNumber排序
                foreach (SalesOrderItem kitchenItem in items)
                {

                    //打印分座位截断线
                    if (kitchenItem.SeatNumber != stNumTmp)
                    {
                        // Seat dividers are drawn in the kitchen body font, not the item-list
                        // font.
                        printText(graph, getStNumItemSplitLine(graph, kitchenItem.SeatNumber), _FontBodyKitchen, StringAlignment.Near);
                        stNumTmp = kitchenItem.SeatNumber;
                    }
                    yPos = yPos + AppConfiguration.GetValue("ProductRowHeight", 5);

                    printItemList(graph, _FontItemList, kitchenItem, getItemQty(kitchenItem));
                }

            }
            else //不按座位分单，则不打印座位分割线
            {
                foreach (SalesOrderItem item in items)
                {
                    yPos = yPos + AppConfiguration.GetValue("ProductRowHeight", 5);

                    printItemList(graph, _FontItemList, item, getItemQty(item));
                }


            }
            // A trailing gap is added after the list, even when the list is empty.
            yPos = yPos + AppConfiguration.GetValue("ProductRowHeight", 5);
        }


        /// <summary>
        /// Draws one item-list row, then recursively its combo selections and modifiers with a font
        /// scaled by ComboItemFontSize. The row holds quantity, name and, when configured, a
        /// right-aligned price. It may be followed by a weight line, a second name and option
        /// lines. The item is marked as sent to the kitchen at the end, even when its own row was
        /// not drawn.
        /// </summary>
        private void printItemList(Graphics graph, Font font, SalesOrderItem item, string qty)
        {
            // Service products are skipped entirely, children included, except on recall receipts.
            if (item.RelatedProduct.ProductTypeCodeID == (int)ProductType.Service &&
                    receiptType != ReceiptType.RecallItem)//服务性商品不打印在厨房单上
            {
                return;
            }

            // flag decides whether this item's own row is drawn. A product not blocked from
            // kitchen printing is always drawn; a blocked one is still drawn unless
            // FlagDisableKitchenPrintingOnItemList is on.
            bool flag = !item.RelatedProduct.FlagDisableKitchenPrinting;

            if (item.RelatedProduct.FlagDisableKitchenPrinting == true)
            {
                bool isAppConfigEnable = AppConfiguration.GetValue("FlagDisableKitchenPrintingOnItemList", false);
                if (!isAppConfigEnable) //如果没有开启允许单品列表中打印禁止打印商品的参数
                {
                    flag = true;//打印商品
                }
            }

            if (flag)
            {
                StringFormat format = new StringFormat(); // 设置文本对齐方式

                float furfitHeight = font.GetHeight(graph);//一行商品高度               

                bool flagPrintProductUnit = false;

                flagPrintProductUnit = AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled", flagPrintProductUnit); //2014-07-09 启用参数进行控制是否打印商品单位

                bool isPrintItemListIsUseKitchenName = AppConfiguration.GetValue("PrintItemListIsUseKitchenName", false);

                // The quantity column is measured from the actual qty text, so an empty qty (as
                // for modifiers) gives a zero-width column and the name starts at leftMargin.
                qtyWidth = getStringWidth(qty, font, graph);
                xPosQty = leftMargin;
                xPosItemName = xPosQty + qtyWidth;

                // Saves the current color so it can be restored after the options; the row itself
                // uses the product's own print color.
                string _PrintColorTemp = _PrintColor;
                _PrintColor = item.RelatedProduct.PrintColor;

                // PrintItemListIsUseKitchenName chooses between the kitchen print name and the
                // ordinary item name.
                string sKitchenName = isPrintItemListIsUseKitchenName ? getKitchenPrintName(item) : getItemName(item);

                //当价格设置为隐藏时，不打印价格
                if ((AppConfiguration.GetValue("FlagPrintPriceOnReceipt", true) ||
                    item.RelatedProduct.ComboPriceType == 1) || ReceiptStyle == 1)//打印样式
                {
                    // In the priced layout the quantity sits on the left and the name takes the
                    // rest of printWidth, later reduced by any price column.
                    itemNameWidth = printWidth - qtyWidth;

                    //print item qty                
                    RectangleF rectf = new RectangleF(xPosQty, yPos, qtyWidth, furfitHeight);
                    printText(graph, qty, font, rectf, StringAlignment.Near);



                    //print item price
                    if (item.UnitPrice > 0 || item.SalesAmount > 0)
                    {

                        #region 计算商品价格打印空间

                        if (item.RelatedProduct.ComboPriceType == 1 || item.UnitPrice > 0 || item.SalesAmount > 0 || (item.UnitPrice == 0 && item.DiscountAmount > 0))
                        {
                            // Weight-type products show a price only when
                            // FlagPrintWeightPriceOnKitchenReceipt is on; other products pass
                            // straight through.
                            bool flagPrintWeightPriceOnReceipt = AppConfiguration.GetValue("FlagPrintWeightPriceOnKitchenReceipt", false);
                            if (item.RelatedProduct.ProductTypeCodeID != (int)ProductType.Weight ||
                           (item.RelatedProduct.ProductTypeCodeID == (int)ProductType.Weight && flagPrintWeightPriceOnReceipt == true))
                            //称重类商品不打印商品价格(根据参数设置是否打印称重商品的价格)
                            {
                                string itemAmount = string.Empty;
                                // ItemListReceiptPriceOrAmount picks the unit price for "price" in
                                // any case, and the line amount for anything else (default
                                // "amount").
                                if (AppConfiguration.GetValue("ItemListReceiptPriceOrAmount", "amount").ToLower() == "price")
                                {
                                    itemAmount = "￥" + Convert.ToDouble(item.UnitPrice).ToString();
                                }
                                else
                                {
                                    itemAmount = "￥" + Convert.ToDouble(item.SalesAmount).ToString();
                                }
                                // The width is measured with two extra zeros as padding, e.g.
                                // "￥12.5" is sized as "￥12.500". The name column then shrinks by
                                // that width, and the price is placed flush against printWidth.
                                priceWidth = getStringWidth(itemAmount + "00", _FontBodyCustomer, graph);

                                itemNameWidth = itemNameWidth - priceWidth;
                                float xPosItemPrice = printWidth - priceWidth;

                                rectf = new RectangleF(xPosItemPrice, yPos, priceWidth, furfitHeight);
                                printText(graph, itemAmount, _FontBodyCustomer, rectf, StringAlignment.Near);
                            }
                        }
                        #endregion

                    }



                    // GetNewFont picks a font for the name sized against itemNameWidth, which by
                    // now excludes the quantity and any price column.
                    Font fontItemName = GetNewFont(sKitchenName, itemNameWidth, font, graph);
                    printTextFromLeft(sKitchenName, itemNameWidth, 30, fontItemName, graph);
                    // Adds the height difference between the row font and the fitted name font to
                    // the cursor; when both fonts are the same height this adds nothing.
                    yPos += font.GetHeight(graph) - fontItemName.GetHeight(graph);

                    // Deleted items get a 2px red strike line across the full page width, drawn
                    // half a row above the current cursor.
                    if (item.FlagBeDeleted)
                    {
                        graph.DrawLine(new Pen(Color.Red, 2), new Point(0, (int)(yPos - furfitHeight / 2f)), new Point((int)PageWidth, (int)(yPos - furfitHeight / 2f)));
                    }
                }
                else //当价格不需要打印时
                {
                    // Without prices the name is drawn first. The quantity is then drawn back on
                    // the name's starting row, to its right at x = itemNameWidth.
                    float oldYPosTemp = yPos;

                    // A fixed name start of 3 replaces the xPosItemName computed from the quantity
                    // width.
                    xPosItemName = 3; //二列的中间开始位置一般是3

                    itemNameWidth = printWidth - qtyWidth;
                    Font fontItemName = GetNewFont(sKitchenName, itemNameWidth, font, graph);

                    printTextFromLeft(sKitchenName, itemNameWidth, 30, fontItemName, graph);
                    yPos = yPos + font.GetHeight(graph) - fontItemName.GetHeight(graph);


                    xPosQty = itemNameWidth;
                    RectangleF rectf = new RectangleF(xPosQty, oldYPosTemp, qtyWidth, furfitHeight);
                    printText(graph, qty, font, rectf, StringAlignment.Near);

                    if (item.FlagBeDeleted)
                    {
                        graph.DrawLine(new Pen(Color.Red, 2), new Point(0, (int)(yPos - furfitHeight / 2f)), new Point((int)PageWidth, (int)(yPos - furfitHeight / 2f)));
                    }

                }

                // Product type code 5 gets an extra weight line when WeightRecognitionCount
                // (default 1) is above zero and FlagPrintWeightLine is on.
                if (item.RelatedProduct.ProductTypeCodeID == 5 &&
                    AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0)
                {
                    bool flagPrintWeightLine = AppConfiguration.GetValue("FlagPrintWeightLine", true);
                    if (flagPrintWeightLine)
                    {
                        string sProductWeightName = "实重:";

                        sProductWeightName = AppConfiguration.GetValue("ProductWeightName", sProductWeightName);
                        try
                        {
                            // With no weight recognitions recorded, the quantity text becomes a
                            // row of underscores; a failure reading the count leaves qty as it
                            // was.
                            if (item.WeightRecognitionCount == 0)
                            {
                                qty = "____________";
                            }
                        }
                        catch
                        {

                        }

                        // The weight line starts at xPosItemName and is followed by one full row
                        // height.
                        RectangleF rectf = new RectangleF(xPosItemName, yPos, printWidth, furfitHeight);
                        string modName = string.Format("{0} {1}", sProductWeightName, qty);
                        printText(graph, modName, font, rectf, StringAlignment.Near);
                        yPos = yPos + furfitHeight;
                    }
                }

                // The second name prints only when enabled (default off) and ProductName2 is not
                // empty; it is drawn from the left within itemNameWidth.
                if (AppConfiguration.GetValue("FlagPrintProductName2OnProductListReceipt", false) && item.ProductName2 != string.Empty)
                {
                    RectangleF rectf = new RectangleF(xPosItemName, yPos, printWidth, furfitHeight);
                    printTextFromLeft(getItemName2(item), itemNameWidth, 30, font, graph);
                }

                // Options print in red in a font scaled by ComboItemFontSize; afterwards the color
                // saved before the row is restored.
                if (item.Options != null && item.Options.Count > 0)
                {
                    #region 打印选项商品

                    Font FontLessSize = font;

                    this._PrintColor = "Red";//选项商品使用红色打印


                    font = new Font(font.FontFamily, font.Size * ComboItemFontSize, FontStyle.Regular);

                    bool IsSimpleReceipt = AppConfiguration.GetValue("FlagPrintOptionOnLine", true);
                    if (IsSimpleReceipt)
                    {
                        string tempStrOPName = string.Empty;
                        foreach (OptionItem option in item.Options)
                        {
                            // Each option is prefixed with "*" when its OptionItemID is non-zero
                            // and "@" otherwise, joined with no separator; options with ids 4 and
                            // 0 named A and B give " *A@B" on one line.
                            tempStrOPName = tempStrOPName + (option.OptionItemID != 0 ? "*" : "@") + option.OptionItemName;
                        }
                        printTextFromLeft(string.Format(" {0}", tempStrOPName), itemNameWidth, 30, font, graph);
                    }
                    else
                    {

                        // With FlagPrintOptionOnLine off, each option gets its own line with the
                        // same prefix rule.
                        foreach (OptionItem option in item.Options)
                        {
                            string sPrex = option.OptionItemID != 0 ? "*" : "@";
                            printTextFromLeft(string.Format(" {0}{1}", sPrex, option.OptionItemName), itemNameWidth, 30, font, graph);
                        }
                    }

                    font = FontLessSize;

                    this._PrintColor = _PrintColorTemp;//打印完成选项商品，将打印颜色设置为原始颜色

                    #endregion
                }
            }

            #region 打印套餐中的商品

            // Children are printed with a font scaled by ComboItemFontSize, and each recursive
            // call scales again; with factor 0.8 and a 10pt font, children get 8pt and
            // grandchildren 6.4pt.
            System.Drawing.Font fontBack = font;
            font = new Font(font.FontFamily, font.Size * ComboItemFontSize, FontStyle.Regular);
            //print combo item
            foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
            {

                // Every combo selection is printed here, with no hold or printer filter; each is
                // first given the parent's printer, price type and combo price type.
                comboItem.Type = ProductType.Combo_Item; // set type;
                comboItem.PrinterID = item.PrinterID; // set printer id
                comboItem.PriceTypeID = item.PriceTypeID;
                comboItem.RelatedProduct.ComboPriceType = item.RelatedProduct.ComboPriceType;

                // For combo price type 1 the child's amount, quantity and unit price are zeroed on
                // the object itself. getItemQty therefore sees a zero quantity, and the child's
                // price check fails, so no price is drawn.
                if (item.RelatedProduct.ComboPriceType == 1)
                {
                    comboItem.SalesAmount = 0;
                    comboItem.Quantity = 0;
                    comboItem.UnitPrice = 0;
                    comboItem.Type = ProductType.Combo_Item; // set type;
                }

                printItemList(graph, font, comboItem, getItemQty(comboItem));


            }
            #endregion

            #region 打印加料

            foreach (SalesOrderItem modifierItem in item.ModifierItems)
            {

                // Modifiers take the parent's printer and price type and are drawn with an empty
                // quantity, so their name starts at leftMargin.
                modifierItem.Type = ProductType.Modifier;
                modifierItem.PrinterID = item.PrinterID; //Same as main item
                modifierItem.PriceTypeID = item.PriceTypeID; //Same as main item

                printItemList(graph, font, modifierItem, string.Empty);//加料不打印Qty

            }

            #endregion
            font = fontBack;
            // The item is marked as sent after its children are drawn; service items that returned
            // early stay unmarked.
            item.FlagSentToKitchen = true;
        }

        /// <summary>
        /// Draws one kitchen-ticket row, then recurses into the combo selections and modifiers that
        /// belong on this printer. The row holds the quantity (left or right of the name), the
        /// kitchen name, an optional price, a second name, a weight line and options. InventoryType
        /// is only handed on to the recursive calls.
        /// </summary>
        private void printItemKitchen(Graphics graph, Font font, SalesOrderItem item, string qty, int InventoryType)
        {            
            // Service products are skipped along with all their children, except on recall
            // tickets.
            if (item.RelatedProduct.ProductTypeCodeID == (int)ProductType.Service && receiptType != ReceiptType.RecallItem)//服务性商品不打印在厨房单上
            {
                return;
            }

            float printHeight = font.GetHeight(graph);
            qtyWidth = getStringWidth(qty, font, graph);
            // Products blocked from kitchen printing skip their own row but still go on to their
            // combo and modifier children; on recall tickets the row prints anyway.
            if (!item.RelatedProduct.FlagDisableKitchenPrinting || receiptType == ReceiptType.RecallItem)
            {
                // The name width is the full PageWidth minus the quantity column.
                itemNameWidth = PageWidth - qtyWidth;

                StringFormat format = new StringFormat(); // 设置文本对齐方式
                // By default the quantity sits left of the name. With this off, the name starts at
                // leftMargin and the quantity at leftMargin + itemNameWidth; leftMargin 5,
                // PageWidth 280 and quantity width 30 give a name width of 250 and the quantity at
                // x 255.
                bool IsKitchenPrintQuantityItemLeft = AppConfiguration.GetValue("FlagPrintKitchenReceiptQuantityOnProductNameLeft", true); // 厨房单的订单数量在商品名称的左边
                if(IsKitchenPrintQuantityItemLeft)
                {
                    xPosQty = leftMargin;
                    xPosItemName = xPosQty + qtyWidth;
                }
                else
                {
                    xPosItemName = leftMargin;
                    xPosQty = xPosItemName + itemNameWidth;
                }

                string _PrintColorTemp = _PrintColor;
                _PrintColor = item.RelatedProduct.PrintColor;

                //print item qty
                RectangleF rectf = new RectangleF(xPosQty, yPos, qtyWidth, printHeight);
                printText(graph, qty, font, rectf, StringAlignment.Near);



                // A price is possible only with a non-zero unit price and the quantity-left
                // layout, and then only when FlagPrintPriceOnKitchenReceipt is on (default off).
                if (item.UnitPrice != 0 && IsKitchenPrintQuantityItemLeft)
                {
                    if (AppConfiguration.GetValue("FlagPrintPriceOnKitchenReceipt", false) &&
                    (item.RelatedProduct.ComboPriceType == 1 || item.SalesAmount != 0
                        || (item.SalesAmount == 0 && item.DiscountAmount != 0) || ReceiptStyle == 1))
                    {

                        bool flagPrintWeightPriceOnReceipt = AppConfiguration.GetValue("FlagPrintWeightPriceOnKitchenReceipt", false);
                        if (item.RelatedProduct.ProductTypeCodeID != (int)ProductType.Weight ||
                       (item.RelatedProduct.ProductTypeCodeID == (int)ProductType.Weight && flagPrintWeightPriceOnReceipt == true))//称重类商品不打印商品价格(根据参数设置是否打印称重商品的价格)
                        {
                            string itemAmount = string.Empty;
                            if (AppConfiguration.GetValue("KitchenReceiptPriceOrAmount", "amount").ToLower() == "price")
                            {
                                itemAmount = "￥" + Convert.ToDouble(item.UnitPrice).ToString();
                            }
                            else
                            {
                                itemAmount = "￥" + Convert.ToDouble(item.SalesAmount).ToString();
                            }
                            // The price uses a font scaled by ComboItemFontSize, is sized with two
                            // trailing zeros as padding, and is placed flush against printWidth;
                            // unlike the item list, the name width is not reduced for it.
                            Font font2 = new Font(font.FontFamily, font.Size * ComboItemFontSize, font.Style);
                            float itemPriceWidth = getStringWidth(itemAmount + "00", font2, graph);

                            float xPosItemPrice = printWidth - itemPriceWidth;
                            float yPosItemPrice = yPos;
                            rectf = new RectangleF(xPosItemPrice, yPosItemPrice, itemPriceWidth, printHeight);
                            printText(graph, itemAmount, font2, rectf, StringAlignment.Near);
                        }
                    }
                }



                string sName = getKitchenPrintName(item);
                Font fontItemName = GetNewFont(sName, itemNameWidth, font, graph);
                // A parent with combo selections has its name font replaced by the base font
                // scaled by ComboNameFontSize (default 0.5); this overrides the fitted font unless
                // the factor is exactly 1.
                if (item.ComboSelectionItems.Count > 0)
                {
                    float _ComboItemFontSize = AppConfiguration.GetValue("ComboNameFontSize", 0.5f); // combo商品字号调整
                    if (_ComboItemFontSize != 1)
                    {
                        fontItemName = new Font(font.FontFamily, font.Size * _ComboItemFontSize, font.Style);                        
                    }
                }
                printTextFromLeft(sName, itemNameWidth, 30, fontItemName, graph);

                //Print 2nd item name
                yPos += font.GetHeight(graph) - fontItemName.GetHeight(graph);

                // The second name is on by default here and is printed only when non-empty.
                if (AppConfiguration.GetValue("FlagPrintProductName2OnKitchenRecipt", true))
                {
                    string itemName2 = getItemName2(item);
                    if (itemName2.Length > 0)
                    {
                        printTextFromLeft(itemName2, itemNameWidth, 30, font, graph);
                    }
                }


                // As on the item list, product type code 5 gets a weight line, here with its own
                // default caption and limited to itemNameWidth.
                if (item.RelatedProduct.ProductTypeCodeID == 5 &&
                    AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0)
                {
                    bool flagPrintWeightLine = AppConfiguration.GetValue("FlagPrintWeightLine", true);
                    if(flagPrintWeightLine)
                    {
                        string sProductWeightName = "称重:";

                        sProductWeightName = AppConfiguration.GetValue("ProductWeightName", sProductWeightName);

                        rectf = new RectangleF(xPosItemName, yPos, itemNameWidth, printHeight);
                        try
                        {
                            if (item.WeightRecognitionCount == 0)
                                qty = "_____________";
                        }
                        catch
                        {

                        }
                        string modName = string.Format("{0} {1}", sProductWeightName, qty);
                        printText(graph, modName, font, rectf, StringAlignment.Near);
                        yPos = yPos + printHeight;
                    }
                }

                // Options are drawn in red in the scaled font, then the color saved before the row
                // is restored; these calls pass 0 as the third argument to printTextFromLeft,
                // where the main name passes 30.
                if (item.Options != null && item.Options.Count > 0)
                {
                    #region 打印选项商品

                    System.Drawing.Font FontLessSize = font;
                    font = new Font(font.FontFamily, font.Size * ComboItemFontSize, font.Style);

                    bool IsSimpleReceipt = AppConfiguration.GetValue("FlagPrintOptionOnLine", true);
                    if (IsSimpleReceipt)
                    {
                        string tempStrOPName = string.Empty;
                        foreach (OptionItem option in item.Options)
                        {
                            this._PrintColor = "Red";//选项商品使用红色打印
                            tempStrOPName = tempStrOPName + (option.OptionItemID != 0 ? "*" : "@") + option.OptionItemName;
                        }
                        printTextFromLeft(string.Format(" {0}", tempStrOPName), itemNameWidth, 0, font, graph);

                    }
                    else
                    {
                        foreach (OptionItem option in item.Options)
                        {
                            string sPrex = option.OptionItemID != 0 ? "*" : "@";

                            this._PrintColor = "Red";//选项商品使用红色打印
                            printTextFromLeft(string.Format(" {0}{1}", sPrex, option.OptionItemName), itemNameWidth, 0, font, graph);
                        }
                    }

                    font = FontLessSize;

                    this._PrintColor = _PrintColorTemp;//打印完成选项商品，将打印颜色设置为原始颜色

                    #endregion
                }
            }

            System.Drawing.Font fontBack = font;
            font = new Font(font.FontFamily, font.Size * ComboItemFontSize, font.Style);
            //print combo item
            foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
            {
                // A combo selection prints when it is deleted, or when it is not on hold and goes
                // to the same printer as the parent; other selections are not drawn on this
                // ticket.
                if (comboItem.FlagBeDeleted || (comboItem.Hold == false && comboItem.PrinterID == item.PrinterID))
                {
                    comboItem.Type = ProductType.Combo_Item; // set type;                
                    comboItem.PriceTypeID = item.PriceTypeID;
                    comboItem.RelatedProduct.ComboPriceType = item.RelatedProduct.ComboPriceType;

                    // Combo price type 1 zeroes the selection's amount, quantity and unit price on
                    // the object itself, which also rules out its price.
                    if (item.RelatedProduct.ComboPriceType == 1)
                    {
                        comboItem.SalesAmount = 0;
                        comboItem.Quantity = 0;
                        comboItem.UnitPrice = 0;
                        comboItem.Type = ProductType.Combo_Item; // set type;
                    }

                    // The recursive call uses the scaled font; after it returns, the selection's
                    // second name is drawn with printTextFromLeft when enabled and non-empty.
                    printItemKitchen(graph, font, comboItem, getItemQty(comboItem), InventoryType);

                    if (AppConfiguration.GetValue("FlagPrintProductName2OnKitchenRecipt", true))
                    {
                        string itemName2 = getItemName2(comboItem);
                        if (itemName2.Length > 0)
                        {

                            printTextFromLeft(itemName2, itemNameWidth, 0, font, graph);
                        }
                    }
                }
            }

            //print modifier
            foreach (SalesOrderItem modifierItem in item.ModifierItems)
            {
                // Modifiers print when deleted or when they go to the parent's printer, always
                // with an empty quantity.
                if (modifierItem.FlagBeDeleted || modifierItem.PrinterID == item.PrinterID)
                {
                    modifierItem.Type = ProductType.Modifier;
                    modifierItem.PriceTypeID = item.PriceTypeID; //Same as main item

                    printItemKitchen(graph, font, modifierItem, string.Empty, InventoryType);//加料不打印Qty
                    if (AppConfiguration.GetValue("FlagPrintProductName2OnKitchenRecipt", true))
                    {
                        string itemName2 = getItemName2(modifierItem);
                        if (itemName2.Length > 0)
                        {

                            printTextFromLeft(itemName2, itemNameWidth, 0, font, graph);
                        }
                    }
                }
            }
            font = fontBack;

            // The parent is marked as sent even when its own row was skipped because of
            // FlagDisableKitchenPrinting.
            item.FlagSentToKitchen = true;
        }



        #endregion
    }
}
