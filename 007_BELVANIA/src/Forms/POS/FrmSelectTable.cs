/*
 * Shows the floor-plan tables as pages of buttons in a 6-by-10 grid and lets the user pick one,
 * returning the pick through SelectTable and DialogResult. Init sorts the table list by Id once on
 * Load, then ShowTable fills one page according to the mode set through IsHasOrder: all tables,
 * only tables with no used-table entry, or only tables that have one other than the current
 * SelectTable. The fields _Index and _Prov hold the paging position shared by ShowTable and the up
 * and down buttons, and btn_Click moves the highlight between buttons. IsHasOrder must be set
 * before the form loads, because ShowTable reads it on the first page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BELVANIA.Business;
using static BELVANIA.Language;
using BELVANIA.ValnoLor;

namespace BELVANIA.Forms.POS
{
    public partial class FrmSelectTable : Form
    {
        /// <summary>
        /// Mode values for _IsHasOrder, compared in the switch in ShowTable; any other value draws
        /// no buttons and leaves _Index where it was.
        /// </summary>
        const int MTABLE_OPERATION_SET_ORDER_TABLE = 0;
        const int MTABLE_OPERATION_UPDATE = 1;
        const int MTABLE_OPERATION_MERGE_ORDER_TABLE = 2;

        /// <summary>
        /// Public so the caller can read the chosen table after OK; it also marks which button is
        /// highlighted when a page is drawn.
        /// </summary>
        public Table SelectTable;
        private Button SelectButton;
        private SalesOrder CurrentSalesOrder = null;

        /// <summary>
        /// Defaults to showing every table.
        /// </summary>
        private int _IsHasOrder = 0;

        private int _Cols = 10;
        private int _Rows = 6;

        /// <summary>
        /// _Index is the next TableList position ShowTable will examine; _Prov is the position
        /// where the page now on screen began.
        /// </summary>
        private int _Index = 0;
        private int _Prov = 0;

        List<Table> TableList = new List<Table>();

        public FrmSelectTable(SalesOrder _CurrentSalesOrder)
        {
            // Stored before InitializeComponent and read later by ShowTable to decide whether the
            // bar cell appears.
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            BELVANIA.Language.Set(this);
            // OK stays disabled until a table is chosen, either by a click or by a preselected
            // table found while a page is drawn.
            btnMove.Enabled = false;
        }

        public FrmSelectTable(Table selectTable,SalesOrder CurrentSalesOrder)
            : this(CurrentSalesOrder)
        {
            // The merge view reads SelectTable.Id for every used entry, so it needs this
            // constructor or some other way of setting SelectTable first.
            SelectTable = selectTable;
            btnMove.Enabled = true;
        }

        private void FrmSelectTable_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// 桌子显示方式
        /// 0：全部桌子
        /// 1：未开台的桌子
        /// 2：可合并的已开台桌子
        /// </summary>
        public int IsHasOrder { set { _IsHasOrder = value; } }

        //加载桌子信息
        private void Init()
        {
            // An exchange sort by ascending Id done in place, so paging walks the tables in Id
            // order.
            TableList = frmValnoLor.FloorplanUsedTable;
            for (int i = 0; i < TableList.Count; i++)
            {
                for (int j = i + 1; j < TableList.Count; j++)
                {
                    if (TableList[i].Id > TableList[j].Id)
                    {
                        Table tab = TableList[i];
                        TableList[i] = TableList[j];
                        TableList[j] = tab;
                    }
                }
            }
            ShowTable();
        }

        //显示桌子
        private void ShowTable()
        {
            pnlTable.Controls.Clear();
            // Remembers where this page started so btnUp can step back from here.
            _Prov = _Index;
            int num = _Rows * _Cols;
            int pad = 10;
            // Cell size comes from the panel size: with the designer's 651 by 445 panel each
            // button is 651/10-10 = 55 wide and 445/6-10 = 64 high, placed 65 and 74 pixels apart.
            int width = pnlTable.Width / _Cols - pad;
            int heigth = pnlTable.Height / _Rows - pad;
            int x = 0;
            int y = 0;
            int x_num = 0;
            int count = 0;
            int allCount = TableList.Count;

            // Read once per page and checked against each table in the two filtered views.
            Dictionary<int, UsedTable> dicUsedTable = App.MonkeyUsedTable.GetAll();
            switch (_IsHasOrder)
            {
                case MTABLE_OPERATION_SET_ORDER_TABLE:              //显示全部桌子
                    // Stops at 60 buttons or at the end of the list; with 130 tables the pages
                    // start at 0, 60 and 120, and the last one ends with _Index at 130.
                    while (count < num && _Index < allCount)
                    {
                        Button btnTable = new Button();
                        btnTable.Text = TableList[_Index].Name;
                        btnTable.Size = new Size(width, heigth);
                        btnTable.Location = new Point(x, y);
                        btnTable.Click += new EventHandler(btn_Click);
                        btnTable.Tag = TableList[_Index];
                        if (SelectTable != null && TableList[_Index].Id == SelectTable.Id)
                        {
                            // Only the table matching SelectTable is highlighted, and SelectButton
                            // is pointed at it so a later click can clear its colours.
                            btnTable.Focus();
                            btnTable.Select();
                            btnTable.BackColor = Color.OrangeRed;
                            btnTable.ForeColor = Color.White;
                            SelectButton = btnTable;
                            btnMove.Enabled = true;
                        }
                        else
                        {
                            btnTable.BackColor = System.Drawing.Color.Empty;
                            btnTable.ForeColor = System.Drawing.Color.Black;
                        }
                        pnlTable.Controls.Add(btnTable);
                        // Buttons fill a row left to right, and after the tenth column x returns
                        // to 0 and y moves down one row.
                        if (++x_num < _Cols)
                        {
                            x += width + pad;
                        }
                        else
                        {
                            x = 0;
                            y += heigth + pad;
                            x_num = 0;
                        }
                        _Index++;
                        count++;
                    }
                    break;
                // Keeps only tables with no used-table entry.
                case MTABLE_OPERATION_UPDATE: //过滤已开台的桌子

                    if (CurrentSalesOrder != null && CurrentSalesOrder.OrderDispatchType == BELVANIA.Business.SalesOrderDispatchType.swallowed)
                    {

                        // Id 0 stands for the bar, offered only for orders of this dispatch type;
                        // it takes the first cell of every page in this view and is counted
                        // toward the 60.
                        Table tab = new Table();
                        tab.Id = 0;
                        tab.Name = Language.Get("Bar", "Bar");
                        Button btnTable = new Button();
                        btnTable.Text = tab.Name;
                        btnTable.Size = new Size(width, heigth);
                        btnTable.Location = new Point(x, y);
                        btnTable.Click += new EventHandler(btn_Click);
                        btnTable.Tag = tab;
                        btnTable.BackColor = System.Drawing.Color.Empty;
                        btnTable.ForeColor = System.Drawing.Color.Black;
                        pnlTable.Controls.Add(btnTable);
                        count++;
                        if (++x_num < _Cols)
                        {
                            x += width + pad;
                        }
                        else
                        {
                            x = 0;
                            y += heigth + pad;
                            x_num = 0;
                        }
                    }

                    // _Index moves past every table examined, but count grows only for tables that
                    // pass the filter.
                    while (count < num && _Index < allCount)
                    {
                        bool used = false;
                        // A table counts as used when any entry in the used-table dictionary has
                        // its Id.
                        foreach (var item in dicUsedTable.Values)
                        {
                            if (item.TableID == TableList[_Index].Id)
                            {
                                used = true;
                                break;
                            }
                        }
                        if (!used)
                        {
                            Button btnTable = new Button();
                            btnTable.Text = TableList[_Index].Name;
                            btnTable.Size = new Size(width, heigth);
                            btnTable.Location = new Point(x, y);
                            btnTable.Click += new EventHandler(btn_Click);
                            btnTable.Tag = TableList[_Index];
                            if (SelectTable != null && TableList[_Index].Id == SelectTable.Id)
                            {
                                btnTable.Focus();
                                btnTable.Select();
                                btnTable.BackColor = Color.OrangeRed;
                                btnTable.ForeColor = Color.White;
                                SelectButton = btnTable;
                                btnMove.Enabled = true;
                            }
                            else
                            {
                                btnTable.BackColor = System.Drawing.Color.Empty;
                                btnTable.ForeColor = System.Drawing.Color.Black;
                            }
                            pnlTable.Controls.Add(btnTable);
                            if (++x_num < _Cols)
                            {
                                x += width + pad;
                            }
                            else
                            {
                                x = 0;
                                y += heigth + pad;
                                x_num = 0;
                            }
                            count++;
                        }
                        _Index++;
                    }
                    break;
                case MTABLE_OPERATION_MERGE_ORDER_TABLE:            //合桌

                    while (count < num && _Index < allCount)
                    {
                        // A table is shown only when it has a used-table entry and is not the
                        // table in SelectTable.
                        bool used = false;
                        foreach (var item in dicUsedTable.Values)
                        {/*已开台并且不是当前桌子*/
                            if (item.TableID == TableList[_Index].Id && SelectTable.Id != item.TableID)
                            {
                                used = true;
                                break;
                            }
                        }
                        // No highlight is set here, so the merge view starts with no preselected
                        // button.
                        if (used)
                        {
                            Button btnTable = new Button();
                            btnTable.Text = TableList[_Index].Name;
                            btnTable.Size = new Size(width, heigth);
                            btnTable.Location = new Point(x, y);
                            btnTable.Click += new EventHandler(btn_Click);
                            btnTable.Tag = TableList[_Index];
                            pnlTable.Controls.Add(btnTable);
                            if (++x_num < _Cols)
                            {
                                x += width + pad;
                            }
                            else
                            {
                                x = 0;
                                y += heigth + pad;
                                x_num = 0;
                            }
                            count++;
                        }
                        _Index++;
                    }

                    break;
            }
            // Down is enabled while unexamined tables remain, and Up once this page did not start
            // at the first table.
            btnDown.Enabled = _Index < allCount;
            btnUp.Enabled = _Prov > 0;
        }

        /// <summary>
        /// 选择桌子点击事件
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            // The Tag holds the Table bound when the button was made, which may be the Id 0 bar
            // entry.
            Button btnTable = (Button)sender;
            Table table = (Table)btnTable.Tag;

            // Clears the colours of the previous choice; after a page change that button has
            // already been removed from the panel.
            if (SelectButton != null)
            {
                SelectButton.BackColor = System.Drawing.Color.Empty;
                SelectButton.ForeColor = System.Drawing.Color.Black;
            }
            SelectButton = btnTable;
            SelectTable = table;

            if (SelectButton != null)
            {
                SelectButton.BackColor = Color.OrangeRed;
                SelectButton.ForeColor = Color.White;
            }
            btnMove.Enabled = true; ;
        }

        //上一页
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Steps back one page from this page's start, clamped at 0; in the all-tables view,
            // going up from the page at 120 starts again at 60.
            _Index = _Prov - _Rows * _Cols;
            if (_Index < 0) _Index = 0;
            ShowTable();
        }

        //下一页
        private void btnDown_Click(object sender, EventArgs e)
        {
            // No index change is needed, since ShowTable left _Index on the first table after the
            // current page.
            ShowTable();
        }

        //按钮操作
        private void btnMove_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form, and the caller then reads SelectTable.
            DialogResult = DialogResult.OK;
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes with Cancel; SelectTable may still hold a table that was clicked, so the
            // caller has to check the result.
            DialogResult = DialogResult.Cancel;
        }
    }
}
