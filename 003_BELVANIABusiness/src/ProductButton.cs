/*
 * Wraps product-button records from ProductButtonDAL, giving each a background color resolved
 * through ButtonColor and a related product fetched on demand, plus Index and Page values that
 * exist only in memory. Buttons for a category are served from Cache for up to 60 seconds per
 * category id, while GetAllProductButtons and GetProductButton go to the DAL each time. Save hands
 * the wrapped record to the DAL for insert or update, and data failures are logged and rethrown as
 * ApplicationException with a fixed message.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class ProductButton
    {
        /// <summary>
        /// Index and Page are not stored in the wrapped record, so Save does not persist them.
        /// </summary>
        private int index;
        private int page;
        // internal members
        private ProductButtonInfo productButton = null;
        private ButtonColor relatedButtonColor = null;
        /// <summary>
        /// Default color kept when no ColorID can be resolved; a new Product is built just to read
        /// it.
        /// </summary>
        private Color backColor = new Product().OriginalBackColor;
        private Product relatedProduct = null;
        /// <summary>
        /// Only read in RelatedProduct, so while it stays false every read of that property loads
        /// the product again.
        /// </summary>
        private bool relatedProductIsUpdated = false;

        private static readonly ProductButtonDAL dal = new ProductButtonDAL();

        #region Constructors
        public ProductButton()
        {
            productButton = new ProductButtonInfo();
        }

        public ProductButton(ProductButtonInfo productButton)
        {
            this.productButton = productButton;
            LoadStatus();
        }

        private ProductButtonInfo getInfoObject()
        {
            return productButton;
        }
        #endregion

        #region Properties
        public int Id
        {
            get { return productButton.ProductButtonID; }
            set { productButton.ProductButtonID = value; }
        }
        public int ColorID
        {
            get { return productButton.ColorID; }
            set { productButton.ColorID = value; }
        }
        public string Description
        {
            get { return productButton.Description; }
            set { productButton.Description = value; }
        }
        public int ProductCategoryID
        {
            get { return productButton.ProductCategoryID; }
            set { productButton.ProductCategoryID = value; }
        }
        public int ProductID
        {
            get { return productButton.ProductID; }
            set { productButton.ProductID = value; }
        }
        public void LoadStatus()
        {
            getRelatedButtonColor();
        }

        #endregion

        /// <summary>
        /// Chains to the parameterless constructor for a fresh record and then fills it; LoadStatus
        /// is not called, so BackColor keeps the default until it is.
        /// </summary>
        public ProductButton(int productId, int categoryId, int colorId, string desc)
            : this()
        {
            ProductID = productId;
            ProductCategoryID = categoryId;
            ColorID = colorId;
            Description = desc;
        }


        public static List<ProductButton> GetProductButtonsByCategory(int productCategoryId)
        {
            try
            {
                List<ProductButton> buttons = new List<ProductButton>();

                // Two keys per category: key holds the load time and key1 the list, so each
                // category id ages separately.
                string key = "ProductButton.UpdateTime.ID." + productCategoryId;
                string key1 = "GetProductButtonsByCategory.ID." + productCategoryId;

                // Reloads when either key is missing or the stored time is over 60 seconds old; ||
                // short-circuits, so the DateTime cast runs only when both keys exist. Example: a
                // list stored 45 seconds ago is served, one stored 65 seconds ago is reloaded.
                if (!Cache.ContainsKey(key) || !Cache.ContainsKey(key1) || (DateTime.Now - (DateTime)Cache.Get(key)).TotalSeconds > 60)
                {
                    List<ProductButtonInfo> productButtons;
                    // An id of zero or less loads every button, cached under that id's own keys,
                    // e.g. "GetProductButtonsByCategory.ID.0".
                    if (productCategoryId > 0)
                    {
                        productButtons = dal.GetProductButtonsByCategory(productCategoryId);
                    }
                    else
                    {
                        productButtons = dal.GetAllProductButtons();
                    }

                    foreach (ProductButtonInfo pButton in productButtons)
                    {
                        buttons.Add(new ProductButton(pButton));
                    }
                    // An empty result is not cached: the timestamp is refreshed only with the list,
                    // so the next call loads again rather than serving an earlier list.
                    if (buttons.Count > 0)
                    {
                        Cache.Set(key1, buttons);
                        Cache.Set(key, DateTime.Now);
                    }
                }
                else
                {
                    buttons = (List<ProductButton>)Cache.Get(key1);
                }

                return buttons;
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "ProductButton> GetProductButtonsByCategory");
                throw new ApplicationException("Application error:Can't obtain the product's button info.");
            }
        }

        public static List<ProductButton> GetAllProductButtons()
        {
            try
            {
                List<ProductButtonInfo> productButtons = dal.GetAllProductButtons();

                List<ProductButton> buttons = new List<ProductButton>();

                foreach (ProductButtonInfo pButton in productButtons)
                {
                    buttons.Add(new ProductButton(pButton));
                }
                return buttons;
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "ProductButton> GetAllProductButtons");
                throw new ApplicationException("Application error:Can't obtain the product's button info.");
            }
        }

        public static ProductButton GetProductButton(int productButtonId, ProductCategory category)
        {
            try
            {
                if (category == null)
                    return null;

                // The lookup needs both the button id and the category's Id, which is why a null
                // category returns null before reaching the DAL.
                ProductButtonInfo productButton = dal.GetProductButton(productButtonId, category.Id);

                // A record whose ProductID is 0 is treated as no button, so the caller gets null.
                if (productButton != null && productButton.ProductID != 0)
                { return new ProductButton(productButton); }
                else
                { return null; }
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "ProductButton GetProductButton");
                throw new ApplicationException("Application error:Can't obtain the product's button info.");
            }
        }

        /// <summary>
        /// save the add info
        /// and if the item is existed then update it
        /// </summary>
        public void Save()
        {
            try
            {
                // Sends the wrapped record as is; whether a row is inserted or updated is decided
                // inside the DAL.
                dal.InsertUpdate(getInfoObject());
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "MC");
                throw new ApplicationException("Application error:Can't save the product layout info.");
            }
        }

        #region Private Method
        private void getRelatedButtonColor()
        {
            // Once a color is found it is kept, so changing ColorID and calling LoadStatus again
            // leaves BackColor unchanged; a null result is retried on the next call, and backColor
            // keeps its previous value meanwhile.
            if (relatedButtonColor == null)
            {
                relatedButtonColor = ButtonColor.GetButtonColor(ColorID);
            }
            if (relatedButtonColor != null)
            {
                backColor = relatedButtonColor.ColorValue;

            }
        }
        #endregion

        #region Public Properties
        public Color BackColor
        {
            get { return backColor; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public int Page
        {
            get { return page; }
            set { page = value; }
        }


        #endregion

        #region related products
        private void getRelatedProduct()
        {
            relatedProduct = new Product().Get(ProductID);
        }

        public Product RelatedProduct
        {
            get
            {
                if (!relatedProductIsUpdated)
                    getRelatedProduct();

                // Products that are inactive or flagged deleted are reported as null, the same as
                // missing ones.
                if (relatedProduct == null)
                    return null;
                else if (relatedProduct.FlagActiveProduct && !relatedProduct.FlagIsDeleted)
                    return relatedProduct;
                else
                    return null;
            }
        }
        #endregion

    }
}
