/*
 * Runs the bar-tab ordering screen, where one tab is built up as a sales order tied to a take-out
 * ticket. On load, the form lays out its panels and creates the category, product, related-product
 * and order-list controls inside them. It then clears the screen through initOrder while keeping
 * the order passed to the constructor. AddOrder gets a ticket from the take-out terminal, creates
 * or updates the stored take-out record, and links the chosen customer to the order. Product
 * clicks from the panels replace CurrentSalesOrder with the order they carry. A 500 ms timer keeps
 * the clock current and merges kitchen-sent and hold flags from the stored order into the one on
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.Instruction;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;
using BELVANIA.POS;
using Namtuk;
using System.Threading;
using System.Data;
using BELVANIA.Forms;
using System.Drawing.Imaging;
using BELVANIA.Model;
using BELVANIA.ValnoLor;

namespace BELVANIA
{
	public partial class POSFormBar : Form
	{
        /// <summary>
        /// Number pad created in loadContentControls; its quantity is cleared after each product is
        /// added.
        /// </summary>
        public POSNumPad4 posNumberPad;
        /// <summary>
        /// Category buttons, which share pnlCategory with the related-product panel; only one of
        /// the two is shown at a time.
        /// </summary>
        public CategoryPanel2 CategoryContainer;
        /// <summary>
        /// Product buttons; their ProductClick event reports the updated order and the clicked
        /// product.
        /// </summary>
        public ProductPanelCust ProductContainer;
        public RelatedProductPanel RelatedProductPaneContainer;
        public SalesOrderPanel2 SalesOrderContainer;
        /// <summary>
        /// Form handed in by the caller; it is stored here and not used elsewhere in this code.
        /// </summary>
        public ValnoLor.frmValnoLor Obj;
        private Panel pnlTable;
        private Panel pnlCategory;
        private Panel pnlProduct;
        private Panel pnlOrder;
        private Label lblTime;
        private Label lblOrderTime;
        private Label lblTerminalName;
        private Label lblNowTime;
        private MyCommandButtonNET myCommandButtonNET1;
        private MyCommandButtonNET btnEditItemQty;
        private MyCommandButtonNET btnSendOrder;
        private MyCommandButtonNET btnRecipes;
        private MyCommandButtonNET btnDelOrder;
        private MyCommandButtonNET btnOption;
        private MyCommandButtonNET btnHold;
        private MyCommandButtonNET btnDeleteItem;
        private MyCommandButtonNET btnModifier;
        private MyCommandButtonNET btnBarPrint;
        private MyCommandButtonNET btnBarExit;
        private MyCommandButtonNET btnOther;
        private MyCommandButtonNET btnBarPay;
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
        private MyCommandButtonNET btnOpenTab;
        private MyCommandButtonNET btnStartTab;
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
        private MyCommandButtonNET btnService;
        private MyCommandButtonNET btnMergeTable;
        private MyCommandButtonNET btnMoveTable;
        private MyCommandButtonNET btnChangeSeat;
        private MyCommandButtonNET btnLanguage;
        private MyCommandButtonNET btnDiscountOrder;
        private MyCommandButtonNET btnDiscountItem;
        private MyCommandButtonNET btnSplit;
        private MyCommandButtonNET btnChangeServer;
        private Label lblBarTabName;
        private MyCommandButtonNET btnOrderAddRound;
        private Label lblPrint;
        private MyCommandButtonNET btnAddRoundTop;
        private MyCommandButtonNET btnFunc;
        private Label lblGuest;
        private MyCommandButtonNET btnQuickOrder;
        private Panel pnlQO;
        private QuickOrder QuickOrder;
        /// <summary>
        /// The order is stored before InitializeComponent so that Load can use it. Language.Set
        /// runs after InitializeComponent because it needs the controls to exist.
        /// </summary>
        public POSFormBar(frmValnoLor obj, SalesOrder _CurrentSalesOrder)
		{
            CurrentSalesOrder = _CurrentSalesOrder;
            App.OrderDispatchMode = DispatchMode.Bar;
            InitializeComponent();
            Language.Set(this);
            Obj = obj;
        }
        /// <summary>
        /// Tab currently being edited, or null for a blank tab; the product panels receive it by
        /// ref when they are built.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;
        private bool IsSend = false;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Used as the table's cost centre, as the take-out order type and when asking for a ticket
        /// number.
        /// </summary>
        private int _OrderType = 6;
        /// <summary>
        /// Null until AddOrder gets a ticket or builds a new take-out record; initOrder resets it.
        /// </summary>
        private TakeOutModel CurrentTakeOut = null;
        private System.ComponentModel.IContainer components = null;
        private void POSForm4_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Runs every 500 ms once Load has wired it up, so the clock label updates twice a second.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (CategoryContainer.IsLight()) Commom.ChangeButtonBackColor(CategoryContainer.selectedButton, CategoryContainer.selectedProductCategory, CategoryContainer.selectedButtonBackColor);
            lblNowTime.Text = DateTime.Now.ToString();
            // Another part of the app sets App.PrintHoldTimeOrderID to signal that hold-time
            // printing changed flags. Values of 10 characters or fewer are ignored.
            if (App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10 && CurrentSalesOrder != null)
            {
                // The signal is cleared before the reload, so each signal causes only one refresh.
                App.PrintHoldTimeOrderID = string.Empty;
                SalesOrder so = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                // Matches stored items to on-screen items by GUID and copies only the sent and
                // hold flags, so other edits on screen are kept.
                foreach (SalesOrderItem soi in so.Items)
                {
                    foreach (SalesOrderItem soio in CurrentSalesOrder.Items)
                    {
                        if (soi.GUID == soio.GUID)
                        {
                            soio.FlagSentToKitchen = soi.FlagSentToKitchen;
                            soio.Hold = soi.Hold;
                            foreach (SalesOrderItem soim in soio.ModifierItems)
                            {
                                // Modifiers take their parent's flags rather than their own stored
                                // values.
                                soim.FlagSentToKitchen = soio.FlagSentToKitchen;
                                soim.Hold = soio.Hold;
                            }
                            foreach (SalesOrderItem soic in soi.ComboSelectionItems)
                            {
                                // Combo selections are matched by GUID in the same way, and their
                                // modifiers take the selection's flags.
                                foreach (SalesOrderItem soicio in soio.ComboSelectionItems)
                                {
                                    if (soic.GUID == soicio.GUID)
                                    {
                                        soicio.FlagSentToKitchen = soic.FlagSentToKitchen;
                                        soicio.Hold = soic.Hold;
                                        foreach (SalesOrderItem soicm in soicio.ModifierItems)
                                        {
                                            soicm.FlagSentToKitchen = soicio.FlagSentToKitchen;
                                            soicm.Hold = soicio.Hold;
                                        }
                                    }
                                }
                            }
                            // Stops at the first on-screen item with the same GUID.
                            break;
                        }
                    }
                }
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

        private void POS_Load(object sender, EventArgs e)
        {
            
            // Places the form on the primary screen and centres it horizontally using the width it
            // has before the resize to 1024x768.
            Location = Screen.PrimaryScreen.Bounds.Location;
            Left = (Screen.PrimaryScreen.Bounds.Width - Width) / 2;
            Size = new System.Drawing.Size(1024, 768);
            btnLanguage.Visible = !AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);
            pnlOther.Location = new Point(398, 75);
            pnlProduct.Size = new Size(534, 355);
            pnlProduct.Location = new Point(398, 77);
            pnlCategory.Size = new Size(534, 295);
            pnlCategory.Location = new Point(398, 432);
            // App-wide mode values are set here and read by other screens, so opening this form
            // changes them for the whole app.
            App.SendButtonMode = 2;
            App.OrderDispatchMode = DispatchMode.Bar;
            // Must run before initOrder, which calls into ProductContainer, CategoryContainer and
            // SalesOrderContainer.
            loadContentControls();
            decorateButtons();
            timer.Interval = 500;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);            

            KeyPreview = true;
            // initOrder sets CurrentSalesOrder to null, so the order passed to the constructor is
            // saved here and restored afterwards.
            SalesOrder passedOrder = CurrentSalesOrder;
            initOrder();
            CurrentSalesOrder = passedOrder;
            ShowServer();
            this.Focus();
            Commom.IsExitToFloorPlan = true;
            Instruction.Item.IsAddNew = false;
            App.IsExitToLogin = false;
            pnlOther.Visible = false;
            InitLanguage();
            SetTotal(decimal.Zero);
            lblOrderTime.Text = string.Empty;
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;
            // An existing tab keeps its guest count and multiple-order number, and its print
            // number moves on by one. For example, a stored PrintNumber of 2 makes the next print
            // 3.
            if (CurrentSalesOrder != null)
            {
                App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                Commom.SetCustomerQuantity(CurrentSalesOrder, false);
                App.MultOrderNumber = CurrentSalesOrder.MultipleOrderNumber;
            }
            else
            {
                if (App.CustomerQuantityEnabled)
                {
                    // A new tab asks for the guest count only when that feature is enabled.
                    Commom.SetCustomerQuantity(CurrentSalesOrder, true);
                }
            }
            ShowCustomer();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            if (CurrentSalesOrder == null)
            {
                // With no order, the button states are set for an empty selection.
                SetButtonStatus(null, null);
            }
            Focus();

            // QuickOrder
            pnlQO.Size = pnlOther.Size;
            pnlQO.Location = pnlOther.Location;
            pnlQO.Visible = false;
            QuickOrder.ProductClick += QuickOrder_ProductClick;
        }

        /// <summary>
        /// Quick-order additions change CurrentSalesOrder directly, so the list only needs to be
        /// redrawn.
        /// </summary>
        private void QuickOrder_ProductClick(object sender, EventArgs e)
        {
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnQuickOrder_Click(object sender, EventArgs e)
        {
            pnlQO.Visible = !pnlQO.Visible;
            if (pnlQO.Visible)
            {
                // The panel is initialised each time it is shown, not when it is hidden.
                QuickOrder.Init();
            }
        }

        /// <summary>
        /// Resets the screen to a blank tab. If no usable take-out terminal is found, the form
        /// closes. The table id of 0 and the cleared take-out record make the next AddOrder request
        /// a new ticket.
        /// </summary>
        public void initOrder()
        {
            lblPrint.Visible = false;
            Business.Terminal t = GetTerminal();
            if (t == null)
            {
                Close();
                return;
            }
            App.CurrentTable = new Table();
            App.CurrentTable.CostCentreID = _OrderType;
            TakeOutBusiness to_bll = new TakeOutBusiness();
            to_bll.ConnectString = t.TerminalNumber;
            CurrentSalesOrder = null;
            CurrentTakeOut = null;
            if (App.CurrentTakeOut != null)
            {                
                // The shared take-out record is kept but its ticket number is cleared.
                App.CurrentTakeOut.TicketNumber = 0;
                
            }
            // A blank tab can be started or opened but not printed or paid.
            btnStartTab.Enabled = true;
            btnOpenTab.Enabled = true;
            btnBarPrint.Enabled = false;
            btnBarPay.Enabled = false;
            App.CurrentDeliveryCustomer = new Business.Customer().NonDeliveryCustomer;
            App.CurrentTable.Id = 0;
            ShowCustomer();
            SetTotal(0);
            // An empty dictionary removes all quantity badges from the product and category
            // buttons.
            Dictionary<int, decimal> items = new Dictionary<int, decimal>();
            ProductContainer.ShowQuantityOnButton(items);
            CategoryContainer.ShowQuantityOnButton(items);
            btnSendOrder.Text = Language.Get("Bar.Tab.Send", "Send");
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
        }

        /// <summary>
        /// Makes sure the tab has a ticket, a take-out record and a sales order, and optionally
        /// lets the user choose a customer. It then shows the result. The take-out database is
        /// reached through the terminal's number as the connection string.
        /// </summary>
        private void AddOrder(bool IsShowCustomer)
        {
            Business.Terminal t = GetTerminal();
            if (t == null)
            {
                Close();
                return;
            }
            else
            {
                TakeOutBusiness to_bll = new TakeOutBusiness();
                to_bll.ConnectString = t.TerminalNumber;
                // The first call for a tab gets a new ticket number for this order type and uses
                // it as the table id. Later calls reuse the stored note, ticket and customer.
                if (CurrentTakeOut == null)
                {
                    Cache.OrderNote = string.Empty;
                    App.CurrentTakeOut = to_bll.GetTicketNumber(_OrderType);
                    CurrentTakeOut = App.CurrentTakeOut;
                    App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
                    App.CurrentDeliveryCustomer = new Business.Customer().NonDeliveryCustomer;
                    CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
                }
                else
                {
                    Cache.OrderNote = CurrentTakeOut.Note;
                    App.CurrentTakeOut = CurrentTakeOut;
                    App.CurrentTable.Id = CurrentTakeOut.TicketNumber;
                    if (CurrentSalesOrder != null)
                    {
                        App.CurrentDeliveryCustomer = CurrentSalesOrder.Customer;
                    }
                    else
                    {
                        App.CurrentDeliveryCustomer = new Business.Customer().NonDeliveryCustomer;
                    }
                }
                if (IsShowCustomer)
                {
                    BarUser bu = new BarUser();
                    // Confirming the dialog clears the note. Replacing a customer with a non-empty
                    // ID needs the user's confirmation; declining returns before anything is
                    // saved.
                    if (bu.ShowDialog() == DialogResult.OK)
                    {
                        Cache.OrderNote = string.Empty;
                        if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty
                            && CurrentSalesOrder != null && CurrentSalesOrder.Customer != null && CurrentSalesOrder.Customer.ID != Guid.Empty)
                        {
                            if (!App.POSConfirm(Language.Get("DoYouWantToChangeTheCustomer", "Do you want to change the customer?")))
                            {
                                bu.Dispose();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Cancelling the dialog sets the customer to null, which skips the
                        // customer updates further down.
                        App.CurrentDeliveryCustomer = null;
                    }
                    bu.Dispose();
                }
                // The take-out record is built from scratch when either part is missing. A new
                // sales order is created only when none exists, and its TableID becomes the ticket
                // number.
                if (CurrentTakeOut == null || CurrentSalesOrder == null)
                {
                    if (CurrentSalesOrder == null)
                        CurrentSalesOrder = App.AppPos.SalesOrderCreate(App.CurrentTable);
                    CurrentTakeOut = new TakeOutModel();
                    CurrentTakeOut.TicketNumber = CurrentSalesOrder.TableID;
                    CurrentTakeOut.SalesOrderID = CurrentSalesOrder.Id;
                    CurrentTakeOut.OrderTime = DateTime.Now;
                    CurrentTakeOut.PickupTime = App.PickupTime;
                    CurrentTakeOut.OrderType = _OrderType;
                    CurrentTakeOut.TerminalNumber = t.TerminalNumber;
                    CurrentTakeOut.Note = Cache.OrderNote;
                    if (App.CurrentDeliveryCustomer != null)
                    {
                        CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                    App.MultipleEngine.TakeOutAdd(CurrentTakeOut);                    
                }
                else
                {
                    // An existing record is always saved through TakeOutUpdate, whether or not the
                    // note or customer changed.
                    CurrentTakeOut.TerminalNumber = t.TerminalNumber;
                    CurrentTakeOut.SalesOrderID = CurrentSalesOrder.Id;
                    bool IsUpdate = false;
                    if (CurrentTakeOut.Note != Cache.OrderNote)
                    {
                        CurrentTakeOut.Note = Cache.OrderNote;
                        IsUpdate = true;
                    }
                    if (IsUpdate == false)
                    {
                        if (App.CurrentDeliveryCustomer != null && CurrentTakeOut.CustomerID != App.CurrentDeliveryCustomer.ID)
                        {
                             CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
                             IsUpdate = true;
                        }
                    }
                    App.MultipleEngine.TakeOutUpdate(CurrentTakeOut);
                }
                // If the chosen customer differs from the order's, the order is updated and saved
                // so that it shows the same customer as the take-out record.
                if (CurrentSalesOrder != null && App.CurrentDeliveryCustomer != null && CurrentSalesOrder.CustomerID != App.CurrentDeliveryCustomer.ID)
                {
                    CurrentSalesOrder.Customer = App.CurrentDeliveryCustomer;
                    CurrentSalesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                    new Order().Update(CurrentSalesOrder);
                }
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                ShowCustomer();
            }
        }
        /// <summary>
        /// Returns the take-out terminal only when it exists and can be reached. An unreachable
        /// terminal shows an error naming it. Callers close the form whenever null is returned.
        /// </summary>
        private Business.Terminal GetTerminal()
        {
            Business.Terminal t = App.MultipleEngine.GetTakeOutTerminal();
            if (t == null)
            {
                return null;
            }
            else if (!t.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), t.TerminalNumber));
                return null;
            }
            else return t;
        }
        private void decorateButtons()
        {
            // decorate buttons

            MyCommandButtonNET[] myButtons = 
            {
                btnEditItemQty, btnSendOrder, btnRecipes,
				btnOption, btnDiscountItem, btnDiscountOrder, btnDelOrder,
				btnDeleteItem, btnHold, btnModifier, btnBarPrint, btnBarPay, btnSplit,btnBarExit,
                btnOther,btnStartTab,btnOpenTab,btnChangeServer, btnItemChangeServer,btnItemChangeUser,btnOrderChangeServer,
                btnOrderChangeUser,btnItemHoldTime, btnItemMarkSent, btnItemRegen, btnItemRepeat, btnItemReprint,btnItemMoveItem,
                btnOrderHoldTime, btnOrderMarkSent,  btnOrderRepeat, btnOrderReprint,btnOrderTips, BtnOrderPrintList,
                btnHoldOrder, btnOrderAddNew,
		        btnService,btnChangeSeat,btnLanguage              
			};

            // Only the buttons in this array get the app button style; the others keep their
            // designer look.
            foreach (MyCommandButtonNET btn in myButtons) App.SetButtonStyle(btn);
            
            
            // The total panel colour comes from configuration, with LightSalmon as the default.
            pnlTotal.BackColor = App.GetColor(AppConfiguration.GetValue("Ordering2PanelTotleBackColor", "LightSalmon"));
            // The language button shows the name of the other menu language: with menu language 2
            // it shows the MenuLanguage1 text, and otherwise the MenuLanguage2 text.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
            
        }

        private void loadContentControls()
		{
            CategoryContainer = new CategoryPanel2(CurrentSalesOrder);
            ProductContainer = new ProductPanelCust(ref CurrentSalesOrder);
            SalesOrderContainer = new SalesOrderPanel2(OrderDisplayMode.Ordering);
            RelatedProductPaneContainer = new RelatedProductPanel(ref CurrentSalesOrder);
            pnlCategory.Controls.Add(CategoryContainer);
            pnlProduct.Controls.Add(ProductContainer);
            pnlOrder.Controls.Add(SalesOrderContainer);
            // The quantity pad stands right of the product panel, as on POSFormBakery.
            posNumberPad = new POSNumPad4 { Location = new Point(941, 77) };
            Controls.Add(posNumberPad);

            // Added to the same panel as the categories; the click handler toggles which of the
            // two is visible.
            pnlCategory.Controls.Add(RelatedProductPaneContainer);

            // Both panels add products the same way, so they share one handler.
            RelatedProductPaneContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);
            ProductContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick); 

		}

        /// <summary>
        /// The sender is an object array holding the updated order at index 0 and the clicked
        /// product at index 1. The form adopts that order as current.
        /// </summary>
        void ProductCustContainer_ProductClick(object sender, EventArgs e)
        {
            if (sender != null)
            {
                object[] objs = sender as object[];
                CurrentSalesOrder = objs[0] as SalesOrder;
                Product p = objs[1] as Product;
                SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                // A product flagged for related products replaces the category buttons with its
                // related list. Any other product brings the categories back.
                if (p.FlagShowRelatedProduct)
                {

                    RelatedProductPaneContainer.LoadProductList(p);
                    CategoryContainer.Visible = false;
                }
                else
                {
                    RelatedProductPaneContainer.Visible = false;
                    CategoryContainer.Visible = true;
                }
                posNumberPad.ClearQuantity();
            }

        }

        /// <summary>
        /// Shows the total in currency format and shrinks the bold font by 2 points for each
        /// character over 6. For example, under a culture that formats 1234.56 as $1,234.56, the
        /// text has 9 characters, so the size is 26 - (9 - 6) * 2 = 20. Text shorter than 6
        /// characters stays at 26.
        /// </summary>
        public void SetTotal(decimal total)
        {
            lblTotal.Text = total.ToString("c2");

            float len = lblTotal.Text.Length;
            float max = 26;
            float start = 6;

            if (len < start)
            {
                lblTotal.Font = new Font(Font.FontFamily, max, FontStyle.Bold);
            }
            else
            {
                lblTotal.Font = new Font(Font.FontFamily, max - ((len - start) * 2), FontStyle.Bold);
            }
        }

    }
}
