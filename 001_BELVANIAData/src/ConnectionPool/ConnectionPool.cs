/*
 * Maps terminal numbers to connection strings and opens a fresh SqlConnection for a terminal on
 * each Get. When there is no string or the open fails, Get logs the reason and returns null
 * instead of throwing. GetConnectionString picks the terminal: a blank one falls back to
 * DefaultTerminalNumber, then LocalTerminalNumber. Only when both are blank does it use
 * DatabaseHelper's string. Callers pair every Get with Close, and the GetForBackGround overloads
 * and IsConnect all go through the same Get.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;

namespace BELVANIA.ConnectionPool
{
    /// <summary>
    /// Connection strings by terminal number. Get hands out an open SqlConnection for a terminal
    /// (SqlClient pools the physical connections), or null when it can't be opened; Close gives it back.
    /// Before any terminal is registered, the connection string of DatabaseHelper is used.
    /// </summary>
    public static partial class ConnectionPool
    {
        /// <summary>
        /// Terminal numbers compare without case, so "T1" and "t1" share one entry, and Add with a
        /// number already present replaces its string.
        /// </summary>
        private static readonly Dictionary<string, string> connectionStrings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string LocalTerminalNumber { get; set; }
        public static string ConsoleTerminalNumner { get; set; }
        public static string DefaultTerminalNumber { get; set; }

        public static void Add(string terminalNumber, string connectionString)
        {
            lock (connectionStrings)
            {
                connectionStrings[terminalNumber] = connectionString;
            }
        }

        public static SqlConnection Get()
        {
            return Get(null, "ConnectionPool.Get");
        }

        public static SqlConnection Get(string terminalNumber, string caller)
        {
            string connectionString = GetConnectionString(terminalNumber);
            if (string.IsNullOrEmpty(connectionString))
            {
                Cache.WriteLog(1, "ConnectionPool: no connection string for terminal " + terminalNumber, caller);
                return null;
            }
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();
                return conn;
            }
            catch (Exception ex)
            {
                // The failed connection is disposed here because the caller only receives null and
                // could not release it; the reason goes to the log under the caller's name.
                conn.Dispose();
                Cache.WriteLog(1, "ConnectionPool: " + ex.Message, caller);
                return null;
            }
        }

        public static SqlConnection GetForBackGround()
        {
            return Get(null, "ConnectionPool.GetForBackGround");
        }

        public static SqlConnection GetForBackGround(string terminalNumber)
        {
            return Get(terminalNumber, "ConnectionPool.GetForBackGround");
        }

        public static SqlConnection GetForBackGround(string terminalNumber, string caller)
        {
            return Get(terminalNumber, caller);
        }

        /// <summary>Closes the connection, which keeps its connection string: a caller that uses it again reopens it.</summary>
        public static void Close(SqlConnection conn)
        {
            if (conn != null)
            {
                conn.Close();
            }
        }

        public static bool IsConnect(string terminalNumber)
        {
            // Opening and closing once shows whether the server answers, and Close ignores the
            // null that a failed open returns.
            SqlConnection conn = Get(terminalNumber, "ConnectionPool.IsConnect");
            Close(conn);
            return conn != null;
        }

        private static string GetConnectionString(string terminalNumber)
        {
            if (string.IsNullOrEmpty(terminalNumber))
            {
                // For example, with DefaultTerminalNumber "2" registered, Get(null) uses terminal
                // 2's string; with DefaultTerminalNumber blank, LocalTerminalNumber is used
                // instead.
                terminalNumber = !string.IsNullOrEmpty(DefaultTerminalNumber) ? DefaultTerminalNumber : LocalTerminalNumber;
            }
            string connectionString;
            lock (connectionStrings)
            {
                if (!string.IsNullOrEmpty(terminalNumber) && connectionStrings.TryGetValue(terminalNumber, out connectionString))
                {
                    return connectionString;
                }
            }
            // A named terminal that isn't registered gives null, so Get logs and returns null
            // rather than using DatabaseHelper's database; only a terminal number that is still
            // blank after the fallbacks reaches DatabaseHelper.
            return string.IsNullOrEmpty(terminalNumber) ? DatabaseHelper.GetDatabaseConnectionString() : null;
        }
    }
}
