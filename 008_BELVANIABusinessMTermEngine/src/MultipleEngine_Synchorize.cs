/*
 * Background sync of this terminal's data with the console terminal. Start does nothing unless the
 * console is connectable. It pauses briefly, then marks each locally settled, unsynchronised sales
 * order as synchronised, computing customer points first when CustomerPointsEnabled is on.
 * SynchorizeCashDawer matches local and console cash-drawer records by opening time and copies
 * close times across. CalcCustomerLevel recalculates customer levels no more often than the
 * configured interval.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
namespace BELVANIA.Business.MTermEngine
{
    public partial class MultipleEngine
    {
        /// <summary>
        /// This app also be working as client to send some commands to server when peer is localterminal
        /// </summary>
        public class Synchorize
        {
            private Terminal LocalTerminal = null;
            private Terminal ConsoleTerminal = null;

            public Synchorize (Terminal Local, Terminal console)
            {
                LocalTerminal = Local;
                ConsoleTerminal = console;
            }

            public void Start()
            {
                // An early return leaves settled orders unsynchronised until a later call finds
                // the console connectable.
                if (ConsoleTerminal == null || !ConsoleTerminal.Connectable) return;

                Utility.WriteLog("Synchorize Data background process starts...", "SynchorizeData");
               
                try
                {
                    System.Threading.Thread.Sleep(100);

                    
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "SynchorizeCashDawer");  }

                try
                {

                    // Errors in each step are logged under their own source name and do not stop
                    // the end-of-process log.
                    SynchorizeSalesOrder();
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "SynchorizeSalesOrder"); }
                Utility.WriteLog("Synchorize Data background process ends.", "SynchorizeData");
            }

            private void SynchorizeSalesOrder()
            { 
                // The filter selects settled orders whose synchronised flag is still 0.
                List<SalesOrder> orders= new SalesOrder().GetOrder(" FlagOrderSettled=1 AND FlagSynchronized=0 ");
                foreach (SalesOrder order in orders)
                {
                    if (AppConfiguration.GetValue("CustomerPointsEnabled", false))
                    {
                        order.CalcCustomerPoints();
                    }

                    // Points are computed before the flag is set. An exception from either call
                    // ends the loop, and the remaining orders wait for the next run.
                    order.UpdateSynchronized(LocalTerminal.TerminalNumber, true);
                }               
            }

            private void SynchorizeWorkerTime()
            { 
            
            }

            /// <summary>
            /// Synchorize the OpenCloseOperation money
            /// </summary>
            private void SynchorizeCashDawer()
            {
                // Both lists hold only this terminal's records, with the number escaped through
                // the outer class's SqlText; the first comes from the console, the second from the
                // local database.
                List<OpenCloseOperation> vist_OCOes = OpenCloseOperation.GetAllByBack(string.Format("[TerminalNumber]='{0}'", SqlText(LocalTerminal.TerminalNumber)), ConsoleTerminal.TerminalNumber);
                List<OpenCloseOperation> local_OCOes = OpenCloseOperation.GetAllByBack(string.Format("[TerminalNumber]='{0}'", SqlText(LocalTerminal.TerminalNumber)), LocalTerminal.TerminalNumber);

                foreach (OpenCloseOperation item in local_OCOes)
                {
                    OpenCloseOperation match_oco = null;

                    foreach (OpenCloseOperation oco in vist_OCOes)
                    {
                        // Records are matched on identical OpenDateTime, and the first console
                        // record with that time is used.
                        if (oco.OpenDateTime == item.OpenDateTime)
                        {
                            match_oco = oco;
                            break;
                        }
                    }

                    if (match_oco == null)// null means:the console has not the data
                    {
                        item.OpenCloseOperationID = 0;//设为 0表示不确定，有REPO服务端计算，如果用当前本地值有可能会冲突
                        item.insert(ConsoleTerminal.TerminalNumber);
                    }
                    else//the console has the data, so sync the close time of the open record
                    {
                        // A record whose CloseDateTime equals its OpenDateTime counts as still
                        // open. If only the console's copy is closed, its close time is copied
                        // locally; if only the local copy is closed, the console's copy gets the
                        // local close time. When both are open or both closed, nothing changes.
                        if (item.OpenDateTime == item.CloseDateTime && match_oco.OpenDateTime != match_oco.CloseDateTime)
                        {
                            item.CloseDateTime = match_oco.CloseDateTime;
                            item.FlagOpening = false;
                            item.Update(LocalTerminal);
                        }
                        else if (item.OpenDateTime != item.CloseDateTime && match_oco.OpenDateTime == match_oco.CloseDateTime)
                        { 
                            match_oco.CloseDateTime = item.CloseDateTime;
                            match_oco.FlagOpening = false;
                            match_oco.Update(ConsoleTerminal);
                        }
                    }
                } 
            }

            /// <summary>
            /// Set at construction, so the first CalcCustomerLevel run waits a full interval.
            /// </summary>
            private DateTime startime = DateTime.Now;
            public void CalcCustomerLevel()
            {
                if (!AppConfiguration.GetValue("CustomerPointsEnabled", false))
                {
                    return;
                }

                // With the default interval of 30 minutes, a call 20 minutes after the last run
                // returns at once and a call 31 minutes after it runs.
                if ((DateTime.Now - startime).TotalMinutes < AppConfiguration.GetValue("CalcCustomerLevelInterval", 30)) return;

                startime = DateTime.Now;

                Utility.WriteLog("Start to calc customer level....", "CalcCustomerLevel");

                try
                {
                    new Customer().CalcCustomerLevel();
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "CalcCustomerLevel");
                }

                Utility.WriteLog("Calc customer level finished....", "CalcCustomerLevel");

                // Reset again after the run so the next interval counts from when this run
                // finished; exceptions are caught above, so this line is still reached.
                startime = DateTime.Now;
            }

        }
    }
}
