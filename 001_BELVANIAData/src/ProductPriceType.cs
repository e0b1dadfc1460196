/*
 * Plain holder for a price type's ID, name, print name and description, filled only through its
 * setters.
 */
namespace BELVANIA.Data 
{
	public  class ProductPriceType
	{
		/// <summary>
		/// These string fields start as null rather than string.Empty. The class carries no
		/// [Serializable] attribute and has no reader constructor.
		/// </summary>
		private int _ProductPriceTypeID;
		private string _ProductPriceTypeName;
		private string _ProductPriceTypePrintName;
		private string _Description;
        
		public int ProductPriceTypeID
		{
			get { return _ProductPriceTypeID; }
			set { _ProductPriceTypeID = value; }
		}

		public string ProductPriceTypeName
		{
			get { return _ProductPriceTypeName; }
			set { _ProductPriceTypeName = value; }
		}

		public string ProductPriceTypePrintName
		{
			get { return _ProductPriceTypePrintName; }
			set { _ProductPriceTypePrintName = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}


        public ProductPriceType()
		{

		}
	}
}
