/*
 * Moves network sales orders through three tabbed grids (new, cooking and dispatching), each bound
 * to header lists that NetSalesOrder returns. A click on a row in any grid stores its bound
 * NetSalesOrder in _netSalesOrder, and setButtonStatus then enables the one action that fits that
 * order's flags. Send, Dispatch and Settle each build a SalesOrder from the selection and then
 * print it, settle it or check it out. Afterwards they rebind a grid, clear the selection and
 * recompute paging. Paging works by scrolling: calcPageCount, setUpDownButtonStatus and the arrow
 * handlers act on whichever grid and buttons belong to the selected tab, and they share
 * currentPageNumber and pageCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.ValnoLor;
using BELVANIA.Properties;
using BELVANIA.PrintEnginee;
namespace BELVANIA.Forms
{
    public class FrmNetworkSale : Form
    {
        private frmValnoLor Obj;

        private TabControl tcNetSalesOrder;
        private TabPage tbNewSalesOrder;
        private TabPage tbCookingSalesOrder;
        private Button btnGet;
        private Button btnSend;
        private Button btnDispatch;
        private Button btnSettle;
        private Button btnExit;
        private TabPage tpDispatchingSalesOrder;
        /// <summary>
        /// The order picked by the last grid click. Null means nothing is selected, and each action
        /// handler returns at once in that case. It is reset to null after each action and on every
        /// tab change.
        /// </summary>
        private NetSalesOrder _netSalesOrder = null;
        private DataGridView dgvNewNetSalesOrder;
        private Button btnDown;
        private Button btnUp;
        private Button btnDown1;
        private Button btnUp1;
        private DataGridView dgvCookingSalesOrder;
        private Button btnDown2;
        private Button btnUp2;
        private DataGridView dgvDispatchingSalesOrder;
        /// <summary>
        /// Rows per scroll page. currentPageNumber is 1-based, and calcPageCount keeps pageCount at
        /// least 1.
        /// </summary>
        private int pageSize = 10;
        private int currentPageNumber = 1;
        private int pageCount = 1;
        private DataGridViewTextBoxColumn Id1;
        private DataGridViewTextBoxColumn StartDatetime1;
        private DataGridViewTextBoxColumn TotalAmount1;
        private DataGridViewTextBoxColumn TotalTaxes1;
        private DataGridViewTextBoxColumn Id2;
        private DataGridViewTextBoxColumn StartDatetime2;
        private DataGridViewTextBoxColumn TotalAmount2;
        private DataGridViewTextBoxColumn TotalTaxes2;
        private DataGridViewTextBoxColumn Id3;
        private DataGridViewTextBoxColumn StartDatetime3;
        private DataGridViewTextBoxColumn TotalAmount3;
        private DataGridViewTextBoxColumn TotalTaxes3;
        private IContainer components = null;
        public FrmNetworkSale(frmValnoLor obj)
        {
            InitializeComponent();
            // Language.Set receives the form after InitializeComponent has created every child
            // control.
            BELVANIA.Language.Set(this);
            this.Obj = obj;
        }

        private void FrmNetworkSale_Load(object sender, EventArgs e)
        {
            // All three grids are filled up front, but paging is computed only for the grid of the
            // selected tab, which InitializeComponent sets to index 0.
            refreshNewSalesOrderList();
            refreshCookingSalesOrderList();
            refreshDispatchingSalesOrderList();
            calcPageCount();
            setUpDownButtonStatus();
        }

        private void refreshNewSalesOrderList()
        {
            // With auto-generation off, only the designer columns bound to ShortID,
            // CommitDateTime, NewTotalAmount and NewTotalTaxAmount are shown.
            dgvNewNetSalesOrder.AutoGenerateColumns = false;
			dgvNewNetSalesOrder.DataSource = NetSalesOrder.GetNewOrderHeaders();
        }

        private void refreshCookingSalesOrderList()
        {
            dgvCookingSalesOrder.AutoGenerateColumns = false;
			dgvCookingSalesOrder.DataSource = NetSalesOrder.GetCookingOrderHeaders();
        }

        private void refreshDispatchingSalesOrderList()
        {
			dgvDispatchingSalesOrder.AutoGenerateColumns = false;
			dgvDispatchingSalesOrder.DataSource = NetSalesOrder.GetDispatchingOrderHeaders();
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // Changing SelectedIndex raises SelectedIndexChanged only when another tab was
            // showing. That handler is what reloads the new-order grid and clears the selection.
            tcNetSalesOrder.SelectedIndex = 0;
            try
            {
			}
            catch (Exception ex)
            {
                App.POSError(ex.Message);
            }
        }

		private void btnSend_Click(object sender, EventArgs e)
        {
            // Builds a SalesOrder from the selection, prints it to the kitchen and refreshes the
            // new-order grid. A failure in a step is logged under its own tag and ends the
            // handler, so the later steps are skipped.
            if (_netSalesOrder == null) return;
            SalesOrder so = null; 
            try
            {
                so = _netSalesOrder.GenerateSalesOrder();
		        so.OrderStartDateTime = DateTime.Now;
				so.OrderEndDateTime = DateTime.Now;
				so.ReceiptDateTime = DateTime.Now;
				so.Server = App.LocalTerminal.ConnectionString;
            }
			catch (Exception ex)
			{
				Utility.WriteErrorLog(ex.Message, "NetSales.btnSend_Click.GenerateSalesOrder");
				return;
			}
            // When printing fails or no printer is mapped, the handler returns with the selection
            // kept, so the user can press Send again.
            if (!printKitchenReceipt(so, ReceiptType.Kitchen)) 
                return;

			try
			{
			}
			catch (Exception ex)
			{
				Utility.WriteErrorLog(ex.Message, "NetSales.btnSend_Click.SaveCustomer");
				return;
			}
            try
            {
                // These stamps are later than the first ones by at least the one-second pauses
                // spent in printKitchenReceipt.
                so.OrderStartDateTime = DateTime.Now;
                so.OrderEndDateTime = DateTime.Now;
                so.ReceiptDateTime = DateTime.Now;
            }
			catch (Exception ex)
			{
				Utility.WriteErrorLog(ex.Message, "NetSales.btnSend_Click.SaveSalesOrder");
				return;
			}

			try
			{
				
			}
			catch (Exception ex)
			{
				Utility.WriteErrorLog(ex.Message, "NetSales.btnSend_Click.SendToKitchen");
				return;
			}
			try
			{
				// The refresh runs only after the earlier steps succeed. Clearing _netSalesOrder
				// before setButtonStatus disables all three action buttons.
				dgvNewNetSalesOrder.DataSource = NetSalesOrder.GetNewOrderHeaders();
				_netSalesOrder = null;
				setButtonStatus();
				calcPageCount();
				setUpDownButtonStatus();
			}
			catch (Exception ex)
			{
				Utility.WriteErrorLog(ex.Message, "NetSales.btnSend_Click.GetNewOrderHeaders");
			}
		}

        /// <summary>
        /// Returns false for a null order, for missing printer mappings (after opening the printer
        /// setup form) or for any print exception, which is shown through POSError. The order is
        /// split by printer using the current print mode. Each non-empty part goes to the mapping
        /// whose logic printer id matches its PrinterId, or to the checkout printer if none
        /// matches.
        /// </summary>
        private bool printKitchenReceipt(SalesOrder salesOrder, ReceiptType receiptType)
        {
            if (salesOrder == null) return false;
            if (App.POS.PrinterMappings == null
                || App.POS.PrinterMappings.Count == 0)
            {
                App.PopPrinterConfigForm();
                return false;
            }
            try
            {
                List<SalesOrder> orders = salesOrder.SplitByPrinter(App.PrintMode());
				// The label counter goes up only for printed parts, but the total counts every
				// part. For example, if a split yields 3 parts and the second is empty, the labels
				// are "1/3" and "2/3".
				int i = 1;
                foreach (SalesOrder order in orders)
                {
                    if (order.Items.Count == 0)
                        continue;
                    int reportType = order.PrinterId;
                    bool isReportting = true; 
                    if(isReportting)
                    {
						PrinterMapping pm = App.POS.PrinterMappings.Find(d => d.LogicPrinter.Id == reportType) ?? App.GetCheckOutPrinter();
                        App.PrintEnginee.PrintToKitchen(order, pm, string.Format("{0}/{1}", i, orders.Count));
						i++;
						// Pauses one second after each printed part on the calling UI thread, so a
						// three-part order blocks the form for about three seconds.
						System.Threading.Thread.Sleep(1000);
					}
				}
                return true;
            }
            catch (Exception ex)
            {
                App.POSError(ex.Message);
                return false;
            }
        }

		private void btnDispatch_Click(object sender, EventArgs e)
        {
            // Prints the customer copy on the cashier printer, records a cash settlement and
            // refreshes the cooking grid. Unlike Send, nothing here catches exceptions.
            if (_netSalesOrder == null) return;
            SalesOrder so=_netSalesOrder.GenerateSalesOrder();
            if (so == null) return;

            so.OrderStartDateTime = DateTime.Now;
            so.OrderEndDateTime = DateTime.Now;
            so.ReceiptDateTime = DateTime.Now;
            so.Server = App.LocalTerminal.TerminalNumber;
            
			// This check comes after the order is built and stamped. If it fails, that order is
			// dropped and the selection stays as it was.
			if (App.POS.PrinterMappings == null
			    || App.POS.PrinterMappings.Count == 0)
			{
				App.PopPrinterConfigForm();
				return;
			}

			PrinterMapping prtMapping = App.POS.PrinterMappings.Find(pm => pm.LogicPrinter.PrinterType == PrinterType.Cashier);
            App.PrintEnginee.PrintByCustomer(so, prtMapping);
            // The cash passed as both amounts is received plus taxes. For example, 20.00 received
            // and 1.50 tax give 21.50.
            decimal cash = so.TotalReceivedAmount + so.TotalTaxes;
            Settlement settle = App.AppPos.MakeSettlement((int)SettlementTypeEnum.Cash, so, cash, cash);
            dgvCookingSalesOrder.DataSource = NetSalesOrder.GetCookingOrderHeaders();
            _netSalesOrder = null;
            setButtonStatus();
            calcPageCount();
            setUpDownButtonStatus();
		}

        private void btnSettle_Click(object sender, EventArgs e)
        {
            if (_netSalesOrder == null) return;
            SalesOrder so = _netSalesOrder.GenerateSalesOrder();
            if (so == null) return;
            so.Server = App.LocalTerminal.TerminalNumber;
            // The checkout dialog opens only for a positive total. Cancelling it leaves the
            // selection and grids as they were. A zero total goes straight to the refresh.
            if (so.TotalAmount > 0)
            {
                frmCheckOut frmCheckOut = new frmCheckOut(so);
                frmCheckOut.isiSales=true;
                if (frmCheckOut.ShowDialog() == DialogResult.Cancel)
                {
                    frmCheckOut.Dispose();
                    return;
                }
                frmCheckOut.Dispose();
            }
            so.Server = App.ConsoleTerminal.TerminalNumber;
            dgvDispatchingSalesOrder.DataSource = NetSalesOrder.GetDispatchingOrderHeaders();
            _netSalesOrder = null;
            setButtonStatus();
            calcPageCount();
            setUpDownButtonStatus();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void dgvNetSalesOrder_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row arrives as index -1 and is ignored. All three grids share this
            // handler, so the sender decides which list the order comes from.
            if (e.RowIndex < 0) return;
            DataGridView dgv = sender as DataGridView;
            if (dgv == null) return;
            _netSalesOrder = dgv.Rows[e.RowIndex].DataBoundItem as NetSalesOrder;
            if (_netSalesOrder == null)
                return;
            // calcPageCount resets the page to 1, so the current page is saved first and then
            // clamped to the new count. For example, page 3 with 15 rows left gives pageCount 2
            // and page 2.
            int page = currentPageNumber;
            calcPageCount();
            currentPageNumber = Math.Min(page, pageCount);
            setButtonStatus();
        }

        private void setButtonStatus()
        { 
            // The flags form a sequence: Send needs not sent, Dispatch needs sent and not
            // dispatching, and Settle needs sent, dispatching and not settled. So at most one of
            // the three buttons is enabled.
            if(_netSalesOrder!=null)
            {   
                btnSend.Enabled = !_netSalesOrder.FlagSentToKitchen;
                btnDispatch.Enabled = _netSalesOrder.FlagSentToKitchen 
                                    && !_netSalesOrder.FlagDispatching;
                btnSettle.Enabled = _netSalesOrder.FlagSentToKitchen 
                                    && _netSalesOrder.FlagDispatching 
                                    && !_netSalesOrder.FlagSettled;
            }else { btnSend.Enabled = btnDispatch.Enabled = btnSettle.Enabled = false; }
        }

        private void tcNetSalesOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs drops the selection and reloads only the grid that is now shown.
            _netSalesOrder = null;
			btnSend.Enabled = btnDispatch.Enabled = btnSettle.Enabled = false;
            if (tcNetSalesOrder.SelectedIndex == 0)
				dgvNewNetSalesOrder.DataSource = NetSalesOrder.GetNewOrderHeaders();
            else if (tcNetSalesOrder.SelectedIndex == 1)
				dgvCookingSalesOrder.DataSource = NetSalesOrder.GetCookingOrderHeaders();
            else if (tcNetSalesOrder.SelectedIndex == 2)
				dgvDispatchingSalesOrder.DataSource = NetSalesOrder.GetDispatchingOrderHeaders();
            calcPageCount();
            setUpDownButtonStatus();
        }

        private void calcPageCount()
        {
            // The current page returns to 1 on every call.
            currentPageNumber = pageCount = 1;
            int rowCount = getCurrentGridView().RowCount;
            // Ceiling division with a minimum of 1. For example, 25 rows give 2 + 1 = 3 pages, 20
            // rows give 2 pages and 0 rows give 1 page.
            int i = (rowCount % pageSize == 0) ? 0 : 1;
            pageCount = rowCount / pageSize + i;
            pageCount = pageCount == 0 ? 1 : pageCount;
        }

        private void setUpDownButtonStatus()
        {
            Button btnUp = getCurrentUpButton();
            Button btnDown = getCurrentDownButton();
            // Both buttons start enabled, and each is then turned off at its end. With a single
            // page, both are disabled.
            btnUp.Enabled = btnDown.Enabled = true;
            if (currentPageNumber == 1)
                btnUp.Enabled = false;
            if (currentPageNumber == pageCount)
                btnDown.Enabled = false;
            if (currentPageNumber > 1 && currentPageNumber < pageCount)
                btnUp.Enabled = btnDown.Enabled = true;
            // The image is swapped to match each button's enabled state.
            btnUp.BackgroundImage = btnUp.Enabled ? Resources.ArrowUp : Resources.ArrowUp2;
            btnDown.BackgroundImage = btnDown.Enabled ? Resources.ArrowDown : Resources.ArrowDown2;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // There is no bounds check here. The page stays in range only because the Up button is
            // disabled on page 1.
            currentPageNumber--;
            setUpDownButtonStatus();
            var grid = getCurrentGridView();
            // Scrolls so that the page's first row is on top. For example, page 3 with pageSize 10
            // gives row 20.
            grid.FirstDisplayedScrollingRowIndex = (currentPageNumber - 1) * pageSize;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // There is no bounds check here. The page stays in range only because the Down button
            // is disabled on the last page.
            currentPageNumber++;
            setUpDownButtonStatus();
            var grid = getCurrentGridView();
            grid.FirstDisplayedScrollingRowIndex = (currentPageNumber - 1) * pageSize;
        }

        private DataGridView getCurrentGridView()
        {
            // Any index other than 1 or 2 falls back to the new-order grid, the same as tab 0.
            if (tcNetSalesOrder.SelectedIndex == 0)
                return dgvNewNetSalesOrder;
            else if (tcNetSalesOrder.SelectedIndex == 1)
                return dgvCookingSalesOrder;
            else if (tcNetSalesOrder.SelectedIndex == 2)
                return dgvDispatchingSalesOrder;
            else
                return dgvNewNetSalesOrder;
        }

        private Button getCurrentUpButton()
        {
            // Returns the Up button on the tab whose grid getCurrentGridView returns, so the
            // paging state and buttons stay on the same tab.
            if (tcNetSalesOrder.SelectedIndex == 0)
                return btnUp;
            else if (tcNetSalesOrder.SelectedIndex == 1)
                return btnUp1;
            else if (tcNetSalesOrder.SelectedIndex == 2)
                return btnUp2;
            else return btnUp;
        }

        private Button getCurrentDownButton()
        {
            if (tcNetSalesOrder.SelectedIndex == 0)
                return btnDown;
            else if (tcNetSalesOrder.SelectedIndex == 1)
                return btnDown1;
            else if (tcNetSalesOrder.SelectedIndex == 2)
                return btnDown2;
            else return btnDown;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmNetworkSale));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
			this.tcNetSalesOrder = new TabControl();
			this.tbNewSalesOrder = new TabPage();
			this.btnDown = new Button();
			this.btnUp = new Button();
			this.dgvNewNetSalesOrder = new DataGridView();
			this.Id1 = new DataGridViewTextBoxColumn();
			this.StartDatetime1 = new DataGridViewTextBoxColumn();
			this.TotalAmount1 = new DataGridViewTextBoxColumn();
			this.TotalTaxes1 = new DataGridViewTextBoxColumn();
			this.tbCookingSalesOrder = new TabPage();
			this.btnDown1 = new Button();
			this.btnUp1 = new Button();
			this.dgvCookingSalesOrder = new DataGridView();
			this.Id2 = new DataGridViewTextBoxColumn();
			this.StartDatetime2 = new DataGridViewTextBoxColumn();
			this.TotalAmount2 = new DataGridViewTextBoxColumn();
			this.TotalTaxes2 = new DataGridViewTextBoxColumn();
			this.tpDispatchingSalesOrder = new TabPage();
			this.btnDown2 = new Button();
			this.btnUp2 = new Button();
			this.dgvDispatchingSalesOrder = new DataGridView();
			this.Id3 = new DataGridViewTextBoxColumn();
			this.StartDatetime3 = new DataGridViewTextBoxColumn();
			this.TotalAmount3 = new DataGridViewTextBoxColumn();
			this.TotalTaxes3 = new DataGridViewTextBoxColumn();
			this.btnGet = new Button();
			this.btnSend = new Button();
			this.btnDispatch = new Button();
			this.btnSettle = new Button();
			this.btnExit = new Button();
			this.tcNetSalesOrder.SuspendLayout();
			this.tbNewSalesOrder.SuspendLayout();
			((ISupportInitialize)this.dgvNewNetSalesOrder).BeginInit();
			this.tbCookingSalesOrder.SuspendLayout();
			((ISupportInitialize)this.dgvCookingSalesOrder).BeginInit();
			this.tpDispatchingSalesOrder.SuspendLayout();
			((ISupportInitialize)this.dgvDispatchingSalesOrder).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.tcNetSalesOrder, "tcNetSalesOrder");
			this.tcNetSalesOrder.Controls.Add(this.tbNewSalesOrder);
			this.tcNetSalesOrder.Controls.Add(this.tbCookingSalesOrder);
			this.tcNetSalesOrder.Controls.Add(this.tpDispatchingSalesOrder);
			this.tcNetSalesOrder.Name = "tcNetSalesOrder";
			this.tcNetSalesOrder.SelectedIndex = 0;
			this.tcNetSalesOrder.SelectedIndexChanged += new EventHandler(this.tcNetSalesOrder_SelectedIndexChanged);
			this.tbNewSalesOrder.Controls.Add(this.btnDown);
			this.tbNewSalesOrder.Controls.Add(this.btnUp);
			this.tbNewSalesOrder.Controls.Add(this.dgvNewNetSalesOrder);
			componentResourceManager.ApplyResources(this.tbNewSalesOrder, "tbNewSalesOrder");
			this.tbNewSalesOrder.Name = "tbNewSalesOrder";
			this.tbNewSalesOrder.UseVisualStyleBackColor = true;
			this.btnDown.AllowDrop = true;
			componentResourceManager.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.BackgroundImage = Resources.ArrowDown;
			this.btnDown.Name = "btnDown";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new EventHandler(this.btnDown_Click);
			this.btnUp.AllowDrop = true;
			componentResourceManager.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.BackgroundImage = Resources.ArrowUp;
			this.btnUp.Name = "btnUp";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new EventHandler(this.btnUp_Click);
			this.dgvNewNetSalesOrder.AllowUserToAddRows = false;
			this.dgvNewNetSalesOrder.AllowUserToDeleteRows = false;
			this.dgvNewNetSalesOrder.AllowUserToResizeColumns = false;
			this.dgvNewNetSalesOrder.AllowUserToResizeRows = false;
			componentResourceManager.ApplyResources(this.dgvNewNetSalesOrder, "dgvNewNetSalesOrder");
			this.dgvNewNetSalesOrder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvNewNetSalesOrder.Columns.AddRange(new DataGridViewColumn[]{
				this.Id1, 
				this.StartDatetime1, 
				this.TotalAmount1, 
				this.TotalTaxes1
			});
			this.dgvNewNetSalesOrder.MultiSelect = false;
			this.dgvNewNetSalesOrder.Name = "dgvNewNetSalesOrder";
			this.dgvNewNetSalesOrder.ReadOnly = true;
			this.dgvNewNetSalesOrder.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvNewNetSalesOrder.RowTemplate.Height = 23;
			this.dgvNewNetSalesOrder.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvNewNetSalesOrder.CellClick += new DataGridViewCellEventHandler(this.dgvNetSalesOrder_CellClick);
			this.Id1.DataPropertyName = "ShortID";
			this.Id1.Frozen = true;
			componentResourceManager.ApplyResources(this.Id1, "Id1");
			this.Id1.Name = "Id1";
			this.Id1.ReadOnly = true;
			this.StartDatetime1.DataPropertyName = "CommitDateTime";
			dataGridViewCellStyle.Format = "g";
			dataGridViewCellStyle.NullValue = null;
			this.StartDatetime1.DefaultCellStyle = dataGridViewCellStyle;
			this.StartDatetime1.FillWeight = 130f;
			this.StartDatetime1.Frozen = true;
			componentResourceManager.ApplyResources(this.StartDatetime1, "StartDatetime1");
			this.StartDatetime1.Name = "StartDatetime1";
			this.StartDatetime1.ReadOnly = true;
			this.TotalAmount1.DataPropertyName = "NewTotalAmount";
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.Format = "N2";
			dataGridViewCellStyle2.NullValue = null;
			this.TotalAmount1.DefaultCellStyle = dataGridViewCellStyle2;
			this.TotalAmount1.FillWeight = 120f;
			this.TotalAmount1.Frozen = true;
			componentResourceManager.ApplyResources(this.TotalAmount1, "TotalAmount1");
			this.TotalAmount1.Name = "TotalAmount1";
			this.TotalAmount1.ReadOnly = true;
			this.TotalTaxes1.DataPropertyName = "NewTotalTaxAmount";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.Format = "N2";
			this.TotalTaxes1.DefaultCellStyle = dataGridViewCellStyle3;
			this.TotalTaxes1.FillWeight = 120f;
			componentResourceManager.ApplyResources(this.TotalTaxes1, "TotalTaxes1");
			this.TotalTaxes1.Name = "TotalTaxes1";
			this.TotalTaxes1.ReadOnly = true;
			this.tbCookingSalesOrder.Controls.Add(this.btnDown1);
			this.tbCookingSalesOrder.Controls.Add(this.btnUp1);
			this.tbCookingSalesOrder.Controls.Add(this.dgvCookingSalesOrder);
			componentResourceManager.ApplyResources(this.tbCookingSalesOrder, "tbCookingSalesOrder");
			this.tbCookingSalesOrder.Name = "tbCookingSalesOrder";
			this.tbCookingSalesOrder.UseVisualStyleBackColor = true;
			this.btnDown1.AllowDrop = true;
			componentResourceManager.ApplyResources(this.btnDown1, "btnDown1");
			this.btnDown1.BackgroundImage = Resources.ArrowDown;
			this.btnDown1.Name = "btnDown1";
			this.btnDown1.UseVisualStyleBackColor = true;
			this.btnDown1.Click += new EventHandler(this.btnDown_Click);
			this.btnUp1.AllowDrop = true;
			componentResourceManager.ApplyResources(this.btnUp1, "btnUp1");
			this.btnUp1.BackgroundImage = Resources.ArrowUp;
			this.btnUp1.Name = "btnUp1";
			this.btnUp1.UseVisualStyleBackColor = true;
			this.btnUp1.Click += new EventHandler(this.btnUp_Click);
			this.dgvCookingSalesOrder.AllowUserToAddRows = false;
			this.dgvCookingSalesOrder.AllowUserToDeleteRows = false;
			this.dgvCookingSalesOrder.AllowUserToResizeColumns = false;
			componentResourceManager.ApplyResources(this.dgvCookingSalesOrder, "dgvCookingSalesOrder");
			this.dgvCookingSalesOrder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCookingSalesOrder.Columns.AddRange(new DataGridViewColumn[]{
				this.Id2, 
				this.StartDatetime2, 
				this.TotalAmount2, 
				this.TotalTaxes2
			});
			this.dgvCookingSalesOrder.MultiSelect = false;
			this.dgvCookingSalesOrder.Name = "dgvCookingSalesOrder";
			this.dgvCookingSalesOrder.ReadOnly = true;
			this.dgvCookingSalesOrder.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvCookingSalesOrder.RowTemplate.Height = 23;
			this.dgvCookingSalesOrder.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvCookingSalesOrder.CellClick += new DataGridViewCellEventHandler(this.dgvNetSalesOrder_CellClick);
			this.Id2.DataPropertyName = "ShortID";
			this.Id2.Frozen = true;
			componentResourceManager.ApplyResources(this.Id2, "Id2");
			this.Id2.Name = "Id2";
			this.Id2.ReadOnly = true;
			this.StartDatetime2.DataPropertyName = "CommitDateTime";
			dataGridViewCellStyle4.Format = "g";
			this.StartDatetime2.DefaultCellStyle = dataGridViewCellStyle4;
			this.StartDatetime2.FillWeight = 130f;
			this.StartDatetime2.Frozen = true;
			componentResourceManager.ApplyResources(this.StartDatetime2, "StartDatetime2");
			this.StartDatetime2.Name = "StartDatetime2";
			this.StartDatetime2.ReadOnly = true;
			this.TotalAmount2.DataPropertyName = "NewTotalAmount";
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.Format = "N2";
			this.TotalAmount2.DefaultCellStyle = dataGridViewCellStyle5;
			this.TotalAmount2.FillWeight = 120f;
			this.TotalAmount2.Frozen = true;
			componentResourceManager.ApplyResources(this.TotalAmount2, "TotalAmount2");
			this.TotalAmount2.Name = "TotalAmount2";
			this.TotalAmount2.ReadOnly = true;
			this.TotalTaxes2.DataPropertyName = "NewTotalTaxAmount";
			dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle6.Format = "N2";
			this.TotalTaxes2.DefaultCellStyle = dataGridViewCellStyle6;
			this.TotalTaxes2.FillWeight = 120f;
			this.TotalTaxes2.Frozen = true;
			componentResourceManager.ApplyResources(this.TotalTaxes2, "TotalTaxes2");
			this.TotalTaxes2.Name = "TotalTaxes2";
			this.TotalTaxes2.ReadOnly = true;
			this.tpDispatchingSalesOrder.Controls.Add(this.btnDown2);
			this.tpDispatchingSalesOrder.Controls.Add(this.btnUp2);
			this.tpDispatchingSalesOrder.Controls.Add(this.dgvDispatchingSalesOrder);
			componentResourceManager.ApplyResources(this.tpDispatchingSalesOrder, "tpDispatchingSalesOrder");
			this.tpDispatchingSalesOrder.Name = "tpDispatchingSalesOrder";
			this.tpDispatchingSalesOrder.UseVisualStyleBackColor = true;
			this.btnDown2.AllowDrop = true;
			componentResourceManager.ApplyResources(this.btnDown2, "btnDown2");
			this.btnDown2.BackgroundImage = Resources.ArrowDown;
			this.btnDown2.Name = "btnDown2";
			this.btnDown2.UseVisualStyleBackColor = true;
			this.btnDown2.Click += new EventHandler(this.btnDown_Click);
			this.btnUp2.AllowDrop = true;
			componentResourceManager.ApplyResources(this.btnUp2, "btnUp2");
			this.btnUp2.BackgroundImage = Resources.ArrowUp;
			this.btnUp2.Name = "btnUp2";
			this.btnUp2.UseVisualStyleBackColor = true;
			this.btnUp2.Click += new EventHandler(this.btnUp_Click);
			this.dgvDispatchingSalesOrder.AllowUserToAddRows = false;
			this.dgvDispatchingSalesOrder.AllowUserToDeleteRows = false;
			this.dgvDispatchingSalesOrder.AllowUserToResizeColumns = false;
			this.dgvDispatchingSalesOrder.AllowUserToResizeRows = false;
			componentResourceManager.ApplyResources(this.dgvDispatchingSalesOrder, "dgvDispatchingSalesOrder");
			this.dgvDispatchingSalesOrder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDispatchingSalesOrder.Columns.AddRange(new DataGridViewColumn[]{
				this.Id3, 
				this.StartDatetime3, 
				this.TotalAmount3, 
				this.TotalTaxes3
			});
			this.dgvDispatchingSalesOrder.MultiSelect = false;
			this.dgvDispatchingSalesOrder.Name = "dgvDispatchingSalesOrder";
			this.dgvDispatchingSalesOrder.ReadOnly = true;
			this.dgvDispatchingSalesOrder.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvDispatchingSalesOrder.RowTemplate.Height = 23;
			this.dgvDispatchingSalesOrder.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvDispatchingSalesOrder.CellClick += new DataGridViewCellEventHandler(this.dgvNetSalesOrder_CellClick);
			this.Id3.DataPropertyName = "ShortID";
			this.Id3.Frozen = true;
			componentResourceManager.ApplyResources(this.Id3, "Id3");
			this.Id3.Name = "Id3";
			this.Id3.ReadOnly = true;
			this.StartDatetime3.DataPropertyName = "CommitDateTime";
			dataGridViewCellStyle7.Format = "g";
			this.StartDatetime3.DefaultCellStyle = dataGridViewCellStyle7;
			this.StartDatetime3.FillWeight = 130f;
			this.StartDatetime3.Frozen = true;
			componentResourceManager.ApplyResources(this.StartDatetime3, "StartDatetime3");
			this.StartDatetime3.Name = "StartDatetime3";
			this.StartDatetime3.ReadOnly = true;
			this.TotalAmount3.DataPropertyName = "NewTotalAmount";
			dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.Format = "N2";
			this.TotalAmount3.DefaultCellStyle = dataGridViewCellStyle8;
			this.TotalAmount3.FillWeight = 120f;
			this.TotalAmount3.Frozen = true;
			componentResourceManager.ApplyResources(this.TotalAmount3, "TotalAmount3");
			this.TotalAmount3.Name = "TotalAmount3";
			this.TotalAmount3.ReadOnly = true;
			this.TotalTaxes3.DataPropertyName = "NewTotalTaxAmount";
			dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle9.Format = "N2";
			this.TotalTaxes3.DefaultCellStyle = dataGridViewCellStyle9;
			this.TotalTaxes3.FillWeight = 120f;
			this.TotalTaxes3.Frozen = true;
			componentResourceManager.ApplyResources(this.TotalTaxes3, "TotalTaxes3");
			this.TotalTaxes3.Name = "TotalTaxes3";
			this.TotalTaxes3.ReadOnly = true;
			componentResourceManager.ApplyResources(this.btnGet, "btnGet");
			this.btnGet.Name = "btnGet";
			this.btnGet.UseVisualStyleBackColor = true;
			this.btnGet.Click += new EventHandler(this.btnGet_Click);
			componentResourceManager.ApplyResources(this.btnSend, "btnSend");
			this.btnSend.Name = "btnSend";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			componentResourceManager.ApplyResources(this.btnDispatch, "btnDispatch");
			this.btnDispatch.Name = "btnDispatch";
			this.btnDispatch.UseVisualStyleBackColor = true;
			this.btnDispatch.Click += new EventHandler(this.btnDispatch_Click);
			componentResourceManager.ApplyResources(this.btnSettle, "btnSettle");
			this.btnSettle.Name = "btnSettle";
			this.btnSettle.UseVisualStyleBackColor = true;
			this.btnSettle.Click += new EventHandler(this.btnSettle_Click);
			componentResourceManager.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.Name = "btnExit";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new EventHandler(this.btnExit_Click);
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(224, 224, 224);
			componentResourceManager.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(this.btnExit);
			base.Controls.Add(this.btnSettle);
			base.Controls.Add(this.btnDispatch);
			base.Controls.Add(this.btnSend);
			base.Controls.Add(this.btnGet);
			base.Controls.Add(this.tcNetSalesOrder);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FrmNetworkSale";
			base.WindowState = FormWindowState.Maximized;
			base.Load += new EventHandler(this.FrmNetworkSale_Load);
			this.tcNetSalesOrder.ResumeLayout(false);
			this.tbNewSalesOrder.ResumeLayout(false);
			((ISupportInitialize)this.dgvNewNetSalesOrder).EndInit();
			this.tbCookingSalesOrder.ResumeLayout(false);
			((ISupportInitialize)this.dgvCookingSalesOrder).EndInit();
			this.tpDispatchingSalesOrder.ResumeLayout(false);
			((ISupportInitialize)this.dgvDispatchingSalesOrder).EndInit();
			base.ResumeLayout(false);
        }

        #endregion
    }
}
