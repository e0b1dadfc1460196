/*
 * Keeps the "used table" records of several point-of-sale terminals in step. The engine holds the
 * local, console and remote Terminal objects. It sends each used-table save, delete, move or table
 * change to every connectable remote terminal through a saveusedtable helper on a short timed
 * thread, then applies the change to the local store. CheckUsedTable compares one remote terminal
 * per call against the local MonkeyUsedTable; it uses IsGoodOrder to drop records whose orders are
 * settled or deleted and to decide which copy wins. MergeOrder folds one sales order into another:
 * it renumbers seats on split bills, copies settlements, deletes the source order and clears its
 * table. LocalTerminal, ConsoleTerminal and RemoteTerminals are read without null checks in most
 * methods, so they must be assigned before use.
 */
using System;
using System.Data;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BELVANIA.Data;
using BELVANIA.Business.MTermEngine.Dal;

namespace BELVANIA.Business.MTermEngine
{
    public partial class MultipleEngine
    {
        //the milliseconds of waiting 
        private int _timeout = 3000;

        /// <summary>
        /// local terminal for passing tranfer
        /// </summary>
        public  Terminal LocalTerminal = null;

        /// <summary>
        /// remote terminals for passing tranfer
        /// </summary>
        public  List<Terminal> RemoteTerminals = new List<Terminal>();

        /// <summary>
        /// Signature for the conflict notification: two UsedTable records for the same table,
        /// passed through OnShow so a subscriber can choose between them.
        /// </summary>
        public delegate void TwoOrderInTable(UsedTable OrderOne, UsedTable OrderTwo);
        /// <summary>
        /// Raised by CheckUsedTable when a table holds one open order on each of two different
        /// terminals. It is also raised again for any OnShow that comes from the saveusedtable
        /// helpers wired up in SaveUsedTable and SaveUsedTableToLocal.
        /// </summary>
        public event TwoOrderInTable OnShow;//添加一个事件
        /// <summary>
        /// Does nothing when no handler is attached, so callers can raise it without checking for
        /// subscribers.
        /// </summary>
        public void SetShow(UsedTable OrderOne, UsedTable OrderTwo)//引发事件等操作方法
        {
            if (OnShow != null)
            {
                OnShow(OrderOne, OrderTwo);//激发事件
            }
        }

        /// <summary>
        /// Console Terminal for passing tranfer
        /// </summary>
        public  Terminal ConsoleTerminal = null;

        /// <summary>
        /// The original Local Terminal on usedtable theirtable
        /// </summary>
        public Dictionary<int ,UsedTable> CurrentUsedTables = null;

        /// <summary>
        /// The flag is that stop the background process 
        /// </summary>
        public bool StopBackgroundProcess = false;

        /// <summary>
        /// The UDPClient to send the broadcast
        /// </summary>
        public BELVANIA.Business.UDP.UDPClient UDP = new BELVANIA.Business.UDP.UDPClient();

        /// <summary>
        /// Shared used-table store. CheckUsedTable reads local and remote records through it. Its
        /// AllTerminalConnectionString list is copied into every saveusedtable helper and grows
        /// with the local and target terminal numbers as helpers are created.
        /// </summary>
        public UsedTable.Monkey MonkeyUsedTable = new UsedTable.Monkey();

        private TableLog Log = new TableLog();

        /// <summary>
        /// Round-robin cursor into RemoteTerminals for CheckUsedTable. It holds the index after the
        /// last terminal compared and wraps to 0 at the end of the list, so successive calls
        /// compare against different remotes in turn.
        /// </summary>
        private int LastRemoteTerminalIndex = 0;

        /// <summary>
        /// Every field is set by its own initializer; the terminals and lists must be assigned by
        /// the caller after construction.
        /// </summary>
        public MultipleEngine()
        { 
        }

        /// <summary>
        /// Start the local UDP Server 
        /// </summary>
        public void StartUDPServer()
        {
            // The UDP client gets a reference to this engine, so it works on the same terminal
            // lists and MonkeyUsedTable as the rest of the class.
            UDP.Start(this);
        }

        /// <summary>
        /// Attached to each saveusedtable helper's OnShow so notifications from the helpers come
        /// out of this engine's own OnShow event.
        /// </summary>
        public void Saveusedtable_OnShow(UsedTable OrderOne, UsedTable OrderTwo)
        {
            SetShow(OrderOne, OrderTwo);
        }

        /// <summary>
        /// Get the Terminal which is connected 
        /// </summary>
        /// <returns></returns>
        public Terminal GetTerminalByNumber(string Number)
        {
            // Checks the local, then the console, then the remote terminals, and overwrites the
            // result on every connectable match. When numbers coincide, a remote therefore wins
            // over the console and the console over the local terminal. Disconnected terminals are
            // ignored even when their number matches, only the first connectable remote match is
            // taken, and null means no connectable terminal has that number.
            Terminal terminalConnectiable = null;
            //Local Terminal
            if (LocalTerminal.TerminalNumber == Number)
            {
                if (LocalTerminal.Connectable)
                    terminalConnectiable = LocalTerminal;
            }
            //Console Terminal
            if (ConsoleTerminal.TerminalNumber == Number)
            {
                if (ConsoleTerminal.Connectable)
                    terminalConnectiable = ConsoleTerminal;
            }
            //Remote Terminal
            foreach (Terminal terminal in RemoteTerminals)
            {
                if (terminal.TerminalNumber == Number)
                {
                    if (terminal.Connectable)
                    {
                        terminalConnectiable = terminal;
                        break;
                    }
                }
            }

            return terminalConnectiable;
        }

        /// <summary>
        /// Remove the usedtable on the table from the local monkey obj and sign the flagclean=true
        /// </summary>
        /// <param name="TableCode"></param>
        public void CleanTable(string TableCode)
        { 
        }

        /// <summary>
        /// Check UsedTables synchornization
        /// </summary>
        /// <param name="Tables"></param>
        public void CheckUsedTable(List<Table> Tables)
        {
            // Without tables or remote terminals there is nothing to compare; each case is logged
            // and the method returns before the round-robin cursor is touched.
            if ((Tables == null) || (Tables.Count < 1))
            {
                Utility.WriteLog("Not Found any table...", "CheckUsedTable");
                return;
            }

            if ((RemoteTerminals == null) || (RemoteTerminals.Count < 1))
            {
                Utility.WriteLog("Not Found any RemoteTerminal...", "CheckUsedTable");
                return;
            }

            // Round-robin pick of the next remote that is of type IOrder and connectable, starting
            // at LastRemoteTerminalIndex. Example with three remotes and the cursor at 1: index 1
            // is offline, so MaxIndex becomes 2. Index 2 matches, so the cursor becomes 3, equals
            // the count and wraps to 0, and the next call starts at the first terminal.
            Terminal LeastRemoteTerminal = null;
            try
            {
                int MaxIndex = LastRemoteTerminalIndex;
                int TerminalCount = RemoteTerminals.Count;
                // i counts probes. MaxIndex wraps to 0 only while fewer probes than terminals have
                // been made, so a search that finds nothing stops after at most 2n-1 probes for n
                // terminals and leaves the cursor unchanged. Example: n=3, start 1, nothing
                // eligible: it probes 1, 2, wraps, then 0, 1, 2, and ends.
                int i = 0;
                while (MaxIndex < TerminalCount)
                {
                    i++;
                    Terminal remoteterminal = RemoteTerminals[MaxIndex];
                    if (remoteterminal.Type == TerminalType.IOrder && remoteterminal.Connectable)
                    {
                        LeastRemoteTerminal = remoteterminal;
                        LastRemoteTerminalIndex = MaxIndex + 1;
                        if (LastRemoteTerminalIndex == TerminalCount)
                        {
                            LastRemoteTerminalIndex = 0;
                        }

                        break;
                    }
                    else
                    {
                        MaxIndex++;
                        if ((MaxIndex == TerminalCount) && (i < TerminalCount))
                        {
                            MaxIndex = 0;
                        }
                    }
                }
                // No eligible IOrder terminal: the early return skips the end-of-process log
                // below.
                if (LeastRemoteTerminal == null)
                    return;

                Utility.WriteLog("->compare usedTable between local & " + LeastRemoteTerminal.TerminalNumber + ".", "CheckUsedTable");

                //compare each local & remote .... 
                CheckUsedTable(Tables, LeastRemoteTerminal);

               
            }
            catch { }

            // Reached after a comparison or after an exception that the empty catch swallowed.
            Utility.WriteLog("Sync UsedTable background process ends.", "CheckUsedTable");
        }

