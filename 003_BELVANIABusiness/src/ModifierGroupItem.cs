namespace   BELVANIA.Business
{
    #region Using Directives

    using System;

    using BELVANIA.Data;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Contains the ModifierGroupItem Information
    /// </summary>
    [Serializable()]
    public class ModifierGroupItem
    {
        #region general public methods

        /// <summary>
        /// load business obejct status.
        /// </summary>
        public void LoadStatus()
        {
            // Runs from the info constructor, so every loaded item performs a product lookup at
            // once. GetModifierGroupItems with N rows makes N extra product reads.
            getRelatedProduct();
        }

        #endregion
        #region Fields

        private readonly ProductModifierGroupDetailDAL dal =new ProductModifierGroupDetailDAL();
        private ProductModifierGroupDetailInfo productModifierGroupDetail = null;
        private Product relatedProduct = null;
        /// <summary>
        /// Set to true after the first lookup whether or not a product was found, so a null result
        /// is kept and not retried. Changing ProductID later does not reset it, so RelatedProduct
        /// keeps the earlier product.
        /// </summary>
        private bool relatedProductStatusIsUpdate = false;

        #endregion


        #region Construction

        /// <summary>
        /// Constructor method of the ModifierGroupItem
        /// </summary>
        public ModifierGroupItem()
        {
            // This constructor skips LoadStatus. The product is fetched on the first
            // RelatedProduct read instead.
            productModifierGroupDetail = new ProductModifierGroupDetailInfo();
        }

        /// <summary>
        /// Constructor method of the ModifierGroupItem
        /// </summary>
        /// <param name="productModifierGroupDetail">the productModifierGroupDetail</param>
        public ModifierGroupItem( ProductModifierGroupDetailInfo productModifierGroupDetail)
        {
            this.productModifierGroupDetail = productModifierGroupDetail;
            //load business object's status.
            LoadStatus();
        }

        #endregion

        #region General Methods

        //To get the productModifierGroupDetail object.
        private ProductModifierGroupDetailInfo getInfoObject()
        {
            return productModifierGroupDetail;
        }


        #endregion

        #region Base Properties

        /// <summary>
        /// the Id Field.
        /// </summary>
        /// <remarks>This field is initialized for every ModifierGroupItem object
        /// when construction time, and also will be persisted to the database.
        /// </remarks>
        /// <value>int</value>
        public int Id
        {
            get { return productModifierGroupDetail.ProductModifierGroupDetailID; }
            set { productModifierGroupDetail.ProductModifierGroupDetailID = value; }
        }

        /// <summary>
        /// the ModifierGroupID Field.
        /// </summary>
        /// <remarks>This field is initialized for every ModifierGroupItem object
        /// when construction time, and also will be persisted to the database.
        /// </remarks>
        /// <value>int</value>
        public int ModifierGroupID
        {
            get { return productModifierGroupDetail.ModifierGroupID; }
            set { productModifierGroupDetail.ModifierGroupID = value; }
        }

        /// <summary>
        /// the ProductID Field.
        /// </summary>
        /// <remarks>This field is initialized for every ModifierGroupItem object
        /// when construction time, and also will be persisted to the database.
        /// </remarks>
        /// <value>int</value>
        public int ProductID
        {
            get { return productModifierGroupDetail.ProductID; }
            set { productModifierGroupDetail.ProductID = value; }
        }

        #endregion

        #region Business Properties
        /// <summary>
        /// the RelatedProduct Field.
        /// </summary>
        /// <value>Product</value>
        public Product RelatedProduct
        {
            get 
            {
                if (!relatedProductStatusIsUpdate)
                    getRelatedProduct();
                return relatedProduct; }
        }
        #endregion

        #region Business Methods
        public List<ModifierGroupItem> GetModifierGroupItems(Product modifier)
        {
            try
            {
                // A null modifier throws inside the try, so it reaches the caller as
                // ApplicationException with the fixed message.
                List<ProductModifierGroupDetailInfo> infoList = dal.GetProductModifierGroupDetailByProductId(modifier.Id);
                List<ModifierGroupItem> modifierGroupItemList = new  List<ModifierGroupItem>();
                foreach (ProductModifierGroupDetailInfo info in infoList)
                {
                    modifierGroupItemList.Add(new ModifierGroupItem(info));
                }
                return modifierGroupItemList;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "new ModifierGroupItem().GetModifierGroupItems");
                throw new System.ApplicationException("Application error:Can't obtain the modifier group item info.");
            }
        }

        /// <summary>
        /// Delete the modifier group item.
        /// </summary>
        public void Delete()
        {
            try
            {
                dal.Delete(getInfoObject());
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException("Application error:Can't delete the modifier group item.");
            }

        }

        /// <summary>
        /// Save the modifier group item info.
        /// </summary>
        public ModifierGroupItem Insert()
        {
            try
            {
                // Returns a new wrapper around whatever the data layer hands back, or null if that
                // is null. This object itself is not updated with the stored values.
                ProductModifierGroupDetailInfo info = new ProductModifierGroupDetailDAL().Insert(getInfoObject());
                ModifierGroupItem modifierGroupItem = null;
                if (info != null)
                    modifierGroupItem = new ModifierGroupItem(info);
                return modifierGroupItem;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException("Application error:Can't insert the modifier group item.");
            }
        }

        /// <summary>
        /// Save the modifier group item info for importing.
        /// </summary>
        public ModifierGroupItem InsertIM()
        {
            try
            {
                // Same contract as Insert, but written through the importing path of the data
                // layer.
                ProductModifierGroupDetailInfo info = new ProductModifierGroupDetailDAL().InsertIM(getInfoObject());
                ModifierGroupItem modifierGroupItem = null;
                if (info != null)
                    modifierGroupItem = new ModifierGroupItem(info);
                return modifierGroupItem;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException("Application error:Can't insert the modifier group item.");
            }
        }

        /// <summary>
        /// Save the modifier group item.
        /// </summary>
        public void Update()
        {
            try
            {
                new ProductModifierGroupDetailDAL().Update(getInfoObject());
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException("Application error:Can't update the modifier group item.");
            }
        }
        private void getRelatedProduct()
        {
            relatedProduct = new Product().Get(ProductID);
            relatedProductStatusIsUpdate = true;
        }

        public List<ModifierGroup> GetParentModifierGroups(Product modifier)
        {
            // One group lookup per item. Groups that are not found are skipped, and no
            // de-duplication is done: two items in the same group put that group in the list
            // twice.
            List<ModifierGroupItem> modifierGroupItemList = GetModifierGroupItems(modifier);
            List<ModifierGroup> modifierGroupList = new List<ModifierGroup>();
            ModifierGroup group = null;
            foreach (ModifierGroupItem item in modifierGroupItemList)
            {
                group = new ModifierGroup().GetModifierGroup(item.ModifierGroupID);
                if (group != null)
                    modifierGroupList.Add(group);
            }

            return modifierGroupList;
        }
        #endregion
        public override string ToString()
        {
            // Throws NullReferenceException when the related product was not found.
            return this.RelatedProduct.Name;
        }
    }
}
