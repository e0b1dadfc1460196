/*
 * Screen for marking products sold out, built on a category tree and a product list. Choosing a
 * category loads its active products into lvwProducts, and the Sold Out column comes from SoldOut,
 * the product ids returned by GetSlodOut. The mark and clear buttons write through Product for the
 * console terminal, then read SoldOut again and refill the list from the cached productList.
 * btnUpdate copies the current SoldOut ids to every terminal that is not a server. New, edit and
 * delete open frmProductDetail or ProductManagement, save the product with its price, promotion
 * link, combo selections and modifier groups, and then reload the list. Selection state kept in
 * fields drives setProductButtonStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Products are not edited in place here; each action works through Product, ProductManagement
    /// or a modal dialog, and then reloads the view.
    /// </summary>
    public class mcSubFormProductSoldOut : Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView tvwCategory;
        private System.Windows.Forms.ListView lvwProducts;
        private System.Windows.Forms.Label lblProductListHead;
        private System.Windows.Forms.Button btnProductLayoutDetail;
        private System.Windows.Forms.Label lblProductCount;
        private System.Windows.Forms.Button btnEditProduct;
        private System.Windows.Forms.Button btnDeleteProduct;
        private System.Windows.Forms.Button btnNewProduct;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnSlodOut;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button BtnListSoldOutItems;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This is the highlighted tree node: AfterSelect paints it blue, and BeforeSelect paints
        /// it back to ControlText.
        /// </summary>
        private TreeNode currentCategoryNode = null;
        private ProductCategory currentCategory = null;
        /// <summary>
        /// These are the products of the category shown last; the sold-out buttons refill the list
        /// from this cache instead of querying again.
        /// </summary>
        private List<Product> productList = new List<Product>();
        private Product currentProduct = null;
        /// <summary>
        /// These are the ids of products marked sold out; the list view column, the button states
        /// and btnUpdate all read this list.
        /// </summary>
        private List<int> SoldOut = new List<int>();
        /// <summary>
        /// This is the selected list item, kept so its blue highlight can be reset when the
        /// selection moves.
        /// </summary>
        private ListViewItem currentProductListItem = null;
        
        public mcSubFormProductSoldOut()
        {
            InitializeComponent();
            Language.Set(this);
        }

        private void ProductForm_Load(object sender, EventArgs e)
        {
            LoadCategoryTree();
            initProductListview();
            // SoldOut is loaded after the list view is set up; no category is selected yet, so the
            // list stays empty until one is chosen.
            SoldOut = new Product().GetSlodOut();
        }

        public void LoadCategoryTree()
        {
            ProductManagement.LoadCategoryTree(tvwCategory);
            // After a reload, nothing is selected, so the layout button is disabled by the call
            // that follows.
            currentCategoryNode = tvwCategory.SelectedNode = null;
            setLayoutButtonStatus();
        }

        private void tvwCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            currentCategoryNode = tvwCategory.SelectedNode;
            if (currentCategoryNode != null)
            {
                currentCategoryNode.ForeColor = Color.Blue;

                // A node whose Tag is not a ProductCategory sets currentCategory to null and keeps
                // the previous category's products in the list; New Product then asks for a
                // category.
                currentCategory = currentCategoryNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    displayProductsByCategory(currentCategory);
                    currentProduct = null;
                    currentProductListItem = null;

                    setProductButtonStatus();
                }
            }
            
            setLayoutButtonStatus();
        }

        private void tvwCategory_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (currentCategoryNode != null) currentCategoryNode.ForeColor = Color.FromName("ControlText");
        }

        private void btnProductLayoutDetail_Click(object sender, EventArgs e)
        {
            // Opening the layout needs QUERY permission on Product; without it, only a message is
            // shown.
            if (!App.HasPermission("Product", PermissionType.QUERY))
            {
                App.Info(Language.Get("TheUserHasNoPermissionToExecuteTheOperation", Resources.TheUserHasNoPermissionToExecuteTheOperation));
                return;
            }

            if (currentCategoryNode != null)
            {
                currentCategory = currentCategoryNode.Tag as ProductCategory;
                if (currentCategory != null)
                {
                    string msg;
                    // productList holds the category displayed last, so an empty category asks for
                    // confirmation before the layout opens.
                    if (productList.Count == 0)
                    {
                        msg = Language.Get("CurrentCategoryDonTContainsAnyProductsDoYouWantToContinue", Resources.CurrentCategoryDonTContainsAnyProductsDoYouWantToContinue);
                        if (!App.Confirm(msg)) return;
                    }
                    frmProductLayout layout = new frmProductLayout(currentCategory);
                    layout.ShowDialog();
                }
            }    
        }

        private void setLayoutButtonStatus()
        {
            btnProductLayoutDetail.Enabled = currentCategoryNode!= null;
        }

        private void initProductListview()
        {
            lvwProducts.View = View.Details;
            lvwProducts.AllowColumnReorder = false;
            lvwProducts.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwProducts.FullRowSelect = true;
            lvwProducts.Columns.Clear();

            lvwProducts.Columns.Add(Language.Get("Name", Resources.Name), 205, HorizontalAlignment.Left);
            lvwProducts.Columns.Add(Language.Get("SoldOut", "Sold Out"));
            lvwProducts.Columns.Add(Language.Get("Description", Resources.Description), 200, HorizontalAlignment.Left);
        }

        

        private ListViewItem generateProductListItem(Product p)
        {
            ListViewItem li = new ListViewItem(p.Name);
            // The column shows the localized "Y" only when the product's Id is in SoldOut, and is
            // blank otherwise.
            li.SubItems.Add(SoldOut.Contains(p.Id) ? Language.Get("Y", Resources.Y) : "");
            li.SubItems.Add(p.Description);
            
            // Products flagged as modifiers are shown in italics.
            if (p.FlagModifier) li.Font = new System.Drawing.Font(li.Font, System.Drawing.FontStyle.Italic);
            li.Tag = p;
            return li;
        }

        private void displayProductsByCategory(ProductCategory cat)
        {
            // The products are fetched again on every call. The header gets a "[label: count]"
            // suffix only when the category has at least one product, for example
            // "[TotalItemCount: 12]" for twelve products.
            productList = new Product().GetActiveProductsByCategory(cat);

            fillProductList(productList);

            lblProductListHead.Text = Language.Get("Category", Resources.Category)
                + cat.Name
                + Language.Get("SProductList", Resources.SProductList);
            if(productList.Count != 0)
            {
                lblProductListHead.Text += string.Format("[{0}: {1}]", Language.Get("TotalItemCount", Resources.TotalItemCount), productList.Count.ToString());
            }
        }

        private void fillProductList(List<Product> products)
        {
            lvwProducts.Items.Clear();
            foreach (Product p in products)
            {
                lvwProducts.Items.Add(generateProductListItem(p));
            }
        }

        private void lvwProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous item goes back to ControlText before the new one is painted blue; with
            // MultiSelect off, SelectedItems[0] is the only selection.
            if (currentProductListItem != null) currentProductListItem.ForeColor = Color.FromName("ControlText");

            if (lvwProducts.SelectedItems.Count == 0)
            {
                currentProductListItem = null;
                currentProduct = null;
            }
            else
            {
                currentProductListItem = lvwProducts.SelectedItems[0];
                currentProductListItem.ForeColor = Color.Blue;

                currentProduct = currentProductListItem.Tag as Product;
            }

            setProductButtonStatus();
        }
        
        private void lvwProducts_Click(object sender, EventArgs e)
        {
        }

        private void lvwProducts_DoubleClick(object sender, EventArgs e)
        {
            
        }

        private void btnNewProduct_Click(object sender, EventArgs e)
        {
            if (currentCategory != null)
            {
                bool hasCombos = false;

                frmProductDetail f = new frmProductDetail(currentCategory);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The product is saved first, and the object Save returns is used to link the
                    // price, promotion, combo selections and modifier groups.
                    Product product = f.NewProduct;
                    hasCombos = product.FlagIsCombo;
                    product.CreateDate = DateTime.Now;
                    product.UpdateDate = DateTime.Now;
                    product = product.Save();
                    ProductPrice pp = f.NewProductPrice;
                    pp.RelatedProduct = product;
                    pp.Save();

                    Promotion prom = f.NewPromotion;

                    //保留生成菜品促销关联关系的方法
                    PromotionProductDetail.SaveAssociation(product, prom);

                    if (hasCombos)
                    {
                        List<ComboSelection> selectionlist = f.ComboSelectionList;
                        List<List<Product>> products = f.ComboSelectionProductList;
                        // ComboSelectionList and ComboSelectionProductList are matched by index,
                        // so products[i] are the items of selection i. A selection whose Insert
                        // returns null is skipped together with its products.
                        for (int i = 0; i < selectionlist.Count; i++)
                        {
                            ComboSelection cs = selectionlist[i].Insert();
                            if (cs != null)
                            {
                                product.Associate(cs);
                                foreach (Product p in products[i])
                                {
                                    cs.AddItem(p);
                                }
                            }
                        }
                    }

                    // Modifier groups are replaced only when the dialog reports a change and the
                    // product is not itself a modifier: each current group is unlinked, then each
                    // group chosen in the dialog is linked.
                    if (f.ModifierGroupsUpdated && !product.FlagModifier)
                    {
                        foreach (ModifierGroup mg in product.ModifierGroups)
                        {
                            product.UnAssociate(mg);
                        }

                        foreach(ModifierGroup mg in f.NewModifierGroups)
                        {
                            product.Associate(mg);
                        }
                    }

                    // The list is reloaded from the database so the new product appears, and
                    // ProductInfoUpdate is told that product data changed.
                    displayProductsByCategory(currentCategory);
                    ProductManagement.ProductInfoUpdate();
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAProductCategory", Resources.PleaseFirstSelectAProductCategory));
            }
        }

        private void btnDeleteProduct_Click(object sender, EventArgs e)
        {
            if (currentProduct != null)
            {
                if (App.Confirm(Language.Get("ConfirmDeletingTheProduct", Resources.ConfirmDeletingTheProduct)))
                {
                    // Selection is cleared and the list reloaded only when the delete succeeds; a
                    // failed delete leaves everything as it was.
                    if (ProductManagement.DeleteProduct(currentProduct))
                    {
                        currentProduct = null;
                        currentProductListItem = null;

                        displayProductsByCategory(currentCategory);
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

        private void btnEditProduct_Click(object sender, EventArgs e)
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

        /// <summary>
        /// product is the record that was selected and newProduct is the dialog's edited copy; the
        /// combo branch below tests the flag on the selected record, not on the copy.
        /// </summary>
        private void updateProduct(Product product)
        {
            frmProductDetail f = new frmProductDetail(product);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Product newProduct = f.NewProduct;
                newProduct.UpdateDate = DateTime.Now;
                newProduct.Update();
                f.NewProductPrice.Save();
                Promotion prom = f.NewPromotion;
                PromotionProductDetail.SaveAssociation(newProduct, prom);

                if (!product.FlagIsCombo)
                {
                    // When the modifier flag changes, turning it off removes the product from
                    // every modifier group that contains it, and turning it on unlinks the
                    // modifier groups attached to the product.
                    if (f.ModifierFlagChanged)
                    {
                        if (!newProduct.FlagModifier)
                        {
                            List<ModifierGroup> modifierGroupList = new ModifierGroupItem().GetParentModifierGroups(product);
                            if (modifierGroupList.Count != 0)
                            {
                                foreach (ModifierGroup g in modifierGroupList)
                                {
                                    g.RemoveItem(product);
                                }
                            }
                        }
                        else
                        {
                            List<ModifierGroup> modifierGroupList = new Modifier().GetModifierGroups(newProduct);
                            if (modifierGroupList.Count != 0)
                            {
                                foreach (ModifierGroup g in modifierGroupList)
                                {
                                    ProductModifierGroupDetail.UnAsscoiate(newProduct, g);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The dialog's selection list and each product list are copied into new lists;
                    // the elements themselves are the same objects.
                    List<ComboSelection> selectionlist = new List<ComboSelection>();
                    selectionlist.AddRange(f.ComboSelectionList);

                    List<List<Product>> products = new List<List<Product>>();
                    foreach (List<Product> pl in f.ComboSelectionProductList)
                    {
                        List<Product> temp = new List<Product>();
                        temp.AddRange(pl);
                        products.Add(temp);
                    }

                    // The product's in-memory selection list is emptied, and each selection is
                    // inserted again and linked.
                    newProduct.ComboSelections.Clear();
                    for (int i = 0; i < selectionlist.Count; i++)
                    {
                        ComboSelection cs = selectionlist[i].Insert();
                        if (cs != null)
                        {
                            cs.Items.AddRange(selectionlist[i].Items);
                            newProduct.Associate(cs);
                            foreach (Product p in products[i])
                            {
                                cs.Items.Clear();
                                cs.AddItem(p);
                            }
                        }
                    }
                }

                // The same modifier group replacement as for a new product, applied to the edited
                // copy.
                if (f.ModifierGroupsUpdated && !newProduct.FlagModifier)
                {
                    foreach (ModifierGroup mg in newProduct.ModifierGroups)
                    {
                        newProduct.UnAssociate(mg);
                    }

                    foreach (ModifierGroup mg in f.NewModifierGroups)
                    {
                        newProduct.Associate(mg);
                    }
                }

                ProductManagement.ProductInfoUpdate();
                displayProductsByCategory(currentCategory);

                // The list was rebuilt, so the old selection is dropped and the buttons are
                // recomputed.
                currentProduct = null;
                currentProductListItem = null;
                setProductButtonStatus();
            }
        }
        
        /// <summary>
        /// With no product selected, edit, mark and clear are disabled. With a product selected,
        /// delete needs CREATE permission, and exactly one of mark or clear is enabled, depending
        /// on whether the product's Id is in SoldOut. Clear-all depends only on SoldOut being
        /// non-empty.
        /// </summary>
        private void setProductButtonStatus()
        {
            if (currentProduct == null)
            {
                if (!App.HasPermission("Product", PermissionType.CREATE)) btnDeleteProduct.Enabled = false;
                btnEditProduct.Enabled = false;
                btnSlodOut.Enabled = false;
                btnClear.Enabled = false;
            }
            else
            {
                if (!App.HasPermission("Product", PermissionType.CREATE)) btnDeleteProduct.Enabled = false;
                else btnDeleteProduct.Enabled = true;
                btnEditProduct.Enabled = true;
                if (SoldOut.Contains(currentProduct.Id))
                {
                    btnClear.Enabled = true;
                    btnSlodOut.Enabled = false;
                }
                else
                {
                    btnClear.Enabled = false;
                    btnSlodOut.Enabled = true;
                }
            }
            if (SoldOut.Count > 0)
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
                // The product is marked under the console terminal number and the current user;
                // SoldOut is then read again so the column shows the new state.
                new Product().SaveSlodOut(currentProduct.Id, ConnectionPool.ConnectionPool.ConsoleTerminalNumner, App.CurrentUser.Id);
                SoldOut = new Product().GetSlodOut();
                fillProductList(productList);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Like btnSlodOut_Click, this re-reads SoldOut afterwards and refills from the cached
            // productList.
            new Product().SaveSlodOut(currentProduct.Id, ConnectionPool.ConnectionPool.ConsoleTerminalNumner, App.CurrentUser.Id);
            SoldOut = new Product().GetSlodOut();
            fillProductList(productList);
        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // Only entries of the console terminal are cleared; other terminals are left as they
            // are.
            new Product().ClearAllSlodOut(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
            SoldOut = new Product().GetSlodOut();
            fillProductList(productList);
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Each terminal that is not a server has its entries cleared and is then given every
            // id in SoldOut; a terminal whose clear fails gets no ids and is listed as failed.
            List<Terminal> termlist = Terminal.GetAll();
            string success=string.Empty;
            string faild=string.Empty;
            foreach (Terminal item in termlist)
            {
                if (item.Type != TerminalType.Server)
                {
                    if (new Product().ClearAllSlodOut(item.TerminalNumber))
                    {
                        foreach (int i in SoldOut)
                        {
                            new Product().SaveSlodOut(i, item.TerminalNumber, App.CurrentUser.Id);
                        }
                        success += item.TerminalNumber + " ";
                    }
                    else
                    {
                        faild+=item.TerminalNumber+" ";
                    }
                }
            }
            string msg = string.Empty;
            // Each terminal number is followed by a space, so any single entry passes the length
            // check; for example, terminals 2 and 3 succeeding and 5 failing gives "2 3 " plus the
            // success text, then ", 5 " plus the failure text. With only failures, the message
            // starts with ", ".
            if(success.Length>1)
            {
                msg += success + Language.Get("updatesuccessfully", "update successfully.");
            }
            if(faild.Length>1)
            {
                msg += ", "+faild+Language.Get("UpdateFailed","Update failed !");
            }
            // No dialog appears when no terminal other than a server was found.
            if(msg.Length>1)
            {
                MessageBox.Show(msg);
            }
        }

        private void BtnListSoldOutItems_Click(object sender, EventArgs e)
        {
            mcSubFormProductSoldOutList f = new mcSubFormProductSoldOutList();
            f.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if the designer created
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources; this code creates the
        /// controls, nests them in groupBox1, turns off multi-select on the list and wires each
        /// event handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormProductSoldOut));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnSlodOut = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnEditProduct = new System.Windows.Forms.Button();
            this.btnNewProduct = new System.Windows.Forms.Button();
            this.btnDeleteProduct = new System.Windows.Forms.Button();
            this.lblProductCount = new System.Windows.Forms.Label();
            this.btnProductLayoutDetail = new System.Windows.Forms.Button();
            this.lblProductListHead = new System.Windows.Forms.Label();
            this.lvwProducts = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.tvwCategory = new System.Windows.Forms.TreeView();
            this.BtnListSoldOutItems = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.BtnListSoldOutItems);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnUpdate);
            this.groupBox1.Controls.Add(this.btnSlodOut);
            this.groupBox1.Controls.Add(this.btnClearAll);
            this.groupBox1.Controls.Add(this.btnEditProduct);
            this.groupBox1.Controls.Add(this.btnNewProduct);
            this.groupBox1.Controls.Add(this.btnDeleteProduct);
            this.groupBox1.Controls.Add(this.lblProductCount);
            this.groupBox1.Controls.Add(this.btnProductLayoutDetail);
            this.groupBox1.Controls.Add(this.lblProductListHead);
            this.groupBox1.Controls.Add(this.lvwProducts);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tvwCategory);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnSlodOut
            // 
            resources.ApplyResources(this.btnSlodOut, "btnSlodOut");
            this.btnSlodOut.Name = "btnSlodOut";
            this.btnSlodOut.UseVisualStyleBackColor = true;
            this.btnSlodOut.Click += new System.EventHandler(this.btnSlodOut_Click);
            // 
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnEditProduct
            // 
            resources.ApplyResources(this.btnEditProduct, "btnEditProduct");
            this.btnEditProduct.Name = "btnEditProduct";
            this.btnEditProduct.UseVisualStyleBackColor = true;
            this.btnEditProduct.Click += new System.EventHandler(this.btnEditProduct_Click);
            // 
            // btnNewProduct
            // 
            resources.ApplyResources(this.btnNewProduct, "btnNewProduct");
            this.btnNewProduct.Name = "btnNewProduct";
            this.btnNewProduct.UseVisualStyleBackColor = true;
            this.btnNewProduct.Click += new System.EventHandler(this.btnNewProduct_Click);
            // 
            // btnDeleteProduct
            // 
            resources.ApplyResources(this.btnDeleteProduct, "btnDeleteProduct");
            this.btnDeleteProduct.Name = "btnDeleteProduct";
            this.btnDeleteProduct.UseVisualStyleBackColor = true;
            this.btnDeleteProduct.Click += new System.EventHandler(this.btnDeleteProduct_Click);
            // 
            // lblProductCount
            // 
            resources.ApplyResources(this.lblProductCount, "lblProductCount");
            this.lblProductCount.Name = "lblProductCount";
            // 
            // btnProductLayoutDetail
            // 
            resources.ApplyResources(this.btnProductLayoutDetail, "btnProductLayoutDetail");
            this.btnProductLayoutDetail.Name = "btnProductLayoutDetail";
            this.btnProductLayoutDetail.UseVisualStyleBackColor = true;
            this.btnProductLayoutDetail.Click += new System.EventHandler(this.btnProductLayoutDetail_Click);
            // 
            // lblProductListHead
            // 
            resources.ApplyResources(this.lblProductListHead, "lblProductListHead");
            this.lblProductListHead.Name = "lblProductListHead";
            // 
            // lvwProducts
            // 
            resources.ApplyResources(this.lvwProducts, "lvwProducts");
            this.lvwProducts.MultiSelect = false;
            this.lvwProducts.Name = "lvwProducts";
            this.lvwProducts.UseCompatibleStateImageBehavior = false;
            this.lvwProducts.SelectedIndexChanged += new System.EventHandler(this.lvwProducts_SelectedIndexChanged);
            this.lvwProducts.DoubleClick += new System.EventHandler(this.lvwProducts_DoubleClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tvwCategory
            // 
            resources.ApplyResources(this.tvwCategory, "tvwCategory");
            this.tvwCategory.Name = "tvwCategory";
            this.tvwCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwCategory_AfterSelect);
            this.tvwCategory.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwCategory_BeforeSelect);
            // 
            // BtnListSoldOutItems
            // 
            resources.ApplyResources(this.BtnListSoldOutItems, "BtnListSoldOutItems");
            this.BtnListSoldOutItems.Name = "BtnListSoldOutItems";
            this.BtnListSoldOutItems.UseVisualStyleBackColor = true;
            this.BtnListSoldOutItems.Click += new System.EventHandler(this.BtnListSoldOutItems_Click);
            // 
            // mcSubFormProductSoldOut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormProductSoldOut";
            this.Load += new System.EventHandler(this.ProductForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
