/*
 * Renders one product's detail page for a logged-in table user. Page_Load checks the table,
 * product and category ids, builds the navigation buttons and calls ShowProductImg. ShowProductImg
 * can move to a neighbouring product through an application-wide id table. It loads five result
 * tables from Mobile_GetProductImgByID and refreshes that shared table when a sixth comes back.
 * ShowList turns the product, price, item, option and modifier rows into script variables written
 * straight into the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Velrebex.Mobile
{
    public class ProductImg : Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Label lblMenu;
        /// <summary>
        /// Logged-in user; its TableID, OrderStyle and SessionID are sent to the stored procedure,
        /// and its flags go into the script output.
        /// </summary>
        private UserInfo u = null;
        private int CateID = 0;
        private int ProductID = 0;
        private int Action = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }
            else
            {
                // A missing ProductID or CateID parses as 0 through the "0" prefix and then fails
                // the check below.
                ProductID = Convert.ToInt32(string.Format("0{0}", Request.QueryString["ProductID"]));
                CateID = Convert.ToInt32(string.Format("0{0}", Request.QueryString["CateID"]));
                // All three ids must be at least 1. Otherwise the user is sent back to the login
                // page and ShowProductImg never runs.
                if (u.TableID < 1 || ProductID < 1 || CateID <1)
                {
                    Response.Redirect("Login.aspx");
                }
                // The back target is the referring page or, failing that, the category page for
                // this table. It is first encoded as a JavaScript string and then as an HTML
                // attribute, because it sits inside a quoted literal inside the onclick attribute.
                string Url = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : string.Format("Categroy.aspx?TableID={0}", u.TableID)));
                // Format argument {0} is the table id used by the category and order buttons, and
                // {2} is the encoded back URL.
                lblMenu.Text = string.Format("<input  class=\"btnc\" type=\"button\"  onclick=\"Javascript:location.replace('{2}')\" value=\"返回\" />" +
                    "<input  class=\"btnc\" type=\"button\"  onclick=\"Javascript:location.replace('Categroy.aspx?TableID={0}')\" value=\"产品分类\" />" +
                    "<input  class=\"btnc\" type=\"button\"  onclick=\"Javascript:location.replace('ShowOrderInfo.aspx?TableID={0}')\" value=\"查看订单\" /></p>", u.TableID, CateID, Url);
                ShowProductImg();
            }
        }
        /// <summary>
        /// Chooses which product to show, calls the procedure and hands its tables to ShowList. Any
        /// exception sends the user to the site root.
        /// </summary>
        protected void ShowProductImg()
        {
            DataTable dtProduct = null;
            DataTable dtPrice = null;
            DataTable dtItems = null;
            DataTable dtOptions = null;
            DataTable dtModifiers = null;
            // Application state is shared by every user and request. It holds the last id table
            // returned by the procedure, with an ID column and a ProductID column.
            Object ProductIDs = Application.Get("ProductImgIDs");
            bool FlagIsFirst = true;
            if (ProductIDs != null)
            {
                DataTable dt = ProductIDs as DataTable;
                // Finds the cached row for the current product so its position ID can be shifted.
                // If the product is not in the table, ProductID stays as requested.
                DataRow[] dr = dt.Select(string.Format("ProductID='{0}'", ProductID));
                if (dr.Length > 0)
                {
                    int id = Convert.ToInt32(dr[0]["ID"]);
                    if(Action >0)
                    {
                        id++;
                    }
                    else if (Action < 0)
                        id--;
                    // With product 57 at ID 3 and Action 1, this looks up ID 4 and shows that
                    // row's product instead. When no such row exists, the product and FlagIsFirst
                    // stay unchanged.
                    DataRow[] drs = dt.Select(string.Format("id='{0}'", id));
                    if(drs.Length>0)
                    {
                        ProductID = Convert.ToInt32(drs[0]["ProductID"]);
                        // FlagIsFirst tells the procedure whether the product came straight from
                        // the request (true) or from moving through the cached table (false).
                        FlagIsFirst = false;
                    }
                }
            }
            string conn = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection sqlConn = new SqlConnection(conn))
                {
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = sqlConn;
                    comm.CommandText = "dbo.Mobile_GetProductImgByID";
                    comm.CommandType = CommandType.StoredProcedure;
                    try
                    {
                        comm.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                        comm.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        comm.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        comm.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        comm.Parameters.Add(new SqlParameter("@Action", Action));
                        comm.Parameters.Add(new SqlParameter("@FlagIsFirst", FlagIsFirst));
                        SqlDataAdapter adap = new SqlDataAdapter(comm);
                        DataSet ds = new DataSet();
                        adap.Fill(ds);
                        // The result tables are read by position: product, prices, items, options,
                        // modifiers, and an optional sixth id table.
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dtProduct = ds.Tables[0];
                            dtPrice = ds.Tables[1];
                            dtItems = ds.Tables[2];
                            dtOptions = ds.Tables[3];
                            dtModifiers = ds.Tables[4];

                            ShowList(dtProduct, dtPrice, dtItems, dtOptions, dtModifiers);

                            // A sixth table replaces the shared id table for all later requests.
                            if(ds.Tables.Count==6)
                            {
                                Application.Set("ProductImgIDs", ds.Tables[5]);
                            }
                        }
                        comm.Dispose();
                    }
                    finally
                    {
                        if (comm != null) ((IDisposable)comm).Dispose();
                    }
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            catch
            {
                // Redirect to the root on any database or rendering error, so no partial product
                // page is shown.
                Response.Redirect("/");
            }
        }
        /// <summary>
        /// Takes the product's default price, the full price lists, the quantity, options and
        /// modifiers, and writes them into one script block.
        /// </summary>
        private void ShowList(DataTable dtProduct, DataTable dtPrice, DataTable dtItems, DataTable dtOptions, DataTable dtModifiers)
        {
            // Works on a copy so that filtering does not touch the table from the DataSet.
            DataTable dt = dtProduct.Copy();
            DataRow[] drProduct = dt.Select();
            string Price = "";
            string PriceTypeID = "1";
            string PriceName = string.Empty;

            string Prices = "";
            string PriceTypeIDs = "";
            string PriceNames = string.Empty;

            StringBuilder sbOptions = new StringBuilder();
            StringBuilder sbModifiers = new StringBuilder();

            double UnitPrice = 0;
            double Qty = 0;
            // Excludes one named price type and sorts by Price ascending, so index 0 is the
            // cheapest remaining price and becomes the default.
            DataRow[] drPrice = dtPrice.Select(string.Format("ProductPriceTypeName <>'厢房'", PriceTypeID), "Price ASC");
            // Products with CostCentreID 8 go through extra checks against the excluded price type
            // before the default is set. All other products use the plain loop further down.
            int chuangfang = Convert.ToInt32(drProduct[0]["CostCentreID"]);
            if (chuangfang == 8)
            {
                // Checks whether this product also has a price of the excluded type.
                DataRow[] drs = dtPrice.Select(string.Format(" ProductPriceTypeName = '厢房'"));
                if (drs.Length>0)
                {
                    for (int i = 0; i < drPrice.Length; i++)
                    {
                        // Each price, type id and type name is appended with a trailing '|'.
                        // Prices 18 and 25 give "18|25|".
                        Prices += string.Format("{0}|", Convert.ToDouble(drPrice[i]["Price"]));
                        PriceTypeIDs += string.Format("{0}|", drPrice[i]["ProductPriceTypeID"]);
                        PriceNames += string.Format("{0}|", drPrice[i]["ProductPriceTypeName"]);
                        // In this branch the first row becomes the default only if the product
                        // copy also matches the excluded type name. The full lists are filled
                        // whatever the outcome.
                        if (PriceName.IndexOf("会员") < 0)
                        {
                            drs = dt.Select(string.Format(" ProductPriceTypeName ='厢房'"));
                            if (drs.Length > 0)
                            {
                                if (i == 0)
                                {
                                    UnitPrice = Convert.ToDouble(drPrice[i]["Price"]);
                                    PriceTypeID = string.Format("{0}", drPrice[i]["ProductPriceTypeID"]);
                                    PriceName = string.Format("{0}", drPrice[i]["ProductPriceTypeName"]);
                                    Price = string.Format("  ￥{0} /{1}", UnitPrice, PriceName);
                                }
                            }
                        }
                        else
                        {
                            if (i == 0)
                            {
                                UnitPrice = Convert.ToDouble(drPrice[i]["Price"]);
                                PriceTypeID = string.Format("{0}", drPrice[i]["ProductPriceTypeID"]);
                                PriceName = string.Format("{0}", drPrice[i]["ProductPriceTypeName"]);
                                Price = string.Format("  ￥{0} /{1}", UnitPrice, PriceName);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < drPrice.Length; i++)
                    {
                        Prices += string.Format("{0}|", Convert.ToDouble(drPrice[i]["Price"]));
                        PriceTypeIDs += string.Format("{0}|", drPrice[i]["ProductPriceTypeID"]);
                        PriceNames += string.Format("{0}|", drPrice[i]["ProductPriceTypeName"]);
                        if (i == 0)
                        {
                            UnitPrice = Convert.ToDouble(drPrice[i]["Price"]);
                            PriceTypeID = string.Format("{0}", drPrice[i]["ProductPriceTypeID"]);
                            PriceName = string.Format("{0}", drPrice[i]["ProductPriceTypeName"]);
                            Price = string.Format("  ￥{0} /{1}", UnitPrice, PriceName);
                        }
                    }
                }
            }
            else
            {
                // Normal case: every price is added to the lists, and the first (cheapest) one
                // sets UnitPrice, PriceTypeID, PriceName and the display text.
                for (int i = 0; i < drPrice.Length; i++)
                {
                    Prices += string.Format("{0}|", Convert.ToDouble(drPrice[i]["Price"]));
                    PriceTypeIDs += string.Format("{0}|", drPrice[i]["ProductPriceTypeID"]);
                    PriceNames += string.Format("{0}|", drPrice[i]["ProductPriceTypeName"]);
                    if (i == 0)
                    {
                        UnitPrice = Convert.ToDouble(drPrice[i]["Price"]);
                        PriceTypeID = string.Format("{0}", drPrice[i]["ProductPriceTypeID"]);
                        PriceName = string.Format("{0}", drPrice[i]["ProductPriceTypeName"]);
                        Price = string.Format("  ￥{0} /{1}", UnitPrice, PriceName);
                    }
                }
            }

            DataRow[] drItems = dtItems.Select();
            if (drItems.Length > 0)
            {
                // Only the first item row gives Qty, rounded to two decimals, so 1.256 becomes
                // 1.26. With no item rows Qty stays 0.
                Qty = Math.Round(Convert.ToDouble(drItems[0]["Qty"]), 2);
            }
            DataRow[] drOptions = dtOptions.Select();
            if (drOptions.Length > 0)
            {
                for (int i = 0; i < drOptions.Length; i++)
                {
                    // Options and modifiers are joined as HTML lines, one name per row.
                    sbOptions.AppendFormat("{0}<br />", drOptions[i]["OptionName"]);
                }
            }
            DataRow[] drModifiers = dtModifiers.Select();
            if (drModifiers.Length > 0)
            {
                for (int i = 0; i < drModifiers.Length; i++)
                {
                    sbModifiers.AppendFormat("{0}<br />", drModifiers[i]["ProductName"]);
                }
            }
            // The boolean product flags become 1 or 0 so they can be written as bare script
            // numbers.
            int FlagIsModifier = Convert.ToBoolean(drProduct[0]["FlagModifier"]) ? 1 : 0;
            int FlagIsCombo = Convert.ToBoolean(drProduct[0]["FlagIsCombo"]) ? 1 : 0;
           
            // An empty Price means no price row set the default, so a fixed text label is shown
            // instead of an amount.
            if (Price.Length < 1)
            {
                Price = "时价";
            }
            string Img = string.Format("{0}", drProduct[0]["ImageFile"]);
            // A name shorter than 3 characters, or one with no file under img/Product/i, falls
            // back to Product.jpg.
            if (Img.Length < 3 || !System.IO.File.Exists(Server.MapPath("img/Product/i/" + Img)))
            {
                Img = "Product.jpg";
            }
            // Empty option or modifier lists get a fixed placeholder label.
            if (sbOptions.Length < 1)
                sbOptions.Append("备注");
            if (sbModifiers.Length < 1)
                sbModifiers.Append("做法");
            StringBuilder sbDes = new StringBuilder();
            sbDes.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");
            sbDes.AppendLine(string.Format("var UserID={0};", u.UserID));
            sbDes.AppendLine(string.Format("var TableID={0};", u.TableID));
            sbDes.AppendLine(string.Format("var OrderID='{0}';", u.TableID));
            sbDes.AppendLine(string.Format("var CateID='{0}';", CateID));
            sbDes.AppendLine(string.Format("var ProductID={0};", ProductID));
            // Single quotes in text are replaced with a full-width quote so they cannot end the
            // surrounding '...' script literal.
            sbDes.AppendLine(string.Format("var ProductName='{0}';", drProduct[0]["ProductName"].ToString().Replace("'", "‘")));
            sbDes.AppendLine(string.Format("var UnitPrice='{0}';", UnitPrice));
            sbDes.AppendLine(string.Format("var Qty='{0}';", Qty));
            sbDes.AppendLine(string.Format("var ProductPriceTypeID='{0}';", PriceTypeID));
            sbDes.AppendLine(string.Format("var FlagIsModifier={0};", FlagIsModifier));
            sbDes.AppendLine(string.Format("var FlagIsCombo={0};", FlagIsCombo));
            sbDes.AppendLine(string.Format("var Price='{0}';", Price));
            sbDes.AppendLine(string.Format("var Img='{0}';", Img));
            // The description is trimmed, and its CRLF line breaks become <br> so it fits on one
            // script line.
            sbDes.AppendLine(string.Format("var Desc='{0}';", drProduct[0]["Description"].ToString().Trim().Replace("'", "‘").Replace("\r\n", "<br>")));
            sbDes.AppendLine(string.Format("var Options='{0}';", sbOptions.ToString().Replace("'", "‘")));
            sbDes.AppendLine(string.Format("var Modifiers='{0}';", sbModifiers.ToString().Replace("'", "‘")));
            sbDes.AppendLine(string.Format("var ShowTakeOutButton='{0}';", u.FlagShowTakeOutButton ? 1 : 0));
            sbDes.AppendLine(string.Format("var FlagHiddenOptionInMobile='{0}';", Convert.ToBoolean(drProduct[0]["FlagHiddenOptionInMobile"]) ? 1 : 0));
            sbDes.AppendLine(string.Format("var HiddenOption={0};", u.FlagHiddenOption ? 1 : 0));
            // These keep the trailing-separator form built above, so client code splitting on '|'
            // gets an empty last element.
            sbDes.AppendLine(string.Format("var Prices='{0}';", Prices));
            sbDes.AppendLine(string.Format("var ProductPriceTypeIDs='{0}';", PriceTypeIDs));
            sbDes.AppendLine(string.Format("var ProductPriceTypeNames='{0}';", PriceNames));
            sbDes.AppendLine(string.Format("var DefaultOptionCategoryID='{0}';", drProduct[0]["DefaultOptionCategoryID"]));
            sbDes.AppendLine("</script>");
            
            // The script block is written directly to the response, ahead of the page's rendered
            // markup.
            Response.Write(sbDes.ToString());
        }
    }
}
