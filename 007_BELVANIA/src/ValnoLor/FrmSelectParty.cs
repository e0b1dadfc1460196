/*
 * Lets the user pick one order from the full list returned by the Reserve_GetOrderListByAll
 * procedure, shown as clickable text cards in gbList. Each showParty call loads the data set: its
 * first table gives one card per order, and its second table, kept in di, gives product lines that
 * GetText matches to each order. Clicking a card highlights it and stores its DataRow on the Tag
 * of both btnEdit and btnSelect, which stay disabled until then. Select closes with OK so the
 * caller can read PartyDatas and PartyAllDatas. Edit opens FrmPartyAdd and reloads the list when
 * that returns OK.
 */
using BELVANIA.Business;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BELVANIA.ValnoLor
{
    public partial class FrmSelectParty : Form
    {
        /// <summary>
        /// The card currently highlighted, so the next click can restore its colours; null until
        /// the first click.
        /// </summary>
        Label selectLbl = null;
        /// <summary>
        /// The last data set from the procedure, exposed through PartyAllDatas.
        /// </summary>
        DataSet _ds = null;
        /// <summary>
        /// The product detail table, which is the data set's second table. GetText uses it, and it
        /// is passed on to FrmPartyAdd.
        /// </summary>
        DataTable di;
        public FrmSelectParty()
        {
            InitializeComponent();
        }

        private void FrmAycePartySize_Load(object sender, EventArgs e)
        {
            // Both buttons need a chosen card, because they act on the row stored in their Tag.
            btnEdit.Enabled = false;
            btnSelect.Enabled = false;
            showParty();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void showParty()
        {
            // Each call clears the cards and queries the database again, so changes saved
            // elsewhere show up on reload.
            gbList.Controls.Clear();
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                Data.SqlServer sqldata = new Data.SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sqldata.IsConn())
                {
                    _ds = sqldata.GetDataSet("[dbo].[Reserve_GetOrderListByAll]");
                    if (_ds == null || _ds.Tables == null || _ds.Tables.Count < 1) return;
                    DataTable mdt = _ds.Tables[0];
                    di = _ds.Tables[1];


                    DataRow[] drs = mdt.Select();
                    int length = drs.Length;
                    int width = gbList.Width - 30;
                    int height = gbList.Height - 40;

                    int wi = 0;
                    int he = 0;
                    int left = 10;
                    int top = 20;
                    int jian = 5;


                    // Under 6 orders, the cards go in one row. With fewer than 3, the width is
                    // still split in three so one or two cards are not stretched: a width of 900
                    // gives 300 wide cards for 1, 2 or 3 orders, 225 for 4 and 180 for 5.
                    if (length < 6)
                    {
                        wi = length < 3 ? width / 3 : width / length;
                        he = height;
                        for (int i = 0; i < length; i++)
                        {
                            Label right = new Label();
                            right.BackColor = Color.White;
                            right.BorderStyle = BorderStyle.FixedSingle;
                            right.Text = GetText(drs[i], di);
                            right.Tag = drs[i];
                            right.Size = new System.Drawing.Size(wi, he);
                            right.Location = new Point(left, top);
                            right.Click += new System.EventHandler(lbl_Click);
                            this.gbList.Controls.Add(right);
                            left = left + wi + jian;
                        }
                    }
                    else
                    {
                        // Six or more orders fill two rows of half height. tu rounds up, so 7
                        // orders give tu = 4: four cards on top and three below, each width / 4
                        // wide.
                        int tu = (length + 1) / 2;
                        wi = width / tu;
                        he = height / 2;
                        int i = 0;
                        for (; i < tu; i++)
                        {
                            Label right = new Label();
                            right.BackColor = Color.White;
                            right.BorderStyle = BorderStyle.FixedSingle;
                            right.Text = GetText(drs[i], di);
                            // The denser two-row layout uses a bold font at 0.9 of the form's font
                            // size.
                            right.Font = new Font(this.Font.FontFamily, this.Font.Size * 0.9f, System.Drawing.FontStyle.Bold);
                            right.Tag = drs[i];
                            right.Size = new System.Drawing.Size(wi, he);
                            right.Location = new Point(left, top);
                            right.Click += new System.EventHandler(lbl_Click);
                            this.gbList.Controls.Add(right);
                            left = left + wi + jian;
                        }
                        // The second row restarts at the left edge and sits one card height plus
                        // the 5 pixel gap lower.
                        left = 10;
                        top += he + jian;

                        // i continues from tu, so the second row holds the remaining orders.
                        for (; i < length; i++)
                        {
                            Label right = new Label();
                            right.BackColor = Color.White;
                            right.BorderStyle = BorderStyle.FixedSingle;
                            right.Text = GetText(drs[i], di);
                            right.Font = new Font(this.Font.FontFamily, this.Font.Size * 0.9f, System.Drawing.FontStyle.Bold);
                            right.Tag = drs[i];
                            right.Size = new System.Drawing.Size(wi, he);
                            right.Location = new Point(left, top);
                            right.Click += new System.EventHandler(lbl_Click);
                            this.gbList.Controls.Add(right);
                            left = left + wi + jian;
                        }
                    }

                }
                sqldata.Dispose();
            }
        }

        /// <summary>
        /// Builds card text with the same field rules as the history form's cards, adding a
        /// salesperson line and product lines drawn from di.
        /// </summary>
        private string GetText(DataRow row, DataTable di)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("{0}", row["OrderName"]));
            sb.AppendLine();
            int type = Convert.ToInt32(string.Format("0{0}", row["CustomerOrderType"]));
            int f = Convert.ToInt32(string.Format("0{0}", row["FormType"]));
            int status = Convert.ToInt32(row["Status"]);
            sb.AppendLine(string.Format("　　来自：{0}", BELVANIA.Phone.PhoneOrder.FormType[f]));
            // The salesperson line appears only when SalesUserID parses as a positive int and
            // User.Get finds a user.
            string sid = string.Format("{0}", row["SalesUserID"]);
            int sid_int = 0;
            if (int.TryParse(sid, out sid_int) && sid_int > 0)
            {
                var saleUser = User.Get(sid_int);
                if (saleUser != null)
                {
                    sb.AppendLine(string.Format("　销售员：{0}", saleUser.FullName));
                }
            }

            if (string.Format("{0}", row["CustomerName"]).Length > 0)
            {
                sb.AppendLine(string.Format("　联系人：{0}", row["CustomerName"]));
            }
            if (string.Format("{0}", row["CustomerPhone"]).Length > 0)
            {
                sb.AppendLine(string.Format("　　电话：{0}", row["CustomerPhone"]));
            }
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

            if (type == 0)
                sb.AppendLine(string.Format("　　状态：{0}", BELVANIA.Phone.PhoneOrder.Status0[status]));
            else
                sb.AppendLine(string.Format("　　状态：{0}", BELVANIA.Phone.PhoneOrder.Status1[status]));


            // Detail rows are matched by CustomerOrderID, quoted in the filter. The heading is
            // added only when at least one row matches.
            if (di.Rows.Count > 0)
            {
                var drs = di.Select(string.Format("CustomerOrderID='{0}'", row["CustomerOrderID"]));
                if (drs != null && drs.Length > 0)
                {

                    sb.AppendLine();
                    sb.AppendLine("产品信息：");

                    foreach (DataRow dv in drs)
                    {
                        // Each detail row's product is loaded by ProductID, and rows whose product
                        // is not found are left out.
                        var ptmp = new Product().Get(Convert.ToInt32(dv["ProductID"]));
                        if (ptmp != null)
                        {
                            // Qty goes through double, so a stored 2.0 prints as 2.
                            sb.AppendLine(string.Format("   {0}{1} {2}", Convert.ToDouble(dv["Qty"]), ptmp.UnitName, ptmp.Name));
                        }

                    }

                }

            }

            return sb.ToString();
        }


        private void lbl_Click(object sender, EventArgs e)
        {
            // The previous card's colours are restored before the new one is highlighted, so only
            // one card looks selected.
            if (selectLbl != null)
            {
                selectLbl.BackColor = Color.White;
                selectLbl.ForeColor = Color.Black;
            }
            // The clicked card's row is stored on both buttons, where PartyDatas and btnEdit_Click
            // read it.
            btnEdit.Tag = (sender as Label).Tag;
            btnSelect.Tag = (sender as Label).Tag;
            btnEdit.Enabled = true;
            btnSelect.Enabled = true;
            selectLbl = (Label)sender;
            selectLbl.BackColor = Color.Blue;
            selectLbl.ForeColor = Color.White;
        }

        public DataSet PartyAllDatas
        {
            get
            {
                return _ds;
            }
        }

        public DataRow PartyDatas
        {
            get
            {
                // This is null until a card has been clicked.
                DataRow data = (DataRow)btnSelect.Tag;
                return data;
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // OK closes the modal form. btnSelect is enabled only after a click, so PartyDatas
            // then holds a row.
            DialogResult = DialogResult.OK;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The buttons are disabled because a successful edit rebuilds the cards, and the user
            // must pick again.
            btnEdit.Enabled = false;
            btnSelect.Enabled = false;
            // The editor gets the chosen row and the product table. The list is reloaded only when
            // the editor returns OK.
            FrmPartyAdd form = new FrmPartyAdd((DataRow)btnEdit.Tag, di);
            if (form.ShowDialog() == DialogResult.OK)
            {
                showParty();
            }
        }
    }
}
