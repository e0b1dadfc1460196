/*
 * Lets the user manage option categories and the option items under each one, using two grids.
 * Clicking a category row stores that category in selectedOptionCategory and loads its items into
 * the lower grid. The new, edit and delete buttons open detail dialogs or delete the selected
 * record, then reload the affected grid from the business objects. Adding an item needs a category
 * to have been clicked first, because the new-item dialog is given the stored category.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class mcSubFormOption : Form
    {
        public mcSubFormOption()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every control it receives already exists.
            Language.Set(this);
        }

        /// <summary>
        /// Only a category cell click sets this field. It is cleared when the matching category is
        /// deleted, and btnNewItem_Click refuses to run while it is null.
        /// </summary>
        OptionCategory selectedOptionCategory = null;

        private void mcSubFormOption_Load(object sender, EventArgs e)
        {
            // With auto-generation off, each grid shows only its designer columns, which bind to
            // the objects' properties by DataPropertyName.
            dgvOptionCategory.AutoGenerateColumns = dgvOptionItem.AutoGenerateColumns = false;
            loadOptionCategory();
            
        }

        private void loadOptionCategory()
        {
            // Replacing DataSource rebinds the whole category grid; the item grid keeps whatever
            // it last showed.
            dgvOptionCategory.DataSource = new OptionCategory().GetAll();
        }

        private void loadOptionItem(int optionCategoryID)
        {
            dgvOptionItem.DataSource = new OptionItem().GetByCategory(optionCategoryID);
        }

        private void dgvOptionCategory_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a column header raises CellClick with RowIndex -1, and that row has no
            // bound object.
            if (e.RowIndex < 0)
                return;

            // The as cast yields null for a row not bound to an OptionCategory. The field is still
            // overwritten with that null, but the item grid is left as it was.
            OptionCategory optionCategory = dgvOptionCategory.Rows[e.RowIndex].DataBoundItem as OptionCategory;
            this.selectedOptionCategory = optionCategory;
            if (optionCategory != null)
                loadOptionItem(optionCategory.OptionCategoryID);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmOptionCategoryDetail detail = new frmOptionCategoryDetail();
            // The list is reloaded only when the dialog returns OK, so a cancelled dialog causes
            // no refresh.
            if (detail.ShowDialog() == DialogResult.OK)
            {
                loadOptionCategory();
            }
        }

        private void btnDeleteCategory_Click(object sender, EventArgs e)
        {
            if (dgvOptionCategory.SelectedRows.Count == 0)
            {
                MessageBox.Show(Language.Get("Pleasefirstselectanoptioncategory", "Please first select an option category."));
                return;
            }
            // MultiSelect is off, so at most one row is selected and index 0 is that row.
            DataGridViewRow row = dgvOptionCategory.SelectedRows[0];
            OptionCategory optionCategory = row.DataBoundItem as OptionCategory;     
            
            //check items in the category
            if (new OptionItem().GetByCategory(optionCategory.OptionCategoryID).Count == 0)
            {
                // Reached only when the category holds no items; any item blocks the delete and
                // shows the info message instead.
                if (App.Confirm(string.Format(Language.Get("AreYouSureDeletingTheCategory0",Properties.Resources.AreYouSureDeletingTheCategory0), optionCategory.OptionCategoryName)))
                {
                    optionCategory.Delete();
                    // Clears the stored category if it is the one just deleted, so a new item
                    // cannot be added under a removed category.
                    if (selectedOptionCategory != null && selectedOptionCategory.OptionCategoryID == optionCategory.OptionCategoryID)
                        selectedOptionCategory = null;
                    loadOptionCategory();
                }
            }
            else
            {
                App.Info("The category has contains some items, and don't allow to delete it.");
            }

        }

        private void btnEditCategory_Click(object sender, EventArgs e)
        {
            if (dgvOptionCategory.SelectedRows.Count == 0)
            {
                MessageBox.Show(Language.Get("PleaseFirstSelectAnOptionCategory",Properties.Resources.PleaseFirstSelectAnOptionCategory));
                return;
            }
            DataGridViewRow row = dgvOptionCategory.SelectedRows[0];
            // The row position is saved before the reload because rebinding replaces the rows. For
            // example, if row 2 was edited, row 2 is selected again after the grid refreshes.
            int index = row.Index;
            OptionCategory optionCategory = row.DataBoundItem as OptionCategory;
            frmOptionCategoryDetail detail = new frmOptionCategoryDetail(optionCategory);
            detail.ShowDialog();
            // The grid is reloaded whatever the dialog returns.
            loadOptionCategory();
            dgvOptionCategory.Rows[index].Selected = true;

        }

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            if (dgvOptionItem.SelectedRows.Count == 0)
            {
                MessageBox.Show(Language.Get("PleaseFirstSelectAnOption",Properties.Resources.PleaseFirstSelectAnOption));
                return;
            }
            DataGridViewRow row = dgvOptionItem.SelectedRows[0];
            OptionItem item = row.DataBoundItem as OptionItem;
            if (App.Confirm(string.Format(Language.Get("AreYouSureDeletingTheOption0",Properties.Resources.AreYouSureDeletingTheOption0), item.OptionItemName)))
            {
                item.Delete();
                // Reloads using the deleted item's own category ID rather than the stored
                // category.
                loadOptionItem(item.OptionCategoryID);
            }
        }

        private void btnEditItem_Click(object sender, EventArgs e)
        {
            if (dgvOptionItem.SelectedRows.Count == 0)
            {
                MessageBox.Show(Language.Get("PleaseFirstSelectAnOption",Properties.Resources.PleaseFirstSelectAnOption));
                return;
            }
            DataGridViewRow row = dgvOptionItem.SelectedRows[0];
            int index = row.Index;
            OptionItem item = row.DataBoundItem as OptionItem;
            // The dialog receives the stored category together with the item being edited.
            frmOptionItemDetail detail = new frmOptionItemDetail(selectedOptionCategory, item);
            detail.ShowDialog();
            // As with categories, the items are reloaded and the saved row position is selected
            // again.
            loadOptionItem(item.OptionCategoryID);
            dgvOptionItem.Rows[index].Selected = true;

        }

        private void btnNewItem_Click(object sender, EventArgs e)
        {
            if (selectedOptionCategory == null)
            {
                App.Info(Language.Get("PleaseFirstSelectACategory",Properties.Resources.PleaseFirstSelectACategory));
                return;
            }
            frmOptionItemDetail detail = new frmOptionItemDetail(selectedOptionCategory);
            if (detail.ShowDialog() == DialogResult.OK)
            {
                loadOptionItem(selectedOptionCategory.OptionCategoryID);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
