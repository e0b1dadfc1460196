/*
 * Builds the header block of a printed receipt on a System.Drawing Graphics surface: the table or
 * ticket label, company and store details, staff names, the order number and timestamps.
 * GetTableName turns a SalesOrder into a display label according to dispatch type, cost centre and
 * the OrderStyle and ReceiptStyle settings. Its out parameter reports whether the label came from
 * a party lookup (1) or from joined tables (2); printTableNO and printLabelTableNO draw the label
 * and skip the guest count when that value is 1. Several methods set _PrintColor, yPos or
 * xPosItemName before a drawing call and put the previous value back afterwards.
 * printReceiptHeader calls printTableNO itself when ReceiptStyle is 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.PrintEnginee
{
    /// <summary>
    /// Print
    /// </summary>
    public partial class Print
    {
        /// <summary>
        /// 打印台号
        /// </summary>
        /// <param name="graph">Graphics</param>
        private void printTableNO(Graphics graph)
        {
            // Overwritten by GetTableName's out parameter. A value of 1 afterwards means the label
            // came from GetPartyByTableNames, and that suppresses the guest count below.
            int type = 8;
            #region 新版台号打印
            string tableNumber = GetTableName(salesOrder, out type);

            // An empty label prints nothing here and only leaves a log entry. A null order also
            // ends up here, because GetTableName returns an empty string for it.
            if (String.IsNullOrEmpty(tableNumber))
            {
                Utility.WriteLog(
                "table number or ticket numner is empty."
                + (salesOrder != null ? " order:" + salesOrder.Id : "")
                , "printEnginee.printTableNO");                
            }
            else
            {
                float tableNumberHeight = getStringWidth(tableNumber, _FontTableNumber, graph);
                // One line height of the table-number font. It is reused below to step yPos back
                // by one line for the guest count.
                float yTablePos = _FontTableNumber.GetHeight(graph);

                // add for printing table number color            
                string prevColor = _PrintColor;
                // The colour key joins dispatch type and receipt type, e.g.
                // PrintReceiptTableNumberColor.Delivery.Kitchen, and falls back to black when the
                // setting is absent. The colour in effect before this is restored once the label
                // is drawn, so later text keeps it.
                _PrintColor = AppConfiguration.GetValue(string.Format("PrintReceiptTableNumberColor.{0}.{1}",
                                                                      salesOrder.OrderDispatchType.ToString(),
                                                                      this.receiptType.ToString()), "Black");

                // A Priority made of the prefix and two comma-separated tables replaces the normal
                // label with two lines, source then destination. "移台:A1,B2" prints "从 A1" and then
                // "移到 B2". The text needs at least one comma so that tables[1] exists.
                if (salesOrder != null && salesOrder.Priority.StartsWith("移台:"))
                {
                    string[] tables = salesOrder.Priority.Replace("移台:", "").Split(',');
                    printTextFromLeft(string.Format("从 {0}", tables[0]), PageWidth - 10, 10, _FontTableNumber, graph);
                    printTextFromLeft(string.Format("移到 {0}", tables[1]), PageWidth - 10, 10, _FontTableNumber, graph);
                }
                else
                {
                    printTextFromLeft(tableNumber, PageWidth - 10, 10, _FontTableNumber, graph);
                }

                _PrintColor = prevColor;
 
                // The guest count is drawn only when it is positive and the label did not come
                // from the party lookup (type 1).
                if (salesOrder.NumberOfPeople > 0 && type != 1)
                {
                    var flag = true;
                    // FlagPrintNumberOfCustomer defaults to on, so a setting is needed only to
                    // turn the count off.
                    flag = AppConfiguration.GetValue("FlagPrintNumberOfCustomer", flag);
                    if (flag == true)
                    {
                        var str = AppConfiguration.GetValue("NumberOfCustomerName", "C:");
                        // With default settings and 4 guests this yields "C:4".
                        var num = string.Format("{0}{1}", str, salesOrder.NumberOfPeople);
                        // yPos moves back one table-font line and the count is drawn right-aligned
                        // in a box ending 10 units before printWidth. yPos is then restored, so
                        // this step does not advance the page.
                        this.yPos -= yTablePos;
                        var rect = new RectangleF(0, this.yPos, this.printWidth - 10, yTablePos);
                        prevColor = this._PrintColor;
                        // The count has its own colour, red unless PrintColor.NumberOfCustomer
                        // says otherwise, and the earlier colour is put back right after.
                        this._PrintColor = BELVANIA.Business.AppConfiguration.GetValue("PrintColor.NumberOfCustomer", "red");
                        this.printText(graph, num, this._FontTableNumber, rect, StringAlignment.Far);
                        this._PrintColor = prevColor;
                        this.yPos += yTablePos;
                    }
                }

                var sNumber = string.Empty;
                var flag1 = true;
                flag1 = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintNumber", flag1);
                // The bracketed print number, e.g. "[3]" for PrintNumber 3, is built only for
                // kitchen receipts with FlagPrintNumber on.
                if (flag1 == true && salesOrder.PrintNumber > 0 &&
                        this.receiptType == ReceiptType.Kitchen)
                {
                    sNumber = string.Format("[{0}]", salesOrder.PrintNumber);
                }
                // With FlagPrintReceiptCount on (the default), a space and the print number are
                // appended to the PrintCount field itself, so the field holds the combined text
                // after this call. With it off, only the print number is drawn.
                if (BELVANIA.Business.AppConfiguration.GetValue("FlagPrintReceiptCount", true))
                {
                    this.PrintCount += " " + sNumber;
                    // Drawn right-aligned at the current yPos in the customer body font, 15 units
                    // short of printWidth. yPos is not advanced afterwards.
                    if (this.receiptType == ReceiptType.Kitchen && this.PrintCount.Length > 0)
                    {
                        yTablePos = this._FontBodyCustomer.GetHeight(graph);
                        var rect = new RectangleF(0, this.yPos, this.printWidth - 15, yTablePos);
                        this.printText(graph, this.PrintCount, this._FontBodyCustomer, rect, StringAlignment.Far);
                    }
                }
                else if (this.receiptType == ReceiptType.Kitchen && sNumber.Length > 0)
                {
                    yTablePos = this._FontBodyCustomer.GetHeight(graph);
                    var rect = new RectangleF(0, this.yPos, this.printWidth - 15, yTablePos);
                    this.printText(graph, sNumber, this._FontBodyCustomer, rect, StringAlignment.Far);
                }
            }
            #endregion
        }

        /// <summary>
        /// 打印台号
        /// </summary>
        /// <param name="graph">Graphics</param>
        private void printLabelTableNO(Graphics graph)
        {
            int type = 8;
            #region 新版台号打印
            string tableNumber = GetTableName(salesOrder, out type);

            if (String.IsNullOrEmpty(tableNumber))
            {
                // Logged under the same source tag that printTableNO uses.
                Utility.WriteLog(
                  "table number or ticket numner is empty."
                  + (salesOrder != null ? " order:" + salesOrder.Id : "")
                  , "printEnginee.printTableNO");
            }
            else
            {
                // Label receipts use a bold font from the table-number font's family at
                // LabelReceiptTableNumberSize points (10 by default). printTableNO's move-table
                // text and print-number line are not produced here.
                float tableFontSize = AppConfiguration.GetValue("LabelReceiptTableNumberSize", 10f);
                Font _LabelFontTableNumber = new Font(_FontTableNumber.FontFamily, tableFontSize, FontStyle.Bold);
                float yTablePos = _LabelFontTableNumber.GetHeight(graph);

                // add for printing table number color            
                string prevColor = _PrintColor;
                _PrintColor = AppConfiguration.GetValue(string.Format("PrintReceiptTableNumberColor.{0}.{1}",
                                                                      salesOrder.OrderDispatchType.ToString(),
                                                                      this.receiptType.ToString()), "Black");
                printTextFromLeft(tableNumber, PageWidth - 10, 10, _LabelFontTableNumber, graph);
                _PrintColor = prevColor;

                // Same guest-count rule as printTableNO, but drawn in the label font so its height
                // matches the label's.
                if (salesOrder.NumberOfPeople > 0 && type != 1)
                {
                    var flag = true;
                    flag = AppConfiguration.GetValue("FlagPrintNumberOfCustomer", flag);
                    if (flag == true)
                    {
                        var str = AppConfiguration.GetValue("NumberOfCustomerName", "C:");
                        var num = string.Format("{0}{1}", str, salesOrder.NumberOfPeople);
                        this.yPos -= yTablePos;
                        var rect = new RectangleF(0, this.yPos, this.printWidth - 10, yTablePos);
                        prevColor = this._PrintColor;
                        this._PrintColor = BELVANIA.Business.AppConfiguration.GetValue("PrintColor.NumberOfCustomer", "red");
                        this.printText(graph, num, _LabelFontTableNumber, rect, StringAlignment.Far);
                        this._PrintColor = prevColor;
                        this.yPos += yTablePos;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// GetTableName
        /// </summary>
        /// <param name="order">order</param>
        /// <param name="OrderType">OrderType</param>
        /// <returns>TableName</returns>
        private string GetTableName(SalesOrder order, out int OrderType)
        {
            // OrderType stays 0 unless the table-branch name lookup finds party tables (1) or
            // joined tables (2).
            OrderType = 0;
            // OrderStyle is read from the common function settings, defaulting to 2. The values 4,
            // 8 and 98 select special layouts below.
            var OrderStyle = AppConfiguration.Commom.Function.GetValue("OrderStyle", 2);

            var tableName = string.Empty;
            if (order == null) return tableName;
            // Any exception inside this try is swallowed, so the caller gets whatever part of the
            // label was built before the failure.
            try
            {
                if (order.OrderDispatchType == SalesOrderDispatchType.TakeOut)
                {
                    // OrderStyle 8 shows a tag number held in GuestCount: GuestCount 12 gives the
                    // OrderNumberName prefix, "12" and two spaces. Without one it falls back to
                    // the related table's name, and with neither the label stays empty. The
                    // delivery and table branches repeat this rule.
                    if (OrderStyle == 8)
                    {
                        if (order.GuestCount > 0)
                        {
                            tableName += string.Format("{0}{1}  ",
                                AppConfiguration.GetValue("OrderNumberName", "牌:"), order.GuestCount.ToString());
                        }
                        else
                        {
                            if (order.TableID > 0 && order.RelatedTable != null)
                            {
                                tableName += string.Format("{0}{1}",
                                    AppConfiguration.GetValue("TableNumberName", "台:"), order.RelatedTable.Name);
                            }
                        }
                    }
                    else
                    {
                        // For take-out, turning FlagShowTicketNumber off shows the ShortID.
                        // Otherwise TableID serves as the ticket number: unpadded for OrderStyle
                        // 98, zero-padded to three digits elsewhere, so TableID 7 gives "Ticket
                        // #:007".
                        if (!AppConfiguration.GetValue("FlagShowTicketNumber", true)
                            && order != null)
                        {
                            tableName = string.Format("{0}{1}", Language.Get("TakeoutNumberName", "Ticket #:"), order.ShortID);
                        }
                        else if (OrderStyle == 98)
                        {
                            tableName = string.Format("{0}{1}", Language.Get("TakeoutNumberName", "Ticket #:"), order.TableID.ToString());
                        }
                        else
                        {
                            tableName = string.Format("{0}{1}", Language.Get("TakeoutNumberName", "Ticket #:"), order.TableID.ToString().PadLeft(3, '0'));
                        }
                    }
                }
                else if (order.OrderDispatchType == SalesOrderDispatchType.Delivery)
                {
                    if (OrderStyle == 8)
                    {
                        if (order.GuestCount > 0)
                        {
                            tableName += string.Format("{0}{1}  ",
                            AppConfiguration.GetValue("OrderNumberName", "牌:"), order.GuestCount.ToString());
                        }
                        else
                        {
                            if (order.TableID > 0 && order.RelatedTable != null)
                            {
                                tableName += string.Format("{0}{1}",
                                    AppConfiguration.GetValue("TableNumberName", "台:"), order.RelatedTable.Name);
                            }
                        }
                    }
                    else
                    {
                        // Delivery labels follow ReceiptStyle. Style 1 prints the bare number,
                        // such as "007" or the ShortID. Other styles prefix DeliveryNumberName and
                        // a space, giving "Delivery #: 007".
                        if (AppConfiguration.GetValue("FlagShowTicketNumber", true))
                        {
                            tableName = ReceiptStyle == 1 ? order.TableID.ToString().PadLeft(3, '0') : string.Format("{0} {1}",
                                          AppConfiguration.GetValue("DeliveryNumberName", "Delivery #:"),
                                          order.TableID.ToString().PadLeft(3, '0'));
                        }
                        else
                        {
                            tableName = ReceiptStyle == 1 ? order.ShortID : string.Format("{0} {1}",
                                          AppConfiguration.GetValue("DeliveryNumberName", "Delivery #:"),
                                          order.ShortID);
                        }
                    }
                }
                else if (order.CostCentreID == 6)//bar
                {
                    // For cost centre 6, a linked customer with a non-empty ID is labelled by full
                    // name. Otherwise barNumber supplies a take-out note or the padded table
                    // number.
                    if (order.Customer != null && order.Customer.ID != Guid.Empty)
                    {
                        tableName = ReceiptStyle == 1 ? order.Customer.FullName : string.Format("{0} {1}",
                        AppConfiguration.GetValue("BarNumberName", "Bar #:"), order.Customer.FullName);
                    }
                    else
                    {
                        var barNumber = this.barNumber(order);
                        tableName = ReceiptStyle == 1 ? barNumber : string.Format("{0} {1}",
                                    AppConfiguration.GetValue("BarNumberName", "Bar #:"), barNumber);
                    }
                }
                else if (order.CostCentreID == 9)
                {
                    // 销售开台号
                    tableName = ReceiptStyle == 1 ? order.TableID.ToString().PadLeft(3, '0') : string.Format("{0} {1}", Language.Get("iSalesNumberName", "iSales #:"),
                               order.TableID.ToString().PadLeft(3, '0'));
                }
                else//table
                {
                    // The remaining orders take this path. OrderStyle 8 uses the tag-number rule;
                    // otherwise a name needs a related table. The To Go, seat and fallback steps
                    // further down apply to all of these orders.
                    if (OrderStyle == 8)//洗衣提取快递包裹号
                    {
                        if (order.GuestCount > 0)
                        {
                            tableName += string.Format("{0}{1}  ",
                            AppConfiguration.GetValue("OrderNumberName", "牌:"), order.GuestCount.ToString());
                        }
                        else
                        {
                            if (order.TableID > 0 && order.RelatedTable != null)
                            {
                                tableName += string.Format("{0}{1}",
                                    AppConfiguration.GetValue("TableNumberName", "台:"), order.RelatedTable.Name);
                            }
                        }
                    }
                    else if (order.RelatedTable != null)
                    {
                        // ReceiptStyle 1 prints names bare, while other styles get a prefix chosen
                        // by cost centre further down. OrderStyle 4 ignores names and prints the
                        // zero-padded TableID, e.g. "#007".
                        if (ReceiptStyle == 1)
                        {
                            if (OrderStyle == 4)
                            {
                                tableName += string.Format("#{0}", order.TableID.ToString().PadLeft(3, '0'));
                            }
                            else
                            {

                                // Starts from the related table's own name. A non-empty party
                                // lookup replaces it entirely; joined tables found in UsedTable
                                // are appended after commas instead, e.g. "A1,A2,A3".
                                string tableNames = order.RelatedTable.Name;
                                try
                                {
                                    // Party names come back from GetPartyByTableNames with a space
                                    // before each name, e.g. " A1 A2".
                                    string tables = this.GetPartyByTableNames(order);

                                    if (tables.Length < 1)
                                    {
                                        // Rows with TableStausID 8 whose SalesOrderID equals the
                                        // related table's Id count as joined tables. Single quotes
                                        // are doubled because the Id is written into the filter
                                        // text.
                                        List<UsedTable> ut = new UsedTable().GetAll(string.Format("TableStausID='8' and SalesOrderID='{0}'", order.RelatedTable.Id.ToString().Replace("'", "''")));
                                        if (ut.Count > 0)
                                        {
                                            foreach (UsedTable t in ut)
                                            {
                                                Table Party = new Table();
                                                Party = Party.Get(t.TableID);
                                                tableNames += "," + Party.Name;
                                            }
                                            // OrderType 2 marks a label built from joined tables;
                                            // printTableNO still shows the guest count for it.
                                            OrderType = 2;
                                        }
                                    }
                                    else
                                    {
                                        tableNames = tables;
                                        OrderType = 1;
                                    }
                                }
                                catch { }

                                // A failure in either lookup is swallowed above. tableNames then
                                // keeps the related table's name plus any names already appended.
                                tableName += tableNames;
                            }
                        }
                        else
                        {
                            if (OrderStyle == 4)
                            {
                                tableName += string.Format("#{0}", order.TableID.ToString().PadLeft(3, '0'));
                            }
                            else
                            {
                                string tableNames = order.RelatedTable.Name;
                                try
                                {
                                    string tables = this.GetPartyByTableNames(order);

                                    if (tables.Length < 1)
                                    {
                                        List<UsedTable> ut = new UsedTable().GetAll(string.Format("TableStausID='8' and SalesOrderID='{0}'", order.RelatedTable.Id.ToString().Replace("'", "''")));
                                        if (ut.Count > 0)
                                        {
                                            foreach (UsedTable t in ut)
                                            {
                                                Table Party = new Table();
                                                Party = Party.Get(t.TableID);
                                                tableNames += "," + Party.Name;
                                            }
                                            OrderType = 2;
                                        }
                                    }
                                    else
                                    {
                                        tableNames = tables;
                                        OrderType = 1;
                                    }
                                }
                                catch { }
                                // Tables in cost centre 7 get a fixed room-number prefix, and all
                                // others use TableNumberName, default "台号:". Reading
                                // RelatedCostCentre.Id relies on that cost centre being loaded.
                                if (order.RelatedTable != null && order.RelatedTable.RelatedCostCentre.Id == 7)//房
                                {
                                    tableName += string.Format("{0}{1}", "房号#：", tableNames);
                                }
                                else
                                {
                                    tableName += string.Format("{0}{1}",
                                          AppConfiguration.GetValue("TableNumberName", "台号:"), tableNames);
                                }
                            }
                        }
                    }

                    // On ItemList receipts the To Go marker depends only on the first item's
                    // FlagToGo. FlagSeparateSummaryList (default on) can turn the marker off.
                    if (AppConfiguration.GetValue("FlagSeparateSummaryList", true))
                    {
                        if (receiptType == ReceiptType.ItemList)
                        {
                            // if order is to go; show to go
                            if (order.Items.Count > 0)
                            {
                                if (order.Items[0].FlagToGo)
                                {
                                    tableName += string.Format("{0}", AppConfiguration.GetValue("ToGoName", "(To Go)"));
                                }
                            }
                        }
                    }
                    // A seat character from Cache.GetSeatNumberShowChar is appended when the order
                    // already carries a MultipleOrderNumber.
                    if (order.MultipleOrderNumber > 0)
                    {
                        tableName += Cache.GetSeatNumberShowChar(order.MultipleOrderNumber);
                    }
                    else
                    {
                        // Multi-orders on the table
                        if (order.RelatedTable != null)
                        {
                            // Otherwise, the order is treated as the first of several when the
                            // table's UsedTable row lists more than one order and includes this
                            // one. MultipleOrderNumber is then set to 1 on the order object
                            // itself, and that value remains after this method returns.
                            UsedTable table = new UsedTable().Get(order.RelatedTable.Id);
                            if (true
                                && table != null
                                && table.SalesOrderIDs.Count > 1
                                && table.SalesOrderIDs.Contains(order.Id))
                            {
                                if (order.MultipleOrderNumber < 1)
                                    order.MultipleOrderNumber = 1;
                                tableName += Cache.GetSeatNumberShowChar(
                                    order.MultipleOrderNumber);
                            }
                        }
                    }
                    // Fallback when nothing above produced any text: the raw TableID with a room
                    // or table prefix. The TableNumberName default here, "Table#:", differs from
                    // the defaults used earlier, so an unset setting yields different prefixes by
                    // path.
                    if (tableName.Length < 1 && order.TableID > 0)
                    {
                        if (order.RelatedTable != null && order.RelatedTable.RelatedCostCentre.Id == 7)//房
                        {
                            tableName += string.Format("{0}{1}", "房号#：", order.TableID);
                        }
                        else
                        {
                            tableName += string.Format("{0}{1}",
                                                  AppConfiguration.GetValue("TableNumberName", "Table#:"),
                                                  order.TableID);
                        }
                    }
                }
                // Sub-orders of every dispatch type get " - " and their seat number appended, e.g.
                // "台号:A1 - 2".
                if (order.FlagSubSalesOrder)
                {
                    tableName += string.Format(" - {0}", order.SeatNumber);
                }
            }
            catch
            { }
            return tableName;
        }

        /// <summary>
        /// Returns an empty string when Priority is empty. Otherwise the SQL takes one
        /// CustomerOrderID row for this order (TOP 1) and gathers all SalesOrderIDs under that
        /// customer order. It concatenates their TableName values into an nvarchar(100), each name
        /// preceded by a space, so longer lists are cut at 100 characters.
        /// </summary>
        public string GetPartyByTableNames(SalesOrder _Order)
        {
            if (_Order.Priority.Length > 0)
            {
                SqlServer sq = new SqlServer();
                // The connection comes from the pool under the console terminal number, and the
                // query names the IntelliConsole database explicitly.
                sq.Connection = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GetPartyByTableNames");
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("declare @t nvarchar(100)");
                sb.AppendLine("set @t=N''");
                sb.AppendLine("select @t=@t+N' '+TableName from IntelliConsole.dbo.[Table] where TableID  in (select TableID from IntelliConsole.dbo.SalesOrder where SalesOrderID in (select SalesOrderID from IntelliConsole.dbo.CustomerOrderID where CustomerOrderID=(select Top 1 CustomerOrderID from IntelliConsole.dbo.CustomerOrderID where SalesOrderID=@SalesOrderID)))");
                sb.AppendLine("select @t");
                sq.CmdText = sb.ToString();
                // The order Id goes in as a parameter of size 50 instead of being placed in the
                // command text.
                sq.Param("@SalesOrderID", _Order.Id, 50);
                // GetValue returns the single value selected by the final SELECT of the batch.
                string tname = sq.GetValue();
                sq.Dispose();
                return tname;
            }
            else return string.Empty;
        }

        /// <summary>
        /// The take-out terminal number is resolved on the first call and kept in
        /// TakeoutTerminalNumber, so later calls skip the terminal scan.
        /// </summary>
        private string barNumber(SalesOrder order)
        {
            if (TakeoutTerminalNumber.Length < 1)
            {
                // Builds a MultipleEngine from every terminal returned by Terminal.GetAll, marking
                // each Connectable. The first local Shared terminal becomes LocalTerminal and
                // other Shared terminals become remote ones. Each non-Shared terminal is assigned
                // to ConsoleTerminal in turn, so the last one wins.
                var MTerm = new BELVANIA.Business.MTermEngine.MultipleEngine();
                var ts = BELVANIA.Business.Terminal.GetAll();
                foreach (var t in ts)
                {
                    t.Connectable = true;
                    if (t.Type == TerminalType.Shared)
                    {
                        if (MTerm.LocalTerminal == null && t.IsLocal)
                        {
                            MTerm.LocalTerminal = t;
                        }
                        else
                        {
                            MTerm.RemoteTerminals.Add(t);
                        }
                    }
                    else
                    {
                        MTerm.ConsoleTerminal = t;
                    }
                }
                // The terminal chosen by GetTakeOutTerminal supplies the cached number used for
                // the take-out record lookup below.
                var takeOutTerminal = MTerm.GetTakeOutTerminal();
                this.TakeoutTerminalNumber = takeOutTerminal.TerminalNumber;
            }
            TakeOutBusiness takeOutRecord = new TakeOutBusiness(this.TakeoutTerminalNumber);
            var takeOut = takeOutRecord.GetByOrderID(order.Id);

            string tableName = string.Empty;
            // A non-empty take-out note wins; otherwise the table ID is zero-padded to three
            // digits, so 42 gives "042".
            if (takeOut != null && takeOut.Note.Length > 0)
            {
                tableName = takeOut.Note;
            }
            else
            {
                tableName = order.TableID.ToString().PadLeft(3, '0');
            }

            return tableName;
        }

        private void printCompanyInfo(Graphics graph)
        {
            Utility.WriteLog(
                string.Format("Start to print {0}."
                , "Company info"), "Print");
            // FlagPrintCompanyName is off by default. The company comes from the shared Cache
            // entry "Company" or from GetCurrentCompany, which is then cached. The name is printed
            // inside the block that runs only while _Company is still unset on this instance.
            if (AppConfiguration.GetValue("FlagPrintCompanyName", false))
            {
                // Company
                if (_Company == null)
                {
                    object oCompany = Cache.Get("Company");
                    if (oCompany == null)
                    {
                        _Company = new Company().GetCurrentCompany();
                        if (_Company != null)
                        {
                            Cache.Set("Company", _Company);
                        }
                    }
                    else
                    {
                        _Company = (Company)oCompany;
                    }
                    if (_Company != null)
                    {
                        // Names of one character or less are skipped. The store name and tax codes
                        // below follow the same length > 1 rule.
                        if (_Company.Name.Length > 1)
                        {
                            printText(graph, _Company.Name, _FontBodyCustomer, StringAlignment.Center);
                        }
                    }
                }
            }
            // Store lines do not depend on the company flag; their own settings all default to on.
            var store = salesOrder.Store;
            if (AppConfiguration.GetValue("FlagPrintStoreName", true))
            {
                if (store.StoreName.Length > 1)
                {
                    printText(graph, store.StoreName, _FontBodyCustomer, StringAlignment.Center);
                }
            }
            if (AppConfiguration.GetValue("FlagPrintStoreAddressAndPhoneOnTop", true))
            {
                // The address block is centred here; PrintAddressAndPhone takes its alignment from
                // the caller.
                PrintAddressAndPhone(graph, StringAlignment.Center);
            }
            if (AppConfiguration.GetValue("FlagPrintTaxName", true))
            {
                if (salesOrder.TaxDetails != null)
                {
                    // Prints one centred line per tax in the order's tax details, e.g. "VAT# A1".
                    // Taxes whose receipt print code is one character or less are left out.
                    foreach (var taxDetail in salesOrder.TaxDetails.Details)
                    {
                        var tax = TaxItem.Get(taxDetail.TaxID);
                        if (tax != null && tax.ReceiptPrintCode.Length > 1)
                        {
                            printText(graph,
                                      string.Format("{0:s}# {1:s}", tax.Name, tax.ReceiptPrintCode),
                                      _FontBodyCustomer,
                                      StringAlignment.Center);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Print Address And Phone
        /// </summary>
        /// <param name="graph">graph</param>
        /// <param name="Alignment">Alignment</param>
        private void PrintAddressAndPhone(Graphics graph, StringAlignment Alignment)
        {
            // xPosItemName is forced to 1 while these lines print and restored at the end, so
            // callers see no change.
            float prevPos = this.xPosItemName;
            this.xPosItemName = 1;
            // Every printed line advances yPos by the body font's height, even when the address
            // lines use a different font size.
            float lineHeight = _FontBodyCustomer.GetHeight(graph);
            var store = salesOrder.Store;

            if (AppConfiguration.GetValue("FlagPrintStoreAddress", true))
            {
                float FOntSize = _FontBodyCustomer.Size;
                FOntSize = BELVANIA.Business.AppConfiguration.GetValue("AddressFontSize", FOntSize);
                // AddressFontSize affects only the two address lines; the city and phone lines
                // keep the body font.
                Font AddressFont = new Font(_FontBodyCustomer.FontFamily, FOntSize);
                if (store.Address.Length > 1)
                {
                    printTextAlignment(graph, store.Address, PageWidth, 10, AddressFont, Alignment, Alignment);
                    yPos += lineHeight;
                }
                if (store.Address2.Length > 1)
                {
                    printTextAlignment(graph, store.Address2, PageWidth, 10, AddressFont, Alignment, Alignment);
                    yPos += lineHeight;
                }
            }
            if (AppConfiguration.GetValue("FlagPrintStoreCity", true))
            {
                // City, province and postal code are joined with commas. The length > 5 test skips
                // near-empty lines: all-empty parts give ",," (2 characters), and one-letter parts
                // give "A,B,C" (5 characters), which is also skipped.
                string CityCode =
                    string.Format("{0},{1},{2}", store.City, store.ProvinceState, store.PostalCode);
                if (CityCode.Length > 5)
                {
                    printTextAlignment(graph, CityCode, PageWidth, 10, _FontBodyCustomer, Alignment, Alignment);
                    yPos += lineHeight;
                }
            }
            if (AppConfiguration.GetValue("FlagPrintStorePhone", true))
            {
                if (store.Phone.Length > 1)
                {
                    // PhoneName defaults to "Phone", and a single space separates it from the
                    // number.
                    string PhoneName = AppConfiguration.GetValue("PhoneName", "Phone");
                    string phone = string.Format("{0} {1}", PhoneName, store.Phone);
                    printTextAlignment(graph, phone, PageWidth, 10, _FontBodyCustomer, Alignment, Alignment);
                    yPos += lineHeight;
                }
            }
            this.xPosItemName = prevPos;
        }

        /// <summary>
        /// 打印服务员
        /// </summary>
        /// <param name="graph">Graphics</param>
        private void printServer(Graphics graph)
        {
            // Nothing prints without a cashier, even when UserOnCustomerReceipt would pick another
            // user.
            if (salesOrder != null && salesOrder.Cashier != null)
            {
                User user = salesOrder.Cashier;
                if (salesOrder.Items.Count > 0)
                {
                    bool flagUser = false;
                    flagUser = AppConfiguration.GetValue("UserOnCustomerReceipt", flagUser);
                    if (flagUser)
                    {
                        // With UserOnCustomerReceipt on, the user who entered the first item
                        // replaces the cashier. If that lookup returns null, no line is printed.
                        user = User.Get(salesOrder.Items[0].UserID);
                    }
                }
                if (user != null && user.FullName.Length > 0)
                {
                    // yPos moves down one body line before drawing, which leaves a blank gap above
                    // the staff line.
                    yPos += _FontBodyCustomer.GetHeight(graph);
                    // Employee number, two spaces and full name, plus the terminal number in
                    // parentheses when present, e.g. "E7  Name (T2)".
                    string user2 = user.EmployeeNumber + "  " + user.FullName;
                    if (salesOrder.TerminalNumber.Length > 0)
                    {
                        // append the order station device number. 
                        user2 = string.Format("{0} ({1})", user2, salesOrder.TerminalNumber);
                    }
                    // ReceiptStyle 1 left-aligns the line, and every other style centres it.
                    if (this.ReceiptStyle == 1)
                    {
                        printText(graph, user2, _FontBodyCustomer, StringAlignment.Near);
                    }
                    else
                    {
                        printText(graph, user2, _FontBodyCustomer, StringAlignment.Center);
                    }
                }
            }
        }

        /// <summary>
        /// 打印标题
        /// </summary>
        /// <param name="graph">Graphics</param>
        private void printReceiptHeader(Graphics graph)
        {
            Utility.WriteLog(
                string.Format("Start to print {0}."
                , "Receipt Header"), "Print");

            // ReceiptHeaderFontSize changes only the size of the header font; the family stays
            // that of the customer body font.
            float headerFontSize = AppConfiguration.GetValue("ReceiptHeaderFontSize", _FontBodyCustomer.Size);
            Font _HeaderFont = new Font(_FontBodyCustomer.FontFamily, headerFontSize);

            // The header is framed by the kitchen split line at its start and end.
            printText(graph, _KitchenReceiptSplitLine, _HeaderFont, StringAlignment.Near);

            // print the table number here if style is 1
            if (this.ReceiptStyle == 1)
            {
                // Style 1 puts the table label here, between the opening split line and the order
                // number.
                this.printTableNO(graph);
            }

            #region Order ID
            // The order-number line is printed only for Ids longer than 10 characters.
            if (salesOrder.Id.Length > 10)
            {
                string sID = string.Format("#{0}", salesOrder.ShortID);

                // The order line number is added only for customer and checkout receipts, with the
                // flag on and a connection string set. It is padded to five digits, so ShortID 123
                // with line number 42 gives "#123-00042".
                if (_FlagPrintOrderLineNumber && _ICConnstring.Length > 0)                
                {
                    if (this.receiptType == ReceiptType.Customer || this.receiptType == ReceiptType.Checkout)                    
                    {
                        string lineNumber = salesOrder.GetSalesOrderLineNumber(_ICConnstring, _OrderLineNumberFiledName);
                        if (lineNumber.Length > 0)
                        {
                            lineNumber = lineNumber.PadLeft(5, '0');
                            sID = string.Format("{0}-{1}", sID, lineNumber);
                        }
                    }
                }
                
                var printNumber = string.Empty;
                var flag = true;
                flag = BELVANIA.Business.AppConfiguration.GetValue("FlagPrintNumber", flag);
                // Unlike printTableNO, which adds the print number for kitchen receipts, this line
                // adds it for ItemList receipts.
                if (flag == true && salesOrder.PrintNumber > 0 && this.receiptType == ReceiptType.ItemList)
                {
                    printNumber = string.Format("[{0}]", salesOrder.PrintNumber);
                }
                // The parts are joined with a full-width space, which stays as trailing text when
                // there is no print number.
                sID = string.Format("{0}　{1}", sID, printNumber);
                if (this.ReceiptStyle == 1)
                {
                    printText(graph, sID, _HeaderFont, StringAlignment.Center);
                }
                else
                {
                    printText(graph, sID, _HeaderFont, StringAlignment.Near);
                }
            }

            #endregion

            #region Order Date Time
            // Print Receipt Data Time
            string receiptDateTime = salesOrder.ReceiptDateTime.ToString();
            // DateTimeFormat 12 selects a 12-hour clock with an AM/PM designator and 24 (the
            // default) a 24-hour clock, both year first. Any other value keeps the default
            // ToString text, which depends on the current culture.
            int dateTimeFormat = AppConfiguration.GetValue("DateTimeFormat", 24);
            switch (dateTimeFormat)
            {
                case 12:
                    receiptDateTime = salesOrder.ReceiptDateTime.ToString("yyyy-MM-dd hh:mm:ss tt");
                    break;
                case 24:
                    receiptDateTime = salesOrder.ReceiptDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
            }

            // Styles other than 1 get the detailed time and staff lines; style 1 gets only the
            // receipt time, centred.
            if (this.ReceiptStyle != 1)
            {
                #region 洗衣专用收衣取衣时间
                var OrderStyle = AppConfiguration.Commom.Function.GetValue("OrderStyle", 2);
                // OrderStyle 98 replaces the open and print times with received and pickup times.
                // The pickup time comes from the take-out record on the local terminal and is
                // skipped when there is no record.
                if (OrderStyle == 98)
                {
                    string receivedDate = AppConfiguration.GetValue("ReceivedDateName", "收衣时间:");
                    printText(graph, string.Format("{0}{1}", receivedDate, salesOrder.OrderStartDateTime.ToString("yyyy-MM-dd HH:mm:ss")), _HeaderFont, StringAlignment.Near);

                    BELVANIA.Business.TakeOutBusiness business = new TakeOutBusiness();
                    business.ConnectString = ConnectionPool.ConnectionPool.LocalTerminalNumber;
                    BELVANIA.Model.TakeOutModel model = business.GetByOrderID(salesOrder.Id);
                    string pickupDate = AppConfiguration.GetValue("PickupDateName", "取衣时间:");
                    if (model != null)
                        printText(graph, string.Format("{0}{1}", pickupDate, model.PickupTime.ToString("yyyy-MM-dd HH:mm:ss")), _HeaderFont, StringAlignment.Near);
                }
                else
                {
                    if (AppConfiguration.GetValue("FlagPrintOpenTime", true))
                    {
                        // The open time is shown only when it falls within the past year. This
                        // keeps unset start times such as DateTime.MinValue off the receipt.
                        if (salesOrder.OrderStartDateTime > DateTime.Now.AddYears(-1))
                        {
                            printText(graph, string.Format("{0}:{1}", "开台时间", salesOrder.OrderStartDateTime.ToString("yyyy-MM-dd HH:mm:ss")), _HeaderFont, StringAlignment.Near);
                        }
                    }

                    string prName = AppConfiguration.GetValue("PrintingDateName", "打印时间:");
                    printText(graph, string.Format("{0}{1}", prName, receiptDateTime), _HeaderFont, StringAlignment.Near);                    
                }
                
                // The delivery user line needs a DeliveryUserID above zero and an OrderStyle below
                // 90, so style 98 never shows it.
                if (salesOrder.DeliveryUserID > 0 && BELVANIA.Business.AppConfiguration.Commom.Function.GetValue("OrderStyle", 2) < 90)
                {
                    var deliveryUser = User.Get(salesOrder.DeliveryUserID);
                    if (deliveryUser != null)
                    {
                        printText(graph, string.Format("{0}:{1}({2})", Language.Get("DeliveryUser", "Delivery User"), deliveryUser.EmployeeNumber, deliveryUser.FullName), _HeaderFont, StringAlignment.Near);
                    }
                }
                #endregion

                // Staff             

                string staffName = string.Empty;

                var CashierUser = salesOrder.Cashier;
                // staffName gathers the cashier and, for checkout receipts, the sales user into
                // one line. That line is printed after the server line even though it is built
                // first.
                if (AppConfiguration.GetValue("FlagPrintCashier", true))
                {
                    // print cashier name
                    if (CashierUser != null)
                    {
                        staffName += string.Format("操作员:{0}   ", CashierUser.FullName);
                    }
                }
                if (this.receiptType == ReceiptType.Checkout)
                {
                    // print dining room service staff name
                    if (salesOrder.SalesUserID > 0)
                    {
                        User salesUser = User.Get(salesOrder.SalesUserID);
                        if (salesUser != null)
                        {
                            staffName += string.Format("定台人:{0}", salesUser.FullName);
                        }
                    }
                }
                if (AppConfiguration.GetValue("ServerUserOnCustomerReceipt", true))
                    if (salesOrder.Items.Count > 0)
                    {
                        // Servers are collected once per distinct ServerUserID, in item order, and
                        // joined with spaces. An ID whose user lookup returns null adds nothing.
                        List<int> ListServerID = new List<int>();
                        string Serversname = string.Empty;
                        foreach (SalesOrderItem item in salesOrder.Items)
                        {
                            if (!ListServerID.Contains(item.ServerUserID))
                            {
                                ListServerID.Add(item.ServerUserID);
                                User ServerUser = User.Get(item.ServerUserID);
                                if (ServerUser != null)
                                    Serversname += ServerUser.FullName + " ";
                            }
                        }
                        Serversname = Serversname.Trim();
                        // The server line requires a cashier. It is skipped when the joined names
                        // equal the cashier's full name, as when the only server is also the
                        // cashier.
                        if (!string.IsNullOrEmpty(Serversname))
                            if (CashierUser != null && Serversname != CashierUser.FullName)
                            {
                                printText(graph, string.Format("{0}:{1}", "点单人", Serversname), _HeaderFont, StringAlignment.Near);
                            }
                    }

                if (staffName.Length > 0)
                {
                    printText(graph, staffName, _HeaderFont, StringAlignment.Near);
                }
            }
            else
                printText(graph, receiptDateTime, _HeaderFont, StringAlignment.Center);
            #endregion

            // Closing split line, matching the one printed at the start of the header.
            printText(graph, _KitchenReceiptSplitLine, _HeaderFont, StringAlignment.Near);
        }
    }
}
