/*
 * Shows the option choices for one ordered product and keeps a link back to the order page.
 * Page_Load checks the login and reads the query values into fields, falling back to defaults on
 * missing or bad input. It then writes a few script variables and a back link limited to relative
 * paths, and calls ShowProductList. That method loads the option categories and options once into
 * Application state and fetches the product row and its already-chosen options through
 * Mobile_GetOption. It hands all four tables to ShowOptions, which renders the buttons as HTML and
 * appends a script that re-selects the saved choices.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

namespace Velrebex.Mobile
{
    public partial class Option : System.Web.UI.Page
    {
        /// <summary>
        /// The logged-in user; ShowProductList and ShowOptions read its TableID, OrderStyle,
        /// SessionID and IsCustomer, so Page_Load must set it first.
        /// </summary>
        UserInfo u = null;
        Guid ItemID = Guid.Empty;
        int CateID = 0;
        int ProductID = 0;
        int DefaultOptionCategoryID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            // The leading '0' turns a missing value into "0", so the ID defaults to 0, while "12"
            // becomes "012" and parses as 12.
            CateID = Convert.ToInt32(string.Format("0{0}", Request["CateID"]));
            ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
            int FlagShowType = 1;
            // A missing value formats as an empty string, so Convert throws and the catch keeps
            // the default of 1.
            try { FlagShowType = Convert.ToInt32(string.Format("{0}", Request["FlagShowType"])); }
            catch { }
            try { DefaultOptionCategoryID = Convert.ToInt32(string.Format("{0}", Request["DefaultOptionCategoryID"])); }
            catch { }
            try { ItemID = Guid.Parse(string.Format("{0}", Request["ItemID"])); }
            catch { }

            // These script variables are written straight to the response ahead of the page's own
            // markup, so client code can read FlagShowType and the requested ItemID.
            Response.Write("<script>");
            Response.Write("var FlagShowType=" + FlagShowType + ";");
            Response.Write("var ItemID='" + ItemID + "';");
            Response.Write("</script>");

            string OrderID = string.Empty;
            string backfile = "order.aspx";
            string PY = string.Empty;
            string CurImgIndex = "";
            try { CurImgIndex = string.Format("{0}", Request["CurImgIndex"]); }
            catch { }
            try { OrderID = string.Format("{0}", Request["OrderID"]); }
            catch { }
            try { backfile = string.Format("{0}", Request["backfile"]); }
            catch { }
            try { PY = string.Format("{0}", Request["PY"]); }
            catch { }
            // Only a relative URI is kept as the return target. Paths beginning with // or a
            // backslash, which browsers can read as a host, are also rejected, and any rejected
            // value falls back to order.aspx.
            Uri backUri;
            if (!Uri.TryCreate(backfile, UriKind.Relative, out backUri) || backfile.StartsWith("//") || backfile.StartsWith("/\\") || backfile.StartsWith("\\"))
            {
                backfile = "order.aspx";
            }
            // Free-text query values are URL-encoded, while the integer IDs are inserted as-is;
            // the fragment repeats ProductID, so ProductID 12 yields ...&ProductID=12&...#p12 to
            // scroll back to that product.
            string backUrl = string.Format("{0}?CurImgIndex={1}&CateID={2}&ProductID={3}&OrderID={4}&PY={5}#p{3}", backfile, HttpUtility.UrlEncode(CurImgIndex), CateID, ProductID, HttpUtility.UrlEncode(OrderID), HttpUtility.UrlEncode(PY));
            // The same URL is HTML-encoded for the hidden anchor's href and
            // JavaScript-string-encoded for the BackUrl script variable, each matching the context
            // it lands in.
            back.Text = string.Format("<a id='cid' href='{0}'></a><Script>var BackUrl='{1}';</Script>", HttpUtility.HtmlEncode(backUrl), HttpUtility.JavaScriptStringEncode(backUrl));

            ShowProductList();
        }
        protected void ShowProductList()
        {
            #region 
            try
            {
                // Option categories and options are cached application-wide; both tables are taken
                // from the cache only when the category entry exists.
                object dictOptionCategory = Application.Get("OptionCategory");
                object dictOption = Application.Get("Option");
                DataTable dtOptionCategory = new DataTable();
                DataTable dtOption = new DataTable();

                if (dictOptionCategory != null)
                {
                    dtOptionCategory = (DataTable)dictOptionCategory;
                    dtOption = (DataTable)dictOption;
                }

                DataTable dt = new DataTable();
                DataTable dt1 = new DataTable();
                string myConnString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                // Parsed again, the same way as in Page_Load, into a local that hides the field.
                int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("0{0}", Request["ProductPriceTypeID"]));
                // FlagToGo must read as True or False; anything else, including a missing value,
                // throws and lands in the catch below.
                bool FlagToGO = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));

                using (SqlConnection cnConnection = new SqlConnection(myConnString))
                {
                    // The cache is filled only when it is empty, and only if the procedure returns
                    // exactly two result sets (categories, then options); otherwise this request
                    // works with empty tables.
                    if (dictOptionCategory == null)
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            cmd.Connection = cnConnection;
                            cmd.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                            cmd.CommandType = CommandType.StoredProcedure;
                            SqlDataAdapter oAdapt = new SqlDataAdapter(cmd);
                            DataSet ds = new DataSet();
                            oAdapt.Fill(ds);
                            cmd.Dispose();
                            if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                            {
                                dtOptionCategory = ds.Tables[0];
                                dtOption = ds.Tables[1];
                                // Stored for all later requests, so changes to option data are not
                                // picked up while these entries remain in Application state.
                                Application.Add("OptionCategory", dtOptionCategory);
                                Application.Add("Option", dtOption);
                            }
                        }
                    }

                    // Returns the product row and its already-chosen options for this user's
                    // table, order style and session.
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cnConnection;
                        cmd.CommandText = "dbo.Mobile_GetOption";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add(new SqlParameter("@ItemID", ItemID));
                        cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        cmd.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                        cmd.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGO));
                        SqlDataAdapter oAdapt = new SqlDataAdapter(cmd);
                        DataSet ds = new DataSet();
                        oAdapt.Fill(ds);
                        cmd.Dispose();
                        // The connection is closed as soon as the data is in memory; ShowOptions
                        // works only on the filled tables.
                        cnConnection.Close();
                        cnConnection.Dispose();
                        // Nothing is rendered unless exactly two result sets come back.
                        if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                        {
                            dt = ds.Tables[0];
                            dt1 = ds.Tables[1];
                            // Show Data
                            ShowOptions(dtOptionCategory, dtOption, dt, dt1, u.TableID, ProductID, ProductPriceTypeID, FlagToGO);
                        }
                    }
                }
            }
            catch
            {
                // Any failure here sends the browser to the site root, including a bad FlagToGo or
                // an empty product table in ShowOptions.
                Response.Redirect("/");
            }
            #endregion
        }

        /// <summary>
        /// Renders the option buttons into LblInfo and the product heading into lblTitle; dtPro
        /// must hold at least one row, and dtOpt lists the options to pre-select.
        /// </summary>
        void ShowOptions(DataTable dtOptionCategory, DataTable dtOption, DataTable dtPro, DataTable dtOpt, int TableID, int ProductID, int ProductPriceTypeID, bool FlagToGo)
        {
            string cuPrice = "0";

            // Positive category IDs are the real choice groups, split into those with
            // FlagUseInstruction true (rendered first) and false. Negative IDs supply the prefix
            // buttons added to each option. All groups are ordered by SortOrder, highest first.
            string OpCategoryWhere = "OptionCategoryID>0";
            DataRow[] Pros = dtPro.Select();
            DataRow[] OptionCategorys = dtOptionCategory.Select(OpCategoryWhere + " and FlagUseInstruction='True'", "SortOrder DESC");
            DataRow[] OptionCategoryus = dtOptionCategory.Select(OpCategoryWhere + " and FlagUseInstruction='False'", "SortOrder DESC");
            DataRow[] NoChoseOptionCategorys = dtOptionCategory.Select("OptionCategoryID<0", "SortOrder DESC");

            // Only the first product row is read; an empty table throws here, and the caller's
            // catch handles it.
            string ItemID = Pros[0]["ItemID"].ToString();

            #region
            StringBuilder sb = new StringBuilder();
            if (OptionCategorys.Length > 0)
            {
                foreach (DataRow dr in OptionCategorys)
                {
                    // Options belonging to this category; a category with none gets no header.
                    DataRow[] drOption = dtOption.Select(string.Format("OptionCategoryID='{0}' ", dr["OptionCategoryID"]));
                    if (drOption.Length > 0)
                    {
                        // The op{ID} anchor lets the page jump to a category, and the button calls
                        // closeWindow().
                        sb.AppendLine(string.Format("<div class=s100><a name='op{1}'></a><div class=s10 id='closeid'><input class=ocat type='button' value='确定'  onClick='closeWindow();'></input></div><div class=s75>{0}</div></div>", dr["OptionCategoryName"], dr["OptionCategoryID"]));

                        foreach (DataRow drOptionRow in drOption)
                        {

                            cuPrice = "0";
                            // PriceNumber picks the price column: 0 or 1 use UnitPrice, 2 uses
                            // Price2, 3 uses Price3, and any other value keeps "0"; for example,
                            // PriceNumber 2 with Price2 3.5 gives "3.5".
                            switch (Convert.ToInt32(dr["PriceNumber"]))
                            {
                                case 0:
                                case 1:

                                    cuPrice = Convert.ToDouble(drOptionRow["UnitPrice"]).ToString();

                                    break;
                                case 2:

                                    cuPrice = Convert.ToDouble(drOptionRow["Price2"]).ToString();

                                    break;
                                case 3:

                                    cuPrice = Convert.ToDouble(drOptionRow["Price3"]).ToString();

                                    break;
                            }
                            // When the category's FlagisInstruction is false, the option itself is
                            // not clickable; instead it gets one Orange button per negative
                            // category, labelled with that category's name followed by the option
                            // name.
                            if (!Convert.ToBoolean(dr["FlagisInstruction"]))
                            {
                                StringBuilder sb1 = new StringBuilder();
                                if (NoChoseOptionCategorys.Length > 0)
                                {
                                    foreach (DataRow drInput in NoChoseOptionCategorys)
                                    {
                                        // The price is recomputed from the negative category's
                                        // PriceNumber but still from this option's price columns,
                                        // so after the loop cuPrice holds the value for the last
                                        // negative category.
                                        cuPrice = "0";
                                        switch (Convert.ToInt32(drInput["PriceNumber"]))
                                        {
                                            case 0:
                                            case 1:

                                                cuPrice = Convert.ToDouble(drOptionRow["UnitPrice"]).ToString();

                                                break;
                                            case 2:

                                                cuPrice = Convert.ToDouble(drOptionRow["Price2"]).ToString();

                                                break;
                                            case 3:

                                                cuPrice = Convert.ToDouble(drOptionRow["Price3"]).ToString();

                                                break;
                                        }

                                        // Math.Abs turns the negative category ID into the
                                        // positive number used in the button id and click call;
                                        // for example, category -3 gives id i_{option}_3.
                                        sb1.AppendFormat("<div  class=st id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}{4}','Orange')\">{3}</div>", drOptionRow["OptionItemID"], cuPrice, Math.Abs(Convert.ToInt32(drInput["OptionCategoryID"])), drInput["OptionCategoryName"], drOptionRow["OptionItemName"]);

                                    }
                                }
                                // Names under three characters get the compact s5 style and longer
                                // ones s5s; the same length rule picks st2 or st2s for the buttons
                                // below.
                                if (drOptionRow["OptionItemName"].ToString().Length < 3)
                                {
                                    sb.AppendLine(string.Format("<div id='i_{1}'>{4}</div><div class=s5  id='i_{0}_{2}'>{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"], sb1));
                                }
                                else
                                {
                                    sb.AppendLine(string.Format("<div id='i_{1}'>{4}</div><div class=s5s  id='i_{0}_{2}'>{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"], sb1));

                                }
                            }
                            else
                            {
                                // With FlagisInstruction true, each option is a single Blue button
                                // carrying its own category ID and price.
                                if (drOptionRow["OptionItemName"].ToString().Length < 3)
                                {
                                    sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Blue')\">{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"]));
                                }
                                else
                                {
                                    sb.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Blue')\">{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"]));
                                }
                            }
                        }
                    }
                }
            }
            // In the second pass, categories with FlagUseInstruction false render as Orange
            // buttons, headed like the first pass but without the closeid wrapper.
            if (OptionCategoryus.Length > 0)
            {
                foreach (DataRow dr in OptionCategoryus)
                {
                    DataRow[] drOption = dtOption.Select(string.Format("OptionCategoryID='{0}' ", dr["OptionCategoryID"]));

                    if (drOption.Length > 0)
                    {
                        sb.AppendLine(string.Format("<div class=s100><a name='op{1}'></a><div class=s10><input class=ocat type='button' value='确定'  onClick='closeWindow();'></input></div><div class=s75>{0}</div></div>", dr["OptionCategoryName"], dr["OptionCategoryID"]));
                        if (u.IsCustomer)
                        {
                            foreach (DataRow drOptionRow in drOption)
                            {
                                // Customers never see the option whose name is the literal 赠送;
                                // other users see every option of the category.
                                if (drOptionRow["OptionItemName"].ToString() != "赠送")
                                {
                                    cuPrice = "0";
                                    switch (Convert.ToInt32(dr["PriceNumber"]))
                                    {
                                        case 0:
                                        case 1:

                                            cuPrice = Convert.ToDouble(drOptionRow["UnitPrice"]).ToString();

                                            break;
                                        case 2:

                                            cuPrice = Convert.ToDouble(drOptionRow["Price2"]).ToString();

                                            break;
                                        case 3:

                                            cuPrice = Convert.ToDouble(drOptionRow["Price3"]).ToString();

                                            break;
                                    }

                                    if (drOptionRow["OptionItemName"].ToString().Length < 3)
                                    {
                                        sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"]));
                                    }
                                    else
                                    {
                                        sb.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"]));

                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (DataRow drOptionRow in drOption)
                            {
                                cuPrice = "0";
                                switch (Convert.ToInt32(dr["PriceNumber"]))
                                {
                                    case 0:
                                    case 1:

                                        cuPrice = Convert.ToDouble(drOptionRow["UnitPrice"]).ToString();

                                        break;
                                    case 2:

                                        cuPrice = Convert.ToDouble(drOptionRow["Price2"]).ToString();

                                        break;
                                    case 3:

                                        cuPrice = Convert.ToDouble(drOptionRow["Price3"]).ToString();

                                        break;
                                }

                                if (drOptionRow["OptionItemName"].ToString().Length < 3)
                                {
                                    sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"]));
                                }
                                else
                                {
                                    sb.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", drOptionRow["OptionItemID"], cuPrice, dr["OptionCategoryID"], drOptionRow["OptionItemName"]));
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            // Each already-chosen option becomes a SelectOption call with the absolute
            // InstructionID, matching the positive IDs used in the button ids, so saved choices
            // show as selected on load.
            StringBuilder sbscript = new StringBuilder();
            DataRow[] Opts = dtOpt.Select();
            if (Opts.Length > 0)
            {
                sbscript.AppendFormat("<Script>").AppendLine();
                foreach (DataRow dr in Opts)
                {
                    sbscript.AppendFormat("SelectOption({0},{1});", dr["OptionID"], Math.Abs(Convert.ToInt32(dr["InstructionID"]))).AppendLine();
                }
                sbscript.AppendFormat("</Script>").AppendLine();
            }


            // The product name is HTML-encoded for both the page title and the heading.
            this.Title = HttpUtility.HtmlEncode(string.Format("{0}", Pros[0]["ProductName"]));

            // The ItemID written here comes from the product row the procedure returned, and it
            // overrides the ItemID variable written in Page_Load from the query string.
            lblTitle.Text = string.Format("<div class=s100>{0}　　</div><Script>var ItemID='{1}';var ProductID={2};var ProductPriceTypeID={3}</Script>", HttpUtility.HtmlEncode(string.Format("{0}", Pros[0]["ProductName"])), ItemID, ProductID, ProductPriceTypeID);
            // The pre-select script follows the option markup, so the elements it targets are
            // already parsed when it runs.
            LblInfo.Text = sb.ToString() + "<br><br>" + sbscript.ToString();

        }
    }
}
