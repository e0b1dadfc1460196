namespace Velrebex
{
    public partial class OrderByQr
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl headMenu;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl content;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Infotool;
    }
}
