/*
 * A small dialog that creates or edits a supplier category. The one-argument constructor opens it
 * empty in insert mode. The two-argument constructor switches to edit mode, keeps the row and
 * fills the four boxes from it. Save requires an English name, sends either "0" or the row's
 * CodeSupplierCategoryID to EntrySupplierData._SaveToCodeSupplierCategory, and closes with OK only
 * when no message comes back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IMS.InventoryBusiness;
using Utility.Entity;

namespace IMS.InventoryWin.Supplier
{
    /// <summary>
    /// Adds or edits one supplier category (a row of EntrySupplierData._RetrieveAllSupplierCategory).
    /// </summary>
    public class FrmSupplierCate_Add : Form
    {
        private DataRow row = null;
        /// <summary>
        /// Replaced by the constructor argument in both constructors.
        /// </summary>
        private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();
        private ProgressModes.Modes _modes = ProgressModes.Modes.INSERT;
        private TextBox textBoxEnglishName = new TextBox();
        private TextBox textBoxEnglishDescription = new TextBox();
        private TextBox textBoxUnicodeName = new TextBox();
        private TextBox textBoxUnicodeDescription = new TextBox();
        private Button buttonSave = new Button();

        public FrmSupplierCate_Add(TableSystemConstants systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            _systemConstants._ClassName = "FrmSupplierCate_Add";
        }

        public FrmSupplierCate_Add(TableSystemConstants systemConstants, DataRow dtRow)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            _systemConstants._ClassName = "FrmSupplierCate_Edit";
            _modes = ProgressModes.Modes.Edit;
            row = dtRow;
            // Convert.ToString turns DBNull into an empty string, so empty columns give empty
            // boxes.
            textBoxEnglishName.Text = Convert.ToString(row["EnglishName"]);
            textBoxEnglishDescription.Text = Convert.ToString(row["EnglishDescription"]);
            textBoxUnicodeName.Text = Convert.ToString(row["UnicodeName"]);
            textBoxUnicodeDescription.Text = Convert.ToString(row["UnicodeDescription"]);
        }

        /// <summary>
        /// Places the four label and box pairs 30 pixels apart from top 10. The Save button
        /// therefore lands at 130 + 10 = 140 and ends at 170, inside the 190-pixel client height.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "FrmSupplierCate_Add";
            Text = "Supplier Category";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(480, 190);
            int top = 10;
            foreach (object[] field in new object[][] {
                new object[] { textBoxEnglishName, "EnglishName", "English Name" }, new object[] { textBoxEnglishDescription, "EnglishDescription", "English Description" },
                new object[] { textBoxUnicodeName, "UnicodeName", "Unicode Name" }, new object[] { textBoxUnicodeDescription, "UnicodeDescription", "Unicode Description" } })
            {
                Label label = new Label();
                label.Name = "labelCategory" + field[1];
                label.Text = (string)field[2];
                label.SetBounds(10, top + 3, 150, 20);
                TextBox box = (TextBox)field[0];
                box.Name = "textBoxCategory" + field[1];
                box.SetBounds(165, top, 300, 24);
                Controls.Add(label);
                Controls.Add(box);
                top += 30;
            }
            buttonSave.Name = "buttonCategorySave";
            buttonSave.Text = "Save";
            buttonSave.SetBounds(165, top + 10, 90, 30);
            Controls.Add(buttonSave);
            buttonSave.Click += new EventHandler(buttonCategorySave_Click);
        }

        private void buttonCategorySave_Click(object sender, EventArgs e)
        {
            if (textBoxEnglishName.Text.ToString().Trim().Length == 0)
            {
                textBoxEnglishName.Focus();
                MessageBox.Show(BELVANIA.Language.Get("PleaseInputCategoryName", "Please Input Category Name."));
                return;
            }
            string ID = _modes == ProgressModes.Modes.Edit ? row["CodeSupplierCategoryID"].ToString() : "0";
            string message = EntrySupplierData._SaveToCodeSupplierCategory(_systemConstants, _modes, ID,
                textBoxEnglishName.Text, textBoxEnglishDescription.Text, textBoxUnicodeName.Text, textBoxUnicodeDescription.Text);
            if (string.IsNullOrEmpty(message))
            {
                // Setting DialogResult closes a form shown with ShowDialog and returns OK to its
                // caller.
                DialogResult = DialogResult.OK;
            }
            else
            {
                Utility.Business.PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(), message, "");
            }
        }
    }
}
