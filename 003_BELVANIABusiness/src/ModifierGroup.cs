/*
 * Wraps one ModifierGroupInfo row and keeps, beside it, the group's member rows and the Product
 * behind each of them. The query methods and the info-taking constructor build an instance and run
 * LoadStatus straight away, which reloads Items and Modifiers from the detail table and resolves
 * the default item from DefaultModifierID. Update, AddItem, RemoveItem and SetDefaultItem write
 * through the DAL first and then reload, so the public lists match the database after such a call.
 * The DAL wrapper methods log failures with Utility.WriteErrorLog and rethrow an
 * ApplicationException that carries a fixed message and no inner exception.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// Wrapper class for sql data access <code>ModifierGroupDAL</code>.
    /// </summary>
    [Serializable]
    public class ModifierGroup
    {
        /// <summary>
        /// Load the info in the class.
        /// </summary>
        public void LoadStatus()
        {
            // Both steps run on every call, so each LoadStatus costs one detail query, one product
            // lookup per member and, when a default is set, two more lookups.
            getModifiers();
            getDefaultModifier();
        }

        #region Lazy Load
        /// <summary>
        /// Holds the raw detail rows from the last getModifiers call. It is replaced whole on each
        /// reload, and Items and Modifiers are built from it.
        /// </summary>
        private List<ProductModifierGroupDetailInfo> groupItems = new List<ProductModifierGroupDetailInfo>();
        #endregion

        #region get info from DB by using relationships in the ER
        /// <summary>
        /// Fetches the member rows for the ModifierGroupID on mg. The DAL message is logged and
        /// replaced, so callers only see the generic ApplicationException.
        /// </summary>
        private List<ProductModifierGroupDetailInfo> getProductModifierGroupDetailInfoList(ModifierGroupInfo mg)
        {
            try
            {
                return productModifierGroupDetailDAL.GetProductModifierGroupDetailByModifierGroupID(mg.ModifierGroupID);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new ModifierGroup().GetProductModifierGroupDetailInfoList");
                throw new ApplicationException("Application error:Can't obtain the product modifier info.");
            }
        }
        /// <summary>
        /// Looks up one detail row by its own id. getDefaultModifier passes DefaultModifierID here,
        /// so that field is used as a detail-row key, and the product is read from that row's
        /// ProductID.
        /// </summary>
        private ProductModifierGroupDetailInfo getProductModifierGroupDetailInfo(int pmgdiId)
        {
            try
            {
                return productModifierGroupDetailDAL.GetProductModifierGroupDetail(pmgdiId);

            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new ModifierGroup().GetProductModifierGroupDetailInfo");
                throw new ApplicationException("Application error:Can't obtain the product modifier info.");
            }
        }
        private List<ProductModifierGroupDetailInfo> getProductModifierGroupDetailInfos(string DefaultProductId)
        {
            try
            {
                return productModifierGroupDetailDAL.GetProductModifierGroupDetailByDefaultProductId(DefaultProductId);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "getProductModifierGroupDetailInfos");
                throw new ApplicationException("Application error:Can't obtain the product modifier info.");
            }
        }
        #endregion
        #region static method
        /// <summary>
        /// Get all ModifierGroup information.
        /// </summary>
        /// <returns>List of ModifierGroup</returns>
        public List<ModifierGroup> GetAll()
        {
            // Each group is built through the info constructor, which runs LoadStatus. With 3
            // groups of 4 members each, this makes 1 group query, 3 detail queries and 12 product
            // lookups, plus 2 more lookups for each group that has a default.
            try
            {
                List<ModifierGroupInfo> modifierGroups = dal.GetAllModifierGroups();
                List<ModifierGroup> mgs = new List<ModifierGroup>();
                foreach (ModifierGroupInfo mg in modifierGroups)
                {
                    mgs.Add(new ModifierGroup(mg));
                }
                return mgs;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new ModifierGroup().GetAll");
                throw new ApplicationException("Application error:Can't obtain the modifier group info.");
            }
        }

        /// <summary>
        /// Get ModifierGroup information according to the specified id.
        /// </summary>
        /// <param name="modifierGrouId">Id</param>
        /// <returns>ModifierGroup</returns>
        public ModifierGroup GetModifierGroup(int modifierGrouId)
        {
            try
            {
                // Returns null when the DAL finds no row. A failure while loading the found group
                // is also caught here and reported as the same ApplicationException.
                ModifierGroupInfo modifierGroup = dal.GetModifierGroup(modifierGrouId);
                if (modifierGroup != null)
                    return new ModifierGroup(modifierGroup);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new ModifierGroup().GetModifierGroup.ID");
                throw new ApplicationException("Application error:Can't obtain the modifier group info.");
            }
        }

        /// <summary>
        /// Get ModifierGroup information according to the specified name.
        /// </summary>
        /// <param name="modifierGroupName">ModifierGroup Name</param>
        /// <returns>ModifierGroup</returns>
        public ModifierGroup GetModifierGroup(string modifierGroupName)
        {
            try
            {
                ModifierGroupInfo modifierGroup = dal.GetModifierGroup(modifierGroupName);
                if (modifierGroup != null)
                    return new ModifierGroup(modifierGroup);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "new ModifierGroup().GetModifierGroup.Name");
                throw new ApplicationException("Application error:Can't obtain the modifier group info.");
            }
        }

        #endregion
        #region dynamic method
        /// <summary>
        /// Delete the info currently stored in this class.
        /// </summary>
        public void Delete()
        {
            try
            {
                // Passes this instance's info object to the DAL. Items, Modifiers and the default
                // on this instance are not cleared afterwards.
                dal.Delete(getInfoObject());
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "MC");
                throw new ApplicationException("Application error:Can't delete the modifier group.");
            }
        }

        /// <summary>
        /// Add an new record correspond to the current info being store in the class.
        /// </summary>
        public ModifierGroup Insert()
        {
            try
            {
                // The static Insert returns an info object, which is wrapped in a fresh
                // ModifierGroup and so is fully loaded. This instance is not reloaded, and a null
                // result from the DAL gives a null return.
                ModifierGroupInfo mg = ModifierGroupDAL.Insert(getInfoObject());
                ModifierGroup m = null;
                if (mg != null) m = new ModifierGroup(mg);
                return m;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "MC");
                throw new ApplicationException("Application error:Can't insert the modifier group.");
            }
        }

        /// <summary>
        /// Update a record correspond to the current info being store in the class.
        /// </summary>
        public void Update()
        {
            try
            {
                // Reloading after the write keeps Items, Modifiers and the default in step with
                // the saved DefaultModifierID. An error during the reload is reported with the
                // same update-failed message, even when the write itself went through.
                ModifierGroupDAL.Update(getInfoObject());
                LoadStatus();
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "MC");
                throw new ApplicationException("Application error:Can't update the modifier group.");
            }
        }
        #endregion

        #region Navigation Operations
        //important .. no need for explicit load . for epars always call.
        private void getModifiers()
        {
            // Items and Modifiers are cleared in place rather than reassigned, so a caller holding
            // these list references sees the new contents. They stay index-aligned, with
            // Modifiers[i] being the product of Items[i].
            groupItems = getProductModifierGroupDetailInfoList(modifierGroup);
            Items.Clear();
            Modifiers.Clear();
            foreach (ProductModifierGroupDetailInfo p in groupItems)
            {
                Items.Add(new ModifierGroupItem(p));
                Modifiers.Add(new Product().Get(p.ProductID));
            }
        }
        //important .. no need for explicit load . for epars always call.
        private void getDefaultModifier()
        {
            // A DefaultModifierID of zero or less means no default. In that case, and when the
            // detail row is missing, DefaultItem and DefaultModifier keep whatever values they had
            // before this call.
            if (DefaultModifierID > 0)
            {
                ProductModifierGroupDetailInfo p = getProductModifierGroupDetailInfo(DefaultModifierID);
                if (p == null)
                {
                    return;
                }
                DefaultItem = new ModifierGroupItem(p);
                DefaultModifier = new Product().Get(p.ProductID);
            }
        }
        public void SetDefaultItem(ModifierGroupItem mgi)
        {
            // Membership is checked by Id against the loaded Items, so a group built with the
            // parameterless constructor ignores every request until it is reloaded. An item that
            // is not a member is silently ignored; a member is saved through Update, which also
            // reloads.
            bool flag = false;
            foreach (ModifierGroupItem m in Items)
            {
                if (m.Id == mgi.Id)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                DefaultModifierID = mgi.Id;
                Update();
            }
        }
        public ModifierGroupItem AddItem(Product p)
        {
            // The duplicate check compares each member's RelatedProduct to p with ==. On a match
            // nothing is written and null is returned; otherwise the item Insert returns is handed
            // back, and the group is reloaded so Items includes it.
            foreach (ModifierGroupItem i in Items)
            {
                if (i.RelatedProduct == p)
                    return null;
            }
            ModifierGroupItem mgi = new ModifierGroupItem();
            mgi.ModifierGroupID = Id;
            mgi.ProductID = p.Id;
            mgi = mgi.Insert();
            LoadStatus();
            return mgi;
        }

        /// <summary>
        /// Same duplicate check and insert as AddItem, then InsertIM on the inserted item. This
        /// method does not call LoadStatus, so Items and Modifiers do not show the new member until
        /// a later reload.
        /// </summary>
        public ModifierGroupItem AddOpenItem(Product p)
        {
            foreach (ModifierGroupItem i in Items)
            {
                if (i.RelatedProduct == p)
                    return null;
            }
            ModifierGroupItem mgi = new ModifierGroupItem();
            mgi.ModifierGroupID = Id;
            mgi.ProductID = p.Id;

            mgi = mgi.Insert();
            mgi = mgi.InsertIM();

            return mgi;
        }
        public void RemoveItem(Product modifier)
        {
            // Matches on ProductID against modifier.Id, not the == comparison that AddItem uses.
            // Only the first match is removed, and nothing happens when the product is not a
            // member.
            ModifierGroupItem mgi = null;
            foreach (ModifierGroupItem item in Items)
            {
                if (item.ProductID == modifier.Id)
                {
                    mgi = item;
                    break;
                }
            }
            if (mgi != null)
                RemoveItem(mgi);
        }
        public void RemoveItem(ModifierGroupItem mgi)
        {
            // Deletes the item row and then reloads, so Items and Modifiers drop it.
            // DefaultModifierID on this group is not changed here, even if the removed item was
            // the default.
            mgi.Delete();
            LoadStatus();
        }
        #endregion
        #region Op
        #region Exposed Properties
        /// <summary>
        /// This property and the ones below read and write the wrapped info object directly. A
        /// change reaches the database only through Insert or Update.
        /// </summary>
        public int Id
        {
            get { return modifierGroup.ModifierGroupID; }
            set { modifierGroup.ModifierGroupID = value; }
        }
        
        public string Name
        {
            get { return modifierGroup.ModifierGroupName; }
            set { modifierGroup.ModifierGroupName = value; }
        }
        public int DefaultModifierID
        {
            get { return modifierGroup.DefaultModifierID; }
            set { modifierGroup.DefaultModifierID = value; }
        }
        public int MaximumSelection
        {
            get { return modifierGroup.MaximumSelection; }
            set { modifierGroup.MaximumSelection = value; }
        }
        public int MinimumSelection
        {
            get { return modifierGroup.MinimumSelection; }
            set { modifierGroup.MinimumSelection = value; }
        }

        /// <summary>
        /// Rebuilt by getModifiers on every LoadStatus. Editing these public lists directly changes
        /// nothing in the database and is lost on the next reload.
        /// </summary>
        public List<Product> Modifiers = new List<Product>();
        public Product DefaultModifier = null;
        public List<ModifierGroupItem> Items = new List<ModifierGroupItem>();
        public ModifierGroupItem DefaultItem = null;
        #endregion

        #region Data Access Layer Fields
        private readonly ModifierGroupDAL dal = new ModifierGroupDAL();
        private readonly ProductModifierGroupDetailDAL productModifierGroupDetailDAL = new ProductModifierGroupDetailDAL();
        #endregion
        #endregion
        #region Information Object
        /// <summary>
        /// This is the row this wrapper edits. getInfoObject hands this same instance to the DAL.
        /// </summary>
        private ModifierGroupInfo modifierGroup = null;
        /// <summary>
        /// Starts from an empty info object and skips LoadStatus, so Items, Modifiers and the
        /// default stay empty until Update or an item change reloads them.
        /// </summary>
        public ModifierGroup()
        {
            modifierGroup = new ModifierGroupInfo();
        }
        public ModifierGroup(ModifierGroupInfo modifierGroup)
        {
            this.modifierGroup = modifierGroup;
            LoadStatus();
        }
        private ModifierGroupInfo getInfoObject()
        {
            return modifierGroup;
        }

        public string Description
        {
            get { return modifierGroup.Description; }
            set { modifierGroup.Description = value; }
        }
        #endregion
        public int NameDisplayType
        {
            get { return modifierGroup.NameDisplayType; }
            set { modifierGroup.NameDisplayType = value; }
        }

        public bool FlagAddPriceToProduct
        {
            get { return modifierGroup.FlagAddPriceToProduct;}
            set { modifierGroup.FlagAddPriceToProduct = value; }
        }

        #region Override
        public override string ToString()
        { return Name; }
        /// <summary>
        /// Verify that if two objects refered the same object.
        /// </summary>
        /// <param name="obj">Another object to be compared.</param>
        public override bool Equals(object obj)
        {
            // Equality and the hash both use Id only, so two instances loaded separately for the
            // same group compare equal and hash alike, whatever their other fields hold.
            if (obj is ModifierGroup)
            {
                object id = getIdValue();
                return ((ModifierGroup)obj).getIdValue().Equals(id);
            }
            return false;
        }
        /// <summary>
        /// Get the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            object id = getIdValue();
            return id.GetHashCode();
        }
        /// <summary>
        /// Get the object id.
        /// </summary>
        private object getIdValue()
        {
            return Id;
        }
        #endregion
    }

}
