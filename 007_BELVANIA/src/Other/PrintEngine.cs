/*
 * Declares an empty print engine class with a do-nothing constructor.
 */
using System.IO.Ports;
using BELVANIA.Business;
using static BELVANIA.Business.Terminal;
using BELVANIA.Data;

namespace BELVANIA.Other
{
    class PrintEngine
    {
        public PrintEngine()
        {
        }
    }
}
