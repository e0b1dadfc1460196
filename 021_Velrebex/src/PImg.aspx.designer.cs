namespace Velrebex
{
    public partial class PImg
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl script;
    }
}
