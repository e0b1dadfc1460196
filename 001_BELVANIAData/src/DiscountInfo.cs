/*
 * Carries one discount definition: its name, type and value-type ids, value and maximum value,
 * quantity range, tax and gift-card flags, dates, description and deletion flags. An object comes
 * from one of three places: the parameterless constructor plus property setters, the
 * field-by-field constructor, or, inside this assembly, the reader constructor. The reader
 * constructor copies the current row of an open SqlDataReader by column position. The properties
 * pass straight through to protected fields, so derived types can also set state directly.
 */
using System;
using System.Text;
using System.Data.SqlClient;
namespace BELVANIA.Data
{
    /// <summary>
    /// discount info
    /// </summary>
    [Serializable]
    public class DiscountInfo
    {
        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DiscountInfo "/> class.
        /// </summary>
        public DiscountInfo()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscountInfo"/> class.
        /// </summary>
        public DiscountInfo( string discountName, int discountTypeID,
            int discountValueTypeID, decimal discountValue, int minimumQuantity,
            int maximumQuantity, bool isDiscountTaxable,
            DateTime createDate, DateTime updateDate, string description, bool flagIsDeleted,
            bool flagOrderDiscount, bool flagOrderItemDiscount, bool flagBeDeleted)
		{
            // The id, the maximum value and the gift-card flag are not parameters here, so they
            // stay 0, 0 and false until set through their properties.
            _discountName = discountName;
            _discountTypeID = discountTypeID;
            _discountValueTypeID = discountValueTypeID;
            _discountValue = discountValue;
            _minimumQuantity = minimumQuantity;
            _maximumQuantity = maximumQuantity;
            _isDiscountTaxable = isDiscountTaxable;
            _createDate = createDate;
            _updateDate = updateDate;
            _description = description;
            _flagIsDeleted = flagIsDeleted;
            _flagOrderDiscount = flagOrderDiscount;
            _flagOrderItemDiscount = flagOrderItemDiscount;
            _flagBeDeleted = flagBeDeleted;
      
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscountInfo"/> class.
        /// </summary>
        internal DiscountInfo(SqlDataReader reader) 
        {
            // Internal, so only code in this assembly can build a discount straight from a reader.
            // The reader must already be on a row, since LoadFromReader reads the current row
            // without calling Read.
            LoadFromReader(reader);
        }
        
        #endregion

        #region 私有变量

        protected int _discountID; 
        protected int _discountTypeID; 
        protected int _discountValueTypeID; 
        protected decimal _discountValue; 
        /// <summary>
        /// _discountValueMax and _flagIsGiftCard are filled from reader columns 15 and 14, near the
        /// end of the row, not in the order they are declared here.
        /// </summary>
        protected decimal _discountValueMax;
        protected int _minimumQuantity; 
        protected int _maximumQuantity;
        protected bool _isDiscountTaxable;
        protected bool _flagIsGiftCard; 
        protected DateTime _createDate; 
        protected DateTime _updateDate; 
        /// <summary>
        /// String fields start as empty strings, so a NULL column or an unset value reads back as
        /// empty rather than null.
        /// </summary>
        protected string _discountName = string.Empty; 
        protected string _description = string.Empty;
        protected bool _flagIsDeleted; 
        protected bool _flagOrderDiscount; 
        protected bool _flagOrderItemDiscount;
        protected bool _flagBeDeleted;

        #endregion

        #region 属性

        ///<summary>
        ///DiscountID
        ///</summary>
        public int DiscountID
        {
            // DiscountID is not set by the field-by-field constructor; it comes from reader column
            // 0 or from this setter.
            get { return _discountID; }
            set{ _discountID = value; }
        }
        /// <summary>
        /// DiscountName
        /// </summary>
        public string DiscountName
        {
            get { return _discountName; }
            set{ _discountName = value; }
        }
        /// <summary>
        /// DiscountTypeID
        /// </summary>
        public int DiscountTypeID
        {
            get { return _discountTypeID; }
            set{ _discountTypeID = value; }
        }
        /// <summary>
        /// DiscountValueTypeID
        /// </summary>
        public int DiscountValueTypeID
        {
            get { return _discountValueTypeID; }
            set{ _discountValueTypeID = value; }
        }
        /// <summary>
        /// DiscountValue
        /// </summary>
        public decimal DiscountValue
        {
            get { return _discountValue; }
            set { _discountValue = value; }
        }

        public decimal DiscountValueMax
        {
            get { return _discountValueMax; }
            set { _discountValueMax = value; }
        }

        /// <summary>
        /// MinimumQuantity
        /// </summary>
        public int MinimumQuantity
        {
            get { return _minimumQuantity; }
            set{ _minimumQuantity = value; }
        }
        /// <summary>
        /// MaximumQuantity
        /// </summary>
        public int MaximumQuantity
        {
            get { return _maximumQuantity; }
            set{ _maximumQuantity = value; }
        }
        /// <summary>
        /// IsDiscountTaxable
        /// </summary>
        public bool IsDiscountTaxable
        {
            get { return _isDiscountTaxable; }
            set{ _isDiscountTaxable = value; }
        }

        public bool FlagIsGiftCard
        {
            get { return _flagIsGiftCard; }
            set { _flagIsGiftCard = value; }
        }

        /// <summary>
        /// CreateDate
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createDate; }
            set{ _createDate = value; }
        }
        /// <summary>
        /// UpdateDate
        /// </summary>
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set{ _updateDate = value; }
        }
        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set{ _description = value; }
        }
        /// <summary>
        /// PrizeRate: the prize bands of the discount, a list separated by spaces, commas, ';' or '|'
        /// </summary>
        public string PrizeRate { get; set; }
        /// <summary>
        /// FlagIsDeleted
        /// </summary>
        public bool FlagIsDeleted
        {
            get { return _flagIsDeleted; }
            set{ _flagIsDeleted = value; }
        }
        /// <summary>
        /// FlagOrderDiscount
        /// </summary>
        public bool FlagOrderDiscount
        {
            get { return _flagOrderDiscount; }
            set{ _flagOrderDiscount = value; }
        }
        /// <summary>
        /// FlagOrderItemDiscount
        /// </summary>
        public bool FlagOrderItemDiscount
        {
            get { return _flagOrderItemDiscount; }
            set{ _flagOrderItemDiscount = value; }
        }
        /// <summary>
        /// FlagBeDeleted
        /// </summary>
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }
        #endregion
        #region 读取实体

        /// <summary>
        /// Copies the current reader row into the fields by column positions 0 to 16. PrizeRate is
        /// not among them, so on a reader-built object it stays null.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader is ignored, and the object keeps its defaults: zeros, false
            // flags, empty strings and DateTime.MinValue for both dates.
            if( reader != null && !reader.IsClosed )
            {
                // Each column is skipped when NULL, leaving the field's default. A present value
                // must match the getter's type exactly, since SqlDataReader getters do not
                // convert: columns 4 and 15 must be decimal and columns 7 and 11 to 16 must be
                // bit, or an InvalidCastException follows.
                if (!reader.IsDBNull(0)) _discountID = reader.GetInt32(0);
			    if (!reader.IsDBNull(1)) _discountName = reader.GetString(1);
			    if (!reader.IsDBNull(2)) _discountTypeID = reader.GetInt32(2);
			    if (!reader.IsDBNull(3)) _discountValueTypeID = reader.GetInt32(3);
			    if (!reader.IsDBNull(4)) _discountValue = reader.GetDecimal(4);
			    // Minimum and maximum quantity are stored as read; nothing here checks that the
			    // minimum is not above the maximum.
			    if (!reader.IsDBNull(5)) _minimumQuantity = reader.GetInt32(5);
			    if (!reader.IsDBNull(6)) _maximumQuantity = reader.GetInt32(6);
			    if (!reader.IsDBNull(7)) _isDiscountTaxable = reader.GetBoolean(7);
                if (!reader.IsDBNull(8)) _createDate = reader.GetDateTime(8);
                if (!reader.IsDBNull(9)) _updateDate = reader.GetDateTime(9);
                if (!reader.IsDBNull(10)) _description = reader.GetString(10);
                if (!reader.IsDBNull(11)) _flagIsDeleted = reader.GetBoolean(11);
                if (!reader.IsDBNull(12)) _flagOrderDiscount = reader.GetBoolean(12);
                if (!reader.IsDBNull(13)) _flagOrderItemDiscount = reader.GetBoolean(13);
                // Columns 14 to 16 hold the gift-card flag, the maximum value and the second
                // deletion flag. A query that stops at column 13 makes IsDBNull(14) throw
                // IndexOutOfRangeException.
                if (!reader.IsDBNull(14)) _flagIsGiftCard = reader.GetBoolean(14);
                if (!reader.IsDBNull(15)) _discountValueMax = reader.GetDecimal(15);
                if (!reader.IsDBNull(16)) _flagBeDeleted = reader.GetBoolean(16);
            }
        }
        #endregion
    }
}
