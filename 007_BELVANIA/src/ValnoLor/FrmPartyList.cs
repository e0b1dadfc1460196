/*
 * Shows reservation and delivery orders from the console terminal's SQL Server as a grid of
 * clickable cards, and lets staff act on the selected one. GetData loads two tables: order headers
 * go into dt and order lines into di, linked by CustomerOrderID. It then resets the table filter,
 * whose change handler calls ShowParty to filter, page and draw the cards. Clicking a card stores
 * its DataRow in btnEdit.Tag, which every action handler reads, and enables buttons by the row's
 * Status and CustomerOrderType. Actions run stored procedures, may rebuild a SalesOrder for
 * printing or checkout, report the new status over HTTP on a worker thread, and reload through
 * GetData.
 */
namespace BELVANIA.ValnoLor
{
    using BELVANIA.Business;
    using BELVANIA.Data;
    using static BELVANIA.FloorPlan.Commom;
    using BELVANIA.Forms;
    using BELVANIA.Instruction;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using BELVANIA.PrintEnginee;
    using BELVANIA.Phone;

    /// <summary>
    /// All state lives in instance fields used from the UI thread; only GetHtml runs on another
    /// thread, and it touches no fields.
    /// </summary>
    public class FrmPartyList : Form
    {
        private Button btnAdd;
        private Button btnCancel;
        private Button btnClose;
        private Button btnComfirm;
        private Button btnEdit;
        private Button btnFinish;
        private Button btnForePage;
        private Button btnHistory;
        private Button btnNextPage;
        private Button btnOrder;
        private Button btnPrint;
        private Button btnSend;
        private CheckBox chkAllDate;
        private ComboBox cmbOrderType;
        private ComboBox cmbTables;
        private ComboBox comCol;
        /// <summary>
        /// Position in the filtered list of the next order ShowParty will draw. After drawing it
        /// points one past the last card shown, which is why Next Page simply calls ShowParty
        /// again.
        /// </summary>
        private int CurIndex = 0;
        /// <summary>
        /// Position at which the page now on screen started; ShowParty records it before drawing
        /// and GetData copies it back into CurIndex.
        /// </summary>
        private int CurIndexFore = 0;
        /// <summary>
        /// Order headers, the first table returned by Reserve_GetOrderListByAll, one row per order
        /// with Status, CustomerOrderType, TableNames and customer columns. It stays null until the
        /// first successful load, and ShowParty draws nothing while it is null.
        /// </summary>
        private DataTable dt = null;
        /// <summary>
        /// Order lines, the second table from the same call; lines are matched to a header by
        /// CustomerOrderID and supply ProductID, Qty, Option and PriceTypeID.
        /// </summary>
        private DataTable di = null;
        private ComboBox comRow;
        private IContainer components = null;
        private DateTimePicker datePicker;
        private GroupBox gbList;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblMsg;
        private Label lblTables;
        /// <summary>
        /// Card currently highlighted in blue; lbl_Click uses it to give the previous card back its
        /// status colour before highlighting the new one.
        /// </summary>
        private Label selectLbl = null;
        /// <summary>
        /// Auto-refresh timer; the constructor makes each tick reload the data.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Restores the grid size saved by the row and column combo handlers. An empty setting
        /// keeps the designer value, while a value that fails to parse or is below 1 falls back to
        /// 2 rows or 3 columns, so "0" or "x" for rows gives 2.
        /// </summary>
        public FrmPartyList()
        {
            this.InitializeComponent();
            // 0x7530 is 30,000 milliseconds, so the list reloads every 30 seconds while the form
            // is open.
            this.timer.Interval = 0x7530;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.timer.Enabled = true;
            this.timer.Start();
            string valueFromConfig = Function.GetValueFromConfig("PartyList.RowCount");
            string str2 = Function.GetValueFromConfig("PartyList.ColCount");
            if (valueFromConfig.Length > 0)
            {
                int result = 2;
                int.TryParse(valueFromConfig, out result);
                if (result < 1)
                {
                    result = 2;
                }
                this.comRow.Text = result.ToString();
            }
            if (str2.Length > 0)
            {
                int num2 = 3;
                int.TryParse(str2, out num2);
                if (num2 < 1)
                {
                    num2 = 3;
                }
                this.comCol.Text = num2.ToString();
            }
            // Selecting index 0 raises cmbOrderType_SelectedIndexChanged, but ShowParty returns at
            // once because dt is still null; the first real load happens in the Load handler.
            this.cmbOrderType.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the add dialog with the timer paused so an automatic reload cannot redraw the list
        /// beneath the modal dialog; the list reloads only when the dialog returns OK.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            FrmPartyAdd add = new FrmPartyAdd();
            if (add.ShowDialog() == DialogResult.OK)
            {
                this.GetData();
            }
            this.timer.Start();
        }

        /// <summary>
        /// Cancels the selected order through Reserve_DelOrder and reports status 4; does nothing
        /// when the console terminal is missing or not connectable.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if ((App.ConsoleTerminal != null) && App.ConsoleTerminal.Connectable)
            {
                DataRow tag = (DataRow) this.btnEdit.Tag;
                // Prefixing "0" turns an empty or DBNull PayStatus into "0" while keeping digits,
                // so "1" becomes "01" and still parses to 1.
                string str = string.Format("0{0}", tag["PayStatus"]);
                int result = 0;
                int.TryParse(str, out result);
                // PayStatus 1 is what GetText shows as paid; such an order needs the user's
                // confirmation and then either the update permission or an operator authorisation,
                // and either refusal returns before the database is touched.
                if (result == 1)
                {
                    if (!App.POSConfirm("订单已支付，如果取消订单，所支付的款项将会立即退回到客人的支付帐户中！你确定要取消吗？"))
                    {
                        return;
                    }
                    if (!App.HasPermission("Cancel Paid Delivery Order", PermissionType.Update) && !FrmOperationAuth.Authenticate("Cancel Paid Delivery Order"))
                    {
                        return;
                    }
                }
                // Each action opens its own connection from the console terminal's connection
                // string.
                SqlServer db = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (db.IsConn())
                {
                    db.CmdText = "[dbo].[Reserve_DelOrder]";
                    db.Param("@CancelUserID", App.CurrentUser.Id);
                    db.Param("@CustomerOrderID", Convert.ToInt32(tag["CustomerOrderID"]));
                    // A positive affected count is taken as success; only then is the status
                    // pushed to the customer and the list reloaded.
                    if (db.Execute() > 0)
                    {
                        db.Dispose();
                        this.SendStatusToWx(tag, 4);
                        MessageBox.Show("取消成功!");
                        this.GetData();
                    }
                    else
                    {
                        MessageBox.Show("取消失败了!" + ((DataBase) db).Error);
                    }
                }
                db.Dispose();
            }
        }

