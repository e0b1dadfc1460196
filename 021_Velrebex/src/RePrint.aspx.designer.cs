namespace Velrebex
{
    public partial class RePrint
    {
        protected global::System.Web.UI.WebControls.Label LblOrderInfo;
    }
}
