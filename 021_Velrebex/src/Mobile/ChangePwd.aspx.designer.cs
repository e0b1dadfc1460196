namespace Velrebex.Mobile
{
    public partial class ChangePwd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.TextBox OldPwd;
        protected global::System.Web.UI.WebControls.TextBox NewPwd;
        protected global::System.Web.UI.WebControls.TextBox NewPwdRe;
        protected global::System.Web.UI.WebControls.Button btnLogin;
    }
}
