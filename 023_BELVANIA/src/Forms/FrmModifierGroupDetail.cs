/*
 * Dialog that collects a modifier group's name, description, selection limits, name display
 * position and add-price flag, and returns the filled ModifierGroup through NewModifierGroup
 * without saving it. The one-argument constructor puts the form in edit mode on the caller's
 * object; otherwise the load handler creates a new one. On OK, validateInput fills a set of
 * private fields, and the click handler copies them into the group before setting DialogResult.OK.
 * The display-position combo and the add-price checkbox are linked: any position other than the
 * first forces the box checked and disables it. Without MODIFY permission on "Modifier Group", the
 * load handler disables the OK button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Data.SqlClient;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public class frmModifierGroupDetail : Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtModifierGroupDesc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtModifierGroupName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMaxSelectionCount;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.TextBox txtMinSelectionCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblModifierNameDisplay;
        private System.Windows.Forms.ComboBox cmbModifierNameDisplay;
        private System.Windows.Forms.CheckBox chkAddModifierPricetotheProduct;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// edit mode
        /// </summary>
        private bool isEditMode = false;
        
        /// <summary>
        /// new modifier group
        /// </summary>
        private ModifierGroup newModifierGroup = null;
        /// <summary>
        /// Holds the last loaded or validated add-price value: it is set from the group at load in
        /// edit mode and from the checkbox by validateInput, then copied to the group on OK. The
        /// combo handler uses it to restore the box when the first position is chosen.
        /// </summary>
        private bool faleAddPricetoProduct = false;

        public frmModifierGroupDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist, then keeps the caller's
        /// group, which btnOK_Click later changes in place.
        /// </summary>
        public frmModifierGroupDetail(ModifierGroup modifierGroup)
            : this()
        {
            this.newModifierGroup = modifierGroup;
            isEditMode = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModifierGroupDetail));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtModifierGroupDesc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtModifierGroupName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaxSelectionCount = new System.Windows.Forms.TextBox();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.txtMinSelectionCount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblModifierNameDisplay = new System.Windows.Forms.Label();
            this.cmbModifierNameDisplay = new System.Windows.Forms.ComboBox();
            this.chkAddModifierPricetotheProduct = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtModifierGroupDesc
            // 
            resources.ApplyResources(this.txtModifierGroupDesc, "txtModifierGroupDesc");
            this.txtModifierGroupDesc.Name = "txtModifierGroupDesc";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtModifierGroupName
            // 
            resources.ApplyResources(this.txtModifierGroupName, "txtModifierGroupName");
            this.txtModifierGroupName.Name = "txtModifierGroupName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMaxSelectionCount
            // 
            resources.ApplyResources(this.txtMaxSelectionCount, "txtMaxSelectionCount");
            this.txtMaxSelectionCount.Name = "txtMaxSelectionCount";
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // txtMinSelectionCount
            // 
            resources.ApplyResources(this.txtMinSelectionCount, "txtMinSelectionCount");
            this.txtMinSelectionCount.Name = "txtMinSelectionCount";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblModifierNameDisplay
            // 
            resources.ApplyResources(this.lblModifierNameDisplay, "lblModifierNameDisplay");
            this.lblModifierNameDisplay.Name = "lblModifierNameDisplay";
            // 
            // cmbModifierNameDisplay
            // 
            this.cmbModifierNameDisplay.FormattingEnabled = true;
            resources.ApplyResources(this.cmbModifierNameDisplay, "cmbModifierNameDisplay");
            this.cmbModifierNameDisplay.Name = "cmbModifierNameDisplay";
            this.cmbModifierNameDisplay.SelectedIndexChanged += new System.EventHandler(this.cmbModifierNameDisplay_SelectedIndexChanged);
            // 
            // chkAddModifierPricetotheProduct
            // 
            resources.ApplyResources(this.chkAddModifierPricetotheProduct, "chkAddModifierPricetotheProduct");
            this.chkAddModifierPricetotheProduct.Name = "chkAddModifierPricetotheProduct";
            this.chkAddModifierPricetotheProduct.UseVisualStyleBackColor = true;
            // 
            // frmModifierGroupDetail
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.chkAddModifierPricetotheProduct);
            this.Controls.Add(this.cmbModifierNameDisplay);
            this.Controls.Add(this.lblModifierNameDisplay);
            this.Controls.Add(this.txtMinSelectionCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMaxSelectionCount);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtModifierGroupDesc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtModifierGroupName);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmModifierGroupDetail";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ModifierGroupDetailForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ModifierGroup NewModifierGroup
        {
            get
            {
                // Null unless the dialog closed with OK, so a cancelled dialog yields null; in
                // edit mode a non-null result is the same object passed to the constructor.
                return (this.DialogResult == DialogResult.OK) ? this.newModifierGroup : null;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //validate input
            if (validateInput())
            {
                // Copies the values validateInput stored in its fields; nothing is written to
                // storage here.
                newModifierGroup.Name = mgName;
                newModifierGroup.Description = mgDesc;
                newModifierGroup.MinimumSelection = minSelectionCount;
                newModifierGroup.MaximumSelection = maxSelectionCount;
                // Combo rows are indexes 0 to 2 and are stored as types 1 to 3; for example, the
                // third row (insert at the end) is saved as 3.
                newModifierGroup.NameDisplayType = cmbModifierNameDisplay.SelectedIndex + 1;
                newModifierGroup.FlagAddPriceToProduct = faleAddPricetoProduct;
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void ModifierGroupDetailForm_Load(object sender, EventArgs e)
        {
            //初始化
            DataTable dt = new DataTable();
            // Builds a one-column table of three localized position labels; the row order fixes
            // the mapping between combo index and NameDisplayType used on load and save.
            dt.Columns.Add("DisplayType");
            DataRow dr1 = dt.NewRow();
            dr1["DisplayType"] = Language.Get("ModifierNameDisplay.Type.SeparateLine", "Separate Line");
            DataRow dr2 = dt.NewRow();
            dr2["DisplayType"] = Language.Get("ModifierNameDisplay.Type.Insertinfrontoftheproduct", "Insert in front of the product");
            DataRow dr3 = dt.NewRow();
            dr3["DisplayType"] = Language.Get("ModifierNameDisplay.Type.Insertattheendoftheproduct", "Insert at the end of the product");
            dt.Rows.Add(dr1);
            dt.Rows.Add(dr2);
            dt.Rows.Add(dr3);
            cmbModifierNameDisplay.DataSource = dt;
            cmbModifierNameDisplay.DisplayMember = "DisplayType";
            // Selecting the first row raises the change handler while the flag field is still
            // false, so the checkbox starts unchecked and enabled.
            cmbModifierNameDisplay.SelectedIndex = 0;

            //如果有data load
            if (isEditMode)
            {
                //真实数据赋值给变量
                faleAddPricetoProduct = newModifierGroup.FlagAddPriceToProduct;  

                this.Text = Language.Get("EditModifierGroup",Resources.EditModifierGroup);
                txtModifierGroupName.Text = newModifierGroup.Name;
                txtModifierGroupDesc.Text = newModifierGroup.Description;
                txtMinSelectionCount.Text = newModifierGroup.MinimumSelection.ToString();
                txtMaxSelectionCount.Text = newModifierGroup.MaximumSelection.ToString();
                // Types 1 to 3 become indexes 0 to 2. The flag field is filled above first so
                // that, if this raises the change handler at index 0, the handler restores the
                // stored value; the next line sets the box again in any case.
                cmbModifierNameDisplay.SelectedIndex = newModifierGroup.NameDisplayType - 1;
                chkAddModifierPricetotheProduct.Checked = faleAddPricetoProduct;
            }
            else
            {
                this.Text = Language.Get("NewModifierGroup",Resources.NewModifierGroup);
               
                newModifierGroup = new ModifierGroup();
            }

            //权限处理
            if (!App.HasPermission("Modifier Group", PermissionType.MODIFY))
            {
                //界面锁定保存按钮
                btnOK.Enabled = false;
            }
        }

        #region "Validation"

        /// <summary>
        /// Validated values shared with btnOK_Click; each is set as its check passes, so they form
        /// a complete checked set only after validateInput returns true.
        /// </summary>
        private string mgName;
        private string mgDesc;
        private int minSelectionCount;
        private int maxSelectionCount;

        /// <summary>
        /// Runs the checks in this order: name, duplicate name, minimum, maximum. The first failure
        /// writes a red message, focuses the offending box and returns false.
        /// </summary>
        private bool validateInput()
        {
            mgName = txtModifierGroupName.Text.Trim();
            if (mgName == string.Empty)
            {
                lblErrMsg.Text = Language.Get("PleaseInputTheGroupName",Resources.PleaseInputTheGroupName);
                txtModifierGroupName.Focus();
                return false;
            }

            mgDesc = txtModifierGroupDesc.Text.Trim();
            //check if the name is exists
            ModifierGroup mg = new ModifierGroup().GetModifierGroup(mgName);
            // A name match is a conflict unless, in edit mode, it is the group being edited, so
            // saving an unchanged name passes.
            if (isEditMode)
            {
                if (mg != null && mg.Id != newModifierGroup.Id)
                {
                    lblErrMsg.Text = Language.Get("TheSameItemHasExisted",Resources.TheSameItemHasExisted);
                    txtModifierGroupName.Focus();
                    return false;
                }
            }
            else
            {
                if (mg != null)
                {
                    lblErrMsg.Text = Language.Get("TheSameItemHasExisted",Resources.TheSameItemHasExisted);
                    txtModifierGroupName.Focus();
                    return false;
                }
            }

            try
            {
                // Accepts 0 to 9: "0" passes, while "10" and "-1" fail the range test. Empty or
                // non-numeric text makes int.Parse throw into the catch below.
                minSelectionCount = int.Parse(txtMinSelectionCount.Text.Trim());
                if (minSelectionCount > 9 || minSelectionCount < 0)
                {
                    lblErrMsg.Text = Language.Get("TheNumberMustBeBetween1And9",Resources.TheNumberMustBeBetween1And9);
                    txtMinSelectionCount.Focus();
                    return false;
                }
            }
            catch
            {
                lblErrMsg.Text = Language.Get("PleaseInputValidNumberValue",Resources.PleaseInputValidNumberValue);
                txtMinSelectionCount.Focus();
                return false;
            }

            try
            {
                // Same pattern with 1 to 9, so a maximum of 0 is rejected while a minimum of 0 is
                // not.
                maxSelectionCount = int.Parse(txtMaxSelectionCount.Text.Trim());
                if (maxSelectionCount > 9 || maxSelectionCount < 1)
                {
                    lblErrMsg.Text = Language.Get("TheNumberMustBeBetween1And9",Resources.TheNumberMustBeBetween1And9);
                    txtMaxSelectionCount.Focus();
                    return false;
                }
            }
            catch
            {
                lblErrMsg.Text = Language.Get("PleaseInputValidNumberValue",Resources.PleaseInputValidNumberValue);
                txtMaxSelectionCount.Focus();
                return false;
            }

            faleAddPricetoProduct = chkAddModifierPricetotheProduct.Checked;

            return true;
        }
        #endregion

        /// <summary>
        /// Positions other than the first force the add-price box checked and disable it. Returning
        /// to the first re-enables the box with the flag field's value, so a tick made before
        /// switching, and not yet validated, is not kept.
        /// </summary>
        private void cmbModifierNameDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbModifierNameDisplay.SelectedIndex > 0)
            {
                chkAddModifierPricetotheProduct.Checked = true;
                chkAddModifierPricetotheProduct.Enabled = false;
            }
            else
            { 
                chkAddModifierPricetotheProduct.Checked = faleAddPricetoProduct;
                chkAddModifierPricetotheProduct.Enabled = true;
            }
        
        }


    }
}
