/*
 * A borderless picker dialog that shows a grid of numbered labels and returns the one the user
 * clicks. A constructor sets the title and, optionally, a preselected number and a bound. The
 * caller may then set IsMax. When the form loads, each label in the group box is enabled or
 * disabled against the bound, and the preselected label is highlighted. A click stores the label's
 * number, which Number exposes, and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.ValnoLor
{
    public class FrmGetNumber : Form
    {
        private GroupBox groupBoxNumber;
        private Label PartySize0;
        private Label PartySize9;
        private Label PartySize8;
        private Label PartySize7;
        private Label PartySize6;
        private Label PartySize5;
        private Label PartySize4;
        private Label PartySize3;
        private Label PartySize2;
        private Label PartySize1;
        private Label lblTable;
        /// <summary>
        /// Holds both the preselected value and the chosen result. Number returns it, so a dialog
        /// closed without a click gives back the value passed in, or 0 with the first constructor.
        /// </summary>
        private int _DefaultNumber = 0;
        private int _MinNumber = 0;
        private Label lblMsg;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label1;
        /// <summary>
        /// When true, _MinNumber acts as an upper bound instead of a lower one.
        /// </summary>
        private bool _IsMax = false;
        private System.ComponentModel.IContainer components = null;

        public FrmGetNumber(string Title)
        {
            InitializeComponent();
            Language.Set(this);
            // Assigned after InitializeComponent and Language.Set, so the passed title replaces
            // any text they gave lblTable.
            lblTable.Text = Title;
        }

        public FrmGetNumber(string Title, int DefaultNumber)
        {
            InitializeComponent();
            Language.Set(this);
            lblTable.Text = Title;
            _DefaultNumber = DefaultNumber;
        }

        public FrmGetNumber(string Title, int DefaultNumber, int MinNumber)
        {
            InitializeComponent();
            Language.Set(this);
            lblTable.Text = Title;
            _DefaultNumber = DefaultNumber;
            _MinNumber = MinNumber;
        }

        /// <summary>
        /// Write-only. It must be set before the form loads, because the Load handler reads _IsMax
        /// once when it wires the labels.
        /// </summary>
        public bool IsMax
        {
            set { _IsMax = value; }
        }

        private void FrmGetNumber_Load(object sender, EventArgs e)
        {
            // Each control in the group box is parsed from its text, so every one must carry
            // integer text. Example: with _MinNumber 3 and _IsMax false, labels 0 to 2 are
            // disabled and 3 and up are clickable; with _IsMax true, only 0 to 3 are.
            foreach (Control c in groupBoxNumber.Controls)
            {
                int tag = Convert.ToInt32(c.Text);
                if (_IsMax)
                {
                    if (tag <= _MinNumber)
                    {
                        c.Click += new System.EventHandler(ctl_Click);
                        if (tag == _DefaultNumber)
                        {
                            c.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    else c.Enabled = false;
                }
                else
                {
                    if (tag >= _MinNumber)
                    {
                        c.Click += new System.EventHandler(ctl_Click);
                        if (tag == _DefaultNumber)
                        {
                            c.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                    else c.Enabled = false;
                }
            }
        }
        private void ctl_Click(object sender, EventArgs e)
        {
            // Resets every label to White, not to its designer colour, before highlighting the
            // clicked one.
            foreach (Control ct in groupBoxNumber.Controls)
                ct.BackColor = System.Drawing.Color.White;
            Label l = (Label)sender;
            _DefaultNumber = Convert.ToInt32(l.Text);
            l.BackColor = System.Drawing.Color.Yellow;
            // Setting DialogResult closes a form shown with ShowDialog, so a single click both
            // picks and confirms.
            this.DialogResult = DialogResult.OK;
        }

        public int Number
        {
            get { return _DefaultNumber; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Label texts, positions and sizes come from the resource file through ApplyResources. The
        /// Load handler is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGetNumber));
            this.groupBoxNumber = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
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
            this.lblTable = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNumber
            // 
            resources.ApplyResources(this.groupBoxNumber, "groupBoxNumber");
            this.groupBoxNumber.Controls.Add(this.label8);
            this.groupBoxNumber.Controls.Add(this.label9);
            this.groupBoxNumber.Controls.Add(this.label10);
            this.groupBoxNumber.Controls.Add(this.label11);
            this.groupBoxNumber.Controls.Add(this.label12);
            this.groupBoxNumber.Controls.Add(this.label3);
            this.groupBoxNumber.Controls.Add(this.label4);
            this.groupBoxNumber.Controls.Add(this.label5);
            this.groupBoxNumber.Controls.Add(this.label6);
            this.groupBoxNumber.Controls.Add(this.label7);
            this.groupBoxNumber.Controls.Add(this.PartySize0);
            this.groupBoxNumber.Controls.Add(this.PartySize9);
            this.groupBoxNumber.Controls.Add(this.PartySize8);
            this.groupBoxNumber.Controls.Add(this.PartySize7);
            this.groupBoxNumber.Controls.Add(this.PartySize6);
            this.groupBoxNumber.Controls.Add(this.PartySize5);
            this.groupBoxNumber.Controls.Add(this.PartySize4);
            this.groupBoxNumber.Controls.Add(this.PartySize3);
            this.groupBoxNumber.Controls.Add(this.PartySize2);
            this.groupBoxNumber.Controls.Add(this.PartySize1);
            this.groupBoxNumber.Name = "groupBoxNumber";
            this.groupBoxNumber.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Red;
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
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label12.Name = "label12";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Name = "label4";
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
            this.label7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Name = "label7";
            // 
            // PartySize0
            // 
            resources.ApplyResources(this.PartySize0, "PartySize0");
            this.PartySize0.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize0.Name = "PartySize0";
            // 
            // PartySize9
            // 
            resources.ApplyResources(this.PartySize9, "PartySize9");
            this.PartySize9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize9.Name = "PartySize9";
            // 
            // PartySize8
            // 
            resources.ApplyResources(this.PartySize8, "PartySize8");
            this.PartySize8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize8.Name = "PartySize8";
            // 
            // PartySize7
            // 
            resources.ApplyResources(this.PartySize7, "PartySize7");
            this.PartySize7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize7.Name = "PartySize7";
            // 
            // PartySize6
            // 
            resources.ApplyResources(this.PartySize6, "PartySize6");
            this.PartySize6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize6.Name = "PartySize6";
            // 
            // PartySize5
            // 
            resources.ApplyResources(this.PartySize5, "PartySize5");
            this.PartySize5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize5.Name = "PartySize5";
            // 
            // PartySize4
            // 
            resources.ApplyResources(this.PartySize4, "PartySize4");
            this.PartySize4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize4.Name = "PartySize4";
            // 
            // PartySize3
            // 
            resources.ApplyResources(this.PartySize3, "PartySize3");
            this.PartySize3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize3.Name = "PartySize3";
            // 
            // PartySize2
            // 
            resources.ApplyResources(this.PartySize2, "PartySize2");
            this.PartySize2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize2.Name = "PartySize2";
            // 
            // PartySize1
            // 
            resources.ApplyResources(this.PartySize1, "PartySize1");
            this.PartySize1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PartySize1.Name = "PartySize1";
            // 
            // lblTable
            // 
            resources.ApplyResources(this.lblTable, "lblTable");
            this.lblTable.Name = "lblTable";
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmGetNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblTable);
            this.Controls.Add(this.groupBoxNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmGetNumber";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmGetNumber_Load);
            this.groupBoxNumber.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
