/*
 * Fills a two-column, read-only grid with a label/value summary for a table. ShowOrderInfo clears
 * the grid and then, when the mobile setting is on, lists the pending mobile items first. After
 * that it shows either an open order's header, totals and items or, without an order, just the
 * table's seating time. Display walks the order's items, modifiers and combo selections, passing
 * each to DisplayItem for its row. DisplayItem expands option lines through DisplayOption, which
 * calls DisplayItem again for each option. Every method appends rows to the same grid, so row
 * order follows call order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Data;
using System.Drawing;

namespace BELVANIA.ValnoLor.Control_Button
{
    public partial class UserControl_Table : UserControl
    {
        private DataTable mobileItems = null;
        public UserControl_Table(frmValnoLor obj)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }


        private void UserControl_Table_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Any of ut, order and t may be null. With t null only the mobile rows can appear, and
        /// with both order and ut null nothing beyond them is added.
        /// </summary>
        public void ShowOrderInfo(UsedTable ut, SalesOrder order, Table t)
        {

            // Clearing first makes row index j in the mobile loop equal to the row just added,
            // which is what the green colouring below relies on.
            dgv_ShowOrderInfo.Rows.Clear();

             
            if (ut != null)
            {
                if (AppConfiguration.GetValue("MobileEnabled", false))
                {
                    // Only mobile items with a positive quantity for this table's TableID are
                    // read, joined to Product for the name.
                    System.Data.DataSet dss = BELVANIA.Data.SqlHelper.ExecuteDataset(ConnectionPool.ConnectionPool.Get(), System.Data.CommandType.Text, "select p.ProductName,m.Qty,m.UnitPrice from dbo.Mobile_Items m inner join dbo.Product p on m.ProductID=p.ProductID where m.Qty>0 and m.tableid=@TableID", new System.Data.SqlClient.SqlParameter("@TableID", ut.TableID));
                    if (dss != null && dss.Tables.Count > 0)
                    { 
                        mobileItems = dss.Tables[0]; 
                        var rows = mobileItems.Select();
                        if (rows.Length > 0)
                        { 
                            for (var j = 0; j < rows.Length; j++)
                            {
                                string productname = rows[j]["ProductName"].ToString();
                                string unitprice;
                                // The currency symbol is the first character of zero formatted as
                                // currency in the current culture, followed by the raw price. For
                                // example, "$0.00" gives "$" and a price of 12.5 gives "$12.5".
                                unitprice = ((decimal)0).ToString("C2").Substring(0, 1) + Convert.ToDouble(rows[j]["UnitPrice"]).ToString();

                                double qty;
                                qty = Convert.ToDouble(rows[j]["Qty"]);
                                // A quantity of 1 shows the price alone; otherwise the quantity is
                                // appended, e.g. "$12.5 × 3".
                                if (qty != 1)
                                {
                                    dgv_ShowOrderInfo.Rows.Add(productname, string.Format("{0} × {1}", unitprice, qty));
                                }
                                else
                                {
                                    dgv_ShowOrderInfo.Rows.Add(productname, string.Format("{0}", unitprice));
                                } 
                                dgv_ShowOrderInfo.Rows[j].DefaultCellStyle.BackColor = Color.Green;
                            }
                            // A blank row separates the mobile block from the order summary that
                            // follows.
                            dgv_ShowOrderInfo.Rows.Add(string.Empty, string.Empty);
                        }
                    }

                }

            }
             
            if (t != null)
            {
                if (order != null)
                {
                    // Elapsed time is measured from the order start to now.
                    TimeSpan ts = DateTime.Now - order.OrderStartDateTime;

                    dgv_ShowOrderInfo.Rows.Add(Language.Get("Table", "Table#"), t.Name);

                    string PriorityDesc = order.Priority;
                    // The special-notice row is added only when Priority has text.
                    if (PriorityDesc.Length > 0)
                    {
                        dgv_ShowOrderInfo.Rows.Add("特别提示", PriorityDesc);
                    }

                    dgv_ShowOrderInfo.Rows.Add(Language.Get("Order", "Order#"), order.ShortID);
                    dgv_ShowOrderInfo.Rows.Add(Language.Get("StartTime", "Start time"), order.OrderStartDateTime.ToString("hh:mm tt"));
                    // Shows the TimeSpan's Hours component and the minutes padded to two digits,
                    // so 1 hour 5 minutes appears as "1:05".
                    dgv_ShowOrderInfo.Rows.Add(Language.Get("Dinning time", "Dinning time"), string.Format("{0}:{1}", ts.Hours, ts.Minutes.ToString().PadLeft(2, '0')));

                    if (order.SalesUserID > 0)
                    {
                        User u = User.Get(order.SalesUserID);
                        if (u != null)
                        {
                            dgv_ShowOrderInfo.Rows.Add("销售员", u.FullName);
                        }
                    }


                    // The customer row needs both a non-empty CustomerID and a loaded Customer
                    // object.
                    if (order.CustomerID != Guid.Empty && order.Customer != null)
                    {
                        dgv_ShowOrderInfo.Rows.Add(Language.Get("Customer", "Customer"), order.Customer.FullName);
                    }
                    if (order.NumberOfPeople > 0)
                    {
                        dgv_ShowOrderInfo.Rows.Add(Language.Get("CustomerCount", "CustomerCount"), order.NumberOfPeople);
                    }



                    dgv_ShowOrderInfo.Rows.Add(Language.Get("Total", "Total"), order.ShowOrderTotal.ToString("c2"));

                    /// 计算折扣金额或赠送优惠金额

                    if (order.ShowDiscTotal > 0 || order.PrizeAmount < 0)
                    {
                        if (order.ShowDiscTotal > 0)
                        {
                            dgv_ShowOrderInfo.Rows.Add(Language.Get("Discount", "Discount"), "-" + order.ShowDiscTotal.ToString("c2"));
                        }
                        if (order.PrizeAmount < 0)
                        {
                            dgv_ShowOrderInfo.Rows.Add("分享优惠", order.PrizeAmount.ToString("c2"));
                        }

                        dgv_ShowOrderInfo.Rows.Add("应收", order.ShowTotalReceived.ToString("c2"));
                    }

                    dgv_ShowOrderInfo.Rows.Add(string.Empty, string.Empty);
                    // Item rows go between the blank separator and the tax row, so tax appears
                    // after the item list.
                    Display(order);

                    if (order.ShowTaxTotal > 0)
                    {
                        dgv_ShowOrderInfo.Rows.Add(Language.Get("Tax", "Tax"), order.ShowTaxTotal.ToString("c2"));
                    }

                    // The customer display gets the amount received for an open order, and 0 for a
                    // table without one.
                    DisplayPortData.CustomerDisplay.ShowTotal(order.ShowTotalReceived);

                }
                else if (ut != null)
                {
                    DisplayPortData.CustomerDisplay.ShowTotal(0);

                    TimeSpan ts = DateTime.Now - ut.CreatedDate;
                    dgv_ShowOrderInfo.Rows.Add(Language.Get("Table", "Table#"), t.Name);
                    dgv_ShowOrderInfo.Rows.Add(Language.Get("StartTime", "Start time"), ut.CreatedDate.ToString("hh:mm tt"));
                    dgv_ShowOrderInfo.Rows.Add(Language.Get("Dinning time", "Dinning time"), string.Format("{0}:{1}", ts.Hours, ts.Minutes.ToString().PadLeft(2, '0')));


                    // The order count is listed only when the table holds more than one sales
                    // order.
                    if (ut.SalesOrderIDs.Count > 1)
                    {
                        dgv_ShowOrderInfo.Rows.Add(Language.Get("Order Count", "Order Count"), ut.SalesOrderIDs.Count);
                    }

                }
            }
        }

        /// <summary>
        /// Works on the result of App.PrintEnginee.CloneOrder after MegraItem rather than on the
        /// passed order. Any exception ends the listing without a message, and rows already added
        /// stay in the grid.
        /// </summary>
        public void Display(SalesOrder _currentSalesOrder)
        {
             
            try
            {
                SalesOrder so = App.PrintEnginee.CloneOrder(_currentSalesOrder);
                so.MegraItem();
                if (so != null)
                {
                    #region  手机点单确认菜品提示
                    // With mobile ordering on, the main form's confirmation data for this order is
                    // loaded first. DisplayItem then uses it to highlight confirmed items.
                    if (AppConfiguration.GetValue("MobileEnabled", false))
                    {
                        Program.FrmMain.GetItemsConfirmInfos(so.Id);
                    }
                    #endregion
                    // The indent passed as Logo shows nesting: top-level items get none, modifiers
                    // and combo selections get two spaces, and modifiers of a combo selection get
                    // four. Each child takes the parent item's PriceTypeID before it is displayed.
                    foreach (SalesOrderItem soi in so.Items)
                    {
                        DisplayItem(soi, true, string.Empty);
                        foreach (var soimd in soi.ModifierItems)
                        {
                            soimd.PriceTypeID = soi.PriceTypeID;
                            DisplayItem(soimd, true, "  ");
                        }
                        foreach (var soicb in soi.ComboSelectionItems)
                        {
                            soicb.PriceTypeID = soi.PriceTypeID;
                            DisplayItem(soicb, true, "  ");
                            foreach (var soicbs in soicb.ModifierItems)
                            {
                                soicbs.PriceTypeID = soi.PriceTypeID;
                                DisplayItem(soicbs, false, "    ");
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds one row for item, showing its name and unit price, then one row per shown option
        /// through DisplayOption. Logo is the prefix put before the name.
        /// </summary>
        private void DisplayItem(SalesOrderItem item, bool IsSelect, string Logo)
        {

            decimal discAmt = 0.00m;
            decimal salesAmt = 0.00m;
            int optShowMode = App.OptionDisplayMode;
            bool discAmt_isFree = false;

            // App.OptionDisplayMode decides how options are handled. Mode 0 skips them. Modes 1
            // and 2 price every option. Mode 3 prices only options marked PrintedInCheckReceipt.
            // Pricing an option sets its quantity, discount and product and then sums its
            // DiscountAmount and Amount.
            if (item.Options.Count > 0 && optShowMode > 0)
            {
                //有赠送则：unitprice变0
                discAmt_isFree = item.Options.Exists(d => d.OptionItemName.IndexOf("赠送") >= 0);

                //计算规格折扣
                switch (optShowMode)
                {
                    case 1:
                        foreach (OptionItem oi in item.Options)
                        {
                            // For product type code 5 each option counts once; for other types it
                            // takes the item's quantity.
                            if (item.RelatedProduct.ProductTypeCodeID == 5)
                            {
                                oi.Quantity = 1.00m;
                            }
                            else
                            {
                                oi.Quantity = item.Quantity;
                            }
                            //临时的规格信息。
                            oi.OptionDiscount = item.RelatedDiscount;
                            oi.OptionProduct = item.RelatedProduct;
                            oi.CalcDiscount();
                            discAmt += oi.DiscountAmount;
                            salesAmt += oi.Amount;
                        }
                        break;
                    case 2:
                        foreach (OptionItem oi in item.Options)
                        {
                            if (item.RelatedProduct.ProductTypeCodeID == 5)
                            {
                                oi.Quantity = 1.00m;
                            }
                            else
                            {
                                oi.Quantity = item.Quantity;
                            }
                            oi.OptionDiscount = item.RelatedDiscount;
                            oi.OptionProduct = item.RelatedProduct;
                            oi.CalcDiscount();
                            discAmt += oi.DiscountAmount;
                            salesAmt += oi.Amount;
                        }
                        break;
                    case 3:
                        foreach (OptionItem oi in item.Options)
                        {
                            if (oi.PrintedInCheckReceipt)
                            {
                                if (item.RelatedProduct.ProductTypeCodeID == 5)
                                {
                                    oi.Quantity = 1.00m;
                                }
                                else
                                {
                                    oi.Quantity = item.Quantity;
                                }
                                oi.OptionDiscount = item.RelatedDiscount;
                                oi.OptionProduct = item.RelatedProduct;
                                oi.CalcDiscount();
                                discAmt += oi.DiscountAmount;
                                salesAmt += oi.Amount;
                            }
                        }
                        break;
                    case 0:
                        break;
                }
                // The option totals are taken out of the item's discount and sales amounts here
                // and added back once its row is written.
                item.DiscountAmount -= discAmt;
                item.SalesAmount -= salesAmt;
            }


            // An option whose name contains the fixed free-gift text makes the item's unit price 0
            // for display.
            if (discAmt_isFree)
            {
                item.UnitPrice = 0.00m;
            }

            //该商品价格
            string strUnitPrice = ((decimal)0).ToString("C").Substring(0, 1) + Convert.ToDouble(item.UnitPrice).ToString();
            // Product type code 7 is a timed item: its quantity is divided by 60 and rounded to
            // one decimal, so 90 shows as "× 1.5". Other items show the raw quantity, and a
            // quantity of exactly 1 shows no multiplier.
            if (item.Quantity != 1.00m)
            {
                //如果是计时商品
                if (item.RelatedProduct != null && item.RelatedProduct.ProductTypeCodeID == 7)
                {
                    strUnitPrice += string.Format(" × {0}", Decimal.Round(item.Quantity / 60m, 1).ToString());
                }
                else
                {
                    strUnitPrice += string.Format(" × {0}", item.Quantity.ToString());
                }
            }

            // Taken before the Add, so it is the index of the row this item is about to get.
            int rowindex = dgv_ShowOrderInfo.Rows.Count;
            string info = Logo + item.ProductName;
            try
            {
                var _ProductPrice = new ProductPrice(item.RelatedProduct);
                // When the product has more than one price type, the price unit is put in brackets
                // before the name. Any failure while building ProductPrice keeps the plain name.
                if (_ProductPrice.PriceTypeCount > 1)
                {
                    info = string.Format("{0}[{1}]{2}", Logo, item.PriceUnit, item.ProductName);
                }
            }
            catch
            {
            }
            dgv_ShowOrderInfo.Rows.Add(info, strUnitPrice);

            bool isconfirms = false;
            if (AppConfiguration.GetValue("MobileEnabled", false))
            {
                if (Program.FrmMain.ItemConfirm != null && Program.FrmMain.ItemConfirm.Rows.Count > 0)
                {
                    // The item counts as confirmed when a row in the main form's ItemConfirm table
                    // has SalesOrderDetailID equal to the item's GUID.
                    var rs = Program.FrmMain.ItemConfirm.Select(string.Format("SalesOrderDetailID='{0}'", item.GUID));
                    if (rs.Length > 0)
                    {
                        isconfirms = true;
                    }
                }
            }
            if (isconfirms)
            {
                dgv_ShowOrderInfo.Rows[rowindex].DefaultCellStyle.BackColor = Color.OrangeRed;
                // rowindex now points at the next row to be added, so each option row added below
                // can be coloured the same as its parent.
                rowindex++;
            }
            if (item.Options.Count > 0 && optShowMode > 0)
            {
                //单个产品的规格集合。
                item.SalesAmount += salesAmt;
                item.DiscountAmount += discAmt;

                switch (optShowMode)
                {
                    case 1:
                        foreach (OptionItem oi in item.Options)
                        {
                            DisplayOption(oi, item, Logo);
                            if (isconfirms)
                            {
                                dgv_ShowOrderInfo.Rows[rowindex++].DefaultCellStyle.BackColor = Color.OrangeRed;
                            }
                        }
                        break;
                    case 2:
                        foreach (OptionItem oi in item.Options)
                        {
                            // In mode 2, options priced below 0.0001 are priced in the totals but
                            // get no row of their own.
                            if (oi.Price < 0.0001m)
                            {
                                continue;
                            }
                            DisplayOption(oi, item, Logo);
                            if (isconfirms)
                            {
                                dgv_ShowOrderInfo.Rows[rowindex++].DefaultCellStyle.BackColor = Color.OrangeRed;
                            }
                        }
                        break;
                    case 3:
                        foreach (OptionItem oi in item.Options)
                        {
                            if (oi.PrintedInCheckReceipt)
                            {
                                DisplayOption(oi, item, Logo);
                                if (isconfirms)
                                {
                                    dgv_ShowOrderInfo.Rows[rowindex++].DefaultCellStyle.BackColor = Color.OrangeRed;
                                }
                            }
                        }
                        break;
                    case 0:
                        break;
                }

            }
        }
         


        /// <summary>
        /// Builds a temporary SalesOrderItem from the option, using the parent's quantity rule,
        /// server, order, seat and flags and the option's price and amounts, and shows it through
        /// DisplayItem. The name prefix is the parent's Logo, two spaces, then "*" when
        /// OptionItemID is non-zero or "@" when it is 0.
        /// </summary>
        private SalesOrderItem DisplayOption(OptionItem oi, SalesOrderItem item, string Logo)
        {
            SalesOrderItem soioi = new SalesOrderItem();
            soioi.ProductName = oi.OptionItemName;
            if (item.RelatedProduct.ProductTypeCodeID == 5)
            {
                soioi.Quantity = 1.00m;
            }
            else
            {
                soioi.Quantity = item.Quantity;
            }
            soioi.Server = item.Server;
            soioi.RelatedSalesOrder = item.RelatedSalesOrder;

            soioi.UnitPrice = oi.Price;
            soioi.DiscountAmount = oi.DiscountAmount;
            soioi.SalesAmount = oi.Amount;
            soioi.SeatNumber = item.SeatNumber;
            soioi.FlagSentToKitchen = item.FlagSentToKitchen;
            soioi.IsWithOption = true;
            soioi.FlagIsModifier = true;
            soioi.FlagBeDeleted = item.FlagBeDeleted;

            DisplayItem(soioi, false, string.Format("{0}  {1}", Logo, oi.OptionItemID != 0 ? "*" : "@"));
            return soioi;
        }

        internal void SetAssociateButtonColor(bool p)
        {
        }
    }
}
