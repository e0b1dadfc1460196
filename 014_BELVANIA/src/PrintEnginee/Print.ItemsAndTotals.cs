/*
 * Draws the item lines and the money sections of a receipt onto a Graphics surface, moving down
 * the page through the shared yPos cursor and the shared _FontBodyCustomer, itemNameWidth and
 * x-position fields of Print. printItem takes priced options out of an item's amounts and prints
 * the item through printItemInfo and its options through printOptionInfo, according to an
 * option-printing mode. It then restores the amounts and recurses into combo and child items.
 * printOrderSummary, printOrderTotal and printPaymentChange turn the sales order and the
 * _settlement list into total, discount, payment and change lines, using GetFormat for number
 * text. printSignature, printWelcomeInfo and printCustomerPoints add the trailing sections, each
 * restoring any width or position field it changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BELVANIA.Business;

namespace BELVANIA.PrintEnginee
{
    public partial class Print
    {
        /// <summary>
        /// Prints one order line and then, recursively, its combo selections and the child items
        /// ShowType returns. OptionPrinting selects the mode: 0 prints the item alone, 1 prints all
        /// options, 2 prints the item only when it has a price and lists only priced options, and 3
        /// lists options flagged PrintedInCheckReceipt. Any other value prints no row for the item
        /// itself but still recurses. isprint0price lets zero-priced lines through and is never
        /// passed on to children.
        /// </summary>
        private void printItem(Graphics graph, SalesOrderItem item, int OptionPrinting, bool FlagHasCustomerPrice, bool isprint0price = false)
        {

            // Items of product type 4 with a negative sales amount are dropped entirely, including
            // their combo and child items, unless zero-price printing is requested.
            if (item.RelatedProduct.ProductTypeCodeID == 4 && item.SalesAmount < 0 && isprint0price==false) return;

            // Totals of option amounts and option discounts taken out of the item before printing
            // and added back afterwards, so the item row shows its own price without its options.
            decimal OptionAmount = 0;
            decimal OptionDiscountAmount = 0;

            if (item.Options != null && item.Options.Count > 0)
            {
                int i = 0;
                switch (OptionPrinting)
                {
                    // Modes 1 and 2 pull out every option with a non-zero price. Each option is
                    // priced for the item's quantity, except for type 5 products, whose options
                    // count once. Example: an item of quantity 3 gives its options quantity 3
                    // before CalcDiscount runs.
                    case 1:
                    case 2:
                        while (i < item.Options.Count)
                        {
                            OptionItem t = item.Options[i++];
                            if (t.Price != 0)
                            {
                                if (item.RelatedProduct.ProductTypeCodeID == 5)
                                {
                                    t.Quantity = 1;
                                }
                                else
                                    t.Quantity = item.Quantity;
                                // The option takes the item's discount and product so CalcDiscount
                                // can work out its DiscountAmount and Amount. These values are
                                // written onto the OptionItem itself and stay there after
                                // printing.
                                t.OptionDiscount = item.RelatedDiscount;
                                t.OptionProduct = item.RelatedProduct;
                                t.CalcDiscount();
                                OptionDiscountAmount += t.DiscountAmount;
                                OptionAmount += t.Amount;

                            }
                        }
                        break;
                    // Mode 3 pulls out only options flagged for the check receipt, and with
                    // isprint0price also those priced at zero.
                    case 3:
                        while (i < item.Options.Count)
                        {
                            OptionItem t = item.Options[i++];
                            if (t.PrintedInCheckReceipt)
                            {
                                if (t.Price != 0 || isprint0price)
                                {
                                    if (item.RelatedProduct.ProductTypeCodeID == 5)
                                    {
                                        t.Quantity = 1;
                                    }
                                    else
                                        t.Quantity = item.Quantity;
                                    t.OptionDiscount = item.RelatedDiscount;
                                    t.OptionProduct = item.RelatedProduct;
                                    t.CalcDiscount();
                                    OptionDiscountAmount += t.DiscountAmount;
                                    OptionAmount += t.Amount;
                                }
                            }
                        }
                        break;
                    default: break;
                }

                // Both subtractions run for every item with options. In mode 0 and unknown modes
                // the totals are still zero, so the amounts do not change. Example: SalesAmount
                // 12.00 with one option whose Amount is 2.00 leaves 10.00 for the item row.
                item.SalesAmount -= OptionAmount;

                item.DiscountAmount -= OptionDiscountAmount;
            }

            // Quantity is saved because modes 1 to 3 set it to 1 for type 5 products while their
            // options print.
            decimal bak_Quantity = item.Quantity;

            // ShowType fills SonItems with child lines and returns the line to print. The children
            // are printed after the combo selections, further down.
            List<SalesOrderItem> SonItems = new List<SalesOrderItem>();
            SalesOrderItem NewItem = item.ShowType(SonItems);


            switch (OptionPrinting)
            {
                case 0:
                    // Mode 0 prints the item row only. Nothing was subtracted in this mode, so the
                    // row amount still includes the options.
                    printItemInfo(graph, NewItem, FlagHasCustomerPrice);
                    break;
                case 1:
                    printItemInfo(graph, NewItem, FlagHasCustomerPrice);
                    // For type 5 products the quantity is set to 1 after the item row is drawn, so
                    // only the option rows show quantity 1.
                    if (NewItem.RelatedProduct.ProductTypeCodeID == 5)
                    {
                        NewItem.Quantity = 1;
                    }
                    if (NewItem.Options != null && NewItem.Options.Count > 0)
                    {
                        // Option rows use a temporary font scaled by ComboItemFontSize. The field
                        // itself is swapped because printOptionInfo reads _FontBodyCustomer, and
                        // the previous font is put back once the options are drawn.
                        Font old_FontBodyCustomer = _FontBodyCustomer;
                        _FontBodyCustomer = new System.Drawing.Font(_FontBodyCustomer.FontFamily, _FontBodyCustomer.Size * ComboItemFontSize, System.Drawing.FontStyle.Regular);
                        // With FlagPrintOptionOnLine (default true) all options are merged into
                        // one row. Names are joined, each prefixed with * when OptionItemID is
                        // non-zero and @ otherwise, and amounts are summed. The last option object
                        // is overwritten with the merged name and amount and then printed.
                        // Example: options A (id 5, 1.00) and B (id 0, 0.50) print as *A@B with
                        // 1.50.
                        bool flagOnLine = AppConfiguration.GetValue("FlagPrintOptionOnLine", true);
                        if (flagOnLine)
                        {
                            string NewOptionName = string.Empty;
                            OptionItem option = null;
                            decimal amount = 0;
                            foreach (OptionItem op in NewItem.Options)
                            {
                                option = op;
                                amount += op.Amount;
                                NewOptionName += (op.OptionItemID != 0 ? "*" : "@") + op.OptionItemName;
                            }
                            if (option != null)
                            {
                                option.OptionItemName = NewOptionName;
                                option.Amount = amount;
                                printOptionInfo(graph, NewItem, option, OptionAmount);
                            }
                        }
                        else
                        {
                            // Otherwise each option gets its own row, and its name is prefixed in
                            // place, so the OptionItem keeps the prefix afterwards.
                            foreach (OptionItem op in NewItem.Options)
                            {
                                string optionSoftType = op.OptionItemID != 0 ? "*" : "@";
                                op.OptionItemName = optionSoftType + op.OptionItemName;
                                printOptionInfo(graph, NewItem, op, OptionAmount);
                            }
                        }
                        _FontBodyCustomer = old_FontBodyCustomer;
                    }
                    break;
                case 2:
                    // Mode 2 skips the item row and its options unless the item has a price, is
                    // product type 6, or zero-price printing is on. Combo and child items are
                    // still visited below.
                    if (NewItem.FlagHasPrice() || NewItem.RelatedProduct.ProductTypeCodeID == 6 || isprint0price)
                    {
                        printItemInfo(graph, NewItem, FlagHasCustomerPrice);
                        if (NewItem.RelatedProduct.ProductTypeCodeID == 5)
                        {
                            NewItem.Quantity = 1;
                        }
                        if (NewItem.Options != null && NewItem.Options.Count > 0)
                        {
                            Font old_FontBodyCustomer = _FontBodyCustomer;
                            _FontBodyCustomer = new System.Drawing.Font(_FontBodyCustomer.FontFamily, _FontBodyCustomer.Size * ComboItemFontSize, System.Drawing.FontStyle.Regular);
                            bool flagOnLine = AppConfiguration.GetValue("FlagPrintOptionOnLine", true);
                            if (flagOnLine)
                            {
                                string NewOptionName = string.Empty;
                                OptionItem option = null;
                                decimal amount = 0;
                                foreach (OptionItem op in NewItem.Options)
                                {
                                    // On the merged row an option counts when its price is above
                                    // 0.0001, when its name contains 赠送, or when isprint0price is
                                    // set. The separate-row branch below checks only the price and
                                    // isprint0price.
                                    if (op.Price > 0.0001M || op.OptionItemName.IndexOf("赠送") >= 0 || isprint0price)
                                    {
                                        option = op;
                                        amount += op.Amount;
                                        NewOptionName += (op.OptionItemID != 0 ? "*" : "@") + op.OptionItemName;
                                    }
                                }
                                if (option != null)
                                {
                                    option.OptionItemName = NewOptionName;
                                    option.Amount = amount;
                                    printOptionInfo(graph, NewItem, option, OptionAmount);
                                }
                            }
                            else
                            {
                                foreach (OptionItem op in NewItem.Options)
                                {
                                    if (op.Price > 0.0001M || isprint0price)
                                    {
                                        string optionSoftType = op.OptionItemID != 0 ? "*" : "@";
                                        op.OptionItemName = optionSoftType + op.OptionItemName;
                                        printOptionInfo(graph, NewItem, op, OptionAmount);
                                    }
                                }
                            }
                            _FontBodyCustomer = old_FontBodyCustomer;
                        }
                    }
                    break;
                case 3:
                    printItemInfo(graph, NewItem, FlagHasCustomerPrice);
                    if (NewItem.RelatedProduct.ProductTypeCodeID == 5)
                    {
                        NewItem.Quantity = 1;
                    }
                    if (NewItem.Options != null && NewItem.Options.Count > 0)
                    {
                        Font old_FontBodyCustomer = _FontBodyCustomer;
                        _FontBodyCustomer = new System.Drawing.Font(_FontBodyCustomer.FontFamily, _FontBodyCustomer.Size * ComboItemFontSize, System.Drawing.FontStyle.Regular);
                        bool flagOnLine = AppConfiguration.GetValue("FlagPrintOptionOnLine", true);
                        if (flagOnLine)
                        {
                            string NewOptionName = string.Empty;
                            OptionItem option = null;
                            decimal amount = 0;
                            foreach (OptionItem op in NewItem.Options)
                            {
                                // Mode 3 merges or prints only options flagged
                                // PrintedInCheckReceipt, whatever their price.
                                if (op.PrintedInCheckReceipt)
                                {
                                    option = op;
                                    amount += op.Amount;
                                    NewOptionName += (op.OptionItemID != 0 ? "*" : "@") + op.OptionItemName;
                                }
                            }
                            if (option != null)
                            {
                                option.OptionItemName = NewOptionName;
                                option.Amount = amount;
                                printOptionInfo(graph, NewItem, option, OptionAmount);
                            }
                        }
                        else
                        {
                            foreach (OptionItem op in NewItem.Options)
                            {
                                if (op.PrintedInCheckReceipt)
                                {
                                    string optionSoftType = op.OptionItemID != 0 ? "*" : "@";
                                    op.OptionItemName = optionSoftType + op.OptionItemName;
                                    printOptionInfo(graph, NewItem, op, OptionAmount);
                                }
                            }
                        }
                        _FontBodyCustomer = old_FontBodyCustomer;
                    }
                    break;
                default: break;

            }

            // Restores the quantity and adds the option totals back onto NewItem, so NewItem again
            // carries the option amounts.
            NewItem.Quantity = bak_Quantity;

           //加回
            NewItem.SalesAmount += OptionAmount;

            //加回
            NewItem.DiscountAmount += OptionDiscountAmount;

            // Combo and child rows are drawn in a font scaled by ComboItemFontSize. Each recursive
            // call scales the current font again, so a line nested two levels deep is drawn at the
            // factor squared. The font in place before this step is restored at the end.
            Font old_FontBodyCustomer1 = _FontBodyCustomer;
            _FontBodyCustomer = new System.Drawing.Font(_FontBodyCustomer.FontFamily, _FontBodyCustomer.Size * ComboItemFontSize, System.Drawing.FontStyle.Regular);
            foreach (SalesOrderItem soi in item.ComboSelectionItems)
            {
                // With OrderStyle 98, a combo selection prints only when it has a positive amount
                // or zero-price printing is on.
                if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 98)
                {
                    if (soi.SalesAmount > 0 || isprint0price)
                    {
                        // Children are printed with the same mode and customer-price flag, but
                        // always with isprint0price false.
                        printItem(graph, soi, OptionPrinting, FlagHasCustomerPrice, false);
                    }
                }
                else
                {
                    // In other styles, when the parent combo uses ComboPriceType 1, the
                    // selection's amount, quantity and unit price are set to zero, so they print
                    // as zero. Its name is prefixed with --. These changes are made on the
                    // SalesOrderItem passed in.
                    if (item.RelatedProduct.ComboPriceType == 1)
                    {
                        soi.RelatedProduct.ComboPriceType = 1;
                        soi.SalesAmount = 0;
                        soi.Quantity = 0;
                        soi.UnitPrice = 0;
                    }
                    soi.ProductName = "--" + soi.ProductName;
                    printItem(graph, soi, OptionPrinting, FlagHasCustomerPrice, false);
                }
            }
            // Child lines from ShowType get the same OrderStyle 98 filter but are neither zeroed
            // nor prefixed.
            foreach (SalesOrderItem s in SonItems)
            {
                if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 98)
                {
                    if (s.SalesAmount > 0 || isprint0price)
                    {
                        printItem(graph, s, OptionPrinting, FlagHasCustomerPrice, false);
                    }
                }
                else
                {
                    printItem(graph, s,OptionPrinting,FlagHasCustomerPrice, false);
                }
            }
            _FontBodyCustomer = old_FontBodyCustomer1;
        }

        /// <summary>
        /// Draws the item row. The name goes on the left, fitted to itemNameWidth. Amount,
        /// quantity, unit price and, optionally, the old price are right-aligned in columns
        /// measured back from the right edge. A discount row and an optional second name may
        /// follow. Resets xPosQty and xPosItemName to leftMargin and sets the shared itemNameWidth.
        /// </summary>
        private void printItemInfo(Graphics graph, SalesOrderItem item, bool FlagHasCustomerPrice)
        {
            RectangleF rect;

            float curHeight = _FontBodyCustomer.GetHeight(graph);
			
			// Converting to double before ToString drops trailing zeros, so a unit price of 12.50
			// prints as 12.5.
			string price = System.Convert.ToDouble(item.UnitPrice).ToString();

            string qty = getItemQty(item);
            // row holds the y position of the number columns; by default they share the name's
            // first line.
            float row = yPos;
            xPosQty = leftMargin;
            xPosItemName = xPosQty;

            // OrderStyle 98 gives the name the whole page width. When the unit price is positive,
            // it also moves the numbers to a line of their own below the name.
            if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 98)
            {
                itemNameWidth = PageWidth;
            }
            else
            {
                itemNameWidth = PageWidth - qtyWidth - priceWidth - 10;
            }
            
            rect = new RectangleF(xPosItemName, yPos, itemNameWidth, curHeight);
            

            string itemName = getItemName(item);
            // GetNewFont returns a font sized against itemNameWidth for the name only; the number
            // columns keep the body font.
            Font wFont = GetNewFont(itemName, itemNameWidth, _FontBodyCustomer, graph);
            printTextFromLeft(itemName, itemNameWidth, 30, wFont, graph);
            // Adds the height difference between the body font and the fitted font to yPos. When
            // the fitted font is smaller, this moves the cursor further down.
            yPos += _FontBodyCustomer.GetHeight(graph) - wFont.GetHeight(graph);
            if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 98)
            { 
                if (item.UnitPrice > 0)
                {
                    row = yPos;
                    yPos += _FontBodyCustomer.GetHeight(graph);
                }
            }
            string amt = getItemSalesAmount(item);

            // A row with a positive unit price but zero amount shows the ItemSalesAmountZeroName
            // text instead of an amount.
            if (item.SalesAmount == 0 && item.UnitPrice>0)
            {
                amt = AppConfiguration.GetValue("ItemSalesAmountZeroName", "赠送");
            }

            // Columns are right-aligned rectangles starting at x 0, and their width shrinks by
            // fixed steps. The amount ends at PageWidth-10, the quantity 50 further left, the unit
            // price 30 further, and the old price another 40. Example: PageWidth 280 puts the
            // right edges at 270, 220, 190 and 150.
            float rectWidth = PageWidth - 10;

            rect = new RectangleF(0, row, rectWidth, curHeight);
            printText(graph, amt, _FontBodyCustomer, rect, StringAlignment.Far);
            rectWidth -= 50;

            rect = new RectangleF(0, row, rectWidth, curHeight);
            printText(graph, qty, _FontBodyCustomer, rect, StringAlignment.Far);
            rectWidth -= 30;

            rect = new RectangleF(0, row, rectWidth, curHeight);
            printText(graph, price, _FontBodyCustomer, rect, StringAlignment.Far);



            if (FlagHasCustomerPrice)
            {
                rectWidth -= 40;
                rect = new RectangleF(0, row, rectWidth, curHeight);
                printText(graph, System.Convert.ToDouble(item.OldPrice).ToString(), _FontBodyCustomer, rect, StringAlignment.Far);
            }

            // xPosPrice grows by priceWidth on each call and is not reset here; printOptionInfo
            // sets it afresh before drawing its price column.
            xPosPrice += priceWidth;

            // A discounted row adds the discount name, centred, and the discount as a negative
            // number right-aligned at the current yPos.
            if (item.DiscountAmount != 0)
            {
                rect = new RectangleF(0, yPos, PageWidth - 10, curHeight);
                printTextFromCenter(item.RelatedDiscount.Name, itemNameWidth, 30, wFont, graph);
                printText(graph, "-" + ((double)item.DiscountAmount).ToString(), _FontBodyCustomer, rect, StringAlignment.Far);
            }

            // The second product name prints only when the setting is on, the product is not an
            // open item and ProductName2 is not empty. It uses printWidth, not itemNameWidth.
            if (_FlagPrintProductName2)
            {
                if (item.RelatedProduct != null && (!item.RelatedProduct.FlagOpenItem
                    && item.ProductName2 != string.Empty))
                {
                    printTextFromLeft(getItemName2(item), printWidth, 30, _FontBodyCustomer, graph);
                }
            }
        }

        /// <summary>
        /// Draws one option row. The parent's quantity appears in the quantity column only for
        /// options priced above zero. The option name follows with a leading space. The amount is
        /// right-aligned in the price column only when it is above zero; in merged mode that amount
        /// is the sum of the merged options. Overwrites the shared itemNameWidth and xPosPrice.
        /// </summary>
        private void printOptionInfo(Graphics graph, SalesOrderItem item, OptionItem option, decimal oprice)
        {
            RectangleF rect;
            float curHeight = _FontBodyCustomer.GetHeight(graph);

            rect = new RectangleF(xPosQty, yPos, qtyWidth, curHeight);
            if (option.Price > 0)
            {
                printText(graph, getItemQty(item), _FontBodyCustomer, rect, StringAlignment.Near);
            }

            float row = yPos;

            itemNameWidth = printWidth - qtyWidth - priceWidth;
            printTextFromLeft(string.Format(" {0}", option.OptionItemName),
                itemNameWidth, 30, _FontBodyCustomer, graph);

            // The price column starts right after the name column: left margin plus quantity width
            // plus name width.
            xPosPrice = leftMargin + qtyWidth + itemNameWidth;
            rect = new RectangleF(xPosPrice, row, priceWidth, curHeight);
            if (option.Amount > 0)
            {
                string outString = System.Convert.ToDouble(option.Amount).ToString();
                printText(graph, outString, _FontBodyCustomer, rect, StringAlignment.Far);
            }
        }

        /// <summary>
        /// Formats money for the summary. When discount names are shown and the order has an
        /// OrderDiscount, the value goes through double and keeps only significant digits (5.50
        /// gives 5.5, 5.00 gives 5). Otherwise it always has two decimals (5.5 gives 5.50).
        /// </summary>
        string GetFormat(bool FlagShowDiscountName, decimal v) {
            if (FlagShowDiscountName 
                && salesOrder != null && salesOrder.OrderDiscount != null)
            {
                return ((double)v).ToString();
            }
            else
                return v.ToString("0.00");
        }

        /// <summary>
        /// Prints the totals block in a bold font and then the payment list. Breakdown lines are
        /// collected first and printed together, followed by the amount due. When settlements
        /// exist, the payments follow two per row, then the change. Labels take the long form when
        /// PageWidth is above 250 and the short form otherwise.
        /// </summary>
        private void printOrderSummary(Graphics graph, bool FlagHasCustomerPrice, decimal BondAmount)
        {
            // Only checkout and customer receipts can show discount names. For other receipt types
            // the flag stays false, which also selects two-decimal formatting in GetFormat.
            bool FlagShowDiscountName = false;
            if (receiptType == ReceiptType.Checkout)
            {
                FlagShowDiscountName = FlagShowDiscountNameOnCheckOutReceipt;
            }
            else if (receiptType == ReceiptType.Customer)
            {
                FlagShowDiscountName = AppConfiguration.GetValue("FlagShowDiscountNameOnCustomerReceipt", false);
            }

            Utility.WriteLog(string.Format("Start to print {0}.", "Summary"), "printOrderSummary");

            RectangleF rect;
            // The block font is the DiscountFontSize setting, defaulting to the body font size,
            // enlarged by 1.3 and bold. Example: a size of 10 gives 13.
            float decimalFontSize = AppConfiguration.GetValue("DiscountFontSize", _FontBodyCustomer.Size) * 1.3f;          
            Font font = new Font(_FontBodyCustomer.FontFamily, decimalFontSize, FontStyle.Bold);
            float outStringHeight = font.GetHeight(graph);

            decimal rounded = 0;

            // The rounding amount is the ReceivedAmount of the first Rounded settlement. It feeds
            // getTotal and its own line, and Rounded settlements are left out of the payment list.
            if (this._settlement != null && this._settlement.Count > 0)
            {
                foreach (Settlement s in this._settlement)
                {
                    if (s.Type == SettlementTypeEnum.Rounded)
                    {
                        rounded = s.ReceivedAmount;
                        break;
                    }
                }
            }

            // A dashed separator opens the block; the breakdown list is built before any of it is
            // printed.
            printText(graph, "-------------------------------------------------------------------------", _FontBodyCustomer, StringAlignment.Near);
            List<string> total = new List<string>();
         
           
            string soTotal = getTotal(FlagShowDiscountName, rounded);
            string subTotal = getSubTotal(FlagShowDiscountName, FlagHasCustomerPrice, BondAmount);


            // The spending line appears only when the total and subtotal differ as text.
            // Unregistered installations show NonRegShowChar instead of the figure.
            if (soTotal != subTotal)
            {
                string outtype = string.Empty;
                if (PageWidth > 250)
                {
                    outtype = "消费金额:";
                }
                else
                    outtype = "消费:";

                if (_Register.IsReg)
                {
                    total.Add(outtype + subTotal);
                }
                else
                {
                    total.Add(outtype + this._Register.NonRegShowChar);
                }
            }

            // With customer pricing, BondAmount is printed as the member saving, and the subtotal
            // without customer price is printed as the member price.
            if (FlagHasCustomerPrice)
            {
                if (PageWidth > 250)
                {
                    total.Add("会员优惠:" + GetFormat(FlagShowDiscountName, BondAmount));
                    if (_Register.IsReg)
                    {
                        total.Add("会员特价:" + getSubTotal(FlagShowDiscountName, false, 0));
                    }
                    else
                    {
                        total.Add("会员特价:" + this._Register.NonRegShowChar);
                    }
                }
                else
                {
                    total.Add("优惠:" + GetFormat(FlagShowDiscountName, BondAmount));
                    if (_Register.IsReg)
                    {
                        total.Add("会员:" + getSubTotal(FlagShowDiscountName, false, 0));
                    }
                    else
                    {
                        total.Add("会员:" + this._Register.NonRegShowChar);
                    }
                }
            }

            // PrizeAmount is expected to be negative when present and is printed as its absolute
            // value.
            if (salesOrder.PrizeAmount < 0)
            {
                string outtype = string.Empty;
                if (PageWidth > 250)
                {
                    outtype = "分享优惠:";
                }
                else
                    outtype = "分享:";

                total.Add(outtype + GetFormat(FlagShowDiscountName, Math.Abs(salesOrder.PrizeAmount)));
            }

            // The discount name is appended only when names are shown and the order discount has a
            // positive Id. A whole-order discount gets the 全单 prefix inside the brackets.
            if (salesOrder.ShowDiscTotal > 0)
            {
                string outtype = string.Empty;
                if (PageWidth > 250)
                {
                    outtype = "折扣总额:";
                }
                else
                    outtype = "折扣:";

                string strDiscountNameInCheckoutOrder = string.Empty;
                if (FlagShowDiscountName 
                    && salesOrder.OrderDiscount != null && salesOrder.OrderDiscount.Id >0)
                {
                    if (salesOrder.DiscountWithWholeOrder)
                    {
                        strDiscountNameInCheckoutOrder = "(全单" + salesOrder.OrderDiscount.Name+")";
                    }
                    else
                        strDiscountNameInCheckoutOrder = "(" + salesOrder.OrderDiscount.Name + ")";
                }
                total.Add(outtype + getTotalDiscount(FlagShowDiscountName)+ strDiscountNameInCheckoutOrder);
            }

            if (rounded > 0)
            {
                string outtype = string.Empty;
                if (PageWidth > 250)
                {
                    outtype = "抹零金额:";
                }
                else
                    outtype = "抹零:";

                total.Add(outtype + GetFormat(FlagShowDiscountName, rounded));
            }

            // The tips labels come from settings, with built-in defaults for the long and short
            // forms.
            if (salesOrder.TipsAmount > 0)
            {
                rect = new RectangleF(0, yPos, printWidth, outStringHeight);
                string outtype = string.Empty;
                if (PageWidth > 250)
                {
                    outtype = AppConfiguration.GetValue("TipsTitleLongName", "服务小费:");
                  
                }
                else
                    outtype = AppConfiguration.GetValue("TipsTitleShortName", "小费:");
                total.Add(outtype + GetFormat(FlagShowDiscountName, salesOrder.TipsAmount));
            }

            // Each breakdown line takes one height of the bold font.
            for (int i = 0; i < total.Count; i++)
            {
                rect = new RectangleF(0, yPos, printWidth, outStringHeight);
                printText(graph, total[i], font, rect, StringAlignment.Near);
                yPos += outStringHeight;
            }

            rect = new RectangleF(0, yPos, printWidth, outStringHeight);
            string owe = string.Empty;
            if (PageWidth > 250)
            {
                owe = "应付金额:";
            }
            else
                owe = "应付:";

            // The amount due always prints, using the text from getTotal.
            printText(graph, owe + soTotal, font, rect, StringAlignment.Near);
            yPos += outStringHeight;

            decimal TotalReceived = 0;

            if (this._settlement != null && this._settlement.Count > 0)
            {
                // The payments header, the payment rows and the change are printed only when there
                // are settlements.
                printText(graph, "--------------------付款信息----------------------------------------------", this._FontBodyCustomer, StringAlignment.Near);

                List<string> lsSummary = new List<string>();

                int alignmentLine = 0;
          
                // Sorting by SettlementTypeID reorders the shared _settlement list itself, so any
                // later reader of it, printPaymentChange included, sees the sorted order.
                this._settlement.Sort(new Comparison<Settlement>(delegate(Settlement a, Settlement b) {
                    return Decimal.Compare(a.SettlementTypeID, b.SettlementTypeID);
                }));

                foreach (BELVANIA.Business.Settlement settlement in this._settlement)
                {
                    if (settlement.Type == SettlementTypeEnum.Rounded)
                        continue;

                    // A payment is the received amount plus the change amount. It is added to
                    // TotalReceived before the FlagPrintOnPaymentSummary check, so hidden payments
                    // still count toward the change.
                    decimal Payment = settlement.ChangeAmount + settlement.ReceivedAmount;
                    TotalReceived += Payment;

                    if (!(settlement.FlagPrintOnPaymentSummary))
                    {
                        continue;
                    }

                    // On-credit payments show the on-credit customer's name, falling back to the
                    // order's customer; with neither, nothing is appended.
                    string OnCreditAppended = string.Empty;
                    if (settlement.Type == SettlementTypeEnum.OnCredit)
                    {
                        if (this.salesOrder.Customer_OnCredit != null)
                        {
                            OnCreditAppended = string.Format("  ({0})", this.salesOrder.Customer_OnCredit.FullName);
                        }
                        else if (this.salesOrder.Customer != null)
                        {
                            OnCreditAppended = string.Format("  ({0})", this.salesOrder.Customer.FullName);
                        }
                    }

                    string typeName = settlement.TypeName;
                    // Settlement type 15 is relabelled when GetPayType identifies its bar code as
                    // ALIPAY.
                    if (settlement.SettlementTypeID == 15)
                    {
                        if (GetPayType(settlement.PayBarCode) == "ALIPAY")
                        {
                            typeName = "支付宝";
                        }
                    }

                    // Payments alternate between two columns. The first of each pair prints at the
                    // left without moving yPos; the second prints from half the width and then
                    // advances one line. Example: three payments print A and B on one row and C
                    // alone at the left of the next.
                    if (++alignmentLine > 1)
                    {
                        alignmentLine = 0;
                        rect = new RectangleF(printWidth / 2, yPos, printWidth, outStringHeight);
                        printText(graph, string.Format("{0}:{1}{2}",
                             typeName,
                              GetFormat(FlagShowDiscountName,Payment),
                              OnCreditAppended
                            ), font, rect, StringAlignment.Near);
                        yPos += outStringHeight;
                    }
                    else
                    {
                        rect = new RectangleF(0, yPos, printWidth, outStringHeight);
                        printText(graph, string.Format("{0}:{1}{2}",
                             typeName,
                              GetFormat(FlagShowDiscountName, Payment),
                              OnCreditAppended
                            ), font, rect, StringAlignment.Near);
                    }
                }
                // Change is the total received minus the amount due parsed from soTotal. If that
                // text does not parse, the exception is swallowed and neither the change line nor
                // the final advance happens. Example: 100.00 received against 86.50 prints change
                // 13.50 with two-decimal formatting. The advance before the change line also moves
                // past a left-column payment that has no partner.
                try
                {
                    if (soTotal.Length > 0)
                    {
                        decimal Change = TotalReceived - Convert.ToDecimal(soTotal);
                        if (Change > 0)
                        {
                            yPos += outStringHeight;
                            rect = new RectangleF(0, yPos, printWidth, outStringHeight);
                            printText(graph, string.Format("找零:{0}", GetFormat(FlagShowDiscountName, Change)), font, rect, StringAlignment.Near);
                        }

                        yPos += outStringHeight;
                    }
                }
                catch
                {
                }

                BELVANIA.Business.Utility.WriteLog("PettyDiscount", "printOrderSummary");
            }  
        }

        /// <summary>
        /// Prints the grand total from getTotal(false, 0) in the table-number font and resets xPos
        /// to leftMargin. ReceiptStyle 1 puts the current time (HH:mm) at the left and the
        /// PrintTotalName label right-aligned in a column starting a quarter across, then the total
        /// centred on the next line. Other styles draw an underline across the right half, then
        /// label and total right-aligned on one line. Either way yPos ends one table-font line
        /// below the total.
        /// </summary>
        private void printOrderTotal(Graphics graph)
        {
            Utility.WriteLog(string.Format("Start to print {0}.", "Order Total"), "Print");

            string outType = AppConfiguration.GetValue("PrintTotalName", "Total:");
            xPos = leftMargin;
            float colWidth = printWidth / 2;
            float xColTow = leftMargin + colWidth;
            float curHeight = _FontTableNumber.GetHeight(graph);
            float outStringHeight = _FontTableNumber.GetHeight(graph);
            RectangleF rect;

            if (ReceiptStyle == 1)
            {
                rect = new RectangleF(xPos, yPos, colWidth, curHeight);

                printText(graph, DateTime.Now.ToString("HH:mm"), _FontBodyCustomer, rect, StringAlignment.Near);

                rect = new RectangleF(printWidth / 4, yPos, colWidth, curHeight);
                printText(graph, outType, _FontTableNumber, rect, StringAlignment.Far);
                yPos += curHeight;

                rect = new RectangleF(0, yPos, printWidth - 10, curHeight);
                printText(graph, getTotal(false,0), _FontTableNumber, rect, StringAlignment.Center);
            }
            else
            {
                rect = new RectangleF(xColTow, yPos, colWidth + 10, _FontBodyCustomer.GetHeight(graph));
                printText(graph, "_____________________________________", _FontBodyCustomer, rect, StringAlignment.Near);
                yPos += _FontBodyCustomer.GetHeight(graph);

                rect = new RectangleF(0, yPos, printWidth - 10, curHeight);
                printText(graph, outType + "  " + getTotal(false,0), _FontTableNumber, rect, StringAlignment.Far);
            }

            yPos += curHeight;
        }

        /// <summary>
        /// Prints each settlement with its time and any change, then a balance-due line. The font
        /// comes from PaymentSummaryFontName and PaymentSummaryFontSize (default Calibri 15).
        /// On-credit customer details follow when a printed settlement was on credit. Any exception
        /// is written to the error log, and the rest of the section is skipped with yPos left where
        /// it had got to.
        /// </summary>
        private void printPaymentChange(Graphics graph)
        {
            if (!AppConfiguration.GetValue("FlagPrintPaymentChange", true))
            {
                return;
            }

            try
            {
                bool FlagShowDiscountName = false;

                if (receiptType == ReceiptType.Checkout)
                {
                    FlagShowDiscountName = FlagShowDiscountNameOnCheckOutReceipt;
                }
                else if (receiptType == ReceiptType.Customer)
                {
                    FlagShowDiscountName = AppConfiguration.GetValue("FlagShowDiscountNameOnCustomerReceipt", false);
                }

                bool FlagOnCreditOnReceipt = false;

                List<Settlement> settlement = _settlement;
                if (settlement != null && settlement.Count > 0)
                {
                    xPos = leftMargin;
                    float xPosCol2 = leftMargin + (printWidth / 2);
                  
                    // The split-line setting is read with the current field as its default, and
                    // the result is kept in the field.
                    _PaymentChangeSplitLine = AppConfiguration.GetValue("PaymentChangeSplitLine", _PaymentChangeSplitLine);

                    RectangleF rect;
                    string outType = AppConfiguration.GetValue("PrintReceivedName", " Received:");
                    string outChange = AppConfiguration.GetValue("PrintChangeName", " Tips/Change:");
                
                    string paymentSummaryFontName = "Calibri";
                    paymentSummaryFontName = AppConfiguration.GetValue("PaymentSummaryFontName", paymentSummaryFontName);
                    float paymentSummaryFontSize = 15;
                    paymentSummaryFontSize = AppConfiguration.GetValue("PaymentSummaryFontSize", paymentSummaryFontSize);
                    Font font = new Font(paymentSummaryFontName, paymentSummaryFontSize);
                    float outCurHeight = font.GetHeight(graph);

                    // The gap before the split line is the MainLineHeight setting, defaulting to
                    // one line of the summary font.
                    yPos += +AppConfiguration.GetValue("MainLineHeight", outCurHeight);
                    rect = new RectangleF(xPos, yPos, printWidth, outCurHeight + 8);
                    printText(graph, this._PaymentChangeSplitLine, font, rect, StringAlignment.Far);
                    yPos += +outCurHeight;
                    string typeName = "";
                    decimal Change = 0;
                    decimal Received = 0;
                    decimal TotalReceived = 0;
                    float xPosCol1Width = printWidth * 3 / 4;
                    float xPosCol2Width = printWidth - xPosCol1Width;
                    // Unlike printOrderSummary, TotalReceived here adds only ReceivedAmount, not
                    // change. It is summed before the print flag is checked.
                    foreach (BELVANIA.Business.Settlement settlement1 in settlement)
                    {
                        typeName = settlement1.TypeName;
                        Change = settlement1.ChangeAmount;
                        Received = settlement1.ReceivedAmount;
                        if (settlement1.Type == SettlementTypeEnum.Rounded)
                            continue;
                        TotalReceived += Received;
                        if (!(settlement1.FlagPrintOnPaymentSummary))
                        {
                            continue;
                        }
                        decimal Payment = Change + Received;

                        // Each payment row shows the type name, the settlement time in short time
                        // format in brackets, and the received plus change amount, right-aligned.
                        // A non-zero change adds a second row with the PrintChangeName label.
                        outType = string.Format("({0}):",settlement1.SettlementDateTime.ToShortTimeString());
                        rect = new RectangleF(0, yPos, printWidth, outCurHeight);
                        printText(graph, typeName + outType + " " + GetFormat(FlagShowDiscountName,Payment).ToString(), font, rect, StringAlignment.Far);
                        yPos += outCurHeight;

                        if (Change != 0)
                        {
                            rect = new RectangleF(0, yPos, printWidth, outCurHeight);
                            printText(graph, typeName + outChange + " " + GetFormat(FlagShowDiscountName, Change).ToString(), font, rect, StringAlignment.Far);
                            yPos += outCurHeight;
                        }

                        // On-credit details are requested only for on-credit settlements that also
                        // pass the print flag, because the flag check ends the iteration first.
                        if (settlement1.Type == SettlementTypeEnum.OnCredit)
                        {
                            FlagOnCreditOnReceipt = true;
                        }
                    }

                    // Outside refunds, a shortfall against ShowTotalReceived prints a balance due.
                    // Example: ShowTotalReceived 100.00 with 60.00 received prints the label
                    // followed by 40.00 with two-decimal formatting, or NonRegShowChar when
                    // unregistered.
                    if (receiptType != ReceiptType.Refund)
                    {
                        if (TotalReceived < salesOrder.ShowTotalReceived)
                        {
                            rect = new RectangleF(0, yPos, printWidth, outCurHeight);
                            printText(graph, AppConfiguration.GetValue("BalanceDueName","BalanceDue:") + " " + (_Register.IsReg ? GetFormat(FlagShowDiscountName, salesOrder.ShowTotalReceived - TotalReceived).ToString() : this._Register.NonRegShowChar), font, rect, StringAlignment.Far);
                            yPos += outCurHeight;
                        }
                    }

                }

                if (FlagOnCreditOnReceipt)
                {
                    printCustomerOnCreditInfo(graph);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Print:PaymentChange");
            }
        }

        /// <summary>
        /// Prints a signature area unless FlagPrintSignatureOnCheckoutRecipt is off. printWidth is
        /// widened to PageWidth for this and restored at the end.
        /// </summary>
        private void printSignature(Graphics graph)
        {
            if (!AppConfiguration.GetValue("FlagPrintSignatureOnCheckoutRecipt", true))
            {
                return;
            }


            float oldPrintWidth = printWidth;
            printWidth = PageWidth;

            float FontSize = _FontBodyCustomer.Size;
            FontSize = AppConfiguration.GetValue("SignatureFontSize", FontSize);
            Font font = new Font(_FontBodyCustomer.FontFamily, FontSize);
            // SignatureFormat 1 leaves four font lines of space in total (2.5 then 1.5), then
            // prints a centred underline with the CustomerRecipt.Signature caption beneath it.
            if (AppConfiguration.GetValue("SignatureFormat", 0) == 1)
            {
                float currHeight = font.GetHeight(graph);

                yPos += currHeight * 2.5f;
                string signature = "__________________________________________________________";
              

                string strsignature = AppConfiguration.GetValue("CustomerRecipt.Signature", "Signature  签名");
       
                yPos += currHeight * 1.5f;

                printText(graph, signature, font, StringAlignment.Center);
                printText(graph, strsignature, font, StringAlignment.Center);
            }
            else
            {
                // Other formats leave three lines and print one left-aligned line. The text
                // printed is the CustomerRecipt.SignatureCn setting, which replaces the
                // SignatureEn value read just before it.
                float currHeight = font.GetHeight(graph);
                yPos += currHeight * 3;
                string signature = AppConfiguration.GetValue("CustomerRecipt.SignatureEn", "Signature");
                signature = AppConfiguration.GetValue("CustomerRecipt.SignatureCn",
                "签名：______________________________________________");
                printText(graph, signature, font, StringAlignment.Near);
            }
            printWidth = oldPrintWidth;
        }

        /// <summary>
        /// Prints up to two centred receipt messages, from ReceiptMessage1 and ReceiptMessage2,
        /// each after a one-line gap. Empty messages are skipped and leave no gap. The settings are
        /// read with the current fields as defaults and stored back into _WelcomeInfo1 and
        /// _WelcomeInfo2.
        /// </summary>
        private void printWelcomeInfo(Graphics graph)
        {
            Utility.WriteLog(string.Format("Start to print {0}.", "Welcome Info"), "Print");

            _WelcomeInfo1 = AppConfiguration.GetValue("ReceiptMessage1", _WelcomeInfo1);
            _WelcomeInfo2 = AppConfiguration.GetValue("ReceiptMessage2", _WelcomeInfo2);

            // xPosItemName is moved to 1 for these lines and restored afterwards, because other
            // printing code uses it as the name column.
            float defaultXPosItemName = xPosItemName;
            xPosItemName = 1;

            float curHeight = _FontBodyCustomer.GetHeight(graph);

            if (_WelcomeInfo1 != string.Empty)
            {
                yPos += curHeight;
                printTextAlignment(graph, _WelcomeInfo1, printWidth, 20, _FontBodyCustomer, StringAlignment.Center, StringAlignment.Center);
            }
            if (_WelcomeInfo2 != string.Empty)
            {
                yPos += curHeight;
                printTextAlignment(graph, _WelcomeInfo2, printWidth, 20, _FontBodyCustomer, StringAlignment.Center, StringAlignment.Center);
            }

            xPosItemName = defaultXPosItemName;
            yPos += curHeight;
        }

        /// <summary>
        /// 打印用户积分
        /// </summary>
        /// <param name="graph"></param>
        private void printCustomerPoints(Graphics graph)
        {
            // Runs only with CustomerPointsEnabled. GetCustomerPoint loads the CustomerPoint
            // table, and only its first row is used.
            bool flagCustomerPoints = AppConfiguration.GetValue("CustomerPointsEnabled", false);
            if (flagCustomerPoints)
            {
                Utility.WriteLog(string.Format("Start to points {0}.", "Customer points"), "Print");

                salesOrder.GetCustomerPoint();
                if (salesOrder.CustomerPoint != null && salesOrder.CustomerPoint.Rows.Count > 0)
                {
                    string outstrPoints = string.Empty;

                    // With a PointsEarnedThisTime column the text starts with the points earned,
                    // otherwise with the available points. The balance is always added. The first
                    // RedeemPoints settlement adds its points and its received amount, formatted
                    // as currency in the current culture.
                    if (salesOrder.CustomerPoint.Columns.Contains("PointsEarnedThisTime"))
                    {
                        outstrPoints = string.Format("{0}:{1}", Language.Get("PointsEarned", "Points Earned"), salesOrder.CustomerPoint.Rows[0]["PointsEarnedThisTime"]);
                    }
                    else
                    {
                        outstrPoints += string.Format("  {0}:{1}", Language.Get("AvailablePoints", "Available Points"), salesOrder.CustomerPoint.Rows[0]["AvailablePoints"]);
                    }
                    outstrPoints += string.Format("  {0}:{1}", Language.Get("PointsBalance", "Points balance"), salesOrder.CustomerPoint.Rows[0]["CurrentPointsBalance"]);
                    if (this._settlement != null)
                    {
                        foreach (Settlement item in this._settlement)
                        {
                            if (item.Type == SettlementTypeEnum.RedeemPoints)
                            {
                                outstrPoints += string.Format("  {0}:{1}", Language.Get("PointsRedeemed", "Points Redeemed"), item.Points);
                                outstrPoints += string.Format("  {0}:{1:C2}", Language.Get("PointsYouhaveSave ", "You have save"), item.ReceivedAmount);
                                break;
                            }
                        }
                    }

                    // The text is left-aligned from x 1, yPos advances one body line after it, and
                    // xPosItemName is then restored.
                    float defaultXPosItemName = this.xPosItemName;
                    this.xPosItemName = 1f;
                    float curHeight = this._FontBodyCustomer.GetHeight(graph);
                    if (outstrPoints != string.Empty)
                    {
                        this.printTextAlignment(graph, outstrPoints, this.printWidth, 20f, this._FontBodyCustomer, StringAlignment.Near, StringAlignment.Near);
                    }
                    this.yPos += curHeight;
                    this.xPosItemName = defaultXPosItemName;
                }
            }
        }

    }
}
