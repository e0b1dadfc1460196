/*
 * Wraps one CustomerDAO record. Nearly every property reads and writes straight through to that
 * record, so the record is the shared state and a Customer is a view over it plus a cached
 * CustomerAddress. Lookups build SQL-style condition strings, pass them to a fresh CustomerDAO
 * query and wrap each returned record through the private constructor. Writes run the other way:
 * Save picks Update or Insert by checking whether the ID already exists, and the address is
 * written first so its ID can be linked. SetCustomerDAO then copies the computed property values
 * back onto the record just before the row is written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using System.Data.SqlClient;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;


namespace BELVANIA.Business
{
    [Serializable()]
    public class Customer
    {
        /// <summary>
        /// The record every property delegates to; the private constructor replaces it when a
        /// Customer is built from query results.
        /// </summary>
        private BELVANIA.Data.CustomerDAO _customerDAO = null;
        /// <summary>
        /// Cached address. The CustomerAddress getter fills it lazily from AddressID, and AddressID
        /// falls back to its ID when the record has none.
        /// </summary>
        private CustomerAddress _customerAddress = null;

        /// <summary>
        /// Backing field for NonDeliveryCustomer, created on first access and kept for the life of
        /// this instance.
        /// </summary>
        private Customer _nonDeliveryCustomer;

        /// <summary>
        /// Starts a fresh unsaved customer with a new random ID, a default birth date of
        /// 1900-01-01, and creation and anniversary times of now. Nothing is stored until Save or
        /// Insert runs.
        /// </summary>
        public Customer()
        {
            _customerDAO = new BELVANIA.Data.CustomerDAO();
            _customerDAO.ID = Guid.NewGuid();
            DateOfBirth = new DateTime(1900, 1, 1);
            CreatedDatetime = DateTime.Now;
            DateAnniversay = DateTime.Now;
        }

        /// <summary>
        /// Used by the query helpers to wrap a record loaded from the data layer, keeping its
        /// stored ID and dates instead of the defaults set by the public constructor.
        /// </summary>
        private Customer(BELVANIA.Data.CustomerDAO customerDAO)
        {
            _customerDAO = customerDAO;
            loadStatus();
        }
        /// <summary>
        /// Ignores this instance's state and returns a new customer with the given ID. Its birth,
        /// creation and anniversary dates are all set to now, overriding the constructor's 1900
        /// default.
        /// </summary>
        public Customer NewCustomer(Guid id)
        {
            Customer ctom = new Customer() { ID = id, DateOfBirth = DateTime.Now, CreatedDatetime = DateTime.Now, DateAnniversay = DateTime.Now };
            return ctom;
        }

        #region 属性
        /// <summary>
        /// The customer's identity: Equals, GetHashCode and every ID-based condition string below
        /// use it.
        /// </summary>
        public Guid ID
        {
            get { return _customerDAO.ID; }
            set
            {
                _customerDAO.ID = value;
            }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public String FirstName
        {
            get { return _customerDAO.FirstName; }
            set
            {
                _customerDAO.FirstName = value;
            }
        }
        public String LastName
        {
            get { return _customerDAO.LastName; }
            set { _customerDAO.LastName = value; }
        }

        public String WxID
        {
            get { return _customerDAO.WxID; }
            set { _customerDAO.WxID = value; }
        }
        /// <summary>
        /// 身份证
        /// </summary>
        public String IDCard
        {
            get { return _customerDAO.IDCard; }
            set { _customerDAO.IDCard = value; }
        }

        /// <summary>
        /// Falls back to the stored Mobile when the stored Phone is empty, so a customer with only
        /// a mobile number still shows one here; the setter writes only to Phone.
        /// </summary>
        public String Phone
        {
            get
            {
                string phone = _customerDAO.Phone;
                if (phone.Length < 1)
                    phone = _customerDAO.Mobile;
                return phone;
            }
            set
            {
                _customerDAO.Phone = value;
            }
        }
        /// <summary>
        /// Mirror of Phone: returns the stored Phone when Mobile is empty. With Phone "" and Mobile
        /// "13900000000", both getters return "13900000000".
        /// </summary>
        public String Mobile
        {
            get
            {
                string phone = _customerDAO.Mobile;
                if (phone.Length < 1)
                    phone = _customerDAO.Phone;
                return phone;
            }

            set { _customerDAO.Mobile = value; }
        }

        public String Email
        {
            get { return _customerDAO.Email; }
            set { _customerDAO.Email = value; }
        }

        public String Email2
        {
            get { return _customerDAO.Email2; }
            set { _customerDAO.Email2 = value; }
        }

        public String Password
        {
            get { return _customerDAO.Password; }
            set { _customerDAO.Password = value; }
        }

        /// <summary>
        /// 如果客户没有地址，则为guid.empty
        /// </summary>
        public Guid AddressID
        {
            // Prefers the record's own AddressID. When that is Guid.Empty it reports the cached
            // address's ID instead, so an address attached through CustomerAddress counts as
            // linked before the record is written. It returns Guid.Empty only when neither is set.
            get
            {

                if (_customerDAO.AddressID != default(Guid))
                {
                    return _customerDAO.AddressID;
                }
                else if (_customerAddress != null)
                {
                    return _customerAddress.ID;
                }
                return _customerDAO.AddressID;
            }
            set { _customerDAO.AddressID = value; }
        }

        public DateTime DateOfBirth
        {
            get { return _customerDAO.DateOfBirth; }
            set { _customerDAO.DateOfBirth = value; }
        }

        public DateTime DateAnniversay
        {
            get { return _customerDAO.DateAnniversay; }
            set { _customerDAO.DateAnniversay = value; }
        }
        public String Notes
        {
            get { return _customerDAO.Notes; }
            set { _customerDAO.Notes = value; }
        }

        public Boolean FlagIsActive
        {
            get { return _customerDAO.FlagIsActive; }
            set { _customerDAO.FlagIsActive = value; }
        }

        public Boolean FlagBeDeleted
        {
            get { return _customerDAO.FlagBeDeleted; }
            set { _customerDAO.FlagBeDeleted = value; }
        }

        public Int32 AddedByUserId
        {
            get { return _customerDAO.AddedByUserId; }
            set { _customerDAO.AddedByUserId = value; }
        }

        public Int32 EditedByUserId
        {
            get { return _customerDAO.EditedByUserId; }
            set { _customerDAO.EditedByUserId = value; }
        }

        public String SexName
        {
            get
            {
                // Turns the Sex code into a bracketed display label; 0 and any value other than 1
                // or 2 give an empty string.
                switch (_customerDAO.Sex)
                {
                    case 1: return "(男)";
                    case 2: return "(女)";
                    default: return "";
                }
            }
        }

        public String SexNick
        {
            get
            {
                // Same mapping as SexName, without the brackets.
                switch (_customerDAO.Sex)
                {
                    case 1: return "男";
                    case 2: return "女";
                    default: return "";
                }
            }
        }
        /// <summary>
        /// 性别 0未知 1男，2女
        /// </summary>
        public Int32 Sex
        {
            get { return _customerDAO.Sex; }
            set { _customerDAO.Sex = value; }
        }

        /// <summary>
        /// 会员等级
        /// </summary>
        public Int32 MembershipLevel
        {
            get { return _customerDAO.MembershipLevel; }
            set { _customerDAO.MembershipLevel = value; }
        }

        public DateTime CreatedDatetime
        {
            get { return _customerDAO.CreatedDatetime; }
            set { _customerDAO.CreatedDatetime = value; }
        }
        public bool FlagSynchronize
        {
            get { return _customerDAO.FlagSynchronize; }
            set { _customerDAO.FlagSynchronize = value; }
        }
        /// <summary>
        /// 账户限额
        /// </summary>
        public decimal OnAccountLimit
        {
            get
            {
                return _customerDAO.OnAccountLimit;
            }
            set
            {
                _customerDAO.OnAccountLimit = value;
            }
        }
        /// <summary>
        /// 账户可用金额
        /// </summary>
        public decimal OnAccountAmount
        {
            get
            {
                return _customerDAO.OnAccountAmount;
            }
            set
            {
                _customerDAO.OnAccountAmount = value;
            }
        }

        public string CardNumber
        {
            set { _customerDAO.CardNumber = value; }
            get { return _customerDAO.CardNumber; }
        }

        public string PinYin
        {
            set { _customerDAO.PinYin = value; }
            get { return _customerDAO.PinYin; }
        }


        public string StoreCode
        {
            set { _customerDAO.StoreCode = value; }
            get { return _customerDAO.StoreCode; }
        }

        public List<Car> Cars
        {
            set { _customerDAO.Cars = value; }
            get { return _customerDAO.Cars; }
        }

        public List<Preference> Preferences
        {
            set { _customerDAO.Preferences = value; }
            get { return _customerDAO.Preferences; }
        }

        public bool FlagCalcBackDiscount
        {
            get { return _customerDAO.FlagCalcBackDiscount; }
            set { _customerDAO.FlagCalcBackDiscount = value; }
        }

        #endregion
        /// <summary>
        /// Two customers are equal when their IDs are equal, whatever their other fields. So every
        /// customer with ID Guid.Empty equals every other, which FuzzySearch relies on to drop
        /// NonDeliveryCustomer.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Customer)
            {
                object id = getIdValue();
                return ((Customer)obj).getIdValue().Equals(id);
            }

            return false;
        }

        /// <summary>
        /// Hashes only the ID, so hash-based collections agree with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return getIdValue().GetHashCode();
        }
        private object getIdValue()
        {
            return ID;
        }
        /// <summary>
        /// Copies each writable public property of CustomerDAO from the Customer property of the
        /// same name, read through this instance's getters, back onto the wrapped record. Because
        /// some getters compute values, this changes what is stored: an empty Phone is written as
        /// the Mobile value, and an empty AddressID is replaced by the cached address's ID. update
        /// and insert call it right before writing.
        /// </summary>
        private void SetCustomerDAO()
        {
            Type type = typeof(Customer);
            Object obj = Activator.CreateInstance(type);
            Type type2 = typeof(BELVANIA.Data.CustomerDAO);
            Object obj2 = Activator.CreateInstance(type2);

            PropertyInfo[] propertyInfos = obj2.GetType().GetProperties(
                             BindingFlags.Public | BindingFlags.Instance);

            if (propertyInfos != null)
            {
                foreach (PropertyInfo info in propertyInfos)
                {
                    // A record property with no matching Customer property makes GetProperty
                    // return null, and the resulting exception is swallowed, as is any failure
                    // from a getter or setter. The copy then moves on to the next property.
                    if (info.CanWrite)
                    {
                        try
                        {
                            Object o = obj.GetType().GetProperty(info.Name).GetValue(this, null);
                            info.SetValue(_customerDAO, o, null);
                        }
                        catch { }
                    }
                }
            }
            _customerDAO.Cars = this.Cars;
            _customerDAO.Preferences = this.Preferences;
        }


        /// <summary>
        /// 获得其他的信息。如折扣等
        /// 
        /// </summary>
        public void GetOtherInfo()
        {

            // Hands this customer's own record and the console terminal number to a fresh
            // CustomerDAO, which loads the extra details named in the summary.
            CustomerDAO cdal = new CustomerDAO();

            cdal.GetOtherInfo(_customerDAO, BELVANIA.ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
        }

        /// <summary>
        /// Same pattern: this customer's record and the console terminal number go to a fresh
        /// CustomerDAO, which returns the discount ID.
        /// </summary>
        public int GetDiscountID()
        {
            CustomerDAO cdal = new CustomerDAO();
            return cdal.GetDiscountID(_customerDAO, BELVANIA.ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
        }


        /// <summary>
        /// Runs the condition through the data layer for the given terminal and wraps every
        /// returned record in a Customer; an empty result gives an empty list.
        /// </summary>
        private List<Customer> get(string condition, string TerminalNumber)
        {
            List<BELVANIA.Data.CustomerDAO> customerDAOs = (new BELVANIA.Data.CustomerDAO()).GetCustomerDAOs(condition, TerminalNumber);
            List<Customer> customers = new List<Customer>();
            foreach (BELVANIA.Data.CustomerDAO customerDAO in customerDAOs)
            {
                customers.Add(new Customer(customerDAO));
            }
            return customers;
        }

        /// <summary>
        /// Same as get with a terminal number, but calls the DAO's Top30 query.
        /// </summary>
        private List<Customer> getTop30(string condition, string TerminalNumber)
        {
            List<BELVANIA.Data.CustomerDAO> customerDAOs = (new BELVANIA.Data.CustomerDAO()).GetCustomerDAOsTop30(condition, TerminalNumber);
            List<Customer> customers = new List<Customer>();
            foreach (BELVANIA.Data.CustomerDAO customerDAO in customerDAOs)
            {
                customers.Add(new Customer(customerDAO));
            }
            return customers;
        }
        /// <summary>
        /// Variant with no terminal number; GetAll() and the fuzzy searches go through it.
        /// </summary>
        private List<Customer> get(string condition)
        {
            List<BELVANIA.Data.CustomerDAO> customerDAOs = (new BELVANIA.Data.CustomerDAO()).GetCustomerDAOs(condition);
            List<Customer> customers = new List<Customer>();
            foreach (BELVANIA.Data.CustomerDAO customerDAO in customerDAOs)
            {
                customers.Add(new Customer(customerDAO));
            }
            return customers;
        }
        /// <summary>
        /// Returns null rather than a Customer when the data layer finds no record.
        /// </summary>
        private Customer getOne(string condition, string TerminalNumber)
        {
            BELVANIA.Data.CustomerDAO customerDAO = (new BELVANIA.Data.CustomerDAO()).GetCustomerDAO(condition, TerminalNumber);
            if (customerDAO != null)
                return new Customer(customerDAO);
            else
                return null;
        }
        /// <summary>
        /// Same as getOne, but through the DAO's ByBack query.
        /// </summary>
        private Customer getOneByBack(string condition, string TerminalNumber)
        {
            BELVANIA.Data.CustomerDAO customerDAO = (new BELVANIA.Data.CustomerDAO()).GetCustomerDAOByBack(condition, TerminalNumber);
            if (customerDAO != null)
                return new Customer(customerDAO);
            else
                return null;
        }
        private List<Customer> get(string condition, int count)
        {
            List<BELVANIA.Data.CustomerDAO> customerDAOs = (new BELVANIA.Data.CustomerDAO()).GetCustomerDAOs(condition, count);
            List<Customer> customers = new List<Customer>();
            foreach (BELVANIA.Data.CustomerDAO customerDAO in customerDAOs)
            {
                customers.Add(new Customer(customerDAO));
            }
            return customers;
        }
        private Customer getOne(string condition)
        {
            BELVANIA.Data.CustomerDAO customerDAO1 =
                (new BELVANIA.Data.CustomerDAO()).GetCustomerDAO(condition);
            if (customerDAO1 != null)
                return new Customer(customerDAO1);
            else
                return null;
        }
        private void delete(string condition)
        {
            (new BELVANIA.Data.CustomerDAO()).Delete(condition);
        }

        /// <summary>
        /// Deletes only this customer's row, matched by ID; the public Delete removes the address
        /// row.
        /// </summary>
        private void delete()
        {
            delete(string.Format("[ID] = '{0}'", ID));
        }

        /// <summary>
        /// Moves computed values into the record before writing, then returns this so callers can
        /// chain calls.
        /// </summary>
        private Customer update()
        {
            SetCustomerDAO();
            _customerDAO.Update();
            return this;
        }

        private Customer update(string TerminalNumber)
        {
            SetCustomerDAO();
            _customerDAO.Update(TerminalNumber);
            return this;
        }

        /// <summary>
        /// Inserts only when no row with this ID exists yet, so calling it twice creates no
        /// duplicate; the terminal-number overload below makes no such check.
        /// </summary>
        private Customer insert()
        {
            SetCustomerDAO();
            if (!new CustomerDAO().IsExist(string.Format("[ID] = '{0}'", ID)))
                _customerDAO.Insert();
            return this;
        }
        private Customer insert(string TerminalNumber)
        {
            SetCustomerDAO();
            _customerDAO.Insert(TerminalNumber);
            return this;
        }

        /// <summary>
        /// Runs the DAO's level calculation; nothing from this customer is passed, so the result
        /// does not depend on which instance calls it.
        /// </summary>
        public void CalcCustomerLevel()
        {
            CustomerDAO customerDAO = new CustomerDAO();
            customerDAO.CalcCustomerLevel();
        }

        private void loadStatus()
        {
        }

        #region add new record

        /// <summary>
        ///  新建客户
        /// </summary>
        public Customer NewCustomer(string phone, string firstName, string lastName,
            string address)
        {
            // Builds an unsaved customer with a fresh ID; nothing is stored until Save or Insert
            // is called.
            Customer ctm = NewCustomer(Guid.NewGuid());

            // A phone string longer than 7 characters that starts with "1" goes to Mobile,
            // anything else to Phone. For example "12345678" (8 characters) becomes Mobile, while
            // "1234567" (7 characters) becomes Phone.
            if (phone.Length > 7 && phone.StartsWith("1"))
            {
                ctm.Mobile = phone;

            }
            else
            {
                ctm.Phone = phone;
            }

            ctm.FirstName = firstName;
            ctm.LastName = lastName;
            ctm.DateAnniversay = DateTime.Now;
            ctm.DateOfBirth = DateTime.Now;
            // The CustomerAddress setter also sets AddressID to the new address's ID.
            ctm.CustomerAddress = new CustomerAddress().NewCustomerAddress(address);
            return ctm;
        }

        #endregion
        #region Get objects

        /// <summary>
        /// 获得全部的Customer
        /// </summary>
        public List<Customer> GetAll(string Cont, string TerminalNumber)
        {
            return get(Cont, TerminalNumber);
        }
        /// <summary>
        /// 获得全部的Customer
        /// </summary>
        public List<Customer> GetAll(string TerminalNumber)
        {
            return get(null, TerminalNumber);
        }

        /// <summary>
        /// 获得全部的Customer， Top 30
        /// </summary>
        public List<Customer> GetTop30(string Cont, string TerminalNumber)
        {
            return getTop30(Cont, TerminalNumber);
        }
        /// <summary>
        /// 获得全部的Customer， Top 30
        /// </summary>
        public List<Customer> GetTop30(string TerminalNumber)
        {
            return getTop30(null, TerminalNumber);
        }

        public List<Customer> GetAll()
        {
            return get(null);
        }


        public Customer Get(Guid iD)
        {
            // A Guid formats as hex digits and hyphens only, so it can go into the quoted
            // condition without escaping.
            string condition = string.Format("[ID] = '{0}'", iD);
            return getOne(condition);
        }
        public Customer GetByBack(Guid iD, string TerminalNumber)
        {
            string condition = string.Format("[ID] = '{0}'", iD);
            return getOneByBack(condition, TerminalNumber);
        }
        public Customer Get(Guid iD, string TerminalNumber)
        {
            string condition = string.Format("[ID] = '{0}'", iD);
            return getOne(condition, TerminalNumber);
        }
        public Customer GetByWxID(string WxID, string TerminalNumber)
        {
            // A null WxID searches for an empty string, and single quotes are doubled so the value
            // stays inside the SQL string literal.
            string condition = string.Format("[WxID] = '{0}'", (WxID ?? string.Empty).Replace("'", "''"));
            return getOne(condition, TerminalNumber);
        }
        /// <summary>
        /// Loads the customer, then its address. If no customer is found, reading AddressID from
        /// null throws; that is logged and null is returned. If only the address load fails, the
        /// customer is returned with no cached address.
        /// </summary>
        public Customer GetWithDetail(Guid id, string TerminalNumber)
        {
            Customer ctm = null;
            try
            {
                ctm = Get(id, TerminalNumber);
                ctm._customerAddress = new CustomerAddress().Get(ctm.AddressID, TerminalNumber);
            }
            catch (Exception Exc)
            { Utility.WriteErrorLog(Exc.Message, "Customer:GetWithDetail"); }

            return ctm;
        }

        /// <summary>
        /// Same flow through the ByBack queries; errors are logged under the GetWithDetail tag.
        /// </summary>
        public Customer GetWithDetailByBack(Guid id, string TerminalNumber)
        {
            Customer ctm = null;
            try
            {
                ctm = GetByBack(id, TerminalNumber);
                ctm._customerAddress = new CustomerAddress().GetByBack(ctm.AddressID, TerminalNumber);
            }
            catch (Exception Exc)
            { Utility.WriteErrorLog(Exc.Message, "Customer:GetWithDetail"); }

            return ctm;
        }

        /// <summary>
        /// Same flow without a terminal number.
        /// </summary>
        public Customer GetWithDetail(Guid id)
        {
            Customer ctm = null;
            try
            {
                ctm = Get(id);
                ctm._customerAddress = new BELVANIA.Business.CustomerAddress().Get(ctm.AddressID);
            }
            catch (Exception Exc)
            {
                Utility.WriteErrorLog(Exc.Message, "Customer:GetWithDetail");
            }
            return ctm;
        }

        #endregion

        #region update and delete
        /// <summary>
        /// Deletes the address first, reading it through the CustomerAddress getter, which may load
        /// it from AddressID. It then deletes the customer row by ID.
        /// </summary>
        public void Delete()
        {
            if (this.CustomerAddress != null)
                this.CustomerAddress.Delete();
            delete();
        }
        #endregion

        #region Search Objects
        /// <summary>
        /// 通过姓来搜索，
        /// </summary>
        public List<Customer> FuzzySearchByFirstName(string firstNameString)
        {
            // Quotes are doubled so the input stays inside the SQL literal, and both sides are
            // lowercased so the match ignores case; results are ordered by Phone.
            firstNameString = firstNameString.Replace("'", "''");
            string condition = string.Format(" lower([FirstName]) like '%{0}%' order by [Phone]", firstNameString.ToLower());
            return get(condition);
        }
        public List<Customer> FuzzySearchByLastName(string lastNameString)
        {
            lastNameString = lastNameString.Replace("'", "''");
            string condition = string.Format(" lower([LastName]) like '%{0}%'order by [Phone]", lastNameString.ToLower());
            return get(condition);
        }
        /// <summary>
        /// Matches only the Phone column, not Mobile.
        /// </summary>
        public List<Customer> FuzzySearchByPhone(string phoneString)
        {
            phoneString = phoneString.Replace("'", "''");
            string condition = string.Format(" lower([Phone]) like '%{0}%'order by [Phone]", phoneString.ToLower());
            return get(condition);
        }

        /// <param name="firstNameString">相当于姓</param>
        /// <param name="lastNameString">相当于名</param>
        public List<Customer> FuzzySearch(string firstNameString, string lastNameString, string phoneString)
        {
            // Builds one LIKE clause for each non-empty argument and joins them with AND, so every
            // given term must match. The loop walks the list backwards, so with all three given
            // the condition reads phone AND last name AND first name. With every argument empty,
            // the condition is an empty string.
            string fns = "", lns = "", ps = "", fin = "";

            if (!string.IsNullOrEmpty(firstNameString))
            {
                firstNameString = firstNameString.Replace("'", "''");
                fns = string.Format(" lower([FirstName]) like '%{0}%'", firstNameString.ToLower());
            }

            if (!string.IsNullOrEmpty(lastNameString))
            {
                lastNameString = lastNameString.Replace("'", "''");
                lns = string.Format(" lower([LastName]) like '%{0}%'"
                    , lastNameString.ToLower());
            }

            if (!string.IsNullOrEmpty(phoneString))
            {
                phoneString = phoneString.Replace("'", "''");
                ps = string.Format(" lower([Phone]) like '%{0}%'", phoneString.ToLower());
            }

            List<string> list = new List<string>();

            if (fns != "")
                list.Add(fns);

            if (lns != "")
                list.Add(lns);

            if (ps != "")
                list.Add(ps);

            for (int j = list.Count - 1; j >= 0; j--)
            {
                fin += list[j];
                if (j > 0)
                    fin += " and ";
            }
            List<Customer> lctm = get(fin);
            // Removes any result whose ID is Guid.Empty, since Equals compares IDs only and the
            // placeholder has that ID.
            lctm.Remove(new Customer().NonDeliveryCustomer);
            return lctm;
        }

        #endregion

        #region Insert Update


        /// <summary>
        /// Writes the address first when its Address1 has text. A new address (AddressID still
        /// empty) is inserted and its ID linked to this customer; otherwise the address is saved.
        /// CreatedDatetime is then reset to now, overwriting any earlier value, and the customer
        /// row is inserted only if its ID is not yet present.
        /// </summary>
        public Customer Insert()
        {
            if (_customerAddress != null)
            {
                if (_customerAddress.Address1.Length > 0)
                {
                    // Because AddressID falls back to the cached address's ID, this is empty only
                    // when both the record and the address have Guid.Empty.
                    if (AddressID == Guid.Empty)
                    {
                        _customerAddress.Insert();
                        AddressID = _customerAddress.ID;
                    }
                    else
                    {
                        _customerAddress.Save();
                    }
                }
            }
            CreatedDatetime = DateTime.Now;
            insert();
            return this;
        }
        /// <summary>
        /// In this variant the address is written only when Address1 is longer than 3 characters.
        /// It is marked for synchronization and always inserted rather than saved, and
        /// CreatedDatetime is left unchanged.
        /// </summary>
        public Customer Insert(string TerminalNumber)
        {
            if (CustomerAddress != null && CustomerAddress.Address1.Length > 3)
            {
                CustomerAddress.FlagSynchronize = true;
                CustomerAddress.Insert(TerminalNumber);
                AddressID = CustomerAddress.ID;
            }
            insert(TerminalNumber);
            return this;
        }
        /// <summary>
        /// Writes an address only if it already has an ID; an address with an empty ID is not
        /// written at all. A false result from Save is followed by an Insert of the address.
        /// </summary>
        public Customer Update()
        {
            if (CustomerAddress != null && CustomerAddress.ID != Guid.Empty)
                //只有在地址ID  不为空的情况
            {
                if (!CustomerAddress.Save())
                {
                    CustomerAddress.Insert();
                }
            }
            return update();
        }
        /// <summary>
        /// Terminal variant: it also requires Address1 to be longer than 1 character, and tries
        /// Update before falling back to Insert.
        /// </summary>
        public Customer Update(string TerminalNumber)
        {
            if (CustomerAddress != null && CustomerAddress.ID != Guid.Empty && CustomerAddress.Address1.Length > 1)
            //只有在地址ID  不为空的情况
            {
                if (!CustomerAddress.Update(TerminalNumber))
                {
                    CustomerAddress.Insert(TerminalNumber);
                }
            }
            return update(TerminalNumber);
        }

        /// <summary>
        /// Updates when a row with this ID exists and inserts otherwise. A customer whose ID is
        /// Guid.Empty is not written, and null is returned.
        /// </summary>
        public Customer Save()
        {
            if (ID != Guid.Empty)
            {
                if (new BELVANIA.Data.CustomerDAO().IsExist(string.Format
                ("[ID]='{0}'", ID)))
                {
                    return Update();
                }
                else
                {
                    return Insert();
                }
            }
            return null;
        }
        /// <summary>
        /// Set by Save(TerminalNumber): true after it took the insert path, false otherwise. The
        /// Save without a terminal number does not touch it.
        /// </summary>
        public bool IsNew { set; get; }
        public Customer Save(string TerminalNumber)
        {
            IsNew = false;
            if (ID != Guid.Empty)
            {

                // Taken from the pool for this terminal under the "savecustomer" name and used
                // only for the existence check.
                SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(TerminalNumber, "savecustomer");

                if (new BELVANIA.Data.CustomerDAO().IsExistAll(string.Format
                ("[ID]='{0}'", ID), conn))
                {
                    return Update(TerminalNumber);
                }
                else
                {
                    IsNew = true;
                    return Insert(TerminalNumber);
                }
            }
            return null;
        }

        /// <summary>
        /// Searches both numbers, Mobile first. Because each getter falls back to the other, an
        /// empty field just repeats the other number.
        /// </summary>
        public string GetMobile()
        {
            return GetMobile(Mobile + " " + Phone);
        }
        /// <summary>
        /// Splits on spaces and commas and returns the first token made of "1", then one or more
        /// digits from 3 to 8, then exactly nine digits. "13912345678" matches; "12345678901" does
        /// not, because its second digit is 2. Returns an empty string when no token matches.
        /// </summary>
        public string GetMobile(string phone)
        {
            string m = string.Empty;

            string[] ms = phone.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string ss in ms)
            {
                if (Regex.IsMatch(ss, "^[1][3-8]+\\d{9}$"))
                {
                    m = ss;
                    break;
                }
            }
            return m;
        }
        /// <summary>
        /// Rebuilds the string as space-separated tokens with repeats removed, keeping first-seen
        /// order and a trailing space: "111 222,111" gives "111 222 ". The check is a substring
        /// test on the result so far, so a token found inside an earlier one, such as "22" after
        /// "222", is also dropped.
        /// </summary>
        public string GetPhone(string phone)
        {
            string mp = phone;
            string[] ms = mp.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            string tmp = string.Empty;
            foreach (string ss in ms)
            {
                if (tmp.IndexOf(ss) < 0)
                {
                    tmp += ss + " ";
                }
            }
            return tmp;
        }

        #endregion 
        #region 构造属性
        /// <summary>
        /// Placeholder customer with ID Guid.Empty and a fixed first name, built on first access
        /// and reused by this instance.
        /// </summary>
        public Customer NonDeliveryCustomer
        {
            get
            {
                if (_nonDeliveryCustomer == null)
                {
                    _nonDeliveryCustomer = new Customer();
                    _nonDeliveryCustomer.ID = Guid.Empty;
                    _nonDeliveryCustomer.FirstName = "会员"; //会员
                    _nonDeliveryCustomer.LastName = "";
                }
                return _nonDeliveryCustomer;
            }
        }
        #endregion
        /// <summary>
        /// Full name followed by the mobile number in brackets; Mobile falls back to Phone when it
        /// is empty.
        /// </summary>
        public override string ToString()
        {
            return FullName + string.Format(" [{0}]", Mobile);
        }
        public string FullName
        {
            get
            {
                // First and last name are joined with no separator, then trimmed.
                return string.Format("{0}{1}", FirstName, LastName).Trim();
            }
        }

        /// <summary>
        /// The setter also overwrites AddressID with the address's ID, or Guid.Empty for null. The
        /// getter loads the address with the console terminal number when nothing usable is cached
        /// and AddressID is set; otherwise it returns the cache, which may be null.
        /// </summary>
        public CustomerAddress CustomerAddress
        {
            set
            {
                _customerAddress = value;
                this.AddressID = value == null ? Guid.Empty : value.ID;
            }
            get
            {
                if ((_customerAddress == null ||
                    _customerAddress.ID == Guid.Empty) && AddressID != Guid.Empty)
                    _customerAddress = new Business.CustomerAddress().Get(AddressID, BELVANIA.ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                return _customerAddress;
            }
        }

        public string Address
        {
            get
            {
                // Empty string when the customer has no address; reading it may trigger the lazy
                // address load.
                return this.CustomerAddress == null ? "" : this.CustomerAddress.Address1;
            }
        }

        /// <summary>
        /// Acts only when FlagSynchronize is false: it sets the flag and writes the customer
        /// through update. Any failure is swallowed, leaving the flag set in memory.
        /// </summary>
        public void Synchronize(string connString)
        {
            if (FlagSynchronize)
            {
            }
            else
            {
                try
                {
                    FlagSynchronize = true;
                    update();
                }
                catch (Exception) { }
            }

        }
    }
}
