/*
 * Draws the bodies of several receipt kinds onto a GDI+ Graphics surface: checkout receipts in a
 * compact style 3 or in styles 0 and 1, a checkout variant with a plain item list, refund slips,
 * cash in/out and on-account records, a kitchen-style item list, and the company logo. Sections
 * are drawn in call order down the page, sharing the vertical position yPos with the print
 * helpers, and style 3 advances yPos itself after drawing into explicit rectangles. Before
 * drawing, most methods reload instance flags such as _FlagPrintCheckOutCompanyLogo from
 * AppConfiguration, because later helper calls read those fields. When the order has a customer,
 * the checkout paths set each item's OldPrice from ProductPrice. They also total (OldPrice -
 * UnitPrice) * Quantity as daiJinLiang, which is passed on to the title, subtotal and summary
 * routines. printCompanyLogo keeps its permission flag and the Company object in Cache so they are
 * looked up only once.
 */
using BELVANIA.Business;
using BELVANIA.Business.GiftCardService;
using BELVANIA.Business.MTermEngine;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;


namespace BELVANIA.PrintEnginee
{
    public partial class Print
    {

        #region Print To Checkout

        /// <summary>
        /// 结算凭证。
        /// </summary>
        /// <param name="graph"></param>
        private void PrintToCheckout(Graphics graph)
        {
            // Becomes true only when the order has a customer and some item with exactly one price
            // entry carries the cached member price type ID. It then selects the member-price
            // column titles, item rows and total lines.
            bool HasMemberPrice = false;
            // Style 3 is the compact layout, and styles 0 and 1 use the second branch below. Any
            // other ReceiptStyle value draws nothing in this method.
            if (ReceiptStyle == 3)//V3
            {
                // Running total of list price minus charged price over all items. For example,
                // OldPrice 12, UnitPrice 10 and Quantity 3 add 6.
                decimal daiJinLiang = 0.00M;


                // Stays false for every receipt type except Checkout, where the configured flag
                // decides it.
                bool showDiscountName = false;//是否显示单项折扣名称
                if (receiptType == ReceiptType.Checkout)
                    showDiscountName = FlagShowDiscountNameOnCheckOutReceipt;



                RectangleF bodyRec;

                // The total lines use a bold font 1.3 times the configured DiscountFontSize, which
                // defaults to the body font size. A 10pt body font gives 13pt totals.
                float totalDisplayFontSize = AppConfiguration.GetValue("DiscountFontSize", _FontBodyCustomer.Size) * 1.3f; ;

                Font fonTotalDisplay = new Font(_FontBodyCustomer.FontFamily, totalDisplayFontSize, FontStyle.Bold);
                // This line height sizes every total row rectangle and is the step added to yPos
                // after each row.
                float totalDisplayHeight = fonTotalDisplay.GetHeight(graph);
                decimal moLingAmount = 0.00M;
                // Takes the received amount of the first settlement entry of type 10, the
                // rounding-off entry per the inline comment. The break stops at that first match,
                // and the amount stays 0 when there is no settlement or no such entry.
                if (_settlement != null && _settlement.Count > 0)
                {
                    foreach (var set in _settlement)
                    {
                        if ((int)set.Type == 10) //抹零
                        {
                            moLingAmount = set.ReceivedAmount;
                            break;
                        }
                    }
                }

                DateTime receiptDateTime = salesOrder.ReceiptDateTime;

                string receiptDateTypeNameForV3;

                // DateTimeFormat 12 gives a 12-hour clock with an AM/PM designator, 24 gives a
                // 24-hour clock, and any other value falls back to the culture's default ToString.
                // For example, 15:05 prints as "03:05:00 PM" or "15:05:00".
                switch (AppConfiguration.GetValue("DateTimeFormat", 24))
                {
                    case 12:
                        receiptDateTypeNameForV3 = receiptDateTime.ToString("yyyy-MM-dd hh:mm:ss tt");
                        break;
                    case 24:
                        receiptDateTypeNameForV3 = receiptDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        break;
                    default:
                        receiptDateTypeNameForV3 = salesOrder.ReceiptDateTime.ToString();
                        break;
                }

                // This header font is used only for the print-time line drawn below.
                float receiptHeaderNameFontSize = AppConfiguration.GetValue("ReceiptHeaderFontSize", _FontBodyCustomer.Size);
                //用于显示“打印时间”。
                Font fontReceiptHeaderName = new Font(_FontBodyCustomer.FontFamily, receiptHeaderNameFontSize);

                string receiptDateName = AppConfiguration.GetValue("PrintingDateName", "打印时间:");

                //收银条显示会员价格
                if ((salesOrder.Customer != null) && (salesOrder.Customer.ID != Guid.Empty))
                {
                    int memberPriceTypeID = 0;

                    // If the cache has no MemberPriceTypeID the ID stays 0, so then only items
                    // whose PriceTypeID is 0 count as member-priced.
                    if (Cache.ContainsKey("MemberPriceTypeID"))
                    {
                        memberPriceTypeID = Convert.ToInt32(Cache.Get("MemberPriceTypeID"));
                    }
                    foreach (var item in salesOrder.Items)
                    {
                        ProductPrice pp = new ProductPrice(item.RelatedProduct);
                        // Only products with exactly one price entry take that list price as
                        // OldPrice and can set HasMemberPrice. Products with zero or several
                        // entries get OldPrice = UnitPrice and so add nothing to daiJinLiang.
                        if (pp.Items.Count == 1)
                        {
                            item.OldPrice = pp.Items[0].Price;
                            if (memberPriceTypeID == item.PriceTypeID)
                            {
                                HasMemberPrice = true;
                            }
                        }
                        else
                        {
                            item.OldPrice = item.UnitPrice;
                        }
                        // OldPrice is written onto the item object itself, so it stays set when
                        // the item rows are printed below.
                        daiJinLiang += (item.OldPrice - item.UnitPrice) * item.Quantity;
                    }
                }


                printTableNO(graph);
                printText(graph, string.Format(@"{0}{1}", receiptDateName, receiptDateTypeNameForV3), fontReceiptHeaderName, StringAlignment.Near);

                // The column titles depend on HasMemberPrice, so member-price detection has to
                // finish before this call.
                PrintItemTitle(graph, HasMemberPrice);

                // Sort style 0 prints items in list order. Any other value prints them in reverse.
                if (AppConfiguration.GetValue("Receipt.ItemList.SortOrder.Style", 0) == 0)
                {
                    foreach (SalesOrderItem so in salesOrder.Items)
                    {
                        printItem(graph, so, _CheckOutPrintingMode, HasMemberPrice, true);
                    }
                }
                else
                {
                    // The pre-decrement visits indices Count-1 down to 0, so 3 items print as 2,
                    // 1, 0. An empty list prints nothing.
                    int I = salesOrder.Items.Count;
                    while (--I >= 0)
                    {
                        SalesOrderItem so = salesOrder.Items[I];
                        printItem(graph, so, _CheckOutPrintingMode, HasMemberPrice, true);
                    }
                }

                printText(graph, @"-------------------------------------------------------------------------", _FontBodyCustomer, StringAlignment.Near);

                // Collects the total lines, which are then drawn right-aligned, one per row, in
                // the bold totals font.
                List<string> strs = new List<string>();

                string prefix = "总计:";
                // Unregistered installs show NonRegShowChar in place of every amount.
                if (_Register.IsReg)
                {
                    strs.Add(prefix + getSubTotal(showDiscountName, HasMemberPrice, daiJinLiang));
                }
                else
                {
                    strs.Add(prefix + _Register.NonRegShowChar);
                }

                // With member pricing, three lines appear: the total, the savings equal to
                // daiJinLiang, and the member total. The member total calls getSubTotal with the
                // member flag off and a zero adjustment.
                if (HasMemberPrice)
                {
                    strs.Add(@"优惠:" + GetFormat(showDiscountName, daiJinLiang));
                    if (_Register.IsReg)
                    {
                        strs.Add(@"会员:" + getSubTotal(showDiscountName, false, 0));
                    }
                    else
                    {
                        strs.Add(@"会员:" + _Register.NonRegShowChar);
                    }
                }

                // A negative PrizeAmount is shown as its absolute value, so -5 prints as 5.
                if (salesOrder.PrizeAmount < 0)
                {
                    prefix = "分享:";
                    strs.Add(prefix + GetFormat(showDiscountName, Math.Abs(salesOrder.PrizeAmount)));
                }

                // The discount line appears only for a positive ShowDiscTotal. val is empty, so
                // nothing is appended after the amount.
                if (salesOrder.ShowDiscTotal > 0)
                {
                    prefix = @"折扣:";
                    string val = string.Empty;
                    strs.Add(prefix + getTotalDiscount(showDiscountName) + val);
                }

                // The rounding-off line appears only when the type-10 settlement amount found
                // above is positive.
                if (moLingAmount > 0)
                {
                    prefix = "抹零:";
                    strs.Add(prefix + GetFormat(showDiscountName, moLingAmount));
                }
                if (salesOrder.TipsAmount > 0)
                {
                    bodyRec = new RectangleF(0, yPos, printWidth, totalDisplayHeight);
                    // The tips label comes from configuration and defaults to the built-in Chinese
                    // label.
                    prefix = AppConfiguration.GetValue("TipsTitleShortName", "小费:");
                    strs.Add(prefix + GetFormat(showDiscountName, salesOrder.TipsAmount));
                }
                // Each row's rectangle starts at the current yPos and is totalDisplayHeight tall.
                // yPos is then advanced by that height, so the rows stack without overlapping.
                for (int i = 0; i < strs.Count; i++)
                {
                    bodyRec = new RectangleF(0, yPos, printWidth, totalDisplayHeight);
                    printText(graph, strs[i], fonTotalDisplay, bodyRec, StringAlignment.Far);
                    yPos += totalDisplayHeight;
                }
                ///************ 应付***************/
                var shoulePaid = salesOrder.ShowSubTotal;
                if (HasMemberPrice)
                {
                    shoulePaid += daiJinLiang;
                }

                // The payable line is printed only when received + gift card discount - rounding
                // differs from the expected amount. For example, subtotal 100, received 95, no
                // gift card and rounding 5 give 90, which differs from 100, so the line is
                // printed.
                var trueShoulePaid = salesOrder.ShowTotalReceived + salesOrder.GiftCardDiscountValue - moLingAmount;
                if (shoulePaid != trueShoulePaid)
                {
                    bodyRec = new RectangleF(0, yPos, printWidth, totalDisplayHeight);
                    string prefix1 = "应付:";
                    // getTotal receives the rounding amount so the payable figure can account for
                    // it.
                    string str = getTotal(showDiscountName, moLingAmount);
                    printText(graph, prefix1 + str, fonTotalDisplay, bodyRec, StringAlignment.Far);
                    yPos += totalDisplayHeight;
                }
                // In style 3, customer information is the last section this method draws.
                printCustomerInfo(graph);
            }
            // Styles 0 and 1 reload the checkout flags on every call. The company-info flag falls
            // back to its current field value instead of a fixed default.
            if (ReceiptStyle == 0 || ReceiptStyle == 1)
            {
                _FlagPrintProductName2 = AppConfiguration.GetValue("PrintProductName2Enable", true);
                _FlagPrintCheckOutCompanyLogo = AppConfiguration.GetValue("FlagPrintCheckOutCompanyLogo", false);
                _FlagPrintCheckOutCompanyInfo = AppConfiguration.GetValue("FlagPrintCheckOutCompanyInfo", _FlagPrintCheckOutCompanyInfo);
                _FlagPrintCheckOutOrderSummary = AppConfiguration.GetValue("FlagPrintCheckOutOrderSummary", false);
                _FlagPrintCheckOutWelcomeInfo = AppConfiguration.GetValue("FlagPrintCheckOutWelcomeInfo", false);

                #region 值
                bool FlagCanBePrinted;

                decimal daiJinLiang;


                #region 打印KitchenReceiptHeader
                // The header uses the kitchen header font size, default 18, in bold, and is framed
                // by two separator lines.
                if (AppConfiguration.GetValue("FlagPrintReceiptHeader", true))
                {
                    //使用和KitchenReceiptHeader相同字体的设置。
                    float kitchenReceiptHeaderFontSize;
                    kitchenReceiptHeaderFontSize = AppConfiguration.GetValue("KitchenReceiptHeaderFontSize", 18F);
                    Font fonKitchenReceiptHeader = new Font(_FontBodyCustomer.FontFamily, kitchenReceiptHeaderFontSize, FontStyle.Bold);
                    printText(graph, @"-------------------------------------------------------------------------", _FontBodyCustomer, StringAlignment.Center);
                    // On a reprint the marker is appended to the logicPrinterName field itself,
                    // and then the name is drawn.
                    if (salesOrder.FlagReceiptReprinted)
                    {
                        logicPrinterName += "(补)";
                    }
                    printText(graph, logicPrinterName, fonKitchenReceiptHeader, StringAlignment.Center);
                    printText(graph, @"-------------------------------------------------------------------------", _FontBodyCustomer, StringAlignment.Center);
                }
                #endregion

                // Style 0 prints the table number before the logo. Style 1 prints the server after
                // the company info.
                if (ReceiptStyle == 0)
                {
                    printTableNO(graph);
                }

                if (_FlagPrintCheckOutCompanyLogo)
                {
                    printCompanyLogo(graph);
                }
                if (_FlagPrintCheckOutCompanyInfo)
                {
                    printCompanyInfo(graph);
                }

                if (ReceiptStyle == 1)
                {
                    printServer(graph);
                }

                printReceiptHeader(graph);
                // daiJinLiang stays 0 unless the order summary is enabled and the order has a
                // customer.
                daiJinLiang = 0.00M;
                // The item list is drawn only when the order-summary flag is set. Without it,
                // printOrderSummary is still called, with HasMemberPrice false and 0.
                if (_FlagPrintCheckOutOrderSummary)
                {
                    _CheckOutPrintingMode = AppConfiguration.GetValue("CheckOutPrintingMode", _CheckOutPrintingMode);

                    #region 获取数量、计算qtyWidth
                    FlagCanBePrinted = false;
                    FlagCanBePrinted = AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled", FlagCanBePrinted);
                    // The base quantity column width is the width of "999", or "99999" when
                    // product units are printed with the quantity.
                    qtyWidth = FlagCanBePrinted == false ? getStringWidth("999", _FontBodyCustomer, graph) : getStringWidth("99999", _FontBodyCustomer, graph);
                    //收银条显示会员价格
                    if ((salesOrder.Customer != null) && (salesOrder.Customer.ID != Guid.Empty))
                    {
                        int memberPriceTypeID = 0;

                        if (Cache.ContainsKey("MemberPriceTypeID"))
                        {
                            memberPriceTypeID = Convert.ToInt32(Cache.Get("MemberPriceTypeID"));
                        }
                        foreach (var item in salesOrder.Items)
                        {
                            // Each item's quantity text, padded with one extra "9" (or "99" with
                            // units), is measured, and the field qtyWidth grows to the widest
                            // result. For example, quantity "12" without units is measured as
                            // "129".
                            string strQty = getItemQty(item) + (FlagCanBePrinted == false ? "9" : "99");
                            float fileLen = getStringWidth(strQty, _FontBodyCustomer, graph);
                            if (qtyWidth < fileLen)
                            {
                                qtyWidth = fileLen;
                            }
                            ProductPrice pp = new ProductPrice(item.RelatedProduct);
                            if (pp.Items.Count == 1)
                            {
                                item.OldPrice = pp.Items[0].Price;

                                if (memberPriceTypeID == item.PriceTypeID)
                                {
                                    HasMemberPrice = true;
                                }
                            }
                            else
                            {
                                item.OldPrice = item.UnitPrice;
                            }
                            daiJinLiang += (item.OldPrice - item.UnitPrice) * item.Quantity;
                        }
                    }
                    else
                    {
                        foreach (var item in salesOrder.Items)
                        {
                            string strQty = getItemQty(item) + (FlagCanBePrinted == false ? "9" : "99");
                            float fileLen = getStringWidth(strQty, _FontBodyCustomer, graph);
                            if (qtyWidth < fileLen)
                            {
                                qtyWidth = fileLen;
                            }


                        }
                    }
                    // The column titles are drawn after both qtyWidth and HasMemberPrice are
                    // final.
                    PrintItemTitle(graph, HasMemberPrice);
                    #endregion
                    #region 打印
                    // PrntCategory style 1 groups items with one header per category. Style 2
                    // splits them into food and drinks with totals. Any other value uses the plain
                    // sort-order style.
                    int printByCategory = AppConfiguration.GetValue("Receipt.ItemList.PrntCategory.Style", 0);
                    if (printByCategory == 1)
                    {
                        // The sort reorders salesOrder.Items in place, so the order stays changed
                        // for anything that later walks this list. List.Sort is not stable, so
                        // items within one category may change their relative order.
                        salesOrder.Items.Sort(delegate (SalesOrderItem a, SalesOrderItem b)
                        {
                            return a.RelatedProduct.ProductCategoryID.CompareTo(b.RelatedProduct.ProductCategoryID);
                        });
                        // Records category IDs that already have a header. Because the list is
                        // sorted by category ID, each header is printed once, directly before its
                        // items.
                        List<int> categories = new List<int>();
                        foreach (SalesOrderItem so in salesOrder.Items)
                        {
                            if (!categories.Contains(so.RelatedProduct.ProductCategoryID))
                            {
                                categories.Add(so.RelatedProduct.ProductCategoryID);
                                ProductCategory cat = new ProductCategory();
                                // The freshly constructed ProductCategory is replaced by the
                                // lookup result, and its Name goes into the header line.
                                cat = ProductCategory.GetCategoryForPos(so.RelatedProduct.ProductCategoryID);

                                printText(graph, "-----------" + cat.Name + "---------------------------", _FontBodyCustomer, StringAlignment.Near);
                            }
                            printItem(graph, so, _CheckOutPrintingMode, HasMemberPrice, false);
                        }
                    }
                    else if (printByCategory == 2)
                    {
                        salesOrder.Items.Sort(delegate (SalesOrderItem a, SalesOrderItem b)
                        {
                            return a.RelatedProduct.ProductCategoryID.CompareTo(b.RelatedProduct.ProductCategoryID);
                        });
                        List<SalesOrderItem> foods = new List<SalesOrderItem>();
                        List<SalesOrderItem> drinks = new List<SalesOrderItem>();
                        List<SalesOrderItem> others = new List<SalesOrderItem>();
                        decimal drinkQ = 0.00M;
                        decimal drinkM = 0.00M;
                        decimal foodQ = 0.00M;
                        decimal foodM = 0.00M;
                        foreach (SalesOrderItem so in salesOrder.Items)
                        {
                            ProductCategory cat = new ProductCategory();
                            cat = ProductCategory.GetCategory(so.RelatedProduct.ProductCategoryID);
                            // Category names containing the liquor or beverage characters go to
                            // drinks, and every other item goes to foods.
                            if (cat.Name.IndexOf("酒") >= 0 || cat.Name.IndexOf("饮料") >= 0)
                            {
                                drinkQ += so.Quantity;
                                drinkM += so.SalesAmount;
                                drinks.Add(so);
                            }
                            else
                            {
                                foodQ += so.Quantity;
                                foodM += so.SalesAmount;
                                foods.Add(so);
                            }
                        }
                        if (foods.Count > 0)
                        {
                            // Quantity and amount are cast to double for display, so 3.00M prints
                            // as "3".
                            printText(graph, "--------饭菜类 共 " + ((double)foodQ).ToString() + " 道 " + ((double)foodM).ToString() + "元------------------------", _FontBodyCustomer, StringAlignment.Near);
                            foreach (SalesOrderItem so in foods)
                            {
                                printItem(graph, so, _CheckOutPrintingMode, HasMemberPrice, false);
                            }
                        }
                        if (drinks.Count > 0)
                        {
                            printText(graph, "--------酒水饮料 共 " + ((double)drinkQ).ToString() + " 瓶 " + ((double)drinkM).ToString() + "元------------------------", _FontBodyCustomer, StringAlignment.Near);
                            foreach (SalesOrderItem so in drinks)
                            {
                                printItem(graph, so, _CheckOutPrintingMode, HasMemberPrice, false);
                            }
                        }
                    }
                    else
                    {
                        // Same ordering rule as the style 3 branch: list order for style 0,
                        // reverse order otherwise.
                        if (AppConfiguration.GetValue("Receipt.ItemList.SortOrder.Style", 0) == 0)
                        {
                            foreach (SalesOrderItem so in salesOrder.Items)
                            {
                                printItem(graph, so, _CheckOutPrintingMode, HasMemberPrice, false);
                            }
                        }
                        else
                        {
                            int I = salesOrder.Items.Count;
                            while (--I >= 0)
                            {
                                SalesOrderItem so = salesOrder.Items[I];
                                printItem(graph, so, _CheckOutPrintingMode, HasMemberPrice, false);
                            }
                        }
                    }
                    #endregion
                }

                // Order summary, VIP, points, signature and returned items are always drawn. The
                // welcome text and ads follow only when that flag is set.
                printOrderSummary(graph, HasMemberPrice, daiJinLiang);

                printCustomerVip(graph, _FontBodyCustomer);

                printCustomerPoints(graph);

                printSignature(graph);

                PrintRecallItems(graph);

                if (_FlagPrintCheckOutWelcomeInfo)
                {
                    printWelcomeInfo(graph);
                    PrintAds(graph);
                }

                // The flag defaults to true, so the address and phone go at the bottom only when
                // configured as false.
                if (!AppConfiguration.GetValue("FlagPrintStoreAddressAndPhoneOnTop", true))
                {
                    PrintAddressAndPhone(graph, StringAlignment.Near);
                }
                #endregion
            }


        }


