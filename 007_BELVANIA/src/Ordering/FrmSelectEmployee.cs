using BELVANIA.Business;

namespace BELVANIA.Forms.POS
{
    /// <summary>
    /// Picks the server of a new order among the users who may use the POS (SelectedUser after OK).
    /// </summary>
    public class FrmSelectEmployee : FrmSalesUser
    {
        public FrmSelectEmployee()
            : base(Language.Get("SelectEmployee", "选择服务员"), delegate(User u) { return u.FlagAccessPOS; })
        {
        }
    }
}
