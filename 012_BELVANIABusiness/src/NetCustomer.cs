/*
 * Wraps one NetCustomerDAO row and exposes its columns as properties that read and write straight
 * through to that DAO. Static lookups build a WHERE condition on the ID column, pass it to
 * NetCustomerDAO, and wrap each DAO that comes back. Insert and Update push the DAO's current
 * state back to storage. NewNetCustomer copies a web-service customer into a fresh instance, and
 * GenerateCustomer splits this record into a Customer with an attached CustomerAddress. Equality
 * and hashing use only ID.
 */
using System;
	using System.Collections.Generic;

	using BELVANIA.Data;

namespace BELVANIA.Business
{
	public class NetCustomer
	{
		#region Private variables.
		/// <summary>
		/// The DAO is the only storage for this object's data. Every model property dereferences
		/// it, so both constructors set it before any property can be read.
		/// </summary>
		private NetCustomerDAO _netCustomerDAO = null;
		#endregion
		
		#region Constructors.
		/// <summary>
		/// Gives new records an empty DAO. NewNetCustomer uses it for customers that are not stored
		/// yet.
		/// </summary>
		internal NetCustomer()
		{
			this._netCustomerDAO = new NetCustomerDAO();
		}
		
		/// <summary>
		/// Wraps a DAO that a lookup has already loaded, so the properties show the stored values
		/// at once.
		/// </summary>
		private NetCustomer(NetCustomerDAO netCustomerDAO)
		{
			this._netCustomerDAO = netCustomerDAO;
			
			this.loadStatus();
		}
		#endregion
		
		private void loadStatus()
		{
		
		}
		
		/// <summary>
        /// Gets all NetCustomer.
        /// </summary>
        public static List<NetCustomer> GetAll()
	    {
	        // The null condition is handed unchanged to NetCustomerDAO.GetNetCustomerDAOs through
	        // the shared get helper.
	        return get(null);
	    }
		/// <summary>
		/// Gets by ID columns.
		/// </summary><param name="iD"></param>
		/// <returns>NetCustomer object</returns>
		public static NetCustomer Get(Guid iD)
		{
		    // A Guid formats as plain hex with hyphens, so the quoted literal needs no escaping.
		    // The method returns null when no row matches.
		    return getOne(string.Format("[ID] = '{0}'", iD));
		
		}
		/// <summary>
		/// Deletes by ID columns.
		/// </summary>
		/// <param name="iD"></param>
		public void Delete(Guid iD)
		{
		    // Deletes by the iD argument, not by this instance's own ID.
		    delete(string.Format("[ID] = '{0}'", iD));
		
		}
		
		/// <summary>
		/// ToString.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Produces, for example, "NetCustomer ID:" followed by the hyphenated Guid.
			return "NetCustomer ID:" + getIdValue().ToString();
		}
		
		#region New methods.
		/// <summary>
		/// Only ID is set; the other fields keep the DAO defaults. Nothing is stored until Insert
		/// is called.
		/// </summary>
		public static NetCustomer NewNetCustomer(Guid id)
		{
			NetCustomer netCustomer = new NetCustomer();
			netCustomer.ID = id;
			return netCustomer;
		}
		
		/// <summary>
		/// Keeps the web-service customer's ID, so the local record and the remote customer share
		/// one key.
		/// </summary>
		public static NetCustomer NewNetCustomer(BELVANIA.Business.NetSale.Customer customer)
		{
			NetCustomer newcustomer = NewNetCustomer(customer.ID);
			newcustomer.FirstName = customer.FirstName;
			newcustomer.LastName = customer.LastName;
			newcustomer.Phone = customer.Phone;
			newcustomer.Email = customer.Email;
			newcustomer.Email2 = customer.Email2;
			newcustomer.Notes = customer.Notes;
			newcustomer.Address1 = customer.Address1;
			newcustomer.Address2 = customer.Address2;
			newcustomer.CreatedDatetime = customer.CreatedDatetime;
			return newcustomer;
		}
		#endregion
		
		internal Customer GenerateCustomer()
		{
			// The Customer gets this record's ID, so both objects refer to the same customer.
			Customer newcustomer = new Customer().NewCustomer(this.ID);
			
			// Notes are not carried over to the generated Customer.
			this.loadCustomerData(newcustomer);
			// The two address lines go into a separate CustomerAddress object rather than onto the
			// Customer.
			newcustomer.CustomerAddress = this.generateCustomerAddress();			
            return newcustomer;
		}
		
		/// <summary>
		/// Copies the name, phone, both emails and the creation time. Notes and the address lines
		/// are left out.
		/// </summary>
		private void loadCustomerData(Customer customer)
		{
			customer.FirstName = this.FirstName;
			customer.LastName = this.LastName;
			customer.Phone = this.Phone;
			customer.Email = this.Email;
			customer.Email2 = this.Email2;
			customer.CreatedDatetime = this.CreatedDatetime;
		}
		
		/// <summary>
		/// Only Address1 and Address2 are filled; every other address field keeps the default that
		/// NewCustomerAddress gives it.
		/// </summary>
		private CustomerAddress generateCustomerAddress()
		{
			CustomerAddress newcustomerAddress = new CustomerAddress().NewCustomerAddress();
			newcustomerAddress.Address1 = this.Address1;
			newcustomerAddress.Address2 = this.Address2;
			return newcustomerAddress;
		}
		
