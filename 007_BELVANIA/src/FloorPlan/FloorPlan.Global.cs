using System;

namespace BELVANIA.FloorPlan
{
    /// <summary>
    /// Data order type
    /// </summary>
    public enum TerminalOrder
    {
        /// <summary>
        /// Load data from local terminal
        /// </summary>
        Local = 0,
        /// <summary>
        /// Load data from console terminal
        /// </summary>
        Console = 1,
        /// <summary>
        /// Load data from local first ,if not exist ,then load from console.
        /// </summary>
        All = 2
    }
}
