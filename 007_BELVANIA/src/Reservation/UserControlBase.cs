using System.Windows.Forms;

namespace BELVANIA.Reservation
{
    /// <summary>The base of the reservation screens' user controls (SpecialRequest).</summary>
    public class UserControlBase : UserControl
    {
    }
}
