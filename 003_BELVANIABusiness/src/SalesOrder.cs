/*
 * Models one sales order: its stored header fields live in a SalesOrderDAO, and the lines,
 * settlements and derived totals are held here. Loader methods wrap DAO rows through the loading
 * constructor, fill Items from SalesOrderItem queries and in some cases scale taxes by the gift
 * card discount. Edits go through AddOrderItem or RemoveOrderItem, and calculate then works out
 * time charges, quantity promotions, discounts, taxes, tips and rounding in a fixed order. Saving
 * builds one SQL batch from the header's update-or-insert and each line's kitchen SQL, and runs it
 * against the connection named by Server. SplitByPrinter clones lines into one sub-order per
 * printer for kitchen tickets.
 */
using System;
using System.Data;
using System.Text;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;
using System.Collections.Generic;
using BELVANIA.Business.GiftCard;
using System.Data.SqlClient;

namespace BELVANIA.Business
{
    /// <summary>
    /// 订单
    /// </summary>
    [System.Serializable]
    public class SalesOrder
    {
        /// <summary>
        /// Highest line number handed out so far. AddOrderItem increments it once for each parent,
        /// combo selection and modifier it numbers, so new lines follow the existing ones.
        /// SetOrderLineNumber and loadStatus set it directly.
        /// </summary>
        private int orderLineNumber;
        /// <summary>
        /// Holds every persisted header field, and most properties below pass straight through to
        /// it. Each SalesOrder creates or receives its own DAO, so a clone and its source never
        /// share one.
        /// </summary>
        private SalesOrderDAO _salesOrderDAO = null;//订单的数据存取模型
        /// <summary>
        /// Holds top-level lines only. Combo selections and modifiers hang inside each line's
        /// ComboSelectionItems and ModifierItems, which is why most totals and checks in this class
        /// recurse.
        /// </summary>
        public List<SalesOrderItem> Items = new List<SalesOrderItem>();//订单货品子项目
        /// <summary>
        /// The IsAyce getter sets this to true when any line is all-you-can-eat. getAYCETotal
        /// clears it and sets it again from the current lines.
        /// </summary>
        public bool IsHasPeople = false;//自助餐
        /// <summary>
        /// Starts as an empty table. GetCustomerPoint replaces it only when it gets a connection
        /// and its query returns.
        /// </summary>
        private DataTable _CustomerPoint = new DataTable();

        /// <summary>
        /// Subtracted in ShowSubTotal and returned by TotalAycePrice; it starts at zero.
        /// </summary>
        private decimal _TotalAycePrice = 0;
        /// <summary>
        /// Display override for the discount total. ShowDiscTotal returns it only while it is above
        /// zero, and CalcRound with rounding type 6 fills it.
        /// </summary>
        private decimal _ShowDiscTotal = 0;

        /// <summary>
        /// Tax items that carry a POS rebate. TaxCalculate passes it by ref to TaxEngine.Calculate,
        /// and TaxCalculate2 clears it before refilling it. Clone does not copy it.
        /// </summary>
        private List<TaxItem> Exemption = new List<TaxItem>();
        /// <summary>
        /// Per-tax breakdown from the last tax calculation. CheckOut writes it for settled orders,
        /// and SetTaxAmount scales it by the gift card discount. Clone copies the reference, so a
        /// clone shares this object with its source.
        /// </summary>
        public OrderTaxDetail TaxDetails = null;
        /// <summary>
        /// Lazy cache behind OrderDiscount, filled from DiscountID on first read. Clone does not
        /// copy it, so a clone reloads the discount from its copied DiscountID.
        /// </summary>
        private Discount orderDiscount = null;
        /// <summary>
        /// Quantity-discount promotions that CalcQuantityPromotion reapplies to the whole order.
        /// AddOrderItem adds a promotion only when no entry with the same Id is already present.
        /// </summary>
        public List<Promotion> QuantityFreePromotions = new List<Promotion>();
        /// <summary>
        /// Table cache behind RelatedTable, used together with relatedTableUpdated.
        /// </summary>
        private Table relatedTable = null;
        /// <summary>
        /// Becomes true only in the RelatedTable setter and false in the TableID setter. While it
        /// is false, every RelatedTable read fetches the table again.
        /// </summary>
        private bool relatedTableUpdated = false;
        /// <summary>
        /// Loaded once by RelatedCostCentre and kept, even if CostCentreID changes later.
        /// </summary>
        private CostCentre _costCentre = null;
        /// <summary>
        /// Cache behind Cashier. Setting Cashier to null makes the next read look the user up
        /// again.
        /// </summary>
        private User relatedUser = null;
        /// <summary>
        /// Payment records for this order. loadStatus loads them for settled orders, and Clone
        /// gives the copy a new list that holds the same Settlement objects.
        /// </summary>
        private List<Settlement> settlements = new List<Settlement>();
        /// <summary>
        /// Cache behind Store. The first lookup is also shared through the global Cache under the
        /// key "Store".
        /// </summary>
        private Store relatedStore = null;

        /// <summary>
        /// Starts an empty order with a new DAO. No lines, settlements or status are loaded, so
        /// Status stays Empty until lines are added.
        /// </summary>
        public SalesOrder()
        {
            _salesOrderDAO = new SalesOrderDAO();
        }

        /// <summary>
        /// Like the empty constructor, but with the id set. Nothing is read from the database.
        /// </summary>
        public SalesOrder(string id)
        {
            _salesOrderDAO = new SalesOrderDAO();
            _salesOrderDAO.SalesOrderID = id;
        }

        /// <summary>
        /// Wraps a DAO that a query has already filled and runs loadStatus. Items is still empty at
        /// this point, so loadStatus sets orderLineNumber to zero.
        /// </summary>
        public SalesOrder(SalesOrderDAO salesOrderDAO)
        {
            _salesOrderDAO = salesOrderDAO;
            loadStatus();
        }
        /// <summary>
        /// 产生新的订单
        /// </summary>
        /// <param name="id">订单ID</param>
        public SalesOrder NewSalesOrder(string id)
        {
            // Ignores the current instance and returns a new order tagged with the connection
            // pool's local terminal number. The DAO is new, so no row exists until Save runs.
            return new SalesOrder() { Id = id, TerminalNumber = ConnectionPool.ConnectionPool.LocalTerminalNumber };
        }

        /// <summary>
        /// Clone with copies of the items.
        /// </summary>
        public SalesOrder CloneAll()
        {
            // Clone copies only header fields and leaves Items empty. This method then fills a new
            // list with each line's Clone result, so adding or removing lines on the copy leaves
            // this order's list unchanged.
            SalesOrder order = Clone();
            order.Items = Items.ConvertAll(item => item.Clone());
            return order;
        }

        /// <summary>
        /// 克隆一个订单（在开台之后使用）
        /// </summary>
        /// <returns></returns>
        public SalesOrder Clone()
        {
            // Uses the public constructor, so the copy gets its own DAO, and header fields are
            // copied one by one through the properties. Lines are not copied. Reference fields
            // such as RelatedTable, TaxDetails, ManageUser and the customer are shared with this
            // order.
            var order = new SalesOrder();

            order.Id = this.Id;
            order._customer = this._customer;
            order.FlagBeDeleted = this.FlagBeDeleted;
            order.ReceiptDateTime = this.ReceiptDateTime;

            order.FlagSubSalesOrder = this.flagSubSalesOrder;

            order.FlagSalesOrderSplitted = this.FlagSalesOrderSplitted;
            order.FlagOrderSettled = this.FlagOrderSettled;
            order.DiscountID = this.DiscountID;
            order.ReceiptDateTime = this.ReceiptDateTime;
            // Assigning RelatedTable sets TableID and marks the table as loaded. TableID is
            // assigned again further down, and that setter clears the flag, so the copy fetches
            // its table again on first read. Reading this.RelatedTable can itself load the table
            // from the database.
            order.RelatedTable = this.RelatedTable;
            order.OrderStartDateTime = this.OrderStartDateTime;
            order.OrderEndDateTime = this.OrderEndDateTime;
            order.IsAyce = this.IsAyce;
            order.AycePrice = this.AycePrice;

            order.IsRemote = this.IsRemote;
            order.Server = this.Server;

            order.StoreID = this.StoreID;
            order.CostCentreID = this.CostCentreID;
            order.TableID = this.TableID;
            order.SalesCategoryID = this.SalesCategoryID;
            order.CashierID = this.CashierID;
            order.ActionUserID = this.ActionUserID;
            order.CustomerID = this.CustomerID;
            order.FlagNetSale = this.FlagNetSale;
            order.FlagOnAccount = this.FlagOnAccount;
            order.FlagSuspend = this.FlagSuspend;
            order.GiftCardRedemptionAmount = this.GiftCardRedemptionAmount;
            order.GuestCount = this.GuestCount;
            order.IsReservation = this.IsReservation;
            order.FlagReceiptReprinted = this.FlagReceiptReprinted;
            order.FlagReprinted = this.FlagReprinted;
            order.FlagSentToKitchen = this.FlagSentToKitchen;
            order.TerminalNumber = this.TerminalNumber;

            order.OrderDiscountUserID = this.OrderDiscountUserID;
            order.TotalChangeAmount = this.TotalChangeAmount;
            order.OrderDispatchTypeID = this.OrderDispatchTypeID;
            order.NumberOfPeople = this.NumberOfPeople;
            order.OpenDiscountValue = this.OpenDiscountValue;
            order.GiftCardDiscountValue = this.GiftCardDiscountValue;
            order.DiscountWithWholeOrder = this.DiscountWithWholeOrder;
            order.PrintNumber = this.PrintNumber;
            order.SeatNumber = this.SeatNumber;
            order.IsHasPeople = this.IsHasPeople;
            order.TotalTips = this.TotalTips;
            order.TipsAmount = this.TipsAmount;

            // IsCalcTips has only a setter, so the value is taken from the private field.
            order.IsCalcTips = _IsCalcTips;
            order.RefundSalesAmount = this.RefundSalesAmount;
            order.RefundTaxAmount = this.RefundTaxAmount;
            order.RefundTotalAmount = this.RefundTotalAmount;
            order.CheckoutStatus = this.CheckoutStatus;
            order.ManageUser = this.ManageUser;

            order.TargetTerminal = this.TargetTerminal;
            order.DataTerminal = this.DataTerminal;
            order.printerId = this.printerId;
            order.MultipleOrderNumber = this.MultipleOrderNumber;
            order.SeatNumber = this.SeatNumber;

            order.LockStatus = this.LockStatus;
            order.Priority = this.Priority;
            order.orderStatus = this.orderStatus;
            order.orderLineNumber = this.orderLineNumber;
            order.TotalSalesAmounNoTaxNoDiscount = this.TotalSalesAmounNoTaxNoDiscount;
            order.TotalReceivedAmount = this.TotalReceivedAmount;
            order.TotalOrderDiscount = this.TotalOrderDiscount;
            order.TotalOrderItemsDiscount = this.TotalOrderItemsDiscount;
            order.RoundAmount = this.RoundAmount;
            order.TotalTaxes = this.TotalTaxes;
            order.TipsAmount = this.TipsAmount;
            order.DeliveryUserID = this.DeliveryUserID;
            order.TaxDetails = this.TaxDetails;

            order.GiftCardNumber = this.GiftCardNumber;

            order.SalesUserID = SalesUserID;
            order.OpenTableUserID = this.OpenTableUserID;
            order.DeletedUserID = this.DeletedUserID;
            order.DeletedReson = this.DeletedReson;
            // The copy gets its own list, but the Settlement objects in it are the same instances
            // this order holds.
            order.Settlements.AddRange(this.Settlements);

            return order;
        }

