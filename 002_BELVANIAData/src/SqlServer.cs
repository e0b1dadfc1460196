using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.Data;
using System.Text;
using System.IO;

namespace BELVANIA.Data
{
    public class SqlServer : DataBase, IData, IDisposable
    {
        /// <summary>
        /// The instance has one connection and one command, and every method below works on these
        /// two objects, so it holds at most one pending command at a time.
        /// </summary>
        protected SqlConnection conn = new SqlConnection();
        protected SqlCommand cmd = new SqlCommand();

        public SqlServer()
        { }

        /// <summary>
        /// Stores the text only in the inherited field. conn.ConnectionString stays empty until
        /// IsConn copies it across, and CreateCmd returns early while it is empty.
        /// </summary>
        public SqlServer(string ConnectionString)
        {
            this.connectionstring = ConnectionString;
        }

        /// <summary>
        /// Assigning a connection replaces the shared one, together with its connection string;
        /// CreateCmd and every executing method use whatever this holds.
        /// </summary>
        public SqlConnection Connection
        {
            get { return this.conn; }
            set { this.conn = value; }
        }

        #region Conn - 连接MS SQL数据库
        /// <summary>
        /// Tests the stored string by opening and closing conn, and copies that string into conn so
        /// later CreateCmd calls work. If conn is already open, assigning the string throws and the
        /// result is false. On any failure the message goes to errors, a log entry is written, and
        /// false is returned.
        /// </summary>
        public bool IsConn()
        {
            try
            {
                conn.ConnectionString = connectionstring;
                conn.Open();
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                    return true;
                }
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(1, "IsConn"); 
            }
            return false;
        }

        public bool IsConn(string ConnectionString)
        {
            // Replaces the connection string stored for the instance, not just the one used for
            // this test.
            connectionstring = ConnectionString;
            return IsConn();
        }

        /// <summary>
        /// Builds a string of the form Server=...;UID=...;PWD=...;DataBase=...; from the four
        /// parts, stores it and then tests it.
        /// </summary>
        public bool IsConn(string Server, string UID, string Pwd, string DataBase)
        {
            connectionstring = "Server=" + Server + ";UID=" + UID + ";PWD=" + Pwd + ";DataBase=" + DataBase + ";";
            return IsConn();
        }
        #endregion

        #region CmdText - 创建CMD
        /// <summary>
        /// This is a write-only shortcut: assigning text runs CreateCmd with it.
        /// </summary>
        public string CmdText
        {
            set
            {
                CreateCmd(value);
            }
        }


        /// <summary>
        /// Points cmd at conn and picks the command type from the text. After trimming, any space
        /// character makes it Text; otherwise it is taken as a stored procedure name. For example,
        /// "SELECT * FROM T" becomes Text and "usp_List" becomes StoredProcedure. A tab or newline
        /// does not count as a space. Parameters already on cmd are kept.
        /// </summary>
        public void CreateCmd(string CmdText)
        {
            // If conn has no connection string, nothing is configured and cmd keeps its previous
            // text and type.
            if (conn == null || string.IsNullOrEmpty(conn.ConnectionString) || conn.ConnectionString.Length < 1)
                return;
            try
            {
                // An open failure is logged with the message passed as the source, but errors is
                // not set and configuration continues; the executing methods try to open again
                // later.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
            }
            catch (SqlException e)
            {
                WriteLog(1, e.Message);
            }
            // Trimming ensures a leading space cannot decide the type, and surrounding whitespace
            // does not hide a procedure name.
            CmdText = CmdText.Trim();
            cmd.Connection = conn;
            cmd.CommandText = CmdText;
            if (CmdText.IndexOf(' ') > 0)
                cmd.CommandType = CommandType.Text;
            else
                cmd.CommandType = CommandType.StoredProcedure;
        }
        #endregion

        #region Param - 为CMD设置参数
        /// <summary>
        /// Each typed overload maps its CLR type to a DbType member and passes it on. The chains
        /// all end in the five-argument Param with Input direction; only the string overloads pass
        /// a size.
        /// </summary>
        public void Param(string name, bool Value)
        {
            Param(name, Value, DbType.Bit);
        }

