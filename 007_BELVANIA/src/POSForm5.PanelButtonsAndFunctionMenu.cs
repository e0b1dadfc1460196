/*
 * Handles the POS order screen's panel buttons, labels and function menu, each acting on the
 * form's CurrentSalesOrder together with shared App and Cache state. Most handlers pass the
 * current order to an Instruction or POS helper and then redraw it through SalesOrderContainer, so
 * the order list stays in sync with the changes. The function menu opens a chooser dialog and
 * routes its Action string to move table, merge table, split bill, move item or language
 * switching. Moving a table to a target without a real table id turns the order into a bar order
 * through ChangeToBarOrder, which allocates a take-out ticket and clears the current order.
 * ShowCustomer, ShowServer and InitLanguage refresh the header labels from the order, the App
 * state and the menu language.
 */
using System;
using System.Windows.Forms;
using BELVANIA.ValnoLor;
using BELVANIA.Business;
using BELVANIA.Forms.POS;
using System.Collections.Generic;
using BELVANIA.Model;

namespace BELVANIA
{
    public partial class POSForm5 : Form
    {
        #region Customers
        private void BtnCustomers_Click(object sender, EventArgs e)
        {
            // Customer selection may set App.CurrentDeliveryCustomer; the header is refreshed only
            // when that customer has a non-empty ID, but the order list is always redisplayed.
            Instruction.Order.SelectCustomer(CurrentSalesOrder);
            if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                ShowCustomer();
            }
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        #endregion

        private void pnlTotal_Paint(object sender, PaintEventArgs e)
        { }

        #region Hold Order
        private void btnHoldOrder_Click(object sender, EventArgs e)
        {
            // The button's Tag picks the mode: 0 places items on hold and any other value releases
            // them; with no Tag the click does nothing.
            if (btnHoldOrder.Tag == null) return;
            foreach (SalesOrderItem item in CurrentSalesOrder.Items)
            {
                // Tag is converted for every top-level item, so a string Tag such as "0" also
                // selects hold mode.
                if (Convert.ToInt32(btnHoldOrder.Tag) == 0)
                {
                    // Hold mode marks only lines not yet flagged as sent to the kitchen, at all
                    // three levels: the item, its combo selections with their modifiers, and its
                    // own modifiers.
                    if (!item.FlagSentToKitchen) item.Hold = true;
                    foreach (SalesOrderItem v1 in item.ComboSelectionItems)
                    {
                        if (!v1.FlagSentToKitchen) v1.Hold = true;
                        foreach (SalesOrderItem v2 in v1.ModifierItems)
                        {
                            if (!v2.FlagSentToKitchen) v2.Hold = true;
                        }
                    }

                    foreach (SalesOrderItem m1 in item.ModifierItems)
                    {
                        if (!m1.FlagSentToKitchen) m1.Hold = true;
                    }
                }
                else
                {
                    // Release mode clears Hold on every line whether or not it was sent, and this
                    // log line is written once per top-level item, not once per order.
                    Utility.WriteLog(string.Format("Start to send the order({0}) to the kitchen.", CurrentSalesOrder.Id), "Unhold Order_Click");
                    item.Hold = false;
                    foreach (SalesOrderItem v1 in item.ComboSelectionItems)
                    {
                        v1.Hold = false;
                        foreach (SalesOrderItem v2 in v1.ModifierItems)
                        {
                            v2.Hold = false;
                        }
                    }

                    foreach (SalesOrderItem m1 in item.ModifierItems)
                    {
                        m1.Hold = false;
                    }
                }
            }
            // Redrawing after the loop lets the list show the new hold flags.
            SalesOrderContainer.Display(CurrentSalesOrder);
        }
        #endregion

        #region OrderAdd
        private void btnOrderAdd_Click(object sender, EventArgs e)
        {
            // The table is marked Occupied only the first time, when the multiple-order counter is
            // still below 1. That counter is set to 1 before the order is sent.
            if (CurrentSalesOrder == null) return;
            if (App.MultOrderNumber < 1)
            {
                App.MultOrderNumber = 1;
                App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Occupied, CurrentSalesOrder.Id, false);
            }
            // If sending fails the order stays on screen and is neither printed nor cleared.
            if (!POS.Commom.Send(CurrentSalesOrder, true, true)) return;
            Instruction.Order.PrintItemList(CurrentSalesOrder);
            App.AppPos.SetMultOrderNumber();
            // After a successful send the form drops the order and the list is bound to null, so
            // the next items start a fresh order on the same table.
            CurrentSalesOrder = null;
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            btnOther_Click(null, null);
        }
        #endregion

