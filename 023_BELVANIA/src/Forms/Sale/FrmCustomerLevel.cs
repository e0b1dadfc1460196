/*
 * Lists the rows of the MembershipLevel table in the grid and lets the user add, edit and delete
 * levels. Init reloads the grid from the database, records which level numbers are taken, and
 * binds the discount lists the first time it runs. InitLevel then offers only the free numbers
 * from 0 to 49. Name and order-point edits in the grid are written back at once by Update. The two
 * discount columns are read-only and are edited through hidden combo boxes that float over the
 * current cell. Every other write ends by calling Init, so the grid and the free-number list are
 * rebuilt from the database.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Data;

#endregion

namespace BELVANIA.Forms.Sale
{
    /// <summary>
    /// 会员等级
    /// </summary>
    public partial class FrmCustomerLevel : Form
    {
        /// <summary>
        /// 添加折扣等级事件参数
        /// </summary>
        private ComboBox cmb_Number = new ComboBox();

        /// <summary>
        /// 添加回扣等级事件参数
        /// </summary>
        private ComboBox cmb_Number2 = new ComboBox();

        /// <summary>
        /// Distinct MembershipLevel numbers already in the table, filled by Init and read by
        /// InitLevel to keep used numbers out of cmbLevel.
        /// </summary>
        private List<int> levels = new List<int>();

        /// <summary>
        /// 初始化参数
        /// </summary>
        public FrmCustomerLevel()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls it is given already exist.
            Language.Set(this);
        }

        private void FrmCustomerLevel_Load(object sender, EventArgs e)
        {
            // Init runs before the grid handlers are attached, so the first fill of the grid does
            // not reach dgv_CellValueChanged or the combo handlers.
            Init();
            dgv.Click += dgv_Click;
            dgv.CellValueChanged += dgv_CellValueChanged;
            dgv.CurrentCellChanged += dgv_CurrentCellChanged;
            // The combos are children of the grid, so the cell rectangles from
            // GetCellDisplayRectangle, which are in grid coordinates, place them exactly over a
            // cell.
            dgv.Controls.Add(cmb_Number);
            dgv.Controls.Add(cmb_Number2);

            // DropDownList limits the choice to bound discounts, so SelectedValue is always one of
            // the listed discountID values.
            cmb_Number.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Number.Visible = false;
            cmb_Number.SelectedIndexChanged += cmb_Number_CheckedChanged;

            cmb_Number2.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Number2.Visible = false;
            cmb_Number2.SelectedIndexChanged += cmb_Number2_CheckedChanged;
        }

        /// <summary>
        /// 添加会员等级
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag holds the MembershipLevelID set in Init. A null CurrentRow or a Tag that is
                // not a number throws, and the empty catch turns that into no action.
                Delete(Convert.ToInt32(dgv.CurrentRow.Tag));
            }
            catch
            {
            }
        }


        private void dgv_Click(object sender, EventArgs e)
        {
            // Delete is offered only for rows loaded from the database, since only those get a
            // Tag.
            if ((dgv.CurrentRow != null) && (dgv.CurrentRow.Tag != null))
            {
                btnDel.Enabled = true;
            }
            else
            {
                btnDel.Enabled = false;
            }
        }

        private void dgv_CurrentCellChanged(object sender, EventArgs e)
        {
            // Both editors are hidden first, so moving to any column other than the two discount
            // columns leaves neither visible.
            cmb_Number.Visible = false;
            cmb_Number2.Visible = false;
            try
            {
                var r = dgv.GetCellDisplayRectangle(dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.RowIndex, false);
                // Column 4 is Discount and column 5 is the back-discount column, in the order the
                // designer adds them.
                if (dgv.CurrentCell.ColumnIndex == 4)
                {
                    // The handler is detached while Text is set, because choosing the matching
                    // item raises SelectedIndexChanged and would write the unchanged discount back
                    // and reload the grid.
                    cmb_Number.SelectedIndexChanged -= cmb_Number_CheckedChanged;
                    cmb_Number.Text = Convert.ToString(dgv.CurrentCell.Value);
                    cmb_Number.SelectedIndexChanged += cmb_Number_CheckedChanged;
                    cmb_Number.Left = r.Left;
                    cmb_Number.Top = r.Top;
                    cmb_Number.Width = r.Width;
                    cmb_Number.Height = r.Height;
                    cmb_Number.Visible = true;
                }
                else if (dgv.CurrentCell.ColumnIndex == 5)
                {
                    cmb_Number2.SelectedIndexChanged -= cmb_Number2_CheckedChanged;
                    cmb_Number2.Text = Convert.ToString(dgv.CurrentCell.Value);
                    cmb_Number2.SelectedIndexChanged += cmb_Number2_CheckedChanged;
                    cmb_Number2.Left = r.Left;
                    cmb_Number2.Top = r.Top;
                    cmb_Number2.Width = r.Width;
                    cmb_Number2.Height = r.Height;
                    cmb_Number2.Visible = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fires for user edits to the name, min or max cells. The read-only discount cells are
        /// changed only through the combos.
        /// </summary>
        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Update(e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 等级名称修改事件
        /// </summary>
        private void tLevelName_TextChanged(object sender, EventArgs e)
        {
            // Add is possible only once a name has been typed. Typing a name also turns off Delete
            // until a row is clicked again.
            btnAdd.Enabled = tLevelName.Text.Length > 0;
            btnDel.Enabled = false;
        }

        private void tMinOrderPoint_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The parsed value is discarded. Any text that is not a whole number, such as
                // "1.5" or a lone "-", wipes the box.
                var i = Convert.ToInt32(tMinOrderPoint.Text.Trim());
            }
            catch
            {
                tMinOrderPoint.Text = string.Empty;
            }
        }

        private void tIntegral_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the min box, this accepts any text that converts to a double under the
                // current culture, so decimals are kept.
                var d = Convert.ToDouble(tMaxOrderPoint.Text.Trim());
            }
            catch
            {
                tMaxOrderPoint.Text = string.Empty;
            }
        }

        /// <summary>
        /// 初始化会员等级
        /// </summary>
        private void Init()
        {
            btnAdd.Enabled = false;
            btnDel.Enabled = false;
            // The grid and the level list are cleared first, so grid row i lines up with result
            // row i when each Tag is set below.
            dgv.Rows.Clear();
            levels.Clear();
            var database = new SqlServer();
            if (database.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // The first result set brings each level with its discount names through left
                // joins, so a level without a matching discount shows a blank name. The second
                // lists discounts with DiscountID >= 0, ordered by DiscountValue.
                database.CmdText =
                    "select [MembershipLevelID],[MembershipLevel],[MembershipLevelName],[MinOrderPoint],[MaxOrderPoint],b.DiscountName,c.DiscountName BackDiscountName from [dbo].[MembershipLevel] a left join dbo.Discount b on a.discountid=b.DiscountID left join dbo.Discount c on a.BackDiscountid=c.DiscountID Order by MembershipLevel;select discountID,DiscountName from dbo.Discount where DiscountID >=0 order by DiscountValue";
                var ds = database.GetDataSet();
                if (ds.Tables.Count > 0)
                {
                    var rows = ds.Tables[0].Select();
                    for (var i = 0; i < rows.Length; i++)
                    {
                        dgv.Rows.Add(rows[i]["MembershipLevel"], rows[i]["MembershipLevelName"],
                            rows[i]["MinOrderPoint"], rows[i]["MaxOrderPoint"], rows[i]["DiscountName"],
                            rows[i]["BackDiscountName"]);
                        dgv.Rows[i].Tag = rows[i]["MembershipLevelID"];
                        if (!levels.Contains(Convert.ToInt32(rows[i]["MembershipLevel"])))
                        {
                            levels.Add(Convert.ToInt32(rows[i]["MembershipLevel"]));
                        }
                    }
                    // Binding a DataSource fills cmbDiscount.Items, so this block runs only on the
                    // first Init. Later reloads keep the discount lists already bound.
                    if ((ds.Tables.Count > 1) && (cmbDiscount.Items.Count == 0))
                    {
                        // Each combo gets its own copy of the table, so the four lists do not
                        // share one current position and choosing in one does not move the others.
                        cmbDiscount.DataSource = ds.Tables[1].Copy();
                        cmbDiscount.DisplayMember = "DiscountName";
                        cmbDiscount.ValueMember = "discountID";

                        cmbBackDis.DataSource = ds.Tables[1].Copy();
                        cmbBackDis.DisplayMember = "DiscountName";
                        cmbBackDis.ValueMember = "discountID";

                        cmb_Number.DataSource = ds.Tables[1].Copy();
                        cmb_Number.DisplayMember = "DiscountName";
                        cmb_Number.ValueMember = "discountID";

                        cmb_Number2.DataSource = ds.Tables[1].Copy();
                        cmb_Number2.DisplayMember = "DiscountName";
                        cmb_Number2.ValueMember = "discountID";
                    }
                }
            }
            InitLevel();
        }

        private void InitLevel()
        {
            cmbLevel.Items.Clear();
            // Offers every number from 0 to 49 that no level uses. For example, if levels holds
            // {0, 1, 3}, the list starts "2", "4", "5", and "2" is selected.
            for (var i = 0; i < 50; i++)
            {
                if (!levels.Contains(i))
                {
                    cmbLevel.Items.Add(i.ToString());
                }
            }
            cmbLevel.SelectedIndex = 0;
        }

        /// <summary>
        /// 保存会员等级
        /// </summary>
        private void Save()
        {
            // All three checks only look for non-empty text. The min and max boxes already clear
            // themselves when their text does not parse.
            if (cmbLevel.Text.Trim().Length < 1)
            {
                MessageBox.Show("请选择等级");
                cmbLevel.Focus();
                return;
            }
            if (tMinOrderPoint.Text.Trim().Length < 1)
            {
                MessageBox.Show("请输入最小积消费额！");
                tMinOrderPoint.Focus();
                return;
            }

            if (tMaxOrderPoint.Text.Trim().Length < 1)
            {
                MessageBox.Show("请输入最大积消费额！");
                tMaxOrderPoint.Focus();
                return;
            }

            btnAdd.Enabled = false;
            btnDel.Enabled = false;
            var database = new SqlServer();
            if (database.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                // If a SelectedValue cannot be converted, both IDs stay at 0 and are stored as
                // they are.
                var discountID = 0;
                var backDisID = 0;
                try
                {
                    discountID = Convert.ToInt32(cmbDiscount.SelectedValue);
                    backDisID = Convert.ToInt32(cmbBackDis.SelectedValue);
                }
                catch
                {
                }
                var str = new StringBuilder();
                // The insert runs only when no level has the same name. Otherwise the batch
                // returns the result set from "select 0".
                str.AppendLine(
                    "if not exists(select * from [dbo].[MembershipLevel] Where [MembershipLevelName]=@MembershipLevelName)");
                str.AppendLine("Begin");
                str.AppendLine(
                    "Insert Into [dbo].[MembershipLevel] ([MembershipLevel],[MembershipLevelName],[MinOrderPoint],[MaxOrderPoint],UserID,[DiscountID],[BackDiscountID]) Values(@MembershipLevel,@MembershipLevelName,@MinOrderPoint,@MaxOrderPoint,@UserID,@DiscountID,@BackDiscountID)");
                str.AppendLine("End");
                str.AppendLine("Else");
                str.AppendLine("select 0");
                database.CmdText = str.ToString();
                database.Param("@MembershipLevel", Convert.ToInt32(cmbLevel.Text));
                database.Param("@MembershipLevelName", tLevelName.Text.Trim(), 64);
                database.Param("@MinOrderPoint", Convert.ToDouble(tMinOrderPoint.Text));
                database.Param("@MaxOrderPoint", Convert.ToDouble(tMaxOrderPoint.Text));
                database.Param("@UserID", App.CurrentUser.Id);
                database.Param("@DiscountID", discountID);
                database.Param("@BackDiscountID", backDisID);
                var result = database.GetDataSet();
                // A successful insert returns no result set, so any table in the result means the
                // name was already taken.
                if (result.Tables.Count > 0)
                {
                    MessageBox.Show("等级名称已存在！");
                    btnAdd.Enabled = true;
                    tLevelName.Focus();
                    return;
                }
                tLevelName.Text = string.Empty;
                // The next level's minimum starts at the maximum just saved. For example, saving
                // 0–1000 leaves Min at 1000 and Max empty.
                tMinOrderPoint.Text = tMaxOrderPoint.Text;
                tMaxOrderPoint.Text = string.Empty;
                Init();
            }
        }

        private void Update(DataGridViewCellEventArgs e)
        {
            var database = new SqlServer();
            if (database.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                try
                {
                    // Only the name and the two order points are written. The discount IDs are
                    // changed by the two combo handlers.
                    database.CmdText =
                        "Update [dbo].[MembershipLevel] set [MembershipLevelName]=@MembershipLevelName,[MinOrderPoint]=@MinOrderPoint,[MaxOrderPoint]=@MaxOrderPoint Where [MembershipLevelID]=@MembershipLevelID";
                    database.Param("@MembershipLevelName", Convert.ToString(dgv.Rows[e.RowIndex].Cells[1].Value), 64);
                    // Min is converted to an integer, so text that is not a whole number makes
                    // this throw, and the catch says so and leaves the row unchanged in the database.
                    database.Param("@MinOrderPoint", Convert.ToInt32(dgv.Rows[e.RowIndex].Cells[2].Value));
                    // Execute returning below zero is treated as a failure, and the message is
                    // taken from database.Error.
                    database.Param("@MaxOrderPoint", Convert.ToDouble(dgv.Rows[e.RowIndex].Cells[3].Value));
                    // The row is found by the MembershipLevelID kept in the row's Tag. Update does
                    // not call Init, so the grid keeps the text the user typed.
                    database.Param("@MembershipLevelID", Convert.ToInt32(dgv.Rows[e.RowIndex].Tag));
                    if (database.Execute() < 0)
                        MessageBox.Show(this, database.Error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void Delete(int ID)
        {
            var database = new SqlServer();
            if (database.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                database.CmdText = "Delete from [dbo].[MembershipLevel]   Where [MembershipLevelID]=@MembershipLevelID";
                database.Param("@MembershipLevelID", ID);
                database.Execute();
                // Reloading after a delete returns the freed level number to cmbLevel.
                Init();
            }
        }

        private void cmb_Number_CheckedChanged(object sender, EventArgs e)
        {
            var database = new SqlServer();
            if (database.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                try
                {
                    database.CmdText =
                        "Update [dbo].[MembershipLevel] set [DiscountID]=@DiscountID Where [MembershipLevelID]=@MembershipLevelID";
                    // The change applies to whichever row is current when the selection changes.
                    // Any exception, including a null CurrentRow, is swallowed without a message.
                    database.Param("@MembershipLevelID", Convert.ToInt32(dgv.CurrentRow.Tag));
                    database.Param("@DiscountID", Convert.ToInt32(cmb_Number.SelectedValue));
                    database.Execute();
                    // The reload shows the new discount name from the join in Init.
                    Init();
                }
                catch
                {
                }
            }
        }

        private void cmb_Number2_CheckedChanged(object sender, EventArgs e)
        {
            var database = new SqlServer();
            if (database.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                try
                {
                    database.CmdText =
                        "Update [dbo].[MembershipLevel] set [BackDiscountID]=@BackDiscountID Where [MembershipLevelID]=@MembershipLevelID";
                    database.Param("@MembershipLevelID", Convert.ToInt32(dgv.CurrentRow.Tag));
                    // The back-discount counterpart of cmb_Number_CheckedChanged, with the same
                    // current-row targeting and silent catch.
                    database.Param("@BackDiscountID", Convert.ToInt32(cmb_Number2.SelectedValue));
                    database.Execute();
                    Init();
                }
                catch
                {
                }
            }
        }
    }
}
