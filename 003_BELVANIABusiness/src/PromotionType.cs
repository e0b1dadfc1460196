/*
 * Wraps a PromotionTypeInfo record and exposes its Id, Name, Description and FlagIsDeleted as
 * properties. Lookups are static and go through a shared DAL object, while Insert and Update call
 * static methods on the PromotionTypeDAL type. Deletion comes in two forms: Delete hands the
 * record to the DAL, and SoftDelete sets FlagIsDeleted and saves through Update. GetAll and
 * GetActivePromotionType hide soft-deleted types, while Get and GetAllPromotionType return them.
 * Failures are logged by message and rethrown as ApplicationException, without the original
 * exception attached.
 */
using BELVANIA.Data;
using System;
using System.Collections.Generic;

namespace BELVANIA.Business
{
    [Serializable]
    public class PromotionType
    {
        /// <summary>
        /// One static DAL object shared by every lookup and by Delete.
        /// </summary>
        private static readonly BELVANIA.Data.PromotionTypeDAL dal = new BELVANIA.Data.PromotionTypeDAL();

        /// <summary>
        /// The record that every property reads and writes. The parameterless constructor starts it
        /// as a new record, so Name and the other fields must be set before Insert.
        /// </summary>
        private PromotionTypeInfo promotionType = null;


        public PromotionType()
        {
            promotionType = new PromotionTypeInfo();
        }

        public PromotionType(PromotionTypeInfo promotionType)
        {
            this.promotionType = promotionType;
            LoadStatus();
        }

        public void LoadStatus()
        {

        }

        private PromotionTypeInfo getInfoObject()
        {
            return this.promotionType;
        }

        public int Id
        {
            get { return this.promotionType.PromotionTypeID; }
            set { this.promotionType.PromotionTypeID = value; }
        }

        public string Name
        {
            get { return this.promotionType.PromotionTypeName; }
            set { this.promotionType.PromotionTypeName = value; }
        }

        public string Description
        {
            get { return this.promotionType.Description; }
            set { this.promotionType.Description = value; }
        }

        public bool FlagIsDeleted
        {
            get { return this.promotionType.FlagIsDeleted; }
            set { this.promotionType.FlagIsDeleted = value; }
        }


        /// <summary>
        /// Returns null when nothing matches the ID. Soft-deleted types are returned as well.
        /// </summary>
        public static PromotionType Get(int promotionTypeID)
        {
            try
            {
                PromotionTypeInfo info = dal.GetPromotionType(promotionTypeID);

                if (info != null)
                    return new PromotionType(info);
                else
                    return null;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "POS");
                throw new ApplicationException("Application error:Can't obtain the promotion type info.");
            }
        }

        /// <summary>
        /// A deleted match and no match both return null.
        /// </summary>
        public static PromotionType GetActivePromotionType(string promotionTypeName)
        {
            try
            {
                PromotionTypeInfo info = dal.GetPromotionTypeByName(promotionTypeName);

                if (info != null)
                {
                    if (!info.FlagIsDeleted)
                        return new PromotionType(info);
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "POS");
                throw new ApplicationException("Application error:Can't obtain the promotion type info.");
            }
        }

        /// <summary>
        /// Rows with PromotionTypeID 0 are dropped here, and soft-deleted rows are kept.
        /// </summary>
        public static List<PromotionType> GetAllPromotionType()
        {
            try
            {
                List<PromotionTypeInfo> infos = dal.GetAllPromotionType();
                List<PromotionType> ds = new List<PromotionType>();
                foreach (PromotionTypeInfo info in infos)
                {
                    if (info.PromotionTypeID != 0)
                        ds.Add(new PromotionType(info));
                }

                return ds;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "POS");
                throw new ApplicationException("Application error:Can't obtain the promotion type info.");
            }
        }

        /// <summary>
        /// Example: for rows with IDs 0, 4 and 5, where 5 is flagged as deleted,
        /// GetAllPromotionType keeps 4 and 5 and this method returns only 4.
        /// </summary>
        public static List<PromotionType> GetAll()
        {
            List<PromotionType> deList = GetAllPromotionType();
            List<PromotionType> resList= new List<PromotionType>();
           foreach(PromotionType de in deList)
           {
               if(!de.FlagIsDeleted)
                  resList.Add(de);
           }
           return resList;
        }

        public PromotionType Insert()
        {
            try
            {
                // The record the DAL returns is wrapped in a new object, and null is returned when
                // the DAL returns none. Use the returned object rather than this one.
                PromotionTypeInfo info = PromotionTypeDAL.Insert(this.getInfoObject());
                PromotionType obj = null;
                if (info != null)
                    return new PromotionType(info);

                return obj;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't save the promotion type info.");
            }
        }

        public void Delete()
        {


            try
            {
                // Goes through the shared dal object, unlike Insert and Update, which call the DAL
                // type directly.
                dal.Delete(this.getInfoObject());
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't delete the promotion type info.");
            }
        }
        public void SoftDelete()
        {
            // The flag is set before saving, so a failed Update leaves this object flagged as
            // deleted even though the save did not go through.
            this.FlagIsDeleted = true;
            this.Update();
        }
        public void Update()
        {

            try
            {

                PromotionTypeDAL.Update(this.getInfoObject());

            }
            catch (Exception ex)
            {
                string err = ex.Message;
                Utility.WriteErrorLog(err, "MC");
                throw new System.ApplicationException("Application error:Can't update the promotion type info.");
            }
        }

        public override string ToString()
        {
                return Name;
        }
    }
}
