/*
 * Shows the items of _ToOrder in a grid next to a paged panel of table buttons, lets the user pick
 * a target table, then moves those items there. On load, Init fills the grid, sorts TableList by
 * Id, finds FormUt for the source table and calls ShowTable, which draws one page of buttons.
 * ShowTable, btnUp_Click and btnDown_Click page through TableList using _Index and _Prov. Clicking
 * a table button sets SelectTable and enables Move. btnMove_Click either re-seats _ToOrder on a
 * free table or copies its items into the single order already on the target, then saves and
 * prints. Cancel puts the items back into _FromOrder.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using BELVANIA.Business;

namespace BELVANIA.Forms.POS
{
    public partial class FrmMoveItemSelectTable : Form
    {
        /// <summary>
        /// Order the items came from. Its TableID locates FormUt, its hold flag sets the source
        /// table status, and Cancel appends the items back to it.
        /// </summary>
        private SalesOrder _FromOrder;
        /// <summary>
        /// Order holding the items being moved. Its items fill the grid, and the button for its own
        /// table is disabled.
        /// </summary>
        private SalesOrder _ToOrder;
        /// <summary>
        /// Target table. It may be preset by the constructor and stays null until one is chosen
        /// otherwise.
        /// </summary>
        public Table SelectTable;
        /// <summary>
        /// Used-table record for the source table, set in Init. It stays null when no table in
        /// TableList has _FromOrder.TableID.
        /// </summary>
        UsedTable FormUt = null;
        /*列数*/
        private int _Cols = 4;
        /*行数*/
        private int _Rows = 10;
        /*当前位置*/
        private int _Index = 0;
        /*上一次位置*/
        private int _Prov = 0;
        /// <summary>
        /// Replaced in Init by the floor-plan list, which is then sorted in place by Id.
        /// </summary>
        List<Table> TableList = new List<Table>();
        /// <summary>
        /// Snapshot of used tables keyed by table Id, taken once when the form is constructed and
        /// never refreshed. A table whose Id is a key is drawn green.
        /// </summary>
        Dictionary<int, UsedTable> us = App.MonkeyUsedTable.GetAll();
        /// <summary>
        /// Language.Set runs after InitializeComponent, so the controls it receives through this
        /// already exist.
        /// </summary>
        public FrmMoveItemSelectTable()
        {
            InitializeComponent();
            Language.Set(this);
        }
        /// <summary>
        /// Move starts disabled even when selectTable is given, and is enabled only by clicking a
        /// table button.
        /// </summary>
        public FrmMoveItemSelectTable(SalesOrder FromOrder,SalesOrder ToOrder,Table selectTable):this()
        {
            _FromOrder = FromOrder;
            _ToOrder = ToOrder;
            SelectTable = selectTable;
            btnMove.Enabled = false;
        }
        private void FrmMoveItem_Load(object sender, EventArgs e)
        {
            // Init must run first because it fills TableList, which ShowTable reads. ShowTableInfo
            // then shows the name of a preset SelectTable.
            Init();
            ShowTableInfo();
        }
        /// <summary>
        /// 页面初始化
        /// </summary>
        private void Init()
        {
            dataGridViewMoveItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // One row per item: name, display quantity and amount as currency with two decimals.
            // Rows.Add and Rows[i] line up because the grid starts empty and allows no user-added
            // rows.
            for (int i = 0; i < _ToOrder.Items.Count; i++)
            {
                dataGridViewMoveItems.Rows.Add(new object[] { _ToOrder.Items[i].ProductName,
                    _ToOrder.Items[i].QuantityForShow, _ToOrder.Items[i].SalesAmount.ToString("c2")});
                dataGridViewMoveItems.Rows[i].Height = 45;
            }
            TableList = BELVANIA.ValnoLor.frmValnoLor.FloorplanUsedTable;
            // Exchange sort. After the inner loop, position i holds the smallest remaining Id, so
            // the check below sees the final table at i. Example: Ids 5,2,9 become 2,5,9 when i=0.
            // Equal Ids are never swapped. An empty list skips both loops and leaves FormUt null.
            for (int i = 0; i < TableList.Count; i++)
            {
                for (int j = i + 1; j < TableList.Count; j++)
                {
                    if (TableList[i].Id > TableList[j].Id)
                    {
                        Table t = TableList[i];
                        TableList[i] = TableList[j];
                        TableList[j] = t;
                    }
                }
                if (TableList[i].Id==_FromOrder.TableID)
                {
                    // If several tables share the source Id, the last one visited wins.
                    FormUt = App.MonkeyUsedTable.Get(TableList[i].Id);
                }
            }
            lblToTotal.Text = String.Format("{0}:{1}", Language.Get("Total", "Total"), _ToOrder.ShowTotalReceived.ToString("c2"));
            ShowTable();
        }
        /// <summary>
        /// 展示餐桌
        /// </summary>
        private void ShowTable()
        {
            /*XY坐标*/
            int X;
            int Y;
            /*按钮长宽、按钮间距*/
            int LengthBtn;
            int WidthBtn;
            int Spacing = 10;
            /*最大按钮数*/
            int MaxBtnNumber;
            /*按钮初始位置*/
            int LocationX = 5;
            int LocationY = 5;
            /*一行按钮数-计数器，可展示出的最大按钮数-计数器*/
            int DisplayBtnNumber;
            int IndexBtnNumber;
            /*可展示出总餐桌数*/
            int count;

            // Drops the previous page's buttons. _Prov records the first index of this page so
            // that btnUp_Click can step back.
            this.pnlTable.Controls.Clear();
            _Prov = _Index;

            DisplayBtnNumber = 0;
            IndexBtnNumber = 0;
            MaxBtnNumber = _Rows * _Cols;

            // Button size comes from the panel size at call time. With the designer's 347x488
            // panel and 4x10 cells, each button is 347/4-10=76 wide and 488/10-10=38 high.
            LengthBtn = (this.pnlTable.Width / _Cols) - Spacing;
            WidthBtn = (this.pnlTable.Height / _Rows) - Spacing;
            X = LocationX;
            Y = LocationY;

            count = TableList.Count;
            // Places at most 40 buttons starting at _Index. When the loop ends, _Index points at
            // the first table of the next page, and btnDown_Click relies on that.
            while (IndexBtnNumber < MaxBtnNumber && _Index < count)
            {
                Button btn = new Button();
                /*格式化Button*/
                btn.Text = TableList[_Index].Name;
                btn.Size = new System.Drawing.Size(LengthBtn, WidthBtn);
                btn.Location = new System.Drawing.Point(X, Y);
                btn.Click += new EventHandler(btn_Click);
                btn.Tag = TableList[_Index];
                // The checks run in this order, so the target order's own table stays disabled
                // even if it matches SelectTable. The selected table is orange, other used tables
                // green, and the rest default.
                if (TableList[_Index].Id==_ToOrder.TableID)
                {
                    btn.Enabled = false;
                }
                else if (SelectTable != null && TableList[_Index].Id == SelectTable.Id)
                {
                    btn.BackColor = System.Drawing.Color.OrangeRed;
                    btn.ForeColor = System.Drawing.Color.White;
                    SelectButton = btn;
                }
                else if (us.ContainsKey(TableList[_Index].Id))
                {
                    btn.BackColor = System.Drawing.Color.Green;
                    btn.ForeColor = System.Drawing.Color.White;
                    SelectButton = btn;
                }
                else
                {
                    btn.BackColor = System.Drawing.Color.Empty;
                    btn.ForeColor = System.Drawing.Color.Black;
                }
                this.pnlTable.Controls.Add(btn);

                /*为每一行添加按钮*/
                if (++DisplayBtnNumber == _Cols)
                {
                    X = LocationX;
                    Y += WidthBtn + Spacing;
                    DisplayBtnNumber = 0;
                }
                else
                {
                    X += LengthBtn + Spacing;
                }

                _Index++;
                IndexBtnNumber++;
            }

            /*显示向下箭头*/
            if (_Index < count)
            {
                btnDown.Enabled = true;
            }
            else
            {
                btnDown.Enabled = false;
            }

            /*显示向上箭头*/
            if (_Prov > 0)
            {
                btnUp.Enabled = true;
            }
            else
            {
                btnUp.Enabled = false;
            }
        }
        /// <summary>
        /// 餐桌单号点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, EventArgs e)
        {
            /*获取按钮属性*/
            Button btn=(Button)sender;
            /*获取按钮Tag*/
            Table t = (Table)btn.Tag;
            // Clicking the order's own table does nothing; its button is also disabled.
            if (t.Id==_ToOrder.TableID)
            {
                return;
            }
            /*格式化上一次选择Button*/
            if (SelectButton != null)
            {
                // Restores the previous selection to green or default, depending on the used-table
                // snapshot.
                if (us.ContainsKey(((Table)SelectButton.Tag).Id))
                {
                    SelectButton.BackColor = System.Drawing.Color.Green;
                    SelectButton.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    SelectButton.BackColor = System.Drawing.Color.Empty;
                    SelectButton.ForeColor = System.Drawing.Color.Black;
                }
            }

            /*SelectButton=传入Button*/
            SelectButton = btn;
            /*选中Table=按钮Tag中的Table对象*/
            SelectTable = t;
            /*页面显示Table信息*/
            ShowTableInfo();

            // Marks the new selection. Move becomes available once any valid table has been
            // clicked.
            if (SelectButton != null)
            {
                /*格式化选中的SelectButton*/
                SelectButton.BackColor = System.Drawing.Color.OrangeRed;
                SelectButton.ForeColor = System.Drawing.Color.White;
            }
            btnMove.Enabled = true;
        }
        /// <summary>
        /// 向上箭头点击事件：上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // _Prov is the start of the current page, so subtracting 40 gives the previous page's
            // start. Example: a page starting at 80 goes back to 40. The result is clamped at 0.
            _Index = _Prov - _Rows * _Cols;
            if (_Index < 0) _Index = 0;
            ShowTable();
        }
        /// <summary>
        /// 向下箭头点击事件：下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // _Index already holds the next page's start from the last ShowTable, so redrawing is
            // enough to advance.
            ShowTable();
        }
        /// <summary>
        /// Move Items按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMove_Click(object sender, EventArgs e)
        {
            // All three buttons stay disabled during the move. Early returns re-enable Back and
            // Cancel but not Move, and the catch re-enables all three.
            btnMove.Enabled = false;
            btnBack.Enabled = false;
            btnCancel.Enabled = false;
            try
            {
                UsedTable ut = App.MonkeyUsedTable.GetByTableID(SelectTable.Id);
                // A target table that holds more than one order is refused.
                if (ut != null && ut.SalesOrderIDs.Count > 1)
                {
                    App.POSError(Language.Get("CannotMoveToThisTable", "Cannot move item to this table,there are more then one order on it."));
                    btnBack.Enabled = true;
                    btnCancel.Enabled = true;
                    return;
                }
                // Falls back to the current table's used-table record when Init found none. If
                // neither exists, the move stops.
                UsedTable _FromUsedTable = FormUt;
                if (_FromUsedTable == null && App.CurrentTable != null)
                    _FromUsedTable = App.MonkeyUsedTable.GetByTableID(App.CurrentTable.Id);

                if (_FromUsedTable == null)
                {
                    App.POSError(Language.Get("MoveItemFail", "Move item fail,please exit this screen and try again..."));
                    btnBack.Enabled = true;
                    btnCancel.Enabled = true;
                    return;
                }

                #region 设置原始使用单状态
                // Source table status becomes 3 when _FromOrder is on hold and 4 otherwise. It is
                // saved only when it changes.
                int ts = _FromOrder.FlagHold() ? 3 : 4;

                if (_FromUsedTable.TableStausID != ts)
                {
                    _FromUsedTable.TableStausID = ts;
                    new App.POS().SaveTableStatus(_FromUsedTable);
                }
                #endregion

                #region 当最终选择的使用单号为空闲的时候
                // Free target: _ToOrder itself moves. A receipt time older than one day is reset
                // to now. Items are copied out, cleared, and re-added after TableID and tips are
                // reset, with DeleteItemList called for each.
                if (ut == null || ut.SalesOrderIDs.Count < 1)
                {
                    if (_ToOrder.ReceiptDateTime < DateTime.Now.AddDays(-1))
                    {
                        _ToOrder.ReceiptDateTime = DateTime.Now;
                    }

                    List<SalesOrderItem> newItems = new List<SalesOrderItem>();
                    newItems.AddRange(_ToOrder.Items);
                    _ToOrder.Items.Clear();
                    _ToOrder.TableID = SelectTable.Id;
                    _ToOrder.TipsAmount = 0;
                    _ToOrder.IsCalcTips = false;

                    for (int i = 0; i < newItems.Count; i++)
                    {

                        _ToOrder.AddOrderItem(newItems[i]);
                        //删除厨子菜 
                        BELVANIA.Instruction.Order.DeleteItemList(newItems[i]);
                    }

                    // New used-table record for the target: hold or unpaid per _ToOrder, the
                    // source record's terminal number, and _ToOrder.Id.
                    ut = new UsedTable(SelectTable.Id, (_ToOrder.FlagHold() ? TableStaus.Hold : TableStaus.Unpaid), _FromUsedTable.TerminalNumber, _ToOrder.Id);

                    App.AppPos.SaveTableStatus(ut);
                    _ToOrder.calculate();
                    new App.POS().SalesOrderSave(_ToOrder);
                    //wait last print
                    int count = 1;
                    while (BELVANIA.Instruction.Order.ItemListing && count++ < 20)
                    {
                        Business.Utility.WriteErrorLog("Waiting:" + count.ToString(), "FrmMoveItemSelectTable.Move.PrintItemList");
                        System.Threading.Thread.Sleep(500);
                        Application.DoEvents();
                    }
                    // Prints only the moved items, for the order that now holds them.
                    BELVANIA.Instruction.Order.PrintItemList(_ToOrder, newItems);
                }
                #endregion
                #region 将原始使用单号菜单移动到最终菜单中
                else
                {
                    //得到最终选择的使用单号对应的SalesOrder
                    SalesOrder so = GetByUsedTable(ut);
                    // Occupied target: the order already on it receives the items. Its used-table
                    // status is synced from its own hold flag, 3 or 4.
                    List<SalesOrderItem> newItems = new List<SalesOrderItem>();

                    int ts1 = so.FlagHold() ? 3 : 4;
                    if (ts1 != ut.TableStausID)
                    {
                        ut.TableStausID = ts1;
                        App.AppPos.SaveTableStatus(ut);
                    }

                    //将原始使用单号中的菜单放到最终的使用单号中
                    for (int i = 0; i < _ToOrder.Items.Count; i++)
                    {
                        // Each item is cloned under a new Guid and added to so. The original gets
                        // so's Server before it is deleted and its item list entry removed.
                        // _ToOrder.Items is not cleared here.
                        SalesOrderItem item = _ToOrder.Items[i].Clone();
                        item.ChangeGuid(Guid.NewGuid());
                        so.AddOrderItem(item);

                        newItems.Add(item);

                        _ToOrder.Items[i].Server = so.Server;
                        new Instruction.Item().Delete(_ToOrder.Items[i]); //将原始使用单中的菜单删除
                        //删除厨子菜
                        BELVANIA.Instruction.Order.DeleteItemList(_ToOrder.Items[i]);

                    }

                    so.calculate();
                    new App.POS().SalesOrderSave(so);
                    //wait last print
                    int count = 1;
                    while (BELVANIA.Instruction.Order.ItemListing && count++ < 20)
                    {
                        Business.Utility.WriteErrorLog("Waiting:" + count.ToString(), "FrmMoveItemSelectTable.Move.PrintItemList");
                        System.Threading.Thread.Sleep(500);
                        Application.DoEvents();
                    }
                    BELVANIA.Instruction.Order.PrintItemList(so, newItems);
                }
                #endregion

                // Setting DialogResult closes the modal form and reports success to the caller.
                DialogResult = DialogResult.OK;
            }
            catch (Exception em)
            {
                // Failures are only logged. The form stays open with all buttons re-enabled so the
                // user can retry or leave.
                Utility.WriteErrorLog(em.Message, "MoveItem.btnMove_Click");
                btnMove.Enabled = true;
                btnBack.Enabled = true;
                btnCancel.Enabled = true;
            }
        }
        /// <summary>
        /// Back按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Leaves without changing either order and reports Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Cancel按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Returns the pending items to the source order and recalculates it. This also reports
            // OK, so the caller gets OK both here and after a move.
            _FromOrder.Items.AddRange(_ToOrder.Items);
            _FromOrder.calculate();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 页面显示选中的Table信息
        /// </summary>
        private void ShowTableInfo()
        {
            // With no selection, both texts show only the localized prompt. Otherwise ":" and the
            // table name are appended.
            if (SelectTable == null)
            {
                lblTableName.Text = Language.Get("TargetTable", "Target Table");
                btnMove.Text = Language.Get("MoveItemsToTable", "Move Items To Table");
            }
            else
            {
                lblTableName.Text = Language.Get("TargetTable", "Target Table") + ":" + SelectTable.Name;
                btnMove.Text = Language.Get("MoveItemsToTable", "Move Items To Table") + ":" + SelectTable.Name;
            }
        }
        /// <summary>
        /// 根据传入的使用单号得到SalesOrder对象
        /// </summary>
        /// <param name="ut"></param>
        /// <returns></returns>
        private SalesOrder GetByUsedTable(UsedTable ut)
        {
            Terminal ts = null;
            SalesOrder so = null;
            #region 当TerminalNumber为本机
            // Finds the terminal that owns the used-table record: the local terminal, or the first
            // remote terminal with the same number.
            if (ut.TerminalNumber == App.LocalTerminal.TerminalNumber)
            {
                ts = App.LocalTerminal;
            }
            else
            {
                foreach (Terminal t in App.RemoteTerminals)
                {
                    if (ut.TerminalNumber == t.TerminalNumber)
                    {
                        ts = t;
                        break;
                    }
                }
            }
            //从本机/其他终端得到单号对应的SalesOrder对象
            if (ts != null)
            {
                if (ts.Connectable)
                {
                    try
                    {
                        // Fetches the order by ut.SalesOrderID from that terminal. Data is marked
                        // as coming from that terminal, targeting the console, and edited locally.
                        so = new SalesOrder().GetSalesOrderAndDetailsByID(ts.TerminalNumber, ut.SalesOrderID);
                        if (so != null)
                        {
                            so.DataTerminal = ts.TerminalNumber;
                            so.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                            so.TerminalNumber = App.LocalTerminal.TerminalNumber;

                            // An order with no items is discarded, so the console lookup below is
                            // tried instead.
                            if (so.Items.Count > 0)
                            {
                                so.Server = ts.TerminalNumber;
                            }
                            else
                            {
                                so = null;
                            }
                        }
                    }
                    catch
                    {
                        Utility.WriteErrorLog(String.Format("get the order {0} from Terminal {1} was ERROR .", ut.IDS, ts.TerminalNumber), "MoveItem.getOrder");
                    }
                }
                else
                {
                    Utility.WriteLog(String.Format("Terminal {0} is offine,cannot get the order {1} .", ts.TerminalNumber, ut.IDS), "MoveItem.getOrder");
                }
            }
            #endregion
            #region 当TerminalNumber为CONSOLE
            // Console fallback when no owning terminal was found, it was offline, the fetch
            // failed, or it returned an empty order. Server is then the console.
            if (so == null)
            {
                if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
                {
                    try
                    {
                        so = new SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, ut.SalesOrderID);
                        if (so != null)
                        {
                            so.DataTerminal = ut.TerminalNumber;
                            so.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
                            so.TerminalNumber = App.LocalTerminal.TerminalNumber;
                            so.Server = App.ConsoleTerminal.TerminalNumber;
                        }
                        else
                            Utility.WriteLog(String.Format("get the order {0} from {1} fail.", ut.IDS, App.ConsoleTerminal.TerminalNumber), "MoveItem.getOrder ");
                    }
                    catch
                    {
                        Utility.WriteErrorLog(String.Format("get the order {0} from Terminal {1} was ERROR .", ut.IDS, App.ConsoleTerminal.TerminalNumber), "MoveItem.getOrder ");
                    }
                }
                else
                    Utility.WriteLog(String.Format("Terminal {0} is offine,Cannot get the order {1} .", App.ConsoleTerminal.TerminalNumber, ut.IDS), "MoveItem.getOrder ");
            }
            #endregion
            // Returns null when every lookup fails. Exceptions are logged and not rethrown.
            return so;
        }
    }
}
