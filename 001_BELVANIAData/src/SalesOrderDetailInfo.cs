/*
 * Holds one sales order line as a plain data object, with a protected field and a public get/set
 * property for each column. It is filled either by a long positional constructor or from the
 * current row of an open SqlDataReader whose columns arrive by ordinal from 0 to 39. NULL columns
 * and parameters the constructor does not take leave the fields at their initializers. One stored
 * comment text is split on '@' into an open-item name and the comment itself. The fields and
 * LoadFromReader are protected, so derived types can read them and reuse the loader.
 */
using System;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
	/// <summary>
	/// online point of sales system
	/// </summary>
	[Serializable]
	public class SalesOrderDetailInfo
	{

		#region protected member

		/// <summary>
		/// 序列号
		/// </summary>
		protected Guid _salesOrderDetailGuid = Guid.NewGuid();
		/// <summary>
		/// 订单编号
		/// </summary>
		protected string	_salesOrderID = string.Empty;
         /// <summary>
        /// 订单详细行数
        /// </summary>
		protected int	_orderLineNumber;
        /// <summary>
        /// UserID
        /// </summary>
		protected int	_userID;
        /// <summary>
        /// 店员编号
        /// </summary>
        protected int _ServerUserID;
        /// <summary>
        /// 店铺编号
        /// </summary>
		protected int	_storeID;
        /// <summary>
        /// 班次编号
        /// </summary>
		protected int	_shiftID;
		/// <summary>
        /// 产品编号
		/// </summary>
		protected int	_productID;
         /// <summary>
        /// 终端编号
        /// </summary>
		protected int	_terminalID;
        /// <summary>
        /// 订单日期
        /// </summary>
		protected DateTime	_orderDate;
        /// <summary>
        /// 订单时间
        /// </summary>
		protected DateTime	_orderTime;
        /// <summary>
        /// 数量
        /// </summary>
		protected decimal	_quantity = 0;
        /// <summary>
        /// 价格
        /// </summary>
		protected decimal	_salesAmount = 0;
        /// <summary>
        /// 税额
        /// </summary>
		protected decimal	_taxAmount;
        /// <summary>
        /// 单价 
        /// </summary>
		protected decimal _unitPrice;
        /// <summary>
        /// 自定义优惠值
        /// </summary>
		protected decimal _OpenDiscountValue;
		/// <summary>
        /// 优惠员工编号
		/// </summary>
		protected int	_discountUserID;
        /// <summary>
        /// 优惠序列
        /// </summary>
		protected int	_discountID;
        /// <summary>
        /// 优惠金额=实际金额-不实际金额
        /// </summary>
		protected decimal	_discountAmount;
        /// <summary>
        /// 促销活动编号
        /// </summary>
		protected int	_promotionID;
        /// <summary>
        /// 促销活动优惠金额
        /// </summary>
		protected decimal	_promotionDiscountAmount;
        /// <summary>
        /// 点菜分类;级别类型编号
        /// </summary>
		protected int	_PriceTypeID;
        /// <summary>
        /// 销售分类编号
        /// </summary>
		protected int	_salesCategoryID;
        /// <summary>
        /// 删除菜品的用户编号（如丢单）
        /// </summary>
		protected int	_deletedUserID;
        /// <summary>
        /// 是否删除，没有用
        /// </summary>
		protected bool	_flagDeletion = false;
        /// <summary>
        /// 是否已经被发送到厨房
        /// </summary>
		protected bool _flagSentToKitchen = false;
        /// <summary>
        /// 如果删除原因:退货原因
        /// </summary>
        protected int _deletionReasonID = 0;
        /// <summary>
        /// 是否为子菜
        /// </summary>
		protected bool	_flagIsSubItem = false;
        /// <summary>
        /// 是否为外带
        /// </summary>
		protected bool	_flagToGo = false;
        /// <summary>
        /// 座位号
        /// </summary>
		protected int	_seatNumber;
         /// <summary>
        /// 是否被删除
        /// </summary>
		protected bool	_flagBeDeleted = false;
        /// <summary>
        /// 时价商品称重后生成的订单信息
        /// </summary>
        protected int _WeightRecognitionCount = 0;
        /// <summary>
        /// 空单商品名称
        /// </summary>
		protected string _OpenItem = String.Empty;
        /// <summary>
        /// 注释说明订单
        /// </summary>
		protected string _comment = String.Empty;
        /// <summary>
        /// 分单说明
        /// </summary>
        protected string _SplitBillComment = String.Empty;
        /// <summary>
        /// 最后一次更新时间
        /// </summary>
		protected DateTime _lastUpdateTime = DateTime.Now; 
        /// <summary>
        /// 是否为AYCE产品
        /// </summary>
		protected bool _IsAyce = false;
        /// <summary>
        /// 如果为餐厅自动类型，这为父项目。
        /// </summary>
        protected Guid _parentOrderItemGuid;
        /// <summary>
        /// 订单排序号
        /// </summary>
        protected int _OrderingNumber = 0;
        /// <summary>
        /// 微信ID
        /// </summary>
        protected string _WxID = String.Empty;
        /// <summary>
        /// 是否是手机 0:台式机或者收银机 1：手机
        /// </summary>
        protected bool _FlagMobile = false;
        #endregion


        #region constructor
        /// <summary>
        /// Every field keeps its initializer: a new random Guid, empty strings, false flags, zero
        /// numbers, Guid.Empty for the parent, DateTime.MinValue for OrderDate and OrderTime, and
        /// the construction time for LastUpdateTime.
        /// </summary>
        public SalesOrderDetailInfo(){}
		/// <summary>
		/// Arguments are matched by position, so callers must keep this exact order. ServerUserID,
		/// PriceTypeID, OrderingNumber, SplitBillComment, WxID, FlagMobile and
		/// WeightRecognitionCount are not parameters and keep their defaults.
		/// </summary>
		public SalesOrderDetailInfo(Guid _salesOrderDetailGuid,  
			string	salesOrderID,  
			int	orderLineNumber,  
			int	userID,  
			int	storeID,  
			int	shiftID,  
			int	productID,  
			int	terminalID,  
			DateTime	orderDate,  
			DateTime	orderTime,  
			decimal	quantity,  
			decimal	salesAmount,  
			decimal	taxAmount,  
			decimal	unitPrice,  
			int	discountUserID,  
			int	discountID,  
			decimal	discountAmount,  
			int	promotionID,  
			decimal	promotionDiscountAmount,  
			int	salesCategoryID,  
			int	deletedUserID,  
			bool	flagDeletion,  
			bool	flagSentToKitchen,  
            int deletionReasonID,
			bool	flagIsSubItem,  
			bool	flagToGo,  
			int	seatNumber,  
            string  Comment,
			bool	flagBeDeleted,bool IsAyce,Guid parentOrderItemGuid
            ,DateTime lastUpdateTime,
            decimal OpenDiscountValue    
			)
		{
			// The first parameter has the same name as the field, so the this. prefix is what
			// makes the value reach the field; without it the parameter would be assigned to
			// itself.
			this._salesOrderDetailGuid = _salesOrderDetailGuid;
			this._salesOrderID = salesOrderID;
			this._orderLineNumber = orderLineNumber;
			this._userID = userID;
			this._storeID = storeID;
			this._shiftID = shiftID;
			this._productID = productID;
			this._terminalID = terminalID;
			this._orderDate = orderDate;
			this._orderTime = orderTime;
			this._quantity = quantity;
			this._salesAmount = salesAmount;
			this._taxAmount = taxAmount;
			this._unitPrice = unitPrice;
			this._discountUserID = discountUserID;
			this._discountID = discountID;
			this._discountAmount = discountAmount;
			this._promotionID = promotionID;
			this._promotionDiscountAmount = promotionDiscountAmount;
			this._salesCategoryID = salesCategoryID;
			this._deletedUserID = deletedUserID;
			this._flagDeletion = flagDeletion;
			this._flagSentToKitchen = flagSentToKitchen;
            this._deletionReasonID = deletionReasonID;
			this._flagIsSubItem = flagIsSubItem;
			this._flagToGo = flagToGo;
			this._seatNumber = seatNumber;
            // Comment must not be null, because calling Split on null throws a
            // NullReferenceException. The text is cut at '@' before it is stored.
            string[] OpenItems = Comment.Split('@');
            // Only text with exactly one '@' is kept. For example "Steak@no salt" gives OpenItem
            // "Steak" and Comment "no salt", and "@rare" gives an empty OpenItem and Comment
            // "rare". Text with no '@' or with several leaves both fields empty.
            if (OpenItems.Length == 2)
            {
                _OpenItem = OpenItems[0];
                _comment = OpenItems[1];
            }
			this._flagBeDeleted = flagBeDeleted; 
			this._IsAyce = IsAyce;
			this._parentOrderItemGuid = parentOrderItemGuid;
            // Replaces the construction-time default with the caller's timestamp.
            this._lastUpdateTime = lastUpdateTime;
            this._OpenDiscountValue = OpenDiscountValue;
		}

        /// <summary>
        /// Reads whatever row the reader is positioned on, so the caller must already have called
        /// Read and got true.
        /// </summary>
        public SalesOrderDetailInfo(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        #endregion

        /// <summary>
        /// Reads each column by ordinal, so the query's SELECT list must follow the numbered order
        /// shown below; a reordered list would fill the wrong fields or make a typed getter throw
        /// InvalidCastException. Every column is checked with IsDBNull first, so a NULL leaves the
        /// field's current value. Quantity is read with GetDouble and converted, so that column
        /// must be floating point, while the money columns are read directly as decimal.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader skips all reads without an error, so the object keeps its
            // defaults.
            if (reader != null && (reader.IsClosed == false))
            {
                //0-SalesOrderDetailGuid
                if (reader.IsDBNull(0) == false) this._salesOrderDetailGuid = reader.GetGuid(0);
                
                //1-SalesOrderID
                if (reader.IsDBNull(1) == false) this._salesOrderID = reader.GetString(1);
                
                //2-OrderLineNumber
                if (reader.IsDBNull(2) == false) this._orderLineNumber = reader.GetInt32(2);
                
                //3-UserID
                if (reader.IsDBNull(3) == false) this._userID = reader.GetInt32(3);
                
                //4-StoreID
                if (reader.IsDBNull(4) == false) this._storeID = reader.GetInt32(4);
                
                //5-ShiftID
                if (reader.IsDBNull(5) == false) this._shiftID = reader.GetInt32(5);

                //6-ProductID
                if (reader.IsDBNull(6) == false) this._productID = reader.GetInt32(6);
                
                //7-TerminalID
                if (reader.IsDBNull(7) == false) this._terminalID = reader.GetInt32(7);
               
                //8-OrderDate
                if (reader.IsDBNull(8) == false) this._orderDate = reader.GetDateTime(8);

                //9-OrderTime
                if (reader.IsDBNull(9) == false) this._orderTime = reader.GetDateTime(9);
               
                //10-Quantity
                if (reader.IsDBNull(10) == false) this._quantity = Convert.ToDecimal(reader.GetDouble(10));
               
                //11-SalesAmount
                if (reader.IsDBNull(11) == false) this._salesAmount = reader.GetDecimal(11);
               
                //12-TaxAmount
                if (reader.IsDBNull(12) == false) this._taxAmount = reader.GetDecimal(12);
               
                //13-UnitPrice
                if (reader.IsDBNull(13) == false) this._unitPrice = reader.GetDecimal(13);
               
                //14-DiscountUserID
                if (reader.IsDBNull(14) == false) this._discountUserID = reader.GetInt32(14);
               
                //15-DiscountID
                if (reader.IsDBNull(15) == false) this._discountID = reader.GetInt32(15);
                
                //16-DiscountAmount
                if (reader.IsDBNull(16) == false) this._discountAmount = reader.GetDecimal(16);
                
                //17-PromotionID
                if (reader.IsDBNull(17) == false) this._promotionID = reader.GetInt32(17);
                
                //18-PromotionDiscountAmount
                if (reader.IsDBNull(18) == false) this._promotionDiscountAmount = reader.GetDecimal(18);
                
                //19-SalesCategoryID
                if (reader.IsDBNull(19) == false) this._salesCategoryID = reader.GetInt32(19);
                
                //20-DeletedUserID
                if (reader.IsDBNull(20) == false) this._deletedUserID = reader.GetInt32(20);
               
                //21-FlagDeletion
                if (reader.IsDBNull(21) == false) this._flagDeletion = reader.GetBoolean(21);
               
                //22-FlagSentToKitchen
                if (reader.IsDBNull(22) == false) this._flagSentToKitchen = reader.GetBoolean(22);

                //23-DeletionReasonID
                if (reader.IsDBNull(23) == false) this._deletionReasonID = reader.GetInt32(23);
                
                //24-FlagIsSubItem
                if (reader.IsDBNull(24) == false) this._flagIsSubItem = reader.GetBoolean(24);
               
                //25-FlagToGo
                if (reader.IsDBNull(25) == false) this._flagToGo = reader.GetBoolean(25);
               
                //26-SeatNumber
                if (reader.IsDBNull(26) == false) this._seatNumber = reader.GetInt32(26);

                //27-Comment
                if (reader.IsDBNull(27) == false)
                {
                    // Applies the same '@' split as the positional constructor, so the stored text
                    // is never kept whole in one field.
                    string[] OpenItems = reader.GetString(27).Split('@');
                    // A NULL column or text without exactly one '@' leaves OpenItem and Comment as
                    // empty strings.
                    if (OpenItems.Length == 2)
                    {
                        _OpenItem = OpenItems[0];
                        _comment = OpenItems[1];
                    }
                }
               
                //28-FlagBeDeleted
                if (reader.IsDBNull(28) == false) this._flagBeDeleted = reader.GetBoolean(28);
                
                //29-IsAyce
                if (reader.IsDBNull(29) == false) this._IsAyce = reader.GetBoolean(29);
                
                //30-ParentOrderItemGuid
                if (reader.IsDBNull(30) == false) this._parentOrderItemGuid = reader.GetGuid(30);
                
                //31-LastUpdateTime
                if (reader.IsDBNull(31) == false) this._lastUpdateTime = reader.GetDateTime(31);

                //32 OpenDiscountValue
                if (reader.IsDBNull(32) == false) this._OpenDiscountValue = reader.GetDecimal(32);

                //33 PriceTypeID
                if (reader.IsDBNull(33) == false) this._PriceTypeID = reader.GetInt32(33);

                //34 OrderingNumber
                if (reader.IsDBNull(34) == false) this._OrderingNumber = reader.GetInt32(34);

                //35 serverUserid
                if (reader.IsDBNull(35) == false) this._ServerUserID = reader.GetInt32(35);

                //36 SplitBillComment
                if (reader.IsDBNull(36) == false) this._SplitBillComment = reader.GetString(36);

                //37 WxID
                if (reader.IsDBNull(37) == false) this._WxID = reader.GetString(37);
                //38 FlagMobile
                if (reader.IsDBNull(38) == false) this._FlagMobile = reader.GetBoolean(38);

                //39 _WeightRecognitionCount
                if (reader.IsDBNull(39) == false) this._WeightRecognitionCount = reader.GetInt32(39);
            }
          
        }


		/// <summary>
        /// Flag Ayce 0:No 1:Yes
		/// </summary>
		public bool IsAyce
		{
			// Read from column 29 and set by the positional constructor, defaulting to false.
			get{ return _IsAyce;}
            set { _IsAyce = value; }
		}

		public Guid SalesOrderDetailGuid
		{
			// Starts as a new random Guid for every instance, so two default-built objects never
			// share a key until the constructor or reader replaces it.
			get{ return _salesOrderDetailGuid;}
			set{ _salesOrderDetailGuid = value;}
		}
        /// <summary>
        /// 如果为餐厅自动类型，这为父项目。
        /// </summary>
		public Guid ParentOrderItemGuid
		{
			// Stays Guid.Empty when never set or when column 30 is NULL, so compare against
			// Guid.Empty to tell that no parent was given.
			get{ return _parentOrderItemGuid;}
			set{ _parentOrderItemGuid = value;}
		}
		public string	SalesOrderID
		{
			// Defaults to an empty string rather than null.
			get{ return _salesOrderID;}
			set{ _salesOrderID = value;}
		}
        public string WxID
        {
            // Filled only from column 37 or through this setter, because the positional
            // constructor does not take it.
            get { return _WxID; }
            set { _WxID = value; }
        }
        public bool FlagMobile
        {
            // Filled only from column 38 or through this setter.
            get { return _FlagMobile; }
            set { _FlagMobile = value; }
        }
		public int	OrderLineNumber
		{
			get{ return _orderLineNumber;}
			set{ _orderLineNumber = value;}
		}
		public int	UserID
		{
			get{ return _userID;}
			set{ _userID = value;}
		}
        /// <summary>
        /// 店员编号
        /// </summary>
		public int	ServerUserID
		{
			// Loaded from column 35 and kept apart from UserID. The positional constructor leaves
			// it at 0.
			get{ return _ServerUserID;}
			set{ _ServerUserID = value;}
		}
		public int	StoreID
		{
			get{ return _storeID;}
			set{ _storeID = value;}
		}
		public int	ShiftID
		{
			get{ return _shiftID;}
			set{ _shiftID = value;}
		}
		public int	ProductID
		{
			get{ return _productID;}
			set{ _productID = value;}
		}
		public int	TerminalID
		{
			get{ return _terminalID;}
			set{ _terminalID = value;}
		}
		public DateTime	OrderDate
		{
			// The date and the time of the order are kept in two separate DateTime fields, loaded
			// from columns 8 and 9; both are DateTime.MinValue until set.
			get{ return _orderDate;}
			set{ _orderDate = value;}
		}
		public DateTime	OrderTime
		{
			get{ return _orderTime;}
			set{ _orderTime = value;}
		}
		public decimal	Quantity
		{
			// Column 10 is read as a double and converted to decimal, so values carry the
			// precision of the double that was read.
			get{ return _quantity;}
			set{ _quantity = value;}
		}
        /// <summary>
        /// 分单说明
        /// </summary>
        public string SplitBillComment
        {
            // Loaded from column 36 as whole text and not taken part in the '@' split.
            get { return _SplitBillComment; }
            set { _SplitBillComment = value; }
        }
		public decimal	SalesAmount
		{
			get{ return _salesAmount;}
			set{ _salesAmount = value;}
		}
		public decimal	TaxAmount
		{
			get{ return _taxAmount;}
			set{ _taxAmount = value;}
		}
		public decimal	UnitPrice
		{
			get{ return _unitPrice;}
			set{ _unitPrice = value;}
		}

        public int  PriceTypeID
        {
            // Loaded only from column 33 or through this setter; the positional constructor leaves
            // it at 0.
            get { return _PriceTypeID; }
            set { _PriceTypeID = value; }
        }

		public int	DiscountUserID
		{
			get{ return _discountUserID;}
			set{ _discountUserID = value;}
		}
		public int	DiscountID
		{
			get{ return _discountID;}
			set{ _discountID = value;}
		}
		public decimal	DiscountAmount
		{
			get{ return _discountAmount;}
			set{ _discountAmount = value;}
		}
		public int	PromotionID
		{
			get{ return _promotionID;}
			set{ _promotionID = value;}
		}
		public decimal	PromotionDiscountAmount
		{
			get{ return _promotionDiscountAmount;}
			set{ _promotionDiscountAmount = value;}
		}
		public int	SalesCategoryID
		{
			get{ return _salesCategoryID;}
			set{ _salesCategoryID = value;}
		}
		public int	DeletedUserID
		{
			get{ return _deletedUserID;}
			set{ _deletedUserID = value;}
		}
		public bool	FlagDeletion
		{
			// Separate from FlagBeDeleted; the two come from columns 21 and 28, and setting one
			// never changes the other.
			get{ return _flagDeletion;}
			set{ _flagDeletion = value;}
		}
		public bool	FlagBeDeleted
		{
			// Loaded from column 28 and set by the positional constructor, defaulting to false.
			get{ return _flagBeDeleted;}
			set{ _flagBeDeleted = value;}
		}
		public bool	FlagSentToKitchen
		{
			get{ return _flagSentToKitchen;}
			set{ _flagSentToKitchen = value;}
		}
		public int	DeletionReasonID
		{
			// Defaults to 0 when column 23 is NULL or the value is never set.
			get{ return _deletionReasonID;}
			set{ _deletionReasonID = value;}
		}
        /// <summary>
        /// 时价商品称重后生成的订单信息
        /// </summary>
        public int WeightRecognitionCount
        {
            // Loaded only from column 39 or through this setter, defaulting to 0.
            get { return _WeightRecognitionCount; }
            set { _WeightRecognitionCount = value; }
        }
		public bool	FlagIsSubItem
		{
			get{ return _flagIsSubItem;}
			set{ _flagIsSubItem = value;}
		}
		public bool	FlagToGo
		{
			get{ return _flagToGo;}
			set{ _flagToGo = value;}
		}
		public int	SeatNumber
		{
			get{ return _seatNumber;}
			set{ _seatNumber = value;}
		}
        /// <summary>
        /// 空单商品名称
        /// </summary>
		public string	OpenItem
		{
			// The setter stores the value as-is; it does not rebuild the combined '@' text.
			get{ return _OpenItem;}
			set{ _OpenItem = value;}
		}
        /// <summary>
        /// 注释说明订单
        /// </summary>
		public string	Comment
		{
			// Holds only the part after the '@', not the raw stored text, and is empty when the
			// text could not be split.
			get{ return _comment;}
			set{ _comment = value;}
		}
		public DateTime	LastUpdateTime
		{
			// Defaults to DateTime.Now, local time, at construction, and is replaced by the
			// constructor argument or column 31.
			get{ return _lastUpdateTime;}
			set{ _lastUpdateTime = value;}
		}

        public decimal OpenDiscountValue
        {
            // Loaded from column 32 and taken as the last positional constructor argument.
            get { return _OpenDiscountValue; }
            set { _OpenDiscountValue = value; }
        }
        /// <summary>
        /// 订单排序号
        /// </summary>
        public int OrderingNumber
        {
            // Loaded only from column 34 or through this setter, defaulting to 0.
            get { return _OrderingNumber; }
            set { _OrderingNumber = value; }
        }

	}
}
