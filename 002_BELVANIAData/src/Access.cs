/*
 * Runs commands against a Jet database file through one shared OleDb connection and one shared
 * command. A file path becomes a Jet connection string. CreateCmd loads SQL or a procedure name
 * into the command, Param calls attach typed parameters, and a run method (DataList, RowsList,
 * GetDataSet, GetValue, Execute, ReturnValue) executes it. Each run method ends with dispose,
 * which closes the connection and clears the parameters, so parameters apply to one execution
 * only. Most failures are caught: the message goes into the inherited errors field and a fallback
 * value is returned.
 */
using System;
using System.Collections.Generic;

// 需要引用该命名空间
using System.Data;
using System.Data.OleDb;

namespace BELVANIA.Data
{
    public class Access : DataBase, IData
    {
        #region 构造函数
        /// <summary>
        /// Leaves the connection string unset until File or IsConn(string) supplies one.
        /// </summary>
        public Access()
        { }
        /// <summary>
        /// Only builds the connection string from the path; nothing is opened here.
        /// </summary>
        public Access(string File)
        {
            setconn(File);
        }
        #endregion

        #region 属性
        public string File
        {
            // Write-only: assigning a path replaces the stored connection string, and there is no
            // way to read the path back.
            set { setconn(value); }
        }
        #endregion

        #region 测试连接
        public bool IsConn()
        {
            // The run methods open conn without assigning its ConnectionString, so this assignment
            // is what carries the stored string onto the connection; a changed File takes effect
            // once IsConn runs.
            conn.ConnectionString = connectionstring;
            try
            {
                // Opens and at once closes the connection: a pure reachability test that leaves
                // conn closed either way.
                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                    return true;
                }
            }
            catch (Exception e)
            {
                // The message is kept for the caller and the method falls through to return false.
                this.errors = e.Message;
            }
            return false;
        }
        /// <summary>
        /// Takes a complete connection string, not a file path, and keeps it as the current string
        /// even when the test fails.
        /// </summary>
        public bool IsConn(string ConnectionString)
        {
            this.connectionstring = ConnectionString;
            return IsConn();
        }
        #endregion

        public string CmdText
        {
            set
            {
                // Write-only shortcut for CreateCmd.
                CreateCmd(value);
            }
        }