        #region btnOrderPriority
        private void btnOrderPriority_Click(object sender, EventArgs e)
        {
            Instruction.Order.Priority(CurrentSalesOrder);
        }
        #endregion

        private void LblCustomer_Click(object sender, EventArgs e)
        {
            // Clicking the customer label does the same as the Customers button.
            BtnCustomers_Click(null, null);
        }

        private void gbItem_Enter(object sender, EventArgs e)
        {}

        private void btnItemChangeUser_Click(object sender, EventArgs e)
        {
            Instruction.Item.ChangeUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }

        #region Item_ChangeServerUser
        private void btnItemChangeServer_Click(object sender, EventArgs e)
        {
            Instruction.Item.ChangeServerUser(CurrentSalesOrder, App.POS.CurrentSelectedOrderDetailItem);
        }
        #endregion

        #region Order_ChangeUser
        private void btnOrderChangeUser_Click(object sender, EventArgs e)
        {
            Instruction.Order.ChangeUser(CurrentSalesOrder);
        }
        #endregion

        private void btnOrderChangeServer_Click(object sender, EventArgs e)
        {
            Instruction.Order.ChangeServerUser(CurrentSalesOrder);
        }

        /// <summary>
        /// Picks the display name by precedence: first the order's own customer if its ID is
        /// non-empty, then the delivery customer, and otherwise the localized "Customer" text.
        /// </summary>
        public void ShowCustomer()
        {
            String name = Language.Get("Customer", "Customer");
            Int32 qty = App.CustomerQuantity;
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
                // With an order loaded, the guest count comes from its NumberOfPeople and
                // App.CustomerQuantity is ignored; for example 4 people shows "(4)", while 0 or a
                // negative value clears the label.
                qty = CurrentSalesOrder.NumberOfPeople;
            }
            else if (App.CurrentDeliveryCustomer != null && App.CurrentDeliveryCustomer.ID != Guid.Empty)
            {
                name = App.CurrentDeliveryCustomer.FullName;
            }
            LblCustomer.Text = name;
            if (qty > 0)
            {
                lblGuest.Text = string.Format("({0})", qty);
            }
            else
            {
                lblGuest.Text =string.Empty;
            }
            // The table/tab caption is recomputed on every refresh, including when there is no
            // order.
            lblBarTabName.Text = App.AppPos.GetTableName(CurrentSalesOrder, null);
        }

        private void btnChangeServer_Click(object sender, EventArgs e)
        {
            POS.Commom.ChangeUser();
            // The button caption is refreshed after the change so it shows the new server's full
            // name, or the localized "Server" when App.ServerUser is null.
            ShowServer();
        }

        private void ShowServer()
        {
            if (App.ServerUser != null)
            {
                btnChangeServer.Text = string.Format("{0}", App.ServerUser.FullName);
            }
            else
            {
                btnChangeServer.Text = Language.Get("Server", "Server");
            }
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            QualityOfService.FrmQualityOfServiceMgt mgt = new QualityOfService.FrmQualityOfServiceMgt(CurrentSalesOrder);
            // The dialog is modal and is disposed as soon as it closes.
            mgt.ShowDialog();
            mgt.Dispose();
        }

        private void btnMoveTable_Click(object sender, EventArgs e)
        { 
        }

        private void btnMergeTable_Click(object sender, EventArgs e)
        {}

        private void btnChangeSeat_Click(object sender, EventArgs e)
        {
            // The list and the table caption are refreshed only when the seat change reports
            // success.
            if (new POS.Commom().ChangeSeatNumber(CurrentSalesOrder))
            {
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                lblBarTabName.Text = App.AppPos.GetTableName(CurrentSalesOrder, null);
            }
        }

        private void btnLanguage_Click(object sender, EventArgs e)
        {
            // Toggles between menu languages 2 and 1: 2 becomes 1, and any other value, 1
            // included, becomes 2.
            Cache.MenuLanguageType = Cache.MenuLanguageType == 2 ? 1 :2 ;
            App.POS.SetLanguage();
            InitLanguage();
        }

        private void InitLanguage()
        {
            // The button caption names the other language, the one the next click switches to.
            btnLanguage.Text = Cache.MenuLanguageType == 2 ? Language.Get("MenuLanguage1", "English") : Language.Get("MenuLanguage2", "中文");
            // After translating the form's controls, every bound element is rebuilt so that
            // customer, categories, products, related products, the order list, the table name and
            // the total all pick up the new language.
            Language.Set(this);
            ShowCustomer();
            CategoryContainer.BindCategoryToButton();
            ProductCustContainer.bindProductToButton();
            RelatedProductPaneContainer.bindProductToButtonForLanguage();
            SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
            lblBarTabName.Text = App.AppPos.GetTableName(CurrentSalesOrder, null);
            if (CurrentSalesOrder != null)
            {
                // With no order the total shows 0.
                SetTotal(CurrentSalesOrder.ShowTotalReceived);
            }
            else
            {
                SetTotal(0);
            }
        }

        private void pnlProduct_Paint(object sender, PaintEventArgs e)
        {}

        private void btnOrderAddRound_Click(object sender, EventArgs e)
        {
            Instruction.Order.AddRound(CurrentSalesOrder);
            SalesOrderContainer.Display(CurrentSalesOrder);
        }

        private void lblPrint_Click(object sender, EventArgs e)
        {
            // The print label forwards to the print handler only while the bar print button is
            // enabled, so it follows the same availability as the button.
            if (btnBarPrint.Enabled)
            {
                btnPrint_Click(null,e);
            }
        }

        private void lblBarTabName_Click(object sender, EventArgs e)
        {
            // Same seat-change flow as btnChangeSeat_Click.
            if (new POS.Commom().ChangeSeatNumber(CurrentSalesOrder))
            {
                SalesOrderContainer.SetSalesOrder(CurrentSalesOrder);
                lblBarTabName.Text = App.AppPos.GetTableName(CurrentSalesOrder, null);
            }
        }

        private void btnOpenItem_Click(object sender, EventArgs e)
        {
           // The first open product serves as the template. Its clone gets a blank name and is
           // added through SetProduct, whose ref parameter lets it replace CurrentSalesOrder.
           List<Product> list=new Product().GetOpenProducts();
           if (list!=null&&list.Count>0)
           {
               Business.Product product=list[0].Clone();
               product.Name=string.Empty;
               ProductCustContainer.SetProduct(ref CurrentSalesOrder,product);
               SalesOrderContainer.DisplayNew(CurrentSalesOrder);
           }else
           {
               // Without any open product defined, the user is told to create one first.
               App.POSInfo(Language.Get("PleaseAddaOpenProductFirst.", "Please add a open product first."));
           }
        }

        private void btnFunc_Click(object sender, EventArgs e)
        {
            QuickMeal.Function fun=new QuickMeal.Function();
            // Nothing happens unless the function dialog returns OK; its Action string selects the
            // branch, and an unknown action is ignored.
            if (fun.ShowDialog()==DialogResult.OK)
            {
                switch (fun.Action)
                {
                    case "MoveTable":
                        #region Table Move
                        // Moving needs a current table that has a used-table record; otherwise the
                        // case does nothing.
                        if (App.CurrentTable!=null)
                        {
                            UsedTable oldTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                            if (oldTable!=null)
                            {
                                FrmSelectTable select = new FrmSelectTable(CurrentSalesOrder);
                                select.SelectTable = App.CurrentTable;
                                // IsHasOrder is 1 here and 2 for merging.
                                select.IsHasOrder = 1;
                                if (select.ShowDialog() == DialogResult.OK)
                                {
                                    var table = select.SelectTable;
                                    string tableName = string.Empty;
                                    // A positive id means a real table and adds the "Table#:"
                                    // prefix. Otherwise the target's name is blanked, so the
                                    // prompt reads like "Table#:5-->7" for a real table and "5-->"
                                    // for the other case.
                                    if (table.Id > 0)
                                    {
                                        tableName = Language.Get("TableNumberName", "Table#:");
                                    }
                                    else table.Name = string.Empty;

                                    System.Text.StringBuilder info = new System.Text.StringBuilder();
                                    info.AppendFormat("{0}{1}-->{2}", tableName, App.CurrentTable.Name, table.Name);
                                    info.AppendLine();
                                    info.AppendLine();
                                    info.AppendLine(Language.Get("AreYouSureToMOVE", "Are you sure to MOVE?"));
                                    var form = new InfoForm(Language.Get("MoveTable", "Move Table"), info.ToString(), InformationType.WarnAndConfirm);
                                    form.TopMost = true;
                                    // On Cancel both dialogs are disposed here because break
                                    // leaves the switch and skips the later select.Dispose().
                                    if (form.ShowDialog() == DialogResult.Cancel)
                                    {
                                        select.Dispose();
                                        form.Dispose();
                                        break;
                                    }
                                    form.Dispose();

                                    // The original status is saved before the record is reset to 0
                                    // and passed to MoveUsedTable, so it can be restored on the
                                    // new table.
                                    var oldtableStatus = oldTable.TableStatus;
                                    oldTable.TableStatus = 0;
                                    oldTable.TableStausID = 0;
                                    App.MultipleEngine.MoveUsedTable(oldTable);
                                    if (table.Id > 0)
                                    {
                                        // The same used-table record is reassigned to the new
                                        // table id with its old status and saved. App.CurrentTable
                                        // and the order's TableID then follow the move.
                                        oldTable.TableID = table.Id;
                                        oldTable.TableStatus = oldtableStatus;
                                        oldTable.TableStausID = (int)oldtableStatus;
                                        App.AppPos.SaveTableStatus(oldTable);
                                        App.CurrentTable = table;
                                        if (CurrentSalesOrder != null)
                                        {
                                            App.AppPos.ChangeTableID(CurrentSalesOrder, table.Id);
                                            CurrentSalesOrder.TableID = table.Id;
                                            SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                                        }
                                        lblBarTabName.Text = App.AppPos.GetTableName(CurrentSalesOrder, null);
                                    }
                                    else
                                    {
                                        // A non-positive target id turns the order into a bar
                                        // order and sets this form's DialogResult to OK.
                                        ChangeToBarOrder();
                                        this.DialogResult = DialogResult.OK;
                                    }
                                }
                                select.Dispose();
                            }
                        }
                        #endregion
                        break;
                    case "MergeTable":
                        #region Merge Table
                        try
                        {
                            if (App.CurrentTable != null)
                            {
                                UsedTable SourceUsedTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
                                // Merging also needs a used-table record for the current table.
                                if (SourceUsedTable != null)
                                {
                                    FrmSelectTable select = new FrmSelectTable(CurrentSalesOrder);
                                    select.SelectTable = App.CurrentTable;
                                    select.IsHasOrder = 2;
                                    if (select.ShowDialog() == DialogResult.OK)
                                    {
                                        // The merge and its audit entries are attributed to the
                                        // manager user when one is set, and otherwise to the
                                        // logged-in user.
                                        int user = Obj.ManageUser != null ? Obj.ManageUser.Id : App.CurrentUser.Id;
                                        var table = select.SelectTable;
                                        var DestUsedTable = App.MonkeyUsedTable.Get(table.Id);

                                        string tableName = Language.Get("TableNumberName", "Table#:");

                                        System.Text.StringBuilder info = new System.Text.StringBuilder();
                                        // The prompt lists the selected table first and the
                                        // current table second, both with the "Table#:" prefix.
                                        info.AppendFormat("{0}{1}-->{0}{2}", tableName, table.Name, App.CurrentTable.Name);
                                        info.AppendLine();
                                        info.AppendLine();
                                        info.AppendLine(Language.Get("AreYouSureToMERGE", "Are you sure to MERGE?"));
                                        var form = new InfoForm(Language.Get("MergeTable", "Merge Table"), info.ToString(), InformationType.WarnAndConfirm);
                                        form.TopMost = true;
                                        if (form.ShowDialog() == DialogResult.Cancel)
                                        {
                                            select.Dispose();
                                            form.Dispose();
                                            break;
                                        }
                                        form.Dispose();

                                        // The screen only changes when MergeOrder succeeds. On
                                        // success the current order is reloaded by its server and
                                        // Id, so the list shows the merged lines.
                                        if (App.MultipleEngine.MergeOrder(DestUsedTable, SourceUsedTable, user))
                                        {
                                            CurrentSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(CurrentSalesOrder.Server, CurrentSalesOrder.Id);
                                            SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                                            // The first audit entry is of type MergeTable against
                                            // the destination order. Its text combines both
                                            // terminal numbers, table ids, order ids and table
                                            // names.
                                            AuditLog.AuditLog au = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MergeTable, user, Language.Get("MergeTable", "Merge Table"), DestUsedTable.SalesOrderID, Guid.Empty, 0);
                                            au.TopMost = true;
                                            au.SaveAuditLog(string.Format("合并 {0}.{6}({1}).{2} 到 {3}.{7}({4}).{5} ", SourceUsedTable.TerminalNumber, DestUsedTable.TerminalNumber, DestUsedTable.TableID, DestUsedTable.SalesOrderID, SourceUsedTable.TableID, SourceUsedTable.SalesOrderID, table.Name, App.CurrentTable.Name));

                                            // A second entry, of type 2, is logged against the
                                            // source order.
                                            au = new AuditLog.AuditLog(2, user, Language.Get("MergeTable", "Merge Table"), SourceUsedTable.SalesOrderID, Guid.Empty, 0);
                                            au.TopMost = true;
                                            au.SaveAuditLog(string.Format("移台# {0} ", SourceUsedTable.SalesOrderID));

                                            // The destination used-table status id is reset to 0
                                            // and saved. IsRefresh is then set on the
                                            // multi-terminal UDP channel.
                                            DestUsedTable.TableStausID = 0;
                                            App.AppPos.SaveTableStatus(DestUsedTable);
                                            App.MultipleEngine.UDP.IsRefresh = true;
                                            au.Dispose();
                                        }
                                    }
                                    select.Dispose();
                                }
                            }
                        }
                        catch { }
                        #endregion
                        break;
                    case "SplitBill":
                        // The remaining actions reuse the existing button handlers.
                        btnSplit_Click(null, null);
                        break;
                    case "MoveItem":
                        btnItemMoveItem_Click(null, null);
                        break;
                    case "Language":btnLanguage_Click(null, null);
                        break;
                }
                
            }
        }

        private bool ChangeToBarOrder()
        {
            // Returns false without changing anything when there is no order or no connectable
            // take-out terminal.
            if (CurrentSalesOrder == null) return false; 
            var Terminals = GetTerminal();
            if (Terminals == null) return false;
            TakeOutBusiness business = new TakeOutBusiness();
            business.ConnectString = Terminals.TerminalNumber;

            Cache.OrderNote = string.Empty;
            // A new ticket number for _OrderType comes from the take-out terminal. It replaces the
            // current table's Id and later the order's TableID, so the order is addressed by
            // ticket instead of table.
            App.CurrentTakeOut = business.GetTicketNumber(_OrderType);
            App.CurrentTable.Id = App.CurrentTakeOut.TicketNumber;
            // The order's customer becomes the delivery customer. When that customer is missing or
            // has an empty ID, the BarUser dialog is shown, and its result is copied onto the
            // order only if it differs from the order's CustomerID.
            App.CurrentDeliveryCustomer = CurrentSalesOrder.Customer;
            if (CurrentSalesOrder.Customer == null || CurrentSalesOrder.Customer.ID == Guid.Empty)
            {
                BarUser user = new BarUser();
                if (user.ShowDialog() == DialogResult.OK)
                {
                    Cache.OrderNote = string.Empty;
                    if (CurrentSalesOrder != null && App.CurrentDeliveryCustomer != null && CurrentSalesOrder.CustomerID != App.CurrentDeliveryCustomer.ID)
                    {
                        CurrentSalesOrder.Customer = App.CurrentDeliveryCustomer;
                        CurrentSalesOrder.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                }
                user.Dispose();
            }
            CurrentSalesOrder.TableID = App.CurrentTakeOut.TicketNumber;
            // The order is switched to BarOrder dispatch with cost centre 6 and LockStatus 0
            // before it is saved through Instruction.Order.Update.
            CurrentSalesOrder.OrderDispatchType = SalesOrderDispatchType.BarOrder;
            CurrentSalesOrder.OrderDispatchTypeID = (int)SalesOrderDispatchType.BarOrder;
            CurrentSalesOrder.CostCentreID = 6;
            CurrentSalesOrder.LockStatus = 0;
            new Instruction.Order().Update(CurrentSalesOrder);

            // The form's CurrentTakeOut record is filled from the ticket, order, terminal, pickup
            // time and note, then registered with the multi-terminal engine.
            CurrentTakeOut.TicketNumber = App.CurrentTakeOut.TicketNumber;
            CurrentTakeOut.SalesOrderID = CurrentSalesOrder.Id;
            CurrentTakeOut.OrderTime = DateTime.Now;
            CurrentTakeOut.PickupTime = App.PickupTime;
            CurrentTakeOut.OrderType = _OrderType;
            CurrentTakeOut.TerminalNumber = Terminals.TerminalNumber;
            CurrentTakeOut.Note = Cache.OrderNote;
            if (App.CurrentDeliveryCustomer != null)
            {
                CurrentTakeOut.CustomerID = App.CurrentDeliveryCustomer.ID;
            }
            App.MultipleEngine.TakeOutAdd(CurrentTakeOut);
            // The order is cleared so the form no longer holds the converted order; success
            // returns true.
            CurrentSalesOrder = null;
            return true;
        }

        private Terminal GetTerminal()
        {
            // Returns null when no take-out terminal exists. When it exists but is not
            // connectable, an error naming its terminal number is shown first.
            Terminal Terminals = App.MultipleEngine.GetTakeOutTerminal();
            if (Terminals == null) return null;
            if (!Terminals.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), Terminals.TerminalNumber));
                return null;
            }
            return Terminals;
        }

        #region Initial
        /// <summary>
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on explicit disposal, then lets the
            // base Form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
