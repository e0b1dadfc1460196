/*
 * Wraps one ReportParameterDAO and exposes its fields as properties that read and write straight
 * through to it, so the DAO holds all the state. Static Get methods build a bracketed condition
 * string, and the private get and getOne helpers fetch DAOs with it and wrap each one in a new
 * instance. Insert, Update and Delete forward to the DAO, while equality and hashing rest on
 * ReportParameterID alone. A new record is made with NewReportParameter, filled through the
 * properties, then passed to the static Insert.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BELVANIA.Business
{
	public class ReportParameter
	{
		/// <summary>
		/// Every property getter and setter goes through this DAO, so it must not be null; both
		/// constructors set it.
		/// </summary>
		private BELVANIA.Data.ReportParameterDAO _reportParameterDAO = null;

		#region Constructors		
		/// <summary>
		/// Starts with a fresh DAO; NewReportParameter uses this to create a record not yet stored.
		/// </summary>
		internal ReportParameter()
		{
			this._reportParameterDAO = new BELVANIA.Data.ReportParameterDAO();
		}
		
    	/// <summary>
    	/// Wraps a DAO the select helpers already loaded, then runs the loadStatus hook.
    	/// </summary>
    	private ReportParameter(BELVANIA.Data.ReportParameterDAO reportParameterDAO)
		{
			this._reportParameterDAO = reportParameterDAO;
			this.loadStatus();
		}

		public static ReportParameter NewReportParameter()
		{
			ReportParameter obj = new ReportParameter();
			return obj;
		}
		#endregion

		#region Properties
		public int ReportParameterID
		{
			get { return _reportParameterDAO.ReportParameterID; }
			set { _reportParameterDAO.ReportParameterID = value;}
		}
		
		public string ParameterName
		{
			get { return _reportParameterDAO.ParameterName; }
			set { _reportParameterDAO.ParameterName = value;}
		}
		
		public string ParameterDesc
		{
			get { return _reportParameterDAO.ParameterDesc; }
			set { _reportParameterDAO.ParameterDesc = value;}
		}
		
		public string ParameterType
		{
			get { return _reportParameterDAO.ParameterType; }
			set { _reportParameterDAO.ParameterType = value;}
		}
		
		public string SqlDbType
		{
			get { return _reportParameterDAO.SqlDbType; }
			set { _reportParameterDAO.SqlDbType = value;}
		}
		
		public bool FlagDefaultValue
		{
			get { return _reportParameterDAO.FlagDefaultValue; }
			set { _reportParameterDAO.FlagDefaultValue = value;}
		}
		
		public string DefaultValue
		{
			get { return _reportParameterDAO.DefaultValue; }
			set { _reportParameterDAO.DefaultValue = value;}
		}
		
		public string FormatString
		{
			get { return _reportParameterDAO.FormatString; }
			set { _reportParameterDAO.FormatString = value;}
		}
		
		public int ReportID
		{
			get { return _reportParameterDAO.ReportID; }
			set { _reportParameterDAO.ReportID = value;}
		}
		
		#endregion

		#region Identity
        /// <summary>
        /// Equal when both are ReportParameter with the same ID, whatever the other fields hold:
        /// two instances with ReportParameterID 5 but different names compare equal, and null or
        /// any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
		{
			if(obj is ReportParameter)
			{
				object _targetIdValue = this.getIdValue();
				return ((ReportParameter)obj).getIdValue().Equals(_targetIdValue);
			}
			else
				return false;
		}
		
		/// <summary>
		/// Hashes the boxed int ID, so it agrees with Equals; changing ReportParameterID while the
		/// object is a hash set entry or dictionary key moves its hash.
		/// </summary>
		public override int GetHashCode()
		{
			object _targetIdValue = this.getIdValue();	
			return _targetIdValue.GetHashCode();
		}

		private object getIdValue()
		{
			return this.ReportParameterID;
		}
		
		#endregion
		
		#region Select
		/// <summary>
		/// Hands the condition to the DAO unchanged and wraps each returned DAO, keeping the DAO's
		/// order.
		/// </summary>
		private static List<ReportParameter> get(string condition)
		{
			List<BELVANIA.Data.ReportParameterDAO> reportParameterDAOs = BELVANIA.Data.ReportParameterDAO.GetReportParameterDAOs(condition);
			List<ReportParameter> reportParameters = new List<ReportParameter>();
 			foreach(BELVANIA.Data.ReportParameterDAO _reportParameterDAO in reportParameterDAOs)
 			{
 				reportParameters.Add(new ReportParameter(_reportParameterDAO));
			}
        	return reportParameters;
		}
		
		/// <summary>
		/// Same as the one-argument get, with count passed through to the DAO query.
		/// </summary>
		private static List<ReportParameter> get(string condition, int count)
		{
			List<BELVANIA.Data.ReportParameterDAO> reportParameterDAOs = BELVANIA.Data.ReportParameterDAO.GetReportParameterDAOs(condition, count);
			List<ReportParameter> reportParameters = new List<ReportParameter>();
 			foreach(BELVANIA.Data.ReportParameterDAO _reportParameterDAO in reportParameterDAOs)
 			{
 				reportParameters.Add(new ReportParameter(_reportParameterDAO));
			}
        	return reportParameters;
		}
		
		private static ReportParameter getOne(string condition)
		{
			BELVANIA.Data.ReportParameterDAO reportParameterDAO = BELVANIA.Data.ReportParameterDAO.GetReportParameterDAO(condition);
			// No matching row gives null rather than an exception, so callers of Get(int) must
			// check for it.
			if(reportParameterDAO != null)
				return new ReportParameter(reportParameterDAO);
			else
				return null;
		}
		#endregion
		
		#region Delete

		private static void delete(string condition)
		{
			BELVANIA.Data.ReportParameterDAO.Delete(condition);
		}

		public void Delete()
		{
			// Deletes by this instance's current ID; for ID 7 the condition is [ReportParameterID]
			// = '7'.
			delete(string.Format("[ReportParameterID] = '{0}'", _reportParameterDAO.ReportParameterID));
		}
		
		public static void Delete(ReportParameter reportParameter)
		{
			reportParameter.Delete();
		}
		
		#endregion
		
		#region Update
		/// <summary>
		/// Returns this so the call can be chained or assigned.
		/// </summary>
		public ReportParameter Update()
		{
			_reportParameterDAO.Update();
			return this;
		}
		
		public static ReportParameter Update(ReportParameter reportParameterDAO)
		{
			return reportParameterDAO.Update();
		}
		#endregion

		#region Insert

		/// <summary>
		/// Private, so outside code inserts through the static Insert(ReportParameter).
		/// </summary>
		private ReportParameter Insert()
		{
			_reportParameterDAO.Insert();
			return this;
		}

		public static ReportParameter Insert(ReportParameter reportParameterDAO)
		{
			return reportParameterDAO.Insert();
		}
        #endregion

		#region Private方法

		private void loadStatus()
		{
		}

		#endregion

		#region ReadStaticMethod
		/// <summary>
		/// 根据ID读取ReportParameter类的实例。
		/// </summary>
		/// <param name="reportParameterID">reportParameter ID</param>
		/// <returns></returns>
		public static ReportParameter Get(int reportParameterID)
		{
			// Builds the same quoted-ID condition as Delete and returns one instance or null.
			return getOne(String.Format("[ReportParameterID] = '{0}'", reportParameterID));
		}

		/// <summary>
		/// 根据report读取ReportParameter类的实例。
		/// </summary>
		/// <param name="report">报表实例</param>
		/// <returns></returns>
		public static List<ReportParameter> Get(ReportItem report)
		{
			// Reads report.Id, so a null report throws NullReferenceException before any query
			// runs.
			string condition = String.Format("[ReportID] = '{0}'", report.Id);
			return get(condition);
		}
		#endregion

		#region DeleteStaticMethod
		/// <summary>
		/// 删除指定ID的ReportParameter实例。
		/// </summary>
		/// <param name="reportParameterID">reportParameter ID</param>
		public void Delete(int reportParameterID)
		{
			// Deletes the row with the given ID, which need not be this instance's own ID.
			delete(String.Format("[ReportParameterID] = '{0}'", reportParameterID));
		}
		#endregion

		#region Other
		public override string ToString()
		{
			// An ID of 12 gives "ReportParameter [ID:12]".
			return "ReportParameter [ID:" + getIdValue().ToString() + "]";
		}
		#endregion
	}
}
