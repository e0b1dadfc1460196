/*
 * Manages three linked lists on one form: tax items filtered by a tax authority combo, tax groups,
 * and the tax items assigned to the selected group, plus a sample-price tax calculation. The Load
 * handler fills the item side first and then the group side. Each list keeps its selected business
 * object and its highlighted ListViewItem in fields. Most edits run a modal dialog, persist the
 * result through the business object, refetch from the data layer, refill the list, clear the
 * selection fields and then recompute which buttons are enabled. Group-detail handlers depend on
 * selectedTaxGroup, which is set only by the group list's selection handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
	/// <summary>
	/// Summary description for mcSubFormTax.
	/// </summary>
    public partial class mcSubFormTax : Form
	{
        /// <summary>
        /// Stays null when the combo's selected entry is not a TaxAuthority, and in that case the
        /// tax item handlers load every tax item with TaxItem.GetAll instead of filtering by
        /// authority.
        /// </summary>
        TaxAuthority selectedTaxAuthority = null;
        /// <summary>
        /// Holds the list last fetched for lvwTaxItems; each handler replaces it with a fresh query
        /// rather than editing it in place.
        /// </summary>
        List<TaxItem> taxItemList = new List<TaxItem>();
        TaxItem selectedTaxItem = null;
        /// <summary>
        /// Kept so that the next selection change can return this row's text colour from blue to
        /// ControlText.
        /// </summary>
        ListViewItem currentTaxItemListViewItem = null;

        /// <summary>
        /// Filled from TaxGroup.GetAll when the form loads and again after a group is added or
        /// edited.
        /// </summary>
        List<TaxGroup> taxGroupList = new List<TaxGroup>();
        TaxGroup selectedTaxGroup = null;
        /// <summary>
        /// Remembered so its blue highlight can be reset when the group selection moves or clears.
        /// </summary>
        ListViewItem currentTaxGroupListViewItem = null;

        /// <summary>
        /// Set only by lvwTaxGroupDetails_SelectedIndexChanged from the row's Tag, and cleared
        /// after each add, edit or delete of a group detail.
        /// </summary>
        TaxGroupDetail selectedTaxGroupDetail = null;
        ListViewItem selectedTaxGroupDetailListViewItem = null;

		/// <summary>
		/// Language.Set runs after InitializeComponent so that the controls it works on already
		/// exist.
		/// </summary>
		public mcSubFormTax()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            Language.Set(this);
		}

        /// <summary>
        /// Setting SelectedIndex to 0 raises cbTaxAuthority_SelectedIndexChanged when the index
        /// actually changes, and that handler loads and displays the tax items, so the columns must
        /// be set up first. The combo needs at least one entry or the assignment throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void initTaxItem()
        {
            TaxationManagement.InitTaxItemListView(lvwTaxItems);
            TaxationManagement.FillTaxAuthorityList(cbTaxAuthority, true);
            cbTaxAuthority.SelectedIndex = 0;
            setTaxItemButtonStatus();
        }

        /// <summary>
        /// Requeries the tax items for the newly chosen authority, or all of them when the entry is
        /// not a TaxAuthority, and drops any prior item selection because the refilled rows are new
        /// objects.
        /// </summary>
        private void cbTaxAuthority_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedTaxAuthority = cbTaxAuthority.SelectedItem as TaxAuthority;
            if (selectedTaxAuthority == null)
                taxItemList = TaxItem.GetAll();
            else
                taxItemList = TaxItem.GetTaxItemsByAuthority(selectedTaxAuthority);
            TaxationManagement.FillTaxItemListView(lvwTaxItems, taxItemList);
            selectedTaxItem = null;
            currentTaxItemListViewItem = null;
            setTaxItemButtonStatus();
        }

        /// <summary>
        /// When nothing is selected the count is zero and both selection fields are cleared.
        /// Otherwise the first selected row, the only one since MultiSelect is false, is turned
        /// blue and its Tag becomes selectedTaxItem.
        /// </summary>
        private void lvwTaxItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentTaxItemListViewItem != null)
                currentTaxItemListViewItem.ForeColor = System.Drawing.Color.FromName("ControlText");

            if (lvwTaxItems.SelectedItems.Count > 0)
            {
                currentTaxItemListViewItem = lvwTaxItems.SelectedItems[0];
                currentTaxItemListViewItem.ForeColor = System.Drawing.Color.Blue;

                // The "as" cast yields null if the row's Tag is not a TaxItem, and the buttons
                // then behave as if nothing were selected.
                selectedTaxItem = currentTaxItemListViewItem.Tag as TaxItem;
            }
            else
            {
                currentTaxItemListViewItem = null;
                selectedTaxItem = null;
            }

            setTaxItemButtonStatus();
        }

        /// <summary>
        /// Opens the edit dialog only for users with Taxation Edit permission; users without it get
        /// no response. The dialog receives selectedTaxItem, which is whatever row the earlier
        /// selection handler stored.
        /// </summary>
        private void lvwTaxItems_DoubleClick(object sender, EventArgs e)
        {
            if (!App.HasPermission("Taxation", PermissionType.Edit))
                return;
            frmTaxItemDetail f = new frmTaxItemDetail(selectedTaxItem);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // The dialog's NewTaxItem is saved, and the list is then rebuilt with the same
                // authority filter that the combo handler applies.
                TaxItem taxItem = f.NewTaxItem;
                taxItem.Save();

                if (selectedTaxAuthority == null)
                    taxItemList = TaxItem.GetAll();
                else
                    taxItemList = TaxItem.GetTaxItemsByAuthority(selectedTaxAuthority);
                TaxationManagement.FillTaxItemListView(lvwTaxItems, taxItemList);
                selectedTaxItem = null;
                currentTaxItemListViewItem = null;
                setTaxItemButtonStatus();
            }
        }

        /// <summary>
        /// New is always enabled. While an item is selected, edit and delete follow the Taxation
        /// Edit permission.
        /// </summary>
        private void setTaxItemButtonStatus()
        {
            this.btnNewTaxItem.Enabled = true;

            if (selectedTaxItem != null)
            {
                if (App.HasPermission("Taxation", PermissionType.Edit))
                {
                    this.btnDeleteTaxItem.Enabled = this.btnEditTaxItem.Enabled = true;
                }
                else
                {
                    this.btnDeleteTaxItem.Enabled = this.btnEditTaxItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens an empty tax item dialog and, on OK, saves the new item and refreshes the list
        /// under the current authority filter.
        /// </summary>
        private void btnNewTaxItem_Click(object sender, EventArgs e)
        {
            frmTaxItemDetail f = new frmTaxItemDetail();
            if (f.ShowDialog() == DialogResult.OK)
            {
                TaxItem taxItem = f.NewTaxItem;
                taxItem.Save();

                if (selectedTaxAuthority == null)
                    taxItemList = TaxItem.GetAll();
                else
                    taxItemList = TaxItem.GetTaxItemsByAuthority(selectedTaxAuthority);
                TaxationManagement.FillTaxItemListView(lvwTaxItems, taxItemList);
                selectedTaxItem = null;
                currentTaxItemListViewItem = null;
                setTaxItemButtonStatus();
            }
        }

        /// <summary>
        /// Deletion is refused while any tax group detail still refers to the item. Otherwise the
        /// user confirms with the item name appended, and the list is refreshed after the delete.
        /// </summary>
        private void btnDeleteTaxItem_Click(object sender, EventArgs e)
        {
            if (selectedTaxItem != null)
            {
                if (TaxGroupDetail.GetTaxGroupDetails(selectedTaxItem).Count == 0)
                {
                    // With an item named VAT the message reads as the localized confirmation text
                    // followed by " [VAT] ?".
                    string msg = string.Format("{0} [{1}] ?", Language.Get("ConfirmDeletingTheTaxItem",Resources.ConfirmDeletingTheTaxItem), selectedTaxItem.Name);
                    if (App.Confirm(msg))
                    {
                        // Order tax details that refer to the item are removed before the item
                        // itself, so no order tax record is left pointing at a deleted item.
                        OrderTaxDetail.DeleteTaxDetails(selectedTaxItem);
                        selectedTaxItem.Delete();

                        if (selectedTaxAuthority == null)
                            taxItemList = TaxItem.GetAll();
                        else
                            taxItemList = TaxItem.GetTaxItemsByAuthority(selectedTaxAuthority);
                        TaxationManagement.FillTaxItemListView(lvwTaxItems, taxItemList);
                        selectedTaxItem = null;
                        currentTaxItemListViewItem = null;
                        setTaxItemButtonStatus();
                    }
                }
                else
                {
                    App.Info(Language.Get("CanTDeleteTheTaxItemWhichIsBelongToACertainTaxGroup", Resources.CanTDeleteTheTaxItemWhichIsBelongToACertainTaxGroup));
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectATaxItem", Resources.PleaseFirstSelectATaxItem));
            }
        }

        /// <summary>
        /// Same flow as the double-click handler, but without the permission check here and with a
        /// message when no item is selected.
        /// </summary>
        private void btnEditTaxItem_Click(object sender, EventArgs e)
        {
            if (selectedTaxItem != null)
            {
                frmTaxItemDetail f = new frmTaxItemDetail(selectedTaxItem);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    TaxItem taxItem = f.NewTaxItem;
                    taxItem.Save();

                    if (selectedTaxAuthority == null)
                        taxItemList = TaxItem.GetAll();
                    else
                        taxItemList = TaxItem.GetTaxItemsByAuthority(selectedTaxAuthority);
                    TaxationManagement.FillTaxItemListView(lvwTaxItems, taxItemList);
                    selectedTaxItem = null;
                    currentTaxItemListViewItem = null;
                    setTaxItemButtonStatus();
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectATaxItem", Resources.PleaseFirstSelectATaxItem));
            }

        }
             
        /// <summary>
        /// Sets up the group list's columns before filling it, then computes the button state. With
        /// no selection yet, the delete, edit, new-detail and calculate buttons start disabled.
        /// </summary>
        private void initTaxGroup()
        {
            TaxationManagement.InitTaxGroupListView(lvwTaxGroups);
            taxGroupList = TaxGroup.GetAll();
            TaxationManagement.FillTaxGroupListview(lvwTaxGroups, taxGroupList);
            setTaxGroupButtonStatus();
        }

        /// <summary>
        /// Selecting a group resets the previous row's colour, highlights the new row and rebuilds
        /// the detail list with its columns and that group's details. A cleared selection empties
        /// the detail panel through clearTaxGroupDetailDisplay.
        /// </summary>
        private void lvwTaxGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentTaxGroupListViewItem != null)
                currentTaxGroupListViewItem.ForeColor = System.Drawing.Color.FromName("ControlText");

            if (lvwTaxGroups.SelectedItems.Count > 0)
            {
                currentTaxGroupListViewItem = lvwTaxGroups.SelectedItems[0];
                currentTaxGroupListViewItem.ForeColor = System.Drawing.Color.Blue;

                selectedTaxGroup = currentTaxGroupListViewItem.Tag as TaxGroup;

                if (selectedTaxGroup != null)
                {
                    // The detail box caption becomes the localized heading followed by the group
                    // name in brackets, for example "Tax Group Detail [Standard]" for a group
                    // named Standard.
                    this.gpTaxGroupDetail.Text = string.Format("{0} [{1}]", Language.Get("TaxGroupDetail",Resources.TaxGroupDetail), selectedTaxGroup.Name);
                    
                    TaxationManagement.InitTaxGroupDetailListView(lvwTaxGroupDetails);
                    TaxationManagement.FillTaxGroupDetailListview(lvwTaxGroupDetails, selectedTaxGroup);
                }
            }
            else
            {
                currentTaxGroupListViewItem = null;
                selectedTaxGroup = null;

                clearTaxGroupDetailDisplay();
            }

            setTaxGroupButtonStatus();

        }

        /// <summary>
        /// Edits the group with Update and refills the list from a fresh query. The selection
        /// fields are not reset here, unlike in the new and delete handlers.
        /// </summary>
        private void lvwTaxGroups_DoubleClick(object sender, EventArgs e)
        {
            frmTaxGroupDetail f = new frmTaxGroupDetail(selectedTaxGroup);
            if (f.ShowDialog() == DialogResult.OK)
            {
                TaxGroup newTaxGroup = f.NewTaxGroup;
                newTaxGroup.Update();

                taxGroupList = TaxGroup.GetAll();
                TaxationManagement.FillTaxGroupListview(lvwTaxGroups, taxGroupList);

            }
        }

        /// <summary>
        /// Calculate is enabled only while a selected group has at least one detail, and that count
        /// comes from a database query, not from the rows shown.
        /// </summary>
        private void setTaxGroupButtonStatus()
        {
            this.btnNewTaxGroup.Enabled = true;

            if (selectedTaxGroup != null)
            {
                this.btnDeleteTaxGroup.Enabled = this.btnEditTaxGroup.Enabled =
                    this.btnNewTaxGroupDetail.Enabled = true;

                if (TaxGroupDetail.GetTaxGroupDetails(selectedTaxGroup).Count > 0)
                    this.btnCalcTotalTax.Enabled = true;
                else
                    this.btnCalcTotalTax.Enabled = false;
            }
            else
            {
                this.btnDeleteTaxGroup.Enabled = this.btnEditTaxGroup.Enabled =
                    this.btnNewTaxGroupDetail.Enabled = false;

                this.btnCalcTotalTax.Enabled = false;
            }
        }

        /// <summary>
        /// A new group is stored with Insert, whereas the edit paths call Update on the dialog's
        /// result.
        /// </summary>
        private void btnNewTaxGroup_Click(object sender, EventArgs e)
        {
            
            frmTaxGroupDetail f = new frmTaxGroupDetail();
            if (f.ShowDialog() == DialogResult.OK)
            {
                TaxGroup newTaxGroup = f.NewTaxGroup;
                newTaxGroup.Insert();

                taxGroupList = TaxGroup.GetAll();
                TaxationManagement.FillTaxGroupListview(lvwTaxGroups, taxGroupList);

                selectedTaxGroup = null;
                currentTaxGroupListViewItem = null;
                setTaxGroupButtonStatus();
            }
        }

        /// <summary>
        /// The confirmation comes before the checks. The delete then stops if the group still holds
        /// details, or if any active product uses it.
        /// </summary>
        private void btnDeleteTaxGroup_Click(object sender, EventArgs e)
        {
            if (selectedTaxGroup != null)
            {
                if (App.Confirm(string.Format("{0} [{1}] ?",Language.Get("ConfirmDeletingTheTaxGroup",Resources.ConfirmDeletingTheTaxGroup), selectedTaxGroup.Name)))
                {
                    if (TaxGroupDetail.GetTaxGroupDetails(selectedTaxGroup).Count > 0)
                    {
                        App.Info(Language.Get("CanTDeleteTheTaxGroupWhichContainsSomeTaxItems",Resources.CanTDeleteTheTaxGroupWhichContainsSomeTaxItems));
                    }
                    else
                    {
                        // Both product lists are fetched first. The full list is used only when no
                        // active product uses the group.
                        List<Product> productList = new Product().GetProductsByTaxGroup(selectedTaxGroup);
                        List<Product> activeProductList = new Product().GetActiveProductsByTaxGroup(selectedTaxGroup);
                        if (activeProductList.Count == 0)
                        {
                            if (productList.Count > 0)
                            {
                                // Each product still tied to the group has TaxGroupID set to 0 and
                                // TaxExemptCode set to "00000" and is updated before the group row
                                // is deleted.
                                foreach (Product product in productList)
                                {
                                    product.TaxGroupID = 0;
                                    product.TaxExemptCode = "00000";
                                    product.Update();
                                }
                            }

                            selectedTaxGroup.Delete();

                            List<TaxGroup> taxGroupList = TaxGroup.GetAll();
                            TaxationManagement.FillTaxGroupListview(lvwTaxGroups, taxGroupList);

                            selectedTaxGroup = null;
                            currentTaxGroupListViewItem = null;
                            setTaxGroupButtonStatus();
                        }
                        else
                        {
                            App.Info(Language.Get("CanTDeleteTheTaxGroupWhichIsAppliedOnAProduct",Resources.CanTDeleteTheTaxGroupWhichIsAppliedOnAProduct));
                        }
                    }
                }

            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectATaxItem",Resources.PleaseFirstSelectATaxItem));
            }
        }

        /// <summary>
        /// Same dialog and update as the double-click path, with a message when no group is
        /// selected.
        /// </summary>
        private void btnEditTaxGroup_Click(object sender, EventArgs e)
        {
            if (selectedTaxGroup != null)
            {
                frmTaxGroupDetail f = new frmTaxGroupDetail(selectedTaxGroup);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    TaxGroup newTaxGroup = f.NewTaxGroup;
                    newTaxGroup.Update();

                    taxGroupList = TaxGroup.GetAll();
                    TaxationManagement.FillTaxGroupListview(lvwTaxGroups, taxGroupList);
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectATaxItem",Resources.PleaseFirstSelectATaxItem));
            }
        }

        /// <summary>
        /// Empties the detail side without touching the group selection. The button state is
        /// recomputed before the rows are cleared, so Calculate follows the row count as it stood
        /// beforehand.
        /// </summary>
        private void clearTaxGroupDetailDisplay()
        {
            selectedTaxGroupDetail = null;
            selectedTaxGroupDetailListViewItem = null;

            setTaxGroupDetailButtonStatus();
            
            this.gpTaxGroupDetail.Text = Language.Get("TaxGroupDetail",Resources.TaxGroupDetail);
            this.lvwTaxGroupDetails.Items.Clear();
        }

        /// <summary>
        /// The duplicate check against the selected group runs before saving. A detail whose tax
        /// item is already in the group is rejected with a message and nothing is stored.
        /// </summary>
        private void btnNewTaxGroupDetail_Click(object sender, EventArgs e)
        {
            if (selectedTaxGroup != null)
			{
                frmTaxGroupItemDetail f = new frmTaxGroupItemDetail(selectedTaxGroup);
				if (f.ShowDialog() == DialogResult.OK)
				{
                    TaxGroupDetail newTaxGroupDetail = f.NewTaxGroupDetail;
                    if (TaxationManagement.checkDuplicateGroupDetailItem(newTaxGroupDetail, selectedTaxGroup) == false)
                    {
                        newTaxGroupDetail.Save();

                        // The group's LoadStatus call sits between the save and the refill of the
                        // detail list, the same order used by the edit and delete handlers.
                        selectedTaxGroup.LoadStatus();
                        TaxationManagement.FillTaxGroupDetailListview(lvwTaxGroupDetails, selectedTaxGroup);

                        selectedTaxGroupDetail = null;
                        selectedTaxGroupDetailListViewItem = null;

                        setTaxGroupDetailButtonStatus();
                    }
                    else
                    {
                        App.Info(Language.Get("TheSameTaxItemExistsInTheTaxGroupCanTAddTheTaxItemAgain",Resources.TheSameTaxItemExistsInTheTaxGroupCanTAddTheTaxItemAgain));
                    }
                    
				}
			}
        }

        /// <summary>
        /// Removes the selected detail after confirmation. It relies on selectedTaxGroup being set,
        /// which the detail list implies because it is filled only from a group selection.
        /// </summary>
        private void btnDeleteTaxGroupDetail_Click(object sender, EventArgs e)
        {
            if (selectedTaxGroupDetail != null)
            {
                if (App.Confirm(Language.Get("ConfirmRemovingTheTaxItemFromTheTaxGroup",Resources.ConfirmRemovingTheTaxItemFromTheTaxGroup)))
                {
                    selectedTaxGroupDetail.Delete();

                    selectedTaxGroup.LoadStatus();
                    TaxationManagement.FillTaxGroupDetailListview(lvwTaxGroupDetails, selectedTaxGroup);

                    selectedTaxGroupDetail = null;
                    selectedTaxGroupDetailListViewItem = null;

                    setTaxGroupDetailButtonStatus();
                }
            }
        }

        /// <summary>
        /// Needs both a group and a detail selected. The dialog gets both, and the returned detail
        /// is saved and the list refreshed.
        /// </summary>
        private void btnEditTaxGroupDetail_Click(object sender, EventArgs e)
        {
            if (selectedTaxGroup != null && selectedTaxGroupDetail != null)
            {
                frmTaxGroupItemDetail f = new frmTaxGroupItemDetail(selectedTaxGroup, selectedTaxGroupDetail);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    TaxGroupDetail newTaxGroupDetail = f.NewTaxGroupDetail;
                    newTaxGroupDetail.Save();

                    selectedTaxGroup.LoadStatus();
                    TaxationManagement.FillTaxGroupDetailListview(lvwTaxGroupDetails, selectedTaxGroup);

                    selectedTaxGroupDetail = null;
                    selectedTaxGroupDetailListViewItem = null;

                    setTaxGroupDetailButtonStatus();
                }

            }
        }

        /// <summary>
        /// Double-clicking a detail row follows exactly the edit button's flow.
        /// </summary>
        private void lvwTaxGroupDetails_DoubleClick(object sender, EventArgs e)
        {
            if (selectedTaxGroup != null && selectedTaxGroupDetail != null)
            {
                frmTaxGroupItemDetail f = new frmTaxGroupItemDetail(selectedTaxGroup, selectedTaxGroupDetail);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    TaxGroupDetail newTaxGroupDetail = f.NewTaxGroupDetail;
                    newTaxGroupDetail.Save();

                    selectedTaxGroup.LoadStatus();
                    TaxationManagement.FillTaxGroupDetailListview(lvwTaxGroupDetails, selectedTaxGroup);

                    selectedTaxGroupDetail = null;
                    selectedTaxGroupDetailListViewItem = null;

                    setTaxGroupDetailButtonStatus();
                }

            }

        }

        /// <summary>
        /// Works the same way as the other two list selection handlers: it resets the old row to
        /// ControlText, highlights the new row blue and reads the TaxGroupDetail from its Tag.
        /// </summary>
        private void lvwTaxGroupDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectedTaxGroupDetailListViewItem != null)
                selectedTaxGroupDetailListViewItem.ForeColor = System.Drawing.Color.FromName("ControlText");

            if (lvwTaxGroupDetails.SelectedItems.Count > 0)
            {
                selectedTaxGroupDetailListViewItem = lvwTaxGroupDetails.SelectedItems[0];
                selectedTaxGroupDetailListViewItem.ForeColor = System.Drawing.Color.Blue;

                selectedTaxGroupDetail = selectedTaxGroupDetailListViewItem.Tag as TaxGroupDetail;
            }
            else
            {
                selectedTaxGroupDetailListViewItem = null;
                selectedTaxGroupDetail = null;
            }

            setTaxGroupDetailButtonStatus();
        }

        /// <summary>
        /// New follows the group selection and edit/delete follow the detail selection. Calculate
        /// here depends on the rows in lvwTaxGroupDetails, unlike setTaxGroupButtonStatus, which
        /// queries the database.
        /// </summary>
        private void setTaxGroupDetailButtonStatus()
        {
            if (selectedTaxGroup != null)
            {
                this.btnNewTaxGroupDetail.Enabled = true;
            }
            else
            {
                this.btnNewTaxGroupDetail.Enabled = false;
            }

            if (selectedTaxGroupDetail != null)
            {
                this.btnDeleteTaxGroupDetail.Enabled = this.btnEditTaxGroupDetail.Enabled = true;
            }
            else
            {
                this.btnDeleteTaxGroupDetail.Enabled = this.btnEditTaxGroupDetail.Enabled = false;
            }

            if (lvwTaxGroupDetails.Items.Count > 0)
                this.btnCalcTotalTax.Enabled = true;
            else
                this.btnCalcTotalTax.Enabled = false;
        }

        /// <summary>
        /// The sample price is trimmed and converted with the current culture. " 12.50 " gives
        /// 12.50 where "." is the decimal separator. Empty or non-numeric text throws and is
        /// reported as an invalid decimal. "0" or "-5" converts but is rejected as an invalid
        /// price. In every failure case the method returns before any window opens.
        /// </summary>
        private void btnCalcTotalTax_Click(object sender, EventArgs e)
        {
            string examplePrice = txtExamplePrice.Text.Trim();
            decimal price = 0;
            try
            {
                price = Convert.ToDecimal(examplePrice);
                if (price <= 0)
                {
                    MessageBox.Show(Language.Get("PleaseInputAValidPriceValue",Resources.PleaseInputAValidPriceValue));
                    return;
                }
            }
            catch
            {
                MessageBox.Show(Language.Get("PleaseInputAValidDecimalValue",Resources.PleaseInputAValidDecimalValue));
                return;
            }

            if (selectedTaxGroup != null)
            {
                // The calculation window is opened modelessly with Show, so several can be open at
                // once for different groups or prices.
                frmTaxCalc f = new frmTaxCalc(selectedTaxGroup, price);
                f.Show();
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectATaxGroup",Resources.PleaseFirstSelectATaxGroup));
            }

        }

        /// <summary>
        /// Loads the tax item side before the tax group side.
        /// </summary>
        private void TaxForm_Load(object sender, EventArgs e)
        {
            initTaxItem();
            initTaxGroup();
        }


	}
}
