using System;

namespace BridaVo
{
    static class Program
    {
        // The Print constructor is the program's endless loop.
        [STAThread]
        static void Main()
        {
            new Print();
        }
    }
}
