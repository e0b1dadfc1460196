namespace BELVANIA.Business
{
    #region Using Directives

    using System;

    using BELVANIA.Data;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Contains the ProductSize Information
    /// </summary>
    [Serializable()]
    public class ProductSize
    {
        #region Static Methods

        /// <summary>
        /// Every call goes to the data layer, with no caching. An empty table gives an empty list.
        /// Failures are logged under "MC" and replaced by a fixed message.
        /// </summary>
        public static List<ProductSize> GetAll()
        {
            try
            {
                List<ProductSizeInfo> infoList = dal.GetAllProductSize();
                List<ProductSize> productSizeList = new List<ProductSize>();
                foreach (ProductSizeInfo info in infoList)
                {
                    productSizeList.Add(new ProductSize(info));
                }
                return productSizeList;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                Utility.WriteErrorLog(message, "MC");
                throw new System.ApplicationException("Application error:Can't obtain the product size info.");
            }
        }
        #endregion

        #region general public methods
        public override string ToString()
        {
            // Returns Name as stored. A size without a name gives null here.
            return this.Name;
        }
        #endregion

        #region Fields

        /// <summary>
        /// A single ProductSizeDAL is shared by GetAll and every instance. Being static, it is not
        /// part of serialized state.
        /// </summary>
        private static readonly ProductSizeDAL dal = new ProductSizeDAL();
        private ProductSizeInfo productSize = null;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor method of the ProductSize
        /// </summary>
        public ProductSize()
        {
            productSize = new ProductSizeInfo();
        }

        /// <summary>
        /// Constructor method of the ProductSize
        /// </summary>
        /// <param name="productSize">the productSize info</param>
        public ProductSize(ProductSizeInfo productSize)
        {
            // Stored without copying, so Id and Name setters change the passed info object.
            this.productSize = productSize;

            //load business object's status.
            LoadStatus();
        }

        #endregion

        #region General Methods

        //To get the ProductSize object.
        private ProductSizeInfo getInfoObject()
        {
            return productSize;
        }

        #endregion

        #region Base Properties

        /// <summary>
        /// the Id Field.
        /// </summary>
        /// <happen>This field is initialized for every ProductSize object
        /// when construction time, and also will be persisted to the database.</happen>
        public int Id
        {
            get { return productSize.ProductSizeID; }
            set { productSize.ProductSizeID = value; }
        }

        /// <summary>
        /// the Name Field.
        /// </summary>
        /// <happen>This field is initialized for every ProductSize object
        /// when construction time, and also will be persisted to the database.</happen>
        public string Name
        {
            get { return productSize.ProductSizeName; }
            set { productSize.ProductSizeName = value; }
        }

        #endregion

        #region Business Properties
        #endregion

        #region Business Methods
        /// <summary>
        /// load business obejct status.
        /// </summary>
        public void LoadStatus()
        {
        }
        #endregion


    }
}
