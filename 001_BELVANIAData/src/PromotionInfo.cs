/*
 * Holds one promotion row: name, description, type ID, a date range, a discount ID, a from time
 * and a to time as strings, creation and update stamps, and two deletion flags. Instances come
 * from the current row of a SqlDataReader through the internal constructor, or from the
 * parameterized constructor and the setters. The reader path loads thirteen columns by ordinal, in
 * the order the fields are declared.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
	[Serializable]
	public  class PromotionInfo
	{
		protected int _promotionID;
		protected string _promotionName = string.Empty;
		protected string _description = string.Empty;
		protected int _promotionTypeID;
		/// <summary>
		/// A DateTime field stays at DateTime.MinValue when its column is null or it is never set,
		/// so callers comparing dates get that value rather than a null.
		/// </summary>
		protected DateTime _startDate;
		protected DateTime _endDate;
		protected int _discountID;
		protected string _fromTime = string.Empty;
		protected string _toTime = string.Empty;
		protected DateTime _createDate;
		protected DateTime _updateDate;
		protected bool _flagIsDeleted;
		protected bool _flagBeDeleted;

		/// <summary>
		/// LoadFromReader does not load this field and neither constructor sets it, so it stays 0
		/// unless a caller assigns it.
		/// </summary>
		private double _IndividualProductPrice = 0;
		public double IndividualProductPrice
		{
			get { return _IndividualProductPrice; }
			set { _IndividualProductPrice = value; }
		}

		public PromotionInfo()
		{
		}

		/// <summary>
		/// Sets every field except the promotion ID and IndividualProductPrice, which stay 0.
		/// </summary>
		public PromotionInfo(string promotionName, string description, int promotionTypeID,
			DateTime startDate, DateTime endDate, int discountID, string fromTime, string toTime,
			DateTime createDate, DateTime updateDate, bool flagIsDeleted, bool flagBeDeleted)
		{
		   _promotionName = promotionName;
		   _description = description;
		   _promotionTypeID = promotionTypeID;
		   _startDate = startDate;
		   _endDate = endDate;
		   _discountID = discountID;
		   _fromTime = fromTime;
		   _toTime = toTime;
		   _createDate = createDate;
		   _updateDate = updateDate;
		   _flagIsDeleted = flagIsDeleted;
		   _flagBeDeleted = flagBeDeleted;
		}

		/// <summary>
		/// Internal, so only this assembly builds promotions from a reader. The reader must already
		/// sit on a row, because reading columns before Read throws.
		/// </summary>
		internal PromotionInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Each column is checked for DBNull before its typed getter runs, so a null leaves its
		/// field at its prior value, and a null or closed reader is passed over silently. A typed
		/// getter throws InvalidCastException when the column's SQL type does not match, for
		/// instance a date column returned as text.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _promotionID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _promotionName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _description = reader.GetString(2);
                if (!reader.IsDBNull(3)) _promotionTypeID = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _startDate = reader.GetDateTime(4);
                if (!reader.IsDBNull(5)) _endDate = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) _discountID = reader.GetInt32(6);
                if (!reader.IsDBNull(7)) _fromTime = reader.GetString(7);
                if (!reader.IsDBNull(8)) _toTime = reader.GetString(8);
                if (!reader.IsDBNull(9)) _createDate = reader.GetDateTime(9);
                if (!reader.IsDBNull(10)) _updateDate = reader.GetDateTime(10);
                if (!reader.IsDBNull(11)) _flagIsDeleted = reader.GetBoolean(11);
                if (!reader.IsDBNull(12)) _flagBeDeleted = reader.GetBoolean(12);
            }
		}

        #region Properties
		public int PromotionID
		{
			get { return _promotionID; }
			set { _promotionID = value; }
		}

		public string PromotionName
		{
			get {  return _promotionName; }
			set { _promotionName = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public int PromotionTypeID
		{
			get { return _promotionTypeID; }
			set { _promotionTypeID = value; }
		}

		public DateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		public DateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		public int DiscountID
		{
			get { return _discountID; }
			set { _discountID = value; }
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

		public DateTime CreateDate
		{
			get { return _createDate; }
			set { _createDate = value; }
		}

		public DateTime UpdateDate
		{
			get { return _updateDate; }
			set { _updateDate = value; }
		}

		public bool FlagIsDeleted
		{
			get { return _flagIsDeleted; }
			set { _flagIsDeleted = value; }
		}

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}
        #endregion
	}
}
