namespace Velrebex.Mobile
{
    public partial class AddProductNote
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label LblInfo;
    }
}
