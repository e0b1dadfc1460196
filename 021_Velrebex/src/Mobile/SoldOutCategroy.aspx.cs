/*
 * Shows the product category grid used to mark items as sold out. ShowCategroyList first renders
 * any category table cached in application state. It then always runs dbo.Mobile_GetCategroyList,
 * telling it through @IsFirstGeting whether a cache existed. When the procedure returns a second
 * result set, that table replaces the cache and is rendered again, overwriting the first output. A
 * first result set makes the two navigation buttons appear, and a database error redirects to the
 * root.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace Velrebex.Mobile
{
    public partial class SoldOutCategroy : System.Web.UI.Page
    {
        private UserInfo u = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            //检查账户
            u = Func.LoginUser(this);
            // Unlike the other mobile pages, the login redirect here uses an absolute path.
            if (u == null || u.UserID < 1) { Response.Redirect("/Login.aspx"); }
            Title = "产品分类---" + u.UserName;
            ShowCategroyList();

        }
        /// <summary>
        /// 显示产品分类列表
        /// </summary>
        protected void ShowCategroyList()
        {
            // Stays true only when application state holds no category table.
            bool isFirstGeting = true;//标识字段,表明是否桌台第一次下单或者不同tableid第一次打开时
            //读取缓存
            object dtobj = Application["Category"];
            if (dtobj != null)//存在缓存
            {
                isFirstGeting = false;
                // Renders the cached table at once; a fresh table from the procedure below
                // replaces this content.
                ShowCont((DataTable)dtobj);
            }
            
            string constr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection connection = new SqlConnection(constr))
                {
                    SqlCommand command = new SqlCommand();
                    command.Connection = connection;
                    command.CommandText = "dbo.Mobile_GetCategroyList";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@TableID", u.TableID));
                    command.Parameters.Add(new SqlParameter("@OrderStyle", u.OrderStyle));
                    command.Parameters.Add(new SqlParameter("@SessionID", u.SessionID));
                    command.Parameters.Add(new SqlParameter("@IsFirstGeting", isFirstGeting));

                    SqlDataAdapter ada = new SqlDataAdapter(command);
                    DataSet ds = new DataSet();
                    ada.Fill(ds);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // The navigation buttons appear only when the procedure returns at least
                        // one result set.
                        ShowTitle(ds.Tables[0]);
                        if (ds.Tables.Count > 1)
                        {
                            // Shared by all users, so every later request starts from this table.
                            Application["Category"] = ds.Tables[1];
                            ShowCont(ds.Tables[1]);
                        }
                    }
                    command.Dispose();
                    connection.Close();
                    connection.Dispose();
                }
            }
            catch
            {
                Response.Redirect("/");
            }
        }

        //点餐状态设置
        private void ShowTitle(DataTable dt)
        {
            // location.replace swaps out the current history entry, so the back button does not
            // return to this page.
            lblTitle.Text = string.Format("<input class='btn' type='button' onclick=\"Javascript:location.replace('/floorplan.aspx')\" value=\"退出沽清设置\" />" +
                "<input class='btn' type='button' onclick=\"Javascript:location.replace('SoldOutList.aspx')\" value=\"沽清列表\" />", u.TableID);

        }
        /// <summary>
        /// 点餐内容区
        /// </summary>
        /// <param name="dt"></param>
        private void ShowCont(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            DataRow[] drs = dt.Select();
            for (int i = 0; i < drs.Length; i++)
            {
                // The CSS class depends on the name's length: up to 3 characters (e.g. a
                // 2-character name) use c3g, 4 or 5 use c3gm, and 6 or more use c3gs.
                if (drs[i]["ProductCategoryName"].ToString().Length < 4)
                {
                    sb.AppendFormat("<div class=\"c3g\" onClick=\"p('{0}')\">{1}</div>", drs[i]["ProductCategoryID"], drs[i]["ProductCategoryName"]);
                }
                else if (drs[i]["ProductCategoryName"].ToString().Length < 6)
                {
                    sb.AppendFormat("<div class=\"c3gm\" onClick=\"p('{0}')\">{1}</div>", drs[i]["ProductCategoryID"], drs[i]["ProductCategoryName"]);
                }
                else
                {
                    sb.AppendFormat("<div class=\"c3gs\" onClick=\"p('{0}')\">{1}</div>", drs[i]["ProductCategoryID"], drs[i]["ProductCategoryName"]);
                }
            }
            // Overwrites any earlier output, so only the last table rendered is shown.
            LblInfo.Text = sb.ToString();
        }

    }//Clss End
}//NameSpace End
