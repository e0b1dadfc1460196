/*
 * A borderless seat-picker dialog. A group box holds a "no seat" label tagged 0 and nineteen seat
 * labels tagged 1 to 19. On load, the label whose tag equals SeatNumber is painted yellow, and
 * seat labels take their text from Cache.GetSeatNumberShowChar. Clicking a label stores its tag in
 * SeatNumber and closes the dialog with OK, so callers read SeatNumber after it returns. A
 * checkbox mirrors and flips the "OrderingScreenItemShowStyle" config value.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;


namespace BELVANIA.ValnoLor
{
    public class FrmSeatID : Form
    {
		private System.Windows.Forms.GroupBox GbSeatNumber;
		private System.Windows.Forms.Label SeatNumberName10;
		private System.Windows.Forms.Label SeatNumberName9;
		private System.Windows.Forms.Label SeatNumberName8;
		private System.Windows.Forms.Label SeatNumberName7;
		private System.Windows.Forms.Label SeatNumberName6;
		private System.Windows.Forms.Label SeatNumberName5;
		private System.Windows.Forms.Label SeatNumberName4;
		private System.Windows.Forms.Label SeatNumberName3;
		private System.Windows.Forms.Label SeatNumberName2;
		private System.Windows.Forms.Label SeatNumberName1;
		private System.Windows.Forms.Label lblSeatNumber;
		private System.Windows.Forms.Label lblMsg;
		private System.Windows.Forms.Label NoSeat;
		private System.Windows.Forms.Label SeatNumberName19;
		private System.Windows.Forms.Label SeatNumberName18;
		private System.Windows.Forms.Label SeatNumberName17;
		private System.Windows.Forms.Label SeatNumberName16;
		private System.Windows.Forms.Label SeatNumberName15;
		private System.Windows.Forms.Label SeatNumberName14;
		private System.Windows.Forms.Label SeatNumberName13;
		private System.Windows.Forms.Label SeatNumberName12;
		private System.Windows.Forms.Label SeatNumberName11;
        private System.Windows.Forms.Label LblSetSeatNumber;
        private System.Windows.Forms.CheckBox chkShowOrder;
        /// <summary>
        /// Selected seat, where 0 means the NoSeat label. Load reads it to choose the highlight,
        /// and a click overwrites it.
        /// </summary>
        public int SeatNumber = 0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmSeatID()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// Chaining to this() builds the controls before SeatNumber is set, which happens before
        /// Load reads it.
        /// </summary>
        public FrmSeatID(int CurrentSeatNumber) : this()
        {
            this.SeatNumber = CurrentSeatNumber;
        }

        private void FrmSeatID_Load(object sender, EventArgs e)
        {
            int value = 0;
            string defaultValue = BELVANIA.FloorPlan.Commom.Function.GetValueFromConfig("OrderingScreenItemShowStyle");
            if (!string.IsNullOrEmpty(defaultValue))
            {
                value = Convert.ToInt32(defaultValue);
            }

            this.chkShowOrder.Checked = (value == 1);
            // The handler is attached only after Checked is set from config, so this first
            // assignment does not trigger a toggle and save.
            this.chkShowOrder.CheckedChanged += new EventHandler(chkShowOrder_CheckedChanged);

            foreach (Control ctl in GbSeatNumber.Controls)
            {
                try
                {
                    // Tags are the strings set by SetupSeatLabel, so "7" becomes 7. NoSeat's "0"
                    // matches when SeatNumber is 0.
                    int val = Convert.ToInt32(ctl.Tag);
                    if (val == SeatNumber)
                    {
                        ctl.BackColor = Color.Yellow;
                    }
                    // NoSeat, tagged 0, keeps its resource text. Seat labels show the cached
                    // string with hyphens removed and trimmed.
                    if (val > 0)
                    {
                        ctl.Text = Cache.GetSeatNumberShowChar(val).Replace("-", "").Trim();
                    }
                }
                catch
                {
                    // This runs if the tag conversion or the text lookup throws. The control is
                    // highlighted only when no seat is selected.
                    if (SeatNumber == 0)
                    {
                        ctl.BackColor = Color.Yellow;
                    }
                }
                // Click handlers are wired here rather than in InitializeComponent, so they exist
                // only after Load.
                ctl.Click += new EventHandler(ctl_Click);
            }
        }

        private void ctl_Click(object sender, EventArgs e)
        {
            foreach (Control ctl in GbSeatNumber.Controls)
            {
                // Every label is reset to white, including NoSeat, which starts as OrangeRed.
                ctl.BackColor = Color.White;
            }
            Label label = (Label)sender;
            SeatNumber = Convert.ToInt32(label.Tag);
            label.BackColor = Color.Yellow;

            // Setting DialogResult closes a modal form, so the first click ends the dialog.
            DialogResult = DialogResult.OK;
        }      
        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
       
        private void chkShowOrder_CheckedChanged(object sender, EventArgs e)
        {            
            // The checkbox state is ignored here. The stored value is read again and flipped, so
            // empty becomes 1, 1 becomes 0, and 0 becomes 1. Any other number is saved unchanged.
            int value = 0;
            string defaultValue = BELVANIA.FloorPlan.Commom.Function.GetValueFromConfig("OrderingScreenItemShowStyle");
            if (!string.IsNullOrEmpty(defaultValue))
            {
                value = Convert.ToInt32(defaultValue);
            }
            if (value == 1)
                value = 0;
            else if (value == 0)
                value = 1;
            BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("OrderingScreenItemShowStyle", value.ToString());
        }

        /// <summary>
        /// Clean up any resources being used.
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
        /// Resources are applied first, and then the back color, border, name and tag are set. The
        /// tag string is what Load and ctl_Click parse into a seat number.
        /// </summary>
        private void SetupSeatLabel(ComponentResourceManager resources, Label label, string name, string tag)
        {
            resources.ApplyResources(label, name);
            label.BackColor = System.Drawing.SystemColors.HighlightText;
            label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label.Name = name;
            label.Tag = tag;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSeatID));
            this.GbSeatNumber = new System.Windows.Forms.GroupBox();
            this.NoSeat = new System.Windows.Forms.Label();
            this.SeatNumberName19 = new System.Windows.Forms.Label();
            this.SeatNumberName18 = new System.Windows.Forms.Label();
            this.SeatNumberName17 = new System.Windows.Forms.Label();
            this.SeatNumberName16 = new System.Windows.Forms.Label();
            this.SeatNumberName15 = new System.Windows.Forms.Label();
            this.SeatNumberName14 = new System.Windows.Forms.Label();
            this.SeatNumberName13 = new System.Windows.Forms.Label();
            this.SeatNumberName12 = new System.Windows.Forms.Label();
            this.SeatNumberName11 = new System.Windows.Forms.Label();
            this.SeatNumberName10 = new System.Windows.Forms.Label();
            this.SeatNumberName9 = new System.Windows.Forms.Label();
            this.SeatNumberName8 = new System.Windows.Forms.Label();
            this.SeatNumberName7 = new System.Windows.Forms.Label();
            this.SeatNumberName6 = new System.Windows.Forms.Label();
            this.SeatNumberName5 = new System.Windows.Forms.Label();
            this.SeatNumberName4 = new System.Windows.Forms.Label();
            this.SeatNumberName3 = new System.Windows.Forms.Label();
            this.SeatNumberName2 = new System.Windows.Forms.Label();
            this.SeatNumberName1 = new System.Windows.Forms.Label();
            this.lblSeatNumber = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.LblSetSeatNumber = new System.Windows.Forms.Label();
            this.chkShowOrder = new System.Windows.Forms.CheckBox();
            this.GbSeatNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // GbSeatNumber
            // 
            resources.ApplyResources(this.GbSeatNumber, "GbSeatNumber");
            this.GbSeatNumber.Controls.Add(this.NoSeat);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName19);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName18);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName17);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName16);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName15);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName14);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName13);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName12);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName11);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName10);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName9);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName8);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName7);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName6);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName5);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName4);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName3);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName2);
            this.GbSeatNumber.Controls.Add(this.SeatNumberName1);
            this.GbSeatNumber.Name = "GbSeatNumber";
            this.GbSeatNumber.TabStop = false;
            // 
            // NoSeat
            // 
            resources.ApplyResources(this.NoSeat, "NoSeat");
            this.NoSeat.BackColor = System.Drawing.Color.OrangeRed;
            this.NoSeat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NoSeat.Name = "NoSeat";
            this.NoSeat.Tag = "0";
            // 
            // SeatNumberName1 .. SeatNumberName19
            // 
            SetupSeatLabel(resources, this.SeatNumberName19, "SeatNumberName19", "19");
            SetupSeatLabel(resources, this.SeatNumberName18, "SeatNumberName18", "18");
            SetupSeatLabel(resources, this.SeatNumberName17, "SeatNumberName17", "17");
            SetupSeatLabel(resources, this.SeatNumberName16, "SeatNumberName16", "16");
            SetupSeatLabel(resources, this.SeatNumberName15, "SeatNumberName15", "15");
            SetupSeatLabel(resources, this.SeatNumberName14, "SeatNumberName14", "14");
            SetupSeatLabel(resources, this.SeatNumberName13, "SeatNumberName13", "13");
            SetupSeatLabel(resources, this.SeatNumberName12, "SeatNumberName12", "12");
            SetupSeatLabel(resources, this.SeatNumberName11, "SeatNumberName11", "11");
            SetupSeatLabel(resources, this.SeatNumberName10, "SeatNumberName10", "10");
            SetupSeatLabel(resources, this.SeatNumberName9, "SeatNumberName9", "9");
            SetupSeatLabel(resources, this.SeatNumberName8, "SeatNumberName8", "8");
            SetupSeatLabel(resources, this.SeatNumberName7, "SeatNumberName7", "7");
            SetupSeatLabel(resources, this.SeatNumberName6, "SeatNumberName6", "6");
            SetupSeatLabel(resources, this.SeatNumberName5, "SeatNumberName5", "5");
            SetupSeatLabel(resources, this.SeatNumberName4, "SeatNumberName4", "4");
            SetupSeatLabel(resources, this.SeatNumberName3, "SeatNumberName3", "3");
            SetupSeatLabel(resources, this.SeatNumberName2, "SeatNumberName2", "2");
            SetupSeatLabel(resources, this.SeatNumberName1, "SeatNumberName1", "1");
            // 
            // lblSeatNumber
            // 
            resources.ApplyResources(this.lblSeatNumber, "lblSeatNumber");
            this.lblSeatNumber.Name = "lblSeatNumber";
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // LblSetSeatNumber
            // 
            resources.ApplyResources(this.LblSetSeatNumber, "LblSetSeatNumber");
            this.LblSetSeatNumber.Name = "LblSetSeatNumber";
            // 
            // chkShowOrder
            // 
            resources.ApplyResources(this.chkShowOrder, "chkShowOrder");
            this.chkShowOrder.Name = "chkShowOrder";
            this.chkShowOrder.UseVisualStyleBackColor = true;
            // 
            // FrmSeatID
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.Controls.Add(this.chkShowOrder);
            this.Controls.Add(this.LblSetSeatNumber);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblSeatNumber);
            this.Controls.Add(this.GbSeatNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSeatID";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmSeatID_Load);
            this.GbSeatNumber.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

	}
}
