/*
 * Lists phone reservations for a date range and lets staff change, cancel or open them in the POS
 * through the grid's context menu. A date picker change runs Phone_GetCateList, which refills
 * three cached DataTables (orders, items, users) from a stored procedure. Phone_ShowOrders then
 * rebuilds the grid from those tables, joining items and users to each order by CustomerOrderID
 * and tagging each row with its order DataRow. The menu handler reads that tag back, finds the
 * related rows in the same cached tables, opens a dialog, and writes through the shared PhoneOrder
 * instance. After any write it calls both methods again, in that order, because Phone_ShowOrders
 * only reads the cache.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Customers;
using BELVANIA.POS;
using BELVANIA.Phone;
using BELVANIA.QuickMeal;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;

namespace BELVANIA
{
    public partial class frmPhoneReservationList : Form
    {
        public frmPhoneReservationList()
        {
            InitializeComponent();
            Language.Set(this);
        }

        SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Every save, status change and cancel made from the menu goes through this one instance.
        /// </summary>
        Phone.PhoneOrder po = new PhoneOrder();

        /// <summary>
        /// Order header rows from the first result table. The table is replaced on each load and
        /// starts empty, so building the grid before any load adds no rows.
        /// </summary>
        private DataTable dtOrders = new DataTable();
        /// <summary>
        /// Item rows from the second result table. They are matched to orders by CustomerOrderID
        /// both for the grid text and for the edit dialogs.
        /// </summary>
        private DataTable dtItems = new DataTable();
        /// <summary>
        /// User rows from the third result table, matched to orders the same way as the items.
        /// </summary>
        private DataTable dtUsers = new DataTable();

        /// <summary>
        /// dtpForm is set before the handlers are attached, so that assignment starts no query.
        /// dtpTo is set after them, and moving it three days ahead changes its value, so its
        /// handler does the first load. Example: opened on the 10th, the list covers the 10th to
        /// the 13th.
        /// </summary>
        private void frmPhoneReservation_Load(object sender, EventArgs e)
        {
            dtpForm.Value = DateTime.Now;

            dtpTo.ValueChanged += new EventHandler(dtpTo_ValueChanged);
            dtpForm.ValueChanged += new EventHandler(dtpForm_ValueChanged);
            dtpTo.Value = DateTime.Now.AddDays(3);

            contextMenuStripRes.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuStripRes_ItemClicked);//右键菜单的处理
            // Mono's grid opens no row's own menu on a right click, only the grid's: the grid carries the rows' menu too.
            dgvOrders.ContextMenuStrip = contextMenuStripRes;
            this.Size = new System.Drawing.Size(1024, 768);
        }

        /// <summary>
        /// Only the Date parts of the pickers are sent: pickers showing 14:30 on the 1st and 09:00
        /// on the 4th both pass midnight. The connection goes back to the pool before the result is
        /// checked. If no connection is returned, or too few tables come back, the cached tables
        /// keep their earlier contents.
        /// </summary>
        private void Phone_GetCateList()
        {
            SqlServer sqlHelper = new SqlServer();
            SqlConnection myConn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "ShowCateList");
            if (myConn != null)
            {
                sqlHelper.Connection = myConn;

                sqlHelper.CmdText = "[dbo].[Reserve_GetOrderList]";

                sqlHelper.Param("@StartTime", dtpForm.Value.Date);
                sqlHelper.Param("@ToTime", dtpTo.Value.Date);

                DataSet ds = sqlHelper.GetDataSet();

                ConnectionPool.ConnectionPool.Close(myConn);

                if (ds != null && ds.Tables != null && ds.Tables.Count > 1)
                {
                    dtOrders = ds.Tables[0];
                    dtItems = ds.Tables[1];
                    dtUsers = ds.Tables[2];
                }
            } 
        }

        /// <summary>
        /// Clears the grid and adds one row per cached order, with no database access. Both colour
        /// arrays are indexed by the status code, so each row's status, after the overdue override
        /// below, must lie in 0 to 8.
        /// </summary>
        private void Phone_ShowOrders()
        {
            this.dgvOrders.Rows.Clear();
            var colors = new System.Drawing.Color[] { 
                Color.White, Color.Green, Color.YellowGreen, Color.Orange, Color.LightGray, Color.Pink, Color.Gray, Color.LightPink, Color.Red
            };
            var fontColors = new System.Drawing.Color[] { 
                Color.Black, Color.White, Color.Black, Color.White, Color.Black, Color.Black, Color.Black, Color.Black, Color.White
            };

            foreach (DataRow dr in dtOrders.Select())
            {
                // CustomerOrderID is compared as a quoted string in the DataTable filter
                // expression. The same lookup is repeated in the menu handler.
                var sh1 = this.dtItems.Select(string.Format("CustomerOrderID='{0}'", dr["CustomerOrderID"]));
                var sh2 = this.dtUsers.Select(string.Format("CustomerOrderID='{0}'", dr["CustomerOrderID"]));

                int status = Convert.ToInt32(dr["Status"]);
                int fromType = Convert.ToInt32(dr["FormType"]);

                // The text is read before the overdue override below, so an overdue row keeps its
                // stored status text and only its colours change.
                string statusText = PhoneOrder.Status1[status];

                //短信通知新增状态为：已提醒
                bool flagSmsAlart = false;
                // The field is formatted with a trailing space before parsing, and bool.TryParse
                // ignores surrounding whitespace. A DBNull value formats to a lone space, which
                // does not parse, so the status text stays as it was.
                if (bool.TryParse(string.Format("{0} ", dr["FlagWarnBySms"]), out flagSmsAlart))
                {
                    if (flagSmsAlart)
                    {
                        statusText = "短信已提醒";
                    }
                }

                DateTime orderTime = Convert.ToDateTime(dr["OrderDateTime"]);

                string product = string.Empty;
                string user = string.Empty;
                // Pending or confirmed orders (0 or 2) whose time has passed take colour slot 6.
                // Example: status 2 with an order time of yesterday gives a Gray row with black
                // text instead of YellowGreen.
                if ((status == 0 || status == 2) && orderTime < DateTime.Now)
                {
                    status = 6;
                }

                // Names are concatenated, each followed by a space: two items "A" and "B" give "A
                // B ".
                if (sh1.Length > 0)
                {
                    foreach (var x in sh1)
                    {
                        product += string.Format("{0} ", x["ProductName"]);
                    }
                }

                if (sh2.Length > 0)
                {
                    foreach (var x in sh2)
                    {
                        user += string.Format("{0} ", x["UserName"]);
                    }
                }

                //客人名字与电话号码合并
                dgvOrders.Rows.Add(
                    string.Format("{0} {1}", dr["CustomerName"], dr["CustomerPhone"]),
                    orderTime.ToString("yyyy-MM-dd HH:mm"),
                    user,
                    product,
                    dr["Note"],
                    statusText,
                    PhoneOrder.FormType[fromType],
                    dr["CreatedDate"]);
                // The menu handler depends on this tag. It holds the source DataRow, so reloading
                // the tables leaves older rows pointing at replaced data until the grid is
                // rebuilt.
                this.dgvOrders.Rows[dgvOrders.Rows.Count - 1].Tag = dr;
                this.dgvOrders.Rows[dgvOrders.Rows.Count - 1].DefaultCellStyle.BackColor = (Color)colors.GetValue(status);
                this.dgvOrders.Rows[dgvOrders.Rows.Count - 1].DefaultCellStyle.ForeColor = (Color)fontColors.GetValue(status);
                this.dgvOrders.Rows[dgvOrders.Rows.Count - 1].Height = 30;

                this.dgvOrders.Rows[dgvOrders.Rows.Count - 1].ContextMenuStrip = contextMenuStripRes;
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Changing either end of the range reloads the cached tables and rebuilds the grid.
        /// </summary>
        private void dtpForm_ValueChanged(object sender, EventArgs e)
        {
            Phone_GetCateList();
            Phone_ShowOrders();
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            Phone_GetCateList();
            Phone_ShowOrders();
        }

        /// <summary>
        /// The list reloads after the modal dialog closes, whatever the user did in it.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            frmPhoneReservation frm = new frmPhoneReservation();
            frm.HiddenListButton();
            frm.ShowDialog();

            Phone_GetCateList();
            Phone_ShowOrders();
        }

        /// <summary>
        /// 弹出菜单的事件
        /// 关键点是CurrentRow，而不是SelectRows（当菜单处理完毕之后会被设置或清除）
        /// 注意：这里的当前行概念比焦点行多，它与选择的单元格无关，而是系统在当前上下文找到的一个行
        /// </summary>
        private void contextMenuStripRes_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            #region

            //可能的原因是右键单击的时候，行尚未被选择，于是右键的CurrentRow为空
            if (this.dgvOrders.CurrentRow == null || this.dgvOrders.CurrentRow.Tag == null) return;         

            // Cell values give only the display text, so the IDs and the raw status are read from
            // this tagged row instead.
            DataRow dr = (DataRow)dgvOrders.CurrentRow.Tag;

            int orderID = Convert.ToInt32(dr["CustomerOrderID"]);
            int status = Convert.ToInt32(dr["Status"]);

            // CustomerID is read as text and parsed into a Guid. A value that is not in Guid
            // format throws here, before any menu item is handled.
            Guid customerID = new Guid(dr["CustomerID"].ToString());

            switch (e.ClickedItem.Name)
            {
                // The edit cases share one rule: status 2 or 3 is refused, status 4 asks for
                // confirmation, and a saved change sets the status back to 1.
                case "toolStripMenuItemEditDatetime":
                    if (status == 2 || status == 3)
                    {
                        App.POSInfo("此预约已确认了，不能再改了！");
                        return;
                    }
                    if (status == 4)
                    {
                        if (!App.POSConfirm("此预约已取消了，你确定要修改吗？ 修改之后会重新启用！"))
                        {
                            return;
                        }
                    }
                    // Both ID lists stay empty arrays when the order has no matching rows. They
                    // are passed as strings to this dialog.
                    string[] uIDs = new string[] { };

                    DataRow[] rowSHU = dtUsers.Select(string.Format("CustomerOrderID='{0}'", orderID));
                    if (rowSHU.Length > 0)
                    {
                        uIDs = new string[rowSHU.Length];

                        for (int howSubscript = 0; howSubscript < rowSHU.Length; howSubscript++)
                        {
                            uIDs[howSubscript] = rowSHU[howSubscript]["UserID"].ToString();
                        }
                    }

                    string[] pIDs = new string[] { };
                    DataRow[] rowSHP = dtItems.Select(string.Format("CustomerOrderID='{0}'", orderID));
                    if (rowSHP.Length > 0)
                    {
                        pIDs = new string[rowSHP.Length];
                        for (int howSubscript = 0; howSubscript < rowSHP.Length; howSubscript++)
                        {
                            pIDs[howSubscript] = rowSHP[howSubscript]["ProductID"].ToString();
                        }
                    }

                    frmPhoneReservationDateTime frmPDateTime = new frmPhoneReservationDateTime();
                    frmPDateTime.UserIDs = uIDs;
                    frmPDateTime.ProductIDs = pIDs;
                    // The original time is parsed back from the minute-precision text in column 1,
                    // not taken from the DataRow.
                    frmPDateTime.OrderTime = Convert.ToDateTime(this.dgvOrders.CurrentRow.Cells[1].Value);
                    frmPDateTime.TitleText = this.dgvOrders.CurrentRow.Cells[0].Value.ToString();
                    frmPDateTime.ShowDialog();

                    //已修改
                    if (frmPDateTime.OrderTime != Convert.ToDateTime(this.dgvOrders.CurrentRow.Cells[1].Value))
                    {
                        this.dgvOrders.CurrentRow.Cells[1].Value = frmPDateTime.OrderTime.ToString("yyyy-MM-dd HH:mm");

                        // The header is saved with its stored creator, name, phone and note plus
                        // the new time. The status is then set to 1 under the current user. The
                        // reload rebuilds the grid, replacing the cell edit made just above.
                        po.SaveOrder(customerID, Convert.ToInt32(dr["CreatedUserID"].ToString()), dr["CustomerName"].ToString(), dr["CustomerPhone"].ToString(), orderID, dr["Note"].ToString(), frmPDateTime.OrderTime);

                        po.ChangeStatus(App.CurrentUser.Id, orderID, 1);

                        Phone_GetCateList();
                        Phone_ShowOrders();
                    }
                    break;
                case "toolStripMenuItemEditItem":
                    if (status == 2 || status == 3)
                    {
                        App.POSInfo("此预约已确认了，不能再改了！");
                        return;
                    }
                    if (status == 4)
                    {
                        if (!App.POSConfirm("此预约已取消了，你确定要修改吗？ 修改之后会重新启用！"))
                        {
                            return;
                        }
                    }
                    // This dialog takes user IDs as ints, unlike the string arrays of the date
                    // edit.
                    int[] uIDs2 = new int[] { };

                    DataRow[] rowSHU2 = dtUsers.Select(string.Format("CustomerOrderID='{0}'", orderID));
                    if (rowSHU2.Length > 0)
                    {
                        uIDs2 = new int[rowSHU2.Length];
                        for (int howSubscript = 0; howSubscript < rowSHU2.Length; howSubscript++)
                        {
                            uIDs2[howSubscript] = Convert.ToInt32(rowSHU2[howSubscript]["UserID"].ToString());
                        }
                    }
                    frmPhoneReservationItem frm = new frmPhoneReservationItem();
                    frm.CustomerID = customerID;
                    frm.UserIDs = uIDs2;
                    frm.OrderTime = Convert.ToDateTime(this.dgvOrders.CurrentRow.Cells[1].Value);
                    frm.CustomerOrderID = orderID;
                    frm.TitleText = this.dgvOrders.CurrentRow.Cells[0].Value.ToString();
                    frm.DataItems = dtItems.Select(string.Format("CustomerOrderID='{0}'", orderID));
                    frm.ShowDialog();

                    if (frm.IsChange)//如果有修改
                    {
                        this.dgvOrders.CurrentRow.Cells[3].Value = frm.DataItemDisplay;

                        // One SaveOrderItem call is made per ID returned by the dialog, each
                        // passing decimal.One.
                        foreach (int i in frm.DataItemIDs)//保存数据
                        {
                            po.SaveOrderItem(i, decimal.One, orderID);//预约增加项目
                        }
                        po.ChangeStatus(App.CurrentUser.Id, orderID, 1);//更改状态
                        Phone_GetCateList();//取出数据
                        Phone_ShowOrders();//重新更新界面
                    }
                    break;
                // Makes no other change: after the shared status checks it only sets the status to
                // 1 and reloads.
                case "ToolStripMenuItemReal":
                    if (status == 2 || status == 3)
                    {
                        App.POSInfo("此预约已确认了，不能再改了！");
                        return;
                    }
                    if (status == 4)
                    {
                        if (!App.POSConfirm("此预约已取消了，你确定要修改吗？ 修改之后会重新启用！"))
                        {
                            return;
                        }
                    }
                    po.ChangeStatus(App.CurrentUser.Id, orderID, 1);

                    Phone_GetCateList();
                    Phone_ShowOrders();
                    break;
                case "toolStripMenuItemUser":
                    if (status == 2 || status == 3)
                    {
                        App.POSInfo("此预约已确认了，不能再改了！");
                        return;
                    }
                    if (status == 4)
                    {
                        if (!App.POSConfirm("此预约已取消了，你确定要修改吗？ 修改之后会重新启用！"))
                        {
                            return;
                        }
                    }
                    // Product IDs are collected as ints for the user dialog, the mirror of the
                    // item case.
                    int[] pIDs2 = new int[] { };
                    DataRow[] rowSHP2 = dtItems.Select(string.Format("CustomerOrderID='{0}'", orderID));
                    if (rowSHP2.Length > 0)
                    {
                        pIDs2 = new int[rowSHP2.Length];
                        for (int howSubscript = 0; howSubscript < rowSHP2.Length; howSubscript++)
                        {
                            pIDs2[howSubscript] = Convert.ToInt32(rowSHP2[howSubscript]["ProductID"].ToString());
                        }
                    }
                    
                    frmPhoneReservationUser frmU = new frmPhoneReservationUser();
                    frmU.CustomerID = customerID;
                    frmU.ProductIDs = pIDs2;
                    frmU.OrderTime = Convert.ToDateTime(this.dgvOrders.CurrentRow.Cells[1].Value);
                    frmU.CustomerOrderID = orderID;
                    frmU.TitleText = this.dgvOrders.CurrentRow.Cells[0].Value.ToString();
                    frmU.DataItems = dtUsers.Select(string.Format("CustomerOrderID='{0}'", orderID));
                    frmU.ShowDialog();

                    if (frmU.IsChange)
                    {
                        this.dgvOrders.CurrentRow.Cells[2].Value = frmU.DataItemDisplay;

                        // One SaveOrderUser call is made per user ID returned by the dialog.
                        foreach (int i in frmU.DataItemIDs)
                        {
                            po.SaveOrderUser(i, orderID);
                        }

                        po.ChangeStatus(App.CurrentUser.Id, orderID, 1);

                        Phone_GetCateList();
                        Phone_ShowOrders();
                    }
                    break;
                // After the shared checks, a note change re-saves the header only. Unlike the
                // other edits, it does not change the status.
                case "toolStripMenuItemNote":
                    if (status == 2 || status == 3)
                    {
                        App.POSInfo("此预约已确认了，不能再改了！");
                        return;
                    }
                    if (status == 4)
                    {
                        if (!App.POSConfirm("此预约已取消了，你确定要修改吗？ 修改之后会重新启用！"))
                        {
                            return;
                        }
                    }
                    frmPhoneReservationNote frmN = new frmPhoneReservationNote();
                    frmN.Note = this.dgvOrders.CurrentRow.Cells[4].Value.ToString();
                    frmN.TitleText = this.dgvOrders.CurrentRow.Cells[0].Value.ToString();
                    frmN.ShowDialog();

                    // The cell text is compared with the dialog's note, so the order is saved only
                    // if the text differs.
                    if (this.dgvOrders.CurrentRow.Cells[4].Value.ToString() != frmN.Note)//如果备注改变了，则保存备注的修改
                    {
                        this.dgvOrders.CurrentRow.Cells[4].Value = frmN.Note;

                        // The time passed is the one shown in column 1, so the order keeps its
                        // current time.
                        po.SaveOrder(customerID, Convert.ToInt32(dr["CreatedUserID"].ToString()), dr["CustomerName"].ToString(), dr["CustomerPhone"].ToString(), orderID, frmN.Note, Convert.ToDateTime(this.dgvOrders.CurrentRow.Cells[1].Value));
                    }
                    break;
                case "toolStripMenuItemHistory":
                    // The customer is loaded by ID. If none is found, nothing opens.
                    Customer cus = new Customer().Get(customerID, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                    if (cus != null)
                    {
                        FrmCustomerConsumptionList frmH = new FrmCustomerConsumptionList(cus);
                        frmH.ShowDialog();
                    }
                    break;
                case "toolStripMenuItemCustomer":
                    Customer c = new Customer().Get(customerID, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                    if (c != null)
                    {
                        FrmCustomerDetail frmC = new FrmCustomerDetail(c);
                        frmC.ShowDialog();
                    }
                    break;
                // Unlike the edits, a cancelled order (status 4) is refused outright here instead
                // of asking to re-enable it.
                case "toolStripMenuItemOK":
                    if (status == 2 || status == 3)
                    {
                        App.POSInfo("此预约已确认了！");
                        return;
                    }
                    if (status == 4)
                    {
                        App.POSInfo("此预约已取消了！");
                        return;
                    }

                    //根据电话预约单操作
                    Customer c2 = new Customer().Get(customerID, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                    if (c2 != null)
                    {
                        TableNumber frmT = new TableNumber();
                        // The POS order is built only when the table dialog returns OK. Cancelling
                        // it leaves the reservation untouched.
                        if (frmT.ShowDialog() == DialogResult.OK)
                        {
                            App.CurrentDeliveryCustomer = c2;

                            // The new sales order is created for App.CurrentTable after
                            // App.CurrentDeliveryCustomer is set to the reservation's customer.
                            SalesOrder order = App.AppPos.SalesOrderCreate(App.CurrentTable);
                            int phosUserId = 0;

                            // Only the first matching user is used, because of the break. With no
                            // user rows, phosUserId stays 0 and App.ServerUser is not changed.
                            foreach (DataRow dataUser in dtUsers.Select(string.Format("CustomerOrderID='{0}'", orderID)))
                            {
                                phosUserId = Convert.ToInt32(dataUser["UserID"]);
                                App.ServerUser = User.Get(phosUserId);
                                break;
                            }

                            order.DeliveryUserID = phosUserId;

                            DataRow[] rowSHP3 = dtItems.Select(string.Format("CustomerOrderID='{0}'", orderID));
                            if (rowSHP3.Length > 0)
                            {
                                foreach (DataRow drIts in rowSHP3)
                                {
                                    Product product = new Product().Get(Convert.ToInt32(drIts["ProductID"]));
                                    App.AppPos.OrderProduct(ref order, product);
                                }

                                // Every ordered item gets that same server user, 0 when the
                                // reservation had no users.
                                order.Items.ForEach(p => p.ServerUserID = phosUserId);

                            }

                            // The reservation is linked to the POS order only when ShowPOS returns
                            // true. The table is marked used only if the order has items.
                            if (App.AppPos.ShowPOS(Program.FrmMain, ref order))
                            {
                                Commom commonMethod = new Commom();
                                commonMethod.SetPartyStatus(order.Id, orderID.ToString());

                                if (order.Items.Count > 0)
                                {
                                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.TableUsed, order);
                                }
                                // The form's DialogResult is set to OK after a confirmed POS
                                // order.
                                DialogResult = DialogResult.OK;
                            }
                        }
                    }
                    break;
                // Only statuses 2 and 3 are refused. Status 4 is not checked, so any other order
                // can be passed to DelOrder after the confirmation.
                case "toolStripMenuItemdel":
                    if (status == 2 || status == 3)
                    {
                        App.POSInfo("此预约已确认，不能取消了！");
                        return;
                    }
                    if (App.POSConfirm("确定要取消此次预约吗？"))
                    {
                        po.DelOrder(App.CurrentUser.Id, orderID);

                        Phone_GetCateList();
                        Phone_ShowOrders();
                    }
                    break;
            }
            #endregion
        }
    }
}
