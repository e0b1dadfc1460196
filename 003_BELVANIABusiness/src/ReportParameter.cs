namespace BELVANIA.Business
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using BELVANIA.Data;
    using System.Data.Common;

    #endregion

    /// <summary>
    /// Contains the ReportParameter Information
    /// </summary>
    public class ReportParameter
    {
        #region Static Methods

        /// <summary>
        /// Get ReportParameter from database by reportParameterID.
        /// </summary>
        /// <param name="reportParameterID">the specified ReportParameter ID</param>
        /// <returns>the specified ReportParameter object, or null if not found.</returns>
        public static ReportParameter Get(int reportParameterID)
        {
            // The condition is a SQL fragment handed to the data layer. ID 5 becomes
            // [ReportParameterID] = '5'. Returns null when no row matches.
            return getOne(String.Format("[ReportParameterID] = '{0}'", reportParameterID));
        }

        public static List<ReportParameter> Get(ReportItem report)
        {
            // A null report throws NullReferenceException here, before any data access.
            string condition = String.Format("[ReportID] = '{0}'", report.Id);

            return get(condition);
        }

        /// <summary>
        /// Delete the ReportParameter from database by reportParameterID.
        /// </summary>
        /// <param name="reportParameterID">the specified ReportParameter ID</param>
        public void Delete(int reportParameterID)
        {
            // This uses only the argument, not this object's own ID. Any instance can delete any
            // parameter row.
            delete(String.Format("[ReportParameterID] = '{0}'", reportParameterID));
        }

        public override string ToString()
        {
            return "ReportParameter [ID:" + getIdValue().ToString() + "]";
        }
        #endregion

        #region construction method.

        private ReportParameterDAO _reportParameterDAO = null;

        /// <summary>
        /// The default constructor
        /// </summary>
        internal ReportParameter()
        {
            // The constructors are internal and private. Outside this assembly, new objects come
            // only from NewReportParameter, and loaded ones only from Get.
            _reportParameterDAO = new ReportParameterDAO();
        }
        
        /// <summary>
        /// The constructor method clone from object
        /// </summary>
        /// <param name="reportParameterDAO">the ReportParameter object</param>
        private ReportParameter(ReportParameterDAO reportParameterDAO)
        {
            // The DAO is kept as given, so property setters write straight into the loaded record.
            _reportParameterDAO = reportParameterDAO;
            loadStatus();
        }

        #endregion

        #region New Methods

        /// <summary>
        /// No ID is assigned here. ReportParameterID is whatever ReportParameterDAO starts with
        /// until Insert or the caller sets it.
        /// </summary>
        public static ReportParameter NewReportParameter()
        {
            ReportParameter reportParameter = new ReportParameter();
            return reportParameter;
        }

        #endregion

        #region Fields

        /// <summary>
        /// the ReportParameterID field. 
        /// </summary>
        /// <remarks>
        /// This field is initialized for every ReportParameter object
        /// when construction, and also will be persisted to the database.
        /// </remarks>
        public int ReportParameterID
        {
            get { return _reportParameterDAO.ReportParameterID; }
            set { _reportParameterDAO.ReportParameterID = value; }
        }

         /// <summary>
        /// the ParameterName Field.
        /// </summary>
        public string ParameterName
        {
            get { return _reportParameterDAO.ParameterName; }
            set { _reportParameterDAO.ParameterName = value; }
        }

        /// <summary>
        /// The ParameterDesc Field.
        /// </summary>
        public string ParameterDesc
        {
            get { return _reportParameterDAO.ParameterDesc; }
            set { _reportParameterDAO.ParameterDesc = value; }
        }

        /// <summary>
        /// The ParameterType Field.
        /// </summary>
        public string ParameterType
        {
            get { return _reportParameterDAO.ParameterType; }
            set { _reportParameterDAO.ParameterType = value; }
        }

        /// <summary>
        /// The SqlDbType Field.
        /// </summary>
        public string SqlDbType
        {
            get { return _reportParameterDAO.SqlDbType; }
            set { _reportParameterDAO.SqlDbType = value; }
        }

        /// <summary>
        /// The FlagDefaultValue.
        /// </summary>
        public bool FlagDefaultValue
        {
            get { return _reportParameterDAO.FlagDefaultValue; }
            set { _reportParameterDAO.FlagDefaultValue = value; }
        }

        /// <summary>
        /// The DefaultValue Field.
        /// </summary>
        public string DefaultValue
        {
            get { return _reportParameterDAO.DefaultValue; }
            set { _reportParameterDAO.DefaultValue = value; }
        }

        /// <summary>
        /// The FormatString Field.
        /// </summary>
        public string FormatString
        {
            get { return _reportParameterDAO.FormatString; }
            set { _reportParameterDAO.FormatString = value; }
        }

        /// <summary>
        /// The ReportID Field.
        /// </summary>
        public int ReportID
        {
            get { return _reportParameterDAO.ReportID; }
            set { _reportParameterDAO.ReportID = value; }
        }

        #endregion

        #region public methods
        /// <summary>
        /// The implementation of Object.Equals() method.
        /// </summary>
        /// <param name="obj">the object to be compared with.</param>
        /// <returns>if equals return true,otherwise return false.</returns>
        /// <remarks>
        /// this method will be invoked by the System with using the business object
        /// as the collection's element.
        /// </remarks>
        public override bool Equals(object obj)
        {
            // Equality is by ReportParameterID alone, and GetHashCode hashes the same value, so
            // the two must change together. Two objects that have not been given distinct IDs
            // compare equal. Changing the ID while the object sits in a hash-based collection
            // makes it unfindable there.
            if (obj is ReportParameter)
            {
                // getIdValue boxes the int, and Equals on a boxed int compares values, not
                // references.
                object thisIdValue = getIdValue();
                return ( ( (ReportParameter)obj ).getIdValue().Equals(thisIdValue) );
            }
            else
                return false;
        }

        /// <summary>
        /// The implementation of Object.GetHashCode() method.
        /// </summary>
        /// <returns>return the object's hash code value</returns>
        /// <remarks>because of implement the Equals() method,
        /// so need to also implement this method.</remarks>
        public override int GetHashCode()
        {
            object thisIdValue = getIdValue();
            return thisIdValue.GetHashCode();
        }
        #endregion

        #region  private methods
        /// <summary>
        /// Get the ReportParameter's ID field value.
        /// </summary>
        /// <returns></returns>
        private object getIdValue()
        {
            return ReportParameterID;
        }

        /// <summary>
        /// Get some ReportParameters from database.
        /// </summary>
        /// <param name="condition">the search condition</param>
        /// <returns>the ReportParameter's collection.</returns>
        private static List<ReportParameter> get(string condition)
        {
            List<ReportParameterDAO> reportParameterDAOList =
                ReportParameterDAO.GetReportParameterDAOs(condition);
            
            List<ReportParameter> reportParameterList =
                new List<ReportParameter>();

            foreach (ReportParameterDAO reportParameterDAO in reportParameterDAOList)
            {
                reportParameterList.Add(new ReportParameter(reportParameterDAO));
            }
            return reportParameterList;
        }

        private static List<ReportParameter> get(string condition, int count)
        {
            List<ReportParameterDAO> reportParameterDAOList =
                ReportParameterDAO.GetReportParameterDAOs(condition, count);
            
            List<ReportParameter> reportParameterList =
                new List<ReportParameter>();

            foreach (ReportParameterDAO reportParameterDAO in reportParameterDAOList)
            {
                reportParameterList.Add(new ReportParameter(reportParameterDAO));
            }
            return reportParameterList;
        }

        /// <summary>
        /// Get a ReportParameter from database.
        /// </summary>
        /// <param name="condition">the search condition</param>
        /// <returns>the specified ReportParameter object.</returns>
        private static ReportParameter getOne(string condition)
        {
            ReportParameterDAO reportParameterDAO = 
                ReportParameterDAO.GetReportParameterDAO(condition);

            // No match gives null rather than an empty object, so callers of Get(int) must check
            // for null.
            if( reportParameterDAO != null)
                return new ReportParameter(reportParameterDAO);
            else
                return null;
        }

        /// <summary>
        /// Delete the ReportParameter from database.
        /// </summary>
        /// <param name="condition">the search condition</param>
        private static void delete(string condition)
        {
            ReportParameterDAO.Delete(condition);
        }
        #endregion
        #region Expand Methods

        public void Delete()
        {
            // Deletes by the ID currently held in the DAO. If ReportParameterID was changed after
            // loading, a different row is removed.
            delete(String.Format("[ReportParameterID] = '{0}'", _reportParameterDAO.ReportParameterID));
        }

        public static void Delete(ReportParameter reportParameter)
        {
            reportParameter.Delete();
        }

        /// <summary>
        /// Returns this same instance, not a reloaded copy. Values set by the database are visible
        /// only if the DAO's Update writes them back.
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

        /// <summary>
        /// Reachable from outside only through the static Insert(ReportParameter). A null argument
        /// there throws NullReferenceException.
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

        private void loadStatus()
        {
        }
    }
}
