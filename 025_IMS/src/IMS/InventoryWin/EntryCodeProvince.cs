/*
 * Lists provinces and edits one at a time in a panel below the list. Load fills the nation
 * drop-down first and then the list. New and Edit fill the edit panel and disable the list panel.
 * Save passes the fields to EntryProcess and, on success, reloads the list, which also hides the
 * panel; Quit hides the panel without saving. Positions in _dataTable are used as list box
 * indexes, so the list must show the rows in the table's order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Utility.Business;
using Utility.Entity;

namespace IMS.InventoryWin
{
	/// <summary>
	/// Province list with its edit panel, the counterpart of EntryCodeCity and EntryCodeNation:
	/// New and Edit open the panel, Save writes through EntryProcess and reloads the list.
	/// </summary>
	public class EntryCodeProvince : Form
	{
		private TableSystemConstants _systemConstants;
		private DataTable _dataTable = new DataTable();
		private ProgressModes.Modes _progressMode;
		/// <summary>
		/// Remembers the selected position across a reload. It is -1 until the first selection and
		/// is reset to 0 when it falls outside the reloaded rows.
		/// </summary>
		private int _currentListBoxIndex = -1;
		private Panel panelShow = new Panel();
		private Panel panelEdit = new Panel();
		private ListBox listBoxProvince = new ListBox();
		private Button buttonNew = new Button();
		private Button buttonEdit = new Button();
		private Button buttonExit = new Button();
		private ComboBox comboBoxCodeNation = new ComboBox();
		private TextBox textBoxEnglishProvince = new TextBox();
		private TextBox textBoxChineseProvince = new TextBox();
		private Label labelNation = new Label();
		private Label labelEnglishProvince = new Label();
		private Label labelChineseProvince = new Label();
		private Button buttonSave = new Button();
		private Button buttonQuit = new Button();

		public EntryCodeProvince(TableSystemConstants _systemConstants)
		{
			InitializeComponent();
			this._systemConstants = _systemConstants;
			this._systemConstants._ClassName = "EntryCodeProvince";
		}

		private void InitializeComponent()
		{
			Name = "EntryCodeProvince";
			Text = "Province";
			ClientSize = new Size(640, 420);
			StartPosition = FormStartPosition.CenterParent;
			panelShow.Name = "panelShow";
			panelShow.SetBounds(0, 0, 640, 260);
			listBoxProvince.Name = "listBoxProvince";
			listBoxProvince.Font = new Font(FontFamily.GenericMonospace, 9F);
			listBoxProvince.SetBounds(8, 8, 520, 244);
			buttonNew.Name = "buttonNew"; buttonNew.Text = "New"; buttonNew.SetBounds(540, 8, 90, 30);
			buttonEdit.Name = "buttonEdit"; buttonEdit.Text = "Edit"; buttonEdit.SetBounds(540, 46, 90, 30);
			buttonExit.Name = "buttonExit"; buttonExit.Text = "Exit"; buttonExit.SetBounds(540, 222, 90, 30);
			panelShow.Controls.AddRange(new Control[] { listBoxProvince, buttonNew, buttonEdit, buttonExit });
			panelEdit.Name = "panelEdit";
			panelEdit.SetBounds(0, 262, 640, 158);
			panelEdit.Visible = false;
			labelNation.Name = "labelNation"; labelNation.Text = "Nation"; labelNation.SetBounds(8, 12, 120, 20);
			comboBoxCodeNation.Name = "comboBoxCodeNation"; comboBoxCodeNation.DropDownStyle = ComboBoxStyle.DropDownList; comboBoxCodeNation.SetBounds(130, 8, 300, 24);
			labelEnglishProvince.Name = "labelEnglishProvince"; labelEnglishProvince.Text = "English Name"; labelEnglishProvince.SetBounds(8, 46, 120, 20);
			textBoxEnglishProvince.Name = "textBoxEnglishProvince"; textBoxEnglishProvince.SetBounds(130, 42, 300, 24);
			labelChineseProvince.Name = "labelChineseProvince"; labelChineseProvince.Text = "Chinese Name"; labelChineseProvince.SetBounds(8, 80, 120, 20);
			textBoxChineseProvince.Name = "textBoxChineseProvince"; textBoxChineseProvince.SetBounds(130, 76, 300, 24);
			buttonSave.Name = "buttonSave"; buttonSave.Text = "Save"; buttonSave.SetBounds(540, 8, 90, 30);
			buttonQuit.Name = "buttonQuit"; buttonQuit.Text = "Quit"; buttonQuit.SetBounds(540, 46, 90, 30);
			panelEdit.Controls.AddRange(new Control[] { labelNation, comboBoxCodeNation, labelEnglishProvince, textBoxEnglishProvince, labelChineseProvince, textBoxChineseProvince, buttonSave, buttonQuit });
			Controls.Add(panelShow);
			Controls.Add(panelEdit);
			buttonNew.Click += new EventHandler(buttonNew_Click);
			buttonEdit.Click += new EventHandler(buttonEdit_Click);
			buttonExit.Click += new EventHandler(buttonExit_Click);
			buttonSave.Click += new EventHandler(buttonSave_Click);
			buttonQuit.Click += new EventHandler(buttonQuit_Click);
			Load += new EventHandler(EntryCodeProvince_Load);
		}

		private void EntryCodeProvince_Load(object sender, EventArgs e)
		{
			BELVANIA.Language.Set(this);
			// A non-null message means the nations could not be loaded. The form shows the message
			// and disposes itself, and Save could not pass its nation check anyway without a
			// selected nation.
			string _message = TableCodeNation._RetrieveCodeNationToComboBox(_systemConstants, comboBoxCodeNation);
			if (_message != null)
			{
				PopupMessageBox._PopUpMessageProgressStop(this.Text.ToString(), _message);
				this.Dispose(true);
				return;
			}
			_RetrieveCodeProvinceToListBox();
		}

		private void _RetrieveCodeProvinceToListBox()
		{
			panelEdit.Visible = false;
			panelShow.Enabled = true;
			_dataTable = EntryProcess._EntryCodeProvince_WinRetrieveAllToListBox(_systemConstants, this.Text.ToString(), listBoxProvince);
			// Edit reads the row at the selected index, so it is enabled only when there is at
			// least one row.
			buttonEdit.Enabled = _dataTable.Rows.Count > 0;
			if (_dataTable.Rows.Count > 0)
			{
				// Example: with 3 rows, a remembered index of 3 or -1 becomes 0, while 2 is kept.
				if (_currentListBoxIndex < 0 || _currentListBoxIndex >= _dataTable.Rows.Count) _currentListBoxIndex = 0;
				listBoxProvince.SelectedIndex = _currentListBoxIndex;
				listBoxProvince.Focus();
			}
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			_progressMode = ProgressModes.Modes.New;
			if (comboBoxCodeNation.Items.Count > 0) comboBoxCodeNation.SelectedIndex = 0;
			textBoxChineseProvince.Text = textBoxEnglishProvince.Text = "";
			panelShow.Enabled = false;
			panelEdit.Visible = true;
			// Kept so that the reload after Save selects the same position again.
			_currentListBoxIndex = listBoxProvince.SelectedIndex;
			comboBoxCodeNation.Focus();
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			_progressMode = ProgressModes.Modes.Edit;
			_currentListBoxIndex = listBoxProvince.SelectedIndex;
			DataRow _dataRow = _dataTable.Rows[_currentListBoxIndex];
			comboBoxCodeNation.SelectedValue = _dataRow["CodeNationID"].ToString();
			textBoxEnglishProvince.Text = _dataRow["ProvinceEnglishName"].ToString();
			textBoxChineseProvince.Text = _dataRow["ProvinceChineseName"].ToString();
			panelEdit.Visible = true;
			panelShow.Enabled = false;
			comboBoxCodeNation.Focus();
		}

		private void buttonExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// An empty English name or no nation keeps the panel open without saving.
			if (textBoxEnglishProvince.Text.Trim().Length == 0 || comboBoxCodeNation.SelectedValue == null)
			{
				textBoxEnglishProvince.Focus();
				return;
			}
			bool _new = _progressMode == ProgressModes.Modes.New;
			// A new province is sent with ID "0" and the new flag; an edit sends the ID of the row
			// at the remembered index.
			string _codeProvinceID = _new ? "0" : _dataTable.Rows[_currentListBoxIndex]["CodeProvinceID"].ToString();
			string _message = EntryProcess._EntryCodeProvince_SaveToCodeProvince(_systemConstants, _codeProvinceID,
				comboBoxCodeNation.SelectedValue.ToString(), textBoxEnglishProvince.Text.ToString(), textBoxChineseProvince.Text.ToString(), _new);
			if (_message == null)
			{
				_RetrieveCodeProvinceToListBox();
			}
			else
			{
				PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(), _message, "");
			}
		}

		private void buttonQuit_Click(object sender, EventArgs e)
		{
			panelEdit.Visible = false;
			panelShow.Enabled = true;
			listBoxProvince.Focus();
		}
	}
}