        /// <summary>
        /// 按道项目要求的出单部方式切开项目列表
        /// </summary>
        /// <param name="Printers"></param>
        /// <param name="KitchenItems"></param>
        /// <param name="CustomerItems"></param>
        public void SplitItemList(Dictionary<int, List<bool>> Printers, ref List<SalesOrderItem> KitchenItems, ref List<SalesOrderItem> CustomerItems)
        {
            // Works on a header-only clone, so the merged lines never touch this order's Items.
            // Each line is either merged into an equal earlier copy (ComparItem with printer 0),
            // or cloned and routed once, the first time it is seen. Printers maps a printer id to
            // flags: index 0 routes to the kitchen list and index 1 to the customer list. Both
            // output lists are appended to, not cleared.
            var mySaleOrder = Clone();
            mySaleOrder.Items.Clear();
            foreach (var item in Items)
            {
                var IsFind = false;
                for (int ii = 0; ii < mySaleOrder.Items.Count; ii++)
                {
                    // A later equal line only adds its quantity, amount and tax to the copy
                    // already placed in the output lists, so those lists show merged totals.
                    // Example: two unsent lines of one dish at quantity 1 and 2 end up as one
                    // entry of quantity 3.
                    if (mySaleOrder.ComparItem(item, mySaleOrder.Items[ii], 0))
                    {
                        mySaleOrder.Items[ii].SetQuantity(mySaleOrder.Items[ii].Quantity + item.Quantity);
                        mySaleOrder.Items[ii].SalesAmount += item.SalesAmount;
                        mySaleOrder.Items[ii].TaxAmount += item.TaxAmount;
                        IsFind = true;
                        break;
                    }
                }
                if (!IsFind)
                {
                    var newitem = item.Clone();

                    mySaleOrder.Items.Add(newitem);

                    // Lines whose product disables kitchen printing go into neither list.
                    if (!newitem.RelatedProduct.FlagDisableKitchenPrinting)
                    {
                        // The printer is resolved in this order: the line's own PrinterID; then,
                        // for follow-confirm products, the table's product-list printer when it is
                        // above zero; then the first combo selection with a printer above zero.
                        int pintId = newitem.PrinterID;
                        //如果打印机是0，并且此产品设置了按确认单出单
                        if (pintId == 0 && newitem.RelatedProduct.FlagPrintFollowConfirm)
                        {
                            if (mySaleOrder.RelatedTable != null && mySaleOrder.RelatedTable.ProductListPrinterID > 0)
                            {
                                pintId = mySaleOrder.RelatedTable.ProductListPrinterID;
                            }
                        }

                        //如果打印机i号还是0product是combo
                        if (pintId == 0 && newitem.ComboSelectionItems.Count > 0)
                        {
                            //查看出单部i号如果在消费类不为0的就给他选出来
                            if (newitem.ComboSelectionItems.Exists(delegate(SalesOrderItem d) { return d.PrinterID > 0; }))
                            {
                                pintId = newitem.ComboSelectionItems.Find(delegate(SalesOrderItem d) { return d.PrinterID > 0; }).PrinterID;
                            }
                        }
                        // For a known printer, its flag list decides both lists, so each flag list
                        // must hold at least two entries.
                        if (Printers.ContainsKey(pintId))
                        {
                            if (Printers[pintId][0])
                            {
                                if (!newitem.FlagSentToKitchen)
                                {
                                    KitchenItems.Add(newitem);
                                }
                            }
                            // Lines already sent still reach the customer list while the setting
                            // FlagPrintCustomerListByMaskSent is true, which is its default. They
                            // never reach the kitchen list again.
                            if (Printers[pintId][1])
                            {
                                if (!newitem.FlagSentToKitchen)
                                {
                                    CustomerItems.Add(newitem);
                                }
                                else
                                {
                                    if (AppConfiguration.GetValue("FlagPrintCustomerListByMaskSent", true))
                                    {
                                        CustomerItems.Add(newitem);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A printer missing from Printers sends the line to the customer list.
                            // For print-separately products that are not yet sent, the line also
                            // goes to the kitchen list.
                            if (!newitem.FlagSentToKitchen)
                            {
                                CustomerItems.Add(newitem);
                            }
                            else
                            {
                                if (AppConfiguration.GetValue("FlagPrintCustomerListByMaskSent", true))
                                {
                                    CustomerItems.Add(newitem);
                                }
                            }
                            if (newitem.RelatedProduct.FlagPrintSeparately)
                            {
                                if (!newitem.FlagSentToKitchen)
                                {
                                    KitchenItems.Add(newitem);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 得到所有不要结算的订单号
        /// </summary>
        /// <returns></returns>
        public List<string> GetUnCheckOrderIDS(string Connstring)
        {
            // Uses a new DAO, so the result does not depend on this order's state.
            return new SalesOrderDAO().GetUnCheckOrderIDS(Connstring);
        }

        /// <summary>
        /// 得到订单的结算状态
        /// </summary>
        /// <returns>KEY：为座位号 VALUE：为这个座位号的订单状态</returns>
        public Dictionary<int, List<int>> GetCheckOutStatus()
        {
            // Only split orders are parsed. The stored text is split into segments at ';', and
            // each segment is a leading integer key followed by more integers: "1,2;3,2" gives
            // {1:[2], 3:[2]}. A repeated key keeps its first values. Text of one character or less
            // gives an empty dictionary.
            var dics = new Dictionary<int, List<int>>();
            if (this._salesOrderDAO.FlagSalesOrderSplitted)
            {
                var str = this._salesOrderDAO.CheckoutStaus;
                if (str.Length > 1)
                {
                    try
                    {
                        // An empty or non-numeric segment, such as the one after a trailing
                        // semicolon, makes Convert.ToInt32 throw. The catch logs the message, and
                        // the keys read before that segment stay in the result.
                        foreach (var item in str.Split(';'))
                        {
                            var value = item.Split(',');
                            var CheckStatus = Convert.ToInt32(value[0]);
                            if (!dics.ContainsKey(CheckStatus))
                            {
                                var status = new List<int>();
                                for (int ic = 1; ic < value.Length; ic++)
                                {
                                    status.Add(Convert.ToInt32(value[ic]));
                                }
                                dics.Add(CheckStatus, status);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Utility.WriteErrorLog(e.Message, "SalesOrder:GetCheckOutStatus");
                    }
                }
            }
            return dics;
        }
        /// <summary>
        /// 获取订单分账付款信息
        /// </summary>
        public string CheckoutStatus
        {
            // Backed by the DAO field CheckoutStaus. GetCheckoutStatus writes it as "seat,status;"
            // segments.
            get { return this._salesOrderDAO.CheckoutStaus; }
            set { this._salesOrderDAO.CheckoutStaus = value; }
        }

        public string GetCheckoutStatus()
        {
            // A stored value that is not empty is returned as it is and nothing is recomputed.
            // CheckoutStatus must not be null here.
            if (CheckoutStatus.Length > 0)
                return CheckoutStatus;
            StringBuilder sbuilder = new StringBuilder();
            //比较座位号
            var seatNumbers = new List<int>();
            // Writes one segment per distinct SeatNumber, in line order, each carrying the current
            // Status cast to int. Example: lines at seats 1, 2, 1 give "1,s;2,s;", where s is
            // (int)Status.
            for (int i = 0; i < Items.Count; i++)
            {
                if (!seatNumbers.Contains(Items[i].SeatNumber))
                {
                    sbuilder.AppendFormat("{0},{1};", Items[i].SeatNumber, (int)Status);
                    seatNumbers.Add(Items[i].SeatNumber);

                }
            }
            // Side effect: the order is marked split when more than one seat appears. A single
            // seat returns an empty string, and an order with no lines returns the empty builder
            // text.
            FlagSalesOrderSplitted = seatNumbers.Count > 1;
            if (seatNumbers.Count == 1)
                return string.Empty;
            return sbuilder.ToString();
        }

        /// <summary>
        /// 取得订单实际舍位金额
        /// </summary>
        public decimal RoundAmount
        {
            // Adjustment set by CalcRound(int) so that the payable total lands on the configured
            // step. It can be negative, and ShowTotalReceived adds it.
            get
            {
                return this._salesOrderDAO.RoundAmount;
            }
            set
            {
                this._salesOrderDAO.RoundAmount = value;
            }
        }
        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal TotalChangeAmount
        {
            get
            {
                return this._salesOrderDAO.TotalChangeAmount;
            }
            set
            {
                this._salesOrderDAO.TotalChangeAmount = value;
            }
        }
        /// <summary>
        /// 取得折扣经理ID
        /// </summary>
        public int OrderDiscountUserID
        {
            get
            {
                // Pass-through to the DAO. Clone copies it along with the other discount fields.
                return this._salesOrderDAO.OrderDiscountUserID;
            }
            set
            {
                this._salesOrderDAO.OrderDiscountUserID = value;
            }
        }
        /// <summary>
        /// 自助餐
        /// </summary>
        public bool IsAyce
        {
            get
            {
                // Reading IsAyce can set IsHasPeople to true when any line is all-you-can-eat, but
                // never sets it back to false; getAYCETotal does that. The value returned is
                // always the stored flag.
                if (_salesOrderDAO.IsAyce)
                {
                    foreach (var item in Items)
                    {
                        if (item.IsAllYouCanEat)
                        {
                            IsHasPeople = true;
                            break;
                        }
                    }
                }
                return this._salesOrderDAO.IsAyce;
            }
            set
            {
                this._salesOrderDAO.IsAyce = value;
            }
        }
        /// <summary>
        /// 自助餐人数
        /// </summary>
        public int NumberOfPeople
        {
            get
            {
                // AddOrderItem adds to this for each all-you-can-eat line, and getAYCETotal
                // recounts it from scratch.
                return this._salesOrderDAO.NumberOfPeople;
            }
            set
            {
                this._salesOrderDAO.NumberOfPeople = value;
            }
        }
        /// <summary>
        /// 自助餐售价
        /// </summary>
        public decimal AycePrice
        {
            get
            {
                return this._salesOrderDAO.AycePrice;
            }
            set
            {
                this._salesOrderDAO.AycePrice = value;
            }
        }
        /// <summary>
        /// 取得短ID
        /// </summary>
        public string ShortID
        {
            get
            {
                // The short id depends only on length. A 17-character id returns the seven
                // characters starting at index 8. Any other id longer than seven characters
                // returns its last seven, and shorter ids come back whole. Example: a 20-character
                // id yields its characters 14 through 20.
                try
                {
                    if (_salesOrderDAO.SalesOrderID.Length == 17)
                    {
                        return _salesOrderDAO.SalesOrderID.Substring(8, 7);
                    }
                    else if (_salesOrderDAO.SalesOrderID.Length > 7)
                    {
                        return _salesOrderDAO.SalesOrderID.Substring(_salesOrderDAO.SalesOrderID.Length - 7);
                    }
                    else
                    {
                        return _salesOrderDAO.SalesOrderID;

                    }
                }
                catch
                {
                    return _salesOrderDAO.SalesOrderID;
                }
            }
        }

        /// <summary>
        /// 桌位序号
        /// </summary>
        public int MultipleOrderNumber
        {
            get
            {
                // This maps to the DAO's SeatNumber column. The SeatNumber property of this class
                // is a separate in-memory field.
                return this._salesOrderDAO.SeatNumber;
            }
            set
            {
                this._salesOrderDAO.SeatNumber = value;
            }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string Id
        {
            // Id is also the identity that Equals and GetHashCode use.
            get { return _salesOrderDAO.SalesOrderID; }
            set { _salesOrderDAO.SalesOrderID = value; }
        }
        /// <summary>
        /// 所属菜单ID
        /// </summary>
        public int SalesCategoryID
        {
            get { return _salesOrderDAO.SalesCategoryID; }
            set { _salesOrderDAO.SalesCategoryID = value; }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public int SalesUserID
        {
            get { return _salesOrderDAO.SalesUserID; }
            set { _salesOrderDAO.SalesUserID = value; }
        }
        /// <summary>
        /// 开台人员ID
        /// </summary>
        public int OpenTableUserID
        {
            get { return _salesOrderDAO.OpenTableUserID; }
            set { _salesOrderDAO.OpenTableUserID = value; }
        }

        /// <summary>
        /// 订单开始时间
        /// </summary>
        public DateTime OrderStartDateTime
        {
            get { return _salesOrderDAO.OrderStartDateTime; }
            set { _salesOrderDAO.OrderStartDateTime = value; }
        }
        /// <summary>
        /// 订单结束时间
        /// </summary>
        public DateTime OrderEndDateTime
        {
            get { return _salesOrderDAO.OrderEndDateTime; }
            set { _salesOrderDAO.OrderEndDateTime = value; }
        }
        /// <summary>
        /// 所在门店ID
        /// </summary>
        public int StoreID
        {
            get { return _salesOrderDAO.StoreID; }
            set { _salesOrderDAO.StoreID = value; }
        }
        /// <summary>
        /// 成本中心ID
        /// </summary>
        public int CostCentreID
        {
            get { return _salesOrderDAO.CostCentreID; }
            set { _salesOrderDAO.CostCentreID = value; }
        }
        /// <summary>
        /// 桌位ID
        /// </summary>
        public int TableID
        {
            get { return _salesOrderDAO.TableID; }
            set
            {
                // Changing the table id invalidates the cached RelatedTable, so the next read
                // fetches the new table.
                _salesOrderDAO.TableID = value;
                relatedTableUpdated = false;
            }
        }
        /// <summary>
        /// 订单收银时间
        /// </summary>
        public DateTime ReceiptDateTime
        {
            get { return _salesOrderDAO.ReciptDateTime; }
            set { _salesOrderDAO.ReciptDateTime = value; }
        }
        /// <summary>
        /// 订单是否已分单
        /// </summary>
        public bool FlagSalesOrderSplitted
        {
            // Set by GetCheckoutStatus and splitBySeatNumber. GetCheckOutStatus parses the
            // checkout text only while this is true.
            get { return _salesOrderDAO.FlagSalesOrderSplitted; }
            set { _salesOrderDAO.FlagSalesOrderSplitted = value; }
        }
        /// <summary>
        /// 父订单ID
        /// </summary>
        public string OriginalSalesOrderID
        {
            get { return _salesOrderDAO.OriginalSalesOrderID; }
            set { _salesOrderDAO.OriginalSalesOrderID = value; }
        }
        /// <summary>
        /// 挂单标志１：有挂单　０：无挂单
        /// </summary>
        public bool FlagSuspend
        {
            get { return _salesOrderDAO.FlagSuspend; }
            set { _salesOrderDAO.FlagSuspend = value; }
        }
        /// <summary>
        /// 订单是否已经结算
        /// </summary>
        public bool FlagOrderSettled
        {
            get
            {
                // This getter has a side effect. When the stored flag is false and the
                // settlements' ReceivedAmount values add up exactly to TotalReceivedAmount, the
                // DAO flag is set to true and stays true. Example: TotalReceivedAmount 50 with
                // settlements of 30 and 20 marks the order settled; 30 and 19.99 does not.
                if (!_salesOrderDAO.FlagOrderSettled)
                {
                    if (Settlements != null && Settlements.Count > 0)
                    {
                        decimal totalReceived = 0;
                        foreach (Settlement set in Settlements)
                        {
                            totalReceived += set.ReceivedAmount;
                        }
                        // calculate stores TotalReceivedAmount as the amount after discounts and
                        // before tax, so the settlements are compared against that figure.
                        if (totalReceived == TotalReceivedAmount)
                        {
                            _salesOrderDAO.FlagOrderSettled = true;
                        }
                    }
                }
                return _salesOrderDAO.FlagOrderSettled;
            }
            // The setter writes straight through and does not look at settlements.
            set { _salesOrderDAO.FlagOrderSettled = value; }
        }
        /// <summary>
        /// 用餐人数
        /// </summary>
        public int GuestCount
        {
            get { return _salesOrderDAO.GuestCount; }
            set { _salesOrderDAO.GuestCount = value; }
        }
        /// <summary>
        /// 销售价格（未扣折扣）
        /// </summary>
        public decimal TotalSalesAmounNoTaxNoDiscount
        {
            // calculate refreshes this as the recursive sum of line amounts. CalcTips and the Show
            // totals build on it.
            get { return _salesOrderDAO.TotalSalesAmounNoTaxNoDiscount; }
            set { _salesOrderDAO.TotalSalesAmounNoTaxNoDiscount = value; }
        }
        /// <summary>
        /// 订单产品折扣总额
        /// </summary>
        public decimal TotalOrderItemsDiscount
        {
            // Line discounts plus promotion amounts at every level, as summed by calculate.
            get { return _salesOrderDAO.TotalOrderItemsDiscount; }
            set { _salesOrderDAO.TotalOrderItemsDiscount = value; }
        }
        /// <summary>
        /// 整单折扣的金额
        /// </summary>
        public decimal TotalOrderDiscount
        {
            // calculate sets this to the result of OrderDiscount.Calculate, rounded, or to zero
            // when no discount is set.
            get { return _salesOrderDAO.TotalOrderDiscount; }
            set { _salesOrderDAO.TotalOrderDiscount = value; }
        }

        public decimal TotalOrderItemsTaxes
        {
            // Written by TaxCalculate2 and reduced by CalculateProductExemption.
            get { return _salesOrderDAO.TotalOrderItemTaxes; }
            set { _salesOrderDAO.TotalOrderItemTaxes = value; }
        }
        /// <summary>
        /// 税金总额
        /// </summary>
        public decimal TotalTaxes
        {
            // ShowTaxTotal returns this as stored. SetTaxAmount lowers it by the gift card's
            // share.
            get { return _salesOrderDAO.TotalTaxes; }
            set { _salesOrderDAO.TotalTaxes = value; }
        }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public decimal TotalReceivedAmount
        {
            // calculate stores sales minus line and order discounts here, floored at zero. Tax,
            // tips and rounding are not included.
            get { return _salesOrderDAO.TotalReceivedAmount; }
            set { _salesOrderDAO.TotalReceivedAmount = value; }
        }
        /// <summary>
        /// 总的小费
        /// </summary>
        public decimal TotalTips
        {
            get { return _salesOrderDAO.TotalTips; }
            set { _salesOrderDAO.TotalTips = value; }
        }
        /// <summary>
        /// 本张单的小费
        /// </summary>
        public decimal TipsAmount
        {
            // CalcTips sets this. calculate recomputes it whenever it is already above zero.
            get { return _salesOrderDAO.TipsAmount; }
            set { _salesOrderDAO.TipsAmount = value; }
        }
        /// <summary>
        /// 本次交易获得的奖赏点
        /// </summary>
        public decimal LoyaltyRewardAmount
        {
            get { return _salesOrderDAO.LoyaltyRewardAmount; }
            set { _salesOrderDAO.LoyaltyRewardAmount = value; }
        }
        /// <summary>
        /// 本次交易累计获得的消费点
        /// </summary>
        public decimal LoyaltyRedemptionAmount
        {
            get { return _salesOrderDAO.LoyaltyRedemptionAmount; }
            set { _salesOrderDAO.LoyaltyRedemptionAmount = value; }
        }
        /// <summary>
        /// 金卡交易累计获得的订单金额
        /// </summary>
        public decimal GiftCardRedemptionAmount
        {
            get { return _salesOrderDAO.GiftCardRedemptionAmount; }
            set { _salesOrderDAO.GiftCardRedemptionAmount = value; }
        }
        /// <summary>
        /// 礼品卡折扣金额
        /// </summary>
        public decimal GiftCardDiscountValue
        {
            // Subtracted in ShowTotalReceived and used by the tax scaling in SetTaxAmount and the
            // bonus calculations.
            get { return _salesOrderDAO.GiftCardDiscountValue; }
            set { _salesOrderDAO.GiftCardDiscountValue = value; }
        }

        public string GiftCardNumber
        {
            get { return _salesOrderDAO.GiftCardNumber; }
            set { _salesOrderDAO.GiftCardNumber = value; }
        }

        /// <summary>
        /// 收银员操作员ID
        /// </summary>
        public int CashierID
        {
            get { return _salesOrderDAO.CashierID; }
            set { _salesOrderDAO.CashierID = value; }
        }
        /// <summary>
        /// 最后操作者ID
        /// </summary>
        public int ActionUserID
        {
            get { return _salesOrderDAO.ActionUserID; }
            set { _salesOrderDAO.ActionUserID = value; }
        }
        /// <summary>
        /// 订单折扣ID
        /// </summary>
        public int DiscountID
        {
            // OrderDiscount loads the discount from this id, and zero means no order discount.
            get { return _salesOrderDAO.DiscountID; }
            set { _salesOrderDAO.DiscountID = value; }
        }
        /// <summary>
        /// 订单折扣是否以全单为基础计算（作为产品折扣计算的基础）
        /// </summary>
        public bool DiscountWithWholeOrder
        {
            // calculateDiscount clears this when the order discount is removed.
            get { return _salesOrderDAO.DiscountWithWholeOrder; }
            set { _salesOrderDAO.DiscountWithWholeOrder = value; }
        }
        /// <summary>
        /// 订单是否已经送入厨房
        /// </summary>
        public bool FlagSentToKitchen
        {
            get { return _salesOrderDAO.FlagSentToKitchen; }
            set { _salesOrderDAO.FlagSentToKitchen = value; }
        }

        /// <summary>
        /// 标志订单是否已被删除
        /// </summary>
        public bool FlagBeDeleted
        {
            get { return _salesOrderDAO.FlagBeDeleted; }
            set { _salesOrderDAO.FlagBeDeleted = value; }
        }

        public bool FlagReceiptReprinted
        {
            get { return _salesOrderDAO.FlagReceiptReprinted; }
            set { _salesOrderDAO.FlagReceiptReprinted = value; }
        }

        /// <summary>
        /// 是否已重新打印
        /// </summary>
        public bool FlagReprinted
        {
            get { return _salesOrderDAO.FlagReprinted; }
            set { _salesOrderDAO.FlagReprinted = value; }
        }

        public bool FlagSynchronized
        {
            get { return _salesOrderDAO.FlagSynchronized; }
            set { _salesOrderDAO.FlagSynchronized = value; }
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public Guid CustomerID
        {
            // The Customer getter loads from this id, and the Customer setter writes it.
            get { return _salesOrderDAO.CustomerID; }
            set { _salesOrderDAO.CustomerID = value; }
        }
        /// <summary>
        /// 订单传送方式
        /// </summary>
        public int OrderDispatchTypeID
        {
            // OrderDispatchType casts this value to the enum.
            get { return _salesOrderDAO.OrderDispatchTypeID; }
            set { _salesOrderDAO.OrderDispatchTypeID = value; }
        }
        /// <summary>
        /// 是否赊销
        /// </summary>
        public bool FlagOnAccount
        {
            // Shortfall is non-zero only while this is set. ReCheckOutForOnAccount clears it.
            get { return _salesOrderDAO.FlagOnAccount; }
            set { _salesOrderDAO.FlagOnAccount = value; }
        }
        /// <summary>
        /// 是否净销售（无ＧＳＴ、Ｓｅｒｖｉｃｅ　ｃｈａｒｇｅ）
        /// </summary>
        public bool FlagNetSale
        {
            get { return _salesOrderDAO.FlagNetSale; }
            set { _salesOrderDAO.FlagNetSale = value; }
        }
        /// <summary>
        /// 订单折扣金额(从收银买断的)
        /// </summary>
        public decimal OpenDiscountValue
        {
            // calculateDiscount copies the discount's DiscountValue here, or zero when there is no
            // discount.
            get { return _salesOrderDAO.OpenDiscountValue; }
            set { _salesOrderDAO.OpenDiscountValue = value; }
        }

        /// <summary>
        /// 打印体
        /// </summary>
        public int PrintNumber
        {
            get { return _salesOrderDAO.PrintNumber; }
            set { _salesOrderDAO.PrintNumber = value; }
        }

        /// <summary>
        /// 订单锁状态
        /// </summary>
        public int LockStatus
        {
            // Only the in-memory value changes here. SetLockStatus writes a lock state through a
            // separate DAO.
            get { return _salesOrderDAO.LockStatus; }
            set
            {
                _salesOrderDAO.LockStatus = value;
            }
        }
        /// <summary>
        /// 优先级
        /// </summary>
        public string Priority
        {
            get { return _salesOrderDAO.Priority; }
            set
            {
                _salesOrderDAO.Priority = value;
            }
        }

        /// <summary>
        /// 送货员ID
        /// </summary>
        public int DeliveryUserID
        {
            get { return _salesOrderDAO.DeliveryUserID; }
            set { _salesOrderDAO.DeliveryUserID = value; }
        }

        public string DeletedReson
        {
            get { return _salesOrderDAO.DeletedReson; }
            set { _salesOrderDAO.DeletedReson = value; }
        }

        public int DeletedUserID
        {
            get { return _salesOrderDAO.DeletedUserID; }
            set { _salesOrderDAO.DeletedUserID = value; }
        }

        public override bool Equals(object obj)
        {
            // Two orders are equal when their Id values are equal, whatever their other fields. A
            // seat sub-order from splitBySeatNumber copies the Id, so it equals its parent. Both
            // Equals and GetHashCode need a non-null Id because they call methods on it.
            if (obj is SalesOrder)
            {
                object thisID, objID;
                thisID = this.getIdValue();
                objID = ((SalesOrder)obj).getIdValue();
                return objID.Equals(thisID);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash follows Id so that it agrees with Equals. Changing Id while the order is a
            // key in a hash set or dictionary would make it unreachable there.
            object id = getIdValue();
            return id.GetHashCode();
        }

        /// <summary>
        /// Returns Id as an object for the equality members.
        /// </summary>
        private object getIdValue()
        {
            object id;
            id = this.Id;
            return id;
        }

        public string GetInsertSql()
        {
            // Together with GetUpdateSql, this supplies the text that save(ref sql) joins into an
            // update-then-insert batch.
            return _salesOrderDAO.GetInsertSql();
        }

        public string GetUpdateSql()
        {
            return _salesOrderDAO.GetUpdateSql();
        }
        /// <summary>
        /// 更新
        /// </summary>
        public bool Update(string TerminalNumber)
        {
            // Despite the parameter name, Update() and save() pass the connection held in _Server
            // here.
            return _salesOrderDAO.Update(TerminalNumber);
        }

        public bool UpdateByRefund()
        {
            return _salesOrderDAO.UpdateByRefund();
        }
        public bool UpdateSynchronized(string ConnString, bool FlagSynchronized)
        {
            return _salesOrderDAO.UpdateSynchronized(ConnString, FlagSynchronized);
        }

        public bool UpdateTableID(string ConnString)
        {
            return _salesOrderDAO.UpdateTableID(ConnString);
        }

        public bool UpdatePrintNumber(string ConnString)
        {
            return _salesOrderDAO.UpdatePrintNumber(ConnString);
        }

        public bool UpdateOrderHere(string ConnString)
        {
            return _salesOrderDAO.UpdateOrderHere(ConnString);
        }

        /// <summary>
        /// 插入
        /// </summary>
        public bool Insert(string TerminalNumber)
        {
            // As with Update, save() passes _Server as the argument.
            return _salesOrderDAO.Insert(TerminalNumber);
        }

        public bool InsertForMobile(string ConnString)
        {
            return _salesOrderDAO.InsertForMobile(ConnString);
        }

        public bool UpdateForMobile(string ConnString)
        {
            return _salesOrderDAO.UpdateForMobile(ConnString);
        }

        public DataTable CustomerPoint
        {
            // Filled by GetCustomerPoint. Reading this does not run a query.
            get { return _CustomerPoint; }
        }

        public void CalcCustomerPoints()
        {
            // Passes null as the first argument and this order's Id as the second. No result is
            // read back here.
            _salesOrderDAO.CalcCustomerPoints(null, this.Id);
        }

        public void GetCustomerPoint()
        {
            try
            {
                // Uses the console terminal's pooled connection. When none is available, the
                // previous table is kept and nothing is logged.
                var conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "GetCustomerPoint");
                if (conn != null)
                {
                    var mySqlServer = new SqlServer() { Connection = conn };
                    mySqlServer.CmdText = string.Format("Select [CustomerID],TotalPoints,CurrentPointsBalance,AvailablePoints,UsedPoints From CustomerPoints  Where [CustomerID]='{0}' ", this.CustomerID);
                    // Replaces the whole table with the CustomerPoints row for CustomerID, if
                    // there is one.
                    _CustomerPoint = mySqlServer.GetTable();
                }
            }
            catch (Exception se)
            {
                // A failed query is logged, and the earlier table stays in place because the
                // assignment never runs.
                Utility.WriteErrorLog(se.Message, "App.GetCustomerPoints");
            }
        }
        /// <summary>
        /// 得到所有需要撤消的订单号
        /// </summary>
        /// <returns></returns>
        public List<string> GetCancelOrderIDS(string Connstring)
        {
            // Uses a new DAO, so this order's fields play no part.
            return new SalesOrderDAO().GetCancelOrderIDS(Connstring);
        }
        /// <summary>
        /// 撤消单并放到桌上
        /// </summary>
        /// <returns></returns>
        public string BringBackCancelOrder(string Connstring, string OrderID, int TableID)
        {
            // Returns the DAO's text result unchanged. This instance's fields are not used.
            return new SalesOrderDAO().BringBackCancelOrder(Connstring, OrderID, TableID);
        }
        /// <summary>
        /// 得到所有需要撤消再放到桌上的订单号
        /// </summary>
        /// <returns></returns>
        public List<string> GetBringBackOrderS(string Connstring)
        {
            return new SalesOrderDAO().GetBringBackOrderIDS(Connstring);
        }
        /// <summary>
        /// 撤消单并放到桌上
        /// </summary>
        /// <returns></returns>
        public string BringBackOrder(string Connstring, string OrderID, int TableID)
        {
            return new SalesOrderDAO().BringBackOrder(Connstring, OrderID, TableID);
        }
        private List<SalesOrder> get(string condition)
        {
            // The four get overloads differ only in the DAO query. Each wraps the rows through the
            // loading constructor, so settled orders get their settlements, but no lines are
            // loaded and Server stays empty.
            var daos = new SalesOrderDAO().GetSalesOrderDAOs(condition);
            var orders = new List<SalesOrder>();
            foreach (var dao in daos)
            {
                orders.Add(new SalesOrder(dao));
            }
            return orders;
        }
        private List<SalesOrder> get(string TerminalNumber, string condition)
        {
            var daos = new SalesOrderDAO().GetSalesOrderDAOs(TerminalNumber, condition);
            var orders = new List<SalesOrder>();
            foreach (var dao in daos)
            {
                orders.Add(new SalesOrder(dao));
            }
            return orders;
        }
        private List<SalesOrder> get(string condition, int count)
        {
            var daos = new SalesOrderDAO().GetSalesOrderDAOs(condition, count);
            var orders = new List<SalesOrder>();
            foreach (var dao in daos)
            {
                orders.Add(new SalesOrder(dao));
            }
            return orders;
        }
        private List<SalesOrder> get(string TerminalNumber, string condition, int count)
        {
            var daos = new SalesOrderDAO().GetSalesOrderDAOs(TerminalNumber, condition, count);
            var orders = new List<SalesOrder>();
            foreach (var dao in daos)
            {
                orders.Add(new SalesOrder(dao));
            }
            return orders;
        }
        /// <summary>
        /// 取待放回的订单对象
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public List<SalesOrder> GetBringBackSalesOrders(string TerminalNumber)
        {
            // Each order's lines are read with the given terminal number. The order is then tagged
            // with that terminal, after its lines have been read.
            var daos = new SalesOrderDAO().GetBringBackSalesOrderDAOs(TerminalNumber);
            var saleOrders = new List<SalesOrder>();
            foreach (var dao in daos)
            {
                var saleOrder = new SalesOrder(dao);
                saleOrder.GetOrderDetails(TerminalNumber);
                saleOrders.Add(saleOrder);
                saleOrder.TerminalNumber = TerminalNumber;
            }
            return saleOrders;
        }

        /// <summary>
        /// 取桌位的订单消费记录
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <param name="TableID"></param>
        /// <param name="Day"></param>
        /// <returns></returns>
        public List<SalesOrder> GetSalesOrdersByTable(string TerminalNumber, int TableID, int Day)
        {
            // Same steps as GetBringBackSalesOrders, for the table's orders within the DAO's Day
            // window.
            var daos = new SalesOrderDAO().GetSalesOrdersByTable(TerminalNumber, TableID, Day);
            var saleOrders = new List<SalesOrder>();
            foreach (var dao in daos)
            {
                var saleOrder = new SalesOrder(dao);
                saleOrder.GetOrderDetails(TerminalNumber);
                saleOrders.Add(saleOrder);
                saleOrder.TerminalNumber = TerminalNumber;
            }
            return saleOrders;
        }

        /// <summary>
        /// 取外卖的订单消费记录
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <param name="CostCentreID"></param>
        /// <param name="Day"></param>
        /// <returns></returns>
        public List<SalesOrder> GetSalesOrdersByTakeOut(string TerminalNumber, int CostCentreID, int Day)
        {
            // Same steps, for the take-out orders of the cost centre.
            var daos = new SalesOrderDAO().GetSalesOrdersByTakeOut(TerminalNumber, CostCentreID, Day);
            var saleOrders = new List<SalesOrder>();
            foreach (var dao in daos)
            {
                var saleOrder = new SalesOrder(dao);
                saleOrder.GetOrderDetails(TerminalNumber);
                saleOrders.Add(saleOrder);
                saleOrder.TerminalNumber = TerminalNumber;
            }
            return saleOrders;
        }

        /// <summary>
        /// 得到所有需要撤消再放到桌上的订单ID
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public List<string> GetBringBackOrderIDS(string TerminalNumber)
        {
            // Uses a new DAO and returns its id list unchanged.
            return new SalesOrderDAO().GetBringBackOrderIDS(TerminalNumber);
        }

        private SalesOrder getOne(string condition)
        {
            // Returns null when no row matches, so callers must check before loading details.
            var dao = new SalesOrderDAO().GetSalesOrderDAO(condition);
            if (dao != null)
                return new SalesOrder(dao);
            return null;
        }
        private SalesOrder getOne(string orderid, string TerminalNumber)
        {
            // Looks up by short id, the same DAO call that getOneByShortID makes.
            var dao = new SalesOrderDAO().GetSalesOrderByShortID(TerminalNumber, orderid);
            if (dao != null)
                return new SalesOrder(dao);
            return null;
        }

        private SalesOrder getOneByShortID(string orderid, string TerminalNumber)
        {
            // Returns null when the short id matches nothing. GetByShortID adds lines and
            // recalculates.
            var dao = new SalesOrderDAO().GetSalesOrderByShortID(TerminalNumber, orderid);
            if (dao != null)
                return new SalesOrder(dao);
            return null;
        }
        private SalesOrder getSalesOrderByID(string orderid, string TerminalNumber)
        {
            // Long-id lookup. GetSalesOrderByID builds on it and adds lines and settlements.
            var dao = new SalesOrderDAO().GetSalesOrderByID(TerminalNumber, orderid);
            if (dao != null)
                return new SalesOrder(dao);
            return null;
        }

        private Dictionary<string, decimal> GetMaterialIDByProductID(string FiledName, int ProductID)
        {
            // Returns material keys with the quantity per unit of ProductID. GetFishMaterial
            // multiplies them by line quantities.
            return new SalesOrderDAO().GetMaterial(FiledName, ProductID);
        }

        /// <summary>
        /// 删除该订单及其子项目
        /// </summary>
        public bool Delete(string SalesOrderID, int UserID, string action, string TerminalNumber)
        {
            // Works on the id passed in, not on this order.
            return new SalesOrderDAO().Delete(SalesOrderID, UserID, action, TerminalNumber);
        }

        private void DeleteRemoting(string TerminalNumber)
        {
            // The id is placed in a WHERE condition with single quotes doubled, so an apostrophe
            // stays inside the literal. A null Id becomes an empty string.
            new SalesOrderDAO().Delete(string.Format("[SalesOrderID] = '{0}'", (this._salesOrderDAO.SalesOrderID ?? string.Empty).Replace("'", "''")), TerminalNumber);

        }
        /// <summary>
        /// 更新该订单
        /// </summary>
        private bool update()
        {
            // Uses the DAO's parameterless Update, unlike Update(), which passes _Server.
            return _salesOrderDAO.Update();
        }

        /// <summary>
        /// 当前订单载入的时候设置状态
        /// </summary>
        private void loadStatus()
        {
            // Every loaded order starts as Sent and becomes CheckOut when settled. During
            // construction settlements is still empty, so FlagOrderSettled reflects only the
            // stored flag. Settlements are then loaded for settled orders, and only when none are
            // present.
            orderStatus = SalesOrderStatus.Sent;
            if (FlagOrderSettled)
            {
                orderStatus = SalesOrderStatus.CheckOut;

                if (settlements == null || settlements.Count < 1)
                {
                    settlements = new Settlement().Get(this);
                }
            }

            // Items is empty while the loading constructor runs, so this gives zero there.
            orderLineNumber = GetMaxLineNumber();
        }

        /// <summary>
        /// 获取该订单的奖赏点
        /// </summary>
        public decimal PrizeAmount
        {
            get
            {
                decimal amount = 0;
                // Type-4 lines with a negative amount count as prizes, and each line needs a
                // RelatedProduct. The sum is zero or negative, so adding it in ShowTotalReceived
                // lowers the total. Example: prize lines of -5 and -3 give -8.
                var PrizeItems = Items.FindAll(d => d.RelatedProduct.ProductTypeCodeID == 4 && d.SalesAmount < 0);
                if (PrizeItems != null && PrizeItems.Count > 0)
                {
                    PrizeItems.ForEach(d => amount += d.SalesAmount);
                }

                return amount;
            }
        }

        /// <summary>
        /// 自助餐价格
        /// </summary>
        public decimal TotalAycePrice
        {
            // Returns the stored field, which is not recomputed here.
            get { return _TotalAycePrice; }
        }

        private decimal round(decimal value)
        {
            // Any value at or below 0.001, negatives included, shows as zero. Larger values round
            // to two places with Math.Round's default to-even midpoint rule. Example: 12.345
            // becomes 12.34, 12.355 becomes 12.36, and -4 becomes 0.
            if (value > 0.001M)
            {
                return Math.Round(value, 2);
            }
            else
            {
                return 0.00M;
            }
        }
        /// <summary>
        /// 显示总价
        /// </summary>
        public decimal ShowSubTotal
        {
            // Adding the discounts back gives the subtotal before discounts. Example: 90 received,
            // 10 of discounts and no all-you-can-eat amount show 100.00.
            get
            {
                //订单实收 加上折扣 减去　ａｙｃｅ
                return round((this.TotalReceivedAmount + this.ShowDiscTotal - this._TotalAycePrice));
            }
        }
        /// <summary>
        /// 显示税
        /// </summary>
        public decimal ShowTaxTotal
        {
            // Returns TotalTaxes as stored, already reduced by SetTaxAmount wherever a loader
            // called it.
            get { return this.TotalTaxes; }
        }
        /// <summary>
        /// 显示订单总价
        /// </summary>
        public decimal ShowOrderTotal
        {
            get
            {
                // The subtotal before discounts plus tax. ShowTotalReceived takes the discount off
                // again.
                return ShowSubTotal + ShowTaxTotal;
            }
        }
        /// <summary>
        /// 显示折扣总和
        /// </summary>
        public decimal ShowDiscTotal
        {
            get
            {
                // Only a positive override wins. At zero or below, the getter falls back to the
                // live sum of order and line discounts. Example: with no override, 4 of order
                // discount and 6 of line discounts return 10.
                if (this._ShowDiscTotal > 0)
                {
                    return this._ShowDiscTotal;
                }
                else
                    return this.TotalOrderDiscount + this.TotalOrderItemsDiscount;
            }
            // CalcRound with rounding type 6 sets this.
            set { _ShowDiscTotal = value; }
        }
        /// <summary>
        /// 显示总价
        /// </summary>
        public decimal ShowTotalReceived
        {
            get
            {
                // Rebuilds the payable total: subtotal plus tax, plus prizes (zero or negative),
                // minus discounts, plus rounding and tips, minus the gift card discount. Example:
                // 90 received, 10 of discounts, 9 of tax and 0.01 of rounding give 100 + 9 - 10 +
                // 0.01 = 99.01.
                decimal totalReceived = ShowOrderTotal + this.PrizeAmount - this.ShowDiscTotal + this.RoundAmount + TipsAmount - this.GiftCardDiscountValue;
                // Unsettled dine-here and bar orders are raised to the table's minimum charge.
                // Example: 80.00 at a table with MinCharge 100 shows 100.00. Settled orders keep
                // their own figure. Reading RelatedTable may load the table.
                if (!FlagOrderSettled)
                {
                    if (OrderDispatchType == SalesOrderDispatchType.FoodHere || OrderDispatchType == SalesOrderDispatchType.Bar)
                    {
                        if (RelatedTable != null)
                        {
                            if (RelatedTable.MinCharge > 0)
                            {
                                if (totalReceived < RelatedTable.MinCharge)
                                {
                                    totalReceived = RelatedTable.MinCharge;
                                }
                            }
                        }
                    }
                }
                // A negative total, for example from large prizes or gift card discounts, shows as
                // zero. The final rounding uses decimal.Round's to-even default.
                if (totalReceived < 0) totalReceived = 0;
                return decimal.Round(totalReceived, 2);
            }
        }
        /// <summary>
        /// 判断单里是否有挂单
        /// </summary>
        /// <returns></returns>
        public bool FlagHold()
        {
            // Returns true as soon as any line, or any selection or modifier nested in it, is on
            // hold.
            foreach (var item in this.Items)
            {
                if (GetHoldStatus(item))
                    return true;
            }
            return false;
        }

        private bool GetHoldStatus(SalesOrderItem item)
        {
            // Searches depth-first through combo selections and then modifiers, at any depth. A
            // line with no children returns its own Hold flag.
            if (item.Hold)
                return true;
            foreach (var item0 in item.ComboSelectionItems)
            {
                if (GetHoldStatus(item0))
                    return true;
            }
            foreach (var item1 in item.ModifierItems)
            {
                if (GetHoldStatus(item1))
                    return true;
            }
            return false;

        }
        /// <summary>
        /// 订单状态
        /// </summary>
        public SalesOrderStatus Status
        {
            // This class moves Status to Ordering when a line is added, to PreChecked in
            // PreCheckOut, to CheckOut on checkout, and to Empty when the last line is removed.
            // The setter accepts any value.
            get { return orderStatus; }
            set { orderStatus = value; }
        }
        /// <summary>
        /// 该订单在服务端保存的终端机
        /// </summary>
        public string DataTerminal
        {
            // Written into the ErrorData record, together with TerminalNumber and TargetTerminal,
            // when a settlement fails to save.
            get { return _DataTerminal; }
            set { _DataTerminal = value; }
        }

        /// <summary>
        /// 该订单要操作的终端机
        /// </summary>
        public string TargetTerminal
        {
            get { return _TargetTerminal; }
            set
            {
                _TargetTerminal = value;
            }
        }
        /// <summary>
        /// 该单产生的终端机
        /// </summary>
        public string TerminalNumber
        {
            // NewSalesOrder fills this with the local terminal number, and some loaders set it
            // after reading lines.
            get { return _TerminalNumber; }
            set { _TerminalNumber = value; }
        }
        /// <summary>
        /// 如果不是本地单表的远程连接
        /// </summary>
        public string Server
        {
            // Target for most saves and remote loads here. Save, Update, ChangeTableID and
            // UndoCancel pass it on, and the string overloads swap it for the length of the call.
            // Loaders set it to whatever string they were given: a connection string or a terminal
            // number.
            get { return _Server; }
            set { _Server = value; }
        }

        private string _DataTerminal = string.Empty;
        private string _TargetTerminal = string.Empty;
        private string _TerminalNumber = string.Empty;
        private string _Server = string.Empty;
        /// <summary>
        /// Empty until a loader or AddOrderItem sets it.
        /// </summary>
        private SalesOrderStatus orderStatus = SalesOrderStatus.Empty;

        /// <summary>
        /// SetReservationStatus sets this from the DAO result, and Clone copies it.
        /// </summary>
        public bool IsReservation = false;
        /// <summary>
        /// When true, GetOrderDetails() reads lines through _Server instead of the local query, and
        /// ReCheckOutForOnAccount deletes settlements through _Server.
        /// </summary>
        private bool isRemote = false;

        /// <summary>
        /// AddOrderItem sets this to true, and IsResent exposes it read-only.
        /// </summary>
        private bool isResent = false;

        public bool IsRemote
        {
            get { return isRemote; }
            set { isRemote = value; }
        }

        public void setRemoteFlag()
        {
            // Has the same effect as setting IsRemote to true.
            this.isRemote = true;
        }

        /// <summary>
        /// When this flag is set, or TipsAmount is already positive, calculate runs CalcTips.
        /// </summary>
        private bool _IsCalcTips = false;
        public bool IsCalcTips { set { this._IsCalcTips = value; } }

        public bool IsResent
        {
            get { return isResent; }
        }

        public List<SalesOrder> GetiSalesOrder(string ConnStr)
        {
            // Each order is tagged with the connection string and has its tax details scaled by
            // its gift card discount. Lines are not loaded.
            var daos = new SalesOrderDAO().GetiSalesOrderDAOs(ConnStr);
            var orders = new List<SalesOrder>();
            if (daos != null && daos.Count > 0)
            {
                foreach (var dao in daos)
                {
                    var order = new SalesOrder(dao);
                    order._Server = ConnStr;
                    orders.Add(order);
                    // SetTaxAmount works on the order passed in, not on this instance.
                    SetTaxAmount(order);
                }
            }
            return orders;
        }

        public SalesOrder GetSyncSalesOrder(string TerminalNumber)
        {
            // Returns null when the DAO finds no order. Otherwise the order keeps the terminal
            // number in _Server and has its taxes scaled.
            var dao = new SalesOrderDAO().GetSyncSalesOrder(TerminalNumber);
            SalesOrder order = null;
            if (dao != null)
            {
                order = new SalesOrder(dao);
                order._Server = TerminalNumber;
                SetTaxAmount(order);
            }
            return order;
        }

        public SalesOrder GetSalesOrderNonDetailsByID(string ConnStr, string OrderId)
        {
            // Loads the header and settlements only, so Items stays empty.
            var dao = new SalesOrderDAO().GetRemoteSalesOrder(ConnStr, OrderId);
            SalesOrder order = null;
            if (dao != null)
            {
                order = new SalesOrder(dao);
                order._Server = ConnStr;

                // Settlements are attached before the tax scaling, which reads only TaxDetails,
                // TotalReceivedAmount and GiftCardDiscountValue.
                order.Settlements = new Settlement().GetPreviwCheck(order, ConnStr);
                SetTaxAmount(order);
            }
            return order;
        }

        public int GetMultOrderNumber(string TerminalNumber, int TableID)
        {
            // Returns the DAO's count for the table unchanged.
            var itemCount = new SalesOrderDAO().GetMultOrderNumber(TerminalNumber, TableID);
            return itemCount;
        }

        public List<SalesOrderItem> GetOrderDetailsByDeleted(string ConnStr)
        {
            // Reads the lines through the given connection without storing them in Items or
            // recalculating.
            var saleOrderItem = new SalesOrderItem();
            var saleOrderItems = saleOrderItem.GetSalesOrderItems(this, ConnStr);
            return saleOrderItems;
        }

        /// <summary>
        /// 返回订单详细
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public SalesOrder GetSalesOrderAndDetailsByID(string TerminalNumber, string OrderId)
        {
            // Steps run in this order: header, then lines, then settlements read with the filled
            // order, then tax scaling. The returned order is not recalculated, so its totals are
            // the stored ones.
            var dao = new SalesOrderDAO().GetRemoteSalesOrder(TerminalNumber, OrderId);
            SalesOrder order = null;
            if (dao != null)
            {
                order = new SalesOrder(dao);
                order._Server = TerminalNumber;
                order.GetOrderDetails(TerminalNumber);

                order.Settlements = new Settlement().GetPreviwCheck(order, TerminalNumber);
                SetTaxAmount(order);
            }
            return order;
        }

        public SalesOrder GetSalesOrderAndDetailsByIDForMobile(string TerminalNumber, string OrderId)
        {
            // Same steps as GetSalesOrderAndDetailsByID, but with the mobile DAO query, the
            // back-office line query and the mobile settlement query.
            var dao = new SalesOrderDAO().GetRemoteSalesOrderForMobile(TerminalNumber, OrderId);
            SalesOrder order = null;
            if (dao != null)
            {
                order = new SalesOrder(dao);
                order._Server = TerminalNumber;
                order.GetOrderDetailsByBack(TerminalNumber);

                order.Settlements = new Settlement().GetPreviwCheckForMobile(order, TerminalNumber);
                SetTaxAmountForMobile(order);
            }
            return order;
        }

        /// <summary>
        /// 根据桌号返回订单
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <param name="TableId"></param>
        /// <returns></returns>
        public List<SalesOrder> GetSalesOrderAndDetailsByTableID(string TerminalNumber, int TableId)
        {
            // Returns one entry per DAO row, each with lines, settlements and scaled taxes. A null
            // or empty DAO result gives an empty list.
            var daos = new SalesOrderDAO().GetRemoteSalesOrder(TerminalNumber, TableId);
            var orders = new List<SalesOrder>();
            if (daos != null && daos.Count > 0)
            {
                foreach (var dao in daos)
                {
                    var order = new SalesOrder(dao);
                    order._Server = TerminalNumber;
                    order.GetOrderDetailsByBack(TerminalNumber);

                    order.Settlements = new Settlement().GetPreviwCheckByBack(order, TerminalNumber);

                    SetTaxAmount(order);
                    orders.Add(order);
                }
            }
            return orders;
        }

        public List<SalesOrder> GetUnCheckSalesOrder(string TerminalNumber, int style)
        {
            // Orders whose line query returns nothing are left out, so every order in the result
            // has at least one line.
            var daos = new SalesOrderDAO().GetUnCheckSalesOrder(TerminalNumber, style);
            var orders = new List<SalesOrder>();
            if (daos != null && daos.Count > 0)
            {
                foreach (var dao in daos)
                {
                    var order = new SalesOrder(dao);
                    order._Server = TerminalNumber;

                    order.GetOrderDetails(TerminalNumber);
                    if (order.Items.Count > 0)
                    {
                        orders.Add(order);
                    }
                }
            }
            return orders;
        }

        /// <summary>
        /// The unsettled dining orders (style 2) of the console terminal's database, without their lines: a take-out
        /// ticket's number, its order's TableID, names no dining table.
        /// </summary>
        public List<SalesOrder> GetUnCheckOrders()
        {
            // Filters on OrderDispatchType after loading, so orders of other dispatch types are
            // read and then dropped.
            return GetUnCheckSalesOrderNonDetail(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, 2).FindAll(d => d.OrderDispatchType == SalesOrderDispatchType.DineIn);
        }

        public List<SalesOrder> GetUnCheckSalesOrderNonDetail(string TerminalNumber, int style)
        {
            // Like GetUnCheckSalesOrder, but without lines and without setting _Server, so these
            // orders keep an empty Server.
            var daos = new SalesOrderDAO().GetUnCheckSalesOrder(TerminalNumber, style);
            var orders = new List<SalesOrder>();
            if (daos != null && daos.Count > 0)
            {
                foreach (var dao in daos)
                {
                    var order = new SalesOrder(dao);
                    orders.Add(order);
                }
            }
            return orders;
        }

        /// <summary>
        /// 返回订单详细(Mobile Phone API用) 
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <param name="TableId"></param>
        /// <returns></returns>
        public List<SalesOrder> GetSalesOrderAndDetailsByTableIDForMobile(string TerminalNumber, int TableId)
        {
            // Lines come from the back-office query and settlements from the mobile query, after
            // which taxes are scaled.
            var daos = new SalesOrderDAO().GetRemoteSalesOrderForMobile(TerminalNumber, TableId);
            var orders = new List<SalesOrder>();
            if (daos != null && daos.Count > 0)
            {
                foreach (var dao in daos)
                {
                    var order = new SalesOrder(dao);
                    order._Server = TerminalNumber;
                    order.GetOrderDetailsByBack(TerminalNumber);

                    order.Settlements = new Settlement().GetPreviwCheckForMobile(order, TerminalNumber);


                    SetTaxAmountForMobile(order);
                    orders.Add(order);
                }
            }
            return orders;
        }

        public List<SalesOrder> GetSalesOrderAndDetailsByTableIDForMobile(string TerminalNumber, Guid CustomerID)
        {
            // Same steps as the table-based overload, with orders selected by customer instead of
            // table.
            var daos = new SalesOrderDAO().GetRemoteSalesOrderForMobile(TerminalNumber, CustomerID);
            var orders = new List<SalesOrder>();
            if (daos != null && daos.Count > 0)
            {
                foreach (var dao in daos)
                {
                    var order = new SalesOrder(dao);
                    order._Server = TerminalNumber;
                    order.GetOrderDetailsByBack(TerminalNumber);

                    order.Settlements = new Settlement().GetPreviwCheckForMobile(order, TerminalNumber);


                    SetTaxAmountForMobile(order);
                    orders.Add(order);
                }
            }
            return orders;
        }

        public SalesOrder GetSalesOrderAndDetailsByIDByBack(string TerminalNumber, string OrderId)
        {
            // Header, lines and settlements all use the back-office variants, and taxes are scaled
            // as in the other loaders.
            var dao = new SalesOrderDAO().GetRemoteSalesOrderByBack(TerminalNumber, OrderId);
            SalesOrder order = null;
            if (dao != null)
            {
                order = new SalesOrder(dao);
                order._Server = TerminalNumber;
                order.GetOrderDetailsByBack(TerminalNumber);

                order.Settlements = new Settlement().GetPreviwCheckByBack(order, TerminalNumber);
                SetTaxAmount(order);
            }
            return order;
        }

        /// <summary>
        /// 取订单详细
        /// </summary>
        public void GetOrderDetails(string TerminalNumber)
        {

            // Replaces Items wholesale. It neither recalculates nor rebuilds
            // QuantityFreePromotions; GetOrderDetails() with no argument does both for local
            // orders.
            var saleOrderItem = new SalesOrderItem();
            var saleOrderItems = saleOrderItem.GetSalesOrderItems(this, TerminalNumber);
            Items.Clear();
            Items.AddRange(saleOrderItems);
        }

        /// <summary>
        /// 取订单详细（后台）
        /// </summary>
        public void GetOrderDetailsByBack(string TerminalNumber)
        {
            // Replaces Items the same way, using the back-office line query.
            var saleOrderItems = new SalesOrderItem().GetSalesOrderItemsByBack(this, TerminalNumber);
            Items.Clear();
            Items.AddRange(saleOrderItems);
        }

        public string GetSalesOrderLineNumber(string ConnStr, string FiledName)
        {
            // Passes the field name, this order's Id and the connection, in that order.
            return new SalesOrderDAO().GetOrderLineNumber(FiledName, Id, ConnStr);
        }

        public bool ChangeTableID(string ConnectionString)
        {
            // Points Server at the given connection for the call and restores it afterwards.
            // ChangeTableID() reads _Server, the field behind Server.
            string storeConnectionString = this.Server;
            this.Server = ConnectionString;
            bool result = this.ChangeTableID();
            this.Server = storeConnectionString;
            return result;
        }

        /// <summary>
        /// 将此订单转移到指定桌位
        /// </summary>
        /// <returns></returns>
        public bool ChangeTableID()
        {
            // Writes the current TableID through _Server, so set TableID or RelatedTable first.
            return UpdateTableID(this._Server);
        }
        /// <summary>
        /// 在Check out 前的更新
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {

            // Passes _Server, which the string overload receives as its terminal parameter.
            bool result = this.Update(this._Server);

            return result;
        }

        public bool SetLockStatus(string SalesOrderID, int Status, string TerminalNumber)
        {
            // Works on the given id, not on this order's LockStatus.
            return new SalesOrderDAO().SetLockStatus(SalesOrderID, Status, TerminalNumber);
        }

        /// <summary>
        /// 撤消订单
        /// </summary>
        /// <param name="SalesOrderID"></param>
        /// <param name="TableID"></param>
        /// <param name="UserID"></param>
        /// <param name="action"></param>
        /// <param name="Connstring"></param>
        /// <returns></returns>
        public bool UndoCancel(string SalesOrderID, int TableID, int UserID, string action, string Connstring)
        {
            return new SalesOrderDAO().UndoCancel(SalesOrderID, TableID, UserID, action, Connstring);
        }

        public bool UndoCancel(string SalesOrderID, int TableID, int UserID, string action)
        {
            // Uses this order's _Server as the connection.
            return UndoCancel(SalesOrderID, TableID, UserID, action, _Server);
        }

        /// <summary>
        ///  REOPEN 订单已结算
        /// </summary>
        /// <returns></returns>
        public bool ReOpenCheck(int UserID, string SalesOrderID, string Connstring)
        {
            // Gift card refunds and point removal run only when the connection equals the console
            // terminal number. The DAO reopen runs in every case.
            if (Connstring == ConnectionPool.ConnectionPool.ConsoleTerminalNumner)
            {
                new Settlement().RemoveCustomerPointByOrderId(SalesOrderID, Connstring);

                if (Settlements != null)
                {
                    foreach (var settlement in Settlements)
                    {
                        // Gift settlements are refunded as the first amount and bonus settlements
                        // as the second, each for ReceivedAmount plus ChangeAmount. The
                        // description is the localized "Refound" text, '*', and the order id.
                        // Example: a gift payment of 30 with 5 of change refunds 35.
                        if (settlement.Type == SettlementTypeEnum.Gift && settlement.GiftCardID > 0)
                        {
                            Function.Refound(settlement.GiftCardID, UserID, settlement.ReceivedAmount + settlement.ChangeAmount, 0,
                                                    string.Format("{0}*{1}", Language.Get("Refound", "Refound"), settlement.SalesOrderID));
                        }
                        else if (settlement.Type == SettlementTypeEnum.Bonus && settlement.GiftCardID > 0)
                        {
                            Function.Refound(settlement.GiftCardID, UserID, 0, settlement.ReceivedAmount + settlement.ChangeAmount,
                                                    string.Format("{0}*{1}", Language.Get("Refound", "Refound"), settlement.SalesOrderID));
                        }
                    }
                }
            }
            return new SalesOrderDAO().ReOpenCheck(SalesOrderID, Connstring);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="ConnectionString"></param>
        /// <returns></returns>
        public bool Save(string ConnectionString)
        {
            // Server is swapped only while Save() runs, then restored.
            string storeConnectionString = this.Server;
            this.Server = ConnectionString;
            bool result = this.Save();
            this.Server = storeConnectionString;
            return result;
        }
        public bool SaveForMobile(string ConnectionString)
        {
            string storeConnectionString = this.Server;
            this.Server = ConnectionString;
            bool result = this.SaveForMobile();
            this.Server = storeConnectionString;
            return result;
        }
        /// <summary>
        /// 保存此订单（到当前收银机网络地址)
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // First tries one batch with the header's update-or-insert and each line's kitchen
            // SQL, run in a single ExecSql. If that fails, it falls back to save(), which checks
            // for the row and runs an update or an insert on its own, and then sends each line
            // separately.
            bool result = true;
            StringBuilder sql = new StringBuilder();
            this.save(ref sql);
            foreach (SalesOrderItem item in Items)
            {
                // Each line is pointed at this order's Server before its SQL is generated.
                item.Server = this.Server;
                item.SendToKitchen(ref sql);
            }
            result = new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
            if (!result)
            {
                result = save();
                if (result)
                {
                    foreach (SalesOrderItem item in Items)
                    {
                        item.Server = this.Server;
                        // result is passed by reference to each line's SendToKitchen overload, and
                        // the value it holds afterwards is returned.
                        item.SendToKitchen(ref result);
                    }
                }

            }
            return result;
        }
        public bool SaveForMobile()
        {
            // The header is saved on its own first. Lines are sent only if that succeeds, and
            // their SQL runs as one batch whose result is returned.
            if (!this.saveForMobile()) return false;
            StringBuilder sql = new StringBuilder();
            foreach (SalesOrderItem item in Items)
            {
                item.Server = this.Server;
                item.SendToKitchen(ref sql);
            }
            return new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
        }
        /// <summary>
        /// 保存此订单（到当前收银机网络地址)
        /// </summary>
        /// <returns></returns>
        public bool saveForMobile()
        {
            // Asks the DAO whether the id exists and then updates or inserts. Unlike save(), an
            // attached customer is saved to the same connection whether or not it is new.
            bool result = true;
            string connstring = this._Server;
            if (new SalesOrderDAO().IsIDExistForMobile(Id, connstring))
            {
                result = this.Update(connstring);
            }
            else
            {
                result = this.Insert(connstring);
            }

            Guid cstID = Guid.Empty;
            try
            {
                // A failure saving the customer is logged and does not change the returned result.
                // Reading Customer can load it from the console terminal when only CustomerID is
                // set.
                if (Customer != null && Customer.ID != Guid.Empty)
                {
                    cstID = Customer.ID;
                    Customer.Save(connstring);

                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("Save order:{0}'s customer:{1} error:{2}", this.Id, cstID, ex.Message), "SalesOrder.SaveCustomer");
            }
            return result;
        }

        public void save(ref StringBuilder sql)
        {
            sql.AppendLine(GetUpdateSql());
            sql.AppendLine(" IF @@ROWCOUNT=0 ");
            sql.AppendLine(GetInsertSql());

            Guid cstID = Guid.Empty;
            try
            {
                // Only customers flagged IsNew are saved here. Errors are logged, and the SQL
                // already appended stays in the builder.
                if (Customer != null && Customer.ID != Guid.Empty)
                {
                    if (Customer.IsNew)
                    {
                        Customer.Save(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                        cstID = Customer.ID;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("Save order:{0}'s customer:{1} error:{2}", this.Id, cstID, ex.Message), "SalesOrder.SaveCustomer");
            }
        }

        /// <summary>
        /// 保存此订单（到当前收银机网络地址)
        /// </summary>
        /// <returns></returns>
        public bool save()
        {
            // Makes the same update-or-insert choice as saveForMobile, but saves only a new
            // customer, and to the console terminal rather than to _Server.
            bool result = true;
            string connstring = this._Server;
            if (new SalesOrderDAO().IsIDExistForMobile(Id, connstring))
            {
                result = this.Update(connstring);
            }
            else
            {
                result = this.Insert(connstring);
            }

            Guid cstID = Guid.Empty;
            try
            {
                if (Customer != null && Customer.ID != Guid.Empty)
                {
                    if (Customer.IsNew)
                    {
                        Customer.Save(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                        cstID = Customer.ID;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(string.Format("Save order:{0}'s customer:{1} error:{2}", this.Id, cstID, ex.Message), "SalesOrder.SaveCustomer");
            }
            return result;
        }

        /// <summary>
        /// 结帐
        /// </summary>
        /// <param name="ConnectionString"></param>
        /// <returns></returns>
        public bool CheckOut(string ConnectionString)
        {
            // Swaps Server the same way Save(string) does.
            string storeConnectionString = this.Server;
            this.Server = ConnectionString;
            bool result = this.CheckOut();
            this.Server = storeConnectionString;
            return result;
        }
        /// <summary>
        /// 结帐
        /// </summary>
        /// <returns></returns>
        public bool CheckOut()
        {
            // Settlements are saved first, one at a time. The first failure writes an ErrorData
            // record and returns false, which leaves the earlier settlements saved and the order
            // itself unsaved.
            if (settlements != null)
            {
                for (int ic = 0; ic < settlements.Count; ic++)
                {
                    if (!settlements[ic].Save(_Server))
                    {
                        ErrorData errorData = new ErrorData();

                        // Record fields, in order: the tag SaveSettlement, order Id, terminal,
                        // data terminal, target terminal and settlement Id, each followed by the
                        // ErrorData separator.
                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.AppendFormat("SaveSettlement{0}", errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this.Id, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this._TerminalNumber, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this._DataTerminal, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this._TargetTerminal, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", settlements[ic].Id, errorData.Separator);
                        errorData.WriteFile(stringBuilder.ToString());
                        return false;
                    }
                }
            }
            // FlagOrderSettled can become true here through its getter once the settlements add up
            // to TotalReceivedAmount. For such orders, SalesTaxDetailDAL.RealDeleteBySalesOrderID
            // runs for this order before the current tax details are saved.
            if (FlagOrderSettled && TaxDetails != null)
            {
                SalesTaxDetailDAL.RealDeleteBySalesOrderID(this.Id, this._Server);
                TaxDetails.Save(this._Server, this);
            }
            // The order and its lines are saved last, through Save().
            return Save();
        }

        public bool CheckOutByBack()
        {
            // Unlike CheckOut(), a failed settlement is recorded and the loop carries on. The
            // order is saved before the tax details, and no tax rows are deleted first.
            if (settlements != null)
            {
                for (int ic = 0; ic < settlements.Count; ic++)
                {
                    if (!settlements[ic].Save(_Server))
                    {
                        ErrorData errorData = new ErrorData();

                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.AppendFormat("SaveSettlement{0}", errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this.Id, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this._TerminalNumber, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this._DataTerminal, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", this._TargetTerminal, errorData.Separator);
                        stringBuilder.AppendFormat("{0}{1}", settlements[ic].Id, errorData.Separator);
                        errorData.WriteFile(stringBuilder.ToString());
                    }
                }
            }
            if (!Save())
            {
                return false;
            }
            else
            {
                if (FlagOrderSettled && TaxDetails != null) TaxDetails.Save(this._Server, this);
                return true;
            }
        }

        public bool Delete(string SalesOrderID, int UserID, string action, int DeletionReasonID, string Connstring)
        {
            // Forwards to the four-argument Delete.
            return Delete(SalesOrderID, UserID, action, Connstring);
        }

        public List<SalesOrder> GetSalesOrderNonInUsedTable()
        {
            // Selects unsettled orders with cost centre 3 that have no row in UsedTable. Lines are
            // not loaded.
            return get(string.Format(" FlagOrderSettled='0' AND CostCentreID=3 AND SalesOrderID not in (Select [SalesOrderID] From [UsedTable])"));
        }

        public bool IsCheckOut()
        {
            // Returns false when any top-level line or combo selection of product type 5 has a
            // zero unit price, or has a zero WeightRecognitionCount while the setting
            // WeightRecognitionCount (default 1) is above zero. Modifiers are not checked, and
            // lines without a product are skipped.
            foreach (var item in Items)
            {
                if (item.RelatedProduct != null)
                {
                    if (item.RelatedProduct.ProductTypeCodeID == 5)
                    {
                        if ((item.WeightRecognitionCount == 0 && AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0) || item.UnitPrice == 0)
                        {
                            return false;
                        }
                    }
                    foreach (var item0 in item.ComboSelectionItems)
                    {
                        if (item0.RelatedProduct != null)
                        {
                            if (item0.RelatedProduct.ProductTypeCodeID == 5)
                            {
                                if ((item0.WeightRecognitionCount == 0 && AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0) || item0.UnitPrice == 0)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 按行号从小到大排序
        /// </summary>
        public void SortByLineNumber()
        {
            // Sorts in place with compareLinenumber, smallest line number first.
            Items.Sort(compareLinenumber);
        }

        /// <summary>
        /// 取最大行号
        /// </summary>
        /// <returns></returns>
        public int GetMaxLineNumber()
        {
            // Each line folds its numbers into the running maximum passed by reference. An order
            // with no lines gives zero.
            int maxLineNumber = 0;
            foreach (SalesOrderItem item in Items)
            {
                item.GetMaxLineNumber(item, ref maxLineNumber);
            }
            return maxLineNumber;
        }
        /// <summary>
        /// 该订单是否已被删除
        /// </summary>
        /// <returns></returns>
        public bool IsDeleted()
        {
            // Checks through Server.
            return new SalesOrderDAO().IsDeleted(this.Id, this.Server);
        }
        public bool IsDeleted(string TerminalNumber)
        {
            return new SalesOrderDAO().IsDeleted(this.Id, TerminalNumber);
        }
        /// <summary>
        /// 是否已分单
        /// </summary>
        /// <returns></returns>
        public bool IsSplitBill()
        {
            return IsSplitBill(this.Server);
        }
        public bool IsSplitBill(string TerminalNumber)
        {
            // The order counts as split when the stored checkout text differs in any way from the
            // in-memory CheckoutStatus, including null against empty.
            string subStatus = new SalesOrderDAO().GetCheckoutStatus(Id, TerminalNumber);
            return subStatus != this.CheckoutStatus;
        }
        /// <summary>
        /// 订单数据是否被修改
        /// </summary>
        public bool IsModify()
        {
            return IsModify(this.Server);
        }
        public bool IsModify(string TerminalNumber)
        {
            // Counts every node. A combo with two selections, each holding one modifier, counts 1
            // + 2 + 2 = 5. The DAO compares this count and TotalReceivedAmount with the stored
            // order.
            int ItemCount = 0;
            foreach (SalesOrderItem item in Items)
            {
                ItemCount += GetItemCount(item);
            }

            return new SalesOrderDAO().IsModify(Id, TotalReceivedAmount, ItemCount, TerminalNumber);
        }

        private int GetItemCount(SalesOrderItem item)
        {
            // Counts the line itself plus all nested selections and modifiers, recursively.
            int count = 1;
            foreach (SalesOrderItem item0 in item.ComboSelectionItems)
            {
                count += GetItemCount(item0);
            }
            foreach (SalesOrderItem item0 in item.ModifierItems)
            {
                count += GetItemCount(item0);
            }
            return count;
        }
        /// <summary>
        /// 设置当前行号
        /// </summary>
        public void SetOrderLineNumber(int CurrentLine)
        {
            // Lets a caller carry numbering on after lines that were loaded outside AddOrderItem.
            orderLineNumber = CurrentLine;
        }

        public decimal GetItemCount(int ProductID)
        {
            // Adds the quantities of top-level lines with this product, plus combo selections of
            // the same product, but only inside lines that match themselves. Modifiers are
            // ignored. Example: matching lines of quantity 2 and 1, one of them holding a matching
            // selection of 1, give 4.
            decimal Count = 0;
            foreach (SalesOrderItem item in Items)
            {
                if (item.ProductID == ProductID)
                {
                    Count += item.Quantity;
                    foreach (SalesOrderItem sitem in item.ComboSelectionItems)
                    {
                        if (sitem.ProductID == ProductID)
                        {
                            Count += sitem.Quantity;
                        }
                    }

                }
            }
            return Count;
        }

        public bool CheckTimeProduct(bool isPackpage)
        {
            // Reports whether the order already holds a type-7 line of the same group. With
            // isPackpage true, the group is products whose MaxQtyTable is above zero; otherwise it
            // is products whose MaxQtyTable is below 0.1.
            var result = false;
            SalesOrderItem item;
            if (isPackpage)
            {
                foreach (var tempitem in Items)
                {
                    item = tempitem;
                    if (item.RelatedProduct.ProductTypeCodeID.Equals(7))
                    {
                        if (item.RelatedProduct.MaxQtyTable > 0)
                        {
                            result = true;
                        }
                    }
                }
            }
            else
            {
                foreach (var tempitem in Items)
                {
                    item = tempitem;
                    if (item.RelatedProduct.ProductTypeCodeID.Equals(7))
                    {
                        if (item.RelatedProduct.MaxQtyTable < (decimal)0.1)
                        {

                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 添加一个项目至该订单的末端
        /// </summary>
        /// <param name="newOrderItem"></param>
        public void AddOrderItem(SalesOrderItem newOrderItem)
        {
            //加入时间计费商品要判断是否已有计时，如果已有同类型的计时直接返回
            if (newOrderItem.RelatedProduct.ProductTypeCodeID.Equals(7))
            {
                // A second type-7 line of the same group is dropped without notice, so lines added
                // through this method give at most one of each group.
                if (CheckTimeProduct(newOrderItem.RelatedProduct.MaxQtyTable > 0))
                {
                    return;
                }
            }


            // Numbering runs parent first, then each selection followed by its own modifiers, then
            // the parent's modifiers. Example: with orderLineNumber at 4, a parent with two
            // selections (the first holding one modifier) and one modifier gets 5. The selections
            // get 6 and 8, the nested modifier 7, and the parent modifier 9.
            orderLineNumber += 1;
            newOrderItem.OrderLineNumber = orderLineNumber;
            newOrderItem.SalesOrderID = Id;
            newOrderItem.RelatedSalesOrder = this;
            newOrderItem.Server = Server;
            // IsAyce is read for every line, which can set IsHasPeople as a side effect.
            newOrderItem.IsAyce = this.IsAyce;

            // Each quantity-discount promotion is registered once per Id, so CalcQuantityPromotion
            // applies it once.
            if (newOrderItem.RelatedPromotion != null && newOrderItem.RelatedPromotion.IsQuantityDiscount)
            {
                if (!existSameQuantityFreePromotion(newOrderItem.RelatedPromotion))
                    QuantityFreePromotions.Add(newOrderItem.RelatedPromotion);
            }
            foreach (SalesOrderItem SitemSeleted in newOrderItem.ComboSelectionItems)
            {
                orderLineNumber += 1;
                SitemSeleted.OrderLineNumber = orderLineNumber;
                SitemSeleted.SalesOrderID = Id;
                SitemSeleted.RelatedSalesOrder = this;
                SitemSeleted.Server = Server;
                SitemSeleted.IsAyce = this.IsAyce;
                SitemSeleted.Type = ProductType.InCombo;//新加入的，需要重置类型

                foreach (SalesOrderItem modifiers in SitemSeleted.ModifierItems)
                {
                    orderLineNumber += 1;
                    modifiers.OrderLineNumber = orderLineNumber;
                    modifiers.SalesOrderID = Id;
                    modifiers.RelatedSalesOrder = this;
                    modifiers.Server = Server;
                    modifiers.IsAyce = this.IsAyce;
                    modifiers.Type = ProductType.WithModifier;
                }
            }
            foreach (SalesOrderItem modifiers in newOrderItem.ModifierItems)
            {
                orderLineNumber += 1;
                modifiers.OrderLineNumber = orderLineNumber;
                modifiers.SalesOrderID = Id;
                modifiers.RelatedSalesOrder = this;
                modifiers.Server = Server;
                modifiers.IsAyce = this.IsAyce;
                modifiers.Type = ProductType.WithModifier;
            }

            // Combo pricing runs before the line joins Items and before calculate, so the totals
            // already see the zeroed selections.
            CalcComboPriceType(newOrderItem);
            Items.Add(newOrderItem);

            // Promotions are reapplied to the whole order once the line is in Items.
            CalcQuantityPromotion();
            isResent = true;

            // While Cache.MaxQuantityEnabled is off, each all-you-can-eat line adds its quantity
            // to NumberOfPeople. Convert.ToInt32 rounds half to even, so 2.5 adds 2 and 3.5 adds
            // 4. The line is then recalculated.
            if (!Cache.MaxQuantityEnabled)
            {
                if (newOrderItem.IsAllYouCanEat)
                {
                    // RelatedSalesOrder was set to this order above, so this updates this order's
                    // count.
                    newOrderItem.RelatedSalesOrder.NumberOfPeople += Convert.ToInt32(newOrderItem.Quantity);

                    newOrderItem.ReCalcItem();
                }
            }
            // calculate runs last so the totals include the new line.
            orderStatus = SalesOrderStatus.Ordering;

            calculate();
        }

        /// <summary>
        /// Called by AddOrderItem before the line joins Items. It can change the line's UnitPrice
        /// and SalesAmount and the amounts of its selections.
        /// </summary>
        public void CalcComboPriceType(SalesOrderItem newOrderItem)
        {
            SalesOrderItem sitem;
            // Type 1: the parent takes the price of its most expensive selection when that is
            // higher. Example: a parent at 10.00 with selections at 8.00 and 12.00 gives 12.00 ×
            // quantity. Type 2: the parent takes the sum of the selections when that is higher,
            // which here is 20.00. In both types the selections' own amounts are set to zero so
            // they are not charged twice. Other types charge the parent's own price: a selection
            // costs nothing unless its product adds its price to the combo.
            if (newOrderItem.RelatedProduct.ComboPriceType == 1)
            {
                foreach (var itemtemp in newOrderItem.ComboSelectionItems.ToArray())
                {
                    sitem = itemtemp;
                    sitem.SalesAmount = 0;
                    if (sitem.UnitPrice > newOrderItem.UnitPrice)
                    {
                        newOrderItem.UnitPrice = sitem.UnitPrice;
                    }
                }
                // SalesAmount is rebuilt from the UnitPrice, which may have been raised, and
                // replaces any amount the line held before.
                newOrderItem.SalesAmount = newOrderItem.UnitPrice * newOrderItem.Quantity;
            }
            else if (newOrderItem.RelatedProduct.ComboPriceType == 2)
            {
                decimal tempunit = 0;
                foreach (var itemtemp in newOrderItem.ComboSelectionItems.ToArray())
                {
                    sitem = itemtemp;
                    tempunit += sitem.UnitPrice;
                    sitem.SalesAmount = 0;
                }
                if (tempunit > newOrderItem.UnitPrice)
                    newOrderItem.UnitPrice = tempunit;

                newOrderItem.SalesAmount = newOrderItem.UnitPrice * newOrderItem.Quantity;
            }
            else
            {
                foreach (var itemtemp in newOrderItem.ComboSelectionItems)
                {
                    if (!itemtemp.RelatedProduct.FlagAddPriceToCombo)
                    {
                        itemtemp.UnitPrice = 0;
                        itemtemp.SalesAmount = 0;
                    }
                }
            }
        }

        public void CalcQuantityPromotion()
        {

            // Each registered promotion that is unexpired and available recalculates against the
            // whole order. The others are left as they are.
            if (QuantityFreePromotions.Count != 0)
            {
                foreach (Promotion freePromotion in QuantityFreePromotions)
                {
                    if (freePromotion.IsNonExpired && freePromotion.IsAvaildable)
                        freePromotion.CalcQuantityDiscount(this);
                }
            }
        }

        private bool existSameQuantityFreePromotion(Promotion promotion)
        {
            // Promotions match by Id, not by reference.
            foreach (Promotion p in QuantityFreePromotions)
            {
                if (p.Id == promotion.Id)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 返回品项Grid View中相同项目，如项目GUID和单价，都要相同
        /// </summary>
        /// <param name="newOrderItem"></param>
        /// <returns></returns>
        private SalesOrderItem findSameOrderItem(SalesOrderItem newOrderItem)
        {
            // Returns the last unsent, non-combo line with the same product, and only when the new
            // line has no modifiers; otherwise null.
            SalesOrderItem returnedSameItem = null;

            foreach (SalesOrderItem item in Items)
            {
                if (!item.FlagSentToKitchen && !item.RelatedProduct.FlagIsCombo && newOrderItem.ModifierItems.Count == 0)
                {
                    if (item.RelatedProduct.Id == newOrderItem.RelatedProduct.Id)
                        returnedSameItem = item;
                }
            }

            return returnedSameItem;
        }
        /// <summary>
        /// 移走一个项目
        /// </summary>
        /// <param name="orderDetailItem"></param>
        public void RemoveOrderItem(SalesOrderItem orderDetailItem)
        {
            // Lines are matched by GUID. A top-level removal reapplies quantity promotions and
            // sets Status to Empty when no line is left. Totals are not recalculated here.
            SalesOrderItem sameItem = Items.Find(delegate(SalesOrderItem d) { return d.GUID == orderDetailItem.GUID; });
            if (sameItem != null)
            {
                Items.Remove(sameItem);

                CalcQuantityPromotion();

                if (Items.Count == 0)
                    orderStatus = SalesOrderStatus.Empty;
            }
            else
            {
                // If no top-level line matches, the first combo selection with that GUID, one
                // level down, is removed and the search stops. Modifiers are not searched, and
                // nothing is recalculated.
                foreach (SalesOrderItem item in Items)
                {
                    sameItem = item.ComboSelectionItems.Find(delegate(SalesOrderItem d) { return d.GUID == orderDetailItem.GUID; });
                    if (sameItem != null)
                    {
                        item.ComboSelectionItems.Remove(sameItem);
                        break;
                    }
                }
            }
        }
        public void SaveDelivery()
        {
            // Same batch as Save(), without the row-by-row fallback. The method returns nothing.
            StringBuilder sql = new StringBuilder();
            this.save(ref sql);
            foreach (SalesOrderItem item in Items)
            {
                item.Server = this.Server;
                item.SendToKitchen(ref sql);
            }
            new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
        }

        public bool ReCheckOutForOnAccount(List<Settlement> settlementList)
        {
            // Walks settlements from the end so that RemoveAt does not shift entries still to be
            // visited. Types 6 and 7, which CheckStatus reports as On Credit and Walk Away, are
            // deleted and removed. The new settlements are then saved and added.
            int ii;
            if (isRemote)
            {
                ii = settlements.Count - 1;
                for (; ii >= 0; ii--)
                {
                    if (settlements[ii].SettlementTypeID == 6 || settlements[ii].SettlementTypeID == 7)
                    {
                        // Remote orders delete through _Server, and local ones call the
                        // parameterless Delete.
                        settlements[ii].Delete(this._Server);
                        settlements.RemoveAt(ii);
                    }
                }
                foreach (var item in settlementList)
                {
                    item.Save(this._Server);
                    settlements.Add(item);
                }
            }
            else
            {
                ii = settlements.Count - 1;
                for (; ii >= 0; ii--)
                {
                    if (settlements[ii].SettlementTypeID == 6 || settlements[ii].SettlementTypeID == 7)
                    {
                        settlements[ii].Delete();
                        settlements.RemoveAt(ii);
                    }
                }
                foreach (var item in settlementList)
                {
                    item.Save(this.Server);
                    settlements.Add(item);
                }
            }
            // The order leaves the on-account state, and only its header is saved; lines are not
            // resent.
            FlagOnAccount = false;
            StringBuilder sql = new StringBuilder();
            this.save(ref sql);
            return new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
        }

        /// <summary>
        /// Set only by PreCheckOut and exposed through PreChecked.
        /// </summary>
        private bool preChecked = false;
        /// <summary>
        /// 是否预结算一次，只需要结算一次
        /// </summary>
        /// <returns></returns>
        public bool PreChecked
        {
            get { return preChecked; }
        }

        public void PreCheckOut(User user)
        {
            // Stamps the receipt time and acting user, recalculates, and saves header and lines in
            // one batch before setting Status to PreChecked. Changing the order discount, or
            // calling ApplyItemDiscount, moves it back to Sent.
            preChecked = true;
            ReceiptDateTime = DateTime.Now;
            ActionUserID = user.Id;
            calculate();
            StringBuilder sql = new StringBuilder();
            this.save(ref sql);

            foreach (SalesOrderItem item in this.Items)
            {
                item.Server = this.Server;
                item.SendToKitchen(ref sql);
            }
            new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
            orderStatus = SalesOrderStatus.PreChecked;
        }

        /// <summary>
        /// 折扣重算
        /// </summary>
        public void calculateDiscount()
        {
            // Copies the discount's DiscountValue into OpenDiscountValue. When there is no
            // discount, it clears OpenDiscountValue and DiscountWithWholeOrder. Either way it then
            // recalculates.
            if (OrderDiscount != null)
            {
                OpenDiscountValue = OrderDiscount.DiscountValue;
            }
            else
            {
                OpenDiscountValue = 0;
                DiscountWithWholeOrder = false;
            }
            calculate();
        }
        /// <summary>
        /// 重新计算
        /// </summary>
        public void calculate()
        {
            // RoundAmount is reset first, so rounding types that set nothing still end with a
            // fresh value. Time charges are recomputed only while the order is unsettled.
            var RoundAmountType = AppConfiguration.GetValue("RoundAmountType", 0);
            RoundAmount = 0;
            if (!FlagOrderSettled)
            {
                // The end time moves to now on every unsettled calculation, so durations grow from
                // one call to the next.
                this.OrderEndDateTime = DateTime.Now;
                // Type-7 lines are split by MaxQtyTable: above zero is the package line, otherwise
                // the time line. With at most one of each, as AddOrderItem keeps it, the loop
                // picks exactly those two.
                var chargeItems = Items.FindAll(d => d.RelatedProduct != null && d.RelatedProduct.ProductTypeCodeID == 7);
                if (chargeItems != null && chargeItems.Count > 0)
                {
                    SalesOrderItem TimeItem = null;
                    SalesOrderItem PackageItem = null;
                    foreach (var item in chargeItems)
                    {
                        item.RelatedSalesOrder = this;
                        if (item.RelatedProduct.MaxQtyTable > 0)
                        {
                            PackageItem = item;
                            if (TimeItem != null) break;
                        }
                        else
                        {
                            TimeItem = item;
                            if (PackageItem != null) break;
                        }
                    }

                    if (TimeItem != null)
                    {
                        decimal Duration = 0;
                        // Duration is in whole minutes, truncated. Nothing is charged until it
                        // passes ChargeForStartTime.Minute (default 20).
                        TimeItem.OrderTime = this.OrderStartDateTime;
                        var timespan = this.OrderEndDateTime - this.OrderStartDateTime;
                        Duration = Convert.ToDecimal((int)timespan.TotalMinutes);
                        if (Duration > ((decimal)AppConfiguration.GetValue("ChargeForStartTime.Minute", 20)))
                        {
                            if (PackageItem != null)
                            {
                                // The package is charged its product price. Minutes beyond
                                // MaxQtyTable hours go to the time line, which starts that many
                                // hours later. Example: MaxQtyTable 2 and 150 minutes leave 30
                                // minutes on the time line. With 100 minutes nothing is left, so
                                // the package quantity becomes 100 and the time line is zeroed.
                                PackageItem.SalesAmount = PackageItem.RelatedProduct.Price;
                                decimal left = Duration - PackageItem.RelatedProduct.MaxQtyTable * 60;
                                if (left > 0)
                                {
                                    PackageItem.Quantity = PackageItem.RelatedProduct.MaxQtyTable;
                                    TimeItem.OrderTime = TimeItem.OrderTime.AddHours((double)PackageItem.Quantity);
                                    TimeItem.Quantity = left;
                                    TimeItem.CalculateSelf();
                                }
                                else
                                {
                                    PackageItem.Quantity = (Duration);
                                    TimeItem.Quantity = 0M;
                                    TimeItem.SalesAmount = 0M;
                                }
                            }
                            else
                            {
                                // Without a package, short stays are priced at
                                // ChargeForMinimumTime.Minute (default 60): the line is calculated
                                // at that quantity and then shows the real minutes. Example: 35
                                // minutes are charged as 60 but shown as 35.
                                var temp = (decimal)AppConfiguration.GetValue("ChargeForMinimumTime.Minute", 60f);
                                if (Duration < temp)
                                {
                                    TimeItem.Quantity = temp;
                                    TimeItem.CalculateSelf();
                                    TimeItem.Quantity = Duration;
                                }
                                else
                                {
                                    TimeItem.Quantity = Duration;
                                    TimeItem.CalculateSelf();
                                }
                            }
                            // Rounding types 6 and 8 round the time charge with CalcRound.
                            if (RoundAmountType == 6 || RoundAmountType == 8) TimeItem.SalesAmount = CalcRound(TimeItem.SalesAmount);
                        }
                        else
                        {
                            // At or under the start threshold the time line costs nothing.
                            // Example: 15 minutes with the default 20 charge nothing.
                            TimeItem.Quantity = 0M;
                            TimeItem.SalesAmount = 0M;
                        }

                    }
                }
            }

            //数量折扣
            CalcQtyPromotion();

            #region //订单折扣
            // Line promotions are set before the order discount is worked out, and the order
            // discount is worked out before the order totals below are refreshed in this pass.
            if (OrderDiscount != null && DiscountID != 0)
            {
                // OrderDiscount loads the discount lazily from DiscountID.
                TotalOrderDiscount = OrderDiscount.Calculate(this);

                if (RoundAmountType == 6 || RoundAmountType == 8) TotalOrderDiscount = CalcRound(TotalOrderDiscount);
            }
            else
            {
                TotalOrderDiscount = 0;
            }
            #endregion
            //订单价格总计
            TotalSalesAmounNoTaxNoDiscount = getAllOrderItemSalesAmount(Items);
            // Line discounts here include promotion amounts at every level.
            TotalOrderItemsDiscount = getAllOrderItemDiscountAmount(Items);
            // Types 6 and 8 round both discounts with CalcRound. Other types round only the order
            // discount, to two places with the to-even midpoint rule, so 2.345 becomes 2.34.
            if (RoundAmountType == 6 || RoundAmountType == 8)
            {
                TotalOrderItemsDiscount = CalcRound(TotalOrderItemsDiscount);
                TotalOrderDiscount = CalcRound(TotalOrderDiscount);
            }
            else
            {
                TotalOrderDiscount = Math.Round(TotalOrderDiscount, 2, MidpointRounding.ToEven);
            }
            // The taxes of the lines' tax groups, before the tip that may be worked out on them.
            TaxCalculate();
            // Tips are recomputed when requested or when a tip already exists, so an existing tip
            // follows changes in the totals.
            if (_IsCalcTips || TipsAmount > 0)
            {
                CalcTips();
                if (RoundAmountType == 6 || RoundAmountType == 8) TipsAmount = CalcRound(TipsAmount);
            }

            // Example: 100 of sales, 6 of line discounts and 4 of order discount give 90.
            TotalReceivedAmount = TotalSalesAmounNoTaxNoDiscount - TotalOrderItemsDiscount - TotalOrderDiscount;
            if (TotalReceivedAmount < 0) TotalReceivedAmount = 0;
            // Rounding runs last because it works on the final received amount, tax and tips.
            CalcRound(RoundAmountType);
        }

        /// <summary>
        /// 计算数量折扣
        /// </summary>
        private void CalcQtyPromotion()
        {
            // Only lines whose promotion is available and unexpired, and whose discount has
            // DiscountValueTypeID 3, take part. They are grouped by promotion and then by product:
            // type 3 promotions into discountList and type 4 into halfPriceList. Lines of other
            // promotion types keep their promotion amounts.
            var list = Items.FindAll(d => d.RelatedPromotion != null && d.RelatedPromotion.IsAvaildable && d.RelatedPromotion.IsNonExpired
                && d.RelatedPromotion.RelatedDiscount != null && d.RelatedPromotion.RelatedDiscount.DiscountValueTypeID == 3);
            if (list == null || list.Count < 1) return;

            Dictionary<Promotion, Dictionary<int, List<SalesOrderItem>>> discountList = new Dictionary<Promotion, Dictionary<int, List<SalesOrderItem>>>();
            Dictionary<Promotion, Dictionary<int, List<SalesOrderItem>>> halfPriceList = new Dictionary<Promotion, Dictionary<int, List<SalesOrderItem>>>();
            Promotion promotion;
            List<SalesOrderItem> itemList;
            Dictionary<int, List<SalesOrderItem>> dictionary;

            foreach (var item in list)
            {
                promotion = item.RelatedPromotion;
                if (promotion.PromotionTypeID == 3)
                {
                    if (discountList.ContainsKey(promotion))
                    {
                        if (discountList[promotion].ContainsKey(item.ProductID))
                        {
                            discountList[promotion][item.ProductID].Add(item);
                        }
                        else
                        {
                            itemList = new List<SalesOrderItem>();
                            itemList.Add(item);
                            discountList[promotion].Add(item.ProductID, itemList);
                        }
                    }
                    else
                    {
                        itemList = new List<SalesOrderItem>();
                        itemList.Add(item);
                        dictionary = new Dictionary<int, List<SalesOrderItem>>();
                        dictionary.Add(item.ProductID, itemList);
                        discountList.Add(promotion, dictionary);
                    }
                }
                else if (promotion.PromotionTypeID == 4)
                {
                    // Type 4 skips lines already sent to the kitchen while
                    // Promotion.Second.HelfOfPrice.OnlyNonSentToKitchen is true, which is its
                    // default.
                    if (AppConfiguration.GetValue("Promotion.Second.HelfOfPrice.OnlyNonSentToKitchen", true) && item.FlagSentToKitchen)
                    {
                        continue;
                    }
                    if (halfPriceList.ContainsKey(promotion))
                    {
                        if (halfPriceList[promotion].ContainsKey(item.ProductID))
                        {
                            halfPriceList[promotion][item.ProductID].Add(item);
                        }
                        else
                        {
                            itemList = new List<SalesOrderItem>();
                            itemList.Add(item);
                            halfPriceList[promotion].Add(item.ProductID, itemList);
                        }
                    }
                    else
                    {
                        itemList = new List<SalesOrderItem>();
                        itemList.Add(item);
                        dictionary = new Dictionary<int, List<SalesOrderItem>>();
                        dictionary.Add(item.ProductID, itemList);
                        halfPriceList.Add(promotion, dictionary);
                    }
                }
            }
            int RoundAmountType = AppConfiguration.GetValue("RoundAmountType", 0);
            Dictionary<int, List<SalesOrderItem>> discountD;
            int ProductID;
            int Quantity;
            foreach (Promotion p in discountList.Keys)
            {
                promotion = p;
                discountD = discountList[promotion];
                foreach (var pid in discountD.Keys)
                {
                    ProductID = pid;
                    // Each line's quantity is truncated to whole units before summing.
                    Quantity = 0;
                    foreach (var item in discountD[ProductID])
                    {
                        var itemTemp = item;
                        Quantity += (int)itemTemp.Quantity;
                    }

                    // Integer division: each group of DiscountValue + MinimumQuantity units earns
                    // MinimumQuantity free units, and the group size must truncate to at least 1.
                    // Example: DiscountValue 2 and MinimumQuantity 1 with 7 units give 7 / 3 = 2
                    // groups, so 2 free units.
                    decimal left = Quantity / (int)(promotion.RelatedDiscount.DiscountValue + promotion.RelatedDiscount.MinimumQuantity);
                    left = left * promotion.RelatedDiscount.MinimumQuantity;
                    var index = discountD[ProductID].Count;
                    while (index-- > 0)
                    {
                        var item = discountD[ProductID][index];
                        var itemTemp = item;
                        if (itemTemp.Quantity <= left)
                        {
                            itemTemp.PromotionID = promotion.Id;
                            itemTemp.PromotionAmount = itemTemp.SalesAmount;
                            left -= itemTemp.Quantity;
                            if (RoundAmountType == 6 || RoundAmountType == 8)
                            {
                                itemTemp.PromotionAmount = CalcRound(itemTemp.PromotionAmount);
                            }
                        }
                        else if (left > 0)
                        {
                            itemTemp.PromotionID = promotion.Id;
                            itemTemp.PromotionAmount = left * itemTemp.UnitPrice;
                            left = 0;
                            if (RoundAmountType == 6 || RoundAmountType == 8)
                            {
                                itemTemp.PromotionAmount = CalcRound(itemTemp.PromotionAmount);
                            }
                        }
                        else
                        {
                            itemTemp.PromotionID = 0;
                            itemTemp.PromotionAmount = 0;
                        }
                    }
                }
            }
            if (halfPriceList.Count > 0)
            {
                foreach (var p in halfPriceList.Keys)
                {
                    promotion = p;
                    discountD = halfPriceList[promotion];
                    foreach (var pid in discountD.Keys)
                    {
                        ProductID = pid;
                        Quantity = 0;
                        foreach (var item in discountD[ProductID])
                        {
                            var itemTemp = item;
                            Quantity += (int)itemTemp.Quantity;
                        }

                        // Type 4 discounts one unit in every DiscountValue units by the fraction
                        // MinimumQuantity / MaximumQuantity. Example: DiscountValue 2,
                        // MinimumQuantity 1 and MaximumQuantity 2 on 5 units discount 2 units at
                        // half price. DiscountValue must truncate to at least 1, and
                        // MaximumQuantity must be non-zero.
                        decimal left = Quantity / (int)(promotion.RelatedDiscount.DiscountValue);
                        var index = discountD[ProductID].Count;
                        while (index-- > 0)
                        {
                            var item = discountD[ProductID][index];
                            var itemTemp = item;
                            if (itemTemp.Quantity <= left)
                            {
                                itemTemp.PromotionID = promotion.Id;
                                // A line that fits whole is discounted by its SalesAmount times
                                // the fraction.
                                itemTemp.PromotionAmount = itemTemp.SalesAmount * promotion.RelatedDiscount.MinimumQuantity / promotion.RelatedDiscount.MaximumQuantity;
                                left -= itemTemp.Quantity;
                                if (RoundAmountType == 6 || RoundAmountType == 8)
                                {
                                    itemTemp.PromotionAmount = CalcRound(itemTemp.PromotionAmount);
                                }
                            }
                            else if (left > 0)
                            {
                                itemTemp.PromotionID = promotion.Id;
                                // A partly covered line is discounted only for the remaining
                                // units, at its unit price.
                                itemTemp.PromotionAmount = left * itemTemp.UnitPrice * promotion.RelatedDiscount.MinimumQuantity / promotion.RelatedDiscount.MaximumQuantity;
                                left = 0;
                                if (RoundAmountType == 6 || RoundAmountType == 8)
                                {
                                    itemTemp.PromotionAmount = CalcRound(itemTemp.PromotionAmount);
                                }
                            }
                            else
                            {
                                itemTemp.PromotionID = 0;
                                itemTemp.PromotionAmount = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets RoundAmount from the configured type. Types 1, 2, 3, 4 and 8 measure received
        /// amount plus tax plus tips. Type 2 rounds only when a discount exists. Type 6 leaves
        /// RoundAmount at zero and rounds the displayed discount instead, and types not listed also
        /// leave it at zero.
        /// </summary>
        public void CalcRound(int RoundAmountType)
        {
            switch (RoundAmountType)
            {
                case 0:
                    break;
                case 1:
                case 8:
                    RoundAmount = CalcRoundAmount1(TotalReceivedAmount + ShowTaxTotal + TipsAmount);
                    break;
                case 2:
                    if (ShowDiscTotal > 0)
                    {
                        RoundAmount = CalcRoundAmount1(TotalReceivedAmount + ShowTaxTotal + TipsAmount);
                    }
                    else
                    {
                        RoundAmount = 0;
                    }
                    break;
                case 3:
                    RoundAmount = CalcRoundAmount3(TotalReceivedAmount + ShowTaxTotal + TipsAmount);
                    break;
                case 4:
                    RoundAmount = CalcRoundAmount4(TotalReceivedAmount + ShowTaxTotal + TipsAmount);
                    break;
                case 6:
                    ShowDiscTotal = CalcRound(this.TotalOrderDiscount + this.TotalOrderItemsDiscount);
                    break;
            }
        }

        public decimal CalcRound(decimal value)
        {
            // Only positive values change. RoundAmountFigure 0 to 2 rounds half away from zero to
            // that many places, 3 floors to a whole unit, 4 rounds up to one, and any other figure
            // leaves the value. Example: with figure 2, 12.345 becomes 12.35; with figure 3, 12.9
            // becomes 12.
            if (value > 0)
            {
                var figure = AppConfiguration.GetValue("RoundAmountFigure", 2);
                switch (figure)
                {
                    case 0:
                    case 1:
                    case 2:
                        value = Math.Round(value, figure, MidpointRounding.AwayFromZero);
                        break;
                    case 3:
                        value = Math.Floor(value);
                        break;
                    case 4:
                        value = Math.Ceiling(value);
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// 四舍五入到1
        /// </summary>
        public decimal CalcRoundAmount1(decimal Value)
        {
            // Returns the adjustment, not the total. Figures 0 to 2 round half away from zero,
            // figure 3 rounds up to a whole unit, and any other figure gives zero. Example: with
            // figure 1, 12.34 rounds to 12.3 and returns -0.04; with figure 3, 12.34 returns 0.66.
            decimal finalAmount = Value;
            var figure = AppConfiguration.GetValue("RoundAmountFigure", 2);
            switch (figure)
            {
                case 0:
                case 1:
                case 2:
                    finalAmount = Math.Round(Value, figure, MidpointRounding.AwayFromZero);
                    break;
                case 3:
                    finalAmount = Math.Ceiling(Value);
                    break;
            }
            return finalAmount - Value;
        }
        /// <summary>
        /// 四舍五入到5
        /// </summary>      
        public decimal CalcRoundAmount3(decimal Value)
        {
            // After rounding to the figure, rounds down to a 0.5 step for figures 0 and 1 or a
            // 0.05 step for figure 2; figure 3 rounds up to a whole unit. Example with figure 2:
            // 12.37 becomes 12.35 (returns -0.02), and 12.34 becomes 12.30 (returns -0.04).
            decimal finalAmount = Value;
            var figure = AppConfiguration.GetValue("RoundAmountFigure", 2);
            switch (figure)
            {
                case 0:
                case 1:
                    // For figure 0 the first rounding already removes the fraction, so the 0.5
                    // step never applies: 12.6 rounds to 13 and returns 0.4. With figure 1, 12.64
                    // becomes 12.6 and then 12.5, returning -0.14.
                    finalAmount = Math.Round(Value, figure, MidpointRounding.AwayFromZero);
                    var flo = Math.Floor(finalAmount);
                    if (finalAmount >= flo + 0.5M)
                    {
                        finalAmount = flo + 0.5M;
                    }
                    else
                    {
                        finalAmount = flo;
                    }
                    break;
                case 2:
                    finalAmount = Math.Round(Value, figure, MidpointRounding.AwayFromZero);
                    var flo2 = Math.Floor(finalAmount * 10) / 10;
                    if (finalAmount >= flo2 + 0.05M)
                    {
                        finalAmount = flo2 + 0.05M;
                    }
                    else
                    {
                        finalAmount = flo2;
                    }
                    break;
                case 3:
                    finalAmount = Math.Ceiling(Value);
                    break;
            }
            return finalAmount - Value;
        }
        /// <summary>
        /// 四舍五入到0.1
        /// </summary>      
        public decimal CalcRoundAmount4(decimal Value)
        {
            // Uses bands after the first rounding. A remainder of 0.8 or more (0.08 for figure 2)
            // goes up to the next 1 (or 0.1). From 0.3 (or 0.03) it becomes the half step. Below
            // that it drops. Example with figure 2: 12.38 becomes 12.40 (+0.02), 12.37 becomes
            // 12.35 (-0.02), and 12.32 becomes 12.30.
            decimal finalAmount = Value;
            var figure = AppConfiguration.GetValue("RoundAmountFigure", 2);
            switch (figure)
            {
                case 0:
                case 1:
                    finalAmount = Math.Round(Value, figure, MidpointRounding.AwayFromZero);
                    var flo = Math.Floor(finalAmount);
                    if (finalAmount >= flo + 0.8M)
                    {
                        finalAmount = flo + 1.0M;
                    }
                    else if (finalAmount >= flo + 0.3M)
                    {
                        finalAmount = flo + 0.5M;
                    }
                    else
                    {
                        finalAmount = flo;
                    }
                    break;
                case 2:
                    finalAmount = Math.Round(Value, figure, MidpointRounding.AwayFromZero);
                    var flo2 = Math.Floor(finalAmount * 10) / 10;
                    if (finalAmount >= flo2 + 0.08M)
                    {
                        finalAmount = flo2 + 0.1M;
                    }
                    else if (finalAmount >= flo2 + 0.03M)
                    {
                        finalAmount = flo2 + 0.05M;
                    }
                    else
                    {
                        finalAmount = flo2;
                    }
                    break;
                case 3:
                    finalAmount = Math.Ceiling(Value);
                    break;
            }
            return finalAmount - Value;
        }

        /// <summary>
        /// Same bands as CalcRoundAmount4, but returns the rounded total instead of the difference.
        /// Example with figure 2: 12.38 returns 12.40.
        /// </summary>
        public decimal CalcRoundAmount5(decimal OldTotal)
        {
            decimal finalAmount = OldTotal;
            var figure = AppConfiguration.GetValue("RoundAmountFigure", 2);
            switch (figure)
            {
                case 0:
                case 1:
                    finalAmount = Math.Round(OldTotal, figure, MidpointRounding.AwayFromZero);
                    var flo = Math.Floor(finalAmount);
                    if (finalAmount >= flo + 0.8M)
                    {
                        finalAmount = flo + 1.0M;
                    }
                    else if (finalAmount >= flo + 0.3M)
                    {
                        finalAmount = flo + 0.5M;
                    }
                    else
                    {
                        finalAmount = flo;
                    }
                    break;
                case 2:
                    finalAmount = Math.Round(OldTotal, figure, MidpointRounding.AwayFromZero);
                    var flo2 = Math.Floor(finalAmount * 10) / 10;
                    if (finalAmount >= flo2 + 0.08M)
                    {
                        finalAmount = flo2 + 0.1M;
                    }
                    else if (finalAmount >= flo2 + 0.03M)
                    {
                        finalAmount = flo2 + 0.05M;
                    }
                    else
                    {
                        finalAmount = flo2;
                    }
                    break;
                case 3:
                    finalAmount = Math.Ceiling(OldTotal);
                    break;
            }
            return finalAmount;
        }

        public void CalcTips()
        {
            // The tip is Cache.OrderTipsIndex percent of sales before discounts, with TotalTaxes
            // added when OrderTipsStyle is "AfterTax" in any letter case. It is rounded half away
            // from zero to two places. Example: sales 100, tax 8 and index 10 give 10.80 after tax
            // and 10.00 otherwise.
            if (Cache.OrderTipsStyle.Equals("AfterTax", StringComparison.CurrentCultureIgnoreCase))
            {
                TipsAmount = Math.Round((TotalSalesAmounNoTaxNoDiscount + TotalTaxes) * (decimal)Cache.OrderTipsIndex / 100, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                TipsAmount = Math.Round(TotalSalesAmounNoTaxNoDiscount * (decimal)Cache.OrderTipsIndex / 100, 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// 结帐（订单明细）
        /// </summary>
        /// <param name="settlements"></param>
        /// <returns></returns>
        public bool CheckOut(List<Settlement> settlements)
        {
            // Marks the order settled and saves only the header, in one batch; lines and
            // settlements are not written here. A receipt time more than a day in the past is
            // replaced with now.
            FlagOrderSettled = true;
            if(this.ReceiptDateTime< DateTime.Now.AddDays(-1))
            {
                this.ReceiptDateTime = DateTime.Now;
            }
            orderStatus = SalesOrderStatus.CheckOut;
            StringBuilder sql = new StringBuilder();
            this.save(ref sql);
            return new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
        }

        /// <summary>
        /// 取出该订单的全单折扣所允许打折的项目总和
        /// </summary>
        /// <returns></returns>
        public decimal getAllOrderItemsAllowDiscountAmount(List<SalesOrderItem> _Items, bool DiscountWithWholeOrder)
        {
            // Sums the amount, after line discount and promotion, that an order discount may apply
            // to, recursing into selections and modifiers. Type-8 lines never count. In
            // whole-order mode every other line counts.
            decimal sumAllowDiscountAmount = 0.0M;

            if (_Items.Count > 0)
            {
                if (DiscountWithWholeOrder)
                {
                    _Items.FindAll(d => d.RelatedProduct.ProductTypeCodeID != 8).ForEach(d => sumAllowDiscountAmount +=
                        d.SalesAmount - d.DiscountAmount - d.PromotionAmount + getAllOrderItemsAllowDiscountAmount(d.ComboSelectionItems, DiscountWithWholeOrder)
                        + getAllOrderItemsAllowDiscountAmount(d.ModifierItems, DiscountWithWholeOrder));
                }
                else
                {
                    // Otherwise, lines that already carry a DiscountID are skipped along with
                    // their children. Products that allow discounts count themselves and their
                    // children; other products count only their children. Example: an allowed
                    // 20.00 line with an allowed 5.00 modifier, plus a disallowed 10.00 line, give
                    // 25.00.
                    foreach (SalesOrderItem item in _Items)
                    {
                        if (item.RelatedProduct.ProductTypeCodeID != 8 && item.DiscountID == 0)
                        {
                            //只有是主项目且不在Combo中才考虑其本身允许打折如果是Combo则由Combo项目考虑
                            if (item.RelatedProduct == null || item.RelatedProduct.FlagDiscountAllowed)
                            {
                                sumAllowDiscountAmount += item.SalesAmount - item.DiscountAmount - item.PromotionAmount + getAllOrderItemsAllowDiscountAmount(item.ComboSelectionItems, DiscountWithWholeOrder)
                                    + getAllOrderItemsAllowDiscountAmount(item.ModifierItems, DiscountWithWholeOrder);

                            }
                            else
                            {
                                sumAllowDiscountAmount += getAllOrderItemsAllowDiscountAmount(item.ComboSelectionItems, DiscountWithWholeOrder)
                                    + getAllOrderItemsAllowDiscountAmount(item.ModifierItems, DiscountWithWholeOrder);
                            }
                        }
                    }
                }
            }


            return sumAllowDiscountAmount;
        }

        private decimal getAYCETotal()
        {
            //计算筹位费
            decimal total = 0.00M;
            // Side effects: IsHasPeople and NumberOfPeople are rebuilt from the lines, so
            // NumberOfPeople drops to zero when no line is all-you-can-eat. Returns the net amount
            // of those lines. When the order is not all-you-can-eat it returns zero and leaves
            // both counters as they were.
            if (this.IsAyce)
            {
                IsHasPeople = false;
                NumberOfPeople = 0;
                foreach (var item in Items)
                {
                    if (item.IsAllYouCanEat)
                    {
                        IsHasPeople = true;
                        total += item.SalesAmount - item.DiscountAmount;
                        NumberOfPeople += Convert.ToInt32(item.Quantity);
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// 取出该订单的项目总价格
        /// </summary>
        private decimal getAllOrderItemSalesAmount(List<SalesOrderItem> _items)
        {
            // Type-8 lines, and type-4 lines without a positive amount, are left out at every
            // level, so the prize lines that PrizeAmount sums never lower this total. Selections
            // zeroed by CalcComboPriceType add nothing, so a combo is not counted twice.
            decimal _sumSalesAmount = 0.0M;
            if (_items.Count > 0)
            {
                _items.FindAll(d => d.RelatedProduct.ProductTypeCodeID != 8 && (d.RelatedProduct.ProductTypeCodeID != 4 || (d.RelatedProduct.ProductTypeCodeID == 4 && d.SalesAmount > 0)))
                    .ForEach(d => _sumSalesAmount += d.SalesAmount + getAllOrderItemSalesAmount(d.ModifierItems) + getAllOrderItemSalesAmount(d.ComboSelectionItems));
            }
            return _sumSalesAmount;
        }
        /// <summary>
        /// 取出该订单的项目折扣总额
        /// </summary>
        private decimal getAllOrderItemDiscountAmount(List<SalesOrderItem> _items)
        {

            // Sums line discount plus promotion at every level, skipping type-8 lines just as the
            // sales sum does.
            decimal _sumSalesAmount = 0.0M;
            if (_items.Count > 0)
            {
                _items.FindAll(d => d.RelatedProduct.ProductTypeCodeID != 8).ForEach(d => _sumSalesAmount += d.DiscountAmount + d.PromotionAmount + getAllOrderItemDiscountAmount(d.ModifierItems) + getAllOrderItemDiscountAmount(d.ComboSelectionItems));
            }
            return _sumSalesAmount;
        }
        /// <summary>
        /// 取出该订单的项目税金总额
        /// </summary>
        private decimal getAllOrderItemTaxAmount()
        {
            // Adds top-level TaxAmount only; nested lines are not included.
            decimal sumTaxsAmount = 0.0M;

            foreach (SalesOrderItem item in this.Items)
            {
                sumTaxsAmount += item.TaxAmount;
            }
            return sumTaxsAmount;
        }
        /// <summary>
        /// 根据商品获得订单明细
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public List<SalesOrderItem> GetOrderItems(Product product)
        {
            // Matches top-level lines only, by product id.
            return Items.FindAll(delegate(SalesOrderItem d) { return d.ProductID == product.Id; });
        }

        public void Reprint()
        {
            // Saves once. Later calls do nothing while the flag stays set.
            if (!FlagReceiptReprinted)
            {
                FlagReceiptReprinted = true;
                StringBuilder sql = new StringBuilder();
                this.save(ref sql);
                new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
            }
        }

        /// <summary>
        /// 取会员订座
        /// </summary>
        public string GetIdByCodeId(ref Guid CustomerID, ref int People, int CodeId, ref List<int> TableAssociation, List<string> connstr)
        {

            // The ref arguments are filled by the DAO lookup.
            var SalesOrderID = new SalesOrderDAO().GetReservationID(ref CustomerID, ref People, CodeId, ref TableAssociation, connstr);
            return SalesOrderID;
        }


        /// <summary>
        /// 记录鱼排订单
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, decimal> GetFishMaterial(string FiledName, bool FlagSeparate)
        {
            // First totals quantities per product key, then expands each product into its
            // materials through GetMaterial and scales them. With FlagSeparate, options and
            // comments stay in the key and carry over to the material key. Example: product 12 at
            // quantity 2 with option "Large", and material M1 at 0.5 per unit, give "M1,Large" =
            // 1.0.
            var ns = new Dictionary<string, decimal>();
            //整合Productid and Quantity
            Dictionary<string, decimal> ProductIDs = new Dictionary<string, decimal>();
            foreach (SalesOrderItem item in this.Items)
            {
                GetMaterialTotal(item, ref ProductIDs, FlagSeparate);
            }
            int pos;
            int Pid;
            string modifies;
            Dictionary<string, decimal> mps;
            string nsKey;
            foreach (string key in ProductIDs.Keys)
            {
                pos = key.IndexOf(',');
                // The key's tail from the first comma onward, comma included, is kept as the
                // suffix.
                Pid = pos == -1 ? Convert.ToInt32(key) : Convert.ToInt32(key.Substring(0, pos));
                modifies = pos == -1 ? string.Empty : key.Substring(pos);
                mps = GetMaterialIDByProductID(FiledName, Pid);//取原料
                foreach (var matKey in mps.Keys)
                {
                    // Materials with a zero or negative amount per unit are skipped.
                    if (mps[matKey] > 0)
                    {
                        nsKey = matKey + modifies;
                        if (ns.ContainsKey(nsKey))
                        {
                            ns[nsKey] += ProductIDs[key] * mps[matKey];
                        }
                        else
                        {
                            ns.Add(nsKey, ProductIDs[key] * mps[matKey]);
                        }
                    }
                }
            }

            return ns;
        }


        /// <summary>
        /// 取Item得到指定材料的总量
        /// </summary>
        /// <param name="item"></param>
        /// <param name="ProductIDs"></param>
        private void GetMaterialTotal(SalesOrderItem item, ref Dictionary<string, decimal> ProductIDs, bool FlagSeparate)
        {
            // Lines flagged FlagReprintComboLine, or without a positive product id, are not
            // counted, but their modifiers and selections still are.
            if (!item.FlagReprintComboLine && item.ProductID > 0)
            {
                string key = item.ProductID.ToString();
                // The comment is appended as ",//" plus its text, so the same product with and
                // without a comment stays in separate entries.
                if (FlagSeparate)
                {
                    if (item.IsWithOption)
                    {
                        foreach (OptionItem op in item.Options)
                        {
                            key = key + "," + op.OptionItemName;
                        }
                    }
                    if (item.Comment.Length > 0)
                        key = key + ",//" + item.Comment;
                }
                if (ProductIDs.ContainsKey(key))
                {
                    ProductIDs[key] += item.Quantity;
                }
                else
                {
                    ProductIDs.Add(key, item.Quantity);
                }
            }
            foreach (SalesOrderItem sitem in item.ModifierItems)
            {
                GetMaterialTotal(sitem, ref ProductIDs, FlagSeparate);
            }
            foreach (SalesOrderItem sitem in item.ComboSelectionItems)
            {
                GetMaterialTotal(sitem, ref ProductIDs, FlagSeparate);
            }
        }


        /// <summary>
        /// 设置订座状态
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public void SetReservationStatus(string OrderId, List<string> connstr)
        {
            // IsReservation takes the DAO's result for the id given, which need not be this
            // order's.
            this.IsReservation = new SalesOrderDAO().SetStatus(OrderId, connstr);
        }
        public decimal GetAycePriceByTime(DateTime time)
        {
            // Independent of this order.
            var price = new SalesOrderDAO().GetAycePriceByTime(time);
            return price;
        }
        /// <summary>
        /// 得到统计报表的数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="connstr"></param>
        /// <returns></returns>
        public DataTable GetAllByCustomers(string condition, string connstr)
        {

            // Returns the DAO table unchanged.
            return new SalesOrderDAO().GetSalesOrders(condition, connstr);
        }
        /// <summary>
        /// 返回订单详细((根据短ID取该订单)
        /// </summary>
        /// <param name="salesOrderID"></param>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public SalesOrder GetByShortID(string salesOrderID, string TerminalNumber)
        {
            // Loads the lines through the terminal and then recalculates, so totals and time
            // charges reflect the current time rather than the stored values.
            var order = getOneByShortID(salesOrderID, TerminalNumber);
            if (order != null)
            {
                order.GetOrderDetails(TerminalNumber);
                order.calculate();
            }
            return order;
        }
        /// <summary>
        /// 返回订单详细(根据长ID取该订单)
        /// </summary>
        /// <param name="salesOrderID"></param>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public SalesOrder GetSalesOrderByID(string salesOrderID, string TerminalNumber)
        {
            // Settlements are attached before calculate because FlagOrderSettled, which decides
            // whether time charges are redone, compares their sum with TotalReceivedAmount.
            var order = getSalesOrderByID(salesOrderID, TerminalNumber);
            if (order != null)
            {
                order.GetOrderDetails(TerminalNumber);

                order.settlements = new Settlement().GetPreviwCheck(order, TerminalNumber);

                order.calculate();
            }
            return order;
        }
        #region
        /// <summary>
        /// 得到所有的订单数量
        /// </summary>
        public int GetCount(string Connstr)
        {
            // Forwards to the DAO count for the connection.
            return new SalesOrderDAO().GetCount(Connstr);
        }
        /// <summary>
        /// 取订单
        /// </summary>
        /// <returns></returns>		
        public List<SalesOrder> Get(string condition)
        {
            // Each order's lines come from the parameterless GetOrderDetails, which also
            // recalculates.
            var orders = get(condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails();
            }
            return orders;
        }
        /// <summary>
        /// 取订单
        /// </summary>
        /// <returns></returns>		
        public List<SalesOrder> Get(string TerminalNumber, string condition)
        {
            // Lines are read through the terminal, with no recalculation.
            var orders = get(TerminalNumber, condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails(TerminalNumber);
            }
            return orders;
        }
        /// <summary>
        /// 取订单
        /// </summary>
        /// <returns></returns>		
        public List<SalesOrder> Get(string TerminalNumber, string condition, int Count)
        {
            // Like the two-argument overload, with the DAO also given a row count.
            var orders = get(TerminalNumber, condition, Count);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails(TerminalNumber);
            }
            return orders;
        }
        /// <summary>
        /// 取订单
        /// </summary>
        /// <param name = "condition"></param>
        /// <returns></returns>
        public List<SalesOrder> GetOrder(string condition)
        {
            // Uses the TerminalNumber of this instance, not that of each loaded order.
            var orders = get(condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails(TerminalNumber);
            }
            return orders;
        }
        /// <summary>
        /// 根据用户时间、桌位、用户查询订单
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="table"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public List<SalesOrder> Get(DateTime begin, DateTime end, Table table, User user)
        {
            // Selects settled orders whose end time falls in [begin, end), optionally limited to
            // one table and one cashier. The loop below reloads each order's lines, which also
            // recalculates it.
            string condition = string.Format("[OrderEndDateTime] >= '{0}'AND [OrderEndDateTime] < '{1}' AND [FlagOrderSettled] = 'true'", begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));
            if (table != null)
                condition += string.Format(" AND [TableID] = '{0}'", table.Id);
            if (user != null)
                condition += string.Format(" AND [CashierID] = '{0}'", user.Id);
            List<SalesOrder> orders = Get(condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails();
            }
            return orders;
        }

        /// <summary>
        /// 取所有使用指定折扣的订单
        /// </summary>
        /// <param name="discount"></param>
        /// <returns></returns>
        public List<SalesOrder> GetSalesOrders(Discount discount)
        {
            // Selects orders that use the discount's id. The loop below reloads lines and
            // recalculates each order.
            string condition = string.Format("[DiscountID] = '{0}'", discount.Id);
            List<SalesOrder> orders = Get(condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails();
            }
            return orders;
        }

        /// <summary>
        /// 取所有未结帐的的订单
        /// </summary>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
        public List<SalesOrder> GetNonCheckSalesOrders(string TerminalNumber)
        {
            // Selects unsettled, undeleted orders from the terminal. The loop then reloads their
            // lines through GetOrderDetails().
            string condition = "[FlagOrderSettled] = 0 and [FlagBeDeleted]=0";
            List<SalesOrder> orders = Get(TerminalNumber, condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails();
            }
            return orders;
        }
        public List<SalesOrder> GetLastSalesOrders(string TerminalNumber, int id)
        {
            string condition = "([FlagOrderSettled] = 1 OR [FlagBeDeleted]=1) ";
            // An id of -9 returns an empty list, 0 means every cost centre, and any other value
            // filters by cost centre.
            if (id == -9)
            {
                return new List<SalesOrder>();
            }
            else if (id != 0)
            {
                condition += string.Format(" and CostCentreID='{0}'", id);
            }
            // From 07:00 onward the window is today's calendar date. Before that it covers orders
            // started less than 24 hour boundaries ago, so late at night the previous evening
            // still shows. The ORDER BY is appended to the condition text.
            if (DateTime.Now.Hour > 6)
            {
                condition += string.Format(" and datediff(day,OrderStartDateTime,'{0}')=0", DateTime.Today.ToString("yyyy-MM-dd"));
            }
            else
            {
                condition += string.Format(" and datediff(HH,OrderStartDateTime,'{0}')<24", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            }
            condition += " Order By OrderEndDateTime desc";
            List<SalesOrder> orders = Get(TerminalNumber, condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails();
            }
            return orders;
        }
        public List<SalesOrder> GetNonSyncSalesOrders()
        {
            // Selects settled orders that were sent to the kitchen and are not yet synchronized.
            string condition = "[FlagSentToKitchen] = 1 AND [FlagOrderSettled] = 1 AND [FlagSynchronized] = 0";
            List<SalesOrder> orders = Get(condition);
            foreach (SalesOrder order in orders)
            {
                order.GetOrderDetails();
            }
            return orders;
        }
        public List<SalesOrder> GetNetSalesOrderSent()
        {
            // Selects net-sale orders sent to the kitchen and not suspended; the next method
            // selects the suspended ones.
            string condition = "[FlagSentToKitchen] = 'true' AND [FlagNetSale] = 'true' AND [FlagSuspend] = 'false'";
            return Get(condition);
        }

        public List<SalesOrder> GetNetSalesOrderDispatching()
        {
            string condition = "[FlagSentToKitchen] = 'true' AND [FlagNetSale] = 'true' AND [FlagSuspend] = 'true'";
            return Get(condition);
        }

        public void GetOrderDetails()
        {
            // Remote orders read their lines through _Server. Local ones use the local query and
            // register quantity promotions. Both paths end with calculate.
            if (isRemote)
            {
                GetOrderDetails(_Server);
            }
            else
            {
                var saleOrderItem = new SalesOrderItem();
                var saleOrderItems = saleOrderItem.GetSalesOrderItems(this);
                Items.Clear();
                Items.AddRange(saleOrderItems);

                // A promotion is added when it differs from the previous promotion line's, so
                // consecutive lines of one promotion register it once. The list is appended to,
                // not cleared.
                int LastQtyForPromotion = 0;
                foreach (SalesOrderItem item in Items)
                {
                    if (item.RelatedPromotion != null && item.RelatedPromotion.IsQuantityDiscount)
                    {
                        if (item.RelatedPromotion.Id != LastQtyForPromotion)
                        {
                            LastQtyForPromotion = item.RelatedPromotion.Id;
                            QuantityFreePromotions.Add(item.RelatedPromotion);
                        }
                    }
                }
            }
            calculate();
        }
        public void TaxCalculate()
        {
            // TaxEngine fills Exemption by reference and supplies the detail object. TaxDetails is
            // replaced on every call.
            TaxEngine engin = new TaxEngine(this);

            engin.Calculate(ref Exemption);
            TaxDetails = engin.GetOrderTaxDetail();
        }
        public void TaxCalculate2()
        {
            // Groups taxable amounts by tax item through CalcTotalSameTax, then lets each tax
            // compute its amount into a detail row. The sum goes to TotalOrderItemsTaxes, not to
            // TotalTaxes.
            Exemption.Clear();
            TaxDetails = new OrderTaxDetail();
            Dictionary<BELVANIA.Business.TaxItem, decimal> Taxtotal = new Dictionary<BELVANIA.Business.TaxItem, decimal>();

            List<BELVANIA.Data.SalesTaxDetailInfo> details = new List<BELVANIA.Data.SalesTaxDetailInfo>();
            decimal TaxAmount;
            foreach (SalesOrderItem item in Items)
            {
                TaxAmount = item.TaxAmount;
                if (item.RelatedProduct != null && item.RelatedProduct.TaxGroupID > 0)
                {
                    CalcTotalSameTax(item, Taxtotal);
                }
                // Lines whose SplitBillComment has two or more characters get their TaxAmount
                // written back after grouping.
                if (item.SplitBillComment.Length > 1)
                {
                    item.TaxAmount = TaxAmount;
                }
            }
            TotalOrderItemsTaxes = 0;
            BELVANIA.Data.SalesTaxDetailInfo dto;
            foreach (BELVANIA.Business.TaxItem tax in Taxtotal.Keys)
            {
                // Taxes with a POS rebate are kept in Exemption once each.
                if (tax.FlagPOSRebate && !Exemption.Contains(tax)) Exemption.Add(tax);
                dto = new BELVANIA.Data.SalesTaxDetailInfo();

                TotalOrderItemsTaxes += tax.Calculate(Taxtotal[tax], ref dto);
                dto.SalesOrderID = this.Id;
                details.Add(dto);
                TaxDetails.Details.Add(dto);
            }
        }

        /// <summary>
        /// 计算同样的TaxRule之和
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="Taxtotal"></param>
        public void CalcTotalSameTax(SalesOrderItem orderItem, Dictionary<BELVANIA.Business.TaxItem, decimal> Taxtotal)
        {
            // Adds the line amount to every tax item of the product's tax group, minus the
            // discount when that discount is not taxable. Lines without a group still pass their
            // children down. Example: 20.00 with a non-taxable 5.00 discount adds 15.00 to each
            // tax in the group.
            if (orderItem.RelatedProduct != null && orderItem.RelatedProduct.TaxGroupID > 0)
            {
                decimal Amount = orderItem.SalesAmount;
                if (orderItem.DiscountAmount != 0 && orderItem.RelatedDiscount != null && !orderItem.RelatedDiscount.IsDiscountTaxable)
                {
                    Amount -= orderItem.DiscountAmount;
                }
                var product = orderItem.RelatedProduct;
                TaxGroup taxs = null;
                // Tax groups are cached globally under "TaxGroup.{id}" and loaded once per id.
                string taxkey = string.Format("TaxGroup.{0}", product.TaxGroupID);
                object otaxs = Cache.Get(taxkey);
                if (!Cache.ContainsKey(taxkey))
                {
                    taxs = TaxGroup.GetTaxGroup(product.TaxGroupID);
                    Cache.Set(taxkey, taxs);
                }
                else if (otaxs != null)
                {
                    taxs = (TaxGroup)otaxs;
                }

                var items = taxs.TaxItems;
                foreach (TaxItem tax in items)
                {
                    if (Taxtotal.ContainsKey(tax))
                        Taxtotal[tax] += Amount;
                    else
                        Taxtotal.Add(tax, Amount);
                }
            }
            if (orderItem.ComboSelectionItems.Count > 0)
            {
                foreach (SalesOrderItem comItem in orderItem.ComboSelectionItems)//通过把子项目的金额计入父项目的方式来计算税
                {
                    CalcTotalSameTax(comItem, Taxtotal);
                }
            }
            if (orderItem.ModifierItems.Count > 0)
            {
                foreach (SalesOrderItem comItem in orderItem.ModifierItems)//通过把子项目的金额计入父项目的方式来计算税
                {
                    CalcTotalSameTax(comItem, Taxtotal);
                }


            }
        }

        /// <summary>
        /// For each rebate tax, fills the room left under its ExemptionSalesAmount greedily from
        /// candidate amounts, then takes the rebate off that tax's detail and off
        /// TotalOrderItemsTaxes. Rule 1 takes a percentage of the exempt total and rule 2 a fixed
        /// amount, rounded half away from zero.
        /// </summary>
        private void CalculateProductExemption(List<TaxItem> Exemption)
        {
            if (Exemption.Count > 0)
            {
                decimal totalexemption = 0;
                foreach (var item in Items)
                {
                    totalexemption += item.GetProductExemption();
                }

                if (totalexemption > 0)
                {
                    foreach (var tax in Exemption)
                    {
                        var Amount = tax.ExemptionSalesAmount - totalexemption;
                        // A tax whose exemption limit is already exceeded gets no rebate.
                        if (Amount >= 0)
                        {
                            var pcare = new List<decimal>();
                            foreach (var item in Items)
                            {
                                var arr = item.GetCombinationProduct(Amount);
                                if (arr.Count > 0)
                                    pcare.AddRange(arr);
                            }
                            if (pcare.Count > 0)
                            {
                                // Candidates are sorted and taken from the largest down while the
                                // sum stays below Amount, and an exact hit stops the loop.
                                // Example: Amount 10 with candidates 3, 4 and 6 takes 6 and then
                                // 4, reaching 10.
                                pcare.Sort();
                                var count = pcare.Count;
                                var current = 0.0M;
                                while (count-- > 0)
                                {
                                    var judge = current + pcare[count];
                                    if (judge < Amount)
                                    {
                                        current = judge;
                                    }
                                    else if (judge == Amount)
                                    {
                                        current = judge;
                                        break;
                                    }
                                }
                                // totalexemption carries over into the next rebate tax.
                                totalexemption += current;
                            }
                            if (TaxDetails != null && TaxDetails.Details != null && TaxDetails.Details.Count > 0)
                            {
                                foreach (var detail in TaxDetails.Details)
                                {
                                    if (detail.TaxID == tax.Id)
                                    {
                                        decimal amountjs = 0.0M;
                                        if (tax.TaxRuleID == 1)
                                            amountjs = totalexemption * tax.TaxRebateRate / 100;
                                        if (tax.TaxRuleID == 2)
                                            amountjs = tax.TaxRebateRate;
                                        amountjs = Math.Round(amountjs, 2, MidpointRounding.AwayFromZero);
                                        detail.TaxAmount -= amountjs;
                                        TotalOrderItemsTaxes -= amountjs;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        private Discount getOrderDiscount()
        {
            // Loads by id on every call; OrderDiscount caches the result.
            Discount discount = new Discount().Get(this.DiscountID);
            return discount;
        }
        #endregion
        /// <summary>
        /// 获取或设置该订单的全单折扣
        /// </summary>
        public Discount OrderDiscount
        {
            get
            {
                // Loaded only when DiscountID is non-zero. A null result is tried again on the
                // next read.
                if (orderDiscount == null && DiscountID != 0)
                {
                    orderDiscount = getOrderDiscount();
                }
                return orderDiscount;
            }
            set
            {
                // Moves a pre-checked order back to Sent, sets DiscountID, and saves the header
                // immediately. Totals are not recalculated here; calculateDiscount does that.
                if(orderStatus== SalesOrderStatus.PreChecked)
                    orderStatus = SalesOrderStatus.Sent;

                orderDiscount = value;
                if (value != null)
                {
                    DiscountID = orderDiscount.Id;
                }
                else
                {
                    DiscountID = 0;
                }
                StringBuilder sql = new StringBuilder();
                this.save(ref sql);
                new SalesOrderItem().ExecSql(sql.ToString(), this.Server);
            }
        }

        public void ApplyItemDiscount(SalesOrder order)
        {
            // Works on the order passed in, not on this instance.
            if (order.orderStatus == SalesOrderStatus.PreChecked)
                order.orderStatus = SalesOrderStatus.Sent;
        }

        public decimal GetBonusAmount(SalesOrder order, decimal Payment)
        {
            // Divides the payment by 1 plus each tax's share of the received amount net of the
            // gift card discount. Example: 100 received, no gift card, and taxes of 8 and 2 give
            // 1.10, so a payment of 55 yields 50.00. Received must differ from the gift card
            // discount when details exist.
            if (order == null) return 0;
            decimal taxValue = 1;
            if (order.TaxDetails != null)
            {
                decimal value;
                foreach (var detail in order.TaxDetails.Details)
                {
                    value = detail.TaxAmount / (order.TotalReceivedAmount - order.GiftCardDiscountValue);
                    taxValue += value;
                }
            }
            return Math.Round(Payment / taxValue, 2, MidpointRounding.AwayFromZero);
        }

        public decimal GetBonusTaxAmount(SalesOrder order, decimal BonusAmount)
        {
            // Each tax's share of the bonus is rounded separately and then summed; TaxDetails must
            // be set. Example: a bonus of 50 with taxes of 8 and 2 on 100 gives 4.00 + 1.00 =
            // 5.00.
            if (order == null) return 0;
            decimal amount = 0;

            foreach (var detail in order.TaxDetails.Details)
            {
                amount += Math.Round(BonusAmount * detail.TaxAmount / (order.TotalReceivedAmount - order.GiftCardDiscountValue), 2, MidpointRounding.AwayFromZero);
            }
            return amount;
        }

        public void SetTaxAmount(SalesOrder order)
        {
            // Skipped when there is nothing to scale, or when TotalReceivedAmount is zero, which
            // would divide by zero.
            if (order == null || order.TaxDetails == null || order.TaxDetails.Details.Count == 0 || order.TotalReceivedAmount == 0) return;
            decimal amount = 0;
            decimal tempAmount;
            foreach (var detail in order.TaxDetails.Details)
            {
                tempAmount = detail.TaxAmount;
                // Each tax shrinks by the gift card's share of the received amount, rounded half
                // away from zero, and TotalTaxes drops by the total reduction. Example: 100
                // received, a 20 gift card and a tax of 8 give 6.40, lowering TotalTaxes by 1.60.
                detail.TaxAmount = Math.Round(detail.TaxAmount * (1 - order.GiftCardDiscountValue / order.TotalReceivedAmount), 2, MidpointRounding.AwayFromZero);
                amount += tempAmount - detail.TaxAmount;
            }
            order.TotalTaxes -= amount;
        }

        public void SetTaxAmountForMobile(SalesOrder order)
        {
            // Scales taxes exactly as SetTaxAmount does.
            if (order == null || order.TaxDetails == null || order.TaxDetails.Details.Count == 0 || order.TotalReceivedAmount == 0) return;
            decimal amount = 0;
            decimal tempAmount;
            foreach (var detail in order.TaxDetails.Details)
            {
                tempAmount = detail.TaxAmount;
                detail.TaxAmount = Math.Round(detail.TaxAmount * (1 - order.GiftCardDiscountValue / order.TotalReceivedAmount), 2, MidpointRounding.AwayFromZero);
                amount += tempAmount - detail.TaxAmount;
            }
            order.TotalTaxes -= amount;
        }

        /// <summary>
        /// 取订单对应的桌位
        /// </summary>
        public Table RelatedTable
        {
            get
            {
                // Reloads whenever the setter has not run since the last TableID change, so an
                // order known only by TableID queries its table on every read.
                if (!relatedTableUpdated || relatedTable == null) relatedTable = getRelatedTable();
                return relatedTable;
            }
            set
            {
                // Both branches store the value and sync TableID. That setter clears the flag,
                // which is set again at the end.
                if (value != null)
                {
                    relatedTable = value;
                    TableID = value.Id;
                }
                else
                {
                    relatedTable = value;
                    TableID = 0;
                }
                relatedTableUpdated = true;
            }
        }
        private Table getRelatedTable()
        {
            // A TableID of zero means no table.
            if (TableID == 0) return null;
            Table table = new Table().Get(TableID);
            return table;
        }

        /// <summary>
        /// 取订单对应成本中心
        /// </summary>
        public CostCentre RelatedCostCentre
        {
            get
            {
                // Loaded on first read and kept; a later change to CostCentreID is not picked up.
                if (_costCentre == null) _costCentre = CostCentre.Get(CostCentreID);
                return _costCentre;
            }
        }

        /// <summary>
        /// 取订单对应的收银员
        /// </summary>
        public User Cashier
        {
            get { 
                // Prefers CashierID, then ActionUserID. When neither is positive the result stays
                // null and is tried again on the next read.
                if(relatedUser==null){

                    if (CashierID > 0)
                    {
                        relatedUser = User.Get(CashierID);
                    }
                    else if(ActionUserID>0)
                    {
                        relatedUser = User.Get(ActionUserID);
                    }
                }
                return relatedUser;
            }
            set { relatedUser = value; }
        }
        /// <summary>
        /// 支付记录
        /// </summary>
        public List<Settlement> Settlements
        {
            // The setter replaces the list, but PaidAmount and CheckStatus keep any values they
            // computed before.
            get { return settlements; }
            set { settlements = value; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string SettlementType
        {
            get
            {
                // Settled orders list each settlement's type name, comma-separated, in settlement
                // order; unsettled orders give an empty string. Reading FlagOrderSettled can mark
                // the order settled.
                if (FlagOrderSettled)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (Settlement settlemnet in settlements)
                    {
                        sb.AppendFormat("{0:s},", ((SettlementTypeEnum)settlemnet.Type).ToString());
                    }
                    return sb.ToString().TrimEnd(',');
                }
                else
                {
                    return string.Empty;
                }

            }
        }
        /// <summary>
        /// 订单对应门店
        /// </summary>
        public Store Store
        {
            get
            {
                // The store is cached per process through Cache and per order in relatedStore. A
                // lookup that returns null is tried again next time.
                if (relatedStore == null)
                {
                    object cachedStore = BELVANIA.Cache.Get("Store");
                    if (cachedStore == null)
                    {
                        relatedStore = new Store().GetLocalStore();
                        if (relatedStore != null)
                        {
                            BELVANIA.Cache.Set("Store", relatedStore);
                        }
                    }
                    else
                    {
                        relatedStore = (Store)cachedStore;
                    }
                }
                return relatedStore;
            }
        }

        /// <summary>
        /// Explicit printer for a split sub-order; zero lets the first line's printer decide.
        /// </summary>
        private int printerId = 0;
        public int PrinterId
        {
            get
            {
                // Once taken from the first line, the value sticks even if the lines change.
                if (printerId == 0 && Items.Count > 0)
                    printerId = Items[0].PrinterID;
                return printerId;
            }
        }

        /// <summary>
        /// 根据打印机切开订单
        /// 如果设置打印机相同的数量则按照原来的整个单打印
        /// 其它方式重新计算
        /// </summary>
        /// <returns></returns>
        public List<SalesOrder> SplitByPrinter(Dictionary<int, int> PrintModeValue)
        {

            // Builds kitchen sub-orders from clones of the lines. It routes unsent, unheld lines
            // into Sp by printer, applies the print modes (with merging), breaks out
            // print-separately lines, and drops sub-orders with nothing left to print. The logging
            // blocks only write out the intermediate state.
            List<SalesOrder> orders = new List<SalesOrder>();//返回列表
            Dictionary<int, SalesOrder> Sp = new Dictionary<int, SalesOrder>();//打印机与订单项目集合对告
            bool print = false;
            bool ds = false;
            // SplitPrinterByTime (default "10:30") gives a switch time. print becomes true once
            // the text has two parts, and ds becomes true when the current time is past that
            // minute. Example: at 10:31 ds is true; at 10:30 it is false.
            string ss = AppConfiguration.GetValue("SplitPrinterByTime", "10:30");
            if (ss.Length > 2)
            {
                string[] str = ss.Split(':');

                if (str.Length == 2)
                {

                    try
                    {
                        // print is set before the numbers are parsed, so a malformed time leaves
                        // print true and ds false once the error is logged.
                        print = true;
                        int t = Convert.ToInt32(DateTime.Now.ToString("HH"));
                        int s1 = Convert.ToInt32(str[0]);
                        int m = Convert.ToInt32(DateTime.Now.ToString("mm"));
                        int m1 = Convert.ToInt32(str[1]);
                        if (t > s1 || ((t == s1) && (m > m1)))
                        {
                            ds = true;
                        }
                    }
                    catch
                    {
                        Utility.WriteErrorLog("分时间打印到不同出单部的时间设置错误(HH:mm):" + ss, "SplitByPrinter");
                    }
                }
            }
            SalesOrderItem c;
            foreach (SalesOrderItem item in Items)
            {
                c = item.Clone();
                // Held lines are skipped entirely.
                if (!c.Hold)
                {
                    c.LastUpdateTime = DateTime.Now;
                    if (!c.FlagSentToKitchen)
                    {
                        // Lines without a product, and product type 3 lines, are not printed.
                        if (c.RelatedProduct == null)//支付款项无 项目
                        {
                            continue;
                        }
                        else if (c.RelatedProduct.ProductTypeCodeID != 3)
                        {
                            c.SetPrinter2(print, ds);
                            SplitPrinterByComboAndModifier(Sp, c);
                        }
                    }
                    else
                    {
                        // Lines already sent are considered only for their combo selections, which
                        // may still be unsent.
                        if (c.ComboSelectionItems.Count > 0)
                        {
                            c.SetPrinter2(print, ds);
                            SplitPrinterByComboAndModifier(Sp, c);
                        }
                    }
                }
            }
            SalesOrder order0;
            SalesOrderItem item1;
            SalesOrderItem sit;
            SalesOrderItem mt;
            try
            {
                // Diagnostic dump only. An exception while logging is itself logged and ignored.
                Utility.WriteLog("Printer split :", "SplitByPrinter");
                foreach (SalesOrder ot in Sp.Values)
                {
                    order0 = ot;
                    Utility.WriteLog(string.Format("Printer {0}", order0.PrinterId), "SplitByPrinter");
                    foreach (var ot2 in order0.Items)
                    {
                        item1 = ot2;
                        Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", item1.ProductName, item1.Quantity, item1.ProductUnit, item1.UnitPrice, item1.PriceUnit, item1.SalesAmount), "SplitByPrinter");
                        foreach (var ot3 in item1.ModifierItems)
                        {
                            mt = ot3;
                            Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", mt.ProductName, mt.Quantity, mt.ProductUnit, mt.UnitPrice, mt.PriceUnit, mt.SalesAmount), "SplitByPrinter");
                        }
                        foreach (var ot3 in item1.ComboSelectionItems)
                        {
                            sit = ot3;
                            Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", sit.ProductName, sit.Quantity, sit.ProductUnit, sit.UnitPrice, sit.PriceUnit, sit.SalesAmount), "SplitByPrinter");
                            foreach (var ot4 in sit.ModifierItems)
                            {
                                mt = ot4;
                                Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", mt.ProductName, mt.Quantity, mt.ProductUnit, mt.UnitPrice, mt.PriceUnit, mt.SalesAmount), "SplitByPrinter");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog("SplitByPrinter.error :" + ex.Message, "SplitByPrinter");
            }

            // PrintMode moves the Sp sub-orders into orders, reshaped by each printer's mode.
            PrintMode(orders, Sp, PrintModeValue);

            #region
            try
            {
                Utility.WriteLog("Merge item :", "Merge item");
                foreach (SalesOrder ot in orders)
                {
                    order0 = ot;
                    Utility.WriteLog(string.Format("Printer {0}", order0.PrinterId), "Merge item");
                    foreach (var ot2 in order0.Items)
                    {
                        item1 = ot2;
                        Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", item1.ProductName, item1.Quantity, item1.ProductUnit, item1.UnitPrice, item1.PriceUnit, item1.SalesAmount), "SplitByPrinter");
                        foreach (var ot3 in item1.ModifierItems)
                        {
                            mt = ot3;
                            Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", mt.ProductName, mt.Quantity, mt.ProductUnit, mt.UnitPrice, mt.PriceUnit, mt.SalesAmount), "SplitByPrinter");
                        }
                        foreach (var ot3 in item1.ComboSelectionItems)
                        {
                            sit = ot3;
                            Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", sit.ProductName, sit.Quantity, sit.ProductUnit, sit.UnitPrice, sit.PriceUnit, sit.SalesAmount), "SplitByPrinter");
                            foreach (var ot4 in sit.ModifierItems)
                            {
                                mt = ot4;
                                Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", mt.ProductName, mt.Quantity, mt.ProductUnit, mt.UnitPrice, mt.PriceUnit, mt.SalesAmount), "SplitByPrinter");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog("Merge item.error :" + ex.Message, "Merge item");
            }
            #endregion

            // Print-separately lines get their own sub-orders before sub-orders with nothing to
            // print are filtered out.
            List<SalesOrder> Rs = PrintSeparately(orders);
            List<SalesOrder> Rs1 = CheckPrintOrder(Rs);

            try
            {
                Utility.WriteLog("Combo split :", "Combo split");
                foreach (SalesOrder ot in Rs1)
                {
                    order0 = ot;
                    Utility.WriteLog(string.Format("Printer {0}", order0.PrinterId), "Combo split");
                    foreach (var ot2 in order0.Items)
                    {
                        item1 = ot2;
                        Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", item1.ProductName, item1.Quantity, item1.ProductUnit, item1.UnitPrice, item1.PriceUnit, item1.SalesAmount), "SplitByPrinter");
                        foreach (var ot3 in item1.ModifierItems)
                        {
                            mt = ot3;
                            Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", mt.ProductName, mt.Quantity, mt.ProductUnit, mt.UnitPrice, mt.PriceUnit, mt.SalesAmount), "SplitByPrinter");
                        }
                        foreach (var ot3 in item1.ComboSelectionItems)
                        {
                            sit = ot3;
                            Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", sit.ProductName, sit.Quantity, sit.ProductUnit, sit.UnitPrice, sit.PriceUnit, sit.SalesAmount), "SplitByPrinter");
                            foreach (var ot4 in sit.ModifierItems)
                            {
                                mt = ot4;
                                Utility.WriteLog(string.Format("  {0}  ={1}{2} * {3}/{4} : {5} ", mt.ProductName, mt.Quantity, mt.ProductUnit, mt.UnitPrice, mt.PriceUnit, mt.SalesAmount), "SplitByPrinter");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog("Combo split.error :" + ex.Message, "Combo split");
            }
            return Rs1;
        }

        /// <summary>
        /// Keeps a sub-order only if some line still needs the kitchen. A combo line counts through
        /// an unsent, printable selection, a modifier line through itself or its modifiers, and any
        /// other line through itself.
        /// </summary>
        private List<SalesOrder> CheckPrintOrder(List<SalesOrder> Rs)
        {
            List<SalesOrder> l1 = new List<SalesOrder>();
            for (int ii = 0; ii < Rs.Count; ii++)
            {
                bool flagortherabel = false;
                foreach (var sitem in Rs[ii].Items)
                {
                    if (sitem.ComboSelectionItems.Count > 0)
                    {
                        foreach (var cs in sitem.ComboSelectionItems)
                        {
                            if (!cs.FlagSentToKitchen && !cs.RelatedProduct.FlagDisableKitchenPrinting)
                            {
                                flagortherabel = true;
                                break;
                            }
                        }
                    }
                    else if (sitem.FlagIsModifier)
                    {
                        if (!sitem.FlagSentToKitchen && !sitem.RelatedProduct.FlagDisableKitchenPrinting)
                        {
                            flagortherabel = true;
                            break;
                        }
                        foreach (var cs in sitem.ModifierItems)
                        {
                            if (!cs.FlagSentToKitchen && !cs.RelatedProduct.FlagDisableKitchenPrinting)
                            {
                                flagortherabel = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (!sitem.FlagSentToKitchen && !sitem.RelatedProduct.FlagDisableKitchenPrinting)
                        {
                            flagortherabel = true;
                            break;
                        }
                    }
                    if (flagortherabel)
                    {
                        break;
                    }
                }
                if (flagortherabel)
                {
                    l1.Add(Rs[ii]);
                }
            }
            return l1;
        }

        /// <summary>
        /// Moves each line of a multi-line sub-order into its own clone, with that line's printer,
        /// when its product (or its first selection's or first modifier's product) prints
        /// separately. The loop stops before the last line, so the source sub-order always keeps
        /// one line; it is added after the lines split from it.
        /// </summary>
        private List<SalesOrder> PrintSeparately(List<SalesOrder> orders)
        {
            List<SalesOrder> orders1 = new List<SalesOrder>();
            SalesOrder so;
            foreach (var item in orders)
            {
                if (item.Items.Count > 1)
                {
                    for (int i2 = 0; i2 < item.Items.Count - 1; i2++)
                    {
                        if (item.Items[i2].RelatedProduct.FlagPrintSeparately)
                        {
                            so = item.Clone();
                            so.printerId = item.Items[i2].PrinterID;
                            so.Items.Add(item.Items[i2]);
                            orders1.Add(so);
                            item.Items.RemoveAt(i2);
                            // Stepping back keeps the index on the line that moved into the
                            // removed slot.
                            i2--;
                        }
                        else if (item.Items[i2].ComboSelectionItems.Count > 0)
                        {
                            if (item.Items[i2].ComboSelectionItems[0].RelatedProduct.FlagPrintSeparately)
                            {
                                so = item.Clone();
                                so.printerId = item.Items[i2].PrinterID;
                                so.Items.Add(item.Items[i2]);
                                orders1.Add(so);
                                item.Items.RemoveAt(i2);
                                i2--;
                            }
                        }
                        else if (item.Items[i2].ModifierItems.Count > 0)
                        {
                            if (item.Items[i2].ModifierItems[0].RelatedProduct.FlagPrintSeparately)
                            {
                                so = item.Clone();
                                so.printerId = item.Items[i2].PrinterID;
                                so.Items.Add(item.Items[i2]);
                                orders1.Add(so);
                                item.Items.RemoveAt(i2);
                                i2--;
                            }
                        }
                    }
                }
                orders1.Add(item);
            }
            return orders1;
        }

        /// <summary>
        /// 处理打印方式
        /// </summary>
        /// <param name="orders"></param>
        private void PrintMode(List<SalesOrder> orders, Dictionary<int, SalesOrder> Sp, Dictionary<int, int> PrintModeValue)
        {
            // Lines on printers missing from PrintModeValue are logged and dropped. Positive modes
            // first merge equal lines, retrying MegraItem up to ten times after exceptions. Mode 2
            // separates to-go lines, mode 3 splits by product category, other positive modes keep
            // the merged sub-order, and zero or less keeps it unmerged.
            int pr;
            string names;
            int i1;
            foreach (SalesOrder order in Sp.Values)
            {
                pr = order.PrinterId;

                if (!PrintModeValue.ContainsKey(pr))
                {
                    names = string.Empty;
                    foreach (var item0 in order.Items)
                    {
                        names += item0.ProductName + " ";
                    }
                    Utility.WriteLog("The items " + names + "did not set a printer.", "NOT SET PRINTER ");
                    continue;
                }
                if (PrintModeValue[pr] > 0)
                {
                    i1 = 0;
                    while (i1++ < 10)
                    {
                        try
                        {
                            order.MegraItem();
                            break;
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteLog(ex.Message, "PrintMode.MegraItem.ID." + order.Id + ".Count" + i1.ToString());
                        }
                    }
                    SalesOrder ot;
                    switch (PrintModeValue[pr])
                    {
                        case 2://外卖设定
                            SalesOrder ot2 = order.Clone();
                            for (int item = 0; item < order.Items.Count; item++)
                            {
                                // With MargerPrintByTakeOut (default true), to-go lines share one
                                // sub-order and every other line gets its own. With it off, every
                                // line is alone. The shared sub-order takes the printer of its
                                // last to-go line.
                                if (AppConfiguration.GetValue("MargerPrintByTakeOut", true))
                                {
                                    if (order.Items[item].FlagToGo)
                                    {
                                        ot2.printerId = order.Items[item].PrinterID;
                                        ot2.Items.Add(order.Items[item]);
                                    }
                                    else
                                    {
                                        ot = order.Clone();
                                        ot.printerId = order.Items[item].PrinterID;
                                        ot.Items.Add(order.Items[item]);
                                        orders.Add(ot);
                                    }
                                }
                                else
                                {
                                    ot = order.Clone();
                                    ot.printerId = order.Items[item].PrinterID;
                                    ot.Items.Add(order.Items[item]);
                                    orders.Add(ot);
                                }
                            }
                            if (ot2.Items.Count > 0)
                            {
                                orders.Add(ot2);
                            }
                            break;
                        case 3://按项类设定
                            // One sub-order per ProductCategoryID, using the printer of the first
                            // line seen in that category.
                            Dictionary<int, SalesOrder> ord = new Dictionary<int, SalesOrder>();
                            for (int item = 0; item < order.Items.Count; item++)
                            {
                                int procatid = order.Items[item].RelatedProduct.ProductCategoryID;
                                if (ord.ContainsKey(procatid))
                                {
                                    ord[procatid].Items.Add(order.Items[item]);
                                }
                                else
                                {
                                    ot = order.Clone();
                                    ot.printerId = order.Items[item].PrinterID;
                                    ot.Items.Add(order.Items[item]);
                                    orders.Add(ot);
                                    ord.Add(procatid, ot);
                                }
                            }
                            break;
                        default:
                            orders.Add(order);
                            break;
                    }
                }
                else
                {
                    orders.Add(order);
                }
            }

            // A sub-order without a valid cashier takes its lines' UserID when they all share one.
            // Clearing Cashier makes it reload for the new id.
            foreach (var order in orders)
            {
                if (order.CashierID < 1 || order.Cashier == null)
                {
                    List<int> IDs = new List<int>();
                    foreach (SalesOrderItem item in order.Items)
                    {
                        if (!IDs.Contains(item.UserID))
                        {
                            IDs.Add(item.UserID);
                            if (IDs.Count > 1)
                                break;
                        }
                    }
                    if (IDs.Count == 1 && order.CashierID != IDs[0])
                    {
                        order.CashierID = IDs[0];
                        order.Cashier = null;
                    }
                }
            }
        }

        /// <summary>
        /// 合并菜的项目，菜式相同则合并为一样算数字
        /// </summary>
        public void MegraItem()
        {
            // Selections inside each combo are merged first, so equal combos then compare as
            // equal.
            MegraCombo();

            for (int ii = 0; ii < Items.Count; ii++)
            {
                for (int j = ii + 1; j < Items.Count; j++)
                {
                    // Equal lines, by ComparItem with printer 0, fold into the first one. j steps
                    // back because the removal shifts the next line into index j.
                    if (ComparItem(Items[ii], Items[j], 0))
                    {
                        MegraItem(Items[ii], Items[j]);
                        Items.RemoveAt(j);
                        j--;
                    }
                }
            }
        }

        /// <summary>
        /// Inside each combo, selections with the same GetItemKey fold into the first one. The list
        /// is then rebuilt from the dictionary's values.
        /// </summary>
        public void MegraCombo()
        {
            Dictionary<string, SalesOrderItem> its;
            int i;
            SalesOrderItem its1;
            string mkey;
            foreach (var ss in Items)
            {
                if (ss.ComboSelectionItems.Count > 0)
                {
                    its = new Dictionary<string, SalesOrderItem>();
                    for (i = 0; i < ss.ComboSelectionItems.Count; i++)
                    {
                        its1 = ss.ComboSelectionItems[i];
                        mkey = GetItemKey(its1);
                        if (its.ContainsKey(mkey))
                        {
                            MegraItem(its[mkey], its1);
                        }
                        else
                        {
                            its.Add(mkey, its1);
                        }
                    }
                    ss.ComboSelectionItems.Clear();
                    foreach (var ccc in its.Values)
                    {
                        ss.ComboSelectionItems.Add(ccc);
                    }
                }
            }
        }

        private string GetItemKey(SalesOrderItem item)
        {
            var value = string.Format("{0}.{1}.{2}", item.ProductName, Convert.ToDouble(item.UnitPrice), item.ProductID);
            foreach (var oi in item.Options)
            {
                value += string.Format(";{0}.{1}.{2};", oi.OptionItemName, Convert.ToDouble(oi.Price), oi.OptionItemID);
            }

            foreach (var oi1 in item.ModifierItems)
            {
                value += GetItemKey(oi1);
            }
            foreach (var oi2 in item.ComboSelectionItems)
            {
                value += GetItemKey(oi2);
            }
            return value;
        }
        /// <summary>
        /// Adds two fractional shares written as "n/d". A side without a slash is first rewritten,
        /// on that item, as its quantity over 1. Equal denominators add their numerators; otherwise
        /// the fractions are cross-multiplied, and CalcDiv reduces the result. Example: "1/2" and
        /// "1/3" give "5/6", and "1/2" and "1/2" give "1".
        /// </summary>
        public string MegreSplitBillComment(SalesOrderItem item1, SalesOrderItem item2)
        {
            string result = string.Empty;
            if (item1.SplitBillComment.Length < 1 && item2.SplitBillComment.Length < 1)
            {
                return result;
            }
            // MegraItem has already added the quantities before calling this, so an item without a
            // fraction is written with its merged quantity.
            if (item1.SplitBillComment.IndexOf("/") < 0)
            {
                item1.SplitBillComment = string.Format("{0}/{1}", item1.Quantity, 1);
            }
            if (item2.SplitBillComment.IndexOf("/") < 0)
            {
                item2.SplitBillComment = string.Format("{0}/{1}", item2.Quantity, 1);
            }
            var s1 = item1.SplitBillComment.Split('/');
            var s2 = item2.SplitBillComment.Split('/');
            var m1 = s1.Length == 2 ? Convert.ToInt32(s1[1]) : 1;
            var m2 = s2.Length == 2 ? Convert.ToInt32(s2[1]) : 1;
            if (m1 == m2)
            {
                double d1 = Convert.ToDouble(s1[0]) + Convert.ToDouble(s2[0]);
                double d2 = m1;
                result = CalcDiv(d1, d2);
            }
            else
            {
                double d1 = Convert.ToDouble(s1[0]) * m2 + Convert.ToDouble(s2[0]) * m1;
                double d2 = m1 * m2;
                result = CalcDiv(d1, d2);
            }
            return result;
        }

        /// <summary>
        /// Reduces d1/d2 by trial division, from the smaller value down to 2. A d2 of 1 returns d1
        /// alone, and equal values return "1". Example: 6 and 8 reduce to "3/4", and 4 and 2 reduce
        /// to "2".
        /// </summary>
        public string CalcDiv(double d1, double d2)
        {
            if (d2 == 1)
            {
                return d1.ToString();
            }
            if (d1 == d2)
            {
                return "1";
            }
            double divider = Math.Floor(Math.Min(d1, d2));

            double yushu;
            while (divider > 1)
            {
                yushu = Math.IEEERemainder(d1, divider);
                if (yushu == 0)
                {
                    yushu = Math.IEEERemainder(d2, divider);
                    if (yushu == 0)
                    {
                        d1 /= divider;
                        d2 /= divider;
                        divider = Math.Floor(Math.Min(d1, d2));
                    }
                    else
                    {
                        divider--;
                    }
                }
                else
                {
                    divider--;
                }
            }
            if (d2 > 1)
            {
                return string.Format("{0}/{1}", d1, d2);
            }
            else
            {
                return string.Format("{0}", d1);
            }
        }

        /// <summary>
        /// Adds item2's quantity, amount, tax and discount into item1, merges the split-bill
        /// fractions, and then merges matching modifiers and selections pairwise, using each item2
        /// child once, tracked by GUID. Children of item2 without a match are not carried over.
        /// </summary>
        public void MegraItem(SalesOrderItem item1, SalesOrderItem item2)
        {
            item1.Quantity += item2.Quantity;
            item1.SalesAmount += item2.SalesAmount;
            item1.TaxAmount += item2.TaxAmount;
            item1.DiscountAmount += item2.DiscountAmount;
            item1.SplitBillComment = MegreSplitBillComment(item1, item2);
            List<Guid> MegraGUID = new List<Guid>();
            foreach (var item1m in item1.ModifierItems)
            {
                foreach (var item2m in item2.ModifierItems)
                {
                    if (MegraGUID.Contains(item2m.GUID))
                        continue;
                    if (ComparItem(item1m, item2m, 0))
                    {
                        MegraGUID.Add(item2m.GUID);
                        MegraItem(item1m, item2m);
                    }
                }
            }
            MegraGUID.Clear();
            foreach (var item1c in item1.ComboSelectionItems)
            {
                foreach (var item2c in item2.ComboSelectionItems)
                {
                    if (MegraGUID.Contains(item2c.GUID))
                        continue;
                    if (ComparItem(item1c, item2c, 0))
                    {

                        MegraGUID.Add(item2c.GUID);
                        MegraItem(item1c, item2c);
                    }
                }
            }
        }

        /// <summary>
        /// 根据combo和modifier的打印部设置切分订单
        /// </summary>
        /// <param name="Sp"></param>
        /// <param name="item"></param>
        private void SplitPrinterByComboAndModifier(Dictionary<int, SalesOrder> Sp, SalesOrderItem item)
        {
            // A line without children goes to its own printer if unsent. Otherwise its unsent,
            // unheld selections and modifiers are grouped by resolved printer, and for each known
            // printer a childless clone of the line is filled with that printer's children.
            if (item.ComboSelectionItems.Count < 1 && item.ModifierItems.Count < 1)
            {
                if (!item.FlagSentToKitchen)
                    AddOrder(item, Sp);
                return;
            }

            Dictionary<int, List<SalesOrderItem>> dictItemCombo = new Dictionary<int, List<SalesOrderItem>>();
            SalesOrderItem csitemp, csitem;
            foreach (var item0 in item.ComboSelectionItems)
            {
                csitem = item0;
                if (!csitem.FlagSentToKitchen && !csitem.Hold)
                {
                    csitem.LastUpdateTime = DateTime.Now;
                    csitem.FlagToGo = item.FlagToGo;
                    // Print-to-product selections follow the parent's printer. Others go to their
                    // product's printer and, as clones, to a distinct PrinterID2 and PrinterID3. A
                    // selection whose product has none of these set is not grouped.
                    if (csitem.RelatedProduct.FlagPrintToProduct)
                    {
                        csitem.PrinterID = item.PrinterID;
                        SetComboItemByPrinter(csitem, dictItemCombo);
                    }
                    else
                    {
                        if (csitem.RelatedProduct.PrinterID > 0)
                        {
                            csitem.PrinterID = csitem.RelatedProduct.PrinterID;
                            SetComboItemByPrinter(csitem, dictItemCombo);
                        }
                        if (csitem.RelatedProduct.PrinterID2 > 0 && csitem.RelatedProduct.PrinterID2 != csitem.RelatedProduct.PrinterID)
                        {
                            csitemp = csitem.Clone();
                            csitemp.PrinterID = csitem.RelatedProduct.PrinterID2;
                            SetComboItemByPrinter(csitemp, dictItemCombo);
                        }
                        if (csitem.RelatedProduct.PrinterID3 > 0 && (csitem.RelatedProduct.PrinterID3 != csitem.RelatedProduct.PrinterID) && csitem.RelatedProduct.PrinterID3 != csitem.RelatedProduct.PrinterID2)
                        {
                            csitemp = csitem.Clone();
                            csitemp.PrinterID = csitem.RelatedProduct.PrinterID3;
                            SetComboItemByPrinter(csitemp, dictItemCombo);
                        }
                    }
                }
            }
            Dictionary<int, List<SalesOrderItem>> dictItemModifier = new Dictionary<int, List<SalesOrderItem>>();
            foreach (var item0 in item.ModifierItems)
            {
                csitem = item0;
                if (!csitem.Hold && !csitem.FlagSentToKitchen)
                {
                    csitem.LastUpdateTime = DateTime.Now;
                    csitem.FlagToGo = item.FlagToGo;
                    // Modifiers follow the parent when marked print-to-product or when their
                    // product has no printer; otherwise they keep their own PrinterID.
                    if (csitem.RelatedProduct.FlagPrintToProduct || csitem.RelatedProduct.PrinterID == 0)
                    {
                        csitem.PrinterID = item.PrinterID;
                    }
                    SetComboItemByPrinter(csitem, dictItemModifier);
                }
            }
            Dictionary<int, Printer> dictPrinter = new Dictionary<int, Printer>();
            // The printer table is cached globally under "AllPrinter". Unknown printer ids are
            // left out of printerids.
            if (Cache.ContainsKey("AllPrinter"))
            {
                dictPrinter = (Dictionary<int, Printer>)Cache.Get("AllPrinter");
            }
            else
            {
                List<Printer> printers = Printer.GetAll();
                foreach (var p in printers)
                {
                    dictPrinter.Add(p.Id, p);
                }
                Cache.Set("AllPrinter", dictPrinter);
            }
            List<int> printerids = new List<int>();

            foreach (var printerid in dictItemCombo.Keys)
            {
                if (dictPrinter.ContainsKey(printerid))
                {
                    printerids.Add(printerid);
                }
            }
            foreach (var printerid in dictItemModifier.Keys)
            {
                if (dictPrinter.ContainsKey(printerid) && !printerids.Contains(printerid))
                {
                    printerids.Add(printerid);
                }
            }
            if (dictPrinter.ContainsKey(item.PrinterID) && !printerids.Contains(item.PrinterID))
            {
                printerids.Add(item.PrinterID);
            }
            SalesOrderItem item1;
            bool IsPrintedCombo;
            foreach (var printerid in printerids)
            {
                item1 = item.Clone();
                item1.ComboSelectionItems.Clear();
                item1.ModifierItems.Clear();
                item1.Hold = false;
                IsPrintedCombo = true;
                if (dictItemCombo.ContainsKey(printerid))
                {
                    if (dictPrinter.ContainsKey(printerid))
                    {
                        // A printer that prints combo lines keeps selections under the parent,
                        // except print-separately ones, which each get their own parent copy.
                        // Other printers get each selection as a line of its own.
                        Printer printer = dictPrinter[printerid];
                        //只有成品打印机指定为打印成品部件
                        if (printer.FlagPrintComboLine)
                        {
                            foreach (SalesOrderItem sitem in dictItemCombo[printerid])
                            {
                                if (sitem.RelatedProduct.FlagPrintSeparately)
                                {
                                    SalesOrderItem newitem = item.Clone();
                                    newitem.PrinterID = printerid;
                                    newitem.Hold = false;
                                    newitem.ComboSelectionItems.Clear();
                                    newitem.ModifierItems.Clear();
                                    newitem.ComboSelectionItems.Add(sitem);
                                    AddOrder(newitem, Sp);
                                    IsPrintedCombo = false;
                                }
                                else
                                {
                                    item1.PrinterID = printerid;
                                    item1.ComboSelectionItems.Add(sitem);
                                }
                            }
                        }
                        else
                        {
                            foreach (SalesOrderItem sitem in dictItemCombo[printerid])
                            {
                                csitem = sitem;
                                AddOrder(csitem, Sp);
                                IsPrintedCombo = false;
                            }
                        }
                    }
                    else
                    {
                        item1.ComboSelectionItems.AddRange(dictItemCombo[printerid]);
                    }
                }
                if (dictItemModifier.ContainsKey(printerid))
                {
                    foreach (var item0 in dictItemModifier[printerid])
                    {
                        csitem = item0;
                        // Print-separately modifiers print apart: with a copy of their parent when
                        // print-to-product, otherwise alone. The rest attach to this printer's
                        // parent copy.
                        if (csitem.RelatedProduct.FlagPrintSeparately)
                        {
                            if (csitem.RelatedProduct.FlagPrintToProduct)
                            {
                                SalesOrderItem newitem = item.Clone();
                                newitem.PrinterID = printerid;
                                newitem.Hold = false;
                                newitem.ComboSelectionItems.Clear();
                                newitem.ModifierItems.Clear();
                                newitem.ModifierItems.Add(csitem);
                                AddOrder(newitem, Sp);
                                IsPrintedCombo = false;
                            }
                            else
                            {
                                AddOrder(csitem, Sp);
                                IsPrintedCombo = false;
                            }
                        }
                        else
                        {
                            item1.PrinterID = printerid;
                            item1.ModifierItems.Add(csitem);
                        }
                    }
                }
                // A parent copy with children is printed. A bare copy goes only to its product's
                // own printer, and for a combo only when that printer prints combo lines.
                if (item1.ModifierItems.Count > 0 || item1.ComboSelectionItems.Count > 0)
                {
                    item1.PrinterID = printerid;
                    AddOrder(item1, Sp);
                }
                else
                {
                    if (item1.RelatedProduct.PrinterID == printerid)
                    {
                        if (dictPrinter.ContainsKey(printerid))
                        {
                            if (item.ComboSelectionItems.Count > 0)
                            {
                                Printer printer = dictPrinter[printerid];
                                if (printer.FlagPrintComboLine)
                                {
                                    item1.PrinterID = printerid;
                                    AddOrder(item1, Sp);
                                }
                            }
                            else if (item.ModifierItems.Count > 0)
                            {
                                item1.PrinterID = printerid;
                                AddOrder(item1, Sp);
                            }
                            else if (item.Options.Count > 0)
                            {
                                item1.PrinterID = printerid;
                                AddOrder(item1, Sp);
                            }
                            else if (IsPrintedCombo)
                            {
                                // A plain parent prints only if nothing for this printer was
                                // already sent out separately.
                                item1.PrinterID = printerid;
                                AddOrder(item1, Sp);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups a line under its PrinterID, creating the list on first use.
        /// </summary>
        private void SetComboItemByPrinter(SalesOrderItem csitem, Dictionary<int, List<SalesOrderItem>> dictItemCombo)
        {
            if (dictItemCombo.ContainsKey(csitem.PrinterID))
            {
                dictItemCombo[csitem.PrinterID].Add(csitem);
            }
            else
            {
                List<SalesOrderItem> items = new List<SalesOrderItem>();
                items.Add(csitem);
                dictItemCombo.Add(csitem.PrinterID, items);
            }
        }

        /// <summary>
        /// 根据modifier的打印部设置切分订单
        /// </summary>
        /// <param name="Sp"></param>
        /// <param name="item"></param>
        private void SplitPrinterByModifier(Dictionary<int, SalesOrder> Sp, SalesOrderItem item)
        {
            // Groups unsent, unheld modifiers by printer and clears the parent's list. Modifiers
            // on the parent's printer go back on it; the others become standalone lines on their
            // own printer. The parent is added unless it is sent or is a combo with selections.
            // Held and sent modifiers are no longer on the parent afterwards.
            Dictionary<int, List<SalesOrderItem>> dictItemModifier = new Dictionary<int, List<SalesOrderItem>>();

            foreach (var item0 in item.ModifierItems)
            {
                if (!item0.Hold && !item0.FlagSentToKitchen)
                {
                    item0.LastUpdateTime = DateTime.Now;
                    item0.FlagToGo = item.FlagToGo;
                    if (dictItemModifier.ContainsKey(item0.PrinterID))
                    {
                        dictItemModifier[item0.PrinterID].Add(item0);
                    }
                    else
                    {
                        List<SalesOrderItem> items = new List<SalesOrderItem>();
                        items.Add(item0);
                        dictItemModifier.Add(item0.PrinterID, items);
                    }
                }
            }
            item.ModifierItems.Clear();
            SalesOrderItem mt;
            foreach (var pr in dictItemModifier.Keys)
            {
                if (pr == item.PrinterID)
                {
                    foreach (var ot in dictItemModifier[pr])
                    {
                        mt = ot;
                        item.ModifierItems.Add(mt);
                    }
                }
                else
                {
                    foreach (var ot in dictItemModifier[pr])
                    {
                        mt = ot;
                        mt.FlagIsModifier = false;
                        AddOrder(pr, mt, Sp);
                    }
                }
            }

            if (!item.FlagSentToKitchen && ((!item.RelatedProduct.FlagIsCombo) || (item.RelatedProduct.FlagIsCombo && item.ComboSelectionItems.Count == 0)))
            {
                AddOrder(item.PrinterID, item, Sp);
            }
        }

        /// <summary>
        /// 根据combo的打印部设置切分订单
        /// </summary>
        /// <param name="Sp"></param>
        /// <param name="item"></param>
        private void SplitPrinterByCombo(Dictionary<int, SalesOrder> Sp, SalesOrderItem item)
        {
            // Same pattern for combo selections. Putting selections back on a parent with the same
            // printer also clears the parent's Hold and sent flags.
            Dictionary<int, List<SalesOrderItem>> dictItemCombo = new Dictionary<int, List<SalesOrderItem>>();

            foreach (var item0 in item.ComboSelectionItems)
            {
                if (!item0.FlagSentToKitchen && !item0.Hold)
                {
                    item0.LastUpdateTime = DateTime.Now;
                    item0.FlagToGo = item.FlagToGo;
                    if (dictItemCombo.ContainsKey(item0.PrinterID))
                    {
                        dictItemCombo[item0.PrinterID].Add(item0);
                    }
                    else
                    {
                        List<SalesOrderItem> items = new List<SalesOrderItem>();
                        items.Add(item0);
                        dictItemCombo.Add(item0.PrinterID, items);
                    }
                }
            }
            item.ComboSelectionItems.Clear();
            SalesOrderItem mt;
            foreach (var pr in dictItemCombo.Keys)
            {
                if (pr == item.PrinterID)
                {
                    item.Hold = false;
                    item.FlagSentToKitchen = false;
                    foreach (var ot in dictItemCombo[pr])
                    {
                        mt = ot;
                        item.ComboSelectionItems.Add(mt);
                    }
                }
                else
                {
                    foreach (var ot in dictItemCombo[pr])
                    {
                        mt = ot;
                        AddOrder(pr, mt, Sp);
                    }
                }
            }

            if (!item.FlagSentToKitchen && !item.Hold)
            {
                AddOrder(item.PrinterID, item, Sp);
            }
        }

        /// <summary>
        /// 可以用此项目产生新的订单（修改相关打印机信息）
        /// </summary>
        /// <param name="printerid"></param>
        /// <param name="item"></param>
        /// <param name="Sp"></param>
        private void AddOrder(int printerid, SalesOrderItem item, Dictionary<int, SalesOrder> Sp)
        {
            // Adds the line to that printer's sub-order unless List.Contains finds it already
            // there, or clones this order's header as a new sub-order for the printer. The line is
            // then offered to its product's other printers.
            if (Sp.ContainsKey(printerid))
            {
                if (!Sp[printerid].Items.Contains(item))
                {
                    Sp[printerid].Items.Add(item);
                }
            }
            else
            {
                SalesOrder orderp = this.Clone();
                orderp.printerId = printerid;
                orderp.Items.Add(item);
                Sp.Add(printerid, orderp);
            }
            checkOtherPrinter(item, Sp);
        }

        private void AddOrder(SalesOrderItem item, Dictionary<int, SalesOrder> Sp)
        {
            // Follow-confirm products switch to the table's product-list printer when one is set.
            // A line with no positive printer joins no sub-order.
            if (item.RelatedProduct != null)
            {
                if (item.RelatedProduct.FlagPrintFollowConfirm)
                {
                    if (item.RelatedSalesOrder != null)
                    {
                        Table table = item.RelatedSalesOrder.RelatedTable;
                        if (table != null)
                        {
                            if (table.ProductListPrinterID > 0)
                            {
                                item.PrinterID = table.ProductListPrinterID;
                            }
                        }
                    }
                }
            }

            if (item.PrinterID > 0)
            {
                if (Sp.ContainsKey(item.PrinterID))
                {
                    if (!Sp[item.PrinterID].Items.Contains(item))
                    {
                        Sp[item.PrinterID].Items.Add(item);
                    }
                }
                else
                {
                    SalesOrder order = this.Clone();
                    order.printerId = item.PrinterID;
                    order.Items.Add(item);
                    Sp.Add(item.PrinterID, order);
                }
            }
            checkOtherPrinter(item, Sp);
        }

        private void checkOtherPrinter(SalesOrderItem item, Dictionary<int, SalesOrder> Sp)
        {
            // Clones the line for PrinterID2 and for PrinterID3 when each is set and differs from
            // the printers before it, and adds each clone through AddOrder.
            if (item.RelatedProduct.PrinterID2 > 0 && item.RelatedProduct.PrinterID != item.RelatedProduct.PrinterID2)
            {
                SalesOrderItem itemp = item.Clone();
                itemp.PrinterID = item.RelatedProduct.PrinterID2;
                AddOrder(itemp, Sp);
            }
            if (item.RelatedProduct.PrinterID3 > 0 && (item.RelatedProduct.PrinterID != item.RelatedProduct.PrinterID3) && (item.RelatedProduct.PrinterID2 != item.RelatedProduct.PrinterID3))
            {
                SalesOrderItem itemp = item.Clone();
                itemp.PrinterID = item.RelatedProduct.PrinterID3;
                AddOrder(itemp, Sp);
            }
        }
        /// <summary>
        /// Orders lines by product printer id, highest first; lines without a product go last.
        /// </summary>
        private int comparePrinterId(SalesOrderItem x, SalesOrderItem y)
        {
            if (x.RelatedProduct == null)
                return 1;
            if (y.RelatedProduct == null)
                return -1;
            return -(x.RelatedProduct.PrinterID - y.RelatedProduct.PrinterID);
        }

        private int compareLinenumber(SalesOrderItem x, SalesOrderItem y)
        {

            // Ascending by line number; subtraction works for line numbers of the size
            // AddOrderItem hands out.
            return x.OrderLineNumber - y.OrderLineNumber;
        }
        /// <summary>
        /// 比较项目是否相同，出单部相同并且包含的内容相同返回True
        /// </summary>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <returns></returns>
        public bool ComparItem(SalesOrderItem item1, SalesOrderItem item2, int PrinterID)
        {
            // Two lines are equal when their to-go flags match, their seats match (unless both
            // were sent), product, price, name, discount and discount tax type match, amounts
            // scale with quantity to within 0.8, and combos, modifiers and options match. A
            // PrinterID above zero limits the child checks to children on that printer.
            if (item1.FlagToGo != item2.FlagToGo)
            {
                return false;
            }
            if (!item1.FlagSentToKitchen || !item2.FlagSentToKitchen)
            {
                if (item1.SeatNumber != item2.SeatNumber)
                {
                    return false;
                }
            }
            if (item1.RelatedProduct.Id != item2.RelatedProduct.Id || item1.UnitPrice != item2.UnitPrice || item1.ProductName != item2.ProductName)
                return false;

            if (item1.DiscountID != item2.DiscountID || item1.DiscountTaxType != item2.DiscountTaxType)
                return false;
            // Cross-multiplies so that lines of different quantities compare by amount per unit.
            // Example: 10 for 1 against 20 for 2 gives 0; 10 for 1 against 21 for 2 gives 1, which
            // exceeds 0.8.
            decimal a = Math.Abs(item1.SalesAmount * item2.Quantity - item2.SalesAmount * item1.Quantity);
            if (item1.RelatedProduct.Id == item2.RelatedProduct.Id && (a) > 0.8M)
                return false;

            if (!ComparCombo(item1, item2, PrinterID)) return false;
            if (!ComparModifier(item1, item2, PrinterID))
                return false;
            if (!ComparOption(item1, item2))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The counts must agree. Then every selection of item1 must pair with a distinct, unused
        /// selection of item2 with the same product, modifiers and options.
        /// </summary>
        private bool ComparCombo(SalesOrderItem item1, SalesOrderItem item2, int PrinterID)
        {
            if (PrinterID > 0)
            {
                var IDs = 0;
                var IDs1 = 0;

                foreach (var sitem in item1.ComboSelectionItems)
                {
                    if (PrinterID == sitem.PrinterID) IDs++;
                }
                foreach (var sitem in item2.ComboSelectionItems)
                {
                    if (PrinterID == sitem.PrinterID) IDs1++;
                }
                if (IDs != IDs1) return false;
            }
            else
            {
                if (item1.ComboSelectionItems.Count != item2.ComboSelectionItems.Count) return false;
            }

            List<Guid> guids = new List<Guid>();
            foreach (var sitem in item1.ComboSelectionItems)
            {
                if (PrinterID > 0 && sitem.PrinterID != PrinterID)
                    continue;
                bool IsFind = false;
                foreach (var comItem2 in item2.ComboSelectionItems)
                {
                    if (guids.Contains(comItem2.GUID)) continue;
                    if (PrinterID > 0 && comItem2.PrinterID != PrinterID)
                        continue;

                    if (sitem.RelatedProduct.Id == comItem2.RelatedProduct.Id)
                    {
                        if (ComparModifier(sitem, comItem2, PrinterID) && ComparOption(sitem, comItem2))
                        {
                            guids.Add(comItem2.GUID);
                            IsFind = true;
                            break;
                        }
                    }


                }
                if (!IsFind)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same pairing for modifiers, comparing product and options.
        /// </summary>
        private bool ComparModifier(SalesOrderItem item1, SalesOrderItem item2, int PrinterID)
        {
            if (PrinterID > 0)
            {
                var IDs = 0;
                var IDs1 = 0;

                foreach (var sitem in item1.ModifierItems)
                {
                    if (PrinterID == sitem.PrinterID) IDs++;
                }
                foreach (var sitem in item2.ModifierItems)
                {
                    if (PrinterID == sitem.PrinterID) IDs1++;
                }
                if (IDs != IDs1) return false;
            }
            else
            {
                if (item1.ModifierItems.Count != item2.ModifierItems.Count) return false;
            }

            List<Guid> guids = new List<Guid>();
            foreach (var sitem in item1.ModifierItems)
            {
                if (PrinterID > 0 && sitem.PrinterID != PrinterID)
                    continue;
                bool IsFind = false;
                foreach (var comItem2 in item2.ModifierItems)
                {
                    if (guids.Contains(comItem2.GUID)) continue;
                    if (PrinterID > 0 && comItem2.PrinterID != PrinterID)
                        continue;

                    if (sitem.RelatedProduct.Id == comItem2.RelatedProduct.Id)
                    {
                        if (ComparOption(sitem, comItem2))
                        {
                            guids.Add(comItem2.GUID);
                            IsFind = true;
                            break;
                        }
                    }


                }
                if (!IsFind)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 比较Option项是否相同
        /// </summary>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <returns></returns>
        private bool ComparOption(SalesOrderItem item1, SalesOrderItem item2)
        {
            // Two empty option lists are equal. Otherwise the counts must agree, and every option
            // of item1 needs one in item2 with the same id, price and name, ignoring case.
            if (item1.Options.Count == 0 && item2.Options.Count == 0)
            {
                return true;
            }
            else if ((item1.Options.Count != item2.Options.Count))
            {
                return false;
            }
            else
            {
                foreach (OptionItem op1 in item1.Options)
                {
                    bool flag = false;
                    foreach (OptionItem op2 in item2.Options)
                    {
                        if (op1.OptionItemID == op2.OptionItemID && op1.Price == op2.Price && op1.OptionItemName.Equals(op2.OptionItemName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// In-memory seat of this order or sub-order. The DAO's SeatNumber, mapped by
        /// MultipleOrderNumber, is separate.
        /// </summary>
        int seatNumber = 0;
        /// <summary>
        /// 餐桌上的座位号
        /// </summary>
        public int SeatNumber
        {
            get { return seatNumber; }
            set { seatNumber = value; }
        }
        /// <summary>
        /// True for the seat sub-orders that splitBySeatNumber creates.
        /// </summary>
        bool flagSubSalesOrder = false;
        public bool FlagSubSalesOrder
        {
            get { return flagSubSalesOrder; }
            set { flagSubSalesOrder = value; }
        }

        /// <summary>
        /// 取出该订单中对应于桌位0的项目，用于在各个座位之前共享
        /// </summary>
        /// <returns></returns>
        public List<SalesOrderItem> getSharedItems()
        {
            // Lines at seat 0 are shared across all seats.
            int seatNumber = 0;
            List<SalesOrderItem> sharedItems = new List<SalesOrderItem>();

            foreach (SalesOrderItem item in Items)
            {
                if (item.SeatNumber == seatNumber)
                {
                    sharedItems.Add(item);
                }
            }

            return sharedItems;
        }

        /// <summary>
        /// 根据桌号分割订单
        /// </summary>
        /// <returns></returns>
        public List<SalesOrder> SplitBySeatNumber()
        {
            // Seat sub-orders come from splitBySeatNumber. Each shared line is split once with
            // Share by the number of seats, and the same resulting objects are added to every
            // sub-order. GuestCount becomes the seat count when there is more than one seat.
            List<SalesOrderItem> sharedItems = getSharedItems();
            List<SalesOrderItem> sharedSitems = new List<SalesOrderItem>();
            List<SalesOrder> splitOrders = splitBySeatNumber();

            int seatNumbersCount = splitOrders.Count;

            foreach (SalesOrderItem item in sharedItems)
            {
                sharedSitems.Add(item.Share(seatNumbersCount));
            }
            foreach (SalesOrder so in splitOrders)
            {
                so.Items.AddRange(sharedSitems);
            }

            if (splitOrders.Count > 1) GuestCount = splitOrders.Count;
            return splitOrders;
        }

        private List<SalesOrder> splitBySeatNumber()
        {
            // Sorts lines by seat, highest first, so each seat forms one run, and starts a
            // sub-order at each new seat, skipping seat 0. Example: seats 1, 2, 2 give the seat 2
            // sub-order first, then seat 1.
            int seatNumber = -1;
            int orderCount = 0;
            List<SalesOrder> orders = new List<SalesOrder>();

            Items.Sort(compareSeatNumber);//按座位号排序

            foreach (SalesOrderItem item in Items)
            {
                if (item.SeatNumber == 0)
                {
                    continue;
                }
                else
                {
                    if (item.SeatNumber != seatNumber)
                    {
                        seatNumber = item.SeatNumber;
                        ++orderCount;
                        // Sub-orders copy the Id, table, discount, times and MultipleOrderNumber;
                        // the other header fields start empty.
                        SalesOrder so = new SalesOrder();
                        so.orderDiscount = orderDiscount;
                        so.seatNumber = seatNumber;
                        so.flagSubSalesOrder = true;
                        so.MultipleOrderNumber = MultipleOrderNumber;
                        so.Id = Id;
                        so.ReceiptDateTime = ReceiptDateTime;
                        so.RelatedTable = RelatedTable;
                        so.OrderStartDateTime = OrderStartDateTime;
                        so.OrderEndDateTime = OrderEndDateTime;
                        orders.Add(so);
                    }
                    orders[orderCount - 1].Items.Add(item);
                }
            }
            foreach (SalesOrder sItem in orders)
            {
                sItem.Items.Sort(compareLinenumber);
            }
            // Both the sub-orders and this order are put back into line-number order.
            Items.Sort(compareLinenumber);
            if (orderCount > 1) FlagSalesOrderSplitted = true;
            return orders;
        }

        private int compareSeatNumber(SalesOrderItem x, SalesOrderItem y)
        {
            // Nulls go last, and the sign flip sorts seats in descending order.
            if (x == null)
                return 1;
            if (y == null)
                return -1;

            return -(x.SeatNumber - y.SeatNumber);
        }

        public decimal TotalPaid
        {
            get
            {
                // Sums every settlement, including the on-credit and walk-away types that
                // PaidAmount leaves out.
                decimal totalPaid = 0;
                foreach (Settlement set in settlements)
                {
                    totalPaid += set.ReceivedAmount;
                }
                return totalPaid;
            }
        }

        /// <summary>
        /// 获取订单实付金额
        /// </summary>
        public decimal TotalAmount
        {
            // Received amount plus tax; tips and rounding are not included.
            get { return TotalReceivedAmount + TotalTaxes; }
        }

        /// <summary>
        /// 获取折扣金额
        /// </summary>
        public decimal TotalDiscount
        {
            // Order discount plus line discounts, without the ShowDiscTotal override.
            get { return TotalOrderDiscount + TotalOrderItemsDiscount; }
        }
        private Customer _customer = null;
        /// <summary>
        /// 实时客人
        /// </summary>
        public Customer Customer
        {
            get
            {
                // Loads from the console terminal when CustomerID is set and no customer is
                // cached, or the cached one has an empty id.
                if ((_customer == null || _customer.ID == Guid.Empty) && CustomerID != Guid.Empty)
                {
                    _customer = new Customer().Get(CustomerID, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                }
                return _customer;
            }
            set
            {
                _customer = value;
                // Clearing the customer clears CustomerID as well.
                CustomerID = value != null ? value.ID : new Guid();
            }
        }
        private Guid _customer_OnCredit_ID = Guid.Empty;
        private Customer _customer_OnCredit = null;
        public Customer Customer_OnCredit
        {
            get
            {
                // Loaded through _customer_OnCredit_ID on each read while no customer is held, so
                // a lookup that returns null is tried again.
                if (_customer_OnCredit == null)
                {
                    _customer_OnCredit = new Customer().Get(_customer_OnCredit_ID, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                }

                return _customer_OnCredit;
            }
            set
            {
                _customer_OnCredit = value;
                _customer_OnCredit_ID = value != null ? value.ID : Guid.Empty;
            }
        }
        /// <summary>
        /// 订单传送方式
        /// </summary>
        public SalesOrderDispatchType OrderDispatchType
        {
            get
            {
                // Casts without a range check, so an unlisted id gives an enum value with no name.
                return (SalesOrderDispatchType)OrderDispatchTypeID;
            }
            set
            {
                OrderDispatchTypeID = (int)value;
            }
        }

        private decimal paidAmount = 0.0M;
        /// <summary>
        /// Caches behind PaidAmount; nothing in this class resets the flag once it is set.
        /// </summary>
        private bool paidAmountIsUpdated = false;

        /// <summary>
        /// 已付款金额
        /// </summary>
        public decimal PaidAmount
        {
            get
            {
                // Computed once per instance, so later settlement changes do not alter the value.
                // Types 6 and 7, shown by CheckStatus as On Credit and Walk Away, are not counted
                // as paid.
                if (!paidAmountIsUpdated)
                {
                    paidAmount = 0.0M;
                    foreach (Settlement sm in this.settlements)
                    {
                        if (sm.SettlementTypeID != 6 && sm.SettlementTypeID != 7)
                            paidAmount += sm.ReceivedAmount;
                    }
                    paidAmountIsUpdated = true;
                }
                return paidAmount;
            }
        }

        private string checkStatus = "Paid";
        private bool checkStatusIsUpdated = false;

        public string CheckStatus
        {
            get
            {
                // The first settlement of type 6 or 7 decides; without one the status stays
                // "Paid". Like PaidAmount, it is computed only once.
                if (!checkStatusIsUpdated)
                {
                    foreach (Settlement sm in this.settlements)
                    {
                        if (sm.SettlementTypeID == 6)
                        {
                            checkStatus = "On Credit";
                            break;
                        }
                        else if (sm.SettlementTypeID == 7)
                        {
                            checkStatus = "Walk Away";
                            break;
                        }
                    }
                    checkStatusIsUpdated = true;
                }
                return checkStatus;
            }
        }

        /// <summary>
        /// 剩余应付款
        /// </summary>
        public decimal Shortfall
        {
            get
            {
                // Only on-account orders have a shortfall. Example: a total of 109 with 60 paid
                // leaves 49.
                if (!FlagOnAccount) return 0.0M;
                return TotalAmount - PaidAmount;
            }
        }

        /// <summary>
        /// 是否清单中所有购物车的项目被删除完毕
        /// </summary>
        public bool IsFinished
        {
            get
            {
                //如果还有子项未完成则未完成
                foreach (SalesOrderItem item in Items)
                {
                    // An order with no lines counts as finished.
                    if (!item.FlagDeletion) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 返还的金额
        /// </summary>
        public decimal RefundTotalAmount = 0.0M;
        /// <summary>
        /// Refund figures are plain fields that Clone copies.
        /// </summary>
        public decimal RefundSalesAmount = 0.0M;
        public decimal RefundTaxAmount = 0.0M;
        /// <summary>
        /// Clone copies this by reference.
        /// </summary>
        public User ManageUser = null;
    }
}
