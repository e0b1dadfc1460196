/*
 * Wraps data-layer records for users, taxes, tax authorities, sales categories and reports in
 * business objects whose properties read and write straight through to the wrapped record, so
 * saving that record stores whatever the properties last set. Static lookup methods call the
 * data-access classes and wrap each returned record; every user query also gets a filter that
 * hides soft-deleted rows. User and tax lookups share a Cache keyed by condition text or id. Most
 * tax, authority, category and report failures are logged and rethrown as ApplicationException
 * with a fixed message. Tax items compute amounts per rule and copy them into sales-tax detail
 * records, users load their roles lazily, and reports are filtered by role ids.
 */
namespace BELVANIA.Business {
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Business view of one user row: every property below forwards to the wrapped UserDAO, so
    /// there is no second copy of field values, and changes reach storage only when Insert, Update
    /// or one of the delete methods runs.
    /// </summary>
    [System.Serializable()]
    public class User {
        
        // User Data Access Object
        private BELVANIA.Data.UserDAO _userDAO = null;
        
        /// <summary>
        /// Used only for object serialization purpose
        /// </summary>
        internal User() {
            // Starts with a fresh, empty DAO so the property setters have a record to write into;
            // NewUser relies on this to hand out a blank user ready for Insert.
            this._userDAO = new BELVANIA.Data.UserDAO();
        }
        
        /// <summary>
        /// Constructs a User object with a UserDAO object.
        /// </summary>
        /// <param name="userDAO">User Data Access Object</param>
        public User(BELVANIA.Data.UserDAO userDAO) {
            // The DAO is kept by reference, so anything else holding the same DAO sees every value
            // set through this User.
            this._userDAO = userDAO;
            this.loadStatus();
        }
        
        /// <summary>
        /// Empty method is for partial class
        /// </summary>
        private void loadStatus() {
        }
        
        /// <summary>
        /// Constructs a new user object without any properties setting.
        /// </summary>
        /// <returns></returns>
        public static User NewUser() {
            // Uses the internal constructor, so code outside this assembly can only get a blank
            // user through this method or a lookup.
            User user = new User();
            return user;
        }
        
        #region  User properties
        
        /// <summary>
        /// Id is what Equals, GetHashCode and the cache key in Get are built from, so changing it
        /// while the object sits in a hash set or dictionary puts it under a different hash.
        /// </summary>
        public int Id {
            get {
                return this._userDAO.UserID;
            }
            set {
                this._userDAO.UserID = value;
            }
        }
        
        public string PayrollID {
            get {
                return this._userDAO.PayrollID;
            }
            set {
                this._userDAO.PayrollID = value;
            }
        }
        
        /// <summary>
        /// Serves as the login name in Login, the lookup key in GetUserByEmployeeNumber and the
        /// prefix shown by NameAndID.
        /// </summary>
        public string EmployeeNumber {
            get {
                return this._userDAO.EmployeeNumber;
            }
            set {
                this._userDAO.EmployeeNumber = value;
            }
        }
        
        public string FirstName {
            get {
                return this._userDAO.FirstName;
            }
            set {
                this._userDAO.FirstName = value;
            }
        }
        
        public string LastName {
            get {
                return this._userDAO.LastName;
            }
            set {
                this._userDAO.LastName = value;
            }
        }
        
        public int DepartmentID {
            get {
                return this._userDAO.DepartmentID;
            }
            set {
                this._userDAO.DepartmentID = value;
            }
        }
        
        public string EarnCodeID {
            get {
                return this._userDAO.EarnCodeID;
            }
            set {
                this._userDAO.EarnCodeID = value;
            }
        }
        
        /// <summary>
        /// Passcode matched by GetByPasscode, CheckRole, GetUserByPassword and Login, and
        /// overwritten by ResetPassword.
        /// </summary>
        public string UserPassword {
            get {
                return this._userDAO.UserPassword;
            }
            set {
                this._userDAO.UserPassword = value;
            }
        }
        
        public string EmailAddress {
            get {
                return this._userDAO.EmailAddress;
            }
            set {
                this._userDAO.EmailAddress = value;
            }
        }
        
        public string CellarPhone {
            get {
                return this._userDAO.CellarPhone;
            }
            set {
                this._userDAO.CellarPhone = value;
            }
        }
        
        public string HomePhone {
            get {
                return this._userDAO.HomePhone;
            }
            set {
                this._userDAO.HomePhone = value;
            }
        }
        
        public string City {
            get {
                return this._userDAO.City;
            }
            set {
                this._userDAO.City = value;
            }
        }
        
        public string Province {
            get {
                return this._userDAO.Province;
            }
            set {
                this._userDAO.Province = value;
            }
        }
        
        public string Country {
            get {
                return this._userDAO.Country;
            }
            set {
                this._userDAO.Country = value;
            }
        }
        
        public string AddressLine1 {
            get {
                return this._userDAO.AddressLine1;
            }
            set {
                this._userDAO.AddressLine1 = value;
            }
        }
        
        public string AddressLine2 {
            get {
                return this._userDAO.AddressLine2;
            }
            set {
                this._userDAO.AddressLine2 = value;
            }
        }
        
        public string PostalCode {
            get {
                return this._userDAO.PostalCode;
            }
            set {
                this._userDAO.PostalCode = value;
            }
        }
        
        public string SocialSecurityNumber {
            get {
                return this._userDAO.SocialSecurityNumber;
            }
            set {
                this._userDAO.SocialSecurityNumber = value;
            }
        }
        
        public string DriverLicenseNumber {
            get {
                return this._userDAO.DriverLicenseNumber;
            }
            set {
                this._userDAO.DriverLicenseNumber = value;
            }
        }
        
