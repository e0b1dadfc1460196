/*
 * Shows one row per distinct printer IP with a progress bar and refreshes the rows every second by
 * testing each printer's response time. Load builds the rows from PrinterMapping.GetMappings and
 * merges the names of mappings that share an IP into one label. Each timer tick calls ShowStatus
 * unless a check is already running or exit was requested. ShowStatus tests each IP once, scales
 * every bar to the slowest time and fills it by how much faster that printer was. The isChecking
 * and isexit flags coordinate the tick, the check and the close button, all of which run on the UI
 * thread through DoEvents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using BELVANIA.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;

namespace BELVANIA.PrintEnginee
{
    public class PrinterStatus : Form
    {
        List<PrinterMapping> _Printers = null;
        System.Windows.Forms.Timer tr = new System.Windows.Forms.Timer();
        /// <summary>
        /// Countdown for the close button: up to three rounds of about one second each while a
        /// check is still running.
        /// </summary>
        int i = 3;
        /// <summary>
        /// One bar per distinct IP; ShowStatus only tests mappings whose IP has a bar here.
        /// </summary>
        Dictionary<string, ProgressBar> bars = new Dictionary<string, ProgressBar>();
        /// <summary>
        /// Bar width in pixels and the smallest scale ShowStatus will use.
        /// </summary>
        int Len = 200;
        bool isexit = false;
        bool isChecking = false;
        private Button btnClose;
        private GroupBox gb;
        private Label lblStatus;
        private Label lblIP;
        private Label lblPrinter;

        private System.ComponentModel.IContainer components = null;

        public PrinterStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets isexit so ShowStatus breaks out at its next check, then waits, showing the
        /// countdown on the button, while isChecking stays true; DoEvents lets the running check
        /// move on meanwhile.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.isexit = true;
            this.btnClose.Enabled = false;
            while (this.isChecking && this.i-- > 0)
            {
                this.btnClose.Text = this.i.ToString();
                Thread.Sleep(500);
                Application.DoEvents();
                Thread.Sleep(500);
                Application.DoEvents();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        private void PrinterStatus_Load(object sender, EventArgs e)
        {
            // Each distinct non-empty IP gets a row 40 pixels below the previous one, starting at
            // y 65, with the name at x 30, the IP at 350 and the bar at 550.
            this._Printers = PrinterMapping.GetMappings();
            int t = 40;
            int h = 65;
            Dictionary<string, Label> ips = new Dictionary<string, Label>();
            foreach (PrinterMapping pm in this._Printers)
            {
                if (pm.LogicPrinter.IP.Length > 0)
                {
                    if (!ips.ContainsKey(pm.LogicPrinter.IP))
                    {
                        Label l = new Label();
                        l.AutoSize = true;
                        l.Location = new System.Drawing.Point(30, h);
                        l.Text = pm.LogicPrinter.Name;
                        this.gb.Controls.Add(l);
                        ips.Add(pm.LogicPrinter.IP, l);


                        Label lpip = new Label();
                        lpip.AutoSize = true;
                        lpip.Location = new System.Drawing.Point(350, h);
                        lpip.Text = pm.LogicPrinter.IP;
                        this.gb.Controls.Add(lpip);

                        ProgressBar pb = new ProgressBar();
                        pb.Location = new System.Drawing.Point(550, h);
                        pb.Size = new Size(Len, 25);
                        pb.Maximum = Len;
                        pb.BackColor = Color.Red;
                        this.gb.Controls.Add(pb);
                        this.bars.Add(pm.LogicPrinter.IP, pb);
                        h += t;
                    }
                    else
                    {
                        // A mapping sharing an IP with an earlier one only appends its name to
                        // that row's label.
                        Label pl = ips[pm.LogicPrinter.IP];

                        pl.Text = pl.Text + " " + pm.LogicPrinter.Name;

                    }
                }
            }

            this.tr.Interval = 1000;
            this.tr.Tick += new EventHandler(this.tr_Tick);
            this.tr.Enabled = true;
            this.tr.Start();
        }

        /// <summary>
        /// Skips the tick while a check runs, because the DoEvents calls inside ShowStatus can let
        /// another tick fire in the middle of it.
        /// </summary>
        private void tr_Tick(object sender, EventArgs e)
        {
            if (this.isChecking || isexit)
            {
                Application.DoEvents();
                return;
            }
            this.ShowStatus();

        }

        /// <summary>
        /// pts caches each IP's PringTime, so mappings on the same IP are tested once and copy the
        /// cached time. The scale is the largest time or Len, whichever is bigger, and each bar
        /// shows the scale minus its time. For times 50 and 300 the scale is 300 and the bars show
        /// 250 and 0; a single time of 50 gives a scale of 200 and a bar of 150. A negative time
        /// empties the bar.
        /// </summary>
        private void ShowStatus()
        {
            this.isChecking = true;
            try
            {
                
                long max = 0;
                Dictionary<string, long> pts = new Dictionary<string, long>();
                foreach (PrinterMapping pm in this._Printers)
                {
                    if (this.isexit)
                        break;
                    if (bars.ContainsKey(pm.LogicPrinter.IP))
                    {
                        if (this.isexit)
                            break;
                        if (!pts.ContainsKey(pm.LogicPrinter.IP))
                        {
                            if (this.isexit)
                                break;
                            pm.TestStatus();
                            pts.Add(pm.LogicPrinter.IP, pm.PringTime);
                            if (pm.PringTime > max)
                            {
                                max = pm.PringTime;
                            }
                        }
                        else
                        {
                            pm.PringTime = pts[pm.LogicPrinter.IP];
                        }
                    }
                }
                if (max < Len)
                    max = Len;
                foreach (PrinterMapping pm in _Printers)
                {
                    if (this.isexit)
                        break;
                    if (bars.ContainsKey(pm.LogicPrinter.IP))
                    {
                        if (this.isexit)
                            break;
                        bars[pm.LogicPrinter.IP].Maximum = (int)max;
                        if (pm.PringTime >= 0)
                        {
                            bars[pm.LogicPrinter.IP].Value = (int)(max - pm.PringTime);
                        }
                        else
                        {
                            bars[pm.LogicPrinter.IP].Value = 0;
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch { }
            // Reset after the catch so that a failed check does not block later ticks.
            this.isChecking = false;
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
            this.btnClose = new System.Windows.Forms.Button();
            this.gb = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(764, 19);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 53);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gb
            // 
            this.gb.Controls.Add(this.lblStatus);
            this.gb.Controls.Add(this.lblIP);
            this.gb.Controls.Add(this.lblPrinter);
            this.gb.Location = new System.Drawing.Point(46, 80);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(821, 431);
            this.gb.TabIndex = 1;
            this.gb.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(550, 35);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(55, 13);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "信号强度";
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(350, 35);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(41, 13);
            this.lblIP.TabIndex = 2;
            this.lblIP.Text = "IP地址";
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(30, 35);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(43, 13);
            this.lblPrinter.TabIndex = 0;
            this.lblPrinter.Text = "打印机";
            // 
            // PrinterStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(917, 553);
            this.ControlBox = false;
            this.Controls.Add(this.gb);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "PrinterStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PrinterStatus";
            this.Load += new System.EventHandler(this.PrinterStatus_Load);
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
