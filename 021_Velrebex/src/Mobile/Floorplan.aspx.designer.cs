namespace Velrebex.Mobile
{

    public partial class Floorplan
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl content;
    }
}
