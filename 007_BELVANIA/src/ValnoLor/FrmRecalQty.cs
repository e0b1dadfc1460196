/*
 * A borderless dialog that picks a quantity between 0 and a maximum passed in with the item name.
 * The quantity comes either from a grid of quick-pick labels, where only values up to the maximum
 * are enabled, or from a keypad. The keypad builds digits in a text box and confirms with Enter,
 * or picks the maximum with All. Typed input is checked by App.CheckNumber and clamped to the
 * maximum. Whichever path ends the dialog with OK leaves the choice in the public Number field for
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.ValnoLor
{
    public class FrmRecalQty : Form
    {
        private GroupBox gbQty;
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
        /// Public result read by the caller after the dialog returns OK. It stays 0 until a choice
        /// is made.
        /// </summary>
        public int Number = 0;
        /// <summary>
        /// Upper bound for both the quick-pick labels and typed entry. It is 0 with the
        /// parameterless constructor.
        /// </summary>
        private int maxqty = 0;
        private Label lblMsg;
        private Label label12;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private GroupBox gbOther;
        private Label other0;
        private Label other9;
        private Label other8;
        private Label other7;
        private Label other6;
        private Label other5;
        private Label other4;
        private Label other3;
        private Label other2;
        private Label other1;
        private Label otherEnter;
        private Label otherDel;
        private System.Windows.Forms.TextBox txtRecalQty;
        private System.Windows.Forms.Label otherAll;
        private System.ComponentModel.IContainer components = null;

        public FrmRecalQty()
        {
            InitializeComponent();
        }

        public FrmRecalQty(string ItemName,int MaxQty)
        {
            InitializeComponent();
            lblTable.Text = ItemName;
            maxqty = MaxQty;
        }

        private void FrmAycePartySize_Load(object sender, EventArgs e)
        {
            // Every control in gbQty must carry integer text. Example: with maxqty 4, labels 0 to
            // 4 are clickable and 5 and up are disabled.
            foreach (Control c in gbQty.Controls)
            {
                int tag = Convert.ToInt32(c.Text);
                if (tag <= maxqty)
                {
                    c.Click += new System.EventHandler(ctl_Click);
                    c.Enabled = true;
                }
                else c.Enabled = false;
            }
            // Every control in gbOther gets the keypad handler, including the text box.
            foreach (Control c in gbOther.Controls)
            {
                c.Click += new System.EventHandler(Other_Click);
            }
        }
        private void ctl_Click(object sender, EventArgs e)
        {
            foreach (Control ct in gbQty.Controls)
            {
                ct.BackColor = System.Drawing.Color.White; 
            }
            Label l = (Label)sender;
            Number = Convert.ToInt32(l.Text);
            l.BackColor = System.Drawing.Color.Yellow;
            this.DialogResult = DialogResult.OK;
        }
        private void Other_Click(object sender, EventArgs e)
        {
            try
            {
                // For the text box, this cast throws, and the empty catch below absorbs it, so
                // clicking the box does nothing here.
                Label l = (Label)sender;
                // Strips the five-character "other" prefix from the control name, so "other7"
                // gives "7" and "otherEnter" gives "Enter".
                string tag = l.Name.Remove(0, 5);
                if (Char.IsNumber(tag, 0))
                {
                    txtRecalQty.Text += tag;
                }
                else if (tag.Equals("Enter", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The leading "0" lets an empty box parse as 0: "" becomes "0", and "12"
                    // becomes "012", which is 12.
                    Number = Convert.ToInt32("0" + txtRecalQty.Text);
                    this.DialogResult = DialogResult.OK;
                }
                else if (tag.Equals("All", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Returns the full maximum without reading the text box.
                    Number = maxqty;
                    this.DialogResult = DialogResult.OK;
                }
                else if (tag.Equals("Del", StringComparison.CurrentCultureIgnoreCase))
                {
                    tag = txtRecalQty.Text;
                    // Drops the last character. A box holding one character or none ends up empty.
                    if (tag.Length > 1)
                        txtRecalQty.Text = txtRecalQty.Text.Substring(0, tag.Length - 1);
                    else txtRecalQty.Text = string.Empty;
                }
            }
            catch { }
        }

        private void txtRecalQty_TextChanged(object sender, EventArgs e)
        {
            string s = txtRecalQty.Text;
            // CheckNumber may rewrite s. When it returns false, the box gets s back and the
            // maximum check is skipped for this change.
            if (!App.CheckNumber(ref s))
            {
                txtRecalQty.Text = s;
                return;
            }
            // Clamp example: with maxqty 10, keying 1 then 2 gives "12", which is more than 10, so
            // the box becomes "10". That assignment raises TextChanged again, but "10" passes.
            if (Convert.ToInt32("0" + s) > maxqty)
                txtRecalQty.Text = maxqty.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRecalQty));
            this.gbQty = new System.Windows.Forms.GroupBox();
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
            this.gbOther = new System.Windows.Forms.GroupBox();
            this.otherAll = new System.Windows.Forms.Label();
            this.txtRecalQty = new System.Windows.Forms.TextBox();
            this.otherEnter = new System.Windows.Forms.Label();
            this.otherDel = new System.Windows.Forms.Label();
            this.other0 = new System.Windows.Forms.Label();
            this.other9 = new System.Windows.Forms.Label();
            this.other8 = new System.Windows.Forms.Label();
            this.other7 = new System.Windows.Forms.Label();
            this.other6 = new System.Windows.Forms.Label();
            this.other5 = new System.Windows.Forms.Label();
            this.other4 = new System.Windows.Forms.Label();
            this.other3 = new System.Windows.Forms.Label();
            this.other2 = new System.Windows.Forms.Label();
            this.other1 = new System.Windows.Forms.Label();
            this.gbQty.SuspendLayout();
            this.gbOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbQty
            // 
            resources.ApplyResources(this.gbQty, "gbQty");
            this.gbQty.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gbQty.Controls.Add(this.label12);
            this.gbQty.Controls.Add(this.label3);
            this.gbQty.Controls.Add(this.label4);
            this.gbQty.Controls.Add(this.label5);
            this.gbQty.Controls.Add(this.label6);
            this.gbQty.Controls.Add(this.label7);
            this.gbQty.Controls.Add(this.PartySize0);
            this.gbQty.Controls.Add(this.PartySize9);
            this.gbQty.Controls.Add(this.PartySize8);
            this.gbQty.Controls.Add(this.PartySize7);
            this.gbQty.Controls.Add(this.PartySize6);
            this.gbQty.Controls.Add(this.PartySize5);
            this.gbQty.Controls.Add(this.PartySize4);
            this.gbQty.Controls.Add(this.PartySize3);
            this.gbQty.Controls.Add(this.PartySize2);
            this.gbQty.Controls.Add(this.PartySize1);
            this.gbQty.Name = "gbQty";
            this.gbQty.TabStop = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // PartySize0
            // 
            this.PartySize0.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize0, "PartySize0");
            this.PartySize0.Name = "PartySize0";
            // 
            // PartySize9
            // 
            this.PartySize9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize9, "PartySize9");
            this.PartySize9.Name = "PartySize9";
            // 
            // PartySize8
            // 
            this.PartySize8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize8, "PartySize8");
            this.PartySize8.Name = "PartySize8";
            // 
            // PartySize7
            // 
            this.PartySize7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize7, "PartySize7");
            this.PartySize7.Name = "PartySize7";
            // 
            // PartySize6
            // 
            this.PartySize6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize6, "PartySize6");
            this.PartySize6.Name = "PartySize6";
            // 
            // PartySize5
            // 
            this.PartySize5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize5, "PartySize5");
            this.PartySize5.Name = "PartySize5";
            // 
            // PartySize4
            // 
            this.PartySize4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize4, "PartySize4");
            this.PartySize4.Name = "PartySize4";
            // 
            // PartySize3
            // 
            this.PartySize3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize3, "PartySize3");
            this.PartySize3.Name = "PartySize3";
            // 
            // PartySize2
            // 
            this.PartySize2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize2, "PartySize2");
            this.PartySize2.Name = "PartySize2";
            // 
            // PartySize1
            // 
            this.PartySize1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.PartySize1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.PartySize1, "PartySize1");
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
            // gbOther
            // 
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gbOther.Controls.Add(this.otherAll);
            this.gbOther.Controls.Add(this.txtRecalQty);
            this.gbOther.Controls.Add(this.otherEnter);
            this.gbOther.Controls.Add(this.otherDel);
            this.gbOther.Controls.Add(this.other0);
            this.gbOther.Controls.Add(this.other9);
            this.gbOther.Controls.Add(this.other8);
            this.gbOther.Controls.Add(this.other7);
            this.gbOther.Controls.Add(this.other6);
            this.gbOther.Controls.Add(this.other5);
            this.gbOther.Controls.Add(this.other4);
            this.gbOther.Controls.Add(this.other3);
            this.gbOther.Controls.Add(this.other2);
            this.gbOther.Controls.Add(this.other1);
            this.gbOther.Name = "gbOther";
            this.gbOther.TabStop = false;
            // 
            // otherAll
            // 
            this.otherAll.BackColor = System.Drawing.SystemColors.HighlightText;
            this.otherAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.otherAll, "otherAll");
            this.otherAll.Name = "otherAll";
            // 
            // txtRecalQty
            // 
            resources.ApplyResources(this.txtRecalQty, "txtRecalQty");
            this.txtRecalQty.Name = "txtRecalQty";
            this.txtRecalQty.TextChanged += new System.EventHandler(this.txtRecalQty_TextChanged);
            // 
            // otherEnter
            // 
            this.otherEnter.BackColor = System.Drawing.Color.White;
            this.otherEnter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.otherEnter, "otherEnter");
            this.otherEnter.Name = "otherEnter";
            // 
            // otherDel
            // 
            this.otherDel.BackColor = System.Drawing.SystemColors.HighlightText;
            this.otherDel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.otherDel, "otherDel");
            this.otherDel.Name = "otherDel";
            // 
            // other0
            // 
            this.other0.BackColor = System.Drawing.Color.White;
            this.other0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other0, "other0");
            this.other0.Name = "other0";
            // 
            // other9
            // 
            this.other9.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other9, "other9");
            this.other9.Name = "other9";
            // 
            // other8
            // 
            this.other8.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other8, "other8");
            this.other8.Name = "other8";
            // 
            // other7
            // 
            this.other7.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other7, "other7");
            this.other7.Name = "other7";
            // 
            // other6
            // 
            this.other6.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other6, "other6");
            this.other6.Name = "other6";
            // 
            // other5
            // 
            this.other5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other5, "other5");
            this.other5.Name = "other5";
            // 
            // other4
            // 
            this.other4.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other4, "other4");
            this.other4.Name = "other4";
            // 
            // other3
            // 
            this.other3.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other3, "other3");
            this.other3.Name = "other3";
            // 
            // other2
            // 
            this.other2.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other2, "other2");
            this.other2.Name = "other2";
            // 
            // other1
            // 
            this.other1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.other1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.other1, "other1");
            this.other1.Name = "other1";
            // 
            // FrmRecalQty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.Controls.Add(this.gbOther);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblTable);
            this.Controls.Add(this.gbQty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmRecalQty";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmAycePartySize_Load);
            this.gbQty.ResumeLayout(false);
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
