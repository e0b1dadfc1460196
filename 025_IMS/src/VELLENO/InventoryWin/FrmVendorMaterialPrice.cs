/*
 * Runs a dialog that adds or edits one vendor's price for a material in one unit. Load fills the
 * vendor and category lists. Picking a category reloads the materials, and picking a material
 * reloads the units; in edit mode, Load walks this same chain to restore the row's values. Saving
 * validates the selections and checks the caller's table for duplicate codes and duplicate
 * vendor/material/unit rows before calling the insert or update routine. In edit mode a changed
 * price is first recorded as a pending adjustment and is applied only when the user holds a
 * permission; otherwise the old price is kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace VELLENO.InventoryWin
{
    public class FrmVendorMaterialPrice : Form
    {
        private IContainer components = null;

        /// <summary>
        /// Caller's table of existing price rows, held by reference. save reads it only to find
        /// duplicates.
        /// </summary>
        DataTable _Items = new DataTable();
        /// <summary>
        /// Row being edited, or null in add mode. After a successful save its columns are
        /// overwritten so the caller's table shows the new values.
        /// </summary>
        DataRow _Item = null;
        int _VendorID = 0;
        int _MaterialID = 0;
        /// <summary>
        /// A value above zero means edit mode. It also excludes the edited row from every duplicate
        /// check in save.
        /// </summary>
        int _VendorMaterialID = 0;
        /// <summary>
        /// Every data call is passed this value; the constructors replace this default.
        /// </summary>
        Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();

        private FrmVendorMaterialPrice()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        /// <summary>
        /// Add mode: a VendorID or MaterialID of zero means that list is not preselected.
        /// </summary>
        public FrmVendorMaterialPrice(Utility.Entity.TableSystemConstants SystemConstants, DataTable VendorMaterialPrice, int VendorID, int MaterialID)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            _Items = VendorMaterialPrice;
            _VendorID = VendorID;
            _MaterialID = MaterialID;
            _systemConstants = SystemConstants;


        }
        /// <summary>
        /// Edit mode: the row must hold the columns Load reads (VendorMaterialID, Material,
        /// VendorID, Priority, Rating, Unit, VendorMaterialCode, Price, Note) and those save writes
        /// back.
        /// </summary>
        public FrmVendorMaterialPrice(Utility.Entity.TableSystemConstants SystemConstants, DataTable VendorMaterialPrice, DataRow row)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            _Items = VendorMaterialPrice;

            _Item = row;

            _VendorMaterialID = Convert.ToInt32(_Item["VendorMaterialID"]);

            _systemConstants = SystemConstants;
        }

        /// <summary>
        /// The SelectedIndexChanged handlers are attached only after the category DataSource is
        /// set, so the first category shown does not load materials by itself; the Count checks
        /// below make up for this.
        /// </summary>
        private void FrmCountSheetDetail_Load(object sender, EventArgs e)
        {
            dEffectiveDate.Value = DateTime.Now;

            DataTable dtSuppiler = IMS.InventoryBusiness.EntrySupplierData._RetrieveAllSupplierDataForEdit(_systemConstants);
            cmbVendor.DataSource = dtSuppiler;
            cmbVendor.DisplayMember = "SupplierEnglishName";
            cmbVendor.ValueMember = "supplierDataID";

            DataTable dtCategory = new DataTable();
            dtCategory = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            cmbCategory.DataSource = dtCategory;
            cmbCategory.DisplayMember = "englishName";
            cmbCategory.ValueMember = "codeMaterialCategoryID";
            cmbCategory.SelectedIndexChanged += new EventHandler(cmbCategory_SelectedIndexChanged);

            cmbMaterial.SelectedIndexChanged += new EventHandler(cmbMaterial_SelectedIndexChanged);

            if (_VendorMaterialID > 0)
            {
                // Category 0 returns rows across categories. The material is matched by its
                // display name, with single quotes doubled for the filter, so O'Neil becomes
                // 'O''Neil'.
                DataTable dt = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialByCategory(0, _systemConstants);
                DataRow[] rows = dt.Select(string.Format("materialName='{0}'", _Item["Material"].ToString().Replace("'", "''")));
                if (rows != null && rows.Length > 0)
                {
                    // Changing SelectedIndex now raises the category handler, which fills
                    // cmbMaterial. If the match is already selected, no event fires.
                    SetComboBoxInitValue(cmbCategory, "codeMaterialCategoryID", rows[0]["CategoryID"].ToString());
                }
                // Loads materials by hand when the category index did not change.
                if (cmbMaterial.Items.Count < 1)
                {
                    cmbCategory_SelectedIndexChanged(null, null);
                }
                SetComboBoxInitValue(cmbVendor, "supplierDataID", _Item["VendorID"].ToString());
                // In a DropDownList, setting Text selects the matching item, which raises the
                // material handler and loads units.
                cmbMaterial.Text = _Item["Material"].ToString();
                if (cmbUnit.Items.Count < 1)
                {
                    cmbMaterial_SelectedIndexChanged(null, null);
                }

                // Text only takes effect when it matches a list entry: Rating offers 1 to 5 and
                // Priority offers 1 to 10.
                cmbPriority.Text = _Item["Priority"].ToString();
                cmbRating.Text = _Item["Rating"].ToString();
                cmbUnit.Text = _Item["Unit"].ToString();
                tMaterialCode.Text = _Item["VendorMaterialCode"].ToString();
                // Reformats through double to drop trailing zeros, so "12.5000" becomes "12.5";
                // unparseable text is shown as stored. The value equals the stored price, so
                // tPrice_TextChanged keeps the adjustment box hidden.
                try
                {
                    tPrice.Text = Convert.ToDouble(_Item["Price"].ToString()).ToString();
                }
                catch
                {
                    tPrice.Text = _Item["Price"].ToString();
                }
                tNote.Text = _Item["Note"].ToString();

                tPrice.TabIndex = 0;

            }

            if (_VendorID > 0)
            {
                SetComboBoxInitValue(cmbVendor, "supplierDataID", _VendorID.ToString());
            }

            if (_MaterialID > 0)
            {
                // Same lookup as edit mode, but by material ID. Selecting the material afterwards
                // raises the unit load.
                DataTable dt = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialByCategory(0, _systemConstants);
                DataRow[] rows = dt.Select(string.Format("materialDataID='{0}'", _MaterialID));
                if (rows != null && rows.Length > 0)
                {
                    SetComboBoxInitValue(cmbCategory, "codeMaterialCategoryID", rows[0]["CategoryID"].ToString());
                }
                if (cmbMaterial.Items.Count < 1)
                {
                    cmbCategory_SelectedIndexChanged(null, null);
                }
                SetComboBoxInitValue(cmbMaterial, "materialDataID", _MaterialID.ToString());
            }

        }


        /// <summary>
        /// Replacing DataSource resets the material selection, which raises
        /// cmbMaterial_SelectedIndexChanged, so the unit list follows. A null SelectedValue
        /// converts to 0, the value Load uses to search across categories. Exceptions are
        /// swallowed, leaving the previous list.
        /// </summary>
        void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int intCategoryID = Convert.ToInt32(cmbCategory.SelectedValue);
                DataTable dtMaterialName = new DataTable();
                dtMaterialName = IMS.InventoryBusiness.EntryMaterialData._RetrieveAllMaterialByCategory(intCategoryID, _systemConstants);
                cmbMaterial.DataSource = dtMaterialName;
                cmbMaterial.DisplayMember = "materialName";
                cmbMaterial.ValueMember = "materialDataID";
                cmbMaterial.Update();
                cmbMaterial.Refresh();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Unit text is cleared before loading, so a failed load leaves no unit shown. With no
        /// material selected, drv is null and the exception is swallowed. Units come from the first
        /// table of the returned set.
        /// </summary>
        void cmbMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cmbUnit.Text = string.Empty;
                DataRowView drv = cmbMaterial.SelectedItem as DataRowView;
                DataTable dtMinUnit = new DataTable();
                DataSet dsMinUnit = IMS.InventoryData.TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(Convert.ToInt32(drv["materialDataID"].ToString()), _systemConstants)._RetrieveDataSet;
                dtMinUnit = dsMinUnit.Tables[0];
                cmbUnit.DataSource = dtMinUnit;
                cmbUnit.DisplayMember = "UnitName";
                cmbUnit.ValueMember = "UnitID";
                cmbUnit.Update();
                cmbUnit.Refresh();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Linear search that selects the first item whose column text equals Value, for example
        /// supplierDataID "7" matching Value "7". With no match the selection is left unchanged.
        /// Items must be DataRowView, so the box must be bound to a DataTable.
        /// </summary>
        void SetComboBoxInitValue(ComboBox Box, string Text, string Value)
        {
            for (int i = 0; i < Box.Items.Count; i++)
            {
                DataRowView drv = Box.Items[i] as DataRowView;
                if (drv[Text].ToString() == Value)
                {
                    Box.SelectedIndex = i;
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// On failure the dialog stays open for correction. Setting DialogResult closes a modal
        /// form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            if (!save())
            {

                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns true only when the insert or update routine returns null or empty. Any
        /// conversion error, such as empty Rating or Priority text, reaches the catch below and
        /// returns false.
        /// </summary>
        bool save()
        {
            bool success = false;
            try
            {
                // Convert.ToInt32 of a null SelectedValue gives 0, so the checks below below 1
                // catch a missing selection.
                int materialDataID = Convert.ToInt32(cmbMaterial.SelectedValue);
                int unitID = Convert.ToInt32(cmbUnit.SelectedValue);
                int supplierID = Convert.ToInt32(cmbVendor.SelectedValue);
                int rating = Convert.ToInt32(cmbRating.Text);
                int priority = Convert.ToInt32(cmbPriority.Text);
                string MPANote = tPriceNote.Text.Trim();
                decimal price = Convert.ToDecimal(tPrice.Text.Trim());
                string productCode = tMaterialCode.Text.Trim();
                string note = tNote.Text.Trim();
                if (supplierID < 1)
                {
                    MessageBox.Show(BELVANIA.Language.Get("PleaseSelectAvendor", "Please select a vendor."));
                    cmbVendor.Focus();
                    return false;
                }
                if (materialDataID < 1)
                {
                    MessageBox.Show(BELVANIA.Language.Get("PleaseSelectAMaterial", "Please select a material."));
                    cmbMaterial.Focus();
                    return false;
                }
                if (unitID < 1)
                {
                    MessageBox.Show(BELVANIA.Language.Get("PleaseSelectAUnit", "Please select a unit."));
                    cmbUnit.Focus();
                    return false;
                }
                // A code must be unique among the other rows. For example, while editing ID 7, a
                // row with ID 7 and the same code is ignored. In add mode the ID is 0, so no real
                // row is excluded.
                if (productCode.Length > 0)
                {
                    DataRow[] rows = _Items.Select(string.Format("VendorMaterialID<>'{0}'  and  VendorMaterialCode='{1}' ", _VendorMaterialID, productCode.Replace("'", "''")));
                    if (rows.Length > 0)
                    {
                        MessageBox.Show(BELVANIA.Language.Get("ThisProductCodeWasExists", "This product code was exists."));
                        return false;
                    }
                }
                string _ReturnValue = null;
                // A vendor/material/unit combination may have only one price row.
                if (_VendorMaterialID < 1)//insert
                {
                    DataRow[] rows = _Items.Select(string.Format("VendorID='{0}'  and  MaterialID='{1}' and UnitID='{2}' ", supplierID, materialDataID, unitID));

                    if (rows.Length > 0)
                    {
                        MessageBox.Show(BELVANIA.Language.Get("ThisProductHasSetPrice", "This product has set price."));
                        return false;
                    }

                    _ReturnValue = IMS.InventoryData.TableInventoryTransactionData._InsertNewInventoryPurchaseDetail(_systemConstants, materialDataID, unitID, supplierID, rating, priority, price, productCode, note);
                }
                else//update
                {
                    DataRow[] rows = _Items.Select(string.Format("VendorMaterialID<>'{0}'  and  VendorID='{1}'  and  MaterialID='{2}' and UnitID='{3}' ", _VendorMaterialID, supplierID, materialDataID, unitID));

                    if (rows.Length > 0)
                    {
                        MessageBox.Show(BELVANIA.Language.Get("ThisProductHasSetPrice", "This product has set price."));
                        return false;
                    }
                    // The pending record keeps the old and new price, effective date, user and
                    // note. A returned ID below 1 aborts the save; an empty string skips that
                    // check.
                    if (Convert.ToDecimal(_Item["Price"]) != price)
                    {
                        {
                            string strPriceAjusID = IMS.InventoryData.TableInventoryTransactionData._InsertVendorPricePendingApproval(_systemConstants, supplierID, materialDataID, productCode, Convert.ToDecimal(_Item["Price"]), price, dEffectiveDate.Value, Convert.ToInt32(_systemConstants._LoginUserInfoID), MPANote);
                            if (strPriceAjusID.Length > 0)
                            {
                                if (Convert.ToInt32(strPriceAjusID) < 1)
                                {
                                    MessageBox.Show(BELVANIA.Language.Get("Data Save fail.", "Data save fail."));
                                    return false;
                                }
                                
                            }
                            // Users holding this permission get the adjustment approved and
                            // applied at once. For others, price is reset to the old value, so the
                            // update below keeps the old price while the new one waits for
                            // approval.
                            if (IMS.InventoryData.TableInventoryTransactionData._CheckUserPermission(_systemConstants, Convert.ToInt32(_systemConstants._LoginUserInfoID), "MC", "ModifyVendorMaterialPrice", 3))
                            {
                                int intPriceAjusID = Convert.ToInt32(strPriceAjusID);
                                IMS.InventoryData.TableInventoryTransactionData._VendorPriceApproval(_systemConstants, intPriceAjusID, Convert.ToInt32(_systemConstants._LoginUserInfoID), 2);
                                IMS.InventoryData.TableInventoryTransactionData._VendorPriceApply(_systemConstants);
                            }
                            else
                            {
                                price = Convert.ToDecimal(_Item["Price"]);
                            }

                        }
                    }

                    // Runs whether or not the price changed, so the other fields are always saved.
                    _ReturnValue = IMS.InventoryData.TableInventoryTransactionData._UpdateInventoryPurchaseDetail(_systemConstants, _VendorMaterialID, materialDataID, unitID, supplierID, rating, priority, price, productCode, note);

                }

                // A non-empty return value is the error text from the data routine.
                if (_ReturnValue != null && _ReturnValue.Length > 0)
                {
                    MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + _ReturnValue);
                }
                else
                {
                    success = true;
                    // In add mode no row is written back, and the caller must reload to see it.
                    // The Price written is the possibly reset value.
                    if (_Item != null)
                    {
                        _Item["Priority"] = priority;
                        _Item["Rating"] = rating;
                        _Item["Unit"] = cmbUnit.Text;
                        _Item["VendorMaterialCode"] = tMaterialCode.Text.Trim();
                        _Item["Price"] = price;
                        _Item["Note"] = tNote.Text.Trim();
                        _Item["VendorID"] = supplierID;
                        _Item["MaterialID"] = materialDataID;
                        _Item["UnitID"] = unitID;
                        _Item["Vendor"] = cmbVendor.Text;
                        _Item["Material"] = cmbMaterial.Text;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return success;
        }

        /// <summary>
        /// The adjustment box appears only in edit mode, and only while the text parses to a number
        /// different from the stored price. For a stored 12.5, typing 13 shows it and typing 12.50
        /// hides it; unparseable text hides it.
        /// </summary>
        private void tPrice_TextChanged(object sender, EventArgs e)
        {
            if (_VendorMaterialID > 0 && tPrice.Text.Trim().Length > 0)
            {

                double enteredPrice;
                if(double.TryParse(tPrice.Text.Trim(), out enteredPrice) && Convert.ToDouble(_Item["Price"])!=enteredPrice)
                {
                    gbPriceAdjustment.Visible = true;
                }
                else
                    gbPriceAdjustment.Visible=false;
            }
            else
                gbPriceAdjustment.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The adjustment group starts hidden, the Rating and Priority lists are
        /// fixed here, and the Load and price TextChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.cmbMaterial = new System.Windows.Forms.ComboBox();
            this.lblVendor = new System.Windows.Forms.Label();
            this.cmbVendor = new System.Windows.Forms.ComboBox();
            this.lblRating = new System.Windows.Forms.Label();
            this.cmbRating = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.lblMaterialCode = new System.Windows.Forms.Label();
            this.tMaterialCode = new System.Windows.Forms.TextBox();
            this.lblPriority = new System.Windows.Forms.Label();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.tNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.tPrice = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.dEffectiveDate = new System.Windows.Forms.DateTimePicker();
            this.gbPriceAdjustment = new System.Windows.Forms.GroupBox();
            this.tPriceNote = new System.Windows.Forms.TextBox();
            this.lblpricenote = new System.Windows.Forms.Label();
            this.gbPriceAdjustment.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(231, 76);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(187, 20);
            this.cmbCategory.TabIndex = 2;
            // 
            // lblCategory
            // 
            this.lblCategory.Location = new System.Drawing.Point(26, 74);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(199, 23);
            this.lblCategory.TabIndex = 1;
            this.lblCategory.Text = "Category:";
            this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterial
            // 
            this.lblMaterial.Location = new System.Drawing.Point(26, 105);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(199, 23);
            this.lblMaterial.TabIndex = 3;
            this.lblMaterial.Text = "Material:";
            this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMaterial
            // 
            this.cmbMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaterial.FormattingEnabled = true;
            this.cmbMaterial.Location = new System.Drawing.Point(231, 107);
            this.cmbMaterial.Name = "cmbMaterial";
            this.cmbMaterial.Size = new System.Drawing.Size(187, 20);
            this.cmbMaterial.TabIndex = 3;
            // 
            // lblVendor
            // 
            this.lblVendor.Location = new System.Drawing.Point(26, 40);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new System.Drawing.Size(199, 23);
            this.lblVendor.TabIndex = 5;
            this.lblVendor.Text = "Vendor:";
            this.lblVendor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVendor
            // 
            this.cmbVendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVendor.FormattingEnabled = true;
            this.cmbVendor.Location = new System.Drawing.Point(231, 43);
            this.cmbVendor.Name = "cmbVendor";
            this.cmbVendor.Size = new System.Drawing.Size(187, 20);
            this.cmbVendor.TabIndex = 1;
            // 
            // lblRating
            // 
            this.lblRating.Location = new System.Drawing.Point(26, 268);
            this.lblRating.Name = "lblRating";
            this.lblRating.Size = new System.Drawing.Size(199, 23);
            this.lblRating.TabIndex = 7;
            this.lblRating.Text = "Rating:";
            this.lblRating.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRating
            // 
            this.cmbRating.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRating.FormattingEnabled = true;
            this.cmbRating.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cmbRating.Location = new System.Drawing.Point(231, 271);
            this.cmbRating.Name = "cmbRating";
            this.cmbRating.Size = new System.Drawing.Size(187, 20);
            this.cmbRating.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(258, 389);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(111, 38);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(26, 204);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(199, 23);
            this.lblUnit.TabIndex = 12;
            this.lblUnit.Text = "Unit:";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbUnit
            // 
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(231, 207);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(187, 20);
            this.cmbUnit.TabIndex = 6;
            // 
            // lblMaterialCode
            // 
            this.lblMaterialCode.Location = new System.Drawing.Point(26, 139);
            this.lblMaterialCode.Name = "lblMaterialCode";
            this.lblMaterialCode.Size = new System.Drawing.Size(199, 23);
            this.lblMaterialCode.TabIndex = 14;
            this.lblMaterialCode.Text = "Material Code:";
            this.lblMaterialCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tMaterialCode
            // 
            this.tMaterialCode.Location = new System.Drawing.Point(231, 140);
            this.tMaterialCode.Name = "tMaterialCode";
            this.tMaterialCode.Size = new System.Drawing.Size(187, 21);
            this.tMaterialCode.TabIndex = 4;
            // 
            // lblPriority
            // 
            this.lblPriority.Location = new System.Drawing.Point(26, 236);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(199, 23);
            this.lblPriority.TabIndex = 17;
            this.lblPriority.Text = "Priority:";
            this.lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPriority
            // 
            this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cmbPriority.Location = new System.Drawing.Point(231, 239);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(187, 20);
            this.cmbPriority.TabIndex = 7;
            // 
            // tNote
            // 
            this.tNote.Location = new System.Drawing.Point(231, 303);
            this.tNote.Multiline = true;
            this.tNote.Name = "tNote";
            this.tNote.Size = new System.Drawing.Size(187, 57);
            this.tNote.TabIndex = 9;
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(26, 297);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(199, 23);
            this.lblNote.TabIndex = 18;
            this.lblNote.Text = "Note:";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tPrice
            // 
            this.tPrice.Location = new System.Drawing.Point(231, 173);
            this.tPrice.Name = "tPrice";
            this.tPrice.Size = new System.Drawing.Size(187, 21);
            this.tPrice.TabIndex = 5;
            this.tPrice.TextChanged += new System.EventHandler(this.tPrice_TextChanged);
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(26, 172);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(199, 23);
            this.lblPrice.TabIndex = 20;
            this.lblPrice.Text = "Price:";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.Location = new System.Drawing.Point(8, 17);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(177, 18);
            this.lblEffectiveDate.TabIndex = 21;
            this.lblEffectiveDate.Text = "Effective Date";
            this.lblEffectiveDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dEffectiveDate
            // 
            this.dEffectiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dEffectiveDate.Location = new System.Drawing.Point(9, 38);
            this.dEffectiveDate.Name = "dEffectiveDate";
            this.dEffectiveDate.Size = new System.Drawing.Size(176, 21);
            this.dEffectiveDate.TabIndex = 22;
            // 
            // gbPriceAdjustment
            // 
            this.gbPriceAdjustment.Controls.Add(this.tPriceNote);
            this.gbPriceAdjustment.Controls.Add(this.lblpricenote);
            this.gbPriceAdjustment.Controls.Add(this.lblEffectiveDate);
            this.gbPriceAdjustment.Controls.Add(this.dEffectiveDate);
            this.gbPriceAdjustment.Location = new System.Drawing.Point(434, 173);
            this.gbPriceAdjustment.Name = "gbPriceAdjustment";
            this.gbPriceAdjustment.Size = new System.Drawing.Size(200, 157);
            this.gbPriceAdjustment.TabIndex = 23;
            this.gbPriceAdjustment.TabStop = false;
            this.gbPriceAdjustment.Text = "Price Adjustment";
            this.gbPriceAdjustment.Visible = false;
            // 
            // tPriceNote
            // 
            this.tPriceNote.Location = new System.Drawing.Point(9, 90);
            this.tPriceNote.Multiline = true;
            this.tPriceNote.Name = "tPriceNote";
            this.tPriceNote.Size = new System.Drawing.Size(176, 57);
            this.tPriceNote.TabIndex = 23;
            // 
            // lblpricenote
            // 
            this.lblpricenote.Location = new System.Drawing.Point(10, 65);
            this.lblpricenote.Name = "lblpricenote";
            this.lblpricenote.Size = new System.Drawing.Size(175, 23);
            this.lblpricenote.TabIndex = 24;
            this.lblpricenote.Text = "Note";
            this.lblpricenote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmVendorMaterialPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 467);
            this.Controls.Add(this.gbPriceAdjustment);
            this.Controls.Add(this.tPrice);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.tNote);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.cmbPriority);
            this.Controls.Add(this.tMaterialCode);
            this.Controls.Add(this.lblMaterialCode);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.cmbUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblRating);
            this.Controls.Add(this.cmbRating);
            this.Controls.Add(this.lblVendor);
            this.Controls.Add(this.cmbVendor);
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.cmbMaterial);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cmbCategory);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVendorMaterialPrice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Vendor Material Price";
            this.Load += new System.EventHandler(this.FrmCountSheetDetail_Load);
            this.gbPriceAdjustment.ResumeLayout(false);
            this.gbPriceAdjustment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.ComboBox cmbMaterial;
        private System.Windows.Forms.Label lblVendor;
        private System.Windows.Forms.ComboBox cmbVendor;
        private System.Windows.Forms.Label lblRating;
        private System.Windows.Forms.ComboBox cmbRating;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label lblMaterialCode;
        private System.Windows.Forms.TextBox tMaterialCode;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.ComboBox cmbPriority;
        private System.Windows.Forms.TextBox tNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox tPrice;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblEffectiveDate;
        private System.Windows.Forms.DateTimePicker dEffectiveDate;
        /// <summary>
        /// Holds the effective date and price note, which save sends only when an edited price
        /// changes.
        /// </summary>
        private System.Windows.Forms.GroupBox gbPriceAdjustment;
        private System.Windows.Forms.TextBox tPriceNote;
        private System.Windows.Forms.Label lblpricenote;
    }
}