        public bool FlagAccessPOS {
            get {
                return this._userDAO.FlagAccessPOS;
            }
            set {
                this._userDAO.FlagAccessPOS = value;
            }
        }
        
        public bool FlagAccessManagementConsole {
            get {
                return this._userDAO.FlagAccessManagementConsole;
            }
            set {
                this._userDAO.FlagAccessManagementConsole = value;
            }
        }
        
        /// <summary>
        /// Unlike FlagBeDeleted, no query in this class filters on this flag, so users with it set
        /// are still returned by the lookups here.
        /// </summary>
        public bool FlagDeleted {
            get {
                return this._userDAO.FlagDeleted;
            }
            set {
                this._userDAO.FlagDeleted = value;
            }
        }
        
        /// <summary>
        /// Soft-delete marker: get and getOne add [FlagBeDeleted] = '0' to every condition, so once
        /// a user is saved with this set, no lookup in this class returns it any more.
        /// </summary>
        public bool FlagBeDeleted {
            get {
                return this._userDAO.FlagBeDeleted;
            }
            set {
                this._userDAO.FlagBeDeleted = value;
            }
        }
        
        /// <summary>
        /// Lookup key for GetUserByCardNumber.
        /// </summary>
        public string CardNumber {
            get {
                return this._userDAO.CardNumber;
            }
            set {
                this._userDAO.CardNumber = value;
            }
        }
        
        public string UserLanguage {
            get {
                return this._userDAO.UserLanguage;
            }
            set {
                this._userDAO.UserLanguage = value;
            }
        }
        
        public int BackImage {
            get {
                return this._userDAO.BackImage;
            }
            set {
                this._userDAO.BackImage = value;
            }
        }
        
        public bool FlagEmployeeMeal {
            get {
                return this._userDAO.FlagEmployeeMeal;
            }
            set {
                this._userDAO.FlagEmployeeMeal = value;
            }
        }
        
        public bool FlagDelivery {
            get {
                return this._userDAO.FlagDelivery;
            }
            set {
                this._userDAO.FlagDelivery = value;
            }
        }
        
        /// <summary>
        /// BirthDay
        /// </summary>
        public DateTime BirthDay {
            get {
                return this._userDAO.BirthDay;
            }
            set {
                this._userDAO.BirthDay = value;
            }
        }
        
        /// <summary>
        /// Join Date
        /// </summary>
        public DateTime JoinDate {
            get {
                return this._userDAO.JoinDate;
            }
            set {
                this._userDAO.JoinDate = value;
            }
        }
        #endregion
        
        #region  Helper methods
        
        /// <summary>
        /// Check if the current User object is equal to another User object.
        /// </summary>
        /// <param name="obj">Other user object to compare with.</param>
        /// <returns>False if not equal; Or return true if equal.</returns>
        public override bool Equals(object obj) {
            // Two Users are equal when their Id values are equal, whatever their other fields
            // hold; any non-User, including null, gives false. getIdValue boxes the int, and the
            // boxed Equals compares values, so 7 equals 7 even though the boxes are different
            // objects.
            if ((obj is User)) {
                object objValue = this.getIdValue();
                return ((User)(obj)).getIdValue().Equals(objValue);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// The function of GetHashCode() is to tell you where you should store
        /// an item in a hash table.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() {
            // Hashes the same Id that Equals compares, so equal users always produce equal hash
            // codes.
            object objValue = this.getIdValue();
            return objValue.GetHashCode();
        }
        
        /// <summary>
        /// Get the id value of current User object.
        /// </summary>
        /// <returns>The value of Id.</returns>
        private object getIdValue() {
            return this.Id;
        }
        
        /// <summary>
        /// Get User objects according to a specified condition.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static List<User> get(string condition) {
            // Every list query is forced to skip soft-deleted rows: a null or empty condition
            // becomes just the filter, otherwise the filter is ANDed on, e.g. [CardNumber]='7'
            // becomes [CardNumber]='7' AND [FlagBeDeleted] = '0'. The condition is raw SQL text,
            // so callers must double any single quotes in values they put into it.
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";

            List<BELVANIA.Data.UserDAO> userDAOs = BELVANIA.Data.UserDAO.GetUserDAOs(condition);
            List<User> users = new List<User>();

            // Each DAO gets its own User wrapper; an empty DAO list gives an empty list rather
            // than null.
            foreach (BELVANIA.Data.UserDAO userDAO in userDAOs) {
                users.Add(new User(userDAO));
            }
            return users;
        }

        /// <summary>
        /// Get User objects according to a specified condition.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static List<User> get(string condition, int count) {
            // Same soft-delete filter as the overload above; count is handed to GetUserDAOs
            // unchanged.
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";

            List<BELVANIA.Data.UserDAO> userDAOs = BELVANIA.Data.UserDAO.GetUserDAOs(condition, count);
            List<User> users = new List<User>();

            foreach (BELVANIA.Data.UserDAO userDAO in userDAOs) {
                users.Add(new User(userDAO));
            }
            return users;
        }
        
        /// <summary>
        /// Get one User object according to a specified condition.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static User getOne(string condition) {
            // Same soft-delete filter; when GetUserDAO finds no row the caller gets null, not a
            // User around an empty DAO.
            if (string.IsNullOrEmpty(condition))
                condition = "[FlagBeDeleted] = '0'";
            else
                condition += " AND [FlagBeDeleted] = '0'";

            BELVANIA.Data.UserDAO userDAO = BELVANIA.Data.UserDAO.GetUserDAO(condition);
            
