/*
 * Static helpers behind the product screens build the category tree in a TreeView, check and carry
 * out deletes of categories and products, and store which category or product, and which color,
 * sits on each layout button. Every layout method turns a page and a position into one slot
 * number, (pageIndex - 1) * 20 + positionIndex, which becomes the Id of the stored button record.
 * For product buttons, the Tag of the WinForms Button carries that record. GetProductLayout puts
 * it there, and the save, clear and color methods read it back, so they only reuse a stored record
 * if the layout was read first. CategoryInfoUpdated passes category changes on to open sub forms.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;

using System.Windows.Forms;

using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public static class ProductManagement
    {
        /// <summary>
        /// Removes every comma, semicolon, single quote and double quote, so "O'Neil, Ltd" becomes
        /// "ONeil Ltd". A null value makes Regex.Replace throw, and the catch turns that into an
        /// empty string.
        /// </summary>
        public static string SqlFormat(string value)
        {
            try { return Regex.Replace(value, ",|;|\'|\"", ""); }
            catch { return ""; }
        }

        /// <summary>
        /// Rebuilds the whole tree under one localized root node. Categories whose parent id is 0
        /// form the first level, and each node's Tag holds its ProductCategory so selection
        /// handlers can read the object back.
        /// </summary>
        public static void LoadCategoryTree(TreeView tvw)
        {
            TreeNode rootNode = new TreeNode(Language.Get("Root", Resources.Root));
            tvw.Nodes.Clear();
            tvw.Nodes.Add(rootNode);
            // Keeps the current font family but forces 12 point regular text.
            tvw.Font = new Font(tvw.Font.FontFamily, 12, FontStyle.Regular);
            List<ProductCategory> cates = ProductCategory.GetActiveCategoriesByParentCategory(0); 
            foreach (ProductCategory cate in cates)
            {
                TreeNode tn = new TreeNode(cate.CateNumber + " " + cate.Name);
                tn.Tag = cate;
                rootNode.Nodes.Add(tn);
                CreateChildTree(tn, cate);
            }
            tvw.ExpandAll();
        }

        /// <summary>
        /// Fills parentNode depth-first with the active children of parentCategory, running one
        /// query per category and recursing until a category has no children.
        /// </summary>
        public static void CreateChildTree(TreeNode parentNode, ProductCategory parentCategory)
        {
            // Clearing first lets the method be called again on an existing node without
            // duplicating its children.
            parentNode.Nodes.Clear();
            List<ProductCategory> cates = ProductCategory.GetActiveCategoriesByParentCategory(parentCategory.Id);
            foreach (ProductCategory cate in cates)
            {
                TreeNode tn = new TreeNode(cate.CateNumber + " " + cate.Name);
                tn.Tag = cate;
                parentNode.Nodes.Add(tn);
                CreateChildTree(tn, cate);
            }
            parentNode.ExpandAll();
        }

        /// <summary>
        /// A category is deleted only when no active product refers to it. Otherwise the user is
        /// told why, and false is returned so the caller can keep the node.
        /// </summary>
        public static bool DeleteCategory(ProductCategory pCat)
        {
            Product pcy = new Product();
            List<Product> pList = pcy.GetActiveProductsByCategory(pCat);

            if (pList.Count == 0)
            {
                pCat.Delete();
                return true;
            }
            else
            {
                App.Info(Language.Get("DonTDeleteTheCategoryTheCategoryContainsSomeProducts", Resources.DonTDeleteTheCategoryTheCategoryContainsSomeProducts));
                return false;
            }
        }

        /// <summary>
        /// Removes the product's links in a fixed order before the soft delete: promotion details
        /// first, then modifier links, then its own combo selections.
        /// </summary>
        public static bool DeleteProduct(Product p)
        {
            // Membership in another combo blocks the delete before any of the product's links
            // below are removed.
            ComboSelection css = new ComboSelection();
            List<ComboSelection> lstSelections = css.GetComboSelections(p);
            if (lstSelections.Count > 0)
            {
                App.Info(Language.Get("TheProductIsContainedByAComboIsnTAllowedToBeDeleted", Resources.TheProductIsContainedByAComboIsnTAllowedToBeDeleted));
                return false;
            }

            PromotionProductDetail.Delete(p);

            // A modifier product is taken out of every modifier group that lists it as an item. An
            // ordinary product instead has its own modifier groups unassociated from it.
            if (p.FlagModifier)
            {
                ModifierGroupItem mgic = new ModifierGroupItem();
                List<ModifierGroup> mgs = mgic.GetParentModifierGroups(p);
                if (mgs.Count > 0)
                {
                    foreach (ModifierGroup mg in mgs)
                    {
                        ModifierGroup temp = mg;
                        temp.RemoveItem(p);
                    }
                }
            }
            else
            {
                Modifier md = new Modifier();
                List<ModifierGroup> lstModifiers = md.GetModifierGroups(p);
                if (lstModifiers.Count > 0)
                {
                    foreach (ModifierGroup mg in lstModifiers)
                    {
                        ModifierGroup temp = mg;
                        ProductModifierGroupDetail.UnAsscoiate(p, temp);
                    }
                }
            }

            // For a combo product, each of its own selections is deleted, with the product id
            // passed along.
            if (p.FlagIsCombo)
            {
                foreach (ComboSelection cs in p.ComboSelections)
                {
                    cs.Delete(p.Id);
                }
            }

            // The row is soft deleted rather than removed, and only after all the links above are
            // gone.
            p.SoftDelete();
            return true;
        }

        /// <summary>
        /// Shows the category stored in a slot; with pageIndex 2 and positionIndex 3 the slot is
        /// 23. A stored record whose category no longer loads still gets its color, but with empty
        /// text and a null Tag.
        /// </summary>
        public static void GetCategoryLayout(int pageIndex, int positionIndex, Button btn)
        {
            CategoryButton cbtn = null;
            ProductCategory categoryProduct = null;
            ButtonColor btnColor = null;

            int value = (pageIndex - 1) * 20 + positionIndex;

            cbtn = new CategoryButton().GetCategoryButton(value);

            if (cbtn != null)
            {
                categoryProduct = ProductCategory.GetCategory(cbtn.CategoryID);
                btnColor = ButtonColor.GetButtonColor(cbtn.ColorID);
                if (categoryProduct != null)
                    btn.Text = categoryProduct.Name;
                else
                    btn.Text = string.Empty;
                btn.Tag = categoryProduct;
                if (btnColor != null)
                    btn.BackColor = btnColor.ColorValue;
                else
                    btn.BackColor = ButtonColor.DefaultColorValue;
            }
            else
            {
                btn.Text = string.Empty;
                btn.BackColor = ButtonColor.DefaultColorValue;
                btn.Tag = null;
            }
        }

        /// <summary>
        /// Loads the slot's record first so that an existing ColorID is kept; only a new record
        /// needs its Id set to the slot number. It always returns true.
        /// </summary>
        public static bool SaveCategoryLayout(int pageIndex, int positionIndex, Button currentButton, ProductCategory cat)
        {
            #region region declare zone-01
            int value = (pageIndex - 1) * 20 + positionIndex;
            CategoryButton cbtn = null;
            #endregion

            cbtn = new CategoryButton().GetCategoryButton(value);
            if (cbtn == null)
            {
                cbtn = new CategoryButton();
                cbtn.Id = value;
            }
            cbtn.CategoryID = cat.Id;
            cbtn.Save();
            return true;
        }

        /// <summary>
        /// Saves a freshly built record for the slot with both CategoryID and ColorID set to 0,
        /// instead of loading the stored one, so neither old value is carried over.
        /// </summary>
        public static bool ClearCategoryLayout(int pageIndex, int positionIndex)
        {
            #region region declare zone-01
            int value = (pageIndex - 1) * 20 + positionIndex;
            CategoryButton cbtn = new CategoryButton();
            cbtn.Id = value;
            cbtn.ColorID = 0;
            cbtn.CategoryID = 0;
            #endregion

            cbtn.Save();

            return true;
        }

        /// <summary>
        /// Finds the ButtonColor by its encoded color code and creates one when none exists. It
        /// then stores that color's Id on the slot's record, keeping the slot's CategoryID when the
        /// record already exists.
        /// </summary>
        public static bool SetCategoryBackColor(int pageIndex, int positionIndex, Button currentButton, Color backColor)
        {
            #region region declare zone-00

            string colorValue = Utility.ColorDecode(backColor);

            #endregion

            ButtonColor btnColor = ButtonColor.GetButtonColor(colorValue);

            #region region declare zone-01

            if (btnColor == null)
            {
                btnColor = new ButtonColor();
                btnColor.ColorCode = colorValue;
                btnColor.ButtonColorName = backColor.Name;
                btnColor.Save();
                // Re-reading by code gives btnColor the stored record, whose Id is what ColorID
                // receives below.
                btnColor = ButtonColor.GetButtonColor(colorValue);
            }

            #endregion

            #region region declare zone-02

            int value = (pageIndex - 1) * 20 + positionIndex;
            CategoryButton cbtn = new CategoryButton().GetCategoryButton(value);
            if (cbtn == null)
            {
                cbtn = new CategoryButton();
                cbtn.Id = value;
            }
            #endregion

            cbtn.ColorID = btnColor.Id;
            cbtn.Save();

            return true;
        }

        /// <summary>
        /// The lookup takes the category as well as the slot number, so the same slot can show a
        /// different product for each category.
        /// </summary>
        public static void GetProductLayout(int pageIndex, int positionIndex, Button currentButton, ProductCategory category)
        {
            #region region declare zone-01

            ProductButton pbtn = null;
            Product product = null;
            ButtonColor btnColor = null;

            #endregion

            int value = (pageIndex - 1) * 20 + positionIndex;

            pbtn = ProductButton.GetProductButton(value, category);

            if (pbtn != null)
            {
                product = pbtn.RelatedProduct;
                btnColor = ButtonColor.GetButtonColor(pbtn.ColorID);
            
                if (product != null)
                    currentButton.Text = product.Name;
                else
                    currentButton.Text = string.Empty;

                if (btnColor != null)
                    currentButton.BackColor = btnColor.ColorValue;
                else
                    currentButton.BackColor = ButtonColor.DefaultColorValue;
                
            }
            else
            {
                currentButton.Text = string.Empty;
                currentButton.BackColor = ButtonColor.DefaultColorValue;
            }

            // The Tag is set even when pbtn is null, which drops any record left from an earlier
            // page or category. The save, clear and color methods rely on this Tag.
            currentButton.Tag = pbtn;
        }

        /// <summary>
        /// Reuses the record in the button's Tag so that its ColorID survives, then sets Id to the
        /// slot. ProductCategoryID is taken from the product itself, not from the page's category.
        /// </summary>
        public static bool SaveProductLayout(int pageIndex, int positionIndex, Button currentButton, Product product)
        {
            #region region declare zone-01

            ProductButton pbtn = currentButton.Tag as ProductButton;
            if (pbtn == null)
            {
                pbtn = new ProductButton();
            }
            #endregion

            int value = (pageIndex - 1) * 20 + positionIndex;

            pbtn.Id = value;
            pbtn.ProductCategoryID = product.ProductCategoryID;
            pbtn.ProductID = product.Id;
            currentButton.Tag = pbtn;
            
            pbtn.Save();

            return true;
        }

        /// <summary>
        /// Acts only on the record in the Tag, zeroing product and color while keeping Id and
        /// category. The button's text and color are not changed here, and true is returned even
        /// when nothing was saved.
        /// </summary>
        public static bool ClearProductLayout(Button currentButton)
        {
            #region region declare zone-01

            ProductButton pbtn = currentButton.Tag as ProductButton;
            #endregion

            if (pbtn != null)
            {
                pbtn.ColorID = 0;
                pbtn.ProductID = 0;

                pbtn.Save();
                
            }

            return true;
        }

        /// <summary>
        /// Uses the same color find-or-create as SetCategoryBackColor. The record comes from the
        /// button's Tag, and only when the Tag is empty is a new one built from the slot number and
        /// the passed category.
        /// </summary>
        public static bool SetProductBackColor(int pageIndex, int positionIndex, ProductCategory category, Button currentButton, Color backColor)
        {
            #region region declare zone-00

            string colorValue = Utility.ColorDecode(backColor);

            #endregion

            ButtonColor btnColor = ButtonColor.GetButtonColor(colorValue);

            #region region declare zone-01

            if (btnColor == null)
            {
                btnColor = new ButtonColor();
                btnColor.ColorCode = colorValue;
                btnColor.ButtonColorName = backColor.Name;
                btnColor.Save();
                btnColor = ButtonColor.GetButtonColor(colorValue);
            }

            #endregion

            #region region declare zone-02

            ProductButton pbtn = currentButton.Tag as ProductButton;
            if (pbtn == null)
            {
                int value = (pageIndex - 1) * 20 + positionIndex;
                pbtn = new ProductButton();
                pbtn.Id = value;
                pbtn.ProductCategoryID = category.Id;
            }
            #endregion

            pbtn.ColorID = btnColor.Id;
            pbtn.Save();
            // Storing the record back in the Tag lets a later save or clear on this button reuse
            // it.
            currentButton.Tag = pbtn;

            return true;
        }
        
        /// <summary>
        /// Asks each open sub form to reload. The as casts yield null when the frame holds no form
        /// of that type, and that form is skipped.
        /// </summary>
        public static void CategoryInfoUpdated()
        {
            mcSubFormProduct msP = MCFrame.mcSubForm_Product_Product as mcSubFormProduct;
            if (msP != null)
                msP.LoadCategoryTree();

            mcSubFormModifierGroup2 msM = MCFrame.mcSubForm_Product_ModifierGroup as mcSubFormModifierGroup2;
            if(msM != null)
                msM.LoadCategoryList();
        }


        public static void ProductInfoUpdate()
        {
        }
    }
}
