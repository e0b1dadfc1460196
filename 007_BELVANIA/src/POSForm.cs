/*
 * Runs the order-taking screen for one sales order. The constructor builds the designer controls
 * and adds category, product and order panels that share the CurrentSalesOrder reference. A
 * half-second timer then updates the clock, recolours the selected category button and, when
 * App.PrintHoldTimeOrderID is set, copies kitchen and hold flags back from the stored order.
 * SetButtonStatus and SetHoldOrderButton enable each command button from the order and the
 * selected item. The click handlers work on App.POS.CurrentSelectedOrderDetailItem or on the whole
 * order, save through item and order updates, and redraw through SalesOrderContainer. Leaving goes
 * through App.POS.ExitPos and a DialogResult, which closes the modal form with OK or Cancel for
 * its caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Namtuk;
using BELVANIA.ValnoLor;
using BELVANIA.POS;

namespace BELVANIA
{
    public partial class POSForm : Form
    {
        //Variants
        public BELVANIA.ValnoLor.frmValnoLor Obj = null;
        //Method Parameter
        public BELVANIA.Forms.Controls.POSNumPad posNumberPad;
        /// <summary>
        /// Built in loadContentControls rather than by the designer; timer_Tick reads its selected
        /// button, category and colour on every tick.
        /// </summary>
        public BELVANIA.Forms.Controls.CategoryPanel CategoryContainer;
        public BELVANIA.Forms.Controls.ProductPanel ProductContainer;
        /// <summary>
        /// Redrawn through Display or SetSalesOrder after a handler changes the order, so the order
        /// list matches the data.
        /// </summary>
        public BELVANIA.Forms.Controls.SalesOrderPanel SalesOrderContainer;
        //Local Variants
        private Business.SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may update labels and panels
        /// directly.
        /// </summary>
        private Timer timer = new Timer();
        private bool FlagPrint = false;

        /// <summary>
        /// obj is kept in Obj for Print and ExitPos. The ref parameter is only read here, so the
        /// field holds its own copy of the reference. Later reassignments of the field, by a new
        /// order, a cancel or an exit without saving, do not reach the caller's variable.
        /// </summary>
        public POSForm(BELVANIA.ValnoLor.frmValnoLor obj, ref Business.SalesOrder _CurrentSalesOrder)
            : base()
        {
            // Assigned before InitializeComponent, which passes this field by ref to the number
            // pad, and before loadContentControls, which passes it by ref to the product panel.
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            // Called once the designer controls exist, so it receives a fully built form.
            Language.Set(this);
            // The panels must exist before the timer's first tick, because timer_Tick reads
            // CategoryContainer without a null check.
            this.loadContentControls();
            // Runs after InitializeComponent because that is where the twelve command buttons it
            // styles are created.
            this.decorateButtons();

            this.Obj = obj;
            //定时器
            timer.Interval = 500;
            // Ticks every 500 ms. POS_Load also calls Start, and POSForm_FormClosed stops it.
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);

            // With KeyPreview on, the form receives key presses before the focused control does.
            KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(POSForm_KeyPress);
        }

        private void POSForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // While the category panel reports IsLight, each tick reapplies the colour of the
            // selected category button, using the button, category and stored colour that the
            // panel tracks.
            if (CategoryContainer.IsLight())
                POS.Commom.ChangeButtonBackColor(CategoryContainer.selectedButton,
                    CategoryContainer.selectedProductCategory,
                    CategoryContainer.selectedButtonBackColor);

            // Refreshed twice a second, so the bottom-right label acts as a live clock.
            lblNowTime.Text = DateTime.Now.ToString();
            // Only a value longer than ten characters triggers the resync; an 11-character id
            // qualifies and a 10-character one does not. The field is cleared first, so the work
            // runs once per value even when the order is missing.
            if (App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10)
            {
                App.PrintHoldTimeOrderID = string.Empty;
                if (CurrentSalesOrder == null)
                    return;
                // Reloads the order with its details from the server it belongs to. A null result
                // leaves the local order and the display unchanged.
                Business.SalesOrder tmp = new Business.SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                if (tmp == null)
                    return;
                // The terminal fields are set on the reloaded copy; only its item flags are used
                // below.
                tmp.DataTerminal = CurrentSalesOrder.DataTerminal;
                tmp.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                // Matches each reloaded item to the local item with the same GUID and copies
                // FlagSentToKitchen and Hold onto it. The local order object, which the panels
                // share, is kept rather than replaced.
                foreach (Business.SalesOrderItem tmpitem in tmp.Items)
                {
                    foreach (Business.SalesOrderItem item in CurrentSalesOrder.Items)
                    {
                        if (tmpitem.GUID == item.GUID)
                        {
                            item.FlagSentToKitchen = tmpitem.FlagSentToKitchen;
                            item.Hold = tmpitem.Hold;
                            // Modifiers take the parent item's new flags, not their own reloaded
                            // values.
                            foreach (Business.SalesOrderItem modItem in item.ModifierItems)
                            {
                                modItem.FlagSentToKitchen = item.FlagSentToKitchen;
                                modItem.Hold = item.Hold;
                            }
                            // Combo selections are matched by GUID one level down. Each matched
                            // selection copies its flags and pushes them to its own modifiers.
                            foreach (Business.SalesOrderItem tmpsitem in tmpitem.ComboSelectionItems)
                            {
                                foreach (Business.SalesOrderItem sitem in item.ComboSelectionItems)
                                {
                                    if (tmpsitem.GUID == sitem.GUID)
                                    {
                                        sitem.FlagSentToKitchen = tmpsitem.FlagSentToKitchen;
                                        sitem.Hold = tmpsitem.Hold;
                                        foreach (Business.SalesOrderItem modifier in sitem.ModifierItems)
                                        {
                                            modifier.FlagSentToKitchen = sitem.FlagSentToKitchen;
                                            modifier.Hold = sitem.Hold;
                                        }
                                    }
                                }
                            }
                            // Stops scanning local items once the GUID has matched. Local items
                            // with no match in the reloaded order keep their flags.
                            break;
                 
                        }
                    }
                }
                // Redraws from the updated local order so the sent and held marks appear.
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }

#region Main POS Form Interactions
        #region Initial Load
        /// <summary>
        /// Places the form on the primary screen and resets per-order App state before the first
        /// display.
        /// </summary>
        private void POS_Load(object sender, EventArgs e)
        {
            //位置与大小
            this.Location = Screen.PrimaryScreen.Bounds.Location;
            // Centres horizontally: a 1280-pixel screen and a 1024-pixel form give Left = (1280 -
            // 1024) / 2 = 128. Top stays at the screen's top edge.
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Size = new System.Drawing.Size(1024, 768);

            btnLogout.Enabled = true;
            timer.Start();
            // Starts out exiting to the floor plan. The discount handlers clear this flag, which
            // sends btnLogout_Click into its other branch.
            Commom.IsExitToFloorPlan = true;
            Instruction.Item.IsAddNew = false;
            App.IsExitToLogin = false;
            lblOrderTime.Text = string.Empty;

            // Defaults for a new order: first print, no guests, seat 1.
            App.PrintNumber = 1;
            App.CustomerQuantity = 0;
            App.POS.CurrentSeatNumber = 1;
            if (CurrentSalesOrder != null)
            {
                App.CustomerQuantity = CurrentSalesOrder.NumberOfPeople;
                // Keeps App.PrintNumber one past the order's count: an order printed twice, with
                // PrintNumber 2, gives 3.
                App.PrintNumber = CurrentSalesOrder.PrintNumber + 1;
                // An existing order is passed with false. The other branch passes true and only
                // runs when App.CustomerQuantityEnabled is set.
                Commom.SetCustomerQuantity(CurrentSalesOrder, false);
            }
            else if (App.CustomerQuantityEnabled)
                Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            // The leading spaces match the padding of the designer text and the other places that
            // set this label.
            btnCustomer.Text = "   " + App.CustomerQuantity.ToString();

            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);

            // With no order, every command button except logout is disabled up front.
            if (CurrentSalesOrder == null)
            {
                SetButtonStatus(null, null);
            }
        }

        /// <summary>
        /// Applies App.SetButtonStyle with an empty style name to each of the twelve command
        /// buttons in the array.
        /// </summary>
        private void decorateButtons()
        {
            MyCommandButtonNET[] btns = new MyCommandButtonNET[] { this.btnEditItemQty, this.btnSendOrder,  this.btnToGo, 
                this.btnRecall, this.btnDiscountItem, this.btnDiscountOrder, this.btnOption, this.btnDelOrder, this.btnDeleteItem,this.btnHold,this.btnPrint,this.btnHoldOrder };
            for (int i = 0; i < btns.Length; i++)
            {
                App.SetButtonStyle(string.Empty, btns[i]);
            }
        }

        /// <summary>
        /// Compares name case-insensitively against the ecAppearance names, so "flat" or "FLAT"
        /// gives Flat. An unknown name or null falls back to Flat.
        /// </summary>
        private MyCommandButtonNET.ecAppearance GetAppearance(string name)
        {
            string[] appNames = Enum.GetNames(typeof(MyCommandButtonNET.ecAppearance));
            foreach (string appName in appNames)
            {
                if (appName.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return (MyCommandButtonNET.ecAppearance)(Enum.Parse(typeof(MyCommandButtonNET.ecAppearance), appName));
                }
            }
            return MyCommandButtonNET.ecAppearance.Flat;
        }

        /// <summary>
        /// Same lookup for FontStyle: "bold" gives FontStyle.Bold, and anything unmatched gives
        /// Regular.
        /// </summary>
        private FontStyle GetFontStyle(string FontStyleName)
        {
            string[] names = Enum.GetNames(typeof(FontStyle));
            foreach (string name in names)
            {
                if (name.Equals(FontStyleName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return (FontStyle)Enum.Parse(typeof(FontStyle), name);
                }
            }
            return FontStyle.Regular;
        }

        /// <summary>
        /// Tries a named colour first. If that throws, it splits on commas and spaces and reads the
        /// first three parts as red, green and blue, so "10,20,30" gives that RGB colour. If
        /// parsing also fails, as with "10, 20, 30", where the extra space makes empty parts, the
        /// result is GreenYellow.
        /// </summary>
        private Color GetColor(string name)
        {
            try
            {
                return Color.FromName(name);
            }
            catch
            {
                try
                {
                    string[] strs = name.Split(new char[] { ',', ' ' });
                    return Color.FromArgb(Convert.ToInt32(strs[0]), Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]));
                }
                catch
                {
                }
            }
            return Color.GreenYellow;
        }
        
        /// <summary>
        /// Creates the three content panels and places each in its designer host panel: categories,
        /// products and the order list.
        /// </summary>
        private void loadContentControls()
        {
            CategoryContainer = new BELVANIA.Forms.Controls.CategoryPanel();
            // Receives the form's order field by ref, like the number pad.
            ProductContainer = new BELVANIA.Forms.Controls.ProductPanel(ref CurrentSalesOrder);
            // The order list is shown in Ordering mode.
            SalesOrderContainer = new BELVANIA.Forms.Controls.SalesOrderPanel(BELVANIA.Forms.Controls.OrderDisplayMode.Ordering);
            
            pnlCategory.Controls.Add(CategoryContainer);
            pnlProduct.Controls.Add(ProductContainer);
            pnlOrder.Controls.Add(SalesOrderContainer);
        }
        #endregion
        
        /// <summary>
        /// Sets the enabled state of every command button from the order and the selected item. A
        /// null order disables almost everything, and a net-sale order allows only delete and
        /// logout. Otherwise the item's sent, modifier and combo flags decide the per-item buttons,
        /// and a scan of the whole order decides Send, Save and Exit, Hold Order and Print.
        /// </summary>
        public void SetButtonStatus(Business.SalesOrder order, Business.SalesOrderItem orderItem)
        {
            // No order: only logout stays usable, and the guest count comes from App rather than
            // from an order.
            if (order == null)
            {
                btnCustomer.Text = "   " + App.CustomerQuantity.ToString();
                btnLogout.Enabled = true;
                btnToGo.Enabled = false;
                btnDeleteItem.Enabled = false;
                btnRecall.Enabled = false;
                btnDiscountItem.Enabled = false;
                btnEditItemQty.Enabled = false;
                btnOption.Enabled = false;
                btnDelOrder.Enabled = false;
                btnDiscountOrder.Enabled = false;
                btnSendOrder.Enabled = false;
                btnPrint.Enabled = false;
                btnHold.Enabled = false;
                btnHoldOrder.Enabled = false;
                btnSaveExit.Enabled = false;
            }
            else
            {
                btnCustomer.Text = "   " + order.NumberOfPeople.ToString();
                // A net-sale order can only be deleted or left; editing, sending, printing and
                // holding are all turned off.
                if (order.FlagNetSale)
                {
                    btnLogout.Enabled = true;
                    btnDelOrder.Enabled = true;

                    btnPrint.Enabled = false;
                    btnToGo.Enabled = false;
                    btnDeleteItem.Enabled = false;
                    btnRecall.Enabled = false;
                    btnDiscountItem.Enabled = false;
                    btnEditItemQty.Enabled = false;
                    btnOption.Enabled = false;
                    btnDiscountOrder.Enabled = false;
                    btnSendOrder.Enabled = false;
                    btnHold.Enabled = false;
                    btnHoldOrder.Enabled = false;
                    btnSaveExit.Enabled = false;
                }
                else
                {
                    // Order discount is offered only while the order is PendingPayment.
                    if (order.Status == Business.SalesOrderStatus.PendingPayment)
                        btnDiscountOrder.Enabled = true;
                    else
                        btnDiscountOrder.Enabled = false;

                    btnDelOrder.Enabled = true;
                    if (orderItem != null)
                    {
                        // Shows the product name, the item's order time and, when App.Users knows
                        // the item's user id, that user's full name. An unknown id leaves that
                        // part blank.
                        lblOrderTime.Text = string.Format("{0} :   {1}    {2}", orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), App.Users.ContainsKey(orderItem.UserID) ? App.Users[orderItem.UserID].FullName : "");

                        // The OR test is true only when the item's type lacks the InCombo flag:
                        // with the flag set, OR leaves Type unchanged and the two compare equal.
                        // So item discount needs a discountable product, a non-modifier item and
                        // an entry outside a combo.
                        if (orderItem.RelatedProduct.FlagDiscountAllowed && !orderItem.FlagIsModifier && ((BELVANIA.Business.ProductType.InCombo | orderItem.Type) != orderItem.Type))
                            btnDiscountItem.Enabled = true;
                        else
                            btnDiscountItem.Enabled = false;

                        // A sent item can only be recalled; hold, delete, to-go and options need
                        // an unsent item.
                        if (orderItem.FlagSentToKitchen)
                        {
                            btnRecall.Enabled = true;
                            btnHold.Enabled = false;
                            btnDeleteItem.Enabled = false;
                            btnToGo.Enabled = false;
                            btnOption.Enabled = false;
                        }
                        else
                        {
                            btnRecall.Enabled = false;
                            btnOption.Enabled = true;
                            if (!orderItem.FlagIsModifier)
                            {
                                btnHold.Enabled = true;
                                // The Tag records the current hold state, 1 for held and 0 for not
                                // held. btnHold_Click reads it to decide between holding and
                                // releasing.
                                btnHold.Tag = orderItem.Hold ? 1 : 0;
                                // Combo selections can be held but not deleted or marked to go.
                                if ((BELVANIA.Business.ProductType.InCombo | orderItem.Type) != orderItem.Type)
                                {
                                    btnDeleteItem.Enabled = true;
                                    btnToGo.Enabled = true;
                                }
                                else
                                {
                                    btnDeleteItem.Enabled = false;
                                    btnToGo.Enabled = false;
                                }
                            }
                            else
                            {
                                btnHold.Enabled = false;
                                btnDeleteItem.Enabled = false;
                                btnToGo.Enabled = false;
                            }
                        }
                        // Quantity edits are allowed for top-level items that are not combo
                        // selections or modifiers, whether or not they were sent.
                        if ((BELVANIA.Business.ProductType.InCombo | orderItem.Type) != orderItem.Type && !orderItem.FlagIsModifier)
                            btnEditItemQty.Enabled = true;
                        else
                            btnEditItemQty.Enabled = false;
                    }
                    else
                    {
                        // No selected item: every per-item button is off, and only the order-level
                        // buttons are decided below.
                        btnDiscountItem.Enabled = false;
                        btnOption.Enabled = false;
                        btnRecall.Enabled = false;
                        btnHold.Enabled = false;
                        btnDeleteItem.Enabled = false;
                        btnToGo.Enabled = false;
                        btnEditItemQty.Enabled = false;
                    }

                    // Runs after the per-item settings, so it can override btnHold.Tag; it also
                    // sets btnHoldOrder and btnPrint.
                    this.SetHoldOrderButton(order);

                    // True when any item or combo selection is unsent or still held, meaning the
                    // order has something left to send. That enables btnSendOrder and btnSaveExit.
                    bool orderHasOrderItem = false;
                    foreach (Business.SalesOrderItem item in order.Items)
                    {
                        if (!item.FlagSentToKitchen || item.Hold)
                        {
                            orderHasOrderItem = true;
                            break;
                        }
                        foreach (Business.SalesOrderItem coitem in item.ComboSelectionItems)
                        {
                            if (!coitem.FlagSentToKitchen || coitem.Hold)
                            {
                                orderHasOrderItem = true;
                                break;
                            }
                        }
                    }

                    if (orderHasOrderItem)
                    {
                            btnSendOrder.Enabled = true;
                            btnSaveExit.Enabled = true;
                    }
                    else
                    {
                        btnSendOrder.Enabled = false;
                        btnSaveExit.Enabled = false;
                    }

                    if (order.FlagNetSale)
                    {
                        btnHold.Enabled = false;
                        btnHoldOrder.Enabled = false;
                    }
                }
            }

        }

        /// <summary>
        /// Scans the unsent entries to decide what btnHoldOrder does next and whether printing is
        /// allowed.
        /// </summary>
        private void SetHoldOrderButton(Business.SalesOrder order)
        {
            // 1：全部为Not Hold
            // 2：部分item为Hold
            // 3：全部为Hold
            bool hasNotHoldItem = false;
            bool hasHoldItem = false;
            bool hasNotSentItem = false;

            foreach (Business.SalesOrderItem item in order.Items)
            {
                // Only unsent top-level items count. For a sent item, the first unsent combo
                // selection counts in its place, and any later selections are skipped.
                if (!item.FlagSentToKitchen)
                {
                    if (item.Hold)
                        hasHoldItem = item.Hold;
                    else
                        hasNotHoldItem = true;

                    hasNotSentItem = true;
                }
                else
                {
                    foreach (Business.SalesOrderItem combItem in item.ComboSelectionItems)
                    {
                        if (!combItem.FlagSentToKitchen)
                        {
                            if (combItem.Hold)
                                hasHoldItem = combItem.Hold;
                            else
                                hasNotHoldItem = true;
                            hasNotSentItem = true;
                            break;
                        }
                    }
                }

                // One unsent, unheld entry is enough to settle every result, so the scan stops
                // there.
                if (hasNotHoldItem)
                    break;
            }

            // Tag 0 makes btnHoldOrder_Click hold the order, and Tag 1 makes it release. Example:
            // unsent item A is held and unsent item B is not, which gives Tag 0. If both are held,
            // both tags become 1.
            if (hasNotHoldItem)
            {
                btnHoldOrder.Tag = 0;
                btnHoldOrder.Enabled = true;
            }
            else if (hasHoldItem)
            {
                // Also forces btnHold.Tag to 1, overriding the value SetButtonStatus set for the
                // selected item.
                btnHold.Tag = 1;
                btnHoldOrder.Tag = 1;
                btnHoldOrder.Enabled = true;
            }
            else
            {
                // No unsent entry was found, so the hold-order button has nothing to act on.
                btnHoldOrder.Enabled = false;
            }

            // Print is enabled only when the scan found no unsent entry. In the A and B example
            // above, printing stays off either way.
            if (hasNotSentItem | hasNotHoldItem)
                btnPrint.Enabled = false;
            else
                btnPrint.Enabled = true;
        }
        #endregion

        #region In-Order Button Handlers
        /// <summary>
        /// Moves focus to the header panel, then shows the report dialog for the current user's id
        /// as a string, and disposes it after it closes.
        /// </summary>
        public void btnReport_Click(object sender, EventArgs e)
        {
            pnlHeadInfo.Focus();
            BELVANIA.Forms.ReportPanel report = new BELVANIA.Forms.ReportPanel(App.CurrentUser.Id.ToString());
            report.ShowDialog();
            report.Dispose();
        }

        /// <summary>
        /// A null order is ignored. Otherwise it sets or clears (null) the order discount,
        /// recalculates, saves through App.AppPos and redraws from the saved order.
        /// </summary>
        private void ApplyDiscount(Business.SalesOrder order, Business.Discount discount)
        {
            if (order != null)
            {
                order.OrderDiscount = discount;
                order.calculateDiscount();
                App.AppPos.SalesOrderSave(order);
                SalesOrderContainer.Display(order);
            }
        }

        /// <summary>
        /// A new order needs a selected table; it replaces the form's order field and reloads the
        /// order list.
        /// </summary>
        private void btnNewOrder_Click(object sender, EventArgs e)
        {
            if (App.CurrentTable != null)
            {
                CurrentSalesOrder = App.AppPos.SalesOrderCreate(App.CurrentTable);
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectATable", Properties.Resources.PleaseFirstSelectATable));
            }
        }

        /// <summary>
        /// Cancels the whole order. An order that touched the kitchen or payment needs a permitted
        /// user; the cancel slip may be printed, and the order is deleted with an audit record
        /// before the screen is left.
        /// </summary>
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            Business.User u = App.CurrentUser;
            // With no order there is nothing to cancel, so the screen is simply left.
            if (CurrentSalesOrder == null)
            {
                App.POS.ExitPos(this.Obj, this.CurrentSalesOrder);
                DialogResult = DialogResult.OK;
                return;
            }

            bool needDelOperationAuth = false;
            // Authorisation is needed when the order is flagged as sent, is PendingPayment or
            // PaidUnfinished, or has any single item already sent.
            if ((CurrentSalesOrder.FlagSentToKitchen || CurrentSalesOrder.Status == Business.SalesOrderStatus.PendingPayment) || CurrentSalesOrder.Status == Business.SalesOrderStatus.PaidUnfinished)
                needDelOperationAuth = true;
            else
            {
                foreach (Business.SalesOrderItem item in CurrentSalesOrder.Items)
                {
                    if (item.FlagSentToKitchen)
                    {
                        needDelOperationAuth = true;
                        break;
                    }
                }
            }
            if (needDelOperationAuth)
            {
                // When the current user lacks the permission, another user is asked to authorise
                // and u becomes that user. A cancelled prompt returns null and aborts. Without the
                // need for authorisation, u stays the current user.
                if (!App.HasPermission("Cancel Order", BELVANIA.Business.PermissionType.DenyAccess))
                {
                    u = Forms.FrmOperationAuth.GetUser("Cancel Order");
                }

                if (u == null)
                    return;
            }

            bool confirmed = false;
            if (needDelOperationAuth)
            {
                // The wording of the confirmation differs when kitchen items are involved.
                confirmed = App.POSConfirm(Language.Get("TheOrderSentToTheKitchenDoYouStillDELETETheOrder", "The order sent to the kitchen,do you still DELETE the order?"));
            }
            else
                confirmed = App.POSConfirm(Language.Get("ConfirmDeletingTheOrder", Properties.Resources.ConfirmDeletingTheOrder));
            if (confirmed)
            {
                // Clears the selected item and discount entries so nothing refers to the order
                // after it is gone.
                App.POS.CurrentSelectedOrderDetailItem = null;
                App.POS.CurrentSelectedOrderDiscountItem = null;
                try
                {
                    Business.Utility.WriteLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber, "CancelOrder: ");
                    //打印取消信息
                    bool flagPrinted = false;
                    if (App.FlagPrintCancellingOrder)
                    {
                        // Without printer mappings, the printer setup form opens and the cancel
                        // stops here, leaving the order undeleted.
                        if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                        {
                            App.PopPrinterConfigForm();//如果没弹出打印信息的设置,打印机列表是空的
                            return;
                        }
                        // Takes the first mapping whose logical printer is a kitchen printer. Find
                        // yields null when there is none, and that null is passed to
                        // PrintByCancel.
                        BELVANIA.PrintEnginee.PrinterMapping kitchenPrinter=App.POS.PrinterMappings.Find(item=>item.LogicPrinter.PrinterType==(int)BELVANIA.Business.PrinterType.KitchenPrinter);
                        
                        // Totals are recalculated and the authorising user attached before the
                        // cancel slip is printed.
                        CurrentSalesOrder.calculate();
                        CurrentSalesOrder.ManageUser = u;

                        // A receipt time more than a day old is replaced with now. For example, an
                        // order opened at 9:00 one day and cancelled at 10:00 the next is older
                        // than now minus one day, so it gets the current time.
                        if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                        {
                            CurrentSalesOrder.ReceiptDateTime = DateTime.Now;
                        }
                        try
                        {
                            App.PrintEnginee.PrintByCancel(CurrentSalesOrder, kitchenPrinter);
                            // Set only when PrintByCancel returns without throwing; a print error
                            // is logged and leads to the question below.
                            flagPrinted = true;
                        }
                        catch (Exception printExp)
                        {
                            Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + printExp.Message, "CancelOrder: ");
                        }
                    }
                    else
                        flagPrinted = true;

                    // A failed print asks whether to delete anyway; answering no leaves the order
                    // intact.
                    if (!flagPrinted)
                        if (!App.POSConfirm(Language.Get("PrintTheOrderFaildDoYouWantToStillDELETEIt", "Print the order faild.Do you want to still DELETE it?")))
                            return;

                    // 修改订单状态为canceled
                    App.POS _pos = new App.POS();
                    // Marks the order cancelled on the server, recording the authorising user's id
                    // and the CancelOrder audit type.
                    _pos.SalesOrderDelete(CurrentSalesOrder, u.Id, BELVANIA.AuditLog.AuditLogType.CancelOrder, "Cancel Order");

                    if (App.AuditlogEnabled)
                    {
                        // The audit dialog appears only when audit logging is on and the cancel
                        // needed authorisation.
                        if (needDelOperationAuth) //power user auth
                        {
                            AuditLog.AuditLog audit = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, u.Id, CurrentSalesOrder.ShortID, CurrentSalesOrder.Id, Guid.Empty, CurrentSalesOrder.ShowTotalReceived);
                            audit.ShowDialog();
                            audit.Dispose();
                        }
                    }

                    // Cleared before ExitPos, so ExitPos receives null for the cancelled order.
                    CurrentSalesOrder = null;
                    App.POS.ExitPos(this.Obj, this.CurrentSalesOrder);
                }
                catch (Exception exp)
                {
                    Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + " from Terminal " + App.LocalTerminal.TerminalNumber + " Error:" + exp.Message, "CancelOrder: ");
                    // The screen is left even when cancelling threw; the error is logged and shown.
                    App.POSError(Language.Get("CancelOrder", "Cancel Order") + ":" + exp.Message);
                    App.POS.ExitPos(this.Obj, this.CurrentSalesOrder);
                }
                
                // Closes the modal form with OK once the user confirmed, except on the early
                // returns inside the try. Declining the first confirmation leaves the form open.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Adds or removes the order-level discount: a prize discount, a gift-card discount or one
        /// picked in the discount form. Removing asks for confirmation first.
        /// </summary>
        private void btnDiscountOrder_Click(object sender, EventArgs e)
        {
            Business.User u = App.CurrentUser;
            // Permission is checked before the order is looked at; a failed or cancelled
            // authorisation returns null and stops here.
            if (!App.HasPermission("Discount Order", BELVANIA.Business.PermissionType.DenyAccess))
            {
                u = Forms.FrmOperationAuth.GetUser("Discount Order");
            }

            if (u == null)
                return;

            if (CurrentSalesOrder != null)
            {
                // An order still in Opened status gets a message instead of a discount.
                if (CurrentSalesOrder.Status != Business.SalesOrderStatus.Opened)
                {
                    if (CurrentSalesOrder.OrderDiscount == null)
                    {
                        // When the prize-discount setting is on,
                        // Instruction.Order.GetPrizeDiscount handles the whole choice for this
                        // order and user.
                        if(Business.AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false))
                        {
                            Instruction.Order.GetPrizeDiscount(CurrentSalesOrder,u.Id);
                        }
                        else
                        {
                            int type=0;
                            // The type dialog appears only when gift checkout and the gift-card
                            // discount setting are both on. Otherwise type stays 0 and the
                            // standard discount form opens.
                            if (App.CheckOutGiftEnabled && Business.AppConfiguration.GetValue("FlagGiftcardDiscountEnabled",false))
                            {
                                Forms.POS.frmSelectDiscountType frmType = new Forms.POS.frmSelectDiscountType();
                                frmType.ShowDialog();
                                type = frmType.DiscountType;
                            }
                            if (type == 0)
                            {
                                Forms.frmApplyDiscount discForm = new Forms.frmApplyDiscount(CurrentSalesOrder);
                                if (discForm.ShowDialog() == DialogResult.OK)
                                {
                                    Business.Discount dis = discForm.SelectedDiscount;
                                    if (dis != null)
                                    {
                                        CurrentSalesOrder.OrderDiscountUserID = u.Id;
                                        ApplyDiscount(CurrentSalesOrder, dis);
                                    }
                                }
                                discForm.Dispose();
                            }
                            else
                            {
                                // The gift-card form starts with an empty per-terminal value map,
                                // the amount received so far and the order.
                                Dictionary<int, decimal> terminalDiscountValues = new Dictionary<int, decimal>();
                                Forms.POS.FormGiftCard frmGift = new Forms.POS.FormGiftCard(CurrentSalesOrder, terminalDiscountValues);
                                frmGift.Payment = CurrentSalesOrder.TotalReceivedAmount;
                                frmGift.Order = CurrentSalesOrder;
                                if (frmGift.ShowDialog() == DialogResult.OK)
                                {
                                    // Only a positive DiscountID is loaded. The card number is
                                    // stored on the order together with the discount.
                                    if (frmGift.DiscountID > 0)
                                    {
                                        Business.Discount dis = new Business.Discount().Get(frmGift.DiscountID);
                                        if (dis != null)
                                        {
                                            CurrentSalesOrder.OrderDiscountUserID = u.Id;
                                            CurrentSalesOrder.GiftCardNumber = frmGift.CardNumber;
                                            ApplyDiscount(CurrentSalesOrder, dis);
                                        }
                                    }
                                }
                                frmGift.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // An existing discount is never replaced directly: confirming clears the
                        // user, the card number and the discount.
                        string msgDiscountHasValue = Language.Get("ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnCurrentOrderThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(msgDiscountHasValue))
                        {
                            CurrentSalesOrder.OrderDiscountUserID = 0;
                            CurrentSalesOrder.GiftCardNumber = string.Empty;
                            ApplyDiscount(CurrentSalesOrder, null);
                        }
                    }

                    // After any discount change, leaving no longer goes straight to the floor
                    // plan, and newly added items are treated as additions.
                    Commom.IsExitToFloorPlan = false;
                    Instruction.Item.IsAddNew = true;
                }
                else
                {
                    App.POSInfo(Language.Get("TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount", Properties.Resources.TheCurrenetSalesOrderIsEmptyItCanTBeAppliedADiscount));
                }
            }
        }

        /// <summary>
        /// Sends the order's pending items through Commom.Send, then either leaves the screen or
        /// redraws, depending on App.SendButtonMode.
        /// </summary>
        private void btnSendOrder_Click(object sender, EventArgs e)
        {
            if (CurrentSalesOrder == null)
            {
            }
            else
            {
                try
                {
                    // When Send returns false, the handler stops and the screen stays as it is.
                    if (!Commom.Send(CurrentSalesOrder, true, true))
                        return;
                    
                    // Mode 1 leaves the screen after a send; any other mode stays and redraws.
                    if (App.SendButtonMode == 1)
                    {
                        App.POS.ExitPos(this.Obj, this.CurrentSalesOrder);
                        DialogResult = DialogResult.OK;
                    }
                    else
                        SalesOrderContainer.Display(CurrentSalesOrder);
                }
                catch (Exception exp)
                {
                    // A thrown error is logged with the order id, and the user is asked to try
                    // again; the screen stays open.
                    Business.Utility.WriteErrorLog(CurrentSalesOrder.Id + " Error:" + exp.Message, "SendOrder : ");
                    App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), CurrentSalesOrder.Id));
                }
            }
        }

        /// <summary>
        /// Hands printing to the caller's Print method, which receives the current order and false,
        /// and closes the form with OK.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.Obj.Print(CurrentSalesOrder, false);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Appends a clone of item to the given list.
        /// </summary>
        private void CloneItems(Business.SalesOrderItem item, List<Business.SalesOrderItem> items)
        {
            Business.SalesOrderItem cloneItem = item.Clone();
            items.Add(cloneItem);
        }

        /// <summary>
        /// Returns at once unless both the kitchen-monitor setting and the printer's monitor flag
        /// are on. Otherwise it removes every sent item from the order passed in, leaving only
        /// unsent items.
        /// </summary>
        private void sendToKitchenMonitor(Business.SalesOrder order, Business.Printer printer)
        {
            if (!Properties.Settings.Default.KitchenMonitorEnable)
                return;
            if (!printer.FlagKitchenMonitorEnable)
                return;
            // Walks backwards so RemoveAt does not shift items that have not been visited yet.
            for (int i = order.Items.Count - 1; i >= 0; i--)
            {
                if (order.Items[i].FlagSentToKitchen)
                    order.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Sets or clears (null) the manual discount on one item and stores it, then updates the
        /// order and redraws.
        /// </summary>
        private void ApplyDiscount(Business.SalesOrder order, Business.SalesOrderItem item, Business.Discount discount)
        {
            item.LastUpdateTime = DateTime.Now;
            item.SetManualDiscount(discount);
            // Records the current user as the discounter, or 0 when the discount is removed.
            item.DiscountUserID = discount != null ? App.CurrentUser.Id : 0;
            // When a console terminal is reachable, the item is written with Server set to the
            // console's number. It is then written again with the order's own server, and the
            // order update follows both writes.
            if (App.ConsoleTerminal != null &&App.ConsoleTerminal.Connectable)
            {
                item.Server = App.ConsoleTerminal.TerminalNumber;
                item.Update();
            }
            item.Server = order.Server;
            item.Update();
            new Instruction.Order().Update(order);
            this.SalesOrderContainer.Display(order);
        }

        /// <summary>
        /// Applies the to-go flag to the item and, recursively, to every combo selection under it.
        /// </summary>
        private void SetToGoFlag(Business.SalesOrderItem item, bool isToGoItem)
        {
            item.FlagToGo = isToGoItem;
            foreach (Business.SalesOrderItem co in item.ComboSelectionItems)
            {
                SetToGoFlag(co, isToGoItem);
            }
            // Each recursion level redraws the order, so a combo with two selections triggers
            // three redraws.
            this.SalesOrderContainer.Display(item.RelatedSalesOrder);
        }

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {   

            // Commom.DeleteItem works on the current order and selection; the list is redrawn
            // afterwards.
            Commom.DeleteItem(CurrentSalesOrder);
            this.SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Adds or removes a manual discount on the selected item. Combo selections, modifiers and
        /// products that do not allow discounts are refused with a message.
        /// </summary>
        private void btnDiscountItem_Click(object sender, EventArgs e)
        {
            // Authenticate asks another user only when the current user lacks the permission; a
            // failed check stops here.
            if (!App.HasPermission("Discount Item", BELVANIA.Business.PermissionType.DenyAccess))
            {
                if (!Forms.FrmOperationAuth.Authenticate("Discount Item"))
                {
                    return;
                }
            }
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                // Same flag test as in SetButtonStatus: when OR with InCombo leaves Type
                // unchanged, the item belongs to a combo.
                if ((BELVANIA.Business.ProductType.InCombo | item.Type) == item.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsBelongToAComboAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (item.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt", Properties.Resources.TheSelectedItemIsAModifierAndManualDiscountCanTBeAppliedOnIt));
                }
                else if (item.RelatedProduct.FlagDiscountAllowed)
                {
                    // With no discount, the picker opens; with a discount, confirming removes it.
                    if (item.RelatedDiscount == null)
                    {
                        Forms.frmApplyDiscount discForm = new Forms.frmApplyDiscount(item);
                        if (discForm.ShowDialog() == DialogResult.OK)
                        {
                            ApplyDiscount(CurrentSalesOrder, item, discForm.SelectedDiscount);
                        }
                        discForm.Dispose();
                    }
                    else
                    {
                        string msgDiscountHasValue = Language.Get("ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure", Properties.Resources.ADiscountHasBeenAppliedOnTheItemThisOperationWillCancelTheDiscountAreYouSure);
                        if (App.POSConfirm(msgDiscountHasValue))
                        {
                            ApplyDiscount(CurrentSalesOrder, item, null);
                        }
                    }
                    // These flags change only on this branch; the refusal messages leave them as
                    // they were.
                    Commom.IsExitToFloorPlan = false;
                    Instruction.Item.IsAddNew = true;
                }
                else
                {
                    App.POSInfo(Language.Get("CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount", Properties.Resources.CanTApplyDiscountOnTheItemBecauseTheProductIsnTAllowedToApplyDiscount));
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        private void btnRecall_Click(object sender, EventArgs e)
        {
            // Recalls the selected item through Commom.Recall, passing zero as the last argument,
            // and redraws.
            Commom.Recall(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem, decimal.Zero);
            this.SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Toggles the to-go mark on the selected item. Combo selections and modifiers are refused,
        /// and removing an existing mark asks for confirmation.
        /// </summary>
        private void btnToGo_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                if ((BELVANIA.Business.ProductType.InCombo | item.Type) == item.Type)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsBelongToAComboPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsBelongToAComboPleaseReselectAnItem));
                }
                else if (item.FlagIsModifier)
                {
                    App.POSInfo(Language.Get("TheSelectedItemIsAModifierPleaseReselectAnItem", Properties.Resources.TheSelectedItemIsAModifierPleaseReselectAnItem));
                }
                else
                {

                    if (!item.FlagToGo)
                    {
                        SetToGoFlag(item, true);
                    }
                    else
                    {
                        string msgIsToGo = Language.Get("TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure", Properties.Resources.TheItemHasBeenMarkedAsTakeOutItemThisOperationWillRemoveTheMarkAreYouSure);
                        if (App.POSConfirm(msgIsToGo))
                        {
                            SetToGoFlag(item, false);
                        }
                    }
                }
            }
            else
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
        }

        /// <summary>
        /// Holds or releases the selected unsent item, its modifiers, its combo selections and
        /// their modifiers, according to btnHold.Tag.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            // The Tag is set by SetButtonStatus or SetHoldOrderButton; before either has run it is
            // null, and the click does nothing.
            if (btnHold.Tag == null)
                return;
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
                return;

            // A sent item is left unchanged, but the list is still redrawn.
            if (!item.FlagSentToKitchen)
            {
                // Tag 0 means the item is not held yet, so the click holds it; any other Tag
                // releases it.
                if (Convert.ToInt32(btnHold.Tag) == 0)
                {
                    item.Hold = true;
                    foreach (Business.SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        subItem.Hold = true;
                        foreach (Business.SalesOrderItem modItem in subItem.ModifierItems)
                        {
                            modItem.Hold = true;
                        }
                    }
                    foreach (Business.SalesOrderItem modItem in item.ModifierItems)
                    {
                        modItem.Hold = true;
                    }
                }
                else
                {
                    // Releasing is logged with the item's GUID.
                    Business.Utility.WriteLog(string.Format("Start to send the item({0}) to the kitchen.", item.GUID), "Unhold Item_Click");
                    item.Hold = false;
                    foreach (Business.SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        subItem.Hold = false;
                        foreach (Business.SalesOrderItem modItem in subItem.ModifierItems)
                        {
                            modItem.Hold = false;
                        }
                    }
                    foreach (Business.SalesOrderItem modItem in item.ModifierItems)
                    {
                        modItem.Hold = false;
                    }
                }
            }
            this.SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Holds or releases the whole order according to btnHoldOrder.Tag, which
        /// SetHoldOrderButton sets.
        /// </summary>
        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            if (btnHoldOrder.Tag == null)
                return;
            foreach (Business.SalesOrderItem item in CurrentSalesOrder.Items)
            {
                // The Tag is the same for every item, so the whole order goes one way.
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    // Holding touches only entries not yet sent, at every level.
                    if (!item.FlagSentToKitchen)
                        item.Hold = true;
                    foreach (Business.SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        if (!subItem.FlagSentToKitchen)
                            subItem.Hold = true;
                        foreach (Business.SalesOrderItem modItem in subItem.ModifierItems)
                        {
                            if (!modItem.FlagSentToKitchen)
                                modItem.Hold = true;
                        }
                    }
                    foreach (Business.SalesOrderItem modItem in item.ModifierItems)
                    {
                        if (!modItem.FlagSentToKitchen)
                            modItem.Hold = true;
                    }
                }
                else
                {
                    // Releasing clears Hold on every entry, sent or not, and writes this log line
                    // once per top-level item.
                    Business.Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");
                    item.Hold = false;
                    foreach (Business.SalesOrderItem subItem in item.ComboSelectionItems)
                    {
                        subItem.Hold = false;
                        foreach (Business.SalesOrderItem modItem in subItem.ModifierItems)
                        {
                            modItem.Hold = false;
                        }
                    }
                    foreach (Business.SalesOrderItem modItem in item.ModifierItems)
                    {
                        modItem.Hold = false;
                    }
                }

                
            }
          
            this.SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Edits the quantity, price and name of the selected item. A quantity increase is checked
        /// first against the product's remaining allowance.
        /// </summary>
        private void btnEditItemQty_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                Forms.frmItemQty iqform = new Forms.frmItemQty(item, true);
                if (iqform.ShowDialog() == DialogResult.OK)
                {
                    if (iqform.DataChanged)
                    {
                        string message = string.Empty;
                        // Returns how much more of the product may still be ordered and fills
                        // message with the text to show when the limit is hit.
                        decimal maxLeftQty = App.AppPos.CheckMaxQty(CurrentSalesOrder, item.RelatedProduct,ref message);
                        // Only increases are checked. Example: quantity 2 raised to 5 with 2 left
                        // gives an increase of 3, which is more than 2, so the warning shows and
                        // nothing changes. With 4 left, the increase passes. A decrease always
                        // passes.
                        if (iqform.NewQuantity > item.Quantity && (maxLeftQty < 1 || iqform.NewQuantity - item.Quantity > maxLeftQty))
                        {
                            iqform.Dispose();
                            InfoForm frm = new InfoForm(Language.Get("WarningMaxQuantityExceeded", "Warning : Max Quantity Exceeded"), message, InformationType.Warn);
                            frm.ShowDialog();
                            frm.Dispose();
                            return;
                        }
                        // The list is redrawn before the writes, so the display shows the new
                        // values even while they are being stored.
                        item.EditQtyPrice(iqform.NewQuantity, iqform.NewPrice,iqform.NewName);
                        this.SalesOrderContainer.Display(CurrentSalesOrder);
                        // The same two-step write as the item discount: first to the console
                        // terminal when it is reachable, then to the order's server, then the
                        // order update.
                        if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                        {
                            item.Server = App.ConsoleTerminal.TerminalNumber;
                            item.Update();
                        }
                        item.Server = CurrentSalesOrder.Server;
                        item.Update();
                        new Instruction.Order().Update(CurrentSalesOrder);
                    }
                }
                iqform.Dispose();
            }
        }

        /// <summary>
        /// Opens the option editor for the selected item, applies the chosen options and
        /// recalculates the item. Any exception is shown with an "Option" prefix.
        /// </summary>
        private void btnOption_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item != null)
            {
                try
                {
                    // Links the item to the current order before the option form receives it.
                    item.RelatedSalesOrder = CurrentSalesOrder;
                    Forms.FrmItemOption2 Options = new BELVANIA.Forms.FrmItemOption2(item);
                    if (Options.ShowDialog() == DialogResult.OK )
                    {
                        item.SetItemOptions(Options.OptionItems); 
                        // Recalculates the item after its options change so the redraw shows the
                        // new amounts.
                        item.CalculateSelf();
                        this.SalesOrderContainer.Display(CurrentSalesOrder);
                    }
                    Options.Dispose();
                }
                catch (Exception exp)
                {
                    App.POSError(Language.Get("Option","Option") + ":" + exp.Message);
                }
            }
        }

        /// <summary>
        /// Stops the timer so no further ticks run against the closed form's panels.
        /// </summary>
        private void POSForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer.Stop();
        }
        #endregion

        #region Connectivity and User Operations Button Handlers
        #region Terminal Status
        /// <summary>
        /// With no remote terminals, nothing is shown; otherwise a status dialog lists them.
        /// </summary>
        private void btnTerminalStatus_Click(object sender, EventArgs e)
        {
            if (App.RemoteTerminals.Count == 0)
            {
                return;
            }
            Forms.frmRemoteTerminalStatus frm = new Forms.frmRemoteTerminalStatus(App.RemoteTerminals);
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion

        /// <summary>
        /// Removes the selected item from the kitchen monitor and marks it finished. Once the whole
        /// order is finished, the buttons are reset as if no item were selected.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            Business.SalesOrderItem item = App.POS.CurrentSelectedOrderDetailItem;
            if (item == null)
            {
                App.POSInfo(Language.Get("PleaseFirstSelectAnOrderItem", Properties.Resources.PleaseFirstSelectAnOrderItem));
            }
            else
            {
                App.RemoveItemFormKitchenMonitor(item);
                App.POS.SetFinishedFlag(item);
                if (CurrentSalesOrder.IsFinished)
                {
                    SetButtonStatus(CurrentSalesOrder, null);
                }
            }
        }

        /// <summary>
        /// Needs the priority permission or another user's authorisation, then sets the priority on
        /// the current order or reports that there is none.
        /// </summary>
        private void btnPriority_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Set Item Priority", BELVANIA.Business.PermissionType.DenyAccess))
            {
                if (!Forms.FrmOperationAuth.Authenticate("Set Item Priority"))
                {
                    return;
                }
            }

            if (CurrentSalesOrder == null)
            {
                App.Info(Language.Get("ThisTableHasNoSalesOrdersNow", Properties.Resources.ThisTableHasNoSalesOrdersNow));
            }
            else
                App.SetPriority(CurrentSalesOrder);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the printer configuration form, the same one btnDelOrder_Click opens when no
        /// printer mappings exist.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        { 
            App.PopPrinterConfigForm();    
        }

        /// <summary>
        /// Leaves the order screen. Depending on App.ExitButtonMode, unsent work is discarded,
        /// trimmed or sent first, and DialogResult is OK only when an order with items remains.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            // In MTermOnly dispatch mode, only the sold-out state is saved and the form closes
            // with Cancel.
            if (App.OrderDispatchMode == Business.DispatchMode.MTermOnly)
            {
                Commom.SaveSoldOut();
                DialogResult = DialogResult.Cancel;
                return;
            }
            // A net-sale order is left as it is, with Cancel.
            if (CurrentSalesOrder != null &&CurrentSalesOrder.FlagNetSale)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // Disabled while exiting. It is re-enabled only when the user declines to exit without
            // saving.
            btnLogout.Enabled = false;
            if (CurrentSalesOrder != null)
            {
                // Modes 1 and 2 drop unsent work instead of sending it. The order is looked up on
                // its server without details to tell a new order from a saved one.
                if (App.ExitButtonMode == 1 || App.ExitButtonMode == 2)
                {
                    Business.SalesOrder tableOrder = new Business.SalesOrder().GetSalesOrderNonDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                    if (tableOrder == null)//this is a new order
                    {
                        if (App.ExitWithoutSaveOrderWarningMessageEnabled)
                        {
                            if (!App.POSConfirm(Language.Get("ExitWithoutSavingTheOrder", "Exit without saving the order?")))
                            {
                                btnLogout.Enabled = true;
                                return;
                            }
                        }
                        // A new order that was never saved is dropped by clearing the field, so
                        // ExitPos receives null and the result becomes Cancel.
                        this.CurrentSalesOrder = null;//Delete order
                    }
                    else//this order is saved in the server database
                    {
                        // For a saved order, items neither sent nor held are removed. The loop
                        // walks backwards so removals do not skip entries.
                        for (int i = CurrentSalesOrder.Items.Count - 1; i >= 0; i--)
                        {
                            Business.SalesOrderItem item = CurrentSalesOrder.Items[i];
                            if (!item.FlagSentToKitchen && !item.Hold)
                            {
                                CurrentSalesOrder.RemoveOrderItem(item);
                            }
                        }
                    }
                }
                else
                {
                    // Other modes send the order before leaving, and the result of Send is not
                    // checked here.
                    Commom.Send(CurrentSalesOrder, true, true);
                }
            }
            // Modes 1 and 3, or a session still flagged to exit to the floor plan, return to the
            // floor plan. Otherwise App.IsExitToLogin is also set, so the caller can go to the
            // login screen.
            if (App.ExitButtonMode == 1 || App.ExitButtonMode == 3 || Commom.IsExitToFloorPlan)
            {
                App.POS.ExitPos(this.Obj,this.CurrentSalesOrder);
                // OK tells the caller an order with items remains; an empty or dropped order gives
                // Cancel.
                if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                    DialogResult = DialogResult.Cancel;
            }
            else
            {
 
                App.POS.ExitPos(this.Obj, this.CurrentSalesOrder);

                if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                    DialogResult = DialogResult.Cancel;

                App.IsExitToLogin = true;
            }
        }

        /// <summary>
        /// Offers to print new items to the kitchen, sends the order and leaves with OK, clearing
        /// the selected table.
        /// </summary>
        private void btnSaveExit_Click(object sender, EventArgs e)
        {
            if (App.OrderDispatchMode == Business.DispatchMode.MTermOnly)
            {
                Commom.SaveSoldOut();
                DialogResult = DialogResult.Cancel;
                return;
            }

            if (CurrentSalesOrder != null)
            {
                InfoForm frm = new InfoForm(Language.Get("NewItemsAreNOTPrintedToTheKitchenDoYouWantToPrintTheNewItemsToTheKitchenNow", "New Items are NOT printed to the kitchen. Do you want to print the new items to the kitchen now?"), InformationType.SaveAndExit);
                // Cancel in this dialog sets Commom.FlagSaveAndExit before the send, so
                // Commom.Send can see the user's choice.
                if (frm.ShowDialog() == DialogResult.Cancel)
                    Commom.FlagSaveAndExit = true;
                frm.Dispose();

                // A failed send keeps the screen open, and nothing is exited or cleared.
                if (!Commom.Send(CurrentSalesOrder, true, true))
                    return;
            }

            App.POS.ExitPos(this.Obj, this.CurrentSalesOrder);
            if (App.CurrentTable != null)
            {
                // The table selection is cleared so the next order starts without one.
                App.CurrentTable = null;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Asks for the guest count through Commom.SetCustomerQuantity and reads
        /// App.CustomerQuantity back into the label. When an order exists, its NumberOfPeople is
        /// updated too.
        /// </summary>
        private void btnCustomer_Click(object sender, EventArgs e)
        {
            Commom.SetCustomerQuantity(CurrentSalesOrder, true);
            btnCustomer.Text = "   " + App.CustomerQuantity.ToString();
            if (CurrentSalesOrder != null)
            {
                CurrentSalesOrder.NumberOfPeople = App.CustomerQuantity;
            }
        }


        #endregion
    }
}
