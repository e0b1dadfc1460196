using BELVANIA.Business;

namespace BELVANIA.Forms.POS
{
    /// <summary>
    /// Picks the driver of a delivery among the users marked for delivery (User.FlagDelivery); SelectedUser
    /// after OK.
    /// </summary>
    public class frmDeliveryUser : FrmSalesUser
    {
        public frmDeliveryUser(string title)
            : base(title, delegate(User u) { return u.FlagDelivery; })
        {
        }
    }
}
