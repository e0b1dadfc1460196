/*
 * Shows the stored order messages from Mobile_PriorityMessage as editable text boxes, plus an
 * empty box and an add button for a new message. Each existing box passes its PriorityMessageID to
 * the page script SaveCate when it loses focus, and the add button calls SaveNew. This code only
 * renders the HTML into LblInfo.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace Velrebex.Mobile
{
    public partial class AddPriorityMessage : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Users who are not logged in go to the login page before any query runs.
                Response.Redirect("/Login.aspx");
            }
            Title = "增加修改订单说明信息";
            ShowTitle();
            ShowCategroyList();
        }

        protected void ShowCategroyList()
        {
            string sqlValidCode = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection Connection = new SqlConnection(sqlValidCode))
                {
                    using (SqlCommand Command = new SqlCommand())
                    {
                        Command.Connection = Connection;
                        Command.CommandText = "dbo.Mobile_PriorityMessage";
                        Command.CommandType = CommandType.StoredProcedure;
                        SqlDataAdapter ad = new SqlDataAdapter(Command);
                        DataSet ds = new DataSet();
                        ad.Fill(ds);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ShowCont(ds.Tables[0]);
                        }
                        Command.Dispose();
                    }
                    Connection.Close();
                    Connection.Dispose();
                }
            }
            catch
            {
                // A failed query sends the user to the site root.
                Response.Redirect("/");
            }
        }

        private void ShowTitle()
        {
            // The note shown says a leading # limits a message to staff and a leading @ limits it
            // to guests. Nothing in this code applies that rule.
            lblTitle.Text = string.Format("<p class=Fs><input class='btn' type='button' onclick=\"Javascript:location.replace('MainMenu.aspx')\" value=\"返回\" /></p>注：若只让服务员看到信息，则只需要在信息前加 # 即可<br>若只让客人看到，则只需要在信息前加 @ 即可<br><hr><br>");
        }
        private void ShowCont(DataTable dt)
        {
            StringBuilder Sb = new StringBuilder();
            DataRow[] dr = dt.Select();
            for (int i = 0; i < dr.Length; i++)
            {
                // Message text is HTML-encoded so quotes cannot break out of the value attribute.
                // The ID is written as a bare number into the SaveCate call.
                Sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" type=\"text\" value=\"{0}\" onchange=\"Change()\" onBlur=\"SaveCate({1},this)\"></input></div></div><br><hr><br>", HttpUtility.HtmlEncode(Convert.ToString(dr[i]["Message"])), dr[i]["PriorityMessageID"]);
            }
            // The new-message box is always added, even for an empty table. Unlike the rows above,
            // it has the fixed id Message.
            Sb.AppendFormat("<div class=\"cate\"><div class=\"txt\"><input class=\"rs\" id=\"Message\" type=\"text\"  onchange=\"Change()\" ></input></div><div class=Fb><input class='btn2' type='button' ID='addnew' value=\"添加\" onclick=\"SaveNew()\" /></div><br><hr><br>");
            LblInfo.Text = Sb.ToString();
        }

    }
}
