/*
 * A Windows Forms screen for keeping city records: a list of cities with New, Edit and Exit
 * buttons, and an edit panel with a province drop-down and English and Chinese name boxes. On load
 * it fills the province combo box, and only if that works does it fill the city list and apply
 * captions and fonts read from message text rows for this class name. New and Edit record the mode
 * and list position, lock the list panel and show the edit panel. Save passes the fields to
 * EntryProcess and, on success, reloads the list and reselects the remembered position.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA;
using Utility.Business;
using Utility.Entity;

namespace IMS.InventoryWin
{
	public class EntryCodeCity : Form
	{		
		/// <summary>
		/// Shared constants passed in by the caller; its class name is the key the load step uses
		/// to look up this form's texts.
		/// </summary>
		private Utility.Entity.TableSystemConstants _systemConstants;
		/// <summary>
		/// Rows of field name, text, font name, size and style for this form, also searched later
		/// for the error texts shown by the Chinese-name check and by a failed save.
		/// </summary>
		private DataTable _textDataTable = new DataTable();
		/// <summary>
		/// City rows behind the list box, in the same order, so a list index doubles as a row index
		/// in Edit and Save.
		/// </summary>
		private DataTable _dataTable = new DataTable();
		/// <summary>
		/// Set by New or Edit and read by Save to choose between insert and update.
		/// </summary>
		private ProgressModes.Modes _progressMode;
		/// <summary>
		/// List position to restore after a reload; -1 means none yet, and the reload then selects
		/// the first row.
		/// </summary>
		private int _currentListBoxIndex = -1;
		#region " System Area "
		private System.Windows.Forms.Panel panelShow;
		private System.Windows.Forms.Panel panelEdit;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ListBox listBoxCity;
		private System.Windows.Forms.TextBox textBoxEnglishCity;
		private System.Windows.Forms.ComboBox comboBoxCodeProvince;
		private System.Windows.Forms.Label labelProvince;
		private System.Windows.Forms.TextBox textBoxChineseCity;
		private System.Windows.Forms.Label labelChineseCity;
		private System.Windows.Forms.Label labelEnglishCity;
		private System.ComponentModel.IContainer components;
		#endregion

		public EntryCodeCity(TableSystemConstants _systemConstants)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			BELVANIA.Language.Set(this);
			
			this._systemConstants = _systemConstants;
			// Must be set before the form loads, because the load handler passes _ClassName to
			// fetch this form's texts.
			this._systemConstants._ClassName = "EntryCodeCity";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (EntryCodeCity));
			this.panelShow = new System.Windows.Forms.Panel();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.listBoxCity = new System.Windows.Forms.ListBox();
			this.panelEdit = new System.Windows.Forms.Panel();
			this.textBoxEnglishCity = new System.Windows.Forms.TextBox();
			this.comboBoxCodeProvince = new System.Windows.Forms.ComboBox();
			this.labelProvince = new System.Windows.Forms.Label();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.textBoxChineseCity = new System.Windows.Forms.TextBox();
			this.labelChineseCity = new System.Windows.Forms.Label();
			this.labelEnglishCity = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.panelShow.SuspendLayout();
			this.panelEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// panelShow
			// 
			this.panelShow.Controls.AddRange(new System.Windows.Forms.Control[] {
					    this.buttonExit,
					    this.buttonEdit,
					    this.buttonNew,
					    this.listBoxCity});
			this.panelShow.Location = new System.Drawing.Point(0, 0);
			this.panelShow.Name = "panelShow";
			this.panelShow.Size = new System.Drawing.Size(700, 414);
			this.panelShow.TabIndex = 0;
			// 
			// buttonExit
			// 
			this.buttonExit.Font = new System.Drawing.Font("Courier New", (float) 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.buttonExit.Location = new System.Drawing.Point(640, 388);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(50, 24);
			this.buttonExit.TabIndex = 3;
			this.buttonExit.Text = "&Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Font = new System.Drawing.Font("Courier New", (float) 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.buttonEdit.Location = new System.Drawing.Point(590, 388);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(50, 24);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "E&dit";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Font = new System.Drawing.Font("Courier New", (float) 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.buttonNew.Location = new System.Drawing.Point(540, 388);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(50, 24);
			this.buttonNew.TabIndex = 1;
			this.buttonNew.Text = "&New";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// listBoxCity
			// 
			this.listBoxCity.Font = new System.Drawing.Font("Courier New", (float) 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.listBoxCity.ItemHeight = 15;
			this.listBoxCity.Location = new System.Drawing.Point(0, 2);
			this.listBoxCity.Name = "listBoxCity";
			this.listBoxCity.Size = new System.Drawing.Size(700, 379);
			this.listBoxCity.TabIndex = 0;
			// 
			// panelEdit
			// 
			this.panelEdit.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.textBoxEnglishCity,
						this.comboBoxCodeProvince,
						this.labelProvince,
						this.buttonQuit,
						this.buttonSave,
						this.textBoxChineseCity,
						this.labelChineseCity,
						this.labelEnglishCity});
			this.panelEdit.Font = new System.Drawing.Font("夹发砰", (float) 9.75, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (136)));
			this.panelEdit.Location = new System.Drawing.Point(0, 328);
			this.panelEdit.Name = "panelEdit";
			this.panelEdit.Size = new System.Drawing.Size(696, 88);
			this.panelEdit.TabIndex = 1;
			// 
			// textBoxEnglishCity
			// 
			this.textBoxEnglishCity.Font = new System.Drawing.Font("Courier New", (float) 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.textBoxEnglishCity.Location = new System.Drawing.Point(240, 32);
			this.textBoxEnglishCity.MaxLength = 40;
			this.textBoxEnglishCity.Name = "textBoxEnglishCity";
			this.textBoxEnglishCity.Size = new System.Drawing.Size(320, 21);
			this.textBoxEnglishCity.TabIndex = 7;
			this.textBoxEnglishCity.Enter += new System.EventHandler(this.textBoxEnglishCity_Enter);
			// 
			// comboBoxCodeProvince
			// 
			this.comboBoxCodeProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeProvince.Font = new System.Drawing.Font("Courier New", (float) 9.75, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.comboBoxCodeProvince.Location = new System.Drawing.Point(240, 4);
			this.comboBoxCodeProvince.Name = "comboBoxCodeProvince";
			this.comboBoxCodeProvince.Size = new System.Drawing.Size(320, 24);
			this.comboBoxCodeProvince.TabIndex = 6;
			this.comboBoxCodeProvince.Enter += new System.EventHandler(this.comboBoxCodeProvince_Enter);
			// 
			// labelProvince
			// 
			this.labelProvince.Font = new System.Drawing.Font("穝灿\uE80B砰", (float) 9.75, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (136)));
			this.labelProvince.Location = new System.Drawing.Point(24, 12);
			this.labelProvince.Name = "labelProvince";
			this.labelProvince.Size = new System.Drawing.Size(200, 16);
			this.labelProvince.TabIndex = 0;
			this.labelProvince.Text = "";
			this.labelProvince.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonQuit
			// 
			this.buttonQuit.Font = new System.Drawing.Font("Courier New", (float) 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.buttonQuit.Location = new System.Drawing.Point(640, 60);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(50, 24);
			this.buttonQuit.TabIndex = 13;
			this.buttonQuit.Text = "&Quit";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Font = new System.Drawing.Font("Courier New", (float) 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.buttonSave.Location = new System.Drawing.Point(590, 60);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(50, 24);
			this.buttonSave.TabIndex = 12;
			this.buttonSave.Text = "&Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// textBoxChineseCity
			// 
			this.textBoxChineseCity.Font = new System.Drawing.Font("夹发砰", (float) 9.75, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.textBoxChineseCity.Location = new System.Drawing.Point(240, 56);
			this.textBoxChineseCity.MaxLength = 20;
			this.textBoxChineseCity.Name = "textBoxChineseCity";
			this.textBoxChineseCity.Size = new System.Drawing.Size(320, 23);
			this.textBoxChineseCity.TabIndex = 8;
			this.textBoxChineseCity.Enter += new System.EventHandler(this.textBoxChineseCity_Enter);
			// 
			// labelChineseCity
			// 
			this.labelChineseCity.Font = new System.Drawing.Font("穝灿\uE80B砰", (float) 9.75, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (136)));
			this.labelChineseCity.Location = new System.Drawing.Point(8, 64);
			this.labelChineseCity.Name = "labelChineseCity";
			this.labelChineseCity.Size = new System.Drawing.Size(216, 16);
			this.labelChineseCity.TabIndex = 2;
			this.labelChineseCity.Text = "";
			this.labelChineseCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelEnglishCity
			// 
			this.labelEnglishCity.Font = new System.Drawing.Font("穝灿\uE80B砰", (float) 9.75, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (136)));
			this.labelEnglishCity.Location = new System.Drawing.Point(8, 40);
			this.labelEnglishCity.Name = "labelEnglishCity";
			this.labelEnglishCity.Size = new System.Drawing.Size(216, 16);
			this.labelEnglishCity.TabIndex = 1;
			this.labelEnglishCity.Text = "";
			this.labelEnglishCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// EntryCodeCity
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(690, 414);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.panelEdit,
					this.panelShow});
			this.Font = new System.Drawing.Font("夹发砰", (float) 11.25, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "EntryCodeCity";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "\uE06Dカ\uE6BD嘿祅魁";
			this.Load += new System.EventHandler(this.EntryCodeContinent_Load);
			this.panelShow.ResumeLayout(false);
			this.panelEdit.ResumeLayout(false);
			this.panelEdit.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Provinces must load first; if that returns a message, it is shown and the form disposes
		/// itself without loading cities or texts.
		/// </summary>
		private void EntryCodeContinent_Load(object sender, System.EventArgs e)
		{		
			string _message = TableCodeProvince._RetrieveCodeProvinceToComboBox(_systemConstants, comboBoxCodeProvince);

			if(_message==null) 
			{
				_RetrieveCodeCityToListBox();
				// Texts are fetched by class name and the form's current title, so the title must
				// still be the designer value at this point.
				_textDataTable = TableFormMessageText._RetrieveFormMessageTextByClass(_systemConstants, _systemConstants._ClassName, this.Text.ToString());
				FontStyle fontStyle;
				float fontSize;
				foreach(DataRow _dataRow in _textDataTable.Rows)
				{
					// Font style is parsed from the lowercased text, and the size goes through
					// Convert.ToSingle, so a non-numeric size throws here.
					fontStyle = TableFormMessageText._GetFontStyle(_dataRow["FontStyle"].ToString().ToLower());
					fontSize = Convert.ToSingle(_dataRow["FontSize"].ToString());
					// Field names are compared lowercased; rows naming no control, such as the
					// error texts, match no case and are only kept for later lookup.
					switch(_dataRow["FieldName"].ToString().ToLower())
					{
						case "labelprovince":
							labelProvince.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
							labelProvince.Text = _dataRow["Text"].ToString();
							break;
						case "labelchinesecity":
							labelChineseCity.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
							labelChineseCity.Text = _dataRow["Text"].ToString();
							break;
						case "labelenglishcity":
							labelEnglishCity.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));							
							labelEnglishCity.Text = _dataRow["Text"].ToString();
							break;
						case "buttonnew":
							buttonNew.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));							
							buttonNew.Text = _dataRow["Text"].ToString();
							break;
						case "buttonedit":
							buttonEdit.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));							
							buttonEdit.Text = _dataRow["Text"].ToString();
							break;
						case "buttonexit":
							buttonExit.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));							
							buttonExit.Text = _dataRow["Text"].ToString();
							break;
                        case "buttonsave":
                            buttonSave.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
                            buttonSave.Text = _dataRow["Text"].ToString();
                            break;
                        case "buttonquit":
                            buttonQuit.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
                            buttonQuit.Text = _dataRow["Text"].ToString();
                            break;
						// The "text" row sets the form's own title and font.
						case "text":
							this.Text = _dataRow["Text"].ToString();
							this.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(), fontSize, fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));							
							break;
					}
				}
			}
			else 
			{
				PopupMessageBox._PopUpMessageProgressStop(this.Text.ToString(), _message);
				this.Dispose(true);
			}
            BELVANIA.Language.Set(this);
		}

		/// <summary>
		/// Reloads the cities, hides the edit panel and unlocks the list; Edit is disabled when
		/// there are no rows, so buttonEdit_Click never indexes an empty table.
		/// </summary>
		private void _RetrieveCodeCityToListBox()
		{
			panelEdit.Visible = false;
			panelShow.Enabled = true;
			_dataTable = EntryProcess._EntryCodeCity_WinRetrieveAllToListBox(_systemConstants, this.Text.ToString(), listBoxCity);
			if(_dataTable.Rows.Count > 0) 
			{
				buttonEdit.Enabled = true;
				// For example, after editing the fourth city the index is 3 and the reload
				// reselects it; with -1 the first row is selected and remembered as 0.
				if(_currentListBoxIndex >= 0) 
				{
					listBoxCity.SelectedIndex = _currentListBoxIndex;
				}
				else 
				{
					listBoxCity.SelectedIndex = _currentListBoxIndex = 0;
				}
				listBoxCity.Focus();
			}
			else 
			{
				buttonEdit.Enabled = false;
			}
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			_progressMode = ProgressModes.Modes.New;
			// A new record starts on the first province, when any exist.
			if(comboBoxCodeProvince.Items.Count>0) comboBoxCodeProvince.SelectedIndex = 0;
			textBoxChineseCity.Text = textBoxEnglishCity.Text = "";
			panelShow.Enabled = false;
			panelEdit.Visible = true;
			// Remembered so the reload after a save returns to the same list position.
			_currentListBoxIndex = listBoxCity.SelectedIndex;
			comboBoxCodeProvince.Focus();
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			_progressMode = ProgressModes.Modes.Edit;
			_currentListBoxIndex = listBoxCity.SelectedIndex;
			// The loop selects each combo item in turn until its value equals this province ID; if
			// none matches, the last item stays selected.
			int codeProvinceID = Convert.ToInt16(_dataTable.Rows[_currentListBoxIndex]["CodeProvinceID"].ToString());
			for(int i=0; i<comboBoxCodeProvince.Items.Count; i++) 
			{
				comboBoxCodeProvince.SelectedIndex = i;
				if(codeProvinceID == Convert.ToInt16(comboBoxCodeProvince.SelectedValue.ToString()))
				{
					break;
				}
			}
			textBoxEnglishCity.Text = _dataTable.Rows[_currentListBoxIndex]["CityEnglishName"].ToString();
			textBoxChineseCity.Text = _dataTable.Rows[_currentListBoxIndex]["CityChineseName"].ToString();
			panelEdit.Visible = true;
			panelShow.Enabled = false;
			comboBoxCodeProvince.Focus();
		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void comboBoxCodeContinent_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("comboBoxCodeContinent");		
		}

		private void textBoxEnglishNation_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("textBoxEnglishNation");		
		}

		private void comboBoxCodeProvince_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("comboBoxCodeProvince");		
		}

		private void textBoxEnglishCity_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("textBoxEnglishCity");		
		}

		/// <summary>
		/// Entering the Chinese name is refused while the English name is empty: the
		/// "englishnamenotnull" text is shown beside the English label and focus goes back to it.
		/// </summary>
		private void textBoxChineseCity_Enter(object sender, System.EventArgs e)
		{
			if(textBoxEnglishCity.Text.ToString().Length==0)
			{
				foreach (DataRow _dataRow in _textDataTable.Rows)
				{
					if (_dataRow["FieldName"].ToString().Trim().ToLower() == "englishnamenotnull")
					{
						this.errorProvider.SetError(this.labelEnglishCity, _dataRow["Text"].ToString());
						break;
					}
				}
				this.textBoxEnglishCity.Focus();
			} 
			else 
			{
				// An empty string clears the error mark set above.
				this.errorProvider.SetError(this.labelEnglishCity, "");
				this._SetFieldEnableDisable("textBoxChineseCity");
			}				
		}

		/// <summary>
		/// Each field entered enables the next one and disables those after it, so re-entering the
		/// province disables the Chinese name and Save again; Save is reached only by passing
		/// through the fields in order.
		/// </summary>
		private void _SetFieldEnableDisable(string _fieldName)
		{		
			switch(_fieldName)
			{
				case "comboBoxCodeProvince":
					this.textBoxEnglishCity.Enabled = true;
					this.textBoxChineseCity.Enabled = this.buttonSave.Enabled = false;
					break;
				case "textBoxEnglishCity":
					this.textBoxChineseCity.Enabled = true;
					this.buttonSave.Enabled = false;
					break;
				case "textBoxChineseCity":
					this.buttonSave.Enabled = true;
					break;
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			bool _new = false;
			// "0" is the ID sent for a new record, and the _new flag tells EntryProcess to insert.
			string _codeCityID = "0";
			if(_progressMode==ProgressModes.Modes.New)
			{
				_new = true;
			} 
			else 
			{
				_codeCityID = _dataTable.Rows[_currentListBoxIndex]["CodeCityID"].ToString();
			}
			string _codeContinentID = comboBoxCodeProvince.SelectedValue.ToString();
			string _message = EntryProcess._EntryCodeCity_SaveToCodeCity(_systemConstants, _codeCityID, _codeContinentID,
				textBoxEnglishCity.Text.ToString(), textBoxChineseCity.Text.ToString(), _new);
			// A null message means the save worked.
			if(_message==null) 
			{
				this._RetrieveCodeCityToListBox();
			} 
			else
			{
				string _messageBoxText = "";
				foreach(DataRow _dataRow in _textDataTable.Rows)
				{
					// This name is matched after trimming but with case kept, unlike the
					// lowercased matches elsewhere.
					if(_dataRow["FieldName"].ToString().Trim()=="SQLInputError") {
						_messageBoxText = _dataRow["Text"].ToString();
						break;
					}
				}
				PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(), _message, _messageBoxText);
			}
		}

		/// <summary>
		/// Quit discards the edits without saving, clears the error mark and returns to the list
		/// without reloading it.
		/// </summary>
		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			this.errorProvider.SetError(this.labelEnglishCity, "");
			panelEdit.Visible = false;
			panelShow.Enabled = true;
			listBoxCity.Focus();
		}
	}
}
