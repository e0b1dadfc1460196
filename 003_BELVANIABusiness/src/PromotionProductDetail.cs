/*
 * Links products to promotions by wrapping PromotionProductDetailInfo rows that carry a product
 * ID, a promotion ID, a per-product price and create and update dates. Static methods look rows up
 * by promotion or by product through one shared DAL object, while Insert and Update call static
 * methods on the PromotionProductDetailDAL type. GetProducts and GetActiveProducts turn a
 * promotion's rows into Product objects. SaveAssociation inserts, updates or deletes the row for
 * one product so that it matches a given promotion. Data-layer failures are logged by message and
 * rethrown as ApplicationException.
 */
using BELVANIA.Data;
using System;
using System.Collections.Generic;

namespace BELVANIA.Business
{
    [Serializable]
    public class PromotionProductDetail
    {
        /// <summary>
        /// Static and readonly, so all instances and static methods share one DAL object.
        /// </summary>
        private static readonly  BELVANIA.Data.PromotionProductDetailDAL dal = new BELVANIA.Data.PromotionProductDetailDAL();


        private PromotionProductDetailInfo promotionProductDetail = null;

        
        public PromotionProductDetail()
        {
            promotionProductDetail = new PromotionProductDetailInfo();
        }

        public PromotionProductDetail(PromotionProductDetailInfo promotionProductDetail)
        {
            this.promotionProductDetail = promotionProductDetail;
            LoadStatus();
        }
        public void LoadStatus()
        {

        }
        private PromotionProductDetailInfo getInfoObject()
        {
            return this.promotionProductDetail;
        }

        public int Id
        {
            get { return this.promotionProductDetail.PromotionProductDetailID; }
            set { this.promotionProductDetail.PromotionProductDetailID = value; }
        }

        public int PromotionID
        {
            get { return this.promotionProductDetail.PromotionID; }
            set { this.promotionProductDetail.PromotionID = value; }
        }

        public int ProductID
        {
            get { return this.promotionProductDetail.ProductID; }
            set { this.promotionProductDetail.ProductID = value; }
        }

        public double IndividualProductPrice
        {
            get { return this.promotionProductDetail.IndividualProductPrice; }
            set { this.promotionProductDetail.IndividualProductPrice = value; }
        }

        public DateTime CreateDate
        {
            get { return this.promotionProductDetail.CreateDate; }
            set { this.promotionProductDetail.CreateDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return this.promotionProductDetail.UpdateDate; }
            set { this.promotionProductDetail.UpdateDate = value; }
        }
        public static List<PromotionProductDetail> GetPromotionProductDetail(Promotion p)
        {
            try
            {
                // p must not be null. Its Id is read inside the try, so a null promotion is logged
                // and rethrown as the generic ApplicationException.
                List<PromotionProductDetailInfo> infos = dal.GetPromotionProductDetailsByPromotionID(p.Id);
                List<PromotionProductDetail> ds = new List<PromotionProductDetail>();
                foreach (PromotionProductDetailInfo info in infos)
                {
                    ds.Add(new PromotionProductDetail(info));
                }

                return ds;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "POS");
                throw new ApplicationException("Application error:Can't obtain the discount info.");
            }
        }

        public static PromotionProductDetail GetPromotionProductDetail(Product p)
        {
            try
            {
                // Returns one detail or null, so this code expects at most one row per product.
                // SaveAssociation relies on that to choose between update and insert.
                PromotionProductDetailInfo info = dal.GetPromotionProductDetailByProductID(p.Id);
                if (info != null)
                    return new PromotionProductDetail(info);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "POS");
                throw new ApplicationException("Application error:Can't obtain the discount info.");
            }

        }

        public void Insert()
        {
            try
            {
               // Called on the DAL type rather than on the dal field, as Update below is too.
               PromotionProductDetailDAL.Insert(this.getInfoObject());
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't save the promotion detail info.");
            }
        }
        public void Delete()
        {
            try
            {
                dal.Delete(this.getInfoObject());
            }
            catch (Exception ex)
            {
                
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new ApplicationException("Application error:Can't delete the promotion detail info.");
            }
        }
        public static void Delete(Product p)
        {
            try
            {
                // Passes only the product's ID to DeleteByProduct, without loading the detail
                // first.
                dal.DeleteByProduct(p.Id); 
            }
            catch (Exception ex)
            {

                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new ApplicationException("Application error:Can't delete the promotion detail info.");
            }
            
        }
        public void Update()
        {

            try
            {
                PromotionProductDetailDAL.Update(this.getInfoObject());
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new ApplicationException("Application error:Can't update the promotion detail info.");
            }
        }
        /// <summary>
        /// 获取与指定的促销相关联的所有商品。
        /// </summary>
        /// <param name="p">促销对象</param>
        /// <returns>与指定的促销相关联的所有商品</returns>
        public static List<Product> GetProducts(Promotion p)
        {
            // Each detail triggers its own Product.Get call, so a promotion with n products costs
            // n product lookups after the detail query. Details whose product lookup returns null
            // are skipped.
            List<PromotionProductDetail> deList = GetPromotionProductDetail(p);
            List<Product> proList = new List<Product>();
            Product pro;
            foreach (PromotionProductDetail de in deList)
            {
                pro = (new Product()).Get(de.ProductID);
                if (pro != null)
                {
                    proList.Add(pro);
                }
            }
            return proList;
        }

        public static List<Product> GetActiveProducts(Promotion promotion)
        {
            List<Product> deList = GetProducts(promotion);
            List<Product> resList = new List<Product>();
            foreach (Product de in deList)
            {
                // Filters on each product's own FlagIsDeleted value.
                if (!de.FlagIsDeleted)
                    resList.Add(de);
            }
            return resList;
        }

        public static void SaveAssociation(Product product ,Promotion promotion)
        {
            // A product with a row and a non-null promotion has that row moved to the promotion
            // and updated. A product with a row and a null promotion has the row deleted. A
            // product without a row gets a new one only when a promotion is given, and otherwise
            // nothing happens. Example: product 7 is linked to promotion 3 and the method is
            // called with promotion 5, so the same row is updated to PromotionID 5.
            PromotionProductDetail pro = GetPromotionProductDetail(product);
           
            if (pro != null)
            {
                if (promotion != null)
                {
                    pro.PromotionID = promotion.Id;
                    // The promotion's IndividualProductPrice is copied at save time. Later changes
                    // to the promotion's price do not reach this row until SaveAssociation runs
                    // again.
                    pro.IndividualProductPrice = promotion.IndividualProductPrice;
                    pro.UpdateDate = DateTime.Now;
                    pro.Update();
                }
                else
                {
                    pro.Delete();
                }
            }
            else
            {
                if (promotion != null)
                {
                    pro=new PromotionProductDetail();
                    pro.ProductID =product.Id;
                    pro.PromotionID = promotion.Id;
                    pro.IndividualProductPrice = promotion.IndividualProductPrice;
                    // CreateDate and UpdateDate come from two separate DateTime.Now reads and can
                    // differ slightly.
                    pro.CreateDate = DateTime.Now;
                    pro.UpdateDate = DateTime.Now;
                    pro.Insert();
                }
            }
        }
    }
}
