/*
 * Provides the modal dialog for creating a new Discount or editing an existing one. On load, init
 * fills the two combo boxes, then either fillDiscountInfo copies the given discount into the
 * controls or defaults are set for a new one. Changing the value-type selection swaps between the
 * quantity and non-quantity panels. On OK, validateInput parses and checks the controls into the
 * private fields, and only if it succeeds are those fields copied onto newDiscount and
 * DialogResult set to OK. Callers read the result through NewDiscount; in edit mode the object
 * passed in is the one that gets changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public partial class frmDiscountDetail : Form
    {
        /// <summary>
        /// Holds the discount being edited, or, after Load, the fresh instance for a new one;
        /// btnOK_Click writes the validated values onto it.
        /// </summary>
        private Discount newDiscount = null;
        private bool isEditMode = false;

        /// <summary>
        /// Working copies filled by validateInput as it checks each control and read by
        /// btnOK_Click. minQuantity and maxQuantity are only assigned for the quantity value type,
        /// so for other types they keep their last assigned value, which is 0 until a quantity
        /// validation has run.
        /// </summary>
        private string discountName;
        private string discountDesc;
        private int discountTypeId;
        private int discountValueTypeId;
        private int minQuantity;
        private int maxQuantity;
        private decimal discountValue;
        private bool isDiscountTaxable;
        private bool isForEntireOrder;
        private bool isForOrderItem;

        public frmDiscountDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }

        /// <summary>
        /// Runs the default constructor first so the controls exist, then marks edit mode; the
        /// discount is copied into the controls later by the Load handler, not here.
        /// </summary>
        public frmDiscountDetail(Discount discount)
            : this()
        {
            newDiscount = discount;
            isEditMode = true;
        }

        public Discount NewDiscount
        {
            get
            {
                // Cancel, Escape or the close box leave DialogResult other than OK, so callers get
                // null, and because fields are only copied on a successful OK, a passed-in
                // discount is left unchanged in that case.
                if (DialogResult == DialogResult.OK)
                    return newDiscount;
                else
                    return null;
            }
        }

        private void DiscountDetailForm_Load(object sender, EventArgs e)
        {
            // init must run first, because fillDiscountInfo looks up the discount's type among the
            // combo items that init adds.
            init();

            // The prize-rate box is editable only when this configuration flag is set, defaulting
            // to false; its text is still saved on OK either way.
            tPrizeRate.Enabled = AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false);

            if (isEditMode)
            {
                fillDiscountInfo(newDiscount);
                // A discount with a negative Id gets a fixed value of 0: the box is locked at 0
                // and validateInput skips parsing it for the percentage and flat types.
                if (newDiscount.Id < 0)
                {
                    discountValue = 0;
                    txtDiscountValue.Text = "0";
                    txtDiscountValue.Enabled = false;
                }
            }
            else
            {
                // Selecting index 0 fires cbDiscountValueType_SelectedIndexChanged, which clears
                // the value box and checks both order checkboxes; newDiscount is still null here,
                // which the handler tolerates because it only reads it in edit mode.
                cbDiscountValueType.SelectedIndex = 0;
                ckDiscountTaxable.Checked = true;

                // Created after the selection above for that reason; the quantity defaults are
                // prefilled for when the user switches to the quantity type.
                newDiscount = new Discount();
                txtQtyDiscountValue.Text = "1";
                txtMaxQuantity.Text = "999";
            }

            // Without edit permission the dialog is view-only: OK and the discount-type editor are
            // disabled, while Cancel still works.
            if (!App.HasPermission("Discount", PermissionType.Edit))
            {
                btnOK.Enabled = false;
                btnMoreDiscountType.Enabled = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // validateInput both checks and stores the parsed values into the fields, so it must
            // run before any of them is copied; on failure it leaves a message in lblErrMsg and
            // the dialog stays open.
            if (validateInput())
            {
                newDiscount.Name = discountName;
                newDiscount.Description = discountDesc;
                newDiscount.DiscountTypeID = discountTypeId;
                newDiscount.DiscountValueTypeID = discountValueTypeId;
                newDiscount.DiscountValue = discountValue;
                newDiscount.MaximumQuantity = maxQuantity;
                newDiscount.MinimumQuantity = minQuantity;
                newDiscount.IsDiscountTaxable = isDiscountTaxable;
                newDiscount.FlagOrderDiscount = isForEntireOrder;
                newDiscount.FlagOrderItemDiscount = isForOrderItem;
                newDiscount.FlagIsGiftCard = ChkisGiftCard.Checked;
                newDiscount.PrizeRate = tPrizeRate.Text.Trim();

                // Setting DialogResult closes a form shown with ShowDialog, so the dialog ends
                // here.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnMoreDiscountType_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, in which case the type dialog opens
            // blank to create a new type.
            DiscountType discountType = cbDiscountType.SelectedItem as DiscountType;

            frmDiscountType form;
            if (discountType != null)
                form = new frmDiscountType(discountType);
            else
                form = new frmDiscountType();

            form.ShowDialog();

            // Reloaded after the modal dialog closes so added or changed types appear, skipping Id
            // 0 as init does; clearing Items also drops the current selection, so the user must
            // pick a type again before OK passes validation.
            List<DiscountType> list = new DiscountType().GetAll();
            cbDiscountType.Items.Clear();
            foreach (DiscountType item in list)
            {
                if (item.Id != 0)
                    cbDiscountType.Items.Add(item);
            }
        }

        private void cbDiscountValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is value type id 3, the quantity type; indexes map to ids as index + 1, the
            // same rule validateInput uses.
            if (cbDiscountValueType.SelectedIndex == 2)
            {
                pnlQuantityDiscount.Visible = true;
                pnlNonQuantityDiscount.Visible = false;
                if (isEditMode)
                    txtDiscountValue.Text = newDiscount.DiscountValue.ToString();
                else
                    txtDiscountValue.Text = string.Empty;

                // Quantity discounts may not apply to the entire order or to an order item, and
                // validateInput rejects either box being checked, so both are cleared and locked
                // here.
                ckOnEntireOrder.Checked = ckOnOrderItem.Checked = ckOnEntireOrder.Enabled = ckOnOrderItem.Enabled = false;
            }
            else
            {
                pnlQuantityDiscount.Visible = false;
                pnlNonQuantityDiscount.Visible = true;

                // Indexes 0 and 1 both restore the stored value when editing, or clear it for a
                // new discount, so switching type back and forth in edit mode shows the original
                // value again.
                if (cbDiscountValueType.SelectedIndex == 0)
                {
                    if (isEditMode)
                        txtDiscountValue.Text = newDiscount.DiscountValue.ToString();
                    else
                        txtDiscountValue.Text = string.Empty;
                }

                if (cbDiscountValueType.SelectedIndex == 1)
                {
                    if (isEditMode)
                        txtDiscountValue.Text = newDiscount.DiscountValue.ToString();
                    else
                        txtDiscountValue.Text = string.Empty;
                }

                // Leaving the quantity type re-enables and checks both boxes regardless of the
                // discount's own flags, which is why fillDiscountInfo assigns those flags after
                // selecting the value type.
                ckOnEntireOrder.Enabled = ckOnOrderItem.Enabled = true;
                ckOnEntireOrder.Checked = ckOnOrderItem.Checked = true;
            }
        }

        private void init()
        {
            List<DiscountType> discountTypes = new DiscountType().GetAll();

            foreach (DiscountType item in discountTypes)
            {
                if (item.Id != 0)
                    cbDiscountType.Items.Add(item);
            }

            // Added in this order so that SelectedIndex 0, 1 and 2 correspond to value type ids 1,
            // 2 and 3.
            cbDiscountValueType.Items.Add(Discount.DiscountValueTypeName1);
            cbDiscountValueType.Items.Add(Discount.DiscountValueTypeName2);
            cbDiscountValueType.Items.Add(Discount.DiscountValueTypeName3);
        }

        /// <summary>
        /// Checks the controls in a fixed order and stops at the first failure, showing a localized
        /// message, focusing the offending control and returning false; fields checked earlier may
        /// already be assigned when a later one fails.
        /// </summary>
        private bool validateInput()
        {
            discountName = txtDiscountName.Text.Trim();
            if (discountName == string.Empty)
            {
                lblErrMsg.Text = Language.Get("PleaseInputTheDiscountName", Resources.PleaseInputTheDiscountName);
                txtDiscountName.Focus();
                return false;
            }

            // When editing, a match carrying the discount's own Id is allowed so an unchanged name
            // still passes; any other active discount with this name rejects it.
            Discount existDiscount = new Discount().GetActiveDiscountByName(discountName);
            if (isEditMode)
            {
                if (existDiscount != null && (existDiscount.Id != newDiscount.Id))
                {
                    lblErrMsg.Text = Language.Get("TheSameNameDiscountHasExists", Resources.TheSameNameDiscountHasExists);
                    txtDiscountName.Focus();
                    return false;
                }
            }
            else
            {
                if (existDiscount != null)
                {
                    lblErrMsg.Text = Language.Get("TheSameNameDiscountHasExists", Resources.TheSameNameDiscountHasExists);
                    txtDiscountName.Focus();
                    return false;
                }
            }

            discountDesc = txtDiscountDesc.Text.Trim();

            if (cbDiscountType.SelectedIndex != -1)
            {
                DiscountType discountType = cbDiscountType.SelectedItem as DiscountType;

                discountTypeId = discountType.Id;
            }
            else
            {
                lblErrMsg.Text = Language.Get("PleaseSelectADiscountType", Resources.PleaseSelectADiscountType);
                cbDiscountType.Focus();
                return false;
            }

            // For example, index 1 gives id 2, the flat amount type.
            discountValueTypeId = cbDiscountValueType.SelectedIndex + 1;

            //valid discount value
            if (discountValueTypeId == 1)
            {
                try
                {
                    // A negative Id stores 0 without parsing the box, matching the locked box set
                    // up in the Load handler.
                    if (newDiscount.Id < 0)
                    {
                        discountValue = 0;
                    }
                    else
                    {
                        // Convert.ToDecimal throws on empty or non-numeric text, and the catch
                        // reports it; accepted values are above 0 and at most 100, so 0.5 passes
                        // while 0 or 101 fail.
                        discountValue = Convert.ToDecimal(txtDiscountValue.Text.Trim());
                        if (discountValue <= 0 || discountValue > 100)
                        {
                            lblErrMsg.Text = Language.Get("PercentageDiscountMustBeBetween1And100", Resources.PercentageDiscountMustBeBetween1And100);
                            txtDiscountValue.Focus();
                            return false;
                        }
                    }
                }
                catch
                {
                    lblErrMsg.Text = Language.Get("PleaseInputAIntegerValue", Resources.PleaseInputAIntegerValue);
                    txtDiscountValue.Focus();
                    return false;
                }
            }

            if (discountValueTypeId == 2)
            {
                try
                {
                    if (newDiscount.Id < 0)
                    {
                        discountValue = 0;
                    }
                    else
                    {
                        discountValue = Convert.ToDecimal(txtDiscountValue.Text.Trim());
                        if (discountValue <= 0)
                        {
                            lblErrMsg.Text = Language.Get("FlatAmountValueMustBeLargerThanZero", Resources.FlatAmountValueMustBeLargerThanZero);
                            txtDiscountValue.Focus();
                            return false;
                        }
                        // Upper limit for a flat amount: 99999999.99 is accepted, 100000000 fails.
                        if (discountValue > 99999999.99M)
                        {
                            lblErrMsg.Text = Language.Get("FlatAmountValueMustBeLessThan9999999999",Resources.FlatAmountValueMustBeLessThan9999999999);
                            txtDiscountValue.Focus();
                            return false;
                        }
                    }
                }
                catch
                {
                    lblErrMsg.Text = Language.Get("PleaseInputADecimalValue",Resources.PleaseInputADecimalValue);
                    txtDiscountValue.Focus();
                    return false;
                }
            }

            if (discountValueTypeId == 3)
            {
                //Quantity
                try
                {
                    // Parsed as an integer, so text such as 1.5 throws and is reported; the int is
                    // widened to decimal for storage.
                    discountValue = Convert.ToInt32(txtQtyDiscountValue.Text.Trim());
                    if (discountValue <= 0)
                    {
                        lblErrMsg.Text = Language.Get("QuantityDiscountMustBeLargerThanZero",Resources.QuantityDiscountMustBeLargerThanZero);
                        txtQtyDiscountValue.Focus();
                        return false;
                    }
                }
                catch
                {
                    lblErrMsg.Text = Language.Get("PleaseInputAIntegerValue",Resources.PleaseInputAIntegerValue);
                    txtQtyDiscountValue.Focus();
                    return false;
                }

                try
                {
                    // Maximum quantity must be from 1 to 999, and the minimum below must be at
                    // least 1.
                    maxQuantity = Convert.ToInt32(txtMaxQuantity.Text.Trim());
                    if (maxQuantity <= 0 || maxQuantity > 999)
                    {
                        lblErrMsg.Text = Language.Get("MaxQuantityMustBeBetween1And999",Resources.MaxQuantityMustBeBetween1And999);
                        txtMaxQuantity.Focus();
                        return false;
                    }
                }
                catch
                {
                    lblErrMsg.Text = Language.Get("PleaseInputAIntegerValue",Resources.PleaseInputAIntegerValue);
                    txtMaxQuantity.Focus();
                    return false;
                }

                try
                {
                    minQuantity = Convert.ToInt32(txtMinQuantity.Text.Trim());
                    if (minQuantity < 1)
                    {
                        lblErrMsg.Text = Language.Get("BoughtCountMustBeLargerThanOne",Resources.BoughtCountMustBeLargerThanOne);
                        txtMinQuantity.Focus();
                        return false;
                    }
                }
                catch
                {
                    lblErrMsg.Text = Language.Get("PleaseInputAIntegerValue",Resources.PleaseInputAIntegerValue);
                    txtMinQuantity.Focus();
                    return false;
                }

                // The boxes can still be checked here when fillDiscountInfo set them from a stored
                // discount after the value-type handler had cleared them.
                if (ckOnEntireOrder.Checked)
                {
                    lblErrMsg.Text = Language.Get("QuantityDiscountCanTBeAppliedOnEntireOrder",Resources.QuantityDiscountCanTBeAppliedOnEntireOrder);
                    ckOnEntireOrder.Focus();
                    return false;
                }
                if (ckOnOrderItem.Checked)
                {
                    lblErrMsg.Text = Language.Get("QuantityDiscountCanTBeAppliedOnOrderItem",Resources.QuantityDiscountCanTBeAppliedOnOrderItem);
                    ckOnOrderItem.Focus();
                    return false;
                }
            }

            // Read last, for every value type; for the quantity type both order flags are known to
            // be false by this point.
            isDiscountTaxable = ckDiscountTaxable.Checked;
            isForEntireOrder = ckOnEntireOrder.Checked;
            isForOrderItem = ckOnOrderItem.Checked;

            return true;
        }

        private void fillDiscountInfo(Discount dst)
        {
            #region Load Discount Type
            // Matches the stored DiscountTypeID against the listed items; if none matches, for
            // example a type with Id 0 that init skipped, the selection stays empty and validation
            // will ask for a type.
            for (int i = 0; i < cbDiscountType.Items.Count; i++)
            {
                DiscountType type = cbDiscountType.Items[i] as DiscountType;
                if (type != null && type.Id == dst.DiscountTypeID)
                {
                    cbDiscountType.SelectedIndex = i;
                    break;
                }
            }
            #endregion

            #region Load Discount Value Type
            for (int i = 0; i < cbDiscountValueType.Items.Count; i++)
            {
                // Selects value type id minus 1, which fires the value-type handler; that handler
                // overwrites the value box and the order checkboxes, so the assignments below must
                // stay after this.
                cbDiscountValueType.SelectedIndex = dst.DiscountValueTypeID - 1;
            }
            #endregion

            txtDiscountName.Text = dst.Name;
            txtDiscountDesc.Text = dst.Description;
            tPrizeRate.Text = dst.PrizeRate;

            if (newDiscount.DiscountValueTypeID == 3)
            {
                // Casting to double drops trailing zeros, so a stored 2.00 shows as 2 rather than
                // 2.00, which Convert.ToInt32 in validateInput could not parse.
                txtQtyDiscountValue.Text = ((double)dst.DiscountValue).ToString();
                txtMaxQuantity.Text = dst.MaximumQuantity.ToString();
                txtMinQuantity.Text = dst.MinimumQuantity.ToString();
            }
            else
            {
                if (newDiscount.DiscountValueTypeID == 2)
                    txtDiscountValue.Text = dst.DiscountValue.ToString();
                if (newDiscount.DiscountValueTypeID == 1)
                    txtDiscountValue.Text = dst.DiscountValue.ToString();
            }
            ckDiscountTaxable.Checked = dst.IsDiscountTaxable;
            ckOnEntireOrder.Checked = dst.FlagOrderDiscount;
            ckOnOrderItem.Checked = dst.FlagOrderItemDiscount;
            ChkisGiftCard.Checked = dst.FlagIsGiftCard;
        }

        /// <summary>
        /// Positions the lower controls for the layout with or without the quantity row: showing it
        /// makes the value panel 25 pixels taller (80 versus 55) and moves the checkboxes, message,
        /// buttons and form height down by 30.
        /// </summary>
        private void setHeight(bool displayQtyDiscountValue)
        {
            int temp;
            if (displayQtyDiscountValue) //display row Qty 
            {
                flPnlDiscountValue.Height = 80;
                ckOnEntireOrder.Top = 241;
                ckOnOrderItem.Top = 264;
                ckDiscountTaxable.Top = 287;
                lblErrMsg.Top = 310;
                btnOK.Top = btnCancel.Top = temp = 335;
                this.Height = 415;
            }
            else
            {
                flPnlDiscountValue.Height = 55;
                ckOnEntireOrder.Top = 211;
                ckOnOrderItem.Top = 234;
                ckDiscountTaxable.Top = 257;
                lblErrMsg.Top = 280;
                btnOK.Top = btnCancel.Top = temp = 305;
                this.Height = 385;
            }
        }

    }
}
