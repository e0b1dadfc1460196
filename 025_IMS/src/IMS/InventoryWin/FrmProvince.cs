/*
 * Dialog that creates or edits one province: a nation chosen from a combo box, an English name and
 * a Chinese name. Construct it with a DataRow to edit that row; on Load the nation list is filled
 * and, if a row was given, its values are copied into the controls. Entering each control in turn
 * unlocks the next one, so Save is enabled only after the Chinese box is reached with an English
 * name present. Save sends the values to EntryProcess and, on success, sets DialogResult to OK.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace IMS.InventoryWin
{
    public partial class FrmProvince : Form
    {
        /// <summary>
        /// Caller's constants object; both constructors overwrite its _ClassName, so the caller
        /// sees that change.
        /// </summary>
        private Utility.Entity.TableSystemConstants _systemConstants = null;
        /// <summary>
        /// Searched for the message shown when the English name is empty; it starts out empty.
        /// </summary>
        private System.Data.DataTable _textDataTable = new System.Data.DataTable();
        /// <summary>
        /// Chooses between a new and an edited province in buttonSave_Click; set by buttonNew_Click
        /// or buttonEdit_Click.
        /// </summary>
        private Utility.Entity.ProgressModes.Modes _progressMode;
        /// <summary>
        /// Row being edited; stays null for a new province.
        /// </summary>
        private System.Data.DataRow _dataRow = null;
        private int _currentListBoxIndex = -1;

        public FrmProvince(Utility.Entity.TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "EntryCodeProvince";
        }
        public FrmProvince(Utility.Entity.TableSystemConstants _systemConstants, System.Data.DataRow DtRow)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _dataRow = DtRow;
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "EntryCodeProvince";

        }
        private void EntryCodeContinent_Load(object sender, EventArgs e)
        {
            string _errorMessage =
                Utility.Business.TableCodeNation._RetrieveCodeNationToComboBox(this._systemConstants, comboBoxCodeNation);
            if (_errorMessage != null)
            {
                Utility.Business.PopupMessageBox._PopUpMessageProgressStop(this.Text.ToString(),
                                                                               _errorMessage.ToString());
                // A load failure disposes the form right after the message.
                this.Dispose(true);
            }
            else if (_dataRow != null)
            {
                // With a row given, the form opens in edit mode.
                buttonEdit_Click(sender, e);
            }

            BELVANIA.Language.Set(this);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            this._progressMode = Utility.Entity.ProgressModes.Modes.New;

            if (this.comboBoxCodeNation.Items.Count > 0) this.comboBoxCodeNation.SelectedIndex = 0;
            this.textBoxChineseProvince.Text = this.textBoxEnglishProvince.Text = "";
            this.comboBoxCodeNation.Focus();

        }
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            this._progressMode = Utility.Entity.ProgressModes.Modes.Edit;

            // Convert.ToInt16 throws if the stored ID is not a number between -32768 and 32767.
            Int16 _CodeNationID = System.Convert.ToInt16(_dataRow["CodeNationID"].ToString());
            // Selects items one by one until the value matches; with no match the last item stays
            // selected, and each SelectedIndex change raises the combo's selection events.
            for (int i = 0; i < this.comboBoxCodeNation.Items.Count; i++)
            {
                this.comboBoxCodeNation.SelectedIndex = i;
                if (_CodeNationID == System.Convert.ToInt16(this.comboBoxCodeNation.SelectedValue.ToString()))
                    break;
            }

            this.textBoxEnglishProvince.Text = _dataRow["ProvinceEnglishName"].ToString();
            this.textBoxChineseProvince.Text = _dataRow["ProvinceChineseName"].ToString();

            this.comboBoxCodeNation.Focus();
        }
        private void comboBoxCodeContinent_Enter(object sender, EventArgs e)
        {
            _SetFieldEnableDisable("comboBoxCodeContinent");
        }
        private void textBoxEnglishNation_Enter(object sender, EventArgs e)
        {
            _SetFieldEnableDisable("textBoxEnglishNation");
        }
        private void textBoxChineseNation_Enter(object sender, EventArgs e)
        {
            // The Chinese box may be entered only after an English name is typed; otherwise focus
            // is sent back.
            if (this.textBoxEnglishProvince.Text.ToString().Length == 0)
            {
                foreach (System.Data.DataRow dr in _textDataTable.Rows)
                {
                    // Matching ignores case and surrounding spaces; if no row matches, no error
                    // text is shown but focus still returns.
                    if (dr["FieldName"].ToString().Trim().ToLower() == "englishnamenotnull")
                    {
                        this.errorProvider.SetError(this.labelEnglishProvince, dr["Text"].ToString());
                        break;
                    }
                }

                this.textBoxEnglishProvince.Focus();
            }
            else
            {
                // Empty text clears the earlier error mark.
                this.errorProvider.SetError(this.labelEnglishProvince, "");
                _SetFieldEnableDisable("textBoxChineseNation");
            }
        }
        /// <summary>
        /// Each step enables the next field: entering the combo re-locks the Chinese box and Save,
        /// so reselecting a nation means walking through the fields again.
        /// </summary>
        private void _SetFieldEnableDisable(string _fieldName)
        {
            switch (_fieldName)
            {
                case "comboBoxCodeContinent":

                    this.textBoxEnglishProvince.Enabled = true;
                    this.textBoxChineseProvince.Enabled = this.buttonSave.Enabled = false;
                    break;

                case "textBoxEnglishNation":

                    this.textBoxChineseProvince.Enabled = true;
                    this.buttonSave.Enabled = false;
                    break;

                case "textBoxChineseNation":
                    this.buttonSave.Enabled = true;
                    break;
            }
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            bool _flagNew = false;
            // New provinces send "0" as the ID, together with _flagNew set to true.
            string _CodeProvinceID = "0";

            if (this._progressMode == Utility.Entity.ProgressModes.Modes.New)
            {
                _flagNew = true;
            }
            else
            {
                _CodeProvinceID = this._dataRow["CodeProvinceID"].ToString();

            }

            // SelectedValue is null when nothing is selected, and ToString would then throw.
            string _CodeNationID = this.comboBoxCodeNation.SelectedValue.ToString();


            string _errorMessage = Utility.Business.EntryProcess._EntryCodeProvince_SaveToCodeProvince(_systemConstants, _CodeProvinceID, _CodeNationID, this.textBoxEnglishProvince.Text.ToString(), this.textBoxChineseProvince.Text.ToString(), _flagNew);
            // A null message means success; setting DialogResult closes the form when it is shown
            // modally, while a failure keeps it open.
            if (_errorMessage == null)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                Utility.Business.PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(), _errorMessage, "");
            }
        }
    }
}
