/*
 * Full-screen, borderless form that lists the report entries a user's roles allow, split across
 * two side-by-side panels, and lets the user pick which database those reports run against. The
 * constructor fills the database combo box from a fixed "value,display" list while the IsInit flag
 * holds back any rebuilding. Load then builds the report tiles and starts deleting training data
 * on a background thread. A change of combo selection rebuilds every tile so each ReportItem
 * carries the new database value, and resizing re-splits the width between the two group boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Threading;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public class ReportPanel : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlReportItems1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel pnlReportItems2;
        private System.Windows.Forms.ComboBox cmbDataBase;
        private System.Windows.Forms.Label lblDataBase;
        private System.Windows.Forms.Button btnSalesDay;
        private System.Windows.Forms.Button btnProductSalesDetail;
        private System.ComponentModel.IContainer components = null;

        private string _UserID = string.Empty;
        /// <summary>
        /// True until the constructor finishes. Binding the combo box's DataSource raises
        /// SelectedIndexChanged, and this flag makes loadReportItems ignore that early call.
        /// </summary>
        bool IsInit = true;
        public ReportPanel(string UserID)
        {
            _UserID = UserID;
            InitializeComponent();
            this.Resize += new EventHandler(ReportPanel_Resize);
            
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("DValue", typeof(string)));
            dt.Columns.Add(new DataColumn("DKey", typeof(string)));

            // Entries are separated by ';' and each holds "value,display". An entry that doesn't
            // split into exactly two parts is dropped. The value goes to DValue (the ValueMember)
            // and the display text to DKey (the DisplayMember).
            string DataBases = "IntelliConsole,后台;ValnoLor,前台";

            string[] DB = DataBases.Split(';');
            foreach (string value in DB)
            {
                string[] strs = value.Split(',');
                if (strs.Length == 2)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = strs[0];
                    dr[1] = strs[1];
                    dt.Rows.Add(dr);
                }
            }
            cmbDataBase.DataSource = dt;
            cmbDataBase.DisplayMember = "DKey";
            cmbDataBase.ValueMember = "DValue";

            IsInit = false;
        }

        private void mcSubFormReport_Load(object sender, EventArgs e)
        {
            cmbDataBase.Focus();
            loadReportItems();
            cmbDataBase.Focus();
            // Runs the training-data procedure on a separate thread so the form stays responsive;
            // Load does not wait for it.
            new Thread(DeleteTrainingData).Start();
        }

        private void CalcInventory()
        {
            string connstr = App.ConsoleTerminal.ConnectionString.Replace("IntelliConsole", "IntelliInventory");
            SqlServer sqlserver = new SqlServer(connstr);
            if (sqlserver.IsConn())
            {
                sqlserver.CmdText = "[dbo].[CalculateInventory]";
                sqlserver.Param("@FromDateTime", DateTime.Now.AddYears(-100));
                sqlserver.Execute();
            }
            sqlserver.Dispose();
        }

        /// <summary>
        /// Executes the training-data deletion procedure on the console connection, but only when a
        /// connection can be opened; it is called from the worker thread started in Load.
        /// </summary>
        private void DeleteTrainingData()
        {
            SqlServer sqlserver = new SqlServer(App.ConsoleTerminal.ConnectionString);
            if (sqlserver.IsConn())
            {
                sqlserver.CmdText = "[dbo].[spSetup_DeleteTrainingData]";
                sqlserver.Execute();
            }
            sqlserver.Dispose();
        }

        /// <summary>
        /// Rebuilds both panels from scratch: every ReportItem the user's roles allow becomes a
        /// ucReportItem tile stamped with the user id and the selected database value. Items with
        /// PanelID 1 go to the first panel and 2 to the second; any other PanelID is not shown.
        /// </summary>
        private void loadReportItems()
        {
            if (IsInit)
                return;
            pnlReportItems1.Controls.Clear();
            pnlReportItems2.Controls.Clear();

            // _UserID must parse as an integer; Convert.ToInt32 throws otherwise.
            User user = User.Get(Convert.ToInt32(_UserID));
            List<ReportItem> items = ReportItem.GetAllByRole(user.Roles);
            ucReportItem control = null;

            int left = 10;

            int top1 = 0; //1号面板
            int top2 = 0; //2号面板

            for (int i = 0; i < items.Count; i++)
            {
                items[i].Userid = _UserID;

                // With no selection yet, the same database value listed first in the constructor
                // is used.
                items[i].DataBase = (cmbDataBase.SelectedValue == null) ? "IntelliConsole" : cmbDataBase.SelectedValue.ToString();

                control = new ucReportItem(items[i]);
                control.Left = left;
                // Tiles in both panels take their width from the first panel, minus 50.
                control.Width = pnlReportItems1.Width - 50;
                if (items[i].PanelID == 1)
                {
                    // Tiles stack by count within their own panel: with a tile height of 70, the
                    // first three land at Top 0, 70 and 140.
                    control.Top = control.Height * top1;
                    control.SetLogo(Application.StartupPath + @"\Image\statistics_64.png");
                    pnlReportItems1.Controls.Add(control);
                    top1++;
                }
                else if (items[i].PanelID == 2)
                {
                    control.Top = control.Height * top2;
                    control.SetLogo(Application.StartupPath + @"\Image\diagram_64.png");
                    pnlReportItems2.Controls.Add(control);
                    top2++;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown modally with ShowDialog.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Splits the form width in half. At Width 1024, groupBox1 starts at 20 with width 502, and
        /// groupBox2 starts at 522 with the same width. The close button is pinned 10 pixels from
        /// the right edge at y = 4.
        /// </summary>
        private void ReportPanel_Resize(object sender, EventArgs e)
        {
            int left = 20;
            this.groupBox1.Left = left;
            this.groupBox1.Width = this.Width / 2 - 10;

            this.groupBox2.Left = this.groupBox1.Left + this.groupBox1.Width;
            this.groupBox2.Width = this.groupBox1.Width;

            this.btnClose.Location = new Point(this.Width - this.btnClose.Width - 10, 4);
        }

        private void cmbDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadReportItems();
        }

        private void btnSalesDay_Click(object sender, EventArgs e)
        {
            // Opens the daily sales query only when the current user has View permission under
            // this exact permission name; otherwise an error message is shown.
            if (CheckPermission("ReprotSalesByDay"))
            {
                FormReportQuery FormReportQuery1 = new FormReportQuery();
                FormReportQuery1.ShowDialog();
            }
            else
            {
                App.POSError("没有权限");
            }
        }

        /// <summary>
        /// Returns App.HasPermission's answer for the View permission type.
        /// </summary>
        private bool CheckPermission(string PermissionName)
        {
            if (App.HasPermission(PermissionName, PermissionType.View) == false)
            {
                return false;
            }
            return true;
        }

        private void btnProductSalesDetail_Click(object sender, EventArgs e)
        {
            FormProductQuery FormProductQuery1 = new FormProductQuery();
            FormProductQuery1.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlReportItems1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlReportItems2 = new System.Windows.Forms.Panel();
            this.cmbDataBase = new System.Windows.Forms.ComboBox();
            this.lblDataBase = new System.Windows.Forms.Label();
            this.btnSalesDay = new System.Windows.Forms.Button();
            this.btnProductSalesDetail = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(247, 255, 255);
            this.groupBox1.Controls.Add(this.pnlReportItems1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // pnlReportItems1
            //
            resources.ApplyResources(this.pnlReportItems1, "pnlReportItems1");
            this.pnlReportItems1.BackColor = System.Drawing.Color.FromArgb(247, 255, 255);
            this.pnlReportItems1.Name = "pnlReportItems1";
            //
            // btnClose
            //
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // groupBox2
            //
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(247, 255, 255);
            this.groupBox2.Controls.Add(this.pnlReportItems2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            //
            // pnlReportItems2
            //
            resources.ApplyResources(this.pnlReportItems2, "pnlReportItems2");
            this.pnlReportItems2.BackColor = System.Drawing.Color.FromArgb(247, 255, 255);
            this.pnlReportItems2.Name = "pnlReportItems2";
            //
            // cmbDataBase
            //
            this.cmbDataBase.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDataBase, "cmbDataBase");
            this.cmbDataBase.Name = "cmbDataBase";
            this.cmbDataBase.SelectedIndexChanged += new System.EventHandler(this.cmbDataBase_SelectedIndexChanged);
            //
            // lblDataBase
            //
            resources.ApplyResources(this.lblDataBase, "lblDataBase");
            this.lblDataBase.Name = "lblDataBase";
            //
            // btnSalesDay
            //
            resources.ApplyResources(this.btnSalesDay, "btnSalesDay");
            this.btnSalesDay.Name = "btnSalesDay";
            this.btnSalesDay.UseVisualStyleBackColor = true;
            this.btnSalesDay.Click += new System.EventHandler(this.btnSalesDay_Click);
            //
            // btnProductSalesDetail
            //
            resources.ApplyResources(this.btnProductSalesDetail, "btnProductSalesDetail");
            this.btnProductSalesDetail.Name = "btnProductSalesDetail";
            this.btnProductSalesDetail.UseVisualStyleBackColor = true;
            this.btnProductSalesDetail.Click += new System.EventHandler(this.btnProductSalesDetail_Click);
            //
            // ReportPanel
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnProductSalesDetail);
            this.Controls.Add(this.btnSalesDay);
            this.Controls.Add(this.lblDataBase);
            this.Controls.Add(this.cmbDataBase);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReportPanel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.mcSubFormReport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
