/*
 * A dialog that edits one stored time-punch entry's clock-in and clock-out date and time through
 * ten numeric text boxes. The constructor stores the entry's identifier, name and times, and the
 * Load handler copies those times into the boxes. Typing, or the on-screen keypad labels, writes
 * into the box that last got focus, and every change passes through CheckClock, which caps each
 * field while it is typed. OK fetches the entry again, range-checks every field, builds the two
 * DateTimes, asks the entry's CheckTime to accept them, and only then calls Update. When the
 * stored start equals the stored end, the clock-out fields stay locked until the clock-out button
 * fills them with the current time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using static BELVANIA.Business.Terminal;
using BELVANIA.Business;
using BELVANIA.Instruction;

namespace BELVANIA
{
    /// <summary>
    /// 修改员工打卡时间
    /// </summary>
    public class ModifyClockTime : System.Windows.Forms.Form
    {
        #region globle variable
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBoxClockIn;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblPickupTime;
        
        /// <summary>
        /// Identifies the entry that btnOK_Click fetches; it stays 0 until the constructor sets it.
        /// </summary>
        private int _WorkerTimePunchEntryID = 0;
        private string _EmployeeNumber = string.Empty;
        private string _FirstName = string.Empty;
        private string _LastName = string.Empty;
        /// <summary>
        /// Equal start and end values mark an entry with no clock-out. Load, btnOK_Click and
        /// btnClockOut_Click all branch on this comparison, and btnClockOut_Click overwrites
        /// _EndTime with the current time.
        /// </summary>
        private DateTime _StartTime = DateTime.Now;
        private DateTime _EndTime=DateTime.Now;
        /// <summary>
        /// Refreshes lblTime once a second. The constructor starts it and keeps it running while
        /// the form is open.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.GroupBox groupBoxHour;
        private System.Windows.Forms.Label Hour0;
        private System.Windows.Forms.Label Hour9;
        private System.Windows.Forms.Label Hour8;
        private System.Windows.Forms.Label Hour7;
        private System.Windows.Forms.Label Hour6;
        private System.Windows.Forms.Label Hour5;
        private System.Windows.Forms.Label Hour4;
        private System.Windows.Forms.Label Hour3;
        private System.Windows.Forms.Label Hour2;
        private System.Windows.Forms.Label Hour1;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxClockOut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TxtClockinMinute;
        private System.Windows.Forms.TextBox TxtClockinHour;
        private System.Windows.Forms.TextBox TxtClockOutMinute;
        private System.Windows.Forms.TextBox TxtClockOutHour;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// The text box that Number_Click writes into. Each of the ten date and time boxes sets it
        /// through TxtClock_Enter; while it is null, keypad clicks do nothing.
        /// </summary>
        private System.Windows.Forms.TextBox CurTxt = null;
        private System.Windows.Forms.TextBox TxtClockinDay;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TxtClockinMonth;
        private System.Windows.Forms.TextBox TxtClockinYear;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TxtClockOutDay;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox TxtClockOutMonth;
        private System.Windows.Forms.TextBox TxtClockOutYear;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnClockOut;
        /// <summary>                                                                                                  
        /// 必要的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        public ModifyClockTime(int WorkerTimePunchEntryID, string EmployeeNumber, string FirstName, string LastName,DateTime StartTime,DateTime EndTime)
		{
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Runs after InitializeComponent, so the form's controls already exist when the form
            // is passed in.
            Language.Set(this);
            timer.Interval=1000;
            timer.Enabled=true;
            timer.Tick+=new EventHandler(timer_Tick);
            // Registers all ten boxes as possible keypad targets, so whichever box gained focus
            // last receives the keypad input.
            TxtClockinHour.Enter += new EventHandler(TxtClock_Enter);
            TxtClockinMinute.Enter += new EventHandler(TxtClock_Enter);
            TxtClockOutHour.Enter += new EventHandler(TxtClock_Enter);
            TxtClockOutMinute.Enter += new EventHandler(TxtClock_Enter);
            TxtClockinYear.Enter += new EventHandler(TxtClock_Enter);
            TxtClockinMonth.Enter += new EventHandler(TxtClock_Enter);
            TxtClockinDay.Enter += new EventHandler(TxtClock_Enter);
            TxtClockOutYear.Enter += new EventHandler(TxtClock_Enter);
            TxtClockOutMonth.Enter += new EventHandler(TxtClock_Enter);
            TxtClockOutDay.Enter += new EventHandler(TxtClock_Enter);
            _WorkerTimePunchEntryID = WorkerTimePunchEntryID;
            _EmployeeNumber = EmployeeNumber;
            _FirstName = FirstName;
            _LastName = LastName;
            _StartTime = StartTime;      
            _EndTime = EndTime;
        }
        /// <summary>
        /// 更新窗体时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The 12-hour format with the seconds after a space turns 14:05:09 into "02:05 09 PM".
            // The AM/PM designator follows the current culture.
            lblTime.Text= System.DateTime.Now.ToString("hh:mm ss tt");
        }
        
        private void ModifyClockTime_Load(object sender, System.EventArgs e)
        {
            TxtClockinYear.Focus();
            // Filling the boxes raises their TextChanged handlers, so every value that ShowTime
            // assigns also passes through CheckClock.
            ShowTime();
            // Every control in the keypad group, including label5 and label8, gets the handler.
            // Number_Click casts its sender to Label and uses the label's text as the key.
            foreach (Control c in groupBoxHour.Controls)
            {
                c.Click += new EventHandler(Number_Click);
            }
            // An entry with equal start and end has no clock-out yet. Its clock-out fields stay
            // disabled until btnClockOut_Click turns them on.
            if (_StartTime == _EndTime)
            {
                btnClockOut.Visible = true;
                foreach (Control c in groupBoxClockOut.Controls)
                {
                    c.Enabled = false;
                }
            }
            else
            {
                btnClockOut.Visible=false;
            }
            TxtClockinYear.Focus();
        }

        /// <summary>
        /// 设置键盘输入时间值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Number_Click(object sender, EventArgs e)
        {
            if (CurTxt == null) return;
            string oldValue = CurTxt.Text;
            Label lb = (Label)sender;
            string key = lb.Text;
            // The comparisons ignore case, so "CLEAR" also clears the box. Backspace on an empty
            // box leaves it empty and does not throw.
            if(key.Equals("←", StringComparison.CurrentCultureIgnoreCase))
            {
                if(oldValue.Length<1)
                {
                    CurTxt.Text = string.Empty;
                }
                else
                    CurTxt.Text = oldValue.Substring(0, oldValue.Length - 1);
            }
            else if(key.Equals("clear", StringComparison.CurrentCultureIgnoreCase))
            {
                CurTxt.Text = string.Empty;
            }
            else
            {
                // Any other key text is appended, so pressing "1" and then "5" gives "15". The
                // TextChanged handler that follows can trim the result again.
                CurTxt.Text = oldValue + key;
            }
        }
        
        private void TxtClock_Enter(object sender, System.EventArgs e)
        {
            CurTxt = (TextBox)sender;
        }

        /// <summary>
        /// 设置默认显示时间
        /// </summary>
        private void ShowTime()
        {
            // The numbers are written without leading zeros, so 09:05 shows as "9" and "5".
            lblEmployee.Text = _FirstName + " " + _LastName;            
            TxtClockinYear.Text=_StartTime.Year.ToString();
            TxtClockinMonth.Text=_StartTime.Month.ToString();
            TxtClockinDay.Text=_StartTime.Day.ToString();
            TxtClockinHour.Text = _StartTime.Hour.ToString();
            TxtClockinMinute.Text = _StartTime.Minute.ToString();
            TxtClockOutYear.Text = _EndTime.Year.ToString();
            TxtClockOutMonth.Text = _EndTime.Month.ToString();
            TxtClockOutDay.Text = _EndTime.Day.ToString();
            TxtClockOutHour.Text = _EndTime.Hour.ToString();
            TxtClockOutMinute.Text = _EndTime.Minute.ToString();                        
        }
       
        /// <summary>
        /// 设置更新按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The entry is fetched again here rather than kept from an earlier step. If the fetch
            // returns null, a network error is shown and nothing is saved.
            BELVANIA.Business.WorkerTimePunchEntry Primary = BELVANIA.Business.WorkerTimePunchEntry.Get(_WorkerTimePunchEntryID,App.ConsoleTerminal.TerminalNumber);
            if (Primary == null)
            {
                App.POSError(Language.Get("PleaseCheckTheNetwork", "Please check the network."));
                return;
            }
            // Both years must be the current year or the one before it; with current year Y, only
            // Y−1 and Y pass.
            int sysyear = System.DateTime.Now.Year;
            // The "0" prefix makes an empty box parse as 0, which then fails the range check. For
            // example, "7" becomes "07", which is 7.
            int inyear = Convert.ToInt32("0" + TxtClockinYear.Text);
            if (inyear > sysyear || inyear < sysyear - 1)
            {
                App.POSError(Language.Get("YearInputErrors", "Year input errors."));
                TxtClockinYear.Focus();
                return;
            }
            int inmonth = Convert.ToInt32("0" + TxtClockinMonth.Text);
            if (inmonth > 12 || inmonth < 1)
            {
                App.POSError(Language.Get("MonthInputErrors", "Month input errors."));
                TxtClockinMonth.Focus();
                return;
            }
            int inday = Convert.ToInt32("0" + TxtClockinDay.Text);
            // The day limit uses the year and month that were already validated, so day 29 passes
            // in February only in a leap year.
            if (inday > DateTime.DaysInMonth(inyear, inmonth) || inday < 1)
            {
                App.POSError(Language.Get("DayInputErrors", "Day input errors."));
                TxtClockinDay.Focus();
                return;
            }
            int inhour = Convert.ToInt32("0" + TxtClockinHour.Text);
            if (inhour > 23 || inhour < 0)
            {
                App.POSError(Language.Get("HourInputErrors", "Hour input errors."));
                TxtClockinHour.Focus();
                return;
            }
            int inminute = Convert.ToInt32("0" + TxtClockinMinute.Text);
            if (inminute > 59 || inminute < 0)
            {
                App.POSError(Language.Get("MonthInputErrors", "Month input errors."));
                TxtClockinMinute.Focus();
                return;
            }
            int outyear = Convert.ToInt32("0" + TxtClockOutYear.Text);
            if (outyear > sysyear || outyear < sysyear - 1)
            {
                App.POSError(Language.Get("YearInputErrors", "Year input errors."));
                TxtClockOutYear.Focus();
                return;
            }
            int outmonth = Convert.ToInt32("0" + TxtClockOutMonth.Text);
            if (outmonth > 12 || outmonth < 1)
            {
                App.POSError(Language.Get("MonthInputErrors", "Month input errors."));
                TxtClockOutMonth.Focus();
                return;
            }
            int outday = Convert.ToInt32("0" + TxtClockOutDay.Text);
            if (outday > DateTime.DaysInMonth(outyear, outmonth) || outday < 1)
            {
                App.POSError(Language.Get("DayInputErrors", "Day input errors."));
                TxtClockOutDay.Focus();
                return;
            }
            int outhour = Convert.ToInt32("0" + TxtClockOutHour.Text);
            if (outhour > 23 || outhour < 0)
            {
                App.POSError(Language.Get("HourInputErrors", "Hour input errors."));
                TxtClockOutHour.Focus();
                return;
            }
            int outminute = Convert.ToInt32("0" + TxtClockOutMinute.Text);
            if (outminute > 59 || outminute<0)
            {
                App.POSError(Language.Get("MinuteInputErrors", "Minute input errors."));
                TxtClockOutMinute.Focus();
                return;
            }
            
            // Seconds are always set to zero, so the saved times have minute precision.
            DateTime stDate = new DateTime(inyear, inmonth, inday, inhour, inminute, 0);
            DateTime endDate = new DateTime(outyear, outmonth, outday, outhour, outminute, 0);
            // Equal start and end times are allowed. Only a start later than the end is rejected,
            // and only when the entered end is used.
            if (_StartTime != _EndTime && stDate > endDate)
            {
                App.POSError(Language.Get("Starttimemorethanendtime", "Start time more than end time."));
                TxtClockOutMinute.Focus();
                return;
            }
            if (_StartTime != _EndTime)
            {
                Primary.StartTime = stDate;
                Primary.EndTime = endDate;
            }
            else
            {
                // For an entry that was still open, the clock-out fields are ignored and the end
                // copies the new start. The entry therefore keeps equal start and end.
                Primary.StartTime = stDate;
                Primary.EndTime = Primary.StartTime;
            }
            // CheckTime runs after the new times have been assigned to the entry, so it checks the
            // edited values. Any positive result blocks the save.
            if (Primary.CheckTime(App.ConsoleTerminal.TerminalNumber) > 0)
            {
                App.POSError(Language.Get("InputTimeError", "Input Time Error!"));
                return;
            }           
            // Update is reached only after every check above has passed. Setting DialogResult then
            // closes the dialog when it is shown modally.
            Primary.Update(App.ConsoleTerminal.TerminalNumber);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 设置取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without fetching or writing anything.
            DialogResult = DialogResult.Cancel;
        }

        private void TxtClockinYear_TextChanged(object sender, EventArgs e)
        {
            // The year cap while typing is DateTime.MaxValue.Year, which is 9999, so up to four
            // digits are accepted. The narrower year range is enforced only on OK.
            CheckClock((TextBox)sender, DateTime.MaxValue.Year);
        }

        private void TxtClockinMonth_TextChanged(object sender, EventArgs e)
        {
            CheckClock((TextBox)sender, 12);
        }

        private void TxtClockinDay_TextChanged(object sender, EventArgs e)
        {
            // If the current year or month is not a usable number, the cap falls back to 31. For
            // example, month 2 of a non-leap year caps the day at 28. Changing the month
            // afterwards does not recheck a day that is already entered.
            int inYear, inMonth;
            if (!int.TryParse(TxtClockinYear.Text, out inYear) || !int.TryParse(TxtClockinMonth.Text, out inMonth)
                || inYear < 1 || inYear > 9999 || inMonth < 1 || inMonth > 12)
            {
                // A fallback cap of 31 lets the user type a day before the year and month are
                // complete. btnOK_Click rechecks that day against the real month length.
                CheckClock((TextBox)sender, 31);
                return;
            }
            CheckClock((TextBox)sender, DateTime.DaysInMonth(inYear,inMonth));
        }

        private void TxtClockOutYear_TextChanged(object sender, EventArgs e)
        {
            CheckClock((TextBox)sender, DateTime.MaxValue.Year);
        }

        private void TxtClockOutMonth_TextChanged(object sender, EventArgs e)
        {
            CheckClock((TextBox)sender, 12);
        }

        private void TxtClockOutDay_TextChanged(object sender, EventArgs e)
        {
            int outYear, outMonth;
            if (!int.TryParse(TxtClockOutYear.Text, out outYear) || !int.TryParse(TxtClockOutMonth.Text, out outMonth)
                || outYear < 1 || outYear > 9999 || outMonth < 1 || outMonth > 12)
            {
                CheckClock((TextBox)sender, 31);
                return;
            }
            CheckClock((TextBox)sender, DateTime.DaysInMonth(outYear, outMonth));
        }

        private void TxtClockinHour_TextChanged(object sender, EventArgs e)
        {
            // Hours are capped at 23 and minutes at 59, matching the 24-hour range that
            // btnOK_Click checks again.
            CheckClock((TextBox)sender, 23);
        }

        private void TxtClockinMinute_TextChanged(object sender, EventArgs e)
        {
            CheckClock((TextBox)sender, 59);
        }

        private void TxtClockOutHour_TextChanged(object sender, EventArgs e)
        {
            CheckClock((TextBox)sender, 23);
        }

        private void TxtClockOutMinute_TextChanged(object sender, EventArgs e)
        {
            CheckClock((TextBox)sender, 59);
        }

        /// <summary>
        /// An empty or blank box returns at once. If App.CheckNumber rejects the text, whatever it
        /// left in value through its ref argument is written back to the box. A number above max
        /// loses its last character. With max 12, typing "1" and then "3" gives "13", which becomes
        /// "1". Setting Text raises TextChanged again, so "999" with max 23 shrinks to "99" and
        /// then to "9".
        /// </summary>
        private void CheckClock(TextBox tb,int max)
        {
            string value = tb.Text.Trim();
            if (value.Length < 1) return;
            if (!App.CheckNumber(ref value))
            {
                tb.Text = value;
                return;
            }
            if (Convert.ToInt32(value) > max)
            {
                tb.Text = value.Substring(0, value.Length - 1);
            }                
            // Setting Text moves the caret, so it is put back at the end. This lets further typing
            // or keypad input append.
            tb.SelectionStart = tb.Text.Length;   
        }

        private void btnClockOut_Click(object sender, EventArgs e)
        {
            // Unlocks the clock-out fields and fills them with the current time. Because _EndTime
            // now normally differs from _StartTime, btnOK_Click will validate and save the entered
            // end time.
            foreach (Control c in groupBoxClockOut.Controls)
            {
                c.Enabled = true;
            }
            _EndTime = DateTime.Now;            
            TxtClockOutYear.Text = _EndTime.Year.ToString();
            TxtClockOutMonth.Text = _EndTime.Month.ToString();
            TxtClockOutDay.Text = _EndTime.Day.ToString();
            TxtClockOutHour.Text = _EndTime.Hour.ToString();
            TxtClockOutMinute.Text = _EndTime.Minute.ToString();
        } 

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyClockTime));
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBoxClockIn = new System.Windows.Forms.GroupBox();
            this.TxtClockinDay = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TxtClockinMonth = new System.Windows.Forms.TextBox();
            this.TxtClockinYear = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.TxtClockinMinute = new System.Windows.Forms.TextBox();
            this.TxtClockinHour = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPickupTime = new System.Windows.Forms.Label();
            this.groupBoxHour = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Hour0 = new System.Windows.Forms.Label();
            this.Hour8 = new System.Windows.Forms.Label();
            this.Hour9 = new System.Windows.Forms.Label();
            this.Hour7 = new System.Windows.Forms.Label();
            this.Hour6 = new System.Windows.Forms.Label();
            this.Hour5 = new System.Windows.Forms.Label();
            this.Hour4 = new System.Windows.Forms.Label();
            this.Hour3 = new System.Windows.Forms.Label();
            this.Hour2 = new System.Windows.Forms.Label();
            this.Hour1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxClockOut = new System.Windows.Forms.GroupBox();
            this.TxtClockOutDay = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TxtClockOutMonth = new System.Windows.Forms.TextBox();
            this.TxtClockOutYear = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.TxtClockOutMinute = new System.Windows.Forms.TextBox();
            this.TxtClockOutHour = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnClockOut = new System.Windows.Forms.Button();
            this.groupBoxClockIn.SuspendLayout();
            this.groupBoxHour.SuspendLayout();
            this.groupBoxClockOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBoxClockIn
            // 
            this.groupBoxClockIn.Controls.Add(this.TxtClockinDay);
            this.groupBoxClockIn.Controls.Add(this.label10);
            this.groupBoxClockIn.Controls.Add(this.TxtClockinMonth);
            this.groupBoxClockIn.Controls.Add(this.TxtClockinYear);
            this.groupBoxClockIn.Controls.Add(this.label7);
            this.groupBoxClockIn.Controls.Add(this.label9);
            this.groupBoxClockIn.Controls.Add(this.TxtClockinMinute);
            this.groupBoxClockIn.Controls.Add(this.TxtClockinHour);
            this.groupBoxClockIn.Controls.Add(this.label2);
            this.groupBoxClockIn.Controls.Add(this.lblPickupTime);
            resources.ApplyResources(this.groupBoxClockIn, "groupBoxClockIn");
            this.groupBoxClockIn.Name = "groupBoxClockIn";
            this.groupBoxClockIn.TabStop = false;
            // 
            // TxtClockinDay
            // 
            resources.ApplyResources(this.TxtClockinDay, "TxtClockinDay");
            this.TxtClockinDay.Name = "TxtClockinDay";
            this.TxtClockinDay.TextChanged += new System.EventHandler(this.TxtClockinDay_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // TxtClockinMonth
            // 
            resources.ApplyResources(this.TxtClockinMonth, "TxtClockinMonth");
            this.TxtClockinMonth.Name = "TxtClockinMonth";
            this.TxtClockinMonth.TextChanged += new System.EventHandler(this.TxtClockinMonth_TextChanged);
            // 
            // TxtClockinYear
            // 
            resources.ApplyResources(this.TxtClockinYear, "TxtClockinYear");
            this.TxtClockinYear.Name = "TxtClockinYear";
            this.TxtClockinYear.TextChanged += new System.EventHandler(this.TxtClockinYear_TextChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // TxtClockinMinute
            // 
            resources.ApplyResources(this.TxtClockinMinute, "TxtClockinMinute");
            this.TxtClockinMinute.Name = "TxtClockinMinute";
            this.TxtClockinMinute.TextChanged += new System.EventHandler(this.TxtClockinMinute_TextChanged);
            // 
            // TxtClockinHour
            // 
            resources.ApplyResources(this.TxtClockinHour, "TxtClockinHour");
            this.TxtClockinHour.Name = "TxtClockinHour";
            this.TxtClockinHour.TextChanged += new System.EventHandler(this.TxtClockinHour_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblPickupTime
            // 
            resources.ApplyResources(this.lblPickupTime, "lblPickupTime");
            this.lblPickupTime.Name = "lblPickupTime";
            // 
            // groupBoxHour
            // 
            this.groupBoxHour.Controls.Add(this.label5);
            this.groupBoxHour.Controls.Add(this.label8);
            this.groupBoxHour.Controls.Add(this.Hour0);
            this.groupBoxHour.Controls.Add(this.Hour8);
            this.groupBoxHour.Controls.Add(this.Hour9);
            this.groupBoxHour.Controls.Add(this.Hour7);
            this.groupBoxHour.Controls.Add(this.Hour6);
            this.groupBoxHour.Controls.Add(this.Hour5);
            this.groupBoxHour.Controls.Add(this.Hour4);
            this.groupBoxHour.Controls.Add(this.Hour3);
            this.groupBoxHour.Controls.Add(this.Hour2);
            this.groupBoxHour.Controls.Add(this.Hour1);
            resources.ApplyResources(this.groupBoxHour, "groupBoxHour");
            this.groupBoxHour.Name = "groupBoxHour";
            this.groupBoxHour.TabStop = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // Hour0
            // 
            this.Hour0.BackColor = System.Drawing.Color.White;
            this.Hour0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour0, "Hour0");
            this.Hour0.Name = "Hour0";
            // 
            // Hour8
            // 
            this.Hour8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour8, "Hour8");
            this.Hour8.Name = "Hour8";
            // 
            // Hour9
            // 
            this.Hour9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour9, "Hour9");
            this.Hour9.Name = "Hour9";
            // 
            // Hour7
            // 
            this.Hour7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour7, "Hour7");
            this.Hour7.Name = "Hour7";
            // 
            // Hour6
            // 
            this.Hour6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour6, "Hour6");
            this.Hour6.Name = "Hour6";
            // 
            // Hour5
            // 
            this.Hour5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour5, "Hour5");
            this.Hour5.Name = "Hour5";
            // 
            // Hour4
            // 
            this.Hour4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour4, "Hour4");
            this.Hour4.Name = "Hour4";
            // 
            // Hour3
            // 
            this.Hour3.BackColor = System.Drawing.Color.White;
            this.Hour3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour3, "Hour3");
            this.Hour3.Name = "Hour3";
            // 
            // Hour2
            // 
            this.Hour2.BackColor = System.Drawing.Color.White;
            this.Hour2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour2, "Hour2");
            this.Hour2.Name = "Hour2";
            // 
            // Hour1
            // 
            this.Hour1.BackColor = System.Drawing.Color.White;
            this.Hour1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Hour1, "Hour1");
            this.Hour1.Name = "Hour1";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBoxClockOut
            // 
            this.groupBoxClockOut.Controls.Add(this.TxtClockOutDay);
            this.groupBoxClockOut.Controls.Add(this.label11);
            this.groupBoxClockOut.Controls.Add(this.TxtClockOutMonth);
            this.groupBoxClockOut.Controls.Add(this.TxtClockOutYear);
            this.groupBoxClockOut.Controls.Add(this.label12);
            this.groupBoxClockOut.Controls.Add(this.label13);
            this.groupBoxClockOut.Controls.Add(this.TxtClockOutMinute);
            this.groupBoxClockOut.Controls.Add(this.TxtClockOutHour);
            this.groupBoxClockOut.Controls.Add(this.label3);
            this.groupBoxClockOut.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBoxClockOut, "groupBoxClockOut");
            this.groupBoxClockOut.Name = "groupBoxClockOut";
            this.groupBoxClockOut.TabStop = false;
            // 
            // TxtClockOutDay
            // 
            resources.ApplyResources(this.TxtClockOutDay, "TxtClockOutDay");
            this.TxtClockOutDay.Name = "TxtClockOutDay";
            this.TxtClockOutDay.TextChanged += new System.EventHandler(this.TxtClockOutDay_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // TxtClockOutMonth
            // 
            resources.ApplyResources(this.TxtClockOutMonth, "TxtClockOutMonth");
            this.TxtClockOutMonth.Name = "TxtClockOutMonth";
            this.TxtClockOutMonth.TextChanged += new System.EventHandler(this.TxtClockOutMonth_TextChanged);
            // 
            // TxtClockOutYear
            // 
            resources.ApplyResources(this.TxtClockOutYear, "TxtClockOutYear");
            this.TxtClockOutYear.Name = "TxtClockOutYear";
            this.TxtClockOutYear.TextChanged += new System.EventHandler(this.TxtClockOutYear_TextChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // TxtClockOutMinute
            // 
            resources.ApplyResources(this.TxtClockOutMinute, "TxtClockOutMinute");
            this.TxtClockOutMinute.Name = "TxtClockOutMinute";
            this.TxtClockOutMinute.TextChanged += new System.EventHandler(this.TxtClockOutMinute_TextChanged);
            // 
            // TxtClockOutHour
            // 
            resources.ApplyResources(this.TxtClockOutHour, "TxtClockOutHour");
            this.TxtClockOutHour.Name = "TxtClockOutHour";
            this.TxtClockOutHour.TextChanged += new System.EventHandler(this.TxtClockOutHour_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblEmployee
            // 
            resources.ApplyResources(this.lblEmployee, "lblEmployee");
            this.lblEmployee.Name = "lblEmployee";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Silver;
            this.label6.Name = "label6";
            // 
            // btnClockOut
            // 
            this.btnClockOut.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.btnClockOut, "btnClockOut");
            this.btnClockOut.Name = "btnClockOut";
            this.btnClockOut.UseVisualStyleBackColor = true;
            this.btnClockOut.Click += new System.EventHandler(this.btnClockOut_Click);
            // 
            // ModifyClockTime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.btnClockOut);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblEmployee);
            this.Controls.Add(this.groupBoxClockOut);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxHour);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBoxClockIn);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ModifyClockTime";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ModifyClockTime_Load);
            this.groupBoxClockIn.ResumeLayout(false);
            this.groupBoxClockIn.PerformLayout();
            this.groupBoxHour.ResumeLayout(false);
            this.groupBoxClockOut.ResumeLayout(false);
            this.groupBoxClockOut.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
