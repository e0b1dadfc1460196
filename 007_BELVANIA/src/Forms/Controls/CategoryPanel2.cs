/*
 * Shows a paged grid of category buttons for the ordering screen. When a button is clicked, it
 * loads that category's products into the product container of whichever POS form hosts the
 * control. The grid is built once from configured rows and columns. Each page fill then looks up a
 * category button definition by its one-based position across all pages. A click records the
 * selected button, its page and its colour before highlighting, so that ResetButton can undo the
 * highlight later. In dine-in mode a click may first switch a non-AYCE table to AYCE. Quantity
 * labels sit over the buttons and show per-category counts passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.POS;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// A user control whose button grid is created lazily on the first bind. It is then reused for
    /// every page by clearing and refilling the same buttons.
    /// </summary>
    public class CategoryPanel2 : UserControl
    {
        /// <summary>
        /// This order is touched only when the user accepts the AYCE switch, which sets its IsAyce
        /// flag along with the table's.
        /// </summary>
        private SalesOrder _CurrentSalesOrder = null;
        /// <summary>
        /// Holds the colour the selected button had before it was highlighted, so the highlight can
        /// be undone when another category is picked.
        /// </summary>
        public Color selectedButtonBackColor;
        /// <summary>
        /// Parallel to ShowQty: the button at index i owns the quantity label at the same index,
        /// and click handling maps a label back to its button through that shared index.
        /// </summary>
        private List<Button> buttonList = new List<Button>();
        private List<ProductCategory> productCategoryList = null;
        public ProductCategory selectedProductCategory = null;
        /// <summary>
        /// Zero-based page shown now. Each page holds buttonList.Count slots.
        /// </summary>
        private int currentPageIndex = 0;
        /// <summary>
        /// Page that was showing when the current selection was made. Colour restore and IsLight
        /// compare it with currentPageIndex because the same button objects are refilled with other
        /// categories on other pages.
        /// </summary>
        private int SelectPageIndex = 0;
        /// <summary>
        /// Number of pages, read from configuration. The last valid index is this minus one.
        /// </summary>
        private int productCategoryPageCount = 0;

        private List<Label> ShowQty = new List<Label>();
        /// <summary>
        /// Maps a category id to the quantity shown on that category's button. It starts empty, so
        /// no counts appear until the caller supplies a map.
        /// </summary>
        private Dictionary<int, decimal> _CategoryCount = new Dictionary<int, decimal>();
        public Button selectedButton = null;

        private System.ComponentModel.IContainer components = null;

        Namtuk.MyCommandButtonNET btnPageUp;
        Namtuk.MyCommandButtonNET btnPageDown;
        private System.Windows.Forms.Panel pnlBtns;

        public CategoryPanel2(SalesOrder CurrentSalesOrder)
        {
            // Stored before InitializeComponent so the order is available to any handler from the
            // start.
            _CurrentSalesOrder = CurrentSalesOrder;
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;
            App.SetButtonStyle(btnPageUp);
            App.SetButtonStyle(btnPageDown);
        }

        public void RefreshOrder(SalesOrder CurrentSalesOrder)
        {
            _CurrentSalesOrder = CurrentSalesOrder;
        }

        public int CurrentPageIndex
        {
            get { return currentPageIndex; }
        }

        private void CategoryPanel_Load(object sender, EventArgs e)
        {
            // The page count must be read before the page keys are enabled or disabled, since the
            // last-page test depends on it.
            productCategoryPageCount = BELVANIA.Business.AppConfiguration.CustomCategoryLayoutPageNum;
            this.setPageUpDownButtonStatus();

            if (App.OrderDispatchMode == DispatchMode.TakeOut
                || App.OrderDispatchMode == DispatchMode.Delivery)
            {
                // The setting is a one-based page number. Subtracting 2 and then letting the
                // page-down handler add one yields a zero-based index one below the setting; for
                // example, 3 becomes index 1 after the handler runs.
                currentPageIndex = AppConfiguration.GetValue("TakeOutCategoryPageNumber", 2) - 2;

                // Clamping to -1 means that after page-down adds one, the lowest page reached is
                // index 0.
                if (currentPageIndex < -1)
                {
                    currentPageIndex = -1;
                }

                // Page-down does the increment, the bind and the page-key refresh in one call, and
                // runs only while the index is below the last page.
                btnPageDown_Click(sender, e);
            }
            if (App.FlagRememberLastProductCategory 
                && App.LastProductCategory != null)
            {
                // The remembered category is selected and its products are shown, but no button is
                // highlighted, so selectedButton stays null.
                selectedProductCategory = App.LastProductCategory;
                ShowProductList();
            }
        }

        public void LoadProductCategoryList(int parentCategoryId)
        {
            try
            {
                productCategoryList = ProductCategory.GetActiveCategoriesByParentCategoryForPos(parentCategoryId);
                // Binding fills the current page by slot position. Any exception from loading or
                // binding is shown in a message box instead of being thrown.
                this.bindCategoryToButton(currentPageIndex);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Language.Get("Error", BELVANIA.Properties.Resources.Error), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void fillButtonList()
        {
            // The grid is built only once. Later binds reuse these controls, so a change to the
            // row or column settings takes effect only in a new panel.
            if (buttonList.Count > 0) return;

            int rows = AppConfiguration.GetValue("OrderingScreenCategoryMenuRows", 3);
            int cols = AppConfiguration.GetValue("OrderingScreenCategoryMenuCols", 8);
            float fontSize = AppConfiguration.GetValue("OrderingScreenCategoryFontSize", 15);
            int interval = 2;
            // A strip taller than wide (the default ordering screen's) takes the page's buttons in as many columns
            // as fit it at the wide panel's width (526 / 8), and its page keys side by side across it.
            if (pnlBtns.Height > pnlBtns.Width)
            {
                int perPage = rows * cols;
                // 526 / 8 is integer division to 65 pixels per column. For example, a strip 200
                // wide and 600 tall with the default 3 by 8 keeps 24 per page: cols = 200 / 65 =
                // 3, rows = (24 + 2) / 3 = 8. At least one column is kept.
                cols = Math.Max(1, pnlBtns.Width / (526 / 8));
                // Rounding up can create more buttons than rows times columns from the settings.
                // For example, 24 per page in 5 columns gives 5 rows and 25 buttons. The slot
                // numbering in bindCategoryToButton then follows the larger count.
                rows = (perPage + cols - 1) / cols;
                btnPageUp.Width = btnPageDown.Width = pnlBtns.Width / 2 - interval;
                btnPageUp.Left = pnlBtns.Left;
                btnPageDown.Left = pnlBtns.Right - btnPageDown.Width;
            }
            // Each cell takes an equal share of the panel minus the 2-pixel gap. Rows start 6
            // pixels down, and columns start 2 pixels in.
            int width = (pnlBtns.Width) / cols - interval;
            int height = (pnlBtns.Height) / rows - interval;
            for (int j = 0; j < rows; j++)
            {
                int x = interval;
                int y = j * height + interval * 3;
                for (int i = 0; i < cols; i++)
                {
                    Button btn = new Button();
                    Label l = new Label();
                    buttonList.Add(btn);
                    ShowQty.Add(l);
                    btn.Font = new Font(this.Font.FontFamily, fontSize);
                    btn.BackColor = Color.FromName("Lavender");
                    btn.Size = new Size(width, height);
                    btn.Location = new Point(x, y);
                    App.DecorateButton(btn);

                    // The label starts hidden at the button's top-left corner. Because it is added
                    // to the panel before its button, it sits in front of it, and its click is
                    // routed to the same handler.
                    l.Location = btn.Location;
                    l.BackColor = App.OrderingDisplayQuantityBackColor;
                    l.ForeColor = App.OrderingDisplayQuantityForeColor;
                    l.Font = new Font(this.Font.FontFamily, 12);
                    l.AutoSize = true;
                    l.Visible = false;
                    btn.Click += new EventHandler(categoryButton_Click);
                    l.Click += new EventHandler(categoryButton_Click);
                    pnlBtns.Controls.Add(l);
                    pnlBtns.Controls.Add(btn);
                    x = x + width + interval;
                }
            }
        }

        public void bindCategoryToButton(int pageIndex)
        {
            // Makes the first bind create the grid, so callers need no separate setup step.
            if (buttonList.Count == 0)
            {
                fillButtonList();
            }

            for (int i = 0; i < buttonList.Count; i++)
            {
                // Every slot is cleared first, so a slot with no definition on this page keeps no
                // text or tag from the previous page.
                cleanButton(i);
            }

            for (int i = 0; i < buttonList.Count; i++)
            {
                Button btn = buttonList[i];

                // Positions are one-based and run across pages. With 24 buttons, page 1 slot 0
                // asks for position 25.
                int categoryIndex = pageIndex * buttonList.Count + i + 1;

                CategoryButton categoryButton = new CategoryButton().GetCategoryButtonForPos(categoryIndex);
                 

                if (categoryButton != null)
                {
                    // A definition without its own colour falls back to Lavender, the same colour
                    // used for slots with no definition.
                    btn.BackColor = categoryButton.BackColor != Color.Empty ? categoryButton.BackColor : Color.FromName("Lavender");

                    ProductCategory productCategory = categoryButton.RelatedProductCategory;
                    // Only a slot linked to a category gets a tag. A tagless slot is ignored on
                    // click and gets no quantity label.
                    if (productCategory != null)
                    {
                        btn.Text = new Commom().GetProductCategoryName(productCategory);
                        btn.Tag = productCategory;
                        btn.Enabled = true;
                        App.SetSupplyTime(productCategory.Id, btn);
                    }
                }
                else
                {
                    btn.BackColor = Color.FromName("Lavender");
                }
            }
            // Quantities are reapplied after every page change because the labels were hidden by
            // cleanButton.
            this.ShowQuantityOnButton();
            pnlBtns.Refresh();
        }

        private void cleanButton(int i)
        {
            Button btn = buttonList[i];
            ShowQty[i].Visible = false;
            btn.Text = string.Empty;
            btn.Tag = null;
            // Undoes the bold font a selected button may have kept from an earlier page.
            btn.Font = new Font(btn.Font, FontStyle.Regular);
            btn.BackColor = ProductCategory.OriginalBackColor;
            btn.Enabled = true;
        }

        public void BindCategoryToButton()
        {
            // Rereads the page count, so a change to the configured layout is picked up before the
            // current page is redrawn.
            productCategoryPageCount = BELVANIA.Business.AppConfiguration.CustomCategoryLayoutPageNum;
            this.bindCategoryToButton(currentPageIndex);
        }

        public bool IsLight()
        {
            // True when the page on screen is the one where the current selection was made.
            if (SelectPageIndex == currentPageIndex)
                return true;
            else
                return false;
        }

        public void ShowQuantityOnButton(Dictionary<int, decimal> CategoryCount)
        {
            // The map is kept and reused on later page changes, so counts survive paging until the
            // caller replaces them.
            _CategoryCount = CategoryCount;
            ShowQuantityOnButton();
        }

        private void ShowQuantityOnButton()
        {
            // When counts are switched off this returns at once and leaves the labels as they are,
            // which after a bind means hidden.
            if (!App.FlagShowCategoryCount) return;
            for (int i = 0; i < ShowQty.Count; i++)
            {
                if (buttonList[i].Tag != null)
                {
                    ProductCategory temp = (ProductCategory)buttonList[i].Tag;
                    if (_CategoryCount.ContainsKey(temp.Id))
                    {
                        // Shows the decimal with its own scale, so a stored 2.00 displays as
                        // "2.00".
                        ShowQty[i].Text = _CategoryCount[temp.Id].ToString();
                        ShowQty[i].Visible = true;
                    }
                    else
                    {
                        ShowQty[i].Visible = false;
                    }
                }
            }
        }

        private void categoryButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // A click on a quantity label is mapped to its button through the shared list index.
            if (button == null && sender is Label)
            {
                int labelIndex = ShowQty.IndexOf((Label)sender);
                if (labelIndex >= 0) button = buttonList[labelIndex];
            }

            // Empty slots have no tag, so clicking them changes nothing, including the current
            // selection.
            if (button == null || button.Tag == null) return;

            // 检察product top category == a.y.e.c则提示是否转为ayce
            if (App.OrderDispatchMode == DispatchMode.RestaurantDineIn)
            {
                if (App.CurrentTable != null && !App.CurrentTable.IsAyce)
                {
                    ProductCategory tag = (ProductCategory)button.Tag;
                    // A category counts as AYCE if its flag is set or its name matches, though the
                    // name check always fails in self-ordering mode.
                    if (tag.IsAyce || CheckAyce(tag.Name))
                    {
                        if (App.POSConfirm(Language.Get("DoYouWantToSwitchToAYCE", "Do you want to switch to AYCE?")))
                        {
                            App.CurrentTable.IsAyce = true;
                            if (_CurrentSalesOrder != null)
                            {
                                _CurrentSalesOrder.IsAyce = true;
                            }
                        }
                        else
                        {
                            // Declining the switch aborts the click before any selection or
                            // highlight changes, so the previous category stays selected.
                            return;
                        }
                    }
                }
            }

            if (!App.Config_CustomCategoryLayout)
            {
                // With the default layout, the previously selected button gets its saved colour
                // back before ResetButton runs.
                if (selectedButton != null) selectedButton.BackColor = selectedButtonBackColor;
            }

            ResetButton();
            // The colour is read after ResetButton, which may recolour this same button when it
            // is clicked twice.
            Color Who = button.BackColor;
            // Saves the page and pre-highlight colour that ResetButton and IsLight later compare
            // against.
            SelectPageIndex = currentPageIndex;
            selectedButtonBackColor = Who;

            if (!App.Config_CustomCategoryLayout)
            {
                // Only the default layout replaces the colour. A custom layout keeps its
                // configured colour and marks the selection by bold text alone.
                button.BackColor = ProductCategory.IsSelectedBackColor;
            }

            button.Font = new Font(button.Font, FontStyle.Bold);


            selectedProductCategory = button.Tag as ProductCategory;
            selectedButton = button;

            if (selectedProductCategory != null)
            {
                if (App.FlagRememberLastProductCategory)
                {
                    // Saved so that the next panel's Load can restore this category.
                    App.LastProductCategory = selectedProductCategory;
                }
                ShowProductList();
            }
        }

        private void ShowProductList()
        {
            try
            {
                // The product container is found by the exact type of the hosting form. Under any
                // other form nothing loads, and exceptions thrown while loading are swallowed.
                if (this.TopLevelControl is BELVANIA.POSForm2)
                    (this.TopLevelControl as BELVANIA.POSForm2).ProductCustContainer.LoadProductList(selectedProductCategory);
                else if (this.TopLevelControl is BELVANIA.POSForm3)
                {
                    (this.TopLevelControl as BELVANIA.POSForm3).ProductContainer.LoadProductList(selectedProductCategory);
                }
                else if (this.TopLevelControl is BELVANIA.POSForm5)
                    (this.TopLevelControl as BELVANIA.POSForm5).ProductCustContainer.LoadProductList(selectedProductCategory);
                else if (this.TopLevelControl is BELVANIA.POSForm6)
                    (this.TopLevelControl as BELVANIA.POSForm6).ProductCustContainer.LoadProductList(selectedProductCategory);
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormQuickMeal)
                    (this.TopLevelControl as BELVANIA.QuickMeal.POSFormQuickMeal).ProductCustContainer.LoadProductList(selectedProductCategory);
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormBrinoVia)
                    (this.TopLevelControl as BELVANIA.QuickMeal.POSFormBrinoVia).ProductCustContainer.LoadProductList(selectedProductCategory);
                else if (this.TopLevelControl is BELVANIA.QuickMeal.POSFormCustomer)
                    (this.TopLevelControl as BELVANIA.QuickMeal.POSFormCustomer).ProductCustContainer.LoadProductList(selectedProductCategory);
                else if (this.TopLevelControl is POSFormBar)
                    (this.TopLevelControl as BELVANIA.POSFormBar).ProductContainer.LoadProductList(selectedProductCategory);
            }
            catch
            {
            }
        }

        private void ResetButton()
        {
            if (selectedButton != null)
            {
                // The font is always reset. The colour is restored only when the old selection's
                // page is on screen, because otherwise this button now shows a different category.
                selectedButton.Font = new Font(selectedButton.Font, FontStyle.Regular);
                if (SelectPageIndex == currentPageIndex)
                {
                    if (selectedButton.Tag != null)
                        selectedButton.BackColor = selectedButtonBackColor;
                    else
                    {
                        selectedButton.BackColor = ProductCategory.OriginalBackColor;
                    }
                }
            }
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // At page 0 nothing is rebound. Page-down is still enabled, since moving up always
            // leaves a page below.
            if (currentPageIndex > 0)
            {
                currentPageIndex--;
                this.bindCategoryToButton(currentPageIndex);
                setPageUpDownButtonStatus();
            }
            this.btnPageDown.Enabled = true;
        }

        private void btnPageDown_Click(object sender, EventArgs e)
        {
            // Stops at the last page, which is the configured count minus one.
            if (currentPageIndex < productCategoryPageCount - 1)
            {
                currentPageIndex++;
                this.bindCategoryToButton(currentPageIndex);
                setPageUpDownButtonStatus();
            }
            this.btnPageUp.Enabled = true;
        }

        private void setPageUpDownButtonStatus()
        {
            // Both keys are enabled first and then turned off at the ends. With a single page both
            // end up disabled.
            this.btnPageUp.Enabled = true;
            this.btnPageDown.Enabled = true;
            if (currentPageIndex == 0)
            {
                this.btnPageUp.Enabled = false;
            }
            if (currentPageIndex == productCategoryPageCount - 1)
            {
                this.btnPageDown.Enabled = false;
            }
        }

        private bool CheckAyce(string name)
        {
            // In self-ordering mode names never trigger the AYCE prompt. Only the category's own
            // flag can.
            if (App.OrderDispatchMode == DispatchMode.SelfOrdering)
            {
                return false;
            }
            // The comparison ignores case under the current culture, so "AYCE" and "A.Y.C.E" also
            // match.
            if (name.Equals("a.y.c.e", StringComparison.CurrentCultureIgnoreCase)
                || name.Equals("ayce", StringComparison.CurrentCultureIgnoreCase)
                )
            {
                return true;
            }
            return false;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base call then disposes the child
            // controls, including the buttons and labels created at run time in pnlBtns.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPageUp = new Namtuk.MyCommandButtonNET();
            this.btnPageDown = new Namtuk.MyCommandButtonNET();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageUp.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VerticalGradientRoundedRectangle;
            this.btnPageUp.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnPageUp.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            this.btnPageUp.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
            this.btnPageUp.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnPageUp.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPageUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
            this.btnPageUp.Depth = ((short)(2));
            this.btnPageUp.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.onPress;
            this.btnPageUp.DropDownPicture = null;
            this.btnPageUp.DropDownWidth = ((short)(18));
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnPageUp.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPageUp.Image = null;
            this.btnPageUp.ImageDisabled = null;
            this.btnPageUp.ImageDown = null;
            this.btnPageUp.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnPageUp.ImageFocus = null;
            this.btnPageUp.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPageUp.ImageOver = null;
            this.btnPageUp.Location = new System.Drawing.Point(328, 259);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageUp.ShowFocus = false;
            this.btnPageUp.Size = new System.Drawing.Size(96, 33);
            this.btnPageUp.TabIndex = 37;
            this.btnPageUp.Tag = "";
            this.btnPageUp.Text = "∧";
            this.btnPageUp.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnPageUp.TextEffectSize = 1F;
            this.btnPageUp.TextFadeCycle = ((short)(-1));
            this.btnPageUp.TextFadeSpeed = ((short)(10));
            this.btnPageUp.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPageUp.UseVisualStyleBackColor = false;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPageDown.Appearance = Namtuk.MyCommandButtonNET.ecAppearance.VerticalGradientRoundedRectangle;
            this.btnPageDown.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnPageDown.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            this.btnPageDown.BackColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(209)))), ((int)(((byte)(239)))));
            this.btnPageDown.BackColorFocus = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnPageDown.BackColorOver = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(253)))));
            this.btnPageDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPageDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(127)))), ((int)(((byte)(187)))));
            this.btnPageDown.Depth = ((short)(2));
            this.btnPageDown.DepthEvent = Namtuk.MyCommandButtonNET.ecEvents.onPress;
            this.btnPageDown.DropDownPicture = null;
            this.btnPageDown.DropDownWidth = ((short)(18));
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
            this.btnPageDown.ForeColorDown = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.ForeColorFocus = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.ForeColorOver = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.btnPageDown.Image = null;
            this.btnPageDown.ImageDisabled = null;
            this.btnPageDown.ImageDown = null;
            this.btnPageDown.ImageEffect = Namtuk.MyCommandButtonNET.ecImageEffect.None;
            this.btnPageDown.ImageFocus = null;
            this.btnPageDown.ImageOffset = new System.Drawing.Point(0, 0);
            this.btnPageDown.ImageOver = null;
            this.btnPageDown.Location = new System.Drawing.Point(433, 259);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnPageDown.ShowFocus = false;
            this.btnPageDown.Size = new System.Drawing.Size(96, 33);
            this.btnPageDown.TabIndex = 36;
            this.btnPageDown.Text = "∨";
            this.btnPageDown.TextEffect = Namtuk.MyCommandButtonNET.ecTextEffect.None;
            this.btnPageDown.TextEffectSize = 1F;
            this.btnPageDown.TextFadeCycle = ((short)(-1));
            this.btnPageDown.TextFadeSpeed = ((short)(10));
            this.btnPageDown.TextOffset = new System.Drawing.Point(0, 0);
            this.btnPageDown.UseVisualStyleBackColor = false;
            this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
            // 
            // pnlBtns
            // 
            this.pnlBtns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBtns.Location = new System.Drawing.Point(5, 3);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(526, 250);
            this.pnlBtns.TabIndex = 38;
            // 
            // CategoryPanel2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.btnPageUp);
            this.Controls.Add(this.btnPageDown);
            this.Name = "CategoryPanel2";
            this.Size = new System.Drawing.Size(536, 292);
            this.Load += new System.EventHandler(this.CategoryPanel_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
