/*
 * Shows a settled sales order as a receipt preview beside a paged grid of its settlements, and
 * lets the user refund, re-pay, reprint or reopen it. The constructor recalculates the order and
 * keeps it with the owning frmValnoLor. On Load the settlements are read from the console
 * terminal, the checkout printer is resolved, and the preview is drawn only when a printer was
 * found. Refund and re-pay open their own dialogs and, on OK, reload the settlements and save the
 * order's start date under SyncSaleLastDateTime. Two paging counters are recomputed after each
 * reload and moved by the up and down buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

using BELVANIA.PrintEnginee;
using System.Collections.Generic;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
	public class FrmPreviwCheck : System.Windows.Forms.Form
	{
        /// <summary>
        /// Rows per grid page; used both to count pages and to find the first row shown when
        /// paging.
        /// </summary>
        private const int settlementListPageSize = 8;
		private Button btnPay;
		private Button btnRefund;
        private Button btnPrint;
        private Button btnDown;
        private Button btnUp;
        private PrintPreviewControl ppcPreviewCheck;
        private DataGridView dgvSettlements;
        private DataGridViewTextBoxColumn SettlementType;
        private DataGridViewTextBoxColumn Amount;
        private DataGridViewTextBoxColumn Tips;
        private Label lblCheckID;
        private Label label2;
        private Button btnExit;
        private Button btnReOpenCheck;
        /// <summary>
        /// Owning screen; reopening pauses and resumes its background process and reads its
        /// ManageUser for the audit log.
        /// </summary>
        private BELVANIA.ValnoLor.frmValnoLor _Obj = null;
        private BELVANIA.Business.SalesOrder _salesOrder = null;
        /// <summary>
        /// Checkout printer resolved on Load; while null, the preview is skipped and Print does
        /// nothing.
        /// </summary>
        private PrinterMapping _printer = null;
        /// <summary>
        /// Page count and 1-based current page of the settlements grid; calcPageCount keeps the
        /// count at least 1.
        /// </summary>
        private int settlementListPageCount = 1;
        private int settlementListCurrentPageNum = 1;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Private, so the form is built only through the order constructor, which runs this first
		/// via this().
		/// </summary>
		private FrmPreviwCheck()
		{
            InitializeComponent();
            Language.Set(this);
		}

        public FrmPreviwCheck(SalesOrder order, BELVANIA.ValnoLor.frmValnoLor Obj)
			: this()
		{
            // Totals are calculated before the order is stored, so the preview and later dialogs
            // see computed amounts.
            order.calculate();
            this._salesOrder = order;
            _Obj = Obj;
		}

		private void btnRefund_Click(object sender, EventArgs e)
		{
			// A user without Refund read permission must pass operator authentication; after that
			// only the order's cashier may refund.
			if (!App.HasPermission("Refund", PermissionType.Read))
			{
				if (!FrmOperationAuth.Authenticate("Refund"))
				{
					return;
				}
			}
			if(App.CurrentUser.Id!=_salesOrder.CashierID){
				string notice = "你不是本单结帐人，不能操作。";
				// Checks the cached user list first and falls back to User.Get; the notice names
				// the cashier only when one is found.
				User cashier=App.Users.ContainsKey(_salesOrder.CashierID) ? App.Users[_salesOrder.CashierID] : null;
				if(cashier==null){
					cashier=User.Get(_salesOrder.CashierID);
				}
				if(cashier!=null){
					notice=notice+"如需还原请与"+cashier.FullName+"联系";
				}
				App.POSInfo(notice);
			}
			else{
				FrmRefund frmRefund = new FrmRefund(_salesOrder);
				if(frmRefund.ShowDialog()==DialogResult.OK)
				{
					loadSettlements(this._salesOrder);
					BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("SyncSaleLastDateTime", this._salesOrder.OrderStartDateTime.ToString("yyyy-MM-dd"));
				}
				frmRefund.Dispose();
			}
		}

        /// <summary>
        /// Same permission gate as Refund, but with no cashier check, so anyone who passes may
        /// re-pay.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
		{
			if (!App.HasPermission("Re-Pay", PermissionType.Read))
			{
				if (!FrmOperationAuth.Authenticate("Re-Pay Order"))
				{
					return;
				}
			}
			frmCheckOut dlg = new frmCheckOut(this._salesOrder, true);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				loadSettlements(this._salesOrder);
				BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("SyncSaleLastDateTime", this._salesOrder.OrderStartDateTime.ToString("yyyy-MM-dd"));
			}
			dlg.Dispose();
		}

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (_printer != null)
            {
                // The reprint flag is saved with Update before the receipt is sent to the printer.
                _salesOrder.FlagReceiptReprinted = true;
                _salesOrder.Update();
                App.PrintEnginee.PrintByCheckOut(_salesOrder, _salesOrder.Settlements, _printer);
            }
        }

		private void FrmPreviwCheck_Load(object sender, EventArgs e)
		{
            // The grid's three designer columns bind by DataPropertyName; turning off
            // auto-generation keeps only those.
            dgvSettlements.AutoGenerateColumns = false;

			// Order matters: the printer must be resolved before loadCheckPreview, which returns
			// early on a null printer. An exception in one step skips the later ones and is
			// swallowed, leaving the form open.
			try
			{
				loadSettlements(this._salesOrder);
				_printer = App.GetCheckOutPrinter();
				loadCheckPreview(this._salesOrder);
			}
			catch { }
		}

        private void loadSettlements(SalesOrder order)
        {
            // Without a reachable console terminal an error is shown and the grid and paging stay
            // as they were.
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSError(Language.Get("CanTAccessTheConsoleTermianlDatabasePleaseMakeSureToValidateTerminalConfigurationInIntelliConsole", BELVANIA.Properties.Resources.CanTAccessTheConsoleTermianlDatabasePleaseMakeSureToValidateTerminalConfigurationInIntelliConsole));
                return;
            }
            try
            {
                // The settlements are stored back on the order, so the grid and Print use the same
                // list.
                order.Settlements = new Settlement().GetPreviwCheck(order,App.ConsoleTerminal.TerminalNumber);
                dgvSettlements.DataSource = order.Settlements;
                // The page count must be updated before the button states, which compare against
                // it.
                calcPageCount();
                setUpDownButtonStatus();
            }
            catch { }
        }

		private void loadCheckPreview(SalesOrder order)
		{
			// Set before the printer check, so the check number shows even when there is no
			// preview.
			this.lblCheckID.Text = Language.Get("Check","Check#") + order.ShortID;

            if (this._printer == null)
                return;

            try
            {
                BELVANIA.PrintEnginee.Print receiptPrint = new BELVANIA.PrintEnginee.Print(ReceiptType.CheckPrint, order);
                receiptPrint.SetICConnectionString = App.ConsoleTerminal.TerminalNumber;
                this.ppcPreviewCheck.Zoom = 1.0;

                // The output defaults to the mapped physical printer; the loop replaces it with
                // the first installed printer whose name contains XPS or Note after its first
                // character, e.g. "Microsoft XPS Document Writer" matches at index 10. The
                // physical printer is still passed separately.
                string OutPrinter = this._printer.PhysicalPrinter;
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    if (PrinterSettings.InstalledPrinters[i].IndexOf("XPS", StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        OutPrinter = PrinterSettings.InstalledPrinters[i];
                        break;
                    }
                    if (PrinterSettings.InstalledPrinters[i].IndexOf("Note", StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        OutPrinter = PrinterSettings.InstalledPrinters[i];
                        break;
                    }
                }
                receiptPrint.PrintReceiptPreview(this.ppcPreviewCheck, this._printer.PhysicalPrinter, OutPrinter, App.WebService_Register);
            }
            catch { }
		}

        private void calcPageCount()
        {
            int rowCount = this.dgvSettlements.RowCount;
            // Ceiling division: 17 rows gives 17/8 = 2 plus 1 for the remainder, so 3 pages; 16
            // rows gives 2; 0 rows gives 0, raised to 1 so page 1 stays valid.
            int tmp = (rowCount % settlementListPageSize) == 0 ? 0 : 1;
            settlementListPageCount = rowCount / settlementListPageSize + tmp;
            if (settlementListPageCount == 0)
                settlementListPageCount = 1;
        }

        private void setUpDownButtonStatus()
        {
            // Up is disabled on the first page and Down on the last; with a single page both are
            // off.
            this.btnUp.Enabled = this.btnDown.Enabled = true;

            if (settlementListCurrentPageNum == 1)
                this.btnUp.Enabled = false;
            if (settlementListCurrentPageNum == settlementListPageCount)
                this.btnDown.Enabled = false;

            if (settlementListCurrentPageNum > 1 && settlementListCurrentPageNum < settlementListPageCount)
                this.btnUp.Enabled = this.btnDown.Enabled = true;
            setUpDownButtonImage();
        }

        private void setUpDownButtonImage()
        {
            // Enabled buttons show ArrowUp and ArrowDown, disabled ones the ArrowUp2 and
            // ArrowDown2 images.
            this.btnUp.BackgroundImage = btnUp.Enabled ? global::BELVANIA.Properties.Resources.ArrowUp : global::BELVANIA.Properties.Resources.ArrowUp2;
            this.btnDown.BackgroundImage = btnDown.Enabled ? global::BELVANIA.Properties.Resources.ArrowDown : global::BELVANIA.Properties.Resources.ArrowDown2;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Because the buttons are disabled at the ends, the page stays between 1 and the page
            // count. The first row shown is (page - 1) * 8, so page 3 scrolls to row 16.
            settlementListCurrentPageNum--;
            this.setUpDownButtonStatus();
            dgvSettlements.FirstDisplayedScrollingRowIndex = (settlementListCurrentPageNum - 1) * settlementListPageSize;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            settlementListCurrentPageNum++;
            this.setUpDownButtonStatus();
            dgvSettlements.FirstDisplayedScrollingRowIndex = (settlementListCurrentPageNum - 1) * settlementListPageSize;
        }

        /// <summary>
        /// 检查是不是有权限操作菜单.
        /// </summary>
        private bool CheckPermission(string PermissionName)
        {
            // The user returned by authentication becomes FrmMain.ManageUser; when no manage user
            // results, the logged-in user is restored and false is returned.
            if (!App.HasPermission(PermissionName, PermissionType.Read))
            {
                Program.FrmMain.ManageUser = FrmOperationAuth.GetUser(PermissionName);
            }
            if (Program.FrmMain.ManageUser == null)//取消时直接返回
            {
                Program.FrmMain.ManageUser = App.CurrentUser;
                //鉴权失败后仍可能在frmValnoLor上输入userid/card number改变了frmValnoLor.ManageUser的值,导致两处显示authorized by不一致,故上行代码恢复原登录user.
                return false;
            }
            return true;
        }

        private void btnReOpenCheck_Click(object sender, EventArgs e)
        {
            // Checks run in this order: permission, terminal connection, then confirmation; any
            // failure returns before the background process is stopped.
            if (!CheckPermission("ReOpen Check")) return;
            if (App.ConsoleTerminal == null || !App.ConsoleTerminal.Connectable)
            {
                App.POSInfo(Language.Get("CannotConnectToTheICserver", "Cannot connect to the IC server !"));
                return;
            }
            // The reopen is recorded under the authorizing manager when there is one, otherwise
            // under the logged-in user.
            int ReOpenID = Program.FrmMain.ManageUser != null ? Program.FrmMain.ManageUser.Id : App.CurrentUser.Id;
           if (!App.POSConfirm(Language.Get("DoYouWantToReOpenTheOrder", "Do you want to ReOpen the order# ") + _salesOrder.ShortID + "?"))
           {
               return;
           }
           // Paused here and restarted after either branch, whatever the reopen result.
           _Obj.StopBackgroundProcess("btnBringBack_Click");
           // Takeout orders (dispatch ID 1 or Takeout) use the takeout reopen; ID 0 reopens onto
           // the order's table; any other type reopens nothing but still saves the date and closes
           // with OK.
           if (_salesOrder.OrderDispatchTypeID == 1 || _salesOrder.OrderDispatchType == SalesOrderDispatchType.Takeout)
           {
               int i = BELVANIA.Instruction.Order.ReOpenCheckTakeOutOrder(ReOpenID, _salesOrder);
               if (i == 1)
               {
                   App.POSInfo(Language.Get("OrderReopenCheckSuccessfully", "Order reopen check successfully."));
               }
           }
           else if (_salesOrder.OrderDispatchTypeID ==0)
           {
               int i = BELVANIA.Instruction.Order.ReOpenCheck(ReOpenID, _salesOrder, _salesOrder.TableID);
               // A result of -1 or 0 reports the table as occupied; 1 first shows a ReopenCheck
               // audit log dialog with the owner's ManageUser and the order total, then reports
               // success.
               switch (i)
               {
                   case -1:
                       App.POSError(string.Format(Language.Get("TableIsBeingOccupiedOrderCannotBeBroughtBack", "Table {0} is being Occupied, Order {1} cannot be brought back."), _salesOrder.TableID, _salesOrder.ShortID));
                       break;
                   case 0:
                       App.POSError(string.Format(Language.Get("TableIsBeingOccupiedOrderCannotBeBroughtBack", "Table {0} is being Occupied, Order {1} cannot be brought back."), _salesOrder.TableID, _salesOrder.ShortID));
                       break;
                   case 1:
                       AuditLog.AuditLog frmReopen_log = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.ReopenCheck, _Obj.ManageUser.Id, _salesOrder.ShortID, _salesOrder.Id, Guid.Empty, _salesOrder.TotalAmount);
                       frmReopen_log.ShowDialog();
                       frmReopen_log.Dispose();
                       App.POSInfo(Language.Get("OrderReopenCheckSuccessfully", "Order reopen check successfully."));
                       break;
               }
           }
           _Obj.StartBackgroundProcess();
           BELVANIA.FloorPlan.Commom.Function.SaveValueToConfig("SyncSaleLastDateTime", this._salesOrder.OrderStartDateTime.ToString("yyyy-MM-dd"));
           //关闭当前窗口.
           this.DialogResult = DialogResult.OK;
        }


        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes the dialog with Cancel, so the caller sees no reopen.
            DialogResult = DialogResult.Cancel;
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
        /// Designer layout: the grid columns bind TypeName, ReceivedAmount and ChangeAmount, the
        /// last two formatted as currency with C2. Each button's Click and the form's Load handler
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPreviwCheck));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ppcPreviewCheck = new System.Windows.Forms.PrintPreviewControl();
            this.dgvSettlements = new System.Windows.Forms.DataGridView();
            this.SettlementType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tips = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRefund = new System.Windows.Forms.Button();
            this.btnPay = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblCheckID = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnReOpenCheck = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettlements)).BeginInit();
            this.SuspendLayout();
            // 
            // ppcPreviewCheck
            // 
            this.ppcPreviewCheck.AutoZoom = false;
            resources.ApplyResources(this.ppcPreviewCheck, "ppcPreviewCheck");
            this.ppcPreviewCheck.Name = "ppcPreviewCheck";
            this.ppcPreviewCheck.UseAntiAlias = true;
            this.ppcPreviewCheck.Zoom = 1D;
            // 
            // dgvSettlements
            // 
            this.dgvSettlements.AllowUserToAddRows = false;
            this.dgvSettlements.AllowUserToDeleteRows = false;
            this.dgvSettlements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSettlements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SettlementType,
            this.Amount,
            this.Tips});
            resources.ApplyResources(this.dgvSettlements, "dgvSettlements");
            this.dgvSettlements.MultiSelect = false;
            this.dgvSettlements.Name = "dgvSettlements";
            this.dgvSettlements.ReadOnly = true;
            this.dgvSettlements.RowTemplate.Height = 23;
            this.dgvSettlements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // SettlementType
            // 
            this.SettlementType.DataPropertyName = "TypeName";
            this.SettlementType.Frozen = true;
            resources.ApplyResources(this.SettlementType, "SettlementType");
            this.SettlementType.Name = "SettlementType";
            this.SettlementType.ReadOnly = true;
            // 
            // Amount
            // 
            this.Amount.DataPropertyName = "ReceivedAmount";
            dataGridViewCellStyle1.Format = "C2";
            dataGridViewCellStyle1.NullValue = null;
            this.Amount.DefaultCellStyle = dataGridViewCellStyle1;
            this.Amount.Frozen = true;
            resources.ApplyResources(this.Amount, "Amount");
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            // 
            // Tips
            // 
            this.Tips.DataPropertyName = "ChangeAmount";
            dataGridViewCellStyle2.Format = "C2";
            dataGridViewCellStyle2.NullValue = null;
            this.Tips.DefaultCellStyle = dataGridViewCellStyle2;
            this.Tips.Frozen = true;
            resources.ApplyResources(this.Tips, "Tips");
            this.Tips.Name = "Tips";
            this.Tips.ReadOnly = true;
            // 
            // btnRefund
            // 
            this.btnRefund.AllowDrop = true;
            this.btnRefund.BackColor = System.Drawing.Color.FromArgb(209, 224, 182);
            resources.ApplyResources(this.btnRefund, "btnRefund");
            this.btnRefund.ForeColor = System.Drawing.Color.Black;
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.UseVisualStyleBackColor = false;
            this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // btnPay
            // 
            this.btnPay.AllowDrop = true;
            this.btnPay.BackColor = System.Drawing.Color.FromArgb(209, 224, 182);
            resources.ApplyResources(this.btnPay, "btnPay");
            this.btnPay.ForeColor = System.Drawing.Color.Black;
            this.btnPay.Name = "btnPay";
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AllowDrop = true;
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(209, 224, 182);
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblCheckID
            // 
            resources.ApplyResources(this.lblCheckID, "lblCheckID");
            this.lblCheckID.Name = "lblCheckID";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnExit
            // 
            this.btnExit.AllowDrop = true;
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(209, 224, 182);
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnDown
            // 
            this.btnDown.AllowDrop = true;
            this.btnDown.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowDown;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.AllowDrop = true;
            this.btnUp.BackgroundImage = global::BELVANIA.Properties.Resources.ArrowUp;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnReOpenCheck
            // 
            this.btnReOpenCheck.AllowDrop = true;
            this.btnReOpenCheck.BackColor = System.Drawing.Color.FromArgb(209, 224, 182);
            resources.ApplyResources(this.btnReOpenCheck, "btnReOpenCheck");
            this.btnReOpenCheck.ForeColor = System.Drawing.Color.Black;
            this.btnReOpenCheck.Name = "btnReOpenCheck";
            this.btnReOpenCheck.UseVisualStyleBackColor = false;
            this.btnReOpenCheck.Click += new System.EventHandler(this.btnReOpenCheck_Click);
            // 
            // FrmPreviwCheck
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnReOpenCheck);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblCheckID);
            this.Controls.Add(this.dgvSettlements);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPay);
            this.Controls.Add(this.btnRefund);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.ppcPreviewCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmPreviwCheck";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmPreviwCheck_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettlements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
