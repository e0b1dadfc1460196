namespace Velrebex.Mobile
{
    public partial class ItemPrice
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Label ProductName;
    }
}