		#region Model properties.
		/// <summary>
		/// ID is the key used by lookups, deletes, Equals and GetHashCode.
		/// </summary>
		public System.Guid ID
		{
			get
			{
				return _netCustomerDAO.ID;
			}
			set
			{
				_netCustomerDAO.ID = value;
			}
		}
		
		public string FirstName
		{
			get
			{
				return _netCustomerDAO.FirstName;
			}
			set
			{
				_netCustomerDAO.FirstName = value;
			}
		}
		
		public string LastName
		{
			get
			{
				return _netCustomerDAO.LastName;
			}
			set
			{
				_netCustomerDAO.LastName = value;
			}
		}
		
		public string Phone
		{
			get
			{
				return _netCustomerDAO.Phone;
			}
			set
			{
				_netCustomerDAO.Phone = value;
			}
		}
		
		public string Email
		{
			get
			{
				return _netCustomerDAO.Email;
			}
			set
			{
				_netCustomerDAO.Email = value;
			}
		}
		
		public string Email2
		{
			get
			{
				return _netCustomerDAO.Email2;
			}
			set
			{
				_netCustomerDAO.Email2 = value;
			}
		}
		
		public string Notes
		{
			get
			{
				return _netCustomerDAO.Notes;
			}
			set
			{
				_netCustomerDAO.Notes = value;
			}
		}
		
		public string Address1
		{
			get
			{
				return _netCustomerDAO.Address1;
			}
			set
			{
				_netCustomerDAO.Address1 = value;
			}
		}
		
		public string Address2
		{
			get
			{
				return _netCustomerDAO.Address2;
			}
			set
			{
				_netCustomerDAO.Address2 = value;
			}
		}
		
		public DateTime CreatedDatetime
		{
			get
			{
				return _netCustomerDAO.CreatedDatetime;
			}
			set
			{
				_netCustomerDAO.CreatedDatetime = value;
			}
		}
		#endregion
		
		#region Override methods.
		/// <summary>
		/// Two instances with the same ID are equal even when their other fields differ. A null
		/// argument, or any object that is not a NetCustomer, gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is NetCustomer)
			{
				var objValue = this.getIdValue();
				return ((NetCustomer)obj).getIdValue().Equals(objValue);
			}
			else
				return false;
		}
		
		/// <summary>
		/// Hashes the same ID that Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			var value = this.getIdValue();
			
			return value.GetHashCode();
		}
		
		private object getIdValue()
		{
			return this.ID;
		}
		#endregion
		
		#region Static methods.
		/// <summary>
		/// Keeps the order in which the DAO list returns rows, wrapping each DAO with the loading
		/// constructor.
		/// </summary>
		private static List<NetCustomer> get(string condition)
		{
			List<NetCustomerDAO> netCustomerDAOs = NetCustomerDAO.GetNetCustomerDAOs(condition);
			
			List<NetCustomer> netCustomerList = new List<NetCustomer>();
			
			foreach (var netCustomerDAO in netCustomerDAOs)
            {
                netCustomerList.Add(new NetCustomer(netCustomerDAO));
            }

			return netCustomerList;
		}
		
		/// <summary>
		/// Works the same as get(condition) but also forwards a row count to the DAO query.
		/// </summary>
		private static List<NetCustomer> get(string condition, int count)
		{
			List<NetCustomerDAO> netCustomerDAOs = NetCustomerDAO.GetNetCustomerDAOs(condition, count);
			
			List<NetCustomer> netCustomerList = new List<NetCustomer>();
			
			foreach (var netCustomerDAO in netCustomerDAOs)
            {
                netCustomerList.Add(new NetCustomer(netCustomerDAO));
            }

			return netCustomerList;
		}
		
		/// <summary>
		/// Returns null instead of throwing when no row matches the condition.
		/// </summary>
		private static NetCustomer getOne(string condition)
		{
			NetCustomerDAO netCustomerDAO = NetCustomerDAO.GetNetCustomerDAO(condition);
			
			if (netCustomerDAO != null)
                return new NetCustomer(netCustomerDAO);
            else
                return null;
		}
		
		private static void delete(string condition)
		{
		    NetCustomerDAO.Delete(condition);
		}
		#endregion
		
		#region Instance methods.
		/// <summary>
		/// Deletes the stored row that has this instance's own ID.
		/// </summary>
		private void delete()
		{
		    delete(String.Format("[ID] = '{0}'", this._netCustomerDAO.ID));
		}
		
		private NetCustomer update()
		{
		    this._netCustomerDAO.Update();
		
			return this;
		}
		
		/// <summary>
		/// Checks first whether the ID already exists. If it does, the insert is skipped silently
		/// and nothing is overwritten.
		/// </summary>
		private NetCustomer insert()
		{
		    if (!NetCustomerDAO.IsExist(string.Format("[ID] = '{0}'", this.ID)))
		        this._netCustomerDAO.Insert();
			
			return this;
		}
		
		public void Insert()
		{
		    // insert() returns this same instance, so ID is written back unchanged.
		    this.ID = insert().ID;
		}
		

		/// <summary>
		/// Updates this NetCustomer.
        /// </summary>
		public void Update()
		{
		
		    // Writes the DAO's current field values with no existence check.
		    update();
		}
		#endregion
	}
}
