using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using BELVANIA;
using BELVANIA.Data;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace Procedures.Tests
{
    // The procedures run on the SQL Server stand-in that the test run starts with the project's scripts.
    // The programs find it through ~/Velrebex/velrebex.dll (the default connection, IntelliConsole) and through
    // the console terminal registered in the connection pool, as the POS does.
    static class Db
    {
        public const string Console = "IC";
        public const string Phone = "VL";   // the ordering site's database (the Mobile_* procedures)

        static Db()
        {
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT");
            string server = "127.0.0.1" + (string.IsNullOrEmpty(port) ? "" : "," + port);
            File.WriteAllLines(Cache.GetDataDir("velrebex.dll"), new[] { "Server=" + server, "UID=sa", "PWD=Velrebex2026" });
            DatabaseHelper.DataBaseName = "IntelliConsole";
            DatabaseHelper.connString = string.Empty;
            Pool.Add(Console, "Data Source=" + server + ";Initial Catalog=IntelliConsole;uid=sa;pwd=Velrebex2026;Connect Timeout=5");
            Pool.ConsoleTerminalNumner = Console;
            Pool.Add(Phone, "Data Source=" + server + ";Initial Catalog=ValnoLor;uid=sa;pwd=Velrebex2026;Connect Timeout=5");
        }

        public static void Init() { }

        public static object Scalar(string sql, params SqlParameter[] parameters)
        {
            SqlConnection conn = Pool.Get(Console, "test");
            try { return SqlHelper.ExecuteScalar(conn, CommandType.Text, sql, parameters); }
            finally { Pool.Close(conn); }
        }

        public static void Exec(string sql, params SqlParameter[] parameters)
        {
            SqlConnection conn = Pool.Get(Console, "test");
            try { SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, parameters); }
            finally { Pool.Close(conn); }
        }

        public static string NewId(string prefix)
        {
            return prefix + DateTime.Now.Ticks.ToString().Substring(6);
        }
    }
}
