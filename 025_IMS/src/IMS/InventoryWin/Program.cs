using System;
using System.Windows.Forms;

namespace IMS.InventoryWin
{
    static class Program
    {
        /// <summary>
        /// IMS [server [login [password]]]: server is an IP address or a host name, either
        /// optionally followed by \instance; defaults 127.0.0.1, sa and an empty password.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain(args));
        }
    }
}
