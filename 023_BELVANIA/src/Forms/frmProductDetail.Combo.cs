/*
 * Drives the combo-selection part of the product detail form: it lets the user create, edit,
 * delete and reorder selection groups, add or remove products in a group, and save each group's
 * button layout to the database. It also fills and reads the printer choices, modifier groups and
 * price items, and filters keys in two quantity boxes. ComboSelectionList and
 * ComboSelectionProductList are parallel lists: the products of the group at index i sit at index
 * i of the second list. So every add, delete, swap or rebuild must change both lists together.
 * currentComboSelection, selectedProducts and removedProducts are shared state, set by selection
 * handlers and read by the button handlers and the enable-state helpers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.Business;
using BELVANIA.Data;
using System.Data;

namespace BELVANIA.Forms
{
    public partial class frmProductDetail
    {
        #region Methods

        #region 下拉选择组

        //根据 选择组数量设置按钮的使用状态。
        private void setComboSelectionButtonStatus()
        {
            // With no current group, none of the group buttons can act, so all four are disabled.
            if (currentComboSelection == null)
            {
                //没有或者没有选择有效的选择项目
                btnEditComboSelection.Enabled = false;
                btnDeleteComboSelection.Enabled = false;
                btnUp.Enabled = false;
                btnDown.Enabled = false;
            }
            else
            {
                //已经选择选择项目
                btnEditComboSelection.Enabled = true;
                btnDeleteComboSelection.Enabled = true;
                //仅当选择组大于1项时操作上下移动按钮
                if (lvwComboSelection.Items.Count > 1)
                {
                    // Reads the first selected row; a current group is expected to come with a
                    // selected row in lvwComboSelection.
                    int itemIndex = lvwComboSelection.SelectedIndices[0];
                    // With 3 groups, index 0 enables only Down, index 2 only Up, and index 1 both.
                    // This is the guard that keeps btnUp_Click and btnDown_Click inside the list
                    // bounds.
                    btnUp.Enabled = itemIndex > 0;
                    btnDown.Enabled = itemIndex < lvwComboSelection.Items.Count - 1;
                }
                else
                {
                    btnUp.Enabled = false;
                    btnDown.Enabled = false;
                }
            }
            //以下两个按钮现在不管有无选择项目均为禁止使用。
            btnAddToCombo.Enabled = false;
            btnRemoveFromCombo.Enabled = false;
        }

        //根据输入的选择项目对象，显示所包含的商品列表。
        private void displayComboSelectionItemList(ComboSelection cs)
        {
            // The layout button starts disabled and is re-enabled only when the group is found in
            // ComboSelectionList and its products are listed.
            this.btnComboDetailLeyout.Enabled = false;
            lvwSelectionItem.Items.Clear();
            if (cs == null)
            {
                // A null group resets the title to the plain label and empties the columns,
                // leaving an empty large-icon view.
                this.lblSelectionTitle.Text = Language.Get("Selection", Properties.Resources.Selection);
                this.lvwSelectionItem.Columns.Clear();
                this.lvwSelectionItem.View = View.LargeIcon;
            }
            else
            {

                this.lblSelectionTitle.Text = string.Format("{0} [{1}]", Language.Get("Selection", Properties.Resources.Selection), cs.SelectionName);
                this.initComboSelectionItemListview(lvwSelectionItem);
                // The group's index is used to find its products in the parallel
                // ComboSelectionProductList.
                int csIndex = ComboSelectionList.IndexOf(cs);
                if (csIndex != -1)
                {
                    foreach (Product p in ComboSelectionProductList[csIndex])
                    {
                        ListViewItem item = getComboSelectionItemListviewItem(p);
                        lvwSelectionItem.Items.Add(item);
                    }
                    this.btnComboDetailLeyout.Enabled = true;
                }
            }
        }

        private void btnComboDetailLeyout_Click(object sender, EventArgs e)
        {
            // categoryId stays 0 unless exactly one row is selected and its product has
            // ProductCategoryID 0. In that case the row is treated as a category, and its Id is
            // used as the category id.
            int categoryId = 0;
            List<Product> products = new List<Product>();
            if (lvwSelectionItem.SelectedItems.Count == 1)
            {
                Product product = lvwSelectionItem.SelectedItems[0].Tag as Product;
                if (product.ProductCategoryID == 0)
                {
                    categoryId = product.Id;
                    ProductCategory pc = new ProductCategory();
                    pc.Id = categoryId;
                    // For a category row, the products given to the layout dialog are that
                    // category's active products, not the group's own products.
                    products = new Product().GetActiveProductsByCategory(pc);


                    // If the in-memory layout table has no rows for this category yet, they are
                    // loaded from the database for this product and category. They are then copied
                    // in, so the dialog opens with the saved positions.
                    DataRow[] drs = ComboSelectionDetailLeyout.Select("CategoryID='" + categoryId + "'");
                    if (drs.Length < 1)
                    {
                        DataTable temp = new ComboSelection().GetLeyout(newProduct.Id, categoryId);
                        DataRow[] tempRows = temp.Select("CategoryID='" + categoryId + "'");
                        foreach (DataRow dr in tempRows)
                        {
                            DataRow dr1 = ComboSelectionDetailLeyout.NewRow();
                            // Copies by column position over the target table's column count, so
                            // the source table must have its columns in the same order.
                            for (int i = 0; i < dr1.ItemArray.Length; i++)
                            {
                                dr1[i] = dr[i];
                            }
                            ComboSelectionDetailLeyout.Rows.Add(dr1);
                        }
                    }
                }
            }
            // This falls back to the whole current group when no category row was chosen, or when
            // the category has no active products.
            if (products.Count < 1)
            {
                products = ComboSelectionProductList[ComboSelectionList.IndexOf(currentComboSelection)];
            }
            // The shared ComboSelectionDetailLeyout table is passed in and saved afterwards, so
            // whatever rows it holds when the dialog closes are the ones written.
            frmSetProductLayout frm = new frmSetProductLayout(products, ComboSelectionDetailLeyout, categoryId, currentComboSelection, 1);
            frm.ShowDialog();

            // Layout rows are written only for a product that already has an Id. For a new product
            // they stay in the in-memory table.
            if (newProduct.Id > 0)
                SaveComboSelectionDetailLeyout(ComboSelectionDetailLeyout, newProduct);

            // Redraws the group's product list, which also re-enables the layout button.
            displayComboSelectionItemList(currentComboSelection);
        }

        private void SaveComboSelectionDetailLeyout(DataTable dataTable, Product newProduct)
        {
            // Writes every row of the layout table to ComboSelectionProductDetailLeyout. First it
            // fills in each row's detail ID from the database, then it updates rows that have a
            // layout ID and inserts the rest.
            SqlServer sql = new SqlServer();

            // With no database connection, nothing is written and no error is shown.
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return;
            // Loads the detail rows of every group linked to this product, to map (group, product)
            // pairs to their ComboSelectionProductDetailID.
            DataTable dtTemp = sql.GetTable("Select ComboSelectionID,ProductID,ComboSelectionProductDetailID From ComboSelectionProductDetail where ComboSelectionID in(Select ComboSelectionID from ProductComboSelectionDetail where ProductID='" + newProduct.Id + "' )");
            DataRow[] dr1 = dtTemp.Select();
            for (int i = 0; i < dr1.Length; i++)
            {
                // Every layout row with the same group and product receives that detail ID, so the
                // update or insert below points at the current detail record.
                DataRow[] drs = dataTable.Select("ComboSelectionID='" + dr1[i]["ComboSelectionID"] + "' and ProductID='" + dr1[i]["ProductID"] + "'");
                if (drs.Length > 0)
                {
                    for (int j = 0; j < drs.Length; j++)
                    {
                        drs[j]["ComboSelectionProductDetailID"] = dr1[i]["ComboSelectionProductDetailID"];
                    }
                }
            }

            DataRow[] dr = dataTable.Select();
            for (int i = 0; i < dr.Length; i++)
            { 
                   

                // The "0" prefix lets an empty or DBNull CategoryID parse as 0. For example ""
                // becomes "0", which is 0, and "12" becomes "012", which is 12.
                int categoryCount=Convert.ToInt32("0"+dr[i]["CategoryID"].ToString());
                // For category rows the mapping above is replaced: ComboSelectionID takes the
                // category id, and the detail ID takes the row's ProductID.
                if(categoryCount>0){
                    dr[i]["ComboSelectionID"] = dr[i]["CategoryID"];
                    dr[i]["ComboSelectionProductDetailID"] = dr[i]["ProductID"];

                }
                
                // A non-empty layout ID means the row already exists in the database, so it is
                // updated. Otherwise it is inserted.
                if (dr[i]["ComboSelectionProductDetailLeyoutID"].ToString().Length > 0)
                {
                    sql.CmdText = "Update [dbo].[ComboSelectionProductDetailLeyout] Set [ComboSelectionID]=@ComboSelectionID,[ComboSelectionProductDetailID]=@ComboSelectionProductDetailID,[Page]=@Page,[X]=@X,[Y]=@Y ,[Color]=@Color,[FlagIsCategory]=@FlagIsCategory,[DefaultQty]=@DefaultQty  Where [ComboSelectionProductDetailLeyoutID]=@ComboSelectionProductDetailLeyoutID";

                    sql.Param("@ComboSelectionID", Convert.ToInt32(dr[i]["ComboSelectionID"]));
                    sql.Param("@ComboSelectionProductDetailID", Convert.ToInt32(dr[i]["ComboSelectionProductDetailID"]));
                    sql.Param("@Page", Convert.ToInt32(dr[i]["Page"]));
                    sql.Param("@X", Convert.ToInt32(dr[i]["X"]));
                    sql.Param("@Y", Convert.ToInt32(dr[i]["Y"]));
                    // Color is sent as text with a size of 10.
                    sql.Param("@Color", dr[i]["Color"].ToString(), 10);
                    sql.Param("@FlagIsCategory", Convert.ToInt32(dr[i]["FlagIsCategory"]));
                    sql.Param("@DefaultQty", Convert.ToInt32(dr[i]["DefaultQty"]));

                    // The layout ID is bound last and used only in the WHERE clause, so it picks
                    // which record the update changes.
                    sql.Param("@ComboSelectionProductDetailLeyoutID", Convert.ToInt32(dr[i]["ComboSelectionProductDetailLeyoutID"]));

                }
                else
                {
                    // SCOPE_IDENTITY() after the insert returns the new layout ID to the GetValue
                    // call below.
                    sql.CmdText = "Insert into [dbo].[ComboSelectionProductDetailLeyout] ( ComboSelectionID,ComboSelectionProductDetailID,Page,X,Y,Color,FlagIsCategory,DefaultQty) Values(@ComboSelectionID,@ComboSelectionProductDetailID,@Page,@X,@Y,@Color,@FlagIsCategory,@DefaultQty);Select SCOPE_IDENTITY()";

                    sql.Param("@ComboSelectionID", Convert.ToInt32(dr[i]["ComboSelectionID"]));
                    sql.Param("@ComboSelectionProductDetailID", Convert.ToInt32(dr[i]["ComboSelectionProductDetailID"]));
                    sql.Param("@Page", Convert.ToInt32(dr[i]["Page"]));
                    sql.Param("@X", Convert.ToInt32(dr[i]["X"]));
                    sql.Param("@Y", Convert.ToInt32(dr[i]["Y"]));
                    sql.Param("@Color", dr[i]["Color"].ToString(), 10);
                    sql.Param("@FlagIsCategory", Convert.ToInt32(dr[i]["FlagIsCategory"]));
                    sql.Param("@DefaultQty", Convert.ToInt32(dr[i]["DefaultQty"]));

                }
                // An insert hands back its new ID, so a later save of the same table updates the
                // row instead of inserting it again.
                string newId = sql.GetValue();
                // An empty result leaves the row's layout ID as it was.
                if (newId.Length > 0) dr[i]["ComboSelectionProductDetailLeyoutID"] = newId;
            }
        }

        //点击“新建选择组”按钮的事件入口函数。
        private void btnNewComboSelection_Click(object sender, EventArgs e)
        {
            
            // The dialog gets the shared ComboSelectionList and the product's Id. New groups are
            // expected to appear in that list when it closes.
            DialogResult dr = new frmComboSelectionDetail(ComboSelectionList){ProductID=  newProduct.Id}.ShowDialog();
            // The dialog result is not used; the rebuild below runs however the dialog was closed.
            if (dr == DialogResult.OK)
            {
                //窗口通过OK按钮关闭。就无需修改UI了
            }

            //重新生成数据源
            ComboSelectionProductList.Clear();
            // Rebuilds the parallel list in group order. A non-null Items is stored as the same
            // list object, so products added through this entry also appear in cs.Items. A null
            // Items gets a fresh list that is not attached to the group.
            foreach (ComboSelection cs in ComboSelectionList)
            {
                ComboSelectionProductList.Add(cs.Items == null ? new List<Product>() : cs.Items);
            }
            //更新UI
            displayComboSelectionList(ComboSelectionList, lvwComboSelection);
            // The product panel is cleared because the old rows may belong to a group that moved
            // or changed.
            lvwSelectionItem.Items.Clear();
        }

        //点击“删除选择组”按钮的事件入口函数。
        private void btnDeleteComboSelection_Click(object sender, EventArgs e)
        {
            if (currentComboSelection != null)
            {
                // The index is taken before Remove so that RemoveAt drops the matching products
                // entry at the same position.
                int csIndex = ComboSelectionList.IndexOf(currentComboSelection);
                if (csIndex != -1)
                {
                    // Only a group with a positive Id is deleted in the database; an unsaved group
                    // is just dropped from memory.
                    if (currentComboSelection.Id > 0)
                    {
                        DeleteSlectComboItem();
                    }

                    // The group is removed from both parallel lists at the same index, keeping
                    // them aligned.
                    ComboSelectionList.Remove(currentComboSelection);
                    ComboSelectionProductList.RemoveAt(csIndex);
                    //清空明细显示列表。
                    displayComboSelectionItemList(null);

                    //删除显示
                    currentComboSelectionListviewItem.Remove();

                }
            }
        }

        //删除时，删除选中的选择项目
        private void DeleteSlectComboItem()
        {
            // The database delete for the group runs only when the product itself has an Id.
            if (newProduct.Id > 0)
            {
                currentComboSelection.Delete(newProduct.Id);
            }

        }


        //点击“编辑组”按钮的事件入口函数。
        private void btnEditComboSelection_Click(object sender, EventArgs e)
        {
            //以当前选中的组对象为构造函数参数为入口。
            frmComboSelectionDetail frm = new frmComboSelectionDetail(currentComboSelection, ComboSelectionList);
            // Edits the current group inside the shared ComboSelectionList. The rebuild below then
            // refreshes the products list from each group's Items.
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                //窗口通过OK按钮关闭。就无需修改UI了
            }

            //重新生成数据源
            ComboSelectionProductList.Clear();
            // Same rebuild as for a new group: non-null Items is stored as the same list object,
            // and a null Items becomes an unattached empty list.
            foreach (ComboSelection cs in ComboSelectionList)
            {
                ComboSelectionProductList.Add(cs.Items == null ? new List<Product>() : cs.Items);
            }
            //更新UI
            displayComboSelectionList(ComboSelectionList, lvwComboSelection);
            lvwSelectionItem.Items.Clear();
        }



        //故意空着。
        //这是为了防止用鼠标双击组列表中的组项目的时候，触发更多随之而来的事件。
        private void lvwComboSelection_DoubleClick(object sender, EventArgs e)
        {
        }

        //上移组
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Finds the current group's position so that it and its products entry can be swapped
            // with the one above.
            for (int i = 0; i < ComboSelectionList.Count; i++)
            {
                // Groups are matched by reference rather than by Id, and the first match is
                // swapped.
                if (object.ReferenceEquals(this.ComboSelectionList[i], this.currentComboSelection))
                {
                    // i - 1 is in range because Up is enabled only when the selected index is
                    // above 0. For example, [A, B, C] with B current becomes [B, A, C].
                    this.ComboSelectionList[i] = this.ComboSelectionList[i - 1];
                    this.ComboSelectionList[i - 1] = this.currentComboSelection;

                    //继续上面的操作。
                    List<Product> ids = ComboSelectionProductList[i];
                    ComboSelectionProductList[i] = ComboSelectionProductList[i - 1];
                    ComboSelectionProductList[i - 1] = ids;

                    break;
                }
            }

            // Redraws the group list from the reordered ComboSelectionList.
            displayComboSelectionList(ComboSelectionList, lvwComboSelection);

            // Edit, Delete, Up and Down are disabled after the move; setComboSelectionButtonStatus
            // is what enables them again.
            btnDeleteComboSelection.Enabled = false;
            btnEditComboSelection.Enabled = false;
            btnUp.Enabled = false;
            btnDown.Enabled = false;
        }

        //下移组
        private void btnDown_Click(object sender, EventArgs e)
        {
            // Mirrors btnUp_Click: it finds the current group by reference and swaps it with the
            // next one.
            for (int i = 0; i < ComboSelectionList.Count; i++)
            {
                if (object.ReferenceEquals(this.ComboSelectionList[i], this.currentComboSelection))
                {
                    // i + 1 is in range because Down is enabled only below the last index. For
                    // example, [A, B, C] with B current becomes [A, C, B].
                    this.ComboSelectionList[i] = this.ComboSelectionList[i + 1];
                    this.ComboSelectionList[i + 1] = this.currentComboSelection;

                    //继续上面的操作。
                    List<Product> ids = ComboSelectionProductList[i];
                    // The products entries are swapped too, keeping both lists aligned by index.
                    ComboSelectionProductList[i] = ComboSelectionProductList[i + 1];
                    ComboSelectionProductList[i + 1] = ids;

                    break;
                }
            }

            // Redraws the group list, then disables the group buttons until a new selection
            // re-enables them.
            displayComboSelectionList(ComboSelectionList, lvwComboSelection);

            btnDeleteComboSelection.Enabled = false;
            btnEditComboSelection.Enabled = false;
            btnUp.Enabled = false;
            btnDown.Enabled = false;
        }

        //添加选中商品到当前组对象
        private void btnAddToCombo_Click(object sender, EventArgs e)
        {
            // Acts only when the product list has at least one selected product. selectedProducts
            // is rebuilt on each selection change in lvwProduct.
            if (selectedProducts.Count > 0)
            {
                int csIndex = ComboSelectionList.IndexOf(currentComboSelection);
                if (csIndex != -1)
                {
                    foreach (Product p in selectedProducts)
                    {
                        // Skips any product for which the current group's IsInclude returns true.
                        // Only the others are appended to the group's products entry.
                        if (!currentComboSelection.IsInclude(p))
                            ComboSelectionProductList[csIndex].Add(p);
                    }
                    // Redraws the group's product list so that the added products show.
                    displayComboSelectionItemList(currentComboSelection);
                }
            }
        }

        //把选中的商品从当前组移除
        private void btnRemoveFromCombo_Click(object sender, EventArgs e)
        {
            // removedProducts holds the products whose rows are selected in lvwSelectionItem.
            if (removedProducts.Count > 0)
            {
                int csIndex = ComboSelectionList.IndexOf(currentComboSelection);
                if (csIndex != -1)
                {
                    foreach (Product p in removedProducts)
                    {
                        // Removes the product from memory, then deletes its layout rows and detail
                        // rows in the database right away. The layout delete runs first because
                        // its filter looks up detail IDs in ComboSelectionProductDetail; once the
                        // detail rows are gone, that lookup would match nothing.
                        ComboSelectionProductList[csIndex].Remove(p);
                        new ComboSelectionProductDetailDAL().DeleteLayout(string.Format("ComboSelectionID={0} and ComboSelectionProductDetailID in(select ComboSelectionProductDetailID from dbo.ComboSelectionProductDetail where  ComboSelectionID={0} and ProductID={1})", currentComboSelection.Id, p.Id));
                        new ComboSelectionProductDetailDAL().Delete(string.Format("ComboSelectionID={0} and ProductID={1}", currentComboSelection.Id, p.Id));

                    }
                    // The selected rows are removed from the view directly rather than redrawing
                    // the whole list.
                    foreach (ListViewItem i in this.lvwSelectionItem.SelectedItems)
                    {
                        i.Remove();
                    }
                }
            }
        }

        //当组明细列表选中改变是
        private void lvwSelectionItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            //加入组中的商品可以执行移除操作
            removedProducts.Clear();
            // Rows whose Tag is not a Product are skipped, so removedProducts holds only real
            // products.
            Product p;
            foreach (ListViewItem item in this.lvwSelectionItem.SelectedItems)
            {
                p = item.Tag as Product;
                if (p != null)
                    removedProducts.Add(p);
            }
            // Remove is enabled only when a group is current and at least one product row is
            // selected.
            setRemoveButtonStatus();

        }

        //商品列表的选中改变事件
        private void lvwProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            //不管怎样每次都更新待添加商品对象
            selectedProducts.Clear();
            // selectedProducts is cleared and refilled on each change, so it always mirrors the
            // current selection in lvwProduct.
            Product p;
            foreach (ListViewItem item in this.lvwProduct.SelectedItems)
            {
                p = item.Tag as Product;
                if (p != null)
                    selectedProducts.Add(p);
            }
            //设置“加入至组”按钮的使用状态。
            setAddButtonStatus();
        }


        //设置“加入至组”按钮的使用状态。
        private void setAddButtonStatus()
        {
            // Add is enabled only when there is a current group and at least one product is
            // selected.
            if (currentComboSelection != null)
                if (selectedProducts.Count == 0)
                    //未编辑状态或列表未选中任何商品
                    btnAddToCombo.Enabled = false;
                else
                {
                    btnAddToCombo.Enabled = true;
                }
            else
                btnAddToCombo.Enabled = false;
        }

        //设置移除按钮的使用状态
        private void setRemoveButtonStatus()
        {
            // Same rule as setAddButtonStatus, applied to removedProducts and the Remove button.
            if (currentComboSelection != null)
                if (removedProducts.Count == 0)
                    btnRemoveFromCombo.Enabled = false;
                else
                {
                    btnRemoveFromCombo.Enabled = true;
                }
            else
                btnRemoveFromCombo.Enabled = false;
        }


        #endregion

        /// <summary>
        /// Binds a dictionary to a combo box: each key becomes the value, and its text becomes the
        /// display. Rows follow the dictionary's enumeration order.
        /// </summary>
        public static void SetComboBoxValue(ComboBox Cmb, Dictionary<string, string> Value)
        {
            DataTable table = new DataTable();
            table.Columns.AddRange(new DataColumn[] { new DataColumn("DisplayMember"), new DataColumn("ValueMember") });
            DataRow row;
            foreach (string key in Value.Keys)
            {
                row = table.NewRow();
                row["DisplayMember"] = Value[key];
                row["ValueMember"] = key;
                table.Rows.Add(row);
            }
            // DropDown style lets the user type text as well as pick an item.
            Cmb.DropDownStyle = ComboBoxStyle.DropDown;
            Cmb.DisplayMember = "DisplayMember";
            Cmb.ValueMember = "ValueMember";
            // DataSource is set after DisplayMember and ValueMember, so the binding uses the two
            // named columns.
            Cmb.DataSource = table;
        }

        #region 打印机信息

        private void initPrinterInfo()
        {
            // Only receipt printers are offered.
            List<Printer> printers = Printer.All.FindAll(d => d.PrinterType == PrinterType.Receipt);
            // An extra entry with Id 0 is put at index 0. This keeps each combo item's index equal
            // to its index in the printers list, which the validate methods rely on.
            Printer nonPrinter = new Printer();
            nonPrinter.Name = "不打印";
            nonPrinter.Id = 0;
            printers.Insert(0, nonPrinter);
            for (int i = 0; i < printers.Count; i++)
            {
                cbbPrinters.Items.Add(printers[i].Name);
                cbbPrinters2.Items.Add(printers[i].Name);
                cbbPrinters3.Items.Add(printers[i].Name);
                // In edit mode each box shows the printer whose Id matches the product's saved
                // printer. A saved Id of 0 matches the entry at index 0.
                if (isEditMode)
                {
                    if (printers[i].Id == newProduct.PrinterID)
                    {
                        cbbPrinters.Text = printers[i].Name;
                    }
                    if (printers[i].Id == newProduct.PrinterID2)
                    {
                        cbbPrinters2.Text = printers[i].Name;
                    }
                    if (printers[i].Id == newProduct.PrinterID3)
                    {
                        cbbPrinters3.Text = printers[i].Name;
                    }
                }
            }
            // The printers list is kept in each Tag so that a selected index can be turned back
            // into a printer Id.
            cbbPrinters.Tag = printers;
            cbbPrinters2.Tag = printers;
            cbbPrinters3.Tag = printers;
            // A new product starts with the last used index, if that index exists in the list.
            if (!isEditMode && cbbPrinters.Items.Count > App.ProductPrinterLastIndex)
            {
                cbbPrinters.SelectedIndex = App.ProductPrinterLastIndex;
            }
            chkPrintfollowConfirm.Checked = newProduct.FlagPrintFollowConfirm;
        }

        private bool validateInputPrinterInfo()
        {
            // printerId is reset first, so a disabled box, or a failed lookup below, leaves it at
            // 0.
            printerId = 0;
            if (cbbPrinters.Enabled)
            {
                // An enabled box with no selection blocks the save: the message goes into the
                // form's title bar, focus moves to the box, and the method returns false.
                if (cbbPrinters.SelectedItem != null &&
                    cbbPrinters.Tag != null)
                {
                    try
                    {
                        // The selected index is read from the Tag list, which matches the items
                        // one to one. Any exception is ignored and printerId stays 0.
                        printerId = ((List<Printer>)cbbPrinters.Tag)[cbbPrinters.SelectedIndex].Id;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    this.Text = Language.Get("PleaseFirstSelectAPrinter", Properties.Resources.PleaseFirstSelectAPrinter);
                    cbbPrinters.Focus();
                    return false;
                }
            }
            return true;
        }

        private bool validateInputPrinterInfo2()
        {
            if (cbbPrinters2.SelectedItem != null)
            {
                // Unlike the first printer, no selection here is allowed: printerId2 keeps its
                // previous value and the method still returns true.
                printerId2 = ((List<Printer>)cbbPrinters2.Tag)[cbbPrinters2.SelectedIndex].Id;
            }
            return true;
        }

        private bool validateInputPrinterInfo3()
        {
            if (cbbPrinters3.SelectedItem != null)
            {
                // Same as the second printer: printerId3 changes only when something is selected.
                printerId3 = ((List<Printer>)cbbPrinters3.Tag)[cbbPrinters3.SelectedIndex].Id;
            }
            return true;
        }

        #endregion

        #region 速菜更新
        /// <summary>
        /// Set by clbModifierGroups_ItemCheck when the user accepts a check change;
        /// validateInputModifierGroup reads it.
        /// </summary>
        public bool ModifierGroupsUpdated
        {
            get
            {
                return modifierGroupsUpdated;
            }
        }
        /// <summary>
        /// Filled by validateInputModifierGroup with the checked groups when the selection has
        /// changed.
        /// </summary>
        public List<ModifierGroup> NewModifierGroups
        {
            get { return newModifierGroups; }
        }


        private void initModifierGroupInfo()
        {
            // Modifier groups are listed only for a product that is not itself a modifier. For a
            // modifier, the whole group box is disabled.
            if (!newProduct.FlagModifier)
            {
                List<ModifierGroup> all = new ModifierGroup().GetAll();
                clbModifierGroups.Items.Clear();
                // While the flag is set, clbModifierGroups_ItemCheck returns early, so checks made
                // while loading skip the permission and empty-group prompts.
                modifierGroupsLoading = true;
                clbModifierGroups.BeginUpdate();
                foreach (ModifierGroup item in all)
                {
                    // A group starts checked when the product's ModifierGroups list already
                    // contains it, as judged by IndexOf.
                    if (newProduct.ModifierGroups.IndexOf(item) != -1)
                        clbModifierGroups.Items.Add(item, true);
                    else
                        clbModifierGroups.Items.Add(item, false);
                }
                clbModifierGroups.EndUpdate();
                modifierGroupsLoading = false;
            }
            else
            {
                gpModifierGroup.Enabled = false;
            }
        }

        private bool validateInputModifierGroup()
        {
            // The checked groups are collected only when the user changed something. Otherwise
            // newModifierGroups is left as it is, and the method always returns true.
            if (modifierGroupsUpdated)
            {
                ModifierGroup mg;
                foreach (object item in clbModifierGroups.CheckedItems)
                {
                    mg = item as ModifierGroup;
                    if (mg != null)
                        newModifierGroups.Add(mg);
                }
            }
            return true;
        }

        /// <summary>
        /// 用户选择清单中的项目改变时发生。
        /// 此事件由setModifiers();触发，或者用户改变选择时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clbModifierGroups_SelectedValueChanged(object sender, EventArgs e)
        {
            object mgobj = clbModifierGroups.SelectedItem;
            ModifierGroup mg = mgobj as ModifierGroup;
            if (mg != null)
            {
                // The tooltip applies to the whole list control and shows the description of the
                // group last selected.
                toolTip.SetToolTip(clbModifierGroups, mg.Description);
            }
        }

        /// <summary>
        /// 用户选中清单中的项目并改变是发生。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clbModifierGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Checks made by initModifierGroupInfo while loading are not treated as user changes.
            if (modifierGroupsLoading)
                return;
            // Without the permission, the change is undone by setting the new value back to the
            // current one, after a message.
            if (!App.HasPermission("Modifier", PermissionType.EditPrice))
            {
                App.Info(Language.Get("TheUserHasNoPermissionToExecuteTheOperation", Properties.Resources.TheUserHasNoPermissionToExecuteTheOperation));
                e.NewValue = e.CurrentValue;
            }
            else
            {
                object choosenObj = clbModifierGroups.Items[e.Index];
                ModifierGroup mg = choosenObj as ModifierGroup;
                if (mg != null)
                {
                    // Checking a group that has no items asks for confirmation; declining undoes
                    // the check and leaves modifierGroupsUpdated unchanged.
                    if (e.NewValue == CheckState.Checked && mg.Items.Count == 0)
                    {
                        if (!App.Confirm(Language.Get("TheSelectedModifierGroupHasContainedNoItemsAreYouSureToSelectIt", Properties.Resources.TheSelectedModifierGroupHasContainedNoItemsAreYouSureToSelectIt)))
                        {
                            e.NewValue = e.CurrentValue;
                            return;
                        }
                    }
                    // Any accepted check or uncheck marks the groups as updated.
                    modifierGroupsUpdated = true;
                }
            }
        }

        #endregion

        #region 速菜价格

        /// <summary>
        /// Exposes the price object built in initPriceInfo, with whatever items were added, edited
        /// or flagged for deletion.
        /// </summary>
        public ProductPrice NewProductPrice
        {
            get
            {
                return currentProductPrice;
            }
        }



        private void initPriceInfo()
        {
            // PriceTypes maps a price type id to its type; fillProductPriceList and
            // generateListviewItem look names up by that id.
            PriceTypes = new ProductPriceItem().GetProductPriceTypesForIC();

            currentProductPrice = new ProductPrice(newProduct);
            if (currentProductPrice != null)
            {
                // Lists the price items, then sets the button states for the loaded list.
                fillProductPriceList(currentProductPrice);
                setPriceButtonStatus();
            }

        }

        private void initProductPriceListview()
        {
            lvwProductPrices.View = System.Windows.Forms.View.Details;
            lvwProductPrices.AllowColumnReorder = false;
            lvwProductPrices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvwProductPrices.FullRowSelect = true;
            lvwProductPrices.Columns.Clear();
            // The five columns match the order of the subitems built in generateListviewItem: day,
            // from time, to time, price and type.
            lvwProductPrices.Columns.Add(Language.Get("Day", Properties.Resources.Day), 80, System.Windows.Forms.HorizontalAlignment.Left);
            lvwProductPrices.Columns.Add(Language.Get("FromTime", Properties.Resources.FromTime), 75, System.Windows.Forms.HorizontalAlignment.Center);
            lvwProductPrices.Columns.Add(Language.Get("ToTime", Properties.Resources.ToTime), 75, System.Windows.Forms.HorizontalAlignment.Center);
            lvwProductPrices.Columns.Add(Language.Get("Price", Properties.Resources.Price), 70, System.Windows.Forms.HorizontalAlignment.Right);
            lvwProductPrices.Columns.Add(Language.Get("Type", "Type"), 70, System.Windows.Forms.HorizontalAlignment.Right);
        }

        private void fillProductPriceList(ProductPrice pp)
        {
            List<ProductPriceItem> ppis = pp.GetAllItemsForIC();
            lvwProductPrices.Items.Clear();
            foreach (ProductPriceItem ppi in ppis)
            {
                System.Windows.Forms.ListViewItem li = generateListviewItem(ppi);
                lvwProductPrices.Items.Add(li);
            }
            // The unit price box starts editable, and shows the product's price in edit mode or
            // the last entered price for a new product.
            tUnitPrice.Enabled = true;
            string priceStr = newProduct.Price.ToString();
            if (!isEditMode)
            {
                priceStr = App.LastUnitPrice;
            }
            // With exactly one price item, the box shows that item's price and keeps the item in
            // its Tag.
            if (ppis.Count == 1)
            {
                priceStr = ppis[0].Price.ToString();
                tUnitPrice.Tag = ppis[0];
            }
            else if (ppis.Count > 1)
            {
                // With several items, the one whose type name contains the text in the code goes
                // to the member price box. Its type id is then excluded from the unit price.
                tUnitPrice.Enabled = false;
                int pid = 0;
                ProductPriceItem ppiMember = ppis.Find(d => PriceTypes.ContainsKey(d.ProductPriceTypeID) && PriceTypes[d.ProductPriceTypeID].ProductPriceTypeName.IndexOf("会员") >= 0);
                if (ppiMember != null)
                {
                    this.tMemberPrice.Text = string.Format("{0}", ppiMember.Price);
                    this.tMemberPrice.Tag = ppiMember;
                    pid = ppiMember.ProductPriceTypeID;
                }
                // When no member item was found, pid stays 0, and all items with a non-zero type
                // id remain.
                List<ProductPriceItem> ppiUnitPrice = ppis.FindAll(de => de.ProductPriceTypeID != pid);
                if (ppiUnitPrice != null)
                {
                    // The unit price stays editable only when at most one item is left.
                    tUnitPrice.Enabled = ppiUnitPrice.Count < 2;
                    foreach (ProductPriceItem ppi in ppiUnitPrice)
                    {
                        try
                        {
                            // With several items left, each item's text is put in front of the
                            // string so far. For example, a start of "10" with A at 12 and B at 15
                            // gives "[B]￥15 [A]￥12 10".
                            if (ppiUnitPrice.Count < 2)
                            {
                                priceStr = string.Format("{0}", ppi.Price);
                                tUnitPrice.Tag = ppi;
                            }
                            else
                                priceStr = string.Format("[{0}]￥{1} {2}", PriceTypes[ppi.ProductPriceTypeID].ProductPriceTypeName, ppi.Price, priceStr);
                        }
                        catch { }
                    }
                }

            }
            else if (newProduct.ComboPriceType == GeneralComboPriceType.MostExpensiveGroup)
            {
                // With no price items and the most-expensive-group combo price type, a fixed text
                // is shown and the box is locked.
                priceStr = "拼菜中最高价";
                tUnitPrice.Enabled = false;
            }
            this.tUnitPrice.Text = priceStr;
        }

        private ListViewItem generateListviewItem(ProductPriceItem ppi)
        {
            string weekDayName = string.Empty;
            // Each row runs its own query for the weekday name; with no connection the day column
            // is empty.
            SqlServer sql = new SqlServer();
            if (sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                sql.CmdText = "Select WeekDayName from dbo.[WeekDay] where WeekDayID='" + ppi.DayID + "'";
                weekDayName = sql.GetValue();
            }
            return new System.Windows.Forms.ListViewItem(weekDayName)
            {
                SubItems = {
                    ppi.MultiplyTimePeriodSupport? ppi.FromTime.PadLeft(4,'0').Insert(2,":"): "--",
                    ppi.MultiplyTimePeriodSupport? ppi.ToTime.PadLeft(4,'0').Insert(2,":"):"--",
                    ppi.Price.ToString("0.00"),
                    (PriceTypes!=null && PriceTypes.Count>0 && PriceTypes.ContainsKey(ppi.ProductPriceTypeID))?PriceTypes[ppi.ProductPriceTypeID].ProductPriceTypeName:"No"
                },
                Tag = ppi
            };
        }

        private void setPriceButtonStatus()
        {
            // Clear is enabled only when the list has rows, and Edit and Delete only when an item
            // is selected.
            if (lvwProductPrices.Items.Count != 0)
                btnPriceClear.Enabled = true;
            else
                btnPriceClear.Enabled = false;

            if (currentProductPriceItem != null)
                btnPriceDelete.Enabled = btnPriceEdit.Enabled = true;
            else
                btnPriceDelete.Enabled = btnPriceEdit.Enabled = false;

            // Without the product price permission, all four price buttons are disabled,
            // overriding the rules above.
            if (!App.HasPermission("Product", PermissionType.EditPrice))
            {
                btnPriceDelete.Enabled = btnPriceEdit.Enabled = false;
                btnPriceAdd.Enabled = btnPriceClear.Enabled = false;
            }

        }

        /// <summary>
        /// Tracks only the first selected row and its price item. With nothing selected, both are
        /// cleared.
        /// </summary>
        private void lvwProductPrices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwProductPrices.SelectedItems.Count == 0)
            {
                currentProductPriceItemListItem = null;
                currentProductPriceItem = null;
            }
            else
            {
                currentProductPriceItemListItem = lvwProductPrices.SelectedItems[0];
                currentProductPriceItem = currentProductPriceItemListItem.Tag as ProductPriceItem;
            }

            setPriceButtonStatus();
        }

        private void btnPriceAdd_Click(object sender, EventArgs e)
        {
            // With no price object, a message is shown and nothing else happens.
            if (currentProductPrice == null)
            {
                MessageBox.Show("出现异常的未知错误！请重启程序再进行操作!");
                return;
            }
            frmPriceDetail frm = new frmPriceDetail(currentProductPrice, this.txtProductName.Text.Trim());
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ProductPriceItem ppi = frm.NewProductPriceItem;
                try
                {
                    // If Add throws, its message is shown and the list view is left unchanged.
                    currentProductPrice.Add(ppi);
                }
                catch (Exception ex)
                {
                    App.Info(ex.Message);
                    return;
                }
                // PriceTypes is refreshed in case the new item uses a type not loaded before; the
                // new row is then appended rather than refilling the list.
                PriceTypes = ppi.GetProductPriceTypesForIC();
                lvwProductPrices.Items.Add(generateListviewItem(ppi));
                setPriceButtonStatus();
            }
        }
        /// <summary>
        /// 删除选中的时段价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPriceDelete_Click(object sender, EventArgs e)
        {
            if (currentProductPriceItem != null)
            {
                if (App.Confirm(Language.Get("ConfirmDeletingThePriceItem", Properties.Resources.ConfirmDeletingThePriceItem)))
                {
                    // The item is removed from the price object and deleted. The price is then
                    // recalculated and the list refilled, so the unit price box shows the new
                    // state.
                    currentProductPrice.Remove(currentProductPriceItem);
                    currentProductPriceItem.Delete();

                    currentProductPrice.UpdatePrice();
                    fillProductPriceList(currentProductPrice);

                    // The selection is cleared because the refilled list no longer holds the
                    // deleted row.
                    currentProductPriceItem = null;
                    currentProductPriceItemListItem = null;

                    setPriceButtonStatus();
                }
            }
        }

        /// <summary>
        /// 编辑选中的时段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPriceEdit_Click(object sender, EventArgs e)
        {
            // The button and a double-click on the list share editPriceItem.
            editPriceItem();
        }

        private void lvwProductPrices_DoubleClick(object sender, EventArgs e)
        {
            editPriceItem();
        }

        private void editPriceItem()
        {
            if (currentProductPriceItem != null)
            {
                frmPriceDetail frm = new frmPriceDetail(currentProductPriceItem, this.txtProductName.Text.Trim());
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ProductPriceItem ppi = frm.NewProductPriceItem;
                    // Only an item that already exists is marked changed before Update.
                    if (!ppi.IsNew)
                        ppi.IsChanged = true;
                    ppi.Update();
                    PriceTypes = ppi.GetProductPriceTypesForIC();
                    // After the update, the price is recalculated and the list refilled, so the
                    // unit price text is rebuilt from the edited items.
                    currentProductPrice.UpdatePrice();
                    fillProductPriceList(currentProductPrice);
                    setPriceButtonStatus();
                }
            }
        }
        /// <summary>
        /// 清空价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPriceClear_Click(object sender, EventArgs e)
        {

            if (App.Confirm(Language.Get("ConfirmDeletingAllPriceItemsOfTheProduct", Properties.Resources.ConfirmDeletingAllPriceItemsOfTheProduct)))
            {
                // Each item is only flagged IsDeleted and stays in the price object; nothing is
                // written here.
                foreach (ProductPriceItem ppi in currentProductPrice.GetAllItems())
                {
                    ppi.IsDeleted = true;
                }
                // The view and selection are cleared, so the buttons fall back to their
                // no-selection state.
                lvwProductPrices.Items.Clear();

                currentProductPriceItemListItem = null;
                currentProductPriceItem = null;

                setPriceButtonStatus();

            }
        }
        #endregion
        #region 点菜商品

        private void initOpenItemInfo()
        {
            // Only open-item products lose the price tab and some base fields.
            if (!isOpenItemProduct)
                return;

            tabProduct.TabPages.Remove(tpPrice);
            disableSomeBaseInfo();

        }

        private void PrintSeparately_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box does nothing; unchecking it checks ckNoPromotion.
            if (PrintSeparately.Checked)
            {
              
            }
            else
            {
                ckNoPromotion.Checked = true;
            }
        }

        private void QuantityDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as PrintSeparately: unchecking checks ckNoPromotion.
            if (QuantityDisplay.Checked)
            {
                
            }
            else
            {
                ckNoPromotion.Checked = true;
            }
        }

        #endregion

        private void txtMaxQtyCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through number characters and backspace (char 8) and blocks all other typed
            // keys. Char.IsNumber also passes other Unicode number characters, such as full-width
            // digits.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void txtMaxQtyTable_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the customer quantity box: number characters and backspace only.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        #endregion

    }
}
