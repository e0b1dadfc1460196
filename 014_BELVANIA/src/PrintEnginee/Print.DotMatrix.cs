/*
 * Draws a customer receipt for a dot-matrix printer onto a GDI+ Graphics surface, laid out in this
 * order: a company header, buyer details, a ruled item table padded with blank rows, an optional
 * discount row, a totals row and footer lines. The shared xPos and yPos fields hold the drawing
 * cursor, and each block advances yPos, so the blocks must be drawn in their present order. The
 * layout comes from configuration values, the sales order, its customer and store, and a page size
 * given in millimetres. Helpers in the same class check today's date against a holiday list cached
 * from Holiday.txt in the Holidays dictionary, print the item column titles, and print advertising
 * lines from configuration.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing.Text;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;

using System.Data.SqlClient;
using System.Data;

namespace BELVANIA.PrintEnginee
{
    //================================================================================
    public partial class Print // CustomerReceipt
    {
        /// <summary>
        /// 打印到客户时使用。
        /// </summary>
        /// <param name="g">System.Drawing.Graphics</param>
        private void PrintToCustomerByDotMatrixPrinter(Graphics g)
        {
            // The line number returned here is appended after the short order ID in the receipt
            // number title.
            string SalesOrderLineNumber = salesOrder.GetSalesOrderLineNumber(_ICConnstring, _OrderLineNumberFiledName);
            Company company = new Company().GetCurrentCompany();
            // The customer is loaded only when it is not already attached. If the lookup gives
            // null, a NewCustomer(Guid.Empty) object is assigned, because FullName, Address and
            // Mobile are read from it further down.
            if (salesOrder.Customer == null)
            {
                salesOrder.Customer = new Customer().Get(salesOrder.CustomerID);
                if (salesOrder.Customer == null) salesOrder.Customer = new Customer().NewCustomer(Guid.Empty);
            }
            // This is the number of footer rows reserved below the item table when working out how
            // many blank rows fit. It is 4 by default and 2 in "none" mode, which prints one
            // footer line fewer.
            int iHasNoStampLine = 4;
            string strCompanyName= company.Name;
            // The company name can hold several alternatives separated by an ASCII comma, a
            // full-width comma, a space or an ideographic space, and empty pieces are dropped.
            // With zero or one piece, no dialog appears and the name is used as it is.
            string[] companyNames= strCompanyName.Split(new char[] { ',', '，', ' ', '\u3000' }, StringSplitOptions.RemoveEmptyEntries);
            string strTel= salesOrder.Store.Phone;
            if (companyNames.Length>1)
            {
                // The user picks one alternative, and the returned index is used directly to index
                // companyNames.
                global::Print.frmSelectCompany frmSelect = new global::Print.frmSelectCompany(companyNames);
                frmSelect.ShowDialog();
                int ccIndex = frmSelect.GetIndex;
                strCompanyName = companyNames[ccIndex];
                frmSelect.Dispose();
                
                // Picking any alternative other than the first takes the phone number from the
                // store's PostalCode field instead of Phone.
                if (ccIndex > 0)
                {
                    strTel = salesOrder.Store.PostalCode;
                }
            }



            string CompanyHandler = "Addr";
            // A name can end in a mode after ':' or '：'. For example "Acme:Handler" gives the
            // header "Acme" and the mode "handler". A colon at position 0 is ignored, so the whole
            // name stays and the mode stays "Addr".
            int k = strCompanyName.IndexOfAny(new char[] { ':', '：' });
            if (k > 0)
            {
                CompanyHandler = strCompanyName.Substring(k + 1).ToLower();
                strCompanyName = strCompanyName.Substring(0, k);
            }

            string CompanyHeader = strCompanyName ?? "";
            #region Init Lines Header

            // Every title is read from configuration with a built-in default and then joined to
            // its order, customer or store value.
            string strQuotationName = AppConfiguration.GetValue("DotMatrixReceiptNoTitle", "单据编号:") + salesOrder.ShortID + SalesOrderLineNumber;//单据编号
            string strTitleOrderNo = AppConfiguration.GetValue("DotMatrixReceiptDateTitle", "录单时间:") + salesOrder.OrderStartDateTime.ToString("yyyy-MM-dd");//交易日期

            string strTitleBuyerName = AppConfiguration.GetValue("DotMatrixBuyerNameTitle", "购买单位:") + salesOrder.Customer.FullName;//购买单位
            string strTitleBuyerAddress = AppConfiguration.GetValue("DotMatrixBuyerAddrTitle", "地址:") + salesOrder.Customer.Address;//地址
            string strTitleBuyerTel = AppConfiguration.GetValue("DotMatrixBuyerPhoneTitle", "电话:") + salesOrder.Customer.Mobile.Trim();//电话

            string strTitleTotalZh = AppConfiguration.GetValue("TotalAmountChineseTitle", "合计大写:") ?? "";//合计大写
            string strTitleTotalNo = AppConfiguration.GetValue("DotMatrixTotalAmountNumberTitle", "合计小写:") ?? "";//合计小写

            // The line starts with the cashier's name, followed by four ideographic spaces and
            // then the delivery title with no value after it.
            string strTitleReceiptMan = AppConfiguration.GetValue("DotMatrixReceiptUserTitle", "制单人:") + salesOrder.Cashier.FullName +
                                        "\u3000\u3000\u3000\u3000" + AppConfiguration.GetValue("DotMatrixDeliveryUserTitle", "送货人:");

            string strTitleGoodsQude = AppConfiguration.GetValue("DotMatrixCustomerSignTitle", "客户签收:") ?? "";//客户签收
            string strPayStatus = AppConfiguration.GetValue("DotMatrixPayStatus", "未付款") ?? "";

            string strTitleOrderCompanyTel = AppConfiguration.GetValue("DotMatrixStorePhoneTitle", "订货电话:") + strTel + AppConfiguration.GetValue("DotMatrixStorePhoneNote", "(微信同号)  0000-0000000"); //订货电话
            // This holds the right-hand text of the footer phone line. Mode "handler" shows the
            // handler title with Store.ProvinceState, and any other mode except "none" shows the
            // store address. In "none" mode it stays empty and the phone line is skipped; instead
            // the phone, handler and delivery titles are packed into the receipt-man line.
            string strTitle = "";
            //详细地址
            if (CompanyHandler == "handler")
            {
                strTitle = AppConfiguration.GetValue("DotMatrixHandlerTitle", "经手人:") + salesOrder.Store.ProvinceState;
            }
            else if (CompanyHandler == "none")
            {
                iHasNoStampLine = 2;
                strTitleReceiptMan = AppConfiguration.GetValue("DotMatrixStorePhoneTitle", "订货电话:") + strTel + "\u3000" + AppConfiguration.GetValue("DotMatrixHandlerTitle", "经手人:") + salesOrder.Store.ProvinceState + "\u3000" + AppConfiguration.GetValue("DotMatrixDeliveryUserTitle", "送货人:");

            }
            else
            {
                strTitle = AppConfiguration.GetValue("DotMatrixStoreAddrTitle", "厂址:") + salesOrder.Store.Address; //详细地址  
            }

            #endregion //Init Lines Header

            // Millimetres are converted to device units at 96 per inch. With the default 210*140,
            // the page is 210*96/25.4 = 793 units wide and 140*96/25.4 = 529 high after
            // truncation.
            float iCmToInch = 96f;
            float iCmToMillimeter = 210;
            float iCmToLine = 140;
            // The setting must split into exactly two parts on '*' or ','. A part that does not
            // parse, or is 10 or less, keeps its default.
            string strSize = AppConfiguration.GetValue("DotMatrixReceiptPagerSize", "210*140");
            string[] strSizes = strSize.Split(new char[] { '*', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (strSizes.Length == 2)
            {
                float ft;
                if (float.TryParse(strSizes[0], out ft) && ft > 10) iCmToMillimeter = ft;
                if (float.TryParse(strSizes[1], out ft) && ft > 10) iCmToLine = ft;
            }

            int pageWidth = (int)(iCmToMillimeter * iCmToInch / 25.4f);
            int pageHeight = (int)(iCmToLine * iCmToInch / 25.4f);
            int qPaddingLeft = 30;
            int qPaddingTopLine = 20;
            int qLineHeight = 4;
            // With the default page: table width is 793 - 60 = 733, the usable height is 529 - 20
            // - 10 = 499, and the right border sits at 733 + 30 = 763.
            int qTableWidth = pageWidth - qPaddingLeft - qPaddingLeft;
            int qLinesHeight = pageHeight - qPaddingTopLine - qPaddingTopLine / 2;
            int qRight = qTableWidth + qPaddingLeft;

            Pen _blackPen = new Pen(new SolidBrush(Color.Black));

            float _titleFontSize;

            xPos = qPaddingLeft;
            yPos = qPaddingTopLine;

            #region Header

            // The company name is drawn bold in the customer body font family, at a configured
            // size that defaults to the table-number font size.
            _titleFontSize = AppConfiguration.GetValue("DotMatrixReceiptNameFontSize", this._FontTableNumber.Size);
            Font _fontTitle = new Font(this._FontBodyCustomer.FontFamily, _titleFontSize, FontStyle.Bold);
            float _stringWidth;
            RectangleF rectString;
            // The name is measured in _FontTableNumber rather than the bold title font. That width
            // sizes and centres the '=' rule below it.
            _stringWidth = getStringWidth(CompanyHeader, this._FontTableNumber, g);

            float qHeadLineHeight = _fontTitle.GetHeight(g);
            rectString = new RectangleF(xPos, yPos, qTableWidth, qHeadLineHeight);
            this.printText(g, CompanyHeader, _fontTitle, rectString, StringAlignment.Center);
            // The cursor moves down by the header height less 8, so the rule sits close under the
            // name.
            yPos += qHeadLineHeight - qLineHeight * 2;

            _fontTitle = new Font(_FontBodyCustomer.FontFamily, _titleFontSize / 2, FontStyle.Regular);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            string strText = "================================================================================================";
            // The box is one line high and as wide as the measured name, so the long run of '=' is
            // clipped to about the width of the name.
            rectString = new RectangleF((qTableWidth - _stringWidth) / 2 + qPaddingLeft, yPos, _stringWidth, _fontTitle.GetHeight(g));
            g.DrawString(strText, _fontTitle, Brushes.Black, rectString, strFormat);
            yPos += qPaddingTopLine + qLineHeight * 2;

            // Body rows use a configured font size, which defaults to the customer body font size.
            // The row height is the font height plus 4.
            _titleFontSize = AppConfiguration.GetValue("DotMatrixReceiptBodyFontSize", _FontBodyCustomer.Size);
            _fontTitle = new Font(_FontBodyCustomer.FontFamily, _titleFontSize);

            float _titleLineHeight = _fontTitle.GetHeight(g) + qLineHeight;

            #region 购买单位、订单编号、日期
            // All three texts share one full-width box with Near, Center and Far alignment, so
            // they print on a single line.
            rectString = new RectangleF(xPos, yPos, qTableWidth, _titleLineHeight);
            this.printText(g, strTitleBuyerName, _fontTitle, rectString, StringAlignment.Near);
            this.printText(g, strQuotationName, _fontTitle, rectString, StringAlignment.Center);
            this.printText(g, strTitleOrderNo, _fontTitle, rectString, StringAlignment.Far);

            yPos += _titleLineHeight + qLineHeight * 1.5f;
            rectString = new RectangleF(xPos, yPos, qTableWidth, _titleLineHeight);
            this.printText(g, strTitleBuyerTel, _fontTitle, rectString, StringAlignment.Near);
            this.printText(g, strTitleBuyerAddress, _fontTitle, rectString, StringAlignment.Center);

            #endregion
            yPos += _titleLineHeight + qLineHeight * 1.5f;


            // Column widths are percentages that add up to 100. The header loop below overwrites
            // them in place with device widths, and all later code relies on the converted values.
            // For example, 40% of 733 gives a name column of 293.2.
            float[] itemWidths = new float[] { 6, 40/*名称及配置占比例*/, 6/*单位*/, 8/*数量*/, 14, 14, 12 };
            // The seven headings pair one-to-one with the seven widths by index.
            String[] Headers = "行号,商品名称,单位,数量,单价,金额,备注".Split(new char[] { ',' });

            StringAlignment hAlignment = StringAlignment.Center;

            // This is the top edge of the table, where every vertical divider and border starts.
            float YPosLineTop = yPos;
            g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);
            yPos += qLineHeight;

            float _lineX = xPos;
            for (int i = 0; i < itemWidths.Length; i++)
            {
                itemWidths[i] = itemWidths[i] * qTableWidth / 100;
                rectString = new RectangleF(_lineX, yPos, itemWidths[i], _titleLineHeight);
                this.printText(g, Headers[i] ?? "", _fontTitle, rectString, StringAlignment.Center);
                _lineX += itemWidths[i];
            }
            yPos += _titleLineHeight;

            // Despite its name, this is a row count. It is the free space below the headings,
            // minus the reserved footer rows, divided by the row pitch and rounded up. For
            // example, with pitch 24 and yPos 150: (499 - 150 - 96) / 24 = 10.54, which rounds up
            // to 11 rows.
            double _avaiaableHeight =
                Math.Ceiling((qLinesHeight - yPos - (_titleLineHeight + qLineHeight) * iHasNoStampLine) / (_titleLineHeight + qLineHeight));

            g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);
            yPos += qLineHeight;

            // This sums item quantities, not money. The total is printed in the quantity column of
            // the totals row.
            decimal iSalesOrderTotalAmount = 0;
            // The received amount, not the sum of the line amounts, feeds both the written-out
            // total and the figure total.
            decimal totalAmount = salesOrder.TotalReceivedAmount;

            int iCursorPosition = 0;
            int iRows = 0;
            // Each item row steps iCursorPosition through the columns. After the amount column the
            // cursor stops, so the remark column stays empty.
            for (; iRows < salesOrder.Items.Count; iRows++)
            {
                iCursorPosition = 0;
                _lineX = qPaddingLeft;
                SalesOrderItem _soi = salesOrder.Items[iRows];
                //row index;
                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                this.printText(g, string.Format("{0}", iRows + 1), _fontTitle, rectString, StringAlignment.Center);
                _lineX += itemWidths[iCursorPosition++];

                //product name
                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                this.printText(g, _soi.ProductName, _fontTitle, rectString, hAlignment);
                _lineX += itemWidths[iCursorPosition++];

                //Product Unit
                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                this.printText(g, _soi.ProductUnit, _fontTitle, rectString, hAlignment);
                _lineX += itemWidths[iCursorPosition++];

                //Qty
                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                // Casting to double drops trailing decimal zeros, so a quantity of 2.500 prints as
                // "2.5".
                this.printText(g, (Double)_soi.Quantity + "", _fontTitle, rectString, hAlignment);
                _lineX += itemWidths[iCursorPosition++];

                //price
                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                this.printText(g, ((Double)_soi.UnitPrice).ToString("C2"), _fontTitle, rectString, hAlignment);
                _lineX += itemWidths[iCursorPosition++];

                //amount
                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                this.printText(g, ((Double)_soi.SalesAmount).ToString("C2"), _fontTitle, rectString, hAlignment);

                iSalesOrderTotalAmount += _soi.Quantity;

                yPos += _titleLineHeight;

                g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);
                yPos += qLineHeight;
            }

            // The loop adds empty ruled rows until the row count reaches the computed capacity.
            // iRows continues from the item count, and the post-increment compares the old value.
            // For example, 3 items with capacity 11 add rows 3 to 10, which is 8 blank rows. When
            // the items already fill the capacity, no rows are added.
            while ((iRows++) < _avaiaableHeight)
            {
                yPos += _titleLineHeight;
                g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);

                yPos += qLineHeight;
            }

            #region //零售单折扣
            // The discount row appears only for a positive discount. The first four columns are
            // skipped, so the label lands in the unit-price column and the negative amount in the
            // amount column.
            if (salesOrder.TotalDiscount > 0)
            {
                iCursorPosition = 0;
                _lineX = qPaddingLeft;
                _lineX += itemWidths[iCursorPosition++];
                _lineX += itemWidths[iCursorPosition++];
                _lineX += itemWidths[iCursorPosition++];
                _lineX += itemWidths[iCursorPosition++];

                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                this.printText(g, AppConfiguration.GetValue("DotMatrixReceiptDiscountTitle", "折扣优惠:"), _fontTitle, rectString, hAlignment);
                _lineX += itemWidths[iCursorPosition++];

                rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
                this.printText(g, "-" + ((Double)(salesOrder.TotalDiscount)).ToString("C2"), _fontTitle, rectString, hAlignment);

                yPos += _titleLineHeight;

                g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);
                yPos += qLineHeight;
            }
            #endregion

            #region //Bottom LINE1
            // yPos is moved back by one gap so the six interior dividers end on the last
            // horizontal rule. The outer left and right borders are drawn at the very end.
            iCursorPosition = 0;
            yPos -= qLineHeight;
            _lineX = qPaddingLeft + itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosLineTop, _lineX, yPos);

            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosLineTop, _lineX, yPos);
            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosLineTop, _lineX, yPos);
            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosLineTop, _lineX, yPos);
            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosLineTop, _lineX, yPos);
            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosLineTop, _lineX, yPos);

            // The totals row starts here, and the totals dividers run down from this point.
            float YPosBottomLine1 = yPos;

            yPos += qLineHeight;
            #endregion


            #region //合计大写,合计小写
            iCursorPosition = 0;
            // Operands are evaluated left to right, so this sums columns 0, 1 and 2 into one
            // merged cell and leaves the cursor at 2. The increment below then moves it to the
            // quantity column.
            float itemWidth = itemWidths[iCursorPosition++] + itemWidths[iCursorPosition++] + itemWidths[iCursorPosition];
            _lineX = xPos;

            rectString = new RectangleF(_lineX, yPos, itemWidth, _titleLineHeight);
            // The received amount goes through NumberToChinese.GetChinaMoney and is appended to
            // the written-out total title.
            this.printText(g, strTitleTotalZh + NumberToChinese.GetChinaMoney(totalAmount), _fontTitle, rectString, hAlignment);
            _lineX += itemWidth;
            iCursorPosition += 1;

            rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
            // The cells that follow are: the quantity sum in the quantity column, the figure-total
            // title in the price column, the amount in the amount column, and the pay status in
            // the remark column.
            this.printText(g, iSalesOrderTotalAmount.ToString(), _fontTitle, rectString, hAlignment);
            _lineX += itemWidths[iCursorPosition++];

            rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
            this.printText(g, strTitleTotalNo, _fontTitle, rectString, hAlignment);
            _lineX += itemWidths[iCursorPosition++];

            rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
            this.printText(g, totalAmount.ToString("C2"), _fontTitle, rectString, hAlignment);
            _lineX += itemWidths[iCursorPosition++];

            rectString = new RectangleF(_lineX, yPos, itemWidths[iCursorPosition], _titleLineHeight);
            this.printText(g, strPayStatus, _fontTitle, rectString, hAlignment);

            yPos += _titleLineHeight;

            g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);
            #endregion

            #region //Bottom LINE2
            // The merged first three columns get no dividers. Four dividers are drawn, after
            // columns 2 through 5, from the top of the totals row to its bottom rule.
            iCursorPosition = 0;
            _lineX = qPaddingLeft + itemWidths[iCursorPosition++];
            _lineX += itemWidths[iCursorPosition++];
            _lineX += itemWidths[iCursorPosition++];

            g.DrawLine(_blackPen, _lineX, YPosBottomLine1, _lineX, yPos);
            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosBottomLine1, _lineX, yPos);
            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosBottomLine1, _lineX, yPos);
            _lineX += itemWidths[iCursorPosition++];
            g.DrawLine(_blackPen, _lineX, YPosBottomLine1, _lineX, yPos);
            float YPosBottomLine2 = yPos;

            yPos += qLineHeight;
            #endregion
            float yTitleLine3 = yPos;
            rectString = new RectangleF(xPos, yPos, qTableWidth, _titleLineHeight);

            // In "none" mode this phone and address line is skipped, which matches reserving only
            // 2 footer rows.
            if (CompanyHandler != "none")
            {
                this.printText(g, strTitleOrderCompanyTel, _fontTitle, rectString, StringAlignment.Near);
                this.printText(g, strTitle, _fontTitle, rectString, StringAlignment.Far);

                yPos += _titleLineHeight;
                yTitleLine3 = yPos;
                g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);
                yPos += qLineHeight;
            }


            // The signature box is 80 units narrower than the table, so the customer-sign title at
            // Far alignment ends 80 units short of the right border.
            float right2lettersWidth = qTableWidth - 80;

            rectString = new RectangleF(xPos, yPos, right2lettersWidth, _titleLineHeight);
            this.printText(g, strTitleReceiptMan, _fontTitle, rectString, StringAlignment.Near);
            this.printText(g, strTitleGoodsQude, _fontTitle, rectString, StringAlignment.Far);

            yPos += _titleLineHeight;
            g.DrawLine(_blackPen, qPaddingLeft, yPos, qRight, yPos);
            // The left and right borders run from the table top to the final rule and close the
            // frame.
            g.DrawLine(_blackPen, qPaddingLeft, YPosLineTop, qPaddingLeft, yPos);
            g.DrawLine(_blackPen, qRight, YPosLineTop, qRight, yPos);
            #endregion Header


        }



        /// <summary>
        /// 是否节假日。
        /// </summary>
        /// <returns></returns>
        private bool GetHolidayString()
        {
            // The file is read again only when the cache is empty or has no entry for today's
            // MM-dd. Clearing it first drops the entries for earlier days.
            if (Holidays.Count == 0 || !Holidays.ContainsKey(DateTime.Now.ToString("MM-dd")))
            {
                Holidays.Clear();
                if (File.Exists(Application.StartupPath + "\\Holiday.txt"))
                {
                    string[] ss = File.ReadAllLines(Application.StartupPath + "\\Holiday.txt", Encoding.UTF8);
                    foreach (string sData in ss)
                    {
                        // Each line is expected to read "MM-dd|text". Only the first line that
                        // matches today is stored, and the loop then stops.
                        string[] ssDay = sData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (ssDay.Length > 1)
                        {
                            if (ssDay[0] == DateTime.Now.Date.ToString("MM-dd"))
                            {
                                Holidays.Add(ssDay[0], ssDay[1]);
                                break;
                            }
                        }
                    }
                }

                // When no line matches, today is stored with an empty text. Later calls on the
                // same day then skip reading the file.
                if (!Holidays.ContainsKey(DateTime.Now.ToString("MM-dd")))
                {
                    Holidays.Add(DateTime.Now.ToString("MM-dd"), string.Empty);
                }
            }

            return Holidays.ContainsKey(DateTime.Now.ToString("MM-dd"));
        }


        private void PrintItemTitle(Graphics graph, bool FlagHasCustomerPrice)
        {
            // Both flags come from configuration. Titles print only when item titles are enabled
            // (default true) and quantity-before-name layout is off (default false).
            if (AppConfiguration.GetValue<Boolean>("FlagPrintReceiptItemTitle", true))
            {
                if (!AppConfiguration.GetValue<Boolean>("FlagPrintQuantityOnBeforeOfProductName", false))
                {
                    float minHeight = this._FontBodyCustomer.GetHeight(graph);
                    RectangleF rect = new RectangleF(xPos, yPos, this.printWidth - 5, minHeight);
                    // The product title and the price headings share one box, at the left and
                    // right edges of one line. The cursor is then advanced by one font height
                    // before the dashed separator.
                    printText(graph, Language.Get("Receipt.Product.Title", "品名"), this._FontBodyCustomer, rect, StringAlignment.Near);
                    if (FlagHasCustomerPrice)
                    {
                        printText(graph, "原价 会员价 数量 金额", this._FontBodyCustomer, rect, StringAlignment.Far);
                    }
                    else
                    {
                        printText(graph, "单价 数量 金额", this._FontBodyCustomer, rect, StringAlignment.Far);
                    }
                    yPos += minHeight;

                    printText(graph, "-------------------------------------------------------------------------", this._FontBodyCustomer, StringAlignment.Near);
                }
            }
        }
        /// <summary>
        /// The configured text is split on CR LF pairs, and each piece is printed as its own
        /// left-aligned line. An empty setting prints nothing, and text separated only by LF stays
        /// on one line.
        /// </summary>
        private void PrintAds(Graphics graph)
        {
            string _ads = AppConfiguration.GetValue("CustomerReceiptInfomation", string.Empty);
            if (_ads.Length > 0)
            {
                string[] adses = Regex.Split(_ads, "\\r\\n");
                for (int i = 0; i < adses.Length; i++)
                {
                    printText(graph, adses[i], this._FontBodyCustomer, StringAlignment.Near);
                }
            }

        }

    }
}
