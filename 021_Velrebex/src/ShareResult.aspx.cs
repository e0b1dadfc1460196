/*
 * Records coupon prizes for the session's logged-in user from one request value and answers with a
 * short status=1; or status=2; text. The q value goes through Func.jiemi, and the result is split
 * on commas. Each prize entry is then stored by SharePrize through the Mobile_SharePrize
 * procedure, using the WxID taken from the same value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;
using System.Configuration;


namespace Velrebex
{
    public partial class ShareResult : System.Web.UI.Page
    {
        /// <summary>
        /// 用户基本信息
        /// </summary>
        private UserInfo u = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a logged-in session, nothing is stored and status=2 is returned.
            object olduserJson = Session["LoginUser"];
            if (olduserJson == null)
            {
                Response.Write("status=2;");
                return;
            }
            u = olduserJson as UserInfo;
            string q = string.Format("{0}", Request["q"]);
            string s = Func.jiemi(q);
            //----------抢优惠卷成功-----------------
            //-----返回Status(1,2) ,ProductID,ItemName,UnitPrice[正价菜]------
            string[] ipList = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The layout is OrderID, then WxID, then one or more
            // PrizeID~ProductID~ItemName~UnitPrice entries. For example, 9001,wx1,5~12~Soup~8.5
            // calls SharePrize(5, "9001", 12, "Soup", -8.5).
            if (ipList.Length > 2) //--q
            {
                string tmppid = ipList[0];
                // WxID is stored on the user before the loop because SharePrize reads it from
                // there.
                u.WxID = ipList[1];
                for (int j = 2; j < ipList.Length; j++)
                {
                    string[] sList = ipList[j].Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
                    // Entries without exactly four parts, or with a non-positive or unparseable
                    // ID, are skipped silently.
                    if (sList.Length == 4)
                    {
                        int ord = 0;//ordProductID
                        int.TryParse(sList[0], out ord);
                        int prd = 0;//ProductID
                        int.TryParse(sList[1], out prd);
                        string name = sList[2];//ItemName
                        double.TryParse(sList[3], out double sprice);//UnitPrice
                        if (prd > 0 && ord > 0)
                        {
                            // Positive prices are stored negated, as a deduction; zero,
                            // unparseable and already negative prices pass through unchanged.
                            if (sprice > 0)
                                sprice = -sprice;//1优惠价
                            SharePrize(ord, tmppid, prd, name, sprice);
                        }
                    }
                }
                // This is reported once the entries have been walked, even if every one was
                // skipped or failed to insert.
                Response.Write("status=1;");
            }
            else
            {
                Response.Write("status=2;");
            }
        }

        /// <summary>
        /// 插入优惠Prize
        /// </summary>
        /// <param name="PrizeID">优惠卷ID</param>
        /// <param name="OrderID">订单编号</param>
        /// <param name="ItemName">菜名</param>
        /// <param name="ProductID">菜品编号</param>
        /// <param name="UnitPrice">价格</param>
        private void SharePrize(int PrizeID, string OrderID, int ProductID, string ItemName, double UnitPrice)
        {
            // Runs one Mobile_SharePrize call per prize; the scalar result is ignored, and u.WxID
            // must already be set by Page_Load.
            try
            {
                string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = "dbo.Mobile_SharePrize";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@PrizeID", PrizeID));
                    cmd.Parameters.Add(new SqlParameter("@OrderID",OrderID));
                    cmd.Parameters.Add(new SqlParameter("@ItemName", ItemName));
                    cmd.Parameters.Add(new SqlParameter("@ProductID", ProductID));
                    cmd.Parameters.Add(new SqlParameter("@UnitPrice", UnitPrice));
                    cmd.Parameters.Add(new SqlParameter("@WxID", u.WxID));
                    conn.Open();
                    cmd.ExecuteScalar();
                    cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }

            }
            catch (Exception ex)
            {
                // Errors are written as a document.write statement inside the status text instead
                // of being raised, so Page_Load still reports status=1.
                Response.Write(string.Format("document.write('{0}');", ex.Message));
            }
        }
    }
}