            if (userDAO != null)
                return new User(userDAO);
            else
                return null;
        }
        
        /// <summary>
        /// Sets the soft-delete flag and saves it, but unlike SoftDelete leaves the user's role
        /// memberships in place.
        /// </summary>
        private void delete() {
            this.FlagBeDeleted = true;
            this.update();
        }
        
        /// <summary>
        /// These helpers return this so calls can be chained; the overloads taking a SqlConnection
        /// pass that connection to the DAO, which is how ResetPassword saves through its own
        /// connection string.
        /// </summary>
        private User update() {
            this._userDAO.Update();
            return this;
        }
        
        private User insert() {
            this._userDAO.Insert();
            return this;
        }
        
        private User update(SqlConnection conn) {
            this._userDAO.Update(conn);
            return this;
        }
        
        private User insert(SqlConnection conn) {
            this._userDAO.Insert(conn);
            return this;
        }
        
        #endregion
        
        #region Get User Methods
        /// <summary>
        /// Get a User object with specified user id.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static User Get(int userId) {
            // The cache key is the condition text itself, e.g. userId 12 gives [UserID]='12', and
            // the same text is then used as the query condition on a miss.
            string strKey = string.Format("[UserID]='{0}'", userId);
            if (Cache.ContainsKey(strKey))
            {
                // A hit skips the database and returns the same User instance earlier callers
                // received, so a change made to that object is seen by every later caller of Get
                // for that id.
                return (User)Cache.Get(strKey);                 
            }
            // The lookup result is written to the cache even when getOne returns null for an
            // unknown or soft-deleted id.
            User user = getOne(strKey);
            Cache.Set(strKey, user);
            return user;
        }

        /// <summary>
        /// Get a User object with specified datails.
        /// </summary>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        public static User GetUserByEmployeeNumber(string employeeId) {
            // Single quotes are doubled so the value stays inside the quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; a null employeeId throws here before any query runs.
            employeeId = employeeId.Replace("'", "''");
            string condition = string.Format("[EmployeeNumber] = '{0}'", employeeId);
            return getOne(condition);
        }
        
        /// <summary>
        /// Get User objects with passcode.
        /// </summary>
        /// <param name="passcode"></param>
        /// <returns></returns>
        public static List<User> GetByPasscode(string passcode) {
            // Same quote doubling; more than one active user can share a passcode, so all matches
            // come back as a list.
            passcode = passcode.Replace("'", "''");
            string condition = string.Format("[UserPassword] = '{0}'", passcode);
            return get(condition);
        }

        /// <summary>
        /// Get a User object with roleName and passcode.
        /// </summary>
        /// <param name="RoleName"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static User CheckRole(string RoleName, string Password) {
            // Only an unambiguous passcode counts: no active user, or more than one, with that
            // passcode gives null.
            List<User> users = GetByPasscode(Password); 
            if (users != null && users.Count == 1) 
            {
                // Managers and owners pass for any RoleName; everyone else passes only when
                // Role.CheckPermission accepts RoleName for their Id. This first read of Roles
                // loads and keeps the user's role list.
                if (users[0].Roles.Contains(Role.Manager) || users[0].Roles.Contains(Role.Owner) || Role.CheckPermission(RoleName, users[0].Id))
                {
                    return users[0];
                }
            }
             
            return null;
        }

        public static User GetUserByPassword(string Pwd, bool IsManage)
        {
            // Quotes are doubled once here and the same escaped value is spliced into whichever
            // query form is chosen below.
            string Pwdt = Pwd.Replace("'", "''");
            string strSQL = string.Empty;
           
            // With IsManage the password must also belong to a user whose id appears in
            // UserRoleDetail under the role conditions of the subquery; without it, any active
            // user with that password qualifies.
            if (IsManage) 
            {
                strSQL = " [UserPassword]='" + Pwdt + "' and [userid] in (select [userid] from [dbo].[UserRoleDetail] where   [FlagBeDeleted]='false' and [RoleID] in (select [RoleID] from [dbo].[Role] where  [FlagBeDeleted]='false' and [RoleName]=N'Owner' or [RoleName]=N'Manager'))";
            }
            else 
            {
                strSQL = " [userpassword]='"+ Pwdt + "'  ";            
            }
            List<User> users = get(strSQL);
            // Exactly one match is required; two users with the same password give null, just as
            // no match does.
            if (users.Count == 1)
            {
                return users[0];
            }
            else
                return null;
        }

        /// <summary>
        /// Get a User object with specified details.
        /// </summary>
        /// <param name="CardNumber"></param>
        /// <returns></returns>
        public static User GetUserByCardNumber(string CardNumber)
        {
            try {
            string strSQL = string.Empty;
            // A null card number is searched for as an empty string instead of throwing, and its
            // quotes are doubled like the other lookups.
            strSQL = " [CardNumber]='" + (CardNumber ?? string.Empty).Replace("'", "''") + "'  ";
            List<User> users = get(strSQL);
            // When several active users share the card, the first one in the order GetUserDAOs
            // returned is used.
            if (users.Count > 0)
            {
                return users[0];
            }
            }
            catch (Exception ex) {
                // Any error is logged and swallowed, so callers get the same null for a failed
                // query as for an unknown card.
                Utility.WriteErrorLog(ex.Message, "GetUserByCardNumber ");
            }
            return null;

        }
        #endregion

        public static List<User> GetAll()
        {
            // A null condition leaves only the soft-delete filter, so every user not flagged
            // FlagBeDeleted is returned.
            return get(null);
        }

        public void Delete()
        {
            // Public Delete never removes the row: it goes through SoftDelete, which detaches
            // roles and sets FlagBeDeleted.
            this.SoftDelete();
        }
        public User Insert()
        {
            return this.insert();
        }

        public void Update()
        {
            this.update();
        }
        
        public void SoftDelete()
        {
            // Roles are detached first, so no role keeps this user as a member after lookups here
            // stop returning it; reading Roles loads the list from Role.Get if it has not been
            // read yet.
            foreach (Role role in this.Roles)
            {
                role.RemoveMember(this);
            }

            // The flag is written only after every role is released, so if a RemoveMember call
            // throws, the user is not marked deleted.
            this.FlagBeDeleted = true;
            this.update();
        }

        public string FullName {
            get {
                // The names are joined with no separator: Ann and Lee give AnnLee.
                return this.FirstName + this.LastName;
            }
        }

        public string NameAndID {
            get {
                // Employee number first, right-padded to five characters, then the full name: 42
                // gives '42   AnnLee', while a longer number such as 123456 is not cut and runs
                // straight into the name. A null EmployeeNumber throws.
                return string.Format("{1}{0}", FullName, EmployeeNumber.PadRight(5));
            }
        }

        public override string ToString() {
            return this.FullName;
        }

        #region Authentication

        public static User Login(string employeeNumber, string password)
        {
            // Both inputs have their quotes doubled and must match the same active row; a null for
            // either throws before any query.
            employeeNumber = employeeNumber.Replace("'", "''");
            password = password.Replace("'", "''");
            string condition = string.Format("[EmployeeNumber] = '{0}' AND [UserPassword] = '{1}'", employeeNumber, password);
            return getOne(condition);
        }

        public void ResetPassword(string oldPwd, string newPwd,string Connstring)
        {
            // The new value is stored in the DAO first, then the row is saved through a new
            // SqlConnection built from Connstring rather than through the DAO's own connection.
            this.UserPassword = newPwd;
            this.update(new SqlConnection(Connstring));
        }
        #endregion

        #region Role
        /// <summary>
        /// Null until Roles is first read; after that the same list is returned for this object's
        /// lifetime, so role changes made elsewhere later are not seen through it.
        /// </summary>
        List<Role> roles = null;

        private List<Role> getRoles()
        {
            return Role.Get(this);
        }

        public List<Role> Roles
        {
            get
            {
                if (this.roles == null)
                    this.roles = this.getRoles();

                return this.roles;
            }
        }
        #endregion
    }
}
namespace BELVANIA.Business {
    using System;
    using System.Collections.Generic;
    using BELVANIA.Data;


