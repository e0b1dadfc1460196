/*
 * Holds one product type code row: an ID, the code string, a description and a deletion flag. The
 * row is read from a SqlDataReader or set through the constructors and properties.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
	[Serializable]
	public  class ProductTypeCodeInfo
	{
		protected int _productTypeCodeID;
		protected string _productTypeCode = string.Empty;
		protected string _description = string.Empty;
		protected bool _flagBeDeleted;

		public ProductTypeCodeInfo()
		{
		}

		public ProductTypeCodeInfo(string productTypeCode, string description, bool flagBeDeleted)
		{
		   _productTypeCode = productTypeCode;
		   _description = description;
		   _flagBeDeleted = flagBeDeleted;
		}

		internal ProductTypeCodeInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Maps columns 0 to 3 in field order and tests each for DBNull, so null text stays
		/// string.Empty. A null or closed reader leaves every field as it was.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _productTypeCodeID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _productTypeCode = reader.GetString(1);
                if (!reader.IsDBNull(2)) _description = reader.GetString(2);
                if (!reader.IsDBNull(3)) _flagBeDeleted = reader.GetBoolean(3);
            }
		}

        #region Properties
		public int ProductTypeCodeID
		{
			get { return _productTypeCodeID; }
			set { _productTypeCodeID = value; }
		}

		/// <summary>
		/// Exposes the code field under the shorter name TypeCode.
		/// </summary>
		public string TypeCode
		{
			get {  return _productTypeCode; }
			set { _productTypeCode = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}
        #endregion
	}
}
