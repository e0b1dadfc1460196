/*
 * Holds one price entry for a product: a day ID, a from time and a to time kept as strings, a
 * price, a price type ID and a deletion flag. Entries come from a SqlDataReader row through
 * LoadFromReader, which also supplies a default price type, or are built by the constructors and
 * setters.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
	[Serializable]
	public  class ProductPriceItemInfo
	{
		protected int _productPriceID;
		protected int _productID;
		protected int _dayID;
		protected int _ProductPriceTypeID;
		protected string _fromTime = string.Empty;
		protected string _toTime = string.Empty;
		protected decimal _price;
		protected bool _flagBeDeleted;

		public ProductPriceItemInfo()
		{
		}

		/// <summary>
		/// Does not set the price type ID, so an entry built here keeps 0 there rather than the
		/// default of 1 that LoadFromReader applies.
		/// </summary>
		public ProductPriceItemInfo(int productID, int dayID, string fromTime, string toTime, decimal price, bool flagBeDeleted)
		{
		   _productID = productID;
		   _dayID = dayID;
		   _fromTime = fromTime;
		   _toTime = toTime;
		   _price = price;
		   _flagBeDeleted = flagBeDeleted;
		}

		internal ProductPriceItemInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Reads eight columns by ordinal and skips any DBNull, so the field keeps its prior value.
		/// The price is read with GetDecimal, so column 5 must be a decimal-typed column.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _productPriceID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _productID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _dayID = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _fromTime = reader.GetString(3);
                if (!reader.IsDBNull(4)) _toTime = reader.GetString(4);
                if (!reader.IsDBNull(5)) _price = reader.GetDecimal(5);
                if (!reader.IsDBNull(6)) _ProductPriceTypeID = reader.GetInt32(6);
                if (!reader.IsDBNull(7)) _flagBeDeleted = reader.GetBoolean(7);

                // A price type that is null or 0 in the row ends up as type 1. For example, a NULL
                // in column 6 leaves the field at 0, and this step turns it into 1.
                if (_ProductPriceTypeID == 0)
                    _ProductPriceTypeID = 1;
            }
		}

        #region Properties
		public int ProductPriceID
		{
			get { return _productPriceID; }
			set { _productPriceID = value; }
		}

		public int ProductID
		{
			get { return _productID; }
			set { _productID = value; }
		}

		public int DayID
		{
			get { return _dayID; }
			set { _dayID = value; }
		}

		public string FromTime
		{
			get { return _fromTime; }
			set { _fromTime = value; }
		}

		public string ToTime
		{
			get { return _toTime; }
			set { _toTime = value; }
		}

		public decimal Price
		{
			get { return _price; }
			set { _price = value; }
		}

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}

		public int ProductPriceTypeID
		{
			get { return _ProductPriceTypeID; }
			set { _ProductPriceTypeID = value; }
		}

        #endregion
	}
}