    /// <summary>
    /// TaxItem class is the base entity that can hold the tax amount based on the pre-define rules.
    /// This class also contain methods 
    /// for persisting itself. 
    /// </summary>
    [Serializable()]
    public  class TaxItem {
        
        /// <summary>
        /// Display labels only: TaxRule shows TAXRULE1 for rule id 1 and TAXRULE2 for every other
        /// id.
        /// </summary>
        public readonly static string TAXRULE1 = "Percentage Rate";
        public readonly static string TAXRULE2 = "Flat Amount";
        
        /// <summary>
        /// Wrapped data record: all properties read and write it, and Save and Delete hand it to
        /// the data layer.
        /// </summary>
        private TaxInfo tax = null;
        
        /// <summary>
        /// for XML serialize
        /// </summary>
        public TaxItem() {
            // Gives a blank TaxInfo so a serializer or caller can fill the properties before Save.
            this.tax = new TaxInfo();
        }
        
        /// <summary>
        /// The TaxInfo is kept by reference; GetTaxItem relies on this so several wrappers can
        /// share one cached TaxInfo.
        /// </summary>
        public TaxItem(TaxInfo tax) {
            this.tax = tax;
            this.LoadStatus();
        }

        public void LoadStatus() {
        }

        private TaxInfo getInfoObject() {
            return this.tax;
        }
        
        #region  Property

        public int Id {
            get {
                return this.tax.TaxID;
            }
            set {
                this.tax.TaxID = value;
            }
        }
        public string Name {
            get {
                return this.tax.TaxName;
            }
            set {
                this.tax.TaxName = value;
            }
        }
        /// <summary>
        /// 1 means TaxRate is a percentage of the tax base and 2 means TaxRate is a flat amount;
        /// Calculate, TaxRule and TaxRateValue all branch on this value.
        /// </summary>
        public int TaxRuleID {
            get {
                return this.tax.TaxRuleID;
            }
            set {
                this.tax.TaxRuleID = value;
            }
        }

        public decimal TaxRate {
            get {
                return this.tax.TaxRate;
            }
            set {
                this.tax.TaxRate = value;
            }
        }
        public DateTime EffectiveDate {
            get {
                return this.tax.EffectiveDate;
            }
            set {
                this.tax.EffectiveDate = value;
            }
        }
        public DateTime ExpiryDate {
            get {
                return this.tax.ExpiryDate;
            }
            set {
                this.tax.ExpiryDate = value;
            }
        }

        public int TaxAuthorityID {
            get {
                return this.tax.TaxAuthorityID;
            }

            set {
                this.tax.TaxAuthorityID = value;
            }
        }


        public bool TaxOnGrossAmount {
            get {
                return this.tax.TaxOnGrossAmount;
            }

            set {
                this.tax.TaxOnGrossAmount = value;
            }
        }

        public int AccountID {
            get {
                return this.tax.AccountID;
            }

            set {
                this.tax.AccountID = value;
            }
        }
        public string ReceiptPrintCode {
            get {
                return this.tax.ReceiptPrintCode;
            }

            set {
                this.tax.ReceiptPrintCode = value;
            }
        }

        /// <summary>
        /// Stored with the record, but the calculation and display code in this class branch only
        /// on TaxRuleID, not on this flag.
        /// </summary>
        public bool FlagFlatAmount {
            get {
                return this.tax.FlagFlatAmount;
            }

            set {
                this.tax.FlagFlatAmount = value;
            }
        }

        public bool FlagPOSRebate {
            get {
                return this.tax.FlagPOSRebate;
            }

            set {
                this.tax.FlagPOSRebate = value;
            }
        }

