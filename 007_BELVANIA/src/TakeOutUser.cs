/*
 * Shows a full-screen take-out customer form: the operator types phone, names, email and notes
 * with an on-screen keyboard, and a grid of tiles lists stored customers whose phone or names
 * begin with the typed text. Customer rows are read once on load, from the console terminal's
 * database first and from the local database if that yields nothing, then filtered in memory with
 * DataTable.Select after each edit. Picking a tile loads that customer into
 * Reservation.Data.CurrentCustomer; otherwise the typed details are saved as a new customer. The
 * order buttons then open the POS order screen through App.AppPos.ShowPOS and register the
 * returned sales order as a take-out record, printing it when configured and, for order-and-pay,
 * checking it out. The select button instead closes the form with the chosen customer in
 * App.CurrentDeliveryCustomer.
 */
namespace BELVANIA
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;
    using System.Text.RegularExpressions;
    using static BELVANIA.Language;
    using BELVANIA.Business;
    using BELVANIA.Model;
    using BELVANIA.Data;
    using BELVANIA.Reservation;
    using BELVANIA.Reservation.Model;
    using BELVANIA.Reservation.Business;
    /// <summary>
    /// TakeOut表單 挑重點說
    /// _IsBefore主單或子單
    /// BELVANIA.ValnoLor.frmValnoLor Obj;
    /// DataTable datas 客戶資料
    /// int action=0; 作用,1:訂單並送出,其他:訂單送出並定帳
    ///     搜索資訊
    /// string firstname, 名
    /// string lastname, 姓
    /// string phone,手機or電話
    /// string email
    ///     堆疊資訊
    /// int Index 目前輸入欄位的位置
    ///     方法
    /// private void SalesOrder() | 下單
    ///     Button
    ///     - btnAddress | btnAddress_Click，開啟新增地址視窗
    ///     - btnOrder | Order_Click，此為下單事件
    ///     - btnOrderAndPay | 訂單並接收付款
    ///     - btnSelect | 選取
    /// </summary>
    public class TakeOutUser : Form
    {
        /// <summary>
        /// The order of this array sets the Enter-key cycle and the meaning of Index: 0 phone, 1
        /// first name, 2 last name, 3 email, 4 note. Address and city are not in it, so they get no
        /// focus colouring and no TextChanged filtering.
        /// </summary>
        TextBox[] TBox;//基本資料位置( textBox_AreaCode, textBox_FirstName, textBox_LastName, textBox_Email, textBox_Note)
        /// <summary>
        /// Customer tiles built by ShowUserBtnList; each filled tile keeps its source DataRow in
        /// Tag, which IsSelected, CheckCustomer and the order paths read back.
        /// </summary>
        TextBox[] UsersBtn;//左邊客戶清單按鈕的位置
        /// <summary>
        /// Passed by ref to App.AppPos.ShowPOS, which supplies the order it produced; the click
        /// handlers reset it to null once each attempt ends.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// True shows the order buttons and lets a double-click on a tile place an order at once;
        /// false leaves only the select button, moved to the order button's position.
        /// </summary>
        bool _IsBefore = false;
        BELVANIA.ValnoLor.frmValnoLor Obj = null;
        /// <summary>
        /// Every customer row loaded by GetCustomers; BindUserToBtn filters it in memory, so edits
        /// to the search fields make no database round trip.
        /// </summary>
        DataTable datas = new DataTable();
        // 用於判斷是用來接付款與無接付款兩種呼叫情形，take {0|1}
        // 0: 訂單與付款
        // 1: 訂單並送出
        int action = 0;

        /// <summary>
        /// Search and entry values, trimmed copies of the text boxes refreshed by SetValue;
        /// BindUserToBtn, CheckValue and SaveCustomer read these fields rather than the boxes.
        /// </summary>
        string firstname = string.Empty;
        string lastname = string.Empty;
        string phone = string.Empty;
        string email = string.Empty;
        string address = string.Empty;
        string notes = string.Empty;
        /// <summary>
        /// Province written to each new customer's address; it comes from Language.Get with "BC" as
        /// the fallback and no text box edits it.
        /// </summary>
        string prov = Language.Get("Prov", "BC");
        string city = string.Empty;
        /// <summary>
        /// Minutes added to the current time to set App.PickupTime before the POS screen opens;
        /// with 10, an order started at 12:00 gets pickup 12:10.
        /// </summary>
        int PickupTime = 10;

        /// <summary>
        /// Position in TBox of the highlighted box; SetFocusIndex leaves it at TBox.Length when no
        /// box has focus.
        /// </summary>
        int Index = 0;
        /// <summary>
        /// Grid size defaults; UserInfo_Load replaces them from configuration before the tiles are
        /// built, and the tile count is rows times columns.
        /// </summary>
        int UserRow = 4;    //人數大小欄位(行)
        int UserCol = 4;    //人數大小欄位(列)
        /// <summary>
        /// Only ever 1 here, so BindUserToBtn fills at most one screen of tiles.
        /// </summary>
        int CurrentPage = 1;//目前頁數，一個畫面大約16個。
        /// <summary>
        /// While true, Ctrl_TextChanged returns at once, so bulk text resets in SetEvent and Clear
        /// do not each re-filter the tiles.
        /// </summary>
        bool IsBusy = false;
        /// <summary>
        /// The tile painted dark blue as the current choice; null means the typed details describe
        /// a new customer.
        /// </summary>
        TextBox CurrentBtn = null;//目前選取的客戶按鈕
        Reservation.ReservationKeyboard Keyboard;
        private System.ComponentModel.IContainer components = null;

        TextBox textBox_Email;
        System.Windows.Forms.Label label4;
        TextBox textBox_LastName;
        System.Windows.Forms.Label label3;
        TextBox textBox_FirstName;
        System.Windows.Forms.Label label2;
        TextBox textBox_AreaCode;
        System.Windows.Forms.Label label_phone;
        Button BtnClose;
        Button btnOrder;
        System.Windows.Forms.Label LblMsg;
        System.Windows.Forms.TextBox textBox_Note;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.TextBox textBox_Address;
        System.Windows.Forms.Label label9;
        Button buttonClear;
        System.Windows.Forms.Label label10;
        System.Windows.Forms.TextBox tCity;
        System.Windows.Forms.Label lblTicketNumber;
        System.Windows.Forms.Label LTicketNumber;
        Button btnOrderAndPay;
        Button btnAddress;
        private Panel pnlUserList;
        Button btnSelect;
        Label lblTitle;

        /// <summary>
        /// Obj is the owning POS window; it is used to open the order screen, print and check out
        /// orders.
        /// </summary>
        public TakeOutUser(BELVANIA.ValnoLor.frmValnoLor obj, bool IsBefore)
        {
            _IsBefore = IsBefore;
            // Must run before the Keyboard subscription and the TBox array, because
            // InitializeComponent creates those controls.
            InitializeComponent();
            Language.Set(this);
            Obj = obj;
            // Enter on the on-screen keyboard moves to the next entry box through SetFocus.
            Keyboard.EnterKeyPressed += new EventHandler(Keyboard_EnterKeyPressed);
            TBox = new TextBox[] { textBox_AreaCode, textBox_FirstName, textBox_LastName, textBox_Email, textBox_Note };
            SetEvent();
            LblMsg.Text = string.Empty;
            // Ticket number padded to three digits, e.g. 7 is shown as "007".
            LTicketNumber.Text = App.CurrentTakeOut.TicketNumber.ToString().PadLeft(3, '0');
            // Decides whether btnOrderAndPay takes payment or only sends the order.
            SetOrderAndPayEnabled();
            btnOrder.Visible = _IsBefore;
            btnOrderAndPay.Visible = _IsBefore;
            // Without the order buttons, the select button takes the order button's place.
            if (!_IsBefore)
            {
                btnSelect.Location = btnOrder.Location;
            }
        }

        #region Private Method
        /// <summary>
        /// 設定訂單與結算付款
        /// </summary>
        private void SetOrderAndPayEnabled()
        {
            // Payment is offered only when this terminal has a cash drawer and is open; then
            // action is 0 and the button keeps its payment caption.
            if (App.LocalTerminal.FlagCashDrawer && App.LocalTerminal.FlagOpening)
            {
                this.btnOrderAndPay.Enabled = true;
                this.action = 0;
            }
            else
            {
                // Otherwise the button is relabelled and stays usable, but action 1 makes
                // OrderAndPay_Click fall back to a plain order.
                this.btnOrderAndPay.Enabled = false;
                this.btnOrderAndPay.Text = Language.Get("OrderSend", "Order & Send");
                this.btnOrderAndPay.Enabled = true;
                this.action = 1;
            }
        }

        /// <summary>
        /// 用於內部取得舊顧客資料
        /// </summary>
        private void GetCustomers()
        {
            // Fills datas with undeleted customers, newest first, joined to their address, where
            // Address1 is used and Address2 only when Address1 is null.
            SqlServer sqlTemplate = null;
            datas = new DataTable();
            // The console terminal's database is tried first; if it returns rows the local
            // database is not queried.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                sqlTemplate = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqlTemplate.IsConn())
                {
                    datas = sqlTemplate.GetTable("Select c.PinYin, c.ID,c.FirstName,c.LastName,c.Phone,c.Mobile,Isnull(a.Address1,a.Address2) CustomerAddress from dbo.Customer c  left join dbo.CustomerAddress a on c.AddressID=a.ID where c.FlagBeDeleted=0 and c.id<>'00000000-0000-0000-0000-000000000000' order by c.CreatedDate desc");
                }
                sqlTemplate.Dispose();
            }
            // Falls back to the local terminal's database when the console gave no rows or could
            // not be reached.
            if(datas.Rows.Count < 1)
            {
                sqlTemplate = new SqlServer(App.LocalTerminal.ConnectionString);
                if (sqlTemplate.IsConn())
                {
                    datas = sqlTemplate.GetTable("Select c.PinYin,c.ID,c.FirstName,c.LastName,c.Phone,c.Mobile,Isnull(a.Address1,a.Address2) CustomerAddress from dbo.Customer c  left join dbo.CustomerAddress a on c.AddressID=a.ID where c.FlagBeDeleted=0 and c.id<>'00000000-0000-0000-0000-000000000000' order by c.CreatedDate desc");
                }
                sqlTemplate.Dispose();
            }
            // Rows with an empty PinYin get one built from first plus last name, so the PinYin
            // match in BindUserToBtn still finds them; the rows are changed in place in datas.
            if (datas != null && datas.Rows.Count > 0)
            {
                var data = datas.Select();
                for (int i = 0; i < data.Length; i++)
                {
                    if (Convert.ToString(data[i]["PinYin"]?.ToString() ?? "").Length < 1)
                    {
                        data[i]["PinYin"] = Language.ToPinYing($"{data[i]["FirstName"]}{data[i]["LastName"]}");
                    }
                }
            }
        }

        /// <summary>
        /// Clears each entry box, hooks the focus and text handlers and centres the text; IsBusy
        /// keeps the clearing from triggering a tile refresh.
        /// </summary>
        private void SetEvent()
        {
            IsBusy = true;
            for (int i = 0; i < TBox.Length; i++)
            {
                TBox[i].Text = string.Empty;
                TBox[i].GotFocus += new EventHandler(Ctrl_GotFocus);
                TBox[i].TextChanged += new EventHandler(Ctrl_TextChanged);
                TBox[i].TextAlign = HorizontalAlignment.Center;
            }
            IsBusy = false;
        }

        /// <summary>
        /// Moves to the next entry box in TBox order, wrapping after the note box; e.g. Index 4
        /// becomes 5, which wraps to 0, the phone box.
        /// </summary>
        private void SetFocus()
        {
            // The range check covers Index being -1 after Clear or TBox.Length when nothing had
            // focus.
            if (Index >= 0 && Index < TBox.Length)
            {
                TBox[Index].BackColor = Color.White;
                TBox[Index].ForeColor = Color.Black;
            }

            if ((++Index) >= TBox.Length)
            {
                Index = 0;
            }
            // SetFocusIndex then recomputes Index from the box that actually holds focus and
            // paints it.
            TBox[Index].Focus();
            SetFocusIndex();
        }

        /// <summary>
        /// Points the on-screen keyboard at the box the operator touched and moves the highlight to
        /// it.
        /// </summary>
        private void Ctrl_GotFocus(object sender, EventArgs e)
        {
            this.Keyboard.TargetControl = (TextBox)sender;
            TBox[Index].BackColor = Color.White;
            TBox[Index].ForeColor = Color.Black;
            SetFocusIndex();
        }

        /// <summary>
        /// Scans TBox for the focused box, paints it orange-red with white text and selects its
        /// contents, so the next keystroke replaces them; Index is left at that box.
        /// </summary>
        private void SetFocusIndex()
        {
            Index = -1;
            while ((++Index) < TBox.Length)
            {
                if (
                    TBox[Index].Focused)
                {
                    TBox[Index].BackColor = Color.OrangeRed;
                    TBox[Index].ForeColor = Color.White;
                    TBox[Index].SelectAll();
                    break;
                }
            }
        }

        /// <summary>
        /// Order matters: datas must be loaded before tiles are filled, and ShowUserBtnList must
        /// create UsersBtn before BindUserToBtn indexes into it.
        /// </summary>
        private void UserInfo_Load(object sender, EventArgs e)
        {
            // Configuration values replace the 4 x 4 defaults; a missing key keeps the current
            // value.
            UserRow = BELVANIA.Business.AppConfiguration.GetValue("TakeOutCustomerRow", UserRow);
            UserCol = BELVANIA.Business.AppConfiguration.GetValue("TakeOutCustomerList", UserCol);
            GetCustomers();//讀資料
            ShowUserBtnList();//按鈕資料
            BindUserToBtn();//紀錄資料
        }

        /// <summary>
        /// Closing with Cancel leaves no customer chosen for the caller.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Places an order without payment: validate, save or reuse the customer, then open the POS
        /// screen.
        /// </summary>
        private void Order_Click(object sender, EventArgs e)
        {
            // Both order buttons are disabled while the order runs, so a second tap cannot start
            // another order.
            btnOrder.Enabled = false;
            btnOrderAndPay.Enabled = false;
            if (CheckValue())
            {
                if (SaveCustomer())
                {
                    SalesOrder();
                }
            }
            // btnOrderAndPay is not re-enabled directly; SetOrderAndPayEnabled restores it
            // together with its caption and action.
            btnOrder.Enabled = true;
            SetOrderAndPayEnabled();
            CurrentSalesOrder = null;
        }
        /// <summary>
        /// Places an order and takes payment when action is 0; with action 1 it behaves like
        /// Order_Click.
        /// </summary>
        private void OrderAndPay_Click(object sender, EventArgs e)
        {
            //以下屬於自動列印自動結單的區塊      
            int currentProperty = App.PickupOrderPrintTime;    // 取得叫號系統的設定時間，例：5秒左右叫號，單位是秒數
            // The pickup-call print time is set to -1 for the duration and restored on every path
            // afterwards.
            App.PickupOrderPrintTime = -1;                     // 叫號時間結束
            if (action == 1)    // 當開檯員無資格使用訂單與結單時，就不給他選擇付款項。
            {
                try
                {
                    // Exceptions from the plain order are swallowed so the print time below is
                    // still restored.
                    Order_Click(sender, e);
                }
                catch { }
                App.PickupOrderPrintTime = currentProperty;    // 還原具有叫號系統的設定時間
            }
            else
            {
                // Same sequence as Order_Click, but SalesOrderAndPay also checks the order out.
                btnOrder.Enabled = false;
                btnOrderAndPay.Enabled = false;

                if (CheckValue())
                {
                    if (SaveCustomer())
                    {
                        SalesOrderAndPay();
                    }
                }
                btnOrder.Enabled = true;
                SetOrderAndPayEnabled();
                CurrentSalesOrder = null;
                App.PickupOrderPrintTime = currentProperty;    // 還原具有叫號系統的設定時間
            }
        }
        /// <summary>
        /// Any edit to an entry box empties every tile and drops the current choice, then rebuilds
        /// the tiles from the new search values.
        /// </summary>
        private void Ctrl_TextChanged(object sender, EventArgs e)
        {
            if (IsBusy) return;
            foreach (TextBox Btn in UsersBtn)
            {
                Btn.Text = string.Empty;
                Btn.Tag = null;
            }
            CurrentBtn = null;
            SetValue();
            // Only the phone, name and email boxes (Index 0 to 3) re-filter the list; note edits
            // and edits with no tracked focus do not.
            if (Index < 4)
            {
                BindUserToBtn();
            }
            LblMsg.Text = string.Empty;
        }

        /// <summary>
        /// Raised by the on-screen keyboard's Enter key.
        /// </summary>
        private void Keyboard_EnterKeyPressed(object sender, EventArgs e)
        {
            SetFocus();
        }

        /// <summary>
        /// Selects a tile: the previous one goes back to white, this one turns dark blue, and its
        /// row is loaded as Reservation.Data.CurrentCustomer.
        /// </summary>
        private void UsersBtn_Click(object sender, EventArgs e)
        {
            if (CurrentBtn != null)
            {
                CurrentBtn.BackColor = Color.White;
                CurrentBtn.ForeColor = Color.Black;
            }
            CurrentBtn = (TextBox)sender;
            CurrentBtn.BackColor = Color.DarkBlue;
            CurrentBtn.ForeColor = Color.White;
            // A tile without a Tag is highlighted but loads no customer; a Tag that is not a
            // DataRow or a failed load is ignored.
            if (CurrentBtn != null && CurrentBtn.Tag != null)
            {
                try
                {
                    DataRow row = (DataRow)CurrentBtn.Tag;
                    SetResCustomer(row);
                }
                catch { }
            }
        }

        /// <summary>
        /// In order mode a double-click both selects the customer and places the order.
        /// </summary>
        private void UsersBtn_DoubleClick(object sender, EventArgs e)
        {
            if (_IsBefore)
            {
                UsersBtn_Click(sender, e);
                Order_Click(sender, e);
            }
        }
        #endregion

        #region User Method
        /// <summary>
        /// Builds a UserRow x UserCol grid of read-only multiline text boxes inside pnlUserList,
        /// filled row by row with a 10-pixel gap.
        /// </summary>
        private void ShowUserBtnList()
        {
            int HBorder = 10;
            // Each tile gets an equal share of the panel after the gaps, e.g. width 830 with 4
            // columns gives (830 - 3 * 10) / 4 = 200.
            int w = (pnlUserList.Width - (UserCol - 1) * HBorder - 0) / UserCol;
            int h = (pnlUserList.Height - (UserRow - 1) * HBorder - 0) / UserRow;

            int max = UserRow * UserCol;
            UsersBtn = new TextBox[max];
            int i = 0;
            int x = 0;
            int y = 0;
            int index = 0;
            while (i < max)
            {
                UsersBtn[i] = new TextBox();
                UsersBtn[i].Size = new Size(w, h);
                UsersBtn[i].Location = new Point(x, y);
                UsersBtn[i].TextAlign = HorizontalAlignment.Left;
                UsersBtn[i].Font = new Font(this.Font.FontFamily, 12, FontStyle.Bold);
                UsersBtn[i].Click += new EventHandler(UsersBtn_Click);
                UsersBtn[i].DoubleClick += new EventHandler(UsersBtn_DoubleClick);
                UsersBtn[i].ReadOnly = true;
                UsersBtn[i].Multiline = true;
                UsersBtn[i].BorderStyle = BorderStyle.FixedSingle;
                // After the last column, x returns to 0 and y moves down one tile height plus the
                // gap; otherwise x moves right by one tile plus the gap.
                if ((++index) == UserCol)
                {
                    x = 0;
                    y += h + HBorder;
                    index = 0;
                }
                else x += w + HBorder;
                i++;
            }
            pnlUserList.Controls.AddRange(UsersBtn);
        }

        /// <summary>
        /// Makes text usable inside a DataTable.Select LIKE pattern: *, %, [ and ] are wrapped in
        /// brackets so they match literally, and a single quote is doubled so it cannot end the
        /// string literal.
        /// </summary>
        private static string EscapeFilter(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    escaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(ch);
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Fills the tiles with the customers matching the typed phone, first name and last name,
        /// all conditions joined with And, and blanks the tiles that are left over.
        /// </summary>
        private void BindUserToBtn()
        {
            if (datas == null || datas.Rows.Count < 1) return;
            // Any earlier customer choice is dropped whenever the tiles are rebuilt from data.
            BELVANIA.Reservation.Data.CurrentCustomer = null;
            int cp = CurrentPage - 1; // 0
            // Tiles available on this page; with CurrentPage 1 and a 4 x 4 grid this is 16.
            int total = (UserRow * UserCol) * CurrentPage;
            int i = 0;
            StringBuilder condition = new StringBuilder();
            // Phone text matches the start of either Phone or Mobile, e.g. "604" builds (Phone
            // like '604%' Or Mobile like '604%').
            if (phone.Length > 0)
            {
                condition.AppendFormat("And (Phone like '{0}%' Or Mobile like '{0}%') ", EscapeFilter(phone));
            }
            if (firstname.Length > 0)
            {
                condition.AppendFormat("And (FirstName like '{0}%' OR PinYin like '{0}%')", EscapeFilter(firstname));
            }
            if (lastname.Length > 0)
            {
                // Last name matches the start of LastName, or PinYin anywhere, since PinYin holds
                // first name followed by last name.
                condition.AppendFormat("And (LastName like '{0}%' OR PinYin like '%{0}%') ", EscapeFilter(lastname));
            }
            // Drops the leading "And" of the first condition so the filter starts with "(".
            if (condition.Length > 0)
            {
                condition.Remove(0, 3);
            }
            // An empty filter returns every row, so with no search text the newest customers fill
            // the tiles.
            DataRow[] rowsUser = datas.Select(condition.ToString());
            foreach (DataRow row in rowsUser)
            {
                // Matches beyond the tile count are not shown.
                if (i >= total) break;
                // Mobile is preferred; Phone is shown only when Mobile is empty.
                string phoneResult = string.Format("{0}", row["Mobile"]);
                if (phoneResult.Length < 1)
                    phoneResult = string.Format("{0}", row["Phone"]);
                StringBuilder userInfo = new StringBuilder();
                userInfo.AppendLine(Language.Get("Name", "Name") + ": " + string.Format("{0} {1}", row["FirstName"], row["LastName"]));
                userInfo.AppendLine(Language.Get("Phone", "Phone") + ": " + phoneResult);
                userInfo.AppendLine(Language.Get("Address", "Address") + ": " + string.Format("{0}", row["CustomerAddress"]));
                UsersBtn[i].Text = userInfo.ToString();
                UsersBtn[i].Tag = row;
                UsersBtn[i].Enabled = true;
                UsersBtn[i].BackColor = Color.White;
                UsersBtn[i].ForeColor = Color.Black;

                i++;
            }
            //更新狀態
            while (i < total)
            {
                // Tiles past the last match are blanked, disabled and greyed so they cannot be
                // clicked.
                UsersBtn[i].Text = string.Empty;
                UsersBtn[i].Enabled = false;
                UsersBtn[i].BackColor = Color.FromKnownColor(KnownColor.Control);
                UsersBtn[i].ForeColor = Color.Black;
                i++;
            }
        }
        #endregion

        #region isolated method

        /// <summary>
        /// Copies the trimmed box contents into the fields; the note goes to Cache.OrderNote rather
        /// than a field.
        /// </summary>
        public void SetValue()
        {
            firstname = textBox_FirstName.Text.Trim();
            lastname = textBox_LastName.Text.Trim();
            phone = textBox_AreaCode.Text.Trim();
            email = textBox_Email.Text.Trim();
            address = textBox_Address.Text.Trim();
            city = tCity.Text.Trim();
            Cache.OrderNote = textBox_Note.Text.Trim();
        }
        private void CheckNumber(int len)
        {
            try
            {
                string value = TBox[Index].Text;
                if (!App.CheckNumber(ref value))
                {
                    TBox[Index].Text = value;
                }
                else
                {
                    if (value.Length > len) TBox[Index].Text = value.Substring(0, len);
                }
            }
            catch { }
        }

        private bool CheckValue()
        {
            if (phone.Length > 0 && phone.Length < 8)
            {
                textBox_AreaCode.Focus();
                LblMsg.Text = Language.Get("PhoneNumberIsIncorrect", "Phone number is incorrect!");
                return false;
            }
            else if (email.Length > 0 && !Regex.IsMatch(email, @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
            {
                textBox_Email.Focus();
                LblMsg.Text = Language.Get("EmailIsIncorrect", "Email is incorrect!");
                return false;
            }
            return true;
        }

        private bool CheckCustomer()
        {
            // Checks the selected tile. It is true when an existing customer has been picked, and
            // in that case no new customer is created.
            if (CurrentBtn != null && CurrentBtn.Tag != null)
            {
                try
                {
                    DataRow row = (DataRow)CurrentBtn.Tag;
                    return true;
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the form to start a new customer.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Empties the entry boxes placed directly on the form, re-highlights the phone box and
        /// shows the unfiltered customer list.
        /// </summary>
        private void Clear()
        {
            IsBusy = true;
            // Only top-level controls are visited, so the tiles inside pnlUserList are not cleared
            // here; BindUserToBtn refreshes them below.
            foreach (Control c in this.Controls)
            {
                if (c.GetType() == new TextBox().GetType())
                {
                    c.Text = string.Empty;
                    c.Tag = null;
                }
            }
            IsBusy = false;
            TBox[Index].BackColor = Color.White;
            TBox[Index].ForeColor = Color.Black;
            // Set to -1 so SetFocus advances to 0, the phone box.
            Index = -1;
            SetFocus();

            // Drops both the delivery customer and the tile choice so the next order starts
            // without a customer.
            App.CurrentDeliveryCustomer = null;
            CurrentBtn = null;
            SetValue();
            BindUserToBtn();
        }

        /// <summary>
        /// Makes sure Reservation.Data.CurrentCustomer describes the customer for the order; false
        /// means the save failed and the caller must stop.
        /// </summary>
        private bool SaveCustomer()
        {
            SetValue();
            IsSelected();//去補最新資料 FirstName,LastName,Phone
            // With no names and a phone under 8 characters the order goes ahead without creating a
            // customer.
            if (firstname.Length < 1 && lastname.Length < 1 && phone.Length < 8)
            {
                //是否可以不用輸入任何資訊就可以接受訂單
                return true;
            }
            // A selected tile already loaded its customer through UsersBtn_Click, so nothing is
            // saved.
            if (CheckCustomer())
            {
            }
            else
            {
                if (firstname.Length > 0 || lastname.Length > 0 || phone.Length > 0 || email.Length > 0)
                {
                    // A new customer is built from the typed fields, with PinYin derived from the
                    // full name and the address from prov, city and address.
                    BELVANIA.Reservation.Data.CurrentCustomer = new BELVANIA.Reservation.Model.Res_Customer();

                    Reservation.Data.CurrentCustomer.StoreCode = App.CurrentStore.StoreCode;
                    Reservation.Data.CurrentCustomer.FirstName = firstname;
                    Reservation.Data.CurrentCustomer.LastName = lastname;
                    Reservation.Data.CurrentCustomer.PinYin = Language.ToPinYing(Reservation.Data.CurrentCustomer.FullName);
                    Reservation.Data.CurrentCustomer.Phone = phone;
                    Reservation.Data.CurrentCustomer.Email = email;
                    Reservation.Data.CurrentCustomer.CustomerAddress.ProvinceState = prov;
                    Reservation.Data.CurrentCustomer.CustomerAddress.City = city;
                    Reservation.Data.CurrentCustomer.CustomerAddress.Address1 = address;
                    Reservation.Data.CurrentCustomer.CreatedDatetime = DateTime.Now;
                    Reservation.Data.CurrentCustomer.CustomerAddress.CreatedDatetime = DateTime.Now;
                    Reservation.Data.CurrentCustomer.CustomerAddress.UpdatedDatetime = DateTime.Now;

                    // The save result decides whether the order continues; on failure LblMsg tells
                    // the operator and false is returned.
                    bool IsSave = BELVANIA.Reservation.Business.Business.SaveCustomer(App.POS.GetTerminalNumbers(6));
                    if (!IsSave)
                    {
                        LblMsg.Text = Language.Get("Saveinformationfail", "Save information fail !");
                        return false;
                    }
                }
                else
                {
                    BELVANIA.Reservation.Data.CurrentCustomer = null;
                }
            }
            return true;

        }

        /// <summary>
        /// Opens the POS order screen for a take-out order and records the outcome, without
        /// payment.
        /// </summary>
        private void SalesOrder()
        {
            // No take-out terminal, or one that is not connectable, ends the order before anything
            // is shown.
            Terminal t = GetTerminal();
            if (t == null) return;
            TakeOutBusiness takeoutBus = new TakeOutBusiness();
            takeoutBus.ConnectString = t.TerminalNumber;

            #region 將希望送外賣的客戶宣告出來
            // The delivery customer is loaded by the ID in the selected tile's row, from the
            // console terminal when it is connectable and from the local terminal otherwise.
            if (IsSelected())//判斷是CurrentBtn in UserBtn,和有沒有Tag
            {
                DataRow row = (DataRow)CurrentBtn.Tag;
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    App.CurrentDeliveryCustomer = new Customer().Get((Guid)row["ID"], App.ConsoleTerminal.TerminalNumber);
                }
                else
                {
                    App.CurrentDeliveryCustomer = new Customer().Get((Guid)row["ID"], App.LocalTerminal.TerminalNumber);
                }
            }
            else
            {
                App.CurrentDeliveryCustomer = null;
            }
            #endregion

            #region 開啟IM--自動結單--真正執行下單動作
            // Pickup time is fixed before the POS screen opens, so the order and the take-out
            // record carry the same value.
            App.PickupTime = DateTime.Now.AddMinutes(PickupTime);
            // Returns false when the screen is left without an order outcome; then nothing is
            // recorded.
            if (App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder))
            {
                // An order with items becomes a take-out record; with a null order nothing is
                // recorded.
                if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                {
                    #region 執行取外賣命令
                    TakeOutModel TakeOutModel = new TakeOutModel();
                    // The order's table ID serves as the take-out ticket number.
                    TakeOutModel.TicketNumber = CurrentSalesOrder.TableID;
                    TakeOutModel.SalesOrderID = CurrentSalesOrder.Id;
                    TakeOutModel.OrderTime = DateTime.Now;
                    TakeOutModel.PickupTime = App.PickupTime;
                    // Delivery mode is stored as 0, any other dispatch mode as 1.
                    TakeOutModel.OrderType = App.OrderDispatchMode == DispatchMode.Delivery ? 0 : 1;
                    TakeOutModel.TerminalNumber = t.TerminalNumber;
                    if (App.CurrentDeliveryCustomer != null)
                    {
                        TakeOutModel.CustomerID = App.CurrentDeliveryCustomer.ID;
                    }
                    App.MultipleEngine.TakeOutAdd(TakeOutModel);
                    // When orders print on placement, the printed order's record is updated with
                    // status type 2.
                    if (App.TakeOutOrderAndPrint)
                    {
                        Obj.Print(CurrentSalesOrder, true);
                        if (TakeOutModel != null)
                        {
                            TakeOutModel.StatusType = 2;
                            App.MultipleEngine.TakeOutUpdate(TakeOutModel);
                        }
                    }
                    #endregion
                }
                else if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count == 0)
                {
                    // An order returned with no items has its take-out record deleted, both
                    // through TakeOutBusiness on the take-out terminal and through MultipleEngine,
                    // and the form is cleared.
                    TakeOutModel TakeOutModel = new TakeOutModel();
                    TakeOutModel.TerminalNumber = t.TerminalNumber;
                    TakeOutModel.SalesOrderID = CurrentSalesOrder.Id;
                    takeoutBus.Tom = TakeOutModel;
                    takeoutBus.Delete();
                    App.MultipleEngine.TakeOutDelete(TakeOutModel);
                    Clear();
                }

                // A requested exit to login closes this dialog with OK.
                if (App.IsExitToLogin)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            #endregion
        }


        /// <summary>
        /// Like SalesOrder, but the order is checked out after it is placed, and the take-out
        /// record carries the local terminal's number.
        /// </summary>
        private void SalesOrderAndPay()
        {
            Terminal t = GetTerminal();
            if (t == null) return;
            TakeOutBusiness takeoutBus = new TakeOutBusiness();
            takeoutBus.ConnectString = t.TerminalNumber;

            #region 將希望送外賣的客戶宣告出來
            if (IsSelected())//判斷是CurrentBtn in UserBtn,和有沒有Tag
            {
                DataRow row = (DataRow)CurrentBtn.Tag;
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    App.CurrentDeliveryCustomer = new Customer().Get((Guid)row["ID"], App.ConsoleTerminal.TerminalNumber);
                }
                else
                {
                    App.CurrentDeliveryCustomer = new Customer().Get((Guid)row["ID"], App.LocalTerminal.TerminalNumber);
                }
            }
            else
            {
                App.CurrentDeliveryCustomer = null;
            }
            #endregion

            #region 開啟IM--自動結單--真正執行訂單與下單動作
            {
                App.PickupTime = DateTime.Now.AddMinutes(PickupTime);
                // When called from OrderAndPay_Click the time has already been set to -1, so this
                // saves -1 and the caller restores the original value.
                int currentProperty = App.PickupOrderPrintTime;    // 取得叫號系統的設定時間，例：5秒左右叫號，單位是秒數
                App.PickupOrderPrintTime = -1;                     // 叫號時間結束
                // A null or empty order skips both recording and checkout.
                if (App.AppPos.ShowPOS(Obj, ref CurrentSalesOrder))
                {
                    if (CurrentSalesOrder != null && CurrentSalesOrder.Items.Count > 0)
                    {
                        #region 執行取外賣命令
                        TakeOutModel TakeOutModel = new TakeOutModel();
                        TakeOutModel.SalesOrderID = CurrentSalesOrder.Id;
                        TakeOutModel.OrderTime = DateTime.Now;
                        TakeOutModel.PickupTime = App.PickupTime;
                        TakeOutModel.OrderType = App.OrderDispatchMode == DispatchMode.Delivery ? 0 : 1;
                        TakeOutModel.TerminalNumber = App.LocalTerminal.TerminalNumber;
                        if (App.CurrentDeliveryCustomer != null)
                        {
                            TakeOutModel.CustomerID = App.CurrentDeliveryCustomer.ID;
                        }
                        App.MultipleEngine.TakeOutAdd(TakeOutModel);
                        if (App.TakeOutOrderAndPrint)
                        {
                            Obj.Print(CurrentSalesOrder, true);
                        }
                        #endregion

                        #region CheckOut_Click
                        // Opens the checkout for the order; only a Completed status afterwards
                        // closes the take-out record and clears the form.
                        Obj.CheckOrder(CurrentSalesOrder, false);
                        App.PickupOrderPrintTime = currentProperty; // 還原具有叫號系統的設定時間
                        if (CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Completed)
                        {
                            takeoutBus.Tom = TakeOutModel;
                            takeoutBus.CheckOut();
                            App.MultipleEngine.TakeOutCheckOut(TakeOutModel);
                            Clear();
                        }
                        #endregion
                    }

                    // The print time is restored even when no order was placed.
                    App.PickupOrderPrintTime = currentProperty;         // 還原具有叫號系統的設定時間
                    // A requested exit to login disposes the form rather than setting a dialog
                    // result.
                    if (App.IsExitToLogin)
                    {
                        this.Dispose();
                    }
                }
                #endregion
            }

        }


        /// <summary>
        /// Returns the take-out terminal only when it exists and is connectable; an unreachable
        /// terminal is reported with its number, a missing one silently.
        /// </summary>
        private Terminal GetTerminal()
        {
            Terminal t = App.MultipleEngine.GetTakeOutTerminal();
            if (t == null)
            {
                return null;
            }
            if (!t.Connectable)
            {
                App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), t.TerminalNumber));
                return null;
            }
            return t;
        }

        /// <summary>
        /// 新增地址按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddress_Click(object sender, EventArgs e)
        {
            // With no tile selected, the typed details must pass validation and be saved before
            // the address dialog opens.
            if (!IsSelected())
            {
                if (!CheckValue())
                {
                    return;
                }

                if (!this.SaveCustomer())
                {
                    return;
                }
            }

            TakeOutUserAddr addr = new TakeOutUserAddr();

            // Customer data is reloaded only when the address dialog closes with OK; the dialog is
            // disposed either way.
            if (addr.ShowDialog() == DialogResult.OK)
            {
                this.GetCustomers();

                // With no tile selected, Clear rebuilds the tiles from the reloaded data;
                // otherwise only the selected tile's text is rewritten.
                if (this.CurrentBtn == null)
                {
                    Clear();
                }
                else
                {
                    Res_Customer customer = Reservation.Data.CurrentCustomer;

                    // Phone is cut to 13 characters, and each label is right-aligned to 10
                    // characters, e.g. "Name: " becomes four spaces then "Name: ".
                    string phoneNo = customer.Phone.Length <= 13 ? customer.Phone : customer.Phone.Substring(0, 13);
                    StringBuilder userInfo = new StringBuilder();
                    userInfo.AppendLine("Name: ".PadLeft(10) + customer.FullName);
                    userInfo.AppendLine("Phone: ".PadLeft(10) + phoneNo);
                    userInfo.AppendLine("Address: ".PadLeft(10) + customer.Address);

                    this.CurrentBtn.Text = userInfo.ToString();
                }
            }
            addr.Dispose();

        }

        /// <summary>
        /// Closes the form with OK and a delivery customer, taken from the selected tile when there
        /// is one, otherwise from the typed details.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // 若按鈕上頭有資料的話
            if (this.CurrentBtn != null && this.CurrentBtn.Tag != null)
            {
                try
                {

                    // If loading the tile's customer throws, control falls through to the
                    // typed-details path below.
                    DataRow row = (DataRow)this.CurrentBtn.Tag;

                    this.SetResCustomer(row);
                    App.CurrentDeliveryCustomer = Reservation.Data.CurrentCustomer;
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                catch { }
            }

            // 若顧客輸入必要資訊，創建一個新的客戶資料集合
            if (this.CheckValue() && this.SaveCustomer())
            {
                // The delivery customer is whatever SaveCustomer left in
                // Reservation.Data.CurrentCustomer.
                App.CurrentDeliveryCustomer = BELVANIA.Reservation.Data.CurrentCustomer;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// True only when a tile is selected and its Tag is a DataRow; a failed cast returns false.
        /// </summary>
        private bool IsSelected()
        {
            if (CurrentBtn != null && CurrentBtn.Tag != null)
            {
                try
                {
                    DataRow row = (DataRow)CurrentBtn.Tag;
                    return true;
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Replaces Reservation.Data.CurrentCustomer with the full stored customer whose ID is in
        /// the row, read from the console terminal when connectable, else the local one.
        /// </summary>
        private void SetResCustomer(DataRow row)
        {
            Reservation.Data.CurrentCustomer = new Res_Customer();
            Customer customer = null;
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                customer = new Customer().Get((Guid)row["ID"], App.ConsoleTerminal.TerminalNumber);
            }
            else
            {
                customer = new Customer().Get((Guid)row["ID"], App.LocalTerminal.TerminalNumber);
            }
            // If no customer is found, CurrentCustomer stays a new, empty Res_Customer.
            if (customer != null)
            {
                Reservation.Data.CurrentCustomer.AddedByUserId = customer.AddedByUserId;
                Reservation.Data.CurrentCustomer.AddressID = customer.AddressID;
                Reservation.Data.CurrentCustomer.CardNumber = customer.CardNumber;
                Reservation.Data.CurrentCustomer.Cars = customer.Cars;
                Reservation.Data.CurrentCustomer.CreatedDatetime = customer.CreatedDatetime;
                Reservation.Data.CurrentCustomer.CustomerAddress = customer.CustomerAddress;
                Reservation.Data.CurrentCustomer.DateAnniversay = customer.DateAnniversay;
                Reservation.Data.CurrentCustomer.DateOfBirth = customer.DateOfBirth;
                Reservation.Data.CurrentCustomer.EditedByUserId = customer.EditedByUserId;
                Reservation.Data.CurrentCustomer.Email = customer.Email;
                Reservation.Data.CurrentCustomer.Email2 = customer.Email2;
                Reservation.Data.CurrentCustomer.FirstName = customer.FirstName;
                Reservation.Data.CurrentCustomer.FlagIsActive = customer.FlagIsActive;
                Reservation.Data.CurrentCustomer.ID = customer.ID;
                Reservation.Data.CurrentCustomer.LastName = customer.LastName;
                Reservation.Data.CurrentCustomer.Sex = customer.Sex;
                Reservation.Data.CurrentCustomer.MembershipLevel = customer.MembershipLevel;
                Reservation.Data.CurrentCustomer.Mobile = customer.Mobile;
                Reservation.Data.CurrentCustomer.Notes = customer.Notes;
                Reservation.Data.CurrentCustomer.OnAccountAmount = customer.OnAccountAmount;
                Reservation.Data.CurrentCustomer.OnAccountLimit = customer.OnAccountLimit;
                Reservation.Data.CurrentCustomer.Phone = customer.Phone;
                Reservation.Data.CurrentCustomer.Preferences = customer.Preferences;

            }
        }
        #endregion

        #region Component
        /// <summary>
        /// Releases designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies their localized layout from the form's resources, wires
        /// the button and Load handlers, and shows the form maximized without a border.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TakeOutUser));
            this.textBox_Email = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_LastName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_FirstName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_AreaCode = new System.Windows.Forms.TextBox();
            this.label_phone = new System.Windows.Forms.Label();
            this.BtnClose = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.LblMsg = new System.Windows.Forms.Label();
            this.textBox_Note = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_Address = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.tCity = new System.Windows.Forms.TextBox();
            this.lblTicketNumber = new System.Windows.Forms.Label();
            this.LTicketNumber = new System.Windows.Forms.Label();
            this.btnOrderAndPay = new System.Windows.Forms.Button();
            this.btnAddress = new System.Windows.Forms.Button();
            this.pnlUserList = new System.Windows.Forms.Panel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.Keyboard = new global::BELVANIA.Reservation.ReservationKeyboard();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox_Email
            // 
            resources.ApplyResources(this.textBox_Email, "textBox_Email");
            this.textBox_Email.Name = "textBox_Email";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox_LastName
            // 
            this.textBox_LastName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.textBox_LastName, "textBox_LastName");
            this.textBox_LastName.Name = "textBox_LastName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_FirstName
            // 
            this.textBox_FirstName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.textBox_FirstName, "textBox_FirstName");
            this.textBox_FirstName.Name = "textBox_FirstName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_AreaCode
            // 
            resources.ApplyResources(this.textBox_AreaCode, "textBox_AreaCode");
            this.textBox_AreaCode.Name = "textBox_AreaCode";
            // 
            // label_phone
            // 
            resources.ApplyResources(this.label_phone, "label_phone");
            this.label_phone.Name = "label_phone";
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.cancel_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnOrder, "btnOrder");
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new System.EventHandler(this.Order_Click);
            // 
            // LblMsg
            // 
            resources.ApplyResources(this.LblMsg, "LblMsg");
            this.LblMsg.Name = "LblMsg";
            // 
            // textBox_Note
            // 
            resources.ApplyResources(this.textBox_Note, "textBox_Note");
            this.textBox_Note.Name = "textBox_Note";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBox_Address
            // 
            resources.ApplyResources(this.textBox_Address, "textBox_Address");
            this.textBox_Address.Name = "textBox_Address";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tCity
            // 
            resources.ApplyResources(this.tCity, "tCity");
            this.tCity.Name = "tCity";
            // 
            // lblTicketNumber
            // 
            resources.ApplyResources(this.lblTicketNumber, "lblTicketNumber");
            this.lblTicketNumber.Name = "lblTicketNumber";
            // 
            // LTicketNumber
            // 
            resources.ApplyResources(this.LTicketNumber, "LTicketNumber");
            this.LTicketNumber.Name = "LTicketNumber";
            // 
            // btnOrderAndPay
            // 
            this.btnOrderAndPay.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnOrderAndPay, "btnOrderAndPay");
            this.btnOrderAndPay.Name = "btnOrderAndPay";
            this.btnOrderAndPay.UseVisualStyleBackColor = true;
            this.btnOrderAndPay.Click += new System.EventHandler(this.OrderAndPay_Click);
            // 
            // btnAddress
            // 
            this.btnAddress.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnAddress, "btnAddress");
            this.btnAddress.Name = "btnAddress";
            this.btnAddress.UseVisualStyleBackColor = true;
            this.btnAddress.Click += new System.EventHandler(this.btnAddress_Click);
            // 
            // pnlUserList
            // 
            resources.ApplyResources(this.pnlUserList, "pnlUserList");
            this.pnlUserList.Name = "pnlUserList";
            // 
            // btnSelect
            // 
            this.btnSelect.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // Keyboard
            // 
            resources.ApplyResources(this.Keyboard, "Keyboard");
            this.Keyboard.Name = "Keyboard";
            this.Keyboard.TabStop = false;
            this.Keyboard.TargetControl = null;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // TakeOutUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.pnlUserList);
            this.Controls.Add(this.btnAddress);
            this.Controls.Add(this.btnOrderAndPay);
            this.Controls.Add(this.LTicketNumber);
            this.Controls.Add(this.lblTicketNumber);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tCity);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBox_Note);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBox_Address);
            this.Controls.Add(this.LblMsg);
            this.Controls.Add(this.Keyboard);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.textBox_Email);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_LastName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_FirstName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_AreaCode);
            this.Controls.Add(this.label_phone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TakeOutUser";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.UserInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
