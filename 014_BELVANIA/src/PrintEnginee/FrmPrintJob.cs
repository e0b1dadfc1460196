/*
 * Shows the print receipt queue in a grid that a half-second timer refreshes from the stored
 * procedure GetAllPrintReceipts, with buttons that act on the queue and on the printer setup. Each
 * tick merges the fetched rows into the grid in two passes: rows already shown get a fresh status
 * label or are removed, then unseen receipts are appended with a product summary built from the
 * deserialized order. The Print object handed in by the caller is shared: its IsStop flag drives
 * the holiday button, and the config and kitchen tracking buttons only set flags on it. The
 * history and printer check buttons stop the timer while their modal dialogs are open and start it
 * again afterward.
 */
namespace BELVANIA.PrintEnginee
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using BELVANIA.Data;
    using System.Data.SqlClient;
    using System.Drawing.Printing;
    using System.Diagnostics;
    using BELVANIA.ConnectionPool;
    using BELVANIA.Business;

    public class FrmPrintJob : Form
    {
        private DataGridView dataGridViewPrintJob;
        private GroupBox gbJob;
        private Button btnHoliday;
        private Button btnManage;
        private Button btnRestartSpooler;
        private Label lblStatus;
        private Button btnClose;
        private Button btnPrinterConfig;
        /// <summary>
        /// Drives timer_Tick every 500 ms once the form has loaded; the close handler stops it for
        /// good.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Shared with the caller; when null, each tick only clears the grid, and the config and
        /// kitchen tracking handlers write their flags onto it.
        /// </summary>
        private Print _PrintJob = null;
        /// <summary>
        /// Printer mappings whose RestartPrintServiceFilePath decides whether the restart spooler
        /// button is enabled and which mapping gets restarted.
        /// </summary>
        private List<PrinterMapping> _Printers = null;
        private Button Delete;
        private Button btnKitchenTracking;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn ColumnNumber;
        private DataGridViewTextBoxColumn Table;
        private DataGridViewTextBoxColumn Order;
        private DataGridViewTextBoxColumn ColumnProduct;
        private DataGridViewTextBoxColumn Printer;
        private DataGridViewTextBoxColumn PrintType;
        private DataGridViewTextBoxColumn Time;
        private DataGridViewTextBoxColumn Status;
        private Button btnPrinterCheck;

        private System.ComponentModel.IContainer components = null;

        public FrmPrintJob()
        {
            this.InitializeComponent();
            Language.Set(this); 
            // Holiday stays disabled until the first tick reads IsStop from the shared job.
            this.btnHoliday.Enabled = false;
            this.lblStatus.Text = string.Empty;
        }
        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the shared job and
        /// printer list are stored.
        /// </summary>
        public FrmPrintJob(Print PrintJob, List<PrinterMapping> Printers)
            : this()
        {
            this._PrintJob = PrintJob;
            this._Printers = Printers;
        }
        private void FrmPrintJob_Load(object sender, EventArgs e)
        {
            this.timer.Interval = 500;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.timer.Enabled = true;
            this.timer.Start();
            // Delete stays off until a click on the grid finds a current row.
            this.Delete.Enabled = false;
            this.btnRestartSpooler.Enabled = false;
            if (this._Printers != null && this._Printers.Count > 0)
            {
                foreach (PrinterMapping p in this._Printers)
                {
                    // The button is enabled as soon as one mapping has a restart path longer than
                    // one character, and the loop stops at that first match.
                    if (p.LogicPrinter.RestartPrintServiceFilePath.Length > 1)
                    {
                        this.btnRestartSpooler.Enabled = true;
                        break;
                    }
                }
            }
            dataGridViewPrintJob.Click += new EventHandler(this.dataGridViewPrintJob_Click);
        }
        /// <summary>
        /// Enables Delete only while the grid has a current row.
        /// </summary>
        void dataGridViewPrintJob_Click(object sender, EventArgs e)
        {
            if (dataGridViewPrintJob.CurrentRow != null)
            {
                this.Delete.Enabled = true;
            }
            else
            {
                this.Delete.Enabled = false;
            }
        }
        /// <summary>
        /// Re-reads every receipt on each tick and merges the result into the grid in two passes:
        /// the first refreshes or removes rows already shown, the second appends receipts the first
        /// pass did not match.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (this._PrintJob != null)
            {
                // Holiday is available only while the shared job is not stopped.
                this.btnHoliday.Enabled = !this._PrintJob.IsStop;
                BELVANIA.Data.SqlServer DB;
                SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
                // If the pool returns no connection, the tick logs the error and leaves the grid
                // as it is.
                if (conn == null)
                {
                    Utility.WriteErrorLog("Get SqlConnection error...", "PrintToReceiptNewStyle");
                    return;
                }

                DB = new BELVANIA.Data.SqlServer();
                // The query runs on a separately fetched pooled connection, and DB is disposed as
                // soon as the table has been read.
                DB.Connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
                DB.CmdText = "[dbo].[GetAllPrintReceipts]";
                DataTable dt = DB.GetTable();
                DB.Dispose();
                // Labels indexed by the Status column: 0 and 1 are the states that can still age,
                // 4 is what Delete writes, and 5 and 6 are set locally by the age check below.
                string[] statusName = new string[] { "等待中", "打印中", "已删除", "已打印", "打印错误","打印超时","已过期"};

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Newest receipt first, so new rows are appended to the grid in descending ID
                    // order.
                    DataRow[] rows = dt.Select("", "PrintReceiptID DESC");

                    // Holds indexes into rows, not receipt IDs, for receipts that already have a
                    // grid row, so the second pass skips them.
                    List<int> exists = new List<int>();
                    try
                    {
                        for (int i = 0; i < this.dataGridViewPrintJob.Rows.Count; i++)
                        {
                            // Column 0 holds PrintReceiptID; id is set to zero on a match so the
                            // check after the inner loop can tell a matched row from one that is
                            // no longer returned.
                            long id = Convert.ToInt64(this.dataGridViewPrintJob.Rows[i].Cells[0].Value);
                            for (int r = 0; r < rows.Length; r++)
                            {
                                if (Convert.ToInt64(rows[r]["PrintReceiptID"]) == id)
                                {
                                    exists.Add(r);
                                    id = 0;
                                    int status = Convert.ToInt32(rows[r]["Status"]);
                                    DateTime dtr = Convert.ToDateTime(rows[r]["CreatedTime"]);
                                    //10分钟 超时
                                    if (status < 2)
                                    {
                                        // Only statuses 0 and 1 age: a status 0 receipt created 12
                                        // minutes ago shows label 5, one created 45 minutes ago
                                        // shows label 6, and a status 3 receipt keeps its label
                                        // whatever its age.
                                        if ((DateTime.Now - dtr).TotalMinutes > 30)
                                        {
                                            status = 6;
                                        }
                                        else if ((DateTime.Now - dtr).TotalMinutes > 10)
                                        {
                                            status = 5;
                                        }
                                    }
                                    string sn = statusName[status];
                                    // Cell 8 is the Status column.
                                    this.dataGridViewPrintJob.Rows[i].Cells[8].Value = sn;
                                    break;
                                }
                            }
                            // A grid row whose ID was not in this tick's result is removed, and i
                            // steps back so the row that shifted into its slot is examined next.
                            if (id > 0)
                            {
                                this.dataGridViewPrintJob.Rows.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                    catch(Exception ex) 
                    {
                        // An exception ends this pass partway; the append pass still runs and
                        // skips only the indexes collected so far.
                        Utility.WriteLog(ex.Message, "ShowPrintJob.timer_Tick.dataGridViewPrintJob");
                    }

                    
                    try
                    {
                        if (this.dataGridViewPrintJob != null && this.dataGridViewPrintJob.Columns != null && this.dataGridViewPrintJob.Columns.Count > 0)
                        {

                            // Appends every fetched receipt not matched above, keeping the
                            // newest-first order of rows.
                            for (int r = 0; r < rows.Length; r++)
                            {
                                if (exists.Contains(r))
                                    continue;
                                string num = rows[r]["SalesOrderID"].ToString();

                                // Order numbers longer than 15 characters are cut to the 7
                                // characters starting at index 8, so a 20-character ID keeps
                                // characters 8 through 14.
                                if (num.Length > 15)
                                    num = num.Substring(8, 7);

                                string order = string.Format("{0}", rows[r]["OrderContext"]);
                                string pn = string.Empty;

                                // Any failure while deserializing or walking the order is
                                // swallowed, and the row is still added with whatever summary had
                                // been built by then.
                                try
                                {
                                    // A context of 10 characters or fewer is not deserialized,
                                    // which leaves the product column empty.
                                    if (order.Length > 10)
                                    {
                                        SalesOrder so = Cache.Desrialize<SalesOrder>(order);
                                        // pc is decremented after each item and the loop breaks
                                        // once it drops below zero, so at most six items are
                                        // listed.
                                        int pc = 5;
                                        foreach (SalesOrderItem item in so.Items)
                                        {
                                            // Summary markers: a space before each item, * before
                                            // each combo selection, # before each modifier, @
                                            // before each option name.
                                            pn += " " + item.ProductName;
                                            if (item.ComboSelectionItems != null && item.ComboSelectionItems.Count > 0)
                                            {
                                                foreach (SalesOrderItem csi in item.ComboSelectionItems)
                                                {
                                                    pn += "*" + csi.ProductName;
                                                    if (csi.Options != null && csi.Options.Count > 0)
                                                    {
                                                        foreach (OptionItem oi in csi.Options)
                                                        {
                                                            pn += "@" + oi.OptionItemName;
                                                        }
                                                    }
                                                }
                                            }
                                            if (item.ModifierItems != null && item.ModifierItems.Count > 0)
                                            {
                                                foreach (SalesOrderItem mi in item.ModifierItems)
                                                {
                                                    pn += "#" + mi.ProductName;
                                                }
                                            }
                                            if (item.Options != null && item.Options.Count > 0)
                                            {
                                                foreach (OptionItem oi in item.Options)
                                                {
                                                    pn += "@" + oi.OptionItemName;
                                                }
                                            }
                                            if ((--pc) < 0)
                                                break;
                                        }
                                    }
                                }
                                catch
                                {

                                }
                                // Same age rule as the first pass, applied to the new row.
                                int status = Convert.ToInt32(rows[r]["Status"]);
                                DateTime dtr = Convert.ToDateTime(rows[r]["CreatedTime"]);
                                //10分钟 超时
                                if (status < 2)
                                {
                                    if ((DateTime.Now - dtr).TotalMinutes > 30)
                                    {
                                        status = 6;
                                    }
                                    else if ((DateTime.Now - dtr).TotalMinutes > 10)
                                    {
                                        status = 5;
                                    }
                                }
                                string sn = statusName[status];
                                // Values follow the column order ID, Number, Table, Order,
                                // Product, Printer, Type, Time, Status; PrintNumber is left-padded
                                // with zeros to five characters, so 42 shows as 00042.
                                this.dataGridViewPrintJob.Rows.Add(
                                    new object[] { 
                                    rows[r]["PrintReceiptID"],
                                    string.Format("{0}",rows[r]["PrintNumber"]).PadLeft(5,'0'), 
                                    rows[r]["TableName"],
                                    num, 
                                    pn,
                                    rows[r]["PrinterName"], 
                                    rows[r]["ReceiptTypeDesc"],
                                    dtr,
                                    sn   
                                });
                            }
                        }
                    }
                    catch(Exception ex) 
                    {
                        // An error here is logged and stops appending the remaining receipts for
                        // this tick.
                        Utility.WriteLog(ex.Message, "ShowPrintJob.timer_Tick.PrintData");
                    }
                    


                }
                else
                {
                    // A null or empty result clears every row.
                    this.dataGridViewPrintJob.Rows.Clear();
                }
            }
            else
            {
                // Without a shared print job nothing is queried and the grid is cleared.
                this.dataGridViewPrintJob.Rows.Clear();
            }
        }
        /// <summary>
        /// Opens the holiday dialog modally; the timer is not stopped here.
        /// </summary>
        private void btnHoliday_Click(object sender, EventArgs e)
        {
            FrmHolidays hs = new FrmHolidays();
            hs.ShowDialog();
        }
        /// <summary>
        /// Wired to btnManage; polling is paused while the history dialog is open and resumes when
        /// it closes.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                this.timer.Stop();
                this.timer.Enabled = false;

                FrmManageJob mj = new FrmManageJob();
                mj.ShowDialog();

                this.timer.Start();
                this.timer.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// Kills MobilePrint, restarts the spooler through the first mapping with a non-empty
        /// restart path, and then starts MobilePrint again. The UI thread is blocked by Sleep calls
        /// between DoEvents for about one second before the restart and three seconds after it.
        /// With the default 13-character text, c is 16, so the label gains three dots.
        /// </summary>
        private void btnRestartSpooler_Click(object sender, EventArgs e)
        {
            if (this._Printers != null && this._Printers.Count > 0)
            {
                this.StopMobilePrint();

                string Restartingtext = Language.Get("Restarting", "Restarting...");
                this.lblStatus.Text = Restartingtext;
                Application.DoEvents();
                Thread.Sleep(1000);
                int c = Restartingtext.Length + 3;
                foreach (PrinterMapping p in this._Printers)
                {
                    if (p.LogicPrinter.RestartPrintServiceFilePath.Length > 0)
                    {
                        this.lblStatus.Text = Restartingtext.PadRight(c, '.');
                        c += 3;
                        p.RestartSpooler();
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        break;
                    }
                }
                this.lblStatus.Text = string.Empty;
                // MobilePrint is started again even when no mapping had a restart path.
                StartMobilePrint();
            }
        }

        /// <summary>
        /// Stops polling before setting DialogResult, which closes the form when it is shown
        /// modally.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            this.timer.Enabled = false;
            this.btnClose.Enabled = false;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
         }

        /// <summary>
        /// Only sets IsConfig on the shared job; the form itself stays open.
        /// </summary>
        private void btnPrinterConfig_Click(object sender, EventArgs e)
        {
            this._PrintJob.IsConfig = true;
        }

        /// <summary>
        /// Marks the selected receipt as status 4 in PrintReceipts rather than deleting it. The
        /// grid row stays, and the next tick shows label 4 for it. Delete remains disabled until
        /// the grid is clicked again.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (dataGridViewPrintJob.CurrentRow == null)
            {
                return;
            }
            this.Delete.Enabled = false;

            //update database
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn == null)
            {
                Utility.WriteErrorLog("Get SqlConnection error...", "UpdatePrintedStatus");
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("Update [dbo].[PrintReceipts] set [Status]=4 " +
                " where [PrintReceiptID]=@PrintReceiptID "
                );
            BELVANIA.Data.SqlServer DB = new BELVANIA.Data.SqlServer();
            DB.Connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
          
            DB.CmdText = sb.ToString();
            // Cell 0 holds the receipt ID, converted to Int32 for the parameter.
            DB.Param("@PrintReceiptID",Convert.ToInt32( dataGridViewPrintJob.CurrentRow.Cells[0].Value));
            DB.Execute();       
            DB.Dispose();
        }

        /// <summary>
        /// Sets the kitchen tracking flag on the shared job and closes the form without setting
        /// DialogResult.
        /// </summary>
        private void btnKitchenTracking_Click(object sender, EventArgs e)
        {
            this._PrintJob.IsKitchecnTracking = true;
            this.Close();
        }

        /// <summary>
        /// Pauses polling while the printer status dialog runs its own one-second checks.
        /// </summary>
        private void btnPrinterCheck_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
            this.timer.Enabled = false;

            PrinterStatus ps = new PrinterStatus();
            ps.ShowDialog();

            this.timer.Start();
            this.timer.Enabled = true;
        }

        /// <summary>
        /// Kills every process named MobilePrint and queries again until none remain or 100 rounds
        /// have passed; any exception silently ends the attempt.
        /// </summary>
        private void StopMobilePrint()
        {
            try
            {
                int timeout = 0;
                Process[] processes = Process.GetProcessesByName("MobilePrint");
                while (processes.Length > 0 && (timeout++) < 100)
                {
                    for (int i = 0; i < processes.Length; i++)
                    {
                        processes[i].Kill();
                        Application.DoEvents();
                    }
                    processes = Process.GetProcessesByName("MobilePrint");
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Starts MobilePrint.exe from the application's startup folder; a failure to start is
        /// ignored.
        /// </summary>
        private void StartMobilePrint()
        {
            try
            {
                string path = string.Format(@"{0}\MobilePrint.exe", Application.StartupPath);
                Process.Start(path);
            }
            catch
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the grid with nine read-only columns whose order fixes the cell indexes used
        /// above (0 for ID, 8 for Status); the kitchen tracking button is created hidden.
        /// </summary>
        private void InitializeComponent()
        {        
            this.dataGridViewPrintJob = new System.Windows.Forms.DataGridView();
            this.gbJob = new System.Windows.Forms.GroupBox();
            this.btnHoliday = new System.Windows.Forms.Button();
            this.btnManage = new System.Windows.Forms.Button();
            this.btnRestartSpooler = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrinterConfig = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.btnKitchenTracking = new System.Windows.Forms.Button();
            this.btnPrinterCheck = new System.Windows.Forms.Button();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Table = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Printer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrintType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPrintJob)).BeginInit();
            this.gbJob.SuspendLayout();
            this.SuspendLayout();
            this.dataGridViewPrintJob.AllowUserToAddRows = false;
            this.dataGridViewPrintJob.AllowUserToDeleteRows = false;
            this.dataGridViewPrintJob.AllowUserToResizeColumns = false;
            this.dataGridViewPrintJob.AllowUserToResizeRows = false;
            this.dataGridViewPrintJob.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPrintJob.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPrintJob.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.ColumnNumber,
            this.Table,
            this.Order,
            this.ColumnProduct,
            this.Printer,
            this.PrintType,
            this.Time,
            this.Status});
            this.dataGridViewPrintJob.Location = new System.Drawing.Point(6, 22);
            this.dataGridViewPrintJob.Name = "dataGridViewPrintJob";
            this.dataGridViewPrintJob.RowHeadersVisible = false;
            this.dataGridViewPrintJob.RowTemplate.Height = 23;
            this.dataGridViewPrintJob.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPrintJob.Size = new System.Drawing.Size(912, 471);
            this.dataGridViewPrintJob.TabIndex = 0;
           
            // 
            // gbJob
            // 
            this.gbJob.Controls.Add(this.dataGridViewPrintJob);
            this.gbJob.Location = new System.Drawing.Point(12, 13);
            this.gbJob.Name = "gbJob";
            this.gbJob.Size = new System.Drawing.Size(924, 499);
            this.gbJob.TabIndex = 1;
            this.gbJob.TabStop = false;
            this.gbJob.Text = "Printing job";
            // 
            // btnHoliday
            // 
            this.btnHoliday.Location = new System.Drawing.Point(668, 520);
            this.btnHoliday.Name = "btnHoliday";
            this.btnHoliday.Size = new System.Drawing.Size(115, 54);
            this.btnHoliday.TabIndex = 2;
            this.btnHoliday.Text = "节日信息";
            this.btnHoliday.UseVisualStyleBackColor = true;
            this.btnHoliday.Click += new System.EventHandler(this.btnHoliday_Click);
            // 
            // btnManage
            // 
            this.btnManage.Location = new System.Drawing.Point(20, 519);
            this.btnManage.Name = "btnManage";
            this.btnManage.Size = new System.Drawing.Size(115, 54);
            this.btnManage.TabIndex = 3;
            this.btnManage.Text = "查看历史";
            this.btnManage.UseVisualStyleBackColor = true;
            this.btnManage.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnRestartSpooler
            // 
            this.btnRestartSpooler.Location = new System.Drawing.Point(275, 520);
            this.btnRestartSpooler.Name = "btnRestartSpooler";
            this.btnRestartSpooler.Size = new System.Drawing.Size(115, 54);
            this.btnRestartSpooler.TabIndex = 4;
            this.btnRestartSpooler.Text = "RestartSpooler";
            this.btnRestartSpooler.UseVisualStyleBackColor = true;
            this.btnRestartSpooler.Click += new System.EventHandler(this.btnRestartSpooler_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(346, 586);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 13);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "status";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(813, 519);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(115, 54);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrinterConfig
            // 
            this.btnPrinterConfig.Location = new System.Drawing.Point(535, 520);
            this.btnPrinterConfig.Name = "btnPrinterConfig";
            this.btnPrinterConfig.Size = new System.Drawing.Size(115, 54);
            this.btnPrinterConfig.TabIndex = 7;
            this.btnPrinterConfig.Text = "Printer Config";
            this.btnPrinterConfig.UseVisualStyleBackColor = true;
            this.btnPrinterConfig.Click += new System.EventHandler(this.btnPrinterConfig_Click);
            // 
            // Delete
            // 
            this.Delete.Location = new System.Drawing.Point(144, 519);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(115, 54);
            this.Delete.TabIndex = 8;
            this.Delete.Text = "Delete";
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += Delete_Click;
            // 
            // btnKitchenTracking
            // 
            this.btnKitchenTracking.Location = new System.Drawing.Point(712, 579);
            this.btnKitchenTracking.Name = "btnKitchenTracking";
            this.btnKitchenTracking.Size = new System.Drawing.Size(115, 54);
            this.btnKitchenTracking.TabIndex = 9;
            this.btnKitchenTracking.Text = "Kitchen Tracking";
            this.btnKitchenTracking.UseVisualStyleBackColor = true;
            this.btnKitchenTracking.Visible = false;
            this.btnKitchenTracking.Click += new System.EventHandler(this.btnKitchenTracking_Click);
            // 
            // btnPrinterCheck
            // 
            this.btnPrinterCheck.Location = new System.Drawing.Point(404, 520);
            this.btnPrinterCheck.Name = "btnPrinterCheck";
            this.btnPrinterCheck.Size = new System.Drawing.Size(115, 54);
            this.btnPrinterCheck.TabIndex = 10;
            this.btnPrinterCheck.Text = "检查打印机";
            this.btnPrinterCheck.UseVisualStyleBackColor = true;
            this.btnPrinterCheck.Click += new System.EventHandler(this.btnPrinterCheck_Click);
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 60;
            // 
            // ColumnNumber
            // 
            this.ColumnNumber.HeaderText = "Number";
            this.ColumnNumber.Name = "ColumnNumber";
            this.ColumnNumber.ReadOnly = true;
            this.ColumnNumber.Width = 60;
            // 
            // Table
            // 
            this.Table.HeaderText = "Table";
            this.Table.Name = "Table";
            this.Table.ReadOnly = true;
            this.Table.Width = 80;
            // 
            // Order
            // 
            this.Order.HeaderText = "Order";
            this.Order.Name = "Order";
            this.Order.ReadOnly = true;
            this.Order.Width = 80;
            // 
            // ColumnProduct
            // 
            this.ColumnProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnProduct.HeaderText = "产品";
            this.ColumnProduct.Name = "ColumnProduct";
            this.ColumnProduct.ReadOnly = true;
            
            // 
            // Printer
            // 
            this.Printer.HeaderText = "Printer";
            this.Printer.Name = "Printer";
            this.Printer.ReadOnly = true;
            this.Printer.Width = 90;
            // 
            // PrintType
            // 
            this.PrintType.HeaderText = "Type";
            this.PrintType.Name = "PrintType";
            this.PrintType.ReadOnly = true;
            this.PrintType.Width = 80;
            // 
            // Time
            // 
            this.Time.HeaderText = "Time";
            this.Time.Name = "Time";
            this.Time.ReadOnly = true;
            this.Time.Width = 120;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 80;
            // 
            // FrmPrintJob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(948, 613);
            this.Controls.Add(this.btnPrinterCheck);
            this.Controls.Add(this.btnKitchenTracking);
            this.Controls.Add(this.Delete);
            this.Controls.Add(this.btnPrinterConfig);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnRestartSpooler);
            this.Controls.Add(this.btnManage);
            this.Controls.Add(this.btnHoliday);
            this.Controls.Add(this.gbJob);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmPrintJob";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmPrintJob";
            this.Load += new System.EventHandler(this.FrmPrintJob_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPrintJob)).EndInit();
            this.gbJob.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
