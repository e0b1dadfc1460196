/*
 * Shows which products are currently marked sold out and lets the user change those marks on the
 * local terminal or push them to other terminals. On load it reads three things: the sold-out
 * product IDs, the active categories under parent 0, and all products. The list then shows only
 * products whose Id is in the sold-out set, each with its category name. Every button calls a
 * Product method, re-reads the sold-out IDs and refills the list from the product list loaded at
 * start. Products themselves are not reloaded after load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Forms
{
    public partial class mcSubFormProductSoldOutList : Form
    {
        #region 字段
        private List<ProductCategory> ProductCategories = new List<ProductCategory>();
        private List<Product> productList = new List<Product>();
        private Product currentProduct = null;
        /// <summary>
        /// Product IDs read from GetSlodOut; fillProductList uses this to decide which products are
        /// listed, and btnUpdate_Click copies it to other terminals.
        /// </summary>
        private List<int> SoldOut=new List<int>();
        /// <summary>
        /// Remembered so its highlight can be reset when the selection changes.
        /// </summary>
        private ListViewItem currentProductListItem = null;
        #endregion
        #region 实例化
        public mcSubFormProductSoldOutList()
        {
            InitializeComponent();
            Language.Set(this);
        }
        #endregion

        #region 显示
        private void ProductForm_Load(object sender, EventArgs e)
        {
            LoadCategoryTree();
            initProductListview();
            fillProductList(productList);
        }

        public void LoadCategoryTree()
        {
            SoldOut = new Product().GetSlodOut();
            ProductCategories = ProductCategory.GetActiveCategoriesByParentCategory(0);
            productList = new Product().GetAll();
        }


        private void initProductListview()
        {
            // Clears the designer's three columns and rebuilds only two, so the designer's third
            // column is not shown.
            lvwProducts.View = View.Details;
            lvwProducts.AllowColumnReorder = false;
            lvwProducts.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwProducts.FullRowSelect = true;
            lvwProducts.Columns.Clear();
            lvwProducts.Columns.Add(Language.Get("Category", Properties.Resources.Category), 100, HorizontalAlignment.Center);
            lvwProducts.Columns.Add(Language.Get("Name", Properties.Resources.Name), 205, HorizontalAlignment.Center);
        }

        private void fillProductList(List<Product> products)
        {
            lvwProducts.Items.Clear();
            foreach (Product p in products)
            {
                // Only products whose Id appears in SoldOut are listed; other products are
                // skipped.
                if (SoldOut.Contains(p.Id))
                {
                    lvwProducts.Items.Add(generateProductListItem(p));
                }
            }
        }

        private ListViewItem generateProductListItem(Product p)
        {
            // The first column holds the category name, and the Product is stored in Tag so the
            // selection handler can recover it.
            ListViewItem plvi = new ListViewItem(GetCategoryNameByID(p.ProductCategoryID));
            plvi.SubItems.Add(p.Name);
            if (p.FlagModifier) plvi.Font = new Font(plvi.Font, FontStyle.Italic);
            plvi.Tag = p;
            return plvi;
        }

        private string GetCategoryNameByID(int ID)
        {
            string Name = string.Empty;
            for (int i = 0; i < ProductCategories.Count; i++)
            {
                // Returns an empty string when the ID is not among the loaded categories, for
                // example a category with a non-zero parent; such a product shows a blank
                // category.
                if (ProductCategories[i].Id == ID)
                {
                    Name = ProductCategories[i].Name;
                    break;
                }
            }
            return Name;
        }

        private void lvwProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous item's blue highlight is undone before the new selection is handled.
            if (currentProductListItem != null) currentProductListItem.ForeColor = Color.FromName("ControlText");
            if (lvwProducts.SelectedItems.Count == 0)
            {
                currentProductListItem = null;
                currentProduct = null;
                // btnClear is enabled only while an item is selected, which is what keeps
                // currentProduct set when its handler runs.
                btnClear.Enabled = false;
                
            }
            else
            {
                btnClear.Enabled = true;
                // MultiSelect is off, so the first selected item is the only one.
                currentProductListItem = lvwProducts.SelectedItems[0];
                currentProductListItem.ForeColor = Color.Blue;
                currentProduct = currentProductListItem.Tag as Product;
            }
        }
        private void btnSlodOut_Click(object sender, EventArgs e)
        {
            if (currentProduct != null)
            {
                new Product().SaveSlodOut(currentProduct.Id, ConnectionPool.ConnectionPool.LocalTerminalNumber,App.CurrentUser.Id);
                // The list is rebuilt from freshly read sold-out IDs, so it shows what was
                // actually stored rather than a local guess.
                SoldOut = new Product().GetSlodOut();
                fillProductList(productList);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
                new Product().SaveSlodOut(currentProduct.Id, ConnectionPool.ConnectionPool.LocalTerminalNumber, App.CurrentUser.Id);
                SoldOut = new Product().GetSlodOut();
                fillProductList(productList);
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // Acts only on the local terminal; other terminals keep their marks until
            // btnUpdate_Click runs.
            new Product().ClearAllSlodOut(ConnectionPool.ConnectionPool.LocalTerminalNumber);
            SoldOut = new Product().GetSlodOut();
            fillProductList(productList);

        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Copies the in-memory SoldOut list, as last read, to every terminal except training
            // machines. Each terminal is first cleared and then gets each ID saved again; a
            // terminal whose clear fails gets no IDs.
            List<Terminal> Terminallist = BELVANIA.Business.Terminal.GetAll();
            string success = string.Empty;
            string failed = string.Empty;
            foreach (Terminal t in Terminallist)
            {
                if (t.Type != TerminalType.TrainingMachine)
                {
                    if (new Product().ClearAllSlodOut(t.TerminalNumber))
                    {
                        foreach(int i in SoldOut)
                        {
                            new Product().SaveSlodOut(i, t.TerminalNumber, App.CurrentUser.Id);
                        }
                        success = success + t.TerminalNumber + " ";
                    }
                    else
                    {
                        failed = failed + t.TerminalNumber + " ";
                    }  
                    
                }
            }
            string Result = string.Empty;
            // Each entry adds a terminal number plus a space, so any entry makes the length at
            // least 2. For example, terminals 1 and 2 succeeding and 3 failing gives "1 2 update
            // successfully., 3 Update failed !"; if every terminal fails, the text starts with ",
            // ".
            if (success.Length > 1)
            {
                Result = Result + success + Language.Get("updatesuccessfully", "update successfully.");
            }
            if (failed.Length > 1)
            {
                Result = Result + ", " + failed + Language.Get("UpdateFailed","Update failed !");
            }
            if (Result.Length > 1)
            {
                MessageBox.Show(Result);
            }
        }
        #endregion

        #region 组件处理
        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormProductSoldOutList));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.lblProductCount = new System.Windows.Forms.Label();
            this.lblProductListHead = new System.Windows.Forms.Label();
            this.lvwProducts = new System.Windows.Forms.ListView();
            this.Category = new System.Windows.Forms.ColumnHeader();
            this.productName = new System.Windows.Forms.ColumnHeader();
            this.IsSoldout = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnUpdate);
            this.groupBox1.Controls.Add(this.btnClearAll);
            this.groupBox1.Controls.Add(this.lblProductCount);
            this.groupBox1.Controls.Add(this.lblProductListHead);
            this.groupBox1.Controls.Add(this.lvwProducts);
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
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // lblProductCount
            // 
            resources.ApplyResources(this.lblProductCount, "lblProductCount");
            this.lblProductCount.Name = "lblProductCount";
            // 
            // lblProductListHead
            // 
            resources.ApplyResources(this.lblProductListHead, "lblProductListHead");
            this.lblProductListHead.Name = "lblProductListHead";
            // 
            // lvwProducts
            // 
            resources.ApplyResources(this.lvwProducts, "lvwProducts");
            this.lvwProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Category,
            this.productName,
            this.IsSoldout});
            this.lvwProducts.FullRowSelect = true;
            this.lvwProducts.MultiSelect = false;
            this.lvwProducts.Name = "lvwProducts";
            this.lvwProducts.UseCompatibleStateImageBehavior = false;
            this.lvwProducts.SelectedIndexChanged += new System.EventHandler(this.lvwProducts_SelectedIndexChanged);
            // 
            // Category
            // 
            resources.ApplyResources(this.Category, "Category");
            // 
            // productName
            // 
            resources.ApplyResources(this.productName, "productName");
            // 
            // IsSoldout
            // 
            resources.ApplyResources(this.IsSoldout, "IsSoldout");
            // 
            // mcSubFormProductSoldOutList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormProductSoldOutList";
            this.Load += new System.EventHandler(this.ProductForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvwProducts;
        private System.Windows.Forms.Label lblProductListHead;
        private System.Windows.Forms.Label lblProductCount;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ColumnHeader Category;
        private System.Windows.Forms.ColumnHeader productName;
        private System.Windows.Forms.ColumnHeader IsSoldout;
        private IContainer components = null;
    }
}
