/*
 * Holds plain data objects whose properties only store and return values: database and login
 * settings for the running program, a set of time strings, and a value-plus-range bundle for
 * decimal and integer input. The static _Initialize factories give callers a known starting state,
 * with blank strings and zero or -1 numbers instead of the null defaults the constructors leave.
 * Only TableSystemConstants computes anything: it builds a pooled SQL connection string from its
 * stored server, user, password and database fields. Call its factory, or set _ServerIPAddress,
 * before building that string, because a null server address throws NullReferenceException there.
 */
using System.Data.SqlClient;
using Utility.Entity;
using System;

namespace Utility.Entity
{
    /// <summary>
    /// Groups machine, database, login and process details in one mutable object that callers fill
    /// in and read back. The database fields feed GetDataBaseConnectionString.
    /// </summary>
    public class TableSystemConstants
    {

        #region "Private Member"
        private string systemName;
        private string ipAddress;
        private string serverName;
        private string dbInstanceName;
        private string databaseName;
        private string dbUserID;
        private string dbPassword;

        private string immersionType;

        private string loginUserName;
        /// <summary>
        /// These three start as "0" rather than null, and their getters also fall back to "0". A
        /// freshly constructed object therefore reports "0" for them even before the factory runs.
        /// </summary>
        private string loginUserInfoID = "0";
        private string loginUserEmployee = "0";
        private string loginUserPassword = "0";
        private string loginDirectory;
        private string loginUserClass;

        private string cpuID;

        private string serverIPAddress;
        private string dbServerName;

        private int currentProcessID;
        private string currentProcessName;

        private string className;

        /// <summary>
        /// Starts empty and is only ever changed through _ConnectionString.
        /// GetDataBaseConnectionString neither reads nor updates it.
        /// </summary>
        private string connectionString = string.Empty;


        #endregion

        #region "Constructor"
        public TableSystemConstants()
        {

        }
        #endregion

        #region "Public Properties"