        public decimal TaxRebateRate {
            get {
                return this.tax.TaxRebateRate;
            }

            set {
                this.tax.TaxRebateRate = value;
            }
        }

        public decimal ExemptionSalesAmount {
            get {
                return this.tax.ExemptionSalesAmount;
            }
            set {
                this.tax.ExemptionSalesAmount = value;
            }
        }
        
        #endregion
        
        #region Property for Display

        public string TaxRule {
            get {
                if (TaxRuleID == 1)
                    return TaxItem.TAXRULE1;
                else
                    return TaxItem.TAXRULE2;
            }
        }

        /// <summary>
        /// Rule 1 shows the rate as a whole number with a percent sign, e.g. 13.25 gives 13%; any
        /// other rule shows it as currency in the current culture, e.g. 2.5 in a dollar culture
        /// gives $2.50.
        /// </summary>
        public string TaxRateValue {
            get {
                if (TaxRuleID == 1)
                    return TaxRate.ToString("0")+"%";
                else
                    return TaxRate.ToString("C");
            }
        }
        
        /// <summary>
        /// Result of the latest Calculate or CalculateExemption call on this instance; it is per
        /// wrapper, which is one reason GetTaxItem hands out a new wrapper each time.
        /// </summary>
        private decimal taxAmount;
        /// <summary>
        /// Set only by GetTaxItem(TaxGroupDetailInfo) from the group detail row, so items obtained
        /// any other way keep 0.
        /// </summary>
        private int compoundSequenceNumber;
        public int CurrentSequenceNumber {
            get {
                return this.compoundSequenceNumber;
            }
        }
        #endregion
        
        #region querying method

        /// <summary>
        /// One data-access object shared by every TaxItem query, save and delete.
        /// </summary>
        readonly static TaxDAL dal = new TaxDAL();

        public static TaxItem Get(int taxId)
        {
            try
            {
                TaxItem taxItem = null;
                // Null from the data layer means no such tax and gives null; any exception is
                // logged with the tax id and replaced by an ApplicationException that does not
                // carry the original as its inner exception.
                TaxInfo ti = dal.GeTaxInfo(taxId);
                if(ti != null)
                {
                    taxItem = new TaxItem(ti);
                }
                return taxItem;

            }
            catch(Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog("TaxID=" + taxId.ToString() + " Errors:" + errInfo, "TaxItem.Get");

                throw new ApplicationException("Application error:Can't obtain the tax info.");
            }
        }

        public static TaxItem GetTaxItem(string taxName)
        {
            try
            {
                // Returns null when the data layer finds no tax with that name; errors are logged
                // and rethrown with the fixed message.
                TaxInfo tax = dal.GetTaxInfoByName(taxName);

                if(tax != null)
                    return new TaxItem(tax);
                else
                    return null;
            }
            catch(Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "TaxItem GetTaxItem");
                throw new ApplicationException("Application error:Can't obtain the tax info.");
            }
        }

