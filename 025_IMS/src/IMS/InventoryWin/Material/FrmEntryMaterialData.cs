/*
 * Drives a four-tab maintenance screen for materials, unit conversions, material categories and
 * units. Each tab follows one pattern: a loader clears a grid, fills it from an EntryMaterialData
 * query and stores the source DataRow (or, for the category list on the unit-conversion tab, the
 * category ID) in each row's Tag. A grid click enables Edit and Delete only when the current row
 * has a Tag, and Edit, Delete and the dialogs read that Tag back. Load wires the event handlers
 * once, and switching tabs re-runs only the loader for the tab shown. A dialog that returns OK, or
 * a delete that returns an empty message, triggers a reload of the affected grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;

using IMS.InventoryBusiness;

using Utility.Entity;

namespace IMS.InventoryWin.Material
{
    public partial class FrmEntryMaterialData : Form
    {

        #region Member

        /// <summary>
        /// The initializer runs before the constructor body, which then overwrites this field with
        /// the caller's instance, so the object built here is not used afterwards.
        /// </summary>
        TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();

        #endregion

        #region Initialized

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmEntryMaterialData(TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            Language.Set(this);
            // The passed instance becomes the one handed to every EntryMaterialData call and
            // dialog in this form, and its _ClassName is set to this form's name before any of
            // them run.
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "FrmEntryMaterialData";
        }

        #endregion




        #region Material

        #region Form Events

        private void FrmEntryMaterialData_Load(object sender, EventArgs e)
        {
            // The combo is bound here, before its SelectedIndexChanged handler is attached below,
            // so the binding itself does not load the material grid.
            initCategroy();
            // Called once from Load because it attaches the unit-conversion grid handlers; the tab
            // switch uses initUnitExchange instead, so the handlers are not attached a second time
            // and do not run twice per click.
            InitUnitExchange();
            //material
            cmbCategroy.SelectedIndexChanged += new EventHandler(cmbCategroy_SelectedIndexChanged);
            if (cmbCategroy.Items.Count > 0)
            {
                // Setting the index to 0 raises no event when binding already left it at 0, so the
                // handler is also called directly to make sure the grid fills.
                cmbCategroy.SelectedIndex = 0;
                cmbCategroy_SelectedIndexChanged(null, null);
            }
            dgv_material.Click += new EventHandler(dgv_material_Click);

            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);

            dgv_unit.Click += new EventHandler(dgv_unit_Click);

            dgv_cate.Click += new EventHandler(dgv_cate_Click);
        }

        //切换“选项卡”时候初始化相应的数据
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Tab indexes follow the order the tabs were added to tabControl1: 0 Material, 1 Unit
            // Exchange, 2 Material Category, 3 Unit.
            switch (tabControl1.SelectedIndex)
            {
                case (0):
                    //material
                    cmbCategroy_SelectedIndexChanged(null, null);
                    break;
                // Refills only the category list; dgv_List keeps its earlier rows until a category
                // is clicked again.
                case (1):
                    //转化关系
                    initUnitExchange();
                    break;
                case (2):
                    //cate
                    initCate();
                    break;
                case (3):
                    //unit
                    initUnit();
                    break;
            }
        }
        private void btnNew_Material_Click(object sender, EventArgs e)
        {
           
            
            // SelectedIndex is -1 when the combo has no items; the value is passed on unchanged to
            // the add dialog.
            int index = cmbCategroy.SelectedIndex;
            FrmMaterial_Add fm = new FrmMaterial_Add(_systemConstants, index);
            
            // On OK the grid is reloaded for the category still selected in the combo.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                cmbCategroy_SelectedIndexChanged(null, null);
            }
        }


        private void btnEdit_Material_Click(object sender, EventArgs e)
        {


            // Relies on Edit being enabled only after dgv_material_Click saw a current row with a
            // DataRow Tag; the grid loader disables the button whenever it refills.
            FrmMaterial_Add fm = new FrmMaterial_Add(_systemConstants, (DataRow)dgv_material.CurrentRow.Tag);

            if (fm.ShowDialog() == DialogResult.OK)
            {
                cmbCategroy_SelectedIndexChanged(null, null);
            }
        }

        private void dgv_material_Click(object sender, EventArgs e)
        {
            // No current row, or a row without a Tag, leaves both buttons off, which guards the
            // casts in the Edit and Delete handlers.
            if (dgv_material.CurrentRow != null
                && dgv_material.CurrentRow.Tag != null)
            {
                btnEdit_Material.Enabled = true;
                btnDel_Material.Enabled = true;
            }
            else
            {
                btnEdit_Material.Enabled = false;
                btnDel_Material.Enabled = false;
            }
        }

        private void cmbCategroy_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The buttons are disabled first because clearing the grid removes the row they acted
            // on.
            btnEdit_Material.Enabled = false;
            btnDel_Material.Enabled = false;
            dgv_material.Rows.Clear();
            try
            {
                // SelectedValue is the CodeMaterialCategoryID of the selected item, set as
                // ValueMember in initCategroy; if it is null the ToString call throws and the
                // catch below leaves the grid empty.
                DataTable dataResult = EntryMaterialData._RetrieveMaterialDataByCategoryIDForEdit(_systemConstants, cmbCategroy.SelectedValue.ToString());
                // An empty filter keeps all rows; the sort puts the highest materialDataID first,
                // so IDs 3, 7 and 5 come out as 7, 5, 3.
                DataRow[] drs =dataResult.Select("","materialDataID desc");
                for (int i = 0; i < drs.Length; i++)
                {
                    dgv_material.Rows.Add(drs[i]["materialEnglishName"], drs[i]["categoryEnglishName"], drs[i]["typeEnglishName"], drs[i]["isActive"]);
                    // Rows.Add appends to a grid cleared above, so row i matches drs[i]; the
                    // DataRow kept in Tag supplies the data for edit and the ID for delete.
                    dgv_material.Rows[i].Tag = drs[i];
                }
            }
            catch
            {
            }
            
        }
        #endregion

        #region RetrieveData

        private void initCategroy()
        {
            DataTable dataResult = EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            // The ValueMember set here is what cmbCategroy_SelectedIndexChanged reads back as
            // SelectedValue.
            cmbCategroy.DataSource = dataResult;
            cmbCategroy.DisplayMember = "EnglishName";
            cmbCategroy.ValueMember = "CodeMaterialCategoryID";
        }

        #endregion
        #endregion

        #region Unit Exchange

        private void InitUnitExchange()
        {
            btnEdit_UnitExchange.Enabled = false;
            // These handlers are attached only here, so this method must run once per form; later
            // refreshes go through initUnitExchange.
            dgv_Category.Click += new EventHandler(dgv_Category_Click);

            dgv_List.Click += new EventHandler(dgv_List_Click);

            dgv_List.DoubleClick += new EventHandler(dgv_List_DoubleClick);
            // Spreads the grid width less 20 pixels evenly over all columns, replacing the
            // designer widths: with the designed width 652 and 8 columns, each becomes (652 - 20)
            // / 8 = 79.
            int width = dgv_List.Width - 20;
            width = (int)(Convert.ToDouble(width) / dgv_List.Columns.Count);
            try
            {
                for (int i = 0; i < dgv_List.Columns.Count; i++)
                {
                    dgv_List.Columns[i].Width = width;
                    dgv_List.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                initUnitExchange();
                if (dgv_Category.Rows.Count > 0)
                {
                    // The first category cell is marked selected and the click handler is then run
                    // directly; the handler itself works from CurrentRow.
                    this.dgv_Category.Rows[0].Cells[0].Selected=true;
                    dgv_Category_Click(null, null);
                }
            }
            catch
            {
            }

        }

        private void initUnitExchange()
        {
            // Clearing first keeps Rows[i] aligned with dr[i] in the loop below.
            dgv_Category.Rows.Clear();
            dgv_Category.AutoGenerateColumns = false;
            dgv_List.AutoGenerateColumns = false;
            DataTable dataResult = new DataTable();

            dataResult = EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            DataRow[] dr = dataResult.Select();

            for (int i = 0; i < dr.Length; i++)
            {
                dgv_Category.Rows.Add(dr[i]["EnglishName"]);
                // Unlike the other grids, Tag here holds only the category ID, which
                // dgv_Category_Click converts to int.
                dgv_Category.Rows[i].Tag = dr[i]["codeMaterialCategoryID"];
            }

        }

        private void dgv_Category_Click(object sender, EventArgs e)
        {
            // Edit is switched off because the list is about to be rebuilt and no material row is
            // chosen yet.
            btnEdit_UnitExchange.Enabled = false;
            if (dgv_Category.CurrentRow != null && dgv_Category.CurrentRow.Tag != null)
            {
                // The list is cleared only when a tagged category is current; otherwise its
                // previous rows stay.
                dgv_List.Rows.Clear();

                int CategoryID = Convert.ToInt32(dgv_Category.CurrentRow.Tag);
                DataTable dataResult = new DataTable();
                dataResult = EntryMaterialData._RetrieveAllMaterialByCategoryID(CategoryID, _systemConstants);
                DataRow[] dr = dataResult.Select();

                for (int i = 0; i < dr.Length; i++)
                {
                    //增加%
                    string resultYield = Convert.ToString(dr[i]["Yield"] + "");
                    // Adding an empty string turns a DBNull yield into an empty string, so a
                    // missing yield shows blank and a value such as 85 shows as 85%.
                    if (resultYield.Length > 0)
                    {
                        resultYield = resultYield + "%";
                    }


                    dgv_List.Rows.Add(dr[i]["materialName"], dr[i]["UPCCode"], dr[i]["CaseName"], dr[i]["QtyCaseToInventory"], dr[i]["InventoryUnitName"], dr[i]["QtyInventoryToRecipe"], dr[i]["RecipeUnitName"], resultYield);
                    // The full material row in Tag is what the Add, Edit and Delete handlers read,
                    // including its InventoryUnitConversionID.
                    dgv_List.Rows[i].Tag = dr[i];
                }
            }

        }

        private void dgv_List_Click(object sender, EventArgs e)
        {

            try
            {
                // Add is tied to a selected row as well, since AddUnitConversion needs a material
                // row to pass to its dialog.
                if (dgv_List.CurrentRow != null && dgv_List.CurrentRow.Tag != null)
                {
                    btnEdit_UnitExchange.Enabled = true;
                    btnAdd_UnitExchange.Enabled = true;
                    btnDel_UnitExchange.Enabled = true;
                }
                else
                {
                    btnEdit_UnitExchange.Enabled = false;
                    btnAdd_UnitExchange.Enabled = false;
                    btnDel_UnitExchange.Enabled = false;
                }
            }
            catch
            {
                // Any exception here leaves all three buttons off.
                btnEdit_UnitExchange.Enabled = false;
                btnAdd_UnitExchange.Enabled = false;
                btnDel_UnitExchange.Enabled = false;
            }
        }
        private void dgv_List_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                if (dgv_List.CurrentRow != null && dgv_List.CurrentRow.Tag != null)
                {
                    btnEdit_UnitExchange.Enabled = true;
                    btnAdd_UnitExchange.Enabled = true;
                    btnDel_UnitExchange.Enabled = true;

                    // A double-click opens the same edit dialog as the Edit button.
                    UnitConversion();
                }
                else
                {
                    btnEdit_UnitExchange.Enabled = false;
                    btnAdd_UnitExchange.Enabled = false;
                    btnDel_UnitExchange.Enabled = false;
                }
            }
            catch
            {
                btnEdit_UnitExchange.Enabled = false;
                btnAdd_UnitExchange.Enabled = false;
                btnDel_UnitExchange.Enabled = false;
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddUnitConversion();
        }

        private void AddUnitConversion()
        {
            if (dgv_List.CurrentRow != null && dgv_List.CurrentRow.Tag != null)
            {
                DataRow _RowMaterialData = (DataRow)dgv_List.CurrentRow.Tag;
                // The third argument is true when coming from Add and false when coming from Edit
                // through UnitConversion; the dialogs are otherwise built the same way.
                FrmUnitConversion fuc = new FrmUnitConversion(_systemConstants, _RowMaterialData, true);

                if (fuc.ShowDialog() == DialogResult.OK)
                {
                    // On OK the materials of the category still current in dgv_Category are
                    // reloaded, refreshing the conversion columns.
                    dgv_Category_Click(null, null);
                }
            }

            else
            {
                // Without a tagged current row nothing opens and the three buttons are turned off.
                btnEdit_UnitExchange.Enabled = false;
                btnAdd_UnitExchange.Enabled = false;
                btnDel_UnitExchange.Enabled = false;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            UnitConversion();

        }

        private void UnitConversion()
        {
            if (dgv_List.CurrentRow != null && dgv_List.CurrentRow.Tag != null)
            {
                DataRow _RowMaterialData = (DataRow)dgv_List.CurrentRow.Tag;

                FrmUnitConversion fuc = new FrmUnitConversion(_systemConstants, _RowMaterialData, false);

                if (fuc.ShowDialog() == DialogResult.OK)
                {
                    dgv_Category_Click(null, null);
                }
            }
            else
            {
                btnEdit_UnitExchange.Enabled = false;
                btnAdd_UnitExchange.Enabled = false;
                btnDel_UnitExchange.Enabled = false;
            }
        }

        #endregion

        #region Material Category

        private void initCate()
        {

            dgv_cate.Rows.Clear();
            dgv_cate.AutoGenerateColumns = false;
            // Uses the ForEdit query, which is separate from the one that fills the combo and the
            // unit-exchange category list.
            DataTable dataResult = EntryMaterialData._RetrieveAllMaterialCategoryForEdit(_systemConstants);
            DataRow[] dr = dataResult.Select();
            for (int i = 0; i < dr.Length; i++)
            {
                dgv_cate.Rows.Add(dr[i]["EnglishName"], dr[i]["EnglishDescription"], dr[i]["IsActive"]);
                // The DataRow in Tag is passed to the edit dialog and read for
                // CodeMaterialCategoryID on delete.
                dgv_cate.Rows[i].Tag = dr[i];
            }
        }

        private void dgv_cate_Click(object sender, EventArgs e)
        {
            if (dgv_cate.CurrentRow != null && dgv_cate.CurrentRow.Tag != null)
            {
                btnEdit_Cate.Enabled = true;
                btnDel_Cate.Enabled = true;
            }
            else
            {
                btnEdit_Cate.Enabled = false;
                btnDel_Cate.Enabled = false;
            }
        }

        private void btnAdd_Cate_Click(object sender, EventArgs e)
        {
            try
            {
                FrmMaterialCate_Add frm = new FrmMaterialCate_Add(_systemConstants);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Both the category grid and the Material tab's combo are refreshed, so a new
                    // category shows up on both tabs; exceptions from either are caught and
                    // ignored.
                    initCate();
                    initCategroy();
                }

            }
            catch
            {
            }
        }

        private void btnEdit_Cate_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow.Tag is cast directly; a null current row throws, and the empty catch
                // leaves the screen unchanged.
                FrmMaterialCate_Add frm = new FrmMaterialCate_Add(_systemConstants, (DataRow)dgv_cate.CurrentRow.Tag);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    initCate();
                    initCategroy();
                }

            }
            catch
            {
            }
        }
        #endregion

        #region Unit
        private void initUnit()
        {

            dgv_unit.Rows.Clear();
            dgv_unit.AutoGenerateColumns = false;
            DataTable dataResult = EntryMaterialData._RetrieveAllMaterialUnitForEdit(_systemConstants);
            DataRow[] dr = dataResult.Select();
            for (int i = 0; i < dr.Length; i++)
            {
                // Values are added in the designer column order: name, unit type, description,
                // IsActive.
                dgv_unit.Rows.Add(dr[i]["EnglishName"], dr[i]["MaterialUnitTypeName"], dr[i]["EnglishDescription"], dr[i]["IsActive"]);
                dgv_unit.Rows[i].Tag = dr[i];

            }
        }

        private void dgv_unit_Click(object sender, EventArgs e)
        {
            if (dgv_unit.CurrentRow != null && dgv_unit.CurrentRow.Tag != null)
            {
                btnEdit_Unit.Enabled = true;
                btnDel_Unit.Enabled = true;
            }
            else
            {
                btnEdit_Unit.Enabled = false;
                btnDel_Unit.Enabled = false;
            }
        }

        private void btnAdd_Unit_Click(object sender, EventArgs e)
        {
            FrmMaterialUnit_Add frm = new FrmMaterialUnit_Add(_systemConstants);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                initUnit();
            }
        }

        private void btnEdit_Unit_Click(object sender, EventArgs e)
        {
            // Depends on btnEdit_Unit being enabled only while dgv_unit has a tagged current row.
            FrmMaterialUnit_Add frm = new FrmMaterialUnit_Add(_systemConstants, (DataRow)dgv_unit.CurrentRow.Tag);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                initUnit();
            }
        }
        #endregion

        #region Delete

        private void btnDel_Unit_Click(object sender, EventArgs e)
        {
            try
            {
                // Button2 (Cancel) is the default, so pressing Enter does not delete; Cancel
                // returns before anything is read.
                if (DialogResult.Cancel == MessageBox.Show(Language.Get("AreYouSureDelete", "Are you sure delete?"),
                                        Language.Get("Delete", "Delete"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2))
                {
                    return;
                }
                DataRow Row = (DataRow)dgv_unit.CurrentRow.Tag;

                string CodeMaterialUnitID = Row["CodeMaterialUnitID"].ToString();
                // A null or empty result means the delete succeeded and the grid is reloaded; any
                // other text is shown to the user and the grid is left as it is.
                string resultMessage = EntryMaterialData._DeleteMaterialUnit(_systemConstants, CodeMaterialUnitID);

                if (string.IsNullOrEmpty(resultMessage))
                {
                    initUnit();
                }
                else
                {
                    MessageBox.Show(resultMessage);
                }
            }
            catch
            {
                // Reached for exceptions from the cast, the column lookup or the delete call.
                MessageBox.Show(Language.Get("Error", "error."));
            }
        }

        private void btnDel_Material_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Cancel == MessageBox.Show(Language.Get("AreYouSureDelete", "Are you sure delete?"),
                                        Language.Get("Delete", "Delete"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2))
                {
                    return;
                }
                DataRow Row = (DataRow)dgv_material.CurrentRow.Tag;

                string MaterialDataID = Row["MaterialDataID"].ToString();
                // Deletes by the MaterialDataID held in the row's Tag; on success the current
                // category is reloaded through the combo handler.
                string resultMessage = EntryMaterialData._DeleteMaterialData(_systemConstants, MaterialDataID);

                if (string.IsNullOrEmpty(resultMessage))
                {
                    cmbCategroy_SelectedIndexChanged(null, null);
                }
                else
                {
                    MessageBox.Show(resultMessage);
                }
            }
            catch
            {
                MessageBox.Show(Language.Get("Error", "error."));
            }

        }

        private void btnDel_UnitExchange_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Cancel == MessageBox.Show(Language.Get("AreYouSureDelete", "Are you sure delete?"),
                                        Language.Get("Delete", "Delete"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2))
                {
                    return;
                }
                DataRow Row = (DataRow)dgv_List.CurrentRow.Tag;

                string InventoryUnitConversionID = Row["InventoryUnitConversionID"].ToString();
                // The ID comes from the material row shown in dgv_List; on success the list is
                // reloaded for the current category.
                string resultMessage = EntryMaterialData._DeleteInventoryUnitConversion(_systemConstants, InventoryUnitConversionID);

                if (string.IsNullOrEmpty(resultMessage))
                {
                    dgv_Category_Click(null, null);
                }
                else
                {
                    MessageBox.Show(resultMessage);
                }
            }
            catch
            {
                MessageBox.Show(Language.Get("Error", "error."));
            }
        }

        private void btnDel_Cate_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Cancel == MessageBox.Show(Language.Get("AreYouSureDelete", "Are you sure delete?"),
                                        Language.Get("Delete", "Delete"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2))
                {
                    return;
                }
                DataRow Row = (DataRow)dgv_cate.CurrentRow.Tag;

                string CodeMaterialCategoryID = Row["CodeMaterialCategoryID"].ToString();
                string resultMessage = EntryMaterialData._DeleteMaterialCategory(_systemConstants, CodeMaterialCategoryID);

                if (string.IsNullOrEmpty(resultMessage))
                {

                    initCate();
                    // Also rebinds the Material tab's combo so that the deleted category no longer
                    // appears there.
                    initCategroy();

                }
                else
                {

                    // Here a fixed message is shown in place of the text returned by the business
                    // call.
                    MessageBox.Show("不能删除！");

                }
            }
            catch
            {
                MessageBox.Show(Language.Get("Error", "error."));
            }
        }

        #endregion

    }
}
