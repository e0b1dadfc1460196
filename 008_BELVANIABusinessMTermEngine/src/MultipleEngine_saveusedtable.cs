/*
 * Applies one used-table change to one target terminal. MultipleEngine creates a saveusedtable per
 * target with the shared MonkeyUsedTable, the local and console terminals, the target and the
 * UsedTable, then calls Save, Move, Delete or Change, often on a worker thread. The target is
 * named RemoteTerminal even when it is LocalTerminal. Each instance keeps its own UsedTable.Monkey
 * loaded with the shared terminal list and the UsedTable, so helpers on different threads do not
 * share a Monkey. Store calls that return false are written to a daily used-table log rather than
 * thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace BELVANIA.Business.MTermEngine
{
    public partial class MultipleEngine
    {
        private class saveusedtable
        {
            //the terminals and the usedtable which to be passed
            private Terminal _LocalTerminal = null;
            private Terminal _ConsoleTerminal = null;
            private Terminal _RemoteTerminal = null;
            private UsedTable _UsedTable = null;

            //the object which wants to passing
            private UsedTable.Monkey _MonkeyUsedTable = new UsedTable.Monkey();

            public saveusedtable(UsedTable.Monkey MonkeyUsedTable, 
                Terminal LocalTerminal, Terminal ConsoleTerminal, Terminal RemoteTerminal, UsedTable usedtable)
            {
                _LocalTerminal = LocalTerminal;
                _ConsoleTerminal = ConsoleTerminal;
                _RemoteTerminal = RemoteTerminal;
                _UsedTable = usedtable;

                // The shared terminal list is copied into this helper's own Monkey before the
                // target and local numbers are added to the shared list, so those additions reach
                // helpers created afterwards, not this helper's copy.
                _MonkeyUsedTable.AllTerminalConnectionString.AddRange(MonkeyUsedTable.AllTerminalConnectionString);

                // Set receives the caller's UsedTable object itself, so status changes made by
                // Save are seen by the caller and by every other helper holding it.
                _MonkeyUsedTable.Set = _UsedTable;

                if (!MonkeyUsedTable.AllTerminalConnectionString.Contains(_RemoteTerminal.TerminalNumber))
                {
                    MonkeyUsedTable.AllTerminalConnectionString.Add(_RemoteTerminal.TerminalNumber);
                }

                if (!MonkeyUsedTable.AllTerminalConnectionString.Contains(_LocalTerminal.TerminalNumber))
                {
                    MonkeyUsedTable.AllTerminalConnectionString.Add(_LocalTerminal.TerminalNumber);                
                }
            }

            /// <summary>
            /// The delegate to handle 2 usedtable OnShow
            /// </summary>
            /// <param name="OrderOne"></param>
            /// <param name="OrderTwo"></param>
            public delegate void TwoOrderInTable(UsedTable OrderOne, UsedTable OrderTwo);

            public event TwoOrderInTable OnShow;

            public void SetShow(UsedTable OrderOne, UsedTable OrderTwo)
            {
                if (OnShow != null)
                {
                    OnShow(OrderOne, OrderTwo);
                }
            }

            public void Save()
            {
                // Inserts when the target has no record for the table, otherwise updates the
                // existing one.
                UsedTable remoteUsedTable = _MonkeyUsedTable.Get(_RemoteTerminal, _UsedTable.TableID);

                if (remoteUsedTable == null)
                {
                    if (!_MonkeyUsedTable.AddNew(_RemoteTerminal))
                    {
                        WriteLog(string.Format(" Failed to Insert UsedTable {0}  from {1} to {2} for SalesOrderid {3} .", 
                            _UsedTable.TableID, _LocalTerminal.TerminalNumber, _RemoteTerminal.TerminalNumber, _UsedTable.IDS), "Insert.UsedTable");
                    }
                }
                else
                {
                    // A table with more than one order is stored as HasBeenPlaced instead of
                    // CheckedPrinted; for example, two order ids with CheckedPrinted are written
                    // as HasBeenPlaced. The change is made on the shared UsedTable object, so
                    // helpers that run later for other terminals see it too.
                    if (_UsedTable.SalesOrderIDs.Count > 1 && _UsedTable.TableStausID == (int)TableStaus.CheckedPrinted)
                    {
                        _UsedTable.TableStausID = (int)TableStaus.HasBeenPlaced;
                    }
                    if (!_MonkeyUsedTable.Update(_RemoteTerminal))
                    {
                        WriteLog(string.Format(" Failed to Update UsedTable {0}  from {1} to {2} for SalesOrderid {3} .",
                            _UsedTable.TableID, _LocalTerminal.TerminalNumber, _RemoteTerminal.TerminalNumber, _UsedTable.IDS), "Update.UsedTable");
                    }
                }
            }

            public void Move()
            {
                // Move never inserts: an Empty table is deleted on the target, and any other
                // status updates the existing record.
                if (_UsedTable.TableStatus == TableStaus.Empty)
                {
                    if (!_MonkeyUsedTable.Delete(_RemoteTerminal))
                    {
                        WriteLog(string.Format(" Failed to delete UsedTable <{0}-{1}> on {2} for SalesOrderid {3} .",
                            _UsedTable.TableID, _UsedTable.TableStatus, _RemoteTerminal.TerminalNumber, _UsedTable.IDS), "Delete.UsedTable");
                    }
                }
                else
                {
                    if (!_MonkeyUsedTable.Update(_RemoteTerminal))
                    {
                        WriteLog(string.Format(" Failed to Update UsedTable {0}  from {1} to {2} for SalesOrderid {3} .",
                            _UsedTable.TableID, _LocalTerminal.TerminalNumber, _RemoteTerminal.TerminalNumber, _UsedTable.IDS), "Move.Update.UsedTable");
                    }
                }
            }

            public void Delete()
            {
                // Checks first that the target has a record; a missing one is only logged as
                // empty, and no delete is attempted.
                UsedTable remoteUsedTable = _MonkeyUsedTable.Get(_RemoteTerminal, _UsedTable.TableID);

                if (remoteUsedTable == null)
                {
                    WriteLog(string.Format("The table {0} on {1} is empty.", _UsedTable.TableID, _RemoteTerminal.TerminalNumber), "UsedTable.Delete.Check");
                    return;
                }

                if (!_MonkeyUsedTable.Delete(_RemoteTerminal))
                {
                    WriteLog(string.Format(" Failed to delete UsedTable <{0}-{1}> on {2} for SalesOrderid {3} .",
                        _UsedTable.TableID, _UsedTable.TableStatus, _RemoteTerminal.TerminalNumber, _UsedTable.IDS), "Delete.UsedTable");
                }
            }

            public void Change()
            {
                // The result of ChangeTable is not acted on, so a failed change leaves no log
                // entry.
                if (_MonkeyUsedTable.ChangeTable(_RemoteTerminal, _UsedTable))
                { 
                }
            }

            /// <summary>
            /// Write the log to the daily usedtable log file in the personal folder
            /// </summary>
            /// <param name="message"></param>
            /// <param name="source"></param>
            public void WriteLog(string message, string source)
            {
                // Appends to a daily file named IM_yyyy-MM-dd_Usedtable.log in the Velrebex folder
                // under Personal. Errors are swallowed so logging never stops a sync.
                try
                {
                    string PathUrl = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Velrebex\\";
                    if (!Directory.Exists(PathUrl))
                    {
                        Directory.CreateDirectory(PathUrl);
                    }
                    PathUrl = PathUrl + "\\IM_" + DateTime.Now.Date.ToString("yyyy-MM-dd") + "_Usedtable.log";
                    string strLogText = string.Format("IM Source:{0} Message:{1} ", source, message);
                    // File.AppendText creates the file when it does not exist and appends
                    // otherwise; the writer is closed after one timestamped line.
                    StreamWriter sw = File.AppendText(PathUrl);
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ":" + strLogText);
                    sw.Close();
                }
                catch { }
            }

        }
    }
}
