/*
 * Shows kitchen order items in a paged grid that refreshes on a timer, and lets staff advance each
 * item's stage by scanning a nine-digit tracking number or clicking a grid cell. Items come from a
 * stored procedure into Products and user names into Users. showProduct turns Products into grid
 * rows, paging through PageIndex and ForeIndex. A one-second timer reloads every 30 seconds and
 * keeps focus in the scan box. It also runs SetWarning, which raises SortOrder on overdue rows so
 * they sort to the top. Status changes go through SetStatus(long,int), which can chain further
 * changes when configured.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.ConnectionPool;
using System.Text;

namespace BELVANIA
{
    public class FrmKitchenTracking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Table filter: 0 shows every table, and a positive value is passed to the stored
        /// procedure and also applied as a row filter in showProduct.
        /// </summary>
        private int _TableID = 0;
        private DataTable Products = null;
        private DataTable Users = null;
        /// <summary>
        /// Tracking type sent to the stored procedure: 0 while Current is selected, 1 while
        /// Completed is selected.
        /// </summary>
        private int typevalue = 0;
        /// <summary>
        /// Index into the sorted rows where the page now on screen starts; the timer reload and the
        /// Up button work from it.
        /// </summary>
        private int ForeIndex = 0;
        /// <summary>
        /// Index of the next sorted row to draw; showProduct advances it past each row it adds, so
        /// after a call it points at the start of the next page.
        /// </summary>
        private int PageIndex = 0;
        private int PageSize = 14;
        /// <summary>
        /// Background colors indexed by status (0 to 7) for the Status cell and by order type for
        /// the Table cell; entries 0 and 7 leave the default color.
        /// </summary>
        private Color[] Crs = new Color[] { Color.Empty, Color.LightPink, Color.HotPink, Color.LightYellow, Color.LightGreen, Color.Yellow, Color.Green,Color.Empty};
        /// <summary>
        /// Time of the last full reload. Starting it an hour back makes the first timer tick reload
        /// at once, and setting it back an hour elsewhere forces a reload on the next tick.
        /// </summary>
        private DateTime showtime = DateTime.Now.AddHours(-1);
        /// <summary>
        /// Time of the last focus and warning pass, which the timer runs at most every 3 seconds.
        /// </summary>
        private DateTime Focustime = DateTime.Now.AddHours(-1);

        /// <summary>
        /// Not added to components, so btnClose and btnSetting stop and dispose of it themselves.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.DataGridView dgv_list;
        private System.Windows.Forms.GroupBox gbList;
        private System.Windows.Forms.TextBox tID;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnCompleted;
        private System.Windows.Forms.Button btnCurrent;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Terminal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Table;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn Printer;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrintTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrinted;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cooking;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCooked;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDeliveryTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnConfirmTime;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmKitchenTracking()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// Write-only; set it before the form loads, because Load reads _TableID through
        /// initProduct and showProduct.
        /// </summary>
        public int TableID
        {
            set
            {
                _TableID = value;
            }
        }
        #region private function
        /// <summary>
        /// Users is loaded before the first showProduct because GetUser reads it while building the
        /// time columns. The timer starts only after that first draw, and its first tick reloads
        /// again because showtime starts an hour back.
        /// </summary>
        private void FrmKitchenTracking_Load(object sender, System.EventArgs e)
        {
            btnCurrent.BackColor = Color.SkyBlue;
            lblUser.Text = App.CurrentUser.FullName;

            this.initUser();
            this.initProduct();
            this.showProduct();
            timer.Interval = 1000;
            timer.Tick+=new EventHandler(timer_Tick);
            timer.Enabled = true;
            timer.Start();
            dgv_list.CellClick += new DataGridViewCellEventHandler(dgv_list_CellClick);
        }

        /// <summary>
        /// Replaces Products with the first table returned by the stored procedure for the current
        /// typevalue and _TableID. When no connection is available it shows a message and returns;
        /// in that case or when no data set comes back, Products keeps its previous contents and
        /// the grid shows the last data loaded.
        /// </summary>
        private void initProduct()
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner,"FrmKitchenTracking.initProduct");
            if (conn == null)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver","Cannot connect to the IC server !"));
                return;
            }
            SqlParameter[] paras ={
                                       new SqlParameter("@TrackingType",typevalue),
                                       new SqlParameter("@TableID",_TableID)
                                   };

            DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "[dbo].[SPGetProductTracking]", paras);
            if (ds != null)
            {
                Products = ds.Tables[0];
            }
        }

        /// <summary>
        /// Loads each user's ID, number and names into Users for GetUser; when no connection is
        /// available it reports it and leaves Users as it was.
        /// </summary>
        private void initUser()
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner,"FrmKitchenTracking.initUser");
            if (conn == null)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver","Cannot connect to the IC server !"));
                return;
            }
            DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.Text, "select UserID,EmployeeNumber,FirstName,LastName from dbo.[User]");
            if (ds != null)
            {
                Users = ds.Tables[0];
            }
        }

        /// <summary>
        /// Rebuilds the grid with at most PageSize rows from Products, starting at PageIndex in an
        /// order filtered by table and sorted by SortOrder descending, so rows SetWarning has
        /// bumped come first. It records the page start in ForeIndex and leaves PageIndex at the
        /// start of the next page.
        /// </summary>
        private void showProduct()
        {
            dgv_list.Rows.Clear();
            if (Products == null)
            {
                return;
            }
            string where = string.Empty;
            // The table filter given to the stored procedure is applied again locally; with 0 the
            // empty filter selects every row.
            if (_TableID > 0)
            {
                where = "TableID='" + _TableID.ToString() + "'";
            }
            // Status names indexed by the numeric status; they also form the localization key,
            // e.g. status 4 looks up KitchenTrackingStatus.Cooking with Cooking as fallback.
            string[] Status ={"Holding","Sent","Printing","Printed","Cooking","Cooked","Passing","Passed"};
            DataRow[] rows = Products.Select(where,"SortOrder DESC");
            int j = 0;
            ForeIndex = PageIndex;
            // Stops at the end of the rows or after PageSize rows; e.g. with 20 rows and PageIndex
            // 14 it draws 6 rows and leaves PageIndex at 20.
            while (PageIndex < rows.Length && j < PageSize)
            {
                string ProductTrackingID = rows[PageIndex]["ProductTrackingID"].ToString();
                string TerminalNumber = rows[PageIndex]["TerminalNumber"].ToString();
                string TableName = rows[PageIndex]["TableName"].ToString();
                string SalesorderId = rows[PageIndex]["SalesorderID"].ToString().Substring(8,7);
                string ProductName = rows[PageIndex]["ProductName"].ToString();
                string Printer = rows[PageIndex]["Printer"].ToString();
                int StatusVal = Convert.ToInt32(rows[PageIndex]["Status"]);
                int ordertype = 0;
                try
                {
                    ordertype = Convert.ToInt32(rows[PageIndex]["OrderType"]);
                    // Order types 1 and 2 show the table ID padded to three digits (7 becomes 007)
                    // in place of the table name; a value that cannot be converted leaves
                    // ordertype at 0 through the empty catch.
                    if (ordertype > 0 && ordertype < 3)
                    {
                        TableName = rows[PageIndex]["TableID"].ToString().PadLeft(3,'0');
                    }
                }
                catch
                {

                }
                StringBuilder SendTime = new StringBuilder();
                StringBuilder PrintedTime = new StringBuilder();
                StringBuilder CookingTime = new StringBuilder();
                StringBuilder CookedTime = new StringBuilder();
                StringBuilder DeliveryTime = new StringBuilder();
                StringBuilder ConfirmTime = new StringBuilder();
                string StatusStr = Language.Get("KitchenTrackingStatus."+Status[StatusVal],Status[StatusVal]);

                int Minute = 0;
                // Below status 7, each reached stage column shows the stage's HH:mm time and, in
                // parentheses, the whole minutes until the next stage, or until now for the latest
                // stage. E.g. at status 4 with printing done at 12:04, cooking started at 12:10
                // and now 12:25, Cooking shows 12:10(15) and Printed shows 12:04(6).
                if (StatusVal < 7)
                {
                    if (StatusVal > 5)
                    {
                        DateTime Print1Time = Convert.ToDateTime(rows[PageIndex]["DeliveryTime"]);
                        Minute = (int)(DateTime.Now - Print1Time).TotalMinutes;
                        DeliveryTime.AppendFormat("{0}({1})",Print1Time.ToString("HH:mm"),Minute);
                        DateTime Cook1Time = Convert.ToDateTime(rows[PageIndex]["CookedTime"]);
                        Minute = (int)(Print1Time - Cook1Time).TotalMinutes;
                        CookedTime.AppendFormat("{0}({1})",Cook1Time.ToString("HH:mm"),Minute);
                        DateTime Cookingtime = Convert.ToDateTime(rows[PageIndex]["CookingTime"]);
                        Minute = (int)(Cook1Time - Cookingtime).TotalMinutes;
                        CookingTime.AppendFormat("{0}({1})",Cookingtime.ToString("HH:mm"),Minute);
                        DateTime PrintTime = Convert.ToDateTime(rows[PageIndex]["PrintedTime"]);
                        Minute = (int)(Cookingtime - PrintTime).TotalMinutes;
                        PrintedTime.AppendFormat("{0}({1})",PrintTime.ToString("HH:mm"),Minute);
                        DateTime SendTimetime = Convert.ToDateTime(rows[PageIndex]["SendTime"]);
                        Minute = (int)(PrintTime - SendTimetime).TotalMinutes;
                        SendTime.AppendFormat("{0}({1})",SendTimetime.ToString("HH:mm"),Minute);
                    }
                    else if (StatusVal > 4)
                    {
                        DateTime Cook1Time = Convert.ToDateTime(rows[PageIndex]["CookedTime"]);
                        Minute = (int)(DateTime.Now - Cook1Time).TotalMinutes;
                        CookedTime.AppendFormat("{0}({1})",Cook1Time.ToString("HH:mm"),Minute);
                        DateTime Cookingtime = Convert.ToDateTime(rows[PageIndex]["CookingTime"]);
                        Minute = (int)(Cook1Time - Cookingtime).TotalMinutes;
                        CookingTime.AppendFormat("{0}({1})",Cookingtime.ToString("HH:mm"),Minute);
                        DateTime PrintTime = Convert.ToDateTime(rows[PageIndex]["PrintedTime"]);
                        Minute = (int)(Cookingtime - PrintTime).TotalMinutes;
                        PrintedTime.AppendFormat("{0}({1})",PrintTime.ToString("HH:mm"),Minute);
                        DateTime SendTimetime = Convert.ToDateTime(rows[PageIndex]["SendTime"]);
                        Minute = (int)(PrintTime - SendTimetime).TotalMinutes;
                        SendTime.AppendFormat("{0}({1})",SendTimetime.ToString("HH:mm"),Minute);
                    }
                    else if (StatusVal > 3)
                    {
                        DateTime Cookingtime = Convert.ToDateTime(rows[PageIndex]["CookingTime"]);
                        Minute = (int)(DateTime.Now - Cookingtime).TotalMinutes;
                        CookingTime.AppendFormat("{0}({1})",Cookingtime.ToString("HH:mm"),Minute);
                        DateTime PrintTime = Convert.ToDateTime(rows[PageIndex]["PrintedTime"]);
                        Minute = (int)(Cookingtime - PrintTime).TotalMinutes;
                        PrintedTime.AppendFormat("{0}({1})",PrintTime.ToString("HH:mm"),Minute);
                        DateTime SendTimetime = Convert.ToDateTime(rows[PageIndex]["SendTime"]);
                        Minute = (int)(PrintTime - SendTimetime).TotalMinutes;
                        SendTime.AppendFormat("{0}({1})",SendTimetime.ToString("HH:mm"),Minute);
                    }
                    else if (StatusVal > 2)
                    {
                        DateTime PrintTime = Convert.ToDateTime(rows[PageIndex]["PrintedTime"]);
                        Minute = (int)(DateTime.Now - PrintTime).TotalMinutes;
                        PrintedTime.AppendFormat("{0}({1})",PrintTime.ToString("HH:mm"),Minute);
                        DateTime SendTimetime = Convert.ToDateTime(rows[PageIndex]["SendTime"]);
                        Minute = (int)(PrintTime - SendTimetime).TotalMinutes;
                        SendTime.AppendFormat("{0}({1})",SendTimetime.ToString("HH:mm"),Minute);
                    }
                    else if (StatusVal > 1)
                    {
                        // At status 2 the printing start time goes in the Sent column, with
                        // minutes until now.
                        DateTime Printingtime = Convert.ToDateTime(rows[PageIndex]["PrintingTime"]);
                        Minute = (int)(DateTime.Now - Printingtime).TotalMinutes;
                        SendTime.AppendFormat("{0}({1})",Printingtime.ToString("HH:mm"),Minute);
                    }
                    else
                    {
                        // Statuses 0 and 1 show only the send time, with minutes until now.
                        DateTime SendTimetime = Convert.ToDateTime(rows[PageIndex]["SendTime"]);
                        Minute = (int)(DateTime.Now - SendTimetime).TotalMinutes;
                        SendTime.AppendFormat("{0}({1})",SendTimetime.ToString("HH:mm"),Minute);
                    }
                }
                else
                {
                    // From status 7 on, each reached stage shows its time followed by the user's
                    // name from GetUser in place of minute counts.
                    if (StatusVal > 1)
                    {
                        DateTime Printingtime = Convert.ToDateTime(rows[PageIndex]["PrintingTime"]);
                        SendTime.AppendFormat("{0}  {1}",Printingtime.ToString("HH:mm"),GetUser(Convert.ToInt32(rows[PageIndex]["SendUserID"])));
                        SendTime.AppendLine();
                    }
                    else if (StatusVal > 0)
                    {
                        DateTime SendTimetime = Convert.ToDateTime(rows[PageIndex]["SendTime"]);
                        SendTime.AppendFormat("{0}  {1}",SendTimetime.ToString("HH:mm"),GetUser(Convert.ToInt32(rows[PageIndex]["SendUserID"])));
                        SendTime.AppendLine();
                    }
                    if (StatusVal > 2)
                    {
                        DateTime PrintTime = Convert.ToDateTime(rows[PageIndex]["PrintedTime"]);
                        PrintedTime.AppendFormat("{0}  {1}",PrintTime.ToString("HH:mm"),GetUser(Convert.ToInt32(rows[PageIndex]["SendUserID"])));
                    }
                    if (StatusVal > 3)
                    {
                        DateTime CookingTimetime = Convert.ToDateTime(rows[PageIndex]["CookingTime"]);
                        CookingTime.AppendFormat("{0}  {1}",CookingTimetime.ToString("HH:mm"),GetUser(Convert.ToInt32(rows[PageIndex]["CookingUserID"])));
                        CookingTime.AppendLine();
                        
                    }
                    if (StatusVal > 4)
                    {
                        DateTime CookedTimetime = Convert.ToDateTime(rows[PageIndex]["CookedTime"]);
                        CookedTime.AppendFormat("{0}  {1}",CookedTimetime.ToString("HH:mm"),GetUser(Convert.ToInt32(rows[PageIndex]["CookedUserID"])));
                        CookedTime.AppendLine();
                    }

                    if (StatusVal > 5)
                    {
                        DateTime DeliveryTimetime = Convert.ToDateTime(rows[PageIndex]["DeliveryTime"]);
                        DeliveryTime.AppendFormat("{0}  {1}",DeliveryTimetime.ToString("HH:mm"),GetUser(Convert.ToInt32(rows[PageIndex]["DeliveryUserID"])));
                        DeliveryTime.AppendLine();
                    }
                }
                // Status 7 also fills the Confirm column with the time and the confirming user.
                if (StatusVal > 6)
                {
                    DateTime ConfirmTimetime = Convert.ToDateTime(rows[PageIndex]["ConfirmTime"]);
                    ConfirmTime.AppendFormat("{0}  {1}",ConfirmTimetime.ToString("HH:mm"),GetUser(Convert.ToInt32(rows[PageIndex]["ConfirmUserID"])));
                }
                // Values follow the twelve grid columns in order: ID, terminal, table, product,
                // printer, status, then the six stage times.
                dgv_list.Rows.Add(new object[]{ProductTrackingID,TerminalNumber,TableName,ProductName,Printer,StatusStr,SendTime.ToString(),PrintedTime.ToString()
                                                  ,CookingTime.ToString(),CookedTime.ToString(),DeliveryTime.ToString(),ConfirmTime.ToString()});
                // Rows[j] is the row just added, because the grid was cleared at the start and
                // rows are added in order.
                dgv_list.Rows[j].Height = 45;
                dgv_list.Rows[j].Cells[5].Style.BackColor = Crs[StatusVal];
                // The Table cell takes its color from Crs by order type, so order type 0 keeps the
                // default color.
                dgv_list.Rows[j].Cells[2].Style.BackColor = Crs[ordertype];
                dgv_list.Rows[j].Cells[2].Style.Font = new Font(this.Font.FontFamily,16,FontStyle.Bold);
                // The source DataRow is kept so SetStatus(int) and the click handler can read its
                // status and times.
                dgv_list.Rows[j].Tag = rows[PageIndex];
                // Paints this row's overdue stage cell red, if any.
                SetStatus(j);
                j++;
                PageIndex++;
            }

            // Down stays enabled while there are more rows than fit on one page, and Up only once
            // the drawn page ends past the first PageSize rows. E.g. with 20 rows, after the first
            // page PageIndex is 14, so Down is on and Up off; after the second it is 20 and both
            // are on.
            btnDown.Enabled = (PageIndex <= rows.Length) && (rows.Length > PageSize);
            btnUp.Enabled = (PageIndex > PageSize);
            // Clears the grid's default selection of the first row.
            if (dgv_list.Rows.Count > 0)
            {
                dgv_list.Rows[0].Cells[0].Selected = false;
                dgv_list.Rows[0].Selected = false;
            }
            // Processes pending window messages so the rebuilt grid paints before the caller
            // continues.
            Application.DoEvents();
        }

        /// <summary>
        /// Returns first and last name joined with no separator for a positive ID found in Users,
        /// otherwise an empty string.
        /// </summary>
        private String GetUser(int UserID)
        {
            if (UserID > 0)
            {
                DataRow[] rows = Users.Select("UserID='"+UserID+"'");
                if (rows.Length > 0)
                {
                    return string.Format("{0}{1}",rows[0]["FirstName"],rows[0]["LastName"]);
                }
            }
            return String.Empty;
        }
        /// <summary>
        /// Only stage columns (index 6 and up) react, and only the one at index 5 plus the row's
        /// current status; e.g. a row with status 3 reacts to a click in column 8. The click
        /// advances that item by sending status 0 and forces a reload on the next tick.
        /// </summary>
        private void dgv_list_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > 5)
            {
                // The status comes from the DataRow kept in the row's Tag, so it is the value from
                // the last reload.
                int status = Convert.ToInt32(((DataRow)dgv_list.CurrentRow.Tag)["Status"]);
                if ((e.ColumnIndex-5) == status)
                {
                    long ProductTrackingID = Convert.ToInt64(dgv_list.CurrentRow.Cells[0].Value);
                    SetStatus(ProductTrackingID,0);
                    showtime = DateTime.Now.AddHours(-1);
                    Focustime = DateTime.Now;
                }
            }
        }
        /// <summary>
        /// Runs each second: a full reload at most every 30 seconds, a focus and warning pass at
        /// most every 3 seconds, and the clock label on every tick.
        /// </summary>
        private void timer_Tick(object sender,EventArgs e)
        {
            if ((DateTime.Now - showtime).TotalSeconds > 30)
            {
                showtime = DateTime.Now;
                // Resetting PageIndex to ForeIndex makes showProduct redraw the page already on
                // screen instead of the next one.
                PageIndex = ForeIndex;
                initProduct();
                // When SetWarning finds a row overdue for the first time it has already redrawn
                // from the first page, so this redraw is skipped.
                if (!SetWarning())
                {
                    showProduct();
                }
                // Stamped again after the reload so the time spent loading does not shorten the
                // next 30-second wait.
                showtime = DateTime.Now;
            }

            if ((DateTime.Now - Focustime).TotalSeconds > 3)
            {
                Focustime = DateTime.Now;
                // Keeping focus in tID lets scanned tracking numbers reach tID_TextChanged.
                if (!tID.Focused)
                {
                    tID.Focus();
                }
                // Also runs between reloads, so SortOrder keeps growing on overdue rows and a row
                // overdue for the first time sends the view to page 0 within about 3 seconds.
                SetWarning();
                Focustime = DateTime.Now;
            }
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Passes every row of Products through SetStatus(DataRow), which raises SortOrder on
        /// overdue rows. If any row was overdue for the first time, it jumps to the first page,
        /// redraws and returns true. Exceptions, including those from a null Products, are
        /// swallowed and the result is whatever was reached.
        /// </summary>
        private bool SetWarning()
        {
            bool isfirst = false;
            try
            {
                DataRow[] rows = Products.Select();
                for (int i = 0; i < rows.Length; i++)
                {
                    if (SetStatus(rows[i]))
                    {
                        isfirst = true;
                    }
                }
                if (isfirst)
                {
                    PageIndex = 0;
                    showProduct();
                }
                Application.DoEvents();
            }
            catch
            {
            }
            return isfirst;
        }

        /// <summary>
        /// Compares the item's time in its current stage with a configured limit in minutes. Past
        /// the limit it adds 1 to SortOrder in the in-memory row and returns true only if SortOrder
        /// was 0 before. Defaults: Sent 3 from SendTime, Printing 1 from PrintingTime, Printed 5,
        /// Cooking 15 and Cooked 5 from their times, and Pass-through 10 from DeliveryTime for
        /// status 6. Statuses 0 and 7 are never counted.
        /// </summary>
        private bool SetStatus(DataRow row)
        {
            bool isfirst = false;
            int Status = Convert.ToInt32(row["Status"]);

            if (Status == 6)
            {
                DateTime PrintTime = Convert.ToDateTime(row["DeliveryTime"]);
                // E.g. with DeliveryTime 12:00 and the default of 10, the row counts as overdue
                // from just after 12:10, and each later check adds 1 more, so rows that are
                // overdue longer sort higher.
                if ((DateTime.Now - PrintTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Pass-through",10))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isfirst = true;
                    row["SortOrder"] = SortOrder+1;
                }
            }
            else if (Status == 5)
            {
                DateTime CookTime = Convert.ToDateTime(row["CookedTime"]);
                if ((DateTime.Now - CookTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Cooked",5))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isfirst = true;
                    row["SortOrder"] = SortOrder+1;
                }
            }
            else if (Status == 4)
            {
                DateTime Cookingtime = Convert.ToDateTime(row["CookingTime"]);
                if ((DateTime.Now - Cookingtime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Cooking",15))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isfirst = true;
                    row["SortOrder"] = SortOrder+1;
                }
            }
            else if (Status == 3)
            {
                DateTime PrintendTime = Convert.ToDateTime(row["PrintedTime"]);
                if ((DateTime.Now - PrintendTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Printed",5))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isfirst = true;
                    row["SortOrder"] = SortOrder+1;
                }
            }
            else if (Status == 2)
            {
                DateTime PrintingTime = Convert.ToDateTime(row["PrintingTime"]);
                if ((DateTime.Now - PrintingTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Printing",1))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isfirst = true;
                    row["SortOrder"] = SortOrder+1;
                }
            }
            else if (Status == 1)
            {
                DateTime PrintTime = Convert.ToDateTime(row["SendTime"]);
                if ((DateTime.Now - PrintTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Sent",3))
                {
                    int SortOrder = Convert.ToInt32(row["SortOrder"]);
                    if (SortOrder == 0) isfirst = true;
                    row["SortOrder"] = SortOrder+1;
                }
            }
            return isfirst;
        }

        /// <summary>
        /// Uses the same limits as SetStatus(DataRow) but only paints one stage cell of grid row i
        /// red: column 7 (Printed) for statuses 1 and 2, column 8 (Cooking) for 3 and 4, column 9
        /// (Cooked) for 5 and 6. The row's Tag must already hold its DataRow, as showProduct sets
        /// it just before the call.
        /// </summary>
        private void SetStatus(int i)
        {
            DataRow row = (dgv_list.Rows[i].Tag as DataRow);
            int Status = Convert.ToInt32(row["Status"]);
            if (Status == 6)
            {
                DateTime PrintTime = Convert.ToDateTime(row["DeliveryTime"]);
                if ((DateTime.Now - PrintTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Pass-through",10))
                {
                    dgv_list.Rows[i].Cells[9].Style.BackColor = Color.Red;
                }
            }
            else if (Status == 5)
            {
                DateTime CookTime = Convert.ToDateTime(row["CookedTime"]);
                if ((DateTime.Now - CookTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Cooked",5))
                {
                    dgv_list.Rows[i].Cells[9].Style.BackColor = Color.Red;
                }
            }
            else if (Status == 4)
            {
                DateTime Cookingtime = Convert.ToDateTime(row["CookingTime"]);
                if ((DateTime.Now - Cookingtime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Cooking",15))
                {
                    dgv_list.Rows[i].Cells[8].Style.BackColor = Color.Red;
                }
            }
            else if (Status == 3)
            {
                DateTime PrintendTime = Convert.ToDateTime(row["PrintedTime"]);
                if ((DateTime.Now - PrintendTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Printed",5))
                {
                    dgv_list.Rows[i].Cells[8].Style.BackColor = Color.Red;
                }
            }
            else if (Status == 2)
            {
                DateTime PrintingTime = Convert.ToDateTime(row["PrintingTime"]);
                if ((DateTime.Now - PrintingTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Printing",1))
                {
                    dgv_list.Rows[i].Cells[7].Style.BackColor = Color.Red;
                }
            }
            else if (Status == 1)
            {
                DateTime PrintTime = Convert.ToDateTime(row["SendTime"]);
                if ((DateTime.Now - PrintTime).TotalMinutes > AppConfiguration.GetValue("TrackingTime.Sent",3))
                {
                    dgv_list.Rows[i].Cells[7].Style.BackColor = Color.Red;
                }
            }
        }
        #endregion
        #region button function
        /// <summary>
        /// Switches to current items, highlights this button, reloads from the first page and
        /// restarts both timer intervals so no automatic reload follows right away.
        /// </summary>
        private void btnCurrent_Click(object sender, System.EventArgs e)
        {
            btnCurrent.BackColor = Color.SkyBlue;
            btnCompleted.BackColor = Color.Empty;
            typevalue = 0;
            PageIndex = 0;
            initProduct();
            showProduct();
            showtime = DateTime.Now;
            Focustime = DateTime.Now;
        }

        /// <summary>
        /// Same as btnCurrent_Click but with typevalue 1 for completed items.
        /// </summary>
        private void btnCompleted_Click(object sender, System.EventArgs e)
        {
            btnCurrent.BackColor = Color.Empty;
            btnCompleted.BackColor = Color.SkyBlue;
            typevalue = 1;
            PageIndex = 0;
            initProduct();
            showProduct();
            showtime = DateTime.Now;
            Focustime = DateTime.Now;
        }

        private void btnUp_Click(object sender, System.EventArgs e)
        {
            // Steps back from the start of the page on screen; e.g. ForeIndex 28 gives PageIndex
            // 13, and any negative result is clamped to 0.
            PageIndex = ForeIndex-PageSize-1;
            if (PageIndex < 0) PageIndex = 0;
            showProduct();
            showtime = DateTime.Now;
            Focustime = DateTime.Now;
        }

        private void btnDown_Click(object sender, System.EventArgs e)
        {
            // PageIndex already points past the last row drawn, so redrawing shows the next page.
            showProduct();
            showtime = DateTime.Now;
            Focustime = DateTime.Now;
        }

        /// <summary>
        /// Acts only once the trimmed text is exactly 9 characters: it parses the text as a
        /// tracking ID, clears the box and advances that item. Clearing the box raises this handler
        /// again with empty text, which does nothing. Text that does not parse throws before the
        /// box is cleared, and the empty catch ignores it.
        /// </summary>
        private void tID_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                string tprodid = tID.Text.Trim();
                if (tprodid.Length == 9)
                {
                    long ProductTrackingID = Convert.ToInt64(tprodid);
                    tID.Text = String.Empty;
                    SetStatus(ProductTrackingID,0);
                    // An hour back forces the next tick to reload and redraw with the new status.
                    showtime = DateTime.Now.AddHours(-1);
                    Focustime = DateTime.Now;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Calls the status stored procedure with the current user, the tracking ID and Status, and
        /// reads the new status from its scalar result; the callers here pass 0 and the recursive
        /// calls pass 6 or 7. A returned 7 sends the view back to page 0. If nothing is returned,
        /// Status keeps the value passed in.
        /// </summary>
        private void SetStatus(long ProductTrackingID,int Status)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner,"FrmKitchenTracking.SetStatus");
            if (conn == null)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver","Cannot connect to the IC server !"));
                return;
            }
            SqlParameter[] paras = new SqlParameter[3];
            paras[0] = new SqlParameter("@UserID", SqlDbType.Int, 4);
            paras[1] = new SqlParameter("@ProductTrackingID", SqlDbType.Int, 4);
            paras[2] = new SqlParameter("@Status", SqlDbType.Int, 4);
            paras[0].Value = App.CurrentUser.Id;
            paras[1].Value = ProductTrackingID;
            paras[2].Value = Status;
            object r =SqlHelper.ExecuteScalar(conn,CommandType.StoredProcedure,"[dbo].[SPSetProductTrackStatus]",paras);
            if (r != null)
            {
                Status  = Convert.ToInt32(r);
                if (Status == 7)
                {
                    PageIndex = 0;
                }
            }

            // With AutoDelivery on, a result of 5 requests 6 at once; that call can in turn
            // request 7 if its result is 6 and AutoConfirm is on, so one scan can carry an item
            // from 5 to 7.
            if (Status == 5)
            {
                if (AppConfiguration.GetValue("TrackingAction.AutoDelivery",false))
                {
                    SetStatus(ProductTrackingID,6);
                }
            }
            else if (Status == 6)
            {
                if (AppConfiguration.GetValue("TrackingAction.AutoConfirm",false))
                {
                    SetStatus(ProductTrackingID,7);
                }
            }
        }
        #endregion

        /// <summary>
        /// Stops and disposes of the timer before closing so no further tick runs.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            timer.Stop();
            timer.Enabled = false;
            timer.Dispose();
            Close();
        }

        /// <summary>
        /// Opens the settings dialog modally. If the dialog sets FlagKitchenTrackingDisplay, this
        /// form stops its timer and closes, then shows frmValnoLor modally and disposes of it when
        /// that dialog returns.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            FrmKitchenTrackingSetting frm = new FrmKitchenTrackingSetting();
            frm.ShowDialog();

            if (frm.FlagKitchenTrackingDisplay)
            {
                timer.Stop();
                timer.Enabled = false;
                timer.Dispose();
                this.Close();
                BELVANIA.KitchenTracking.frmValnoLor manager = new BELVANIA.KitchenTracking.frmValnoLor();
                manager.ShowDialog();
                manager.Dispose();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer components are released only when disposing is true; the base class
            // then disposes of the form itself.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv_list = new System.Windows.Forms.DataGridView();
            this.gbList = new System.Windows.Forms.GroupBox();
            this.tID = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnCompleted = new System.Windows.Forms.Button();
            this.btnCurrent = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Terminal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Table = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Printer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrintTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cooking = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCooked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDeliveryTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnConfirmTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_list)).BeginInit();
            this.gbList.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_list
            // 
            this.dgv_list.AllowUserToAddRows = false;
            this.dgv_list.AllowUserToDeleteRows = false;
            this.dgv_list.AllowUserToResizeColumns = false;
            this.dgv_list.AllowUserToResizeRows = false;
            this.dgv_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Terminal,
            this.Table,
            this.ColumnProduct,
            this.Printer,
            this.Status,
            this.PrintTime,
            this.ColumnPrinted,
            this.Cooking,
            this.ColumnCooked,
            this.ColumnDeliveryTime,
            this.ColumnConfirmTime});
            this.dgv_list.Location = new System.Drawing.Point(6, 14);
            this.dgv_list.Name = "dgv_list";
            this.dgv_list.RowHeadersVisible = false;
            this.dgv_list.RowTemplate.Height = 23;
            this.dgv_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_list.Size = new System.Drawing.Size(975, 653);
            this.dgv_list.TabIndex = 0;
            // 
            // gbList
            // 
            this.gbList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbList.Controls.Add(this.dgv_list);
            this.gbList.Location = new System.Drawing.Point(20, 70);
            this.gbList.Name = "gbList";
            this.gbList.Size = new System.Drawing.Size(987, 673);
            this.gbList.TabIndex = 1;
            this.gbList.TabStop = false;
            // 
            // tID
            // 
            this.tID.Font = new System.Drawing.Font("宋体", 32F, System.Drawing.FontStyle.Bold);
            this.tID.Location = new System.Drawing.Point(553, 12);
            this.tID.Name = "tID";
            this.tID.Size = new System.Drawing.Size(227, 56);
            this.tID.TabIndex = 10;
            this.tID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tID.TextChanged += new System.EventHandler(this.tID_TextChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(923, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 58);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUp
            // 
            this.btnUp.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Location = new System.Drawing.Point(290, 10);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(125, 58);
            this.btnUp.TabIndex = 13;
            this.btnUp.Text = "∧";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Location = new System.Drawing.Point(420, 10);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(125, 58);
            this.btnDown.TabIndex = 14;
            this.btnDown.Text = "∨";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnCompleted
            // 
            this.btnCompleted.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCompleted.Location = new System.Drawing.Point(160, 10);
            this.btnCompleted.Name = "btnCompleted";
            this.btnCompleted.Size = new System.Drawing.Size(125, 58);
            this.btnCompleted.TabIndex = 16;
            this.btnCompleted.Text = "Completed";
            this.btnCompleted.UseVisualStyleBackColor = true;
            this.btnCompleted.Click += new System.EventHandler(this.btnCompleted_Click);

            // 
            // btnCurrent
            // 
            this.btnCurrent.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCurrent.Location = new System.Drawing.Point(30, 10);
            this.btnCurrent.Name = "btnCurrent";
            this.btnCurrent.Size = new System.Drawing.Size(125, 58);
            this.btnCurrent.TabIndex = 15;
            this.btnCurrent.Text = "Current";
            this.btnCurrent.UseVisualStyleBackColor = true;
            this.btnCurrent.Click += new System.EventHandler(this.btnCurrent_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetting.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetting.Location = new System.Drawing.Point(785, 10);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(104, 58);
            this.btnSetting.TabIndex = 17;
            this.btnSetting.Text = "Setting";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.Location = new System.Drawing.Point(659, 745);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(345, 22);
            this.lblTime.TabIndex = 18;
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUser
            // 
            this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUser.Location = new System.Drawing.Point(23, 745);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(345, 22);
            this.lblUser.TabIndex = 19;
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 70;
            // 
            // Terminal
            // 
            this.Terminal.HeaderText = "Terminal";
            this.Terminal.Name = "Terminal";
            this.Terminal.ReadOnly = true;
            this.Terminal.Width = 60;
            // 
            // Table
            // 
            this.Table.HeaderText = "Table";
            this.Table.Name = "Table";
            this.Table.ReadOnly = true;
            this.Table.Width = 60;
            // 
            // ColumnProduct
            // 
            this.ColumnProduct.HeaderText = "Product";
            this.ColumnProduct.Name = "ColumnProduct";
            this.ColumnProduct.ReadOnly = true;
            // 
            // Printer
            // 
            this.Printer.HeaderText = "Printer";
            this.Printer.Name = "Printer";
            this.Printer.ReadOnly = true;
            this.Printer.Width = 70;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 70;
            // 
            // PrintTime
            // 
            this.PrintTime.HeaderText = "Sent";
            this.PrintTime.Name = "PrintTime";
            this.PrintTime.ReadOnly = true;
            this.PrintTime.Width = 90;
            // 
            // ColumnPrinted
            // 
            this.ColumnPrinted.HeaderText = "Printed";
            this.ColumnPrinted.Name = "ColumnPrinted";
            this.ColumnPrinted.ReadOnly = true;
            this.ColumnPrinted.Width = 90;
            // 
            // Cooking
            // 
            this.Cooking.HeaderText = "Cooking";
            this.Cooking.Name = "Cooking";
            this.Cooking.ReadOnly = true;
            this.Cooking.Width = 90;
            // 
            // ColumnCooked
            // 
            this.ColumnCooked.HeaderText = "Cooked";
            this.ColumnCooked.Name = "ColumnCooked";
            this.ColumnCooked.ReadOnly = true;
            this.ColumnCooked.Width = 90;
            // 
            // ColumnDeliveryTime
            // 
            this.ColumnDeliveryTime.HeaderText = "Delivery";
            this.ColumnDeliveryTime.Name = "ColumnDeliveryTime";
            this.ColumnDeliveryTime.ReadOnly = true;
            this.ColumnDeliveryTime.Width = 90;
            // 
            // ColumnConfirmTime
            // 
            this.ColumnConfirmTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnConfirmTime.HeaderText = "Confirm";
            this.ColumnConfirmTime.Name = "ColumnConfirmTime";
            this.ColumnConfirmTime.ReadOnly = true;
            // 
            // FrmKitchenTracking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnCompleted);
            this.Controls.Add(this.btnCurrent);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tID);
            this.Controls.Add(this.gbList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmKitchenTracking";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmKitchenTracking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmKitchenTracking_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_list)).EndInit();
            this.gbList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