        public string _SystemName
        {
            get { return systemName; }
            set { systemName = value; }
        }
        public string _IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }
        public string _ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }
        public string _DBInstanceName
        {
            get { return dbInstanceName; }
            set { dbInstanceName = value; }
        }
        public string _DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }
        public string _DBUserID
        {
            get { return dbUserID; }
            set { dbUserID = value; }
        }
        public string _DBPassword
        {
            get { return dbPassword; }
            set { dbPassword = value; }
        }
        public string _ImmersionType
        {
            get { return immersionType; }
            set { immersionType = value; }
        }
        public string _LoginUserName
        {
            get { return loginUserName; }
            set { loginUserName = value; }
        }
        public string _LoginUserInfoID
        {
            // An empty stored value is reported as "0". For example, after the factory stores "",
            // this returns "0". Storing null makes this getter throw, because .Length is read
            // without a null check.
            get { return (loginUserInfoID.Length > 0) ? loginUserInfoID : "0"; }
            set { loginUserInfoID = value; }
        }
        public string _LoginUserEmployee
        {
            get { return (loginUserEmployee.Length > 0) ? loginUserEmployee : "0"; }
            set { loginUserEmployee = value; }
        }
        public string _LoginUserPassword
        {
            get { return (loginUserPassword.Length > 0) ? loginUserPassword : "0"; }
            set { loginUserPassword = value; }
        }

        public string _LoginDirectory
        {
            // The value read always comes from the current user's Personal folder plus "\Velrebex".
            // Assigning a value stores it but does not change what this getter returns.
            get { return (System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Velrebex"); }
            set { loginDirectory = value; }
        }

        public string _LoginUserClass
        {
            get { return loginUserClass; }
            set { loginUserClass = value; }
        }
        public string _CPUID
        {
            get { return cpuID; }
            set { cpuID = value; }
        }

        public string _ServerIPAddress
        {
            get { return serverIPAddress; }
            set { serverIPAddress = value; }
        }
        public string _DBServerName
        {
            get { return dbServerName; }
            set { dbServerName = value; }
        }
        public int _CurrentProcessID
        {
            get { return currentProcessID; }
            set { currentProcessID = value; }
        }

        public string _CurrentProcessName
        {
            get { return currentProcessName; }
            set { currentProcessName = value; }
        }
        public string _ClassName
        {
            get { return className; }
            set { className = value; }

        }
        public string _ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>
        /// Picks one of two connection-string shapes depending on whether a server IP address is
        /// present. Both shapes end with the same fixed options: enlistment on, pooling on,
        /// connection lifetime 300, packet size 1000, and a pool of 5 to 30 connections. The result
        /// is returned and not stored.
        /// </summary>
        public string GetDataBaseConnectionString()
        {
            string _returnValue = "";

            // Whitespace-only addresses count as absent: "  " trims to length 0 and takes the Data
            // Source branch. serverIPAddress must not be null here.
            if (serverIPAddress.Trim().Length != 0)
            {
                // Addresses the server by IP with the "server" key. The values are concatenated
                // exactly as stored, so a null field becomes an empty value after the "=".
                _returnValue = "server = " + serverIPAddress + "; user id = " + dbUserID + "; password =" + dbPassword + "; DataBase =" + databaseName + "; enlist        = true ; pooling       = true ; connection lifetime =  300; packet size   = 1000 ; max pool size = 30 ; min pool size = 5";
            }
            else
            {
                // With no IP address, the server is named by _DBServerName under the "Data Source"
                // key instead. The user, password and database values are the same stored fields
                // as in the other branch.
                _returnValue = "Data Source    = " + _DBServerName + "; user id       =    " + _DBUserID + "; password      =   " + _DBPassword + "; DataBase =" + databaseName + "; enlist        = true ; pooling       = true ; connection lifetime =  300; packet size   = 1000 ; max pool size = 30 ; min pool size = 5";
            }

            return _returnValue;

        }

        #endregion

        /// <summary>
        /// Returns a new instance with every string property listed below set to "" and the process
        /// ID set to -1. This makes GetDataBaseConnectionString usable right away, since
        /// serverIPAddress is no longer null.
        /// </summary>
        public static TableSystemConstants _InitializeTableSystemConstants()
        {
            var tableSystemConstants = new TableSystemConstants();
            {
                var withBlock = tableSystemConstants;
                // C# evaluates the chained assignment right to left, and each setter receives the
                // "" literal itself. _LoginUserInfoID stores "" but still reads back as "0".
                // _LoginUserEmployee, _LoginUserPassword and _ConnectionString are not in this
                // chain, so they keep their field initializers.
                withBlock._CPUID = withBlock._DBInstanceName = withBlock._DatabaseName = withBlock._DBPassword = withBlock._DBUserID = withBlock._ImmersionType = withBlock._IPAddress = withBlock._ServerName = withBlock._LoginDirectory = withBlock._LoginUserClass = withBlock._LoginUserInfoID = withBlock._LoginUserName = "";
                // -1 is kept apart from any ID a caller might assign later.
                withBlock._CurrentProcessID = -1;
                // Covers the two server fields that choose the connection-string branch. After
                // this, the Data Source branch is taken until _ServerIPAddress is given a
                // non-blank value.
                withBlock._ClassName = withBlock._CurrentProcessName = withBlock._SystemName = withBlock._DBServerName = withBlock._ServerIPAddress = "";
            }
            return tableSystemConstants;
        }


    }

    /// <summary>
    /// Holds one DateTime next to several string forms of a time, with and without colons. Nothing
    /// here derives the strings from _FullDateTime; callers set each one, so they can disagree.
    /// There is no factory: strings start as null and the DateTime as default(DateTime).
    /// </summary>
    public class TimeFormatAccess
    {
        #region "Private Member"

        private DateTime fullDateTime;
        private string onlyHour;
        private string separateShortTime;
        private string separateNormalTime;
        private string separateFullTime;
        private string numeralShortTime;
        private string numeralNormalTime;
        private string numeralFullTime;

        #endregion


        #region "Public Properties"
        public DateTime _FullDateTime
        {
            get { return fullDateTime; }
            set { fullDateTime = value; }
        }

        public string _OnlyHour
        {
            get { return onlyHour; }
            set { onlyHour = value; }
        }

        public string _ShortTimeWithColon
        {
            get { return separateShortTime; }
            set { separateShortTime = value; }
        }

        public string _NormalTimeWithColon
        {
            get { return separateNormalTime; }
            set { separateNormalTime = value; }
        }

        public string _FullTimeWithColon
        {
            get { return separateFullTime; }
            set { separateFullTime = value; }
        }

        public string _ShortTimeWithoutColon
        {
            get { return numeralShortTime; }
            set { numeralShortTime = value; }
        }

        public string _NormalTimeWithoutColon
        {
            get { return numeralNormalTime; }
            set { numeralNormalTime = value; }
        }
        public string _FullTimeWithoutColon
        {
            get { return numeralFullTime; }
            set { numeralFullTime = value; }
        }
        #endregion
    }

    #region "Decimal"
    /// <summary>
    /// Bundles a decimal value, its text forms, an allowed range, an error message and a format
    /// string. No checking happens in this class; the fields are only stored for whatever code
    /// reads them.
    /// </summary>
    public class ValidateDecimal
    {
        #region "Private Member"
        private decimal numberDecimal;
        private string textDecimal;
        private string textLineUpDecimal;
        private decimal maximumOfRange;
        private decimal minimumOfRange;
        private string errorMessage;
        private string swFormat;
        #endregion

        /// <summary>
        /// Leaves every string null and every number 0. Use _InitializeValidateDecimal to get ""
        /// strings instead.
        /// </summary>
        public ValidateDecimal()
        {
        }

        #region "Public Properties"

        public decimal _NumberDecimal
        {
            get { return numberDecimal; }
            set { numberDecimal = value; }
        }
        public string _TextDecimal
        {
            get { return textDecimal; }
            set { textDecimal = value; }
        }
        public string _TextLineUpDecimal
        {
            get { return textLineUpDecimal; }
            set { textLineUpDecimal = value; }
        }
        public decimal _MaximumOfRange
        {
            get { return maximumOfRange; }
            set { maximumOfRange = value; }
        }
        public decimal _MinimumOfRange
        {
            get { return minimumOfRange; }
            set { minimumOfRange = value; }
        }
        public string _ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        public string _SwFormat
        {
            get { return swFormat; }
            set { swFormat = value; }
        }

        #endregion

        /// <summary>
        /// Returns a new instance whose strings are all "" and whose value and both range bounds
        /// are 0M. That gives a 0-to-0 range until a caller sets the bounds.
        /// </summary>
        public static ValidateDecimal _InitializeValidateDecimal()
        {
            var validateDecimal = new ValidateDecimal();
            {
                var withBlock = validateDecimal;
                withBlock._TextLineUpDecimal = withBlock._TextDecimal = withBlock._SwFormat = withBlock._ErrorMessage = "";
                decimal decTemp;
                // The chain assigns 0M right to left into decTemp, then _MaximumOfRange,
                // _MinimumOfRange and _NumberDecimal.
                withBlock._NumberDecimal = withBlock._MinimumOfRange = withBlock._MaximumOfRange = decTemp = 0M;
            }
            return validateDecimal;
        }
    }
    #endregion

    #region "Integer"
    /// <summary>
    /// Integer counterpart of ValidateDecimal, with the same fields stored as int and no checking
    /// of its own.
    /// </summary>
    public class ValidateInteger
    {
        #region "Private Member"
        private int numberInteger;
        private string textInteger;
        private string textLineUpInteger;
        private int maximumOfRange;
        private int minimumOfRange;
        private string errorMessage;
        private string swFormat;
        #endregion

        public ValidateInteger()
        {
        }

        #region "Public Properties"

        public int _NumberInteger
        {
            get { return numberInteger; }
            set { numberInteger = value; }
        }
        public string _TextInteger
        {
            get { return textInteger; }
            set { textInteger = value; }
        }
        public string _TextLineUpInteger
        {
            get { return textLineUpInteger; }
            set { textLineUpInteger = value; }
        }
        public int _MaximumOfRange
        {
            get { return maximumOfRange; }
            set { maximumOfRange = value; }
        }
        public int _MinimumOfRange
        {
            get { return minimumOfRange; }
            set { minimumOfRange = value; }
        }
        public string _ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        public string _SwFormat
        {
            get { return swFormat; }
            set { swFormat = value; }
        }

        #endregion

        /// <summary>
        /// Returns a new instance with "" strings and the value and both bounds set to 0. The range
        /// is 0 to 0 until the caller sets it.
        /// </summary>
        public static ValidateInteger _InitializeValidateInteger()
        {
            var validateInteger = new ValidateInteger();
            {
                var withBlock = validateInteger;
                withBlock._TextLineUpInteger = withBlock._TextInteger = withBlock._SwFormat = withBlock._ErrorMessage = "";
                int intTemp;
                // As in the decimal factory, 0 flows right to left through intTemp and the two
                // bounds into _NumberInteger.
                withBlock._NumberInteger = withBlock._MinimumOfRange = withBlock._MaximumOfRange = intTemp = 0;
            }
            return validateInteger;
        }
    }
    #endregion
}
