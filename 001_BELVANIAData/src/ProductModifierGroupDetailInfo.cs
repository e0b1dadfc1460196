/*
 * Carries one row tying a product to a modifier group, plus a deletion flag. The row is filled
 * from a SqlDataReader or through the constructors and setters.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
	[Serializable]
	public  class ProductModifierGroupDetailInfo
	{
		protected int _productModifierGroupDetailID;
		protected int _modifierGroupID;
		protected int _productID;
		protected bool _flagBeDeleted = false;

		public ProductModifierGroupDetailInfo()
		{
		}

		/// <summary>
		/// Leaves the detail ID at 0, because it is set only by LoadFromReader or by the setter.
		/// </summary>
		public ProductModifierGroupDetailInfo(int modifierGroupID, int productID, bool flagBeDeleted)
		{
		   _modifierGroupID = modifierGroupID;
		   _productID = productID;
		   _flagBeDeleted = flagBeDeleted;
		}

		internal ProductModifierGroupDetailInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Maps columns 0 to 3 in field order: ID, group, product, flag. A DBNull column keeps its
		/// field's prior value, and a null or closed reader changes nothing.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _productModifierGroupDetailID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _modifierGroupID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _productID = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _flagBeDeleted = reader.GetBoolean(3);
            }
		}

        #region Properties
		public int ProductModifierGroupDetailID
		{
			get { return _productModifierGroupDetailID; }
			set { _productModifierGroupDetailID = value; }
		}

		public int ModifierGroupID
		{
			get { return _modifierGroupID; }
			set { _modifierGroupID = value; }
		}

		public int ProductID
		{
			get { return _productID; }
			set { _productID = value; }
		}

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}
        #endregion
	}
}
