/*
 * Holds one promotion type, with an ID, a name, a description and two deletion flags, built from a
 * SqlDataReader row or from its constructors and setters.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
	[Serializable]
	public  class PromotionTypeInfo
	{
		protected int _promotionTypeID;
		protected string _promotionTypeName = string.Empty;
		protected string _description = string.Empty;
		protected bool _flagIsDeleted;
		protected bool _flagBeDeleted;

		public PromotionTypeInfo()
		{
		}

		/// <summary>
		/// Leaves the type ID at 0, because only the reader or the setter assigns it.
		/// </summary>
		public PromotionTypeInfo(string promotionTypeName, string description, bool flagIsDeleted, bool flagBeDeleted)
		{
		   _promotionTypeName = promotionTypeName;
		   _description = description;
		   _flagIsDeleted = flagIsDeleted;
		   _flagBeDeleted = flagBeDeleted;
		}

		/// <summary>
		/// Internal, so only this assembly builds one from a reader, which must already be on a
		/// row.
		/// </summary>
		internal PromotionTypeInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Maps columns 0 to 4 in field order and skips each DBNull column, so text stays
		/// string.Empty and flags stay false. A null or closed reader changes nothing.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _promotionTypeID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _promotionTypeName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _description = reader.GetString(2);
                if (!reader.IsDBNull(3)) _flagIsDeleted = reader.GetBoolean(3);
                if (!reader.IsDBNull(4)) _flagBeDeleted = reader.GetBoolean(4);
            }
		}

        #region Properties
		public int PromotionTypeID
		{
			get { return _promotionTypeID; }
			set { _promotionTypeID = value; }
		}

		public string PromotionTypeName
		{
			get {  return _promotionTypeName; }
			set { _promotionTypeName = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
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
