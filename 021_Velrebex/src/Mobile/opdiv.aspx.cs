/*
 * Renders the option and instruction choices for one product on a table's order, entirely through
 * Response.Write. ShowProductList takes the option category and option tables from the
 * application-wide cache, loading and caching them through dbo.Mobile_GetOptionForProductNumber
 * when they are absent. It then calls dbo.Mobile_GetOption for the product row and the options
 * already chosen for it. ShowOptions draws the categories in three groups split by ID sign and
 * FlagUseInstruction, adds price-variant buttons for priced options, and ends with a script that
 * reselects the saved choices. Any error redirects to the site root.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
namespace Velrebex.Mobile
{
    public class opdiv : System.Web.UI.Page
    {
        private UserInfo u = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Redirect ends the response, so ShowProductList only runs for a signed-in user.
                Response.Redirect("Login.aspx");
            }
            ShowProductList();
        }

        ///  <summary>
        ///  显示当前菜单
        ///  </summary>
        protected void ShowProductList()
        {
            try
            {
                // Only the category entry decides whether the database is read; the option table
                // is cast as found, so it is expected to be cached alongside it. AddOption also
                // rewrites the Option entry, and this page then uses that copy.
                Object CategoryCache = Application.Get("OptionCategory");
                Object OptionCache = Application.Get("Option");
                DataTable dtOptionCategory = new DataTable();
                DataTable dtOption = new DataTable();
                if (CategoryCache != null)
                {
                    dtOptionCategory = (DataTable)CategoryCache;
                    dtOption = (DataTable)OptionCache;
                }
                DataTable dtPro = new DataTable();
                DataTable dtOpt = new DataTable();
                string strCon = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                // The leading 0 maps a missing value to 0: TableID=8 becomes "08", which parses to
                // 8. TableID comes from the request here, not from the user's session data.
                int TableID = Convert.ToInt32(string.Format("0{0}", Request["TableID"]));
                int ProductID = Convert.ToInt32(string.Format("0{0}", Request["ProductID"]));
                int ProductPriceTypeID = Convert.ToInt32(string.Format("0{0}", Request["ProductPriceTypeID"]));
                // FlagToGo must read True or False in any case; anything else throws, and the
                // catch redirects.
                bool FlagToGo = Convert.ToBoolean(string.Format("{0}", Request["FlagToGo"]));
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    //存储过程初始化
                    if (CategoryCache == null)
                    {
                        using (SqlCommand myCommand = new SqlCommand())
                        {
                            myCommand.Connection = conn;
                            myCommand.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                            myCommand.CommandType = CommandType.StoredProcedure;
                            // SqlDataAdapter.Fill opens the closed connection itself and closes it
                            // again afterwards, which is why conn is never opened explicitly.
                            SqlDataAdapter da = new SqlDataAdapter(myCommand);
                            DataSet ds = new DataSet();
                            da.Fill(ds);
                            myCommand.Dispose();
                            if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                            {
                                dtOptionCategory = ds.Tables[0];
                                dtOption = ds.Tables[1];
                                Application.Add("OptionCategory", dtOptionCategory);
                                Application.Add("Option", dtOption);
                            }
                        }
                    }

                    using (SqlCommand myCommand = new SqlCommand())
                    {
                        myCommand.Connection = conn;
                        myCommand.CommandText = "dbo.Mobile_GetOption";
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add(new SqlParameter("@TableID", TableID));
                        myCommand.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                        myCommand.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                        myCommand.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                        myCommand.Parameters.Add(new SqlParameter("@ProductPriceTypeID", ProductPriceTypeID));
                        myCommand.Parameters.Add(new SqlParameter("@FlagToGo", FlagToGo));
                        SqlDataAdapter da = new SqlDataAdapter(myCommand);
                        DataSet ds = new DataSet();
                        da.Fill(ds);
                        myCommand.Dispose();
                        // The filled DataSet is disconnected, so the connection can be released
                        // before the tables are used.
                        conn.Close();
                        conn.Dispose();
                        // Any result other than exactly two tables writes nothing for the product.
                        if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                        {
                            dtPro = ds.Tables[0];
                            dtOpt = ds.Tables[1];
                            ShowOptions(dtOptionCategory, dtOption, dtPro, dtOpt, TableID, ProductID, ProductPriceTypeID, FlagToGo);
                        }
                    }
                }
            }
            catch
            {
                Response.Redirect("/");
            }
        }

        ///  <summary>
        ///  显示产品列表
        ///  </summary>
        private void ShowOptions
            (DataTable dtOptionCategory,
            DataTable dtOption,
            DataTable dtPro,
            DataTable dtOpt,
            int TableID,
            int ProductID,
            int ProductPriceTypeID,
            bool FlagToGo)
        {
            // Table 0 must contain the product row; indexing drPro[0] throws otherwise, and
            // ShowProductList's catch redirects.
            DataRow[] drPro = dtPro.Select();

            // Positive IDs are split by FlagUseInstruction, with true going to drNOTINS and false
            // to drIns; negative IDs are price categories. Each list is ordered by SortOrder
            // descending, which is the drawing order.
            DataRow[] drNOTINS = dtOptionCategory.Select("OptionCategoryID>0 and FlagUseInstruction='True'", "SortOrder DESC");

            DataRow[] drIns = dtOptionCategory.Select("OptionCategoryID>0 and FlagUseInstruction='False'", "SortOrder DESC");
            DataRow[] drPrice = dtOptionCategory.Select("OptionCategoryID<0", "SortOrder DESC");



            string ItemID = drPro[0]["ItemID"].ToString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (DataRow lt in drNOTINS)
            {
                // Options are matched to the category by ID, and a category with no options gets
                // no header.
                DataRow[] drCates = dtOption.Select(string.Format("OptionCategoryID='{0}' ", lt["OptionCategoryID"]));
                if (drCates.Length > 0)
                {
                    sb.AppendLine(string.Format("<div class=s100><div class=s10><input class=ocat type='button' value='返回'  onClick='closeWindow();'></input></div><div class=s75>{0}</div></div>", lt["OptionCategoryName"]));
                    foreach (DataRow option in drCates)
                    {
                        //非特殊指令
                        if (!Convert.ToBoolean(lt["FlagisInstruction"]))
                        {
                            System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
                            if (drPrice.Length > 0)
                            {
                                foreach (DataRow p in drPrice)
                                {
                                    string Price = "0";
                                    // PriceNumber picks the column: 1 gives UnitPrice, 2 gives
                                    // Price2 and 3 gives Price3; any other value leaves "0".
                                    switch (Convert.ToInt32(p["PriceNumber"]))
                                    {
                                        case 1:
                                            Price = Convert.ToDouble(option["UnitPrice"]).ToString();
                                            break;
                                        case 2:
                                            Price = Convert.ToDouble(option["Price2"]).ToString();
                                            break;
                                        case 3:
                                            Price = Convert.ToDouble(option["Price3"]).ToString();
                                            break;
                                    }
                                    // Example: price category -2 named N with PriceNumber 2, and
                                    // option 15 named R with Price2 3.5, yield id i_15_2 and
                                    // SetOption_Click('15','3.5','2','NR','Orange'); Math.Abs
                                    // makes the category ID positive in both places.
                                    sb2.AppendFormat("<div  class=st id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}{4}','Orange')\">{3}</div>", option["OptionItemID"], Price, Math.Abs(Convert.ToInt32(p["OptionCategoryID"])), p["OptionCategoryName"], option["OptionItemName"]);
                                }
                            }
                            // Names shorter than three characters take class s5 and longer ones
                            // take s5s; the same length test chooses st2 or st2s below.
                            if (option["OptionItemName"].ToString().Length < 3)
                            {
                                // The option's own button passes price 0 in Blue. The price
                                // buttons follow in a div whose id is i_0, because argument {1} is
                                // the literal 0.
                                sb.AppendLine(string.Format("<div class=s5  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Blue')\">{3}</div><div id='i_{1}'>{4}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"], sb2));
                            }
                            else
                            {
                                sb.AppendLine(string.Format("<div class=s5s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Blue')\">{3}</div><div id='i_{1}'>{4}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"], sb2));
                            }
                        }
                        else
                        {
                            // Instruction categories draw a single Blue button per option, with no
                            // price variants.
                            if (option["OptionItemName"].ToString().Length < 3)
                            {
                                sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Blue')\">{3}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"]));
                            }
                            else
                            {
                                sb.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Blue')\">{3}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"]));
                            }
                        }
                    }
                }
            }
            foreach (DataRow lt in drIns)
            {
                DataRow[] drCates = dtOption.Select(string.Format("OptionCategoryID='{0}' ", lt["OptionCategoryID"]));
                if (drCates.Length > 0)
                {
                    sb.AppendLine(string.Format("<div class=s100><div class=s10><input class=ocat type='button' value='返回'  onClick='closeWindow();'></input></div><div class=s75>{0}</div></div>", lt["OptionCategoryName"]));
                    // For customers the option named 赠送 is left out, while other users see every
                    // option. Both branches draw Orange buttons with price 0.
                    if (u.IsCustomer)
                    {
                        foreach (DataRow option in drCates)
                        {
                            if (option["OptionItemName"].ToString() != "赠送")
                            {
                                if (option["OptionItemName"].ToString().Length < 3)
                                {
                                    sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"]));
                                }
                                else
                                {
                                    sb.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"]));
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow option in drCates)
                        {
                            if (option["OptionItemName"].ToString().Length < 3)
                            {
                                sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"]));
                            }
                            else
                            {
                                sb.AppendLine(string.Format("<div class=st2s  id='i_{0}_{2}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}','Orange')\">{3}</div>", option["OptionItemID"], 0, lt["OptionCategoryID"], option["OptionItemName"]));
                            }
                        }
                    }


                }
            }

            // Built only when the product already has chosen options, and written after the option
            // markup so that SelectOption finds the elements created above.
            System.Text.StringBuilder sbIns = new System.Text.StringBuilder();
            DataRow[] drSelectedOption = dtOpt.Select();
            if (drSelectedOption.Length > 0)
            {
                sbIns.AppendFormat("<Script>").AppendLine();
                foreach (DataRow option in drSelectedOption)
                {
                    // InstructionID is passed as its absolute value, the same form as the category
                    // part of the i_option_category element ids.
                    sbIns.AppendFormat("SelectOption({0},{1});", option["OptionID"], Math.Abs(Convert.ToInt32(option["InstructionID"]))).AppendLine();
                }
                sbIns.AppendFormat("</Script>").AppendLine();
            }



            // Written during Page_Load, so this header and its ItemID, ProductID and
            // ProductPriceTypeID globals, then the option markup and the reselect script, all come
            // before any markup the page itself renders.
            Response.Write(
                string.Format("<div class=s100>{0}　　</div><Script>var ItemID='{1}';var ProductID={2};var ProductPriceTypeID={3}</Script>",
                drPro[0]["ProductName"],
                ItemID,
                ProductID,
                ProductPriceTypeID)
                + sb.ToString()
                + "<br><br>"
                + sbIns.ToString()
                );
        }
    }
}
