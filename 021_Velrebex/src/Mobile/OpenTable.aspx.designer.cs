namespace Velrebex.Mobile
{
    public partial class OpenTable
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnOK;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TableName;

        protected global::System.Web.UI.HtmlControls.HtmlInputText people;

        protected global::System.Web.UI.HtmlControls.HtmlInputText salesuser;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl script;
    }
}
