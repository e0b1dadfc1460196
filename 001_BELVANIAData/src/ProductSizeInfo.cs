/*
 * Holds one product size, with an ID, a name and a deletion flag, loaded from a SqlDataReader row
 * or set by hand.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
	[Serializable]
	public  class ProductSizeInfo
	{
		protected int _productSizeID;
		protected string _productSizeName = string.Empty;
		protected bool _flagBeDeleted;

		public ProductSizeInfo()
		{
		}

		/// <summary>
		/// The ID stays 0 until the setter or the reader assigns it.
		/// </summary>
		public ProductSizeInfo(string productSizeName, bool flagBeDeleted)
		{
		   _productSizeName = productSizeName;
		   _flagBeDeleted = flagBeDeleted;
		}

		internal ProductSizeInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Reads columns 0 to 2 by ordinal. A DBNull column keeps its field's prior value, so a
		/// null name stays string.Empty, and a null or closed reader changes nothing.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _productSizeID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _productSizeName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _flagBeDeleted = reader.GetBoolean(2);
            }
		}

        #region Properties
		public int ProductSizeID
		{
			get { return _productSizeID; }
			set { _productSizeID = value; }
		}

		public string ProductSizeName
		{
			get {  return _productSizeName; }
			set { _productSizeName = value; }
		}

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}
        #endregion
	}
}
