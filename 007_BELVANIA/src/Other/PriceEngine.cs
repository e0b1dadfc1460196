/*
 * Declares an empty price engine class with a do-nothing constructor.
 */
using BELVANIA.Data;
using BELVANIA.Business;
using static BELVANIA.Business.Terminal;

namespace BELVANIA.Other
{
    class PriceEngine
    {
        public PriceEngine()
        {
        }
    }
}
