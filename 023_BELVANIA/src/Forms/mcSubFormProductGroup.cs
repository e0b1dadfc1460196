/*
 * Lets the user maintain a tree of product categories and place those categories onto a paged grid
 * of twenty slot buttons. The tree is filled through ProductManagement, and selecting a node
 * drives the detail text boxes and which of the new, edit and delete buttons are enabled. The slot
 * grid is addressed by a 1-based page number plus a 1-based slot order taken from a button's
 * position in buttonList, and every load, save, clear or colour change goes through
 * ProductManagement with that page and order pair. Dragging a tree node onto a slot stores that
 * category in the slot, and the navigator buttons and page combo box keep the page number between
 * 1 and the configured page count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public partial class mcSubFormProductGroup : Form
    {
        /// <summary>
        /// Disposed by the Dispose override in the designer half of this class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region fields
        /// <summary>
        /// Last node picked in the tree; BeforeSelect uses it to restore the normal text colour
        /// before the next node is highlighted.
        /// </summary>
        TreeNode currentNode = null;
        ProductCategory currentCategory = null;
        /// <summary>
        /// Slot buttons in slot order: element i is slot order i + 1. This order, not the order the
        /// designer adds them to the panel, decides which stored layout entry a button shows.
        /// </summary>
        List<Button> buttonList = new List<Button>(20);
        /// <summary>
        /// Slot last clicked; it stays set across page changes, so it names a slot position rather
        /// than a category.
        /// </summary>
        Button selectedButton = null;
        /// <summary>
        /// Number of layout pages, kept at 1 or more by setCategoryLayoutPageNum.
        /// </summary>
        int layoutPageCount;
        /// <summary>
        /// 1-based page shown in the slot grid; combo box index is always this value minus one.
        /// </summary>
        int currentPageIndex;
        #endregion

        public mcSubFormProductGroup()
        {
            // Controls must exist before the Language call below can reach them.
            InitializeComponent();

            Language.Set(this);
        }

        private void mcSubFormProductGroup_Load(object sender, EventArgs e)
        {
            // Tree is loaded before the layout so both are ready when the form first shows.
            loadCategoryTree();

            initCategoryLayout();
        }

        #region category management code

        private void loadCategoryTree()
        {
            ProductManagement.LoadCategoryTree(tvwProductCategory);
        }

        private void tvwProductCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reads SelectedNode rather than e.Node, and keeps it so BeforeSelect can undo the
            // blue highlight on the next change.
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                currentNode.ForeColor = Color.Blue;

                // Nodes whose Tag is not a ProductCategory, such as a grouping node, fall to the
                // else branch.
                currentCategory = currentNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    btnNewCategory.Enabled = false;

                    // Delete is only switched on when the user holds the Category delete
                    // permission; edit and new are enabled either way.
                    if (App.HasPermission("Category", PermissionType.Delete))
                    {
                        btnDeleteCategory.Enabled = true;
                    }
                    
                    btnEditCategory.Enabled = true;
                    btnNewCategory.Enabled = true;
                    
                    displayCategoryDetails(currentCategory);
                }
                else
                {
                    // Without a category only a new top-level category can be made from this node.
                    btnNewCategory.Enabled = true;
                    btnDeleteCategory.Enabled = false;
                    btnEditCategory.Enabled = false;
                    
                    clearCategoryDetails();
                }                
            }
        }

        private void tvwProductCategory_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Runs before the new selection, so the outgoing node gets its normal colour back.
            if (currentNode != null)
                currentNode.ForeColor = Color.FromName("ControlText");
        }

        private void displayCategoryDetails(ProductCategory cat)
        {
            txtCategoryID.Text = cat.Id.ToString();
            txtCategoryName.Text = cat.Name;
            txtCategoryDesc.Text = cat.Description;
        }

        private void clearCategoryDetails()
        {
            txtCategoryID.Text = string.Empty;
            txtCategoryName.Text = string.Empty;
            txtCategoryDesc.Text = string.Empty;
        }

        private void btnDeleteCategory_Click(object sender, EventArgs e)
        {
            // Selection is read again here instead of relying on currentNode, so the action uses
            // whatever node is selected at click time. A selected node without a category does
            // nothing and shows no message.
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                currentCategory = currentNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    if (App.Confirm(Language.Get("ConfirmDeletingTheCategory", Properties.Resources.ConfirmDeletingTheCategory)))
                    {
                        if (ProductManagement.DeleteCategory(currentCategory))
                        {
                            // Tree is rebuilt only when the delete reports success; a failed
                            // delete leaves the tree and fields as they were.
                            loadCategoryTree();
                            currentCategory = null;

                            ProductManagement.CategoryInfoUpdated();

                            // Fire control enter event
                            tvwProductCategory.Focus();
                        }
                    }
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAProductCategory", Properties.Resources.PleaseFirstSelectAProductCategory));
            }
        }

        private void btnNewCategory_Click(object sender, EventArgs e)
        {
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                currentCategory = currentNode.Tag as ProductCategory;
                
                // A selected node without a category opens the dialog with a null parent; a
                // category node becomes the parent of the new one.
                if (currentCategory == null)
                {
                    frmCategoryDetail frm = new frmCategoryDetail(null, CategoryDetailFormMode.CreateSubCategory);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ProductCategory child = frm.NewCategory;

                        // Lookup is by name alone, so a name already used anywhere in the tree
                        // blocks the insert, not just under the same parent.
                        ProductCategory tmp = ProductCategory.GetCategory(child.Name);
                        if (tmp == null)
                        {
                            child.Insert();
                            loadCategoryTree();

                            ProductManagement.CategoryInfoUpdated();

                            // Fire control enter event
                            tvwProductCategory.Focus();
                        }
                        else
                        {
                            App.Info(Language.Get("DonTCreateTheCategoryBecauseSameNameCategoryExists",
                                Properties.Resources.DonTCreateTheCategoryBecauseSameNameCategoryExists));
                        }
                    }
                }
                else
                {
                    // Same flow as above, with the selected category passed in as parent.
                    frmCategoryDetail frm = new frmCategoryDetail(currentCategory, CategoryDetailFormMode.CreateSubCategory);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ProductCategory child = frm.NewCategory;

                        ProductCategory tmp = ProductCategory.GetCategory(child.Name);
                        if (tmp == null)
                        {
                            child.Insert();
                            loadCategoryTree();

                            ProductManagement.CategoryInfoUpdated();

                            // Fire control enter event
                            tvwProductCategory.Focus();
                        }
                        else
                        {
                            App.Info(Language.Get("DonTCreateTheCategoryBecauseSameNameCategoryExists",
                                Properties.Resources.DonTCreateTheCategoryBecauseSameNameCategoryExists));
                        }
                    }
                }
            }
            else
            {
                App.Info(Language.Get("PleaseSelectACategoryAsParentCategory", Properties.Resources.PleaseSelectACategoryAsParentCategory));
            }
        }

        private void btnEditCategory_Click(object sender, EventArgs e)
        {
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                currentCategory = currentNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    // Dialog opens in edit mode on the selected category and its result is written
                    // back with Update.
                    frmCategoryDetail frm = new frmCategoryDetail(currentCategory, CategoryDetailFormMode.EditCategory);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ProductCategory editCat = frm.NewCategory;
                        
                        editCat.Update();
                        displayCategoryDetails(currentCategory);

                        loadCategoryTree();

                        ProductManagement.CategoryInfoUpdated();

                        // Fire control enter event
                        tvwProductCategory.Focus();
                    }
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAProductCategory", Properties.Resources.PleaseFirstSelectAProductCategory));
            }
        }
        #endregion

        #region category buttons layout code
        
        // init category layout
        private void initCategoryLayout()
        {
            // Call order matters: page count and currentPageIndex are set first, the button list
            // is filled next, and only then can fillLayoutPage map slots to buttons; with an empty
            // list it would load nothing.
            setCategoryLayoutPageNum(AppConfiguration.CustomCategoryLayoutPageNum);

            fillCategoryButtonList();

            fillLayoutPage(currentPageIndex);
        }

        // get page count and set cbCurrentPageIndex combobox
        private void setCategoryLayoutPageNum(int pageNum)
        {
            layoutPageCount = pageNum;
            // A configured value of 0 or less is raised to one page.
            if (layoutPageCount < 1)
                layoutPageCount = 1;

            try
            {
                // Items are appended without clearing, so this is meant to run once per form load;
                // for 3 pages the combo holds 1, 2, 3 and the label reads "/3".
                for (int i = 0; i < layoutPageCount; i++)
                {
                    cbCurrentPageIndex.Items.Add(i + 1);
                }

                cbCurrentPageIndex.SelectedIndex = 0;

                lblPageCount.Text = "/" + layoutPageCount.ToString();
            }
            catch
            { 
            }

            // Set outside the try so navigation starts on page 1 even if filling the combo box
            // throws, since that exception is swallowed.
            currentPageIndex = 1;

            setNavigatorButtonStatus();
        }

        // fill the category button list
        private void fillCategoryButtonList()
        {
            // Appends without clearing, so this must run only once or slots would repeat.
            buttonList.Add(btnCategory1);
            buttonList.Add(btnCategory2);
            buttonList.Add(btnCategory3);
            buttonList.Add(btnCategory4);
            buttonList.Add(btnCategory5);

            buttonList.Add(btnCategory6);
            buttonList.Add(btnCategory7);
            buttonList.Add(btnCategory8);
            buttonList.Add(btnCategory9);
            buttonList.Add(btnCategory10);

            buttonList.Add(btnCategory11);
            buttonList.Add(btnCategory12);
            buttonList.Add(btnCategory13);
            buttonList.Add(btnCategory14);
            buttonList.Add(btnCategory15);

            buttonList.Add(btnCategory16);
            buttonList.Add(btnCategory17);
            buttonList.Add(btnCategory18);
            buttonList.Add(btnCategory19);
            buttonList.Add(btnCategory20);
        }

        // fill category buttons
        private void fillLayoutPage(int pageIndex)
        {
            for (int i = 0; i < buttonList.Count; i++)
            {
                // Slot order is 1-based, so buttonList[0] is loaded as order 1 of the given page.
                ProductManagement.GetCategoryLayout(pageIndex, i + 1, buttonList[i]);
            }
        }

        // select a button event
        private void categoryButtons_Click(object sender, EventArgs e)
        {
            // Only records the slot; clear and colour actions act on it later.
            selectedButton = sender as Button;
        }

        // clear button
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (selectedButton != null)
            {
                ProductCategory cat = null;
                // Slot order comes from list position, e.g. btnCategory7 sits at index 6 and so is
                // order 7.
                int order = buttonList.IndexOf(selectedButton) + 1;

                cat = selectedButton.Tag as ProductCategory;
                // Only a slot holding a category asks for confirmation; an empty slot is cleared
                // straight away.
                if (cat != null)
                {
                    string msg = Language.Get("ConfirmClearTheCategoryFromPOSUI", Properties.Resources.ConfirmClearTheCategoryFromPOSUI);
                    if (!App.Confirm(msg))
                    {
                        return;
                    }
                }

                // Button is reset only if the stored entry was cleared, keeping screen and storage
                // in step.
                if (ProductManagement.ClearCategoryLayout(currentPageIndex, order))
                {
                    selectedButton.Text = string.Empty;
                    selectedButton.Tag = null;

                    selectedButton.BackColor = ProductCategory.OriginalBackColor;
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAButton", Properties.Resources.PleaseFirstSelectAButton));
            }
        }

        // clear page button
        private void btnClearPage_Click(object sender, EventArgs e)
        {
            string msg = Language.Get("ConfirmClearAllCategoryFromCurrentPage", Properties.Resources.ConfirmClearAllCategoryFromCurrentPage);
            if (App.Confirm(msg))
            {
                for (int i = 0; i < buttonList.Count; i++)
                {
                    // Each slot is cleared on its own, so a slot whose clear fails keeps its text,
                    // tag and colour.
                    if (ProductManagement.ClearCategoryLayout(currentPageIndex, i + 1))
                    {
                        buttonList[i].BackColor = ProductCategory.OriginalBackColor;
                        buttonList[i].Text = string.Empty;
                        buttonList[i].Tag = null;
                    }
                }
            }
        }

        // set button's background color
        private void btnSetBackColor_Click(object sender, EventArgs e)
        {
            if (selectedButton != null)
            {
                ColorDialog colorDialog1 = new ColorDialog();
                colorDialog1.AllowFullOpen = true;
                colorDialog1.AnyColor = true;
                // Dialog opens on the slot's current colour, so cancelling or accepting unchanged
                // keeps the look.
                colorDialog1.Color = selectedButton.BackColor;

                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    int order = buttonList.IndexOf(selectedButton) + 1;

                    // Stored colour is keyed by current page and slot order, so the same slot on
                    // another page keeps its own colour.
                    ProductManagement.SetCategoryBackColor(currentPageIndex, order, selectedButton, colorDialog1.Color);

                    selectedButton.BackColor = colorDialog1.Color;
                }
            }
        }

        /// <summary>
        /// Wired to MouseDown, not DoubleClick: the handler waits for the second press, where
        /// e.Clicks is 2. By then the Click from the first press has set selectedButton to this
        /// button, so the colour dialog targets the slot being double-clicked.
        /// </summary>
        private void categoryButtons_DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (selectedButton != null)
                {
                    ColorDialog colorDialog1 = new ColorDialog();
                    colorDialog1.AllowFullOpen = true;
                    colorDialog1.AnyColor = true;
                    colorDialog1.Color = selectedButton.BackColor;

                    if (colorDialog1.ShowDialog() == DialogResult.OK)
                    {
                        int order = buttonList.IndexOf(selectedButton) + 1;

                        ProductManagement.SetCategoryBackColor(currentPageIndex, order, selectedButton, colorDialog1.Color);

                        selectedButton.BackColor = colorDialog1.Color;
                    }
                }
            }
        }

        // set navigator button status (enabled/disabled)
        private void setNavigatorButtonStatus()
        {
            // With 3 pages: page 1 enables only last and next, page 3 enables only first and back,
            // page 2 enables all four. With one page all four are off.
            if (layoutPageCount > 1)
            {
                if (currentPageIndex == 1)
                {
                    btnFirstPage.Enabled = false;
                    btnLastPage.Enabled = true;
                    btnBack.Enabled = false;
                    btnNext.Enabled = true;
                }
                else if (currentPageIndex == layoutPageCount)
                {
                    btnFirstPage.Enabled = true;
                    btnLastPage.Enabled = false;
                    btnBack.Enabled = true;
                    btnNext.Enabled = false;
                }
                else if (currentPageIndex > 1 && currentPageIndex < layoutPageCount)
                {
                    btnFirstPage.Enabled = true;
                    btnLastPage.Enabled = true;
                    btnBack.Enabled = true;
                    btnNext.Enabled = true;
                }
            }
            else
            {
                btnFirstPage.Enabled = false;
                btnLastPage.Enabled = false;
                btnBack.Enabled = false;
                btnNext.Enabled = false;
            }
        }

        // Navigatior button first page
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Each navigator handler updates the page, syncs the combo index, refreshes button
            // states and then reloads the slots for the new page.
            currentPageIndex = 1;

            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;

            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        // Navigatior button back
        private void btnBack_Click(object sender, EventArgs e)
        {
            // No lower bound check here; disabling back on page 1 is what keeps the page from
            // dropping to 0.
            currentPageIndex --;

            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;

            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        // Navigatior button next
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Likewise next is disabled on the last page, which keeps the page from passing
            // layoutPageCount.
            currentPageIndex ++;

            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;

            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        // Navigatior button last page
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            currentPageIndex = layoutPageCount;

            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;

            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        // Navigatior button go to a page
        private void btnGoPage_Click(object sender, EventArgs e)
        {
            // Combo index is 0-based, so choosing item "2" (index 1) goes to page 2.
            currentPageIndex = cbCurrentPageIndex.SelectedIndex + 1;

            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        #endregion

        #region drag and drop category code

        #region treeview drag and drop event

        private void tvwProductCategory_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Without the Category add permission no drag starts, so slots cannot be filled from
            // the tree.
            if (!App.HasPermission("Category", PermissionType.Add))
                return;

            // Payload is the TreeNode itself, which the slot's DragDrop reads back by type.
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        #endregion

        #region category buttons drag and drop event

        private void categoryButtons_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag is accepted as Copy here; data that is not a category node is ignored later
            // in DragDrop.
            e.Effect = DragDropEffects.Copy;
        }

        private void categoryButtons_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            // Missing node data or a node without a category gives null, and the drop then does
            // nothing.
            ProductCategory cat = node != null ? node.Tag as ProductCategory : null;

            if (cat != null)
            {
                Button desButton = sender as Button;

                // Target slot's order comes from its place in buttonList, paired with the page on
                // show.
                int order = buttonList.IndexOf(desButton) + 1;

                // Text and tag change only after the layout is saved; the slot's background colour
                // is left as it was.
                if (ProductManagement.SaveCategoryLayout(currentPageIndex, order, desButton, cat))
                {
                    desButton.Text = cat.Name;
                    desButton.Tag = cat;
                }
            }
        }

        #endregion

        #endregion

        #region category buttons control events

        private void btnCategory5_Click(object sender, EventArgs e)
        {
            // Forwards to the shared handler, so the selected slot is recorded the same way as for
            // every other slot button.
            categoryButtons_Click(sender, e);
        }

        private void btnCategory10_Click(object sender, EventArgs e)
        {
            categoryButtons_Click(sender, e);
        }

        private void btnCategory15_Click(object sender, EventArgs e)
        {
            categoryButtons_Click(sender, e);
        }

        private void btnCategory20_Click(object sender, EventArgs e)
        {
            categoryButtons_Click(sender, e);
        }

        #endregion
    }
}
