/*
 * Carries one adjustment row: an account id, separate debit and credit amounts, an effective date,
 * a transaction date and a user id. An instance is built empty and filled by setters, or loaded
 * from a SqlDataReader whose current row lists the columns in the order LoadFromReader reads them,
 * id first.
 */
using System;
using System.Text;
using System.Data.SqlClient;

using System.Data;
using System.Linq.Expressions;

namespace BELVANIA.Data
{
    [Serializable]
    public class AdjustmentInfo
    {
        #region Protected Member Variables
        protected int _id;
        protected string _accountID = string.Empty;
        /// <summary>
        /// Debit and Credit are two independent amounts; nothing here nets them or requires that
        /// only one of them be non-zero.
        /// </summary>
        protected decimal _debit;
        protected decimal _credit;
        protected DateTime _effectiveDate;
        protected DateTime _transactionDate;
        protected int _userID;

        #endregion

        #region Constructors

        public AdjustmentInfo()
        {

        }

        public AdjustmentInfo(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion

        /// <summary>
        /// Needs an open reader already positioned on a row by Read. The id in column 0 is read
        /// without a DBNull check, so a null id throws. A null date leaves DateTime.MinValue, the
        /// default of an unset DateTime field, and a null amount or user id leaves 0.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                _id = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _accountID = reader.GetString(1);
                if (!reader.IsDBNull(2)) _debit = reader.GetDecimal(2);
                if (!reader.IsDBNull(3)) _credit = reader.GetDecimal(3);
                if (!reader.IsDBNull(4)) _effectiveDate = reader.GetDateTime(4);
                if (!reader.IsDBNull(5)) _transactionDate = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) _userID = reader.GetInt32(6);
            }
        }

        #region Public Properties
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string AccountID
        {
            get { return _accountID; }
            set { _accountID = value; }
        }
        public decimal Debit
        {
            get { return _debit; }
            set { _debit = value; }
        }
        public decimal Credit
        {
            get { return _credit; }
            set { _credit = value; }
        }
        public DateTime EffectiveDate
        {
            get { return _effectiveDate; }
            set { _effectiveDate = value; }
        }
        public DateTime TransactionDate
        {
            get { return _transactionDate; }
            set { _transactionDate = value; }
        }
        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        #endregion
    }
}
