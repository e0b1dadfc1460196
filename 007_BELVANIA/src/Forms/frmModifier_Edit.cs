/*
 * Edits the modifiers attached to one sales order item. It builds one ModifierGroupControl per
 * modifier group of the product, stacks them in fpnlMGs and preselects the modifiers the item
 * already has. On OK it replaces the item's ModifierItems with new items made from the current
 * selections and recalculates the item. The column count comes from the "ModifierColumnCount"
 * setting, at least 4, and drives both the group controls and the form width; the setting label
 * lets the user change it, save it and rebuild the groups. mgcList holds the built controls, and
 * selection, validation and SelectedModifierItems all read from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BELVANIA;
using BELVANIA.ValnoLor;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class frmModifier_Edit : Form
    {
        Product mainProduct = null;
        SalesOrderItem salesOrderItem = null;
        List<BELVANIA.Forms.Controls.ModifierGroupControl> mgcList = new List<BELVANIA.Forms.Controls.ModifierGroupControl>();
        int modifierGroupCount = 0;
        int ColCount = 4;

        frmModifier_Edit()
        {
            InitializeComponent();
            Language.Set(this);
        }
        public frmModifier_Edit(Product product, SalesOrderItem SalesOrderItem)
            : this()
        {
            // Values below 4 are raised to 4, and the width grows by 110 per extra column, so 6
            // columns give 448 + 2 * 110 = 668.
            ColCount = AppConfiguration.GetValue("ModifierColumnCount", ColCount);
            if (ColCount < 4) ColCount = 4;
            mainProduct = product;
            salesOrderItem = SalesOrderItem;
            modifierGroupCount = mainProduct.ModifierGroups.Count;
            this.Width = 448 + (ColCount - 4) * 110;
            lblProductName.Text = product.Name;
            // Must run before showOrderItemSubItems, which walks the mgcList that this call fills.
            showModifierGroup(true);
            showOrderItemSubItems();
        }

        #region properties

        /// <summary>
        /// Recomputed from the group controls on each read.
        /// </summary>
        public List<Product> SelectedModifierItems
        {
            get { return getSelectedModifiers(); }
        }

        #endregion

        private void showModifierGroup(bool initDefaultSelect)
        {
            BELVANIA.Forms.Controls.ModifierGroupControl mgc = null;
            int Left = 0;
            int Top = 0;
            int maxHeight = 0;

            // Fetched once and shared by every group control built in this pass.
            List<int> soldOutOption = new Product().GetSlodOut();
            foreach (ModifierGroup mg in mainProduct.ModifierGroups)
            {
                mgc = new BELVANIA.Forms.Controls.ModifierGroupControl(mg, false, ColCount, soldOutOption);
                mgc.Left = Left;
                mgc.Top = Top;
                mgc.Width = fpnlMGs.Width - 10;
                fpnlMGs.Controls.Add(mgc);

                // Form height is the summed group heights plus 165, so three groups of 120 give
                // 525.
                maxHeight += mgc.Height;
                Top += mgc.Height;
                mgcList.Add(mgc);
            }

            this.Height = maxHeight + 165;
        }

        private void showOrderItemSubItems()
        {
            Product p = null;

            foreach (BELVANIA.Forms.Controls.ModifierGroupControl mgc in mgcList)
            {
                BELVANIA.Business.ModifierGroup myGroup = mgc.ModifierGroup;
                foreach (SalesOrderItem soi in salesOrderItem.ModifierItems)
                {
                    p = soi.RelatedProduct;
                    // Matches by modifier group Id, so an existing modifier whose group has no
                    // control here stays unselected.
                    if (p.RelatedModifierGroup.Id == myGroup.Id)
                        mgc.SelectModifier(p);
                }
            }
        }

        private List<Product> getSelectedModifiers()
        {
            List<Product> selectedItems = new List<Product>();

            foreach (BELVANIA.Forms.Controls.ModifierGroupControl mgc in mgcList)
            {
                // Results follow group order, then each control's own order.
                selectedItems.AddRange(mgc.SelectedModifiers);
            }

            return selectedItems;
        }

        private bool validateInput()
        {
            foreach (BELVANIA.Forms.Controls.ModifierGroupControl mgc in mgcList)
            {
                // Stops at the first invalid group and names it by appending the control's string
                // form to the localized message.
                if (!mgc.InputValid)
                {
                    lblErrMsg.Text = Language.Get("PleaseReSelectModifierInBelowModifierGroup", Properties.Resources.PleaseReSelectModifierInBelowModifierGroup) + mgc;
                    return false;
                }
            }
            lblErrMsg.Text = "";
            return true;
        }

        #region event handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In StoreView dispatch mode validation is skipped. Otherwise a failed check leaves
            // the dialog open and the item unchanged.
            if (App.OrderDispatchMode == DispatchMode.StoreView || validateInput())
            {
                // Old sub-items are dropped rather than merged. Each selected product becomes a
                // fresh sub-item tied to the parent's sales order and its SalesOrderID, and
                // CalculateSelf runs only after the list is complete.
                salesOrderItem.ModifierItems.Clear();
                foreach (Product p in SelectedModifierItems)
                {
                    SalesOrderItem sub = App.POS.InitSalesOrderItem(ref salesOrderItem.RelatedSalesOrder, p);
                    sub.SalesOrderID = salesOrderItem.SalesOrderID;
                    salesOrderItem.ModifierItems.Add(sub);
                }
                salesOrderItem.CalculateSelf();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmPickModifier_Load(object sender, EventArgs e)
        {
            lblErrMsg.Text = string.Empty;
            // Centres the name using the width set in the constructor.
            lblProductName.Left = (this.Width - lblProductName.Width) / 2;
        }
        #endregion

        private void lblSetting_Click(object sender, EventArgs e)
        {
            FrmGetNumber gf = new FrmGetNumber(Language.Get("ModifierColumns", "Modifier Columns"), ColCount, 4);
            if (gf.ShowDialog() == DialogResult.OK)
            {
                // Saved so that later dialogs start with this count. The controls and list are
                // then cleared and rebuilt, and the form is recentred in the screen's working
                // area, because the new width and height change its size. showOrderItemSubItems is
                // not called again here.
                ColCount = gf.Number;
                new BELVANIA.Business.Configuration().SaveConfig("ModifierColumnCount", ColCount.ToString(), ConfigValueType._int);
                this.fpnlMGs.Controls.Clear();
                mgcList.Clear();
                modifierGroupCount = mainProduct.ModifierGroups.Count;
                this.Width = 448 + (ColCount - 4) * 110;
                showModifierGroup(false);
                this.Location = new Point((Screen.GetWorkingArea(this).Width - this.Width) / 2, (Screen.GetWorkingArea(this).Height - this.Height) / 2);
            }
            // Disposed whatever the dialog result.
            gf.Dispose();
        }
    }
}
