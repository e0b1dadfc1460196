namespace Velrebex.Mobile
{
    public partial class SelectTable
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnBack;
    }
}
