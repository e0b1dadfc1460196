/*
 * Dialog that creates or edits an OptionCategory and saves it itself, calling Update in edit mode
 * and Insert otherwise. The name, sort order and price number boxes are bound to the object with
 * writes deferred until OK. The two instruction checkboxes are copied by hand, in the load handler
 * and in validateInput. OK runs validateInput, pushes the bound text into the object, saves and
 * closes with DialogResult.OK; a save failure shows a message and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Properties;



namespace BELVANIA.Forms
{
    /// <summary>
    /// 编辑产品类别信息窗体
    /// </summary>
    public class frmOptionCategoryDetail : System.Windows.Forms.Form
    {
        #region "控件定义"
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOptionCategoryName;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.TextBox txtSortOrder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPriceNumber;
        private System.Windows.Forms.Label label2;
        #endregion
        private System.Windows.Forms.CheckBox chkIsInstruction;
        private System.Windows.Forms.CheckBox chkUseInstruction;
        private System.ComponentModel.IContainer components = null;

        #region "变量定义"

        //是否编辑产品类别
        private bool isEditMode = false;
        /// <summary>
        /// In edit mode this is the caller's object, edited in place and saved; in new mode the
        /// load handler creates it.
        /// </summary>
        private OptionCategory optionCategory = null;

        #endregion
        
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptionCategoryDetail));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOptionCategoryName = new System.Windows.Forms.TextBox();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.txtSortOrder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPriceNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkIsInstruction = new System.Windows.Forms.CheckBox();
            this.chkUseInstruction = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtOptionCategoryName
            // 
            resources.ApplyResources(this.txtOptionCategoryName, "txtOptionCategoryName");
            this.txtOptionCategoryName.Name = "txtOptionCategoryName";
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // txtSortOrder
            // 
            resources.ApplyResources(this.txtSortOrder, "txtSortOrder");
            this.txtSortOrder.Name = "txtSortOrder";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtPriceNumber
            // 
            resources.ApplyResources(this.txtPriceNumber, "txtPriceNumber");
            this.txtPriceNumber.Name = "txtPriceNumber";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkIsInstruction
            // 
            resources.ApplyResources(this.chkIsInstruction, "chkIsInstruction");
            this.chkIsInstruction.Name = "chkIsInstruction";
            this.chkIsInstruction.UseVisualStyleBackColor = true;
            this.chkIsInstruction.CheckedChanged += new System.EventHandler(this.chkIsInstruction_CheckedChanged);
            // 
            // chkUseInstruction
            // 
            resources.ApplyResources(this.chkUseInstruction, "chkUseInstruction");
            this.chkUseInstruction.Name = "chkUseInstruction";
            this.chkUseInstruction.UseVisualStyleBackColor = true;
            // 
            // frmOptionCategoryDetail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUseInstruction);
            this.Controls.Add(this.chkIsInstruction);
            this.Controls.Add(this.txtPriceNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSortOrder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOptionCategoryName);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptionCategoryDetail";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmOptionCategoryDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "构造函数"

        public frmOptionCategoryDetail()
            : base()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmOptionCategoryDetail(OptionCategory category)
            : this()
        {
            isEditMode = true;
            optionCategory = category;
        }

        #endregion

        #region "事件"

        private void frmOptionCategoryDetail_Load(object sender, System.EventArgs e)
        {
            lblErrMsg.Text = string.Empty;

            // A new category comes from NewOptionCategory so the bindings below have an object to
            // read.
            if (!isEditMode)
                optionCategory = new OptionCategory().NewOptionCategory();

            // These bindings write the edited text back into optionCategory, which in edit mode is
            // the caller's own object, only when OK is pressed.
            txtOptionCategoryName.DataBindings.Add("Text", optionCategory, "OptionCategoryName", false, DataSourceUpdateMode.Never);
            txtSortOrder.DataBindings.Add("Text", optionCategory, "SortOrder", false, DataSourceUpdateMode.Never);
            txtPriceNumber.DataBindings.Add("Text", optionCategory, "PriceNumber", false, DataSourceUpdateMode.Never);

            // The instruction flag is an integer in which only 1 means checked. Setting Checked
            // can raise chkIsInstruction_CheckedChanged, which then disables the second box.
            chkIsInstruction.Checked = optionCategory.FlagisInstruction == 1;
            chkUseInstruction.Checked = optionCategory.FlagUseInstruction;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (!validateInput())
                return;

            try
            {
                // Runs before the save so that Update or Insert sees the edited text; if the save
                // then throws, the object keeps these written values.
                foreach (Control c in new Control[] { txtOptionCategoryName, txtSortOrder, txtPriceNumber })
                    c.DataBindings["Text"].WriteValue();
                if (isEditMode)
                    optionCategory.Update();
                else
                    optionCategory.Insert();
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any exception from writing the bindings or saving is shown with its message.
                // DialogResult stays unset, so the dialog remains open for correction or Cancel.
                MessageBox.Show(string.Format(Language.Get("AnExceptionIsThrownWhenSavingData0",Resources.AnExceptionIsThrownWhenSavingData0), ex.Message), Language.Get("Exception", "Exception"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion

        private bool validateInput()
        {
            lblErrMsg.Text = string.Empty;

            // The length and duplicate checks below work on this SqlFormat result, not on the raw
            // trimmed text.
            string name = ProductManagement.SqlFormat(txtOptionCategoryName.Text.Trim());

            if (string.IsNullOrEmpty(name))
            {
                // The first checkbox is copied into optionCategory as 1 or 0 here on the
                // empty-name failure, in edit mode before the duplicate test, and in new mode
                // after it. FlagUseInstruction is copied only when all checks pass.
                optionCategory.FlagisInstruction = chkIsInstruction.Checked ? 1 : 0;
                lblErrMsg.Text = Language.Get("PleaseFirstInputTheCategoryName",Resources.PleaseFirstInputTheCategoryName);
                txtOptionCategoryName.Focus();
                return false;
            }

            // A name of 46 or more characters is rejected; exactly 45 passes.
            if (name.Length > 45)
            {
                lblErrMsg.Text = Language.Get("TheOptionCategoryNameIsTooLong", Resources.TheOptionCategoryNameIsTooLong);
                txtOptionCategoryName.Focus();
                return false;
            }

            OptionCategory oc = new OptionCategory().GetByName(name);
            
            // An existing match counts as a duplicate unless it has the ID of the category being
            // edited, so an unchanged name saves.
            if (isEditMode)
            {
                optionCategory.FlagisInstruction = chkIsInstruction.Checked ? 1 : 0;
                //过滤时，在已经存在的并且修改的还是原始名字保存的情况下不弹框提示
                if (oc != null && oc.OptionCategoryID != optionCategory.OptionCategoryID)
                {
                    lblErrMsg.Text = Language.Get("TheSameNameOptionCategoryHasExists", Resources.TheSameNameOptionCategoryHasExists);
                    txtOptionCategoryName.Focus();
                    return false;
                }
            }
            else
            {
                if (oc != null)
                {
                    lblErrMsg.Text = Language.Get("TheSameNameOptionCategoryHasExists", Resources.TheSameNameOptionCategoryHasExists);
                    txtOptionCategoryName.Focus();
                    return false;
                }
                optionCategory.FlagisInstruction = chkIsInstruction.Checked ? 1 : 0;
            }
            optionCategory.FlagUseInstruction = chkUseInstruction.Checked;
            return true;
        }

        /// <summary>
        /// Checking the first box only disables the second; it does not clear the second box's
        /// tick, which validateInput still copies.
        /// </summary>
        private void chkIsInstruction_CheckedChanged(object sender, EventArgs e)
        {
            chkUseInstruction.Enabled = !chkIsInstruction.Checked;

        }
    }
}