        /// <summary>
        /// Check UsedTables synchornization
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="RemoteTerminal"></param>
        public void CheckUsedTable(List<Table> Tables, Terminal RemoteTerminal)
        {
            // Any exception, from a remote read or from a save, ends the whole pass in the empty
            // catch, so tables after the failing one are not compared in this call.
            try
            {
                if ((Tables == null) || (Tables.Count < 1))
                {
                    return;
                }

                if (RemoteTerminal == null)
                {
                    return;
                }

                foreach (Table table in Tables)
                {
                    // Reads this table's record from the remote terminal's store, and the next
                    // line reads the local one; null on either side means that side has no used
                    // table for the table.
                    UsedTable RemoteUsedTable = MonkeyUsedTable.Get(RemoteTerminal, table.Id);

                    UsedTable LocalUsedTable = MonkeyUsedTable.Get(table.Id);

                    // Neither side has the table in use, so there is nothing to reconcile.
                    if ((LocalUsedTable == null) && (RemoteUsedTable == null))
                    { 
                        //pass
                    }
                    else
                    {

                        if (LocalUsedTable != null)
	                    {
                            // A Locked record on either side is left alone: no comparison and no
                            // save happen for that table in this pass.
                            if (LocalUsedTable.TableStatus == TableStaus.Locked)
                            { 
                                continue;
                            }
	                    }
                       

                        if (RemoteUsedTable != null)
                        {
                            if (RemoteUsedTable.TableStatus == TableStaus.Locked)
                            {
                                continue;
                            }
                        }
                       
                        // -100 marks "not yet checked". IsGoodOrder replaces it with 1 when it
                        // deleted the record because all its orders were settled or deleted, 0
                        // when the orders are still open, or -1 on error. The branches below act
                        // only on 1 or 0, so an unchecked or failed check counts as neither.
                        int LocalOrderValid = -100, RemoteOrderValid = -100;
                        //Local UsedTable is Empty  >> RemoteUsedTable is valid
                        if ((RemoteUsedTable != null) && (LocalUsedTable == null))
                        {
                            // Remote-only record. If its IDS string is longer than 7 characters
                            // the orders are verified first; a result of 1 means IsGoodOrder
                            // already deleted the record, so nothing is copied. Otherwise the
                            // remote record is saved through SaveByBack, including when IDS is 7
                            // characters or shorter and no check is made.
                            if (RemoteUsedTable.IDS.Length > 7)
                            {
                                RemoteOrderValid = IsGoodOrder(RemoteUsedTable, table.Id);
                                if (RemoteOrderValid == 1)
                                    continue;
                            }
                            RemoteUsedTable.SaveByBack();
                        }
                        //Remote is Empty
                        else if ((RemoteUsedTable == null) && (LocalUsedTable != null))
                        {
                            // Local-only record: it is only verified, so IsGoodOrder can delete it
                            // when its orders are settled or deleted. An open local record stays
                            // and nothing is pushed to the remote from here.
                            if (LocalUsedTable.SalesOrderID.Length > 7)
                            {
                                LocalOrderValid = IsGoodOrder(LocalUsedTable, table.Id);
                            }
                        }

                        else if ((LocalUsedTable.CheckOrderID(RemoteUsedTable.SalesOrderIDs)) && (LocalUsedTable.TableStausID == RemoteUsedTable.TableStausID))
                        { ;}//equal need not save


                        else if (LocalUsedTable.TerminalNumber != LocalTerminal.TerminalNumber)
                        { ; }

                        else
                        {
                            // Reached only when both records exist, the local record belongs to
                            // LocalTerminal, and either CheckOrderID rejects the remote ids or the
                            // statuses differ. Records owned by other terminals were skipped just
                            // above. Each side is verified here if its order id is longer than 7
                            // characters and has not been checked yet.
                            if (LocalUsedTable != null && LocalUsedTable.SalesOrderID.Length > 7 && LocalOrderValid == -100)
                            { 
                                LocalOrderValid = IsGoodOrder(LocalUsedTable, table.Id);
                            }

                            if (RemoteUsedTable != null && RemoteUsedTable.SalesOrderID.Length > 7 && RemoteOrderValid == -100)
                            {
                                RemoteOrderValid = IsGoodOrder(RemoteUsedTable, table.Id);
                            }

						    //The internal orderid can be same
						    if ((LocalUsedTable.TerminalNumber == RemoteUsedTable.TerminalNumber))
						    {
							    // Same owning terminal, and the remote's CheckOrderID rejects the
							    // local ids. The record is saved only when the remote order id is
							    // longer than 7 characters and verified open (0). The local ids
							    // are merged in first, but only if the local orders were verified
							    // open too.
							    if (!RemoteUsedTable.CheckOrderID(LocalUsedTable.SalesOrderIDs))
							    {
								    if (RemoteUsedTable.SalesOrderID.Length > 7)
								    {
									    if (RemoteOrderValid == 0)
									    {
										    if (LocalUsedTable.SalesOrderID.Length > 7)
										    {
											    if (LocalOrderValid == 0)
											    {
												    // Union without duplicates: each local id missing
												    // from the remote list is appended; for example,
												    // remote {A} and local {A, B} give {A, B}.
												    foreach (string tmpvalue in LocalUsedTable.SalesOrderIDs)
												    {
													    if (!RemoteUsedTable.SalesOrderIDs.Contains(tmpvalue))
														    RemoteUsedTable.SalesOrderIDs.Add(tmpvalue);
												    }
											    }
										    }
										    RemoteUsedTable.SaveByBack();
									    }
								    }
							    }
							    else
							    {
                                    // The remote accepts the local ids. The remote record replaces
                                    // the local one only when the local status is Ordering or
                                    // DirtyTable and the remote status is HasBeenPlaced, TakeAway
                                    // or CheckedPrinted; any other pair keeps the local record.
                                    if ((LocalUsedTable.TableStatus == TableStaus.Ordering) || (LocalUsedTable.TableStatus == TableStaus.DirtyTable))
                                    {
                                        if ((RemoteUsedTable.TableStatus == TableStaus.HasBeenPlaced) || (RemoteUsedTable.TableStatus == TableStaus.TakeAway) || (RemoteUsedTable.TableStatus == TableStaus.CheckedPrinted))
                                        {
                                            RemoteUsedTable.SaveByBack();
                                        }
                                    }
							    }
						    }
						    else
						    {
                                //single order logic
                                if ((RemoteUsedTable.SalesOrderIDs.Count == 1) && (LocalUsedTable.SalesOrderIDs.Count == 1))
                                {
                                    // Different owning terminals with exactly one order on each
                                    // side, and the remote order verified open. If the local order
                                    // is also open, both records go to OnShow as (remote, local)
                                    // and neither is saved. If the local check gave anything other
                                    // than 0, or the local id is 7 characters or shorter, the
                                    // remote record is saved. Tables with more than one order on
                                    // either side are left untouched here.
                                    if (RemoteUsedTable.SalesOrderID.Length > 7)
                                    {
                                        if (RemoteOrderValid == 0)
                                        {
                                            if (LocalUsedTable.SalesOrderID.Length > 7)
                                            {
                                                if (LocalOrderValid == 0)
                                                {
                                                    this.SetShow(RemoteUsedTable, LocalUsedTable);//事件
                                                }
                                                else
                                                {
                                                    RemoteUsedTable.SaveByBack();   
                                                }
                                            }
                                            else
                                            {
                                                RemoteUsedTable.SaveByBack();
                                            }
                                        }
                                    }
                                }
						    }
                        }
                    }
                }
            }
            catch { }
        }       

