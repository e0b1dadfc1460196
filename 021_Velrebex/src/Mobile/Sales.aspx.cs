/*
 * Shows a sales summary. After the login check, ShowSales calls dbo.Mobile_Sales with the start of
 * the business day and of the business month, both at 04:00, and renders each returned row as a
 * two-cell HTML table row in LblSales. Any database or conversion error is swallowed, which keeps
 * the rows already built plus the closing tag.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Velrebex.Mobile
{

    public partial class Sales : System.Web.UI.Page
    {


        private UserInfo u = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                // Response.Redirect with one argument ends the response, so ShowSales does not run
                // for a visitor who is not logged in.
                Response.Redirect("Login.aspx");
            }
            ShowSales();
        }
        protected void ShowSales()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<Table>");
            string cnStr = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
            try
            {
                using (SqlConnection cn = new SqlConnection(cnStr))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = cn;
                        cmd.CommandText = "dbo.Mobile_Sales";
                        cmd.CommandType = CommandType.StoredProcedure;
                        /// 今天，从凌晨4点后开始算起
                        DateTime Today = DateTime.Today;
                        // Before 04:00 the previous calendar day is used. At 03:30 on the 10th,
                        // @ToDay is the 9th at 04:00, and at 04:30 on the 10th it is the 10th
                        // at 04:00.
                        if (DateTime.Now.Hour < 4)
                        {
                            Today = Today.AddDays(-1);
                        }
                        DateTime theday = Today.Date;
                        // @ToDay is the shifted date at 04:00.
                        theday = theday.AddHours(4);
                        /// 本月，本月第一天，凌晨4点后开始算起
                        DateTime ThisMonth = Today.Date;
                        // The month is taken from the shifted date. At 02:00 on the 1st, Today is
                        // the previous month's last day, so ThisMonth is the previous month's 1st
                        // at 04:00.
                        ThisMonth = new DateTime(ThisMonth.Year, ThisMonth.Month, 1);
                        ThisMonth = ThisMonth.AddHours(4);
                        cmd.Parameters.Add(new SqlParameter("@ToDay", theday));
                        cmd.Parameters.Add(new SqlParameter("@ThisMonth", ThisMonth));
                        cn.Open();
                        // Column 0 is read as the label text and column 1 as the amount.
                        SqlDataReader dr = cmd.ExecuteReader();
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                // A NULL amount formats as an empty string. That row's label is
                                // then shown in red and its amount cell left blank; otherwise the
                                // amount is shown with two decimals, e.g. "1234.5" becomes
                                // "1234.50".
                                string v = string.Format("{0}", dr[1]);
                                s.Append("<TR>");
                                s.Append("<TD>");
                                if (v.Length > 0)
                                {
                                    // Every '@' character is removed from the label before it is
                                    // written.
                                    s.Append(dr.GetString(0).Replace("@", ""));
                                }
                                else
                                {
                                    s.Append("<font color=red>");
                                    s.Append(dr.GetString(0).Replace("@", ""));
                                    s.Append("</font>");
                                }
                                s.Append("</TD>");
                                s.Append("<TD>");
                                if (v.Length > 0)
                                {
                                    s.Append(Convert.ToDecimal(v).ToString("0.00"));
                                }
                                s.Append("</TD>");
                                s.Append("</TR>");
                            }
                            dr.Close();
                            dr.Dispose();
                        }
                    }
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch
            {
            }
            // The closing tag is added after the try block, so the table is closed even when the
            // query fails partway.
            s.Append("</Table>");
            LblSales.Text = s.ToString();
        }
    }
}