        /// <summary>
        /// Follows the same sequence as the style 0/1 checkout branch but prints items in their
        /// current list order with no grouping, sorting or kitchen header. It also draws no VIP
        /// section, returned items or ads.
        /// </summary>
        private void PrintToCheckoutByCategory(System.Drawing.Graphics graph)
        {
            _FlagPrintProductName2 = AppConfiguration.GetValue("PrintProductName2Enable", true);
            _FlagPrintCheckOutCompanyLogo = AppConfiguration.GetValue("FlagPrintCheckOutCompanyLogo", false);
            _FlagPrintCheckOutCompanyInfo = AppConfiguration.GetValue("FlagPrintCheckOutCompanyInfo", _FlagPrintCheckOutCompanyInfo);
            _FlagPrintCheckOutOrderSummary = AppConfiguration.GetValue("FlagPrintCheckOutOrderSummary", false);
            _FlagPrintCheckOutWelcomeInfo = AppConfiguration.GetValue("FlagPrintCheckOutWelcomeInfo", false);

            #region 值
            bool FlagCanBePrinted;
            float fileLen;


            #endregion


            // Every style except 1 gets the table number here. Style 1 gets the server line after
            // the company info instead.
            if (ReceiptStyle != 1)
            {
                printTableNO(graph);
            }

            if (_FlagPrintCheckOutCompanyLogo)
            {
                printCompanyLogo(graph);
            }
            if (_FlagPrintCheckOutCompanyInfo)
            {
                printCompanyInfo(graph);
            }

            if (ReceiptStyle == 1)
            {
                printServer(graph);
            }

            printReceiptHeader(graph);
            bool HasMemberPrice = false;
            decimal daiJinLiang = 0.00M;
            if (_FlagPrintCheckOutOrderSummary)
            {
                _CheckOutPrintingMode = AppConfiguration.GetValue("CheckOutPrintingMode", _CheckOutPrintingMode);
                // Index for the item loop at the end of this block. It stays 0 until the widths
                // and member prices are computed.
                int I = 0;

                // Same width and member-price pass as the style 0/1 branch, using the method-level
                // fileLen.
                FlagCanBePrinted = false;
                FlagCanBePrinted = AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled", FlagCanBePrinted);
                qtyWidth = FlagCanBePrinted == false ? getStringWidth("999", _FontBodyCustomer, graph) : getStringWidth("99999", _FontBodyCustomer, graph);
                //收银条显示会员价格
                if ((salesOrder.Customer != null) && (salesOrder.Customer.ID != Guid.Empty))
                {
                    int memberPriceTypeID = 0;

                    if (Cache.ContainsKey("MemberPriceTypeID"))
                    {
                        memberPriceTypeID = Convert.ToInt32(Cache.Get("MemberPriceTypeID"));
                    }
                    foreach (var item in salesOrder.Items)
                    {
                        string strQty = getItemQty(item) + (FlagCanBePrinted == false ? "9" : "99");
                        fileLen = getStringWidth(strQty, _FontBodyCustomer, graph);
                        if (qtyWidth < fileLen)
                        {
                            qtyWidth = fileLen;
                        }
                        ProductPrice pp = new ProductPrice(item.RelatedProduct);
                        if (pp.Items.Count == 1)
                        {
                            item.OldPrice = pp.Items[0].Price;

                            if (memberPriceTypeID == item.PriceTypeID)
                            {
                                HasMemberPrice = true;
                            }
                        }
                        else
                        {
                            item.OldPrice = item.UnitPrice;
                        }
                        daiJinLiang += (item.OldPrice - item.UnitPrice) * item.Quantity;
                    }
                }
                else
                {
                    foreach (var item in salesOrder.Items)
                    {
                        string strQty = getItemQty(item) + (FlagCanBePrinted == false ? "9" : "99");
                        fileLen = getStringWidth(strQty, _FontBodyCustomer, graph);
                        if (qtyWidth < fileLen)
                        {
                            qtyWidth = fileLen;
                        }


                    }
                }

                // Prints every item once, in list order.
                while (I < salesOrder.Items.Count)
                {

                    var item = salesOrder.Items[I++];
                    printItem(graph, item, _CheckOutPrintingMode, HasMemberPrice, false);
                }
            }

            // Always drawn. HasMemberPrice and daiJinLiang keep their defaults of false and 0 when
            // the order summary is disabled.
            printOrderSummary(graph, HasMemberPrice, daiJinLiang);

            printCustomerPoints(graph);

            printSignature(graph);

            if (_FlagPrintCheckOutWelcomeInfo)
            {
                printWelcomeInfo(graph);
            }

            if (!AppConfiguration.GetValue("FlagPrintStoreAddressAndPhoneOnTop", true))
            {
                PrintAddressAndPhone(graph, StringAlignment.Near);
            }


        }

