/*
 * Edits which roles may see each report, using a grid with one row per report item and one
 * checkbox column per role not flagged as deleted. The roles allowed for each report are stored as
 * a list of role ids in its RoleID text. Loading ticks the matching columns. Every checkbox change
 * rebuilds the whole list for that row and saves it at once through ReportItem.UpdateRoleID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// 报表权限
    /// </summary>
    public partial class mcSubFormReport : Form
    {
        /// <summary>
        /// Maps a role's Id to its grid column index; columns 0 and 1 hold the hidden report id and
        /// the name, so role columns start at 2.
        /// </summary>
        private Dictionary<int, int> RoleIDS = new Dictionary<int, int>();

        public mcSubFormReport()
        {
            InitializeComponent();
        }

        private void mcSubFormReport_Load(object sender, EventArgs e)
        {
            loadReportItems();
            // The handlers are attached after the table is bound, so filling the grid does not
            // trigger saves.
            dgv.CellValueChanged += new DataGridViewCellEventHandler(dgv_CellValueChanged);
            dgv.CellClick += new DataGridViewCellEventHandler(dgv_CellValueChanged);
        }

        private void loadReportItems()
        {
            List<ReportItem> reportItems = ReportItem.GetAll();
            List<Role> roles = Role.GetAll();
            DataTable table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("报表名称", typeof(string));

            int columnIndex = 2;
            for (int i = 0; i < roles.Count; i++)
            {
                // Deleted roles get no column, so their ids in RoleID tick nothing.
                if (!roles[i].FlagBeDeleted)
                {
                    table.Columns.Add(roles[i].RoleName, typeof(bool));
                    RoleIDS.Add(roles[i].Id, columnIndex++);
                }
            }

            for (int i = 0; i < reportItems.Count; i++)
            {
                DataRow row = table.NewRow();
                row[0] = reportItems[i].Id;
                row[1] = reportItems[i].Name;
                // RoleID holds comma- or space-separated ids, e.g. "1,3" ticks the columns of roles 1 and 3.
                // A null RoleID formats to an empty string and ticks nothing.
                string[] roleIds = string.Format("{0}", reportItems[i].RoleID).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string roleId in roleIds)
                {
                    // A non-numeric id makes Convert.ToInt32 throw here, which ends the load.
                    if (roleId.Length > 0 && RoleIDS.ContainsKey(Convert.ToInt32(roleId)))
                    {
                        row[RoleIDS[Convert.ToInt32(roleId)]] = true;
                    }
                }
                table.Rows.Add(row);
            }

            dgv.DataSource = table;
            dgv.Columns[0].Visible = false;
            // The name column gets a third of the grid width, and the rest is split by
            // Columns.Count - 1, which also counts the name column. For example, a width of 600
            // with three roles gives 5 columns, a name width of 200 and 400 / 4 = 100 for each
            // role.
            int nameWidth = dgv.Width / 3;
            int roleWidth = (dgv.Width - nameWidth) / (dgv.Columns.Count - 1);
            dgv.Columns[1].Width = nameWidth;
            for (int i = 2; i < dgv.Columns.Count; i++)
            {
                dgv.Columns[i].Width = roleWidth;
            }
        }

        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips the id and name columns as well as header clicks, which have row index -1.
            if (e.ColumnIndex > 1 && e.RowIndex >= 0)
            {
                try
                {
                    int reportItemId = Convert.ToInt32(dgv.Rows[e.RowIndex].Cells[0].Value);
                    string roleIds = string.Empty;
                    foreach (int roleId in RoleIDS.Keys)
                    {
                        // The cell's formatted value is read; a value that will not convert to
                        // bool counts as unticked.
                        object value = dgv.Rows[e.RowIndex].Cells[RoleIDS[roleId]].FormattedValue;
                        try
                        {
                            if (Convert.ToBoolean(value))
                            {
                                roleIds = roleIds + roleId.ToString() + ",";
                            }
                        }
                        catch
                        {
                        }
                    }
                    // For example, ticking roles 1 and 3 builds "1,3,", which is saved as "1,3";
                    // with nothing ticked, an empty string is saved.
                    ReportItem.UpdateRoleID(reportItemId, roleIds.TrimEnd(','));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
