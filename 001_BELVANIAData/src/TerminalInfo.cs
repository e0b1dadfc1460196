/*
 * Holds one row of the Terminal table and turns it into connection strings for that terminal's
 * database. Instances come either from TerminalDAL's reads, which fill the fields by column
 * ordinal through LoadFromReader, or from callers using the setters or the full constructor.
 * ConnectionString, GetConnString and ConnectionStringForDTS build login strings from
 * DBDataSource, DBName, DBLoginName and DBLoginPwd. A value assigned to ConnectionString overrides
 * the first two of these.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;
using BELVANIA;

namespace BELVANIA.Data
{
    [Serializable]
    public class TerminalInfo
    {
        #region 字段定义
        /// <summary>
        /// Value fields default to 0 and false, and keep those values when the matching column is
        /// NULL.
        /// </summary>
        protected int _terminalTypeID;
        protected bool _flagOpening;
        protected bool _flagCashDrawer;
        protected bool _flagOnLine;

        /// <summary>
        /// String fields start empty rather than null, so NULL columns still read back as empty
        /// strings; the full constructor can store null, however.
        /// </summary>
        protected string _terminalNumber = string.Empty;
        protected string _terminalName = string.Empty;
        protected string _iPAddress = string.Empty;
        protected string _hostName = string.Empty;
        protected string _dBInstanceName = string.Empty;
        protected string _dBName = string.Empty;
        protected string _dBLoginName = string.Empty;
        protected string _dBLoginPwd = string.Empty;

        #endregion 字段定义
        /// <summary>
        /// Set only through the ConnectionString setter; while it is non-empty, it replaces the
        /// strings built from the fields.
        /// </summary>
        private string _connstring= string.Empty;
        #region 构造方法
        public TerminalInfo()
        { }

        /// <summary>
        /// Copies each argument into its field as given, with no checks.
        /// </summary>
        public TerminalInfo(string terminalNumber, string terminalName, string iPAddress, string hostName, int terminalTypeID
            , bool flagOpening, string dBInstanceName, string dBName, string dBLoginName, string dBLoginPwd
            , bool flagCashDrawer, bool flagOnLine)
        {
            _terminalNumber = terminalNumber;
            _terminalName = terminalName;
            _iPAddress = iPAddress;
            _hostName = hostName;
            _terminalTypeID = terminalTypeID;
            _flagOpening = flagOpening;
            _dBInstanceName = dBInstanceName;
            _dBName = dBName;
            _dBLoginName = dBLoginName;
            _dBLoginPwd = dBLoginPwd;
            _flagCashDrawer = flagCashDrawer;
            _flagOnLine = flagOnLine;
        }

        /// <summary>
        /// Used by TerminalDAL; the reader must already be positioned on a row.
        /// </summary>
        internal TerminalInfo(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        #endregion 构造方法

        #region 私有方法
        /// <summary>
        /// Reads columns by ordinal 0 to 11, so it depends on TerminalDAL's SELECT order. A NULL
        /// column keeps the field's default, and a null or closed reader leaves the whole object at
        /// defaults. A column of another type makes the typed Get call throw.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) this._terminalNumber = reader.GetString(0);
                if (!reader.IsDBNull(1)) this._terminalName = reader.GetString(1);
                if (!reader.IsDBNull(2)) this._iPAddress = reader.GetString(2);
                if (!reader.IsDBNull(3)) this._hostName = reader.GetString(3);
                if (!reader.IsDBNull(4)) this._terminalTypeID = reader.GetInt32(4);
                if (!reader.IsDBNull(5)) this._flagOpening = reader.GetBoolean(5);
                if (!reader.IsDBNull(6)) this._dBInstanceName = reader.GetString(6);
                if (!reader.IsDBNull(7)) this._dBName = reader.GetString(7);
                if (!reader.IsDBNull(8)) this._dBLoginName = reader.GetString(8);
                if (!reader.IsDBNull(9)) this._dBLoginPwd = reader.GetString(9);
                if (!reader.IsDBNull(10)) this._flagCashDrawer = reader.GetBoolean(10);
                if (!reader.IsDBNull(11)) this._flagOnLine = reader.GetBoolean(11);
            }
        }
        #endregion 私有方法

        #region 公共属性
        public string TerminalNumber
        {
            get { return _terminalNumber; }
            set { _terminalNumber = value; }
        }

        public string TerminalName
        {
            get { return _terminalName; }
            set { _terminalName = value; }
        }

        public string IPAddress
        {
            get { return _iPAddress; }
            set { _iPAddress = value; }
        }

        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }

        public int TerminalTypeID
        {
            get { return _terminalTypeID; }
            set { _terminalTypeID = value; }
        }

        public bool FlagOpening
        {
            get { return _flagOpening; }
            set { _flagOpening = value; }
        }

        public string DBInstanceName
        {
            get { return _dBInstanceName; }
            set { _dBInstanceName = value; }
        }

        public string DBName
        {
            get { return _dBName; }
            set { _dBName = value; }
        }

        public string DBLoginName
        {
            get { return _dBLoginName; }
            set { _dBLoginName = value; }
        }

        public string DBLoginPwd
        {
            get { return _dBLoginPwd; }
            set { _dBLoginPwd = value; }
        }

        public bool FlagCashDrawer
        {
            get { return _flagCashDrawer; }
            set { _flagCashDrawer = value; }
        }

        public bool FlagOnLine
        {
            get { return _flagOnLine; }
            set { _flagOnLine = value; }
        }

        public string ConnectionString
        {
            get
            {
                // A non-empty assigned string wins. Otherwise the string is rebuilt on every read,
                // using the timeout from Cache.ReadWriteConnectionTimeOut.
                if(_connstring!=string.Empty)
                    return _connstring;
                return string.Format("Application Name=BELVANIA;Data Source={0};Initial Catalog={1};uid={2};pwd={3};Connect Timeout={4};max pool size=1000;", DBDataSource, DBName, DBLoginName, DBLoginPwd,Cache.ReadWriteConnectionTimeOut);
            }
            set
            {
                _connstring = value;
            }
        }
        /// <summary>
        /// Like ConnectionString, but for another database. With an assigned string, only Initial
        /// Catalog is swapped via SqlConnectionStringBuilder, so Initial Catalog=A becomes Initial
        /// Catalog=B. Otherwise DataBase takes the place of DBName in the built string.
        /// </summary>
        public string GetConnString(string DataBase)
        {
            if (_connstring != string.Empty)
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(_connstring);
                builder.InitialCatalog = DataBase;
                return builder.ConnectionString;
            }
            return string.Format("Application Name=BELVANIA;Data Source={0};Initial Catalog={1};uid={2};pwd={3};Connect Timeout={4};max pool size=1000;", DBDataSource, DataBase, DBLoginName, DBLoginPwd, Cache.ReadWriteConnectionTimeOut);
        }
        /// <summary>
        /// OLE DB-style provider string with a fixed 20-second timeout; it ignores any assigned
        /// ConnectionString.
        /// </summary>
        public string ConnectionStringForDTS
        {
            get
            {
                return string.Format("Provider=SQLNCLI.1;Data Source={0};Initial Catalog={1};uid={2};pwd={3};Connect Timeout=20;max pool size=1000;", DBDataSource, DBName, DBLoginName, DBLoginPwd);
            }
        }

        /// <summary>
        /// Joins IPAddress and DBInstanceName as server\instance, e.g. "H" and "S" give "H\S"; with
        /// an empty instance name, IPAddress alone is used.
        /// </summary>
        public string DBDataSource
        {
            get
            {
                string retval;
                if (DBInstanceName != string.Empty)
                    retval = IPAddress + "\\" + DBInstanceName;
                else
                    retval = IPAddress;
                return retval;
            }
        }
        #endregion 公共属性
    }
}