        public void Param(string name, byte Value)
        {
            Param(name, Value, DbType.Byte);
        }

        public void Param(string name, sbyte Value)
        {
            Param(name, Value, DbType.Byte);
        }

        public void Param(string name, ushort Value)
        {
            Param(name, Value, DbType.Short);
        }

        public void Param(string name, short Value)
        {
            Param(name, Value, DbType.Short);
        }

        public void Param(string name, int Value)
        {
            Param(name, Value, DbType.Int);
        }

        public void Param(string name, decimal Value)
        {
            Param(name, Value, DbType.Decimal);
        }

        public void Param(string name, long Value)
        {
            Param(name, Value, DbType.Long);
        }

        public void Param(string name, float Value)
        {
            Param(name, Value, DbType.Singe);
        }

        public void Param(string name, double Value)
        {
            Param(name, Value, DbType.Double);
        }

        public void Param(string name, DateTime Value)
        {
            Param(name, Value, DbType.DateTime);
        }

        public void Param(string name, Guid Value)
        {
            Param(name, Value, DbType.UniqueIdentifier);
        }

        /// <summary>
        /// Strings default to NVarChar with the given size. A Size of 0 or less falls through to
        /// the constructor without a size.
        /// </summary>
        public void Param(string name, string Value, int Size)
        {
            Param(name, Value, DbType.NVarChar, Size);
        }

        public void Param(string name, string Value, DbType Type, int Size)
        {
            Param(name, (object)Value, Type, Size);
        }

        public void Param(string name, object Value, DbType Type)
        {
            Param(name, Value, Type, 0, ParamType.Input);
        }

        public void Param(string name, object Value, DbType Type, int Size)
        {
            Param(name, Value, Type, Size, ParamType.Input);
        }

        /// <summary>
        /// Builds one SqlParameter and appends it to cmd, where it stays until dispose() clears it
        /// after the next execution. DbType and ParamType values are cast straight to SqlDbType and
        /// ParameterDirection, so their numbers must match those enums.
        /// </summary>
        public void Param(string name, object Value, DbType Type, int Size, ParamType Direction)
        {
            SqlParameter param;
            if (Size > 0)
                param = new SqlParameter(name, (SqlDbType)Type, Size);
            else
                param = new SqlParameter(name, (SqlDbType)Type);

            // A null value always makes the parameter an output, whatever Direction was passed.
            // For example, Param("@total", null, DbType.Int) declares an Int output whose name can
            // later be read back through the ref Output overloads.
            if (Value == null)
                Direction = ParamType.Output;

            param.Direction = (ParameterDirection)Direction;
            // Only Input and InAndOut carry a value; Output and ReturnValue parameters are left
            // for the server to fill.
            if (Direction == ParamType.Input || Direction == ParamType.InAndOut)
                param.Value = Value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Adds ready-made parameters as they are, without the null-to-output rule of Param.
        /// dispose() clears them like the others.
        /// </summary>
        public void SetParams(SqlParameter[] pms)
        {
            cmd.Parameters.AddRange(pms);
        }
        #endregion

        #region DataList返回IList 
        /// <summary>
        /// Runs cmd as a reader and turns each row into a dictionary from column name to the
        /// value's ToString text, so a database NULL becomes an empty string. Two columns with the
        /// same name make Dictionary.Add throw; the error is caught, and the rows gathered so far
        /// are returned.
        /// </summary>
        public IList<IDictionary<string, string>> DataList()
        {
            IList<IDictionary<string, string>> list = new List<IDictionary<string, string>>();
            try
            {
                // Opens only when needed, so a connection already left open is reused.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    IDictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row.Add(reader.GetName(i).ToString(), reader.GetValue(i).ToString());
                    list.Add(row);
                }
                reader.Close();
            }
            catch (Exception e)
            {
                errors=e.Message;
                WriteLog(3, "DataList"); 
            }
            // Runs after success and failure alike. Parameters are cleared and the connection is
            // closed, so each prepared command runs once with its parameters.
            dispose();
            return list;
        }

        /// <summary>
        /// Parameters added before this call are kept, because CreateCmd does not clear them.
        /// </summary>
        public IList<IDictionary<string, string>> DataList(string CmdText)
        {
            CreateCmd(CmdText);
            return DataList();
        }
        #endregion

