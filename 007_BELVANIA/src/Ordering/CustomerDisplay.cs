using System;
using System.IO.Ports;
using BELVANIA.Business;

namespace BELVANIA.DisplayPortData
{
    /// <summary>
    /// The customer pole display (2 lines of 20 characters) on the serial port named by the settings
    /// CustomerDisplay.PortName (none: no display) and CustomerDisplay.BaudRate (default 2400). Each call clears
    /// the display (form feed) and writes a caption on the first line and the amount, right-aligned, on the
    /// second. A display that cannot be written is logged and never stops the ordering.
    /// </summary>
    public static class CustomerDisplay
    {
        private const int LineWidth = 20;
        private static SerialPort port = null;
        private static readonly object locker = new object();

        public static void ShowTotal(decimal total)
        {
            Show(Language.Get("Total", "Total"), total);
        }

        public static void ShowPrice(decimal price)
        {
            Show(Language.Get("Price", "Price"), price);
        }

        private static void Show(string caption, decimal amount)
        {
            string portName = AppConfiguration.GetValue("CustomerDisplay.PortName", string.Empty);
            if (string.IsNullOrEmpty(portName)) return;
            string line1 = Fit(caption).PadRight(LineWidth);
            string line2 = Fit(amount.ToString("C2")).PadLeft(LineWidth);
            lock (locker)
            {
                try
                {
                    if (port == null || port.PortName != portName || !port.IsOpen)
                    {
                        Close();
                        port = new SerialPort(portName, AppConfiguration.GetValue("CustomerDisplay.BaudRate", 2400), Parity.None, 8, StopBits.One);
                        port.WriteTimeout = 500;
                        port.Open();
                    }
                    port.Write("\x0C" + line1 + line2);
                }
                catch (Exception ex)
                {
                    Close();
                    Utility.WriteErrorLog(ex.Message, "CustomerDisplay." + portName);
                }
            }
        }

        private static string Fit(string text)
        {
            // The display shows plain ASCII; other characters (e.g. a currency sign it lacks) become '?'.
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] > 126) chars[i] = '?';
            }
            string s = new string(chars);
            return s.Length > LineWidth ? s.Substring(0, LineWidth) : s;
        }

        private static void Close()
        {
            if (port == null) return;
            try { port.Close(); } catch { }
            port = null;
        }
    }
}
