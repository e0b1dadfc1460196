/*
 * Holds one permission record as a serializable data object, filled either from explicit values or
 * from the current row of a SqlDataReader. The reader path maps columns 0 to 4 by position into
 * the identifier, description, location, password and deletion flag. Any NULL column keeps the
 * field's initial value, which is an empty string or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using BELVANIA.Data;

namespace BELVANIA.Data
{
    [Serializable()]
    public class PermissionInfo
    {
        #region Constructors

        public PermissionInfo()
        {
            // default constructor        
        }

        /// <summary>
        /// The identifier is not a parameter here, so Id stays an empty string until it is set or
        /// loaded.
        /// </summary>
        public PermissionInfo(
            string description,
            string location,
            string password,
            bool flagBeDeleted)
        {
            _description = description;
            _location = location;
            _password = password;
            _flagBeDeleted = flagBeDeleted;
        }

        internal PermissionInfo(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        #endregion

        #region protected member variables

        protected bool _flagBeDeleted = false;
        protected string _permissionID = string.Empty;
        protected string _description = string.Empty;
        protected string _location = string.Empty;
        protected string _password = string.Empty;

        #endregion

        #region protected methods

        /// <summary>
        /// The caller must already have advanced the reader to a row, since this method never calls
        /// Read. A null or closed reader leaves every field untouched, and a column whose type
        /// differs from what GetString or GetBoolean expects throws.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                    _permissionID = reader.GetString(0);
                if (!reader.IsDBNull(1))
                    _description = reader.GetString(1);
                if (!reader.IsDBNull(2))
                    _location = reader.GetString(2);
                if (!reader.IsDBNull(3))
                    _password = reader.GetString(3);
                if (!reader.IsDBNull(4))
                    _flagBeDeleted = reader.GetBoolean(4);
            }
        }

        #endregion

        #region public properties

        public string Id
        {
            get { return _permissionID; }
            set { _permissionID = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }

        #endregion
    }
}
