/*
 * Lets the user edit which products fill each selection of a combo order line, keeping the chosen
 * items in the order item's own list. The constructor maps each existing combo item to the first
 * selection that still has room and offers its product, if any. The Load handler then builds pages
 * of selection buttons and product buttons, and a grid that lists each selection with its chosen
 * items beneath it. Clicking a product adds a sales order item, after a modifier picker if the
 * product takes modifiers, or, for a category entry, opens a nested copy of this form limited to
 * the free slots. Every add, delete or clear updates ComboItems and ComboSelectProducts together
 * and then redraws; closing is refused until each selection meets its minimum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using BELVANIA.Forms.POS;
using BELVANIA.Business;
namespace BELVANIA.Forms
{
    public partial class ComboModify : Form
    {
        /// <summary>
        /// Cache from a category entry's Id to the products GetProductsByCategory returned for it,
        /// filled lazily by CheckInComboSelections so each category is loaded at most once per
        /// form.
        /// </summary>
        public Dictionary<int, List<Product>> ComboProducts = new Dictionary<int, List<Product>>();
        //规则ID 选择的ID
        public Dictionary<int, List<int>> ComboSelectProducts = new Dictionary<int, List<int>>();

        /// <summary>
        /// The selections of the combo product, in the order used as keys of ComboSelectProducts,
        /// as row order in the grid and as the source of the selection buttons.
        /// </summary>
        public List<ComboSelection> ComboSelections = new List<ComboSelection>();
        /// <summary>
        /// Chosen items; after construction this is the same list object as the order item's
        /// ComboSelectionItems, so adding, removing or clearing here changes the order item
        /// directly.
        /// </summary>
        public List<SalesOrderItem> ComboItems = new List<SalesOrderItem>(); //选择多个产品;

        /// <summary>
        /// Set by a parent form on a nested copy: once ComboItems reaches this count, Option_Click
        /// closes the nested form with OK.
        /// </summary>
        public int CurrentComboSelectionItemCount = 0; //如果在 ComboSelection 里加法产品，需指定数量;

        /// <summary>
        /// True only on a nested copy opened for a category entry; enables the auto-close in
        /// Option_Click.
        /// </summary>
        public bool IsInComboSelection = false;

        /// <summary>
        /// The combo line being edited; supplies the order, quantity and line numbers copied onto
        /// every new item.
        /// </summary>
        private SalesOrderItem orderItem = null;

        /// <summary>
        /// Id of the selection whose button was last clicked; BandCategoryToButton re-highlights
        /// the button carrying this Id after paging.
        /// </summary>
        private int CurrentCtaegroyID = -100;  // Combo

        /// <summary>
        /// Sum of the prices shown in the grid, rebuilt from zero by showOption and reset by
        /// btnClear_Click.
        /// </summary>
        private decimal TotalPrice = 0M;

        /// <summary>
        /// Only passed to the settings form in lblSetting_Click.
        /// </summary>
        private string InstructionDefault = "Empty";

        /// <summary>
        /// Defaults that InitButton overwrites from AppConfiguration before any button is built.
        /// </summary>
        private float FontSize = 12;

        private int RowCount = 9;

        private int ColCount = 5;

        private int btnHeight = 70;

        /// <summary>
        /// Gap in pixels between buttons, subtracted from each button's width and height and added
        /// back when stepping to the next position.
        /// </summary>
        private int Span = 3;

        /// <summary>
        /// Plays two roles: the index of the selection whose products are shown, and, while
        /// BandCategoryToButton runs, the paging cursor over selections, which is why the paging
        /// handlers save and restore it.
        /// </summary>
        public int CurrentCategoryIndex = 0;

        /// <summary>
        /// Start index of the selection page now on screen, recorded by BandCategoryToButton for
        /// the paging buttons.
        /// </summary>
        private int PreviousCategoryIndex = 0;

        /// <summary>
        /// Start index of the product page now on screen; RefreshOption rewinds to it to redraw the
        /// same page.
        /// </summary>
        private int PreviousOptionIndex = 0;

        /// <summary>
        /// Paging cursor over the current selection's products; after BandOptionToButton it points
        /// just past the last product shown.
        /// </summary>
        private int CurrentOptionIndex = 0;

        /// <summary>
        /// The selection button drawn as highlighted, so Category_Click can reset its colours when
        /// another is clicked.
        /// </summary>
        private Button CurrentBtnCategory = null;

        private System.ComponentModel.IContainer components = null;
        private Label lblTableAndItemName;
        private Label lblTotal;

        private GroupBox gpOptionCategory;
        private Panel pnlOptionCategory;
        private Button btnDownForCategory;
        private Button btnUpForCategory;

        private GroupBox gpOption;
        private Panel pnlOption;
        private Button btnDownForOption;
        private Button btnUpForOption;
        private Button btnCancel;
        private Button btnClear;
        private Button btnDelete;
        private DataGridView dataGridViewOption;
        private DataGridViewTextBoxColumn OptionName;
        private DataGridViewTextBoxColumn Price;
        private Label lblSetting;

        private ComboModify()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// SetComboSelectionsSelectProduct must run after both orderItem and ComboSelections are
        /// set, since it reads the existing items and matches them against the selections.
        /// </summary>
        public ComboModify(SalesOrderItem item) : this()
        {
            this.orderItem = item;
            this.ComboItems = item.ComboSelectionItems;

            this.ComboSelections = item.RelatedProduct.ComboSelections;
            SetComboSelectionsSelectProduct();
            dataGridViewOption.Font = new Font(this.Font.FontFamily, 12F);
            
        }

        /// <summary>
        /// Builds ComboSelectProducts with one empty ID list per selection index, then places each
        /// existing item in the first selection that has room and offers its product. Example:
        /// selections A (maximum 1) and B (maximum 2) both offer product 7 and the items are [7,
        /// 7]; the first 7 goes to A, the second finds A full and goes to B, giving A:[7], B:[7].
        /// An item that fits nowhere is kept in ComboItems but counted in no selection.
        /// </summary>
        private void SetComboSelectionsSelectProduct()
        {
            // Keys are the indexes 0 to Count-1, which lets the other methods walk the dictionary
            // with a plain for loop.
            for (int i = 0; i < ComboSelections.Count; i++)
            {
                List<int> ids = new List<int>();
                ComboSelectProducts.Add(i, ids);
            }
            for (int i = 0; i < orderItem.ComboSelectionItems.Count; i++)
            {
                for (int j = 0; j < ComboSelections.Count; j++)
                {
                    // A full selection is skipped so the item falls through to a later selection
                    // offering the same product.
                    if (ComboSelectProducts[j].Count < ComboSelections[j].MaximumSelection )
                    {
                        if (CheckInComboSelections(orderItem.ComboSelectionItems[i].ProductID , ComboSelections[j].Items))
                        {
                            ComboSelectProducts[j].Add(orderItem.ComboSelectionItems[i].ProductID);
                            break;
                        }
                    }
                }
            }
        }

        //检测 ProductID 是否 在 ComboSelections的
        private bool CheckInComboSelections(int ProductID , List<Product> Products)
        {
            // Depth-first search: a real product matches on its Id, while an entry with
            // ProductCategoryID of zero or less is treated as a category whose products are loaded
            // and searched recursively.
            for (int i = 0; i < Products.Count; i++)
            {
                if (Products[i].ProductCategoryID > 0)
                {
                    if (Products[i].Id == ProductID)
                    {
                        return true;
                    }
                }
                else
                {
                    // Loads a category once and reuses it; the nested ComboProducts entry is what
                    // the recursive call searches.
                    if (!ComboProducts.ContainsKey(Products[i].Id))
                    {
                        ProductCategory category = new ProductCategory();
                        category.Id = Products[i].Id;
                        ComboProducts.Add(Products[i].Id, (new Product()).GetProductsByCategory(category));
                    }
                    if (CheckInComboSelections(ProductID, ComboProducts[Products[i].Id]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes one occurrence of the product ID, from the lowest-indexed selection that holds
        /// it, and stops; a product chosen twice keeps its other entry.
        /// </summary>
        private void RemoveComboSelectProduct(int ProductID)
        {
            for (int i = 0; i < ComboSelectProducts.Count; i++)
            {
                List<int> ids = ComboSelectProducts[i];
                for (int j = 0; j < ids.Count; j++)
                {
                    if (ids[j] == ProductID)
                    {
                        ids.RemoveAt(j);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the two button panels must be built by InitButton before the Band methods
        /// fill them, and showOption runs last so the grid reflects ComboSelectProducts.
        /// </summary>
        private void FrmItemOption_Load(object sender, EventArgs e)
        {
            setTitle();

            setControlsStatus();

            InitButton();

            BandCategoryToButton();

            // BandCategoryToButton leaves the cursor past the last shown selection, so it is reset
            // to show the first selection's products.
            CurrentCategoryIndex = 0;

            BandOptionToButton();

            showOption();
            // Attached here rather than in the designer, after showOption has already called the
            // handler once directly through SetSelectOption.
            dataGridViewOption.Click += dataGridViewOption_Click;
        }

        private void setTitle()
        {
            try
            {
                string title = string.Format("{0}", orderItem.ProductName);
                this.lblTableAndItemName.Text = title;
            }
            catch (Exception ex)
            {
                // A failure is logged and the dialog closes instead of showing without a title.
                Utility.WriteErrorLog(ex.Message + " " + ex.InnerException?.ToString() , "ItemOptionSetTitle");
                this.Close();
            }
        }

        private void setControlsStatus()
        {
            btnClear.Enabled = true;
            btnDelete.Enabled = false;
        }

        /// <summary>
        /// Rebuilds both button panels: a RowCount by ColCount grid of product buttons and a single
        /// column of selection buttons, all hidden until a Band method fills them. With the
        /// designer panel of 463 by 480 and the default 9 rows and 5 columns, each button is 89 by
        /// 50 (480 / 9 = 53, minus 3), and the 479-high selection panel takes 479 / 50 = 9 buttons.
        /// </summary>
        private void InitButton()
        {
            FontSize = AppConfiguration.GetValue("Option.Button.FontSize", FontSize);
            RowCount = AppConfiguration.GetValue("Option.Row.Count", RowCount);
            ColCount = AppConfiguration.GetValue("Option.Column.Count", ColCount);

            // The button height is derived from the product panel and then reused for the
            // selection panel, so both columns line up.
            btnHeight = (this.pnlOption.Height / RowCount) - Span;

            pnlOption.Controls.Clear();
            pnlOptionCategory.Controls.Clear();

            // Number of product buttons created, one page's worth; BandOptionToButton relies on
            // this count as its page size.
            int Count = GetOptionPageSize();
            int i = 0;
            int top = 0;
            int left = 0;

            int j = 0;
            int width = (this.pnlOption.Width / ColCount) - Span;
            // Buttons fill left to right; after ColCount of them the column counter wraps and the
            // next row starts one height plus gap lower.
            while (i++ < Count)
            {
                Button btn = CreateBtn(string.Empty);

                btn.Size = new Size(width, btnHeight);

                btn.Font = new Font(btn.Font.FontFamily, FontSize);

                btn.Click += new System.EventHandler(this.Option_Click);

                btn.Location = new Point(left, top);

                btn.Visible = false;

                pnlOption.Controls.Add(btn);
                if (++j == ColCount)
                {
                    j = 0;
                    left = 0;
                    top += (btnHeight + Span);
                }
                else
                {
                    left += width + Span;
                }
            }

            // The selection panel gets as many buttons as fit its height; the last one may be cut
            // off if the height is not a whole multiple.
            Count = GetCategoryPageSize();
            i = 0;
            left = Span;
            top = 0;

            // Full panel width less a gap on each side, since the first button is placed at left =
            // Span.
            width = this.pnlOptionCategory.Width - Span * 2;

            while (i++ < Count)
            {
                Button btn = CreateBtn(string.Empty);
                btn.Size = new Size(width, btnHeight);
                btn.Click += new EventHandler(this.Category_Click);
                btn.Location = new Point(left, top);
                btn.Visible = false;
                pnlOptionCategory.Controls.Add(btn);
                top += (btnHeight + Span);
            }
        }

        private Button CreateBtn(string Text)
        {
            Button btn = new Button();
            btn.Text = Text;
            return btn;
        }

        /// <summary>
        /// Switching selection always starts at its first page of products.
        /// </summary>
        private void loadOptionButton()
        {
            CurrentOptionIndex = 0;
            BandOptionToButton();
        }

        /// <summary>
        /// Fills the selection buttons from the cursor CurrentCategoryIndex onward, leaving the
        /// cursor just past the last shown and hiding buttons not needed. Example with 12
        /// selections and 9 buttons: from 0 it shows 0 to 8 and stops at 9, so Up is off (9 is not
        /// above 9) and Down is on (9 is below 12).
        /// </summary>
        private void BandCategoryToButton()
        {
            // Remembered before the cursor moves so the Up and Down handlers can page relative to
            // the start of this page.
            PreviousCategoryIndex = CurrentCategoryIndex;

            int Count = this.pnlOptionCategory.Controls.Count;
            int Total = ComboSelections.Count;
            int i = 0;
            int j = 0;
            // The button count is read from the panel, so InitButton must have run first.
            while (CurrentCategoryIndex < Total && i++ < Count)
            {
                Button btn = (Button)pnlOptionCategory.Controls[j];

                btn.Visible = true;

                btn.Text = ComboSelections[CurrentCategoryIndex].SelectionName;

                btn.Tag = ComboSelections[CurrentCategoryIndex];
                // The clicked selection stays highlighted when its page is redrawn; a button
                // reused for another selection has its highlight removed.
                if (CurrentCtaegroyID == ComboSelections[CurrentCategoryIndex].Id)
                {
                    btn.BackColor = Color.OrangeRed;
                    btn.ForeColor = Color.White;
                }
                else if (btn.ForeColor == Color.White)
                {
                    // A default Color is Color.Empty, which returns the button to its normal
                    // background.
                    btn.BackColor = new Color();
                    btn.ForeColor = Color.Black;
                }
                ++CurrentCategoryIndex;
                j++;
            }
            while (j < Count)
            {
                pnlOptionCategory.Controls[j].Visible = false;
                j++;
            }
            // Up is enabled only when the page ends beyond the first page's size, that is when
            // this is not the first page.
            if (CurrentCategoryIndex > Count)
            {
                btnUpForCategory.Enabled = true;
            }
            else
            {
                btnUpForCategory.Enabled = false;
            }
            if (CurrentCategoryIndex < Total)
            {
                btnDownForCategory.Enabled = true;
            }
            else
            {
                btnDownForCategory.Enabled = false;
            }
        }

        /// <summary>
        /// Whole number of buttons that fit the panel height; with the designer sizes 479 / 50 = 9.
        /// </summary>
        private int GetCategoryPageSize()
        {
            int PanelHeight = this.pnlOptionCategory.Height;
            int Page = PanelHeight / btnHeight;
            return Page;
        }

        /// <summary>
        /// Moves the cursor back one page from the current page start, clamped at 0, and restores
        /// CurrentCategoryIndex afterwards because the Band method uses it as a cursor and would
        /// otherwise change the selected selection.
        /// </summary>
        private void btnUpForCategory_Click(object sender, EventArgs e)
        {
            int ButtonSize = GetCategoryPageSize();

            int selectedIndex = CurrentCategoryIndex;
            CurrentCategoryIndex = PreviousCategoryIndex - ButtonSize;

            if (CurrentCategoryIndex < 0) CurrentCategoryIndex = 0;

            BandCategoryToButton();
            CurrentCategoryIndex = selectedIndex;
        }

        private void btnDownForCategory_Click(object sender, EventArgs e)
        {
            int selectedIndex = CurrentCategoryIndex;
            // The next page starts one page after the current page start; with 9 buttons and page
            // start 0 the cursor becomes 9.
            CurrentCategoryIndex = PreviousCategoryIndex + this.pnlOptionCategory.Controls.Count;
            BandCategoryToButton();
            CurrentCategoryIndex = selectedIndex;
        }

        /// <summary>
        /// Redraws the page now shown, used after items change so the counts on the buttons are
        /// current.
        /// </summary>
        private void RefreshOption()
        {
            CurrentOptionIndex = PreviousOptionIndex;
            BandOptionToButton();
        }

        /// <summary>
        /// Fills the product buttons with the products of ComboSelections[CurrentCategoryIndex],
        /// starting at CurrentOptionIndex and leaving it past the last shown. Example with 45
        /// buttons and 60 products: the first call shows 0 to 44 and stops at 45, enabling Down;
        /// the Down handler calls again and shows 45 to 59.
        /// </summary>
        private void BandOptionToButton()
        {
            PreviousOptionIndex = CurrentOptionIndex;//记录当前值，为上分页备用

            int Count = this.pnlOption.Controls.Count;
            // CurrentCategoryIndex must hold a valid selection index here; with no selections this
            // indexing throws.
            int Total = ComboSelections[CurrentCategoryIndex].Items.Count;
            int j = 0;
            int i = 0;
            while (CurrentOptionIndex < Total && j++ < Count)
            {
                Button btn = (Button)pnlOption.Controls[i];
                Product product = ComboSelections[CurrentCategoryIndex].Items[CurrentOptionIndex];
                btn.Tag = product;
                btn.Visible = true;
                int ProductCount = 0;
                // Counts how many chosen items carry this product, across all selections, so a
                // product chosen twice shows "(2)" before its name and stays highlighted.
                for (int k = 0; k < ComboItems.Count; k++)
                {
                    if (ComboItems[k].ProductID == product.Id)
                    {
                        ProductCount++;
                    }
                }
                if (ProductCount > 0)
                {
                    btn.BackColor = Color.OrangeRed;
                    btn.ForeColor = Color.White;
                    btn.Text = string.Format("({0}){1}", ProductCount, product.Name);
                }
                else
                {
                    btn.BackColor = new Color();
                    btn.ForeColor = Color.Black;
                    btn.Text = product.Name;
                }
                ++CurrentOptionIndex;
                i++;
            }
            // Unused buttons are hidden rather than removed so the next page can reuse them.
            while (i < this.pnlOption.Controls.Count)
            {
                pnlOption.Controls[i].Visible = false;
                i++;
            }

            // Same page tests as the selection panel: Up once past the first page, Down while
            // products remain.
            if (CurrentOptionIndex > Count)
            {
                btnUpForOption.Enabled = true;
            }
            else
            {
                btnUpForOption.Enabled = false;
            }
            if (CurrentOptionIndex < Total)
            {
                btnDownForOption.Enabled = true;
            }
            else
            {
                btnDownForOption.Enabled = false;
            }
        }

        /// <summary>
        /// Page size equals the number of product buttons InitButton creates.
        /// </summary>
        private int GetOptionPageSize()
        {
            int Page = RowCount * ColCount;
            return Page;
        }

        /// <summary>
        /// Steps back one page from the current page start, clamped at 0.
        /// </summary>
        private void btnUpForOption_Click(object sender, EventArgs e)
        {
            int OptionSize = GetOptionPageSize();

            CurrentOptionIndex =  PreviousOptionIndex - OptionSize;

            if (CurrentOptionIndex < 0) CurrentOptionIndex = 0;

            BandOptionToButton();
        }

        /// <summary>
        /// No cursor change is needed: BandOptionToButton already left CurrentOptionIndex at the
        /// first product of the next page.
        /// </summary>
        private void btnDownForOption_Click(object sender, EventArgs e)
        {
            BandOptionToButton();
        }

        /// <summary>
        /// Clears all choices at once; because ComboItems is the order item's own list, the order
        /// line loses its items too.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // The grid is left empty, header rows included, until the next showOption call.
            dataGridViewOption.Rows.Clear();
            ComboItems.Clear();
            TotalPrice = 0;
            showOptionTotal();
            btnDelete.Enabled = false;

            RefreshOption();

            // Every selection's ID list is emptied so the minimum and maximum checks start from
            // zero.
            for (int i = 0; i < ComboSelectProducts.Count; i++)
            {
                List<int> ids = ComboSelectProducts[i];
                ids.Clear();
            }
        }

        /// <summary>
        /// Deletes the item in the selected grid row. A selection header row carries a
        /// ComboSelection, so the cast throws there and the catch only logs it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewOption.CurrentRow != null && dataGridViewOption.CurrentRow.Selected)
                {
                    SalesOrderItem orderItem = (SalesOrderItem)dataGridViewOption.CurrentRow.Tag;
                    ComboItems.Remove(orderItem);
                    // The ID is removed from the first selection holding it, which for a product
                    // shared by two selections may not be the one whose row was clicked.
                    RemoveComboSelectProduct(orderItem.ProductID);
                    // showOption rebuilds the grid and totals; RefreshOption updates the counts on
                    // the product buttons.
                    showOption();
                    RefreshOption();
                }
           }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Option:btnClear");
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The Close button: it refuses to close while any selection has fewer chosen products than
        /// its MinimumSelection and names that selection, otherwise it closes with OK, which is
        /// also the result a parent form waits for.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ComboSelections.Count; i++)
            {
                if (ComboSelectProducts[i].Count < ComboSelections[i].MinimumSelection )
                {
                    App.POSInfo(string.Format(Language.Get("PleaseSelectAtLeastItemInSelection", "Please select at least {0} item(s) in selection [{1}]. "), ComboSelections[i].MinimumSelection, ComboSelections[i].SelectionName));
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Syncs the buttons with the grid: an item row enables Delete and switches to the
        /// selection it sits under; a header row switches to its own selection. Also called
        /// directly with null arguments after programmatic selection.
        /// </summary>
        private void dataGridViewOption_Click(object sender, EventArgs e)
        {
            if (dataGridViewOption.CurrentRow != null && dataGridViewOption.CurrentRow.Tag != null && dataGridViewOption.CurrentRow.Selected)
            {
                try
                {
                    // The cast throws for a header row, which sends control to the outer catch
                    // below.
                    SalesOrderItem sOItem = (SalesOrderItem)dataGridViewOption.CurrentRow.Tag;
                    btnDelete.Enabled = true;

                    int RowIndex = dataGridViewOption.CurrentRow.Index;
                    // Walks upward from the item row to its header row: for item rows the as-cast
                    // gives null and reading Id throws, which the empty catch swallows so the loop
                    // goes on upward.
                    while (RowIndex-- > 0)
                    {
                        try
                        {
                            ComboSelection selectItem = dataGridViewOption.Rows[RowIndex].Tag as ComboSelection;

                            // Finds the selection button carrying the same selection and clicks it
                            // in code; a button whose Tag was never set makes the lookup throw and
                            // is swallowed by the same catch.
                            foreach (Control ctl in pnlOptionCategory.Controls)
                            {
                                ComboSelection category = ctl.Tag as ComboSelection;
                                if (selectItem.Id == category.Id)
                                {
                                    Category_Click(ctl, e);
                                    break;
                                }
                            }
                            break;
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {
                    try
                    {
                        // Reached for a header row, whose Tag is the selection itself.
                        ComboSelection selectItem = dataGridViewOption.CurrentRow.Tag as ComboSelection;

                        foreach (Control ctl in pnlOptionCategory.Controls)
                        {
                            ComboSelection category = ctl.Tag as ComboSelection;
                            if (selectItem.Id == category.Id)
                            {
                                Category_Click(ctl, e);
                                break;
                            }
                        }
                    }
                    catch
                    {

                    }
                }

            }
            else
            {
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Moves the highlight to the clicked button, records its selection's Id and index, and
        /// shows that selection's first product page.
        /// </summary>
        private void Category_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (CurrentBtnCategory != null)
            {
                CurrentBtnCategory.BackColor = new Color();
                CurrentBtnCategory.ForeColor = Color.Black;
            }

            CurrentBtnCategory = btn;
            CurrentBtnCategory.BackColor = Color.OrangeRed;
            CurrentBtnCategory.ForeColor = Color.White;

            ComboSelection category = (ComboSelection)CurrentBtnCategory.Tag;
            // Kept so BandCategoryToButton can restore the highlight after paging.
            CurrentCtaegroyID = category.Id;
            // The index comes from the list rather than the button position, since buttons are
            // reused across pages.
            CurrentCategoryIndex = ComboSelections.IndexOf(category);

            loadOptionButton();
        }

        /// <summary>
        /// Adds the clicked product to the current selection, unless that selection is full.
        /// </summary>
        private void Option_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            Product product = btn.Tag as Product;
            // Selecting a grid row for the same product re-enters dataGridViewOption_Click, which
            // can switch CurrentCategoryIndex to the selection that row sits under, so the maximum
            // check below uses that selection.
            SetSelectOption(new SalesOrderItem(product));

            // A full selection ignores the click. Example: maximum 2 with 2 IDs already listed
            // returns here.
            if (ComboSelectProducts[CurrentCategoryIndex].Count >= ComboSelections[CurrentCategoryIndex].MaximumSelection )
            {
                return;
            }

            // A category entry: its products are offered through a nested copy of this form built
            // around a one-selection combo.
            if (product.ProductCategoryID == 0)
            {
                #region checking

                // The nested selection copies the current selection's Id, name and limits but
                // lists the products of the category whose Id is the entry's Id.
                ComboSelection selection = new ComboSelection();
                ProductCategory cat = new ProductCategory();
                cat.Id = product.Id;
                selection.Id = ComboSelections[CurrentCategoryIndex].Id;
                selection.SelectionName = ComboSelections[CurrentCategoryIndex].SelectionName;
                selection.MinimumSelection = ComboSelections[CurrentCategoryIndex].MinimumSelection;
                selection.MaximumSelection = ComboSelections[CurrentCategoryIndex].MaximumSelection;
                selection.Items = (new Product()).GetProductsByCategory(cat);
                // This changes the product object held in the current selection's Items list,
                // replacing its ComboSelections with the single nested selection.
                product.FlagIsCombo = true;
                product.ComboSelections.Clear();
                product.ComboSelections.Add(selection);

                SalesOrderItem SOItem = new SalesOrderItem(product);

                SOItem.SalesOrderID = orderItem.SalesOrderID;
                SOItem.RelatedSalesOrder = orderItem.RelatedSalesOrder;
                SOItem.OrderLineNumber = orderItem.RelatedSalesOrder.GetMaxLineNumber();
                SOItem.OrderDate = DateTime.Now;
                SOItem.OrderTime = DateTime.Now;
                SOItem.Quantity = orderItem.Quantity;
                ComboModify modify = new ComboModify(SOItem);
                modify.IsInComboSelection = true;
                // Free slots left in the current selection. Example: maximum 3 with 1 chosen gives
                // 2, so the nested form closes itself once 2 items are picked.
                modify.CurrentComboSelectionItemCount = ComboSelections[CurrentCategoryIndex].MaximumSelection - ComboSelectProducts[CurrentCategoryIndex].Count;
                // If the nested form is not closed with OK nothing is added.
                if (modify.ShowDialog() != DialogResult.OK)
                {
                    modify.Dispose();
                    return;
                }
                // Every item the nested form collected is added here and counted against the
                // current selection.
                ComboItems.AddRange(modify.ComboItems);
                foreach (SalesOrderItem sOitem in modify.ComboItems)
                {
                    ComboSelectProducts[CurrentCategoryIndex].Add(sOitem.ProductID);
                }
                modify.Dispose();
#endregion
            }
            else
            {
                // A plain product becomes one order item tied to the same order, marked as part of
                // a combo and given the combo line's quantity.
                SalesOrderItem SOItem = new SalesOrderItem(product);

                SOItem.SalesOrderID = orderItem.SalesOrderID;
                SOItem.RelatedSalesOrder = orderItem.RelatedSalesOrder;
                SOItem.OrderLineNumber = orderItem.RelatedSalesOrder.GetMaxLineNumber();
                SOItem.Type = ProductType.ProductInCombo;
                SOItem.OrderDate = DateTime.Now;
                SOItem.OrderTime = DateTime.Now;
                SOItem.Quantity = orderItem.Quantity;

                // Flags test: OR-ing in ModifierItem leaves Type unchanged only when that flag is
                // already set.
                if ((product.Type | ProductType.ModifierItem) == product.Type)
                {
                    frmPickModifier pickModifier = new frmPickModifier(product);
                    DialogResult dialogResult = pickModifier.ShowDialog();
                    // Cancelling the modifier picker abandons the whole pick; nothing is added.
                    if (dialogResult != DialogResult.OK)
                    {
                        pickModifier.Dispose();
                        return;
                    }
                    product.SelectedModifierItems = pickModifier.SelectedModifierItems;
                    pickModifier.Dispose();
                    // Each picked modifier becomes its own order item of type ModifierItem,
                    // calculated and attached to the new item, with the same quantity as the combo
                    // line.
                    foreach(Product modifierproduct in product.SelectedModifierItems)
                    {
                        SalesOrderItem modifierItem = new SalesOrderItem((Product)modifierproduct);
                        modifierItem.SalesOrderID = orderItem.SalesOrderID;
                        modifierItem.RelatedSalesOrder = orderItem.RelatedSalesOrder;
                        modifierItem.OrderLineNumber = orderItem.RelatedSalesOrder.GetMaxLineNumber();
                        modifierItem.Type = ProductType.ModifierItem;
                        modifierItem.OrderDate = DateTime.Now;
                        modifierItem.OrderTime = DateTime.Now;
                        modifierItem.Quantity = orderItem.Quantity;
                        modifierItem.CalculateSelf();
                        SOItem.AddModifierItem(modifierItem);
                    }
                }
                // Runs after the modifiers are attached to the new item.
                SOItem.CalculateSelf();
                ComboItems.Add(SOItem);
                ComboSelectProducts[CurrentCategoryIndex].Add(SOItem.ProductID);

                // A nested form closes with OK once its quota of free slots is filled, skipping
                // the redraw.
                if (IsInComboSelection)
                {
                    if (CurrentComboSelectionItemCount == ComboItems.Count)
                    {
                        DialogResult = DialogResult.OK;
                        return;
                    }
                }
    
                RefreshOption();

            }

            // Rebuilds the grid so the new items appear under their selection.
            showOption();

        }

        /// <summary>
        /// Rebuilds the grid: one coloured header row per selection with its chosen count, followed
        /// by a row for each chosen item whose product ID is listed for that selection, and
        /// recomputes TotalPrice from those rows.
        /// </summary>
        private void showOption()
        {
            // Selection i takes colors[i]; the list holds the same nine colours twice, so
            // selections nine apart share a colour.
            Color[] colors = new Color[] { Color.DarkOrange, Color.DarkGreen, Color.DarkBlue, Color.DarkOrchid, Color.DarkRed, Color.DeepPink, Color.DarkSalmon, Color.Chocolate, Color.Brown,
                Color.DarkOrange, Color.DarkGreen, Color.DarkBlue, Color.DarkOrchid, Color.DarkRed, Color.DeepPink, Color.DarkSalmon, Color.Chocolate, Color.Brown};

            dataGridViewOption.Rows.Clear();
            TotalPrice = 0;
            int rowIndex = 0;
            for (int i = 0; i < ComboSelections.Count; i++)
            {
                // rowIndex tracks the row just appended, because header and item rows interleave
                // and the loop index no longer matches row positions.
                dataGridViewOption.Rows.Add(new object[] { ComboSelections[i].SelectionName, ComboSelectProducts[i].Count });
                dataGridViewOption.Rows[rowIndex].Height = 20;
                dataGridViewOption.Rows[rowIndex].DefaultCellStyle.BackColor = colors[i];
                dataGridViewOption.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.White;
                dataGridViewOption.Rows[rowIndex].Tag = ComboSelections[i];
                rowIndex++;
                foreach (SalesOrderItem item in ComboItems)
                {
                    // An item appears under every selection whose ID list holds its product ID, so
                    // items are grouped by ComboSelectProducts, not by the order they were added.
                    if (ComboSelectProducts[i].Contains(item.ProductID))
                    {
                        string sItem = item.ProductName;
                        string sModifier = string.Empty;
                        // Row price is the unit price plus each modifier's SalesAmount. Example:
                        // 2.00 with modifiers at 0.50 and 0.25 shows "Tea(Sugar Ice)" at 2.75 and
                        // adds 2.75 to TotalPrice.
                        decimal itemPrice = item.UnitPrice;
                        foreach (SalesOrderItem modifierItem in item.ModifierItems)
                        {
                            sModifier += modifierItem.ProductName + " ";
                            itemPrice += modifierItem.SalesAmount;
                        }
                        if (!string.IsNullOrEmpty(sModifier))
                        {
                            sItem += "(" + sModifier.Trim() + ")";
                        }
                        dataGridViewOption.Rows.Add(new object[] { sItem, itemPrice.ToString("c2") });
                        dataGridViewOption.Rows[rowIndex].Height = 48;
                        dataGridViewOption.Rows[rowIndex].Tag = item;
                        TotalPrice += itemPrice;
                        rowIndex++;
                    }
                }
            }

            showOptionTotal();

            // Selecting the last row afterwards keeps the Delete button and the shown selection in
            // step with the new grid.
            SetSelectOption();
        }

        /// <summary>
        /// Selects only the last row and makes it current, then runs the grid click handler to
        /// update the Delete button and selection buttons. With fewer than two rows nothing is
        /// selected here.
        /// </summary>
        private void SetSelectOption()
        {
            int rowIndex = dataGridViewOption.Rows.Count - 1;
            if (rowIndex > 0)
            {
                for (int i = 0; i < rowIndex; i++)
                {
                    dataGridViewOption.Rows[i].Selected = false;
                }
                dataGridViewOption.Rows[rowIndex].Selected = true;
                dataGridViewOption.CurrentCell = dataGridViewOption.Rows[rowIndex].Cells[0];
            }

            dataGridViewOption_Click(null, null);
        }

        /// <summary>
        /// Scans rows from the bottom, deselecting item rows for other products and selecting the
        /// first one for the given product, then runs the grid click handler. Header rows make the
        /// cast throw, and the empty catch skips them.
        /// </summary>
        private void SetSelectOption(SalesOrderItem item)
        {
            int rowIndex = dataGridViewOption.Rows.Count;
            if (rowIndex > 0)
            {
                while (rowIndex-- > 0)
                {
                    if (dataGridViewOption.Rows[rowIndex].Tag != null)
                    {
                        try
                        {
                            SalesOrderItem sOItem = (SalesOrderItem)dataGridViewOption.Rows[rowIndex].Tag;
                            if (sOItem.ProductID == item.ProductID)
                            {
                                dataGridViewOption.Rows[rowIndex].Selected = true;
                                dataGridViewOption.CurrentCell = dataGridViewOption.Rows[rowIndex].Cells[0];
                                break;
                            }
                            else
                            { 
                                dataGridViewOption.Rows[rowIndex].Selected = false;
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            dataGridViewOption_Click(null, null);
        }

        /// <summary>
        /// "C2" formats the total as currency in the current culture with two decimals.
        /// </summary>
        private void showOptionTotal()
        {
            this.lblTotal.Text = Language.Get("Total", "Total") + ":" + TotalPrice.ToString("C2");
        }

        /// <summary>
        /// Opens the settings form, reached from a label the designer hides. On OK, InitButton
        /// rereads the layout values and recreates every button, so both panels must be filled
        /// again from the start.
        /// </summary>
        private void lblSetting_Click(object sender, EventArgs e)
        {
            List<OptionCategory> categroys = new List<OptionCategory>();
            FrmItemOptionSetting modify = new FrmItemOptionSetting(RowCount, ColCount, FontSize, InstructionDefault, categroys);
            if (DialogResult.OK == modify.ShowDialog())
            {
                InitButton();
                CurrentOptionIndex = 0;
                BandOptionToButton();
                CurrentCategoryIndex = 0;
                BandCategoryToButton();
            }
            modify.Dispose();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        /// Creates the grid on the left, the selection and product button panels with their paging
        /// buttons, and the Clear, Delete and Close buttons, and wires their Click handlers and the
        /// form's Load handler; both button panels start empty until InitButton fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTableAndItemName = new System.Windows.Forms.Label();
            this.gpOptionCategory = new System.Windows.Forms.GroupBox();
            this.pnlOptionCategory = new System.Windows.Forms.Panel();
            this.btnDownForCategory = new System.Windows.Forms.Button();
            this.btnUpForCategory = new System.Windows.Forms.Button();
            this.gpOption = new System.Windows.Forms.GroupBox();
            this.pnlOption = new System.Windows.Forms.Panel();
            this.btnDownForOption = new System.Windows.Forms.Button();
            this.btnUpForOption = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dataGridViewOption = new System.Windows.Forms.DataGridView();
            this.OptionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblSetting = new System.Windows.Forms.Label();
            this.gpOptionCategory.SuspendLayout();
            this.gpOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOption)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTableAndItemName
            // 
            this.lblTableAndItemName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTableAndItemName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTableAndItemName.Location = new System.Drawing.Point(383, 17);
            this.lblTableAndItemName.Name = "lblTableAndItemName";
            this.lblTableAndItemName.Size = new System.Drawing.Size(314, 33);
            this.lblTableAndItemName.TabIndex = 103;
            this.lblTableAndItemName.Text = "Table and Item Name";
            this.lblTableAndItemName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gpOptionCategory
            // 
            this.gpOptionCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gpOptionCategory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOptionCategory.Controls.Add(this.pnlOptionCategory);
            this.gpOptionCategory.ForeColor = System.Drawing.Color.SteelBlue;
            this.gpOptionCategory.Location = new System.Drawing.Point(342, 80);
            this.gpOptionCategory.Name = "gpOptionCategory";
            this.gpOptionCategory.Size = new System.Drawing.Size(188, 503);
            this.gpOptionCategory.TabIndex = 105;
            this.gpOptionCategory.TabStop = false;
            this.gpOptionCategory.Text = "ComboSelection";
            // 
            // pnlOptionCategory
            // 
            this.pnlOptionCategory.Location = new System.Drawing.Point(3, 20);
            this.pnlOptionCategory.Name = "pnlOptionCategory";
            this.pnlOptionCategory.Size = new System.Drawing.Size(182, 479);
            this.pnlOptionCategory.TabIndex = 57;
            // 
            // btnDownForCategory
            // 
            this.btnDownForCategory.AllowDrop = true;
            this.btnDownForCategory.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDownForCategory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDownForCategory.Enabled = false;
            this.btnDownForCategory.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnDownForCategory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDownForCategory.Location = new System.Drawing.Point(438, 587);
            this.btnDownForCategory.Name = "btnDownForCategory";
            this.btnDownForCategory.Size = new System.Drawing.Size(90, 60);
            this.btnDownForCategory.TabIndex = 56;
            this.btnDownForCategory.Text = ">>";
            this.btnDownForCategory.UseVisualStyleBackColor = true;
            this.btnDownForCategory.Click += new System.EventHandler(this.btnDownForCategory_Click);
            // 
            // btnUpForCategory
            // 
            this.btnUpForCategory.AllowDrop = true;
            this.btnUpForCategory.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnUpForCategory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpForCategory.Enabled = false;
            this.btnUpForCategory.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnUpForCategory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpForCategory.Location = new System.Drawing.Point(344, 587);
            this.btnUpForCategory.Name = "btnUpForCategory";
            this.btnUpForCategory.Size = new System.Drawing.Size(90, 60);
            this.btnUpForCategory.TabIndex = 55;
            this.btnUpForCategory.Text = "<<";
            this.btnUpForCategory.UseVisualStyleBackColor = true;
            this.btnUpForCategory.Click += new System.EventHandler(this.btnUpForCategory_Click);
            // 
            // gpOption
            // 
            this.gpOption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpOption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpOption.Controls.Add(this.pnlOption);
            this.gpOption.ForeColor = System.Drawing.Color.SteelBlue;
            this.gpOption.Location = new System.Drawing.Point(535, 79);
            this.gpOption.Name = "gpOption";
            this.gpOption.Size = new System.Drawing.Size(471, 503);
            this.gpOption.TabIndex = 105;
            this.gpOption.TabStop = false;
            this.gpOption.Text = "Items";
            // 
            // pnlOption
            // 
            this.pnlOption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOption.Location = new System.Drawing.Point(5, 20);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(463, 480);
            this.pnlOption.TabIndex = 57;
            // 
            // btnDownForOption
            // 
            this.btnDownForOption.AllowDrop = true;
            this.btnDownForOption.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDownForOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDownForOption.Enabled = false;
            this.btnDownForOption.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnDownForOption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDownForOption.Location = new System.Drawing.Point(772, 584);
            this.btnDownForOption.Name = "btnDownForOption";
            this.btnDownForOption.Size = new System.Drawing.Size(90, 60);
            this.btnDownForOption.TabIndex = 56;
            this.btnDownForOption.Text = ">>";
            this.btnDownForOption.UseVisualStyleBackColor = true;
            this.btnDownForOption.Click += new System.EventHandler(this.btnDownForOption_Click);
            // 
            // btnUpForOption
            // 
            this.btnUpForOption.AllowDrop = true;
            this.btnUpForOption.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnUpForOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpForOption.Enabled = false;
            this.btnUpForOption.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpForOption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpForOption.Location = new System.Drawing.Point(676, 585);
            this.btnUpForOption.Name = "btnUpForOption";
            this.btnUpForOption.Size = new System.Drawing.Size(90, 60);
            this.btnUpForOption.TabIndex = 55;
            this.btnUpForOption.Text = "<<";
            this.btnUpForOption.UseVisualStyleBackColor = true;
            this.btnUpForOption.Click += new System.EventHandler(this.btnUpForOption_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(897, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 60);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnClear.Location = new System.Drawing.Point(66, 32);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(90, 50);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Clear All";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("宋体", 11.5F, System.Drawing.FontStyle.Bold);
            this.btnDelete.Location = new System.Drawing.Point(197, 32);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 50);
            this.btnDelete.TabIndex = 111;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // dataGridViewOption
            // 
            this.dataGridViewOption.AllowUserToAddRows = false;
            this.dataGridViewOption.AllowUserToDeleteRows = false;
            this.dataGridViewOption.AllowUserToResizeColumns = false;
            this.dataGridViewOption.AllowUserToResizeRows = false;
            this.dataGridViewOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridViewOption.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewOption.CausesValidation = false;
            this.dataGridViewOption.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewOption.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OptionName,
            this.Price});
            this.dataGridViewOption.EnableHeadersVisualStyles = false;
            this.dataGridViewOption.Location = new System.Drawing.Point(12, 84);
            this.dataGridViewOption.Name = "dataGridViewOption";
            this.dataGridViewOption.RowHeadersVisible = false;
            this.dataGridViewOption.RowTemplate.Height = 23;
            this.dataGridViewOption.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewOption.Size = new System.Drawing.Size(323, 499);
            this.dataGridViewOption.TabIndex = 115;
            // 
            // OptionName
            // 
            this.OptionName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.OptionName.HeaderText = "Item Name";
            this.OptionName.Name = "OptionName";
            this.OptionName.ReadOnly = true;
            // 
            // Price
            // 
            this.Price.HeaderText = "Price";
            this.Price.Name = "Price";
            this.Price.ReadOnly = true;
            this.Price.Width = 68;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotal.Location = new System.Drawing.Point(12, 593);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(318, 33);
            this.lblTotal.TabIndex = 117;
            this.lblTotal.Text = "Total:{0}";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSetting
            // 
            this.lblSetting.AutoSize = true;
            this.lblSetting.BackColor = System.Drawing.Color.LightGray;
            this.lblSetting.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSetting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSetting.Location = new System.Drawing.Point(4, 4);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(105, 14);
            this.lblSetting.TabIndex = 118;
            this.lblSetting.Text = "Option Setting";
            this.lblSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSetting.Visible = false;
            this.lblSetting.Click += new System.EventHandler(this.lblSetting_Click);
            // 
            // ComboModify
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.ClientSize = new System.Drawing.Size(1018, 659);
            this.ControlBox = false;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblSetting);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.dataGridViewOption);
            this.Controls.Add(this.btnDownForCategory);
            this.Controls.Add(this.btnDownForOption);
            this.Controls.Add(this.btnUpForCategory);
            this.Controls.Add(this.btnUpForOption);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gpOption);
            this.Controls.Add(this.gpOptionCategory);
            this.Controls.Add(this.lblTableAndItemName);
            this.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ComboModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmItemOption_Load);
            this.gpOptionCategory.ResumeLayout(false);
            this.gpOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOption)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
