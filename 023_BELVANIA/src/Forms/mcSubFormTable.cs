/*
 * Runs the store settings screen: it shows and edits the current company and store, the list of
 * tables and the list of printers. On load it fills the company and store fields, then the
 * printers, then the tables. Printers must come first because each table row looks up its
 * printer's display name in the Prs dictionary, which is built while the printers are listed.
 * Company and store edits pass through an edit toggle, then a validation step that copies the
 * inputs into private fields, then a save that writes the company before the store. Grid clicks
 * store the chosen Table or Printer from the row's Tag, and the buttons act on that choice through
 * detail dialogs, then reload the grid or update its cells.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Properties;
using System.Drawing;
using System.Collections.Generic;
using System.Text;

namespace BELVANIA.Forms
{
    public partial class mcSubFormTable : Form
    {
        /// <summary>
        /// Filled by validateCompanyStoreInfoInput and read by saveCompanyStoreInfo, so a save must
        /// always follow a successful validation. Pay product name and Wi-Fi values are not held
        /// here; the save reads them straight from their text boxes.
        /// </summary>
        private string companyName;
        private string storeName;
        private string storeCode;
        private string storePassword;
        private string phone;
        private string postalCode;
        private string address;
        private string address2;
        private string city;
        private string country;
        private string provinceState;
        private DateTime storeOpenDate;

        /// <summary>
        /// True while the company and store inputs are enabled; btnEdit_Click flips it and
        /// btnSave_Click clears it.
        /// </summary>
        private bool _editingCompany = false;
        /// <summary>
        /// Set from the Tag of the current grid row by the click handlers, and null when no row
        /// with a Tag is current.
        /// </summary>
        private Table selectedTable = null;
        private Printer selectedPrinter = null;

        public mcSubFormTable()
        {
            // Language.Set runs after InitializeComponent so that the controls it localizes
            // already exist.
            InitializeComponent();
            Language.Set(this);
        }
        
        #region mcSubFormTable_Load
        private void mcSubFormTable_Load(object sender, EventArgs e)
        {
            // The printer list has to load before the table list, because TableRow looks up each
            // table's printer in Prs, which loadPrinterList fills.
            displayCompanyStoreInfo();
            loadPrinterList();
            loadTableList();

            //set button status according to permission
            if (!App.HasPermission("Store", PermissionType.ReadWrite))
            {
                // Without read-write permission on "Store", the company and store fields can still
                // be seen but neither the edit toggle nor save can be used.
                btnEdit.Enabled = btnSave.Enabled = false;
            }
        }
        #endregion

        #region displayCompanyStoreInfo
        private void displayCompanyStoreInfo()
        {
            // Clears any earlier validation message. Fields are filled only for the company or
            // store that exists, so when either is null its boxes keep their current text.
            lblCompanyErrMsg.Text = string.Empty;

            //display company info
            if (App.CurrentCompany != null)
            {
                this.txtCompanyName.Text = App.CurrentCompany.Name;
                this.pbLogo.Image = App.CurrentCompany.Logo;
            }

            //display store info
            if (App.CurrentStore != null)
            {
                this.txtStoreName.Text = App.CurrentStore.StoreName;
                this.txtStoreCode.Text = App.CurrentStore.StoreCode;
                this.txtStorePassword.Text = App.CurrentStore.StorePassword;
                this.dtpOpenDate.Value = App.CurrentStore.OpenDate;
                this.txtPhone.Text = App.CurrentStore.Phone;
                this.txtPostalCode.Text = App.CurrentStore.PostalCode;
                this.txtAddress.Text = App.CurrentStore.Address;
                this.tAddress2.Text = App.CurrentStore.Address2;
                this.txtPayProductName.Text = App.CurrentStore.PayProductName;
                this.tWifiName.Text = App.CurrentStore.WifiName;
                this.tWifiPass.Text = App.CurrentStore.WifiPass;
                this.txtCity.Text = App.CurrentStore.City;
                this.txtCountry.Text = App.CurrentStore.Country;
                this.txtProvinceState.Text = App.CurrentStore.ProvinceState;
            }
        }
        #endregion

        #region btnEdit_Click
        /// <summary>
        /// Acts as both Edit and Cancel. Reloading from App.CurrentCompany and App.CurrentStore
        /// after the toggle throws away unsaved typing when the user cancels.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            _editingCompany = !_editingCompany;
            setCompanyStoreControlStatus(_editingCompany);
            displayCompanyStoreInfo();
        }
        #endregion

        #region setCompanyStoreControlStatus
        private void setCompanyStoreControlStatus(bool isEdited)
        {
            this.txtCompanyName.Enabled = isEdited;
            this.txtStoreName.Enabled = isEdited;
            this.txtStoreCode.Enabled = isEdited;
            this.txtStorePassword.Enabled = isEdited;
            this.dtpOpenDate.Enabled = isEdited;
            this.txtPhone.Enabled = isEdited;
            this.txtPostalCode.Enabled = isEdited;
            this.txtAddress.Enabled = isEdited;
            this.tAddress2.Enabled = isEdited;
            this.tWifiName.Enabled =isEdited;
            this.tWifiPass.Enabled = isEdited;
            this.txtPayProductName.Enabled = isEdited;
            this.txtCity.Enabled = isEdited;
            this.txtCountry.Enabled = isEdited;
            this.txtProvinceState.Enabled = isEdited;
            this.btnSelectLogo.Enabled = isEdited;
            this.btnDeleteLogo.Enabled = isEdited;
            this.btnSave.Enabled = isEdited;
            // The same button switches its caption, so its text shows which action the next click
            // will take.
            this.btnEdit.Text = isEdited ? Language.Get("Cancel", "Cancel") : Language.Get("Edit", "Edit");
        }
        #endregion

        #region btnSave_Click
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is written unless validation passes. On failure the error label and focus
            // point at the first empty required field.
            if (validateCompanyStoreInfoInput())
            {
                saveCompanyStoreInfo();
                // Edit mode is left after saveCompanyStoreInfo returns. Because that method
                // catches its own exceptions, this also happens when the save showed an error.
                if (_editingCompany)
                {
                    _editingCompany = false;
                    setCompanyStoreControlStatus(_editingCompany);
                }
            }
        }
        #endregion

        #region validateCompanyStoreInfoInput
        private bool validateCompanyStoreInfoInput()
        {
            lblCompanyErrMsg.Text = string.Empty;

            // Only the company and store names are trimmed and required. For example, "  " for the
            // company name trims to empty and stops validation before the store name is checked.
            companyName = this.txtCompanyName.Text.Trim();
            if (companyName == string.Empty)
            {
                lblCompanyErrMsg.Text = Language.Get("PleaseFirstInputTheCompanyName", Resources.PleaseFirstInputTheCompanyName);
                this.txtCompanyName.Focus();
                return false;
            }

            storeName = this.txtStoreName.Text.Trim();
            if (storeName == string.Empty)
            {
                lblCompanyErrMsg.Text = Language.Get("PleaseFirstInputTheStoreName", Resources.PleaseFirstInputTheStoreName);
                this.txtStoreName.Focus();
                return false;
            }

            // The remaining values are copied untrimmed and may be empty.
            storeCode = this.txtStoreCode.Text;
            storePassword = this.txtStorePassword.Text;
            storeOpenDate = this.dtpOpenDate.Value;
            phone = this.txtPhone.Text;
            postalCode = this.txtPostalCode.Text;
            address = this.txtAddress.Text;
            address2 = this.tAddress2.Text;
            city = this.txtCity.Text;
            country = this.txtCountry.Text;
            provinceState = this.txtProvinceState.Text;

            return true;
        }
        #endregion

        #region saveCompanyStoreInfo
        /// <summary>
        /// The company is saved first because both store branches set CompanyID from
        /// App.CurrentCompany.Id, and a new company only gets that Id from Insert. Any exception
        /// from either save is shown in a message box and not passed on.
        /// </summary>
        private void saveCompanyStoreInfo()
        {
            try
            {
                //save company info
                if (App.CurrentCompany != null)
                {
                    App.CurrentCompany.Name = companyName;
                    App.CurrentCompany.Update();
                }
                else
                {
                    // With no current company, a new one is built with the fixed argument 1, then
                    // inserted, and the result becomes App.CurrentCompany.
                    Company com = new Company().NewCompany(1);  // 指定CompanyID为1
                    com.Name = companyName;
                    App.CurrentCompany = com.Insert();
                }

                //save store info
                Store store = App.CurrentStore;
                if (store != null)
                {
                    store.StoreName = storeName;
                    store.StoreCode = storeCode;
                    store.StorePassword = storePassword;
                    store.Phone = phone;
                    store.PostalCode = postalCode;
                    store.Address = address;
                    store.Address2 = address2;
                    // These three values are trimmed here, while the values staged in fields were
                    // not.
                    store.PayProductName = this.txtPayProductName.Text.Trim();
                    store.WifiName = tWifiName.Text.Trim();
                    store.WifiPass = tWifiPass.Text.Trim();
                    store.City = city;
                    store.Country = country;
                    store.ProvinceState = provinceState;
                    store.OpenDate = storeOpenDate;
                    store.CompanyID = App.CurrentCompany.Id;
                    store.FlagLocalStore=true;
                    store.Update();
                }
                else
                {
                    // With no current store, the new one gets the same values as the update
                    // branch, and the object returned by Insert becomes App.CurrentStore.
                    store = new Store();
                    store.StoreName = storeName;
                    store.StoreCode = storeCode;
                    store.StorePassword = storePassword;
                    store.Phone = phone;
                    store.PostalCode = postalCode;
                    store.Address = address;
                    store.Address2 = address2;
                    store.PayProductName = this.txtPayProductName.Text.Trim();
                    store.WifiName = tWifiName.Text.Trim();
                    store.WifiPass = tWifiPass.Text.Trim();
                    store.City = city;
                    store.Country = country;
                    store.ProvinceState = provinceState;
                    store.OpenDate = storeOpenDate;
                    store.CompanyID = App.CurrentCompany.Id;
                    store.FlagLocalStore = true;

                    App.CurrentStore = store.Insert();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Language.Get("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region btnSelectLogo_Click
        private void btnSelectLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
            // The && operator checks for a current company first, so with no company the file
            // dialog never opens.
            if (App.CurrentCompany != null && o.ShowDialog() == DialogResult.OK)
            {
                String fileName = o.FileName;
                // After the company records the chosen file, the picture box is refreshed from its
                // Logo property.
                App.CurrentCompany.SetLogo(fileName);
                pbLogo.Image = App.CurrentCompany.Logo;
            }
        }
        #endregion

        #region loadTableList,displayTableList,TableRow
        /// <summary>
        /// 加载桌子列表
        /// </summary>
        private void loadTableList()
        {
            // Every call rebuilds the grid from a fresh AllTablesForIC list. Prs must already be
            // filled.
            displayTableList(new Table().AllTablesForIC,this.dgvTables);
        }

        /// <summary>
        /// 显示桌子列表
        /// </summary>
        /// <param name="tableList"></param>
        private void displayTableList(List<Table> tableList,DataGridView lvw) {
            // The grid is cleared first so that counter i always matches the index of the row just
            // added.
            lvw.Rows.Clear();
            int i = 0;
            foreach (Table t in tableList)
            {
                lvw.Rows.Add( TableRow(t) );

                // Deleted or disabled tables still appear, but in gray. btnProduct_Click skips
                // them when it copies default products.
                if (t.FlagBeDeleted||!t.FlagEnabled) {
                    lvw.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                }


                // The Table is stored in the row's Tag; the table click handler reads it back from
                // there.
                lvw.Rows[i++].Tag = t;
            }
        }

        /// <summary>
        /// 获取LIST VIEW中跟桌子相关的行
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private object[] TableRow(Table t)
        {
            // The returned cells follow the grid's column order: ID, name, cost centre, minimum
            // charge, number of people, default product count, and printer. Index 5, the default
            // product count, is written directly by btnProduct_Click.
            string p = string.Empty;
            // 菜单打印机
            if (Prs.ContainsKey(t.ProductListPrinterID)) {
                // Prs always has key 0, a placeholder printer named through "NoSelect", so
                // ProductListPrinterID 0 shows that name. The entry is formatted through the
                // Printer's ToString. An Id not in Prs shows the fixed marker text instead.
                p = string.Format("{0}", Prs[t.ProductListPrinterID]);
            }else{
                p="***无效打印机***";
            }
            // With no cost centre the cell is empty.
            string cs = t.RelatedCostCentre != null ? t.RelatedCostCentre.Name : string.Empty;
            return new object[]{t.Id,t.Name,cs, t.MinCharge, t.NumberOfPeople, t.DefaultProductCount,p};
        }
        #endregion

        #region btnAddTable_Click
        private void btnAddTable_Click(object sender, EventArgs e)
        {
            frmTableDetail frm = new frmTableDetail();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Table t = frm.NewTable;
                // After the insert the whole grid is rebuilt instead of one row being added.
                t.Insert();
                loadTableList();            // after new a table, it needs to reload the whole table
            }
        }
        #endregion

        #region btnEditTable_Click
        private void btnEditTable_Click(object sender, EventArgs e)
        {
            if (selectedTable != null)
            {
                // Edit shares the double-click path, so it gets the same permission check and the
                // same update of the current row.
                lvwTables_DoubleClick(sender, e);
            }
        }
        #endregion

        #region lvwTables_DoubleClick
        private void lvwTables_DoubleClick(object sender, EventArgs e)
        {
            // Without read-write permission a double-click does nothing.
            if (!App.HasPermission("Store", PermissionType.ReadWrite))
                return;
            frmTableDetail frm = new frmTableDetail(selectedTable);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // After the update only the current row's cell values are rewritten from TableRow;
                // its Tag and gray styling stay as they were.
                frm.NewTable.Update();

                //refresh table listview item content
                object[] itemContent = TableRow(frm.NewTable);
                for (int i = 0; i < itemContent.Length; i++)
                {
                    dgvTables.CurrentRow.Cells[i].Value = itemContent[i];
                }
            }
        }
        #endregion

        #region lvwTables_SelectedIndexChanged
        /// <summary>
        /// Wired to the grid's Click event. It records the clicked row's Table and sets the buttons
        /// to match.
        /// </summary>
        private void lvwTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dgvTables.CurrentRow != null && dgvTables.CurrentRow.Tag != null)
            {
                selectedTable = dgvTables.CurrentRow.Tag as Table;
            }
            else
                selectedTable = null;

            if (selectedTable != null)
            {
                // Default products can be opened with any permission level, but table editing
                // needs read-write permission on "Store".
                btnProduct.Enabled = true;
                if (App.HasPermission("Store", PermissionType.ReadWrite)) btnEditTable.Enabled = true;
            }
            else
            {
                btnEditTable.Enabled = false;
                btnProduct.Enabled = false;
            }
        }
        #endregion

        #region btnProduct_Click
        // 默认产品
        private void btnProduct_Click(object sender, EventArgs e)
        {
            // The count is compared before and after the dialog. For example, 3 then 3 returns at
            // once; 3 then 4 writes "4" into column 5 and then asks whether to copy to all tables.
            int count = selectedTable.DefaultProductCount;
            frmTableDefaultProduct frmDefaultProduct = new frmTableDefaultProduct(selectedTable);
            frmDefaultProduct.ShowDialog();
            int endCount = selectedTable.DefaultProductCount;
            if (count == endCount)
                return;
            dgvTables.CurrentRow.Cells[5].Value = endCount.ToString();

            if (App.Confirm("设置所有台的默认产品吗？"))
            {
                SqlServer db = new SqlServer();
                if (db.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    // The source table's default products are read into memory before the loop.
                    // Its own rows are then deleted and inserted again from that copy, so the
                    // source table keeps its products.
                    db.CmdText = "select ProductID,[Quantity],FlagBeLocationFee from [dbo].[TableDefaultProduct] where TableID=@TableID ";
                    db.Param("@TableID", selectedTable.Id);
                    System.Data.DataRow[] rs = db.GetRows();

                    System.Text.StringBuilder sb = new  System.Text.StringBuilder();

                    for (int j = 0; j < dgvTables.Rows.Count; j++)
                    {
                        // The loop goes over the grid rows, using each row's Tag, rather than
                        // reloading from the database.
                        Table t = dgvTables.Rows[j].Tag as Table;
                        if (t.FlagBeDeleted || !t.FlagEnabled)
                            continue;

                        // Each table's rows are cleared just before its copy, so the deleted or
                        // disabled tables skipped above keep their default products.
                        sb = new  System.Text.StringBuilder();
                        sb.AppendLine("delete from [dbo].[TableDefaultProduct] where TableID=@TableID");
                        db.CmdText = sb.ToString();
                        db.Param("@TableID", t.Id);
                        db.Execute();

                        foreach (System.Data.DataRow r in rs)
                        {
                            sb = new  System.Text.StringBuilder();
                            // The if-exists branch exists because the rows were deleted just
                            // before; it only updates when rs holds the same ProductID more than
                            // once, and then the last row's quantity and flag win.
                            sb.AppendLine("if exists(select * from [dbo].[TableDefaultProduct] where TableID=@TableID and ProductID=@ProductID)");
                            sb.AppendLine("begin");
                            sb.AppendLine(" update [dbo].[TableDefaultProduct] set [Quantity]=@Quantity,FlagBeLocationFee=@FlagBeLocationFee where TableID=@TableID and ProductID=@ProductID");
                            sb.AppendLine("end");
                            sb.AppendLine("else");
                            sb.AppendLine("begin");
                            sb.AppendLine(" Insert into [dbo].[TableDefaultProduct] (TableID,ProductID,[Quantity],FlagBeLocationFee) Values(@TableID,@ProductID,@Quantity,@FlagBeLocationFee)");
                            sb.AppendLine("end");
                            db.CmdText = sb.ToString();
                            db.Param("@TableID", t.Id);
                            db.Param("@ProductID", Convert.ToInt32(r["ProductID"]));
                            db.Param("@Quantity", Convert.ToInt32(r["Quantity"]));
                            db.Param("@FlagBeLocationFee", Convert.ToBoolean(r["FlagBeLocationFee"]));
                            db.Execute();
                        }
                        // Each copied table's grid cell is set to the source count, because every
                        // copied table now has the same product set.
                        dgvTables.Rows[j].Cells[5].Value = endCount.ToString();
                    }
                }
            }

        }
        #endregion

        #region loadPrinterList,displayPrinterList,getPrinterListviewItem
        /// <summary>
        /// 加载打印机列表
        /// </summary>
        private void loadPrinterList()
        {
            // Rebuilding the printer list also rebuilds Prs. Table rows that are already shown
            // keep the printer names they were given.
            displayPrinterList(Printer.All, dgvPrinters);
        }

        /// <summary>
        /// Maps printer Id to Printer for the table grid's printer column, and always holds the
        /// placeholder printer at key 0.
        /// </summary>
        private Dictionary<int, Printer> Prs = new Dictionary<int, Printer>();

        /// <summary>
        /// 显示打印机列表
        /// </summary>
        /// <param name="printerList"></param>
        private void displayPrinterList(List<Printer> printerList,DataGridView lvw)
        {
            // The placeholder is added again after each Clear, so key 0 is always present. Listed
            // printers must have distinct nonzero Ids, because Dictionary.Add throws on a key that
            // is already present.
            Prs.Clear();
            Printer p = new Printer();
            p.Name = Language.Get("NoSelect", "不选择");
            p.Id = 0;
            Prs.Add(0, p);

            lvw.Rows.Clear();
            int i = 0;
            foreach (Printer printer in printerList)
            {
                // Every printer is added to both Prs and the grid, and its Tag holds the Printer
                // for the click handler.
                Prs.Add(printer.Id, printer);
                lvw.Rows.Add( getPrinterListviewItem(printer) );
                lvw.Rows[i++].Tag = printer;
            }
        }

        /// <summary>
        /// 获取LIST VIEW中跟打印机相关的行
        /// </summary>
        /// <param name="ptr"></param>
        /// <returns></returns>
        private object[] getPrinterListviewItem(Printer ptr)
        {
            // PrinterType indexes this array, so types 0 to 4 show these five localized names.
            string[] s1 = new string[] { Language.Get("frmPrinterDetail.PrinterType.Kitchen", "Kitchen"),
                Language.Get("frmPrinterDetail.PrinterType.CheckOut", "Check Out"),
                Language.Get("frmPrinterDetail.PrinterType.Customer", "Customer"),
                Language.Get("frmPrinterDetail.PrinterType.Confirm", "Confirm"),
                Language.Get("frmPrinterDetail.PrinterType.KitchenConfirm", "Kitchen Confirm")
            };

            // PrintMode indexes s2, and only for type 0: modes 0 to 3 show named modes and modes 4
            // to 8 show empty text.
            string[] s2 = new string[] { "默认", "整单", "产品", "分类", "", "", "", "", "" };

            string str = string.Empty;
            // The last column is filled only for type 0. Both flags give "Confirm  Kitchen
            // Confirm"; only the kitchen flag gives "  Kitchen Confirm", with its leading spaces.
            if (ptr.PrinterType == 0) // Kitchen
            {
                if (ptr.FlagPrintCustomerList)
                {
                    str += s1[3];
                }
                if (ptr.FlagPrintKitchenList)
                {
                    str += "  " + s1[4];
                }
            }
            // Cells follow the printer grid's column order: name, type, mode, FlagDetail as print
            // or no-print text, paper size, then the extra text built above.
            object[] itemContent = new object[] {
                ptr.Name,
                s1[ptr.PrinterType],
                ptr.PrinterType == 0 ? s2[ptr.PrintMode] : "",
                ptr.FlagDetail ? "打印" : "不打印",
                ptr.PagerSize.ToString(),
                str
            };
            return itemContent;
        }
        #endregion

        #region lvwPrinters_SelectedIndexChanged
        /// <summary>
        /// Wired to the printer grid's Click event. The chosen printer then decides which printer
        /// buttons are enabled.
        /// </summary>
        private void lvwPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dgvPrinters.CurrentRow != null && dgvPrinters.CurrentRow.Tag != null)
            {
                selectedPrinter = dgvPrinters.CurrentRow.Tag as Printer;
            }
            else selectedPrinter = null;
            setPrinterButtonStatus();
        }
        #endregion

        #region setPrinterButtonStatus
        /// <summary>
        /// Add is always enabled, and edit follows whether a printer is chosen. Delete also needs
        /// FlagDetail to be false and read-write permission on "Store".
        /// </summary>
        private void setPrinterButtonStatus()
        {
            btnAddPrinter.Enabled = true;
            if (selectedPrinter == null)
            {
                btnDeletePrinter.Enabled = btnEditPrinter.Enabled = false;
            }
            else
            {
                btnEditPrinter.Enabled = true;
                if (selectedPrinter.FlagDetail) btnDeletePrinter.Enabled = false; else btnDeletePrinter.Enabled = true;
            }

            //set button status according to permission
            if (!App.HasPermission("Store", PermissionType.ReadWrite))
            {
                btnDeletePrinter.Enabled = false;
            }
        }
        #endregion

        #region lvwPrinters_DoubleClick
        /// <summary>
        /// On OK the whole printer list and Prs are rebuilt from Printer.All.
        /// </summary>
        private void lvwPrinters_DoubleClick(object sender, EventArgs e)
        {
            frmPrinterDetail frm = new frmPrinterDetail(selectedPrinter);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                displayPrinterList(Printer.All, dgvPrinters);
            }
        }
        #endregion

        #region btnAddPrinter_Click
        private void btnAddPrinter_Click(object sender, EventArgs e)
        {
            frmPrinterDetail frm = new frmPrinterDetail();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Adding or deleting a printer sets AppConfiguration.PrinterConfigChanged; the
                // edit paths reload the grid without setting it.
                AppConfiguration.PrinterConfigChanged = true;
                displayPrinterList(Printer.All, dgvPrinters);
            }
        }
        #endregion

        #region btnEditPrinter_Click
        private void btnEditPrinter_Click(object sender, EventArgs e)
        {
            // Unlike double-click, this path checks for a chosen printer first and asks the user
            // to choose one.
            if (selectedPrinter == null)
            {
                App.Info(Language.Get("PleaseFirstSelectAPrinter", Resources.PleaseFirstSelectAPrinter));
                return;
            }

            frmPrinterDetail frm = new frmPrinterDetail(selectedPrinter);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                displayPrinterList(Printer.All, dgvPrinters);
            }
        }
        #endregion

        #region btnDeletePrinter_Click
        private void btnDeletePrinter_Click(object sender, EventArgs e)
        {
            if (selectedPrinter != null)
            {
                // The printer with Id 2 is refused with the "CannotDeletethemainprinter" message
                // before the reference check.
                if (selectedPrinter.Id == 2)
                {
                    App.Info(Language.Get("CannotDeletethemainprinter", "Cannot Delete the main printer."));
                    return;
                }
                // A printer for which IsReferenced returns true is not deleted, and a message is
                // shown instead.
                if (!selectedPrinter.IsReferenced())
                {
                    if (App.Confirm(Language.Get("ConfirmDeletingThePrinter", Resources.ConfirmDeletingThePrinter)))
                    {
                        selectedPrinter.Delete();
                        AppConfiguration.PrinterConfigChanged = true;
                        displayPrinterList(Printer.All, dgvPrinters);
                        // The choice is cleared after the reload because the deleted printer no
                        // longer has a row.
                        selectedPrinter = null;
                    }
                }
                else
                    App.Info(Language.Get("DonTAllowedToDeleteThePrinterWhichIsUsedByACertainProduct", Resources.DonTAllowedToDeleteThePrinterWhichIsUsedByACertainProduct));
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectAPrinter", Resources.PleaseFirstSelectAPrinter));
            }
        }
        #endregion

        #region btnDeleteLogo_Click
        private void btnDeleteLogo_Click(object sender, EventArgs e)
        {
            if (App.CurrentCompany == null)
                return;
            // The logo becomes a 1-by-1 bitmap in memory, not null, and the picture box shows it.
            // This method calls no Update on the company.
            App.CurrentCompany.Logo = new Bitmap(1, 1);
            this.pbLogo.Image = App.CurrentCompany.Logo;
            this.pbLogo.Update();
        }
        #endregion

        /// <summary>
        /// The designer wires this to label8's Click event; it does nothing.
        /// </summary>
        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void btnNonPrintList_Click(object sender, EventArgs e)
        {
            // The question uses No as its default button, so pressing Enter cancels.
            DialogResult dr = MessageBox.Show("确定不要打印产品清单吗？", "清空", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == System.Windows.Forms.DialogResult.No)
                return;
            SqlServer db = new SqlServer();
            // If the connection check fails the method returns without any message.
            if (!db.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            // Every table's printer is set to ID 0, which Prs shows as the placeholder printer.
            db.CmdText = "Update [dbo].[Table] set ProductListPrinterID=0";
            db.Execute();
            // The grid is reloaded so the printer column shows the placeholder on every row.
            loadTableList();            // after new a table, it needs to reload the whole table
        }

        /// <summary>
        /// Wired to label5's Click event in the designer; it does nothing.
        /// </summary>
        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to label16's Click event in the designer; it does nothing.
        /// </summary>
        private void label16_Click(object sender, EventArgs e)
        {

        }

    }
}
