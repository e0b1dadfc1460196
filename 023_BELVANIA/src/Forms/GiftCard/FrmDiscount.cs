/*
 * Maintains gift card rules, each pairing a start card value, a gift-card discount, a sales amount
 * and an optional expiry given as a count plus a Year, Month or Day unit. On load the form fills
 * the unit list, reads the rules through spGet_GiftCardRule into DatasRule and the discounts from
 * dbo.Discount into cmbDiscount, then draws the grid. Clicking a grid row copies that rule into
 * the edit fields and keeps its ID in GiftCardRuleID. OK sends the fields and that ID to
 * spAdd_GiftCardRule, and Delete removes the row with that ID; both then reload DatasRule and
 * redraw. ShowRule reads cmbDiscount's table, so initData must run before it.
 */
using System;
using System.Data;
using System.Collections.Generic;

using System.Windows.Forms;

using BELVANIA.Data;

namespace BELVANIA.Forms.GiftCard
{
    public partial class FrmDiscount : Form
    {
        private int GiftCardRuleID = 0;
        /// <summary>
        /// Latest result of spGet_GiftCardRule; ShowRule draws only from this table, so it is
        /// reloaded before each redraw.
        /// </summary>
        private DataTable DatasRule = new DataTable();

        public FrmDiscount()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            dgv_rule.Click += new EventHandler(dgv_rule_Click);
        }

        private void FrmDiscountCoupon_Load(object sender, EventArgs e)
        {
            initType();
            initData();
            ShowRule();
        }

        #region initData
        /// <summary>
        /// If the connection check fails this returns silently, leaving DatasRule without columns
        /// and cmbDiscount unbound, so ShowRule draws no rows.
        /// </summary>
        private void initData()
        {
            SqlServer sqlserver = new SqlServer();
            if (!sqlserver.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }

            sqlserver.CmdText = "spGet_GiftCardRule";
            DatasRule = sqlserver.GetTable();

            /* load Discount */
            sqlserver.CmdText = "select DiscountID,DiscountName from dbo.Discount where FlagIsGiftCard=1";
            DataTable dt=sqlserver.GetTable();
            cmbDiscount.DataSource = dt;
            cmbDiscount.DisplayMember = "DiscountName";
            cmbDiscount.ValueMember = "DiscountID";
            // Selecting the first discount gives SelectedValue a DiscountID for OK to send.
            if (dt.Rows.Count > 0) cmbDiscount.SelectedIndex = 0;
        }

