/*
 * Holds one account mapping row, built either empty or from the current row of a SqlDataReader,
 * with plain get/set properties over protected fields.
 */
using System;
using System.Text;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class AccountMappingInfo
    {
        public AccountMappingInfo()
		{
		}


        /// <summary>
        /// Reads the reader's current row, so Read must have returned true before this constructor
        /// runs.
        /// </summary>
        public AccountMappingInfo(SqlDataReader reader)
		{
            LoadFromReader(reader);
		}

        #region Private Fields

        protected int _id;
        protected string _accountID = String.Empty;
        protected int _mappingEntityTypeID;
        protected int _mappingEntityID;
        /// <summary>
        /// A NULL effective or expiry date leaves the field at DateTime.MinValue, so callers cannot
        /// tell a NULL column from that value.
        /// </summary>
        protected DateTime _effectiveDate;
        protected DateTime _expiryDate;
        protected bool _flagCurrent;

        #endregion

        #region Private Methods

        /// <summary>
        /// Ordinals 0 to 6 must match the query's column order. Ordinal 0 is read with no null
        /// check; the others are skipped when NULL and keep their defaults, for example false for
        /// _flagCurrent.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                // GetInt32 needs an int column at ordinal 0; a NULL or another type there makes
                // the reader throw.
                _id = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _accountID = reader.GetString(1);
                if (!reader.IsDBNull(2)) _mappingEntityTypeID = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _mappingEntityID = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _effectiveDate = reader.GetDateTime(4);
                if (!reader.IsDBNull(5)) _expiryDate = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) _flagCurrent = reader.GetBoolean(6); 
            }
        }

        #endregion

        #region Public Properties

        public int Id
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

        public String AccountID
		{
			get
			{
				return _accountID;
			}

			set
			{
				_accountID = value;
			}
		}

        public int MappingEntityTypeID
		{
			get
			{
				return _mappingEntityTypeID;
			}

			set
			{
				_mappingEntityTypeID = value;
			}
		}

        public int MappingEntityID
		{
			get
			{
				return _mappingEntityID;
			}

			set
			{
				_mappingEntityID = value;
			}
		}

        public DateTime EffectiveDate
		{
			get
			{
				return _effectiveDate;
			}

			set
			{
				_effectiveDate = value;
			}
		}

        public DateTime ExpiryDate
		{
			get
			{
				return _expiryDate;
			}

			set
			{
				_expiryDate = value;
			}
		}

        public bool FlagCurrent
		{
			get
			{
				return _flagCurrent;
			}

			set
			{
				_flagCurrent = value;
			}
		}
		#endregion
    }
}
