using System;
using System.Collections.Generic;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// An account of the chart of accounts (table Account), a tree by ParentAccountID; leaf accounts
    /// are mapped to entities (AccountMapping) and booked into the GeneralLedger.
    /// </summary>
    [Serializable]
    public class Account
    {
        static readonly AccountDAL dal = new AccountDAL();

        AccountInfo account = null;

        public Account()
        {
            account = new AccountInfo();
        }

        public Account(AccountInfo account)
        {
            this.account = account;
        }

        public AccountInfo GetInfoObject()
        {
            return this.account;
        }

        #region Properties
        public string Id { get { return account.Id; } set { account.Id = value; } }
        public string Name { get { return account.Name; } set { account.Name = value; } }
        public string Description { get { return account.Description; } set { account.Description = value; } }
        public int AccountTypeID { get { return account.AccountTypeID; } set { account.AccountTypeID = value; } }
        public string UnaryOperator { get { return account.UnaryOperator; } set { account.UnaryOperator = value; } }
        public int AccountLevel { get { return account.AccountLevel; } set { account.AccountLevel = value; } }
        public bool FlagLeafLevel { get { return account.FlagLeafLevel; } set { account.FlagLeafLevel = value; } }
        public string ParentAccountID { get { return account.ParentAccountID; } set { account.ParentAccountID = value; } }
        public decimal Balance { get { return account.Balance; } set { account.Balance = value; } }
        public bool FlagDefault { get { return account.FlagDefault; } set { account.FlagDefault = value; } }
        /// <summary>A "-" account is credit-normal, any other debit-normal.</summary>
        public bool IsDebit { get { return UnaryOperator != "-"; } }

        /// <summary>
        /// The name indented by the account's level in the tree.
        /// </summary>
        public string DisplayName
        {
            get { return new string(' ', Math.Max(0, AccountLevel - 1) * 4) + Name; }
        }

        public string TypeName
        {
            get
            {
                AccountType type = AccountType.Get(AccountTypeID);
                return type != null ? type.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// The account's type; AccountType compares by Id, so it selects the matching item of a type list.
        /// </summary>
        public AccountType RelativeAccountType
        {
            get { return AccountType.Get(AccountTypeID); }
        }

        public Account ParentAccount
        {
            get { return string.IsNullOrEmpty(ParentAccountID) || ParentAccountID == "0" ? null : Get(ParentAccountID); }
        }

        public List<AccountMapping> Mappings
        {
            get { return AccountMapping.Get(this); }
        }
        #endregion

        #region Query
        public static Account Get(string accountId)
        {
            AccountInfo info = dal.GetAccount(accountId);
            return info != null ? new Account(info) : null;
        }

        public static Account GetByName(string accountName)
        {
            AccountInfo info = dal.GetAccountByName(accountName);
            return info != null ? new Account(info) : null;
        }

        public static List<Account> GetSubAccounts(string parentAccountId)
        {
            List<Account> list = new List<Account>();
            foreach (AccountInfo info in new List<AccountInfo>(dal.GetSubAccounts(parentAccountId)))
                list.Add(new Account(info));
            return list;
        }

        public static List<Account> GetSubAccounts(Account parentAccount)
        {
            return GetSubAccounts(parentAccount.Id);
        }
        #endregion

        #region Command
        public Account Insert()
        {
            AccountInfo info = dal.Insert(account);
            return info != null ? new Account(info) : null;
        }

        public void Update()
        {
            dal.Update(account);
        }

        /// <summary>
        /// Inserts the account, then the mappings under its Id.
        /// </summary>
        public Account Insert(List<AccountMapping> mappings)
        {
            Account inserted = Insert();
            insertMappings(mappings);
            return inserted;
        }

        /// <summary>
        /// Updates the account and replaces its mappings by the given ones.
        /// </summary>
        public void Update(List<AccountMapping> mappings)
        {
            Update();
            AccountMapping.Delete(this);
            insertMappings(mappings);
        }

        void insertMappings(List<AccountMapping> mappings)
        {
            foreach (AccountMapping mapping in mappings)
            {
                mapping.AccountID = Id;
                mapping.Insert();
            }
        }

        /// <summary>
        /// Removes the account with its mappings and ledger rows.
        /// </summary>
        public void Delete()
        {
            AccountMapping.Delete(this);
            GeneralLedger.Delete(this);
            dal.Delete(account);
        }

        /// <summary>
        /// Books the day's total of every mapping of this account into the GeneralLedger, replacing
        /// the rows already booked for that day. A "-" account books its totals as credit.
        /// </summary>
        public bool GenerateGeneralLedger(DateTime day)
        {
            DateTime start = day.Date;
            DateTime end = start.AddDays(1);
            try
            {
                if (!dal.HasGeneralLedgerInfo(account, start, end))
                    dal.DeleteGeneralLedgerInfo(account, start, end);
                foreach (AccountMapping mapping in Mappings)
                {
                    if (mapping.EntityType == null)
                        continue;
                    decimal amount = dal.GetBalance(mapping.GetInfoObject(), mapping.EntityType.GetInfoObject(), start, end);
                    GeneralLedger gl = new GeneralLedger();
                    gl.AccountID = Id;
                    gl.Description = mapping.EntityType.Name;
                    if (UnaryOperator == "-")
                        gl.Credit = amount;
                    else
                        gl.Debit = amount;
                    gl.EffectiveDate = DateTime.Now;
                    gl.TransactionDate = start;
                    gl.Insert();
                }
                return true;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Account.GenerateGeneralLedger");
                return false;
            }
        }
        #endregion
    }
}
