/*
 * A dialog that creates a new purchase order or edits the one passed in as a DataRow. On load it
 * fetches all purchase orders, which are used only for the duplicate-number check, and binds the
 * vendor list. It then copies the edited row's values into the fields. OK calls save, which
 * rejects a number already held by another order and then inserts or updates through the data
 * layer. After a successful save it writes the values back into the caller's row and sets
 * DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace IMS.InventoryWin
{
    public partial class FrmPurchaseOrder : Form
    {
        #region Attribute
        DataTable _Items = new DataTable();
        DataRow _Item = null;
        Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        /// <summary>
        /// Zero means a new order; any positive value is the ID of the order being edited.
        /// </summary>
        int ItemID = 0;
        #endregion

        #region Constructor
        private FrmPurchaseOrder()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        public FrmPurchaseOrder(
            Utility.Entity.TableSystemConstants SystemConstants
            )
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = SystemConstants;
        }

        public FrmPurchaseOrder(Utility.Entity.TableSystemConstants SystemConstants, DataRow CurPurchaseOrder)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _systemConstants = SystemConstants;
            _Item = CurPurchaseOrder;
            // Throws if the row lacks PurchaseOrderID or its value cannot convert to an int.
            ItemID = Convert.ToInt32(_Item["PurchaseOrderID"]);
        }
        #endregion

        private void FrmCountSheetDetail_Load(object sender, EventArgs e)
        {
            _Items = IMS.InventoryData.TableInventoryTransactionData._GetPurchaseOrder(_systemConstants, string.Empty);
            initSupplier();

            // The vendor is restored by matching the combo's display text, not the supplier ID.
            if (ItemID > 0)
            {
                this.tNumber.Text = _Item["PurchaseOrderNumber"].ToString();
                this.tNote.Text = _Item["Note"].ToString();
                this.cmbVendor.Text = _Item["Vendor"].ToString();
                this.tConfirmationNo.Text = _Item["ConfirmationNo"].ToString();
            }
        }
        private void initSupplier()
        {
            DataTable dt = IMS.InventoryBusiness.EntrySupplierData._RetrieveAllSupplierNameID(_systemConstants,true);
            // Drops the first supplier row before binding; this throws if the table is empty.
            dt.Rows.RemoveAt(0);
            this.cmbVendor.DataSource = dt;
            this.cmbVendor.DisplayMember = "SupplierEnglishName";
            this.cmbVendor.ValueMember = "SupplierDataID";

            if (cmbVendor.Items.Count > 0) {
                cmbVendor.SelectedIndex = 0;
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When save fails the dialog stays open so the user can correct the input.
            if (!save()) { return; }
            this.DialogResult = DialogResult.OK;
        }

        private Boolean save() {
            Boolean isSave = false;
            try
            {
                string num = this.tNumber.Text.Trim();
                string note = this.tNote.Text.Trim();

                int vendor = Convert.ToInt32(this.cmbVendor.SelectedValue);

                DataRow[] drs;
                // Excluding the current ID lets an edit keep its own number; quotes are doubled
                // for the filter literal, so O'Neil becomes 'O''Neil'.
                drs = _Items.Select(string.Format("PurchaseOrderID<>'{0}' And PurchaseOrderNumber='{1}'", ItemID, num.Replace("'", "''")));
                if (drs.Length > 0)
                {
                    MessageBox.Show(BELVANIA.Language.Get("ThisPurchaseOrderAlreadyExists", "This purchase order already exists."));
                    return false;
                }
                string Result = null;
                //_InsertNewPurchaseOrder
                if (ItemID < 1)
                {
                    // The out parameter stores the new ID, so a later save from this dialog takes
                    // the update branch.
                    Result = IMS.InventoryData.TableInventoryTransactionData._InsertNewPurchaseOrder(_systemConstants, out ItemID, num
                        , _systemConstants._LoginUserInfoID, vendor, "0"
                        , "0", note,tConfirmationNo.Text.Trim());

                }
                else
                {                
                        Result = IMS.InventoryData.TableInventoryTransactionData
                            ._UpdatePurchaseOrder(_systemConstants,
                        ItemID, vendor, num, note,tConfirmationNo.Text.Trim());
                    
                }

                // A null or empty result means success; any other text is shown as the error.
                if (Result != null && Result.Length > 0)
                {
                    MessageBox.Show(BELVANIA.Language.Get("SaveFail","Save fail, Error:") + Result);
                }
                else
                {
                    isSave = true;

                    // Only edits have a row; its Vendor column receives the display name.
                    if (_Item != null)
                    {
                        _Item["PurchaseOrderNumber"] = num;
                        _Item["ConfirmationNo"] = this.tConfirmationNo.Text.Trim();
                        _Item["Vendor"] = this.cmbVendor.Text;
                        _Item["Note"] = this.tNote.Text.Trim();
                    }
                }
            }
            catch
            {

            }
            // Any exception is swallowed, so the method returns false without a message.
            return isSave;
        }
    }
}
