/*
 * Shows the inventory transactions of one material in a read-only grid, filtered by a
 * transaction-type drop-down above it. The constructor builds the grid's six columns. Load fills
 * the drop-down with the types plus an All entry and runs the first query. Each later change of
 * type queries InventoryTransaction again with the material ID and the chosen type ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using IMS.InventoryBusiness;
using Utility.Entity;

namespace IMS.InventoryWin.Inventory
{
    /// <summary>
    /// The stock movements of one material, newest first, optionally of one transaction type.
    /// Opened by double-clicking a material in FrmQuickInv and FrmMaoLi.
    /// </summary>
    public class InventoryDetail : Form
    {
        private TableSystemConstants _systemConstants;
        private int _materialDataID;
        private ComboBox cmbType = new ComboBox();
        private DataGridView dgvTransaction = new DataGridView();

        public InventoryDetail(TableSystemConstants _systemConstants, string MaterialDataName, int MaterialDataID)
        {
            this._systemConstants = _systemConstants;
            this._materialDataID = MaterialDataID;
            Name = "InventoryDetail";
            Text = MaterialDataName;
            Size = new System.Drawing.Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;

            cmbType.Dock = DockStyle.Top;
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            dgvTransaction.Dock = DockStyle.Fill;
            dgvTransaction.ReadOnly = true;
            dgvTransaction.AllowUserToAddRows = false;
            // Only the six columns below are shown; each is bound through DataPropertyName to the
            // result column of the same name.
            dgvTransaction.AutoGenerateColumns = false;
            foreach (string[] column in new string[][] {
                new string[] { "EventDateTime", "Date" }, new string[] { "TypeName", "Type" }, new string[] { "Quantity", "Quantity" },
                new string[] { "UnitName", "Unit" }, new string[] { "Price", "Price" }, new string[] { "Reason", "Reason" } })
            {
                dgvTransaction.Columns.Add(new DataGridViewTextBoxColumn { Name = column[0], DataPropertyName = column[0], HeaderText = column[1], Width = 120 });
            }
            // The Fill grid is added before the Top combo box. WinForms docks the later-added
            // control first, so the grid takes only the space under the combo box.
            Controls.Add(dgvTransaction);
            Controls.Add(cmbType);
            BELVANIA.Language.Set(this);
            Load += new EventHandler(InventoryDetail_Load);
        }

        private void InventoryDetail_Load(object sender, EventArgs e)
        {
            DataTable types = InventoryTransaction._GetInventoryTransactionType(_systemConstants);
            DataRow all = types.NewRow();
            all["InventoryTransactionTypeID"] = 0;
            all["InventoryTransactionTypeName"] = BELVANIA.Language.Get("All", "All");
            // All gets ID 0 and sits at the top, so it is the first selection and sends 0 to the
            // query.
            types.Rows.InsertAt(all, 0);
            cmbType.DisplayMember = "InventoryTransactionTypeName";
            cmbType.ValueMember = "InventoryTransactionTypeID";
            cmbType.DataSource = types;
            // The handler is attached after DataSource is set, so binding does not query while the
            // list fills; the direct call then loads the first view.
            cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);
            cmbType_SelectedIndexChanged(cmbType, EventArgs.Empty);
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // No selection is treated like All and sends 0.
            int typeID = cmbType.SelectedValue == null ? 0 : Convert.ToInt32(cmbType.SelectedValue);
            dgvTransaction.DataSource = InventoryTransaction._GetInventoryTransactionByMaterialID(_systemConstants, _materialDataID, typeID);
        }
    }
}
