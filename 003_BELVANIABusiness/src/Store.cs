using System;
using System.Data.SqlClient ;
using System.Collections.Generic;

using BELVANIA.Data ;
using BELVANIA.Business ;

namespace BELVANIA.Business
{
	/// <summary> 
	/// Business object for a store.
	/// </summary>
	[Serializable]
	public class Store
	{
		#region Fields
		/// <summary>
		/// Holds the row, and each property below maps straight onto it.
		/// </summary>
		private	StoreDAO _storeDAO = null ;
		#endregion

		#region Constructor
		public Store()
		{
			_storeDAO = new StoreDAO() ;
		}

		/// <summary>
		/// Wraps a row already read from the database. Only the query helpers below use it.
		/// </summary>
		private Store(StoreDAO storeDAO)
		{
			_storeDAO = storeDAO ;
			loadStatus() ;
		}
		/// <summary>
		/// Returns a fresh empty store and leaves the instance it is called on as it is.
		/// </summary>
		public Store NewStore()
		{
			Store store = new Store();
			return store;
		}
		#endregion

		#region Properites
		public int Id
		{
			get {return _storeDAO.StoreID ;}
			set {_storeDAO.StoreID = value ;}
		}

	
		public string StoreCode
		{
			// The code is trimmed both when set and when read, so surrounding spaces never reach
			// callers.
			get { return _storeDAO.StoreCode.Trim() ;}
			set { _storeDAO.StoreCode = value.Trim() ;}
		}

		public string StorePassword
		{
			get { return _storeDAO.StorePassword ;}
			set { _storeDAO.StorePassword = value ;}
		}

		public string StoreName
		{
			get { return _storeDAO.StoreName ;}
			set { _storeDAO.StoreName = value ;}
		}


		public DateTime OpenDate
		{
			get {return _storeDAO.OpenDate ;}
			set {_storeDAO.OpenDate = value ;}
		}

		public string Address
		{
			get { return _storeDAO.Address ;}
			set { _storeDAO.Address = value ;}
		}

		public string Address2
		{
			get { return _storeDAO.Address2 ;}
			set { _storeDAO.Address2 = value ;}
		}

        public string PayProductName
        {
            get { return _storeDAO.PayProductName; }
            set { _storeDAO.PayProductName = value; }
        }

		public string WifiName
		{
			get { return _storeDAO.WifiName ;}
			set { _storeDAO.WifiName = value ;}
		}

		public string WifiPass
		{
			get { return _storeDAO.WifiPass ;}
			set { _storeDAO.WifiPass = value ;}
		}

		public string City
		{
			get { return _storeDAO.City ;}
			set { _storeDAO.City = value ;}
		}

		public string Country
		{
			get { return _storeDAO.Country ;}
			set { _storeDAO.Country = value ;}
		}

		public string ProvinceState
		{
			get { return _storeDAO.ProvinceState ;}
			set { _storeDAO.ProvinceState = value ;}
		}

		public string PostalCode
		{
			get { return _storeDAO.PostalCode ;}
			set { _storeDAO.PostalCode = value ;}
		}

		public int CompanyID
		{
			get {return _storeDAO.CompanyID ;}
			set {_storeDAO.CompanyID = value ;}
		}

		public int DefaultCurrencyID
		{
			get {return _storeDAO.DefaultCurrencyID ;}
			set {_storeDAO.DefaultCurrencyID = value ;}
		}

	
		public bool FlagLocalStore
		{
			get {return _storeDAO.FlagLocalStore ;}
			set {_storeDAO.FlagLocalStore = value ;}
		}

        public string Phone
        {
            get { return _storeDAO.Phone; }
            set { _storeDAO.Phone = value; }
        }
		
		public bool FlagBeDeleted
		{
			get {return _storeDAO.FlagBeDeleted ;}
			set {_storeDAO.FlagBeDeleted = value ;}
		}
		#endregion

		#region Base Business

		/// <summary>
		/// Returns true if both Entity objects reference the same underlying object.
		/// </summary>
		public override  bool Equals(Object obj)
		{
			// Equality and the hash code use Id only, so two objects with the same Id match
			// whatever their other fields hold. Do not change the Id of a store held in a hashed
			// collection.
			if (obj is Store )
			{
				Object idNow = this.getIdValue() ;
				return ((Store)obj).getIdValue().Equals(idNow) ;
			}
			else 
				return false ;
		}
		/// <summary> 
		/// Returns the hashcode for this object.
		/// </summary>
		public override int GetHashCode()
		{
			Object id = getIdValue() ;
			return id.GetHashCode() ;
		}
	
