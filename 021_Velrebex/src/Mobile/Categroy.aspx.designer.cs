namespace Velrebex.Mobile
{
    public partial class Categroy
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Menu;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TableValue;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PeopleValue;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl productlist;
    }
}
