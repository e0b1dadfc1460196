/*
 * Shows the products of one category in a Windows Forms screen and runs the actions that change
 * them. Selecting a node in the category tree fills the product list, and selecting a row sets the
 * current product that the edit, delete and sold-out buttons work on. New and edited products come
 * back from a modal frmProductDetail dialog. This form then saves the product, its price,
 * promotion, combo selections, modifier groups, relations and image, and runs SQL through
 * SqlServer for product button rows and for category-wide bulk updates. The sort mode and the
 * sold-out id list are kept in fields and reapplied each time fillProductList redraws the rows.
 * Two further routines send categories and then products to a remote service, and open QR pages
 * for the listed products in batches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using BELVANIA.Data;
using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public partial class mcSubFormProduct : Form
    {
        /// <summary>
        /// Tree node that is highlighted now. AfterSelect sets it, LoadCategoryTree clears it, and
        /// BeforeSelect uses it to restore the colour of the node being left. The layout button is
        /// enabled only while it is non-null.
        /// </summary>
        private TreeNode currentCategoryNode = null;
        /// <summary>
        /// Set from the selected node's Tag with an "as" cast, so it becomes null when that node's
        /// Tag is not a ProductCategory. In that case the product list still shows the previous
        /// category. btnNewProduct_Click fills it from the saved product when it is null.
        /// </summary>
        private ProductCategory currentCategory = null;
        /// <summary>
        /// Products in the list, in display order. fillProductList replaces it with its sorted
        /// copy, so re-sorting, the price dialogs and the QR batches all see the order the user
        /// sees.
        /// </summary>
        private System.Collections.Generic.List<Product> productList = new System.Collections.Generic.List<Product>();
        /// <summary>
        /// Product behind the selected row, read back from the row's Tag. It is null when no row is
        /// selected, and setProductButtonStatus enables or disables the edit, delete and sold-out
        /// buttons from it.
        /// </summary>
        private Product currentProduct = null;
        /// <summary>
        /// Ids of sold-out products as last read by GetSlodOut; empty until a sold-out button or
        /// the terminal update button is used.
        /// </summary>
        private List<int> SlodOut = new List<int>();
        /// <summary>
        /// Row object for currentProduct. It is cleared at the same points as currentProduct, so
        /// the two always change together.
        /// </summary>
        private ListViewItem currentProductListItem = null;
        /// <summary>
        /// Price type names keyed by price type id, read once when the form is constructed.
        /// generateProductListItem uses it to label each price when a product has more than one
        /// price item.
        /// </summary>
        private Dictionary<int, ProductPriceType> Types = new ProductPriceItem ().GetProductPriceTypes();
        /// <summary>
        /// Product type codes keyed by id, filled by initPriceTypes and read when the type column
        /// is built. Unknown ids fall back to a fixed label instead of throwing.
        /// </summary>
        private Dictionary<int, ProductTypeCode> ProductTypeCodes = new Dictionary<int, ProductTypeCode>();
        /// <summary>
        /// Printers keyed by id, filled once by initPrinters. Dictionary.Add throws on a duplicate
        /// key and nothing clears this map first, so the method must run only once per form.
        /// </summary>
        private Dictionary<int, Printer> Printers = new Dictionary<int, Printer>();
        /// <summary>
        /// Sort mode read by fillProductList: 0 keeps the order as fetched, 1 number ascending, 2
        /// number descending, 3 name ascending, 4 name descending. It survives category changes, so
        /// a new category is shown in the last chosen order.
        /// </summary>
        private int ordertype = 0;
        /// <summary>
        /// Backing field for NewComboSelection. The property returns it only while the form's
        /// DialogResult is OK.
        /// </summary>
        private ComboSelection newComboSelection = null;

        public mcSubFormProduct()
        {
            // Language.Set receives the form only after InitializeComponent has created its
            // controls.
            InitializeComponent(); Language.Set(this);
        }

        /// <summary>
        /// Order matters: LoadCategoryTree leaves no node selected, so no product rows are built
        /// before initPriceTypes and initPrinters fill the lookups that generateProductListItem
        /// reads.
        /// </summary>
        private void ProductForm_Load(object sender, EventArgs e)
        {
            LoadCategoryTree();
            initProductListview();
            initPriceTypes();
            initPrinters();

            
        }

        private void initPrinters()
        {
            // Every printer returned by Printer.GetAll is added under its Id. Two printers with
            // the same Id would make Add throw and stop the load.
            List<Printer> _list = Printer.GetAll();
            foreach (Printer _printer in _list)
            {
                Printers.Add(_printer.Id, _printer);
            }
        }

        private void initPriceTypes()
        {
            // The map is cleared first, so calling this again reloads the codes without a
            // duplicate-key exception.
            ProductTypeCodes.Clear();

            List<ProductTypeCode> _list = ProductTypeCode.GetAll();

            foreach (ProductTypeCode _code in _list)
            {
                ProductTypeCodes.Add(_code.Id, _code);
            }
        }

        /// <summary>
        /// 重新载入分类树
        /// </summary>
        public void LoadCategoryTree()
        {
            // Rebuilds the tree from ProductManagement and then drops the selection. The chained
            // assignment sets both the tree's SelectedNode and currentCategoryNode to null, and
            // the layout button is then disabled.
            ProductManagement.LoadCategoryTree(tvwCategory);
            currentCategoryNode = tvwCategory.SelectedNode = null;
            setLayoutButtonStatus();
        }

        private void tvwCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reads the node from the tree itself rather than from e.Node. Both refer to the node
            // just selected.
            currentCategoryNode = tvwCategory.SelectedNode;

            if (currentCategoryNode != null)
            {
                // Blue marks the current node. tvwCategory_BeforeSelect sets it back to the normal
                // text colour when another node is chosen.
                currentCategoryNode.ForeColor = Color.Blue;

                currentCategory = currentCategoryNode.Tag as ProductCategory;

                if (currentCategory != null)   //分类树上的打印根节点（是nulll）
                {
                    // Loads the category's products from the data layer, then clears the selection
                    // state. Rows rebuilt by the load are unselected, so the edit, delete and
                    // sold-out buttons must reflect that.
                    displayProductsByCategory(currentCategory);
                    currentProduct = null;
                    currentProductListItem = null;
                    setProductButtonStatus();
                }
                else
                {
                }
            }
            // Runs for every selection, including nodes without a category, so the layout button
            // follows currentCategoryNode even when the product list is left unchanged.
            setLayoutButtonStatus();
        }

        //切换选择节点时触发
        private void tvwCategory_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Fires before the selection moves, while currentCategoryNode still points at the old
            // node, so it is the old node whose colour is reset.
            if (currentCategoryNode != null) currentCategoryNode.ForeColor = Color.FromName("ControlText");
        }

        //产品布局
        private void btnProductLayoutDetail_Click(object sender, System.EventArgs e)
        {
            // The permission check runs before anything else, so a user without edit permission on
            // "Product" gets only the message.
            if (!App.HasPermission("Product", PermissionType.Edit))
            {
                App.Info(Language.Get("TheUserHasNoPermissionToExecuteTheOperation",Resources.TheUserHasNoPermissionToExecuteTheOperation));
                return;
            }

            // The category is read again from the node's Tag, so a node without a ProductCategory
            // tag (such as the print root) opens nothing.
            if (currentCategoryNode != null)
            {
                currentCategory = currentCategoryNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    // productList holds the products shown for this category. When it is empty,
                    // the user must confirm before the layout editor opens.
                    if (productList.Count == 0)
                    {
                        string msg = Language.Get("CurrentCategoryDonTContainsAnyProductsDoYouWantToContinue", Resources.CurrentCategoryDonTContainsAnyProductsDoYouWantToContinue);
                        if (!App.Confirm(msg)) return;
                    }
                    frmProductLayout frm = new frmProductLayout(currentCategory);
                    frm.ShowDialog();
                }
            }
        }

        private void setLayoutButtonStatus()
        {
            // Equivalent to currentCategoryNode != null.
            btnProductLayoutDetail.Enabled = currentCategoryNode == null ? false : true;
        }

        //初始胡栏表头
        private void initProductListview()
        {
            // Details view with full-row selection. The header is non-clickable, so sorting is
            // done only by the order buttons through ordertype.
            lvwProducts.View = View.Details;
            lvwProducts.AllowColumnReorder = false;
            lvwProducts.HeaderStyle = ColumnHeaderStyle.Nonclickable;                	// the column header will be inactive
            lvwProducts.FullRowSelect = true;                                     // Need to turn this on since the subitems have no visible impact when selecting the row.

            // A 1×30 ImageList makes each details row 30 pixels high, because rows take the small
            // image height. The image itself is one pixel wide and is never drawn with content.
            ImageList il = new ImageList();
            il.ImageSize = new Size(1, 30);
            lvwProducts.SmallImageList = il;

            // Columns are cleared before they are added, so a second call does not duplicate them.
            // The order here (name, price, discount, type, image, printer, modifiers, description)
            // must match the order in which generateProductListItem adds subitems.
            lvwProducts.Columns.Clear();
            lvwProducts.Columns.Add(Language.Get("ProductName", "Product name"), 220, HorizontalAlignment.Left);
            lvwProducts.Columns.Add(Language.Get("Price","Price"), 220, HorizontalAlignment.Left);
            lvwProducts.Columns.Add(Language.Get("Discount", "打折"), 40, HorizontalAlignment.Left);
            lvwProducts.Columns.Add(Language.Get("Type", Resources.Type), 78, HorizontalAlignment.Right);
            lvwProducts.Columns.Add(Language.Get("Image", "Image"), 40, HorizontalAlignment.Left);
            lvwProducts.Columns.Add(Language.Get("Printer", "出单打印"), 110, HorizontalAlignment.Left);
            lvwProducts.Columns.Add(Language.Get("Modifier", "做法"), 200, HorizontalAlignment.Left);
            lvwProducts.Columns.Add(Language.Get("Description", "说明"), 300, HorizontalAlignment.Left);
        }

        /// <summary>
        /// 将产品对象加载到listview控件
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private ListViewItem generateProductListItem(Product p)
        {
            //后台-产品-做法
            string mdf = string.Empty;

            // The modifier column text is combo selection names followed by modifier group names,
            // each with a trailing space; for example selections "Soup" and "Rice" plus group
            // "Spicy" give "Soup Rice Spicy ".
            if (p.ComboSelections != null && p.ComboSelections.Count > 0)
            {
                foreach (ComboSelection selection in p.ComboSelections)
                {
                    mdf += selection.SelectionName + " ";
                }
            }

            //获得产品绑定的做法组
            if (p.ModifierGroupsForIC != null && p.ModifierGroupsForIC.Count > 0)
            {
                foreach (ModifierGroup modfiergroup in p.ModifierGroupsForIC)
                {
                    mdf += modfiergroup.Name + " ";
                }
            }

            // Price items come from the data layer for this product. Their count chooses among one
            // price, a labelled list, the combo label, or an empty cell.
            List<ProductPriceItem> priceItems = new ProductPriceItem().GetProductPricesByProductForIC(p);

            string priceText = string.Empty;

            // With one price item the text is the currency sign plus the price as a double; a
            // price of 12.5 gives "￥12.5".
            if (priceItems.Count == 1)
            {
                priceText = "￥" + ((double)priceItems[0].Price).ToString();
            }
            else if (priceItems.Count > 1)
            {
                // Each item is formatted and put in front of the text built so far, so the items
                // appear in reverse order. For A at 10 then B at 12 the text is "[B]￥12 [A]￥10 ",
                // with a trailing space.
                foreach (ProductPriceItem item in priceItems)
                {
                    // A price type id missing from Types makes the dictionary lookup throw. The
                    // catch skips that item and keeps the text built so far.
                    try
                    {
                        priceText = string.Format("[{0}]￥{1} {2}", Types[item.ProductPriceTypeID].ProductPriceTypeName, ((double)item.Price).ToString(), priceText);
                    }
                    catch
                    {
                    }
                }
            }
            else if (p.ComboPriceType == 1)
            {
                priceText = "拼菜中最高价";
            }

            string typetxt = string.Empty;

            // Type label precedence: open item, then combo, then modifier, then the product's type
            // code name. A code id missing from ProductTypeCodes gets a fixed fallback label.
            if (p.FlagOpenItem)
            {
                typetxt = "手写";
            }
            else if (p.FlagIsCombo)
            {
                typetxt = "套餐";
            }
            else if (p.FlagModifier)
            {
                typetxt = "做法调配";
            }
            else if (ProductTypeCodes.ContainsKey(p.ProductTypeCodeID))
            {
                typetxt = ProductTypeCodes[p.ProductTypeCodeID].ProductType;
            }
            else
            {
                typetxt = "未知";
            }

            string printertxt = string.Empty;

            // The printer column is empty when kitchen printing is disabled. When the product
            // prints with its main product, a fixed label is shown. Otherwise the names of up to
            // three printers are listed.
            if (!p.FlagDisableKitchenPrinting)
            {
                if (p.FlagPrintToProduct)
                {
                    printertxt = "跟随主产品";
                }
                else
                {
                    // Ids of zero or less, and ids missing from Printers, add nothing. The first
                    // printer's name starts the text without a separator.
                    if (p.PrinterID > 0)
                    {
                        if (Printers.ContainsKey(p.PrinterID))
                        {
                            printertxt += Printers[p.PrinterID].Name;
                        }
                    }

                    // The second printer is skipped when it repeats the first. The third is
                    // skipped when it repeats either of the others, so ids 5, 5, 7 produce "name5
                    // name7" with two spaces between.
                    if (p.PrinterID2 > 0 && p.PrinterID2 != p.PrinterID)
                    {
                        if (Printers.ContainsKey(p.PrinterID2))
                        {
                            printertxt = printertxt + "  " + Printers[p.PrinterID2].Name;
                        }
                    }


                    if (p.PrinterID3 > 0 && p.PrinterID3 != p.PrinterID2 && p.PrinterID3 != p.PrinterID)
                    {
                        if (Printers.ContainsKey(p.PrinterID3))
                        {
                            printertxt = printertxt + "  " + Printers[p.PrinterID3].Name;
                        }
                    }
                }
            }

            // The first column reads "[number][unit] name"; for example number 101, unit "cup" and
            // name "Tea" give "[101][cup] Tea".
            ListViewItem item2 = new ListViewItem(string.Format("[{0}][{1}] {2}", p.ProductNumber, p.UnitName, p.Name));

            item2.SubItems.Add(priceText);
            item2.SubItems.Add(p.FlagDiscountAllowed ? Language.Get("Y", Resources.Y) : Language.Get("N", Resources.N));
            item2.SubItems.Add(typetxt);
            // Image shows Y when ImageFile is longer than one character.
            item2.SubItems.Add(p.ImageFile.Length > 1 ? Language.Get("Y", Resources.Y) : Language.Get("N", Resources.N));
            item2.SubItems.Add(printertxt);
            item2.SubItems.Add(mdf);

            string Description = string.Empty;
            // Description text: the related promotion name (only when its Id is positive), then
            // the product description. When both are empty it becomes a gift/no-gift tag, and a
            // net-shop tag is appended when that flag is set.
            if (p.RelatedPromotion != null && p.RelatedPromotion.Id > 0)
            {
                Description = Description + p.RelatedPromotion.Name + " ";
            }
            Description += p.Description;
            if (Description == string.Empty)
            {
                Description += (p.FlagAllowGift ? "[可赠送]" : "[不可赠送]");
            }
            if (p.FlagNetShopEnabled)
            {
                Description += " [网店]";
            }
            item2.SubItems.Add(Description);
            // Row font is the item's font family at size 12.
            item2.Font = new System.Drawing.Font(item2.Font.FontFamily, 12, System.Drawing.FontStyle.Regular);
            // Modifier products are drawn green and combos orange-red. The check for modifier
            // comes first, so a product flagged as both is green.
            if (p.FlagModifier)
            {
                item2.ForeColor = Color.Green;
            }
            else if (p.FlagIsCombo)
            {
                item2.ForeColor = Color.OrangeRed;
            }

            // The Tag carries the Product. Selection, double-click editing and the bulk-update
            // checks in updateProduct read it back from the rows.
            item2.Tag = p;

            return item2;
        }

        private void displayProductsByCategory(ProductCategory cat)
        {
            // The cache entry under this key is dropped before the products are read, so each
            // category display starts from the data layer.
            Cache.Clear("Products.ALL"); 
            // Replaces productList with the active products of the category. fillProductList then
            // sorts it and stores the sorted order back.
            productList = new Product().GetActiveProductsByCategoryForIC(cat);
            fillProductList(productList);

            // Header text is built from localized pieces around the category name. The total count
            // is appended only when the category has products.
            lblProductListHead.Text = Language.Get("Category",Resources.Category) + cat.Name + Language.Get("SProductList",Resources.SProductList);
            if (productList.Count != 0)
            {
                lblProductListHead.Text += string.Format("[{0}: {1}]",Language.Get("TotalItemCount",Resources.TotalItemCount), productList.Count.ToString());
            }
        }

        private void fillProductList(System.Collections.Generic.List<Product> products)
        {
            // With ordertype 0 the given list is used as is, with no copy. Every other mode builds
            // a new list with a LINQ sort, which keeps the original order among equal keys.
            List<Product> products2 = products;

            if (ordertype == 1)
            {
                products2 = products.OrderBy(prod => prod.ProductNumber).ToList();
            }
            else if (ordertype == 2)
            {
                products2 = products.OrderByDescending(prod => prod.ProductNumber).ToList();
            }
            else if (ordertype == 3)
            {
                products2 = products.OrderBy(prod => prod.Name).ToList();
            }
            else if (ordertype == 4)
            {
                products2 = products.OrderByDescending(prod => prod.Name).ToList();
            }

            // All rows are rebuilt from scratch, so any earlier row selection is lost.
            lvwProducts.Items.Clear();
            foreach (Product p in products2)
            {
                lvwProducts.Items.Add(generateProductListItem(p));
            }
            // Stores the sorted order. Later calls such as sold-out refreshes then start from an
            // already sorted list.
            productList = products2;
        }

        private void lvwProducts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With MultiSelect off, at most one row is selected. When none is, both the row and
            // the product are cleared before the buttons are updated.
            if (lvwProducts.SelectedItems.Count == 0)
            {
                currentProductListItem = null;
                currentProduct = null;
            }
            else
            {
                currentProductListItem = lvwProducts.SelectedItems[0];
                currentProduct = currentProductListItem.Tag as Product;
            }
            setProductButtonStatus();
        }

        private void lvwProducts_Click(object sender, System.EventArgs e)
        {
        }

        private void lvwProducts_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click does the same as the edit button. When nothing is selected it shows no
            // message.
            if (currentProduct != null)
            {
                updateProduct(currentProduct);
            }
        }

        #region new 
        /// <summary>
        /// Steps run in a set order. The product is saved first so that it has an Id. The price,
        /// promotion, combo selections, modifier groups, relations, image copy and button row all
        /// use that Id or the saved instance returned by Save.
        /// </summary>
        private void btnNewProduct_Click(object sender, System.EventArgs e)
        {
            frmProductDetail productDetail = new frmProductDetail(currentCategory);
            if (productDetail.ShowDialog() == DialogResult.OK)
            {

                Product p = productDetail.NewProduct;

                // The chosen image path is set aside and ImageFile is blanked for the first save.
                // The file is copied later under the new Id, and only then is ImageFile set to
                // that file name.
                string image = p.ImageFile;
                p.ImageFile = string.Empty;
                p.CreateDate = DateTime.Now;
                p.UpdateDate = DateTime.Now;
                p = p.Save();

                // The dialog saves its own ingredient group and spend-time data. This form only
                // calls these two methods after the product exists.
                productDetail.SaveIngredientGroup();

                productDetail.SaveSpendTime();

                //保存产品价格！
                ProductPrice productPrice = productDetail.NewProductPrice;
                // The price from the dialog is linked to the saved instance p, which carries the
                // new Id, before the price is saved.
                productPrice.RelatedProduct = p;
                productPrice.Save();

                // When the dialog was opened without a category, the saved product's category is
                // used, so the list refresh below has a category to show.
                if (currentCategory == null) currentCategory = ProductCategory.GetCategory(p.ProductCategoryID);


                //保存促销
                Promotion promotion = productDetail.NewPromotion;
                PromotionProductDetail.SaveAssociation(p, promotion);

                //创建套餐选择组、组内产品
                if (p.FlagIsCombo)
                {
                    List<ComboSelection> selections = productDetail.ComboSelectionList;
                    List<List<Product>> productLists = productDetail.ComboSelectionProductList;

                    // Null entries are skipped, but the index still advances. SelectionNumber
                    // therefore matches the entry's position in the dialog, and productLists[i]
                    // stays paired with selections[i].
                    for (int i = 0; i < selections.Count; i++)
                    {
                        ComboSelection comboSelection = selections[i];
                        if (comboSelection != null)
                        {
                            comboSelection.SelectionNumber = i;
                            p.Associate(comboSelection);

                            foreach (Product prd in productLists[i])
                            {
                                comboSelection.AddItem(prd);
                            }
                        }
                    }
                    //保存拼菜子产品界面布局
                    SaveComboSelectionDetailLeyout(productDetail. ComboSelectionDetailLeyout  ,p) ;
                }

                //更新产品和做法组的对应关系
                if (productDetail.ModifierGroupsUpdated && !p.FlagModifier)
                {
                    // For non-modifier products whose groups changed in the dialog, every existing
                    // group link is removed and then each group chosen in the dialog is linked.
                    foreach (ModifierGroup modifierGroup in p.ModifierGroups)
                    {
                        p.UnAssociate(modifierGroup);
                    }

                    foreach (ModifierGroup modifierGroup in productDetail.NewModifierGroups)
                    {
                        p.Associate(modifierGroup);
                    }
                }

                //重新填充产品列表
                displayProductsByCategory(currentCategory);
                //更新产品缓存列表
                ProductManagement.ProductInfoUpdate();

                //保存产品关联关系
                saveRelationProduct(productDetail.dataGridView_Data, p.Id);

                //复制图片到指定目录
                if (image.Length > 0)
                {
                    // The extension is taken from the last dot, so "photo.v2.jpg" gives ".jpg".
                    // For product Id 42 the target becomes "42.jpg" in the Mobile\img\Product
                    // folder under the application base directory.
                    int s = image.LastIndexOf(".");
                    string ext = image.Substring(s);
                    string path = AppDomain.CurrentDomain.BaseDirectory + "Mobile\\img\\Product\\";
                    string filename = p.Id + ext; ;
                    string err = "";

                    // When the chosen file already is the target path, nothing is copied and
                    // ImageFile stays blank. Otherwise the image is saved with the 1024 and 768
                    // size arguments and the product is updated with the new file name.
                    if (image != (path+filename))
                    {
                        Utility.SaveImage(image, path, filename, 1024, 768, out err);

                        p.ImageFile = filename;
                        p.Update();
                    }
                }
                // Non-modifier products get one button row in another database's ProductButton
                // table, added only if none exists for this product and category. The new
                // ProductButtonID is the category's highest plus one, or 1 when the category has
                // none; a highest of 7 gives 8.
                if (!p.FlagModifier)
                {
                    SqlServer dbhelper = new SqlServer();
                    if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        System.Text.StringBuilder sb = new StringBuilder();
                        sb.AppendLine("if not exists(select * from IntelliConsole.dbo.ProductButton where ProductID=@ProductID and ProductCategoryID=@CateID)");
                        sb.AppendLine(" begin");
                        sb.AppendLine(" declare @ProductButtonID int");
                        sb.AppendLine(" select @ProductButtonID=IsNull(MAX(ProductButtonID),0)+1 from IntelliConsole.dbo.ProductButton where ProductCategoryID=@CateID");
                        sb.AppendLine(" Insert into IntelliConsole.dbo.ProductButton (ProductButtonID,ProductCategoryID,ProductID,ColorID,[Description],FlagBeDeleted,UpdatedDate,CreatedDate)");
                        sb.AppendLine(" values(@ProductButtonID,@CateID,@ProductID,8,'IC',0,GETDATE(),GETDATE())");
                        sb.AppendLine(" end");
                        dbhelper.CmdText = sb.ToString();
                        dbhelper.Param("@ProductID", p.Id);
                        dbhelper.Param("@CateID", p.ProductCategoryID);
                        dbhelper.Execute();
                    }

                }
                // After a successful save the handler calls itself, so the new-product dialog
                // opens again for the next product. The chain ends when the dialog closes with any
                // result other than OK.
                btnNewProduct_Click(sender, e);
            }
        }
        #endregion new 

        private void btnDeleteProduct_Click(object sender, System.EventArgs e)
        {
            if (currentProduct != null)
            {
                // Nothing is deleted unless the user confirms. The spend-time rows and list
                // refresh follow only when ProductManagement reports that the delete worked.
                if (App.Confirm(Language.Get("ConfirmDeletingTheProduct", Resources.ConfirmDeletingTheProduct)))
                {
                    if (ProductManagement.DeleteProduct(currentProduct))
                    {
                        // Uses currentProduct's Id before the field is cleared on the next line.
                        DelSpendTime(currentProduct.Id);
                        currentProduct = null;
                        currentProductListItem = null;
                        // Reloads the same category, so the deleted product's row disappears and
                        // no row stays selected.
                        displayProductsByCategory(currentCategory);

                        //更新产品缓存列表
                        ProductManagement.ProductInfoUpdate();

                        setProductButtonStatus();
                    }
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAProduct", Resources.PleaseFirstSelectAProduct));
            }
        }
        /// <summary>
        /// Marks every spend-time row of the product as deleted and not yet synced, rather than
        /// removing the rows. It returns quietly when there is no connection, and the catch ignores
        /// any error.
        /// </summary>
        private void DelSpendTime(int ID) {
            try{
                SqlServer dbhelper = new  SqlServer();
                if  (!dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString())){
                    return ;
                }
                System.Text.StringBuilder sb=new StringBuilder () ;
                sb.AppendLine("Update [dbo].[ProductSpendTime] set [FlagBeDeleted]=@FlagBeDeleted,FlagSyncToServer=@FlagSyncToServer where ProductID=@ProductID");
                dbhelper.CmdText=sb.ToString () ;
                dbhelper.Param("@ProductID",ID) ;
                dbhelper.Param("@FlagBeDeleted",true);
                dbhelper.Param("@FlagSyncToServer",false );
                dbhelper.Execute() ;             
            }catch {            
            }      
        }

        private void btnEditProduct_Click(object sender, System.EventArgs e)
        {
            if (currentProduct != null)
            {
                updateProduct(currentProduct);
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAProduct", Resources.PleaseFirstSelectAProduct));
            }
        }

        public ComboSelection NewComboSelection
        {
            get
            {
                // Returns the combo selection only when this form closed with OK, and null for any
                // other result.
                if (DialogResult == DialogResult.OK)
                    return newComboSelection;

                return null;
            }
        }

        private void updateProduct(Product product)
        {
            // The old category, unit, type, printers and flags are copied before the dialog opens.
            // After saving, each one that differs from the edited product can trigger a
            // category-wide update below.
            int oldcategoryid = product.ProductCategoryID;
            int oldunitid = product.ProductUnitID;
            int oldtypeid = product.ProductTypeCodeID;
            int oldprinterid = product.PrinterID;
            int oldprinterid2 = product.PrinterID2;
            int oldprinterid3 = product.PrinterID3;
            bool flagDiscountAllowed = product.FlagDiscountAllowed;
            bool flagAllowGift = product.FlagAllowGift;
            bool flagNetShopEnabled = product.FlagNetShopEnabled;

            frmProductDetail productDetail = new frmProductDetail(product);
            if (productDetail.ShowDialog() == DialogResult.OK)
            {
                Product p = productDetail.NewProduct;
                p.UpdateDate = DateTime.Now;

                // The product is updated, then the dialog's price is saved and its spend-time data
                // stored. Unlike the new-product path, the price is not linked to the product
                // here.
                p.Update();
                productDetail.NewProductPrice.Save();
                productDetail.SaveSpendTime();



                //更改为直接创建促销，不需要进行判断是否已经有关联关系, 在程序内会进行判断是否需要创建
                Promotion promotion = productDetail.NewPromotion;
                PromotionProductDetail.SaveAssociation(p, promotion);

                // When the modifier flag was toggled: a product that is no longer a modifier is
                // removed as an item from every modifier group that held it, and a product that
                // became a modifier is unlinked from the modifier groups attached to it.
                if (productDetail.ModifierFlagChanged)
                {
                    if (!p.FlagModifier)
                    {
                        List<ModifierGroup> modifierGroups = new ModifierGroupItem().GetParentModifierGroups(product);
                        if (modifierGroups.Count != 0)
                        {
                            foreach (ModifierGroup modifierGroup in modifierGroups)
                            {
                                modifierGroup.RemoveItem(product);
                            }
                        }
                    }
                    else
                    {
                        List<ModifierGroup> modifierGroups = new Modifier().GetModifierGroups(p);
                        if (modifierGroups.Count != 0)
                        {
                            foreach (ModifierGroup modifierGroup in modifierGroups)
                            {
                                ProductModifierGroupDetail.UnAsscoiate(p, modifierGroup);
                            }
                        }
                    }
                }

                if (p.FlagIsCombo)
                {
                    // The dialog's selections and per-selection product lists are copied into new
                    // lists before p.ComboSelections is cleared. If the dialog hands out the
                    // product's own list, clearing it then leaves the copies to iterate.
                    List<ComboSelection> _cs = new List<ComboSelection>();
                    _cs.AddRange(productDetail.ComboSelectionList);

                    List<List<Product>> _pi = new List<List<Product>>();
                    foreach (List<Product> item in productDetail.ComboSelectionProductList)
                    {
                        List<Product> item2 = new List<Product>();
                        item2.AddRange(item);

                        _pi.Add(item2);
                    }

                    p.ComboSelections.Clear();

                    for (int i = 0; i < _cs.Count; i++)
                    {
                        ComboSelection comboSelection = _cs[i];

                        // The position in the list becomes SelectionNumber. Entries with a
                        // positive Id are updated in place, and others are inserted; Insert
                        // returns the instance used from then on, and a null result skips that
                        // entry.
                        comboSelection.SelectionNumber = i;

                        if (_cs[i].Id > 0)
                            comboSelection.Update();
                        else
                            comboSelection = comboSelection.Insert();

                        if (comboSelection != null)
                        {
                            comboSelection.Items.Clear();
                            comboSelection.Items.AddRange(_cs[i].Items);

                            p.Associate(comboSelection);

                            // Products for the selection come from the copied list at the same
                            // index, so _pi[i] must stay paired with _cs[i].
                            foreach (Product prd in _pi[i])
                            {
                                comboSelection.AddItem(prd);
                            }
                        }
                    }

                    SaveComboSelectionDetailLeyout(productDetail.ComboSelectionDetailLeyout, p);
                }

                if (productDetail.ModifierGroupsUpdated && !p.FlagModifier)
                {
                    foreach (ModifierGroup modifierGroup in p.ModifierGroups)
                    {
                        p.UnAssociate(modifierGroup);
                    }

                    foreach (ModifierGroup modifierGroup in productDetail.NewModifierGroups)
                    {
                        p.Associate(modifierGroup);
                    }
                }

                // The selection is cleared before the list is redrawn or the row replaced, and the
                // buttons are updated to match.
                currentProduct = null;
                currentProductListItem = null;
                setProductButtonStatus();

                //保存产品关联关系
                saveRelationProduct(productDetail.dataGridView_Data, p.Id);

                //更新产品缓存列表
                ProductManagement.ProductInfoUpdate();

                // Set when any category-wide update is accepted. The whole list is then reloaded;
                // otherwise only the edited row is replaced.
                bool flag = false;
                //批量修改时，如果修改分类
                if (oldcategoryid != p.ProductCategoryID)
                {
                    if (!p.FlagModifier)
                    {
                        SqlServer dbhelper = new SqlServer();
                        if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                        {
                            System.Text.StringBuilder sb = new StringBuilder();
                            sb.AppendLine("delete from ValnoLor.dbo.ProductButton where ProductID=@ProductID and ProductCategoryID=@OldCateID;");
                            sb.AppendLine("delete from IntelliConsole.dbo.ProductButton where ProductID=@ProductID and ProductCategoryID=@OldCateID;");
                            sb.AppendLine("if not exists(select * from IntelliConsole.dbo.ProductButton where ProductID=@ProductID and ProductCategoryID=@CateID)");
                            sb.AppendLine(" begin");
                            sb.AppendLine(" declare @ProductButtonID int");
                            sb.AppendLine(" select @ProductButtonID=IsNull(MAX(ProductButtonID),0)+1 from IntelliConsole.dbo.ProductButton where ProductCategoryID=@CateID");
                            sb.AppendLine(" Insert into IntelliConsole.dbo.ProductButton (ProductButtonID,ProductCategoryID,ProductID,ColorID,[Description],FlagBeDeleted,UpdatedDate,CreatedDate)");
                            sb.AppendLine(" values(@ProductButtonID,@CateID,@ProductID,8,'IC',0,GETDATE(),GETDATE())");
                            sb.AppendLine(" end");
                            dbhelper.CmdText = sb.ToString();
                            dbhelper.Param("@ProductID", p.Id);
                            dbhelper.Param("@OldCateID", oldcategoryid);
                            dbhelper.Param("@CateID", p.ProductCategoryID);
                            dbhelper.Execute();
                        }
                    }
                }


                //批量修改打印机
                if (oldprinterid != p.PrinterID ||
                    oldprinterid2 != p.PrinterID2 ||
                    oldprinterid3 != p.PrinterID3)
                {
                    // Looks for the first row whose product has the old printer triple, and the
                    // loop stops at that first match. The user is asked only when that row is the
                    // edited product; with A then B both using (1,0,0), editing B finds A first
                    // and shows no prompt.
                    for (int i = 0; i < lvwProducts.Items.Count; i++)
                    {
                        Product p2 = lvwProducts.Items[i].Tag as Product;
                        if (p2.PrinterID == oldprinterid &&
                            p2.PrinterID2 == oldprinterid2 &&
                            p2.PrinterID3 == oldprinterid3)
                        {
                            if (p2.Id == p.Id)
                            {
                                if (App.Confirm("是否同时更新此分类下所有产品的打印机"))
                                {
                                    flag = true;

                                    SqlServer dbhelper = new SqlServer();
                                    if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                                    {
                                        // The update covers products in the edited product's
                                        // current category whose three printer ids all equal the
                                        // old triple exactly. Products with any other printer
                                        // combination keep theirs.
                                        dbhelper.CmdText = "Update dbo.Product set PrinterID=@PrinterID,PrinterID2=@PrinterID2,PrinterID3=@PrinterID3 where ProductCategoryID=@ProductCategoryID and PrinterID=@OldPrinterID and PrinterID2=@OldPrinterID2 and PrinterID3=@OldPrinterID3";
                                        dbhelper.Param("@PrinterID", p.PrinterID);
                                        dbhelper.Param("@PrinterID2", p.PrinterID2);
                                        dbhelper.Param("@PrinterID3", p.PrinterID3);
                                        dbhelper.Param("@ProductCategoryID", p.ProductCategoryID);
                                        dbhelper.Param("@OldPrinterID", oldprinterid);
                                        dbhelper.Param("@OldPrinterID2", oldprinterid2);
                                        dbhelper.Param("@OldPrinterID3", oldprinterid3);
                                        dbhelper.Execute();
                                    }
                                }
                            }

                            break;
                        }
                    }
                }

                if (flagDiscountAllowed != p.FlagDiscountAllowed)
                {
                    // The discount change is offered for the whole category only when the edited
                    // product is in the first row of the list. Editing the third row changes only
                    // that product.
                    Product p2 = lvwProducts.Items[0].Tag as Product;
                    if (p2.Id == p.Id)
                    {
                        if (App.Confirm("是否同时更新此分类下所有产品的打折设置"))
                        {
                            flag = true;

                            SqlServer dbhelper = new SqlServer();
                            if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                            {
                                // Only products whose discount flag still has the old value are
                                // switched, so the statement moves the category from the old
                                // setting to the new one.
                                dbhelper.CmdText =  "Update dbo.Product set FlagDiscountAllowed=@FlagDiscountAllowed where ProductCategoryID=@ProductCategoryID AND FlagDiscountAllowed=@OldFlagDiscountAllowed  ";
                                dbhelper.Param("@FlagDiscountAllowed", p.FlagDiscountAllowed);
                                dbhelper.Param("@OldFlagDiscountAllowed",flagDiscountAllowed);
                                dbhelper.Param("@ProductCategoryID", p.ProductCategoryID);
                                dbhelper.Execute();
                            }
                        }
                    }
                }

                if (flagAllowGift != p.FlagAllowGift)
                {
                    // Same first-row rule as the discount flag. The SQL changes only products
                    // still holding the old gift setting.
                    Product p2 = lvwProducts.Items[0].Tag as Product;
                    if (p2.Id == p.Id)
                    {
                        if (App.Confirm("是否同时更新此分类下所有产品的可赠送设置"))
                        {
                            flag = true;

                            SqlServer dbhelper = new SqlServer();
                            if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                            {
                                dbhelper.CmdText =   "Update dbo.Product set FlagAllowGift=@FlagAllowGift where ProductCategoryID=@ProductCategoryID AND FlagAllowGift=@OldFlagAllowGift ";
                                dbhelper.Param("@FlagAllowGift", p.FlagAllowGift);
                                dbhelper.Param("@OldFlagAllowGift", flagAllowGift);
                                dbhelper.Param("@ProductCategoryID", p.ProductCategoryID);
                                dbhelper.Execute();
                            }
                        }
                    }
                }
                if (oldtypeid != p.ProductTypeCodeID)
                {
                    // Type code changes are copied only to products in the category that still
                    // have the old type code id.
                    Product p2 = lvwProducts.Items[0].Tag as Product;
                    if (p2.Id == p.Id)
                    {
                        if (App.Confirm("是否同时更新此分类下所有产品的类型"))
                        {
                            flag = true;

                            SqlServer dbhelper = new SqlServer();
                            if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                            {
                                dbhelper.CmdText =  "Update dbo.Product set ProductTypeCodeID=@ProductTypeCodeID where ProductCategoryID=@ProductCategoryID  and  ProductTypeCodeID=@OldProductTypeCodeID ";
                                dbhelper.Param("@ProductTypeCodeID", p.ProductTypeCodeID);
                                dbhelper.Param("@OldProductTypeCodeID", oldtypeid);
                                dbhelper.Param("@ProductCategoryID", p.ProductCategoryID);
                                dbhelper.Execute();
                            }
                        }
                    }
                }

                if (flagNetShopEnabled != p.FlagNetShopEnabled)
                {
                    Product p2 = lvwProducts.Items[0].Tag as Product;
                    if (p2.Id == p.Id)
                    {
                        if (App.Confirm("是否同时更新此分类下所有产品的网店设置"))
                        {
                            flag = true;

                            SqlServer dbhelper = new SqlServer();
                            if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                            {
                                // This statement has no old-value condition, so every product in
                                // the category gets the edited product's net-shop flag.
                                dbhelper.CmdText =  "Update dbo.Product set FlagNetShopEnabled=@FlagNetShopEnabled where ProductCategoryID=@ProductCategoryID ";
                                dbhelper.Param("@FlagNetShopEnabled", p.FlagNetShopEnabled);
                                dbhelper.Param("@ProductCategoryID", p.ProductCategoryID);
                                dbhelper.Execute();
                            }
                        }
                    }
                }

                if (oldunitid != p.ProductUnitID)
                {
                    // Unit changes are copied only to products that still have the old unit id.
                    // Like the other bulk updates, it is offered only when the edited product is
                    // the first row.
                    Product p2 = lvwProducts.Items[0].Tag as Product;
                    if (p2.Id == p.Id)
                    {
                        if (App.Confirm("是否同时更新此分类下所有产品的单位"))
                        {
                            flag = true;

                            SqlServer dbhelper = new SqlServer();
                            if (dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                            {
                                dbhelper.CmdText =  "Update dbo.Product set ProductUnitID=@ProductUnitID where ProductCategoryID=@ProductCategoryID and  ProductUnitID=@OldProductUnitID ";
                                dbhelper.Param("@ProductUnitID", p.ProductUnitID);
                                dbhelper.Param("@OldProductUnitID", oldunitid);
                                dbhelper.Param("@ProductCategoryID", p.ProductCategoryID);
                                dbhelper.Execute();
                            }
                        }
                    }
                }

                // After a bulk update the whole category is reloaded, since other rows changed
                // too. Otherwise the selected row is replaced in place with a row built from the
                // saved product.
                if (flag)
                {
                    displayProductsByCategory(currentCategory);
                }
                else
                {
                    this.lvwProducts.Items[this.lvwProducts.SelectedIndices[0]] = generateProductListItem(p);
                }

            }
        }

        private void setProductButtonStatus()
        {
            // With no product selected, the edit, sold-out and clear buttons are disabled. The
            // delete button is disabled only when the user lacks delete permission; otherwise it
            // keeps its current state.
            if (currentProduct == null)
            {
                if (!App.HasPermission("Product", PermissionType.Delete))
                    btnDeleteProduct.Enabled = false;
                btnEditProduct.Enabled = false;
                btnSlodOut.Enabled = false;
                btnClear.Enabled = false;
            }
            else
            {
                if (!App.HasPermission("Product", PermissionType.Delete))
                    btnDeleteProduct.Enabled = false;
                else
                    btnDeleteProduct.Enabled = true;

                btnEditProduct.Enabled = true;
                btnSlodOut.Enabled = true;

                // Clear is enabled only when the selected product's Id is in SlodOut. Because
                // SlodOut stays empty until a sold-out action or the terminal update reads it,
                // Clear starts disabled for every product.
                if (SlodOut.Contains(currentProduct.Id))
                {
                    btnClear.Enabled = true;
                }
                else
                {
                    btnClear.Enabled = false;
                }
            }

            // Clear-all depends only on whether any sold-out ids were read, not on the selection.
            if (SlodOut.Count > 0)            
            {
                btnClearAll.Enabled = true;                
            }
            else
            {
                btnClearAll.Enabled = false;
            }
        }

        private void btnSlodOut_Click(object sender, EventArgs e)
        {
            if (currentProduct != null)
            {
                // Stores the sold-out mark with an empty terminal string and the current user's
                // Id. SlodOut is then re-read and the rows redrawn from productList in memory.
                new Product().SaveSlodOut(currentProduct.Id, string.Empty, App.CurrentUser.Id);
                SlodOut = new Product().GetSlodOut();
                fillProductList(productList);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Enabled only while the selected product is in SlodOut. It makes the same SaveSlodOut
            // call for that product, then reloads SlodOut and redraws the rows.
            new Product().SaveSlodOut(currentProduct.Id, string.Empty, App.CurrentUser.Id);
            SlodOut = new Product().GetSlodOut();
            fillProductList(productList);
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // Clears with an empty terminal string, then re-reads SlodOut so that the clear-all
            // and clear buttons follow the stored state.
            new Product().ClearAllSlodOut(string.Empty);
            SlodOut = new Product().GetSlodOut();
            fillProductList(productList);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Terminals whose type is Printer are skipped. Every other terminal has its sold-out
            // list cleared and then rewritten from SlodOut, one SaveSlodOut call per id.
            List<Terminal> _list = Terminal.GetAll();
            SlodOut = new Product().GetSlodOut();

            string successTxt = string.Empty;
            string failTxt = string.Empty;

            foreach (Terminal _terminal in _list)
            {
                if (_terminal.Type == TerminalType.Printer)
                    continue;

                if (new Product().ClearAllSlodOut(_terminal.TerminalNumber))
                {
                    // SlodOut is re-read from the stored state before the loop, and its ids are
                    // written back to each terminal cleared here.
                    foreach (int _id in SlodOut)
                    {
                        new Product().SaveSlodOut(_id, _terminal.TerminalNumber, App.CurrentUser.Id);
                    }
                    successTxt += _terminal.TerminalNumber + " ";
                }
                else
                {
                    // A terminal whose clear returns false is only listed as failed, and none of
                    // the ids are written to it.
                    failTxt += _terminal.TerminalNumber + " ";
                }
            }


            string temp = string.Empty;

            // With T1 succeeding and T2 failing, the message is "T1 update successfully., T2
            // Update failed !". When only failures occur, the text starts with ", ".
            if (successTxt.Length > 1)
            {
                temp += successTxt + Language.Get("updatesuccessfully",
                                                "update successfully.");
            }

            if (failTxt.Length > 1)
            {
                temp += ", " + failTxt + Language.Get("UpdateFailed", "Update failed !");
            }

            // The message box appears only when at least one terminal other than a printer was
            // processed.
            if (temp.Length > 1)
            {
                MessageBox.Show(temp);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void saveRelationProduct(DataGridView dgv, int ParentProductID)
        {
            // An empty grid or a missing connection returns before any SQL runs.
            if (dgv.Rows.Count == 0)
            {
                return;
            }
            SqlServer dbhelper = new SqlServer();

            if (!dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            // Each grid row is one child product: cell 2 holds the parent quantity, cell 1 the
            // child quantity, and the row's Tag holds the child product id.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {

                // It first tries to update the existing parent/child pair and un-delete it. When
                // no row is affected, the pair is inserted instead, so each pair ends up with one
                // live row.
                dbhelper.CmdText = "Update ProductRelation Set ParentProductQty=@ParentProductQty,ChildProductQty=@ChildProductQty,FlagBeDeleted=@FlagBeDeleted Where ParentProductID=@ParentProductID and ChildProductID=@ChildProductID";
                dbhelper.Param("@ParentProductQty", Convert.ToDouble(dgv.Rows[i].Cells[2].Value));
                dbhelper.Param("@ChildProductQty", Convert.ToDouble(dgv.Rows[i].Cells[1].Value));
                dbhelper.Param("@FlagBeDeleted", false);
                dbhelper.Param("@ParentProductID", ParentProductID);
                dbhelper.Param("@ChildProductID", Convert.ToInt32(dgv.Rows[i].Tag));
                if (dbhelper.Execute() < 1)
                {
                    dbhelper.CmdText = "Insert into ProductRelation ( ParentProductQty,ChildProductQty,ParentProductID,ChildProductID) Values(@ParentProductQty,@ChildProductQty,@ParentProductID,@ChildProductID)";
                    dbhelper.Param("@ParentProductQty", Convert.ToDouble(dgv.Rows[i].Cells[2].Value));
                    dbhelper.Param("@ChildProductQty", Convert.ToDouble(dgv.Rows[i].Cells[1].Value));
                    dbhelper.Param("@ParentProductID", ParentProductID);
                    dbhelper.Param("@ChildProductID", Convert.ToInt32(dgv.Rows[i].Tag));
                    dbhelper.Execute();
                }
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        private void SaveComboSelectionDetailLeyout( System.Data.DataTable dataTable ,Product newProduct )
        {
         
            // Returns without writing when the database cannot be reached.
            SqlServer dbhelper = new SqlServer();

            if (!dbhelper.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }

            // Reads the existing detail rows of all combo selections linked to this product. The
            // first pass copies their ComboSelectionProductDetailID into each layout row that has
            // the same ComboSelectionID and ProductID.
            DataTable _dbData = dbhelper.GetTable(string.Format("Select ComboSelectionID,ProductID,ComboSelectionProductDetailID From ComboSelectionProductDetail where ComboSelectionID in(Select ComboSelectionID from ProductComboSelectionDetail where ProductID='{0}' )",newProduct.Id));
            System.Data.DataRow[] _dbrows = _dbData.Select();
            for (int i = 0; i < _dbrows.Length; i++)
            {
                System.Data.DataRow[] _drows = dataTable.Select(string.Format("ComboSelectionID='{0}' and ProductID='{1}'", _dbrows[i]["ComboSelectionID"], _dbrows[i]["ProductID"]));
                if (_drows.Length > 0)
                {
                    for (int j = 0; j < _drows.Length; j++)
                    {
                        _drows[j]["ComboSelectionProductDetailID"] = _dbrows[i]["ComboSelectionProductDetailID"];
                    }

                }
            }

            // The delete of layout rows runs between the id mapping pass and the save loop.
            dbhelper.CmdText = "Delete from [dbo].[ComboSelectionProductDetailLeyout] where ComboSelectionID=@ComboSelectionID  ";
            dbhelper.Execute();

            _dbrows = dataTable.Select();
            for (int i = 0; i < _dbrows.Length; i++)
            {
                // Prefixing "0" lets an empty CategoryID parse as 0: "" becomes "0" and gives 0,
                // while "12" becomes "012" and gives 12. Only a positive value marks the row as a
                // category entry.
                int TempID=System.Convert.ToInt32 ("0"+ _dbrows[i]["CategoryID"].ToString ());
                if (TempID > 0)
                {
                    // For category entries the layout row is stored with the category id as
                    // ComboSelectionID and the product id as the detail id, in place of the ids
                    // mapped above.
                    _dbrows[i]["ComboSelectionID"] = _dbrows[i]["CategoryID"];
                    _dbrows[i]["ComboSelectionProductDetailID"] = _dbrows[i]["ProductID"];
                }
                // A non-empty layout id means the row already exists and is updated by that id;
                // otherwise a new layout row is inserted. Color is passed with a size argument of
                // 10.
                if (_dbrows[i]["ComboSelectionProductDetailLeyoutID"].ToString().Length > 0)
                {
                    dbhelper.CmdText = "Update [dbo].[ComboSelectionProductDetailLeyout] Set [ComboSelectionID]=@ComboSelectionID,[ComboSelectionProductDetailID]=@ComboSelectionProductDetailID,[Page]=@Page,[X]=@X,[Y]=@Y ,[Color]=@Color,[FlagIsCategory]=@FlagIsCategory,[DefaultQty]=@DefaultQty  Where [ComboSelectionProductDetailLeyoutID]=@ComboSelectionProductDetailLeyoutID";
                    dbhelper.Param("@ComboSelectionID", Convert.ToInt32(_dbrows[i]["ComboSelectionID"]));
                    dbhelper.Param("@ComboSelectionProductDetailID", Convert.ToInt32(_dbrows[i]["ComboSelectionProductDetailID"]));
                    dbhelper.Param("@Page", Convert.ToInt32(_dbrows[i]["Page"]));
                    dbhelper.Param("@X", Convert.ToInt32(_dbrows[i]["X"]));
                    dbhelper.Param("@Y", Convert.ToInt32(_dbrows[i]["Y"]));
                    dbhelper.Param("@Color", _dbrows[i]["Color"].ToString(),10);
                    dbhelper.Param("@FlagIsCategory", Convert.ToInt32(_dbrows[i]["FlagIsCategory"]));
                    dbhelper.Param("@DefaultQty", Convert.ToInt32(_dbrows[i]["DefaultQty"]));
                    dbhelper.Param("@ComboSelectionProductDetailLeyoutID", Convert.ToInt32(_dbrows[i]["ComboSelectionProductDetailLeyoutID"]));
                }
                else
                {
                    dbhelper.CmdText = "Insert into [dbo].[ComboSelectionProductDetailLeyout] ( ComboSelectionID,ComboSelectionProductDetailID,Page,X,Y,Color,FlagIsCategory,DefaultQty) Values(@ComboSelectionID,@ComboSelectionProductDetailID,@Page,@X,@Y,@Color,@FlagIsCategory,@DefaultQty)";
                    dbhelper.Param("@ComboSelectionID", Convert.ToInt32(_dbrows[i]["ComboSelectionID"]));
                    dbhelper.Param("@ComboSelectionProductDetailID", Convert.ToInt32(_dbrows[i]["ComboSelectionProductDetailID"]));
                    dbhelper.Param("@Page", Convert.ToInt32(_dbrows[i]["Page"]));
                    dbhelper.Param("@X", Convert.ToInt32(_dbrows[i]["X"]));
                    dbhelper.Param("@Y", Convert.ToInt32(_dbrows[i]["Y"]));
                    dbhelper.Param("@Color", _dbrows[i]["Color"].ToString(), 10);
                    dbhelper.Param("@FlagIsCategory", Convert.ToInt32(_dbrows[i]["FlagIsCategory"]));
                    dbhelper.Param("@DefaultQty", Convert.ToInt32(_dbrows[i]["DefaultQty"]));
                }

                dbhelper.Execute();
            }

        }

        private void btnCate_Click(object sender, EventArgs e)
        {
            // After the category dialog closes, the tree is rebuilt and its selection cleared, so
            // the product list keeps showing the earlier category until a node is chosen again.
            mcSubFormCategory frm = new mcSubFormCategory();
            frm.ShowDialog();
            LoadCategoryTree();
        }

        private void btnNumber_Click(object sender, EventArgs e)
        {
            // Only runs with a current category. The list is reloaded afterwards, so numbers
            // changed in the dialog are shown.
            if (currentCategory != null)
            {
                frmProductNumber frm = new frmProductNumber(currentCategory.Id);
                frm.ShowDialog();
                displayProductsByCategory(currentCategory);
            }
        }

        private void btnOrderNumber_Click(object sender, EventArgs e)
        {
            // Toggles between ascending and descending by number. From any other mode it starts
            // ascending, so 0 or 3 gives 1, 1 gives 2, and 2 gives 1.
            if (ordertype == 1)
            {
                ordertype = 2;
            }
            else
            {
                ordertype = 1;
            }

            fillProductList(productList);
        }

        private void btnOrderName_Click(object sender, EventArgs e)
        {
            // Name sorting toggles the same way: 3 becomes 4, and any other mode becomes 3.
            if (ordertype == 3)
            {
                ordertype = 4;
            }
            else
            {
                ordertype = 3;
            }

            fillProductList(productList);
        }

        private void btnMorePrice_Click(object sender, EventArgs e)
        {
            // The dialog result is not used. The rows are redrawn from productList in memory
            // either way, without reading products again.
            frmMorePrice frm = new frmMorePrice(currentCategory);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
            }

            fillProductList(productList);
        }

        private void btnModifyPrice_Click(object sender, EventArgs e)
        {
            // The dialog receives productList in its current, sorted order, and the rows are
            // redrawn afterwards.
            frmModifyPrice frm = new frmModifyPrice(productList);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              
            }

            fillProductList(productList);
        }

        private void btnUpload_Click(object sender, EventArgs e)//上传
        {
            
            // Four checks must pass before anything is sent. The local store must exist, its code
            // must have 9 characters and start with "9", the registration code must have 25
            // characters, and the client's access-token check must succeed.
            Business.Store store = new Business.Store().GetLocalStore();
            if (store == null)
            {
                MessageBox.Show("商店信息无法读取!");
                return;
            }
            else if (store.StoreCode.Length != 9 || store.StoreCode.StartsWith("9") == false)
            {
                MessageBox.Show("店编码错误!");
                return;
            }
            string local_acc = Common.Helper.RegCode.GetRegCode();
            if (!(local_acc.Length == 25)) //25 位
            {
                System.Windows.Forms.MessageBox.Show("请先注册!");
                return;
            }
            Common.Helper.HttpRequestClient HttpCs = new Common.Helper.HttpRequestClient(store.StoreCode, local_acc);
            if (!HttpCs.CheckAccess_token())
            {
                System.Windows.Forms.MessageBox.Show(HttpCs.Get_access_token());
                return;
            }

            SqlServer sql = new SqlServer();

            // These buttons stay disabled while the upload loop runs and are enabled again after
            // both tables are done.
            btnNewProduct.Enabled = false;
            btnEditProduct.Enabled = false;
            btnDeleteProduct.Enabled = false;
            btnNumber.Enabled = false;
            Common.Helper.HttpRequestClient.UploadResult UL = new Common.Helper.HttpRequestClient.UploadResult();
            BridaVo.RegisterService svc = new BridaVo.RegisterService();
            // Categories are processed before products.
            string[] dbnames = new string[2] { "ProductCategory", "Product" };              //上传表,先下分类，再下产品
                
            string returns = string.Empty;
            string Text = string.Empty;

            foreach (string s in dbnames)
            {

                if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    // Every row of the table has FlagSyncToServer reset to 0 before its data is
                    // read.
                    sql.CmdText = string.Format("Update dbo.{0} set FlagSyncToServer=0", s);  //全部重置
                    sql.Execute();
                }

                ShowText(s, "正在读取数据....");
                string Filelist = "";
                DataSet dataSet = SynchronizationDAL.GetDataSet(s);
                int i = 0;
                // Each pass handles only the first row of the current data set. The loop goes on
                // while a fresh data set still has rows and a ServerID column.
                while (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count >0 && dataSet.Tables[0].Rows.Count > 0 && dataSet.Tables[0].Columns.Contains("ServerID"))
                {
                    DataRow localrow = dataSet.Tables[0].Rows[0];
                    i++;

                    int sid = 0;
                    string sLocalID = "0";
                    string ServerID = string.Format("{0}", localrow["ServerID"]);
                    string imagefile = string.Format("{0}", localrow["ImageFile"]);

                    // The sync flag, server id, image file and, for products, image id columns are
                    // removed before sending, and a StoreCode column is added. Their values were
                    // already saved into local variables.
                    dataSet.Tables[0].Columns.Remove("FlagSyncToServer");
                    dataSet.Tables[0].Columns.Remove("ServerID");
                    if (s.Equals("Product", StringComparison.CurrentCultureIgnoreCase))
                    {
                        dataSet.Tables[0].Columns.Remove("ImageID");
                        sLocalID = string.Format("{0}", localrow["ProductID"]);
                    }
                    else
                    {
                        sLocalID = string.Format("{0}", localrow["ProductCategoryID"]);
                    }
                    dataSet.Tables[0].Columns.Remove("ImageFile");

                    dataSet.Tables[0].Columns.Add("StoreCode");
                    dataSet.Tables[0].Rows[0]["StoreCode"] = store.StoreCode;
                    // A positive ServerID means the row already exists remotely and is sent as
                    // UPDATE. Otherwise it is sent as INSERT, and the new server id is the text
                    // after the last ':' in the second result element; an element ending in ":123"
                    // gives "123".
                    if (int.TryParse(ServerID, out sid) && sid > 0)   //服务器上存在
                    {
                        //更新记录
                        ShowText(s,"更新网络数据....");
                        string[] rr=svc.Exec("ValnoLor", "dbo", s, "UPDATE", string.Format("ServerID='{0}'", ServerID), dataSet);
                        returns = rr[0];
                    }
                    else  //服务器上不存在
                    {
                        //上传数据记录
                        ShowText(s, "上传网络中....");
                        string[] rr =svc.Exec("ValnoLor", "dbo",s,  "INSERT", string.Format("ServerID='{0}'", ServerID), dataSet);
                        returns = rr[0];
                        ServerID=rr[1].Substring (rr[1].LastIndexOf (':')+1);
                    }
                    string txt = string.Empty;
                    // A first result element of "1" counts as success. Any other value records a
                    // failure message and ends this table's loop.
                    if (returns=="1")
                    {
                        //更新图片
                        if (s.Equals("Product", StringComparison.CurrentCultureIgnoreCase))
                        {
                            txt = string.Format("{0}", localrow["ProductName"]);
                            // A local product image under Mobile\img\Product\i is uploaded with
                            // path, type and product id fields. A failed upload records a message
                            // and ends this table's loop.
                            string file = string.Format("{0}\\Mobile\\img\\Product\\i\\{1}", System.Windows.Forms.Application.StartupPath, imagefile);
                            if (File.Exists(file))
                            {
                                ShowText(s, string.Format("正在上传到网络...ServerID={0}",ServerID)); 
                                HttpCs.SetFieldValue("Path", "Shop/Images/Product/");
                                HttpCs.SetFieldValue("Type", "Product");
                                HttpCs.SetFieldValue("ID", string.Format("{0}", localrow["ProductID"]));
                                HttpCs.SetFile(file);

                                UL = HttpCs.Upload();

                                if (UL.ErrorCode == 0)
                                {
                                    ShowText(s, string.Format("上传成功...ServerID={0}", ServerID));
                                }
                                else
                                {
                                    ShowText(s, "图片上传失败!");
                                    Text +=  string.Format("{0}.上传失败 ", txt);
                                    break;
                                }
                            }
                            else
                            {
                                ShowText(s, "正在检查网络图片..."+txt);
                                // With no local file, the service is asked for an image matching
                                // the product name. A non-empty file name returned is downloaded
                                // and saved as localId plus the extension, and the local ImageFile
                                // column is set to that name.
                                DataSet ds = svc.GetData(DatabaseHelper.jiami("ValnoLor"), DatabaseHelper.jiami("GetImageByName"), DatabaseHelper.jiami("StoredProcedure"), DatabaseHelper.jiami("@Type=product@ImageName=" + txt));

                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    string fileName = string.Format("{0}", ds.Tables[0].Rows[0][0]);
                                    if (fileName.Length >0)
                                    {
                                        //下载图片
                                        int s2 = fileName.LastIndexOf(".");
                                        string ext = fileName.Substring(s2);
                                        string path = AppDomain.CurrentDomain.BaseDirectory + "Mobile\\img\\Product\\";
                                        string filename = sLocalID + ext; ;
                                        string err = "";

                                        ShowText(s, "正在从网络下载图片..." + txt);
                                        if (Utility.SaveImage(string.Format("http://wx.shop.example/shop/images/Product/i/{0}", fileName), path, filename, 1024, 768, out err))
                                        {
                                            this.Text = s + " : " + err;
                                            Application.DoEvents();
                                            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                                            {
                                                sql.CmdText = string.Format("Update dbo.Product set ImageFile='{0}' where ProductID={1}", filename.Replace("'", "''"), sLocalID);
                                                sql.Execute();
                                            }
                                        }
                                        else
                                        {
                                            Text += string.Format("{0}.下载失败 ", txt);
                                        }
                                    }
                                }
                            }
                        }
                        if (s.Equals("ProductCategory", StringComparison.CurrentCultureIgnoreCase))
                        {
                            txt = string.Format("{0}", localrow["ProductCategoryName"]);
                            // Category images follow the same upload-or-download rules as product
                            // images, using the Category folders and the category id.
                            string file = string.Format("{0}\\Mobile\\img\\Category\\i\\{1}", System.Windows.Forms.Application.StartupPath, imagefile);
                            if (File.Exists(file))
                            {
                                ShowText(s, string.Format("正在上传...ServerID={0}", ServerID)); 
                                HttpCs.SetFieldValue("Path", "Shop/Images/Category/");
                                HttpCs.SetFieldValue("Type", "Category");
                                HttpCs.SetFieldValue("ID", sLocalID);
                                HttpCs.SetFile(file);
                                UL = HttpCs.Upload();

                                if (UL.ErrorCode == 0)
                                {
                                    ShowText(s, string.Format("上传成功...ServerID={0}", ServerID));
                                }
                                else
                                {
                                    ShowText(s, "图片上传失败!");
                                    Text += string.Format("{0}.上传失败 ", txt);
                                    break;
                                }
                            }
                            else
                            {
                                ShowText(s, "正在检查网络图片..." + txt);
                                DataSet ds = svc.GetData(DatabaseHelper.jiami("ValnoLor"), DatabaseHelper.jiami("GetImageByName"), DatabaseHelper.jiami("StoredProcedure"), DatabaseHelper.jiami("@Type=category@ImageName=" + txt));

                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    string fileName = string.Format("{0}", ds.Tables[0].Rows[0][0]);
                                    if (fileName.Length >0)
                                    {
                                        ShowText(s, "正在从网络下载图片..." + txt);
                                        //下载图片
                                        int s2 = fileName.LastIndexOf(".");
                                        string ext = fileName.Substring(s2);
                                        string path = AppDomain.CurrentDomain.BaseDirectory + "Mobile\\img\\Category\\";
                                        string filename = sLocalID + ext; ;
                                        string err = "";


                                        if (Utility.SaveImage(string.Format("http://wx.shop.example/shop/images/Category/i/{0}", fileName), path, filename, 1024, 768, out err))
                                        {
                                            this.Text = s + " : " + err;
                                            Application.DoEvents();
                                            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                                            {
                                                sql.CmdText = string.Format("Update dbo.ProductCategory set ImageFile='{0}' where ProductCategoryID={1}", filename.Replace("'", "''"), sLocalID);
                                                sql.Execute();
                                            }
                                        }
                                        else
                                        {
                                            Text += string.Format("{0}.上传失败 ", txt);
                                        }
                                    }
                                }
                            }
                        }
                        //重新获取ServerID
                        string key = string.Format("{0}ID", s);
                        string where = string.Format("[{0}]=N'{1}'", key, sLocalID);
                        dataSet = SynchronizationDAL.GetDataSet(s, ServerID, where);
                        
                    }
                    else
                    {
                        Text+=  string.Format("{0}信息上传失败  ", txt);
                        ShowText(s, "上传失败!"+ServerID );
                        break;
                    }
                    ShowText(s, string.Format("上传完成 {0}", i));
                }

                ShowText(s, "正在删除网络多余数据....");
                
                // Remote rows of this store whose server id is not in the local list are deleted.
                // Leading and trailing commas are trimmed, so ",5,9," becomes "5,9", and the
                // delete runs only when the id list is longer than three characters.
                string AllServerID = SynchronizationDAL.GetServerIDs(s);

                if (AllServerID.Length > 3)  //至少保留一行
                {
                   string[] rr=svc.Exec("ValnoLor", "dbo", s, "DELETE", string.Format(" StoreCode='{0}' and ServerID NOT IN({1})",store.StoreCode,   AllServerID.Trim(new char[] {','})), null);
                }
                ShowText(s, string.Format("上传完成 {0}", i));
            }
                btnNewProduct.Enabled = true;
                btnEditProduct.Enabled = true;
                btnDeleteProduct.Enabled = true;
                btnNumber.Enabled = true;
            
            
            // Failure messages are collected across both tables and shown together at the end.
            if (Text.Length > 0)
            {
                System.Windows.Forms.MessageBox.Show(Text);
            }
        }

        private void ShowText(string tablename, string txt)
        {
            // Progress is shown in the form's title. DoEvents lets the window repaint while the
            // long upload loop keeps the UI thread busy.
            this.Text = tablename + " : " + txt;
            System.Windows.Forms.Application.DoEvents();
        }

        private void btnQr_Click(object sender, EventArgs e)
        {
            // Nothing happens for an empty list. The store code must have exactly 9 characters,
            // but unlike the upload it is not required to start with "9".
            if (productList.Count < 1)
                return;
            Business.Store store = new Business.Store().GetLocalStore();
            if (store == null)
            {
                MessageBox.Show("商店信息无法读取!");
                return;
            }
            else if (!(store.StoreCode.Length == 9))
            {
                MessageBox.Show("店编码错误!");
                return;
            }
            else
            {
                
                // Under 50 products, one URL carries all ids and names joined by commas, after
                // commas are removed from names and the lists passed through jiami. The browser
                // executable named in the call is started with that URL.
                if (productList.Count < 50)
                {
                    string selectedIds = "";
                    string selectedNames = "";
                    foreach (var productay in productList)
                    {
                        Product Product;
                        Product = productay;
                        selectedIds = selectedIds + "," + Product.Id.ToString();
                        selectedNames = selectedNames + "," + Product.Name.ToString().Replace(",", "");
                    }
                    selectedIds = DatabaseHelper.jiami(selectedIds.TrimStart(','));
                    selectedNames = DatabaseHelper.jiami(selectedNames.TrimStart(','));
                    string url = string.Format("http://wx.shop.example/qrc.aspx?{0}~Product~{1}~{2}", store.StoreCode, selectedIds, selectedNames);
                    System.Diagnostics.Process.Start("IEXPLORE.EXE", url);
                }
                else
                {
                    int counts = 0;
                    string selectedIds = "";
                    string selectedNames = "";
                    string url = "";
                    foreach (var productay in productList)
                    {
                        Product Product;
                        Product = productay;
                        selectedIds = selectedIds + "," + Product.Id.ToString();
                        selectedNames = selectedNames + "," + Product.Name.ToString().Replace(",", "");
                        // The counter is checked after each product is added, so a batch is opened
                        // once it holds 31 products. For 70 products the pages open with 31, 31
                        // and then the remaining 8.
                        if ((counts = counts + 1) > 30)
                        {
                            selectedIds = DatabaseHelper.jiami(selectedIds.TrimStart(','));
                            selectedNames = DatabaseHelper.jiami(selectedNames.TrimStart(','));
                            url = string.Format("http://wx.shop.example/qrc.aspx?{0}~Product~{1}~{2}", store.StoreCode, selectedIds, selectedNames);
                            System.Diagnostics.Process.Start("IEXPLORE.EXE", url);
                            selectedIds = "";
                            selectedNames = "";
                            counts = 0;
                        }
                    }
                    selectedIds = DatabaseHelper.jiami(selectedIds.TrimStart(','));
                    selectedNames = DatabaseHelper.jiami(selectedNames.TrimStart(','));
                    url = string.Format("http://wx.shop.example/qrc.aspx?{0}~Product~{1}~{2}", store.StoreCode, selectedIds, selectedNames);
                    System.Diagnostics.Process.Start("IEXPLORE.EXE", url);
                }
            }
        }

    }
}
