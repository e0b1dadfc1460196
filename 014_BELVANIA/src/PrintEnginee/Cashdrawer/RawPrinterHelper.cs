using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace BELVANIA.PrintEnginee.Cashdrawer
{
    /// <summary>
    /// Sends raw bytes (the cash-drawer kick) to a printer queue, past the page drawing: on this
    /// system a raw job to the CUPS queue of that name through lp.
    /// </summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// PrinterCode is the kick as comma-separated byte values, for example "27,112,0,100,100"
        /// (ESC p 0 100 100).
        /// </summary>
        public static bool OpenCashDrawer1(string PrinterName, string OrderID, string PrinterCode)
        {
            List<byte> bytes = new List<byte>();
            foreach (string part in (PrinterCode ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                bytes.Add(Convert.ToByte(part.Trim()));
            return SendBytesToPrinter(PrinterName, "CashDrawer " + OrderID, bytes.ToArray());
        }

        public static bool SendBytesToPrinter(string PrinterName, string DocName, byte[] Bytes)
        {
            ProcessStartInfo psi = new ProcessStartInfo("lp", string.Format("-d \"{0}\" -o raw -t \"{1}\"", PrinterName, DocName));
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.BaseStream.Write(Bytes, 0, Bytes.Length);
                p.StandardInput.Close();
                p.WaitForExit(10000);
                if (p.ExitCode != 0)
                    throw new ApplicationException(p.StandardError.ReadToEnd());
                return true;
            }
        }
    }
}
