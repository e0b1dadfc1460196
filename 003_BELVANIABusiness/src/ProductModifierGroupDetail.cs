/*
 * Wraps one product-to-modifier-group link record so callers can list, create and remove links
 * between products and modifier groups. Each instance holds a single data record, and its
 * properties read and write that record directly. Insert, Update and Delete pass the record to the
 * data layer. The private lookups read the link records for a product or a group and wrap each
 * one; GetAssociaton then loads the object on the other end of each link. Associate and
 * UnAsscoiate read the product's existing links first, so a pair is added only if it is absent and
 * removed only if it is present.
 */
using System;
using System.Collections.Generic;

using BELVANIA.Data;

namespace BELVANIA.Business
{
    [Serializable]
    public class ProductModifierGroupDetail
    {
        #region Fields

        /// <summary>
        /// The wrapped record. Every property dereferences it, so it must not be null, yet the
        /// parameterised constructor stores whatever it is given, null included.
        /// </summary>
        ModifierGroupProductDatailInfo modifierGroupProductDatail = null;
        /// <summary>
        /// One data-access object shared by all instances and serves GetByProduct,
        /// GetByModifierGroup and Delete; Insert and Update call static members of the type
        /// instead.
        /// </summary>
        private static readonly ModifierGroupProductDatailDAL dal = new ModifierGroupProductDatailDAL();

        #endregion Fields

        #region Constuctors

        public ProductModifierGroupDetail()
        {
            // Starts from an empty record whose fields are meant to be set before Insert, which is
            // how Associate builds a new link.
            modifierGroupProductDatail = new ModifierGroupProductDatailInfo();
        }

        public ProductModifierGroupDetail(ModifierGroupProductDatailInfo modifierGroupProductDatail)
        {
            // Keeps the caller's record by reference, so later property writes change that same
            // object.
            this.modifierGroupProductDatail = modifierGroupProductDatail;
            LoadStatus();
        }

        #endregion Constructors

        #region Properties

        ModifierGroupProductDatailInfo getInfoObject()
        {
            return modifierGroupProductDatail;
        }
        public int Id
        {
            get
            {
                return modifierGroupProductDatail.ModifierGroupProductDatailID;
            }
            set
            {
                modifierGroupProductDatail.ModifierGroupProductDatailID = value;
            }
        }
        public int ProductID
        {
            get
            {
                return modifierGroupProductDatail.ProductID;
            }
            set
            {
                modifierGroupProductDatail.ProductID = value;
            }
        }
        public int ModifierGroupID
        {
            get
            {
                return modifierGroupProductDatail.ModifierGroupID;
            }
            set
            {
                modifierGroupProductDatail.ModifierGroupID = value;
            }
        }
        #endregion Properties

        #region Methods
        public void LoadStatus()
        {

        }

        /// <summary>
        /// Get a modifier group detail list with given a product object.
        /// </summary>
        private static List<ProductModifierGroupDetail> GetByProduct(Product p)
        {
            try
            {
                // A null product throws here inside the try, so it also surfaces as the
                // ApplicationException below.
                List<ModifierGroupProductDatailInfo> lst = dal.GetByProduct(p.Id);
                List<ProductModifierGroupDetail> retLst = new List<ProductModifierGroupDetail>();
                foreach (ModifierGroupProductDatailInfo info in lst)
                {
                    retLst.Add(new ProductModifierGroupDetail(info));
                }
                return retLst;
            }
            catch (Exception e)
            {
                string s = e.Message;
                Utility.WriteErrorLog(s, "ProductModifierGroupDetail> GetByProduct");
                // The thrown exception has a fixed message and no inner exception, so the original
                // error text survives only in the log.
                throw (new ApplicationException("Application error:Can't obtain the product's modifier group detail info."));
            }
        }
        /// <summary>
        /// Get a model's modifier group detail list with given a modifier group object.
        /// </summary>
        private static List<ProductModifierGroupDetail> GetByModifierGroup(ModifierGroup mg)
        {
            try
            {
                List<ModifierGroupProductDatailInfo> lst = dal.GetByModifierGroup(mg.Id);                
                List<ProductModifierGroupDetail> retLst = new List<ProductModifierGroupDetail>();               
                foreach (ModifierGroupProductDatailInfo info in lst)
                {
                    retLst.Add(new ProductModifierGroupDetail(info));
                }
                return retLst;
            }
            catch (Exception e)
            {
                string s = e.Message;
                Utility.WriteErrorLog(s, "ProductModifierGroupDetail> GetByModifierGroup");
                throw (new ApplicationException("Application error:Can't obtain the product's modifier group detail info."));
            }
        }
        /// <summary>
        /// Delete a model's modifier group detail.
        /// </summary>
        public void Delete()
        {
            try
            {
                // Acts on whatever the wrapped record currently holds, including any Id changed
                // through the property.
                dal.Delete(getInfoObject());

            }
            catch (Exception e)
            {
                string s = e.Message;
                Utility.WriteErrorLog(s, "MC");
                throw (new ApplicationException("Application error:Can't delete the product's modifier group detail."));
            }
        }

