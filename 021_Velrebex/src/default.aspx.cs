/*
 * Handles entry to a dining table given by the query parameters t (table ID), TableName, q (next
 * page) and enter. For a non-customer user without enter=enter, it first asks
 * Mobile_GetTableLockedStatus whether another user holds the table. If so, it writes a notice with
 * a back link and a force-entry link and does not redirect. Otherwise it resets the table fields
 * on the UserInfo returned by Func.LoginUser. It then reads the table's state from
 * Mobile_GetSalesUserByTableID and redirects to an opening page for a new table or to q for one
 * already in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;

namespace Velrebex
{
    /// <summary>
    /// Page behind t.aspx, the address its own force-entry link points back to.
    /// </summary>
    public class t : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UserInfo userInfo = Func.LoginUser(this);
            if (userInfo == null || userInfo.UserID < 1)
            {
                Response.Redirect("Login.aspx");
            }

            int TableID = 0;
            // string.Format turns a missing parameter into an empty string rather than null, so
            // later Length checks and comparisons cannot throw.
            string TableName = string.Format("{0}", Request["TableName"]);
            string gotoUrl = string.Format("{0}", Request["q"]);
            string enter = string.Format("{0}", Request["enter"]);
            // A missing or non-numeric t leaves TableID at 0, and that value is still passed to
            // both stored procedures.
            int.TryParse(Request["t"], out TableID);

            bool bLocked = false;

            // Customers skip the lock check entirely, and the force-entry link adds enter=enter so
            // that a staff user who chose it also skips it.
            if (!userInfo.IsCustomer && enter != "enter")
            {
                try
                {
                    #region " 判断桌台是否已被其他人锁定 "

                    string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            cmd.Connection = conn;
                            cmd.CommandText = "dbo.Mobile_GetTableLockedStatus";
                            cmd.CommandType = CommandType.StoredProcedure;

                            cmd.Parameters.Add(new SqlParameter("@TableID", TableID));

                            DataSet ds = new DataSet();
                            SqlDataAdapter sda = new SqlDataAdapter();
                            sda.SelectCommand = cmd;
                            sda.Fill(ds);

                            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                DataRow[] rows = ds.Tables[0].Select();
                                int userID = 0;
                                string userName = "";
                                string src = "";
                                // Placeholder only; it is overwritten from the UpdateTime column
                                // whenever a row exists.
                                DateTime updateTime = System.DateTime.Now;
                                int statusID = 0;
                                if (rows != null && rows.Length > 0)
                                {
                                    userID = Convert.ToInt32(rows[0]["UserID"]);
                                    userName = Convert.ToString(rows[0]["UserName"]);
                                    updateTime = Convert.ToDateTime(rows[0]["UpdateTime"]);
                                    // The column name StausID is read exactly as the procedure
                                    // returns it.
                                    statusID = Convert.ToInt32(rows[0]["StausID"]);
                                    src = Convert.ToString(rows[0]["Src"]);
                                    // A lock held by the current user does not block entry; only a
                                    // different UserID sets bLocked.
                                    if (userID != userInfo.UserID)
                                    {
                                        bLocked = true;
                                        #region " 状态与按钮显示 "
                                        // Maps status codes 1 to 9 to the text shown in the
                                        // notice. A code outside that range makes the lookup below
                                        // throw KeyNotFoundException, which the catch turns into a
                                        // redirect to default.aspx.
                                        Dictionary<int, string> lockedDescription = new Dictionary<int, string>();
                                        lockedDescription.Add(1, "选中");
                                        lockedDescription.Add(2, "正在点单");
                                        lockedDescription.Add(3, "正在点单");
                                        lockedDescription.Add(4, "就餐中");
                                        lockedDescription.Add(5, "打印预结单");
                                        lockedDescription.Add(6, "正在结帐");
                                        lockedDescription.Add(7, "已结帐，但未清台");
                                        lockedDescription.Add(8, "已被拼台");
                                        lockedDescription.Add(9, "未知操作");
                                        var strBuilder = new System.Text.StringBuilder();
                                        strBuilder.AppendLine("<span style='font-size:200%;color:red;'><br/>");
                                        strBuilder.AppendLine("桌台锁定提醒<br/>");
                                        strBuilder.AppendFormat("锁定人员：{0}<br/>", HttpUtility.HtmlEncode(userName)).AppendLine();
                                        strBuilder.AppendFormat("使用设备：{0}<br/>", HttpUtility.HtmlEncode(src)).AppendLine();
                                        strBuilder.AppendFormat("锁定操作：{0}<br/>", lockedDescription[statusID]).AppendLine();
                                        strBuilder.AppendFormat("锁定时间：{0}<br/><br/>", updateTime.ToString("yyyy-MM-dd HH:mm:ss")).AppendLine();
                                        strBuilder.AppendLine("　　　　<a href='default.aspx' style='font-size:200%;color:red;'>返回</a>");
                                        // TableName and q are URL-encoded for the query string and
                                        // then HTML-encoded for the attribute. For example, q =
                                        // Categroy.aspx?x=1&y=2 becomes
                                        // Categroy.aspx%3fx%3d1%26y%3d2, so its own ? and & stay
                                        // part of the single q value.
                                        strBuilder.AppendFormat("　　　<a href='t.aspx?t={0}&TableName={1}&q={2}&enter=enter' style='font-size:200%;color:green;'>强行进入</a>", TableID, HttpUtility.HtmlEncode(HttpUtility.UrlEncode(TableName)), HttpUtility.HtmlEncode(HttpUtility.UrlEncode(gotoUrl)));
                                        // The notice is written straight to the response, and
                                        // because bLocked is now true the redirect at the end is
                                        // skipped, leaving this notice as the page's outcome.
                                        Response.Write(strBuilder.ToString());
                                        #endregion
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // Any failure while checking the lock sends the user back to default.aspx
                    // instead of entering the table.
                    Response.Redirect("default.aspx");
                } 
            }

            // Receives QuantityCustomerEnabled for the table. It stays false when that value is
            // absent or does not parse, which routes a new table to Categroy.aspx.
            bool flag = false;
            if (!bLocked)
            {
                // Stays true only when none of the people count, sales user or item count is
                // positive.
                bool isNew = true;

                // Cleared before the lookup so values from a previously opened table do not carry
                // over when this table has none.
                userInfo.People = "";
                userInfo.SalesUserID = 0;
                userInfo.SalesUserName = "";
                userInfo.TableID = TableID;
                userInfo.TableName = TableName;

                try
                {
                    #region " 获取人数 "  
                    string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            cmd.Connection = conn;
                            cmd.CommandText = "Mobile_GetSalesUserByTableID";
                            cmd.CommandType = CommandType.StoredProcedure;

                            cmd.Parameters.Add(new SqlParameter("@TableID", userInfo.TableID));

                            DataSet ds = new DataSet();
                            SqlDataAdapter sda = new SqlDataAdapter();
                            sda.SelectCommand = cmd;
                            sda.Fill(ds);

                            // Requires exactly one result table; any other shape leaves isNew true
                            // and the table is treated as new.
                            if (ds != null && ds.Tables != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
                            {
                                string numberOfPeople = string.Format("{0}", ds.Tables[0].Rows[0]["NumberOfPeople"]);
                                string salesUserID = string.Format("{0}", ds.Tables[0].Rows[0]["SalesUserID"]);
                                string itemcount = string.Format("{0}", ds.Tables[0].Rows[0]["ItemCount"]);
                                string quantityCustomerEnabled = string.Format("{0}", ds.Tables[0].Rows[0]["QuantityCustomerEnabled"]);
                                // For example, "4" sets People to "4" and marks the table in use,
                                // while "0" or a non-numeric value leaves People empty.
                                if (numberOfPeople.Length > 0 && int.TryParse(numberOfPeople, out int intNumberOfPeople) && intNumberOfPeople > 0)
                                {
                                    userInfo.People = numberOfPeople;
                                    isNew = false;
                                }

                                if (salesUserID.Length > 0 && int.TryParse(salesUserID, out int intSalesUserID) && intSalesUserID > 0)
                                {
                                    isNew = false;
                                    userInfo.SalesUserID = intSalesUserID;
                                    userInfo.SalesUserName = string.Format("{0}", ds.Tables[0].Rows[0]["UserName"]);
                                }
                                if (itemcount.Length > 0 && int.TryParse(itemcount, out int intItemCount) && intItemCount > 0)
                                {
                                    isNew = false;
                                }
                                if (itemcount.Length > 0 && int.TryParse(itemcount, out int intCount) && intCount > 0)
                                {
                                    isNew = false;
                                }
                                if (quantityCustomerEnabled.Length > 0)
                                {
                                    // bool.TryParse accepts only "True" or "False", ignoring case;
                                    // a value such as "1" fails and leaves flag false.
                                    bool.TryParse(quantityCustomerEnabled, out flag);
                                }
                            }
                            cmd.Dispose();
                            conn.Close();
                            conn.Dispose();
                        }
                    }
                    #endregion

                    // A new table goes to opentable.aspx when QuantityCustomerEnabled is true and
                    // to Categroy.aspx otherwise, ignoring q.
                    if (isNew)
                    {
                        if (flag)
                        {
                            gotoUrl = "opentable.aspx";
                        }
                        else
                        {
                            gotoUrl = "Categroy.aspx";
                        }
                    }
                    else
                    {
                        // For a table already in use, q is kept unless it is ad.aspx or a
                        // non-empty value that IsLocalUrl rejects, and both of those become
                        // Categroy.aspx.
                        if (gotoUrl == "ad.aspx")
                        {
                            gotoUrl = "Categroy.aspx";
                        }
                        else if (gotoUrl.Length > 0 && !IsLocalUrl(gotoUrl))
                        {
                            gotoUrl = "Categroy.aspx";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error text is written and execution still falls through to the redirect
                    // below.
                    Response.Write("error:" + ex.Message);
                }

                Response.Redirect(gotoUrl);
            }
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            string trimmed = url.Trim();
            if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
            {
                return false;
            }
            Uri uri;
            return Uri.TryCreate(trimmed, UriKind.Relative, out uri);
        }
    }
}
