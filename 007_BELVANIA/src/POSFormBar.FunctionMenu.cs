/*
 * Runs the bar POS function menu. A modal Function dialog returns an action string, and this
 * handler either runs the move-table flow itself or passes the choice to the split, move-item and
 * language button handlers. Moving a takeout order to a table needs both CurrentTakeOut and
 * CurrentSalesOrder to be set. It saves the chosen table as in use, turns the order into dine-in
 * on that table, updates the order and deletes the takeout record. It then reinitialises the order
 * and sets the UDP refresh flag.
 */
using System;
using System.Text;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.ValnoLor;

namespace BELVANIA
{
    public partial class POSFormBar : Form
    {
        private void btnFunc_Click(object sender, EventArgs e)
        {
            QuickMeal.Function frmFun = new QuickMeal.Function();
            // Only an OK result acts; any other result goes straight to disposing the menu.
            if (frmFun.ShowDialog() == DialogResult.OK)
            {
                switch (frmFun.Action)
                {
                    case "MoveTable":
                        // If either current object is null, MoveTable does nothing.
                        if (CurrentTakeOut != null
                            && CurrentSalesOrder != null)
                        {
                            Forms.POS.FrmSelectTable frmSelectTable = new Forms.POS.FrmSelectTable(CurrentSalesOrder);
                            frmSelectTable.SelectTable = App.CurrentTable;
                            frmSelectTable.IsHasOrder = 1;
                            if (frmSelectTable.ShowDialog() == DialogResult.OK)
                            {
                                string orderType = string.Empty;
                                Table table = frmSelectTable.SelectTable;
                                // When the selected table's Id is 0, the prompt adds the localized
                                // "Table#:" label; otherwise orderType stays empty and only the
                                // table name follows "Bar-->".
                                if (table.Id == 0)
                                    orderType = Language.Get("TableNumberName", "Table#:");
                                StringBuilder strMsg = new StringBuilder();
                                strMsg.AppendFormat("Bar-->{0}{1}", orderType, table.Name);
                                strMsg.AppendLine();
                                strMsg.AppendLine();
                                strMsg.AppendLine(Language.Get("AreYouSureToMOVE", "Are you sure to MOVE?"));
                                InfoForm frm = new InfoForm(Language.Get("MoveTable", "Move Table"), strMsg.ToString(),
                                         InformationType.WarnAndConfirm);
                                frm.TopMost = true;
                                // Cancel disposes all three dialogs and returns early, so nothing
                                // is saved and the final frmFun.Dispose is skipped.
                                if (frm.ShowDialog() == DialogResult.Cancel)
                                {
                                    frmFun.Dispose();
                                    frmSelectTable.Dispose();
                                    frm.Dispose();
                                    return;
                                }
                                UsedTable usedTable = new UsedTable(table.Id, TableStaus.AddOrderNormal, CurrentTakeOut.TerminalNumber, CurrentTakeOut.SalesOrderID);
                                // FlagPrinted is true only when ",3;" is found at an index above 0
                                // in CheckoutStatus; for example "1,3;" gives index 1, so true,
                                // while a match at index 0 or no match gives false.
                                usedTable.FlagPrinted = CurrentSalesOrder.CheckoutStatus.IndexOf(",3;") > 0 ? true : false;
                                usedTable.TableID = table.Id;
                                usedTable.TableStatus = TableStaus.AddOrderNormal;
                                usedTable.TableStausID = (int)usedTable.TableStatus;
                                // The table status is saved before the order is moved onto that
                                // table.
                                App.AppPos.SaveTableStatus(usedTable);

                                CurrentSalesOrder.OrderDispatchType = BELVANIA.Business.SalesOrderDispatchType.DineIn;
                                CurrentSalesOrder.OrderDispatchTypeID = (int)CurrentSalesOrder.OrderDispatchType;
                                CurrentSalesOrder.CostCentreID = table.CostCentreID;
                                CurrentSalesOrder.TableID = table.Id;
                                CurrentSalesOrder.LockStatus = 0;
                                new Instruction.Order().Update(CurrentSalesOrder);
                                // The takeout record is removed only after the order has been
                                // updated as dine-in.
                                App.MultipleEngine.TakeOutDelete(CurrentTakeOut);

                                initOrder();
                                App.MultipleEngine.UDP.IsRefresh = true;

                                frm.Dispose();
                            }
                            frmSelectTable.Dispose();
                        }
                        break;
                    case "MergeTable":
                        break;
                    case "SplitBill":
                        // These handlers are called directly with null sender and event arguments.
                        this.btnSplit_Click(null, null);
                        break;
                    case "MoveItem":
                        this.btnItemMoveItem_Click(null, null);
                        break;
                    case "Language":
                        this.btnLanguage_Click(null, null);
                        break;
                }
            }
            frmFun.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, then the base form disposes
            // itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