        /// <summary>
        /// insert a new model's modifier group  detail.
        /// </summary>
        public ProductModifierGroupDetail Insert()
        {
            try
            {
                // The result is a new wrapper around the record the data layer returns, not this
                // instance, and null from the data layer makes the method return null.
                ModifierGroupProductDatailInfo info = ModifierGroupProductDatailDAL.Insert(getInfoObject());
                ProductModifierGroupDetail mgp = null;
                if (info != null)
                    mgp = new ProductModifierGroupDetail(info);
                return mgp;
            }
            catch (Exception e)
            {
                string s = e.Message;
                Utility.WriteErrorLog(s, "MC");
                throw (new ApplicationException("Application error:Can't insert the  product's modifier group detail."));
            }
        }

        /// <summary>
        /// Update a model's modifier group detail.
        /// </summary>
        public void Update()
        {
            try
            {
                // Writes the wrapped record back and returns nothing, so callers keep using this
                // same instance.
                ModifierGroupProductDatailDAL.Update(getInfoObject());
            }
            catch (Exception e)
            {
                string s = e.Message;
                Utility.WriteErrorLog(s, "MC");
                throw (new ApplicationException("Application error:Can't update the  product's modifier group detail."));
            }
        }

        public static List<Product> GetAssociaton(ModifierGroup mg)
        {
            // Example: a group linked to products 4 and 9, where product 9 no longer loads, yields
            // a one-item list holding product 4.
            List<ProductModifierGroupDetail> mpgs = GetByModifierGroup(mg);
            List<Product> ret = new List<Product>();
            foreach (ProductModifierGroupDetail  d in mpgs)
            {
                // One separate data lookup is made per link.
                Product product = new Product().Get(d.ProductID);
                if (product != null)
                    ret.Add(product);                    
            }
            return ret;
        }

        public static List<ModifierGroup> GetAssociaton(Product p)
        {
            List<ProductModifierGroupDetail> mps = GetByProduct(p);
            List<ModifierGroup> ret = new List<ModifierGroup>();

            foreach (ProductModifierGroupDetail d in mps)
            {
                // As above, groups that fail to load are skipped rather than reported.
                ModifierGroup mg = new ModifierGroup().GetModifierGroup(d.ModifierGroupID);
                if (mg != null)
                    ret.Add(mg);
            }
            return ret;
        }
        public static ProductModifierGroupDetail Associate(Product p, ModifierGroup mg)
        {
            // The duplicate check compares group Ids among this product's links only. If a product
            // is linked to groups 2 and 5, passing group 5 returns null with no write, while group
            // 7 inserts a link and returns it. Null can also mean that Insert returned null.
            List<ProductModifierGroupDetail> lst = GetByProduct(p);
            foreach (ProductModifierGroupDetail pmd in lst)
            {
                if (pmd.ModifierGroupID == mg.Id)
                    return null;//associated before;
                
            }
            ProductModifierGroupDetail dp = new ProductModifierGroupDetail();
            dp.ProductID = p.Id;
            dp.ModifierGroupID = mg.Id;
            dp = dp.Insert();
            return dp;
             
        }

        public static bool UnAsscoiate(Product p, ModifierGroup mg)
        {
            List<ProductModifierGroupDetail> lst = GetByProduct(p);
            foreach (ProductModifierGroupDetail pmd in lst)
            {
                // Only the first matching link is deleted before returning true, so any other
                // links with the same group Id remain; false means no link matched.
                if (pmd.ModifierGroupID == mg.Id)
                {
                    pmd.Delete();
                    return true;

                }
            }
            return false;
        }

        #endregion Methods
    }
}
