/*
 * Shows one day's reservation or delivery orders as white text cards in gbList, three to a page.
 * GetData runs a stored procedure for the day picked in dtime, keeps the result in rows and resets
 * RowIndex to 0. showParty then clears gbList and adds a card for each row from RowIndex on,
 * moving RowIndex past the rows it drew. The shared RowIndex is the paging cursor: btnRight just
 * calls showParty again to show the next rows, and btnLeft rewinds it first. Load and every date
 * change run GetData and then showParty, in that order.
 */
using BELVANIA.Business;
using BELVANIA.Data;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BELVANIA.ValnoLor
{
    public partial class FrmPartyHistory : Form
    {
        public FrmPartyHistory()
        {
            InitializeComponent();
        }

        private void FrmAycePartySize_Load(object sender, EventArgs e)
        {
            // GetData reads dtime.Value, so the picker must be set before the query. GetData also
            // puts RowIndex back to 0, so the first page is shown whatever ran before.
            dtime.Value = DateTime.Now;
            GetData();
            showParty();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and the caller gets Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Paging cursor into rows: the index of the next row to draw, so after a page is drawn it
        /// points just past that page.
        /// </summary>
        int RowIndex = 0;
        /// <summary>
        /// Cards per page; it also divides the group box width into equal card widths.
        /// </summary>
        int PageSize = 3;
        /// <summary>
        /// The day's orders from GetData; it stays null until a query succeeds.
        /// </summary>
        DataRow[] rows = null;
        private void showParty()
        {
            // Old cards are removed first, so a null or empty rows leaves the box blank.
            gbList.Controls.Clear();
            if (rows != null && rows.Length > 0)
            {
                int length = rows.Length;
                int width = gbList.Width - 30;
                int height = gbList.Height - 40;

                int wi = 0;
                int he = 0;
                int left = 10;
                int top = 20;
                int jian = 5;

                // Card width comes from the box width less a 30 pixel margin. For example, a 930
                // wide box gives 900 / 3 = 300, so cards start at x = 10, 315 and 620.
                wi = width / PageSize;
                he = height;
                int i = 0;
                // The && stops i from counting once rows run out, so the loop ends after PageSize
                // cards or at the last row, whichever comes first.
                while (RowIndex < length && i++ < PageSize)
                {
                    Label right = new Label();
                    right.BackColor = Color.White;
                    right.BorderStyle = BorderStyle.FixedSingle;
                    right.Text = GetText(rows[RowIndex]);
                    // Each card carries its DataRow in Tag.
                    right.Tag = rows[RowIndex];
                    right.Size = new System.Drawing.Size(wi, he);
                    right.Location = new Point(left, top);
                    this.gbList.Controls.Add(right);
                    left = left + wi + jian;
                    RowIndex++;
                }

            }
        }

        private string GetText(DataRow row)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("{0}", row["OrderName"]));
            sb.AppendLine();
            // Prefixing "0" makes a null or DBNull field format as "0" and parse as 0, while "5"
            // becomes "05" and still parses as 5.
            int type = Convert.ToInt32(string.Format("0{0}", row["CustomerOrderType"]));
            int f = Convert.ToInt32(string.Format("0{0}", row["FormType"]));
            int status = Convert.ToInt32(row["Status"]);
            // f indexes the PhoneOrder.FormType table, and status later indexes Status0 or
            // Status1.
            sb.AppendLine(string.Format("　　来自：{0}", BELVANIA.Phone.PhoneOrder.FormType[f]));
            if (string.Format("{0}", row["CustomerName"]).Length > 0)
            {
                sb.AppendLine(string.Format("　联系人：{0}", row["CustomerName"]));
            }
            if (string.Format("{0}", row["CustomerPhone"]).Length > 0)
            {
                sb.AppendLine(string.Format("　　电话：{0}", row["CustomerPhone"]));
            }
            // Type 0 shows the address and the order time; any other type shows OrderDateTime and
            // CreatedDate instead.
            if (type == 0)
            {
                sb.AppendLine(string.Format("配送地址：{0}", row["CustomerAddress"]));
                sb.AppendLine(string.Format("下单时间：{0}", row["OrderDateTime"]));
            }
            else
            {
                sb.AppendLine(string.Format("就餐时间：{0}", row["OrderDateTime"]));
                sb.AppendLine(string.Format("预订时间：{0}", row["CreatedDate"]));
            }

            // People is printed only when it is present and parses above 0.
            if (string.Format("{0}", row["People"]).Length > 0 && Convert.ToInt32(string.Format("{0}", row["People"])) > 0)
            {
                sb.AppendLine(string.Format("就餐人数：{0}", row["People"]));
            }
            if (string.Format("{0}", row["TableNames"]).Length > 0)
            {
                sb.AppendLine(string.Format("预订餐台：{0}", row["TableNames"]));
            }

            if (string.Format("{0}", row["Note"]).Length > 0)
            {
                sb.AppendLine(string.Format("　　备注：{0}", row["Note"]));
            }

            // The status label table is chosen by the same type split as above.
            if (type == 0)
                sb.AppendLine(string.Format("　　状态：{0}", BELVANIA.Phone.PhoneOrder.Status0[status]));
            else
                sb.AppendLine(string.Format("　　状态：{0}", BELVANIA.Phone.PhoneOrder.Status1[status]));

            return sb.ToString();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            // RowIndex already points past the page on screen, so this steps back the cards shown
            // plus PageSize rows, clamped at 0.
            RowIndex -= gbList.Controls.Count + PageSize;
            // For example, with 7 rows the last page shows only row 6 and RowIndex is 7; 7 minus 1
            // card minus 3 gives 3, so rows 3 to 5 appear.
            if (RowIndex < 0) RowIndex = 0;
            showParty();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            // RowIndex already sits after the page on screen, so showParty alone shows the next
            // page. At the end of rows the guard returns, so the last page stays up instead of
            // being cleared to nothing.
            if (rows == null || RowIndex >= rows.Length) return;
            showParty();
        }

        private void dtime_ValueChanged(object sender, EventArgs e)
        {
            GetData();
            showParty();
        }

        private void GetData()
        {
            // With no reachable terminal, or if IsConn fails, rows and RowIndex keep their
            // previous values.
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                Data.SqlServer sqldata = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqldata.IsConn())
                {
                    sqldata.CmdText = "[dbo].[Reserve_GetOrderListByDay]";
                    sqldata.Param("@OrderDateTime", dtime.Value);
                    var dt = sqldata.GetTable();
                    // Select() with no filter returns every row of the table. RowIndex is reset
                    // only here, together with the new rows.
                    rows = dt.Select();
                    RowIndex = 0;
                }
                // Dispose runs whether or not the connection check passed.
                sqldata.Dispose();
            }
        }

        private string GetProducts(DataRow row)
        {
            StringBuilder sb = new StringBuilder();

            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                int customerOrderID = Convert.ToInt32(row["CustomerOrderID"]);
                Data.SqlServer sqldata = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqldata.IsConn())
                {
                    sqldata.CmdText = "select isnull(sum(TotalReceivedAmount),0) TotalReceivedAmount from IntelliConsole.dbo.SalesOrder where SalesOrderID in(Select SalesOrderID from IntelliConsole.dbo.CustomerOrderID where CustomerOrderID=@CustomerOrderID);" +
                            "select sum(Quantity) Quantity,Comment from IntelliConsole.dbo.SalesOrderDetail where SalesOrderID in(Select SalesOrderID from IntelliConsole.dbo.CustomerOrderID where CustomerOrderID=@CustomerOrderID) group by  Comment;";

                    sqldata.Param("@CustomerOrderID", customerOrderID);
                    var dts = sqldata.GetDataSet();
                    if (dts != null && dts.Tables != null && dts.Tables.Count == 2)
                    {
                        var data = dts.Tables[1].Select();
                        if (data.Length > 0)
                        {
                            decimal OutputAmount = Convert.ToDecimal(dts.Tables[0].Rows[0]["TotalReceivedAmount"]);
                            sb.AppendLine();
                            sb.AppendLine();
                            sb.AppendFormat("总额：￥{0}", (double)OutputAmount).AppendLine();
                            foreach (DataRow item in data)
                            {
                                string comment = Convert.ToString(item["Comment"]);
                                sb.AppendFormat("{0}{1}", Convert.ToString(item["Quantity"]).PadRight(8, ' '), comment.TrimEnd(new char[] { '@' }))
                                    .AppendLine(); ;
                            }
                        }
                    }
                }
                sqldata.Dispose();
            }

            return sb.ToString();
        }
    }
}
