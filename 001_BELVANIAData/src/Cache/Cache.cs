/*
 * Keeps a process-wide dictionary of objects by key, beside public static settings fields. It
 * resolves files under the user's Documents folder and appends timestamped lines to one log file
 * per day. Get, Set, ContainsKey and both Clear methods take the dictionary's lock, so threads can
 * share entries. The log writers share a second lock, so lines from different threads are written
 * one at a time. Serialize and Desrialize turn [Serializable] objects into Base64 text and back
 * with BinaryFormatter, and jiami and jiemi pass straight through to DatabaseHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BELVANIA.Data;
using System.Runtime.Serialization.Formatters.Binary;

namespace BELVANIA
{
    /// <summary>
    /// Settings and objects kept in memory by key, the program's data and log folders
    /// (Documents\Velrebex and Documents\Velrebex\Log), and its log writing.
    /// </summary>
    public static partial class Cache
    {
        public enum LogSwitch { Sql = 1 }
        public enum LogBoard { Error = 1 }

        /// <summary>
        /// Values may be null, and Get gives null both for an absent key and for a key set to null,
        /// so ContainsKey is the way to tell them apart.
        /// </summary>
        private static readonly Dictionary<string, object> items = new Dictionary<string, object>();
        /// <summary>
        /// One lock covers both the daily logs and the error logs, so only one thread in this
        /// process appends at a time.
        /// </summary>
        private static readonly object logLock = new object();

        public static int ReadWriteConnectionTimeOut = 30;
        public static int PrintTimeOut = 30;
        public static int RefreshFloorplanInterval = 5;
        public static int MenuLanguageType = 1;
        public static int OrderTipsIndex;
        public static string OrderTipsStyle = "AfterTax";
        public static string OrderNote = string.Empty;
        public static string RelatedProductLogo = "  ";
        public static bool MaxQuantityEnabled;
        public static string[] SeatNumberShowChar = new string[0];
        public static Control CurrentButton;
        public static DataTable dtProducts;

        public static object Get(string key)
        {
            lock (items)
            {
                object value;
                return items.TryGetValue(key, out value) ? value : null;
            }
        }

        public static void Set(string key, object value)
        {
            lock (items)
            {
                items[key] = value;
            }
        }

        public static bool ContainsKey(string key)
        {
            lock (items)
            {
                return items.ContainsKey(key);
            }
        }

        public static void Clear(string key)
        {
            lock (items)
            {
                items.Remove(key);
            }
        }

        public static void Clear()
        {
            lock (items)
            {
                items.Clear();
            }
        }

        /// <summary>The seat letter shown after a table name for the n-th order on that table ("-A", "-B", ...).</summary>
        public static string GetSeatNumberShowChar(int multipleOrderNumber)
        {
            // Index 0 never gives a letter, and with the default empty array every call returns an
            // empty string; if SeatNumberShowChar were {"", "A", "B"}, 1 gives "-A", 2 gives "-B"
            // and 3 falls outside and gives "".
            if (multipleOrderNumber > 0 && multipleOrderNumber < SeatNumberShowChar.Length)
            {
                return "-" + SeatNumberShowChar[multipleOrderNumber];
            }
            return string.Empty;
        }

        /// <summary>An object of a [Serializable] class as Base64 text, as the terminals send it to each other.</summary>
        public static string Serialize(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static T Desrialize<T>(string value)
        {
            // FromBase64String throws FormatException on text that isn't Base64, and the cast
            // throws InvalidCastException when the stored object isn't a T.
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(value)))
            {
                return (T)new BinaryFormatter().Deserialize(ms);
            }
        }

        public static string jiami(string value)
        {
            return DatabaseHelper.jiami(value);
        }

        public static string jiemi(string value)
        {
            return DatabaseHelper.jiemi(value);
        }

        /// <summary>A file in the program's data folder, Documents\Velrebex; the folder is made when missing.</summary>
        public static string GetDataDir(string fileName)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Velrebex");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, fileName);
        }

        /// <summary>A file in the log folder, Documents\Velrebex\Log.</summary>
        public static string GetLogDir(string fileName)
        {
            // GetDataDir makes the Velrebex folder first, so the Log folder's parent always exists
            // by the time CreateDirectory runs here.
            string dir = GetDataDir("Log");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, fileName);
        }

        public static void WriteLog(Enum level, string message, string source)
        {
            // Any enum is logged by its number: LogSwitch.Sql, LogBoard.Error and LogLevel.ERROR
            // all write level [1].
            WriteLog(Convert.ToInt32(level), message, source);
        }

        public static void WriteLog(int level, string message, string source)
        {
            // A new file starts with each calendar day of the local clock, named yyyy-MM-dd.log;
            // each line holds the time, the level in brackets, then source before message.
            Append(GetLogDir(DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2} {3}", DateTime.Now, level, source, message));
        }

        public static void RecordError(string message)
        {
            // Errors go to a separate daily file, Error_ followed by the day, and their lines
            // carry no level or source.
            Append(GetLogDir("Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message));
        }

        private static void Append(string path, string line)
        {
            // Only IOException is swallowed, so a locked or full file loses the line with no
            // notice, while other failures such as UnauthorizedAccessException reach the caller.
            try
            {
                lock (logLock)
                {
                    File.AppendAllText(path, line + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// Several names share one value, so LogType.Error and LogType.EORROR are the same value;
    /// passed to WriteLog(Enum) they write [1], SQL writes [2] and Exception [3].
    /// </summary>
    public enum LogType { Error = 1, EORROR = 1, SQL = 2, Exception = 3 }
    public enum LogLevel { Error = 1, ERROR = 1 }
    public enum ExceptionLevel { Error = 1 }
    public enum EnumLogType { Error = 1 }
    public enum BELVANIALogLevel { ERROR = 1 }
}
