/*
 * Wraps one DiscountTypeInfo record from the data layer and exposes its fields as properties, with
 * lookups and writes going through a DiscountTypeDAL that each instance creates. The lookup
 * methods are instance methods, so a caller first creates a throwaway object and then receives new
 * wrappers around the records the DAL returns. The write methods send this object's own record to
 * the DAL, so its properties must be set before Insert, Update or Delete is called. When a DAL
 * call fails, the exception message is logged and an ApplicationException with a fixed text is
 * thrown, without the original exception attached.
 */
using System;
using System.Collections.Generic;

namespace BELVANIA.Business
{
    [Serializable]
    public class DiscountType
    {
        /// <summary>
        /// Created with every instance, including the temporary ones built only to call Get or
        /// GetAll. Update does not use it and creates its own DAL.
        /// </summary>
        private readonly BELVANIA.Data.DiscountTypeDAL dal = new BELVANIA.Data.DiscountTypeDAL();

        /// <summary>
        /// The record behind every property. The parameterless constructor starts it as a new
        /// DiscountTypeInfo, and the other constructor takes the record that the DAL returned.
        /// </summary>
        private BELVANIA.Data.DiscountTypeInfo discountType = null;


        public DiscountType()
        {
            discountType = new BELVANIA.Data.DiscountTypeInfo();
        }

        public DiscountType(BELVANIA.Data.DiscountTypeInfo discountType)
        {
            this.discountType = discountType;
            LoadStatus();
        }

        public void LoadStatus()
        {

        }

        private BELVANIA.Data.DiscountTypeInfo getInfoObject()
        {
            return this.discountType;
        }

        public int Id
        {
            get { return this.discountType.DiscountTypeID; }
            set { this.discountType.DiscountTypeID = value; }
        }

        public string Name
        {
            get { return this.discountType.DiscountTypeName; }
            set { this.discountType.DiscountTypeName = value; }
        }

        public string Description
        {
            get { return this.discountType.Description; }
            set { this.discountType.Description = value; }
        }

        public bool FlagIsDeleted
        {
            get { return this.discountType.FlagIsDeleted; }
            set { this.discountType.FlagIsDeleted = value; }
        }


        /// <summary>
        /// Returns null rather than throwing when the DAL finds no record for the ID. A found
        /// record is returned whatever its FlagIsDeleted value, unlike in
        /// GetActiveDiscountTypeByName.
        /// </summary>
        public DiscountType Get(int discountTypeId)
        {
            try
            {
                BELVANIA.Data.DiscountTypeInfo info = dal.GetDiscountType(discountTypeId);

                if (info != null)
                    return new DiscountType(info);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "new DiscountType().Get");
                throw new System.ApplicationException("Application error:Can't obtain the discount type info.");
            }
        }

        /// <summary>
        /// A soft-deleted match is treated the same as no match, and both return null, so a caller
        /// cannot tell the two apart.
        /// </summary>
        public DiscountType GetActiveDiscountTypeByName(string discountTypeName)
        {
            try
            {
                BELVANIA.Data.DiscountTypeInfo info = dal.GetDiscountTypeByName(discountTypeName);

                if (info != null)
                {
                    if (!info.FlagIsDeleted)
                        return new DiscountType(info);
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "new DiscountType().GetActiveDiscountTypeByName");
                throw new System.ApplicationException("Application error:Can't obtain the discount type info.");
            }
        }

        /// <summary>
        /// Skips records whose DiscountTypeID is 0 but keeps soft-deleted ones. GetAll applies the
        /// deleted filter on top of this list.
        /// </summary>
        public List<DiscountType> GetAllDiscountType()
        {
            try
            {
                List<DiscountType> ds = new List<DiscountType>();
                List<BELVANIA.Data.DiscountTypeInfo> infos = dal.GetAllDiscountType();
                foreach (BELVANIA.Data.DiscountTypeInfo info in infos)
                {
                    if (info.DiscountTypeID != 0)
                        ds.Add(new DiscountType(info));
                }

                return ds;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "new DiscountType().GetAllDiscountType");
                throw new System.ApplicationException("Application error:Can't obtain the discount type info.");
            }
        }
        /// <summary>
        /// Example: if the DAL returns IDs 0, 1 and 2, with 2 flagged as deleted,
        /// GetAllDiscountType keeps 1 and 2 and this method returns only 1.
        /// </summary>
        public List<DiscountType> GetAll()
        {
            List<DiscountType> deList = GetAllDiscountType();
            List<DiscountType> resList = new List<DiscountType>();
            foreach (DiscountType de in deList)
            {
                if (!de.FlagIsDeleted)
                    resList.Add(de);
            }
            return resList;
        }
        /// <summary>
        /// Returns a new wrapper around the record the DAL hands back, or null when the DAL returns
        /// none. Use the returned object, not this one, to get the record as the DAL gave it back.
        /// </summary>
        public DiscountType Insert()
        {
            try
            {
                BELVANIA.Data.DiscountTypeInfo info = dal.Insert(this.getInfoObject());
                DiscountType obj = null;
                if (info != null)
                    obj = new DiscountType(info);
                return obj;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't save the discount type info.");
            }
        }

        /// <summary>
        /// Passes the record to the DAL's Delete. SoftDelete, by contrast, only sets FlagIsDeleted
        /// and saves through Update.
        /// </summary>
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
                throw new System.ApplicationException("Application error:Can't delete the discount type info.");
            }
        }
        public void Update()
        {

            try
            {

                // Builds a new DAL for this one call instead of using the dal field; both are
                // DiscountTypeDAL instances.
                new BELVANIA.Data.DiscountTypeDAL().Update(this.getInfoObject());
           
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't update the discount type info.");
            }
        }
        public void SoftDelete()
        {
            // The flag is set on the in-memory record before Update sends it. If Update throws,
            // this object still reports FlagIsDeleted as true even though the save did not go
            // through.
            this.FlagIsDeleted = true;
            this.Update();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
