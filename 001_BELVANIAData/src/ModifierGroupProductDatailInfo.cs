/*
 * Holds one link between a product and a modifier group, with its own ID and a deleted flag, and
 * is filled either from values passed in code or from the current row of a SqlDataReader.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;

namespace BELVANIA.Data
{
	[Serializable]
	public class ModifierGroupProductDatailInfo
	{
		protected int _modifierGroupProductDatailID;
		protected int _productID;
		protected int _modifierGroupID;
		protected bool _flagBeDeleted;

		public ModifierGroupProductDatailInfo() {}

		/// <summary>
		/// The link ID is not taken here and stays 0 until it is set or loaded.
		/// </summary>
		public ModifierGroupProductDatailInfo(int productID, int modifierGroupID, bool flagBeDeleted)
		{
			_productID = productID;
			_modifierGroupID = modifierGroupID;
			_flagBeDeleted = flagBeDeleted;
		}
		
		internal ModifierGroupProductDatailInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		
		protected void LoadFromReader(SqlDataReader reader)
		{
			// Reads columns by position as link ID, product ID, group ID and deleted flag; a null
			// or closed reader, or a DBNull column, leaves the field at its default.
			if(reader != null && !reader.IsClosed) 
			{ 
				if(!reader.IsDBNull(0)) _modifierGroupProductDatailID = reader.GetInt32(0);
				if(!reader.IsDBNull(1)) _productID = reader.GetInt32(1);
				if(!reader.IsDBNull(2)) _modifierGroupID = reader.GetInt32(2);
				if(!reader.IsDBNull(3)) _flagBeDeleted = reader.GetBoolean(3);
			}
		}

		public int ModifierGroupProductDatailID
		{
			get { return _modifierGroupProductDatailID; }
			set { _modifierGroupProductDatailID = value; }
		}

		public int ProductID
		{
			get { return _productID; }
			set { _productID = value; }
		}

		public int ModifierGroupID
		{
			get { return _modifierGroupID; }
			set { _modifierGroupID = value; }
		}

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}
	}
}
