namespace Velrebex
{
    public partial class Share
    {
        protected global::System.Web.UI.WebControls.Label LblInfo;
    }
}
