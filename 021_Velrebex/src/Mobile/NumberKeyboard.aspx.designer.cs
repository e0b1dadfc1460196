namespace Velrebex.Mobile
{

    public partial class NumberKeyboard
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
