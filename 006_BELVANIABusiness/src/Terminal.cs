/*
 * Represents a register terminal row (TerminalInfo) and links the local terminal table with other
 * terminals. Local reads and writes go through TerminalDAL, using condition strings with quotes
 * escaped. Writes to another terminal's database take a connection from ConnectionPool, keyed by
 * terminal number. Calls to other terminals through TerminalClient each run on a new thread, and
 * the caller waits at most _timeout milliseconds. That timeout is loaded once by the static
 * constructor and shared by all of these calls. On timeout the method returns the variable's
 * starting value (false or null) while the thread keeps running.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BELVANIA.Data;
using System.Net;
using System.Threading;
using BELVANIA.Common;
using System.Configuration;
using System.Data;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Business
{
    [Serializable]
    public class Terminal
    {
        /// <summary>
        /// msec
        /// </summary>
        private static int _timeout;
        private TerminalInfo terminal = null;
        /// <summary>
        /// Cache for TerminalID; 0 means not computed yet. If the computed ID is itself 0, it is
        /// recomputed on every read.
        /// </summary>
        private int _TerminalID = 0;
        /// <summary>
        /// 终端是否在线 
        /// </summary>
        private bool isConnectable = true;

        public Terminal()
        {
            terminal = new TerminalInfo();
        }

        private Terminal(TerminalInfo terminal)
        {
            // Used by the read methods to wrap each DAL row; the instance keeps a reference to the
            // given Info object.
            this.terminal = terminal;
            LoadStatus();
        }

        private TerminalInfo getInfoObject()
        {
            return terminal;
        }


        #region Terminal Properties

        public int TerminalID
        {
            get
            {
                // Builds the ID from the digits of TerminalNumber, with "0" in front so a number
                // with no digits gives 0. For example, "POS-012" becomes "0012", which is 12. A
                // null TerminalNumber throws, and too many digits make Convert.ToInt32 throw
                // OverflowException.
                if (_TerminalID == 0)
                {
                    string modelNumber = "0";
                    for (int i = 0; i < this.TerminalNumber.Length; i++)
                    {
                        if (Char.IsNumber(this.TerminalNumber, i))
                        {
                            modelNumber += Convert.ToString(this.TerminalNumber[i]);
                        }
                    }
                    _TerminalID = Convert.ToInt32(modelNumber);
                }

                return _TerminalID;
            }
        }

        public string TerminalNumber
        {
            get { return terminal.TerminalNumber; }
            set { terminal.TerminalNumber = value; }
        }
        public string TerminalName
        {
            get { return terminal.TerminalName; }
            set { terminal.TerminalName = value; }
            
        }
        public string IPAddress
        {
            get { return terminal.IPAddress; }
            set { terminal.IPAddress = value; }
        }

        public String IP
        {
            get
            {
                return terminal.IPAddress.Split('\\')[0];
            }
        }

        public string HostName
        {
            get { return terminal.HostName; }
            set { terminal.HostName = value; }
        }
        public int TerminalTypeID
        {
            get { return terminal.TerminalTypeID; }
            set { terminal.TerminalTypeID = value; }
        }

        public bool RegisterIsOpening
        {
            get { return terminal.FlagOpening; }
            set { terminal.FlagOpening = value; }
        }
        public string DBInstanceName
        {
            get { return terminal.DBInstanceName; }
            set { terminal.DBInstanceName = value; }
        }
        public string DBName
        {
            get { return terminal.DBName; }
            set { terminal.DBName = value; }
        }

        public string DBLoginName
        {
            get { return terminal.DBLoginName; }
            set { terminal.DBLoginName = value; }
        }

        public string DBLoginPwd
        {
            get { return terminal.DBLoginPwd; }
            set { terminal.DBLoginPwd = value; }
        }

        public bool FlagCashDrawer
        {
            get { return terminal.FlagCashDrawer; }
            set { terminal.FlagCashDrawer = value; }
        }


        public bool FlagOpening
        {
            set { terminal.FlagOpening = value; }
            get { return terminal.FlagOpening; }
        }

        public bool FlagOnLine
        {
            set { terminal.FlagOnLine = value; }
            get { return terminal.FlagOnLine; }
        }
        #endregion Terminal Properties

        public void LoadStatus()
        {
        }

        /// <summary>
        /// Runs once, before the first use of Terminal, so _timeout is set before any remote call
        /// waits on it.
        /// </summary>
        static Terminal()
        {
            setRemotingTimeout();
        }

        private static string escapeValue(string value)
        {
            // Doubles single quotes so a value can be embedded in a quoted condition; null stays
            // null and formats as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        public static List<Terminal> GetAllByTerminalNumber(Terminal terminal)
        {
            try
            {
                // Unlike get, a failure here is logged and rethrown as an ApplicationException
                // rather than giving back a partial list.
                List<TerminalInfo> all = TerminalDAL.GetTerminalInfos(null, terminal.TerminalNumber);
                List<Terminal> ret = new List<Terminal>();

                foreach (TerminalInfo item in all)
                {
                    ret.Add(new Terminal(item));
                }
                return ret;
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't obtain the terminal info.");
            }
        }

        /// <summary>
        /// get all terminals
        /// </summary>
        /// <param name="condition">query condition</param>
        /// <returns></returns>
        private static List<Terminal> get(string condition)
        {
            List<Terminal> ret = new List<Terminal>();
            try
            {
                List<TerminalInfo> all = TerminalDAL.GetTerminalInfos(condition);

                foreach (TerminalInfo item in all)
                {
                    ret.Add(new Terminal(item));
                }
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
            }
            return ret;
        }

        /// <summary>
        /// get one terminal by the condition
        /// </summary>
        /// <param name="condition">query condition</param>
        /// <returns></returns>
        public static Terminal GetOne(string condition)
        {
            try
            {
                // No matching row gives null rather than an exception.
                TerminalInfo terminalInfo = TerminalDAL.GetTerminalInfo(condition);
                if (terminalInfo != null)
                    return new Terminal(terminalInfo);
                else
                    return null;
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't obtain the terminal info.");
            }

        }
        private static void delete(string condition)
        {
            try
            {
                TerminalDAL.Delete(condition);
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't delete the terminal info.");
            }

        }
        private static void delete(string condition,SqlConnection connection)
        {
            try
            {
                TerminalDAL.Delete(condition, connection);
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't delete the terminal info.");
            }

        }

        public static List<Terminal> GetAll()
        {
            return get(null);
        }
        /// <summary>
        /// get one terminal 
        /// </summary>
        /// <param name="terminalNumber">terminal number</param>
        /// <returns></returns>
        public static Terminal Get(string terminalNumber)
        {
            return GetOne(string.Format("[TerminalNumber] = '{0}'", escapeValue(terminalNumber)));
        }

        /// <summary>
        /// get current terminal info
        /// </summary>
        /// <returns></returns>
        public static Terminal GetLocalTerminal()
        {
            List<Terminal> terminals = GetPOSTerminal();
            if (terminals == null || terminals.Count < 1) return null;
            
            List<string> ips = BELVANIA.Common.Utility.GetIPAddress();
            if (ips.Count < 1) return null;

            Terminal ret = terminals.Find(t => ips.Exists(ip => t.IPAddress.StartsWith(ip)));
            return ret;
        }

        /// <summary>
        /// get console terminal instance
        /// </summary>
        /// <returns></returns>
        public static Terminal GetConsoleTerminal()
        {
            // Takes the terminal whose TerminalTypeID is 1; GetPOSTerminal uses 0. Because this
            // goes through GetOne, DAL errors throw here, while GetPOSTerminal swallows them.
            return GetOne("[TerminalTypeID] = 1");
        }

        /// <summary>
        /// get all POS terminals
        /// </summary>
        /// <returns></returns>
        public static List<Terminal> GetPOSTerminal()
        {
            return get("[TerminalTypeID] = 0");
        }

        /// <summary>
        /// delete terminal
        /// </summary>
        public void Delete()
        {
            Terminal.delete(string.Format("[TerminalNumber] = '{0}'", escapeValue(terminal.TerminalNumber)));
        }
        public static void Delete(string terminalNumber)
        {
            Terminal.delete(string.Format("[TerminalNumber] = '{0}'", escapeValue(terminalNumber)));
        }

        public void DeleteRemote()
        {
            // Looks up the row locally first. If no row has this number, terminalInfo is null and
            // the next line throws NullReferenceException.
            TerminalInfo terminalInfo = TerminalDAL.GetTerminalInfo(string.Format("[TerminalNumber] = '{0}'", escapeValue(terminal.TerminalNumber)));
            SqlConnection sc = ConnectionPool.ConnectionPool.Get(terminalInfo.TerminalNumber, "Terminal.DeleteRemote");
            TerminalDAL.DeleteRemote (terminal.TerminalNumber,sc);
            ConnectionPool.ConnectionPool.Close(sc);
        }

        public static void DeleteAll(SqlConnection conn)
        {
            // Passes an empty condition to the connection-bound delete. Synchronize calls this on
            // the target connection before inserting the new rows.
            Terminal.delete(string.Empty,conn);
        }

        public void UpdateRemote()
        {
            try
            {
                // The remote row is written only when the count is exactly 1; for 0 or more than
                // 1, nothing is sent and no error is raised.
                int count = OpenCloseOperation.CountOpeningHistory(terminal.TerminalNumber);
                if (count == 1)//判断本机是否开班
                {
                    SqlConnection sc = ConnectionPool.ConnectionPool.Get(terminal.TerminalNumber, "terminal.UpdateRemote");
                    TerminalDAL.UpdateRemote(terminal, sc);
                    ConnectionPool.ConnectionPool.Close(sc);
                }
                
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't update the terminal info.");
            }

        }

        /// <summary>
        /// update terminal info 
        /// </summary>
        public void Update()
        {
            try
            {
                TerminalDAL.Update(terminal); 
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't update the terminal info.");
            }

        }

        public void Update(Terminal _terminal)
        {
            try
            {
                // The connection is keyed by the argument's terminal number, but the data written
                // is this instance's. The finally block returns the connection even when the write
                // fails.
                SqlConnection sc = ConnectionPool.ConnectionPool.Get(_terminal.TerminalNumber,"Terminal.Update");
                try
                {
                    TerminalDAL.UpdateRemote(terminal, sc);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(sc);
                }
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't update the Terminal info.");
            }
        }

        /// <summary>
        ///  insert current terminal info into database
        /// </summary>
        public void Insert()
        {
            try
            {
                // If the number is already stored, the insert is skipped without any signal, so
                // calling this twice leaves one row.
                if (!TerminalDAL.IsExist(string.Format("[TerminalNumber] = '{0}'", escapeValue(this.TerminalNumber))))
                    TerminalDAL.Insert(terminal);
            }
            catch (Exception e)
            {
                string message = e.Message;
                Utility.WriteErrorLog(message, "Terminal");
                throw new System.ApplicationException("Application error:Can't update the terminal info.");
            }
        }

        /// <summary>
        /// synchronize terminal to console
        /// </summary>
        /// <param name="Ter"></param>
        /// <param name="all"></param>
        public void Synchronize(Terminal Ter, List<Terminal> all)
        {
            // Clears the target terminal's table, then inserts every terminal in the list over the
            // same pooled connection. The order matters, because inserting before the clear would
            // lose the new rows or duplicate them. The connection is closed in finally even when
            // an insert throws.
            SqlConnection sc = ConnectionPool.ConnectionPool.Get(Ter.TerminalNumber, "Terminal.Synchronize");
            try
            {
                Terminal.DeleteAll(sc);
                foreach (Terminal item in all)
                {
                    BELVANIA.Data.TerminalDAL.Insert(item.terminal, sc);
                }
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(sc);
            }
        }

        /// <summary>
        /// Get remote terminal's used error table
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="TableID"></param>
        /// <returns></returns>
        public static UsedTable GetRemoteUsedTable(Terminal terminal, int TableID)
        {
            UsedTable uTable = null;
            // WCF invocation has to wrap in a thread for time-out-proof.
            Thread t = new Thread(()=> { 
                uTable = TerminalClient.GetRemoteUsedTable(terminal, TableID);
            });
            t.Start();
            // Whether or not Join finishes in time, uTable is returned as it stands: null if the
            // remote call has not yet assigned it.
            if (t.Join(Terminal._timeout))
                return uTable;
            else
                return uTable;
        }

        /// <summary>
        /// set the order isChecked(this is for transference) and save the isChecked(this is for checkout)
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="order"></param>
        public static void SaveChecekedSalesOrder(Terminal terminal, SalesOrder order)
        {
            // WCF invocation has to wrap in a thread for time-out-proof.
            order.setRemoteFlag();
            Thread t = new Thread(()=>
                {
                    TerminalClient.SaveChecekedSalesOrder(terminal, order);
                });
            t.Start();
            t.Join(Terminal._timeout);
        }

        /// <summary>
        /// Test whethe it's could ping
        /// </summary>
        /// <returns></returns>
        public static bool IsConnect(Terminal terminal)
        {
            bool result = false;
            // Asks the pool directly with the terminal number, with no thread or timeout wrapper,
            // unlike IsConnectable.
            result = ConnectionPool.ConnectionPool.IsConnect(terminal.TerminalNumber);
            return result;
        }

        /// <summary>
        /// test is terminal connectable by terminal WebService
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public static bool IsConnectable(Terminal terminal)
        {
            bool result = false;

            // WCF invocation has to wrap in a thread for time-out-proof.
            Thread t = new Thread(()=>{                 
                result = TerminalClient.IsConnectable(terminal);
            });
            t.Start();
            // On timeout, result is still false, so a slow terminal is reported as not
            // connectable.
            t.Join(_timeout);

            return result;
        }

        /// <summary>
        /// judge other terminals's online status
        /// </summary>
        /// <param name="LocalTerminal"></param>
        /// <param name="RemoteTerminals"></param>
        public static void SetOnlineStatusToAllMachine(Terminal LocalTerminal, List<Terminal> RemoteTerminals)
        {
            if (LocalTerminal == null) return;

            // The local flag is set on this object only; it is written to the table by the
            // UpdateStatus call at the end.
            LocalTerminal.FlagOnLine = true;

            foreach (Terminal RemoteTerminal in RemoteTerminals)           
            {
                if (RemoteTerminal == null) continue;
                bool result = false;

                // WCF invocation has to wrap in a thread for time-out-proof.
                Thread t = new Thread(()=>
                {
                    result = TerminalClient.SetTerminalOnLineStatus(LocalTerminal, RemoteTerminal);
                });
                t.Start();

                // FlagOnLine changes only when the call finishes within _timeout. A remote
                // terminal that times out keeps its previous flag, and null entries in the list
                // are skipped.
                if (t.Join(_timeout))
                {
                    RemoteTerminal.FlagOnLine = result;
                }
            }
            // Records the local terminal as online, passing it as both the terminal and the remote
            // argument.
            UpdateStatus(LocalTerminal, true, LocalTerminal);
        }

        /// <summary>
        /// update terminal on line status
        /// </summary>
        /// <param name="ter"></param>
        /// <param name="FlagOnLine"></param>
        /// <param name="Remote"></param>
        /// <returns></returns>
        public static bool UpdateStatus(Terminal ter, Boolean FlagOnLine, Terminal Remote)
        {
            bool ret;
            try
            {
                // Any exception, including a null ter or Remote, becomes false and is not logged.
                ret = TerminalDAL.UpdateOnLine(ter.TerminalNumber, FlagOnLine, Remote.TerminalNumber);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// set terminal's open status 
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="isOpening"></param>
        public static bool SetRemoteTerminalRegisterStatus(Terminal terminal, bool isOpening)
        {
            // WCF invocation has to wrap in a thread for time-out-proof.
            bool result = false;
            Thread threadPrint = new Thread(() =>
            {
                result = TerminalClient.SetRemoteTerminalRegisterStatus(terminal, isOpening);
            });
            threadPrint.Start();
            // Both branches return result, which is still false if the remote call has not
            // finished; a false return can mean failure or timeout.
            if (threadPrint.Join(_timeout))
                return result;
            else
                return result;
        }


        /// <summary>
        /// get terminal's current register open status
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public static bool GetRemoteTerminalRegisterStatus(Terminal terminal)
        {
            // WCF invocation has to wrap in a thread for time-out-proof.
            bool status = false;
            Thread threadPrint = new Thread(()=> { 
                status = TerminalClient.GetRemoteTerminalRegisterStatus(terminal);
            });
            threadPrint.Start();
            // As with the other remote calls, a timeout gives false, the same as a terminal whose
            // register is closed.
            if (threadPrint.Join(_timeout))
                return status;
            else
                return status;
        }

        private static void setRemotingTimeout()
        {
            System.Configuration.Configuration conf = ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            String timeoutSetting = String.Empty;
            // The timeout comes from the appSettings key "PrinterMappingSetting" and is parsed as
            // an integer number of milliseconds. For example, "2500" gives 2500. A missing key or
            // text such as "abc" fails TryParse, which sets _timeout to 0, so the next line
            // replaces it with 1000.
            if (conf.AppSettings.Settings["PrinterMappingSetting"] != null)
                timeoutSetting = conf.AppSettings.Settings["PrinterMappingSetting"].Value;
            if (!int.TryParse(timeoutSetting, out _timeout))
                _timeout = 1000;
        }

        /// <summary>
        /// Display this terminal's name and number
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}({1})", TerminalName, TerminalNumber);
        }

        /// <summary>
        /// Determine whether local host is same with this terminal.
        /// </summary>
        /// <returns>If the terminal is local, return true ,or return false</returns>
        public bool IsLocal
        {
            get
            {
                string ip = this.IPAddress;
                // The prefix is kept only when the backslash is past position 0; a value starting
                // with a backslash is compared whole.
                int slashIndex = ip.IndexOf('\\');
                if (slashIndex > 0)
                {
                    ip = ip.Substring(0, slashIndex);
                }

                // A match against the host name, ignoring case, counts as local even if no IP
                // matches.
                if (ip.Equals(BELVANIA.Common.Utility.GetHostName(), StringComparison.CurrentCultureIgnoreCase))
                    return true;

                List<string> ipCollection = BELVANIA.Common.Utility.GetIPAddress();

                return (ipCollection.IndexOf(ip) != -1 );
            }
        }

        public bool Connectable
        {
            set
            {
                isConnectable = value;
            }
            get
            {
                return isConnectable;
            }
        }

        public string RegisterStatus
        {
            get
            {
                // The key and the fallback text passed to Language.Get are the same string.
                if (this.RegisterIsOpening)
                    return BELVANIA.Language.Get("Opening", "Opening");
                else
                    return BELVANIA.Language.Get("Closed", "Closed");                    
            }
        }

        public TerminalType Type
        {
            get
            {
                // Plain cast: IDs outside the enum's defined members still convert without error.
                return (TerminalType)this.TerminalTypeID;
            }
        }


        public string DBDataSource
        {
            get
            {
                return terminal.DBDataSource;
            }
        }

        public string ConnectionString
        {
            get
            {
                return terminal.ConnectionString;
            }
            set
            {
                terminal.ConnectionString = value;
            }
        }

        public string GetConnString(string DataBase)
        {
            return terminal.GetConnString(DataBase);
        }

        /// <summary>
        /// if test connection successed, return true ,else return false;
        /// </summary>
        /// <returns></returns>
        public bool TestDBConnection()
        {
            try
            {
                // Opens once and disposes right away; any exception from building or opening the
                // connection gives false.
                SqlConnection conn = new SqlConnection(this.ConnectionString);
                conn.Open();
                conn.Dispose();
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        public string ConnectionStringForDTS
        {
            get { return terminal.ConnectionStringForDTS; }
        }

        public static bool Synchronize(Customer customer, Terminal terminal)
        {
            // Returns false at once for the local terminal, so only other terminals get the call.
            // A timeout also gives false.
            if (terminal.IsLocal == true) return false;
            bool result = false;
            Thread t = new Thread(()=>
             {
                 result = TerminalClient.Synchronize(customer, terminal);
             });
            t.Start();
            if (t.Join(_timeout)) return result;
            else return result;
        }


    }
}
