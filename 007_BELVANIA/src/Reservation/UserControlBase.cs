using System.Windows.Forms;

namespace BELVANIA.Reservation
{
    /// <summary>The base of the reservation screens' user controls (SpecialRequest).</summary>
    public class UserControlBase : UserControl
    {
        /// <summary>Sets up the control's state before its mode is applied; the derived controls add their own.</summary>
        protected virtual void Initialize()
        {
        }
    }
}
