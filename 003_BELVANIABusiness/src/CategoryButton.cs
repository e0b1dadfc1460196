/*
 * Wraps a category-button record from CategoryButtonDAL so the business layer can load, look up
 * and save the button shown for a product category, along with its background color and linked
 * category. Records from the DAL are each wrapped by the info-taking constructor, which resolves
 * the color at once through ButtonColor. The POS lookups share one Id-sorted list held in Cache
 * under "CategoryButton.All", while the other lookups query the DAL on every call. Buttons compare
 * equal by Id, and data failures are logged and rethrown as ApplicationException with a fixed
 * message.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class CategoryButton
    {
        // internal members
        private CategoryButtonInfo categoryButton = null;

        private readonly CategoryButtonDAL dal = new CategoryButtonDAL();

        /// <summary>
        /// Result of the color lookup for ColorID, set by LoadStatus and used only to derive
        /// backColor.
        /// </summary>
        private ButtonColor relatedButtonColor = null;
        /// <summary>
        /// Starts at the category's original back color, so a button built with the parameterless
        /// constructor, which skips LoadStatus, keeps that color.
        /// </summary>
        private Color backColor = ProductCategory.OriginalBackColor;
        private ProductCategory relatedProductCategory = null;
        /// <summary>
        /// Only read in the RelatedProductCategory getter, so while it stays false each read of
        /// that property fetches the category again.
        /// </summary>
        private bool relatedProductCategoryIsUpdated = false;

        #region Constructors
        public CategoryButton()
        {
            categoryButton = new CategoryButtonInfo();
        }

        /// <summary>
        /// Resolves the color right away, so BackColor reflects the record's ColorID from
        /// construction; later changes to ColorID need another LoadStatus call.
        /// </summary>
        public CategoryButton(CategoryButtonInfo categoryButton)
        {
            this.categoryButton = categoryButton;
            LoadStatus();
        }

        private CategoryButtonInfo getInfoObject()
        {
            return categoryButton;
        }
        #endregion

        #region Properties
        public int Id
        {
            get { return categoryButton.CategoryButtonID; }
            set { categoryButton.CategoryButtonID = value; }
        }
        public int ColorID
        {
            get { return categoryButton.ColorID; }
            set { categoryButton.ColorID = value; }
        }
        public string Description
        {
            get { return categoryButton.Description; }
            set { categoryButton.Description = value; }
        }
        public int CategoryID
        {
            get { return categoryButton.CategoryID; }
            set { categoryButton.CategoryID = value; }
        }
        /// <summary>
        /// Re-resolves the background color from the current ColorID; call it after changing
        /// ColorID if BackColor should follow.
        /// </summary>
        public void LoadStatus()
        {
            getRelatedButtonColor();
        }

        /// <summary>
        /// GetAllCategoryButtons
        /// </summary>
        /// <returns></returns>
        public List<CategoryButton> GetAllCategoryButtons()
        {
            // Builds the list in DAL order with no cache and no sorting, unlike
            // GetAllCategoryButtonsForPOS.
            try
            {
                List<CategoryButton> categoryButtons = new List<CategoryButton>();
                List<CategoryButtonInfo> catButtons = dal.GetAllCategoryButtons();
                CategoryButton cb;
                foreach (CategoryButtonInfo cbInfo in catButtons)
                {
                    cb = new CategoryButton(cbInfo);
                    categoryButtons.Add(cb);
                }
                return categoryButtons;

            }
            catch (Exception ex)
            {
                // Only the message is logged, and the original exception is not attached to the
                // ApplicationException the caller receives.
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "new CategoryButton().GetAllCategoryButtons");
                throw new ApplicationException("Application error:Can't obtain the product category's button info.");
            }
        }

        public static List<CategoryButton> GetAllCategoryButtonsForPOS()
        {
            try
            {
                List<CategoryButton> categoryButtons = new List<CategoryButton>();
                // Once the key is present, the stored list instance is handed to every caller, so
                // changes a caller makes to it or to its buttons are seen by later calls; Save on
                // a button does not touch this entry.
                if (Cache.ContainsKey("CategoryButton.All"))
                {
                    categoryButtons = (List<CategoryButton>)Cache.Get("CategoryButton.All");
                }
                else
                {
                    List<CategoryButtonInfo> catButtons = new CategoryButtonDAL().GetAllCategoryButtons();
                    CategoryButton cb;
                    foreach (CategoryButtonInfo cbInfo in catButtons)
                    {
                        cb = new CategoryButton(cbInfo);
                        categoryButtons.Add(cb);
                    }
                    // Sorted by Id ascending before it is stored, e.g. Ids 7, 2, 5 become 2, 5, 7,
                    // so every cached reader gets that order.
                    categoryButtons.Sort(
                        delegate(CategoryButton a, CategoryButton b)
                        {
                            return a.Id.CompareTo(b.Id);
                        }
                        );
                    Cache.Set("CategoryButton.All", categoryButtons);
                }

                return categoryButtons;

            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "new CategoryButton().GetAllCategoryButtons");
                throw new ApplicationException("Application error:Can't obtain the product category's button info.");
            }
        }


        public CategoryButton GetCategoryButton(ProductCategory category)
        {
            try
            {
                CategoryButton cb = null;
                // A null category makes category.Id throw inside the try, so the caller gets the
                // ApplicationException rather than a NullReferenceException.
                CategoryButtonInfo catButton = dal.GetCategoryButtonByCategoryID(category.Id);

                if (catButton != null)
                {
                    cb = new CategoryButton(catButton);
                }
                // Null when the DAL has no button for the category.
                return cb;
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "new CategoryButton().GetCategoryButton.category");
                throw new ApplicationException("Application error:Can't obtain the product category's button info.");
            }
        }

        public CategoryButton GetCategoryButtonForPos(ProductCategory category)
        {
            try
            {
                List<CategoryButton> categoryButtons = GetAllCategoryButtonsForPOS();
                // When the list is non-null, Find replaces this empty button with its result,
                // which is null when no button matches.
                CategoryButton btn = new CategoryButton();
                if (categoryButtons != null)
                {
                    btn = categoryButtons.Find(
                        delegate(CategoryButton d)
                        {
                            // Find returns the first match, so if several cached buttons share a
                            // category the one with the lowest Id wins, because of the sort above.
                            return d.CategoryID == category.Id;
                        }
                        );
                }

                return btn;
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "new CategoryButton().GetCategoryButton.category");
                throw new ApplicationException("Application error:Can't obtain the product category's button info.");
            }
        }

        public CategoryButton GetCategoryButton(int categoryButtonId)
        {
            try
            {
                CategoryButton cb = null;

                CategoryButtonInfo catButton = dal.GetCategoryButton(categoryButtonId);
                if (catButton != null)
                {
                    cb = new CategoryButton(catButton);
                }
                return cb;
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "new CategoryButton().GetCategoryButton.category");
                throw new ApplicationException("Application error:Can't obtain the product category's button info.");
            }
        }


        #endregion
        /// <summary>
        /// Same as the category overload but matches on button Id in the cached list, so it can
        /// differ from GetCategoryButton(int), which reads the DAL, until the cache entry is
        /// replaced.
        /// </summary>
        public CategoryButton GetCategoryButtonForPos(int categoryButtonId)
        {
            try
            {
                List<CategoryButton> categoryButtons = GetAllCategoryButtonsForPOS();
                CategoryButton btn = new CategoryButton();
                if (categoryButtons != null)
                {
                    btn = categoryButtons.Find(
                        delegate(CategoryButton d)
                        {
                            return d.Id == categoryButtonId;
                        }
                        );
                }

                return btn;
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "new CategoryButton().GetCategoryButton.category");
                throw new ApplicationException("Application error:Can't obtain the product category's button info.");
            }
        }

        /// <summary>
        /// save the add info
        /// </summary>
        public void Save()
        {
            try
            {
                // Passes the backing record itself; InsertUpdate decides whether a row is inserted
                // or updated.
                dal.InsertUpdate(getInfoObject());
            }
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                Utility.WriteErrorLog(exMsg, "MC");
                throw new ApplicationException("Application error:Can't save the category layout info.");
            }
        }

        #region Private Method
        private void getRelatedButtonColor()
        {
            // A ColorID with no matching color gives Color.Empty, replacing the starting back
            // color.
            relatedButtonColor = ButtonColor.GetButtonColor(ColorID);
            if (relatedButtonColor != null)
                backColor = relatedButtonColor.ColorValue;
            else
                backColor = Color.Empty;
        }
        #endregion

        #region Public Properties
        public Color BackColor
        {
            get { return backColor; }
        }
        #endregion

        #region related category Method
        private void getRelatedProductCategory()
        {
            relatedProductCategory = ProductCategory.GetCategory(CategoryID);
        }

        public ProductCategory RelatedProductCategory
        {
            get
            {
                if (!relatedProductCategoryIsUpdated)
                    getRelatedProductCategory();

                // A category flagged deleted is treated like a missing one, so callers get null in
                // both cases.
                if (relatedProductCategory == null)
                    return null;
                else if (!relatedProductCategory.FlagIsDeleted)
                    return relatedProductCategory;
                else
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise only Ids are compared, so two
        /// unsaved buttons both with Id 0 compare equal. object.Equals(x, null) does the null
        /// checks without re-entering this operator.
        /// </summary>
        public static bool operator ==(CategoryButton cb1, CategoryButton cb2)
        {
            bool B1 = object.Equals(cb1, null);
            bool B2 = object.Equals(cb2, null);

            if (B1 && B2)
                return true;
            else if (B1 || B2)
                return false;

            if (cb1.Id == cb2.Id)
                return true;
            else
                return false;
        }

        public static bool operator !=(CategoryButton cb1, CategoryButton cb2)
        {
            return !(cb1 == cb2);
        }

        /// <summary>
        /// Returns Id itself, so equal buttons under the Id-based == operator also share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id;
        }
    }
}
