/*
 * Lists quality-of-service records in a paged, filterable grid on a touch form, and opens a
 * separate dialog to add, view or edit one. InitQualityOfService pulls the whole set into the
 * Services table through a stored procedure, but only when the IC server terminal is reachable; it
 * runs on load and after each add or select dialog. ShowQualityOfServices walks that table from
 * the shared cursor index and keeps rows whose order ID contains the typed text and whose names or
 * phone numbers start with it, filling at most pagesize rows. Any filter edit resets the cursor to
 * zero, Down continues from where the last page stopped, and Up walks backward from UpIndex. Two
 * on-screen keyboards type into whichever box last took focus, and header clicks sort only the
 * rows on the current page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.QualityOfService
{
    /// <summary>
    /// 服务质量管理
    /// </summary>
    public class FrmQualityOfServiceMgt : Form
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; btnNew_Click then passes zero and
        /// an empty Guid instead of its cashier and customer.
        /// </summary>
        private Business.SalesOrder _SalesOrder = null;

        /// <summary>
        /// Filter boxes in the order the character keyboard's Enter key moves through them: phone,
        /// first name, last name, order ID. It is assigned in the Load handler, so handlers that
        /// use it need Load to have run.
        /// </summary>
        private Control[] textboxs;

        /// <summary>
        /// The box whose TextChanged fired last; btnAll_Click hands it back to both keyboards after
        /// clearing.
        /// </summary>
        private Control tb = null;

        /// <summary>
        /// Position in Services' rows where the next page scan starts; ShowQualityOfServices
        /// advances it past every row it reads.
        /// </summary>
        private int index = 0;

        /// <summary>
        /// Rows per page; the scan looks for one extra match to learn whether a Down page exists.
        /// </summary>
        private int pagesize = 5;

        /// <summary>
        /// Where the page now shown started; Up walks back from it, and the dialog handlers restore
        /// index to it so the same page reappears after a reload.
        /// </summary>
        private int UpIndex = 0;

        /// <summary>
        /// Whole result of the stored procedure; filtering and paging happen in memory over it.
        /// </summary>
        private DataTable Services = new DataTable();

        /// <summary>
        /// Maps a column index to its last sort direction, 1 ascending and -1 descending, so each
        /// column toggles from its own last direction.
        /// </summary>
        private Dictionary<int, int> SortMode = new Dictionary<int, int>();

        /// <summary>
        /// 服务质量管理
        /// </summary>
        public FrmQualityOfServiceMgt()
        {
            InitializeComponent();

            // Language.Set runs after InitializeComponent, so the controls it receives already
            // exist.
            Language.Set(this);
        }

        /// <summary>
        /// 投诉处理
        /// </summary>
        /// <param name="salesorder"></param>
        public FrmQualityOfServiceMgt(Business.SalesOrder salesorder)
        {
            _SalesOrder = salesorder;

            InitializeComponent();

            Language.Set(this);
        }

        /// <summary>
        /// 载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCustomerList_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;

            InitQualityOfService();

            // These handlers only point the keyboards at a box; filtering runs from the
            // TextChanged handlers wired in InitializeComponent.
            txtFirstName.Enter += new EventHandler(txtFirstName_Enter);
            txtLastName.Enter += new EventHandler(txtLastName_Enter);
            txtPhone.Enter += new EventHandler(txtPhone_Enter);
            tOrderID.Enter += new EventHandler(tOrderID_Enter);

            dgv.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridViewGuest_ColumnHeaderMouseClick);
            screenKeyboardChar.EnterKeyPressed += new EventHandler(Keyboard_EnterKeyPressed);

            textboxs = new Control[] { txtPhone, txtFirstName, txtLastName, tOrderID };
            dgv.Click += new EventHandler(dataGridViewGuest_Click);
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        private void InitQualityOfService()
        {

            // When the server check fails, the method returns before any refresh, so the grid and
            // Services keep what they held.
            Data.SqlServer sqlServer = new Data.SqlServer();
            //检测是否能连接IC服务器(主机)
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            else
            {
                System.Data.SqlClient.SqlConnection Connection = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmQualityOfService.ShowData");
                if (Connection != null)
                {
                    sqlServer.Connection = Connection;
                    sqlServer.CmdText = "spGetQualityOfService";
                    Services = sqlServer.GetTable();
                    // The connection returns to the pool right after the table is read, before any
                    // rows are rendered.
                    ConnectionPool.ConnectionPool.Close(Connection);
                }

                // Runs whether or not a connection was obtained; with no connection, the previous
                // Services table is shown again.
                ShowQualityOfServices();
                return;
            }
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Keyboard_EnterKeyPressed(object sender, System.EventArgs e)
        {
            // Entering the phone box clears the character keyboard's target, so Enter does nothing
            // there.
            if (screenKeyboardChar.TargetControl == null) return;
            // The loop stops before the last box, so Enter in the order ID box has no next box and
            // is ignored. Enter in the first-name box (index 1) moves to the last-name box (index
            // 2).
            int i = textboxs.Length - 1;
            for (int j = 0; j < i; j++)
            {
                if (textboxs[j].Name.Equals(screenKeyboardChar.TargetControl.Name))
                {
                    textbox_Enter(textboxs[j + 1], e);
                    return;
                }
            }
        }

        /// <summary>
        /// 文本框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textbox_Enter(object sender, System.EventArgs e)
        {

            Control control = (Control)sender;

            // Focus then fires the box's own Enter handler when focus moves, which sets the
            // keyboard targets per box.
            screenKeyboardChar.TargetControl = control;
            control.Focus();
            // textboxs is typed as Control, so a control that is not a TextBox just skips putting
            // the caret at the end.
            try
            {
                ((TextBox)control).SelectionStart = control.Text.Length;
            }
            catch
            {
            }
        }

        #region 事件

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 窗口事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewGuest_Click(object sender, System.EventArgs e)
        {

            if (dgv.CurrentRow != null)
            {
                btnDetail.Enabled = true;
                btnSelect.Enabled = true;
                // The click point is hit-tested, so a click on a cell opens the detail dialog at
                // once, while other clicks only enable the buttons.
                Point p = dgv.PointToClient(Control.MousePosition);
                if (dgv.HitTest(p.X, p.Y).Type == DataGridViewHitTestType.Cell)
                    btnDetail_Click(null, null);
            }
            else
            {
                btnDetail.Enabled = false;
                btnSelect.Enabled = false;
            }
        }

        /// <summary>
        /// 客户查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            // Any filter change restarts paging from row zero, since the old cursor was counted
            // against the old filter.
            tb = (TextBox)sender;
            index = 0;
            ShowQualityOfServices();
        }

        /// <summary>
        /// 客户查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPhone_TextChanged(object sender, EventArgs e)
        {
            tb = (TextBox)sender;
            // Fifteen characters is the most the phone box keeps.
            int nLen = 15;
            string mStr = txtPhone.Text.Trim();
            // An empty phone box refreshes the grid and returns.
            if (mStr.Length < 1)
            {
                index = 0;
                ShowQualityOfServices();
                return;
            }
            // CheckNumber may rewrite mStr. Writing it back raises TextChanged again when the text
            // differs, and that nested pass does the refresh.
            if (!App.CheckNumber(ref mStr))
            {
                txtPhone.Text = mStr;
                return;
            }
            else if (mStr.Length > nLen)
            {
                // Truncating re-enters this handler, which then passes the length check and
                // refreshes.
                txtPhone.Text = mStr.Substring(0, nLen);
                return;
            }

            index = 0;
            ShowQualityOfServices();
        }

        /// <summary>
        /// 客户查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            tb = (TextBox)sender;
            index = 0;
            ShowQualityOfServices();
        }

        /// <summary>
        /// 订单查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tOrderID_TextChanged(object sender, EventArgs e)
        {
            tb = (TextBox)sender;
            index = 0;
            ShowQualityOfServices();
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFirstName_Enter(object sender, EventArgs e)
        {
            screenKeyboardChar.TargetControl = (Control)sender;
            numberKeyboardNumber.TargetControl = (Control)sender;
        }

        /// <summary>
        /// 键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLastName_Enter(object sender, EventArgs e)
        {
            screenKeyboardChar.TargetControl = (Control)sender;
            numberKeyboardNumber.TargetControl = (Control)sender;
        }

        /// <summary>
        /// 电话键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPhone_Enter(object sender, EventArgs e)
        {
            // Phone input comes only from the number keyboard; a null character target also makes
            // btnClear_Click skip its character-keyboard branch.
            screenKeyboardChar.TargetControl = null;
            numberKeyboardNumber.TargetControl = (Control)sender;
        }

        /// <summary>
        /// 订单号键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tOrderID_Enter(object sender, EventArgs e)
        {
            screenKeyboardChar.TargetControl = (Control)sender;
            numberKeyboardNumber.TargetControl = (Control)sender;
        }

        /// <summary>
        /// 向上按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Steps back over pagesize matching rows from the current page's start, stopping at
            // zero.
            DataRow[] drs = Services.Select();
            // Clamped because a reload may leave fewer rows than the old page start. With every
            // row matching and UpIndex 10, five steps bring index to 5; row 4 matches, so rows 5
            // to 9 show again.
            index = Math.Min(UpIndex, drs.Length);
            int n = 0;
            while (index > 0 && n < pagesize)
            {
                // Pre-decrement reads the row just before index, so the page's own first row is
                // never counted.
                if (IsMatch(drs[--index])) n++;
            }
            while (index > 0 && !IsMatch(drs[index - 1])) index--;
            ShowQualityOfServices();
        }

        /// <summary>
        /// Must mirror the tests in ShowQualityOfServices: order ID anywhere in SalesOrderID, names
        /// as prefixes, and phone as a prefix of Phone or Mobile. Empty boxes match every row, and
        /// comparisons ignore case under the current culture.
        /// </summary>
        private bool IsMatch(DataRow dr)
        {
            string order = tOrderID.Text.Trim();
            string firstname = txtFirstName.Text.Trim();
            string lastname = txtLastName.Text.Trim();
            string phone = txtPhone.Text.Trim();
            if (order.Length > 0 && dr["SalesOrderID"].ToString().IndexOf(order, StringComparison.CurrentCultureIgnoreCase) < 0)
                return false;
            if (firstname.Length > 0 && !dr["cFirstName"].ToString().StartsWith(firstname, StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (lastname.Length > 0 && !dr["cLastName"].ToString().StartsWith(lastname, StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (phone.Length > 0 && !dr["Phone"].ToString().StartsWith(phone, StringComparison.CurrentCultureIgnoreCase)
                && !dr["Mobile"].ToString().StartsWith(phone, StringComparison.CurrentCultureIgnoreCase))
                return false;
            return true;
        }

        /// <summary>
        /// 向下按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // Needs no cursor change, because the last page scan left index on the first match it
            // did not show.
            ShowQualityOfServices();
        }

        /// <summary>
        /// 加载数据事件
        /// </summary>
        private void ShowQualityOfServices()
        {
            // Buttons start disabled and are enabled only by what this pass finds.
            btnDetail.Enabled = false;
            btnSelect.Enabled = false;
            btnUp.Enabled = false;
            btnDown.Enabled = false;
            // With no data, the method returns before the grid is cleared, so rows already there
            // stay.
            if (Services == null || Services.Rows.Count < 1)
                return;

            string order = tOrderID.Text.Trim();
            string firstname = txtFirstName.Text.Trim();
            string lastname = txtLastName.Text.Trim();
            string phone = txtPhone.Text.Trim();
            this.dgv.Rows.Clear();
            int i = 0;
            int j = 0;
            // Saved before the scan moves index.
            UpIndex = index;
            DataRow[] drs = Services.Select();
            // j <= pagesize lets the scan reach one match beyond a full page.
            while (index < drs.Length && j <= pagesize)
            {
                DataRow dr = drs[index++];
                if (order.Length > 0 && dr["SalesOrderID"].ToString().IndexOf(order, StringComparison.CurrentCultureIgnoreCase) < 0)
                {
                    continue;
                }
                if (firstname.Length > 0 && !dr["cFirstName"].ToString().StartsWith(firstname, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                if (lastname.Length > 0 && !dr["cLastName"].ToString().StartsWith(lastname, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                if (phone.Length > 0 && !dr["Phone"].ToString().StartsWith(phone, StringComparison.CurrentCultureIgnoreCase)
                    && !dr["Mobile"].ToString().StartsWith(phone, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                // With pagesize 5, matches one to five see j at 0 to 4 and are added. The sixth
                // sees 5, so index steps back onto it for Down, Down is enabled and the loop ends;
                // if rows run out first, Down stays off.
                if (j++ == pagesize)
                {
                    index--;
                    btnDown.Enabled = true;
                    break;
                }
                // The number column shows index after the increment: the row's 1-based position in
                // the whole table, not among matches.
                this.dgv.Rows.Add(
                    index,
                    string.Format("{0} {1}", dr["cFirstName"], dr["cLastName"]),
                    string.Format("{0} {1}", dr["uFirstName"], dr["uLastName"]),
                    dr["SalesOrderID"],
                    dr["Message"],
                    Convert.ToDateTime(dr["EventDateTime"]).ToShortDateString(),
                    dr["QualityOfServiceStatusName"]
                );
                // Tag keeps the DataRow for the select and detail dialogs; i counts only added
                // rows, so it matches the grid row.
                this.dgv.Rows[i].Tag = dr;
                this.dgv.Rows[i++].Height = 45;
            }

            // Up is offered whenever this page did not start at row zero, even if every earlier
            // row fails the filter.
            if (UpIndex > 0)
            {
                btnUp.Enabled = true;
            }
        }

        /// <summary>
        /// 选择记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (this.dgv.CurrentRow != null)
            {
                using (QualityOfServiceAdd frmQualityOfService = new QualityOfServiceAdd((DataRow)this.dgv.CurrentRow.Tag))
                {
                    frmQualityOfService.ShowDialog();
                    // Restoring index to the page start and reloading from the server redraws the
                    // same page with fresh data.
                    index = UpIndex;
                    InitQualityOfService();
                }
            }
        }     

        /// <summary>
        /// 排列事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewGuest_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // This local index shadows the paging field, so sorting never moves the cursor.
            int index, sortMode;
            foreach (int columnIndex in SortMode.Keys)
            {
                // Arrows are cleared on every column sorted before, then the clicked column gets
                // its own.
                dgv.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            index = e.ColumnIndex;
            sortMode = 1;
            if (SortMode.ContainsKey(index))
            {
                // A column seen before flips its stored direction; a new column starts ascending.
                sortMode = SortMode[index] == 1 ? -1 : 1;
                SortMode[index] = sortMode;
            }
            else
            {
                SortMode.Add(index, sortMode);
            }
            dgv.Columns[index].HeaderCell.SortGlyphDirection = sortMode == 1 ? SortOrder.Ascending : SortOrder.Descending;
            // Only the current page's rows are in the grid, so only they are reordered; the next
            // refresh lists them in table order again.
            dgv.Sort(new RowComparer(index, sortMode));
        }

        /// <summary>
        /// RowComparer
        /// </summary>
        private class RowComparer : IComparer
        {
            private int sortmode = 1;
            private int index = 0;
            public RowComparer(int Index, int SortMode)
            {
                index = Index;
                sortmode = SortMode;
            }
            /// <summary>
            /// Strips the currency symbol and colons from both cells and compares them as doubles;
            /// text that does not parse, such as a name, falls back to culture string comparison.
            /// "10" against "9" gives 1 numerically, and "12:30" becomes 1230. Multiplying by the
            /// sort mode reverses the order for -1.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                DataGridViewRow r1 = (DataGridViewRow)x;
                DataGridViewRow r2 = (DataGridViewRow)y;
                // The currency symbol is taken as the first character of a sample amount formatted
                // as currency in the current culture.
                string cs = new decimal(5).ToString("c2").Substring(0, 1);
                string xValue = r1.Cells[this.index].Value.ToString().Replace(cs, "");
                xValue = xValue.Replace(":", "");
                string yValue = r2.Cells[this.index].Value.ToString().Replace(cs, "");
                yValue = yValue.Replace(":", "");
                int value = 0;
                try
                {
                    double m = Convert.ToDouble(xValue);
                    double n = Convert.ToDouble(yValue);
                    if (m > n) value = 1;
                    else if (m < n) value = -1;
                }
                catch
                {
                    value = string.Compare(xValue, yValue);
                }
                return value * sortmode;
            }
        }

        /// <summary>
        /// 清除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAll_Click(object sender, EventArgs e)
        {
            btnDetail.Enabled = false;
            btnSelect.Enabled = false;
            // Emptying a box that had text raises its TextChanged, which refreshes and sets tb. tb
            // therefore ends on the last non-empty box in textboxs order, or stays unchanged if
            // all were empty.
            for (int i = 0; i < textboxs.Length; i++)
            {
                textboxs[i].Text = string.Empty;
            }
            // This final refresh covers the case where every box was already empty and no
            // TextChanged fired.
            index = 0;
            ShowQualityOfServices();
            screenKeyboardChar.TargetControl = tb;
            numberKeyboardNumber.TargetControl = tb;
        }

        /// <summary>
        /// 清空事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Most boxes are targeted by both keyboards; for the phone box only the number
            // keyboard has a target, so only the second branch runs.
            if (screenKeyboardChar.TargetControl != null)
            {
                btnDetail.Enabled = false;
                btnSelect.Enabled = false;
                screenKeyboardChar.TargetControl.Text = string.Empty;
            }
            if (numberKeyboardNumber.TargetControl != null)
            {
                numberKeyboardNumber.TargetControl.Text = string.Empty;
            }
            // Runs even when neither keyboard had a target, redrawing from the first row.
            index = 0;
            ShowQualityOfServices();
        }

        /// <summary>
        /// 新增窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            int userId = _SalesOrder != null ? _SalesOrder.CashierID : 0;
            Guid customerId = _SalesOrder != null ? _SalesOrder.CustomerID : new Guid();
            using (QualityOfServiceAdd frmQualityOfService = new QualityOfServiceAdd(1, userId, customerId, _SalesOrder))
            {
                frmQualityOfService.ShowDialog();
                // Same return-to-page reload as btnSelect_Click.
                index = UpIndex;
                InitQualityOfService();
            }
        }

        /// <summary>
        /// 详细窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            if (this.dgv.CurrentRow != null)
            {
                DataRow row = (DataRow)this.dgv.CurrentRow.Tag;
                using (QualityOfServiceAdd frmQualityOfService = new QualityOfServiceAdd(row))
                {
                    frmQualityOfService.ShowDialog();
                    // Only the status cell, column 6, is refreshed from the same DataRow after the
                    // dialog; the table is not reloaded and the cursor stays put.
                    this.dgv.CurrentRow.Cells[6].Value = row["QualityOfServiceStatusName"];
                }
            }
        }


        #endregion

        #region 窗体设计

        private IContainer components = null;

        private Panel pnlContent;
        private Button btnDown;
        private Button btnUp;
        private Button btnCancel;
        private Label lblErrMsg;
        private Label lblQualityOfService;
        /// <summary>
        /// Character keyboard; its Enter key drives Keyboard_EnterKeyPressed.
        /// </summary>
        private BELVANIA.Forms.Controls.ScreenKeyboard screenKeyboardChar;
        /// <summary>
        /// Digit keyboard, the only one aimed at the phone box.
        /// </summary>
        private BELVANIA.Reservation.NumberKeyboard numberKeyboardNumber;
        private Label lblFirstName;
        private TextBox txtFirstName;
        private TextBox txtLastName;
        private Label lblLastName;
        private TextBox txtPhone;
        private Label lblPhone;
        /// <summary>
        /// Rows are added directly through Rows.Add; the column order set in InitializeComponent
        /// fixes the indices used by Cells[6] and the sort handler.
        /// </summary>
        private DataGridView dgv;
        private Button btnNew;
        private Button btnSelect;
        private Button btnClear;
        private Button btnAll;
        private Label lblOrderID;
        private TextBox tOrderID;
        private Button btnDetail;
        private DataGridViewTextBoxColumn ColumnNo;
        private DataGridViewTextBoxColumn ColumnCustomer;
        private DataGridViewTextBoxColumn ColumnUser;
        private DataGridViewTextBoxColumn Order;
        private DataGridViewTextBoxColumn Message;
        private DataGridViewTextBoxColumn Datetime;
        /// <summary>
        /// Seventh column, index 6, the one btnDetail_Click rewrites.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnStatus;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it exists; base.Dispose
            // handles the rest of the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmQualityOfServiceMgt));
            this.pnlContent = new Panel();
            this.dgv = new DataGridView();
            this.ColumnNo = new DataGridViewTextBoxColumn();
            this.ColumnCustomer = new DataGridViewTextBoxColumn();
            this.ColumnUser = new DataGridViewTextBoxColumn();
            this.Order = new DataGridViewTextBoxColumn();
            this.Message = new DataGridViewTextBoxColumn();
            this.Datetime = new DataGridViewTextBoxColumn();
            this.ColumnStatus = new DataGridViewTextBoxColumn();
            this.lblQualityOfService = new Label();
            this.btnCancel = new Button();
            this.btnDown = new Button();
            this.btnUp = new Button();
            this.lblErrMsg = new Label();
            this.lblFirstName = new Label();
            this.txtFirstName = new TextBox();
            this.txtLastName = new TextBox();
            this.lblLastName = new Label();
            this.txtPhone = new TextBox();
            this.lblPhone = new Label();
            this.btnNew = new Button();
            this.btnSelect = new Button();
            this.btnClear = new Button();
            this.btnAll = new Button();
            this.lblOrderID = new Label();
            this.tOrderID = new TextBox();
            this.btnDetail = new Button();
            this.numberKeyboardNumber = new BELVANIA.Reservation.NumberKeyboard();
            this.screenKeyboardChar = new BELVANIA.Forms.Controls.ScreenKeyboard();
            this.pnlContent.SuspendLayout();
            ((ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = Color.FromArgb(247, 255, 255);
            this.pnlContent.Controls.Add(this.dgv);
            this.pnlContent.Name = "pnlContent";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.BackgroundColor = Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] {
                this.ColumnNo,
                this.ColumnCustomer,
                this.ColumnUser,
                this.Order,
                this.Message,
                this.Datetime,
                this.ColumnStatus});
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.ShowCellErrors = false;
            this.dgv.ShowCellToolTips = false;
            this.dgv.ShowEditingIcon = false;
            this.dgv.ShowRowErrors = false;
            this.dgv.TabStop = false;
            // 
            // ColumnNo
            // 
            resources.ApplyResources(this.ColumnNo, "ColumnNo");
            this.ColumnNo.Name = "ColumnNo";
            this.ColumnNo.ReadOnly = true;
            // 
            // ColumnCustomer
            // 
            resources.ApplyResources(this.ColumnCustomer, "ColumnCustomer");
            this.ColumnCustomer.Name = "ColumnCustomer";
            // 
            // ColumnUser
            // 
            resources.ApplyResources(this.ColumnUser, "ColumnUser");
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            // 
            // Order
            // 
            resources.ApplyResources(this.Order, "Order");
            this.Order.Name = "Order";
            this.Order.ReadOnly = true;
            // 
            // Message
            // 
            this.Message.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Message, "Message");
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            // 
            // Datetime
            // 
            resources.ApplyResources(this.Datetime, "Datetime");
            this.Datetime.Name = "Datetime";
            this.Datetime.ReadOnly = true;
            // 
            // ColumnStatus
            // 
            resources.ApplyResources(this.ColumnStatus, "ColumnStatus");
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            // 
            // lblQualityOfService
            // 
            resources.ApplyResources(this.lblQualityOfService, "lblQualityOfService");
            this.lblQualityOfService.Name = "lblQualityOfService";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // lblFirstName
            // 
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.Name = "lblFirstName";
            // 
            // txtFirstName
            // 
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.TextChanged += new EventHandler(this.txtFirstName_TextChanged);
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.TextChanged += new EventHandler(this.txtLastName_TextChanged);
            // 
            // lblLastName
            // 
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.Name = "lblLastName";
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.TextChanged += new EventHandler(this.txtPhone_TextChanged);
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.FlatAppearance.BorderSize = 0;
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.FlatAppearance.BorderSize = 0;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // btnClear
            // 
            this.btnClear.AccessibleRole = AccessibleRole.None;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnAll
            // 
            resources.ApplyResources(this.btnAll, "btnAll");
            this.btnAll.Name = "btnAll";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new EventHandler(this.btnAll_Click);
            // 
            // lblOrderID
            // 
            resources.ApplyResources(this.lblOrderID, "lblOrderID");
            this.lblOrderID.Name = "lblOrderID";
            // 
            // tOrderID
            // 
            resources.ApplyResources(this.tOrderID, "tOrderID");
            this.tOrderID.Name = "tOrderID";
            this.tOrderID.TextChanged += new EventHandler(this.tOrderID_TextChanged);
            // 
            // btnDetail
            // 
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.FlatAppearance.BorderSize = 0;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new EventHandler(this.btnDetail_Click);
            // 
            // numberKeyboardNumber
            // 
            resources.ApplyResources(this.numberKeyboardNumber, "numberKeyboardNumber");
            this.numberKeyboardNumber.Name = "numberKeyboardNumber";
            this.numberKeyboardNumber.TabStop = false;
            this.numberKeyboardNumber.TargetControl = null;
            // 
            // screenKeyboardChar
            // 
            resources.ApplyResources(this.screenKeyboardChar, "screenKeyboardChar");
            this.screenKeyboardChar.Name = "screenKeyboardChar";
            this.screenKeyboardChar.TabStop = false;
            this.screenKeyboardChar.TargetControl = null;
            // 
            // FrmQualityOfServiceMgt
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ActiveBorder;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.tOrderID);
            this.Controls.Add(this.lblOrderID);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this.numberKeyboardNumber);
            this.Controls.Add(this.screenKeyboardChar);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblQualityOfService);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmQualityOfServiceMgt";
            this.Load += new EventHandler(this.FrmCustomerList_Load);
            this.pnlContent.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
