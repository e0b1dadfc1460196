/*
 * Runs the table-list summary grid on the floor-plan form and several of the form's toolbar
 * handlers. ShowTableListSummary expands each used table into one entry per live sales order and
 * pairs each entry with its loaded order. It then updates the grid in place: rows are matched by
 * their TableID tag and refreshed, rows with no match are removed, and leftover entries are
 * appended; GetTableSummary and GetColorByTableStatus build each row's cells and back colour.
 * Paging shares state across methods: calcPageCount sets the page count, btnUp and btnDown move
 * the current page, and setUpDownButtonStatus sets the arrows and hides rows outside the page.
 * ShowPos and the dialog handlers set ExitFloorPlanStayDateTime to -1 while a modal flow runs and
 * restore it from App.ExitFloorPlanTime afterwards.
 */
using BELVANIA.Business;
using static BELVANIA.Language;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.FloorPlan;
using System.Collections.Generic;
using System.Linq;

namespace BELVANIA.ValnoLor
{
    public partial class frmValnoLor : Form
    {
        /// <summary>
        /// Picks the floor-plan background from the user's BackImage number, then image 0, then the
        /// highest existing image from 8 down to 1, and finally shows the user's full name.
        /// </summary>
        private void ShowWaiter()
        {
            try
            {
                // The old image is disposed before it is replaced, so the resources Image.FromFile
                // held for it are released.
                if (this.pnlFloorPlan.BackgroundImage != null)
                {
                    this.pnlFloorPlan.BackgroundImage.Dispose();
                    this.pnlFloorPlan.BackgroundImage = null;
                }

                string imgPath1 = string.Format("{0}\\Image\\BackImage\\{1}.jpg", Application.StartupPath, App.CurrentUser.BackImage);
                string imgPath0 = string.Format("{0}\\Image\\BackImage\\{1}.jpg", Application.StartupPath, 0);

                if (System.IO.File.Exists(imgPath1))
                {
                    // Paths are built with backslashes and converted to the platform separator
                    // only when the file is loaded.
                    this.pnlFloorPlan.BackgroundImage = Image.FromFile(imgPath1.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                }
                else if (System.IO.File.Exists(imgPath0))
                {
                    this.pnlFloorPlan.BackgroundImage = Image.FromFile(imgPath0.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                }
                else
                {
                    int i = 9;
                    // Pre-decrement makes the loop try 8, 7, ... 1 in that order; 9 and 0 are not
                    // tried here.
                    while (--i > 0)
                    {
                        imgPath0 = string.Format("{0}\\Image\\BackImage\\{1}.jpg", Application.StartupPath, i);
                        if (System.IO.File.Exists(imgPath0))
                        {
                            this.pnlFloorPlan.BackgroundImage = Image.FromFile(imgPath0.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            break;
                        }
                    }
                }
                // Reached only if nothing above threw; any exception in the try is caught and
                // discarded, so the name is then left unchanged.
                this.button_WaiterName.Text = App.CurrentUser.FullName;
            }
            catch (Exception ex)
            {
            }
        }
        private void gbControlPanel_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the order screen for App.CurrentTable. The steps run in this order: the floor-plan
        /// expiry is suspended, background processing is stopped, the rollback status is captured,
        /// the printer prompt may show, the table is marked Ordering, and the POS runs. Afterwards
        /// a table with no used-table record has its floor button reset to Ready.
        /// </summary>
        public void ShowPos(UsedTable ut, SalesOrder CurrentSalesOrder)
        {
            this.ExitFloorPlanStayDateTime = -1;
            Utility.WriteLog("Order action is acquiring a lock", "Take Order");
            StopBackgroundProcess("Place Order . Screen");
            Utility.WriteLog("Take order gets the lock", "Take order");
            Utility.WriteLog("Take order action starts", "Take order");
            // Rollback value for the catch block. It is the selected table's status when that
            // status compares at or above Ordering, and Ready in every other case, including when
            // no table is selected.
            TableStaus tableStatus = ((intelliObject.CurrentSelectTable != null) && (intelliObject.CurrentSelectTable.Status >= TableStaus.Ordering)) ? intelliObject.CurrentSelectTable.Status : TableStaus.Ready;
            try
            {
                // The printer setup form appears only when no printer mappings exist and the
                // FlagNonPrinterWarningForOrdering setting, true by default, is on.
                if (((App.POS.PrinterMappings == null) || (App.POS.PrinterMappings.Count == 0)) && AppConfiguration.GetValue("FlagNonPrinterWarningForOrdering", true))
                {
                    App.PopPrinterConfigForm();
                }
                string orderText = (CurrentSalesOrder != null) ? CurrentSalesOrder.Id : "<NoId>";
                Utility.WriteLog("Order " + orderText + "; table " + App.CurrentTable.Id.ToString() + " starts ordering.", "Starting POS");
                if (ut != null)
                {
                    // The table is marked Ordering before the POS opens only when a used-table
                    // record was passed in.
                    App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Ordering, CurrentSalesOrder);
                }
                App.OrderDispatchMode = DispatchMode.None;
                // CurrentSalesOrder is passed by ref, so the catch below saves whatever order
                // ShowPOS left in it. The boolean result is not used.
                if (App.AppPos.ShowPOS(this, ref CurrentSalesOrder))
                {
                }
                try
                {
                    // Reloading the record shows whether the table is still in use after the POS
                    // closes. Errors here are swallowed, so they never reach the outer catch and
                    // its status rollback.
                    UsedTable uct = new UsedTable().Get(App.CurrentTable.Id);
                    if ((uct == null) && (intelliObject.CurrentSelectTable != null))
                    {
                        intelliObject.CurrentSelectTable.Status = TableStaus.Ready;
                    }
                }
                catch
                {
                }
                // The UDP refresh flag is raised after every order session; the style handlers
                // below raise it as well.
                App.MultipleEngine.UDP.IsRefresh = true;
                // When the POS asked to return to login, the form closes with DialogResult.OK.
                if (App.IsExitToLogin)
                {
                    StartBackgroundProcess();
                    base.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // On failure the table goes back to the status captured before the POS opened.
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString(), "ShowPos:");
                if (App.CurrentTable != null)
                {
                    App.AppPos.SaveTableStatus(App.CurrentTable, tableStatus, CurrentSalesOrder);
                }
            }
            finally
            {
                // Pairs with StopBackgroundProcess at the start, so background work resumes
                // whether ordering succeeded or threw.
                StartBackgroundProcess();
                Utility.WriteLog("Order action ends", "Order");
            }
            this.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }


        private void btnInfo_Click(object sender, EventArgs e)
        {
            this.ExitFloorPlanStayDateTime = -1;
            // Uses the form's CurrentSalesOrder member, not any ShowPos parameter. The expiry is
            // restored before the dialog is disposed, and CheckTakeOut runs afterwards.
            BELVANIA.Other.FrmCheckOutList list = new BELVANIA.Other.FrmCheckOutList(CurrentSalesOrder);
            list.ShowDialog(this);
            this.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            list.Dispose();
            CheckTakeOut();
        }

        /// <summary>
        /// Returns false without touching the grid while the panel is hidden. A table with one
        /// order keeps its own record, whatever that order's load returns. A table with several
        /// orders yields one child entry per order, and orders that are null, deleted or settled
        /// are skipped.
        /// </summary>
        public bool ShowTableListSummary(Dictionary<string, UsedTable> UL)
        {
            if (!this.pnlTableListSummary.Visible)
            {
                return false;
            }

            Dictionary<UsedTable, SalesOrder> ULSale = new Dictionary<UsedTable, SalesOrder>();
            object[] rowdata;
            Color dfas;
            foreach (UsedTable ut in UL.Values)
            {
                if (ut.SalesOrderIDs.Count == 1)
                {
                    Terminal tt = App.GetTerminalByNumber(ut.TerminalNumber);
                    string slaveTerminalNumber = tt.Connectable ? ut.TerminalNumber : null;
                    // Orders load through the console terminal's number when that terminal is
                    // connectable; otherwise null is passed.
                    string masterTerminalNumber = App.ConsoleTerminal.Connectable ? App.ConsoleTerminal.TerminalNumber : null;

                    SalesOrder Som = new SalesOrder().GetSalesOrderAndDetailsByID(masterTerminalNumber, ut.SalesOrderID);

                    ULSale.Add(ut, Som);
                }
                else
                {
                    int indexid = 1;
                    foreach (string orderid in ut.SalesOrderIDs)
                    {
                        Terminal tt = App.GetTerminalByNumber(ut.TerminalNumber);
                        string slaveTerminalNumber = tt.Connectable ? ut.TerminalNumber : null;
                        string masterTerminalNumber = App.ConsoleTerminal.Connectable ? App.ConsoleTerminal.TerminalNumber : null;

                        SalesOrder Som = new SalesOrder().GetSalesOrderAndDetailsByID(masterTerminalNumber, orderid);
                        if (Som != null && !Som.FlagBeDeleted && !Som.FlagOrderSettled)
                        {
                            UsedTable utchild;
                            // The child copies table, status, terminal, creation time and printed
                            // flag but carries its own order id. Each order therefore gets its own
                            // row and its own order text.
                            utchild = new UsedTable(ut.TableID, ut.TableStatus, ut.TerminalNumber, orderid);
                            utchild.CreatedDate = ut.CreatedDate;
                            utchild.FlagPrinted = ut.FlagPrinted;
                            // Status override per order: a lock above 0 gives Ordering. Otherwise
                            // a kitchen-sent order whose CheckoutStatus contains ",3;" after
                            // position 0 gives Printed. For example, "1,3;" gives Printed, but a
                            // string starting with ",3;" has index 0 and keeps the parent status.
                            if (Som.LockStatus > 0)
                            {
                                utchild.TableStatus = TableStaus.Ordering;
                            }
                            else if (Som.FlagSentToKitchen)
                            {
                                if (Som.CheckoutStatus.IndexOf(",3;") > 0)
                                {
                                    utchild.TableStatus = TableStaus.Printed;
                                }
                            }
                            ULSale.Add(utchild, Som);
                        }
                        indexid++;
                    }
                }
            }
            // Pages are counted from the entry count, which the grid's row count will equal once
            // both passes finish.
            calcPageCount(ULSale.Count);
            // Holds entries already placed, compared by reference, so two orders on one table fill
            // two rows that share the same Tag.
            List<UsedTable> filledKeys = new List<UsedTable>();
            int i = 0;
            // RowCount is re-read on each pass because rows may be removed inside the loop.
            for (i = 0; i < dataGridViewTableListSummary.RowCount; i++)
            {
                bool flagHad = false;
                // The first key with that TableID not already shown in another row fills the row.
                int rowtableid = Convert.ToInt32(dataGridViewTableListSummary.Rows[i].Tag);
                foreach (UsedTable ut in ULSale.Keys)
                {
                    if (rowtableid == ut.TableID && !filledKeys.Exists(k => ReferenceEquals(k, ut)))
                    {
                        flagHad = true;
                        filledKeys.Add(ut);
                        rowdata = GetTableSummary(ut, ULSale[ut], out dfas);
                        for (int j = 0; j < dataGridViewTableListSummary.ColumnCount; j++)
                        {
                            dataGridViewTableListSummary.Rows[i].Cells[j].Value = rowdata[j];
                        }
                        // A row is painted blue when its table is the currently selected
                        // floor-plan button; otherwise it takes the status colour.
                        if (this.intelliObject.CurrentSelectTable != null &&
                            this.intelliObject.IntelliButtonTable.Exists(d => d.ID == ut.TableID) &&
                            this.intelliObject.CurrentSelectTable.Equals(this.intelliObject.IntelliButtonTable.Find(d => d.ID == ut.TableID)))
                        {
                            dataGridViewTableListSummary.Rows[i].DefaultCellStyle.BackColor = Color.Blue;
                        }
                        else
                        {
                            dataGridViewTableListSummary.Rows[i].DefaultCellStyle.BackColor = dfas;
                        }
                        // Clears selection on the first cell so the grid's selection colour does
                        // not cover the row colour.
                        dataGridViewTableListSummary.Rows[i].Cells[0].Selected = false;
                        break;
                    }
                }
                if (!flagHad)
                {
                    // Stepping i back rechecks the row that slid into this index. For example,
                    // removing row 2 of 5 sets i to 1, and the loop's increment then visits the
                    // former row 3 at index 2.
                    dataGridViewTableListSummary.Rows.RemoveAt(i);
                    i--;
                }
            }
            // Adds rows only for entries with no existing row. The Tag set here is what the update
            // loop above matches on next time.
            foreach (UsedTable ut in ULSale.Keys)
            {
                if (!filledKeys.Exists(k => ReferenceEquals(k, ut)))
                {
                    rowdata = GetTableSummary(ut, ULSale[ut], out dfas);
                    // The count taken before Add is the index the new row receives.
                    int rowid = dataGridViewTableListSummary.Rows.Count;
                    dataGridViewTableListSummary.Rows.Add(rowdata);
                    dataGridViewTableListSummary.Rows[rowid].Height = 45;
                    dataGridViewTableListSummary.Rows[rowid].Tag = ut.TableID;
                    if (this.intelliObject.CurrentSelectTable != null &&
                    this.intelliObject.IntelliButtonTable.Exists(d => d.ID == ut.TableID) &&
                    this.intelliObject.CurrentSelectTable.Equals(this.intelliObject.IntelliButtonTable.Find(d => d.ID == ut.TableID)))
                    {
                        dataGridViewTableListSummary.Rows[rowid].DefaultCellStyle.BackColor = Color.Blue;
                    }
                    else
                    {
                        dataGridViewTableListSummary.Rows[rowid].DefaultCellStyle.BackColor = dfas;
                    }
                    dataGridViewTableListSummary.Rows[rowid].Cells[0].Selected = false;
                    dataGridViewTableListSummary.Rows[rowid].DefaultCellStyle.Font = new Font(this.Font.FontFamily, 14);
                }
            }
            // Applies the page's visibility to rows that were just added or refreshed.
            setUpDownButtonStatus();
            return true;
        }

        /// <summary>
        /// Returns seven cells in grid column order: table name, order text, created time, waiting
        /// time, total, covers and status text. The back colour is returned through cr.
        /// </summary>
        private object[] GetTableSummary(UsedTable ut, SalesOrder RemtingOrder, out Color cr)
        {
            TimeSpan ts = DateTime.Now - ut.CreatedDate;

            string TableNo = App.Tables.Find(d => d.Id == ut.TableID).Name;
            string orderID = ut.SalesOrderID;
            // Ids longer than 15 characters are shortened to the 7 characters starting at index 8.
            if (orderID.Length > 15)
                orderID = orderID.Substring(8, 7);
            string SoTime = ut.CreatedDate.ToShortTimeString();
            // Uses TimeSpan.Hours (0–23) plus zero-padded minutes, so 1 h 5 min shows "1:05".
            string waitingTime = string.Format("{0}:{1}", ts.Hours, ts.Minutes.ToString().PadLeft(2, '0'));
            string Total = "--";
            string covers = "--";

            string tableStatus;
            cr = GetColorByTableStatus(ut.TableStatus, out tableStatus);

            if (RemtingOrder != null)
            {
                // Formatted as currency with the current culture. Total and covers stay "--" when
                // the order failed to load.
                Total = RemtingOrder.ShowTotalReceived.ToString("C2");
                covers = RemtingOrder.NumberOfPeople.ToString();
            }
            return new object[] { TableNo, orderID, SoTime, waitingTime, Total, covers, tableStatus };
        }
        private void dataGridViewTableListSummary_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clears the sort glyph on every column clicked so far, then flips the clicked column's
        /// remembered direction; a first click is ascending. SortMode keeps each column's last
        /// direction: clicking column 2, then 4, then 2 sorts column 2 ascending and then
        /// descending.
        /// </summary>
        private void dataGridViewTableListSummary_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            foreach (int col in SortMode.Keys)
            {
                dataGridViewTableListSummary.Columns[col].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
            }
            int ColumnIndex = e.ColumnIndex;
            int newSortMode = 1;
            if (SortMode.ContainsKey(ColumnIndex))
            {
                newSortMode = (SortMode[ColumnIndex] == 1) ? -1 : 1;
                SortMode[ColumnIndex] = newSortMode;
            }
            else
            {
                SortMode.Add(ColumnIndex, newSortMode);
            }
            dataGridViewTableListSummary.Columns[ColumnIndex].HeaderCell.SortGlyphDirection = (newSortMode == 1) ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
            dataGridViewTableListSummary.Sort(new RowComparer(ColumnIndex, newSortMode));
            this.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Maps a table status to its translated label and row colour. Associated and any unlisted
        /// status both return Color.Empty, which leaves the row's back colour unset.
        /// </summary>
        private Color GetColorByTableStatus(TableStaus Status, out string status)
        {
            switch (Status)
            {
                case TableStaus.Kitchen:
                    status = Language.Get("Kitchen", "Kitchen");
                    return Color.Green;

                case TableStaus.CheckingOut:
                    status = Language.Get("CheckingOut", "Checking Out");
                    return Color.Yellow;

                case TableStaus.OnHold:
                    status = Language.Get("OnHold", "On Hold");
                    return Color.Pink;
                
                case TableStaus.Locked:
                    status = Language.Get("Locked", "Locked");
                    return Color.Pink;
                case TableStaus.Ordering:
                    status = Language.Get("Ordering", "Ordering");
                    return Color.Pink;
                case TableStaus.Printed:
                    status = Language.Get("Printed", "Printed");
                    return Color.Yellow;
                case TableStaus.Associated:
                    status = Language.Get("Associated", "Associated");
                    return Color.Empty;
                default:
                    status = Language.Get("Ready", "Ready");
                    return Color.Empty;
            }
        }
        /// <summary>
        /// Every row is made visible first so the row being scrolled to is visible. The new top row
        /// is (page − 1) × page size; for page 3 with size 10 that is row 20. There is no bounds
        /// check here; the limits come from the button states set in setUpDownButtonStatus.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int k = 0;
            int RowCount = dataGridViewTableListSummary.RowCount;
            while (k < RowCount)
            {
                dataGridViewTableListSummary.Rows[k++].Visible = true;
            }
            TableListSummaryCurrentPageNum--;
            dataGridViewTableListSummary.FirstDisplayedScrollingRowIndex = (TableListSummaryCurrentPageNum - 1) * TableListSummaryPageSize;
            setUpDownButtonStatus();
            this.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            int k = 0;
            int RowCount = dataGridViewTableListSummary.RowCount;
            while (k < RowCount)
            {
                dataGridViewTableListSummary.Rows[k++].Visible = true;
            }
            TableListSummaryCurrentPageNum++;
            dataGridViewTableListSummary.FirstDisplayedScrollingRowIndex = (TableListSummaryCurrentPageNum - 1) * TableListSummaryPageSize;
            setUpDownButtonStatus();
            this.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }
        /// <summary>
        /// Middle pages enable both arrows, the first page disables Up, and the last page disables
        /// Down; a single page disables both. A current page beyond the page count matches no
        /// branch and leaves both buttons as they were.
        /// </summary>
        private void setUpDownButtonStatus()
        {
            if ((TableListSummaryCurrentPageNum > 1) && (TableListSummaryCurrentPageNum < TableListSummaryPageCount))
            {
                this.btnUp.Enabled = this.btnDown.Enabled = true;
                this.btnUp.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowUp;
                this.btnDown.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowDown;
            }
            else if (TableListSummaryCurrentPageNum == 1)
            {
                this.btnUp.Enabled = false;
                this.btnUp.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowUp2;
                if (TableListSummaryPageCount > 1)
                {
                    this.btnDown.Enabled = true;
                    this.btnDown.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowDown;
                }
                else
                {
                    this.btnDown.Enabled = false;
                    this.btnDown.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowDown2;
                }
            }
            else if (TableListSummaryCurrentPageNum == TableListSummaryPageCount)
            {
                this.btnDown.Enabled = false;
                this.btnDown.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowDown2;
                if (TableListSummaryPageCount > 1)
                {
                    this.btnUp.Enabled = true;
                    this.btnUp.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowUp;
                }
                else
                {
                    this.btnUp.Enabled = false;
                    this.btnUp.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowUp2;
                }
            }
            // FirstDisplayedScrollingRowIndex is -1 when the grid has no rows, which exits before
            // any visibility change.
            int startRow = dataGridViewTableListSummary.FirstDisplayedScrollingRowIndex;
            int endRow = startRow + TableListSummaryPageSize;
            if (endRow >= dataGridViewTableListSummary.RowCount) endRow = dataGridViewTableListSummary.RowCount;
            int k = startRow;
            if (k < 0) return;
            // Shows one page of rows from the top displayed row and hides every row after it; rows
            // above startRow are left as they are.
            while (k < endRow)
            {
                dataGridViewTableListSummary.Rows[k++].Visible = true;
            }
            while (k < dataGridViewTableListSummary.RowCount)
            {
                dataGridViewTableListSummary.Rows[k++].Visible = false;
            }
        }

        /// <summary>
        /// Rounds the page count up. With page size 10, 23 rows give 3 pages, 20 give 2, and 0 give
        /// the minimum of 1. The current page number is not changed here.
        /// </summary>
        private void calcPageCount(int rowCount)
        {
            int j = 1;
            if ((rowCount % TableListSummaryPageSize) == 0) j = 0;
            TableListSummaryPageCount = (rowCount / TableListSummaryPageSize) + j;
            if (TableListSummaryPageCount == 0) TableListSummaryPageCount = 1;
        }

        public void lblPrinterStatus_Click(object sender, EventArgs e)
        {
            this.ExitFloorPlanStayDateTime = -1;
            // DoType is 1 only while the print-job dialog is open and goes back to 0 after it
            // closes; the using block disposes the dialog.
            DoType = 1;
            using (BELVANIA.PrintEnginee.FrmPrintJob frm = new BELVANIA.PrintEnginee.FrmPrintJob(App.PrintEnginee, App.POS.PrinterMappings))
                frm.ShowDialog();

            this.ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            DoType = 0;
        }

        private void lblTableInfo_Click(object sender, EventArgs e)
        {
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes the form with OK, the same result ShowPos sets when returning to login.
            base.DialogResult = DialogResult.OK;
        }

        private void lblT4_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
            // Processes pending window messages so the minimise takes effect at once.
            Application.DoEvents();
        }

