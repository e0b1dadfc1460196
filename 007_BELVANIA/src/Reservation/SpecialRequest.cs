/*
 * A WinForms control that collects a reservation's date, a quarter-hour time slot, a party size
 * typed on a digit keypad, and optional section choices, and stores them in the shared
 * Data.CurrentReservation. The constructor picks a mode. The Load handler rounds the stored
 * reservation time into a slot and highlights the matching hour and minute labels. Every click
 * then runs ShowMsg, which rebuilds the displayed values and enables Next only for a future time
 * and, in general mode, a party size of at least one. Selection state lives in control colours:
 * OrangeRed means chosen, and GetSpecial reads it back. button_Click validates and may save before
 * raising ButtonEvent to the host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Reservation
{
    public class SpecialRequest : UserControlBase
    {
        SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Chooses between the full form (general: date, time, party size, sections) and the
        /// delivery form (ManageDelivery: date and time only, saved directly on Next).
        /// </summary>
        public DispatchMode ExecuteMode = DispatchMode.general;
        /// <summary>
        /// The highlighted hour and minute labels; GetDataTime reads their Text, and
        /// Hour_Click/Minute_Click reset the previous one, so both must be non-null before any
        /// click.
        /// </summary>
        Label HourCurrent = null;
        Label MinuCurrent = null;

        /// <summary>
        /// Raw keypad digits, parsed by GetPartySize with a "0" prefix so an empty string yields 0.
        /// </summary>
        string PartySize = "";
        /// <summary>
        /// One checkbox per Data.Section entry, created only in general mode by InitSection.
        /// </summary>
        CheckBox[] Section;
        /// <summary>
        /// Set after the first Resize so saved sections are re-selected once; Section_Click
        /// toggles, so a second pass would deselect them.
        /// </summary>
        bool SectionRestored = false;

        private IContainer components = null;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>")]
        public SpecialRequest(DispatchMode Mode)
        {
            InitializeComponent();
            Language.Set(this);

            Initialize();
            ExecuteMode = Mode;
            // General mode builds the section checkboxes and keeps Next disabled until ShowMsg
            // finds valid input.
            if (ExecuteMode == DispatchMode.general)
            {
                InitSection();
                specialrequest_next.Enabled = false;
            }
            else
            {
                // Other modes start from a new reservation object instead of editing the existing
                // one.
                Data.CurrentReservation = new Model.Reservation();
                if (CurrentSalesOrder != null)
                {
                    Data.CurrentReservation.ReservationTime = CurrentSalesOrder.OrderEndDateTime;
                }
            }
        }

        private void SpecialRequest_Load(object sender, EventArgs e)
        {
            DateTime dt = Data.CurrentReservation.ReservationTime;
            int h = dt.Hour;
            int m = dt.Minute;
            // Rounds to the nearest quarter hour, e.g. 10:37 becomes 10:30 and 10:38 becomes
            // 10:45; from :53 on it rolls to the next hour, so 23:55 becomes 0:00 of the next day
            // and the calendar date moves too.
            if (m <= 07) m = 00;
            else if (m <= 22) m = 15;
            else if (m <= 37) m = 30;
            else if (m <= 52) m = 45;
            else
            {
                dt = dt.AddHours(1);
                h = dt.Hour;
                m = 00;
            }
            // The calendar opens on the current month even when the selected date falls in another
            // month.
            CalenderDate.DisplayMonth = DateTime.Now;
            CalenderDate.SelectedDate = dt;
            // Default, so MinuCurrent is set even before the loop; labels "00", "15", "30", "45"
            // parse to the four rounded values.
            MinuCurrent = Minute0;
            foreach (Control control in groupBoxDateTime.Controls)
            {
                // Click handlers are wired here rather than in the designer, and the label texts
                // must parse as integers.
                if (control.Name.StartsWith("Hour", StringComparison.CurrentCultureIgnoreCase))
                {
                    control.BackColor = Color.White;
                    control.Click += new EventHandler(this.Hour_Click);
                    if (Convert.ToInt32(control.Text) == h)
                    {
                        HourCurrent = (Label)control;
                    }
                }
                else if (control.Name.StartsWith("Minute", StringComparison.CurrentCultureIgnoreCase))
                {
                    control.BackColor = Color.White;
                    control.Click += new EventHandler(this.Minute_Click);
                    if (Convert.ToInt32(control.Text) == m)
                    {
                        MinuCurrent = (Label)control;
                    }
                }

            }
            switch (ExecuteMode)
            {
                case DispatchMode.general:
                    // PartySizeDel also matches the "PartySize" prefix; its "←" text is not a
                    // digit, so its Click acts as backspace.
                    foreach (Control control in groupBoxPartySize.Controls)
                    {
                        if (control.Name.StartsWith("PartySize", StringComparison.CurrentCultureIgnoreCase))
                        {
                            control.BackColor = Color.White;
                            control.Click += new EventHandler(this.PartySize_Click);
                            control.DoubleClick += new EventHandler(this.PartySize_DoubleClick);
                            // Restores a saved count by simulating a key press; only a
                            // single-digit count matches a label, so a stored 12 leaves the keypad
                            // empty.
                            if ((Data.CurrentReservation.NumberOfPeople > 0) && char.IsNumber(control.Text[0]) && (Convert.ToInt32(control.Text) == Data.CurrentReservation.NumberOfPeople))
                            {
                                PartySize_Click(control, e);
                            }
                        }
                    }
                    // Resize is subscribed only here because SpecialRequest_Resize indexes the
                    // Section array, which exists only in general mode.
                    Resize += SpecialRequest_Resize;
                    break;
                case DispatchMode.ManageDelivery:
                    // Hides the party-size and section groups and moves every direct child Button
                    // up 150 px into the freed space.
                    groupBoxPartySize.Visible = false;
                    groupBoxSpecialRequest.Visible = false;
                    foreach (Control bt in Controls)
                    {
                        if (bt.GetType() == new Button().GetType())
                        {
                            bt.Location = new Point(bt.Location.X, bt.Location.Y - 150);
                        }
                    }
                    break;
                default:
                    break;
            }
            // Passing the current labels as senders highlights them and runs ShowMsg once, so
            // Next's enabled state reflects the initial values.
            Hour_Click(HourCurrent, e);
            Minute_Click(MinuCurrent, e);

        }

        private void SpecialRequest_Resize(object sender, EventArgs e)
        {
            // Lays checkboxes out left to right from x=89 with 10 px gaps, e.g. widths 60 and 80
            // give x=89 and x=159.
            int X = 89;
            for (int i = 0; i < Data.Section.Count; i++)
            {
                Section[i].Location = new Point(X, 0);
                X += Section[i].Width + 10;
                // Re-selects saved sections by label text, plus the ByWindow checkbox when the
                // reservation's ByWindow flag is set.
                if (!SectionRestored && (Data.CurrentReservation.Section.Contains(Section[i].Text) || (Data.CurrentReservation.ByWindow && Section[i].Text == Language.Get("ByWindow", "ByWindow"))))
                {
                    Section_Click(Section[i], e);
                }
            }
            SectionRestored = true;

        }

        /// <summary>
        /// Raised for Next (after validation), Cancel and Back; the host tells them apart by
        /// sender, and it must subscribe before any button is clicked.
        /// </summary>
        public event EventHandler ButtonEvent;

        void button_Click(object sender, EventArgs e)
        {

            // Only Next is validated; Cancel goes straight to ButtonEvent.
            if (((Button)sender).Name.Equals("specialrequest_next", StringComparison.CurrentCultureIgnoreCase))
            {
                Data.CurrentReservation.ReservationTime = GetDataTime();
                // Requires at least five minutes' lead: at 18:57 a 19:00 slot fails because 19:00
                // is before 19:02.
                if (Data.CurrentReservation.ReservationTime < DateTime.Now.AddMinutes(5))
                {
                    lblmsg.Text = Language.Get("Reservation.Timeisincorrect", "Time is incorrect ! ");
                    return;
                }
                if (ExecuteMode == DispatchMode.ManageDelivery)
                {
                    // Delivery saves immediately with fixed codes and the current table; a failed
                    // save shows an error and stops before ButtonEvent fires.
                    Data.CurrentReservation.Way = 3;
                    Data.CurrentReservation.TableID.Add(App.CurrentTable.Id);
                    Data.CurrentReservation.Status = 0;
                    Data.CurrentReservation.Validation = 1;
                    Data.CurrentReservation.ValidationTime = Data.CurrentReservation.ReservationTime;
                    if (!Reservation.Business.Business.SaveReservation(App.POS.GetTerminalNumbers(7)))
                    {
                        App.POSError(Language.Get("Reservation.SaveDeliveryInformationFail", "Save delivery information fail ! "));
                        return;
                    }
                }
                else
                {
                    // ByWindow is picked as an ordinary checkbox; Remove returns whether it was in
                    // the list, so the flag is split out and Section keeps only the other labels.
                    Data.CurrentReservation.Section = GetSpecial();
                    Data.CurrentReservation.ByWindow = Data.CurrentReservation.Section.Remove(Language.Get("ByWindow", "ByWindow"));
                    Data.CurrentReservation.NumberOfPeople = GetPartySize();
                    // A party size is required only in general mode.
                    if ((ExecuteMode == DispatchMode.general) && (Data.CurrentReservation.NumberOfPeople < 1))
                    {
                        lblmsg.Text = Language.Get("Reservation.Pleaseinputhowmanypeople", "Please input how many people ! ");
                        return;
                    }
                }
            }
            ButtonEvent(sender, e);
        }

        private void InitSection()
        {
            // Checkbox text is the translated section name, and GetSpecial stores that text, so
            // saved Section values are compared against the same translated labels on restore.
            Section = new CheckBox[Data.Section.Count];
            for (int i = 0; i < Data.Section.Count; i++)
            {
                Section[i] = new CheckBox();
                Section[i].Click += Section_Click;
                Section[i].Text = Language.Get(Data.Section[i], Data.Section[i]);
                Section[i].Name = "Section" + i;
                Section[i].AutoSize = true;
                Section[i].BackColor = Color.White;
                Section[i].FlatStyle = FlatStyle.Flat;
                Section[i].Height = 35;
            }
            panel_text.Controls.AddRange(Section);
        }

        /// <summary>
        /// Selection is tracked by BackColor, not by Checked; GetSpecial and the restore logic rely
        /// on OrangeRed meaning selected.
        /// </summary>
        private void Section_Click(object sender, EventArgs e)
        {
            CheckBox check = (CheckBox)sender;
            if (check.BackColor == Color.White)
            {
                check.BackColor = Color.OrangeRed;
                check.ForeColor = Color.White;
            }
            else
            {
                check.BackColor = Color.White;
                check.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Un-highlights the previous hour before highlighting the sender; the same order applies
        /// in Minute_Click.
        /// </summary>
        private void Hour_Click(object sender, EventArgs e)
        {
            HourCurrent.BackColor = Color.White;
            HourCurrent = (Label)sender;
            HourCurrent.BackColor = Color.OrangeRed;
            ShowMsg();
        }
        private void Minute_Click(object sender, EventArgs e)
        {
            MinuCurrent.BackColor = Color.White;
            MinuCurrent = (Label)sender;
            MinuCurrent.BackColor = Color.OrangeRed;
            ShowMsg();
        }

        /// <summary>
        /// A digit key appends and any other key removes the last digit, e.g. "12" plus "5" gives
        /// "125", then ← gives "12", and ← on a single digit leaves "".
        /// </summary>
        private void PartySize_Click(object sender, EventArgs e)
        {
            if (char.IsNumber(((Label)sender).Text[0]))
            {
                PartySize += ((Label)sender).Text;
            }
            else
            {
                int leng = PartySize.Length;
                if (leng > 1)
                {
                    PartySize = PartySize.Substring(0, leng - 1);
                }
                else
                {
                    PartySize = "";
                }
            }
            ShowMsg();
        }

        /// <summary>
        /// A double-click on any keypad label removes one digit, in the same way as the ← key.
        /// </summary>
        private void PartySize_DoubleClick(object sender, EventArgs e)
        {
            int leng = PartySize.Length;
            if (leng > 1)
            {
                PartySize = PartySize.Substring(0, leng - 1);
            }
            else
            {
                PartySize = "";
            }
            ShowMsg();
        }
        private void CalenderDate_ItemClick(object sender, EventArgs e)
        {
            ShowMsg();
        }
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            ButtonEvent(sender, e);
        }
        /// <summary>
        /// Checks only that the time is after now, so Next can be enabled for a slot that
        /// button_Click still rejects under its five-minute rule.
        /// </summary>
        private void ShowMsg()
        {
            bool ok = true;
            DateTime dt = GetDataTime();
            if (dt > DateTime.Now)
            {
                groupBoxDateTime.ForeColor = Color.Green;
            }
            else
            {
                groupBoxDateTime.ForeColor = Color.Red;
                ok = false;
            }
            groupBoxDateTime.Text = Language.Get("Reservation.DateTime", "Date Time") + $"---{Data.DateTimeToString(dt)}";
            tDate.Text = Data.DateTimeToString(dt);
            if (ExecuteMode == DispatchMode.general)
            {
                int partsize = GetPartySize();
                if (partsize < 1)
                {
                    ok = false;
                    tPartySizy.Text = "";
                }
                else
                    tPartySizy.Text = partsize.ToString();
                // Highlights every key whose text occurs in the displayed size, so "12" highlights
                // 1 and 2; tPartySizy is also in this group and always matches its own text, hence
                // the reset after the loop.
                foreach (Control control in groupBoxPartySize.Controls)
                {
                    if (tPartySizy.Text.IndexOf(control.Text) == -1)
                    {
                        control.BackColor = Color.White;
                        control.ForeColor = Color.Black;
                    }
                    else
                    {
                        control.BackColor = Color.OrangeRed;
                        control.ForeColor = Color.White;
                    }
                }
                tPartySizy.BackColor = Color.White;
                tPartySizy.ForeColor = Color.Black;

            }
            specialrequest_next.Enabled = ok;
        }
        /// <summary>
        /// Combines the calendar's date with the hour and minute label texts, e.g. a selected day
        /// plus "19" and "45" gives 19:45 that day; it also recolours the date group as a side
        /// effect.
        /// </summary>
        private DateTime GetDataTime()
        {
            int h = Convert.ToInt32("0" + HourCurrent.Text);
            int m = Convert.ToInt32("0" + MinuCurrent.Text);
            DateTime dat = CalenderDate.SelectedDate.Date;
            dat = dat.AddHours(h);
            dat = dat.AddMinutes(m);
            if (dat > DateTime.Now)
            {
                groupBoxDateTime.ForeColor = Color.Green;
            }
            else
            {
                groupBoxDateTime.ForeColor = Color.Red;
            }
            return dat;
        }
        private int GetPartySize()
        {
            // More than five digits clears the entry and reports an error, so the largest accepted
            // size is 99999; otherwise lblmsg is cleared, which also wipes earlier messages on
            // each ShowMsg in general mode.
            if (PartySize.Length > 5)
            {
                PartySize = "";
                lblmsg.Text = Language.Get("Reservation.PartySizeistoobig", "Party Size is too big !");
                groupBoxPartySize.ForeColor = Color.Red;
                return 0;
            }
            else
            {
                lblmsg.Text = "";
                int ret = Convert.ToInt32("0" + PartySize);
                if (ret > 0)
                    groupBoxPartySize.ForeColor = Color.Green;
                else
                    groupBoxPartySize.ForeColor = Color.Black;
                return ret;
            }
        }
        /// <summary>
        /// Returns the text of each checkbox currently coloured OrangeRed, in Data.Section order.
        /// </summary>
        private System.Collections.Generic.List<string> GetSpecial()
        {
            System.Collections.Generic.List<string> ret = new System.Collections.Generic.List<string>();
            for (int i = 0; i < Data.Section.Count; i++)
            {
                if (Section[i].BackColor == Color.OrangeRed)
                {
                    ret.Add(Section[i].Text);
                }
            }
            return ret;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSpecialRequest = new System.Windows.Forms.GroupBox();
            this.panel_text = new System.Windows.Forms.Panel();
            this.Cancel = new System.Windows.Forms.Button();
            this.specialrequest_next = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.groupBoxDateTime = new System.Windows.Forms.GroupBox();
            this.tDate = new System.Windows.Forms.TextBox();
            this.Minute45 = new System.Windows.Forms.Label();
            this.Minute30 = new System.Windows.Forms.Label();
            this.Minute15 = new System.Windows.Forms.Label();
            this.Minute0 = new System.Windows.Forms.Label();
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
            this.groupBoxPartySize = new System.Windows.Forms.GroupBox();
            this.tPartySizy = new System.Windows.Forms.TextBox();
            this.PartySizeDel = new System.Windows.Forms.Label();
            this.PartySize0 = new System.Windows.Forms.Label();
            this.PartySize9 = new System.Windows.Forms.Label();
            this.PartySize8 = new System.Windows.Forms.Label();
            this.PartySize7 = new System.Windows.Forms.Label();
            this.PartySize6 = new System.Windows.Forms.Label();
            this.PartySize5 = new System.Windows.Forms.Label();
            this.PartySize4 = new System.Windows.Forms.Label();
            this.PartySize3 = new System.Windows.Forms.Label();
            this.PartySize2 = new System.Windows.Forms.Label();
            this.PartySize1 = new System.Windows.Forms.Label();
            this.lblmsg = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label24 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label23 = new System.Windows.Forms.Label();
            this.groupBoxSpecialRequest.SuspendLayout();
            this.groupBoxDateTime.SuspendLayout();
            this.groupBoxPartySize.SuspendLayout();
            this.SuspendLayout();
            // 
            // label24
            // 
            label24.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label24.Location = new System.Drawing.Point(6, 472);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(75, 19);
            label24.TabIndex = 86;
            label24.Text = "Minute";
            // 
            // label23
            // 
            label23.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label23.Location = new System.Drawing.Point(6, 399);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(53, 19);
            label23.TabIndex = 85;
            label23.Text = "Hour";
            // 
            // groupBoxSpecialRequest
            // 
            this.groupBoxSpecialRequest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxSpecialRequest.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxSpecialRequest.Controls.Add(this.panel_text);
            this.groupBoxSpecialRequest.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSpecialRequest.Location = new System.Drawing.Point(15, 605);
            this.groupBoxSpecialRequest.Name = "groupBoxSpecialRequest";
            this.groupBoxSpecialRequest.Size = new System.Drawing.Size(737, 74);
            this.groupBoxSpecialRequest.TabIndex = 8;
            this.groupBoxSpecialRequest.TabStop = false;
            this.groupBoxSpecialRequest.Text = "Special Request";
            // 
            // panel_text
            // 
            this.panel_text.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel_text.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel_text.Location = new System.Drawing.Point(13, 38);
            this.panel_text.Name = "panel_text";
            this.panel_text.Size = new System.Drawing.Size(712, 30);
            this.panel_text.TabIndex = 0;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cancel.Location = new System.Drawing.Point(488, 688);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(90, 45);
            this.Cancel.TabIndex = 9;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.button_Click);
            // 
            // specialrequest_next
            // 
            this.specialrequest_next.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.specialrequest_next.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.specialrequest_next.Location = new System.Drawing.Point(344, 688);
            this.specialrequest_next.Name = "specialrequest_next";
            this.specialrequest_next.Size = new System.Drawing.Size(90, 45);
            this.specialrequest_next.TabIndex = 10;
            this.specialrequest_next.Text = "Next>";
            this.specialrequest_next.UseVisualStyleBackColor = true;
            this.specialrequest_next.Click += new System.EventHandler(this.button_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.Location = new System.Drawing.Point(203, 689);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(90, 45);
            this.btnPrevious.TabIndex = 31;
            this.btnPrevious.Text = "<Back";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // groupBoxDateTime
            // 
            this.groupBoxDateTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxDateTime.Controls.Add(this.tDate);
            this.groupBoxDateTime.Controls.Add(this.Minute45);
            this.groupBoxDateTime.Controls.Add(this.Minute30);
            this.groupBoxDateTime.Controls.Add(this.Minute15);
            this.groupBoxDateTime.Controls.Add(this.Minute0);
            this.groupBoxDateTime.Controls.Add(this.Hour0);
            this.groupBoxDateTime.Controls.Add(this.Hour23);
            this.groupBoxDateTime.Controls.Add(this.Hour22);
            this.groupBoxDateTime.Controls.Add(this.Hour21);
            this.groupBoxDateTime.Controls.Add(this.Hour20);
            this.groupBoxDateTime.Controls.Add(this.Hour19);
            this.groupBoxDateTime.Controls.Add(this.Hour18);
            this.groupBoxDateTime.Controls.Add(this.Hour17);
            this.groupBoxDateTime.Controls.Add(this.Hour16);
            this.groupBoxDateTime.Controls.Add(this.Hour15);
            this.groupBoxDateTime.Controls.Add(this.Hour14);
            this.groupBoxDateTime.Controls.Add(this.Hour13);
            this.groupBoxDateTime.Controls.Add(this.Hour12);
            this.groupBoxDateTime.Controls.Add(this.Hour11);
            this.groupBoxDateTime.Controls.Add(label24);
            this.groupBoxDateTime.Controls.Add(label23);
            this.groupBoxDateTime.Controls.Add(this.Hour10);
            this.groupBoxDateTime.Controls.Add(this.Hour9);
            this.groupBoxDateTime.Controls.Add(this.Hour8);
            this.groupBoxDateTime.Controls.Add(this.Hour7);
            this.groupBoxDateTime.Controls.Add(this.Hour6);
            this.groupBoxDateTime.Controls.Add(this.Hour5);
            this.groupBoxDateTime.Controls.Add(this.Hour4);
            this.groupBoxDateTime.Controls.Add(this.Hour3);
            this.groupBoxDateTime.Controls.Add(this.Hour2);
            this.groupBoxDateTime.Controls.Add(this.Hour1);
            this.groupBoxDateTime.Controls.Add(this.CalenderDate);
            this.groupBoxDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDateTime.Location = new System.Drawing.Point(15, 4);
            this.groupBoxDateTime.Name = "groupBoxDateTime";
            this.groupBoxDateTime.Size = new System.Drawing.Size(737, 508);
            this.groupBoxDateTime.TabIndex = 75;
            this.groupBoxDateTime.TabStop = false;
            this.groupBoxDateTime.Text = "Date   Time";
            // 
            // tDate
            // 
            this.tDate.Location = new System.Drawing.Point(307, 470);
            this.tDate.Name = "tDate";
            this.tDate.ReadOnly = true;
            this.tDate.Size = new System.Drawing.Size(355, 29);
            this.tDate.TabIndex = 105;
            this.tDate.TabStop = false;
            this.tDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Minute45
            // 
            this.Minute45.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Minute45.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute45.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Minute45.Location = new System.Drawing.Point(233, 464);
            this.Minute45.Name = "Minute45";
            this.Minute45.Size = new System.Drawing.Size(45, 40);
            this.Minute45.TabIndex = 104;
            this.Minute45.Text = "45";
            this.Minute45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Minute30
            // 
            this.Minute30.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Minute30.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute30.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Minute30.Location = new System.Drawing.Point(185, 464);
            this.Minute30.Name = "Minute30";
            this.Minute30.Size = new System.Drawing.Size(45, 40);
            this.Minute30.TabIndex = 103;
            this.Minute30.Text = "30";
            this.Minute30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Minute15
            // 
            this.Minute15.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Minute15.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute15.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Minute15.Location = new System.Drawing.Point(137, 464);
            this.Minute15.Name = "Minute15";
            this.Minute15.Size = new System.Drawing.Size(45, 40);
            this.Minute15.TabIndex = 102;
            this.Minute15.Text = "15";
            this.Minute15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Minute0
            // 
            this.Minute0.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Minute0.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Minute0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Minute0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Minute0.Location = new System.Drawing.Point(89, 464);
            this.Minute0.Name = "Minute0";
            this.Minute0.Size = new System.Drawing.Size(45, 40);
            this.Minute0.TabIndex = 101;
            this.Minute0.Text = "00";
            this.Minute0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour0
            // 
            this.Hour0.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour0.BackColor = System.Drawing.Color.White;
            this.Hour0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour0.Location = new System.Drawing.Point(89, 366);
            this.Hour0.Name = "Hour0";
            this.Hour0.Size = new System.Drawing.Size(45, 40);
            this.Hour0.TabIndex = 0;
            this.Hour0.Text = "0";
            this.Hour0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour23
            // 
            this.Hour23.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour23.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour23.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour23.Location = new System.Drawing.Point(617, 411);
            this.Hour23.Name = "Hour23";
            this.Hour23.Size = new System.Drawing.Size(45, 40);
            this.Hour23.TabIndex = 99;
            this.Hour23.Text = "23";
            this.Hour23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour22
            // 
            this.Hour22.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour22.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour22.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour22.Location = new System.Drawing.Point(569, 411);
            this.Hour22.Name = "Hour22";
            this.Hour22.Size = new System.Drawing.Size(45, 40);
            this.Hour22.TabIndex = 98;
            this.Hour22.Text = "22";
            this.Hour22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour21
            // 
            this.Hour21.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour21.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour21.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour21.Location = new System.Drawing.Point(521, 411);
            this.Hour21.Name = "Hour21";
            this.Hour21.Size = new System.Drawing.Size(45, 40);
            this.Hour21.TabIndex = 97;
            this.Hour21.Text = "21";
            this.Hour21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour20
            // 
            this.Hour20.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour20.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour20.Location = new System.Drawing.Point(473, 411);
            this.Hour20.Name = "Hour20";
            this.Hour20.Size = new System.Drawing.Size(45, 40);
            this.Hour20.TabIndex = 96;
            this.Hour20.Text = "20";
            this.Hour20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour19
            // 
            this.Hour19.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour19.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour19.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour19.Location = new System.Drawing.Point(425, 411);
            this.Hour19.Name = "Hour19";
            this.Hour19.Size = new System.Drawing.Size(45, 40);
            this.Hour19.TabIndex = 95;
            this.Hour19.Text = "19";
            this.Hour19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour18
            // 
            this.Hour18.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour18.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour18.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour18.Location = new System.Drawing.Point(377, 411);
            this.Hour18.Name = "Hour18";
            this.Hour18.Size = new System.Drawing.Size(45, 40);
            this.Hour18.TabIndex = 94;
            this.Hour18.Text = "18";
            this.Hour18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour17
            // 
            this.Hour17.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour17.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour17.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour17.Location = new System.Drawing.Point(329, 411);
            this.Hour17.Name = "Hour17";
            this.Hour17.Size = new System.Drawing.Size(45, 40);
            this.Hour17.TabIndex = 93;
            this.Hour17.Text = "17";
            this.Hour17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour16
            // 
            this.Hour16.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour16.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour16.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour16.Location = new System.Drawing.Point(281, 411);
            this.Hour16.Name = "Hour16";
            this.Hour16.Size = new System.Drawing.Size(45, 40);
            this.Hour16.TabIndex = 92;
            this.Hour16.Text = "16";
            this.Hour16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour15
            // 
            this.Hour15.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour15.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour15.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour15.Location = new System.Drawing.Point(233, 411);
            this.Hour15.Name = "Hour15";
            this.Hour15.Size = new System.Drawing.Size(45, 40);
            this.Hour15.TabIndex = 91;
            this.Hour15.Text = "15";
            this.Hour15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour14
            // 
            this.Hour14.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour14.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour14.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour14.Location = new System.Drawing.Point(185, 411);
            this.Hour14.Name = "Hour14";
            this.Hour14.Size = new System.Drawing.Size(45, 40);
            this.Hour14.TabIndex = 90;
            this.Hour14.Text = "14";
            this.Hour14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour13
            // 
            this.Hour13.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour13.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour13.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour13.Location = new System.Drawing.Point(137, 411);
            this.Hour13.Name = "Hour13";
            this.Hour13.Size = new System.Drawing.Size(45, 40);
            this.Hour13.TabIndex = 89;
            this.Hour13.Text = "13";
            this.Hour13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour12
            // 
            this.Hour12.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour12.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour12.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour12.Location = new System.Drawing.Point(89, 411);
            this.Hour12.Name = "Hour12";
            this.Hour12.Size = new System.Drawing.Size(45, 40);
            this.Hour12.TabIndex = 88;
            this.Hour12.Text = "12";
            this.Hour12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour11
            // 
            this.Hour11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour11.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour11.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour11.Location = new System.Drawing.Point(617, 366);
            this.Hour11.Name = "Hour11";
            this.Hour11.Size = new System.Drawing.Size(45, 40);
            this.Hour11.TabIndex = 87;
            this.Hour11.Text = "11";
            this.Hour11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour10
            // 
            this.Hour10.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour10.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour10.Location = new System.Drawing.Point(569, 366);
            this.Hour10.Name = "Hour10";
            this.Hour10.Size = new System.Drawing.Size(45, 40);
            this.Hour10.TabIndex = 84;
            this.Hour10.Text = "10";
            this.Hour10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour9
            // 
            this.Hour9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour9.Location = new System.Drawing.Point(521, 366);
            this.Hour9.Name = "Hour9";
            this.Hour9.Size = new System.Drawing.Size(45, 40);
            this.Hour9.TabIndex = 83;
            this.Hour9.Text = "9";
            this.Hour9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour8
            // 
            this.Hour8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour8.Location = new System.Drawing.Point(473, 366);
            this.Hour8.Name = "Hour8";
            this.Hour8.Size = new System.Drawing.Size(45, 40);
            this.Hour8.TabIndex = 82;
            this.Hour8.Text = "8";
            this.Hour8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour7
            // 
            this.Hour7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour7.Location = new System.Drawing.Point(425, 366);
            this.Hour7.Name = "Hour7";
            this.Hour7.Size = new System.Drawing.Size(45, 40);
            this.Hour7.TabIndex = 81;
            this.Hour7.Text = "7";
            this.Hour7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour6
            // 
            this.Hour6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour6.Location = new System.Drawing.Point(377, 366);
            this.Hour6.Name = "Hour6";
            this.Hour6.Size = new System.Drawing.Size(45, 40);
            this.Hour6.TabIndex = 80;
            this.Hour6.Text = "6";
            this.Hour6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour5
            // 
            this.Hour5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour5.Location = new System.Drawing.Point(329, 366);
            this.Hour5.Name = "Hour5";
            this.Hour5.Size = new System.Drawing.Size(45, 40);
            this.Hour5.TabIndex = 5;
            this.Hour5.Text = "5";
            this.Hour5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour4
            // 
            this.Hour4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.Hour4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour4.Location = new System.Drawing.Point(281, 366);
            this.Hour4.Name = "Hour4";
            this.Hour4.Size = new System.Drawing.Size(45, 40);
            this.Hour4.TabIndex = 4;
            this.Hour4.Text = "4";
            this.Hour4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour3
            // 
            this.Hour3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour3.BackColor = System.Drawing.Color.White;
            this.Hour3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour3.Location = new System.Drawing.Point(233, 366);
            this.Hour3.Name = "Hour3";
            this.Hour3.Size = new System.Drawing.Size(45, 40);
            this.Hour3.TabIndex = 3;
            this.Hour3.Text = "3";
            this.Hour3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour2
            // 
            this.Hour2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour2.BackColor = System.Drawing.Color.White;
            this.Hour2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour2.Location = new System.Drawing.Point(185, 366);
            this.Hour2.Name = "Hour2";
            this.Hour2.Size = new System.Drawing.Size(45, 40);
            this.Hour2.TabIndex = 2;
            this.Hour2.Text = "2";
            this.Hour2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Hour1
            // 
            this.Hour1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Hour1.BackColor = System.Drawing.Color.White;
            this.Hour1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Hour1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Hour1.Location = new System.Drawing.Point(137, 366);
            this.Hour1.Name = "Hour1";
            this.Hour1.Size = new System.Drawing.Size(45, 40);
            this.Hour1.TabIndex = 1;
            this.Hour1.Text = "1";
            this.Hour1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CalenderDate
            // 
            this.CalenderDate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.CalenderDate.AnnuallyMarkedDates = new System.DateTime[0];
            this.CalenderDate.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.CalenderDate.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderBottomWidth = 1;
            this.CalenderDate.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.CalenderDate.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderLeftWidth = 1;
            this.CalenderDate.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderRightWidth = 1;
            this.CalenderDate.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.CalenderDate.BackgroundStyle.BorderTopWidth = 1;
            this.CalenderDate.Colors.Selection.BackColor = System.Drawing.Color.OrangeRed;
            this.CalenderDate.Colors.Selection.BackColor2 = System.Drawing.Color.OrangeRed;
            this.CalenderDate.Colors.Selection.Selectable = false;
            this.CalenderDate.Colors.Selection.TextColor = System.Drawing.Color.White;
            this.CalenderDate.Colors.Today.BackColor = System.Drawing.Color.White;
            this.CalenderDate.Colors.Today.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.CalenderDate.Colors.Today.Selectable = false;
            this.CalenderDate.Colors.Today.TextColor = System.Drawing.Color.Red;
            this.CalenderDate.DaySize = new System.Drawing.Size(50, 40);
            this.CalenderDate.DisplayMonth = new System.DateTime(2009, 12, 2, 0, 0, 0, 0);
            this.CalenderDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.CalenderDate.Location = new System.Drawing.Point(13, 32);
            this.CalenderDate.MarkedDates = new System.DateTime[0];
            this.CalenderDate.MinimumSize = new System.Drawing.Size(300, 325);
            this.CalenderDate.MonthlyMarkedDates = new System.DateTime[0];
            this.CalenderDate.Name = "CalenderDate";
            this.CalenderDate.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.CalenderDate.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.CalenderDate.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.CalenderDate.Size = new System.Drawing.Size(712, 325);
            this.CalenderDate.TabIndex = 1;
            this.CalenderDate.TabStop = false;
            this.CalenderDate.Text = "monthCalendarAdv1";
            this.CalenderDate.TwoLetterDayName = false;
            this.CalenderDate.ItemClick += new System.EventHandler(this.CalenderDate_ItemClick);
            // 
            // groupBoxPartySize
            // 
            this.groupBoxPartySize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxPartySize.Controls.Add(this.tPartySizy);
            this.groupBoxPartySize.Controls.Add(this.PartySizeDel);
            this.groupBoxPartySize.Controls.Add(this.PartySize0);
            this.groupBoxPartySize.Controls.Add(this.PartySize9);
            this.groupBoxPartySize.Controls.Add(this.PartySize8);
            this.groupBoxPartySize.Controls.Add(this.PartySize7);
            this.groupBoxPartySize.Controls.Add(this.PartySize6);
            this.groupBoxPartySize.Controls.Add(this.PartySize5);
            this.groupBoxPartySize.Controls.Add(this.PartySize4);
            this.groupBoxPartySize.Controls.Add(this.PartySize3);
            this.groupBoxPartySize.Controls.Add(this.PartySize2);
            this.groupBoxPartySize.Controls.Add(this.PartySize1);
            this.groupBoxPartySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPartySize.Location = new System.Drawing.Point(15, 518);
            this.groupBoxPartySize.Name = "groupBoxPartySize";
            this.groupBoxPartySize.Size = new System.Drawing.Size(737, 90);
            this.groupBoxPartySize.TabIndex = 76;
            this.groupBoxPartySize.TabStop = false;
            this.groupBoxPartySize.Text = "Party Size";
            // 
            // tPartySizy
            // 
            this.tPartySizy.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tPartySizy.Location = new System.Drawing.Point(307, 4);
            this.tPartySizy.Name = "tPartySizy";
            this.tPartySizy.ReadOnly = true;
            this.tPartySizy.Size = new System.Drawing.Size(355, 29);
            this.tPartySizy.TabIndex = 53;
            this.tPartySizy.TabStop = false;
            this.tPartySizy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PartySizeDel
            // 
            this.PartySizeDel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySizeDel.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySizeDel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySizeDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySizeDel.Location = new System.Drawing.Point(572, 42);
            this.PartySizeDel.Name = "PartySizeDel";
            this.PartySizeDel.Size = new System.Drawing.Size(90, 40);
            this.PartySizeDel.TabIndex = 52;
            this.PartySizeDel.Text = "←";
            this.PartySizeDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize0
            // 
            this.PartySize0.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize0.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize0.Location = new System.Drawing.Point(521, 42);
            this.PartySize0.Name = "PartySize0";
            this.PartySize0.Size = new System.Drawing.Size(45, 40);
            this.PartySize0.TabIndex = 51;
            this.PartySize0.Text = "0";
            this.PartySize0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize9
            // 
            this.PartySize9.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize9.Location = new System.Drawing.Point(473, 42);
            this.PartySize9.Name = "PartySize9";
            this.PartySize9.Size = new System.Drawing.Size(45, 40);
            this.PartySize9.TabIndex = 50;
            this.PartySize9.Text = "9";
            this.PartySize9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize8
            // 
            this.PartySize8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize8.Location = new System.Drawing.Point(425, 42);
            this.PartySize8.Name = "PartySize8";
            this.PartySize8.Size = new System.Drawing.Size(45, 40);
            this.PartySize8.TabIndex = 49;
            this.PartySize8.Text = "8";
            this.PartySize8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize7
            // 
            this.PartySize7.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize7.Location = new System.Drawing.Point(377, 42);
            this.PartySize7.Name = "PartySize7";
            this.PartySize7.Size = new System.Drawing.Size(45, 40);
            this.PartySize7.TabIndex = 48;
            this.PartySize7.Text = "7";
            this.PartySize7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize6
            // 
            this.PartySize6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize6.Location = new System.Drawing.Point(329, 42);
            this.PartySize6.Name = "PartySize6";
            this.PartySize6.Size = new System.Drawing.Size(45, 40);
            this.PartySize6.TabIndex = 47;
            this.PartySize6.Text = "6";
            this.PartySize6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize5
            // 
            this.PartySize5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize5.Location = new System.Drawing.Point(281, 42);
            this.PartySize5.Name = "PartySize5";
            this.PartySize5.Size = new System.Drawing.Size(45, 40);
            this.PartySize5.TabIndex = 46;
            this.PartySize5.Text = "5";
            this.PartySize5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize4
            // 
            this.PartySize4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize4.Location = new System.Drawing.Point(233, 42);
            this.PartySize4.Name = "PartySize4";
            this.PartySize4.Size = new System.Drawing.Size(45, 40);
            this.PartySize4.TabIndex = 45;
            this.PartySize4.Text = "4";
            this.PartySize4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize3
            // 
            this.PartySize3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize3.Location = new System.Drawing.Point(185, 42);
            this.PartySize3.Name = "PartySize3";
            this.PartySize3.Size = new System.Drawing.Size(45, 40);
            this.PartySize3.TabIndex = 44;
            this.PartySize3.Text = "3";
            this.PartySize3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize2
            // 
            this.PartySize2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize2.Location = new System.Drawing.Point(137, 42);
            this.PartySize2.Name = "PartySize2";
            this.PartySize2.Size = new System.Drawing.Size(45, 40);
            this.PartySize2.TabIndex = 43;
            this.PartySize2.Text = "2";
            this.PartySize2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PartySize1
            // 
            this.PartySize1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PartySize1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PartySize1.Location = new System.Drawing.Point(89, 42);
            this.PartySize1.Name = "PartySize1";
            this.PartySize1.Size = new System.Drawing.Size(45, 40);
            this.PartySize1.TabIndex = 42;
            this.PartySize1.Text = "1";
            this.PartySize1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmsg.Location = new System.Drawing.Point(293, 737);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(0, 24);
            this.lblmsg.TabIndex = 77;
            // 
            // SpecialRequest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblmsg);
            this.Controls.Add(this.groupBoxPartySize);
            this.Controls.Add(this.groupBoxDateTime);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.groupBoxSpecialRequest);
            this.Controls.Add(this.specialrequest_next);
            this.Controls.Add(this.Cancel);
            this.Name = "SpecialRequest";
            this.Size = new System.Drawing.Size(764, 768);
            this.Load += new System.EventHandler(this.SpecialRequest_Load);
            this.groupBoxSpecialRequest.ResumeLayout(false);
            this.groupBoxDateTime.ResumeLayout(false);
            this.groupBoxDateTime.PerformLayout();
            this.groupBoxPartySize.ResumeLayout(false);
            this.groupBoxPartySize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSpecialRequest;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button specialrequest_next;
        private System.Windows.Forms.Panel panel_text;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.GroupBox groupBoxDateTime;
        /// <summary>
        /// Its SelectedDate supplies the date part of GetDataTime, and ItemClick re-runs ShowMsg.
        /// </summary>
        private DevComponents.Editors.DateTimeAdv.MonthCalendarAdv CalenderDate;
        private System.Windows.Forms.Label Minute45;
        private System.Windows.Forms.Label Minute30;
        private System.Windows.Forms.Label Minute15;
        private System.Windows.Forms.Label Minute0;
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
        private System.Windows.Forms.GroupBox groupBoxPartySize;
        private System.Windows.Forms.Label PartySize0;
        private System.Windows.Forms.Label PartySize9;
        private System.Windows.Forms.Label PartySize8;
        private System.Windows.Forms.Label PartySize7;
        private System.Windows.Forms.Label PartySize6;
        private System.Windows.Forms.Label PartySize5;
        private System.Windows.Forms.Label PartySize4;
        private System.Windows.Forms.Label PartySize3;
        private System.Windows.Forms.Label PartySize2;
        private System.Windows.Forms.Label PartySize1;
        private System.Windows.Forms.Label PartySizeDel;
        private System.Windows.Forms.Label lblmsg;
        /// <summary>
        /// Read-only mirror of the typed party size, written by ShowMsg.
        /// </summary>
        private System.Windows.Forms.TextBox tPartySizy;
        private System.Windows.Forms.TextBox tDate;
    }
}
