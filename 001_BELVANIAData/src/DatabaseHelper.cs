/*
 * Static helpers that locate, test and open the SQL Server connection used across the data layer,
 * plus thin SqlHelper wrappers that run text or stored-procedure commands against a connection
 * string. GetDatabaseConnectionString builds the string once, from a file with Server, UID and PWD
 * lines or for a local instance, checks it with CheckConnection and caches it in connString.
 * GetDatabaseConnection and GetDatabaseVersionInfo build on that cache unless the pool has a local
 * terminal number. jiami and jiemi turn text into four hex digits per UTF-16 code unit and back,
 * and SqlFilter blanks listed SQL keywords out of a string.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace BELVANIA.Data
{
    public static class DatabaseHelper
    {
        /// <summary>
        /// Returns true only when the connection opens and a select 1 runs on it; any exception
        /// gives false. The finally block closes the connection on every path, so the caller gets
        /// it back closed even on success. A connection passed in already open makes Open throw,
        /// which is caught and also yields false.
        /// </summary>
        public static bool IsConnect(SqlConnection conn)
        {
            if (conn == null)
            {
                return false;
            }


            try
            {
                //每次都执行select1，测试连接是否断开。

                conn.Open();
                if (conn.State == ConnectionState.Open)  // 判断数据库连接的状态。
                {
                    SqlCommand sqlcmd = new SqlCommand();
                    sqlcmd.CommandText = "select 1 ";        // 判断数据库连接状态，不要只是判断连接是否断开。
                    sqlcmd.CommandType = CommandType.Text;
                    sqlcmd.Connection = conn;
                    sqlcmd.ExecuteScalar();       // 执行SQL语句并返回结果集中第一行的第一列。
                    sqlcmd.Dispose();
                    sqlcmd = null;
                    return true;
                }
            }
            catch
            {
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            return false;
        }
        /// <summary>
        /// Writes each character as its two UTF-16 little-endian bytes in hex, low byte first, so
        /// each character takes four digits; for example "AB" gives "41004200". A null argument
        /// throws at Connstring.Length.
        /// </summary>
        public static string jiami(string Connstring)
        {
            StringBuilder st = new StringBuilder();
            for (int i = 0; i < Connstring.Length; i++)
            {
                byte[] bt = Encoding.Unicode.GetBytes(Connstring[i].ToString());
                st.AppendFormat("{0:X2}{1:X2}", bt[0], bt[1]);
            }
            return st.ToString();
        }
        /// <summary>
        /// Reverses jiami by reading four hex digits at a time into two bytes and decoding them as
        /// one UTF-16 code unit; for example "41004200" gives "AB". Any failure, including a null
        /// input, is appended to a dated log file, and the input is returned unchanged.
        /// </summary>
        public static string jiemi(string Str)
        {
            string retStr = string.Empty;
            try
            {
                int len = Str.Length - 2;
                // The loop steps by four while i is below Length - 2, so every group is read when
                // the length is a multiple of four: with length 8, i takes the values 0 and 4.
                for (int i = 0; i < len; )
                {
                    byte[] bt2 = new byte[2];
                    bt2[0] = Byte.Parse(Int32.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    i += 2;
                    bt2[1] = Byte.Parse(Int32.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    i += 2;
                    retStr += Encoding.Unicode.GetString(bt2);
                }
            }
            catch (Exception ex)
            {
                // The log goes under the Personal folder, or under d:\ when that path is empty;
                // the folder is created first because AppendAllText does not create missing
                // directories.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (path == "") path = "d:\\";
                path += @"\Velrebex\Log";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // One log file per day, named from the current date.
                path = path + "\\IM_" + DateTime.Now.Date.ToString("yyyy-MM-dd") + ".log";
                File.AppendAllText(path, "jiemi:" + "  Error:" + ex.Message);
                retStr = Str;
            }

            return retStr;
        }
        /// <summary>
        /// Same decoding as jiemi, but a failure is swallowed silently and the characters decoded
        /// before it are returned; a null input returns an empty string.
        /// </summary>
        public static string jiemi2(string Str)
        {
            string retStr = string.Empty;
            try
            {
                int len = Str.Length - 2;
                for (int i = 0; i < len; )
                {
                    byte[] bt2 = new byte[2];
                    bt2[0] = Byte.Parse(Int32.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    i += 2;
                    bt2[1] = Byte.Parse(Int32.Parse(Str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                    i += 2;
                    retStr += Encoding.Unicode.GetString(bt2);
                }
            }
            catch
            {
            }

            return retStr;
        }

        /// <summary>
        /// Cache of the first connection string that passed CheckConnection; an empty value means
        /// no string has been found yet, so the next call to GetDatabaseConnectionString tries
        /// again.
        /// </summary>
        public static string connString = string.Empty;
        public static string ConnectionStringConfigName = "BELVANIA.Properties.Settings.connString";
        /// <summary>
        /// Catalog written into both connection strings that GetDatabaseConnectionString builds;
        /// changing it after the cache is filled has no effect on the cached string.
        /// </summary>
        public static string DataBaseName = "IntelliConsole";

        /// <summary>
        /// The same connection, on the named database of that server.
        /// </summary>
        public static string GetDatabaseConnectionString(string dataBaseName)
        {
            // Built from the cached string, so the server and credentials follow whichever source
            // GetDatabaseConnectionString chose; an empty result is passed through instead of
            // being built on.
            string conn = GetDatabaseConnectionString();
            if (string.IsNullOrEmpty(conn))
                return conn;
            System.Data.SqlClient.SqlConnectionStringBuilder builder = new System.Data.SqlClient.SqlConnectionStringBuilder(conn);
            // This replaces the Database keyword of the file-based string, because the builder
            // treats both keywords as the same setting.
            builder.InitialCatalog = dataBaseName;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns the cached string, or tries to build one. When the file returned by
        /// Cache.GetDataDir exists, its Server=, UID= and PWD= lines are used, and a later line
        /// with the same prefix overrides an earlier one; otherwise a local named instance with
        /// integrated security is tried. The string is cached only when CheckConnection succeeds,
        /// so an unreachable server makes every call retry and wait up to the three-second connect
        /// timeout.
        /// </summary>
        public static string GetDatabaseConnectionString()
        {
            if (connString == string.Empty)  //用于在实例化时进行初始化赋值判断
            {
                string connstring = String.Empty;
                try
                {
                    //默认是服务器模式
                    string server = "";
                    string uid = "";
                    string pwd = "";

                    string path = Cache.GetDataDir("velrebex.dll");
                    if (File.Exists(path))
                    {
                        string[] cfg = File.ReadAllLines(path);
                        foreach (string str in cfg)
                        {
                            if (str.StartsWith("Server="))
                            {
                                server = str.Replace("Server=", "");
                            }
                            else if (str.StartsWith("UID="))
                            {
                                uid = str.Replace("UID=", "");
                            }
                            else if (str.StartsWith("PWD="))
                            {
                                pwd = str.Replace("PWD=", "");
                            }
                        }
                        // Keys missing from the file stay empty strings and are still written into
                        // the string.
                        connstring = "Data Source=" + server + ";Database=" + DataBaseName + ";Uid=" + uid + ";Pwd=" + pwd + ";Connect Timeout=3;Application Name=BELVANIA";
                        // When the file exists but this check fails, the local instance is not
                        // tried and the cache stays empty.
                        if (CheckConnection(connstring))//检查连接是否通畅
                        {
                            connString = connstring;
                        }
                    }
                    else
                    {
                        connstring = string.Format("Data Source=.\\Velrebex;Initial Catalog={0};Integrated Security=True;Connect Timeout=3;", DataBaseName);

                        if (CheckConnection(connstring))//检查连接是否通畅
                        {
                            connString = connstring;
                        }
                    }
                }
                catch
                {
                    // An exception while reading the file, or from Cache.GetDataDir, falls back to
                    // the local-instance string.
                    connstring = string.Format("Data Source=.\\Velrebex;Initial Catalog={0};Integrated Security=True;Connect Timeout=3;", DataBaseName);
                    if (CheckConnection(connstring))//检查连接是否通畅
                    {
                        connString = connstring;
                    }
                }
            }
            return connString;
        }

        /// <summary>
        /// Returns true when a connection with the given string can be opened; every exception
        /// gives false, including one the constructor throws for a malformed string inside the try.
        /// </summary>
        public static bool CheckConnection(string connstring)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connstring))
                {
                    conn.Open();
                    conn.Close();
                    conn.Dispose();
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns an open connection that the caller must close. With a local terminal number set,
        /// the pool supplies the connection; otherwise a new connection is opened from the cached
        /// string. A string of five characters or fewer, such as the empty cache, gives null, and
        /// so does a SqlException while opening, which is logged.
        /// </summary>
        public static SqlConnection GetDatabaseConnection()
        {
            if (!String.IsNullOrEmpty(BELVANIA.ConnectionPool.ConnectionPool.LocalTerminalNumber))
            {
                return BELVANIA.ConnectionPool.ConnectionPool.Get();
            }

            string connectionString = GetDatabaseConnectionString();

            if (connectionString.Length > 5)
            {
                SqlConnection conn = new SqlConnection(connectionString);
                try
                {
                    conn.Open();
                    return conn;
                }
                catch (SqlException message)
                {
                    Cache.WriteLog(1, message.Message, "DatabaseHelper.GetDatabaseConnection");
                }
            }
            return null;
        }


        /// <summary>
        /// to read Database Version Number
        /// </summary>
        public static int GetDatabaseVersionInfo()
        {
            // The connection may come from the pool or be freshly opened; either way it is passed
            // to ConnectionPool.Close when done.
            var conn = GetDatabaseConnection();

            // Yields -1 when the DatabaseVersion table is missing. Only rows whose AppName
            // upper-cases to BELVANIA count.
            string query = 
                "IF EXISTS (SELECT name FROM dbo.sysobjects WHERE xtype='U' and name = 'DatabaseVersion') "
                + "  SELECT max([Version]) FROM [DatabaseVersion] WHERE upper([AppName]) = 'BELVANIA' "
                + "ELSE SELECT -1 ";
            int versionNo = -1;

            if (conn != null)
            {
                try
                {
                    // When the table exists but has no BELVANIA rows, max returns NULL and the
                    // scalar is DBNull. The cast then throws, and the catch yields -1, the same
                    // value the query returns for a missing table.
                    versionNo = (int)SqlHelper.ExecuteScalar(conn, CommandType.Text, query);
                }
                catch
                {
                    versionNo = -1;
                }
                finally
                {
                    BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                }
            }

            return versionNo;
        }

        /// <summary>
        /// Replaces each case-insensitive match of the listed words, and each single quote, with
        /// one space, even inside words: "Selection" becomes " ion", "Richard" becomes "Ri d" and
        /// "O'Neil" becomes "O Neil". A null argument throws from Regex.Replace.
        /// </summary>
        public static string SqlFilter(string Contents)
        {
            //针对SQL注入进行过滤
            Contents = System.Text.RegularExpressions.Regex.Replace(Contents, @"exec|insert|select|delete|'|update|chr|mid|master|truncate|char|declare", " ", RegexOptions.IgnoreCase);
            return Contents;
        }


        /// <summary>
        /// 1、新增SQL执行和查询函数
        /// </summary>
        public static void ExecuteNonQuery(string conn, string sql)
        {
            // Here and in every wrapper below, conn is a connection string, not an open
            // SqlConnection.
            SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
        }
        public static void ExecuteNonQuery(string conn, string sql, SqlParameter[] parms)
        {
            SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, parms);
        }
        /// <summary>
        /// Returns the default view of the first table, so the command must produce at least one
        /// result set.
        /// </summary>
        public static DataView ExecuteDataView(string conn, string sql)
        {
            return SqlHelper.ExecuteDataset(conn, CommandType.Text, sql).Tables[0].DefaultView;
        }


        /// <summary>
        /// Same as the two-argument form but with parameters; note that the connection string comes
        /// last here, after sql and parms.
        /// </summary>
        public static DataView ExecuteDataView(string sql, SqlParameter[] parms, string conn)
        {
            return SqlHelper.ExecuteDataset(conn, CommandType.Text, sql, parms).Tables[0].DefaultView;
        }


        /// <summary>
        /// Runs procname as a stored procedure with the given parameters and returns the default
        /// view of its first result set.
        /// </summary>
        public static DataView GetListByProc(string conn, string procname, SqlParameter[] arParms)
        {
            return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, procname, arParms).Tables[0].DefaultView;
        }


        /// <summary>
        /// Runs procname as a stored procedure and discards any result it returns.
        /// </summary>
        public static void ExecuteProcNonQuery(string conn, string procname, SqlParameter[] arParms)
        {
            ///数据库存储过程

            SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, procname, arParms);
        }


    }
}
