/*
 * Drives the check-out and split-bill flows of the floor-plan form for one sales order. CheckOrder
 * and SplitBills each mark the current table as CheckingOut and then check permission, validate
 * the items and show a modal checkout or split-bill dialog. On most early exits they restore the
 * table status: Using when IsLock is set, otherwise the status read at entry. A split order is
 * routed from CheckOrder into SplitBills, and party orders that span several tables are merged
 * into one clone so they settle together. Background processing is paused around each dialog and
 * restarted afterwards, table changes are announced through the UDP refresh flag, and
 * SendStatusToWx with GetHtml sends a fire-and-forget GET on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using static BELVANIA.FloorPlan.Commom;
using BELVANIA.Forms;
using BELVANIA.Instruction;
using BELVANIA.POS;
using BELVANIA.PrintEnginee;
namespace BELVANIA.ValnoLor
{
	public partial class frmValnoLor : Form
	{
		/// <summary>
		/// Runs the whole check-out for one order and returns silently when the order is null or
		/// CheckReg returns true. The steps run in this order: mark the table CheckingOut, check
		/// permission, reject empty orders, optionally allow only the order's user, validate items
		/// through isCheckOut, require a checkout printer, refuse orders locked elsewhere, resolve
		/// a party, then show frmCheckOut and record the outcome on the table.
		/// </summary>
		public void CheckOrder(SalesOrder CurrentSalesOrder, bool IsLock, bool FlagShowBackOrder)
		{
			bool flag = CurrentSalesOrder == null;
			if (!flag)
			{
				// A true result from CheckReg ends the call before any table status is touched.
				bool flag2 = CheckReg();
				if (!flag2)
				{
					// Split orders go to SplitBills, which does its own status handling,
					// permission check and dialog; nothing below runs for them.
					bool flagSalesOrderSplitted = CurrentSalesOrder.FlagSalesOrderSplitted;
					if (flagSalesOrderSplitted)
					{
						this.SplitBills(CurrentSalesOrder, IsLock);
					}
					else
					{
						// usedTable stays null unless a table record is found below. Every later
						// restore is guarded by a null check, so take-out orders and OrderStyle 8
						// skip all table updates.
						UsedTable usedTable = null;
						// tableStaus holds the status to restore if check-out is abandoned; it
						// keeps CheckOutEmpty when no table record is loaded.
						TableStaus tableStaus = TableStaus.CheckOutEmpty;
						// The table is tracked only when OrderStyle is not 8 and a real table with
						// an Id above 0 is selected.
						bool flag3 = App.OrderStyle != 8 && App.CurrentTable != null && App.CurrentTable.Id > 0;
						if (flag3)
						{
							bool flag4 = CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.InStore;
							if (flag4)
							{
								bool flag5 = App.CurrentTable == null;
								if (flag5)
								{
									return;
								}
								bool flag6 = App.CurrentTable.Id > 0;
								if (flag6)
								{
									usedTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
									bool flag7 = usedTable != null;
									if (flag7)
									{
										// The entry status is captured before the switch so the
										// restore paths can put it back; CheckingOut is persisted
										// straight away through SaveTableStatus.
										tableStaus = usedTable.TableStatus;
										usedTable.TableStatus = TableStaus.CheckingOut;
										App.AppPos.SaveTableStatus(usedTable);
									}
								}
							}
						}
						// Without the CheckOut quick-menu permission the operator must
						// authenticate. A failed or cancelled authentication restores the table
						// and stops.
						bool flag8 = !App.HasPermission("CheckOut", PermissionType.QuickMenu);
						if (flag8)
						{
							bool flag9 = FrmOperationAuth.Authenticate("Check out");
							if (!flag9)
							{
								bool orderDispatchMode = App.OrderDispatchMode == DispatchMode.Single;
								if (orderDispatchMode)
								{
									bool flag10 = usedTable != null;
									if (flag10)
									{
										// This is the restore rule used on the abandon paths of
										// this method: a locked call leaves the table in Using,
										// otherwise the table goes back to the status read at
										// entry. Outside single dispatch mode the block skips the
										// restore.
										bool flag11 = IsLock;
										if (flag11)
										{
											usedTable.TableStatus = TableStaus.Using;
											App.AppPos.SaveTableStatus(usedTable);
										}
										else
										{
											usedTable.TableStatus = tableStaus;
											App.AppPos.SaveTableStatus(usedTable);
										}
									}
								}
								return;
							}
						}
						bool flag12 = CurrentSalesOrder == null;
						if (flag12)
						{
							bool orderDispatchMode2 = App.OrderDispatchMode == DispatchMode.Single;
							if (orderDispatchMode2)
							{
								bool flag13 = usedTable != null;
								if (flag13)
								{
									bool flag14 = IsLock;
									if (flag14)
									{
										usedTable.TableStatus = TableStaus.Using;
										App.AppPos.SaveTableStatus(usedTable);
									}
									else
									{
										usedTable.TableStatus = tableStaus;
										App.AppPos.SaveTableStatus(usedTable);
									}
								}
							}
						}
						else
						{
							// An order with no items is not checked out; the table is restored and
							// the method ends without a message.
							bool flag15 = CurrentSalesOrder.Items.Count == 0;
							if (flag15)
							{
								bool orderDispatchMode3 = App.OrderDispatchMode == DispatchMode.Single;
								if (orderDispatchMode3)
								{
									bool flag16 = usedTable != null;
									if (flag16)
									{
										bool flag17 = IsLock;
										if (flag17)
										{
											usedTable.TableStatus = TableStaus.Using;
											App.AppPos.SaveTableStatus(usedTable);
										}
										else
										{
											usedTable.TableStatus = tableStaus;
											App.AppPos.SaveTableStatus(usedTable);
										}
									}
								}
							}
							else
							{
								// When check-out is limited to the ordering user, the first item's
								// UserID is taken as the order's owner.
								bool checkOutByOrderUserEnabled = App.CheckOutByOrderUserEnabled;
								if (checkOutByOrderUserEnabled)
								{
									bool flag18 = App.CurrentUser != null && CurrentSalesOrder.Items[0].UserID != App.CurrentUser.Id;
									if (flag18)
									{
										bool orderDispatchMode4 = App.OrderDispatchMode == DispatchMode.Single;
										if (orderDispatchMode4)
										{
											bool flag19 = usedTable != null;
											if (flag19)
											{
												bool flag20 = IsLock;
												if (flag20)
												{
													usedTable.TableStatus = TableStaus.Using;
													App.AppPos.SaveTableStatus(usedTable);
												}
												else
												{
													usedTable.TableStatus = tableStaus;
													App.AppPos.SaveTableStatus(usedTable);
												}
											}
										}
										// Names the owning user in the message, using the cached
										// App.Users entry when present and loading the user
										// otherwise; the name fills the message's {0} placeholder.
										App.POSInfo(string.Format(App.CheckOutByOrderUserMessage, App.Users.ContainsKey(CurrentSalesOrder.Items[0].UserID) ? App.Users[CurrentSalesOrder.Items[0].UserID].FullName : User.Get(CurrentSalesOrder.Items[0].UserID).FullName));
										return;
									}
								}
								// isCheckOut shows its own message when an item lacks weight or
								// price. The table is then restored and ShowPos is given the table
								// and the order.
								bool flag21 = !this.isCheckOut(CurrentSalesOrder);
								if (flag21)
								{
									bool orderDispatchMode5 = App.OrderDispatchMode == DispatchMode.Single;
									if (orderDispatchMode5)
									{
										bool flag22 = usedTable != null;
										if (flag22)
										{
											bool flag23 = IsLock;
											if (flag23)
											{
												usedTable.TableStatus = TableStaus.Using;
												App.AppPos.SaveTableStatus(usedTable);
											}
											else
											{
												usedTable.TableStatus = tableStaus;
												App.AppPos.SaveTableStatus(usedTable);
											}
										}
									}
									this.ShowPos(usedTable, CurrentSalesOrder);
								}
								else
								{
									// Without a configured checkout printer the flow stops after
									// restoring the table, and no message is shown here.
									PrinterMapping checkOutPrinter = App.GetCheckOutPrinter();
									bool flag24 = checkOutPrinter == null;
									if (flag24)
									{
										bool orderDispatchMode6 = App.OrderDispatchMode == DispatchMode.Single;
										if (orderDispatchMode6)
										{
											bool flag25 = usedTable != null;
											if (flag25)
											{
												bool flag26 = IsLock;
												if (flag26)
												{
													usedTable.TableStatus = TableStaus.Using;
													App.AppPos.SaveTableStatus(usedTable);
												}
												else
												{
													usedTable.TableStatus = tableStaus;
													App.AppPos.SaveTableStatus(usedTable);
												}
											}
										}
									}
									else
									{
										// printParty records that a party was loaded through the
										// Retry result below, so that Order.PartyDatas is cleared
										// again after the check-out.
										bool printParty = false;
										try
										{
											bool flag27 = App.OrderStyle != 8;
											if (flag27)
											{
												bool flag28 = CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.InStore;
												if (flag28)
												{
													// A positive LockStatus means the order is held by
													// another terminal. The user is told, the table is
													// restored by the IsLock rule and the method returns
													// before background processing is paused.
													bool flag29 = CurrentSalesOrder.LockStatus > 0;
													if (flag29)
													{
														App.POSInfo(Language.Get("TheOrderWasBeinUusedByOtherTerminal.", "The order was being used by other terminal."));
														if (App.OrderDispatchMode == DispatchMode.Single && usedTable != null)
														{
															usedTable.TableStatus = IsLock ? TableStaus.Using : tableStaus;
															App.AppPos.SaveTableStatus(usedTable);
														}
														return;
													}
												}
												// The party prompt appears only in single dispatch
												// mode, only when no party data is loaded yet, and
												// only when the order's table belongs to a party
												// that spreads over several tables.
												bool flag30 = App.OrderDispatchMode == DispatchMode.Single && Order.PartyDatas == null;
												if (flag30)
												{
													bool flag31 = this.intelliObject != null;
													if (flag31)
													{
														bool flag32 = this.intelliObject.Partying != null && this.intelliObject.PartyIsMutilTables(CurrentSalesOrder.TableID);
														if (flag32)
														{
															InfoForm infoForm = new InfoForm("此台正在宴会聚餐...是否要单独先结帐?", InformationType.Confirm2);
															infoForm.OKText = "单独结帐";
															infoForm.OtherText = "一起结帐";
															// The dialog result picks the path. OK takes the
															// empty branch, so this table is checked out alone
															// and PartyDatas stays null. Retry loads the party
															// for a joint check-out. Any other result cancels.
															DialogResult dialogResult = infoForm.ShowDialog();
															infoForm.Close();
															infoForm.Dispose();
															bool flag33 = dialogResult == DialogResult.OK;
															if (flag33)
															{
															}
															else
															{
																bool flag34 = dialogResult == DialogResult.Retry;
																if (flag34)
																{
																	// GetPartyByOrder fills Order.PartyDatas. If it
																	// stays null there is nothing to merge, so the order
																	// lock is released and the entry status restored.
																	Order.GetPartyByOrder(CurrentSalesOrder, this.intelliObject.Partying);
																	bool flag35 = Order.PartyDatas == null;
																	if (flag35)
																	{
																		new Commom().SetOrderLockStatus(CurrentSalesOrder, 0);
																		usedTable.TableStatus = tableStaus;
																		App.AppPos.SaveTableStatus(usedTable);
																		App.MultipleEngine.UDP.IsRefresh = true;
																		return;
																	}
																	printParty = true;
																}
																else
																{
																	// Cancel sets the order's lock status to 0, restores
																	// the entry status regardless of IsLock, and
																	// requests a refresh.
																	new Commom().SetOrderLockStatus(CurrentSalesOrder, 0);
																	usedTable.TableStatus = tableStaus;
																	App.AppPos.SaveTableStatus(usedTable);
																	App.MultipleEngine.UDP.IsRefresh = true;
																	return;
																}
															}
														}
													}
												}
											}
											Utility.WriteLog("Check out action is acquiring a lock", "Check out");
											// Background processing stays paused while the dialog
											// is open. It is restarted after the try block, or
											// before the early return for orders that are not
											// in-store, and it is not restarted when OrderStyle is
											// 8.
											this.StopBackgroundProcess("Order.CheckOut");
											Utility.WriteLog("Check out gets the lock", "Check out");
											Utility.WriteLog("Check out action starts", "Check out");
											// On the party path a clone of the current order
											// receives the items of each party table's order, so
											// one dialog settles them all. For example, a party
											// over tables 4 and 5 with orders A (current) and B
											// yields the map {table 4 → A, table 5 → B}.
											bool flag36 = Order.PartyDatas != null;
											if (flag36)
											{
												SalesOrder salesOrder = CurrentSalesOrder.Clone();
												Dictionary<UsedTable, SalesOrder> dictionary = new Dictionary<UsedTable, SalesOrder>();
												List<Table> partyTableList = Commom.GetPartyTableList(string.Format("{0}", Order.PartyDatas["TableIDs"]));
												foreach (Table table in partyTableList)
												{
													UsedTable usedTable2 = App.MonkeyUsedTable.Get(table.Id);
													bool flag37 = usedTable2 != null;
													if (flag37)
													{
														// Each table's order is reloaded with its details by
														// terminal number and order ID. Tables without a
														// used-table record or a loadable order are left out
														// of the map.
														SalesOrder salesOrder2 = salesOrder.GetSalesOrderAndDetailsByID(usedTable2.TerminalNumber, usedTable2.SalesOrderID);
														bool flag38 = salesOrder2 != null;
														if (flag38)
														{
															foreach (SalesOrderItem salesOrderItem in salesOrder2.Items)
															{
																salesOrder.AddOrderItem(salesOrderItem);
															}
															// The current order goes into the map as the
															// caller's own object rather than the reloaded copy,
															// so the settled flag set later reaches the caller.
															bool flag39 = CurrentSalesOrder.Id == salesOrder2.Id;
															if (flag39)
															{
																dictionary.Add(usedTable2, CurrentSalesOrder);
															}
															else
															{
																dictionary.Add(usedTable2, salesOrder2);
															}
														}
													}
												}
												// The party's OrderName is carried in the merged
												// order's Priority field.
												salesOrder.Priority = Order.PartyDatas["OrderName"].ToString();
												frmCheckOut frmCheckOut = new frmCheckOut(salesOrder);
												// Back orders are always hidden for a party
												// check-out, whatever FlagShowBackOrder says.
												frmCheckOut.HiddenBackOrder();
												bool flag40 = frmCheckOut.ShowDialog() == DialogResult.OK;
												if (flag40)
												{
													bool flagPrizeDiscountEnabled = AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false);
													if (flagPrizeDiscountEnabled)
													{
														// Once the check-out is confirmed, the stored prize
														// discount entry keyed by the current order ID is
														// removed.
														Function.DelValueToConfig("PrizeDiscountID." + CurrentSalesOrder.Id);
													}
													// A Wxid longer than five characters is attached to
													// the first item whose WxID is shorter than five.
													// For example, a 12-character Wxid over items with
													// WxIDs of 8 and 0 characters lands only on the
													// second item, and the loop stops there.
													string text = string.Format("{0}", Order.PartyDatas["Wxid"]);
													bool flag41 = text.Length > 5;
													if (flag41)
													{
														foreach (SalesOrderItem salesOrderItem2 in salesOrder.Items)
														{
															bool flag42 = salesOrderItem2.WxID.Length < 5;
															if (flag42)
															{
																salesOrderItem2.WxID = text;
																break;
															}
														}
													}
													App.POS appPos = App.AppPos;
													foreach (UsedTable usedTable3 in dictionary.Keys)
													{
														dictionary[usedTable3].FlagOrderSettled = true;
														bool flag43 = usedTable3.TableID != usedTable.TableID;
														if (flag43)
														{
															dictionary[usedTable3].TotalReceivedAmount = decimal.Zero;
															dictionary[usedTable3].TotalSalesAmounNoTaxNoDiscount = decimal.Zero;
															dictionary[usedTable3].TotalChangeAmount = decimal.Zero;
															dictionary[usedTable3].TotalOrderDiscount = decimal.Zero;
															dictionary[usedTable3].TotalOrderItemsDiscount = decimal.Zero;
															dictionary[usedTable3].TotalOrderItemsTaxes = decimal.Zero;
															dictionary[usedTable3].TotalTaxes = decimal.Zero;
															dictionary[usedTable3].TotalTips = decimal.Zero;
															appPos.SalesOrderCheckOut(dictionary[usedTable3], null);
														}
														// Each party table is marked CheckOut and its
														// floor-plan button text is cleared.
														usedTable3.TableStatus = TableStaus.CheckOut;
														appPos.SaveTableStatus(usedTable3);
														bool flag44 = this.intelliObject != null;
														if (flag44)
														{
															bool flag45 = this.intelliObject.IntelliButtonTable.Exists((IntelliButton d) => d.ID == usedTable3.TableID);
															if (flag45)
															{
																this.intelliObject.IntelliButtonTable.Find((IntelliButton d) => d.ID == usedTable3.TableID).Text = "";
															}
														}
													}
													// The current table is set to CheckOut as well,
													// whether or not it was in the map.
													usedTable.TableStatus = TableStaus.CheckOut;
													appPos.SaveTableStatus(usedTable);
													bool flag46 = Program.FrmMain.intelliObject != null;
													if (flag46)
													{
														bool flag47 = this.intelliObject.IntelliButtonTable.Exists((IntelliButton d) => d.ID == usedTable.TableID);
														if (flag47)
														{
															this.intelliObject.IntelliButtonTable.Find((IntelliButton d) => d.ID == usedTable.TableID).Text = "";
														}
													}
													bool flag48 = Order.PartyDatas != null;
													if (flag48)
													{
														// The reservation behind the party, found by
														// CustomerOrderID, is updated through the
														// Reserve_ChangeStatus procedure with status 3 and
														// the current user. If the connection fails, the
														// update is skipped without a message.
														SqlServer sqlHelper = new SqlServer(App.ConsoleTerminal.ConnectionString);
														bool flag49 = sqlHelper.IsConn();
														if (flag49)
														{
															sqlHelper.CmdText = "[dbo].[Reserve_ChangeStatus]";
															sqlHelper.Param("@Status", 3);
															sqlHelper.Param("@UpdateUserID", App.CurrentUser.Id);
															sqlHelper.Param("@CustomerOrderID", Convert.ToInt32(Order.PartyDatas["CustomerOrderID"]));
															sqlHelper.Execute();
														}
														sqlHelper.Dispose();
													}
													App.MultipleEngine.UDP.IsRefresh = true;
												}
												bool flag50 = printParty;
												if (flag50)
												{
													Order.PartyDatas = null;
												}
											}
											else
											{
												// On the single-order path, when a party is active
												// the order may still belong to it. In that case it
												// takes the party's name and Wxid the same way as on
												// the party path.
												bool flag51 = App.OrderStyle != 8;
												if (flag51)
												{
													bool flag52 = this.intelliObject != null && this.intelliObject.Partying != null;
													if (flag52)
													{
														Order.GetPartyByOrder(CurrentSalesOrder, this.intelliObject.Partying);
														bool flag53 = Order.PartyDatas != null;
														if (flag53)
														{
															CurrentSalesOrder.Priority = Order.PartyDatas["OrderName"].ToString();
															string text2 = string.Format("{0}", Order.PartyDatas["Wxid"]);
															bool flag54 = text2.Length > 5;
															if (flag54)
															{
																foreach (SalesOrderItem salesOrderItem3 in CurrentSalesOrder.Items)
																{
																	bool flag55 = salesOrderItem3.WxID.Length < 5;
																	if (flag55)
																	{
																		salesOrderItem3.WxID = text2;
																		break;
																	}
																}
															}
														}
													}
												}
												frmCheckOut frmCheckOut2 = new frmCheckOut(CurrentSalesOrder);
												// FlagShowBackOrder affects only this single-order
												// dialog.
												if (!FlagShowBackOrder)
												{
													frmCheckOut2.HiddenBackOrder();
												}
												bool flag56 = frmCheckOut2.ShowDialog() == DialogResult.OK;
												if (flag56)
												{
													// With OrderStyle 8 nothing after the dialog runs:
													// the table is not updated and background processing
													// is not restarted.
													bool flag57 = App.OrderStyle == 8;
													if (flag57)
													{
														return;
													}
													try
													{
														bool flag58 = this.intelliObject != null;
														if (flag58)
														{
															bool flag59 = this.intelliObject.CurrentSelectTable != null;
															if (flag59)
															{
																this.intelliObject.CurrentSelectTable.MergeOrderTableName = string.Empty;
																this.intelliObject.CurrentSelectTable.Text = string.Empty;
															}
														}
													}
													catch
													{
													}
													// After a confirmed check-out, Server is set to this
													// terminal's number.
													CurrentSalesOrder.Server = App.ConsoleTerminal.TerminalNumber;
													// Orders that are not in-store end here after
													// background processing is restarted, and no table
													// state is changed for them.
													bool flag60 = CurrentSalesOrder.OrderDispatchType != SalesOrderDispatchType.InStore;
													if (flag60)
													{
														Utility.WriteLog("Check out action ends", "Check out");
														this.StartBackgroundProcess();
														frmCheckOut2.Dispose();
														this.StartBackgroundProcess();
														return;
													}
													try
													{
														// Table clean-up runs only in single dispatch mode
														// with a tracked table.
														bool flag61 = App.OrderDispatchMode == DispatchMode.Single && usedTable != null;
														if (flag61)
														{
															this.SetDinningTimeBackImg(this.intelliObject.CurrentSelectTable, null, null, null, null);
															this.intelliObject.ClearAssoniationByTable(App.CurrentTable);
															// The table is cleared when the dialog asked for it.
															// Otherwise it is cleared only when the order is
															// still Normal and IsFinished.
															bool toClearTable = frmCheckOut2.ToClearTable;
															if (toClearTable)
															{
																App.AppPos.ClearCurrentTable(usedTable, CurrentSalesOrder);
															}
															else
															{
																bool flag62 = CurrentSalesOrder != null && CurrentSalesOrder.Status == SalesOrderStatus.Normal;
																if (flag62)
																{
																	bool isFinished = CurrentSalesOrder.IsFinished;
																	if (isFinished)
																	{
																		App.AppPos.ClearCurrentTable(usedTable, CurrentSalesOrder);
																	}
																}
															}
															bool flag63 = this.intelliObject != null;
															if (flag63)
															{
																// The used-table record is rewritten to point at
																// this order, with status CheckOut and FlagPrinted
																// reset. The selected floor-plan button is then set
																// to Free and deselected.
																usedTable.TableID = CurrentSalesOrder.TableID;
																usedTable.TableStatus = TableStaus.CheckOut;
																usedTable.SalesOrderID = CurrentSalesOrder.Id;
																usedTable.LastUpdateTime = DateTime.Now;
																usedTable.FlagPrinted = false;
																App.AppPos.SaveTableStatus(usedTable);
																bool flag64 = this.intelliObject.CurrentSelectTable != null;
																if (flag64)
																{
																	this.intelliObject.CurrentSelectTable.MergeOrderTableName = string.Empty;
																	this.intelliObject.CurrentSelectTable.Status = TableStaus.Free;
																	this.intelliObject.SetTableBackgroundImageByTable(this.intelliObject.CurrentSelectTable);
																	this.intelliObject.CurrentSelectTable = null;
																	this.MenuButtom.SetTableStatus(usedTable, CurrentSalesOrder);
																	App.MultipleEngine.UDP.IsRefresh = true;
																}
															}
														}
													}
													catch (Exception ex)
													{
														// A failure during table clean-up is logged and puts
														// the table back to its entry status, without the
														// IsLock rule and without showing an error.
														Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "CheckOut:");
														bool flag65 = App.OrderDispatchMode == DispatchMode.Single;
														if (flag65)
														{
															bool flag66 = usedTable != null;
															if (flag66)
															{
																usedTable.TableStatus = tableStaus;
																App.AppPos.SaveTableStatus(usedTable);
															}
														}
													}
												}
												else
												{
													// A cancelled dialog restores the entry status
													// regardless of IsLock.
													bool flag67 = App.OrderDispatchMode == DispatchMode.Single;
													if (flag67)
													{
														bool flag68 = usedTable != null;
														if (flag68)
														{
															usedTable.TableStatus = tableStaus;
															App.AppPos.SaveTableStatus(usedTable);
														}
													}
												}
												frmCheckOut2.Dispose();
											}
										}
										catch (Exception ex2)
										{
											// Any other failure in the flow is logged, restores
											// the entry status in single dispatch mode, and is
											// shown to the user.
											Utility.WriteErrorLog(ex2.Message + " " + ex2.InnerException, "CheckOut:");
											bool flag69 = App.OrderDispatchMode == DispatchMode.Single;
											if (flag69)
											{
												bool flag70 = usedTable != null;
												if (flag70)
												{
													usedTable.TableStatus = tableStaus;
													App.AppPos.SaveTableStatus(usedTable);
												}
											}
											App.POSError(ex2.Message);
										}
										Utility.WriteLog("Check out action ends", "Check out");
										bool flag71 = App.OrderStyle != 8;
										if (flag71)
										{
											this.StartBackgroundProcess();
											bool flag72 = this.intelliObject != null;
											if (flag72)
											{
												// Today's info is refreshed only when the floor-plan
												// object exists.
												this.ShowTodayInfo();
											}
											bool flag73 = printParty;
											if (flag73)
											{
												Order.PartyDatas = null;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends a status message for a row only when its Wxid is longer than three characters and
		/// ServerID is not empty. The store code, ServerID and status go into the query string, and
		/// the request runs on a new thread, so the caller is not blocked and gets no result back.
		/// </summary>
		private void SendStatusToWx(DataRow _row, int Status)
		{
			string text = string.Format("{0}", _row["Wxid"]);
			string text2 = string.Format("{0}", _row["ServerID"]);
			bool flag = text.Length > 3 && text2.Length > 0;
			if (flag)
			{
				string url = string.Format("http://wx.shop.example/shop/wx/statusmsg.aspx?storecode={0}&MsgType=3&DoType=1&ServerID={1}&Status={2}", App.CurrentStore.StoreCode, text2, Status);
				new Thread(new ParameterizedThreadStart(GetHtml)).Start(url);
			}
		}

		/// <summary>
		/// Performs a GET and reads the body as UTF-8. The text is discarded and every exception is
		/// swallowed, so failures leave no trace; the finally block closes the reader and the
		/// response whenever they were created.
		/// </summary>
		private void GetHtml(object url)
		{
			string text;
			StreamReader streamReader = null;
			WebResponse webResponse = null;
			try
			{
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create((string)url);
				httpWebRequest.Method = "GET";
				webResponse = httpWebRequest.GetResponse();
				streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
				text = streamReader.ReadToEnd();
			}
			catch
			{
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
				bool flag = webResponse != null;
				if (flag)
				{
					webResponse.Close();
				}
			}
		}

		/// <summary>
		/// Handles split bills. In single dispatch mode it first calls the two-argument CheckOrder
		/// when a party is loaded or the order's table is a key of Partying, and then continues
		/// with its own split flow either way.
		/// </summary>
		public void SplitBills(SalesOrder CurrentSalesOrder, bool IsLock)
		{
			bool flag = App.OrderDispatchMode == DispatchMode.Single;
			if (flag)
			{
				bool flag2 = BELVANIA.Instruction.Order.PartyDatas == null;
				if (flag2)
				{
					bool flag3 = this.intelliObject.Partying != null && this.intelliObject.Partying.ContainsKey(CurrentSalesOrder.TableID);
					if (flag3)
					{
						this.CheckOrder(CurrentSalesOrder, IsLock);
					}
				}
				else
				{
					this.CheckOrder(CurrentSalesOrder, IsLock);
				}
			}
			// The split flow checks CheckReg, a selected table, the CheckingOut status,
			// permission, the items and the printer in turn. Each abandon restores Using when
			// IsLock is set and the entry status otherwise.
			bool flag4 = this.CheckReg();
			if (!flag4)
			{
				bool flag5 = App.CurrentTable == null;
				if (!flag5)
				{
					// Unlike CheckOrder, the table record is loaded for any dispatch type, and
					// status changes here are not limited to single dispatch mode.
					UsedTable usedTable = App.MonkeyUsedTable.Get(App.CurrentTable.Id);
					TableStaus tableStaus = TableStaus.CheckOutEmpty;
					bool flag6 = usedTable != null;
					if (flag6)
					{
						tableStaus = usedTable.TableStatus;
						usedTable.TableStatus = TableStaus.CheckingOut;
						App.AppPos.SaveTableStatus(usedTable);
					}
					bool flag7 = !App.HasPermission("Split Bill", PermissionType.QuickMenu);
					if (flag7)
					{
						bool flag8 = FrmOperationAuth.Authenticate("Split Bill");
						if (!flag8)
						{
							bool flag9 = usedTable != null;
							if (flag9)
							{
								bool flag10 = IsLock;
								if (flag10)
								{
									usedTable.TableStatus = TableStaus.Using;
									App.AppPos.SaveTableStatus(usedTable);
								}
								else
								{
									usedTable.TableStatus = tableStaus;
									App.AppPos.SaveTableStatus(usedTable);
								}
							}
							return;
						}
					}
					bool flag11 = !this.isCheckOut(CurrentSalesOrder);
					if (flag11)
					{
						bool flag12 = usedTable != null;
						if (flag12)
						{
							bool flag13 = IsLock;
							if (flag13)
							{
								usedTable.TableStatus = TableStaus.Using;
								App.AppPos.SaveTableStatus(usedTable);
							}
							else
							{
								usedTable.TableStatus = tableStaus;
								App.AppPos.SaveTableStatus(usedTable);
							}
						}
						this.ShowPos(usedTable, CurrentSalesOrder);
					}
					else
					{
						try
						{
							PrinterMapping checkOutPrinter = App.GetCheckOutPrinter();
							bool flag14 = checkOutPrinter == null;
							if (flag14)
							{
								if (usedTable != null)
								{
									usedTable.TableStatus = IsLock ? TableStaus.Using : tableStaus;
									App.AppPos.SaveTableStatus(usedTable);
								}
								// When no checkout printer is configured, the method restores the
								// status and returns before background processing was paused, so
								// nothing needs restarting.
								return;
							}
							try
							{
								Utility.WriteLog("Split bill action is acquiring a lock", "Split bill");
								this.StopBackgroundProcess("Order.SplitBill");
								Utility.WriteLog("Split bill gets the lock", "Split bill");
								Utility.WriteLog("Split bill action starts", "Split bill");
								// FrmSplitBills does the splitting; only an OK result marks the
								// table CheckOut.
								BELVANIA.Forms.FrmSplitBills frmSplitBills = new BELVANIA.Forms.FrmSplitBills(CurrentSalesOrder);
								bool flag15 = frmSplitBills.ShowDialog() == DialogResult.OK;
								if (flag15)
								{
									// Pick-up and delivery orders stop after an OK without
									// touching the table. Background processing is restarted here
									// because this return skips the restart at the end of the
									// method.
									bool flag16 = CurrentSalesOrder != null && (CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.PickUp || CurrentSalesOrder.OrderDispatchType == SalesOrderDispatchType.Delivery);
									if (flag16)
									{
										Utility.WriteLog("Check out action ends", "Check out");
										frmSplitBills.Dispose();
										this.StartBackgroundProcess();
										return;
									}
									// For other orders the table becomes CheckOut, and the
									// selected floor-plan button is freed and deselected; errors
									// in the button update are ignored.
									this.SetDinningTimeBackImg(this.intelliObject.CurrentSelectTable, null, null, null, null);
									bool flag17 = usedTable != null;
									if (flag17)
									{
										usedTable.TableStatus = TableStaus.CheckOut;
										App.AppPos.SaveTableStatus(usedTable);
									}
									try
									{
										bool flag18 = this.intelliObject != null;
										if (flag18)
										{
											bool flag19 = this.intelliObject.CurrentSelectTable != null;
											if (flag19)
											{
												this.intelliObject.CurrentSelectTable.MergeOrderTableName = string.Empty;
												this.intelliObject.ClearAssoniationByTable(App.CurrentTable);
												this.intelliObject.CurrentSelectTable.Status = TableStaus.Free;
												this.intelliObject.SetTableBackgroundImageByTable(this.intelliObject.CurrentSelectTable);
												this.intelliObject.CurrentSelectTable = null;
											}
										}
									}
									catch
									{
									}
									this.MenuButtom.SetTableStatus(usedTable, CurrentSalesOrder);
									App.MultipleEngine.UDP.IsRefresh = true;
								}
								else
								{
									// On cancel, a locked call returns the table to Using.
									// Otherwise in-store-type orders get their status from
									// CheckoutStatus: ",3;" found after position 0 gives
									// CheckoutPrintedReceipt with FlagPrinted set. For example,
									// "1;,3;" finds it at index 2, while a string that starts with
									// ",3;" returns 0 and falls to CheckOutEmpty. Other order
									// types keep the entry status.
									bool flag20 = usedTable != null;
									if (flag20)
									{
										bool flag21 = IsLock;
										if (flag21)
										{
											usedTable.TableStatus = TableStaus.Using;
											App.AppPos.SaveTableStatus(usedTable);
										}
										else
										{
											usedTable.TableStatus = tableStaus;
											bool flag22 = CurrentSalesOrder != null && CurrentSalesOrder.OrderDispatchType != SalesOrderDispatchType.PickUp && CurrentSalesOrder.OrderDispatchType != SalesOrderDispatchType.Delivery && CurrentSalesOrder.OrderDispatchType != SalesOrderDispatchType.Waitering;
											if (flag22)
											{
												bool flag23 = CurrentSalesOrder.CheckoutStatus.IndexOf(",3;") > 0;
												if (flag23)
												{
													usedTable.TableStatus = TableStaus.CheckoutPrintedReceipt;
													usedTable.FlagPrinted = true;
												}
												else
												{
													usedTable.TableStatus = TableStaus.CheckOutEmpty;
													usedTable.FlagPrinted = false;
												}
											}
											App.AppPos.SaveTableStatus(usedTable);
											bool flag24 = this.intelliObject != null;
											if (flag24)
											{
												// Reselects the table in the floor plan; the out
												// parameter replaces only the local
												// CurrentSalesOrder.
												this.intelliObject.SelectTable(usedTable, out CurrentSalesOrder);
											}
										}
									}
								}
								frmSplitBills.Dispose();
							}
							catch
							{
								// Any failure in the dialog flow restores the table by the IsLock
								// rule, and the exception itself is not logged here.
								bool flag25 = usedTable != null;
								if (flag25)
								{
									bool flag26 = IsLock;
									if (flag26)
									{
										usedTable.TableStatus = TableStaus.Using;
										App.AppPos.SaveTableStatus(usedTable);
									}
									else
									{
										usedTable.TableStatus = tableStaus;
										App.AppPos.SaveTableStatus(usedTable);
									}
								}
							}
						}
						catch (Exception ex)
						{
							// Only failures from the printer lookup, or from the restore inside
							// the catch above, reach this log.
							Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "SplitBills:");
						}
						// Reached after a normal dialog end or a handled failure; it restarts the
						// background processing paused before the dialog.
						this.StartBackgroundProcess();
						Utility.WriteLog("Split bill action ends", "Split bill");
					}
				}
			}
		}

		/// <summary>
		/// When reservations are enabled, refreshes the reservation status of the form's current
		/// order, passing GetTerminalNumbers(5).
		/// </summary>
		private void SetReservation()
		{
			bool reserveEnabled = App.ReserveEnabled;
			if (reserveEnabled)
			{
				this.CurrentSalesOrder.SetReservationStatus(this.CurrentSalesOrder.Id, App.POS.GetTerminalNumbers(5));
				bool isReservation = this.CurrentSalesOrder.IsReservation;
				if (isReservation)
				{
				}
			}
		}

		/// <summary>
		/// Wraps SalesOrder.IsCheckOut. On false it shows the missing weight or price message
		/// before returning false, so callers do not need to show their own.
		/// </summary>
		public bool isCheckOut(SalesOrder CurrentSalesOrder)
		{
			bool flag = !CurrentSalesOrder.IsCheckOut();
			bool result;
			if (flag)
			{
				App.POSInfo(Language.Get("AtLeastOneOfTheProductIsMissingTheWeightPleaseInputTheWeightAndTryAgain", "At least one of the product(s) is missing the weight or price. Please input the weight or price and try again."));
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns true only when the form has a current order and a table is selected.
		/// </summary>
		public bool checkCurrentSalesOrder(bool remoteOrderAllowed)
		{
			bool flag = this.CurrentSalesOrder == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag3 = App.CurrentTable == null;
				if (flag3)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Prints with the second argument set to false; the two-argument overload decides what
		/// that flag does.
		/// </summary>
		public void Print(SalesOrder CurrentSalesOrder)
		{
			this.Print(CurrentSalesOrder, false);
		}
	}
}
