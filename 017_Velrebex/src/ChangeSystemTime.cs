/*
 * SetNowTime returns true only when the clock was changed. On Windows NT it copies the DateTime
 * fields into SYSTEMTIME and calls SetLocalTime. Elsewhere it runs date -s with the time as text
 * and judges the result by the exit code. Any exception is logged and gives false.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace BELVANIA.Common
{
    /// <summary>
    /// Sets the computer clock (Server.CheckRegisterByNet calls it when the cloud clock differs by
    /// more than five minutes): SetLocalTime on Windows, date -s elsewhere. Needs the rights to do so;
    /// a refusal is logged.
    /// </summary>
    public class ChangeSystemTime
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            /// <summary>
            /// The field order and the ushort size must match the Win32 layout; wDayOfWeek is left
            /// 0.
            /// </summary>
            public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        public bool SetNowTime(DateTime now)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SYSTEMTIME st = new SYSTEMTIME();
                    st.wYear = (ushort)now.Year; st.wMonth = (ushort)now.Month; st.wDay = (ushort)now.Day;
                    st.wHour = (ushort)now.Hour; st.wMinute = (ushort)now.Minute; st.wSecond = (ushort)now.Second;
                    st.wMilliseconds = (ushort)now.Millisecond;
                    // now is taken as local time, not UTC; false means the call was refused.
                    return SetLocalTime(ref st);
                }
                using (Process p = Process.Start(new ProcessStartInfo("date", "-s \"" + now.ToString("yyyy-MM-dd HH:mm:ss") + "\"") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
                {
                    // Waits at most five seconds; if date has not ended by then, reading ExitCode
                    // throws and the catch returns false.
                    p.WaitForExit(5000);
                    if (p.ExitCode != 0)
                        Business.Utility.WriteErrorLog(p.StandardError.ReadToEnd(), "ChangeSystemTime.SetNowTime");
                    return p.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "ChangeSystemTime.SetNowTime");
                return false;
            }
        }
    }
}