        public static TaxItem GetTaxItem(TaxGroupDetailInfo ttgdi)
        {
            TaxItem taxItem = null;
            try
            {
                // Cached wrappers are keyed by tax id, e.g. TaxItem.5, and shared by every tax
                // group that uses tax 5.
                string cachekey = string.Format("TaxItem.{0}", ttgdi.TaxID);
                object cachevalue = Cache.Get(cachekey);
                if (Cache.ContainsKey(cachekey))
                {
                    if (cachevalue != null)
                    {
                        taxItem = (TaxItem)cachevalue;
                    }                    
                }
                else
                {
                    // On a miss the tax is read from the data layer and its wrapper cached, so
                    // later groups using the same tax skip the read.
                    TaxInfo tax = dal.GeTaxInfo(ttgdi.TaxID);
                    taxItem = new TaxItem(tax);
                    Cache.Set(cachekey, taxItem);
                }
                // A fresh wrapper around the same TaxInfo is returned, so the sequence number and
                // calculated amount set on it belong to this caller and never reach the cached
                // item, while the TaxInfo fields remain shared.
                taxItem = new TaxItem(taxItem.tax);
                taxItem.compoundSequenceNumber = ttgdi.CompoundSequenceNumber;
                return taxItem;
            }
            catch(Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, " TaxItem GetTaxItem");
                throw new ApplicationException("Application error:Can't obtain the tax info.");
            }
        }

        public static List<TaxItem> GetTaxItemByTaxGroup(TaxGroup tg)
        {
            List<TaxGroupDetailInfo> taxGroupDetailInfoList = null;
            // Group detail rows are cached per group id, e.g. TaxGroupDetail.3, next to the
            // per-tax entries written by GetTaxItem.
            string cachekey = string.Format("TaxGroupDetail.{0}", tg.Id);
            object cachevalue = Cache.Get(cachekey);
            if (Cache.ContainsKey(cachekey))
            {
                if (cachevalue != null)
                {
                    taxGroupDetailInfoList = (List<TaxGroupDetailInfo>)cachevalue;
                }
            }
            else
            {
                taxGroupDetailInfoList = TaxGroup.GetTaxTaxGroupDetailInfoByTaxGroupID(tg.Id);
                Cache.Set(cachekey, taxGroupDetailInfoList);
            }

            List<TaxItem> taxItems = new List<TaxItem>();
            TaxItem ti = null;
            // Each detail row becomes its own TaxItem carrying that row's compound sequence
            // number.
            foreach (TaxGroupDetailInfo ttgdi in taxGroupDetailInfoList)
            {
                ti = TaxItem.GetTaxItem(ttgdi);
                if(ti != null)
                {
                    taxItems.Add(ti);
                    // Side effect on the group: MaxSequenceNumber is only ever raised here, never
                    // lowered, e.g. starting at 0 with sequence numbers 1, 3 and 2 it ends at 3.
                    if (ti.CurrentSequenceNumber > tg.MaxSequenceNumber)
                        tg.MaxSequenceNumber = ti.CurrentSequenceNumber;

                }
            }
            return taxItems;

        }

        public static List<TaxItem> GetAll()
        {
            
            try
            {
                // Each TaxInfo from the data layer gets its own wrapper; no cache is read or
                // written here, so every call hits the data layer.
                List<TaxInfo> taxInfoList = dal.GetAllTaxInfo();
                List<TaxItem> all = new List<TaxItem>();
                foreach (TaxInfo tax in taxInfoList)
                {
                    all.Add(new TaxItem(tax));
                }

                return all;
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "TaxItem> GetAll");
                throw new ApplicationException("Application error:Can't obtain the tax item info.");
            }
        }

        public static List<TaxItem> GetTaxItemsByAuthority(TaxAuthority ta)
        {
            try
            {
                // Only ta.Id is used, so an authority object with just its id set is enough.
                List<TaxInfo> taxInfoList = dal.GetTaxInfoByTaxAuthorityID(ta.Id);
                List<TaxItem> taxItems = new List<TaxItem>();
                foreach (TaxInfo tax in taxInfoList)
                {
                    taxItems.Add(new TaxItem(tax));
                }

                return taxItems;
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "TaxItem> GetTaxItemsByAuthority");
                throw new ApplicationException("Application error:Can't obtain the tax item info.");
            }
        }

        public void Save()
        {
            try
            {
                // The wrapped record goes to InsertUpdate, so the property values last set on this
                // item are what reach the data layer; errors are logged and rethrown as
                // ApplicationException.
                dal.InsertUpdate(getInfoObject());
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "MC");
                throw new ApplicationException("Application error:Can't save the tax item.");
            }

        }

        public void Delete()
        {
            try
            {
                // Hands the wrapped record to the data layer for deletion; errors are logged and
                // rethrown with a fixed message.
                dal.Delete(getInfoObject());
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "MC");
                throw new ApplicationException("Application error:Can't delete the tax item.");
            }
        }

        #endregion

        #region Tax Calculation methods

        /// <summary>
        /// Rule 1: taxbase 50 at rate 13 gives 50 * 13 / 100 = 6.5; rule 2 returns TaxRate whatever
        /// the base. For any other rule id neither branch runs and the amount stays at the previous
        /// call's value on this instance, or 0 on a new one.
        /// </summary>
        public decimal Calculate(decimal taxbase, ref SalesTaxDetailInfo taxDetail)
        {
            //Tax calculate
            if (this.TaxRuleID == 1)
                this.taxAmount = taxbase * this.TaxRate / 100;
            if (this.TaxRuleID == 2)
                this.taxAmount = this.TaxRate;
            // Copies the tax id and the amount just computed into the caller's detail record, so
            // it must run after the branches above.
            setTaxDetail(taxDetail);
            return this.taxAmount;
        }

        /// <summary>
        /// Same rules as the overload above, without filling a detail record.
        /// </summary>
        public decimal Calculate(decimal taxbase)
        {
            //Tax calculate
            if(this.TaxRuleID == 1)
                this.taxAmount = taxbase*this.TaxRate/100;
            if (this.TaxRuleID == 2)
                this.taxAmount = this.TaxRate;

            return this.taxAmount;
        }
        
         /// <summary>
         /// Computes exactly like Calculate(decimal); ExemptionSalesAmount is not read here.
         /// </summary>
         public decimal CalculateExemption(decimal taxbase)
        {
            //Tax calculate
            if (this.TaxRuleID == 1)
                this.taxAmount = taxbase * this.TaxRate / 100;
            if (this.TaxRuleID == 2)
                this.taxAmount = this.TaxRate;

            return this.taxAmount;
        }
        #endregion

        /// <summary>
        /// Writes into the passed object itself, which is the one the caller of Calculate holds.
        /// </summary>
        private void setTaxDetail(SalesTaxDetailInfo stdi)
        {
            stdi.TaxID = this.Id;
            stdi.TaxAmount = this.taxAmount;
        }

        public override string ToString() {
            return this.Name;
        }
    }
}
namespace BELVANIA.Business {
    using System;
    using System.Collections.Generic;
    using BELVANIA.Data;

    /// <summary>
    /// TaxAuthority is a base class for defining the tax imposition authority such as federal and state tax authority.
    /// 
    /// </summary>
    /// 
    [Serializable()]
    public  class TaxAuthority{
        
        /// <summary>
        /// Wrapped data record read and written by every property.
        /// </summary>
        private  TaxAuthorityInfo taxAuthority = null;

        /// <summary>
        /// for XML serialization
        /// </summary>
        public TaxAuthority() {
            this.taxAuthority = new TaxAuthorityInfo();
        }
        

        /// <summary>
        /// Constructs a TaxAuthority with a TaxAuthorityInfo
        /// </summary>
        /// <param name="taxAuthority">The TaxAuthorityInfo to represent this TaxAuthority</param>
        public TaxAuthority(TaxAuthorityInfo taxAuthority) {
            this.taxAuthority = taxAuthority;
            this.LoadStatus();
        }

        public void LoadStatus() {
        }

        private TaxAuthorityInfo getInfoObject() {
            return this.taxAuthority;
        }

        #region  Property
        /// <summary>Tax authority identity</summary>
        public int Id {
            get {
                return this.taxAuthority.Id;
            }
            set {
                this.taxAuthority.Id = value;
            }
        }
        /// <summary>Tax authority name</summary>
        public string Name {
            get {
                return this.taxAuthority.Name;
            }
            set {
                this.taxAuthority.Name = value;
            }
        }

