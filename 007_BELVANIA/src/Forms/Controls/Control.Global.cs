using System.Windows.Forms;

namespace BELVANIA.Forms.Controls
{
    //Terminal side bar mode
    public enum POSKeyPadMode
    {
        Order,
        Seat
    }
    //order display mode
    public enum OrderDisplayMode
    {
        /// <summary>
        /// Ordering is 0, the default value of this enum.
        /// </summary>
        Ordering,
        CheckOut,
        View
    }
}
