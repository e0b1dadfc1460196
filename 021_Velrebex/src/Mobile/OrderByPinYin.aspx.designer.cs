namespace Velrebex.Mobile
{
    public partial class OrderByPinYin
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TableValue;
    }
}
