/*
 * Collects the product editor's inputs into newProduct, fills the lookup combo boxes, and manages
 * the tax, promotion and combo sections of the dialog. btnOK_Click runs every validator in a
 * short-circuit chain; only if all pass does it call SetPrice, which queues price rows into
 * currentProductPrice, then copy the form fields onto newProduct, build a pinyin search string,
 * place the product image and set DialogResult to OK. Each lookup type has a fill, get-selected
 * and auto-select method that work on whatever ComboBox is passed in. The combo section keeps
 * ComboSelectionList and ComboSelectionProductList index-aligned with the rows of
 * lvwComboSelection. Selecting a row there sets currentComboSelection, which decides which
 * products the category picker offers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BELVANIA.Business;
using Velrebex;
using BELVANIA.Properties;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    public partial class frmProductDetail : Form
    {
        #region ButtonClick
        /// <summary>
        /// Confirms the dialog only after every check passes; on any failure it returns without
        /// setting DialogResult, so the form stays open with the failing validator's focus and
        /// title message in place.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A true result from CheckRelationQuantity ends the click at once, before any
            // validation or field copying takes place.
            if (CheckRelationQuantity())
            {
                return;
            }

            // The && chain short-circuits, so the first validator that fails stops the rest; the
            // tax, promotion and printer validators also write their results into fields such as
            // taxgroupId and printerId, which are copied below.
            if (validateInputProductBaseInfo() && validateInputProductTaxInfo() && validateInputPromotionInfo() &&
                  validateInputPrinterInfo() && validateInputPrinterInfo2() && validateInputPrinterInfo3() && validateInputModifierGroup())
            {
                // Runs before the fields are copied, so price rows are queued against
                // newProduct.Id as it stands at this point.
                SetPrice();
                newProduct.ProductNumber = productNumber;
                // Square brackets become full-width brackets and straight apostrophes become
                // typographic quotes before the names are stored; the description only gets the
                // apostrophe replacement.
                newProduct.Name = productName.Replace("[", "【").Replace("]", "】").Replace("'", "’").Replace("'", "‘");
                newProduct.Name2 = productName2.Replace("[", "【").Replace("]", "】").Replace("'", "’").Replace("'", "‘");
                newProduct.KitchenPrintName = KitchenName.Replace("[", "【").Replace("]", "】").Replace("'", "’").Replace("'", "‘");
                newProduct.Description = productDescription.Replace("'", "’").Replace("'", "‘");
                newProduct.BarCodeNumber = productBarCodeNumber;
                // Reads the combo flag already on newProduct, before FlagIsCombo is reassigned
                // from isComboProduct further down.
                if (newProduct.FlagIsCombo)
                    newProduct.ProductTypeCodeID = 2;

                // Pinyin
                try
                {
                    // Builds one list of pinyin initials from the main name, adding those of Name2
                    // and KitchenPrintName only when they are non-empty and differ from the names
                    // already included, so an identical name is not indexed twice.
                    List<string> pinyinList = Language.GetFirstPinyin2(newProduct.Name);
                    if(newProduct.Name2.Length>0 && newProduct.Name!= newProduct.Name2)
                    {
                        pinyinList.AddRange(Language.GetFirstPinyin2(newProduct.Name2));
                    }
                    if (newProduct.KitchenPrintName.Length > 0 && newProduct.Name2 != newProduct.KitchenPrintName && newProduct.Name != newProduct.KitchenPrintName)
                    {
                        pinyinList.AddRange(Language.GetFirstPinyin2(newProduct.KitchenPrintName));
                    }
                    
                    // The entries are joined with commas; a list of "x", "y", "z" gives "x,y,z".
                    // An empty list throws here, and the empty catch then leaves PinYin unchanged,
                    // as it does for any other failure in this block.
                    string pingyinContent = pinyinList[0];

                    for (int i = 1; i < pinyinList.Count; i++)
                    {
                        pingyinContent = pingyinContent + "," + pinyinList[i];
                    }

                    newProduct.PinYin = pingyinContent;
                }
                catch
                {
                }

                // These fields were filled by the validators and the combo-box handlers earlier in
                // the click.
                newProduct.ProductCategoryID = productCategoryId;
                newProduct.ProductTypeCodeID = productTypeId;
                newProduct.ProductSizeID = productSizeId;
                newProduct.ProductUnitID = productUnitId;
    
                newProduct.FlagActiveProduct = productIsActive;
                newProduct.FlagDiscountAllowed = productIsDiscountAllowed;
                newProduct.FlagAddPriceToCombo = productIsAddPriceToCombo;
                newProduct.FlagModifier = newModifierFlag;
                newProduct.FlagPrintSeparately = FlagPrintSeparately;

                newProduct.MaxQtyCustomer = MaxQtyCustomer;
                newProduct.MaxQtyTable = MaxQtyTable;
                newProduct.FlagQuantityDisplay = FlagQuantityDisplay;
                newProduct.FlagAutoSetOption = flagDisplayOption;
                newProduct.DefaultOptionCategoryID = OptionCategoryId;
                newProduct.FlagIsShortcut = FlagIsShortcut;
    
                newProduct.PrintColor = productPrintColor;
                newProduct.FlagOpenItem = isOpenItemProduct;
                newProduct.FlagIsCombo = isComboProduct;
                // The price type is stored as the combo box's position, so the order of items in
                // cmbComboPriceType must match the stored codes.
                newProduct.ComboPriceType = cmbComboPriceType.SelectedIndex;
                newProduct.TaxExemptCode = taxExemptCode;
                newProduct.TaxGroupID = taxgroupId;
                newProduct.PrinterID = printerId;
                newProduct.PrinterID2 = printerId2;
                newProduct.PrinterID3 = printerId3;
                newProduct.IsAyce = ckAyce.Checked;
                newProduct.FlagAllowGift = chkAllowGift.Checked;
                newProduct.FlagPrintToProduct = FlagPrintToProduct;
                newProduct.FlagDisableKitchenPrinting = FlagDisableKitchenPrinting;
                newProduct.FlagTracking = FlagTracking;
                newProduct.FlagNetShopEnabled = ChkFlagNetShopEnabled.Checked;
                newProduct.FlagPrintFollowConfirm = chkPrintfollowConfirm.Checked;
                newProduct.FlagQualifyingPreparedFoodAndBeverage = FlagQualifyingPreparedFoodAndBeverage;
                newProduct.FlagCombinationWithQualifyingProduct = FlagCombinationWithQualifyingProduct;

                #region ImageFile
                // An empty image path leaves ImageFile untouched; otherwise the preview's image is
                // disposed and cleared first, so the control no longer holds it while the file is
                // saved.
                if (tImg.Text.Trim().Length > 0)
                {
                    if (picImg.Image != null)
                    {
                        picImg.Image.Dispose();
                        picImg.Image = null;
                    }

                    // A saved product gets its image copied to BaseDirectory\Mobile\img\Product\
                    // and named after its Id. For example, Id 57 with "C:\pics\dish.jpg" takes
                    // ".jpg" from the last dot and gives "57.jpg".
                    if (newProduct.Id > 0)
                    {
                        int indexOfDot =  tImg.Text.Trim().LastIndexOf(".");
                        string imgExt = tImg.Text.Trim().Substring(indexOfDot);
                        string imgePathFormat = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mobile\\img\\Product\\");
                        string imgeFileName = newProduct.Id + imgExt;

                        // When the text box already points at the target file, nothing is copied
                        // and ImageFile keeps its current value.
                        if (tImg.Text.Trim() != (imgePathFormat + imgeFileName))
                        {
                            string imageFile;
                            // Passes 1024 and 768 to Utility.SaveImage; the returned imageFile
                            // path is not used, because only the bare file name is stored.
                            Utility.SaveImage(tImg.Text.Trim(), imgePathFormat, imgeFileName, 1024, 768, out imageFile);
                            newProduct.ImageFile = imgeFileName;
                        }
                    }
                    else
                    {
                        // A product with no Id yet has no name to build from, so the path as typed
                        // is stored unchanged.
                        newProduct.ImageFile = tImg.Text.Trim();
                    }
                }
                #endregion

                // The chosen printer and unit positions are kept on App, so the next product
                // dialog can start from them.
                App.ProductPrinterLastIndex = cbbPrinters.SelectedIndex;
                App.ProductUnitLastIndex = cbbProductUnitList.SelectedIndex;
            }
            else
            {
                return;
            }

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Queues the regular price (price type 1) and the member price as ProductPriceItem rows in
        /// currentProductPrice. An item already attached to the text box's Tag is updated in place
        /// only if it belongs to this product; otherwise a new row is appended.
        /// </summary>
        private void SetPrice()
        {
            decimal p = 0;
            // An empty box counts as price 0; text that does not parse as a decimal skips the
            // whole block, so the existing unit price item is left as it was.
            if ((tUnitPrice.Text.Trim().Length == 0 || (tUnitPrice.Text.Trim().Length > 0 && decimal.TryParse(tUnitPrice.Text.Trim(), out p))))
            {
                bool needAddNew = true;

                if (tUnitPrice.Tag != null)
                {
                    ProductPriceItem ppi = tUnitPrice.Tag as ProductPriceItem;
                    // A tagged item whose ProductID differs from newProduct.Id is not modified,
                    // and a fresh row is added instead.
                    if (ppi.ProductID == newProduct.Id)
                    {
                        ppi.Price = p;
                        ppi.IsChanged = true;
                        needAddNew = false;
                    }
                }

                if (needAddNew)
                {
                    ProductPriceItem ppi = new ProductPriceItem();
                    ppi.DayID = 0;
                    ppi.Price = p;
                    ppi.ProductPriceTypeID = 1;
                    ppi.ProductID = newProduct.Id;
                    currentProductPrice.Add(ppi);
                }
            }

            // p is reset so a failed or empty member-price parse cannot reuse the unit price.
            p = 0;
            if ((tMemberPrice.Text.Trim().Length == 0 || (tMemberPrice.Text.Trim().Length > 0 && decimal.TryParse(tMemberPrice.Text.Trim(), out p))))
            {
                bool needAddNew = true;

                if (tMemberPrice.Tag != null)
                {
                    ProductPriceItem ppi = tMemberPrice.Tag as ProductPriceItem;
                    if (ppi.ProductID == newProduct.Id)
                    {
                        ppi.Price = p;
                        ppi.IsChanged = true;
                        needAddNew = false;
                    }
                }

                // A member price row is created only for a positive amount; an empty box still
                // sets an existing tagged item to 0 but never adds a new one.
                if (needAddNew && p > 0)
                {
                    int PriceTypeID = 0;
                    // Takes the first price type whose name contains "会员", or "VIP" in any letter
                    // case. For example, a type 3 named "VIP Price" matches, and the new row then
                    // uses ProductPriceTypeID 3.
                    foreach (int ptID in PriceTypes.Keys)
                    {
                        if (PriceTypes[ptID].ProductPriceTypeName.IndexOf("会员") >= 0 || PriceTypes[ptID].ProductPriceTypeName.IndexOf("VIP", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            PriceTypeID = ptID;
                            break;
                        }
                    }

                    // When no member type exists, one is saved and PriceTypes is reloaded so later
                    // lookups see it; if the save returns an id below 1, no member price row is
                    // added.
                    if (PriceTypeID < 1)
                    {
                        var newPriceType = new BELVANIA.Data.ProductPriceType();
                        newPriceType.Description = "会员";
                        newPriceType.ProductPriceTypeName = "会员";
                        newPriceType.ProductPriceTypePrintName = "VIP";
                        PriceTypeID = new ProductPriceItem().SavePriceType(newPriceType);
                        PriceTypes = new ProductPriceItem().GetProductPriceTypesForIC();
                    }

                    if (PriceTypeID > 0)
                    {
                        ProductPriceItem ppi = new ProductPriceItem();
                        ppi.DayID = 0;
                        ppi.Price = p;
                        ppi.ProductPriceTypeID = PriceTypeID;
                        ppi.ProductID = newProduct.Id;
                        currentProductPrice.Add(ppi);
                    }
                }
            }

            // Stores the raw text, even when it did not parse, so the next dialog can offer it.
            App.LastUnitPrice = tUnitPrice.Text.Trim();
        }

        /// <summary>
        /// Setting DialogResult already ends a modal dialog; Close also covers the case where the
        /// form was shown without ShowDialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }
        #endregion
        
        #region DropdownList

        #region Product Category
        /// <summary>
        /// Lists only the active categories that share productCategory's parent, i.e. its siblings,
        /// so productCategory must be set before this runs.
        /// </summary>
        private void fillCategoryDropdownList(ComboBox cbb)
        {
            List<ProductCategory> productCategoryList = ProductCategory.GetActiveCategoriesByParentCategory(productCategory.ParentCategoryID);
            cbb.Items.Clear();

            foreach (ProductCategory pc in productCategoryList)
            {
                cbb.Items.Add(pc);
            }
        }

        /// <summary>
        /// Skips entries whose OptionCategoryID is zero or negative. DisplayMember and ValueMember
        /// name the properties shown and used as the value, and are set after the items are added.
        /// </summary>
        private void fillOptionCategoryDropdownList(ComboBox cbb)
        {
            List<OptionCategory> OptionCategoryList = new OptionCategory().GetAll();
            cbb.Items.Clear();

            foreach (OptionCategory pc in OptionCategoryList)
            {
                if (pc.OptionCategoryID > 0)
                {
                    cbb.Items.Add(pc);
                }
            }

            cbb.DisplayMember = "OptionCategoryName";
            cbb.ValueMember = "OptionCategoryID";
        }

        /// <summary>
        /// Also caches the full list in ProductCategorys, which the combo list views use to turn a
        /// ProductCategoryID into a category name.
        /// </summary>
        private void fillAllCategoriesDropdownList(ComboBox cbb)
        {
            ProductCategorys = ProductCategory.GetAll(string.Empty);
            cbb.Items.Clear();

            foreach (ProductCategory pc in ProductCategorys)
            {
                cbb.Items.Add(pc);
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected item is not a ProductCategory;
        /// callers must check for null.
        /// </summary>
        private ProductCategory getSelectedCategory(ComboBox cbb)
        {
            ProductCategory pc = null;
            if (cbb.SelectedItem != null)
            {
                pc = cbb.SelectedItem as ProductCategory;
            }

            return pc;
        }

        /// <summary>
        /// Scans every item without stopping, so if ids repeat the last match wins; when no id
        /// matches, the current selection stays as it is. The other auto-select methods below
        /// follow the same rule.
        /// </summary>
        private void autoSelectCategory(ComboBox cbb, int catgoryId)
        {
            int i = 0;
            while (i < cbb.Items.Count)
            {
                ProductCategory pc = cbb.Items[i] as ProductCategory;
                if (pc != null)
                {
                    if (pc.Id == catgoryId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }

                i++;
            }

        }

        private void autoSelectOptionCategory(ComboBox cbb, int catgoryId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                OptionCategory oc = cbb.Items[i] as OptionCategory;
                if (oc != null)
                {
                    if (oc.OptionCategoryID == catgoryId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }
        #endregion
        
        #region Product Size
        /// <summary>
        /// The fill methods clear the combo box first, so calling one again replaces its items
        /// rather than adding duplicates.
        /// </summary>
        private void fillProductSizeDropdownList(ComboBox cbb)
        {
            List<ProductSize> productSizeList = ProductSize.GetAll();
            cbb.Items.Clear();

            foreach (ProductSize ps in productSizeList)
            {
                cbb.Items.Add(ps);
            }
        }

        private ProductSize getSelectedProductSize(ComboBox cbb)
        {
            ProductSize ps = null;
            if (cbb.SelectedItem != null)
                ps = cbb.SelectedItem as ProductSize;

            return ps;
        }

        private void autoSelectProductSize(ComboBox cbb, int productSizeId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                ProductSize ps = cbb.Items[i] as ProductSize;
                if (ps != null)
                {
                    if (ps.Id == productSizeId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }

        #endregion
        
        #region Product Unit
        private void fillProductUnitDropdownList(ComboBox cbb)
        {
            List<MeasureUnit> productUnitList = new MeasureUnit().GetAll();
            cbb.Items.Clear();

            foreach (MeasureUnit pu in productUnitList)
            {
                cbb.Items.Add(pu);
            }
        }

        private MeasureUnit getSelectedProductUnit(ComboBox cbb)
        {
            MeasureUnit pu = null;
            if (cbb.SelectedItem != null)
                pu = cbb.SelectedItem as MeasureUnit;

            return pu;
        }

        private void autoSelectProductUnit(ComboBox cbb, int measureUnitId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                MeasureUnit pu = cbb.Items[i] as MeasureUnit;
                if (pu != null)
                {
                    if (pu.Id == measureUnitId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }
        #endregion



        #region Product Type
        /// <summary>
        /// Type code 2 is offered only for combo products; for any other product the loop adds no
        /// item for it.
        /// </summary>
        private void fillProductTypeDropdownList(ComboBox cbb)
        {
            List<ProductTypeCode> productTypeList = ProductTypeCode.GetAll();
            cbb.Items.Clear();

            foreach (ProductTypeCode ptc in productTypeList)
            {
                if (!isComboProduct && ptc.Id == 2)
                {
                    // skip Combotype if product is not Combo
                }
                else
                    cbb.Items.Add(ptc);
            }
        }

        private ProductTypeCode getSelectedProductType(ComboBox cbb)
        {
            ProductTypeCode ptc = null;
            if (cbb.SelectedItem != null)
                ptc = cbb.SelectedItem as ProductTypeCode;

            return ptc;
        }

        private void autoSelectProductType(ComboBox cbb, int productTypeId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                ProductTypeCode ptc = cbb.Items[i] as ProductTypeCode;
                if (ptc != null)
                {
                    if (ptc.Id == productTypeId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }
        #endregion
        
        #region Tax Group
        private void fillTaxGroupDropdownList(ComboBox cbb)
        {
            List<TaxGroup> taxGroupList = TaxGroup.GetAll();
            cbb.Items.Clear();

            foreach (TaxGroup tg in taxGroupList)
            {
                cbb.Items.Add(tg);
            }
        }

        // returns the first TaxGroup if nothing is selected
        private TaxGroup getSelectedTaxGroup(ComboBox cbb)
        {
            // The fallback reads Items[0], so at least one item must be loaded before this is
            // called; with nothing selected the first tax group is used.
            TaxGroup tg = null;
            if (cbb.SelectedItem != null)
                tg = cbb.SelectedItem as TaxGroup;
            else
                tg = cbb.Items[0] as TaxGroup;

            return tg;
        }

        private void autoSelectTaxGroup(ComboBox cbb, int taxGroupId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                TaxGroup tg = cbb.Items[i] as TaxGroup;
                if (tg != null)
                {
                    if (tg.Id == taxGroupId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }
        #endregion
        
        #region PromotionType
        private void fillPromotionTypeDropdownList(ComboBox cbb)
        {
            List<PromotionType> promotionTypeList = PromotionType.GetAll();
            cbb.Items.Clear();

            foreach (PromotionType pt in promotionTypeList)
            {
                cbb.Items.Add(pt);
            }
        }

        private PromotionType getSelectedPromotiontType(ComboBox cbb)
        {
            PromotionType pt = null;
            if (cbb.SelectedItem != null)
                pt = cbb.SelectedItem as PromotionType;

            return pt;
        }

        private void autoSelectPromotionType(ComboBox cbb, int promotionTypeId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                PromotionType pt = cbb.Items[i] as PromotionType;
                if (pt != null)
                {
                    if (pt.Id == promotionTypeId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }
        #endregion
        
        #region Promotion
        /// <summary>
        /// For the promotion already attached to newProduct, its own instance replaces the list
        /// entry with the same Id, so selecting it carries that instance's data, such as
        /// IndividualProductPrice.
        /// </summary>
        private void fillPromotionDropdownList(ComboBox cbb, PromotionType pt)
        {
            Promotion framedPromotion = Promotion.GetPromotion(newProduct);
            List<Promotion> promotionList = Promotion.GetActivePromotionsByType(pt);
            cbb.Items.Clear();

            foreach (Promotion p in promotionList)
            {
                if (framedPromotion != null && p.Id == framedPromotion.Id)
                {
                    cbb.Items.Add(framedPromotion);
                }
                else
                {
                    cbb.Items.Add(p);
                }
            }
        }

        private Promotion getSelectedPromotiont(ComboBox cbb)
        {
            Promotion pr = null;
            if (cbb.SelectedItem != null)
                pr = cbb.SelectedItem as Promotion;

            return pr;
        }

        private void autoSelectPromotion(ComboBox cbb, int promotionId)
        {
            for (int i = 0; i < cbb.Items.Count; i++)
            {
                Promotion p = cbb.Items[i] as Promotion;
                if (p != null)
                {
                    if (p.Id == promotionId)
                    {
                        cbb.SelectedIndex = i;
                    }
                }
            }
        }
        #endregion
        
        #endregion
        
        #region Tax
        /// <summary>
        /// New products start as taxable with the group list enabled. In edit mode an empty exempt
        /// code means taxable, and the stored group is selected; otherwise the exempt box is
        /// checked and the code is shown.
        /// </summary>
        private void initProductTaxInfo()
        {

            fillTaxGroupDropdownList(cbTaxGroups);

            if (!isEditMode)
            {
                ckFreeTax.Checked = false;
                setTaxControlStatus(false);
            }
            else
            {
                if (newProduct.TaxExemptCode.Trim() == string.Empty)
                {
                    // free_check status
                    ckFreeTax.Checked = false;
                    setTaxControlStatus(false);
                    autoSelectTaxGroup(cbTaxGroups, newProduct.TaxGroupID);
                }
                else
                {
                    ckFreeTax.Checked = true;
                    setTaxControlStatus(true);
                    txtTaxExemptCode.Text = newProduct.TaxExemptCode;
                }
            }
        }

        private void ckFreeTax_CheckedChanged(object sender, EventArgs e)
        {
            setTaxControlStatus(ckFreeTax.Checked);
        }

        /// <summary>
        /// Exempt and taxable are mutually exclusive in the UI: exactly one of the exempt-code box
        /// and the tax group list is enabled at a time.
        /// </summary>
        private void setTaxControlStatus(bool isFreeTax)
        {
            if (isFreeTax)
            {
                txtTaxExemptCode.Enabled = true;
                cbTaxGroups.Enabled = false;
            }
            else
            {
                txtTaxExemptCode.Enabled = false;
                cbTaxGroups.Enabled = true;
            }
        }

        /// <summary>
        /// Sets either taxExemptCode with a tax group of 0, or taxgroupId from the list. Failures
        /// show their message in the form title and move focus to the field to fix.
        /// </summary>
        private bool validateInputProductTaxInfo()
        {
            if (ckFreeTax.Checked)
            {
                taxgroupId = 0;
                taxExemptCode = txtTaxExemptCode.Text.Trim();
                if (taxExemptCode == string.Empty)
                {
                    this.Text = Language.Get("TheFreeTaxProductMustBeGivenTaxExemptCode", Resources.TheFreeTaxProductMustBeGivenTaxExemptCode);
                    txtTaxExemptCode.Focus();
                    return false;
                }
            }
            else
            {
                TaxGroup tg = getSelectedTaxGroup(cbTaxGroups);
                if (tg != null)
                    taxgroupId = tg.Id;
                else
                {
                    this.Text = Language.Get("PleaseSelectATaxGroupForTheProduct", Resources.PleaseSelectATaxGroupForTheProduct);
                    cbTaxGroups.Focus();
                    return false;
                }
            }
            return true;
        }
        #endregion
        
        #region Promotion
        /// <summary>
        /// New products, and saved products with no promotion, start with "no promotion" checked
        /// and the promotion lists disabled.
        /// </summary>
        private void initPromotionInfo()
        {
            fillPromotionTypeDropdownList(cbPromotionType);

            if (!isEditMode)
            {
                ckNoPromotion.Checked = true;
                setPromotionControlStatus(ckNoPromotion.Checked);
            }
            else
            {
                Promotion currentPromotion = Promotion.GetPromotion(newProduct);
                if (currentPromotion == null)
                {
                    ckNoPromotion.Checked = true;
                    setPromotionControlStatus(ckNoPromotion.Checked);
                }
                else
                {
                    ckNoPromotion.Checked = false;
                    setPromotionControlStatus(ckNoPromotion.Checked);
                    // autoSelectPromotion searches cbPromotion, which
                    // cbPromotionType_SelectedIndexChanged fills for the chosen type, so the type
                    // must be selected first.
                    autoSelectPromotionType(cbPromotionType, currentPromotion.PromotionTypeID);
                    autoSelectPromotion(cbPromotion, currentPromotion.Id);

                    // PromotionType = 2;  特价销售的类型
                    if (currentPromotion.PromotionTypeID == 2)
                    {
                        // Only a special-price promotion shows its individual price as editable
                        // text; any other type leaves the box read-only.
                        txtPromotionDiscountvalue.Text = currentPromotion.IndividualProductPrice.ToString();
                        txtPromotionDiscountvalue.ReadOnly = false;
                    }
                    else
                    {
                        txtPromotionDiscountvalue.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Every type change rebuilds cbPromotion from the active promotions of that type, which
        /// drops the previous promotion selection.
        /// </summary>
        private void cbPromotionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedPromotionType = cbPromotionType.SelectedItem as PromotionType;
            fillPromotionDropdownList(cbPromotion, selectedPromotionType);
        }

        /// <summary>
        /// The box starts read-only. It becomes an editable price when the promotion has a positive
        /// individual price or is of type 2; otherwise it shows the discount's description.
        /// </summary>
        private void cbPromotion_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtPromotionDiscountvalue.ReadOnly = true;

            selectedPromotion = cbPromotion.SelectedItem as Promotion;
            if (selectedPromotion != null)
            {
                // PromotionType = 2; 特价销售的类型
                if (selectedPromotion.IndividualProductPrice > 0 || selectedPromotion.PromotionTypeID == 2)
                {
                    txtPromotionDiscountvalue.ReadOnly = false;
                    txtPromotionDiscountvalue.Text = selectedPromotion.IndividualProductPrice.ToString();
                }
                else
                {
                    txtPromotionDiscountvalue.Text = selectedPromotion.RelatedDiscount.DiscountValueDesc;
                }
            }
        }

        private void ckNoPromotion_CheckedChanged(object sender, EventArgs e)
        {
            setPromotionControlStatus(ckNoPromotion.Checked);
        }

        private void setPromotionControlStatus(bool isNoPromotion)
        {
            if (isNoPromotion)
            {
                cbPromotionType.Enabled = cbPromotion.Enabled = false;
            }
            else
            {
                cbPromotionType.Enabled = cbPromotion.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the title message first, so a message left by an earlier failed attempt
        /// disappears once this stage is reached.
        /// </summary>
        private bool validateInputPromotionInfo()
        {
            this.Text = string.Empty;
            if (ckNoPromotion.Checked)
                return true;

            // Relies on selectedPromotion having been set by cbPromotion_SelectedIndexChanged for
            // the current selection.
            if (cbPromotion.SelectedIndex != -1)
            {
                if (selectedPromotion.PromotionTypeID == 2)
                {
                    double individualPrice;
                    // Text that does not parse fails with focus on the price box but sets no title
                    // message. A parsed value is written back onto selectedPromotion itself, not
                    // onto newProduct.
                    if (!double.TryParse(txtPromotionDiscountvalue.Text.Trim(), out individualPrice))
                    {
                        txtPromotionDiscountvalue.Focus();
                        return false;
                    }
                    selectedPromotion.IndividualProductPrice = individualPrice;
                }
                return true;
            }
            else
            {
                this.Text = Language.Get("PleaseSelectAPromotion", Resources.PleaseSelectAPromotion);
                cbPromotion.Focus();
                return false;
            }
        }

        #endregion
        #region Combo

        /// <summary>
        /// The base-info controls are adjusted first; then the category picker and both list views
        /// are set up. In edit mode the product's selections are loaded, and each selection's Items
        /// list is pushed into ComboSelectionProductList in the same order, so index i in both
        /// lists and row i of lvwComboSelection refer to the same selection.
        /// </summary>
        private void initComboInfo()
        {
            disableSomeBaseInfo();
            fillAllCategoriesDropdownList(cbbProductCategoryList2);

            initProductListView(lvwProduct);
            initComboSelectionListview(lvwComboSelection);

            if (isEditMode)
            {
                ComboSelectionList = newProduct.ComboSelections;

                // copy from newProduct
                if (ComboSelectionList != null)
                {
                    foreach (ComboSelection cs in ComboSelectionList)
                    {
                        ComboSelectionProductList.Add(cs.Items);
                    }
                    displayComboSelectionList(ComboSelectionList, lvwComboSelection);
                }
            }
        }

        /// <summary>
        /// Combo products cannot be set as modifiers or added to a combo's price. The size list is
        /// always disabled here, and the saved layout for this product is loaded into
        /// ComboSelectionDetailLeyout.
        /// </summary>
        private void disableSomeBaseInfo()
        {
            ckbModifier.Enabled = !newProduct.FlagIsCombo;
            ckbAddpricetocombo.Enabled = !newProduct.FlagIsCombo;
            PrintSeparately.Enabled = true;
            cbbProductSizeList.Enabled = false;
            autoSelectProductType(cbbProductTypeList, newProduct.ProductTypeCodeID);
            btnComboDetailLeyout.Enabled = false;
            ComboSelectionDetailLeyout = new ComboSelection().GetLeyout(newProduct.Id);
        }

        private void displayComboSelectionList(List<ComboSelection> csList, ListView lvw)
        {
            lvw.Items.Clear();
            ListViewItem lvi;


            foreach (ComboSelection cs in csList)
            {
                lvi = getComboSelectionListviewItem(cs);
                lvw.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Columns are product name, price and category, in the same order as the sub-items
        /// displayProductList adds.
        /// </summary>
        private void initProductListView(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;

            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("TopMenuName_Product", Resources.TopMenuName_Product), 200, HorizontalAlignment.Left);
            lvw.Columns.Add("价格", 100, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("TopMenuName_Category", "分类"), 100, HorizontalAlignment.Left);
        }

        private void initComboSelectionListview(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;

            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("Combo", Resources.Combo), 240, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Min", "Min"), 100, HorizontalAlignment.Left);
            lvw.Columns.Add(Language.Get("Max", "Max"), 100, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Adds a fourth default-quantity column that matches the sub-item added by
        /// getComboSelectionItemListviewItem.
        /// </summary>
        private void initComboSelectionItemListview(ListView lvw)
        {
            lvw.View = View.Details;
            lvw.AllowColumnReorder = false;
            lvw.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvw.FullRowSelect = true;

            lvw.Columns.Clear();
            lvw.Columns.Add(Language.Get("TopMenuName_Product", Resources.TopMenuName_Product), 200, HorizontalAlignment.Left);
            lvw.Columns.Add("价格", 60, HorizontalAlignment.Left);
            lvw.Columns.Add("分类", 100, HorizontalAlignment.Left);
            lvw.Columns.Add("默认", 60, HorizontalAlignment.Left);
        }
        
        private ListViewItem getComboSelectionItemListviewItem(Product p)
        {
            ListViewItem lvi = new ListViewItem(p.Name);
            lvi.SubItems.Add(p.Price.ToString());
            // Needs ProductCategorys to be loaded by fillAllCategoriesDropdownList; an unknown
            // category id shows the fallback label "未分类".
            ProductCategory pc = ProductCategorys.Find(m => m.Id == p.ProductCategoryID);
            if (pc != null)
            {
                lvi.SubItems.Add(pc.Name);
            }
            else
            {
                lvi.SubItems.Add("未分类");
            }
            lvi.Tag = p;
            // Rows with ProductCategoryID 0 are the category rows built in
            // cbbProductCategoryList2_SelectedIndexChanged, and they are highlighted in OrangeRed.
            if (p.ProductCategoryID == 0)
            {
                lvi.BackColor = Color.OrangeRed;
            }
            
            // The default quantity comes from the saved layout for this product and category,
            // matched by ProductID. When the layout has rows but none for this product, no default
            // sub-item is added; "0" is shown only when the layout is empty.
            var dt = new ComboSelection().GetLeyout(newProduct.Id, p.ProductCategoryID);
            if (dt != null && dt.Rows.Count > 0)
            {
                var rs = dt.Select(String.Format("ProductID='{0}'", p.Id));
                if (rs != null && rs.Length > 0)
                {
                    lvi.SubItems.Add(String.Format("{0}", rs[0]["DefaultQty"]));
                }
            }
            else
            {
                lvi.SubItems.Add("0");
            }

            return lvi;
        }

        private ListViewItem getComboSelectionListviewItem(ComboSelection cs)
        {
            // The two-argument ListViewItem constructor takes an image index, so cs.Id is passed
            // in as that index.
            ListViewItem lvi = new ListViewItem(cs.SelectionName, cs.Id);

            lvi.SubItems.Add(cs.MinimumSelection.ToString());
            lvi.SubItems.Add(cs.MaximumSelection.ToString());
            lvi.Tag = cs;

            return lvi;
        }

        /// <summary>
        /// The list starts with a row made from the category itself: its Id is the category's Id
        /// and its ProductCategoryID is 0. The active products of that category follow it.
        /// </summary>
        private void cbbProductCategoryList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProductCategory pc = getSelectedCategory(cbbProductCategoryList2);
            List<Product> productList = new List<Product>();

            if (pc != null)
            {
                lvwProduct.Items.Clear();
                Product p = new Product();
                p.Name = pc.Name;
                p.ProductCategoryID = 0;
                p.Id = pc.Id;
                ListViewItem lvi = new ListViewItem(pc.Name);
                lvi.Tag = p;
                lvwProduct.Items.Add(lvi);
                productList = new Product().GetActiveProductsByCategory(pc);

                // If no combo selection is chosen, displayProductList returns early, leaving only
                // the category row in the list.
                displayProductList(productList, lvwProduct);
            }
        }

        private void displayProductList(List<Product> productList, ListView lvw)
        {
            try
            {
                // The products offered depend on which combo selection is highlighted, so nothing
                // is listed until one is chosen.
                if (lvwComboSelection.SelectedIndices.Count < 1)
                {
                    App.Info("请先在左边选择组合套餐选项！");
                    return;
                }

                int selectedComboSelectionIndex = lvwComboSelection.SelectedIndices[0];
                // Uses the row index directly as an index into ComboSelectionProductList, which
                // depends on the alignment set up in initComboInfo.
                List<Product> productListInCombo = ComboSelectionProductList[selectedComboSelectionIndex];

                foreach (Product p in productList)
                {
                    bool needAdd = true;
                    // Combo and modifier products are never offered, and neither is a product
                    // already in the selection; for example, if product 12 is already in the
                    // selection, it is left out of the list.
                    if (!p.FlagIsCombo && !p.FlagModifier)
                    {
                        foreach (Product lp in productListInCombo)
                        {
                            if (lp.Id == p.Id)
                            {
                                needAdd = false;
                                break;
                            }
                        }

                        if (needAdd)
                        {
                            ListViewItem lvi = new ListViewItem(p.Name);
                            lvi.SubItems.Add(p.Price.ToString());
                            ProductCategory pc = ProductCategorys.Find(m => m.Id == p.ProductCategoryID);
                            if (pc != null)
                            {
                                lvi.SubItems.Add(pc.Name);
                            }
                            else
                            {
                                lvi.SubItems.Add("未分类");
                            }
                            lvi.Tag = p;
                            lvw.Items.Add(lvi);
                        }
                    }
                }
            }
            catch
            {
                App.Info("请先在左边选择组合套餐选项！");
            }
        }
        private void lvwComboSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The previously highlighted row goes back to the normal text color before the new
                // row is marked blue, so at most one row is shown as current.
                if (currentComboSelectionListviewItem != null)
                    currentComboSelectionListviewItem.ForeColor = Color.FromName("ControlText");

                if (lvwComboSelection.SelectedItems.Count == 0)
                {
                    currentComboSelectionListviewItem = null;
                    currentComboSelection = null;
                }
                else
                {
                    currentComboSelectionListviewItem = lvwComboSelection.SelectedItems[0];
                    currentComboSelectionListviewItem.ForeColor = Color.Blue;

                    currentComboSelection = currentComboSelectionListviewItem.Tag as ComboSelection;
                }

                // Refreshes the buttons and the item list for the new selection, which may be
                // null. The category list is reloaded and the product list cleared, so products
                // are picked again for this selection.
                setComboSelectionButtonStatus();

                displayComboSelectionItemList(currentComboSelection);
                fillAllCategoriesDropdownList(cbbProductCategoryList2);
                lvwProduct.Items.Clear();
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and otherwise swallowed, so the UI keeps
                // running.
                Utility.WriteErrorLog(ex.Message, "frmProductDetail.lvwComboSelection_SelectedIndexChanged");
            }
        }

        #endregion Combo

    }
}
