/*
 * Event handlers for the product detail form. A unit picker over the ingredient grid writes the
 * chosen price type straight to the RestrictionDetail table. Image browsing and the three
 * thumbnails fill the preview picImg and the path box tImg. Checkboxes copy their state both onto
 * newProduct and onto the form's isComboProduct and isOpenItemProduct fields. tSearch filters
 * productAllList into lvwProduct. The Enter handlers point the on-screen keyboard at whichever
 * text box has focus, and each tab's OK button runs the shared btnOK_Click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using System.Data;
using BELVANIA.Data;
using BELVANIA.Properties;
using BELVANIA.DB;

namespace BELVANIA.Forms
{
    public partial class frmProductDetail : Form
    {
        /// <summary>
        /// Writes the new price type for the grid row at once, not on OK. The cell text and tag
        /// change first, so if the database write is skipped, the grid still shows the new unit.
        /// Any exception restores the cell text and tag and shows the error message.
        /// </summary>
        private void cmb_Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old text and tag are captured before anything changes, so the catch block can
            // put them back.
            DataGridViewCell cell = dgv_Ingredient_groupDetail.CurrentCell;
            object oldValue = cell != null ? cell.Value : null;
            object oldTag = cell != null ? cell.Tag : null;
            try
            {
                // If no cell is current, this line throws; the catch then shows the message and
                // restores nothing, because cell is null.
                dgv_Ingredient_groupDetail.CurrentCell.Value = cmb_Unit.Text;
                dgv_Ingredient_groupDetail.CurrentCell.Tag = cmb_Unit.SelectedValue;

                // A null SelectedValue converts to 0, so an empty pick changes only the cell and
                // never writes to the database.
                int priceTypeID = Convert.ToInt32( cmb_Unit.SelectedValue );
                if (priceTypeID > 0)
                {
                    // The row Tag must hold a DataRow with a RestrictionDetailID column; a
                    // different Tag makes the cast throw, and the cell is rolled back in the
                    // catch.
                    DataRow r = (DataRow)dgv_Ingredient_groupDetail.CurrentRow.Tag;
                    int restrictionDetailID = Convert.ToInt32(r["RestrictionDetailID"]);


                    SqlServer sqlServer = new SqlServer();
                    // When the connection check fails, the handler returns without a message and
                    // without rolling back the cell.
                    if (!sqlServer.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        return;
                    }

                    // The query is parameterized and changes only the one RestrictionDetail row
                    // named by the grid row's id.
                    sqlServer.CmdText = "UPDATE dbo.RestrictionDetail set [PriceTypeID]=@PriceTypeID WHERE RestrictionDetailID=@RestrictionDetailID;";
                    sqlServer.Param("@PriceTypeID", priceTypeID);
                    sqlServer.Param("@RestrictionDetailID", restrictionDetailID);

                    sqlServer.Execute();
                }

            }
            catch (Exception ex)
            {
                if (cell != null)
                {
                    cell.Value = oldValue;
                    cell.Tag = oldTag;
                }
                App.Info(ex.Message);
            }
        }

        private void dgv_Ingredient_groupDetail_Scroll(object sender, ScrollEventArgs e)
        {
            // The floating unit picker is hidden on every scroll of the grid.
            cmb_Unit.Visible = false;
        }

        private void gbGroup_Enter(object sender, EventArgs e)
        {

        }

        private void btnBrowser_Click(object sender, EventArgs e)
        {
            // There is no file filter, so any existing file can be chosen; a file that is not an
            // image makes Image.FromFile throw below.
            OpenFileDialog fd = new OpenFileDialog();
            fd.CheckFileExists = true;            
            fd.CheckPathExists = true;
            fd.Multiselect = false;

            if (fd.ShowDialog() == DialogResult.OK)
            {
                tImg.Text = fd.FileName;

                // Image.FromFile keeps the file open until the image is disposed, so the old
                // preview is released before the next load unless a thumbnail still shows it.
                if(picImg.Image != null && picImg.Image != pic1.Image && picImg.Image != pic2.Image && picImg.Image != pic3.Image)
                {
                    picImg.Image.Dispose();

                    picImg.Image = null;
                }

                try
                {
                    // If loading fails, tImg already holds the new path while the old preview may
                    // already be disposed and cleared.
                    picImg.Image = Image.FromFile(fd.FileName);
                }
                catch (Exception ex)
                {
                    App.Info(ex.Message);
                    return;
                }
                picImg.SizeMode = PictureBoxSizeMode.StretchImage;

                picImg.Refresh();
            }
        }

        private void btnCate_Click(object sender, EventArgs e)
        {
            mcSubFormCategory mcc = new mcSubFormCategory();
            mcc.ShowDialog();
        }

        private void txtTaxExemptCode_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnMoreProductUnit_Click(object sender, EventArgs e)
        {
            // The unit list is reloaded whether the dialog returns OK or not.
            frmProductUnit pu = new frmProductUnit();
            pu.ShowDialog();
            //重新加载销售单位
            displayProductUnitList();
        }

        private void txtbtnPrintColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue must be a color name string that Color.FromName can resolve; the label
            // and the combo then share that color.
            PrintColorlabel.ForeColor = Color.FromName(txtbtnPrintColor.SelectedValue.ToString());
            txtbtnPrintColor.ForeColor = PrintColorlabel.ForeColor;
        }

        private void chkCombo_CheckedChanged(object sender, EventArgs e)
        {
            // The combo flag is kept both in the form field and on newProduct, so later code can
            // read either one.
            isComboProduct = chkCombo.Checked;
            newProduct.FlagIsCombo = isComboProduct;

            try
            {
                if (isComboProduct && cmbComboPriceType.Items.Count > 0)
                {
                    // ComboPriceType is used directly as an item index, so its values must match
                    // the item order; an index out of range is swallowed by the empty catch.
                    cmbComboPriceType.SelectedIndex = newProduct.ComboPriceType;
                }
            }
            catch { }
        }

        private void btnAddModifier_Click(object sender, EventArgs e)
        {
            mcSubFormModifierGroup2 mg = new mcSubFormModifierGroup2();
            mg.ShowDialog();
            // The modifier group list is rebuilt after the dialog closes, so groups added there
            // appear at once.
            initModifierGroupInfo();
        }

        private void tSearch_TextChanged(object sender, EventArgs e)
        {
            // The search needs a combo selection picked on the left; without one, only a message
            // is shown and lvwProduct is not touched.
            if(lvwComboSelection.SelectedIndices.Count < 1)
            {
                App.Info("请先在左边选择套餐选项！");
            }
            else
            {
                lvwProduct.Items.Clear();
                string search = tSearch.Text.Trim();
                List<Product> searchResultList = new List<Product>();
                if(search.Length > 0)
                {
                    // Terms are split on spaces and commas, and a product is kept if its name
                    // contains any term, ignoring case; for example, "beef, rice" gives two terms,
                    // and "Beef Noodle" matches the first one and is added once because of the
                    // break. An empty search leaves the result list empty, which clears
                    // lvwProduct.
                    string[] searchArray = search.Split(new char[]{' ', ','}, StringSplitOptions.RemoveEmptyEntries);
                    foreach(Product p in productAllList)
                    {
                        foreach(string s in searchArray)
                        {
                            if(p.Name.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                searchResultList.Add(p);
                                break;
                            }
                        }
                    }
                }

                displayProductList(searchResultList, lvwProduct);
            }
            
        }

        private void chkOpenItem_CheckedChanged(object sender, EventArgs e)
        {
            newProduct.FlagOpenItem = chkOpenItem.Checked;
            isOpenItemProduct = newProduct.FlagOpenItem;
        }

        private void pic1_Click(object sender, EventArgs e)
        {
            // The preview shares the thumbnail's Image object; this is why btnBrowser_Click does
            // not dispose an image that a thumbnail still shows.
            tImg.Text = pic1.ImageLocation;
            picImg.Image = pic1.Image;
            picImg.SizeMode = PictureBoxSizeMode.StretchImage;

            picImg.Refresh();
        }

        private void pic2_Click(object sender, EventArgs e)
        {
            tImg.Text = pic2.ImageLocation;
            picImg.Image = pic2.Image;
            picImg.SizeMode = PictureBoxSizeMode.StretchImage;

            picImg.Refresh();
        }

        private void pic3_Click(object sender, EventArgs e)
        {
            tImg.Text = pic3.ImageLocation;
            picImg.Image = pic3.Image;
            picImg.SizeMode = PictureBoxSizeMode.StretchImage;

            picImg.Refresh();
        }

        private void chkDisplayOption_CheckedChanged(object sender, EventArgs e)
        {
            cmbDefaultOptionCategory.Enabled = chkDisplayOption.Checked;
        }

        private void cbbProductTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProductTypeCode ptc = cbbProductTypeList.SelectedItem as ProductTypeCode;

            // Only a product type whose Id is 4 relabels the two max-quantity labels and shows
            // lblGL; every other type, or no selection, restores the default labels.
            if(ptc != null && ptc.Id == 4)
            {
                MaxQtyCustomerlabel.Text = "抽奖概率:";
                MaxQtyTablelabel.Text = "有效天数:";
                lblGL.Visible = true;
            }
            else
            {
                MaxQtyCustomerlabel.Text = "最大客人数:";
                MaxQtyTablelabel.Text = "最大台数:";
                lblGL.Visible = false;
            }
        }

        private void gpBaseInfo_Enter(object sender, EventArgs e)
        {

        }

        private void ChkCountByDay_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void tpBaseInfo_Click(object sender, EventArgs e)
        {

        }

        private void txtProductNumber_Enter(object sender, EventArgs e)
        {
            // The keyboard is loaded with this box's text while TextBox_Cur is null, and only
            // afterwards pointed at this box; the other Enter handlers below use the same order.
            TextBox_Cur = null;
            fromKeyBoard1.KeySource = "text";
            fromKeyBoard1.KeyValue = txtProductNumber.Text;
            TextBox_Cur = txtProductNumber;
        }

        private void txtProductName_Enter(object sender, EventArgs e)
        {
            TextBox_Cur = null;
            fromKeyBoard1.KeySource = "text";
            fromKeyBoard1.KeyValue = txtProductName.Text;
            TextBox_Cur = txtProductName;
        }

        private void tUnitPrice_Enter(object sender, EventArgs e)
        {
            TextBox_Cur = null;
            fromKeyBoard1.KeySource = "text";
            fromKeyBoard1.KeyValue = tUnitPrice.Text;
            TextBox_Cur = tUnitPrice;
        }

        private void txtProductDescription_Enter(object sender, EventArgs e)
        {
            TextBox_Cur = null;
            fromKeyBoard1.KeySource = "text";
            fromKeyBoard1.KeyValue = txtProductDescription.Text;
            TextBox_Cur = txtProductDescription;
        }

        private void btnOKPrice_Click(object sender, EventArgs e)
        {
            // Each tab's OK button calls btnOK_Click with a null sender and null event args, so
            // all tabs share one save path.
            btnOK_Click(null, null);
        }

        private void btnOKModifier_Click(object sender, EventArgs e)
        {
            btnOK_Click(null, null);
        }

        private void btnOKCombo_Click(object sender, EventArgs e)
        {
            btnOK_Click(null, null);
        }

        private void btnOKOther_Click(object sender, EventArgs e)
        {
            btnOK_Click(null, null);
        }

    }
}
