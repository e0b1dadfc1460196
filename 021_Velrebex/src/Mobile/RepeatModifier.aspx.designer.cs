namespace Velrebex.Mobile
{
    public partial class RepeatModifier
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label LblInfo;
        protected global::System.Web.UI.WebControls.Label back;
    }
}
