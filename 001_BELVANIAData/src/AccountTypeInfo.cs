/*
 * Holds one account-type row read from SQL Server, filled either through the property setters or
 * by the reader constructor. LoadFromReader maps columns by position, so the query feeding the
 * reader must return id, name, description, debit flag and statement type id in that order, with
 * the reader already advanced to a row.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Data;
using System.Linq.Expressions;

namespace BELVANIA.Data
{
    [Serializable]
    public class AccountTypeInfo
    {
        #region Protected Member Variables
        protected int _id;
        protected string _name = string.Empty;
        protected string _description = string.Empty;
        protected bool _flagDebit;
        protected int _statementTypeID;

        #endregion

        #region Constructors

        public AccountTypeInfo()
        {

        }

        public AccountTypeInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion

        /// <summary>
        /// Does nothing when the reader is null or closed, leaving the defaults. Column 0 has no
        /// DBNull check, so a null id makes GetInt32 throw; a null in any other column keeps the
        /// field's default of empty string, false or 0.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                _id = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _name = reader.GetString(1);
                if (!reader.IsDBNull(2)) _description = reader.GetString(2);
                if (!reader.IsDBNull(3)) _flagDebit = reader.GetBoolean(3);
                if (!reader.IsDBNull(4)) _statementTypeID = reader.GetInt32(4);
            }
        }

        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public bool FlagDebit
        {
            get { return _flagDebit; }
            set { _flagDebit = value; }
        }
        public int StatementTypeID
        {
            get { return _statementTypeID; }
            set { _statementTypeID = value; }
        }
        #endregion
    }
}
