/*
 * Renders the options that can be attached to an ordered product. The option category and option
 * tables are kept in application state, shared by all users. The first request loads both from
 * dbo.Mobile_GetOptionForProductNumber and stores them; later requests reuse them. ShowOptions
 * then splits the categories by the sign of their ID and by FlagUseInstruction into separately
 * rendered sections, and customer accounts see one item fewer. The title, heading and confirm
 * button come from the ProductName query value.
 */
using System;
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
    public partial class GetOption : System.Web.UI.Page
    {
        #region 变量
        /// <summary>
        /// Logged-in user; its IsCustomer flag decides in ShowOptions whether the item named 赠送 is
        /// listed.
        /// </summary>
        private UserInfo u = null;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1) { Response.Redirect("Login.aspx"); }
            // Unlike the data load, rendering has no catch here, so an exception in ShowOptions is
            // not turned into a redirect.
            ShowProductList();
        }

        /// <summary>
        /// 产品加载
        /// </summary>
        protected void ShowProductList()
        {
            string productname = Convert.ToString(Request["ProductName"]);
            // The name is HTML-encoded for both the page title and the heading.
            Title = string.Format("{0}", HttpUtility.HtmlEncode(productname));
            lblTitle.Text =
                string.Format("<div class=s10><input class=ocat type='button' value='返回'  onClick='Close_Click()'></input></div><div class=s90>{0}　　</div>", HttpUtility.HtmlEncode(productname));

            btnok.Text =
                string.Format("<div class=s10><input class=ocat type='button' value='确定'  onClick='Close_Click()'></input></div>", productname);

            #region 设置要点内容

            object otobj = Application["OptionCategory"];
            object dtObj = Application["Option"];
            DataTable dtOptionCategory = new DataTable();
            DataTable dtOption = new DataTable();
            // Only the category entry is checked; both keys are written together below, so the
            // option table is taken to be present whenever the category table is.
            if (otobj != null)
            {
                dtOptionCategory = (DataTable)otobj;
                dtOption = (DataTable)dtObj;
            }
            else
            {

                string constr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                try
                {
                    using (SqlConnection connection = new SqlConnection(constr))
                    {
                        SqlCommand command = new SqlCommand();
                        command.Connection = connection;
                        command.CommandText = "dbo.Mobile_GetOptionForProductNumber";
                        command.CommandType = CommandType.StoredProcedure;
                        SqlDataAdapter ada = new SqlDataAdapter(command);
                        DataSet ds = new DataSet();
                        ada.Fill(ds);
                        command.Dispose();
                        // The cache is filled only when exactly two result sets come back;
                        // otherwise the empty tables created above are rendered and the next
                        // request queries again.
                        if (ds != null && ds.Tables != null && ds.Tables.Count == 2)
                        {
                            dtOptionCategory = ds.Tables[0];
                            dtOption = ds.Tables[1];

                            Application.Add("OptionCategory", dtOptionCategory);
                            Application.Add("Option", dtOption);

                        }
                        connection.Close();
                        connection.Dispose();
                    }
                }
                catch
                {
                    // Any database error sends the user to the site root instead of rendering.
                    Response.Redirect("/");
                }
            }
            #endregion
            ShowOptions(dtOptionCategory, dtOption);

        }
        /// <summary>
        /// 构建要点内容
        /// </summary>
        /// <param name="dtOptionCategory"></param>
        /// <param name="dtOption"></param>
        private void ShowOptions(DataTable dtOptionCategory, DataTable dtOption)
        {
            // Categories with a positive ID are the visible sections, split by FlagUseInstruction;
            // negative IDs are sub-choices rendered inside items. Each set is ordered by
            // SortOrder, highest first.
            DataRow[] drtemp1 = dtOptionCategory.Select("OptionCategoryID>0 and FlagUseInstruction='True'", "SortOrder DESC");
            DataRow[] drtemp2 = dtOptionCategory.Select("OptionCategoryID>0 and FlagUseInstruction='False'", "SortOrder DESC");
            DataRow[] drtemp101 = dtOptionCategory.Select("OptionCategoryID<0", "SortOrder DESC");
            StringBuilder sb = new StringBuilder();
            if (drtemp1.Length > 0)
            {
                foreach (DataRow dr in drtemp1)
                {
                    // Items of this category, matched by OptionCategoryID; a category with no
                    // items produces no heading.
                    DataRow[] drs2 = dtOption.Select(string.Format("OptionCategoryID='{0}' ", dr["OptionCategoryID"]));
                    if (drs2.Length > 0)
                    {
                        sb.AppendLine(string.Format("<div class=s100>{0}</div>", dr["OptionCategoryName"]));
                        foreach (DataRow drit in drs2)
                        {
                            // An item whose category is not flagged FlagisInstruction gets a
                            // nested block with one button per negative-ID category; an item in a
                            // flagged category is a single button.
                            if (!Convert.ToBoolean(dr["FlagisInstruction"]))
                            {
                                StringBuilder tempsb = new StringBuilder();
                                if (drtemp101.Length > 0)
                                {
                                    foreach (DataRow dr2 in drtemp101)
                                    {
                                        string price = "0";
                                        switch (Convert.ToInt32(dr2["PriceNumber"]))
                                        {
                                            case 0:
                                            case 1: price = drit["UnitPrice"].ToString(); break;
                                            case 2: price = drit["Price2"].ToString(); break;
                                            case 3: price = drit["Price3"].ToString(); break;
                                        }
                                        // The sub-choice button id uses the absolute category ID,
                                        // so category -3 yields i_{itemID}_3; the click passes the
                                        // item ID, that number, the category name and the item
                                        // name.
                                        tempsb.AppendFormat("<div  class=st id='i_{0}_{1}' onClick=\"SetOption_Click('{0}','{1}','{2}','{3}')\">{2}</div>",
                                            drit["OptionItemID"],
                                            Math.Abs(Convert.ToInt32(dr2["OptionCategoryID"])),
                                            dr2["OptionCategoryName"],
                                            drit["OptionItemName"]);
                                    }
                                }
                                // The item button's third click argument is always empty; its
                                // sub-choice buttons go into the div whose id is i_{itemID}.
                                sb.AppendLine(string.Format("<div><div class=s5  id='i_{0}_{1}' onClick=\"SetOption_Click2('{0}','{1}','{2}','{3}')\">{3}</div></div><div id='i_{0}'>{4}</div>", drit["OptionItemID"], dr["OptionCategoryID"], "", drit["OptionItemName"], tempsb));

                            }
                            else
                            {
                                sb.AppendLine(string.Format("<div><div class=st2  id='i_{0}_{1}' onClick=\"SetOption_Click2('{0}','{1}','{2}','{3}')\">{3}</div></div>", drit["OptionItemID"], dr["OptionCategoryID"], "", drit["OptionItemName"]));

                            }
                        }
                    }
                }
            }
            if (drtemp2.Length > 0)
            {
                foreach (DataRow dr in drtemp2)
                {
                    DataRow[] drs2 = dtOption.Select(string.Format("OptionCategoryID='{0}' ", dr["OptionCategoryID"]));
                    if (drs2.Length > 0)
                    {
                        sb.AppendLine(string.Format("<div class=s100>{0}</div><div>", dr["OptionCategoryName"]));

                        // Customer accounts never see an item named 赠送 in these sections; other
                        // users see every item.
                        if (u.IsCustomer)
                        {
                            foreach (DataRow drit in drs2)
                            {
                                if (drit["OptionItemName"].ToString() != "赠送")
                                    sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{1}' onClick=\"SetOption_Click2('{0}','{1}','{2}','{3}')\">{3}</div>", drit["OptionItemID"], dr["OptionCategoryID"], "", drit["OptionItemName"]));
                            }
                        }
                        else
                        {
                            foreach (DataRow drit in drs2)
                            {
                                sb.AppendLine(string.Format("<div class=st2  id='i_{0}_{1}' onClick=\"SetOption_Click2('{0}','{1}','{2}','{3}')\">{3}</div>", drit["OptionItemID"], dr["OptionCategoryID"], "", drit["OptionItemName"]));
                            }
                        }

                        sb.AppendLine("</div>");
                    }
                }
            }
            // The trailing breaks leave space below the last section.
            LblInfo.Text = sb.ToString() + "<br><br>";
        }

    }//Clss End
}//NameSpace End