        private void lblT1_Click(object sender, EventArgs e)
        {
            // Cycles the three style values in a fixed order; any value not listed here moves to
            // "jianjie". The choice is saved under a per-user key, cached table images are
            // cleared, and the face is rebuilt.
            if (this.FloorPlanTableStyle == "jianjie")
            {
                this.FloorPlanTableStyle = "text";
            }
            else if (this.FloorPlanTableStyle == "text")
            {
                this.FloorPlanTableStyle = "haohua";
            }
            else
            {
                this.FloorPlanTableStyle = "jianjie";
            }
            BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("FloorPlanTableStyle_UserID_" + App.CurrentUser.Id.ToString(), this.FloorPlanTableStyle);
            this.intelliObject.ClearTableImg();
            App.MultipleEngine.UDP.IsRefresh = true;
            this.SwitchFace();
        }

        private void lblT1_DoubleClick(object sender, EventArgs e)
        {
            // Acts only in style "haohua": switches to "text" and opens a colour picker seeded
            // with the current table colour. A chosen colour is saved per user through
            // Utility.ColorDecode; a cancelled dialog keeps the old colour but leaves the style
            // change in place.
            if (this.FloorPlanTableStyle == "haohua")
            {
                this.FloorPlanTableStyle = "text";
                BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("FloorPlanTableStyle_UserID_" + App.CurrentUser.Id.ToString(), this.FloorPlanTableStyle);
                this.intelliObject.ClearTableImg();
                App.MultipleEngine.UDP.IsRefresh = true;
                ColorDialog dialog = new ColorDialog();
                dialog.AllowFullOpen = true;
                dialog.AnyColor = true;
                dialog.Color = FloorPlanTableBgColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    FloorPlanTableBgColor = dialog.Color;
                    BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("FloorPlanTableBgColor_UserID_" + App.CurrentUser.Id.ToString(), Utility.ColorDecode(FloorPlanTableBgColor));
                    App.MultipleEngine.UDP.IsRefresh = true;
                }
            }
        }

        private void lblC1_Click(object sender, EventArgs e)
        {
            // Opens the database configuration dialog and shows an information message when it
            // closes with OK. The dialog is disposed in either case.
            BELVANIA.DB.DBConfiguration dbc = new BELVANIA.DB.DBConfiguration();
            if (dbc.ShowDialog() == DialogResult.OK)
            {
                App.Info("数据库配置完成！请重登录系统....");
            }
            dbc.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
