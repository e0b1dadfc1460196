/*
 * Backs the product-detail form's tabs for product shortcuts, related products, restriction types,
 * prep time and product groups. Shortcut handlers move a product from the category and product
 * grids into the shortcut list for `was` through dialogs and Productshortcut calls, then reload
 * that list. Related products and ingredient detail grids keep ids or source DataRows in each
 * row's Tag, and later handlers read them back for updates and deletes. Most database writes run
 * only once newProduct.Id is positive. initRelationProductGroup and InitUnit wire the
 * restriction-detail grid's handlers and its overlay combo box, so they must run before those
 * grids are used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using System.Drawing;

namespace BELVANIA.Forms
{
    public partial class frmProductDetail : Form
    {
        #region New Color Buttons Event

        private void btnPrintColor_Click(object sender, EventArgs e)
        {

        }


        private void txtbtnPrintColor_DrawItem(object sender, DrawItemEventArgs e)
        {

        }

        #endregion New Color Buttons Event

        /// <summary>
        /// Unchecking the shortcut box forces ckNoPromotion on; checking it changes nothing else.
        /// </summary>
        private void BoxProductShortcut_CheckedChanged(object sender, EventArgs e)
        {
            if (BoxProductShortcut.Checked)
            { 
            }
            else
            {
                ckNoPromotion.Checked = true;
            }
        }


        private void ProductCategoryGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is a header click, and the new-row placeholder has no values, so both
            // are skipped.
            if (e.RowIndex != -1 && !ProductCategoryGridView.Rows[e.RowIndex].IsNewRow)
            {
                // Column1 holds the category id and Column2 its name; both stay in form fields
                // after the click.
                Categoryid = Convert.ToInt32(ProductCategoryGridView.Rows[e.RowIndex].Cells["Column1"].Value);
                Category = ProductCategoryGridView.Rows[e.RowIndex].Cells["Column2"].Value.ToString();
                // The product grid is rebound to table "tb" of the returned DataSet, so the grid
                // always shows only the clicked category's products.
                DataSet ds = Productshortcut.Product(Categoryid);
                ProductGridView.DataSource = ds.Tables["tb"].DefaultView;
            }
        }
        private void buttonLeft_Click(object sender, EventArgs e)
        {
            // With `was` below 1 nothing can be added; the message goes into the form's title bar
            // rather than a message box, and focus moves to the product name.
            if (was < 1)
            {
                this.Text = Language.Get("CannotinputproductShortcut", "Can not input product Shortcut");
                txtProductName.Focus();
                return;
            }
            // Cell 0 of the chosen product row is its id and cell 2 the name passed on to
            // frmShortcutDetail.
            int p_id = Convert.ToInt32(ProductGridView.CurrentRow.Cells[0].Value);
            string provider_name = ProductGridView.CurrentRow.Cells[2].Value.ToString();
            frmShortcutDetail pr = new frmShortcutDetail(was, p_id, provider_name);
            pr.ShowDialog();
            // The shortcut list is reloaded however the dialog was closed, so it reflects whatever
            // the dialog stored.
            DataSet ds = Productshortcut.ProductsShortcut(was);
            ProductsShortcutGridView.DataSource = ds.Tables["tb"].DefaultView;
        }
        private void ProductGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // buttonLeft stays usable only after a product row has been clicked.
            buttonLeft.Enabled = true;
        }
        private void buttonRight_Click(object sender, EventArgs e)
        {
            // An empty shortcut grid has no current row to delete, so the handler returns
            // silently.
            if (ProductsShortcutGridView.Rows.Count == 0)
            {
                return;
            }
            int p_id = Convert.ToInt32(ProductsShortcutGridView.CurrentRow.Cells[0].Value);
            // The shortcut type is parsed from label19's text, which must hold an integer for
            // Convert.ToInt32 to succeed.
            int Shortcuttype = Convert.ToInt32(label19.Text);
            DialogResult result = MessageBox.Show(Language.Get("Areyousureyouwanttodelete", "Are you sure you want to delete？"), Language.Get("Tips", "Tips"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Productdel reports success as a bool; only on true is the grid refreshed,
                // otherwise a failure box appears and the row stays.
                bool provider_list = Productshortcut.Productdel(p_id, Shortcuttype);
                if (provider_list == true)
                {
                    DataSet ds = Productshortcut.ProductsShortcut(was);
                    ProductsShortcutGridView.DataSource = ds.Tables["tb"].DefaultView;
                }
                else
                {
                    MessageBox.Show(Language.Get("Failure", "Failure"));
                }
            }
        }
        private void ProductsShortcutGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on any cell of the shortcut grid enables both delete and edit.
            buttonRight.Enabled = true;
            buttonEditQuantity.Enabled = true;
        }
        private void buttonEditQuantity_Click(object sender, EventArgs e)
        {
            if (ProductsShortcutGridView.Rows.Count == 0)
            {
                this.Text = Language.Get("CannotEditproductShortcut", "Can not Edit product Shortcut");
                txtProductName.Focus();
                return;
            }
            // Cells 0, 2 and 3 of the current shortcut row give the id, name and shortcut text
            // handed to frmShortcuteilt.
            int p_id = Convert.ToInt32(ProductsShortcutGridView.CurrentRow.Cells[0].Value);
            string provider_name = ProductsShortcutGridView.CurrentRow.Cells[2].Value.ToString();
            string shortcut = ProductsShortcutGridView.CurrentRow.Cells[3].Value.ToString();
            frmShortcuteilt lp = new frmShortcuteilt(p_id, provider_name, shortcut);
            lp.ShowDialog();
            // As with adding, the list is reloaded after the dialog whatever its result.
            DataSet ds = Productshortcut.ProductsShortcut(was);
            ProductsShortcutGridView.DataSource = ds.Tables["tb"].DefaultView;
        }

        #region Product Relation

        void initRelationProduct()
        {
            ShowColmuns();
            // The relation tab's caption copies the product text at the moment of initialisation
            // and is not updated later.
            LblRelationProduct.Text = txtProduct.Text;
            fillAllCategoriesDropdownList(cbCategory);
            // Selecting the first category runs cbCategory_SelectedIndexChanged when the index
            // changes, which fills cbMaterial.
            cbCategory.SelectedIndex = 0;
            // The grid's Click handler is attached here in code rather than in the designer.
            dataGridView_Data.Click += new EventHandler(dataGridView_Data_Click);
            btnRelationDelete.Enabled = false;
        }

        private void dataGridView_Data_Click(object sender, EventArgs e)
        {
            if (dataGridView_Data.CurrentRow == null) return;
            // A row whose first cell is empty is treated as no selection, so delete stays
            // disabled.
            if (dataGridView_Data.CurrentRow.Cells.Count == 0 || dataGridView_Data.CurrentRow.Cells[0].Value.ToString().Length < 1) return;
            btnRelationDelete.Enabled = true;
            // Cell 1 is the material quantity and cell 2 the relation quantity; loading them lets
            // OK overwrite the same row.
            txtMaterialQuantity.Text = dataGridView_Data.CurrentRow.Cells[1].Value.ToString();
            txtRelationQuantity.Text = dataGridView_Data.CurrentRow.Cells[2].Value.ToString();
        }

        private void btnRelationOK_Click(object sender, EventArgs e)
        {
            // Delete is turned off on every OK, so a row must be clicked again before it can be
            // removed.
            btnRelationDelete.Enabled = false;
            try
            {
                // Both quantities must parse as numbers of at least 1; "0.5" fails and returns
                // focus to the box, while text that is not a number throws and the catch below
                // returns without a message.
                if (Convert.ToDouble(txtMaterialQuantity.Text.Trim()) < 1)
                {
                    txtMaterialQuantity.Focus();
                    return;
                }
                if (Convert.ToDouble(txtRelationQuantity.Text.Trim()) < 1)
                {
                    txtRelationQuantity.Focus();
                    return;
                }

                if (newProduct.Id > 0)
                {
                    // Prefixing "0" turns a null SelectedValue into "0" and 12 into "012", which
                    // still converts to 12; a product cannot be related to itself once it has an
                    // Id.
                    if (Convert.ToInt32("0" + cbMaterial.SelectedValue) == newProduct.Id)
                    {
                        return;
                    }
                }
            }
            catch { return; }

            // Each row's Tag holds the material id, so a material already in the grid has its
            // quantities replaced instead of being added again.
            for (int i = 0; i < dataGridView_Data.Rows.Count; i++)
            {
                if (Convert.ToInt32("0" + dataGridView_Data.Rows[i].Tag) == Convert.ToInt32("0" + cbMaterial.SelectedValue))
                {
                    dataGridView_Data.Rows[i].Cells[1].Value = txtMaterialQuantity.Text;
                    dataGridView_Data.Rows[i].Cells[2].Value = txtRelationQuantity.Text;
                    dataGridView_Data.Refresh();
                    return;
                }
            }
            int Row_index = dataGridView_Data.Rows.Count;
            // Only the grid changes here; nothing reaches the database in this handler.
            dataGridView_Data.Rows.Add(new object[] { cbMaterial.Text, txtMaterialQuantity.Text, txtRelationQuantity.Text });
            // The Tag records the material id for the duplicate check above and for
            // btnRelationDelete.
            dataGridView_Data.Rows[Row_index].Tag = cbMaterial.SelectedValue;
        }

        void btnRelationDelete_Click(object sender, EventArgs e)
        {
            BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
            // A product with no Id yet has nothing stored: the row only leaves the grid, and OK
            // saves what the grid still holds (saveRelationProduct). For a saved product without
            // a connection the row stays.
            if (newProduct.Id == 0)
            {
                dataGridView_Data.Rows.Remove(dataGridView_Data.CurrentRow);
                btnRelationDelete.Enabled = false;
                return;
            }
            if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return;

            // Deleting only sets FlagBeDeleted, and showRelationProduct loads rows with
            // FlagBeDeleted=0, so the relation disappears on the next load while the row stays in
            // the table.
            dal.CmdText = "Update ProductRelation Set FlagBeDeleted=1 Where ParentProductID=@ParentProductID and ChildProductID=@ChildProductID";

            dal.Param("@ParentProductID", newProduct.Id);
            // The child id comes from the row Tag set by btnRelationOK or showRelationProduct.
            dal.Param("@ChildProductID", Convert.ToInt32(dataGridView_Data.CurrentRow.Tag));
            dal.Execute();

            dataGridView_Data.Rows.Remove(dataGridView_Data.CurrentRow);
            btnRelationDelete.Enabled = false;
        }

        private void cbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // ProductCategorys is indexed by the dropdown's position, so it must be in the
                // same order as cbCategory's items; any failure leaves cbMaterial unchanged.
                List<Product> ms = new Product().GetActiveProductsByCategory(ProductCategorys[cbCategory.SelectedIndex]);
                cbMaterial.DataSource = ms;
                cbMaterial.DisplayMember = "Name";
                // With Id as the value member, cbMaterial.SelectedValue is the product id that
                // btnRelationOK compares and stores in row Tags.
                cbMaterial.ValueMember = "Id";
            }
            catch { }

            btnRelationDelete.Enabled = false;
        }

        void showRelationProduct(int ProductID)
        {
            ShowColmuns();
            btnRelationDelete.Enabled = false;
            // For an unsaved product the grid is not cleared and keeps whatever rows it already
            // has.
            if (ProductID == 0) return;

            BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
            if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return;
            // Only relations not flagged as deleted are read, joined to Product for the child's
            // name.
            dal.CmdText = "Select p.ProductName as ProductName,r.ChildProductID,r.ChildProductQty as Quantity,r.ParentProductQty  as ParentQty from ProductRelation r Inner join Product p On r.ChildProductID=p.ProductID Where r.FlagBeDeleted=0 and r.ParentProductID=@ParentProductID";
            dal.Param("@ParentProductID", ProductID);
            DataRow[] rows = dal.GetRows();

            dataGridView_Data.Rows.Clear();
            for (int j = 0; j < rows.Length; j++)
            {
                dataGridView_Data.Rows.Add(new object[] { rows[j]["ProductName"], rows[j]["Quantity"], rows[j]["ParentQty"] });
                // The Tag gets ChildProductID, the same kind of value btnRelationOK stores, so
                // updates and deletes treat loaded and newly added rows alike.
                dataGridView_Data.Rows[j].Tag = rows[j]["ChildProductID"];
            }
        }

        void InitSpendtime(int ProductID)
        {
            // An unsaved product has no stored time, so the box keeps its current text.
            if (ProductID == 0) return;
            BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
            if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return;
            dal.CmdText = @"Select [time] from [dbo].[ProductSpendTime] Where ProductID=@ProductID";
            dal.Param("@ProductID", ProductID);
            // The stored value is divided by 60 for display: 90 shows as "1.5". A missing row
            // gives null, which formats as "" and becomes "0", shown as 0.
            tSpendtime.Text = (Convert.ToDouble("0" + string.Format("{0}", dal.GetValue())) / 60.0).ToString();
        }


        private void ShowColmuns()
        {
        }

        private void tabProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the related-products tab needs the price-type list, so other tab changes do
            // nothing here.
            if (tabProduct.SelectedTab.Name == "tabRelatedProducts")
            {
                List<int> had = new List<int>();
                DataTable dt = new DataTable();
                dt.Columns.Add("PriceTypeID", typeof(int));
                dt.Columns.Add("PriceTypeName", typeof(string));

                // Price types are collected from the items in lvwProductPrices, each type once, so
                // the combo offers only types this product has prices for.
                for (int i = 0; i < lvwProductPrices.Items.Count; i++)
                {
                    try
                    {
                        ProductPriceItem productPriceItem = (ProductPriceItem)lvwProductPrices.Items[i].Tag;
                        if (!had.Contains(productPriceItem.ProductPriceTypeID))
                        {
                            had.Add(productPriceItem.ProductPriceTypeID);
                            DataRow row = dt.NewRow();
                            row["PriceTypeID"] = productPriceItem.ProductPriceTypeID;
                            row["PriceTypeName"] = PriceTypes[productPriceItem.ProductPriceTypeID].ProductPriceTypeName;
                            dt.Rows.Add(row);
                        }
                    }
                    catch { }
                }
                cmbPriceTypeSlected.DataSource = dt;
                cmbPriceTypeSlected.DisplayMember = "PriceTypeName";
                cmbPriceTypeSlected.ValueMember = "PriceTypeID";
                if (cmbPriceTypeSlected.Items.Count > 0)
                    cmbPriceTypeSlected.SelectedIndex = cmbPriceTypeSlected.Items.Count - 1;
            }
        }

        private void cmbPriceTypeSlected_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restriction checks depend on the selected price type, so each change reloads them.
            showRelationProductGroup();
        }

        void initRelationProductGroup()
        {
            // Edit and detail-add need a chosen restriction row, so they start disabled until
            // dgv_Ingredient_group_Click enables them.
            btn_Ingredient_edit.Enabled = false;
            btn_Ingredient_detail_add.Enabled = false;
            dgv_Ingredient_group.Click += new EventHandler(dgv_Ingredient_group_Click);
            dgv_Ingredient_groupDetail.CellValueChanged += new DataGridViewCellEventHandler(dgv_Ingredient_groupDetail_CellValueChanged);
            dgv_Ingredient_groupDetail.CurrentCellChanged += new EventHandler(dgv_Ingredient_groupDetail_CurrentCellChanged);

            // InitUnit runs before the first load so cmb_Unit is bound and placed inside the
            // detail grid.
            InitUnit();

            showRelationProductGroup();
        }

        void showRelationProductGroup()
        {
            try
            {
                BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
                if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    return;
                }
                // Every restriction type is listed, deleted ones too, with FlagBeDeleted shown in
                // the third column.
                dal.CmdText = "Select RestrictionTypesID,RestrictionTypeName,FlagBeDeleted FROM dbo.RestrictionTypes ";
                DataRow[] rows = dal.GetRows();


                dal.CmdText = "Select RestrictionTypesID FROM dbo.ProductRestriction where ProductID=@ProductID and PriceTypeID=@PriceTypeID";
                dal.Param("@ProductID", newProduct.Id);
                // A null SelectedValue converts to 0, so with no price type chosen only links
                // stored under type 0 are ticked.
                dal.Param("@PriceTypeID", Convert.ToInt32(cmbPriceTypeSlected.SelectedValue));
                DataTable dtIDs = dal.GetTable();
                dgv_Ingredient_group.Rows.Clear();
                for (int i = 0; i < rows.Length; i++)
                {
                    dgv_Ingredient_group.Rows.Add(new object[] { false, rows[i]["RestrictionTypeName"], rows[i]["FlagBeDeleted"] });
                    // The whole DataRow goes into the Tag; the edit dialog, the click handler and
                    // SaveIngredientGroup read RestrictionTypesID from it.
                    dgv_Ingredient_group.Rows[i].Tag = rows[i];
                    int RestrictionTypesID = Convert.ToInt32(rows[i]["RestrictionTypesID"]);
                    // A type is ticked when a ProductRestriction row exists for this product,
                    // price type and type id.
                    if (dtIDs.Select(string.Format("RestrictionTypesID='{0}'", RestrictionTypesID)).Length > 0)
                    {
                        dgv_Ingredient_group.Rows[i].Cells[0].Value = true;
                    }
                }
            }
            catch { }
        }

        private void btn_Ingredient_add_Click(object sender, EventArgs e)
        {
            frmRestrictionTypes f = new frmRestrictionTypes();
            if (f.ShowDialog() == DialogResult.OK)
            {
                showRelationProductGroup();
            }
        }

        private void btn_Ingredient_edit_Click(object sender, EventArgs e)
        {
            if (dgv_Ingredient_group.CurrentRow != null && dgv_Ingredient_group.CurrentRow.Tag != null)
            {
                frmRestrictionTypes f = new frmRestrictionTypes((DataRow)dgv_Ingredient_group.CurrentRow.Tag);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    showRelationProductGroup();
                }
            }
        }

        private void dgv_Ingredient_group_Click(object sender, EventArgs e)
        {
            if (dgv_Ingredient_group.CurrentRow == null || dgv_Ingredient_group.CurrentRow.Tag == null)
            {
                btn_Ingredient_edit.Enabled = false;
                btn_Ingredient_detail_add.Enabled = false;
            }
            else
            {
                // The detail grid reloads on any click on a valid row, before the check-column
                // test below.
                showRelationProductGroupDetail();
                btn_Ingredient_edit.Enabled = true;
                btn_Ingredient_detail_add.Enabled = true;
                int columnIndex = dgv_Ingredient_group.CurrentCell.ColumnIndex;
                // Only clicks on the checkbox column write to the database; other columns just
                // select the type.
                if (columnIndex != 0) return;

                BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
                if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    return;
                }
                // An unsaved product has no Id to link, so toggles are kept only in the grid until
                // SaveIngredientGroup runs.
                if (newProduct.Id < 1)
                {
                    return;
                }
                DataRow currentRow = (DataRow)dgv_Ingredient_group.CurrentRow.Tag;
                int RestrictionTypesID = Convert.ToInt32(currentRow["RestrictionTypesID"]);
                DataGridViewCheckBoxCell ch = dgv_Ingredient_group.CurrentRow.Cells[0] as DataGridViewCheckBoxCell;
                // The new state is the opposite of EditedFormattedValue read during the click, so
                // a ticked box being clicked becomes unticked.
                bool isCheck = !Convert.ToBoolean(ch.EditedFormattedValue);
                if (isCheck)
                {
                    dgv_Ingredient_group.CurrentRow.Cells[0].Value = true;
                    // Ticking inserts a link under the price type currently selected in
                    // cmbPriceTypeSlected.
                    dal.CmdText = @"Insert into dbo.ProductRestriction (ProductID,RestrictionTypesID,PriceTypeID) Values(@ProductID,@RestrictionTypesID,@PriceTypeID);";
                    dal.Param("@ProductID", newProduct.Id);
                    dal.Param("@RestrictionTypesID", RestrictionTypesID);
                    dal.Param("@PriceTypeID", Convert.ToInt32(cmbPriceTypeSlected.SelectedValue));
                    dal.Execute();

                }
                else
                {
                    // This delete has no PriceTypeID condition, so it removes the product's link
                    // to this type under every price type.
                    dal.CmdText = @"Delete from dbo.ProductRestriction WHERE ProductID=@ProductID And RestrictionTypesID=@RestrictionTypesID;";
                    dal.Param("@ProductID", newProduct.Id);
                    dal.Param("@RestrictionTypesID", RestrictionTypesID);
                    dal.Execute();
                }
            }
        }

        public void SaveIngredientGroup()
        {
            try
            {
                BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
                if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    return;
                }
                if (newProduct.Id < 1)
                {
                    return;
                }


                // Rows are walked in grid order and each Tag must hold a DataRow, or the cast
                // throws and the catch ends the save.
                for (int columnIndex = 0; columnIndex < dgv_Ingredient_group.Rows.Count; columnIndex++)
                {
                    DataRow currentRow = (DataRow)dgv_Ingredient_group.Rows[columnIndex].Tag;
                    int RestrictionTypesID = Convert.ToInt32(currentRow["RestrictionTypesID"]);
                    DataGridViewCheckBoxCell ch = dgv_Ingredient_group.Rows[columnIndex].Cells[0] as DataGridViewCheckBoxCell;
                    bool isCheck = Convert.ToBoolean(ch.EditedFormattedValue);
                    // Only ticked rows produce statements, one insert each under the current price
                    // type; unticked rows send nothing.
                    if (isCheck)
                    {
                        dal.CmdText = @"Insert into dbo.ProductRestriction (ProductID,RestrictionTypesID,PriceTypeID) Values(@ProductID,@RestrictionTypesID,@PriceTypeID);";
                        dal.Param("@ProductID", newProduct.Id);
                        dal.Param("@RestrictionTypesID", RestrictionTypesID);
                        dal.Param("@PriceTypeID", Convert.ToInt32(cmbPriceTypeSlected.SelectedValue));
                        dal.Execute();
                    }

                }
            }
            catch { }
        }


        public void SaveSpendTime()
        {
            try
            {
                BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
                if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    return;
                }
                if (newProduct.Id < 1)
                {
                    return;
                }
                StringBuilder sb = new StringBuilder();
                // The batch updates an existing row even to 0, but inserts a new one only when the
                // time is above 0, so a zero time never creates a row.
                sb.AppendLine("if exists(select * from [dbo].[ProductSpendTime] where ProductID=@ProductID)");
                sb.AppendLine("   Update [dbo].[ProductSpendTime] set [time]=@Time where ProductID=@ProductID");
                sb.AppendLine("else if @Time>0");
                sb.AppendLine("   Insert into [dbo].[ProductSpendTime] (ProductID,Time,FlagSyncToServer) Values(@ProductID,@Time,@FlagSyncToServer)");
                dal.CmdText = sb.ToString();
                dal.Param("@ProductID", newProduct.Id);
                // The text is multiplied by 60 and truncated: "1.5" stores 90, "0.01" stores 0,
                // and an empty box becomes "0" and stores 0.
                dal.Param("@Time", (int)(Convert.ToDouble("0" + string.Format("{0}", tSpendtime.Text)) * 60.0));
                // FlagSyncToServer is supplied for the insert branch only; an update leaves the
                // stored flag as it is.
                dal.Param("@FlagSyncToServer", false);
                dal.Execute();
            }
            catch { }
        }

        void showRelationProductGroupDetail()
        {
            if (dgv_Ingredient_group.CurrentRow == null || dgv_Ingredient_group.CurrentRow.Tag == null)
            {
                return;
            }
            BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
            if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            int restrictionTypesID = Convert.ToInt32(((DataRow)dgv_Ingredient_group.CurrentRow.Tag)["RestrictionTypesID"]);
            // Details for the selected type are joined to non-deleted related groups; the left
            // join gives a null price-type name when a detail has no price type.
            dal.CmdText = string.Format("Select 1 IsSelected, d.RestrictionDetailID,d.RestrictionTypesID,d.RelatedProductGroupID,p.RelatedGroupName,d.Quantity,d.PriceTypeID,t.ProductPriceTypeName FROM dbo.RestrictionDetail d inner join dbo.RelatedProductGroup p on d.RelatedProductGroupID=p.RelatedProductGroupID and p.FlagBeDeleted=0 left join dbo.ProductPriceTypes t on t.ProductPriceTypeID=d.PriceTypeID where d.RestrictionTypesID='{0}'  ", restrictionTypesID);
            DataTable dt = dal.GetTable();
            DataRow[] rows = dt.Select();
            dgv_Ingredient_groupDetail.Rows.Clear();
            // The whole table is kept in the grid's Tag so btn_Ingredient_detail_add can pass the
            // current details to frmRelatedProductGroups.
            dgv_Ingredient_groupDetail.Tag = dt;

            for (int i = 0; i < rows.Length; i++)
            {
                dgv_Ingredient_groupDetail.Rows.Add(new object[] { rows[i]["RelatedGroupName"], rows[i]["Quantity"], rows[i]["ProductPriceTypeName"] });
                // Each row's Tag is its DataRow, from which the quantity handler reads
                // RestrictionDetailID.
                dgv_Ingredient_groupDetail.Rows[i].Tag = rows[i];
            }
        }

        private void btn_Ingredient_detail_add_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgv_Ingredient_group.CurrentRow == null || dgv_Ingredient_group.CurrentRow.Tag == null)
                {
                    return;
                }
                int restrictionTypesID = Convert.ToInt32(((DataRow)dgv_Ingredient_group.CurrentRow.Tag)["RestrictionTypesID"]);
                DataTable detailTable = (DataTable)dgv_Ingredient_groupDetail.Tag;
                // A type id below 1, or a detail grid never loaded, leaves nothing to edit.
                if (restrictionTypesID < 1 || detailTable == null)
                {
                    return;
                }
                frmRelatedProductGroups f = new frmRelatedProductGroups(restrictionTypesID, detailTable);
                f.ShowDialog();
                // GetIDS maps each group id to a code: 2 inserts a detail row, 0 deletes it, and 1
                // leaves it as it is. The map is read whatever the dialog returned.
                Dictionary<int, int> ids = f.GetIDS;
                BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
                if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    return;
                }
                foreach (int key in ids.Keys)
                {
                    if (ids[key] == 1)
                    {
                    }
                    else if (ids[key] == 2)
                    {
                        dal.CmdText = "INSERT INTO dbo.RestrictionDetail (RestrictionTypesID,RelatedProductGroupID) Values(@RestrictionTypesID,@RelatedProductGroupID)  ";
                        dal.Param("@RestrictionTypesID", restrictionTypesID);
                        dal.Param("@RelatedProductGroupID", key);
                        dal.Execute();
                    }
                    else if (ids[key] == 0)
                    {
                        dal.CmdText = @"Delete from dbo.RestrictionDetail Where RestrictionTypesID=@RestrictionTypesID And RelatedProductGroupID=@RelatedProductGroupID  ";
                        dal.Param("@RestrictionTypesID", restrictionTypesID);
                        dal.Param("@RelatedProductGroupID", key);
                        dal.Execute();
                    }
                }
                // Reloading shows the stored result of the inserts and deletes.
                showRelationProductGroupDetail();
            }
            catch { }
        }

        private void dgv_Ingredient_groupDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the quantity column, index 1, is saved here.
            if (e.ColumnIndex == 1)
            {
                double quantity;
                if (!double.TryParse(Convert.ToString(dgv_Ingredient_groupDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Value), out quantity))
                    return;
                // Values must exceed 0.1 to be written: "0.5" is saved, while "0.1" or "0" is
                // ignored and the cell keeps the typed text.
                if (quantity > 0.1)
                {
                    DataRow r = (DataRow)dgv_Ingredient_groupDetail.Rows[e.RowIndex].Tag;
                    int restrictionDetailID = Convert.ToInt32(r["RestrictionDetailID"]);
                    BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
                    if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        return;
                    }
                    // Each accepted edit is written at once to its RestrictionDetail row, with no
                    // separate save step.
                    dal.CmdText = "UPDATE dbo.RestrictionDetail set Quantity=@Quantity WHERE RestrictionDetailID=@RestrictionDetailID;";
                    dal.Param("@Quantity", quantity);
                    dal.Param("@RestrictionDetailID", restrictionDetailID);
                    dal.Execute();
                }
            }
        }

        private void dgv_Ingredient_groupDetail_CurrentCellChanged(object sender, EventArgs e)
        {
            // The combo is hidden first so it vanishes when the current cell leaves the price-type
            // column or the lookup below fails.
            cmb_Unit.Visible = false;
            try
            {
                Rectangle rectCell = this.dgv_Ingredient_groupDetail.GetCellDisplayRectangle(this.dgv_Ingredient_groupDetail.CurrentCell.ColumnIndex, this.dgv_Ingredient_groupDetail.CurrentCell.RowIndex, false);
                int columnIndex = dgv_Ingredient_groupDetail.CurrentCell.ColumnIndex;
                // Only column 2, the price-type name, gets the drop-down overlay.
                if (columnIndex != 2)
                {
                    return;
                }
                cmb_Unit.Text = Convert.ToString(this.dgv_Ingredient_groupDetail.CurrentCell.Value);
                // cmb_Unit sits in the grid's own Controls, so the cell rectangle's coordinates
                // position it directly over the cell.
                this.cmb_Unit.Left = rectCell.Left;
                this.cmb_Unit.Top = rectCell.Top;
                this.cmb_Unit.Width = rectCell.Width;
                this.cmb_Unit.Height = rectCell.Height;
                this.cmb_Unit.Visible = true;
            }
            catch { }
        }

        /// <summary>
        /// Returns true when some detail row has a bad quantity; only the first bad row matters,
        /// and the message is shown once.
        /// </summary>
        private bool CheckRelationQuantity()
        {
            bool isError = false;

            for (int i = 0; i < dgv_Ingredient_groupDetail.Rows.Count; i++)
            {
                double qty = 0;
                try
                {
                    // "0" is prefixed so an empty cell reads as 0 and fails: "2.5" becomes "02.5",
                    // which passes, while null becomes "0" and is an error.
                    qty = Convert.ToDouble("0" + dgv_Ingredient_groupDetail.Rows[i].Cells[1].Value);
                    if (qty < 0.1)
                    {
                        isError = true;
                        break;
                    }
                }
                catch
                {
                    isError = true;
                    break;
                }
            }
            if (isError)
            {
                MessageBox.Show(BELVANIA.Language.Get("PleaseSetQuantityForProductGroup", "Please set quantity for product group."));
                // Switching tabProduct to index 5 brings the user to the grid that needs fixing.
                tabProduct.SelectedIndex = 5;
            }
            return isError;
        }

        void InitUnit()
        {
            BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
            if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            // Every price type is loaded, and ValueMember and DisplayMember are set before
            // binding.
            DataTable dt = dal.GetTable("Select ProductPriceTypeName,ProductPriceTypeID from ProductPriceTypes");
            cmb_Unit.ValueMember = "ProductPriceTypeID";
            cmb_Unit.DisplayMember = "ProductPriceTypeName";
            cmb_Unit.DataSource = dt;
            cmb_Unit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Unit.Visible = false;
            cmb_Unit.SelectedIndexChanged += new EventHandler(cmb_Unit_SelectedIndexChanged);
            dgv_Ingredient_groupDetail.Scroll += new ScrollEventHandler(dgv_Ingredient_groupDetail_Scroll);
            // Adding the combo to the grid's controls makes it move and clip with the grid.
            dgv_Ingredient_groupDetail.Controls.Add(cmb_Unit);
        }

        private void initProductGroups()
        {
            showProductGroups();
            dgv_ProductGroup.Click += new EventHandler(dgv_ProductGroup_Click);
            // Click handles the single-choice check column, and CellClick handles the colour
            // column.
            dgv_ProductGroup.CellClick += new DataGridViewCellEventHandler(dgv_ProductGroup_CellClick);
        }

        void showProductGroups()
        {
            // Edit stays off until a row is clicked.
            btn_edit_ProductGroup.Enabled = false;
            BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
            if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            // All groups are read, deleted ones included, with FlagBeDeleted shown in the last
            // column.
            dal.CmdText = @"Select [ProductGroupID],[ProductGroupName],[ProductGroupName2],[Color],[FlagBeDeleted] FROM [dbo].[ProductGroups] ";
            DataRow[] rows = dal.GetRows();


            dgv_ProductGroup.Rows.Clear();

            int idx = -1;
            for (int i = 0; i < rows.Length; i++)
            {
                // Concatenating with "" turns DBNull into an empty string, so groups without a
                // colour get no background below.
                string clor = Convert.ToString("" + rows[i]["Color"]);
                dgv_ProductGroup.Rows.Add(new object[] { false, rows[i]["ProductGroupName"], rows[i]["ProductGroupName2"], clor, rows[i]["FlagBeDeleted"] });
                dgv_ProductGroup.Rows[i].Tag = rows[i];
                int productGroupID = Convert.ToInt32(rows[i]["ProductGroupID"]);
                // Only the first group whose id equals newProduct.ProductGroupID is marked,
                // checked and selected.
                if (idx == -1 && newProduct != null)
                {
                    if (newProduct.ProductGroupID == productGroupID)
                    {
                        idx = i;
                    }
                }
                if (clor.Length > 1)
                {
                    try
                    {
                        // A colour code that GetColorFromCode cannot read leaves the cell's
                        // default background.
                        dgv_ProductGroup.Rows[i].Cells[3].Style.BackColor = Utility.GetColorFromCode(clor);
                    }
                    catch
                    {

                    }
                }
            }
            if (rows.Length > 0)
            {
                if (idx > -1)
                {
                    dgv_ProductGroup.Rows[idx].Cells[0].Value = true;
                    dgv_ProductGroup.Rows[idx].Cells[0].Selected = true;
                    dgv_ProductGroup.Rows[idx].Selected = true;
                }
            }
            btn_edit_ProductGroup.Enabled = false;
        }

        private void dgv_ProductGroup_Click(object sender, EventArgs e)
        {
            if (dgv_ProductGroup.CurrentRow == null || dgv_ProductGroup.CurrentRow.Tag == null)
            {
                btn_edit_ProductGroup.Enabled = false;
            }
            else
            {
                btn_edit_ProductGroup.Enabled = true;
                int columnIndex = dgv_ProductGroup.CurrentCell.ColumnIndex;
                if (columnIndex != 0) return;

                // Only the first ticked row is cleared before the current row is toggled, which
                // keeps at most one group ticked when the grid starts with one or none.
                for (int i = 0; i < dgv_ProductGroup.Rows.Count; i++)
                {
                    DataGridViewCheckBoxCell ch = dgv_ProductGroup.Rows[i].Cells[0] as DataGridViewCheckBoxCell;
                    bool isCheck = Convert.ToBoolean(ch.EditedFormattedValue);
                    if (isCheck)
                    {
                        ch.Value = false;
                        break;
                    }
                }
                DataGridViewCheckBoxCell ch1 = dgv_ProductGroup.CurrentRow.Cells[0] as DataGridViewCheckBoxCell;
                bool isCheck1 = !Convert.ToBoolean(ch1.EditedFormattedValue);
                // Ticking sets newProduct.ProductGroupID to the row's id and unticking sets it to
                // 0. Only the in-memory product changes; nothing is written here.
                if (isCheck1)
                {
                    dgv_ProductGroup.CurrentRow.Cells[0].Value = true;
                    newProduct.ProductGroupID = Convert.ToInt32(((DataRow)dgv_ProductGroup.CurrentRow.Tag)["ProductGroupID"]);
                }
                else
                {
                    newProduct.ProductGroupID = 0;
                }
            }
        }

        private void dgv_ProductGroup_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the colour column of a data row open the picker.
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                ColorDialog dlg = new ColorDialog();
                dlg.AllowFullOpen = true;
                dlg.AnyColor = true;
                // The dialog starts from the cell's current background.
                dlg.Color = dgv_ProductGroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    BELVANIA.Data.SqlServer dal = new BELVANIA.Data.SqlServer();
                    if (!dal.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        return;
                    }
                    // The picked colour is converted with Utility.ColorDecode and stored in
                    // ProductGroups.Color, with the parameter sized to 50.
                    string clor = Utility.ColorDecode(dlg.Color);
                    DataRow currentRow = (DataRow)dgv_ProductGroup.Rows[e.RowIndex].Tag;
                    dal.CmdText = "UPDATE dbo.ProductGroups set Color=@Color WHERE ProductGroupID=@ProductGroupID;";
                    dal.Param("@Color", clor, 50);
                    dal.Param("@ProductGroupID", Convert.ToInt32(currentRow["ProductGroupID"]));
                    dal.Execute();

                    dgv_ProductGroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = dlg.Color;
                    dgv_ProductGroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = clor;
                    // Deselecting the cell lets the new background show instead of the selection
                    // highlight.
                    dgv_ProductGroup.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
                }
            }
        }

        private void btn_add_ProductGroup_Click(object sender, EventArgs e)
        {
            frmProductGroups f = new frmProductGroups();
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The list reloads only when the dialog returns OK.
                showProductGroups();
            }
        }

        private void btn_edit_ProductGroup_Click(object sender, EventArgs e)
        {
            if (dgv_ProductGroup.CurrentRow != null && dgv_ProductGroup.CurrentRow.Tag != null)
            {
                // The edit dialog receives the row's DataRow, which showProductGroups put in the
                // Tag.
                frmProductGroups f = new frmProductGroups((DataRow)dgv_ProductGroup.CurrentRow.Tag);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    showProductGroups();
                }
            }
        }

        #endregion Product Relation
    }
}
