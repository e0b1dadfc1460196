/*
 * Shows product categories as a paged grid of 50 buttons, each paired with a hidden quantity
 * label, and passes a clicked category to the product list of the POS form that hosts it. The
 * constructor builds the grid once and binds page 0. After that, every page change, load or reload
 * goes through bindCategoryToButton, which clears all slots and fills them either from
 * per-position CategoryButton records or from the cached category list. currentPageIndex, the
 * selected button, its saved color and the page it was selected on are shared by binding, clicking
 * and paging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;
namespace BELVANIA.Forms.Controls
{
    public partial class CategoryPanel3 : UserControl
    {
        /// <summary>
        /// Buttons in row-major order, five per row; ShowQty holds the matching label at the same
        /// index.
        /// </summary>
        private List<Button> buttonList = new List<Button>();
        private List<ProductCategory> productCategoryList = null;
        /// <summary>
        /// Color the selected button had before it was highlighted, used to restore it when the
        /// selection moves.
        /// </summary>
        public ProductCategory selectedProductCategory = null;
        public Color selectedButtonBackColor;
        /// <summary>
        /// Zero-based page shown now; slot i shows item currentPageIndex * PageSize + i.
        /// </summary>
        private int currentPageIndex = 0;
        /// <summary>
        /// Page that was showing when selectedButton was clicked; buttons are reused across pages,
        /// so a match is needed before touching its color.
        /// </summary>
        private int SelectPageIndex = 0;
        private int productCategoryPageCount = 0;
        /// <summary>
        /// Replaced by the real button count (50) once the grid is built.
        /// </summary>
        private int PageSize = 20;
        private List<Label> ShowQty = new List<Label>();

        public CategoryPanel3()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;
            // The height must be set before fillButtonList, which sizes rows from it: (647 - 45 -
            // 30) / 10 = 57 pixels per row.
            this.Size = new System.Drawing.Size(534, 647);
            
            fillButtonList();
            LoadProductCategoryList(0);
        }
        /// <summary>
        /// Needs LoadProductCategoryList to have set the list; a null list makes the Count check
        /// throw.
        /// </summary>
        public ProductCategory GetFirst
        {
            get {

                if (productCategoryList.Count > 0)
                {
                    return productCategoryList[0];
                }
                else {
                    return null;
                }
            }
        }
        public int CurrentPageIndex
        {
            get
            {
                return currentPageIndex;
            }
        }
        private Dictionary<int, CategoryButton> CBS = new  Dictionary<int, CategoryButton>();
        #region INIT PROCESS
        private void CategoryPanel_Load(object sender, EventArgs e)
        {
            // Unless the last category is remembered, the previous selection is unbolded and given
            // back its saved color each time the panel loads.
            if (!App.FlagRememberLastProductCategory) {
                if (selectedButton != null)
                {
                    selectedButton.Font = new System.Drawing.Font(selectedButton.Font, System.Drawing.FontStyle.Regular);
                    selectedButton.BackColor = selectedButtonBackColor;
                    selectedButton = null;
                }
            }

            this.setPageUpDownButtonStatus();
            if (App.OrderDispatchMode == DispatchMode.TakeOutCheckout
               || App.OrderDispatchMode == DispatchMode.TakeOutService)
            {
                // The start page is computed once per cache lifetime and reused; the stored value
                // is the one before the page-down step below.
                string cacheKey = string.Format("TakeOutCategoryPageNumber.{0}", 0);
                object cacheObj = Cache.Get(cacheKey);
                if (!Cache.ContainsKey(cacheKey))
                {
                    // Config value N becomes index N - 2, and the page-down click below moves it
                    // to N - 1, so N is the one-based page shown; the default 2 gives page 0.
                    currentPageIndex = AppConfiguration.GetValue("TakeOutCategoryPageNumber", 2) - 2;
                    Cache.Set(cacheKey, currentPageIndex);
                }
                else if (cacheObj != null)
                {
                    currentPageIndex = Convert.ToInt32(cacheObj);
                }

                // Clamping to -1 makes the following page-down land on page 0.
                if (currentPageIndex < -1)
                {
                    currentPageIndex = -1;
                }
                btnPageDown_Click(sender, e);
            }

        }

        public void LoadProductCategoryList(int parentCategoryId)
        {
            try
            {

                // Results are cached per parent id. A key holding null leaves productCategoryList
                // unchanged, and only a missing key triggers a fetch.
                string cacheKey = string.Format("ProductCategory.{0}", parentCategoryId);
                object cacheObj = Cache.Get(cacheKey);
                if (!Cache.ContainsKey(cacheKey))
                {
                    productCategoryList = ProductCategory.GetActiveCategoriesByParentCategory(parentCategoryId);
                    Cache.Set(cacheKey, productCategoryList);
                }
                else if (cacheObj != null)
                {
                    productCategoryList = (List<ProductCategory>)cacheObj;
                }

                bindCategoryToButton();
            }
            catch (Exception ex)
            {
                // Errors from loading or binding are only shown to the user; the panel keeps
                // whatever it had bound.
                MessageBox.Show(ex.Message, Language.Get("Error", BELVANIA.Properties.Resources.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Slot width and grid origin; the field h is not read by the layout code shown.
        /// </summary>
        int w = 103;
        int h = 60;
        int x = 6;
        int y = 4;
        private void fillButtonList()
        {
            // Guards against a second build, which would also add duplicate keys to CBS and throw.
            if (buttonList.Count > 0) return;

            int startGridHeight = 0;

            startGridHeight = (this.Height - btnPageDown.Height - 30) / 10;

            for (int i = 0; i < (5*2); i++)
            {
                // These locals shadow the x and y fields; x advances by w + 2 = 105 per column,
                // and row i starts at 4 + i * 57 + 2.
                int x = this.x;
                int y =this.y  + i * startGridHeight + 2;

                for (int j = 1; j <= 5; j++)
                {
                    Button btnProductCategory = new Button();
                    btnProductCategory.Size = new Size(w, startGridHeight);
                    btnProductCategory.Location = new Point(x, y);
                    btnProductCategory.Click += new System.EventHandler(categoryButton_Click);
                    buttonList.Add(btnProductCategory);
                    Label l = new Label();
                    ShowQty.Add(l);
                    x= x +w + 2;
                    // The label is added before its button, so it has the lower z-order index and
                    // draws on top of the button's top-left corner.
                    this.Controls.Add(l);
                    this.Controls.Add(btnProductCategory);

                }
            }
            PageSize = buttonList.Count;

            Font f = this.Font;
            var config = Business.PosMenuItemConfig.GetInstance();
            if (config != null)
            {
                f = config.CategoryItemFont;
            }

            for (int i = 0; i < buttonList.Count; i++) {
                App.DecorateButton(buttonList[i]);
                buttonList[i].Font = f;
                buttonList[i].BackColor = Color.FromName("Lavender");

                // Labels stay hidden until ShowQuantityOnButton finds a count for the button's
                // category.
                ShowQty[i].Location = buttonList[i].Location;
                ShowQty[i].BackColor = App.OrderingDisplayQuantityBackColor;
                ShowQty[i].ForeColor = App.OrderingDisplayQuantityForeColor;
                ShowQty[i].Font = new System.Drawing.Font(this.Font.FontFamily, 12f);
                ShowQty[i].AutoSize = true ;
                ShowQty[i].Visible = false;
            }




            var list = new CategoryButton().GetAllCategoryButtons();
            var maxId = 0;
            foreach (var cb in list) {
                CBS.Add(cb.Id, cb);

                if (cb.Id > maxId)
                    maxId = cb.Id;
            }

            // The page count covers the highest position id, e.g. max id 120 with 50 slots gives
            // ceil(2.4) = 3 pages; no records give 0 pages.
            productCategoryPageCount =Convert.ToInt32( Math.Ceiling(Convert.ToDouble(maxId) / PageSize));

        }
        #endregion
        #region DISPLAY PROCESS
        public void bindCategoryToButton()
        {
            // Every slot is reset first, so slots past the end of the data end up blank, enabled
            // and without a tag.
            for (int i = 0; i < buttonList.Count; i++)
            {
                cleanButton(buttonList[i]);
                ShowQty[i].Visible = false;
            }
            if (App.Config_CustomCategoryLayout)
            {
                for (int i = 0; i < buttonList.Count; i++)
                {
                     // Positions are one-based and page-wide: page 1, slot 0 asks for position 51.
                     var site = currentPageIndex * PageSize + i + 1;
                     CategoryButton cb = new CategoryButton().GetCategoryButtonForPos(site);
                    if (cb != null)
                    {
                        buttonList[i].BackColor = cb.BackColor != Color.Empty ? cb.BackColor : System.Drawing.Color.FromName("Lavender");
                        if (cb.RelatedProductCategory != null)
                        {
                            buttonList[i].Text = new BELVANIA.POS.Commom().GetProductCategoryName(cb.RelatedProductCategory);
                            buttonList[i].Tag = cb.RelatedProductCategory;
                            // An all-you-can-eat category, flagged or matched by name, is
                            // clickable only while the current table is an all-you-can-eat table.
                            if (cb.RelatedProductCategory.IsAyce || CheckAyce(cb.RelatedProductCategory.Name))
                            {
                                if (App.CurrentTable != null
                                    && App.CurrentTable.IsAyce)
                                {
                                    buttonList[i].Enabled = true;
                                }
                                else
                                {
                                    buttonList[i].Enabled = false;
                                }

                            }
                            App.SetSupplyTime(cb.RelatedProductCategory.Id, buttonList[i]);
                        }
                    }
                    else
                    {
                        buttonList[i].BackColor = System.Drawing.Color.FromName("Lavender");
                    }

                }
            }
            else
            {
                for (int i = 0; i < buttonList.Count; i++)
                {
                    // Without a custom layout, categories are paged in list order; e.g. 23
                    // categories fill slots 0 to 22 of page 0.
                    int j = currentPageIndex * PageSize + i;
                    if (j < productCategoryList.Count)
                        productCategoryList[j].BindToButton(buttonList[i], false);
                }
            }
            ShowQuantityOnButton();
        }

        private void cleanButton(Button btn)
        {
            btn.Text = string.Empty;
            btn.Tag = null;
            btn.Font = new Font(btn.Font, FontStyle.Regular);
            btn.BackColor = BELVANIA.Business.ProductCategory.OriginalBackColor;
            btn.Enabled = true;
        }

        
        /// <summary>
        /// Replaces the max-id page count from fillButtonList with the configured custom-layout
        /// page count (cached after first read), then rebinds.
        /// </summary>
        public void BindCategoryToButton()
        {
            string cacheKey = string.Format("CustomCategoryLayoutPageNum.{0}", 0);
            object cacheObj = Cache.Get(cacheKey);
            if (!Cache.ContainsKey(cacheKey))
            {
                productCategoryPageCount = BELVANIA.Business.AppConfiguration.CustomCategoryLayoutPageNum;
                Cache.Set(cacheKey, productCategoryPageCount);
            }
            else if (cacheObj != null)
            {
                productCategoryPageCount = Convert.ToInt32(cacheObj);
            }

            bindCategoryToButton();
        }
        #endregion
        /// <summary>
        /// True when the selected button belongs to the page being shown.
        /// </summary>
        public bool IsLight()
        {
            return SelectPageIndex == currentPageIndex;
        }
        /// <summary>
        /// Keeps the counts so later rebinds can redraw the labels without being handed them again.
        /// </summary>
        public void ShowQuantityOnButton(Dictionary<int, decimal> CategoryCount)
        {
            _CategoryCount = CategoryCount;
            ShowQuantityOnButton();
        }
        private Dictionary<int, decimal> _CategoryCount = new Dictionary<int, decimal>();
        private void ShowQuantityOnButton()
        {
            if (!App.FlagShowCategoryCount)
            {
                return;
            }

            for (int i = 0; i < buttonList.Count; i++)
            {
                // Empty slots are skipped here; bindCategoryToButton has already hidden their
                // labels.
                if (buttonList[i].Tag != null)
                {

                    ProductCategory category = (ProductCategory)buttonList[i].Tag;

                    if (_CategoryCount.ContainsKey(category.Id))
                    {
                        ShowQty[i].Text = _CategoryCount[category.Id].ToString();
                        ShowQty[i].Visible = true;
                    }
                    else
                    {
                        ShowQty[i].Visible = false;
                    }
                }
            }

        }
        public Button selectedButton = null;
        private void categoryButton_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            if (b.Tag == null) return;
            // When the already-selected button is clicked again on its page, its current color is
            // the highlight, so the saved original color is kept instead.
            var bc = (b == selectedButton && SelectPageIndex == currentPageIndex) ? selectedButtonBackColor : b.BackColor;
            if (!App.Config_CustomCategoryLayout)
            {
              
                    // Only the default layout highlights with IsSelectedBackColor; with a custom
                    // layout selection is shown by bold text alone.
                    b.BackColor = ProductCategory.IsSelectedBackColor;
                    if (selectedButton != null)
                        selectedButton.BackColor = selectedButtonBackColor;
            }

            // The button's own color is captured before highlighting and saved only after
            // ResetButton has used the old saved color to restore the previous button.
            ResetButton();
            SelectPageIndex = currentPageIndex;
            selectedButtonBackColor = bc;
            b.Font = new Font(b.Font, FontStyle.Bold);
            selectedProductCategory = b.Tag as ProductCategory;
            selectedButton = b;
            if (selectedProductCategory != null)
            {
                // This POSForm2 test stands apart from the else-if chain that follows, so the
                // later form checks still run after it.
                if (this.TopLevelControl is POSForm2)
                {
                    ((POSForm2)this.TopLevelControl).ProductCustContainer.LoadProductList(selectedProductCategory);
                }
                if (this.TopLevelControl is POSForm5)
                {
                    ((POSForm5)this.TopLevelControl).ProductCustContainer.LoadProductList(selectedProductCategory);
                }
                else if (this.TopLevelControl is POSForm3)
                {
                    ((POSForm3)this.TopLevelControl).ProductContainer.LoadProductList(selectedProductCategory);
                    ((POSForm3)this.TopLevelControl).pnlProduct.Visible = true;
                    ((POSForm3)this.TopLevelControl).pnlCategory.Visible = false;
                }
                else if (this.TopLevelControl is POSFormBar)
                {
                    ((POSFormBar)this.TopLevelControl).ProductContainer.LoadProductList(selectedProductCategory);
                }
                else if (this.TopLevelControl is POSFormLite)
                {
                    ((POSFormLite)this.TopLevelControl).ProductContainer.LoadProductList(selectedProductCategory);
                    ((POSFormLite)this.TopLevelControl).pnlProduct.Visible = true;
                    ((POSFormLite)this.TopLevelControl).pnlCategory.Visible = false;
                }

            }

        }
        /// <summary>
        /// If the selection was made on another page, the button now shows a different category, so
        /// only its font is reset and the current binding's color is kept.
        /// </summary>
        private void ResetButton() {
            if (selectedButton != null)
            {
                selectedButton.Font = new Font(selectedButton.Font, FontStyle.Regular);

                if (SelectPageIndex == currentPageIndex)
                {
                    if (selectedButton.Tag != null)
                    {
                        selectedButton.BackColor = selectedButtonBackColor;
                    }
                    else
                    {
                        // The slot was emptied by a rebind, so it gets the blank-slot color rather
                        // than the saved one.
                        selectedButton.BackColor = ProductCategory.OriginalBackColor;
                    }
                }
                
            }
        }

        #region BUTTON EVENTS

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            if (currentPageIndex > 0)
            {
                currentPageIndex--;
                bindCategoryToButton();

                setPageUpDownButtonStatus();
            }
            // Moving up always leaves a page below, so page down is re-enabled even when no move
            // happened.
            btnPageDown.Enabled = true;
        }

        private void btnPageDown_Click(object sender, EventArgs e)
        {
            if (currentPageIndex < productCategoryPageCount - 1)
            {
                currentPageIndex++;
                bindCategoryToButton();

                setPageUpDownButtonStatus();
              

            }
            btnPageUp.Enabled = true;
        }
        /// <summary>
        /// With zero pages both buttons end disabled, since index 0 is not below -1.
        /// </summary>
        private void setPageUpDownButtonStatus()
        {
            btnPageUp.Enabled = currentPageIndex > 0;
            btnPageDown.Enabled = currentPageIndex < productCategoryPageCount - 1;
        }
        #endregion

        private bool CheckAyce(string name)
        {
            // In the ChangeAyce dispatch mode, names never mark a category as all-you-can-eat;
            // only the category's own flag counts.
            if (App.OrderDispatchMode == DispatchMode.ChangeAyce)
            {
                return false;
            }
            else if (name.Equals("a.y.c.e", StringComparison.CurrentCultureIgnoreCase) || name.Equals("ayce", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            else return false;
        }
    }
}
