/*
 * Holds one row linking a product to a promotion, with creation and update stamps, a per-product
 * price and a deletion flag. The row is loaded from a SqlDataReader or set by hand.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
	[Serializable]
	public  class PromotionProductDetailInfo
	{
		protected int _promotionProductDetailID;
		protected int _promotionID;
		protected int _productID;
		protected DateTime _createDate;
		protected DateTime _updateDate;
		protected bool _flagBeDeleted;

		/// <summary>
		/// Set only from column 5 of a row or through the setter, so it starts at 0 because neither
		/// constructor touches it.
		/// </summary>
		private double _IndividualProductPrice = 0;
		public PromotionProductDetailInfo()
		{
		}

		public PromotionProductDetailInfo(int promotionID, int productID, DateTime createDate, DateTime updateDate, bool flagBeDeleted)
		{
		   _promotionID = promotionID;
		   _productID = productID;
		   _createDate = createDate;
		   _updateDate = updateDate;
		   _flagBeDeleted = flagBeDeleted;
		}

		internal PromotionProductDetailInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Reads columns 0 to 6 by ordinal with a DBNull check on each. A null or closed reader
		/// leaves the object as it was.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _promotionProductDetailID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _promotionID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _productID = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _createDate = reader.GetDateTime(3);
                if (!reader.IsDBNull(4)) _updateDate = reader.GetDateTime(4);
                if (!reader.IsDBNull(5)) _IndividualProductPrice = Convert.ToDouble(reader[5]);
                if (!reader.IsDBNull(6)) _flagBeDeleted = reader.GetBoolean(6);
            }
		}

        #region Properties
		public int PromotionProductDetailID
		{
			get { return _promotionProductDetailID; }
			set { _promotionProductDetailID = value; }
		}

		public int PromotionID
		{
			get { return _promotionID; }
			set { _promotionID = value; }
		}

		public int ProductID
		{
			get { return _productID; }
			set { _productID = value; }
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

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}

		public double IndividualProductPrice
		{
			get { return _IndividualProductPrice; }
			set { _IndividualProductPrice = value; }
		}
        #endregion
	}
}
