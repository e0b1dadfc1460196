/*
 * Handles the bakery point-of-sale form's order function buttons and its paged grid of category
 * and product tiles. Most order buttons pass CurrentSalesOrder to a static Order instruction and
 * then redraw it through SalesOrderContainer. Table moves, table merges and the switch to a
 * take-out ticket go through App.MultipleEngine and App.AppPos, which hold the used-table status.
 * The tile grid needs InitDatas to run first, because that method sizes the tiles and loads
 * Category_Rows and Product_Datas. ShowCates and ShowProcs then page through that data, and
 * CurrentType records which of the two grids is showing. Each grid keeps two indexes: the start of
 * the page on screen and the position just past its last tile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.QualityOfService;
using Order = BELVANIA.Instruction.Order;

namespace BELVANIA.QuickMeal
{
    /// <summary>
    /// The main form for poss
    /// </summary>
    public partial class POSFormBakery : System.Windows.Forms.Form
    {
        #region 按钮事件


        /// <summary>
        /// Like the other simple order buttons here, this hands the whole current order to the
        /// Order instruction and then calls Display, so the list shows the changed state.
        /// </summary>
        private void btnOrderMarkSent_Click(object sender, EventArgs e)
        {
            Order.MarkSent(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnOrderRepeat_Click(object sender, EventArgs e)
        {
            Order.Repeat(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void btnOrderHoldTime_Click(object sender, EventArgs e)
        {
            Order.HoldTime(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void gbOrder_Enter(object sender, EventArgs e)
        {

        }

        private void btnOrderTips_Click(object sender, EventArgs e)
        {
            Order.Tips(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void BtnOrderPrintList_Click(object sender, EventArgs e)
        {
            // The order's items are added to the item list before it is printed, and the order is
            // redrawn afterwards.
            Order.AddItemList(CurrentSalesOrder.Items);
            Order.PrintItemList(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            // The customer label is refreshed only when the selection leaves a delivery customer
            // with a non-empty ID. The order list is redrawn in every case.
            Order.SelectCustomer(CurrentSalesOrder);
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                ShowCustomer();
            }
            SalesOrderContainer.Display(CurrentSalesOrder);

        }

        private void pnlTotal_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Toggles the kitchen hold flag on the whole current order, walking top-level items, their
        /// combo selections, the modifiers of those selections, and the items' own modifiers.
        /// </summary>
        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            // A null Tag makes the button do nothing. Otherwise the Tag picks the mode: 0 means
            // hold, and any other value means release.
            if (btnHoldOrder.Tag == null)
            {
                return;
            }
            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                // Hold mode sets Hold at every level but leaves alone any line whose
                // FlagSentToKitchen is already set.
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    if (!item.FlagSentToKitchen)
                        item.Hold = true;

                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        if (!comboItem.FlagSentToKitchen)
                            comboItem.Hold = true;

                        foreach (SalesOrderItem modifierItem in comboItem.ModifierItems)
                        {
                            if (!modifierItem.FlagSentToKitchen)
                                modifierItem.Hold = true;
                        }
                    }
                    foreach (SalesOrderItem modifierItem in item.ModifierItems)
                    {
                        if (!modifierItem.FlagSentToKitchen)
                            modifierItem.Hold = true;
                    }
                }
                else
                {
                    // Release mode clears Hold at every level without checking FlagSentToKitchen.
                    // This log line is written once for each top-level item, not once per order.
                    Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");
                    item.Hold = false;
                    foreach (SalesOrderItem comboItem in item.ComboSelectionItems)
                    {
                        comboItem.Hold = false;

                        foreach (SalesOrderItem modifierItem in comboItem.ModifierItems)
                        {
                            modifierItem.Hold = false;
                        }
                    }
                    foreach (SalesOrderItem modifierItem in item.ModifierItems)
                    {
                        modifierItem.Hold = false;
                    }
                }
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        /// <summary>
        /// Sends the current order and clears the form so another order can be started on the same
        /// table. It does nothing when there is no current order.
        /// </summary>
        private void btnOrderAdd_Click(object sender, EventArgs e)
        {
            if (CurrentSalesOrder != null)
            {
                // For the first order on the table, the counter is raised to 1 and the table is
                // saved with HasOrder status and this order's Id before sending.
                if (App.MultOrderNumber < 1)
                {
                    App.MultOrderNumber = 1;
                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.HasOrder, CurrentSalesOrder.Id, false);
                }
                // If Send reports failure, the method returns here. The order stays current and
                // nothing is printed or cleared.
                if (!POS.Commom.Send(CurrentSalesOrder, true, true))
                {
                    return;
                }
                Order.PrintItemList(CurrentSalesOrder);
                App.AppPos.SetMultOrderNumber();
                // After a successful send, the form drops its current order and hides the totals.
                // The empty order is handed to the container, and btnOther_Click runs last.
                CurrentSalesOrder = null;
                SalesOrderContainer.IsShowTotal = false;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                btnOther_Click(null, null);
            }
        }

        /// <summary>
        /// Unlike most order buttons, this one and the change-user buttons below do not redraw the
        /// order afterwards.
        /// </summary>
        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            Order.Priority(CurrentSalesOrder);
        }

        private void LblCustomer_Click(object sender, EventArgs e)
        {
            BtnCustomers_Click(null, null);
        }

        private void gbItem_Enter(object sender, EventArgs e)
        {

        }

        private void btnItemChangeUser_Click(object sender, EventArgs e)
        {
            // Works on the detail line currently selected in App.POS, not on the whole order.
            Instruction.Item.ChangeUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnItemChangeServer_Click(object sender, EventArgs e)
        {
            Instruction.Item.ChangeServerUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        private void btnOrderChangeUser_Click(object sender, EventArgs e)
        {
            Order.ChangeUser(CurrentSalesOrder);
        }

        private void btnOrderChangeServer_Click(object sender, EventArgs e)
        {
            Order.ChangeServerUser(CurrentSalesOrder);
        }

        #endregion
        /// <summary>
        /// Fills the customer, guest-count and discount labels from the current order and
        /// App.CurrentDeliveryCustomer. It is called after customer selection and after a language
        /// change.
        /// </summary>
        public void ShowCustomer()
        {
            string name = Language.Get("Customer", "Customer");

            // The guest count defaults to App.CustomerQuantity. When an order exists, its
            // NumberOfPeople replaces that value even if it is zero.
            int guest = App.CustomerQuantity;

            // The name comes from the order's own customer first, then from the delivery customer.
            // A customer with an empty Guid ID counts as absent. If neither applies, the localized
            // "Customer" label is used.
            if (CurrentSalesOrder != null)
            {
                if (CurrentSalesOrder.Customer != null && CurrentSalesOrder.Customer.ID != Guid.Empty)
                {
                    name = CurrentSalesOrder.Customer.FullName;
                }
                else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                {
                    name = App.CurrentDeliveryCustomer.FullName;
                }
                guest = CurrentSalesOrder.NumberOfPeople;
            }
            else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                name = App.CurrentDeliveryCustomer.FullName;
            }


            LblCustomer.Text = name;
            // A count of zero or less clears the label, so "(0)" is never shown. A count of 4
            // shows "(4)".
            if (guest > 0)
            {
                lblGuest.Text = string.Format("({0})", guest);
            }
            else
            {
                lblGuest.Text = string.Empty;
            }
            lblDiscount.Text = string.Empty;
            // The discount label comes only from the delivery customer, never from the order's
            // customer. A discount ID of 0 or less leaves the label empty.
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                int discountId = App.CurrentDeliveryCustomer.GetDiscountID();
                if (discountId > 0)
                {
                    Discount discount = new Discount().Get(discountId);
                    lblDiscount.Text = discount.Name;
                }
            }
        }
        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            // After the user change, the button caption is rebuilt from App.ServerUser.
            POS.Commom.ChangeUser();
            ShowServer();
        }
        /// <summary>
        /// Writes the server's name on btnChangeServer as the first name plus the upper-cased first
        /// letter of the trimmed last name and a dot. A last name of " xyz" gives "&lt;first&gt;
        /// X.". An empty or blank last name gives the first name alone.
        /// </summary>
        private void ShowServer()
        {
            if (App.ServerUser != null)
            {
                if (App.ServerUser.LastName.Trim().Length > 0)
                {
                    btnChangeServer.Text = string.Format("{0} {1}.", App.ServerUser.FirstName
                        , App.ServerUser.LastName.Trim().Substring(0, 1).ToUpper());
                }
                else
                {
                    btnChangeServer.Text = string.Format("{0}", App.ServerUser.FirstName);
                }
            }
            else
            {
                btnChangeServer.Text = Language.Get("Server", "Server");
            }
        }
        private void btnService_Click(object sender, EventArgs e)
        {
            // The quality-of-service form is shown modally for the current order and disposed as
            // soon as it closes.
            FrmQualityOfServiceMgt frm = new FrmQualityOfServiceMgt(CurrentSalesOrder);
            frm.ShowDialog();
            frm.Dispose();
        }
        private void btnMoveTable_Click(object sender, EventArgs e)
        {
        }

        private void btnMergeTable_Click(object sender, EventArgs e)
        {
        }
        private void btnChangeSeat_Click(object sender, EventArgs e)
        {
            // The order is redrawn with totals hidden only when ChangeSeatNumber returns true.
            if (new POS.Commom().ChangeSeatNumber(CurrentSalesOrder))
            {
                SalesOrderContainer.IsShowTotal = false;
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            }
        }
        private void btnLanguage_Click(object sender, EventArgs e)
        {
            // Flips the menu language: 2 becomes 1, and any other value becomes 2. Then the POS
            // language and every label on this form are reapplied.
            Cache.MenuLanguageType = (Cache.MenuLanguageType == 2) ? 1 : 2;
            App.POS.SetLanguage(Obj);
            InitLanguage();
        }
        /// <summary>
        /// Inits the language.
        /// </summary>
        private void InitLanguage()
        {
            // Reapplies localized text to the form's controls. Then the customer labels, the order
            // list and the total are refreshed, and the total is 0 when there is no order.
            Language.Set(this);
            // The button caption names the language that a press would switch to. When type 2 is
            // active, it shows the MenuLanguage1 text.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
            ShowCustomer();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            if (CurrentSalesOrder != null)
            {
                SetTotal(CurrentSalesOrder.ShowTotalReceived);
            }
            else
            {
                SetTotal(0);
            }
        }

        private void pnlProduct_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnOrderAddRound_Click(object sender, EventArgs e)
        {
            Order.AddRound(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void lblPrint_Click(object sender, EventArgs e)
        {
            // The label works as a second print button, but only while btnBarPrint is enabled.
            if (btnBarPrint.Enabled)
            {
                btnPrint_Click(null, e);
            }
        }

        private void lblBarTabName_Click(object sender, EventArgs e)
        {
            // Once the current order has been sent to the kitchen, its table or tab number can no
            // longer be changed from this label.
            if (CurrentSalesOrder != null && CurrentSalesOrder.FlagSentToKitchen)
            {
                return;
            }
            TableNumber number = new TableNumber();
            if (number.ShowDialog() == DialogResult.OK)
            {
                ShowTableNumber();
            }
        }



        /// <summary>
        /// Adds an open, priced-at-entry item built from the first product that GetOpenProducts
        /// returns. If there is none, an information message asks the user to create one.
        /// </summary>
        private void btnOpenItem_Click(object sender, EventArgs e)
        {
            Product pBll = new Product();
            List<Product> lstProducts = pBll.GetOpenProducts();
            if (lstProducts != null && lstProducts.Count > 0)
            {
                // Only the first open product is used. Its clone gets an empty name, and
                // SetProduct receives the order by ref, so it may replace CurrentSalesOrder before
                // DisplayNew draws the new line.
                Product product = lstProducts[0].Clone();
                product.Name = string.Empty;
                SetProduct(ref CurrentSalesOrder, product);
                SalesOrderContainer.DisplayNew(CurrentSalesOrder);
            }
            else
            {
                App.POSInfo(Language.Get("PleaseAddaOpenProductFirst.", "Please add a open product first."));
            }
        }

        /// <summary>
        /// Opens the Function dialog and, on OK, branches on its Action string. An action not
        /// listed in the switch is ignored.
        /// </summary>
        private void btnFunc_Click(object sender, EventArgs e)
        {
            Function fun = new Function();
            if (fun.ShowDialog() == DialogResult.OK)
            {
                switch (fun.Action)
                {
                    case "MoveTable":
                        #region MoveTable
                        // A move needs both a current table and a used-table record for it. If
                        // either is missing, nothing happens.
                        if (App.CurrentTable != null)
                        {
                            UsedTable usedTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                            if (usedTable != null)
                            {
                                BELVANIA.Forms.POS.FrmSelectTable _frmSelectTable = new BELVANIA.Forms.POS.FrmSelectTable(CurrentSalesOrder);
                                _frmSelectTable.SelectTable = App.CurrentTable;
                                // IsHasOrder is set to 1 for a move here and to 2 for a merge
                                // below.
                                _frmSelectTable.IsHasOrder = 1;
                                if (_frmSelectTable.ShowDialog() == DialogResult.OK)
                                {
                                    string messge = string.Empty;
                                    Table table = _frmSelectTable.SelectTable;
                                    // A target with Id of 0 or less means no table. Its name and
                                    // the prefix are blanked, so the prompt reads "<current>-->"
                                    // instead of "Table#:<current>--><target>".
                                    if (table.Id > 0)
                                    {
                                        messge = Language.Get("TableNumberName", "Table#:");
                                    }
                                    else
                                    {
                                        table.Name = string.Empty;
                                    }
                                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                    sb.AppendFormat("{0}{1}-->{2}", messge, App.CurrentTable.Name, table.Name);
                                    sb.AppendLine();
                                    sb.AppendLine();
                                    sb.AppendLine(Language.Get("AreYouSureToMOVE", "Are you sure to MOVE?"));

                                    InfoForm _frm = new InfoForm(Language.Get("MoveTable", "Move Table"), sb.ToString(), InformationType.WarnAndConfirm);
                                    _frm.TopMost = true;
                                    if (_frm.ShowDialog() == DialogResult.Cancel)
                                    {
                                        _frmSelectTable.Dispose();
                                        _frm.Dispose();
                                        return;
                                    }
                                    _frm.Dispose();

                                    // The old used-table record is first marked Empty and moved.
                                    // The status held in oldStatus is then put back, either on the
                                    // new table or on the old record if converting to a bar order
                                    // fails.
                                    TableStaus oldStatus = usedTable.TableStatus;
                                    usedTable.TableStatus = TableStaus.Empty;
                                    usedTable.TableStausID = (int)TableStaus.Empty;
                                    App.MultipleEngine.MoveUsedTable(usedTable);
                                    // For a real target table, the used-table row is pointed at
                                    // the new table ID and saved with its old status.
                                    // App.CurrentTable and the order's TableID are then updated,
                                    // so later saves use the new table.
                                    if (table.Id > 0)
                                    {
                                        usedTable.TableID = table.Id;
                                        usedTable.TableStatus = oldStatus;
                                        usedTable.TableStausID = (int)oldStatus;
                                        App.AppPos.SaveTableStatus(usedTable);

                                        App.CurrentTable = table;
                                        if (CurrentSalesOrder != null)
                                        {
                                            App.AppPos.ChangeTableID(CurrentSalesOrder, table.Id);
                                            CurrentSalesOrder.TableID = table.Id;
                                            SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                                        }
                                    }
                                    else
                                    {
                                        // With no target table, the order becomes a take-out
                                        // ticket. On success, the form's DialogResult is set to
                                        // OK, which closes a form opened with ShowDialog.
                                        if (ChangeToBarOrder())
                                        {
                                            DialogResult = DialogResult.OK;
                                        }
                                        else
                                        {
                                            // If the conversion fails, the used-table record gets
                                            // its old status back and is saved again.
                                            usedTable.TableStatus = oldStatus;
                                            usedTable.TableStausID = (int)oldStatus;
                                            App.AppPos.SaveTableStatus(usedTable);
                                        }
                                    }
                                }
                                _frmSelectTable.Dispose();
                            }
                        }
                        #endregion
                        break;
                    case "MergeTable":
                        #region MergeTable
                        // Any exception anywhere in the merge is caught and ignored, so no error
                        // is shown to the user.
                        try
                        {
                            if (App.CurrentTable != null)
                            {
                                UsedTable usedTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                                if (usedTable != null)
                                {
                                    BELVANIA.Forms.POS.FrmSelectTable _frmSelectTable = new BELVANIA.Forms.POS.FrmSelectTable(CurrentSalesOrder);
                                    _frmSelectTable.SelectTable = App.CurrentTable;
                                    _frmSelectTable.IsHasOrder = 2;
                                    if (_frmSelectTable.ShowDialog() == DialogResult.OK)
                                    {
                                        // The merge and its audit entries are recorded under the
                                        // managing user when Obj has one, and under
                                        // App.CurrentUser otherwise.
                                        int userId = Obj.ManageUser != null ? Obj.ManageUser.Id : App.CurrentUser.Id;
                                        Table table = _frmSelectTable.SelectTable;
                                        UsedTable desUsedTable = App.MonkeyUsedTable.Get(table.Id);
                                        string messge = Language.Get("TableNumberName", "Table#:");


                                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                        // The confirmation prompt names the selected table first
                                        // and the current table second, each with the "Table#:"
                                        // prefix.
                                        sb.AppendFormat("{0}{1}-->{0}{2}", messge, table.Name, App.CurrentTable.Name);
                                        sb.AppendLine();
                                        sb.AppendLine();
                                        sb.AppendLine(Language.Get("AreYouSureToMERGE", "Are you sure to MERGE?"));

                                        InfoForm _frm = new InfoForm(Language.Get("MergeTable", "Merge Table"), sb.ToString(), InformationType.WarnAndConfirm);
                                        _frm.TopMost = true;
                                        if (_frm.ShowDialog() == DialogResult.Cancel)
                                        {
                                            _frmSelectTable.Dispose();
                                            _frm.Dispose();
                                            return;
                                        }
                                        _frm.Dispose();

                                        // Only a successful MergeOrder reloads the current order
                                        // from its server by Id and redraws it, so any lines added
                                        // by the merge appear.
                                        if (App.MultipleEngine.MergeOrder(desUsedTable, usedTable, userId))
                                        {
                                            CurrentSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                                            SalesOrderContainer.DisplayNew(CurrentSalesOrder);

                                            AuditLog.AuditLog log = new AuditLog.AuditLog(
                                                BELVANIA.AuditLog.AuditLogType.MergeTable, userId, Language.Get("MergeTable", "Merge Table"), desUsedTable.SalesOrderID, Guid.Empty, 0);
                                            log.TopMost = true;

                                            // The format arguments are used out of order. Indexes
                                            // 6 and 7 put the two table names right after the
                                            // first and second terminal numbers, followed by table
                                            // IDs and sales order IDs.
                                            log.SaveAuditLog(string.Format("移台 {0}.{6}({1}).{2} to {3}.{7}({4}).{5} ",
                                                usedTable.TerminalNumber, desUsedTable.TerminalNumber,
                                                desUsedTable.TableID, desUsedTable.SalesOrderID,
                                                usedTable.TableID, usedTable.SalesOrderID,
                                                table.Name, App.CurrentTable.Name
                                                ));

                                            // A second audit entry, of type CancelOrder, is
                                            // written against the current used table's sales order
                                            // ID.
                                            log = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.CancelOrder, userId, Language.Get("MergeTable", "Merge Table"), usedTable.SalesOrderID, Guid.Empty, 0);
                                            log.TopMost = true;
                                            log.SaveAuditLog(string.Format("移台# {0} ", usedTable.SalesOrderID));

                                            // After a merge, the selected table's used-table
                                            // record is saved as Empty, and the UDP refresh flag
                                            // is set.
                                            desUsedTable.TableStausID = (int)TableStaus.Empty;
                                            App.AppPos.SaveTableStatus(desUsedTable);
                                            App.MultipleEngine.UDP.IsRefresh = true;

                                            log.Dispose();
                                        }
                                    }
                                    _frmSelectTable.Dispose();
                                }
                            }
                        }
                        catch
                        {
                        }
                        #endregion
                        break;
                    // The remaining actions reuse the handlers of the matching buttons.
                    case "SplitBill":
                        btnSplit_Click(null, null);
                        break;
                    case "MoveItem":
                        btnItemMoveItem_Click(null, null);
                        break;
                    case "Language":
                        btnLanguage_Click(null, null);
                        break;
                }
            }
        }
        /// <summary>
        /// Changes to bar order.
        /// </summary>
        /// <returns></returns>
        private bool ChangeToBarOrder()
        {
            // Turns the current table order into a take-out ticket on the take-out terminal. It
            // returns false with nothing changed when there is no current order or no reachable
            // terminal.
            if (this.CurrentSalesOrder == null)
            {
                return false;
            }
            Terminal terminal = this.GetTerminal();
            if (terminal == null)
            {
                return false;
            }
            TakeOutBusiness takeOutBusiness = new TakeOutBusiness();
            // The ticket number is requested through a TakeOutBusiness whose ConnectString is set
            // to the terminal number. App.CurrentTable.Id is then overwritten with that ticket
            // number.
            takeOutBusiness.ConnectString = terminal.TerminalNumber;
            Cache.OrderNote = string.Empty;
            App.CurrentTakeOut = takeOutBusiness.GetTicketNumber(this._OrderType);
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            App.CurrentDeliveryCustomer = this.CurrentSalesOrder.Customer;
            // When the order has no customer, the BarUser dialog is shown. Its chosen customer is
            // copied onto the order only if it differs from the order's CustomerID.
            if (this.CurrentSalesOrder.Customer == null || this.CurrentSalesOrder.Customer.ID == Guid.Empty)
            {
                BarUser barUser = new BarUser();
                if (barUser.ShowDialog() == DialogResult.OK)
                {
                    if (this.CurrentSalesOrder != null && App.CurrentDeliveryCustomer != null && this.CurrentSalesOrder.CustomerID != App.CurrentDeliveryCustomer.ID)
                    {
                        this.CurrentSalesOrder.Customer = App.CurrentDeliveryCustomer;
                        this.CurrentSalesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                }
                barUser.Dispose();
            }
            // The order is re-keyed to the ticket number and switched to take-out dispatch, with
            // fixed values for dispatch type ID, cost centre and lock status. It is then saved
            // with Order.Update before the take-out record is built.
            this.CurrentSalesOrder.TableID = App.CurrentTakeOut.TicketNumber;
            this.CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.TakeOut;
            this.CurrentSalesOrder.OrderDispatchTypeID = 4;
            this.CurrentSalesOrder.CostCentreID = 3;
            this.CurrentSalesOrder.LockStatus = 0;
            new Order().Update(this.CurrentSalesOrder);
            this.CurrentTakeOut.TicketNumber = App.CurrentTakeOut.TicketNumber;
            this.CurrentTakeOut.SalesOrderID = this.CurrentSalesOrder.Id;
            this.CurrentTakeOut.OrderTime = DateTime.Now;
            this.CurrentTakeOut.PickupTime = App.PickupTime;
            this.CurrentTakeOut.OrderType = this._OrderType;
            this.CurrentTakeOut.TerminalNumber = terminal.TerminalNumber;
            // Cache.OrderNote was cleared at the start of this method, so the note carries only
            // text set since then, for example during the BarUser dialog.
            this.CurrentTakeOut.Note = Cache.OrderNote;
            if (App.CurrentDeliveryCustomer != null)
            {
                this.CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
            }
            // After the take-out record is registered, the form drops the order, and the caller
            // treats the move as finished.
            App.MultipleEngine.TakeOutAdd(this.CurrentTakeOut);
            this.CurrentSalesOrder = null;
            return true;
        }

        /// <summary>
        /// Returns the engine's take-out terminal, or null. An unreachable terminal shows an error
        /// naming the terminal before null is returned.
        /// </summary>
        private Terminal GetTerminal()
        {
            Terminal takeOutTerminal = App.MultipleEngine.GetTakeOutTerminal();
            if (takeOutTerminal == null)
            {
                return null;
            }
            if (!takeOutTerminal.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), takeOutTerminal.TerminalNumber));
                return null;
            }
            return takeOutTerminal;
        }


        private void btnManage_Click(object sender, EventArgs e)
        {
            // The manager password prompt is on by default and can be turned off in configuration.
            // Cancelling the prompt aborts the whole action.
            if (AppConfiguration.GetValue("ManagmentUsePasswordEnabled", true))
            {
                Business.User user = Forms.FrmOperationAuth.GetUser("Managment");
                if (user == null)
                {
                    return;
                }
            }

            // The table ID is saved before the panel opens, so the table number can be put back
            // afterwards.
            int tableid = 0;
            if (App.CurrentTable != null)
            {
                tableid = App.CurrentTable.Id;
            }
            try
            {
                // CurrentHandleSalesOrder is cleared first, so a non-null value after the panel
                // closes can only have been set while it was open.
                App.CurrentHandleSalesOrder = null;
                ValnoLor.ManagePanel _frm = new ValnoLor.ManagePanel(Obj);
                _frm.IsFull = true;
                _frm.ShowDialog();

                // The panel's background image is disposed separately. Any failure in that step,
                // or anywhere in opening the panel, is ignored.
                try
                {
                    if (_frm.BackgroundImage != null)
                    {
                        _frm.BackgroundImage.Dispose();
                        _frm.BackgroundImage = null;
                    }
                }
                catch
                {
                }

                _frm.Dispose();
                _frm = null;
            }
            catch
            {
            }

            if (tableid > 0)
            {
                SetNumber(tableid);
            }

            // If the panel left an order to work on, it becomes the current order, and its own
            // table number replaces the one restored above.
            if (App.CurrentHandleSalesOrder != null)
            {
                CurrentSalesOrder = App.CurrentHandleSalesOrder;
                SetNumber(App.CurrentHandleSalesOrder.TableID);

                ShowTableNumber();
                SalesOrderContainer.SetSalesOrder(App.CurrentHandleSalesOrder);
            }
        }

        /// <summary>
        /// Both the current order and the current table are cleared before the take-out list opens
        /// and cleared again after it closes, so the form starts empty afterwards.
        /// </summary>
        private void btnTakeOut_Click(object sender, EventArgs e)
        {

            App.OrderDispatchMode = Business.DispatchMode.TakeOut;
            CurrentSalesOrder = null;
            App.CurrentTable = null;
            BELVANIA.TakeOut.FrmTakeOutList _frm = new BELVANIA.TakeOut.FrmTakeOutList(Obj, 0);
            _frm.ShowDialog();
            _frm.Dispose();    
            CurrentSalesOrder = null;
            App.CurrentTable = null;
        }

        /// <summary>
        /// Unlike take-out, delivery keeps the current order and puts it back after the list
        /// closes. When App.OrderStyle is 9, the reservation list opens instead.
        /// </summary>
        private void btnDelivery_Click(object sender, EventArgs e)
        {
            App.OrderDispatchMode = Business.DispatchMode.Delivery;
            SalesOrder order = CurrentSalesOrder;
            if (App.OrderStyle == 9)
            {
                BELVANIA.TakeOut.ReservationList _frm = new BELVANIA.TakeOut.ReservationList();
                _frm.ShowDialog();
                _frm.Dispose();
            }
            else
            {
                BELVANIA.TakeOut.FrmTakeOutList _frm = new BELVANIA.TakeOut.FrmTakeOutList(Obj, 1);
                _frm.ShowDialog();
                _frm.Dispose();
            }
            CurrentSalesOrder = order;
        }
        /// <summary>
        /// Returns from products to categories at the category page last shown, because
        /// CateProvIndex holds that page's first index. CurrentType 0 marks the category grid.
        /// </summary>
        private void btnCate_Click(object sender, EventArgs e)
        {
            btnCate.Enabled = false;
            CateIndex = CateProvIndex;
            if (CateIndex < 0) CateIndex = 0;
            ShowCates();
            CurrentType = 0;
        }

        /// <summary>
        /// Steps back one page, starting from the first index of the page on screen. With Col 4 and
        /// Row 3, a page starting at 12 goes back to 0. A negative result is clamped to 0.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (CurrentType == 0)
            {
                CateIndex = CateProvIndex - Col * Row;
                if (CateIndex < 0) CateIndex = 0;
                ShowCates();
            }
            else
            {
                ProcIndex = ProcProvIndex - Col * Row;
                if (ProcIndex < 0) ProcIndex = 0;
                ShowProcs();
            }
        }

        /// <summary>
        /// No index change is needed here. ShowCates and ShowProcs leave their index just past the
        /// last tile drawn, so a redraw starts at the next page.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (CurrentType == 0)
            {
                ShowCates();
            }
            else
            {
                ShowProcs();
            }
        }

        /// <summary>
        /// Sizes the tiles and loads the button data in a single two-query batch. With a
        /// 700-pixel-wide panel and Col 4, w = 175 - 2 = 173 and h = 173 * 193 / 173 = 193. A
        /// 600-pixel-high panel then gives Row = 3.
        /// </summary>
        private void InitDatas()
        {
            w = pnlProduct.Width / Col - 2;
            h = w * 193 / 173;
            Row = pnlProduct.Height / h;

            // If the local connection check fails, Category_Rows and Product_Datas keep whatever
            // they held before.
            Data.SqlServer msSQLHelper = new Data.SqlServer(App.LocalTerminal.ConnectionString);
            if (msSQLHelper.IsConn())
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The first query returns category buttons with a positive CategoryID, ordered by
                // button ID. The second returns product buttons, with their category as ParentID,
                // ordered by category and then by button.
                sb.AppendLine("select CategoryButtonID ButtonID,CategoryID ID, 0 ParentID,ColorCode,ProductCategoryName Name,ImageFile from (");
                sb.AppendLine("select a.*,b.ProductCategoryName,b.ImageFile from (");
                sb.AppendLine("Select cb.CategoryButtonID,cb.CategoryID,c.ColorCode from dbo.CategoryButton cb ");
                sb.AppendLine("left join dbo.Color c on cb.ColorID=c.ColorID ");
                sb.AppendLine(") a");
                sb.AppendLine("left join dbo.ProductCategory b on a.CategoryID=b.ProductCategoryID ");
                sb.AppendLine(") d ");
                sb.AppendLine("where d.CategoryID>0 Order by ButtonID;");

                sb.AppendLine("select ProductButtonID ButtonID,ProductID ID, ProductCategoryID ParentID,ColorCode,ProductName Name,ImageFile from (");
                sb.AppendLine("select a.*,b.ProductCategoryID,b.ProductName,b.ImageFile from (");
                sb.AppendLine("Select cb.ProductButtonID,cb.ProductID,c.ColorCode from dbo.ProductButton cb ");
                sb.AppendLine("left join dbo.Color c on cb.ColorID=c.ColorID ");
                sb.AppendLine(") a");
                sb.AppendLine("left join dbo.Product b on a.ProductID=b.ProductID ");
                sb.AppendLine(") d ");
                sb.AppendLine("where d.ProductID>0");
                sb.AppendLine("Order by d.ProductCategoryID,d.ProductButtonID");
                msSQLHelper.CmdText = sb.ToString();
                DataSet ds = msSQLHelper.GetDataSet();
                if (ds != null)
                {
                    if (ds.Tables != null)
                    {
                        // The data is taken only when exactly two tables come back: categories as
                        // a row array, and products as a table that ShowProcs filters.
                        if (ds.Tables.Count == 2)
                        {
                            Category_Rows = ds.Tables[0].Select();
                            Product_Datas = ds.Tables[1];
                        }
                    }
                }
            }
            msSQLHelper.Dispose();
        }

        /// <summary>
        /// Disposes the tiles from last to first. Disposing a child control removes it from
        /// pnlProduct.Controls, so counting upward would skip controls.
        /// </summary>
        private void DisposeProductTiles()
        {
            for (int k = pnlProduct.Controls.Count - 1; k >= 0; k--)
            {
                pnlProduct.Controls[k].Dispose();
            }
        }

        /// <summary>
        /// Draws one page of category tiles starting at CateIndex, left to right and then down,
        /// each tile w by h with a 2-pixel gap. Afterwards CateProvIndex holds the page start and
        /// CateIndex holds the position after the last tile.
        /// </summary>
        private void ShowCates()
        {
            btnUp.Enabled = true;
            btnDown.Enabled = true;
            CateProvIndex = CateIndex;
            DisposeProductTiles();
            pnlProduct.Controls.Clear();
            int x = 0, y = 0;
            for (int i = 0; i < Row; i++)
            {
                for (int j = 0; j < Col; j++)
                {
                    // Running out of categories ends the page early. Down is disabled at the exact
                    // end, and up is disabled when the end falls within the first page's worth of
                    // items.
                    if (CateIndex >= Category_Rows.Length)
                    {
                        if (CateIndex == Category_Rows.Length)
                        {
                            btnDown.Enabled = false;
                        }
                        if (CateIndex <= Col * Row)
                        {
                            btnUp.Enabled = false;
                        }
                        return;
                    }
                    BELVANIA.Forms.Controls.ProductImage pimg = new BELVANIA.Forms.Controls.ProductImage();
                    string imgsrc = string.Format("{0}\\Mobile\\Img\\Category\\Cate.jpg", Application.StartupPath);
                    // The default category image is used unless the ImageFile text is longer than
                    // 3 characters. Either path is assigned only if the file exists.
                    if (string.Format("{0}", Category_Rows[CateIndex]["ImageFile"]).Length >3)
                    {
                        imgsrc = string.Format("{0}\\Mobile\\Img\\Category\\i\\{1}", Application.StartupPath, Category_Rows[CateIndex]["ImageFile"]);
                    }
                    if (System.IO.File.Exists(imgsrc))
                    {
                        pimg.ImageFile = imgsrc;
                    }
                    pimg.Name = string.Format("{0}", Category_Rows[CateIndex]["Name"]);
                    pimg.ID = Convert.ToInt32(string.Format("{0}", Category_Rows[CateIndex]["ID"]));
                    pimg.Tag = Category_Rows[CateIndex];
                    pimg.Product_Click += new EventHandler(Pimg_Category_Click);
                    pnlProduct.Controls.Add(pimg);
                    pimg.Size = new System.Drawing.Size(w, h);
                    pimg.Location = new System.Drawing.Point(x, y);
                    CateIndex++;
                    x = x + w + 2;
                }
                x = 0;
                y = y + h;
            }
            // With 12 tiles per page and 12 categories, the first page ends at index 12. Both
            // buttons are then disabled: down because 12 equals the count, and up because 12 is
            // not past one page.
            if (CateIndex == Category_Rows.Length)
            {
                btnDown.Enabled = false;
            }
            if (CateIndex <= Col * Row)
            {
                btnUp.Enabled = false;
            }
        }

        /// <summary>
        /// Choosing a category switches the grid to its products from the first one, enables the
        /// Categories button, and refreshes posNumberPad for that category.
        /// </summary>
        private void Pimg_Category_Click(object sender, EventArgs e)
        {
            btnCate.Enabled = true;
            BELVANIA.Forms.Controls.ProductImage pimg = (BELVANIA.Forms.Controls.ProductImage)sender;
            CurrentCateID = pimg.ID;
            CurrentType = 1;
            ProcIndex = 0;
            ShowProcs();

            posNumberPad.Refresh(CurrentCateID);
        }

        /// <summary>
        /// Draws one page of products in the current category, using the same layout and paging
        /// rules as ShowCates, with ProcIndex and ProcProvIndex as the two indexes.
        /// </summary>
        private void ShowProcs()
        {
            ProcProvIndex = ProcIndex;
            btnUp.Enabled = true;
            btnDown.Enabled = true;
            // The filter compares ParentID with the category ID written as a quoted string, so it
            // is rebuilt on every page.
            DataRow[] rows = Product_Datas.Select(string.Format("ParentID='{0}'", CurrentCateID));
            DisposeProductTiles();
            pnlProduct.Controls.Clear();

            int x = 0, y = 0;
            for (int i = 0; i < Row; i++)
            {
                for (int j = 0; j < Col; j++)
                {
                    if (ProcIndex >= rows.Length)
                    {
                        if (ProcIndex == rows.Length)
                        {
                            btnDown.Enabled = false;
                        }
                        if (ProcIndex <= Col * Row)
                        {
                            btnUp.Enabled = false;
                        }
                        return;
                    }
                    BELVANIA.Forms.Controls.ProductImage pimg = new BELVANIA.Forms.Controls.ProductImage();

                    // Names shorter than 3 characters fall back to the default product image. The
                    // path is assigned without checking that the file exists, and a name of
                    // exactly 3 characters is used here, whereas categories treat it as missing.
                    if (string.Format("{0}", rows[ProcIndex]["ImageFile"]).Length < 3)
                    {
                        pimg.ImageFile = string.Format("{0}\\Mobile\\Img\\Product\\i\\Product.jpg", Application.StartupPath);
                    }
                    else
                    {
                        pimg.ImageFile = string.Format("{0}\\Mobile\\Img\\Product\\i\\{1}", Application.StartupPath, rows[ProcIndex]["ImageFile"]);
                    }
                    pimg.Name = string.Format("{0}", rows[ProcIndex]["Name"]);
                    pimg.ID = Convert.ToInt32(string.Format("{0}", rows[ProcIndex]["ID"]));
                    pimg.Tag = rows[ProcIndex];
                    pimg.Product_Click += new EventHandler(Pimg_Product_Click);
                    pnlProduct.Controls.Add(pimg);
                    pimg.Size = new System.Drawing.Size(w, h);
                    pimg.Location = new System.Drawing.Point(x, y);
                    ProcIndex++;
                    x = x + w + 2;
                }
                x = 0;
                y = y + h;
            }
            if (ProcIndex == rows.Length)
            {
                btnDown.Enabled = false;
            }
            if (ProcIndex <= Col * Row)
            {
                btnUp.Enabled = false;
            }
        }
    }
}