        /// <summary>
        /// Values 1 to 3 match RuleType; OK sends SelectedIndex+1 and the row click sets
        /// RuleType-1, so the row order Year, Month, Day must stay fixed.
        /// </summary>
        private void initType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Value");
            DataRow dr = dt.NewRow();
            dr["Name"] = BELVANIA.Language.Get("Year", "Year");
            dr["Value"] = 1;
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["Name"] = BELVANIA.Language.Get("Month", "Month");
            dr["Value"] = 2;
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["Name"] = BELVANIA.Language.Get("Day", "Day");
            dr["Value"] = 3;
            dt.Rows.Add(dr);
            cmbUnit.DataSource = dt;
            cmbUnit.DisplayMember = "Name";
            cmbUnit.ValueMember = "Value";
            cmbUnit.SelectedIndex = 0;
        }
        #endregion

        #region event
        private void btnok_Click(object sender, EventArgs e)
        {
            string strStart = tStartCardValue.Text;
            string strSalesAmount = tSalesAmount.Text;
            // With either box empty nothing is saved and no message is shown.
            if (strStart.Length < 1 || strSalesAmount.Length < 1)
                return;
            SqlServer sqlserver = new SqlServer();
            if (!sqlserver.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }

            try
            {
                sqlserver.CmdText = "spAdd_GiftCardRule";
                sqlserver.Param("@GiftCardRuleID", GiftCardRuleID);
                // Non-numeric text makes a Convert call throw; the catch below only moves focus to
                // the sales amount box.
                sqlserver.Param("@DiscountID", Convert.ToInt32(cmbDiscount.SelectedValue));
                sqlserver.Param("@StartAmount", Convert.ToDecimal(strStart));
                // Example: checked, cmbNum "30", unit Month at index 1 gives EndAmount 30 and
                // RuleType 2; unchecked sends -1 for both, which the grid and the row click read
                // as no expiry because EndAmount is not above 0.
                if (ChkExpiry.Checked)
                {
                    sqlserver.Param("@EndAmount", Convert.ToDecimal(cmbNum.Text));
                    sqlserver.Param("@RuleType", cmbUnit.SelectedIndex+1);
                }
                else
                {
                    sqlserver.Param("@EndAmount", -1);
                    sqlserver.Param("@RuleType", -1);
                }
                sqlserver.Param("@SalesAmount", Convert.ToDecimal(strSalesAmount));
                string strid = sqlserver.GetValue();

                // Resets GiftCardRuleID to 0, so a later OK sends 0 unless a row is clicked again.
                btnClear_Click(null, null);

                sqlserver.CmdText = "spGet_GiftCardRule";
                DatasRule = sqlserver.GetTable();
                ShowRule();
            }
            catch
            {
                tSalesAmount.Focus();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            GiftCardRuleID = 0;
            tStartCardValue.Text = string.Empty;
            tSalesAmount.Text = string.Empty;
        }

        private void dgv_rule_Click(object sender, EventArgs e)
        {           
            // Delete stays disabled unless the clicked row carries the DataRow placed in Tag by
            // ShowRule.
            btnDel.Enabled = false;
            if (dgv_rule.CurrentRow != null && dgv_rule.CurrentRow.Tag != null)
            {
                DataRow dr = (DataRow)dgv_rule.CurrentRow.Tag;
                GiftCardRuleID = Convert.ToInt32(dr["GiftCardRuleID"]);                
                tStartCardValue.Text = Convert.ToDouble(dr["StartAmount"]).ToString();
                tSalesAmount.Text = Convert.ToDouble(dr["SalesAmount"]).ToString();
                ChkExpiry.Checked = Convert.ToDouble(dr["EndAmount"]) > 0;
                if (ChkExpiry.Checked)
                {
                    cmbNum.Text = Convert.ToDouble(dr["EndAmount"]).ToString();
                    // RuleType 1 to 3 maps to list index 0 to 2; with no expiry the count and unit
                    // boxes keep their earlier values but are disabled.
                    cmbUnit.SelectedIndex = Convert.ToInt32(dr["RuleType"]) - 1;
                }
                cmbNum.Enabled = ChkExpiry.Checked;
                cmbUnit.Enabled = ChkExpiry.Checked;
                btnDel.Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds the grid from DatasRule, turning EndAmount and RuleType into expiry text and
        /// DiscountID into a discount name from cmbDiscount's table, and clears any selected rule.
        /// </summary>
        private void ShowRule()
        {
            GiftCardRuleID = 0;
            btnDel.Enabled = false;

            //RuleType
            Dictionary<int, string> dic = new Dictionary<int, string>();
            dic.Add(1, BELVANIA.Language.Get("Year", "Year"));
            dic.Add(2, BELVANIA.Language.Get("Month", "Month"));
            dic.Add(3, BELVANIA.Language.Get("Day", "Day"));

            // The column check covers a DatasRule left empty by initData; only rules whose
            // DiscountID compares above '0' are shown.
            DataRow[] drs = DatasRule.Columns.Contains("DiscountID") ? DatasRule.Select("DiscountID>'0'") : new DataRow[0];
            DataTable dtDiscount = (DataTable)cmbDiscount.DataSource;
            dgv_rule.Rows.Clear();
            for (int i = 0; i < drs.Length; i++)
            {
                string strExpiryDate = "N/A";
                if (Convert.ToDouble(drs[i]["EndAmount"]) > 0)
                {
                    int types = Convert.ToInt32(drs[i]["RuleType"]);
                    string sType = dic.ContainsKey(types) ? dic[types] : string.Empty;
                    // Example: EndAmount 30 with RuleType 2 gives "30" followed by the localized
                    // Month text.
                    strExpiryDate = Convert.ToInt32(drs[i]["EndAmount"]).ToString() + sType;
                }

                // The "0" prefix turns an empty or null DiscountID into "0", giving 0 and a blank
                // name; "5" becomes "05", which parses to 5.
                int disid = Convert.ToInt32(string.Format("0{0}",drs[i]["DiscountID"]));
                string strdisname = string.Empty;
                if (disid > 0 && dtDiscount != null)
                {
                    DataRow[] ddr = dtDiscount.Select(string.Format("DiscountID='{0}'", disid));
                    if (ddr.Length > 0)
                    {
                        strdisname = ddr[0]["DiscountName"].ToString();
                    }
                }
                dgv_rule.Rows.Add(new object[] { drs[i]["StartAmount"], strdisname, drs[i]["SalesAmount"], strExpiryDate });
                // Row i matches drs[i] because the grid was cleared above and users cannot add
                // rows; the Tag is read back by dgv_rule_Click.
                dgv_rule.Rows[i].Tag = drs[i];
            }
        }

        private void cmbNum_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// The count and unit boxes are editable only while expiry is on.
        /// </summary>
        private void ChkExpiry_CheckedChanged(object sender, EventArgs e)
        {
            cmbNum.Enabled = ChkExpiry.Checked;
            cmbUnit.Enabled = ChkExpiry.Checked;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Cancel stops before any database work.
            if (MessageBox.Show("确定要删除吗？", "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            SqlServer sqlserver = new SqlServer();
            if (!sqlserver.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }

            try
            {
                sqlserver.CmdText = "delete from IntelliConsole.dbo.GiftCardRule where GiftCardRuleID=@GiftCardRuleID";
                // This ID is set by a row click; Clear and ShowRule reset it to 0 after the
                // delete.
                sqlserver.Param("@GiftCardRuleID", GiftCardRuleID);
                sqlserver.Execute();

                btnClear_Click(null, null);
                sqlserver.CmdText = "spGet_GiftCardRule";
                DatasRule = sqlserver.GetTable();
                ShowRule();
            }
            catch(Exception ex)
            {
                // Unlike OK, failures here show the exception text before moving focus.
                MessageBox.Show(ex.Message);
                tSalesAmount.Focus();
            }
        }
    }
}
