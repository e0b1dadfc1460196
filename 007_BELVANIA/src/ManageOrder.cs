/*
 * Shows one sales order in a borderless window and offers three actions on it: reopening a settled
 * check, bringing a cancelled order back onto a free table, and refunding. The constructor keeps
 * the passed order; Load reloads it with details from the console terminal, and the action
 * handlers then work on the shared order field, which a dine-in reopen may replace with the copy
 * found on another terminal. Each action first runs CheckPermission, which may swap
 * Program.FrmMain.ManageUser for an authorising user whose Id is then used in calls and audit
 * logs. After a change the order's start date is written to config under SyncSaleLastDateTime and
 * DialogResult is set to OK.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using BELVANIA.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.POS;

namespace BELVANIA
{
    public partial class ManageOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by all handlers; ShowOrder replaces it with a fresh copy and a dine-in reopen
        /// replaces it with the copy read from a terminal, so it can become null after a failed
        /// lookup.
        /// </summary>
        SalesOrder order = null;

        public ManageOrder(SalesOrder Order)
        {
            InitializeComponent();

            Language.Set(this);

            order = Order;
        }

        private void ManageOrder_Load(object sender, EventArgs e)
        {
            ShowOrder();
        }

        private void ShowOrder()
        {
            # region 显示本订单的总情况
            TextBox txtOrder = txtOrderRemote;
            // Reloads from the console terminal by the Id of the order that was passed in, so the
            // text and the button flags below reflect the stored state rather than the caller's
            // copy.
            order = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, order.Id);
            if (order == null)
            {
                App.POSError(Language.Get("Readtheorderdataerror", "Read the order data error."));
                // Setting DialogResult during Load closes the form when it is shown as a dialog,
                // so the user never sees an empty order.
                DialogResult = DialogResult.Cancel;
                return;
            }

            btnRefund.Enabled = order.FlagOrderSettled;
            // Reopen is also enabled for a FlagBeDeleted order because its handler forwards such
            // orders to undo cancel, and that is the only route there, since the undo-cancel
            // button is hidden on the next line.
            btnReopenCheck.Enabled = order.FlagOrderSettled || order.FlagBeDeleted;
            btnUndoCancel.Visible = false;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Language.Get("Order", "Order#") + ": " + order.ShortID);
            if (order.Cashier != null)
                sb.AppendLine("操作员: " + order.Cashier.FullName);

            TimeSpan ts = DateTime.Now.Subtract(order.OrderEndDateTime);
            int Elapsed = Convert.ToInt32(ts.TotalMinutes);
            sb.AppendLine(Language.Get("StartTime", "StartTime") + ": " + order.OrderStartDateTime.ToLongTimeString());
            sb.AppendLine(Language.Get("EndTime", "EndTime") + ": " + order.OrderEndDateTime.ToLongTimeString());
            sb.AppendLine(Language.Get("Total", "Total") + ": " + order.ShowTotalReceived.ToString("0.00"));
            sb.AppendLine();
            for (int i = 0; i < order.Items.Count; i++)
            {
                // PadRight(3) gives quantities a fixed column of three characters, so "2" becomes
                // "2  " before the product name; a longer quantity pushes the name to the right.
                sb.AppendLine(order.Items[i].QuantityForShow.PadRight(3) + order.Items[i].ProductName);
            }
            #endregion
            txtOrder.Text = sb.ToString();
        }

        //Reopen Check
        private void btnReopenCheck_Click(object sender, EventArgs e)
        {
            if (order == null)
                return;
            // Deleted orders are not reopened but brought back through the undo-cancel flow, which
            // runs its own permission check.
            if (order.FlagBeDeleted)
            {
                btnUndoCancel_Click(sender, e);
                return;
            }
            if (!CheckPermission("ReOpen Check"))
                return;

            // Compares the logged-in user rather than the authorising ManageUser, so only the
            // order's cashier can reopen it even when another user has authorised.
            if (App.CurrentUser.Id != order.CashierID)
            {
                string ErrMessage = "你不是本单结帐人，不能还原。";
                // Looks in the cached user list first and falls back to loading the user by Id; if
                // neither finds one, the message is shown without a contact name.
                User cashier = App.Users.ContainsKey(order.CashierID) ? App.Users[order.CashierID] : null;
                if (cashier == null)
                {
                    cashier = User.Get(order.CashierID);
                }
                if (cashier != null)
                {
                    ErrMessage += "如需还原请与" + cashier.FullName + "联系";
                }
                App.POSInfo(ErrMessage);
                return;
            }
            try
            {
                if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
                {
                    App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                    return;
                }

                // The reopen calls run as the authorising user when CheckPermission set one,
                // otherwise as the current user.
                int userid = Program.FrmMain.ManageUser != null ? Program.FrmMain.ManageUser.Id : App.CurrentUser.Id;

                //判断是否是外卖单或快速订单
                if (order.OrderDispatchType == SalesOrderDispatchType.TakeOutOrder
                 || order.OrderDispatchType == SalesOrderDispatchType.QuickOrder)
                {
                    // Background processing is paused around the reopen and restarted after it,
                    // whether or not it succeeds; the catch below restarts it if an exception is
                    // thrown.
                    Program.FrmMain.StopBackgroundProcess("ManageOrder.ReopenCheck");
                    // Only a return of 1 counts as success; any other value returns without a
                    // message and without setting OK.
                    if (BELVANIA.Instruction.Order.ReOpenCheckTakeOutOrder(userid, order) == 1)
                    {
                        App.POSInfo(Language.Get("OrderReopenCheckSuccessfully", "Order reopen check successfully."));
                        AuditLog.AuditLog frm = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ReopenCheck, Program.FrmMain.ManageUser.Id, order.ShortID, order.Id, Guid.Empty, order.TotalAmount);
                        frm.ShowDialog();
                        frm.Dispose();
                        DialogResult = DialogResult.OK;
                    }
                    Program.FrmMain.StartBackgroundProcess();
                    return;
                }

                // The original table is read before the search so the occupied-table record and
                // the error messages can name it.
                Table table = new Table().Get(order.TableID);//原桌

                string OrderId = order.Id;
                int ret = 0;
                // Terminals are tried in the returned order and the search stops at the first one
                // holding the order; if every lookup returns null, order ends up null and ret
                // stays 0, which selects the connection error below.
                List<string> terms = App.POS.GetTerminalNumbers(6);
                foreach (string term in terms)
                {
                    order = new SalesOrder().GetSalesOrderAndDetailsByID(term, OrderId);
                    if (order != null)
                    {
                        // Records where the data was found, sends the result to the console
                        // terminal and marks this terminal as the originator.
                        order.DataTerminal = term;
                        order.TargetTerminal = App.ConsoleTerminal.TerminalNumber;//发送目的地，主POS
                        order.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        UsedTable myTable = new UsedTable(table.Id, TableStaus.Occupied, term, order.Id);
                        myTable.FlagPrinted = false;

                        Program.FrmMain.StopBackgroundProcess("ManageOrder.ReopenCheck");
                        #region 被动方（这里是提交对象，ICserver）执行
                        // The first call goes to order.Server; only if it succeeds is the table
                        // marked occupied and the same reopen repeated against the console
                        // terminal, whose result is not checked.
                        bool ret1 = order.ReOpenCheck(userid, order.Id, order.Server);
                        #endregion

                        #region 主动方（发起订单对象）执行
                        if (ret1)
                        {
                            App.CurrentHandleSalesOrder = order;
                            App.AppPos.SaveTableStatus(myTable);

                            order.ReOpenCheck(userid, order.Id, App.ConsoleTerminal.TerminalNumber);
                            ret = 1;

                            #region 如果结算方式包含了折让类型（15），那么要执行refund操作
                            // Runs once per settlement, so an order with two type-15 settlements
                            // makes two refund calls.
                            foreach (Settlement sett in order.Settlements)
                            {
                                if (sett.SettlementTypeID == 15)
                                {
                                    BELVANIA.Instruction.Order.refund(sett);
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            ret = -1;
                        }
                        #endregion
                        Program.FrmMain.StartBackgroundProcess();
                        // Ends the search after the first terminal holding the order, whether its
                        // reopen succeeded or not.
                        break;
                    }
                }

                // ret is 1 on success, -1 when the first reopen call failed, and 0 when no
                // terminal returned the order.
                switch (ret)
                {
                    case -1:
                        # region 错误提示
                        App.POSError(string.Format(
                                Language.Get("TableIsBeingOccupiedOrderCannotBeBroughtBack", "Table {0} is being Occupied, Order {1} cannot be brought back."),
                                table.Name, order, OrderId));
                        # endregion
                        break;
                    case 0:
                        # region 错误提示
                        App.POSError(string.Format(
                                Language.Get("CannotConnectToTheOrderTerminalOrderCannotBeBroughtBack", "Cannot connect to the order terminal, Order {1} cannot be brought back."),
                                table.Name, order, OrderId));
                        # endregion
                        break;

                    case 1:
                        # region 操作日志记录
                        // ManageUser is set here because CheckPermission returns true only when it
                        // is non-null.
                        AuditLog.AuditLog frm = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ReopenCheck, Program.FrmMain.ManageUser.Id, order.ShortID, order.Id, Guid.Empty, order.TotalAmount);
                        frm.ShowDialog();
                        frm.Dispose();
                        DialogResult = DialogResult.OK;
                        break;
                        # endregion
                }
            }
            catch (Exception ex)
            {
                App.POSError("Reopen check Failed...Please waite a minute and try again.    ERR:" + ex.Message);
                // Restarted here as well, since an exception may leave background processing
                // stopped.
                Program.FrmMain.StartBackgroundProcess();
            }
            // Runs after the failure cases and after the catch whenever order is still set; only
            // the early returns inside the try skip it.
            if (order != null)
                FloorPlan.Commom.Function.SaveValueToConfig(
                    "SyncSaleLastDateTime",
                    order.OrderStartDateTime.ToString("yyyy-MM-dd"));
        }

        //Undo Cancel Order
        private void btnUndoCancel_Click(object sender, EventArgs e)
        {
            // Reached directly only from reopen for deleted orders, because ShowOrder hides this
            // button.
            if (!CheckPermission("Undo CancelOrder"))
                return;

            try
            {
                Table newTable = null;
                // 选择一张空闲餐桌
                BELVANIA.Forms.POS.FrmSelectTable frm = new FrmSelectTable(null);
                // Cancelling the table picker, or getting no table back from it, leaves the order
                // untouched.
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    frm.Dispose();
                    return;
                }
                newTable = frm.SelectTable;
                frm.Dispose();
                if (newTable == null)
                {
                    return; //拒绝带回
                }

                //做带回订单处理
                //检查选的桌子是否已被占用，如已被占用则不放行。
                if (new UsedTable().Get(newTable.Id) != null)
                {
                    // A table that already has a used-table record refuses the bring-back.
                    App.POSError(string.Format(
                               Language.Get("TableIsBeingOccupiedOrderCannotBeBroughtBack", "Table {0} is being Occupied, Order {1} cannot be brought back."),
                               newTable.Name, order.Id));
                    return;
                }
                string targetTerminal = string.Empty;
                // When the order's terminal number is empty or equals the console's, terminals are
                // probed with a header-only lookup and the first one that has the order is used;
                // otherwise the stored terminal number is used as it is.
                if (order.TerminalNumber == string.Empty || order.TerminalNumber.Length < 1 || order.TerminalNumber == App.ConsoleTerminal.TerminalNumber)
                {
                    List<string> terms = App.POS.GetTerminalNumbers(6);
                    foreach (string term in terms)
                    {
                        SalesOrder so = new SalesOrder().GetSalesOrderNonDetailsByID(term, order.Id);
                        if (so != null)
                        {
                            targetTerminal = term;
                            break;
                        }
                    }
                }
                else
                    targetTerminal = order.TerminalNumber;
                if (targetTerminal == string.Empty)
                {
                    App.POSError(Language.Get("CannotConnectToOrderTerminal", "Cannot connect to the order terminal,the order cannot be brought back."));
                    return;
                }
                // Both fields point at the terminal found, so the table record below also goes
                // there.
                order.TerminalNumber = targetTerminal;
                order.Server = targetTerminal;

                int ret = 0;
                // UndoCancel goes to the console when it is reachable, and also to the target when
                // that is a different terminal; ret counts successes. For example, a target of T2
                // with a reachable console gives two calls and a ret of 0, 1 or 2, while a target
                // equal to the console gives one call.
                if (App.ConsoleTerminal != null
                   && App.ConsoleTerminal.Connectable)
                {
                    bool bg = order.UndoCancel(order.Id, newTable.Id, Program.FrmMain.ManageUser.Id, "UndoCancelOrder", App.ConsoleTerminal.TerminalNumber);
                    if (bg) ret++;
                }
                if (App.ConsoleTerminal == null || targetTerminal != App.ConsoleTerminal.TerminalNumber)
                {
                    bool bg = order.UndoCancel(order.Id, newTable.Id, Program.FrmMain.ManageUser.Id, "UndoCancelOrder", targetTerminal);
                    if (bg) ret++;
                }
                // One success is enough to mark the chosen table occupied on the target terminal.
                if (ret > 0)
                {
                    UsedTable myTable = new UsedTable(newTable.Id, TableStaus.Occupied, targetTerminal, order.Id);
                    myTable.FlagPrinted = false;

                    App.AppPos.SaveTableStatus(myTable);
                }

                if (ret > 0 && order != null)
                {
                    FloorPlan.Commom.Function.SaveValueToConfig(
                    "SyncSaleLastDateTime",
                    order.OrderStartDateTime.ToString("yyyy-MM-dd"));

                    App.CurrentHandleSalesOrder = order;
                    BELVANIA.AuditLog.AuditLog auditLog = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.UndoCancelOrder, Program.FrmMain.ManageUser.Id, order.ShortID, order.Id, Guid.Empty, order.TotalAmount);
                    auditLog.ShowDialog();
                    auditLog.Dispose();
                    // Replaces the Cancel result the designer gives the button, so the caller sees
                    // that the order changed.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                App.POSError("Bring Back Failed...Please waite a minute and try again.    ERR:" + ex.Message);
            }
        }

        //Refund
        private void btnRefound_Click(object sender, EventArgs e)
        {
            if (!CheckPermission("Refund")) return;
            BELVANIA.Forms.FrmRefund frm = new FrmRefund(order);
            // Only an OK from the refund dialog records the date and reports OK; the dialog is
            // disposed either way.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                FloorPlan.Commom.Function.SaveValueToConfig(
                    "SyncSaleLastDateTime",
                    order.OrderStartDateTime.ToString("yyyy-MM-dd"));
                DialogResult = DialogResult.OK;
            }
            frm.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns true only when ManageUser ends up non-null. If the current user lacks the
        /// permission, a user is asked for through FrmOperationAuth and stored; if the current user
        /// has it, ManageUser is left as it was.
        /// </summary>
        private bool CheckPermission(string PermissionName)
        {
            //由收银员级别的用户输入密码授权执行
            if (!App.HasPermission(PermissionName, PermissionType.Customer))
            {
                Program.FrmMain.ManageUser = Forms.FrmOperationAuth.GetUser(PermissionName);
            }
            if (Program.FrmMain.ManageUser == null)
            {
                // On failure ManageUser is reset to the current user, so later reads of its Id do
                // not find null.
                Program.FrmMain.ManageUser = App.CurrentUser;
                return false;
            }
            return true;
        }
    }
}
