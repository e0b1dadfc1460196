/*
 * Builds a mobile combo-selection page for a logged-in user. Page_Load checks the login and then
 * calls ShowProductList. ShowProductList writes the user, table, item and product identifiers as
 * script variables and runs a stored procedure for the requested product. Its first result table
 * gives the product name and price type, the second the selection groups, and the third the
 * products mapped to each group. Each group becomes a script object holding min, max, label and a
 * running count, and each mapped product becomes a clickable div. Products with a positive default
 * quantity are pre-clicked by script placed after the markup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Configuration;
using Velrebex;

namespace Velrebex.Mobile
{
    public partial class RepeatCombo : System.Web.UI.Page
    {
        /// <summary>
        /// Set on each load by Page_Load. ShowProductList reads UserID and TableID from it, so it
        /// must only run after the login check.
        /// </summary>
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            // Response.Redirect with one argument ends the response, so nothing below runs when
            // there is no user or UserID is below 1.
            if (u == null || u.UserID < 1) Response.Redirect("Login.aspx");
			try 
			{
            ShowProductList();
			}catch
			{ Response.Redirect("/"); }    
        }

        protected void ShowProductList()
        {
            Guid ItemID = Guid.Empty;
            // A missing or malformed ItemID leaves ItemID as Guid.Empty instead of throwing.
            Guid.TryParse(string.Format("{0}", Request["ItemID"]), out ItemID);
            string ProductID = string.Format("{0}", Request["ProductID"]);
            long ProductIDValue;
            // This value is parsed only for the script variable, so a non-numeric ProductID is
            // written as 0. The stored procedure still receives the raw request string.
            long.TryParse(ProductID, NumberStyles.Integer, CultureInfo.InvariantCulture, out ProductIDValue);
            Response.Write("<script>");
            Response.Write("var UserID=" + u.UserID + ";");
            Response.Write("var TableID=" + u.TableID + ";");
            Response.Write("var ItemID='" + ItemID + "';");
            Response.Write("var ProductID=" + ProductIDValue.ToString(CultureInfo.InvariantCulture) + ";");
            Response.Write("</script>");
            string ProductName = string.Empty;
            
            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                DataSet ds = new DataSet();
                using (SqlConnection cnn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnn;
                        cmd.CommandText = "dbo.Mobile_GetCombos";
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The request text goes in as a parameter value and is not concatenated
                        // into the command text.
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        // Fill opens and closes the connection itself and adds one DataTable per
                        // result set. The code below indexes three of them.
                        da.Fill(ds);
                        cmd.Dispose();
                    }
                    cnn.Close();
                    cnn.Dispose();
                }

               string Js=string.Empty;
               // If the first table has no rows, drsProduct[0] throws and the catch redirects to
               // the site root.
               DataRow[] drsProduct = ds.Tables[0].Select();
               DataRow[] drsComboSelection = ds.Tables[1].Select();
               ProductName = drsProduct[0]["ProductName"].ToString();
               int ibComboPriceType = Convert.ToInt32(drsProduct[0]["ComboPriceType"]);
               Js += "<script>";
               Js += "var ComboPriceType=" + ibComboPriceType + ";";
               // A small keyed store in the page script. Each group object is put into it under
               // its ComboSelectionID further down.
               Js +="function Dictionary() { this.data = new Array(); this.put = function (key, value) { this.data[key] = value; }; this.get = function (key) { return this.data[key];}; this.remove = function (key) { this.data[key] = null; };this.isEmpty = function () {return this.data.length == 0;}; this.size = function () { return this.data.length; }; } ;var d = new Dictionary();";
               StringBuilder sbHtml=new StringBuilder();
               StringBuilder sbFunction=new StringBuilder();
               sbFunction.AppendLine("<script>");
               string strJsObject = "";
               if (drsComboSelection.Length > 0)
               {
                   foreach (DataRow drComboSelection in drsComboSelection)
                   {
                       // Selects the mapping rows for the current group. A group with no mapped
                       // products is skipped entirely, so it gets no heading, no script object and
                       // no entry in ModifierGroupIDs.
                       DataRow[] drsComboProductMapping = ds.Tables[2].Select(string.Format("ComboSelectionID='{0}' ", drComboSelection["ComboSelectionID"]));
                       if (drsComboProductMapping.Length > 0)
                       {
                           // The group name heading appears only when the product has more than
                           // one selection group.
                           if (drsComboSelection.Length > 1)
                           {
                               sbHtml.AppendLine(string.Format("<div class=s100>{0}</div><div>", drComboSelection["SelectionName"], drComboSelection["ComboSelectionID"]));
                           }
                           Js += string.Format("var comObj_{0}=new Object();comObj_{0}.Min={1};comObj_{0}.Max={2};comObj_{0}.Txt='{3}';", drComboSelection["ComboSelectionID"], drComboSelection["MinimumSelection"], drComboSelection["MaximumSelection"],HttpUtility.JavaScriptStringEncode(string.Format("{0}", drComboSelection["SelectionName"])));
                           foreach (DataRow drMapping in drsComboProductMapping)
                           {
                               string q=string.Format("{0}", drMapping["DefaultQty"]);
                               sbHtml.AppendLine(string.Format("<div class=st2  id='i_{0}_{1}' onClick=\"Combo_Click('{0}','{1}','{2}')\">{3}</div>", drComboSelection["ComboSelectionID"], drMapping["ProductID"], HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(string.Format("{0}", drMapping["ProductName"]))), HttpUtility.HtmlEncode(string.Format("{0}", drMapping["ProductName"]))));
                               if (q.Length > 0 && Convert.ToDouble(q) > 0)
                               {
                                   sbFunction.AppendLine(string.Format("Combo_Click({0},{1},'{2}');", drComboSelection["ComboSelectionID"], drMapping["ProductID"], HttpUtility.JavaScriptStringEncode(string.Format("{0}", drMapping["ProductName"]))));
                               }
                           }
                           // Cur starts at 0 for every group before any pre-click runs.
                           Js += string.Format("comObj_{0}.Cur=0;d.put({0}, comObj_{0});", drComboSelection["ComboSelectionID"]); 
                           sbHtml.AppendLine("</div>");
                           strJsObject += "," + drComboSelection["ComboSelectionID"].ToString();
                       }
                   }
               }
               Js += string.Format("var ModifierGroupIDs='{0}';", strJsObject.Length > 0 ? strJsObject.Substring(1) : string.Empty);
               Js += string.Format("</script>");
               // Written straight to the response during Page_Load, so d and the group objects are
               // defined ahead of the control markup that holds the pre-click calls.
               Response.Write(Js);
               sbFunction.AppendLine("</script>"); 
               Title = HttpUtility.HtmlEncode(ProductName);
               lblTitle.Text = string.Format("<div class=s90>{0}　　</div>",HttpUtility.HtmlEncode(ProductName));
               // The pre-click script comes after the option divs so that each i_ element already
               // exists when Combo_Click runs.
               LblInfo.Text = sbHtml.ToString()+"<br><br>"+ sbFunction.ToString();

               StringBuilder sb = new StringBuilder();
               sb.AppendLine("<div class=s100>");
               sb.AppendLine("</div>");
               sb.AppendLine("<div class=s10>");
               // The cancel and confirm buttons call del() and ok(). Neither function is emitted
               // by this method.
               sb.AppendLine("<input class=ocat type='button' value='取消'  onClick='del()'></input>");
               sb.AppendLine("</div>");
               sb.AppendLine("<div class=s10>");
               sb.AppendLine("<input class=ocat type='button' value='确定'  onClick='ok()'></input>");
               sb.AppendLine("</div>");
               sb.AppendLine("<div class=s100>");
               sb.AppendLine("</div>"); 
               LblBtn.Text = sb.ToString();
            }
            catch 
            {
                Response.Redirect("/");
            }
        }
    }
}
