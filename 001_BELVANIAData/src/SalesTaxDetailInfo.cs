/*
 * Holds one tax line of a sales order: a Guid ID, the order ID as text, the tax ID, the amount,
 * the transaction date and the tax name. Tax details are fetched through TaxDAL by tax ID whenever
 * Tax is read, and when TaxName is read while empty.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
	[Serializable]
	public  class SalesTaxDetailInfo
	{
		protected Guid _id;
		protected string _salesOrderID = string.Empty;
		protected string _taxName = string.Empty;
		protected int _taxID;
		protected decimal _taxAmount;
		protected DateTime _transactionDate;

		private TaxInfo _taxInfo = null;
        /// <summary>
        /// Builds a new TaxDAL and looks the tax up by _taxID on every read, and the result is not
        /// stored.
        /// </summary>
        public TaxInfo Tax
        {
            get { 
				return new TaxDAL().GeTaxInfo(_taxID);
			}
        }

		public SalesTaxDetailInfo()
		{
		}

		public SalesTaxDetailInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                // Column 0 is read with no DBNull check, so it must hold a Guid or GetGuid throws.
                _id = reader.GetGuid(0);
                if (!reader.IsDBNull(1)) _salesOrderID = reader.GetString(1);
                if (!reader.IsDBNull(2)) _taxID = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _taxAmount = reader.GetDecimal(3);
                if (!reader.IsDBNull(4)) _transactionDate = reader.GetDateTime(4);
                if (!reader.IsDBNull(5)) _taxName = reader.GetString(5);
            }
		}

        #region Properties
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string SalesOrderID
		{
			get { return _salesOrderID; }
			set { _salesOrderID = value; }
		}

		public string TaxName
		{
			get {
				// An empty name triggers a lookup by tax ID and keeps the name found. Later reads
				// skip the query unless that found name was itself empty.
				if (_taxName.Length < 1) {
					TaxInfo q = new TaxDAL().GeTaxInfo(_taxID);
					_taxName = q.TaxName;
				}
				
				return _taxName; 
			}
			set { _taxName = value; }
		}

		public int TaxID
		{
			get { return _taxID; }
			set { _taxID = value; }
		}

		public decimal TaxAmount
		{
			get { return _taxAmount; }
			set { _taxAmount = value; }
		}

		public DateTime TransactionDate
		{
			get { return _transactionDate; }
			set { _transactionDate = value; }
		}
        #endregion
	}
}
