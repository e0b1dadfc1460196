/*
 * Renders a mobile page for picking the items of a combo product for an order. Page_Load sends
 * users without a positive UserID to Login.aspx, then ShowProductList reads the order line from
 * the request, writes it to the client as script variables, and builds a back link. It then loads
 * the combo's header, selection groups and choices through a stored procedure. Each group becomes
 * a script object with Min, Max and Cur counts kept in a Dictionary keyed by selection ID, and
 * each choice becomes a div that calls Combo_Click. Default choices are preselected by a second
 * script that replays Combo_Click, and any exception redirects to the site root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace Velrebex.Mobile
{
    public partial class GetCombo : System.Web.UI.Page
    {
        #region 变量
        /// <summary>
        /// Set in Page_Load; ShowProductList reads UserID and TableID from it, so it must only run
        /// after the login check.
        /// </summary>
        private UserInfo u = null;
        #endregion
        #region 方法

        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            // Response.Redirect ends the response by default, so ShowProductList is reached only
            // for a logged-in user with UserID of at least 1.
            if (u == null || u.UserID < 1) { Response.Redirect("Login.aspx"); }
            try
            {
                ShowProductList();
            }
            catch
            {
                Response.Redirect("/");
            }
        }

        /// <summary>
        /// 产品加载
        /// </summary>
        protected void ShowProductList()
        {
            string orderid = string.Format("{0}", Request["OrderID"]);
            // The "0" prefix lets a missing ProductID parse as 0 instead of throwing: absent gives
            // "0" and 0, while "15" gives "015" and 15. Qty, FlagToGo, UnitPrice and
            // ProductPriceTypeID have no prefix, so a missing one throws and Page_Load redirects
            // to "/".
            int productid = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
            double qty = Convert.ToDouble(string.Format("{0}", Request["Qty"]));
            bool flagtogo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
            double unitprice = Convert.ToDouble(string.Format("{0}", Request["UnitPrice"]));
            int productpricetypeid = Convert.ToInt32(string.Format("{0}", Request["ProductPriceTypeID"]));
            int cateid = Convert.ToInt32(string.Format("0{0}", Request["CateID"]));
            Guid itemid = Guid.Empty;
            double amount = 0;
            // A supplied Amount takes precedence; only if it is missing or unparsable does it
            // become qty times unitprice, e.g. 2 × 12.5 = 25.
            try { amount = Convert.ToDouble(string.Format("{0}", Request["Amount"])); }
            catch { amount = qty * unitprice; }//金额以传递的为准
            // If the text is not a GUID, TryParse leaves itemid as Guid.Empty.
            try { Guid.TryParse(string.Format("{0}", Request["ItemID"]), out itemid); } catch { }

            #region 传递数据至客户端

            // OrderID is the only free text and is JavaScript-encoded; the numbers are written
            // with their default ToString, and FlagToGo becomes the string 'True' or 'False'.
            Response.Write("<script>");
            Response.Write("var UserID=" + u.UserID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            Response.Write("var OrderID='" + HttpUtility.JavaScriptStringEncode(orderid) + "';");
            Response.Write("var ProductID=" + productid + ";");
            Response.Write("var Qty=" + qty + ";");
            Response.Write("var FlagToGo='" + flagtogo + "';");
            Response.Write("var UnitPrice=" + unitprice + ";");
            Response.Write("var Amount=" + amount + ";");
            Response.Write("var ProductPriceTypeID=" + productpricetypeid + ";");
            Response.Write("var CateID=" + cateid + ";");
            Response.Write("</script>");
            #endregion

            #region 后退
            string backfile = string.Format("{0}", Request["backfile"]);
            string py = string.Format("{0}", Request["PY"]);
            Uri backUri;
            // Only a relative URI is kept; anything else is emptied, so the href then begins with
            // the query string.
            if (!Uri.TryCreate(backfile, UriKind.Relative, out backUri)) { backfile = string.Empty; }
            // The product ID is used twice, as a query value and as the fragment, e.g. #p15. PY is
            // URL-encoded before it is attribute-encoded.
            back.Text = string.Format("<a id='cid' href='{0}?TableID={1}&CateID={2}&ProductID={3}&PY={4}#p{3}'></a>",
                HttpUtility.HtmlAttributeEncode(backfile), u.TableID, cateid, productid,
                HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(py)));
            #endregion


            string itemName = string.Empty;
            string constr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection connection = new SqlConnection(constr))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    command.CommandText = "dbo.Mobile_GetCombos";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@ProductID", productid));
                    SqlDataAdapter ada = new SqlDataAdapter(command);
                    // Three result sets are expected: table 0 is the combo header, table 1 the
                    // selection groups, table 2 the choices. If table 0 is empty, drs[0] throws
                    // and the catch redirects to "/".
                    ada.Fill(ds);
                    command.Dispose();
                    connection.Close();
                    connection.Dispose();
                }

                string cs = string.Empty;

                DataRow[] drs = ds.Tables[0].Select();//Combo
                DataRow[] drs1 = ds.Tables[1].Select();//Selection
                itemName = drs[0]["ProductName"].ToString();
                int comboPriceType = Convert.ToInt32(drs[0]["ComboPriceType"]);
                //生成js代码
                cs += "<script>";
                cs += "var ComboPriceType=" + comboPriceType + ";";
                // The script Dictionary stores values on a plain array by key, so size and isEmpty
                // use the array length, which for numeric keys is the highest key plus one.
                cs += "function Dictionary() { this.data = new Array(); this.put = function (key, value) { this.data[key] = value; }; this.get = function (key) { return this.data[key];}; this.remove = function (key) { this.data[key] = null; };this.isEmpty = function () {return this.data.length == 0;}; this.size = function () { return this.data.length; }; } ;var d = new Dictionary();";

                StringBuilder sb = new StringBuilder();//页面显示组名
                StringBuilder sb1 = new StringBuilder();//设置默认数量
                sb1.AppendLine("<script>");
                string ModifierGroupIDs = "";
                if (drs1.Length > 0)
                {
                    foreach (DataRow drk in drs1)
                    {
                        // Only the choices of the current group are selected. A group with none
                        // gets no heading, no script object and no entry in ModifierGroupIDs.
                        DataRow[] drs2 = ds.Tables[2].Select(string.Format("ComboSelectionID='{0}' ", drk["ComboSelectionID"]));
                        if (drs2.Length > 0)
                        {
                            // Group headings are shown only when the combo has more than one
                            // group.
                            if (drs1.Length > 1)
                            {
                                sb.AppendLine(string.Format("<div class=s100>{0}</div><div>", drk["SelectionName"], drk["ComboSelectionID"]));
                            }
                            cs += string.Format("var comObj_{0}=new Object();comObj_{0}.Min={1};comObj_{0}.Max={2};comObj_{0}.Txt='{3}';",
                                drk["ComboSelectionID"], drk["MinimumSelection"], drk["MaximumSelection"], HttpUtility.JavaScriptStringEncode(drk["SelectionName"].ToString()));
                            foreach (DataRow ticDr in drs2)//上面是父节点, 新增SelectionID, 用于设置每组的数量
                            {
                                string DefaultCount = string.Format("{0}", ticDr["DefaultQty"]);
                                //按钮开始
                                sb.AppendLine(string.Format(
                                    "<div class=st2  id='i_{0}_{1}' onClick=\"Combo_Click({0},{1},{2},'{4}')\">{3}</div>",
                                    drk["ComboSelectionID"], ticDr["ProductID"], ticDr["IsModifier"], ticDr["ProductName"],
                                    HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(ticDr["ProductName"].ToString()))));
                                // An empty DefaultQty, including a database null, skips the
                                // default. A positive value queues a single Combo_Click with 0 as
                                // the third argument, however large the default is.
                                if (DefaultCount.Length > 0 && Convert.ToDouble(DefaultCount) > 0)
                                {
                                    sb1.AppendLine(string.Format("Combo_Click({0},{1},{2},'{3}');",
                                    drk["ComboSelectionID"], ticDr["ProductID"], 0, HttpUtility.JavaScriptStringEncode(ticDr["ProductName"].ToString())));
                                }
                                //按钮结束
                            }
                            // Cur starts at 0, and the group object is registered in d under its
                            // selection ID.
                            cs += string.Format("comObj_{0}.Cur=0;d.put({0}, comObj_{0});", drk["ComboSelectionID"]);
                            sb.AppendLine("</div>");
                            ModifierGroupIDs += "," + drk["ComboSelectionID"].ToString();
                        }
                    }
                }


                // Substring(1) drops the leading comma: groups 3 and 7 build ",3,7", which becomes
                // "3,7".
                cs += string.Format("var ModifierGroupIDs='{0}';", ModifierGroupIDs.Length > 0 ? ModifierGroupIDs.Substring(1) : string.Empty);
                cs += string.Format("</script>");
                // Text from Response.Write is sent ahead of the rendered controls. As a result, d
                // and the comObj_ objects exist before the default Combo_Click script in LblInfo
                // runs.
                Response.Write(cs);
                sb1.AppendLine("</script>");
                // The item name is HTML-encoded both for the page title and for the visible title
                // label.
                Title = HttpUtility.HtmlEncode(itemName);
                lblTitle.Text = string.Format("<div class=s90>{0}　　</div>", HttpUtility.HtmlEncode(itemName));
                LblInfo.Text = sb.ToString() + "<br><br>"+sb1.ToString();
                StringBuilder btns = new StringBuilder();
                btns.AppendLine("<div class=s10>");
                btns.AppendLine("<input class=ocat type='button' value='取消'  onClick='del()'></input>");
                btns.AppendLine("</div>");
                btns.AppendLine("<div class=s10>");
                btns.AppendFormat("<input class=ocat type='button' value='确定'  onClick='ok_Click()'></input>", orderid).AppendLine();
                btns.AppendLine("</div>");
                btns.AppendLine("</div>");
                btns.AppendLine("<div class=s100>");
                btns.AppendLine("</div>");
                LblBtn.Text = btns.ToString();
            }
            catch
            {
                Response.Redirect("/");
            }
        }
        #endregion
    }//Clss End
}//NameSpace End
