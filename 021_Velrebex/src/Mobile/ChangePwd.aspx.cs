/*
 * Lets a logged-in user change their password. btnLogin_Click checks the three text boxes, and
 * only if every check passes does ChangePassword call Mobile_ChangePassword with the user's ID and
 * the old and new passwords. Every outcome is reported by a script alert followed by a reload of
 * ChangePwd.aspx, and btnBack_Click returns to MainMenu.aspx by script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace Velrebex.Mobile
{
    public partial class ChangePwd : System.Web.UI.Page
    {
        UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            // This runs on every request, postbacks included, so the button handlers below run
            // only for a logged-in user.
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            StringBuilder Sb = new StringBuilder();
            // Values are trimmed, so an input of only spaces counts as empty and surrounding
            // spaces never become part of the password.
            string oldpwd = OldPwd.Text.Trim();
            string newpwd = NewPwd.Text.Trim();
            string newpwdre = NewPwdRe.Text.Trim();
            // Checks run in order and stop at the first failure: old password present, new
            // password present, then both new entries identical.
            if (oldpwd.Length < 1)
            {
                Sb.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");
                Sb.AppendLine("alert('旧密码不能为空');");
                Sb.AppendLine(string.Format("location.replace('ChangePwd.aspx');"));
                Sb.AppendLine("</script>");
            }
            else
            {
                if (newpwd.Length < 1)
                {
                    Sb.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");
                    Sb.AppendLine("alert('新密码不能为空');");
                    Sb.AppendLine(string.Format("location.replace('ChangePwd.aspx');"));
                    Sb.AppendLine("</script>");
                }
                else
                {
                    if (newpwd != newpwdre)
                    {
                        Sb.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");
                        Sb.AppendLine("alert('两次输入的新密码不相同');");
                        Sb.AppendLine(string.Format("location.replace('ChangePwd.aspx');"));
                        Sb.AppendLine("</script>");
                    }
                    else
                    {
                        // ChangePassword writes its own script to the response. Sb stays empty on
                        // this path, so the write below adds nothing.
                        ChangePassword(oldpwd, newpwd);
                    }
                }
            }
            Response.Write(Sb.ToString());
        }
        private void ChangePassword(string oldpwd, string newpwd)
        {
            try
            {
                string sqlValidCode = System.Configuration.ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection Connection = new SqlConnection(sqlValidCode))
                {
                    // The connection is opened explicitly because ExecuteScalar, unlike a data
                    // adapter's Fill, needs an open connection.
                    Connection.Open();
                    using (SqlCommand Command = new SqlCommand())
                    {
                        Command.Connection = Connection;
                        Command.CommandText = "dbo.Mobile_ChangePassword";
                        Command.CommandType = CommandType.StoredProcedure;
                        Command.Parameters.Add(new SqlParameter("@UserID", u.UserID));
                        Command.Parameters.Add(new SqlParameter("@oldpwd", oldpwd));
                        Command.Parameters.Add(new SqlParameter("@newpwd", newpwd));
                        // The procedure's single returned value decides the outcome, and 1 means
                        // the change succeeded.
                        object oknum = Command.ExecuteScalar();
                        Command.Dispose();
                        if (oknum != null)
                        {
                            int okint = 0;
                            // A value that is not an integer parses to 0 and, like any number
                            // other than 1, is reported as failure 100. No returned value at all
                            // gives failure 101.
                            int.TryParse(oknum.ToString(), out okint);
                            if (okint == 1)
                            {
                                Response.Write("<script language=\"javascript\" type=\"text/javascript\">");
                                Response.Write("alert('密码修改成功');");
                                Response.Write(string.Format("location.replace('ChangePwd.aspx');"));
                                Response.Write("</script>");
                            }
                            else
                            {
                                Response.Write("<script language=\"javascript\" type=\"text/javascript\">");
                                Response.Write("alert('100密码修改失败');");
                                Response.Write(string.Format("location.replace('ChangePwd.aspx');"));
                                Response.Write("</script>");
                            }
                        }
                        else
                        {
                            Response.Write("<script language=\"javascript\" type=\"text/javascript\">");
                            Response.Write("alert('101密码修改失败');");
                            Response.Write(string.Format("location.replace('ChangePwd.aspx');"));
                            Response.Write("</script>");
                        }
                    }
                    Connection.Close();
                    Connection.Dispose();
                }
            }
            catch (Exception x)
            {
                // Connection or procedure errors end up here, and the alert shows the exception
                // message.
                Response.Write("<script language=\"javascript\" type=\"text/javascript\">");
                Response.Write("alert('" + x.Message + "');");
                Response.Write(string.Format("location.replace('ChangePwd.aspx');"));
                Response.Write("</script>");
            }
        }

        /// <summary>
        /// Going back is done by a client-side location.replace, so the back step does not stay in
        /// the browser history.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            StringBuilder Sb = new StringBuilder();
            Sb.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");
            Sb.AppendLine("location.replace('MainMenu.aspx');");
            Sb.AppendLine("</script>");
            Response.Write(Sb.ToString());
        }
    }
}
