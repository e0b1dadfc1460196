/*
 * Draws three kinds of output onto a System.Drawing Graphics: the item lines of a label receipt, a
 * fish and chips material summary, and the full customer receipt. They share the partial Print
 * class's layout state, such as yPos, qtyWidth, itemNameWidth, the x positions and _PrintColor.
 * printItemLabel draws one item and then calls itself for modifiers and combo selections, so each
 * nested call overwrites that state. PrintToCustomer sizes the quantity column and totals member
 * savings before it prints the items. It then hands the savings flag and amount to the summary.
 * Almost every choice is read from AppConfiguration each time a method runs.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
namespace BELVANIA.PrintEnginee
{
    public partial class Print
    {
        /// <summary>
        /// Draws one item on a label receipt at yPos and moves yPos down as lines are added. It
        /// returns early for product type 3, or when a weight line pushes yPos past
        /// LabelPageHeight.
        /// </summary>
        private void printItemLabel(System.Drawing.Graphics graph, System.Drawing.Font font, BELVANIA.Business.SalesOrderItem item, string qty, int InventoryType)
        {
            // 标记菜品已被送厨房
            item.FlagSentToKitchen = true;

            // Type 3 products print nothing at all, but they have already been marked as sent
            // above.
            if(item.RelatedProduct.ProductTypeCodeID == 3)
            {
                return;
            }



            // 选项是否独占一行，默认值为开启
            bool FlagPrintOptionOnLine = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintOptionOnLine", true);

            // 是否打印product2
            bool FlagPrintProductName2 =BELVANIA.Business.AppConfiguration.GetValue("FlagPrintProductName2OnLabelRecipt", true);

            // 行高
            float Height = font.GetHeight(graph);

            // 数量的宽度
            qtyWidth = getStringWidth(qty, font, graph);

            // 菜名的宽度
            itemNameWidth = PageWidth - qtyWidth;

            RectangleF rectf;

            StringFormat strFmt = new StringFormat();

            bool flagPrintPriceOnLabelReceipt = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintPriceOnLabelReceipt", false);
            bool flpq = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintLabelReceiptQuantityOnProductNameLeft", true);

            // When true, the quantity sits at the left margin with the name right after it.
            // Otherwise the name starts at the margin and the quantity follows the full name
            // column.
            if(flpq)
            {
                xPosQty = leftMargin;
                xPosItemName = xPosQty + qtyWidth;
            }
            else
            {
                xPosItemName = leftMargin;
                xPosQty = xPosItemName + itemNameWidth;
            }

            // 保存打印颜色
            string oldPrintColor = this._PrintColor;

            // 设置菜品打印颜色
            this._PrintColor = item.RelatedProduct.PrintColor;

            // Nested modifier calls pass an empty quantity, so no quantity box is drawn for them.
            if (qty.Length > 0)
            {
                rectf = new RectangleF(xPosQty, yPos, qtyWidth, Height);

                printText(graph, qty, font, rectf, StringAlignment.Near);
            }

            string name = getKitchenPrintName(item);

            // A font sized so the name fits within itemNameWidth.
            Font lblFont = GetNewFont(name, itemNameWidth, font,graph);

            printTextFromLeft(name, this.itemNameWidth, 0, lblFont, graph);

            // The price is only printed when the quantity is on the left, because that layout
            // leaves the right edge free.
            if (flpq && flagPrintPriceOnLabelReceipt)
            {
                // The price is hidden only when the item is not combo price type 1, its sales
                // amount is zero, and it has either a nonzero unit price or no discount.
                // ReceiptStyle 1 always shows it. For example, type 0 with SalesAmount 0 and
                // UnitPrice 5 hides it, while SalesAmount 12.50 shows it.
                if (!(item.RelatedProduct.ComboPriceType != 1 &&
                        item.SalesAmount == decimal.Zero &&
                        (item.UnitPrice != decimal.Zero ||
                        item.DiscountAmount == decimal.Zero))
                    || ReceiptStyle == 1)
                {
                    // Going through double drops the trailing zeros of the decimal, so 12.50
                    // prints as "￥12.5".
                    string qty1 = "￥" + Convert.ToDouble(item.SalesAmount).ToString();
                    // The font is scaled only for the price text and then restored, so later lines
                    // keep the caller's font size.
                    System.Drawing.Font OldFont = font;
                    //字体大小
                    font = new Font(font.FontFamily, font.Size * ComboItemFontSize, font.Style);
                    float width1 = getStringWidth(qty1, font, graph);
                    // Right-aligned: the box ends exactly at printWidth.
                    rectf = new System.Drawing.RectangleF(printWidth - width1, yPos, width1, Height);
                    printText(graph, qty1, font, rectf, StringAlignment.Near);
                    font = OldFont;
                    yPos += Height;
                }

            }
            //判断产品是否为称重型
            if (item.RelatedProduct.ProductTypeCodeID == 5 && BELVANIA.Business.AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0)
            {
                //是否打印实重行
                bool dealWithPracticalHeavy = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintWeightLine", true);
                if (dealWithPracticalHeavy)
                {
                    string cul = "实重:";
                    // The label defaults to "实重:" unless ProductWeightName overrides it.
                    cul = BELVANIA.Business.AppConfiguration.GetValue("ProductWeightName", cul);

                    rectf = new RectangleF(this.xPosItemName, yPos, this.itemNameWidth, Height);
                    try
                    {
                        // An item that has not been weighed shows a blank line to write on instead
                        // of its quantity. Any exception thrown while reading the count is
                        // swallowed, and the quantity is kept.
                        if (item.WeightRecognitionCount == 0)
                        {
                            qty = "_____________";
                        }
                    }
                    catch { }
                    string text2 = string.Format("{0} {1}", cul, qty);
                    printText(graph, text2, font, rectf, StringAlignment.Near);
                    yPos += Height;
                    // Leaving here skips options, modifiers, combo items and descriptions for this
                    // item once the label is full.
                    if (yPos > this.LabelPageHeight)
                    {
                        return;
                    }
                }
            }
            // Options are drawn in the smaller combo font. Each one is prefixed "*" when it has an
            // OptionItemID and "@" when the ID is 0.
            if (item.Options != null && item.Options.Count > 0)
            {
                // 选项调整字体后再打印
                Font OldFont = font;
                //字体大小
                font = new Font(font.FontFamily, font.Size * ComboItemFontSize, font.Style);

                // In single-line mode all options are joined into one text. For example, options A
                // (ID 4) and B (ID 0) become " *A@B".
                if (FlagPrintOptionOnLine)
                {
                    string line = string.Empty;

                    foreach (BELVANIA.Business.OptionItem op in item.Options)
                    {
                        _PrintColor = "Red";
                        line = line + (op.OptionItemID != 0 ? "*" : "@") + op.OptionItemName;

                    }
                    printTextFromLeft(string.Format(" {0}", line), itemNameWidth, 0, font, graph);
                }
                else
                {
                    foreach (BELVANIA.Business.OptionItem op in item.Options)
                    {
                        string n = (op.OptionItemID != 0 ? "*" : "@");

                        _PrintColor = "Red";
                        printTextFromLeft(string.Format(" {0}{1}", n, op.OptionItemName), this.itemNameWidth, 0, font, graph);

                    }
                }
                font = OldFont;
                // The product colour saved at entry comes back only here, after the red option
                // lines.
                _PrintColor = oldPrintColor;
            }
            // 打印加料/退料菜品
            if (item.ModifierItems.Count > 0)
            {
                // In single-line mode every modifier is listed as "#name", with no deleted or
                // printer filtering.
                if (FlagPrintOptionOnLine)
                {
                    string line2 = string.Empty;

                    foreach (BELVANIA.Business.SalesOrderItem op in item.ModifierItems)
                    {
                        _PrintColor = "Red";
                        line2 = line2 + "#" + op.ProductName;

                    }
                    printTextFromLeft(string.Format("{0}", line2), itemNameWidth, 0, font, graph);
                }
                else
                {
                    foreach (BELVANIA.Business.SalesOrderItem item2 in item.ModifierItems)
                    {
                        // As separate lines, a modifier is printed only if it is deleted or is
                        // routed to the same printer as its parent. It is drawn by a recursive
                        // call with no quantity, which also marks it as sent.
                        if (item2.FlagBeDeleted || item2.PrinterID == item.PrinterID)
                        {
                            item2.Type = BELVANIA.Business.ProductType.Modifier;
                            // The modifier takes the parent's price type before it is drawn.
                            item2.PriceTypeID = item.PriceTypeID;
                            printItemLabel(graph, font, item2, string.Empty, InventoryType);
                        }
                    }
                }
            }

            // 打印简单套菜
            font = new Font(font.FontFamily, font.Size * ComboItemFontSize, font.Style);
            if (item.ComboSelectionItems.Count > 0)
            {
                foreach (BELVANIA.Business.SalesOrderItem item2 in item.ComboSelectionItems)
                {
                    // A selection is printed when it is deleted, or when it is not held and shares
                    // the parent's printer.
                    if (item2.FlagBeDeleted || (!item2.Hold && item2.PrinterID == item.PrinterID))
                    {
                        item2.Type = BELVANIA.Business.ProductType.ComboSelection;
                        item2.PriceTypeID = item.PriceTypeID;
                        item2.RelatedProduct.ComboPriceType = item.RelatedProduct.ComboPriceType;
                        // Under parent price type 1 the selections are zeroed. With type 1 the
                        // price rule above still prints them, as "￥0".
                        if (item.RelatedProduct.ComboPriceType == 1)
                        {
                            item2.SalesAmount = decimal.Zero;
                            item2.Quantity = decimal.Zero;
                            item2.UnitPrice = decimal.Zero;
                            item2.Type = BELVANIA.Business.ProductType.ComboSelection;
                        }
                        //是否超出预设的客情单的长度
                        if (yPos < LabelPageHeight)
                        {
                            printItemLabel(graph, font, item2, getItemQty(item2), InventoryType);
                        }


                    }
                }
            }

            // 是否打印ProductName2
            if (FlagPrintProductName2)
            {
                // A second name is printed indented by 30 when it is non-empty and the label still
                // has room.
                string name2 = getItemName2(item);

                if (name2.Length > 0)
                {
                    //是否超出预设的客情单的长度
                    if (yPos < LabelPageHeight)
                    {
                        printTextFromLeft(name2, this.itemNameWidth, 30, font, graph);
                    }
                }
            }
            if (BELVANIA.Business.AppConfiguration.GetValue("FlagPrintProductDescriptionOnLabelRecipt", true))
            {
                // Line breaks and tabs become spaces, so the description is handled as one run of
                // text.
                string productDescription = item.RelatedProduct.Description.Replace("\n", " ").Replace("\t", " ").Replace("\r", " ");

                if (productDescription.Length > 0)
                {
                    // A configurable gap, 20 by default, is placed before the description.
                    yPos += BELVANIA.Business.AppConfiguration.GetValue("LabelReciptProductDescriptionSpace", 20f);

                    // The column and width are widened to the full page for the description and
                    // restored afterwards, so later items keep their layout.
                    float oldXPosItemName = xPosItemName;
                    float oldPrintWidth = printWidth;
                    printWidth = PageWidth;
                    xPosItemName = 3;
                    // The default size is 0.8 of the current font, which may already be scaled
                    // down by the combo factor.
                    float f = BELVANIA.Business.AppConfiguration.GetValue("LabelProductDescriptionFontSize", font.Size * (float)0.8);//菜品描述标签标签客情单打印字体大小
                    bool fb = BELVANIA.Business.AppConfiguration.GetValue("LabelProductDescriptionFontBold", false);
                    Font fn;
                    if (fb)
                    {
                        fn = new Font(this._FontBodyLabel.FontFamily, f, FontStyle.Bold);
                    }
                    else
                    {
                        fn = new Font(this._FontBodyLabel.FontFamily, f);
                    }
                    this.printTextFromLeft(productDescription, this.itemNameWidth, 3, fn, graph);
                    printWidth = oldPrintWidth;
                    xPosItemName = oldXPosItemName;
                }
            }
        }

        /// <summary>
        /// Prints a fish summary and then a chips summary of the order's materials, between split
        /// lines. It prints nothing if the StatisticalFishProducts switch is off or both summaries
        /// are empty.
        /// </summary>
        private void printFishInfo(System.Drawing.Graphics graph)
        {
            bool StatisticalMenus = false;
            // The switch is cached under a fixed key. The first call reads the configuration and
            // stores the value, and later calls reuse the cached value.
            string key = string.Format("StatisticalFishProducts.{0}", 0);
            object obj = Cache.Get(key);
            if (Cache.ContainsKey(key))
            {
                // A cached null leaves the switch off.
                if (obj != null)
                {
                    StatisticalMenus = Convert.ToBoolean(obj);
                }
            }
            else
            {
                StatisticalMenus = BELVANIA.Business.AppConfiguration.GetValue("StatisticalFishProducts", false);
                Cache.Set(key, StatisticalMenus);
            }

            if (!StatisticalMenus)
            {
                return;
            }

            try
            {
                string fontName = BELVANIA.Business.AppConfiguration.GetValue("FishTitleFontName", "Calibri");
                float fontSize = BELVANIA.Business.AppConfiguration.GetValue("FishTitleFontSize", (float)18);
                this._FontFishTitle = new Font(fontName, fontSize);

                fontName = BELVANIA.Business.AppConfiguration.GetValue("FishBodyFontName", "Calibri");
                fontSize = BELVANIA.Business.AppConfiguration.GetValue("FishBodyFontSize", (float)18);
                this._FontFishBody = new Font(fontName, fontSize);

                _FishSummerySplitLine = BELVANIA.Business.AppConfiguration.GetValue("FishSummerySplitLine", this._FishSummerySplitLine);
                string fishSummeryTitle = BELVANIA.Business.AppConfiguration.GetValue("FishSummeryTitle", "FISH  SUMMARY :");
                string chipsSummeryTitle = BELVANIA.Business.AppConfiguration.GetValue("ChipsSummeryTitle", "CHIPS  SUMMARY :");

                // The three arrays line up by index: index 0 is the fish tag, title and method
                // flag true, and index 1 is the chips set with false.
                var tagMaterial = new string[] { "UsedForFishSummary", "UsedForChipsSummary" };
                var summeryTitle = new string[] { fishSummeryTitle, chipsSummeryTitle };
                var flagFishMethod = new bool[] { true, false };

                bool isNeedTopSplitLine = true;

                for (int i = 0; i < summeryTitle.Length; i++)
                {
                    Dictionary<string, decimal> fishMaterial = salesOrder.GetFishMaterial(tagMaterial[i], flagFishMethod[i]);
                    // A section with no materials prints neither a title nor lines.
                    if (fishMaterial.Count <= 0)
                    {
                        continue;
                    }

                    // The top split line is printed once, before the first non-empty section only.
                    if (isNeedTopSplitLine)
                    {
                        printText(graph, _FishSummerySplitLine, this._FontBodyKitchen, StringAlignment.Near);

                        isNeedTopSplitLine = false;
                    }

                    printText(graph, summeryTitle[i], _FontFishTitle, StringAlignment.Near);

                    foreach (string key2 in fishMaterial.Keys)
                    {
                        // A key holds comma-separated parts. The first part goes on the quantity
                        // line and each later part gets its own indented line. For example, key
                        // "Cod,Large" with quantity 2 prints "2     Cod" and then "
                        // Large".
                        string[] ss = key2.Split(',');

                        printText(graph, string.Format("{0}     {1}", fishMaterial[key2], ss[0]), _FontFishBody, StringAlignment.Near);

                        for (int j = 1; j < ss.Length; j++)
                        {
                            printText(graph, string.Format("         {0}", ss[j]), _FontFishBody, StringAlignment.Near);
                        }
                    }
                }

                // The closing split line is printed only if at least one section was printed.
                if (!isNeedTopSplitLine)
                {
                    printText(graph, this._FishSummerySplitLine, this._FontBodyKitchen, StringAlignment.Near);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with its message, and whatever was printed up to that
                // point stays on the receipt.
                Business.Utility.WriteErrorLog(ex.Message, "Print:FishSummery");
            }
        }

        private void Inventory(BELVANIA.Business.SalesOrderItem item, int ActionType)
        {
        }
        /// <summary>
        /// Prints the whole customer receipt. The header and company blocks come first, then the
        /// item list in a configured order, and then the summary, member and customer sections.
        /// </summary>
        private void PrintToCustomer(System.Drawing.Graphics graph)
        {
            this._FlagPrintProductName2= BELVANIA.Business.AppConfiguration.GetValue("PrintProductName2Enable", true);
            this._FlagPrintCheckOutCompanyInfo= BELVANIA.Business.AppConfiguration.GetValue("FlagPrintCheckOutCompanyInfo", false);
            this._CustomerPrintingMode= BELVANIA.Business.AppConfiguration.GetValue("CustomerPrintingMode", this._CustomerPrintingMode);
            // The holiday text is looked up in Holidays by today's month and day in "MM-dd" form.
            // It is printed only when GetHolidayString returns true.
            if (BELVANIA.Business.AppConfiguration.GetValue("FlagPrintHolidayOnCustomerReceiptHeader", true) && this.GetHolidayString())
            {
                float size = BELVANIA.Business.AppConfiguration.GetValue("HolidayFontSize", 12f);
                System.Drawing.Font drawFont = new System.Drawing.Font(this._FontBodyCustomer.FontFamily, size, System.Drawing.FontStyle.Regular);
                string text = this.Holidays[DateTime.Now.ToString("MM-dd")];
                this.printText(graph, text, drawFont, System.Drawing.StringAlignment.Center);
            }
            
            // Prints the logical printer's name in bold between two dashed rules.
            if (BELVANIA.Business.AppConfiguration.GetValue("FlagPrintReceiptHeader", true))
            {
                float size2 = BELVANIA.Business.AppConfiguration.GetValue("KitchenReceiptHeaderFontSize", 18f);
                System.Drawing.Font drawFont2 = new System.Drawing.Font(this._FontBodyCustomer.FontFamily, size2, System.Drawing.FontStyle.Bold);
                this.printText(graph, "-------------------------------------------------------------------------", this._FontBodyCustomer, System.Drawing.StringAlignment.Center);
                this.printText(graph, this.logicPrinterName, drawFont2, System.Drawing.StringAlignment.Center);
                this.printText(graph, "-------------------------------------------------------------------------", this._FontBodyCustomer, System.Drawing.StringAlignment.Center);
            }
            // ReceiptStyle 1 leaves out the table number and prints the server after the company
            // info instead.
            if (this.ReceiptStyle != 1)
            {
                this.printTableNO(graph);
            }
            this.printCompanyLogo(graph);
            
            this.printCompanyInfo(graph);
            if (this.ReceiptStyle == 1)
            {
                this.printServer(graph);
            }
            this.printReceiptHeader(graph);
            BELVANIA.Business.Utility.WriteLog(string.Format("Start to print {0}.", "items"), "Print");
            bool value = false;
            value = BELVANIA.Business.AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled", value);
            // The starting quantity column is as wide as "99999" when units are printed, or "999"
            // when they are not.
            if (value)
            {
                this.qtyWidth = this.getStringWidth("99999", this._FontBodyCustomer, graph);
            }
            else
            {
                this.qtyWidth = this.getStringWidth("999", this._FontBodyCustomer, graph);
            }
            bool flag = false;
            decimal num = default(decimal);
            // Member price handling runs only for an order whose customer has a non-empty ID.
            if (salesOrder.Customer != null && salesOrder.Customer.ID != Guid.Empty)
            {
                int num2 = 0;
                // If MemberPriceTypeID is not cached, 0 is used, so items with PriceTypeID 0 count
                // as member-priced.
                if (Cache.ContainsKey("MemberPriceTypeID"))
                {
                    num2 = Convert.ToInt32(Cache.Get("MemberPriceTypeID"));
                }
                foreach (BELVANIA.Business.SalesOrderItem item in (IEnumerable<BELVANIA.Business.SalesOrderItem>)this.salesOrder.Items)
                {
                    // The column widens to fit the longest quantity plus padding, "99" with units
                    // or "9" without, so it never shrinks below the starting width.
                    var productQty = this.getItemQty(item) + (value ? "99" : "9");
                    float num3 = this.getStringWidth(productQty, this._FontBodyCustomer, graph);
                    if (this.qtyWidth < num3)
                    {
                        this.qtyWidth = num3;
                    }
                    BELVANIA.Business.ProductPrice productPrice = new BELVANIA.Business.ProductPrice(item.RelatedProduct);
                    // Only products with exactly one price have a list price to compare. Any other
                    // product uses its own unit price as OldPrice, so it adds nothing to the
                    // savings.
                    if (productPrice.Items.Count == 1)
                    {
                        item.OldPrice = productPrice.Items[0].Price;
                        if (num2 == item.PriceTypeID)
                        {
                            // Set when any single-price item uses the member price type. It is
                            // passed to the title, item and summary printing.
                            flag = true;
                        }
                    }
                    else
                    {
                        item.OldPrice = item.UnitPrice;
                    }
                    // Adds up the savings. For example, a list price of 30, a unit price of 25 and
                    // a quantity of 2 add 10.
                    num += (item.OldPrice - item.UnitPrice) * item.Quantity;
                    
                }
            }
            else
            {
                foreach (BELVANIA.Business.SalesOrderItem item in (IEnumerable<BELVANIA.Business.SalesOrderItem>)this.salesOrder.Items)
                {
                    var productQty = this.getItemQty(item) + (value ? "99" : "9");
                    float num3 = this.getStringWidth(productQty, this._FontBodyCustomer, graph);
                    if (this.qtyWidth < num3)
                    {
                        this.qtyWidth = num3;
                    }
                }
            }
            // The header row depends on whether member pricing was found.
            this.PrintItemTitle(graph, flag);
            int num4 = BELVANIA.Business.AppConfiguration.GetValue("Receipt.ItemList.PrntCategory.Style", 0);
            // Style 1 groups items by category ID and prints a dashed heading before the first
            // item of each category. The sort changes salesOrder.Items itself, and because
            // List.Sort is not stable, items within a category may change order.
            if (num4 == 1)
            {
                salesOrder.Items.Sort(delegate(BELVANIA.Business.SalesOrderItem a, BELVANIA.Business.SalesOrderItem b)
                {
                    return a.RelatedProduct.ProductCategoryID.CompareTo(b.RelatedProduct.ProductCategoryID);
                });
                // Holds the category IDs that already have a heading, so each category gets
                // exactly one heading.
                List<int> list = new List<int>();
                foreach (BELVANIA.Business.SalesOrderItem item in salesOrder.Items)
                {
                    if (!list.Contains(item.RelatedProduct.ProductCategoryID))
                    {
                        list.Add(item.RelatedProduct.ProductCategoryID);
                        BELVANIA.Business.ProductCategory cat = new BELVANIA.Business.ProductCategory();
                        cat = BELVANIA.Business.ProductCategory.GetCategoryForPos(item.RelatedProduct.ProductCategoryID);
                        this.printText(graph, "-----------" + cat.Name + "---------------------------", this._FontBodyCustomer, System.Drawing.StringAlignment.Near);
                    }
                    this.printItem(graph, item, this._CustomerPrintingMode, flag, false);
                }
            }
            else if (num4 == 2)
            {
                salesOrder.Items.Sort(delegate(BELVANIA.Business.SalesOrderItem a, BELVANIA.Business.SalesOrderItem b)
                {
                    return a.RelatedProduct.ProductCategoryID.CompareTo(b.RelatedProduct.ProductCategoryID);
                });
                List<BELVANIA.Business.SalesOrderItem> foodList = new List<BELVANIA.Business.SalesOrderItem>();
                List<BELVANIA.Business.SalesOrderItem> dinkList = new List<BELVANIA.Business.SalesOrderItem>();
                decimal quantitydink = default(decimal);
                decimal amountdink = default(decimal);
                decimal quantityfood = default(decimal);
                decimal amountfood = default(decimal);
                foreach (BELVANIA.Business.SalesOrderItem item in salesOrder.Items)
                {
                    BELVANIA.Business.ProductCategory cat = new BELVANIA.Business.ProductCategory();
                    cat = BELVANIA.Business.ProductCategory.GetCategory(item.RelatedProduct.ProductCategoryID);
                    if (cat.Name.IndexOf("酒") >= 0 || cat.Name.IndexOf("饮料") >= 0)
                    {
                        quantitydink += item.Quantity;
                        amountdink += item.SalesAmount;
                        dinkList.Add(item);
                    }
                    else
                    {
                        quantityfood += item.Quantity;
                        amountfood += item.SalesAmount;
                        foodList.Add(item);
                    }
                }
                // Food is always printed before drinks, and a group with no items gets no heading.
                if (foodList.Count > 0)
                {
                    printText(graph, "--------饭菜类 共 " + ((double)quantityfood).ToString() + " 道 " + ((double)amountfood).ToString() + "元------------------------", this._FontBodyCustomer, System.Drawing.StringAlignment.Near);
                    foreach (BELVANIA.Business.SalesOrderItem item in foodList)
                    {
                        this.printItem(graph, item, this._CustomerPrintingMode, flag, false);
                    }
                }
                if (dinkList.Count > 0)
                {
                    printText(graph, "--------酒水饮料 共 " + ((double)quantitydink).ToString() + " 瓶 " + ((double)amountdink).ToString() + "元------------------------", this._FontBodyCustomer, System.Drawing.StringAlignment.Near);
                    foreach (BELVANIA.Business.SalesOrderItem item in dinkList)
                    {
                        this.printItem(graph, item, this._CustomerPrintingMode, flag, false);
                    }
                }
            }
            else
            {
                // With no category style, SortOrder.Style 0 keeps the list order and any other
                // value prints the items in reverse.
                if (BELVANIA.Business.AppConfiguration.GetValue("Receipt.ItemList.SortOrder.Style", 0) == 0)
                {
                    foreach (BELVANIA.Business.SalesOrderItem item in salesOrder.Items)
                    {
                        this.printItem(graph, item, this._CustomerPrintingMode, flag, false);
                    }
                }
                else
                {
                    for (int i = salesOrder.Items.Count - 1; i >= 0; --i)
                    {
                        this.printItem(graph, salesOrder.Items[i], this._CustomerPrintingMode, flag, false);
                    }
                }
            }
            // Receives the member flag and the savings total worked out above.
            printOrderSummary(graph, flag, num);

     
            printCustomerVip(graph, _FontBodyCustomer);

            // Points are fetched from the order before they are printed.
            salesOrder.GetCustomerPoint();
            printCustomerPoints(graph);
            PrintRecallItems(graph);
            printWelcomeInfo(graph);
            // The address and phone go here only when they are not printed at the top.
            if (!BELVANIA.Business.AppConfiguration.GetValue("FlagPrintStoreAddressAndPhoneOnTop", true))
            {
                PrintAddressAndPhone(graph, StringAlignment.Near);
            }

            // Customer info is printed when OrderStyle is 8 (the default), or when the dispatch
            // type is 1 or 2.
            if (!(BELVANIA.Business.AppConfiguration.Commom.Function.GetValue("OrderStyle", 8) != 8 && this.salesOrder.OrderDispatchType != (BELVANIA.Business.SalesOrderDispatchType)1)
                        || this.salesOrder.OrderDispatchType == (BELVANIA.Business.SalesOrderDispatchType)2)
            {
                this.printCustomerInfo(graph);
            }

            PrintAds(graph);
        }
    }
}
