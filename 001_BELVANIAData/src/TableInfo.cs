/*
 * Describes a table as a serializable data object loaded from a SqlDataReader by a running column
 * counter. Default product data is not loaded with the row. On first access it is fetched through
 * TableDAL using Id and cached behind two private flags. RefreshDefaultProduct clears those flags
 * so that the next access queries again.
 */
using System;
using System.Data.SqlClient;
namespace BELVANIA.Data
{

	/// <summary>
	/// Summary description for TableInfo.
	/// </summary>
	[Serializable]
	public class TableInfo
	{
		
		protected int _id;
		protected int _costCentreID;
        protected string _name = string.Empty;
        protected string _FloorPlan = string.Empty;

        /// <summary>
        /// Not read from the reader, so it is false unless set through IsAyce.
        /// </summary>
        protected bool _IsAyce = false;
        protected bool _FlagBeDeleted = false;
        protected bool _FlagEnabled = true;

        protected decimal _MinCharge = 0M;
        //桌號限制
        protected int _NumberOfPeopleMin = 0;
        protected int _NumberOfPeopleMax = 0;
        /// <summary>
        /// Printer ID 2 applies when the column is null or the object is built with the empty
        /// constructor.
        /// </summary>
        private int _ProductListPrinterID = 2;

        protected int _DefaultProductCount = 0;
        /// <summary>
        /// Starts as an empty table, which DefaultProduct returns whenever DefaultProductCount is
        /// zero.
        /// </summary>
        protected System.Data.DataTable _DefaultProduct=new System.Data.DataTable();
        /// <summary>
        /// Record whether the count and the product table have been fetched, so each lazy query
        /// runs once per refresh cycle.
        /// </summary>
        private bool IsCheckDefaultProductCount = false;
        private bool IsCheckDefaultProduct = false;
        public TableInfo(){}

		public TableInfo(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
               // q advances after every column, so inserting or removing a column shifts all later
               // reads; column 0 has no null check, and a null ID makes GetInt32 throw.
               int q=0;
		      _id=reader.GetInt32(q);q++;
              if(!reader.IsDBNull(q)) _name=reader.GetString(q);q++;
              if(!reader.IsDBNull(q)) _costCentreID=reader.GetInt32(q);q++;
              if(!reader.IsDBNull(q)) _MinCharge=reader.GetDecimal(q);q++;
			  if(!reader.IsDBNull(q)) _FloorPlan=reader.GetString(q);q++;	

              if(!reader.IsDBNull(q)) _NumberOfPeopleMin=reader.GetInt32(q);q++;	
              if(!reader.IsDBNull(q)) _NumberOfPeopleMax=reader.GetInt32(q);q++;		
              if(!reader.IsDBNull(q)) _ProductListPrinterID=reader.GetInt32(q);q++;
              if(!reader.IsDBNull(q)) _FlagBeDeleted=reader.GetBoolean(q);q++;
              if(!reader.IsDBNull(q)) _FlagEnabled=reader.GetBoolean(q);q++;
			}
		}

		public int Id
		{
			get {return _id;}
			set {_id = value;}
		}

        public int NumberOfPeopleMin
		{
            get { return _NumberOfPeopleMin; }
            set { _NumberOfPeopleMin = value; }
		}

        public int NumberOfPeopleMax
		{
            get { return _NumberOfPeopleMax; }
            set { _NumberOfPeopleMax = value; }
		}

        public bool IsAyce
        {
            get {return _IsAyce;}
            set {_IsAyce = value;}
        }
        
		public bool FlagEnabled
		{
			get {return _FlagEnabled;}
			set {_FlagEnabled = value;} 
		}

		public bool FlagBeDeleted
		{
			get {return _FlagBeDeleted;}
			set {_FlagBeDeleted = value;} 
		}
		

		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}

		public string FloorPlan
		{
			get {return _FloorPlan;}
			set { _FloorPlan = value; }
		}

		public int CostCentreID
		{
			get {return _costCentreID;}
			set {_costCentreID = value;}
		}

		public decimal MinCharge
		{
			get {return _MinCharge;}
			set {_MinCharge = value;}
		}

		public int ProductListPrinterID
		{
			get {return _ProductListPrinterID;}
			set {_ProductListPrinterID = value;}
		}

        /// <summary>
        /// 是否具有默认菜单数量
        /// </summary>
        public int DefaultProductCount
        {
            get
            {
                // The first read queries by Id and caches the result; the setter does not mark it
                // as fetched, so a value set before any read is overwritten by the query on the
                // next get.
                if (!IsCheckDefaultProductCount)
                {
                    TableDAL tableDAL = new TableDAL();
                    _DefaultProductCount = tableDAL.CheckHasDefaultProduct(this.Id);
                    IsCheckDefaultProductCount = true;
                }
                return _DefaultProductCount;
            }
            set
            {
                _DefaultProductCount = value;
            }
        }
        //默认菜单数据集
        public System.Data.DataTable DefaultProduct
        {
            get
            {
                // Example: with a count of 0 the empty table is returned without a query; with a
                // count of 3 the first access calls GetDefaultProduct(Id) and later accesses
                // return the cached table.
                if (this.DefaultProductCount > 0)
                {
                    if (!IsCheckDefaultProduct)
                    {
                        TableDAL tableDAL = new TableDAL();
                        _DefaultProduct = tableDAL.GetDefaultProduct(this.Id);
                        IsCheckDefaultProduct = true;
                    }
                }

                return _DefaultProduct;
            }
        }
        //刷新默认菜单数据集
        public void RefreshDefaultProduct()
        {
            // Replaces the table and clears both flags, so the next access to DefaultProductCount
            // or DefaultProduct queries TableDAL again.
            _DefaultProduct = new System.Data.DataTable();
            IsCheckDefaultProductCount = false;
            IsCheckDefaultProduct = false;
        }

		public override string ToString()
		{
			// For Id 5 and name "A1" this gives "5:A1".
			return _id.ToString() + ":" + _name;
		}
	}
}
