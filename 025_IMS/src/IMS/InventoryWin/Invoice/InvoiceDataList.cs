/*
 * Lists invoices in a grid, filtered by an invoice date (or every date when "All Date" is checked)
 * and by the vendor picked in the combo box, and opens InvoiceDataAdd dialogs to create or edit
 * one. Load sets the date, fills the vendor list, then clears IsInit so that the date, vendor and
 * checkbox handlers can start querying through ShowInvoiceList. Each grid row keeps the
 * TableInvoice built from its data row in Tag, and Edit passes that object to the dialog. Every
 * reload disables Edit; only a grid click with a current row enables it again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using IMS.InventoryBusiness;
using IMS.InventoryEntity;
using IMS.InventoryData;
using IMS.InventoryWin;
using IMS.InventoryWin.Invoice;

namespace IMS.InventoryWin.Invoice
{
    public partial class InvoiceDataList : Form
    {
        private Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        /// <summary>
        /// Stays true until Load has filled the controls, so change events raised during setup do
        /// not run the query.
        /// </summary>
        private bool IsInit = true;

        public InvoiceDataList(Utility.Entity.TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "InvoiceDataList";
        }

        private void InvoiceDataList_Load(object sender, EventArgs e)
        {
            // Setting Value raises ValueChanged, but ShowInvoiceList returns at once while IsInit
            // is still true.
            dateTimePickerRetrieveDate.Value = DateTime.Now;
            initSupplier();
            // Cleared only after the vendor list has a selection, so the first query has a
            // SupplierDataID to filter on.
            IsInit = false;

            ShowInvoiceList();

            dgv_invoice.Click += new EventHandler(dgv_invoice_Click);
        }

        private void dateTimePickerRetrieveDate_ValueChanged(object sender, EventArgs e)
        {
            // If the box was checked, unchecking it raises CheckedChanged, which already reloads;
            // the list is then loaded a second time here.
            ChkAllDate.Checked = false;
            ShowInvoiceList();
        }

        private void comboBoxVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowInvoiceList();
        }



        private void buttonInvoiceNew_Click(object sender, EventArgs e)
        {
            InvoiceDataAdd invoice = new InvoiceDataAdd(_systemConstants);
            // The list reloads only when the dialog returns OK; a cancel leaves grid and button
            // state unchanged.
            if (invoice.ShowDialog(this) == DialogResult.OK)
            {
                buttonInvoiceEdit.Enabled = false;
                ShowInvoiceList();
            }
        }

        private void buttonInvoiceEdit_Click(object sender, EventArgs e)
        {
            if (dgv_invoice.CurrentRow == null) return;

            // The Tag is the TableInvoice that ShowInvoiceList attached to this row.
            InvoiceDataAdd invoice = new InvoiceDataAdd(_systemConstants,(TableInvoice) dgv_invoice.CurrentRow.Tag);
            if (invoice.ShowDialog(this) == DialogResult.OK)
            {
                buttonInvoiceEdit.Enabled = false;
                ShowInvoiceList();
            }
        }

        private void dgv_invoice_Click(object sender, EventArgs e)
        {
            this.buttonInvoiceEdit.Enabled = !(this.dgv_invoice.CurrentRow == null);
        }

        #region 初始化

        private void initSupplier()
        {
            DataTable listTable = InventoryBusiness.EntrySupplierData._RetrieveAllSupplierNameID(_systemConstants, true);
            comboBoxVendor.DataSource = listTable;
            comboBoxVendor.DisplayMember = "SupplierEnglishName";
            // ShowInvoiceList reads this column back through SelectedValue as the supplier ID.
            comboBoxVendor.ValueMember = "SupplierDataID";
            // With an empty table nothing is selected; SelectedValue is then null and
            // Convert.ToInt32 turns it into 0.
            if (comboBoxVendor.Items.Count > 0)
            {
                comboBoxVendor.SelectedIndex = 0;
            }

        }

        #endregion

        #region 显示

        private void ShowInvoiceList()
        {
            if (IsInit) return;
            // The picker is greyed out while All Date is checked, as its value is not used then.
            this.dateTimePickerRetrieveDate.Enabled = !this.ChkAllDate.Checked;
            //接收返回值
            string strRetrieveInvoiceListReturn = null;
            int retrieveSupplierDataID = Convert.ToInt32(comboBoxVendor.SelectedValue);
            DateTime dt = this.dateTimePickerRetrieveDate.Value;
            if (this.ChkAllDate.Checked)
            {
                // With All Date checked, this fixed date is sent in place of the picker's value.
                dt = new DateTime(1900, 8, 8);
            }
            DataTable listDataTable = InventoryBusiness.EntryInvoiceData._GetInvoiceByDateAndSupplier(_systemConstants, dt, retrieveSupplierDataID, out strRetrieveInvoiceListReturn);
            this.dgv_invoice.Rows.Clear();

            DataRow[] cs = listDataTable.Select();
            for (int i = 0; i < cs.Length; i++)
            {
                TableInvoice invoice = new TableInvoice();
                invoice.invoiceNumber = Convert.ToString(cs[i]["InvoiceNumber"]);
                invoice.CreatedTime = Convert.ToDateTime(cs[i]["CreatedDate"]);
                invoice.deductibleTax = Convert.ToDouble(cs[i]["deductibleTax"]);
                invoice.invoiceDate = Convert.ToDateTime(cs[i]["invoiceDate"]);
                invoice.invoiceDescription = Convert.ToString(cs[i]["invoiceDescription"]);
                invoice.InvoiceID = Convert.ToInt32(cs[i]["InvoiceID"]);
                invoice.IsPaid = Convert.ToBoolean(cs[i]["IsPaid"]);
                // A DBNull amount column is read as 0; other values, including negative ones,
                // are converted as they are.
                invoice.netAmount = cs[i]["netAmount"] is DBNull ? 0 : Convert.ToDouble(cs[i]["netAmount"]);
                invoice.paidDate = Convert.ToDateTime(cs[i]["paidDate"]);
                invoice.receiveDate = Convert.ToDateTime(cs[i]["receiveDate"]);
                invoice.SupplierDataID = Convert.ToInt32(cs[i]["SupplierDataID"]);
                // Concatenation turns DBNull into "0", which converts to 0; a value of 25 becomes
                // "025", which converts to 25.
                invoice.PurchaseOrderID = Convert.ToInt32("0" + cs[i]["PurchaseOrderID"]);
                invoice.PurchaseOrderNumber = Convert.ToString(cs[i]["PurchaseOrderNumber"]);
                invoice.TotalAmount = cs[i]["TotalAmount"] is DBNull ? 0 : Convert.ToDouble(cs[i]["TotalAmount"]);
                invoice.UpdatedTime = Convert.ToDateTime(cs[i]["UpdatedDate"]);
                invoice.UserID = Convert.ToInt32(cs[i]["UserID"]);
                // Cells follow the designer's column order; an unpaid invoice shows "No" and a
                // blank paid date.
                this.dgv_invoice.Rows.Add(cs[i]["InvoiceNumber"], cs[i]["PurchaseOrderNumber"], cs[i]["SupplierEnglishName"], cs[i]["InvoiceDate"], cs[i]["ReceiveDate"], invoice.IsPaid ? "Yes" : "No", invoice.IsPaid ? cs[i]["PaidDate"] : "", cs[i]["NetAmount"], cs[i]["TotalAmount"], cs[i]["DeductibleTax"], cs[i]["invoiceDescription"]);
                // The grid was cleared above and users cannot add rows, so index i is the row just
                // added.
                this.dgv_invoice.Rows[i].Tag = invoice;

            }
            this.dgv_invoice.Refresh();
            // Both branches disable Edit; with no rows, focus moves to New instead.
            if (this.dgv_invoice.Rows.Count == 0)
            {
                this.buttonInvoiceEdit.Enabled = false;
                this.buttonInvoiceNew.Select();
                this.buttonInvoiceNew.Focus();
            }
            else
            {
                this.buttonInvoiceEdit.Enabled = false;
            }

        }

        #endregion

        private void ChkAllDate_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowInvoiceList();
        }
    }
}
