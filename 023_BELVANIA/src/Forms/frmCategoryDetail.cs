/*
 * The form either edits an existing product category or prepares a new sub-category, and it fills
 * a ProductCategory object that NewCategory returns once OK sets DialogResult. On load it copies
 * the category into the controls, proposes the next category code from the largest stored code,
 * and binds a parent list that leaves out the edited category's own subtree. For a category that
 * already has an Id, it reads the supply-time windows from dbo.SupplyTime into three groups of
 * morning, noon and evening combos, and btnOK writes them back. A worker thread runs a remote
 * image search by category name into the shared field ds, while a one-second timer on the UI
 * thread polls ds and shows the results three at a time in pic1 to pic3; clicking one of these
 * makes it the chosen image. An on-screen keyboard writes into whichever text box last set
 * TextBox_cur.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Properties;
using BELVANIA;
using BELVANIA.BridaVo;
using BELVANIA.Data;
using System.IO;
using System.Threading;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The caller chooses the mode at construction. It decides whether the passed category becomes
    /// the parent of a new one or the object being edited, and both Load and btnOK branch on it.
    /// </summary>
    public enum CategoryDetailFormMode
    {
        CreateSubCategory = 0,
        EditCategory = 1
    }
    public partial class frmCategoryDetail : Form
    {
        /// <summary>
        /// Language.Set runs after InitializeComponent, so the controls it works on already exist.
        /// </summary>
        private frmCategoryDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }
        /// <summary>
        /// Polls the field ds, so that UI-thread code can pick up what the SearchPic worker thread
        /// wrote. Its Interval and Tick handler are set near the end of Load.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Null in create mode until btnOK builds a fresh object. In edit mode it is the caller's
        /// own category and is changed in place, so btnOK's assignments alter that same instance.
        /// </summary>
        private ProductCategory newCategory = null;
        private ProductCategory parentCategory = null;
        private CategoryDetailFormMode mode = CategoryDetailFormMode.CreateSubCategory;

        /// <summary>
        /// The mode decides which one of parentCategory and newCategory is set. EditCategory needs
        /// a non-null cat, because Load reads newCategory's fields without a null check. In create
        /// mode cat may be null, and Load then keeps the first parent row.
        /// </summary>
        public frmCategoryDetail(ProductCategory cat, CategoryDetailFormMode mode)
            : this()
        {
            this.mode = mode;

            if (mode == CategoryDetailFormMode.CreateSubCategory)
                this.parentCategory = cat;

            if (mode == CategoryDetailFormMode.EditCategory)
                this.newCategory = cat;
        }

        public ProductCategory NewCategory
        {
            get
            {
                return this.newCategory;
            }
        }
        /// <summary>
        /// Edit mode copies the category into the controls, may propose a code, builds a parent
        /// list without the category's own subtree, and starts an image search. Create mode only
        /// proposes a code and lists all parents. Both paths then set up supply times and wire the
        /// remaining handlers.
        /// </summary>
        private void CategoryDetailForm_Load(object sender, EventArgs e)
        {
            if (this.mode == CategoryDetailFormMode.CreateSubCategory)
            {
                this.Text = Language.Get("CreateCategory", Resources.CreateCategory);
            }

            if (this.mode == CategoryDetailFormMode.EditCategory)
            {
                this.Text = Language.Get("EditCategory", Resources.EditCategory);
                this.tCateNumber.Text = this.newCategory.CateNumber;
                this.txtCategoryName.Text = this.newCategory.Name;
                this.txtCategoryName2.Text = this.newCategory.Name2;
                this.txtCategoryDesc.Text = this.newCategory.Description;
                this.chkIsAyce.Checked = this.newCategory.IsAyce;
                this.chkFlagBeAD.Checked = this.newCategory.FlagBeAD;
                this.chkShowPrice.Checked = this.newCategory.FlagShowPrice;
                this.chkFlagWidthButton.Checked = this.newCategory.FlagWideButton;
                this.chkFlagShowProductGroup.Checked = this.newCategory.FlagShowProductGroup;
                this.ChkFlagHiddenByCustomerInMobile.Checked = this.newCategory.FlagHiddenByCustomerInMobile;
                this.ChkFlagHiddenOptionInMobile.Checked = this.newCategory.FlagHiddenOptionInMobile;
                // ImageFile must not be null here. An empty name skips the preview.
                if (this.newCategory.ImageFile.Length > 0)
                {
                    string path = AppDomain.CurrentDomain.BaseDirectory + @"Mobile\img\Category\i\" + this.newCategory.ImageFile;
                    if (File.Exists(path))
                    {
                        // The image is copied into a new Bitmap so that the stream and the decoded
                        // source can close at the end of the using blocks. An Image made by
                        // FromStream needs its stream to stay open, and the copy leaves the file
                        // free to be replaced by a later save.
                        Image img;
                        using (Stream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (Image src = System.Drawing.Image.FromStream(stream))
                        {
                            img = new Bitmap(src);
                        }

                        picImg.Image = img;
                        picImg.SizeMode = PictureBoxSizeMode.StretchImage;
                        picImg.Refresh();
                    }
                }
                // Only an edited category with no code gets a proposed one. An existing code is
                // kept.
                if (this.newCategory.CateNumber.Length < 1)
                {
                    SqlServer sqlCls = new SqlServer();
                    if (sqlCls.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        sqlCls.CmdText = "select Max(Convert(int,CateNumber)) from dbo.ProductCategory";
                        string cateNumber = sqlCls.GetValue();
                        try
                        {
                            // The next code is one more than the largest numeric code, left-padded
                            // to the length of the returned text; for example, "41" gives "42" and
                            // "9" gives "10". If the value fails to parse or is null, the
                            // resulting exception lands in the catch and "1" is proposed.
                            cateNumber = (Convert.ToInt32(cateNumber) + 1).ToString().PadLeft(cateNumber.Length, '0');
                        }
                        catch
                        {
                            cateNumber = "1";
                        }
                        this.tCateNumber.Text = cateNumber;

                    }
                }


                SqlServer cls = new SqlServer();
                if (cls.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    // Row 0 is a synthetic root with ID 0 and CateNumber '0'. The category being
                    // edited and its sub-categories at every depth are left out, so none of them
                    // can become its parent. Each ID is walked once, so an existing cycle ends.
                    cls.CmdText = string.Format("select ProductCategoryID,ProductCategoryName from (select 0 ProductCategoryID,N'根节点' ProductCategoryName,'0' CateNumber union  select ProductCategoryID,ProductCategoryName,CateNumber from dbo.ProductCategory where FlagBeDeleted=0 and ProductCategoryID<>{0}) d  order by CateNumber", newCategory.Id);
                    DataTable dt = cls.GetTable();
                    // The list grows while the index walks it, which makes this a breadth-first
                    // walk. Editing 5, whose child is 8 and whose grandchild is 11, gives [5, 8,
                    // 11]. The Contains check keeps an ID from being queued twice.
                    List<int> subtree = new List<int> { newCategory.Id };
                    for (int i = 0; i < subtree.Count; i++)
                        foreach (ProductCategory child in ProductCategory.GetCategoriesByParentCategory(subtree[i]))
                            if (!subtree.Contains(child.Id)) subtree.Add(child.Id);
                    // dt.Select() returns a separate array of rows, so rows can be removed from
                    // dt.Rows inside this loop. Removing rows while enumerating dt.Rows itself
                    // would throw.
                    foreach (DataRow row in dt.Select())
                        if (subtree.Contains(Convert.ToInt32(row["ProductCategoryID"]))) dt.Rows.Remove(row);
                    // The current parent is looked up after the subtree rows are removed. A parent
                    // that was removed with the subtree, or that is flagged deleted, is not found,
                    // and the else branch picks the first row.
                    DataRow[] drs = dt.Select("ProductCategoryID='" + NewCategory.ParentCategoryID + "'");
                    this.cmbParent.DataSource = dt;
                    this.cmbParent.ValueMember = "ProductCategoryID";
                    this.cmbParent.DisplayMember = "ProductCategoryName";
                    if (drs.Length > 0)
                    {
                        // Setting Text selects the first item whose display name matches, so the
                        // selection goes by name, not by ID.
                        this.cmbParent.Text = drs[0]["ProductCategoryName"].ToString();
                    }
                    else
                    {
                        this.cmbParent.SelectedIndex = 0;
                    }

                }


                // The worker fills ds with image suggestions for the loaded name, and the timer
                // started next is what shows them. The Tick handler and the Interval are attached
                // at the end of this method, which finishes before the UI thread can handle any
                // tick.
                Thread t = new Thread(new ThreadStart(SearchPic));
                t.Start();
                this.timer.Start();
            }
            else
            {
                // Create mode always proposes a code, using the same next-number rule as edit
                // mode. It lists every non-deleted category, plus the root row, as a possible
                // parent.
                SqlServer sqlCls = new SqlServer();
                if (sqlCls.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    sqlCls.CmdText = "select Max(Convert(int,CateNumber)) from dbo.ProductCategory";
                    string cateNumber = sqlCls.GetValue();
                    try
                    {
                        cateNumber = (Convert.ToInt32(cateNumber) + 1).ToString().PadLeft(cateNumber.Length, '0');
                    }
                    catch
                    {
                        cateNumber = "1";
                    }
                    this.tCateNumber.Text = cateNumber;
                }

                SqlServer cls = new SqlServer();
                if (cls.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    cls.CmdText = "select ProductCategoryID,ProductCategoryName from (select 0 ProductCategoryID,N'根节点' ProductCategoryName,'0' CateNumber union  select ProductCategoryID,ProductCategoryName,CateNumber from dbo.ProductCategory where FlagBeDeleted=0 ) d  order by CateNumber";
                    DataTable dt = cls.GetTable();
                    this.cmbParent.DataSource = dt;
                    this.cmbParent.ValueMember = "ProductCategoryID";
                    this.cmbParent.DisplayMember = "ProductCategoryName";
                    // Index 0 is the default. When a parent category was passed in, the next step
                    // selects it again by its name.
                    this.cmbParent.SelectedIndex = 0;

                    if (mode == CategoryDetailFormMode.CreateSubCategory)
                    {
                        if (this.parentCategory != null)
                        {
                            this.cmbParent.Text = this.parentCategory.Name;
                        }
                    }

                }
            }
            // Runs after both branches, because it depends on whether newCategory is a saved
            // category, and only edit mode provides one.
            initSupplyTime();


            // Each time the name box loses focus, a fresh image search starts for the new name.
            this.txtCategoryName.LostFocus += new EventHandler(this.txtCategoryName_LostFocus);
            timer.Tick += new EventHandler(this.timer_Tick);
            this.timer.Interval = 1000;

            // The keyboard's close and OK buttons act as Cancel and OK for the form. Its text
            // changes are copied into the box that has focus.
            fromKeyBoard1.CloseClick += new EventHandler(this.btnCancel_Click);
            fromKeyBoard1.OKClick += new EventHandler(this.btnOK_Click);
            fromKeyBoard1.TextChanged += new EventHandler(this.fromKeyBoard1_TextChanged);
        }

        /// <summary>
        /// TextBox_cur stays null until one of the three Enter handlers sets it, so keyboard input
        /// before then goes nowhere.
        /// </summary>
        private void fromKeyBoard1_TextChanged(object sender, EventArgs e)
        {
            if (TextBox_cur != null)
            {
                TextBox_cur.Text = fromKeyBoard1.KeyValue;
            }
        }
        /// <summary>
        /// OK needs the Edit permission on "Category". validateUserInput must run before the field
        /// copies, because it sets productCategoryName, which becomes Name. In create mode the new
        /// object is built only here, so NewCategory stays null if the dialog is cancelled.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!App.HasPermission("Category", PermissionType.Edit))
            {
                MessageBox.Show("没有权限修改");
                return;
            }
            if (validateUserInput())
            {
                if (mode == CategoryDetailFormMode.CreateSubCategory)
                {
                    newCategory = new ProductCategory();
                    newCategory.FlagIsDeleted = false;
                }
                newCategory.CateNumber = this.tCateNumber.Text;
                // SelectedValue is the ProductCategoryID column bound in Load. The synthetic root
                // row gives 0.
                newCategory.ParentCategoryID = Convert.ToInt32(this.cmbParent.SelectedValue);
                newCategory.Name = ProductManagement.SqlFormat(productCategoryName);
                newCategory.Name2 = ProductManagement.SqlFormat(this.txtCategoryName2.Text.Trim());
                newCategory.Description = ProductManagement.SqlFormat(txtCategoryDesc.Text);
                newCategory.IsAyce = this.chkIsAyce.Checked;
                newCategory.FlagBeAD = this.chkFlagBeAD.Checked;

                newCategory.FlagShowPrice = this.chkShowPrice.Checked;
                newCategory.FlagWideButton = this.chkFlagWidthButton.Checked;
                newCategory.FlagShowProductGroup = this.chkFlagShowProductGroup.Checked;
                newCategory.FlagHiddenByCustomerInMobile = this.ChkFlagHiddenByCustomerInMobile.Checked;
                newCategory.FlagHiddenOptionInMobile = ChkFlagHiddenOptionInMobile.Checked;

                if (tImg.Text.Trim().Length > 0)
                {
                    string sBaseDir = AppDomain.CurrentDomain.BaseDirectory + @"Mobile\img\Category\";
                    // The preview is disposed first. An image loaded with Image.FromFile in
                    // btnBrowser keeps its file open until it is disposed, which would get in the
                    // way of Utility.SaveImage reading or replacing that file.
                    if (picImg.Image != null)
                    {
                        picImg.Image.Dispose();
                        picImg.Image = null;
                    }
                    int I = tImg.Text.Trim().LastIndexOf(".");
                    // The stored file name is the category Id plus the source extension. For
                    // example, Id 12 with "C:\pics\soup.JPG" becomes "12.JPG". A new category has
                    // no Id yet (0), so its file takes a name of its own.
                    string ImagePath = (newCategory.Id > 0 ? newCategory.Id.ToString() : Guid.NewGuid().ToString("N")) + tImg.Text.Trim().Substring(I);
                    // When the chosen path already is the stored file, nothing is copied and
                    // ImageFile keeps its value. An example is Id 12 with the file
                    // ...\Mobile\img\Category\12.JPG picked directly.
                    if (tImg.Text.Trim() != (sBaseDir + ImagePath))
                    {
                        string tthumbnailFile = "";
                        // The source can be a local path or the web location taken from a
                        // suggestion thumbnail. It is passed to Utility.SaveImage together with
                        // the arguments 500 and 400.
                        Utility.SaveImage(tImg.Text.Trim(), sBaseDir, ImagePath, 500, 400, out tthumbnailFile);
                        newCategory.ImageFile = ImagePath;
                    }
                }
                // saveSupplyTime writes only when the category's Id is above zero.
                saveSupplyTime();
                // Setting DialogResult closes a form shown with ShowDialog, and NewCategory then
                // returns the filled object. This method itself writes no category row to the
                // database.
                this.DialogResult = DialogResult.OK;
            }
        }


        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Wired to the keyboard's close button in Load.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The code must be 1 to 5 characters after trimming. The name must not be empty after
        /// SqlFormat, and it must not match another category found by GetCategory. The method also
        /// stores the formatted name and description in fields as a side effect.
        /// </summary>
        private bool validateUserInput()
        {
            this.productCategoryName = ProductManagement.SqlFormat(txtCategoryName.Text.Trim());
            this.productCategoryDesc = ProductManagement.SqlFormat(txtCategoryDesc.Text.Trim());

            string cateNumber = tCateNumber.Text.Trim();
            if (cateNumber.Length < 1)
            {
                MessageBox.Show(Language.Get("PleaseInputACategoryCode", "Please input the category code."));
                this.tCateNumber.Focus();
                return false;
            }

            if (cateNumber.Length >5)
            {
                MessageBox.Show(Language.Get("Thecategorycodeisnotgreaterthan2digits", "The category code is not greater than 2 digits"));
                this.tCateNumber.Focus();
                return false;
            }

            if (this.productCategoryName == string.Empty)
            {
                MessageBox.Show(Language.Get("PleaseInputACategoryName", Resources.PleaseInputACategoryName));
                this.txtCategoryName.Focus();
                return false;
            }

            ProductCategory existingCat = ProductCategory.GetCategory(productCategoryName);

            // A match with the same Id means the edited category kept its own name, which is
            // allowed. In create mode any match is rejected.
            if (mode == CategoryDetailFormMode.EditCategory)
            {
                if (existingCat != null && existingCat.Id != newCategory.Id)
                {
                    MessageBox.Show(Language.Get("TheSameNameCategoryHasExists", Resources.TheSameNameCategoryHasExists));
                    this.txtCategoryName.Focus();
                    return false;
                }
            }
            else
            {
                if (existingCat != null)
                {
                    MessageBox.Show(Language.Get("TheSameNameCategoryHasExists", Resources.TheSameNameCategoryHasExists));
                    this.txtCategoryName.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// After trimming, text longer than 50 characters is cut to its first 49, so 51 characters
        /// become 49. Assigning Text raises this handler again, which then finds 49 characters and
        /// stops.
        /// </summary>
        private void txtCategoryName_TextChanged(object sender, EventArgs e)
        {
            string tmp = this.txtCategoryName.Text.Trim();

            if (tmp.Length > 50)
            {
                this.txtCategoryName.Text = tmp.Substring(0, 49);
            }
        }

        /// <summary>
        /// Same rule for the description, using 100 and 99.
        /// </summary>
        private void txtCategoryDesc_TextChanged(object sender, EventArgs e)
        {
            string tmp = this.txtCategoryDesc.Text.Trim();

            if (tmp.Length > 100)
            {
                this.txtCategoryDesc.Text = tmp.Substring(0, 99);
            }
        }

        /// <summary>
        /// The file is loaded with Image.FromFile, which holds it open until the image is disposed,
        /// as btnOK, btnDelPic and the next browse do.
        /// </summary>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.tImg.Text = ofd.FileName;
                if (picImg.Image != null)
                {
                    picImg.Image.Dispose();
                    picImg.Image = null;
                }
                picImg.Image = System.Drawing.Image.FromFile(ofd.FileName); ;
                picImg.SizeMode = PictureBoxSizeMode.StretchImage;
                picImg.Refresh();
            }
        }

        /// <summary>
        /// Without a saved category, the box is forced back to unchecked; this raises the handler
        /// once more, which then finds nothing to change. Otherwise the twelve time combos follow
        /// the check state.
        /// </summary>
        private void ChkSupplyTime_CheckedChanged(object sender, EventArgs e)
        {
            if (newCategory == null || newCategory.Id < 1)
            {
                this.ChkSupplyTime.Checked = false;
            }
            else
            {
                this.cmb_moring_from_hour.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_moring_from_minute.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_moring_to_hour.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_moring_to_minute.Enabled = this.ChkSupplyTime.Checked;

                this.cmb_noon_from_hour.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_noon_from_minute.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_noon_to_hour.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_noon_to_minute.Enabled = this.ChkSupplyTime.Checked;

                this.cmb_even_from_hour.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_even_from_minute.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_even_to_hour.Enabled = this.ChkSupplyTime.Checked;
                this.cmb_even_to_minute.Enabled = this.ChkSupplyTime.Checked;
            }
        }
        /// <summary>
        /// For an unsaved category the whole supply-time section is hidden. A saved category gets
        /// the item lists and its stored rows. The to-hour lists stay empty here and are filled by
        /// the from-hour handlers.
        /// </summary>
        void initSupplyTime()
        {
            if (newCategory == null || newCategory.Id < 1)
            {
                this.ChkSupplyTime.Visible = false;
                this.cmb_moring_from_hour.Visible = false;
                this.cmb_moring_from_minute.Visible = false;
                this.cmb_moring_to_hour.Visible = false;
                this.cmb_moring_to_minute.Visible = false;

                this.cmb_noon_from_hour.Visible = false;
                this.cmb_noon_from_minute.Visible = false;
                this.cmb_noon_to_hour.Visible = false;
                this.cmb_noon_to_minute.Visible = false;

                this.cmb_even_from_hour.Visible = false;
                this.cmb_even_from_minute.Visible = false;
                this.cmb_even_to_hour.Visible = false;
                this.cmb_even_to_minute.Visible = false;


                this.lblmoring.Visible = false;
                this.lblnoon.Visible = false;
                this.lbleven.Visible = false;

                this.label2.Visible = false;
                this.label4.Visible = false;
                this.label5.Visible = false;

                this.label8.Visible = false;
                this.label7.Visible = false;
                this.label6.Visible = false;

                this.label9.Visible = false;
                this.label10.Visible = false;
                this.label11.Visible = false;
            }
            else
            {
                DataTable dt = null;
                SqlServer sqlCls = new SqlServer();
                if (sqlCls.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    sqlCls.CmdText = string.Format("select * from dbo.SupplyTime where CateID='{0}'", newCategory.Id);
                    dt = sqlCls.GetTable();
                }

                // The from-hour lists run 0 to 12 for morning, 12 to 18 for noon and 18 to 23 for
                // evening, so hours 12 and 18 belong to two windows each.
                for (int i = 0; i <= 12; i++)
                {
                    this.cmb_moring_from_hour.Items.Add(i.ToString());
                }
                for (int i = 12; i <= 18; i++)
                {
                    this.cmb_noon_from_hour.Items.Add(i.ToString());
                }
                for (int i = 18; i <= 23; i++)
                {
                    this.cmb_even_from_hour.Items.Add(i.ToString());
                }
                // Minutes come in five-minute steps from 0 to 55, and all six minute combos share
                // them.
                int[] minits = new int[] { 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55 };
                foreach (int i in minits)
                {
                    this.cmb_moring_from_minute.Items.Add(i.ToString());
                    this.cmb_moring_to_minute.Items.Add(i.ToString());

                    this.cmb_noon_from_minute.Items.Add(i.ToString());
                    this.cmb_noon_to_minute.Items.Add(i.ToString());

                    this.cmb_even_from_minute.Items.Add(i.ToString());
                    this.cmb_even_to_minute.Items.Add(i.ToString());
                }

                // The combos are disabled here explicitly because Checked may already be false,
                // and then no CheckedChanged event fires to do it.
                if (dt == null || dt.Rows.Count < 1)
                {
                    this.ChkSupplyTime.Checked = false;

                    this.cmb_moring_from_hour.Enabled = false;
                    this.cmb_moring_from_minute.Enabled = false;
                    this.cmb_moring_to_hour.Enabled = false;
                    this.cmb_moring_to_minute.Enabled = false;

                    this.cmb_noon_from_hour.Enabled = false;
                    this.cmb_noon_from_minute.Enabled = false;
                    this.cmb_noon_to_hour.Enabled = false;
                    this.cmb_noon_to_minute.Enabled = false;

                    this.cmb_even_from_hour.Enabled = false;
                    this.cmb_even_from_minute.Enabled = false;
                    this.cmb_even_to_hour.Enabled = false;
                    this.cmb_even_to_minute.Enabled = false;
                }
                else
                {
                    // Setting Checked to true raises CheckedChanged, which enables the twelve
                    // combos, since the category has an Id.
                    this.ChkSupplyTime.Checked = true;
                    DataRow[] drs = dt.Select();
                    for (int i = 0; i < drs.Length; i++)
                    {
                        int fhour = Convert.ToInt32(drs[i]["FormHour"]);
                        int thour = Convert.ToInt32(drs[i]["ToHour"]);

                        int fmin = Convert.ToInt32(drs[i]["FormMinute"]);
                        int tmin = Convert.ToInt32(drs[i]["ToMinute"]);

                        // Each row goes to the first window its hours fit. For example, 9 to 11 is
                        // morning, 12 to 14 is noon, 19 to 22 is evening, and 11 to 13 fits none
                        // and is not shown. A later row for the same window overwrites an earlier
                        // one. The from-hour is set before the to-hour because selecting the
                        // from-hour item runs its SelectedIndexChanged handler, which fills the
                        // list the to-hour assignment picks from.
                        if (fhour < 12 && thour <= 12)
                        {
                            this.cmb_moring_from_hour.Text = fhour.ToString();
                            this.cmb_moring_from_minute.Text = fmin.ToString();

                            this.cmb_moring_to_hour.Text = thour.ToString();
                            this.cmb_moring_to_minute.Text = tmin.ToString();
                        }
                        else if (fhour >= 12 && thour <= 18)
                        {

                            this.cmb_noon_from_hour.Text = fhour.ToString();
                            this.cmb_noon_from_minute.Text = fmin.ToString();

                            this.cmb_noon_to_hour.Text = thour.ToString();
                            this.cmb_noon_to_minute.Text = tmin.ToString();
                        }
                        else if (fhour >= 18 && thour <= 23)
                        {

                            this.cmb_even_from_hour.Text = fhour.ToString();
                            this.cmb_even_from_minute.Text = fmin.ToString();

                            this.cmb_even_to_hour.Text = thour.ToString();
                            this.cmb_even_to_minute.Text = tmin.ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// All rows for the category are deleted first, so an unchecked box clears its windows and
        /// a checked box rewrites them from the combos. A window is inserted only when all four of
        /// its combos have text; for example, a morning with no to-minute is left out.
        /// Convert.ToInt32 throws here on typed text that is not a number.
        /// </summary>
        void saveSupplyTime()
        {

            if (newCategory != null && newCategory.Id > 0)
            {
                SqlServer sqlCls = new SqlServer();
                if (sqlCls.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                {
                    sqlCls.CmdText = string.Format("delete from dbo.SupplyTime where CateID='{0}'", newCategory.Id);
                    sqlCls.Execute();
                    if (!this.ChkSupplyTime.Checked)
                    {
                        return;
                    }

                    string fhour_morning = this.cmb_moring_from_hour.Text;
                    string fmin_morning = this.cmb_moring_from_minute.Text;
                    string thour_morning = this.cmb_moring_to_hour.Text;
                    string tmin_morning = this.cmb_moring_to_minute.Text;

                    string fhour_noon = this.cmb_noon_from_hour.Text;
                    string fmin_noon = this.cmb_noon_from_minute.Text;
                    string thour_noon = this.cmb_noon_to_hour.Text;
                    string tmin_noon = this.cmb_noon_to_minute.Text;

                    string fhour_evening = this.cmb_even_from_hour.Text;
                    string fmin_evening = this.cmb_even_from_minute.Text;
                    string thour_evening = this.cmb_even_to_hour.Text;
                    string tmin_evening = this.cmb_even_to_minute.Text;

                    if (fhour_morning.Length > 0 && fmin_morning.Length > 0 && thour_morning.Length > 0 && tmin_morning.Length > 0)
                    {
                        sqlCls.CmdText = "insert into dbo.SupplyTime(CateID,FormHour,FormMinute,ToHour,ToMinute) values(@CateID,@FormHour,@FormMinute,@ToHour,@ToMinute)";
                        sqlCls.Param("@CateID", newCategory.Id);
                        sqlCls.Param("@FormHour", Convert.ToInt32(fhour_morning));
                        sqlCls.Param("@FormMinute", Convert.ToInt32(fmin_morning));
                        sqlCls.Param("@ToHour", Convert.ToInt32(thour_morning));
                        sqlCls.Param("@ToMinute", Convert.ToInt32(tmin_morning));
                        sqlCls.Execute();
                    }

                    if (fhour_noon.Length > 0 && fmin_noon.Length > 0 && thour_noon.Length > 0 && tmin_noon.Length > 0)
                    {
                        sqlCls.CmdText = "insert into dbo.SupplyTime(CateID,FormHour,FormMinute,ToHour,ToMinute) values(@CateID,@FormHour,@FormMinute,@ToHour,@ToMinute)";
                        sqlCls.Param("@CateID", newCategory.Id);
                        sqlCls.Param("@FormHour", Convert.ToInt32(fhour_noon));
                        sqlCls.Param("@FormMinute", Convert.ToInt32(fmin_noon));
                        sqlCls.Param("@ToHour", Convert.ToInt32(thour_noon));
                        sqlCls.Param("@ToMinute", Convert.ToInt32(tmin_noon));
                        sqlCls.Execute();
                    }
                    if (fhour_evening.Length > 0 && fmin_evening.Length > 0 && thour_evening.Length > 0 && tmin_evening.Length > 0)
                    {
                        sqlCls.CmdText = "insert into dbo.SupplyTime(CateID,FormHour,FormMinute,ToHour,ToMinute) values(@CateID,@FormHour,@FormMinute,@ToHour,@ToMinute)";
                        sqlCls.Param("@CateID", newCategory.Id);
                        sqlCls.Param("@FormHour", Convert.ToInt32(fhour_evening));
                        sqlCls.Param("@FormMinute", Convert.ToInt32(fmin_evening));
                        sqlCls.Param("@ToHour", Convert.ToInt32(thour_evening));
                        sqlCls.Param("@ToMinute", Convert.ToInt32(tmin_evening));
                        sqlCls.Execute();
                    }
                }
            }
        }
        /// <summary>
        /// Choosing a from-hour refills the to-hour list from that hour up to the end of the
        /// window; for example, 9 gives 9, 10, 11 and 12.
        /// </summary>
        private void cmb_moring_from_hour_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmb_moring_to_hour.Items.Clear();
            int fhour = Convert.ToInt32(this.cmb_moring_from_hour.Text);
            for (int i = fhour; i <= 12; i++)
            {
                this.cmb_moring_to_hour.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// Same as the morning handler, ending at 18.
        /// </summary>
        private void cmb_noon_from_hour_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmb_noon_to_hour.Items.Clear();
            int fhour = Convert.ToInt32(this.cmb_noon_from_hour.Text);
            for (int i = fhour; i <= 18; i++)
            {
                this.cmb_noon_to_hour.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// Same as the morning handler, ending at 23.
        /// </summary>
        private void cmb_even_from_hour_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmb_even_to_hour.Items.Clear();
            int fhour = Convert.ToInt32(this.cmb_even_from_hour.Text);
            for (int i = fhour; i <= 23; i++)
            {
                this.cmb_even_to_hour.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// Written by the SearchPic worker and read by timer_Tick on the UI thread. Null means no
        /// result has arrived yet.
        /// </summary>
        private DataSet ds = null;
        private void txtCategoryName_LostFocus(object sender, EventArgs e)
        {
            // Resetting ds before the worker starts makes the timer wait for the new result
            // instead of reusing the last one.
            ds = null;
            Thread t = new Thread(new ThreadStart(SearchPic));
            t.Start();
            this.timer.Start();
        }
        /// <summary>
        /// The timer stops once any result has arrived, even an empty one. While ds stays null it
        /// keeps ticking and hides the panel each time. A non-empty first table is kept in
        /// btnPicRefresh.Tag, and paging starts over from ImageID's start value.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (ds != null)
            {
                timer.Stop();
            }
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
        /// The preview gets its own copy of the thumbnail image. tImg takes the thumbnail's web
        /// location, which btnOK then passes as the source to Utility.SaveImage.
        /// </summary>
        private void pic1_Click(object sender, EventArgs e)
        {
            tImg.Text = pic1.ImageLocation;
            picImg.Image = pic1.Image == null ? null : new Bitmap(pic1.Image);
            picImg.SizeMode = PictureBoxSizeMode.StretchImage;
            picImg.Refresh();
        }

        /// <summary>
        /// Same as pic1_Click, for the second suggestion.
        /// </summary>
        private void pic2_Click(object sender, EventArgs e)
        {
            tImg.Text = pic2.ImageLocation;
            picImg.Image = pic2.Image == null ? null : new Bitmap(pic2.Image);
            picImg.SizeMode = PictureBoxSizeMode.StretchImage;
            picImg.Refresh();
        }

        /// <summary>
        /// Same as pic1_Click, for the third suggestion.
        /// </summary>
        private void pic3_Click(object sender, EventArgs e)
        {
            tImg.Text = pic3.ImageLocation;
            picImg.Image = pic3.Image == null ? null : new Bitmap(pic3.Image);

            picImg.SizeMode = PictureBoxSizeMode.StretchImage;
            picImg.Refresh();
        }

        /// <summary>
        /// Runs on a worker thread. Each request argument goes through Cache.jiami, and the last
        /// one carries the trimmed category name and Type=category. Any exception is swallowed,
        /// which leaves ds null.
        /// </summary>
        private void SearchPic()
        {
            try
            {
                RegisterService reg = new RegisterService();
                ds = reg.GetData(Cache.jiami("ValnoLor"),
                            Cache.jiami("[dbo].[SearchImage]"),
                            Cache.jiami("NONText"),
                            Cache.jiami(string.Format("@ProductName={0}@Type=category", txtCategoryName.Text.Trim())));
            }
            catch
            {
            }
        }

        /// <summary>
        /// The paging cursor for showImage: only rows whose ID is below it are shown. Resetting it
        /// to 10000000 starts over from the highest IDs below that value.
        /// </summary>
        private int ImageID = 10000000;
        /// <summary>
        /// Shows up to three rows whose ID is below ImageID, highest first, and moves ImageID to
        /// the last one shown. With IDs 9, 7, 5, 3 and 1, the first call shows 9, 7 and 5 and
        /// leaves ImageID at 5. The next call shows 3 and 1, hides pic3 and resets the cursor, and
        /// the third call starts again at 9. With no rows below the cursor, it resets and calls
        /// itself to wrap round. The local ds is the table from btnPicRefresh.Tag, not the field.
        /// </summary>
        private void showImage()
        {
            try
            {
                DataTable ds = btnPicRefresh.Tag as DataTable;
                DataRow[] rs = ds.Select(string.Format("ID<'{0}'", ImageID), "ID DESC");
                if (rs.Length > 0)
                {
                    int.TryParse(rs[0]["ID"].ToString(), out ImageID);
                    pic1.ImageLocation = string.Format("http://images.example/shop/images/Category/i/{0}", rs[0]["ImageFile"]);
                    pic1.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic1.Refresh();
                    pic1.Visible = true;
                }
                else
                {
                    pic1.Visible = false;
                    ImageID = 10000000;
                    showImage();
                    return;
                }
                if (rs.Length > 1)
                {
                    int.TryParse(rs[1]["ID"].ToString(), out ImageID);
                    pic2.ImageLocation = string.Format("http://images.example/shop/images/Category/i/{0}", rs[1]["ImageFile"]);
                    pic2.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic2.Refresh();
                    pic2.Visible = true;
                }
                else
                {
                    ImageID = 10000000;
                    pic2.Visible = false;
                }
                if (rs.Length > 2)
                {
                    int.TryParse(rs[2]["ID"].ToString(), out ImageID);
                    pic3.ImageLocation = string.Format("http://images.example/shop/images/Category/i/{0}", rs[2]["ImageFile"]);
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
        /// Each click shows the next page of up to three suggestions.
        /// </summary>
        private void btnPicRefresh_Click(object sender, EventArgs e)
        {
            showImage();
        }
        /// <summary>
        /// Clearing tImg makes btnOK skip the image step. An edited category has its ImageFile
        /// emptied at once; in create mode newCategory is still null at this point.
        /// </summary>
        private void btnDelPic_Click(object sender, EventArgs e)
        {
            tImg.Text = string.Empty;
            if (newCategory != null)
                newCategory.ImageFile = "";
            if (picImg.Image != null)
            {
                picImg.Image.Dispose();
                picImg.Image = null;
            }
        }
        /// <summary>
        /// The box that keyboard input is copied into. Only tCateNumber, txtCategoryName and
        /// txtCategoryDesc set it, each in its Enter handler.
        /// </summary>
        TextBox TextBox_cur = null;
        /// <summary>
        /// TextBox_cur is cleared before KeyValue is loaded, so any keyboard TextChanged raised
        /// during loading writes into no box, not into the box that had focus before. The box is
        /// claimed only after that.
        /// </summary>
        private void tCateNumber_Enter(object sender, EventArgs e)
        {
            TextBox_cur = null;
            this.fromKeyBoard1.KeySource = "text";
            fromKeyBoard1.KeyValue = this.tCateNumber.Text;
            TextBox_cur = tCateNumber;
        }
        /// <summary>
        /// Set by validateUserInput, and btnOK reads it as the new Name.
        /// </summary>
        private string productCategoryName = string.Empty;
        private string productCategoryDesc = string.Empty;
        /// <summary>
        /// Same pattern as tCateNumber_Enter, for the name box.
        /// </summary>
        private void txtCategoryName_Enter(object sender, EventArgs e)
        {
            TextBox_cur = null;
            this.fromKeyBoard1.KeySource = "text";
            fromKeyBoard1.KeyValue = this.txtCategoryName.Text;
            TextBox_cur = txtCategoryName;

        }

        /// <summary>
        /// Same pattern as tCateNumber_Enter, for the description box.
        /// </summary>
        private void txtCategoryDesc_Enter(object sender, EventArgs e)
        {
            TextBox_cur = null;
            this.fromKeyBoard1.KeySource = "text";
            fromKeyBoard1.KeyValue = this.txtCategoryDesc.Text;
            TextBox_cur = txtCategoryDesc;

        }
    }
}
