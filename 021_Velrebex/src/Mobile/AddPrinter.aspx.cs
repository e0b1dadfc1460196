/*
 * Lets a logged-in user assign up to three printers to each product in one category. Page_Load
 * checks the login, parses CateID and exposes it to client script. ShowTitle then fills the
 * header, and ShowProductList runs the printer stored procedure. When that procedure returns
 * exactly two tables, ShowCont renders each product with three drop-downs. Changing one calls the
 * client function SetPrinter with the product ID, the slot number and the chosen printer ID.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;

namespace Velrebex.Mobile
{
    public class AddPrinter : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblTitle;
        protected System.Web.UI.WebControls.Label LblInfo;

        UserInfo u = null;
        /// <summary>
        /// Category from the query string, set in Page_Load and passed to the procedure in
        /// ShowProductList; 0 when absent.
        /// </summary>
        int CateID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            u = Func.LoginUser(this);
            if (u == null || u.UserID < 1)
            {
                Response.Redirect("/Login.aspx");
            }

            // Prefixing "0" lets an absent parameter parse as 0 and leaves a number's value
            // unchanged: "12" becomes "012", which is 12. Text that is not a plain number throws
            // here, outside any try block.
            CateID = Convert.ToInt32(string.Format( "0{0}" , Request.QueryString["CateID"]));

            Response.Write("<script>");
            // Written inside quotes, so client script sees CateID as text such as '12'.
            Response.Write("var CateID='" + CateID + "';");
            Response.Write("</script>");

            ShowTitle();
            ShowProductList();
        }
        /// <summary>
        /// Both the query and the rendering in ShowCont run inside the try. Any exception there,
        /// including a failed conversion of a printer column, redirects the browser to the site
        /// root.
        /// </summary>
        protected void ShowProductList()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["ValnoLorConnectionString"].ConnectionString;

            try
            {
                using (SqlConnection Conn = new SqlConnection(connectionString))
                {
                    using (SqlCommand Cmd = new SqlCommand())
                    {
                        Cmd.Connection = Conn;
                        Cmd.CommandText = "dbo.Mobile_GetPinters";
                        Cmd.CommandType = CommandType.StoredProcedure;
                        Cmd.Parameters.Add(new SqlParameter("@CateID", CateID));

                        SqlDataAdapter Adapter = new SqlDataAdapter(Cmd);
                        DataSet ds = new DataSet();
                        Adapter.Fill(ds);

                        // ShowCont treats table 0 as the product rows and table 1 as the printer
                        // list. Any other table count leaves LblInfo untouched.
                        if (ds != null && ds.Tables.Count == 2)
                        {
                            ShowCont(ds);
                        }
                        Cmd.Dispose();
                    }
                    Conn.Close();
                    Conn.Dispose();

                }
            }
            catch
            {
                Response.Redirect("/");
            }
        }

        private void ShowTitle()
        {
            this.Title = "修改产品打印机";
            // The back button returns to the category picker, passing this page's name in q.
            this.lblTitle.Text = string.Format("<p class=Fs><input class='btn' type='button' onclick=\"Javascript:location.replace('AddProductSelectCategroy.aspx?q=AddPrinter.aspx')\" value=\"返回\" /><br><hr><br>");
        }

        /// <summary>
        /// Builds one block per product row. For each of the three printer slots it emits a select
        /// listing every printer row, marking as selected the printer whose ID equals that slot's
        /// column. Example: product 7 with PrinterID 2, given printers 1 and 2, gets select
        /// PrinterID1_7 with option 2 selected; changing it calls SetPrinter(7,1,value).
        /// </summary>
        private void ShowCont(DataSet ds)
        {
            StringBuilder str = new StringBuilder();

            DataTable dtList = ds.Tables[0];
            DataTable dtPrinter = ds.Tables[1];

            DataRow[] rows = dtList.Select();
            if (rows.Length > 0)
            {
                DataRow[] rowPrinters = dtPrinter.Select();
                
                for (int i = 0; i < rows.Length; i++)
                {
                    // All three slots are read up front. A DBNull in any of them makes
                    // Convert.ToInt32 throw, which ShowProductList catches.
                    int PrinterID1 = Convert.ToInt32(rows[i]["PrinterID"]);
                    int PrinterID2 = Convert.ToInt32(rows[i]["PrinterID2"]);
                    int PrinterID3 = Convert.ToInt32(rows[i]["PrinterID3"]);
                    str.AppendFormat("<div class=\"cate\">{0}<div class=\"txt\"> ", rows[i]["ProductName"]);

                    str.AppendFormat("打印机1:<select  class=\"ft\" id=\"PrinterID1_{0}\" onchange=\"SetPrinter({0},1,this.options[this.selectedIndex].value)\" >", rows[i]["ProductID"]);

                    for (int j = 0; j < rowPrinters.Length; j++)
                    {
                        string printName = string.Format("{0}", rowPrinters[j]["PrinterName"]);
                        // A printer row named NULL, in any letter case, is shown as 不打印 (no
                        // printing) but keeps its own ID as the option value.
                        if (printName.Equals("NULL", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            printName = "不打印";
                        }

                        // If no printer ID equals the slot's value, no option in this select is
                        // marked selected.
                        if (PrinterID1 == Convert.ToInt32(rowPrinters[j]["PrinterID"]))
                        {
                            str.AppendFormat("<option selected=\"selected\" value=\"{0}\">{1}</option>", rowPrinters[j]["PrinterID"], printName);
                        }
                        else
                        {
                            str.AppendFormat("<option value=\"{0}\">{1}</option>", rowPrinters[j]["PrinterID"], printName);
                        }
                    }
                    str.AppendFormat("</select>");
                    // Same loop as slot 1, compared against PrinterID2 and reported to SetPrinter
                    // as slot 2.
                    str.AppendFormat(" 打印机2:<select class=\"ft\" id=\"PrinterID2_{0}\"  onchange=\"SetPrinter({0},2,this.options[this.selectedIndex].value)\" >", rows[i]["ProductID"]);

                    for (int j = 0; j < rowPrinters.Length; j++)
                    {
                        string printName = string.Format("{0}", rowPrinters[j]["PrinterName"]);
                        if (printName.Equals("NULL", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            printName = "不打印";
                        }

                        if (PrinterID2 == Convert.ToInt32(rowPrinters[j]["PrinterID"]))
                        {
                            str.AppendFormat("<option selected=\"selected\" value=\"{0}\">{1}</option>", rowPrinters[j]["PrinterID"], printName);
                        }
                        else
                        {
                            str.AppendFormat("<option value=\"{0}\">{1}</option>", rowPrinters[j]["PrinterID"], printName);
                        }
                    }
                    str.AppendFormat("</select>");

                    // Same loop again for PrinterID3, reported as slot 3.
                    str.AppendFormat(" 打印机3:<select class=\"ft\" id=\"PrinterID3_{0}\" onchange=\"SetPrinter({0},3,this.options[this.selectedIndex].value)\" >", rows[i]["ProductID"]);

                    for (int j = 0; j < rowPrinters.Length; j++)
                    {
                        string printName = string.Format("{0}", rowPrinters[j]["PrinterName"]);
                        if (printName.Equals("NULL", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            printName = "不打印";
                        }

                        if (PrinterID3 == Convert.ToInt32(rowPrinters[j]["PrinterID"]))
                        {
                            str.AppendFormat("<option selected=\"selected\" value=\"{0}\">{1}</option>", rowPrinters[j]["PrinterID"], printName);
                        }
                        else
                        {
                            str.AppendFormat("<option value=\"{0}\">{1}</option>", rowPrinters[j]["PrinterID"], printName);
                        }
                    }
                    str.AppendFormat("</select>");


                    str.AppendFormat("</div></div>");
                }
            }
            // Assigned even when there are no product rows, which leaves the list empty.
            this.LblInfo.Text = str.ToString();
        }
    }
}
