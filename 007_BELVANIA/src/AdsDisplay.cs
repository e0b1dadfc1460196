/*
 * A borderless form for a second screen that shows an ad page in a WebBrowser, full-width when no
 * order is active. While an order is active, it shows the order panel on the left with the ad page
 * narrowed to its right. IsIndex records the current layout, so repeated Display calls neither
 * navigate again nor shrink the browser panel twice. The Load handler creates SalesOrderContainer
 * and adds the browser, so it must run before any Display overload is called.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELVANIA.Forms.Controls;
using BELVANIA.Business;

namespace BELVANIA
{
    public class AdsDisplay : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel pnlOrder;
        private System.Windows.Forms.Panel pnlRight;
        private AdsDisplayPanel SalesOrderContainer = null;
        private System.Windows.Forms.WebBrowser WB = new WebBrowser();
        /// <summary>
        /// Only InitDisplay and the Display overloads change this value.
        /// </summary>
        private int IsIndex = 0; //0-初始，1-首页，2-销售界面

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AdsDisplay()
        {
            InitializeComponent();
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private void POS_Load(object sender, System.EventArgs e)
        {
            // Needs at least two monitors; with only one, index 1 is out of range and Load throws.
            this.Bounds = Screen.AllScreens[1].Bounds;
            this.Location = Screen.AllScreens[1].Bounds.Location;
            SalesOrderContainer = new AdsDisplayPanel();
            pnlOrder.Controls.Add(SalesOrderContainer);
            pnlRight.Controls.Add(WB);
            WB.Dock = DockStyle.Fill;
            WB.ScrollBarsEnabled = false;
            Application.DoEvents();
        }

        public void InitDisplay()
        {
            // Resetting to 0 makes Display() rebuild the full-width layout even if that layout is
            // already current.
            IsIndex = 0;
            this.Display();
        }

        public void Display()
        {
            if (IsIndex != 1)
            {
                IsIndex = 1;
                this.pnlOrder.Visible = false;
                this.pnlRight.Location = pnlOrder.Location;
              // Fills the form minus a 20-pixel margin; for example, a 1024x768 form gives a
              // 1004x748 panel.
              this.pnlRight.Size = new System.Drawing.Size(this.Width - 20, this.Height - 20);
                WB.Navigate(this.GetIndexHtml());
                this.pnlRight.Refresh();
                WB.Refresh();
            }
        }

        public void Display(SalesOrder currentOrder)
        {
            if (currentOrder != null)
            {
                try
                {
                    // Any exception while filling the order panel is swallowed, so the layout
                    // switch below still runs.
                    SalesOrderContainer.SetSalesOrder(currentOrder);
                }
                catch
                {

                }
                if (IsIndex != 2)
                {
                    IsIndex = 2;
                    this.pnlOrder.Visible = true;
                    // The width is reduced from its current value, so this runs only on entering
                    // state 2. For example, 1004 minus (450 + 10) gives 544. The new left edge is
                    // 450 + 12 + 10 = 472.
                    this.pnlRight.Width -= this.pnlOrder.Width + 10;
                    this.pnlRight.Location = new System.Drawing.Point(this.pnlOrder.Width + this.pnlOrder.Left + 10, this.pnlOrder.Top);
                    this.pnlRight.Refresh();
                    WB.Navigate(this.GetRightHtml());
                    WB.Refresh();
                }
            }
            else
            {
                // A null order returns the screen to the ad-only layout.
                Display();
            }
        }

        /// <summary>
        /// Only refreshes the panel contents with settlements and change; the layout is not
        /// switched, so an earlier Display(SalesOrder) has to set up the sales layout.
        /// </summary>
        public void Display(SalesOrder currentOrder, List<Settlement> Settlements, decimal Change)
        {
            if (currentOrder != null)
            {
                try
                {
                    SalesOrderContainer.SetSalesOrder(currentOrder, Settlements, Change);
                }
                catch { }
            }
        }

        private String GetIndexHtml()
        {
            // Looks in the Ad folder beside the executable, trying Index.htm, then Index.html,
            // then AdsRightImage.jpg, and returns an empty string if none exists.
            string path = string.Format("{0}\\Ad\\Index.htm", Application.StartupPath);
            if (System.IO.File.Exists(path)) return path;
            string path2 = string.Format("{0}\\Ad\\Index.html", Application.StartupPath);
            if (System.IO.File.Exists(path2)) return path2;
            string path3 = string.Format("{0}\\Ad\\AdsRightImage.jpg", Application.StartupPath);
            if (System.IO.File.Exists(path3)) return path3;
            return string.Empty;
        }

        private String GetRightHtml()
        {
            string path = string.Format("{0}\\Ad\\Right.htm", Application.StartupPath);
            if (System.IO.File.Exists(path)) return path;
            string path2 = string.Format("{0}\\Ad\\Right.html", Application.StartupPath);
            if (System.IO.File.Exists(path2)) return path2;
            // With no Right page present, the side area shows the same content as the index view.
            return this.GetIndexHtml();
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOrder = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel(); 
            this.SuspendLayout();
            // 
            // pnlOrder 
            // 
            this.pnlOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlOrder.BackColor = System.Drawing.Color.White;
            this.pnlOrder.Location = new System.Drawing.Point(12, 12);
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(450, 154);
            this.pnlOrder.TabIndex = 1;
            // 
            // pnlRight
            // 
            this.pnlRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlRight.Location = new System.Drawing.Point(481, 12);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(245, 154);
            this.pnlRight.TabIndex = 5;
            // 
            // AdsDisplay
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            base.AutoSize = true;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(738, 178);
            this.Controls.Add(this.pnlOrder);
            this.Controls.Add(this.pnlRight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AdsDisplay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.POS_Load);
            this.ResumeLayout(false);

        }
    }
}
