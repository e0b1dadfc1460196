namespace Wx
{
    public partial class WxCustomerReg
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm f;
        protected global::System.Web.UI.WebControls.HiddenField WxID;
        protected global::System.Web.UI.WebControls.HiddenField TableID;
        protected global::System.Web.UI.WebControls.HiddenField StoreCode;
        protected global::System.Web.UI.WebControls.HiddenField EventType;
        protected global::System.Web.UI.WebControls.Label Desc;
        protected global::System.Web.UI.WebControls.Label tfrom;
    }
}
