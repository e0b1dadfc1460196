/*
 * Draws an order as a narrow receipt with System.Drawing printing, either to a printer or into a
 * preview. A constructor fixes the receipt type and the order, or for a cancellation a single item
 * and its order. SetConfig can then replace the fonts, messages and split line. Each PrintReceipt
 * or preview method builds a PrintDocument whose PrintPage handler resets the layout and calls
 * print, which draws the receipt header, order header, item body and, for checkout, the totals and
 * messages. The drawing helpers share the mutable cursor fields xPos and yPos, so each section
 * starts where the previous one stopped and their order matters. The static CheckPrinterMapping
 * checks that mapped physical printers are installed.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Drawing;
using BELVANIA.Properties;
using BELVANIA.PrintEnginee;
namespace BELVANIA
{
    /// <summary>
    /// Print Engineer for receipt printing
    /// </summary>
    public class PrintEnginee2
    {

        /// <summary>
        /// Store split line temporarily
        /// </summary>
        private string splitLine = "============================================";
        /// <summary>
        /// Total print width by pix
        /// </summary>
        private float PageWidth = 276f;

        /// <summary>
        /// Width of quantity column in print area
        /// </summary>
        private float qtyWidth;
        /// <summary>
        /// Width of price column in print area
        /// </summary>
        private float priceWidth;
        /// <summary>
        /// Width of item name column in print area
        /// </summary>
        private float itemNameWidth;
        /// <summary>
        /// Start x pos of quantity column
        /// </summary>
        private float xPosQty;
        /// <summary>
        /// Start x pos of item name column
        /// </summary>
        private float xPosItemName;
        /// <summary>
        /// Start x pos of price column
        /// </summary>
        private float xPosPrice;

        /// <summary>
        /// Receipt type to print
        /// </summary>
        private ReceiptType receiptType;
        /// <summary>
        /// Sales order to print
        /// </summary>
        private SalesOrder salesOrder = null;
        /// <summary>
        /// Sales order item to print, use this when print a cancellation receipt
        /// </summary>
        private SalesOrderItem salesOrderItem = null;
        /// <summary>
        /// Welcome info to print
        /// </summary>
        private string welcomeInfo1;
        /// <summary>
        /// Welcome info to print
        /// </summary>
        private string welcomeInfo2;
        /// <summary>
        /// MainFont is used for every ordinary line and for measuring columns and the to-go banner,
        /// while BigFont is used only for the total row; their heights set the line spacing each
        /// time a page renders.
        /// </summary>
        public Font MainFont = new Font("Calibri", 11f);
        public Font BigFont = new Font("Calibri", 16f);
        /// <summary>
        /// When true, an item's non-empty ProductName2 is printed in brackets on an extra line
        /// under its name.
        /// </summary>
        private bool printPrintProductName2 = true;

        /// <summary>
        /// Logic printer name
        /// </summary>
        private string logicPrinterName;
        /// <summary>
        /// Physical printer name
        /// </summary>
        private string physicalPrinterName;

        /// <summary>
        /// The printable width
        /// </summary>
        private float printWidth;
        /// <summary>
        /// Layout state is reset in pd_PrintPage on every render; the helpers read yPos as a cursor
        /// and advance it by one line height per row drawn.
        /// </summary>
        private float leftMargin;
        private float topMargin;
        private float mainLineHeight;
        private float totalValueLineHeight;
        private float xPos;
        private float yPos;

        /// <summary>
        /// Prints from a whole order with no single item set, so the body is drawn from the order's
        /// items.
        /// </summary>
        public PrintEnginee2(ReceiptType receiptType, SalesOrder printOrder)
        {
            this.receiptType = receiptType;
            this.salesOrder = printOrder;
            this.salesOrderItem = null;
        }

        /// <summary>
        /// Cancellation receipt for one item; the order is taken from the item's RelatedSalesOrder,
        /// which the order header needs for date and table, so the item must have one.
        /// </summary>
        public PrintEnginee2(SalesOrderItem printItem)
        {
            this.receiptType = ReceiptType.Cancellation;
            this.salesOrderItem = printItem;
            this.salesOrder = this.salesOrderItem.RelatedSalesOrder;
        }

        public string WelcomeInfo2
        {
            get
            {
                return welcomeInfo2;
            }
            set
            {
                welcomeInfo2 = value;
            }
        }

        public string WelcomeInfo1
        {
            get
            {
                return welcomeInfo1;
            }
            set
            {
                welcomeInfo1 = value;
            }
        }

        public bool PrintPrintProductName2
        {
            get
            {
                return printPrintProductName2;
            }
            set
            {
                printPrintProductName2 = value;
            }
        }

        public string SplitLine
        {
            get
            {
                return splitLine;
            }

            set
            {
                splitLine = value;
            }
        }

        /// <summary>
        /// Settings are only read when a page renders, so this must be called before Print or
        /// before the preview draws.
        /// </summary>
        public void SetConfig(BELVANIA.Forms.ReceiptPrintConfig config)
        {
            this.MainFont = config.MainFont;
            this.BigFont = config.BigFont;
            this.PrintPrintProductName2 = config.PrintProductName2Enable;
            this.WelcomeInfo1 = config.ReceiptMessage1;
            this.WelcomeInfo2 = config.ReceiptMessage2;
            this.SplitLine = config.ReceiptSplitLine;
        }

        #region Print method

        /// <summary>
        /// Invoke printDocument1 to print the receipt
        /// </summary>
        public bool PrintReceipt(PrinterMapping printer)
        {
            // The mapping gives both the logic printer name, shown in non-checkout headers, and
            // the physical printer the job is sent to; both are stored before Print so
            // pd_PrintPage can use them.
            try
            {
                this.logicPrinterName = printer.LogicPrinter.Name;
                this.physicalPrinterName = printer.PhysicalPrinter;

                PrintDocument pDoc = new PrintDocument();
                pDoc.PrinterSettings.PrinterName = this.physicalPrinterName;
                pDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // Print raises PrintPage, which draws the whole receipt; HasMorePages is never
                // set, so one page is produced however long the order is.
                pDoc.Print();
            }
            catch (Exception ex)
            {
                // Only the caught exception's message is kept, appended to the text from
                // Language.Get for AnExceptionIsThrownWhenPrinting.
                string innerExceptionMessage = ex.Message;
                throw new ApplicationException(Language.Get("AnExceptionIsThrownWhenPrinting",Resources.AnExceptionIsThrownWhenPrinting) + innerExceptionMessage);
            }
            // Failure always throws, so the method only ever returns true.
            return true;
        }

        /// <summary>
        /// Prints to a printer given by name; unlike the mapping overload it leaves
        /// logicPrinterName as it was, and that field is what non-checkout headers show.
        /// </summary>
        public bool PrintReceipt(string printerName)
        {
            try
            {
                PrintDocument pDoc = new PrintDocument();
                pDoc.PrinterSettings.PrinterName = printerName;
                pDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pDoc.Print();
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                throw new ApplicationException(Language.Get("AnExceptionIsThrownWhenPrinting", Resources.AnExceptionIsThrownWhenPrinting) + err);
            }
            return true;
        }

        /// <summary>
        /// The dialog is returned without being shown; each time it renders the preview,
        /// pd_PrintPage runs again and resets the layout.
        /// </summary>
        public PrintPreviewDialog PrintReceiptPreview(string printerName)
        {
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            PrintDocument pDoc = new PrintDocument();
            pDoc.PrinterSettings.PrinterName = printerName;
            pDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            printPreview.Document = pDoc;
            return printPreview;
        }

        /// <summary>
        /// Binds a new document to an existing preview control, which renders it through
        /// pd_PrintPage.
        /// </summary>
        public void PrintReceiptPreview(PrintPreviewControl control, string printerName)
        {
            PrintDocument pDoc = new PrintDocument();
            pDoc.PrinterSettings.PrinterName = printerName;
            pDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            control.Document = pDoc;
        }

        /// <summary>
        /// Margins and cursor are reset on every call because one instance can be rendered several
        /// times, for example preview then print, and yPos would otherwise continue from the last
        /// run. Width example: 276 minus 2 times 2 gives a printWidth of 272.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.leftMargin = this.topMargin = 2;
            this.xPos = this.leftMargin;
            this.yPos = this.topMargin;
            this.printWidth = this.PageWidth - this.leftMargin * 2;
            // Line heights come from the target Graphics, so spacing follows the resolution of the
            // printer or preview.
            this.mainLineHeight = MainFont.GetHeight(e.Graphics);
            this.totalValueLineHeight = BigFont.GetHeight(e.Graphics);
            print(e.Graphics);
        }

        /// <summary>
        /// Print graph
        /// </summary>
        /// <param name="graph">graph</param>
        private void print(Graphics graph)
        {
            // Each section advances yPos, so this order is the vertical order on paper.
            printReceiptHeader(graph);
            printOrderHeader(graph);
            printOrderBody(graph);

            // Ordering and Cancellation receipts end after the items, with no totals or messages.
            if (this.receiptType == ReceiptType.Checkout)
            {
                printOrderSummary(graph);
                printWelcomeInfo(graph);
            }
        }

        #region Print receipt header

        private void printReceiptHeader(Graphics graph)
        {
            // For checkout the first entry is the order's ShortID, drawn left-aligned on its own
            // line; every other header line is centered.
            List<string> receiptHeaderData = getReceiptHeaderData();
            RectangleF rf;
            StringFormat sf = new StringFormat();

            sf.Alignment = StringAlignment.Near;

            if (this.receiptType == ReceiptType.Checkout)
            {
                // Relies on getReceiptHeaderData putting ShortID first for checkout receipts.
                string stringStartLineNum = receiptHeaderData[0];
                receiptHeaderData.RemoveAt(0);
                rf = new RectangleF(this.xPos, this.yPos, this.printWidth, this.mainLineHeight);
                graph.DrawString(stringStartLineNum, this.MainFont, Brushes.Black, rf, sf);
                this.yPos += this.mainLineHeight;
            }
            sf.Alignment = StringAlignment.Center;
            foreach (string str in receiptHeaderData)
            {
                rf = new RectangleF(this.xPos, this.yPos, this.printWidth, this.mainLineHeight);
                graph.DrawString(str, this.MainFont, Brushes.Black, rf, sf);
                this.yPos += this.mainLineHeight;

            }
        }

        /// <summary>
        /// Checkout header lines are the ShortID, store name, address, "city,province,postal",
        /// phone with its label, then one line per tax detail. Other receipt types get just the
        /// type name with " Receipt" and the logic printer name.
        /// </summary>
        private List<string> getReceiptHeaderData()
        {
            List<string> receiptHeaderData = new List<string>();
            if (this.receiptType == ReceiptType.Checkout)
            {
                Store saleStore = this.salesOrder.Store;
                receiptHeaderData.Add(this.salesOrder.ShortID);
                string storeName = saleStore.StoreName;
                string storeAddress = saleStore.Address;
                string storeCityAndState = String.Format("{0},{1},{2}", saleStore.City, saleStore.ProvinceState,
                    saleStore.PostalCode);
                string storePhone = String.Format("{0} {1}", Language.Get("Phone",Resources.Phone), saleStore.Phone);
                receiptHeaderData.Add(storeName);
                receiptHeaderData.Add(storeAddress);
                receiptHeaderData.Add(storeCityAndState);
                receiptHeaderData.Add(storePhone);

                foreach (BELVANIA.Data.SalesTaxDetailInfo taxDetail in this.salesOrder.TaxDetails.Details)
                {
                    TaxItem tax = TaxItem.Get(taxDetail.TaxID);
                    // Tax details whose TaxItem.Get lookup returns null add no line; others print
                    // the tax name and its receipt print code.
                    if (tax != null) receiptHeaderData.Add(String.Format("{0:s}# {1:s}", tax.Name, tax.ReceiptPrintCode));
                }
            }
            else
            {
                // The enum name is used as is, so an Ordering receipt is titled "Ordering
                // Receipt".
                string logicPrinterType = this.receiptType + " Receipt";
                string logicPrinterName = this.logicPrinterName;
                receiptHeaderData.Add(logicPrinterType);
                receiptHeaderData.Add(logicPrinterName);
            }
            return receiptHeaderData;
        }
        #endregion

        #region Print order header

        /// <summary>
        /// The order header lines are framed above and below by a centered copy of SplitLine; xPos
        /// is set to the left margin first so drawing starts at the margin.
        /// </summary>
        private void printOrderHeader(Graphics graph)
        {
            string splitLine = this.SplitLine;
            RectangleF rf;
            StringFormat sf = new StringFormat();

            this.xPos = this.leftMargin;
            rf = new RectangleF(this.xPos, this.yPos, this.printWidth, this.mainLineHeight);
            sf.Alignment = StringAlignment.Center;
            graph.DrawString(splitLine, this.MainFont, Brushes.Black, rf, sf);
            this.yPos += this.mainLineHeight;

            List<string> orderHeaderData = getOrderHeaderData();

            sf.Alignment = StringAlignment.Near;
            foreach (string str in orderHeaderData)
            {
                rf = new RectangleF(this.xPos, this.yPos, this.printWidth, this.mainLineHeight);
                graph.DrawString(str, this.MainFont, Brushes.Black, rf, sf);
                this.yPos += this.mainLineHeight;
            }

            rf = new RectangleF(this.xPos, this.yPos, this.printWidth, this.mainLineHeight);
            sf.Alignment = StringAlignment.Center;
            graph.DrawString(splitLine, this.MainFont, Brushes.Black, rf, sf);
            this.yPos += this.mainLineHeight;
        }

        private List<string> getOrderHeaderData()
        {
            List<string> orderHeaderData = new List<string>();
            // The date shows the month abbreviation, day, year, hour and minute of
            // ReceiptDateTime.
            string receiptDate = this.salesOrder.ReceiptDateTime.ToString("MMM dd, yyyy HH:mmtt");
            orderHeaderData.Add(String.Format("{0}: {1}",Language.Get("Date",Resources.Date), receiptDate));
            // "N/A" is printed when the order has no related table; otherwise the table's Id.
            string tableNum = this.salesOrder.RelatedTable != null ? this.salesOrder.RelatedTable.Id.ToString() : "N/A";
            orderHeaderData.Add(String.Format("{0}: {1}",Language.Get("Table",Resources.Table), tableNum));
            if (this.receiptType == ReceiptType.Checkout)
            {
                // The Server line appears only on checkout receipts and only when a Cashier is
                // set, showing that cashier's full name.
                if (this.salesOrder.Cashier != null) orderHeaderData.Add(String.Format("{0}: {1}",Language.Get("Server",Resources.Server), this.salesOrder.Cashier.FullName));
            }
            return orderHeaderData;
        }
        #endregion

        #region Print order body
        /// <summary>
        /// Measure string's width on graph
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="font">font</param>
        /// <param name="graph">graph</param>
        /// <returns>width</returns>
        private float getStringWidth(string str, Font font, Graphics graph)
        {
            return graph.MeasureString(str, font).Width;
        }

        /// <summary>
        /// Print items in the graph
        /// </summary>
        /// <param name="graph">graph</param>
        private void printOrderBody(Graphics graph)
        {
            // Ordering receipts show only items not yet sent to the kitchen, other items first,
            // then to-go items between two asterisk banners. Checkout shows every item of the
            // order. Cancellation shows the single item.
            if (this.receiptType == ReceiptType.Ordering)
            {
                List<SalesOrderItem> nonTogoItems;
                List<SalesOrderItem> togoItems;
                devideItemsByFlagTogo(this.salesOrder, out nonTogoItems, out togoItems);

                foreach (SalesOrderItem item in nonTogoItems)
                {
                    printItem(graph, item);
                }
                // Banners are drawn only when at least one unsent to-go item exists.
                if (togoItems.Count != 0)
                {
                    StringFormat sf=new StringFormat();
                    string togoItemsSplitLine = getTogoItemsSplitLine(graph);
                    this.xPos = this.leftMargin;
                    // The banner is drawn at a point rather than in a rectangle, so it is not
                    // clipped to printWidth.
                    graph.DrawString(togoItemsSplitLine, MainFont, Brushes.Black, xPos, yPos, sf);
                    this.yPos += this.mainLineHeight;

                    foreach (SalesOrderItem item in togoItems)
                    {
                        printItem(graph, item);
                    }
                    this.xPos = this.leftMargin;
                    graph.DrawString(togoItemsSplitLine, MainFont, Brushes.Black, xPos, yPos, sf);
                    this.yPos += this.mainLineHeight;
                }
            }
            else if (this.receiptType == ReceiptType.Checkout)
            {
                foreach (SalesOrderItem item in this.salesOrder.Items)
                {
                    printItem(graph, item);
                }
            }
            else if (this.receiptType == ReceiptType.Cancellation)
            {
                printItem(graph, this.salesOrderItem);
            }
        }

        /// <summary>
        /// Devide sales order item
        /// </summary>
        /// <param name="order">order</param>
        /// <param name="nonTogoItems">non-togo items</param>
        /// <param name="togoItems">togo items</param>
        private void devideItemsByFlagTogo(SalesOrder order, out List<SalesOrderItem> nonTogoItems, out List<SalesOrderItem> togoItems)
        {
            // Items flagged as sent to the kitchen are skipped altogether, and each list keeps the
            // order's item order. Only top-level items are split; combo selections and modifiers
            // are printed under their parent by printItem.
            nonTogoItems = new List<SalesOrderItem>();
            togoItems = new List<SalesOrderItem>();
            foreach (SalesOrderItem item in order.Items)
            {
                if (item.FlagSentToKitchen) continue;
                if (item.FlagToGo) togoItems.Add(item);
                else nonTogoItems.Add(item);
            }
        }

        /// <summary>
        /// Get togo items split line
        /// </summary>
        private string getTogoItemsSplitLine(Graphics graph)
        {
            // Each pass adds one asterisk to each side, "*To Go*" then "**To Go**" then "***To
            // Go***", stopping once the measured width reaches printWidth or after at most 80
            // passes.
            string str = "*To Go*";
            for (int i = 20; i < 100; i++)
            {
                str = "*" + str + "*";
                if (getStringWidth(str, this.MainFont, graph) >= this.printWidth)
                {
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// Print sales order item in the graph
        /// </summary>
        /// <param name="graph">graph</param>
        /// <param name="item">item</param>
        private void printItem(Graphics graph, SalesOrderItem item)
        {
            // Column widths are measured in MainFont from the samples "999" and "999.99", and are
            // recomputed for every item drawn.
            this.qtyWidth = getStringWidth("999", MainFont, graph);
            this.priceWidth = getStringWidth("999.99", MainFont, graph);

            RectangleF rf;
            StringFormat sf = new StringFormat();

            // The quantity column starts at the left margin, and the name column starts right
            // after it.
            this.xPosQty = this.leftMargin;
            this.xPosItemName = this.xPosQty + this.qtyWidth;

            sf.Alignment = StringAlignment.Near;
            rf = new RectangleF(this.xPosQty, this.yPos, this.qtyWidth, this.mainLineHeight);
            graph.DrawString(getItemQty(item), this.MainFont, Brushes.Black, rf, sf);
            // Non-checkout receipts have no price column, so the name takes all width after the
            // quantity.
            if (this.receiptType != ReceiptType.Checkout)
            {
                this.itemNameWidth = this.printWidth - this.qtyWidth;
                rf = new RectangleF(this.xPosItemName, this.yPos, this.itemNameWidth, this.mainLineHeight);
                graph.DrawString(getItemName(item), MainFont, Brushes.Black, rf, sf);

                // The second name gets its own line; yPos is advanced first so it sits under the
                // first name.
                if (this.printPrintProductName2 && (item.ProductName2 != string.Empty))
                {
                    this.yPos += this.mainLineHeight;
                    rf = new RectangleF(this.xPosItemName, this.yPos, this.itemNameWidth, this.mainLineHeight);
                    graph.DrawString(getItemName2(item), MainFont, Brushes.Black, rf, sf);
                }
                
                this.yPos += this.mainLineHeight;
            }
            else
            {
                // Checkout splits the row into quantity, name and a right-aligned price. Example:
                // if printWidth is 272, the quantity is 20 wide and the price 40, the name gets
                // 212 and the price starts at 2 + 20 + 212 = 234.
                this.itemNameWidth = this.printWidth - this.qtyWidth - this.priceWidth;
                rf = new RectangleF(this.xPosItemName, this.yPos, this.itemNameWidth, this.mainLineHeight);
                graph.DrawString(getItemName(item), MainFont, Brushes.Black, rf, sf);

                sf.Alignment = StringAlignment.Far;
                this.xPosPrice = this.leftMargin + this.qtyWidth + this.itemNameWidth;
                rf = new RectangleF(this.xPosPrice, this.yPos, this.priceWidth, this.mainLineHeight);
                graph.DrawString(getItemSalesAmount(item), this.MainFont, Brushes.Black, rf, sf);

                if (this.printPrintProductName2 && (item.ProductName2 != string.Empty))
                {
                    this.yPos += this.mainLineHeight;
                    // The alignment is set back to Near because the price just drawn changed it to
                    // Far.
                    sf.Alignment = StringAlignment.Near;
                    rf = new RectangleF(this.xPosItemName, this.yPos, this.itemNameWidth, this.mainLineHeight);
                    graph.DrawString(getItemName2(item), MainFont, Brushes.Black, rf, sf);
                }
                this.yPos += this.mainLineHeight;
            }
           

            // Combo selections and then modifiers are printed recursively under their parent with
            // the same layout, each recursing into its own children. Their quantity and price are
            // blanked and their names indented by the helpers below.
            foreach (SalesOrderItem subItem in item.ComboSelectionItems)
            {
                printItem(graph, subItem);
            }
            foreach (SalesOrderItem subItem in item.ModifierItems)
            {
                printItem(graph, subItem);
            }
        }

        /// <summary>
        /// Get item's qty as string
        /// </summary>
        /// <param name="item">item</param>
        private string getItemQty(SalesOrderItem item)
        {
            // Modifiers and in-combo items show a blank quantity, so only the parent's quantity is
            // printed.
            if (item.FlagIsModifier || item.Type.HasFlag(ProductType.InCombo)) return " ";
            return item.Quantity.ToString();
        }

        /// <summary>
        /// Get item's sales amount as string
        /// </summary>
        /// <param name="item">item</param>
        private string getItemSalesAmount(SalesOrderItem item)
        {
            // In-combo items show no price, while modifiers show their own amount. Amounts have
            // two decimals, so 3.5 prints as "3.50".
            if (item.Type.HasFlag(ProductType.InCombo)) return " ";
            return item.SalesAmount.ToString("0.00");
        }

        /// <summary>
        /// Get item's name as string
        /// </summary>
        /// <param name="item">item</param>
        private string getItemName(SalesOrderItem item)
        {
            // A modifier gets one leading space and an in-combo item another, two if both. On
            // cancellation receipts an item already sent to the kitchen gets a "*" in front.
            // Example: a sent modifier named Salt prints as "* Salt".
            string name = item.ProductName;
            if (item.FlagIsModifier) name = " " + name;
            if (item.Type.HasFlag(ProductType.InCombo)) name = " " + name;
            if (item.FlagSentToKitchen && this.receiptType == ReceiptType.Cancellation) name = "*" + name;
            return name;
        }

        /// <summary>
        /// Applies the same indent and "*" rules to the bracketed second name, and returns an empty
        /// string when there is none.
        /// </summary>
        private string getItemName2(SalesOrderItem item)
        {
            if (item.ProductName2 != string.Empty)
            {
                string name = "[" + item.ProductName2 + "]";
                if (item.FlagIsModifier) name = " " + name;
                if (item.Type.HasFlag(ProductType.InCombo)) name = " " + name;
                if (item.FlagSentToKitchen && this.receiptType == ReceiptType.Cancellation) name = "*" + name;
                return name;
            }
            else return string.Empty;
        }
        #endregion

        #region Print order summary

        /// <summary>
        /// Print checkout summary on the graph
        /// </summary>
        /// <param name="graph">graph</param>
        private void printOrderSummary(Graphics graph)
        {
            // Each summary row puts a right-aligned label in the left half and a right-aligned
            // amount in the right half, so labels and amounts line up at the center and at the
            // right edge.
            this.xPos = this.leftMargin;
            float secondHalfBeginXPos = this.leftMargin + this.printWidth / 2;
            RectangleF rf;
            StringFormat sf = new StringFormat();

            sf.Alignment = StringAlignment.Far;

            // Leaves one blank line between the items and the summary.
            this.yPos += this.mainLineHeight;
            rf = new RectangleF(this.xPos, this.yPos, this.printWidth / 2, this.mainLineHeight);
            graph.DrawString(Language.Get("Discount",Resources.Discount), this.MainFont, Brushes.Black, rf, sf);
            rf = new RectangleF(secondHalfBeginXPos, this.yPos, this.printWidth / 2, this.mainLineHeight);
            graph.DrawString(getTotalDiscount(), this.MainFont, Brushes.Black, rf, sf);

            this.yPos += this.mainLineHeight;
            rf = new RectangleF(this.xPos, this.yPos, this.printWidth / 2, this.mainLineHeight);
            graph.DrawString(Language.Get("Subtotal",Resources.Subtotal), this.MainFont, Brushes.Black, rf, sf);
            rf = new RectangleF(secondHalfBeginXPos, this.yPos, this.printWidth / 2, this.mainLineHeight);
            graph.DrawString(getSubTotal(), this.MainFont, Brushes.Black, rf, sf);

            this.yPos += this.mainLineHeight;
            rf = new RectangleF(this.xPos, this.yPos, this.printWidth / 2, this.mainLineHeight);
            graph.DrawString(Language.Get("Taxes",Resources.Taxes), this.MainFont, Brushes.Black, rf, sf);
            rf = new RectangleF(secondHalfBeginXPos, this.yPos, this.printWidth / 2, this.mainLineHeight);
            graph.DrawString(getTotalTaxes(), this.MainFont, Brushes.Black, rf, sf);

            // The underline is drawn on the taxes row without moving yPos, so it shares that row's
            // right half and separates the amounts from the total below.
            rf = new RectangleF(secondHalfBeginXPos, this.yPos, this.printWidth / 2, this.mainLineHeight);
            graph.DrawString("_____________________________________", this.MainFont, Brushes.Black, rf, sf);

            this.yPos += this.mainLineHeight;
            // The total row uses BigFont and its own taller line height, which yPos advances by
            // afterwards.
            rf = new RectangleF(this.xPos, this.yPos, this.printWidth / 2, this.totalValueLineHeight);
            graph.DrawString(Language.Get("Total",Resources.Total), this.BigFont, Brushes.Black, rf, sf);
            rf = new RectangleF(secondHalfBeginXPos, this.yPos, this.printWidth / 2, this.totalValueLineHeight);
            graph.DrawString(getTotal(), this.BigFont, Brushes.Black, rf, sf);

            this.yPos += this.totalValueLineHeight;
        }

        private string getTotalDiscount()
        {
            return this.salesOrder.ShowDiscTotal.ToString("0.00");
        }

        private string getSubTotal()
        {
            return this.salesOrder.ShowSubTotal.ToString("0.00");
        }

        private string getTotalTaxes()
        {
            return this.salesOrder.ShowTaxTotal.ToString("0.00");
        }

        /// <summary>
        /// The total is ShowOrderTotal minus ShowDiscTotal, so 50.00 and 5.00 print as "45.00";
        /// discount, subtotal and taxes are printed as the order reports them.
        /// </summary>
        private string getTotal()
        {
            return (this.salesOrder.ShowOrderTotal - this.salesOrder.ShowDiscTotal).ToString("0.00");
        }
        #endregion

        #region Print welcome info

        /// <summary>
        /// Prints after the totals with xPos still at the left margin and default alignment. The
        /// first message follows a blank line, and each message is skipped when it equals the empty
        /// string.
        /// </summary>
        private void printWelcomeInfo(Graphics graph)
        {
            RectangleF rf;
            StringFormat sf = new StringFormat();

            if (this.welcomeInfo1 != string.Empty)
            {
                this.yPos += this.mainLineHeight;
                rf = new RectangleF(this.xPos, this.yPos, this.printWidth, this.mainLineHeight);
                graph.DrawString(this.welcomeInfo1, this.MainFont, Brushes.Black, rf, sf);
                this.yPos += this.mainLineHeight;
            }
            if (this.welcomeInfo2 != string.Empty)
            {
                rf = new RectangleF(this.xPos, this.yPos, this.printWidth, this.mainLineHeight);
                graph.DrawString(this.welcomeInfo2, this.MainFont, Brushes.Black, rf, sf);
                this.yPos += this.mainLineHeight;
            }
        }

        #endregion
        #endregion
        
        #region Public static methods
        /// <summary>
        /// Check all printer has mapped a physical printer or not
        /// </summary>
        /// <param name="mappings"></param>
        /// <param name="errorMessage"></param>
        public static bool CheckPrinterMapping(List<PrinterMapping> mappings, out string errorMessage)
        {
            // Returns false with a message when the list is null or empty. Otherwise it collects
            // the installed printer names and returns false for the first mapping whose physical
            // printer is not among them. errorMessage stays empty when all match.
            errorMessage = string.Empty;
            if (mappings == null || mappings.Count == 0)
            {
                errorMessage = Language.Get("NoMappingFound",Resources.NoMappingFound);
                return false;
            }
            else
            {
                List<string> installedPrintersNames = new List<string>();
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    installedPrintersNames.Add(PrinterSettings.InstalledPrinters[i]);
                }

                if (installedPrintersNames.Count == 0) errorMessage = Language.Get("ThereIsNoPrinterInstalledOnTheMachine",Resources.ThereIsNoPrinterInstalledOnTheMachine);
                foreach (PrinterMapping mapping in mappings)
                {
                    // List IndexOf compares names by exact, case-sensitive string equality.
                    if (installedPrintersNames.IndexOf(mapping.PhysicalPrinter) == -1)
                    {
                        errorMessage = Language.Get("PleaseFirstConfigureThePrinterMappingInformation", Resources.PleaseFirstConfigureThePrinterMappingInformation);
                        return false;
                    }
                }
                return true;
            }
        }
        #endregion
    }
}
