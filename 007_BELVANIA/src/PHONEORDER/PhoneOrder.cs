/*
 * Reads caller ID from a modem on a serial port and raises PhoneEvent with the number the database
 * returns for it. init opens the configured port, waits, and sends the caller-ID command. Bytes
 * then build up in one shared buffer under a lock, filled either by the port's DataReceived
 * handler or by IncomingCallEvent reading the port itself. The caller polls IncomingCallEvent and
 * CheckMissingCall: the first parses an NMBR line from the buffer and looks it up through a stored
 * procedure, and the second takes the oldest pending row from the PhoneOrder table. Both hand the
 * number to RaisePhoneEvent.
 */
using System;
using System.IO.Ports;
using System.Text;
using BELVANIA.Business;
using BELVANIA.Data;
using System.Text.RegularExpressions;

namespace BELVANIA.PHONEORDER
{
    public class PhoneOrder
    {
        public event EventHandler PhoneEvent;
        /// <summary>
        /// Replaced by a fresh 64-byte buffer on each read, so bytes not filled by a read stay as
        /// NULs, which IncomingCallEvent strips.
        /// </summary>
        private byte[] m_btServerReceive = new Byte[64];
        /// <summary>
        /// Text gathered across reads until a caller-ID line is found; it is shared between the
        /// port's event thread and the polling thread, so every access takes m_receiveLock.
        /// </summary>
        private StringBuilder m_strServerReceive = new StringBuilder();
        private readonly object m_receiveLock = new object();

        /// <summary>
        /// Port name from configuration, with a default when it is unset.
        /// </summary>
        private string m_strPort = AppConfiguration.GetValue("PhoneOrderSerialPort", "Com3");
        private SerialPort serialPortPhone = new SerialPort();
        /// <summary>
        /// The trailing carriage return ends the AT command for the modem.
        /// </summary>
        private string m_showPhoneCmd = AppConfiguration.GetValue("PhoneOrderModemAtCommand", "AT#CID=1") + "\r";
        /// <summary>
        /// Matches a line like 'NMBR = 12345' ending in a carriage return; the digit run may be
        /// empty.
        /// </summary>
        private Regex r = new Regex(@"NMBR\s=\s[0-9]*\r",RegexOptions.Compiled);

        public PhoneOrder()
        {
            // Hooked in the constructor, before init opens the port.
            serialPortPhone.DataReceived += new SerialDataReceivedEventHandler(serialPortPhone_DataReceived);
        }

        /// <summary>
        /// The calls are checked on the POS's status thread; the phone windows open on the thread that made
        /// this object (the POS's UI thread), as Mono's forms hang when a second thread opens one.
        /// </summary>
        private System.Threading.SynchronizationContext m_UIContext = System.Threading.SynchronizationContext.Current;
        private void RaisePhoneEvent(string PhoneNumber)
        {
            // Without a context the event runs on the calling thread. Post is asynchronous, so the
            // handler list is checked again when it runs, in case Dispose cleared it in between;
            // the number is passed as sender.
            if (m_UIContext == null) PhoneEvent(PhoneNumber, new EventArgs());
            else m_UIContext.Post(p => { if (PhoneEvent != null) PhoneEvent(p, new EventArgs()); }, PhoneNumber);
        }

        public void Dispose()
        {
            try
            {
                if (serialPortPhone.IsOpen)
                {
                    serialPortPhone.Close();
                }
                serialPortPhone.Dispose();
                // With no subscribers, both polling methods return at once from here on.
                PhoneEvent = null;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog("Modem Close Error:" + ex.Message, "FAX.Dispose");
            }
            finally
            {
            }
        }

        public Boolean init()
        {
            Boolean b = false;
            Utility.WriteLog("SerialPortPhone=" + m_strPort, "FAX.init");
            // Closing first lets init be called again to reopen the port under the configured
            // name.
            if (serialPortPhone.IsOpen) serialPortPhone.Close();
            serialPortPhone.PortName = m_strPort;
            try
            {
                Utility.WriteLog("Open.PhoneCmd." + m_showPhoneCmd, "FAX.init");
                serialPortPhone.Open();
                // Blocks the calling thread for five seconds after opening, before the command is
                // sent.
                System.Threading.Thread.Sleep(5000);
                serialPortPhone.Write(m_showPhoneCmd);
                Utility.WriteLog("End.Open.PhoneCmd." + m_strPort, "FAX.init");
                // True only when opening and writing both succeeded; failures are logged and give
                // false.
                b = true;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog("Modem port error:" + ex.Message, "FAX.Init");
            }
            finally
            {
                Utility.WriteLog("PhoneCmd=" + m_showPhoneCmd, "FAX.End");
            }
            return b;
        }