        /// <summary>
        /// Finds the terminal that owns the record: the local terminal when the numbers match,
        /// otherwise the first connectable remote with that number, otherwise null. With a null
        /// owner, the three-argument overload skips the owner check and relies on the console.
        /// Returns -1 if this lookup throws.
        /// </summary>
        private int IsGoodOrder(UsedTable usedTable, int TableID)
        {
            try
            {
                if (LocalTerminal.TerminalNumber == usedTable.TerminalNumber)
                {
                    return IsGoodOrder(usedTable, TableID, LocalTerminal);
                }

                Terminal orderTerminal = null;
                foreach (Terminal terminal in RemoteTerminals)
                {
                    if (terminal.TerminalNumber == usedTable.TerminalNumber)
                    {
                        if (terminal.Connectable)
                        {
                            orderTerminal = terminal;
                            break;
                        }
                    }
                }

                return IsGoodOrder(usedTable, TableID, orderTerminal);
            }
            catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "IsGoodOrder.Get.Terminal"); }
            return -1;
        }

        /// <summary>
        /// Returns 1 after deleting the used table through DeleteByBack when one of three tests
        /// passes, tried in this order: every order is settled on the owner terminal; every order
        /// is settled on the console (each is checked out there first); every order is reported
        /// deleted. Returns 0 when none passes and -1 on an exception. Terminal numbers are passed
        /// as the connection argument of the data calls.
        /// </summary>
        private int IsGoodOrder(UsedTable usedTable, int TableID, Terminal OrderTerminal)
        {
            try
            {
                //Check each order
                string LocalConnString = (OrderTerminal != null && OrderTerminal.Connectable) ? OrderTerminal.TerminalNumber : string.Empty;

                // Skipped when the owner is null or not connectable, because LocalConnString is
                // then empty.
                if (!string.IsNullOrEmpty(LocalConnString))
                {
                    bool IsThereAny = false;

                    // All-or-nothing test: a missing or unsettled order stops the loop with false,
                    // so one open order keeps the table. An empty SalesOrderIDs list also leaves
                    // the flag false, so a record with no orders is never cleared by this test.
                    foreach (string OrderID in usedTable.SalesOrderIDs)
                    {
                        SalesOrder localsalesOrder = new SalesOrder().GetSalesOrderAndDetailsByIDByBack(LocalConnString, OrderID);
                        if (localsalesOrder == null)
                        {
                            IsThereAny = false;
                            break;
                        }

                        if (localsalesOrder.FlagOrderSettled)
                        {
                            IsThereAny = true;
                        }
                        else
                        {
                            IsThereAny = false;
                            break;
                        }
                    }

                    if (IsThereAny)
                    {
                        // The record is removed only after every order was found settled on the
                        // owner; the log text names that terminal.
                        MonkeyUsedTable.DeleteByBack(usedTable, string.Format("IsGoodOrder.local:order {0} was check out in {1} . So clear the usedtable",
                            usedTable.IDS, OrderTerminal.TerminalNumber));
                        return 1;
                    }
                }

                //Get Console Machine terminal 
                string LocalConnString22 = (ConsoleTerminal != null && ConsoleTerminal.Connectable) ? ConsoleTerminal.TerminalNumber : string.Empty;
                
                // The same all-settled test against the console. It is reached when the owner was
                // unreachable or had an order that was missing or unsettled. Example: A settled on
                // the owner but B missing there, and both settled on the console; this branch
                // checks out A and B and returns 1.
                if (!string.IsNullOrEmpty(LocalConnString22))
                {
                    bool IsThereAny = false;

                    foreach (string OrderID in usedTable.SalesOrderIDs)
                    {
                        SalesOrder localsalesOrder = new SalesOrder().GetSalesOrderAndDetailsByIDByBack(LocalConnString22, OrderID);
                        if (localsalesOrder == null)
                        {
                            IsThereAny = false;
                            break;
                        }

                        if (localsalesOrder.FlagOrderSettled)
                        {
                            IsThereAny = true;                            
                        }
                        else
                        {
                            IsThereAny = false;
                            break;
                        }
                    }

                    if (IsThereAny)
                    {
                        // Each order is read again from the console and checked out through
                        // CheckOutByBack with its settlement preview, tagged with the owning
                        // terminal as DataTerminal and marked synchronized. Server gets the owner
                        // number, or an empty string when the owner was not reachable.
                        foreach (string OrderID in usedTable.SalesOrderIDs)
                        {
                            SalesOrder localsalesOrder = new SalesOrder().GetSalesOrderAndDetailsByIDByBack(LocalConnString22, OrderID);

                            if (localsalesOrder != null)
                            {
                                localsalesOrder.DataTerminal = usedTable.TerminalNumber;
                                localsalesOrder.Settlements = new Settlement().GetPreviwCheckByBack(localsalesOrder, LocalConnString22);
                                localsalesOrder.Server = LocalConnString;
                                localsalesOrder.FlagSynchronized = true;
                                localsalesOrder.CheckOutByBack();
                            }
                        }

                        MonkeyUsedTable.DeleteByBack(usedTable, string.Format("IsGoodOrder.Console:order {0} was check out in {1} . So clear the usedtable",
                            usedTable.IDS, ConsoleTerminal.TerminalNumber));

                        return 1;
                    }
                }

                // The last test needs at least one reachable source. SalesOrderDAO.IsDeleted
                // receives both connection values, one of which may be empty, and the record is
                // cleared only if every order is reported deleted.
                if (!string.IsNullOrEmpty(LocalConnString) || !string.IsNullOrEmpty(LocalConnString22))
                {
                    bool IsThereAny = false;

                    foreach (string OrderID in usedTable.SalesOrderIDs)
                    {
                        if (new BELVANIA.Data.SalesOrderDAO().IsDeleted(OrderID, LocalConnString, LocalConnString22))
                        {
                            IsThereAny = true;
                        }
                        else
                        {
                            IsThereAny = false;
                            break;
                        }
                    }

                    if (IsThereAny)
                    {
                        // The logged terminal is the console's when no owner terminal was found.
                        MonkeyUsedTable.DeleteByBack(usedTable, string.Format("IsGoodOrder.local:order {0} was check out in {1} . So clear the usedtable",
                            usedTable.IDS, (OrderTerminal != null) ? OrderTerminal.TerminalNumber : ConsoleTerminal.TerminalNumber));
                        return 1;
                    }
                }
                // 0 means at least one order passed none of the three tests. For example, a record
                // with one order settled and one deleted gets 0, because each test needs all
                // orders.
                return 0;
            }
            catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "IsGoodOrder.Check"); }
            return -1;
        }


        /// <summary>
        /// Save the UsedTable to the local machine
        /// </summary>
        /// <param name="usedTable"></param>
        public void SaveUsedTableToLocal(UsedTable usedTable)
        {
            // The helper's target is LocalTerminal, so Delete and Save act on this machine's store
            // only and no other terminal is contacted.
            saveusedtable savetable = new saveusedtable(MonkeyUsedTable,
                        LocalTerminal, ConsoleTerminal, LocalTerminal, usedTable);

            // Empty removes the record and each listed busy status inserts or updates it; a status
            // outside these cases does nothing.
            switch (usedTable.TableStatus)
            { 
                case TableStaus.Empty:
                    savetable.Delete();
                    break;
                case TableStaus.HasBeenPlaced://the table  has orders placed in the kitchen
                case TableStaus.CheckedPrinted:
                case TableStaus.Locked:
                case TableStaus.Ordering://the table add an order waiting to send to kitchen            
                case TableStaus.TakeAway:
                case TableStaus.DirtyTable:
                case TableStaus.TableProtected:
                case TableStaus.deliveryOrder:
                    // Helper notifications are forwarded to this engine's OnShow before the save
                    // runs.
                    savetable.OnShow += new saveusedtable.TwoOrderInTable(Saveusedtable_OnShow);
                    savetable.Save();
                    break;
            }
        }


        /// <summary>
        /// Move the UsedTable on every connected terminal
        /// </summary>
        /// <param name="usedTable"></param>
        public void MoveUsedTable(UsedTable usedTable)
        {
            // Helper aimed at the local store; it is used last, after every connectable remote has
            // been handled.
            saveusedtable savetable = new saveusedtable(MonkeyUsedTable,
                        LocalTerminal, ConsoleTerminal, LocalTerminal, usedTable);

            // Each connectable remote gets its own helper and thread. Join waits up to _timeout
            // (3000 ms), so a hung terminal holds the loop for at most that long. The thread
            // itself is not stopped and may finish later. Remotes are handled in turn; only a
            // thread that outlives its timeout overlaps the next one.
            foreach (Terminal remoteTerminal in RemoteTerminals)
            {
                if (remoteTerminal == null) continue;

                if (!remoteTerminal.Connectable)
                {
                    // A remote marked online but not connectable misses this change; the gap is
                    // written to the used-table log, and this method does not retry it.
                    if (remoteTerminal.FlagOnLine)
                    {
                        savetable.WriteLog(string.Format("The terminal {0} FlagOnline=true,but disconnect,cannot clear the usedtalbe {1} salesorder {2}.",
                            remoteTerminal.TerminalNumber, usedTable.TableID, usedTable.IDS), "Delete");
                    }
                    continue;
                }

                saveusedtable savetable2 = new saveusedtable(MonkeyUsedTable,
                    LocalTerminal, ConsoleTerminal, remoteTerminal, usedTable);
                ThreadStart threadStart = new ThreadStart(savetable2.Move);
                Thread thread = new Thread(threadStart);
                thread.Start();
                thread.Join(_timeout);
            }

            // The local store is updated last, on the calling thread, whether or not remotes timed
            // out or were skipped.
            savetable.Move();
        }

        /// <summary>
        /// Save the UsedTable to the every kinds of TerminalDevice terminals     
        /// </summary>
        /// <param name="usedTable"></param>
        public void SaveUsedTable(UsedTable usedTable)
        {
            // Same fan-out as MoveUsedTable. Empty deletes the table's record on every connectable
            // remote and then locally; the busy statuses save it everywhere, with OnShow forwarded
            // from each helper. Statuses outside the listed cases are not sent anywhere.
            switch (usedTable.TableStatus)
            { 
                case TableStaus.Empty:
                    saveusedtable savetable = new saveusedtable(MonkeyUsedTable,
                        LocalTerminal, ConsoleTerminal, LocalTerminal, usedTable);

                    foreach (Terminal remoteTerminal in RemoteTerminals)
                    {
                        if (remoteTerminal == null) continue;

                        if (!remoteTerminal.Connectable)
                        {
                            if (remoteTerminal.FlagOnLine)
                            {
                                savetable.WriteLog(string.Format("The terminal {0} FlagOnline=true,but disconnect,cannot clear the usedtalbe {1} salesorder {2}.",
                                    remoteTerminal.TerminalNumber, usedTable.TableID, usedTable.IDS), "Delete");
                            }
                            continue;
                        }

                        saveusedtable savetable3 = new saveusedtable(MonkeyUsedTable,
                            LocalTerminal, ConsoleTerminal, remoteTerminal, usedTable);
                        ThreadStart threadStart = new ThreadStart(savetable3.Delete);
                        Thread thread = new Thread(threadStart);
                        thread.Start();
                        thread.Join(_timeout);
                    }

                    savetable.Delete();
                    break;
                case TableStaus.HasBeenPlaced://the table  has orders placed in the kitchen
                case TableStaus.CheckedPrinted:
                case TableStaus.Locked:
                case TableStaus.Ordering://the table add an order waiting to send to kitchen            
                case TableStaus.TakeAway:
                case TableStaus.DirtyTable:
                case TableStaus.TableProtected:
                case TableStaus.deliveryOrder:
                    saveusedtable savetable2;
                    savetable2 = new saveusedtable(MonkeyUsedTable,
                    LocalTerminal, ConsoleTerminal, LocalTerminal, usedTable);
                    // The local helper's OnShow is wired here and each remote helper's inside the
                    // loop, so a notification from any target reaches this engine.
                    savetable2.OnShow+=new saveusedtable.TwoOrderInTable(Saveusedtable_OnShow);

                    foreach (Terminal remoteTerminal in RemoteTerminals)
                    {
                        if (remoteTerminal == null) continue;

                        if (!remoteTerminal.Connectable)
                        {
                            if (remoteTerminal.FlagOnLine)
                            {
                                savetable2.WriteLog(string.Format("The terminal {0} FlagOnline=true,but disconnect,cannot update the usedtalbe {1} salesorder {2}.",
                                    remoteTerminal.TerminalNumber, usedTable.TableID, usedTable.IDS), "Save");
                            }
                            
                            continue;
                        }


                        saveusedtable savetable3 = new saveusedtable(MonkeyUsedTable,
                            LocalTerminal, ConsoleTerminal, remoteTerminal, usedTable);
                        savetable3.OnShow += new saveusedtable.TwoOrderInTable(Saveusedtable_OnShow);
                        ThreadStart threadStart = new ThreadStart(savetable3.Save);
                        Thread thread = new Thread(threadStart);
                        thread.Start();
                        thread.Join(_timeout);
                    }

                    // The local save runs only after every remote has been tried.
                    savetable2.Save();
                    break;
            }
        }

        /// <summary>
        /// Change the usedTable 
        /// </summary>
        /// <param name="toTable"></param>
        public void ChangeTable(UsedTable toTable)
        {
            // Sends a table change to each connectable remote on a timed thread and then to the
            // local store; saveusedtable.Change does not act on the result of the store's
            // ChangeTable.
            saveusedtable savetable = new saveusedtable(MonkeyUsedTable,
                        LocalTerminal, ConsoleTerminal, LocalTerminal, toTable);

            foreach (Terminal remoteTerminal in RemoteTerminals)
            {
                if (remoteTerminal == null) continue;

                if (!remoteTerminal.Connectable)
                {
                    if (remoteTerminal.FlagOnLine)
                    {
                        savetable.WriteLog(string.Format("The terminal {0} FlagOnline=true,but disconnect,cannot Change the usedtalbe {1} salesorder {2}.",
                            remoteTerminal.TerminalNumber, toTable.TableID, toTable.IDS), "ChangeTable");
                    }
                    continue;
                }

                saveusedtable savetable2 = new saveusedtable(MonkeyUsedTable,
                    LocalTerminal, ConsoleTerminal, remoteTerminal, toTable);
                ThreadStart threadStart = new ThreadStart(savetable2.Change);
                Thread thread = new Thread(threadStart);
                thread.Start();
                thread.Join(_timeout);
            }

            savetable.Change();
        }

        /// <summary>
        /// 合并主调用
        /// </summary>
        /// <param name="fromTable"></param>
        /// <param name="toTable"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public bool MergeOrder(UsedTable fromTable, UsedTable toTable, int UserID)
        {
            // Passing null orders makes the full overload load both orders, with their details,
            // from the terminals that own the tables.
            return MergeOrder(fromTable, null, toTable, null, UserID);
        }

        /// <summary>
        /// 合并子调用
        /// </summary>
        /// <param name="fromTable"></param>
        /// <param name="fromOrder"></param>
        /// <param name="toTable"></param>
        /// <param name="toOrder"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public bool MergeOrder(UsedTable fromTable, SalesOrder fromOrder, UsedTable toTable, SalesOrder toOrder, int UserID)
        {
            // The steps run in a fixed order, and the first failure returns false: load both
            // orders, move the items, copy settlements, delete the source order on its server and
            // on the console, save the target order, write the item history, then clear the source
            // table. An exception anywhere is logged and also gives false.
            Terminal terminal = null, fromTerminal = null;
            try
            {
                terminal = Terminal.Get(toTable.TerminalNumber);

                fromTerminal = Terminal.Get(fromTable.TerminalNumber);

                // Each order is read from the terminal that owns its table; a missing order is
                // tried once more against the console further down before the merge gives up.
                if (toOrder == null)
                    toOrder = new SalesOrder("000000000000000").GetSalesOrderAndDetailsByID(terminal.TerminalNumber, toTable.SalesOrderID);

                if (fromOrder == null)
                    fromOrder = new SalesOrder("000000000000000").GetSalesOrderAndDetailsByID(fromTerminal.TerminalNumber, fromTable.SalesOrderID);

                if (fromOrder == null)
                {
                    #region logerrotr

                    Utility.WriteErrorLog("Get the order " + fromTable.IDS + " from " + fromTable.TerminalNumber + " failed.", "MergeOrder.GetFromOrder.");
                    // The fallback terminal comes from Terminal.GetConsoleTerminal, not from the
                    // engine's ConsoleTerminal field.
                    Terminal ConsoleMachine = Terminal.GetConsoleTerminal();
                    Utility.WriteErrorLog("Try to Get the order " + fromTable.IDS + " from " + ConsoleMachine.TerminalNumber + " failed.", "MergeOrder.GetFromOrder.");
                    fromOrder = new SalesOrder("000000000000000").GetSalesOrderAndDetailsByID(ConsoleMachine.TerminalNumber, fromTable.SalesOrderID);
                    if (fromOrder == null)
                    {
                        Utility.WriteErrorLog("Get the order " + fromTable.IDS + " from " + ConsoleMachine.TerminalNumber + " failed.", "MergeOrder.GetFromOrder.");
                        // Neither the owner nor the console has the source order. Nothing has been
                        // changed yet, so both orders stay as they were.
                        return false;
                    }
                    #endregion
                }
                if (toOrder == null)
                {
                    #region logerrotr

                    Utility.WriteErrorLog("Get the order " + toTable.IDS + " from " + toTable.TerminalNumber + " failed.", "MergeOrder.GetFromOrder.");
                    Terminal ConsoleMachine = Terminal.GetConsoleTerminal();
                    Utility.WriteErrorLog("Try to Get the order " + toTable.IDS + " from " + ConsoleMachine.TerminalNumber + " failed.", "MergeOrder.GetFromOrder.");
                    toOrder = new SalesOrder("000000000000000").GetSalesOrderAndDetailsByID(ConsoleMachine.TerminalNumber, toTable.SalesOrderID);
                    if (toOrder == null)
                    {
                        Utility.WriteErrorLog("Get the order " + toTable.IDS + " from " + ConsoleMachine.TerminalNumber + " failed.", "MergeOrder.GetFromOrder.");
                        return false;
                    }
                    #endregion
                }
                // DataTerminal gets the owning table's terminal, TerminalNumber this terminal, and
                // TargetTerminal the console; the same values are set on the target order below.
                fromOrder.DataTerminal = fromTerminal.TerminalNumber;
                fromOrder.TargetTerminal = this.ConsoleTerminal.TerminalNumber;
                fromOrder.TerminalNumber = this.LocalTerminal.TerminalNumber;

                toOrder.DataTerminal = terminal.TerminalNumber;
                toOrder.TerminalNumber = this.LocalTerminal.TerminalNumber;
                toOrder.TargetTerminal = this.ConsoleTerminal.TerminalNumber;

                // Builds the merged CheckoutStatus. It stays empty when neither order is split;
                // otherwise it starts from the split order's status (the target's when both are
                // split), and entries are appended for renumbered seats.
                StringBuilder CheckoutStatusList = new StringBuilder();

                Dictionary<Guid, Guid> itemMapIDs = new Dictionary<Guid, Guid>();
                // Each row pairs a source item's old GUID with the new GUID it gets in the target
                // order; the rows later become the merge history inserts.
                DataTable allItemMapIDs = new DataTable();
                allItemMapIDs.Columns.Add("FromItemID", typeof(Guid));
                allItemMapIDs.Columns.Add("ToItemID", typeof(Guid));

                //Add the two SalesOrders
                //Add the order For paid separately
                if (!toOrder.FlagSalesOrderSplitted && !fromOrder.FlagSalesOrderSplitted)
                {
                    // Neither order is split: every source item is pointed at the target order,
                    // given a fresh GUID and appended with its seat unchanged.
                    foreach (SalesOrderItem orderItem in fromOrder.Items)
                    {
                        DataRow itemRow = allItemMapIDs.NewRow();
                        itemRow["FromItemID"] = orderItem.GUID;

                        orderItem.SalesOrderID = toOrder.Id;
                        Guid NewItemID = Guid.NewGuid();
                        orderItem.ChangeGuid(NewItemID);
                        toOrder.AddOrderItem(orderItem);
                        itemRow["ToItemID"] = NewItemID;

                        allItemMapIDs.Rows.Add(itemRow);
                    }
                }
                else if (toOrder.FlagSalesOrderSplitted && !fromOrder.FlagSalesOrderSplitted)
                {
                    // Only the target is split. A source item keeps its seat unless the target's
                    // status for that seat has 4 as its first value; all such items move to one
                    // new seat just above the target's highest seat. Example: target seats 1 to 3,
                    // with seat 2 at 4. Two source items on seat 2 both move to seat 4, and an
                    // item on seat 1 stays on seat 1.
                    CheckoutStatusList.Append(toOrder.CheckoutStatus);
                    //1.compare flagsplitted to itemsseatnumber 2.get the current order used IChit list (eg: 1,3;2,3;3,O;4,4;)
                    int MaxSeatNumber = 0;
                    foreach (SalesOrderItem orderItem in toOrder.Items)
                    {
                        //Get the current order max chitnumber
                        if (orderItem.SeatNumber > MaxSeatNumber)
                            MaxSeatNumber = orderItem.SeatNumber;
                    }

                    Dictionary<int, List<int>> toCheckStatus = toOrder.GetCheckOutStatus();

                    //3.loop the order ,and change the itemChitNumber
                    List<int> newsplittedbill = new List<int>();
                    foreach (SalesOrderItem orderItem in fromOrder.Items)
                    {
                        DataRow itemRow = allItemMapIDs.NewRow();
                        itemRow["FromItemID"] = orderItem.GUID;

                        orderItem.SalesOrderID = toOrder.Id;
                        Guid NewItemID = Guid.NewGuid();
                        orderItem.ChangeGuid(NewItemID);

                        if (toCheckStatus.ContainsKey(orderItem.SeatNumber))
                        {
                            if (toCheckStatus[orderItem.SeatNumber][0] == 4)
                            {
                                // Once the new seat is in newsplittedbill this test stays false,
                                // so MaxSeatNumber rises at most once and every moved item shares
                                // that seat.
                                if (newsplittedbill.Count == 0 || !newsplittedbill.Contains(MaxSeatNumber))
                                {
                                    MaxSeatNumber++;
                                    newsplittedbill.Add(MaxSeatNumber);
                                }
                                orderItem.SeatNumber = MaxSeatNumber;
                            }
                        }

                        toOrder.AddOrderItem(orderItem);

                        itemRow["ToItemID"] = NewItemID;

                        allItemMapIDs.Rows.Add(itemRow);
                    }
                }
                else if (!toOrder.FlagSalesOrderSplitted && fromOrder.FlagSalesOrderSplitted)
                {
                    // Only the source is split. Its status seeds the result, and the new seat is
                    // one above the source's highest seat. An item moves only when its seat has
                    // status 4 in the source and equals the seat of the target's first item.
                    // fromCheckStatus is indexed without ContainsKey and toOrder.Items[0] is read,
                    // so an exception from either ends in the outer catch and the merge returns
                    // false.
                    CheckoutStatusList.Append(fromOrder.CheckoutStatus);

                    //1.compare flagsplitted to itemsseatnumber 2.get the current order used IChit list (eg: 1,3;2,3;3,O;4,4;)
                    int MaxSeatNumber = 0;
                    foreach (SalesOrderItem orderItem in fromOrder.Items)
                    {
                        //Get the current order max chitnumber
                        if (orderItem.SeatNumber > MaxSeatNumber)
                            MaxSeatNumber = orderItem.SeatNumber;
                    }

                    //2.(eg: 1,3;2,3;3,O;4,4;)
                    Dictionary<int, List<int>> fromCheckStatus = fromOrder.GetCheckOutStatus();

                    //3.loop the order ,and change the itemChitNumber
                    List<int> newsplittedbill = new List<int>();
                    foreach (SalesOrderItem orderItem in fromOrder.Items)
                    {
                        DataRow itemRow = allItemMapIDs.NewRow();
                        itemRow["FromItemID"] = orderItem.GUID;

                        orderItem.SalesOrderID = toOrder.Id;
                        Guid NewItemID = Guid.NewGuid();
                        orderItem.ChangeGuid(NewItemID);

                        if (fromCheckStatus[orderItem.SeatNumber][0] == 4)
                        {
                            if (orderItem.SeatNumber == toOrder.Items[0].SeatNumber)
                            {
                                if (newsplittedbill.Count == 0 || !newsplittedbill.Contains(MaxSeatNumber))
                                {
                                    MaxSeatNumber++;
                                    newsplittedbill.Add(MaxSeatNumber);
                                }
                                orderItem.SeatNumber = MaxSeatNumber;
                            }
                        }

                        toOrder.AddOrderItem(orderItem);

                        itemRow["ToItemID"] = NewItemID;

                        allItemMapIDs.Rows.Add(itemRow);
                    }
                }
                else if (toOrder.FlagSalesOrderSplitted && fromOrder.FlagSalesOrderSplitted)
                {
                    // Both orders are split. New seats start above the higher of the two maximum
                    // seats and are handed out once per source seat through newsplittedbill. A
                    // source seat is renumbered when it has status 4 in the source and also exists
                    // in the target, or otherwise when the target has status 4 on it. Example:
                    // target max 3, source max 2. A source item on seat 2 at 4, with seat 2 also
                    // in the target, becomes seat 4 and appends "4,4;". A second item on that seat
                    // reuses seat 4 and appends the same entry again.
                    CheckoutStatusList.Append(toOrder.CheckoutStatus);
                    int MaxSeatNumber = 0;
                    foreach (SalesOrderItem orderItem in toOrder.Items)
                    {
                        //Get the current order max chitnumber
                        if (orderItem.SeatNumber > MaxSeatNumber)
                            MaxSeatNumber = orderItem.SeatNumber;
                    }

                    int fromMaxSeatNumber = 0;
                    foreach (SalesOrderItem orderItem in fromOrder.Items)
                    {
                        //Get the current order max chitnumber
                        if (orderItem.SeatNumber > fromMaxSeatNumber)
                            fromMaxSeatNumber = orderItem.SeatNumber;
                    }

                    int baseSeatnumber = 0;
                    baseSeatnumber = MaxSeatNumber > fromMaxSeatNumber? MaxSeatNumber : fromMaxSeatNumber ;

                    //3.loop the order ,and change the itemChitNumber
                    Dictionary<int, List<int>> CurrentToCheckStatus = toOrder.GetCheckOutStatus();

                    Dictionary<int, List<int>> CurrentFromCheckStatus = fromOrder.GetCheckOutStatus();
                    Dictionary<string, int> newsplittedbill = new Dictionary<string,int>();
                    foreach (SalesOrderItem orderItem in fromOrder.Items)
                    {
                        DataRow itemRow = allItemMapIDs.NewRow();
                        itemRow["FromItemID"] = orderItem.GUID;

                        orderItem.SalesOrderID = toOrder.Id;
                        Guid NewItemID = Guid.NewGuid();
                        orderItem.ChangeGuid(NewItemID);

                        if (CurrentFromCheckStatus.ContainsKey(orderItem.SeatNumber) && CurrentFromCheckStatus[orderItem.SeatNumber][0] == 4)
                        {
                            if (CurrentToCheckStatus.ContainsKey(orderItem.SeatNumber))
                            {
                                string sequence = fromOrder.Id + orderItem.SeatNumber.ToString();
                                if (newsplittedbill.Count == 0 || !newsplittedbill.ContainsKey(sequence))
                                {
                                    baseSeatnumber++;
                                    newsplittedbill.Add(sequence, baseSeatnumber);
                                }
                                orderItem.SeatNumber = newsplittedbill[sequence];
                            }
                            CheckoutStatusList.AppendFormat("{0},{1};", orderItem.SeatNumber, 4);
                        }
                        else if (CurrentToCheckStatus.ContainsKey(orderItem.SeatNumber) && CurrentToCheckStatus[orderItem.SeatNumber][0] == 4)
                        {
                            if (CurrentToCheckStatus.ContainsKey(orderItem.SeatNumber))
                            {
                                string sequence = fromOrder.Id + orderItem.SeatNumber.ToString();
                                if (newsplittedbill.Count == 0 || !newsplittedbill.ContainsKey(sequence))
                                {
                                    baseSeatnumber++;
                                    newsplittedbill.Add(sequence, baseSeatnumber);
                                }
                                orderItem.SeatNumber = newsplittedbill[sequence];
                            }
                        }

                        toOrder.AddOrderItem(orderItem);

                        itemRow["ToItemID"] = NewItemID;

                        allItemMapIDs.Rows.Add(itemRow);
                    }
                }
                // When neither order was split this is an empty string, and it replaces whatever
                // status the target had.
                toOrder.CheckoutStatus = CheckoutStatusList.ToString();
                // The merged order gets IsAyce or the split flag if the source had it; these flags
                // are only set here, never cleared.
                if (fromOrder.IsAyce) toOrder.IsAyce = true;
                if (fromOrder.FlagSalesOrderSplitted) toOrder.FlagSalesOrderSplitted = true;

                //MergeSettlement
                //Merge the Settlement
                bool flagMergeSettlement = true;
                // The source order's settlements are read from its Server, given the target's id
                // and new ids, and saved to the target's server. They are also saved to the
                // console when it is connectable and differs from that server. Every settlement is
                // attempted before any failure makes the merge return false; with no settlements
                // this step is skipped.
                List<Settlement> From_Settlements = new Settlement().GetPreviwCheck(fromOrder, fromOrder.Server);
                if (From_Settlements != null && From_Settlements.Count > 0)
                {
                    Utility.WriteLog(string.Format("Get the order ({0}) settlement successfully.", fromOrder.Id), "Merge Order.");

                    foreach (Settlement settlement in From_Settlements)
                    {
                        settlement.SalesOrderID = toOrder.Id;
                        settlement.Id = Guid.NewGuid();


                        if (!settlement.Save(toOrder.Server))
                        {
                            flagMergeSettlement = false;
                        }

                        if ((ConsoleTerminal != null && ConsoleTerminal.Connectable) && (toOrder.Server != ConsoleTerminal.TerminalNumber))
                        {
                            if (!settlement.Save(ConsoleTerminal.TerminalNumber))
                            {
                                flagMergeSettlement = false;
                            }
                        }
                    }

                    if (flagMergeSettlement)
                    {
                        Utility.WriteLog(string.Format("Merge the order ({0}) settlement successfully.", fromOrder.Id), "Merge Order.");
                    }
                    else
                    {
                        Utility.WriteErrorLog(string.Format("Merge the order ({0}) settlement failed.", fromOrder.Id), "Merge Order.");
                        // This return comes before the source order is deleted or the target order
                        // saved.
                        return false;
                    }
                }

                //Delete from machine
                //Delete the fromOrder
                fromOrder.DataTerminal = fromTerminal.TerminalNumber;
                // The source order is deleted with status Merged, first on its own server and
                // then, when connectable, on the console; a failure on either returns false.
                fromOrder.TargetTerminal = ConsoleTerminal.TerminalNumber;
                fromOrder.TerminalNumber = this.LocalTerminal.TerminalNumber;
                flagMergeSettlement = fromOrder.Delete(fromOrder.Id, UserID, "Merge Order", (int)SalesOrderStatus.Merged, fromOrder.Server);
                if (flagMergeSettlement)
                {
                    Utility.WriteLog(string.Format("Delete the order ({0}) at the table {1} in IM successfully.", fromOrder.Id, fromTable.TableID), "Merge Order.");
                }
                else
                {
                    Utility.WriteErrorLog(string.Format("Delete the order ({0}) at the table {1} in IM failed.", fromOrder.Id, fromTable.TableID), "Merge Order.");
                    return false;
                }

                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    // Server now points at the console, so the second Delete targets the console's
                    // copy.
                    fromOrder.Server = ConsoleTerminal.TerminalNumber;
                    flagMergeSettlement = fromOrder.Delete(fromOrder.Id, UserID, "Merge Order", (int)SalesOrderStatus.Merged, fromOrder.Server);
                    if (flagMergeSettlement)
                    {
                        Utility.WriteLog(string.Format("Delete the order ({0}) at the table {1} in IC successfully.", fromOrder.Id, fromTable.TableID), "Merge Order.");
                    }
                    else
                    {
                        Utility.WriteErrorLog(string.Format("Delete the order ({0}) at the table {1} in IC failed.", fromOrder.Id, fromTable.TableID), "Merge Order.");
                        return false;
                    }
                }

                //Save to machine
                //Save the toOrder to Local
                toOrder.NumberOfPeople = toOrder.NumberOfPeople + fromOrder.NumberOfPeople;
                // calculate runs after all items and the summed NumberOfPeople are in place;
                // Save() then stores the order, and the console copy follows below.
                toOrder.calculate();
                flagMergeSettlement = toOrder.Save();
                if (flagMergeSettlement)
                {
                    Utility.WriteLog(string.Format("Save the order ({0}) at the table {1} in IM successfully.", toOrder.Id, toTable.TableID), "Merge Order.");
                }
                else
                {
                    Utility.WriteErrorLog(string.Format("Save the order ({0}) at the table {1} in IM failed.", toOrder.Id, toTable.TableID), "Merge Order.");
                    return false;
                }

                if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                {
                    toOrder.TargetTerminal = ConsoleTerminal.TerminalNumber;
                    flagMergeSettlement = toOrder.Save(ConsoleTerminal.TerminalNumber);
                    if (flagMergeSettlement)
                    {
                        Utility.WriteLog(string.Format("Save the order ({0}) at the table {1}  in IC successfully.", toOrder.Id, toTable.TableID), "Merge Order.");
                    }
                    else
                    {
                        Utility.WriteErrorLog(string.Format("Save the order ({0}) at the table {1} in IC failed.", toOrder.Id, toTable.TableID), "Merge Order.");
                        return false;
                    }
                }
                else
                {
                    //write the pending save to the error data file
                    toOrder.TargetTerminal = ConsoleTerminal.TerminalNumber;
                    // The console is not reachable, so the pending console save is appended to the
                    // ErrorData file. The record holds "SaveOrder", the order id, TerminalNumber,
                    // DataTerminal and TargetTerminal, each followed by saveData.Separator.
                    ErrorData saveData = new ErrorData();
                    StringBuilder savedataError = new StringBuilder();
                    savedataError.AppendFormat("SaveOrder{0}", saveData.Separator);
                    savedataError.AppendFormat("{0}{1}", toOrder.Id, saveData.Separator);
                    savedataError.AppendFormat("{0}{1}", toOrder.TerminalNumber, saveData.Separator);
                    savedataError.AppendFormat("{0}{1}", toOrder.DataTerminal, saveData.Separator);
                    savedataError.AppendFormat("{0}{1}", toOrder.TargetTerminal, saveData.Separator);
                    saveData.WriteFile(savedataError.ToString());
                }

                // The merge history goes only to the console database, as one INSERT per moved
                // item batched into one Execute, with every value passed through SqlText. A
                // failure here is logged and does not fail the merge.
                try
                {
                    if (ConsoleTerminal != null && ConsoleTerminal.Connectable)
                    {
                        BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
                        // IsConn checks the console's connection string before any statement is
                        // built.
                        if (sql.IsConn(ConsoleTerminal.ConnectionString))
                        {
                            StringBuilder strSql = new StringBuilder();
                            DataRow[] everyitem = allItemMapIDs.Select();
                            foreach (DataRow row in everyitem)
                            {
                                strSql.AppendLine("Insert into [dbo].[MegerOrderHistory] ([FromTableID],[ToTableID],[FromSalesOrderID],[ToSalesOrderID],[FromItemID],[ToItemID],[UserID],[TerminalNumber]) ");
                                strSql.AppendFormat("Values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}')",
                                   SqlText(fromOrder.TableID), SqlText(toOrder.TableID), SqlText(fromOrder.Id), SqlText(toOrder.Id), SqlText(row["FromItemID"]), SqlText(row["ToItemID"]), SqlText(UserID), SqlText(fromTerminal.TerminalNumber)
                                );
                                strSql.AppendLine(";");
                            }
                            sql.Execute(strSql.ToString());
                        }
                    }
                }
                catch (Exception ex) { Utility.WriteErrorLog(ex.Message, "MergeOrder.MergeRecords.Save"); }

                #region Clear the used table
                // Different tables: the source table is marked Empty, so SaveUsedTable deletes its
                // record on every connectable terminal. Same table: only the merged order id is
                // removed, and the record is saved again with its current status.
                if (fromTable.TableID != toTable.TableID)
                {
                    //Clear from used table
                    fromTable.TableStausID = (int)TableStaus.Empty;
                    SaveUsedTable(fromTable);
                }
                else
                {
                    fromTable.SalesOrderIDs.Remove(fromOrder.Id);
                    SaveUsedTable(fromTable);
                }
                #endregion

                Utility.WriteLog(string.Format("Clear the table {0} status successfully.", fromTable.TableID), "Merge Order.");

                // true means every step up to clearing the table succeeded; a failed history
                // insert does not change it.
                return true;
            }
            catch (Exception ex) { Utility.WriteErrorLog(ex.Message + " " + ex.InnerException, "Merge Order"); }
            return false;
        }

        /// <summary>
        /// Escape a value for use inside a quoted SQL literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles single quotes so the value fits inside a '...' literal; for example, O'Neil
            // becomes O''Neil, and null becomes an empty string. The nested Synchorize class also
            // calls it, since nested types can reach private members.
            return (value == null) ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Add or Update the TableLog information to the database
        /// </summary>
        /// <param name="TableCode"></param>
        /// <param name="Caller"></param>
        /// <param name="Callee"></param>
        /// <param name="Event"></param>
        public void LogException(string TableCode, Terminal Caller, Terminal Callee, TableEvent Event)
        {
        }


        /// <summary>
        /// Add the Take Out information to the database
        /// </summary>
        /// <param name="tom"></param>
        public void TakeOutAdd(BELVANIA.Model.TakeOutModel tom)
        {
            // With no cash-drawer terminal the call is dropped without a log. GetTakeOutTerminal
            // runs again for the connection value, rebuilding its list each time.
            if (GetTakeOutTerminal() == null) { return; }

            TakeOutBusiness tb = new TakeOutBusiness();
            tb.Tom = tom;
            tb.ConnectString = GetTakeOutTerminal().TerminalNumber;
            tb.Add();
        }



        /// <summary>
        /// update the Take Out status  
        /// </summary>
        /// <param name="tom"></param>
        public void TakeOutUpdate(BELVANIA.Model.TakeOutModel tom)
        {
            // TakeOutUpdate, TakeOutUpdateTicketNumber, TakeOutCheckOut, TakeOutDelete and
            // TakeOutRealDelete route the same way as TakeOutAdd and differ only in the
            // TakeOutBusiness call.
            if (GetTakeOutTerminal() == null) { return; }

            TakeOutBusiness tb = new TakeOutBusiness();
            tb.Tom = tom;
            tb.ConnectString = GetTakeOutTerminal().TerminalNumber;
            tb.Update();
        }

        public void TakeOutUpdateTicketNumber(BELVANIA.Model.TakeOutModel tom)
        {
            if (GetTakeOutTerminal() == null) { return; }

            TakeOutBusiness tb = new TakeOutBusiness();
            tb.Tom = tom;
            tb.ConnectString = GetTakeOutTerminal().TerminalNumber;
            tb.UpdateTicketNumner();
        }

        public void TakeOutCheckOut(BELVANIA.Model.TakeOutModel tom)
        {
            if (GetTakeOutTerminal() == null) { return; }

            TakeOutBusiness tb = new TakeOutBusiness();
            tb.Tom = tom;
            tb.ConnectString = GetTakeOutTerminal().TerminalNumber;
            tb.CheckOut();
        }
        /// <summary>
        /// Delete the Take Out
        /// </summary>
        /// <param name="tom"></param>
        public void TakeOutDelete(BELVANIA.Model.TakeOutModel tom)
        {
            if (GetTakeOutTerminal() == null) { return; }

            TakeOutBusiness tb = new TakeOutBusiness();
            tb.Tom = tom;
            tb.ConnectString = GetTakeOutTerminal().TerminalNumber;
            tb.Delete();
        }

        public void TakeOutRealDelete(BELVANIA.Model.TakeOutModel tom)
        {
            if (GetTakeOutTerminal() == null) { return; }

            TakeOutBusiness tb = new TakeOutBusiness();
            tb.Tom = tom;
            tb.ConnectString = GetTakeOutTerminal().TerminalNumber;
            tb.RealDelete();

        }

        /// <summary>
        /// Get Take Out Terminal
        /// </summary>
        public Terminal GetTakeOutTerminal()
        {
            // Chooses among the local and remote terminals that have a cash drawer; the console is
            // not considered. Connectability is not checked, and null is returned when no terminal
            // has a drawer.
            List<string> takeOutTerminalString = new List<string>();
            if (LocalTerminal.FlagCashDrawer)
            {
                takeOutTerminalString.Add(LocalTerminal.TerminalNumber);
            }
            foreach (Terminal term in RemoteTerminals)
            {
                if (term.FlagCashDrawer)
                {
                    takeOutTerminalString.Add(term.TerminalNumber);
                }
            }
             
            if (takeOutTerminalString.Count < 1)
                return null;

            // Default string sort, so the lowest number wins and the local terminal is taken first
            // on an equal number. Example: local "T3" and remote "T1", both with drawers, give the
            // remote "T1"; "10" sorts before "9".
            takeOutTerminalString.Sort();

            foreach (string terminalnumber in takeOutTerminalString)
            {
                if (LocalTerminal.TerminalNumber == terminalnumber)
                { 
                    return LocalTerminal;
                }

                foreach (Terminal term in RemoteTerminals)
                {
                    if (term.TerminalNumber == terminalnumber)
                    { 
                        return term;
                    }
                }
            }

            return null;
        }

        
        /// <summary>
        /// Check the take out and looping this
        /// </summary>
        public void CheckTakeOut()
        { 
            
        }
    }

   
}
