/*
 * Runs a dialog in which the user fills each selection of a combo product by tapping product
 * buttons on a paged grid, while a side list sums up what has been picked so far. Layout rows from
 * ComboSelection().GetLeyout give each product a page, a row, a column, an optional category and a
 * default quantity. BandProductToButton maps the rows for the current selection, category and page
 * onto a fixed PageRow by PageCol grid of buttons. Picks live in _SelectedProducts, one list per
 * selection; this is the caller's own list object and is changed in place. Taps, the quantity
 * buttons and the side list all edit that list, after which ShowProductList and the button labels
 * are redrawn. BtnOk and BtnOkAuto move on to the next selection once its limits are met, and the
 * dialog returns OK only after CheckAllSelected finds every minimum reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public class frmComboProductLeyout : Form
    {
        /// <summary>
        /// Outer index matches ComboSelections order; each inner list holds one entry per unit
        /// picked, so a quantity of 3 is three entries, and adjacent equal entries are grouped for
        /// display.
        /// </summary>
        private List<List<Product>> _SelectedProducts;//子套餐已选择产品组列表
        private int _CurComboSelectionIndex = 0;//当前子套餐索引
        private Product _ComboProduct = null; //当前套餐
        private bool _IsEdit = false; //是否编辑
        /// <summary>
        /// Zero means the top level of the layout; a positive value is the Id of a category product
        /// whose own layout rows are being shown.
        /// </summary>
        private int _CategoryID = 0;  //当前选择的分类产品
        /// <summary>
        /// Remembers the page the category button sat on, so that ExitCategory can return the user
        /// to it.
        /// </summary>
        private int _CategoryPageIndex = 0;//已选择分类的页索引
        private Color unSelectedBackcolor = Color.FromName("Lavender");
        private Color selectedBackcolor = Color.Yellow;
        private int _ComboSelectionCount = 1; //套餐的子套餐数
        /// <summary>
        /// One-based, matching the Page column of the layout rows.
        /// </summary>
        private int _ComboSelectionPageIndex = 1; //套餐布局的页索引
        /// <summary>
        /// Grid size; both are overridden from configuration in the constructor, and together they
        /// fix how many buttons the panel holds.
        /// </summary>
        int PageCol = 6;
        int PageRow = 8;

        /// <summary>
        /// Button size in pixels, recomputed from the panel size the first time the buttons are
        /// created.
        /// </summary>
        int height = 60;
        int width = 0;
        /// <summary>
        /// Pixel gap at the panel edge and between rows.
        /// </summary>
        int span = 3;

        /// <summary>
        /// Filled by initData and passed to App.SetSoldOut for each bound button.
        /// </summary>
        private List<int> SoldOut = null;

        /// <summary>
        /// Layout rows for the whole combo; the code reads the Page, X, Y, CategoryID,
        /// ComboSelectionID, ProductID, Color and DefaultQty columns.
        /// </summary>
        DataTable Leyout = null;

        /// <summary>
        /// Counts Back presses not yet matched by a forward move; while it is above zero, filling a
        /// selection does not auto-advance, so the user stays on the selection they went back to.
        /// </summary>
        int backcount = 0;

        /// <summary>
        /// Title colours indexed by selection position; SetTitle only reads the first ten.
        /// </summary>
        Color[] Cr = new Color[] { Color.DarkOrange, Color.DarkGreen, Color.DarkBlue, Color.DarkOrchid, Color.DarkRed, Color.DeepPink, Color.DarkSalmon, Color.Chocolate, Color.Brown,
        Color.DarkOrange, Color.DarkGreen, Color.DarkBlue, Color.DarkOrchid, Color.DarkRed, Color.DeepPink, Color.DarkSalmon, Color.Chocolate, Color.Brown};

        /// <summary>
        /// The grid button last tapped; the quantity buttons act on its product when it is set, and
        /// on the side-list row in ij when it is null.
        /// </summary>
        Button LastBtn = null;

        /// <summary>
        /// Mode flag for selectionItem: 0 toggles the product, 1 forces an add and 2 forces a
        /// removal.
        /// </summary>
        int IsAdd = 0;

        /// <summary>
        /// Holds {selection index, item index} of the side-list row clicked; a length of 1 means no
        /// item row is chosen.
        /// </summary>
        int[] ij = new int[1];

        /// <summary>
        /// Shared setup for the public constructor: builds controls, applies language text and
        /// reads the grid size from configuration, defaulting to 8 rows by 6 columns.
        /// </summary>
        private frmComboProductLeyout()
        {
            InitializeComponent();
            Language.Set(this);
            PageRow = AppConfiguration.GetValue("ComboLeyoutRowCount", PageRow);
            PageCol = AppConfiguration.GetValue("ComboLeyoutColCount", PageCol);

            dgv.Click += dgv_Click;
        }

        /// <summary>
        /// Passing a non-empty SelectedProducts puts the dialog in edit mode, which skips default
        /// quantities and the auto-advance on load and changes how Cancel behaves.
        /// </summary>
        public frmComboProductLeyout(Product ComboProduct, int CurComboSelectionIndex, List<List<Product>> SelectedProducts)
            : this()
        {
            _IsEdit = SelectedProducts.Count > 0;
            _SelectedProducts = SelectedProducts;
            _CurComboSelectionIndex = CurComboSelectionIndex;
            _ComboProduct = ComboProduct;
            _ComboSelectionCount = ComboProduct.ComboSelections.Count;
        }

        /// <summary>
        /// initData must run before BandProductToButton, because binding indexes _SelectedProducts
        /// by the current selection and that inner list only exists once initData has added it.
        /// </summary>
        private void frmComboProduct_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            lblSelectedCount.Text = string.Empty;

            initData();

            BandProductToButton();
            ShowProductList();

            // Kept disabled until a pick or a side-list click gives them a target.
            btnAddone.Enabled = false;
            btnQtyTop.Enabled = false;

            // For a new combo, defaults may already satisfy the first selections, so BtnOkAuto can
            // move straight past them.
            if (!_IsEdit)
            {
                BtnOkAuto();
            }
        }

        /// <summary>
        /// Loads sold-out ids and the layout, then, if the selection lists are not yet sized to the
        /// combo, adds one empty list per selection and seeds the defaults. Re-running it, as
        /// selectionItem does after an open item, leaves the picks alone once the counts match.
        /// </summary>
        private void initData()
        {
            //获取售罄列表
            SoldOut = new Product().GetSlodOut();

            //获取布局定义
            Leyout = new ComboSelection().GetLeyout(_ComboProduct.Id);
            //获取默认值
            if (_SelectedProducts.Count != _ComboSelectionCount)
            {
                // This appends a full set of lists on top of whatever is already there, rather
                // than topping the count up.
                for (int i = 0; i < _ComboSelectionCount; i++)
                {
                    _SelectedProducts.Add(new List<Product>());
                }

                // Each row with DefaultQty above zero adds that many references to one Product
                // instance; for example, DefaultQty 2 adds the same object twice.
                DataRow[] rs = Leyout.Select();
                Dictionary<int, int> pids = new Dictionary<int, int>();
                for (int i = 0; i < rs.Length; i++)
                {
                    try
                    {
                        int qty = Convert.ToInt32(rs[i]["DefaultQty"]);
                        if (qty > 0)
                        {
                            // A ComboSelectionID that matches no selection leaves this at -1, so
                            // the indexer throws and the empty catch skips that row.
                            int CurComboSelectionIndex = -1;
                            int cid = Convert.ToInt32(rs[i]["ComboSelectionID"]);
                            for (int j = 0; j < _ComboSelectionCount; j++)
                            {
                                if (_ComboProduct.ComboSelections[j].Id == cid)
                                {
                                    CurComboSelectionIndex = j;
                                    break;
                                }
                            }
                            Product p = new Product().Get(Convert.ToInt32(rs[i]["ProductID"]));
                            for (int j = 0; j < qty; j++)
                                _SelectedProducts[CurComboSelectionIndex].Add(p);
                        }
                    }
                    catch { }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            BtnOk();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Inside a category, Back first returns to the top level; only at the top level does
            // it step back one selection, and it does nothing on the first selection.
            if (_CategoryID > 0)
            {
                ExitCategory();
            }
            else
                if (_CurComboSelectionIndex > 0)
                {
                    // Recorded so that filling the earlier selection again does not jump forward
                    // automatically.
                    backcount++;
                    _ComboSelectionPageIndex = 1;
                    _CurComboSelectionIndex--;
                    BandProductToButton();
                }
        }

        /// <summary>
        /// In edit mode, Cancel leaves a category first. If anything is picked it acts like a final
        /// OK, which still needs every minimum met; it only cancels when nothing is picked. A new
        /// combo always cancels.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_IsEdit)
            {
                if (_CategoryID > 0)
                {
                    ExitCategory();
                }
                else if (FlagIsSelected())
                {
                    if (CheckAllSelected(true))
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The top-row OK, Back and Cancel buttons only forward to their bottom-row handlers.
        /// </summary>
        private void btnOKtop_Click(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }

        private void btnBacktop_Click(object sender, EventArgs e)
        {
            btnBack_Click(sender, e);
        }

        private void btnCancelTop_Click(object sender, EventArgs e)
        {
            btnCancel_Click(sender, e);
        }

        /// <summary>
        /// 设置抬头
        /// </summary>
        private void SetTitle()
        {
            lblTitle.Text = _ComboProduct.Name + " - " + _ComboProduct.ComboSelections[_CurComboSelectionIndex].SelectionName;

            // Selections at index 10 or above keep the title colours they already had.
            if (_CurComboSelectionIndex < 10)
            {
                lblTitle.BackColor = Cr[_CurComboSelectionIndex];
                lblTitle.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// 界面显示选择产品张数
        /// </summary>
        /// <param name="btn"></param>
        private void displaySelectedProduct(Button btn)
        {
            // Counts this selection's picks that match the button's product and shows the count in
            // front of the name on a yellow background; with no matches only the name is set, and
            // the back colour is left as the caller prepared it.
            int selectedProductCount = 0;
            if (btn.Tag == null) return;
            Product p = (Product)btn.Tag;
            if (btn.Tag == null) return;
            try
            {
                // A product with ProductCategoryID 0 acts as a category button, so its count is
                // the total of picks of every product placed in that category for the current
                // selection.
                if (p.ProductCategoryID > 0)
                {

                    foreach (Product tp in _SelectedProducts[_CurComboSelectionIndex])
                    {
                        if (tp.Id == p.Id)
                        {
                            selectedProductCount++;
                        }
                    }
                }
                else
                {
                    DataRow[] rs = Leyout.Select(string.Format(" CategoryID='{0}' and ComboSelectionID='{1}' ", p.Id, _ComboProduct.ComboSelections[_CurComboSelectionIndex].Id), "Page Desc");
                    if (rs.Length != 0)
                    {
                        foreach (DataRow r in rs)
                        {
                            int pid = Convert.ToInt32(r["ProductID"]);
                            foreach (Product tp in _SelectedProducts[_CurComboSelectionIndex])
                            {
                                if (tp.Id == pid)
                                {
                                    selectedProductCount++;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            if (selectedProductCount > 0)
            {
                btn.Text = string.Format("({0}) {1}", selectedProductCount, p.Name);
                btn.BackColor = selectedBackcolor;
            }
            else
            {
                btn.Text = p.Name;
            }
        }

        /// <summary>
        /// 将产品和按钮进行绑定
        /// </summary>
        private void BandProductToButton()
        {
            // Redraws the whole grid for the current selection, category and page: it updates the
            // title, the count label and the paging buttons, blanks every button, then binds each
            // cell that has a layout row. Call it after any change to those three indexes.
            lblErrMsg.Text = string.Empty;
            LastBtn = null;

            SetTitle();

            getSelectedProductCount();

            setPageUpDownButtonBackImage();


            // The buttons are built once and reused; later calls only reset tag, text, state,
            // colour and font, so a stale product can't stay on a cell that has no row on the new
            // page.
            if (pnlComboSelectionItems.Controls.Count > 0)
            {
                foreach (Control c in pnlComboSelectionItems.Controls)
                {
                    c.Tag = null;
                    c.Text = string.Empty;
                    c.Enabled = false;
                    c.BackColor = unSelectedBackcolor;
                    c.Font = new Font(c.Font.FontFamily, (float)12);
                }
            }
            else //初始化按钮控件
            {
                // Example: a panel 712 wide with 6 columns and span 3 gives (712 - 18) / 6 = 115
                // per button, and a panel 188 high with 8 rows gives (188 - 24) / 8 = 20. Columns
                // are placed back to back at width steps; only rows add span between them.
                int w = pnlComboSelectionItems.Width - span * PageCol;
                width = w / PageCol;
                int h = pnlComboSelectionItems.Height - span * PageRow;
                height = h / PageRow;

                int down = span;
                for (int i = 1; i <= PageRow; i++)
                {
                    int right = span;
                    for (int j = 1; j <= PageCol; j++)
                    {
                        Button b = new Button();
                        b.Height = height;
                        b.Width = width;
                        b.Text = string.Empty;
                        b.Enabled = false;
                        b.BackColor = unSelectedBackcolor;
                        b.Font = new Font(b.Font.FontFamily, (float)12);
                        b.Visible = true;
                        b.Location = new Point(right, down);
                        App.DecorateButton(b);

                        b.Click += new EventHandler(selectionItemButton_Click);

                        pnlComboSelectionItems.Controls.Add(b);

                        right += width;
                    }
                    down += height + span;
                }
            }
            List<Product> items = _ComboProduct.ComboSelections[_CurComboSelectionIndex].Items;

            // Indexes the selection's own Items by Id, so top-level cells can reuse those objects;
            // the first of any duplicate Id wins.
            Dictionary<int, Product> pdics = new Dictionary<int, Product>();
            foreach (Product p in items)
            {
                if (!pdics.ContainsKey(p.Id))
                    pdics.Add(p.Id, p);
            }


            int dindex = 0;
            for (int i = 1; i <= PageRow; i++)
            {
                for (int j = 1; j <= PageCol; j++)
                {
                    // Controls are read in the same row-major order they were created in, so the
                    // button at dindex is cell (i, j), with X as the row and Y as the column.
                    Button b = (Button)pnlComboSelectionItems.Controls[dindex++];
                    DataRow[] rs = Leyout.Select(string.Format(" Page='{0}' and X='{1}' and Y='{2}' and CategoryID='{3}' and ComboSelectionID='{4}' "
                        , _ComboSelectionPageIndex, i, j, _CategoryID, _ComboProduct.ComboSelections[_CurComboSelectionIndex].Id));
                    if (rs.Length != 0)
                    {
                        try
                        {
                            int pid = Convert.ToInt32(rs[0]["ProductID"]);
                            Product p = null;
                            // Products inside a category are not expected in the selection's
                            // Items, so they are loaded by id.
                            if (_CategoryID < 1 && pdics.ContainsKey(pid))
                            {
                                p = pdics[pid];
                            }
                            else
                            {
                                p = new Product().Get(pid);
                            }

                            if (p != null)
                            {
                                b.Tag = p;
                                App.SetSoldOut(b, SoldOut, p);
                                displaySelectedProduct(b);
                                try
                                {
                                    // Yellow set by displaySelectedProduct takes priority; only a
                                    // cell still unselected gets the layout row's own colour.
                                    if (b.BackColor == unSelectedBackcolor)
                                    {
                                        b.BackColor = Utility.GetColorFromCode(rs[0]["Color"].ToString());
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                        catch
                        {
                            Utility.WriteErrorLog("ComboProductLeyout Set Error :" + _ComboProduct.ComboSelections[_CurComboSelectionIndex].Id, "ComboProduct.BandProductToButton");

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Shows picks against the selection's MaximumSelection, for example "[2/3]". Quantity
        /// editing is only offered when more than one may be picked and at least one already is.
        /// </summary>
        private void getSelectedProductCount()
        {
            int min = _ComboProduct.ComboSelections[_CurComboSelectionIndex].MaximumSelection;
            int count = _SelectedProducts[_CurComboSelectionIndex].Count;
            lblSelectedCount.Text = string.Format("[{0}/{1}]", count, min);

            if (min > 1 && count > 0)
            {
                btnAddone.Enabled = true;
                btnQtyTop.Enabled = true;
            }
            else
            {
                btnAddone.Enabled = false;
                btnQtyTop.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the side list: one blue header row per selection, tagged with its index,
        /// followed by one row per distinct pick, tagged "selection,item" with the index of that
        /// pick's first occurrence. Modifier detail rows carry no tag, so clicking them does
        /// nothing.
        /// </summary>
        private void ShowProductList()
        {
            lblErrMsg.Text = string.Empty;
            dgv.Rows.Clear();
            int index = 0;
            for (int i = 0; i < _ComboSelectionCount; i++)
            {
                string bstr = "     ";
                // "X" flags a selection that has picks but lies outside [min, max]; for example,
                // with min 2 and max 3, a count of 1 or 4 shows X, while a count of 0 stays blank.
                string select = _SelectedProducts[i].Count > 0 && (_SelectedProducts[i].Count < _ComboProduct.ComboSelections[i].MinimumSelection || _SelectedProducts[i].Count > _ComboProduct.ComboSelections[i].MaximumSelection) ? "X" : string.Empty;

                dgv.Rows.Add(_ComboProduct.ComboSelections[i].SelectionName, string.Format("{0}", select));
                dgv.Rows[index].DefaultCellStyle.BackColor = Color.LightSkyBlue;

                dgv.Rows[index].Tag = i;

                dgv.Rows[index].Height = 40;

                index++;

                // Groups identical picks by a key made of the product Id followed by its modifier
                // Ids; product 12 with modifiers 3 and 45 gives "12345", and two such picks show
                // as "X 2".
                Dictionary<string, int> ins = new Dictionary<string, int>();
                for (int k = 0; k < _SelectedProducts[i].Count; k++)
                {
                    Product tmpp = _SelectedProducts[i][k];
                    string ins1 = tmpp.Id.ToString();
                    if (tmpp.SelectedModifierItems.Count > 0)
                    {
                        foreach (Product p1 in tmpp.SelectedModifierItems)
                        {
                            ins1 += p1.Id.ToString();
                        }
                    }
                    if (ins.ContainsKey(ins1))
                    {
                        ins[ins1] += 1;
                    }
                    else
                    {
                        ins.Add(ins1, 1);
                    }
                }

                List<string> bkey = new List<string>();

                for (int k = 0; k < _SelectedProducts[i].Count; k++)
                {
                    Product p = _SelectedProducts[i][k];
                    string ins1 = p.Id.ToString();
                    if (p.SelectedModifierItems.Count > 0)
                    {
                        foreach (Product p1 in p.SelectedModifierItems)
                        {
                            ins1 += p1.Id.ToString();
                        }
                    }

                    // Only the first pick with a given key gets a row; later ones are already
                    // counted in ins.
                    if (bkey.Contains(ins1))
                    {
                        continue;
                    }
                    else
                        bkey.Add(ins1);

                    if (p.SelectedModifierItems.Count > 0)
                    {
                        // Wraps the pick and its modifiers as order items so that ShowType can
                        // produce the display name and amount; the extra lines it adds to list are
                        // shown indented under the main row.
                        SalesOrderItem m = new SalesOrderItem(p);
                        foreach (Product modifier in p.SelectedModifierItems)
                        {
                            SalesOrderItem i1 = new SalesOrderItem(modifier);
                            i1.FlagIsModifier = true;
                            i1.PriceTypeID = m.PriceTypeID;
                            m.ModifierItems.Add(i1);
                        }

                        List<SalesOrderItem> list = new List<SalesOrderItem>();
                        SalesOrderItem soi = m.ShowType(list);
                        dgv.Rows.Add(bstr + soi.ProductName + " X " + ins[ins1], soi.SalesAmount.ToString("C2"));
                        dgv.Rows[index].Tag = string.Format("{0},{1}", i, k);
                        dgv.Rows[index].Height = 35;
                        index++;

                        foreach (SalesOrderItem li in list)
                        {
                            dgv.Rows.Add(bstr + "  *  " + li.ProductName, li.SalesAmount.ToString("C2"));
                            index++;
                        }
                    }
                    else
                    {
                        dgv.Rows.Add(bstr + p.Name + " X " + ins[ins1], p.Price.ToString("C2"));
                        dgv.Rows[index].Tag = string.Format("{0},{1}", i, k);
                        dgv.Rows[index].Height = 35;
                        index++;
                    }
                }
            }

            // Clears the grid's default selection of the first row so that nothing looks chosen.
            if (dgv.Rows.Count > 0)
            {
                dgv.Rows[0].Selected = false;
            }
        }

        private void selectionItemButton_Click(object sender, EventArgs e)
        {
            // A grid tap cancels any side-list target, so the quantity buttons act on this
            // button's product.
            ij = new int[1];
            Button btn = sender as Button;
            LastBtn = btn;
            selectionItem(LastBtn);
        }

        /// <summary>
        /// Handles a tap on a grid button or a forced add or removal from the quantity buttons.
        /// Open items go through frmOpenItem; category buttons open their page; other products are
        /// added or removed according to IsAdd and whether the list already contains the clone.
        /// </summary>
        private void selectionItem(Button btn)
        {
            Product p = btn.Tag as Product;
            if (p == null)
                return;
            if (p.FlagOpenItem)
            {
                frmOpenItem frm;
                frm = new frmOpenItem(p);
                frm.ComboSelectionID = _ComboProduct.ComboSelections[_CurComboSelectionIndex].Id;
                frm.ShowDialog();
                // The open-item dialog can change the selection's items, so items, defaults and
                // the grid are all reloaded.
                _ComboProduct.ComboSelections[_CurComboSelectionIndex].RefreshItems();
                initData();
                BandProductToButton();
            }
            else
            {
                Product p1 = p.Clone();
                // A clone is looked up so that the stored entry is a separate object; whether an
                // existing pick is found depends on how Product defines equality.
                int index = _SelectedProducts[_CurComboSelectionIndex].IndexOf(p1);
                // Adds when the product is not in the list and removal is not forced, or whenever
                // IsAdd is 1; otherwise it removes.
                if (index == -1 && IsAdd != 2 || IsAdd == 1)//选中
                {
                    if (p1.ProductCategoryID == 0)
                    {
                        _CategoryID = p1.Id;
                        _CategoryPageIndex = _ComboSelectionPageIndex;
                        _ComboSelectionPageIndex = 1;
                        BandProductToButton();
                        return;
                    }

                    // True when the Modifiable flag is set in Type; cancelling the modifier picker
                    // abandons the whole pick.
                    if ((p1.Type | ProductType.Modifiable) == p1.Type)
                    {
                        frmPickModifier pickFrm = new frmPickModifier(p1);
                        if (pickFrm.ShowDialog() == DialogResult.Cancel) return;
                        p1.SelectedModifierItems = pickFrm.SelectedModifierItems;
                        pickFrm.Dispose();
                    }

                    // Adds while the selection is below its maximum. When it is already full, a
                    // maximum of 1 swaps the old pick for the new one; any larger maximum ignores
                    // the tap.
                    if (CheckSelected() != 0)
                    {
                        _SelectedProducts[_CurComboSelectionIndex].Add(p1);
                    }
                    else if (1 == _ComboProduct.ComboSelections[_CurComboSelectionIndex].MaximumSelection)
                    {
                        //最多选择是1时　直接替换
                        _SelectedProducts[_CurComboSelectionIndex].Clear();
                        _SelectedProducts[_CurComboSelectionIndex].Add(p1);
                        // Resets every bound button's label and colour, because the cleared pick
                        // may sit on any cell; displaySelectedProduct at the end repaints the new
                        // pick.
                        foreach (Control c in LastBtn.Parent.Controls)
                        {
                            try
                            {
                                if (c.Tag != null)
                                {
                                    Product lp = c.Tag as Product;
                                    c.Text = lp.Name;
                                    c.BackColor = unSelectedBackcolor;
                                }
                            }
                            catch { }
                        }
                    }


                    // Moves on automatically once this pick fills the selection, unless the user
                    // came here with Back.
                    if (CheckSelected() == 0 && backcount == 0)
                    {
                        BtnOkAuto();
                    }
                }
                else//取消选中
                {
                    if (index >= 0)
                    {
                        _SelectedProducts[_CurComboSelectionIndex].RemoveAt(index);
                    }
                }

                getSelectedProductCount();
                ShowProductList();
                displaySelectedProduct(btn);
            }
        }

        /// <summary>
        /// 检测已选择的产品是否达到最低选择数量
        /// </summary>
        /// <returns>
        /// 0:已达到最多选择
        /// 1:未达到最多选择
        /// -1：不足最低选择
        /// </returns>
        private int CheckAutoSelected()
        {
            int minimumSelection = _ComboProduct.ComboSelections[_CurComboSelectionIndex].MinimumSelection;
            int maximunSelection = _ComboProduct.ComboSelections[_CurComboSelectionIndex].MaximumSelection;
            int selectedCount = _SelectedProducts[_CurComboSelectionIndex].Count;

            if (selectedCount < 1 || selectedCount < minimumSelection)
            {
                return -1;//not select enough
            }
            else if (selectedCount == maximunSelection)
            {
                return 0;//arrive maximum
            }
            else
                return 1; // not arrive maximum
        }

        /// <summary>
        /// 检测已选择的产品是否达到最低选择数量
        /// </summary>
        /// <returns>
        /// 0:已达到最多选择
        /// 1:未达到最多选择
        /// -1：不足最低选择
        /// </returns>
        private int CheckSelected()
        {
            int minimumSelection = _ComboProduct.ComboSelections[_CurComboSelectionIndex].MinimumSelection;
            int maximunSelection = _ComboProduct.ComboSelections[_CurComboSelectionIndex].MaximumSelection;
            int selectedCount = _SelectedProducts[_CurComboSelectionIndex].Count;

            if (selectedCount < minimumSelection)
            {
                return -1;//not select enough
            }
            else if (selectedCount == maximunSelection)
            {
                return 0;//arrive maximum
            }
            else
                return 1; // not arrive maximum
        }

        /// <summary>
        /// Opens a quantity pad for the tapped product or the side-list item. The pad's upper limit
        /// is the maximum minus picks of other products; for example, with a maximum of 5, 2 other
        /// picks and 1 of this product it offers up to 3, starting at 1.
        /// </summary>
        private void btnQtyTop_Click(object sender, EventArgs e)
        {
            if (LastBtn != null)
            {
                Product p = LastBtn.Tag as Product;
                if (p == null)
                    return;
                int maxSelectNum = _ComboProduct.ComboSelections[_CurComboSelectionIndex].MaximumSelection;

                int selectednum = 0;

                int selectednum1 = 0;
                for (int i = 0; i < _SelectedProducts[_CurComboSelectionIndex].Count; i++)
                {
                    if (_SelectedProducts[_CurComboSelectionIndex][i].Id == p.Id)
                        selectednum++;
                    else
                        selectednum1++;
                }

                FrmComboSize frm = new FrmComboSize(p.Name, maxSelectNum - selectednum1, selectednum);
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    frm.Dispose();
                    return;
                }
                int num = frm.Number;
                frm.Dispose();
                if (num > selectednum)
                {
                    int i = num - selectednum;
                    // Forces adds, so repeated calls add copies instead of toggling the existing
                    // pick off.
                    IsAdd = 1;
                    while (i-- > 0)
                    {

                        selectionItem(LastBtn);
                    }
                    IsAdd = 0;
                }
                else
                {
                    // With IsAdd at 0, each call finds the product already in the list and removes
                    // one occurrence.
                    int i = selectednum - num;
                    while (i-- > 0)
                    {
                        selectionItem(LastBtn);
                    }
                }
            }
            else
                if (ij.Length == 2)
                {
                    // ij was set by dgv_Click and points at the first entry of the clicked group.
                    Product p = _SelectedProducts[ij[0]][ij[1]];
                    int maxSelectNum = _ComboProduct.ComboSelections[ij[0]].MaximumSelection;

                    int selectednum = 0;

                    int selectednum1 = 0;
                    for (int i = 0; i < _SelectedProducts[ij[0]].Count; i++)
                    {
                        if (_SelectedProducts[ij[0]][i].Id == p.Id)
                            selectednum++;
                        else
                            selectednum1++;
                    }

                    FrmComboSize frm = new FrmComboSize(p.Name, maxSelectNum - selectednum1, selectednum);
                    if (frm.ShowDialog() == DialogResult.Cancel)
                    {
                        frm.Dispose();
                        return;
                    }
                    int num = frm.Number;

                    // Called before the pad is disposed; addQty edits the list and redraws the
                    // side list.
                    addQty(p, num, selectednum);

                    frm.Dispose();
                }
        }

        /// <summary>
        /// Adds one unit of the tapped product, or of the side-list item's product unless its
        /// selection is already at its maximum.
        /// </summary>
        private void btnAddone_Click(object sender, EventArgs e)
        {
            if (LastBtn != null)
            {
                IsAdd = 1;
                selectionItem(LastBtn);
                IsAdd = 0;
            }
            else
                if (ij.Length == 2)
                {
                    int maxSelectNum = _ComboProduct.ComboSelections[ij[0]].MaximumSelection;
                    if (maxSelectNum == _SelectedProducts[ij[0]].Count) return;
                    int selectednum = 0;
                    Product p = _SelectedProducts[ij[0]][ij[1]];
                    for (int i = 0; i < _SelectedProducts[ij[0]].Count; i++)
                    {
                        if (_SelectedProducts[ij[0]][i].Id == p.Id)
                            selectednum++;
                    }
                    // Example: with 2 units already picked, addQty(p, 3, 2) inserts one more next
                    // to the existing ones.
                    addQty(p, selectednum + 1, selectednum);
                    BandProductToButton();
                }
        }

        /// <summary>
        /// Removes one unit. For a side-list item, addQty(p, -1, 0) gives 0 - (-1) = 1 removal, and
        /// ij is then cleared so that the next press needs a fresh row click.
        /// </summary>
        private void btnNuis_Click(object sender, EventArgs e)
        {
            try
            {
                if (LastBtn != null)
                {
                    IsAdd = 2;
                    selectionItem(LastBtn);
                    IsAdd = 0;
                }
                else
                    if (ij.Length == 2)
                    {
                        int maxSelectNum = _ComboProduct.ComboSelections[ij[0]].MaximumSelection;
                        int selectednum = 0;
                        Product p = _SelectedProducts[ij[0]][ij[1]];
                        addQty(p, selectednum - 1, selectednum);
                        BandProductToButton();
                        ij = new int[1];
                    }
            }
            catch (Exception ex)
            {
                lblErrMsg.Text = ex.Message;
            }
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            if (_ComboSelectionPageIndex > 1)
            {
                _ComboSelectionPageIndex--;
                BandProductToButton();
            }
        }

        /// <summary>
        /// Has no upper check of its own; it relies on setPageUpDownButtonBackImage disabling the
        /// button on the last page.
        /// </summary>
        private void btnPageDown_Click(object sender, EventArgs e)
        {
            _ComboSelectionPageIndex++;
            BandProductToButton();
        }

        /// <summary>
        /// Leaves any category, opens page 1 of the next selection, then lets BtnOkAuto run; this
        /// can cascade through several selections that already have enough picks.
        /// </summary>
        private void NextSelection()
        {
            _CategoryID = 0;

            _ComboSelectionPageIndex = 1;
            _CurComboSelectionIndex++;
            BandProductToButton();

            BtnOkAuto();
        }

        private void ExitCategory()
        {
            _ComboSelectionPageIndex = _CategoryPageIndex;
            _CategoryID = 0;
            BandProductToButton();
        }

        /// <summary>
        /// Works out the page count from the highest Page among the layout rows for the current
        /// category and selection, defaulting to 1, then enables the paging buttons within 1 to
        /// that count.
        /// </summary>
        private void setPageUpDownButtonBackImage()
        {
            int PageCount = 1;
            DataRow[] rs = Leyout.Select(string.Format(" CategoryID='{0}' and ComboSelectionID='{1}' ", _CategoryID, this._ComboProduct.ComboSelections[this._CurComboSelectionIndex].Id), "Page Desc");
            if (rs.Length != 0)
            {
                PageCount = Convert.ToInt32(rs[0]["Page"]);
            }

            btnPageUp.Enabled = _ComboSelectionPageIndex > 1;
            btnPageDown.Enabled = _ComboSelectionPageIndex < PageCount;
        }

        /// <summary>
        /// Manual forward step. Inside a category, it moves on only when the selection is full and
        /// otherwise returns to the top level. At the top level, it shows an error below the
        /// minimum, otherwise advances, and on the last selection closes with OK once every minimum
        /// is met.
        /// </summary>
        private void BtnOk()
        {
            if (_CategoryID > 0)
            {
                if (CheckSelected() == 0)
                {
                    if (_CurComboSelectionIndex == _ComboSelectionCount - 1)
                    {
                        if (CheckAllSelected(true))
                        {
                            DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        NextSelection();
                    }
                }
                else
                {
                    ExitCategory();
                }
            }
            else
                if (-1 == CheckSelected())
                {
                    lblErrMsg.Text = Language.Get("PleaseSelectAtLeastOneItemInBelowSelection", Properties.Resources.PleaseSelectAtLeastOneItemInBelowSelection)
                        + _ComboProduct.ComboSelections[_CurComboSelectionIndex].SelectionName + "].";
                }
                else if (_CurComboSelectionIndex < _ComboSelectionCount - 1)
                {
                    // A forward move cancels one earlier Back, so auto-advance comes back after as
                    // many forward moves as there were Back presses.
                    if (backcount > 0)
                        backcount--;
                    NextSelection();
                }
                else
                {
                    if (CheckAllSelected(true))
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
        }

        /// <summary>
        /// Silent version of BtnOk, used after load, after a pick that fills a selection and after
        /// each NextSelection. It does not return on the top level while the selection is empty or
        /// below its minimum, and it shows no messages.
        /// </summary>
        private void BtnOkAuto()
        {
            if (_CategoryID > 0)
            {
                if (CheckSelected() == 0)
                {
                    if (_CurComboSelectionIndex == _ComboSelectionCount - 1)
                    {
                        if (CheckAllSelected(false))
                        {
                            DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        NextSelection();
                    }
                }
                else
                {
                    ExitCategory();
                }
            }
            else
            {
                if (-1 == CheckAutoSelected())
                {
                    return;
                }
                else if (_CurComboSelectionIndex < _ComboSelectionCount - 1)
                {
                    if (backcount > 0)
                        backcount--;
                    NextSelection();
                }
                else
                {
                    if (CheckAllSelected(false))
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #region Select quantity
        /// <summary>
        /// A header row switches to that selection. An item row stores its "selection,item" pair in
        /// ij, then walks upward to the nearest header row so that the grid shows the item's
        /// selection.
        /// </summary>
        private void dgv_Click(object sender, EventArgs e)
        {
            // Clearing LastBtn routes the quantity buttons to the side-list item instead of the
            // last grid button.
            LastBtn = null;
            ij = new int[1];
            if (dgv.CurrentRow != null && dgv.CurrentRow.Tag != null)
            {
                LastBtn = null;
                string[] ijs = Convert.ToString(dgv.CurrentRow.Tag).Split(new char[] { ',' });
                if (ijs.Length == 1)
                {
                    _CurComboSelectionIndex = Convert.ToInt32(ijs[0]);
                    _ComboSelectionPageIndex = 1;
                    _CategoryID = 0;
                    BandProductToButton();
                }
                else
                {
                    ij = new int[]{
                        Convert.ToInt32(ijs[0]),Convert.ToInt32(ijs[1])
                    };
                    int i = dgv.CurrentRow.Index;

                    while (i-- > 0)
                    {
                        if (dgv.Rows[i].Tag != null)
                        {
                            try
                            {
                                if (Convert.ToString(dgv.Rows[i].Tag).IndexOf(',') < 0)
                                {
                                    _CurComboSelectionIndex = Convert.ToInt32(dgv.Rows[i].Tag);
                                    _ComboSelectionPageIndex = 1;
                                    _CategoryID = 0;
                                    BandProductToButton();
                                    break;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Brings the count of p in selection ij[0] from selectedNum to Number. Copies are inserted
        /// at p's current index so that they stay grouped, and removals take the first occurrence
        /// each time.
        /// </summary>
        private void addQty(Product p, int Number, int selectedNum)
        {
            if (Number > selectedNum)
            {
                int i = Number - selectedNum;
                IsAdd = 1;
                while (i-- > 0)
                {
                    int index = _SelectedProducts[ij[0]].IndexOf(p);
                    _SelectedProducts[ij[0]].Insert(index, p);
                }
                IsAdd = 0;
            }
            else
            {
                int i = selectedNum - Number;
                while (i-- > 0)
                {
                    int index = _SelectedProducts[ij[0]].IndexOf(p);
                    if (index > -1)
                    {
                        _SelectedProducts[ij[0]].RemoveAt(index);
                    }
                }
            }
            ShowProductList();
        }
        #endregion


        /// <summary>
        /// 检查是否全部选择完毕
        /// </summary>
        /// <returns></returns>
        private bool CheckAllSelected(bool FlagShowMsg)
        {
            bool result = true;
            for (int i = 0; i < _ComboSelectionCount; i++)
            {
                if (_SelectedProducts[i].Count < _ComboProduct.ComboSelections[i].MinimumSelection)
                {
                    result = false;
                    if (FlagShowMsg)
                    {
                        App.POSInfo(string.Format(Language.Get("PleaseSelectAtLeastItemInSelection", "Please select at least {0} item(s) in selection [{1}]. "),
                            _ComboProduct.ComboSelections[i].MinimumSelection, _ComboProduct.ComboSelections[i].SelectionName));
                    }

                    _CurComboSelectionIndex = i;
                    _ComboSelectionPageIndex = 1;
                    _CategoryID = 0;
                    BandProductToButton();
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 检查是否已选择产品
        /// </summary>
        /// <returns></returns>
        private bool FlagIsSelected()
        {
            int selectedCount = 0;
            for (int i = 0; i < _ComboSelectionCount; i++)
            {
                selectedCount += _SelectedProducts[i].Count;
            }
            return selectedCount > 0;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard dispose pattern; components is only disposed when it has been assigned.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog: the side list at the left, the button panel that BandProductToButton
        /// fills, the paging, quantity, plus and minus buttons, and matching OK, Back and Cancel
        /// buttons at both top and bottom. The form opens maximised.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlComboSelectionItems = new System.Windows.Forms.Panel();
            this.lblSelectedCount = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnPageUp = new System.Windows.Forms.Button();
            this.btnPageDown = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnBacktop = new System.Windows.Forms.Button();
            this.btnCancelTop = new System.Windows.Forms.Button();
            this.btnOKtop = new System.Windows.Forms.Button();
            this.btnQtyTop = new System.Windows.Forms.Button();
            this.btnAddone = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnNuis = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblErrMsg.Font = new System.Drawing.Font("宋体", 10F);
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Location = new System.Drawing.Point(12, 314);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(638, 21);
            this.lblErrMsg.TabIndex = 1004;
            this.lblErrMsg.Text = "lblErrMsg";
            this.lblErrMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Maroon;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(12, 1);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(298, 58);
            this.lblTitle.TabIndex = 1005;
            this.lblTitle.Text = "Combo Product Name - Combo Selection Name";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlComboSelectionItems
            // 
            this.pnlComboSelectionItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlComboSelectionItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlComboSelectionItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlComboSelectionItems.Location = new System.Drawing.Point(316, 62);
            this.pnlComboSelectionItems.Name = "pnlComboSelectionItems";
            this.pnlComboSelectionItems.Size = new System.Drawing.Size(712, 188);
            this.pnlComboSelectionItems.TabIndex = 1006;
            // 
            // lblSelectedCount
            // 
            this.lblSelectedCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelectedCount.AutoSize = true;
            this.lblSelectedCount.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectedCount.Location = new System.Drawing.Point(20, 266);
            this.lblSelectedCount.Name = "lblSelectedCount";
            this.lblSelectedCount.Size = new System.Drawing.Size(269, 29);
            this.lblSelectedCount.TabIndex = 1007;
            this.lblSelectedCount.Text = "lblSelectedCount";
            this.lblSelectedCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOK.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(667, 255);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 60);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageUp.FlatAppearance.BorderSize = 0;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.Location = new System.Drawing.Point(318, 255);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(103, 50);
            this.btnPageUp.TabIndex = 1002;
            this.btnPageUp.Text = "∧";
            this.btnPageUp.UseVisualStyleBackColor = true;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPageDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageDown.FlatAppearance.BorderSize = 0;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.Location = new System.Drawing.Point(432, 255);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Size = new System.Drawing.Size(103, 50);
            this.btnPageDown.TabIndex = 1001;
            this.btnPageDown.Text = "∨";
            this.btnPageDown.UseVisualStyleBackColor = true;
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(909, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnCancel.Size = new System.Drawing.Size(120, 60);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBack.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.Location = new System.Drawing.Point(788, 255);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(120, 60);
            this.btnBack.TabIndex = 1008;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnBacktop
            // 
            this.btnBacktop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBacktop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnBacktop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBacktop.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBacktop.Location = new System.Drawing.Point(788, 1);
            this.btnBacktop.Name = "btnBacktop";
            this.btnBacktop.Size = new System.Drawing.Size(120, 58);
            this.btnBacktop.TabIndex = 1012;
            this.btnBacktop.Text = "Back";
            this.btnBacktop.Click += new System.EventHandler(this.btnBacktop_Click);
            // 
            // btnCancelTop
            // 
            this.btnCancelTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancelTop.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelTop.Location = new System.Drawing.Point(909, 1);
            this.btnCancelTop.Name = "btnCancelTop";
            this.btnCancelTop.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnCancelTop.Size = new System.Drawing.Size(120, 58);
            this.btnCancelTop.TabIndex = 1011;
            this.btnCancelTop.Text = "Cancel";
            this.btnCancelTop.Click += new System.EventHandler(this.btnCancelTop_Click);
            // 
            // btnOKtop
            // 
            this.btnOKtop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOKtop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOKtop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOKtop.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOKtop.Location = new System.Drawing.Point(667, 1);
            this.btnOKtop.Name = "btnOKtop";
            this.btnOKtop.Size = new System.Drawing.Size(120, 58);
            this.btnOKtop.TabIndex = 1010;
            this.btnOKtop.Text = "OK";
            this.btnOKtop.Click += new System.EventHandler(this.btnOKtop_Click);
            // 
            // btnQtyTop
            // 
            this.btnQtyTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnQtyTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnQtyTop.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQtyTop.Location = new System.Drawing.Point(318, 1);
            this.btnQtyTop.Name = "btnQtyTop";
            this.btnQtyTop.Size = new System.Drawing.Size(103, 58);
            this.btnQtyTop.TabIndex = 1013;
            this.btnQtyTop.Text = "Qty";
            this.btnQtyTop.Click += new System.EventHandler(this.btnQtyTop_Click);
            // 
            // btnAddone
            // 
            this.btnAddone.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAddone.Font = new System.Drawing.Font("宋体", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddone.Location = new System.Drawing.Point(427, 1);
            this.btnAddone.Name = "btnAddone";
            this.btnAddone.Size = new System.Drawing.Size(96, 58);
            this.btnAddone.TabIndex = 1015;
            this.btnAddone.Text = "+";
            this.btnAddone.Click += new System.EventHandler(this.btnAddone_Click);
            // 
            // dgv
            // 
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.ColumnHeadersVisible = false;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProductName,
            this.Desc});
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new System.Drawing.Point(12, 62);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.ShowCellErrors = false;
            this.dgv.ShowCellToolTips = false;
            this.dgv.Size = new System.Drawing.Size(298, 188);
            this.dgv.TabIndex = 1016;
            // 
            // ProductName
            // 
            this.ProductName.HeaderText = "ProductName";
            this.ProductName.Name = "ProductName";
            this.ProductName.ReadOnly = true;
            this.ProductName.Width = 230;
            // 
            // Desc
            // 
            this.Desc.HeaderText = "Desc";
            this.Desc.Name = "Desc";
            this.Desc.ReadOnly = true;
            this.Desc.Width = 80;
            // 
            // btnNuis
            // 
            this.btnNuis.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnNuis.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnNuis.Font = new System.Drawing.Font("宋体", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNuis.Location = new System.Drawing.Point(529, 1);
            this.btnNuis.Name = "btnNuis";
            this.btnNuis.Size = new System.Drawing.Size(96, 58);
            this.btnNuis.TabIndex = 1017;
            this.btnNuis.Text = "-";
            this.btnNuis.Click += new System.EventHandler(this.btnNuis_Click);
            // 
            // frmComboProductLeyout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1040, 338);
            this.ControlBox = false;
            this.Controls.Add(this.btnNuis);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.btnAddone);
            this.Controls.Add(this.btnQtyTop);
            this.Controls.Add(this.btnBacktop);
            this.Controls.Add(this.btnCancelTop);
            this.Controls.Add(this.btnOKtop);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lblSelectedCount);
            this.Controls.Add(this.pnlComboSelectionItems);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.btnPageDown);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmComboProductLeyout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmComboProduct_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPageUp;
        private System.Windows.Forms.Button btnPageDown;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlComboSelectionItems;
        private System.Windows.Forms.Label lblSelectedCount;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnBacktop;
        private System.Windows.Forms.Button btnCancelTop;
        private System.Windows.Forms.Button btnOKtop;
        private System.Windows.Forms.Button btnQtyTop;
        private System.Windows.Forms.Button btnAddone;
        /// <summary>
        /// Two columns: the first shows names and counts, the second shows the price or the amount.
        /// </summary>
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Desc;
        private System.Windows.Forms.Button btnNuis;
    }
}
