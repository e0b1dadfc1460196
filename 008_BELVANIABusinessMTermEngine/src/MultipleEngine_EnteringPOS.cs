/*
 * Start-up steps for a terminal joining the group. The local terminal is marked online, and every
 * terminal number is registered in MonkeyUsedTable's AllTerminalConnectionString. Remotes that
 * accept the online update are flagged online and connectable. Used tables are copied from the
 * remote source only when the local store has none. EnteringPOS derives from MultipleEngine, so it
 * works on its own terminal fields, which must be filled before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELVANIA.Business.MTermEngine
{
    public partial class MultipleEngine
    {
        public class EnteringPOS : MultipleEngine
        {

            /// <summary>
            /// Set Machine as online together and set the other terminals's flagOnline as ture if the connect succeed
            /// </summary>
            public void SetOnlineStatusToAllMachine()
            {
                // Without a local terminal nothing is announced or registered.
                if (LocalTerminal == null) return;

                //Set the  Local terminal
                LocalTerminal.FlagOnLine = true;

                if (!MonkeyUsedTable.AllTerminalConnectionString.Contains(LocalTerminal.TerminalNumber))
                    MonkeyUsedTable.AllTerminalConnectionString.Add(LocalTerminal.TerminalNumber);

                BELVANIA.Data.TerminalDAL.UpdateOnLine(LocalTerminal.TerminalNumber, true);

                //Merge usedtable from Remote data source network 
                compareUsedtable(LocalTerminal);
                

                foreach (Terminal remoteTerminal in RemoteTerminals)
                {
                    if (remoteTerminal == null) continue;

                    if (!MonkeyUsedTable.AllTerminalConnectionString.Contains(remoteTerminal.TerminalNumber))
                         MonkeyUsedTable.AllTerminalConnectionString.Add(remoteTerminal.TerminalNumber);

                    // Only a successful online update marks a remote as online and connectable; on
                    // failure its flags stay as they were.
                    if (BELVANIA.Data.TerminalDAL.UpdateOnLine(LocalTerminal.TerminalNumber, true, remoteTerminal.TerminalNumber))
                    { 
                        remoteTerminal.FlagOnLine = true;
                        remoteTerminal.Connectable = true;
                    }
                }
            }
           

            public void GetAllTerminalByRemoting()
            {
                // Replaces RemoteTerminals with the list fetched from the first online remote,
                // keeping only IOrder terminals not flagged local. The break right after refilling
                // is needed: the list being enumerated has been cleared and changed, and
                // continuing the foreach would throw.
                foreach (Terminal term in RemoteTerminals)
                {
                    if (term.FlagOnLine)
                    {
                        RemoteTerminals.Clear();
                        List<Terminal> terList = Terminal.GetAllByTerminalNumber(term);
                        foreach (Terminal t in terList)
                        {
                            if (t.Type == TerminalType.IOrder && !t.IsLocal )
                            {
                                RemoteTerminals.Add(t);
                            }
                        }
                        break;

                    }
                }
            }

            public void compareUsedtable(Terminal RemoteTerminal)
            {
                // Copies remote used tables only when the local store is empty, so existing local
                // records are not overwritten at start-up.
                if (!CheckLocalOrder())
                {
                    CopyStatus(LocalTerminal, RemoteTerminal);
                }
            }

            public void CopyStatus(Terminal Caller, Terminal Callee)
            {
                //Get Each Remote usedtable with TableID
                Dictionary<int, UsedTable> Alltable = MonkeyUsedTable.GetRemoting();

                //Save to the database
                foreach (UsedTable tab in Alltable.Values)
                { 
                    // Each remote record is assigned to Set before Save is called for it.
                    MonkeyUsedTable.Set= tab;
                    MonkeyUsedTable.Save();
                }
            }

            /// <summary>
            /// Whether there are any local usedtables
            /// </summary>
            /// <returns></returns>
            public bool CheckLocalOrder()
            {
                // true as soon as GetAll returns any used table.
                int count = MonkeyUsedTable.GetAll().Count;
                return count > 0;
            }
        }          
       
        }
        
}
