/*
 * Lets the user enter or change a promotion type's name and description in a modal dialog. If a
 * PromotionType is passed to the constructor, the form is in edit mode and Load copies that
 * object's values into the text boxes; otherwise Load creates a fresh PromotionType. On OK,
 * validateInput trims the inputs and rejects an empty name or a name already held by another
 * active promotion type. Only when validation passes are both values written into the object and
 * DialogResult set to OK. Callers read the result through NewPromotionType, which is null unless
 * the dialog ended with OK.
 */
namespace BELVANIA.Forms
{
    using BELVANIA.Business;
    using BELVANIA.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmPromotionTypeDetail : Form
    {
        private Button btnCancel;
        private Button btnOK;
        private TextBox txtPromtionTypeName;
        private Label lblErrMsg;
        private Label label1;
        private Label label2;
        private TextBox txtPromotionTypeDesc;
        private PromotionType newPromotionType = null;
        private bool isEditMode = false;
        private string promotionTypeName = string.Empty;
        private string promotionTypeDesc = string.Empty;
        private IContainer components = null;

        public frmPromotionTypeDetail()
        {
            // Language.Set runs after InitializeComponent so that every control already exists
            // when the form is handed over.
            this.InitializeComponent();
            Language.Set(this);
        }

        public frmPromotionTypeDetail(PromotionType ptype) : this()
        {
            this.newPromotionType = ptype;
            // In edit mode the caller's own instance is stored, so a successful OK changes that
            // object directly rather than a copy.
            this.isEditMode = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In add mode newPromotionType exists only because Load created it, so this handler
            // relies on Load having run first.
            if (this.validateInput())
            {
                this.newPromotionType.Name = this.promotionTypeName;
                this.newPromotionType.Description = this.promotionTypeDesc;
                base.DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmPromotionTypeDetail_Load(object sender, EventArgs e)
        {
            if (this.isEditMode)
            {
                this.txtPromtionTypeName.Text = this.newPromotionType.Name;
                this.txtPromotionTypeDesc.Text = this.newPromotionType.Description;
            }
            else
            {
                this.newPromotionType = new PromotionType();
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPromotionTypeDetail));
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.txtPromtionTypeName = new TextBox();
            this.lblErrMsg = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtPromotionTypeDesc = new TextBox();
            base.SuspendLayout();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.txtPromtionTypeName, "txtPromtionTypeName");
            this.txtPromtionTypeName.Name = "txtPromtionTypeName";
            this.lblErrMsg.ForeColor = Color.Red;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.Name = "lblErrMsg";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.txtPromotionTypeDesc, "txtPromotionTypeDesc");
            this.txtPromotionTypeDesc.Name = "txtPromotionTypeDesc";
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.txtPromotionTypeDesc);
            base.Controls.Add(this.txtPromtionTypeName);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.lblErrMsg);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "frmPromotionTypeDetail";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmPromotionTypeDetail_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private bool validateInput()
        {
            this.promotionTypeName = this.txtPromtionTypeName.Text.Trim();
            if (this.promotionTypeName == string.Empty)
            {
                this.lblErrMsg.Text = Language.Get("PleaseInputAName", Resources.PleaseInputAName);
                this.txtPromtionTypeName.Focus();
                return false;
            }
            PromotionType activePromotionType = PromotionType.GetActivePromotionType(this.promotionTypeName);
            if (this.isEditMode)
            {
                // A match with the same Id is the record being edited, so it may keep its own
                // name. For example, when editing Id 5, a match with Id 5 passes and a match with
                // Id 7 fails.
                if ((activePromotionType != null) && (activePromotionType.Id != this.newPromotionType.Id))
                {
                    this.lblErrMsg.Text = Language.Get("TheSameNameItemHasExisted", Resources.TheSameNameItemHasExisted);
                    this.txtPromtionTypeName.Focus();
                    return false;
                }
            }
            else if (activePromotionType != null)
            {
                this.lblErrMsg.Text = Language.Get("TheSameNameItemHasExisted", Resources.TheSameNameItemHasExisted);
                this.txtPromtionTypeName.Focus();
                return false;
            }
            this.promotionTypeDesc = this.txtPromotionTypeDesc.Text.Trim();
            return true;
        }

        public PromotionType NewPromotionType
        {
            get
            {
                // Any other result, including Cancel or closing the window, yields null.
                if (base.DialogResult != DialogResult.OK)
                {
                    return null;
                }
                return this.newPromotionType;
            }
        }
    }
}
