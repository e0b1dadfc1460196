/*
 * Static helpers behind the product-management screens. They build a category tree in a TreeView,
 * delete categories and products after checking related records, and read or write the layout of
 * category and product buttons. Each layout slot is addressed by a flat index of 25 slots per
 * page, loaded by that index, changed and saved. The product layout methods keep the ProductButton
 * record in the button's Tag, so GetProductLayout is expected to run first for a button; otherwise
 * the later calls start a new record. Both color setters find or create a ButtonColor by its
 * encoded code and store its Id on the slot.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;

using System.Drawing;
using System.Text.RegularExpressions;

using MessageBox = System.Windows.Forms.MessageBox;

using BELVANIA.Business;

namespace BELVANIA.Forms
{

    public static class ProductManagement25
    {

        /// <summary>
        /// Removes every comma, semicolon, single quote and double quote, so "a,b'c" becomes "abc".
        /// If Regex.Replace throws, as it does for a null value, the empty string is returned
        /// instead.
        /// </summary>
        public static string SqlFormat(string value)
        {
            string tmp = string.Empty;
            try
            {
                tmp = System.Text.RegularExpressions.Regex.Replace(value, ",|;|'|\"", string.Empty);
            }
            catch
            {
                tmp = string.Empty;
            }
            return tmp;
        }
        /// <summary>
        /// Rebuilds the tree from scratch under one root node whose label comes from Language.Get,
        /// with the resource string as fallback. Top-level categories are the active ones whose
        /// parent id is 0, and every category node carries its ProductCategory in Tag.
        /// </summary>
        public static void LoadCategoryTree(TreeView tvw)
        {
            TreeNode rooTreeNode = new TreeNode(Language.Get("Root", Properties.Resources.Root));
            tvw.Nodes.Clear();
            tvw.Nodes.Add(rooTreeNode);
            List<ProductCategory> lstParentCategories = ProductCategory.GetActiveCategoriesByParentCategory(0);
            foreach (ProductCategory pCategory in lstParentCategories)
            {
                TreeNode pTreeNode = new TreeNode(pCategory.Name);
                pTreeNode.Tag = pCategory;
                rooTreeNode.Nodes.Add(pTreeNode);
                CreateChildTree(pTreeNode, pCategory);
            }
            tvw.ExpandAll();
        }

        /// <summary>
        /// Recursive depth-first fill: it clears the node's children first, so calling it again on
        /// an existing node refreshes that subtree instead of duplicating it. Recursion stops at
        /// categories with no active children.
        /// </summary>
        public static void CreateChildTree(TreeNode parentNode, ProductCategory parentCategory)
        {
            parentNode.Nodes.Clear();
            List<ProductCategory> lstChildrenCategories = ProductCategory.GetActiveCategoriesByParentCategory(parentCategory.Id);
            foreach (ProductCategory childCategory in lstChildrenCategories)
            {
                TreeNode childNode = new TreeNode(childCategory.Name);
                childNode.Tag = childCategory;
                parentNode.Nodes.Add(childNode);
                CreateChildTree(childNode, childCategory);
            }
            parentNode.ExpandAll();
        }

        /// <summary>
        /// Both product lists are fetched before deciding. If any active products remain, the
        /// delete is refused with a message and returns false. If only inactive products remain,
        /// the category is soft-deleted. It is removed outright only when no products at all
        /// reference it.
        /// </summary>
        public static bool DeleteCategory(ProductCategory pCat)
        {
            List<Product> lstProduct = new Product().GetActiveProductsByCategory(pCat);
            List<Product> lstAllProduct = new Product().GetProductsByCategory(pCat);
            if (lstProduct.Count == 0)
            {
                if (lstAllProduct.Count == 0)
                {
                    pCat.Delete();
                }
                else
                    pCat.SoftDelete();
                return true;
            }
            else
            {
                App.Info(Language.Get("DonTDeleteTheCategoryTheCategoryContainsSomeProducts", Properties.Resources.DonTDeleteTheCategoryTheCategoryContainsSomeProducts));
                return false;
            }
        }

        /// <summary>
        /// Order matters: the combo-membership check is made first, so a refused delete removes
        /// nothing; then promotion and modifier links are removed, then the combo's own
        /// selections.
        /// </summary>
        public static bool DeleteProduct(Product p)
        {
            List<ComboSelection> lstCombo = new ComboSelection().GetComboSelections(p);
            if (lstCombo.Count != 0)
            {
                App.Info(Language.Get("TheProductIsContainedByAComboIsnTAllowedToBeDeleted", Properties.Resources.TheProductIsContainedByAComboIsnTAllowedToBeDeleted));
                return false;
            }

            PromotionProductDetail.Delete(p);
            // A modifier product is removed as an item from every modifier group that contains it.
            // A normal product instead has each modifier group attached to it unlinked.
            if (p.FlagModifier)
            {
                List<ModifierGroup> lstNormalModifierGroup = new ModifierGroupItem().GetParentModifierGroups(p);
                if (lstNormalModifierGroup.Count != 0)
                {
                    foreach (ModifierGroup mg in lstNormalModifierGroup)
                    {
                        ModifierGroup dMG = mg;
                        dMG.RemoveItem(p);
                    }
                }
            }
            else
            {
                List<ModifierGroup> lstModifierGroup = new Modifier().GetModifierGroups(p);
                if (lstModifierGroup.Count != 0)
                {
                    foreach (ModifierGroup mg in lstModifierGroup)
                    {
                        ModifierGroup dMG = mg;
                        ProductModifierGroupDetail.UnAsscoiate(p, dMG);
                    }
                }
            }

            if (p.FlagIsCombo) // delete combo detail first!
            {
                foreach (ComboSelection cs in p.ComboSelections)
                {
                    cs.Delete(p.Id);
                }
            }

            // A product that any sales order item refers to is only soft-deleted; one that was
            // never sold is deleted outright.
            List<SalesOrderItem> lstOrderDetail = new SalesOrderItem().GetSalesOrderItems(p);
            if (lstOrderDetail.Count != 0)
                p.SoftDelete();
            else
                p.Delete();
            return true;
        }
        /// <summary>
        /// Fills the button's text, back color and Tag from the category record for the slot. A
        /// slot whose category no longer exists shows empty text but keeps its color, and Tag holds
        /// the category or null.
        /// </summary>
        public static void GetCategoryLayout(int pageIndex, int positionIndex, Button btn)
        {
            CategoryButton catButton = null;
            ProductCategory category = null;
            ButtonColor buttonColor = null;
            // Example: page 2, position 3 gives (2 - 1) * 25 + 3 = 28, which is the Id of the
            // slot's record.
            int productIndex = (pageIndex - 1) * 25 + positionIndex;
            catButton = new CategoryButton().GetCategoryButton(productIndex);
            if (catButton != null)
            {
                category = ProductCategory.GetCategory(catButton.CategoryID);
                buttonColor = ButtonColor.GetButtonColor(catButton.ColorID);
                if (category != null)
                    btn.Text = category.Name;
                else
                    btn.Text = string.Empty;

                btn.Tag = category;
                if (buttonColor != null)
                    btn.BackColor = buttonColor.ColorValue;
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
        /// A slot with no record gets a new one whose Id is the slot index. Only the category id is
        /// written, so an existing slot keeps its color.
        /// </summary>
        public static bool SaveCategoryLayout(int pageIndex, int positionIndex, Button currentButton, ProductCategory cat)
        {
            int productIndex = (pageIndex - 1) * 25 + positionIndex;
            CategoryButton catButton = new CategoryButton().GetCategoryButton(productIndex);

            if (catButton == null)
            {
                catButton = new CategoryButton();
                catButton.Id = productIndex;
            }

            catButton.CategoryID = cat.Id;
            catButton.Save();
            return true;
        }

        /// <summary>
        /// No existing record is loaded. A fresh record with the slot index as Id and zero color
        /// and category ids is built and saved for that slot.
        /// </summary>
        public static bool ClearCategoryLayout(int pageIndex, int positionIndex)
        {
            int productIndex = (pageIndex - 1) * 25 + positionIndex;
            CategoryButton catButton = new CategoryButton();
            catButton.Id = productIndex;
            catButton.ColorID = 0;
            catButton.CategoryID = 0;
            catButton.Save();
            return true;
        }

        /// <summary>
        /// Each color is stored once per encoded code. After a new ButtonColor is saved, it is read
        /// back by code so that its Id comes from the stored record before it is assigned to the
        /// slot.
        /// </summary>
        public static bool SetCategoryBackColor(int pageIndex, int positionIndex, Button currentButton, Color backColor)
        {
            string encodeColor = Utility.ColorDecode(backColor);

            ButtonColor buttonColor = ButtonColor.GetButtonColor(encodeColor);
            if (buttonColor == null)
            {
                buttonColor = new ButtonColor();
                buttonColor.ColorCode = encodeColor;
                buttonColor.ButtonColorName = backColor.Name;
                buttonColor.Save();
                buttonColor = ButtonColor.GetButtonColor(encodeColor);
            }
            // The slot record is looaded or created only after the color exists, so the color Id
            // written below always refers to a stored ButtonColor.
            int productIndex = (pageIndex - 1) * 25 + positionIndex;
            CategoryButton catButton = new CategoryButton().GetCategoryButton(productIndex);
            if (catButton == null)
            {
                catButton = new CategoryButton();
                catButton.Id = productIndex;
            }
            catButton.ColorID = buttonColor.Id;
            catButton.Save();
            return true;
        }

        /// <summary>
        /// Product slots are looked up per category as well as by index. The product comes from
        /// RelatedProduct, with a fallback load by ProductID when that is empty and the id is
        /// positive. Tag is set even to null, which is what the save, clear and color methods read.
        /// </summary>
        public static void GetProductLayout(int pageIndex, int positionIndex, Button currentButton, ProductCategory category)
        {
            ProductButton proButton = null;
            Product product = null;
            ButtonColor buttonColor = null;
            int productIndex = (pageIndex - 1) * 25 + positionIndex;
            proButton = ProductButton.GetProductButton(productIndex, category);
            if (proButton != null)
            {
                product = proButton.RelatedProduct;
                if (product == null && proButton.ProductID > 0)
                {
                    product = new Product().GetForIC(proButton.ProductID);
                }
                buttonColor = ButtonColor.GetButtonColor(proButton.ColorID);
                if (product != null)
                    currentButton.Text = product.Name;
                else
                    currentButton.Text = string.Empty;

                if (buttonColor != null)
                    currentButton.BackColor = buttonColor.ColorValue;
                else
                    currentButton.BackColor = ButtonColor.DefaultColorValue;
            }
            else
            {
                currentButton.Text = string.Empty;
                currentButton.BackColor = ButtonColor.DefaultColorValue;
            }
            currentButton.Tag = proButton;
        }

        /// <summary>
        /// Reuses the record held in Tag, so a button already loaded keeps its color. The Id is
        /// always set to the slot index, and the category id is taken from the product, not from
        /// the category being shown. Tag is updated so later calls on the button see this record.
        /// </summary>
        public static bool SaveProductLayout(int pageIndex, int positionIndex, Button currentButton, Product product)
        {
            ProductButton proButton = currentButton.Tag as ProductButton;
            if (proButton == null)
            {
                proButton = new ProductButton();
            }
            int productIndex = (pageIndex - 1) * 25 + positionIndex;
            proButton.Id = productIndex;
            proButton.ProductCategoryID = product.ProductCategoryID;
            proButton.ProductID = product.Id;
            currentButton.Tag = proButton;
            proButton.Save();
            return true;
        }

        /// <summary>
        /// Acts only when Tag holds a record. It zeroes the product and color ids but keeps the
        /// record and its category id, and the button's text and color stay as they are until the
        /// layout is reloaded.
        /// </summary>
        public static bool ClearProductLayout(Button currentButton)
        {
            ProductButton proButton = currentButton.Tag as ProductButton;
            if (proButton != null)
            {
                proButton.ColorID = 0;
                proButton.ProductID = 0;
                proButton.Save();
            }
            return true;
        }
        /// <summary>
        /// A new record made here gets only its Id and the shown category's id, with no product. A
        /// record taken from Tag keeps its product and only changes color.
        /// </summary>
        public static bool SetProductBackColor(int pageIndex, int positionIndex, ProductCategory category, Button currentButton, Color backColor)
        {
            string encodeColor = Utility.ColorDecode(backColor);

            ButtonColor buttonColor = ButtonColor.GetButtonColor(encodeColor);
            if (buttonColor == null)
            {
                buttonColor = new ButtonColor();
                buttonColor.ColorCode = encodeColor;
                buttonColor.ButtonColorName = backColor.Name;
                buttonColor.Save();
                buttonColor = ButtonColor.GetButtonColor(encodeColor);
            }

            ProductButton proButton = currentButton.Tag as ProductButton;
            if (proButton == null)
            {
                int productIndex = (pageIndex - 1) * 25 + positionIndex;
                proButton = new ProductButton();
                proButton.Id = productIndex;
                proButton.ProductCategoryID = category.Id;
            }
            proButton.ColorID = buttonColor.Id;
            proButton.Save();
            currentButton.Tag = proButton;
            return true;
        }

        /// <summary>
        /// After category changes, asks the product sub-form and the modifier-group sub-form to
        /// reload their category views, if those forms exist as the expected types.
        /// </summary>
        public static void CategoryInfoUpdated()
        {
            mcSubFormProduct tmpForm = MCFrame.mcSubForm_Product_Product as mcSubFormProduct;
            if (tmpForm != null)
                tmpForm.LoadCategoryTree();

            mcSubFormModifierGroup2 tmpF1orm = MCFrame.mcSubForm_Product_ModifierGroup as mcSubFormModifierGroup2;
            if (tmpF1orm != null)
                tmpF1orm.LoadCategoryList();
        }

        public static void ProductInfoUpdate() { }
    }
}
