/*
 * Records a total amount for one account over a period counted in years, months, weeks or days,
 * and splits it into per-year, per-month, per-week and per-day figures stored in
 * dbo.AccountAmount. On load the period list is filled and init reads the account's row whose
 * start and end months bracket the current month, which sets AccountAmountID. OK parses the amount
 * and period, then inserts through Save when no row was found or updates through Edit otherwise.
 * Both set ReturnValue to the per-month figure. The combo index is stored as PaymentType and read
 * back as the selected index, so the item order must match the switch cases.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public partial class frmAccountAmount : Form
    {
        /// <summary>
        /// Parsed total, filled through the out parameter of validateInput; Save and Edit read it,
        /// so validateInput must run before either.
        /// </summary>
        decimal Amount;

        /// <summary>
        /// AccountID is stored before InitializeComponent, and Language.Set runs after it so the
        /// controls it translates already exist.
        /// </summary>
        public frmAccountAmount(int _AccountID)
        {
            AccountID = _AccountID;
            InitializeComponent();
            Language.Set(this);
        }

        private void frmAccountAmount_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            // The order Year, Month, Week, Day fixes indices 0 to 3, which Save and Edit switch on
            // and which is saved as PaymentType. Year stays selected when init finds no row.
            cmbPeriod.Items.Add(Language.Get("Year", "Year"));
            cmbPeriod.Items.Add(Language.Get("Month", "Month"));
            cmbPeriod.Items.Add(Language.Get("Week", "Week"));
            cmbPeriod.Items.Add(Language.Get("Day", "Day"));
            cmbPeriod.SelectedIndex = 0;
            // Runs after the items are added, because it sets SelectedIndex from PaymentType and
            // needs those indices to exist.
            init();
        }

        /// <summary>
        /// Selects rows where today falls in the month range: the first DATEDIFF is 0 or more when
        /// StartDate is this month or earlier, and the second is 0 or less when EndDate is this
        /// month or later. For example, start two months ago and end next month gives 2 and -1, so
        /// the row matches. With no connection it returns, leaving AccountAmountID 0.
        /// </summary>
        private void init()
        {
            SqlServer s = new SqlServer();
            if (!s.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select * from dbo.AccountAmount where AccountID=@AccountID and  DATEDIFF(month,StartDate,Getdate())>=0 and DATEDIFF(month,EndDate,Getdate())<=0");
            s.CmdText = sb.ToString();
            s.Param("@AccountID", AccountID);
            DataTable t = s.GetTable();
            if (t != null && t.Rows.Count > 0)
            {
                // Only the first matching row is loaded; the query sets no order.
                DataRow[] rows = t.Select();
                tAmount.Text = Convert.ToDouble( rows[0]["TotalAmount"]).ToString();
                tPeriod.Text = rows[0]["Period"].ToString(); 
                cmbPeriod.SelectedIndex = Convert.ToInt32(rows[0]["PaymentType"]);
                dtStartDate.Value = Convert.ToDateTime(rows[0]["StartDate"]);
                // A nonzero ID here makes OK call Edit on this row instead of inserting a new one.
                AccountAmountID = Convert.ToInt32(rows[0]["AccountAmountID"]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                // A zero or negative amount closes the dialog as Cancel without writing, so
                // ReturnValue keeps its last value.
                if (Amount <= 0)
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                int period;
                // The period is checked here so the user sees an error; Save and Edit repeat the
                // check but return silently.
                if (!int.TryParse(tPeriod.Text.Trim(), out period) || period < 1)
                {
                    lblErrMsg.Text = Language.Get("PleaseInputAValidValue", Resources.PleaseInputAValidValue);
                    tPeriod.Focus();
                    return;
                }
                // AccountAmountID below 1 means init loaded no row.
                if(AccountAmountID<1)
                {
                    Save(); 
                }
                else
                {
                    Edit();
                }
                DialogResult = DialogResult.OK;
                
            }
        }

        private int AccountAmountID = 0;

        private decimal _ReturnValue = 0;
        /// <summary>
        /// Per-month amount from the last Save or Edit, rounded to two decimals; 0 if neither ran.
        /// </summary>
        public decimal ReturnValue
        {
            get
            {
                return _ReturnValue;
            }
        }

        private int AccountID = 0;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// decimal.TryParse uses the current culture. On failure Amount becomes 0, the message is
        /// shown and focus moves to tAmount. Negative values pass here and are handled in
        /// btnOK_Click.
        /// </summary>
        private bool validateInput()
        {
            if (!decimal.TryParse(tAmount.Text.Trim(), out Amount))
            {
                lblErrMsg.Text = Language.Get("PleaseInputAValidValue", Resources.PleaseInputAValidValue);
                tAmount.Focus();
                return false;
            }
            return true;
        }


        /// <summary>
        /// Converts the period into year, month, week and day counts, divides Amount by each, and
        /// inserts a new row.
        /// </summary>
        private void Save()
        {
            int theperiod = 0;         
            if (!int.TryParse(tPeriod.Text.Trim(), out theperiod))
            {
                return;
            }
            if (theperiod < 1)
            {
                return;
            }
            DateTime fromdate = dtStartDate.Value;
            DateTime todate = fromdate;
            double year = 0.0;
            double month = 0.0; 
            double week = 0.0;
            double day = 0.0;
            // Year and month cases take days from the real calendar span, so a span covering a
            // leap day counts 366. Week and day cases treat a month as 30 days: 2 weeks gives 14
            // days, month 0.4667, year 0.0389.
            switch(cmbPeriod.SelectedIndex)
            {
                case 0:
                    todate=todate.AddYears(theperiod);
                    year = theperiod;
                    month = theperiod * 12;
                    day = (todate - fromdate).TotalDays;
                    week = day / 7;
                    break;
                case 1:
                    todate=todate.AddMonths(theperiod);
                    year = Convert.ToDouble(theperiod) / 12.0;                    
                    month = theperiod;
                    day=(todate - fromdate).TotalDays;
                    week = day / 7;
                    break;
                case 2:
                    todate=todate.AddDays(theperiod*7);
                    week =theperiod;
                    day = week * 7;
                    month = day / 30;
                    year = month / 12;
                    break;
                case 3:
                    todate=todate.AddDays(theperiod);
                    day = theperiod;
                    week = day / 7;
                    month = day / 30;
                    year = month / 12;
                    break;
            }
            // Example: Amount 1200 over 1 year of 365 days gives year 1200, month 100, week
            // 1200/52.14 = 23.01 and day 3.29. Math.Round on decimal rounds midpoints to even.
            decimal yearvalue = Math.Round( Amount / Convert.ToDecimal(year),2);
            decimal monthvalue = Math.Round(Amount / Convert.ToDecimal(month),2);
            decimal weekvalue = Math.Round(Amount / Convert.ToDecimal(week),2);
            decimal dayvalue = Math.Round(Amount / Convert.ToDecimal(day),2);
            // Set before the connection check, so ReturnValue holds the figure even when nothing
            // is written.
            _ReturnValue = monthvalue;
            SqlServer s = new SqlServer();
            if (!s.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Insert into dbo.AccountAmount(AccountID,StartDate,EndDate,Period,PaymentType,TotalAmount,YearAmount,MonthAmount,WeekAmount,DayAmount )");
            sb.AppendLine("Values(@AccountID,@StartDate,@EndDate,@Period,@PaymentType,@TotalAmount,@YearAmount,@MonthAmount,@WeekAmount,@DayAmount) ");

            s.CmdText = sb.ToString();
            s.Param("@AccountID",AccountID);
            s.Param("@StartDate", fromdate);
            // EndDate is the start date moved forward by the whole period.
            s.Param("@EndDate",todate);
            s.Param("@Period",theperiod);
            s.Param("@PaymentType",cmbPeriod.SelectedIndex);
            s.Param("@TotalAmount",Amount);
            s.Param("@YearAmount",yearvalue);
            s.Param("@MonthAmount",monthvalue);
            s.Param("@WeekAmount",weekvalue);
            s.Param("@DayAmount",dayvalue);
            s.Execute();
        }

        /// <summary>
        /// Repeats the calculation in Save, then overwrites the loaded row by AccountAmountID;
        /// AccountID itself is not changed.
        /// </summary>
        private void Edit()
        {
            int theperiod = 0;
            if (!int.TryParse(tPeriod.Text.Trim(), out theperiod))
            {
                return;
            }
            if (theperiod < 1)
            {
                return;
            }
            DateTime fromdate = dtStartDate.Value;
            DateTime todate = fromdate;
            double year = 0.0;
            double month = 0.0;
            double week = 0.0;
            double day = 0.0;
            switch (cmbPeriod.SelectedIndex)
            {
                case 0:
                    todate = todate.AddYears(theperiod);
                    year = theperiod;
                    month = theperiod * 12;
                    day = (todate - fromdate).TotalDays;
                    week = day / 7;
                    break;
                case 1:
                    todate = todate.AddMonths(theperiod);
                    year = Convert.ToDouble(theperiod) / 12.0;
                    month = theperiod;
                    day = (todate - fromdate).TotalDays;
                    week = day / 7;
                    break;
                case 2:
                    todate = todate.AddDays(theperiod * 7);
                    week = theperiod;
                    day = week * 7;
                    month = day / 30;
                    year = month / 12;
                    break;
                case 3:
                    todate = todate.AddDays(theperiod);
                    day = theperiod;
                    week = day / 7;
                    month = day / 30;
                    year = month / 12;
                    break;
            }
            decimal yearvalue = Math.Round(Amount / Convert.ToDecimal(year), 2);
            decimal monthvalue = Math.Round(Amount / Convert.ToDecimal(month), 2);
            decimal weekvalue = Math.Round(Amount / Convert.ToDecimal(week), 2);
            decimal dayvalue = Math.Round(Amount / Convert.ToDecimal(day), 2);
            // As in Save, ReturnValue is set before the connection check.
            _ReturnValue = monthvalue;
            SqlServer s = new SqlServer();
            if (!s.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Update dbo.AccountAmount Set StartDate=@StartDate,EndDate=@EndDate,Period=@Period,PaymentType=@PaymentType,TotalAmount=@TotalAmount,YearAmount=@YearAmount,MonthAmount=@MonthAmount,WeekAmount=@WeekAmount,DayAmount=@DayAmount ");
            sb.AppendLine("Where AccountAmountID=@AccountAmountID ");
            s.CmdText = sb.ToString();
            s.Param("@StartDate", fromdate);
            s.Param("@EndDate", todate);
            s.Param("@Period", theperiod);
            s.Param("@PaymentType", cmbPeriod.SelectedIndex);
            s.Param("@TotalAmount", Amount);
            s.Param("@YearAmount", yearvalue);
            s.Param("@MonthAmount", monthvalue);
            s.Param("@WeekAmount", weekvalue);
            s.Param("@DayAmount", dayvalue);
            s.Param("@AccountAmountID", AccountAmountID);
            s.Execute();
        }

    }
}
