/*
 * A dialog that walks the user through each combo selection of a product, showing that selection's
 * items as paged buttons and keeping one list of picks per selection. A click on an item button
 * toggles it in the active list. Items with category ID 0 open a nested instance of this form, and
 * items whose Type has the 4 bit open a modifier picker. In Counter dispatch mode those clicks
 * call SaveSoldOut instead of adding. OK checks the current selection against its minimum and
 * maximum, then advances, and closes with OK after the last one. A nested instance writes into its
 * parent's array, and callers read ComboProduct and SelectedProducts only once DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
	public class frmComboProduct : Form
	{
		/// <summary>
		/// Layout-only setup shared by both public constructors; the list view shows plain rows and
		/// the item panel takes the list view's height.
		/// </summary>
		private frmComboProduct() {
			InitializeComponent();

            BELVANIA.Language.Set(this);
            listViewProduct.View = View.List;
            listViewProduct.GridLines = true;
            pnlComboSelectionItems.Height = listViewProduct.Height;
        }

		/// <summary>
		/// The per-selection array is created only when the product has at least one combo
		/// selection; with zero selections it stays null unless the three-argument constructor
		/// supplies one.
		/// </summary>
		public frmComboProduct(Product comboProduct)
			: this() {
			this.comboProduct = comboProduct;
			this.comboSelectionCount = comboProduct.ComboSelections.Count;
			if (comboSelectionCount != 0) {
				createSelectedProductList();
			}
		}

        /// <summary>
        /// Runs the constructor above, then replaces its freshly built array with the caller's
        /// array so picks made here land in the parent's lists. NonCombo makes selection and
        /// display use the slot at index, the parent's current selection, rather than this form's
        /// own currentComboSelectionIndex.
        /// </summary>
        public frmComboProduct(Product comboProduct, int index, List<Product>[] selectedProducts) : this(comboProduct) {
            this.selectedProductList = selectedProducts;
            NonCombo = true;
            ComboIndex = index;
        }

		/// <summary>
		/// Returns null unless the dialog closed with OK.
		/// </summary>
		public Product ComboProduct {
			get {
				if (this.DialogResult == DialogResult.OK)
					return comboProduct;
				else return null;
			}
		}

		/// <summary>
		/// Flattens all picks through GetProducts, or null when the dialog was not confirmed.
		/// </summary>
		public List<Product> SelectedProducts {
			get {
				if (this.DialogResult == DialogResult.OK) {
					return GetProducts();
				} else return null;
			}
		}

        /// <summary>
        /// Slot in the shared array used when NonCombo is true; -1 until the nested constructor
        /// sets it.
        /// </summary>
        int ComboIndex = -1;
        bool NonCombo = false;

        /// <summary>
        /// Items of SelectedProductLists come first, then each per-selection list in array order;
        /// for lists [A] and [B, B] the result is A, B, B.
        /// </summary>
        private List<Product> GetProducts() {
            List<Product> p = new List<Product>();
            p.AddRange(this.SelectedProductLists);
            foreach (List<Product> list in this.selectedProductList) {
                p.AddRange(list);
            }
            return p;
        }

        // Events Handlers

        private void btnOK_Click(object sender, EventArgs e) {
            BtnOk();
		}

		/// <summary>
		/// DialogResult is set before Dispose so the value is already in place when the form is
		/// torn down.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Dispose();
		}
		
		// Private Methods
		private void createSelectedProductList() {
			// One empty list per combo selection, indexed like comboProduct.ComboSelections.
			selectedProductList = new List<Product>[comboSelectionCount];
			for (int i = 0; i < comboSelectionCount; i++) {
				selectedProductList[i] = new List<Product>();
			}
		}

		/// <summary>
		/// Checks selections in order and stops at the first whose pick count lies outside its
		/// minimum and maximum. It shows the error, switches to that selection at page 0, rebuilds
		/// its buttons and returns false. An exception for one selection is logged and the loop
		/// moves on, so that selection counts as passing.
		/// </summary>
		private bool validateInput() {

            this.lblErrMsg.Text = string.Empty;
			for (int i = 0; i < comboSelectionCount; i++) {
				try {
					int minSelect = comboProduct.ComboSelections[i].MinimumSelection;
					int maxSelect = comboProduct.ComboSelections[i].MaximumSelection;
					int currentSelectionCount = 0;
                    // When the array has fewer slots than selections, the count of the current
                    // selection's slot is used instead.
                    if (selectedProductList.Length > i) currentSelectionCount = selectedProductList[i].Count;
                    else currentSelectionCount = selectedProductList[this.currentComboSelectionIndex].Count;

                    if (currentSelectionCount < minSelect || currentSelectionCount > maxSelect) {
						this.lblErrMsg.Text = BELVANIA.Language.Get("PleaseSelectAtLeastOneItemInBelowSelection", BELVANIA.Properties.Resources.PleaseSelectAtLeastOneItemInBelowSelection) + comboProduct.ComboSelections[i].SelectionName + "].";
                        this.currentComboSelectionIndex = i;
                        currentComboSelectionPageIndex = 0;
                        currentComboSelectionPageCount = 1;
                        loadSelectionItems(this.currentComboSelectionIndex);
						return false;
					}
				} catch (Exception ex) {
					Utility.WriteErrorLog(ex.Message + Convert.ToInt32(i) + ":" + selectedProductList.Length,
						"ComboSelection.validateInput");
				}

			}

            return true;
		}

		/// <summary>
		/// Shows the first selection's items on open; + and Qty stay disabled until
		/// getSelectedProductCount finds something picked.
		/// </summary>
		private void frmComboProduct_Load(object sender, EventArgs e) {
			decorateButtons();
			this.lblErrMsg.Text = string.Empty;
			this.lblSelectedCount.Text = string.Empty;
            loadSelectionItems(currentComboSelectionIndex);
            this.btnAddone.Enabled = false;
            this.btnQtyTop.Enabled = false;
        }

		private void decorateButtons() {
		}

		/// <summary>
		/// Empty title for a product not flagged as a combo; the bare product name when there are
		/// no selections, otherwise "name - selection name".
		/// </summary>
		private string getTitle(Product comboProduct, ComboSelection cs) {
			if (!comboProduct.FlagIsCombo) return string.Empty;
			if (comboSelectionCount == 0)
				return comboProduct.Name;
			else
				return comboProduct.Name + " - " + cs.SelectionName;
		}

		#region load Items to Screen

        /// <summary>
        /// Rebuilds one hidden button for every item of the current selection across all pages and
        /// works out the grid size. With the designer panel of 687 by 188, span 3 and PageCol 6:
        /// width1 is 687-18=669, so width is 111; pR is (188-20)/63=2 rows, so PageSize is 12; 30
        /// items give 3 pages.
        /// </summary>
        void loadProductButton()
        {
            int count = comboProduct.ComboSelections[currentComboSelectionIndex].Items.Count;
            int currentPageButtonCount = count;
            int width1 = pnlComboSelectionItems.Width - span*PageCol;
            int pR = (pnlComboSelectionItems.Height-20) / (height+span);
            width = width1 / PageCol;
            PageSize = PageCol * pR;
            currentComboSelectionPageCount = (int)Math.Ceiling(((double)count / (double)PageSize));
            // Each button carries its own Font created below, so the font is disposed along with
            // its button.
            foreach (Button oldButton in selectionItemButtons)
            {
                Font oldFont = oldButton.Font;
                oldButton.Dispose();
                oldFont.Dispose();
            }
            selectionItemButtons.Clear();
            this.pnlComboSelectionItems.Controls.Clear();
            for (int i = 0; i < currentPageButtonCount; i++)
            {
                Product product = comboProduct.ComboSelections[currentComboSelectionIndex].Items[i];
                Button selectionItemButton = new Button();
                selectionItemButton.Height = height;
                selectionItemButton.Width = width;
                selectionItemButton.Tag = product;
                selectionItemButton.Text = product.Name;
                selectionItemButton.Enabled = true;
                // Buttons start hidden; loadSelectionItems shows and positions only the current
                // page.
                selectionItemButton.Visible = false;
                selectionItemButton.BackColor = unSelectedBackcolor;
                selectionItemButton.Font = new Font(selectionItemButton.Font.FontFamily, 12F);
                BELVANIA.App.DecorateButton(selectionItemButton);
                this.pnlComboSelectionItems.Controls.Add(selectionItemButton);
                selectionItemButtons.Add(selectionItemButton);
                selectionItemButton.Click += new EventHandler(selectionItemButton_Click);
            }
        }

        /// <summary>
        /// Always rebuilds buttons for currentComboSelectionIndex, whatever the argument; the
        /// argument only chooses the title and colour. It falls back to the current index when the
        /// argument is out of range and returns early if both are.
        /// </summary>
        void loadSelectionItems(int comboSelectionIndex) {
            SoldOut = new Product().GetSlodOut();
            loadProductButton();
            ComboSelection comboSelection = null;
            if (comboSelectionIndex < comboProduct.ComboSelections.Count) {
                comboSelection = comboProduct.ComboSelections[comboSelectionIndex];
            } else if (currentComboSelectionIndex < comboProduct.ComboSelections.Count) {
                comboSelection = comboProduct.ComboSelections[currentComboSelectionIndex];
            } else {
                return;
            }

            lblTitle.Text = getTitle(comboProduct, comboSelection);
            // The title is recoloured only for indexes below 10; higher indexes keep the previous
            // colours.
            Color[] c = { Color.DarkOrange, Color.DarkGreen, Color.DarkBlue, Color.DarkOrchid, Color.DarkRed, Color.DeepPink, Color.DarkSalmon, Color.Chocolate, Color.Brown,
                            Color.DarkOrange, Color.DarkGreen, Color.DarkBlue, Color.DarkOrchid, Color.DarkRed, Color.DeepPink, Color.DarkSalmon, Color.Chocolate, Color.Brown };
            if (comboSelectionIndex < 10) {
                lblTitle.BackColor = c[comboSelectionIndex];
                lblTitle.ForeColor = Color.White;
            }

            // Visible window of buttons for the current page, e.g. 30 buttons, PageSize 12 and
            // page 2 gives first 24 and last clipped from 36 to 30. A page start past the end is
            // pulled back to the last full page and then floored at 0, so 10 buttons at page 1
            // gives 10-12=-2, then 0.
            int first = currentComboSelectionPageIndex * PageSize;
            if (first > this.selectionItemButtons.Count) first = this.selectionItemButtons.Count - this.PageSize;
            if (first < 0) first = 0;
            int last = first + PageSize;
            if (last > this.selectionItemButtons.Count) last = this.selectionItemButtons.Count;

            int sw = pnlComboSelectionItems.Width - span * 4;
            int sl = span;
            int st = span;
            int cnt = 0;
            // Fills the grid row by row: each button moves right by width plus span, and after
            // PageCol buttons the left edge resets and the top moves down one row.
            for (int i = first; i < last; i++) {
                Button bt = this.selectionItemButtons[i];
                displaySelectedProduct(comboSelectionIndex, bt);
                BELVANIA.App.SetSoldOut(bt, SoldOut, (Product)bt.Tag);
                bt.Visible = true;
                bt.Top = st;
                bt.Left = sl;
                sl += width + span;
                if (++cnt < PageCol) continue;
                cnt = 0;
                sl = span;
                st += height + span;
            }
            getSelectedProductCount();
        }

        /// <summary>
        /// Counts how often this product's Id occurs in the active list, NonCombo choosing
        /// ComboIndex. A count of 2 shows "(2) name" on a yellow button, and zero restores the
        /// plain name and lavender.
        /// </summary>
        void displaySelectedProduct(int comboSelectionIndex, Button btn) {
            int count = 0;
            Product product = (Product)btn.Tag;
            int index = NonCombo ? this.ComboIndex : currentComboSelectionIndex;

            foreach (Product p in selectedProductList[index]) {
                if (p.Id == product.Id) {
                    count++;
                }
            }

            if (count > 0) {
                btn.Text = string.Format("({0}) {1}", count, product.Name);
                btn.BackColor = selectedBackcolor;
            } else {
                btn.Text = product.Name;
                btn.BackColor = unSelectedBackcolor;
            }
        }
		#endregion

		/// <summary>
		/// The page index only moves when a previous page exists.
		/// </summary>
		private void btnPageUp_Click(object sender, EventArgs e) {
			if (currentComboSelectionPageIndex > 0)
			{
				currentComboSelectionPageIndex--;
				loadSelectionItems(currentComboSelectionIndex);
				setPageButtonStatus();
			}
		}

		/// <summary>
		/// Stops at the last page computed by loadProductButton.
		/// </summary>
		private void btnPageDown_Click(object sender, EventArgs e) {
			if (currentComboSelectionPageIndex < currentComboSelectionPageCount - 1)
			{
				currentComboSelectionPageIndex++;
				loadSelectionItems(currentComboSelectionIndex);
				setPageButtonStatus();
			}
		}

		/// <summary>
		/// With a single page both paging buttons end up disabled. Back is enabled only from the
		/// second selection up to the last one.
		/// </summary>
		private void setPageButtonStatus() {
			btnPageUp.Enabled = true;
			btnPageDown.Enabled = true;
			if (currentComboSelectionPageIndex == 0) {
				btnPageUp.Enabled = false;
			}
			if (currentComboSelectionPageIndex == currentComboSelectionPageCount - 1) {
				btnPageDown.Enabled = false;
			}
			if (currentComboSelectionPageIndex > 0 && currentComboSelectionPageIndex < currentComboSelectionPageCount - 1) {
				btnPageUp.Enabled = true;
				btnPageDown.Enabled = true;
			}

			if (currentComboSelectionIndex < 1 || currentComboSelectionIndex > comboSelectionCount - 1) {
				this.btnBack.Enabled = false;
			} else {
				this.btnBack.Enabled = true;
			}
			setPageUpDownButtonBackImage();
		}

		private void setPageUpDownButtonBackImage() {
		}

		/// <summary>
		/// Advances through selections or closes the dialog.
		/// </summary>
		private void BtnOk() {
            // non combo
            if (this.comboProduct.ProductCategoryID == 0) {

                this.validateInput();
                this.DialogResult = DialogResult.OK;
                return;

            }

            // Before the last selection, Counter mode advances with no range check, while other
            // modes first require the current pick count to lie between minimum and maximum.
            if (this.currentComboSelectionIndex < this.comboSelectionCount - 1) {
                if (App.OrderDispatchMode == DispatchMode.Counter) {
                    // Each forward step after a Back consumes one pending back step, so
                    // auto-advance on reaching the maximum resumes once the user is past where
                    // they stepped back.
                    if (this.backcount > 0) this.backcount--;
                    this.currentComboSelectionIndex++;
                    loadSelectionItems(this.currentComboSelectionIndex);
                } else {

                    int minSelect = this.comboProduct.ComboSelections[this.currentComboSelectionIndex].MinimumSelection;
                    int maxSelect = this.comboProduct.ComboSelections[this.currentComboSelectionIndex].MaximumSelection;
                    int currentSelectionCount = this.selectedProductList[this.currentComboSelectionIndex].Count;
                    if (currentSelectionCount < minSelect || currentSelectionCount > maxSelect) {
                        this.lblErrMsg.Text = BELVANIA.Language.Get("PleaseSelectAtLeastOneItemInBelowSelection", BELVANIA.Properties.Resources.PleaseSelectAtLeastOneItemInBelowSelection) + this.comboProduct.ComboSelections[this.currentComboSelectionIndex].SelectionName + "].";
                        loadSelectionItems(this.currentComboSelectionIndex);
                        return;
                    }
                    if (this.backcount > 0) this.backcount--;
                    this.currentComboSelectionIndex++;
                    loadSelectionItems(this.currentComboSelectionIndex);
                }
			} else {
                // On the last selection every selection is checked; Counter mode closes with OK
                // even if a check fails.
                if (validateInput() || App.OrderDispatchMode == DispatchMode.Counter) {
                    this.DialogResult = DialogResult.OK;
                }
			}
		}

        /// <summary>
        /// Shows "[picked/max]" for the active list and enables + and Qty only when the maximum
        /// exceeds 1 and something is picked, then refreshes the list view.
        /// </summary>
        void getSelectedProductCount() {
            int maxSelect = this.comboProduct.ComboSelections[this.currentComboSelectionIndex].MaximumSelection;
            int currentSelectionCount = NonCombo ? this.selectedProductList[this.ComboIndex].Count : this.selectedProductList[this.currentComboSelectionIndex].Count;
            this.lblSelectedCount.Text = string.Format("[{0}/{1}]", currentSelectionCount, maxSelect);
            if (maxSelect > 1 && currentSelectionCount > 0) {
                this.btnAddone.Enabled = true;
                this.btnQtyTop.Enabled = true;
            } else {
                this.btnAddone.Enabled = false;
                this.btnQtyTop.Enabled = false;
            }
            this.ShowProductList();
        }

        /// <summary>
        /// Each picked product is listed with its chosen modifiers under it, indented with "  *".
        /// </summary>
        void ShowProductList() {
            this.listViewProduct.Items.Clear();
            List<Product> products = GetProducts();
            foreach(Product p in products) {
                this.listViewProduct.Items.Add(p.Name);
                foreach(Product m in p.SelectedModifierItems) {
                    this.listViewProduct.Items.Add("  *" + m.Name);
                }
            }
        }

        /// <summary>
        /// The last clicked button is remembered because + and Qty act on it.
        /// </summary>
        private void selectionItemButton_Click(object sender, EventArgs e) {
            Button button = sender as Button;
            LastBtn = button;
            selectionItem(LastBtn);
        }

        /// <summary>
        /// Handles one click on an item button, adding, removing or redirecting as the product type
        /// and dispatch mode require.
        /// </summary>
        void selectionItem(Button btn) {
			Product product = btn.Tag as Product;
            int index = NonCombo ? this.ComboIndex : currentComboSelectionIndex;

			if (product != null) {
				// A product already in the list is removed by a plain click, so clicks toggle.
				// IsAdd forces another copy to be added instead.
				int idx = selectedProductList[index].IndexOf(product);
				if (idx == -1 || IsAdd) {
					// Category ID 0 is handled as a nested combo. In Counter mode an Id already in
					// the sold-out list, or a confirmed prompt, calls SaveSoldOut and returns;
					// declining the prompt falls through to the nested dialog.
					if (product.ProductCategoryID == 0) {
                        BELVANIA.Business.ComboSelection cs;
                        BELVANIA.Business.ProductCategory pc;
                        frmComboProduct f;

                        if (App.OrderDispatchMode == DispatchMode.Counter) {
                            List<int> productIDs = new Product().GetSlodOut();
                            if (productIDs.Contains(product.Id)) {
                                App.AppPos.SaveSoldOut(product.Id, App.CurrentUser.Id);
                                this.loadSelectionItems(index);
                                return;
                            }

                            if (App.POSConfirm(BELVANIA.Language.Get("ThisIsAComboProductDoYouWantToSetItAsSoldOut", "This is a Combo product. Do you want to set it as SoldOut?"))) {
                                App.AppPos.SaveSoldOut(product.Id, App.CurrentUser.Id);
                                this.loadSelectionItems(index);
                                return;
                            }

                        }

                        // The nested selection copies the current selection's minimum, maximum and
                        // Id, and its items are the products of the category whose Id equals this
                        // product's Id.
                        cs = new ComboSelection();
                        pc = new ProductCategory();
                        pc.Id = product.Id;
                        cs.MinimumSelection = this.comboProduct.ComboSelections[this.currentComboSelectionIndex].MinimumSelection;
                        cs.MaximumSelection = this.comboProduct.ComboSelections[this.currentComboSelectionIndex].MaximumSelection;
                        cs.Id = this.comboProduct.ComboSelections[this.currentComboSelectionIndex].Id;
                        cs.Items = new Product().GetProductsByCategory(pc);
                        product.FlagIsCombo = true;
                        product.ComboSelections.Add(cs);
                        // The nested dialog gets the shared array and the current index, so its
                        // picks go straight into this form's current slot; Cancel there returns
                        // without further changes here.
                        f = new frmComboProduct(product, this.currentComboSelectionIndex, this.selectedProductList);
                        if (f.ShowDialog() != DialogResult.OK) {
                            f.Dispose();
                            return;
                        }

                        f.Dispose();
                    } else {
						// Tests whether the 4 bit of Type is set: Type 5 gives 5|4=5, a match,
						// while Type 1 gives 5, no match.
						if (((int)product.Type | 4) == (int)product.Type) {

                            if (App.OrderDispatchMode == DispatchMode.Counter) {
                                List<int> productIDs = new Product().GetSlodOut();
                                if (productIDs.Contains(product.Id)) {
                                    App.AppPos.SaveSoldOut(product.Id, App.CurrentUser.Id);
                                    this.loadSelectionItems(index);
                                    return;
                                }

                                if (App.POSConfirm(BELVANIA.Language.Get("ThisIsAModifierProductDoYouWantToSetItAsSoldOut", "This is a Modifier product. Do you want to set it as SoldOut?"))) {
                                    App.AppPos.SaveSoldOut(product.Id, App.CurrentUser.Id);
                                    this.loadSelectionItems(index);
                                    return;
                                }

                            }

                            frmPickModifier f = new frmPickModifier(product);
                            if (f.ShowDialog() == DialogResult.OK) {
                                product.SelectedModifierItems = f.SelectedModifierItems;
                                // In Counter mode, choosing fewer modifiers than the product has
                                // groups returns without saving anything.
                                if (App.OrderDispatchMode == DispatchMode.Counter && product.ModifierGroups.Count > product.SelectedModifierItems.Count) {
                                    f.Dispose();
                                    return;
                                }
                            } else {
                                f.Dispose();
                                return;
                            }
                            f.Dispose();
                            // Outside Counter mode the product, now carrying its modifiers, is
                            // added to the active list; in Counter mode the buttons are only
                            // reloaded.
                            if (App.OrderDispatchMode != DispatchMode.Counter) {
                                selectedProductList[index].Add(product);
                            } else {
                                this.loadSelectionItems(this.currentComboSelectionIndex);
                            }
                        } else {
                            // A plain product is added outside Counter mode; in Counter mode the
                            // click calls SaveSoldOut for it instead.
                            if (App.OrderDispatchMode != DispatchMode.Counter) {
                                selectedProductList[index].Add(product);
                            } else {
                                App.AppPos.SaveSoldOut(product.Id, App.CurrentUser.Id);
                                this.loadSelectionItems(this.currentComboSelectionIndex);
                            }
                        }
                    }
				} else {
					selectedProductList[index].RemoveAt(idx);
				}


				// Reaching the maximum with no pending back steps, outside Counter mode, confirms
				// and moves on automatically. Going above the maximum removes the entry just
				// added, so with a maximum of 2 a third + is undone.
				int maxSelect = comboProduct.ComboSelections[currentComboSelectionIndex].MaximumSelection;
				int currentSelectionCount = selectedProductList[index].Count;
                if (currentSelectionCount == maxSelect && backcount == 0 && App.OrderDispatchMode != DispatchMode.Counter) {
                    BtnOk();
                } else if (currentSelectionCount > maxSelect) {
					selectedProductList[index].RemoveAt(selectedProductList[index].Count - 1);
				}
			}
			// Refreshes the counter label and the clicked button's text and colour.
			getSelectedProductCount();
			displaySelectedProduct(index, btn);
		}

		/// <summary>
		/// Stepping back records a pending back step; from the first selection Back cancels the
		/// dialog.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e) {
			if (currentComboSelectionIndex > 0 && currentComboSelectionIndex < comboSelectionCount) {
				backcount++;
				currentComboSelectionIndex--;
				loadSelectionItems(currentComboSelectionIndex);
			} else {
                this.btnCancelTop_Click(null, null);
			}
			
		}

        private void lblSelectedCount_Click(object sender, EventArgs e)
        {

        }

        private void btnOKtop_Click(object sender, EventArgs e)
        {
            BtnOk();

        }

        private void btnBacktop_Click(object sender, EventArgs e)
        {
            btnBack_Click(sender, e);

        }

        private void btnCancelTop_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();
        }

        /// <summary>
        /// Sets how many copies of the last clicked product are picked. With a maximum of 5, 2
        /// other picks and 1 copy, the quantity dialog gets a limit of 3 and a current value of 1.
        /// Choosing 3 makes two forced additions; choosing 0 makes one plain click, which removes
        /// one copy. Each call goes through selectionItem, so modifier or nested dialogs and
        /// auto-advance can occur on every step.
        /// </summary>
        private void btnQtyTop_Click(object sender, EventArgs e)
        {
            if (LastBtn != null)
            {
                int maxSelect = this.comboProduct.ComboSelections[this.currentComboSelectionIndex].MaximumSelection;
                int index = NonCombo ? this.ComboIndex : currentComboSelectionIndex;
                int count = 0;
                Product product = LastBtn.Tag as Product;
                int oc = 0;
                for (int i = 0; i < this.selectedProductList[index].Count; i++)
                {
                    if (this.selectedProductList[index][i].Id == product.Id)
                    {
                        count++;
                    }
                    else
                    {
                        oc++;
                    }

                }
                FrmComboSize f = new FrmComboSize(LastBtn.Text,maxSelect-oc,count);
                if (f.ShowDialog() == DialogResult.Cancel)
                {
                    f.Dispose();
                    return;
                }
                int number = f.Number;
                f.Dispose();
                if (number > count)
                {
                    int maxc = number - count;
                    this.IsAdd = true;
                    while (maxc-- > 0)
                    {
                        this.selectionItem(LastBtn);
                    }
                    this.IsAdd = false;
                }
                else
                {
                    int minc = count - number;
                    while (minc-- > 0)
                    {
                        this.selectionItem(LastBtn);
                    }
                }
            }
        }
        /// <summary>
        /// While true, selectionItem adds even when the product is already picked.
        /// </summary>
        bool IsAdd = false;
        private void btnAddone_Click(object sender, EventArgs e)
        {
            if (LastBtn != null)
            {
                this.IsAdd = true;
                this.selectionItem(LastBtn);
                this.IsAdd = false;
            }
        }

        /// <summary>
        /// Sold-out product Ids, reloaded on every loadSelectionItems call and used to mark
        /// buttons.
        /// </summary>
        private List<int> SoldOut = new List<int>();
        private static Color unSelectedBackcolor = Color.FromName("Lavender");
		private static Color selectedBackcolor = Color.Yellow;

		#region private variables

		/// <summary>
		/// One pick list per combo selection, possibly shared with a nested instance of this form.
		/// </summary>
		private List<Product>[] selectedProductList;
        /// <summary>
        /// Its items come first in GetProducts.
        /// </summary>
        private List<Product> SelectedProductLists = new List<Product>();
		private Product comboProduct = null;
		private int currentComboSelectionIndex = 0;
		private int comboSelectionCount = 1;
		private int currentComboSelectionPageIndex = 0;
		private int currentComboSelectionPageCount = 1;

        /// <summary>
        /// Starting value only; loadProductButton recomputes PageSize and width from the panel
        /// size.
        /// </summary>
        private int PageSize = 66;
        private int PageCol = 6;
		private int height = 60;
        private int width = 0;
        private int span = 3;

        private List<Button> selectionItemButtons = new List<Button>();
        /// <summary>
        /// Number of Back steps not yet walked forward again; while above 0, reaching a selection's
        /// maximum does not auto-advance.
        /// </summary>
        private int backcount = 0;
        Button LastBtn = null;


        #endregion

        private Button btnOK;
		private Button btnCancel;
		private Button btnPageUp;
		private Button btnPageDown;
		private Label lblErrMsg;
		private Label lblTitle;
		private Panel pnlComboSelectionItems;
		private Label lblSelectedCount;
		private Button btnBack;
		private ListView listViewProduct;
		private Button btnBacktop;
		private Button btnCancelTop;
        private Button btnOKtop;
        private Button btnQtyTop;
        private Button btnAddone;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Releases the designer container's components along with the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The form opens maximized, and anchors stretch the item panel and list
		/// view while the buttons stay pinned to their edges.
		/// </summary>
		private void InitializeComponent() {
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlComboSelectionItems = new System.Windows.Forms.Panel();
            this.lblSelectedCount = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnPageUp = new System.Windows.Forms.Button();
            this.btnPageDown = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.listViewProduct = new System.Windows.Forms.ListView();
            this.btnBacktop = new System.Windows.Forms.Button();
            this.btnCancelTop = new System.Windows.Forms.Button();
            this.btnOKtop = new System.Windows.Forms.Button();
            this.btnQtyTop = new System.Windows.Forms.Button();
            this.btnAddone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblErrMsg.AutoSize = true;
            this.lblErrMsg.Font = new System.Drawing.Font("宋体", 10F);
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Location = new System.Drawing.Point(19, 302);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(70, 14);
            this.lblErrMsg.TabIndex = 1004;
            this.lblErrMsg.Text = "lblErrMsg";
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
            this.pnlComboSelectionItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right))));
            this.pnlComboSelectionItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlComboSelectionItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlComboSelectionItems.Location = new System.Drawing.Point(316, 62);
            this.pnlComboSelectionItems.Name = "pnlComboSelectionItems";
            this.pnlComboSelectionItems.Size = new System.Drawing.Size(687, 188);
            this.pnlComboSelectionItems.TabIndex = 1006;
            // 
            // lblSelectedCount
            // 
            this.lblSelectedCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblSelectedCount.AutoSize = true;
            this.lblSelectedCount.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSelectedCount.Location = new System.Drawing.Point(20, 266);
            this.lblSelectedCount.Name = "lblSelectedCount";
            this.lblSelectedCount.Size = new System.Drawing.Size(269, 29);
            this.lblSelectedCount.TabIndex = 1007;
            this.lblSelectedCount.Text = "lblSelectedCount";
            this.lblSelectedCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectedCount.Click += new System.EventHandler(this.lblSelectedCount_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOK.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(642, 255);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 60);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnPageUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageUp.FlatAppearance.BorderSize = 0;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.Location = new System.Drawing.Point(318, 255);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new System.Drawing.Size(103, 60);
            this.btnPageUp.TabIndex = 1002;
            this.btnPageUp.Text = "∧";
            this.btnPageUp.UseVisualStyleBackColor = true;
            this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnPageDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPageDown.FlatAppearance.BorderSize = 0;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.Location = new System.Drawing.Point(432, 255);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Size = new System.Drawing.Size(103, 61);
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
            this.btnCancel.Location = new System.Drawing.Point(884, 255);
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
            this.btnBack.Location = new System.Drawing.Point(763, 255);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(120, 60);
            this.btnBack.TabIndex = 1008;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // listViewProduct
            // 
            this.listViewProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.listViewProduct.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listViewProduct.Location = new System.Drawing.Point(12, 62);
            this.listViewProduct.Name = "listViewProduct";
            this.listViewProduct.Size = new System.Drawing.Size(298, 188);
            this.listViewProduct.TabIndex = 1009;
            this.listViewProduct.UseCompatibleStateImageBehavior = false;
            // 
            // btnBacktop
            // 
            this.btnBacktop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBacktop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnBacktop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBacktop.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBacktop.Location = new System.Drawing.Point(763, 1);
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
            this.btnCancelTop.Location = new System.Drawing.Point(884, 1);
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
            this.btnOKtop.Location = new System.Drawing.Point(642, 1);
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
            this.btnQtyTop.Location = new System.Drawing.Point(441, 1);
            this.btnQtyTop.Name = "btnQtyTop";
            this.btnQtyTop.Size = new System.Drawing.Size(120, 58);
            this.btnQtyTop.TabIndex = 1013;
            this.btnQtyTop.Text = "Qty";
            this.btnQtyTop.Click += new System.EventHandler(this.btnQtyTop_Click);
            // 
            // btnAddone
            // 
            this.btnAddone.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAddone.Font = new System.Drawing.Font("宋体", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddone.Location = new System.Drawing.Point(318, 1);
            this.btnAddone.Name = "btnAddone";
            this.btnAddone.Size = new System.Drawing.Size(120, 58);
            this.btnAddone.TabIndex = 1015;
            this.btnAddone.Text = "+";
            this.btnAddone.Click += new System.EventHandler(this.btnAddone_Click);
            // 
            // frmComboProduct
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1015, 338);
            this.ControlBox = false;
            this.Controls.Add(this.btnAddone);
            this.Controls.Add(this.btnQtyTop);
            this.Controls.Add(this.btnBacktop);
            this.Controls.Add(this.btnCancelTop);
            this.Controls.Add(this.btnOKtop);
            this.Controls.Add(this.listViewProduct);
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
            this.Name = "frmComboProduct";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmComboProduct_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
