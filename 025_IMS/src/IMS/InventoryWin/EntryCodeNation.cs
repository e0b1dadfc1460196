/*
 * Lists and maintains nation codes, each tied to a continent and holding an English name, a
 * Chinese name and three postcode length figures. On load it fills the continent combo box and the
 * nation list through business-layer calls, then applies per-control text, fonts and tooltips read
 * from a form-text table. New and Edit open the edit panel over the disabled list. The Enter
 * handlers of the edit fields form a chain: each checks the field before it and enables only the
 * next one, so Save becomes reachable only after the fields are passed in order. Save checks the
 * last field again, writes through EntryProcess and, on success, reloads the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using Utility.Entity;
using Utility.Business;

namespace IMS.InventoryWin
{
	public class EntryCodeNation : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared settings object passed to every business-layer call; the constructor sets its
		/// _ClassName, which Load uses as the key for this form's texts.
		/// </summary>
		private Utility.Entity.TableSystemConstants _systemConstants;
		private System.Windows.Forms.Panel panelShow;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Panel panelEdit;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonQuit;
		private System.Windows.Forms.ListBox listBoxNation;
        private Label labelChineseNation;
        private Label labelEnglishNation;
        private TextBox textBoxEnglishNation;
        private Label labelContinent;
        private Label labelPostCodeLength;
        private Label labelPostCodePartILength;
        private Label labelPostCodePartIILength;
        private ComboBox comboBoxCodeContinent;
        private TextBox textBoxPostCodeLength;
        private TextBox textBoxPostCodePartILength;
        private TextBox textBoxPostCodePartIILength;
        private ToolTip toolTip;
	    private ErrorProvider errorProvider;
        private System.ComponentModel.IContainer components;
        private TextBox textBoxChineseNation;

        /// <summary>
        /// Form-text rows loaded in Load; besides control captions it holds message rows such as
        /// "englishnamenotnull" and "SQLInputError", and it is passed to the numeric validator.
        /// </summary>
        private DataTable _textDataTable = new DataTable();
        /// <summary>
        /// Nation rows behind listBoxNation; Edit and Save index it by the list box position, so
        /// its rows are taken to line up one-for-one with the list items.
        /// </summary>
        private DataTable _dataTable = new DataTable();
        /// <summary>
        /// List position saved when New or Edit opens the edit panel; after a reload it is selected
        /// again, and -1 makes the reload select the first item.
        /// </summary>
        private int _currentListBoxIndex = -1;
        /// <summary>
        /// Result of the last part II check in buttonSave_Enter; buttonSave_Click reads it right
        /// after calling that check.
        /// </summary>
        private bool _validToSave = true;
        /// <summary>
        /// Set by New or Edit and read by Save to choose between inserting and updating.
        /// </summary>
        private Utility.Entity.ProgressModes.Modes _progressMode;

		/// <summary>
		/// Must run before Load, because Load passes _systemConstants._ClassName to look up this
		/// form's texts.
		/// </summary>
		public EntryCodeNation(Utility.Entity.TableSystemConstants _systemConstants)
		{
			InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "EntryCodeNation";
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryCodeNation));
            this.panelShow = new System.Windows.Forms.Panel();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.listBoxNation = new System.Windows.Forms.ListBox();
            this.panelEdit = new System.Windows.Forms.Panel();
            this.textBoxEnglishNation = new System.Windows.Forms.TextBox();
            this.textBoxPostCodePartIILength = new System.Windows.Forms.TextBox();
            this.textBoxPostCodePartILength = new System.Windows.Forms.TextBox();
            this.textBoxPostCodeLength = new System.Windows.Forms.TextBox();
            this.comboBoxCodeContinent = new System.Windows.Forms.ComboBox();
            this.labelPostCodePartIILength = new System.Windows.Forms.Label();
            this.labelPostCodePartILength = new System.Windows.Forms.Label();
            this.labelPostCodeLength = new System.Windows.Forms.Label();
            this.labelContinent = new System.Windows.Forms.Label();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.textBoxChineseNation = new System.Windows.Forms.TextBox();
            this.labelChineseNation = new System.Windows.Forms.Label();
            this.labelEnglishNation = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelShow.SuspendLayout();
            this.panelEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelShow
            // 
            this.panelShow.Controls.Add(this.buttonExit);
            this.panelShow.Controls.Add(this.buttonEdit);
            this.panelShow.Controls.Add(this.buttonNew);
            this.panelShow.Controls.Add(this.listBoxNation);
            this.panelShow.Location = new System.Drawing.Point(0, 0);
            this.panelShow.Name = "panelShow";
            this.panelShow.Size = new System.Drawing.Size(700, 414);
            this.panelShow.TabIndex = 0;
            // 
            // buttonExit
            // 
            this.buttonExit.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.Location = new System.Drawing.Point(640, 388);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(50, 24);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "&Exit";
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEdit.Location = new System.Drawing.Point(590, 388);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(50, 24);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "E&dit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNew.Location = new System.Drawing.Point(540, 388);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(50, 24);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "&New";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // listBoxNation
            // 
            this.listBoxNation.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxNation.ItemHeight = 15;
            this.listBoxNation.Location = new System.Drawing.Point(0, 2);
            this.listBoxNation.Name = "listBoxNation";
            this.listBoxNation.Size = new System.Drawing.Size(700, 379);
            this.listBoxNation.TabIndex = 0;
            // 
            // panelEdit
            // 
            this.panelEdit.Controls.Add(this.textBoxEnglishNation);
            this.panelEdit.Controls.Add(this.textBoxPostCodePartIILength);
            this.panelEdit.Controls.Add(this.textBoxPostCodePartILength);
            this.panelEdit.Controls.Add(this.textBoxPostCodeLength);
            this.panelEdit.Controls.Add(this.comboBoxCodeContinent);
            this.panelEdit.Controls.Add(this.labelPostCodePartIILength);
            this.panelEdit.Controls.Add(this.labelPostCodePartILength);
            this.panelEdit.Controls.Add(this.labelPostCodeLength);
            this.panelEdit.Controls.Add(this.labelContinent);
            this.panelEdit.Controls.Add(this.buttonQuit);
            this.panelEdit.Controls.Add(this.buttonSave);
            this.panelEdit.Controls.Add(this.textBoxChineseNation);
            this.panelEdit.Controls.Add(this.labelChineseNation);
            this.panelEdit.Controls.Add(this.labelEnglishNation);
            this.panelEdit.Font = new System.Drawing.Font("夹发砰", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.panelEdit.Location = new System.Drawing.Point(0, 290);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(696, 120);
            this.panelEdit.TabIndex = 1;
            // 
            // textBoxEnglishNation
            // 
            this.textBoxEnglishNation.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEnglishNation.Location = new System.Drawing.Point(168, 32);
            this.textBoxEnglishNation.MaxLength = 40;
            this.textBoxEnglishNation.Name = "textBoxEnglishNation";
            this.textBoxEnglishNation.Size = new System.Drawing.Size(408, 21);
            this.textBoxEnglishNation.TabIndex = 7;
            this.textBoxEnglishNation.Enter += new System.EventHandler(this.textBoxEnglishNation_Enter);
            // 
            // textBoxPostCodePartIILength
            // 
            this.textBoxPostCodePartIILength.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPostCodePartIILength.Location = new System.Drawing.Point(536, 84);
            this.textBoxPostCodePartIILength.MaxLength = 2;
            this.textBoxPostCodePartIILength.Name = "textBoxPostCodePartIILength";
            this.textBoxPostCodePartIILength.Size = new System.Drawing.Size(40, 22);
            this.textBoxPostCodePartIILength.TabIndex = 11;
            this.textBoxPostCodePartIILength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.textBoxPostCodePartIILength, "");
            this.textBoxPostCodePartIILength.Enter += new System.EventHandler(this.textBoxPostCodePartIILength_Enter);
            // 
            // textBoxPostCodePartILength
            // 
            this.textBoxPostCodePartILength.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPostCodePartILength.Location = new System.Drawing.Point(360, 84);
            this.textBoxPostCodePartILength.MaxLength = 2;
            this.textBoxPostCodePartILength.Name = "textBoxPostCodePartILength";
            this.textBoxPostCodePartILength.Size = new System.Drawing.Size(32, 22);
            this.textBoxPostCodePartILength.TabIndex = 10;
            this.textBoxPostCodePartILength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.textBoxPostCodePartILength, "");
            this.textBoxPostCodePartILength.Enter += new System.EventHandler(this.textBoxPostCodePartILength_Enter);
            // 
            // textBoxPostCodeLength
            // 
            this.textBoxPostCodeLength.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPostCodeLength.Location = new System.Drawing.Point(160, 84);
            this.textBoxPostCodeLength.MaxLength = 2;
            this.textBoxPostCodeLength.Name = "textBoxPostCodeLength";
            this.textBoxPostCodeLength.Size = new System.Drawing.Size(32, 22);
            this.textBoxPostCodeLength.TabIndex = 9;
            this.textBoxPostCodeLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.textBoxPostCodeLength, "");
            this.textBoxPostCodeLength.Enter += new System.EventHandler(this.textBoxPostCodeLength_Enter);
            // 
            // comboBoxCodeContinent
            // 
            this.comboBoxCodeContinent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodeContinent.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCodeContinent.Location = new System.Drawing.Point(168, 4);
            this.comboBoxCodeContinent.Name = "comboBoxCodeContinent";
            this.comboBoxCodeContinent.Size = new System.Drawing.Size(408, 24);
            this.comboBoxCodeContinent.TabIndex = 6;
            this.comboBoxCodeContinent.Enter += new System.EventHandler(this.comboBoxCodeContinent_Enter);
            // 
            // labelPostCodePartIILength
            // 
            this.labelPostCodePartIILength.Font = new System.Drawing.Font("穝灿\uE80B砰", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelPostCodePartIILength.Location = new System.Drawing.Point(408, 90);
            this.labelPostCodePartIILength.Name = "labelPostCodePartIILength";
            this.labelPostCodePartIILength.Size = new System.Drawing.Size(128, 16);
            this.labelPostCodePartIILength.TabIndex = 5;
            this.labelPostCodePartIILength.Text = "";
            this.labelPostCodePartIILength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelPostCodePartIILength, "");
            // 
            // labelPostCodePartILength
            // 
            this.labelPostCodePartILength.Font = new System.Drawing.Font("穝灿\uE80B砰", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelPostCodePartILength.Location = new System.Drawing.Point(216, 90);
            this.labelPostCodePartILength.Name = "labelPostCodePartILength";
            this.labelPostCodePartILength.Size = new System.Drawing.Size(136, 16);
            this.labelPostCodePartILength.TabIndex = 4;
            this.labelPostCodePartILength.Text = "";
            this.labelPostCodePartILength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelPostCodePartILength, "");
            // 
            // labelPostCodeLength
            // 
            this.labelPostCodeLength.Font = new System.Drawing.Font("穝灿\uE80B砰", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelPostCodeLength.Location = new System.Drawing.Point(8, 90);
            this.labelPostCodeLength.Name = "labelPostCodeLength";
            this.labelPostCodeLength.Size = new System.Drawing.Size(152, 16);
            this.labelPostCodeLength.TabIndex = 3;
            this.labelPostCodeLength.Text = "";
            this.labelPostCodeLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.labelPostCodeLength, "");
            // 
            // labelContinent
            // 
            this.labelContinent.Font = new System.Drawing.Font("穝灿\uE80B砰", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelContinent.Location = new System.Drawing.Point(24, 12);
            this.labelContinent.Name = "labelContinent";
            this.labelContinent.Size = new System.Drawing.Size(136, 16);
            this.labelContinent.TabIndex = 0;
            this.labelContinent.Text = "┮妮瑆\uE715\uE4CD";
            this.labelContinent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonQuit
            // 
            this.buttonQuit.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonQuit.Location = new System.Drawing.Point(640, 92);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(50, 24);
            this.buttonQuit.TabIndex = 13;
            this.buttonQuit.Text = "&Quit";
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Location = new System.Drawing.Point(590, 92);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(50, 24);
            this.buttonSave.TabIndex = 12;
            this.buttonSave.Text = "&Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonSave.Enter += new System.EventHandler(this.buttonSave_Enter);
            // 
            // textBoxChineseNation
            // 
            this.textBoxChineseNation.Font = new System.Drawing.Font("夹发砰", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxChineseNation.Location = new System.Drawing.Point(168, 56);
            this.textBoxChineseNation.MaxLength = 20;
            this.textBoxChineseNation.Name = "textBoxChineseNation";
            this.textBoxChineseNation.Size = new System.Drawing.Size(408, 23);
            this.textBoxChineseNation.TabIndex = 8;
            this.textBoxChineseNation.Enter += new System.EventHandler(this.textBoxChineseNation_Enter);
            // 
            // labelChineseNation
            // 
            this.labelChineseNation.Font = new System.Drawing.Font("穝灿\uE80B砰", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelChineseNation.Location = new System.Drawing.Point(8, 64);
            this.labelChineseNation.Name = "labelChineseNation";
            this.labelChineseNation.Size = new System.Drawing.Size(152, 16);
            this.labelChineseNation.TabIndex = 2;
            this.labelChineseNation.Text = "";
            this.labelChineseNation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEnglishNation
            // 
            this.labelEnglishNation.Font = new System.Drawing.Font("穝灿\uE80B砰", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labelEnglishNation.Location = new System.Drawing.Point(8, 40);
            this.labelEnglishNation.Name = "labelEnglishNation";
            this.labelEnglishNation.Size = new System.Drawing.Size(152, 16);
            this.labelEnglishNation.TabIndex = 1;
            this.labelEnglishNation.Text = "";
            this.labelEnglishNation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // EntryCodeNation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 18);
            this.ClientSize = new System.Drawing.Size(690, 414);
            this.Controls.Add(this.panelEdit);
            this.Controls.Add(this.panelShow);
            this.Font = new System.Drawing.Font("夹发砰", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "EntryCodeNation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "瓣產\uE6BD嘿祅魁";
            this.Load += new System.EventHandler(this.EntryCodeContinent_Load);
            this.panelShow.ResumeLayout(false);
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads continents first; the nation list and form texts are loaded only when that call
        /// returns null. A non-null error message is shown and the form is disposed.
        /// </summary>
        private void EntryCodeContinent_Load(object sender, System.EventArgs e)
        {
            //comboBoxCodeContinent -----////
            string _errorMessage = Utility.Business.TableCodeContinent._RetrieveCodeContinentToComboBox(_systemConstants, comboBoxCodeContinent);
            if (_errorMessage == null)
            {
                _RetrieveCodeNationToListBox();
                // The table is looked up by class name and the current window title, so it must be
                // read before the "text" row below replaces the title.
                _textDataTable = TableFormMessageText._RetrieveFormMessageTextByClass(_systemConstants, _systemConstants._ClassName, this.Text.ToString());
                FontStyle _style;
                float _fontSize;
                //------- Retrieve Form Text Begin -------//
                foreach (DataRow dr in _textDataTable.Rows)
                {
                    // FontStyle and FontSize are read for every row, tooltip rows included, so
                    // each row needs a FontSize that Convert.ToSingle can parse.
                    _style = TableFormMessageText._GetFontStyle(dr["FontStyle"].ToString().ToLower());
                    _fontSize = Convert.ToSingle(dr["FontSize"].ToString());
                    // Field names are trimmed and lower-cased before matching. Rows whose names
                    // match no case, such as message rows, are skipped here and looked up later by
                    // other handlers.
                    switch (dr["FieldName"].ToString().Trim().ToLower())
                    {
                        case "labelchinesenation":
                            labelChineseNation.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            labelChineseNation.Text = dr["Text"].ToString();
                            break;

                        case "labelcontinent":
                            labelContinent.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            labelContinent.Text = dr["Text"].ToString();
                            break;

                        case "labelenglishnation":
                            labelEnglishNation.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            labelEnglishNation.Text = dr["Text"].ToString();
                            break;

                        case "labelpostcodelength":
                            // For the three postcode labels, a row flagged IsToolTip sets the
                            // hover text only. Any other row replaces the label's font and
                            // caption, so one label can take both a tooltip row and a caption row.
                            if ((bool)dr["IsToolTip"] == true)
                            {
                                this.toolTip.SetToolTip(this.labelPostCodeLength, dr["Text"].ToString());
                            }
                            else
                            {
                                labelPostCodeLength.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                                labelPostCodeLength.Text = dr["Text"].ToString();
                            }
                            break;

                        case "labelpostcodepartiilength":
                            if ((bool)dr["IsToolTip"] == true)
                            {
                                this.toolTip.SetToolTip(this.labelPostCodePartIILength, dr["Text"].ToString());
                            }
                            else
                            {
                                labelPostCodePartIILength.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                                labelPostCodePartIILength.Text = dr["Text"].ToString();
                            }
                            break;

                        case "labelpostcodepartilength":
                            if ((bool)dr["IsToolTip"] == true)
                            {
                                this.toolTip.SetToolTip(this.labelPostCodePartILength, dr["Text"].ToString());
                            }
                            else
                            {
                                labelPostCodePartILength.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                                labelPostCodePartILength.Text = dr["Text"].ToString();
                            }
                            break;

                        // The postcode text boxes have no caption, so their rows only set tooltips
                        // and their font columns are not used.
                        case "textboxpostcodelength":
                            this.toolTip.SetToolTip(this.textBoxPostCodeLength, dr["Text"].ToString());
                            break;

                        case "textboxpostcodepartiilength":
                            this.toolTip.SetToolTip(this.textBoxPostCodePartIILength, dr["Text"].ToString());
                            break;

                        case "textboxpostcodepartilength":
                            this.toolTip.SetToolTip(this.textBoxPostCodePartILength, dr["Text"].ToString());
                            break;

                        case "buttonnew":
                            buttonNew.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            buttonNew.Text = dr["Text"].ToString();
                            break;

                        case "buttonedit":
                            buttonEdit.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            buttonEdit.Text = dr["Text"].ToString();
                            break;

                        case "buttonexit":
                            buttonExit.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            buttonExit.Text = dr["Text"].ToString();
                            break;

                        case "buttonsave":
                            buttonSave.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            buttonSave.Text = dr["Text"].ToString();
                            break;

                        case "buttonquit":
                            buttonQuit.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            buttonQuit.Text = dr["Text"].ToString();
                            break;

                        // The "text" row renames the window and sets the form font.
                        case "text":
                            this.Text = dr["Text"].ToString();
                            this.Font = new Font(dr["FontName"].ToString(), _fontSize, _style, GraphicsUnit.Point, ((System.Byte)(136)));
                            break;
                    }
                }
                //------- Retrieve Form Text End -------//
            }
            else
            {
                PopupMessageBox._PopUpMessageProgressStop(this.Text.ToString(), _errorMessage);
                Dispose(true);
            }

            //------- Auto Language Setting Begin -------//
            BELVANIA.Language.Set(this);
            //------- Auto Language Setting End -------//
        }

        /// <summary>
        /// Reloads the list, returns from edit mode to browse mode and restores the saved
        /// selection. With no rows, Edit is disabled, so Edit is never reached with an empty table.
        /// </summary>
        private void _RetrieveCodeNationToListBox()
        {
            panelEdit.Visible = false;
            panelShow.Enabled = true;

            // The business call fills listBoxNation and returns the same rows as a table, which
            // replaces _dataTable so later indexing matches the new list.
            _dataTable = EntryProcess._EntryCodeNation_WinRetrieveAllToListBox(_systemConstants, this.Text.ToString(), listBoxNation);
            if (_dataTable.Rows.Count > 0)
            {
                buttonEdit.Enabled = true;
                if (_currentListBoxIndex >= 0)
                {
                    listBoxNation.SelectedIndex = _currentListBoxIndex;
                }
                else
                {
                    // With no saved position the first row is selected, and the position is
                    // recorded as 0.
                    listBoxNation.SelectedIndex = _currentListBoxIndex = 0;
                }
                listBoxNation.Focus();
            }
            else
            {
                buttonEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Clears every edit field and picks the first continent if any exist. The current list
        /// position is kept so the same item is selected again after saving or reloading.
        /// </summary>
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            _progressMode = ProgressModes.Modes.New;
            if (comboBoxCodeContinent.Items.Count > 0) comboBoxCodeContinent.SelectedIndex = 0;
            textBoxEnglishNation.Text = textBoxChineseNation.Text = textBoxPostCodeLength.Text = textBoxPostCodePartILength.Text = textBoxPostCodePartIILength.Text = "";
            panelShow.Enabled = false;
            panelEdit.Visible = true;
            _currentListBoxIndex = listBoxNation.SelectedIndex;
            comboBoxCodeContinent.Focus();
        }
        
        /// <summary>
        /// Copies the selected row into the edit fields. _currentListBoxIndex must be a valid row
        /// here; the list selection set by _RetrieveCodeNationToListBox provides it.
        /// </summary>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            _progressMode = ProgressModes.Modes.Edit;
            _currentListBoxIndex = listBoxNation.SelectedIndex;


            // Selects each continent in turn until its value equals the row's CodeContinentID.
            // Both sides are compared as Int16. If nothing matches, the loop ends with the last
            // continent selected.
            for (int i = 0; i < comboBoxCodeContinent.Items.Count; i++)
            {
                comboBoxCodeContinent.SelectedIndex = i;
                if (Convert.ToInt16(_dataTable.Rows[_currentListBoxIndex]["CodeContinentID"].ToString()) == Convert.ToInt16(comboBoxCodeContinent.SelectedValue.ToString()))
                    break;
            }


            textBoxEnglishNation.Text = _dataTable.Rows[_currentListBoxIndex]["NationEnglishName"].ToString();
            textBoxChineseNation.Text = _dataTable.Rows[_currentListBoxIndex]["NationChineseName"].ToString();
            textBoxPostCodeLength.Text = _dataTable.Rows[_currentListBoxIndex]["LengthOfPostCode"].ToString();
            textBoxPostCodePartILength.Text = _dataTable.Rows[_currentListBoxIndex]["PostCodePartILength"].ToString();
            textBoxPostCodePartIILength.Text = _dataTable.Rows[_currentListBoxIndex]["PostCodePartIILength"].ToString();

           
            panelEdit.Visible = true;
            panelShow.Enabled = false;
            comboBoxCodeContinent.Focus();
        }
        
        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void comboBoxCodeContinent_Enter(object sender, System.EventArgs e)
        {
            _SetFieldEnableDisable("comboBoxCodeContinent");
        }
        
        private void textBoxEnglishNation_Enter(object sender, System.EventArgs e)
        {
            _SetFieldEnableDisable("textBoxEnglishNation");
        }

        /// <summary>
        /// Entering the Chinese name with an empty English name sends focus back to the English box
        /// and shows the "englishnamenotnull" text beside its label, so the chain cannot move on
        /// without an English name.
        /// </summary>
        private void textBoxChineseNation_Enter(object sender, System.EventArgs e)
        {
            if (textBoxEnglishNation.Text.ToString().Length == 0)
            {
                foreach (DataRow dr in _textDataTable.Rows)
                {
                    if (dr["FieldName"].ToString().Trim().ToLower() == "englishnamenotnull")
                    {
                        errorProvider.SetError(labelEnglishNation, dr["Text"].ToString());
                        break;
                    }
                }
                textBoxEnglishNation.Focus();
            }
            else
            {
                errorProvider.SetError(labelEnglishNation, "");
                _SetFieldEnableDisable("textBoxChineseNation");
            }
        }

        private void textBoxPostCodeLength_Enter(object sender, System.EventArgs e)
        {
            _SetFieldEnableDisable("textBoxPostCodeLength");
        }
        
        private void textBoxPostCodePartILength_Enter(object sender, System.EventArgs e)
        {

            if (textBoxPostCodeLength.Text.ToString().Length == 0)
            {
                textBoxPostCodeLength.Text = "0";
            }
            string _validateInteger = ValidateNumeric._ValidateInteger(textBoxPostCodeLength.Text.ToString(), 0, true, _textDataTable);
            if (_validateInteger == null)
            {
                errorProvider.SetError(labelPostCodeLength, "");
                _SetFieldEnableDisable("textBoxPostCodePartILength");
            }
            else
            {
                errorProvider.SetError(labelPostCodeLength, _validateInteger);
                textBoxPostCodeLength.Focus();
            }
        }

        private void textBoxPostCodePartIILength_Enter(object sender, System.EventArgs e)
        {

            if (textBoxPostCodePartILength.Text.ToString().Length == 0)
            {
                textBoxPostCodePartILength.Text = "0";
            }
            int _min = 0;
            if (Convert.ToInt16(textBoxPostCodeLength.Text.ToString()) != 0) _min = 1;
            string _validateInteger = ValidateNumeric._ValidateInteger(textBoxPostCodePartILength.Text.ToString(), _min, Convert.ToInt16(textBoxPostCodeLength.Text.ToString()), _textDataTable);
            if (_validateInteger == null)
            {
                errorProvider.SetError(labelPostCodePartILength, "");
                _SetFieldEnableDisable("textBoxPostCodePartIILength");
            }
            else
            {
                errorProvider.SetError(labelPostCodePartILength, _validateInteger);
                textBoxPostCodePartILength.Focus();
            }
        }
        
        /// <summary>
        /// Part II is checked against total minus part I, passed as both numeric arguments. For
        /// total 6 and part I 4, both are 2; for total 0 and part I 0, both are 0. Only this
        /// handler sets _validToSave.
        /// </summary>
        private void buttonSave_Enter(object sender, System.EventArgs e)
        {
            if (textBoxPostCodePartIILength.Text.ToString().Length == 0)
            {
                textBoxPostCodePartIILength.Text = "0";
            }
            int _fixedString = Convert.ToInt16(textBoxPostCodeLength.Text.ToString()) - Convert.ToInt16(textBoxPostCodePartILength.Text.ToString());
            string _validateInteger = ValidateNumeric._ValidateInteger(textBoxPostCodePartIILength.Text.ToString(), _fixedString, _fixedString, _textDataTable);
            if (_validateInteger == null)
            {
                errorProvider.SetError(labelPostCodePartIILength, "");
                _validToSave = true;
            }
            else
            {
                _validToSave = false;
                errorProvider.SetError(labelPostCodePartIILength, _validateInteger);
                textBoxPostCodePartIILength.Focus();
            }
        }
        
        /// <summary>
        /// Enabling the field named here also disables every field after it in the chain. Stepping
        /// back to an earlier field therefore locks the later fields and Save again, until the user
        /// moves forward through them.
        /// </summary>
        private void _SetFieldEnableDisable(string _fieldName)
        {
            switch (_fieldName)
            {
                case "comboBoxCodeContinent":
                    textBoxEnglishNation.Enabled = true;
                    textBoxChineseNation.Enabled = textBoxPostCodeLength.Enabled = textBoxPostCodePartILength.Enabled = textBoxPostCodePartIILength.Enabled = buttonSave.Enabled = false;
                    break;

                case "textBoxEnglishNation":
                    textBoxChineseNation.Enabled = true;
                    textBoxPostCodeLength.Enabled = textBoxPostCodePartILength.Enabled = textBoxPostCodePartIILength.Enabled = buttonSave.Enabled = false;
                    break;

                case "textBoxChineseNation":
                    textBoxPostCodeLength.Enabled = true;
                    textBoxPostCodePartILength.Enabled = textBoxPostCodePartIILength.Enabled = buttonSave.Enabled = false;
                    break;

                case "textBoxPostCodeLength":
                    textBoxPostCodePartILength.Enabled = true;
                    textBoxPostCodePartIILength.Enabled = buttonSave.Enabled = false;
                    break;

                case "textBoxPostCodePartILength":
                    textBoxPostCodePartIILength.Enabled = true;
                    buttonSave.Enabled = false;
                    break;

                case "textBoxPostCodePartIILength":
                    buttonSave.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Runs the part II check again, because clicking Save may not raise its Enter event again
        /// after the value changes. Nothing is written unless that check passes.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            buttonSave_Enter(sender, e);
            if (_validToSave)
            {
                bool _newFlag = false;
                // "0" together with _newFlag true marks an insert; in Edit mode the selected row's
                // CodeNationID is sent instead, with _newFlag false.
                string _theCodeNationID = "0";
                if (_progressMode == ProgressModes.Modes.New)
                {
                    _newFlag = true;
                }
                else
                {
                    _theCodeNationID = _dataTable.Rows[_currentListBoxIndex]["CodeNationID"].ToString();
                }
                string _codeContinentID = comboBoxCodeContinent.SelectedValue.ToString();
                string _errorMessage = EntryProcess._EntryCodeNation_SaveToCodeNation(_systemConstants, _codeContinentID, textBoxEnglishNation.Text.ToString(), textBoxChineseNation.Text.ToString(), textBoxPostCodeLength.Text.ToString(), textBoxPostCodePartILength.Text.ToString(), textBoxPostCodePartIILength.Text.ToString(), _theCodeNationID, _newFlag);
                if (_errorMessage == null)
                {
                    // A successful save reloads the list and leaves edit mode, restoring the
                    // position saved by New or Edit.
                    _RetrieveCodeNationToListBox();
                }
                else
                {
                    string _title = "";
                    foreach (DataRow dr in _textDataTable.Rows)
                    {
                        // This match trims but does not lower-case the field name, unlike the Load
                        // loop, so the row must be stored exactly as "SQLInputError". If it is
                        // missing, the popup gets an empty title.
                        if (dr["FieldName"].ToString().Trim() == "SQLInputError")
                        {
                            _title = dr["Text"].ToString();
                            break;
                        }
                    }
                    PopupMessageBox._PopUpMessageSQLError(this.Text.ToString(), _errorMessage, _title);
                }
            }
        }
        
        /// <summary>
        /// Leaves edit mode without saving. The error marks on the four checked labels are cleared
        /// so they do not show next time; the list and _dataTable stay as they were.
        /// </summary>
        private void buttonQuit_Click(object sender, System.EventArgs e)
        {
            errorProvider.SetError(labelEnglishNation, "");
            errorProvider.SetError(labelPostCodeLength, "");
            errorProvider.SetError(labelPostCodePartILength, "");
            errorProvider.SetError(labelPostCodePartIILength, "");
            panelEdit.Visible = false;
            panelShow.Enabled = true;
            listBoxNation.Focus();
        }
	}
}
