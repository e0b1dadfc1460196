/*
 * Lets the user enter a supplier account's English and other name, either in add mode or, when
 * built with a DataRow, in edit mode. The constructor that is called sets _modes and writes a
 * class name onto the passed constants. The Load handler then fills the text boxes, but only in
 * edit mode with a row present. Saving picks the ID from that same mode.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Utility.Entity;

namespace IMS.InventoryWin.Supplier
{
    /// <summary>
    /// Adds or edits a supplier account name.
    /// </summary>
    public partial class FrmSupplierAccount_Add : Form
    {
        private DataRow row = null;

        private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();

        private ProgressModes.Modes _modes = ProgressModes.Modes.Undefined;

        public FrmSupplierAccount_Add(
            TableSystemConstants systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            _systemConstants._ClassName = "FrmSupplierAccount_Add";
        }

        public FrmSupplierAccount_Add(
            TableSystemConstants systemConstants,
            DataRow dtRow)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            _systemConstants._ClassName = "FrmSupplierAccount_Edit";
            _modes = ProgressModes.Modes.EditButtonPush;
            row = dtRow;
        }

        private void FrmMaterial_Add_Load(object sender, EventArgs e)
        {

            // Add mode leaves _modes Undefined, so the boxes stay empty; an edit-mode form built
            // with a null row also opens blank.
            if (_modes == ProgressModes.Modes.EditButtonPush)
            {
                if (row != null)
                {
                    initEdit();
                }
            }
        }

        private void initEdit()
        {
            DataRow row2 = row;
            // ToString turns a DBNull value into an empty string, so a null name shows as a blank
            // box.
            this.textBoxAccountEnglishName.Text = row2["EnglishName"].ToString();
            this.textBoxAccountUnicodeName.Text = row2["UnicodeName"].ToString();

            this.textBoxAccountEnglishName.Select();
            this.textBoxAccountEnglishName.Focus();
        }

        private void buttonDataSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays "0" in add mode; in edit mode it takes the row's CodeSupplierCategoryID,
                // and a missing column or null row throws into the catch below.
                String editMaterialID = "0";
                if (_modes == ProgressModes.Modes.EditButtonPush)
                {
                    editMaterialID = row["CodeSupplierCategoryID"].ToString();
                }
            }
            catch
            {
                MessageBox.Show(BELVANIA.Language.Get("InputStringError", "Input string error."));
            }
        }
    }
}
