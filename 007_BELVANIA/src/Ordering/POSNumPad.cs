using BELVANIA.Business;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// The number pad of POSForm: POSNumPad2 given its order at construction, as POSForm's designer builds it.
    /// </summary>
    public class POSNumPad : POSNumPad2
    {
        public POSNumPad(ref SalesOrder _CurrentSalesOrder)
        {
            SetSalesOrder(_CurrentSalesOrder);
        }
    }
}
