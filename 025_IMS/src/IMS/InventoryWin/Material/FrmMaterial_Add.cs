/*
 * Dialog that creates a new material record or edits an existing one, depending on which
 * constructor is used. The add constructor stores a category position to preselect, while the edit
 * constructor switches the mode to edit and keeps the source row. On load, the three drop-down
 * lists are bound first and only then, in edit mode, filled from the row, because the row's values
 * are matched against the bound items. Saving reads the controls into a MaterialData, carries over
 * stock figures from the row in edit mode, hands it to EntryMaterialData with the current mode,
 * and closes with OK when no message comes back.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using IMS.InventoryEntity;
using Utility.Entity;
using IMS.InventoryBusiness;
using BELVANIA;

namespace IMS.InventoryWin.Material
{
    public partial class FrmMaterial_Add : Form
    {
        /// <summary>
        /// Position in the category list selected on load; it must be a valid row position of the
        /// category table or setting SelectedIndex throws.
        /// </summary>
        private int CateIndex = 0; //新增資料於物料類別上的Index
        /// <summary>
        /// Source row in edit mode; its columns fill the controls and supply the stock figures and
        /// ID kept on save. Null in add mode.
        /// </summary>
        private DataRow row = null; //修改時使用

        /// <summary>
        /// 表格參數
        /// </summary>
        private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();

        /// <summary>
        /// 值為新增或修改資料
        /// </summary>
        private ProgressModes.Modes _modes = ProgressModes.Modes.AddMode;

        /// <summary>
        /// 新增資料
        /// </summary>
        /// <param name="systemConstants">表格參數</param>
        /// <param name="Index">新增於物料類別上的Index</param>
        public FrmMaterial_Add(TableSystemConstants systemConstants, int Index)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            // The passed constants are kept and tagged with this form's add name before any data
            // call receives them.
            _systemConstants._ClassName = "FrmMaterial_Add";
            CateIndex = Index;
        }

        /// <summary>
        /// 修改資料
        /// </summary>
        /// <param name="systemConstants">表格參數</param>
        /// <param name="dtRow">修資料</param>
        public FrmMaterial_Add(TableSystemConstants systemConstants, DataRow dtRow)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            // Edit mode tags the constants with a different class name and sets _modes, which both
            // the load and the save branch on.
            _systemConstants._ClassName = "FrmMaterial_Edit";
            _modes = ProgressModes.Modes.EditMode;
            row = dtRow;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void FrmMaterial_Add_Load(object sender, System.EventArgs e)
        {
            // Binding must come first: initEdit selects items by display text and by value, which
            // only match once the lists are filled.
            initCategroy();
            if (_modes == ProgressModes.Modes.EditMode && row != null)
            {
                initEdit();
            }
        }

        /// <summary>
        /// 顯示物料類別、物料類型及物料單位
        /// </summary>
        private void initCategroy()
        {
            DataTable dt = EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            comboBoxMaterialCategory.DataSource = dt;
            comboBoxMaterialCategory.DisplayMember = "EnglishName";
            comboBoxMaterialCategory.ValueMember = "CodeMaterialCategoryID";
            comboBoxMaterialCategory.SelectedIndex = CateIndex;

            DataTable dtMT = EntryMaterialData._RetrieveAllMaterialType(_systemConstants);
            comboBoxMaterialType.DataSource = dtMT;
            comboBoxMaterialType.DisplayMember = "EnglishName";
            comboBoxMaterialType.ValueMember = "CodeMaterialTypeID";

            DataTable dtRM = EntryMaterialData._RetrieveAllMaterialUnit(_systemConstants, 0);
            // Clone copies only the columns, so the new table keeps the schema but starts empty;
            // each unit is re-added with a label that prefixes its unit type, e.g. type Weight and
            // name kg give "(Weight)kg".
            DataTable newtbs = dtRM.Clone();

            DataRow[] selRows = dtRM.Select();
            // Inside this loop row is the int index, hiding the DataRow field of the same name.
            for (int row = 0; row < selRows.Length; row++)
            {
                DataRow r = newtbs.NewRow();
                r["EnglishName"] = string.Format("({0}){1}", selRows[row]["MaterialUnitTypeName"], selRows[row]["EnglishName"]);
                r["CodeMaterialUnitID"] = selRows[row]["CodeMaterialUnitID"];

                newtbs.Rows.Add(r);
            }
            comboBoxUnitInStock.DataSource = newtbs;
            comboBoxUnitInStock.DisplayMember = "EnglishName";
            comboBoxUnitInStock.ValueMember = "CodeMaterialUnitID";
        }

        /// <summary>
        /// 修改時顯示物料資料
        /// </summary>
        private void initEdit()
        {
            {
                textBoxBaseStockInventory.Text = Convert.ToString(row["baseStockInventory"]);
                // Category and type are picked by matching their English display text, the unit by
                // its ID value.
                comboBoxMaterialCategory.Text = Convert.ToString(row["categoryEnglishName"]);
                comboBoxMaterialType.Text = Convert.ToString(row["typeEnglishName"]);
                comboBoxUnitInStock.SelectedValue = row["codeMaterialUnitIDInStock"];
                textBoxMaterialEnglishName.Text = Convert.ToString(row["MaterialEnglishName"]);
                // string.Concat turns the column value into text, which must read True or False
                // for Convert.ToBoolean to accept it.
                radioButtonYes.Checked = Convert.ToBoolean(string.Concat(row["isAssetValue"]));
                textBoxMaterialDescription.Text = Convert.ToString(row["materialDescription"]);
                textBoxMaximumStockInventory.Text = Convert.ToString(row["maximumStockInventory"]);
                textBoxMaterialUnicodeName.Text = Convert.ToString(row["MaterialUnicodeName"]);
                textBoxUsageEvaluationPeriod.Text = Convert.ToString(row["usageEvaluationPeriod"]);
                radioButtonMaterialActive.Checked = Convert.ToBoolean(string.Concat(row["isActive"]));
            }
        }
        /// End Of Function -- initEdit
        /// ----------------------------------------------------------------------

        /// <summary>
        /// 儲存物料資料
        /// </summary>
        private void buttonDataSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                MaterialData materialData = MaterialData._InitializeMaterialData();
                // An empty English name stops the save before anything is converted, returning
                // focus to that box.
                if (textBoxMaterialEnglishName.Text.ToString().Length < 1)
                {
                    MessageBox.Show(BELVANIA.Language.Get("PleaseInputMaterialEnglishName", "Please Input Material Name."));
                    textBoxMaterialEnglishName.Focus();
                    return;
                }
                materialData._EnglishName = textBoxMaterialEnglishName.Text.ToString();
                // Prefixing "0" makes an empty box read as zero: "" becomes "0", and "12" becomes
                // "012", i.e. 12; a sign such as "-5" turns into "0-5" and fails, landing in the
                // catch.
                materialData._BaseStockInventory = Convert.ToDecimal("0" + textBoxBaseStockInventory.Text.ToString());
                // SelectedValue holds the ID column bound in initCategroy; the IDs must fit in a
                // 16-bit integer.
                materialData._CodeMaterialCategoryID = Convert.ToInt16(comboBoxMaterialCategory.SelectedValue.ToString());
                materialData._CodeMaterialTypeID = Convert.ToInt16(comboBoxMaterialType.SelectedValue.ToString());
                materialData._CodeMaterialUnitIDInStock = Convert.ToInt16(comboBoxUnitInStock.SelectedValue.ToString());
                materialData._IsAssetValue = radioButtonYes.Checked;
                materialData._MaterialDescription = textBoxMaterialDescription.Text.ToString().Trim();
                materialData._MaximumStockInventory = Convert.ToDecimal("0" + textBoxMaximumStockInventory.Text.ToString());
                materialData._UnicodeName = textBoxMaterialUnicodeName.Text.ToString();
                materialData._UsageEvaluationPeriod = Convert.ToInt16("0" + textBoxUsageEvaluationPeriod.Text.ToString());

                //修改時保留原有的庫存資料
                if (_modes == ProgressModes.Modes.EditMode)
                {
                    // Edit mode copies stock level, daily usage, asset value and the record ID
                    // from the source row, so these are kept rather than reset by the form.
                    materialData._CurrentLevelsInventory = Convert.ToDecimal(row["CurrentLevelsInventory"].ToString());
                    materialData._DailyAmountOfUsage = Convert.ToDecimal(row["DailyAmountOfUsage"].ToString());
                    materialData._InventoryAssetValue = Convert.ToDecimal(row["InventoryAssetValue"].ToString());
                    materialData._MaterialDataID = Convert.ToInt32(row["MaterialDataID"].ToString());
                }
                materialData._IsActive = radioButtonMaterialActive.Checked;

                // An empty or null message means the save succeeded; any other text is shown and
                // the dialog stays open.
                string message = EntryMaterialData._SaveToCodeMaterialData(_systemConstants, _modes, materialData);
                if (string.IsNullOrEmpty(message))
                {
                    // Setting DialogResult closes a modally shown form and reports OK to the
                    // caller.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(message);
                }
            }
            catch
            {
                // Any exception in the block, whether from a conversion or the save call itself,
                // is reported with this one input-error message.
                MessageBox.Show(BELVANIA.Language.Get("InputStringError", "Input string error."));
            }
        }
    }
}
