/*
 * Holds one modifier group record as a serializable object: its name, default modifier, minimum
 * and maximum selection counts, description, deleted flag, display type and price flag. An
 * instance is built empty, from values passed in code, or from the current row of a SqlDataReader
 * through LoadFromReader, and each field is then read and written through a plain property.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;

namespace BELVANIA.Data
{
	[Serializable]
	public class ModifierGroupInfo
	{
		protected int _modifierGroupID;
		protected string _modifierGroupName = string.Empty;
		protected int _defaultModifierID;
		protected int _minimumSelection;
		protected int _maximumSelection;
		protected string _description = string.Empty;
		protected bool _flagBeDeleted;
		protected int _NameDisplayType; 
		protected bool _FlagAddPriceToProduct;

		public ModifierGroupInfo() {}

		/// <summary>
		/// Leaves ModifierGroupID at 0 and NameDisplayType and FlagAddPriceToProduct at their
		/// defaults, so those must be set through their properties when they are needed.
		/// </summary>
		public ModifierGroupInfo(string modifierGroupName, int defaultModifierID, int minimumSelection, int maximumSelection, string description, bool flagBeDeleted)
		{
			_modifierGroupName = modifierGroupName;
			_defaultModifierID = defaultModifierID;
			_minimumSelection = minimumSelection;
			_maximumSelection = maximumSelection;
			_description = description;
			_flagBeDeleted = flagBeDeleted;
		}
		
		/// <summary>
		/// The caller must already have moved the reader onto a row, because this constructor reads
		/// the current row and does not call Read.
		/// </summary>
		internal ModifierGroupInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is skipped without error, so every field keeps its default.
			if(reader != null && !reader.IsClosed) 
			{ 
				// Columns are read by position, so the query must return ID, name, default
				// modifier, minimum, maximum, description, deleted flag, display type and price
				// flag in that order; a DBNull column keeps the field's current value, so a null
				// name stays an empty string.
				if(!reader.IsDBNull(0)) _modifierGroupID = reader.GetInt32(0);
				if(!reader.IsDBNull(1)) _modifierGroupName = reader.GetString(1);
				if(!reader.IsDBNull(2)) _defaultModifierID = reader.GetInt32(2);
				if(!reader.IsDBNull(3)) _minimumSelection = reader.GetInt32(3);
				if(!reader.IsDBNull(4)) _maximumSelection = reader.GetInt32(4);
				if(!reader.IsDBNull(5)) _description = reader.GetString(5);
				if(!reader.IsDBNull(6)) _flagBeDeleted = reader.GetBoolean(6);
				if(!reader.IsDBNull(7)) _NameDisplayType = reader.GetInt32(7);
				if(!reader.IsDBNull(8)) _FlagAddPriceToProduct = reader.GetBoolean(8);
			}
		}	
		
		public int ModifierGroupID
		{
			get { return _modifierGroupID; }
			set { _modifierGroupID = value; }
		}

		public string ModifierGroupName
		{
            get { return _modifierGroupName; }
			set { _modifierGroupName = value; }
		}

		public int DefaultModifierID
		{
			get { return _defaultModifierID; }
			set { _defaultModifierID = value; }
		}

		public int MinimumSelection
		{
			get { return _minimumSelection; }
			set { _minimumSelection = value; }
		}

		public int MaximumSelection
		{
			get { return _maximumSelection; }
			set { _maximumSelection = value; }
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

		public int NameDisplayType
		{
			get { return _NameDisplayType; }
			set { _NameDisplayType = value; }
		}
		
		public bool FlagAddPriceToProduct
		{
			get { return _FlagAddPriceToProduct; }
			set { _FlagAddPriceToProduct = value; }
		}
		
	}
}