        #region RowsList返回IList<IList<String>>
        /// <summary>
        /// Same as DataList, but each row is a list of column texts in column order, so duplicate
        /// column names do not fail.
        /// </summary>
        public IList<IList<string>> RowsList()
        {
            IList<IList<string>> list = new List<IList<string>>();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    IList<string> row = new List<string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row.Add(reader.GetValue(i).ToString());
                    list.Add(row);
                }
                reader.Close();
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(3, "RowsList"); 
            }
            dispose();
            return list;
        }

        public IList<IList<string>> RowsList(string CmdText)
        {
            CreateCmd(CmdText);
            return RowsList();
        }
        #endregion

        #region GetDataSet返回DataSet
        /// <summary>
        /// Fills a DataSet through an adapter built on cmd. Fill opens and closes the connection
        /// itself when it finds it closed, so no explicit Open is needed here. On failure the set
        /// is returned as it stands.
        /// </summary>
        public DataSet GetDataSet()
        {
            using (DataSet ds = new DataSet())
            {
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                try
                {
                    adapter.Fill(ds);
                }
                catch (Exception e)
                {
                    errors=e.Message;
                    WriteLog(3, "GetDataSet"); 
                }
                dispose();
                adapter.Dispose();
                adapter = null;
                return ds;
            }
        }

        public DataSet GetDataSet(string CmdText)
        {
            CreateCmd(CmdText);
            return GetDataSet();
        }
        #endregion

        #region GetTable返回DataTable
        /// <summary>
        /// Returns the first table of the result, or a new empty DataTable when no result set was
        /// loaded.
        /// </summary>
        public DataTable GetTable()
        {
            DataTable dt = new DataTable();
            DataSet ds = GetDataSet();
            if (ds != null && ds.Tables.Count > 0)
                dt = ds.Tables[0];
            return dt;
        }

        public DataTable GetTable(string CmdText)
        {
            CreateCmd(CmdText);
            return GetTable();
        }
        #endregion

        #region GetRows返回DataRow[]
        /// <summary>
        /// Select() with no arguments returns every row of the table.
        /// </summary>
        public DataRow[] GetRows()
        {
            DataTable dt = GetTable();
            if (dt == null) return new DataRow[] { };
            return dt.Select();
        }

        public DataRow[] GetRows(string CmdText)
        {
            CreateCmd(CmdText);
            return GetRows();
        }

        /// <summary>
        /// Condition is a DataTable filter expression, such as "Age &gt; 30", applied in memory
        /// after the whole result is loaded. An invalid expression throws from Select, outside any
        /// catch here.
        /// </summary>
        public DataRow[] GetRows(string CmdText, string Condition)
        {
            CreateCmd(CmdText);
            DataTable dt = GetTable();
            if (dt == null) return new DataRow[] { };
            return dt.Select(Condition);
        }

        /// <summary>
        /// Order is a DataTable sort clause, such as "Name DESC", applied after the filter.
        /// </summary>
        public DataRow[] GetRows(string CmdText, string Condition, string Order)
        {
            CreateCmd(CmdText);
            DataTable dt = GetTable();
            if (dt == null) return new DataRow[] { };
            return dt.Select(Condition, Order);
        }
        #endregion

        #region GetValue返回string
        /// <summary>
        /// Converts the first column of the first row to text. No rows (null), a database NULL and
        /// any caught failure all come back as an empty string.
        /// </summary>
        public string GetValue()
        {
            string str = string.Empty;
            if (conn == null) return str;
            object returnValue;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                returnValue = cmd.ExecuteScalar();
                str = Convert.ToString(returnValue);
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(3, "GetValue"); 
            }
            dispose();
            return str;
        }

        /// <summary>
        /// Unboxes the scalar with a direct cast, so T must match the runtime type exactly. An int
        /// column read as long, or a database NULL read as a value type, throws
        /// InvalidCastException, which is caught and logged, and default(T) is returned. Null,
        /// meaning no rows, also gives default(T).
        /// </summary>
        public T GetValue<T>()
        {
            T itemType = default(T);
            if (conn == null) return itemType;
            object returnValue;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                returnValue = cmd.ExecuteScalar();
                if (returnValue != null)
                {
                    itemType = (T)returnValue;
                }
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(3, "GetValue"); 
            }
            dispose();
            return itemType;
        }

        public string GetValue(string CmdText)
        {
            CreateCmd(CmdText);
            return GetValue();
        }
        #endregion

        #region Execute返回执行成功数
        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery, or -1 when an exception is caught.
        /// ExecuteNonQuery also returns -1 for statements whose row count is not reported, such as
        /// a SELECT, so only Error tells a failure apart.
        /// </summary>
        public int Execute()
        {
            if (conn == null) return 0;
            int returnValue = 0;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                returnValue = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                errors = e.Message;
                returnValue = -1;
                WriteLog(3, "Execute"); 
            }
            dispose();
            return returnValue;
        }

        public int Execute(string CmdText)
        {
            CreateCmd(CmdText);
            return Execute();
        }
        #endregion

        #region ReturnValue
        /// <summary>
        /// Adds an Int parameter named ReturnValue with ReturnValue direction, runs the command and
        /// reads the value set by the procedure's RETURN statement. Any caught exception gives
        /// -999999 instead.
        /// </summary>
        public int ReturnValue()
        {
            int returnValue = 0;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                cmd.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null));
                cmd.ExecuteNonQuery();
                returnValue = Convert.ToInt32(cmd.Parameters["ReturnValue"].Value);
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                returnValue = -999999;
                errors = e.Message;
                WriteLog(3, "ReturnValue"); 
            }
            dispose();
            return returnValue;
        }

        public int ReturnValue(string CmdText)
        {
            CreateCmd(CmdText);
            return ReturnValue();
        }
        #endregion

        #region DataList返回IList 
        /// <summary>
        /// Like DataList(), but also registers a return-value parameter and reads it only after the
        /// reader is closed. SqlClient fills return and output values once the reader is closed, so
        /// this order matters. On failure ReturnValue stays 0, which a procedure can also return.
        /// </summary>
        public IList<IDictionary<string, string>> DataList(out int ReturnValue)
        {
            IList<IDictionary<string, string>> list = new List<IDictionary<string, string>>();
            ReturnValue = 0;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                cmd.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null));
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    IDictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row.Add(reader.GetName(i).ToString(), reader.GetValue(i).ToString());
                    list.Add(row);
                }
                reader.Close();
                ReturnValue = Convert.ToInt32(cmd.Parameters["ReturnValue"].Value);
            }
            catch (Exception e)
            {
                errors=e.Message;
                WriteLog(3, "DataList"); 
            }
            dispose();
            return list;
        }

        public IList<IDictionary<string, string>> DataList(string CmdText, out int ReturnValue)
        {
            CreateCmd(CmdText);
            return DataList(out ReturnValue);
        }
        #endregion

        #region RowsList返回IList<IList<String>>
        /// <summary>
        /// Column-ordered rows as in RowsList(), plus the procedure return value read after closing
        /// the reader; the out value is 0 on failure.
        /// </summary>
        public IList<IList<string>> RowsList(out int ReturnValue)
        {
            IList<IList<string>> list = new List<IList<string>>();
            ReturnValue = 0;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                cmd.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null));
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    IList<string> row = new List<string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row.Add(reader.GetValue(i).ToString());
                    list.Add(row);
                }
                reader.Close();
                ReturnValue = Convert.ToInt32(cmd.Parameters["ReturnValue"].Value);
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(3, "RowsList"); 
            }
            dispose();
            return list;
        }

        public IList<IList<string>> RowsList(string CmdText, out int ReturnValue)
        {
            CreateCmd(CmdText);
            return RowsList(out ReturnValue);
        }
        #endregion    

        #region GetDataSet返回DataSet
        /// <summary>
        /// Adds the return-value parameter before building the adapter, whose SelectCommand is cmd
        /// itself, so the value is read from that same command after Fill has consumed every result
        /// set. ReturnValue stays 0 when Fill throws.
        /// </summary>
        public DataSet GetDataSet(out int ReturnValue)
        {
            ReturnValue = 0;
            using (DataSet ds = new DataSet())
            {
                cmd.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null));
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                try
                {
                    adapter.Fill(ds);
                    ReturnValue = Convert.ToInt32(adapter.SelectCommand.Parameters["ReturnValue"].Value);
                }
                catch (Exception e)
                {
                    errors = e.Message;
                    WriteLog(3, "GetDataSet");
                }
                dispose();
                adapter.Dispose();
                adapter = null;
                return ds;
            }
        }

        public DataSet GetDataSet(string CmdText, out int ReturnValue)
        {
            CreateCmd(CmdText);
            return GetDataSet(out ReturnValue);
        }
        #endregion

        #region GetTable返回DataTable
        /// <summary>
        /// Passes the return value through from GetDataSet(out) and keeps only the first table, or
        /// an empty one.
        /// </summary>
        public DataTable GetTable(out int ReturnValue)
        {
            DataTable dt = new DataTable();
            DataSet ds = GetDataSet(out ReturnValue);
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            return dt;
        }

        public DataTable GetTable(string CmdText, out int ReturnValue)
        {
            CreateCmd(CmdText);
            return GetTable(out ReturnValue);
        }
        #endregion

        #region GetRows返回DataRow[]
        /// <summary>
        /// Selects every row of the first table; the out value comes from GetTable(out).
        /// </summary>
        public DataRow[] GetRows(out int ReturnValue)
        {
            DataRow[] row = GetTable(out ReturnValue).Select();
            return row;
        }

        public DataRow[] GetRows(string CmdText, out int ReturnValue)
        {
            CreateCmd(CmdText);
            DataRow[] row = GetTable(out ReturnValue).Select();
            return row;
        }

        /// <summary>
        /// Builds the command, then filters the loaded table in memory. A bad expression throws
        /// from Select without being caught.
        /// </summary>
        public DataRow[] GetRows(string CmdText, string Condition, out int ReturnValue)
        {
            CreateCmd(CmdText);
            DataRow[] row = GetTable(out ReturnValue).Select(Condition);
            return row;
        }

        public DataRow[] GetRows(string CmdText, string Condition, string Order, out int ReturnValue)
        {
            CreateCmd(CmdText);
            DataRow[] row = GetTable(out ReturnValue).Select(Condition, Order);
            return row;
        }
        #endregion

        #region GetValue返回string
        /// <summary>
        /// Scalar text as in GetValue(), with the return value read after ExecuteScalar. On failure
        /// both keep their defaults: an empty string and 0.
        /// </summary>
        public string GetValue(out int ReturnValue)
        {
            string str = string.Empty;
            ReturnValue = 0;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                cmd.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null));
                str = Convert.ToString(cmd.ExecuteScalar());
                ReturnValue = Convert.ToInt32(cmd.Parameters["ReturnValue"].Value);
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(3, "GetValue"); 
            }
            dispose();
            return str;
        }

        public string GetValue(string CmdText, out int ReturnValue)
        {
            CreateCmd(CmdText);
            return GetValue(out ReturnValue);
        }
        #endregion

        #region DataList返回IList 
        public IList<IDictionary<string, string>> DataList(ref string[] Output)
        {
            IList<IDictionary<string, string>> list = new List<IDictionary<string, string>>();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    IDictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row.Add(reader.GetName(i).ToString(), reader.GetValue(i).ToString());
                    list.Add(row);
                }
                reader.Close();
                // A null Output array throws here, after the rows are read, so the rows are still
                // returned while the failure is logged.
                int len = Output.Length;
                for (int i = 0; i < len; i++)
                    Output[i] = Convert.ToString(cmd.Parameters[Output[i].ToString()].Value);
            }
            catch (Exception e)
            {
                errors=e.Message;
                WriteLog(3, "DataList"); 
            }
            dispose();
            return list;
        }

        public IList<IDictionary<string, string>> DataList(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            return DataList(ref Output);
        }
        #endregion

        #region RowsList返回IList<IList<String>>
        /// <summary>
        /// Column-ordered rows as in RowsList(), then the named parameter values are copied into
        /// Output the same way as in DataList(ref).
        /// </summary>
        public IList<IList<string>> RowsList(ref string[] Output)
        {
            IList<IList<string>> list = new List<IList<string>>();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    IList<string> row = new List<string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row.Add(reader.GetValue(i).ToString());
                    list.Add(row);
                }
                reader.Close();
                int len = Output.Length;
                for (int i = 0; i < len; i++)
                    Output[i] = Convert.ToString(cmd.Parameters[Output[i].ToString()].Value);
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(3, "RowsList"); 
            }
            dispose();
            return list;
        }

        public IList<IList<string>> RowsList(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            return RowsList(ref Output);
        }
        #endregion

        #region GetDataSet返回DataSet
        /// <summary>
        /// Reads the named values from adapter.SelectCommand, which is cmd, after Fill has read
        /// every result set. A missing name stops the copy, and the remaining entries are left
        /// unchanged.
        /// </summary>
        public DataSet GetDataSet(ref string[] Output)
        {
            using (DataSet ds = new DataSet())
            {
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                try
                {
                    adapter.Fill(ds);
                    int len = Output.Length;
                    for (int i = 0; i < len; i++)
                        Output[i] = Convert.ToString(adapter.SelectCommand.Parameters[Output[i].ToString()].Value);
                }
                catch (Exception e)
                {
                    errors=e.Message;
                    WriteLog(3, "GetDataSet"); 
                }
                dispose();
                adapter.Dispose();
                adapter = null;
                return ds;
            }
        }

        public DataSet GetDataSet(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            return GetDataSet(ref Output);
        }
        #endregion

        #region GetTable返回DataTable
        /// <summary>
        /// Returns the first table from GetDataSet(ref), or an empty table; that call fills Output.
        /// </summary>
        public DataTable GetTable(ref string[] Output)
        {
            DataTable dt = new DataTable();
            DataSet ds = GetDataSet(ref Output);
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            return dt;
        }

        public DataTable GetTable(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            return GetTable(ref Output);
        }
        #endregion

        #region GetRows返回DataRow[]
        /// <summary>
        /// Returns all rows of the first table, with Output filled by name during loading.
        /// </summary>
        public DataRow[] GetRows(ref string[] Output)
        {
            DataRow[] row = GetTable(ref Output).Select();
            return row;
        }

        public DataRow[] GetRows(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            DataRow[] row = GetTable(ref Output).Select();
            return row;
        }

        public DataRow[] GetRows(string CmdText, string Condition, ref string[] Output)
        {
            CreateCmd(CmdText);
            DataRow[] row = GetTable(ref Output).Select(Condition);
            return row;
        }

        public DataRow[] GetRows(string CmdText, string Condition, string Order, ref string[] Output)
        {
            CreateCmd(CmdText);
            DataRow[] row = GetTable(ref Output).Select(Condition, Order);
            return row;
        }
        #endregion

        #region GetValue返回string
        /// <summary>
        /// Scalar text, then Output filled by name. The result is an empty string on failure.
        /// </summary>
        public string GetValue(ref string[] Output)
        {
            string str = string.Empty;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                str = Convert.ToString(cmd.ExecuteScalar());
                int len = Output.Length;
                for (int i = 0; i < len; i++)
                    Output[i] = Convert.ToString(cmd.Parameters[Output[i].ToString()].Value);
            }
            catch (Exception e)
            {
                errors=e.Message;
                WriteLog(3, "GetValue"); 
            }
            dispose();
            return str;
        }

        public string GetValue(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            return GetValue(ref Output);
        }
        #endregion

        #region Execute返回执行成功数
        /// <summary>
        /// Affected row count, or -1 after a caught exception, with Output filled once
        /// ExecuteNonQuery returns. A failure in the Output loop also returns -1, even though the
        /// statement has already run.
        /// </summary>
        public int Execute(ref string[] Output)
        {
            int returnValue = 0;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                returnValue = cmd.ExecuteNonQuery();
                int len = Output.Length;
                for (int i = 0; i < len; i++)
                    Output[i] = Convert.ToString(cmd.Parameters[Output[i].ToString()].Value);
            }
            catch (Exception e)
            {
                errors=e.Message;returnValue = -1;
                WriteLog(3, "Execute"); 
            }
            dispose();
            return returnValue;
        }

        public int Execute(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            return Execute(ref Output);
        }
        #endregion

        #region ReturnValue
        /// <summary>
        /// Starts at -1, not the -999999 used by ReturnValue(), and keeps -1 if opening or
        /// executing fails. A failure while copying Output still returns the procedure's value
        /// already read. Output is read before the parameters are cleared, since every lookup would
        /// fail after clearing.
        /// </summary>
        public int ReturnValue(ref string[] Output)
        {
            int returnValue = -1;
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                cmd.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, string.Empty, System.Data.DataRowVersion.Default, null));
                cmd.ExecuteNonQuery();
                returnValue = Convert.ToInt32(cmd.Parameters["ReturnValue"].Value);
                int len = Output.Length;
                for (int i = 0; i < len; i++)
                    Output[i] = Convert.ToString(cmd.Parameters[Output[i].ToString()].Value);
                // This clearing and closing repeat what dispose() does afterwards; dispose()
                // checks count and state first, so the repeat changes nothing.
                cmd.Parameters.Clear();
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }
            catch (Exception e)
            {
                errors = e.Message;
                WriteLog(3, "ReturnValue");
            }
            dispose();
            return returnValue;
        }

        public int ReturnValue(string CmdText, ref string[] Output)
        {
            CreateCmd(CmdText);
            return ReturnValue(ref Output);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Only resets the shared command and closes conn. It does not dispose conn or cmd, so the
        /// instance can still run further commands afterwards.
        /// </summary>
        public void Dispose() { dispose(); }
        /// <summary>
        /// Cleanup after every execution: drops all parameters, return-value ones included, and
        /// closes conn unless it is already closed. CommandText and CommandType stay set, and
        /// nothing happens when conn is null.
        /// </summary>
        private void dispose()
        {
            if (conn == null) return;
            if (cmd.Parameters.Count > 0)
                cmd.Parameters.Clear();
            if (conn.State != ConnectionState.Closed)
                conn.Close();
        }
        #endregion

        #region 日志
        /// <summary>
        /// Builds a report of the source, the current errors text, the command text and each
        /// parameter as name=value. It appends the report with a timestamp to a per-day .log file
        /// under the user's Personal folder and passes it to Cache.RecordError. Any exception while
        /// logging, such as a missing folder, is swallowed, so the calling method still returns its
        /// result.
        /// </summary>
        void WriteLog(int LogType, string source)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Source:").AppendLine(source);
                // Callers set errors before calling so this entry carries the current message.
                sb.Append("Error:").AppendLine(errors);
                sb.Append("CommandText:").AppendLine(cmd.CommandText);
                if (cmd.Parameters != null && cmd.Parameters.Count > 0)
                {
                    for (int i = 0; i < cmd.Parameters.Count; i++)
                        sb.Append(cmd.Parameters[i].ParameterName).Append("=").AppendLine(Convert.ToString(cmd.Parameters[i].Value));
                }
                // The file name carries today's date, so entries from one day accumulate in one
                // file.
                string filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Velrebex\\IM_" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".log";
                StreamWriter Writer = File.AppendText(filePath);
                Writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm ss :") + sb);
                Writer.Close();
                Cache.RecordError(sb.ToString());
            }
            catch 
            { }
        }
        #endregion

        /// <summary>
        /// The numbers mirror System.Data.SqlDbType so that Param can cast directly. Aliases such
        /// as Bit and Bool, or Long and BigInt, share a value and are interchangeable. Money, Char,
        /// Text, NChar, NText, Image and Binary have no typed Param overload and must be passed
        /// explicitly.
        /// </summary>
        public enum DbType
        {
            Bit = 2,
            Bool = 2,
            Byte = 20,
            TinyInt = 20,
            Short = 16,
            SmallInt = 16,
            Int = 8,
            Long = 0,
            BigInt = 0,
            UniqueIdentifier = 14,
            Guid = 14,
            Singe = 13,
            Real = 13,
            Double = 6,
            Float = 6,
            Decimal = 5,
            Numeric = 5,
            Money = 9,
            Char = 3,
            VarChar = 22,
            Varchar = 22,
            Text = 18,
            NChar = 10,
            NVarChar = 12,
            NVarchar = 12,
            NText = 11,
            DateTime = 4,
            Image = 7,
            Binary = 1
        }
    }
}
