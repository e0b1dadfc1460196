/*
 * Takes a phone booking: the caller's number finds a customer, then the operator picks a date and
 * time, products and staff, and saves everything as one order. The constructor and Load fill the
 * lookup tables and build the date, hour and minute tiles, then attach the grid and text-box
 * handlers. Clicking the phone box, the item grid or the staff grid opens one of four popup
 * panels, and each handler hides the others first, so at most one is open at a time. Customer ID,
 * order ID, the two placeholder flags and the delete-button timestamp are shared form state.
 * Close_Click checks staff availability, saves the order and then its items and staff.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using BELVANIA.Customers;
using BELVANIA.Phone;

namespace BELVANIA
{
    public partial class frmPhoneReservation : Form
    {
        /// <summary>
        /// Language.Set runs after InitializeComponent because it needs the controls to exist
        /// already. The customer popup starts hidden, so it only shows once a lookup returns more
        /// than one match.
        /// </summary>
        public frmPhoneReservation()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            pnlCustomerList.Visible = false;
            TimeTitle = gbTime.Text;

            // The timer ticks on the UI thread every 5 seconds, and timer1_Tick hides the delete
            // buttons after 10 idle seconds. A button therefore stays visible for somewhere
            // between 10 and 15 seconds.
            timer1.Interval = 5000;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Enabled = true;
            timer1.Start();
        }

        /// <summary>
        /// Used for three things: loading the lookup tables, linking a customer to a phone number,
        /// and writing the order, its items and its staff.
        /// </summary>
        PhoneOrder po = new PhoneOrder();
        /// <summary>
        /// Called by code that opens this form from somewhere the booking list is not wanted.
        /// </summary>
        public void HiddenListButton()
        {
            btnOrderList.Visible = false;
        }

        #region 属性

        /// <summary>
        /// Passed to SaveOrder and then replaced by its return value, which Close_Click treats as a
        /// failure when it is not above zero.
        /// </summary>
        private int _CustomerOrderID = 0;

        private Guid _CustomerID = Guid.Empty;

        private string  _PhoneNumber=string.Empty;

        /// <summary>
        /// True while dgvItem still holds only the placeholder row added in Load. The first real
        /// interaction clears that row and sets this flag to false; isInitUser does the same for
        /// dgvUser.
        /// </summary>
        private bool isInitItem = true;

        private bool isInitUser = true;

        private string TimeTitle = string.Empty;

        /// <summary>
        /// Load copies this value into the phone box when the box is empty. Picking a customer from
        /// the popup overwrites it.
        /// </summary>
        public string PhoneNumber { get { return _PhoneNumber; } set { _PhoneNumber = value; } }

        /// <summary>
        /// Write-only. It seeds _CustomerID, which is used for history, card info and SaveOrder
        /// unless a lookup replaces it.
        /// </summary>
        public Guid CustomerID {  set { _CustomerID = value; } }

        public int CustomerOrderID {  set { _CustomerOrderID = value; } }

        #endregion

        #region 窗体加载

        /// <summary>
        /// Until Phone_GetDataList replaces them, these are empty tables with no columns, so Select
        /// returns nothing instead of failing.
        /// </summary>
        private DataTable dtCates = new DataTable();
        private DataTable dtProducts = new DataTable();
        private DataTable dtUsers = new DataTable();

        /// <summary>
        /// The handlers are attached at the end, after tPhone.Text has been given its starting
        /// value. That way the initial assignment does not run tPhone_TextChanged and fire a second
        /// lookup.
        /// </summary>
        private void frmPhoneReservation_Load(object sender, EventArgs e)
        {
            pnlUserList.Width = 390;

            // Must run before any popup is opened, because the category, product and staff grids
            // read from these tables.
            Phone_GetDataList();

            InitDateTime();

            // If the box already holds text, an exact lookup runs on it. Otherwise the PhoneNumber
            // property is shown in the box and a partial-match list is tried.
            if (tPhone.Text.Length > 0)
            {
                ShowCustomerListByPhoneNumber();
                _PhoneNumber=tPhone.Text.Trim();
            }
            else
            {
                tPhone.Text = _PhoneNumber;
                CheckCustomerListByPhoneNumber();
            }

            // This placeholder row has no Tag. Every later check uses Rows[0].Tag != null to tell
            // "nothing picked yet" apart from real selections, and the same goes for dgvUser.
            dgvItem.Rows.Add(new object[] { "单击此处添加" });
            dgvItem.Rows[0].Height = 100;

            dgvUser.Rows.Add(new object[] { "单击此处添加" });
            dgvUser.Rows[0].Height = 100;

            // CellClick is wired to a method named as a selection handler, so it fires on every
            // click, including a click on the row that is already current.
            dgvCustomerList.CellClick += new DataGridViewCellEventHandler(dgvCustomerList_SelectionChanged);
            dgvItemHistory.CellClick += new DataGridViewCellEventHandler(dgvItemHistory_SelectionChanged);
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvUser.CellDoubleClick += new DataGridViewCellEventHandler(dgvUser_CellDoubleClick);
            dgvCateList.CellClick += new DataGridViewCellEventHandler(dgvCateList_CellClick);
            dgvCateItemList.CellClick += new DataGridViewCellEventHandler(dgvCateItemList_CellClick);
            dgvUserList.CellClick += new DataGridViewCellEventHandler(dgvUserList_CellClick);
            dgvItem.Click += new EventHandler(dgvItem_Click);
            dgvUser.Click += new EventHandler(dgvUser_Click);

            tPhone.TextChanged += new EventHandler(tPhone_TextChanged);
            tPhone.Click += new EventHandler(tPhone_Click);
            dtpDate.ValueChanged += new EventHandler(dtpDate_ValueChanged);
        }
   

        /// <summary>
        /// Fills the category, product and staff tables from one round trip to the database.
        /// </summary>
        void Phone_GetDataList()
        {
            DataSet ds = po.GetReservationData();
            // Tables are assigned by position: 0 is categories, 1 is products and 2 is staff. Any
            // other table count leaves all three empty.
            if (ds != null && ds.Tables != null && ds.Tables.Count == 3)
            {
                dtCates = ds.Tables[0];
                dtProducts = ds.Tables[1];
                dtUsers = ds.Tables[2];
            }
        }
        #endregion

        #region 初始化日期时间

        /// <summary>
        /// Builds clickable tiles in three group boxes: 5 days starting today, 15 hours from 8 to
        /// 22 in three rows of five, and 4 quarter-hour minutes. Each tile's Tag holds the value
        /// that its click handler writes into dtpDate.
        /// </summary>
        void InitDateTime()
        {
            // MinDate is today, so the picker cannot go into the past. Every date tile starts at
            // today, so every tile value is accepted.
            dtpDate.MinDate = DateTime.Today;
            dtpDate.Value = DateTime.Today;

            int x = 6;
            int y = 27;
            string[] days = new string[] { "今天", "明天", "后天" };
            string[] weeks = new string[] { "日", "一", "二", "三", "四", "五", "六" };

            #region 添加日期
            // Tiles are 65 px wide with a 75 px step, so tile i sits at x = 6 + 75*i. The fifth
            // tile (i = 4) sits at x = 306.
            for (int i = 0; i < 5; i++)
            {
                DateTime dt = DateTime.Today.AddDays(i);

                Label lbl = new Label();
                lbl.Click += new EventHandler(lblDate_Click);
                gbDate.Controls.Add(lbl);
                // The first three tiles use fixed words from days. Later tiles use the day of the
                // month plus "号", for example "15号" on the fifteenth. The weekday index comes from
                // DayOfWeek, where 0 is Sunday.
                lbl.Text = string.Format("{0}\r\n{1}", i < days.Length ? days[i] : dt.Day.ToString() + "号", "周" + weeks[(int)dt.DayOfWeek]);
                lbl.BackColor = Color.White;
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Tag = dt;
                lbl.Size = new Size(65, 55);
                lbl.Location = new Point(x, y);
                x = x + 75;
            }
            #endregion

            #region 添加小时
            // There are 15 hour values and 3 rows of 5 tiles, so both break checks trigger on the
            // very last tile. The row y starts at 27 and moves down 65 px per row.
            string Houers = "8,9,10,11,12,13,14,15,16,17,18,19,20,21,22";
            string[] hs = Houers.Split(',');
            int id = 0;
            for (int i = 0; i < 3; i++)
            {
                x = 6;
                for (int k = 0; k < 5; k++)
                {
                    Label lbl = new Label();
                    lbl.Click += new EventHandler(lblHour_Click);
                    gbHour.Controls.Add(lbl);
                    lbl.Text = hs[id];
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.Tag = hs[id];
                    lbl.BackColor = Color.White;
                    lbl.BorderStyle = BorderStyle.FixedSingle;
                    lbl.Size = new Size(65, 55);
                    lbl.Location = new Point(x, y);
                    x = x + 75;

                    id = id + 1;
                    // This stops the inner loop once every hour has a tile, so a list shorter than
                    // 15 values leaves its last row partly empty instead of indexing past the end.
                    if (id == hs.Length)
                    {
                        break;
                    }
                }
                y = y + 65;

                if (id == hs.Length)
                {
                    break;
                }
            }
            #endregion

            #region 添加分钟
            // This reuses hs for the four minute values. Minute tiles are larger: 80 by 60 px on a
            // 90 px step.
            string mins="00,15,30,45";
            hs = mins.Split(',');

            x = 6;
            for (int i = 0; i < 4; i++)
            {
                Label lbl = new Label();
                lbl.Click += new EventHandler(lblMinute_Click);
                gbMinute.Controls.Add(lbl);
                lbl.Text = hs[i];
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Tag = hs[i];
                lbl.BackColor = Color.White;
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.Size = new Size(80, 60);
                lbl.Location = new Point(x, 27);
                x = x + 90;
            }
            #endregion
        }

        /// <summary>
        /// Highlights the clicked date tile and resets the other tiles to white. The clicked tile's
        /// date is then combined with the picker's current hour and minute.
        /// </summary>
        void lblDate_Click(object sender, EventArgs e)
        {
            foreach (Control c in gbDate.Controls)
            {
                c.BackColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Orange;
            DateTime dt = (DateTime)((Control)sender).Tag;
            // Seconds are reset to 0. Assigning Value raises dtpDate_ValueChanged, which closes
            // any open popup.
            dtpDate.Value = new DateTime(dt.Year, dt.Month, dt.Day, dtpDate.Value.Hour, dtpDate.Value.Minute, 0);
            dtpDate.Refresh();
        }

        /// <summary>
        /// The Tag is an hour string such as "14", and Convert.ToInt32 turns it into 14. The date
        /// and minute already in the picker are kept.
        /// </summary>
        void lblHour_Click(object sender, EventArgs e)
        {
            foreach (Control c in gbHour.Controls)
            {
                c.BackColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Orange;
            int hour = Convert.ToInt32(((Control)sender).Tag);
            dtpDate.Value = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, hour, dtpDate.Value.Minute, 0);
            dtpDate.Refresh();
        }

        /// <summary>
        /// Sets only the minute. For example, picking "30" when the picker shows 2024-05-03 14:00
        /// gives 14:30 on the same day.
        /// </summary>
        void lblMinute_Click(object sender, EventArgs e)
        {
            foreach (Control c in gbMinute.Controls)
            {
                c.BackColor = Color.White;
            }
            ((Control)sender).BackColor = Color.Orange;
            int Mins = Convert.ToInt32(((Control)sender).Tag);
            dtpDate.Value = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, dtpDate.Value.Hour, Mins, 0);
            dtpDate.Refresh();
        }

        /// <summary>
        /// Every change to the booking time closes the lookup popups and hides both delete buttons.
        /// </summary>
        void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            pnlCateList.Visible = false;
            pnlCateItemList.Visible = false;
            pnlUserList.Visible = false;
            pnlCustomerList.Visible = false;

            btnDelUser.Visible = false;
            btnDelItem.Visible = false;
        }
        #endregion
        #region 显示客户
        /// <summary>
        /// Wired to the name box's Click. Customer search is handed to FrmGetCustomer, which is
        /// seeded with the number currently in the phone box.
        /// </summary>
        void lblCustomerName_Click(object sender, EventArgs e)
        {
            pnlCateList.Visible = false;
            pnlCateItemList.Visible = false;
            pnlUserList.Visible = false;
            btnDelUser.Visible = false;
            pnlCustomerList.Visible = false;

            FrmGetCustomer frm = new FrmGetCustomer();
            frm.PhoneNumber = tPhone.Text.Trim();
            frm.Activate();
            // Only an OK result updates the name, the customer ID and the history. Cancelling
            // leaves everything as it was.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                BELVANIA.Business.Customer cust = frm.SelectCustomer;
                tCustomerName.Text = cust.FullName;
                tCustomerName.Tag = cust.ID;
                _CustomerID = cust.ID;
                ShowHistory();

                // Links the chosen customer to the current phone number so that later lookups can
                // find them by that number.
                po.SetCustomerPhoneRelated(_CustomerID, tPhone.Text.Trim());
            }
        }
        /// <summary>
        /// The first click runs the exact lookup, and a second click while the list is open closes
        /// it. An empty box does nothing.
        /// </summary>
        void tPhone_Click(object sender, EventArgs e)
        {
            pnlCateList.Visible = false;
            pnlCateItemList.Visible = false;
            pnlUserList.Visible = false;
            btnDelUser.Visible = false;

            // The customer list toggles here, unlike the other popups, which this method always
            // closes.
            if (pnlCustomerList.Visible)
            {
                pnlCustomerList.Visible = false;
            }
            else if (tPhone.Text.Trim().Length > 0)
            {
                ShowCustomerListByPhoneNumber();
            }
        }

        /// <summary>
        /// Called on every edit, including changes made in code. It chooses between an exact lookup
        /// and a partial-match list, based on the trimmed text.
        /// </summary>
        void tPhone_TextChanged(object sender, EventArgs e)
        {
            pnlCateList.Visible = false;
            pnlCateItemList.Visible = false;
            pnlUserList.Visible = false;
            btnDelUser.Visible = false;
            pnlCustomerList.Visible = false;
           
            string phone = tPhone.Text.Trim();

            // The escaped literal matches the four characters backslash, r, backslash, n at the
            // end of the text, not a real line break. Those characters are stripped before the
            // lookup.
            if (phone.EndsWith("\\r\\n"))
            {
                string p = phone.Replace("\\r\\n", "");
                // Assigning Text here raises this handler again with the stripped value, before
                // the call on the next line runs.
                tPhone.Text = p;
                ShowCustomerListByPhoneNumber();
            }
            else if (phone.Length == 7 || phone.Length == 11 || phone.Length == 12)
            {
                // Lengths 7, 11 and 12 count as complete numbers and get the exact lookup. Any
                // other length, including 0, gets the partial-match list instead.
                ShowCustomerListByPhoneNumber();
            }
            else
            {
                CheckCustomerListByPhoneNumber();
            }
        }

        /// <summary>
        /// Runs the exact-number procedure. Exactly one match fills the name straight away. Several
        /// matches fill the popup for the operator to choose from. No match falls back to the
        /// partial list.
        /// </summary>
        void ShowCustomerListByPhoneNumber()
        {
            dgvCustomerList.Rows.Clear();
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCustomerConsumptionList");
            if (conn != null)
            {

                string phone = tPhone.Text.Trim();
                // Numbers longer than 11 characters are cut to their last 11 only when they
                // contain one of the listed three-digit prefixes followed by at least 8 digits.
                // For example, "9013123456789" (13 characters) becomes "3123456789"... it keeps
                // its last 11 characters, "13123456789".
                if (phone.Length > 11 && System.Text.RegularExpressions.Regex.IsMatch(phone, @"((013)|(015)|(018)|(017)|(014))\d{8,15}"))
                {
                    phone = phone.Substring(phone.Length - 11);
                }
                ss.Connection = conn;
                ss.CmdText = "[dbo].[Phone_GetCustomerList]";
                ss.Param("@Phone", phone, 50);

                DataRow[] rows = ss.GetRows();
                // The pooled connection is given back right after the rows are read, before any UI
                // work.
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);

                int count = rows.Length;
                if (count > 0)
                {
                    int i = 0;
                    // A single match skips the popup. The name is written as "First Last" with a
                    // space, and the card balances are loaded as well.
                    if (count == 1)
                    {
                        tCustomerName.Text = string.Format("{0} {1}", rows[i]["FirstName"], rows[i]["LastName"]);
                        tCustomerName.Tag = rows[i]["ID"];
                        _CustomerID = new Guid(rows[i]["ID"].ToString());

                        ShowHistory();
                        ShowCustomerInfo();
                    }
                    else
                    {
                        while (i < count)
                        {
                            dgvCustomerList.Rows.Add(new object[] {string.Format("{0}{1}", rows[i]["FirstName"], rows[i]["LastName"])});
                            dgvCustomerList.Rows[i].Tag = rows[i];
                            dgvCustomerList.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);
                            dgvCustomerList.Rows[i].Height = 55;
                            i++;
                        }
                        // The panel shows at most 12 rows of 55 px, plus a 3 px margin. For
                        // example, 4 matches give 223 px, and 20 matches give 663 px with the rest
                        // reached by scrolling.
                        pnlCustomerList.Height = ((count > 12 ? 12 : count) * 55) + 3;
                        pnlCustomerList.Visible = true;
                        pnlCustomerList.Refresh();
                    }
                }
                else
                {
                    CheckCustomerListByPhoneNumber();
                }
            }
        }

        /// <summary>
        /// Fills dgv with one line per stored-value or discount card, or one line per count-card
        /// product with uses left. The data comes from a two-query batch run on its own connection.
        /// </summary>
        void ShowCustomerInfo()
        {
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
            // A failed connection leaves dgv holding whatever it showed before. It is cleared only
            // further down, after a successful query.
            if (!ss.IsConn())
            {
                ss.Dispose();
                return;
            }
           
            DataTable dt=null;
            DataRow[] rows = null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The first query returns card products for every card. Each customer card is then
            // matched to its rows by CardNumber in memory.
            sb.AppendLine("select a.CardNumber,p.ProductName,a.TimesTotal,a.TimesUsed,a.TimesRemain from dbo.GiftCardProducts a inner join dbo.Product p on a.ProductID=p.ProductID;");
            sb.AppendLine("select gc.*,tp.GiftCardTypeName,u.FirstName+u.LastName UserName from ( select  * from dbo.GiftCard where CustomerID=@CustomerID ) gc ");
            sb.AppendLine("inner join dbo.GiftCardType tp on gc.GiftCardTypeID=tp.GiftCardTypeID ");
            sb.AppendLine("inner join dbo.[User] u on gc.UserID=u.UserID ");
            ss.CmdText = sb.ToString();
            ss.Param("@CustomerID", _CustomerID);
            DataSet ds = ss.GetDataSet();
            ss.Dispose();

            if (ds != null)
            {
                // Table 0 is card products and table 1 is this customer's cards. Any other table
                // count leaves dgv unchanged.
                if (ds.Tables!=null && ds.Tables.Count == 2)
                {
                    dt = ds.Tables[0];
                    rows = ds.Tables[1].Select();

                    // An exception anywhere in the loop is swallowed, so dgv can end up holding
                    // only the lines added before the failure.
                    try
                    {
                        dgv.Rows.Clear();
                        #region 显示券卡信息
                        for (int i = 0; i < rows.Length; i++)
                        {
                            string name = "储值卡";
                            // Putting "0" in front turns a null or DBNull into "0", which gives 0.
                            // A value of 7 becomes "07", which gives 7. A positive ID loads a
                            // discount whose name becomes the card label.
                            int DiscountID = Convert.ToInt32(string.Format("0{0}", rows[i]["DiscountID"]));

                            if (DiscountID > 0)
                            {
                                BELVANIA.Business.Discount d = new BELVANIA.Business.Discount().Get(DiscountID);
                                if (d != null)
                                {
                                    name = d.Name + "折扣卡";
                                }
                            }

                            string tmp = string.Empty;
                            // A card that has product rows is shown only through those rows, and
                            // each product with uses left gets its own line. If every row has 0
                            // remaining, the card adds no line at all.
                            DataRow[] dr = dt.Select(string.Format("CardNumber='{0}'", rows[i]["CardNumber"]));
                            if (dr != null && dr.Length > 0)
                            {
                                int TimesRemain = 0;
                                for (int m = 0; m < dr.Length; m++)
                                {
                                    TimesRemain = Convert.ToInt32(string.Format("0{0}", dr[m]["TimesRemain"]));
                                    if (TimesRemain > 0)
                                    {
                                        name = string.Format("{0}计次卡", dr[m]["ProductName"]);
                                        tmp = string.Format("剩余{0}次", dr[m]["TimesRemain"]);
                                        dgv.Rows.Add(new object[] { name, tmp });
                                    }
                                }
                            }
                            else
                            {
                                // Only cards with no product rows show a balance line, using the
                                // card's name from above and its GiftCardBalance.
                                tmp = string.Format("余额{0}元", Convert.ToDouble(string.Format("{0}", rows[i]["GiftCardBalance"])));
                                dgv.Rows.Add(new object[] { name, tmp });
                            }
                        }
                        #endregion
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Lists customers whose number partly matches the box, showing each one's full phone
        /// number. It leaves the name field alone, and an empty box or no match leaves the popup
        /// hidden.
        /// </summary>
        void CheckCustomerListByPhoneNumber()
        {
            pnlCustomerList.Visible = false;
            dgvCustomerList.Rows.Clear();
            if (tPhone.Text.Trim().Length < 1)
                return;
 
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCustomerConsumptionList");
            if (conn != null)
            {
                string phone = tPhone.Text.Trim();
                // Unlike the exact lookup, this always cuts to the last 11 characters. For
                // example, "008613912345678" becomes "13912345678".
                if (phone.Length > 11)
                {
                    phone = phone.Substring(phone.Length - 11);
                }
                ss.Connection = conn;
                ss.CmdText = "[dbo].[Phone_CheckCustomerList]";
                ss.Param("@Phone", phone, 50);
                DataRow[] rows = ss.GetRows();
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);

                int count = rows.Length;
                if (count > 0)
                {
                    int i = 0;
                    while (i < count)
                    {
                        dgvCustomerList.Rows.Add(new object[] { string.Format("{0}{1} {2}", rows[i]["FirstName"], rows[i]["LastName"],rows[i]["Phone"]) });
                        dgvCustomerList.Rows[i].Tag = rows[i];
                        dgvCustomerList.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);
                        dgvCustomerList.Rows[i].Height = 55;
                        i++;
                    }
                    pnlCustomerList.Height = ((count > 12 ? 12 : count) * 55) + 3;
                    pnlCustomerList.Visible = true;
                    pnlCustomerList.Refresh();
                }
            }
        }
        /// <summary>
        /// Applies the clicked customer row. The row's Tag holds the DataRow stored by either
        /// lookup.
        /// </summary>
        private void dgvCustomerList_SelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCustomerList.CurrentRow != null && dgvCustomerList.CurrentRow.Tag != null)
            {
                DataRow row = dgvCustomerList.CurrentRow.Tag as DataRow;
                pnlCustomerList.Visible = false;

                // Setting the phone text raises tPhone_TextChanged, which may run another lookup
                // for the new number. The name, ID and history set afterwards then override
                // whatever that lookup filled in.
                tPhone.Text = row["Phone"].ToString();

                tCustomerName.Text = string.Format("{0}{1}", row["FirstName"], row["LastName"]);
                tCustomerName.Tag = row["ID"];
                _CustomerID = new Guid(row["ID"].ToString());
                _PhoneNumber = row["Phone"].ToString(); 
                ShowHistory();
            }
        }
        #endregion
        #region 消费产品大类和项
        /// <summary>
        /// On the first click, the placeholder row is removed before the category popup opens.
        /// After that, clicks just toggle the popup.
        /// </summary>
        void dgvItem_Click(object sender, EventArgs e)
        {
            if (isInitItem)
            {
                isInitItem = false;
                dgvItem.Rows.Clear();
            }

            ShowCateList();
        }

        /// <summary>
        /// Closes the other popups. A second call while the category list is open only closes it.
        /// </summary>
        void ShowCateList()
        {
            pnlCustomerList.Visible = false;
            pnlCateItemList.Visible = false;
            pnlUserList.Visible = false;
            // Returning here makes the item grid's click act as an open/close toggle.
            if (pnlCateList.Visible)
            {
                pnlCateList.Visible = false;
                return;
            }
            #region 填充大类
            // Categories are loaded into the grid only once. Later calls reuse the rows, so
            // changes to dtCates after the first open are not shown.
            if (dgvCateList.Rows.Count < 1)
            {
                DataRow[] rows = dtCates.Select();
                int count = rows.Length;
                int i = 0;
                while (i < count)
                {
                    dgvCateList.Rows.Add(new object[] {string.Format("{0}",rows[i]["ProductCategoryName"]) });
                    dgvCateList.Rows[i].Tag = rows[i]["ProductCategoryID"];
                    dgvCateList.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);
                    dgvCateList.Rows[i].Height = 55;
                    i++;
                }
            }
            #endregion

            if (dgvCateList.Rows.Count > 0)
            {
                // The panel shows at most 11 rows, so 11 or more categories give 11*55 + 3 = 608
                // px.
                pnlCateList.Height = ((dgvCateList.Rows.Count > 11 ? 11 : dgvCateList.Rows.Count) * 55) + 3;
                pnlCateList.Visible = true;
            }
            else
            {
                pnlCateList.Visible = false;
            }
        }

        void dgvCateList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCateList.CurrentRow != null && dgvCateList.CurrentRow.Tag != null)
            {
                ShowCateItemList();
            }
        }

        /// <summary>
        /// Fills the product popup with products of the highlighted category. Each row's Tag holds
        /// the ProductID.
        /// </summary>
        void ShowCateItemList()
        {
            dgvCateItemList.Rows.Clear();
            int _CategoryID = Convert.ToInt32(dgvCateList.CurrentRow.Tag);
            #region 查询二级产品
            // The filter is built as a string. The category ID is already an int here, so the
            // quoted value is always numeric.
            DataRow[] rows = dtProducts.Select(string.Format("ProductCategoryID='{0}'", _CategoryID));
            int count = rows.Length;
            #endregion

            if (count > 0)
            {
                int i = 0;
                while (i < count)
                {
                     dgvCateItemList.Rows.Add(new object[] {string.Format("{0}",rows[i]["ProductName"]) });
                    dgvCateItemList.Rows[i].Tag = rows[i]["ProductID"];
                    dgvCateItemList.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);
                    dgvCateItemList.Rows[i].Height = 55;
                    i++;
                }
                if (count > 0)
                {
                    pnlCateItemList.Height = ((count > 11 ? 11 : count) * 55) + 3;
                    pnlCateItemList.Visible = true;
                }
                else
                {
                    pnlCateItemList.Visible = false;
                }
            }
            else
            {
                pnlCateItemList.Visible = false;
            }
        }

        /// <summary>
        /// Adds the clicked product to the order list unless a row with the same ProductID is
        /// already there.
        /// </summary>
        void dgvCateItemList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCateItemList.CurrentRow != null && dgvCateItemList.CurrentRow.Tag != null)
            {
                int id = Convert.ToInt32(dgvCateItemList.CurrentRow.Tag);
                int count = dgvItem.Rows.Count;
                #region 判断是否存在

                bool IsExist=false;
                // A row with no Tag converts to 0, so it is never treated as a copy of a real
                // product ID.
                for(int i=0;i<count;i++)
                {
                    if(Convert.ToInt32(dgvItem.Rows[i].Tag)== id)
                    {
                        IsExist=true;
                        break;
                    }
                }
                #endregion

                if (!IsExist)
                {
                    // The new row lands at index count because AllowUserToAddRows is off, so there
                    // is no trailing new-row slot ahead of it.
                    dgvItem.Rows.Add(new object[] {dgvCateItemList.CurrentRow.Cells[0].Value});
                    dgvItem.Rows[count].Tag = dgvCateItemList.CurrentRow.Tag;
                    dgvItem.Rows[count].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);
                    dgvItem.Rows[count].Height = 50;
                }
            }
        }
        #endregion

        #region 消费员工
 
        /// <summary>
        /// Clears the staff placeholder row on the first click, then toggles the staff popup.
        /// </summary>
        void dgvUser_Click(object sender, EventArgs e)
        {
            if (isInitUser)
            {
                isInitUser = false;
                dgvUser.Rows.Clear();
            }

            ShowUserList();
        }

        /// <summary>
        /// Rebuilds the staff popup on every opening. Each staff row is followed by one small,
        /// untagged row per distinct booking time, so clicking a booking line adds nothing.
        /// </summary>
        void ShowUserList()
        {
            pnlCustomerList.Visible = false;
            pnlCateList.Visible = false;
            pnlCateItemList.Visible = false;
            if (pnlUserList.Visible)
            {
                pnlUserList.Visible = false;
                return;
            }

            dgvUserList.Rows.Clear();
            #region 获取预约信息

            // If no connection is available, dtOrders stays an empty table with no columns.
            DataTable dtOrders = new DataTable();
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "ShowUserList");
            if (conn != null)
            {
                ss.Connection = conn;
                ss.CmdText = "[dbo].[Phone_GetOrderUserList]";
                dtOrders = ss.GetTable();
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }


            #endregion
            #region 填充美容师

            int Height = 0;
            int line = 0;
            // line tracks the grid index separately from i, because booking rows are placed in
            // between staff rows.
            DataRow[] rows = dtUsers.Select();
            for (int i = 0; i < rows.Length; i++)
            {
                dgvUserList.Rows.Add(new object[] { string.Format("{0}{1}", rows[i]["FirstName"], rows[i]["LastName"]) });
                dgvUserList.Rows[line].Tag = rows[i]["UserID"];
                dgvUserList.Rows[line].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);

                dgvUserList.Rows[line].Height = 55;
                line = line + 1;
                Height = Height + 55;

                // dtOrders is filtered by each staff member's UserID to find that person's
                // existing bookings.
                DataRow[] order = dtOrders.Select(string.Format("UserID='{0}'", rows[i]["UserID"]));
                if (order.Length > 0)
                {
                    List<DateTime> dts = new List<DateTime>();
                    for (int j = 0; j < order.Length; j++)
                    {
                        DateTime dt;
                        if (DateTime.TryParse(order[j]["OrderDateTime"].ToString(), out dt))
                        {
                            // Seconds are dropped so that bookings differing only in seconds show
                            // as one line for each staff member.
                            dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
                            if (!dts.Contains(dt))
                            {
                                dts.Add(dt);
                                DateTime fr = dt;
                                // "0" is put in front so that a missing Time reads as 0, which
                                // leaves the end time blank. Time is in seconds. For example,
                                // 14:00 with 5400 seconds shows the end time 15:30.
                                double tm = Convert.ToDouble("0" + order[j]["Time"]?.ToString());
                                DateTime to = fr.AddSeconds(tm);
                                string ToTime = string.Empty;
                                if (tm > 0)
                                {
                                    ToTime = to.ToString("HH:mm");
                                }
                                dgvUserList.Rows.Add(new object[] { string.Format("已约： {0}  -  {1}", fr.ToString("yyyy-MM-dd HH:mm"), ToTime) });
                                dgvUserList.Rows[line].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 12f, FontStyle.Regular);
                                dgvUserList.Rows[line].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                                dgvUserList.Rows[line].Height = 25;
                                line = line + 1;
                                Height = Height + 25;
                            }
                            
                        }
                    }
                }
            }

            #endregion

            // The panel grows by 55 px per staff member and 25 px per booking line, up to 605 px.
            // For example, 2 staff with 3 bookings give 110 + 75 + 3 = 188 px.
            pnlUserList.Height = (Height > 605 ? 605 : Height) + 3;
            pnlUserList.Visible = true;
        }

        /// <summary>
        /// Works like the product pick: only tagged staff rows are added, and a UserID already in
        /// dgvUser is skipped.
        /// </summary>
        void dgvUserList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvUserList.CurrentRow != null && dgvUserList.CurrentRow.Tag != null)
            {
                int id = Convert.ToInt32(dgvUserList.CurrentRow.Tag);
                int count = dgvUser.Rows.Count;
                #region 判断是否存在

                bool IsExist = false;
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToInt32(dgvUser.Rows[i].Tag) == id)
                    {
                        IsExist = true;
                        break;
                    }
                }
                #endregion

                if (!IsExist)
                {
                    dgvUser.Rows.Add(new object[] {dgvUserList.CurrentRow.Cells[0].Value});
                    dgvUser.Rows[count].Tag = dgvUserList.CurrentRow.Tag;
                    dgvUser.Rows[count].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);
                    dgvUser.Rows[count].Height = 50;
                }
            }
        }
        #endregion
        #region 显示删除按钮

        /// <summary>
        /// A double-click on a real item shows the delete button next to that row and starts its
        /// 10-second visibility window. A double-click on the placeholder shows nothing.
        /// </summary>
        void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            pnlCateList.Visible = false;
            pnlCateItemList.Visible = false;
            pnlUserList.Visible = false;
            pnlCustomerList.Visible = false;
            btnDelUser.Visible = false;
            if (dgvItem.CurrentRow != null && dgvItem.CurrentRow.Tag != null)
            {
                // The cell rectangle is relative to the grid. The button's Top is set to the cell
                // top plus one button height as an offset.
                Rectangle rec = dgvItem.GetCellDisplayRectangle(dgvItem.CurrentCell.ColumnIndex, dgvItem.CurrentCell.RowIndex, false);
                btnDelItem.Top = rec.Top + btnDelItem.Height;
                btnDelItem.Visible = true;
                ShowDelTime = DateTime.Now;
            }
        }

        void dgvUser_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            pnlCateList.Visible = false;
            pnlCateItemList.Visible = false;
            pnlUserList.Visible = false;
            pnlCustomerList.Visible = false;
            btnDelUser.Visible = false;
            if (dgvUser.CurrentRow != null && dgvUser.CurrentRow.Tag != null)
            {
                Rectangle rec = dgvUser.GetCellDisplayRectangle(dgvUser.CurrentCell.ColumnIndex, dgvUser.CurrentCell.RowIndex, false);
                btnDelUser.Top = rec.Top + btnDelUser.Height;
                btnDelUser.Visible = true;

                ShowDelTime = DateTime.Now;
            }
        }
        #endregion
        #region 显示历史信息
        /// <summary>
        /// Loads the customer's past products into dgvItemHistory. Table 0 supplies the product
        /// names, times and IDs, and table 1 supplies the name shown in front of each one.
        /// </summary>
        void ShowHistory()
        {
            dgvItemHistory.Rows.Clear();
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "frmPhoneReservation.ShowHistory");
            if (conn != null)
            {
                ss.Connection = conn;
                ss.CmdText = "[dbo].[Phone_GetHistoryByCustomerID]";
                ss.Param("@CustomerID", _CustomerID);
                DataSet ds = ss.GetDataSet();

                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);

                // Rows of the two tables are paired by position, so row i of table 1 labels row i
                // of table 0.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataRow[] rows = ds.Tables[0].Select();
                    DataRow[] rows2 = ds.Tables[1].Select();
                    //历史产品的行
                    int i = 0;
                    int j = 0;
                    while (i < rows.Length)
                    {
                        dgvItemHistory.Rows.Add(new object[] { string.Format("{0}  {1}", rows2[i]["Name"], rows[i]["Name"]), rows[i]["Time"] });
                        dgvItemHistory.Rows[j].Tag = rows[i]["ID"];
                        dgvItemHistory.Rows[j].Cells[0].Style.Font = new System.Drawing.Font(this.Font.FontFamily, 20f, FontStyle.Regular);
                        dgvItemHistory.Rows[j].Cells[1].Style.Font = new System.Drawing.Font(this.Font.FontFamily, 12f, FontStyle.Regular);
                        dgvItemHistory.Rows[j].Height = 35;
                        j = j + 1;
                        i = i + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the clicked history row into the order list, with the history Tag as the product
        /// ID. Unlike the catalog pick, there is no duplicate check, so each click adds a row.
        /// </summary>
        void dgvItemHistory_SelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvItemHistory.CurrentRow != null && dgvItemHistory.CurrentRow.Tag != null)
            {
                if (isInitItem)
                {
                    isInitItem = false;
                    dgvItem.Rows.Clear();
                }
                int count = dgvItem.Rows.Count;
                dgvItem.Rows.Add(new object[] {dgvItemHistory.CurrentRow.Cells[0].Value});
                dgvItem.Rows[count].Tag = dgvItemHistory.CurrentRow.Tag;
                dgvItem.Rows[count].DefaultCellStyle.Font = new System.Drawing.Font(this.Font.FontFamily, 22f, FontStyle.Regular);
                dgvItem.Rows[count].Height = 50;
            }
        }

        #endregion

        #region 关闭窗体
        /// <summary>
        /// Wired to BtnClose, it saves the booking. When staff are chosen, their availability must
        /// pass first. Then the order is written, followed by its items and staff. The form closes
        /// only when the save returns an order ID above zero.
        /// </summary>
        void Close_Click(object sender, EventArgs e)
        {
            string[] userIDs = new string[] { };
            string[] prodcutIDs = new string[] { };
            // Product IDs are collected only when at least one staff member is chosen, because
            // they are used just for the staff time check.
            if (dgvUser.Rows.Count > 0 && dgvUser.Rows[0].Tag != null)
            {
                userIDs = new string[dgvUser.Rows.Count];
                for (int i = 0; i < dgvUser.Rows.Count; i++)
                {
                    userIDs[i] = dgvUser.Rows[i].Tag.ToString();
                }

                if (dgvItem.Rows.Count > 0 && dgvItem.Rows[0].Tag != null)
                {
                    prodcutIDs = new string[dgvItem.Rows.Count];
                    for (int i = 0; i < dgvItem.Rows.Count; i++)
                    {
                        prodcutIDs[i] = dgvItem.Rows[i].Tag.ToString();
                    }
                }

                // A clash has already been reported to the operator, so returning here leaves the
                // form open and nothing is saved.
                if (!CheckUserTime(userIDs, prodcutIDs, dtpDate.Value))
                {
                    return;
                }
            }
      

            // The time saved is the picker value, whatever tiles or picker edits produced it.
            _CustomerOrderID = po.SaveOrder(_CustomerID, App.CurrentUser.Id, tCustomerName.Text, tPhone.Text, _CustomerOrderID, tNote.Text.Trim(),dtpDate.Value);
            if (_CustomerOrderID > 0)
            {
                #region 保存consumption

                if (dgvItem.Rows.Count > 0 && dgvItem.Rows[0].Tag != null)
                {
                    for (int i = 0; i < dgvItem.Rows.Count; i++)
                    {
                        // Each product is saved with quantity 1, one call per row.
                        po.SaveOrderItem(Convert.ToInt32(dgvItem.Rows[i].Tag), 1, _CustomerOrderID);
                    }
                }
                if (dgvUser.Rows.Count > 0 && dgvUser.Rows[0].Tag != null)
                {
                    for (int i = 0; i < dgvUser.Rows.Count; i++)
                    {
                        po.SaveOrderUser(Convert.ToInt32(dgvUser.Rows[i].Tag), _CustomerOrderID);
                    }
                }
                #endregion
                Close();
            }
            else
            {
                MessageBox.Show("数据保存失败！");
            }
        }

        /// <summary>
        /// Set on every delete-button show, and compared by timer1_Tick to hide both buttons after
        /// 10 seconds.
        /// </summary>
        DateTime ShowDelTime = DateTime.Now;
        Timer timer1 = new Timer();
        /// <summary>
        /// Hides both delete buttons together once the last show is more than 10 seconds old.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - ShowDelTime).TotalSeconds > 10)
            {
                btnDelItem.Visible = false;
                btnDelUser.Visible = false;
            }
        }
        /// <summary>
        /// Removes the highlighted order item and hides its delete button. The placeholder is not
        /// restored, so deleting every row leaves the grid empty.
        /// </summary>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            if (dgvItem.CurrentRow != null)
            {
                int id = Convert.ToInt32(dgvItem.CurrentRow.Tag);
 
                btnDelItem.Visible = false;
                dgvItem.Rows.Remove(dgvItem.CurrentRow);
            }
        }

        private void btnDelUser_Click(object sender, EventArgs e)
        {
            if (dgvUser.CurrentRow != null)
            {
                int id = Convert.ToInt32(dgvUser.CurrentRow.Tag);
              
                btnDelUser.Visible = false;
                dgvUser.Rows.Remove(dgvUser.CurrentRow);
            }
        }

        /// <summary>
        /// Closes without saving, but only after the operator confirms.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (App.POSConfirm("确定要取消本次预约吗？"))
            {
                Close();
            }
        }

        /// <summary>
        /// Opens the booking list as a modal dialog. This form waits until it is closed.
        /// </summary>
        private void btnOrderList_Click(object sender, EventArgs e)
        {
            frmPhoneReservationList frm = new frmPhoneReservationList();
            frm.ShowDialog();
        }
        #endregion

        #region 检查美容师时间是否冲突

        /// <summary>
        /// 检查美容师服务时间和预约时间是否冲突
        /// </summary>
        bool CheckUserTime(string[] UserIDs,string[] ProductIDs,DateTime OrderTime)
        {
            // With no staff there is nothing to check, so the order counts as free.
            if (UserIDs.Length == 0)
                return true;

            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
            if (ss.IsConn())
            {
                ss.CmdText = "[dbo].GetWorkingServerUsers";
                DataTable dt = ss.GetTable();
                ss.Dispose();
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (string id in UserIDs)
                    {
                        int t = Convert.ToInt32(id);
                        // Only bookings with a positive Time are checked. Staff with no such
                        // bookings pass.
                        DataRow[] rows = dt.Select(string.Format("UserID='{0}' and Time>0",t));
                        if(rows==null ||rows.Length==0){
                            continue;
                        }

                        foreach (DataRow row in rows)
                        {
                            DateTime NewFrom = OrderTime;
                            DateTime OldFrom = Convert.ToDateTime(row["OrderTime"]);
                            // Time is in seconds, so dividing by 60 gives minutes. For example, a
                            // 10:00 booking with 3600 seconds ends at 11:00.
                            DateTime OldTo = OldFrom.AddMinutes(Convert.ToDouble(row["Time"])/60);
                            // GetProductSpendTime is negative, so the window opens that many
                            // minutes before the existing booking. For example, with a 10:00 to
                            // 11:00 booking and 90 minutes of products, any start strictly between
                            // 08:30 and 11:00 clashes.
                            if (NewFrom > OldFrom.AddMinutes(GetProductSpendTime(ProductIDs)) && NewFrom < OldTo)
                            {
                                App.POSInfo(Language.Get("Inthisperiodoftimehasbeenbookedabeauticianpleasechangeorreplacethebeautician", "美容师在此时间段已有预约了，请改期或更换美容师!"));
                                return false;
                            }
                        }
                    }
                }
            }

            ss.Dispose();
            return true;
        }
        /// <summary>
        ///得到产品消耗时间
        ///返回 min 的负数
        /// </summary>
        double GetProductSpendTime(string[] ProductIDs)
        {
            // The default is 30 minutes. It is used when there are no IDs, the query returns
            // nothing, or the sum is not positive.
            double total = 30;
            if (ProductIDs.Length == 0)
                return 0 - total;


            string ids = string.Empty;
            for (int i = 0; i < ProductIDs.Length; i++)
            {
                int pid;
                // Entries that are not integers are skipped. For ["12","x","7"], ids becomes
                // "12,7".
                if (int.TryParse(ProductIDs[i], out pid))
                    ids += (ids.Length > 0 ? "," : "") + pid;
            }
            if (ids.Length == 0)
                return 0 - total;

            BELVANIA.Data.SqlServer ss=new BELVANIA.Data.SqlServer();
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(
                App.ConsoleTerminal.TerminalNumber,
                "frmPhoneReservation.GetProductSpendTime");
            if (conn != null)
            {
                ss.Connection = conn;
                // Adds up the Time for the chosen products. Every ID is already a parsed int, so
                // the IN list holds only digits and commas.
                ss.CmdText = string.Format("select SUM(ISNULL([Time],0)) from dbo.ProductSpendTime where ProductID in({0})",ids);

                string m = ss.GetValue();
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                if (!string.IsNullOrEmpty(m) && m.Length > 0)
                {
                    // The sum is in seconds and is turned into minutes. For example, 5400 gives
                    // 90, so the method returns -90. A result that does not parse leaves 0, which
                    // then falls back to 30.
                    double.TryParse(m, out total);
                    if (total > 0)
                        total = total / 60;
                    else
                        total = 30;
                }
            }
            return 0 - total;
        }
        #endregion
    }
}