        /// <summary>Tax authority rounding quantity</summary>
        public int RoundingDigitQuantity {
            get {
                return this.taxAuthority.RoundingDigitQuantity;
            }
            set {
                this.taxAuthority.RoundingDigitQuantity = value;
            }
        }
        #endregion
        
        #region querying method

        /// <summary>
        /// One data-access object shared by all TaxAuthority lookups.
        /// </summary>
        readonly static TaxAuthorityDAL dal = new TaxAuthorityDAL();

        public static List<TaxAuthority> GetAll()
        {
            try
            {
                // Each record from the data layer becomes one TaxAuthority; errors are logged and
                // rethrown as ApplicationException with a fixed message.
                List<TaxAuthorityInfo> taxAuthorityInfoList = dal.GetAllTaxAuthority();

                List<TaxAuthority> all = new List<TaxAuthority>();
                foreach (TaxAuthorityInfo taxAuthority in taxAuthorityInfoList)
                {
                    all.Add(new TaxAuthority(taxAuthority));
                }

                return all;
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "TaxAuthority> GetAll");
                throw new ApplicationException("Application error:Can't obtain tax authority info.");
            }
        }

        public static TaxAuthority Get(int taxAuthorityId)
        {
            try
            {
                // Null from the data layer gives null rather than an empty authority.
                TaxAuthorityInfo taxAuthorityInfo = dal.GetTaxAuthority(taxAuthorityId);
                if(taxAuthorityInfo != null)
                    return new TaxAuthority(taxAuthorityInfo);
                else
                    return null;
            }
            catch(Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "TaxAuthority Get");
                throw new ApplicationException("Application error:Can't obtain the tax authority info.");
            }
        }

        #endregion

        public override string ToString() {
            return this.Name;
        }
    }
}
namespace BELVANIA.Business {
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using BELVANIA.Data;

    /// <summary>
    /// SalesCategory
    /// </summary>
    [Serializable()]
    public  class SalesCategory {
        
        /// <summary>
        /// Wrapped data record read and written by Id and Name.
        /// </summary>
        private SalesCategoryInfo salesCategory = null;
        
        public SalesCategory() {
            this.salesCategory = new SalesCategoryInfo();
        }
        
        public SalesCategory(SalesCategoryInfo salesCategory) {
            this.salesCategory = salesCategory;
        }
        private SalesCategoryInfo getInfoObject() {
            return this.salesCategory;
        }
        
        #region  Property
        public int Id {
            get {
                return this.salesCategory.SalesCategoryID;
            }
            set {
                this.salesCategory.SalesCategoryID = value;
            }
        }
        public string Name {
            get {
                return this.salesCategory.SalesCategoryName;
            }
            set {
                this.salesCategory.SalesCategoryName = value;
            }
        }
        #endregion
        
        /// <summary>
        /// Per-instance copy of the full category list: filled by the first read of All and reused
        /// afterwards, so categories added later are not seen through this instance.
        /// </summary>
        List<SalesCategory> allSalesCategoies = null;
        public List<SalesCategory> All
        {
            get
            {
                 if (this.allSalesCategoies == null)
                     this.allSalesCategoies = GetAll();

                return this.allSalesCategoies;
            }
        }

        #region querying method

        readonly static SalesCategoryDAL dal = new SalesCategoryDAL();

        public static SalesCategory Get(int salesCategoryId)
        {
            try
            {
                // Null from the data layer gives null; errors are logged under the label Product
                // and rethrown with a fixed message.
                SalesCategoryInfo sci = dal.Get(salesCategoryId);
                if(sci != null)
                    return new SalesCategory(sci);
                else
                    return null;
            }
            catch(Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "Product");
                throw new ApplicationException("Application error:Can't obtain the Costcentre info.");
            }
        }

        public static List<SalesCategory> GetAll()
        {
            try
            {
                // Every record from the data layer gets its own wrapper; no caching happens here,
                // unlike the All property.
                List<SalesCategoryInfo> salesCategories = dal.GetAllSalesCategories();
                List<SalesCategory> all = new List<SalesCategory>();
                foreach(SalesCategoryInfo sci in salesCategories)
                    all.Add(new SalesCategory(sci));
                return all;
            }
            catch(Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "Product");
                throw new ApplicationException("Application error:Can't obtain the Costcentre info.");
            }
        }

        #endregion
        public override string ToString() {
            return this.Name;
        }
    }
}
namespace BELVANIA.Business {
    using System;
    using System.Collections.Generic;
    using BELVANIA.Data;

    /// <summary>
    /// Business view of one report row: its properties forward to the wrapped ReportInfo, static
    /// methods return report lists, and the report's parameters are loaded once on demand.
    /// </summary>
    [Serializable()]
    public class ReportItem {

        /// <summary>
        /// Starts empty and is replaced on the first read of Parameters; paramsIsUpdated records
        /// that this load has already happened.
        /// </summary>
        private  List<ReportParameter> _parameters = new List<ReportParameter>();
        private bool paramsIsUpdated = false;

        private ReportInfo report = null;

        public ReportItem() {
            this.report = new ReportInfo();
        }
        public ReportItem(ReportInfo report) {
            this.report = report;
            this.LoadStatus();
        }
        
        /// <summary>
        /// Default database name used unless a caller sets DataBase.
        /// </summary>
        private string _DataBase = "IntelliConsole";

        public string DataBase
        {
            get { return _DataBase; }
            set { _DataBase = value; }
        }

        public string Userid = string.Empty;
        
        public void LoadStatus() {
        }
        private ReportInfo getInfoObject() {
            return this.report;
        }
        
        #region  Property
        public int Id {
            get {
                return this.report.Id;
            }
            set {
                this.report.Id = value;
            }
        }
        
