/*
 * Wraps an AccountTypeInfo record with pass-through properties and loads account types through one
 * shared AccountTypeDAL. Each record that comes back is wrapped, and any failure is logged and
 * rethrown as an ApplicationException. AllTypies fills a static list from GetAll on its first
 * read, and every later reader gets that same list. The == operator, Equals and GetHashCode all
 * rest on Id, so they agree with each other. StatementTypeName turns StatementTypeID into a fixed
 * label.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Data;
namespace BELVANIA.Business
{
    [Serializable]
    public class AccountType
    {

        public void LoadStatus()
        {

        }

        /// <summary>
        /// A process-wide cache that nothing shown here refreshes. All callers share one list
        /// instance, so changing it changes it for everyone.
        /// </summary>
        static List<AccountType> allTypies = null;

        public static List<AccountType> AllTypies
        {
            get
            {
                if (allTypies == null)
                    allTypies = GetAll();

                return allTypies;
            }
        }

        public string StatementTypeName
        {
            get
            {
                // 1 gives "Income Statement", 2 gives "Balance Sheet", and any other value gives
                // an empty string.
                if (this.StatementTypeID == 1)
                    return "Income Statement";
                else if (this.StatementTypeID == 2)
                    return "Balance Sheet";
                else
                    return string.Empty;
            }
        }

        static readonly AccountTypeDAL dal = new AccountTypeDAL();


        public static List<AccountType> GetAll()
        {
            try
            {
                List<AccountType> takeList = new List<AccountType>();

                List<AccountTypeInfo> infoList = dal.GetAllAccountTypies();
                foreach (AccountTypeInfo item in infoList)
                {
                    // Records with Id 0 are left out of the list.
                    if (item.Id != 0)
                        takeList.Add(new AccountType(item));
                }
                return takeList;
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "Accounting");
                throw new ApplicationException("Application error:Can't obtain the account type info.");
            }
        }

        public static AccountType Get(int accountTypeId)
        {
            try
            {
                AccountTypeInfo info = dal.GetAccountType(accountTypeId);

                // A missing type yields null rather than an exception; only DAL failures throw.
                if (info != null)
                    return new AccountType(info);
                else
                    return null;

            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                Utility.WriteErrorLog(errorMessage, "Accounting");
                throw new ApplicationException("Application error:Can't obtain the account type info.");
            }
        }

        public override string ToString()
        {
            // Returns Name as stored, which may be null or empty.
            return this.Name;
        }

        /// <summary>
        /// Compare the Id of account types
        /// </summary>
        /// <param name="t1">account type instance</param>
        /// <param name="t2">account type instance</param>
        /// <returns></returns>
        public static bool operator ==(AccountType t1, AccountType t2)
        {
            // Uses object.Equals rather than == null, because == null here would call this
            // operator again and recurse.
            bool r1 = object.Equals(t1, null);
            bool r2 = object.Equals(t2, null);

            if (r1 && r2)
                return true;
            else if (r1 || r2)
                return false;
            else
            {
                if (t1.Id == t2.Id)
                    return true;
                else
                    return false;
            }

        }

        public static bool operator !=(AccountType t1, AccountType t2)
        {
            return !(t1 == t2);
        }

        public override int GetHashCode()
        {
            // The hash is the Id, so objects that are equal by Id hash alike. Changing Id after
            // adding an object to a hash-based collection makes it unfindable there.
            return this.Id;
        }

        public override bool Equals(object obj)
        {
            AccountType other = obj as AccountType;
            // The cast to object forces a reference null check that does not go through the
            // overloaded ==.
            if (other == (object)null)
                return false;
            return other.Id == this.Id;
        }

        AccountTypeInfo accountType = null;

        public AccountType()
        {
            accountType = new AccountTypeInfo();
        }
        public AccountType(AccountTypeInfo accountType)
        {
            // The given record is held as is, and every property reads and writes it directly.
            this.accountType = accountType;
            LoadStatus();
        }

        AccountTypeInfo getInfoObject()
        {
            return accountType;
        }

        public int Id
        {
            get { return accountType.Id; }
            set { accountType.Id = value; }
        }

        public string Name
        {
            get { return accountType.Name; }
            set { accountType.Name = value; }
        }

        public string Description
        {
            get { return accountType.Description; }
            set { accountType.Description = value; }
        }

        public bool FlagDebit
        {
            get { return accountType.FlagDebit; }
            set { accountType.FlagDebit = value; }
        }

        public int StatementTypeID
        {
            get { return accountType.StatementTypeID; }
            set { accountType.StatementTypeID = value; }
        }
    }
}
