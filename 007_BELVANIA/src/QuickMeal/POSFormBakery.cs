/*
 * Runs a bakery-style point-of-sale ordering screen: it sets up the current table and sales order,
 * shows the order in a SalesOrderPanel2 hosted in pnlOrder, and switches between a
 * product/category grid and a quick-order panel. The constructor builds the controls, resets the
 * table through NewNumber and starts a 500 ms timer. Each tick updates the clock, refreshes the
 * open take-out and delivery counts, and merges server-side sent and hold flags back into the
 * in-memory order. POS_Load sets the form's layout and customer state once the form loads.
 * SetButtonStatus turns every order and item button on or off from the state of the selected order
 * and item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.ValnoLor;
using BELVANIA.Business;
using BELVANIA.Forms;
using BELVANIA.Forms.Controls;
using BELVANIA.POS;
using BELVANIA.Model;
using BELVANIA.Business.MTermEngine;
using BELVANIA.Data;
using SalesOrder = BELVANIA.Business.SalesOrder;

namespace BELVANIA.QuickMeal
{
    public partial class POSFormBakery : Form
    {
        #region Properties
        /// <summary>
        /// The order being edited; null means no order yet. NewNumber clears it unless a take-out
        /// or delivery order is in progress, and timer_Tick only merges hold-time changes while it
        /// is set.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;
        bool IsSend = false;
        public POSNumPad4 posNumberPad;
        public SalesOrderPanel2 SalesOrderContainer;
        /// <summary>
        /// Configured and started in the constructor with a 500 ms interval; its Tick drives the
        /// clock label and the periodic checks in timer_Tick.
        /// </summary>
        Timer timer = new Timer();
        /// <summary>
        /// Time of the last take-out and delivery refresh; timer_Tick compares it with now and
        /// resets it after each refresh, so the refresh runs at most about every five seconds.
        /// </summary>
        private DateTime CheckTime = DateTime.Now;
        /// <summary>
        /// Holds a count, not a flag: CheckNonCheckout stores the number of open take-out orders
        /// here, and DisplayNonCheckout treats any value above zero as a reason to flash the
        /// button.
        /// </summary>
        private int IsDisplayTakeOut = 0;
        private int IsDisplayDelivery = 0;
        /// <summary>
        /// Button captions captured in POS_Load before DisplayNonCheckout first changes the text,
        /// so the bracketed count is always added to the plain caption rather than to an earlier
        /// count.
        /// </summary>
        private string _TakeOut = string.Empty;
        private string _Delivery = string.Empty;
        int _OrderType = 3;
        private TakeOutModel CurrentTakeOut = null;
        private DataRow[] Category_Rows = null;
        private DataTable Product_Datas = null;
        private int CurrentType = 0;
        private int CurrentCateID = 0;
        private int CateProvIndex = 0;
        private int CateIndex = 0;
        private int ProcProvIndex = 0;
        private int ProcIndex = 0;
        private int Col = 3;
        private int Row = 0;
        private int w = 0;
        private int h = 0;
        private System.ComponentModel.IContainer components = null;

        public frmValnoLor Obj;
        private Panel pnlOrder;
        private Label lblTime;
        private Label lblOrderTime;
        private Label lblTerminalName;
        private Label lblNowTime;
        private Namtuk.MyCommandButtonNET myCommandButtonNET1;
        private Namtuk.MyCommandButtonNET btnEditItemQty;
        private Namtuk.MyCommandButtonNET btnSendOrder;
        private Namtuk.MyCommandButtonNET btnRecipes;
        private Namtuk.MyCommandButtonNET btnDelOrder;
        private Namtuk.MyCommandButtonNET btnOption;
        private Namtuk.MyCommandButtonNET btnHold;
        private Namtuk.MyCommandButtonNET btnDeleteItem;
        private Namtuk.MyCommandButtonNET btnModifier;
        private Namtuk.MyCommandButtonNET btnBarPrint;
        private Namtuk.MyCommandButtonNET btnBarExit;
        private Namtuk.MyCommandButtonNET btnBarPay;
        private Label lblTotal;
        private Panel pnlTotal;
        private Panel pnlOther;
        private GroupBox gbOrder;
        private GroupBox gbItem;
        private Namtuk.MyCommandButtonNET btnItemRegen;
        private Namtuk.MyCommandButtonNET btnItemMarkSent;
        private Namtuk.MyCommandButtonNET btnItemHoldTime;
        private Namtuk.MyCommandButtonNET btnItemReprint;
        private Namtuk.MyCommandButtonNET btnItemRepeat;
        private Namtuk.MyCommandButtonNET btnOrderMarkSent;
        private Namtuk.MyCommandButtonNET btnOrderHoldTime;
        private Namtuk.MyCommandButtonNET btnOrderReprint;
        private Namtuk.MyCommandButtonNET btnOrderRepeat;
        private Namtuk.MyCommandButtonNET btnItemMoveItem;
        private Namtuk.MyCommandButtonNET btnOrderChangeUser;
        private Namtuk.MyCommandButtonNET btnOrderTips;
        private Namtuk.MyCommandButtonNET BtnOrderPrintList;
        private Namtuk.MyCommandButtonNET BtnCustomers;
        private Label LblCustomer;
        private Namtuk.MyCommandButtonNET btnHoldOrder;
        private Namtuk.MyCommandButtonNET btnOrderAddNew;
        private Namtuk.MyCommandButtonNET btnOrderPriority;
        private Namtuk.MyCommandButtonNET btnOrderChangeServer;
        private Namtuk.MyCommandButtonNET btnItemChangeServer;
        private Namtuk.MyCommandButtonNET btnItemChangeUser;
        private Namtuk.MyCommandButtonNET btnOrderGuest;
        private Namtuk.MyCommandButtonNET btnService;
        private Namtuk.MyCommandButtonNET btnMergeTable;
        private Namtuk.MyCommandButtonNET btnMoveTable;
        private Namtuk.MyCommandButtonNET btnChangeSeat;
        private Namtuk.MyCommandButtonNET btnLanguage;
        private Namtuk.MyCommandButtonNET btnDiscountOrder;
        private Namtuk.MyCommandButtonNET btnDiscountItem;
        private Namtuk.MyCommandButtonNET btnSplit;
        private Namtuk.MyCommandButtonNET btnChangeServer;
        private Label lblTableNumber;
        private Namtuk.MyCommandButtonNET btnOrderAddRound;
        private Label lblPrint;
        private Namtuk.MyCommandButtonNET btnOpenItem;
        private Label lblGuest;
        private Namtuk.MyCommandButtonNET btnManage;
        private Namtuk.MyCommandButtonNET btnQuickOrder;
        private Namtuk.MyCommandButtonNET btnDelivery;
        private Namtuk.MyCommandButtonNET btnTakeOut;
        private Namtuk.MyCommandButtonNET btnOther;
        private Panel pnlQO;
        private QuickOrder QuickOrder;
        private Panel pnlProduct;
        private Namtuk.MyCommandButtonNET btnUp;
        private Namtuk.MyCommandButtonNET btnDown;
        private Namtuk.MyCommandButtonNET btnCate;
        private Label lblDiscount;

        #endregion
        #region init
        /// <summary>
        /// The constructor creates the designer controls first, because later steps touch
        /// btnLanguage, QuickOrder and pnlOrder, and it must call loadContentControls before
        /// NewNumber, which uses SalesOrderContainer.
        /// </summary>
        public POSFormBakery(frmValnoLor obj, ref SalesOrder _CurrentSalesOrder)
        {            
                // Only the field is set; the constructor never assigns the ref parameter, so the
                // caller's variable is left as it was even when NewNumber later clears the field.
                CurrentSalesOrder = _CurrentSalesOrder;

                InitializeComponent();
                // The language button is shown only when the FlagHideLanguageButtonInMenu setting
                // is false; the setting defaults to true, so the button stays hidden if the key is
                // missing.
                this.btnLanguage.Visible = !AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);
                QuickOrder.ProductClick += new EventHandler(QuickOrder_ProductClick);

                loadContentControls();
                decorateButtons();

                Obj = obj;
                // With a 500 ms interval the clock label changes twice a second, while the heavier
                // take-out checks inside the tick wait for their own five-second gap.
                timer.Interval = 500;
                timer.Enabled = true;
                timer.Tick += new EventHandler(timer_Tick);
                this.KeyPreview = true;
                btnCate.Enabled = false;

                // When no take-out or delivery order is in progress, this discards the order
                // passed to the constructor and starts with an empty table.
                NewNumber();
                InitLanguage();
            InitDatas();
        }

        /// <summary>
        /// Resets the screen to a fresh order. Outside take-out or delivery it replaces
        /// App.CurrentTable with a blank table and clears the order; otherwise it keeps the order
        /// and uses the take-out ticket number as the table's ID and name.
        /// </summary>
        private void NewNumber()
        {
            if (!App.IsOrderingForTakeoutOrDelivery)
            {
                CurrentSalesOrder = null;
                App.CurrentTable = new Table();
                App.CurrentDeliveryCustomer = null;
                // Blank tables get cost centre ID 2 and ID 0, the same cost centre SetNumber uses
                // when it builds a table that is not in App.Tables.
                App.CurrentTable.CostCentreID = 2;
                App.CurrentTable.Id = 0;
                App.CurrentTable.Name = string.Empty;
                App.OrderDispatchMode = DispatchMode.HERE;
            }
            else
            {
                // For take-out or delivery, a ticket number such as 57 becomes table ID 57 with
                // the name "57", so the order is filed under the ticket.
                App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
                App.CurrentTable.Name = App.CurrentTakeOut.TicketNumber.ToString();
                ShowTableNumber();
            }
            // The total is reset to 0 and the panel's own total line stays hidden, because
            // lblTotal, set through SetTotal, shows the amount on this screen.
            SalesOrderContainer.IsShowTotal = false;
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            SetTotal(0);
            ShowTableNumber();
            lblPrint.Visible = false;
        }

        /// <summary>
        /// Looks the number up by table name and uses that table when found; otherwise it builds a
        /// new table whose ID and name are the number. For example, 12 reuses a table named "12" if
        /// App.Tables has one.
        /// </summary>
        private void SetNumber(int Number)
        {
            Table newTable = App.Tables.Find(delegate(Table d) { return d.Name == Number.ToString(); });
            if (newTable != null)
            {
                App.CurrentTable = newTable;
            }
            else
            {
                App.CurrentTable = new Table();
                App.CurrentTable.CostCentreID = 2;
                App.CurrentTable.Id = Number;
                App.CurrentTable.Name = Number.ToString();
            }
        }

        /// <summary>
        /// Returns true when there is no order yet, and otherwise true only when the order already
        /// holds at least one item.
        /// </summary>
        private bool CheckNumber()
        {
            if (CurrentSalesOrder != null)
            {
                return CurrentSalesOrder.Items.Count > 0;
            }
            else
                return true;
        }
        #endregion

        /// <summary>
        /// Has an empty body, so the calls to it from NewNumber and POS_Load change nothing on
        /// screen.
        /// </summary>
        private void ShowTableNumber()
        {
        }

        private void POSForm5_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Runs every 500 ms. The take-out and delivery check hits the take-out terminal, so it is
        /// gated by CheckTime and runs only when more than five seconds have passed.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - CheckTime).TotalSeconds > 5)
            {
                CheckNonCheckout();

                DisplayNonCheckout();

                CheckTime = DateTime.Now;
            }

            // Updated on every tick, so the clock label changes twice a second whatever the gated
            // work above does.
            this.lblNowTime.Text = DateTime.Now.ToString();


            // Other code sets this to signal a hold-time print. An ID longer than 10 characters
            // triggers one refresh, and clearing it first means each signal is handled only once.
            // It waits while there is no CurrentSalesOrder, because its Server and Id are read directly.
            if (App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10 && CurrentSalesOrder != null)
            {
                App.PrintHoldTimeOrderID = string.Empty;

                // Reloads the order and its details from its server, then copies only the
                // sent-to-kitchen and hold flags onto the matching in-memory items, so unsaved
                // local changes to the order are kept.
                SalesOrder tempSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                foreach (SalesOrderItem ni in tempSalesOrder.Items)
                {
                    // Items are matched by GUID. Modifiers take the parent's new flags instead of
                    // their own server values, and the break stops the search once the first
                    // matching item is updated.
                    foreach (SalesOrderItem fi in CurrentSalesOrder.Items)
                    {
                        if (ni.GUID == fi.GUID)
                        {
                            fi.FlagSentToKitchen = ni.FlagSentToKitchen;
                            fi.Hold = ni.Hold;

                            foreach (SalesOrderItem flm in fi.ModifierItems)
                            {
                                flm.FlagSentToKitchen = fi.FlagSentToKitchen;
                                flm.Hold = fi.Hold;
                            }

                            // Combo selections are matched by GUID inside the matched item in the
                            // same way, and their modifiers inherit the selection's flags.
                            foreach (SalesOrderItem nci in ni.ComboSelectionItems)
                            {
                                foreach (SalesOrderItem fci in fi.ComboSelectionItems)
                                {
                                    if (nci.GUID == fci.GUID)
                                    {
                                        fci.FlagSentToKitchen = nci.FlagSentToKitchen;
                                        fci.Hold = nci.Hold;

                                        foreach (SalesOrderItem flm in fci.ModifierItems)
                                        {
                                            flm.FlagSentToKitchen = fci.FlagSentToKitchen;
                                            flm.Hold = fci.Hold;
                                        }
                                    }
                                }
                            }

                            break;
                        }
                    }
                }

                // Redraws the order panel so the updated sent and hold states show at once.
                SalesOrderContainer.IsShowTotal = false;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        /// <summary>
        /// Runs once when the form loads and puts the screen into its starting state: dispatch
        /// mode, window placement, take-out and delivery buttons, customer counters, the first
        /// take-out count and the product grid.
        /// </summary>
        private void POS_Load(object sender, EventArgs e)
        {
            // Overrides the HERE mode that NewNumber set in the constructor, so an order started
            // from this form is marked as a kiosk order.
            App.OrderDispatchMode = DispatchMode.KIOSK;

            posNumberPad.Refresh(0);

            this.Location = Screen.PrimaryScreen.Bounds.Location;
            // The horizontal centering uses the width the form has at this point, before Size is
            // set to 1024x768 on the next line.
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Size = new System.Drawing.Size(1024, 768);

            if (App.IsOrderingForTakeoutOrDelivery)
            {
                btnTakeOut.Visible = false;
                btnDelivery.Visible = false;
            }
            else
            {
                // OrderStyle 9 hides take-out and reuses the delivery button with the caption
                // "Reservation"; other styles show each button according to its enabled setting.
                if (App.OrderStyle == 9)
                {
                    btnTakeOut.Visible = false;
                    btnDelivery.Visible = true;
                    btnDelivery.Text = Language.Get("Reservation", "Reservation");
                }
                else
                {
                    btnTakeOut.Visible = App.TakeOutEnabled;
                    btnDelivery.Visible = App.DeliveryEnabled;
                }
            }

            ShowServer();

            this.Focus();

            Commom.IsExitToFloorPlan = true;
            BELVANIA.Instruction.Item.IsAddNew = false;

            App.IsExitToLogin = false;
            lblOrderTime.Text = string.Empty;
            // Counters are reset first and then overwritten from the existing order, so a new
            // order starts at print number 1, zero customers and seat 1.
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;

            if (CurrentSalesOrder != null)
            {
                App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                // The next print number follows the order's stored one; an order printed twice
                // already continues with print 3.
                App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                Commom.SetCustomerQuantity(CurrentSalesOrder, false);
                App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
            }
            else
            {
                // For a new order the customer quantity step runs only when the setting is on; an
                // existing order always goes through it.
                if (App.CustomerQuantityEnabled)
                {
                    Commom.SetCustomerQuantity(CurrentSalesOrder, false);
                }
            }

            ShowCustomer();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);

            if (CurrentSalesOrder == null)
            {
                // Without an order, every order and item button is disabled through the null
                // branch of SetButtonStatus.
                SetButtonStatus(null, null);
            }
            this.Focus();

            // Captured here, before DisplayNonCheckout first rewrites the button text, so later
            // counts are added to these plain captions.
            _TakeOut = btnTakeOut.Text;
            _Delivery = btnDelivery.Text;

            // Refreshes the take-out counts at once instead of waiting for the first five-second
            // tick, then restarts that interval.
            CheckNonCheckout();

            DisplayNonCheckout();

            CheckTime = DateTime.Now;

            // The quick-order panel gets the same size and place as pnlOther, so the two overlap;
            // both start hidden and the product grid is what shows first.
            pnlOther.Location = new System.Drawing.Point(398, 75);
            pnlQO.Size = pnlOther.Size;
            pnlQO.Location = pnlOther.Location;
            pnlQO.Visible = false;
            pnlOther.Visible = false;
            pnlProduct.Visible = true;
            btnCate.Visible = true;
            btnUp.Visible = true;
            btnDown.Visible = true;
            ShowTableNumber();
            // Starts the category list at the saved index before ShowCates draws the categories.
            CateIndex = CateProvIndex;
            ShowCates();
        }
        #region QuickOrder
        /// <summary>
        /// After the quick-order control adds a product, the order panel is redrawn from the
        /// current order.
        /// </summary>
        void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Switches between the quick-order panel and the product grid. The category and paging
        /// buttons follow the grid, and QuickOrder.Init runs only when the quick-order panel
        /// becomes visible.
        /// </summary>
        void btnQuickOrder_Click(object sender, EventArgs e)
        {
            pnlQO.Visible = !pnlQO.Visible;
            pnlProduct.Visible = !pnlQO.Visible;
            btnCate.Visible = pnlProduct.Visible;
            btnDown.Visible = pnlProduct.Visible;
            btnUp.Visible = pnlProduct.Visible;
            if (pnlQO.Visible)
            {
                QuickOrder.Init();
            }
        }

        #endregion

        /// <summary>
        /// Called on load and then at most every five seconds. While a count is above zero, each
        /// call flips the button text between black and green, so the button flashes, and the
        /// caption shows the count, for example "Take Out  [3]".
        /// </summary>
        private void DisplayNonCheckout()
        {
            if (IsDisplayTakeOut > 0)
            {
                // A fore colour that is neither black nor green becomes black on the first call
                // and then takes part in the flashing.
                if (btnTakeOut.ForeColor == Color.Black)
                {
                    btnTakeOut.ForeColor = Color.Green;
                }
                else
                {
                    btnTakeOut.ForeColor = Color.Black;
                }

                btnTakeOut.Text = string.Format("{0}  [{1}]", _TakeOut, IsDisplayTakeOut);
            }
            else
            {
                // With no open orders the caption goes back to the text captured in POS_Load; here
                // it is the back colour, not the fore colour, that is set to black.
                btnTakeOut.BackColor = Color.Black;
                btnTakeOut.Text = string.Format("{0}", _TakeOut);
            }

            if (IsDisplayDelivery > 0)
            {
                if (btnDelivery.ForeColor == Color.Black)
                {
                    btnDelivery.ForeColor = Color.Green;
                }
                else
                {
                    btnDelivery.ForeColor = Color.Black;
                }

                btnDelivery.Text = string.Format("{0}  [{1}]", _Delivery, IsDisplayDelivery);
            }
            else
            {
                btnDelivery.BackColor = Color.Black;
                btnDelivery.Text = string.Format("{0}", _Delivery);
            }
        }

        /// <summary>
        /// Counts the open take-out and delivery orders on the take-out terminal and stores them in
        /// IsDisplayTakeOut and IsDisplayDelivery for DisplayNonCheckout.
        /// </summary>
        private void CheckNonCheckout()
        {
            // When both features are off the counts are never updated and stay at their last
            // value, initially 0.
            if ((!App.TakeOutEnabled) && (!App.DeliveryEnabled)) return;

            try
            {
                Terminal terminal = App.MultipleEngine.GetTakeOutTerminal();

                // With no take-out terminal, or one that cannot be reached, the method returns and
                // the previous counts stay.
                if (terminal == null || !terminal.Connectable)
                {
                    return;
                }

                TakeOutBusiness bus = new TakeOutBusiness();
                bus.ConnectString = terminal.TerminalNumber;
                // The count for argument 0 goes to IsDisplayTakeOut and the count for argument 1
                // to IsDisplayDelivery; the business object is pointed at the terminal by setting
                // its ConnectString to the terminal number.
                Dictionary<string, TakeOutModel> lst = bus.GetAllNonCheckOut(0);
                IsDisplayTakeOut = lst.Count;

                Dictionary<string, TakeOutModel> lst2 = bus.GetAllNonCheckOut(1);
                IsDisplayDelivery = lst2.Count;
            }
            catch (Exception e)
            {
                // Errors are only logged. If the second query fails, the take-out count is already
                // updated while the delivery count keeps its old value.
                Utility.WriteErrorLog(e.Message, "Display.CheckTakeOut");
            }
        }

        private void decorateButtons()
        {
        }

        private void loadContentControls()
        {
            // Creates the order panel in ordering mode with its own total hidden and places it in
            // pnlOrder; NewNumber, POS_Load and the timer all rely on it existing.
            this.SalesOrderContainer = new SalesOrderPanel2(OrderDisplayMode.Ordering);
            this.SalesOrderContainer.IsShowTotal = false;
            this.pnlOrder.Controls.Add(this.SalesOrderContainer);
        }

        /// <summary>
        /// Shows the total as currency text and shrinks the bold font as the text gets longer. Text
        /// under 6 characters uses 26 pt; each further character takes off 2 pt, so "$12.50" (6)
        /// stays at 26 pt and "$1,234.50" (9) gets 26 - 3 * 2 = 20 pt.
        /// </summary>
        public void SetTotal(decimal total)
        {
            lblTotal.Text = total.ToString("c2");
            float d = (float)lblTotal.Text.Length;
            float pvalue = 26f;
            float pdvalue = 6f;
            if(d < pdvalue)
            {
                lblTotal.Font = new System.Drawing.Font(this.Font.FontFamily, pvalue, FontStyle.Bold);
            }
            else
            {
                lblTotal.Font = new System.Drawing.Font(this.Font.FontFamily, pvalue - ((d - pdvalue) * 2), FontStyle.Bold);
            }
        }

        /// <summary>
        /// 根据参数设置业务按钮是否可用
        /// </summary>
        public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
        {
            // The print warning is hidden first and shown again only when an order with items has
            // the ",3;" marker in its checkout status.
            lblPrint.Visible = false;

            // Without an order every item and order action is disabled and the customer display is
            // refreshed.
            if (order == null)
            {                
                btnDeleteItem.Enabled = false;
                btnDiscountItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnOption.Enabled = false;

                btnDelOrder.Enabled = false;
                btnDiscountOrder.Enabled = false;

                btnSendOrder.Enabled = false;

                btnBarPrint.Enabled = false;
                btnHold.Enabled = false;
                btnModifier.Enabled = false;
                btnSplit.Enabled = false;

                btnBarPay.Enabled = false;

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
                // The customer count shown on screen follows the selected order's number of
                // people.
                App.CustomerQuantity = order.NumberOfPeople;
                ShowCustomer();

                // Net-sale orders allow only deleting the order. The early return skips the send
                // and hold-order updates below and leaves btnBarPrint and btnBarPay in their
                // earlier state.
                if (order.FlagNetSale)
                {
                    btnDelOrder.Enabled = true;

                    btnDeleteItem.Enabled = false;
                    btnDiscountItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnOption.Enabled = false;

                    btnDiscountOrder.Enabled = false;

                    btnSendOrder.Enabled = false;
                    btnHold.Enabled = false;
                    btnModifier.Enabled = false;
                    btnSplit.Enabled = false;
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
                    return;
                }

                // Discounting the whole order is allowed only while the order's status is Reserve.
                if (order.Status == SalesOrderStatus.Reserve)
                {
                    btnDiscountOrder.Enabled = true;
                }
                else
                {
                    btnDiscountOrder.Enabled = false;
                }

                btnDelOrder.Enabled = true;

                // These order-level buttons are only switched on here; an order with no items
                // leaves them in whatever state they had before.
                if (order.Items.Count > 0)
                {
                    btnBarPrint.Enabled = true;
                    btnBarPay.Enabled = true;
                    btnOrderHoldTime.Enabled = true;
                    btnOrderMarkSent.Enabled = true;
                    btnOrderRepeat.Enabled = true;
                    btnOrderReprint.Enabled = true;
                    BtnOrderPrintList.Enabled = true;
                    btnOrderChangeUser.Enabled = true;
                    btnOrderChangeServer.Enabled = true;
                    // Moving items and adding a new order are available only for on-site orders.
                    if (order.OrderDispatchType == SalesOrderDispatchType.OnSite)
                    {
                        btnItemMoveItem.Enabled = true;
                        btnOrderAddNew.Enabled = true;
                    }
                    else
                    {
                        btnItemMoveItem.Enabled = false;
                        btnOrderAddNew.Enabled = false;
                    }

                    // The test is greater than zero, so ",3;" counts only when it appears after
                    // the first character of the checkout status.
                    if (order.CheckoutStatus.IndexOf(",3;") > 0)
                    {
                        lblPrint.Visible = true;
                    }
                }

                // Item-level buttons are set only for a selected item that is not flagged as
                // deleted; a deleted or missing item goes to the else branch below.
                if (orderItem != null && (!orderItem.FlagBeDeleted))
                {
                    btnItemChangeUser.Enabled = true;
                    btnItemChangeServer.Enabled = true;
                    btnItemRegen.Enabled = false;

                    string tempHoldtimeDisplay = string.Empty;
                    // For a held item the earliest hold print time is looked up: either an
                    // order-wide row with HoldType 1 for this order or this item's own row with
                    // HoldType 0, sorted by PrintTime with the first row taken.
                    if (orderItem.Hold)
                    {
                        BELVANIA.Data.SqlServer sqlDB = new BELVANIA.Data.SqlServer();
                        // The connection comes from the pool for CurrentSalesOrder's server and
                        // uses CurrentSalesOrder's ID, not the order parameter. If the pool
                        // returns null, no send time is shown.
                        SqlConnection sqlCnn = BELVANIA.ConnectionPool.ConnectionPool.Get(CurrentSalesOrder.Server, "SalesOrderDetailDAL.UpdateByGuid");
                        if (sqlCnn != null)
                        {
                            sqlDB.Connection = sqlCnn;
                            sqlDB.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
                            sqlDB.Param("@SalesOrderID", CurrentSalesOrder.Id, 50);
                            sqlDB.Param("@ItemGuid", orderItem.GUID);
                            DataRow[] drs = sqlDB.GetRows();
                            // The connection goes back to the pool as soon as the rows are read,
                            // before they are formatted.
                            BELVANIA.ConnectionPool.ConnectionPool.Close(sqlCnn);
                            if (drs.Length > 0)
                            {
                                tempHoldtimeDisplay = Language.Get("SendTime", "Send Time") + string.Format(":{0}", Convert.ToDateTime(drs[0][0]).ToLongTimeString());
                            }
                        }
                    }

                    // A user or server ID not found in App.Users gives an empty part instead of
                    // failing, so the line still shows the product name and order time.
                    string orderUserName = App.Users.ContainsKey(orderItem.UserID) ? string.Format("{0}:{1}", Language.Get("Ordering.User", "User"), App.Users[orderItem.UserID].FullName) : "";
                    string orderServerName = App.Users.ContainsKey(orderItem.ServerUserID) ? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"), App.Users[orderItem.ServerUserID].FullName) : "";

                    lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}",
                                                      orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), orderUserName, orderServerName, tempHoldtimeDisplay);

                    // (Type | InCombo) == Type is true when Type already has the InCombo bits set.
                    // Discount and repeat therefore need a product that allows discounts and an
                    // item that is neither a modifier nor inside a combo.
                    if (orderItem.RelatedProduct.FlagDiscountAllowed && (!orderItem.FlagIsModifier) && (!((orderItem.Type | ProductType.InCombo) == orderItem.Type)))
                    {
                        btnDiscountItem.Enabled = true;
                        btnItemRepeat.Enabled = true;
                    }
                    else
                    {
                        btnDiscountItem.Enabled = false;
                        btnItemRepeat.Enabled = false;
                    }

                    // Once an item is sent to the kitchen it can no longer be held, edited or
                    // marked sent. Only top-level items that are neither modifiers nor combo parts
                    // can still be deleted or reprinted.
                    if (orderItem.FlagSentToKitchen)
                    {
                        btnHold.Enabled = false;
                        btnDeleteItem.Enabled = false;
                        btnOption.Enabled = false;
                        btnItemMarkSent.Enabled = false;

                        if ((!((orderItem.Type | ProductType.InCombo) == orderItem.Type)) && (!orderItem.FlagIsModifier))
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
                        // An unsent item can have its options edited but not be reprinted; a
                        // non-modifier item also gets hold and hold-time.
                        btnDeleteItem.Enabled = false;
                        btnOption.Enabled = true;
                        btnItemReprint.Enabled = false;

                        if (!orderItem.FlagIsModifier)
                        {

                            btnHold.Enabled = true;
                            btnItemHoldTime.Enabled = true;
                            // The hold button toggles: Tag 1 and "UnHold Item" for a held item,
                            // Tag 0 and "Hold Item" otherwise, so its click handler can tell which
                            // action to take.
                            btnHold.Tag = orderItem.Hold ? 1 : 0;
                            btnHold.Text = orderItem.Hold ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");

                            if (!((orderItem.Type | ProductType.InCombo) == orderItem.Type))
                            {
                                btnDeleteItem.Enabled = true;
                                btnRecipes.Enabled = true;
                                btnItemMarkSent.Enabled = true;
                            }
                            else
                            {
                                btnDeleteItem.Enabled = false;
                                btnItemMarkSent.Enabled = false;
                            }
                        }
                        else
                        {
                            btnHold.Enabled = false;
                            btnItemHoldTime.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            btnItemMarkSent.Enabled = false;
                        }
                    }

                    // Items with modifiers can change them only before they are sent. Combo items
                    // can also change after sending when
                    // App.FlagModifyComboForSentToKitchenEnabled is set. Items with neither cannot
                    // use the button.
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

                    // The quantity can be edited only on items that are neither modifiers nor
                    // inside a combo, whether sent or not.
                    if ((!((orderItem.Type | ProductType.InCombo) == orderItem.Type)) && (!orderItem.FlagIsModifier))
                    {
                        btnEditItemQty.Enabled = true;
                    }
                    else
                    {
                        btnEditItemQty.Enabled = false;
                    }
                }
                else
                {
                    // With no usable item the item actions are off. Regenerate is enabled only
                    // when an item is selected but flagged as deleted.
                    btnDiscountItem.Enabled = false;
                    btnOption.Enabled = false;
                    btnHold.Enabled = false;
                    btnDeleteItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnSplit.Enabled = false;
                    btnItemReprint.Enabled = false;
                    btnItemRepeat.Enabled = false;
                    btnItemMarkSent.Enabled = false;
                    btnItemHoldTime.Enabled = false;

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
                // Send is enabled while any item, or any combo selection of an item, is unsent or
                // on hold. For example, an order whose items are all sent except one held item can
                // still be sent.
                bool isSend = false;
                foreach (SalesOrderItem item in order.Items)
                {
                    if ((!item.FlagSentToKitchen) || item.Hold)
                    {
                        isSend = true;
                        break;
                    }
                    foreach (SalesOrderItem mitem in item.ComboSelectionItems)
                    {
                        if ((!mitem.FlagSentToKitchen) || mitem.Hold)
                        {
                            isSend = true;
                            break;
                        }
                    }
                }
                if (isSend)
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
