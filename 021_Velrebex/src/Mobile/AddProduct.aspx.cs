/*
 * Renders the mobile editor for the products of one category. It checks the logged-in user, reads
 * CateID from the query string and loads the product list through a stored procedure. Each row of
 * that category becomes inputs for number, name and price, plus swap arrows, and a blank add row
 * ends the list. CateID is both written to the page as a script variable and used by ShowCont as
 * the filter, so it must be set before ShowProductList runs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Velrebex;

namespace Velrebex.Mobile
{
    public partial class AddProduct : System.Web.UI.Page
    {
        UserInfo u = null;
        /// <summary>
        /// Stays 0 when the query string has no CateID.
        /// </summary>
        int CateID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1) Response.Redirect("/Login.aspx");
            // Prefixing "0" makes a missing value parse as 0 and leaves digits unchanged: "12"
            // becomes "012" and then 12. A value with non-digits makes Convert.ToInt32 throw here,
            // outside any try.
            CateID = Convert.ToInt32(string.Format("0{0}", Request.QueryString["CateID"]));
            // Response.Write output comes before the rendered page markup, so the CateID variable
            // is emitted ahead of it.
            Response.Write("<script>");
            Response.Write("var CateID='" + CateID + "';");
            Response.Write("</script>");
			ShowTitle();
            ShowProductList();
        }
        protected void ShowProductList()
        {

            bool IsFirstGeting = true;
            DataTable dt = null;
            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
			try
			{
            using (SqlConnection cnn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = cnn;
                    cmd.CommandText = "dbo.Mobile_GetProductList";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The procedure receives the user's table, order style and session;
                    // IsFirstGeting is always true on this page.
                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // The product rows are the third result set; with fewer than three sets
                        // this index throws and the catch redirects to the site root.
                        dt = ds.Tables[2];
                        ShowCont(dt);
                    }
                    cmd.Dispose();
                }
                cnn.Close();
                cnn.Dispose();
            }
			}catch{Response.Redirect("/");}
 
        }


        private void ShowTitle()
        {
            Title = "修改产品价格";
            // The title button returns to the category picker with q=AddProduct.aspx, using
            // location.replace.
            lblTitle.Text = string.Format(@"<p class=Fs><input class='btn' type='button' onclick=""Javascript:location.replace('AddProductSelectCategroy.aspx?q=AddProduct.aspx')"" value=""返回"" /><br><hr><br>");
        }
        private void ShowCont(DataTable dt)
        { 

            StringBuilder sb = new StringBuilder();
            // Rows are limited to the chosen category and sorted by ProductButtonID, which fixes
            // the display order and the neighbours passed to Swap. CateID is an int, so the filter
            // text holds only digits.
            DataRow[] drs = dt.Select(string.Format("ProductCategoryID='{0}'", CateID), "ProductButtonID ASC");
            // Placeholder numbers differ between the four templates. ProductNumber is {5} in the
            // first-row and last-row templates, {6} for middle rows and {4} for a lone row. {3} is
            // always this row's ProductID, and it is what SaveNumber, SaveName and SavePrice
            // receive.
            if (drs.Length > 1)
            {
                //价格类型
                int pt = Convert.ToInt32(drs[0]["ProductPriceTypeID"]);
                //最后一个
                int l = drs.Length - 1;
                //第一个和最后一个不一样
                sb.AppendFormat(@"<div class=""cate""><div class=""price""><input class=""rs"" type=""text"" value=""{5}""  onchange=""Change()"" onBlur=""SaveNumber({3},this)""></input></div><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveName({3},this)""></input></div><div class=fh>￥</div><div class=""price""><input class=""rs"" type=""text"" value=""{1}""  onchange=""Change()"" onBlur=""SavePrice({3},{2},this)""></input></div><div class=""alow"" > </div><div class=""alow"" onclick=""Swap({3},{4})"">↓</div></div><br><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[0]["ProductName"])), Convert.ToDouble(drs[0]["Price"]), pt, drs[0]["ProductID"], drs[1]["ProductID"], drs[0]["ProductNumber"]);
                // Middle rows get an up arrow with the previous ProductID and a down arrow with
                // the next. For ProductIDs 4, 6 and 9, row 6 gets Swap(6,4) and Swap(6,9).
                for (int i = 1; i < drs.Length - 1; i++)
                {
                    pt = Convert.ToInt32(drs[i]["ProductPriceTypeID"]);
                    sb.AppendFormat(@"<div class=""cate""><div class=""price""><input class=""rs"" type=""text"" value=""{6}""  onchange=""Change()"" onBlur=""SaveNumber({3},this)""></input></div><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveName({3},this)""></input></div><div class=fh>￥</div><div class=""price""><input class=""rs"" type=""text"" value=""{1}""   onchange=""Change()"" onBlur=""SavePrice({3},{2},this)""></input></div><div class=""alow"" onclick=""Swap({3},{4})"">↑</div><div class=""alow"" onclick=""Swap({3},{5})"">↓</div></div><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[i]["ProductName"])), Convert.ToDouble(drs[i]["Price"]), pt, drs[i]["ProductID"], drs[i - 1]["ProductID"], drs[i + 1]["ProductID"], drs[i]["ProductNumber"]);
                }
                pt = Convert.ToInt32(drs[l]["ProductPriceTypeID"]);
                sb.AppendFormat(@"<div class=""cate""><div class=""price""><input class=""rs"" type=""text"" value=""{5}""  onchange=""Change()"" onBlur=""SaveNumber({3},this)""></input></div><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveName({3},this)""></input></div><div class=fh>￥</div><div class=""price""><input class=""rs"" type=""text"" value=""{1}""  onchange=""Change()"" onBlur=""SavePrice({3},{2},this)""></input></div><div class=""alow"" onclick=""Swap({3},{4})"">↑</div><div class=""alow"" > </div></div><br><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[l]["ProductName"])), Convert.ToDouble(drs[l]["Price"]), pt, drs[l]["ProductID"], drs[l - 1]["ProductID"], drs[l]["ProductNumber"]);
            }
            else if (drs.Length > 0)
            {
                int pt = Convert.ToInt32(drs[0]["ProductPriceTypeID"]);
                // A lone product gets empty arrow cells; with no matching rows, only the add row
                // below is produced.
                sb.AppendFormat(@"<div class=""cate""><div class=""price""><input class=""rs"" type=""text"" value=""{4}""  onchange=""Change()"" onBlur=""SaveNumber({3},this)""></input></div><div class=""txt""><input class=""rs"" type=""text"" value=""{0}"" onchange=""Change()"" onBlur=""SaveName({3},this)""></input></div><div class=fh>￥</div><div class=""price""><input class=""rs"" type=""text"" value=""{1}""  onchange=""Change()"" onBlur=""SavePrice({3},{2},this)""></input></div><div class=""alow"" > </div><div class=""alow"" > </div></div><br><br><hr><br>", Server.HtmlEncode(Convert.ToString(drs[0]["ProductName"])), Convert.ToDouble(drs[0]["Price"]), pt, drs[0]["ProductID"], drs[0]["ProductNumber"]);
            }
            // The add row is always emitted, with fixed ids Name and Price and a button calling
            // AddNew.
            sb.AppendFormat(@"<div class=""cate""><div class=""txt""><input id=""Name"" class=""rs"" type=""text"" ></input></div><div class=fh>￥</div><div class=""price""><input id=""Price"" class=""rs"" type=""text""  ></input></div><div class='bh'><input class='btn2' type='button' ID='addnew' value=""添加"" onclick=""AddNew()"" /></div ><br>");
            LblInfo.Text = sb.ToString();  

        }
    }
}