        private void serialPortPhone_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                m_btServerReceive = new Byte[64];
                // Read may fill fewer than 64 bytes, but GetString converts the whole buffer, so a
                // short read leaves trailing NULs in the text.
                serialPortPhone.Read(m_btServerReceive, 0, m_btServerReceive.Length);
                String sReceive = Encoding.ASCII.GetString(m_btServerReceive);
                lock (m_receiveLock) m_strServerReceive.Append(sReceive);
            }
            catch (Exception ex)
            {
                lock (m_receiveLock) Utility.WriteErrorLog("DataReceived:" + m_strServerReceive?.ToString() + "  error:" + ex.Message, "FAX.serialPortPhone_DataReceived");
            }
        }
        public void IncomingCallEvent()
        {
            // Without subscribers the port is not read and the buffer is left as it is.
            if (PhoneEvent == null) return;
            // Mono's SerialPort raises no DataReceived: what the modem sent is read here.
            if (serialPortPhone.IsOpen && serialPortPhone.BytesToRead > 0) serialPortPhone_DataReceived(serialPortPhone, null);
            string receiveValue;
            Match m;
            lock (m_receiveLock)
            {
                if (m_strServerReceive.Length == 0) return;
                // NULs and RING notices are removed from the stored text itself before matching.
                m_strServerReceive.Replace("\0", "");
                m_strServerReceive.Replace("\r\nRING\r\n", "");
                receiveValue = m_strServerReceive.ToString();
                m = r.Match(receiveValue);
                // Only a match clears the buffer; partial data waits for a later poll to complete
                // it.
                if (m.Success) m_strServerReceive.Clear();
            }
            {
                if (m.Success)
                {
                    // Example: 'NMBR = 12345\r' loses the tag and the equals sign, and Trim
                    // removes the spaces and the carriage return, leaving '12345'.
                    string phoneNumber = m.Value.Replace("NMBR", "").Replace("=", "").Replace("\\r", "").Trim();
                    Utility.WriteLog("Mobile=" + phoneNumber, "FAX.serialPortPhone_DataReceived");
                    try
                    {
                        SqlServer Db = new SqlServer(App.LocalTerminal.ConnectionString);
                        if (Db.IsConn())
                        {
                            Db.CmdText = "[dbo].[GetPhoneNumber]";
                            Db.Param("@PhoneNumber", phoneNumber, 50);
                            Db.Param("@Status", 0);
                            string PhoneNumber = Db.GetValue();
                            // The procedure's result, not the raw modem number, is passed on; a
                            // result of three characters or fewer counts as no match.
                            if (PhoneNumber.Length > 3 && PhoneEvent != null)
                            {
                                RaisePhoneEvent(PhoneNumber);

                                // After the event is raised, rows for the raw number are set to
                                // status 2.
                                Db.CmdText = "Update [dbo].[PhoneOrder] set [Status]=@Status Where [Phone]=@PhoneNumber";
                                Db.Param("@PhoneNumber", phoneNumber, 50);
                                Db.Param("@Status", 2);
                                Db.Execute();

                            }
                        }
                        Db.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message, "BELVANIA.PHONEORDER.serialPortPhone_DataReceived.CheckPhoneNumber");
                    }

                }
            }
        }

        public void CheckMissingCall()
        {
            if (PhoneEvent == null) return;
            // On unless configuration turns it off.
            if (AppConfiguration.GetValue("PhoneOrderMissingCallerEnabled", true))
            {
                try
                {
                    SqlServer Db = new SqlServer(App.LocalTerminal.ConnectionString);
                    if (Db.IsConn())
                    {
                        // One batch takes the oldest status-1 row by PhoneOrderID, sets every row
                        // with that phone to status 2 so this query skips them next time, and
                        // returns the phone; each call raises at most one event.
                        Db.CmdText = "Declare @Phone varchar(50); Select top 1 @Phone=[Phone] from [dbo].[PhoneOrder] where [Status]=1 order by PhoneOrderID;Update [dbo].[PhoneOrder] set [Status]=2 Where [Phone]=@Phone;select @phone ";
                        string PhoneNumber = Db.GetValue();
                        // Same length rule as for incoming calls: three characters or fewer means
                        // nothing is pending.
                        if (PhoneNumber.Length > 3)
                        {
                            RaisePhoneEvent(PhoneNumber);
                        }
                    }
                    Db.Dispose();
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "BELVANIA.PHONEORDER.CheckMissingCall");
                }
            }
        }
    }
}
