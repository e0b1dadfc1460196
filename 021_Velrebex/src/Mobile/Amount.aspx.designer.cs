namespace Velrebex.Mobile
{
    public partial class Amount
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Label ProductName;
        protected global::System.Web.UI.WebControls.Label back;
    }
}
