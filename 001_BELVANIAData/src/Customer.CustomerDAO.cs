/*
 * Loads, saves and soft-deletes rows of the Customer table, and attaches each customer's cars,
 * preferences and summed on-account balance. Every read builds one SELECT from Fields(), appends a
 * caller-supplied SQL predicate after the non-deleted filter, and maps each row by column position
 * through the private reader constructor. It then calls GetOtherInfo per customer, which opens its
 * own connections for the balance, car and preference queries. Update and Insert go the other way:
 * they send the scalar fields as named parameters and, only when a row was affected, SetOtherInfo
 * pushes every car and preference through stored procedures. Most methods log or swallow failures
 * and return null, false, 0 or an empty list, but errors from Update, Insert, Delete and the two
 * Calc methods reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace BELVANIA.Data
{
    /// <summary>
    /// Holds one customer's fields and also carries the queries that produce and persist such
    /// objects, so a throwaway instance is enough to call the query methods. Apart from Update and
    /// Insert, which write this instance's own fields, none of the methods read the calling
    /// instance's fields. [Serializable] makes every field, including the Cars and Preferences
    /// lists, part of binary serialization.
    /// </summary>
    [Serializable]
    public class CustomerDAO
    {
        #region Private Varient

        /// <summary>
        /// Primary key. It stays Guid.Empty until a row is loaded or the caller assigns it. Insert
        /// sends it as given, Update uses it as its only WHERE criterion, and GetOtherInfo and
        /// SetOtherInfo use it as the customer ID.
        /// </summary>
        protected Guid _iD = Guid.Empty;
        /// <summary>
        /// All string fields start as empty strings, and a NULL column leaves them that way. Update
        /// and Insert also turn a null string into an empty one, so these columns are never written
        /// as NULL from here.
        /// </summary>
        protected string _firstName = string.Empty;
        protected string _lastName = string.Empty;
        /// <summary>
        /// Phone and mobile values have their spaces stripped only when loaded from the database.
        /// Values assigned through the properties are kept and saved exactly as given.
        /// </summary>
        protected string _phone = string.Empty;
        protected string _Mobile = string.Empty;
        protected string _email = string.Empty;
        protected string _email2 = string.Empty;
        protected Guid _addressID = Guid.Empty;
        /// <summary>
        /// Left at default(DateTime) when the column is NULL, as are _dateAnniversay and
        /// _createdDatetime. All three are saved as second-precision text, so any fractional
        /// seconds are lost on a load-and-save round trip.
        /// </summary>
        protected DateTime _dateOfBirth;
        protected DateTime _dateAnniversay;
        protected string _notes = string.Empty;
        protected bool _flagIsActive;
        protected int _addedByUserId;
        protected int _editedByUserId;
        /// <summary>
        /// Sex, MembershipLevel, AddedByUserId and EditedByUserId are read with GetInt32, which
        /// does no conversion. Their columns must therefore be int, or the load throws and the
        /// calling query logs it and returns no customer.
        /// </summary>
        protected int _Sex = 0;
        protected decimal _OnAccountLimit = 0;
        /// <summary>
        /// Not a Customer column: LoadFromReader never reads it, and Update and Insert never write
        /// it. GetOtherInfo fills it from the SUM of the customer's non-deleted OnAccount rows, so
        /// it is 0 on objects that were not loaded through the query methods. _OnAccountLimit, by
        /// contrast, is loaded from column 22 and saved by both writes.
        /// </summary>
        protected decimal _OnAccountAmount = 0;
        protected int _MembershipLevel = 0;
        protected string _PinYin = string.Empty;
        protected string _StoreCode = string.Empty;
        protected DateTime _createdDatetime;
        protected bool _flagSynchronize;
        /// <summary>
        /// Soft-delete marker. Delete sets it to 1, and every SELECT here except IsExistAll keeps
        /// only rows where it is 0. A deleted customer therefore disappears from reads while its
        /// row stays in the table.
        /// </summary>
        protected bool _flagBeDeleted;
        protected string _CardNumber = string.Empty;
        protected string _WxID = string.Empty;
        private string _IDCard = string.Empty;
        /// <summary>
        /// Both lists start empty rather than null, so GetOtherInfo can append to them and
        /// SetOtherInfo can read Count without a check.
        /// </summary>
        protected List<Car> _Cars = new List<Car>();
        protected List<Preference> _Preferences = new List<Preference>();
        protected string _Password = string.Empty;
        #endregion

        #region Public Attribute(Shadow DB Table Fields)

        /// <summary>
        /// PK, Get or set the ID.
        /// </summary>        
        public Guid ID
        {
            // ID is the value every related query keys on: Update's WHERE, the CustomerCar and
            // CustomerPreference lookups, the OnAccount sum and each @CustomerID sent by
            // SetOtherInfo.
            get { return _iD; }
            set { _iD = value; }
        }

        /// <summary>
        /// Get or set the FirstName.
        /// </summary>        
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        /// <summary>
        /// Get or set the LastName.
        /// </summary>        
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        /// <summary>
        /// Get or set the Web Password.
        /// </summary>        
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public string WxID
        {
            get { return _WxID; }
            set { _WxID = value; }
        }

        public string IDCard
        {
            get { return _IDCard; }
            set { _IDCard = value; }
        }

        /// <summary>
        /// Get or set the Phone.
        /// </summary>        
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        /// <summary>
        /// Get or set the Mobile.
        /// </summary>        
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        /// <summary>
        /// Get or set the Email.
        /// </summary>        
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Get or set the Email2.
        /// </summary>        
        public string Email2
        {
            get { return _email2; }
            set { _email2 = value; }
        }

        /// <summary>
        /// Get or set the AddressID.
        /// </summary>        
        public Guid AddressID
        {
            get { return _addressID; }
            set { _addressID = value; }
        }

        /// <summary>
        /// Get or set the DateOfBirth.
        /// </summary>        
        public DateTime DateOfBirth
        {
            get { return _dateOfBirth; }
            set { _dateOfBirth = value; }
        }

        /// <summary>
        /// Get or set the DateAnniversay.
        /// </summary>        
        public DateTime DateAnniversay
        {
            get { return _dateAnniversay; }
            set { _dateAnniversay = value; }
        }

        /// <summary>
        /// Get or set the Notes.
        /// </summary>        
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        /// <summary>
        /// Get or set the FlagIsActive.
        /// </summary>        
        public bool FlagIsActive
        {
            get { return _flagIsActive; }
            set { _flagIsActive = value; }
        }

        /// <summary>
        /// Get or set the FlagCalcBackDiscount (the customer earns a rebate).
        /// </summary>
        public bool FlagCalcBackDiscount { get; set; }

        /// <summary>
        /// Get or set the AddedByUserId.
        /// </summary>        
        public int AddedByUserId
        {
            get { return _addedByUserId; }
            set { _addedByUserId = value; }
        }

        /// <summary>
        /// Get or set the EditedByUserId.
        /// </summary>        
        public int EditedByUserId
        {
            get { return _editedByUserId; }
            set { _editedByUserId = value; }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public int Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }

        /// <summary>
        /// 赊欠限额
        /// </summary>
        public decimal OnAccountLimit
        {
            get { return _OnAccountLimit; }
            set { _OnAccountLimit = value; }
        }

        /// <summary>
        /// 赊欠金额
        /// </summary>
        public decimal OnAccountAmount
        {
            get { return _OnAccountAmount; }
            set { _OnAccountAmount = value; }
        }

        /// <summary>
        /// 会员等级
        /// </summary>
        public int MembershipLevel
        {
            get { return _MembershipLevel; }
            set { _MembershipLevel = value; }
        }

        /// <summary>
        /// Get or set the CreatedDatetime.
        /// </summary>        
        public DateTime CreatedDatetime
        {
            get { return _createdDatetime; }
            set { _createdDatetime = value; }
        }

        /// <summary>
        /// Get or set the FlagSynchronize.
        /// </summary>        
        public bool FlagSynchronize
        {
            get { return _flagSynchronize; }
            set { _flagSynchronize = value; }
        }

        /// <summary>
        /// Get or set the FlagBeDeleted.
        /// </summary>        
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }

        /// <summary>
        /// Get or set the CardNumber.
        /// </summary>        
        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }

        /// <summary>
        /// Get or set the StoreCode.
        /// </summary>        
        public string StoreCode
        {
            get { return _StoreCode; }
            set { _StoreCode = value; }
        }

        /// <summary>
        /// Get or set the PinYin.
        /// </summary>        
        public string PinYin
        {
            get { return _PinYin; }
            set { _PinYin = value; }
        }


        public List<Car> Cars
        {
            // The setter accepts any list, including null. SetOtherInfo reads Count outside its
            // try blocks, so a null list makes Update or Insert throw after the customer row
            // itself has already been saved.
            get { return _Cars; }
            set { _Cars = value; }
        }

        public List<Preference> Preferences
        {
            get { return _Preferences; }
            set { _Preferences = value; }
        }

        #endregion

        #region Default ( Empty ) Class Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public CustomerDAO()
        {

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Used by every read method once reader.Read() has returned true. It maps the current row
        /// only and never advances the reader.
        /// </summary>
        private CustomerDAO(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Maps columns by position 0 to 25, exactly in the order that Fields() emits them.
        /// Reordering, adding or removing a column in one place but not the other shifts values
        /// into the wrong fields or makes a typed getter throw. Each read is guarded by IsDBNull,
        /// so a NULL leaves the field at its initializer value: an empty string, Guid.Empty, false,
        /// 0 or default(DateTime). A closed or null reader leaves every field untouched.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            // If the reader is currently pointing
            // to a valid row, then load
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                    this._iD = reader.GetGuid(0); //	[ID]	 [UNIQUEIDENTIFIER]		No

                if (!reader.IsDBNull(1))
                    this._firstName = reader.GetString(1); //	[FirstName]	 [NVARCHAR] (50)	Yes	No

                if (!reader.IsDBNull(2))
                    this._lastName = reader.GetString(2);	//[LastName]	 [NVARCHAR] (50)	Yes	No

                // The pattern is a single space, so ordinary spaces are removed but tabs and other
                // whitespace stay. For example, a stored "12 34 56" loads as "123456".
                if (!reader.IsDBNull(3))
                    this._phone = Regex.Replace(reader.GetString(3), " ", "");//	[Phone]	 [NVARCHAR] (50)	Yes	No

                if (!reader.IsDBNull(4))
                    this._Mobile = Regex.Replace(reader.GetString(4), " ", "");	//[Mobile]	 [NVARCHAR] (50)	Yes	No

                if (!reader.IsDBNull(5))
                    this._email = reader.GetString(5);	//[Email]	 [NVARCHAR] (50)	Yes	No

                if (!reader.IsDBNull(6))
                    this._email2 = reader.GetString(6);	//[Email2]	 [NVARCHAR] (50)	Yes	No

                if (!reader.IsDBNull(7))
                    this._addressID = reader.GetGuid(7);	//[AddressID]	 [UNIQUEIDENTIFIER]	(16)	Yes	No

                if (!reader.IsDBNull(8))
                    this._dateOfBirth = reader.GetDateTime(8);

                if (!reader.IsDBNull(9))
                    this._dateAnniversay = reader.GetDateTime(9);

                if (!reader.IsDBNull(10))
                    this._notes = reader.GetString(10);

                if (!reader.IsDBNull(11))
                    this._flagIsActive = reader.GetBoolean(11);
                if (!reader.IsDBNull(12))
                    this._addedByUserId = reader.GetInt32(12);
                if (!reader.IsDBNull(13))
                    this._editedByUserId = reader.GetInt32(13);
                if (!reader.IsDBNull(14))
                    this._Sex = reader.GetInt32(14);

                if (!reader.IsDBNull(15))
                    this._MembershipLevel = reader.GetInt32(15);

                if (!reader.IsDBNull(16))
                    this._createdDatetime = reader.GetDateTime(16);

                if (!reader.IsDBNull(17))
                    this._flagSynchronize = reader.GetBoolean(17);
                if (!reader.IsDBNull(18))
                    this._flagBeDeleted = reader.GetBoolean(18);

                if (!reader.IsDBNull(19))
                    this._CardNumber = reader.GetString(19);

                if (!reader.IsDBNull(20))
                    this._StoreCode = reader.GetString(20);

                if (!reader.IsDBNull(21))
                    this._PinYin = reader.GetString(21);

                // OnAccountLimit is column 22 and is read with GetDecimal. Its position follows
                // Fields(), not the field declarations, where it sits next to Sex.
                if (!reader.IsDBNull(22))
                    this._OnAccountLimit = reader.GetDecimal(22);
                if (!reader.IsDBNull(23))
                    this._WxID = reader.GetString(23);
                if (!reader.IsDBNull(24))
                    this._Password = reader.GetString(24);

                // IDCard is the last ordinal. A column appended to Fields() needs a matching read
                // after this one.
                if (!reader.IsDBNull(25))
                    this._IDCard = reader.GetString(25);
            }
        }

        #endregion
        #region GetCustomerDAOs (condition is null)
        /// <summary>
        /// Returns the first non-deleted customer matching condition, with related data attached.
        /// It returns null when nothing matches, no connection is returned or the query throws; a
        /// throw is logged with the full SQL text. The condition is spliced in verbatim after
        /// "AND", so it must be a bare predicate such as [Mobile] = '123' with no WHERE keyword.
        /// With no ORDER BY, which row comes first among several matches is up to the server.
        /// </summary>
        public CustomerDAO GetCustomerDAO(string condition, string TerminalNumber)
        {
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT {0}", Environment.NewLine);
            query.AppendLine(Fields());
            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            // A null or empty condition leaves only the soft-delete filter, so the call returns
            // some non-deleted customer rather than nothing.
            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0'");

            string sql = query.ToString();

            CustomerDAO retVal = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.GetCustomerDAO");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader.Read())
                    {
                        retVal = new CustomerDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            // Related data is loaded only for a found customer, and only after the main connection
            // is back in the pool. GetOtherInfo then takes three further connections of its own.
            if (retVal != null)
            {
                GetOtherInfo(retVal, TerminalNumber);
            }

            return retVal;
        }

        /// <summary>
        /// Builds the shared column list, one bracketed name per line with no comma after the last,
        /// so it fits between SELECT and FROM. Its order is the contract with LoadFromReader:
        /// position 0 is ID and position 25 is IDCard.
        /// </summary>
        private string Fields()
        {
            StringBuilder query = new StringBuilder();
            query.AppendFormat(@"		[ID],{0}", Environment.NewLine);
            query.AppendFormat(@"		[FirstName],{0}", Environment.NewLine);
            query.AppendFormat(@"		[LastName],{0}", Environment.NewLine);
            query.AppendFormat(@"		[Phone],{0}", Environment.NewLine);
            query.AppendFormat(@"		[Mobile],{0}", Environment.NewLine);
            query.AppendFormat(@"		[Email],{0}", Environment.NewLine);
            query.AppendFormat(@"		[Email2],{0}", Environment.NewLine);
            query.AppendFormat(@"		[AddressID],{0}", Environment.NewLine);
            query.AppendFormat(@"		[DateOfBirth],{0}", Environment.NewLine);
            query.AppendFormat(@"		[DateAnniversay],{0}", Environment.NewLine);
            query.AppendFormat(@"		[Notes],{0}", Environment.NewLine);
            query.AppendFormat(@"		[FlagIsActive],{0}", Environment.NewLine);
            query.AppendFormat(@"		[AddedByUserId],{0}", Environment.NewLine);
            query.AppendFormat(@"		[EditedByUserId],{0}", Environment.NewLine);
            query.AppendFormat(@"		[Sex],{0}", Environment.NewLine);
            query.AppendFormat(@"		[MembershipLevel],{0}", Environment.NewLine);
            query.AppendFormat(@"		[CreatedDatetime],{0}", Environment.NewLine);
            query.AppendFormat(@"		[FlagSynchronize],{0}", Environment.NewLine);
            query.AppendFormat(@"		[FlagBeDeleted],{0}", Environment.NewLine);
            query.AppendFormat(@"		[CardNumber],{0}", Environment.NewLine);
            query.AppendFormat(@"		[StoreCode],{0}", Environment.NewLine);
            query.AppendFormat(@"		[PinYin],{0}", Environment.NewLine);
            query.AppendFormat(@"		[OnAccountLimit],{0}", Environment.NewLine);
            query.AppendFormat(@"		[WxID],{0}", Environment.NewLine);
            query.AppendFormat(@"		[Password],{0}", Environment.NewLine);
            query.AppendFormat(@"		[IDCard]{0}", Environment.NewLine);

            return query.ToString();
        }
        /// <summary>
        /// Same query, result and logging rules as GetCustomerDAO(condition, TerminalNumber),
        /// except that the main connection comes from GetForBackGround. GetOtherInfo still takes
        /// its car and preference connections through ConnectionPool.Get.
        /// </summary>
        public CustomerDAO GetCustomerDAOByBack(string condition, string TerminalNumber)
        {
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT {0}", Environment.NewLine);
            query.AppendLine(Fields());
            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0'");

            string sql = query.ToString();

            CustomerDAO retVal = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "CustomerDAO.GetCustomerDAO");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader.Read())
                    {
                        retVal = new CustomerDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            if (retVal != null)
            {
                GetOtherInfo(retVal, TerminalNumber);
            }

            return retVal;
        }

        /// <summary>
        /// Sums Amount over the customer's non-deleted OnAccount rows. It returns 0 when the
        /// connection is null, when the value text is null or empty, or when anything throws. SQL
        /// SUM over no rows yields NULL rather than 0, which the empty check covers before
        /// conversion. Example: rows of 100 and -30 sum to 70.
        /// </summary>
        public decimal GetOnAccountAmount(Guid CustomerID, SqlConnection SqlConn)
        {
            try
            {

                if (SqlConn != null)
                {
                    // The deleted flag and customer ID are bound through Param rather than spliced
                    // into CmdText.
                    SqlServer expr_14 = new SqlServer();
                    expr_14.Connection = SqlConn;
                    expr_14.CmdText = "SELECT  Sum(Amount) FROM [dbo].[OnAccount] WHERE [FlagBeDeleted] =@FlagBeDeleted AND [CustomerID]=@CustomerID";
                    expr_14.Param("@FlagBeDeleted", false);
                    expr_14.Param("@CustomerID", CustomerID);
                    string onAccountAmout = expr_14.GetValue();
                    // The caller's connection is closed here, before conversion, so the caller
                    // must not reuse it. If GetValue throws, this line is skipped and the
                    // connection stays open for the caller to close.
                    ConnectionPool.ConnectionPool.Close(SqlConn);
                    if (!string.IsNullOrEmpty(onAccountAmout))
                    {
                        // Convert.ToDecimal parses with the current culture, so the text must use
                        // that culture's decimal separator.
                        return Convert.ToDecimal(onAccountAmout);
                    }

                }
            }
            catch
            {

            }

            // Reached on every failure as well as when there is no data, so a returned 0 cannot
            // tell an empty balance from an error.
            return 0;            
            
        }

        /// <summary>
        /// Returns up to 30 non-deleted customers, newest CreatedDatetime first, each with cars,
        /// preferences and balance attached. The ORDER BY is always appended here, so condition
        /// must be a predicate only. Rows whose ID is the all-zero GUID are left out here, although
        /// the single-customer queries include them.
        /// </summary>
        public List<CustomerDAO> GetCustomerDAOsTop30(string condition, string TerminalNumber)
        {
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT Top 30 {0}", Environment.NewLine);
            query.AppendLine(Fields());
            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            // The soft-delete and all-zero-ID filters always open the WHERE, so condition is
            // joined with a leading AND.
            query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' And ID<>'00000000-0000-0000-0000-000000000000'");


            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(" AND {0}", condition);
            query.AppendFormat(" Order By [CreatedDatetime] DESC ");

            string sql = query.ToString();

            List<CustomerDAO> retVals = new List<CustomerDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.GetCustomerDAOs");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            CustomerDAO retVal = new CustomerDAO(reader);
                            retVals.Add(retVal);
                        }

                        // The reader is closed before the per-customer loads, but this method's
                        // connection stays open until after the loop. Each customer costs three
                        // more queries on their own connections, so 30 customers mean 90.
                        reader.Close();

                        for (int i = 0; i < retVals.Count; i++)
                        {
                            GetOtherInfo(retVals[i], TerminalNumber);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            return retVals;
        }
        /// <summary>
        /// Lists every matching non-deleted customer except the all-zero ID, with related data
        /// attached. The result is an empty list, not null, when there are no rows, no connection
        /// or a logged failure. If the read fails partway, the rows already read are kept, but
        /// GetOtherInfo is skipped for all of them.
        /// </summary>
        public List<CustomerDAO> GetCustomerDAOs(string condition, string TerminalNumber)
        {
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT {0}", Environment.NewLine);
            query.AppendLine(Fields());

            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' And ID<>'00000000-0000-0000-0000-000000000000'");


            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(" AND {0}", condition);
            //查询Condition里没有排序条件才以默认的创日前排序
            if (string.IsNullOrEmpty(condition) || condition.IndexOf("Order By", StringComparison.CurrentCultureIgnoreCase) < 0)
            {
                // The test is a case-insensitive substring search on the whole condition. For
                // example, "[Mobile] LIKE '%12%' ORDER BY [LastName]" suppresses the default sort,
                // so the caller's ORDER BY takes effect. The words "order by" anywhere in the
                // text, including inside a quoted value, have the same effect.
                query.AppendFormat(" Order By [CreatedDatetime] DESC ");
            }

            string sql = query.ToString();

            List<CustomerDAO> retVals = new List<CustomerDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.GetCustomerDAOs");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            CustomerDAO retVal = new CustomerDAO(reader);
                            retVals.Add(retVal);
                        }

                        reader.Close();

                        for (int i = 0; i < retVals.Count; i++)
                        {
                            GetOtherInfo(retVals[i], TerminalNumber);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            return retVals;
        }

        /// <summary>
        /// Fills OnAccountAmount, Cars and Preferences of customerDAO in three independent steps.
        /// Each step has its own connection and its own empty catch, so a failure leaves that part
        /// unset or partly filled while the others still run. Cars and Preferences are appended to
        /// rather than replaced, so calling this twice on one object lists every car and preference
        /// twice.
        /// </summary>
        public void GetOtherInfo(CustomerDAO customerDAO, string TerminalNumber)
        {
            // The balance step uses a background connection. GetOnAccountAmount closes it after a
            // successful read, and the Close below covers the path where it threw.
            SqlConnection sqlCon = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "CustomerDAO.OtherInfo");
            try 
            {
                // A fresh instance is only a handle for the method, which reads no instance
                // fields.
                customerDAO.OnAccountAmount = new CustomerDAO().GetOnAccountAmount(customerDAO.ID, sqlCon);
            }
            catch
            {
            }
            ConnectionPool.ConnectionPool.Close(sqlCon);

            // The car and preference steps use ConnectionPool.Get rather than the background pool.
            sqlCon = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.GetCustomerCar");
            try
            {
                StringBuilder Sql = new StringBuilder();
                // Read back by position 0 to 7. CustomerCarID, CarID and Note come from the
                // customer's CustomerCar rows, Brand and Color from Cars, and Relation and
                // CustomerCarRelationID from CustomerCarRelation.
                Sql.AppendLine("select CustomerCarID,a.CarID,Brand,Color,CarNumber,Relation,CustomerCarRelationID,a.Note from (");
                Sql.AppendFormat("Select * from [dbo].[CustomerCar] Where CustomerID='{0}' ) a", customerDAO.ID).AppendLine();
                // Both joins are LEFT joins, so a link without a matching Cars or relation row
                // still yields a Car. Its Brand, CarColor, Relation and RelationID are then left
                // at their defaults.
                Sql.AppendLine("left join [dbo].[Cars] c on a.CarID=c.CarID");
                Sql.AppendLine("left join [dbo].[CustomerCarRelation] r on a.RelationID=r.CustomerCarRelationID");
                SqlDataReader reader = SqlHelper.ExecuteReader(sqlCon, CommandType.Text, Sql.ToString());
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            Car CustomerCar = new Car();
                            if (!reader.IsDBNull(0))
                                CustomerCar.CustomerCarID = reader.GetInt32(0);
                            if (!reader.IsDBNull(1))
                                CustomerCar.CarID = reader.GetInt32(1);
                            if (!reader.IsDBNull(2))
                                CustomerCar.Brand = reader.GetString(2);
                            if (!reader.IsDBNull(3))
                                CustomerCar.CarColor = reader.GetString(3);
                            if (!reader.IsDBNull(4))
                                CustomerCar.CarNumber = reader.GetString(4);
                            if (!reader.IsDBNull(5))
                                CustomerCar.Relation = reader.GetString(5);
                            // RelationID is taken from the relation table's own key, not from
                            // CustomerCar.RelationID. It is therefore set only when the joined
                            // relation row exists.
                            if (!reader.IsDBNull(6))
                                CustomerCar.RelationID = reader.GetInt32(6);
                            if (!reader.IsDBNull(7))
                                CustomerCar.Note = reader.GetString(7);
                            customerDAO.Cars.Add(CustomerCar);
                        }
                    }
                }
            }
            catch
            {
            }
            // The connection is returned whether the car query succeeded or threw.
            ConnectionPool.ConnectionPool.Close(sqlCon);

            sqlCon = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.GetCustomerPreference");
            try
            {
                StringBuilder Sql = new StringBuilder();
                // Positions are: 0 the link's CustomerPreferenceID, 1 its PreferenceTypeID, 2 the
                // type name from CustomerPreferenceType, and 3 the preference text. The type name
                // is NULL, and PreferenceType stays unset, when no type row matches.
                Sql.AppendLine("select a.[CustomerPreferenceID],a.[PreferenceTypeID],t.[PreferenceType],a.[Preference] from (");
                Sql.AppendFormat("Select * from [dbo].[CustomerPreference] Where CustomerID='{0}' ) a", customerDAO.ID).AppendLine();
                Sql.AppendLine("left join [dbo].[CustomerPreferenceType] t on a.PreferenceTypeID=t.CustomerPreferenceTypeID");
                SqlDataReader reader = SqlHelper.ExecuteReader(sqlCon, CommandType.Text, Sql.ToString());
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            Preference preference = new Preference();
                            if (!reader.IsDBNull(0))
                                preference.PreferenceID = reader.GetInt32(0);
                            if (!reader.IsDBNull(1))
                                preference.PreferenceTypeID = reader.GetInt32(1);
                            if (!reader.IsDBNull(2))
                                preference.PreferenceType = reader.GetString(2);
                            if (!reader.IsDBNull(3))
                                preference.PreferenceText = reader.GetString(3);
                            customerDAO.Preferences.Add(preference);
                        }
                    }
                }
            }
            catch
            {
            }

            ConnectionPool.ConnectionPool.Close(sqlCon);

        }
        /// <summary>
        /// Sends every car and then every preference in customerDAO's lists to a stored procedure,
        /// using one call and one connection per item. Each call has its own empty catch, so a
        /// failing item is skipped silently, the rest continue, and the caller's result is
        /// unaffected. The whole list is sent on every save, not just items added since loading.
        /// </summary>
        private void SetOtherInfo(CustomerDAO customerDAO,string TerminalNumber)
        {
            // The Count checks only skip empty lists. A null list throws here, outside any try.
            if (customerDAO.Cars.Count > 0)
            {
                for (int i = 0; i < customerDAO.Cars.Count; i++)
                {
                    SqlConnection sqlCon = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.SetOtherInfo.Cars");
                    try
                    {
                        // Only the customer ID, Brand, CarNumber, Relation, CarColor and Note are
                        // passed. The Car's CustomerCarID, CarID and RelationID are not sent.
                        SqlParameter[] sqlParams = new SqlParameter[]{
                            new SqlParameter("@CustomerID", customerDAO.ID),
                            new SqlParameter("@Brand", customerDAO.Cars[i].Brand),
                            new SqlParameter("@CarNumber", customerDAO.Cars[i].CarNumber),
                            new SqlParameter("@Relation", customerDAO.Cars[i].Relation),
                            new SqlParameter("@CarColor", customerDAO.Cars[i].CarColor),
                            new SqlParameter("@Note", customerDAO.Cars[i].Note)};
                        SqlHelper.ExecuteNonQuery(sqlCon, CommandType.StoredProcedure, "spAddCustomerCar", sqlParams);
                    }
                    catch
                    {
                    }
                    ConnectionPool.ConnectionPool.Close(sqlCon);
                }
            }
            if (customerDAO.Preferences.Count > 0)
            {
                for (int i = 0; i < customerDAO.Preferences.Count; i++)
                {
                    SqlConnection sqlCon = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.SetOtherInfo.Preferences");
                    try
                    {
                        // Unlike the car call, the preference's own ID is passed, along with its
                        // type ID and text. The PreferenceType name is not sent.
                        SqlParameter[] sqlParams = new SqlParameter[]{
                            new SqlParameter("@CustomerPreferenceID", customerDAO.Preferences[i].PreferenceID),
                            new SqlParameter("@CustomerID", customerDAO.ID),
                            new SqlParameter("@PreferenceTypeID", customerDAO.Preferences[i].PreferenceTypeID),
                            new SqlParameter("@PreferenceText", customerDAO.Preferences[i].PreferenceText)};
                        SqlHelper.ExecuteNonQuery(sqlCon, CommandType.StoredProcedure, "spAddCustomerPreference", sqlParams);
                    }
                    catch
                    {
                    }
                    ConnectionPool.ConnectionPool.Close(sqlCon);
                }
            }
        }
        /// <summary>
        /// Looks up the DiscountID for the MembershipLevel of the customerDAO argument, not this
        /// instance. A null scalar (no matching row) goes through Convert.ToInt32 as 0. A DBNull
        /// DiscountID throws InvalidCastException into the empty catch, and so does any query
        /// error, so 0 is returned then as well. A result of 0 therefore covers no row, a NULL
        /// discount and a failure alike.
        /// </summary>
        public int GetDiscountID(CustomerDAO customerDAO, string TerminalNumber)
        {
            int discountID = 0;
            SqlConnection sqlCon = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.GetDiscountID");
            try
            {
                // The int level is formatted into a quoted literal, so level 2 is compared as
                // MembershipLevel='2'.
                object value = SqlHelper.ExecuteScalar(sqlCon, CommandType.Text, string.Format("Select DiscountID from dbo.MembershipLevel where MembershipLevel='{0}'", customerDAO._MembershipLevel));
                discountID = Convert.ToInt32(value);
            }
            catch
            {
            }
            // The connection is returned on both the success and failure paths.
            ConnectionPool.ConnectionPool.Close(sqlCon);
            return discountID;
        }

        #endregion
        #region GetCustomerDAOs
        /// <summary>
        /// GetCustomerDAO based on input paraments.
        /// </summary>
        /// <param name="condition">input paraments.</param>
        /// <returns>return a list of CustomerDAO.</returns>
        public List<CustomerDAO> GetCustomerDAOs(string condition)
        {
            // Console-terminal variant: the list query and every GetOtherInfo call use
            // ConsoleTerminalNumner. Unlike the TerminalNumber overload, it neither excludes the
            // all-zero ID nor adds an ORDER BY. Row order is whatever the server returns unless
            // condition appends its own ORDER BY after the predicate.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT {0}", Environment.NewLine);
            query.AppendLine(Fields());

            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0'");

            string sql = query.ToString();

            List<CustomerDAO> retVals = new List<CustomerDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.Delete");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        CustomerDAO retVal = new CustomerDAO(reader);
                        retVals.Add(retVal);
                    }
                    reader.Close();
                    // The Count check only skips an empty loop. GetOtherInfo runs while this
                    // method's connection is still open.
                    if (retVals.Count > 0)
                    {
                        for (int i = 0; i < retVals.Count; i++)
                        {
                            GetOtherInfo(retVals[i], ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }


            return retVals;

        }

        /// <summary>
        /// GetCustomerDAO based on input paraments.
        /// </summary>
        /// <param name="condition">input paraments.</param>
        /// <returns>return a list of CustomerDAO.</returns>
        public List<CustomerDAO> GetCustomerDAOs(string condition, int count)
        {
            // Same as GetCustomerDAOs(condition), but the result is capped with TOP count. With no
            // ORDER BY the server picks which rows fill the cap, so repeated calls may return
            // different customers. A count of 0 returns nothing, and a negative count makes the
            // query fail, which is logged and yields an empty list.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            query.AppendLine(Fields());
            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0'");

            string sql = query.ToString();

            List<CustomerDAO> retVals = new List<CustomerDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.Delete");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        CustomerDAO retVal = new CustomerDAO(reader);
                        retVals.Add(retVal);
                    }
                    reader.Close();
                    if (retVals.Count > 0)
                    {
                        for (int i = 0; i < retVals.Count; i++)
                        {
                            GetOtherInfo(retVals[i], ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }


            return retVals;

        }


        /// <summary>
        /// GetCustomerDAO based on input paraments.
        /// </summary>
        /// <param name="condition">input paraments.</param>
        /// <returns>return a CustomerDAO.</returns>
        public CustomerDAO GetCustomerDAO(string condition)
        {
            // Console-terminal form of the single-customer read: the first matching non-deleted
            // row, or null. Here GetOtherInfo runs inside the try while the main connection is
            // still open. The TerminalNumber overload, by contrast, closes its connection first.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT {0}", Environment.NewLine);
            query.AppendLine(Fields());
            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0'");

            string sql = query.ToString();

            CustomerDAO retVal = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.Delete");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader.Read())
                    {
                        retVal = new CustomerDAO(reader);
                    }
                    reader.Close();
                    if (retVal != null)
                    {
                        GetOtherInfo(retVal, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }


            return retVal;

        }
        #endregion

        #region CRUD Methods

        #region IsExist
        /// <summary>
        /// As IsExist, but soft-deleted rows count too (an insert must not repeat their ID).
        /// </summary>
        public bool IsExistAll(string condition, SqlConnection sqlConn)
        {
            // Built by plain concatenation with no soft-delete filter. An empty condition drops
            // the WHERE entirely, so the result is then true whenever the table has any row. The
            // caller's connection is closed before returning. False also covers a null connection
            // or a logged query error, so false alone does not show that no row matches.
            string sql = "SELECT 'X' FROM [dbo].[Customer]" + (string.IsNullOrEmpty(condition) ? string.Empty : " WHERE " + condition);
            bool retVal = false;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    retVal = reader.Read();
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return retVal;
        }

        /// <summary>
        /// use this method to test is existing data based on WHERE.
        /// </summary>
        /// <param name="where">Pass in a where clause without the WHERE statement.</param>
        /// <param name="sqlConn">Pass in a exist connection in the transaction.</param>
        /// <returns>Return a bool value if it exist.</returns>
        public bool IsExist(string condition, SqlConnection sqlConn)
        {
            // Returns true when at least one non-deleted row matches condition. Any non-null
            // connection passed in is closed before returning, so it cannot be used for later
            // commands by the caller. A null connection or a logged error returns false.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            query.AppendFormat("FROM [dbo].[Customer]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                query.AppendFormat(@"WHERE [FlagBeDeleted] = '0'");

            string sql = query.ToString();

            bool retVal = false;

            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader.Read())
                    {
                        retVal = true;
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            return retVal;

        }

        public bool IsExist(string condition)
        {

            // Takes a console-terminal connection and hands it to the overload, which closes it.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.Delete");
            return IsExist(condition, sqlConn);
        }
        #endregion

        #region Update
        /// <summary>
        /// Update a record data into database.
        /// </summary>
        public bool Update()
        {
            return  Update(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);

        }
        /// <summary>
        /// Update a record data into database.
        /// </summary>
        public bool Update(string TerminalNumber)
        {
            // Overwrites every stored column of the row whose ID equals _iD with this object's
            // fields. Only if a row was affected does it save Cars and Preferences through
            // SetOtherInfo and return true. It returns false when no connection is returned or no
            // row has this ID. ExecuteNonQuery is outside any try, so a database error reaches the
            // caller.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.Update");

            StringBuilder query = new StringBuilder();
            query.AppendFormat("UPDATE [dbo].[Customer] SET{0}", Environment.NewLine);
            //	[ID]	 [UNIQUEIDENTIFIER]		No
            query.AppendFormat("		[FirstName] = @FirstName,{0}", Environment.NewLine);
            query.AppendFormat("		[LastName] = @LastName,{0}", Environment.NewLine);
            query.AppendFormat("		[Phone] = @Phone,{0}", Environment.NewLine);
            query.AppendFormat("		[Mobile] = @Mobile,{0}", Environment.NewLine);
            query.AppendFormat("		[Email] = @Email,{0}", Environment.NewLine);
            query.AppendFormat("		[Email2] = @Email2,{0}", Environment.NewLine);
            query.AppendFormat("		[AddressID] = @AddressID,{0}", Environment.NewLine);
            query.AppendFormat("		[DateOfBirth] = @DateOfBirth,{0}", Environment.NewLine);
            query.AppendFormat("		[DateAnniversay] = @DateAnniversay,{0}", Environment.NewLine);
            query.AppendFormat("		[Notes] = @Notes,{0}", Environment.NewLine);
            query.AppendFormat("		[FlagIsActive] = @FlagIsActive,{0}", Environment.NewLine);
            query.AppendFormat("		[AddedByUserId] = @AddedByUserId,{0}", Environment.NewLine);
            query.AppendFormat("		[EditedByUserId] = @EditedByUserId,{0}", Environment.NewLine);
            query.AppendFormat("		[Sex] = @Sex,{0}", Environment.NewLine);
            query.AppendFormat("		[MembershipLevel] = @MembershipLevel,{0}", Environment.NewLine);
            query.AppendFormat("		[CreatedDatetime] = @CreatedDatetime,{0}", Environment.NewLine);
            query.AppendFormat("		[FlagSynchronize] = @FlagSynchronize,{0}", Environment.NewLine);
            query.AppendFormat("		[FlagBeDeleted] = @FlagBeDeleted,{0}", Environment.NewLine);
            // FlagSync and FlagSyncToServer are reset on every update, whatever the object holds;
            // FlagSynchronize, by contrast, comes from the field. The bool false is formatted as
            // 'False', which SQL Server converts to bit 0.
            query.AppendFormat("		[FlagSync] = '{0}',{1}", false, Environment.NewLine);
            query.AppendFormat("		[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);

            query.AppendFormat("		[CardNumber] = @CardNumber,{0}", Environment.NewLine);
            query.AppendFormat("		[StoreCode] = @StoreCode,{0}", Environment.NewLine);
            query.AppendFormat("		[PinYin] = @PinYin,{0}", Environment.NewLine);
            query.AppendFormat("		[WxID] = @WxID,{0}", Environment.NewLine);
            query.AppendFormat("		[Password] = @Password,{0}", Environment.NewLine);
            query.AppendFormat("		[IDCard] = @IDCard,{0}", Environment.NewLine);

            // OnAccountLimit is the last SET item and so carries no comma. A column added after it
            // needs a comma here.
            query.AppendFormat("		[OnAccountLimit] = @OnAccountLimit{0}", Environment.NewLine);

            query.AppendFormat("WHERE{0}", Environment.NewLine);
            query.AppendFormat("		[ID] = @ID{0}", Environment.NewLine);
            string sql = query.ToString();

            // Null strings are sent as empty strings, and GUIDs, numbers and flags go as typed
            // values. The three dates go as "yyyy-MM-dd HH:mm:ss" text formatted through the
            // current culture, which drops milliseconds.
            SqlParameter[] sqlParams = new SqlParameter[]{
                new SqlParameter("@FirstName", _firstName ?? string.Empty),
                new SqlParameter("@LastName", _lastName ?? string.Empty),
                new SqlParameter("@Phone", _phone ?? string.Empty),
                new SqlParameter("@Mobile", _Mobile ?? string.Empty),
                new SqlParameter("@Email", _email ?? string.Empty),
                new SqlParameter("@Email2", _email2 ?? string.Empty),
                new SqlParameter("@AddressID", _addressID),
                new SqlParameter("@DateOfBirth", _dateOfBirth.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@DateAnniversay", _dateAnniversay.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@Notes", _notes ?? string.Empty),
                new SqlParameter("@FlagIsActive", _flagIsActive),
                new SqlParameter("@AddedByUserId", _addedByUserId),
                new SqlParameter("@EditedByUserId", _editedByUserId),
                new SqlParameter("@Sex", _Sex),
                new SqlParameter("@MembershipLevel", _MembershipLevel),
                new SqlParameter("@CreatedDatetime", _createdDatetime.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@FlagSynchronize", _flagSynchronize),
                new SqlParameter("@FlagBeDeleted", _flagBeDeleted),
                new SqlParameter("@CardNumber", _CardNumber ?? string.Empty),
                new SqlParameter("@StoreCode", _StoreCode ?? string.Empty),
                new SqlParameter("@PinYin", _PinYin ?? string.Empty),
                new SqlParameter("@WxID", _WxID ?? string.Empty),
                new SqlParameter("@Password", _Password ?? string.Empty),
                new SqlParameter("@IDCard", _IDCard ?? string.Empty),
                new SqlParameter("@OnAccountLimit", _OnAccountLimit),
                new SqlParameter("@ID", _iD)};

            if (sqlConn != null)
            {
                // result is the affected-row count: 1 for an existing ID and 0 for an unknown one.
                // The connection is closed before SetOtherInfo, which takes its own.
                int result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql, sqlParams);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (result > 0)
                {
                    // The lists are saved only after the customer row changed. Their failures are
                    // swallowed and do not alter the true result.
                    SetOtherInfo(this, TerminalNumber);
                    return true;
                }
            }

            return false;

        }
        #endregion

        #region Insert

        /// <summary>
        /// Insert a record data into database.
        /// </summary>
        public CustomerDAO Insert()
        {
            return Insert(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);

        }

        /// <summary>
        /// Insert a record data into database.
        /// </summary>
        public CustomerDAO Insert(string TerminalNumber)
        {
            // Inserts this object as a new row with the ID already held in _iD. No ID is generated
            // here, so the caller assigns one first; IsExistAll can check it, including against
            // soft-deleted rows. On an affected row, SetOtherInfo saves the lists and this
            // instance is returned; otherwise the method returns null. As in Update, a database
            // error such as a duplicate key is not caught.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerDAO.Update");

            StringBuilder query = new StringBuilder();
            query.AppendFormat("INSERT INTO [dbo].[Customer] ({0}", Environment.NewLine);
            query.AppendFormat("		[ID],{0}", Environment.NewLine);
            query.AppendFormat("		[FirstName],{0}", Environment.NewLine);
            query.AppendFormat("		[LastName],{0}", Environment.NewLine);
            query.AppendFormat("		[Phone],{0}", Environment.NewLine);
            query.AppendFormat("		[Mobile],{0}", Environment.NewLine);
            query.AppendFormat("		[Email],{0}", Environment.NewLine);
            query.AppendFormat("		[Email2],{0}", Environment.NewLine);
            query.AppendFormat("		[AddressID],{0}", Environment.NewLine);
            query.AppendFormat("		[DateOfBirth],{0}", Environment.NewLine);
            query.AppendFormat("		[DateAnniversay],{0}", Environment.NewLine);
            query.AppendFormat("		[Notes],{0}", Environment.NewLine);
            query.AppendFormat("		[FlagIsActive],{0}", Environment.NewLine);
            query.AppendFormat("		[AddedByUserId],{0}", Environment.NewLine);
            query.AppendFormat("		[EditedByUserId],{0}", Environment.NewLine);
            query.AppendFormat("		[Sex],{0}", Environment.NewLine);
            query.AppendFormat("		[MembershipLevel],{0}", Environment.NewLine);
            query.AppendFormat("		[CreatedDatetime],{0}", Environment.NewLine);
            query.AppendFormat("		[FlagSynchronize],{0}", Environment.NewLine);
            query.AppendFormat("		[OnAccountLimit] ,{0}", Environment.NewLine);
            query.AppendFormat("		[CardNumber],{0}", Environment.NewLine);
            query.AppendFormat("		[StoreCode],{0}", Environment.NewLine);
            query.AppendFormat("		[PinYin],{0}", Environment.NewLine);
            query.AppendFormat("		[WxID],{0}", Environment.NewLine);
            query.AppendFormat("		[Password],{0}", Environment.NewLine);
            query.AppendFormat("		[IDCard],{0}", Environment.NewLine);
            // FlagBeDeleted is inserted from the field. FlagSync and FlagSyncToServer, which
            // Update resets, are absent from this column list and take the table's defaults.
            query.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            query.AppendFormat(") VALUES ({0}", Environment.NewLine);
            query.AppendFormat("		@ID,{0}", Environment.NewLine);
            query.AppendFormat("		@FirstName,{0}", Environment.NewLine);
            query.AppendFormat("		@LastName,{0}", Environment.NewLine);
            query.AppendFormat("		@Phone,{0}", Environment.NewLine);
            query.AppendFormat("		@Mobile,{0}", Environment.NewLine);
            query.AppendFormat("		@Email,{0}", Environment.NewLine);
            query.AppendFormat("		@Email2,{0}", Environment.NewLine);
            query.AppendFormat("		@AddressID,{0}", Environment.NewLine);
            query.AppendFormat("		@DateOfBirth,{0}", Environment.NewLine);
            query.AppendFormat("		@DateAnniversay,{0}", Environment.NewLine);
            query.AppendFormat("		@Notes,{0}", Environment.NewLine);
            query.AppendFormat("		@FlagIsActive,{0}", Environment.NewLine);
            query.AppendFormat("		@AddedByUserId,{0}", Environment.NewLine);
            query.AppendFormat("		@EditedByUserId,{0}", Environment.NewLine);
            query.AppendFormat("		@Sex,{0}", Environment.NewLine);
            query.AppendFormat("		@MembershipLevel,{0}", Environment.NewLine);
            query.AppendFormat("		@CreatedDatetime,{0}", Environment.NewLine);
            query.AppendFormat("		@FlagSynchronize,{0}", Environment.NewLine);
            query.AppendFormat("		@OnAccountLimit,{0}", Environment.NewLine);
            query.AppendFormat("		@CardNumber,{0}", Environment.NewLine);
            query.AppendFormat("		@StoreCode,{0}", Environment.NewLine);
            query.AppendFormat("		@PinYin,{0}", Environment.NewLine);
            query.AppendFormat("		@WxID,{0}", Environment.NewLine);
            query.AppendFormat("		@Password,{0}", Environment.NewLine);
            query.AppendFormat("		@IDCard,{0}", Environment.NewLine);
            query.AppendFormat("		@FlagBeDeleted {0}", Environment.NewLine);
            // The column list and the VALUES list must stay in the same order. The parameters bind
            // by name, so the array's order does not matter.
            query.AppendFormat("){0}", Environment.NewLine);

            string sql = query.ToString();

            SqlParameter[] sqlParams = new SqlParameter[]{
                new SqlParameter("@ID", _iD),
                new SqlParameter("@FirstName", _firstName ?? string.Empty),
                new SqlParameter("@LastName", _lastName ?? string.Empty),
                new SqlParameter("@Phone", _phone ?? string.Empty),
                new SqlParameter("@Mobile", _Mobile ?? string.Empty),
                new SqlParameter("@Email", _email ?? string.Empty),
                new SqlParameter("@Email2", _email2 ?? string.Empty),
                new SqlParameter("@AddressID", _addressID),
                new SqlParameter("@DateOfBirth", _dateOfBirth.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@DateAnniversay", _dateAnniversay.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@Notes", _notes ?? string.Empty),
                new SqlParameter("@FlagIsActive", _flagIsActive),
                new SqlParameter("@AddedByUserId", _addedByUserId),
                new SqlParameter("@EditedByUserId", _editedByUserId),
                new SqlParameter("@Sex", _Sex),
                new SqlParameter("@MembershipLevel", _MembershipLevel),
                new SqlParameter("@CreatedDatetime", _createdDatetime.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@FlagSynchronize", _flagSynchronize),
                new SqlParameter("@OnAccountLimit", _OnAccountLimit),
                new SqlParameter("@CardNumber", _CardNumber ?? string.Empty),
                new SqlParameter("@StoreCode", _StoreCode ?? string.Empty),
                new SqlParameter("@PinYin", _PinYin ?? string.Empty),
                new SqlParameter("@WxID", _WxID ?? string.Empty),
                new SqlParameter("@Password", _Password ?? string.Empty),
                new SqlParameter("@IDCard", _IDCard ?? string.Empty),
                new SqlParameter("@FlagBeDeleted", _flagBeDeleted)};

            if (sqlConn != null)
            {
                int result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql, sqlParams);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (result > 0)
                {
                    SetOtherInfo(this, TerminalNumber);
                    return this;
                }
            }

            return null;


        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete a record data into database.
        /// </summary>
        public void Delete(string condition)
        {
            // Uses a console-terminal connection, which the two-argument overload closes.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.Delete");

            Delete(condition, sqlConn);
        }

        /// <summary>
        /// Delete a record data into database.
        /// </summary>
        public void Delete(string condition, SqlConnection sqlConn)
        {
            // Soft-deletes rather than removing rows: every row matching condition gets
            // FlagBeDeleted = 1, and its FlagSyncToServer is reset. Reads here then skip it, while
            // IsExistAll still finds it. A null or empty condition adds no WHERE and marks every
            // customer deleted. The caller's connection is closed afterwards, and errors reach the
            // caller.
            StringBuilder query = new StringBuilder();
            query.AppendFormat("UPDATE [Customer]{0}", Environment.NewLine);
            query.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            query.AppendFormat("		[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                query.AppendFormat("WHERE {0}", condition);

            string sql = query.ToString();

            if (sqlConn != null)
            {
                // The affected-row count is discarded, so the caller cannot tell whether any row
                // matched.
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        #endregion

        /// <summary>
        /// Runs the spCalcCustomerLevel procedure once, with no parameters, on a background
        /// console-terminal connection; what it recalculates is defined in the database. Nothing
        /// runs when no connection is returned, and an error reaches the caller uncaught.
        /// </summary>
        public void CalcCustomerLevel()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.GetForBackGround(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.CalcCustomerLevel");
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.StoredProcedure, "spCalcCustomerLevel");
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        /// <summary>
        /// Same pattern for the CalcCustomerPoints procedure, on its own background connection.
        /// </summary>
        public void CalcCustomerPoints()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.GetForBackGround(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.CalcCustomerLevel");
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.StoredProcedure, "CalcCustomerPoints");
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        #endregion		
    }
}
