/*
 * Lists the products of one category as thumbnails for choosing which product's image to change.
 * After the login check it reads CateID and loads the product list through the same stored
 * procedure and parameters as the price editor. It links each thumbnail to addimg.aspx with the
 * product ID, the category and the product name. ShowTitle writes CateID into the title label as a
 * script variable.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Velrebex;
namespace Velrebex.Mobile
{
    public partial class AddProductImg : System.Web.UI.Page
    {
        UserInfo u = null;
        int CateID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1) Response.Redirect("/Login.aspx");
            // The "0" prefix turns a missing CateID into 0; digits parse unchanged.
            CateID = Convert.ToInt32(string.Format("0{0}", Request.QueryString["CateID"]));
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
                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    cmd.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    cmd.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    cmd.Parameters.Add(new SqlParameter("@IsFirstGeting", IsFirstGeting));

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // The product rows are the third result set, as on the price editor.
                        dt = ds.Tables[2];
                        ShowCont(dt);
                    }
                    cmd.Dispose();
                }
                cnn.Close();
                cnn.Dispose();
            } 
			}catch{
				 Response.Redirect("/");
			}
        }


        private void ShowTitle()
        {
			Title = "修改产品图片";
            lblTitle.Text =
                string.Format(@"<input class='btn' type='button' onclick=""Javascript:location.replace('AddProductSelectCategroy.aspx?q=AddProductImg.aspx')"" value=""返回"" /><hr><script>var CateID={0};</script>", CateID);
        }
        private void ShowCont(DataTable dt)
        {
             
            StringBuilder sb = new StringBuilder();
            // Filter and order match the price editor, so thumbnails appear in ProductButtonID
            // order.
            DataRow[] drs = dt.Select(string.Format("ProductCategoryID='{0}'", CateID), "ProductButtonID ASC");
            if (drs.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    string pn = drs[i]["ProductName"].ToString();
                    string img = string.Format("{0}", drs[i]["ImageFile"]);
                    // Falls back to Product.jpg when the stored name is shorter than 3 characters
                    // or no such file exists under ../img/Product relative to this page. A null
                    // ImageFile formats as empty, so it also gets the fallback.
                    if (img.Length < 3 || (!System.IO.File.Exists(Server.MapPath("../img/Product/" + img))))
                    {
                        img = "Product.jpg";
                    }
                    // {0} is the image file, {1} the name (shown and passed as pn), {2} the
                    // ProductID and {3} the category.
                    sb.AppendFormat(@"<div ><div ><a href=""javascript:location.replace('addimg.aspx?pid={2}&cid={3}&typ=Product&pn={1}')"" ><img border=""0"" src=""../img/Product/{0}""  width=""90"" height=""80""></a>{1}</div></div><hr>", img, pn, drs[i]["ProductID"], CateID);
                }
            }
            // With no matching rows the label is set to an empty string.
            LblInfo.Text = sb.ToString(); 
        }
    }
}
