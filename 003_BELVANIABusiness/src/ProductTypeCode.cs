/*
 * Wraps a ProductTypeCodeInfo record as a product type, exposing its id, type code and description
 * as read-write properties. GetAll asks the shared static DAL for every type record and wraps each
 * one. A DAL failure is logged under the tag "MC" and rethrown as an ApplicationException with a
 * fixed message. ToString returns the type code, so the object shows as that code wherever it is
 * converted to text.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// 產品類型
    /// </summary>
    [Serializable]
    public class ProductTypeCode
    {
        /// <summary>
        /// One DAL instance shared by all ProductTypeCode objects and by the static GetAll.
        /// </summary>
        private static readonly ProductTypeCodeDAL dal = new ProductTypeCodeDAL();
        private ProductTypeCodeInfo productTypeCode = null;

        /// <summary>
        /// ctor
        /// </summary>
        public ProductTypeCode()
        {
            productTypeCode = new ProductTypeCodeInfo();
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="productTypeCode">BELVANIA.Data.ProductTypeCodeInfo</param>
        public ProductTypeCode(ProductTypeCodeInfo productTypeCode)
        {
            // The given record is kept as is, so property setters also change the caller's object.
            this.productTypeCode = productTypeCode;
            LoadStatus();
        }

        /// <summary>
        /// getInfoObject
        /// </summary>
        /// <returns>BELVANIA.Data.ProductTypeCodeInfo</returns>
        private ProductTypeCodeInfo getInfoObject()
        {
            return productTypeCode;
        }

        /// <summary>
        /// 編號
        /// </summary>
        public int Id
        {
            get
            {
                return productTypeCode.ProductTypeCodeID;
            }
            set
            {
                productTypeCode.ProductTypeCodeID = value;
            }
        }

        /// <summary>
        /// 產品類型
        /// </summary>
        public string ProductType
        {
            get
            {
                return productTypeCode.TypeCode;
            }
            set
            {
                productTypeCode.TypeCode = value;
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get
            {
                return productTypeCode.Description;
            }
            set
            {
                productTypeCode.Description = value;
            }
        }

        /// <summary>
        /// LoadStatus
        /// </summary>
        public void LoadStatus()
        {
        }

        /// <summary>
        /// 產品類型 GetAll
        /// </summary>
        /// <returns></returns>
        public static List<ProductTypeCode> GetAll()
        {
            List<ProductTypeCodeInfo> productTypeCodes;

            try
            {
                productTypeCodes = dal.GetAllProductType();
                List<ProductTypeCode> productCateList = new List<ProductTypeCode>();
                // Keeps the DAL's order; an empty list gives an empty result, while a null list
                // fails in the foreach and is rethrown as the ApplicationException.
                foreach (ProductTypeCodeInfo productTypeCodeObj in productTypeCodes)
                {
                    productCateList.Add(new ProductTypeCode(productTypeCodeObj));
                }
                return productCateList;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Utility.WriteErrorLog(msg, "MC");
                throw new ApplicationException("Application error:Can't obtain the product type info.");
            }
        }

        public override string ToString()
        {
            return this.ProductType;
        }
    }
}
