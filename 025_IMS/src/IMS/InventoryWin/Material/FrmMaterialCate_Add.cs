/*
 * Adds or edits one material category. The first constructor leaves the form in Add mode; the
 * second switches to Edit mode and keeps a DataRow. On load, Edit mode copies that row's values
 * into the text boxes and radio buttons. Save rejects a blank English name, then passes the mode,
 * an ID, the four texts and a "1"/"0" active flag to
 * EntryMaterialData._SaveToCodeMaterialCategory. If that call returns null or empty, the form sets
 * DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Utility.Entity;

namespace IMS.InventoryWin.Material
{
    public partial class FrmMaterialCate_Add : Form
    {
        /// <summary>
        /// Set only by the Edit constructor; it supplies the initial field values and the
        /// CodeMaterialCategoryID used on save.
        /// </summary>
        DataRow row = null;

        /// <summary>
        /// Both constructors replace this initial value with the caller's constants.
        /// </summary>
        private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();

        /// <summary>
        /// Stays Add unless the second constructor runs.
        /// </summary>
        ProgressModes.Modes _modes = ProgressModes.Modes.Add;

        public FrmMaterialCate_Add(TableSystemConstants systemConstants)
        {
            InitializeComponent();

            BELVANIA.Language.Set(this);

            _systemConstants = systemConstants;

            _systemConstants._ClassName = "FrmMaterialCate_Add";
        }

        public FrmMaterialCate_Add(TableSystemConstants systemConstants, DataRow dtRow)
        {
            InitializeComponent();

            BELVANIA.Language.Set(this);

            _systemConstants = systemConstants;

            _systemConstants._ClassName = "FrmMaterialCate_Edit";

            _modes = ProgressModes.Modes.Edit;

            row = dtRow;
        }

        #region FrmMaterial_Add_Load
        private void FrmMaterial_Add_Load(object sender, EventArgs e)
        {
            // An Edit form built with a null row skips filling, so it opens with blank fields and
            // the Active default.
            if (_modes == ProgressModes.Modes.Edit && row != null)
            {
                initEdit();
            }
        }
        #endregion
        #region initEdit
        private void initEdit()
        {
            textBoxCategoryEnglishName.Text = Convert.ToString(row["EnglishName"]);

            textBoxCategoryEnglishDescription.Text = Convert.ToString(row["EnglishDescription"]);

            textBoxCategoryUnicodeName.Text = Convert.ToString(row["UnicodeName"]);

            textBoxCategoryUnicodeDescription.Text = Convert.ToString(row["UnicodeDescription"]);

            // Appending "" gives Convert.ToBoolean a string to parse, such as "True" or "False".
            radioButtonCategoryActive.Checked = Convert.ToBoolean(row["isActive"] + "");

            radioButtonCategoryInactive.Checked = !radioButtonCategoryActive.Checked;
        }

        #endregion

        #region buttonCategorySave_Click
        private void buttonCategorySave_Click(object sender, EventArgs e)
        {
            // Trimming means a name of only spaces counts as empty; the other three fields may be
            // blank.
            if (textBoxCategoryEnglishName.Text.ToString().Trim().Length == 0)
            {
                textBoxCategoryEnglishName.Focus();

                MessageBox.Show(BELVANIA.Language.Get("PleaseInputCategoryName", "Please Input Category Name."));

                return;
            }

            try
            {
                // Add mode sends "0" as the ID.
                string ID = "0";

                if (_modes == ProgressModes.Modes.Edit)
                {
                    ID = row["CodeMaterialCategoryID"].ToString();
                }

                string ActiveFlags = "1";

                if (radioButtonCategoryInactive.Checked)
                {
                    ActiveFlags = "0";
                }

                String isDone = IMS.InventoryBusiness.EntryMaterialData._SaveToCodeMaterialCategory(
                    _systemConstants,
                    _modes,
                    ID,
                    textBoxCategoryEnglishName.Text.ToString(),
                    textBoxCategoryEnglishDescription.Text.ToString(),
                    textBoxCategoryUnicodeName.Text.ToString(),
                    textBoxCategoryUnicodeDescription.Text.ToString(),
                    ActiveFlags
                    );

                // Any non-empty result keeps the form open and shows nothing.
                if (String.IsNullOrEmpty(isDone))
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch
            {
                // Any exception from reading the row ID or from the save call shows this same
                // message.
                MessageBox.Show(BELVANIA.Language.Get("InputStringError","Input string error."));
            }
        }
        #endregion
    }
}