        /// <summary>
        /// Existing parameters are not cleared here, so Param calls may come before or after
        /// CreateCmd as long as both precede the run.
        /// </summary>
        public void CreateCmd(string CmdText)
        {
            cmd.Connection = conn;
            cmd.CommandText = CmdText;
            // Any space after the first character marks SQL text. "SELECT * FROM T" gives Text.
            // "GetUsers", and " GetUsers" (space only at index 0), give StoredProcedure.
            if (CmdText.IndexOf(' ') > 0)
            {
                cmd.CommandType = System.Data.CommandType.Text;
            }
            else
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
            }

        }

        #region 命令参数

        #region  添加一个参数
        /// <summary>
        /// 添加一个参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="Value">参数值</param>
        public void Param(string name, bool Value)
        {
            // Each typed overload maps its CLR type to a DbType member and reaches the object
            // overload with size 0 and Input direction.
            Param(name, Value, BELVANIA.Data.Access.DbType.Bool);
        }
        public void Param(string name, byte Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.Byte);
        }
        public void Param(string name, sbyte Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.Byte);
        }
        public void Param(string name, short Value)
        {
            // Casts the OleDbType value directly; this works because DbType members are
            // numerically OleDbType values.
            Param(name, Value, (BELVANIA.Data.Access.DbType)OleDbType.SmallInt);
        }
        public void Param(string name, ushort Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.Short);
        }
        public void Param(string name, int Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.Int);
        }
        public void Param(string name, long Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.Long);
        }
        public void Param(string name, float Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.Float);
        }
        public void Param(string name, Double Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.Double);
        }

        public void Param(string name, DateTime Value)
        {
            Param(name, Value, BELVANIA.Data.Access.DbType.DateTime);
        }
        #endregion

        /// <summary>
        /// 添加一个有限大小的字符串参数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="Value"></param>
        /// <param name="Size"></param>
        public void Param(string name, string Value, int Size)
        {
            // Strings are sent as NVarChar (VarWChar) limited to Size characters.
            Param(name, Value, BELVANIA.Data.Access.DbType.NVarChar, Size);
        }

        #region 根据数据类型转换成参数
        public void Param(string name, string Value, BELVANIA.Data.Access.DbType Type, int Size)
        {
            // Boxing to object makes the next call bind to the object overload instead of calling
            // this one again.
            object paramValue = Value;
            Param(name, paramValue, Type, Size);

        }
        /// <summary>
        /// 添加一个参数包括了大小
        /// </summary>
        /// <param name="name"></param>
        /// <param name="Value"></param>
        /// <param name="Type"></param>
        public void Param(string name, object Value, DbType Type)
        {
            // A Size of 0 means no explicit size.
            Param(name, Value, Type, 0, ParamType.Input);
        }
        public void Param(string name, object Value, DbType Type, int Size)
        {
            Param(name, Value, Type, Size, ParamType.Input);
        }
        public void Param(string name, object Value, DbType Type, int Size, ParamType Direction)
        {
            OleDbParameter param;
            // Only a positive Size is passed to the parameter; zero or negative leaves the
            // provider's default length.
            if (Size > 0)
            {
                // The cast back to OleDbType is valid because every DbType member is defined as an
                // OleDbType value.
                param = new OleDbParameter(name, (OleDbType)Type, Size);
            }
            else
            {
                param = new OleDbParameter(name, (OleDbType)Type);
            }
            // Output and return parameters get no value; only Input and InAndOut carry the
            // supplied one.
            if (Direction == ParamType.InAndOut || Direction == ParamType.Input)
            {
                param.Value = Value;
            }
            param.Direction = (ParameterDirection)Direction;
            // The OLE DB provider binds text-command parameters by position, so Param calls must
            // follow the order of the placeholders in the SQL.
            cmd.Parameters.Add(param);
        }
        #endregion

        #endregion

        #region 返回指定的行列表
        /// <summary>
        /// Each row becomes a dictionary from column name to value text. A row with Id=1, Name="a"
        /// gives {"Id":"1","Name":"a"}, and DBNull becomes "". A repeated column name makes Add
        /// throw; the catch stores the message and the rows read so far are returned.
        /// </summary>
        public IList<IDictionary<string, string>> DataList()
        {
            IList<IDictionary<string, string>> resultList = new List<IDictionary<string, string>>();
            // Open sits outside the try, so a connection failure propagates to the caller instead
            // of setting errors.
            conn.Open();
            try
            {
                OleDbDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    IDictionary<string, string> valueList = new Dictionary<string, string>();
                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        valueList.Add(dataReader.GetName(i).ToString(), dataReader.GetValue(i).ToString());
                    }
                    resultList.Add(valueList);
                }
            }
            catch (Exception e)
            {
                this.errors = e.Message;
            }
            // Runs after success or failure, so the connection is closed and parameters cleared
            // before the (possibly partial) list is returned.
            dispose();
            return resultList;
        }
        public IList<IDictionary<string, string>> DataList(string CmdText)
        {
            CreateCmd(CmdText);
            return DataList();
        }
        #endregion

        #region 返回指定的列表
        /// <summary>
        /// Same reading loop as DataList, but each row keeps values in column order without names.
        /// </summary>
        public IList<IList<string>> RowsList()
        {
            IList<IList<string>> resultList = new List<IList<string>>();
            conn.Open();
            try
            {
                OleDbDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    IList<string> Lines = new List<string>();
                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        Lines.Add(dataReader.GetValue(i).ToString());
                    }
                    resultList.Add(Lines);
                }
            }
            catch (Exception e)
            {
                this.errors = e.Message;
            }
            dispose();
            return resultList;
        }
        public IList<IList<string>> RowsList(string CmdText)
        {
            CreateCmd(CmdText);
            return RowsList();
        }
        #endregion

        #region 获取表格
        /// <summary>
        /// 返回一个表的数据,是 DataSet 对象
        /// </summary>
        public DataSet GetDataSet()
        {
            using (DataSet ds = new DataSet())
            {
                // The adapter opens and closes the connection itself during Fill, so no explicit
                // Open is needed here.
                OleDbDataAdapter objAdapter = new OleDbDataAdapter(cmd);
                try
                {
                    objAdapter.Fill(ds);
                }
                catch (Exception e)
                {
                    // After a failed Fill the set has no tables, which GetTable checks for.
                    this.errors = e.Message;
                }
                // Clears the parameters; the connection is already closed by the adapter.
                dispose();
                objAdapter.Dispose();
                objAdapter = null;
                return ds;
            }
        }
        public DataSet GetDataSet(string CmdText)
        {
            CreateCmd(CmdText);
            return GetDataSet();
        }
        #endregion

        #region 获取列表
        /// <summary>
        /// 返回一个表的列表
        /// </summary>		
        public DataTable GetTable()
        {
            DataTable Dt = new DataTable();
            DataSet ds = GetDataSet();
            // With no result table, as after a caught error, an empty new DataTable is returned
            // instead.
            if (ds.Tables.Count > 0)
            {
                Dt = ds.Tables[0];
            }
            return Dt;
        }
        public DataTable GetTable(string CmdText)
        {
            DataTable Dt = this.GetDataSet(CmdText).Tables[0];
            return Dt;
        }
        #endregion

        #region 获取行
        /// <summary>
        /// 返回表的所有行
        /// </summary>		
        public DataRow[] GetRows()
        {
            // Select() with no arguments returns every row of the table.
            DataRow[] rows = GetTable().Select();
            return rows;
        }
        public DataRow[] GetRows(string CmdText)
        {
            DataRow[] rows = GetTable(CmdText).Select();
            return rows;
        }
        public DataRow[] GetRows(string CmdText, string Condition)
        {
            // Condition is a DataTable filter expression such as "Age > 30", applied in memory
            // after the whole query result is loaded.
            DataRow[] rows = GetTable(CmdText).Select(Condition);
            return rows;
        }
        public DataRow[] GetRows(string CmdText, string Condition, string Order)
        {
            // Order is a DataTable sort expression such as "Name DESC", also applied in memory.
            DataRow[] rows = GetTable(CmdText).Select(Condition, Order);
            return rows;
        }
        #endregion

        #region 获取单值
        /// <summary>
        /// 返回单值
        /// </summary>		
        public string GetValue()
        {
            // Returned unchanged when the query fails.
            string ReturnStr = "";
            try
            {
                conn.Open();

                // ExecuteScalar yields the first column of the first row. With no rows it yields
                // null, ToString throws, and the catch leaves "" with errors set.
                ReturnStr = cmd.ExecuteScalar().ToString();
            }
            catch (Exception e)
            {
                this.errors = e.Message;
            }
            dispose();
            return ReturnStr;
        }
        public string GetValue(string CmdText)
        {
            CreateCmd(CmdText);
            return GetValue();
        }
        #endregion

        #region 执行命令
        /// <summary>
        /// 返回一个执行结果影响的行
        /// </summary>		
        public int Execute()
        {
            // Holds ExecuteNonQuery's affected-row count. Failure is reported as -1.
            int result = 0;
            try
            {
                conn.Open();
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                this.errors = e.Message;
                result = -1;
            }
            dispose();
            return result;
        }
        public int Execute(string CmdText)
        {
            CreateCmd(CmdText);
            return Execute();
        }
        #endregion
        #region 返回一个整数值(RETURN)
        public int ReturnValue()
        {
            // Stays -1 if execution or conversion fails.
            int result = -1;
            try
            {
                conn.Open();
                // The return-value parameter is added at run time after any user parameters, under
                // the fixed name used to read it back below.
                cmd.Parameters.Add(new OleDbParameter("ReturnValue",
                    System.Data.OleDb.OleDbType.Integer, 4,
                    ParameterDirection.ReturnValue, false,
                    0, 0, string.Empty,
                    System.Data.DataRowVersion.Default, null));
                cmd.ExecuteNonQuery();
                result = Convert.ToInt32(cmd.Parameters["ReturnValue"].Value);
                // Parameters are cleared here and again in dispose; the second clear finds none.
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                this.errors = e.Message;
            }
            dispose();
            return result;
        }
        public int ReturnValue(string CmdText)
        {
            CreateCmd(CmdText);
            return ReturnValue();
        }
        #endregion

        /// <summary>
        /// The shared reset every run method performs. It leaves CommandText in place, so the same
        /// command can be rerun after new Param calls.
        /// </summary>
        private void dispose()
        {
            if (conn.State != System.Data.ConnectionState.Closed)
            {
                conn.Close();
            }
            if (cmd.Parameters.Count > 0)
            {
                cmd.Parameters.Clear();
            }
        }

        #region 枚举和变量
        /// <summary>
        /// Each member is defined as an OleDbType value so a plain cast converts it. Some members
        /// share a value: Byte and SByte, and Text and NText.
        /// </summary>
        public enum DbType
        {
            Bool = OleDbType.Boolean,
            Byte = OleDbType.UnsignedTinyInt,
            SByte = OleDbType.UnsignedTinyInt,
            Short = OleDbType.UnsignedSmallInt,
            Int = OleDbType.Integer,
            Long = OleDbType.BigInt,
            Float = OleDbType.Single,
            Double = OleDbType.Double,
            Decimal = OleDbType.Decimal,
            Money = OleDbType.Currency,
            Char = OleDbType.Char,
            VarChar = OleDbType.LongVarChar,
            Text = OleDbType.Variant,
            NChar = OleDbType.WChar,
            NVarChar = OleDbType.VarWChar,
            NText = OleDbType.Variant,
            DateTime = OleDbType.Date,
        }
        #endregion

        /// <summary>
        /// One connection and one command serve every call on the instance, so only one command is
        /// built and run at a time.
        /// </summary>
        protected System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection();
        protected System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
        #region 连接字符串设定
        private void setconn(string filename)
        {
            // The path is placed as is into Data Source: "C:\db\a.mdb" gives
            // "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=C:\db\a.mdb;".
            connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + filename + ";";
        }
        #endregion
    }
}
