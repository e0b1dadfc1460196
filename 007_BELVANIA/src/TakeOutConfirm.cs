/*
 * Lets the user choose today's pickup time for a take-out order, either as an offset from now or
 * by picking an hour and a minute, and writes it to App.PickupTime only when OK is pressed. The
 * choice is kept in the time field. Each click handler updates that field and then calls ShowTime,
 * which redraws the chosen time, the derived send time and the highlighted labels. Load wires the
 * clickable labels and disables earlier hours before the first ShowTime. A one-second timer shows
 * the clock while the form is visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA
{
	/// <summary>
	/// TakeOutConfirm 的摘要說明。
	/// </summary>
	public class TakeOutConfirm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBoxPickupTime;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		private System.Windows.Forms.Label lblPickupTime;
		private System.Windows.Forms.GroupBox groupBoxHour;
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
		private System.Windows.Forms.GroupBox groupBoxTimeInterval;
		private System.Windows.Forms.Label TimeInterval_0;
		private System.Windows.Forms.Label TimeInterval_20;
		private System.Windows.Forms.Label TimeInterval_60;
		private System.Windows.Forms.Label TimeInterval_50;
		private System.Windows.Forms.Label TimeInterval_40;
		private System.Windows.Forms.Label TimeInterval_30;
		private System.Windows.Forms.Label TimeInterval_15;
		private System.Windows.Forms.Label TimeInterval_10;
		private System.Windows.Forms.Label TimeInterval_5;
		private System.Windows.Forms.GroupBox groupBoxMinutes;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label Minute0;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSentTime;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The working selection, seeded from App.PickupTime. Only btnOK_Click copies it back, so
		/// Cancel leaves App.PickupTime as it was.
		/// </summary>
		DateTime time = App.PickupTime;
        string SentTime = string.Empty;

		public TakeOutConfirm()
		{
			//
			// Windows 窗體設計工具支援的必要項
			//
			InitializeComponent();
			Language.Set(this);

			timer.Interval = 1000;
			timer.Enabled = true;
			timer.Tick+=new EventHandler(timer_Tick);
			this.VisibleChanged += new EventHandler(TakeOutConfirm_VisibleChanged);
            // Saves the label's text after Language.Set so the translated template survives.
            // ShowTime overwrites the label, so the template must be read before the first
            // ShowTime.
            SentTime = this.lblSentTime.Text;
		}

		/// <summary>
		/// Same form as the default constructor, with the pickup group box captioned by the given
		/// title.
		/// </summary>
		public TakeOutConfirm(string title) : this()
		{
			groupBoxPickupTime.Text = title;
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			lblTime.Text = DateTime.Now.ToLongTimeString();
		}

		private void TakeOutConfirm_VisibleChanged(object sender, EventArgs e)
		{
			// Stops the clock updates while the form is hidden and restarts them when it is shown.
			timer.Enabled = this.Visible;
		}

		private void TakeOutConfirm_Load(object sender, EventArgs e)
		{
			foreach(Control ctrl in groupBoxTimeInterval.Controls)
			{
				ctrl.Click+=new EventHandler(TimeInterval_Click);
			}

			// The hour is read in 24-hour form. Each hour label's text is parsed as its hour. At
			// 14:20, labels 0 to 13 are disabled and get no click handler.
			int currentHour = Convert.ToInt32(DateTime.Now.ToString("HH"));
			foreach(Control ctrl in groupBoxHour.Controls)
			{
				int tag = Convert.ToInt32(ctrl.Text);
				if(tag>=currentHour)
				{
					ctrl.Click+=new EventHandler(Hour_Click);
				}
				else
				{
					ctrl.Enabled = false;
				}
			}

            // Every minute label gets a handler. Which ones can be clicked is decided by
            // SetMinuteBtn.
            foreach (Control ctrl in groupBoxMinutes.Controls)
            {
                int tag = Convert.ToInt32(ctrl.Text);
                ctrl.Click += new EventHandler(Minute_Click);
            }

			// The minute labels start out enabled for the current hour, whatever hour the time
			// field holds.
			SetMinuteBtn(currentHour);
			ShowTime();
		}

		private void TimeInterval_Click(object sender, EventArgs e)
		{
			Label lbl = (Label)sender;
			// The label text is the offset in minutes. An offset of 0 gives the current moment,
			// which ShowTime shows as the "Now" text.
			int time_interval = Convert.ToInt32(lbl.Text);

			time = DateTime.Now.AddMinutes(time_interval);

			ShowTime();
		}

		/// <summary>
		/// Builds today's date at the clicked hour, keeping the selected minute and the current
		/// second. The minute labels are reset for the clicked hour even when the click is then
		/// ignored. At 14:20:30 with a selected minute of 10, clicking 14 gives 14:10:30, which is
		/// in the past, so the time field is left unchanged.
		/// </summary>
		private void Hour_Click(object sender, EventArgs e)
		{
			Label lbl = (Label)sender;
			int hour = Convert.ToInt32(lbl.Text);
            int minute = time.Minute;
            DateTime now = DateTime.Now;

            int second = now.Second;
            SetMinuteBtn(hour);
			
            DateTime tempTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);

            if ((tempTime - DateTime.Now).TotalMinutes < 1)
            {
                return;
            }

            time = tempTime;

			ShowTime();
		}

        /// <summary>
        /// Keeps the selected hour. At 14:20:30 with hour 14 selected, clicking 45 gives 14:45:30,
        /// which is 25 minutes ahead, so it is accepted. Anything less than one minute ahead is
        /// ignored.
        /// </summary>
        private void Minute_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            int hour = time.Hour;
            int minute = Convert.ToInt32(lbl.Text);
            DateTime now = DateTime.Now;
            int second = now.Second;

            DateTime tempTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);

            if ((tempTime - DateTime.Now).TotalMinutes < 1)
            {
                return;
            }

            time = tempTime;

            ShowTime();
        }

		private void btnOK_Click(object sender, EventArgs e)
		{
            App.PickupTime = time;
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            this.DialogResult = DialogResult.Cancel;
		}
		/// <summary>
		/// 設定分鐘的可使用時間.
		/// </summary>
		private void SetMinuteBtn(int h)
		{
            DateTime tempTime = DateTime.Now;
			foreach(Control ctrl in groupBoxMinutes.Controls)
			{
				int m = Convert.ToInt32(ctrl.Text);
                tempTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h, m, 0);
				if(tempTime>DateTime.Now)
				{
					ctrl.Enabled = true;
				}
				else
				{
					ctrl.Enabled = false;
				}
			}
		}

        private void ShowTime()
        {
            // Rounds the minutes until pickup up, so a preset clicked a moment ago still matches:
            // 14.999 becomes 15. A value that is not a multiple of 5 falls back to rounding down:
            // 17.3 becomes 18, then 17, and no preset is highlighted.
            int interval = (int)Math.Ceiling((time - DateTime.Now).TotalMinutes);

            if (interval % 5 != 0)
            {
                interval = (int)Math.Floor((time - DateTime.Now).TotalMinutes);
            }
            
            int hour = time.Hour;
            int minute = time.Minute;
            
            string nowStr = Language.Get("Now", "Now");

            lblPickupTime.Text = time <= DateTime.Now ? nowStr : time.ToShortTimeString();

            try
            {
                // The send time is the pickup time minus App.PickupOrderPrintTime minutes, shown
                // as "Now" once it has passed. If formatting throws, the label is cleared.
                DateTime sendDt = time.AddMinutes(-App.PickupOrderPrintTime);
                lblSentTime.Text = string.Format(SentTime, sendDt <= DateTime.Now ? nowStr : sendDt.ToShortTimeString());
            }
            catch
            {
                lblSentTime.Text = string.Empty;
            }            

            // In each group, a label is highlighted when its number equals the derived interval,
            // hour or minute, and every other label is reset. A minute highlight appears only when
            // the minute is exactly one that has a label.
            foreach (Control ctrl in groupBoxTimeInterval.Controls)
			{
				int itime = Convert.ToInt32(ctrl.Text);
				if(itime==interval)
				{
					ctrl.BackColor = Color.OrangeRed;
					ctrl.ForeColor = Color.White;
				}
				else
				{
					ctrl.BackColor = Color.Empty;
					ctrl.ForeColor = Color.Black;
				}
			}

			foreach (Control ctrl in groupBoxHour.Controls)
			{
				int h = Convert.ToInt32(ctrl.Text);
				if(h==hour)
				{
					ctrl.BackColor = Color.OrangeRed;
					ctrl.ForeColor = Color.White;
				}
				else
				{
					ctrl.BackColor = Color.Empty;
					ctrl.ForeColor = Color.Black;
				}
			}

			foreach (Control ctrl in groupBoxMinutes.Controls)
			{
				int m = Convert.ToInt32(ctrl.Text);
				if(m==minute)
				{
					ctrl.BackColor = Color.OrangeRed;
					ctrl.ForeColor = Color.White;
				}
				else
				{
					ctrl.BackColor = Color.Empty;
					ctrl.ForeColor = Color.Black;
				}
			}
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The timer is created outside components, so it has to be disposed here on its
				// own.
				timer.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 表單設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器來修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TakeOutConfirm));
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBoxPickupTime = new System.Windows.Forms.GroupBox();
            this.lblSentTime = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
			this.groupBoxMinutes = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Minute0 = new System.Windows.Forms.Label();
			this.groupBoxHour = new System.Windows.Forms.GroupBox();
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
			this.groupBoxTimeInterval = new System.Windows.Forms.GroupBox();
			this.TimeInterval_0 = new System.Windows.Forms.Label();
			this.TimeInterval_20 = new System.Windows.Forms.Label();
			this.TimeInterval_60 = new System.Windows.Forms.Label();
			this.TimeInterval_50 = new System.Windows.Forms.Label();
			this.TimeInterval_40 = new System.Windows.Forms.Label();
			this.TimeInterval_30 = new System.Windows.Forms.Label();
			this.TimeInterval_15 = new System.Windows.Forms.Label();
			this.TimeInterval_10 = new System.Windows.Forms.Label();
			this.TimeInterval_5 = new System.Windows.Forms.Label();
			this.lblPickupTime = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblTime = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxPickupTime.SuspendLayout();
			this.groupBoxMinutes.SuspendLayout();
			this.groupBoxHour.SuspendLayout();
			this.groupBoxTimeInterval.SuspendLayout();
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
            this.groupBoxPickupTime.Controls.Add(this.lblSentTime);
            this.groupBoxPickupTime.Controls.Add(this.label3);
            this.groupBoxPickupTime.Controls.Add(this.groupBoxMinutes);
			this.groupBoxPickupTime.Controls.Add(this.groupBoxHour);
			this.groupBoxPickupTime.Controls.Add(this.groupBoxTimeInterval);
			this.groupBoxPickupTime.Controls.Add(this.lblPickupTime);
			resources.ApplyResources(this.groupBoxPickupTime, "groupBoxPickupTime");
			this.groupBoxPickupTime.Name = "groupBoxPickupTime";
			this.groupBoxPickupTime.TabStop = false;
            // 
            // lblSentTime
            // 
            resources.ApplyResources(this.lblSentTime, "lblSentTime");
            this.lblSentTime.Name = "lblSentTime";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Name = "label3";
			// 
			// groupBoxMinutes
			// 
			this.groupBoxMinutes.Controls.Add(this.label10);
			this.groupBoxMinutes.Controls.Add(this.label5);
			this.groupBoxMinutes.Controls.Add(this.label6);
			this.groupBoxMinutes.Controls.Add(this.label7);
			this.groupBoxMinutes.Controls.Add(this.label8);
			this.groupBoxMinutes.Controls.Add(this.label9);
			this.groupBoxMinutes.Controls.Add(this.label2);
			this.groupBoxMinutes.Controls.Add(this.Minute0);
			resources.ApplyResources(this.groupBoxMinutes, "groupBoxMinutes");
			this.groupBoxMinutes.Name = "groupBoxMinutes";
			this.groupBoxMinutes.TabStop = false;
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
			// groupBoxHour
			// 
			this.groupBoxHour.Controls.Add(this.Hour0);
			this.groupBoxHour.Controls.Add(this.Hour23);
			this.groupBoxHour.Controls.Add(this.Hour22);
			this.groupBoxHour.Controls.Add(this.Hour21);
			this.groupBoxHour.Controls.Add(this.Hour20);
			this.groupBoxHour.Controls.Add(this.Hour19);
			this.groupBoxHour.Controls.Add(this.Hour18);
			this.groupBoxHour.Controls.Add(this.Hour17);
			this.groupBoxHour.Controls.Add(this.Hour16);
			this.groupBoxHour.Controls.Add(this.Hour15);
			this.groupBoxHour.Controls.Add(this.Hour14);
			this.groupBoxHour.Controls.Add(this.Hour13);
			this.groupBoxHour.Controls.Add(this.Hour12);
			this.groupBoxHour.Controls.Add(this.Hour11);
			this.groupBoxHour.Controls.Add(this.Hour10);
			this.groupBoxHour.Controls.Add(this.Hour9);
			this.groupBoxHour.Controls.Add(this.Hour8);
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
			// groupBoxTimeInterval
			// 
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_0);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_20);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_60);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_50);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_40);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_30);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_15);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_10);
			this.groupBoxTimeInterval.Controls.Add(this.TimeInterval_5);
			resources.ApplyResources(this.groupBoxTimeInterval, "groupBoxTimeInterval");
			this.groupBoxTimeInterval.Name = "groupBoxTimeInterval";
			this.groupBoxTimeInterval.TabStop = false;
			// 
			// TimeInterval_0
			// 
			resources.ApplyResources(this.TimeInterval_0, "TimeInterval_0");
			this.TimeInterval_0.BackColor = System.Drawing.SystemColors.HighlightText;
			this.TimeInterval_0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_0.Name = "TimeInterval_0";
			// 
			// TimeInterval_20
			// 
			resources.ApplyResources(this.TimeInterval_20, "TimeInterval_20");
			this.TimeInterval_20.BackColor = System.Drawing.SystemColors.HighlightText;
			this.TimeInterval_20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_20.Name = "TimeInterval_20";
			this.TimeInterval_20.Tag = "20";
			// 
			// TimeInterval_60
			// 
			resources.ApplyResources(this.TimeInterval_60, "TimeInterval_60");
			this.TimeInterval_60.BackColor = System.Drawing.SystemColors.HighlightText;
			this.TimeInterval_60.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_60.Name = "TimeInterval_60";
			// 
			// TimeInterval_50
			// 
			resources.ApplyResources(this.TimeInterval_50, "TimeInterval_50");
			this.TimeInterval_50.BackColor = System.Drawing.SystemColors.HighlightText;
			this.TimeInterval_50.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_50.Name = "TimeInterval_50";
			// 
			// TimeInterval_40
			// 
			resources.ApplyResources(this.TimeInterval_40, "TimeInterval_40");
			this.TimeInterval_40.BackColor = System.Drawing.SystemColors.HighlightText;
			this.TimeInterval_40.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_40.Name = "TimeInterval_40";
			// 
			// TimeInterval_30
			// 
			resources.ApplyResources(this.TimeInterval_30, "TimeInterval_30");
			this.TimeInterval_30.BackColor = System.Drawing.Color.White;
			this.TimeInterval_30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_30.ForeColor = System.Drawing.Color.Black;
			this.TimeInterval_30.Name = "TimeInterval_30";
			// 
			// TimeInterval_15
			// 
			resources.ApplyResources(this.TimeInterval_15, "TimeInterval_15");
			this.TimeInterval_15.BackColor = System.Drawing.SystemColors.HighlightText;
			this.TimeInterval_15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_15.Name = "TimeInterval_15";
			this.TimeInterval_15.Tag = "15";
			// 
			// TimeInterval_10
			// 
			resources.ApplyResources(this.TimeInterval_10, "TimeInterval_10");
			this.TimeInterval_10.BackColor = System.Drawing.SystemColors.HighlightText;
			this.TimeInterval_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_10.Name = "TimeInterval_10";
			// 
			// TimeInterval_5
			// 
			resources.ApplyResources(this.TimeInterval_5, "TimeInterval_5");
			this.TimeInterval_5.BackColor = System.Drawing.Color.White;
			this.TimeInterval_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeInterval_5.ForeColor = System.Drawing.Color.Black;
			this.TimeInterval_5.Name = "TimeInterval_5";
			// 
			// lblPickupTime
			// 
			resources.ApplyResources(this.lblPickupTime, "lblPickupTime");
			this.lblPickupTime.Name = "lblPickupTime";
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Silver;
			this.label1.Name = "label1";
			// 
			// TakeOutConfirm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBoxPickupTime);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TakeOutConfirm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.TakeOutConfirm_Load);
			this.groupBoxPickupTime.ResumeLayout(false);
			this.groupBoxMinutes.ResumeLayout(false);
			this.groupBoxHour.ResumeLayout(false);
			this.groupBoxTimeInterval.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
