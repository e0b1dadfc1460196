/*
 * Keeps one running instance of the program: it stores the current process ID and upper-cased name
 * on the shared TableSystemConstants, then kills each other process with the same name.
 */
using System;
using System.Diagnostics;

using Utility.Entity;

namespace Utility.Business
{
    public class ProcessInTaskManager
    {
        public ProcessInTaskManager() { }



        public static void _GetCurrentProcessData(TableSystemConstants _systemConstants)
        {

            _systemConstants._CurrentProcessID = Process.GetCurrentProcess().Id;
            _systemConstants._CurrentProcessName = Process.GetCurrentProcess().ProcessName.ToString().ToUpper();

        }
        public static void _DeleteProcessSameAsCurrentOnlyLeftCurrent(TableSystemConstants _systemConstants)
        {
            _GetCurrentProcessData(_systemConstants);

            System.Diagnostics.Process[] _processes = System.Diagnostics.Process.GetProcesses();

            System.Diagnostics.Process _process;
            foreach (System.Diagnostics.Process pss in _processes)
            {
                // Both names are upper-cased, so matching ignores case, and the ID check spares
                // the current process. Kill can throw when access is denied or the process has
                // exited, which ends the loop.
                if (pss.ProcessName.ToString().ToUpper() == _systemConstants._CurrentProcessName && pss.Id != _systemConstants._CurrentProcessID)
                {
                    _process = System.Diagnostics.Process.GetProcessById(int.Parse(pss.Id.ToString()));
                    _process.Kill();
                }
            }

        }
    }
}
