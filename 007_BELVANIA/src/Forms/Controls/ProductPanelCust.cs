/*
 * Shows a paged grid of product buttons for one category and turns clicks on them into order lines
 * on a shared sales order. LoadProductList builds the grid once through fillButtonList, then fills
 * productList and ProductButtons from the category and binds one page of them to the buttons. When
 * the category shows groups, the grid first lists groups or subcategories, and a click drills into
 * one of them. A click on a product orders it, or toggles its sold-out state in ChangeSoldOut
 * dispatch mode, and then refreshes whichever host form contains the control. A multiline barcode
 * box turns a scanned code ending in CRLF into the same click path, and a timer can keep focus on
 * that box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using BELVANIA.Business;
using System.Drawing;
using BELVANIA;

namespace BELVANIA.Forms.Controls
{
    public partial class ProductPanelCust : UserControl
    {
        /// <summary>
        /// Grid buttons created once by fillButtonList. They run parallel to ShowQty, so index i
        /// always names a button and its quantity label.
        /// </summary>
        List<Button> buttonList = new List<Button>();
        /// <summary>
        /// Layout entries for the current category, reduced by ShowProducts to entries whose
        /// product is in productList. In the positioned layout each entry's Id is a 1-based grid
        /// slot counted across pages.
        /// </summary>
        List<ProductButton> ProductButtons = new List<ProductButton>();
        /// <summary>
        /// A private copy made by LoadProductList; bindProductToButton does nothing while it is
        /// null.
        /// </summary>
        ProductCategory currentProductCategory = null;
        /// <summary>
        /// Holds either real products or, in group mode, Product objects built from group rows or
        /// subcategories, whose Id carries the group or category id.
        /// </summary>
        List<Product> productList = new List<Product>();
        /// <summary>
        /// The last clicked button, whose colour buttonIsSelected restores when another one is
        /// clicked.
        /// </summary>
        Button selectedButton = null;

        Product selectedProduct = null;

        /// <summary>
        /// Ids returned by ptmp.GetSlodOut, checked per bound button through App.SetSoldOut;
        /// reloaded in ShowProducts and after each sold-out toggle.
        /// </summary>
        List<int> SoldOut = new List<int>();
        /// <summary>
        /// Order that products are added to. It is passed by ref to OrderProduct, so a replacement
        /// order object returned there is kept in this field.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// Raised only after a single, non-shortcut product was ordered successfully; the sender is
        /// an object array holding the order and the product, not this control.
        /// </summary>
        public event EventHandler ProductClick;

        /// <summary>
        /// When barcode ordering is enabled, its Tick puts focus back on the barcode box every five
        /// seconds so scanner input keeps landing there.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Copies the order reference into the field; a later reassignment of the caller's variable
        /// is not seen here, which is what RefreshOrder is for.
        /// </summary>
        public ProductPanelCust(ref SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();

            // A WinForms control accepts Color.Transparent as BackColor only with
            // SupportsTransparentBackColor set, so this style must come before the next line.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
            // Paging stays off until setPageUpDownButtonStatus has a real page count to work from.
            btnPageUp.Enabled = false;
            btnPageDown.Enabled = false;
            App.SetButtonStyle(btnPageUp);/*按钮样式*/
            App.SetButtonStyle(btnPageDown);/*按钮样式*/
        }
        /// <summary>
        /// Swaps in a new order object for later clicks to add to; the grid is not rebound.
        /// </summary>
        public void RefreshOrder(SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
        }

        /// <summary>
        /// Used only to reach data queries (groups, products, sold-out list, product by id) and the
        /// OriginalBackColor and IsSelectedBackColor colours.
        /// </summary>
        Product ptmp = new Product();
        /// <summary>
        /// On the first Load currentProductCategory is still null, so LoadProductList returns at
        /// once; ClearProduct also does nothing until the grid exists.
        /// </summary>
        private void ProductPanel_Load(object sender, EventArgs e)
        {
            if (App.FlagRememberLastProductCategory)
                LoadProductList(currentProductCategory);
            else
                ClearProduct();

            // Gives the barcode box focus so a scanner's keystrokes go into it.
            tBarCode.Focus();

            // The setting defaults to false, so without it the refocus timer never runs.
            if (AppConfiguration.GetValue("BarCodeOrderEnabled", false))
            {
                timer.Interval = 5000;//1000ms=1秒
                timer.Tick += new System.EventHandler(timer_Tick);
                timer.Enabled = true;
                timer.Start();
            }
            else
            {
                timer.Enabled = false;
            }
        }
        /// <summary>
        /// Pulls focus back to the barcode box even after the user clicks elsewhere.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            tBarCode.Focus();
        }
        /// <summary>
        /// Id of the group or subcategory the user drilled into; 0 means none has been chosen.
        /// </summary>
        int ProductGroupID = 0;
        /// <summary>
        /// Tells what productList holds: 0 real products, 1 product groups, 2 subcategories.
        /// </summary>
        int ProductGroupType = 0;
        /// <summary>
        /// Tries the category's product groups first and falls back to its active subcategories. If
        /// either exists it fills productList with them, binds page 0 and returns true; otherwise
        /// it returns false and leaves ProductGroupType at 0 so the caller lists plain products.
        /// </summary>
        private bool ShowProductGroup(ProductCategory category)
        {
            DataTable dt = ptmp.GetProductGroupsForPos(category.Id);
            if (dt == null || dt.Rows.Count < 1)
            {
                // Runs when the category has no product groups; a category with neither groups nor
                // subcategories reaches the final return false.
                List<ProductCategory> listCategorys = ProductCategory.GetActiveCategoriesByParentCategoryForPos(category.Id);
                if (listCategorys.Count > 0)
                {
                    ProductGroupType = 2;
                    productList.Clear();
                    for (int k = 0; k < listCategorys.Count; k++)
                    {
                        // Subcategory colour comes from its category button, or SkyBlue when there
                        // is none. It is stored as a code string in PrintColor, which
                        // bindProductToButton turns back into a colour only when it is six
                        // characters long.
                        CategoryButton cb = new CategoryButton().GetCategoryButtonForPos(listCategorys[k]);
                        Product product = new Product();
                        product.Id = Convert.ToInt32(listCategorys[k].Id);
                        product.Name = Convert.ToString(listCategorys[k].Name);
                        product.Name2 = Convert.ToString(listCategorys[k].Name2);
                        if (cb != null)
                        {
                            product.PrintColor = Utility.ColorDecode(cb.BackColor);
                        }
                        else
                        {
                            product.PrintColor = Utility.ColorDecode(Color.SkyBlue);
                        }
                        productList.Add(product);
                    }
                    // currentProductPageIndex was reset by LoadProductList, so page 0 is shown.
                    bindProductToButton();
                    setPageUpDownButtonStatus();
                    return true;
                }
            }
            else
            {
                // Each group row must carry ProductGroupID, ProductGroupName, ProductGroupName2
                // and Color columns.
                ProductGroupType = 1;
                DataRow[] dr = dt.Select();
                productList.Clear();
                for (int k = 0; k < dr.Length; k++)
                {
                    Product product = new Product();
                    product.Id = Convert.ToInt32(dr[k]["ProductGroupID"]);
                    product.Name = Convert.ToString(dr[k]["ProductGroupName"]);
                    product.Name2 = Convert.ToString(dr[k]["ProductGroupName2"]);

                    product.PrintColor = Convert.ToString(dr[k]["Color"]);
                    productList.Add(product);
                }
                bindProductToButton();
                setPageUpDownButtonStatus();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Public entry point when a category is picked. It works on a field-by-field copy so that
        /// the Id swap in ShowProducts never touches the caller's object.
        /// </summary>
        public void LoadProductList(BELVANIA.Business.ProductCategory _category)
        {
            // A null category returns before the grid is built or anything is cleared.
            if (_category == null) return;

            // Builds the button grid on the first call only; later calls return at once.
            fillButtonList();

            BELVANIA.Business.ProductCategory category = new BELVANIA.Business.ProductCategory();
            category.Id = _category.Id;
            category.FlagShowProductGroup = _category.FlagShowProductGroup;
            category.CateNumber = _category.CateNumber;
            category.Description = _category.Description;
            category.FlagHiddenByCustomerInMobile = _category.FlagHiddenByCustomerInMobile;
            category.FlagHiddenOptionInMobile = _category.FlagHiddenOptionInMobile;
            category.FlagIsDeleted = _category.FlagIsDeleted;
            category.FlagShowPrice = _category.FlagShowPrice;
            category.FlagShowProductGroup = _category.FlagShowProductGroup;
            category.FlagWideButton = _category.FlagWideButton;
            category.ImageFile = _category.ImageFile;
            category.Name = _category.Name;
            category.Name2 = _category.Name2;
            category.ParentCategoryID = _category.ParentCategoryID;
            category.IsAyce = _category.IsAyce;
            try
            {

                // Passes the new category to the host form's number pad. Only these four host
                // types are handled; any other host gets no pad refresh.
                if (this.TopLevelControl is POSFormBar)
                {
                    if (((POSFormBar)this.TopLevelControl) != null)
                    {
                        if (((POSFormBar)this.TopLevelControl).posNumberPad != null)
                        {
                            ((POSFormBar)this.TopLevelControl).posNumberPad.Refresh(category);
                        }
                    }
                }
                else if (this.TopLevelControl is POSForm5)
                {
                    ((POSForm5)this.TopLevelControl).posNumberPad.Refresh(category);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBrinoVia)
                {
                    ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).posNumberPad.Refresh(category);
                }
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)
                {
                    ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).posNumberPad.Refresh(category);
                }

                if (category == null)
                {
                    ClearProduct();
                    return;
                }

                // Drill-down state and paging are reset so that each new category starts at its
                // top level, on page 0.
                ProductGroupID = 0;
                ProductGroupType = 0;//0无分组，1大分组，2子分组
                currentProductPageIndex = 0;
                currentProductCategory = category;
                // A category flagged to show groups lists them first, and falls through to plain
                // products when it has none.
                if (category.FlagShowProductGroup)
                {
                    if (ShowProductGroup(category))
                    {
                        return;
                    }
                }
                ShowProducts();
            }
            catch (Exception ex)
            {
                // On any failure every button is cleared and its quantity label hidden before the
                // error is shown, so no stale products stay clickable.
                for (int i = 0; i < buttonList.Count; i++)
                {
                    cleanButton(buttonList[i]);
                    ShowQty[i].Visible = false;
                }
                MessageBox.Show(ex.Message, Language.Get("Error", Properties.Resources.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Shows the panel that fillButtonList hid while it built the grid.
            pnlBtns.Visible = true;
        }
        /// <summary>
        /// Loads products and layout entries, filters both to the chosen group or subcategory,
        /// reloads the sold-out list and binds page 0.
        /// </summary>
        private void ShowProducts()
        {
            // In subcategory mode the queries take the category object, so its Id is set to the
            // subcategory for the two calls and then restored, keeping the parent category current
            // for paging and reloads.
            if (ProductGroupType == 2 && ProductGroupID > 0)
            {
                int pid = currentProductCategory.Id;
                currentProductCategory.Id = ProductGroupID;
                ProductButtons = ProductButton.GetProductButtonsByCategory(currentProductCategory.Id);
                productList = ptmp.GetProductsForPOSByCategory(currentProductCategory);
                currentProductCategory.Id = pid;
            }
            else
            {
                ProductButtons = ProductButton.GetProductButtonsByCategory(currentProductCategory.Id);
                productList = ptmp.GetProductsForPOSByCategory(currentProductCategory);
            }
            // Mode 0 keeps every product, mode 1 keeps products whose ProductGroupID matches and
            // mode 2 products whose ProductCategoryID matches. For example, mode 1 with
            // ProductGroupID 7 keeps only products in group 7.
            productList = productList.FindAll(
                delegate(Product p)
                {
                    return (ProductGroupType == 0 ? true : (ProductGroupType == 1 && p.ProductGroupID == ProductGroupID) || (ProductGroupType == 2 && p.ProductCategoryID == ProductGroupID));
                }
                );

            // Drops layout entries whose product did not pass the filter, so the layout never
            // shows products outside the chosen group.
            ProductButtons = ProductButtons.FindAll(
                delegate(ProductButton p)
                {
                    return productList.Exists(delegate(Product d) { return d.Id == p.ProductID; });
                }
                );
            // Sold-out state is re-read on each category or group change so that marks from other
            // terminals appear.
            SoldOut = ptmp.GetSlodOut();
            currentProductPageIndex = 0;
            bindProductToButton();
            setPageUpDownButtonStatus();
        }

        /// <summary>
        /// Empties every grid button and hides its quantity label; it depends on ShowQty having one
        /// label per button.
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
        /// Product id to ordered quantity, supplied by the host. It is kept so that paging can
        /// redraw the counts without the host calling again.
        /// </summary>
        Dictionary<int, decimal> _ProductCount = new Dictionary<int, decimal>();

        /// <summary>
        /// Stores the host's counts and redraws them on the buttons currently bound.
        /// </summary>
        public void ShowQuantityOnButton(Dictionary<int, decimal> ProductCount)
        {
            _ProductCount = ProductCount;
            ShowQuantityOnButton();
        }
        /// <summary>
        /// Quantity labels created alongside the buttons, one per grid slot.
        /// </summary>
        List<Label> ShowQty = new List<Label>();
        /// <summary>
        /// Runs only when FlagShowProductCount is set, and touches only buttons that have a
        /// product. The decimal is converted to double before printing, so 2.00 shows as "2" and
        /// 2.50 as "2.5".
        /// </summary>
        private void ShowQuantityOnButton()
        {
            if (!App.FlagShowProductCount) return;
            for (int i = 0; i < buttonList.Count; i++)
            {
                if (buttonList[i].Tag != null)
                {
                    Product p = (Product)buttonList[i].Tag;
                    if (_ProductCount.ContainsKey(p.Id))
                    {
                        ShowQty[i].Text = Convert.ToDouble(_ProductCount[p.Id]).ToString();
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
        /// Builds a rows by columns grid of buttons, each with a hidden quantity label, sized from
        /// the panel's current size. Later calls return early, so a changed setting or panel size
        /// takes effect only in a new control.
        /// </summary>
        private void fillButtonList()
        {
            if (buttonList.Count > 0) return;
            pnlBtns.Visible = false;
            // Defaults are 5 rows, 8 columns and font size 15.
            int rows = AppConfiguration.GetValue("OrderingScreenProductMenuRows", 5);
            int cols = AppConfiguration.GetValue("OrderingScreenProductMenuCols", 8);
            float size = AppConfiguration.GetValue("OrderingScreenProductFontSize", 15);
            int gap = 2;
            // With the designer panel size of 523 by 311, 8 columns and 5 rows give buttons
            // 523/8-2 = 63 wide and 311/5-2 = 60 high.
            int buttonWidth = pnlBtns.Width / cols - gap;
            int buttonHeight = pnlBtns.Height / rows - gap;
            for (int i = 0; i < rows; i++)
            {
                int x = gap;
                // Rows sit buttonHeight apart below a 6-pixel top margin; with 60-pixel buttons,
                // row 1 starts at y 66.
                int y = i * buttonHeight + gap * 3;
                for (int j = 0; j < cols; j++)
                {
                    Button b = new Button();
                    b.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                    b.Location = new Point(x, y);
                    // The label sits at the button's top-left corner. Because it is added to the
                    // panel before its button, WinForms draws it on top of the button.
                    Label l = new Label();
                    l.Location = b.Location;

                    b.Font = new Font(this.Font.FontFamily, size);
                    buttonList.Add(b);
                    ShowQty.Add(l);
                    x += buttonWidth + gap;

                    b.BackColor = Color.FromName("Lavender");
                    l.BackColor = App.OrderingDisplayQuantityBackColor;
                    l.ForeColor = App.OrderingDisplayQuantityForeColor;
                    l.Font = new Font(this.Font.FontFamily, 12);
                    l.AutoSize = true;
                    l.Visible = false;
                    // Label clicks go to the same handler, which maps the label back to its button
                    // by index.
                    b.Click += new EventHandler(productButton_Click);
                    l.Click += new EventHandler(productButton_Click);
                    pnlBtns.Controls.Add(l);
                    pnlBtns.Controls.Add(b);
                    App.DecorateButton(b);
                }
            }
        }
        /// <summary>
        /// Fills the grid for the current page along one of three paths. Mode 0 with layout entries
        /// and no chosen group places entries by slot number. Mode 0 with a chosen group lists the
        /// entries in order. Any other case lists productList in order. Quantity labels are redrawn
        /// at the end.
        /// </summary>
        public void bindProductToButton()
        {
            if (currentProductCategory == null) return;
            if (ProductGroupType == 0 && ProductButtons.Count > 0)
            {
                // After a drill-down the click handler sets the mode to 0 while ProductGroupID
                // stays above 0, so the group's layout entries are shown in list order.
                if (ProductGroupID > 0)
                {
                    ShowCustProductLayout();
                }
                else
                {
                    // Page count comes from the highest slot number. With 40 buttons and a highest
                    // Id of 95 there are ceil(95/40) = 3 pages, and on page index 1 button 0 shows
                    // slot 41.
                    int positionIndex = 0;
                    int maxPage = 0;
                    ProductButtons.ForEach(delegate(ProductButton d)
                    {
                        maxPage = Math.Max(d.Id, maxPage);
                    });

                    productPageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(maxPage) / (buttonList.Count)));

                    for (int i = 0; i < buttonList.Count; i++)
                    {
                        ShowQty[i].Visible = false;
                        positionIndex = (currentProductPageIndex) * buttonList.Count + i + 1;
                        try
                        {
                            // An empty slot is cleared. For an inactive or modifier product the
                            // entry's colour is applied but no text or tag is set from it.
                            ProductButton pb = ProductButtons.Find(delegate(ProductButton d) { return d.Id == positionIndex; });
                            if (pb != null)
                            {
                                buttonList[i].BackColor = pb.BackColor;
                                Product p = pb.RelatedProduct;
                                if (p != null && p.FlagActiveProduct && !p.FlagModifier)
                                {
                                    buttonList[i].Text = new BELVANIA.POS.Commom().GetProductName(p);
                                    buttonList[i].Tag = p;

                                    /*检查是否沽清*/
                                    App.SetSoldOut(buttonList[i], SoldOut, pb.RelatedProduct);
                                }
                            }
                            else
                            {
                                cleanButton(buttonList[i]);
                            }
                        }
                        catch (Exception exp)
                        {
                            // A failure on one slot is logged and the loop goes on with the next
                            // slot.
                            Utility.WriteErrorLog(string.Format("product button {0} set error,ERRORS:{1},", positionIndex, exp.Message), "bindProductToButton");
                        }
                    }
                }
            }
            else
            {
                // The plain listing uses pages of 25 items, or of the button count when the grid is
                // smaller. With 60 products there are 3 pages, and page 2 starts at item 50.
                int productCount = Math.Min(25, buttonList.Count);
                // Clears the whole grid first so that buttons past the last item on this page are
                // left empty.
                ClearProduct();
                // Page count is the item count divided by the page size, rounded up.
                productPageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(productList.Count) / productCount));
                int pi = currentProductPageIndex * productCount;

                for (int i = 0; i < productCount && pi < productList.Count; i++)
                {
                    buttonList[i].Text = new BELVANIA.POS.Commom().GetProductName(productList[pi]);
                    buttonList[i].Tag = productList[pi];

                    // PrintColor is applied only when it is exactly six characters and not the
                    // literal XXXXXX. A decoding error is swallowed, so the button keeps its
                    // cleared colour.
                    if (ProductGroupType > 0)
                    {
                        buttonList[i].Enabled = true;
                        if (productList[pi].PrintColor.Length == 6 && productList[pi].PrintColor != "XXXXXX")
                        {
                            try
                            {
                                buttonList[i].BackColor = Utility.GetColorFromCode(productList[pi].PrintColor);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        if (productList[pi].PrintColor.Length == 6 && productList[pi].PrintColor != "XXXXXX")
                        {
                            try
                            {
                                buttonList[i].BackColor = Utility.GetColorFromCode(productList[pi].PrintColor);
                            }
                            catch { }
                        }
                    }

                    // A layout entry for the same product overrides the PrintColor colour.
                    ProductButton pb = ProductButtons.Find(delegate(ProductButton d) { return d.ProductID == productList[pi].Id; });
                    if (pb != null)
                    {
                        buttonList[i].BackColor = pb.BackColor;
                    }

                    /*检查是否沽清*/
                    App.SetSoldOut(buttonList[i], SoldOut, productList[pi]);
                    // pi advances only with i, so the loop stops at the page size or at the end of
                    // the list, whichever comes first.
                    pi++;
                }
            }
            ShowQuantityOnButton();

        }
        /// <summary>
        /// Pages through ProductButtons in list order and ignores their slot Ids. With 45 entries
        /// and 40 buttons there are 2 pages, and page 1 fills buttons 0 to 4 from entries 40 to 44.
        /// </summary>
        private void ShowCustProductLayout()
        {
            productPageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(ProductButtons.Count) / (buttonList.Count)));
            ClearProduct();

            int pi = currentProductPageIndex * (buttonList.Count);
            int i = 0;

            while (pi < ProductButtons.Count && i < buttonList.Count)
            {
                // pi moves past the entry before the try, so a failing entry is skipped. i
                // advances only on success, so the next entry reuses the same button.
                ProductButton pb = ProductButtons[pi++];
                try
                {
                    buttonList[i].BackColor = Color.FromName("Lavender");
                    if (pb != null)
                    {
                        buttonList[i].BackColor = pb.BackColor;
                        Product p = pb.RelatedProduct;
                        if (p != null && p.FlagActiveProduct && !p.FlagModifier)
                        {
                            buttonList[i].Text = new BELVANIA.POS.Commom().GetProductName(p);
                            buttonList[i].Tag = p;

                            /*检查是否沽清*/
                            App.SetSoldOut(buttonList[i], SoldOut, p);
                        }
                    }

                    i++;
                }
                catch (Exception exp)
                {
                    Utility.WriteErrorLog(string.Format("product button {0} set error,ERRORS:{1},", pb.ProductID, exp.Message), "bindProductToButton");
                }
            }
        }
        /// <summary>
        /// Resets a button to empty. The null Tag is what makes productButton_Click ignore it.
        /// </summary>
        private void cleanButton(Button btn)
        {
            btn.Tag = null;
            btn.Text = String.Empty;
            btn.BackColor = ptmp.OriginalBackColor;
            btn.Enabled = true;
        }

        /// <summary>
        /// Highlights the clicked button and restores the previous one, but only when the custom
        /// product layout is off. It returns the button's Tag as a Product, or null when the Tag is
        /// something else.
        /// </summary>
        private Product buttonIsSelected(Button btn)
        {
            if (!App.Config_CustomProductLayout)
            {
                btn.BackColor = ptmp.IsSelectedBackColor;
                if (selectedButton != null) selectedButton.BackColor = ptmp.OriginalBackColor;
            }
            selectedButton = btn;

            return btn.Tag as Product; ;
        }
        #region product layout cust
        /// <summary>
        /// Zero-based page index; productPageCount is recomputed by each bind path.
        /// </summary>
        int currentProductPageIndex = 0;
        int productPageCount = 1;
        /// <summary>
        /// Moves back one page and rebinds. Any page reached this way has a page after it, so Down
        /// is enabled.
        /// </summary>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            if (currentProductPageIndex > 0)
            {
                currentProductPageIndex--;
                bindProductToButton();
                setPageUpDownButtonStatus();
            }
            btnPageDown.Enabled = true;
        }
        /// <summary>
        /// Moves forward one page while one remains. Up is then enabled, because the current page
        /// is no longer the first.
        /// </summary>
        private void btnPageDown_Click(object sender, EventArgs e)
        {
            if (currentProductPageIndex < productPageCount - 1)
            {
                currentProductPageIndex++;
                bindProductToButton();
                setPageUpDownButtonStatus();
            }
            btnPageUp.Enabled = true;
        }
        /// <summary>
        /// Example: with 3 pages, index 0 gives Up off and Down on, and index 2 gives Up on and
        /// Down off. A single page turns both buttons off.
        /// </summary>
        private void setPageUpDownButtonStatus()
        {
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

                if (currentProductPageIndex >= productPageCount - 1)
                {
                    btnPageDown.Enabled = false;
                }
                else
                {
                    btnPageDown.Enabled = true;
                }
            }
            else
            {
                btnPageUp.Enabled = false;
                btnPageDown.Enabled = false;
            }
        }
        /// <summary>
        /// Set while a click is being handled. The dialogs opened through SetProduct run a modal
        /// message loop, so a second click could arrive in the middle; this flag drops it.
        /// </summary>
        bool IsOrding = false;
        /// <summary>
        /// Handles a click on a button or on its label. It either drills into a group, toggles
        /// sold-out, or orders the product and refreshes the host form. Every exit path clears
        /// IsOrding again.
        /// </summary>
        private void productButton_Click(object sender, EventArgs e)
        {
            //多次下单
            if (IsOrding || sender == null) return;
            IsOrding = true;
            Button btn = sender as Button;
            if (btn == null)
            {
                // A label sender is mapped to the button at the same index; an unknown sender ends
                // the click.
                int labelIndex = ShowQty.IndexOf(sender as Label);
                if (labelIndex < 0 || labelIndex >= buttonList.Count)
                {
                    IsOrding = false;
                    return;
                }
                btn = buttonList[labelIndex];
            }
            // Buttons without text or product, such as empty slots, do nothing.
            if (btn.Text != string.Empty && btn.Tag != null)
            {
                selectedProduct = buttonIsSelected(btn);

                if (selectedProduct != null)
                {
                    //进入下级分组
                    if (ProductGroupType > 0)
                    {

                        // The clicked item is a group or subcategory, so its Id becomes the
                        // filter. ShowProducts binds with the old mode, and setting the mode to 0
                        // before binding again moves the grid onto the group's layout.
                        ProductGroupID = selectedProduct.Id;
                        ShowProducts();
                        ProductGroupType = 0;//0无分组，1大分组，2子分组
                        bindProductToButton();
                        setPageUpDownButtonStatus();
                        IsOrding = false;
                        return;
                    }
                    // In ChangeSoldOut dispatch mode a click toggles the product's sold-out state
                    // instead of ordering it. The list is then re-read so the log can record which
                    // way the toggle went.
                    if (App.OrderDispatchMode == DispatchMode.ChangeSoldOut)
                    {
                        App.AppPos.SetSoldOut(selectedProduct, App.CurrentUser.Id);
                        SoldOut = ptmp.GetSlodOut();

                        //Save SoldOut  log
                        if (SoldOut.Contains(selectedProduct.Id))
                        {
                            Utility.WriteLog(selectedProduct.Name + " ID." + selectedProduct.Id.ToString(), "SetSoldOut." + App.CurrentUser.FullName);
                        }
                        else
                        {
                            Utility.WriteLog(selectedProduct.Name + " ID." + selectedProduct.Id.ToString(), "ClearSoldOut." + App.CurrentUser.FullName);
                        }
                        bindProductToButton();
                        IsOrding = false;
                        return;
                    }

                    try
                    {
                        bool judge = false;
                        // A shortcut orders each component from GetShortcut, which maps product id
                        // to quantity. A positive default quantity multiplies each one, so 2 per
                        // set times 3 orders 6. judge stays false, so ProductClick is not raised
                        // for shortcuts.
                        if (selectedProduct.FlagIsShortcut)
                        {
                            Dictionary<int, int> tmplist = selectedProduct.GetShortcut();
                            if (App.POS.QuantityDefault > 0)//按用户输入判断套餐数量
                            {
                                //对于套餐而已无修饰信息
                                foreach (int id in tmplist.Keys)
                                {
                                    Product TmpProduct = ptmp.Get(id);
                                    SetProduct(ref CurrentSalesOrder, TmpProduct, tmplist[id] * App.POS.QuantityDefault);
                                }
                            }
                            else
                            {
                                foreach (int id in tmplist.Keys)
                                {
                                    Product TmpProduct = ptmp.Get(id);
                                    SetProduct(ref CurrentSalesOrder, TmpProduct, tmplist[id]);
                                }
                            }

                        }
                        else
                        {
                            judge = SetProduct(ref CurrentSalesOrder, selectedProduct);
                        }

                        // The event fires only when a listener exists and the product was actually
                        // ordered.
                        if (ProductClick != null && judge)
                        {
                            ProductClick(new object[] { CurrentSalesOrder, selectedProduct }, e);
                        }
                        // Redisplays the order in the host form. Except for POSForm3, the
                        // related-products pane is shown in place of the category pane when the
                        // product has related products. Every host except POSFormCustomer also
                        // clears the number pad quantity.
                        if (this.TopLevelControl is POSForm3)
                        {
                            ((POSForm3)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                            ((POSForm3)this.TopLevelControl).posNumberPad.ClearQuantity();
                        }
                        else if (this.TopLevelControl is POSForm5)
                        {
                            if (selectedProduct.FlagShowRelatedProduct)
                            {
                                ((POSForm5)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(selectedProduct);
                                ((POSForm5)this.TopLevelControl).CategoryContainer.Visible = false;
                            }
                            else
                            {
                                ((POSForm5)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
                                ((POSForm5)this.TopLevelControl).CategoryContainer.Visible = true;
                            }
                            ((POSForm5)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                            ((POSForm5)this.TopLevelControl).posNumberPad.ClearQuantity();
                        }
                        else if (this.TopLevelControl is POSForm6)
                        {
                            if (selectedProduct.FlagShowRelatedProduct)
                            {
                                ((POSForm6)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(selectedProduct);
                                ((POSForm6)this.TopLevelControl).CategoryContainer.Visible = false;
                            }
                            else
                            {
                                ((POSForm6)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
                                ((POSForm6)this.TopLevelControl).CategoryContainer.Visible = true;
                            }
                            ((POSForm6)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                            ((POSForm6)this.TopLevelControl).posNumberPad.ClearQuantity();
                        }
                        else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)
                        {
                            if (selectedProduct.FlagShowRelatedProduct)
                            {
                                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(selectedProduct);
                                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).CategoryContainer.Visible = false;
                            }
                            else
                            {
                                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
                                ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).CategoryContainer.Visible = true;
                            }
                            ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                            ((BELVANIA.QuickMeal.POSFormQuickMeal)this.TopLevelControl).posNumberPad.ClearQuantity();
                        }
                        else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBrinoVia)
                        {
                            if (selectedProduct.FlagShowRelatedProduct)
                            {
                                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(selectedProduct);
                                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).CategoryContainer.Visible = false;
                            }
                            else
                            {
                                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
                                ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).CategoryContainer.Visible = true;
                            }
                            ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                            ((BELVANIA.QuickMeal.POSFormBrinoVia)this.TopLevelControl).posNumberPad.ClearQuantity();
                        }
                        else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormCustomer)
                        {
                            if (selectedProduct.FlagShowRelatedProduct)
                            {
                                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(selectedProduct);
                                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).CategoryContainer.Visible = false;
                            }
                            else
                            {
                                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
                                ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).CategoryContainer.Visible = true;
                            }
                            ((BELVANIA.QuickMeal.POSFormCustomer)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                        }
                        else if (this.TopLevelControl is POSFormBar)
                        {
                            if (selectedProduct.FlagShowRelatedProduct)
                            {
                                ((POSFormBar)this.TopLevelControl).RelatedProductPaneContainer.LoadProductList(selectedProduct);
                                ((POSFormBar)this.TopLevelControl).CategoryContainer.Visible = false;
                            }
                            else
                            {
                                ((POSFormBar)this.TopLevelControl).RelatedProductPaneContainer.Visible = false;
                                ((POSFormBar)this.TopLevelControl).CategoryContainer.Visible = true;
                            }
                            ((POSFormBar)this.TopLevelControl).SalesOrderContainer.DisplayNew(CurrentSalesOrder);
                            ((POSFormBar)this.TopLevelControl).posNumberPad.ClearQuantity();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Ordering errors are only logged; the user sees no message.
                        Utility.WriteErrorLog(ex.Message, "ProductPanelCust.productButton_Click");
                    }
                }
            }
            // After an open item the category is reloaded, which resets paging and any drill-down.
            if (selectedProduct != null)
            {
                if (selectedProduct.FlagOpenItem)
                {
                    LoadProductList(currentProductCategory);
                }
            }
            IsOrding = false;
        }

        /// <summary>
        /// An open item asks the user for its details first. With OrderStyle 98 a cloned product
        /// gets the dialog's id, name and price; otherwise the product dialog supplies a new
        /// product. Either way it is ordered with quantity 1, and a cancelled dialog returns false.
        /// Other products use OrderProduct's own quantity rule.
        /// </summary>
        public bool SetProduct(ref SalesOrder CurrentSalesOrder, Product PT)
        {
            bool result = false;
            if (PT.FlagOpenItem)
            {
                if (App.OrderStyle == 98)
                {
                    BELVANIA.Forms.POS.FrmCustomMadeClothe frm = new BELVANIA.Forms.POS.FrmCustomMadeClothe();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Product tmp_Product = PT.Clone();
                        tmp_Product.ImageID = frm.ID();
                        tmp_Product.Name = frm.GetProductName();
                        tmp_Product.SetPrice(frm.GetPrice());
                        result = App.AppPos.OrderProduct(ref CurrentSalesOrder, tmp_Product, 1);
                    }
                    frm.Dispose();
                }
                else
                {
                    BELVANIA.Forms.POS.FrmOpenProduct tmpFrm = new BELVANIA.Forms.POS.FrmOpenProduct(PT);
                    if (tmpFrm.ShowDialog() == DialogResult.OK)
                    {
                        Product tmpProduct = tmpFrm.NewProduct;
                        result = App.AppPos.OrderProduct(ref CurrentSalesOrder, tmpProduct, 1);
                    }
                    tmpFrm.Dispose();
                }
            }
            else
            {
                result = App.AppPos.OrderProduct(ref CurrentSalesOrder, PT);
            }
            return result;
        }

        /// <summary>
        /// Same as the public overload, but orders Quantity of a normal product. Used for shortcut
        /// components, where an open item still goes through its dialog and is ordered once.
        /// </summary>
        private bool SetProduct(ref SalesOrder CurrentSalesOrder, Product PT, decimal Quantity)
        {
            bool result = false;
            if (PT.FlagOpenItem)
            {
                if (App.OrderStyle == 98)
                {
                    BELVANIA.Forms.POS.FrmCustomMadeClothe frm = new BELVANIA.Forms.POS.FrmCustomMadeClothe();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Product tmp_Product = PT.Clone();
                        tmp_Product.ImageID = frm.ID();
                        tmp_Product.Name = frm.GetProductName();
                        tmp_Product.SetPrice(frm.GetPrice());
                        result = App.AppPos.OrderProduct(ref CurrentSalesOrder, tmp_Product, 1);
                    }
                    frm.Dispose();
                }
                else
                {
                    BELVANIA.Forms.POS.FrmOpenProduct tmpFrm = new BELVANIA.Forms.POS.FrmOpenProduct(PT);
                    if (tmpFrm.ShowDialog() == DialogResult.OK)
                    {
                        Product tmpProduct = tmpFrm.NewProduct;
                        result = App.AppPos.OrderProduct(ref CurrentSalesOrder, tmpProduct, 1);
                    }
                    tmpFrm.Dispose();
                }
            }
            else
            {
                result = App.AppPos.OrderProduct(ref CurrentSalesOrder, PT, Quantity);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// A scanner typing into the multiline box ends its code with CRLF, which triggers the
        /// lookup. All CRLFs are removed, so "12345\r\n" becomes "12345". The first product, from
        /// the full list, whose BarCodeNumber matches is ordered. Errors are swallowed, and
        /// clearing the box raises this handler again without a trailing CRLF.
        /// </summary>
        private void tBarCode_TextChanged(object sender, EventArgs e)
        {
            if (tBarCode.Text.EndsWith("\r\n"))
            {
                try
                {
                    Product barcodeProduct = null;
                    string code = tBarCode.Text.Replace("\r\n", "");
                    List<Product> products = ptmp.GetProductsForPOSByCategory(null);
                    if (products != null)
                    {
                        foreach (Product item in products)
                        {
                            if (item.BarCodeNumber == code)
                            {
                                barcodeProduct = item;
                                break;
                            }
                        }
                    }

                    if (barcodeProduct != null)
                    {
                        // A temporary button carries the product into the click handler, which
                        // needs only non-empty Text and a Product Tag; EventArgs is null, so
                        // ProductClick receives null too.
                        Button button = new Button();
                        button.Text = barcodeProduct.Name;
                        button.Tag = barcodeProduct;
                        productButton_Click(button, null);
                    }
                }
                catch
                {
                }
                tBarCode.Text = "";
            }
        }

        /// <summary>
        /// Focuses the box and runs the barcode check on its current text; it acts only if that
        /// text already ends with CRLF.
        /// </summary>
        public void BarCode()
        {
            tBarCode.Focus();
            tBarCode_TextChanged(null, null);
        }
    }
}
