/*
 * Business wrapper around a ProductCategoryInfo record: instance properties read and write that
 * record, and static methods load records through one shared ProductCategoryDAL and wrap each in a
 * ProductCategory. Every data-layer failure is written to the error log with a location tag and
 * rethrown as an ApplicationException with a generic message. The "ForPos" variants keep loaded
 * categories in Cache under string keys, so later calls skip the DAL. Each category can also carry
 * button display state — a custom position and back color taken from its CategoryButton by
 * LoadStatus — which BindToButton uses to fill a WinForms Button.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using BELVANIA.Data;
using System.Windows.Forms;

namespace BELVANIA.Business
{
    /// <summary>
    /// This class stands for business object of product category
    /// </summary>
    [Serializable]
    public class ProductCategory
    {
        #region Constructors

        /// <summary>
        /// Constructors do not call this, so until it runs CustomLayoutPosition stays -1 and
        /// BackColor stays Color.Empty, and BindToButton falls back to OriginalBackColor.
        /// </summary>
        public void LoadStatus()
        {
            this.getRelatedButton();
        }

        /// <summary>
        /// One DAL instance shared by every caller; the instance methods Delete and the static
        /// lookups go through it, while Update and Insert call static members of the DAL type.
        /// </summary>
        private static readonly ProductCategoryDAL dal = new ProductCategoryDAL();


        /// <summary>
        /// The original exception text goes only to the error log; the caller sees the generic
        /// message and the original exception is not attached as an inner exception.
        /// </summary>
        public static List<Business.ProductCategory> GetAll(string cond)
        {
            try
            {


                List<ProductCategoryInfo> list = dal.GetAll(cond);

                List<Business.ProductCategory> ProductCategoryList = new List<Business.ProductCategory>();

                foreach (ProductCategoryInfo cat in list)
                {
                    ProductCategoryList.Add(new ProductCategory(cat));


                }
                return ProductCategoryList;
            }

            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "ProductCategory> GetAll");
                throw new ApplicationException("Application error:Can't obtain the product category info.");
            }
        }

        public static List<Business.ProductCategory> GetCategoriesByParentCategory(int parentCategoryId)
        {
            try
            {
                List<ProductCategoryInfo> list = dal.GetCategoriesByParentCategory(parentCategoryId);
                List<Business.ProductCategory> ProductCategoryList = new List<Business.ProductCategory>();
                foreach (ProductCategoryInfo cat in list)
                {
                    ProductCategoryList.Add(new ProductCategory(cat));
                }
                return ProductCategoryList;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "ProductCategory> GetCategoriesByParentCategory");
                throw new ApplicationException("Application error:Can't obtain the product category info.");
            }
        }
        /// <summary>
        /// Same query as GetCategoriesByParentCategory, then drops soft-deleted categories, so a
        /// category removed by SoftDelete no longer appears here.
        /// </summary>
        public static List<Business.ProductCategory> GetActiveCategoriesByParentCategory(int parentCategoryId)
        {
            List<Business.ProductCategory> ProductCategoryList = GetCategoriesByParentCategory(parentCategoryId);
            List<Business.ProductCategory> internalList = new List<Business.ProductCategory>();

            foreach (ProductCategory ProductCategory in ProductCategoryList)
            {
                if (!ProductCategory.FlagIsDeleted)
                    internalList.Add(ProductCategory);
            }
            return internalList;

        }
        /// <summary>
        /// The cache entry "ProductCategory.All" holds the non-deleted categories of every parent,
        /// and the parent filter runs after the cache on each call. For example, with cached
        /// categories whose parents are 1, 1 and 2, a parentCategoryId of 1 returns the first two,
        /// while 0 or a negative value returns the whole cached list. An empty result is not
        /// cached, so the DAL is queried again on each call until some category exists. Nothing in
        /// this class removes or refreshes this entry after Insert, Update or SoftDelete.
        /// </summary>
        public static List<Business.ProductCategory> GetActiveCategoriesByParentCategoryForPos(int parentCategoryId)
        {
            List<ProductCategory> productCategoryList = new List<ProductCategory>();
            if (Cache.ContainsKey("ProductCategory.All"))
            {
                productCategoryList = (List<ProductCategory>)Cache.Get("ProductCategory.All");
            }
            else
            {
                productCategoryList = ProductCategory.GetAll(string.Empty).FindAll(d => !d.FlagIsDeleted);
                if (productCategoryList.Count > 0)
                    Cache.Set("ProductCategory.All", productCategoryList);
            }
            if (parentCategoryId > 0)
            {
                productCategoryList = productCategoryList.FindAll(d => d.ParentCategoryID == parentCategoryId);
            }
            return productCategoryList;

        }

        /// <summary>
        /// Get ProductCategory by given id
        /// </summary>
        /// <param name="productCategoryId">ProductCategory Id</param>
        /// <returns>ProductCategory</returns>
        public static ProductCategory GetCategory(int productCategoryId)
        {
            try
            {
                ProductCategoryInfo category = dal.GetCategory(productCategoryId);
                if (category != null)
                    return new ProductCategory(category);
                return null;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "ProductCategory GetCategory");
                throw new ApplicationException("Application error:Can't obtain the product category info.");
            }
        }
        /// <summary>
        /// Get ProductCategory by given id
        /// </summary>
        /// <param name="productCategoryId">ProductCategory Id</param>
        /// <returns>ProductCategory</returns>
        public static ProductCategory GetCategoryForPos(int productCategoryId)
        {
            ProductCategory returnProductCategory = null;
            try
            {
                string key = "ProductCategory.ID." + productCategoryId;
                if (Cache.ContainsKey(key))
                {
                    returnProductCategory = (ProductCategory)Cache.Get(key);
                }
                else
                {

                    ProductCategoryInfo category = dal.GetCategory(productCategoryId);
                    if (category != null)
                    {
                        returnProductCategory = new ProductCategory(category);
                        Cache.Set(key, returnProductCategory);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "ProductCategory GetCategory");
                throw new ApplicationException("Application error:Can't obtain the product category info.");
            }
            return returnProductCategory;
        }
        /// <summary>
        /// Looks the category up by name through the DAL and returns null when none matches.
        /// </summary>
        public static ProductCategory GetCategory(string categoryName)
        {
            try
            {
                ProductCategoryInfo category = dal.GetCategoryByName(categoryName);
                if (category != null)
                    return new ProductCategory(category);
                return null;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Utility.WriteErrorLog(message, "ProductCategory GetCategory categoryName");
                throw new ApplicationException("Application error:Can't obtain the product category info.");
            }
        }

        /// <summary>
        /// Removes the record through the DAL; unlike SoftDelete, this does not just set
        /// FlagIsDeleted.
        /// </summary>
        public void Delete()
        {
            try
            {
                dal.Delete(getInfoObject());
            }
            catch (Exception error)
            {
                string message = error.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new ApplicationException("Application error:Can't delete the category.");
            }
        }

        public void Update()
        {
            try
            {
                ProductCategoryDAL.Update(getInfoObject());
            }
            catch (Exception error)
            {
                string message = error.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new ApplicationException("Application error:Can't update the category info.");
            }
        }

        /// <summary>
        /// Returns a new ProductCategory wrapping the Info the DAL gives back from the insert, or
        /// null when the DAL returns null; this instance itself is not replaced by the returned
        /// one.
        /// </summary>
        public ProductCategory Insert()
        {
            try
            {
                ProductCategoryInfo Info = ProductCategoryDAL.Insert(getInfoObject());
                ProductCategory category = null;
                if (Info != null)
                    return new ProductCategory(Info);
                return category;
            }
            catch (Exception error)
            {
                string message = error.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new ApplicationException("Application error:Can't create the category.");
            }
        }

        public ProductCategory Insert(string TerminalNumber)
        {
            try
            {
                ProductCategoryInfo Info = ProductCategoryDAL.Insert(getInfoObject());
                ProductCategory category = null;
                if (Info != null)
                    return new ProductCategory(Info);
                return category;
            }
            catch (Exception error)
            {
                string message = error.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new ApplicationException("Application error:Can't create the category.");
            }
        }

        /// <summary>
        /// Keeps the record but marks it deleted and saves it through Update, so the Active lookups
        /// and the POS lists skip it from then on.
        /// </summary>
        public void SoftDelete()
        {
            FlagIsDeleted = true;
            Update();
        }



        #endregion Constructors

        #region Constructors and Overloads

        /// <summary>
        /// Starts with an empty info object that the property setters fill before Insert.
        /// </summary>
        public ProductCategory()
        {
            productCategory = new ProductCategoryInfo();
        }

        /// <summary>
        /// Wraps the given info object directly, so property setters change that same object.
        /// </summary>
        public ProductCategory(ProductCategoryInfo productCategory)
        {
            this.productCategory = productCategory;
        }

        /// <summary>
        /// Static, so the value is shared by every category; changing it affects every later
        /// BindToButton call that is not using a custom color.
        /// </summary>
        private static Color originalBackColor = Color.FromName("Control");
        /// <summary>
        /// Used for defining original color of any category button
        /// </summary>
        public static Color OriginalBackColor
        {
            get
            {
                return originalBackColor;
            }
            set
            {
                originalBackColor = value;
            }
        }

        private static Color isSelectedBackColor = Color.FromName("LightGoldenrodYellow");
        public static Color IsSelectedBackColor
        {
            get { return isSelectedBackColor; }
            set { isSelectedBackColor = value; }
        }

        /// <summary>
        /// Stays Color.Empty unless LoadStatus finds a related button; BindToButton treats Empty as
        /// "no custom color".
        /// </summary>
        private Color backColor = Color.Empty;
        /// <summary>
        /// Category button BackColor
        /// </summary>
        public Color BackColor
        {
            get
            {
                return backColor;
            }
        }

        private CategoryButton relatedButton = null;
        /// <summary>
        /// -1 means no related button was found or LoadStatus has not run.
        /// </summary>
        private int position = -1;

        public int CustomLayoutPosition
        {
            get { return position; }
        }

        /// <summary>
        /// Asks CategoryButton for the button tied to this category and, when one exists, copies
        /// its Id as the layout position and its BackColor; when none exists, both fields keep
        /// their defaults.
        /// </summary>
        private void getRelatedButton()
        {
            this.relatedButton = new CategoryButton().GetCategoryButton(this);
            if (this.relatedButton != null)
            {
                this.position = relatedButton.Id;
                this.backColor = this.relatedButton.BackColor;
            }
        }


        /// <summary>
        /// The custom color is used only when isCustomLayout is true and a custom color was loaded;
        /// for example, a custom layout with no related button still gets OriginalBackColor.
        /// </summary>
        public void BindToButton(Button btn, bool isCustomLayout)
        {
            if (isCustomLayout && backColor != Color.Empty)
                bindToButton(btn, backColor);
            else
                bindToButton(btn, OriginalBackColor);
        }

        /// <summary>
        /// Storing this category in Tag lets a click handler get the category back from the button.
        /// Each "&amp;" is doubled because a WinForms Button treats a single "&amp;" as a mnemonic
        /// marker, so "Fish &amp; Chips" shows as written. Name must not be null here.
        /// </summary>
        private void bindToButton(Button btn, Color color)
        {

            btn.Tag = this;
            btn.Text = Name.Replace("&", "&&");
            btn.BackColor = color;

        }

        public override string ToString()
        {
            return this.Name;
        }

        #endregion Constructors and Overloads

        /// <summary>
        /// The single record behind every property; getInfoObject hands this same object to the
        /// DAL, so unsaved property changes are what gets written.
        /// </summary>
        private ProductCategoryInfo productCategory = null;

        private ProductCategoryInfo getInfoObject()
        {
            return this.productCategory;
        }

        #region Properties

        public int Id
        {
            get { return this.productCategory.ProductCategoryID; }
            set { this.productCategory.ProductCategoryID = value; }
        }
        public int ParentCategoryID
        {
            get { return this.productCategory.ParentCategoryID; }
            set { this.productCategory.ParentCategoryID = value; }
        }
        public string Name
        {
            get { return this.productCategory.ProductCategoryName; }
            set { this.productCategory.ProductCategoryName = value; }
        }
        public string Name2
        {
            get { return this.productCategory.ProductCategoryName2; }
            set { this.productCategory.ProductCategoryName2 = value; }
        }
        public string CateNumber
        {
            get { return this.productCategory.CateNumber; }
            set { this.productCategory.CateNumber = value; }
        }
        public string ImageFile
        {
            get { return this.productCategory.ImageFile; }
            set { this.productCategory.ImageFile = value; }

        }

        public string Description
        {
            get { return this.productCategory.Description; }
            set { this.productCategory.Description = value; }
        }
        /// <summary>
        /// Set by SoftDelete and read by the Active and POS filters to hide deleted categories.
        /// </summary>
        public Boolean FlagIsDeleted
        {
            get { return this.productCategory.FlagIsDeleted; }
            set { this.productCategory.FlagIsDeleted = value; }
        }

        public Boolean FlagBeAD
        {
            get { return this.productCategory.FlagBeAD; }
            set { this.productCategory.FlagBeAD = value; }
        }

        public Boolean IsAyce
        {
            get { return this.productCategory.IsAyce; }
            set { this.productCategory.IsAyce = value; }
        }


        public Boolean FlagShowPrice
        {
            get { return this.productCategory.FlagShowPrice; }
            set { this.productCategory.FlagShowPrice = value; }
        }

        /// <summary>
        /// 是否宽按钮
        /// </summary>
        public Boolean FlagWideButton
        {
            get { return this.productCategory.FlagWideButton; }
            set { this.productCategory.FlagWideButton = value; }
        }


        public Boolean FlagShowProductGroup
        {
            get { return this.productCategory.FlagShowProductGroup; }
            set { this.productCategory.FlagShowProductGroup = value; }
        }
        public Boolean FlagHiddenByCustomerInMobile
        {
            get
            {
                return this.productCategory.FlagHiddenByCustomerInMobile;
            }
            set
            {
                this.productCategory.FlagHiddenByCustomerInMobile = value;
            }
        }
        public Boolean FlagHiddenOptionInMobile
        {
            get
            {
                return this.productCategory.FlagHiddenOptionInMobile;
            }
            set
            {
                this.productCategory.FlagHiddenOptionInMobile = value;
            }
        }
        #endregion Properties
    }
}
