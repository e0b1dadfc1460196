/*
 * Edits a product's base details in a Windows Forms dialog that opens either for a new product
 * under a category or for an existing product. The constructors set the mode and the working
 * Product copy. The Load handler then fills each tab through a chain of init methods, each in its
 * own guard so a failure is logged under its own tag. Validation checks the typed number, name and
 * quantities and copies the control states into form fields. Leaving the name box starts a
 * duplicate-name query and a background image search. A one-second timer polls the search's
 * DataSet and pages its rows three at a time into the picture boxes.
 */
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.BridaVo;
using BELVANIA.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace BELVANIA.Forms
{
    public partial class frmProductDetail : Form
    {




        #region Component Designer generated code

        #endregion




        /// <summary>
        /// Ticks every second once started and polls ds, which SearchPic fills on a worker thread;
        /// timer_Tick stops it when a result arrives.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private bool isEditMode = false;
        private bool isComboProduct = false;
        private bool isOpenItemProduct = false;
        private ProductCategory productCategory = new ProductCategory();
        /// <summary>
        /// The working product that the form edits and that NewProduct returns; in edit mode it is
        /// a freshly loaded copy, not the instance passed to the constructor.
        /// </summary>
        private Product newProduct = null;
        /// <summary>
        /// The text box that fromKeyBoard1 types into; while it is null the on-screen keyboard's
        /// text goes nowhere.
        /// </summary>
        private TextBox TextBox_Cur = null;
        /// <summary>
        /// Result of the image search, written by the SearchPic thread and read by timer_Tick on
        /// the UI thread; null means no result has arrived yet.
        /// </summary>
        private DataSet ds = null;

        /// <summary>
        /// Upper bound for image paging in showImage: only rows with an ID below it are shown, so
        /// resetting it to this value restarts from the newest rows.
        /// </summary>
        private int ImageID = 10000000;
        private List<ProductCategory> ProductCategorys = null;
        private string taxExemptCode = string.Empty;
        private PromotionType selectedPromotionType = null;
        private Promotion selectedPromotion = null;
        public List<ComboSelection> ComboSelectionList = new List<ComboSelection>();
        public List<List<Product>> ComboSelectionProductList = new List<List<Product>>();
        private ComboSelection currentComboSelection = null;
        private ListViewItem currentComboSelectionListviewItem = null;
        public DataTable ComboSelectionDetailLeyout = new DataTable();
        private List<List<Product>> comboSelectionItems = new List<List<Product>>();
        private List<Product> removedProducts = new List<Product>();
        private List<Product> selectedProducts = new List<Product>();
        private int printerId2 = 0;
        private int printerId3 = 0;
        private bool modifierGroupsLoading = false;
        private bool modifierGroupsUpdated = false;
        private List<ModifierGroup> newModifierGroups = new List<ModifierGroup>();
        private ListViewItem currentProductPriceItemListItem = null;
        private ProductPriceItem currentProductPriceItem = null;
        private Business.ProductPrice currentProductPrice = null;
        private Dictionary<int, BELVANIA.Data.ProductPriceType> PriceTypes = null;
        private ComboBox cmb_Unit = new ComboBox();
        /// <summary>
        /// Runs as a field initializer, so every construction of this form loads the full product
        /// list before any constructor body runs.
        /// </summary>
        private List<BELVANIA.Business.Product> productAllList = new Product().GetAll();

        #region Constructors

        /// <summary>
        /// Shared setup that both public constructors run first through this(); a failure to apply
        /// the language resources is only logged, so the form still opens with its default texts.
        /// </summary>
        private frmProductDetail()
        {
            InitializeComponent();

            try
            {
                Language.Set(this);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "frmProductDetail.Language.Set");
            }
            btnEditComboSelection.Enabled = false;

            txtProductName.LostFocus += new EventHandler(txtProductName_LostFocus);

            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = 1000;
        }

        /// <summary>
        /// Opens the form for a new product, and a null parentCat falls back to an empty category.
        /// An error here is logged, reported, and passed to KillProc.
        /// </summary>
        public frmProductDetail(ProductCategory parentCat) : this()
        {
            try
            {
                isEditMode = false;
                newProduct = new Product();

                if (parentCat != null)
                {
                    productCategory = parentCat;
                }
                else
                {
                    productCategory = new ProductCategory();
                }
                // Appends to the designer title rather than replacing it.
                Text += Language.Get("NewProduct", Resources.NewProduct);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "frmProductDetail.NewProduct");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
        }

        /// <summary>
        /// Opens the form for an existing product: the combo and open-item flags come from the
        /// passed instance, but the fields shown come from a copy reloaded by Id.
        /// </summary>
        public frmProductDetail(Product product) : this()
        {
            isEditMode = true;
            product.getRelatedModifierGroupsForIC();
            newProduct = new Product().GetForIC(product.Id);
            if (product.FlagIsCombo)
                isComboProduct = true;
            if (product.FlagOpenItem)
                isOpenItemProduct = true;
            // Keeps the flag as it was before editing so ModifierFlagChanged can compare it with
            // the value read in validateInputProductBaseInfo.
            oldModifierFlag = product.FlagModifier;
            newProduct.getRelatedModifierGroupsForIC();
            Text = Text + " - " + newProduct.Name;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gives callers the edited product only when the dialog closed with OK; any other result
        /// yields null.
        /// </summary>
        public Product NewProduct
        {
            get
            {
                if (DialogResult == DialogResult.OK)
                    return newProduct;
                return null;
            }
        }

        /// <summary>
        /// Null unless the dialog closed with OK and the no-promotion box is unchecked; checking
        /// the modifier box forces that box on, so modifiers never return a promotion here.
        /// </summary>
        public Promotion NewPromotion
        {
            get
            {
                if (DialogResult == DialogResult.OK && !ckNoPromotion.Checked)
                    return selectedPromotion;
                return null;
            }
        }

        /// <summary>
        /// Meaningful only after validation has set newModifierFlag; before that it compares
        /// against the field's default value.
        /// </summary>
        public bool ModifierFlagChanged
        {
            get { return oldModifierFlag != newModifierFlag; }
        }
        #endregion Public properties

        #region Event Handlers

        /// <summary>
        /// Kills every process with this name, but only when more than one is running; with zero or
        /// one match it does nothing and the caller carries on.
        /// </summary>
        private void KillProc()
        {
            Process[] ps = Process.GetProcessesByName("IntelliConsole");
            if (ps.Length > 1)
            {
                for (int i = 0; i < ps.Length; i++)
                    ps[i].Kill();
            }
        }

        /// <summary>
        /// Fills every tab in a fixed order, each step in its own try so one failing section logs
        /// its own tag and does not stop the attempts that follow unless KillProc ends the process.
        /// </summary>
        private void ProductDetailForm_Load(object sender, EventArgs e)
        {
            pnlPic.Visible = false;
            try
            {
                Dictionary<string, string> d = new Dictionary<string, string>();
                d.Add("Black", Language.Get("Color.Black", "Black"));
                d.Add("Red", Language.Get("Color.Red", "Red"));
                // The combo box stores the key as value and shows the localized text, so
                // validation later reads "Black" or "Red" through SelectedValue.
                SetComboBoxValue(txtbtnPrintColor, d);

                txtbtnPrintColor.SelectedIndex = 0;
            }
            catch
            { }

            currentProductPrice = null;
            currentProductPriceItem = null;

            // Must run before the shortcut grids below, because in edit mode it sets was to the
            // product Id that ProductsShortcut is queried with.
            try
            {
                initProductBaseInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initProductBaseInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
            try
            {
                initProductTaxInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initProductTaxInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
            try
            {
                initPromotionInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initPromotionInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }

            try
            {
                initPrinterInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initPrinterInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }

            try
            {
                initComboInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initComboInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
            // The price list view is built before initPriceInfo fills it, so both share one guard
            // and one error tag.
            try
            {
                initProductPriceListview();
                initPriceInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initPriceInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }

            try
            {
                initModifierGroupInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initModifierGroupInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
            try
            {
                initOpenItemInfo();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initOpenItemInfo");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
            try
            {
                initRelationProductGroup();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initRelationProductGroup");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
            try
            {
                initProductGroups();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initProductGroups");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }

            try
            {
                DataSet ds = Productshortcut.ProductCategory();
                ProductCategoryGridView.DataSource = ds.Tables["tb"].DefaultView;
                DataSet dstwo = Productshortcut.ProductsShortcut(was);
                ProductsShortcutGridView.DataSource = dstwo.Tables["tb"].DefaultView;
                buttonLeft.Enabled = false;
                buttonRight.Enabled = false;
                buttonEditQuantity.Enabled = false;
                // Without the Enabled permission on "Product" the extra-unit button stays
                // disabled; the shortcut move and quantity buttons start disabled in every case.
                if (!App.HasPermission("Product", PermissionType.Enabled))
                {
                    btnMoreProductUnit.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.ProductsShortcut");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }

            try
            {
                initRelationProduct();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ProductDetailForm_Load.initRelationProduct");
                MessageBox.Show("遇到未知错误！请关闭程序后重新打开，再进行操作！");
                KillProc();
            }
            try
            {
                tabProduct.SelectedIndex = 0;
            }
            catch
            {
            }

            txtProductName.Focus();
            txtProductName.SelectAll();
            txtProductName.SelectionStart = txtProductName.Text.Length;
            txtProductName.SelectAll();

            // Shows 0 when there is no working product; a new product also shows 0 until it is
            // stored.
            Text += "  ID:" + (newProduct == null ? 0 : newProduct.Id);
            lvwComboSelection.SelectedIndexChanged += new EventHandler(lvwComboSelection_SelectedIndexChanged);
            chkCombo.Checked = newProduct.FlagIsCombo;
            chkOpenItem.Checked = newProduct.FlagOpenItem;
            ChkFlagNetShopEnabled.Checked = newProduct.FlagNetShopEnabled;
            chkAllowGift.Checked = newProduct.FlagAllowGift;

            // Places the form against the right edge of the primary screen; DoEvents lets it paint
            // before the slower work below starts.
            Left = Screen.PrimaryScreen.Bounds.Width - Width;
            Application.DoEvents();
            Visible = true;
            Application.DoEvents();
            cmbDefaultOptionCategory.Enabled = chkDisplayOption.Checked;
            // Only an existing product starts the image search at load time; a new product starts
            // it when the name box loses focus.
            if (isEditMode)
            {
                new Thread(SearchPic).Start();
                timer.Start();
                this.InitSpendtime(newProduct.Id);
            }
            // The on-screen keyboard's close and OK buttons reuse the form's own cancel and OK
            // handlers.
            fromKeyBoard1.CloseClick += new EventHandler(btnCancel_Click);
            fromKeyBoard1.OKClick += new EventHandler(btnOK_Click);
            fromKeyBoard1.TextChanged += new EventHandler(fromKeyBoard1_TextChanged);


        }

        /// <summary>
        /// Fills the type, size, unit and option dropdowns, then either copies the stored product's
        /// fields into the controls (edit mode) or sets defaults and proposes the next product
        /// number (new mode).
        /// </summary>
        private void initProductBaseInfo()
        {
            displayCategoryDropdownList();
            displayProductTypeList();
            displayProductSizeList();
            displayProductUnitList();
            displayOptionCategoryDropdownList();

            if (isEditMode)
            {
                try
                {
                    // An out-of-range ComboPriceType would make the index assignment throw; the
                    // empty catch leaves the previous selection instead.
                    if (isComboProduct && cmbComboPriceType.Items.Count > 0)
                    {

                        cmbComboPriceType.SelectedIndex = newProduct.ComboPriceType;
                    }
                }
                catch {  }
                txtProductNumber.Text = newProduct.ProductNumber;
                txtProductName.Text = newProduct.Name;
                txtProduct.Text = newProduct.Name;
                was = newProduct.Id;
                txtSecondName.Text = newProduct.Name2;
                txtKitchenName.Text = newProduct.KitchenPrintName;
                txtProductDescription.Text = newProduct.Description;
                txtProductBarCodeNumber.Text = newProduct.BarCodeNumber;
                txtMaxQtyCustomer.Text = newProduct.MaxQtyCustomer.ToString();
                txtMaxQtyTable.Text = newProduct.MaxQtyTable.ToString();
                txtbtnPrintColor.Text = Language.Get(string.Format("Color.{0}", newProduct.PrintColor), newProduct.PrintColor);
                ckbIsActive.Checked = newProduct.FlagActiveProduct;
                ckbDiscountAllowed.Checked = newProduct.FlagDiscountAllowed;
                ckbAddpricetocombo.Checked = newProduct.FlagAddPriceToCombo;
                ckbModifier.Checked = newProduct.FlagModifier;
                PrintSeparately.Checked = newProduct.FlagPrintSeparately;
                QuantityDisplay.Checked = newProduct.FlagQuantityDisplay;
                BoxProductShortcut.Checked = newProduct.FlagIsShortcut;
                chkAllowGift.Checked = newProduct.FlagAllowGift;
                chkDisplayOption.Checked = newProduct.FlagAutoSetOption;
                chkPrintfollowproduct.Checked = newProduct.FlagPrintToProduct;
                ChkFlagDisableKitchenPrinting.Checked = newProduct.FlagDisableKitchenPrinting;
                chkKitchenTracking.Checked = newProduct.FlagTracking;
                chkFlagQualifyingPrepared.Checked = newProduct.FlagQualifyingPreparedFoodAndBeverage;
                chkFlagCombinationWithQualifying.Checked = newProduct.FlagCombinationWithQualifyingProduct;
                // Loads the product picture from the local Mobile\img\Product\i folder if the file
                // exists; a missing file leaves the picture box unchanged.
                if (newProduct.ImageFile.Length > 0)
                {
                    var imgPath = AppDomain.CurrentDomain.BaseDirectory + @"Mobile\img\Product\i\" + newProduct.ImageFile;
                    if (File.Exists(imgPath))
                    {
                        // FileShare.ReadWrite lets other processes keep writing the file while it
                        // is read here.
                        FileStream fs = File.Open(imgPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        Image img;
                        // Image.FromStream needs its stream for the image's lifetime, so the
                        // picture is copied into a new Bitmap; that lets the source image be
                        // disposed and the stream closed below.
                        using (Image src = Image.FromStream(fs)) img = new Bitmap(src);
                        picImg.Image = img;
                        picImg.SizeMode = PictureBoxSizeMode.StretchImage;
                        picImg.Refresh();
                        fs.Close();
                        fs.Dispose();
                    }
                }
                showRelationProduct(newProduct.Id);
            }
            else
            {
                txtProductNumber.Text = newProduct.ProductNumber;
                ckbIsActive.Checked = true;
                chkAllowGift.Checked = true;
                ckbDiscountAllowed.Checked = true;
                ckbModifier.Checked = false;

                PrintSeparately.Checked = false;
                PrintSeparately.Enabled = true;
                QuantityDisplay.Checked = false;
                BoxProductShortcut.Checked = false;
                txtProduct.Visible = false;


                // Proposes the next number in the category from the stored procedure's maximum; if
                // the connection fails, the box keeps the product's own number set above.
                SqlServer SD = new SqlServer();
                if (SD.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    SD.CmdText = "GetMaxProductNumberByCateID";
                    SD.Param("@ProductCategoryID", productCategory.Id);
                    string num = SD.GetValue();
                    try
                    {
                        // Adds one and pads with zeros to the old length, so "0099" becomes
                        // "0100"; PadLeft never shortens, so "999" becomes "1000".
                        long max = Convert.ToInt64(num) + 1;
                        num = max.ToString().PadLeft(num.Length, '0');
                    }
                    catch
                    {
                        // Any value that does not parse as a long, including an empty result,
                        // falls back to "100".
                        num = "100";
                    }
                    txtProductNumber.Text = num;
                }
            }

            // Set in both modes, so a new product shows the default IsAyce value of a freshly
            // constructed Product.
            ckAyce.Checked = newProduct.IsAyce;

            cbbProductUnitList.Enabled = true;
        }



        private void displayCategoryDropdownList()
        {
            // A product with Id 0 gets the list from fillCategoryDropdownList; any saved product
            // uses fillAllCategoriesDropdownList.
            if (newProduct.Id == 0)
            {
                fillCategoryDropdownList(cbbProductCategoryList);
            }
            else
            {
                fillAllCategoriesDropdownList(cbbProductCategoryList);
            }

            // A new product selects the parent category passed to the constructor, and an existing
            // one selects its stored category.
            if (!isEditMode)
            {
                autoSelectCategory(cbbProductCategoryList, productCategory.Id);
            }
            else
            {
                autoSelectCategory(cbbProductCategoryList, newProduct.ProductCategoryID);
            }
        }

        private void displayOptionCategoryDropdownList()
        {
            fillOptionCategoryDropdownList(cmbDefaultOptionCategory);
            autoSelectOptionCategory(cmbDefaultOptionCategory, newProduct.DefaultOptionCategoryID);
        }




        /// <summary>
        /// New products start on the first size; the list must have at least one entry or setting
        /// index 0 throws.
        /// </summary>
        private void displayProductSizeList()
        {
            fillProductSizeDropdownList(cbbProductSizeList);

            if (isEditMode)
            {
                autoSelectProductSize(cbbProductSizeList, newProduct.ProductSizeID);
            }
            else
            {
                cbbProductSizeList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// New products start on the unit index remembered in App.ProductUnitLastIndex rather than
        /// the first entry.
        /// </summary>
        private void displayProductUnitList()
        {
            fillProductUnitDropdownList(cbbProductUnitList);

            if (isEditMode)
            {
                autoSelectProductUnit(cbbProductUnitList, newProduct.ProductUnitID);

            }
            else
            {
                cbbProductUnitList.SelectedIndex = App.ProductUnitLastIndex;
            }
        }

        /// <summary>
        /// New products start on the first product type, and an existing product selects its stored
        /// type code.
        /// </summary>
        private void displayProductTypeList()
        {
            fillProductTypeDropdownList(cbbProductTypeList);

            if (isEditMode)
            {
                autoSelectProductType(cbbProductTypeList, newProduct.ProductTypeCodeID);
            }
            else
            {
                cbbProductTypeList.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Checks the inputs in order and stops at the first failure, writing the message into the
        /// form's title bar and focusing the offending box; only when every check passes are the
        /// control values copied into fields.
        /// </summary>
        private bool validateInputProductBaseInfo()
        {
            productNumber = txtProductNumber.Text.Trim();
            if (productNumber == string.Empty)
            {
                Text = Language.Get("PleaseFirstInputTheProductNumber", Resources.PleaseFirstInputTheProductNumber);
                txtProductNumber.Focus();
                return false;
            }

            // The number must parse as an unsigned long, so signs, decimals and spaces inside fail
            // while leading zeros such as "0100" pass; the parsed value itself is not kept.
            ulong pd;
            try
            {
                pd = ulong.Parse(productNumber);
            }
            catch
            {
                Text = Language.Get("PleaseInputTheProductNumberIntegerValue", Resources.PleaseInputTheProductNumberIntegerValue);
                txtProductNumber.Focus();
                return false;
            }

            // A matching product blocks a new product outright; while editing, a match is allowed
            // only when it has the same Id as the product being edited.
            Product dup = new Product().GetActiveProductByNumber(productNumber);
            if (isEditMode)
            {
                if (dup != null && dup.Id != newProduct.Id)
                {
                    App.Info("此编码已被产品:" + dup.Name + " 使用！");
                    Text = Language.Get("TheProductWhichHasSameProductNumberExists", Resources.TheProductWhichHasSameProductNumberExists);
                    txtProductNumber.Focus();
                    return false;
                }
            }
            else
            {
                if (dup != null)
                {
                    App.Info("此编码已被产品:" + dup.Name + " 使用！");
                    Text = Language.Get("TheProductWhichHasSameProductNumberExists", Resources.TheProductWhichHasSameProductNumberExists);
                    txtProductNumber.Focus();
                    return false;
                }
            }

            productName = txtProductName.Text.Trim();
            if (productName == string.Empty)
            {
                Text = Language.Get("PleaseFirstInputTheProductName", Resources.PleaseFirstInputTheProductName);
                txtProductName.Focus();
                return false;
            }
            else if (productName.IndexOf("'") != -1)
            {
                Text = Language.Get("ProductNameContainsIllegalCharacter", Resources.ProductNameContainsIllegalCharacter);
                txtProductName.Focus();
                return false;
            }
            else if (txtMaxQtyCustomer.Text.Trim() == "")
            {
                Text = "Please first input product MaxQtyCustomer";
                txtProductName.Focus();
                return false;
            }
            else if (txtMaxQtyTable.Text.Trim() == "")
            {
                Text = "Please first input product MaxQtyTable";
                txtProductName.Focus();
                return false;
            }
            productName2 = txtSecondName.Text.Trim();
            KitchenName = txtKitchenName.Text.Trim();
            productDescription = txtProductDescription.Text.Trim();
            productBarCodeNumber = txtProductBarCodeNumber.Text.Trim();
            // Parses directly into the MaxQtyCustomer and MaxQtyTable fields, so a failed parse
            // can still leave the first value changed.
            if (!decimal.TryParse(txtMaxQtyCustomer.Text, out MaxQtyCustomer) || !decimal.TryParse(txtMaxQtyTable.Text, out MaxQtyTable))
            {
                Text = "Please input numeric MaxQtyCustomer and MaxQtyTable";
                txtMaxQtyCustomer.Focus();
                return false;
            }
            // string.Format turns a null SelectedValue into an empty string instead of throwing.
            productPrintColor = string.Format("{0}", txtbtnPrintColor.SelectedValue);

            // The category is the only dropdown checked for a missing selection before its Id is
            // read.
            if (cbbProductCategoryList.SelectedItem == null)
            {
                Text = "请选择所属分类!";
                cbbProductCategoryList.Focus();
                return false;
            }

            productCategoryId = getSelectedCategory(cbbProductCategoryList).Id;
            productTypeId = getSelectedProductType(cbbProductTypeList).Id;
            productSizeId = getSelectedProductSize(cbbProductSizeList).Id;
            productUnitId = getSelectedProductUnit(cbbProductUnitList).Id;
            // No default option category selected is stored as 0.
            OptionCategoryId = cmbDefaultOptionCategory.SelectedItem != null ? (int)((cmbDefaultOptionCategory.SelectedItem as OptionCategory).OptionCategoryID) : 0;
            productIsActive = ckbIsActive.Checked;
            productIsDiscountAllowed = ckbDiscountAllowed.Checked;
            productIsAddPriceToCombo = ckbAddpricetocombo.Checked;
            newModifierFlag = ckbModifier.Checked;
            FlagPrintSeparately = PrintSeparately.Checked;
            FlagQuantityDisplay = QuantityDisplay.Checked;
            FlagIsShortcut = BoxProductShortcut.Checked;
            FlagDisableKitchenPrinting = ChkFlagDisableKitchenPrinting.Checked;
            FlagTracking = chkKitchenTracking.Checked;
            flagDisplayOption = chkDisplayOption.Checked;
            FlagQualifyingPreparedFoodAndBeverage = chkFlagQualifyingPrepared.Checked;
            FlagCombinationWithQualifyingProduct = chkFlagCombinationWithQualifying.Checked;
            FlagPrintToProduct = chkPrintfollowproduct.Checked;
            return true;
        }


        /// <summary>
        /// Checking the modifier box also checks the no-promotion box; unchecking it leaves that
        /// box as it is.
        /// </summary>
        private void ckbIsModifier_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbModifier.Checked)
            {
                ckNoPromotion.Checked = true;
            }
        }

        private void ckbDiscountAllowed_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mirrors the keyboard's whole current value into the active box, replacing its text
        /// rather than appending.
        /// </summary>
        private void fromKeyBoard1_TextChanged(object sender, EventArgs e)
        {
            if (TextBox_Cur != null)
            {
                TextBox_Cur.Text = fromKeyBoard1.KeyValue;
            }
        }
        /// <summary>
        /// Warns when another product already has this exact trimmed name, then restarts the image
        /// search for the new name.
        /// </summary>
        private void txtProductName_LostFocus(object sender, EventArgs e)
        {
            SqlServer SD = new SqlServer();
            if (!SD.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return;
            // Doubling apostrophes keeps the name a single N'...' literal; the query returns the
            // matching product's category name joined with its product number.
            string productcategory = SD.GetValue("Select top 1 c.ProductCategoryName+N' 编码：'+p.ProductNumber  from dbo.Product p Inner join ProductCategory c on p.ProductCategoryID=c.ProductCategoryID where p.ProductName=N'" + txtProductName.Text.Trim().Replace("'", "''") + "'");
            // An empty result means no product has this name, so the warning colours are cleared.
            if (productcategory.Length > 0)
            {
                this.Text = "此产品名称已存在！分类：" + productcategory;
                label2.BackColor = Color.Red;
                label2.ForeColor = Color.White;
                txtProductName.ForeColor = Color.Red;
            }
            else
            {
                txtProductName.ForeColor = Color.Black;
                label2.BackColor = Color.Empty;
                label2.ForeColor = Color.Black;

            }
            // Each focus loss starts a new search thread and restarts the one-second poll.
            new Thread(SearchPic).Start();
            timer.Start();
        }

        /// <summary>
        /// Stops polling as soon as any result exists, even one with no rows; until then each tick
        /// keeps the picture panel hidden.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (ds != null)
            {
                timer.Stop();
            }

            // A result with rows is kept in btnPicRefresh.Tag so the refresh button can page
            // through it later, and paging restarts from the newest row.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                btnPicRefresh.Tag = ds.Tables[0];
                ImageID = 10000000;
                showImage();
                pnlPic.Visible = true;
            }
            else
            {
                pnlPic.Visible = false;
            }
        }

        /// <summary>
        /// Runs on a worker thread; any exception from the service call is swallowed, which leaves
        /// ds null and the timer polling.
        /// </summary>
        private void SearchPic()
        {
            // Clears the previous result first, so a stale table from an earlier name is not shown
            // by timer_Tick.
            ds = null;
            try
            {
                RegisterService g = new RegisterService();
                ds = g.GetData(Cache.jiami("ValnoLor"),
                                Cache.jiami("[dbo].[SearchImage]"),
                                Cache.jiami("NONText"),
                                Cache.jiami(string.Format("@ProductName={0}@Type=product", txtProductName.Text.Trim())));
            }
            catch
            {


            }
        }

        /// <summary>
        /// Shows up to three rows with an ID below ImageID, newest first, and leaves ImageID at the
        /// last ID shown so the next call continues below it. For IDs 9, 7, 5, 3 the first call
        /// shows 9, 7 and 5 and leaves 5; the next shows only 3 and resets ImageID; the call after
        /// that starts again at 9.
        /// </summary>
        private void showImage()
        {
            try
            {
                DataTable dt = btnPicRefresh.Tag as DataTable;
                // The bound is written inside quotes in the filter expression, and rows are sorted
                // by ID in descending order.
                DataRow[] drs = dt.Select(string.Format("ID<'{0}'", ImageID), "ID DESC");
                if (drs.Length > 0)
                {
                    int.TryParse(drs[0]["ID"].ToString(), out ImageID);
                    pic1.ImageLocation = string.Format("http://images.shop.example/shop/images/Product/i/{0}", drs[0]["ImageFile"]);
                    pic1.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic1.Refresh();
                    pic1.Visible = true;
                }
                else
                {
                    // With nothing left below the bound, ImageID is reset and showImage calls
                    // itself once to start again from the newest rows.
                    pic1.Visible = false;
                    ImageID = 10000000;
                    showImage();
                    return;
                }
                // Each later slot, when filled, moves ImageID further down; a missing second or
                // third row resets it so the next call wraps around to the start.
                if (drs.Length > 1)
                {
                    int.TryParse(drs[1]["ID"].ToString(), out ImageID);
                    pic2.ImageLocation = string.Format("http://images.shop.example/shop/images/Product/i/{0}", drs[1]["ImageFile"]);
                    pic2.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic2.Refresh();
                    pic2.Visible = true;
                }
                else
                {
                    ImageID = 10000000;
                    pic2.Visible = false;
                }
                if (drs.Length > 2)
                {
                    int.TryParse(drs[2]["ID"].ToString(), out ImageID);
                    pic3.ImageLocation = string.Format("http://images.shop.example/shop/images/Product/i/{0}", drs[2]["ImageFile"]);
                    pic3.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic3.Refresh();
                    pic3.Visible = true;
                }
                else
                {
                    ImageID = 10000000;
                    pic3.Visible = false;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows the next three images from the table kept in the button's Tag, wrapping to the
        /// newest once the rows run out.
        /// </summary>
        private void btnPicRefresh_Click(object sender, EventArgs e)
        {
            showImage();
        }

        #endregion Event Handlers
    }
}
