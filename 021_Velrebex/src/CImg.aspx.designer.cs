namespace Velrebex
{
    public partial class CImg
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl script;
    }
}
