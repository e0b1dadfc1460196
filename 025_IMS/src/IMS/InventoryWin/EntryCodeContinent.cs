/*
 * Maintains a list of continents, each with an English and a Chinese name, in a fixed-size form.
 * On Load it restyles and relabels its controls from message-text rows fetched for this class,
 * then fills the list box and a parallel DataTable through EntryProcess. New and Edit disable the
 * list panel and show the edit panel over its bottom edge. Save writes through EntryProcess and
 * reloads the list on success, while Quit just returns to the list. The list position links list
 * box items to _dataTable rows, and _currentListBoxIndex carries it across reloads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Utility.Entity;


using Utility.Business;

namespace IMS.InventoryWin
{
	/// <summary>
	/// Summary description for EntryCodeContinent.
	/// </summary>
	public class EntryCodeContinent : System.Windows.Forms.Form 
	{
		private TableSystemConstants _systemConstants;
		private System.Windows.Forms.Panel panelShow;
		private System.Windows.Forms.ListBox listBoxContinent;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonNew;
		private System.Data.DataTable _dataTable = new System.Data.DataTable();
		private System.Data.DataTable _textDataTable;
		/// <summary>
		/// -1 means no position is remembered yet; the first load that finds rows replaces it with
		/// 0.
		/// </summary>
		private int _currentListBoxIndex = -1;
		private System.Windows.Forms.Panel panelEdit;
		private System.Windows.Forms.Label labelChineseContinent;
		private System.Windows.Forms.Label labelEnglishContinent;
		private System.Windows.Forms.TextBox textBoxChineseContinent;
		private System.Windows.Forms.TextBox textBoxEnglishContinent;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.Button buttonSave;

		/// <summary>
		/// Set by New or Edit and read by Save to choose between inserting and updating.
		/// </summary>
		private ProgressModes.Modes _progressMode;
		private System.ComponentModel.Container components = null;

		public EntryCodeContinent(TableSystemConstants _systemConstants)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			BELVANIA.Language.Set(this);

			this._systemConstants = _systemConstants;
			// Writes the class name into the constants object passed in, so the caller's instance
			// is changed too.
			this._systemConstants._ClassName = "EntryCodeContinent";
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryCodeContinent));
			this.panelShow = new System.Windows.Forms.Panel();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.listBoxContinent = new System.Windows.Forms.ListBox();
			this.panelEdit = new System.Windows.Forms.Panel();
			this.buttonQuit = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.textBoxChineseContinent = new System.Windows.Forms.TextBox();
			this.textBoxEnglishContinent = new System.Windows.Forms.TextBox();
			this.labelChineseContinent = new System.Windows.Forms.Label();
			this.labelEnglishContinent = new System.Windows.Forms.Label();
			this.panelShow.SuspendLayout();
			this.panelEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelShow
			// 
			this.panelShow.Controls.Add(this.buttonExit);
			this.panelShow.Controls.Add(this.buttonEdit);
			this.panelShow.Controls.Add(this.buttonNew);
			this.panelShow.Controls.Add(this.listBoxContinent);
			this.panelShow.Location = new System.Drawing.Point(0, -1);
			this.panelShow.Name = "panelShow";
			this.panelShow.Size = new System.Drawing.Size(700, 414);
			this.panelShow.TabIndex = 0;
			// 
			// buttonExit
			// 
			this.buttonExit.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonExit.Location = new System.Drawing.Point(640, 388);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(50, 24);
			this.buttonExit.TabIndex = 3;
			this.buttonExit.Text = "&Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEdit.Location = new System.Drawing.Point(590, 388);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(50, 24);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "E&dit";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonNew.Location = new System.Drawing.Point(540, 388);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(50, 24);
			this.buttonNew.TabIndex = 1;
			this.buttonNew.Text = "&New";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// listBoxContinent
			// 
			this.listBoxContinent.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBoxContinent.ItemHeight = 15;
			this.listBoxContinent.Location = new System.Drawing.Point(0, 2);
			this.listBoxContinent.Name = "listBoxContinent";
			this.listBoxContinent.Size = new System.Drawing.Size(700, 379);
			this.listBoxContinent.TabIndex = 0;
			// 
			// panelEdit
			// 
			this.panelEdit.Controls.Add(this.buttonQuit);
			this.panelEdit.Controls.Add(this.buttonSave);
			this.panelEdit.Controls.Add(this.textBoxChineseContinent);
			this.panelEdit.Controls.Add(this.textBoxEnglishContinent);
			this.panelEdit.Controls.Add(this.labelChineseContinent);
			this.panelEdit.Controls.Add(this.labelEnglishContinent);
			this.panelEdit.Font = new System.Drawing.Font("夹发砰", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.panelEdit.Location = new System.Drawing.Point(-3, 357);
			this.panelEdit.Name = "panelEdit";
			this.panelEdit.Size = new System.Drawing.Size(696, 56);
			this.panelEdit.TabIndex = 1;
			// 
			// buttonQuit
			// 
			this.buttonQuit.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonQuit.Location = new System.Drawing.Point(640, 27);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(50, 24);
			this.buttonQuit.TabIndex = 5;
			this.buttonQuit.Text = "&Quit";
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonSave.Location = new System.Drawing.Point(590, 27);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(50, 24);
			this.buttonSave.TabIndex = 4;
			this.buttonSave.Text = "&Save";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// textBoxChineseContinent
			// 
			this.textBoxChineseContinent.Font = new System.Drawing.Font("夹发砰", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxChineseContinent.Location = new System.Drawing.Point(200, 28);
			this.textBoxChineseContinent.MaxLength = 20;
			this.textBoxChineseContinent.Name = "textBoxChineseContinent";
			this.textBoxChineseContinent.Size = new System.Drawing.Size(344, 23);
			this.textBoxChineseContinent.TabIndex = 3;
			// 
			// textBoxEnglishContinent
			// 
			this.textBoxEnglishContinent.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxEnglishContinent.Location = new System.Drawing.Point(200, 2);
			this.textBoxEnglishContinent.MaxLength = 50;
			this.textBoxEnglishContinent.Name = "textBoxEnglishContinent";
			this.textBoxEnglishContinent.Size = new System.Drawing.Size(344, 22);
			this.textBoxEnglishContinent.TabIndex = 2;
			// 
			// labelChineseContinent
			// 
			this.labelChineseContinent.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelChineseContinent.Location = new System.Drawing.Point(8, 35);
			this.labelChineseContinent.Name = "labelChineseContinent";
			this.labelChineseContinent.Size = new System.Drawing.Size(184, 16);
			this.labelChineseContinent.TabIndex = 1;
			this.labelChineseContinent.Text = "Continent　Chinese　＊";
			this.labelChineseContinent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelEnglishContinent
			// 
			this.labelEnglishContinent.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelEnglishContinent.Location = new System.Drawing.Point(8, 8);
			this.labelEnglishContinent.Name = "labelEnglishContinent";
			this.labelEnglishContinent.Size = new System.Drawing.Size(184, 14);
			this.labelEnglishContinent.TabIndex = 0;
			this.labelEnglishContinent.Text = "Continent　English　＊";
			this.labelEnglishContinent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// EntryCodeContinent
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
			this.ClientSize = new System.Drawing.Size(690, 414);
			this.Controls.Add(this.panelEdit);
			this.Controls.Add(this.panelShow);
			this.Font = new System.Drawing.Font("夹发砰", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "EntryCodeContinent";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Entry Continent";
			this.Load += new System.EventHandler(this.EntryCodeContinent_Load);
			this.panelShow.ResumeLayout(false);
			this.panelEdit.ResumeLayout(false);
			this.panelEdit.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void EntryCodeContinent_Load(object sender, System.EventArgs e)
		{
			// The rows returned here are kept, since buttonSave_Click later looks up its error
			// caption in them.
			_textDataTable = TableFormMessageText._RetrieveFormMessageTextByClass(
				_systemConstants, "EntryCodeContinent", this.Text.ToString());

			System.Drawing.FontStyle _fontStyle;
			float _fontSize;

			foreach (System.Data.DataRow _dataRow in _textDataTable.Rows)
			{
				_fontStyle = TableFormMessageText._GetFontStyle(_dataRow["FontStyle"].ToString().ToLower());
				// Every row must carry a FontSize that converts to a float, even rows whose
				// FieldName matches no case; otherwise Convert.ToSingle throws and Load stops.
				_fontSize = System.Convert.ToSingle(_dataRow["FontSize"].ToString());
				// FieldName is lower-cased before matching, so stored names may use any case;
				// unmatched names are ignored, and the "text" row sets the form's own caption and
				// font.
				switch (_dataRow["FieldName"].ToString().ToLower())
				{
					case "labelchinesecontinent":
						this.labelChineseContinent.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						this.labelChineseContinent.Text = _dataRow["Text"].ToString();
						break;
					case "labelenglishcontinent":
						this.labelEnglishContinent.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						this.labelEnglishContinent.Text = _dataRow["Text"].ToString();
						break;
					case "buttonnew":
						this.buttonNew.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						this.buttonNew.Text = _dataRow["Text"].ToString();
						break;
					case "buttonedit":
						this.buttonEdit.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						this.buttonEdit.Text = _dataRow["Text"].ToString();
						break;
					case "buttonexit":
						this.buttonExit.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						this.buttonExit.Text = _dataRow["Text"].ToString();
						break;
					case "buttonsave":
						this.buttonSave.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						this.buttonSave.Text = _dataRow["Text"].ToString();
						break;
					case "buttonquit":
						this.buttonQuit.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						this.buttonQuit.Text = _dataRow["Text"].ToString();
						break;
					case "text":
						this.Text = _dataRow["Text"].ToString();
						this.Font = new System.Drawing.Font(_dataRow["FontName"].ToString(),
							_fontSize, _fontStyle, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
						break;
				}
			}
			// Runs after the rows are applied, so anything it sets takes effect over them.
			BELVANIA.Language.Set(this);

			_RetrieveCodeContientToListBox();
		}

		private void _RetrieveCodeContientToListBox()
		{
			this.panelEdit.Visible = false;
			this.panelShow.Enabled = true;

			_dataTable = EntryProcess._EntryCodeContinent_WinRetrieveAllToListBox(
				_systemConstants, this.Text.ToString(), listBoxContinent);

			// Edit is only enabled when rows exist because buttonEdit_Click reads _dataTable at
			// the selected position.
			if (_dataTable.Rows.Count > 0)
			{
				buttonEdit.Enabled = true;
				// After a reload the remembered position is reselected, e.g. position 3 stays
				// selected after saving an edit to the fourth item; after an add this is the
				// previously selected position, not necessarily where the new row lands.
				if (_currentListBoxIndex >= 0)
				{
					listBoxContinent.SelectedIndex = _currentListBoxIndex;
				}
				else
				{
					listBoxContinent.SelectedIndex = _currentListBoxIndex = 0;
				}
				listBoxContinent.Focus();
			}
			else
			{
				buttonEdit.Enabled = false;
			}
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			_progressMode = ProgressModes.Modes.AddMode;
			// Both boxes are cleared in one chained assignment so Add mode starts empty.
			textBoxChineseContinent.Text = textBoxEnglishContinent.Text = "";
			panelShow.Enabled = false;
			panelEdit.Visible = true;
			_currentListBoxIndex = listBoxContinent.SelectedIndex; 
			textBoxEnglishContinent.Focus();
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			_progressMode = ProgressModes.Modes.EditMode;		
			_currentListBoxIndex = listBoxContinent.SelectedIndex;		
			// The list position doubles as the DataTable row index, so list items and rows must
			// stay in the same order.
			textBoxEnglishContinent.Text = _dataTable.Rows[_currentListBoxIndex]["ContinentEnglishName"].ToString();
			textBoxChineseContinent.Text = _dataTable.Rows[_currentListBoxIndex]["ContinentChineseName"].ToString();
			panelEdit.Visible = true;
			panelShow.Enabled = false;
			textBoxEnglishContinent.Focus();
		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			bool blNewCodeContinentFlag = false;
			// In Add mode the ID stays "0" and the new-record flag is true; in Edit mode the ID
			// comes from the row at the selected list position.
			string strCodeContinentID = "0";

			// The list panel is disabled while editing, so the selection here is still the one New
			// or Edit started from.
			_currentListBoxIndex = listBoxContinent.SelectedIndex;

			if (_progressMode == ProgressModes.Modes.AddMode)
			{
				blNewCodeContinentFlag = true;
			}
			else
			{
				strCodeContinentID = _dataTable.Rows[_currentListBoxIndex]["CodeContinentID"].ToString();
			}

			bool SQLInputError = false;
			string strSQLCommandOutputMessage = EntryProcess._EntryCodeContient_SaveToCodeContient(
				_systemConstants, ref SQLInputError, textBoxEnglishContinent.Text.ToString(),
				textBoxChineseContinent.Text.ToString(), strCodeContinentID, blNewCodeContinentFlag);

			// A null message means the save succeeded; anything else is shown to the user and the
			// edit panel stays open for correction.
			if (strSQLCommandOutputMessage == null)
			{
				_RetrieveCodeContientToListBox();
			}
			else
			{
				if (SQLInputError)
				{
					string _captionSQLError = "";

					foreach (DataRow _dataRow in this._textDataTable.Rows)
					{
						// Unlike Load, this match is case-sensitive on the trimmed name; with no
						// such row the caption stays empty.
						if (_dataRow["FieldName"].ToString().Trim() == "SQLInputError")
						{
							_captionSQLError = _dataRow["Text"].ToString();
							break;
						}
					}

					PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(),
						strSQLCommandOutputMessage, _captionSQLError);
				}
				else
				{
					PopupMessageBox._PopUpMeassageInformation(this.Text.ToString(),
						strSQLCommandOutputMessage);
				}
			}
		}

		private void buttonQuit_Click(object sender, System.EventArgs e)
		{
			// Nothing is saved; the text boxes keep their contents, but New clears them and Edit
			// refills them before the panel is shown again.
			this.panelEdit.Visible = false;
			this.panelShow.Enabled = true;
			listBoxContinent.Focus();
		}

	}
}
