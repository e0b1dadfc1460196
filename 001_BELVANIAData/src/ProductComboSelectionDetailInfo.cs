/*
 * Carries one row linking a product to a combo selection, with a selection number and a deletion
 * flag. The row is loaded from a SqlDataReader or set through the constructors and properties.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
	[Serializable]
	public  class ProductComboSelectionDetailInfo
	{
		protected int _productComboSelectionDetailID;
		protected int _productID;
		protected int _comboSelectionID;
		protected int _SelectionNumber;
		protected bool _flagBeDeleted;

		public ProductComboSelectionDetailInfo()
		{
		}

		/// <summary>
		/// Leaves the detail ID at 0, because only LoadFromReader or the setter assigns it.
		/// </summary>
		public ProductComboSelectionDetailInfo(int productID, int comboSelectionID, int SelectionNumber, bool flagBeDeleted)
		{
		   _productID = productID;
		   _comboSelectionID = comboSelectionID;
		   _SelectionNumber = SelectionNumber;
		   _flagBeDeleted = flagBeDeleted;
		}

		internal ProductComboSelectionDetailInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Reads by ordinal with a DBNull check on each column, and a null or closed reader leaves
		/// every field unchanged. The detail's own ID comes from column 2, after the product ID in
		/// column 0 and the combo selection ID in column 1, so the query must keep that order.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _productID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _comboSelectionID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _productComboSelectionDetailID = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _SelectionNumber = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _flagBeDeleted = reader.GetBoolean(4);
            }
		}

        #region Properties
		public int ProductID
		{
			get { return _productID; }
			set { _productID = value; }
		}

		public int ComboSelectionID
		{
			get { return _comboSelectionID; }
			set { _comboSelectionID = value; }
		}

		public int ProductComboSelectionDetailID
		{
			get { return _productComboSelectionDetailID; }
			set { _productComboSelectionDetailID = value; }
		}

        public int SelectionNumber
		{
			get { return _SelectionNumber; }
			set { _SelectionNumber = value; }
        }

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}
        #endregion
	}
}
