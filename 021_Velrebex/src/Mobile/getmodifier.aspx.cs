/*
 * Shows the modifier choices for one product, either as a new order line or as an existing one
 * identified by ItemID, with a link back to the page it came from. ShowProductList reads the
 * request and calls dbo.Mobile_GetModifiers with the user's table, order style and session. It
 * expects three tables: the product row, the modifier groups, and the options keyed by
 * ModifierGroupID. It writes JavaScript globals and a Min/Max/Cur object per group registered in
 * dictionary d, renders clickable options per group, then adds a script that preselects each
 * group's default. Any failure redirects to the site root.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace Velrebex.Mobile
{
    public partial class GetModifier : System.Web.UI.Page
    {
        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            try
            {
                ShowProductList();
            }
            catch
            {
                Response.Redirect("/");
            }
        }


        ///  <summary>
        ///  显示当前菜单
        ///  </summary>
        protected void ShowProductList()
        {
            Guid SessID = Guid.Empty;
            try
            {
                // A missing or malformed ItemID leaves Guid.Empty, which later marks a new line
                // and selects Close_Click(0).
                SessID = Guid.Parse(string.Format("{0}", Request["ItemID"]));
            }
            catch
            {
            }
            // The leading 0 turns a missing value into 0 and leaves digits intact: CateID=12
            // becomes "012", which parses to 12.
            int CateID = Convert.ToInt32(string.Format("0{0}", Request["CateID"]));
            int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
            // FlagToGo must read True or False in any case, and ProductPriceTypeID below must be
            // present and numeric; otherwise they throw outside the inner try, and Page_Load's
            // catch redirects to the root.
            bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
            int ProductPriceTypeID = Convert.ToInt32(string.Format("{0}", Request["ProductPriceTypeID"]));

            // Stays 1 when FlagShowType is missing or not a number.
            int FlagShowType = 1;
            try
            {
                FlagShowType = Convert.ToInt32(string.Format("{0}", Request["FlagShowType"]));
            }
            catch { }
            string title = string.Empty;
            string strCon = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    //存储过程初始化
                    using (SqlCommand myCommand = new SqlCommand())
                    {
                        myCommand.Connection = conn;
                        myCommand.CommandText = "dbo.Mobile_GetModifiers";
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        myCommand.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        myCommand.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        myCommand.Parameters.Add(new SqlParameter("@ItemID", SessID));

                        myCommand.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        myCommand.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                        myCommand.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                        SqlDataAdapter da = new SqlDataAdapter(myCommand);
                        da.Fill(ds);
                        myCommand.Dispose();
                    }
                    conn.Close();
                    conn.Dispose();
                }
                // The product table must hold at least one row, or the indexing on the next lines
                // throws and the catch redirects.
                DataRow[] drProduct = ds.Tables[0].Select();
                DataRow[] drModifies = ds.Tables[1].Select();
                title = drProduct[0]["ItemName"].ToString();
                StringBuilder SendBackStr = new StringBuilder();
                SendBackStr.Append("<script>");
                SendBackStr.Append("var CateID='" + CateID + "';");
                SendBackStr.Append("var TableID='" + u.TableID + "';");
                SendBackStr.Append("var ProductID='" + ProductID + "';");
                SendBackStr.Append("var ItemID='" + SessID + "';");
                SendBackStr.Append("var ProductPriceTypeID='" + ProductPriceTypeID + "';");
                SendBackStr.Append("var ProductName='" + HttpUtility.JavaScriptStringEncode(title) + "';");
                SendBackStr.Append("var FlagShowType=" + FlagShowType + ";");
                //dict
                SendBackStr.Append("function Dictionary() { this.data = new Array(); this.put = function (key, value) { this.data[key] = value; }; this.get = function (key) { return this.data[key];}; this.remove = function (key) { this.data[key] = null; };this.isEmpty = function () {return this.data.length == 0;}; this.size = function () { return this.data.length; }; } ;var d = new Dictionary();");


                string backfile = string.Format("{0}", Request["backfile"]);
                // Only a well-formed relative URL is kept; an absolute one is dropped, leaving a
                // link that starts with ? and so points at the current page with the new query.
                if (!Uri.IsWellFormedUriString(backfile, UriKind.Relative))
                {
                    backfile = string.Empty;
                }
                // URL-encoded so that each value stays a single query parameter when echoed back.
                string PY = HttpUtility.UrlEncode(string.Format("{0}", Request["PY"]));
                string Ypos = HttpUtility.UrlEncode(string.Format("{0}", Request["Ypos"]));
                // The fragment is #p followed by the product ID, for example #p12, which targets
                // the element with that id on the returned page.
                back.Text = string.Format("<a id='cid' href='{0}?TableID={1}&CateID={2}&ProductID={3}&PY={4}&Ypos={5}#p{3}'></a>", HttpUtility.HtmlAttributeEncode(backfile), u.TableID, CateID, ProductID, PY, Ypos);
                StringBuilder sb = new StringBuilder();
                StringBuilder sbIns = new StringBuilder();
                sbIns.AppendLine("<script>");
                if (drModifies.Length > 0)
                {
                    // Remembers the last group rendered, so consecutive rows of the same group are
                    // drawn once; rows must arrive grouped by ModifierGroupID, and a group with ID
                    // 0 equals the start value and is skipped.
                    int ModifierGroupID = 0;
                    foreach (DataRow group in drModifies)
                    {
                        if (Convert.ToInt32(group["ModifierGroupID"]) == ModifierGroupID)
                        {
                            continue;
                        }
                        ModifierGroupID = Convert.ToInt32(group["ModifierGroupID"]);
                        DataRow[] drCates = ds.Tables[2].Select(string.Format("ModifierGroupID='{0}' ", group["ModifierGroupID"]));
                        // A group without options gets no header and no dictionary entry.
                        if (drCates.Length > 0)
                        {
                            sb.AppendLine(string.Format("<div class=s100>{0}</div><div>", HttpUtility.HtmlEncode(group["ModifierGroupName"].ToString())));
                            // Example: group 5 with minimum 1 and maximum 2 emits var comObj_5=new
                            // Object();comObj_5.Min=1;comObj_5.Max=2;.
                            SendBackStr.Append(string.Format("var comObj_{0}=new Object();comObj_{0}.Min={1};comObj_{0}.Max={2};", group["ModifierGroupID"], group["MinimumSelection"], group["MaximumSelection"]));
                            foreach (DataRow option in drCates)
                            {
                                // The name inside the onClick call is JavaScript-string-encoded
                                // and then attribute-encoded because it sits in a JS literal
                                // inside an HTML attribute; the visible text is only HTML-encoded.
                                // The id i_group_product lets script find the option.
                                sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{1}' onClick=\"m_Click({0},'{1}','{2}','{3}')\">{4}</div>", group["ModifierGroupID"], option["ProductID"], drProduct[0]["ItemID"], HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(option["ProductName"].ToString())), HttpUtility.HtmlEncode(option["ProductName"].ToString())));
                            }
                            sb.AppendLine("</div>");
                            // Cur starts at 0 selections, and d.put keys the object by group ID so
                            // that the group's limits can be looked up by that ID.
                            SendBackStr.Append(string.Format("comObj_{0}.Cur=0;d.put({0}, comObj_{0});", group["ModifierGroupID"]));
                        }
                    }

                    // A second pass without the duplicate check: every option whose ProductID
                    // equals its group's DefaultModifierID emits a SetDefault call, so a repeated
                    // group row repeats that call.
                    foreach (DataRow group in drModifies)
                    {
                        DataRow[] drCates = ds.Tables[2].Select(string.Format("ModifierGroupID='{0}' ", group["ModifierGroupID"]));
                        foreach (DataRow option in drCates)
                        {
                            if (Convert.ToInt32(group["DefaultModifierID"]) == Convert.ToInt32(option["ProductID"]))
                            {
                                sbIns.AppendLine(string.Format("SetDefault({0},'{1}','{2}','{3}');", group["ModifierGroupID"], option["ProductID"], drProduct[0]["ItemID"], HttpUtility.JavaScriptStringEncode(option["ProductName"].ToString())));
                            }
                        }
                    }
                }
                SendBackStr.Append("</script>");
                // Written directly during Page_Load, so this script comes before the page's
                // rendered markup, and the globals and d exist before the option markup and the
                // SetDefault calls run.
                Response.Write(SendBackStr.ToString());

                sbIns.AppendLine("</script>");
                Title = HttpUtility.HtmlEncode(title);
                // Guid.Empty means a new line, so the confirm button passes 0; an existing ItemID
                // passes 1.
                if (SessID == Guid.Empty)
                {
                    lblTitle.Text = string.Format("<div class=s10><input class=ocat type='button' value='确定'  onClick='Close_Click(0)'></input></div><div class=s90>{0}</div>", HttpUtility.HtmlEncode(title));
                }
                else
                {
                    lblTitle.Text = string.Format("<div class=s10><input class=ocat type='button' value='确定'  onClick='Close_Click(1)'></input></div><div class=s90>{0}</div>", HttpUtility.HtmlEncode(title));
                }

                // Must follow the lblTitle assignment so that the bottom bar repeats the finished
                // title bar.
                LblButtom.Text = string.Format("<div class=s100></div><div><div class=bcat>{0}</div>", lblTitle.Text);
                // sbIns goes after the option markup so that SetDefault runs only once its target
                // elements exist.
                LblInfo.Text = sb.ToString() + "<br><br>" + sbIns.ToString();
            }
            catch
            {
                Response.Redirect("/");
            }
        }
    }
}
