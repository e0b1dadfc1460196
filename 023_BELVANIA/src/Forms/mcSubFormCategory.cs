/*
 * Manages product categories and the paged grid of twenty buttons that places categories on layout
 * pages. The category tree, filled by ProductManagement.LoadCategoryTree, drives selection:
 * choosing a node shows its details and image and sets which of New, Edit and Delete are enabled.
 * Each of those actions persists through ProductCategory or ProductManagement, reloads the tree
 * and calls CategoryInfoUpdated. Dragging a tree node onto a grid button saves that category at
 * (currentPageIndex, position), where position is the button's index in buttonList plus one;
 * clearing and colouring use the same pair. The handlers share currentPageIndex, layoutPageCount
 * and selectedButton, and initCategoryLayout must run on Load before any grid or navigator
 * handler, because buttonList is empty until then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BELVANIA.Business;


namespace BELVANIA.Forms
{
    /// <summary>
    /// The form has two areas inside groupBox1: the category tree with its read-only detail box,
    /// and groupBox2, which holds the paged button grid and its page navigator.
    /// </summary>
    public class mcSubFormCategory : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView tvwProductCategory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gpCategoryDetails;
        private System.Windows.Forms.TextBox txtCategoryName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCategoryID;
        private System.Windows.Forms.Button btnNewCategory;
        private System.Windows.Forms.Button btnDeleteCategory;
        private System.Windows.Forms.Button btnEditCategory;
        private System.Windows.Forms.Button btnCategory1;
        private System.Windows.Forms.Button btnCategory7;
        private System.Windows.Forms.Button btnCategory13;
        private System.Windows.Forms.Button btnCategory19;
        private System.Windows.Forms.Button btnCategory2;
        private System.Windows.Forms.Button btnCategory8;
        private System.Windows.Forms.Button btnCategory14;
        private System.Windows.Forms.Button btnCategory3;
        private System.Windows.Forms.Button btnCategory9;
        private System.Windows.Forms.Button btnCategory16;
        private System.Windows.Forms.Button btnCategory4;
        private System.Windows.Forms.Button btnCategory11;
        private System.Windows.Forms.Button btnCategory17;
        private System.Windows.Forms.Button btnCategory6;
        private System.Windows.Forms.Button btnCategory12;
        private System.Windows.Forms.Button btnCategory18;
        private System.Windows.Forms.Button btnFirstPage;
        private System.Windows.Forms.Button btnLastPage;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Button btnGoPage;
        /// <summary>
        /// Number of layout pages, read once from AppConfiguration and raised to 1 when lower; it
        /// is the upper bound for currentPageIndex.
        /// </summary>
        private int layoutPageCount;
		/// <summary>
		/// One-based page shown in the grid; every save, clear and colour call passes it to
		/// ProductManagement together with the button position.
		/// </summary>
		private int currentPageIndex;
        private System.Windows.Forms.Button btnClearPage;
        private System.Windows.Forms.Button btnSetBackColor;
        private System.Windows.Forms.ComboBox cbCurrentPageIndex;
        private System.Windows.Forms.TextBox txtCategoryDesc;
        private System.Windows.Forms.Label label4;
        private Button btnCategory20;
        private Button btnCategory15;
        private Button btnCategory10;
        private Button btnCategory5;
        private PictureBox picImg;
        private ToolTip toolTipCate;


        public mcSubFormCategory()
        {
            InitializeComponent();

			// Called after InitializeComponent, so every child control already exists when the
			// form is passed in.
			Language.Set(this);
        }

        private void ProductCategoryForm_Load(object sender, System.EventArgs e)
        {
            // The tree loads first; the layout then sets the page count, builds buttonList and
            // only after that fills page 1.
            loadCategoryTree();
            initCategoryLayout();
        }

        private void loadCategoryTree()
        {
            ProductManagement.LoadCategoryTree(tvwProductCategory);
        }

        /// <summary>
        /// Last node handled; BeforeSelect uses it to restore the text colour of the node being
        /// left.
        /// </summary>
        private TreeNode currentNode = null;
        private ProductCategory currentCategory = null;
        /// <summary>
        /// Maps grid buttons to layout positions: list index i is position i + 1. It stays empty
        /// until initCategoryLayout fills it on Load.
        /// </summary>
        List<Button> buttonList = new List<Button>(20);
        /// <summary>
        /// Last grid button clicked; page navigation does not reset it, since the same twenty
        /// buttons show every page.
        /// </summary>
        Button selectedButton = null;

        private void tvwProductCategory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                // The blue marks the current node; BeforeSelect sets it back to ControlText when
                // another node is chosen.
                currentNode.ForeColor = Color.Blue;
                currentCategory = currentNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    btnNewCategory.Enabled = false;
                    // Delete is enabled only with DELETE permission; without it the button keeps
                    // whatever Enabled state it already had.
                    if (App.HasPermission("Category", PermissionType.DELETE))
                    {
                        btnDeleteCategory.Enabled = true;
                    }
                    btnEditCategory.Enabled = true;
                    btnNewCategory.Enabled = true;
                    displayCategoryDetails(currentCategory);
                }
                else
                {
                    // A node whose Tag is not a ProductCategory can still act as a parent for a
                    // new category, so only New stays enabled.
                    btnNewCategory.Enabled = true;
                    btnDeleteCategory.Enabled = false;
                    btnEditCategory.Enabled = false;
                    clearCategoryDetails();
                }
            }
        }

        private void tvwProductCategory_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Runs before AfterSelect replaces currentNode, so the node being left, not the new
            // one, gets its normal colour back.
            if (currentNode != null) currentNode.ForeColor = Color.FromName("ControlText");
        }

        private void displayCategoryDetails(ProductCategory cat)
        {
            txtCategoryID.Text = cat.Id.ToString();
            txtCategoryName.Text = cat.Name;
            txtCategoryDesc.Text = cat.Description;


            // Cleared first so that a category with no image file, or with a missing file, does
            // not keep showing the previous category's picture.
            picImg.Image = null;
            
            if (cat.ImageFile.Length > 0)
            {
                // The image file name is resolved under the application base directory; an empty
                // ImageFile means no picture is shown.
                string path = AppDomain.CurrentDomain.BaseDirectory + @"Mobile\img\Category\i\" + cat.ImageFile;
                if (File.Exists(path))
                {
                    FileStream f = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    Image it;
                    // Image.FromStream needs its stream for as long as the image lives; copying it
                    // into a new Bitmap gives the picture box an image that no longer depends on
                    // the stream, so the source and the file can be released right after.
                    // FileShare.ReadWrite lets the open succeed while another handle has the file
                    // open for writing.
                    using (Image src = Image.FromStream(f)) it = new Bitmap(src);
                    picImg.Image = it;
                    picImg.SizeMode = PictureBoxSizeMode.StretchImage;
                    picImg.Refresh();
                    f.Close(); f.Dispose();
                }
            }

        }

        private void clearCategoryDetails()
        {
            // Only the ID and name boxes are emptied here.
            txtCategoryID.Text = String.Empty;
            txtCategoryName.Text = String.Empty;
        }
        private void btnDeleteCategory_Click(object sender, System.EventArgs e)
        {
            // The selection is read again from the tree instead of trusting currentNode, so the
            // action always applies to the highlighted node.
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                currentCategory = currentNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    if (App.Confirm(Language.Get("ConfirmDeletingTheCategory", Properties.Resources.ConfirmDeletingTheCategory)))
                    {
                        // The tree reloads and listeners are notified only when DeleteCategory
                        // reports success; a selected node without a ProductCategory tag is
                        // ignored without a message.
                        if (ProductManagement.DeleteCategory(currentCategory))
                        {
                            loadCategoryTree();
                            currentCategory = null;
                            //notify the product management to refresh the category combobox
                            ProductManagement.CategoryInfoUpdated();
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

        private void btnNewCategory_Click(object sender, System.EventArgs e)
        {
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                currentCategory = currentNode.Tag as ProductCategory;

                if (currentCategory == null)
                {
                    // With no ProductCategory on the node, the dialog gets null as parent; the
                    // else branch passes the selected category instead and then follows the same
                    // steps.
                    frmCategoryDetail dlg = new frmCategoryDetail(null, CategoryDetailFormMode.CreateSubCategory);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        ProductCategory newCate = dlg.NewCategory;
                        // When GetCategory finds a category with the new name, nothing is inserted
                        // and the user is told why.
                        ProductCategory cat = ProductCategory.GetCategory(newCate.Name);
                        if (cat == null)
                        {
                            newCate.Insert();
                            loadCategoryTree();

                            //notify the product management to refresh the category combobox
                            ProductManagement.CategoryInfoUpdated();
                            tvwProductCategory.Focus();
                        }
                        else
                            App.Info(Language.Get("DonTCreateTheCategoryBecauseSameNameCategoryExists", Properties.Resources.DonTCreateTheCategoryBecauseSameNameCategoryExists));
                    }
                }
                else
                {
                    frmCategoryDetail dlg = new frmCategoryDetail(currentCategory, CategoryDetailFormMode.CreateSubCategory);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        ProductCategory newCate = dlg.NewCategory;
                        ProductCategory cat = ProductCategory.GetCategory(newCate.Name);
                        if (cat == null)
                        {
                            newCate.Insert();
                            loadCategoryTree();

                            //notify the product management to refresh the category combobox
                            ProductManagement.CategoryInfoUpdated();
                            tvwProductCategory.Focus();
                        }
                        else
                            App.Info(Language.Get("DonTCreateTheCategoryBecauseSameNameCategoryExists", Properties.Resources.DonTCreateTheCategoryBecauseSameNameCategoryExists));
                    }
                }

            }else
            {
                App.Info(Language.Get("PleaseSelectACategoryAsParentCategory",Properties.Resources.PleaseSelectACategoryAsParentCategory));
            }
        }

        private void btnEditCategory_Click(object sender, System.EventArgs e)
        {
            currentNode = tvwProductCategory.SelectedNode;
            if (currentNode != null)
            {
                currentCategory = currentNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    // The shown bitmap is disposed before the dialog opens; displayCategoryDetails
                    // builds a new one afterwards.
                    if (picImg.Image != null)
                    {
                        picImg.Image.Dispose();
                        picImg.Image = null;
                    }
                    frmCategoryDetail dlg = new frmCategoryDetail(currentCategory, CategoryDetailFormMode.EditCategory);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        ProductCategory newCate = dlg.NewCategory;
                        // Only an OK result is persisted; the tree reload and the notification
                        // follow the update.
                        newCate.Update();
                        loadCategoryTree();

                        //notify the product management to refresh the category combobox
                        ProductManagement.CategoryInfoUpdated();
                    }
                    // Redisplays currentCategory, the object read before the dialog, whether the
                    // dialog returned OK or was cancelled.
                    displayCategoryDetails(currentCategory);
                }

            }else
            {
                App.Info(Language.Get("PleaseFirstSelectAProductCategory",Properties.Resources.PleaseFirstSelectAProductCategory));
            }
        }

        private void initCategoryLayout()
        {
            // This sets currentPageIndex to 1 and the navigator state; fillLayoutPage loops over
            // buttonList, so the list must be filled before it runs.
            setCategoryLayoutPageNum(AppConfiguration.CustomCategoryLayoutPageNum);
            fillCategoryButtonList();
            fillLayoutPage(currentPageIndex);
        }

        private void setCategoryLayoutPageNum(int pageNum)
        {
            layoutPageCount = pageNum;
            // For example, a configured value of 0 gives one page, the label reads "/1" and all
            // four navigator buttons are disabled.
            if (layoutPageCount < 1) layoutPageCount = 1;
            try
            {
                for (int i = 0; i < layoutPageCount; i++)
                {
                    // Items are the page numbers 1..n, so combo index k always stands for page k +
                    // 1.
                    cbCurrentPageIndex.Items.Add(i + 1);
                }
                cbCurrentPageIndex.SelectedIndex = 0;
                lblPageCount.Text = "/" + layoutPageCount.ToString();
            }
            catch { }
            // The grid always starts on page 1, matching combo index 0 chosen above.
            currentPageIndex = 1;
            //set page navigator buttons' status
            setNavigatorButtonStatus();
        }

        private void fillCategoryButtonList()
        {
            // The order here defines positions: btnCategoryN sits at index N-1 and so at layout
            // position N. Items are appended, so it is called only once, from initCategoryLayout.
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

        private void fillLayoutPage(int pageIndex)
        {
            for (int i = 0; i < buttonList.Count; i++)
            {
                // Each button gets its stored look for (pageIndex, position) from
                // ProductManagement; on page 2, button index 0 asks for position 1 of page 2.
                ProductManagement.GetCategoryLayout(pageIndex, i + 1, buttonList[i]);
            }
        }

        private void categoryButtons_Click(object sender, System.EventArgs e)
        {
            // This only records the button; Clear, Set Back Color and the double-click action all
            // act on selectedButton.
            selectedButton = sender as Button;
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            if (selectedButton != null)
            {
                ProductCategory oldCategory = null;
                // For example, btnCategory7 sits at index 6, so it clears position 7 of the
                // current page.
                int position = (buttonList.IndexOf(selectedButton)) + 1;
                oldCategory = selectedButton.Tag as ProductCategory;
                // Confirmation is asked only when the button currently holds a category; an empty
                // button is cleared without asking.
                if (oldCategory != null)
                {
                    string confirmMsg = Language.Get("ConfirmClearTheCategoryFromPOSUI", Properties.Resources.ConfirmClearTheCategoryFromPOSUI);
                    if (!App.Confirm(confirmMsg))
                    {
                        return;
                    }
                }
                // The button is reset to the original colour, text and tag only when the stored
                // layout was cleared.
                if (ProductManagement.ClearCategoryLayout(currentPageIndex, position))
                {
                    selectedButton.Text = String.Empty;
                    selectedButton.Tag = null;
                    selectedButton.BackColor = ProductCategory.OriginalBackColor;
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAButton",Properties.Resources.PleaseFirstSelectAButton));
            }
        }

        private void btnClearPage_Click(object sender, System.EventArgs e)
        {
            string confirmMsg = Language.Get("ConfirmClearAllCategoryFromCurrentPage",Properties.Resources.ConfirmClearAllCategoryFromCurrentPage );
            if (App.Confirm(confirmMsg))
            {
                // Each of the twenty positions is cleared separately, and only buttons whose clear
                // succeeded are reset on screen.
                for (int i = 0; i < buttonList.Count; i++)
                {
                    if (ProductManagement.ClearCategoryLayout(currentPageIndex, i + 1))
                    {
                        buttonList[i].BackColor = ProductCategory.OriginalBackColor;
                        buttonList[i].Text = String.Empty;
                        buttonList[i].Tag = null;
                    }
                }
            }
        }

        private void btnSetBackColor_Click(object sender, System.EventArgs e)
        {
            if (selectedButton != null)
            {
                // The dialog opens on the button's current colour, so cancelling leaves it
                // unchanged.
                System.Windows.Forms.ColorDialog colorDialog = new ColorDialog();
                colorDialog.AllowFullOpen = true;
                colorDialog.AnyColor = true;
                colorDialog.Color = selectedButton.BackColor;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    int position = (buttonList.IndexOf(selectedButton) + 1);
                    // The colour is saved for this page and position first, then painted on the
                    // button.
                    ProductManagement.SetCategoryBackColor(currentPageIndex, position, selectedButton, colorDialog.Color);
                    selectedButton.BackColor = colorDialog.Color;
                }
            }
        }

        private void categoryButtons_DoubleClick(object sender, MouseEventArgs e)
        {
            // Wired to MouseDown, so this is the second press of a double click; the first press's
            // Click has already set selectedButton.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (selectedButton != null)
                {
                    // Opens the colour dialog for the selected button; if it is cancelled, the
                    // button keeps its colour, and that colour is still copied across the row
                    // below.
                    btnSetBackColor_Click(null, null);

                    int index = buttonList.IndexOf(selectedButton);
                    // Indexes 0, 5, 10 and 15 begin each group of five; for index 5
                    // (btnCategory6), positions 6 to 10 take its colour. Other buttons change only
                    // themselves.
                    switch (index)
                    {
                        case 0:
                        case 5:
                        case 10:
                        case 15:
                        case 20:
                            for (int i = index; i < index + 5; i++)
                            {
                                ProductManagement.SetCategoryBackColor(currentPageIndex, i + 1, buttonList[i], selectedButton.BackColor);
                                buttonList[i].BackColor = selectedButton.BackColor;
                            }
                            break;
                    }

                }
            }
        }

        private void setNavigatorButtonStatus()
        {
            // For example, with 3 pages, page 1 disables First and Back, page 3 disables Last and
            // Next, and page 2 enables all four.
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
                    btnFirstPage.Enabled = btnLastPage.Enabled = true;
                    btnBack.Enabled = btnNext.Enabled = true;
                }
            }
            else
            {
                // With a single page there is nowhere to move, so every navigator button is off.
                btnFirstPage.Enabled = btnLastPage.Enabled = false;
                btnBack.Enabled = btnNext.Enabled = false;
            }
        }

        private void btnFirstPage_Click(object sender, System.EventArgs e)
        {
            currentPageIndex = 1;
            // The combo box is kept in step with the page: index = page - 1.
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();
            fillLayoutPage(currentPageIndex);
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // Back is disabled on page 1 and Next on the last page by setNavigatorButtonStatus,
            // which keeps currentPageIndex within 1..layoutPageCount.
            currentPageIndex--;
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();
            fillLayoutPage(currentPageIndex);
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            currentPageIndex++;
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();
            fillLayoutPage(currentPageIndex);
        }

        private void btnLastPage_Click(object sender, System.EventArgs e)
        {
            currentPageIndex = layoutPageCount;
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();
            fillLayoutPage(currentPageIndex);
        }

        private void btnGoPage_Click(object sender, System.EventArgs e)
        {
            // The combo's zero-based index turns into the one-based page; choosing an item does
            // nothing until Go is pressed.
            currentPageIndex = cbCurrentPageIndex.SelectedIndex + 1;
            setNavigatorButtonStatus();
            fillLayoutPage(currentPageIndex);
        }

        private void tvwProductCategory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
			// Without WRITE permission no drag starts, so the grid cannot be changed by dropping
			// tree nodes.
			if (!App.HasPermission("Category", PermissionType.WRITE))
				return ;
            //Set the drag node and initiate the DragDrop
            this.DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        private void categoryButtons_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted here; DragDrop ignores data that is not a TreeNode.
            e.Effect = DragDropEffects.Copy;
        }

        private void categoryButtons_DragDrop(object sender, DragEventArgs e)
        {
            // Dropped data other than a TreeNode, or a node without a ProductCategory tag, leaves
            // the button untouched.
            TreeNode node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            if (node == null)
                return;
            ProductCategory category = node.Tag as ProductCategory;
            if (category != null)
            {
                int position;
                Button button = sender as Button;
                position = (buttonList.IndexOf(button)) + 1;
                // The layout is saved first; the button's text and tag change only when the save
                // succeeds, and its colour is left as it was.
                if (ProductManagement.SaveCategoryLayout(currentPageIndex, position, button, category))
                {
                    button.Text = category.Name;
                    button.Tag = category;
                }
            }
        }

        private void btnCategory5_Click(object sender, EventArgs e)
        {
            // Forwards to the shared handler, so selection works the same as for the other grid
            // buttons.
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

		#region Component Designer generated code
		
		protected override void Dispose( bool disposing )
		{
			// With disposing true, the components container is released, together with the ToolTip
			// it owns.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    
		/// <summary>
		/// Container created in InitializeComponent; it owns toolTipCate.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormCategory));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDeleteCategory = new System.Windows.Forms.Button();
            this.btnEditCategory = new System.Windows.Forms.Button();
            this.btnNewCategory = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gpCategoryDetails = new System.Windows.Forms.GroupBox();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.txtCategoryDesc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCategoryID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbCurrentPageIndex = new System.Windows.Forms.ComboBox();
            this.btnSetBackColor = new System.Windows.Forms.Button();
            this.btnClearPage = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCategory20 = new System.Windows.Forms.Button();
            this.btnCategory15 = new System.Windows.Forms.Button();
            this.btnCategory10 = new System.Windows.Forms.Button();
            this.btnCategory5 = new System.Windows.Forms.Button();
            this.btnCategory1 = new System.Windows.Forms.Button();
            this.btnCategory18 = new System.Windows.Forms.Button();
            this.btnCategory3 = new System.Windows.Forms.Button();
            this.btnCategory12 = new System.Windows.Forms.Button();
            this.btnCategory14 = new System.Windows.Forms.Button();
            this.btnCategory6 = new System.Windows.Forms.Button();
            this.btnCategory9 = new System.Windows.Forms.Button();
            this.btnCategory8 = new System.Windows.Forms.Button();
            this.btnCategory16 = new System.Windows.Forms.Button();
            this.btnCategory17 = new System.Windows.Forms.Button();
            this.btnCategory2 = new System.Windows.Forms.Button();
            this.btnCategory7 = new System.Windows.Forms.Button();
            this.btnCategory11 = new System.Windows.Forms.Button();
            this.btnCategory13 = new System.Windows.Forms.Button();
            this.btnCategory4 = new System.Windows.Forms.Button();
            this.btnCategory19 = new System.Windows.Forms.Button();
            this.btnFirstPage = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnGoPage = new System.Windows.Forms.Button();
            this.btnLastPage = new System.Windows.Forms.Button();
            this.tvwProductCategory = new System.Windows.Forms.TreeView();
            this.toolTipCate = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.gpCategoryDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnDeleteCategory);
            this.groupBox1.Controls.Add(this.btnEditCategory);
            this.groupBox1.Controls.Add(this.btnNewCategory);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.gpCategoryDetails);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.tvwProductCategory);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnDeleteCategory
            // 
            resources.ApplyResources(this.btnDeleteCategory, "btnDeleteCategory");
            this.btnDeleteCategory.Name = "btnDeleteCategory";
            this.btnDeleteCategory.UseVisualStyleBackColor = true;
            this.btnDeleteCategory.Click += new System.EventHandler(this.btnDeleteCategory_Click);
            // 
            // btnEditCategory
            // 
            resources.ApplyResources(this.btnEditCategory, "btnEditCategory");
            this.btnEditCategory.Name = "btnEditCategory";
            this.btnEditCategory.UseVisualStyleBackColor = true;
            this.btnEditCategory.Click += new System.EventHandler(this.btnEditCategory_Click);
            // 
            // btnNewCategory
            // 
            resources.ApplyResources(this.btnNewCategory, "btnNewCategory");
            this.btnNewCategory.Name = "btnNewCategory";
            this.btnNewCategory.UseVisualStyleBackColor = true;
            this.btnNewCategory.Click += new System.EventHandler(this.btnNewCategory_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gpCategoryDetails
            // 
            resources.ApplyResources(this.gpCategoryDetails, "gpCategoryDetails");
            this.gpCategoryDetails.Controls.Add(this.picImg);
            this.gpCategoryDetails.Controls.Add(this.txtCategoryDesc);
            this.gpCategoryDetails.Controls.Add(this.label4);
            this.gpCategoryDetails.Controls.Add(this.txtCategoryName);
            this.gpCategoryDetails.Controls.Add(this.label3);
            this.gpCategoryDetails.Controls.Add(this.txtCategoryID);
            this.gpCategoryDetails.Controls.Add(this.label2);
            this.gpCategoryDetails.Name = "gpCategoryDetails";
            this.gpCategoryDetails.TabStop = false;
            // 
            // picImg
            // 
            resources.ApplyResources(this.picImg, "picImg");
            this.picImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImg.Name = "picImg";
            this.picImg.TabStop = false;
            // 
            // txtCategoryDesc
            // 
            resources.ApplyResources(this.txtCategoryDesc, "txtCategoryDesc");
            this.txtCategoryDesc.Name = "txtCategoryDesc";
            this.txtCategoryDesc.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtCategoryName
            // 
            resources.ApplyResources(this.txtCategoryName, "txtCategoryName");
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtCategoryID
            // 
            resources.ApplyResources(this.txtCategoryID, "txtCategoryID");
            this.txtCategoryID.Name = "txtCategoryID";
            this.txtCategoryID.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.cbCurrentPageIndex);
            this.groupBox2.Controls.Add(this.btnSetBackColor);
            this.groupBox2.Controls.Add(this.btnClearPage);
            this.groupBox2.Controls.Add(this.btnClear);
            this.groupBox2.Controls.Add(this.lblPageCount);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.btnFirstPage);
            this.groupBox2.Controls.Add(this.btnBack);
            this.groupBox2.Controls.Add(this.btnNext);
            this.groupBox2.Controls.Add(this.btnGoPage);
            this.groupBox2.Controls.Add(this.btnLastPage);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cbCurrentPageIndex
            // 
            this.cbCurrentPageIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbCurrentPageIndex, "cbCurrentPageIndex");
            this.cbCurrentPageIndex.FormattingEnabled = true;
            this.cbCurrentPageIndex.Name = "cbCurrentPageIndex";
            // 
            // btnSetBackColor
            // 
            resources.ApplyResources(this.btnSetBackColor, "btnSetBackColor");
            this.btnSetBackColor.Name = "btnSetBackColor";
            this.toolTipCate.SetToolTip(this.btnSetBackColor, resources.GetString("btnSetBackColor.ToolTip"));
            this.btnSetBackColor.UseVisualStyleBackColor = true;
            this.btnSetBackColor.Click += new System.EventHandler(this.btnSetBackColor_Click);
            // 
            // btnClearPage
            // 
            resources.ApplyResources(this.btnClearPage, "btnClearPage");
            this.btnClearPage.Name = "btnClearPage";
            this.btnClearPage.UseVisualStyleBackColor = true;
            this.btnClearPage.Click += new System.EventHandler(this.btnClearPage_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblPageCount
            // 
            resources.ApplyResources(this.lblPageCount, "lblPageCount");
            this.lblPageCount.Name = "lblPageCount";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCategory20);
            this.panel1.Controls.Add(this.btnCategory15);
            this.panel1.Controls.Add(this.btnCategory10);
            this.panel1.Controls.Add(this.btnCategory5);
            this.panel1.Controls.Add(this.btnCategory1);
            this.panel1.Controls.Add(this.btnCategory18);
            this.panel1.Controls.Add(this.btnCategory3);
            this.panel1.Controls.Add(this.btnCategory12);
            this.panel1.Controls.Add(this.btnCategory14);
            this.panel1.Controls.Add(this.btnCategory6);
            this.panel1.Controls.Add(this.btnCategory9);
            this.panel1.Controls.Add(this.btnCategory8);
            this.panel1.Controls.Add(this.btnCategory16);
            this.panel1.Controls.Add(this.btnCategory17);
            this.panel1.Controls.Add(this.btnCategory2);
            this.panel1.Controls.Add(this.btnCategory7);
            this.panel1.Controls.Add(this.btnCategory11);
            this.panel1.Controls.Add(this.btnCategory13);
            this.panel1.Controls.Add(this.btnCategory4);
            this.panel1.Controls.Add(this.btnCategory19);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCategory20
            // 
            this.btnCategory20.AllowDrop = true;
            resources.ApplyResources(this.btnCategory20, "btnCategory20");
            this.btnCategory20.Name = "btnCategory20";
            this.btnCategory20.UseVisualStyleBackColor = true;
            this.btnCategory20.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory20.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory20.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory15
            // 
            this.btnCategory15.AllowDrop = true;
            resources.ApplyResources(this.btnCategory15, "btnCategory15");
            this.btnCategory15.Name = "btnCategory15";
            this.btnCategory15.UseVisualStyleBackColor = true;
            this.btnCategory15.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory15.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory15.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory10
            // 
            this.btnCategory10.AllowDrop = true;
            resources.ApplyResources(this.btnCategory10, "btnCategory10");
            this.btnCategory10.Name = "btnCategory10";
            this.btnCategory10.UseVisualStyleBackColor = true;
            this.btnCategory10.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory10.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory10.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory5
            // 
            this.btnCategory5.AllowDrop = true;
            resources.ApplyResources(this.btnCategory5, "btnCategory5");
            this.btnCategory5.Name = "btnCategory5";
            this.btnCategory5.UseVisualStyleBackColor = true;
            this.btnCategory5.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory5.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory5.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory1
            // 
            this.btnCategory1.AllowDrop = true;
            resources.ApplyResources(this.btnCategory1, "btnCategory1");
            this.btnCategory1.Name = "btnCategory1";
            this.toolTipCate.SetToolTip(this.btnCategory1, resources.GetString("btnCategory1.ToolTip"));
            this.btnCategory1.UseVisualStyleBackColor = true;
            this.btnCategory1.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory1.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory1.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory18
            // 
            this.btnCategory18.AllowDrop = true;
            resources.ApplyResources(this.btnCategory18, "btnCategory18");
            this.btnCategory18.Name = "btnCategory18";
            this.btnCategory18.UseVisualStyleBackColor = true;
            this.btnCategory18.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory18.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory18.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory3
            // 
            this.btnCategory3.AllowDrop = true;
            resources.ApplyResources(this.btnCategory3, "btnCategory3");
            this.btnCategory3.Name = "btnCategory3";
            this.btnCategory3.UseVisualStyleBackColor = true;
            this.btnCategory3.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory3.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory3.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory12
            // 
            this.btnCategory12.AllowDrop = true;
            resources.ApplyResources(this.btnCategory12, "btnCategory12");
            this.btnCategory12.Name = "btnCategory12";
            this.btnCategory12.UseVisualStyleBackColor = false;
            this.btnCategory12.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory12.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory12.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory14
            // 
            this.btnCategory14.AllowDrop = true;
            resources.ApplyResources(this.btnCategory14, "btnCategory14");
            this.btnCategory14.Name = "btnCategory14";
            this.btnCategory14.UseVisualStyleBackColor = true;
            this.btnCategory14.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory14.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory14.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory6
            // 
            this.btnCategory6.AllowDrop = true;
            resources.ApplyResources(this.btnCategory6, "btnCategory6");
            this.btnCategory6.Name = "btnCategory6";
            this.toolTipCate.SetToolTip(this.btnCategory6, resources.GetString("btnCategory6.ToolTip"));
            this.btnCategory6.UseVisualStyleBackColor = true;
            this.btnCategory6.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory6.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory6.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory9
            // 
            this.btnCategory9.AllowDrop = true;
            resources.ApplyResources(this.btnCategory9, "btnCategory9");
            this.btnCategory9.Name = "btnCategory9";
            this.btnCategory9.UseVisualStyleBackColor = true;
            this.btnCategory9.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory9.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory9.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory8
            // 
            this.btnCategory8.AllowDrop = true;
            resources.ApplyResources(this.btnCategory8, "btnCategory8");
            this.btnCategory8.Name = "btnCategory8";
            this.btnCategory8.UseVisualStyleBackColor = true;
            this.btnCategory8.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory8.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory8.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory16
            // 
            this.btnCategory16.AllowDrop = true;
            resources.ApplyResources(this.btnCategory16, "btnCategory16");
            this.btnCategory16.Name = "btnCategory16";
            this.toolTipCate.SetToolTip(this.btnCategory16, resources.GetString("btnCategory16.ToolTip"));
            this.btnCategory16.UseVisualStyleBackColor = true;
            this.btnCategory16.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory16.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory16.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory17
            // 
            this.btnCategory17.AllowDrop = true;
            resources.ApplyResources(this.btnCategory17, "btnCategory17");
            this.btnCategory17.Name = "btnCategory17";
            this.btnCategory17.UseVisualStyleBackColor = true;
            this.btnCategory17.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory17.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory17.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory2
            // 
            this.btnCategory2.AllowDrop = true;
            resources.ApplyResources(this.btnCategory2, "btnCategory2");
            this.btnCategory2.Name = "btnCategory2";
            this.btnCategory2.UseVisualStyleBackColor = true;
            this.btnCategory2.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory2.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory2.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory7
            // 
            this.btnCategory7.AllowDrop = true;
            resources.ApplyResources(this.btnCategory7, "btnCategory7");
            this.btnCategory7.Name = "btnCategory7";
            this.btnCategory7.UseVisualStyleBackColor = true;
            this.btnCategory7.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory7.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory7.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory11
            // 
            this.btnCategory11.AllowDrop = true;
            resources.ApplyResources(this.btnCategory11, "btnCategory11");
            this.btnCategory11.Name = "btnCategory11";
            this.toolTipCate.SetToolTip(this.btnCategory11, resources.GetString("btnCategory11.ToolTip"));
            this.btnCategory11.UseVisualStyleBackColor = true;
            this.btnCategory11.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory11.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory11.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory13
            // 
            this.btnCategory13.AllowDrop = true;
            resources.ApplyResources(this.btnCategory13, "btnCategory13");
            this.btnCategory13.Name = "btnCategory13";
            this.btnCategory13.UseVisualStyleBackColor = true;
            this.btnCategory13.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory13.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory13.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory4
            // 
            this.btnCategory4.AllowDrop = true;
            resources.ApplyResources(this.btnCategory4, "btnCategory4");
            this.btnCategory4.Name = "btnCategory4";
            this.btnCategory4.UseVisualStyleBackColor = true;
            this.btnCategory4.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory4.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory4.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnCategory19
            // 
            this.btnCategory19.AllowDrop = true;
            resources.ApplyResources(this.btnCategory19, "btnCategory19");
            this.btnCategory19.Name = "btnCategory19";
            this.btnCategory19.UseVisualStyleBackColor = true;
            this.btnCategory19.Click += new System.EventHandler(this.categoryButtons_Click);
            this.btnCategory19.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragDrop);
            this.btnCategory19.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoryButtons_DragEnter);
            this.btnCategory19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.categoryButtons_DoubleClick);
            // 
            // btnFirstPage
            // 
            resources.ApplyResources(this.btnFirstPage, "btnFirstPage");
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.UseVisualStyleBackColor = true;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnGoPage
            // 
            resources.ApplyResources(this.btnGoPage, "btnGoPage");
            this.btnGoPage.Name = "btnGoPage";
            this.btnGoPage.UseVisualStyleBackColor = true;
            this.btnGoPage.Click += new System.EventHandler(this.btnGoPage_Click);
            // 
            // btnLastPage
            // 
            resources.ApplyResources(this.btnLastPage, "btnLastPage");
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.UseVisualStyleBackColor = true;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // tvwProductCategory
            // 
            resources.ApplyResources(this.tvwProductCategory, "tvwProductCategory");
            this.tvwProductCategory.Name = "tvwProductCategory";
            this.tvwProductCategory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvwProductCategory_ItemDrag);
            this.tvwProductCategory.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwProductCategory_BeforeSelect);
            this.tvwProductCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwProductCategory_AfterSelect);
            // 
            // mcSubFormCategory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormCategory";
            this.Load += new System.EventHandler(this.ProductCategoryForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.gpCategoryDetails.ResumeLayout(false);
            this.gpCategoryDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
