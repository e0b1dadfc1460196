/*
 * Maps one row of the SalesOrder table to an in-memory order, and holds the queries and statements
 * that read, insert, update, soft-delete, lock and reopen such orders in databases chosen by
 * terminal number or connection string. Every read that loads whole orders selects the column list
 * from getfields. LoadFromReader then takes those columns by position, so each row becomes an
 * object through the SqlDataReader constructor. Writes build SQL text from the object's fields:
 * GetTime normalises dates and SqlText doubles quotes. Many calls borrow a connection from
 * ConnectionPool.ConnectionPool and return it with Close afterwards. Many failures are logged
 * through Cache.WriteLog or WriteLog and come back as empty, null, false or default results rather
 * than exceptions.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using BELVANIA;

namespace BELVANIA.Data
{
    /// <summary>
    /// Each instance holds one order's column values, and the same class also carries the
    /// data-access methods, so a query is called on one instance and returns new instances or lists
    /// of them. Fields start at the initializers below and keep them for any column that comes back
    /// NULL.
    /// </summary>
    [Serializable]
    public class SalesOrderDAO
    {
        /// <summary>
        /// Returns the first column of every row produced by the command named
        /// spSalesOrder_GetUnCheckOrderIDS, in the order the rows arrive. When the pool gives no
        /// connection the list is empty.
        /// </summary>
        public List<string> GetUnCheckOrderIDS(string Connstr) {
            List<string> ret = new List<string>();
            // The SqlServer helper carries the connection and command text; its RowsList call is
            // what runs the command.
            SqlServer sql = new SqlServer();
            //注意connect
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Connstr, "SalesOrderDAO.GetUnCheckOrderIDS");
            if (_conn != null) {
                sql.Connection = _conn;
                sql.CmdText = "spSalesOrder_GetUnCheckOrderIDS";

                // Each row arrives as a list of strings, and only its first value is kept.
                IList<IList<string>> rows = sql.RowsList();

                for(int i = 0; i < rows.Count; i++) {
                    ret.Add(rows[i][0]);
                }
            }
            return ret;
        }
        #region Attributes

        /// <summary>
        /// Key of the order: every UPDATE built from this instance's fields targets the row whose
        /// SalesOrderID equals this value.
        /// </summary>
        protected string _salesOrderID = string.Empty;
        protected int _salesCategoryID;
        /// <summary>
        /// Loaded from OrderStartDateTime and written back through GetTime, so a start more than a
        /// year old is saved as the current time.
        /// </summary>
        protected DateTime _orderStartDateTime;
        /// <summary>
        /// Loaded from the database, but the UPDATE builders never write it: they set
        /// OrderEndDateTime to the server's GETDATE() instead. Only the INSERT statements write
        /// this field, through GetTime.
        /// </summary>
        protected DateTime _orderEndDateTime;
        protected int _storeID;
        protected int _costCentreID;
        protected int _tableID;
        /// <summary>
        /// Written through GetTime, so a value more than a year old, including the default
        /// DateTime.MinValue, is stored as the current time.
        /// </summary>
        protected DateTime _reciptDateTime;
        /// <summary>
        /// Bool fields go into the SQL text as 'True' or 'False' inside quotes, and SQL Server
        /// converts those strings to bit 1 or 0.
        /// </summary>
        protected bool _flagSalesOrderSplitted;
        protected string _originalSalesOrderID = string.Empty;
        protected bool _flagSuspend;
        protected bool _flagOrderSettled;
        protected int _guestCount;
        protected decimal _totalSalesAmounNoTaxNoDiscount;
        protected decimal _totalOrderItemsDiscount;
        protected decimal _totalOrderDiscount;
        protected decimal _totalOrderItemTaxes;
        protected decimal _totalTaxes;
        /// <summary>
        /// IsModify compares the stored column with the caller's Amount, and GetSalesOrders adds
        /// TotalTaxes to it for its listing.
        /// </summary>
        protected decimal _totalReceivedAmount;
        protected decimal _totalTips;
        /// <summary>
        /// Kept apart from _totalTips; each has its own column in every load, insert and update.
        /// </summary>
        protected decimal _TipsAmount = 0;
        /// <summary>
        /// Not a parameter of the long constructor, so that constructor leaves it at 0. It is
        /// loaded from and saved to the RoundAmount column.
        /// </summary>
        protected decimal _roundAmount = 0;
        protected decimal _loyaltyRewardAmount;
        protected decimal _loyaltyRedemptionAmount;
        protected decimal _giftCardRedemptionAmount;
        protected int _cashierID;
        protected int _discountID;
        protected bool _flagSentToKitchen;
        protected bool _flagReceiptReprinted;
        protected bool _flagSynchronized;
        /// <summary>
        /// Guid.Empty until set; the SQL builders write it as its standard 36-character text inside
        /// quotes.
        /// </summary>
        protected Guid _customerID = Guid.Empty;
        protected int _orderDispatchTypeID;
        protected bool _flagOnAccount;
        protected bool _flagNetSale;
        /// <summary>
        /// Soft-delete flag: rows with it set stay in the table, and most reads filter them out
        /// with [FlagBeDeleted] = '0'. The Delete methods set it in the database and UndoCancel
        /// clears it.
        /// </summary>
        protected bool _flagBeDeleted;
        protected bool _DiscountWithWholeOrder = false;
        /// <summary>
        /// Maps to the CheckoutStatus column; ReOpenCheck clears that column to an empty string.
        /// </summary>
        protected string _CheckoutStaus = string.Empty;
        protected int _OrderDiscountUserID;
        protected int _NumberOfPeople;
        protected bool _IsAyce;
        /// <summary>
        /// Stored in the AycePrice column. GetAycePriceByTime reads prices from a separate table
        /// and does not set this field.
        /// </summary>
        protected decimal _AycePrice;
        protected decimal _TotalChangeAmount;
        protected decimal _OpenDiscountValue = 0;
        protected decimal _GiftCardDiscountValue = 0;
        protected bool _flagReprinted;
        /// <summary>
        /// Starts at 1. UpdatePrintNumber copies it to the order and to every detail line of the
        /// order still at OrderingNumber 0.
        /// </summary>
        protected int _PrintNumber = 1;
        /// <summary>
        /// No statement in this class reads or writes a column for it, so it lives only in memory.
        /// </summary>
        protected int _PrintLineNumber = 1;
        /// <summary>
        /// SetLockStatus sets the LockStatus column in the database; UndoCancel and ReOpenCheck
        /// reset it to 0.
        /// </summary>
        protected int _LockStatus = 0;
        /// <summary>
        /// GetMultOrderNumber reads the SeatNumber values of open orders on a table to find the
        /// lowest free number. UpdateTableID writes it together with the table.
        /// </summary>
        protected int _SeatNumber = 0;
        protected int _DeliveryUserID = 0;
        /// <summary>
        /// The UPDATE builders write it only when it is above 0, so the default 0 leaves the stored
        /// seller untouched. The INSERT statements always write it.
        /// </summary>
        protected int _SalesUserID = 0;
        protected string _GiftCardNumber = string.Empty;
        protected string _Priority = string.Empty;
        /// <summary>
        /// Starts at 1, not 0, and is loaded from the DeleteUserID column. No statement here writes
        /// it back from this field.
        /// </summary>
        protected int _DeletedUserID = 1;
        protected int _OpenTableUserID = 0;
        /// <summary>
        /// Loaded from the DeleteAction column, which the four-argument Delete and UndoCancel set
        /// from their action argument.
        /// </summary>
        protected string _DeletedReson = string.Empty;
        #endregion

        #region Constructors

        public SalesOrderDAO()
        {
        }

        /// <summary>
        /// Copies each argument into its field. Fields that have no parameter here keep their
        /// initializers: round amount, seat number, lock status, the Ayce values, gift card number
        /// and discount, whole-order discount, and the delivery, sales and open-table users.
        /// </summary>
        public SalesOrderDAO(string salesOrderID, int salesCategoryID, DateTime orderStartDateTime, DateTime orderEndDateTime, int storeID, int costCentreID, int tableID, DateTime reciptDateTime, bool flagSalesOrderSplitted, string originalSalesOrderID, bool flagSuspend, bool flagOrderSettled, int guestCount, decimal totalSalesAmounNoTaxNoDiscount, decimal totalOrderItemsDiscount, decimal totalOrderDiscount, decimal totalOrderItemTaxes, decimal totalTaxes, decimal totalReceivedAmount, decimal totalTips, decimal loyaltyRewardAmount, decimal loyaltyRedemptionAmount, decimal giftCardRedemptionAmount, int cashierID, int discountID, bool flagSentToKitchen, bool flagReceiptReprinted, bool flagSynchronized, Guid customerID, int orderDispatchTypeID, bool flagOnAccount, bool flagNetSale, bool flagBeDeleted, int OrderDiscountUserID, decimal TotalChangeAmount, string CheckoutStaus, bool flagReprinted, decimal OpenDiscountValue,int PrintNumber,decimal TipsAmount)
        {
            this._salesOrderID = salesOrderID;
            this._salesCategoryID = salesCategoryID;
            this._orderStartDateTime = orderStartDateTime;
            this._orderEndDateTime = orderEndDateTime;
            this._storeID = storeID;
            this._costCentreID = costCentreID;
            this._tableID = tableID;
            this._reciptDateTime = reciptDateTime;
            this._flagSalesOrderSplitted = flagSalesOrderSplitted;
            this._originalSalesOrderID = originalSalesOrderID;
            this._flagSuspend = flagSuspend;
            this._flagOrderSettled = flagOrderSettled;
            this._guestCount = guestCount;
            this._totalSalesAmounNoTaxNoDiscount = totalSalesAmounNoTaxNoDiscount;
            this._totalOrderItemsDiscount = totalOrderItemsDiscount;
            this._totalOrderDiscount = totalOrderDiscount;
            this._totalOrderItemTaxes = totalOrderItemTaxes;
            this._totalTaxes = totalTaxes;
            this._totalReceivedAmount = totalReceivedAmount;
            this._totalTips = totalTips;
            this._TipsAmount = TipsAmount;
            this._loyaltyRewardAmount = loyaltyRewardAmount;
            this._loyaltyRedemptionAmount = loyaltyRedemptionAmount;
            this._giftCardRedemptionAmount = giftCardRedemptionAmount;
            this._cashierID = cashierID;
            this._discountID = discountID;
            this._flagSentToKitchen = flagSentToKitchen;
            this._flagReceiptReprinted = flagReceiptReprinted;
            this._flagSynchronized = flagSynchronized;
            this._customerID = customerID;
            this._orderDispatchTypeID = orderDispatchTypeID;
            this._flagOnAccount = flagOnAccount;
            this._flagNetSale = flagNetSale;
            this._flagBeDeleted = flagBeDeleted;
            this._OrderDiscountUserID = OrderDiscountUserID;
            this._TotalChangeAmount = TotalChangeAmount;
            this._CheckoutStaus = CheckoutStaus;
            this._flagReprinted = flagReprinted;
            this._OpenDiscountValue = OpenDiscountValue;
            this._Priority = Priority;
            this._PrintNumber = PrintNumber;
        }

        /// <summary>
        /// The reader must already sit on a row (Read() returned true) whose columns follow
        /// getfields. Each query below builds its SELECT from getfields for this reason.
        /// </summary>
        public SalesOrderDAO(SqlDataReader reader) {
            LoadFromReader(reader);
        }
        #endregion 

        #region Properties

        public string SalesOrderID
        {
            get { return _salesOrderID; }
            set { _salesOrderID = value; }
		}
        public int SalesCategoryID
        {
            get { return _salesCategoryID; }
            set { _salesCategoryID = value; }
		}
        public DateTime OrderStartDateTime
        {
            get { return _orderStartDateTime; }
            set { _orderStartDateTime = value; }
		}
        public DateTime OrderEndDateTime
        {
            get { return _orderEndDateTime; }
            set { _orderEndDateTime = value; }
		}
        public int StoreID
        {
            get { return _storeID; }
            set { _storeID = value; }
		}
        public int CostCentreID
        {
            get { return _costCentreID; }
            set { _costCentreID = value; }
		}
        public int TableID
        {
            get { return _tableID; }
            set { _tableID = value; }
		}
        public DateTime ReciptDateTime
        {
            get { return _reciptDateTime; }
            set { _reciptDateTime = value; }
		}
        public bool FlagSalesOrderSplitted
        {
            get { return _flagSalesOrderSplitted; }
            set { _flagSalesOrderSplitted = value; }
		}
        public string OriginalSalesOrderID
        {
            get { return _originalSalesOrderID; }
            set { _originalSalesOrderID = value; }
		}
        public bool FlagSuspend
        {
            get { return _flagSuspend; }
            set { _flagSuspend = value; }
		}
        public bool FlagOrderSettled
        {
            get { return _flagOrderSettled; }
            set { _flagOrderSettled = value; }
		}
        public int GuestCount
        {
            get { return _guestCount; }
            set { _guestCount = value; }
		}
        public decimal TotalSalesAmounNoTaxNoDiscount
        {
            get { return _totalSalesAmounNoTaxNoDiscount; }
            set { _totalSalesAmounNoTaxNoDiscount = value; }
		}
        public decimal TotalOrderItemsDiscount
        {
            get { return _totalOrderItemsDiscount; }
            set { _totalOrderItemsDiscount = value; }
		}
        public decimal TotalOrderDiscount
        {
            get { return _totalOrderDiscount; }
            set { _totalOrderDiscount = value; }
		}
        public decimal TotalOrderItemTaxes
        {
            get { return _totalOrderItemTaxes; }
            set { _totalOrderItemTaxes = value; }
		}
        public decimal TotalTaxes
        {
            get { return _totalTaxes; }
            set { _totalTaxes = value; }
		}
        public decimal TotalReceivedAmount
        {
            get { return _totalReceivedAmount; }
            set { _totalReceivedAmount = value; }
		}
        public decimal TotalTips
        {
            get { return _totalTips; }
            set { _totalTips = value; }
        }
        /// <summary>
        /// Separate from TotalTips; both are loaded and saved in their own columns.
        /// </summary>
        public decimal TipsAmount
        {
            get { return _TipsAmount; }
            set { _TipsAmount = value; }
        }
        public decimal LoyaltyRewardAmount
        {
            get { return _loyaltyRewardAmount; }
            set { _loyaltyRewardAmount = value; }
		}
        public decimal LoyaltyRedemptionAmount
        {
            get { return _loyaltyRedemptionAmount; }
            set { _loyaltyRedemptionAmount = value; }
		}
        public decimal GiftCardRedemptionAmount
        {
            get { return _giftCardRedemptionAmount; }
            set { _giftCardRedemptionAmount = value; }
		}
        public int CashierID
        {
            get { return _cashierID; }
            set { _cashierID = value; }
		}
        /// <summary>
        /// Backed by _ActionUserID, which appears in no SQL in this class.
        /// </summary>
        public int ActionUserID
        {
            get { return _ActionUserID; }
            set { _ActionUserID = value; }
        }
        public int DiscountID
        {
            get { return _discountID; }
            set { _discountID = value; }
		}
        public bool FlagSentToKitchen
        {
            get { return _flagSentToKitchen; }
            set { _flagSentToKitchen = value; }
		}
        public bool FlagReceiptReprinted
        {
            get { return _flagReceiptReprinted; }
            set { _flagReceiptReprinted = value; }
		}
        public bool FlagSynchronized
        {
            get { return _flagSynchronized; }
            set { _flagSynchronized = value; }
		}
        public Guid CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
		}
        public int OrderDispatchTypeID
        {
            get { return _orderDispatchTypeID; }
            set { _orderDispatchTypeID = value; }
		}
        public bool FlagOnAccount
        {
            get { return _flagOnAccount; }
            set { _flagOnAccount = value; }
		}
        public bool FlagNetSale
        {
            get { return _flagNetSale; }
            set { _flagNetSale = value; }
		}
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }
        public bool DiscountWithWholeOrder
        {
            get { return _DiscountWithWholeOrder; }
            set { _DiscountWithWholeOrder = value; }
        }
        /// <summary>
        /// Backed by the CheckoutStatus column. GetCheckoutStatus reads that column straight from
        /// the database without loading an object.
        /// </summary>
        public string CheckoutStaus
        {
            get { return _CheckoutStaus; }
            set { _CheckoutStaus = value; }
        }
        public int OrderDiscountUserID
        {
            get { return _OrderDiscountUserID; }
            set { _OrderDiscountUserID = value; }
        }
        public int SalesUserID
        {
            get { return _SalesUserID; }
            set { _SalesUserID = value; }
        }
        public int OpenTableUserID
        {
            get { return _OpenTableUserID; }
            set { _OpenTableUserID = value; }
        }
        public int NumberOfPeople
        {
            get { return _NumberOfPeople; }
            set { _NumberOfPeople = value; }
        }
        public decimal AycePrice
        {
            get { return _AycePrice; }
            set { _AycePrice = value; }
        }
        public bool IsAyce
        {
            get { return _IsAyce; }
            set { _IsAyce = value; }
        }

        public decimal TotalChangeAmount {
            get { return _TotalChangeAmount; }
            set { _TotalChangeAmount = value; }
        }
        public decimal RoundAmount {
            get { return _roundAmount; }
            set { _roundAmount = value; }
        }
        public decimal OpenDiscountValue
        {
            get { return _OpenDiscountValue; }
            set { _OpenDiscountValue = value; }
        }
        public decimal GiftCardDiscountValue {
            get { return _GiftCardDiscountValue; }
            set { _GiftCardDiscountValue = value; }
        }
        /// <summary>
        /// 会员卡卡号
        /// </summary>
        public string GiftCardNumber {
            get { return _GiftCardNumber; }
            set { _GiftCardNumber = value; }
        }
        public bool FlagReprinted {
            get { return _flagReprinted; }
            set { _flagReprinted = value; }
        }
        /// <summary>
        /// 每列打印次数
        /// </summary>
        public int PrintNumber{
            get { return _PrintNumber; }
            set { _PrintNumber = value; }
        }
        /// <summary>
        /// 每列打印次数
        /// </summary>
        public int PrintLineNumber
        {
            get { return _PrintLineNumber; }
            set { _PrintLineNumber = value; }
        }
        /// <summary>
        /// Loaded from and saved to LockStatus. SetLockStatus changes the stored value directly, by
        /// order ID, without going through this property.
        /// </summary>
        public int LockStatus {
            get { return _LockStatus; }
            set { _LockStatus = value; }
        }
        public int SeatNumber {
            get { return _SeatNumber; }
            set { _SeatNumber = value; }
        }
        public int DeliveryUserID
        {
            get { return _DeliveryUserID; }
            set { _DeliveryUserID = value; }
        }
        /// <summary>
        /// Mirrors the DeleteUserID column when an order is loaded. Setting it here is not saved by
        /// Update or Insert.
        /// </summary>
        public int DeletedUserID
        {
            get { return _DeletedUserID; }
            set { _DeletedUserID = value; }
        }
        /// <summary>
        /// Mirrors the DeleteAction column when an order is loaded.
        /// </summary>
        public string DeletedReson
        {
            get { return _DeletedReson; }
            set { _DeletedReson = value; }
        }
        public string Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }
        #endregion
        /// <summary>
        /// Defaults to 0; only the ActionUserID property reads or writes it.
        /// </summary>
        private int _ActionUserID = 0;

        #region public methods

        /// <summary>
        /// Reads the columns by position with a running index c, so column k of the query must be
        /// entry k of getfields. Inserting a column in one list and not the other shifts every
        /// later value and can throw on a type mismatch. A NULL column leaves the field at its
        /// current value, which after the reader constructor is its initializer. A null or closed
        /// reader leaves the object unchanged.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed) {
                int c = 0;
                // c advances after every column, NULL or not, which keeps the later positions
                // aligned.
                if (!reader.IsDBNull(c)) this._salesOrderID = reader.GetString(c); c++;
                if (!reader.IsDBNull(c)) this._salesCategoryID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._orderStartDateTime = reader.GetDateTime(c); c++;
                if (!reader.IsDBNull(c)) this._orderEndDateTime = reader.GetDateTime(c); c++;
                if (!reader.IsDBNull(c)) this._storeID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._costCentreID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._tableID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._reciptDateTime = reader.GetDateTime(c); c++;
                if (!reader.IsDBNull(c)) this._flagSalesOrderSplitted = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._originalSalesOrderID = reader.GetString(c); c++;
                if (!reader.IsDBNull(c)) this._flagSuspend = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._flagOrderSettled = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._guestCount = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._totalSalesAmounNoTaxNoDiscount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._totalOrderItemsDiscount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._totalOrderDiscount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._totalOrderItemTaxes = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._totalTaxes = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._totalReceivedAmount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._totalTips = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._loyaltyRewardAmount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._loyaltyRedemptionAmount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._giftCardRedemptionAmount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._cashierID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._discountID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._flagSentToKitchen = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._flagReceiptReprinted = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._flagSynchronized = reader.GetBoolean(c); c++;
                // CustomerID must come back as a uniqueidentifier for GetGuid to succeed.
                if (!reader.IsDBNull(c)) this._customerID = reader.GetGuid(c); c++;
                if (!reader.IsDBNull(c)) this._orderDispatchTypeID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._flagOnAccount = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._flagNetSale = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._flagBeDeleted = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._IsAyce = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._AycePrice = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._NumberOfPeople = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._OrderDiscountUserID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._TotalChangeAmount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._CheckoutStaus = reader.GetString(c); c++;
                if (!reader.IsDBNull(c)) this._flagReprinted = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._OpenDiscountValue = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._PrintNumber = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._SeatNumber = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._LockStatus = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._roundAmount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._TipsAmount = reader.GetDecimal(c); c++;
                if (!reader.IsDBNull(c)) this._DeliveryUserID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._GiftCardNumber = reader.GetString(c); c++;
                if (!reader.IsDBNull(c)) this._Priority = reader.GetString(c); c++;
                // The DeleteUserID and DeleteAction columns land in _DeletedUserID and
                // _DeletedReson.
                if (!reader.IsDBNull(c)) this._DeletedUserID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._DeletedReson = reader.GetString(c); c++;
                // GiftCardDiscountValue is read as a double and then cast to decimal. GetDouble
                // does not convert, so the column has to arrive as a float value, or the call
                // throws InvalidCastException.
                if (!reader.IsDBNull(c)) this._GiftCardDiscountValue = (decimal)reader.GetDouble(c); c++;
                if (!reader.IsDBNull(c)) this._DiscountWithWholeOrder = reader.GetBoolean(c); c++;
                if (!reader.IsDBNull(c)) this._OpenTableUserID = reader.GetInt32(c); c++;
                if (!reader.IsDBNull(c)) this._SalesUserID = reader.GetInt32(c); c++;
            }

        }

        /// <summary>
        /// Looks for a pending reservation (Status 0, Validation 1, validated within the last 60
        /// minutes) whose table list contains CodeId. It tries each connection string in turn and
        /// returns the ReservationID as text from the first database that has one. On a match,
        /// CustomerID and People are filled from the same row. Otherwise they keep the caller's
        /// values and the method returns an empty string. TableAssociation is rebuilt for each row
        /// read, so afterwards it holds the tables of the matching row, or of the last row
        /// examined.
        /// </summary>
        public string GetReservationID(ref Guid CustomerID, 
            ref int People, 
            int CodeId, 
            ref List<int> TableAssociation, 
            List<string> connstr)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("		[ReservationID],{0}", Environment.NewLine);
            SB.AppendFormat("		[TableID],{0}", Environment.NewLine);
            SB.AppendFormat("		[CustomerID],{0}", Environment.NewLine);
            SB.AppendFormat("		[NumberOfPeople]{0}", Environment.NewLine);
            SB.AppendFormat("FROM [Res].[Reservation]{0}", Environment.NewLine);
            SB.AppendFormat("Where {0}", Environment.NewLine);
            // The cutoff is written into the SQL as the default text form of DateTime.Now minus 60
            // minutes, so only reservations validated after that moment qualify.
            SB.AppendFormat(" ([Status]=0 And [Validation]=1 And ValidationTime>'{0}'){1}", DateTime.Now.AddMinutes(-60), Environment.NewLine);
            // The statement depends on no argument, so it is built once and reused for every
            // database.
            string Sql = SB.ToString();
            foreach (string Conn in connstr) {
                SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Conn, "SalesOrderDAO.GetReservationID");
                if (_conn != null) {
                    try {
                        long reservationId = 0;
                        SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                        while (reader.Read()) {
                            // Cleared for each row so the list never mixes the tables of two
                            // reservations.
                            TableAssociation.Clear();
                            if (!reader.IsDBNull(0) && !reader.IsDBNull(1)) {
                                // Column 1 is read with GetString, so the reservation's TableID
                                // holds text listing one or more table numbers.
                                string result = reader.GetString(1);
                                // Splits on any of nine separator characters: "12,13-14" gives 12,
                                // 13 and 14. Adjacent separators produce empty pieces, which the
                                // length check skips.
                                string[] strs = result.Split(new char[]{' ',',','.','|','@','~','-','_','*'});
                                foreach (string str in strs) {
                                    if (str.Length > 0) {
                                        // A token that is not a whole number makes Convert.ToInt32
                                        // throw, and the empty catch skips it, so "12,A3" yields
                                        // only 12.
                                        try {
                                            int sn = Convert.ToInt32(str);
                                            // A number repeated in the text is kept once, and only
                                            // its first appearance is compared with CodeId.
                                            if (!TableAssociation.Contains( sn)) {
                                                TableAssociation.Add(sn);
                                                if (CodeId == sn) {
                                                    // Column 0 must be a bigint for GetInt64. The ID is
                                                    // taken only when one of this row's tables equals
                                                    // CodeId.
                                                    reservationId = reader.GetInt64(0);
                                                }
                                            }
                                        } catch {

                                        }
                                    }
                                }
                                // reservationId stays 0 until some row contains CodeId, so the
                                // first such row ends the scan and supplies the customer and party
                                // size.
                                if (reservationId > 0) {
                                    CustomerID = reader.GetGuid(2);
                                    People = reader.GetInt32(3);
                                    break;
                                }
                            }
                        }
                        // On success the reader and connection are closed before returning, and
                        // later connection strings are never tried.
                        reader.Close();
                        ConnectionPool.ConnectionPool.Close(_conn);
                        if (reservationId > 0) {
                            return Convert.ToString(reservationId);
                        }
                    } catch (Exception SQEx) {
                        // A SQL error in this database is logged with the statement text, and the
                        // loop goes on to the next connection string.
                        Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                    }
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return string.Empty;
        }

        /// <summary>
        /// Sets Status to 3 for the reservation with ID OrderID in every listed database, passing
        /// the ID as a parameter. Returns true if at least one database changed a row. An error in
        /// one database is ignored and the rest are still tried.
        /// </summary>
        public bool SetStatus(string OrderID, List<string> connstr) {//已经被入台，设置状态
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("Update [Res].[Reservation] {0}", Environment.NewLine);
            SB.AppendFormat("Set [Status]=3{0}", Environment.NewLine);
            SB.AppendFormat("Where ReservationID=@ReservationID{0}", Environment.NewLine);
            string Sql = SB.ToString();
            bool ret = false;
            foreach (string Conn in connstr) {
                try {
                    SqlConnection _conn =  ConnectionPool.ConnectionPool.Get(Conn, "Reservation.SetStatus");
                    if (_conn != null) {
                        SqlServer sql = new SqlServer();
                        sql.Connection = _conn;
                        sql.CmdText = Sql;
                        sql.Param("@ReservationID", OrderID, 50);
                        int res = sql.Execute();
                        if (res > 0) {
                            ret = true;
                        }
                    }
                } catch {

                }

            }
            return ret;
        }
        /// <summary>
        /// Returns the price of the first AycePrice row whose FromTime to ToTime range contains the
        /// time of dt, preferring a row for today's weekday over a DayID 0 row. Returns 0 when
        /// nothing matches or the query fails.
        /// </summary>
        public decimal GetAycePriceByTime(DateTime dt) {
            decimal price=0;
            // The time is encoded as HHMM: 18:45 becomes 1845 and 9:05 becomes 905. FromTime and
            // ToTime are compared in the same form, both ends inclusive.
            int time = dt.Hour * 100 + dt.Minute;
            // DayOfWeek counts Sunday as 0, so Sunday is remapped to 7, giving Monday 1 through
            // Sunday 7. The weekday comes from the current clock, not from dt.
            int day = (int)(DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Now.DayOfWeek);
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT Top 1 [Price]{0}", Environment.NewLine);
            SB.AppendFormat("FROM [Ayce].[AycePrice]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE ([DayID]=0 Or [DayID]={0}){1}", day, Environment.NewLine);
            SB.AppendFormat("And ([FromTime]<={0} and [ToTime]>={0}){1}", time, Environment.NewLine);
            // Descending DayID puts a weekday-specific row ahead of a DayID 0 row when both cover
            // the time, and TOP 1 keeps just that row.
            SB.AppendFormat("Order By DayID Desc{0}", Environment.NewLine);
            string Sql = SB.ToString();
            // Uses the pool's default connection, not one chosen by terminal number.
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read()) {
                        // Price must come back as a SQL decimal or money value for GetDecimal.
                        price = reader.GetDecimal(0);
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return price;
        }
        /// <summary>
        /// Builds a listing of orders joined with customer, cashier, seller, deleting user, audit
        /// comment and latest settlement. It skips IDs listed in Hiddens and sorts by end time,
        /// newest first. Returns null when the pool gives no connection.
        /// </summary>
        public DataTable GetSalesOrders(string cond,string Connstr ) {
            StringBuilder SB = new StringBuilder();
            // In this listing, TotalReceivedAmount is the received amount plus taxes, and Bonus is
            // order discount plus item discounts. OrderEndDateTime shows the latest settlement
            // time when the order has one, and the order's own end time otherwise.
            SB.AppendFormat("SELECT a.DeleteAction,l.[Comment],a.FlagBeDeleted,d.[FirstName]+''+d.[LastName] as delusername,a.FlagOrderSettled,a.[SalesOrderID],a.[TableID] ,IsNULL(s.SettlementDateTime,a.[OrderEndDateTime]) OrderEndDateTime,c.[FirstName],c.[LastName],c.[Phone],a.[TotalReceivedAmount]+a.[TotalTaxes] TotalReceivedAmount,a.TotalOrderDiscount+TotalOrderItemsDiscount Bonus,b.[FirstName]+' '+b.[LastName] as username,a.[CostCentreID],a.[SeatNumber] ,GuestCount,su.[FirstName]+' '+su.[LastName] as SaleUser{0}",Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder] a{0}", Environment.NewLine);
            SB.AppendFormat("left join [dbo].[Customer] c on a.[CustomerID]=c.[ID]{0}", Environment.NewLine);
            SB.AppendFormat("left join [dbo].[User] b on a.[CashierID]=b.[UserID] {0}", Environment.NewLine);
            SB.AppendFormat("left join [dbo].[User] su on a.[SalesUserID]=su.[UserID] {0}", Environment.NewLine);
            SB.AppendFormat("left join [dbo].[User] d on a.[DeleteUserID]=d.[UserID] {0}", Environment.NewLine);
            // Only AuditLog rows with LogTypeID 2 supply the Comment. An order with several such
            // rows appears once per row.
            SB.AppendFormat("left join [dbo].[AuditLog] l on a.[SalesOrderID]=l.[SalesOrderID] and l.[LogTypeID]=2 {0}", Environment.NewLine);
            // Settlement rows are grouped first, so each order joins to just its latest
            // SettlementDateTime.
            SB.AppendFormat("left join (select Max(SettlementDateTime) SettlementDateTime,SalesOrderID from dbo.Settlement group by SalesOrderID) s on a.SalesOrderID=s.SalesOrderID{0}", Environment.NewLine);
            SB.AppendFormat("WHERE a.[SalesOrderID] not in(Select ID from Hiddens) {0}", Environment.NewLine);
            // cond is trimmed and appended as raw SQL right after the WHERE clause, so it must
            // start with a connective such as AND, or be empty.
            SB.AppendFormat(cond.Trim());
            SB.AppendFormat(" Order by OrderEndDateTime desc");
            string Sql = SB.ToString();
            SqlServer sql = new SqlServer();
            DataTable table = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Connstr, "SalesOrderDAO.GetSalesOrders");
            if (_conn != null) {
                sql.Connection = _conn;
                // GetTable runs the text on the connection and returns the rows as a DataTable
                // with the columns named above.
                table = sql.GetTable(Sql);
            }
            return table;
        }
        /// <summary>
        /// Counts every SalesOrder row, soft-deleted ones included. Returns 1 when the pool gives
        /// no connection, because the text starts as "1".
        /// </summary>
        public int GetCount( string Connstr) {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT count(0){0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder] {0}", Environment.NewLine);
            string Sql = SB.ToString();
            SqlServer sql = new SqlServer();
            string table = "1";
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Connstr, "SalesOrderDAO.GetSalesOrders");
            if (_conn != null) {
                sql.Connection = _conn;
                // GetValue yields the count as text, which is converted to int on return.
                table = sql.GetValue(Sql);
            }
            return Convert.ToInt32(table);
        }
        /// <summary>
        /// Reads one column of the order's SalesOrderSequence row, named by NumberFiledName, and
        /// returns it as text. Returns an empty string when there is no row or anything throws.
        /// </summary>
        public string GetOrderLineNumber(string NumberFiledName, string SalesOrderID, string TerminalNumber)
        {
            string ret = string.Empty;
            try {
                StringBuilder SB = new StringBuilder();
                // SqlName doubles any ] so the name stays inside the brackets: "Line]No" becomes
                // [Line]]No].
                SB.AppendFormat("SELECT top(1) [{0}]{1} ", SqlName(NumberFiledName), Environment.NewLine);
                SB.AppendFormat("FROM [dbo].[SalesOrderSequence] {0} ", Environment.NewLine);
                SB.AppendFormat("WHERE SalesOrderID='{0}'{1} ", SqlText(SalesOrderID), Environment.NewLine);
                string Sql = SB.ToString();
                // TerminalNumber picks the database. The connection is closed right after the
                // scalar read, before the result is looked at.
                SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetOrderLineNumber");
                object result = SqlHelper.ExecuteScalar(_conn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(_conn);
                if (result != null) {
                    ret = result.ToString();
                }
            } catch {
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as GetUnCheckOrderIDS, run on spSalesOrder_GetCancelOrderIDS: one ID per
        /// row from the first column, or an empty list without a connection.
        /// </summary>
        public List<string> GetCancelOrderIDS(string Connstr) {
            List<string> ret = new List<string>();
            SqlServer sql = new SqlServer();
            //注意connect
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Connstr, "SalesOrderDAO.GetCancelOrderIDS");
            if (_conn != null) {
                sql.Connection = _conn;

                sql.CmdText = "spSalesOrder_GetCancelOrderIDS";

                IList<IList<string>> rows = sql.RowsList();

                for (int i = 0; i < rows.Count; i++) {
                    ret.Add(rows[i][0]);
                }
            }
            return ret;
        }
        /// <summary>
        /// Runs spSalesOrder_BringBackCancelOrder for the order and table. Returns an empty string
        /// on success or when no connection is available, and the SqlServer error text when Execute
        /// reports a negative result.
        /// </summary>
        public string BringBackCancelOrder(string Connstring, string OrderID, int TableID) {
            SqlServer sql = new SqlServer();
            string ret = string.Empty;
            //注意connect
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Connstring, "SalesOrderDAO.BringBackCancelOrder");
            if (_conn != null) {
                sql.Connection = _conn;
                sql.CmdText = "spSalesOrder_BringBackCancelOrder";
                sql.Param("@SalesOrderID", OrderID, 50);
                sql.Param("@TableID", TableID);
                int result = sql.Execute();
                if (result < 0) {
                    return sql.Error;
                }
            }
            return ret;
        }

        /// <summary>
        /// Lists the first-column IDs returned by spSalesOrder_RecentlyPaidOrders, or an empty list
        /// without a connection.
        /// </summary>
        public List<string> GetBringBackOrderIDS(string Connstr) {
            List<string> ret = new List<string>();
            SqlServer sql = new SqlServer();
            //注意connect
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Connstr, "SalesOrderDAO.GetBringBackOrderIDS");
            if (_conn != null) {
                sql.Connection = _conn;

                sql.CmdText = "spSalesOrder_RecentlyPaidOrders";

                IList<IList<string>> rows = sql.RowsList();

                for (int i = 0; i < rows.Count; i++) {
                    ret.Add(rows[i][0]);
                }
            }
            return ret;
        }
        public string BringBackOrder(string Connstring, string OrderID, int TableID) {
            SqlServer sql = new SqlServer();
            string ret = string.Empty;
            //注意connect
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Connstring, "SalesOrderDAO.BringBackOrder");
            if (_conn != null) {
                sql.Connection = _conn;
                sql.CmdText = "spSalesOrder_BringBackOrder";
                sql.Param("@SalesOrderID", OrderID, 50);
                sql.Param("@TableCode", TableID);
                int result = sql.Execute();
                if (result < 0) {
                    return sql.Error;
                }
            }
            return ret;
        }
        #region 
        /// <summary>
        /// Returns the 55 bracketed column names, comma-separated with a line break after each and
        /// no comma after the last, ready to sit between SELECT and FROM. LoadFromReader reads
        /// these by position, so both lists must change together and in the same order.
        /// </summary>
        public string getfields()
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderStartDateTime],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderEndDateTime],{0}", Environment.NewLine);
            SB.AppendFormat("		[StoreID],{0}", Environment.NewLine);
            SB.AppendFormat("		[CostCentreID],{0}", Environment.NewLine);
            SB.AppendFormat("		[TableID],{0}", Environment.NewLine);
            SB.AppendFormat("		[ReciptDateTime],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSalesOrderSplitted],{0}", Environment.NewLine);
            SB.AppendFormat("		[OriginalSalesOrderID],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSuspend],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagOrderSettled],{0}", Environment.NewLine);
            SB.AppendFormat("		[GuestCount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalSalesAmounNoTaxNoDiscount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemsDiscount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalOrderDiscount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemTaxes],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalTaxes],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalReceivedAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalTips],{0}", Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRewardAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRedemptionAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[GiftCardRedemptionAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[CashierID],{0}", Environment.NewLine);
            SB.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagReceiptReprinted],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSynchronized],{0}", Environment.NewLine);
            SB.AppendFormat("		[CustomerID],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderDispatchTypeID],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagOnAccount],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagNetSale],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            SB.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
            SB.AppendFormat("		[AycePrice],{0}", Environment.NewLine);
            SB.AppendFormat("		[NumberOfPeople],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderDiscountUserID],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalChangeAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[CheckoutStatus],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagReprinted],{0}", Environment.NewLine);
            SB.AppendFormat("		[OpenDiscountValue],{0}", Environment.NewLine);
            SB.AppendFormat("		[PrintNumber],{0}", Environment.NewLine);
            SB.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
            SB.AppendFormat("		[LockStatus],{0}", Environment.NewLine);
            SB.AppendFormat("		[RoundAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TipsAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[DeliveryUserID],{0}", Environment.NewLine);
            SB.AppendFormat("		[GiftCardNumber],{0}", Environment.NewLine);
            SB.AppendFormat("		[Priority],{0}", Environment.NewLine);
            // DeleteUserID and DeleteAction feed _DeletedUserID and _DeletedReson in
            // LoadFromReader.
            SB.AppendFormat("		[DeleteUserID],{0}", Environment.NewLine);
            SB.AppendFormat("		[DeleteAction],{0}", Environment.NewLine);
            SB.AppendFormat("		[GiftCardDiscountValue],{0}", Environment.NewLine);
            SB.AppendFormat("		[DiscountWithWholeOrder],{0}", Environment.NewLine);
            SB.AppendFormat("		[OpenTableUserID],{0}", Environment.NewLine);
            // SalesUserID is last and carries no comma. A column added after it needs the comma
            // moved and a matching read at the end of LoadFromReader.
            SB.AppendFormat("		[SalesUserID]{0}", Environment.NewLine);
            return SB.ToString();
        }
        /// <summary>
        /// 获取SalesOrder对象
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>SalesOrder对象列表</returns>
        public List<SalesOrderDAO> GetSalesOrderDAOs(string condition)
        {
            // Runs on the pool's default connection and always excludes soft-deleted rows; a given
            // condition is appended after AND as raw SQL. Rows become objects one by one through
            // the reader constructor. A failure part-way is logged, and the orders read so far are
            // returned.
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else SB.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return salesOrders;
        }
        /// <summary>
        /// 获取SalesOrder对象
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>SalesOrder对象列表</returns>
        public List<SalesOrderDAO> GetSalesOrderDAOs(string TerminalNumber, string condition) {
            // Unlike the one-argument overload, this one targets the database of TerminalNumber
            // and adds no deleted filter. An empty condition produces no WHERE clause and returns
            // every row.
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE  {0}", condition);
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "GetSalesOrderDAOs.TerminalNumber");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return salesOrders;
        }
        /// <summary>
        /// 获取SalesOrder对象
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>SalesOrder对象列表</returns>
        public List<SalesOrderDAO> GetSalesOrderDAOs(string condition,int count)
        {
            StringBuilder SB = new StringBuilder();
            // count is written after TOP as given. With no ORDER BY, the server decides which rows
            // come back.
            SB.AppendFormat("SELECT TOP {0}{1} ",count,Environment.NewLine);
            SB.AppendFormat(" {0} " ,getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else SB.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return salesOrders;
        }
        /// <summary>
        /// 获取SalesOrder对象
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>SalesOrder对象列表</returns>
        public List<SalesOrderDAO> GetSalesOrderDAOs(string TerminalNumber, string condition, int count) {
            // Terminal-specific TOP query with no deleted filter. An empty condition produces no
            // WHERE clause.
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT TOP {0}{1} ", count, Environment.NewLine);
            SB.AppendFormat(" {0} ", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE {0}", condition);
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "GetSalesOrderDAOs.TerminalNumber");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return salesOrders;
        }
        /// <summary>
        /// 获取SalesOrder对象
        /// </summary>
        /// <returns>SalesOrder对象列表</returns>

        public List<SalesOrderDAO> GetBringBackSalesOrderDAOs(string TerminalNumber)
        {
            // For each table, finds the latest OrderEndDateTime among orders that are unsettled,
            // soft-deleted, in cost centre 3 and started after the most recent opening in
            // OpenCloseOperation. It then returns the full rows matching that table and time,
            // highest SalesOrderID first. With no opening recorded, ISNULL moves the cutoff to one
            // day before now. Two orders on one table with the same latest end time both come
            // back.
            StringBuilder SB = new StringBuilder();
            SB.AppendLine("select ");
            SB.AppendLine(getfields());
            SB.AppendLine("from dbo.SalesOrder so");
            SB.AppendLine("inner join (");
            SB.AppendLine("select TableID DelTableID, max(OrderEndDateTime) DelOrderStartDateTime");
            SB.AppendLine("	from dbo.SalesOrder");
            SB.AppendLine("	where FlagOrderSettled =0");
            SB.AppendLine("		and FlagBeDeleted = 1");
            SB.AppendLine("	    And CostCentreID=3");
            SB.AppendLine("		and OrderStartDateTime > (");
            SB.AppendLine("			select ISNULL(max(OpenDateTime),DateAdd(Day,-1,getdate())) OpenDateTime");
            SB.AppendLine("			from dbo.OpenCloseOperation");
            SB.AppendLine("			where flagOpening = 1)");
            SB.AppendLine("	Group by TableID) deads");
            SB.AppendLine("on so.TableID = deads.DelTableID");
            SB.AppendLine("	and so.OrderEndDateTime = deads.DelOrderStartDateTime");
            SB.AppendLine("	Order By SalesOrderID DESC");
            string Sql = SB.ToString();
            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrder.GetBringBackSalesOrderDAOs");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return salesOrders;
        }
        /// <summary>
        /// Returns settled orders of one table in cost centre 3 that started Day calendar days
        /// before today. DATEDIFF counts day boundaries, so Day 0 means started today and Day 1
        /// yesterday, whatever the hour. Soft-deleted orders are not filtered out.
        /// </summary>
        public List<SalesOrderDAO> GetSalesOrdersByTable(string TerminalNumber, int TableID, int Day) {
            StringBuilder SB = new StringBuilder();
            SB.AppendLine("select ");
            SB.AppendLine(getfields());
            SB.AppendLine("from dbo.SalesOrder ");
            SB.AppendFormat("Where TableID = '{0}'and CostCentreID='3' and FlagOrderSettled='1' and DATEDIFF(day,OrderStartDateTime,GETDATE())={1}", TableID,Day).AppendLine();
            SB.AppendLine( " Order By SalesOrderID DESC");
            string Sql = SB.ToString();
            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrder.GetSalesOrdersByTable");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return salesOrders;
        }
        /// <summary>
        /// Same query keyed by cost centre instead of table, with no table condition. The
        /// connection tag reuses the GetSalesOrdersByTable label.
        /// </summary>
        public List<SalesOrderDAO> GetSalesOrdersByTakeOut(string TerminalNumber, int CostCentreID, int Day) {
            StringBuilder SB = new StringBuilder();
            SB.AppendLine("select ");
            SB.AppendLine(getfields());
            SB.AppendLine("from dbo.SalesOrder ");
            SB.AppendFormat("Where CostCentreID='{0}' and FlagOrderSettled='1' and DATEDIFF(day,OrderStartDateTime,GETDATE())={1}", CostCentreID, Day).AppendLine();
            SB.AppendLine(" Order By SalesOrderID DESC");
            string Sql = SB.ToString();
            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrder.GetSalesOrdersByTable");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return salesOrders;
        }

        /// <summary>
        /// 获取SalesOrder对象
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>SalesOrder对象</returns>

        public SalesOrderDAO GetSalesOrderDAO(string condition)
        {
            // Returns the first non-deleted order matching condition on the default connection.
            // Returns null when none matches, the pool gives no connection, or the query fails.
            // Without an ORDER BY, the server decides which match comes first.
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else SB.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string Sql = SB.ToString();

            SalesOrderDAO order = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read()) {
                        order = new SalesOrderDAO(reader);
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return order;
        }
        /// <summary>
        /// Returns non-deleted net-sale orders that are not settled, through the default-connection
        /// query of GetSalesOrderDAOs.
        /// </summary>
        public List<SalesOrderDAO> GetiSalesOrderDAOs(string ConnStr)
        {
            return GetSalesOrderDAOs("[FlagNetSale]='1' And [FlagOrderSettled]='0' And [FlagOrderSettled]='0'");
        }
        /// <summary>
        /// Picks the newest (highest SalesOrderID) order that is settled, not deleted and not yet
        /// flagged FlagSynchronizeToOrderhere, or null when there is none. UpdateOrderHere sets
        /// that flag, after which the next call returns the next such order.
        /// </summary>
        public SalesOrderDAO GetSyncSalesOrder(string TerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT Top 1 {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            // FlagSynchronizeToOrderhere is used only in this filter. It is not in getfields, so
            // it is never loaded into the object.
            SB.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [FlagSynchronizeToOrderhere]='0' And [FlagOrderSettled]='1' Order By [SalesOrderID] Desc");
            string Sql = SB.ToString();

            SalesOrderDAO order = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetSyncSalesOrder");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read()) {
                        order = new SalesOrderDAO(reader);
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return order;
        }
        /// <summary>
        /// Finds the lowest number from 1 upward that no open, non-deleted order on the table uses
        /// as SeatNumber, ignoring cost centres 1, 2 and 6. With seats {1, 2, 4} it returns 3. With
        /// no open orders it returns 1, which is also the result when the query fails or there is
        /// no connection.
        /// </summary>
        public int GetMultOrderNumber(string TerminalNumber, int TableId)
        {
            int OrderNumber = 1;
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT IsNULL(SeatNumber,0) SeatNumber " +
                " FROM [dbo].[SalesOrder]" +
                " WHERE [TableId]='{0}' and FlagOrderSettled=0  and FlagBeDeleted=0 and CostCentreID<>1 and CostCentreID<>2 and CostCentreID<>6 order by 1"
                , TableId
                );
                
            string Sql = SB.ToString();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetMultOrderNumber");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    List<int> list = new List<int>();
                    while (reader.Read()) {
                        int seatNumber = reader.GetInt32(0);
                        // A seat of 0 or below, including a NULL turned into 0 by IsNULL, counts
                        // as seat 1, so such an order blocks 1.
                        if (seatNumber < 1) seatNumber = 1;
                        list.Add(seatNumber);
                    }
                    reader.Close();
                    // Counts up from 1 until a number is absent from the list; the ORDER BY in the
                    // query does not affect the outcome.
                    while (list.Contains(OrderNumber)) {
                        OrderNumber++;
                    }
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return OrderNumber;
        }

        /// <summary>
        /// 获取未结账SalesOrder对象
        /// </summary>
        /// <param name="TerminalNumber">TerminalNumber</param>
        /// <param name="style">0:全部，1：快餐订单，2：桌面订单</param>
        /// <returns>SalesOrderDAO对象列表</returns>
        public List<SalesOrderDAO> GetUnCheckSalesOrder(string TerminalNumber, int style)
        {
            // Builds one of three WHERE clauses. A style other than 0, 1 or 2 adds none, so every
            // row comes back unordered, settled and deleted ones included. The false argument
            // formats as 'False', which SQL Server converts to bit 0.
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            if (style == 0)
            {
                SB.AppendFormat("WHERE [FlagOrderSettled]='{0}' and [FlagBeDeleted]='{0}' order by SalesOrderID desc", false);
            }
            else if (style == 1)
            {
                // Style 1 keeps orders with TableID 0, style 2 those with a positive TableID, both
                // newest ID first.
                SB.AppendFormat("WHERE TableID=0 and [FlagOrderSettled]='{0}'  and [FlagBeDeleted]='{0}' order by SalesOrderID desc", false);
            }
            else if (style == 2)
            {
                SB.AppendFormat("WHERE TableID>0 and [FlagOrderSettled]='{0}'  and [FlagBeDeleted]='{0}' order by SalesOrderID desc", false);
            }
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetUnCheckSalesOrder");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read())
                    {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return salesOrders;
        }
        /// <summary>
        /// Fetches one order by exact ID from the terminal's database with no deleted or settled
        /// filter, so soft-deleted orders are returned too. Returns null when the order is absent
        /// or the query fails.
        /// </summary>
        public SalesOrderDAO GetRemoteSalesOrder(string TerminalNumber, string OrderId)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            // SqlText doubles single quotes, so an ID like A'1 is sent as 'A''1'.
            SB.AppendFormat("WHERE [SalesOrderID]='{0}'", SqlText(OrderId));
            string Sql = SB.ToString();

            SalesOrderDAO order = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetRemoteSalesOrder");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read())
                    {
                        order = new SalesOrderDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return order;
        }
        /// <summary>
        /// Same query as GetRemoteSalesOrder by ID; only the connection tag passed to the pool
        /// differs.
        /// </summary>
        public SalesOrderDAO GetRemoteSalesOrderForMobile(string TerminalNumber, string OrderId) {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID]='{0}'", SqlText(OrderId));
            string Sql = SB.ToString();

            SalesOrderDAO order = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetRemoteSalesOrderForMobile");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read()) {
                        order = new SalesOrderDAO(reader);
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return order;
        }
        /// <summary>
        /// Returns every open, non-deleted order on the table, newest ID first, from the pool's
        /// background connection.
        /// </summary>
        public List<SalesOrderDAO> GetRemoteSalesOrder(string TerminalNumber, int TableId)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT  {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            // CostcentreID above 2 or below 0 leaves out cost centres 0, 1 and 2.
            SB.AppendFormat("WHERE (CostcentreID>2 or CostcentreID<0) and  FlagBeDeleted='0' and FlagOrderSettled='0' and  [TableID]='{0}' ", TableId);
            SB.AppendFormat("Order By SalesOrderID Desc {0}", Environment.NewLine);
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "SalesOrderDAO.GetRemoteSalesOrder.TableID");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read())
                    {
                        salesOrders.Add( new SalesOrderDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return salesOrders;
        }
        /// <summary>
        /// Like the table overload, but keeps only the newest match. It also leaves out orders
        /// whose ID appears in TakeOut with more than seven characters.
        /// </summary>
        public List<SalesOrderDAO> GetRemoteSalesOrderForMobile(string TerminalNumber, int TableId) {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE FlagBeDeleted='0' and FlagOrderSettled='0' and  [TableID]='{0}' and (CostCentreID>2 OR CostCentreID<0) and SalesOrderID not in(select SalesOrderID from dbo.TakeOut where len(SalesOrderID)>7 ) ", TableId);
            SB.AppendFormat("Order By SalesOrderID Desc {0}", Environment.NewLine);
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "SalesOrderDAO.GetRemoteSalesOrder.TableID");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read()) {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return salesOrders;
        }
        /// <summary>
        /// Returns at most the newest non-deleted order of the customer started within the last 120
        /// minutes, in the same cost centres, and also skips TakeOut IDs longer than seven
        /// characters. Settled orders are not excluded. DATEDIFF counts minute boundaries crossed,
        /// so an order started 119 minutes ago is found and one started 121 minutes ago is not.
        /// </summary>
        public List<SalesOrderDAO> GetRemoteSalesOrderForMobile(string TerminalNumber, Guid CustomerID)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE CustomerID='{0}' and FlagBeDeleted='0' and DateDiff(Minute,OrderStartDateTime,getdate())<120  and (CostCentreID>2 OR CostCentreID<0) and SalesOrderID not in(select SalesOrderID from dbo.TakeOut where len(SalesOrderID)>7 ) ", CustomerID);
            SB.AppendFormat("Order By SalesOrderID Desc {0}", Environment.NewLine);
            string Sql = SB.ToString();

            List<SalesOrderDAO> salesOrders = new List<SalesOrderDAO>();
            SqlConnection _conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "SalesOrderDAO.GetRemoteSalesOrder.CustomerID");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    while (reader.Read())
                    {
                        salesOrders.Add(new SalesOrderDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return salesOrders;
        }
        /// <summary>
        /// By-ID lookup identical to GetRemoteSalesOrder, but the connection comes from
        /// GetForBackGround.
        /// </summary>
        public SalesOrderDAO GetRemoteSalesOrderByBack(string TerminalNumber, string OrderId)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID]='{0}'", SqlText(OrderId));
            string Sql = SB.ToString();

            SalesOrderDAO order = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "SalesOrderDAO.GetRemoteSalesOrder");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read())
                    {
                        order = new SalesOrderDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return order;
        }
        /// <summary>
        /// Returns the highest-ID order whose SalesOrderID contains ShortId anywhere, deleted ones
        /// included. Only quotes are escaped, so % or _ in ShortId act as LIKE wildcards. An empty
        /// ShortId matches every order and yields the newest.
        /// </summary>
        public SalesOrderDAO GetSalesOrderByShortID(string TerminalNumber, string ShortId)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID] like '%{0}%' order by [SalesOrderID] desc", SqlText(ShortId));
            string Sql = SB.ToString();

            SalesOrderDAO order = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetSalesOrderByShortID");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read())
                    {
                        order = new SalesOrderDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return order;
        }
        /// <summary>
        /// Exact-ID lookup that, unlike GetRemoteSalesOrder, skips soft-deleted orders.
        /// </summary>
        public SalesOrderDAO GetSalesOrderByID(string TerminalNumber, string OrderId)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("{0}", getfields());
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [SalesOrderID]='{0}'", SqlText(OrderId));
            string Sql = SB.ToString();

            SalesOrderDAO order = null;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.GetRemoteSalesOrderByAllTerminal");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read())
                    {
                        order = new SalesOrderDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return order;
        }
        /// <summary>
        /// Maps material name to Quantity for every Receipt line of the product whose material has
        /// the bit column named FiledName set to true. Uses the default connection and returns an
        /// empty dictionary when there is no connection or no row. A material name appearing twice
        /// makes Dictionary.Add throw, and nothing here catches it.
        /// </summary>
        public Dictionary<string, decimal> GetMaterial(string FiledName, int ProductID)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT {0}", Environment.NewLine);
            SB.AppendFormat("		 m.[MaterialName],r.[Quantity]{0}", Environment.NewLine);
            SB.AppendFormat("FROM  [dbo].[Material] m,[dbo].[Receipt] r{0}", Environment.NewLine);
            // FiledName is a column name escaped with SqlName, and the literal 'true' converts to
            // bit 1.
            SB.AppendFormat("WHERE m.[{0}]='true' {1}", SqlName(FiledName), Environment.NewLine);
            SB.AppendFormat("And   m.[MaterialID]=r.[MaterialID]  {0}", Environment.NewLine);
            SB.AppendFormat("And   r.[ProductID]={0} {1}", ProductID, Environment.NewLine);
            string Sql = SB.ToString();
            Dictionary<string, decimal> Materials = new Dictionary<string, decimal>();
            SqlServer sql = new SqlServer();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                sql.Connection = _conn;
                sql.CmdText = Sql;
                DataRow[] rows = sql.GetRows();
                // The connection is returned before the loop; the DataRow objects already hold the
                // values.
                ConnectionPool.ConnectionPool.Close(_conn);
                if (rows.Length != 0)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        Materials.Add(Convert.ToString(rows[i][0]), Convert.ToDecimal(rows[i][1]));
                    }
                }
            }
            return Materials;
        }
        /// <summary>
        /// Reads FlagBeDeleted for the order from the terminal's database. Returns false when the
        /// order is missing, no connection is available, or the read fails (the error is logged).
        /// IsCheckOut and IsCheckOutByBack fall back on this method.
        /// </summary>
        public bool IsDeleted(string SalesOrderID, string TerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT [FlagBeDeleted]{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID]='{0}'", SqlText(SalesOrderID));
            SqlServer sql = new SqlServer();
            bool IsDeleted = false;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "IsCheckOut");
            if (_conn != null)
            {
                string Sql = SB.ToString();
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader != null && reader.Read())
                    {
                        // FlagBeDeleted must come back as a bit for GetBoolean.
                        IsDeleted = reader.GetBoolean(0);
                    }
                    reader.Close();
                    reader.Dispose();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return IsDeleted;
        }
        /// <summary>
        /// Reads the same order from two databases and decides by which side changed last. An empty
        /// terminal number skips that side.
        /// </summary>
        public bool IsDeleted(string SalesOrderID, string IMTerminalNumber,string ICTerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT [FlagBeDeleted],[OrderEndDateTime]{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID]='{0}'", SqlText(SalesOrderID));
            string Query = SB.ToString();
            bool IM_IsDeleted = false;
            bool IC_IsDeleted = false;
            // Both end times start at the moment of the call. A side that is skipped, unreachable
            // or has no row keeps that time in the comparison.
            DateTime IM_EndDateTime = DateTime.Now;
            DateTime IC_EndDateTime = IM_EndDateTime;
            if (IMTerminalNumber.Length > 0) {
                SqlConnection IM_conn = ConnectionPool.ConnectionPool.Get(IMTerminalNumber, "IsDeleted");
                if (IM_conn != null) {
                    try {
                        SqlDataReader reader = SqlHelper.ExecuteReader(IM_conn, CommandType.Text, Query);
                        if (reader != null && reader.Read()) {
                            IM_IsDeleted = reader.GetBoolean(0);
                            // If the end time is NULL, GetDateTime throws after the flag is
                            // already set. The deletion flag then stands with the call's start
                            // time as its end time.
                            IM_EndDateTime = reader.GetDateTime(1);
                        }
                        reader.Close();
                        reader.Dispose();
                    } catch (Exception SQEx) {
                        Cache.WriteLog(1, "Sql:" + Query, SQEx.Message);
                    }
                    ConnectionPool.ConnectionPool.Close(IM_conn);
                }
            }
            if (ICTerminalNumber.Length > 0) {
                SqlConnection IC_conn = ConnectionPool.ConnectionPool.Get(ICTerminalNumber, "IsDeleted");
                if (IC_conn != null) {
                    try {
                        SqlDataReader reader = SqlHelper.ExecuteReader(IC_conn, CommandType.Text, Query);
                        if (reader != null && reader.Read()) {
                            IC_IsDeleted = reader.GetBoolean(0);
                            IC_EndDateTime = reader.GetDateTime(1);
                        }
                        reader.Close();
                        reader.Dispose();
                    } catch (Exception SQEx) {
                        Cache.WriteLog(1, "Sql:" + Query, SQEx.Message);
                    }
                    ConnectionPool.ConnectionPool.Close(IC_conn);
                }
            }
            bool IsDeleted = false;
            // Both sides deleted gives true. If only IM is deleted, the result is true when IM's
            // end time is not earlier than IC's: IM deleted at 10:05 against an IC row last
            // stamped at 10:10 gives false, against 10:00 gives true. The four-argument Delete,
            // UndoCancel, SetLockStatus and the UPDATE builders all stamp OrderEndDateTime with
            // GETDATE(), so the latest of those changes decides.
            if (IM_IsDeleted && IC_IsDeleted) {
                IsDeleted= true;
            } else if(IM_IsDeleted) {
                IsDeleted=IM_EndDateTime >= IC_EndDateTime;
            } else if(IC_IsDeleted) {
                IsDeleted= IC_EndDateTime>=IM_EndDateTime;
            }
            return IsDeleted;
        }
        /// <summary>
        /// Tells whether the stored order differs from what the caller holds. The batch returns the
        /// count of non-deleted detail lines only if the order exists with TotalReceivedAmount
        /// equal to Amount. Otherwise no result set comes back, Read fails, and the order counts as
        /// modified. Example: a matching amount with 3 live lines against ItemCount 3 gives false,
        /// while 4 lines or a different stored amount gives true. No connection or an error gives
        /// false.
        /// </summary>
        public bool IsModify(string SalesOrderID, decimal Amount, int ItemCount, string TerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            // Amount is written into the text with default decimal formatting, inside quotes, and
            // SQL Server converts it to the column type for the comparison.
            SB.AppendFormat("IF EXISTS(SELECT * FROM [dbo].[SalesOrder] WHERE [SalesOrderID]='{0}' And ([TotalReceivedAmount]='{1}')){2}", SqlText(SalesOrderID), Amount, Environment.NewLine);
            SB.AppendFormat(" SELECT Count(*) FROM [dbo].[SalesOrderDetail] WHERE [FlagBeDeleted]='0' And [SalesOrderID]='{0}' {1}", SqlText(SalesOrderID), Environment.NewLine);
            SqlServer sql = new SqlServer();
            bool IsModify = false;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "IsModify");
            if (_conn != null)
            {
                string Sql = SB.ToString();
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader != null && reader.Read())
                    {
                        if (reader.GetInt32(0) != ItemCount)
                        {
                            IsModify = true;
                        }
                    }
                    else
                    {
                        IsModify = true;
                    }
                    reader.Close();
                    reader.Dispose();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return IsModify;
        }
        /// <summary>
        /// Returns CheckoutStatus of the order, deleted or not. Returns empty text when the order
        /// is missing, the database is unreachable, or the read fails. A NULL status makes
        /// GetString throw, which is logged and also yields the empty string.
        /// </summary>
        public string GetCheckoutStatus(string SalesOrderID, string TerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT [CheckoutStatus]{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID]='{0}'", SqlText(SalesOrderID));
            SqlServer sql = new SqlServer();
            string Status = string.Empty;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "IsCheckOut");
            if (_conn != null)
            {
                string Sql = SB.ToString();
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader != null && reader.Read())
                    {
                        Status = reader.GetString(0);
                    }
                    reader.Close();
                    reader.Dispose();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return Status;
        }
        /// <summary>
        /// True when the non-deleted order is settled. When the order is not found or not settled,
        /// the answer falls to IsDeleted, so a soft-deleted order also counts as checked out. A
        /// settled order returns true after one query; an unsettled, undeleted one returns false
        /// after two.
        /// </summary>
        public bool IsCheckOut(string TerminalNumber,string SalesOrderID)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT [FlagOrderSettled]{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [FlagBeDeleted] = '0' and [SalesOrderID]='{0}'", SqlText(SalesOrderID));
            SqlServer sql = new SqlServer();
            bool IsCheckOut = false;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "IsCheckOut");
            if (_conn != null)
            {
                string Sql = SB.ToString();
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader != null && reader.Read())
                    {
                        IsCheckOut = reader.GetBoolean(0);
                    }
                    reader.Close();
                    reader.Dispose();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            if (!IsCheckOut)
            {
                // IsDeleted opens its own connection to the same terminal; the first connection
                // has already been returned.
                IsCheckOut = IsDeleted(SalesOrderID, TerminalNumber);
            }
            return IsCheckOut;
        }
        /// <summary>
        /// Same logic as IsCheckOut, with the first read on the background connection. The
        /// IsDeleted fallback still uses the ordinary pool connection.
        /// </summary>
        public bool IsCheckOutByBack(string TerminalNumber, string SalesOrderID)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT [FlagOrderSettled]{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("WHERE [FlagBeDeleted] = '0' and [SalesOrderID]='{0}'", SqlText(SalesOrderID));
            SqlServer sql = new SqlServer();
            bool IsCheckOut = false;
            SqlConnection _conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "IsCheckOut");
            if (_conn != null)
            {
                string Sql = SB.ToString();
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader != null && reader.Read())
                    {
                        IsCheckOut = reader.GetBoolean(0);
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            if (!IsCheckOut)
            {
                IsCheckOut = IsDeleted(SalesOrderID, TerminalNumber);
            }
            return IsCheckOut;
        }
        /// <summary>
        /// IsExist
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="sqlConn">sqlConn</param>
        /// <returns>如果符合条件的记录存在的话返回值为true，反之返回值为false</returns>
        public bool IsExist(string condition, SqlConnection sqlConn)
        {
            // True when at least one non-deleted row matches condition, which is appended after
            // AND as raw SQL. The passed connection is closed through the pool afterwards, so the
            // caller cannot reuse it. A null connection gives false.
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else SB.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string Sql = SB.ToString();

            bool isExist = false;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, Sql);
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return isExist;
        }

        /// <summary>
        /// IsExist
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>如果符合条件的记录存在的话返回值为true，反之返回值为false</returns>
        public bool IsExist(string condition)
        {
            // Takes the pool's default connection and hands it to the overload, which closes it.
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            return IsExist(condition, _conn);
        }
        /// <summary>
        /// True when any row has this exact ID, soft-deleted rows included. It therefore reports
        /// whether an ID is taken, not whether the order is live.
        /// </summary>
        public bool IsIDExist(string salesOrderId, string TerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder] {0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID] = '{0}' ", SqlText(salesOrderId));
            string Sql = SB.ToString();

            bool isExist = false;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.IsIDExist");
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception SQEx)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return isExist;
        }
        /// <summary>
        /// Same query and the same connection tag as IsIDExist.
        /// </summary>
        public bool IsIDExistForMobile(string salesOrderId, string TerminalNumber) {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            SB.AppendFormat("FROM [dbo].[SalesOrder] {0}", Environment.NewLine);
            SB.AppendFormat("WHERE [SalesOrderID] = '{0}' ", SqlText(salesOrderId));
            string Sql = SB.ToString();

            bool isExist = false;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.IsIDExist");
            if (_conn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, Sql);
                    if (reader.Read()) {
                        isExist = true;
                    }
                    reader.Close();
                } catch (Exception SQEx) {
                    Cache.WriteLog(1, "Sql:" + Sql, SQEx.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return isExist;
        }
        /// <summary>
        /// Saves the order to the local terminal's database through the terminal-number overload.
        /// </summary>
        public bool Update()
        {
            return Update(ConnectionPool.ConnectionPool.LocalTerminalNumber);
        }
        /// <summary>
        /// Picks the connection by terminal number. A null connection from the pool makes the
        /// connection overload return false.
        /// </summary>
        public bool Update(string TerminalNumber)
        {
            return Update(ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.Update"));
        }
        /// <summary>
        /// Builds, without executing it, an UPDATE that rewrites nearly every column from the
        /// fields, keyed by _salesOrderID. Dates pass through GetTime and strings through SqlText.
        /// UpdateByRefund and UpdateForMobile repeat this column list, so a column change here has
        /// to be repeated there.
        /// </summary>
        public string GetUpdateSql()
        {
            StringBuilder SB = new StringBuilder();

            SB.AppendFormat("UPDATE [dbo].[SalesOrder] SET{0}", Environment.NewLine);
            // Most numbers are quoted as N'' literals, and the server converts them to the column
            // type.
            SB.AppendFormat("		[SalesCategoryID] = N'{0}',{1}", _salesCategoryID, Environment.NewLine);
            SB.AppendFormat("		[OrderStartDateTime] = N'{0}',{1}", GetTime(_orderStartDateTime), Environment.NewLine);
            // Every save moves OrderEndDateTime to the server clock, which the three-argument
            // IsDeleted compares to tell which database changed last.
            SB.AppendFormat("		[OrderEndDateTime] = GETDATE(),{0}", Environment.NewLine);
            SB.AppendFormat("		[StoreID] = N'{0}',{1}", _storeID, Environment.NewLine);
            SB.AppendFormat("		[CostCentreID] = N'{0}',{1}", _costCentreID, Environment.NewLine);
            SB.AppendFormat("		[TableID] = N'{0}',{1}", _tableID, Environment.NewLine);
            SB.AppendFormat("		[ReciptDateTime] = N'{0}',{1}", GetTime(_reciptDateTime), Environment.NewLine);
            SB.AppendFormat("		[FlagSalesOrderSplitted] = N'{0}',{1}", _flagSalesOrderSplitted, Environment.NewLine);
            SB.AppendFormat("		[OriginalSalesOrderID] = N'{0}',{1}", SqlText(_originalSalesOrderID), Environment.NewLine);
            SB.AppendFormat("		[FlagSuspend] = N'{0}',{1}", _flagSuspend, Environment.NewLine);
            SB.AppendFormat("		[FlagOrderSettled] = N'{0}',{1}", _flagOrderSettled, Environment.NewLine);
            SB.AppendFormat("		[GuestCount] = N'{0}',{1}", _guestCount, Environment.NewLine);
            SB.AppendFormat("		[TotalSalesAmounNoTaxNoDiscount] = N'{0}',{1}", _totalSalesAmounNoTaxNoDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemsDiscount] = N'{0}',{1}", _totalOrderItemsDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderDiscount] = N'{0}',{1}", _totalOrderDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemTaxes] = N'{0}',{1}", _totalOrderItemTaxes, Environment.NewLine);
            SB.AppendFormat("		[TotalTaxes] = N'{0}',{1}", _totalTaxes, Environment.NewLine);
            SB.AppendFormat("		[TotalReceivedAmount] = N'{0}',{1}", _totalReceivedAmount, Environment.NewLine);
            SB.AppendFormat("		[TotalTips] = N'{0}',{1}", _totalTips, Environment.NewLine);
            SB.AppendFormat("		[TipsAmount] = N'{0}',{1}", _TipsAmount, Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRewardAmount] = N'{0}',{1}", _loyaltyRewardAmount, Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRedemptionAmount] = N'{0}',{1}", _loyaltyRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		[GiftCardRedemptionAmount] = N'{0}',{1}", _giftCardRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		[CashierID] = N'{0}',{1}", _cashierID, Environment.NewLine);
            SB.AppendFormat("		[DiscountID] = N'{0}',{1}", _discountID, Environment.NewLine);
            SB.AppendFormat("		[FlagSentToKitchen] = N'{0}',{1}", _flagSentToKitchen, Environment.NewLine);
            SB.AppendFormat("		[FlagReceiptReprinted] = N'{0}',{1}", _flagReceiptReprinted, Environment.NewLine);
            SB.AppendFormat("		[FlagReprinted] = N'{0}',{1}", _flagReprinted, Environment.NewLine);
            SB.AppendFormat("		[FlagSynchronized] = N'{0}',{1}", _flagSynchronized, Environment.NewLine);
            SB.AppendFormat("		[CustomerID] = N'{0}',{1}", _customerID, Environment.NewLine);
            SB.AppendFormat("		[OrderDispatchTypeID] = N'{0}',{1}", _orderDispatchTypeID, Environment.NewLine);
            SB.AppendFormat("		[FlagOnAccount] = N'{0}',{1}", _flagOnAccount, Environment.NewLine);
            SB.AppendFormat("		[FlagNetSale] = N'{0}',{1}", _flagNetSale, Environment.NewLine);
            SB.AppendFormat("		[FlagBeDeleted]=N'{0}',{1}", _flagBeDeleted, Environment.NewLine);
            SB.AppendFormat("		[IsAyce]=N'{0}',{1}", _IsAyce, Environment.NewLine);
            SB.AppendFormat("		[AycePrice]=N'{0}',{1}", _AycePrice, Environment.NewLine);
            // A few integer and decimal columns are written unquoted, as bare numbers in the
            // statement.
            SB.AppendFormat("		[NumberOfPeople]={0},{1}", _NumberOfPeople, Environment.NewLine);
            SB.AppendFormat("		[OrderDiscountUserID]={0},{1}", _OrderDiscountUserID, Environment.NewLine);
            SB.AppendFormat("		[DeliveryUserID]={0},{1}", _DeliveryUserID, Environment.NewLine);
            SB.AppendFormat("		[GiftCardNumber]=N'{0}', {1}", SqlText(_GiftCardNumber), Environment.NewLine);
            SB.AppendFormat("		[TotalChangeAmount]={0}, {1}", _TotalChangeAmount, Environment.NewLine);
            SB.AppendFormat("		[CheckoutStatus]=N'{0}', {1}", SqlText(_CheckoutStaus), Environment.NewLine);
            SB.AppendFormat("		[OpenDiscountValue]=N'{0}', {1}", _OpenDiscountValue, Environment.NewLine);
            SB.AppendFormat("		[GiftCardDiscountValue]=N'{0}', {1}", _GiftCardDiscountValue, Environment.NewLine);
            SB.AppendFormat("		[DiscountWithWholeOrder]=N'{0}', {1}", _DiscountWithWholeOrder, Environment.NewLine);
            SB.AppendFormat("		[RoundAmount]=N'{0}', {1}", _roundAmount, Environment.NewLine);
            SB.AppendFormat("		[OpenTableUserID]=N'{0}', {1}", _OpenTableUserID, Environment.NewLine);
            // SalesUserID is assigned only when positive. With 0 the SET list omits it, and the
            // stored value stays.
            if (_SalesUserID > 0) {
                SB.AppendFormat("		[SalesUserID]=N'{0}', {1}", _SalesUserID, Environment.NewLine);
            }
            SB.AppendFormat("		[LockStatus]=N'{0}', {1}", _LockStatus, Environment.NewLine);
            SB.AppendFormat("		[SeatNumber]=N'{0}', {1}", _SeatNumber, Environment.NewLine);
            SB.AppendFormat("		[Priority]=N'{0}', {1}", SqlText(_Priority), Environment.NewLine);
            // PrintNumber is the last SET item and has no trailing comma, so a column added after
            // it needs the comma moved.
            SB.AppendFormat("		[PrintNumber]=N'{0}' {1}",  _PrintNumber,Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            // If no row has this ID, nothing changes, and Update returns false.
            SB.AppendFormat("		[SalesOrderID] = '{0}'  {1}", SqlText(_salesOrderID), Environment.NewLine);
            return SB.ToString();
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="sqlConn">sqlConn</param>
        /// <returns>更新记录如果返回Bool值为真，则更新成功，否则失败</returns>
        public bool Update(SqlConnection sqlConn)
        {
            // Runs GetUpdateSql on the given connection and closes it through the pool. True only
            // when at least one row changed; a null connection gives false without running
            // anything.
            string Sql = GetUpdateSql();
            int result = -1;
            if (sqlConn != null)
            {
                result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Update
        /// 修改时发退货时 比原金额少value时候
        /// </summary>
        /// <returns>更新记录如果返回Bool值为真，则更新成功，否则失败</returns>
        public bool UpdateByRefund()
        {
            // Writes the same columns as GetUpdateSql, in a slightly different order, always to
            // the database of ConsoleTerminalNumner whatever the order's origin. True when a row
            // changed; false when no connection is available.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "SalesOrderDAO.UpdateByRefund");
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [dbo].[SalesOrder] SET{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesCategoryID] = N'{0}',{1}", _salesCategoryID, Environment.NewLine);
            SB.AppendFormat("		[OrderStartDateTime] = N'{0}',{1}", GetTime(_orderStartDateTime), Environment.NewLine);
            SB.AppendFormat("		[OrderEndDateTime] = GETDATE(),{0}", Environment.NewLine);
            SB.AppendFormat("		[StoreID] = N'{0}',{1}", _storeID, Environment.NewLine);
            SB.AppendFormat("		[CostCentreID] = N'{0}',{1}", _costCentreID, Environment.NewLine);
            SB.AppendFormat("		[TableID] = N'{0}',{1}", _tableID, Environment.NewLine);
            SB.AppendFormat("		[ReciptDateTime] = N'{0}',{1}", GetTime(_reciptDateTime), Environment.NewLine);
            SB.AppendFormat("		[FlagSalesOrderSplitted] = N'{0}',{1}", _flagSalesOrderSplitted, Environment.NewLine);
            SB.AppendFormat("		[OriginalSalesOrderID] = N'{0}',{1}", SqlText(_originalSalesOrderID), Environment.NewLine);
            SB.AppendFormat("		[FlagSuspend] = N'{0}',{1}", _flagSuspend, Environment.NewLine);
            SB.AppendFormat("		[FlagOrderSettled] = N'{0}',{1}", _flagOrderSettled, Environment.NewLine);
            SB.AppendFormat("		[GuestCount] = N'{0}',{1}", _guestCount, Environment.NewLine);
            SB.AppendFormat("		[TotalSalesAmounNoTaxNoDiscount] = N'{0}',{1}", _totalSalesAmounNoTaxNoDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemsDiscount] = N'{0}',{1}", _totalOrderItemsDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderDiscount] = N'{0}',{1}", _totalOrderDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemTaxes] = N'{0}',{1}", _totalOrderItemTaxes, Environment.NewLine);
            SB.AppendFormat("		[TotalTaxes] = N'{0}',{1}", _totalTaxes, Environment.NewLine);
            SB.AppendFormat("		[TotalReceivedAmount] = N'{0}',{1}", _totalReceivedAmount, Environment.NewLine);
            SB.AppendFormat("		[TotalTips] = N'{0}',{1}", _totalTips, Environment.NewLine);
            SB.AppendFormat("		[TipsAmount] = N'{0}',{1}", _TipsAmount, Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRewardAmount] = N'{0}',{1}", _loyaltyRewardAmount, Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRedemptionAmount] = N'{0}',{1}", _loyaltyRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		[GiftCardRedemptionAmount] = N'{0}',{1}", _giftCardRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		[CashierID] = N'{0}',{1}", _cashierID, Environment.NewLine);
            SB.AppendFormat("		[DiscountID] = N'{0}',{1}", _discountID, Environment.NewLine);
            SB.AppendFormat("		[FlagSentToKitchen] = N'{0}',{1}", _flagSentToKitchen, Environment.NewLine);
            SB.AppendFormat("		[FlagReceiptReprinted] = N'{0}',{1}", _flagReceiptReprinted, Environment.NewLine);
            SB.AppendFormat("		[FlagReprinted] = N'{0}',{1}", _flagReprinted, Environment.NewLine);
            SB.AppendFormat("		[FlagSynchronized] = N'{0}',{1}", _flagSynchronized, Environment.NewLine);
            SB.AppendFormat("		[CustomerID] = N'{0}',{1}", _customerID, Environment.NewLine);
            SB.AppendFormat("		[OrderDispatchTypeID] = N'{0}',{1}", _orderDispatchTypeID, Environment.NewLine);
            SB.AppendFormat("		[FlagOnAccount] = N'{0}',{1}", _flagOnAccount, Environment.NewLine);
            SB.AppendFormat("		[FlagNetSale] = N'{0}',{1}", _flagNetSale, Environment.NewLine);
            SB.AppendFormat("		[FlagBeDeleted]=N'{0}',{1}", _flagBeDeleted, Environment.NewLine);
            SB.AppendFormat("		[IsAyce]=N'{0}',{1}", _IsAyce, Environment.NewLine);
            SB.AppendFormat("		[AycePrice]=N'{0}',{1}", _AycePrice, Environment.NewLine);
            SB.AppendFormat("		[NumberOfPeople]={0},{1}", _NumberOfPeople, Environment.NewLine);
            SB.AppendFormat("		[OrderDiscountUserID]={0},{1}", _OrderDiscountUserID, Environment.NewLine);
            // DiscountWithWholeOrder sits earlier here than in GetUpdateSql; the order of SET
            // items makes no difference to the result.
            SB.AppendFormat("		[DiscountWithWholeOrder]=N'{0}', {1}", _DiscountWithWholeOrder, Environment.NewLine);
            SB.AppendFormat("		[DeliveryUserID]={0},{1}", _DeliveryUserID, Environment.NewLine);
            SB.AppendFormat("		[GiftCardNumber]=N'{0}', {1}", SqlText(_GiftCardNumber), Environment.NewLine);
            SB.AppendFormat("		[TotalChangeAmount]={0}, {1}", _TotalChangeAmount, Environment.NewLine);
            SB.AppendFormat("		[CheckoutStatus]=N'{0}', {1}", SqlText(_CheckoutStaus), Environment.NewLine);
            SB.AppendFormat("		[OpenDiscountValue]=N'{0}', {1}", _OpenDiscountValue, Environment.NewLine);
            SB.AppendFormat("		[GiftCardDiscountValue]=N'{0}', {1}", _GiftCardDiscountValue, Environment.NewLine);
            SB.AppendFormat("		[RoundAmount]=N'{0}', {1}", _roundAmount, Environment.NewLine);
            SB.AppendFormat("		[OpenTableUserID]=N'{0}', {1}", _OpenTableUserID, Environment.NewLine);
            if (_SalesUserID > 0) {
                SB.AppendFormat("		[SalesUserID]=N'{0}', {1}", _SalesUserID, Environment.NewLine);
            }
            SB.AppendFormat("		[LockStatus]=N'{0}', {1}", _LockStatus, Environment.NewLine);
            SB.AppendFormat("		[SeatNumber]=N'{0}', {1}", _SeatNumber, Environment.NewLine);
            SB.AppendFormat("		[Priority]=N'{0}', {1}", SqlText(_Priority), Environment.NewLine);
            SB.AppendFormat("		[PrintNumber]=N'{0}' {1}", _PrintNumber, Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesOrderID] = '{0}' {1}", SqlText(_salesOrderID), Environment.NewLine);
            string Sql = SB.ToString();
            int result = -1;
            if (sqlConn != null) {
                result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Sets only FlagSynchronized for this order in the terminal's database. The
        /// _flagSynchronized field itself is left unchanged.
        /// </summary>
        public bool UpdateSynchronized(string TerminalNumber, bool FlagSynchronized)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [dbo].[SalesOrder] SET{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSynchronized] ='{0}'{1}", FlagSynchronized, Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesOrderID] = '{0}'{1}", SqlText(_salesOrderID), Environment.NewLine);
            string Sql = SB.ToString();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.UpdateSynchronized");
            int result = -1;
            if (_conn != null)
            {
                result = SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Moves the order to _tableID and _SeatNumber. A table of 0 is refused: it is logged as an
        /// error and false is returned without touching the database.
        /// </summary>
        public bool UpdateTableID(string TerminalNumber)
        {
            if (_tableID == 0) {
                WriteLog("Error ,TableID=0, dont update salesorder:" + SalesOrderID, "UpdateTableID", EventLogEntryType.Error);
                return false;
            }
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [dbo].[SalesOrder] SET{0}", Environment.NewLine);
            SB.AppendFormat("		[TableID] ='{0}',{1}", _tableID, Environment.NewLine);
            SB.AppendFormat("		[SeatNumber] ='{0}'{1}",_SeatNumber, Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesOrderID] = '{0}'{1}", SqlText(_salesOrderID), Environment.NewLine);
            string Sql = SB.ToString();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.UpdateTableID");
            int result = -1;
            if (_conn != null)
            {
                result = SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Sends two statements in one batch: first the order's PrintNumber, then OrderingNumber on
        /// every detail line still at 0. ExecuteNonQuery returns the rows affected across both, so
        /// one order plus three new lines gives 4. The result is true when any row changed.
        /// </summary>
        public bool UpdatePrintNumber(string TerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [dbo].[SalesOrder] SET{0}", Environment.NewLine);
            SB.AppendFormat("		[PrintNumber]={0}{1}", _PrintNumber, Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            // The semicolon ends the first statement so the detail update can follow in the same
            // command text.
            SB.AppendFormat("		[SalesOrderID] = '{0}';{1}", SqlText(_salesOrderID), Environment.NewLine);
            SB.AppendFormat("UPDATE [dbo].[SalesOrderDetail] SET{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderingNumber]={0}{1}", _PrintNumber, Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            // Only lines still at 0 are numbered, so earlier lines keep their number: with
            // PrintNumber 2, a line at 1 stays 1 and a new line gets 2.
            SB.AppendFormat("		[SalesOrderID] = '{0}' And [OrderingNumber]=0;{1}", SqlText(_salesOrderID), Environment.NewLine);
            string Sql = SB.ToString();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.UpdatePrintNumber");
            int result = -1;
            if (_conn != null)
            {
                result = SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Sets FlagSynchronizeToOrderhere to 1 for this order, after which GetSyncSalesOrder no
        /// longer picks it.
        /// </summary>
        public bool UpdateOrderHere(string ConnString)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [dbo].[SalesOrder] SET{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSynchronizeToOrderhere ] ='1'{0}", Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesOrderID] = '{0}'{1}", SqlText(_salesOrderID), Environment.NewLine);
            string Sql = SB.ToString();
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(ConnString, "SalesOrderDAO.UpdateOrderHere");
            int result = -1;
            if (_conn != null)
            {
                result = SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Formats a date for SQL as yyyy-MM-dd HH:mm:ss, but uses the current time for any date
        /// more than a year back. A default DateTime (year 1) becomes now, while a date from last
        /// month is kept.
        /// </summary>
        private string GetTime(DateTime dt)
        {
            if (dt < DateTime.Now.AddYears(-1))
            {
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
                return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal: it's becomes
        /// it''s. Null passes through, and AppendFormat writes it as empty text.
        /// </summary>
        private string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Doubles each ] so the value stays inside [ ] brackets as an identifier: a]b becomes
        /// a]]b. Null passes through.
        /// </summary>
        private string SqlName(string value)
        {
            return value == null ? null : value.Replace("]", "]]");
        }
        /// <summary>
        /// Builds an INSERT of 53 columns with their values in matching order; value k must stay
        /// aligned with column k. Unlike the UPDATE builders, it writes OrderEndDateTime from the
        /// field through GetTime and writes SalesUserID even when it is 0. DeleteUserID and
        /// DeleteAction are not part of it.
        /// </summary>
        public string GetInsertSql()
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("INSERT INTO [dbo].[SalesOrder] ({0}", Environment.NewLine);
            SB.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderStartDateTime],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderEndDateTime],{0}", Environment.NewLine);
            SB.AppendFormat("		[StoreID],{0}", Environment.NewLine);
            SB.AppendFormat("		[CostCentreID],{0}", Environment.NewLine);
            SB.AppendFormat("		[TableID],{0}", Environment.NewLine);
            SB.AppendFormat("		[ReciptDateTime],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSalesOrderSplitted],{0}", Environment.NewLine);
            SB.AppendFormat("		[OriginalSalesOrderID],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSuspend],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagOrderSettled],{0}", Environment.NewLine);
            SB.AppendFormat("		[GuestCount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalSalesAmounNoTaxNoDiscount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemsDiscount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalOrderDiscount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemTaxes],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalTaxes],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalReceivedAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalTips],{0}", Environment.NewLine);
            SB.AppendFormat("		[TipsAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRewardAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRedemptionAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[GiftCardRedemptionAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[CashierID],{0}", Environment.NewLine);
            SB.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagReceiptReprinted],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagReprinted],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagSynchronized],{0}", Environment.NewLine);
            SB.AppendFormat("		[CustomerID],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderDispatchTypeID],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagOnAccount],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagNetSale],{0}", Environment.NewLine);
            SB.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            SB.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
            SB.AppendFormat("		[AycePrice],{0}", Environment.NewLine);
            SB.AppendFormat("		[NumberOfPeople],{0}", Environment.NewLine);
            SB.AppendFormat("		[OrderDiscountUserID],{0}", Environment.NewLine);
            SB.AppendFormat("		[TotalChangeAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[OpenDiscountValue],{0}", Environment.NewLine);
            SB.AppendFormat("		[GiftCardDiscountValue],{0}", Environment.NewLine);
            SB.AppendFormat("		[DiscountWithWholeOrder],{0}", Environment.NewLine);
            SB.AppendFormat("		[OpenTableUserID],{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesUserID],{0}", Environment.NewLine);
            SB.AppendFormat("		[PrintNumber],{0}", Environment.NewLine);
            SB.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
            SB.AppendFormat("		[LockStatus],{0}", Environment.NewLine);
            SB.AppendFormat("		[RoundAmount],{0}", Environment.NewLine);
            SB.AppendFormat("		[DeliveryUserID],{0}", Environment.NewLine);
            SB.AppendFormat("		[GiftCardNumber],{0}", Environment.NewLine);
            SB.AppendFormat("		[Priority],{0}", Environment.NewLine);
            SB.AppendFormat("		[CheckoutStatus]{0}", Environment.NewLine);
            SB.AppendFormat(") VALUES ({0}", Environment.NewLine);
            // The values follow the column list above one for one.
            SB.AppendFormat("		N'{0}',{1}", SqlText(_salesOrderID), Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _salesCategoryID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", GetTime(_orderStartDateTime), Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", GetTime(_orderEndDateTime), Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _storeID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _costCentreID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _tableID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", GetTime(_reciptDateTime), Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagSalesOrderSplitted, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", SqlText(_originalSalesOrderID), Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagSuspend, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagOrderSettled, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _guestCount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _totalSalesAmounNoTaxNoDiscount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _totalOrderItemsDiscount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _totalOrderDiscount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _totalOrderItemTaxes, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _totalTaxes, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _totalReceivedAmount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _totalTips, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _TipsAmount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _loyaltyRewardAmount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _loyaltyRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _giftCardRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _cashierID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _discountID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagSentToKitchen, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagReceiptReprinted, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagReprinted, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagSynchronized, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _customerID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _orderDispatchTypeID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagOnAccount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagNetSale, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _flagBeDeleted, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _IsAyce, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _AycePrice, Environment.NewLine);
            SB.AppendFormat("		{0}, {1}", _NumberOfPeople, Environment.NewLine);
            SB.AppendFormat("		{0}, {1}", _OrderDiscountUserID, Environment.NewLine);
            SB.AppendFormat("		{0}, {1}", _TotalChangeAmount, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _OpenDiscountValue, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _GiftCardDiscountValue, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _DiscountWithWholeOrder, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _OpenTableUserID, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _SalesUserID, Environment.NewLine);
            // PrintNumber, LockStatus and a few other integers go in unquoted.
            SB.AppendFormat("		{0},{1}", _PrintNumber, Environment.NewLine);
            SB.AppendFormat("		N'{0}', {1}", _SeatNumber, Environment.NewLine);
            SB.AppendFormat("		{0}, {1}", _LockStatus, Environment.NewLine);
            SB.AppendFormat("		N'{0}',{1}", _roundAmount, Environment.NewLine);
            SB.AppendFormat("		{0}, {1}", _DeliveryUserID, Environment.NewLine);
            SB.AppendFormat("		N'{0}', {1}", SqlText(_GiftCardNumber), Environment.NewLine);
            SB.AppendFormat("		N'{0}', {1}", SqlText(_Priority), Environment.NewLine);
            SB.AppendFormat("		N'{0}' {1}", SqlText(_CheckoutStaus), Environment.NewLine);
            SB.AppendFormat("){0}", Environment.NewLine);
            return SB.ToString();
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <returns>插入记录操作，如果Bool值为真 插入时成功，否则失败</returns>
        public bool Insert(string TerminalNumber)
        {
            // Logs the order, its destination terminal and the local terminal before inserting
            // into the terminal's database. Returns true when a row was inserted. A null
            // connection gives false, after the log entry has been written.
            WriteLog(_salesOrderID + " to " + TerminalNumber + " By " + ConnectionPool.ConnectionPool.LocalTerminalNumber, "SalesOrderDAO.Insert", EventLogEntryType.Information);
            string Sql = GetInsertSql();
            int result = -1;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.Insert");
            if (_conn != null)
            {
                result = SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Inserts the same data as GetInsertSql, with its own column order and no line breaks
        /// between values. It opens a fresh SqlConnection from ConnString instead of using the
        /// pool. Any failure, in opening or executing, is swallowed and yields false.
        /// </summary>
        public bool InsertForMobile(string ConnString)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("INSERT INTO [dbo].[SalesOrder] ({0}", Environment.NewLine);
            // From PrintNumber on, the column order differs from GetInsertSql; the values below
            // follow this line's order.
            SB.AppendFormat("		[SalesOrderID],[SalesCategoryID],[OrderStartDateTime],[OrderEndDateTime],[StoreID],[CostCentreID],[TableID],[ReciptDateTime],[FlagSalesOrderSplitted],[OriginalSalesOrderID],[FlagSuspend],[FlagOrderSettled],[GuestCount],[TotalSalesAmounNoTaxNoDiscount],[TotalOrderItemsDiscount],[TotalOrderDiscount],[TotalOrderItemTaxes],[TotalTaxes],[TotalReceivedAmount],[TotalTips],[TipsAmount],[LoyaltyRewardAmount],[LoyaltyRedemptionAmount],[GiftCardRedemptionAmount],[CashierID],[DiscountID],[FlagSentToKitchen],[FlagReceiptReprinted],[FlagReprinted],[FlagSynchronized],[CustomerID],[OrderDispatchTypeID],[FlagOnAccount],[FlagNetSale],[FlagBeDeleted],[IsAyce],[AycePrice],[NumberOfPeople],[OrderDiscountUserID],[TotalChangeAmount],[OpenDiscountValue],[GiftCardDiscountValue],[DiscountWithWholeOrder],[PrintNumber],[SeatNumber],[LockStatus],[RoundAmount],[DeliveryUserID],[OpenTableUserID],[SalesUserID],[GiftCardNumber],[Priority],[CheckoutStatus]{0}", Environment.NewLine);            
            SB.AppendFormat(") VALUES ({0}", Environment.NewLine);
            SB.AppendFormat("		N'{0}',", SqlText(_salesOrderID));
            SB.AppendFormat("		N'{0}',", _salesCategoryID);
            SB.AppendFormat("		N'{0}',", GetTime(_orderStartDateTime));
            SB.AppendFormat("		N'{0}',", GetTime(_orderEndDateTime));
            SB.AppendFormat("		N'{0}',", _storeID);
            SB.AppendFormat("		N'{0}',", _costCentreID);
            SB.AppendFormat("		N'{0}',", _tableID);
            SB.AppendFormat("		N'{0}',", GetTime(_reciptDateTime));
            SB.AppendFormat("		N'{0}',", _flagSalesOrderSplitted);
            SB.AppendFormat("		N'{0}',", SqlText(_originalSalesOrderID));
            SB.AppendFormat("		N'{0}',", _flagSuspend);
            SB.AppendFormat("		N'{0}',", _flagOrderSettled);
            SB.AppendFormat("		N'{0}',", _guestCount);
            SB.AppendFormat("		N'{0}',", _totalSalesAmounNoTaxNoDiscount);
            SB.AppendFormat("		N'{0}',", _totalOrderItemsDiscount);
            SB.AppendFormat("		N'{0}',", _totalOrderDiscount);
            SB.AppendFormat("		N'{0}',", _totalOrderItemTaxes);
            SB.AppendFormat("		N'{0}',", _totalTaxes);
            SB.AppendFormat("		N'{0}',", _totalReceivedAmount);
            SB.AppendFormat("		N'{0}',", _totalTips);
            SB.AppendFormat("		N'{0}',", _TipsAmount);
            SB.AppendFormat("		N'{0}',", _loyaltyRewardAmount);
            SB.AppendFormat("		N'{0}',", _loyaltyRedemptionAmount);
            SB.AppendFormat("		N'{0}',", _giftCardRedemptionAmount);
            SB.AppendFormat("		N'{0}',", _cashierID);
            SB.AppendFormat("		N'{0}',", _discountID);
            SB.AppendFormat("		N'{0}',", _flagSentToKitchen);
            SB.AppendFormat("		N'{0}',", _flagReceiptReprinted);
            SB.AppendFormat("		N'{0}',", _flagReprinted);
            SB.AppendFormat("		N'{0}',", _flagSynchronized);
            SB.AppendFormat("		N'{0}',", _customerID);
            SB.AppendFormat("		N'{0}',", _orderDispatchTypeID);
            SB.AppendFormat("		N'{0}',", _flagOnAccount);
            SB.AppendFormat("		N'{0}',", _flagNetSale);
            SB.AppendFormat("		N'{0}',", _flagBeDeleted);
            SB.AppendFormat("		N'{0}',", _IsAyce);
            SB.AppendFormat("		N'{0}',", _AycePrice);
            SB.AppendFormat("		{0}, ", _NumberOfPeople);
            SB.AppendFormat("		{0}, ", _OrderDiscountUserID);
            SB.AppendFormat("		{0}, ", _TotalChangeAmount);
            SB.AppendFormat("		N'{0}',", _OpenDiscountValue);
            SB.AppendFormat("		N'{0}',", _GiftCardDiscountValue);
            SB.AppendFormat("		N'{0}',", _DiscountWithWholeOrder);
            SB.AppendFormat("		{0}, ", _PrintNumber);
            SB.AppendFormat("		N'{0}', ", _SeatNumber);
            SB.AppendFormat("		{0}, ", _LockStatus);
            SB.AppendFormat("		N'{0}',", _roundAmount);
            SB.AppendFormat("		{0}, ", _DeliveryUserID);
            SB.AppendFormat("		{0}, ", _OpenTableUserID);
            SB.AppendFormat("		{0}, ", _SalesUserID);
            SB.AppendFormat("		N'{0}', ", SqlText(_GiftCardNumber));
            SB.AppendFormat("		N'{0}', ", SqlText(_Priority));
            SB.AppendFormat("		N'{0}' ", SqlText(_CheckoutStaus));
            SB.AppendFormat("){0}", Environment.NewLine);
            string Sql = SB.ToString();
            int result = -1;
            try {
                // Command errors are caught inside, so the explicit Close still runs. An error
                // from Open skips to the outer catch, and the using block disposes the connection
                // in every case.
                using (SqlConnection sqlConn = new SqlConnection(ConnString)) {
                    sqlConn.Open();
                    try {
                        using (SqlCommand sqlComm = new SqlCommand(Sql, sqlConn)) {
                            sqlComm.CommandType = CommandType.Text;
                            result = sqlComm.ExecuteNonQuery();
                            sqlComm.Dispose();
                        }
                    } catch { 
                    }
                    if (sqlConn.State != ConnectionState.Closed) {
                        sqlConn.Close();
                    }
                    sqlConn.Dispose();
                }
            } catch {
            }
            return (result > 0);
        }
        /// <summary>
        /// Runs the same UPDATE as GetUpdateSql on a fresh connection from ConnString and swallows
        /// every error. True only when a row changed.
        /// </summary>
        public bool UpdateForMobile(string ConnString)
        {
            StringBuilder SB = new StringBuilder();

            SB.AppendFormat("UPDATE [dbo].[SalesOrder] SET{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesCategoryID] = N'{0}',{1}", _salesCategoryID, Environment.NewLine);
            SB.AppendFormat("		[OrderStartDateTime] = N'{0}',{1}", GetTime(_orderStartDateTime), Environment.NewLine);
            SB.AppendFormat("		[OrderEndDateTime] = GETDATE(),{0}", Environment.NewLine);
            SB.AppendFormat("		[StoreID] = N'{0}',{1}", _storeID, Environment.NewLine);
            SB.AppendFormat("		[CostCentreID] = N'{0}',{1}", _costCentreID, Environment.NewLine);
            SB.AppendFormat("		[TableID] = N'{0}',{1}", _tableID, Environment.NewLine);
            SB.AppendFormat("		[ReciptDateTime] = N'{0}',{1}", GetTime(_reciptDateTime), Environment.NewLine);
            SB.AppendFormat("		[FlagSalesOrderSplitted] = N'{0}',{1}", _flagSalesOrderSplitted, Environment.NewLine);
            SB.AppendFormat("		[OriginalSalesOrderID] = N'{0}',{1}", SqlText(_originalSalesOrderID), Environment.NewLine);
            SB.AppendFormat("		[FlagSuspend] = N'{0}',{1}", _flagSuspend, Environment.NewLine);
            SB.AppendFormat("		[FlagOrderSettled] = N'{0}',{1}", _flagOrderSettled, Environment.NewLine);
            SB.AppendFormat("		[GuestCount] = N'{0}',{1}", _guestCount, Environment.NewLine);
            SB.AppendFormat("		[TotalSalesAmounNoTaxNoDiscount] = N'{0}',{1}", _totalSalesAmounNoTaxNoDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemsDiscount] = N'{0}',{1}", _totalOrderItemsDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderDiscount] = N'{0}',{1}", _totalOrderDiscount, Environment.NewLine);
            SB.AppendFormat("		[TotalOrderItemTaxes] = N'{0}',{1}", _totalOrderItemTaxes, Environment.NewLine);
            SB.AppendFormat("		[TotalTaxes] = N'{0}',{1}", _totalTaxes, Environment.NewLine);
            SB.AppendFormat("		[TotalReceivedAmount] = N'{0}',{1}", _totalReceivedAmount, Environment.NewLine);
            SB.AppendFormat("		[TotalTips] = N'{0}',{1}", _totalTips, Environment.NewLine);
            SB.AppendFormat("		[TipsAmount] = N'{0}',{1}", _TipsAmount, Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRewardAmount] = N'{0}',{1}", _loyaltyRewardAmount, Environment.NewLine);
            SB.AppendFormat("		[LoyaltyRedemptionAmount] = N'{0}',{1}", _loyaltyRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		[GiftCardRedemptionAmount] = N'{0}',{1}", _giftCardRedemptionAmount, Environment.NewLine);
            SB.AppendFormat("		[CashierID] = N'{0}',{1}", _cashierID, Environment.NewLine);
            SB.AppendFormat("		[DiscountID] = N'{0}',{1}", _discountID, Environment.NewLine);
            SB.AppendFormat("		[FlagSentToKitchen] = N'{0}',{1}", _flagSentToKitchen, Environment.NewLine);
            SB.AppendFormat("		[FlagReceiptReprinted] = N'{0}',{1}", _flagReceiptReprinted, Environment.NewLine);
            SB.AppendFormat("		[FlagReprinted] = N'{0}',{1}", _flagReprinted, Environment.NewLine);
            SB.AppendFormat("		[FlagSynchronized] = N'{0}',{1}", _flagSynchronized, Environment.NewLine);
            SB.AppendFormat("		[CustomerID] = N'{0}',{1}", _customerID, Environment.NewLine);
            SB.AppendFormat("		[OrderDispatchTypeID] = N'{0}',{1}", _orderDispatchTypeID, Environment.NewLine);
            SB.AppendFormat("		[FlagOnAccount] = N'{0}',{1}", _flagOnAccount, Environment.NewLine);
            SB.AppendFormat("		[FlagNetSale] = N'{0}',{1}", _flagNetSale, Environment.NewLine);
            SB.AppendFormat("		[FlagBeDeleted]=N'{0}',{1}", _flagBeDeleted, Environment.NewLine);
            SB.AppendFormat("		[IsAyce]=N'{0}',{1}", _IsAyce, Environment.NewLine);
            SB.AppendFormat("		[AycePrice]=N'{0}',{1}", _AycePrice, Environment.NewLine);
            SB.AppendFormat("		[NumberOfPeople]={0},{1}", _NumberOfPeople, Environment.NewLine);
            SB.AppendFormat("		[OrderDiscountUserID]={0},{1}", _OrderDiscountUserID, Environment.NewLine);
            SB.AppendFormat("		[DeliveryUserID]={0},{1}", _DeliveryUserID, Environment.NewLine);
            SB.AppendFormat("		[GiftCardNumber]=N'{0}', {1}", SqlText(_GiftCardNumber), Environment.NewLine);
            SB.AppendFormat("		[TotalChangeAmount]={0}, {1}", _TotalChangeAmount, Environment.NewLine);
            SB.AppendFormat("		[CheckoutStatus]=N'{0}', {1}", SqlText(_CheckoutStaus), Environment.NewLine);
            SB.AppendFormat("		[OpenDiscountValue]=N'{0}', {1}", _OpenDiscountValue, Environment.NewLine);
            SB.AppendFormat("		[GiftCardDiscountValue]=N'{0}', {1}", _GiftCardDiscountValue, Environment.NewLine);
            SB.AppendFormat("		[DiscountWithWholeOrder]=N'{0}', {1}", _DiscountWithWholeOrder, Environment.NewLine);
            SB.AppendFormat("		[RoundAmount]=N'{0}', {1}", _roundAmount, Environment.NewLine);
            SB.AppendFormat("		[OpenTableUserID]=N'{0}', {1}", _OpenTableUserID, Environment.NewLine);
            if (_SalesUserID > 0) {
                SB.AppendFormat("		[SalesUserID]=N'{0}', {1}", _SalesUserID, Environment.NewLine);
            }
            SB.AppendFormat("		[LockStatus]=N'{0}', {1}", _LockStatus, Environment.NewLine);
            SB.AppendFormat("		[SeatNumber]=N'{0}', {1}", _SeatNumber, Environment.NewLine);
            SB.AppendFormat("		[Priority]=N'{0}', {1}", SqlText(_Priority), Environment.NewLine);
            SB.AppendFormat("		[PrintNumber]=N'{0}' {1}",  _PrintNumber,Environment.NewLine);
            SB.AppendFormat("WHERE{0}", Environment.NewLine);
            SB.AppendFormat("		[SalesOrderID] = '{0}' {1}", SqlText(_salesOrderID), Environment.NewLine);
            string Sql = SB.ToString();
            int result = -1;
            try {
                using (SqlConnection sqlConn = new SqlConnection(ConnString)) {
                    sqlConn.Open();
                    try {
                        using (SqlCommand sqlComm = new SqlCommand(Sql, sqlConn)) {
                            sqlComm.CommandType = CommandType.Text;
                            result = sqlComm.ExecuteNonQuery();
                            sqlComm.Dispose();
                        }
                    } catch {
                    }
                    if (sqlConn.State != ConnectionState.Closed) {
                        sqlConn.Close();
                    }
                    sqlConn.Dispose();
                }
            } catch {
            }
            return (result > 0);
        }
        /// <summary>
        /// Runs CalcCustomerPoints through SqlHelper.ExecuteDataset on the terminal's database and
        /// returns the DataSet it yields. Returns an empty DataSet when the pool has no connection.
        /// Errors go to WriteLog and also leave the empty DataSet.
        /// </summary>
        public DataSet CalcCustomerPoints(string TerminalNumber, string SalesOrderID)
        {
            DataSet res = new DataSet();
            try
            {
                SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.CalcCustomerPoints");
                if (sqlConn != null)
                {
                    res = SqlHelper.ExecuteDataset(sqlConn, "CalcCustomerPoints", null);
                    ConnectionPool.ConnectionPool.Close(sqlConn);
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc.Message, "CalcCustomerPoints", EventLogEntryType.Error);
            }
            return res;
        }
        #endregion
        #endregion

        #region Update

        #endregion
        #region Delete
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="condition">删除条件</param>
        /// <returns>执行删除对应记录的操作，如果Bool值为真，RowAffected&lt;0那么执行失败，反之执行成功</returns>
        public bool Delete(string condition)
        {
            // Soft-deletes through the pool's default connection, which the overload then closes.
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            return Delete(condition, _conn);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="condition">删除条件</param>
        /// <returns>执行删除对应记录的操作，如果Bool值为真，RowAffected&lt;0那么执行失败，反之执行成功</returns>
        public bool Delete(string condition,SqlConnection sqlConn)
        {
            // Soft-deletes every SalesOrder row matching condition by setting FlagBeDeleted to 1;
            // an empty condition leaves out the WHERE clause and marks every row. With a
            // connection present, the statement is logged as a warning before it runs and the
            // connection is closed afterwards. The result is true when a row changed.
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE {0}", condition);

            string Sql = SB.ToString();
            int result = -1;
            if (sqlConn != null)
            {
                WriteLog(string.Format(@"Execute:Delete Order  Sql:{0}", Sql), "Delete By Conn", EventLogEntryType.Warning);
                result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return (result > 0);
        }
        /// <summary>
        /// Same soft delete on the database of Server, with no result reported. The warning is
        /// logged even when no connection is available.
        /// </summary>
        public void Delete(string condition, string Server)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) SB.AppendFormat("WHERE {0}", condition);

            string Sql = SB.ToString();
            WriteLog(string.Format(@"Execute:Delete Order  Sql:{0} ", Sql), "Delete By Server", EventLogEntryType.Warning);
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Server, "SalesOrderDAO.UpdateOrderHere");
            if (_conn != null)
            {
                SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
        }
        /// <summary>
        /// Soft-deletes one order, recording the user, the action text and GETDATE() as end time.
        /// Returns true whenever the affected count is not negative, so an unknown ID (0 rows)
        /// still gives true.
        /// </summary>
        public bool Delete(string SalesOrderID, int UserID,string action, string TerminalNumber)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            SB.AppendFormat("       [DeleteAction] = N'{0}',{1}", SqlText(action), Environment.NewLine);
            SB.AppendFormat("       [OrderEndDateTime] =GETDATE(),{0}", Environment.NewLine);
            SB.AppendFormat("       [DeleteUserID] ={0}{1}",UserID, Environment.NewLine);
            SB.AppendFormat(" WHERE [SalesOrderID]='{0}'",SqlText(SalesOrderID));

            string Sql = SB.ToString();
            WriteLog(string.Format(@"Execute:Delete Order  Sql:{0} ", Sql), "Delete By User:"+UserID.ToString(), EventLogEntryType.Warning);
            int result = -1;                                                                     
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDAO.Delete");
            result = SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, Sql);
            ConnectionPool.ConnectionPool.Close(_conn);
            return (result>-1);
        }
        /// <summary>
        /// Restores a soft-deleted order to the given table: clears FlagBeDeleted and LockStatus,
        /// records the action and user, and stamps the end time. A TableID of 0 is refused with an
        /// error log. True when Execute returns 0 or more; false without a connection.
        /// </summary>
        public bool UndoCancel(string SalesOrderID, int TableID, int UserID,string action, string Server)
        {
            if (TableID == 0) {
                WriteLog("Error ,TableID=0, dont update salesorder:" + SalesOrderID, "UndoCancel", EventLogEntryType.Error);
                return false;
            }
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("   SET [FlagBeDeleted] = '0',{0}", Environment.NewLine);
            SB.AppendFormat("       [LockStatus] = '{0}',{1}", 0, Environment.NewLine);
            SB.AppendFormat("       [TableID] = '{0}',{1}", TableID, Environment.NewLine);
            SB.AppendFormat("       [DeleteAction] = '{0}',{1}", SqlText(action), Environment.NewLine);
            SB.AppendFormat("       [OrderEndDateTime] =GETDATE(),{0}", Environment.NewLine);
            SB.AppendFormat("       [DeleteUserID] ='{0}'{1}", UserID, Environment.NewLine);
            SB.AppendFormat(" WHERE [SalesOrderID]='{0}'", SqlText(SalesOrderID));

            string Sql = SB.ToString();
            SqlServer sql = new SqlServer();
            int result = -1;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Server, "SalesOrderDAO.UndoCancel");
            if (_conn != null)
            {
                sql.Connection = _conn;
                sql.CmdText = Sql;
                result = sql.Execute();
            }
            return (result > -1);
        }
        /// <summary>
        /// Writes Status into LockStatus and stamps OrderEndDateTime, which also makes this the
        /// latest change for the three-argument IsDeleted. True unless Execute reports a negative
        /// result or there is no connection.
        /// </summary>
        public bool SetLockStatus(string SalesOrderID,int Status, string Server)
        {
            StringBuilder SB = new StringBuilder();
            SB.AppendFormat("UPDATE [SalesOrder]{0}", Environment.NewLine);
            SB.AppendFormat("   SET [LockStatus] ='{0}',{1}", Status, Environment.NewLine);
            SB.AppendFormat("       [OrderEndDateTime] =GETDATE(){0}", Environment.NewLine);
            SB.AppendFormat(" WHERE [SalesOrderID]='{0}'", SqlText(SalesOrderID));
            
            string Sql = SB.ToString();
            SqlServer sql = new SqlServer();
            int result = -1;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Server, "SalesOrderDAO.SetLockStatus");
            if (_conn != null)
            {
                sql.Connection = _conn;
                sql.CmdText = Sql;
                result = sql.Execute();
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return (result > -1);
        }
        /// <summary>
        /// Reopens a settled order in one parameterised batch. It clears the settled flag, lock,
        /// gift card discount, checkout status and change amount, then deletes the order's
        /// OnAccount, Settlement and SalesTaxDetail rows. The outcome, judged by rows affected
        /// above 0, is logged. The return value is true for any non-negative result.
        /// </summary>
        public bool ReOpenCheck(string SalesOrderID, string Server)
        {
            SqlServer sql = new SqlServer();
            int result = -1;
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get(Server, "SalesOrderDAO.ReOpenCheck");
            if (_conn != null) {
                sql.Connection = _conn;
                sql.CmdText = "UPDATE [dbo].[SalesOrder] SET [FlagOrderSettled]=@FlagOrderSettled,[LockStatus]=0,[GiftCardDiscountValue]=0,[CheckoutStatus]='',TotalChangeAmount=0  WHERE [SalesOrderID]=@SalesOrderID;" +
                    "Delete from dbo.OnAccount where SalesOrderID = @SalesOrderID;Delete from dbo.Settlement where SalesOrderID = @SalesOrderID;" +
                    "Delete from dbo.SalesTaxDetail where SalesOrderID = @SalesOrderID;";
                // Both values go in as parameters, so the ID needs no quote doubling here, unlike
                // in the text-built statements.
                sql.Param("@FlagOrderSettled", false);
                sql.Param("@SalesOrderID", SalesOrderID, 50);
                result = sql.Execute();
                ConnectionPool.ConnectionPool.Close(_conn);
                if (result > 0) {
                    WriteLog(string.Format(@"Execute:ReOpenCheck Order#:{0} successfully.", SalesOrderID), "ReOpenCheck", EventLogEntryType.Warning);
                } else {
                    WriteLog(string.Format(@"Execute:ReOpenCheck Order#:{0} fail.", SalesOrderID), "ReOpenCheck", EventLogEntryType.Warning);
                }
            }
            return (result > -1);
        }
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="source">来源</param>
        /// <param name="logType">错误类型</param>
        public void WriteLog(string message, string source, EventLogEntryType logType)
        {
            // Writes the message twice: to the BELVANIA event log under the given source, and as a
            // line appended to a daily log file found through Cache.GetLogDir. Each step ignores
            // its own failures, so a failed event-log write does not stop the file entry.
            string age = string.Empty;
            string logMessage = string.Format("IM {0} Source:{1} Message:{2} ", age, source, message);

            try {
                // The machine name "." means the local computer.
                EventLog eventLog = new EventLog("BELVANIA", ".", source);
                // OverwriteAsNeeded lets new entries replace the oldest ones when the log is full.
                eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 3);
                eventLog.WriteEntry(logMessage, logType);
            } catch {
            }

            try {
                string pattern = "IM_", path;
                System.IO.StreamWriter sw;
                // The date in the file name starts a new file each calendar day, named IM_ plus
                // the date plus .log.
                path = Cache.GetLogDir(pattern + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".log");
                     sw = System.IO.File.AppendText(path);
                // Each line is prefixed with the local time to the second.
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @" :" + logMessage);
                sw.Close();
            } catch {
            }
        }
        #endregion      


    }
}
