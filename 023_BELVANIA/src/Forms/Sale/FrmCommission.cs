/*
 * Shows commission schemes in the left grid and, in the right grid, every product with its
 * assigned scheme plus sales quantity, net sales amount and computed commission for a date range
 * and, optionally, one staff member. Init loads the schemes and the user list and binds the hidden
 * combo box cmb_Number to the scheme table. ShowProduct rebuilds the product grid from
 * CommissionID, cmbUser and the two date pickers. Clicking the product grid's second column places
 * cmb_Number over that cell, and picking an item inserts or updates the product's
 * CommissionProduct row. IsChange is cleared while the scheme grid is rebuilt, so the selection
 * handler ignores row changes made by code.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using BELVANIA.Business;
using BELVANIA.Data;

namespace BELVANIA.Forms.Sale
{
    public partial class FrmCommission : Form
    {
        /// <summary>
        /// Read by dgv_commission_SelectionChanged. While it is false, row changes caused by
        /// Rows.Clear or Rows.Add do not filter the products or enable Edit and Del.
        /// </summary>
        private bool IsChange = true;
        /// <summary>
        /// Scheme filter for ShowProduct; 0 means no filter, so every product is listed. Picking a
        /// scheme in cmb_Number also overwrites it.
        /// </summary>
        private int CommissionID = 0;
        public FrmCommission()
        {
            InitializeComponent();
            // Called after InitializeComponent, once the controls exist.
            Language.Set(this);
        }

        private void FrmCommission_Load(object sender, EventArgs e)
        {
            // Init detaches and re-attaches this handler around its rebinding, so binding the
            // scheme table does not write to CommissionProduct.
            cmb_Number.SelectedIndexChanged += new EventHandler(this.chkAutoCalcDiscount_CheckedChanged);
            Init();
            CommissionID = 0;
            // Setting dtFrom and dtTo afterwards fires their ValueChanged handlers, which reload
            // the grid for the past month; e.g. opened on 15 March, the range starts 15 February.
            ShowProduct();
            this.dgv_product.CellClick+=new DataGridViewCellEventHandler(dgv_product_CellClick);
            // As a child of dgv_product, the combo box takes coordinates relative to the grid,
            // which matches what GetCellDisplayRectangle returns.
            this.dgv_product.Controls.Add(cmb_Number);
            this.dtFrom.Value=System.DateTime.Now.AddMonths(-1);
            this.dtTo.Value=System.DateTime.Now;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // After the dialog closes, the schemes are reloaded, the filter is reset to 0 and all
            // products are shown.
            IsChange = false;
            FrmCommissionDetail frmCommissionDetail = new FrmCommissionDetail();
            frmCommissionDetail.ShowDialog();
            Init();
            IsChange = true;
            CommissionID = 0;
            ShowProduct();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            IsChange = false;
            FrmCommissionDetail frmCommissionDetail = new FrmCommissionDetail();
            // The current row's Tag is the DataRow that Init stored; the dialog gets it through
            // Value.
            frmCommissionDetail.Value = (DataRow)dgv_commission.CurrentRow.Tag;
            frmCommissionDetail.ShowDialog();
            Init();
            IsChange = true;
            CommissionID = 0;
            ShowProduct();
            btnEdit.Enabled = false;
            btnDel.Enabled = false;
        }
        private void btnDel_Click(object sender, EventArgs e)
        {
            IsChange = false;
            // Deletes the scheme whose DataRow is in the current row's Tag; the scheme grid is
            // reloaded only when a connection was made.
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            if (ss.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                ss.CmdText = "delete from [dbo].[Commission] where  CommissionID=@CommissionID";
                ss.Param("@CommissionID", Convert.ToInt32(((DataRow)dgv_commission.CurrentRow.Tag)["CommissionID"]));
                ss.Execute();
                Init();
            }
            IsChange = true;
            CommissionID = 0;
            ShowProduct();
            btnEdit.Enabled = false;
            btnDel.Enabled = false;
        }
        private void Init()
        {
            IsChange = false;
            this.btnAdd.Enabled = true;
            this.btnEdit.Enabled = false;
            this.btnDel.Enabled = false;
            dgv_commission.Rows.Clear();
            DataTable dt=null;
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            if (ss.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // Returns two result sets: table 0 holds the schemes, and table 1 holds the active
                // users plus a fixed all-staff row with UserID 0.
                ss.CmdText = "select [CommissionID],[CommissionName],[CommissionValue],[ValueType] from [dbo].[Commission];select 0 UserID ,N'所有员工' UserName union select UserID,FirstName+LastName UserName from dbo.[User] where FlagBeDeleted=0; ";
                DataSet ds = ss.GetDataSet();
                if (ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                    DataRow[] drs = ds.Tables[0].Select();
                    for (int i = 0; i < drs.Length; i++)
                    {
                        int valuetype = Convert.ToInt32(drs[i]["ValueType"]);
                        string value = Language.Get("Commission.Value.Type."+valuetype, "Percent");
                        dgv_commission.Rows.Add(drs[i]["CommissionName"], drs[i]["CommissionValue"], value);
                        // CommissionID is read back from this Tag by Edit, Del and the selection
                        // handler.
                        dgv_commission.Rows[i].Tag = drs[i];
                    }

                    // Binding may raise cmbUser_SelectedIndexChanged, which calls ShowProduct.
                    cmbUser.DataSource = ds.Tables[1];
                    cmbUser.ValueMember = "UserID";
                    cmbUser.DisplayMember = "UserName";
                }
            } 
            // Detached while rebinding, so the selection change from the new DataSource does not
            // assign a scheme to the current product row.
            cmb_Number.SelectedIndexChanged -= new EventHandler(this.chkAutoCalcDiscount_CheckedChanged);
            this.cmb_Number.ValueMember = "CommissionID";
            this.cmb_Number.DisplayMember = "CommissionName";
            // dt is still null when no connection or no tables came back, so the combo box is left
            // without items.
            this.cmb_Number.DataSource = dt;
            this.cmb_Number.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_Number.Visible = false;
            cmb_Number.SelectedIndexChanged += new EventHandler(this.chkAutoCalcDiscount_CheckedChanged);
            IsChange = true;
        }

        private void dgv_commission_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsChange)
                {
                    // An error here, such as no current row, is caught by the empty catch and
                    // leaves the filter and buttons unchanged.
                    CommissionID = Convert.ToInt32(((DataRow)dgv_commission.CurrentRow.Tag)["CommissionID"]);
                    ShowProduct();
                    btnEdit.Enabled = true;
                    btnDel.Enabled = true;
                }
            }
            catch { }
        }

        private void dgv_product_CellClick(object sender, EventArgs e)
        {
            this.cmb_Number.Visible = false;
            try
            {
                // The false argument asks for the whole cell rectangle, even if part of the cell
                // is scrolled out of view.
                Rectangle rec = this.dgv_product.GetCellDisplayRectangle(this.dgv_product.CurrentCell.ColumnIndex,this.dgv_product.CurrentCell.RowIndex,false);
                int i = this.dgv_product.CurrentCell.ColumnIndex;
                // Only column 1 (Commission) gets the editor; a click on any other cell just
                // leaves it hidden, as set above.
                if (i == 1)
                {
                    // Setting Text can change the selection, so the handler is detached to avoid
                    // reassigning the product merely by showing the editor.
                    cmb_Number.SelectedIndexChanged -= new EventHandler(this.chkAutoCalcDiscount_CheckedChanged);
                    this.cmb_Number.Text = Convert.ToString(this.dgv_product.CurrentCell.Value);
                    cmb_Number.SelectedIndexChanged += new EventHandler(this.chkAutoCalcDiscount_CheckedChanged);
                    this.cmb_Number.Left = rec.Left;
                    this.cmb_Number.Top = rec.Top;
                    this.cmb_Number.Width = rec.Width;
                    this.cmb_Number.Height = rec.Height;
                    this.cmb_Number.Visible = true;
                }
            }
            catch
            {
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            CommissionID = 0;
            // If the all-staff row is already selected, setting index 0 raises no
            // SelectedIndexChanged, so the reload is called directly. Otherwise setting index 0
            // triggers it through cmbUser_SelectedIndexChanged.
            if (cmbUser.SelectedIndex == 0)
            {
                ShowProduct();
            }
            cmbUser.SelectedIndex = 0;
        }

        private void chkAutoCalcDiscount_CheckedChanged(object sender, EventArgs e)
        {
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            if (ss.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                int id = 0;
                try
                {
                // Sets the shared filter to the chosen scheme, so later ShowProduct calls list
                // only that scheme's products.
                CommissionID = Convert.ToInt32(cmb_Number.SelectedValue);
                id = Convert.ToInt32(((DataRow)dgv_product.CurrentRow.Tag)["ProductID"]);

                // Keeps one CommissionProduct row per product: updates it if it exists, otherwise
                // inserts it.
                ss.CmdText = "if exists(select * from [dbo].[CommissionProduct] where ProductID=@ProductID) begin Update [dbo].[CommissionProduct] set [CommissionID]=@CommissionID where ProductID=@ProductID end else begin insert into [dbo].[CommissionProduct](ProductID,CommissionID) Values(@ProductID,@CommissionID) end ";
                ss.Param("@ProductID", id);
                ss.Param("@CommissionID", CommissionID);
                if (ss.Execute() > 0)
                {
                    DataRow dr = ((DataTable)cmb_Number.DataSource).Rows[cmb_Number.SelectedIndex];
                    // The "0" prefix turns DBNull into "0", which becomes 0; a value of 1 becomes
                    // "01", which becomes 1.
                    int valuetype = Convert.ToInt32("0"+ dr["ValueType"]);
                    string value = string.Empty;
                    if (valuetype > 0)
                    {
                        if (valuetype == 1)
                        {
                            value=dr["CommissionValue"].ToString()+"%";
                        }
                        else
                        {
                            // Uses the first character of zero formatted as currency in the
                            // current culture; e.g. "$0.00" gives "$".
                            value = (0.0).ToString("C2").Substring(0, 1)+dr["CommissionValue"].ToString();
                        }
                    }
                    // Only the two display cells change; the totals and the summary row stay as
                    // they are until ShowProduct runs again.
                    dgv_product.CurrentRow.Cells[2].Value = value;
                    dgv_product.CurrentRow.Cells[1].Value = cmb_Number.Text;
                }
                }
                catch { }
            }
        }

        private void ShowProduct()
        {
            dgv_product.Rows.Clear();
            BELVANIA.Data.SqlServer ss = new BELVANIA.Data.SqlServer();
            if (ss.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                string where = string.Empty;
                string whereSub = string.Empty;
                // With a scheme selected, the trailing where on cp removes products that are not
                // linked to it, despite the left join.
                if (CommissionID > 0)
                {
                    where = " where cp.CommissionID=@CommissionID ";
                    ss.Param("@CommissionID", CommissionID);
                }
                // Index 0 is the all-staff row. Any other user filters the order detail lines by
                // ServerUserID.
                if (cmbUser.SelectedIndex > 0)
                {
                    if (cmbUser.SelectedValue.ToString().Length > 0)
                    {
                        whereSub = " and ServerUserID=@ServerUserID";
                        ss.Param("@ServerUserID", Convert.ToInt32(cmbUser.SelectedValue));
                    }
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("select cp.CommissionProductID,p.[ProductID],[ProductName],[CommissionName],[CommissionValue],[ValueType],so.Quantity,so.SalesAmount");
                sb.AppendLine("from [dbo].[Product] p ");
                sb.AppendLine("left join dbo.CommissionProduct cp on cp.ProductID=p.ProductID ");
                sb.AppendLine("left join [dbo].[Commission] c on cp.CommissionID=c.CommissionID ");
                sb.AppendLine("left join (");
                // Net amount is SalesAmount minus the line, promotion and order discounts. The
                // order discount is SalesAmount × OpenDiscountValue / 100, only for products with
                // FlagDiscountAllowed = 1. E.g. 200 with 10 line discount and 5% open discount
                // gives 200 − (10 + 0 + 10) = 180.
                sb.AppendLine(" select ProductID,sum(Qty) Quantity,sum(SalesAmount)-sum(DiscountAmount+PromotionDiscountAmount+OrderDiscount) SalesAmount from (");
                sb.AppendLine(" select a.ProductID,a.Quantity Qty,a.SalesAmount,a.DiscountAmount,a.PromotionDiscountAmount,case when p.FlagDiscountAllowed=1 then SalesAmount*OpenDiscountValue/100 else 0 end OrderDiscount");
                sb.AppendLine(" from (select SalesOrderID,OpenDiscountValue from dbo.SalesOrder where FlagOrderSettled = 1 and FlagBeDeleted = 0 and ");
                sb.Append(" OrderStartDateTime>=@DateFrom and OrderStartDateTime<=@DateTo) b ");
                ss.Param("@DateFrom", dtFrom.Value.Date);
                // The upper bound is midnight after the dtTo day, so the whole last day counts;
                // e.g. To = 31 March covers up to 1 April 00:00.
                ss.Param("@DateTo", dtTo.Value.AddDays(1).Date);
                sb.AppendLine(" inner join (select SalesOrderID,ProductID,Quantity,SalesAmount,DiscountAmount,PromotionDiscountAmount from dbo.SalesOrderDetail  where FlagBeDeleted = 0 ");
                sb.AppendLine(whereSub);
                sb.AppendLine(" ) a  on a.SalesOrderID=b.SalesOrderID");
                sb.AppendLine(" inner join dbo.Product p on a.ProductID=p.ProductID");
                sb.AppendLine(" )d group by ProductID");
                sb.AppendLine("         ) so on p.ProductID=so.ProductID ");
                sb.AppendLine(where);
                sb.AppendLine(" Order By [CommissionValue] desc");
                ss.CmdText = sb.ToString();
                DataSet ds = ss.GetDataSet();
                if (ds.Tables.Count>0)
                {
                    string unit = (0.0).ToString("C2").Substring(0, 1);
                    DataRow[] drs = ds.Tables[0].Select();
                    double qty = 0;
                    double sale=0;
                    double comm = 0;
                    for (int i = 0; i < drs.Length; i++)
                    {
                        // ValueType is null for unassigned products, giving 0, so their commission
                        // cells stay empty and they add nothing to the totals.
                        int valuetype = Convert.ToInt32("0" + drs[i]["ValueType"]);
                        string pvalue = string.Empty;
                        string ovalue = string.Empty;
                        string salesamount = string.Empty;
                        if (valuetype > 0)
                        {
                            try{
                                // Products with no sales in the range have a null SalesAmount; the
                                // conversion throws and the catch skips them.
                                salesamount = unit+Convert.ToDouble(drs[i]["SalesAmount"]).ToString();
                                sale+=Convert.ToDouble(drs[i]["SalesAmount"]);
                            }catch{}
                            if (valuetype == 1)
                            {
                                pvalue = drs[i]["CommissionValue"].ToString()+"%";
                                try
                                {
                                    double d=Convert.ToDouble(drs[i]["Quantity"]);
                                    qty+=d;
                                    // Percent type: e.g. 5 × 180 / 100 = 9.00, rounded to two
                                    // decimals. Fixed type (below): the value times the quantity,
                                    // e.g. 2 × 3 = 6.
                                    double t = Math.Round(Convert.ToDouble(drs[i]["CommissionValue"]) * Convert.ToDouble(drs[i]["SalesAmount"])/100.0,2);
                                    comm+=t;
                                    ovalue = string.Format("{0}{1}", unit, t);
                                }
                                catch { }
                            }
                            else
                            {
                                pvalue = unit+ drs[i]["CommissionValue"].ToString();
                                try
                                {
                                    double d = Convert.ToDouble(drs[i]["Quantity"]);
                                    qty += d;
                                    double t = Convert.ToDouble(drs[i]["CommissionValue"])*d;
                                    comm += t;
                                    ovalue = string.Format("{0}{1}", unit, t);
                                }
                                catch { }
                            }
                        }
                        dgv_product.Rows.Add(drs[i]["ProductName"], drs[i]["CommissionName"], pvalue, drs[i]["Quantity"], salesamount, ovalue);
                        dgv_product.Rows[i].Tag = drs[i];
                    }
                    string percent = string.Empty;
                    // Average rate is total commission over total net sales; e.g. 15 on 300 gives
                    // 5%. It is left blank when sales are 0, which avoids dividing by zero.
                    if (sale > 0) { percent = Math.Round(comm*100 /sale,2) + "%"; }
                    // The summary row has no Tag, unlike the product rows above it.
                    dgv_product.Rows.Add("合计", "平均提成", percent, qty, unit + sale, unit + comm);
                }
                
            }
        }

        /// <summary>
        /// Each filter change (user, start date, end date) rebuilds the product grid with the
        /// current CommissionID.
        /// </summary>
        private void cmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowProduct();
        }

        private void dtFrom_ValueChanged(object sender, EventArgs e)
        {
            ShowProduct();
        }

        private void dtTo_ValueChanged(object sender, EventArgs e)
        {
            ShowProduct();
        }

    }
}
