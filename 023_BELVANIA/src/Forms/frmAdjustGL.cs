/*
 * Lets the user replace the credit and debit amounts of one general-ledger object passed to the
 * public constructor. On load the current amounts appear in read-only boxes. OK parses the two new
 * boxes, writes both amounts back, calls Update on the ledger and closes with DialogResult.OK,
 * after which NewGeneralLedger returns that same object. Parse errors keep the dialog open with a
 * red message, and Cancel or two zero amounts close it without touching the ledger.
 */
namespace BELVANIA.Forms
{
    using BELVANIA.Business;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmAdjustGL : Form
    {
        /// <summary>
        /// Set by the TryParse calls in validateInput and read by btnOK_Click right after, so they
        /// hold meaningful values only after a successful validation.
        /// </summary>
        private decimal creditValue;
        private decimal debitValue;
        private GroupBox gpNewValue;
        private GroupBox gpOldValue;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblErrMsg;
        private BELVANIA.Business.GeneralLedger generalLedger = null;
        private Label lable1;
        private TextBox txtNewCreditValue;
        private TextBox txtNewDebitValue;
        private TextBox txtOldCreditValue;
        private TextBox txtOldDebitValue;
        private Button btnOK;
        private Button btnCancel;
        private IContainer components = null;

        #region Constructor
        /// <summary>
        /// Private, so the dialog can only be made through the ledger overload; InitializeComponent
        /// runs first so the controls exist when Language.Set receives the form.
        /// </summary>
        private frmAdjustGL()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmAdjustGL(BELVANIA.Business.GeneralLedger generalLedger)
            : this()
        {
            this.generalLedger = generalLedger;
        }
        #endregion

        #region Properties
        public BELVANIA.Business.GeneralLedger NewGeneralLedger
        {
            get
            {
                // Returns null unless OK closed the dialog, so callers can test the property for
                // null.
                if (this.DialogResult == DialogResult.OK)
                    return generalLedger;
                
                return null;
            }
        }
        #endregion
 
        #region Events
        private void frmAccountDetail_Load(object sender, EventArgs e)
        {
            // Reads the ledger at load time, so the constructor argument must not be null; the
            // "0.00" format shows two decimals, e.g. 12.5 appears as 12.50.
            this.txtOldCreditValue.Text = generalLedger.Credit.ToString("0.00");
            this.txtOldDebitValue.Text = generalLedger.Debit.ToString("0.00");
            this.lblErrMsg.Text = string.Empty;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                // Both amounts zero counts as no change: the dialog closes as Cancel and Update is
                // not called. One nonzero amount is enough to save, e.g. credit 0 and debit 5
                // writes both fields.
                if (this.creditValue == decimal.Zero && this.debitValue == decimal.Zero)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    this.generalLedger.Credit = this.creditValue;
                    this.generalLedger.Debit = this.debitValue;
                    this.generalLedger.Update();

                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
        
        #region Utility
        private bool validateInput()
        {
            // Text is trimmed and parsed as decimal; credit is checked first, so with both boxes
            // invalid only the credit box gets focus and the message.
            if (!decimal.TryParse(txtNewCreditValue.Text.Trim(), out creditValue))
            {
                lblErrMsg.Text = Language.Get("PleaseInputAValidValue", Properties.Resources.PleaseInputAValidValue);
                txtNewCreditValue.Focus();
                return false;
            }
            else if (!decimal.TryParse(txtNewDebitValue.Text.Trim(), out debitValue))
            {
                lblErrMsg.Text = Language.Get("PleaseInputAValidValue", Properties.Resources.PleaseInputAValidValue);
                txtNewDebitValue.Focus();
                return false;
            }

            return true;
        }
        #endregion

        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No Accept or Cancel button is set, so the dialog closes only through the two button
        /// handlers or the window's close box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAdjustGL));
            this.gpOldValue = new GroupBox();
            this.txtOldDebitValue = new TextBox();
            this.txtOldCreditValue = new TextBox();
            this.label2 = new Label();
            this.lable1 = new Label();
            this.gpNewValue = new GroupBox();
            this.txtNewDebitValue = new TextBox();
            this.txtNewCreditValue = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblErrMsg = new Label();
            this.gpOldValue.SuspendLayout();
            this.gpNewValue.SuspendLayout();
            base.SuspendLayout();
            this.gpOldValue.Controls.Add(this.txtOldDebitValue);
            this.gpOldValue.Controls.Add(this.txtOldCreditValue);
            this.gpOldValue.Controls.Add(this.label2);
            this.gpOldValue.Controls.Add(this.lable1);
            resources.ApplyResources(this.gpOldValue, "gpOldValue");
            this.gpOldValue.Name = "gpOldValue";
            this.gpOldValue.TabStop = false;
            resources.ApplyResources(this.txtOldDebitValue, "txtOldDebitValue");
            this.txtOldDebitValue.Name = "txtOldDebitValue";
            this.txtOldDebitValue.ReadOnly = true;
            resources.ApplyResources(this.txtOldCreditValue, "txtOldCreditValue");
            this.txtOldCreditValue.Name = "txtOldCreditValue";
            this.txtOldCreditValue.ReadOnly = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.lable1, "lable1");
            this.lable1.Name = "lable1";
            this.gpNewValue.Controls.Add(this.txtNewDebitValue);
            this.gpNewValue.Controls.Add(this.txtNewCreditValue);
            this.gpNewValue.Controls.Add(this.label3);
            this.gpNewValue.Controls.Add(this.label4);
            resources.ApplyResources(this.gpNewValue, "gpNewValue");
            this.gpNewValue.Name = "gpNewValue";
            this.gpNewValue.TabStop = false;
            resources.ApplyResources(this.txtNewDebitValue, "txtNewDebitValue");
            this.txtNewDebitValue.Name = "txtNewDebitValue";
            resources.ApplyResources(this.txtNewCreditValue, "txtNewCreditValue");
            this.txtNewCreditValue.Name = "txtNewCreditValue";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.gpNewValue);
            base.Controls.Add(this.lblErrMsg);
            base.Controls.Add(this.gpOldValue);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "frmAdjustGL";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmAccountDetail_Load);
            this.gpOldValue.ResumeLayout(false);
            this.gpOldValue.PerformLayout();
            this.gpNewValue.ResumeLayout(false);
            this.gpNewValue.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