        /// <summary>
        /// Stops and disposes the timer so no tick can call GetData on a closing form; setting
        /// DialogResult closes the form when it is shown modally.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            this.timer.Dispose();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Moves the selected order to status 1 with Reserve_ChangeStatus; lbl_Click enables this
        /// button only for status 0.
        /// </summary>
        private void btnComfirm_Click(object sender, EventArgs e)
        {
            if ((App.ConsoleTerminal != null) && App.ConsoleTerminal.Connectable)
            {
                DataRow tag = (DataRow) this.btnEdit.Tag;
                SqlServer db = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (db.IsConn())
                {
                    db.CmdText = "[dbo].[Reserve_ChangeStatus]";
                    db.Param("@Status", 1);
                    db.Param("@UpdateUserID", App.CurrentUser.Id);
                    db.Param("@CustomerOrderID", Convert.ToInt32(tag["CustomerOrderID"]));
                    if (db.Execute() > 0)
                    {
                        db.Dispose();
                        this.SendStatusToWx(tag, 1);
                        MessageBox.Show("确认成功!");
                        this.GetData();
                    }
                    else
                    {
                        MessageBox.Show("确认失败了!" + ((DataBase) db).Error);
                    }
                }
                db.Dispose();
            }
        }

        /// <summary>
        /// Passes the selected header row and the whole line table to the edit dialog. Any
        /// exception from the dialog is swallowed, and the timer restarts either way.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            try
            {
                FrmPartyAdd add = new FrmPartyAdd((DataRow) this.btnEdit.Tag, this.di);
                if (add.ShowDialog() == DialogResult.OK)
                {
                    this.GetData();
                }
            }
            catch
            {
            }
            this.timer.Start();
        }

        /// <summary>
        /// Closes out the selected order. It rebuilds the order as a SalesOrder from its lines,
        /// then either saves it for the main form or, when already paid, checks it out with a
        /// settlement and prints. Last it sets status 3; lbl_Click enables this only for status 2
        /// or 8.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            DataRow tag = (DataRow) this.btnEdit.Tag;
            // An ID kept under OrderID.<CustomerOrderID> is reused so repeated actions on one
            // reservation share a sales order ID. Only a 17-character value, the length of a
            // yyyyMMddHHmmssfff stamp, is accepted; anything else gets a fresh stamp.
            string valueFromConfig = Function.GetValueFromConfig(string.Format("OrderID.{0}", tag["CustomerOrderID"]));
            if (valueFromConfig.Length != 0x11)
            {
                valueFromConfig = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            }
            SalesOrder order = new SalesOrder(valueFromConfig) {
                NumberOfPeople = Convert.ToInt32(string.Format("0{0}", tag["People"]))
            };
            // The table is built in memory with ServerID as its ID and cost centre 1, not loaded
            // from the database.
            BELVANIA.Business.Table table = new BELVANIA.Business.Table();
            table.Id = Convert.ToInt32(string.Format("0{0}", tag["ServerID"]));
            table.CostCentreID = 1;
            order.RelatedTable = table;
            order.TableID = table.Id;
            string str2 = string.Format("0{0}", tag["PayType"]);
            string str3 = string.Format("0{0}", tag["PayStatus"]);
            int result = 0;
            int.TryParse(str2, out result);
            int num2 = 0;
            int.TryParse(str3, out num2);
            string[] strArray = string.Format("{0}", tag["TableIDs"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // When di is empty or holds no lines for this order, the whole rebuild is skipped and
            // only the status update at the end runs.
            if ((this.di != null) && (this.di.Rows.Count > 0))
            {
                DataRow[] rowArray = this.di.Select(string.Format("CustomerOrderID='{0}'", tag["CustomerOrderID"]));
                if ((rowArray != null) && (rowArray.Length > 0))
                {
                    foreach (DataRow row in rowArray)
                    {
                        Product product = new Product().Get(Convert.ToInt32(row["ProductID"]));
                        if (product != null)
                        {
                            decimal qty = Convert.ToDecimal(row["Qty"]);
                            // OrderProduct adds the product through the POS logic; the option and
                            // price type below then reach that item by ProductID or as the last
                            // item.
                            App.AppPos.OrderProduct(ref order, product, qty);
                            string optionStr = string.Format("{0}", row["Option"]);
                            if (optionStr.Length > 0)
                            {
                                OptionItem item2 = new OptionItem {
                                    OptionItemName = optionStr,
                                    OptionItemID = 0
                                };
                                // Find returns the first item with this ProductID, so when one
                                // product appears on several lines all their options land on that
                                // first item.
                                if (order.Items.Exists(d => d.ProductID == product.Id))
                                {
                                    order.Items.Find(d => d.ProductID == product.Id).Options.Add(item2);
                                }
                            }
                            ProductPrice item = new ProductPrice(product);
                            // Only products with price types get the line's PriceTypeID and
                            // matching unit price, applied to the last item and recalculated.
                            if (item.PriceTypeCount > 0)
                            {
                                order.Items[order.Items.Count - 1].PriceTypeID = Convert.ToInt32(row["PriceTypeID"]);
                                order.Items[order.Items.Count - 1].UnitPrice = item.Price(Convert.ToInt32(row["PriceTypeID"]));
                                order.Items[order.Items.Count - 1].CalculateSelf();
                            }
                        }
                    }
                    // CustomerOrderType 0 becomes a phone dispatch with a customer built from the
                    // header; other types only carry the order name as Priority.
                    int num4 = Convert.ToInt32(string.Format("0{0}", tag["CustomerOrderType"]));
                    if (num4 == 0)
                    {
                        order.OrderDispatchType = SalesOrderDispatchType.Phone;
                        order.OrderDispatchTypeID = 2;
                        order.Priority = string.Format("结帐单 {0}-{1}", tag["OrderName"], tag["CustomerOrderID"]);
                        Customer customer = new Customer();
                        customer.FirstName = string.Format("{0}", tag["CustomerName"]);
                        customer.Phone = string.Format("{0}", tag["CustomerPhone"]);
                        customer.WxID = string.Format("{0}", tag["WxID"]);
                        customer.CustomerAddress = new CustomerAddress();
                        customer.CustomerAddress.Address1 = string.Format("{0}", tag["CustomerAddress"]);
                        customer.CustomerAddress.AddressPhone = customer.Phone;
                        customer.IsNew = false;
                        order.Customer = customer;
                        order.CustomerID = customer.ID;
                    }
                    else
                    {
                        order.Priority = string.Format("{0}", tag["OrderName"]);
                    }
                    order.Server = App.LocalTerminal.TerminalNumber;
                    order.OrderStartDateTime = DateTime.Now;
                    // A WxID longer than 5 characters on an order with no prize yet triggers a
                    // shared-prize lookup for this ServerID. A found prize product is added at the
                    // prize price, and a missing one is only logged.
                    if ((order.Customer.WxID.Length > 5) && (order.PrizeAmount == decimal.Zero))
                    {
                        Dictionary<string, string> sharePrize = App.BridaVo.GetSharePrize(order.Customer.WxID, tag["ServerID"].ToString());
                        if ((sharePrize != null) && (sharePrize.Count > 0))
                        {
                            int num5 = Convert.ToInt32(sharePrize["ShareID"]);
                            int num6 = Convert.ToInt32(sharePrize["ProductID"]);
                            string productName = sharePrize["ProductName"];
                            decimal num8 = Convert.ToDecimal(sharePrize["Price"]);
                            Product product2 = new Product().Get(num6);
                            if (product2 != null)
                            {
                                SalesOrderItem item3 = new SalesOrderItem(product2);
                                item3.WxID = order.Customer.WxID;
                                item3.ProductName = productName;
                                item3.UnitPrice = num8;
                                item3.SalesAmount = num8;
                                order.AddOrderItem(item3);
                            }
                            else
                            {
                                Utility.WriteErrorLog(string.Format("奖品 {0}.￥{1} 不存在了", productName, num8), "SelectCustomer");
                            }
                        }
                    }
                    // Totals are recalculated once all items, including any prize, are in place.
                    order.calculate();
                    // PayStatus 0 saves the order and hands it to the main form; any other
                    // PayStatus checks it out at once.
                    if (num2 == 0)
                    {
                        App.AppPos.SalesOrderSave(order);
                        Program.FrmMain.CheckOrder(order, false);
                    }
                    else
                    {
                        Settlement item;
                        // PayType picks the settlement tender: 2 uses tender 15 and 3 uses tender
                        // 2, each for the full shown total. Other pay types check out with no
                        // settlement added here.
                        switch (result)
                        {
                            case 2:
                                item = App.AppPos.MakeSettlement(15, order, order.ShowTotalReceived, order.ShowTotalReceived);
                                order.Settlements.Add(item);
                                break;

                            case 3:
                                item = App.AppPos.MakeSettlement(2, order, order.ShowTotalReceived, order.ShowTotalReceived);
                                order.Settlements.Add(item);
                                break;
                        }
                        // The customer is messaged, the checkout is recorded with its settlements,
                        // and the checkout receipt goes to the cashier printer.
                        App.BridaVo.SendCheckoutMessageToCustomerByWx(order);
                        App.AppPos.SalesOrderCheckOut(order, order.Settlements);
                        PrinterMapping defaultCashierPrinterMapping = App.GetCheckOutPrinter();
                        App.PrintEnginee.PrintByCheckOut(order, order.Settlements, defaultCashierPrinterMapping);
                    }
                    // If the order did not reach Completed the handler stops here, the stored
                    // order ID stays in config and the status is not moved to 3. Otherwise the
                    // stored ID is removed.
                    if ((order != null) && (order.Status != SalesOrderStatus.Completed))
                    {
                        return;
                    }
                    Function.DelValueToConfig(string.Format("OrderID.{0}", tag["CustomerOrderID"]));
                }
            }
            // Reached when the order completed or when there were no lines to rebuild; marks the
            // reservation as status 3 and reports it.
            if ((App.ConsoleTerminal != null) && App.ConsoleTerminal.Connectable)
            {
                SqlServer db = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (db.IsConn())
                {
                    db.CmdText = "[dbo].[Reserve_ChangeStatus]";
                    db.Param("@Status", 3);
                    db.Param("@UpdateUserID", App.CurrentUser.Id);
                    db.Param("@CustomerOrderID", Convert.ToInt32(tag["CustomerOrderID"]));
                    if (db.Execute() > 0)
                    {
                        this.SendStatusToWx(tag, 3);
                        this.GetData();
                    }
                    else
                    {
                        MessageBox.Show("更新失败了!" + ((DataBase) db).Error);
                    }
                }
                db.Dispose();
            }
        }

        /// <summary>
        /// Steps back from CurIndex, which after drawing sits past the shown page, by subtracting
        /// twice the page size minus one and clamping at 0. With 2 rows and 3 columns after the
        /// first page, CurIndex 6 becomes 6 - 11 = -5 and is clamped to 0.
        /// </summary>
        private void btnForePage_Click(object sender, EventArgs e)
        {
            int num = Convert.ToInt32(this.comRow.Text);
            int num2 = Convert.ToInt32(this.comCol.Text);
            this.CurIndex -= ((num * num2) * 2) - 1;
            if (this.CurIndex < 0)
            {
                this.CurIndex = 0;
            }
            this.ShowParty();
        }

        private void btnHistory_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            new FrmPartyHistory().ShowDialog();
            this.timer.Start();
        }

        /// <summary>
        /// CurIndex already points past the cards on screen, so drawing again shows the following
        /// page.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            this.ShowParty();
        }

        /// <summary>
        /// Opens the POS on the reservation's first table with its items preloaded; lbl_Click
        /// enables this for types 1 and 2. This form is hidden during the POS session and closed
        /// afterwards.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            DataRow tag = (DataRow) this.btnEdit.Tag;
            string str = string.Format("{0}", tag["TableIDs"]);
            string[] strArray = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the first ID in TableIDs is used, and a matching table button in the main form
            // becomes its current selection. With no IDs, App.CurrentTable keeps its previous
            // value.
            if (strArray.Length > 0)
            {
                int id = Convert.ToInt32(strArray[0]);
                App.CurrentTable = new BELVANIA.Business.Table().Get(id);
                if ((from d in Program.FrmMain.intelliObject.IntelliButtonTable
                     where d.ID == App.CurrentTable.Id
                     select d).ToList<IntelliButton>().Count > 0)
                {
                    Program.FrmMain.intelliObject.CurrentSelectTable = (from d in Program.FrmMain.intelliObject.IntelliButtonTable
                                                                        where d.ID == App.CurrentTable.Id
                                                                        select d).ToList<IntelliButton>()[0];
                }
            }
            SalesOrder order = App.AppPos.SalesOrderCreate(App.CurrentTable);
            string valueFromConfig = Function.GetValueFromConfig(string.Format("OrderID.{0}", tag["CustomerOrderID"]));
            if (valueFromConfig.Length != 0x11)
            {
                valueFromConfig = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            }
            order.Id = valueFromConfig;
            // Order.PartyOrder fills the order from the header row and the line table.
            Order.PartyOrder(order, tag, this.di);
            base.Visible = false;
            string str3 = string.Format("{0}", tag["SalesUserID"]);
            int result = 0;
            // A positive SalesUserID that resolves to a user sets the salesperson; zero, empty or
            // unknown IDs leave it unchanged.
            if (int.TryParse(str3, out result) && (result > 0))
            {
                User user = User.Get(result);
                if (user != null)
                {
                    order.SalesUserID = user.Id;
                }
            }
            // Follow-up work runs only when ShowPOS returns true.
            if (App.AppPos.ShowPOS(Program.FrmMain, ref order))
            {
                string str4 = string.Format("{0}", tag["WxID"]);
                // When the reservation's WxID is shorter than 5 characters, a known customer's
                // WxID longer than 5 is used instead.
                if (((str4.Length < 5) && (order.Customer != null)) && ((order.Customer.ID != Guid.Empty) && (order.Customer.WxID.Length > 5)))
                {
                    str4 = order.Customer.WxID;
                }
                // The prize lookup and the status 2 report happen only for a WxID longer than 5 on
                // an order without a prize.
                if (str4.Length > 5 && order.PrizeAmount == decimal.Zero)
                {
                    Dictionary<string, string> sharePrize = App.BridaVo.GetSharePrize(str4, tag["ServerID"].ToString());
                    if ((sharePrize != null) && (sharePrize.Count > 0))
                    {
                        int num5 = Convert.ToInt32(sharePrize["ShareID"]);
                        int num6 = Convert.ToInt32(sharePrize["ProductID"]);
                        string productName = sharePrize["ProductName"];
                        decimal num8 = Convert.ToDecimal(sharePrize["Price"]);
                        Product product2 = new Product().Get(num6);
                        if (product2 != null)
                        {
                            SalesOrderItem item = new SalesOrderItem(product2);
                            item.WxID = str4;
                            item.ProductName = productName;
                            item.UnitPrice = num8;
                            item.SalesAmount = num8;
                            order.AddOrderItem(item);
                            order.calculate();
                            // The order is saved again because the prize item is added after the
                            // POS session ended.
                            App.AppPos.SalesOrderSave(order);
                        }
                        else
                        {
                            Utility.WriteErrorLog(string.Format("奖品 {0}.￥{1} 不存在了", productName, num8), "SelectCustomer");
                        }
                    }
                    else
                    {
                        // With no prize found, the reservation contact becomes the customer when
                        // the order has none, and the WxID goes onto the first item lacking one;
                        // the loop stops after that single item.
                        if ((order.Customer == null) || (order.Customer.ID == Guid.Empty))
                        {
                            Customer customer = new Customer();
                            customer.CustomerAddress = new CustomerAddress();
                            customer.FirstName = string.Format("{0}", tag["CustomerName"]);
                            customer.Phone = string.Format("{0}", tag["CustomerPhone"]);
                            customer.WxID = str4;
                            customer.CustomerAddress.Address1 = string.Format("{0}", tag["CustomerAddress"]);
                            customer.CustomerAddress.AddressPhone = customer.Phone;
                            customer.IsNew = false;
                            order.Customer = customer;
                            order.CustomerID = customer.ID;
                        }
                        foreach (SalesOrderItem item3 in order.Items)
                        {
                            if (item3.WxID.Length < 5)
                            {
                                item3.WxID = str4;
                                break;
                            }
                        }
                    }
                    this.SendStatusToWx(tag, 2);
                }
            }
            // Closes and disposes the form whatever ShowPOS returned.
            this.Close();
            base.Dispose();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Runs when btnSend is clicked. Prints the customer slip and sets status 8. Without a
            // checkout printer nothing happens, and any exception is shown to the user.
            PrinterMapping defaultCashierPrinterMapping = App.GetCheckOutPrinter();
            if (defaultCashierPrinterMapping != null)
                try
                {
                    DataRow tag = (DataRow)btnEdit.Tag;
                    string valueFromConfig = Function.GetValueFromConfig(string.Format("OrderID.{0}", tag["CustomerOrderID"]));
                    // Same 17-character reuse rule for the stored order ID as in btnFinish_Click.
                    if (valueFromConfig.Length != 17)
                        valueFromConfig = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    SalesOrder order = new SalesOrder(valueFromConfig);
                    BELVANIA.Business.Table table = new BELVANIA.Business.Table();
                    table.Id = Convert.ToInt32(string.Format("0{0}", tag["ServerID"]));
                    table.CostCentreID = 1;
                    order.RelatedTable = table;
                    order.TableID = table.Id;
                    order.NumberOfPeople = Convert.ToInt32(string.Format("0{0}", tag["People"]));
                    string[] strArray = string.Format("{0}", tag["TableIDs"]).Split(new char[1]
                    {
            ','
                    }, StringSplitOptions.RemoveEmptyEntries);

                    if (di != null && di.Rows.Count > 0)
                    {

                        System.Data.DataRow[] rowArray1 = di.Select(string.Format("CustomerOrderID='{0}'", tag["CustomerOrderID"]));

                        if (rowArray1 != null && rowArray1.Length > 0)
                        {
                            foreach (System.Data.DataRow row in rowArray1)
                            {
                                Product product = new Product().Get(Convert.ToInt32(row["ProductID"]));

                                if (product != null)
                                {
                                    string optionStr = string.Format("{0}", row["Option"]);
                                    decimal qty = Convert.ToDecimal(row["Qty"]);
                                    App.AppPos.OrderProduct(ref order, product, qty);

                                    if (optionStr.Length > 0)
                                    {
                                        OptionItem option = new OptionItem();
                                        option.OptionItemName = optionStr;
                                        option.OptionItemID = 0;

                                        if (order.Items.Exists(d => d.ProductID == product.Id))
                                        {
                                            order.Items.Find(d => d.ProductID == product.Id).Options.Add(option);
                                        }
                                    }

                                    ProductPrice price = new ProductPrice(product);

                                    if (price.PriceTypeCount > 0)
                                    {
                                        order.Items[order.Items.Count - 1].PriceTypeID = Convert.ToInt32(row["PriceTypeID"]);
                                        order.Items[order.Items.Count - 1].UnitPrice = price.Price(Convert.ToInt32(row["PriceTypeID"]));
                                        order.Items[order.Items.Count - 1].CalculateSelf();
                                    }
                                }
                            }

                            int orderType = Convert.ToInt32(string.Format("0{0}", tag["CustomerOrderType"]));

                            if (orderType == 0)
                            {
                                order.OrderDispatchType = SalesOrderDispatchType.Phone;
                                order.OrderDispatchTypeID = 2;
                                order.Priority = string.Format("{0}-{1}", tag["OrderName"], tag["CustomerOrderID"]);
                                Customer customer = new Customer();
                                customer.CustomerAddress = new CustomerAddress();
                                customer.WxID = string.Format("{0}", tag["WxID"]);
                                customer.FirstName = string.Format("{0}", tag["CustomerName"]);
                                customer.Phone = string.Format("{0}", tag["CustomerPhone"]);
                                customer.CustomerAddress.Address1 = string.Format("{0}", tag["CustomerAddress"]);
                                customer.CustomerAddress.AddressPhone = customer.Phone;
                                order.Customer = customer;
                                order.CustomerID = customer.ID;
                            }
                            else
                            {
                                order.Priority = string.Format("{0}", tag["OrderName"]);
                            }

                            // This path asks for a WxID longer than 10 characters before the
                            // shared-prize lookup, where btnFinish_Click and btnOrder_Click use
                            // more than 5.
                            if (order.Customer.WxID.Length > 10 && order.PrizeAmount == 0)
                            {
                                Dictionary<string, string> sharePrize = App.BridaVo.GetSharePrize(order.Customer.WxID, tag["ServerID"].ToString());

                                if (sharePrize != null && sharePrize.Count > 0)
                                {
                                    int shareId = Convert.ToInt32(sharePrize["ShareID"]);
                                    int productId = Convert.ToInt32(sharePrize["ProductID"]);
                                    string productName = sharePrize["ProductName"];
                                    decimal productPrice = Convert.ToDecimal(sharePrize["Price"]);
                                    Product product = new Product().Get(productId);

                                    if (product != null)
                                    {
                                        SalesOrderItem orderItem = new SalesOrderItem(product);
                                        orderItem.WxID = order.Customer.WxID;
                                        orderItem.ProductName = productName;
                                        orderItem.UnitPrice = productPrice;
                                        orderItem.SalesAmount = productPrice;
                                        order.AddOrderItem(orderItem);
                                    }
                                    else
                                        Utility.WriteErrorLog(string.Format("奖品 {0}.￥{1} 不存在了", productName, productPrice), "SelectCustomer");
                                }
                            }

                            order.calculate();
                        }
                    }

                    // Status 8 is written and reported whenever the connection opens, since the
                    // result of Execute is not examined, and this comes before printing.
                    SqlServer db = new SqlServer(App.ConsoleTerminal.ConnectionString);

                    if (db.IsConn())
                    {
                        db.CmdText = "[dbo].[Reserve_ChangeStatus]";
                        db.Param("@Status", 8);
                        db.Param("@UpdateUserID", App.CurrentUser.Id);
                        db.Param("@CustomerOrderID", Convert.ToInt32(tag["CustomerOrderID"]));
                        db.Execute();
                        SendStatusToWx(tag, 8);
                    }

                    db.Dispose();
                    // The slip is printed from the rebuilt order, which has no items when no lines
                    // were found.
                    App.PrintEnginee.PrintByCustomer(order, defaultCashierPrinterMapping);
                    GetData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("打印失败了!" + ex.Message);
                }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Runs when btnPrint is clicked. Prints the kitchen list and sets status 2. Without a
            // kitchen printer nothing happens, and any exception is shown to the user.
            PrinterMapping defaultKitchenPrinterMapping = App.GetKitchecnPrinter();
            if (defaultKitchenPrinterMapping != null)
                try
                {
                    DataRow tag = (DataRow)btnEdit.Tag;
                    string valueFromConfig = Function.GetValueFromConfig(string.Format("OrderID.{0}", tag["CustomerOrderID"]));
                    if (valueFromConfig.Length != 17)
                        valueFromConfig = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    SalesOrder order = new SalesOrder(valueFromConfig);
                    order.NumberOfPeople = Convert.ToInt32(string.Format("0{0}", tag["People"]));
                    BELVANIA.Business.Table table = new BELVANIA.Business.Table();
                    table.Id = Convert.ToInt32(string.Format("0{0}", tag["ServerID"]));
                    table.CostCentreID = 1;
                    order.RelatedTable = table;
                    order.TableID = table.Id;
                    if (di != null && di.Rows.Count > 0)
                    {
                        DataRow[] rowArray = di.Select(string.Format("CustomerOrderID='{0}'", tag["CustomerOrderID"]));
                        if (rowArray != null && rowArray.Length > 0)
                        {
                            foreach (System.Data.DataRow row in rowArray)
                            {
                                Product product = new Product().Get(Convert.ToInt32(row["ProductID"]));
                                if (product != null)
                                {
                                    decimal qty = Convert.ToDecimal(row["Qty"]);
                                    App.AppPos.OrderProduct(ref order, product, qty);
                                    string optionStr = string.Format("{0}", row["Option"]);
                                    if (optionStr.Length > 0)
                                    {
                                        OptionItem option = new OptionItem();
                                        option.OptionItemName = optionStr;
                                        option.OptionItemID = 0;
                                        if (order.Items.Exists(new Predicate<SalesOrderItem>(d => d.ProductID == product.Id)))
                                        {
                                            order.Items.Find(new Predicate<SalesOrderItem>(d => d.ProductID == product.Id)).Options.Add(
                                                option);
                                        }
                                    }

                                    ProductPrice price = new ProductPrice(product);
                                    if (price.PriceTypeCount > 0)
                                    {
                                        order.Items[order.Items.Count - 1].PriceTypeID = Convert.ToInt32(
                                            row["PriceTypeID"]);
                                        order.Items[order.Items.Count - 1].UnitPrice = price.Price(
                                            Convert.ToInt32(row["PriceTypeID"]));
                                        order.Items[order.Items.Count - 1].CalculateSelf();
                                    }
                                }
                            }

                            // Totals are calculated before the dispatch type and Priority are set,
                            // and no customer or prize is attached for the kitchen list.
                            order.calculate();

                            int numArr1 = Convert.ToInt32(string.Format("0{0}", tag["CustomerOrderType"]));

                            if (numArr1 == 0)
                            {
                                order.OrderDispatchType = SalesOrderDispatchType.Phone;
                                order.OrderDispatchTypeID = 2;
                                order.Priority = string.Format("{0}-{1}", tag["OrderName"], tag["CustomerOrderID"]);
                            }
                            else
                            {
                                order.Priority = string.Format("{0}", tag["OrderName"]);
                            }
                        }
                    }

                    // Status 2 is written and reported whenever the connection opens, then the
                    // kitchen list is printed and the list reloaded.
                    SqlServer sqlServer = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (sqlServer.IsConn())
                    {
                        sqlServer.CmdText = "[dbo].[Reserve_ChangeStatus]";
                        sqlServer.Param("@Status", 2);
                        sqlServer.Param("@UpdateUserID", App.CurrentUser.Id);
                        sqlServer.Param("@CustomerOrderID", Convert.ToInt32(tag["CustomerOrderID"]));
                        sqlServer.Execute();
                        SendStatusToWx(tag, 2);
                    }
                    sqlServer.Dispose();
                    App.PrintEnginee.PrintByKitchenList(order, defaultKitchenPrinterMapping);
                    GetData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("发送失败了!" + ex.Message);
                }
        }

        /// <summary>
        /// Checking All Dates disables the picker and turns off the date filter in ShowParty; every
        /// filter change restarts at the first card.
        /// </summary>
        private void chkAllDate_CheckedChanged(object sender, EventArgs e)
        {
            this.datePicker.Enabled = !this.chkAllDate.Checked;
            this.CurIndex = 0;
            this.ShowParty();
        }

        private void cmbOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CurIndex = 0;
            this.ShowParty();
        }

        private void cmbTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CurIndex = 0;
            this.ShowParty();
        }

        /// <summary>
        /// Saves the row count so the constructor restores it next time, then redraws from the
        /// first card.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Function.SaveValueToConfig("PartyList.RowCount", this.comRow.Text);
            this.CurIndex = 0;
            this.ShowParty();
        }

        /// <summary>
        /// Saves the column count for the constructor to restore, then redraws from the first card.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Function.SaveValueToConfig("PartyList.ColCount", this.comCol.Text);
            this.CurIndex = 0;
            this.ShowParty();
        }

        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            this.CurIndex = 0;
            this.ShowParty();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disables every selection-dependent button until a card is clicked, then loads the data.
        /// </summary>
        private void FrmAycePartySize_Load(object sender, EventArgs e)
        {
            this.btnEdit.Enabled = false;
            this.btnCancel.Enabled = false;
            this.btnFinish.Enabled = false;
            this.btnPrint.Enabled = false;
            this.btnSend.Enabled = false;
            this.btnOrder.Enabled = false;
            this.btnComfirm.Enabled = false;
            this.CurIndex = 0;
            this.GetData();
        }

        /// <summary>
        /// Builds one card's text: title and status, source, salesperson and contact, then delivery
        /// and payment details for type 0 or dining and booking times for other types. Party size,
        /// tables, note and the order's lines from di follow. Status, FormType and PayType index
        /// lookup arrays directly.
        /// </summary>
        private string GetText(DataRow row, DataTable di)
        {
            StringBuilder builder = new StringBuilder();
            int num = Convert.ToInt32(row["Status"]);
            int num2 = Convert.ToInt32(string.Format("0{0}", row["CustomerOrderType"]));
            if (num2 == 0)
            {
                builder.AppendFormat("{0}-{1}", row["OrderName"], row["ServerID"]);
            }
            else
            {
                builder.AppendFormat("{0}", row["OrderName"]);
            }
            if (num2 == 0)
            {
                // Type 0 orders name their status from PhoneOrder.Status0 and other types from
                // Status1, both indexed by Status.
                builder.AppendLine(string.Format("       状态：{0}", PhoneOrder.Status0[num]));
            }
            else
            {
                builder.AppendLine(string.Format("       状态：{0}", PhoneOrder.Status1[num]));
            }
            builder.AppendLine();
            int index = Convert.ToInt32(string.Format("0{0}", row["FormType"]));
            builder.AppendLine(string.Format("订单来源：{0}", PhoneOrder.FormType[index]));
            string s = string.Format("{0}", row["SalesUserID"]);
            int result = 0;
            if (int.TryParse(s, out result) && (result > 0))
            {
                User user = User.Get(result);
                if (user != null)
                {
                    builder.AppendLine(string.Format("　销售员：{0}", user.FullName));
                }
            }
            if (string.Format("{0}", row["CustomerName"]).Length > 0)
            {
                builder.AppendLine(string.Format("　联系人：{0}", row["CustomerName"]));
            }
            if (string.Format("{0}", row["CustomerPhone"]).Length > 0)
            {
                builder.AppendLine(string.Format("联系电话：{0}", row["CustomerPhone"]));
            }
            if (num2 == 0)
            {
                builder.AppendLine(string.Format("配送地址：{0}", row["CustomerAddress"]));
                builder.AppendLine(string.Format("下单时间：{0}", row["OrderDateTime"]));
                string str2 = string.Format("0{0}", row["PayType"]);
                string str3 = string.Format("0{0}", row["PayStatus"]);
                int num4 = 0;
                int.TryParse(str2, out num4);
                int num5 = 0;
                int.TryParse(str3, out num5);
                // PayType indexes this array, so 1 to 4 name a payment method and 0, which an
                // empty value also gives, shows nothing.
                string[] strArray = new string[] { "", "货到付款", "微信支付", "支付宝支付", "在线支付" };
                builder.AppendLine(string.Format("支付方式：{0}", strArray[num4]));
                builder.AppendLine(string.Format("支付状态：{0}", (num5 == 1) ? "已支付" : "未支付"));
            }
            else
            {
                builder.AppendLine(string.Format("就餐时间：{0}", row["OrderDateTime"]));
                builder.AppendLine(string.Format("预订时间：{0}", row["CreatedDate"]));
            }
            // Party size is shown only when present and above 0.
            if ((string.Format("{0}", row["People"]).Length > 0) && (Convert.ToInt32(string.Format("{0}", row["People"])) > 0))
            {
                builder.AppendLine(string.Format("就餐人数：{0}", row["People"]));
            }
            if (string.Format("{0}", row["TableNames"]).Length > 0)
            {
                builder.AppendLine(string.Format("预订餐台：{0}", row["TableNames"]));
            }
            if (string.Format("{0}", row["Note"]).Length > 0)
            {
                builder.AppendLine(string.Format("备注说明：{0}", row["Note"]));
            }
            if (di.Rows.Count > 0)
            {
                DataRow[] rowArray = di.Select(string.Format("CustomerOrderID='{0}'", row["CustomerOrderID"]));
                if ((rowArray != null) && (rowArray.Length > 0))
                {
                    builder.AppendLine();
                    builder.AppendLine("产品信息：");
                    foreach (DataRow row2 in rowArray)
                    {
                        Product product = new Product().Get(Convert.ToInt32(row2["ProductID"]));
                        if (product != null)
                        {
                            string str4 = string.Format("{0}", row2["Option"]);
                            if (str4.Length > 0)
                            {
                                str4 = string.Format("{0}#{1}", product.Name, str4);
                            }
                            else
                            {
                                str4 = product.Name;
                            }
                            builder.AppendLine(string.Format("   {0}{1} {2}", Convert.ToDouble(row2["Qty"]), product.UnitName, str4));
                        }
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reloads both tables and rebuilds the table filter; the redraw comes from setting
        /// cmbTables.SelectedIndex, which raises its handler. Selection buttons are disabled
        /// because the selected card is about to be replaced.
        /// </summary>
        private void GetData()
        {
            // Restores the current page start; it only survives when the load below does not run,
            // since a successful load resets it to 0.
            this.CurIndex = this.CurIndexFore;
            this.cmbTables.Items.Clear();
            this.btnEdit.Enabled = false;
            this.btnCancel.Enabled = false;
            this.btnFinish.Enabled = false;
            this.btnPrint.Enabled = false;
            this.btnSend.Enabled = false;
            this.btnOrder.Enabled = false;
            this.btnComfirm.Enabled = false;
            if ((App.ConsoleTerminal != null) && App.ConsoleTerminal.Connectable)
            {
                using (SqlServer db = new SqlServer(App.ConsoleTerminal.ConnectionString))
                {
                    if (db.IsConn())
                    {
                        // Tables[0] holds the order headers and Tables[1] their lines.
                        DataSet dataSet = db.GetDataSet("[dbo].[Reserve_GetOrderListByAll]");
                        dt = dataSet.Tables[0];
                        di = dataSet.Tables[1];
                        this.CurIndex = 0;

                        cmbTables.Items.Add("全部");
                        var AllTables = new List<string>();
                        var tableArray = dt.Select();

                        foreach (DataRow row in tableArray)
                        {
                            // Table names are split on commas and spaces, and each distinct name
                            // is added once after the "all" entry at index 0.
                            string tableIDs = string.Format("{0}", row["TableNames"]);

                            if (tableIDs.Length > 0)
                            {
                                var tableStr = tableIDs.Split(new char[] { ',', ' ' },
                                    StringSplitOptions.RemoveEmptyEntries);

                                foreach (var str in tableStr)
                                {
                                    if (!AllTables.Contains(str))
                                    {
                                        AllTables.Add(str);
                                        cmbTables.Items.Add(str);
                                    }
                                }
                            }
                        }

                        // Removing before adding keeps exactly one subscription across repeated
                        // loads; the designer never attaches this handler.
                        cmbTables.SelectedIndexChanged -= new EventHandler(cmbTables_SelectedIndexChanged);
                        cmbTables.SelectedIndexChanged += new EventHandler(cmbTables_SelectedIndexChanged);
                        // The items were just cleared, so moving from no selection to index 0
                        // always raises the handler, which resets to the first card and calls
                        // ShowParty.
                        cmbTables.SelectedIndex = 0;
                    }
                    db.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread started by SendStatusToWx: sends a GET to the given URL and
        /// reads the whole UTF-8 body without using it. Any failure is swallowed, and the reader
        /// and response are closed in finally.
        /// </summary>
        private void GetHtml(object url)
        {
            string str;
            StreamReader reader = null;
            WebResponse response = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)url);
                request.Method = "GET";
                response = request.GetResponse();
                reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                str = reader.ReadToEnd();
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// Maps Status to the same card colours ShowParty uses, by position: 0 white, 1 sky blue, 2
        /// green, 3 red, through to 9 empty.
        /// </summary>
        private Color GetBackColor(int status)
        {
            Color[] colorArray = new Color[] { Color.White, Color.SkyBlue, Color.Green, Color.Red, Color.LightGray, Color.Yellow, Color.YellowGreen, Color.Gray, Color.Orange, Color.Empty };
            return colorArray[status];
        }

        /// <summary>
        /// Designer layout; cmbTables gets its change handler later in GetData, and chkAllDate
        /// starts checked so no date filter applies at first.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmPartyList));
            this.btnClose = new Button();
            this.lblMsg = new Label();
            this.gbList = new GroupBox();
            this.label1 = new Label();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnCancel = new Button();
            this.btnHistory = new Button();
            this.btnFinish = new Button();
            this.btnPrint = new Button();
            this.comRow = new ComboBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.comCol = new ComboBox();
            this.btnForePage = new Button();
            this.btnNextPage = new Button();
            this.btnOrder = new Button();
            this.btnSend = new Button();
            this.btnComfirm = new Button();
            this.datePicker = new DateTimePicker();
            this.cmbTables = new ComboBox();
            this.lblTables = new Label();
            this.chkAllDate = new CheckBox();
            this.label4 = new Label();
            this.cmbOrderType = new ComboBox();
            base.SuspendLayout();
            manager.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            manager.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            manager.ApplyResources(this.gbList, "gbList");
            this.gbList.Name = "gbList";
            this.gbList.TabStop = false;
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            manager.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            manager.ApplyResources(this.btnHistory, "btnHistory");
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.UseVisualStyleBackColor = true;
            this.btnHistory.Click += new EventHandler(this.btnHistory_Click);
            manager.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            manager.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnSend_Click);
            manager.ApplyResources(this.comRow, "comRow");
            this.comRow.FormattingEnabled = true;
            this.comRow.Items.AddRange(new object[] { manager.GetString("comRow.Items"), manager.GetString("comRow.Items1"), manager.GetString("comRow.Items2"), manager.GetString("comRow.Items3") });
            this.comRow.Name = "comRow";
            this.comRow.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            manager.ApplyResources(this.comCol, "comCol");
            this.comCol.FormattingEnabled = true;
            this.comCol.Items.AddRange(new object[] { manager.GetString("comCol.Items"), manager.GetString("comCol.Items1"), manager.GetString("comCol.Items2"), manager.GetString("comCol.Items3") });
            this.comCol.Name = "comCol";
            this.comCol.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            manager.ApplyResources(this.btnForePage, "btnForePage");
            this.btnForePage.Name = "btnForePage";
            this.btnForePage.UseVisualStyleBackColor = true;
            this.btnForePage.Click += new EventHandler(this.btnForePage_Click);
            manager.ApplyResources(this.btnNextPage, "btnNextPage");
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.UseVisualStyleBackColor = true;
            this.btnNextPage.Click += new EventHandler(this.btnNextPage_Click);
            manager.ApplyResources(this.btnOrder, "btnOrder");
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new EventHandler(this.btnOrder_Click);
            manager.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnPrint_Click);
            manager.ApplyResources(this.btnComfirm, "btnComfirm");
            this.btnComfirm.Name = "btnComfirm";
            this.btnComfirm.UseVisualStyleBackColor = true;
            this.btnComfirm.Click += new EventHandler(this.btnComfirm_Click);
            manager.ApplyResources(this.datePicker, "datePicker");
            this.datePicker.Name = "datePicker";
            this.datePicker.ValueChanged += new EventHandler(this.datePicker_ValueChanged);
            manager.ApplyResources(this.cmbTables, "cmbTables");
            this.cmbTables.FormattingEnabled = true;
            this.cmbTables.Name = "cmbTables";
            manager.ApplyResources(this.lblTables, "lblTables");
            this.lblTables.Name = "lblTables";
            manager.ApplyResources(this.chkAllDate, "chkAllDate");
            this.chkAllDate.Checked = true;
            this.chkAllDate.CheckState = CheckState.Checked;
            this.chkAllDate.Name = "chkAllDate";
            this.chkAllDate.UseVisualStyleBackColor = true;
            this.chkAllDate.CheckedChanged += new EventHandler(this.chkAllDate_CheckedChanged);
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            manager.ApplyResources(this.cmbOrderType, "cmbOrderType");
            this.cmbOrderType.FormattingEnabled = true;
            this.cmbOrderType.Items.AddRange(new object[] { manager.GetString("cmbOrderType.Items"), manager.GetString("cmbOrderType.Items1"), manager.GetString("cmbOrderType.Items2") });
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.SelectedIndexChanged += new EventHandler(this.cmbOrderType_SelectedIndexChanged);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.label4);
            base.Controls.Add(this.cmbOrderType);
            base.Controls.Add(this.chkAllDate);
            base.Controls.Add(this.lblTables);
            base.Controls.Add(this.cmbTables);
            base.Controls.Add(this.datePicker);
            base.Controls.Add(this.btnComfirm);
            base.Controls.Add(this.btnSend);
            base.Controls.Add(this.btnOrder);
            base.Controls.Add(this.btnNextPage);
            base.Controls.Add(this.btnForePage);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.comCol);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.comRow);
            base.Controls.Add(this.btnPrint);
            base.Controls.Add(this.btnFinish);
            base.Controls.Add(this.btnHistory);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnEdit);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.lblMsg);
            base.Controls.Add(this.gbList);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmPartyList";
            base.ShowInTaskbar = false;
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.FrmAycePartySize_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Selects a card: gives the previous card back its colour, stores the new row in
        /// btnEdit.Tag and btnCancel.Tag, highlights the card, and enables actions by status and
        /// order type.
        /// </summary>
        private void lbl_Click(object sender, EventArgs e)
        {
            if (selectLbl != null)
            {
                selectLbl.ForeColor = Color.Black;
                // btnEdit.Tag still holds the previous row here, so the old card regains its own
                // status colour; the Tag must be replaced only after this step.
                int status = Convert.ToInt32(((DataRow)btnEdit.Tag)["Status"]);
                selectLbl.BackColor = GetBackColor(status);
            }
            btnEdit.Tag = ((Control)sender).Tag;
            btnCancel.Tag = ((Control)sender).Tag;
            selectLbl = (Label)sender;
            selectLbl.BackColor = Color.Blue;
            selectLbl.ForeColor = Color.White;
            int num = Convert.ToInt32(((DataRow)btnEdit.Tag)["Status"]);
            int num2 = Convert.ToInt32(((DataRow)btnEdit.Tag)["CustomerOrderType"]);
            btnEdit.Enabled = (((num == 0) || (num == 1)));
            // For type 0, btnPrint (kitchen list) is allowed at status 0 to 2 and btnSend
            // (customer slip) at 1 and 2; types 1 and 2 use btnOrder instead, and other types
            // leave these three as they were.
            if (num2 == 0)
            {
                btnPrint.Enabled = ((num == 0) || (num == 1) || (num == 2));
                btnSend.Enabled = ((num == 1) || (num == 2));
                btnOrder.Enabled = false;
            }
            else if ((num2 == 1) || (num2 == 2))
            {
                btnPrint.Enabled = false;
                btnSend.Enabled = false;
                btnOrder.Enabled = true;
            }
            // Cancel covers status 0, 1, 2 and 8, Finish 2 and 8, and Confirm only 0.
            btnCancel.Enabled = ((num == 0) || (num == 1) || (num == 2) || (num == 8));
            btnFinish.Enabled = (((num == 2) || (num == 8)));
            btnComfirm.Enabled = (num == 0);
        }

        /// <summary>
        /// Reports a status change when the row has a Wxid longer than 3 characters and a ServerID.
        /// The request carries the store code, ServerID and status, and runs on a new thread so the
        /// UI does not wait for the response.
        /// </summary>
        private void SendStatusToWx(DataRow _row, int Status)
        {
            string wxId = string.Format("{0}", _row["Wxid"]);
            string serverId = string.Format("{0}", _row["ServerID"]);
            if ((wxId.Length > 3) && (serverId.Length > 0))
            {
                string url = string.Format("http://wx.orders.example/shop/wx/statusmsg.aspx?storecode={0}&MsgType=3&DoType=1&ServerID={1}&Status={2}", App.CurrentStore.StoreCode, serverId, Status);
                new Thread(new ParameterizedThreadStart(this.GetHtml)).Start(url);
            }
        }

        /// <summary>
        /// Filters dt, then lays out one page of cards starting at CurIndex, filling each row left
        /// to right before moving down, and sets the paging buttons.
        /// </summary>
        private void ShowParty()
        {
            // Nothing can be drawn before the first successful load.
            if ((this.dt == null) || (this.di == null))
            {
                return;
            }
            this.gbList.Controls.Clear();
            // Records where this page starts so GetData can restore it.
            this.CurIndexFore = this.CurIndex;
            int orderType = this.cmbOrderType.SelectedIndex;
            int rowCount = Convert.ToInt32(this.comRow.Text);
            int colCount = Convert.ToInt32(this.comCol.Text);
            int rowIndex = 0;
            int colIndex = 0;
            DataRow[] rows = this.dt.Select();
            List<DataRow> list = new List<DataRow>();
            // The fast path copies every row when no date, table or type filter is active.
            if (this.chkAllDate.Checked && (this.cmbTables.SelectedIndex <= 0) && (orderType == 0))
            {
                list = rows.ToList<DataRow>();
            }
            else
            {
                bool filterTable = this.cmbTables.SelectedIndex > 0;
                bool filterDate = !this.chkAllDate.Checked;
                for (int i = 0; i < rows.Length; i++)
                {
                    int customerOrderType = Convert.ToInt32(string.Format("0{0}", rows[i]["CustomerOrderType"]));
                    // Order-type index 0 means all, and index n keeps rows whose CustomerOrderType
                    // is n - 1, so index 2 keeps type 1.
                    if ((orderType > 0) && (customerOrderType != (orderType - 1)))
                    {
                        continue;
                    }
                    // The table filter applies only to "all" and to type 1, and rows with no table
                    // names are dropped while a table is selected.
                    if (((orderType == 0) || (orderType == 2)) && filterTable)
                    {
                        string tableNames = string.Format("{0}", rows[i]["TableNames"]).Replace(" ", ",");
                        if (tableNames.Length > 0)
                        {
                            // Spaces become commas and the list is wrapped in commas so only whole
                            // names match: "A1 A12" becomes ",A1,A12,", which contains ",A1," but
                            // not ",A2,".
                            if (string.Format(",{0},", tableNames).IndexOf("," + this.cmbTables.Text + ",") < 0)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Rows with an empty OrderDateTime pass the date filter; all others must fall
                    // on the picker's date.
                    if (filterDate && (string.Format("{0}", rows[i]["OrderDateTime"]).Length > 0))
                    {
                        if (Convert.ToDateTime(string.Format("{0}", rows[i]["OrderDateTime"])).Date != this.datePicker.Value.Date)
                        {
                            continue;
                        }
                    }
                    list.Add(rows[i]);
                }
            }
            int count = list.Count;
            int width = this.gbList.Width - 30;
            int height = this.gbList.Height - 40;
            // Cards split the group box minus margins, so a 930-pixel box with 3 columns gives
            // 300-pixel cards, with the 5-pixel gap added on top.
            int lblWidth = width / colCount;
            int lblHeight = height / rowCount;
            int x = 10;
            int y = 20;
            int gap = 5;
            Color[] colorArray = new Color[] { Color.White, Color.SkyBlue, Color.Green, Color.Red, Color.LightGray, Color.Yellow, Color.YellowGreen, Color.Gray, Color.Orange, Color.Empty };
            // Drawing stops at the end of the filtered list or once rowIndex reaches rowCount;
            // colIndex wraps to 0 after each full row.
            while ((this.CurIndex < count) && (rowIndex < rowCount) && (colIndex < colCount))
            {
                Label lbl = new Label();
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.Text = this.GetText(list[this.CurIndex], this.di);
                lbl.Tag = list[this.CurIndex];
                lbl.Size = new Size(lblWidth, lblHeight);
                lbl.Location = new Point(x, y);
                lbl.Click += new EventHandler(this.lbl_Click);
                this.gbList.Controls.Add(lbl);
                int status = Convert.ToInt32(list[this.CurIndex]["Status"]);
                // Status indexes the colour array directly.
                lbl.BackColor = colorArray[status];
                x += lblWidth + gap;
                this.CurIndex++;
                colIndex++;
                if (colIndex == colCount)
                {
                    x = 10;
                    y += lblHeight + gap;
                    rowIndex++;
                    colIndex = 0;
                }
            }
            // Next is enabled while filtered rows remain past this page, and Previous once
            // CurIndex has passed a full page, e.g. 6 or more for 2 by 3.
            this.btnNextPage.Enabled = this.CurIndex < count;
            this.btnForePage.Enabled = this.CurIndex >= (rowCount * colCount);
        }

        /// <summary>
        /// Every tick reloads the data, which sends the grid back to the first card.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.GetData();
        }
    }
}
