namespace Velrebex.Mobile
{
    public partial class ProductPrice
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.WebControls.Label ProductName;
    }
}
