/*
 * Maps rows of the [dbo].[User] table to objects and back by building T-SQL text by hand. Every
 * read selects the column list from Fields(), and LoadFromReader reads those columns by position,
 * so the two must change in step. Update and Insert embed the current field values as quoted
 * literals, using Quote to double apostrophes. Each query method takes a connection from
 * ConnectionPool.ConnectionPool and runs its text through SqlHelper. It then passes that
 * connection to ConnectionPool.ConnectionPool.Close, even when the caller supplied the connection.
 * Callers pass filters as raw SQL conditions, which are appended after WHERE as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// Data access object of User(s).
    /// </summary>
    [Serializable]
    public class UserDAO
    {
        #region Data Members

        /// <summary>
        /// Row key. LoadFromReader fills it from column 0, Insert sets it from SCOPE_IDENTITY(),
        /// and Update uses it as its only WHERE criterion.
        /// </summary>
        protected int		    _userID;		    // User ID	
        /// <summary>
        /// No constructor initialises this field, so it stays null until it is read or set; Update
        /// and Insert then write it as N''.
        /// </summary>
        protected string        _PayrollID;         // PayrollID
        protected string		_employeeNumber;	// EmployeeNumber
        protected string		_firstName;		    // FirstName 
        protected string		_lastName;		    // LastName 
        protected int		    _departmentID;		// DepartmentID
        /// <summary>
        /// Like _PayrollID, this starts as null. LoadFromReader reads it from column 22, after
        /// CardNumber, not beside DepartmentID.
        /// </summary>
        protected string        _EarnCodeID;        // EarnCodeID
        protected string		_userPassword;		// UserPassword 
        protected string		_emailAddress;		// EmailAddress 
        protected string		_cellarPhone;		// CellarPhone 
        protected string		_homePhone;		    // HomePhone 
        protected string		_city;			    // City 
        protected string		_province;		    // Province 
        protected string		_country;		    // Country 
        protected string		_addressLine1;		// AddressLine1 
        protected string		_addressLine2;		// AddressLine2 
        protected string		_postalCode;		// PostalCode 
        protected string		_socialSecurityNumber;	// SocialSecurityNumber 
        protected string		_driverLicenseNumber;	// DriverLicenseNumber 
        protected bool			_flagAccessPOS;		// FlagAccessPOS 
        protected bool			_flagAccessManagementConsole;	// FlagAccessManagementConsole 
        protected bool			_flagDeleted;		// FlagDeleted 
        protected bool			_flagBeDeleted;		// FlagBeDeleted 
        /// <summary>
        /// When loaded from the database, this passes through Format, so it holds only letters and
        /// digits; values assigned through the property are stored unchanged.
        /// </summary>
        protected string        _CardNumber;        // CardNumber 
        protected string        _PinYin;            // PinYin
        protected string		_UserLanguage;		// UserLanguage 
        /// <summary>
        /// Read from column 29 and written by Update, but left out of Insert's column list, so a
        /// new row never gets this value from the object.
        /// </summary>
        protected int           _BackImage;         // BackImage 
        protected bool          _FlagDelivery;      // FlagDelivery
        protected bool          _FlagEmployeeMeal;  // FlagEmployeeMeal
        /// <summary>
        /// Defaults to today's date at midnight minus twenty years; a non-NULL column 23 overwrites
        /// it.
        /// </summary>
        private DateTime        _BirthDay;          // BirthDay
        /// <summary>
        /// Defaults to today's date at midnight; a non-NULL column 24 overwrites it.
        /// </summary>
        private DateTime        _JoinDate;          // JoinDate
        #endregion
        #region Public Propertys
        /// <summary>
        /// Insert also assigns through this setter once the database returns the new key.
        /// </summary>
        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        public string PayrollID
        {
            get { return _PayrollID; }
            set { _PayrollID = value; }
        }

        public string EmployeeNumber
        {
            get { return _employeeNumber; }
            set { _employeeNumber = value; }
        }

        /// <summary>
        /// The setter stores the value as given; only LoadFromReader normalises card numbers
        /// through Format.
        /// </summary>
        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }

        public string PinYin
        {
            get { return _PinYin; }
            set { _PinYin = value; }
        }

        public string UserLanguage
        {
            get { return _UserLanguage; }
            set { _UserLanguage = value; }
        }
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public int DepartmentID
        {
            get { return _departmentID; }
            set { _departmentID = value; }
        }
        public string EarnCodeID
        {
            get { return _EarnCodeID; }
            set { _EarnCodeID = value; }
        }

        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }
        public string CellarPhone
        {
            get { return _cellarPhone; }
            set { _cellarPhone = value; }
        }
        public string HomePhone
        {
            get { return _homePhone; }
            set { _homePhone = value; }
        }
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        public string Province
        {
            get { return _province; }
            set { _province = value; }
        }
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
        public string AddressLine1
        {
            get { return _addressLine1; }
            set { _addressLine1 = value; }
        }
        public string AddressLine2
        {
            get { return _addressLine2; }
            set { _addressLine2 = value; }
        }
        public string PostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }
        public string SocialSecurityNumber
        {
            get { return _socialSecurityNumber; }
            set { _socialSecurityNumber = value; }
        }
        public string DriverLicenseNumber
        {
            get { return _driverLicenseNumber; }
            set { _driverLicenseNumber = value; }
        }
        public bool FlagAccessPOS
        {
            get { return _flagAccessPOS; }
            set { _flagAccessPOS = value; }
        }
        public bool FlagAccessManagementConsole
        {
            get { return _flagAccessManagementConsole; }
            set { _flagAccessManagementConsole = value; }
        }
        public bool FlagDeleted
        {
            get { return _flagDeleted; }
            set { _flagDeleted = value; }
        }
        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }
        public bool FlagDelivery
        {
            get { return _FlagDelivery; }
            set { _FlagDelivery = value; }
        }
        public bool FlagEmployeeMeal
        {
            get { return _FlagEmployeeMeal; }
            set { _FlagEmployeeMeal = value; }
        }
        /// <summary>
        /// Update and Insert send only whole seconds, formatted as yyyy-MM-dd HH:mm:ss, so
        /// fractional seconds are dropped.
        /// </summary>
        public DateTime BirthDay
        {
            get { return _BirthDay; }
            set { _BirthDay = value; }
        }

        public DateTime JoinDate
        {
            get { return _JoinDate; }
            set { _JoinDate = value; }
        }

        public int BackImage
        {
            get { return _BackImage; }
            set { _BackImage = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Gives every text field except _PayrollID and _EarnCodeID an empty string, so freshly
        /// built objects write N'' rather than relying on null handling. Numeric fields and flags
        /// keep their zero and false defaults, and UserID stays 0 until Insert.
        /// </summary>
        public UserDAO()
        {
            _employeeNumber = string.Empty;
            _firstName = string.Empty;
            _lastName = string.Empty;
            _userPassword = string.Empty;
            _emailAddress = string.Empty;
            _cellarPhone = string.Empty;
            _homePhone = string.Empty;
            _city = string.Empty;
            _province = string.Empty;
            _country = string.Empty;
            _addressLine1 = string.Empty;
            _addressLine2 = string.Empty;
            _postalCode = string.Empty;
            _socialSecurityNumber = string.Empty;
            _driverLicenseNumber = string.Empty;
            _CardNumber = string.Empty;
            _PinYin = string.Empty;
            _UserLanguage = string.Empty;
            _BackImage = 0;
            _FlagEmployeeMeal = false;
            _BirthDay = DateTime.Now.Date.AddYears(-20);
            _JoinDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Applies the same defaults as the parameterless constructor and then overwrites them with
        /// the arguments. A null argument therefore replaces an empty default, which Update and
        /// Insert still render as N''. CardNumber, PinYin, UserLanguage, PayrollID and EarnCodeID
        /// are not parameters and keep their defaults.
        /// </summary>
        public UserDAO(string employeeNumber, string firstName, string lastName, int departmentID, string userPassword, string emailAddress, string cellarPhone, string homePhone, string city, string province, string country, string addressLine1, string addressLine2, string postalCode, string socialSecurityNumber, string driverLicenseNumber, bool flagAccessPOS, bool flagAccessManagementConsole, bool flagDeleted, bool flagBeDeleted)
        {
            _employeeNumber = string.Empty;
            _firstName = string.Empty;
            _lastName = string.Empty;
            _userPassword = string.Empty;
            _emailAddress = string.Empty;
            _cellarPhone = string.Empty;
            _homePhone = string.Empty;
            _city = string.Empty;
            _province = string.Empty;
            _country = string.Empty;
            _addressLine1 = string.Empty;
            _addressLine2 = string.Empty;
            _postalCode = string.Empty;
            _socialSecurityNumber = string.Empty;
            _driverLicenseNumber = string.Empty;
            _CardNumber = string.Empty;
            _PinYin = string.Empty;
            _UserLanguage = string.Empty;
            _BackImage = 0;
            _FlagEmployeeMeal = false;
            _BirthDay = DateTime.Now.Date.AddYears(-20);
            _JoinDate = DateTime.Now.Date;

            _employeeNumber = employeeNumber;
            _firstName = firstName;
            _lastName = lastName;
            _departmentID = departmentID;
            _userPassword = userPassword;
            _emailAddress = emailAddress;
            _cellarPhone = cellarPhone;
            _homePhone = homePhone;
            _city = city;
            _province = province;
            _country = country;
            _addressLine1 = addressLine1;
            _addressLine2 = addressLine2;
            _postalCode = postalCode;
            _socialSecurityNumber = socialSecurityNumber;
            _driverLicenseNumber = driverLicenseNumber;
            _flagAccessPOS = flagAccessPOS;
            _flagAccessManagementConsole = flagAccessManagementConsole;
            _flagDeleted = flagDeleted;
            _flagBeDeleted = flagBeDeleted;
        }

        /// <summary>
        /// Used only by the query methods while the reader is positioned on a row. Defaults are set
        /// first so that NULL columns, which LoadFromReader skips, leave these values in place.
        /// </summary>
        private UserDAO(SqlDataReader reader)
        {
            _employeeNumber = string.Empty;
            _firstName = string.Empty;
            _lastName = string.Empty;
            _userPassword = string.Empty;
            _emailAddress = string.Empty;
            _cellarPhone = string.Empty;
            _homePhone = string.Empty;
            _city = string.Empty;
            _province = string.Empty;
            _country = string.Empty;
            _addressLine1 = string.Empty;
            _addressLine2 = string.Empty;
            _postalCode = string.Empty;
            _socialSecurityNumber = string.Empty;
            _driverLicenseNumber = string.Empty;
            _CardNumber = string.Empty;
            _PinYin = string.Empty;
            _UserLanguage = string.Empty;
            _BackImage = 0;
            _FlagEmployeeMeal = false;
            _BirthDay = DateTime.Now.Date.AddYears(-20);
            _JoinDate = DateTime.Now.Date;
            LoadFromReader(reader);
        }

        /// <summary>
        /// Reads the current row by ordinal in the exact order that Fields() emits the columns, for
        /// example CardNumber at position 21 and BackImage at 29. If the reader is null or closed,
        /// nothing is read and the object keeps its defaults. Each column is checked with IsDBNull
        /// first, so a NULL column keeps the default. A column whose SQL type does not match the
        /// typed getter makes that getter throw, and the calling query method catches and logs it.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            if (null != reader && false == reader.IsClosed)
            {
                if (false == reader.IsDBNull(0)) _userID = reader.GetInt32(0);
                if (false == reader.IsDBNull(1)) _employeeNumber = reader.GetString(1);
                if (false == reader.IsDBNull(2)) _firstName = reader.GetString(2);
                if (false == reader.IsDBNull(3)) _lastName = reader.GetString(3);
                if (false == reader.IsDBNull(4)) _departmentID = reader.GetInt32(4);
                if (false == reader.IsDBNull(5)) _userPassword = reader.GetString(5);
                if (false == reader.IsDBNull(6)) _emailAddress = reader.GetString(6);
                if (false == reader.IsDBNull(7)) _cellarPhone = reader.GetString(7);
                if (false == reader.IsDBNull(8)) _homePhone = reader.GetString(8);
                if (false == reader.IsDBNull(9)) _city = reader.GetString(9);
                if (false == reader.IsDBNull(10)) _province = reader.GetString(10);
                if (false == reader.IsDBNull(11)) _country = reader.GetString(11);
                if (false == reader.IsDBNull(12)) _addressLine1 = reader.GetString(12);
                if (false == reader.IsDBNull(13)) _addressLine2 = reader.GetString(13);
                if (false == reader.IsDBNull(14)) _postalCode = reader.GetString(14);
                if (false == reader.IsDBNull(15)) _socialSecurityNumber = reader.GetString(15);
                if (false == reader.IsDBNull(16)) _driverLicenseNumber = reader.GetString(16);
                if (false == reader.IsDBNull(17)) _flagAccessPOS = reader.GetBoolean(17);
                if (false == reader.IsDBNull(18)) _flagAccessManagementConsole = reader.GetBoolean(18);
                if (false == reader.IsDBNull(19)) _flagDeleted = reader.GetBoolean(19);
                if (false == reader.IsDBNull(20)) _flagBeDeleted = reader.GetBoolean(20);
                // Only non-NULL text reaches Format, which is why Format needs no null check.
                if (false == reader.IsDBNull(21)) _CardNumber = Format(reader.GetString(21));
                if (false == reader.IsDBNull(22)) _EarnCodeID = reader.GetString(22);
                if (false == reader.IsDBNull(23)) _BirthDay = reader.GetDateTime(23);
                if (false == reader.IsDBNull(24)) _JoinDate = reader.GetDateTime(24);
                if (false == reader.IsDBNull(25)) _UserLanguage = reader.GetString(25);
                if (false == reader.IsDBNull(26)) _PayrollID = reader.GetString(26);
                if (false == reader.IsDBNull(27)) _FlagDelivery = reader.GetBoolean(27);
                if (false == reader.IsDBNull(28)) _FlagEmployeeMeal = reader.GetBoolean(28);
                if (false == reader.IsDBNull(29)) _BackImage = reader.GetInt32(29);
            }
        }

        /// <summary>
        /// Cuts the text at the first '=' when that sign is not the first character, then keeps
        /// only letters and digits. For example, "1234 5678=99" finds '=' at index 9, is cut to
        /// "1234 5678", and returns "12345678". "=12" has '=' at index 0, so nothing is cut and it
        /// returns "12". A string with no letters or digits returns an empty string.
        /// </summary>
        private static string Format(string CardNumber)
        {
            StringBuilder s = new StringBuilder();
            int p = CardNumber.IndexOf('=');

            // The test is p > 0 rather than p >= 0, so a leading '=' is simply dropped by the
            // letter/digit filter instead of emptying the whole string.
            if (p > 0)
            {
                CardNumber = CardNumber.Substring(0, p);
            }

            for (int i = 0; i < CardNumber.Length; i++)
            {
                // char.IsLetterOrDigit accepts Unicode letters and digits, not only ASCII, so
                // non-Latin characters survive.
                if (char.IsLetterOrDigit(CardNumber, i))
                {
                    s.Append(CardNumber[i]);
                }
            }

            return s.ToString();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Doubles each apostrophe so the value fits inside N'...'; for example, O'Neil becomes
        /// O''Neil. Null passes through as null, which AppendFormat renders as empty text.
        /// </summary>
        private static string Quote(string value)
        {
            return null == value ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the SELECT column list, one column per line. The last entry has no trailing comma
        /// so FROM can follow directly. Reordering or inserting a column here shifts every ordinal
        /// that LoadFromReader depends on.
        /// </summary>
        private static string Fields()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[EmployeeNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FirstName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[LastName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[DepartmentID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[UserPassword],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[EmailAddress],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[CellarPhone],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[HomePhone],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[City],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Province],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Country],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[AddressLine1],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[AddressLine2],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PostalCode],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SocialSecurityNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[DriverLicenseNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagAccessPOS],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagAccessManagementConsole],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[CardNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[EarnCodeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[BirthDay],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[JoinDate],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[UserLanguage],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PayrollID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDelivery],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagEmployeeMeal],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[BackImage]{0}", Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Selects all User rows that match condition. The condition is raw SQL text placed after
        /// WHERE, and a null or empty value selects every row. If no connection is available, the
        /// method returns an empty list. If an exception occurs, it logs the SQL text and message
        /// with Cache.WriteLog and returns the rows read before the failure.
        /// </summary>
        public static List<UserDAO> GetUserDAOs(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.Append(Fields());
            sb.AppendFormat("FROM [dbo].[User]{0}", Environment.NewLine);
            // Nothing follows the condition, so the condition text ends the statement.
            if (false == string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE {0}", condition);
            string cmdText = sb.ToString();

            List<UserDAO> items = new List<UserDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();

            if (null != sqlConn)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        // Each row becomes a new object through the private reader constructor,
                        // which copies the row before Read() moves on.
                        items.Add(new UserDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                // Runs after both the success path and the catch path, because the catch does not
                // rethrow.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return items;
        }

        /// <summary>
        /// Get all users' lastClockTime
        /// </summary>
        public static DataTable GetAllUserLastClockTime(string Connstring, DateTime date)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(Connstring, "UserDAO.GetAllUserLastClockTime");
            if (null == sqlConn)
            {
                return new DataTable(); ;
            }
            SqlServer sqlHelper = new SqlServer();

            sqlHelper.Connection = sqlConn;

            sqlHelper.CmdText = "Sp_get_AllUserLastClockTime";

            // The date is passed as a parameter to Sp_get_AllUserLastClockTime rather than
            // formatted into text.
            sqlHelper.Param("@Date", date);

            DataTable dt = sqlHelper.GetTable();

            ConnectionPool.ConnectionPool.Close(sqlConn);

            return dt;

        }

        /// <summary>
        /// Same query as GetUserDAOs(string), but the connection comes from
        /// ConnectionPool.ConnectionPool.Get with TerminalNumber and a caller tag. This overload
        /// also checks that the reader is not null before reading.
        /// </summary>
        public static List<UserDAO> GetUserDAOs(string condition, string TerminalNumber)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.Append(Fields());
            sb.AppendFormat("FROM [dbo].[User]{0}", Environment.NewLine);
            if (false == string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE {0}", condition);
            string cmdText = sb.ToString();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UserDAO.GetUserDAOs");

            List<UserDAO> items = new List<UserDAO>();
            if (null != sqlConn)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, cmdText);
                    if (null != reader)
                    {
                        while (reader.Read())
                        {
                            items.Add(new UserDAO(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            return items;
        }

        /// <summary>
        /// Adds TOP count to the query; for example, count 5 produces "SELECT TOP 5". There is no
        /// ORDER BY, so SQL Server picks which matching rows are returned. TOP 0 yields an empty
        /// list, and a negative count makes SQL Server reject the query; that error is caught and
        /// logged, and an empty list is returned.
        /// </summary>
        public static List<UserDAO> GetUserDAOs(string condition, int count)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sb.Append(Fields());
            sb.AppendFormat("FROM [dbo].[User]{0}", Environment.NewLine);
            if (false == string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE {0}", condition);
            string cmdText = sb.ToString();

            List<UserDAO> items = new List<UserDAO>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (null != sqlConn)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        items.Add(new UserDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return items;
        }

        /// <summary>
        /// Builds the same query as GetUserDAOs but keeps only the first row. It returns null when
        /// no row matches, no connection is available, or an error is caught and logged.
        /// </summary>
        public static UserDAO GetUserDAO(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.Append(Fields());
            sb.AppendFormat("FROM [dbo].[User]{0}", Environment.NewLine);
            if (false == string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE {0}", condition);
            string cmdText = sb.ToString();

            UserDAO item = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (null != sqlConn)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, cmdText);
                    if (reader.Read())
                    {
                        item = new UserDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return item;
        }

        /// <summary>
        /// Selects the constant 'X' for matching rows and reports true as soon as one row can be
        /// read, without loading any columns. A null or empty condition returns true whenever the
        /// table has any row. The supplied connection is passed to
        /// ConnectionPool.ConnectionPool.Close at the end, so the caller should not use it again.
        /// Errors are logged and the method returns false.
        /// </summary>
        public static bool IsExist(string condition, SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[User]{0}", Environment.NewLine);
            if (false == string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE {0}", condition);
            string cmdText = sb.ToString();

            bool exist = false;
            if (null != sqlConn)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, cmdText);
                    if (reader.Read())
                    {
                        exist = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return exist;
        }

        /// <summary>
        /// Takes a pooled connection and hands it to the overload above, which also closes it.
        /// </summary>
        public static bool IsExist(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return IsExist(condition, sqlConn);
        }



        /// <summary>
        /// Takes a pooled connection and hands it to Update(SqlConnection), which closes it.
        /// </summary>
        public bool Update()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return this.Update(sqlConn);
        }

        /// <summary>
        /// Overwrites every stored column of the row whose UserID equals _userID, including
        /// FlagSyncToServer, which is always set to false. Integers and booleans are formatted into
        /// quoted text, for example N'True' or N'3', and SQL Server converts them to the column
        /// types. The method returns true only if at least one row changed, so an object that was
        /// never inserted or loaded (UserID 0) returns false unless a row with that ID exists.
        /// There is no catch, so errors reach the caller.
        /// </summary>
        public bool Update(SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[User] SET{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[EmployeeNumber] = N'{0}',{1}", Quote(_employeeNumber), Environment.NewLine);
            sb.AppendFormat("\t\t[FirstName] = N'{0}',{1}", Quote(_firstName), Environment.NewLine);
            sb.AppendFormat("\t\t[LastName] = N'{0}',{1}", Quote(_lastName), Environment.NewLine);
            sb.AppendFormat("\t\t[DepartmentID] = N'{0}',{1}", _departmentID, Environment.NewLine);
            sb.AppendFormat("\t\t[EarnCodeID] = N'{0}',{1}", Quote(_EarnCodeID), Environment.NewLine);
            sb.AppendFormat("\t\t[PayrollID] = N'{0}',{1}", Quote(_PayrollID), Environment.NewLine);
            sb.AppendFormat("\t\t[UserPassword] = N'{0}',{1}", Quote(_userPassword), Environment.NewLine);
            sb.AppendFormat("\t\t[EmailAddress] = N'{0}',{1}", Quote(_emailAddress), Environment.NewLine);
            sb.AppendFormat("\t\t[CellarPhone] = N'{0}',{1}", Quote(_cellarPhone), Environment.NewLine);
            sb.AppendFormat("\t\t[HomePhone] = N'{0}',{1}", Quote(_homePhone), Environment.NewLine);
            sb.AppendFormat("\t\t[City] = N'{0}',{1}", Quote(_city), Environment.NewLine);
            sb.AppendFormat("\t\t[Province] = N'{0}',{1}", Quote(_province), Environment.NewLine);
            sb.AppendFormat("\t\t[Country] = N'{0}',{1}", Quote(_country), Environment.NewLine);
            sb.AppendFormat("\t\t[AddressLine1] = N'{0}',{1}", Quote(_addressLine1), Environment.NewLine);
            sb.AppendFormat("\t\t[AddressLine2] = N'{0}',{1}", Quote(_addressLine2), Environment.NewLine);
            sb.AppendFormat("\t\t[PostalCode] = N'{0}',{1}", Quote(_postalCode), Environment.NewLine);
            sb.AppendFormat("\t\t[SocialSecurityNumber] = N'{0}',{1}", Quote(_socialSecurityNumber), Environment.NewLine);
            sb.AppendFormat("\t\t[DriverLicenseNumber] = N'{0}',{1}", Quote(_driverLicenseNumber), Environment.NewLine);
            sb.AppendFormat("\t\t[FlagAccessPOS] = N'{0}',{1}", _flagAccessPOS, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagAccessManagementConsole] = N'{0}',{1}", _flagAccessManagementConsole, Environment.NewLine);
            sb.AppendFormat("\t\t[CardNumber] = N'{0}',{1}", Quote(_CardNumber), Environment.NewLine);
            // This column has no field in this class; every Update writes false to it.
            sb.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            // Dates are sent as yyyy-MM-dd HH:mm:ss text, so only whole seconds reach the
            // database.
            sb.AppendFormat("\t\t[BirthDay] = N'{0}',{1}", _BirthDay.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("\t\t[FlagEmployeeMeal] = N'{0}',{1}", _FlagEmployeeMeal, Environment.NewLine);
            sb.AppendFormat("\t\t[JoinDate] = N'{0}',{1}", _JoinDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDelivery] = N'{0}',{1}", _FlagDelivery, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDeleted] = N'{0}',{1}", _flagDeleted, Environment.NewLine);
            sb.AppendFormat("\t\t[UserLanguage] = N'{0}',{1}", Quote(_UserLanguage), Environment.NewLine);
            sb.AppendFormat("\t\t[BackImage] = N'{0}',{1}", _BackImage, Environment.NewLine);
            // Last item in SET, so it has no trailing comma before WHERE.
            sb.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", _flagBeDeleted, Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[UserID] = '{0}'{1}", _userID, Environment.NewLine);
            
            string cmdText = sb.ToString();
            if (null != sqlConn)
            {
                // The row count is checked only after the connection has been handed back to the
                // pool.
                int effectRow = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (0 != effectRow) return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a pooled connection and hands it to Insert(SqlConnection), which closes it.
        /// </summary>
        public UserDAO Insert()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return this.Insert(sqlConn);
        }

        /// <summary>
        /// Inserts the object as a new row and returns the same object with UserID set to the new
        /// key, or null when sqlConn is null. The column list and the VALUES list both hold 28
        /// entries in the same order, so any column added to one must be added to the other at the
        /// same position. UserID, BackImage and FlagSyncToServer are not written.
        /// </summary>
        public UserDAO Insert(SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO [dbo].[User] ({0}", Environment.NewLine);
            sb.AppendFormat("\t\t[EmployeeNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FirstName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[LastName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[DepartmentID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[EarnCodeID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PayrollID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[UserPassword],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[EmailAddress],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[CellarPhone],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[HomePhone],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[City],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Province],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Country],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[AddressLine1],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[AddressLine2],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PostalCode],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SocialSecurityNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[DriverLicenseNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagAccessPOS],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagAccessManagementConsole],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[CardNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[BirthDay] ,{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[JoinDate] ,{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagDelivery],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagEmployeeMeal],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[UserLanguage],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            // Each value below lines up with the column at the same position above; for example,
            // the 21st value is the quoted _CardNumber for [CardNumber].
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_employeeNumber), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_firstName), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_lastName), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _departmentID, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_EarnCodeID), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_PayrollID), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_userPassword), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_emailAddress), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_cellarPhone), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_homePhone), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_city), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_province), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_country), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_addressLine1), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_addressLine2), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_postalCode), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_socialSecurityNumber), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_driverLicenseNumber), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _flagAccessPOS, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _flagAccessManagementConsole, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_CardNumber), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _BirthDay.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _JoinDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _flagDeleted, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _FlagDelivery, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _FlagEmployeeMeal, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", Quote(_UserLanguage), Environment.NewLine);
            // Last value, so it has no trailing comma before the closing parenthesis.
            sb.AppendFormat("\t\t'{0}' {1}", _flagBeDeleted, Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            // Runs in the same batch as the INSERT, so SCOPE_IDENTITY() returns the key generated
            // by that INSERT, cast to int for the unboxing below.
            sb.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string cmdText = sb.ToString();
            if (null != sqlConn)
            {
                // ExecuteScalar returns the first column of the first row, which is the new key
                // from the trailing SELECT. The (int) unboxing requires that value to be a
                // non-null int.
                int primaryKey = (int)SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                this.UserID = primaryKey;
                return this;
            }
            else return null;
        }

        /// <summary>
        /// Takes a pooled connection and hands it to the overload below, which closes it.
        /// </summary>
        public static void Delete(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            Delete(condition, sqlConn);
        }

        /// <summary>
        /// Deletes the matching rows from [User]. With a null or empty condition no WHERE clause is
        /// added, so every row in the table is removed. The supplied connection is closed
        /// afterwards, and errors are not caught.
        /// </summary>
        public static void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("DELETE FROM [User]{0}", Environment.NewLine);
            if (false == string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE {0}", condition);
            string cmdText = sb.ToString();

            if (null != sqlConn)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        #endregion
    }
}
