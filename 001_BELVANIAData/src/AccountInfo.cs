/*
 * Holds one account record in memory. It is either built empty and filled through its properties,
 * or built from a SqlDataReader whose current row LoadFromReader copies field by field. The
 * properties are plain get/set wrappers with no validation, and the Serializable attribute lets
 * instances be serialized with their field values.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class AccountInfo
    {
        public AccountInfo()
		{

		}

        /// <summary>
        /// The reader must already be positioned on a row, because LoadFromReader reads the current
        /// row by ordinal and never calls Read itself.
        /// </summary>
        public AccountInfo(SqlDataReader reader)
		{
            LoadFromReader(reader);
		}

        #region Private Fields

        protected string _id;
        /// <summary>
        /// String fields start as String.Empty so that a NULL column leaves an empty string rather
        /// than null; _id has no such default because column 0 is always assigned.
        /// </summary>
        protected string _name = String.Empty;
        protected string _description = String.Empty;
        protected int _accountTypeID;
        protected string _unaryOperator = String.Empty;
        protected int _accountLevel;
        protected bool _flagLeafLevel;
        protected string _parentAccountID = String.Empty;
        protected decimal _balance;
        protected bool _flagDefault;

        #endregion

        #region Private Methods

        /// <summary>
        /// Columns are read by position 0 to 9, so the query feeding this reader must return them
        /// in exactly this order. A null or closed reader leaves every field at its default and
        /// raises no error.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                // Ordinal 0 is read with no null check, so the query must always supply a non-null
                // string in its first column.
                _id = reader.GetString(0);
                if (!reader.IsDBNull(1)) _name = reader.GetString(1);
                if (!reader.IsDBNull(2)) _description = reader.GetString(2);
                if (!reader.IsDBNull(3)) _accountTypeID = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _unaryOperator = reader.GetString(4);
                if (!reader.IsDBNull(5)) _accountLevel = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) _flagLeafLevel = reader.GetBoolean(6);
                if (!reader.IsDBNull(7)) _parentAccountID = reader.GetString(7);
                if (!reader.IsDBNull(8)) _balance = reader.GetDecimal(8);
                if (!reader.IsDBNull(9)) _flagDefault = reader.GetBoolean(9); 
            }
        }

        #endregion

        #region Public Properties

        public String Id
		{
			get
			{
				return _id;
			}

			set
			{
				_id = value;
			}
		}

        public String Name
		{
			get
			{
				return _name;
			}

			set
			{
				_name = value;
			}
		}

        public String Description
		{
			get
			{
				return _description;
			}

			set
			{
				_description = value;
			}
		}

        public int AccountTypeID
		{
			get
			{
				return _accountTypeID;
			}

			set
			{
				_accountTypeID = value;
			}
		}

        public String UnaryOperator
		{
			get
			{
				return _unaryOperator;
			}

			set
			{
				_unaryOperator = value;
			}
		}

        public int AccountLevel
		{
			get
			{
				return _accountLevel;
			}

			set
			{
				_accountLevel = value;
			}
		}

        public bool FlagLeafLevel
		{
			get
			{
				return _flagLeafLevel;
			}

			set
			{
				_flagLeafLevel = value;
			}
		}

        public String ParentAccountID
		{
			get
			{
				return _parentAccountID;
			}

			set
			{
				_parentAccountID = value;
			}
		}

        public decimal Balance
		{
			get
			{
				return _balance;
			}

			set
			{
				_balance = value;
			}
		}

        public bool FlagDefault
		{
			get
			{
				return _flagDefault;
			}

			set
			{
				_flagDefault = value;
			}
		}		
		#endregion
    }
}
