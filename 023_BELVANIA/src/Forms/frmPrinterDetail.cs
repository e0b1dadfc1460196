/*
 * A dialog for creating or editing one Printer record. The constructors fill the combo boxes and
 * choose between new and edit mode, the Load handler copies the record into the controls, and the
 * OK handler runs validateInput before copying the controls back and calling Insert or Update.
 * validateInput and btnOK_Click share the name and monitor fields: validation parses into them and
 * saving reads them, so validation must run first. Some change handlers write into the Printer
 * straight away, but only OK persists it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    public partial class frmPrinterDetail : Form
    {
        #region Fields

        /// <summary>
        /// The record being edited; in add mode it stays null until the Load handler creates it.
        /// Change handlers dereference it, so they rely on it being set before they fire.
        /// </summary>
        private Printer newPrinter = null;
        /// <summary>
        /// Selects Update over Insert in btnOK_Click and changes how the duplicate-name check
        /// treats a matching record.
        /// </summary>
        private bool isEditMode = false;
        /// <summary>
        /// Set only when the trimmed name differs from the record's current name; read through
        /// DataIsChanged.
        /// </summary>
        private bool dataIsChanged = false;
        /// <summary>
        /// The four fields below are filled by validateInput and then read by btnOK_Click.
        /// </summary>
        private string printerName = string.Empty;
        private bool kitchenMonitorEnable = false;
        private string monitorAddress = string.Empty;
        private int monitorPort;

        #endregion

        #region Constructors
        public frmPrinterDetail()
        {
            InitializeComponent();
            // Called after InitializeComponent so that translated texts replace the ones the
            // designer resources applied.
            Language.Set(this);

            // The item order matters, because SelectedIndex is stored as PrintMode; index 0 is the
            // prompt entry.
            string[] printingModeArrays = new string[] { Language.Get("frmPrinterDetail.SelectPrintingMode", "Select printing mode"), Language.Get("frmPrinterDetail.PrintAllItemsAtOnce", "Print All Items at once"), Language.Get("frmPrinterDetail.PrintEachItemSeparately", "Print Each Item Separately"), Language.Get("frmPrinterDetail.PrintItemsByProductCategory", "Print Items By Product Category") };
            cbPrintingMode.Items.AddRange(printingModeArrays);

            // Index order is stored as PrinterType and drives the cases in
            // cmbPrinterType_SelectedIndexChanged: 0 Kitchen, 1 Check Out, 2 Customer, 3 Confirm,
            // 4 Kitchen Confirm.
            string[] printerTypeArrays = new string[] { Language.Get("frmPrinterDetail.PrinterType.Kitchen", "Kitchen"), Language.Get("frmPrinterDetail.PrinterType.CheckOut", "Check Out"), Language.Get("frmPrinterDetail.PrinterType.Customer", "Customer"), Language.Get("frmPrinterDetail.PrinterType.Confirm", "Confirm"), Language.Get("frmPrinterDetail.PrinterType.KitchenConfirm", "Kitchen Confirm") };
            cmbPrinterType.Items.AddRange(printerTypeArrays);

            List<Printer> printers = Printer.GetAll();
            // A placeholder with Id 0 is put at the front, so selecting it saves 0 as the second
            // printer Id.
            Printer nullPrinter = new Printer();
            nullPrinter.Name = "不打印";
            nullPrinter.Id = 0;
            printers.Insert(0, nullPrinter);
            // The list is bound here, before Load runs, so that Load can search it by Id.
            cmbPrintItemListToSecond.DataSource = printers;
            cmbPrintItemListToSecond.DisplayMember = "Name";
            cmbPrintItemListToSecond.ValueMember = "Id";
        }

        public frmPrinterDetail(Printer printer)
            : this()
        {
            // Runs after the parameterless constructor has built the controls; the Load handler
            // then fills them from this instance.
            newPrinter = printer;
            isEditMode = true;
        }

        #endregion

        public bool DataIsChanged
        {
            // Gives false unless the dialog closed with OK, so a cancelled edit never reports a
            // change.
            get
            {
                if (this.DialogResult == DialogResult.OK)
                    return dataIsChanged;
                else
                    return false;
            }
        }

        #region Private Methods

        private void frmPrinterDetail_Load(object sender, EventArgs e)
        {
            this.lblErrMsg.Text = string.Empty;

            // Sizes are strings, and btnOK_Click turns SelectedValue back into an int, for example
            // "58" becomes 58.
            List<string> pageSizeList = new List<string>();
            pageSizeList.Add("80");
            pageSizeList.Add("76");
            pageSizeList.Add("58");

            cmbPagerSize.DataSource = pageSizeList;
            cmbPagerSize.Refresh();

            if (isEditMode)
            {
               
            }
            else
            {
                newPrinter = new Printer();
            }

            // Assigning Checked and SelectedIndex below can raise the change handlers, which write
            // the same values back into newPrinter.
            this.txtPrinterName.Text = newPrinter.Name;
            this.txtMonitorAddress.Text = newPrinter.KitchenMonitorAddress;
            this.txtMonitorPort.Text = newPrinter.KitchenMonitorPort.ToString();
            this.cbKitchenMonitorEnable.Checked = newPrinter.FlagKitchenMonitorEnable;
            this.chkFlagPrintComboLine.Checked = newPrinter.FlagPrintComboLine;
            this.cbFlagIncrease.Checked = newPrinter.FlagIncrease;
            this.chkMoveTable.Checked = newPrinter.FlagDetail;
            // PrintMode must be a valid index (0 to 3, or -1), otherwise the ComboBox throws.
            this.cbPrintingMode.SelectedIndex = newPrinter.PrintMode;
            // Setting the type also runs cmbPrinterType_SelectedIndexChanged, which enables or
            // disables the options that apply to that type.
            this.cmbPrinterType.SelectedIndex = newPrinter.PrinterType;


            this.chkPrintItemListByCustomer.Checked = newPrinter.FlagPrintItemListByCustomerPrinter;
            this.chkPrintItemListByKitchen.Checked = newPrinter.FlagPrintItemListByKitchenPrinter;
            this.chkPrintItemListByProduct.Checked = newPrinter.FlagPrintItemListByProductPrinter;
            this.chkPrintKitchenList.Checked = newPrinter.FlagPrintKitchenList;
            this.chkPrintCustomerList.Checked = newPrinter.FlagPrintCustomerList;
            // An Id of 0 or less means no second printer; if no Id matches, the selection given by
            // the data binding stays.
            if (newPrinter.PrintItemListByProductPrinterToSecondPrinter > 0)
            {
                List<Printer> printers = (List<Printer>)this.cmbPrintItemListToSecond.DataSource;
                 for (int i = 0; i < printers.Count; i++)
                    {
                        if (printers[i].Id == newPrinter.PrintItemListByProductPrinterToSecondPrinter)
                        {
                            this.cmbPrintItemListToSecond.SelectedIndex = i;
                            break;
                        }
                    }
            }

            // Maps a stored size to its list position, for example 76 to index 1; any other value,
            // such as 0 on a new record, falls back to 80 at index 0.
            if (newPrinter.PagerSize == 80)
            {
                cmbPagerSize.SelectedIndex = 0;
            }
            else if (newPrinter.PagerSize == 76)
            {
                cmbPagerSize.SelectedIndex = 1;
            }
            else if (newPrinter.PagerSize == 58)
            {
                cmbPagerSize.SelectedIndex = 2;
            }
            else
            {
                cmbPagerSize.SelectedIndex = 0;
            }

            // The handler does not fire when the value is unchanged, so the group box state is set
            // directly here.
            monitorSettingEnable(cbKitchenMonitorEnable.Checked);

            // Without edit permission the dialog becomes read-only in effect: OK is disabled while
            // Cancel still closes it.
            if (!App.HasPermission("Store", PermissionType.EDIT))
            {
                btnOK.Enabled = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure lblErrMsg already shows the reason and DialogResult stays unset, so the
            // form stays open.
            if (validateInput())
            {
                // monitorAddress and monitorPort hold what validateInput last parsed; when the
                // monitor is off they are not re-read from the text boxes.
                newPrinter.Name = printerName;
                newPrinter.FlagKitchenMonitorEnable = kitchenMonitorEnable;
                newPrinter.FlagPrintComboLine = chkFlagPrintComboLine.Checked;
                newPrinter.KitchenMonitorAddress = monitorAddress;
                newPrinter.KitchenMonitorPort = monitorPort;
                // SelectedValue is the bound string, such as "80".
                int pageSize = Convert.ToInt32(cmbPagerSize.SelectedValue);
                newPrinter.PagerSize = pageSize;
                newPrinter.FlagIncrease = cbFlagIncrease.Checked;
                newPrinter.PrintMode = this.cbPrintingMode.SelectedIndex;
                newPrinter.PrinterType = this.cmbPrinterType.SelectedIndex;
                newPrinter.FlagPrintItemListByCustomerPrinter = this.chkPrintItemListByCustomer.Checked;
                newPrinter.FlagPrintItemListByKitchenPrinter = this.chkPrintItemListByKitchen.Checked;
                newPrinter.FlagPrintItemListByProductPrinter = this.chkPrintItemListByProduct.Checked;
                newPrinter.FlagPrintKitchenList = this.chkPrintKitchenList.Checked;
                newPrinter.FlagPrintCustomerList = this.chkPrintCustomerList.Checked;
                // SelectedValue is the Id of the bound Printer, 0 for the placeholder.
                newPrinter.PrintItemListByProductPrinterToSecondPrinter = Convert.ToInt32(this.cmbPrintItemListToSecond.SelectedValue);
                if (!isEditMode)
                {
                    newPrinter.Insert();
                }
                else
                {
                    newPrinter.Update();
                }

                // Setting DialogResult closes the modal dialog and makes DataIsChanged readable.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        private bool validateInput()
        {
            // Validation stops at the first failure, shows its message and focuses the field that
            // failed.
            printerName = txtPrinterName.Text.Trim();

            if (printerName == string.Empty)
            {
                lblErrMsg.Text = Language.Get("PleaseInputThePrinterCode", Resources.PleaseInputThePrinterCode);
                return false;
            }
            else
            {
                // Recorded before the duplicate check, so a rejected name can still leave this
                // flag set.
                if (printerName != newPrinter.Name) dataIsChanged = true;

                // A name match is a conflict only if it is another record: in add mode any match
                // fails, and in edit mode only a match with a different Id fails.
                Printer tempPrinter = Printer.Get(printerName);
                if (!isEditMode && tempPrinter != null)
                {
                    lblErrMsg.Text = Language.Get("TheSameNamePrinterExists", Resources.TheSameNamePrinterExists);
                    txtPrinterName.Focus();
                    return false;
                }
                else if (isEditMode && tempPrinter != null && tempPrinter.Id != newPrinter.Id)
                {
                    lblErrMsg.Text = Language.Get("TheSameNamePrinterExists", Resources.TheSameNamePrinterExists);
                    txtPrinterName.Focus();
                    return false;
                }

                // Monitor address and port are checked only when the monitor is enabled.
                kitchenMonitorEnable = cbKitchenMonitorEnable.Checked;

                if (cbKitchenMonitorEnable.Checked)
                {
                    monitorAddress = txtMonitorAddress.Text.Trim();
                    if (monitorAddress == string.Empty)
                    {
                        lblErrMsg.Text = Language.Get("PleaseInputTheMonitorIP", Resources.PleaseInputTheMonitorIP);
                        txtMonitorAddress.Focus();
                        return false;
                    }

                    if (!Regex.IsMatch(monitorAddress,
                        @"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$"))
                    {
                        lblErrMsg.Text = Language.Get("PleaseInputValidIpAddress", Resources.PleaseInputValidIpAddress);
                        txtMonitorAddress.Focus();
                        return false;
                    }

                    if (txtMonitorPort.Text.Trim() == string.Empty)
                    {
                        lblErrMsg.Text = Language.Get("PleaseInputTheMonitorPort", Resources.PleaseInputTheMonitorPort);
                        txtMonitorPort.Focus();
                        return false;
                    }

                    // Parses straight into monitorPort, which btnOK_Click then saves.
                    if (!Int32.TryParse(txtMonitorPort.Text.Trim(), out monitorPort))
                    {
                        lblErrMsg.Text = Language.Get("PleaseInputValidPortValueInteger", Resources.PleaseInputValidPortValueInteger);
                        txtMonitorPort.Focus();
                        return false;
                    }
                }

                return true;
            }
        }

        private void cbKitchenMonitorEnable_CheckedChanged(object sender, EventArgs e)
        {
            monitorSettingEnable(cbKitchenMonitorEnable.Checked);
        }

        /// <summary>
        /// Enabling or disabling the group box applies to the address and port boxes inside it.
        /// </summary>
        private void monitorSettingEnable(bool enable)
        {
            gpMonitorSetting.Enabled = enable;
        }

        /// <summary>
        /// Writes into the record as soon as the box changes; the value reaches storage only
        /// through Insert or Update.
        /// </summary>
        private void cbFlagIncrease_CheckedChanged(object sender, EventArgs e)
        {
            newPrinter.FlagIncrease = cbFlagIncrease.Checked;
        }

        /// <summary>
        /// FlagDetail is set only here and in the Load handler, never in btnOK_Click, so this
        /// handler is how a change reaches the record.
        /// </summary>
        private void chkMoveTable_CheckedChanged(object sender, EventArgs e)
        {
            newPrinter.FlagDetail = chkMoveTable.Checked;
        }

        private void cbPrintingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            newPrinter.PrintMode = cbPrintingMode.SelectedIndex;
        }

        private void cmbPrinterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enables only the options that apply to the chosen type. Kitchen (0) enables its list
            // and mode options; Check Out and Customer (1, 2) disable all of them; Confirm (3)
            // enables only the by-customer box; Kitchen Confirm (4) enables only the by-kitchen
            // box. Disabled boxes keep their Checked values, which btnOK_Click still saves.
            switch (this.cmbPrinterType.SelectedIndex)
            {
                case 0:
                    this.chkPrintItemListByProduct.Enabled = true;
                    this.chkPrintItemListByCustomer.Enabled = false;
                    this.chkPrintItemListByKitchen.Enabled = false;
                    this.chkPrintKitchenList.Enabled = true;
                    this.chkPrintCustomerList.Enabled = true;
                    cbFlagIncrease.Enabled = true;
                    cbPrintingMode.Enabled = true;
                    break;
                case 1:
                    this.chkPrintItemListByProduct.Enabled = false;
                    this.chkPrintItemListByCustomer.Enabled = false;
                    this.chkPrintItemListByKitchen.Enabled = false;
                    this.chkPrintKitchenList.Enabled = false;
                    this.chkPrintCustomerList.Enabled = false;
                    cbFlagIncrease.Enabled = false;
                    cbPrintingMode.Enabled = false;
                    break;
                case 2:
                    this.chkPrintItemListByProduct.Enabled = false;
                    this.chkPrintItemListByCustomer.Enabled = false;
                    this.chkPrintItemListByKitchen.Enabled = false;
                    this.chkPrintKitchenList.Enabled = false;
                    this.chkPrintCustomerList.Enabled = false;
                    cbFlagIncrease.Enabled = false;
                    cbPrintingMode.Enabled = false;
                    break;
                case 3:
                    this.chkPrintItemListByProduct.Enabled = false;
                    this.chkPrintItemListByCustomer.Enabled = true;
                    this.chkPrintItemListByKitchen.Enabled = false;
                    this.chkPrintKitchenList.Enabled = false;
                    this.chkPrintCustomerList.Enabled = false;
                    cbFlagIncrease.Enabled = false;
                    cbPrintingMode.Enabled = false;
                   
                    break;
                case 4:
                    this.chkPrintItemListByProduct.Enabled = false;
                    this.chkPrintItemListByCustomer.Enabled = false;
                    this.chkPrintItemListByKitchen.Enabled = true;
                    this.chkPrintKitchenList.Enabled = false;
                    this.chkPrintCustomerList.Enabled = false;
                    cbFlagIncrease.Enabled = false;
                    cbPrintingMode.Enabled = false;
                    break;
            }
        }

    }
}
