/*
 * Shows a 3 by 4 grid of product tiles taken from the cached product table, filtered by text typed
 * into a search box from an on-screen letter or number keyboard. Each change to the search text
 * splits it into ideograph, Latin-letter and digit runs, builds a DataTable.Select filter from
 * them, sorts matches by Count descending and pages them into the tiles. While paging, SetChar
 * collects into CH the characters that follow each run in the quick-search keys, and ShowKey then
 * disables letter keys outside that set. Clicking any part of a tile orders its product into the
 * SalesOrder given through RefreshOrder, raises ProductClick and clears the search. Init builds
 * the tiles and keyboard and then runs the first full listing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BELVANIA.Business;
using BELVANIA.Forms.POS;
using System.Text.RegularExpressions;
using System.Linq;

namespace BELVANIA.Forms.Controls
{
    public partial class QuickOrder2 : UserControl
    {
        /// <summary>
        /// The four lists are parallel: entry i of each belongs to tile i, and InitProducts is the
        /// only code that adds to them, adding to all four together, so Prous.Count is the number
        /// of tiles on a page.
        /// </summary>
        private List<Label> ProductNumbers = new List<Label>();
        private List<Label> Cates = new List<Label>();
        private List<Button> Prous = new List<Button>();
        private List<Label> Prics = new List<Label>();
        //匹配出的字母
        private List<char> CH = new List<char>();

        /// <summary>
        /// Ideograph runs found in the current search text; rebuilt on each text change and read by
        /// SetChar and the filter builder.
        /// </summary>
        private List<string> CHresult = new List<string>();

        /// <summary>
        /// Latin letter runs from the upper-cased search text, so they only ever hold capital
        /// letters.
        /// </summary>
        private List<string> Enresult = new List<string>();

        /// <summary>
        /// Digit runs from the search text; SetChar uses them only when there are no ideograph or
        /// letter runs.
        /// </summary>
        private List<string> Numresult = new List<string>();

        /// <summary>
        /// Passed by ref to OrderProduct, so the instance may be replaced there; the value after
        /// ordering is sent as the sender of ProductClick.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;

        /// <summary>
        /// Blocks re-entry into Product_Click, for example a second click arriving while the
        /// open-item dialog is shown or the order is being placed.
        /// </summary>
        private bool IsOrdering = false;
        /// <summary>
        /// Position in _Rows of the next row to show; after ShowProducts it points just past the
        /// last row placed or skipped.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// The smaller of the tile count and Total: with 12 tiles and 30 rows it is 12, with 5 rows
        /// it is 5.
        /// </summary>
        private int PageSize = 0;
        private int Total = 0;
        /// <summary>
        /// Current matching rows sorted by Count descending; Total holds their number.
        /// </summary>
        private DataRow[] _Rows = null;
        /// <summary>
        /// Sold-out product ids, refreshed on each product click; ShowProducts reads the last
        /// fetched list and falls back to loading each product.
        /// </summary>
        private List<int> SoldOut = null;
        public QuickOrder2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called with the active order before products are clicked, because Product_Click
        /// passes this field by ref to place the order.
        /// </summary>
        public void RefreshOrder(SalesOrder _CurrentSalesOrder)
        {
            this.CurrentSalesOrder = _CurrentSalesOrder;
        }
        //产品按钮click事件
        public event EventHandler ProductClick;

        /// <summary>
        /// Value 1 selects the alphabetical layout keys1 and any other value selects keys0; it is
        /// loaded on Load and toggled by a double click on the keyboard.
        /// </summary>
        private int KeyBoardStyle = 1;
        private void QuickOrder_Load(object sender, EventArgs e)
        {
            // Reads the saved layout style, with 1 as the default when none is stored.
            KeyBoardStyle = AppConfiguration.GetValue("QuickOrder.KeyBoard.Style", 1);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Init()
        {
            // Paging stays disabled until ShowProducts works out whether earlier or later rows
            // exist.
            btnUP.Enabled = false;
            btnDown.Enabled = false;
            //显示产品
            InitProducts();

            //显示键盘
            if (AppConfiguration.GetValue("QuickOrderModeKeyboardDefault", 1) == 1)
            {
                // A stored value of 1 (also the default) opens the number pad; lblLetter_Click
                // saves 1 or 0 when the user switches, so the last used pad comes back.
                ShowNumbers();
            }
            else
            {
                ShowLetters();
            }

            // Clearing a non-empty box raises TextChanged, which lists all products; when the box
            // is already empty no event fires, so the handler is called directly, and either way
            // one full listing results.
            if (tSortName.Text.Length > 0)
            {
                tSortName.Text = string.Empty;
            }
            else
            {
                tSortName_TextChanged(null, null);
            }
        }

        /// <summary>
        /// Builds 12 hidden tiles, each a number label, a category label, a price label and a
        /// button, all sending Click to Product_Click, which finds the row through Tag. Columns
        /// step by width + 2 = 147 and rows by height + 50 = 115, giving rows at y 10, 125 and 240.
        /// </summary>
        private void InitProducts()
        {
            int left = 5;
            int x = left;
            int y = 10;
            int width = 145;
            int height = 65;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    Label lblProNum = new Label();
                    lblProNum.Text = string.Empty;
                    lblProNum.Font = new Font(this.Font.FontFamily, 9, FontStyle.Regular);
                    lblProNum.AutoSize = true;
                    lblProNum.TextAlign = ContentAlignment.BottomLeft;
                    lblProNum.Visible = false;
                    // Temporary position; ShowProducts moves the labels relative to their button
                    // once text is set.
                    lblProNum.Location = new Point(x, y - 20);
                    pnlProduct.Controls.Add(lblProNum);
                    lblProNum.Click += new EventHandler(Product_Click);
                    Label lblCate = new Label();
                    lblCate.Text = string.Empty;
                    lblCate.Font = new Font(this.Font.FontFamily, 8, FontStyle.Regular);
                    lblCate.AutoSize = true;
                    lblCate.TextAlign = ContentAlignment.BottomLeft;
                    lblCate.Visible = false;
                    lblCate.Location = new Point(x, y - 20);
                    pnlProduct.Controls.Add(lblCate);
                    lblCate.Click += new EventHandler(Product_Click);
                    Label lblPrice = new Label();
                    lblPrice.Text = string.Empty;
                    lblPrice.Font = new Font(this.Font.FontFamily, 11, FontStyle.Regular);
                    lblPrice.AutoSize = true;
                    lblPrice.TextAlign = ContentAlignment.MiddleRight;
                    lblPrice.Visible = false;
                    pnlProduct.Controls.Add(lblPrice);
                    lblPrice.Click += new EventHandler(Product_Click);
                    Button btnPro = new Button();
                    btnPro.Text = string.Empty;
                    btnPro.Size = new Size(width, height);
                    btnPro.Visible = false;
                    // The button sits 5 below the row's y so the number and category labels fit
                    // above it.
                    btnPro.Location = new Point(x, y + 5);
                    pnlProduct.Controls.Add(btnPro);
                    btnPro.Click += new EventHandler(Product_Click);

                    ProductNumbers.Add(lblProNum);
                    Cates.Add(lblCate);
                    Prous.Add(btnPro);
                    Prics.Add(lblPrice);
                    x += width + 2;
                }
                x = left;
                y += height + 50;
            }
        }

        /// <summary>
        /// Rebuilds the letter pad as 3 rows of 9 = 27 labels, one per entry of keys1 and keys0.
        /// Key width is panel width / 9 - 2, so a 600 wide panel gives 64. Clearing first keeps
        /// Controls[i] in step with key i in ShowLetters.
        /// </summary>
        private void InitKeyBoards()
        {
            pnlKeyBoard.Controls.Clear();
            int x = 5;
            int y = 4;
            int space = 2;
            int r = 9;
            int left = x;
            int width = pnlKeyBoard.Width / r - 2;
            int height = 58;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < r; j++)
                {
                    Label lbl = new Label();
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.BackColor = Color.White;
                    lbl.Size = new Size(width, height);
                    lbl.Location = new Point(x, y);
                    pnlKeyBoard.Controls.Add(lbl);
                    lbl.Click += new EventHandler(lblLetter_Click);
                    x += width + space;
                }
                x = left;
                y += height + space;
            }
        }

        /// <summary>
        /// Rebuilds the number pad as 3 rows of 4 = 12 labels, one per entry of numKeys; width is
        /// panel width / 4 - 5.
        /// </summary>
        private void InitNumberKeyBoards()
        {
            pnlKeyBoard.Controls.Clear();
            int x = 5;
            int y = 4;
            int space = 2;
            int r = 4;
            int left = x;
            int width = pnlKeyBoard.Width / r - 5;
            int height = 58;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < r; j++)
                {
                    Label lbl = new Label();
                    lbl.TextAlign = ContentAlignment.MiddleCenter;
                    lbl.BackColor = Color.White;
                    lbl.Size = new Size(width, height);
                    lbl.Location = new Point(x, y);
                    pnlKeyBoard.Controls.Add(lbl);
                    lbl.Click += new EventHandler(lblLetter_Click);
                    x += width + space;
                }
                x = left;
                y += height + space;
            }
        }
        /// <summary>
        /// Both layouts hold 27 entries to fill the 27 letter keys; keys1 is alphabetical and keys0
        /// follows a QWERTY-like order, and the last key "123" switches to the number pad.
        /// </summary>
        string[] keys1 = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "123" };
        string[] keys0 = new string[] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "A", "S", "D", "F", "G", "H", "J", "K", "L", "Z", "X", "C", "V", "B", "N", "M", "P", "123" };
        /// <summary>
        /// Controls[i] is the i-th label added by InitKeyBoards, since the pad was just cleared and
        /// refilled in order.
        /// </summary>
        private void ShowLetters()
        {
            InitKeyBoards();
            string[] keys = null;
            if (this.KeyBoardStyle == 1)
                keys = keys1;
            else
                keys = keys0;
            for (int i = 0; i < keys.Length; i++)
            {
                pnlKeyBoard.Controls[i].Text = keys[i];
                pnlKeyBoard.Controls[i].Tag = keys[i];
            }
        }
        /// <summary>
        /// "00" types two zeros and "ABC" switches back to the letter pad; the 12 entries fill the
        /// 12 number keys.
        /// </summary>
        string[] numKeys = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "00", "ABC" };
        private void ShowNumbers()
        {
            InitNumberKeyBoards();
            for (int i = 0; i < numKeys.Length; i++)
            {
                pnlKeyBoard.Controls[i].Text = numKeys[i];
                pnlKeyBoard.Controls[i].Tag = numKeys[i];
            }
        }

        /// <summary>
        /// The key's Tag, not its Text, decides the action. The two switch keys redraw the pad and
        /// store the choice; every other key appends to the search box, whose TextChanged handler
        /// reruns the search.
        /// </summary>
        private void lblLetter_Click(object sender, EventArgs e)
        {
            string lbl = Convert.ToString(((Label)sender).Tag);
            if (lbl == "123")
            {
                ShowNumbers();
                //记住键盘
                new AppConfiguration().Save("QuickOrderModeKeyboardDefault", 1);
            }
            else if (lbl == "ABC")
            {
                ShowLetters();
                //记住键盘
                new AppConfiguration().Save("QuickOrderModeKeyboardDefault", 0);
            }
            else
            {
                tSortName.Text += lbl;
            }
        }

        /// <summary>
        /// The sender can be any part of a tile, since all four carry the same DataRow in Tag. A
        /// product found in the freshly fetched sold-out list is ignored without a message.
        /// </summary>
        private void Product_Click(object sender, EventArgs e)
        {
            if (IsOrdering) return;
            IsOrdering = true;
            try
            {
            DataRow dr = (DataRow)(((Control)sender).Tag);
            int pid = Convert.ToInt32(dr["ProductID"]);
            SoldOut = (new BELVANIA.Business.Product()).GetSlodOut();
            if (SoldOut != null)
            {
                if (SoldOut.Contains(pid))
                {
                    IsOrdering = false;
                    return;
                }
            }
            // The price type comes from the clicked row because the same product can appear once
            // per price type.
            int priceType = Convert.ToInt32(dr["ProductPriceTypeID"]);

            // Sets the default quantity to 1 before ordering, whichever branch runs.
            BELVANIA.Business.Product model = new BELVANIA.Business.Product().Get(pid);
            //设置数量唯一
            App.POS.QuantityDefault = 1;
            // For a normal item the row's price type is made current before ordering; if no entry
            // in the dictionary matches, the previous CurrentPriceType stays in use.
            if (!model.FlagOpenItem)
            {
                BELVANIA.Business.ProductPriceItem ppi = new BELVANIA.Business.ProductPriceItem();
                Dictionary<int, BELVANIA.Data.ProductPriceType> dic = ppi.GetProductPriceTypes();
                foreach (BELVANIA.Data.ProductPriceType item in dic.Values)
                {
                    if (item.ProductPriceTypeID == priceType)
                    {
                        App.POS.CurrentPriceType = item;
                        break;
                    }
                }
                App.AppPos.OrderProduct(ref CurrentSalesOrder, model);
            }
            else
            {
                // An open item goes through a dialog that builds a new product, which is ordered
                // with quantity 1 only when the dialog returns OK.
                FrmOpenProduct openDialog = new FrmOpenProduct(model);
                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    BELVANIA.Business.Product newItem = openDialog.NewProduct;
                    App.AppPos.OrderProduct(ref CurrentSalesOrder, newItem, 1);
                }
                openDialog.Dispose();
            }
            // Hands the order to listeners, then clears the search, which lists all products again
            // through TextChanged.
            ProductClick.Invoke(CurrentSalesOrder, e);
            btnClear_Click(null, null);
            tSortName.Focus();
            // Raises Count on the cached row, so often ordered items sort earlier in later Count
            // Desc searches.
            dr["Count"] = Convert.ToInt32(dr["Count"]) + 1;
            }
            finally
            {
                // Resets the guard even when ordering throws, so later clicks are not blocked.
                IsOrdering = false;
            }
        }

        /// <summary>
        /// Drops the last character of the trimmed text; one or no characters leave the box empty,
        /// and "AB" becomes "A".
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            string str = tSortName.Text.Trim();
            if (str.Length < 2)
                tSortName.Text = string.Empty;
            else
                tSortName.Text = str.Substring(0, str.Length - 1);
        }

        /// <summary>
        /// Public and also called by Product_Click with null arguments; setting empty text triggers
        /// the full listing.
        /// </summary>
        public void btnClear_Click(object sender, EventArgs e)
        {
            tSortName.Text = string.Empty;
        }

        /// <summary>
        /// After ShowProducts, index points past the page shown, so subtracting PageSize returns to
        /// that page's start and subtracting Prous.Count more reaches the page before. With index
        /// 24, PageSize 12 and 12 tiles the result is 0; negatives are clamped to 0.
        /// </summary>
        private void btnUP_Click(object sender, EventArgs e)
        {
            index = index - PageSize - Prous.Count;
            if (index < 0) index = 0;
            ClearProduct();
            ShowProducts();
        }

        /// <summary>
        /// index already points past the current page, so showing again continues with the next
        /// rows.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            ClearProduct();
            ShowProducts();
        }

        /// <summary>
        /// Each call hides all tiles, re-enables every key and empties CH, so the letter set is
        /// rebuilt for the rows of this result.
        /// </summary>
        private void ShowProducts()
        {
            ClearProduct();
            CH.Clear();
            if (Total > 0)
            {
                #region 显示产品
                // Keys of the form "ProductID.ProductPriceTypeID" seen on this page; a repeated
                // pair is skipped, advancing index without using a tile.
                List<string> ids = new List<string>();
                PageSize = Prous.Count < Total ? Prous.Count : Total;
                int i = 0;
                // Stops once PageSize tiles are filled or the rows run out.
                while (i < PageSize && index < Total)
                {
                    var pid = Convert.ToInt32(_Rows[index]["ProductID"]);
                    var priceTypeId = Convert.ToInt32(_Rows[index]["ProductPriceTypeID"]);
                    var key = string.Format("{0}.{1}", pid, priceTypeId);
                    if (ids.Contains(key))
                    {
                        index++;
                        continue;
                    }
                    ids.Add(key);

                    // Number and category labels sit 8 above the button's top edge.
                    int y = Prous[i].Top - 8;
                    //匹配按钮文字合
                    SetChar(_Rows[index]);
                    string cc = _Rows[index]["ColorCode"].ToString();
                    // Rows without a colour code use the system Control colour.
                    Color color = cc != string.Empty ? Utility.GetColorFromCode(cc) : Color.FromName("Control");
                    
                    Cates[i].Text = _Rows[index]["CateName"].ToString();
                    Cates[i].Visible = true;
                    Cates[i].Tag = _Rows[index];                    
                    // AutoSize has already updated the label width for its new text, so this
                    // right-aligns it 4 inside the button's right edge.
                    Cates[i].Location = new Point(Prous[i].Left + Prous[i].Width - Cates[i].Width - 4, y);
                    Cates[i].BackColor = color;
                    
                    ProductNumbers[i].Text = _Rows[index]["ProductNumber"].ToString();
                    ProductNumbers[i].Visible = true;
                    ProductNumbers[i].Tag = _Rows[index];
                    ProductNumbers[i].Location = new Point(Prous[i].Left + 4, y);
                    ProductNumbers[i].BackColor = color;

                    Prous[i].Text = _Rows[index]["ProductName"].ToString();
                    Prous[i].Visible = true;
                    Prous[i].Tag = _Rows[index];
                    Prous[i].BackColor = color;
                    var isSoldOut = false;
                    // The cached sold-out list is checked first; otherwise the product is loaded
                    // to read its own sold-out flag. Sold-out tiles show white struck-out text on
                    // red.
                    if (this.SoldOut != null && this.SoldOut.Contains(pid))
                    {
                        isSoldOut = true;
                    }
                    else
                    {
                        var pp = new BELVANIA.Business.Product().Get(pid);
                        if (pp.FlagIsSoldOut)
                        {
                            isSoldOut = true;
                        }
                    }
                    if (isSoldOut)
                    {
                        Prous[i].BackColor = Color.Red;
                        Prous[i].ForeColor = Color.White;
                        Prous[i].Font = new Font(this.Font.FontFamily, Prous[i].Font.Size, FontStyle.Strikeout);
                    }
                    else
                    {
                        Prous[i].Font = new Font(this.Font.FontFamily, Prous[i].Font.Size, FontStyle.Regular);
                        Prous[i].ForeColor = Color.Black;
                    }
                    // Shows price type name, then the first character of zero formatted as
                    // currency in the current culture, then the price as a double.
                    Prics[i].Text = string.Format("{0}{1}{2}", _Rows[index]["ProductPriceTypeName"], (0).ToString("C").Substring(0, 1), (Convert.ToDouble(_Rows[index]["Price"])));
                 
                    Prics[i].Visible = true;
                    // Placed just under the button, right-aligned to its right edge.
                    Prics[i].Location = new Point(Prous[i].Left + Prous[i].Width - Prics[i].Width, Prous[i].Top + Prous[i].Height);
                    Prics[i].Tag = _Rows[index];
                    index++;
                    i++;
                }
                #endregion
                // Back is enabled only when index is past the first page plus one and there are
                // more rows than tiles; forward is enabled while rows remain after index.
                btnUP.Enabled = index > (PageSize + 1) && Total > Prous.Count;
                btnDown.Enabled = Total > index;
                //匹配剩余的产品,对按钮文字的首字母匹配键盘
                for (int j = index; j < Total; )
                {
                    // Rows after the visible page still add to CH, so the keyboard reflects every
                    // match and not only the shown tiles.
                    SetChar(_Rows[j++]);
                }
            }
        }

        /// <summary>
        /// 匹配产品
        /// </summary>
        /// <param name="row"></param>
        private void SetChar(DataRow row)
        {           //按钮文字中匹配
            // Ideograph and letter runs are both scanned; digit runs are used only when neither is
            // present.
            if (CHresult.Count > 0)
            {
                foreach (string key in CHresult)
                {
                    SetChar(row, key);
                }
            }
            /////英文匹配
            if (Enresult.Count > 0)
            {
                foreach (string key in Enresult)
                {
                    SetChar(row, key);
                }
            }
            if (CHresult.Count == 0 && Enresult.Count == 0)
            {
                //数字匹配
                if (Numresult.Count > 0)
                {
                    foreach (string key in Numresult)
                    {
                        SetChar(row, key);
                    }
                }
            }
        }
        /// <summary>
        /// 匹配产品
        /// </summary>
        /// <param name="row"></param>
        private void SetChar(DataRow row, string key)
        {
            // For each of the four quick-search columns, upper-cased, finds the first occurrence
            // of key and adds the character after it to CH. With key "AB" and column "XABC",
            // IndexOf gives 1, plus 2 is 3, so 'C' is added. The Length > len test skips columns
            // too short to hold a following character.
            int len = key.Length;
            if (len > 0)
            {
                string c = row["ProductQuickSearchKey"].ToString().ToUpper();
                if (c.Length > len)
                {
                    int cIndex = c.IndexOf(key) + key.Length;
                    if (c.IndexOf(key) >= 0 && cIndex < c.Length)
                    {
                        var chart = c[cIndex];
                        if (!CH.Contains(chart))
                        {
                            CH.Add(chart);
                        }
                    }
                }
                var c2 = row["ProductQuickSearchKey2"].ToString().ToUpper();
                if (c2.Length > len)
                {
                    int c2Index = c2.IndexOf(key) + key.Length;
                    if (c2.IndexOf(key) >= 0 && c2Index < c2.Length)
                    {
                        var chart = c2[c2Index];
                        if (!CH.Contains(chart))
                        {
                            CH.Add(chart);
                        }
                    }
                }
                var c3 = row["ProductQuickSearchKey3"].ToString().ToUpper();
                if (c3.Length > len)
                {
                    int c3index = c3.IndexOf(key) + key.Length;
                    if (c3.IndexOf(key) >= 0 && c3index < c3.Length)
                    {
                        var chart = c3[c3index];
                        if (!CH.Contains(chart))
                        {
                            CH.Add(chart);
                        }
                    }
                }
                var c4 = row["ProductQuickSearchKey4"].ToString().ToUpper();
                if (c4.Length > len)
                {
                    int c4index = c4.IndexOf(key) + key.Length;
                    if (c4.IndexOf(key) >= 0 && c4index < c4.Length)
                    {
                        var chart = c4[c4index];
                        if (!CH.Contains(chart))
                        {
                            CH.Add(chart);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only acts when the pad has at least 20 keys, which holds for the 27-key letter pad but
        /// not the 12-key number pad, and the search is not blank. Single-character keys are
        /// enabled only if their letter is in CH; "123" and other longer keys are left alone.
        /// </summary>
        private void ShowKey()
        {
            if (pnlKeyBoard.Controls.Count < 20 || tSortName.Text.Trim().Length < 1)
            {

            }
            else
            {
                foreach (Control ctl in pnlKeyBoard.Controls)
                {
                    if (ctl.Tag.ToString().Length == 1)
                    {
                        ctl.Enabled = CH.Contains(System.Convert.ToChar(ctl.Tag.ToString().ToUpper()));
                    }
                }
            }
        }

        /// <summary>
        /// Empty text lists every cached row by Count descending; otherwise the filter is built
        /// from the text's runs. Errors in either path are swallowed and the previous tiles stay
        /// hidden or shown as ClearProduct left them.
        /// </summary>
        private void tSortName_TextChanged(object sender, EventArgs e)
        {
            string str = tSortName.Text.Trim().ToUpper();
            if (str == string.Empty)
            {
                try
                {
                    _Rows = Cache.dtProducts.Select("", "Count Desc");
                    Total = _Rows.Length;
                    index = 0;
                    ShowProducts();
                }
                catch { }
            }
            else
            {
                try
                {
                    #region 字体变化
                    // Font size is picked by text length: 7 characters gives ff[7] = 25; 15 or
                    // more keep the current font.
                    float[] ff = { 35, 35, 35, 35, 35, 35, 29, 25, 21, 18, 16, 15, 14, 13, 12 };
                    if (str.Length < ff.Length)
                    {
                        this.tSortName.Font = new Font(this.tSortName.Font.FontFamily, ff[str.Length], FontStyle.Bold);
                    }
                    #endregion
                    #region 过滤字符
                    string filter = string.Empty;
                    this.CHresult.Clear();
                    this.Enresult.Clear();
                    this.Numresult.Clear();
                    //汉字
                    string sr = str;
                    // Matches runs in the CJK Unified Ideographs range.
                    string pattern = "[\\u4e00-\\u9fa5]+";//汉字
                    Regex reg = new Regex(pattern);
                    Match ma = reg.Match(sr);
                    while (ma.Success)
                    {
                        CHresult.Add(ma.ToString());
                        ma = ma.NextMatch();
                    }
                    //英文
                    string pattern1 = "[a-zA-Z]+";
                    // The text is already upper-cased, so these runs contain capitals only.
                    Regex reg1 = new Regex(pattern1);
                    Match ma1 = reg1.Match(sr);
                    while (ma1.Success)
                    {
                        Enresult.Add(ma1.ToString());
                        ma1 = ma1.NextMatch();
                    }
                    //数字
                    string pattern2 = "\\d+";
                    // Each maximal digit run becomes one entry, so "12A3" yields "12" and "3".
                    Regex reg2 = new Regex(pattern2);
                    Match ma2 = reg2.Match(sr);
                    while (ma2.Success)
                    {
                        Numresult.Add(ma2.ToString());
                        ma2 = ma2.NextMatch();
                    }

                    // Ideograph runs are OR-ed as substring matches on ProductName.
                    if (CHresult.Count > 0)
                    {
                        filter += string.Format("(ProductName like '%{0}%'", CHresult[0]);
                        for (int i = 1; i < CHresult.Count; i++)
                        {
                            filter += string.Format(" OR ProductName like '%{0}%'", CHresult[i]);
                        }
                        filter += ")";
                    }
                    // Each letter run may match any of the four quick-search keys or the name;
                    // runs are OR-ed, and the group is AND-ed with the ideograph group.
                    if (Enresult.Count > 0)
                    {
                        if (CHresult.Count > 0)
                        {
                            filter += string.Format(" AND ");
                        }
                        filter += string.Format("(ProductQuickSearchKey like '%{0}%'  OR ProductQuickSearchKey2 like '%{0}%'  OR ProductQuickSearchKey3 like '%{0}%'  OR ProductQuickSearchKey4 like '%{0}%'  OR ProductName  like '%{0}%'", Enresult[0]);
                        for (int i = 1; i < Enresult.Count; i++)
                        {
                            filter += string.Format(" OR  ProductQuickSearchKey like '%{0}%'  OR ProductQuickSearchKey2 like '%{0}%'  OR ProductQuickSearchKey3 like '%{0}%'  OR ProductQuickSearchKey4 like '%{0}%'  OR ProductName  like '%{0}%'", Enresult[i]);
                        }
                        filter += ")";
                    }


                    // With other runs present, digits must equal CateNumber or PCateNumber
                    // exactly: "AB12" gives (letters on AB) AND (CateNumber = '12' OR PCateNumber
                    // = '12'). Alone, "12" matches as a prefix of the category, product or barcode
                    // numbers, or anywhere in the name.
                    if (Numresult.Count > 0)
                    {
                        if (CHresult.Count > 0 || Enresult.Count > 0)
                        {
                            filter += string.Format(" AND ");
                            filter += string.Format("(CateNumber = '{0}'  OR PCateNumber ='{0}' ", Numresult[0]);
                            for (int i = 1; i < Numresult.Count; i++)
                            {
                                filter += string.Format(" OR  CateNumber = '{0}'  OR PCateNumber = '{0}' ", Numresult[i]);
                            }
                        }
                        else
                        {
                            filter += string.Format("(CateNumber like '{0}%'  OR PCateNumber like '{0}%'  OR ProductNumber like '{0}%'  OR BarCodeNumber like  '{0}%' OR ProductName like '%{0}%' ", Numresult[0]);
                            for (int i = 1; i < Numresult.Count; i++)
                            {
                                filter += string.Format(" OR  CateNumber like '{0}%'  OR PCateNumber like '{0}%'  OR ProductNumber like '{0}%'  OR BarCodeNumber like  '{0}%'  OR ProductName like '%{0}%' ", Numresult[i]);
                            }
                        }
                        filter += ")";
                    }

                    #endregion
                    DataTable dt = Cache.dtProducts;
                    // Text with no ideograph, letter or digit, such as punctuation only, leaves
                    // the filter empty, and Select then returns all rows.
                    _Rows = dt.Select(filter, "Count Desc");
                    Total = _Rows.Length;
                    index = 0;
                    ShowProducts();
                }
                catch { }
            }
            //显示有效的按钮
            ShowKey();
            // Keeps focus and the caret at the end of the box so typing continues after on-screen
            // keys are clicked.
            tSortName.Select();
            tSortName.Focus();
            tSortName.SelectionStart = tSortName.Text.Length;
            try
            {
                // When the text ends in CR LF, the product is ordered only if exactly one tile's
                // number label is visible; Single throws for zero or several, and the catch leaves
                // nothing ordered.
                if (tSortName.Text.EndsWith("\r\n"))
                {
                    Label single = ProductNumbers.Single(d => d.Visible);
                    if (single != null)
                    {
                        Product_Click(single, null);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Hides every tile and re-enables every keyboard key; ShowKey disables keys again after
        /// the next search.
        /// </summary>
        private void ClearProduct()
        {
            for (int i = 0; i < Prous.Count; i++)
            {
                ProductNumbers[i].Visible = false;
                Cates[i].Visible = false;
                Prous[i].Visible = false;
                Prics[i].Visible = false;
            }
            #region  可显示的全部清除，不可显示字母的按钮恢复

            foreach (Control ctl in pnlKeyBoard.Controls)
            {
                ctl.Enabled = true;
            }
            #endregion
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void groupBoxNumber_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches between the two letter layouts and redraws the letter pad even if the number
        /// pad was showing. The style is saved twice: once as a system value and once with
        /// ConnectionPool.ConsoleTerminalNumner and 0 as extra arguments.
        /// </summary>
        private void pnlKeyBoard_DoubleClick(object sender, EventArgs e)
        {
            if (KeyBoardStyle == 1)
                KeyBoardStyle = 0;
            else
                KeyBoardStyle = 1;
            this.ShowLetters();
            new Configuration().SaveConfig("QuickOrder.KeyBoard.Style", KeyBoardStyle.ToString(), ConfigValueType.System);
            new Configuration().SaveConfig("QuickOrder.KeyBoard.Style", KeyBoardStyle.ToString(), ConfigValueType.System, ConnectionPool.ConnectionPool.ConsoleTerminalNumner, 0);
        }
    }
}
