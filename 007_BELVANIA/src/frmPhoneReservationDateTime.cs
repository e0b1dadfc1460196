/*
 * Offers a touch-friendly picker for a reservation's date and time, then checks that the chosen
 * beauticians are free at that moment before closing with OK. On load, InitDateTime fills three
 * group boxes with clickable labels for the next five days, the hours 8 to 22 and quarter-hour
 * minutes. Each click handler rebuilds dtpDate.Value, which is the one shared state that OrderTime
 * exposes. The caller should set UserIDs and ProductIDs before the form is shown. BtnClose_Click
 * runs CheckUserTime against the stored procedure's bookings, and CheckUserTime calls
 * GetProductSpendTime to widen the conflict window by the products' total duration.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;

namespace BELVANIA
{
    public partial class frmPhoneReservationDateTime : Form
    {
        #region 字段

        /// <summary>
        /// Beautician IDs as text. CheckUserTime converts each one with Convert.ToInt32, so each
        /// entry must parse as an integer or the check throws. Empty by default, which skips the
        /// check.
        /// </summary>
        private string[] _UserIDs = new string[] { };
        /// <summary>
        /// Product IDs used only to size the conflict window. Entries that are not numeric become 0
        /// through ToSqlInt.
        /// </summary>
        private string[] _ProductIDs = new string[] { };

        #endregion

        #region 构造函数

        public frmPhoneReservationDateTime()
        {
            InitializeComponent();

            Language.Set(this);
            // The fixed size is applied after the designer and language setup, so it overrides any
            // size that came from resources.
            this.Size = new Size(458, 722);
        }

        #endregion

        #region 最大化/还原 窗体

        //最大化/还原 窗体
        public void ReSize()
        {
            WindowState = FormWindowState.Maximized;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 美容师编号
        /// </summary>
        public string[] UserIDs
        {
            set { _UserIDs = value; }
        }

        /// <summary>
        /// 项目编号
        /// </summary>
        public string[] ProductIDs
        {
            set { _ProductIDs = value; }
        }

        /// <summary>
        /// 预约日期和时间
        /// </summary>
        public DateTime OrderTime
        {
            // Reads the picker directly, so it returns whatever the date, hour and minute labels
            // last wrote into it.
            get { return dtpDate.Value; }
            set { dtpDate.Value = value; }
        }

        /// <summary>
        /// 页面标题
        /// </summary>
        public string TitleText
        {
            set
            {
                lblDateTime.Text = value;
                // The caption moves to lblDateTime, and the group box caption is blanked so the
                // title does not appear twice.
                gbTime.Text = string.Empty;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 加载事件
        /// </summary>
        private void frmPhoneReservation_Load(object sender, EventArgs e)
        {
            InitDateTime();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化日期和时间
        /// </summary>
        private void InitDateTime()
        {
            // Set at load time, so dates before today cannot be chosen in the picker. Any time on
            // today is still allowed because Today is midnight.
            dtpDate.MinDate = DateTime.Today;

            // The layout origin is shared by all three grids. The date loop advances only x, so y
            // is still 27 when the hour grid starts.
            int x = 6;
            int y = 27;
            var today = new string[] { "今天", "明天", "后天" };
            var week = new string[] { "日", "一", "二", "三", "四", "五", "六" };

            // Adds five day buttons 75 px apart at x = 6, 81, 156, 231 and 306. The first three
            // use the fixed relative-day words, and later days show the day of the month. The
            // weekday text is indexed by DayOfWeek, where Sunday is 0.
            for (int i = 0; i < 5; i++)
            {
                var datetime = DateTime.Today.AddDays(i);

                var lbl = new Label();
                lbl.Click += new EventHandler(lblDate_Click);
                gbDate.Controls.Add(lbl);
                lbl.Text = string.Format("{0}\r\n{1}",
                    i < today.Length ? today[i] : datetime.Day.ToString() + "号",
                    "周" + week[(int)datetime.DayOfWeek]);
                lbl.BackColor = Color.White;
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                // The full DateTime for that day is kept in Tag so that lblDate_Click can take the
                // year, month and day from it.
                lbl.Tag = datetime;
                lbl.Size = new Size(65, 55);
                lbl.Location = new Point(x, y);
                x += 75;
            }

            // Fifteen hour values that fill a 3 by 5 grid exactly, with rows 65 px apart starting
            // at y = 27.
            string[] arr = "8,9,10,11,12,13,14,15,16,17,18,19,20,21,22".Split(',');
            int idx = 0;
            for (int i = 0; i < 3; i++)
            {
                x = 6;
                for (int j = 0; j < 5; j++)
                {
                    var lbl = new Label();
                    lbl.Click += new EventHandler(lblHour_Click);
                    gbHour.Controls.Add(lbl);
                    lbl.Text = arr[idx];
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.Tag = arr[idx];
                    lbl.BackColor = Color.White;
                    lbl.BorderStyle = BorderStyle.FixedSingle;
                    lbl.Size = new Size(65, 55);
                    lbl.Location = new Point(x, y);
                    x += 75;
                    idx += 1;
                    // The two breaks stop both loops once every hour is placed. With 15 values
                    // they fire on the last cell, and a shorter list would leave the final row
                    // partly filled.
                    if (idx == arr.Length) break;
                }
                y += 65;
                if (idx == arr.Length) break;
            }

            // The minutes sit on one row of four larger labels, 90 px apart. The y value is fixed
            // at 27 instead of continuing from the hour grid, because they are in a separate group
            // box.
            arr = "00,15,30,45".Split(',');
            x = 6;
            for (int i = 0; i < 4; i++)
            {
                var lbl = new Label();
                lbl.Click += new EventHandler(lblMinute_Click);
                gbMinute.Controls.Add(lbl);
                lbl.Text = arr[i];
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                lbl.Tag = arr[i];
                lbl.BackColor = Color.White;
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.Size = new Size(80, 60);
                lbl.Location = new Point(x, 27);
                x += 90;
            }
        }

        /// <summary>
        /// 日期
        /// </summary>
        private void lblDate_Click(object sender, EventArgs e)
        {
            // Only one label per group is highlighted. All of them are reset to white before the
            // clicked one turns orange.
            foreach (Control item in gbDate.Controls) { item.BackColor = Color.White; }
            ((Control)sender).BackColor = Color.Orange;
            var tag = (DateTime)((Control)sender).Tag;
            // Keeps the current hour and minute, replaces the date from the label's Tag, and
            // zeroes the seconds.
            dtpDate.Value = new DateTime(tag.Year, tag.Month, tag.Day, dtpDate.Value.Hour, dtpDate.Value.Minute, 0);
            dtpDate.Refresh();
        }

        /// <summary>
        /// 小时
        /// </summary>
        private void lblHour_Click(object sender, EventArgs e)
        {
            foreach (Control item in gbHour.Controls) { item.BackColor = Color.White; }
            ((Control)sender).BackColor = Color.Orange;
            // The hour comes from the label's string Tag, for example "14" becomes 14. The date
            // and minute are kept and the seconds are zeroed.
            var i = Convert.ToInt32(((Control)sender).Tag);
            dtpDate.Value = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, i, dtpDate.Value.Minute, 0);
            dtpDate.Refresh();
        }

        /// <summary>
        /// 分钟
        /// </summary>
        private void lblMinute_Click(object sender, EventArgs e)
        {
            foreach (Control item in gbMinute.Controls) { item.BackColor = Color.White; }
            ((Control)sender).BackColor = Color.Orange;
            // The Tag "00" converts to 0 and "45" to 45. Only the minute changes.
            var i = Convert.ToInt32(((Control)sender).Tag);
            dtpDate.Value = new DateTime(dtpDate.Value.Year, dtpDate.Value.Month, dtpDate.Value.Day, dtpDate.Value.Hour, i, 0);
            dtpDate.Refresh();
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // When the check fails, CheckUserTime has already shown a message, and DialogResult is
            // left unset so the form stays open for another choice.
            if (!CheckUserTime(_UserIDs, _ProductIDs, dtpDate.Value))
            {
                return;
            }
            // Setting DialogResult closes a modal form, and the caller then reads OrderTime.
            this.DialogResult = DialogResult.OK; 
        }

        /// <summary>
        /// 判断美容师时段信息
        /// </summary>
        /// <returns></returns>
        private bool CheckUserTime(string[] UserIDs, string[] ProductIDs, DateTime OrderTime)
        {
            // Returns true without any database access when no beauticians are given. It also
            // returns true if the connection fails or the procedure returns no rows.
            if (UserIDs.Length > 0)
            {
                SqlServer client = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (client.IsConn())
                {
                    client.CmdText = "[dbo].GetWorkingServerUsers";
                    var dt = client.GetTable();
                    client.Dispose();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (var item in UserIDs)
                        {
                            int eUserID = Convert.ToInt32(item);
                            // Only bookings with a positive duration count. The ID is formatted
                            // from an int, so the filter text holds digits only.
                            var dr = dt.Select(string.Format("UserID='{0}' and Time>0", eUserID));
                            if (dr != null && dr.Length > 0)
                            {
                                foreach (var row in dr)
                                {
                                    DateTime startBillTime = OrderTime;
                                    DateTime startSpendTime = Convert.ToDateTime(row["OrderTime"]);
                                    // The booking's Time value is divided by 60 before AddMinutes,
                                    // so 3600 gives an end 60 minutes after OrderTime.
                                    DateTime endSpendTime = startSpendTime.AddMinutes(Convert.ToDouble(row["Time"]) / 60);
                                    // GetProductSpendTime returns a negative number, so the lower
                                    // bound is the booking start minus the new products' length.
                                    // Example: a booking from 10:30 with Time 3600 ends at 11:30.
                                    // If the products total 2700, that is 45 minutes, so the
                                    // window is 9:45 to 11:30. A choice of 10:00 conflicts, and
                                    // 9:30 does not.
                                    if (startBillTime > startSpendTime.AddMinutes(GetProductSpendTime(ProductIDs)) && startBillTime < endSpendTime)
                                    {
                                        App.POSInfo(Language.Get("Inthisperiodoftimehasbeenbookedabeauticianpleasechangeorreplacethebeautician", "美容师在此时间段已有预约了，请改期或更换美容师!"));
                                        // The first clash found for any beautician stops the whole
                                        // check.
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                client.Dispose();
            }
            return true;
        }

        /// <summary>
        /// 获取项目使用时间
        /// </summary>
        private double GetProductSpendTime(string[] ProductIDs)
        {
            // 30 minutes is used when there are no products, no pooled connection, or a total that
            // is not positive or not numeric. A failed TryParse sets the value to 0, which then
            // falls back to 30.
            double spendTime = 30;

            if (ProductIDs.Length > 0)
            {
                // Builds a comma list such as "12,0,7". Each ID passes through ToSqlInt, so only
                // integer text reaches the IN clause.
                string strItemIDs = ToSqlInt(ProductIDs[0]);
                for (int i = 1; i < ProductIDs.Length; i++)
                {
                    strItemIDs += string.Format(",{0}", ToSqlInt(ProductIDs[i]));
                }
                SqlServer client = new SqlServer();
                var MyConn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "frmPhoneReservation.GetProductSpendTime");
                if (MyConn != null)
                {
                    client.Connection = MyConn;
                    // Sums the stored durations of all the products. A product with a null Time
                    // counts as 0.
                    client.CmdText = string.Format("select SUM(ISNULL([Time],0)) from dbo.ProductSpendTime where ProductID in({0})", strItemIDs);
                    string strtme = client.GetValue();
                    ConnectionPool.ConnectionPool.Close(MyConn);
                    if (!string.IsNullOrEmpty(strtme) && strtme.Length > 0)
                    {
                        // The summed value is divided by 60 to get minutes, so 5400 becomes 90.
                        double.TryParse(strtme, out spendTime);
                        if (spendTime > 0)
                            spendTime /= 60;
                        else
                            spendTime = 30;
                    }
                }
            }

            // Returned negative so that CheckUserTime can pass it straight to AddMinutes to move
            // the window start earlier.
            return -spendTime;
        }

        /// <summary>
        /// 转换为整数文本，用于SQL语句
        /// </summary>
        private static string ToSqlInt(string value)
        {
            int number;
            // On failure TryParse leaves 0, so non-numeric input returns "0" and never the
            // original text.
            int.TryParse(value, out number);
            return number.ToString();
        }
        #endregion
    }
}
