/*
 * Runs a kiosk time-clock dialog in which an employee is picked by card swipe, by employee number
 * with an optional password, or, once a manager has signed in, by tapping a grid row, and is then
 * clocked in or out through App.POS. The two card-reader boxes raise Value_Changed into Check,
 * which sets CurrentUser and either punches at once (card match) or calls setClock to label the
 * button for confirmation by Enter or a click. One Timer drives refocusing, the live elapsed-time
 * cells and a periodic reload of open punches, and most handlers stop it while they change shared
 * state. Open punches are listed eight rows per page within a department chosen by stepping
 * through Departments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using BELVANIA.Business;
using BELVANIA.CardReader;

namespace BELVANIA
{
    public partial class ClockInOut : Form
    {
        public ClockInOut()
        {
            InitializeComponent();
            lblMsg.Text = string.Empty;
            Language.Set(this);
            this.KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(LoginScreen_KeyPress);
            this.tUserID.Enter += new EventHandler(txtUserName_Enter);
            this.tPwd.Enter += new EventHandler(txtUserPwd_Enter);
            // The second argument to Check tells it which box the value came from: 1 for the
            // user-ID box, 2 for the password box.
            this.tUserID.Value_Changed += new TextBox_CardReader.CardReader_Changed(tUserID_CardReader_Changed);
            this.tPwd.Value_Changed += new TextBox_CardReader.CardReader_Changed(tPwd_CardReader_Changed);
            dgv.Click += new EventHandler(dgv_Click);
            dgv.ColumnHeadersVisible = false;
            // The paging buttons stay off until ShowUser finds rows beyond the current page.
            btnUp.Enabled = false;
            btnDown.Enabled = false;
        }
        /// <summary>
        /// Set only by btnManager_Click; while it is non-null, tapping a grid row selects that
        /// employee.
        /// </summary>
        private User ManageUser = null;
        /// <summary>
        /// These are tick counters: click paces the list reload in timer_Tick and intTime paces
        /// refocusing in SetFocus.
        /// </summary>
        private int click = 0;
        /// <summary>
        /// Only ever set to tUserID or tPwd; the keypad writes into it and SetFocus casts it to
        /// TextBox_CardReader.
        /// </summary>
        Control currentControl = null;            
        int intTime = 0;
        /// <summary>
        /// True when the last non-empty value came from a swipe; Check uses it to keep lblMsg and
        /// to show the card-specific error.
        /// </summary>
        bool IsCard = false;          
      
        /// <summary>
        /// The employee chosen by Check or dgv_Click and waiting for btnClockIn_Click; it is
        /// cleared after each punch.
        /// </summary>
        User CurrentUser = null;
        /// <summary>
        /// Re-entry guard for Check, reset on every exit path of Check and by setClock.
        /// </summary>
        bool _Checking = false;

        private void LoginScreen_KeyPress(object sender, KeyPressEventArgs e)
        {
            string value = e.KeyChar.ToString();
            // On Enter, an employee who is already selected is punched. Otherwise focus moves to
            // the password box, but only when currentControl's parent is named tUserID. In every
            // other case btnClockIn_Click runs, and it does nothing while CurrentUser is null.
            if (value == "\r")
            {
                if (CurrentUser != null)
                {
                    btnClockIn_Click(null,null);
                }
                else if (currentControl != null && currentControl.Parent.Name == "tUserID")
                {
                    setKeyboardFocus(tPwd);
                }
                else
                {
                    btnClockIn_Click(null,null);
                }
            }
        }
        private void ClockInOut_Load(object sender, EventArgs e)
        {
            // Loads the open-punch list once here; later reloads come from timer_Tick.
            GetClockInUsers();
            tPwd.IsPassWord = true;
            // Every keypad button shares ctl_Click, which acts on the button's Tag rather than its
            // Text.
            foreach (Control c in pnlKeyPad.Controls)
            {
                c.Click += new EventHandler(ctl_Click);
            }
            timer.Tick += new EventHandler(timer_Tick);
            // Overrides the designer's 1000 ms interval with 100 ms.
            timer.Interval = 100;
            timer.Enabled = true;
            timer.Start();
        }

        void txtUserName_Enter(object sender, EventArgs e)
        {
            setKeyboardFocus(tUserID);
        }
        void txtUserPwd_Enter(object sender, EventArgs e)
        {
            setKeyboardFocus(tPwd);
        }
        private void tUserID_CardReader_Changed(string CardNumber)
        {
            // An empty value leaves IsCard unchanged; Check returns early on empty input anyway.
            if (CardNumber.Length > 0) IsCard = tUserID.IsCard;           
            Check(CardNumber,1);                  
        }

        private void tPwd_CardReader_Changed(string CardNumber)
        {
            if (CardNumber.Length > 0) IsCard = tPwd.IsCard;            
            Check(CardNumber, 2);
        }
        private void setKeyboardFocus(Control txtbox)
        {
            currentControl = txtbox;
        }
        void timer_Tick(object sender, EventArgs e)
        {
            SetFocus();
            RefreshClockTime();
            lblTime.Text = DateTime.Now.ToString();
            // click++ > 150 is first true when click is already 151, so the list reloads on the
            // 152nd call and the count starts over.
            if (click++ > 150)
            {
                GetClockInUsers();
                click = 0;
            }
        }
        private void SetFocus()
        {
            // Focus is pulled back to the active box on every 52nd call, and only when that box
            // reports it is not focused.
            if (currentControl != null && intTime++ > 50)
            {
                intTime = 0;
                if (!((TextBox_CardReader)currentControl).GetFocused)
                {
                    currentControl.Focus();
                }
            }
        }
        void ctl_Click(object sender, EventArgs e)
        {
            timer.Stop();         
            lblMsg.Text = string.Empty;
            // Keypad buttons dispatch on Tag. "←" deletes a character, "clear" and "enter" are
            // commands matched case-insensitively (so btnEnter's "Enter" matches), and any other
            // tag, such as a digit or ".", is appended.
            string value = (sender as Namtuk.MyCommandButtonNET).Tag.ToString();
            if (value.Equals("←", StringComparison.CurrentCultureIgnoreCase))
            {
                // Backspace works on the trimmed text: "123" becomes "12", and anything shorter
                // than two characters, such as "7", becomes empty.
                value = currentControl.Text.Trim();
                if (value.Length < 2)
                {
                    currentControl.Text = string.Empty;
                }
                else
                {
                    currentControl.Text = value.Substring(0, value.Length - 1);
                }
            }
            else if (value.Equals("clear", StringComparison.CurrentCultureIgnoreCase))
            {
                currentControl.Text = string.Empty;
            }
            else if (value.Equals("enter", StringComparison.CurrentCultureIgnoreCase))
            {
                // This is the same decision the physical Enter key makes in LoginScreen_KeyPress.
                if (CurrentUser != null)
                {
                    btnClockIn_Click(null,null);
                }
                else if (currentControl != null && currentControl.Parent.Name == "tUserID")
                {
                    setKeyboardFocus(tPwd);
                }
                else
                {
                    btnClockIn_Click(null,null);
                }
            }
            else
            {
                // Appending requires that a box has been entered first, because currentControl is
                // set only by the Enter events of tUserID and tPwd.
                currentControl.Text += value;
            }
            timer.Start();
        }

        void Check(string CardNumber, int UserIDOrPwd)
        {
            // The button is disabled on every call, including calls that return early; only
            // setClock turns it back on.
            btnClockIn.Enabled = false;
            if (!IsCard) lblMsg.Text = string.Empty;
            // Stops a second lookup from starting while one is running, for example if clearing
            // the boxes inside btnClockIn_Click raises Value_Changed.
            if (_Checking) return;
            if (CardNumber.Length < 1) return;
            timer.Stop();
            _Checking = true;
            CurrentUser = null;
            // Card numbers are tried first, whichever box the value came from. The first match is
            // punched immediately through btnClockIn_Click, with no confirmation step.
            foreach (User u in App.Users.Values)
            {
                if (u.CardNumber == CardNumber)
                {
                    CurrentUser = u;
                    btnClockIn_Click(null,null);
                    _Checking = false;
                    timer.Start();                 
                    return;
                }
            }
            
            // In the user-ID box the value is an employee number. A user with no password is
            // selected at once, and one with a password only if tPwd already holds it. A matching
            // number with a wrong or empty password returns with no user selected and no message.
            if (UserIDOrPwd == 1)
            {
                foreach (User u in App.Users.Values)
                {
                    if (u.EmployeeNumber == CardNumber)
                    {
                        if (u.UserPassword.Length < 1)
                        {
                            CurrentUser = u;
                            setClock(u);
                        }
                        else if (tPwd.Text.Length > 0 && u.UserPassword == tPwd.Text)
                        {
                            CurrentUser = u;
                            setClock(u);
                        }
                        _Checking = false;
                        timer.Start();
                        return;
                    }
                }
                lblMsg.Text = Language.Get("ThisUserIDdoesnotexist", "This user id does not exist");
            }
            else if (UserIDOrPwd == 2)
            {
                // A password matches when the user-ID box is empty or holds that user's employee
                // number. With an empty ID box, the first user with that password is taken.
                foreach (User u in App.Users.Values)
                {
                    if (u.UserPassword == CardNumber && (tUserID.Text.Length < 1 || u.EmployeeNumber == tUserID.Text))
                    {
                        if (tUserID.Text.Length < 1 || u.EmployeeNumber == tUserID.Text)
                        {
                            CurrentUser = u;
                            setClock(u);
                        }
                        _Checking = false;
                        timer.Start();
                        return;
                    }
                }
                lblMsg.Text = Language.Get("ThisPasswordiswrong", "This password is wrong.");
            }
            // For a swipe, this replaces whichever not-found message was set above.
            if (IsCard)
            {
                lblMsg.Text = Language.Get("Thiscardnumberdoesnotexist", "This card number does not exist");
            }
            _Checking = false;
            timer.Start();
        }

        void setClock(User u)
        {
            WorkerTimePunchEntry wpe = null;

            // A terminal marked unreachable gets one reconnect attempt, and the machine-name hint
            // appears only if that attempt fails.
            if (App.ConsoleTerminal != null && !App.ConsoleTerminal.Connectable)
            {
                if (!BELVANIA.Business.Terminal.IsConnect(App.ConsoleTerminal))
                {
                    if (App.ConsoleTerminal.IPAddress.IndexOf('-') > -1)
                    {
                        //计算机名带“-”的电脑无法连接IC
                        App.POSInfo(string.Format(Language.Get("ThisMayBeBroughtAboutCannotConnectToIC", "IC's machine name [{0}] contains special symbols '-', This may be brought about cannot connect to IC ."), App.ConsoleTerminal.IPAddress));
                    }
                }
            }
            // Connectable is read again here. Without a reachable terminal the user is greeted but
            // the clock button stays off.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                btnClockIn.Enabled = true;
                // The user's latest punch entry on this terminal decides the label: an open entry
                // means clock out, and a closed entry or none means clock in.
                wpe = WorkerTimePunchEntry.GetLastestWorkerTimePunchEntry(u.Id, App.ConsoleTerminal.TerminalNumber);
               
                if (wpe != null)
                {
                    if (wpe.Closed)
                    {
                        btnClockIn.Text = Language.Get("ClockIn", "Clock In");
                        lblMsg.Text = string.Format("{0} {1}. {2}.", Language.Get("Hello", "Hello"), u.FullName, Language.Get("PleaseClockIn", "Please clock in"));
                    }
                    else
                    {
                        btnClockIn.Text = Language.Get("ClockOut", "Clock Out");
                        lblMsg.Text = string.Format("{0}, {1}  {2} {3}.", Language.Get("Hello", "Hello"), u.FullName, Language.Get("YourStartTimeIs", Properties.Resources.YourStartTimeIs), wpe.StartTime.ToString("HH:mm"));
                    }
                }
                else
                {
                    btnClockIn.Text = Language.Get("ClockIn",  "Clock In");
                    lblMsg.Text = string.Format("{0} {1}. {2}.", Language.Get("Hello", "Hello"), u.FullName, Language.Get("PleaseClockIn", "Please clock in"));
                }
            }
            else
            {
                btnClockIn.Enabled = false;
                lblMsg.Text = string.Format("{0} {1}.", Language.Get("Hello", "Hello"), u.FullName);
            }
            _Checking = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            timer.Stop();         
            // The card-reader boxes are stopped and disposed before the dialog closes, so this
            // form cannot be reused after Back.
            tUserID.Stop();
            tUserID.Dispose();
            tPwd.Stop();
            tPwd.Dispose();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnClockIn_Click(object sender, EventArgs e)
        {
            if (CurrentUser != null)
            {
                timer.Stop();             
                // EmployeeCheckIn performs the punch and returns the text shown in lblMsg. The
                // list then reloads from its first page.
                string msg = App.POS.EmployeeCheckIn(CurrentUser);
                pageIndex = 0;
                GetClockInUsers();
                btnClockIn.Enabled = false;
                CurrentUser = null;
                // Clearing both boxes returns the screen to idle; an empty value makes Check
                // return before any lookup.
                tUserID.Value = string.Empty;
                tPwd.Value = string.Empty;
                lblMsg.Text = msg;
                timer.Start();
            }
        }

        /// <summary>
        /// Maps department ID to name and always starts with 0 = "All"; GetDepart steps through its
        /// keys in the order they were added.
        /// </summary>
        Dictionary<int, string> Departments = new Dictionary<int, string>();
        /// <summary>
        /// Holds the last open-punch result and is left unchanged when a reload cannot reach the
        /// database.
        /// </summary>
        DataTable DUsers = new DataTable();

        private void GetClockInUsers()
        {
            Departments.Clear();
            Departments.Add(0, "All");
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable) return;
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("select u.EmployeeNumber,u.DepartmentID,d.DepartmentName,u.FirstName+' '+u.LastName UserName,w.StartTime from (");
            // A punch counts as open while its StartTime equals its EndTime, and only open punches
            // are listed.
            sql.AppendLine("select UserID,StartTime from [dbo].[WorkerTimePunchEntry] where [StartTime]=[EndTime]");
            sql.AppendLine(") w");
            sql.AppendLine("inner join [dbo].[user] u ");
            sql.AppendLine("on w.UserID=u.UserID");
            sql.AppendLine("inner join [dbo].Department d ");
            sql.AppendLine("on u.DepartmentID=d.DepartmentID");
            BELVANIA.Data.SqlServer sqlServer = new BELVANIA.Data.SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sqlServer.IsConn())
            {
                DUsers = sqlServer.GetTable(sql.ToString());
                // Departments are added in ascending DepartmentID order, which keeps the keys
                // sorted after "All"; the next/previous stepping in GetDepart relies on that
                // order.
                DataRow[] drs = DUsers.Select("", "DepartmentID ASC");
                foreach (DataRow dr in drs)
                {
                    if (!Departments.ContainsKey(Convert.ToInt32(dr["DepartmentID"]))) Departments.Add(Convert.ToInt32(dr["DepartmentID"]), dr["DepartmentName"].ToString());
                }
                // If the department on screen has nobody clocked in any more, the view falls back
                // to "All"; GetDepart(0) then redraws the current page.
                if (!Departments.ContainsKey(CurrentDepartmentID)) CurrentDepartmentID = 0;
                GetDepart(0);
            }
            sqlServer.Dispose();
        }
        /// <summary>
        /// pageIndex is where the next ShowUser starts in the filtered rows; after a page is drawn,
        /// it points just past that page's last row.
        /// </summary>
        int PageSize = 8;
        int pageIndex = 0;
        int CurrentDepartmentID = 0;
        private void ShowUser()
        {
            dgv.Rows.Clear();
            if (DUsers != null)
            {
                int intIndex = 0;
                DataRow[] drs = null;
                if (CurrentDepartmentID == 0)
                {
                    drs = DUsers.Select();
                }
                else
                {
                    drs = DUsers.Select(string.Format("DepartmentID='{0}'", CurrentDepartmentID));
                }
                if (drs != null && drs.Length > 0)
                {
                    // Running past the end, for example after rows drop out on a reload, wraps
                    // back to the first page.
                    if (pageIndex >= drs.Length) pageIndex = 0;
                    // Rows whose elapsed time exceeds this many hours are painted red; 8 is passed
                    // as the fallback.
                    double HoursHl = AppConfiguration.GetValue("WorkHoursWarningThreshold", 8);

                    // At most PageSize rows are drawn: with 19 rows and pageIndex 16, the loop
                    // covers rows 16 to 18 and leaves pageIndex at 19.
                    int pIndex = pageIndex + PageSize;
                    if (pIndex > drs.Length) pIndex = drs.Length;
                    for (; pageIndex < pIndex; )
                    {
                        DataRow dr = drs[pageIndex++];
                        DateTime startTime = Convert.ToDateTime(dr["StartTime"]);
                        TimeSpan span = DateTime.Now - startTime;
                        // Elapsed time is total hours (including days) followed by minutes, so 1
                        // day 3 h 5 min gives "27:05". This is the third value passed, so it lands
                        // in cell 2, the cell RefreshClockTime rewrites.
                        this.dgv.Rows.Add(dr["UserName"], startTime.ToLongTimeString(), string.Format("{0}:{1}", (span.Hours+span.Days*24).ToString().PadLeft(2, '0'), span.Minutes.ToString().PadLeft(2, '0')));

                        // The DataRow is kept on the grid row for later use by RefreshClockTime
                        // and dgv_Click.
                        dgv.Rows[intIndex].Tag = dr;
                        dgv.Rows[intIndex].Height = 42;

                        if (span.TotalHours > HoursHl)
                        {
                            dgv.Rows[intIndex].DefaultCellStyle.BackColor = Color.Red;
                        }

                        intIndex++;
                    }
                    // After rows 8–15 are shown, pageIndex is 16 > 8, so Up is enabled; after a
                    // full first page it is exactly 8, so Up stays off.
                    btnUp.Enabled = pageIndex > PageSize;
                    btnDown.Enabled = pIndex < drs.Length;
                    lblDepartment.Text = Departments[CurrentDepartmentID];
                    dgv.Rows[0].Selected = false;
                }
            }
        }

        private void RefreshClockTime()
        {
            // Runs on every tick, and any failure, such as a row without a DataRow tag, is
            // swallowed. Red highlighting is set only in ShowUser, never here.
            try
            {
                if (dgv.Rows.Count > 0)
                {
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        DateTime startTime = Convert.ToDateTime(((DataRow)dgv.Rows[i].Tag)["StartTime"]);
                        TimeSpan span = DateTime.Now - startTime;
                        dgv.Rows[i].Cells[2].Value = string.Format("{0}:{1}", (span.Hours + span.Days * 24).ToString().PadLeft(2, '0'), span.Minutes.ToString().PadLeft(2, '0'));
                    }
                }
            }
            catch { }
        }
        private void lblprevious_Click(object sender, EventArgs e)
        {
            // A gray ForeColor is the disabled flag for these labels, and GetDepart sets it.
            if (lblprevious.ForeColor == Color.Gray) return;
            GetDepart(-1);
        }

        private void LblNext_Click(object sender, EventArgs e)
        {
            if (LblNext.ForeColor == Color.Gray) return;
            GetDepart(1);
        }

        private void GetDepart(int type)
        {
            // With type 0 the current page is redrawn: it is the page holding row pageIndex - 1,
            // so 16 becomes 8 and 5 becomes 0, and 0 stays 0 because integer division truncates
            // toward zero. Moving to another department starts at its first row.
            pageIndex = type == 0 ? (pageIndex - 1) / PageSize * PageSize : 0;
            int index = 0;
            int departmentId = 0;
            if (type == 0)
            {
                // Type 0 keeps the current department, and index ends as its 1-based position.
                foreach (int i in Departments.Keys)
                {
                    index++;
                    departmentId = i;
                    if (i == CurrentDepartmentID)
                    {
                        break;
                    }
                }
            }
            else if (type < 0)
            {
                // Type < 0 takes the key just before the current one, and index ends as that key's
                // 1-based position. From the first key the loop breaks at once and leaves 0,
                // "All".
                foreach (int i in Departments.Keys)
                {
                    if (i == CurrentDepartmentID)
                    {
                        break;
                    }
                    else
                    {
                        index++;
                        departmentId = i;
                    }
                }
            }
            else
            {
                // Type > 0 takes the first key above the current one; if there is none, it ends on
                // the last key with index equal to Count. For keys 0, 3, 7, stepping from 3 gives
                // 7 with index 3, so Next turns gray.
                foreach (int i in Departments.Keys)
                {
                    index++;
                    departmentId = i;
                    if (i > CurrentDepartmentID)
                    {
                        break;
                    }
                }
            }
            CurrentDepartmentID = departmentId;
            // Previous is off only on "All", which is always the first key.
            lblprevious.ForeColor = CurrentDepartmentID > 0 ? Color.Black : Color.Gray;
            LblNext.ForeColor = index < Departments.Count ? Color.Black : Color.Gray;

            ShowUser();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            timer.Stop();
            // pageIndex already points past the last shown row, so ShowUser draws the next page
            // without any arithmetic here.
            ShowUser();
            timer.Start();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            timer.Stop();
            // Steps back to the start of the previous page: 16 after rows 8–15 gives 0, and 20
            // after rows 16–19 gives 8.
            pageIndex = ((pageIndex - 1) / PageSize - 1) * PageSize;
            if (pageIndex < 0) pageIndex = 0;
            ShowUser();
            timer.Start();
        }

        private void dgv_Click(object sender, EventArgs e)
        {
            // A row selects an employee only while a manager is signed in; otherwise a click just
            // turns the clock button off.
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null && ManageUser != null)
            {
                timer.Stop();             
                string employeeNumber = ((DataRow)dgv.CurrentRow.Tag)["EmployeeNumber"].ToString();
                foreach (User u in App.Users.Values)
                {
                    if (u.EmployeeNumber == employeeNumber)
                    {
                        CurrentUser = u;
                        setClock(u);
                        break;
                    }
                }
                timer.Start();
            }
            else
            {
                btnClockIn.Enabled = false;
            }
        }

        private void btnManager_Click(object sender, EventArgs e)
        {
            timer.Stop();         
            ManageUser = null;
            // The manager stays signed in until the next press; a null result clears the sign-in
            // and hides Modify Time.
            ManageUser = BELVANIA.Forms.FrmOperationAuth.GetUser("ManageClock");
            if (ManageUser == null)
            {
                btnManager.Text = Language.Get("Manage", "Manage");
                btnModifyTime.Visible = false;
                 timer.Start();
            }
            else
            {
                btnManager.Text = ManageUser.FullName;
                btnModifyTime.Visible = true;
                timer.Start();
            }        
        }

        private void btnModifyTime_Click(object sender, EventArgs e)
        {
            timer.Stop();
            // The list is not reloaded here; it refreshes on the next periodic reload.
            BELVANIA.ValnoLor.ModifyClock f = new BELVANIA.ValnoLor.ModifyClock();
            f.ShowDialog();
            f.Dispose();
            timer.Start();
        }
    }
}
