/*
 * Dialog that shows one account, lets the user pick a day no later than today, and asks that
 * account to generate its general ledger for that day. OK runs validation first, and validation
 * also stores the chosen date. The account's result then decides whether the dialog closes with OK
 * or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public class frmGenerateGL : Form
    {
        /// <summary>
        /// Filled by validateInput from the date part of the picker, so btnOK_Click must validate
        /// before it generates.
        /// </summary>
        private DateTime targetDay;

        private Label label10;
        private DateTimePicker dtpGL;
        private Button btnOK;
        private Label label1;
        private Label lblAccountName;
        private Button btnCancel;

        private Account account = null;

        private IContainer components = null;

        private frmGenerateGL()
        {
            InitializeComponent();

            Language.Set(this);
        }

        public frmGenerateGL(Account account)
            : this()
        {
            this.account = account;
        }

        private void frmGenerateGL_Load(object sender, EventArgs e)
        {
            // Shows the name with the id in brackets, e.g. "Cash[1001]"; the account passed to the
            // constructor must not be null.
            lblAccountName.Text = account.Name + "[" + account.Id + "]";
            dtpGL.Value = DateTime.Today;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A future date leaves DialogResult unset, so the dialog stays open for another
            // choice.
            if (validateInput())
            {
                if (account.GenerateGeneralLedger(targetDay))
                {
                    this.DialogResult = DialogResult.OK;
                }
                else this.DialogResult = DialogResult.Cancel;
            }
        }

        private bool validateInput()
        {
            // .Date drops the time part, so the comparison with Today is by day only; today itself
            // passes.
            targetDay = dtpGL.Value.Date;

            if (targetDay > DateTime.Today)
            {
                MessageBox.Show(Language.Get("TheDateMustBeNotLateThanToday", Properties.Resources.TheDateMustBeNotLateThanToday));
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerateGL));
            this.label10 = new System.Windows.Forms.Label();
            this.dtpGL = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // dtpGL
            // 
            this.dtpGL.AccessibleDescription = null;
            this.dtpGL.AccessibleName = null;
            resources.ApplyResources(this.dtpGL, "dtpGL");
            this.dtpGL.BackgroundImage = null;
            this.dtpGL.CalendarFont = null;
            this.dtpGL.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpGL.Name = "dtpGL";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblAccountName
            // 
            this.lblAccountName.AccessibleDescription = null;
            this.lblAccountName.AccessibleName = null;
            resources.ApplyResources(this.lblAccountName, "lblAccountName");
            this.lblAccountName.Name = "lblAccountName";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmGenerateGL
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dtpGL);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAccountName);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "frmGenerateGL";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmGenerateGL_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
