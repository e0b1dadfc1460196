namespace Velrebex.Mobile
{

    public partial class OrderByAll
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Menu;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TableValue;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PeopleValue;
    }
}