        public string Name {
            get {
                return this.report.Name;
            }
            set {
                this.report.Name = value;
            }
        }

        /// <summary>
        /// Space-separated role ids, e.g. '1 3 5', that GetAllByRole matches against the caller's
        /// roles.
        /// </summary>
        public string RoleID
        {
            get
            {
                return this.report.RoleID;
            }
            set
            {
                this.report.RoleID = value;
            }
        }
        
        public string Description {
            get {
                return this.report.Description;
            }
            set {
                this.report.Description = value;
            }
        }
        
        public string ReportFileName {
            get {
                return this.report.ReportFileName;
            }
            set {
                this.report.ReportFileName = value;
            }
        }
        
        public string Module {
            get {
                return this.report.Module;
            }
            set {
                this.report.Module = value;
            }
        }
        
        public int SortOrder {
            get {
                return this.report.SortOrder;
            }
            set {
                this.report.SortOrder = value;
            }
        }

        public int PanelID {
            get
            {
                return this.report.PanelID;
            }
            set
            {
                this.report.PanelID = value;
            }
        }
        #endregion 

        #region queryingg mehtod
        /// <summary>
        /// Shared data-access object used by every static query in this class.
        /// </summary>
        readonly static ReportDAL dal = new ReportDAL();
        readonly static ReportDAL dal1 = new ReportDAL();
        readonly static ReportDAL dal2 = new ReportDAL();
        readonly static ReportDAL dal3 = new ReportDAL();
        #endregion

        #region get report
        public static List<ReportItem> GetAllByRole(List<Role> Roles) {
            try {
                // All candidate reports are fetched once and filtered in memory against the given
                // roles.
                List<ReportInfo> ReportInfoList = dal.GetAllByRole();
                List<ReportItem> reports = new List<ReportItem>();
                string RoleID;
                foreach (ReportInfo report in ReportInfoList) {
                    // Spaces become commas and the text is wrapped in commas so each id is matched
                    // whole: '1 11' becomes ',1,11,', which contains ',11,' for role 11, while for
                    // role 2 nothing matches and a search for ',1,' would not hit the 1 inside 11.
                    RoleID = ","+report.RoleID.Replace(" ",",")+",";

                    foreach (Role role in Roles)
                    {
                        if (RoleID.IndexOf(string.Format(",{0},", role.Id)) >= 0)
                        {
                            reports.Add(new ReportItem(report));
                            // Stop at the first matching role, so a report shared by several of
                            // the user's roles is added only once.
                            break;
                        }
                    }
                }
            
                return reports;
            }
            catch (Exception ex) {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "Report");
                throw new ApplicationException("Application error:Can't obtain the report info.");
            }
        }

        public static List<ReportItem> GetAll() {
            try {
                // Every report is returned, with no role filtering.
                List<ReportInfo> ReportInfoList = dal.GetAll();
                List<ReportItem> reports = new List<ReportItem>();
                foreach (ReportInfo report in ReportInfoList) {
                    
                    reports.Add(new ReportItem(report));
                    
                }
                return reports;
            }
            catch (Exception ex) {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "Report");
                throw new ApplicationException("Application error:Can't obtain the report info.");
            }
        }

        public static void UpdateRoleID(int ReportID, string RoleID)
        {
            // Not wrapped in try/catch, so data-layer exceptions reach the caller unchanged rather
            // than as ApplicationException.
            dal.UpdateRoleID(ReportID, RoleID);
        }

        public static List<ReportItem> GetProductReports()
        {
            try
            {
                // Same wrapping and error handling as GetAll, over the list dal.GetAllP returns.
                List<ReportInfo> ReportInfoList = dal.GetAllP();
                List<ReportItem> reports = new List<ReportItem>();
                foreach (ReportInfo report in ReportInfoList)
                {

                    reports.Add(new ReportItem(report));

                }
                return reports;
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "Report");
                throw new ApplicationException("Application error:Can't obtain the report info.");
            }
        }

        public static List<ReportItem> GetHRReports()
        {
            try
            {
                // Same wrapping and error handling as GetAll, over the list dal.GetAllH returns.
                List<ReportInfo> ReportInfoList = dal.GetAllH();
                List<ReportItem> reports = new List<ReportItem>();
                foreach (ReportInfo report in ReportInfoList)
                {

                    reports.Add(new ReportItem(report));

                }
                return reports;
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "Report");
                throw new ApplicationException("Application error:Can't obtain the report info.");
            }
        }


        public static List<ReportItem> GetInventoryReports()
        {
            try
            {
                // Same wrapping and error handling as GetAll, over the list dal.GetAllI returns.
                List<ReportInfo> ReportInfoList = dal.GetAllI();
                List<ReportItem> reports = new List<ReportItem>();
                foreach (ReportInfo report in ReportInfoList)
                {

                    reports.Add(new ReportItem(report));

                }
                return reports;
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                Utility.WriteErrorLog(errInfo, "Report");
                throw new ApplicationException("Application error:Can't obtain the report info.");
            }
        }
        #endregion
        public List<ReportParameter> Parameters
        {
            get
            {
                // Parameters load only on the first read; later reads return the same list even if
                // the stored parameters change.
                if (!this.paramsIsUpdated)
                    this.getParameters();
                return this._parameters;
            }
        }

        private void getParameters()
        {
            // ReportParameter.Get receives this report, and the flag is set afterwards, so a
            // throwing load leaves the flag unset and the next read tries again.
            this._parameters = ReportParameter.Get(this);
            this.paramsIsUpdated = true;
        }
    }
}
namespace BELVANIA.Business.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once when the class is first used and wrapped by
        /// ApplicationSettingsBase.Synchronized, so reads and writes of settings through Default
        /// are synchronized across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
