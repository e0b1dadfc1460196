/*
 * Prints customer receipts and drives the floor-plan tabs on the main floor form. Print checks
 * permissions, the customer printer and the order's checkout state. It then either prints one
 * order and saves its table status, or merges the items of every table in a multi-table party into
 * a clone and prints that. On load, init wires the handlers once and builds one tab label per
 * entry in App.FloorPlans, which is filled from the FloorPlan database table when empty.
 * SetFloorPlanLocation picks the default tab, and FloorPlanClick highlights it and reloads its
 * table controls through intelliObject. The load and click handlers reset
 * ExitFloorPlanStayDateTime to App.ExitFloorPlanTime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data;

using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms.POS;
using BELVANIA.Forms;
using BELVANIA.POS;
using System.Linq;
using static BELVANIA.Language;

namespace BELVANIA.ValnoLor
{
	public partial class frmValnoLor : Form
	{
		/// <summary>
		/// Prints the customer receipt for CurrentSalesOrder. After a single-order print, IsLock
		/// true saves the table as Checkouted and false saves it as Idle. Any exception is only
		/// logged, so the caller cannot tell whether printing happened.
		/// </summary>
		public void Print(SalesOrder CurrentSalesOrder, bool IsLock)
        {
			// Set only when this call loaded the shared Instruction.Order.PartyDatas itself, so
			// that data is cleared before returning and a later print does not reuse it.
			bool isRelease = false;
			try
			{
				// A user without the Print permission can still go on if an operator authorizes
				// the operation; otherwise the method returns with nothing printed.
				if (!App.HasPermission("Print", PermissionType.Authorized))
				{
					if (!BELVANIA.Forms.FrmOperationAuth.Authenticate("Print"))
					{
						return;
					}
				}

				// Stays null when no table is selected or no used-table record exists for it, and
				// is passed to ShowPos in that state.
				UsedTable CurrentUsedTable = null;
				if (App.CurrentTable != null)
				{
					CurrentUsedTable = new UsedTable().Get(App.CurrentTable.Id);
					if (CurrentUsedTable != null)
					{
						// A table whose receipt was already printed counts as a reprint and needs
						// the separate ReprintCustomerReceipt authorization as well.
						if (CurrentUsedTable.FlagPrinted == true)
						{
							if (!App.HasPermission("ReprintCustomerReceipt", PermissionType.Authorized))
							{
								if (!BELVANIA.Forms.FrmOperationAuth.Authenticate("ReprintCustomerReceipt"))
								{
									return;
								}
							}
						}
					}
				}

				BELVANIA.PrintEnginee.PrinterMapping printerMapping = null;

				// With no printer mappings, or a customer printer with an empty physical printer
				// name, the printer configuration form opens instead of printing. A null customer
				// printer returns without any form.
				if ((App.POS.PrinterMappings == null) || (App.POS.PrinterMappings.Count == 0))
				{
					App.PopPrinterConfigForm();
					return;
				}
				else
				{
					printerMapping = App.GetCustomerPrinter();
					if (printerMapping == null) { return; }
					
					if (printerMapping.PhysicalPrinter.Length < 1)
					{
						App.PopPrinterConfigForm();
						return;
					}
				}

				// Totals are recalculated before isCheckOut and the later steps read the order.
				CurrentSalesOrder.calculate();

				// An order that does not pass isCheckOut goes back to the POS screen for this
				// table instead of printing.
				if (!isCheckOut(CurrentSalesOrder))
				{
					ShowPos(CurrentUsedTable, CurrentSalesOrder);
					return;
				}

				// Split orders are handed to SplitBills together with IsLock, and this method does
				// nothing further for them.
				if (CurrentSalesOrder.FlagSalesOrderSplitted)
                {
					SplitBills(CurrentSalesOrder, IsLock);
					return;
                }

				// The user is asked whether to print this table alone or with its party. This
				// happens only in normal dispatch mode, with no party data loaded yet, when the
				// order's table belongs to the current party and that party spans several tables.
				if (App.OrderDispatchMode == DispatchMode.Normal && BELVANIA.Instruction.Order.PartyDatas == null &&
					intelliObject != null && intelliObject.Partying != null && intelliObject.PartyIsMutilTables(CurrentSalesOrder.TableID))
                {
					InfoForm frm = new InfoForm("此台正在宴会聚餐...是否要单独先打印帐单?", InformationType.Confirm2);
					frm.OKText = "单独打印";
					frm.OtherText = "一起打印";
					var result = frm.ShowDialog();
					frm.Close();
					frm.Dispose();
					// OK keeps the single-table path, Retry loads the party data for this order
					// and marks it for release, and any other result cancels the print.
					if (result == DialogResult.OK)
					{
						//不动
					}
					else if (result == DialogResult.Retry)
					{
						// Fills PartyDatas from the current party; if nothing is found the print
						// is abandoned.
						BELVANIA.Instruction.Order.GetPartyByOrder(CurrentSalesOrder, intelliObject.Partying);
						if (BELVANIA.Instruction.Order.PartyDatas == null)
						{ return; }
						isRelease = true;
					}
					else
					{ 
						return;
					}
				}
				
				// The gift-card prompt is offered only when the order has no order discount yet
				// and the FlagGiftCardSelectOnPrint setting is on, which defaults to false.
				if (CurrentSalesOrder.OrderDiscount == null)
				{
					if (BELVANIA.Business.AppConfiguration.GetValue("FlagGiftCardSelectOnPrint", false))
                    {
                        if (App.POSConfirm(BELVANIA.Language.Get("Doyouwanttouseagiftcard", "Do you want to use a gift card?")))
                        {
                            Dictionary<int, decimal> giftCardPayments = new Dictionary<int, decimal>();
							var giftCardForm = new BELVANIA.Forms.POS.FormGiftCard(CurrentSalesOrder, giftCardPayments);
							// The form starts from the amount already received on the order.
							giftCardForm.Payment = CurrentSalesOrder.TotalReceivedAmount;
							giftCardForm.Order = CurrentSalesOrder;
							
							if (giftCardForm.ShowDialog() == DialogResult.OK)
							{
								// A positive DiscountID found in the discount table becomes the
								// order discount, recorded against the current user together with
								// the card number. The discount is then recalculated and the order
								// saved before printing.
								if (giftCardForm.DiscountID > 0)
								{
									Discount NewDiscount = new Discount().Get(giftCardForm.DiscountID);
									if (NewDiscount != null)
									{
										CurrentSalesOrder.OrderDiscountUserID = App.CurrentUser.Id;
										CurrentSalesOrder.OrderDiscount = NewDiscount;
										CurrentSalesOrder.GiftCardNumber = giftCardForm.CardNumber;
										CurrentSalesOrder.calculateDiscount();
										App.POS AppPos = new BELVANIA.App.POS();
										AppPos.SalesOrderSave(CurrentSalesOrder);
									}
								}
							}
							// Disposed whatever the dialog returned, because ShowDialog does not
							// dispose the form.
							giftCardForm.Dispose();
						}
					}				
				}

				if (BELVANIA.Instruction.Order.PartyDatas == null)
				{
					CurrentSalesOrder.calculate();

					// A receipt time more than one day old is replaced with now. For example, an
					// order opened two days ago prints with the current time, while one opened an
					// hour ago keeps its own.
					if (CurrentSalesOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
						CurrentSalesOrder.ReceiptDateTime = DateTime.Now;

					CurrentSalesOrder.IsAyce = CurrentSalesOrder.IsAyce;

					// The customer message and the receipt go out before the order is marked
					// Closed and the table status is saved.
					App.BridaVo.SendCheckoutMessageToCustomerByWx(CurrentSalesOrder);
					App.PrintEnginee.PrintByCustomer(CurrentSalesOrder, printerMapping);
					CurrentSalesOrder.Status = SalesOrderStatus.Closed;
					// The saved table status depends on IsLock, but the form's own
					// CurrentTableStatus is set to Idle in both cases.
					if (IsLock)
					{
						App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Checkouted, CurrentSalesOrder.Id, true);
					}
					else
					{
						App.AppPos.SaveTableStatus(App.CurrentTable, TableStaus.Idle, CurrentSalesOrder.Id, true);
					}
					App.CurrentTableStatus = TableStaus.Idle;
					// An empty CheckoutStatus gets the default "1,3;" before saving; an existing
					// value is kept.
					if (CurrentSalesOrder.CheckoutStatus.Length <= 0)
					{
						CurrentSalesOrder.CheckoutStatus = "1,3;";
					}
					// Saved locally first, then saved again under the console terminal's number
					// when that terminal is reachable.
					CurrentSalesOrder.Update();

					if (App.ConsoleTerminal.Connectable)
					{
						CurrentSalesOrder.Update(App.ConsoleTerminal.TerminalNumber);
					}
				}
				else
				{
					// The clone receives the items of each party table listed in
					// PartyDatas["TableIDs"], so one receipt covers the whole party.
					var NewSalesOrder =  CurrentSalesOrder.Clone();
					var outs = BELVANIA.POS.Commom.GetPartyTableList(string.Format("{0}", BELVANIA.Instruction.Order.PartyDatas["TableIDs"]));
					foreach (var item in outs)
					{
						// A table with no used-table record, no order, or an order without items
						// is skipped. Each table whose items are merged is set to Idle with its
						// own order id.
						var UsedTable = App.MonkeyUsedTable.Get(item.Id);
						if (UsedTable != null)
						{
							var monSalesOrder = CurrentSalesOrder.GetSalesOrderAndDetailsByID(UsedTable.TerminalNumber, UsedTable.SalesOrderID);
							if (monSalesOrder != null && monSalesOrder.Items.Count > 0)
							{
								NewSalesOrder.Items.AddRange(monSalesOrder.Items);
								App.AppPos.SaveTableStatus(item, TableStaus.Idle, monSalesOrder.Id, false);
							}
						}
					}
					NewSalesOrder.calculate();
					// The party's OrderName is put into Priority on the merged order before it is
					// printed.
					NewSalesOrder.Priority = BELVANIA.Instruction.Order.PartyDatas["OrderName"].ToString();
					App.BridaVo.SendCheckoutMessageToCustomerByWx(CurrentSalesOrder);
					App.PrintEnginee.PrintByCustomer(NewSalesOrder, printerMapping);
					if (isRelease)
					{
						BELVANIA.Instruction.Order.PartyDatas = null;
					}
				}
			}
			catch (Exception ex)
			{
				// Logs the message plus the inner exception and does not rethrow.
				Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "Print:");
			}
			// Runs after the catch as well, so party data loaded by this call is released even
			// when printing throws.
			if (isRelease)
			{
				BELVANIA.Instruction.Order.PartyDatas = null;
			}
		}
		
		/// <summary>
		/// While parties exist, each call flips the TakeOut color between black and green, so
		/// repeated calls make it blink. The caption becomes TakeOutText, two spaces and the count
		/// in brackets, e.g. [2] for two parties. With no parties it returns to black with the
		/// plain caption.
		/// </summary>
		private void DisplayNetSales() 
		{
			if (intelliObject.PartyCount > 0)
			{
				this.TakeOut.ForeColor = (this.TakeOut.ForeColor == Color.Black) ? Color.Green : Color.Black;
				this.TakeOut.Text = String.Format("{0}  [{1}]", TakeOutText, intelliObject.PartyCount);
			}
			else
			{
				this.TakeOut.ForeColor = Color.Black;
				this.TakeOut.Text = String.Format("{0}", TakeOutText);
			}
		}

		private void CheckTakeOut()
		{
		}

		/// <summary>
		/// Draws oldBmp stretched onto a new bitmap of exactly newWidth by newHeight with
		/// high-quality bilinear filtering, without keeping the aspect ratio. The caller owns the
		/// returned bitmap.
		/// </summary>
		private System.Drawing.Bitmap GetNewBitMap(System.Drawing.Bitmap oldBmp, int newWidth, int newHeight)
		{
			//存放画出的新图
			System.Drawing.Bitmap previewImage = new System.Drawing.Bitmap(newWidth, newHeight);
			//临时画板
			System.Drawing.Graphics tempgraphics = System.Drawing.Graphics.FromImage(previewImage);
			//要画区域
			System.Drawing.Rectangle oldImageRect = new System.Drawing.Rectangle(0, 0, oldBmp.Width, oldBmp.Height);
			//要画大小
			System.Drawing.Rectangle mydrawRect = new System.Drawing.Rectangle(0, 0, newWidth, newHeight);
			//高质插值法
			tempgraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
			//进行插值应用
			tempgraphics.DrawImage(oldBmp, mydrawRect, oldImageRect, System.Drawing.GraphicsUnit.Pixel);
			// The Graphics object must be disposed before the bitmap it drew on is handed out.
			tempgraphics.Dispose();
			return previewImage;
		}

		/// <summary>
		/// Load runs init, resets the order state, switches the sample table face, starts the timer
		/// and then shows the waiter. An exception in the try block is only logged, and the steps
		/// after it still run.
		/// </summary>
		private void frmValnoLor_Load(object sender, EventArgs e)
		{
			GetProductSpandtime();

			// The form covers the whole of the first screen in Screen.AllScreens.
			this.Bounds = Screen.AllScreens[0].Bounds;
			this.Location = Screen.AllScreens[0].Bounds.Location;

			Utility.WriteLog("frmValnoLor_Load.Start", "frmValnoLor.frmValnoLor_Load");
			try
			{
				Utility.WriteLog("frmValnoLor_Load.Init.Start", "frmValnoLor.frmValnoLor_Load.Init");
				ShowTodayInfo();
				init();
				App.MultipleEngine.UDP.IsRefresh = true;
				Utility.WriteLog("frmValnoLor_Load.Init.End", "frmValnoLor.frmValnoLor_Load.Init");
				// Dispatch mode, current order and current table are reset so the form opens with
				// nothing selected.
				App.OrderDispatchMode = DispatchMode.Normal;
				CurrentSalesOrder = null;
				App.CurrentTable = null;
				lblver.Text = Ver;

				SwitchFace();

				timer.Start();
			}
			catch (Exception ee)
			{
				Utility.WriteErrorLog(ee.Message, "ValnoLor_LoadData");
			}
			ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
			App.MultipleEngine.UDP.IsRefresh = true;

			Utility.WriteLog("frmValnoLor_Load.ShowWaiter.Start", "frmValnoLor.frmValnoLor_Load.ShowWaiter");
			ShowWaiter();
			Utility.WriteLog("frmValnoLor_Load.ShowWaiter.End", "frmValnoLor.frmValnoLor_Load.ShowWaiter");
			Utility.WriteLog("frmValnoLor_Load.End", "frmValnoLor.frmValnoLor_Load");

			ShowTodayInfo();
		}

		/// <summary>
		/// Styles the sample table label lblT1 according to FloorPlanTableStyle. "jianjie" uses the
		/// plain FloorPlanTableBgColor with no image, while "text" and any other value load their
		/// own image scaled to the label's size. The previous image is disposed before it is
		/// replaced.
		/// </summary>
		private void SwitchFace()
		{
			if (FloorPlanTableStyle == "jianjie")
			{
				lblT1.BackColor = FloorPlanTableBgColor;
				if (lblT1.Image != null) { lblT1.Image.Dispose(); lblT1.Image = null; }
			}
			else if (FloorPlanTableStyle == "text")
			{
				lblT1.BackColor = Color.Empty;
				if (lblT1.Image != null) { lblT1.Image.Dispose(); lblT1.Image = null; }

				// The path is written with backslashes and then converted to the platform's
				// directory separator.
				Bitmap OldBmp = new Bitmap(String.Format(@"{0}\Image\HaoHua\DinningR2_Sent.png", Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
				Image NewBmp = (Image)GetNewBitMap(OldBmp, lblT1.Width, lblT1.Height);
				lblT1.Image = NewBmp;
			}
			else
			{
				lblT1.BackColor = Color.Empty;
				if (lblT1.Image != null) { lblT1.Image.Dispose(); lblT1.Image = null; }

				Bitmap OldBmp = new Bitmap(String.Format(@"{0}\Image\JianJie\DinningR4_Normal.png", Application.StartupPath).Replace('\\', System.IO.Path.DirectorySeparatorChar));
				Image NewBmp = (Image)GetNewBitMap(OldBmp, lblT1.Width, lblT1.Height);
				lblT1.Image = NewBmp;
			}
		}

		/// <summary>
		/// The body runs only while IsInit is true and clears it at once, so repeated calls do not
		/// attach the handlers twice.
		/// </summary>
		private void init()
		{
			if (IsInit)
			{
				FloorplanUsedTable = App.Tables;
				IsInit = false;
				this.Disposed += new EventHandler(frmValnoLor_Disposed);

				pnlFloorPlan.Click += new EventHandler(pnlFloorPlan_Click);

				timer.Tick += new EventHandler(timer_Tick);
				// The timer ticks every 100 ms.
				timer.Interval = 100;
				timer.Enabled = true;

				// OrderStyle 99 and disabled delivery each replace the TakeOut caption; only in
				// the remaining case does TakeOutEnabled enable or disable the button. TakeOutText
				// keeps the final caption for DisplayNetSales.
				if (App.OrderStyle == 99)
				{
					TakeOut.Text = "预约";
				}
				else if (App.DeliveryEnabled == false)
				{
					TakeOut.Text = "预订";
				}
				else
				{
					TakeOut.Enabled = App.TakeOutEnabled;
				}
				Delivery.Enabled = App.DeliveryEnabled;
				button_Reserve.Enabled = App.ReserveEnabled;
				button_NetSales.Enabled = App.NetSalesEnabled;
				TakeOutText = TakeOut.Text;

				Utility.WriteLog("frmValnoLor_Load.Init.IntelliObject.Start", "frmValnoLor.frmValnoLor_Load.Init.IntelliObject");
				// intelliObject has to exist before pnlFloorPlan_Click and FloorPlanClick below,
				// which both call into it.
				intelliObject = new IntelliObject(this);
				Utility.WriteLog("frmValnoLor_Load.Init.IntelliObject.End", "frmValnoLor.frmValnoLor_Load.Init.IntelliObject");

				Utility.WriteLog("frmValnoLor_Load.Init.MainMenu.Start", "frmValnoLor.frmValnoLor_Load.Init.MainMenu");
				// MenuButtom has to exist before pnlFloorPlan_Click, which calls SetTableStatus on
				// it.
				MenuButtom = new MainMenu(this, CurrentSalesOrder);
				Utility.WriteLog("frmValnoLor_Load.Init.MainMenu.End", "frmValnoLor.frmValnoLor_Load.Init.MainMenu");
				MenuButtom.SetTableStatus();

				Utility.WriteLog("frmValnoLor_Load.Init.FloorPlansMenuInitialization.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization");
				// Builds the tab labels and sets currentFloorplan, which FloorPlanClick below
				// highlights and loads.
				FloorPlansMenuInitialization();
				Utility.WriteLog("frmValnoLor_Load.Init.FloorPlansMenuInitialization.End", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization");

				lblTableInfo.BackColor = Color.Empty;

				Utility.WriteLog("frmValnoLor_Load.Init.pnlFloorPlan_Click.Start", "frmValnoLor.frmValnoLor_Load.Init.pnlFloorPlan_Click");
				// Called directly with null arguments to clear the table selection and table info
				// at start-up.
				pnlFloorPlan_Click(null, null);
				Utility.WriteLog("frmValnoLor_Load.Init.pnlFloorPlan_Click.End", "frmValnoLor.frmValnoLor_Load.Init.pnlFloorPlan_Click");

				Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick");
				FloorPlanClick();
				Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick");

				try
				{
					Thread th = new Thread(new ThreadStart(CheckTakeOut));
					th.Start();
				}
				catch { }
			}
		}

		/// <summary>
		/// A click on empty floor space resets the menu buttons, removes the used-table selection
		/// and clears the table info. Errors are logged, and the idle time is reset either way.
		/// </summary>
		private void pnlFloorPlan_Click(object sender, EventArgs e)
		{
			try
			{
				MenuButtom.SetTableStatus();
				intelliObject.RemoveUsedTable();
				ShowTableInfo(null, null, null);
			}
			catch (Exception ex)
			{
				Utility.WriteErrorLog(ex.Message, "pnlFloorPlan_Click");
			}
			ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
		}

		private void FloorPlansMenuInitialization()
		{
			// The database is read only while App.FloorPlans is empty. If the connection fails,
			// nothing is loaded and the tabs are built from whatever the dictionary holds.
			if (App.FloorPlans.Count < 1)
            {
				SqlServer DB = new SqlServer(DatabaseHelper.GetDatabaseConnectionString());
				if (DB.IsConn())
				{
					DB.CmdText = "select [Name],[Value] from dbo.[FloorPlan] Order By Sort Desc";				
					System.Data.DataRow[] drs = DB.GetRows();
					foreach (DataRow dr in drs)
					{
						string Name = string.Format("{0}", dr["Name"]);
						// Rows arrive sorted by Sort descending. The first row for a name wins and
						// later rows with the same name are ignored.
						if (!App.FloorPlans.ContainsKey(Name))
						{
							string Value = string.Format("{0}", dr["Value"]);
							// Splits on CR and LF and drops empty entries, so a value of A1, CRLF,
							// A2, CRLF yields the two entries A1 and A2.
							string[] tables = Value.Split(new char[]{'\r','\n' },StringSplitOptions.RemoveEmptyEntries);
							App.FloorPlans.Add(Name, tables);
						}
					}
				}
				DB.Dispose();
            }
						
			pnlFloorDesigns.AutoScroll = true;

			Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount");
			Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount.End", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.GetDinningCount");

			Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation");
			SetFloorPlanLocation(App.FloorPlans.Keys.ToList());
			Utility.WriteLog("FrmMain.ShowDialog.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation.End", "frmValnoLor.frmValnoLor_Load.Init.FloorPlansMenuInitialization.SetFloorPlanLocation");
		}

		/// <summary>
		/// Lays out one label per floor plan in pnlFloorDesigns with 5-pixel margins. One label
		/// fills the panel, two are stacked, three or four form a two-by-two grid, and larger
		/// counts use the placement overload.
		/// </summary>
		private void SetFloorPlanLocation(List<string> FloorPlans)
		{
			pnlFloorDesigns.SuspendLayout();

			Point location = new Point();
			Size size = new Size();
			int count = 0;

			int leftMargin = 5;
			int topMargin = 5;

			location.X = leftMargin;
			location.Y = topMargin;

			switch (FloorPlans.Count)
			{
				case 1:
					// For a 300 by 200 panel: width 300 - 5 - 5 - 2 = 288 and height 200 - 5 - 5 -
					// 2 = 188.
					size.Width = pnlFloorDesigns.Width - leftMargin - leftMargin - 2;
					size.Height = pnlFloorDesigns.Height - topMargin - topMargin - 2;

					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[0], location, size, 0));
					break;
				case 2:
					size.Width = pnlFloorDesigns.Width - leftMargin - leftMargin - 2;
					size.Height = (pnlFloorDesigns.Height - topMargin - topMargin - 6) / 2;

					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[0], location, size, 0));
					location.Y += size.Height + topMargin;
					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[1], location, size, 1));
					break;
				case 3:
					// For a 300 by 200 panel each cell is (300 - 16) / 2 = 142 wide and (200 - 16)
					// / 2 = 92 tall. The second column starts at 5 + 142 + 5 = 152 and the second
					// row at 5 + 92 + 5 = 102.
					size.Width = (pnlFloorDesigns.Width - leftMargin - leftMargin - 6) / 2;
					size.Height = (pnlFloorDesigns.Height - topMargin - topMargin - 6) / 2;

					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[0], location, size, 0));
					location.X += size.Width + leftMargin;
					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[1], location, size, 1));
					location.X = leftMargin;
					location.Y += size.Height + topMargin;
					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[2], location, size, 2));
					break;
				case 4:
					size.Width = (pnlFloorDesigns.Width - leftMargin - leftMargin - 6) / 2;
					size.Height = (pnlFloorDesigns.Height - topMargin - topMargin - 6) / 2;

					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[0], location, size, 0));
					location.X += size.Width + leftMargin;
					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[1], location, size, 1));
					location.X = leftMargin;
					location.Y += size.Height + topMargin;
					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[2], location, size, 2));
					location.X += size.Width + leftMargin;
					pnlFloorDesigns.Controls.Add(CreateStatusLabel(FloorPlans[3], location, size, 3));
					break;
				default:
					// Each label is (300 - 20) / 3 = 93 wide for a 300-pixel panel. The first
					// three labels fill the top row, and the third moves the point to X 5 and Y
					// height + 10. Every later label continues to the right on that second row,
					// and AutoScroll makes any overflow reachable.
					size.Width = (pnlFloorDesigns.Width - leftMargin - leftMargin - 10) / 3;
					size.Height = (pnlFloorDesigns.Height - topMargin - topMargin - 6) / 2;
					foreach (var FloorPlan in FloorPlans)
					{
						Label label = SetLocationPoint(FloorPlan, ref location, size, 2, size.Width + leftMargin, leftMargin, size.Height + topMargin + topMargin, count);
						pnlFloorDesigns.Controls.Add(label);
						count++;
					}
					break;
			}

			// DefaultFloorDesignIndex, default 0, picks the tab selected at start. An index past
			// the last label falls back to the first label, and with no labels currentFloorplan is
			// left as it was.
			int DefaultFloorDesignIndex = AppConfiguration.GetValue("DefaultFloorDesignIndex", 0);
			if (pnlFloorDesigns.Controls.Count > DefaultFloorDesignIndex)
			{
				currentFloorplan = (System.Windows.Forms.Label)pnlFloorDesigns.Controls[DefaultFloorDesignIndex];
			}
			else if (pnlFloorDesigns.Controls.Count > 0)
			{
				currentFloorplan = (System.Windows.Forms.Label)pnlFloorDesigns.Controls[0];
			}

			pnlFloorDesigns.ResumeLayout();
		}

		/// <summary>
		/// Moves p for the tab at index. With at most six tabs, indexes 1, 3 and 5 step right 45,
		/// and 2 and 4 start a new row at X 42, 28 lower. With more tabs, indexes 1 to 3 step right
		/// 32. From index 4 on, p cycles through FloorPlanPosition: One starts a row at X 15, 32
		/// lower, and Two to Four step right 32, so rows hold four tabs. The cycle state lives in
		/// the field and carries over between calls.
		/// </summary>
		private void SetLocationPoint(ref Point p, int totalCount, int index)
		{
			switch (index)
			{
				case 0:
					break;
				case 1:
					if (totalCount <= 6)
						p.X += 45;
					else
						p.X += 32;
					break;
				case 2:
					if (totalCount <= 6)
					{
						p.X = 42;
						p.Y += 28;
					}
					else
					{
						p.X += 32;
					}
					break;
				case 3:
					if (totalCount <= 6)
					{
						p.X += 45;
					}
					else
						p.X += 32;
					break;
				case 4:
					if (totalCount <= 6)
					{
						p.X = 42;
						p.Y += 28;
					}
					else
					{
						if (FloorPlanPosition == LocationPoint.HorizontalPositionOne)
						{
							p.X = 15;
							p.Y += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionTwo;
						}
						else if (FloorPlanPosition == LocationPoint.HorizontalPositionTwo)
						{
							p.X += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionThree;
						}
						else if (FloorPlanPosition == LocationPoint.HorizontalPositionThree)
						{
							p.X += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionFour;
						}
						else if (FloorPlanPosition == LocationPoint.HorizontalPositionFour)
						{
							p.X += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionOne;
						}
					}
					break;
				case 5:
					if (totalCount <= 6)
					{
						p.X += 45;
					}
					else
					{
						if (FloorPlanPosition == LocationPoint.HorizontalPositionOne)
						{
							p.X = 15;
							p.Y += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionTwo;
						}
						else if (FloorPlanPosition == LocationPoint.HorizontalPositionTwo)
						{
							p.X += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionThree;
						}
						else if (FloorPlanPosition == LocationPoint.HorizontalPositionThree)
						{
							p.X += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionFour;
						}
						else if (FloorPlanPosition == LocationPoint.HorizontalPositionFour)
						{
							p.X += 32;
							FloorPlanPosition = LocationPoint.HorizontalPositionOne;
						}
					}
					break;
				default:
					if (FloorPlanPosition == LocationPoint.HorizontalPositionOne)
					{
						p.X = 15;
						p.Y += 32;
						FloorPlanPosition = LocationPoint.HorizontalPositionTwo;
					}
					else if (FloorPlanPosition == LocationPoint.HorizontalPositionTwo)
					{
						p.X += 32;
						FloorPlanPosition = LocationPoint.HorizontalPositionThree;
					}
					else if (FloorPlanPosition == LocationPoint.HorizontalPositionThree)
					{
						p.X += 32;
						FloorPlanPosition = LocationPoint.HorizontalPositionFour;
					}
					else if (FloorPlanPosition == LocationPoint.HorizontalPositionFour)
					{
						p.X += 32;
						FloorPlanPosition = LocationPoint.HorizontalPositionOne;
					}
					break;
			}
		}

		/// <summary>
		/// Creates a label at p and advances p for the next one. Labels before index Col move right
		/// by ColNext, the label at index Col moves p to X Row and Y RowNext, and later labels move
		/// right again. With Col 2, the third label closes the first row. The label at count 0
		/// becomes currentFloorplan.
		/// </summary>
		private Label SetLocationPoint(string FloorPlan, ref Point p, Size s, int Col, int ColNext, int Row, int RowNext, int count)
		{
			Label label;
			if (count < Col)
			{
				label = CreateStatusLabel(FloorPlan, p, s, count);
				p.X += ColNext;
			}
			else if (count == Col)
			{
				label = CreateStatusLabel(FloorPlan, p, s, count);
				p.X = Row;
				p.Y = RowNext;
			}
			else
			{
				label = CreateStatusLabel(FloorPlan, p, s, count);
				p.X += ColNext;
			}

			if (count == 0)
			{
				currentFloorplan = label;
			}

			return label;
		}

		private Label CreateStatusLabel(string FloorPlan, Point locationPoint, int Index)
		{
			// Tabs created without a size are 70 by 35 pixels.
			return CreateStatusLabel(FloorPlan, locationPoint, new Size(70, 35), Index);
		}

		/// <summary>
		/// Name and Text both hold the floor-plan name. FloorPlanClick passes Name to
		/// LoadSavedFloorPlan, and lblFloorplan_Click reads back the index stored in Tag. The font
		/// is 9-point bold in the form's font family.
		/// </summary>
		private Label CreateStatusLabel(string FloorPlan, Point locationPoint, Size size, int Index)
		{
			string name = FloorPlan;
			string title = FloorPlan;
			Label label = new Label();
			label.Name = name;
			label.Text = title;
			label.Tag = Index;
			label.AutoSize = false;
			label.FlatStyle = FlatStyle.Flat;
			label.BorderStyle = BorderStyle.FixedSingle;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.ForeColor = Color.Black;
			label.Font = new Font(Font.FontFamily, 9f, FontStyle.Bold);
			label.Size = size;
			label.Location = locationPoint;
			label.Click += new EventHandler(lblFloorplan_Click);

			return label;
		}

		/// <summary>
		/// Switching floor plans first drops the selected order and table, then highlights the
		/// clicked label, loads its tables and clears the table info.
		/// </summary>
		private void lblFloorplan_Click(object sender, EventArgs e)
		{
			try
			{
				App.OrderDispatchMode = DispatchMode.Normal;
				CurrentSalesOrder = null;
				App.CurrentTable = null;
				currentFloorplan = (Label)sender;
				CurrentFloorplanIndex = Convert.ToInt32(currentFloorplan.Tag);
				FloorPlanClick();
				ShowTableInfo(null, null, null);
			}
			catch (Exception exception1)
			{
				Utility.WriteErrorLog(exception1.Message, "lblFloorplan_Click");
			}
			ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
		}

		/// <summary>
		/// Resets every tab to black on the default background, then marks currentFloorplan white
		/// on orange and reloads its tables. It needs currentFloorplan set, and every control in
		/// pnlFloorDesigns must be a Label for the casts. UDP refresh is requested even when
		/// loading failed.
		/// </summary>
		public void FloorPlanClick()
		{
			try
			{
				var iator = pnlFloorDesigns.Controls.GetEnumerator();
				while (iator.MoveNext())
				{
					((Label)iator.Current).ForeColor = Color.Black;
					((Label)iator.Current).BackColor = Color.Empty;
				}

				this.currentFloorplan.ForeColor = Color.White;
				this.currentFloorplan.BackColor = Color.Orange;

				Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan");
				LoadSavedFloorPlan(intelliObject, this.currentFloorplan.Name);
				Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.End", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan");
			}
			catch (Exception exception1)
			{
				Utility.WriteErrorLog(exception1.Message, "FloorPlanClick");
			}
			App.MultipleEngine.UDP.IsRefresh = true;
		}

		/// <summary>
		/// Makes up to three attempts: i counts 3, 2, 1 and the loop stops at 0. Each attempt
		/// starts by clearing the panel, and after the third failure the method returns without
		/// reporting an error.
		/// </summary>
		private void LoadSavedFloorPlan(IntelliObject intelliObject, string fileName)
		{
			int i = 3;
			while (i-- > 0)
			{
				try
				{
					ClearFloorPlanAndVariables();
					this.pnlFloorPlan.SuspendLayout();

					Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.GetControls.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.GetControls");
					var controls = intelliObject.GetControls(fileName);
					Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.GetControls.End", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.GetControls");
					
					Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.SetDinningTime.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.SetDinningTime");
					// Dining times are set on the controls before they are added to the panel and
					// before InitTableStatus runs.
					SetDinningTime(controls);
					Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.SetDinningTime.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.SetDinningTime");
					this.pnlFloorPlan.Controls.AddRange(controls);
					
					Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.InitTableStatus.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.InitTableStatus");
					intelliObject.InitTableStatus();
					Utility.WriteLog("frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.InitTableStatus.Start", "frmValnoLor.frmValnoLor_Load.Init.FloorPlanClick.LoadSavedFloorPlan.intelliObject.InitTableStatus");
					this.pnlFloorPlan.ResumeLayout();
				}
				catch
				{
					// Waits one second before the next attempt; from the load and click handlers
					// this happens on the UI thread, so the form does not respond during the wait.
					System.Threading.Thread.Sleep(1000);
					continue;
				}
				return;
			}
		}

		/// <summary>
		/// Removes every table control from pnlFloorPlan, with layout suspended while the controls
		/// are cleared.
		/// </summary>
		private void ClearFloorPlanAndVariables()
		{
			this.pnlFloorPlan.SuspendLayout();
			this.pnlFloorPlan.Controls.Clear();
			this.pnlFloorPlan.ResumeLayout();
		}
	}
}
