/*
 * Runs the ordering screen of the point-of-sale. It places category, product and order panels into
 * host panels and keeps the order being edited in CurrentSalesOrder. It enables or disables the
 * many command buttons from that order's state and the selected item. The constructor stores the
 * order, builds the child panels and starts a half-second timer. POS_Load then resets shared App
 * counters from the order and shows it. Product clicks replace or redraw the order, keyboard input
 * goes to the number pad with '*' sending the order to the kitchen, and each timer tick refreshes
 * the clock and can reload kitchen and hold flags from the database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Namtuk;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;
using BELVANIA.POS;

namespace BELVANIA
{
    public partial class POSForm3 : Form
    {
        /// <summary>
        /// The key handler forwards digits, backspace and Enter to this pad, and a product click
        /// clears its quantity.
        /// </summary>
        public BELVANIA.Forms.Controls.POSNumPad2 posNumberPad;
        public CategoryPanel3 CategoryContainer;
        /// <summary>
        /// Raises ProductClick with an object array holding the order and the product;
        /// ProductCustContainer_ProductClick unpacks it.
        /// </summary>
        public ProductPanel3 ProductContainer;
        /// <summary>
        /// Shows the order. Load, the timer refresh, quick-order clicks and product clicks call
        /// SetSalesOrder, Display or DisplayNew on it.
        /// </summary>
        public SalesOrderPanel2 SalesOrderContainer;

        /// <summary>
        /// Order under edit. It is null when the form opens without an order, until a product click
        /// supplies one. The key handler, the timer, POS_Load and SetButtonStatus all read it.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Handed to App.POS.ExitPos when '*' sends the order while the send-button mode is 1.
        /// </summary>
        public BELVANIA.ValnoLor.frmValnoLor Obj;
        bool IsSend = false;
        private IContainer components = null;

        private Panel pnlTable;
        private Panel pnlOrder;
        private Label lblTime;
        private Label lblOrderTime;
        private Label lblTerminalName;
        private Label lblNowTime;
        private MyCommandButtonNET myCommandButtonNET1;
        private MyCommandButtonNET btnEditItemQty;
        private MyCommandButtonNET btnSendOrder;
        private MyCommandButtonNET btnToGo;
        private MyCommandButtonNET btnDiscountOrder;
        private MyCommandButtonNET btnDiscountItem;
        private MyCommandButtonNET btnDelOrder;
        private MyCommandButtonNET btnOption;
        private MyCommandButtonNET btnHold;
        private MyCommandButtonNET btnDeleteItem;
        private MyCommandButtonNET btnModifier;
        private MyCommandButtonNET btnPrint;
        private MyCommandButtonNET btnExit;
        private MyCommandButtonNET btnOther;
        private MyCommandButtonNET btnSplit;
        private MyCommandButtonNET btnPay;
        private Label lblTotal;
        private Panel pnlTotal;
        private Panel pnlOther;
        private GroupBox gbOrder;
        private GroupBox gbItem;
        private MyCommandButtonNET btnItemRegen;
        private MyCommandButtonNET btnItemMarkSent;
        private MyCommandButtonNET btnItemHoldTime;
        private MyCommandButtonNET btnItemReprint;
        private MyCommandButtonNET btnItemRepeat;
        private MyCommandButtonNET btnOrderMarkSent;
        private MyCommandButtonNET btnOrderHoldTime;
        private MyCommandButtonNET btnOrderReprint;
        private MyCommandButtonNET btnOrderRepeat;
        private MyCommandButtonNET btnNuims;
        private MyCommandButtonNET btnUp;
        private MyCommandButtonNET btnDown;
        private MyCommandButtonNET btnAdd;
        private MyCommandButtonNET btnItemMoveItem;
        private MyCommandButtonNET btnOrderChangeUser;
        private MyCommandButtonNET btnOrderTips;
        private MyCommandButtonNET BtnOrderPrintList;
        private MyCommandButtonNET BtnCustomers;
        private Label LblCustomer;
        private MyCommandButtonNET btnHoldOrder;
        private MyCommandButtonNET btnOrderAddNew;
        private MyCommandButtonNET btnOrderPriority;
        private MyCommandButtonNET btnOrderChangeServer;
        private MyCommandButtonNET btnItemChangeServer;
        private MyCommandButtonNET btnItemChangeUser;
        private MyCommandButtonNET btnOrderGuest;
        private MyCommandButtonNET btnChangeServer;
        private MyCommandButtonNET btnService;
        public Panel pnlProduct;
        public Panel pnlCategory;
        private MyCommandButtonNET btnChangeSeat;
        private MyCommandButtonNET btnLanguage;
        private Label lblGiftCardDiscount;
        private MyCommandButtonNET btnQuickOrder;
        /// <summary>
        /// Quick-order host. POS_Load gives it the size and place of pnlOther so the two overlay
        /// each other, and btnQuickOrder toggles it.
        /// </summary>
        private Panel pnlQO;
        private QuickOrder2 QuickOrder;
        private Label lblGust;

        /// <summary>
        /// The order is stored before loadContentControls runs, so ProductPanel3 receives it by
        /// reference while it is built. Copying the ref parameter into the field copies only the
        /// reference. A later replacement of CurrentSalesOrder inside this form does not change the
        /// caller's variable.
        /// </summary>
        public POSForm3(BELVANIA.ValnoLor.frmValnoLor obj, ref SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            Language.Set(this);
            this.loadContentControls();
            this.decorateButtons();
            Obj = obj;
            // The timer field's initializer runs before this constructor body, so the timer exists
            // here. 500 ms gives two clock refreshes per second.
            timer.Interval = 500;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
            // KeyPreview lets the form's KeyPress fire before the focused control's, so typing
            // reaches the number pad wherever focus is.
            KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(POSForm2_KeyPress);
        }

        /// <summary>
        /// Sends focus to the pad's text box first, then routes the key: numeric characters are
        /// added to the pad, '*' sends the order, backspace deletes, and Enter confirms the pad's
        /// input.
        /// </summary>
        void POSForm2_KeyPress(object sender, KeyPressEventArgs e)
        {
            posNumberPad.txtValue.Focus();
            string key = e.KeyChar.ToString();
            // Only an IndexOf result above 0 counts as numeric, so digits, '+' and '-' reach the
            // pad. The leading backtick sits at index 0 and, like any other character not listed,
            // matches none of the branches below.
            string numberKeys = "`0123456789+-";
            // numberic
            if (numberKeys.IndexOf(key) > 0)
            {
                posNumberPad.SetValue(key);
            }
            // send order
            else if (key == "*")
            {
                // With no order there is nothing to send, and the log line below reads
                // CurrentSalesOrder.Id.
                if (CurrentSalesOrder == null)
                {
                    return;
                }
                try
                {
                    Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", CurrentSalesOrder.Id), "KeyPress.*");
                    // A false result from Commom.Send stops here, leaving the form open and the
                    // display unchanged.
                    if (!Commom.Send(CurrentSalesOrder, true, true))
                        return;
                    // Mode 1 leaves the POS after a send and closes the form with OK. Any other
                    // mode stays on the form and redraws the order so its new sent state shows.
                    if (App.SendButtonMode == 1)
                    {
                        App.POS.ExitPos(Obj, CurrentSalesOrder);
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        this.SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                }
                catch (Exception Er)
                {
                    // The log entry and the message both name the order id so the user can retry
                    // that send.
                    Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + Er.Message, "KeyPress.* ");
                    App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
                }
            }
            // del
            else if (key == "\b")
            {
                posNumberPad.DelValue();
            }
                //done ,check input order
            else if (key == "\r")
            {
                // Hands the form and the key event to the pad's own Enter handler, as if its Enter
                // button had been pressed.
                posNumberPad.btnEnter_Click(sender, e);
            }
        }

        System.Windows.Forms.Timer timer = new Timer();
        /// <summary>
        /// Runs every 500 ms on the UI thread. It blinks the selected category, updates the clock
        /// and, when App flags a hold-time print, merges kitchen and hold flags from the stored
        /// order into the order in memory.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // While the category panel reports IsLight, the selected category button's back colour
            // is changed on every tick, which gives a blink at the timer rate.
            if (CategoryContainer.IsLight())
                Commom.ChangeButtonBackColor(CategoryContainer.selectedButton, CategoryContainer.selectedProductCategory, CategoryContainer.selectedButtonBackColor);
            lblNowTime.Text = DateTime.Now.ToString();
            // App.PrintHoldTimeOrderID serves as a flag set elsewhere. Only a value longer than 10
            // characters triggers the reload, and the value is cleared first so one setting causes
            // one reload.
            if (App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10 && CurrentSalesOrder != null)
            {
                App.PrintHoldTimeOrderID = string.Empty;
                // Fresh copy of the order from its own server. Only the sent and hold flags are
                // taken from it, so other in-memory changes to the items stay as they are.
                SalesOrder objTempSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                foreach (SalesOrderItem item in objTempSalesOrder.Items)
                {
                    foreach (SalesOrderItem curItem in CurrentSalesOrder.Items)
                    {
                        // Items are matched by GUID. An in-memory item with no match in the
                        // reloaded order keeps its current flags.
                        if (item.GUID == curItem.GUID)
                        {
                            curItem.FlagSentToKitchen = item.FlagSentToKitchen;
                            curItem.Hold = item.Hold;
                            // Modifiers take their parent's freshly copied flags rather than their
                            // own stored values.
                            foreach (SalesOrderItem mitemEntity in curItem.ModifierItems)
                            {
                                mitemEntity.FlagSentToKitchen = curItem.FlagSentToKitchen;
                                mitemEntity.Hold = curItem.Hold;
                            }
                            // Combo selections are matched by GUID within the matched parent and
                            // updated the same way, with their modifiers following them.
                            foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                            {
                                foreach (SalesOrderItem curComboItem in curItem.ComboSelectionItems)
                                {
                                    if (comboItem.GUID == curComboItem.GUID)
                                    {
                                        curComboItem.FlagSentToKitchen = comboItem.FlagSentToKitchen;
                                        curComboItem.Hold = comboItem.Hold;
                                        foreach (SalesOrderItem mitemEntity in curComboItem.ModifierItems)
                                        {
                                            mitemEntity.FlagSentToKitchen = curComboItem.FlagSentToKitchen;
                                            mitemEntity.Hold = curComboItem.Hold;
                                        }
                                    }
                                }
                            }
                            // A GUID is taken to appear once in the order, so the search for this
                            // item stops at the first match.
                            break;
                        }
                    }
                }
                // Redraws the order panel so the merged flags show.
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Positions the form, resets shared App and Instruction state left from any earlier order,
        /// loads counters from the current order, and wires the quick-order panel.
        /// </summary>
        private void POS_Load(object sender, EventArgs e)
        {
            this.Location = Screen.PrimaryScreen.Bounds.Location;
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Size = new Size(1024, 768);
            // The default of true hides the language button when the setting is absent.
            btnLanguage.Visible = !AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);
            pnlOther.Location = new Point(396, 78);

            ShowServer();
            this.Focus();
            // These shared flags are reset on every load, before the new order is shown.
            Commom.IsExitToFloorPlan = true;
            Instruction.Item.IsAddNew = false;
            App.IsExitToLogin = false;
            pnlOther.Visible = false;
            // The total starts at zero, for example $0.00 under an en-US culture.
            SetTotal(0);
            lblGiftCardDiscount.Text = string.Empty;
            lblOrderTime.Text = string.Empty;
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;
            if (CurrentSalesOrder != null)
            {
                App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                // The next print number follows the order's stored count: an order printed twice
                // starts this session at 3.
                App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                Commom.SetCustomerQuantity(CurrentSalesOrder, false);
                App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
                lblGiftCardDiscount.Text = CurrentSalesOrder.GiftCardNumber;
            }
            else if (App.CustomerQuantityEnabled)
            {
                // For a new order this call runs only when App.CustomerQuantityEnabled is set, and
                // it passes true instead of the false used for an existing order.
                Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            }
            ShowCustomer();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            // A loaded order does not go through SetButtonStatus here. Only an empty form disables
            // the buttons at this point.
            if (CurrentSalesOrder == null) SetButtonStatus(null, null);
            this.Focus();

            pnlQO.Size = pnlOther.Size;
            pnlQO.Location = pnlOther.Location;
            pnlQO.Visible = false;
            // The quick-order panel's click only redraws CurrentSalesOrder. Unlike the product
            // panel's click, it never replaces that order.
            QuickOrder.ProductClick += new EventHandler(QuickOrder_ProductClick);
        }

        void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            this.SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnQuickOrder_Click(object sender, EventArgs e)
        {
            // Init runs only when the panel is being shown, not when it is being hidden.
            pnlQO.Visible = !pnlQO.Visible;
            if (pnlQO.Visible)
            {
                QuickOrder.Init();
            }
        }

        #region Layout
        /// <summary>
        /// Applies the shared App button style to the listed command buttons, colours the total
        /// panel from configuration, and labels the language toggle.
        /// </summary>
        private void decorateButtons()
        {
            MyCommandButtonNET[] btns =
            {
                btnEditItemQty,btnSendOrder,btnToGo,btnOption,btnDiscountItem,btnDiscountOrder,
            btnDelOrder,btnDeleteItem,btnHold,btnModifier,btnPrint,btnPay,btnSplit,btnExit
            ,btnOther,btnAdd,btnNuims,btnUp,btnDown,btnChangeServer,btnItemChangeServer   ,btnItemChangeUser,btnOrderChangeServer,btnOrderChangeUser,btnItemHoldTime,btnItemMarkSent,btnItemRegen
            ,btnItemRepeat,btnItemReprint,btnItemMoveItem,btnOrderHoldTime,btnOrderMarkSent,btnOrderRepeat,btnOrderReprint,btnOrderTips,BtnOrderPrintList
            ,btnHoldOrder,btnOrderAddNew,btnService,btnChangeSeat,btnLanguage,btnQuickOrder
            };
            for (int i = 0; i < btns.Length; i++)
            {
                App.SetButtonStyle(btns[i]);
            }
            // LightSalmon is the fallback when the setting is absent.
            pnlTotal.BackColor = App.GetColor(AppConfiguration.GetValue("Ordering2PanelTotleBackColor", "LightSalmon"));
            // The button shows the language it switches to: with MenuLanguageType 2 it shows
            // MenuLanguage1, and with any other value MenuLanguage2.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
        }
        /// <summary>
        /// Creates the three content panels and docks each into its host panel. The product panel
        /// gets the current order by reference, and the order panel is built in Ordering display
        /// mode.
        /// </summary>
        private void loadContentControls()
        {
            this.CategoryContainer = new CategoryPanel3();
            this.ProductContainer = new ProductPanel3(ref CurrentSalesOrder);
            this.SalesOrderContainer = new SalesOrderPanel2(OrderDisplayMode.Ordering);
            this.pnlCategory.Controls.Add(this.CategoryContainer);
            this.pnlProduct.Controls.Add(this.ProductContainer);
            this.pnlOrder.Controls.Add(this.SalesOrderContainer);
            // The category and product panels share one 534 by 647 rectangle. The product panel
            // starts hidden so categories show first.
            this.pnlProduct.Size = new Size(534, 647);
            pnlCategory.Location = pnlProduct.Location;
            pnlCategory.Size = pnlProduct.Size;
            pnlProduct.Visible = false;
            
            // Only the product panel's click is wired here; the quick-order click is wired in
            // POS_Load.
            ProductContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);
        }

        /// <summary>
        /// A null sender is ignored.
        /// </summary>
        void ProductCustContainer_ProductClick(object sender, EventArgs e)
        {
            if (sender == null)
                return;
            // The sender is an object array holding the order at index 0 and the product at index
            // 1. CurrentSalesOrder is replaced with the order, which is how a form opened without
            // an order picks up the one the first product creates.
            object[] o = sender as object[];
            CurrentSalesOrder = o[0] as SalesOrder;
            Product product = o[1] as Product;
            SalesOrderContainer.DisplayNew(CurrentSalesOrder);
            // Clears the pad's quantity so the next product starts without it.
            posNumberPad.ClearQuantity();
        }
        #endregion Layout

        public void SetTotal(decimal total)
        {
            // The c2 format gives currency with two decimals in the current culture: 12.5 shows as
            // $12.50 under en-US.
            lblTotal.Text = total.ToString("c2");
        }

        /// <summary>
        /// Sets button states from three cases. With no order, the order and item actions are
        /// disabled. For a net-sale order, only deleting the order stays enabled. Otherwise
        /// order-level, item-level and send buttons are set from the order's status, its items and
        /// the selected item. Buttons that no branch sets keep their previous state, and
        /// btnQuickOrder, btnLanguage and btnExit are not set by any branch.
        /// </summary>
        public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
        {
            if (order == null)
            {
                btnToGo.Enabled = false;
                btnDeleteItem.Enabled = false;
                btnDiscountItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnOption.Enabled = false;
                btnDelOrder.Enabled = false;
                btnDiscountOrder.Enabled = false;
                btnSendOrder.Enabled = false;
                btnPrint.Enabled = false;
                btnHold.Enabled = false;
                btnModifier.Enabled = false;
                btnAdd.Enabled = false;
                btnNuims.Enabled = false;
                btnSplit.Enabled = false;
                btnPay.Enabled = false;
                btnItemReprint.Enabled = false;
                btnItemRepeat.Enabled = false;
                btnItemRegen.Enabled = false;
                btnItemMarkSent.Enabled = false;
                btnItemHoldTime.Enabled = false;
                btnItemMoveItem.Enabled = false;
                btnItemChangeUser.Enabled = false;
                btnItemChangeServer.Enabled = false;
                btnOrderChangeUser.Enabled = false;
                btnOrderChangeServer.Enabled = false;
                btnOrderHoldTime.Enabled = false;
                btnOrderMarkSent.Enabled = false;
                btnOrderRepeat.Enabled = false;
                btnOrderReprint.Enabled = false;
                BtnOrderPrintList.Enabled = false;
                btnHoldOrder.Enabled = false;
                btnOrderAddNew.Enabled = false;
                ShowCustomer();
            }
            else
            {
                // The people count is copied into App before ShowCustomer so the customer label
                // reflects this order.
                App.CustomerQuantity = order.NumberOfPeople;
                ShowCustomer();
                if (order.FlagNetSale)
                {
                    btnDelOrder.Enabled = true;
                    btnPrint.Enabled = false;
                    btnToGo.Enabled = false;
                    btnDeleteItem.Enabled = false;
                    btnDiscountItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnOption.Enabled = false;
                    btnDiscountOrder.Enabled = false;
                    btnSendOrder.Enabled = false;
                    btnHold.Enabled = false;
                    btnModifier.Enabled = false;
                    btnAdd.Enabled = false;
                    btnNuims.Enabled = false;
                    btnSplit.Enabled = false;
                    btnPay.Enabled = false;
                    btnHoldOrder.Enabled = false;
                    btnItemReprint.Enabled = false;
                    btnItemRepeat.Enabled = false;
                    btnItemRegen.Enabled = false;
                    btnItemMarkSent.Enabled = false;
                    btnItemHoldTime.Enabled = false;
                    btnItemMoveItem.Enabled = false;
                    btnItemChangeUser.Enabled = false;
                    btnItemChangeServer.Enabled = false;
                    btnOrderChangeUser.Enabled = false;
                    btnOrderChangeServer.Enabled = false;
                    btnOrderHoldTime.Enabled = false;
                    btnOrderMarkSent.Enabled = false;
                    btnOrderRepeat.Enabled = false;
                    btnOrderReprint.Enabled = false;
                    btnOrderAddNew.Enabled = false;
                    BtnOrderPrintList.Enabled = false;
                }
                else
                {
                    // The order discount is available only while the order status is New.
                    if (order.Status == SalesOrderStatus.New)
                    {
                        btnDiscountOrder.Enabled = true;
                    }
                    else
                    {
                        btnDiscountOrder.Enabled = false;
                    }
                    btnDelOrder.Enabled = true;
                    // Order-level actions need at least one item. With an empty order these
                    // buttons are not touched and keep their previous state.
                    if (order.Items.Count > 0)
                    {
                        btnOrderHoldTime.Enabled = true;
                        btnOrderMarkSent.Enabled = true;
                        btnOrderRepeat.Enabled = true;
                        btnOrderReprint.Enabled = true;
                        BtnOrderPrintList.Enabled = true;
                        btnOrderChangeUser.Enabled = true;
                        btnOrderChangeServer.Enabled = true;
                        // Moving items and adding a new order are allowed only for the Normal
                        // dispatch type.
                        if (order.OrderDispatchType == SalesOrderDispatchType.Normal)
                        {
                            btnItemMoveItem.Enabled = true;
                            btnOrderAddNew.Enabled = true;
                        }
                        else
                        {
                            btnItemMoveItem.Enabled = false;
                            btnOrderAddNew.Enabled = false;
                        }
                    }

                    // A selected item not marked deleted gets the detailed item rules. A deleted
                    // item, or no selection, falls to the else branch.
                    if (orderItem != null && orderItem.FlagBeDeleted == false)
                    {
                        btnItemChangeUser.Enabled = true;
                        btnItemChangeServer.Enabled = true;
                        btnItemRegen.Enabled = false;
                        string orderTime = string.Empty;

                        // For a held item, the earliest hold print time is read to show in the
                        // status label.
                        if (orderItem.Hold)
                        {
                            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
                            System.Data.SqlClient.SqlConnection cn = BELVANIA.ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
                            if (cn != null)
                            {
                                ss.Connection = cn;
                                // The rows match order-level holds (HoldType 1) for this order and
                                // item-level holds (HoldType 0) for this item. TOP 1 with ORDER BY
                                // PrintTime gives the earliest of them.
                                ss.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                                ss.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                                ss.Param("@ItemGuid", orderItem.GUID);

                                System.Data.DataRow[] drs = ss.GetRows();
                                // The connection goes back to the pool right after reading, before
                                // the rows are used.
                                BELVANIA.ConnectionPool.ConnectionPool.Close(cn);
                                if (drs.Length > 0)
                                {
                                    // Set only when a hold row exists; otherwise the time part of
                                    // the label stays empty.
                                    orderTime = Language.Get("SendTime", "Send Time") + string.Format(":{0}", Convert.ToDateTime(drs[0][0]).ToLongTimeString());
                                }
                            }
                        }
                        // A user id missing from App.Users gives an empty part rather than a
                        // failed dictionary lookup. The same holds for the server id.
                        string userName = App.Users.ContainsKey(orderItem.UserID) ? string.Format("{0}:{1}", Language.Get("Ordering.User", "User"), App.Users[orderItem.UserID].FullName) : "";
                        string serverName = App.Users.ContainsKey(orderItem.ServerUserID) ? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"), App.Users[orderItem.ServerUserID].FullName) : "";
                        // Produces a line such as "Soup :   12:30:05 PM    User:name
                        // Server:name   Send Time:12:40:00 PM", with empty parts left blank.
                        lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}", orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), userName, serverName, orderTime);

                        // OR-ing InCombo into Type leaves it unchanged only when that flag is
                        // already set, so the inequality means the item is not part of a combo.
                        // Discount and repeat need a discountable product, an item that is not a
                        // modifier, and an item outside a combo.
                        if (orderItem.RelatedProduct.FlagDiscountAllowed && !orderItem.FlagIsModifier && (orderItem.Type | BELVANIA.Business.ProductType.InCombo) != orderItem.Type)
                        {
                            btnDiscountItem.Enabled = true;
                            btnItemRepeat.Enabled = true;
                        }
                        else
                        {
                            btnDiscountItem.Enabled = false;
                            btnItemRepeat.Enabled = false;
                        }
                        // Once an item is sent, hold, to-go, options and mark-sent are closed.
                        // Delete and reprint stay open only for a non-modifier item outside a
                        // combo.
                        if (orderItem.FlagSentToKitchen)
                        {
                            btnHold.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            btnToGo.Enabled = false;
                            btnOption.Enabled = false;
                            btnItemMarkSent.Enabled = false;
                            if ((orderItem.Type | ProductType.InCombo) != orderItem.Type && !orderItem.FlagIsModifier)
                            {
                                btnDeleteItem.Enabled = true;
                                btnItemReprint.Enabled = true;
                            }
                            else
                            {
                                btnDeleteItem.Enabled = false;
                                btnItemReprint.Enabled = false;
                            }
                        }
                        else
                        {
                            // For an unsent item, options are open and reprint is closed. Delete
                            // is set again below according to the modifier and combo checks.
                            btnDeleteItem.Enabled = false;
                           
                            btnOption.Enabled = true;
                            btnItemReprint.Enabled = false;
                            if (!orderItem.FlagIsModifier)
                            {
                                btnHold.Enabled = true;
                                btnItemHoldTime.Enabled = true;
                                // The Tag of 1 or 0 records whether the item is held, and the
                                // button text matches the action: a held item shows UnHold.
                                btnHold.Tag = orderItem.Hold ? 1 : 0;
                                btnHold.Text = orderItem.Hold ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");
                                if ((orderItem.Type | ProductType.InCombo) != orderItem.Type)
                                {
                                    btnDeleteItem.Enabled = true;
                                    btnToGo.Enabled = true;
                                    btnItemMarkSent.Enabled = true;
                                }
                                else
                                {
                                    btnDeleteItem.Enabled = false;
                                    btnToGo.Enabled = false;
                                    btnItemMarkSent.Enabled = false;
                                }
                            }
                            else
                            {
                                btnHold.Enabled = false;
                                btnItemHoldTime.Enabled = false;
                                btnDeleteItem.Enabled = false;
                                btnToGo.Enabled = false;
                                btnItemMarkSent.Enabled = false;
                            }
                        }


                        // An item with modifiers can edit them only before it is sent. A combo
                        // item can edit its selections after sending only when
                        // App.FlagModifyComboForSentToKitchenEnabled is set. Any other item has no
                        // modifier action.
                        if (orderItem.ModifierItems.Count > 0)
                        {
                            btnModifier.Enabled = !orderItem.FlagSentToKitchen;
                        }
                        else if (orderItem.ComboSelectionItems.Count > 0)
                        {
                            if (orderItem.FlagSentToKitchen)
                            {
                                if (App.FlagModifyComboForSentToKitchenEnabled)
                                {
                                    btnModifier.Enabled = true;
                                }
                                else
                                {
                                    btnModifier.Enabled = false;
                                }
                            }
                            else
                            {
                                btnModifier.Enabled = true;
                            }
                        }
                        else
                        {
                            btnModifier.Enabled = false;
                        }

                        // Quantity editing is for non-modifier items outside a combo. Add and the
                        // btnNuims action also require that the item is unsent.
                        if ((orderItem.Type | ProductType.InCombo) != orderItem.Type && !orderItem.FlagIsModifier)
                        {
                            btnEditItemQty.Enabled = true;
                            if (!orderItem.FlagSentToKitchen)
                            {
                                btnAdd.Enabled = true;
                                // btnNuims needs a quantity above 1: quantity 2 enables it,
                                // quantity 1 does not.
                                if (orderItem.Quantity > 1)
                                {
                                    btnNuims.Enabled = true;
                                }
                                else
                                {
                                    btnNuims.Enabled = false;
                                }
                            }
                            else
                            {
                                btnAdd.Enabled = false;
                                btnNuims.Enabled = false;
                            }
                        }
                        else
                        {
                            btnEditItemQty.Enabled = false;
                            btnAdd.Enabled = false;
                            btnNuims.Enabled = false;
                        }

                    }
                    else
                    {
                        // With no selection or a deleted item, every item action here is closed,
                        // together with split and pay.
                        btnDiscountItem.Enabled = false;
                        btnOption.Enabled = false;
                        btnHold.Enabled = false;
                        btnDeleteItem.Enabled = false;
                        btnToGo.Enabled = false;
                        btnEditItemQty.Enabled = false;
                        btnAdd.Enabled = false;
                        btnNuims.Enabled = false;
                        btnSplit.Enabled = false;
                        btnPay.Enabled = false;
                        btnItemReprint.Enabled = false;
                        btnItemRepeat.Enabled = false;
                        btnItemMarkSent.Enabled = false;
                        btnItemHoldTime.Enabled = false;
                        // Regen is enabled only when a deleted item is selected.
                        if (orderItem != null)
                        {
                            btnItemRegen.Enabled = true;
                        }
                        else
                        {
                            btnItemRegen.Enabled = false;
                        }
                    }
                    SetHoldOrderButton(order);

                    // Send stays available while any item or combo selection is unsent or still
                    // held; a sent item with a held combo selection keeps it enabled. The inner
                    // break leaves only the combo loop, and once the flag is true the result no
                    // longer changes.
                    bool hasItemNotSentToKitchen = false;
                    foreach (SalesOrderItem item in order.Items)
                    {
                        if (!item.FlagSentToKitchen || item.Hold)
                        {
                            hasItemNotSentToKitchen = true;
                            break;
                        }
                        foreach (SalesOrderItem combo in item.ComboSelectionItems)
                        {
                            if (!combo.FlagSentToKitchen || combo.Hold)
                            {
                                hasItemNotSentToKitchen = true;
                                break;
                            }
                        }
                    }

                    if (hasItemNotSentToKitchen)
                    {
                        btnSendOrder.Enabled = true;
                    }
                    else
                    {
                        btnSendOrder.Enabled = false;
                    }

                    if (order.FlagNetSale)
                    {
                        btnHold.Enabled = false;
                        btnHoldOrder.Enabled = false;
                    }
                }
            }
        }
    }
}
