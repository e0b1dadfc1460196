/*
 * Splits one sales order into several bills, shown as group boxes inside pnlBills, and lets the
 * user move items or guests between bills, split single items or the whole order, print bills and
 * check each one out. The constructor locks a dine-in order. Load then splits it by seat number,
 * restores each bill's stored checkout status and builds at least 11 bill boxes, each carrying its
 * SalesOrder in Tag. Clicks on item boxes and bill boxes drive a selection state (CurrentProduct,
 * parent, CurrentGroup), which FrmSplitBills_Click turns into moves. Edits clear IsSave; close and
 * checkout rebuild the parent's item list and a CheckoutStatus string from all bills and save them
 * to the console and server terminals, and once every non-empty bill is paid the parent order is
 * checked out as a whole.
 */
using BELVANIA.Business;
using BELVANIA.ValnoLor;
using BELVANIA.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    public partial class FrmSplitBills : Form
    {

        /// <summary>
        /// The order passed to the constructor, the same object as CurrentOrder below. This
        /// reference is used for the reprint flag, for reloading the order from its server and for
        /// the table status. btnCheckout_Click puts it back if it is null after the checkout
        /// dialog.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Floating read-only hint that lists the selected item's options, modifiers and combo
        /// selections.
        /// </summary>
        TextBox tHit = new TextBox();
        SalesOrder CurrentOrder = null;
        /// <summary>
        /// Checkout printer mapping. The form refuses to open without one, and print passes it to
        /// PrintByCustomer for every bill.
        /// </summary>
        PrintEnginee.PrinterMapping printer = null;

        /// <summary>
        /// The colours encode state: white for a plain bill, yellow for a printed one, orange for a
        /// paid one, pink for the selected item and light cyan for the selected bill.
        /// showGroupColor leaves pink (and SpringGreen) item boxes alone, so the selection survives
        /// a repaint.
        /// </summary>
        Color NornulColor = Color.White;
        Color PrintColor = Color.Yellow;
        Color SelectColorProduct = Color.Pink;
        Color SelectColorGroup = Color.LightCyan;
        Color CheckColorGroup = Color.Orange;

        /// <summary>
        /// Selection state. CurrentProduct is the item box picked for moving or splitting, and
        /// CurrentGroup is the bill box picked last. FrmSplitBills_Click reads both to decide
        /// between moving an item and moving a guest.
        /// </summary>
        TextBox CurrentProduct = null;
        GroupBox CurrentGroup = null;
        List<TextBox> Product = new List<TextBox>();
        /// <summary>
        /// Bill boxes in display order. After ShowBills each box's TabIndex is its list position
        /// plus one, and the save methods use that number as the bill's seat number.
        /// </summary>
        List<GroupBox> gbBills = new List<GroupBox>();
        /// <summary>
        /// Per-seat orders returned by SplitBySeatNumber on Load. SeatNumber maps a seat number to
        /// its index in this list.
        /// </summary>
        List<SalesOrder> SplitBills = new List<SalesOrder>();
        /// <summary>
        /// 座位和账单索引对应字典，用于生成账单是快速定位已生成的账单
        /// </summary>
        Dictionary<int, int> SeatNumber = new Dictionary<int, int>();


        /// <summary>
        /// 该订单项总数，如果比座位项总数要大，则使用该两值中的大的作为列表项显示数量
        /// </summary>
        int OrderCount = 0;
        /// <summary>
        /// Index in gbBills of the first box drawn after bill 1 in ShowBills's rotating strip.
        /// btnPageBill advances it, ShowBills wraps it back to 1, and a double-click on an item
        /// moves the item to this bill.
        /// </summary>
        int BillIndex = 1;
        /// <summary>
        /// 外卖单实体
        /// </summary>
        TakeOutModel _Model = null;

        /// <summary>
        /// Bill box that owns CurrentProduct. CheckMove and the move test in FrmSplitBills_Click
        /// compare against it.
        /// </summary>
        GroupBox parent = new GroupBox();

        /// <summary>
        /// True while no split change is pending. Every edit clears it, and the two SaveOroder
        /// methods write to the database only when it is false.
        /// </summary>
        bool IsSave = true;
        /// <summary>
        /// Index of the first child box shown in the selected bill when its items need more than
        /// one page. btnPageProduct adds PageSize to it.
        /// </summary>
        int PageStart = 0;
        /// <summary>
        /// Number of 50-pixel rows that fit in a bill box, recomputed by showGroupColor.
        /// </summary>
        int PageSize = 0;
        /// <summary>
        /// Holds the result of the last IsCheckOutAllBills call.
        /// </summary>
        bool IsCheckOutAll = true;

        /// <summary>
        /// A missing order or a missing checkout printer cancels the form. A dine-in order whose
        /// LockStatus is above 0 is refused with a message. Otherwise the order is locked with
        /// status 2, both in memory and through SetOrderLockStatus; btnClose and the Load failure
        /// paths reset the lock to 0.
        /// </summary>
        public FrmSplitBills(SalesOrder Order)
        {
            CurrentOrder = Order;
            printer = App.GetCheckOutPrinter();
            if (CurrentOrder == null || printer == null)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            // Only dine-in orders are checked and locked; other dispatch types open without a
            // lock.
            if (CurrentOrder.OrderDispatchType == SalesOrderDispatchType.DineIn)
            {
                if (CurrentOrder.LockStatus > 0)
                {
                    App.POSInfo(Language.Get("TheOrderWasBeinUusedByOtherTerminal.", "The order was being used by other terminal."));
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                CurrentOrder.LockStatus = 2;
                new BELVANIA.POS.Commom().SetOrderLockStatus(Order, 2);
            }
            CurrentSalesOrder = Order;
            // tHit is added before InitializeComponent, so it takes index 0 in Controls, the front
            // of the z-order, and is drawn above every designer control.
            Controls.Add(this.tHit);
            InitializeComponent();
            Language.Set(this);
            // Each resize re-centres and hides the hint box through ShowHit().
            Resize += FrmSplitBills_Resize;
        }

        void FrmSplitBills_Resize(object sender, EventArgs e)
        {
            ShowHit();
        }
        /// <summary>
        /// 隐藏提示信息
        /// </summary>
        void tHit_Click(object sender, EventArgs e)
        {
            tHit.Visible = false;
        }

        private void FrmSplitBills_Load(object sender, EventArgs e)
        {
            // Centres the hidden progress panel using pnlBills's size. The panel is shown only
            // while SaveOrder runs.
            pnlStatus.Location = new Point((pnlBills.Width - pnlStatus.Width) / 2, (pnlBills.Height - pnlStatus.Height) / 2);
            Focus();
            try
            {
                //创建账单
                BillIndex = 1;
                // Produces one order per seat. An empty result unlocks the order and closes the
                // form.
                SplitBills = CurrentOrder.SplitBySeatNumber();
                // OrderCount starts as the number of seat bills, and InitBills raises it to the
                // final number of boxes.
                OrderCount = SplitBills.Count;
                if (OrderCount == 0)//未找到数据，直接关闭账单
                {
                    App.POSInfo(Language.Get("NOFOUNDDATA", "NO FOUND DATA"));
                    new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentOrder, 0);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                // InitBills builds the boxes, fills them and already lays them out; the ShowBills
                // call after ShowOrderInfo repeats the layout. Split Item, Print and Checkout stay
                // disabled until an item or bill is selected, and tProduct_Click and
                // showGroupColor enable them again.
                InitBills();
                ShowOrderInfo();
                ShowBills();
                btnCheckout.Enabled = false;
                btnPrint.Enabled = false;
                btnSplitItem.Enabled = false;
                pnlBills.Focus();
            }
            catch (Exception ex)
            {
                // Any failure while loading releases the constructor's lock before cancelling.
                new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentOrder, 0);
                Business.Utility.WriteErrorLog(ex.Message + ex.InnerException, "FrmSplitBills_Load");
                DialogResult = DialogResult.Cancel;
                Close();
            }
            Focus();
        }

        /// <summary>
        /// 初始化账单
        /// 1.读取各账单付款状态
        /// 2.读取账单明细信息
        /// </summary>
        private void InitBills()
        {
            // Copies the discount, AYCE, remote and server settings from the parent onto each seat
            // bill and recalculates it. It records seat→index in SeatNumber and tracks the highest
            // seat. The number of boxes becomes max(bill count, highest seat, 11): seats 1, 2 and
            // 14 give 14 boxes, seats 1 and 2 give 11. A failure is only logged.
            try
            {
                int seatNumber = 0;
                //账单付款情况
                Dictionary<int, List<int>> billStatus = CurrentSalesOrder.GetCheckOutStatus();

                // Keys are seat numbers. Each value starts with the bill status and may carry four
                // more scaled totals, in the format written by SaveOroderForClose.
                if (billStatus.Count > 0)
                {
                    // Settlements are loaded only when some bill already has a stored status.
                    CurrentSalesOrder.Settlements = new Settlement().GetPreviwCheck(CurrentSalesOrder, CurrentSalesOrder.Server);
                    for (int i = 0; i < OrderCount; i++)
                    {
                        SplitBills[i].DiscountID = CurrentSalesOrder.DiscountID;
                        SplitBills[i].OpenDiscountValue = CurrentSalesOrder.OpenDiscountValue;
                        SplitBills[i].IsAyce = CurrentSalesOrder.IsAyce;
                        SplitBills[i].IsRemote = CurrentSalesOrder.IsRemote;
                        SplitBills[i].Server = CurrentSalesOrder.Server;
                        int key = SplitBills[i].SeatNumber;
                        SplitBills[i].calculate();
                        if (billStatus.ContainsKey(key))
                        {
                            SplitBills[i].Status = (SalesOrderStatus)billStatus[key][0];
                            // Five-value entries also restore discount, tax and received amount,
                            // stored in thousandths, and the rounding amount, stored in
                            // hundred-thousandths. A stored 1250 becomes a discount of 1.25, and
                            // 5000 becomes a rounding of 0.05. Shorter entries restore only the
                            // status.
                            if (billStatus[key].Count == 5)//兼容旧数据
                            {
                                SplitBills[i].TotalOrderDiscount = Convert.ToDecimal(billStatus[key][1]) / 1000;
                                SplitBills[i].TotalTaxes = Convert.ToDecimal(billStatus[key][2]) / 1000;
                                SplitBills[i].TotalReceivedAmount = Convert.ToDecimal(billStatus[key][3]) / 1000;
                                SplitBills[i].RoundAmount = Convert.ToDecimal(billStatus[key][4]) / 100000;
                            }
                        }
                        // For duplicate seat numbers the first bill's index is kept.
                        if (!SeatNumber.ContainsKey(key))
                            SeatNumber.Add(key, i);
                        if (seatNumber < key) seatNumber = key;

                    }
                }
                else
                {
                    for (int i = 0; i < OrderCount; i++)
                    {
                        SplitBills[i].DiscountID = CurrentSalesOrder.DiscountID;
                        SplitBills[i].OpenDiscountValue = CurrentSalesOrder.OpenDiscountValue;
                        SplitBills[i].IsAyce = CurrentSalesOrder.IsAyce;
                        SplitBills[i].IsRemote = CurrentSalesOrder.IsRemote;
                        SplitBills[i].Server = CurrentSalesOrder.Server;
                        int key = SplitBills[i].SeatNumber;
                        SplitBills[i].calculate();
                        if (!SeatNumber.ContainsKey(key))
                            SeatNumber.Add(key, i);
                        if (seatNumber < key) seatNumber = key;

                    }
                    SetLastOrder2();
                }
                // The box count must reach the highest seat, so that every seat bill has a box
                // whose TabIndex equals its seat number; BindBills matches on that.
                if (OrderCount < seatNumber) OrderCount = seatNumber;
                // At least 11 boxes: the tall bill 1 plus two rows of five in ShowBills.
                if (OrderCount < 11) OrderCount = 11;
                CreateBills(OrderCount);
                BindBills(OrderCount);
                ShowBills();
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message + ex.InnerException, "SplitBill:InitBills");
            }
        }

        /// <summary>
        /// 创建账单
        /// </summary>
        private void CreateBills(int count)
        {
            // The post-increment makes idx start at 1 inside the loop, so count 11 creates boxes
            // numbered 1 to 11.
            int idx = 0;
            while (idx++ < count)
            {
                GroupBox gb = CreateBill(idx);
                gbBills.Add(gb);
            }

        }

        /// <summary>
        /// 创建账单
        /// </summary>
        /// <param name="billIndex"></param>
        GroupBox CreateBill(int billIndex)
        {
            // Each box starts at the panel height minus 5 and keeps its bill number in TabIndex;
            // ShowBills later sets its real size and position. The name comes from the current
            // millisecond, and showProduct prefixes every item box name with it.
            int current = pnlBills.Height - 5;
            GroupBox gb = new GroupBox();
            gb.Height = current;
            gb.Top = 0;
            gb.TabIndex = billIndex;
            gb.Text = "Bill ";
            gb.Name = "Bill-" + DateTime.Now.Millisecond.ToString();
            gb.BackColor = NornulColor;
            // Clicks on the empty area of a bill go to FrmSplitBills_Click, the same handler that
            // item and summary boxes forward to.
            gb.Click += new EventHandler(FrmSplitBills_Click);
            gb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            pnlBills.Controls.Add(gb);
            return gb;
        }

        void BindBills(int OrderCount)
        {
            // A box whose number matches a seat gets that seat's bill and draws its items. Every
            // other box gets a fresh order from CreateOrder.
            int i = -1;
            int count = gbBills.Count;
            while (++i < count)
            {
                if (SeatNumber.ContainsKey(gbBills[i].TabIndex))
                {
                    gbBills[i].Tag = SplitBills[SeatNumber[gbBills[i].TabIndex]];
                    showProduct(gbBills[i]);
                }
                else
                {
                    gbBills[i].Tag = CreateOrder();
                }
            }
        }

        /// <summary>
        /// 生成新的账单
        /// </summary>
        SalesOrder CreateOrder()
        {
            // Returns a clone of the parent order marked as a split sub-order. Callers store it in
            // a box's Tag, and btnSplitOrder_Click and btnSplitEvenly_Click clear its Items before
            // filling it.
            if (CurrentOrder == null) return null;
            SalesOrder order = CurrentOrder.Clone();
            order.FlagSubSalesOrder = true;
            order.FlagSalesOrderSplitted = true;

            return order;
        }

        private void ShowBills()
        {
            // Places bill 1 at full panel height on the left and the other boxes in two
            // half-height rows to its right, starting from BillIndex and wrapping to 1. With 11
            // boxes, pageSize2 is ceil(10/2) = 5, each box is ceil(panel width / 6) wide, and the
            // row break comes after the fifth box. Titles and TabIndex are refreshed for every
            // box, so TabIndex becomes list position + 1 even for boxes added by btnAdd.
            int total = gbBills.Count;
            int pageSize2 = (int)Math.Ceiling((gbBills.Count - 1.0) / 2.0);
            int x = 0, y = 0;
            int w = (int)Math.Ceiling(pnlBills.Width / (pageSize2 + 1.0));
            int count = total;

            gbBills[0].Size = new Size(w, pnlBills.Height);
            gbBills[0].Left = x;
            gbBills[0].Text = Language.Get("Bill", "Bill") + " 1" + "    " + Language.Get("Item", "Item") + ":" + getproductcount(gbBills[0]);

            var idx = 0;
            int i = BillIndex;
            int height = pnlBills.Height / 2 - 10;
            int left = x;
            Size size = new Size(w, height);
            while (++idx < count)
            {
                if (i >= total) i = 1;
                left += w + 2;
                gbBills[i].Visible = true;
                gbBills[i].Location = new Point(left, y);
                gbBills[i].Width = w;
                gbBills[i].Text = Language.Get("Bill", "Bill") + " " + (i + 1).ToString() + "    " + Language.Get("Item", "Item") + ":" + getproductcount(gbBills[i]);
                gbBills[i].TabIndex = i + 1;
                gbBills[i].Size = size;
                // At the end of a row the next box goes to the second row. left resets to x, and
                // the next pass adds w + 2 again, so both rows start just right of bill 1.
                if (idx >= pageSize2 && idx % pageSize2 == 0)
                {
                    y += pnlBills.Height / 2 + 10;
                    left = x;
                }
                i++;
            }
            // Keeps BillIndex within 1..total-1, so paging past the last box returns to the start.
            if (BillIndex >= total) BillIndex = 1;
            pnlBills.Update();
        }

        /// <summary>
        /// Counts every item in the bill, including items that showProduct hides because
        /// FlagHasPrice is false. A box without a SalesOrder tag shows 0.
        /// </summary>
        private string getproductcount(GroupBox gb)
        {
            if (gb.Tag == null)
            {
                return "0";
            }
            SalesOrder Order = (SalesOrder)gb.Tag;
            if (Order == null)
            {
                return "0";
            }
            return Order.Items.Count.ToString();
        }

        public BELVANIA.Model.TakeOutModel Model
        {
            // Set by the caller before the form is shown. ShowOrderInfo passes it to GetTableName,
            // and print uses its Note as a customer name for orders without a customer.
            set { _Model = value; }
        }

        private void ShowOrderInfo()
        {
            // The header shows the order's short ID and the table name from
            // App.AppPos.GetTableName.
            StringBuilder sb = new StringBuilder(Language.Get("CurrentOrder", "Current Order") + ":");
            sb.Append(CurrentOrder.ShortID);
            sb.Append("    ");
            sb.Append(App.AppPos.GetTableName(CurrentOrder, _Model));
            lblOrder.Text = sb.ToString();
        }

        /// <summary>
        /// With no item selected, the clicked item is selected and its hint shown. Clicking the
        /// same item again clears the selection. Clicking another item moves the selection only
        /// when that item lies in CurrentGroup. Items in a paid bill are ignored; every other click
        /// is then forwarded to FrmSplitBills_Click with the item's bill box, so the bill-level
        /// logic runs next.
        /// </summary>
        void tProduct_Click(object sender, EventArgs e)
        {
            btnSplitItem.Enabled = false;
            GroupBox gb = (GroupBox)((TextBox)sender).Parent;
            if (gb.Tag == null || ((SalesOrder)gb.Tag).Status == SalesOrderStatus.PAID)
            {
                return;
            }
            if (CurrentProduct == null)
            {
                parent = gb;
                CurrentProduct = ((TextBox)sender);
                CurrentProduct.BackColor = SelectColorProduct;

                // The hint is placed relative to the bill's left edge and the item box's top.
                ShowHit((SalesOrderItem)CurrentProduct.Tag, parent.Left, CurrentProduct.Top);
                btnSplitItem.Enabled = true;
            }
            else if (((TextBox)sender).Equals(CurrentProduct))
            {
                CurrentProduct.BackColor = NornulColor;
                CurrentProduct = null;
                parent = null;
                tHit.Visible = false;
            }
            else if (CurrentGroup != null)
            {
                if (gb.Equals(CurrentGroup))
                {
                    parent = gb;
                    CurrentProduct.BackColor = NornulColor;
                    CurrentProduct = ((TextBox)sender);
                    CurrentProduct.BackColor = SelectColorProduct;
                    ShowHit((SalesOrderItem)CurrentProduct.Tag, parent.Left, CurrentProduct.Top);
                    btnSplitItem.Enabled = true;
                }
            }
            FrmSplitBills_Click(((TextBox)sender).Parent, e);
        }

        /// <summary>
        /// Clears all selection, reselects this item (which also selects its bill) and then clicks
        /// the box at BillIndex. The item therefore goes straight to the first bill of the rotating
        /// strip whenever FrmSplitBills_Click allows the move.
        /// </summary>
        void tProduct_DoubleClick(object sender, EventArgs e)
        {
            parent = null;
            CurrentGroup = null;
            CurrentProduct = null;
            tProduct_Click(sender, e);
            FrmSplitBills_Click(gbBills[BillIndex], e);
        }

        /// <summary>
        /// 移动条件检测
        /// 移动的产品数量大约1个，同时当前的父节点为“移动账单”
        /// 条件成立返回TRUE，否则返回FALSE
        /// </summary>
        /// <returns></returns>
        private bool CheckMove()
        {
            // Bill 1 must keep at least one priced item. A move out of bill 1 is allowed only
            // while it holds two or more items with FlagHasPrice; moves from any other bill return
            // true. For example, bill 1 with one priced item and one unpriced item returns false.
            bool result = false;
            if (parent.TabIndex == 1)//父节点为移动账单
            {
                SalesOrder Order = (SalesOrder)parent.Tag;
                int c = 0;
                foreach (SalesOrderItem item in Order.Items)
                {
                    if (item.FlagHasPrice())
                    {
                        c++;
                        if (c > 1)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Handles a click on a bill. If no bill is selected, the click selects it. A later click
        /// on a different bill does one of two things. If an item is selected, belongs to another
        /// bill and CheckMove allows it, the item moves there. Otherwise one guest (NumberOfPeople)
        /// moves from the selected bill to the clicked one. Neither happens when either bill is
        /// paid.
        /// </summary>
        void FrmSplitBills_Click(object sender, EventArgs e)
        {
            GroupBox gb = (GroupBox)sender;
            if (CurrentGroup == null)
            {
                CurrentGroup = gb;
                showGroupColor(CurrentGroup, SelectColorGroup);
            }
            else
            {
                CurrentGroup.BackColor = System.Drawing.Color.White;

                GroupBox a = gb;
                if (!CurrentGroup.Equals(gb))
                {
                    SalesOrder order1 = (SalesOrder)CurrentGroup.Tag;
                    if (order1 == null) return;
                    // After a move, SetLastOrder rebalances the remainder bill before both bills
                    // are redrawn. The source bill stays selected (a = CurrentGroup), so several
                    // items can be moved out in turn. A move blocked by a paid bill still clears
                    // the item selection and selects the clicked bill.
                    if (CurrentProduct != null && !parent.Equals(gb) && CheckMove())//提取账单明细
                    {
                        if (!(order1.Status == SalesOrderStatus.PAID))
                        {
                            //判断目标账单是否为PAID
                            if (gb.Tag != null)
                            {
                                SalesOrder orderT = (SalesOrder)gb.Tag;
                                if (!(orderT.Status == SalesOrderStatus.PAID))
                                {
                                    // Moving an item reopens the source bill, so a printed bill
                                    // goes back to OPEN.
                                    order1.Status = SalesOrderStatus.OPEN;
                                    RemoveTextBox(CurrentGroup, CurrentProduct);
                                    AddTextBox(gb, CurrentProduct);
                                    SetLastOrder();

                                    showProduct(CurrentGroup);
                                    showProduct(gb);
                                    //恢复账单容器显示颜色
                                    showGroupColor(gb, NornulColor);

                                    a = CurrentGroup;
                                }
                            }
                        }
                        CurrentProduct.BackColor = NornulColor;
                        CurrentProduct = null;
                    }
                    else
                    {
                        if (!(order1.Status == SalesOrderStatus.PAID))
                        {
                            if (gb.Tag != null)
                            {
                                SalesOrder orderT = (SalesOrder)gb.Tag;
                                if (!(orderT.Status == SalesOrderStatus.PAID))
                                {
                                    // A guest moves only if the source keeps at least one and the
                                    // target already has one: 2 and 1 become 1 and 2, while 1 and
                                    // 3 stay as they are.
                                    if (order1.NumberOfPeople > 1 && orderT.NumberOfPeople > 0)
                                    {
                                        order1.NumberOfPeople--;
                                        orderT.NumberOfPeople++;
                                        showProduct(CurrentGroup);
                                        showProduct(gb);
                                    }
                                }
                            }
                        }
                        // Switching bills resets item paging.
                        PageStart = 0;
                    }
                    showGroupColor(CurrentGroup, NornulColor);
                }
                // The bill box's own background marks the selection; showGroupColor paints only
                // the child boxes inside it.
                CurrentGroup = a;
                showGroupColor(a, SelectColorGroup);
                CurrentGroup.BackColor = System.Drawing.Color.LightCyan;
            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        void SaveOroderForClose()
        {
            // Saves the current split without checking out, and returns at once when nothing has
            // changed. Items from every non-empty bill are renumbered to that bill's number and
            // collected into one list. Each bill appends
            // 'seat,status,discount×1000,tax×1000,received×1000,round×100000;' to CheckoutStatus,
            // which InitBills reads back on the next open. Convert.ToInt32 rounds, so a rounding
            // of -0.02 is stored as -2000 and finer fractions are lost.
            if (CurrentOrder == null || CurrentSalesOrder == null || (IsSave)) return;
            List<SalesOrderItem> items = new List<SalesOrderItem>();
            StringBuilder sbStatus = new StringBuilder();
            DateTime dt = DateTime.Now;
            int haveOrder = 0;
            int count = gbBills.Count;
            for (int i = 0; i < count; i++)
            {
                SalesOrder Order = (SalesOrder)gbBills[i].Tag;
                if (Order != null && Order.Items.Count > 0)
                {
                    haveOrder++;
                    int n = gbBills[i].TabIndex;
                    for (int j = 0; j < Order.Items.Count; j++)
                    {
                        SalesOrderItem item = Order.Items[j];
                        item.ResetSeatNumber(n);
                        item.LastUpdateTime = DateTime.Now;
                        items.Add(item);
                    }
                    Order.SeatNumber = n;
                    //store the checkout status
                    sbStatus.AppendFormat("{0},{1},{2},{3},{4},{5};", n, (int)Order.Status, Convert.ToInt32(Order.TotalOrderDiscount * 1000), Convert.ToInt32(Order.TotalTaxes * 1000), Convert.ToInt32(Order.TotalReceivedAmount * 1000)
                        , Convert.ToInt32(Order.RoundAmount * 100000));
                }
            }
            // The parent counts as split only when more than one bill holds items.
            CurrentOrder.FlagSalesOrderSplitted = haveOrder > 1;
            CurrentOrder.CheckoutStatus = sbStatus.ToString();
            // A receipt time older than one day is moved to now.
            if (CurrentOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                CurrentOrder.ReceiptDateTime = DateTime.Now;
            }
            CurrentOrder.OrderEndDateTime = DateTime.Now;
            pnlStatus.Visible = true;
            SaveOrder(items);
            pnlStatus.Visible = false;
            IsSave = true;
        }

        /// <summary>
        /// Collects items and builds the status string the same way as SaveOroderForClose, but
        /// returns the save result and treats 'nothing changed' as success, so checkout can
        /// continue. When the parent has no guest count and the PeopleProductName setting is longer
        /// than 2 characters, the setting is split on ASCII or full-width commas. Each item whose
        /// product name contains an entry adds its quantity: a matching item of quantity 4 adds 4
        /// guests.
        /// </summary>
        private bool SaveOroderForCheckOut()
        {
            if (CurrentOrder == null || CurrentSalesOrder == null) return false;
            if (IsSave) return true;
            List<SalesOrderItem> items = new List<SalesOrderItem>();
            StringBuilder sbStatus = new StringBuilder();
            int haveOrder = 0;
            int count = gbBills.Count;
            for (int i = 0; i < count; i++)
            {
                SalesOrder Order = (SalesOrder)gbBills[i].Tag;
                if (Order != null && Order.Items.Count > 0)
                {
                    haveOrder++;
                    int n = gbBills[i].TabIndex;
                    for (int j = 0; j < Order.Items.Count; j++)
                    {
                        SalesOrderItem item = Order.Items[j];
                        item.ResetSeatNumber(n);
                        item.LastUpdateTime = DateTime.Now;
                        items.Add(item);
                    }
                    Order.SeatNumber = n;
                    //store the checkout status
                    sbStatus.AppendFormat("{0},{1},{2},{3},{4},{5};", n, (int)Order.Status, Convert.ToInt32(Order.TotalOrderDiscount * 1000), Convert.ToInt32(Order.TotalTaxes * 1000), Convert.ToInt32(Order.TotalReceivedAmount * 1000), Convert.ToInt32(Order.RoundAmount * 100000));
                }
            }
            CurrentOrder.FlagSalesOrderSplitted = haveOrder > 1;
            CurrentOrder.CheckoutStatus = sbStatus.ToString();
            if (CurrentOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                CurrentOrder.ReceiptDateTime = DateTime.Now;
            }
            CurrentOrder.OrderEndDateTime = DateTime.Now;
            if (CurrentOrder.NumberOfPeople<1)
            {
                string PeopleProductName = Business.AppConfiguration.GetValue("PeopleProductName", "餐位,餐具,茶位,床位").Trim();
                if (PeopleProductName.Length > 2)
                {
                    string[] products = PeopleProductName.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (SalesOrderItem item in CurrentOrder.Items)
                    {
                        foreach (string str in products)
                        {
                            if (item.ProductName.IndexOf(str) >= 0)
                            {
                                CurrentOrder.NumberOfPeople +=(int) item.Quantity;
                                break;
                            }
                        }
                    }
                }

            }
            pnlStatus.Visible = true;
            bool result = SaveOrder(items);
            pnlStatus.Visible = false;
            IsSave = true;
            return result;
        }
        /// <summary>
        /// First deletes every original item whose GUID is not among the bills' items. The delete
        /// runs on the console when it is connectable, and on the order's server when that differs
        /// from the console. CurrentOrder.Items is then replaced with the collected list. Returns
        /// true when either the console save or the server-terminal save succeeded.
        /// </summary>
        private bool SaveOrder(List<SalesOrderItem> items)
        {
            IsSave = true;
            // Progress has one step per original item plus one per collected item for each of the
            // two save passes: 6 original and 5 collected items give a maximum of 16.
            pbStatus.Maximum = CurrentOrder.Items.Count + items.Count + items.Count;
            int pbValue = 0;
            SalesOrder upOrder;
            DateTime dt = DateTime.Now;
            string server = CurrentOrder.Server;

            Business.Utility.WriteLog("check the megre items...", "SplitBill.SaveOrder");
            pbStatus.Value = pbValue;
            for (int i = 0; i < CurrentOrder.Items.Count; i++)
            {
                lblStatus.Text = Language.Get("CheckingTheMegreItem", "checking the megre item:") + CurrentOrder.Items[i].ProductName;
                pbStatus.Value = pbValue++;
                // DoEvents lets the status panel repaint while this loop runs on the UI thread.
                Application.DoEvents();
                bool del = false;
                for (int j = 0; j < items.Count; j++)
                {
                    if (CurrentOrder.Items[i].GUID == items[j].GUID)
                    {
                        del = true;
                        break;
                    }
                }
                if (!del)
                {
                    lblStatus.Text = Language.Get("DeleteTheMegreItem", "Deleting the megre item:") + CurrentOrder.Items[i].ProductName;
                    Application.DoEvents();
                    // Each item's Server is set to the console for the console delete, then
                    // restored to the order's server before the second delete.
                    if (App.ConsoleTerminal != null && (App.ConsoleTerminal.Connectable))
                    {
                        Business.Utility.WriteLog(string.Format("delete the megre items in IC."), "SplitBill.SaveOrder");
                        CurrentOrder.Items[i].Server = App.ConsoleTerminal.TerminalNumber;
                        CurrentOrder.Items[i].DeleteByID();
                    }
                    CurrentOrder.Items[i].Server = CurrentOrder.Server;
                    if (server != App.ConsoleTerminal.TerminalNumber)
                    {
                        Business.Utility.WriteLog(string.Format("delete the megre items in Terminal:{0}.", server), "SplitBill.SaveOrder");
                        CurrentOrder.Items[i].DeleteByID();
                    }
                }
            }

            CurrentOrder.Items = items;

            upOrder = CurrentOrder;

            lblStatus.Text = Language.Get("UpdatingTheOrder", "Updating the order:") + CurrentOrder.Id;
            Application.DoEvents();

            // success tracks the save on the order's server terminal and alsaveInConsole the save
            // on the console. The order is saved on the console with Server set there temporarily,
            // and each item goes through SendToKitchen, which receives the flag by reference.
            bool success = false;
            bool alsaveInConsole = false;
            upOrder.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
            if (App.ConsoleTerminal.Connectable)
            {
                Business.Utility.WriteLog(string.Format("update the order:{0}  and items  in IC.", upOrder.Id), "SplitBill.SaveOrder");
                upOrder.FlagSynchronized = true;
                upOrder.Server = App.ConsoleTerminal.TerminalNumber;
                if (upOrder.save())
                {
                    alsaveInConsole = true;

                    //save the new added items
                    foreach (SalesOrderItem item in upOrder.Items)
                    {
                        lblStatus.Text = Language.Get("SavingTheItem", "Saving the item:") + item.ProductName;
                        pbStatus.Value = pbValue++;
                        Application.DoEvents();

                        item.Server = upOrder.Server;
                        item.SendToKitchen(ref alsaveInConsole);
                    }
                }
                else
                {
                    alsaveInConsole = false;
                }
                upOrder.Server = server;
                if (alsaveInConsole)
                {
                    Business.Utility.WriteLog(string.Format("Update the order:{0} to IC  successfuly.", upOrder.Id), "SplitBill.SaveOrder");
                }
                else
                {
                    Business.Utility.WriteLog(string.Format("Update the order:{0} to IC  fail.", upOrder.Id), "SplitBill.SaveOrder");
                    // A failed console save leaves the order marked unsynchronized.
                    upOrder.FlagSynchronized = false;
                }
            }
            else
            {
                // With the console unreachable, the order is marked unsynchronized and an
                // ErrorData record with its ID and terminals is written instead.
                upOrder.FlagSynchronized = false;
                ErrorData error = new ErrorData();
                StringBuilder ss = new StringBuilder();
                ss.AppendFormat("SaveOrder{0}", error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.Id, error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.TerminalNumber, error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.DataTerminal, error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.TargetTerminal, error.Separator);
                error.WriteFile(ss.ToString());
            }

            //保存订单信息到本地数据库
            if (upOrder.Server.Equals(App.ConsoleTerminal.TerminalNumber, StringComparison.CurrentCultureIgnoreCase))
            {
                // When the order's server is the console, no second save is made; only an
                // ErrorData record is written.
                ErrorData error = new ErrorData();
                StringBuilder ss = new StringBuilder();
                ss.AppendFormat("SaveOrder{0}", error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.Id, error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.TerminalNumber, error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.DataTerminal, error.Separator);
                ss.AppendFormat("{0}{1}", upOrder.TargetTerminal, error.Separator);
                error.WriteFile(ss.ToString());
            }
            else
            {
                try
                {
                    // Any exception while reaching the server terminal is swallowed and leaves
                    // success false.
                    if (App.GetTerminalByNumber(upOrder.Server).Connectable)
                    {
                        Business.Utility.WriteLog(string.Format("update the order:{0} and items  in Terminal:{1}.", upOrder.Id, upOrder.Server), "SplitBill.SaveOrder");
                        if (upOrder.save())
                        {
                            success = true;
                            //save the new added items
                            foreach (SalesOrderItem item in upOrder.Items)
                            {
                                lblStatus.Text = Language.Get("SavingTheItem", "Saving the item:") + item.ProductName;
                                pbStatus.Value = pbValue++;
                                Application.DoEvents();

                                item.Server = upOrder.Server;
                                item.SendToKitchen(ref success);
                            }
                        }
                        else
                        {
                            success = false;
                        }
                    }
                }
                catch { }
                if (success)
                {
                    Business.Utility.WriteLog(string.Format("Update the order:{0} to local successfuly.", upOrder.Id), "SplitBill.SaveOrder");
                }
                else
                {
                    Business.Utility.WriteLog(string.Format("Update the order:{0} to local fail.", upOrder.Id), "SplitBill.SaveOrder");
                }
            }
            if (success || alsaveInConsole)
            {
                return true;
            }
            else
            {
                Business.Utility.WriteErrorLog("Save the sales order fail...", "SplitBill.SaveOrder");
                return false;
            }
        }

        /// <summary>
        /// Removing an item recalculates the source bill and marks the split as unsaved.
        /// </summary>
        private void RemoveTextBox(GroupBox gb, TextBox tb)
        {
            IsSave = false;
            SalesOrder order = (SalesOrder)gb.Tag;
            if (order == null) return;
            order.Items.Remove((SalesOrderItem)tb.Tag);
            order.calculate();
        }

        /// <summary>
        /// 保存指定文本到账单分组对象
        /// </summary>
        /// <param name="gb">目标账单分组对象</param>
        /// <param name="tb">待处理的文本</param>
        private void AddTextBox(GroupBox gb, TextBox tb)
        {
            // Adding an item recalculates the target bill, marks the split as unsaved and hides
            // the hint of the moved item.
            IsSave = false;
            SalesOrder order = (SalesOrder)gb.Tag;
            order.Items.Add((SalesOrderItem)tb.Tag);
            order.calculate();
            tHit.Visible = false;
        }

        /// <summary>
        /// Rebuilds a bill's child boxes: one read-only box per priced item, then one summary box.
        /// The loop walks Items backwards, so the newest item is drawn first, numbered 1, 2, … in
        /// display order. The summary lists discount, subtotal, AYCE, tax, tips, rounding and total
        /// lines as they apply.
        /// </summary>
        void showProduct(GroupBox gb)
        {
            gb.Controls.Clear();
            gb.Text = Language.Get("Bill", "Bill") + " " + gb.TabIndex.ToString() + "   " + Language.Get("Item", "Item") + ":0";
            if (gb.Tag == null) return;
            SalesOrder Order = (gb.Tag as SalesOrder);
            if (Order == null) return;

            int product_width = gb.Width - 8;
            int idx = 0;

            // The dash runs scale with box width: a 300-pixel box gives (300 - 8) / 15 = 19 dashes
            // on each side of the item number.
            int _IgonreWidth = product_width / 15;
            int count = Order.Items.Count;
            if (count == 0) return;

            Size productSize = new Size(product_width, 50);
            int top = 3;

            while (count-- > 0)
            {
                SalesOrderItem item = Order.Items[count];
                if (item == null)
                {
                    // A null item stops drawing the remaining, earlier items.
                    break;
                }
                if (item.FlagHasPrice())
                {
                    var productText = new TextBox();
                    StringBuilder _Format = new StringBuilder("-".PadRight(_IgonreWidth, '-'));
                    productText.Size = productSize;
                    productText.Location = new Point(5, top);
                    top += 50;
                    productText.ReadOnly = true;
                    productText.Multiline = true;
                    productText.BorderStyle = BorderStyle.None;
                    productText.Name = gb.Name + "-" + idx.ToString();

                    _Format.Append((++idx).ToString().PadRight(3, '-'));
                    _Format.AppendLine("-".PadRight(_IgonreWidth, '-'));
                    // The quantity is padded to five characters, and zero or negative quantities
                    // show as 0.
                    _Format.Append((item.Quantity > 0 ? item.QuantityForShow : "0").PadRight(5, ' '));
                    _Format.Append(" ");
                    _Format.Append(item.ProductName);

                    productText.Text = _Format.ToString();
                    productText.Tag = item;
                    productText.Click += new EventHandler(tProduct_Click);
                    productText.DoubleClick += new EventHandler(tProduct_DoubleClick);
                    gb.Controls.Add(productText);
                }
            }
            // The bill's IsCalcTips follows whether the parent order has a tip amount.
            Order.IsCalcTips = CurrentOrder.TipsAmount > 0;
            //行间隔   
            var tSum = new TextBox();

            StringBuilder sumSB = new StringBuilder();
            tSum.Size = new Size(product_width, 100);
            tSum.Location = new Point(5, top);
            top += 100;
            tSum.ReadOnly = true;
            tSum.Multiline = true;
            tSum.BorderStyle = BorderStyle.None;
            tSum.Name = gb.Name + "-" + idx.ToString();

            //第一行 
            sumSB.AppendLine("*".PadRight(_IgonreWidth * 2, '*'));

            if (Order.ShowDiscTotal > 0)
            {
                sumSB.AppendFormat("{0}: ", Language.Get("Discount", "Discount"));
                sumSB.AppendLine(Order.ShowDiscTotal.ToString("0.00"));
            }
            if (Order.ShowSubTotal > 0)
            {
                sumSB.AppendFormat("{0}: ", Language.Get("SubTotal", "Sub Total"));
                sumSB.AppendLine(Order.ShowSubTotal.ToString("0.00"));
            }
            if (Order.IsAyce)
            {
                sumSB.AppendFormat("{0}: ", Language.Get("A.Y.C.ETotal", "A.Y.C.E Total"));
                sumSB.AppendLine(Order.TotalAycePrice.ToString("0.00"));
            }
            if (Order.ShowTaxTotal > 0)
            {
                sumSB.AppendFormat("{0}: ", Language.Get("TaxsAmount", "Taxs Amount"));
                sumSB.AppendLine(Order.ShowTaxTotal.ToString("0.00"));
            }
            if (Order.TipsAmount > 0)
            {
                sumSB.AppendFormat("{0}: ", Language.Get("Tips", "Tips"));
                sumSB.AppendLine(Order.TipsAmount.ToString("0.00"));
            }
            // The rounding line is labelled by App.GetRoundName and appears for negative as well
            // as positive amounts.
            if (Order.RoundAmount != 0)
            {
                sumSB.AppendFormat("{0}: ", App.GetRoundName(Order.RoundAmount));
                sumSB.AppendLine(Order.RoundAmount.ToString("0.00"));
            }
            sumSB.AppendFormat("{0}: ", Language.Get("OrderTotal", "Order Total"));
            sumSB.AppendLine(Order.ShowTotalReceived.ToString("0.00"));

            tSum.Text = sumSB.ToString();
            tSum.Click += new EventHandler(tProducta_Click);
            gb.Controls.Add(tSum);
            // showGroupColor may reset PageStart to 0 when it exceeds the child count. Saving and
            // restoring it keeps the selected bill's page offset after a redraw.
            int _pageStart = this.PageStart;
            showGroupColor(gb, NornulColor);
            PageStart = _pageStart;
        }

        /// <summary>
        /// Clicks on the summary box act like clicks on the bill itself.
        /// </summary>
        void tProducta_Click(object sender, EventArgs e)
        {
            FrmSplitBills_Click(((TextBox)sender).Parent, e);
        }

        /// <summary>
        /// Shows one page of a bill's children, colours them by bill status and resets the action
        /// buttons for that bill. Only the selected bill pages from PageStart, and only when it has
        /// more children than PageSize; other bills show their first page. Example: 12 children in
        /// a 430-pixel box give PageSize 8, PageStart 8 shows children 8–11, and the next page
        /// click (16 &gt; 12) wraps to 0. The last child, the summary, is kept visible at 100
        /// pixels.
        /// </summary>
        void showGroupColor(GroupBox gb, Color Cr)
        {
            if (gb != null && gb.Tag != null)
            {
                int top = 20;
                int height = 50;
                btnSplitItem.Enabled = false;
                btnPrint.Enabled = true;
                btnPageProduct.Enabled = false;

                SalesOrder order = (SalesOrder)gb.Tag;
                if (order.Items.Count == 0)
                {
                    btnCheckout.Enabled = false;
                    btnPrint.Enabled = false;
                }
                else
                {
                    // Checkout is enabled only when the local terminal has a cash drawer and is
                    // open.
                    if ((App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening))
                    {
                        btnCheckout.Enabled = true;
                    }
                    if (order.Status == SalesOrderStatus.PRINT)
                    {
                        Cr = PrintColor;
                    }
                    else if (order.Status == SalesOrderStatus.PAID)
                    {
                        // A paid bill disables Checkout, Split Order and Split Evenly; nothing in
                        // this form enables the two split buttons again.
                        Cr = CheckColorGroup;
                        btnCheckout.Enabled = false;
                        btnSplitOrder.Enabled = false;
                        btnSplitEvenly.Enabled = false;
                    }

                    PageSize = gb.Height / height;
                    int total = gb.Controls.Count;
                    int start = 0;
                    if (CurrentGroup != null && CurrentGroup.Equals(gb) && total > PageSize)
                    {
                        if (PageStart > total) PageStart = 0;
                        start = PageStart;
                        btnPageProduct.Enabled = true;
                    }
                    int i = 0;
                    while (i < start)
                    {
                        gb.Controls[i++].Visible = false;
                    }
                    int end = start + PageSize;
                    if (end > total) end = total;
                    while (i < end)
                    {
                        gb.Text = Language.Get("Bill", "Bill") + " " + gb.TabIndex.ToString() + "   " + Language.Get("Item", "Item") + ":" + getproductcount(gb);
                        gb.Controls[i].Visible = true;
                        gb.Controls[i].Top = top;
                        gb.Controls[i].Height = height;
                        // Pink (selected) and SpringGreen item boxes keep their colour. A pink box
                        // on the shown page enables Split Item again.
                        if (gb.Controls[i].BackColor != SelectColorProduct && gb.Controls[i].BackColor != System.Drawing.Color.SpringGreen)
                        {
                            gb.Controls[i].BackColor = Cr;
                        }
                        if (gb.Controls[i].BackColor == SelectColorProduct)
                        {
                            btnSplitItem.Enabled = true;

                        }
                        top += height;
                        i++;
                    }
                    while (i < total)
                    {
                        gb.Controls[i++].Visible = false;
                    }
                    if (total > 1)
                    {
                        gb.Controls[total - 1].Height = 100;
                        gb.Controls[total - 1].Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Adds two bills per click. CreateBill receives the current count, but ShowBills then
        /// renumbers every box to its position + 1.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnSplitItem.Enabled = false;
            GroupBox gb = CreateBill(gbBills.Count);
            gb.Tag = CreateOrder();
            gbBills.Add(gb);
            gb = CreateBill(gbBills.Count);
            gb.Tag = CreateOrder();
            gbBills.Add(gb);
            ShowBills();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Users without the Print management permission must first pass FrmOperationAuth.
            if (!App.HasPermission("Print", PermissionType.MANAGEMENT))
            {
                if (!FrmOperationAuth.Authenticate("Print Order"))
                {
                    return;
                }
            }
            btnSplitItem.Enabled = false;
            if (CurrentGroup == null || CurrentOrder == null) return;
            try
            {

                SalesOrder order = (SalesOrder)CurrentGroup.Tag;
                // The box number becomes the bill's seat number before printing.
                order.SeatNumber = CurrentGroup.TabIndex;

                if (print(order))
                {
                    showGroupColor(CurrentGroup, PrintColor);
                }

            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "SplitBill:Print");
            }
        }

        /// <summary>
        /// Prints every non-empty bill with its box number as seat number. It then clears the bill
        /// and item selection and disables Print and Checkout until a bill is picked again. An
        /// exception stops the loop and is logged, and the selection is still cleared.
        /// </summary>
        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (!App.HasPermission("Print", PermissionType.MANAGEMENT))
                {
                    if (!FrmOperationAuth.Authenticate("Print Order"))
                    {
                        return;
                    }
                }
                btnSplitItem.Enabled = false;
                foreach (GroupBox gb in gbBills)
                {
                    SalesOrder order = (SalesOrder)gb.Tag;
                    if (order == null || order.Items.Count < 1) continue;
                    order.SeatNumber = gb.TabIndex;
                    if (print(order))
                    {
                        showGroupColor(gb, PrintColor);
                    }
                }
                if (CurrentGroup != null)
                {
                    CurrentGroup.BackColor = System.Drawing.Color.White;
                }
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "SplitBill:PrintAll");
            }
            CurrentGroup = null;
            CurrentProduct = null;
            btnPrint.Enabled = false;
            btnCheckout.Enabled = false;
        }

        /// <summary>
        /// Prints one bill after copying header fields from the parent and setting the current user
        /// as cashier. An unpaid bill becomes PRINT. Reprinting a bill that was already PRINT flags
        /// the parent as reprinted and updates it on the console, when connectable, and locally.
        /// The split is marked unsaved, so the new status is written into CheckoutStatus on the
        /// next save.
        /// </summary>
        private bool print(SalesOrder currentOrder)
        {
            // Empty bills are not printed and return false, so callers skip recolouring.
            if (currentOrder.Items.Count == 0) return false;

            IsSave = false;
            SalesOrderStatus oldStatus = currentOrder.Status;
            if (currentOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                currentOrder.ReceiptDateTime = DateTime.Now;
            }
            currentOrder.Server = CurrentOrder.Server;
            currentOrder.TableID = CurrentOrder.TableID;
            currentOrder.TerminalNumber = CurrentOrder.TerminalNumber;
            currentOrder.CashierID = App.CurrentUser.Id;
            currentOrder.OrderDispatchTypeID = CurrentOrder.OrderDispatchTypeID;
            currentOrder.FlagSubSalesOrder = true;
            currentOrder.CostCentreID = CurrentOrder.CostCentreID;
            currentOrder.Customer = CurrentOrder.Customer;
            currentOrder.CustomerID = CurrentOrder.CustomerID;
            // When the parent has no customer and the take-out model has a Note, a new Customer
            // whose first name is that Note is attached to the bill.
            if (CurrentOrder == null || CurrentOrder.CustomerID == Guid.Empty)
            {
                if (_Model != null && _Model.Note.Length > 0)
                {
                    Customer cust = new Customer();
                    cust.ID = Guid.NewGuid();
                    cust.FirstName = _Model.Note;
                    currentOrder.CustomerID = cust.ID;
                    currentOrder.Customer = cust;
                }
            }
            App.PrintEnginee.PrintByCustomer(currentOrder, printer);
            if (!(oldStatus == SalesOrderStatus.PAID))
            {
                currentOrder.Status = SalesOrderStatus.PRINT;
            }
            if (oldStatus == SalesOrderStatus.PRINT)
            {
                CurrentSalesOrder.FlagReceiptReprinted = true;
                if (App.ConsoleTerminal != null && (App.ConsoleTerminal.Connectable))
                {
                    CurrentSalesOrder.Update(App.ConsoleTerminal.TerminalNumber);
                }
                if ((App.ConsoleTerminal != null) && (App.ConsoleTerminal.TerminalNumber.Equals(CurrentSalesOrder.Server, StringComparison.CurrentCultureIgnoreCase)))
                {
                    // Any item selection is cleared, and its box is repainted light cyan.
                    if (CurrentProduct != null)
                    {
                        CurrentProduct.BackColor = SelectColorGroup;
                    }
                    CurrentProduct = null;
                }
                CurrentSalesOrder.Update();
                if (CurrentProduct != null)
                {
                    CurrentProduct.BackColor = SelectColorGroup;
                }
                CurrentProduct = null;
            }
            return true;
        }

        /// <summary>
        /// Checks out the selected bill. The whole split is saved first, and a failed save stops
        /// checkout. When checkout by order user is enabled, only the user recorded on the bill's
        /// first item may continue. The bill's settlements are cleared and its header fields copied
        /// from the parent before frmCheckOut opens.
        /// </summary>
        private void btnCheckout_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("CheckOut", PermissionType.MANAGEMENT))
            {
                if (!FrmOperationAuth.Authenticate("Check out"))
                {
                    return;
                }
            }
            if (!SaveOroderForCheckOut()) return;
            if (CurrentGroup == null || CurrentGroup.Tag == null) return;
            SalesOrder currentOrder = (SalesOrder)CurrentGroup.Tag;
            if (currentOrder.Items.Count == 0) return;
            if (App.CheckOutByOrderUserEnabled)
            {
                // The user name in the message comes from App.Users when cached there, otherwise
                // from Business.User.Get.
                if (!(currentOrder.Items[0].UserID == App.CurrentUser.Id))
                {
                    App.POSInfo(string.Format(App.CheckOutByOrderUserMessage, App.Users.ContainsKey(currentOrder.Items[0].UserID) ? App.Users[currentOrder.Items[0].UserID].FullName : Business.User.Get(currentOrder.Items[0].UserID).FullName));
                    return;
                }
            }
            currentOrder.Settlements.Clear();
            if (currentOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
            {
                currentOrder.ReceiptDateTime = DateTime.Now;
            }
            currentOrder.FlagSubSalesOrder = true;
            currentOrder.FlagSalesOrderSplitted = true;
            currentOrder.DiscountID = CurrentOrder.DiscountID;
            currentOrder.ReceiptDateTime = CurrentOrder.ReceiptDateTime;
            currentOrder.RelatedTable = CurrentOrder.RelatedTable;
            currentOrder.OrderStartDateTime = CurrentOrder.OrderStartDateTime;
            currentOrder.OrderEndDateTime = CurrentOrder.OrderEndDateTime;
            currentOrder.IsAyce = CurrentOrder.IsAyce;
            currentOrder.IsRemote = CurrentOrder.IsRemote;
            currentOrder.StoreID = CurrentOrder.StoreID;
            currentOrder.CostCentreID = CurrentOrder.CostCentreID;
            currentOrder.TableID = CurrentOrder.TableID;
            currentOrder.SalesCategoryID = CurrentOrder.SalesCategoryID;
            currentOrder.CashierID = CurrentOrder.CashierID;
            currentOrder.CustomerID = CurrentOrder.CustomerID;
            currentOrder.FlagNetSale = CurrentOrder.FlagNetSale;
            currentOrder.FlagOnAccount = CurrentOrder.FlagOnAccount;
            currentOrder.FlagSuspend = CurrentOrder.FlagSuspend;
            currentOrder.GiftCardRedemptionAmount = CurrentOrder.GiftCardRedemptionAmount;
            currentOrder.GuestCount = CurrentOrder.GuestCount;
            currentOrder.FlagSentToKitchen = CurrentOrder.FlagSentToKitchen;
            currentOrder.IsReservation = CurrentOrder.IsReservation;
            currentOrder.RelatedTable = CurrentOrder.RelatedTable;
            currentOrder.SeatNumber = CurrentGroup.TabIndex;
            currentOrder.Server = CurrentOrder.Server;
            currentOrder.TerminalNumber = CurrentOrder.TerminalNumber;
            currentOrder.OrderDispatchTypeID = CurrentOrder.OrderDispatchTypeID;
            currentOrder.DataTerminal = CurrentOrder.DataTerminal;
            currentOrder.TargetTerminal = CurrentOrder.TargetTerminal;
            currentOrder.LockStatus = CurrentOrder.LockStatus;
            SalesOrder OldOrder = CurrentSalesOrder;
            frmCheckOut fm = new frmCheckOut(currentOrder);
            // On success, the bill's rounding, tips and settlement change are added to the parent,
            // and the bill is marked PAID. IsSave is cleared first so that the following
            // SaveOroderForCheckOut actually runs and stores the PAID status in CheckoutStatus.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                IsSave = false;
                btnSplitOrder.Enabled = false;
                btnSplitItem.Enabled = false;
                btnSplitEvenly.Enabled = false;
                CurrentOrder.RoundAmount += currentOrder.RoundAmount;
                if (CurrentSalesOrder == null) CurrentSalesOrder = OldOrder;
                CurrentOrder.TotalTips += currentOrder.TotalTips;
                foreach (Settlement settle in currentOrder.Settlements)
                {
                    CurrentOrder.TotalChangeAmount += settle.ChangeAmount;
                }
                
                currentOrder.Status = SalesOrderStatus.PAID;
                //恢复账单容器显示颜色
                showGroupColor(CurrentGroup, System.Drawing.Color.White);
                SaveOroderForCheckOut();

                // When every non-empty bill is PAID, the parent is settled. The accumulated
                // rounding is cancelled by a settlement of minus that amount (code 14), saved on
                // the console and local terminals. The parent is marked paid, settled and checked
                // out on the console. It is then checked out locally, unless its server is the
                // console, in which case an ErrorData record for the bill is written instead.
                // Finally Add, Print and Print All are disabled.
                if (IsCheckOutAllBills(out int BillCount))
                {
                    if (CurrentOrder.RoundAmount != 0)
                    {
                        // Bills rounded by 0.02 and -0.01 leave a RoundAmount of 0.01, giving a
                        // settlement of -0.01.
                        Settlement settle = App.AppPos.MakeSettlement(14, CurrentOrder, -CurrentOrder.RoundAmount, -CurrentOrder.RoundAmount);
                        settle.Save(App.ConsoleTerminal.TerminalNumber);
                        settle.Save(App.LocalTerminal.TerminalNumber);
                    }
                    CurrentOrder.Status = SalesOrderStatus.PAID;
                    CurrentOrder.FlagSalesOrderSplitted = true;
                    CurrentOrder.FlagOrderSettled = true;
                    CurrentOrder.Settlements = null;
                    CurrentOrder.FlagSynchronized = true;
                    CurrentOrder.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                    // Keeps the received amount from CurrentSalesOrder when both refer to the same
                    // order ID.
                    if (CurrentSalesOrder != null && CurrentOrder.Id == CurrentSalesOrder.Id)
                    {
                        CurrentOrder.TotalReceivedAmount = CurrentSalesOrder.TotalReceivedAmount;
                    }
                    if (App.ConsoleTerminal != null && (App.ConsoleTerminal.Connectable))
                    {
                        string oldServer = CurrentOrder.Server;
                        CurrentOrder.FlagSynchronized = CurrentOrder.CheckOut(App.ConsoleTerminal.TerminalNumber);
                        CurrentOrder.Server = App.ConsoleTerminal.TerminalNumber;
                        CurrentOrder.Server = oldServer;
                    }
                    else
                    {
                        CurrentOrder.FlagSynchronized = false;
                    }
                    if (App.ConsoleTerminal == null || (!CurrentOrder.Server.Equals(App.ConsoleTerminal.TerminalNumber, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        CurrentOrder.CheckOut();
                    }
                    else
                    {
                        ErrorData error = new ErrorData();
                        StringBuilder ss = new StringBuilder();
                        ss.AppendFormat("SaveCheckOut{0}", error.Separator);
                        ss.AppendFormat("{0}{1}", currentOrder.Id, error.Separator);
                        ss.AppendFormat("{0}{1}", currentOrder.TerminalNumber, error.Separator);
                        ss.AppendFormat("{0}{1}", currentOrder.DataTerminal, error.Separator);
                        ss.AppendFormat("{0}{1}", currentOrder.TargetTerminal, error.Separator);
                        error.WriteFile(ss.ToString());
                    }
                    App.BridaVo.SendCheckoutMessageToCustomerByWx(CurrentOrder);
                    btnAdd.Enabled = false;
                    btnPrint.Enabled = false;
                    btnPrintAll.Enabled = false;
                }
            }
            fm.Dispose();
            // Restores CurrentSalesOrder if it is null after the dialog.
            if (CurrentSalesOrder == null) CurrentSalesOrder = OldOrder;
        }


        /// <summary>
        /// Moves the selected bill to its next page; showGroupColor wraps PageStart to 0 past the
        /// end.
        /// </summary>
        private void btnPageProduct_Click(object sender, EventArgs e)
        {
            btnSplitItem.Enabled = false;
            PageStart += PageSize;
            showGroupColor(CurrentGroup, SelectColorGroup);
        }

        /// <summary>
        /// Rotates the strip of bills by one; ShowBills wraps BillIndex back to 1.
        /// </summary>
        private void btnPageBill_Click(object sender, EventArgs e)
        {
            btnSplitItem.Enabled = false;
            BillIndex++;
            ShowBills();
        }
        /// <summary>
        /// 指定数量平摊账单
        /// 平摊指定数量账单，每个账单中的数量占总账单的百分比相同
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSplitOrder_Click(object sender, EventArgs e)
        {
            // Splits every item across N bills by whole quantities. The order is reloaded from its
            // server terminal, or from the console when no server is set. It is then cloned and
            // its items merged by MegraItem. All bills are then emptied and refilled.
            btnSplitItem.Enabled = false;
            App.CustomerQuantity = CurrentOrder.NumberOfPeople;
            string tableName = getTableName();
            FrmPartySize FPS = new FrmPartySize(CurrentOrder.RelatedTable);
            FPS.ShowDialog();
            int ParSize = FPS.Number;
            FPS.Dispose();
            // A dialog result of 0 or less leaves the bills unchanged.
            if (ParSize > 0)
            {
                IsSave = false;

                //增加账单数量以满足产品数量的要求
                while (ParSize > gbBills.Count)
                {
                    // Each call adds two bills, so asking for 14 bills with 11 boxes ends at 15.
                    btnAdd_Click(sender, e);
                }

                //获取最新订单信息
                SalesOrder salesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server.Length > 0 ? CurrentSalesOrder.Server : App.ConsoleTerminal.TerminalNumber, CurrentSalesOrder.Id);
                //克隆本地的原始订单
                SalesOrder OldOrder = App.PrintEnginee.CloneOrder(salesOrder);
                OldOrder.TerminalNumber = App.LocalTerminal.TerminalNumber;
                OldOrder.DataTerminal = CurrentSalesOrder.DataTerminal;
                OldOrder.TargetTerminal = CurrentSalesOrder.TargetTerminal;
                OldOrder.MegraItem();
                //清除账单原订单
                foreach (GroupBox gbBill in gbBills)
                {
                    SalesOrder Order = (SalesOrder)gbBill.Tag;
                    Order.Items.Clear();
                }



                int p = 0;
                // Items already folded into an earlier matching item are skipped.
                List<int> totalsplit = new List<int>(); //记录下已汇总的记录索引号
                for (int i = 0; i < OldOrder.Items.Count; i++)
                {
                    if (totalsplit.Contains(i)) continue;
                    List<Guid> guids = new List<Guid>();
                    //汇总相同项
                    decimal total = OldOrder.Items[i].Quantity;
                    guids.Add(OldOrder.Items[i].GUID);
                    // Quantities of the items that ComparItem treats as equal are summed into the
                    // first one, and only that first item is copied into the bills.
                    for (int j = i + 1; j < OldOrder.Items.Count; j++)
                    {
                        if (CurrentOrder.ComparItem(OldOrder.Items[i], OldOrder.Items[j], 0))
                        {
                            total += OldOrder.Items[j].Quantity;
                            guids.Add(OldOrder.Items[j].GUID);
                            totalsplit.Add(j);
                        }
                    }
                    //开始均摊
                    decimal part = decimal.Ceiling(total / ParSize);
                    // Each bill receives part = ceiling(total / N) until the rest is no larger;
                    // the original item object takes the rest. A total of 7 over 3 bills gives 3,
                    // 3, 1, while 2 over 3 gives 1, 1 and nothing for the third. p keeps running
                    // across items, so the next item starts at the bill after the last one filled.
                    for (int m = 0; m < ParSize; m++)
                    {
                        SalesOrder Order = (SalesOrder)gbBills[p].Tag;
                        if (++p >= ParSize)
                            p = 0;
                        if ((total - part) > 0 && m < (ParSize - 1))
                        {
                            SalesOrderItem NewItem = OldOrder.Items[i].Clone();
                            NewItem.ChangeGuid(Guid.NewGuid());
                            NewItem.SetQuantity(part);
                            NewItem.CalculateSelf();
                            Order.Items.Add(NewItem);
                            total -= part;
                        }
                        else
                        {
                            SalesOrderItem NewItem = OldOrder.Items[i];
                            NewItem.SetQuantity(total);
                            NewItem.CalculateSelf();
                            Order.Items.Add(NewItem);
                            break;
                        }
                    }
                }
                //计算账单总计
                foreach (GroupBox gbBill in gbBills)
                {
                    SalesOrder Order = (SalesOrder)gbBill.Tag;
                    if (Order.Items.Count > 0)
                    {
                        Order.calculate();
                    }
                }
                // The first unpaid bill absorbs the difference between the bill totals and the
                // parent's totals.
                SetLastOrder();
                foreach (GroupBox gb in gbBills)
                {
                    showProduct(gb);
                }
                CurrentProduct = null;
                CurrentGroup = null;
            }
        }
        /// <summary>
        /// 按输入数量设置账单项金额及数量
        /// </summary>
        /// <param name="item"></param>
        /// <param name="n"></param>
        private static void SetItemQuantity(SalesOrderItem item, int n)
        {
            // A positive n gives one share, with each amount divided by n and rounded to 2
            // decimals. A negative n gives what is left after |n|-1 shares: quantity 1 split by 3
            // yields shares of 0.33 and a remainder of 1 - 0.33 × 2 = 0.34, so the pieces add back
            // to the original. Modifiers and combo selections are scaled the same way. Callers
            // pass n above 1 or its negative.
            if (n > 0)//平分
            {
                item.Quantity = decimal.Round(item.Quantity / n, 2);
                item.SalesAmount = decimal.Round(item.SalesAmount / n, 2);
                item.DiscountAmount = decimal.Round(item.DiscountAmount / n, 2);
                item.TaxAmount = decimal.Round(item.TaxAmount / n, 2);
            }
            else//抽取
            {
                int m = -n;
                item.Quantity -= decimal.Round(item.Quantity / m, 2) * (m - 1);
                item.SalesAmount -= decimal.Round(item.SalesAmount / m, 2) * (m - 1);
                item.DiscountAmount -= decimal.Round(item.DiscountAmount / m, 2) * (m - 1);
                item.TaxAmount -= decimal.Round(item.TaxAmount / m, 2) * (m - 1);
            }
            foreach (SalesOrderItem citem in item.ModifierItems)
            {
                SetItemQuantity(citem, n);
            }
            foreach (SalesOrderItem citem in item.ComboSelectionItems)
            {
                SetItemQuantity(citem, n);
            }
        }
        /// <summary>
        /// 按输入数量设置账单金额
        /// </summary>
        /// <param name="Order"></param>
        /// <param name="n"></param>
        private static void SetOrderQuantity(SalesOrder Order, int n)
        {
            // Order totals follow the same share-and-remainder rule: 10.00 over 3 gives 3.33 and a
            // last share of 3.34. With n = 1 or -1 the totals stay unchanged.
            if (n > 0)//平分
            {
                Order.TotalReceivedAmount = decimal.Round(Order.TotalReceivedAmount / n, 2);
                Order.TotalTaxes = decimal.Round(Order.TotalTaxes / n, 2);
                Order.TotalOrderDiscount = decimal.Round(Order.TotalOrderDiscount / n, 2);
            }
            else//抽取
            {
                int m = -n;

                Order.TotalReceivedAmount -= decimal.Round(Order.TotalReceivedAmount / m, 2) * (m - 1);
                Order.TotalTaxes -= decimal.Round(Order.TotalTaxes / m, 2) * (m - 1);
                Order.TotalOrderDiscount -= decimal.Round(Order.TotalOrderDiscount / m, 2) * (m - 1);
            }
        }
        /// <summary>
        /// 指定账单项之间平分账单（平均分割账单项）
        /// 该方法将CurrentProduct对应的账单项平均分配到指定的账单中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSplitItem_Click(object sender, EventArgs e)
        {
            // Splits or re-merges the selected item inside its bill; it expects CurrentProduct and
            // CurrentGroup to be set. The item is first replaced in the bill by a clone, and that
            // clone is what gets split or merged.
            btnSplitItem.Enabled = false;
            //获取原订单
            SalesOrderItem splitItem = (SalesOrderItem)CurrentProduct.Tag;
            SalesOrder Order = (SalesOrder)CurrentGroup.Tag;
            SalesOrderItem newItem = splitItem.Clone();
            Order.Items.Remove(splitItem);
            Order.Items.Add(newItem);

            if (newItem.Quantity > 1)
            {
                // App.CustomerQuantity is set to the item quantity when it is above 1, otherwise
                // to the parent's guest count, before the party-size dialog opens.
                App.CustomerQuantity = (int)newItem.Quantity;
            }
            else
            {
                App.CustomerQuantity = CurrentOrder.NumberOfPeople;
            }
            FrmPartySize FPS = new FrmPartySize(CurrentOrder.RelatedTable);
            FPS.ShowDialog();
            int n = FPS.Number;
            FPS.Dispose();
            // For n > 1, one share piece with a new GUID is added, the clone becomes the
            // remainder, and n - 2 more copies of the share follow: n = 3 on quantity 1 gives 0.34
            // + 0.33 + 0.33. For n = 1, every matching item is merged back into the clone, summing
            // quantity and amounts and combining split comments.
            if (n > 1)
            {
                IsSave = false;
                SetSplitBillComment(newItem, n);
                SalesOrderItem citem = newItem.Clone();
                citem.ChangeGuid(Guid.NewGuid());
                SetItemQuantity(citem, n);
                Order.Items.Add(citem);
                SetItemQuantity(newItem, -n);
                //附加项集合复制一次
                while (--n > 1)
                {
                    SalesOrderItem newItem2 = citem.Clone();
                    newItem2.ChangeGuid(Guid.NewGuid());
                    Order.Items.Add(newItem2);
                }
            }
            else if (n == 1)//取消分割账单 
            {
                IsSave = false;
                var i = Order.Items.Count;
                while (i-- > 0)
                {
                    if (Order.Items[i].GUID != newItem.GUID)
                    {
                        if (Order.ComparItem(Order.Items[i], newItem, 0))
                        {
                            newItem.SplitBillComment = Order.MegreSplitBillComment(Order.Items[i], newItem);
                            newItem.Quantity += Order.Items[i].Quantity;
                            newItem.SalesAmount += Order.Items[i].SalesAmount;
                            newItem.TaxAmount += Order.Items[i].TaxAmount;
                            newItem.DiscountAmount += Order.Items[i].DiscountAmount;
                            Order.Items.RemoveAt(i);
                        }
                    }
                }
            }
            showProduct(CurrentGroup);
            CurrentProduct = null;
            CurrentGroup = null;
        }

        /// <summary>
        /// Releases the lock. When every non-empty bill is paid, the form returns OK. Otherwise the
        /// split is saved, and the parent is flagged split when more than one bill holds items. For
        /// cost centres other than 1, 2 and 6, the used table is set to PRINT when CheckoutStatus
        /// contains ',3;'. The form then returns Cancel.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            CurrentOrder.LockStatus = 0;
            new BELVANIA.POS.Commom().SetOrderLockStatus(CurrentOrder, 0);
            if (IsCheckOutAllBills(out int BillCount))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                IsSave = false;
                SaveOroderForClose();
                CurrentOrder.FlagSalesOrderSplitted = BillCount > 1;
                if (CurrentSalesOrder.CostCentreID != 1 && CurrentSalesOrder.CostCentreID != 2 && CurrentSalesOrder.CostCentreID != 6)//台位状态
                {

                    if (CurrentOrder.CheckoutStatus.IndexOf(",3;") > 0)
                    {
                        UsedTable CurrentUsedTable = App.MonkeyUsedTable.GetBySalesOrderID(CurrentSalesOrder.Id);
                        if (CurrentUsedTable != null)
                        {
                            CurrentUsedTable.TableStatus = TableStaus.PRINT;//打单
                            CurrentUsedTable.TableStausID = (int)CurrentUsedTable.TableStatus;
                            App.MonkeyUsedTable.Save(CurrentUsedTable);
                        }
                    }
                }
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// True when every bill that holds items is PAID, and BillCount gets the number of such
        /// bills. With no non-empty bills it returns true and a count of 0.
        /// </summary>
        bool IsCheckOutAllBills(out int BillCount)
        {
            IsCheckOutAll = true;
            BillCount = 0;
            for (int i = 0; i < gbBills.Count; i++)
            {
                if (gbBills[i].Tag == null) continue;
                SalesOrder Order = (SalesOrder)gbBills[i].Tag;
                if (Order.Items.Count > 0)
                {
                    BillCount++;
                    if (Order.Status != SalesOrderStatus.PAID)
                    {
                        IsCheckOutAll = false;
                    }
                }
            }
            return IsCheckOutAll;
        }
        /// <summary>
        /// 初始化提示容器
        /// </summary>
        private void ShowHit()
        {
            // Resets the hint box to 200×200, centred in the form, and hides it.
            tHit.Name = "hit";
            tHit.Width = 200;
            tHit.Height = 200;
            tHit.Top = (this.Height - tHit.Height) / 2;
            tHit.Left = (this.Width - tHit.Width) / 2;
            tHit.ReadOnly = true;
            tHit.Multiline = true;
            tHit.Click += new EventHandler(tHit_Click);
            tHit.Visible = false;
        }
        /// <summary>
        /// 显示账单产品提示信息
        /// </summary>
        /// <param name="item"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        private void ShowHit(SalesOrderItem item, int left, int top)
        {
            // The hint goes to the right of the bill when the bill starts in the left half of the
            // form, otherwise further left. It goes below or above the item depending on the
            // item's vertical half. It is shown only when there is more than the product name:
            // AppendLine adds the name plus a line break, so a longer text means at least one
            // option, modifier or combo line.
            tHit.Visible = false;
            if (left < this.Width / 2)
            {
                tHit.Left = left + parent.Width + 30;
            }
            else
            {
                tHit.Left = left - CurrentProduct.Width + 50;
            }

            if (top < this.Height / 2)
            {
                tHit.Top = top + CurrentProduct.Height;
            }
            else
            {
                tHit.Top = top - tHit.Height + CurrentProduct.Height;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(item.ProductName);
            foreach (OptionItem option in item.Options)
            {
                sb.AppendLine("  *" + option.OptionItemName);
            }
            string space = "  ";

            foreach (SalesOrderItem cItem in item.ModifierItems)
            {
                sb.AppendLine(space + cItem.ProductName);
            }
            foreach (SalesOrderItem cItem in item.ComboSelectionItems)
            {
                sb.AppendLine(space + cItem.ProductName);
                foreach (SalesOrderItem ccItem in cItem.ModifierItems)
                {
                    sb.AppendLine(space + space + ccItem.ProductName);
                }
            }
            if (sb.Length > item.ProductName.Length + 3)
            {
                tHit.Text = sb.ToString();
                tHit.Visible = true;
            }
        }

        /// <summary>
        /// TakeOut and Delivery orders get their prefix plus TableID padded to three digits, so 7
        /// becomes 007. Other orders use the related table's name, or an empty string when there is
        /// none.
        /// </summary>
        private string getTableName()
        {
            string tableName = string.Empty;
            if (CurrentOrder.OrderDispatchType == BELVANIA.Business.SalesOrderDispatchType.TakeOut)
            {
                string takeoutNumberName = Language.Get("TakeoutNumberName", "Ticket #:");
                tableName = string.Format("{0} {1}", takeoutNumberName, CurrentOrder.TableID.ToString().PadLeft(3, '0'));
            }
            else if (CurrentOrder.OrderDispatchType == BELVANIA.Business.SalesOrderDispatchType.Delivery)
            {
                string deliveryNumberName = Language.Get("DeliveryNumberName", "Delivery #:");
                tableName = string.Format("{0} {1}", deliveryNumberName, CurrentOrder.TableID.ToString().PadLeft(3, '0'));
            }
            else
            {
                string tableNumberName = Language.Get("TableNumberName", "Table#:");
                if (CurrentOrder.RelatedTable != null)
                {
                    tableName = string.Format("{0}{1}", tableNumberName, CurrentOrder.RelatedTable.Name);
                }
            }
            return tableName;
        }

        /// <summary>
        /// 指定数量平均分配账单金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSplitEvenly_Click(object sender, EventArgs e)
        {
            // Splits the order evenly into n bills, each holding a share of every item. The order
            // is reloaded and merged as in btnSplitOrder_Click, and every bill is emptied and
            // redrawn first. For n > 1, each item becomes n pieces in dicItems: n - 1 identical
            // shares with new GUIDs, then the original item as the remainder, last in its list.
            btnSplitItem.Enabled = false;
            App.CustomerQuantity = CurrentOrder.NumberOfPeople;
            string tableName = getTableName();
            FrmPartySize FPS = new FrmPartySize(CurrentOrder.RelatedTable);
            FPS.ShowDialog();
            int n = FPS.Number;
            FPS.Dispose();
            if (n > 0)
            {
                IsSave = false;

                while (n > gbBills.Count)
                {
                    btnAdd_Click(sender, e);
                }
                foreach (GroupBox gb in gbBills)
                {
                    SalesOrder c = (SalesOrder)gb.Tag;
                    c.Items.Clear();
                    showProduct(gb);
                }
                //获取最新订单信息
                SalesOrder salesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server.Length > 0 ? CurrentSalesOrder.Server : App.ConsoleTerminal.TerminalNumber, CurrentSalesOrder.Id);
                //克隆本地的原始订单
                SalesOrder OldOrder = App.PrintEnginee.CloneOrder(salesOrder);
                OldOrder.TerminalNumber = App.LocalTerminal.TerminalNumber;
                OldOrder.DataTerminal = CurrentSalesOrder.DataTerminal;
                OldOrder.TargetTerminal = CurrentSalesOrder.TargetTerminal;
                OldOrder.MegraItem();

                Dictionary<int, List<SalesOrderItem>> dicItems = new Dictionary<int, List<SalesOrderItem>>();
                if (n > 1)
                {
                    for (int i = 0; i < OldOrder.Items.Count; i++)
                    {
                        int k = n;
                        List<SalesOrderItem> citems = new List<SalesOrderItem>();
                        SalesOrderItem newItem1 = OldOrder.Items[i];
                        SetSplitBillComment(newItem1, n);
                        //附加项复制一次，之后再复制就是第二份账单的附加项
                        SalesOrderItem newItem2 = newItem1.Clone();
                        newItem2.ChangeGuid(Guid.NewGuid());
                        SetItemQuantity(newItem2, k);
                        citems.Add(newItem2);
                        while (--k > 1)
                        {
                            SalesOrderItem newItem3 = newItem2.Clone();
                            newItem3.ChangeGuid(Guid.NewGuid());
                            citems.Add(newItem3);
                        }
                        SetItemQuantity(newItem1, -n);
                        citems.Add(OldOrder.Items[i]);
                        dicItems.Add(i, citems);

                    }

                }
                else
                {
                    // With n = 1 each item keeps its single piece, so bill 0 receives all items
                    // and the full totals.
                    for (int i = 0; i < OldOrder.Items.Count; i++)
                    {
                        List<SalesOrderItem> citems = new List<SalesOrderItem>();
                        SalesOrderItem newItem = OldOrder.Items[i];
                        citems.Add(newItem);
                        dicItems.Add(i, citems);
                    }
                }
                int j = -1;
                SalesOrder Order = OldOrder.Clone();
                SetOrderQuantity(Order, n);

                // Bill j takes, for items from last to first, the piece at index j, j+1, …
                // wrapping at n, so the remainder pieces spread over the bills. With n = 3 and two
                // items: bill 0 gets piece 0 of item 1 and piece 1 of item 0; bill 1 gets pieces 1
                // and 2 (a remainder); bill 2 gets piece 2 (a remainder) and piece 0.
                while (++j < n)
                {
                    SalesOrder newOrder = (SalesOrder)gbBills[j].Tag;
                    newOrder.Items.Clear();

                    int p = j;
                    int k = dicItems.Count;
                    while (k-- > 0)
                    {
                        if (p >= n)
                            p = 0;
                        newOrder.Items.Add(dicItems[k][p]);
                        p++;
                    }
                    newOrder.calculate();
                    if (j + 1 == n)
                    {
                        Order = OldOrder.Clone();
                        SetOrderQuantity(Order, -n);
                    }

                    // The recalculated totals are overwritten with the parent's share: bills
                    // 0..n-2 get SetOrderQuantity(n), and the last bill gets SetOrderQuantity(-n).
                    newOrder.TotalTaxes = Order.TotalTaxes;
                    newOrder.TotalReceivedAmount = Order.TotalReceivedAmount;
                    newOrder.TotalOrderDiscount = Order.TotalOrderDiscount;
                    showProduct(gbBills[j]);
                    gbBills[j].BackColor = System.Drawing.Color.White;
                }
                // Bills beyond the split are emptied and their child boxes removed.
                while (++j < gbBills.Count)
                {
                    SalesOrder Order2 = (SalesOrder)gbBills[j].Tag;
                    Order2.Items.Clear();
                    gbBills[j].Controls.Clear();
                    gbBills[j].BackColor = System.Drawing.Color.White;
                }
                CurrentProduct = null;
                CurrentGroup = null;
            }
        }

        /// <summary>
        /// Builds the item's split comment with CalcDiv. An existing 'a/b' comment compounds: 'a'
        /// replaces the quantity and n is multiplied by 'b', so splitting a '1/2' piece by 3 calls
        /// CalcDiv(1, 6).
        /// </summary>
        private void SetSplitBillComment(SalesOrderItem Item, int n)
        {

            decimal Quantity = Item.Quantity;
            if (Item.SplitBillComment.Length > 1)
            {
                string[] splits = Item.SplitBillComment.Split(new char[] { '/' });
                Quantity = Convert.ToDecimal(splits[0]);
                n *= Convert.ToInt32(splits[1]);
            }
            Item.SplitBillComment = CurrentOrder.CalcDiv((double)Quantity, n);
        }

        /// <summary>
        /// Makes one unpaid bill carry whatever the other bills don't cover, so received amount,
        /// tax and discount add up to the parent's. Paid or settled bills, and every non-empty
        /// unpaid bill except the first, are summed. The first unpaid bill gets the parent total
        /// minus that sum and is re-rounded by CalcRound with the RoundAmountType setting. Example:
        /// a parent of 30.00, a paid bill of 12.00, and unpaid bills of 9.00 and 10.00 make the
        /// first unpaid bill 8.00. At least one non-empty unpaid bill must exist.
        /// </summary>
        private void SetLastOrder()
        {
            int idx = 0;
            int last = 0;
            decimal TotalOrderDiscount = 0;
            decimal TotalTaxes = 0;
            decimal TotalReceivedAmount = 0;
            decimal _TotalOrderDiscount;
            decimal _TotalTaxes = 0;
            decimal _TotalReceivedAmount;

            List<int> NotPaids = new List<int>();
            foreach (GroupBox gb in gbBills)
            {
                SalesOrder Order = (SalesOrder)gb.Tag;
                if (Order.Items.Count > 0)
                {
                    if (Order.Status == SalesOrderStatus.PAID||Order.FlagOrderSettled)
                    {
                        _TotalOrderDiscount = Order.TotalOrderDiscount;
                        _TotalTaxes = Order.TotalTaxes;
                        _TotalReceivedAmount = Order.TotalReceivedAmount;
                        TotalOrderDiscount += _TotalOrderDiscount;
                        TotalTaxes += _TotalTaxes;
                        TotalReceivedAmount += _TotalReceivedAmount;
                    }
                    else
                    {
                        NotPaids.Add(idx);
                    }
                }
                idx++;
            }
            last = NotPaids.Count;
            // The loop stops before index 0, leaving last at 0, which points to the first unpaid
            // bill.
            while (--last > 0)
            {
                SalesOrder Order = (SalesOrder)gbBills[NotPaids[last]].Tag;
                _TotalOrderDiscount = Order.TotalOrderDiscount;
                _TotalTaxes = Order.TotalTaxes;
                _TotalReceivedAmount = Order.TotalReceivedAmount;
                TotalOrderDiscount += _TotalOrderDiscount;
                TotalTaxes += _TotalTaxes;
                TotalReceivedAmount += _TotalReceivedAmount;
            }
            int RoundAmountType = Business.AppConfiguration.GetValue("RoundAmountType", 0);
            SalesOrder O = (SalesOrder)gbBills[NotPaids[last]].Tag;
            O.TotalReceivedAmount = CurrentOrder.TotalReceivedAmount - TotalReceivedAmount;
            O.TotalTaxes = CurrentOrder.TotalTaxes - TotalTaxes;
            O.TotalOrderDiscount = CurrentOrder.TotalOrderDiscount - TotalOrderDiscount;
            O.CalcRound(RoundAmountType);
            //对所有账单项里的税项类型进行一次最后的税额修正
            if (O.TotalTaxes != _TotalTaxes && O.TaxDetails != null && O.TaxDetails.Details.Count > 0)
            {
                // _TotalTaxes still holds the tax of the last bill read above. When the adjusted
                // tax differs from it, the whole difference goes to the first tax detail only,
                // because the loop breaks after one.
                foreach (var item in O.TaxDetails.Details)
                {
                    item.TaxAmount += O.TotalTaxes - _TotalTaxes;
                    break;
                }
            }
        }
        /// <summary>
        /// Counterpart of SetLastOrder, used by InitBills when no checkout status is stored. Every
        /// seat bill but the last is summed, and the last bill in SplitBills gets the parent totals
        /// minus that sum before being re-rounded. Example: a parent of 30.01 over seat bills of
        /// 10.00, 10.00 and 10.00 makes the last bill 10.01.
        /// </summary>
        private void SetLastOrder2()
        {
            int idx = 0;
            int last = SplitBills.Count - 1;
            decimal TotalOrderDiscount = 0;
            decimal TotalTaxes = 0;
            decimal TotalReceivedAmount = 0;
            decimal _TotalOrderDiscount;
            decimal _TotalTaxes = 0;
            decimal _TotalReceivedAmount;
            while (idx < last)
            {
                if (SplitBills[idx].Items.Count > 0)
                {
                    _TotalOrderDiscount = SplitBills[idx].TotalOrderDiscount;
                    _TotalTaxes = SplitBills[idx].TotalTaxes;
                    _TotalReceivedAmount = SplitBills[idx].TotalReceivedAmount;
                    TotalOrderDiscount += _TotalOrderDiscount;
                    TotalTaxes += _TotalTaxes;
                    TotalReceivedAmount += _TotalReceivedAmount;
                }
                idx++;
            }
            int RoundAmountType = Business.AppConfiguration.GetValue("RoundAmountType", 0);
            SalesOrder O = SplitBills[last];
            O.TotalReceivedAmount = CurrentOrder.TotalReceivedAmount - TotalReceivedAmount;
            O.TotalTaxes = CurrentOrder.TotalTaxes - TotalTaxes;
            O.TotalOrderDiscount = CurrentOrder.TotalOrderDiscount - TotalOrderDiscount;
            O.CalcRound(RoundAmountType);
            //对所有账单项里的税项类型进行一次最后的税额修正
            if (O.TotalTaxes != _TotalTaxes && O.TaxDetails != null && O.TaxDetails.Details.Count > 0)
            {
                // Applies the same single tax-detail adjustment as SetLastOrder, based on the last
                // summed bill's tax.
                foreach (var item in O.TaxDetails.Details)
                {
                    item.TaxAmount += O.TotalTaxes - _TotalTaxes;
                    break;
                }
            }
        }
    }
}
