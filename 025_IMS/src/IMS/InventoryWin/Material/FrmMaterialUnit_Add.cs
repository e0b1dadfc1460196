/*
 * Adds or edits one material unit, with English and other-language names and descriptions, a unit
 * type and an active flag. The one-argument constructor opens the form in Add mode. The DataRow
 * constructor switches to Edit mode and keeps the row. Load binds the unit-type list first,
 * because initEdit selects from that bound table. Save checks the English name, sends every field
 * to EntryMaterialData._SaveToCodeMaterialUnit and treats an empty returned string as success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using IMS.InventoryBusiness;
using IMS.InventoryData;

namespace IMS.InventoryWin.Material
{
	/// <summary>
	/// FrmMaterialUnit_Add 的摘要说明。
	/// </summary>
	public class FrmMaterialUnit_Add : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Panel panelEditCategory;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.GroupBox groupBoxCategoryAcitve;
		private System.Windows.Forms.RadioButton radioButtonCategoryInactive;
		private System.Windows.Forms.RadioButton radioButtonCategoryActive;
		private System.Windows.Forms.TextBox textBoxUnitUnicodeDescription;
		private System.Windows.Forms.TextBox textBoxUnitUnicodeName;
		private System.Windows.Forms.TextBox textBoxUnitEnglishDescription;
		private System.Windows.Forms.TextBox textBoxUnitEnglishName;
		private System.Windows.Forms.Button buttonCategorySave;
		private System.Windows.Forms.Label labelCategoryUnicodeDescription;
		private System.Windows.Forms.Label labelCategoryUnicodeName;
		private System.Windows.Forms.Label labelCategoryEnglishDescription;
		private System.Windows.Forms.Label labelCategoryEnglishName;
        private ComboBox cmbUnitType;
        private Label lblUnitType;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both constructors replace this initial value with the argument they receive.
		/// </summary>
		Utility.Entity.TableSystemConstants _systemConstants=Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
		

		Utility.Entity.ProgressModes.Modes _modes = Utility.Entity.ProgressModes.Modes.Add;
		public FrmMaterialUnit_Add(Utility.Entity.TableSystemConstants systemConstants)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            BELVANIA.Language.Set((Form)this);
			_systemConstants=systemConstants;
			// The Add and Edit constructors set different _ClassName values on the constants they
			// receive.
			_systemConstants._ClassName ="FrmMaterialUnit_Add";
		}
		public FrmMaterialUnit_Add(Utility.Entity.TableSystemConstants systemConstants,DataRow dtRow)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            BELVANIA.Language.Set((Form)this);
			_systemConstants=systemConstants;
			_systemConstants._ClassName ="FrmMaterialUnit_Edit";
			// Edit mode is only reached through this constructor, and the row it keeps is read by
			// initEdit and by the save.
			_modes = Utility.Entity.ProgressModes.Modes.Edit;
			row = dtRow;
		}
		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.panelEditCategory = new System.Windows.Forms.Panel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.groupBoxCategoryAcitve = new System.Windows.Forms.GroupBox();
            this.radioButtonCategoryInactive = new System.Windows.Forms.RadioButton();
            this.radioButtonCategoryActive = new System.Windows.Forms.RadioButton();
            this.textBoxUnitUnicodeDescription = new System.Windows.Forms.TextBox();
            this.textBoxUnitUnicodeName = new System.Windows.Forms.TextBox();
            this.textBoxUnitEnglishDescription = new System.Windows.Forms.TextBox();
            this.textBoxUnitEnglishName = new System.Windows.Forms.TextBox();
            this.buttonCategorySave = new System.Windows.Forms.Button();
            this.labelCategoryUnicodeDescription = new System.Windows.Forms.Label();
            this.labelCategoryUnicodeName = new System.Windows.Forms.Label();
            this.labelCategoryEnglishDescription = new System.Windows.Forms.Label();
            this.labelCategoryEnglishName = new System.Windows.Forms.Label();
            this.cmbUnitType = new System.Windows.Forms.ComboBox();
            this.lblUnitType = new System.Windows.Forms.Label();
            this.panelEditCategory.SuspendLayout();
            this.groupBoxCategoryAcitve.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEditCategory
            // 
            this.panelEditCategory.BackColor = System.Drawing.Color.Gainsboro;
            this.panelEditCategory.Controls.Add(this.cmbUnitType);
            this.panelEditCategory.Controls.Add(this.lblUnitType);
            this.panelEditCategory.Controls.Add(this.labelStatus);
            this.panelEditCategory.Controls.Add(this.groupBoxCategoryAcitve);
            this.panelEditCategory.Controls.Add(this.textBoxUnitUnicodeDescription);
            this.panelEditCategory.Controls.Add(this.textBoxUnitUnicodeName);
            this.panelEditCategory.Controls.Add(this.textBoxUnitEnglishDescription);
            this.panelEditCategory.Controls.Add(this.textBoxUnitEnglishName);
            this.panelEditCategory.Controls.Add(this.buttonCategorySave);
            this.panelEditCategory.Controls.Add(this.labelCategoryUnicodeDescription);
            this.panelEditCategory.Controls.Add(this.labelCategoryUnicodeName);
            this.panelEditCategory.Controls.Add(this.labelCategoryEnglishDescription);
            this.panelEditCategory.Controls.Add(this.labelCategoryEnglishName);
            this.panelEditCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditCategory.Location = new System.Drawing.Point(0, 0);
            this.panelEditCategory.Name = "panelEditCategory";
            this.panelEditCategory.Size = new System.Drawing.Size(680, 437);
            this.panelEditCategory.TabIndex = 4;
            // 
            // labelStatus
            // 
            this.labelStatus.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(12, 330);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(146, 20);
            this.labelStatus.TabIndex = 12;
            this.labelStatus.Text = "Status：";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxCategoryAcitve
            // 
            this.groupBoxCategoryAcitve.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxCategoryAcitve.Controls.Add(this.radioButtonCategoryInactive);
            this.groupBoxCategoryAcitve.Controls.Add(this.radioButtonCategoryActive);
            this.groupBoxCategoryAcitve.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxCategoryAcitve.Location = new System.Drawing.Point(173, 326);
            this.groupBoxCategoryAcitve.Name = "groupBoxCategoryAcitve";
            this.groupBoxCategoryAcitve.Size = new System.Drawing.Size(183, 47);
            this.groupBoxCategoryAcitve.TabIndex = 11;
            this.groupBoxCategoryAcitve.TabStop = false;
            // 
            // radioButtonCategoryInactive
            // 
            this.radioButtonCategoryInactive.AutoSize = true;
            this.radioButtonCategoryInactive.Location = new System.Drawing.Point(91, 19);
            this.radioButtonCategoryInactive.Name = "radioButtonCategoryInactive";
            this.radioButtonCategoryInactive.Size = new System.Drawing.Size(63, 19);
            this.radioButtonCategoryInactive.TabIndex = 1;
            this.radioButtonCategoryInactive.TabStop = true;
            this.radioButtonCategoryInactive.Text = "Inactive";
            this.radioButtonCategoryInactive.UseVisualStyleBackColor = true;
            // 
            // radioButtonCategoryActive
            // 
            this.radioButtonCategoryActive.AutoSize = true;
            this.radioButtonCategoryActive.Checked = true;
            this.radioButtonCategoryActive.Location = new System.Drawing.Point(11, 20);
            this.radioButtonCategoryActive.Name = "radioButtonCategoryActive";
            this.radioButtonCategoryActive.Size = new System.Drawing.Size(57, 19);
            this.radioButtonCategoryActive.TabIndex = 0;
            this.radioButtonCategoryActive.TabStop = true;
            this.radioButtonCategoryActive.Text = "Active";
            this.radioButtonCategoryActive.UseVisualStyleBackColor = true;
            // 
            // textBoxUnitUnicodeDescription
            // 
            this.textBoxUnitUnicodeDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxUnitUnicodeDescription.Font = new System.Drawing.Font("DFKai-SB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUnitUnicodeDescription.Location = new System.Drawing.Point(173, 188);
            this.textBoxUnitUnicodeDescription.MaxLength = 300;
            this.textBoxUnitUnicodeDescription.Multiline = true;
            this.textBoxUnitUnicodeDescription.Name = "textBoxCategoryUnicodeDescription";
            this.textBoxUnitUnicodeDescription.Size = new System.Drawing.Size(483, 79);
            this.textBoxUnitUnicodeDescription.TabIndex = 7;
            // 
            // textBoxUnitUnicodeName
            // 
            this.textBoxUnitUnicodeName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxUnitUnicodeName.Font = new System.Drawing.Font("DFKai-SB", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUnitUnicodeName.Location = new System.Drawing.Point(173, 159);
            this.textBoxUnitUnicodeName.MaxLength = 80;
            this.textBoxUnitUnicodeName.Name = "textBoxCategoryUnicodeName";
            this.textBoxUnitUnicodeName.Size = new System.Drawing.Size(483, 23);
            this.textBoxUnitUnicodeName.TabIndex = 6;
            // 
            // textBoxUnitEnglishDescription
            // 
            this.textBoxUnitEnglishDescription.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxUnitEnglishDescription.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUnitEnglishDescription.Location = new System.Drawing.Point(173, 64);
            this.textBoxUnitEnglishDescription.MaxLength = 480;
            this.textBoxUnitEnglishDescription.Multiline = true;
            this.textBoxUnitEnglishDescription.Name = "textBoxCategoryEnglishDescription";
            this.textBoxUnitEnglishDescription.Size = new System.Drawing.Size(483, 67);
            this.textBoxUnitEnglishDescription.TabIndex = 5;
            // 
            // textBoxUnitEnglishName
            // 
            this.textBoxUnitEnglishName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxUnitEnglishName.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUnitEnglishName.Location = new System.Drawing.Point(173, 37);
            this.textBoxUnitEnglishName.MaxLength = 80;
            this.textBoxUnitEnglishName.Name = "textBoxCategoryEnglishName";
            this.textBoxUnitEnglishName.Size = new System.Drawing.Size(483, 22);
            this.textBoxUnitEnglishName.TabIndex = 4;
            // 
            // buttonCategorySave
            // 
            this.buttonCategorySave.Location = new System.Drawing.Point(309, 393);
            this.buttonCategorySave.Name = "buttonCategorySave";
            this.buttonCategorySave.Size = new System.Drawing.Size(85, 35);
            this.buttonCategorySave.TabIndex = 8;
            this.buttonCategorySave.Text = "&Save";
            this.buttonCategorySave.UseVisualStyleBackColor = true;
            this.buttonCategorySave.Click += new System.EventHandler(this.buttonCategorySave_Click);
            // 
            // labelCategoryUnicodeDescription
            // 
            this.labelCategoryUnicodeDescription.Location = new System.Drawing.Point(5, 187);
            this.labelCategoryUnicodeDescription.Name = "labelCategoryUnicodeDescription";
            this.labelCategoryUnicodeDescription.Size = new System.Drawing.Size(162, 20);
            this.labelCategoryUnicodeDescription.TabIndex = 3;
            this.labelCategoryUnicodeDescription.Text = "Description(Other)：";
            this.labelCategoryUnicodeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategoryUnicodeName
            // 
            this.labelCategoryUnicodeName.Location = new System.Drawing.Point(3, 159);
            this.labelCategoryUnicodeName.Name = "labelCategoryUnicodeName";
            this.labelCategoryUnicodeName.Size = new System.Drawing.Size(164, 20);
            this.labelCategoryUnicodeName.TabIndex = 2;
            this.labelCategoryUnicodeName.Text = "Unit Name (Other)：";
            this.labelCategoryUnicodeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategoryEnglishDescription
            // 
            this.labelCategoryEnglishDescription.Location = new System.Drawing.Point(3, 67);
            this.labelCategoryEnglishDescription.Name = "labelCategoryEnglishDescription";
            this.labelCategoryEnglishDescription.Size = new System.Drawing.Size(164, 20);
            this.labelCategoryEnglishDescription.TabIndex = 1;
            this.labelCategoryEnglishDescription.Text = "Description(English)：";
            this.labelCategoryEnglishDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategoryEnglishName
            // 
            this.labelCategoryEnglishName.Location = new System.Drawing.Point(3, 39);
            this.labelCategoryEnglishName.Name = "labelCategoryEnglishName";
            this.labelCategoryEnglishName.Size = new System.Drawing.Size(164, 20);
            this.labelCategoryEnglishName.TabIndex = 0;
            this.labelCategoryEnglishName.Text = "Unit Name (English)：";
            this.labelCategoryEnglishName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbUnitType
            // 
            this.cmbUnitType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbUnitType.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbUnitType.FormattingEnabled = true;
            this.cmbUnitType.Location = new System.Drawing.Point(173, 286);
            this.cmbUnitType.Name = "cmbUnitType";
            this.cmbUnitType.Size = new System.Drawing.Size(185, 23);
            this.cmbUnitType.TabIndex = 16;
            // 
            // lblUnitType
            // 
            this.lblUnitType.Location = new System.Drawing.Point(4, 286);
            this.lblUnitType.Name = "lblUnitType";
            this.lblUnitType.Size = new System.Drawing.Size(157, 20);
            this.lblUnitType.TabIndex = 15;
            this.lblUnitType.Text = "Type：";
            this.lblUnitType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmMaterialUnit_Add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 437);
            this.Controls.Add(this.panelEditCategory);
            this.MaximizeBox = false;
            this.Name = "FrmMaterialUnit_Add";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmMaterialUnit_Add";
            this.Load += new System.EventHandler(this.FrmMaterial_Add_Load);
            this.panelEditCategory.ResumeLayout(false);
            this.panelEditCategory.PerformLayout();
            this.groupBoxCategoryAcitve.ResumeLayout(false);
            this.groupBoxCategoryAcitve.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Null in Add mode; in Edit mode it must have the EnglishName, EnglishDescription,
		/// UnicodeName, UnicodeDescription, isActive, MaterialUnitType and CodeMaterialUnitID
		/// columns.
		/// </summary>
		DataRow row = null;
		private void FrmMaterial_Add_Load(object sender, System.EventArgs e)
		{
            // The returned table must have the CountUnitType and CountUnitTypeID columns used for
            // display and value.
            DataTable Result = TableInventoryTransactionData._GetInventoryCountUnitType(_systemConstants);
		    cmbUnitType.DataSource = Result;
            cmbUnitType.DisplayMember = "CountUnitType";
            cmbUnitType.ValueMember = "CountUnitTypeID";

			// Edit prefilling is skipped when the row is null, leaving the fields blank.
			if(_modes==Utility.Entity.ProgressModes.Modes.Edit && row!=null)
			{
				initEdit();
			}

			
		}
		
		private void initEdit()
		{
			this.textBoxUnitEnglishName.Text = Convert.ToString(row["EnglishName"]);
			this.textBoxUnitEnglishDescription.Text = Convert.ToString(row["EnglishDescription"]);
			this.textBoxUnitUnicodeName.Text = Convert.ToString(row["UnicodeName"]);
			this.textBoxUnitUnicodeDescription.Text = Convert.ToString(row["UnicodeDescription"]);
			// isActive must read as "True" or "False". When it is false, Inactive is
			// checked.
			this.radioButtonCategoryActive.Checked = Convert.ToBoolean(row["isActive"].ToString());
			this.radioButtonCategoryInactive.Checked = !this.radioButtonCategoryActive.Checked;
            // Walks the bound rows in list order, so index i matches the combo's item index.
            var rows = ((DataTable)this.cmbUnitType.DataSource).Select();
            for (int i = 0; i < rows.Length; i++)
            {
                // Prefixing "0" turns a DBNull into "0" and so into 0, while 3 becomes "03", which
                // is still 3. The first matching id is selected; with no match, the binding's
                // default selection stays.
                if (Convert.ToInt32("0" + rows[i]["CountUnitTypeID"]) == Convert.ToInt32(Convert.ToString("0" + row["MaterialUnitType"])))
                {
                    this.cmbUnitType.SelectedIndex = i;
                    break;
                }
            }
		}
		/// <summary>
		/// 单位保存事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCategorySave_Click(object sender, System.EventArgs e)
		{
			// Only the English name is required; the other text fields may be empty.
			if(this.textBoxUnitEnglishName.Text.ToString().Trim().Length==0)
			{
				this.textBoxUnitEnglishName.Focus();
				MessageBox.Show(BELVANIA.Language.Get("PleaseInputUnitName","Please Input Unit Name."));
				return;
			}
			try
			{
				// "0" is sent as the key in Add mode, while Edit mode sends the row's
				// CodeMaterialUnitID.
				string pkid = "0";
				if(_modes==Utility.Entity.ProgressModes.Modes.Edit)
				{
					pkid = row["CodeMaterialUnitID"].ToString();
				}
				// Status is sent as "1" for active and "0" for inactive.
				string Status = "1";
				if(this.radioButtonCategoryInactive.Checked==true)
				{
					Status = "0";
				}
				string retStr="";
			  // A null SelectedValue (no type selected) throws here and is reported through the
			  // catch below.
			  retStr = EntryMaterialData._SaveToCodeMaterialUnit(_systemConstants,_modes,pkid, this.cmbUnitType.SelectedValue.ToString(), this.textBoxUnitEnglishName.Text.ToString(), 
					this.textBoxUnitEnglishDescription.Text.ToString(),
					this.textBoxUnitUnicodeName.Text.ToString(),
					this.textBoxUnitUnicodeDescription.Text.ToString(),
					Status);
				if(String.IsNullOrEmpty(retStr))
				{
					// Setting DialogResult closes the form when it is shown modally and tells the
					// caller that the save succeeded.
					DialogResult = DialogResult.OK;
				}
				else
				{
					// A non-empty result is shown as the error text and the form stays open.
					MessageBox.Show(retStr);
				}
			}
            catch
			{
				// Every exception in the save, including database errors, produces this same
				// message.
				MessageBox.Show(BELVANIA.Language.Get("InputStringError","Input string error."));
				return;
			}
		}
	}
}
