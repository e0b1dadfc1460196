/*
 * Lays out receipt and label text on a GDI+ Graphics surface for the partial Print class, moving
 * the shared vertical cursor yPos down as lines are drawn. The customer, on-credit and VIP blocks
 * pass strings to the printText overloads. Item lines go through a width-aware printText that
 * wraps long names across lines and shrinks fonts with GetFont. getItemName, getKitchenPrintName,
 * getItemQty and the total getters build their text from salesOrder, its items and
 * AppConfiguration switches, with receiptType choosing variants. GetPayType sorts a payment code
 * using rules that get_pay_type reads from paysetting.txt.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Management;
using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.Business.MTermEngine;
using BELVANIA.Business.GiftCardService;
using System.Drawing.Printing;


namespace BELVANIA.PrintEnginee
{
	public partial class Print
	{
        /// <summary>
        /// Prints the VIP line for the order's customer: the name (with card number when present),
        /// then the membership level name and discount name looked up in the database. Nothing
        /// prints when there is no customer, when the setting is off, or when the customer has
        /// neither a discount nor customer points enabled.
        /// </summary>
        private void printCustomerVip(Graphics graph, Font f)
        {
            // The setting defaults to true, so a missing FlagPrintVipCustomerOnReceipt entry still
            // prints the block.
            if (salesOrder.CustomerID == Guid.Empty || !AppConfiguration.GetValue("FlagPrintVipCustomerOnReceipt", true))
            {
                return;
            }
            // Height comes from _FontBodyCustomer even though the text is drawn in f; it is only
            // used for the blank gap added before the name.
            float lineHeight = _FontBodyCustomer.GetHeight(graph);
            if (salesOrder.Customer != null)
            {
                int discID = salesOrder.Customer.GetDiscountID();
                // A discount ID above zero means the customer has a discount; with points enabled,
                // the name line prints even without one, but the level/discount line does not.
                if (discID > 0 || AppConfiguration.GetValue("CustomerPointsEnabled", false))
                {
                    string cusName = getCustomerFullName();
                    if (cusName.Length > 0)
                    {
                        // Leaves one blank line before the name; printText then advances yPos
                        // again after drawing.
                        yPos += lineHeight;
                        if (salesOrder.Customer.CardNumber.Length > 0)
                        {
                            cusName += " 卡号:" + salesOrder.Customer.CardNumber;
                        }
                        printText(graph, cusName, f, StringAlignment.Near);
                        try
                        {
                            if (discID > 0)
                            {
                                // The level line needs a discount record; if Get finds none, only
                                // the name line appears.
                                Discount disc = new Discount().Get(discID);
                                if (disc != null)
                                {
                                    SqlServer db = new SqlServer();
                                    // The connection is taken from the pool under the
                                    // "VipDiscount" key; when none is returned the level line is
                                    // silently skipped.
                                    SqlConnection connection = ConnectionPool.ConnectionPool
                                        .Get(_ICConnstring, "VipDiscount");
                                    if (connection != null)
                                    {
                                        db.Connection = connection;
                                        // Reads the display name of the customer's membership
                                        // level, ignoring rows flagged as deleted.
                                        db.CmdText = @"Select MembershipLevelName From Dbo.MembershipLevel Where FlagBeDeleted=0 and [MembershipLevel]=" + salesOrder.Customer.MembershipLevel.ToString();
                                        string memLevelName = db.GetValue();
                                        // Level name and discount name share one line, separated
                                        // by a space.
                                        printText(graph, memLevelName + " " + disc.Name, f, StringAlignment.Near);
                                        db.Dispose();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        
                            // Any failure in the lookup or drawing is logged under
                            // GetMembershipLevels and swallowed, so the rest of the receipt still
                            // prints and the name line already drawn stays.
                            Utility.WriteErrorLog(ex.Message, "GetMembershipLevels");
                        }
                    }
                }
            }
        }

        //打印会员信息
        private void printCustomerInfo(Graphics graph)
        {
            // Orders without a customer print no customer block at all.
            if (salesOrder.CustomerID == Guid.Empty) return;
            Utility.WriteLog(string.Format("Start to print {0}.", "Customer Info"), "printCustomerInfo");
            float lineHeight = _FontBodyCustomer.GetHeight(graph);
            if (salesOrder.Customer != null)
            {
                // Separator line drawn above the customer details.
                printText(graph, "_____________________________________", _FontBodyCustomer, StringAlignment.Near);
                string cusPhone = getCustomerPhone();
                // Phone and full name are joined with two spaces on one line.
                cusPhone = cusPhone + "  " + getCustomerFullName();
                if (cusPhone.Length > 0)
                {
                    printText(graph, cusPhone, _FontBodyCustomer, StringAlignment.Near);
                }
                // The order-wide note from Cache is printed inside the customer block, after the
                // phone/name line.
                if (Cache.OrderNote.Length > 0)
                {
                    printText(graph, Cache.OrderNote, _FontBodyCustomer, StringAlignment.Near);
                }
                string cusAddr = getCustomerAddress();
                if (cusAddr.Length > 0)
                {
                    // Estimates how many lines the address needs by dividing its measured width by
                    // printWidth and truncating. For example, a width of 450 with printWidth 200
                    // gives 2.25, so rows = 1 + 2 = 3, and DrawString wraps the text inside the
                    // three-line rectangle.
                    int rows = 1;
                    float width = graph.MeasureString(cusAddr, _FontBodyCustomer).Width;
                    float num = width / printWidth;
                    rows += (int)num;

                    RectangleF rect = new RectangleF(xPos, yPos, printWidth, lineHeight * rows);
                    // The rectangle overload does not move yPos; the single advance after this
                    // block is the only cursor change for the address.
                    printText(graph, cusAddr, _FontBodyCustomer, rect, StringAlignment.Near);
                }
                yPos += lineHeight;
            }
        }

        /// <summary>
        /// Label-printer version of printCustomerInfo. It uses _FontBodyLabel for the details and
        /// checks LabelPageHeight before starting and after each drawn line, so content past the
        /// label's height is dropped rather than drawn off the page.
        /// </summary>
        private void printLabelCustomerInfo(Graphics graph)
        {
            if (yPos > LabelPageHeight) return;
            if (salesOrder.CustomerID == Guid.Empty) return;
            Utility.WriteLog(string.Format("Start to print {0}.", "Customer Info"), "printCustomerInfo");
            float lineHeight = _FontBodyLabel.GetHeight(graph);
            if (salesOrder.Customer != null)
            {
                // The separator keeps the customer font even on labels; only the detail lines
                // switch to the label font.
                printText(graph, "_____________________________________", _FontBodyCustomer, StringAlignment.Near);
                if (yPos > LabelPageHeight) return;
                string cusPhone = getCustomerPhone();
                cusPhone = cusPhone + "  " + getCustomerFullName();
                if (cusPhone.Length > 0)
                {
                    printText(graph, cusPhone, _FontBodyLabel, StringAlignment.Near);
                    if (yPos > LabelPageHeight) return;
                }
                if (Cache.OrderNote.Length > 0)
                {
                    printText(graph, Cache.OrderNote, _FontBodyLabel, StringAlignment.Near);
                    if (yPos > LabelPageHeight) return;
                }
                string cusAddr = getCustomerAddress();
                if (cusAddr.Length > 0)
                {
                    // Same row estimate as the receipt version, here measured with the label font.
                    int rows = 1;
                    float width = graph.MeasureString(cusAddr, _FontBodyLabel).Width;
                    float num = width / printWidth;
                    rows += (int)num;

                    RectangleF rect = new RectangleF(xPos, yPos, printWidth, lineHeight * rows);
                    printText(graph, cusAddr, _FontBodyLabel, rect, StringAlignment.Near);
                    if (yPos > LabelPageHeight) return;
                }
                yPos += lineHeight;
            }
        }

        //CustomerOnCredit
        private void printCustomerOnCreditInfo(Graphics graph)
        {
            // Prints the on-credit customer's phone, name and address; nothing prints when that
            // customer is missing or has an empty ID.
            if (salesOrder.Customer_OnCredit == null || salesOrder.Customer_OnCredit.ID ==Guid.Empty) return;

            Utility.WriteLog(string.Format("Start to print {0}.", "CustomerOnCredit Info"), "Print");
            float lineHeight = _FontBodyCustomer.GetHeight(graph);
            printText(graph, "_____________________________________", _FontBodyCustomer, StringAlignment.Near);
            printText(graph, salesOrder.Customer_OnCredit.Phone, _FontBodyCustomer, StringAlignment.Near);
            printText(graph, salesOrder.Customer_OnCredit.FullName, _FontBodyCustomer, StringAlignment.Near);
            string cusAddr = salesOrder.Customer_OnCredit.Address;
            // Row estimate as elsewhere: 1 plus the truncated ratio of the address width to
            // printWidth.
            int rows = 1;
            float width = graph.MeasureString(cusAddr, _FontBodyCustomer).Width;
            float num = width / printWidth;
            rows += (int)num;

            RectangleF rect = new RectangleF(xPos, yPos, printWidth, lineHeight * rows);
            // Unlike the other customer blocks, the on-credit address is right-aligned (Far).
            printText(graph, cusAddr, _FontBodyCustomer, rect, StringAlignment.Far);
            yPos += lineHeight;
        }

        //打印商品
        private void printTextFromLeft(string itemname, float itemNameWidth, float spacewidth, Font font, Graphics graph)
        {
            // Control characters become spaces so the name stays on one logical line. The wrapping
            // printText then draws it, possibly over several lines, and this method adds one more
            // line height after it.
            itemname = itemname.Replace("\n", " ").Replace("\t", " ").Replace("\r", " ");
            printText(graph, itemname, itemNameWidth, spacewidth, font, StringAlignment.Near);
            yPos += font.GetHeight(graph);
        }

        /// <summary>
        /// Centered counterpart of printTextFromLeft, with the same flattening and the same
        /// trailing line advance.
        /// </summary>
        private void printTextFromCenter(string itemname, float itemNameWidth, float spacewidth, Font font, Graphics graph)
        {
            itemname = itemname.Replace("\n", " ").Replace("\t", " ").Replace("\r", " ");
            printText(graph, itemname, itemNameWidth, spacewidth, font, StringAlignment.Center);
            yPos += font.GetHeight(graph);
        }

        /// <summary>
        /// Right-aligned counterpart of printTextFromLeft.
        /// </summary>
        private void printTextFromRight(string itemname, float itemNameWidth, float spacewidth, Font font, Graphics graph)
        {
            itemname = itemname.Replace("\n", " ").Replace("\t", " ").Replace("\r", " ");
            printText(graph, itemname, itemNameWidth, spacewidth, font, StringAlignment.Far);
            yPos += font.GetHeight(graph);
        }

        /// <summary>
        /// Draws an item name in the name column starting at xPosItemName, wrapping it when wider
        /// than itemNameWidth. Each wrapped segment advances yPos by one line and the rest is
        /// handled by a recursive call, but the last segment's line is not advanced here; the
        /// printTextFrom* callers add it. The rectangle is itemNameWidth + spacewidth wide, so a
        /// segment may spill into the spacing.
        /// </summary>
        private void printText(Graphics graph, string itemname, float itemNameWidth, float spacewidth, Font font, StringAlignment Alignment)
        {
            // Stops once the cursor is past the label height, which also ends the recursion for
            // long names on labels.
            if (yPos > LabelPageHeight) return;
            itemname = itemname.Trim().Replace("\n", " ").Replace("\t", " ").Replace("\r", " ");
            RectangleF drawRect;
            float lineheight = font.GetHeight(graph);
            float itemnamelength = getStringWidth(itemname, font, graph);
            //如果菜名长度小于可设置长度
            if (itemnamelength <= itemNameWidth)
            {
                // Fits in the column: drawn once, with the original font.
                drawRect = new RectangleF(xPosItemName, yPos, itemNameWidth + spacewidth, lineheight);
                printText(graph, itemname, font, drawRect, Alignment);
            }
            else
            {
                // Grows a prefix one character at a time from min(5, n) until its measured width
                // reaches itemNameWidth. For example, with 20 characters each 8 wide and a width
                // of 100, the loop stops at i = 13 (104 wide), one character past the limit. That
                // is why the segment is later shrunk with GetFont.
                int n = itemname.Length,i = Math.Min(5, n);
                string tmp = itemname.Substring(0, i);                
                while ((getStringWidth(tmp, font, graph) < itemNameWidth) && i < n)
                {
                    tmp = itemname.Substring(0, ++i);
                }   
                // When fewer than 4 characters would spill over, the whole name is shrunk onto one
                // line instead of leaving a short orphan on the next line.
                if (n - i < 4)
                {
                    Font f = GetFont(graph, font, itemNameWidth, itemname);
                    drawRect = new RectangleF(xPosItemName, yPos, itemNameWidth + spacewidth, lineheight);
                    printText(graph, itemname, f, drawRect, Alignment);
                }
                else
                {
                    //读汉字时尽量在汉字后换行
                    int k = tmp.LastIndexOfAny("＋（　+( *#@".ToCharArray());
                    string tmp2;
                    if (k > 0 && tmp.Length - k < 4)
                    {
                        tmp = itemname.Substring(0, k);
                        tmp2 = itemname.Substring(k);
                    }
                    else
                    { 
                        //非汉字时尽量在标点符号后换行
                        k = itemname.IndexOfAny("＋）　+) *#@".ToCharArray(), i);
                        if (k > 0 && k - i < 4)
                        {
                            k++;
                            tmp = itemname.Substring(0, k);
                            tmp2 = itemname.Substring(k);
                        }
                        else
                        {
                            tmp2 = itemname.Substring(i);
                        }
                    }
                    // The first segment is usually slightly too wide (see the prefix loop), so its
                    // font is reduced until it fits the column.
                    Font f = GetFont(graph, font, itemNameWidth, tmp);
                    drawRect = new RectangleF(xPosItemName, yPos, itemNameWidth + spacewidth, lineheight);
                    printText(graph, tmp, f, drawRect, Alignment);                    
                    yPos += lineheight;
                    // The remainder is drawn recursively with the original font, so each following
                    // line is measured and broken again; it is also trimmed there.
                    printText(graph, tmp2, itemNameWidth, spacewidth, font, Alignment);
                }
            }        
        }


        /// <summary>
        /// Always shrinks at least once, then keeps shrinking by 5% of the current size until str
        /// fits width. Sizes compound, e.g. 10 → 9.5 → 9.025. An empty string measures 0, so it
        /// gets the single step.
        /// </summary>
        private Font GetFont(Graphics graph, Font font, float width, string str)
        {
            Font t = new Font(font.FontFamily, font.Size * 0.95f, font.Style);
            
            while (getStringWidth(str, t, graph) > width)
            {
                t = new Font(font.FontFamily, t.Size * 0.95f, font.Style); ;
            }
            return t;

        }

        /// <summary>
        /// Wrapping variant that keeps spacewidth free: the text must fit within itemNameWidth -
        /// spacewidth, while each line is drawn in the full itemNameWidth. It avoids cutting Latin
        /// words in half and draws every line with Alignment1.
        /// </summary>
        private void printTextAlignment(Graphics graph, string itemname, float itemNameWidth, float spacewidth, Font font,StringAlignment Alignment1,StringAlignment Alignment2)
        {
            itemname = itemname.Replace("\n", " ").Replace("\t", " ").Replace("\r", " ");
            RectangleF drawRect;
            float lineheight = font.GetHeight(graph);
            try
            {
                float itemnamelength = getStringWidth(itemname, font, graph);
                // The reduced width is used only for measuring; it is added back before every draw
                // and before the recursive call, which subtracts it again.
                itemNameWidth -= spacewidth;
                if (itemnamelength <= itemNameWidth)
                {
                    itemNameWidth += spacewidth;
                    drawRect = new RectangleF(xPosItemName, yPos, itemNameWidth, lineheight);
                    printText(graph, itemname, font, drawRect, Alignment1);
                }
                else
                {
                    // Unlike printText, the prefix grows from a single character.
                    int i = 1, n = itemname.Length;
                    string tmp = itemname.Substring(0, i);
                    string tmp2 = string.Empty;

                    
                    while ((getStringWidth(tmp, font, graph) < itemNameWidth) && i < n)
                    {
                        tmp = itemname.Substring(0, ++i);
                    }
                    // Word protection applies only when at least two characters follow the break
                    // point.
                    if (i + 1 < n)
                    {
                        char s = itemname[i-1];
                        char c = itemname[i];
                        // The break falls inside a word when the last character kept is a Latin
                        // letter (either case) and the next one is not a space.
                        if("abcdefghijklmnopqrstuvwxyz".IndexOf(s.ToString(), StringComparison.CurrentCultureIgnoreCase) >= 0
                            && c.ToString() != " ")
                        {
                            // Walks back to the nearest space after index 0. The line ends before
                            // that space, and i then points at the space, so the remainder starts
                            // with it.
                            while (i-- > 0)
                            {
                                if (i > 0 && itemname[i].ToString() == " ")
                                {
                                    tmp = itemname.Substring(0, i);
                                    break;
                                }
                            }
                        }
                    }
                    // Restores the full width, because the recursive call subtracts spacewidth
                    // again itself.
                    itemNameWidth += spacewidth;
                    drawRect = new RectangleF(xPosItemName, yPos, itemNameWidth, lineheight);
                    printText(graph, tmp, font, drawRect, Alignment1);
                    tmp2 = itemname.Substring(i);
                    yPos += lineheight;
                    printTextAlignment(graph, tmp2, itemNameWidth, spacewidth, font, Alignment1, Alignment2);
                }
            }
            catch
            {
                // If measuring or splitting throws, the remaining text is drawn once in a single
                // rectangle at the current width, without further wrapping.
                drawRect = new RectangleF(xPosItemName, yPos, itemNameWidth, lineheight);
                printText(graph, itemname, font, drawRect, Alignment1);
            }
        }

        /// <summary>
        /// Draws one full-width line from xPos in the given alignment, then moves the cursor down
        /// by the font's line height.
        /// </summary>
        private void printText(Graphics graph, string Text, Font font, StringAlignment formatvalue)
        {
            float lineHeight = font.GetHeight(graph);
            RectangleF drawRect = new RectangleF(xPos, yPos, printWidth, lineHeight);
            printText(graph, Text, font, drawRect, formatvalue);
            yPos += lineHeight;
        }

        /// <summary>
        /// Lowest-level drawer that every overload ends in; it never moves yPos. Newlines, tabs and
        /// carriage returns are flattened to spaces before drawing.
        /// </summary>
        private void printText(Graphics graph, string Text, Font font, RectangleF drawRect, StringAlignment formatvalue)
        {
            Text = Text.Replace("\n", " ").Replace("\t", " ").Replace("\r", " ");
            StringFormat flags = new StringFormat();
            flags.Alignment = formatvalue;

            // The color setting is matched case-insensitively; any value other than red or white
            // draws in black.
            switch (_PrintColor.ToLower())
            {
                case "black":
                    graph.DrawString(Text, font, Brushes.Black, drawRect, flags);
                    break;
                case "red":
                    graph.DrawString(Text, font, Brushes.Red, drawRect, flags);
                    break;
                case "white":
                    graph.DrawString(Text, font, Brushes.White, drawRect, flags);
                    break;
                default:
                    graph.DrawString(Text, font, Brushes.Black, drawRect, flags);
                    break;
            }


        }

        //返回最合适的字体
        private Font GetNewFont(string Txt, float W, Font ft, Graphics graph)
        {
            // When AutoFontSize is on and the text is wider than W, picks a smaller font. An
            // overshoot under 25% of W aims at W - 20 in 0.8-point steps; a larger one gets a
            // single 80% cut, which may still leave the text too wide. For example, with W = 200
            // and width 230 (overshoot 30 < 50), the font steps down until the text is at most 180
            // wide.
            Font font = ft;
            if (AppConfiguration.GetValue("AutoFontSize",false))
            {
                float stringwidth = getStringWidth(Txt, font, graph);
                if (stringwidth > W)
                {
                    if (stringwidth - W < W * 0.25)
                    {
                        W = W - 20.0f;
                        while (stringwidth > W)
                        {
                            font = new Font(font.FontFamily, font.Size - 0.8f, ft.Style);
                            stringwidth = getStringWidth(Txt, font, graph);
                        }

                    }
                    else
                    {
                        font = new Font(font.FontFamily, font.Size * 0.8f, ft.Style);
                    }
                }
            }
            
            return font;
        }

        //返回字符串在传入的Font和Graph下的宽度
        private float getStringWidth(string str, Font font, Graphics graph)
        {            
            // An empty string is given width 0 without calling MeasureString.
            if (str.Length < 1)
            {
                return 0;
            }
            else
                return graph.MeasureString(str, font).Width;
        }       

        //座号的排序方法，为sort准备
        private int compareSeatNumber(SalesOrderItem x, SalesOrderItem y)
        {
            // Comparison for List.Sort: null items sort after all others, and the rest sort by
            // ascending SeatNumber through subtraction.
            if (x == null) return 1;
            if (y == null) return -1;
            return x.SeatNumber - y.SeatNumber;
        }

        /// <summary>
        /// Splits the order's items for printing. Items already sent to the kitchen are skipped,
        /// and items bound for a label printer go to labels before the to-go flag is checked, so a
        /// to-go label item lands only in labels.
        /// </summary>
        private void devideItemsByFlagTogo(SalesOrder order, out List<SalesOrderItem> nonTogoItems, out List<SalesOrderItem> togoItems ,out List<SalesOrderItem> labels)
        {
            nonTogoItems = new List<SalesOrderItem>();
            togoItems = new List<SalesOrderItem>();
            labels=new List<SalesOrderItem>() ;
            foreach (SalesOrderItem item in order.Items)
            {
                if (item.FlagSentToKitchen) continue;
                if (IsLabelPrinter(item))
                {
                    labels.Add(item);
                    continue;
                }
                if (item.FlagToGo) togoItems.Add(item);
                else nonTogoItems.Add(item);
            }
        }

        //座号分隔线
        private string getStNumItemSplitLine(Graphics graph, int seatNumber)
        {
            // Wraps the seat number in one dash on each side per pass until the line reaches
            // printWidth, for at most 80 passes. For example, "3" becomes "-3-", then "--3--". The
            // final string can be slightly wider than printWidth because the check runs after each
            // addition.
            string str = seatNumber.ToString();

            for (int i = 20; i < 100; i++)
            {
                str = "-" + str + "-";
                if (getStringWidth(str, _FontBodyKitchen, graph) >= printWidth)
                {
                    break;
                }
            }
            return str;
        }

        //方法用在getItemQty中
        public bool IsWeigthUnit(string unit)
        {
            // Matching is exact and case-sensitive: "kg", "KG", "g" and "G" are listed, but "Kg"
            // is not.
            string weighUnit = "公斤,千克,市斤,半斤,斤,两,克,kg,KG,G,g";
            // The unit must equal one whole entry of the list.
            return Array.IndexOf(weighUnit.Split(','), unit) >= 0;
        }

        //返回商品数量
        private string getItemQty(SalesOrderItem item)
        {
            
            // Builds the quantity text. A zero quantity prints nothing, and modifiers print
            // QuantityForShow as it is.
            string itemQty = string.Empty;
            if (item.Quantity == 0)
            {
                return itemQty;
            }
            if (item.FlagIsModifier)
                return item.QuantityForShow;
            if ((item.Type | ComboType.Parent) == item.Type)
            {
                itemQty = " ";
            }
            // For an item shared among guests, the quantity is divided by SharedGuestCount when it
            // divides evenly and shown as a fraction otherwise. For example, 4 over 2 guests
            // prints the quotient 2, while 3 over 2 prints "3/2".
            if (item.SharedGuestCount == 0)
                itemQty = item.QuantityForShow;
            else
            {
                if (item.Quantity % item.SharedGuestCount == 0)
                    itemQty = (item.Quantity / item.SharedGuestCount).ToString();
                else
                    itemQty = string.Format("{0}/{1}", item.Quantity, item.SharedGuestCount);
            }
            // Time items replace the text with the quantity divided by 60, rounded to one decimal,
            // so 90 becomes 1.5.
            if (item.RelatedProduct.ProductTypeCodeID == (int)ProductType.TimeItem)
            {
                itemQty = Math.Round(item.Quantity / 60, 1).ToString();
            }
            // Only kitchen, item-list and recall receipts add a unit to the quantity, and only
            // when PrintProductUnitToReceiptEnabled is on.
            if ((receiptType == ReceiptType.Kitchen || receiptType == ReceiptType.ItemList) || receiptType == ReceiptType.RecallItem)
            {
                bool FlagProductUnitCompactEnabled = false;
                FlagProductUnitCompactEnabled = AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled", FlagProductUnitCompactEnabled);
                if (FlagProductUnitCompactEnabled)
                {
                    // A combo with selections gets its unit only under
                    // FlagPrintComboNameQtyAndUnit; otherwise its quantity is blanked entirely.
                    if (item.ComboSelectionItems.Count > 0)
                    {
                        bool FlagPrintComboNameQtyAndUnit = AppConfiguration.GetValue("FlagPrintComboNameQtyAndUnit", false);
                        if (FlagPrintComboNameQtyAndUnit)
                        {

                            try
                            {

                                ProductPrice priceInfo = new ProductPrice(item.RelatedProduct);
                                // With several price types and a PriceTypeID above 1, the price
                                // type's name is used as the unit; otherwise the unit name is
                                // used, which is also the fallback if building ProductPrice
                                // throws.
                                if (priceInfo.PriceTypeCount > 1 && item.PriceTypeID > 1)
                                {
                                    itemQty += string.Format("{0}", priceInfo.TypeName(item.PriceTypeID));
                                }
                                else
                                {
                                    itemQty += string.Format("{0}", item.RelatedProduct.UnitName);
                                }

                            }
                            catch
                            {
                                itemQty += string.Format("{0}", item.RelatedProduct.UnitName);
                            }
                        }
                        else
                        {
                            itemQty = string.Empty;
                        }
                    }
                    else
                    {
                        try
                        {

                            ProductPrice priceInfo = new ProductPrice(item.RelatedProduct);
                            if (priceInfo.PriceTypeCount > 1 && item.PriceTypeID > 1)
                            {
                                itemQty += string.Format("{0}", priceInfo.TypeName(item.PriceTypeID));
                            }
                            else
                            {
                                itemQty += string.Format("{0}", item.ProductUnit);
                            }

                        }
                        catch
                        {
                            itemQty += string.Format("{0}", item.ProductUnit);
                        }

                    }
                }
            }
            // On kitchen receipts, open items in a weight unit that have not been weighed
            // (WeightRecognitionCount 0) get the configured mark, "约" by default, placed before
            // the quantity.
            if (item.RelatedProduct.ProductTypeCodeID == (int)ProductType.OpenItem
                && AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0)
            {
                if (item.WeightRecognitionCount == 0)
                {
                    if (receiptType == ReceiptType.Kitchen)
                    {
                        if (IsWeigthUnit(item.ProductUnit))
                        {
                            itemQty = string.Format("{1}{0}", itemQty, AppConfiguration.GetValue("WeightProductLogo.Kitchen", "约"));
                        }                
                    }
                }
            }

            return itemQty;
        }

        //销售额
        private string getItemSalesAmount(SalesOrderItem item)
        {
            // Converting to double drops trailing decimal zeros, so 12.50 prints as "12.5"; a zero
            // amount prints "0".
            if (item.SalesAmount != 0)
            {
                decimal SalesAmt = item.SalesAmount;
                return Convert.ToDouble(SalesAmt).ToString();
            }
            return "0";

        }

        //返回完整的名字
        private string getItemName(SalesOrderItem item)
        {
            // The prefix marks are exclusive and checked in this order: recall, then modifier,
            // then combo parent.
            string itemName = string.Empty;
            if (item.FlagSentToKitchen && receiptType == ReceiptType.RecallItem)
                itemName = AppConfiguration.GetValue("RecallPrintLogo", "*");
            else if (item.FlagIsModifier)
                itemName = AppConfiguration.GetValue("ModifierPrintLogo", "#");
            else if ((item.Type | ComboType.Parent) == item.Type)
                itemName = AppConfiguration.GetValue("ComboPrintLogo", "@");

            // A combo priced with type 1 that has no selections gets the "[拼]" tag; otherwise an
            // open-item product gets "[写]".
            if (item.RelatedProduct.ComboPriceType == 1 && item.ComboSelectionItems.Count == 0)
            {
                itemName += "[拼]";
            }
            else if (item.RelatedProduct.FlagOpenItem)
            {
                itemName += "[写]";
            }

            bool FlagProductUnitCompactEnabled = false;

            FlagProductUnitCompactEnabled = AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled",
                                                                      FlagProductUnitCompactEnabled);
            // With the unit-compact setting off, the bracketed price unit or product unit is
            // assigned, replacing any marks and tags built so far; if ProductPrice throws, the
            // text is left unchanged.
            if (FlagProductUnitCompactEnabled == false)
            {
                try
                {
                    ProductPrice priceInfo = new ProductPrice(item.RelatedProduct);
                    if (priceInfo.PriceTypeCount > 1)
                    {
                        itemName = string.Format("[{0}]", item.PriceUnit);
                    }
                    else
                    {
                        itemName = string.Format("[{0}]", item.ProductUnit);
                    }
                }
                catch
                {
                }
            }

            //商品名是写时，屏蔽单位
            if (item.RelatedProduct.FlagOpenItem)
            {
                // Open-item products show the free text entered for the item instead of the
                // catalogue name.
                itemName += item.OpenItem;
            }
            else
            {
               
                // For the OpenItem product type the entered text is used; otherwise the catalogue
                // name, falling back to the entered text when the name is empty.
                string itName = item.RelatedProduct.ProductTypeCodeID == (int) ProductType.OpenItem
                                    ? item.OpenItem
                                    : (item.RelatedProduct.Name.Length > 0 ? item.RelatedProduct.Name : item.OpenItem);
                //规则
                if (item.ModifierItems.Count > 0)
                {
                    try
                    {
                        // Items with modifiers copy the first bracketed segment of ProductName in
                        // front of the name and the next one after it. For example, "[L]Tea[Hot]"
                        // with the name "Tea" gives es=0, ee=2, then bs=6, be=10, and the result
                        // "[L]Tea[Hot]".
                        int es = item.ProductName.IndexOf("[");
                        int ee = item.ProductName.IndexOf("]");
                        if (es >= 0 && ee > es)
                        {
                            itName = string.Format("{0}{1}", item.ProductName.Substring(es, ee - es + 1), itName);

                            int bs = item.ProductName.IndexOf("[", ee);
                            if (bs > ee)
                            {
                                int be = item.ProductName.IndexOf("]", bs);
                                if (be > bs)
                                {
                                    itName = string.Format("{0}{1}", itName, item.ProductName.Substring(bs, be - bs + 1));
                                }
                            }

                        }
                    }
                    catch
                    {
                    }
                }

                itemName += itName;
            }
            // The discount mark is placed before everything else when the order has a discount and
            // either the item allows discounts with no promotion or the discount covers the whole
            // order.
            if (AppConfiguration.GetValue("FlagShowDiscountLogo", true))
            {
                if (salesOrder.TotalOrderDiscount > 0)
                {
                    if ((item.RelatedProduct.FlagDiscountAllowed && item.PromotionID == 0) || salesOrder.DiscountWithWholeOrder)
                    {
                        itemName = AppConfiguration.GetValue("DiscountLogo", "[折]") + itemName;
                    }
                }
            }


            // In order style 98, option, modifier and combo-selection names are appended, each
            // group after one space, with the names inside a group run together.
            if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 98)
            {
                if (item.Options.Count > 0)
                {
                    itemName += " ";
                    foreach (OptionItem op in item.Options)
                    {
                        itemName += op.OptionItemName;
                    }
                }

                if (item.ModifierItems.Count > 0)
                {
                    itemName += " ";
                    foreach (SalesOrderItem mini in item.ModifierItems)
                    {
                        itemName += mini.ProductName;
                    }
                }

                if (item.ComboSelectionItems.Count > 0)
                {
                    itemName += " ";
                    foreach (SalesOrderItem mini in item.ComboSelectionItems)
                    {
                        itemName += mini.ProductName;
                    }
                }
            }

            // If nothing was built, ProductName and the open-item text are joined with "*".
            if (itemName.Length < 1) itemName = item.ProductName + "*" + item.OpenItem;
            return itemName;
        }
        /// <summary>
        /// Kitchen version of getItemName: same marks, but it prefers KitchenPrintName and copies
        /// bracketed segments from ProductName whether or not the item has modifiers.
        /// </summary>
        private string getKitchenPrintName(SalesOrderItem item)
        {
            string itemName = string.Empty;
            if (item.FlagSentToKitchen && receiptType == ReceiptType.RecallItem)
                itemName = AppConfiguration.GetValue("RecallPrintLogo", "*");
            else if (item.FlagIsModifier)
                itemName = AppConfiguration.GetValue("ModifierPrintLogo", "#");
            else if ((item.Type | ComboType.Parent) == item.Type)
                itemName = AppConfiguration.GetValue("ComboPrintLogo", "@");

            if (item.RelatedProduct.ComboPriceType == 1 && item.ComboSelectionItems.Count == 0)
            {
                itemName += "[拼]";
            }
            else if (item.RelatedProduct.FlagOpenItem)
            {
                // Open-item products return at once as "[写]", the product name, then the currency
                // character and the unit price. The character is the first one of zero formatted
                // as currency in the current culture, which is the symbol in cultures that place
                // it first.
                itemName = string.Format("[写]{0} {1}{2}",

                        item.ProductName,
                        (0).ToString("C2").Substring(0, 1),
                        (double)item.UnitPrice
                        );
                return itemName;

            }
            if (item.RelatedProduct != null)
            {
                bool FlagProductUnitCompactEnabled = false;

                FlagProductUnitCompactEnabled = AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled",
                                                                          FlagProductUnitCompactEnabled);
                if (FlagProductUnitCompactEnabled == false)
                {
                    try
                    {
                        ProductPrice priceInfo = new ProductPrice(item.RelatedProduct);
                        if (priceInfo.PriceTypeCount > 1)
                        {
                            itemName = string.Format("[{0}]", item.PriceUnit);
                        }
                        else
                        {
                            itemName = string.Format("[{0}]", item.ProductUnit);
                        }
                    }
                    catch
                    {
                    }
                }


                string tempName = string.Empty;

                if (item.RelatedProduct.ProductTypeCodeID == (int)ProductType.OpenItem)
                {
                    tempName = item.OpenItem;
                }
                else
                {
                    // KitchenPrintName is trimmed and used when non-empty; otherwise the catalogue
                    // name is used.
                    tempName = item.RelatedProduct.KitchenPrintName.Length > 0
                                             ? item.RelatedProduct.KitchenPrintName.Trim()
                                             : item.RelatedProduct.Name;
                }

                //规则
                try
                {
                    // Copies the first bracketed segment of ProductName before the name and a
                    // following one after it. When there is no second pair, the empty catch keeps
                    // the name with only the leading segment.
                    int es = item.ProductName.IndexOf("[");
                    int ee = item.ProductName.IndexOf("]");
                    if (es >= 0 && ee > 0)
                    {
                        tempName = string.Format("{0}{1}", item.ProductName.Substring(es, ee - es + 1), tempName);

                        int bs = item.ProductName.IndexOf("[", ee);
                        int be = item.ProductName.IndexOf("]", bs);
                        if (bs >= 0 && be > 0)
                        {
                            tempName = string.Format("{0}{1}", tempName, item.ProductName.Substring(bs, be - bs + 1));
                        }
                    }
                }
                catch
                {
                }

                itemName += tempName;
            }

            //打印商品单价
            if (AppConfiguration.GetValue("OpenItemPrintPriceOnKitchenReceipt", true))
            {
                // Items flagged as open items reach this block only through the combo "[拼]" branch
                // above, since the "[写]" branch returns early.
                if (item.RelatedProduct != null && item.RelatedProduct.FlagOpenItem)
                {
                    // If the name equals the entered text, the product is reloaded and stored back
                    // on the item, which changes the order item itself.
                    if (itemName == item.OpenItem)
                    {
                        Product relatedProduct = new Product().GetForIC(item.ProductID);
                        itemName = relatedProduct.Name;
                        item.RelatedProduct = relatedProduct;
                    }
                    if (AppConfiguration.GetValue("FlagPrintPriceOnReceipt", true))
                    {
                        // The price, when printed, follows a ￥ sign and goes through double, so
                        // trailing zeros are dropped.
                        itemName = string.Format(" [{0}] {1}  ￥{2}",
                                              itemName, item.OpenItem, Convert.ToDouble(item.UnitPrice).ToString());
                    }
                    else
                        itemName = string.Format(" [{0}] {1}", itemName, item.OpenItem);
                }
                else if (itemName.Length < 1)
                {
                    itemName = item.OpenItem;
                }
            }


            return itemName;
        }
        //返回名字2
        private string getItemName2(SalesOrderItem item)
        {
            // Prints ProductName2 in brackets, indented one space for modifiers and one for combo
            // parents (two if both apply), and prefixed with "*" on recall receipts for items
            // already sent. An empty ProductName2 prints nothing.
            if (item.ProductName2 != string.Empty)
            {
                string itemName = "[" + item.ProductName2 + "]";
                if (item.FlagIsModifier) itemName = " " + itemName;
                if ((item.Type | ComboType.Parent) == item.Type) itemName = " " + itemName;
                if (item.FlagSentToKitchen && receiptType == ReceiptType.RecallItem) itemName = "*" + itemName;

                return itemName;
            }
            else return string.Empty;
        }

        //返回备注
        private string getItemComment(SalesOrderItem item)
        {
            string itemCmt = string.Empty;
            if (!string.IsNullOrEmpty(item.Comment))
            {
                // Comments are marked with " //" and indented the same way as the second name.
                itemCmt = " //" + item.Comment;
                if (item.FlagIsModifier) itemCmt = " " + itemCmt;
                if ((item.Type | ComboType.Parent) == item.Type) itemCmt = " " + itemCmt;
            }
            return itemCmt;
        }

        //返回折扣
        private string getTotalDiscount(bool FlagShowDiscountName)
        {
            string totalDisc = GetFormat(FlagShowDiscountName, salesOrder.ShowDiscTotal);

            return totalDisc;
        }

        //返回小计
        private string getSubTotal(bool FlagShowDiscountName, bool FlagHasCustomerPrice, decimal BondAmount)
        {
            // Refund receipts print the refunded sales amount; the other adjustments apply only to
            // sales.
            if (receiptType == ReceiptType.Refund) return GetFormat(FlagShowDiscountName, salesOrder.RefundSalesAmount);
            else
            {
                bool FlagPrintAyceTotalToReceiptEnabled = true;
                FlagPrintAyceTotalToReceiptEnabled = AppConfiguration.GetValue("PrintAyceTotalToReceiptEnabled", FlagPrintAyceTotalToReceiptEnabled);
                decimal amt = salesOrder.ShowSubTotal;
                // When the AYCE total is not printed on its own line, it is added into the
                // subtotal; a bond amount is added when the customer has a customer price. For
                // example, 80 + 20 + 5 = 105.
                if (!FlagPrintAyceTotalToReceiptEnabled)
                {
                    amt += salesOrder.TotalAycePrice;
                }
                if (FlagHasCustomerPrice)
                {
                    amt += BondAmount;
                }
                return GetFormat(FlagShowDiscountName, amt);
            }
        }

        //返回税款
        private string getTotalTaxes(bool FlagShowDiscountName)
        {
            if (receiptType == ReceiptType.Refund) return GetFormat(FlagShowDiscountName, salesOrder.RefundTaxAmount).ToString();
            else return GetFormat(FlagShowDiscountName, salesOrder.TotalTaxes).ToString();
        }

        private string getTotalAyce(bool FlagShowDiscountName)
        {
            return GetFormat(FlagShowDiscountName, salesOrder.TotalAycePrice).ToString();
        }

        //返回总价
        private string getTotal(bool FlagShowDiscountName, decimal PettyDiscount)
        {
            // Unregistered installations print NonRegShowChar instead of any total.
            if (!_Register.IsReg)
            {
                return _Register.NonRegShowChar;
            }
			if(AppConfiguration.GetValue("FlagPrintCurrencySymbol",true))
			{
				// The total is ShowTotalReceived plus the gift-card discount minus the petty
				// discount (for example, 100 + 10 - 0.5 = 109.5); refunds use RefundTotalAmount
				// minus the petty discount.
				if (receiptType == ReceiptType.Refund) return GetFormat(FlagShowDiscountName,salesOrder.RefundTotalAmount - PettyDiscount).ToString();
            	else return GetFormat(FlagShowDiscountName,salesOrder.ShowTotalReceived + salesOrder.GiftCardDiscountValue-PettyDiscount).ToString();
			}
            else
			{
				if (receiptType == ReceiptType.Refund) return GetFormat(FlagShowDiscountName,salesOrder.RefundTotalAmount - PettyDiscount).ToString();
                else return GetFormat(FlagShowDiscountName,salesOrder.ShowTotalReceived + salesOrder.GiftCardDiscountValue-PettyDiscount).ToString();
			}
        }

        //返回会员卡姓名
        private string getCustomerFullName()
        {
            // Assumes salesOrder.Customer is set; the print methods in this file check that before
            // calling.
            return salesOrder.Customer.FullName;
        }

        //返回手机号
        public string getCustomerPhone()
        {
            return salesOrder.Customer.Phone;
        }

        //返回地址
        public string getCustomerAddress()
        {
            // A customer with no address record yields an empty string, which the callers treat as
            // "print no address".
            if (salesOrder.Customer.CustomerAddress == null) return "";
            return salesOrder.Customer.CustomerAddress.Address1;
        }

        /// <summary>
        /// Maps a scanned payment code to a pay type name. Codes that are not all digits are
        /// matched by text. An empty code fails the digit pattern and, since IndexOf of an empty
        /// string is 0, comes back empty.
        /// </summary>
        public string GetPayType(string sn)
        {
            string payType = get_pay_type();
            int all = sn.Length; //字符长度
            if (!Regex.IsMatch(sn, "^\\d+$")) //如果不是数字
            {
                // Letter codes contained in the pay_type setting are returned upper-cased;
                // otherwise a case-sensitive WECHAT or ALIPAY substring decides, and anything else
                // becomes an error string that includes the code and its length.
                if (payType.IndexOf(sn.ToUpper()) >= 0) //payType包含直接返回， 无卡密使用这个
                {
                    return sn.ToUpper();
                }
                if (sn.IndexOf("WECHAT") >= 0)
                {
                    return "WECHAT";
                }
                if (sn.IndexOf("ALIPAY") >= 0)
                {
                    return "ALIPAY";
                }

                return "ERROR_Char_" + sn + "_" + all;
            }

            // Digit codes are classified by their first two digits and their length.
            string n = sn.Substring(0, Math.Min(2, all));
            string[] ps = payType.Split(new char[] {'&'}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string p in ps)
            {
                // Each '&'-separated rule must split on ';' or ':' into exactly four parts: name,
                // prefix list, minimum length and maximum length. Other rules are ignored. For
                // example, the rule "A;12,34;16;18" matches a 16-digit code starting with 12 and
                // returns "A". The prefix test is a plain substring match, and the first matching
                // rule wins.
                String[] v = p.Split(new char[] {';', ':'}, StringSplitOptions.RemoveEmptyEntries);
                if (v.Length == 4)
                {
                    if (v[1].IndexOf(n) >= 0)
                    {
                        int min, max;
                        if (int.TryParse(v[2], out min) && int.TryParse(v[3], out max))
                        {
                            if (all >= min && all <= max)
                            {
                                return v[0];
                            }
                        }
                    }
                }
            }

            return "ERROR_RoleOrLength_" + sn + "_" + all;
        }

        private static string get_pay_type()
        {
            // Reads paysetting.txt from the data directory; a missing file or a missing pay_type
            // key returns an empty string.
            string fullname = Cache.GetDataDir("paysetting.txt");

            string ret = "";
            if (File.Exists(fullname))
            {
                string[] texts = File.ReadAllLines(fullname);
                string all = "";
                foreach (string text in texts)
                {
                    // Lines are joined without separators until one ends with "`~", which closes a
                    // record of the form key~`value`~.
                    all += text;
                    if (text.EndsWith("`~"))
                    {
                        int split = all.IndexOf("~`");
                        if (split > 0)
                        {
                            string key = all.Substring(0, split);
                            // Takes the value between the first "~`" and the two closing
                            // characters. For example, "pay_type~`X`~" (13 characters) gives
                            // split=8 and val = Substring(10, 1) = "X".
                            string val = all.Substring(split + 2, all.Length - split - 4);
                            switch (key)
                            {
                                case "pay_type":
                                    return val;
                            }
                        }

                        // The buffer is cleared after each closed record, so a record without a
                        // key separator is dropped and reading moves on to the next.
                        all = "";
                    }
                }
            }

            return ret;
        }
    }
}
