/*
 * Wraps an AccountMappingInfo record, with properties that read and write straight through to it,
 * and adds cached values computed from it. The static Get and Delete methods and the instance
 * Insert method pass records to and from one shared AccountMappingDAL. Each record that comes back
 * is wrapped in a new AccountMapping. Any exception is logged with its message and rethrown as an
 * ApplicationException. EntityType looks up the mapped entity's type by MappingEntityTypeID.
 * EntityDisplayName uses that type's TargetObject to find a class by reflection and read the Name
 * of the entity with MappingEntityID. The == operator compares Id, while Equals compares
 * EntityDisplayName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELVANIA.Data;
using System.Reflection;
namespace BELVANIA.Business
{
    [Serializable]
    public class AccountMapping
    {
        /// <summary>
        /// One DAL instance is shared by every AccountMapping through this static field.
        /// </summary>
        static readonly AccountMappingDAL dal = new AccountMappingDAL();

        /// <summary>
        /// Every data property reads and writes this record, so a null passed to the second
        /// constructor makes each property access throw.
        /// </summary>
        AccountMappingInfo accountMapping = null;
        MappingEntityType entityType = null;
        /// <summary>
        /// An empty string here means "not computed yet", so a name that resolves to empty is
        /// looked up again on every read.
        /// </summary>
        string entityDisplayName = string.Empty;

        public AccountMapping()
        {
            accountMapping = new AccountMappingInfo();
        }
        public AccountMapping(AccountMappingInfo accountMapping)
        {
            this.accountMapping = accountMapping;
            LoadStatus();
        }

        /// <summary>
        /// Returns the wrapped record itself, which Insert hands to the DAL.
        /// </summary>
        public AccountMappingInfo GetInfoObject()
        {
            return this.accountMapping;
        }

        public int Id
        {
            get { return accountMapping.Id; }
            set { accountMapping.Id = value; }
        }

        public string AccountID
        {
            get { return accountMapping.AccountID; }
            set { accountMapping.AccountID = value; }
        }

        public int MappingEntityTypeID
        {
            get { return accountMapping.MappingEntityTypeID; }
            set { accountMapping.MappingEntityTypeID = value; }
        }

        public int MappingEntityID
        {
            get { return accountMapping.MappingEntityID; }
            set { accountMapping.MappingEntityID = value; }
        }

        public DateTime EffectiveDate
        {
            get { return accountMapping.EffectiveDate; }
            set { accountMapping.EffectiveDate = value; }
        }

        public DateTime ExpiryDate
        {
            get { return accountMapping.ExpiryDate; }
            set { accountMapping.ExpiryDate = value; }
        }

        public bool FlagCurrent
        {
            get { return accountMapping.FlagCurrent; }
            set { accountMapping.FlagCurrent = value; }
        }

        #region readonly property section

        public void LoadStatus()
        {

        }

        public MappingEntityType EntityType
        {
            get
            {
                // Cached on the first read; a later change to MappingEntityTypeID does not refresh
                // it.
                if (this.entityType == null)
                    this.entityType = MappingEntityType.Get(this.MappingEntityTypeID);
                return this.entityType;
            }
        }

        public string EntityDisplayName
        {
            get
            {
                // Cached like EntityType, so changing MappingEntityID or MappingEntityTypeID after
                // the first read leaves the old name.
                if (entityDisplayName == string.Empty)
                    entityDisplayName = this.getEntityName();
                return entityDisplayName;
            }
        }
        #endregion

        #region private method section

        /// <summary>
        /// Get the name(display name) of the entity by the entity type
        /// </summary>
        /// <returns></returns>
        string getEntityName()
        {
            string name = string.Empty;
            // The class is found by name inside the BELVANIA.Core assembly; a TargetObject of "X"
            // looks up "BELVANIA.Business.X". If no such type exists, GetType returns null and the
            // next line throws.
            Assembly assembly = Assembly.Load("BELVANIA.Core");
            Type objectType = assembly.GetType("BELVANIA.Business." + this.EntityType.TargetObject);
            MethodInfo method = objectType.GetMethod("Get", BindingFlags.Public | BindingFlags.Static);
            if (method != null)
            {
                // MappingEntityID is the sole argument. The Name is read only when Get returns an
                // object and the type has a Name property; otherwise the result stays empty.
                object obj = method.Invoke(null, new object[] { this.MappingEntityID });
                PropertyInfo property = objectType.GetProperty("Name");
                if (property != null && obj != null)
                    name = (string)property.GetValue(obj, null);
            }

            return name;
        }

        #endregion

        public static List<AccountMapping> Get(Account account)
        {
            try
            {

                // Each record the DAL returns for account.Id is wrapped in turn. Any failure,
                // including a null account, is logged under "Accounting.get" and rethrown without
                // the inner exception.
                List<AccountMappingInfo> infoList = dal.GetByAccount(account.Id);
                List<AccountMapping> takeList = new List<AccountMapping>();

                foreach (AccountMappingInfo item in infoList)
                {
                    takeList.Add(new AccountMapping(item));
                }

                return takeList;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteLog(errorMessage, "Accounting.get");
                throw new ApplicationException("Application error:Can't obtain the Account mapping info.");
            }
        }

        /// <summary>
        /// Insert the data for object into database
        /// </summary>
        /// <returns></returns>
        public AccountMapping Insert()
        {
            try
            {
                // The current instance is left unchanged; the caller gets a new wrapper around the
                // record the DAL returns, or null when the DAL returns null.
                AccountMappingInfo info = dal.Insert(this.GetInfoObject());

                AccountMapping obj = null;
                if (info != null)
                    obj = new AccountMapping(info);
                return obj;
            }

            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "Accounting");
                throw new ApplicationException("Application error:Can't create the account mapping info.");
            }
        }

        /// <summary>
        /// delete the record from database by account id
        /// </summary>
        /// <param name="account">The account object contains the account id information which going to remove</param>
        public static void Delete(Account account)
        {
            try
            {

                // Removes the mappings for account.Id as one DAL call rather than one object at a
                // time.
                dal.DeleteByAccount(account.Id);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "Accounting");
                throw new ApplicationException("Application error:Can't delete the account mapping.");
            }
        }

        public static bool operator ==(AccountMapping p1, AccountMapping p2)
        {
            // object.Equals is used instead of == null, because == null inside this operator would
            // call the operator again and recurse.
            bool r1 = object.Equals(p1, null);
            bool r2 = object.Equals(p2, null);

            if (r1 && r2)
                return true;
            else if (r1 || r2)
                return false;
            else
            {
                // Two non-null mappings are equal here when their Ids match, even if their
                // entities differ.
                if (p1.Id == p2.Id)
                    return true;
                else
                    return false;
            }

        }

        public static bool operator !=(AccountMapping p1, AccountMapping p2)
        {
            return !(p1 == p2);
        }

        /// <summary>
        /// over write the equals, two Account map instance who have the 
        /// same entity display name will consider as the same .
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            AccountMapping other = obj as AccountMapping;
            // Casting to object makes this a reference null check that does not go through the
            // overloaded ==.
            if (other == (object)null)
                return false;
            // Two mappings with different Ids but the same entity name count as Equals, while ==
            // calls them unequal. Each call may run the reflection lookup on both objects.
            return other.EntityDisplayName == this.EntityDisplayName;
        }
    }
}
