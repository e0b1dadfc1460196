/*
 * Prepares the table-opening page for the logged-in user's table and decides which page the client
 * script variable url leads to next. It starts with url pointing at Categroy.aspx, then asks the
 * Mobile_GetSalesUserByTableID procedure for the table's guest count, waiter and item count. If
 * any of these is positive, the table counts as already open and url becomes ShowOrderInfo.aspx.
 * Otherwise url becomes ad.aspx, unless the user's floor plan is in the no-ad list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;


namespace Velrebex.Mobile
{
    public partial class OpenTable : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UserInfo u = Func.LoginUser(this);
            if (u == null || u.UserID<1)
            {
                // Response.Redirect ends the request here by default, so the null user is never
                // dereferenced below.
                Response.Redirect("Login.aspx");
            }
           TableName.InnerText = "台号：" + u.TableName; 
           // These are the default no-ad floor plans, and a NonShowADForFloorPlan.txt file in the
           // application root replaces them. Entries are comma-separated, and the whole list is
           // wrapped in commas so that IndexOf below matches whole names only.
           string ad = ",宴会厅,外卖,";
           string newIPath = HttpContext.Current.Request.PhysicalApplicationPath;
           string filePath = newIPath + "NonShowADForFloorPlan.txt";
           if (System.IO.File.Exists(filePath))
           {
               ad = string.Format(",{0},", System.IO.File.ReadAllText(filePath, Encoding.UTF8).Trim());
           }
           // The floor plan is wrapped the same way, so a plan X becomes ,X, and cannot match
           // inside a longer entry such as XY.
           string ct = string.Format(",{0},", u.FloorPlan);
           // This is the default target; the later script blocks reassign url, so the last one
           // written wins.
           Response.Write("<script>var url='Categroy.aspx';</script>");
           //检测人数
            try
            {
                string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = "Mobile_GetSalesUserByTableID";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    DataSet ds = new DataSet();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(ds);
                    // With no row or an unexpected table count, url stays Categroy.aspx.
                    if (ds != null && ds.Tables != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
                    {
                        bool IsFirstPage = true;
                        string NumberOfPeople = string.Format("{0}", ds.Tables[0].Rows[0]["NumberOfPeople"]);
                        string SalesUserID = string.Format("{0}", ds.Tables[0].Rows[0]["SalesUserID"]);
                        string ItemCount = string.Format("{0}", ds.Tables[0].Rows[0]["ItemCount"]);
                        //检测人数
                        int n = 0;
                        // Each positive value (guests, waiter or items) marks the table as already
                        // opened.
                        if (NumberOfPeople.Length>0 && int.TryParse(NumberOfPeople, out n) && n > 0)
                        {
                            u.People = NumberOfPeople;
                            people.Value = NumberOfPeople;
                            IsFirstPage = false;
                        }
                        //检测服务员
                        int s = 0;
                        if (SalesUserID.Length>0 && int.TryParse(SalesUserID, out s) && s > 0)
                        {
                            IsFirstPage = false;
                            u.SalesUserID = s;
                            u.SalesUserName = string.Format("{0}", ds.Tables[0].Rows[0]["UserName"]);
                            // The name is JavaScript-string encoded because it lands inside a
                            // single-quoted script literal.
                            script.InnerHtml = string.Format("<script>SetUserID({0},'{1}');</script>", s.ToString(), HttpUtility.JavaScriptStringEncode(u.SalesUserName));
                            btnOK.InnerText = "确定";
                        }
                        //检测所有项目
                        int c = 0;
                        if (ItemCount.Length > 0 && int.TryParse(ItemCount, out c) && c > 0)
                        {
                            IsFirstPage = false;
                        }
                        if (IsFirstPage)
                        {
                            //跳过广告
                            if (ad.IndexOf(ct) < 0)
                            {
                                Response.Write("<script>url='ad.aspx';</script>");
                            }   
                        }
                        else
                        {
                            Response.Write("<script>url='ShowOrderInfo.aspx';</script>");
                        }
                    }
                    cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the database call, is written into the page, and url
                // keeps its last assigned value.
                Response.Write("error:" + ex.Message);
            }
        }
    }
}
