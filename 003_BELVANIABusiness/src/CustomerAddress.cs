/*
 * Wraps one CustomerAddressDAO and exposes its columns as properties, so every read and write goes
 * straight to that DAO and the wrapper keeps no other state. Lookups build a condition string of
 * the form [ID] = '<guid>', pass it to the query method of a fresh DAO and wrap each returned DAO
 * through the private constructor. Save and Save(TerminalNumber) stamp the timestamps, then try an
 * update and fall back to an insert. Insert and Update each go straight to a single operation.
 * Equality, hashing and ToString all use ID alone.
 */
namespace BELVANIA.Business
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using BELVANIA.Data;
    using System.Data.Common;
    #endregion

    [Serializable()]
    public class CustomerAddress
    {
        #region Fields

        /// <summary>
        /// This DAO is the object's only state, and every property getter and setter dereferences
        /// it, so it must be non-null before any property is touched. Both constructors assign it.
        /// </summary>
        private CustomerAddressDAO _customerAddressDAO = null;

        #endregion

        #region Construction

        public CustomerAddress()
        {
            // A fresh DAO starts with whatever defaults CustomerAddressDAO gives.
            // NewCustomerAddress is the path that assigns an ID and timestamps.
            _customerAddressDAO = new CustomerAddressDAO();
        }

        private CustomerAddress(CustomerAddressDAO customerAddressDAO)
        {
            // Keeps the DAO produced by a query rather than copying it, so setting a property on
            // the returned object changes that same DAO before it is saved.
            _customerAddressDAO = customerAddressDAO;
            loadStatus();
        }

        #endregion

        #region New Methods
        /// <summary>
        /// Builds and returns a separate object and leaves the instance it is called on unchanged,
        /// so any instance, even one returned by a query, can serve as the factory.
        /// </summary>
        public CustomerAddress NewCustomerAddress()
        {
            CustomerAddress customerAddress = new CustomerAddress();
            customerAddress.ID = Guid.NewGuid();
            // Both timestamps receive one DateTime.Now value, so a new object starts with
            // CreatedDatetime equal to UpdatedDatetime.
            customerAddress.CreatedDatetime = customerAddress.UpdatedDatetime = DateTime.Now;
            return customerAddress;
        }

        public CustomerAddress NewCustomerAddress(string address)
        {
            // Goes through the parameterless factory so the new object also gets a fresh Guid and
            // timestamps. Only Address1 is filled from the argument.
            CustomerAddress customerAddress = new CustomerAddress().NewCustomerAddress();
            customerAddress.Address1 = address;
            return customerAddress;
        }

        /// <summary>
        /// Get all customeraddresses from database.
        /// </summary>
        /// <returns>the customeraddress list. empty list if not found.</returns>
        public List<CustomerAddress> GetAll()
        {
            // A null condition is passed down. The result is a newly built list with one wrapper
            // for each DAO returned.
            return get(null);
        }

        public CustomerAddress Get(Guid iD, string TerminalNumber)
        {
            // The Guid is formatted with its default ToString, the hyphenated 36-character form,
            // and quoted inside the condition. Returns null when the DAO lookup returns null.
            return getOne(String.Format("[ID] = '{0}'", iD), TerminalNumber);
        }

        public CustomerAddress GetByBack(Guid iD, string TerminalNumber)
        {
            // Uses the same condition as Get, but through the DAO's ByBack lookup with the
            // terminal number.
            return getOneByBack(String.Format("[ID] = '{0}'", iD), TerminalNumber);
        }

        public CustomerAddress Get(Guid iD)
        {
            return getOne(String.Format("[ID] = '{0}'", iD));
        }
        #endregion

        #region Static Methods

        public void Delete()
        {
            // Deletes by the current ID using a new DAO. The bool result of delete is not passed
            // back to the caller.
            delete();
        }

        /// <summary>
        /// Save the customeraddress.
        /// </summary>
        /// <returns>true if save success.</returns>
        public bool Save()
        {
            // An object whose ID is Guid.Empty is reported as saved without any database call, so
            // true here does not mean a row exists.
            if (this.ID == Guid.Empty)
                return true;

            // The update timestamp is reset on every save; the creation timestamp is set only when
            // not yet assigned. The two separate DateTime.Now calls may differ slightly.
            if (this.CreatedDatetime == DateTime.MinValue)
                this.CreatedDatetime = DateTime.Now;
            this.UpdatedDatetime = DateTime.Now;
            // save tries Update first and inserts only when Update returns false.
            return save();
        }

        /// <summary>
        /// Save the customeraddress.
        /// </summary>
        /// <returns>true if save success.</returns>
        public bool Save(string TerminalNumber)
        {
            // Mirrors Save() but passes the terminal number to both the update attempt and the
            // insert attempt.
            if (this.ID == Guid.Empty)
                return true;

            if (this.CreatedDatetime == DateTime.MinValue)
                this.CreatedDatetime = DateTime.Now;
            this.UpdatedDatetime = DateTime.Now;
            return save(TerminalNumber);
        }

        /// <summary>
        /// Update the customeraddress.
        /// </summary>
        /// <returns>true if success.</returns>
        internal bool Update(string TerminalNumber)
        {
            // As with Save, an empty ID returns true without writing. CreatedDatetime is
            // kept when already set.
            if (this.ID == Guid.Empty)
                return true;

            if (this.CreatedDatetime == DateTime.MinValue)
                this.CreatedDatetime = DateTime.Now;
            this.UpdatedDatetime = DateTime.Now;
            // Unlike Save, a false result from the update is returned as is and no insert is
            // attempted.
            return update(TerminalNumber);
        }

        /// <summary>
        /// Insert the customeraddress
        /// </summary>
        /// <returns>true if insert success</returns>
        internal bool Insert()
        {
            // Insert overwrites both timestamps even when CreatedDatetime was already set, unlike
            // Save and Update.
            this.CreatedDatetime = DateTime.Now;
            this.UpdatedDatetime = DateTime.Now;
            return insert();
        }

        /// <summary>
        /// Insert the customeraddress
        /// </summary>
        /// <returns>true if insert success</returns>
        public bool Insert(string TerminalNumber)
        {
            this.CreatedDatetime = DateTime.Now;
            this.UpdatedDatetime = DateTime.Now;
            // This overload calls the DAO's Insert directly, with no empty-ID check and no
            // existence check.
            return insert(TerminalNumber);
        }
       #endregion

        #region Properties

        public Guid ID
        {
            get { return _customerAddressDAO.ID; }
            set { _customerAddressDAO.ID = value; }
        }

        public string Address1
        {
            get { return _customerAddressDAO.Address1; }
            set { _customerAddressDAO.Address1 = value; }
        }

        public string Address2
        {
            get { return _customerAddressDAO.Address2; }
            set { _customerAddressDAO.Address2 = value; }
        }

        public string City
        {
            get { return _customerAddressDAO.City; }
            set { _customerAddressDAO.City = value; }
        }

        public string ProvinceState
        {
            get { return _customerAddressDAO.ProvinceState; }
            set { _customerAddressDAO.ProvinceState = value; }
        }

        public string PostalCode
        {
            get { return _customerAddressDAO.PostalCode; }
            set { _customerAddressDAO.PostalCode = value; }
        }

        public string Addresstype
        {
            get { return _customerAddressDAO.Addresstype; }
            set { _customerAddressDAO.Addresstype = value; }
        }

        public string Notes
        {
            get { return _customerAddressDAO.Notes; }
            set { _customerAddressDAO.Notes = value; }
        }

        public string AddressPhone
        {
            get { return _customerAddressDAO.AddressPhone; }
            set { _customerAddressDAO.AddressPhone = value; }
        }

        public bool FlagIsActive
        {
            get { return _customerAddressDAO.FlagIsActive; }
            set { _customerAddressDAO.FlagIsActive = value; }
        }

        public int AddedByUserId
        {
            get { return _customerAddressDAO.AddedByUserId; }
            set { _customerAddressDAO.AddedByUserId = value; }
        }

        public int EditedByUserId
        {
            get { return _customerAddressDAO.EditedByUserId; }
            set { _customerAddressDAO.EditedByUserId = value; }
        }

        public DateTime CreatedDatetime
        {
            get { return _customerAddressDAO.CreatedDatetime; }
            set { _customerAddressDAO.CreatedDatetime = value; }
        }

        public DateTime UpdatedDatetime
        {
            get { return _customerAddressDAO.UpdatedDatetime; }
            set { _customerAddressDAO.UpdatedDatetime = value; }
        }

        public bool FlagSynchronize
        {
            get { return _customerAddressDAO.FlagSynchronize; }
            set { _customerAddressDAO.FlagSynchronize = value; }
        }

        #endregion

        /// <summary>
        /// Compares by ID only. Two objects with the same Guid are equal even if their other fields
        /// differ, and two objects that both still hold Guid.Empty are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CustomerAddress)
            {
                object ownId = this.getIdValue();
                // getIdValue boxes the Guid, and Equals on a boxed Guid compares the values, not
                // the references.
                return ( ((CustomerAddress)obj).getIdValue().Equals(ownId) );
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            object ownId = this.getIdValue();
            // The hash comes from the Guid, which keeps it consistent with Equals. Changing ID
            // after the object is in a hash-based collection changes its hash.
            return ownId.GetHashCode();
        }

        public override string ToString()
        {
            return "CustomerAddress ID:" + this.getIdValue().ToString();
        }

        #region private methods

        private void loadStatus()
        {
        }

        /// <summary>
        /// Returns ID boxed as object. Equals, GetHashCode and ToString all go through it.
        /// </summary>
        private object getIdValue()
        {
            return ID;
        }

        private List<CustomerAddress> get(string condition)
        {
            // A new DAO is used only to run the query. The DAOs it returns become the state of the
            // wrappers.
            List<CustomerAddressDAO> customerAddressDAOList = new CustomerAddressDAO().GetCustomerAddressDAOs(condition);
            List<CustomerAddress> customerAddressList = new List<CustomerAddress>();
            foreach (CustomerAddressDAO customerAddressDAO in customerAddressDAOList)
            {
                customerAddressList.Add(new CustomerAddress(customerAddressDAO));
            }
            return customerAddressList;
        }

        private List<CustomerAddress> get(string condition, int count)
        {
            // Same as get(condition), but also passes count on to the DAO query.
            List<CustomerAddressDAO> customerAddressDAOList = new CustomerAddressDAO().GetCustomerAddressDAOs(condition, count);
            List<CustomerAddress> customerAddressList = new List<CustomerAddress>();
            foreach (CustomerAddressDAO customerAddressDAO in customerAddressDAOList)
            {
                customerAddressList.Add(new CustomerAddress(customerAddressDAO));
            }
            return customerAddressList;
        }

        private CustomerAddress getOne(string condition)
        {
            CustomerAddressDAO customerAddressDAO = new CustomerAddressDAO().GetCustomerAddressDAO(condition);
            // A null from the DAO becomes a null result, and no empty wrapper is created.
            if (customerAddressDAO != null)
                return new CustomerAddress(customerAddressDAO);
            else
                return null;
        }

        private CustomerAddress getOne(string condition, string TerminalNumber)
        {
            CustomerAddressDAO customerAddressDAO = new CustomerAddressDAO().GetCustomerAddressDAO(condition, TerminalNumber);
            if (customerAddressDAO != null)
                return new CustomerAddress(customerAddressDAO);
            else
                return null;
        }

        private CustomerAddress getOneByBack(string condition, string TerminalNumber)
        {
            CustomerAddressDAO customerAddressDAO = new CustomerAddressDAO().GetCustomerAddressDAOByBack(condition, TerminalNumber);
            if (customerAddressDAO != null)
                return new CustomerAddress(customerAddressDAO);
            else
                return null;
        }

        private bool delete(string condition)
        {
            return new CustomerAddressDAO().Delete(condition);
        }

        private bool delete()
        {
            // Uses the ID stored in the DAO, which is the same value the ID property returns.
            return delete(String.Format("[ID] = '{0}'", _customerAddressDAO.ID));
        }

        private bool save()
        {
            // Update is attempted first. A false result leads to an insert, and the insert's
            // result becomes the return value. When Update returns true, no insert is made.
            if (!_customerAddressDAO.Update())
                return _customerAddressDAO.Insert();
            else
                return true;
        }

        private bool save(string TerminalNumber)
        {
            if (!_customerAddressDAO.Update(TerminalNumber))
                return _customerAddressDAO.Insert(TerminalNumber);
            else
                return true;
        }

        private bool update(string TerminalNumber)
        {
            return _customerAddressDAO.Update(TerminalNumber);
        }

        private bool insert()
        {
            // The existence check runs a separate query with a new DAO before inserting. When ID
            // is empty or the row already exists, the method returns true without writing, so true
            // does not confirm a new row.
            if (ID != Guid.Empty && !new CustomerAddressDAO().IsExist(String.Format("[ID] = '{0}'", ID)))
                return _customerAddressDAO.Insert();
            else
                return true;
        }

        private bool insert(string TerminalNumber)
        {
            // No checks are made here; the DAO's result is returned directly.
            return _customerAddressDAO.Insert(TerminalNumber);
        }

        #endregion
    }
}
