/*
 * Lets the user enter a new city or edit an existing one, with a province and an English and a
 * Chinese name. On load, the province combo box is filled through the business layer. If a row was
 * passed in, its values are then copied into the controls in edit mode; if the fill fails, an
 * error message is shown and the form disposes itself. Entering each field in turn enables the
 * next one, and the Chinese-name box will not accept focus until an English name is present. Save
 * sends the values to the business layer and sets DialogResult to OK on success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IMS.InventoryWin
{
	/// <summary>
	/// Entry form for a city code.
	/// </summary>
	public class FrmCity : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplied by the caller; both constructors set its _ClassName to "FrmCity".
		/// </summary>
		private Utility.Entity.TableSystemConstants _systemConstants;
		/// <summary>
		/// Searched for a row whose FieldName is "englishnamenotnull" to find the error text shown
		/// when the English name is empty.
		/// </summary>
		private DataTable _textDataTable = new DataTable();
		/// <summary>
		/// The record being edited; it stays null for the one-argument constructor, so Load leaves
		/// the fields blank.
		/// </summary>
		private DataRow _dataRow = null;
		/// <summary>
		/// Chooses between insert and update in buttonSave_Click; any value other than New makes
		/// Save read CodeCityID from _dataRow.
		/// </summary>
		private Utility.Entity.ProgressModes.Modes _progressMode;

		private System.Windows.Forms.Panel panelEdit;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.TextBox textBoxEnglishCity;
		private System.Windows.Forms.ComboBox comboBoxCodeProvince;
		private System.Windows.Forms.Label labelProvince;
		private System.Windows.Forms.TextBox textBoxChineseCity;
		private System.Windows.Forms.Label labelChineseCity;
		private System.Windows.Forms.Label labelEnglishCity;
        private System.ComponentModel.IContainer components;

		//=========================================================================
		public FrmCity(Utility.Entity.TableSystemConstants _systemConstants)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            BELVANIA.Language.Set(this);
			this._systemConstants = _systemConstants;
			this._systemConstants._ClassName = "FrmCity";
		}

		//=========================================================================
		public FrmCity(Utility.Entity.TableSystemConstants _systemConstants, DataRow dtRow)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            BELVANIA.Language.Set(this);

			this._systemConstants = _systemConstants;
			// The row must contain the CodeProvinceID, CityEnglishName, CityChineseName and
			// CodeCityID columns, which the edit and save handlers read.
			this._dataRow = dtRow;
			this._systemConstants._ClassName = "FrmCity";
		}

		//=========================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
				
		//=========================================================================
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryCodeCity));
			this.panelEdit = new System.Windows.Forms.Panel();
			this.textBoxEnglishCity = new System.Windows.Forms.TextBox();
			this.comboBoxCodeProvince = new System.Windows.Forms.ComboBox();
			this.labelProvince = new System.Windows.Forms.Label();
			this.buttonSave = new System.Windows.Forms.Button();
			this.textBoxChineseCity = new System.Windows.Forms.TextBox();
			this.labelChineseCity = new System.Windows.Forms.Label();
			this.labelEnglishCity = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.panelEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEdit
			// 
			this.panelEdit.Controls.Add(this.textBoxEnglishCity);
			this.panelEdit.Controls.Add(this.comboBoxCodeProvince);
			this.panelEdit.Controls.Add(this.labelProvince);
			this.panelEdit.Controls.Add(this.buttonSave);
			this.panelEdit.Controls.Add(this.textBoxChineseCity);
			this.panelEdit.Controls.Add(this.labelChineseCity);
			this.panelEdit.Controls.Add(this.labelEnglishCity);
			this.panelEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.panelEdit.Location = new System.Drawing.Point(1, 1);
			this.panelEdit.Name = "panelEdit";
			this.panelEdit.Size = new System.Drawing.Size(522, 231);
			this.panelEdit.TabIndex = 1;
			// 
			// textBoxEnglishCity
			// 
			this.textBoxEnglishCity.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxEnglishCity.Location = new System.Drawing.Point(210, 73);
			this.textBoxEnglishCity.MaxLength = 40;
			this.textBoxEnglishCity.Name = "textBoxEnglishCity";
			this.textBoxEnglishCity.Size = new System.Drawing.Size(280, 21);
			this.textBoxEnglishCity.TabIndex = 7;
			this.textBoxEnglishCity.Enter += new System.EventHandler(textBoxEnglishCity_Enter);
			// 
			// comboBoxCodeProvince
			// 
			this.comboBoxCodeProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCodeProvince.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxCodeProvince.Location = new System.Drawing.Point(210, 28);
			this.comboBoxCodeProvince.Name = "comboBoxCodeProvince";
			this.comboBoxCodeProvince.Size = new System.Drawing.Size(280, 24);
			this.comboBoxCodeProvince.TabIndex = 6;
			this.comboBoxCodeProvince.Enter += new System.EventHandler(comboBoxCodeProvince_Enter);
			// 
			// labelProvince
			// 
			this.labelProvince.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.labelProvince.Location = new System.Drawing.Point(21, 35);
			this.labelProvince.Name = "labelProvince";
			this.labelProvince.Size = new System.Drawing.Size(175, 15);
			this.labelProvince.TabIndex = 0;
			this.labelProvince.Text = "ÃÅª·òº¾";
			this.labelProvince.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonSave
			// 
			this.buttonSave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonSave.Location = new System.Drawing.Point(252, 171);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(44, 22);
			this.buttonSave.TabIndex = 12;
			this.buttonSave.Text = "&Save";
			this.buttonSave.Click += new System.EventHandler(buttonSave_Click);
			// 
			// textBoxChineseCity
			// 
			this.textBoxChineseCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxChineseCity.Location = new System.Drawing.Point(210, 118);
			this.textBoxChineseCity.MaxLength = 20;
			this.textBoxChineseCity.Name = "textBoxChineseCity";
			this.textBoxChineseCity.Size = new System.Drawing.Size(280, 22);
			this.textBoxChineseCity.TabIndex = 8;
			this.textBoxChineseCity.Enter += new System.EventHandler(textBoxChineseCity_Enter);
			// 
			// labelChineseCity
			// 
			this.labelChineseCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.labelChineseCity.Location = new System.Drawing.Point(7, 120);
			this.labelChineseCity.Name = "labelChineseCity";
			this.labelChineseCity.Size = new System.Drawing.Size(189, 16);
			this.labelChineseCity.TabIndex = 2;
			this.labelChineseCity.Text = "ÎÄÃû :";
			this.labelChineseCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelEnglishCity
			// 
			this.labelEnglishCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.labelEnglishCity.Location = new System.Drawing.Point(7, 76);
			this.labelEnglishCity.Name = "labelEnglishCity";
			this.labelEnglishCity.Size = new System.Drawing.Size(189, 15);
			this.labelEnglishCity.TabIndex = 1;
			this.labelEnglishCity.Text = "ÓÎûÃû :";
			this.labelEnglishCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// EntryCodeCity
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
			this.ClientSize = new System.Drawing.Size(524, 232);
			this.Controls.Add(this.panelEdit);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "EntryCodeCity";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "\uE06Dカ\uE6BD嘿祅魁";
			this.Load += new System.EventHandler(EntryCodeContinent_Load);
			this.panelEdit.ResumeLayout(false);
			this.panelEdit.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//=========================================================================
		private void EntryCodeContinent_Load(object sender, System.EventArgs e)
		{
			// A null return means the combo box was filled; any other string is the error text.
			System.String _errorMessage = Utility.Business.TableCodeProvince._RetrieveCodeProvinceToComboBox(_systemConstants, comboBoxCodeProvince);
			if (_errorMessage == null)
			{
				// Edit mode is entered only after the combo box has items, so the stored province
				// ID has something to match.
				if (_dataRow != null) buttonEdit_Click(sender, e);
			}
			else
			{
				Utility.Business.PopupMessageBox._PopUpMessageProgressStop(this.Text.ToString(), _errorMessage);
				this.Dispose(true);
			}
            BELVANIA.Language.Set(this);
		}

		//=========================================================================
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			_progressMode = Utility.Entity.ProgressModes.Modes.New;
			if(comboBoxCodeProvince.Items.Count > 0) comboBoxCodeProvince.SelectedIndex = 0;
			this.textBoxChineseCity.Text = this.textBoxEnglishCity.Text = "";
			this.comboBoxCodeProvince.Focus();
		}

		//=========================================================================
		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			_progressMode = Utility.Entity.ProgressModes.Modes.Edit;
			// Convert.ToInt16 throws for IDs above 32767 or below -32768.
			int _codeProvinceID = Convert.ToInt16(_dataRow["CodeProvinceID"].ToString());
			// Each step selects index n and compares its value, stopping at the first match; with
			// no match, the last item stays selected. For items with values 3, 5, 9 and ID 5,
			// index 0 fails and index 1 matches.
			for(int n = 0; n < this.comboBoxCodeProvince.Items.Count; n++) 
			{
				this.comboBoxCodeProvince.SelectedIndex = n;
				if(_codeProvinceID == Convert.ToInt16(comboBoxCodeProvince.SelectedValue.ToString()))
					break;
			}
			this.textBoxEnglishCity.Text = _dataRow["CityEnglishName"].ToString();
			this.textBoxChineseCity.Text = _dataRow["CityChineseName"].ToString();
			this.comboBoxCodeProvince.Focus();
		}

        //=========================================================================
        private void buttonExit_Click(object sender, System.EventArgs e)
		{
			this.Dispose(true);
		}

		//=========================================================================
		private void comboBoxCodeContinent_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("comboBoxCodeContinent");
		}

		//=========================================================================
		private void textBoxEnglishNation_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("textBoxEnglishNation");
		}

		//=========================================================================
		private void comboBoxCodeProvince_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("comboBoxCodeProvince");
		}

		//=========================================================================
		private void textBoxEnglishCity_Enter(object sender, System.EventArgs e)
		{
			this._SetFieldEnableDisable("textBoxEnglishCity");
		}

		//=========================================================================
		private void textBoxChineseCity_Enter(object sender, System.EventArgs e)
		{
			// An English name is required before the Chinese name; if it is empty, the error is
			// shown next to its label and focus goes back to the English box.
			if(this.textBoxEnglishCity.Text.ToString().Length == 0) 
			{				
				foreach(DataRow _textRow in _textDataTable.Rows)
					if(_textRow["FieldName"].ToString().Trim().ToLower() == "englishnamenotnull") 
					{
						errorProvider.SetError(labelEnglishCity, _textRow["Text"].ToString());
						break;
					}
				this.textBoxEnglishCity.Focus();
			}
			else 
			{
				// An empty string clears the error icon on the label.
				errorProvider.SetError(labelEnglishCity, "");
				this._SetFieldEnableDisable("textBoxChineseCity");
			}
		}

		//=========================================================================
		private void _SetFieldEnableDisable(System.String _fieldName)
		{
			// Each case enables the next control and disables the later ones, giving the order
			// province, English name, Chinese name, Save. A name with no case leaves every control
			// unchanged.
			switch(_fieldName)
			{
				case "comboBoxCodeProvince":		this.textBoxEnglishCity.Enabled = true;
													this.textBoxChineseCity.Enabled = this.buttonSave.Enabled = false;
													break;
				case "textBoxEnglishCity":			this.textBoxChineseCity.Enabled = true;
													this.buttonSave.Enabled = false;
													break;
				case "textBoxChineseCity":			this.buttonSave.Enabled = true;
													break;
			}
		}

		//=========================================================================
		private void buttonSave_Click(object sender, System.EventArgs e)
		{	
			System.Boolean _isNew = false;
			// New records pass "0" as the ID, and _isNew tells the business call to insert.
			System.String _codeCityID = "0";
			if(_progressMode == Utility.Entity.ProgressModes.Modes.New)
			{
				_isNew = true;
			}
			else
			{
				_codeCityID = _dataRow["CodeCityID"].ToString();
			}
			// Needs a selected province, because SelectedValue is read here as the province ID.
			System.String _codeProvinceID = comboBoxCodeProvince.SelectedValue.ToString();
			System.String _errorMessage = Utility.Business.EntryProcess._EntryCodeCity_SaveToCodeCity(_systemConstants, _codeCityID, _codeProvinceID, this.textBoxEnglishCity.Text.ToString(), this.textBoxChineseCity.Text.ToString(), _isNew);
			if(_errorMessage == null)
			{
				// For a modally shown form, setting DialogResult closes it and reports success to
				// the caller.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				// On failure the form stays open so the user can correct the input and save again.
				Utility.Business.PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(), _errorMessage, "");
			}
		}
	}
}
