using System;

namespace BELVANIA.Business
{
    /// <summary>
    /// Terminal.TerminalTypeID: 0 POS, 1 console (Terminal.GetPOSTerminal / GetConsoleTerminal). The
    /// console's terminal editor lists the names in order and stores the chosen index as the ID.
    /// </summary>
    public enum TerminalType
    {
        POS = 0,
        Console = 1,
        Server = 2,
        Backup = 3,
        Printer = 4,
        IOrder = 5,
        Shared = 6,
        TrainingMachine = 7,
        ConsoleTerminal = 8,
        All = 9
    }
}
