namespace Velrebex.Mobile
{
    public partial class MainMenu
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ModifyProduct;
    }
}
