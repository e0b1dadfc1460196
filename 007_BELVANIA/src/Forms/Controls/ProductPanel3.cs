/*
 * Shows one category's products on a grid of 50 buttons built in code, pages through them, filters
 * them into two groups and turns a click into an order line on the held sales order or a sold-out
 * toggle. LoadProductList reads the products and the slot layout from Cache or loads them, resets
 * showid to every product and calls bindProductToButton. That method fills the current page
 * according to App.Config_CustomProductLayout and then redraws the quantity labels. The paging
 * handlers move currentProductPageIndex and rebind, and setPageUpDownButtonStatus keeps the arrows
 * in step with productPageCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.Forms.POS;

namespace BELVANIA.Forms.Controls
{
    public partial class ProductPanel3 : UserControl
    {
        /// <summary>
        /// Raised after a product is ordered; the sender is an object array holding
        /// CurrentSalesOrder and the selected product, not this control.
        /// </summary>
        public event EventHandler ProductClick;

        /// <summary>
        /// OrderProduct receives this field by ref, so if it assigns a new order that order lands
        /// here and is the one sent with ProductClick.
        /// </summary>
        private SalesOrder CurrentSalesOrder = null;

        /// <summary>
        /// Grid buttons in row order, five per row; index i here and in ShowQty always belong to
        /// the same grid cell.
        /// </summary>
        private List<Button> buttonList = new List<Button>();  
        /// <summary>
        /// Slots of the custom layout for the current category; a slot's Id is its 1-based position
        /// across all pages and ProductID names the product it holds.
        /// </summary>
        private List<ProductButton> ProductButtons = new List<ProductButton>();  
        private ProductCategory currentProductCategory = null;
        private List<Product> productList = null;
        private Product selectedProduct = null;
        /// <summary>
        /// Ids of products allowed on the grid; LoadProductList resets it to every product and the
        /// two filter buttons narrow it.
        /// </summary>
        private List<int> showid = new List<int>();
        /// <summary>
        /// Product Ids reported sold out, passed to App.SetSoldOut for each bound button.
        /// </summary>
        private List<int> SoldOut = new List<int>();
        /// <summary>
        /// Quantity per product Id supplied by the caller, kept so each rebind can redraw the
        /// labels.
        /// </summary>
        private Dictionary<int, decimal> _ProductCount = new Dictionary<int, decimal>();
        /// <summary>
        /// Quantity labels laid over the grid buttons.
        /// </summary>
        private List<Label> ShowQty = new List<Label>(); 
        private Button selectedButton;
        /// <summary>
        /// Overwritten with buttonList.Count by fillButtonList, so it equals 50 once the grid
        /// exists.
        /// </summary>
        private int PageSize = 50;
        private int w = 103;
        /// <summary>
        /// Row height, recomputed from the control height in fillButtonList.
        /// </summary>
        private int h = 60;
        /// <summary>
        /// x and y give the top-left origin of the grid.
        /// </summary>
        private int x = 6;
        private int y = 4;
        private int currentProductPageIndex = 0;
        private int productPageCount = 1;
        /// <summary>
        /// Blocks a second order from starting while one click is still ordering, for example while
        /// an open-item dialog is shown.
        /// </summary>
        private bool IsOrding = false;
     
        /// <summary>
        /// Paging and filter buttons stay disabled until LoadProductList finds products.
        /// </summary>
        public ProductPanel3(ref SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            Language.Set(this);
            // Without SupportsTransparentBackColor, WinForms throws when a transparent BackColor
            // is set on the next line.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint,true);//禁止背景
            BackColor = Color.Transparent; //设置为透明   
            btnPageUp.Enabled = false;
            btnPageDown.Enabled = false;
            btnGeneral.Enabled = false;
            btnAyce.Enabled = false;
            // Order modes below 2 hide the two filter buttons.
            if (App.OrderMode < 2)
            {
                btnGeneral.Visible = false;
                btnAyce.Visible = false;
            }
            // fillButtonList reads Height, so this size must be set first: (647 - 45 - 30) / 10
            // gives rows 57 pixels high.
            Size = new Size(534, 647);
            fillButtonList();
        }

        private void ProductPanel_Load(object sender, EventArgs e)
        {          
            // If no category has been loaded yet, LoadProductList returns at once because the
            // category is null.
            if (App.FlagRememberLastProductCategory)
                LoadProductList(currentProductCategory);
            else
                ClearProduct();
        }

        #region 公共方法
        public void LoadProductList(ProductCategory category)
        {
            // Any failure here blanks the whole grid and shows the message instead of leaving
            // stale buttons.
            try
            {
                if (category == null)
                    return;

                // A new category always starts on the first page.
                currentProductPageIndex = 0;
                currentProductCategory = category;
                string key = String.Format("Product.{0}", currentProductCategory.Id);
                // The value is read before the key check; a key holding null leaves productList as
                // it was.
                var t = Cache.Get(key);
                if (Cache.ContainsKey(key) == false)
                {
                    productList = new Product().GetProductsForPOSByCategory(currentProductCategory);
                    // Only non-empty results are cached, so an empty category is queried again on
                    // every load.
                    if (productList != null && productList.Count > 0)
                    {
                        Cache.Set(key, productList);
                    }
                }
                else
                {
                    if (t != null)
                    {
                        productList = (List<Product>)t;
                    }
                }

                key = String.Format("ProductButton.{0}", currentProductCategory.Id);
                t = Cache.Get(key);
                if (Cache.ContainsKey(key) == false)
                {
                    ProductButtons = ProductButton.GetProductButtonsByCategory(currentProductCategory.Id);
                    if (ProductButtons != null && ProductButtons.Count > 0)
                    {
                        Cache.Set(key, ProductButtons);
                    }
                }
                else
                {
                    if (t != null)
                    {
                        ProductButtons = (List<ProductButton>)t;
                    }
                }

                // The sold-out list is not cached and is read fresh on every load.
                SoldOut = new Product().GetSlodOut();
                // Refilling showid with every product clears any Regular or A.Y.C.E filter.
                showid.Clear();
                for (int i = 0; i < productList.Count; i++)
                {
                    showid.Add(productList[i].Id);
                }
                bindProductToButton();
                if (productList.Count > 0)
                {
                    btnGeneral.Enabled = true;
                    btnAyce.Enabled = true;
                    // Both filter buttons lose their colour so neither looks chosen after a
                    // reload.
                    btnAyce.BackColor = Color.Empty;
                    btnGeneral.BackColor = Color.Empty;
                    btnAyce.Refresh();
                    btnGeneral.Refresh();
                }
                else
                {
                    btnGeneral.Enabled = false;
                    btnAyce.Enabled = false;
                }
                setPageUpDownButtonStatus();
            }
            catch (Exception e)
            {
                for (int i = 0; i < buttonList.Count; i++)
                {
                    cleanButton(buttonList[i]);
                    ShowQty[i].Visible = false;
                }
                MessageBox.Show(e.Message, Language.Get("Error", Properties.Resources.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Blanks the buttons and labels but keeps the category, page and lists.
        /// </summary>
        public void ClearProduct()
        {
            for (int i = 0; i < buttonList.Count; i++)
            {
                cleanButton(buttonList[i]);
                ShowQty[i].Visible = false;
            }
        }

        /// <summary>
        /// The dictionary is stored so later rebinds and page changes show the same counts.
        /// </summary>
        public void ShowQuantityOnButton(Dictionary<int, decimal> ProductCount)
        {
            _ProductCount = ProductCount;
            ShowQuantityOnButton();
        }
        #endregion

        private void ShowQuantityOnButton()
        {
            // When counts are off, the labels stay hidden, because every rebind hides them first.
            if (!App.FlagShowProductCount)
                return;
            for (int i = 0; i < buttonList.Count; i++)
            {
                // Buttons with no Product in Tag are blank and keep their label as it was. For
                // example, if the dictionary maps Id 12 to 2, the button bound to product 12 shows
                // a label reading 2.
                if (buttonList[i].Tag != null)
                {
                    Product tp = (Product)buttonList[i].Tag;
                    if (_ProductCount.ContainsKey(tp.Id))
                    {
                        ShowQty[i].Text = _ProductCount[tp.Id].ToString();
                        ShowQty[i].Visible = true;
                    }
                    else
                    {
                        ShowQty[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds 10 rows of 5 buttons, each with a quantity label; the constructor calls it once
        /// before any binding.
        /// </summary>
        private void fillButtonList()
        {
            int bh = Height - btnBack.Height - 30;
            h = bh / 10;
            for (int i = 0; i < 10; i++)
            {
                int curx = x;
                // Rows step by the computed height: with h = 57 the second row starts at 4 + 57 +
                // 2 = 63.
                int cury = y + i * (h) + 2;
                for (int j = 0; j < 5; j++)
                {
                    Button button = new Button();
                    button.Size = new Size(w, h);
                    button.Location = new Point(curx, cury);
                    button.Click += productButton_Click;
                    buttonList.Add(button);
                   
                    Label label = new Label();
                    ShowQty.Add(label);

                    // Columns step by w + 2 = 105, placing buttons at x = 6, 111, 216, 321 and
                    // 426.
                    curx += w + 2;
                    // The label is added before its button, so it sits above the button in z-order
                    // and can be seen over it.
                    Controls.Add(label);
                    Controls.Add(button);
                }
            }
            PageSize = buttonList.Count;

            //字体
            Font buttonFont = Font;
            // The configured category font replaces the control font only when a config instance
            // exists.
            var config = PosMenuItemConfig.GetInstance();
            if (config != null)
            {
                buttonFont = config.CategoryItemFont;
            }

            for (int i = 0; i < buttonList.Count; i++)
            {
                App.DecorateButton(buttonList[i]);
                buttonList[i].Font = buttonFont;
                buttonList[i].BackColor = Color.FromName("Lavender");
                
                // Each label sits at its button's top-left corner.
                ShowQty[i].Location = buttonList[i].Location;
                ShowQty[i].BackColor = App.OrderingDisplayQuantityBackColor;
                ShowQty[i].ForeColor = App.OrderingDisplayQuantityForeColor;
                ShowQty[i].Font = new Font(Font.FontFamily, 12);
                ShowQty[i].AutoSize = true;
                ShowQty[i].Visible = false;
            }
        }

        /// <summary>
        /// Every call blanks all 50 buttons first, so slots the page does not fill are left empty.
        /// </summary>
        public void bindProductToButton()
        {
            if (currentProductCategory == null ) return;

            for (int i = 0; i < buttonList.Count; i++)
            {
                cleanButton(buttonList[i]);
                ShowQty[i].Visible = false;
            }
            int index = 0;
           ///解决编辑第一页的菜单必须把前面空格填出来,否则后面的菜会显示错误
            int maxId = 0;
            // A duplicate ProductButton Id makes Add throw, and the whole binding stops.
            Dictionary<int, ProductButton> productButtonDic = new Dictionary<int, ProductButton>();
            foreach (ProductButton pb in ProductButtons)
            {
                productButtonDic.Add(pb.Id, pb);
                if (pb.Id > maxId) maxId = pb.Id;
            }
            // In the custom layout the page count comes from the highest ProductButton Id, not from
            // the number of products. For example, a largest Id of 120 with 50 buttons gives
            // Math.Ceiling(2.4) = 3 pages. The standard layout recounts it from the shown products.
            productPageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(maxId) / buttonList.Count));

            if (App.Config_CustomProductLayout)
            {
                for (int i = 0; i < buttonList.Count; i++)
                {
                    // Slot Ids are 1-based across pages: on the second page (index 1) the first
                    // button takes slot 51.
                    index = currentProductPageIndex * PageSize + i + 1;
                    ProductButton pt = null;
                    if (productButtonDic.ContainsKey(index))
                    {
                        pt = productButtonDic[index];
                    }
                    try
                    {
                        buttonList[i].BackColor = Color.FromName("Lavender");
                        if (pt != null)
                        {
                            // A slot whose product is filtered out keeps its place on the grid but
                            // stays blank.
                            if (showid.Contains(pt.ProductID))
                            {
                                buttonList[i].BackColor = pt.BackColor;
                                Product product = pt.RelatedProduct;
                                // Inactive or modifier products leave the slot coloured but
                                // without text or Tag, so a click on it does nothing.
                                if(product!=null && product.FlagActiveProduct && !product.FlagModifier)
                                {
                                 buttonList[i].Text = new BELVANIA.POS.Commom().GetProductName(product);
                                 buttonList[i].Tag = product;
                                 App.SetSoldOut(buttonList[i], SoldOut, pt.RelatedProduct);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged for each slot, so one bad slot does not stop the rest
                        // of the page.
                        Utility.WriteErrorLog(String.Format("product button {0} set error,ERRORS:{1},", pt.ProductID, ex.Message), "bindProductToButton");
                    }
                }
            }
            else
            {
                // The shown products keep the order of productList.
                List<Product> shownList = productList.Where(p => showid.Contains(p.Id)).ToList();
                productPageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(shownList.Count) / buttonList.Count));
                for (int i = 0; i < buttonList.Count && currentProductPageIndex * buttonList.Count + i < shownList.Count; i++)
                {
                    // This layout uses a 0-based position in the shown products. The loop condition
                    // above stops the page at the end of the list.
                    index = currentProductPageIndex * PageSize + i;
                    // With 120 shown products on the third page (index 2), buttons 0 to 19 take
                    // items 100 to 119 and the rest stay blank.
                    shownList[index].BindToButton(buttonList[i]);
                    App.SetSoldOut(buttonList[i], SoldOut, shownList[index]);
                }
            }
            ShowQuantityOnButton();
        }

        /// <summary>
        /// A null Tag marks the button as empty for the quantity labels and for clicks.
        /// </summary>
        private void cleanButton(Button btn)
        {
            btn.Tag = null;
            btn.Text = string.Empty;
            btn.BackColor = new Product().OriginalBackColor;
            btn.Enabled = true;  
        }

        /// <summary>
        /// Only the standard layout highlights the clicked button and restores the previous one;
        /// custom slots keep their own colours.
        /// </summary>
        private Product buttonIsSelected(Button btn)
        {
            if(!App.Config_CustomProductLayout)
            {
            btn.BackColor = new Product().IsSelectedBackColor;
            if (selectedButton != null)
                selectedButton.BackColor = new Product().OriginalBackColor;
            }
            selectedButton = btn;
            // Returns null for a button with no product bound.
            return btn.Tag as Product;
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Nothing moves on the first page, but Page Down is enabled in either case.
            if (currentProductPageIndex > 0)
            {
                currentProductPageIndex--;
                bindProductToButton();
                setPageUpDownButtonStatus();
            }
            btnPageDown.Enabled = true;
        }

        private void btnPageDown_Click(object sender, EventArgs e)
        {
            // Nothing moves on the last page, but Page Up is enabled in either case.
            if (currentProductPageIndex < productPageCount - 1)
            {
                currentProductPageIndex++;
                bindProductToButton();
                setPageUpDownButtonStatus();
            }
            btnPageUp.Enabled = true;
        }

        private void setPageUpDownButtonStatus()
        {
            // With 3 pages, page 0 enables only Down, page 1 enables both and page 2 enables only
            // Up; with one page or none both are disabled.
            if (productPageCount > 1)
            {
                if (currentProductPageIndex == 0)
                {
                    btnPageUp.Enabled = false;
                }
                else
                {
                    btnPageUp.Enabled = true;
                }

                if (currentProductPageIndex < productPageCount - 1)
                {
                    btnPageDown.Enabled = true;
                }
                else
                {
                    btnPageDown.Enabled = false;
                }
            }
            else
            {
                btnPageUp.Enabled = false;
                btnPageDown.Enabled = false;
            }
        }

        private void productButton_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // Buttons without text are ignored, including custom slots whose product was skipped.
            if (btn.Text != string.Empty)
            {
                selectedProduct = buttonIsSelected(btn);
                if (selectedProduct != null)
                {
                    // In sold-out mode a click toggles the product's sold-out state instead of
                    // ordering it, then reloads the list and rebinds so the grid shows the change.
                    if (App.OrderDispatchMode == DispatchMode.SoldOut)
                    {
                        App.AppPos.SetSoldOut(selectedProduct, App.CurrentUser.Id);
                        SoldOut = new Product().GetSlodOut();
                        bindProductToButton();
                        // The log entry records whichever state the product is in after the
                        // toggle.
                        if (SoldOut.Contains(selectedProduct.Id))
                        {
                            Utility.WriteLog(selectedProduct.Name + " ID." + selectedProduct.Id.ToString(), "SetSoldOut." + App.CurrentUser.FullName);
                        }
                        else
                        {
                            Utility.WriteLog(selectedProduct.Name + " ID." + selectedProduct.Id.ToString(), "ClearSoldOut." + App.CurrentUser.FullName);
                        }
                        return;
                    }
                    else
                    {
                        if (IsOrding) return;
                        IsOrding = true;
                        try
                        {

                            ///快捷键
                            if (selectedProduct.FlagIsShortcut)
                            {
                                // A shortcut maps product Ids to quantities, and each mapped
                                // product is ordered in turn.
                                Dictionary<int, int> shortcut = selectedProduct.GetShortcut();
                                foreach (int o in shortcut.Keys)
                                {
                                    Product shortcutProduct = new Product().Get(o);
                                    SetProduct(shortcutProduct, shortcut[o]);
                                }
                            }
                            else
                            {
                                SetProduct(selectedProduct);
                            }

                            if (ProductClick != null)
                            {
                                // Subscribers get the order and the clicked product, not the
                                // shortcut's parts.
                                ProductClick.Invoke(new object[] { CurrentSalesOrder, selectedProduct }, e);
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.WriteErrorLog(ex.Message, "productButton_Click");
                            MessageBox.Show(ex.Message, Language.Get("Error", Properties.Resources.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // The catch handles every failure, so this flag is always cleared.
                        // When SetProduct throws, ProductClick is not raised.
                        IsOrding = false;
                    }
                }
            }
            // An open item reloads the category, which also returns to the first page and clears
            // the filter.
            if (selectedProduct != null && selectedProduct.FlagOpenItem)
            {
                LoadProductList(currentProductCategory);
            }
        }

        /// <summary>
        /// Orders one of the product; an open item first asks for its details in a dialog, and a
        /// cancelled dialog orders nothing.
        /// </summary>
        private void SetProduct(Product PT)
        {
            if (PT.FlagOpenItem)
            {
                // Order style 98 builds the line from a clone of the product, taking its image Id,
                // name and price from the dialog.
                if (App.OrderStyle == 98)
                {
                    FrmCustomMadeClothe f = new FrmCustomMadeClothe();
                    DialogResult dr = f.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        Product p = PT.Clone();
                        p.ImageID = f.ID();
                        p.Name = f.GetProductName();
                        p.SetPrice(f.GetPrice());
                        App.AppPos.OrderProduct(ref CurrentSalesOrder, p, 1);
                    }
                    f.Dispose();
                }
                else
                {
                    // Any other order style takes the finished product from FrmOpenProduct.
                    FrmOpenProduct f = new FrmOpenProduct(PT);
                    DialogResult dr = f.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        Product p = f.NewProduct;
                        App.AppPos.OrderProduct(ref CurrentSalesOrder, p, 1);
                    }
                    f.Dispose();
                }
            }
            else
            {
                // A plain product is ordered with the quantity OrderProduct uses when none is
                // given.
                App.AppPos.OrderProduct(ref CurrentSalesOrder, PT);
            }
        }

        /// <summary>
        /// 快捷键Instant Order
        /// </summary>
        private void SetProduct(Product PT, decimal Quantity)
        {
            // Used for shortcut parts; open items still order a quantity of 1, and only plain
            // products use the shortcut's quantity.
            if (PT.FlagOpenItem)
            {
                if (App.OrderStyle == 98)
                {
                    FrmCustomMadeClothe f = new FrmCustomMadeClothe();
                    DialogResult dr = f.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        Product p = PT.Clone();
                        p.ImageID = f.ID();
                        p.Name = f.GetProductName();
                        p.SetPrice(f.GetPrice());
                        App.AppPos.OrderProduct(ref CurrentSalesOrder, p, 1);
                    }
                    f.Dispose();
                }
                else
                {
                    FrmOpenProduct f = new FrmOpenProduct(PT);
                    DialogResult dr = f.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        Product p = f.NewProduct;
                        App.AppPos.OrderProduct(ref CurrentSalesOrder, p, 1);
                    }
                    f.Dispose();
                }
            }
            else
            {
                App.AppPos.OrderProduct(ref CurrentSalesOrder, PT, Quantity);
            }
        }

        /// <summary>
        /// Shows only products that are not A.Y.C.E; the chosen filter button is disabled and the
        /// other one turns green.
        /// </summary>
        private void btnGeneral_Click(object sender, EventArgs e)
        {
            btnGeneral.Enabled = false;
            btnAyce.Enabled = true;
            btnGeneral.BackColor = Color.Empty;
            btnAyce.BackColor = Color.Green;
            btnAyce.Refresh();
            btnGeneral.Refresh();
            // The button colours change even when the list is empty, but the grid is left
            // untouched.
            if (productList == null || productList.Count < 1) return;
            showid = productList.Where(p => !p.IsAyce).Select(p => p.Id).ToList();
            bindProductToButton();
        }

        /// <summary>
        /// Shows only A.Y.C.E products, mirroring the Regular filter.
        /// </summary>
        private void btnAyce_Click(object sender, EventArgs e)
        {
            btnGeneral.Enabled = true;
            btnAyce.Enabled = false;
            btnGeneral.BackColor = Color.Green;
            btnAyce.BackColor = Color.Empty;
            btnAyce.Refresh();
            btnGeneral.Refresh();
            if (productList == null || productList.Count < 1) return;
            showid = productList.Where(p => p.IsAyce).Select(p => p.Id).ToList();
            bindProductToButton();
        }

        /// <summary>
        /// Swaps the product panel for the category panel on the two known host forms; on any other
        /// host nothing happens.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (this.TopLevelControl is POSForm3)
            {
                ((POSForm3)this.TopLevelControl).pnlProduct.Visible = false;
                ((POSForm3)this.TopLevelControl).pnlCategory.Visible = true;
            }
            else if (this.TopLevelControl is POSFormLite)
            {
                ((POSFormLite)this.TopLevelControl).pnlProduct.Visible = false;
                ((POSFormLite)this.TopLevelControl).pnlCategory.Visible = true;
            }
        }
    }
}
