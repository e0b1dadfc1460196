namespace Velrebex.Mobile
{
    public partial class ChangeTable
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText TableSrc;
    }
}