        /// <summary>
        /// 打印退项。
        /// </summary>
        /// <param name="graph"></param>
        private void PrintRecallItems(Graphics graph)
        {
            //打印退项信息
            if (AppConfiguration.GetValue("FlagPrintRecalledItem", true))
            {
                // dt stays null unless this is a Checkout receipt and the pool returns a
                // connection. Reasons can only be printed when dt is filled.
                System.Data.DataTable dt = null;

                if (receiptType == ReceiptType.Checkout)
                {
                    SqlServer SS = new SqlServer();
                    // Requests a pooled connection for the console terminal, tagged with the
                    // audit-log purpose.
                    System.Data.SqlClient.SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner
                        , "AuditLog.GetSelectReason");
                    if (conn != null)
                    {
                        SS.Connection = conn;
                        // Single quotes in the order ID are doubled before the ID is placed inside
                        // the SQL literal.
                        string salesOrderId = string.Format("{0}", salesOrder.Id).Replace("'", "''");
                        // Reads the detail GUID and comment of audit rows with LogTypeID 1 for
                        // this order.
                        SS.CmdText = string.Format("Select [SalesOrderDetailGuid],[Comment] From [dbo].[AuditLog]" +
                              " Where [LogTypeID]=1 and SalesOrderID='{0}'", salesOrderId);
                        dt = SS.GetTable();
                        SS.Dispose();
                    }
                }

                var item = new SalesOrderItem();
                // Deleted items are fetched for every receipt type, even when no reasons were
                // loaded.
                var items = item.GetSalesOrderDeletedItems(salesOrder, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);

                if (items != null && items.Count > 0)
                {
                    // Leaves a 30-unit gap before the section header.
                    yPos += 30F;
                    printText(graph, "------------------退项信息------------------", _FontBodyCustomer, StringAlignment.Center);
                    int I = 0;
                    while (I < items.Count)
                    {
                        var it = items[I++];
                        printItem(graph, it, _CheckOutPrintingMode, false, false);
                        // For each deleted item, the Comment of the first audit row whose
                        // SalesOrderDetailGuid matches the item's GUID is printed right-aligned
                        // under it. Items without a matching row get no reason line.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            var drs = dt.Select(string.Format("SalesOrderDetailGuid='{0}'", it.GUID));
                            if (drs != null && drs.Length > 0)
                            {
                                printText(graph, drs[0]["Comment"].ToString(), _FontBodyCustomer, StringAlignment.Far);
                            }
                        }
                    }

                }
            }
        }

        #endregion Print To Checkout

        #region Print To Refund
        /// <summary>
        /// 退款凭证。
        /// </summary>
        /// <param name="graph"></param>
        private void PrintToRefund(Graphics graph)
        {
            // The logo call below is unconditional here, but printCompanyLogo still checks
            // PrintStoreLogo and the receipt type itself.
            _FlagPrintCheckOutCompanyLogo = AppConfiguration.GetValue("FlagPrintCheckOutCompanyLogo", false);
            _FlagPrintCheckOutOrderSummary = AppConfiguration.GetValue("FlagPrintCheckOutOrderSummary", false);
            _FlagPrintProductName2 = AppConfiguration.GetValue("PrintProductName2Enable", true);


            printCompanyLogo(graph);

            printReceiptHeader(graph);

            string refundName = AppConfiguration.GetValue("RefundName", "Refund");
            // Builds a single synthetic line named by RefundName, priced at RefundSalesAmount with
            // quantity one. CalculateSelf runs only after the price and quantity are set.
            SalesOrderItem soItem = new SalesOrderItem();
            soItem.SetProductName(refundName, "");
            soItem.UnitPrice = salesOrder.RefundSalesAmount;
            soItem.Server = salesOrder.Server;
            soItem.Quantity = decimal.One;
            soItem.CalculateSelf();
            _CheckOutPrintingMode = AppConfiguration.GetValue("CheckOutPrintingMode", _CheckOutPrintingMode);
            printItem(graph, soItem, _CheckOutPrintingMode, false, false);

            // The summary is drawn without member pricing. Total, payment change and welcome text
            // follow in that order.
            printOrderSummary(graph, false, 0);

            printOrderTotal(graph);

            printPaymentChange(graph);

            printWelcomeInfo(graph);
        }

        #endregion Print To Refund

        #region CashinOut
        /// <summary>
        /// CashinOut记录。
        /// </summary>
        /// <param name="graph"></param>
        private void PrintToCashinout(Graphics graph)
        {
            // Nothing is printed when _Cashinout is empty.
            if (_Cashinout.Count > 0)
            {
                // The split line and header flag are reloaded, keeping the current field values as
                // defaults.
                _KitchenReceiptSplitLine = AppConfiguration.GetValue("KitchenReceiptSplitLine", _KitchenReceiptSplitLine);
                _FlagKitchenReceiptHeader = AppConfiguration.GetValue("PrintKitchenReceiptHeaderEnable", _FlagKitchenReceiptHeader);
                if (_FlagKitchenReceiptHeader)
                {
                    #region Cashinout Header

                    // With an order, the header is the table number (skipped for style 1), company
                    // info and receipt header. Without one, entry 0 is printed centered between
                    // split lines as the title.
                    if (salesOrder != null)
                    {
                        if (ReceiptStyle != 1)
                        {
                            printTableNO(graph);
                        }
                        printCompanyInfo(graph);
                    }

                    if (salesOrder != null)
                    {
                        printReceiptHeader(graph);
                    }
                    else
                    {
                        printText(graph, _KitchenReceiptSplitLine, _FontBodyCustomer, StringAlignment.Near);
                        printText(graph, _Cashinout[0], _FontBodyCustomer, StringAlignment.Center);
                        printText(graph, _KitchenReceiptSplitLine, _FontBodyCustomer, StringAlignment.Near);
                    }

                    #endregion Cashinout Header
                }

                // Starts at 1, so entry 0 is never printed as body text, even when the header is
                // disabled or an order exists. For example, ["Cash In", "Amount 50"] prints only
                // "Amount 50" as body.
                for (int I = 1; I < _Cashinout.Count; ++I)
                {
                    printText(graph, _Cashinout[I], _FontBodyCustomer, StringAlignment.Near);
                }
            }
        }

        /// <summary>
        /// 挂账凭证。
        /// </summary>
        /// <param name="graph"></param>
        private void PrintToOnAccount(Graphics graph)
        {
            // Unlike the cash in/out record, every entry, including the first, is printed as body
            // text. The title comes from OnAccountReceiptHeaderName.
            if (_Cashinout.Count > 0)
            {
                _KitchenReceiptSplitLine = AppConfiguration.GetValue("KitchenReceiptSplitLine", _KitchenReceiptSplitLine);
                _FlagKitchenReceiptHeader = AppConfiguration.GetValue("PrintKitchenReceiptHeaderEnable", _FlagKitchenReceiptHeader);
                if (_FlagKitchenReceiptHeader)
                {
                    #region Cashinout Header

                    string _OnAccountReceiptName = AppConfiguration.GetValue("OnAccountReceiptHeaderName", "OnAccount payment Receipt");
                    printText(graph, _KitchenReceiptSplitLine, _FontBodyCustomer, StringAlignment.Near);
                    printText(graph, _OnAccountReceiptName, _FontBodyCustomer, StringAlignment.Center);
                    printText(graph, _KitchenReceiptSplitLine, _FontBodyCustomer, StringAlignment.Near);

                    #endregion Cashinout Header
                }
                foreach (string info in _Cashinout)
                {
                    printText(graph, info, _FontBodyCustomer, StringAlignment.Near);
                }
            }
        }
        #endregion CashinOut

        #region ItemList
        /// <summary>
        /// 简单的商品列表。
        /// </summary>
        /// <param name="graph"></param>
        private void PrintToItemList(Graphics graph)
        {

            // The ItemListReceiptTopHeight margin is added here and again further down, giving 60
            // in total with the default of 30.
            yPos += AppConfiguration.GetValue("ItemListReceiptTopHeight", 30);
            // A Priority starting with the table-move prefix prints the table-move title and a
            // notice in the RePrintFontSize font.
            if (salesOrder != null && !string.IsNullOrEmpty(salesOrder.Priority) && salesOrder.Priority.StartsWith("移台:"))
            {
                printText(graph, "移台单", _FontTableNumber, StringAlignment.Center);
                float printPriorityFontSize = AppConfiguration.GetValue("RePrintFontSize", 20f);
                Font fontPriority = new Font(_FontBodyCustomer.FontFamily, printPriorityFontSize);
                printText(graph, "上菜请注意台号", fontPriority, StringAlignment.Center);

            }
            else
            {
                // Only the first item's deleted flag is checked. If the whole order is deleted the
                // title is the cancel label, otherwise the returned-dish label. When the first
                // item is not deleted, the logic printer name is the title.
                if (salesOrder != null
                    && salesOrder.Items.Count > 0
                    && salesOrder.Items[0].FlagBeDeleted)
                {
                    if (salesOrder.FlagBeDeleted)
                    {
                        printText(graph, "取消单", _FontTableNumber, StringAlignment.Center);

                    }
                    else
                    {
                        printText(graph, "退菜单", _FontTableNumber, StringAlignment.Center);

                    }
                }
                else
                {
                    printText(graph, logicPrinterName, _FontTableNumber, StringAlignment.Center);

                }
            }
            // Any other non-empty Priority is split on spaces, and each word is drawn centered
            // between dashes in red. For example, "A B" gives "---A---" and "---B---". _PrintColor
            // is saved and restored afterwards.
            if (salesOrder != null && !string.IsNullOrEmpty(salesOrder.Priority) && salesOrder.Priority.Length > 0 && !salesOrder.Priority.StartsWith("移台:"))
            {
                Utility.WriteLog(string.Format(@"The action is {0}.", "Priority"), "PrintToKitchen");

                float printPriorityFontSize = AppConfiguration.GetValue("RePrintFontSize", 20f);
                Font fontPriority = new Font(_FontBodyCustomer.FontFamily, printPriorityFontSize);
                string str = _PrintColor;
                _PrintColor = "red";
                string[] priorities = salesOrder.Priority.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string _str in priorities)
                {
                    string priority = string.Format("---{0}---", _str);
                    printText(graph, priority, fontPriority, StringAlignment.Center);
                }
                _PrintColor = str;
            }

          

            _FlagPrintProductName2 = AppConfiguration.GetValue("PrintProductName2Enable", true);
            _FlagPrintCheckOutCompanyInfo = AppConfiguration.GetValue("FlagPrintCheckOutCompanyInfo", false);

            _CustomerPrintingMode = AppConfiguration.GetValue("CustomerPrintingMode", _CustomerPrintingMode);

            yPos += AppConfiguration.GetValue("ItemListReceiptTopHeight", 30);

            //是否隐藏前面的信息，只显示订单列表
            var FlagHideOrderInfoOnSummaryList = true;
            // Defaults to true, which shows only the short header above the item list.
            FlagHideOrderInfoOnSummaryList = AppConfiguration.GetValue("FlagHideOrderInfoOnSummaryList", FlagHideOrderInfoOnSummaryList);

            if (FlagHideOrderInfoOnSummaryList)
            {
                // Style 1 shows the server and receipt header. Other styles show the table number
                // and a configurable split line.
                if (ReceiptStyle == 1)
                {
                    #region 餐厅名，收银机名，员工ID
                    printServer(graph);
                    printReceiptHeader(graph);
                    #endregion
                }
                else
                {
                    printTableNO(graph);
                    printText(graph, AppConfiguration.GetValue("KitchenReceiptTableNumberSplitLine", "------------------------------------------------------"), _FontBodyCustomer, StringAlignment.Near);
                }
            }
            else
            {
                // With order info shown, every style except 1 gets the table number, and all
                // styles get the receipt header.
                if (ReceiptStyle != 1)
                {
                    printTableNO(graph);
                }
                printReceiptHeader(graph);

            }



            List<SalesOrderItem> orderList1, orderList2, flagTogo;
            // devideItemsByFlagTogo fills three lists. They print as orderList2, then orderList1,
            // then flagTogo, and empty lists are skipped.
            devideItemsByFlagTogo(salesOrder, out orderList1, out flagTogo, out orderList2);
            if (orderList2.Count > 0)
            {
                printItemList(graph, orderList2);
            }
            if (orderList1.Count > 0)
            {
                printItemList(graph, orderList1);
            }
            if (flagTogo.Count > 0)
            {
                // The takeout separator is trimmed and printed only when non-empty, so a blank
                // setting leaves no line.
                _TakeoutStartSplitLine = AppConfiguration.GetValue("TakeoutStartSplitLine", _TakeoutStartSplitLine).Trim();
                if (_TakeoutStartSplitLine.Length > 0)
                {
                    printText(graph, _TakeoutStartSplitLine, _FontBodyCustomer, StringAlignment.Near);
                }
                printItemList(graph, flagTogo);
            }

            // If the content ends above KitchenReceiptLeastHeight (default 50), a gray centered
            // dashed line is drawn at that height in a 20-unit-high rectangle. yPos is not
            // advanced by it.
            float kitchenReceiptLeastHeight = AppConfiguration.GetValue("KitchenReceiptLeastHeight", 50);
            if (yPos < kitchenReceiptLeastHeight)
            {
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                RectangleF rec = new RectangleF(0, kitchenReceiptLeastHeight, printWidth, 20);
                graph.DrawString(@"---------------------------", _FontBodyCustomer, Brushes.Gray, rec, strFormat);
            }
        }
        #endregion

        #region Common
        private void printCompanyLogo(Graphics graph)
        {
            bool FlagAllowPrintCompanyLogo = false;
            // The format argument is the constant 0, so the cache key is always the same.
            string cacheCompanyLogoKey = string.Format("PrintStoreLogo.{0}", 0);
            // The PrintStoreLogo setting is read once and cached. A key cached with a null value
            // leaves the flag false.
            var cachedFlagAllowPrintCompanyLogo = Cache.Get(cacheCompanyLogoKey);
            if (Cache.ContainsKey(cacheCompanyLogoKey))
            {
                if (cachedFlagAllowPrintCompanyLogo != null)
                {
                    FlagAllowPrintCompanyLogo = Convert.ToBoolean(cachedFlagAllowPrintCompanyLogo);
                }
            }
            else
            {
                FlagAllowPrintCompanyLogo = AppConfiguration.GetValue("PrintStoreLogo", FlagAllowPrintCompanyLogo);
                Cache.Set(cacheCompanyLogoKey, FlagAllowPrintCompanyLogo);
            }

            if (!FlagAllowPrintCompanyLogo) return;
            // Only Customer, Checkout and Refund receipts draw the logo. Other types return
            // without output.
            if ((receiptType == ReceiptType.Customer) || (receiptType == ReceiptType.Checkout) || (receiptType == ReceiptType.Refund))
            {
                Utility.WriteLog(string.Format(@"Start to print {0}.", "Company Logo"), "Print");
                // The company is loaded when not cached and is cached only if found, so a missing
                // company is looked up again on the next call.
                object cachedCompany = Cache.Get("Company");
                if (cachedCompany == null)
                {
                    _Company = new Company().GetCurrentCompany();
                    if (_Company != null)
                    {
                        Cache.Set("Company", _Company);
                    }
                }
                else
                {
                    _Company = (Company)cachedCompany;
                }

                if ((_Company == null) || (_Company.Logo == null))
                {
                    Utility.WriteLog(string.Format(@"There is not logo in company table."), "print Company Logo");
                    return;
                }
                // The logo is drawn at full printWidth and at its own pixel height, so its width
                // is scaled to the paper. yPos then moves down by that height.
                float imgHeight = (float)_Company.Logo.Height;
                RectangleF logoRec = new RectangleF(this.xPos, this.yPos, printWidth, imgHeight);

                graph.DrawImage(_Company.Logo, logoRec);

                this.yPos += imgHeight;
            }
        }
        #endregion Common

    }

}
