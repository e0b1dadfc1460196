/*
 * Dialog that adds or edits one count-sheet line: a material, the unit it is counted in, a
 * location and an area, all tied to one count sheet. The caller passes the sheet ID and the
 * DataTable of lines already on the sheet, and the edit constructor also passes the line's ID and
 * display texts. On load, the form fills the category, location and area lists and recovers the
 * edited line's category and sort order from that table. Selection then cascades from category to
 * material to unit through the change handlers. OK validates the choices, rejects duplicates found
 * in the same table, and inserts or updates through TableInventoryTransactionData.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace IMS.InventoryWin.Inventory
{
    //setting_รายละเอียดของแต่ละ Count Sheet
    public partial class FrmCountSheetDetail : Form
    {
        /// <summary>
        /// Sort position of the edited line, read from its SortOrder column on load and passed back
        /// on update. New lines use the table's row count instead.
        /// </summary>
        private int OrderSort = 0;
        Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        private string _SelectedCategory = string.Empty;
        private string _SelectedMaterial = string.Empty;
        private string _SelectedLocation = string.Empty;
        private string _SelectedArea = string.Empty;
        private string _CountUnit = string.Empty;
        private string _CountUnitType = string.Empty;
        private int _CountShhetID = 0;
        /// <summary>
        /// 0 means a new line: save inserts when this is below 1 and updates otherwise.
        /// </summary>
        private int _CountSheetDetailID = 0;
        /// <summary>
        /// The lines the caller already shows, used to find the edited line's category, to detect
        /// duplicates and to number a new line.
        /// </summary>
        private DataTable _CountSheetDetails;
        public FrmCountSheetDetail()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        public FrmCountSheetDetail(Utility.Entity.TableSystemConstants SystemConstants, int CountShhetID, DataTable CountSheetDetails)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            _CountSheetDetails = CountSheetDetails;
            _systemConstants = SystemConstants;
            _CountShhetID = CountShhetID;
        }
        /// <summary>
        /// Edit mode. Material, location, area and unit arrive as display texts, not IDs, and are
        /// matched against the Material, LocationName, AreaName and UnitName columns.
        /// </summary>
        public FrmCountSheetDetail(Utility.Entity.TableSystemConstants SystemConstants, int CountShhetID, int CountSheetDetailID,
            string SelectedMaterial,
            string CountUnit, string CountUnitType,
            string SelectedLocation, string SelectedArea, DataTable CountSheetDetails)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            _CountSheetDetails = CountSheetDetails;
            _systemConstants = SystemConstants;
            _CountShhetID = CountShhetID;
            _CountSheetDetailID = CountSheetDetailID;
            _SelectedMaterial = SelectedMaterial;
            _SelectedLocation = SelectedLocation;
            _SelectedArea = SelectedArea;
            _CountUnit = CountUnit;
            _CountUnitType = CountUnitType;
            _CountSheetDetails = CountSheetDetails;
        }

        private void FrmCountSheetDetail_Load(object sender, EventArgs e)
        {
            DataTable dtCategory = new DataTable();


            dtCategory = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            cmbCategory.DataSource = dtCategory;
            cmbCategory.DisplayMember = "englishName";
            cmbCategory.ValueMember = "codeMaterialCategoryID";

            dtCategory = IMS.InventoryData.TableInventoryTransactionData._GetInventoryLocation(_systemConstants);
            cmbLocation.DataSource = dtCategory;
            cmbLocation.DisplayMember = "LocationName";
            cmbLocation.ValueMember = "LocationID";

            dtCategory = IMS.InventoryData.TableInventoryTransactionData._GetInventoryArea(_systemConstants);
            cmbArea.DataSource = dtCategory;
            cmbArea.DisplayMember = "AreaName";
            cmbArea.ValueMember = "AreaID";


            // The first existing line with the same material, location and area texts supplies the
            // category ID and sort order. If none matches, the category stays empty and OrderSort
            // stays 0.
            if (_SelectedMaterial != string.Empty)
            {
                DataRow[] drs = _CountSheetDetails.Select();
                for (int i = 0; i < drs.Length; i++)
                {
                    if (drs[i]["Material"].ToString().Equals(_SelectedMaterial)
                        && drs[i]["LocationName"].ToString().Equals(_SelectedLocation)
                        && drs[i]["AreaName"].ToString().Equals(_SelectedArea))
                    {
                        _SelectedCategory = drs[i]["CategoryID"].ToString();

                        OrderSort = Convert.ToInt32(drs[i]["SortOrder"]);
                        break;
                    }
                }



                // Category is matched on its ID column because the table holds CategoryID, while
                // location and area are matched by name.
                SetComboBoxInitValue(cmbCategory, "codeMaterialCategoryID", _SelectedCategory);
                SetComboBoxInitValue(cmbLocation, "LocationName", _SelectedLocation);
                SetComboBoxInitValue(cmbArea, "AreaName", _SelectedArea);
            }
            else
            {
                if ((cmbCategory.Items != null) && (cmbCategory.Items.Count > 0))
                {
                    cmbCategory.SelectedIndex = 0;
                }
            }
            // Called directly because setting SelectedIndex to the index it already has raises no
            // event, and the material list must load either way. The count unit is matched last,
            // because choosing a material rebinds the unit list and selects its first entry.
            cmbCategory_SelectedIndexChanged(null, null);
            SetComboBoxInitValue(cmbCountUnit, "UnitName", _CountUnit);
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as a SelectedValue that does not convert to an int, is
                // caught below and leaves the material list as it was.
                int CategoryID = Convert.ToInt32(cmbCategory.SelectedValue);

                DataTable dtMaterialName = new DataTable();
                dtMaterialName = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialByCategory(CategoryID, _systemConstants);
                cmbMaterial.DataSource = dtMaterialName;
                cmbMaterial.DisplayMember = "materialName";
                cmbMaterial.ValueMember = "materialDataID";

                cmbMaterial.Update();
                cmbMaterial.Refresh();

                SetComboBoxInitValue(cmbMaterial, "materialName", _SelectedMaterial);
            }
            catch
            {

            }
        }

        private void cmbMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                DataRowView materialItem = cmbMaterial.SelectedItem as DataRowView;

                DataTable dt = new DataTable();
                DataSet set = IMS.InventoryData.TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(Convert.ToInt32(materialItem["materialDataID"].ToString()), _systemConstants)._RetrieveDataSet;
                dt = set.Tables[0];

                cmbCountUnit.DataSource = dt;
                cmbCountUnit.DisplayMember = "UnitName";
                cmbCountUnit.ValueMember = "UnitID";
                cmbCountUnit.SelectedIndex = 0;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog. When the save fails, the dialog stays open
        /// so the user can change the choice.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!save())
            {
                return;
            }
            DialogResult = DialogResult.OK;
        }


        private bool save()
        {
            bool isSuccess = false;
            try
            {
                int materialID = Convert.ToInt32(cmbMaterial.SelectedValue);
                int LocationID = Convert.ToInt32(cmbLocation.SelectedValue);
                int AreaID = Convert.ToInt32(cmbArea.SelectedValue);

                int CountUnitID = Convert.ToInt32(cmbCountUnit.SelectedValue);
                // UnitType comes from the unit list's row whose UnitID matches the selection, and
                // stays 0 when no row does.
                int CountUnitType = 0;

                DataTable dt = (DataTable)cmbCountUnit.DataSource;
                DataRow[] drs = dt.Select();
                for (int i = 0; i < drs.Length; i++)
                {
                    if (Convert.ToInt32(drs[i]["UnitID"]) == CountUnitID)
                    {
                        CountUnitType = Convert.ToInt32(drs[i]["UnitType"]);
                        break;
                    }
                }

                // Convert.ToInt32 turns a null SelectedValue into 0, so an empty material,
                // location or area list stops the save here.
                if ((CountUnitID < 0) || (materialID == 0) || (LocationID == 0) || (AreaID == 0))
                {
                    MessageBox.Show(BELVANIA.Language.Get("PleaseSelectAllItem","Please select all item."));
                    return false;
                }

                drs = _CountSheetDetails.Select();
                for (int i = 0; i < drs.Length; i++)
                {
                    // Prefixing "0" lets empty or DBNull cells convert to 0 instead of throwing:
                    // DBNull gives "0" and so 0, while "12" gives "012" and so 12. A line that
                    // matches on all six IDs counts as a duplicate.
                    if ((Convert.ToInt32("0" + drs[i]["MaterialDataID"]) == materialID)
                         && (Convert.ToInt32("0" + drs[i]["CountUnitTypeID"]) == CountUnitType)
                         && (Convert.ToInt32("0" + drs[i]["codeMaterialUnitID"]) == CountUnitID)
                        && (Convert.ToInt32("0" + drs[i]["CountSheetID"]) == _CountShhetID)
                        && (Convert.ToInt32("0" + drs[i]["LocationID"]) == LocationID)
                        && (Convert.ToInt32("0" + drs[i]["AreaID"]) == AreaID))
                    {
                        MessageBox.Show(BELVANIA.Language.Get("Thedataalreadyexists", "The data already exists."));
                        return false;
                    }
                }
                string KeyID = null;

                if (_CountSheetDetailID < 1)
                {
                    // A new line is placed after the existing ones; for example, with 3 lines in
                    // the table it gets sort position 3.
                    KeyID = IMS.InventoryData.TableInventoryTransactionData._InsertNewInventoryCountSheetDetail(_systemConstants, _CountShhetID, materialID, CountUnitType, LocationID, AreaID, _CountSheetDetails.Rows.Count, CountUnitID);
                }
                else
                {
                    KeyID = IMS.InventoryData.TableInventoryTransactionData._UpdateInventoryCountSheetDetail(_systemConstants, _CountSheetDetailID, _CountShhetID, materialID, LocationID, AreaID, OrderSort, CountUnitType, CountUnitID);

                }

                // The data layer returns error text: null or empty means success, and anything
                // else is shown after the localized failure message.
                if ((KeyID != null) && (KeyID.Length > 0))
                {
                    MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + KeyID);
                    return false;
                }
                else
                {
                    isSuccess = true;
                }

            }
            catch
            {
            }
            // Any exception in the block above leads here with false and no message.
            return isSuccess;

        }


        /// <summary>
        /// Selects the first item whose Text column, read as a string, equals Value, and keeps the
        /// current selection when nothing matches. The items must be DataRowView rows from a bound
        /// DataTable.
        /// </summary>
        private void SetComboBoxInitValue(ComboBox Box, string Text, string Value)
        {

            for (int i = 0; i < Box.Items.Count; i++)
            {

                DataRowView rv = Box.Items[i] as DataRowView;
                if (rv[Text].ToString() == Value)
                {
                    Box.SelectedIndex = i;
                    break;
                }

            }
        }
    }
}
