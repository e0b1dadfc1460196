/*
 * Lets a user place one category's active products onto a grid of 25 buttons, page by page, by
 * dragging names from the list view onto buttons. The constructor loads the product list once, and
 * Load builds the list view, the page selector and the fixed button order. Every page change goes
 * through fillLayoutPage, which asks ProductManagement to fill each button by page and slot
 * number. The handlers share currentPageIndex (one-based) and selectedButton, the last button
 * clicked or dropped on. Auto layout rewrites the category's ProductButton rows directly in SQL
 * and then reloads page 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public partial class frmProductLayout : Form
    {
        /// <summary>
        /// Category being laid out; the constructor sets it, and it is passed with every load, save
        /// and color call.
        /// </summary>
        ProductCategory pCategory = null;
        int layoutPageCount;
        int currentPageIndex;
        /// <summary>
        /// The 25 grid buttons in slot order; slot number is list index + 1, filled by
        /// fillProductButtonList during Load.
        /// </summary>
        List<Button> buttonList = new List<Button>();
        /// <summary>
        /// Target of the clear and color actions; stays null until a button is clicked or receives
        /// a drop.
        /// </summary>
        Button selectedButton = null;
        /// <summary>
        /// Category-level button settings; may be null, so the drop handler checks it before using
        /// its color.
        /// </summary>
        CategoryButton categoryButton = null;
        List<Product> productList = new List<Product>();

        /// <summary>
        /// Only reachable through the public constructor below, which chains to it.
        /// </summary>
        private frmProductLayout()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmProductLayout(ProductCategory category)
            : this()
        {
            pCategory = category;
            // The list is read once here, so products added elsewhere while the form is open do
            // not appear until it is reopened.
            productList = new Product().GetActiveProductsByCategoryForIC( category);

            Text += string.Format("[{0}: {1}]",Language.Get("Menu_Category", global::BELVANIA.Properties.Resources.Menu_Category), category.Name);
        }

        #region
        /// <summary>
        /// Order matters: categoryButton is read before any drop can happen, and initLayout runs
        /// last because it fills buttonList before the first page is drawn.
        /// </summary>
        private void ProductLayoutForm_Load(object sender, EventArgs e)
        {
            getCategoryButtonInfo();
            initProductListview();
            displayActiveProducts(pCategory);
            initLayout();
        }
        private void getCategoryButtonInfo()
        {
            categoryButton = new CategoryButton().GetCategoryButton(pCategory);
        }
        /// <summary>
        /// 初始化ListView
        /// </summary>
        private void initProductListview()
        {
            //以method detail的形式显示ListView
            lvwProducts.View = View.Details;
            //Column的arrange为FALSE
            lvwProducts.AllowColumnReorder = false;
            //column Header样式为不可应答
            lvwProducts.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            //支持整行Select
            lvwProducts.FullRowSelect = true;
            //设置Column
            lvwProducts.Columns.Clear();
            // One column showing the product name.
            lvwProducts.Columns.Add(Language.Get("Name", global::BELVANIA.Properties.Resources.Name), 223, HorizontalAlignment.Left);
        }
        /// <summary>
        /// display active products
        /// </summary>
        private void displayActiveProducts(ProductCategory pCat)
        {
            ListViewItem lvi;
            foreach (Product p in productList)
            {
                lvi = new ListViewItem(p.Name);
                // The Product object rides in Tag so the drop handler can read it back from the
                // dragged item.
                lvi.Tag = p;
                lvwProducts.Items.Add(lvi);
            }
        }
        /// <summary>
        /// Enables navigation by position, e.g. with 3 pages: page 1 disables First/Back, page 3
        /// disables Last/Next, page 2 enables all four; a single page disables all four.
        /// </summary>
        private void setNavigatorButtonStatus()
        {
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
                else if ((currentPageIndex > 1) && (currentPageIndex < layoutPageCount))
                {
                    btnFirstPage.Enabled = btnLastPage.Enabled = btnBack.Enabled = btnNext.Enabled = true;
                }
            }
            else
            {
                btnFirstPage.Enabled = btnLastPage.Enabled = btnBack.Enabled = btnNext.Enabled = false;
            }
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            currentPageIndex = 1;
            // The combo box index is zero-based while pages are one-based, hence the - 1.
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Stays at 1 or above only because Back is disabled on page 1.
            currentPageIndex--;
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            currentPageIndex++;
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            currentPageIndex = layoutPageCount;
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }

        private void btnGoPage_Click(object sender, EventArgs e)
        {
            // Jumps to the page chosen in the combo box, converting its zero-based index to a page
            // number.
            currentPageIndex = cbCurrentPageIndex.SelectedIndex+1;
            setNavigatorButtonStatus();

            fillLayoutPage(currentPageIndex);
        }
        #endregion

        #region init layout
        /// <summary>
        /// 初始化layout,用于计算有多少页
        /// </summary>
        private void initLayout()
        {
            // Page count comes from configuration; the grid buttons must be in buttonList before
            // the first page is filled.
            setProductLayoutPageNum(AppConfiguration.CustomProductLayoutPageNum);
            fillProductButtonList();
            fillLayoutPage(currentPageIndex);//默认显示1

        }
        private void setProductLayoutPageNum(int pageNum)
        {
            layoutPageCount = pageNum;

            // A configured count of 0 or less becomes 1 page.
            if (layoutPageCount < 1) layoutPageCount = 1;
            for (int i = 0; i < layoutPageCount;i++ )
            {
                cbCurrentPageIndex.Items.Add(i+1);
            }
            cbCurrentPageIndex.SelectedIndex = 0;
            lblPageCount.Text = "/" + layoutPageCount.ToString();

            currentPageIndex = 1;
            setNavigatorButtonStatus();
        }
        private void fillProductButtonList()
        {
            // Each group of five is one row of the grid, so a button's slot comes from its place
            // here, not from the digit in its name; btnProduct21 is slot 5.
            buttonList.Add(btnProduct1);
            buttonList.Add(btnProduct2);
            buttonList.Add(btnProduct3);
            buttonList.Add(btnProduct4);
            buttonList.Add(btnProduct21);

            buttonList.Add(btnProduct5);
            buttonList.Add(btnProduct6);
            buttonList.Add(btnProduct7);
            buttonList.Add(btnProduct8);
            buttonList.Add(btnProduct22);

            buttonList.Add(btnProduct9);
            buttonList.Add(btnProduct10);
            buttonList.Add(btnProduct11);
            buttonList.Add(btnProduct12);
            buttonList.Add(btnProduct23);

            buttonList.Add(btnProduct13);
            buttonList.Add(btnProduct14);
            buttonList.Add(btnProduct15);
            buttonList.Add(btnProduct16);
            buttonList.Add(btnProduct24);

            buttonList.Add(btnProduct17);
            buttonList.Add(btnProduct18);
            buttonList.Add(btnProduct19);
            buttonList.Add(btnProduct20);
            buttonList.Add(btnProduct25);
        }

        /// <summary>
        /// 填充按钮
        /// </summary>
        private void fillLayoutPage(int pageIndex)
        {
            // Slots run from 1 to 25 for the given page.
            for (int i = 0; i < buttonList.Count; i++)
            {
                ProductManagement.GetProductLayout(pageIndex, i + 1, buttonList[i],pCategory);
            }
        }
        #endregion

        private void btnClear_Click(object sender, EventArgs e)
        {
            ProductButton pb = null;
            Product pd = null;
            // Works only on a button that was clicked or dropped onto, and only if it holds a
            // ProductButton in Tag.
            if (selectedButton != null)
            {
                pb = selectedButton.Tag as ProductButton;
                if (pb != null)
                {
                    // The user is asked to confirm only when the product is still found; otherwise
                    // the slot is cleared without asking.
                    pd = new Product().Get(pb.ProductID);
                    if (pd != null)
                    {
                        string msg = Language.Get("ConfirmClearProductFromPOSUI", global::BELVANIA.Properties.Resources.ConfirmClearProductFromPOSUI);
                        if (!App.Confirm(msg))
                            return;
                    }
                    // The button is reset only when the stored layout is cleared successfully.
                    if (ProductManagement.ClearProductLayout(selectedButton))
                    {
                        selectedButton.Text = string.Empty;
                        selectedButton.Tag = null;
                        selectedButton.BackColor = new Product().OriginalBackColor;
                    }
                }
            }
        }

        private void btnClearPage_Click(object sender, EventArgs e)
        {
            // One confirmation clears every slot on the current page; each button is reset only if
            // its own clear succeeds.
            string message = Language.Get("ConfirmClearAllProductsFromCurrentPage", global::BELVANIA.Properties.Resources.ConfirmClearAllProductsFromCurrentPage);
            if (App.Confirm(message))
            {
                for (int i = 0; i < buttonList.Count; i++)
                {
                    if (ProductManagement.ClearProductLayout(buttonList[i]))
                    {
                        buttonList[i].BackColor = ProductCategory.OriginalBackColor;
                        buttonList[i].Text = string.Empty;
                        buttonList[i].Tag = null;
                    }
                }
            }
        }

        private void btnSetBackColor_Click(object sender, EventArgs e)
        {
            if (selectedButton != null)
            {
                ColorDialog dlg = new ColorDialog();
                dlg.AllowFullOpen = true;
                dlg.AnyColor = true;
                dlg.Color = selectedButton.BackColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Saves the color for the button's slot on the current page before repainting
                    // it.
                    int buttonIndex = buttonList.IndexOf(selectedButton) + 1;
                    ProductManagement.SetProductBackColor(currentPageIndex, buttonIndex, pCategory, selectedButton, dlg.Color);

                    selectedButton.BackColor = dlg.Color;
                }
            }
        }
        private void productButtons_DoubleClick(object sender, MouseEventArgs e)
        {
            // A MouseDown with two clicks stands in for a double-click: it opens the color dialog
            // for selectedButton, which is set by the Click of the first press.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                btnSetBackColor_Click(null, null);

                // IndexOf gives -1 when nothing is selected, which falls to default. Indices 0, 5,
                // 10, 15 and 20 are the first button of a row; there the chosen color is saved and
                // applied to the whole row, e.g. index 10 covers indices 10 to 14, which are slots
                // 11 to 15. If the dialog was cancelled, the row takes the button's unchanged
                // color.
                int selectedIndex = buttonList.IndexOf(selectedButton);
                switch (selectedIndex)
                {
                    case 0:
                    case 5:
                    case 10:
                    case 15:
                    case 20:
                        for (int i = selectedIndex; i < selectedIndex + 5; i++)
                        {
                            ProductManagement.SetProductBackColor(currentPageIndex, i + 1, pCategory, buttonList[i], selectedButton.BackColor);
                            buttonList[i].BackColor = selectedButton.BackColor;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        private void lvwProducts_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The ListViewItem itself is the drag payload that productButtons_DragDrop reads.
            this.DoDragDrop(e.Item, DragDropEffects.Copy);
        }
        private void productButtons_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over a grid button is accepted as a copy.
            e.Effect = DragDropEffects.Copy;
        }

        private void productButtons_DragDrop(object sender, DragEventArgs e)
        {
            // Anything dropped that is not a ListViewItem carrying a Product does nothing.
            ListViewItem lvi = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;

            Product p = lvi != null ? lvi.Tag as Product : null;
            if (p != null)
            {
                // Modifiers and inactive products are refused with a message and nothing is saved.
                if (!p.FlagModifier)
                {
                    if (p.FlagActiveProduct)
                    {
                        // The drop target becomes the selected button, so clear and color act on
                        // it next.
                        selectedButton = sender as Button;
                        if (categoryButton != null)
                            selectedButton.Tag = new ProductButton(p.Id, pCategory.Id, categoryButton.ColorID,"");
                        int buttonIndex = buttonList.IndexOf(selectedButton) + 1;
                        // The label and category color are applied only if the save succeeds, and
                        // the color only when the category defines one.
                        if (ProductManagement.SaveProductLayout(currentPageIndex, buttonIndex, selectedButton, p))
                        {
                            selectedButton.Text = p.Name;
                            if (categoryButton != null && categoryButton.BackColor!=Color.Empty)
                                selectedButton.BackColor = categoryButton.BackColor;
                        }
                    }
                    else
                    {
                        App.Info(Language.Get("InActiveProductCanTDisplayOnPOSUI", global::BELVANIA.Properties.Resources.InActiveProductCanTDisplayOnPOSUI));
                    }
                }
                else
                {
                    App.Info(Language.Get("ModifierCanTBeShownOnPOS", global::BELVANIA.Properties.Resources.ModifierCanTBeShownOnPOS));
                }
            }
        }

        #region custom
        private void productButtons_Click(object sender, EventArgs e)
        {
            // Remembers the clicked grid button for the clear and color actions.
            selectedButton = sender as Button;
        }
        #endregion

        private void btnAutoLayout_Click(object sender, EventArgs e)
        {
            // If the connection test fails, no SQL runs and the form just reloads page 1.
            BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                StringBuilder sb = new StringBuilder();
                // Removes every button row for this category in both databases before rebuilding.
                sb.AppendLine(@"delete from ValnoLor.dbo.ProductButton where ProductCategoryID=@OldCateID;");
                sb.AppendLine(@"delete from IntelliConsole.dbo.ProductButton where ProductCategoryID=@OldCateID;");
                sql.CmdText = sb.ToString();
                sql.Param("@OldCateID", pCategory.Id);
                sql.Execute();

                // Adds one row per non-modifier product in productList order. Each new
                // ProductButtonID is the category's current maximum + 1, so IDs run 1, 2, 3 and so
                // on, and a product that already has a row is skipped.
                foreach (Product p in productList)
                {
                    if (!p.FlagModifier)
                    {
                        sb.Clear();
                        sb.AppendLine(@"if not exists(select * from IntelliConsole.dbo.ProductButton where ProductID=@ProductID and ProductCategoryID=@CateID)");
                        sb.AppendLine(@" begin");
                        sb.AppendLine(@" declare @ProductButtonID int");
                        sb.AppendLine(@" select @ProductButtonID=IsNull(MAX(ProductButtonID),0)+1 from IntelliConsole.dbo.ProductButton where ProductCategoryID=@CateID");
                        sb.AppendLine(@" Insert into IntelliConsole.dbo.ProductButton (ProductButtonID,ProductCategoryID,ProductID,ColorID,[Description],FlagBeDeleted,UpdatedDate,CreatedDate)");
                        sb.AppendLine(@" values(@ProductButtonID,@CateID,@ProductID,8,'IC',0,GETDATE(),GETDATE())");
                        sb.AppendLine(@" end");

                        sql.CmdText = sb.ToString();
                        sql.Param("@ProductID", p.Id);
                        sql.Param("@CateID", pCategory.Id);
                        sql.Execute();
                    }
                }
            }

            // Re-reads the category button info and redraws page 1 so the grid shows the rebuilt
            // layout.
            getCategoryButtonInfo();
            currentPageIndex = 1;
            cbCurrentPageIndex.SelectedIndex = currentPageIndex - 1;
            setNavigatorButtonStatus();
            fillLayoutPage(currentPageIndex);
        }
    }
}
