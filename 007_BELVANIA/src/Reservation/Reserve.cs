using System.Windows.Forms;
using BELVANIA.ValnoLor;

namespace BELVANIA.Reservation
{
    /// <summary>
    /// The floor plan's reservation entry (App.Reserve, made when ReserveEnabled is set): Open shows the
    /// reservation list over the floor plan, from which reservations are made, seated and cancelled.
    /// </summary>
    public class Reserve
    {
        private readonly frmValnoLor _floorPlan;

        public Reserve(frmValnoLor floorPlan)
        {
            _floorPlan = floorPlan;
        }

        public void Open()
        {
            using (frmPhoneReservationList frm = new frmPhoneReservationList())
            {
                if (_floorPlan != null && !_floorPlan.IsDisposed) frm.ShowDialog(_floorPlan);
                else frm.ShowDialog();
            }
        }
    }
}
