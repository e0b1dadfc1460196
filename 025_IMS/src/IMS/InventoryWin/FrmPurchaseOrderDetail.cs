/*
 * Shows a vendor's material price rows for one purchase order in a grid that can be narrowed by
 * category and material, and lets the user tick rows and edit quantity, delivery date and note.
 * Each grid row keeps its source DataRow in Tag, and the grid event handlers write every edit back
 * into _Items, the table the caller passed in. Load must bind the two filter lists and fill the
 * grid before the edit handlers are hooked. On OK the whole of _Items, not just the visible rows,
 * is checked, and then detail rows are inserted, updated or deleted in that order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using Utility.Entity;
using IMS.InventoryData;
using IMS.InventoryBusiness;

namespace IMS.InventoryWin
{
    public partial class FrmPurchaseOrderDetail : Form
    {
        /// <summary>
        /// Purchase order that every inserted detail row is attached to.
        /// </summary>
        private int _PurchaseOrderID = 0;
        /// <summary>
        /// Every grid filter starts with VendorID equal to this value, so only this vendor's rows
        /// are ever shown.
        /// </summary>
        private int _VendorID = 0;
        /// <summary>
        /// Needs the FlagSelected, FlagNew, Qty, DeliveryDate, Note, Price, MaterialID, CategoryID,
        /// UnitID and PurchaseOrderDetailID columns read below. The public constructor stores the
        /// caller's reference, so ticks and edits land in the caller's table.
        /// </summary>
        private DataTable _Items = new DataTable();
        private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();


        /// <summary>
        /// Private, so other code must use the constructor that supplies the order, vendor and
        /// rows.
        /// </summary>
        private FrmPurchaseOrderDetail()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            // before starts as tomorrow with no time part and is the date shown for unticked rows
            // until the header picker is changed.
            before = DateTime.Now.Date;
            before = before.AddDays(1);
        }

        public FrmPurchaseOrderDetail(TableSystemConstants SystemConstants,int PurchaseOrderID, int VendorID,DataTable VendorMaterialPrice)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            before = DateTime.Now.Date;
            before = before.AddDays(1);

            _Items = VendorMaterialPrice;
            _VendorID = VendorID;
            _PurchaseOrderID = PurchaseOrderID;
            _systemConstants = SystemConstants;
        }
        /// <summary>
        /// Setting the picker here happens before its ValueChanged handler is hooked, so before
        /// keeps the date-only value from the constructor.
        /// </summary>
        private void FrmCountSheetDetail_Load(object sender, EventArgs e)
        {
            deliverydate.Value = DateTime.Now.AddDays(1);

            initVendorMaterial();
            ShowVendorMaterial();

            // These handlers are attached only after the first fill, so building the grid does not
            // write back into _Items.
            deliverydate.ValueChanged += new EventHandler(deliverydate_ValueChanged);
            dgv_VendorMaterialPrice.Click += new EventHandler(dgv_VendorMaterialPrice_Click);
            dgv_VendorMaterialPrice.CurrentCellDirtyStateChanged += new EventHandler(dgv_VendorMaterialPrice_CurrentCellDirtyStateChanged);

            dgv_VendorMaterialPrice.CellValueChanged += new DataGridViewCellEventHandler(dgv_VendorMaterialPrice_CellValueChanged);
        }

        /// <summary>
        /// Both lists start on their 'All' entry. The category handler is added only after binding,
        /// so filling the category list does not reload materials. On a later category change the
        /// designer-hooked grid refresh runs first, then the material reload.
        /// </summary>
        private void initVendorMaterial()
        {
            InitMaterialCategory(cmbCategory);
            InitMaterial(cmbMaterial, 0);

            cmbCategory.SelectedIndexChanged += new EventHandler(cmbCategory_SelectedIndexChanged);
        }

        #region InitMaterialCategory
        /// <summary>
        /// Puts an 'All' entry with value 0 at the top, which ShowVendorMaterial treats as no
        /// category filter.
        /// </summary>
        private void InitMaterialCategory(ComboBox cmb)
        {
            DataTable dt = new DataTable();
            dt = EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            DataRow row = dt.NewRow();
            row["englishName"] = "All";
            row["codeMaterialCategoryID"] = "0";
            dt.Rows.InsertAt(row, 0);

            cmb.DataSource = dt;
            cmb.DisplayMember = "englishName";
            cmb.ValueMember = "codeMaterialCategoryID";
        }
        #endregion

        #region InitMaterial
        /// <summary>
        /// Rebinds cmbMaterial with the materials of CategoryID plus a leading 'All' entry of value
        /// 0 and selects it, so changing category clears any material filter.
        /// </summary>
        private void InitMaterial(ComboBox cmb, int CategoryID)
        {
            DataTable dt = EntryMaterialData._RetrieveAllMaterialByCategory(CategoryID,_systemConstants);
            DataRow row = dt.NewRow();
            row["materialName"] = "All";
            row["materialDataID"] = "0";
            dt.Rows.InsertAt(row, 0);

            cmbMaterial.DataSource = dt;
            cmbMaterial.DisplayMember = "materialName";
            cmbMaterial.ValueMember = "materialDataID";
            cmbMaterial.Refresh();
            cmbMaterial.Update();
            cmbMaterial.SelectedIndex = 0;
        }
        #endregion

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cmbMaterial.Text = string.Empty;
                // A value that cannot be converted is swallowed and leaves the material list
                // unchanged.
                int CategoryID = Convert.ToInt32(cmbCategory.SelectedValue);
                InitMaterial(cmbMaterial, CategoryID);
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the grid from the rows of _Items that match the vendor and the current filters;
        /// it runs whenever either filter list changes.
        /// </summary>
        private void ShowVendorMaterial()
        {
            int CategotyID = 0;
            int MaterialID = 0;
            // While a list is being bound, SelectedValue can be the list item rather than its ID.
            // Conversion then fails and the filter stays 0, meaning no restriction.
            try
            {
                CategotyID = Convert.ToInt32(cmbCategory.SelectedValue);
            }
            catch { }
            try
            {
                MaterialID = Convert.ToInt32(cmbMaterial.SelectedValue);
            }
            catch { }

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("VendorID='{0}'",_VendorID);

                // Material wins over category: vendor 5 with category 3 and material All gives
                // "VendorID='5' and CategoryID ='3' ", while any chosen material drops the
                // category term.
                if (MaterialID > 0)
                {
                    sb.AppendFormat(" and MaterialID='{0}'",MaterialID);
                }
                else if(CategotyID >0)
                {
                    sb.AppendFormat(" and CategoryID ='{0}' ", CategotyID);
                }
                // The filter only hides rows, so hidden rows keep their ticks and edits for the OK
                // step.
                DataRow[] Rows = _Items.Select(sb.ToString());

                dgv_VendorMaterialPrice.Rows.Clear();

                int i = 0;

                foreach (DataRow row in Rows)
                {
                    bool FlagSelected = Convert.ToBoolean(row["FlagSelected"]);
                    string Vendor = Convert.ToString(row["Vendor"]);
                    string Material = Convert.ToString(row["Material"]);
                    string VendorMaterialCode = Convert.ToString(row["VendorMaterialCode"]);
                    // The "0" prefix turns a null price into "0", which is 0, and "12.5" into
                    // "012.5", which is still 12.5.
                    double Price = Convert.ToDouble("0"+row["Price"]);
                    string unit = Convert.ToString(row["Unit"]);

                    // A missing, unconvertible or non-positive Qty is shown as an empty cell.
                    string qty = string.Empty;
                    try
                    {
                        double total = Convert.ToDouble(row["Qty"]);
                        if (total > 0) qty = total.ToString();
                    }
                    catch { }

                    string deliverydate = string.Empty;

                    try
                    {
                        // Unticked rows only display before, the last date picked in the header.
                        // The row's DeliveryDate is set when column 7 is edited, or from the shown
                        // date when the row is ticked.
                        if (FlagSelected)
                        {
                            deliverydate = Convert.ToDateTime(row["DeliveryDate"]).ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            deliverydate = before.ToString("yyyy-MM-dd");
                        }

                    }
                    catch { }
                    string note = Convert.ToString(row["Note"]);

                    // Values follow the designer's column order: checkbox, vendor, material, code,
                    // price, unit, quantity, delivery date, note.
                    dgv_VendorMaterialPrice.Rows.Add(
                        FlagSelected
                        , Vendor,Material, VendorMaterialCode
                        , Price, unit, qty
                        , deliverydate, note);
                    // Green marks the three editable text columns; the other text columns are
                    // read-only.
                    dgv_VendorMaterialPrice.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.LightGreen;
                    dgv_VendorMaterialPrice.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.LightGreen;
                    dgv_VendorMaterialPrice.Rows[i].Cells[8].Style.BackColor = System.Drawing.Color.LightGreen;

                    // i matches the new row's index because the grid was just cleared and users
                    // cannot add rows. The Tag is how every handler finds the DataRow to update.
                    dgv_VendorMaterialPrice.Rows[i++].Tag = row;

                }
            }
            catch { }
        }

        private void cmbVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowVendorMaterial();
        }

        private void cmbMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowVendorMaterial();
        }
        /// <summary>
        /// Acts only on clicks in the checkbox column, copying the tick into FlagSelected. It
        /// ignores the click when there is no current row or the row has no DataRow Tag.
        /// </summary>
        private void dgv_VendorMaterialPrice_Click(object sender, EventArgs e)
        {
            if (dgv_VendorMaterialPrice.CurrentRow == null || dgv_VendorMaterialPrice.CurrentRow.Tag == null)
            {
                return;
            }

            int ColumnIndex = dgv_VendorMaterialPrice.CurrentCell.ColumnIndex;
            if (ColumnIndex != 0) return;


            DataGridViewCheckBoxCell cell = dgv_VendorMaterialPrice.CurrentRow.Cells[0] as DataGridViewCheckBoxCell;
            DataRow row = (DataRow)dgv_VendorMaterialPrice.CurrentRow.Tag;

            // Checkbox edits are committed as soon as they are made, so the cell value is the
            // ticked state shown in the grid.
            bool check = Convert.ToBoolean(cell.Value);
            row["FlagSelected"] = check;
        }
        /// <summary>
        /// Commits a checkbox change right away, so CellValueChanged fires on each toggle rather
        /// than when the cell loses focus.
        /// </summary>
        private void dgv_VendorMaterialPrice_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgv_VendorMaterialPrice.IsCurrentCellDirty && dgv_VendorMaterialPrice.CurrentCell.ColumnIndex == 0)
            {
                dgv_VendorMaterialPrice.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// Writes one edited cell back to the DataRow held in that grid row's Tag.
        /// </summary>
        private void dgv_VendorMaterialPrice_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataRow row = (DataRow)dgv_VendorMaterialPrice.Rows[e.RowIndex].Tag;

            switch (e.ColumnIndex)
            {
                case 0:
                    bool check = Convert.ToBoolean(dgv_VendorMaterialPrice.Rows[e.RowIndex].Cells[0].Value);
                    row["FlagSelected"] = check;
                    // Ticking a row that has no stored date takes the yyyy-MM-dd text shown in
                    // column 7. If that cell is blank, parsing fails and DeliveryDate stays null,
                    // which OK later rejects.
                    if (check && row["DeliveryDate"] == DBNull.Value)
                    {
                        try
                        {
                            row["DeliveryDate"] = Convert.ToDateTime(dgv_VendorMaterialPrice.Rows[e.RowIndex].Cells[7].Value);
                        }
                        catch { }
                    }
                    break;
                case 6:
                    float qty = 0;
                    try
                    {
                        // Reads CurrentCell, the cell being edited. "12.5" stores 12.5, while
                        // "abc" shows the message and leaves Qty as it was.
                        qty = Convert.ToSingle(dgv_VendorMaterialPrice.CurrentCell.Value);
                        row["Qty"] = qty;
                    }
                    catch
                    {
                        MessageBox.Show(BELVANIA.Language.Get("InputStringMustBeNumber","Input string must be number."));
                    }
                    break;
                case 7:
                    // Qty and DeliveryDate are only written when parsing succeeds, so bad text
                    // leaves the stored value unchanged.
                    DateTime deliverydate = this.deliverydate.Value;
                    try
                    {
                        deliverydate = Convert.ToDateTime(dgv_VendorMaterialPrice.CurrentCell.Value);
                        row["DeliveryDate"] = deliverydate;
                    }
                    catch
                    {
                        MessageBox.Show(BELVANIA.Language.Get("InputStringMustBeDateTime", "Input string must be DateTime."));
                    }
                    break;
                case 8:
                    string note = Convert.ToString(dgv_VendorMaterialPrice.CurrentCell.Value);
                    row["Note"] = note;
                    break;
            }
        }
        /// <summary>
        /// Last date chosen in the header picker. It only reaches the grid at the next refresh, and
        /// only for unticked rows.
        /// </summary>
        private DateTime before;
        private void deliverydate_ValueChanged(object sender, EventArgs e)
        {
            DateTime newvalue = this.deliverydate.Value;
            before = newvalue;
        }


        /// <summary>
        /// 這個按鈕的功能是取得所有 與這張進貨單有關的 原物料單項 並且寫入 table PurchaseOrderDetail 中。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Moving the current cell ends any edit in progress, so its CellValueChanged stores
            // the value before saving. On an empty grid Rows[0] throws and the catch skips this
            // step.
            try
            {
                dgv_VendorMaterialPrice.Rows[0].Cells[0].Selected = true;
                dgv_VendorMaterialPrice.CurrentCell = dgv_VendorMaterialPrice.Rows[0].Cells[0];
                
            }
            catch
            {

            }


            // Checks every ticked row in _Items, including rows hidden by the filters. The first
            // ticked row without a convertible Qty or DeliveryDate shows a message and returns
            // before anything is saved.
            DataRow[] selectedRowsNotOK = _Items.Select();
            for (int i = 0; i < selectedRowsNotOK.Length; i++)
            {
                if (Convert.ToBoolean(selectedRowsNotOK[i]["FlagSelected"]))
                {
                    double qty;
                    try
                    {
                        qty = Convert.ToDouble(selectedRowsNotOK[i]["Qty"]);

                    }
                    catch
                    {
                        MessageBox.Show(BELVANIA.Language.Get("PleaseInputQuantity", "Please input quantity."));
                        return;
                    }

                    DateTime deliverydate;
                    try
                    {
                        deliverydate = Convert.ToDateTime(selectedRowsNotOK[i]["DeliveryDate"]);

                    }
                    catch
                    {
                        MessageBox.Show(BELVANIA.Language.Get("PleaseInputDeliveryDate", "Please Input Delivery Date."));
                        return;
                    }


                }
            }

            // Ticked new rows are inserted only when Qty is above 0, so a ticked row with Qty 0
            // passes the checks above but is not saved.
            DataRow[] selectedRows = _Items.Select("FlagSelected='True' and FlagNew='True' And Qty>0");
            for (int i = 0; i < selectedRows.Length; i++)
            {
                decimal Price = Convert.ToDecimal(selectedRows[i]["Price"]);
                double qty = Convert.ToDouble(selectedRows[i]["Qty"]);
                DateTime deliverydate = Convert.ToDateTime(selectedRows[i]["DeliveryDate"]);
                string note = Convert.ToString(selectedRows[i]["Note"]);
                // Price is passed for two price arguments.
                string result = TableInventoryTransactionData._InsertNewPurchaseOrderDetail(
                    _systemConstants,
                    _PurchaseOrderID
                    , Convert.ToInt32(selectedRows[i]["MaterialID"]) // int MaterialID
                    , Convert.ToInt32(selectedRows[i]["VendorID"])
                    , Convert.ToInt32(selectedRows[i]["UnitID"])
                    , Convert.ToString(selectedRows[i]["VendorMaterialCode"])
                    , Price
                    , Price
                    , qty, deliverydate,note);

            }

            // Rows already stored for this order (PurchaseOrderDetailID above 0, FlagNew false)
            // that are still ticked get their quantity, date and note updated.
            DataRow[] selectedRowsOldOK = _Items.Select("PurchaseOrderDetailID>0 and FlagSelected='True' and FlagNew='False'");
            for (int i = 0; i < selectedRowsOldOK.Length; i++)
            {
                int PurchaseOrderDetailID = Convert.ToInt32(selectedRowsOldOK[i]["PurchaseOrderDetailID"]);
                double qty = Convert.ToDouble(selectedRowsOldOK[i]["Qty"]);
                DateTime deliverydate = Convert.ToDateTime(selectedRowsOldOK[i]["DeliveryDate"]);
                string note = Convert.ToString(selectedRowsOldOK[i]["Note"]);
                string result = TableInventoryTransactionData._UpdatePurchaseOrderDetail(_systemConstants,
                    PurchaseOrderDetailID, qty, deliverydate,note);
            }
            //刪除資料
            DataRow[] selectedRowsOldNOTOK = _Items.Select("PurchaseOrderDetailID>0 and FlagSelected='False' and FlagNew='False'");
            // Rows already stored for this order that are now unticked are deleted by their
            // PurchaseOrderDetailID.
            for (int i = 0; i < selectedRowsOldNOTOK.Length; i++)
            {
                string result = TableInventoryTransactionData._DelPurchaseOrderDetail(_systemConstants,
                    Convert.ToInt32(selectedRowsOldNOTOK[i]["PurchaseOrderDetailID"]));
            }
            // Setting DialogResult closes a form shown with ShowDialog and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
