/*
 * Draws restaurant receipts through System.Drawing printing. PrintReceipt prints a page straight
 * to a named printer. The preview methods attach the same page handler to a preview dialog or
 * control without printing. Each page goes through pd_PrintPage, which resets the margins and the
 * xPos/yPos drawing cursor. It then either sends customer receipts for a printer whose logical
 * name contains 针式 to the dot-matrix routine, or calls print, which picks a routine by
 * receiptType. The kitchen, label, recall and cancel routines share instance state (salesOrder,
 * receiptType, logicPrinterName, fonts, cursor, printWidth, _PrintColor), and several swap a
 * shared font or colour for a few lines and then restore it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Media;
using System.IO.Ports;

using BELVANIA.Data;
using BELVANIA.Business;
using System.Management;
using BELVANIA.Business.GiftCardService;


namespace BELVANIA.PrintEnginee
{
    public partial class Print
    {
        /// <summary>
        /// Prints to the given printer using whatever logicPrinterName, salesOrder and receiptType
        /// are already set on this instance. Print raises PrintPage synchronously, and because the
        /// handler never sets HasMorePages (it defaults to false), one page is produced per call.
        /// Any exception during setup or drawing is logged and reported as false rather than
        /// thrown.
        /// </summary>
        public bool PrintReceipt(string printerName)
        {
            try
            {
                PrintDocument pd = new PrintDocument();
                pd.PrinterSettings.PrinterName = printerName;
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();
                pd.Dispose();
            }
            catch (Exception ex)
            {
                //Because need to have Exception log
                string msg = " Errors:" + ex.Message;
                // The printer name is not part of the message; only a fixed tag is appended to the
                // exception text.
                PrintLog(msg + "PrintReceipt.printerName");
                return false;
            }

            return true;
        }

        #region PrintReceiptPreview
        /// <summary>
        /// Stores the logical printer name and register for the page handler and returns an unshown
        /// dialog. Nothing is drawn until the caller shows the dialog and it asks the document for
        /// pages.
        /// </summary>
        public PrintPreviewDialog PrintReceiptPreview(string LogicPrinterName, string printerName, BELVANIA.Business.GiftCardService.Register Register)
        {
            logicPrinterName = LogicPrinterName;
            _Register = Register;
            PrintPreviewDialog PrintPreview = new PrintPreviewDialog();
            PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = printerName;
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            PrintPreview.Document = pd;
            return PrintPreview;
        }

        /// <summary>
        /// Same setup as the dialog overload, but hands the document to an existing preview
        /// control. The control renders it with a preview controller, so the Mono point-unit switch
        /// in pd_PrintPage is not applied.
        /// </summary>
        public void PrintReceiptPreview(PrintPreviewControl control, string LogicPrinterName, string printerName, BELVANIA.Business.GiftCardService.Register Register)
        {
            logicPrinterName = LogicPrinterName;
            _Register = Register;
            PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = printerName;
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            control.Document = pd;
        }
        #endregion

        /// <summary>
        /// Refreshes options and fonts from configuration. Each field's current value is the
        /// fallback, so a missing key keeps whatever the field already held. The fonts created here
        /// are the ones every routine below measures and draws with.
        /// </summary>
        void init()
        {
            ReceiptStyle = Business.AppConfiguration.GetValue("ReceiptStyle", ReceiptStyle);
            ComboItemFontSize = AppConfiguration.GetValue("ComboItemFontSize", ComboItemFontSize);
            _PrinterCode = AppConfiguration.GetValue("PrinterCodeForOpenCashDrawer", _PrinterCode);
            WritePrintItemToLogFileEnabled = AppConfiguration.GetValue("WritePrintItemToLogFileEnabled", WritePrintItemToLogFileEnabled);
            _FlagPrintOrderLineNumber = AppConfiguration.GetValue("FlagPrintOrderLineNumber", _FlagPrintOrderLineNumber);
            _OrderLineNumberFiledName = AppConfiguration.GetValue("OrderLineNumberFiledName", _OrderLineNumberFiledName);
            _SplitLine = AppConfiguration.GetValue("ReceiptSplitLine", _SplitLine);
            _PrintColor = AppConfiguration.GetValue("PrintColor", _PrintColor);
            string fontName = string.Empty;
            // The 18 is overwritten before use; every font size comes from a GetValue call with
            // its own default.
            float fontSize = 18;
            fontName = AppConfiguration.GetValue("ReceiptBigFontName", "Microsoft Sans Serif");
            fontSize = AppConfiguration.GetValue("ReceiptBigFontSize", (float)15.75);
            _FontTableNumber = new Font(fontName, fontSize, FontStyle.Bold);

            fontName = AppConfiguration.GetValue("ReceiptMainFontName", "Microsoft Sans Serif");
            fontSize = AppConfiguration.GetValue("ReceiptMainFontSize", (float)9);
            _FontBodyCustomer = new Font(fontName, fontSize);
            // The label font shares the main font family but has its own size key, so label pages
            // can be sized separately from customer receipts.
            _FontBodyLabel = new Font(fontName, AppConfiguration.GetValue("LabelReceiptMainFontSize", (float)9));

            fontSize = AppConfiguration.GetValue("CustomerOrderListFontSize", (float)11);
            // Item lists reuse the main font name read just above, with a separate size.
            _FontItemList = new Font(fontName, fontSize);

            fontName = AppConfiguration.GetValue("KitchenReceiptMainFontName", "Calibri");
            fontSize = AppConfiguration.GetValue("KitchenReceiptMainFontSize", (float)17);
            // Kitchen tickets use their own family and a bold face, defaulting to Calibri 17.
            _FontBodyKitchen = new Font(fontName, fontSize, FontStyle.Bold);
        }

        /// <summary>
        /// 设置IC数据连接字符串
        /// </summary>
        public string SetICConnectionString
        {
            set { _ICConnstring = value; }
        }

        /// <summary>
        /// 设置IM数据连接字符串
        /// </summary>
        public string SetIMConnectionString
        {
            set
            {
                Language.Init(value);
                // Setting the IM string initialises the language tables and creates the SqlServer
                // helper used for print data, in that order.
                printser = new SqlServer(value);
            }
        }

        /// <summary>
        /// True only when the Mono runtime type can be loaded, which is how the page handler and
        /// DoEvents tell Mono from the Windows runtime.
        /// </summary>
        static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        // The engine pumps messages from its own thread. On Windows that thread has no windows, so the pump
        // does nothing; Mono's X11 driver is one for all threads, and pumping it here races the UI thread
        // (a native crash), so under Mono this thread does not pump.
        static void DoEvents()
        {
            if (!OnMono) Application.DoEvents();
        }

        /// <summary>
        /// Library entry point for each page. It logs the printer's hard margins, adjusts the page
        /// unit for real Mono print jobs, and delegates to the Graphics overload so the same
        /// drawing code serves printing and preview.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Utility.WriteLog("HardMarginX:" + e.PageSettings.HardMarginX + "  HardMarginY:" + e.PageSettings.HardMarginY, "PrintReceipt.PrintDocument.pd_PrintPage");
            // Mono's libgdiplus places a printed page's text in points whatever the page unit, but clips each
            // DrawString rectangle in the page unit (1/100 inch), which drops every line below the first;
            // in points the two agree. Previews draw on a bitmap and keep the page unit.
            if (OnMono && !((PrintDocument)sender).PrintController.IsPreview)
                e.Graphics.PageUnit = GraphicsUnit.Point;
            pd_PrintPage(e.Graphics);
        }

        /// <summary>
        /// Starts every page from a clean cursor. The 2-unit margin on each side leaves printWidth
        /// = PageWidth - 4, for example 276 - 4 = 272. LabelPageHeight is reset to a large value
        /// and only PrintToLabel narrows it to the configured label height.
        /// </summary>
        void pd_PrintPage(Graphics g)
        {
            Utility.WriteLog("Graphics g", "PrintReceipt.PrintDocument.pd_PrintPage");
            leftMargin = topMargin = 2;//设定边距
            xPos = leftMargin;
            yPos = topMargin;
            printWidth = PageWidth - leftMargin * 2;//可打印区域宽度
            LabelPageHeight = 500000;
            // ReceiptStyle is re-read per page, so a configuration change takes effect on the next
            // print without calling init.
            ReceiptStyle = Business.AppConfiguration.GetValue("ReceiptStyle", ReceiptStyle);
            Utility.WriteLog("ReceiptStyle:" + ReceiptStyle + "." + logicPrinterName, "PrintReceipt.PrintDocument.pd_PrintPage");

            // Only customer receipts are diverted by name. Kitchen, checkout and other types on a
            // printer whose logical name contains 针式 still go through print.
            if (receiptType == ReceiptType.Customer && logicPrinterName.IndexOf("针式") >= 0)
            {
                PrintToCustomerByDotMatrixPrinter(g);
            }
            else
            {
                print(g);
            }
        }

        /// <summary>
        /// Draws optional banners, logs the order, sizes the quantity and price columns, then calls
        /// the routine for the current receiptType. Types with no case draw only the banners.
        /// </summary>
        private void print(Graphics graph)
        {
            Utility.WriteLog(string.Format("Start to print Receipt {0}.", receiptType.ToString()), "Print");
            #region Print Sales Type
            // The takeaway banner needs three conditions: the common OrderStyle equals 8 (default
            // 2), the order is delivery or takeaway, and a per-type flag is set. For example, a
            // kitchen receipt reads FlagPrintQuickMealDeliveryTitle.Kitchen.
            if (BELVANIA.Business.AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) == 8)
            {
                if (salesOrder != null && (salesOrder.OrderDispatchType == SalesOrderDispatchType.Delivery || salesOrder.OrderDispatchType == SalesOrderDispatchType.TakeAway))
                {
                    if (BELVANIA.Business.AppConfiguration.GetValue("FlagPrintQuickMealDeliveryTitle." + this.receiptType.ToString(), false))
                    {
                        Font TakeoutFont = new Font(_FontBodyCustomer.FontFamily, 20, FontStyle.Bold);
                        // The colour is carried in the shared _PrintColor field rather than passed
                        // to printText, so it is saved, switched to red for this line and
                        // restored; otherwise later lines would stay red.
                        string Takeoutfont_PrintColor = _PrintColor;
                        _PrintColor = "red";
                        printText(graph, "外卖", TakeoutFont, StringAlignment.Far);
                        _PrintColor = Takeoutfont_PrintColor;
                    }
                }
            }
            #endregion

            // When a backup printer is used, three centred red lines tell staff to take the slip
            // to logicPrinterName and check that printer.
            if (BackupPrinterWarningMessage.Length > 0)
            {
                Font warningFont = new Font(_FontBodyCustomer.FontFamily, 14);
                string WarningFontColor = _PrintColor;
                _PrintColor = "red";
                printText(graph, BackupPrinterWarningMessage, warningFont, StringAlignment.Center);
                printText(graph, "请把此单送到 " + logicPrinterName, warningFont, StringAlignment.Center);
                printText(graph, "并检查 " + logicPrinterName + " 打印机", warningFont, StringAlignment.Center);
                _PrintColor = WarningFontColor;
            }

            // A cost centre of -1 marks a training order. It gets a 20-point red banner whose text
            // can be replaced through the TrainingHeader key.
            if (salesOrder != null && salesOrder.CostCentreID == -1)
            {
                string Trainingtext = "TRAINING [訓練]";
                Trainingtext = AppConfiguration.GetValue("TrainingHeader", Trainingtext);
                Font TraingingFontSize = new Font(_FontBodyCustomer.FontFamily, 20);
                string TrainingPrintColor = _PrintColor;
                _PrintColor = "red";
                printText(graph, Trainingtext, TraingingFontSize, StringAlignment.Center);
                _PrintColor = TrainingPrintColor;
            }

            bool PrintProductUnitToReceiptEnabled = false;
            PrintProductUnitToReceiptEnabled = AppConfiguration.GetValue("PrintProductUnitToReceiptEnabled", PrintProductUnitToReceiptEnabled);
            decimal amount = 0;

            PrintLog("");
            PrintLog("ReceiptType=" + receiptType.ToString());

            if (salesOrder != null)
            {
                if (salesOrder.RelatedTable != null)
                {
                    PrintLog("table=" + salesOrder.RelatedTable.Name.ToString());
                }

                PrintLog("OrderID=" + salesOrder.Id.ToString());

                foreach (SalesOrderItem item in salesOrder.Items)
                {
                    PrintLog(item);
                }
                // The receipt time is stamped here, before any drawing. printKitchenBottom prints
                // this value as the pickup or delivery time, so that time equals the moment of
                // printing.
                salesOrder.ReceiptDateTime = DateTime.Now;
            }
            PrintLog("");

            // The quantity column is as wide as "9999" when units are printed, otherwise as wide
            // as "99", both measured in the kitchen font. Kitchen tickets with prices may widen it
            // further below.
            float testW = getStringWidth("9999", _FontBodyKitchen, graph);
            float testW2 = getStringWidth("99", _FontBodyKitchen, graph);
            qtyWidth = PrintProductUnitToReceiptEnabled ? testW : testW2;

            switch (receiptType)
            {
                case ReceiptType.Kitchen:
                    #region just deal with repeat print
                    // Kitchen tickets are tracked by numeric barcode in Printed. A barcode already
                    // present means this ticket was printed before, so a note with the earlier
                    // time and a duplicate warning is appended to Priority. printKitchenHeader
                    // then shows it in red.
                    int barcode = 0;
                    // A non-numeric or non-positive _BarCode leaves barcode at 0 or below, which
                    // never triggers the warning. Key 0 is still recorded the first time it is
                    // seen.
                    int.TryParse(_BarCode, out barcode);
                    if (barcode > 0 && Printed.ContainsKey(barcode)) {
                        if (salesOrder.Items.Count > 0)
                        {
                            PrintLog((salesOrder.RelatedTable != null ? salesOrder.RelatedTable.Name : "") + " 有重印..." + salesOrder.Items[0].ProductName);
                        }
                        else 
                        {
                            PrintLog(" 有重印...");
                        }
                        
                        // Priority is later split on spaces, so this text becomes several header
                        // lines. The date and the time of the earlier print land on separate lines
                        // because the format contains a space.
                        salesOrder.Priority += " 上次印:" + Printed[barcode].ToString("yyyy-MM-dd HH:mm:ss");
                        salesOrder.Priority += " 网络原因重印此单 注意是否重复！！！";
                    }
                    if (!Printed.ContainsKey(barcode)) {
                        Printed.Add(barcode, DateTime.Now);
                    }
                    #endregion
                    // With kitchen prices on, priceWidth fits the highest unit price, and qtyWidth
                    // grows to the widest kitchen product name. That keeps the name column from
                    // overlapping the price. With prices off, priceWidth is 0 and all width goes
                    // to the item text.
                    if (AppConfiguration.GetValue("FlagPrintPriceOnKitchenReceipt", false))
                    {
                        if (salesOrder != null && salesOrder.Items != null && salesOrder.Items.Count > 0)
                        {
                            foreach (SalesOrderItem item in salesOrder.Items)
                            {
                                if (item.UnitPrice > amount)
                                {
                                    amount = item.UnitPrice;
                                }
                                // 厨房单可以打印中文，为了更好的排版，故调整排版时，选字体大小时要按照中文的变化选择来调整
                                string kitName = getKitchenPrintName(item);
                                float singlewidth = getStringWidth(kitName, _FontBodyKitchen, graph);
                                if (qtyWidth < singlewidth)
                                {
                                    qtyWidth = singlewidth ;
                                }
                            }
                        }
                        // The amount goes through double so trailing decimal zeros are dropped
                        // before measuring. For example, 12.50m becomes "￥12.5", which gives a
                        // slightly narrower column than "￥12.50".
                        priceWidth = getStringWidth("￥" + Convert.ToDouble(amount).ToString(), _FontBodyCustomer, graph);
                    }
                    else
                    {
                        priceWidth = 0;
                    }

                    PrintToKitchen(graph);
                    break;
                case ReceiptType.Customer:
                    if (salesOrder != null && salesOrder.Items != null && salesOrder.Items.Count > 0)
                    {
                        foreach (SalesOrderItem item in salesOrder.Items)
                        {
                            // Customer, checkout, cancel and item-list receipts size the price
                            // column from the largest line SalesAmount rather than UnitPrice.
                            if (item.SalesAmount > amount)
                            {
                                amount = item.SalesAmount;
                            }
                        }
                    }
                    priceWidth = getStringWidth("￥" + Convert.ToDouble(amount).ToString(), _FontBodyCustomer, graph);
                    PrintToCustomer(graph);
                    break;
                case ReceiptType.Checkout:
                    if (salesOrder != null && salesOrder.Items != null && salesOrder.Items.Count > 0)
                    {
                        foreach (SalesOrderItem item in salesOrder.Items)
                        {
                            if (item.SalesAmount > amount)
                            {
                                amount = item.SalesAmount;
                            }
                        }
                    }
                    priceWidth = getStringWidth("￥" + Convert.ToDouble(amount).ToString(), _FontBodyCustomer, graph);
                    PrintToCheckout(graph);
                    break;
                // Recall, refund, cash in/out and on-account receipts do not recompute priceWidth
                // here, so they draw with the value left in the field.
                case ReceiptType.RecallItem:
                    RecallToKitchen(graph);
                    break;
                case ReceiptType.Refund:
                    PrintToRefund(graph);
                    break;
                case ReceiptType.Cashinout:
                    PrintToCashinout(graph);
                    break;
                case ReceiptType.CancelOrder:
                    if (salesOrder != null && salesOrder.Items != null && salesOrder.Items.Count > 0)
                    {
                        foreach (SalesOrderItem item in salesOrder.Items)
                        {
                            if (item.SalesAmount > amount)
                            {
                                amount = item.SalesAmount;
                            }
                        }
                        // The order is marked deleted before the cancel slip is drawn, and only
                        // when it has items.
                        salesOrder.FlagBeDeleted = true;
                    }
                    priceWidth = getStringWidth("￥" + Convert.ToDouble(amount).ToString(), _FontBodyCustomer, graph);
                    CancellingOrder(graph);
                    break;
                case ReceiptType.OnAccount:
                    PrintToOnAccount(graph);
                    break;
                case ReceiptType.ItemList:
                    if (salesOrder != null && salesOrder.Items != null && salesOrder.Items.Count > 0)
                    {
                        foreach (SalesOrderItem item in salesOrder.Items)
                        {
                            if (item.SalesAmount > amount)
                            {
                                amount = item.SalesAmount;
                            }
                        }
                    }
                    priceWidth = getStringWidth("￥" + Convert.ToDouble(amount).ToString(), _FontBodyCustomer, graph);
                    PrintToItemList(graph);
                    break;
            }

            Utility.WriteLog("Print action ends. " + receiptType.ToString(), "Print");
        }

        /// <summary>
        /// Splits the order into normal, to-go and label items. If any label items exist, the page
        /// is drawn as a label and the other items are not drawn on this page. An order with no
        /// normal or to-go items returns before drawing anything, leaving the page blank.
        /// </summary>
        private void PrintToKitchen(Graphics graph)
        {
            List<SalesOrderItem> items, togoItems, labelItems;
            devideItemsByFlagTogo(salesOrder, out items, out togoItems, out labelItems);
            if (labelItems.Count > 0)
            {
                PrintToLabel(graph, labelItems);
            }
            else
            {
                if (items.Count == 0 && togoItems.Count == 0)
                {
                    return;
                }

                //Playing sound when customer orders.
                if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
                {
                    SystemSounds.Exclamation.Play();
                }
                // Top padding before the header defaults to 30 units.
                yPos += AppConfiguration.GetValue("KitchenReceiptTopHeight", 30);
                // One flag decides whether the time, server and terminal block goes above the
                // items or below the total.
                bool flagKitchenReceiptInfomationPrintOnTop = AppConfiguration.GetValue("KitchenReceiptInfomationPrintOnTop", true);

                printKitchenHeader(graph);

                if (flagKitchenReceiptInfomationPrintOnTop)
                {
                    printKitchenBottom(graph);
                }

                // The table-number separator is drawn across the full PageWidth, ignoring the
                // margins, and printWidth is restored afterwards for the item columns.
                float savedPrintWidth = printWidth;
                printWidth = PageWidth;
                string kitchenReceiptTableNumberSplitLine = AppConfiguration.GetValue("KitchenReceiptTableNumberSplitLine", "------------------------------------------------------");
                // A separator of zero or one character is treated as switched off. In that case
                // one blank line of body height is added instead, unless that is disabled too.
                if (kitchenReceiptTableNumberSplitLine.Length > 1)
                {
                    printText(graph, kitchenReceiptTableNumberSplitLine, _FontBodyCustomer, StringAlignment.Near);
                }
                else if (AppConfiguration.GetValue("FlagPrintBlankLineBetweenTableNumberAndProduct", true))
                {
                    yPos += _FontBodyCustomer.GetHeight(graph);
                }
                printWidth = savedPrintWidth;

                printAllItem(graph, items, togoItems);

                if (AppConfiguration.GetValue("FlagPrintAmountOnKitchenReceipt", true))
                {
                    string totalText = string.Format("合计：￥{0}", Convert.ToDouble(salesOrder.ShowTotalReceived));
                    // The total is right-aligned in a box 22 units narrower than the print width.
                    // This pulls it in from the right edge; the total comes from
                    // ShowTotalReceived.
                    float totalWidth = printWidth - 22;
                    RectangleF totalRect = new RectangleF(xPos, yPos, totalWidth, _FontBodyCustomer.GetHeight(graph));
                    printText(graph, totalText, _FontBodyCustomer, totalRect, StringAlignment.Far);
                }

                if (!flagKitchenReceiptInfomationPrintOnTop)
                {
                    printKitchenBottom(graph);
                }

                // Customer details are printed when the common OrderStyle is 8 (default 8 here) or
                // the order is takeaway or delivery, and the kitchen flag allows it.
                if (BELVANIA.Business.AppConfiguration.Commom.Function.GetValue("OrderStyle", 8) == 8
                    || salesOrder.OrderDispatchType == SalesOrderDispatchType.TakeAway
                    || salesOrder.OrderDispatchType == SalesOrderDispatchType.Delivery)
                {
                    if (AppConfiguration.GetValue("FlagPrintCustomerInfoOnKitchenRecipt", true))
                    {
                        printCustomerInfo(graph);
                    }
                }
            }
        }

        /// <summary>
        /// Lays out one label page. It resizes PageWidth and LabelPageHeight from configuration and
        /// prints the header, table number, optional info block, items and customer info in the
        /// same order as a kitchen ticket.
        /// </summary>
        private void PrintToLabel(Graphics graph, List<SalesOrderItem> labels)
        {
            if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))//Playing sound when customer orders.
            {
                SystemSounds.Exclamation.Play();
            }
            yPos += AppConfiguration.GetValue("LabelReceiptTopHeight", 5);

            // Configured sizes are multiplied by 276 and divided by 80 in float arithmetic. For
            // example, a width of 40 gives 40 * 276 / 80 = 138 units, and a height of 30 gives
            // 103.5.
            PageWidth = AppConfiguration.GetValue("LabelPageWidth", 40f) * 276/80;
            LabelPageHeight = AppConfiguration.GetValue("LabelPageHeight", 30f) * 276 / 80;
            bool flagLabelReceiptInfomationPrintOnTop = AppConfiguration.GetValue("LabelReceiptInfomationPrintOnTop", true);
            string kitchenReceiptTableNumberSplitLine = AppConfiguration.GetValue("LabelReceiptTableNumberSplitLine", "------------------------------------------------------");
            bool FlagPrintCustomerInfoOnLabelRecipt = AppConfiguration.GetValue("FlagPrintCustomerInfoOnLabelRecipt", true);

            printWidth = PageWidth;

            printLabelHeader(graph);
            printLabelTableNO(graph);

            if (flagLabelReceiptInfomationPrintOnTop)
            {
                printLabelBottom(graph);
            }

            // Here the separator must be longer than five characters to be drawn; shorter values
            // simply omit it.
            if (kitchenReceiptTableNumberSplitLine.Length > 5)
            {
                printText(graph, kitchenReceiptTableNumberSplitLine, _FontBodyLabel, StringAlignment.Near);
            }

            printAllItem(graph, labels);

            if (!flagLabelReceiptInfomationPrintOnTop)
            {
                printLabelBottom(graph);
            }

            if (BELVANIA.Business.AppConfiguration.Commom.Function.GetValue("OrderStyle", 8) == 8
                || salesOrder.OrderDispatchType == SalesOrderDispatchType.TakeAway
                || salesOrder.OrderDispatchType == SalesOrderDispatchType.Delivery)
            {
                if (FlagPrintCustomerInfoOnLabelRecipt)
                {
                    printLabelCustomerInfo(graph);
                }

            }

            //Footer (KP)
            StringFormat f = new StringFormat();
            f.Alignment = StringAlignment.Near;
            // The footer is placed at the label height itself, not at the cursor, so a gray dot is
            // drawn at the bottom of the configured label however little text came before it.
            RectangleF rf = new RectangleF(0, LabelPageHeight, printWidth, 10);
            graph.DrawString(".", _FontBodyLabel, Brushes.Gray, rf, f);
        }

        /// <summary>
        /// A null item, or a PrinterID with no Printer record, counts as not a label printer.
        /// </summary>
        private bool IsLabelPrinter(SalesOrderItem item)
        {
            if (item == null) return false;
            Printer printO = Printer.Get(item.PrinterID);
            if (printO != null)
            {
                return IsLabelPrinter(printO.Name);
            }
            return false;
        }


        /// <summary>
        /// Decided purely by name: any printer whose name contains 标签 or 条码 is treated as a label
        /// printer.
        /// </summary>
        private bool IsLabelPrinter(string printername)
        {
            if (printername.IndexOf("标签") >= 0 || printername.IndexOf("条码") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prints a recall slip for the single item in _Item. Label printers get nothing. Otherwise
        /// it draws a heading, the kitchen header and info block, and the item between two recall
        /// separators in a struck-out kitchen font.
        /// </summary>
        private void RecallToKitchen(Graphics graph)
        {
            if (_Item == null) return;

            //query printer name with printer ID (from _item.PrinterID)
            if (IsLabelPrinter(_Item))//IF barcode printer , just don't print
            {
            }
            else
            {
                //Playing sound when Recall Item.
                if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
                {
                    SystemSounds.Exclamation.Play();
                }

                string font = string.Empty;
                float fontsize = 0;
                // Font name, size and separator are read from configuration once and then served
                // from Cache under keys ending in ".0". Later recalls reuse the cached values even
                // if configuration changes. A cached null leaves the local default in place.
                string Cachekey = string.Format("KitchenReceiptMainFontName.{0}", 0);
                var o = Cache.Get(Cachekey);
                if (Cache.ContainsKey(Cachekey))
                {
                    if (o != null)
                    {
                        font = Convert.ToString(o);
                    }
                }
                else
                {
                    font = AppConfiguration.GetValue("KitchenReceiptMainFontName", "Calibri");
                    Cache.Set(Cachekey, font);
                }

                Cachekey = string.Format("KitchenReceiptMainFontSize.{0}", 0);
                o = Cache.Get(Cachekey);
                if (Cache.ContainsKey(Cachekey))
                {
                    if (o != null)
                    {
                        fontsize = (float)o;
                    }
                }
                else
                {
                    fontsize = AppConfiguration.GetValue("KitchenReceiptMainFontSize", (float)17);
                    Cache.Set(Cachekey, fontsize);
                }
                // The shared kitchen font is swapped for a strikeout version so printItemKitchen
                // draws the recalled item crossed out. It is restored at the end so later kitchen
                // tickets print normally.
                Font tempKitchenFont = _FontBodyKitchen;
                _FontBodyKitchen = new Font(font, fontsize, FontStyle.Strikeout);

                Cachekey = string.Format("RecallSplitLine.{0}", 0);
                o = Cache.Get(Cachekey);
                if (Cache.ContainsKey(Cachekey))
                {
                    if (o != null)
                    {
                        _RecallSplitLine = Convert.ToString(o);
                    }
                }
                else
                {
                    _RecallSplitLine = AppConfiguration.GetValue("RecallSplitLine", _RecallSplitLine);
                    Cache.Set(Cachekey, _RecallSplitLine);
                }

                float headerFontSize = AppConfiguration.GetValue("KitchenReceiptHeaderFontSize", (float)18);
                Font headerFont = new Font(_FontBodyCustomer.FontFamily, headerFontSize, FontStyle.Bold);
                printText(graph, "退菜单", headerFont, StringAlignment.Center);

                if (_Item != null)
                {
                    // The deleting user's ID is copied onto the order before the header and info
                    // block are drawn.
                    salesOrder.ActionUserID = _Item.DeletedUserID;
                }
                printKitchenHeader(graph);
                printKitchenBottom(graph);
                printText(graph, string.Format(" {0}", _RecallSplitLine), _FontBodyKitchen, StringAlignment.Near);
                // The quantity comes from getItemQty and the last argument is fixed at 1, the same
                // call shape used for each item of a cancelled order.
                printItemKitchen(graph, _FontBodyKitchen, _Item, getItemQty(_Item), 1);
                printText(graph, string.Format(" {0}", _RecallSplitLine), _FontBodyKitchen, StringAlignment.Near);
                _FontBodyKitchen = tempKitchenFont;

                //Playing sound when customer orders.
                if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
                {
                    SystemSounds.Exclamation.Play();
                }
            }
        }

        /// <summary>
        /// Prints a cancellation slip listing every item of the order in strikeout. Printers whose
        /// logical name marks them as label printers are skipped entirely.
        /// </summary>
        private void CancellingOrder(Graphics graph)
        {
            if (this.IsLabelPrinter(this.logicPrinterName)) return; 

            //Playing sound when customer orders.
            if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
            {
                SystemSounds.Exclamation.Play();
            }
            Utility.WriteLog(string.Format("The action is {0}.", "CancellingOrder"), "Print");
            _RecallSplitLine = AppConfiguration.GetValue("RecallSplitLine", _RecallSplitLine);
            printText(graph, _RePrintSplitLine, _FontBodyCustomer, StringAlignment.Near);
            // The heading names the managing user from salesOrder.ManageUser and is framed by the
            // reprint separator above and below.
            printText(graph, "取消单[" + salesOrder.ManageUser.FullName + "]", _FontBodyCustomer, StringAlignment.Center);
            printText(graph, _RePrintSplitLine, _FontBodyCustomer, StringAlignment.Near);
            // The product-name and customer-printing options are re-read before items are drawn,
            // so printItemKitchen uses current settings for this slip.
            _FlagPrintProductName2 = AppConfiguration.GetValue("PrintProductName2Enable", true);
            _CustomerPrintingMode = AppConfiguration.GetValue("CustomerPrintingMode", _CustomerPrintingMode);

            printKitchenHeader(graph);

            printKitchenBottom(graph);
            Font tempFont = _FontBodyCustomer;
            // The shared customer font is swapped for a strikeout copy of the same family and
            // size, passed to printItemKitchen for each item, then restored.
            _FontBodyCustomer = new Font(_FontBodyCustomer.FontFamily, _FontBodyCustomer.Size, FontStyle.Strikeout);

            foreach (SalesOrderItem item in salesOrder.Items)
            {
                printItemKitchen(graph, _FontBodyCustomer, item, getItemQty(item), 1);
            }

            _FontBodyCustomer = tempFont;

            //Playing sound when customer orders.
            if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
            {
                SystemSounds.Exclamation.Play();
            }
        }

        /// <summary>
        /// Draws the kitchen header block: optional separator and title, red reprint and priority
        /// banners, the closing separator and then the table number. The opening separator appears
        /// only when the header is enabled or the order is reprinted or has a priority; the closing
        /// one is always drawn.
        /// </summary>
        private void printKitchenHeader(Graphics graph)
        {
            Utility.WriteLog(string.Format("Start to print {0}.", "Header"), "Print");
            _KitchenReceiptSplitLine = AppConfiguration.GetValue("KitchenReceiptSplitLine", _KitchenReceiptSplitLine);
            _FlagKitchenReceiptHeader = AppConfiguration.GetValue("PrintKitchenReceiptHeaderEnable", _FlagKitchenReceiptHeader);
            float headerFontSizek = _FontBodyCustomer.Size;//
            headerFontSizek = AppConfiguration.GetValue("KitchenHeaderFontSize", headerFontSizek);
            Font headerFontk = new Font(_FontBodyCustomer.FontFamily, headerFontSizek);

            // && binds tighter than ||, so this reads: header enabled, or (an order exists and has
            // a priority or is a reprint).
            if (_FlagKitchenReceiptHeader || salesOrder != null && (!string.IsNullOrEmpty(salesOrder.Priority) || salesOrder.FlagReprinted))
            {
               
                printText(graph, _KitchenReceiptSplitLine, headerFontk, StringAlignment.Near);

                if (_FlagKitchenReceiptHeader)//Print Kitchen Printer Name on Header
                {
             
                    float headerFontSize = AppConfiguration.GetValue("KitchenReceiptHeaderFontSize", (float)18);
                    Font headerFont = new Font(_FontBodyCustomer.FontFamily, headerFontSize, FontStyle.Bold);
                    // The title is the logical printer name, with " - " and PrintNumber appended
                    // when one is set. For example, a PrintNumber of "2" gives "<name> - 2".
                    string title = logicPrinterName;
                    if (PrintNumber.Length>0)
                        title += " - " + PrintNumber;
                    printText(graph, title, headerFont, StringAlignment.Center);

                }
            }
            if (salesOrder != null && salesOrder.FlagReprinted)
            {
                Utility.WriteLog(string.Format("The action is {0}.", "REPRINT"), "PrintToKitchen");
                string RePrintName = AppConfiguration.GetValue("RePrintName", "REPRINT");
                // The reprint label is framed as ---label--- and drawn centred in red at
                // RePrintFontSize, default 20.
                RePrintName = string.Format("---{0}---", RePrintName);
                float RePrinFontSize = AppConfiguration.GetValue("RePrintFontSize", (float)20);
                Font RePritfint = new Font(_FontBodyCustomer.FontFamily, RePrinFontSize);
                string RePrintColor = _PrintColor;

                _PrintColor = "red";
                printText(graph, RePrintName, RePritfint, StringAlignment.Center);
                _PrintColor = RePrintColor;
            }
            if (salesOrder != null && !string.IsNullOrEmpty(salesOrder.Priority))
            {
                Utility.WriteLog(string.Format("The action is {0}.", "Priority"), "PrintToKitchen");
                // Priority banners use the same RePrintFontSize key as the reprint banner, so both
                // share one size.
                float PriorityFontSize = AppConfiguration.GetValue("RePrintFontSize", (float)20);
                Font PriorityFinit = new Font(_FontBodyCustomer.FontFamily, PriorityFontSize);
                string PriorityColor = _PrintColor;
                _PrintColor = "red";
                // Each space-separated word of Priority gets its own centred red line. For
                // example, "急 重印" prints "---急---" and "---重印---" on two lines, and repeated
                // spaces produce no empty lines.
                string[] priorityLst = salesOrder.Priority.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string priority in priorityLst)
                {
                    string priorityTips = string.Format("---{0}---", priority);
                    printText(graph, priorityTips, PriorityFinit, StringAlignment.Center);
                }
                _PrintColor = PriorityColor;
            }

            printText(graph, _KitchenReceiptSplitLine, headerFontk, StringAlignment.Near);

            printTableNO(graph);
        }

        /// <summary>
        /// Label counterpart of the kitchen header. It uses its own keys, falls back to the kitchen
        /// separator and label font size, and draws nothing unless LabelReceiptHeaderEnable is true
        /// (default false).
        /// </summary>
        private void printLabelHeader(Graphics graph)//for new label printer
        {
            Utility.WriteLog(string.Format("Start to print Label {0}.", "Header"), "Print");
            string kitchenReceiptSplitLine = AppConfiguration.GetValue("LabelReceiptSplitLine", _KitchenReceiptSplitLine);
            bool FlagLabelReceiptHeader = AppConfiguration.GetValue("LabelReceiptHeaderEnable", false);
            float headerFontSizek = AppConfiguration.GetValue("LabelHeaderFontSize", _FontBodyLabel.Size);
            Font headerFontk = new Font(_FontBodyLabel.FontFamily, headerFontSizek);

            if (FlagLabelReceiptHeader)
            {
                printText(graph, kitchenReceiptSplitLine, headerFontk, StringAlignment.Near);

                //Print Kitchen Printer Name on Header
                Font headerFont = new Font(_FontBodyLabel.FontFamily, headerFontSizek, FontStyle.Bold);
                string title = logicPrinterName;
                if (PrintNumber.Length > 0)
                    title += " - " + PrintNumber;
                printText(graph, title, headerFont, StringAlignment.Center);

                printText(graph, kitchenReceiptSplitLine, headerFontk, StringAlignment.Near);
            }
        }

        /// <summary>
        /// Draws the info block: print time, a pickup or delivery time for takeaway or delivery
        /// orders, and a line with the order number, server and terminal. It dereferences
        /// salesOrder directly, so it is only called when an order is present.
        /// </summary>
        private void printKitchenBottom(Graphics graph)
        {
            Utility.WriteLog(string.Format("Start to print Receipt {0}.", "Bottom"), "Print");
            float headerFontSizek = _FontBodyCustomer.Size;//
            headerFontSizek = AppConfiguration.GetValue("KitchenHeaderFontSize", headerFontSizek);
            Font headerFontk = new Font(_FontBodyCustomer.FontFamily, headerFontSizek);

            string printServerName = AppConfiguration.GetValue("PrintServerName", "Server:");
            string printTimeName = AppConfiguration.GetValue("PrintTimeName", "Time:");
            string printTimeText = string.Format("{0}{1}", printTimeName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            printText(graph, printTimeText, headerFontk, StringAlignment.Near);

            // The pickup and delivery times both show ReceiptDateTime, which print set to the
            // current time just before drawing.
            if (salesOrder.OrderDispatchType == SalesOrderDispatchType.TakeAway)//取餐时间
            {
                string printPickupTimeName = AppConfiguration.GetValue("PrintPickupTimeName", "Pickup time:");
                string printPickupTimeText = string.Format("{0}{1}", printPickupTimeName, salesOrder.ReceiptDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                printText(graph, printPickupTimeText, headerFontk, StringAlignment.Near);
            }
            else if (salesOrder.OrderDispatchType == SalesOrderDispatchType.Delivery)//送货时间
            {
                string printDeliveryName = AppConfiguration.GetValue("PrintDeliveryName", "Delivery time:");
                string printDeliveryText = string.Format("{0}{1}", printDeliveryName, salesOrder.ReceiptDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                printText(graph, printDeliveryText, headerFontk, StringAlignment.Near);
            }
            string clerk = string.Empty;
            User user = salesOrder.Cashier;
            if (user != null)
                clerk = user.FullName;
            // Formats the last line as "#ShortID   <server label><clerk>(terminal)". With no
            // cashier the clerk is empty, so order 12 on terminal 3 prints "#12   Server:(3)".
            printText(graph, string.Format("#{0}   {1}{2}({3})", salesOrder.ShortID, printServerName, clerk, salesOrder.TerminalNumber), headerFontk, StringAlignment.Near);
        }
    }

}
