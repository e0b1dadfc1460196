/*
 * Decides whether this terminal may shut down, then takes it offline. CheckLocalOrder collects
 * table names from used-table records owned by this terminal that have orders, and ticket numbers
 * of this terminal's take-outs not yet checked out. It returns a localized refusal message, or an
 * empty string when exiting is allowed. SetOfflineStatusToAllMachine clears the local online flag
 * and reports offline to every connectable remote and to the local terminal; ClearUsedTable
 * empties the used-table store.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace BELVANIA.Business.MTermEngine
{
    public partial class MultipleEngine
    {
        public class ExitingPOS : MultipleEngine
        {
            /// <summary>
            /// Can this app exit 
            /// </summary>
            /// <returns></returns>
            public string CheckLocalOrder()
            {
                StringBuilder tables = new StringBuilder();
                try
                {
                    Dictionary<int, UsedTable> al = MonkeyUsedTable.GetAll();
                    //1.local open orders
                    if (al.Count > 0)
                    {
                        foreach (UsedTable tab in al.Values)
                        {
                            // Only records owned by this terminal with at least one order id block
                            // exit; records of other terminals are ignored.
                            if (tab.TerminalNumber == LocalTerminal.TerminalNumber)
                            {
                                if (tab.SalesOrderIDs.Count > 0)
                                {
                                    Table table = new Table().Get(tab.TableID);
                                    tables.Append(string.Format(" {0} ", table.Name));
                                }
                            }
                        }
                    }

                    //2.local open take outs
                    try
                    {
                        
                        // The take-out lookup has its own empty catch, so a failure there, such as
                        // GetTakeOutTerminal returning null, drops only the ticket part and the
                        // table list is still reported.
                        TakeOutBusiness _mytakeout = new TakeOutBusiness(GetTakeOutTerminal().TerminalNumber);
                        Dictionary<string, BELVANIA.Model.TakeOutModel> takeouts = _mytakeout.GetAllNonCheckOut();
                        if (takeouts.Count > 0)
                        {
                            StringBuilder takeout = new StringBuilder();

                            foreach (BELVANIA.Model.TakeOutModel tom in takeouts.Values)
                            {
                                if (tom.TerminalNumber == LocalTerminal.TerminalNumber)
                                {
                                    takeout.AppendFormat("{0} ",tom.TicketNumber) ;
                                }

                            }

                            if (takeout.Length > 0)
                            {
                                tables.Append(BELVANIA.Language.Get("TakeoutNumberName", "Ticket #:"));
                                tables.Append(  takeout.ToString()  );
                            }
                        }

                    }
                    catch
                    { 
                    
                    }
                    
                    // Each table name is padded with spaces and tickets come after a label, so any
                    // reported entry makes the length exceed 1.
                    if(tables.Length>1)
                    {
                        return string.Format(BELVANIA.Language.Get( "TableswithlocalopenordersExitingisnotpermitted", "Tables with local open orders:{0},Exiting is not permitted." ), tables.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the error is logged and the method returns the same empty
                    // string that means no open orders.
                    Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "CheckLocalOrder");
                }

                


                return string.Empty;
            }

            /// <summary>
            /// Set Machine as offline together and set the other terminals's flagOnline as false 
            /// </summary>
            public void SetOfflineStatusToAllMachine()
            {
                SetOfflineStatusToAllMachine(LocalTerminal, RemoteTerminals);
            }

            private void SetOfflineStatusToAllMachine(Terminal Caller, List<Terminal> Callees)
            {
                // Without a caller nothing is reported. Offline status goes to connectable remotes
                // only, then to the local terminal itself through UpdateStatus.
                if (Caller == null) return;

                Caller.FlagOnLine = false;

                foreach (Terminal callee in Callees)
                {
                    if ((callee == null) || (!callee.Connectable))
                        continue;

                    Terminal.UpdateStatus(Caller, false, callee);
                }

                Terminal.UpdateStatus(Caller, false, LocalTerminal);
            }

            public void ClearUsedTable()
            {
                MonkeyUsedTable.Clear();
            }
        }
    }
}
