/*
 * Looks up the modifier groups attached to a product: it reads the product's detail rows, fetches
 * the group for each row and wraps each group found in a ModifierGroup. GetModifierGroups keeps
 * the finished list in the shared Cache under a key built from the product ID, so later calls for
 * the same product skip the data layer. GetModifierGroupsForIC always reads fresh and never
 * touches the cache. Data-layer failures are logged and turned into ApplicationException.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;
namespace BELVANIA.Business
{
    [Serializable()]
    public class Modifier
    {
        readonly ModifierGroupProductDatailDAL modifierGroupProductDatailDAL = new
            ModifierGroupProductDatailDAL();
        readonly ModifierGroupDAL modifierGroupDAL = new
            ModifierGroupDAL();

        /// <summary>
        /// Logs any data-layer failure and replaces it with an ApplicationException carrying a
        /// fixed message, so the original exception does not reach callers.
        /// </summary>
        List<ModifierGroupProductDatailInfo> getModifierGroupProductDatailInfo(
            Product product)
        {
            try
            {
                return modifierGroupProductDatailDAL.GetByProduct(product.Id);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "Modifier.getModifierGroupProductDatailInfo");
                throw new ApplicationException("Application error:Can't obtain the product modifier info.");
            }
        }
        /// <summary>
        /// Same wrapping for loading a single group by the detail row's ModifierGroupID.
        /// </summary>
        ModifierGroupInfo getModifierGroupInfo(ModifierGroupProductDatailInfo mgpDetail)
        {
            try
            {
                return modifierGroupDAL.GetModifierGroup(mgpDetail.ModifierGroupID);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "Modifier.getModifierGroupInfo");
                throw new ApplicationException("Application error:Can't obtain the product modifier info.");
            }
        }
        public List<ModifierGroup> GetModifierGroups(Product product)
        {
            // For product ID 42 the key is "ModifierGroupProductDatailInfoByProductID.42".
            string cacheKey = string.Format("ModifierGroupProductDatailInfoByProductID.{0}", product.Id);
            if (Cache.ContainsKey(cacheKey))
            {
                try
                {
                    // A cached value of another type fails this cast; the failure is logged and
                    // rethrown as ApplicationException with the original message.
                    return (List<ModifierGroup>)Cache.Get(cacheKey);
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    Utility.WriteErrorLog(errorMessage, "Modifier.GetModifierGroups.Cache");
                    throw new ApplicationException(errorMessage);
                }
            }
            else
            {
                // Called outside the try, so a failure here surfaces with the fixed message and is
                // logged only once.
                List<ModifierGroupProductDatailInfo> list = getModifierGroupProductDatailInfo(product);
                List<ModifierGroup> modifierGroups = new List<ModifierGroup>();
                ModifierGroupInfo todo = null;
                try
                {
                    foreach (ModifierGroupProductDatailInfo mgpDetail in list)
                    {
                        todo = getModifierGroupInfo(mgpDetail);
                        // Rows whose group lookup returns null are skipped, so the list can be
                        // shorter than the detail rows, or empty; an empty list is cached too.
                        if (todo != null)
                            modifierGroups.Add(new ModifierGroup(todo));
                    }
                    // Reached only after every group has loaded; if any lookup throws, nothing is
                    // cached and the next call tries again.
                    Cache.Set(cacheKey, modifierGroups);
                    return modifierGroups;
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    Utility.WriteErrorLog(errorMessage, "Modifier.GetModifierGroups");
                    throw new ApplicationException(errorMessage);
                }
            }
        }
        /// <summary>
        /// Uncached twin of GetModifierGroups; errors are logged under the same tag.
        /// </summary>
        public List<ModifierGroup> GetModifierGroupsForIC(Product product)
        {
            List<ModifierGroupProductDatailInfo> list = getModifierGroupProductDatailInfo(product);
            List<ModifierGroup> modifierGroups = new List<ModifierGroup>();
            ModifierGroupInfo todo = null;
            try
            {
                foreach (ModifierGroupProductDatailInfo mgpDetail in list)
                {
                    todo = getModifierGroupInfo(mgpDetail);
                    if (todo != null)
                        modifierGroups.Add(new ModifierGroup(todo));
                }
                return modifierGroups;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "Modifier.GetModifierGroups");
                throw new ApplicationException(errorMessage);
            }
        }
    }
}
