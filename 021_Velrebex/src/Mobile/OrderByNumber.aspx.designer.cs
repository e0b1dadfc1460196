namespace Velrebex.Mobile
{
    public partial class OrderByNumber
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel Panel1;
    }
}
