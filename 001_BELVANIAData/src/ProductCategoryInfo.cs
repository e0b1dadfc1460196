/*
 * Holds one product category row as a serializable object with one public property per field. An
 * instance is built empty and filled through setters, or built by the parameterized constructor
 * from names and flags, or built by the internal constructor, which hands the current row of a
 * SqlDataReader to LoadFromReader. Loading goes by column ordinal, so the query feeding it must
 * return its sixteen columns in the order LoadFromReader reads them.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data 
{
	[Serializable]
	public  class ProductCategoryInfo
	{
		/// <summary>
		/// Stays 0 unless read from column 0 or set through the property, because the parameterized
		/// constructor does not assign it.
		/// </summary>
		protected int _productCategoryID;
		protected int _parentCategoryID;
		/// <summary>
		/// String fields start as string.Empty, so a property read is not null after a null column
		/// or an unset field unless a caller assigns null.
		/// </summary>
		protected string _productCategoryName = string.Empty;
        protected string _productCategoryName2 = string.Empty;
		protected string _description = string.Empty;
        protected bool _IsAyce = false;
		protected bool _FlagBeAD = false;
        protected bool _FlagShowPrice = false;
        protected bool _FlagWideButton = false;
        protected bool _FlagShowProductGroup = false;
		protected string _CateNumber = string.Empty;
		protected string _ImageFile = string.Empty;
		protected bool _FlagHiddenByCustomerInMobile = false;
		protected bool _FlagHiddenOptionInMobile = false;
		protected bool _flagIsDeleted;
		protected bool _flagBeDeleted;

		public ProductCategoryInfo()
		{
		}

		/// <summary>
		/// Sets only the parent, name, description and both deletion flags. The ID, second name,
		/// number, image file and every display flag keep their initial values.
		/// </summary>
		public ProductCategoryInfo(int parentCategoryID, string productCategoryName, string description, bool flagIsDeleted, bool flagBeDeleted)
		{
		   _parentCategoryID = parentCategoryID;
		   _productCategoryName = productCategoryName;
		   _description = description;
		   _flagIsDeleted = flagIsDeleted;
		   _flagBeDeleted = flagBeDeleted;
		}

		/// <summary>
		/// Internal, so only code in this assembly can build a category straight from a reader. The
		/// reader must already be positioned on a row.
		/// </summary>
		internal ProductCategoryInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
  
		/// <summary>
		/// Copies the current row into the fields by column ordinal and tests each column for
		/// DBNull first, so a null column leaves its field at its earlier value. A null or closed
		/// reader is skipped without error and leaves the object unchanged. Ordinals do not follow
		/// field declaration order: the second name is column 10 and FlagBeAD is the last, column
		/// 15. A column whose SQL type does not match its typed getter makes that getter throw
		/// InvalidCastException.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _productCategoryID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _parentCategoryID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _productCategoryName = reader.GetString(2);
                if (!reader.IsDBNull(3)) _description = reader.GetString(3);
                if (!reader.IsDBNull(4)) _flagIsDeleted = reader.GetBoolean(4);
                if (!reader.IsDBNull(5)) _flagBeDeleted = reader.GetBoolean(5);
                if (!reader.IsDBNull(6)) _IsAyce = reader.GetBoolean(6);
                if (!reader.IsDBNull(7)) _FlagShowPrice = reader.GetBoolean(7);
                if (!reader.IsDBNull(8)) _FlagWideButton = reader.GetBoolean(8);
                if (!reader.IsDBNull(9)) _FlagShowProductGroup = reader.GetBoolean(9);
                if (!reader.IsDBNull(10)) _productCategoryName2 = reader.GetString(10);
                if (!reader.IsDBNull(11)) _CateNumber = reader.GetString(11);
                if (!reader.IsDBNull(12)) _ImageFile = reader.GetString(12);
                if (!reader.IsDBNull(13)) _FlagHiddenByCustomerInMobile = reader.GetBoolean(13);
                if (!reader.IsDBNull(14)) _FlagHiddenOptionInMobile = reader.GetBoolean(14);
				if (!reader.IsDBNull(15)) _FlagBeAD = reader.GetBoolean(15);
            }
		}

        #region Properties
		public int ProductCategoryID
		{
			get { return _productCategoryID; }
			set { _productCategoryID = value; }
		}

		public int ParentCategoryID
		{
			get { return _parentCategoryID; }
			set { _parentCategoryID = value; }
		}

		public string ProductCategoryName
		{
			get {  return _productCategoryName; }
			set { _productCategoryName = value; }
		}

        public string ProductCategoryName2
        {
            get { return _productCategoryName2; }
            set { _productCategoryName2 = value; }
        }

		public string CateNumber
		{
			get { return _CateNumber; }
			set { _CateNumber = value; }
		}

		public string ImageFile
		{
			get { return _ImageFile; }
			set { _ImageFile = value; }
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

		public bool FlagBeAD
		{
			get { return _FlagBeAD; }
			set { _FlagBeAD = value; }
		}

		public bool FlagBeDeleted
		{
			get { return _flagBeDeleted; }
			set { _flagBeDeleted = value; }
		}

        public bool IsAyce
        {
            get { return _IsAyce; }
            set { _IsAyce = value; }
        }

        public bool FlagShowPrice
        {
            get { return _FlagShowPrice; }
            set { _FlagShowPrice = value; }
        }

        public bool FlagWideButton
        {
            get { return _FlagWideButton; }
            set { _FlagWideButton = value; }
        }

        public bool FlagShowProductGroup
        {
            get { return _FlagShowProductGroup; }
            set { _FlagShowProductGroup = value; }
        }

		public bool FlagHiddenByCustomerInMobile
		{
			get { return _FlagHiddenByCustomerInMobile; }
			set { _FlagHiddenByCustomerInMobile = value; }
		}

		public bool FlagHiddenOptionInMobile
		{
			get { return _FlagHiddenOptionInMobile; }
			set { _FlagHiddenOptionInMobile = value; }
		}
        #endregion
	}
}