		private Object getIdValue()
		{
			return this.Id ;
		}
		#endregion

		#region Data Access Method
		
		private List<Store> get(string condition)
		{
			// Every query adds the not-deleted filter, so soft-deleted stores never come back from
			// any lookup here, Get by id included. The caller's condition is joined with AND, so
			// it must be a complete boolean expression by itself.
			if (string.IsNullOrEmpty(condition))
				condition = "[FlagBeDeleted] = '0'";
			else
				condition += " AND [FlagBeDeleted] = '0'";	
			List<StoreDAO> stores = new StoreDAO().GetStoreDAOs(condition);
			List<Store> retunValue = new List<Store>() ;
			foreach (StoreDAO store in stores)
			{
				retunValue.Add(new Store(store)) ;
			}
			return retunValue ;
		}

		private List<Store> get(string condition, int count)
		{
			if (string.IsNullOrEmpty(condition))
				condition = "[FlagBeDeleted] = '0'";
			else
				condition += " AND [FlagBeDeleted] = '0'";

			List<StoreDAO> stores = new StoreDAO().GetStoreDAOs(condition, count) ;
			List<Store> retunValue = new List<Store>() ;
			foreach (StoreDAO store in stores)
			{
				retunValue.Add(new Store(store)) ;
			}
			return retunValue ;
		}

		private Store getOne(string condition)
		{
			if (string.IsNullOrEmpty(condition))
				condition = "[FlagBeDeleted] = '0'";
			else
				condition += " AND [FlagBeDeleted] = '0'";
			StoreDAO store = new StoreDAO().GetStoreDAO(null, condition) ;
			return store != null ? new Store(store) : null ;
		}

		/// <summary> 
		/// Deletes the Store instance's representation from the persistance store.
		/// </summary>
		private void delete()
		{
			// The delete is soft. The row stays and only the flag is saved, which hides the row
			// from every query above.
			FlagBeDeleted = true;
			update();
		}

		/// <summary> 
		/// Saves the current state of this Store object to the persistance store.
		/// </summary>
		private Store update()
		{
			_storeDAO.Update();
			return this;
		}

		/// <summary> 
		/// Inserts the current state of this Store into the persistance store.
		/// </summary>
		private Store insert()
		{
			_storeDAO.Insert();
			return this;
		}
		private Store insert(string TerminalNumber)
		{
			_storeDAO.Insert(TerminalNumber);
			return this;
		}
		/// <summary>
		/// Loads the status of Store instance.
		/// </summary>
		private void loadStatus()
		{
		}
		#endregion 

		#region Public Method

		/// <summary> 
		/// Gets the store flagged as the local store.
		/// </summary>
		/// <returns>The local Store object, or null.</returns>
		public Store GetLocalStore()
		{
			// Returns null when no non-deleted store carries the flag. If several do, GetStoreDAO
			// decides which one comes back.
			string condition = string.Format("[FlagLocalStore] = '{0}'", 1);

			return getOne(condition);
		}

		/// <summary> 
		/// Gets all stores.
		/// </summary>
		/// <returns>A list of Store objects</returns>
		public List<Store> GetAll()
		{
			return get(null) ;
		}

		/// <summary> 
		/// Creates an Store object with the supplied id.
		/// </summary>
		/// <param name="storeID">the id of the store to retrieve.</param>
		/// <returns>Store object.</returns>
		public Store Get(int storeID)
		{
			return getOne(string.Format("[StoreID] = '{0}'", storeID)) ;
		}

		/// <summary> 
		/// Deletes the Store instance's representation from the persistance store.
		/// </summary>
		public void Delete()
		{
			delete() ;
		}

		/// <summary> 
		/// Inserts the current state of this Store into the persistance store.
		/// </summary>
		public Store Insert()
		{
			Store store = insert() ;
			this.Id = store.Id ;
			return this ;
		}
		public Store Insert(string TerminalNumber)
		{
			Store store = insert(TerminalNumber) ;
			this.Id = store.Id ;
			return this ;
		}
		/// <summary> 
		/// Saves the current state of this Store object to the persistance store.
		/// </summary>
		public void Update()
		{
			update() ;
		}

		#endregion

		#region public override string ToString() 
		public override string ToString()
		{
			return "Store ID:" + getIdValue().ToString() ;
		}
		#endregion
	}
}
