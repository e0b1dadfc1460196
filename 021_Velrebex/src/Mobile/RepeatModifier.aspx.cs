/*
 * Builds a modifier picker for an existing order item. ShowProductList parses ItemID, runs
 * Mobile_GetModifiersForRepeat and uses three result tables: the item, its modifier groups and the
 * modifier products in each group. It writes a script block defining a client Dictionary of
 * per-group min, max and name objects plus ModifierGroupIDs. It then renders one clickable div per
 * modifier into LblInfo and appends a second script that calls SetDefault for each group's default
 * modifier. Any failure redirects to the site root.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace Velrebex.Mobile
{
    public partial class RepeatModifier : System.Web.UI.Page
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
        protected void ShowProductList()
        {
            Guid ItemID = Guid.Empty;
            try
            {
                // A missing or malformed ItemID leaves Guid.Empty, which is still sent to the
                // procedure.
                ItemID = Guid.Parse(string.Format("{0}", Request["ItemID"]));
            }
            catch { }
            string ItemName = string.Empty;
            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection Conn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = Conn;
                    cmd.CommandText = "dbo.Mobile_GetModifiersForRepeat";
                    cmd.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(ds);
                        cmd.Dispose();
                    }
                    finally
                    {
                        if (cmd != null)
                            ((IDisposable)cmd).Dispose();
                    }
                    Conn.Close();
                    Conn.Dispose();
                }
                DataRow[] DTCurItemCrows = ds.Tables[0].Select();
                DataRow[] DTModifierGroupCrows = ds.Tables[1].Select();
                // The item name comes from the first row of table 0. If that table is empty, the
                // indexer throws and the outer catch redirects.
                ItemName = DTCurItemCrows[0]["ItemName"].ToString();
                string s = string.Empty;
                s += "<script>";
                s += "var ItemID='" + ItemID + "';";
                s += "var ProductName='" + System.Web.HttpUtility.JavaScriptStringEncode(ItemName) + "';";
                // Defines a client-side Dictionary that will hold one object per modifier group,
                // keyed by group ID.
                s += "function Dictionary() { this.data = new Array(); this.put = function (key, value) { this.data[key] = value; }; this.get = function (key) { return this.data[key];};  this.remove = function (key) { this.data[key] = null; };this.isEmpty = function () {return this.data.length == 0;}; this.size = function () { return this.data.length; }; } ;var d = new Dictionary();";
                StringBuilder sb = new StringBuilder();
                StringBuilder sbDefault = new StringBuilder();
                sbDefault.AppendLine("<script>");
                string ALLModifierGroupID = "";
                if (DTModifierGroupCrows.Length > 0)
                {
                    // Starting from 0, the loop skips a row whose ModifierGroupID equals the
                    // previous row's, so consecutive duplicate group rows render once. Duplicates
                    // that are not adjacent render again.
                    int ModifierGroupID = 0;
                    foreach (DataRow dr in DTModifierGroupCrows)
                    {
                        if (Convert.ToInt32(dr["ModifierGroupID"]) == ModifierGroupID)
                            continue;
                        ModifierGroupID = Convert.ToInt32(dr["ModifierGroupID"]);
                        DataRow[] data = ds.Tables[2].Select(string.Format("ModifierGroupID='{0}' ", ModifierGroupID));
                        // A group with no modifier products gets no heading, no script object and
                        // no entry in ModifierGroupIDs.
                        if (data.Length > 0)
                        {
                            sb.AppendLine(string.Format("<div class=s100>{0}</div><div>", System.Web.HttpUtility.HtmlEncode(dr["ModifierGroupName"].ToString())));
                            s += string.Format("var comObj_{0}=new Object();comObj_{0}.Min={1};comObj_{0}.Max={2};comObj_{0}.Txt='{3}';", ModifierGroupID, dr["MinimumSelection"], dr["MaximumSelection"], System.Web.HttpUtility.JavaScriptStringEncode(dr["ModifierGroupName"].ToString()));
                            foreach (DataRow dr1 in data)
                            {
                                // The name is JavaScript-encoded and then attribute-encoded
                                // because it sits inside a quoted string within the onClick
                                // attribute. The div id i_group_product lets script find each
                                // choice.
                                sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{1}' onClick=\"m_Click({0},'{1}','{2}','{3}')\">{4}</div>", ModifierGroupID, dr1["ProductID"], DTCurItemCrows[0]["ItemID"], System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode(dr1["ProductName"].ToString())), System.Web.HttpUtility.HtmlEncode(dr1["ProductName"].ToString())));
                            }
                            sb.AppendLine("</div>");
                            // Cur starts at 0 for each group before the object is stored in d
                            // under the group ID.
                            s += string.Format("comObj_{0}.Cur=0;d.put({0}, comObj_{0});", ModifierGroupID);
                            ALLModifierGroupID += "," + ModifierGroupID;
                        }
                    }
                    // The list is built with a leading comma that Substring(1) removes. Groups 4
                    // and 9 give '4,9', and no groups give an empty string.
                    s += string.Format("var ModifierGroupIDs='{0}';", ALLModifierGroupID.Length > 0 ? ALLModifierGroupID.Substring(1) : string.Empty);

                    // Walks all group rows again and calls SetDefault for each modifier whose
                    // ProductID equals the group's DefaultModifierID. A group without a matching
                    // product gets no call.
                    foreach (DataRow dr in DTModifierGroupCrows)
                    {
                        DataRow[] data = ds.Tables[2].Select(string.Format("ModifierGroupID='{0}' ", dr["ModifierGroupID"]));

                        foreach (DataRow dr1 in data)
                        {
                            if (Convert.ToInt32(dr["DefaultModifierID"]) == Convert.ToInt32(dr1["ProductID"]))
                            {
                                sbDefault.AppendLine(string.Format("SetDefault({0},'{1}','{2}','{3}');", dr["ModifierGroupID"]
                                    , dr1["ProductID"], DTCurItemCrows[0]["ItemID"], System.Web.HttpUtility.JavaScriptStringEncode(dr1["ProductName"].ToString())));
                            }
                        }
                    }
                }
                s += "</script>";
                Response.Write(s);
                sbDefault.AppendLine("</script>");
                Title = System.Web.HttpUtility.HtmlEncode(ItemName);
                lblTitle.Text = string.Format("<div class=s100>{0}</div>", System.Web.HttpUtility.HtmlEncode(ItemName));
                // sbDefault is appended after the modifier divs, so its SetDefault calls run once
                // those elements exist in the page.
                LblInfo.Text = sb.ToString() + "<br><br>" + sbDefault.ToString();
                back.Text = string.Format("<div class=s100></div><div ><input class=ocat type='button' value='取消'  onClick='Cancel_Click()'></input></div><div ><input class=ocat type='button' value='确定'  onClick='OK_Click()'></input></div><div class=s100></div>");
            }
            catch
            {
                Response.Redirect("/");
            }
        }
    }
}
