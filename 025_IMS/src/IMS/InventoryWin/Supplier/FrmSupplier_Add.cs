/*
 * A dialog that creates or edits one supplier, built in code as a column of labelled fields.
 * AddField places each field and records every text box under its column name, and that name links
 * everything: initEdit reads the edit row by it, and Save reads the boxes through Field by it. The
 * drop-downs are bound in Load, and edit values are applied only after that, because SelectedValue
 * can match an item only once the list has its data. Save copies every field into a
 * TableSupplierData and hands it to EntrySupplierData._SaveToCodeSupplierData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IMS.InventoryBusiness;
using Utility.Business;
using Utility.Entity;

namespace IMS.InventoryWin.Supplier
{
    /// <summary>
    /// Adds or edits one supplier. The edit constructor takes a row of
    /// EntrySupplierData._RetrieveAllSupplierDataForEdit; each box is named after that row's
    /// column, and Save passes the boxes to EntrySupplierData._SaveToCodeSupplierData.
    /// </summary>
    public class FrmSupplier_Add : Form
    {
        private DataRow row = null;
        private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();
        private ProgressModes.Modes _modes = ProgressModes.Modes.INSERT;
        /// <summary>
        /// Keyed by column name; asking Field for a column that was never added throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, TextBox> textBoxes = new Dictionary<string, TextBox>();
        private ComboBox comboBoxCategory = new ComboBox();
        private ComboBox comboBoxCity = new ComboBox();
        private ComboBox comboBoxTradePayment = new ComboBox();
        private CheckBox checkBoxIsActive = new CheckBox();
        private Button buttonSave = new Button();
        private Button buttonCancel = new Button();
        /// <summary>
        /// The Y position of the next field; each AddField call adds 28.
        /// </summary>
        private int nextTop = 10;

        public FrmSupplier_Add(TableSystemConstants systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            _systemConstants._ClassName = "FrmSupplier_Add";
        }

        public FrmSupplier_Add(TableSystemConstants systemConstants, DataRow dtRow)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = systemConstants;
            _systemConstants._ClassName = "FrmSupplier_Edit";
            _modes = ProgressModes.Modes.Edit;
            // Filling the fields waits for Load, where the combo boxes get their data.
            row = dtRow;
        }

        /// <summary>
        /// With 25 fields at 28 pixels each, starting from 10, nextTop reaches 710. The check box
        /// sits at 710, the buttons at 740, and the wanted height is 780 before the screen limit
        /// applies.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "FrmSupplier_Add";
            Text = "Supplier";
            // its callers open it without an owner, which Mono would leave at a place cascading down the screen
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AutoScroll = true;
            AddField("CodeSupplierCategoryID", "Category", comboBoxCategory);
            foreach (string[] field in new string[][] {
                new string[] { "SupplierEnglishName", "English Name" }, new string[] { "SupplierUnicodeName", "Chinese Name" },
                new string[] { "PhoneAreaCode", "Phone Area Code" }, new string[] { "PhoneNumber", "Phone" },
                new string[] { "FaxAreaCode", "Fax Area Code" }, new string[] { "FaxNumber", "Fax" },
                new string[] { "TollFreeAreaCode", "Toll Free Area Code" }, new string[] { "TollFreeNumber", "Toll Free" },
                new string[] { "SupplierEMail", "E-Mail" }, new string[] { "SupplierHomePage", "Home Page" },
                new string[] { "AdditionalInformation", "Additional Information" }, new string[] { "UnitNumber", "Unit Number" },
                new string[] { "CivicNumber", "Civic Number" }, new string[] { "StreetName", "Street" } })
            {
                AddField(field[0], field[1], new TextBox());
            }
            AddField("CodeCityID", "City", comboBoxCity);
            foreach (string[] field in new string[][] {
                new string[] { "PostCode", "Post Code" }, new string[] { "ContactName", "Contact Name" },
                new string[] { "ContactExtension", "Contact Extension" }, new string[] { "ContactEMail", "Contact E-Mail" },
                new string[] { "CellAreaCode", "Cell Area Code" }, new string[] { "CellNumber", "Cell" },
                new string[] { "APAccountNumber", "AP Account Number" } })
            {
                AddField(field[0], field[1], new TextBox());
            }
            AddField("TradePaymentTypeID", "Trade Payment", comboBoxTradePayment);
            AddField("Memo", "Memo", new TextBox());
            checkBoxIsActive.Name = "checkBoxIsActive";
            checkBoxIsActive.Text = "Active";
            checkBoxIsActive.Checked = true;
            checkBoxIsActive.SetBounds(170, nextTop, 200, 22);
            buttonSave.Name = "buttonSave";
            buttonSave.Text = "Save";
            buttonSave.SetBounds(170, nextTop + 30, 90, 30);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(280, nextTop + 30, 90, 30);
            Controls.AddRange(new Control[] { checkBoxIsActive, buttonSave, buttonCancel });
            CancelButton = buttonCancel;
            // as tall as its fields; it scrolls only on a screen too small for them
            ClientSize = new Size(500, Math.Min(nextTop + 70, Screen.PrimaryScreen.WorkingArea.Height - 60));
            buttonSave.Click += new EventHandler(buttonSave_Click);
            Load += new EventHandler(FrmSupplier_Add_Load);
        }

        private void AddField(string column, string caption, Control box)
        {
            Label label = new Label();
            label.Name = "label" + column;
            label.Text = caption;
            label.SetBounds(10, nextTop + 3, 155, 20);
            // Each control is named "comboBox" or "textBox" followed by the column, for example
            // textBoxPhoneNumber.
            box.Name = (box is ComboBox ? "comboBox" : "textBox") + column;
            box.SetBounds(170, nextTop, 300, 24);
            if (box is ComboBox) ((ComboBox)box).DropDownStyle = ComboBoxStyle.DropDownList;
            // Only text boxes go into the dictionary; the three combo boxes are read and set
            // directly.
            if (box is TextBox) textBoxes.Add(column, (TextBox)box);
            Controls.Add(label);
            Controls.Add(box);
            nextTop += 28;
        }

        private void FrmSupplier_Add_Load(object sender, EventArgs e)
        {
            string errorMessage = null;
            DataTableSetWinComboBox._SetComboBoxInWindows(comboBoxCategory, EntrySupplierData._RetrieveAllSupplierCategory(_systemConstants), "Text", "CodeSupplierCategoryID");
            DataTable cities = TableCodeCity._CreateCityNameDataTableForComboBox(_systemConstants, ref errorMessage);
            // A None entry with ID "0" at the top lets a supplier be saved without a city; Save
            // converts it to 0.
            DataRow noCity = cities.NewRow();
            noCity["CodeCityID"] = "0";
            noCity["CityName"] = "None";
            cities.Rows.InsertAt(noCity, 0);
            DataTableSetWinComboBox._SetComboBoxInWindows(comboBoxCity, cities, "CityName", "CodeCityID");
            DataTableSetWinComboBox._SetComboBoxInWindows(comboBoxTradePayment, EntrySupplierData._RetrieveTradePaymentType(_systemConstants), "Text", "TradePaymentTypeID");
            if (_modes == ProgressModes.Modes.Edit && row != null)
            {
                initEdit();
            }
        }

        private void initEdit()
        {
            // Every text box's column must exist in the edit row, because the row indexer throws
            // on a missing column.
            foreach (KeyValuePair<string, TextBox> item in textBoxes)
            {
                item.Value.Text = Convert.ToString(row[item.Key]);
            }
            comboBoxCategory.SelectedValue = Convert.ToString(row["CodeSupplierCategoryID"]);
            comboBoxCity.SelectedValue = Convert.ToString(row["CodeCityID"]);
            comboBoxTradePayment.SelectedValue = Convert.ToString(row["TradePaymentTypeID"]);
            // Convert.ToBoolean throws on DBNull, so the edit row must hold a value for IsActive.
            checkBoxIsActive.Checked = Convert.ToBoolean(row["IsActive"]);
        }

        private string Field(string column)
        {
            return textBoxes[column].Text;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (Field("SupplierEnglishName").Trim().Length == 0)
            {
                textBoxes["SupplierEnglishName"].Focus();
                MessageBox.Show(BELVANIA.Language.Get("PleaseInputSupplierName", "Please Input Supplier Name."));
                return;
            }
            IMS.InventoryEntity.TableSupplierData supplier = IMS.InventoryEntity.TableSupplierData._InitializeTableSupplierData();
            if (_modes == ProgressModes.Modes.Edit)
            {
                supplier._SupplierDataID = Convert.ToInt32(row["SupplierDataID"]);
                // Prefixing "0" makes DBNull or an empty value convert to 0: "0" + "" is "0",
                // while "0" + "15" is "015", which converts to 15.
                supplier._SupplierAccountID = Convert.ToInt32("0" + row["SupplierAccountID"]);
            }
            // The same prefix turns a null SelectedValue into "0", so an unselected category is
            // saved as 0.
            supplier._CodeSupplierCategoryID = Convert.ToInt32("0" + comboBoxCategory.SelectedValue);
            supplier._SupplierEnglishName = Field("SupplierEnglishName");
            supplier._SupplierChineseName = Field("SupplierUnicodeName");
            supplier._SupplierPhone._AreaCode = Field("PhoneAreaCode");
            supplier._SupplierPhone._PhoneNumber = Field("PhoneNumber");
            supplier._SupplierFax._AreaCode = Field("FaxAreaCode");
            supplier._SupplierFax._PhoneNumber = Field("FaxNumber");
            supplier._TollFree._AreaCode = Field("TollFreeAreaCode");
            supplier._TollFree._PhoneNumber = Field("TollFreeNumber");
            supplier._SupplierEMail = Field("SupplierEMail");
            supplier._SupplierHomePage = Field("SupplierHomePage");
            supplier._SupplierAddress._AdditionalInformation = Field("AdditionalInformation");
            supplier._SupplierAddress._UnitNumber = Field("UnitNumber");
            supplier._SupplierAddress._CivicNumber = Field("CivicNumber");
            supplier._SupplierAddress._StreetName = Field("StreetName");
            supplier._SupplierAddress._CodeCityID = Convert.ToInt32("0" + comboBoxCity.SelectedValue);
            supplier._SupplierAddress._PostalCode = Field("PostCode");
            supplier._ContactName = Field("ContactName");
            supplier._ContactExtension = Field("ContactExtension");
            supplier._ContactEmail = Field("ContactEMail");
            supplier._ContactCell._AreaCode = Field("CellAreaCode");
            supplier._ContactCell._PhoneNumber = Field("CellNumber");
            supplier._APAccountNumber = Field("APAccountNumber");
            supplier._TradePaymentTypeID = Convert.ToInt32("0" + comboBoxTradePayment.SelectedValue);
            supplier._Memo = Field("Memo");
            supplier._IsActive = checkBoxIsActive.Checked;

            // The mode and, for an edit, the IDs copied from the row go along with the data. A
            // null or empty message means success and closes the dialog with OK.
            string message = EntrySupplierData._SaveToCodeSupplierData(_systemConstants, _modes, supplier);
            if (string.IsNullOrEmpty(message))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(), message, "");
            }
        }
    }
}
