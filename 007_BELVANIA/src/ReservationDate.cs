/*
 * Provides a borderless dialog where the user picks a date on a month calendar, an hour and a
 * minute by clicking number labels, and types a note through an on-screen keyboard control. The
 * Hour and Minute fields hold the chosen time. Clicking a label parses its text into the matching
 * field and repaints that group's highlight. After the dialog closes with OK, the caller reads
 * PickupDate, which joins the calendar's day with Hour and Minute, and Note. A one-second timer
 * keeps a clock label current while the form is visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELVANIA
{
	public class ReservationDate : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBoxPickupTime;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblTotalTitle;
        private System.Windows.Forms.GroupBox gbRemark;
        private System.Windows.Forms.GroupBox gbNote;
        private System.Windows.Forms.TextBox tNote;
        private KeyboardCashinOut keyboardCashinOut1;
        private DevComponents.Editors.DateTimeAdv.MonthCalendarAdv CalenderDate;
        private System.Windows.Forms.GroupBox gbMinutes;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label Minute0;
        private System.Windows.Forms.GroupBox gbHour;
        private System.Windows.Forms.Label Hour0;
        private System.Windows.Forms.Label Hour23;
        private System.Windows.Forms.Label Hour22;
        private System.Windows.Forms.Label Hour21;
        private System.Windows.Forms.Label Hour20;
        private System.Windows.Forms.Label Hour19;
        private System.Windows.Forms.Label Hour18;
        private System.Windows.Forms.Label Hour17;
        private System.Windows.Forms.Label Hour16;
        private System.Windows.Forms.Label Hour15;
        private System.Windows.Forms.Label Hour14;
        private System.Windows.Forms.Label Hour13;
        private System.Windows.Forms.Label Hour12;
        private System.Windows.Forms.Label Hour11;
        private System.Windows.Forms.Label Hour10;
        private System.Windows.Forms.Label Hour9;
        private System.Windows.Forms.Label Hour8;
        private System.Windows.Forms.Label Hour7;
        private System.Windows.Forms.Label Hour6;
        private System.Windows.Forms.Label Hour5;
        private System.Windows.Forms.Label Hour4;
        private System.Windows.Forms.Label Hour3;
        private System.Windows.Forms.Label Hour2;
        private System.Windows.Forms.Label Hour1;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.Label lblProv;
		/// <summary>
		/// Start at the time the form is constructed, not when it is shown; after that only label
		/// clicks change them, and PickupDate combines them with the calendar's day.
		/// </summary>
		private int Hour = System.DateTime.Now.Hour;
		private int Minute = System.DateTime.Now.Minute;
        /// <summary>
        /// Ticks on the UI thread, so the handler can set label text directly; it is stopped and
        /// disposed in Dispose.
        /// </summary>
        private Timer timer = new Timer();
        private System.ComponentModel.IContainer components = null;

		public ReservationDate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Language.Set(this);

            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
            // Keeps the clock running only while the form is visible; hiding the form pauses the
            // updates.
            VisibleChanged += (s, e) => timer.Enabled = Visible;
           
            CalenderDate.DateSelected += CalenderDate_DateSelected;
            // Every child of gbHour and gbMinutes gets a click handler, and both the handlers and
            // the highlight methods parse each child's Text with Convert.ToInt32, so a child added
            // with non-numeric text would throw FormatException.
            foreach (Control ctl in gbHour.Controls)
            {
                ctl.Click += ctl_Hour_Click;
            }
            foreach (Control ctl in gbMinutes.Controls)
            {
                ctl.Click += ctl_Minute_Click;
            }
            tNote.Enter += tNote_Enter;
		}

		public System.DateTime PickupDate
		{
			get
			{
                // Only the year, month and day of dt are used. A date more than an hour in the
                // past is replaced by today's. For example, with yesterday selected the result is
                // today at Hour:Minute. The hour and minute are not checked against the current
                // time, so the result can still be earlier than now.
                DateTime dt = CalenderDate.SelectedDate;
                if (dt < System.DateTime.Now.AddHours(-1))
                    dt = System.DateTime.Now;
                return new DateTime(dt.Year, dt.Month, dt.Day, Hour, Minute, 0);
			}
		}

        public string Note
        {
            get
            {
                // Leading and trailing whitespace is removed, so a note of only spaces comes back
                // as an empty string.
                return tNote.Text.Trim();
            }
        }

        private void CalenderDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Recomputes the previous and next month shortcuts from the newly selected date.
            ShowBut();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            lblTime.Text = DateTime.Now.ToLongDateString() +  " " + DateTime.Now.ToLongTimeString(); 
        }

        private void tNote_Enter(object sender, EventArgs e)
        {
            // Points the on-screen keyboard at the text box that just got focus, so its key
            // presses go there.
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        private void tAdvancepayment_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        } 

        private void setHourBackColor()
        {
            foreach (Control ctl in gbHour.Controls)
            {
                // Exactly the label whose number equals Hour is highlighted; Color.Empty lets the
                // others fall back to the parent's background. If Hour matches no label, none is
                // highlighted.
                if (Convert.ToInt32(ctl.Text) == Hour)
                {
                    ctl.BackColor = Color.OrangeRed;
                    ctl.ForeColor = Color.White;
                }
                else
                {
                    ctl.BackColor = Color.Empty;
                    ctl.ForeColor = Color.Black;
                }
            }
        }

        private void setMinuteBackColor()
        {
            foreach (Control ctl in gbMinutes.Controls)
            {
                // Same scheme as the hour grid, so Minute stays unhighlighted unless it equals one
                // of the listed minute values.
                int m = Convert.ToInt32(ctl.Text);
                if (m == Minute)
                {
                    ctl.BackColor = Color.OrangeRed;
                    ctl.ForeColor = Color.White;
                }
                else
                {
                    ctl.BackColor = Color.Empty;
                    ctl.ForeColor = Color.Black;
                }
            }
        }

        private void ReservationDate_Load(object sender, EventArgs e)
        {
            // Resets the calendar to today on every load; Hour and Minute keep their values from
            // construction.
            CalenderDate.Select();
            CalenderDate.DisplayMonth = System.DateTime.Today;
            CalenderDate.TodayDate = System.DateTime.Today;
            CalenderDate.SelectionStart = System.DateTime.Today;
            CalenderDate.SelectionEnd = System.DateTime.Today;
            CalenderDate.SelectedDate = System.DateTime.Today;

            setHourBackColor();
            setMinuteBackColor();
        }

        private void ctl_Hour_Click(object sender, EventArgs e)
        {
            // The label's text is the hour itself, so the text must be a plain integer.
            Hour = Convert.ToInt32(((Control)sender).Text);
            setHourBackColor();
        }

        private void ctl_Minute_Click(object sender, EventArgs e)
        {
            Minute = Convert.ToInt32(((Control)sender).Text) ;
            setMinuteBackColor();
        }
        

        private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it; the caller then reads PickupDate and
			// Note.
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

        private void lblProv_Click(object sender, System.EventArgs e)
        {
            // Tag is null until ShowBut has run, so this check makes a click before any date
            // selection do nothing.
            if (lblProv.Tag is DateTime)
                CalenderDate.SelectedDate = (DateTime)lblProv.Tag;
        }

        private void lblNext_Click(object sender, System.EventArgs e)
        {
            if (lblNext.Tag is DateTime)
                CalenderDate.SelectedDate = (DateTime)lblNext.Tag;
        }

        private void ShowBut()
        {
            // AddMonths clamps the day to the target month's length, for example March 31 minus
            // one month gives the last day of February. The full date goes into Tag, so a click
            // selects that exact day.
            System.DateTime Prov = CalenderDate.SelectedDate.AddMonths(-1);
            string prov = Prov.ToString("yyyy-MM");
            lblProv.Text = prov ; 
            lblProv.Tag = Prov;

            System.DateTime Next = CalenderDate.SelectedDate.AddMonths(1);
            string next = Next.ToString("yyyy-MM");
            lblNext.Text = next;
            lblNext.Tag = Next;
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Stops the timer before disposing it, so no further Tick runs against disposed
                // labels.
                timer.Stop();
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer support - do not modify
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReservationDate));
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBoxPickupTime = new System.Windows.Forms.GroupBox();
            this.gbMinutes = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Minute0 = new System.Windows.Forms.Label();
            this.gbHour = new System.Windows.Forms.GroupBox();
            this.Hour0 = new System.Windows.Forms.Label();
            this.Hour23 = new System.Windows.Forms.Label();
            this.Hour22 = new System.Windows.Forms.Label();
            this.Hour21 = new System.Windows.Forms.Label();
            this.Hour20 = new System.Windows.Forms.Label();
            this.Hour19 = new System.Windows.Forms.Label();
            this.Hour18 = new System.Windows.Forms.Label();
            this.Hour17 = new System.Windows.Forms.Label();
            this.Hour16 = new System.Windows.Forms.Label();
            this.Hour15 = new System.Windows.Forms.Label();
            this.Hour14 = new System.Windows.Forms.Label();
            this.Hour13 = new System.Windows.Forms.Label();
            this.Hour12 = new System.Windows.Forms.Label();
            this.Hour11 = new System.Windows.Forms.Label();
            this.Hour10 = new System.Windows.Forms.Label();
            this.Hour9 = new System.Windows.Forms.Label();
            this.Hour8 = new System.Windows.Forms.Label();
            this.Hour7 = new System.Windows.Forms.Label();
            this.Hour6 = new System.Windows.Forms.Label();
            this.Hour5 = new System.Windows.Forms.Label();
            this.Hour4 = new System.Windows.Forms.Label();
            this.Hour3 = new System.Windows.Forms.Label();
            this.Hour2 = new System.Windows.Forms.Label();
            this.Hour1 = new System.Windows.Forms.Label();
            this.CalenderDate = new DevComponents.Editors.DateTimeAdv.MonthCalendarAdv();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblTotalTitle = new System.Windows.Forms.Label();
            this.gbRemark = new System.Windows.Forms.GroupBox();
            this.gbNote = new System.Windows.Forms.GroupBox();
            this.tNote = new System.Windows.Forms.TextBox();
            this.keyboardCashinOut1 = new KeyboardCashinOut();
            this.lblProv = new System.Windows.Forms.Label();
            this.lblNext = new System.Windows.Forms.Label();
            this.groupBoxPickupTime.SuspendLayout();
            this.gbMinutes.SuspendLayout();
            this.gbHour.SuspendLayout();
            this.gbRemark.SuspendLayout();
            this.gbNote.SuspendLayout();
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
            // groupBoxPickupTime
            // 
            this.groupBoxPickupTime.Controls.Add(this.lblNext);
            this.groupBoxPickupTime.Controls.Add(this.lblProv);
            this.groupBoxPickupTime.Controls.Add(this.gbMinutes);
            this.groupBoxPickupTime.Controls.Add(this.gbHour);
            this.groupBoxPickupTime.Controls.Add(this.CalenderDate);
            resources.ApplyResources(this.groupBoxPickupTime, "groupBoxPickupTime");
            this.groupBoxPickupTime.Name = "groupBoxPickupTime";
            this.groupBoxPickupTime.TabStop = false;
            // 
            // gbMinutes
            // 
            this.gbMinutes.Controls.Add(this.label10);
            this.gbMinutes.Controls.Add(this.label5);
            this.gbMinutes.Controls.Add(this.label6);
            this.gbMinutes.Controls.Add(this.label7);
            this.gbMinutes.Controls.Add(this.label8);
            this.gbMinutes.Controls.Add(this.label9);
            this.gbMinutes.Controls.Add(this.label2);
            this.gbMinutes.Controls.Add(this.Minute0);
            resources.ApplyResources(this.gbMinutes, "gbMinutes");
            this.gbMinutes.Name = "gbMinutes";
            this.gbMinutes.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Name = "label10";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Name = "label9";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Name = "label2";
            // 
            // Minute0
            // 
            resources.ApplyResources(this.Minute0, "Minute0");
            this.Minute0.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute0.Name = "Minute0";
            // 
            // gbHour
            // 
            this.gbHour.Controls.Add(this.Hour0);
            this.gbHour.Controls.Add(this.Hour23);
            this.gbHour.Controls.Add(this.Hour22);
            this.gbHour.Controls.Add(this.Hour21);
            this.gbHour.Controls.Add(this.Hour20);
            this.gbHour.Controls.Add(this.Hour19);
            this.gbHour.Controls.Add(this.Hour18);
            this.gbHour.Controls.Add(this.Hour17);
            this.gbHour.Controls.Add(this.Hour16);
            this.gbHour.Controls.Add(this.Hour15);
            this.gbHour.Controls.Add(this.Hour14);
            this.gbHour.Controls.Add(this.Hour13);
            this.gbHour.Controls.Add(this.Hour12);
            this.gbHour.Controls.Add(this.Hour11);
            this.gbHour.Controls.Add(this.Hour10);
            this.gbHour.Controls.Add(this.Hour9);
            this.gbHour.Controls.Add(this.Hour8);
            this.gbHour.Controls.Add(this.Hour7);
            this.gbHour.Controls.Add(this.Hour6);
            this.gbHour.Controls.Add(this.Hour5);
            this.gbHour.Controls.Add(this.Hour4);
            this.gbHour.Controls.Add(this.Hour3);
            this.gbHour.Controls.Add(this.Hour2);
            this.gbHour.Controls.Add(this.Hour1);
            resources.ApplyResources(this.gbHour, "gbHour");
            this.gbHour.Name = "gbHour";
            this.gbHour.TabStop = false;
            // 
            // Hour0
            // 
            resources.ApplyResources(this.Hour0, "Hour0");
            this.Hour0.BackColor = System.Drawing.Color.White;
            this.Hour0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour0.Name = "Hour0";
            // 
            // Hour23
            // 
            resources.ApplyResources(this.Hour23, "Hour23");
            this.Hour23.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour23.Name = "Hour23";
            // 
            // Hour22
            // 
            resources.ApplyResources(this.Hour22, "Hour22");
            this.Hour22.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour22.Name = "Hour22";
            // 
            // Hour21
            // 
            resources.ApplyResources(this.Hour21, "Hour21");
            this.Hour21.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour21.Name = "Hour21";
            // 
            // Hour20
            // 
            resources.ApplyResources(this.Hour20, "Hour20");
            this.Hour20.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour20.Name = "Hour20";
            // 
            // Hour19
            // 
            resources.ApplyResources(this.Hour19, "Hour19");
            this.Hour19.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour19.Name = "Hour19";
            // 
            // Hour18
            // 
            resources.ApplyResources(this.Hour18, "Hour18");
            this.Hour18.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour18.Name = "Hour18";
            // 
            // Hour17
            // 
            resources.ApplyResources(this.Hour17, "Hour17");
            this.Hour17.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour17.Name = "Hour17";
            // 
            // Hour16
            // 
            resources.ApplyResources(this.Hour16, "Hour16");
            this.Hour16.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour16.Name = "Hour16";
            // 
            // Hour15
            // 
            resources.ApplyResources(this.Hour15, "Hour15");
            this.Hour15.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour15.Name = "Hour15";
            // 
            // Hour14
            // 
            resources.ApplyResources(this.Hour14, "Hour14");
            this.Hour14.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour14.Name = "Hour14";
            // 
            // Hour13
            // 
            resources.ApplyResources(this.Hour13, "Hour13");
            this.Hour13.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour13.Name = "Hour13";
            // 
            // Hour12
            // 
            resources.ApplyResources(this.Hour12, "Hour12");
            this.Hour12.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour12.Name = "Hour12";
            // 
            // Hour11
            // 
            resources.ApplyResources(this.Hour11, "Hour11");
            this.Hour11.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour11.Name = "Hour11";
            // 
            // Hour10
            // 
            resources.ApplyResources(this.Hour10, "Hour10");
            this.Hour10.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour10.Name = "Hour10";
            // 
            // Hour9
            // 
            resources.ApplyResources(this.Hour9, "Hour9");
            this.Hour9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour9.Name = "Hour9";
            // 
            // Hour8
            // 
            resources.ApplyResources(this.Hour8, "Hour8");
            this.Hour8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour8.Name = "Hour8";
            // 
            // Hour7
            // 
            resources.ApplyResources(this.Hour7, "Hour7");
            this.Hour7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour7.Name = "Hour7";
            // 
            // Hour6
            // 
            resources.ApplyResources(this.Hour6, "Hour6");
            this.Hour6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour6.Name = "Hour6";
            // 
            // Hour5
            // 
            resources.ApplyResources(this.Hour5, "Hour5");
            this.Hour5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour5.Name = "Hour5";
            // 
            // Hour4
            // 
            resources.ApplyResources(this.Hour4, "Hour4");
            this.Hour4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour4.Name = "Hour4";
            // 
            // Hour3
            // 
            resources.ApplyResources(this.Hour3, "Hour3");
            this.Hour3.BackColor = System.Drawing.Color.White;
            this.Hour3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour3.Name = "Hour3";
            // 
            // Hour2
            // 
            resources.ApplyResources(this.Hour2, "Hour2");
            this.Hour2.BackColor = System.Drawing.Color.White;
            this.Hour2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour2.Name = "Hour2";
            // 
            // Hour1
            // 
            resources.ApplyResources(this.Hour1, "Hour1");
            this.Hour1.BackColor = System.Drawing.Color.White;
            this.Hour1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour1.Name = "Hour1";
            // 
            // CalenderDate
            // 
            resources.ApplyResources(this.CalenderDate, "CalenderDate");
            // 
            // 
            // 
            this.CalenderDate.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.CalenderDate.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderBottomWidth = 1;
            this.CalenderDate.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.CalenderDate.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderLeftWidth = 1;
            this.CalenderDate.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderRightWidth = 1;
            this.CalenderDate.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderTopWidth = 1;
            // 
            // 
            // 
            this.CalenderDate.Colors.Selection.BackColor = System.Drawing.Color.OrangeRed;
            this.CalenderDate.Colors.Selection.BackColor2 = System.Drawing.Color.OrangeRed;
            this.CalenderDate.Colors.Selection.Selectable = false;
            this.CalenderDate.Colors.Selection.TextColor = System.Drawing.Color.White;
            this.CalenderDate.Colors.Today.BackColor = System.Drawing.Color.White;
            this.CalenderDate.Colors.Today.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.CalenderDate.Colors.Today.Selectable = false;
            this.CalenderDate.Colors.Today.TextColor = System.Drawing.Color.Red;
            this.CalenderDate.DaySize = new System.Drawing.Size(50, 40);
            this.CalenderDate.DisplayMonth = new DateTime(2013, 5, 14, 0, 0, 0, 0);
            this.CalenderDate.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.CalenderDate.MaxSelectionCount = 1;
            this.CalenderDate.MinimumSize = new System.Drawing.Size(200, 200);
            this.CalenderDate.Name = "CalenderDate";
            this.CalenderDate.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.CalenderDate.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.CalenderDate.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.CalenderDate.TwoLetterDayName = false;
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
            this.lblTime.BackColor = System.Drawing.Color.Silver;
            this.lblTime.Name = "lblTime";
            // 
            // lblTotalTitle
            // 
            resources.ApplyResources(this.lblTotalTitle, "lblTotalTitle");
            this.lblTotalTitle.BackColor = System.Drawing.Color.Silver;
            this.lblTotalTitle.Name = "lblTotalTitle";
            // 
            // gbRemark
            // 
            this.gbRemark.Controls.Add(this.gbNote);
            this.gbRemark.Controls.Add(this.keyboardCashinOut1);
            resources.ApplyResources(this.gbRemark, "gbRemark");
            this.gbRemark.Name = "gbRemark";
            this.gbRemark.TabStop = false;
            // 
            // gbNote
            // 
            this.gbNote.Controls.Add(this.tNote);
            resources.ApplyResources(this.gbNote, "gbNote");
            this.gbNote.Name = "gbNote";
            this.gbNote.TabStop = false;
            // 
            // tNote
            // 
            resources.ApplyResources(this.tNote, "tNote");
            this.tNote.Name = "tNote";
            this.tNote.TabStop = false;
            // 
            // keyboardCashinOut1
            // 
            resources.ApplyResources(this.keyboardCashinOut1, "keyboardCashinOut1");
            this.keyboardCashinOut1.Name = "keyboardCashinOut1";
            this.keyboardCashinOut1.TargetControl = null;
            // 
            // lblProv
            // 
            resources.ApplyResources(this.lblProv, "lblProv");
            this.lblProv.BackColor = System.Drawing.Color.White;
            this.lblProv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblProv.Name = "lblProv";
            this.lblProv.Click += new System.EventHandler(this.lblProv_Click);
            // 
            // lblNext
            // 
            resources.ApplyResources(this.lblNext, "lblNext");
            this.lblNext.BackColor = System.Drawing.Color.White;
            this.lblNext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNext.Name = "lblNext";
            this.lblNext.Click += new System.EventHandler(this.lblNext_Click);
            // 
            // ReservationDate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbRemark);
            this.Controls.Add(this.lblTotalTitle);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBoxPickupTime);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReservationDate";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ReservationDate_Load);
            this.groupBoxPickupTime.ResumeLayout(false);
            this.groupBoxPickupTime.PerformLayout();
            this.gbMinutes.ResumeLayout(false);
            this.gbHour.ResumeLayout(false);
            this.gbRemark.ResumeLayout(false);
            this.gbNote.ResumeLayout(false);
            this.gbNote.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
