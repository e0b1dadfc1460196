/*
 * Shows a product's modifier groups, one ModifierGroupControl each, stacked in a panel, and closes
 * with OK once every group accepts its picks, which callers read through SelectedModifierItems.
 * The width follows a column count read from config and never below 4, and the height follows the
 * total height of the group controls. A group's AddNewChanged event rebuilds every group without
 * default picks. btnHW closes with Ignore and sets FlagShowOption so the caller can tell that
 * outcome from OK and Cancel.
 */
namespace BELVANIA.Forms
{
    using BELVANIA.Business;
    using BELVANIA.Forms.Controls;
    using BELVANIA.ValnoLor;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class frmPickModifier : Form
    {
        private FlowLayoutPanel fpnlMGs;
        private Panel pnlBottom;
        private Label lblProductName;
        private Label lblErrMsg;
        private Button btnCancel;
        public Button btnOK;
        private Label lblSetting;
        public Button btnHW;
        private bool _FlagShowOption = false;
        private int modifierGroupCount;
        private Product mainProduct = null;
        private SalesOrderItem salesOrderItem = null;
        /// <summary>
        /// The group controls currently shown, in the product's group order; cleared and refilled
        /// with the panel on each rebuild.
        /// </summary>
        private List<ModifierGroupControl> mgcList = new List<ModifierGroupControl>();
        private int ColCount = 4;
        private IContainer components = null;

        private frmPickModifier()
        {
            this.InitializeComponent();

            Language.Set(this);
        }

        public frmPickModifier(Product product) : this()
        {
            ColCount = AppConfiguration.GetValue("ModifierColumnCount", ColCount);
            if (ColCount < 4) ColCount = 4;
            this.mainProduct = product;
            this.modifierGroupCount = this.mainProduct.ModifierGroups.Count;
            // Each column beyond 4 adds 110 pixels, so 6 columns give 448 + 2 * 110 = 668.
            this.Width = 448 + (ColCount - 4) * 110;
            this.lblProductName.Text = product.Name;
            // true lets each group start with its default picks; every later rebuild passes false.
            this.showModifierGroup(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In Take dispatch mode the groups are not validated and OK always closes the dialog.
            if (App.OrderDispatchMode == DispatchMode.Take || this.validateInput())
            {
                base.DialogResult = DialogResult.OK;
            }
        }

        private void frmPickModifier_Load(object sender, EventArgs e)
        {
            this.lblErrMsg.Text = string.Empty;
            this.lblProductName.Left = (this.Width - this.lblProductName.Width) / 2;
        }

        private List<Product> getSelectedModifiers()
        {
            List<Product> list = new List<Product>();
            foreach (ModifierGroupControl control in this.mgcList)
            {
                list.AddRange(control.SelectedModifiers);
            }
            return list;
        }

        private void mgc_AddNewChanged(object sender, EventArgs e)
        {
            this.showModifierGroup(false);
        }

        /// <summary>
        /// Throws away the current controls and creates new ones from mainProduct.ModifierGroups;
        /// the sold-out ids are fetched once and shared by every group control.
        /// </summary>
        private void showModifierGroup(bool initDefaultSelect)
        {
            this.mgcList.Clear();
            this.fpnlMGs.Controls.Clear();
            ModifierGroupControl control = null;
            int num = 0;
            int top = 0;
            int left = 0;

            List<int> soldOutModifierIds = new Product().GetSlodOut();

            foreach (ModifierGroup group in this.mainProduct.ModifierGroups)
            {                
                control = new ModifierGroupControl(group, initDefaultSelect,ColCount, soldOutModifierIds);
                control.AddNewChanged += new EventHandler(this.mgc_AddNewChanged);
                control.Left = left;
                control.Top = top;
                control.Width = this.fpnlMGs.Width - 10;
                this.fpnlMGs.Controls.Add(control);
                num += control.Height;
                top += control.Height;
                this.mgcList.Add(control);
            }
            // The form height is the summed group heights plus a fixed 0xa5 pixels.
            this.Height = num + 0xa5;
        }

        private void showOrderItemSubItems()
        {
            Product relatedProduct = null;
            foreach (ModifierGroupControl control in this.mgcList)
            {
                ModifierGroup modifierGroup = control.ModifierGroup;
                foreach (SalesOrderItem item in this.salesOrderItem.ModifierItems)
                {
                    relatedProduct = item.RelatedProduct;
                    if (relatedProduct.RelatedModifierGroup.Id == modifierGroup.Id)
                    {
                        control.SelectModifier(relatedProduct);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a new column count starting at the current one and saves it to config for later
        /// forms, then resizes, rebuilds the groups without default picks and recentres the form in
        /// its screen's working area. The number dialog is disposed whether or not OK was chosen.
        /// </summary>
        private void lblSetting_Click(object sender, EventArgs e)
        {
            FrmGetNumber fn = new FrmGetNumber(Language.Get("ModifierColumns","Modifier Columns"),ColCount, 4);
            if (fn.ShowDialog() == DialogResult.OK)
            {
                ColCount = fn.Number;
                new Configuration().SaveConfig("ModifierColumnCount", ColCount.ToString(), ConfigValueType.Number);
                this.fpnlMGs.Controls.Clear();
                this.modifierGroupCount = this.mainProduct.ModifierGroups.Count;
                this.Width = 448 + (ColCount - 4) * 110;
                this.showModifierGroup(false);
                this.Location = new System.Drawing.Point((Screen.GetWorkingArea(this).Width - this.Width) / 2, (Screen.GetWorkingArea(this).Height - this.Height) / 2);
            }
            fn.Dispose();
        }

        /// <summary>
        /// Stops at the first group whose input is invalid and appends that control's text to the
        /// message; success clears the message.
        /// </summary>
        private bool validateInput()
        {
            foreach (ModifierGroupControl control in this.mgcList)
            {
                if (!control.InputValid)
                {
                    this.lblErrMsg.Text = Language.Get("PleaseReSelectModifierInBelowModifierGroup", Properties.Resources.PleaseReSelectModifierInBelowModifierGroup)+ control;
                    return false;
                }
            }
            this.lblErrMsg.Text = "";
            return true;
        }
        /// <summary>
        /// DialogResult.Ignore closes the form as a third outcome, and the flag lets the caller
        /// check for it.
        /// </summary>
        private void btnHW_Click(object sender, EventArgs e)
        {
            this._FlagShowOption = true;
            base.DialogResult = DialogResult.Ignore;
        }

        public bool FlagShowOption
        {
            get
            {
                return this._FlagShowOption;
            }
        }

        /// <summary>
        /// Builds a new list on every read, concatenating each group's picks in group order.
        /// </summary>
        public List<Product> SelectedModifierItems
        {
            get
            {
                return this.getSelectedModifiers();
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPickModifier));
            this.fpnlMGs = new FlowLayoutPanel();
            this.pnlBottom = new Panel();
            this.btnOK = new Button();
            this.lblErrMsg = new Label();
            this.lblProductName = new Label();
            this.btnCancel = new Button();
            this.lblSetting = new Label();
            this.btnHW = new Button();
            this.pnlBottom.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.fpnlMGs, "fpnlMGs");
            this.fpnlMGs.BackColor = System.Drawing.Color.FromArgb(0xf7, 0xff, 0xff);
            this.fpnlMGs.BorderStyle = BorderStyle.FixedSingle;
            this.fpnlMGs.Name = "fpnlMGs";
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.lblErrMsg);
            this.pnlBottom.Name = "pnlBottom";
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.Name = "lblProductName";
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            resources.ApplyResources(this.lblSetting, "lblSetting");
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Click += new EventHandler(this.lblSetting_Click);
            resources.ApplyResources(this.btnHW, "btnHW");
            this.btnHW.Name = "btnHW";
            this.btnHW.UseVisualStyleBackColor = true;
            this.btnHW.Click += new EventHandler(this.btnHW_Click);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(0xe0, 0xe0, 0xe0);
            resources.ApplyResources(this, "$this");
            base.ControlBox = false;
            base.Controls.Add(this.btnHW);
            base.Controls.Add(this.lblSetting);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.lblProductName);
            base.Controls.Add(this.pnlBottom);
            base.Controls.Add(this.fpnlMGs);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "frmPickModifier";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmPickModifier_Load);
            this.pnlBottom.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
