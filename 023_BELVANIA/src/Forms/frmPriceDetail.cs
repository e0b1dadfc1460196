/*
 * A modal dialog that creates or edits one ProductPriceItem: a price for a weekday and price type,
 * with an optional from/to time window. The add-mode constructor starts a fresh item for the given
 * ProductPrice's product, and the edit-mode constructor wraps an existing item. Load fills the
 * weekday and price-type lists before setting any selection. OK runs validateInput, which fills
 * the price and time fields; only after that does btnOK_Click copy them into the item. A caller
 * reads NewProductPriceItem, which returns the item only when the dialog ended with OK.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Business.GiftCardService;

namespace BELVANIA.Forms
{
    public class frmPriceDetail : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblWeek;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbWeekdayList;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.CheckBox ckMultipleTP;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.DateTimePicker dtpFromTime;
        private System.Windows.Forms.DateTimePicker dtpToTime;
        private System.Windows.Forms.ComboBox cmbPriceType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAddPriceType;

        private System.ComponentModel.IContainer components = null;

        private string _ProductName = string.Empty;
        /// <summary>
        /// Set only in add mode. While null, validateInput skips both duplicate checks.
        /// </summary>
        private ProductPrice currentProductPrice = null;
        private ProductPriceItem newProductPriceItem = null;
        private bool isEditMode = false;

        /// <summary>
        /// Time strings in "HHmm" form and the parsed price. validateInput writes them and
        /// btnOK_Click reads them, so they are only valid after a successful validation.
        /// </summary>
        private string fromtime;
        private string totime;
        private decimal price;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriceDetail));
            this.lblWeek = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbWeekdayList = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.ckMultipleTP = new System.Windows.Forms.CheckBox();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.dtpFromTime = new System.Windows.Forms.DateTimePicker();
            this.dtpToTime = new System.Windows.Forms.DateTimePicker();
            this.cmbPriceType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAddPriceType = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWeek
            // 
            resources.ApplyResources(this.lblWeek, "lblWeek");
            this.lblWeek.Name = "lblWeek";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbWeekdayList
            // 
            this.cbWeekdayList.CausesValidation = false;
            this.cbWeekdayList.DisplayMember = "DayName";
            this.cbWeekdayList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbWeekdayList, "cbWeekdayList");
            this.cbWeekdayList.FormattingEnabled = true;
            this.cbWeekdayList.Name = "cbWeekdayList";
            this.cbWeekdayList.ValueMember = "DayID";
            this.cbWeekdayList.SelectedIndexChanged += new System.EventHandler(this.cbWeekdayList_SelectedIndexChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtProductName
            // 
            resources.ApplyResources(this.txtProductName, "txtProductName");
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.ReadOnly = true;
            // 
            // ckMultipleTP
            // 
            resources.ApplyResources(this.ckMultipleTP, "ckMultipleTP");
            this.ckMultipleTP.Name = "ckMultipleTP";
            this.ckMultipleTP.UseVisualStyleBackColor = true;
            this.ckMultipleTP.CheckedChanged += new System.EventHandler(this.ckMultipleTP_CheckedChanged);
            // 
            // txtPrice
            // 
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.Name = "txtPrice";
            // 
            // dtpFromTime
            // 
            this.dtpFromTime.Checked = false;
            resources.ApplyResources(this.dtpFromTime, "dtpFromTime");
            this.dtpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromTime.Name = "dtpFromTime";
            this.dtpFromTime.ShowUpDown = true;
            // 
            // dtpToTime
            // 
            this.dtpToTime.Checked = false;
            resources.ApplyResources(this.dtpToTime, "dtpToTime");
            this.dtpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToTime.Name = "dtpToTime";
            this.dtpToTime.ShowUpDown = true;
            // 
            // cmbPriceType
            // 
            this.cmbPriceType.CausesValidation = false;
            this.cmbPriceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbPriceType, "cmbPriceType");
            this.cmbPriceType.FormattingEnabled = true;
            this.cmbPriceType.Name = "cmbPriceType";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnAddPriceType
            // 
            this.btnAddPriceType.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.btnAddPriceType, "btnAddPriceType");
            this.btnAddPriceType.Name = "btnAddPriceType";
            this.btnAddPriceType.UseVisualStyleBackColor = true;
            this.btnAddPriceType.Click += new System.EventHandler(this.btnAddPriceType_Click);
            // 
            // frmPriceDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnAddPriceType);
            this.Controls.Add(this.cmbPriceType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtpToTime);
            this.Controls.Add(this.dtpFromTime);
            this.Controls.Add(this.ckMultipleTP);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.txtProductName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbWeekdayList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblWeek);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPriceDetail";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProductPriceForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shared by both public constructors. Controls must exist before Language.Set can localize
        /// them.
        /// </summary>
        private frmPriceDetail()
        {
            InitializeComponent();
            Language.Set(this);
        }

        public frmPriceDetail(ProductPrice productPrice, string ProductName) : this()
        {
            currentProductPrice = productPrice;
            // In add mode the item starts empty except for its product, so Load falls back to
            // defaults for every control.
            newProductPriceItem = new ProductPriceItem();
            newProductPriceItem.ProductID = productPrice.RelatedProduct.Id;
            _ProductName = ProductName;
            isEditMode = false;
        }

        /// <summary>
        /// In edit mode currentProductPrice stays null. validateInput then checks only the price
        /// text and the connection.
        /// </summary>
        public frmPriceDetail(ProductPriceItem pPrice, string ProductName) : this()
        {
            newProductPriceItem = pPrice;
            _ProductName = ProductName;
            isEditMode = true;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (validateInput())
            {
                // The weekday is stored as the list position, not the bound WeekDayID. Load and
                // the duplicate check also use positions, so all three stay consistent.
                newProductPriceItem.DayID = cbWeekdayList.SelectedIndex;
                newProductPriceItem.Price = price;

                newProductPriceItem.ProductPriceTypeID = System.Convert.ToInt32(cmbPriceType.SelectedValue);
                // Remembered so the next add-mode dialog preselects the same price type.
                App.ProductPriceTypeLastIndex = cmbPriceType.SelectedIndex;
                if (ckMultipleTP.Checked)
                {
                    newProductPriceItem.FromTime = fromtime;
                    newProductPriceItem.ToTime = totime;
                }
                else
                {
                    newProductPriceItem.FromTime = string.Empty;
                    newProductPriceItem.ToTime = string.Empty;
                }
                // Setting DialogResult closes the modal form; after a failed validation the form
                // stays open.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private bool validateInput()
        {
            // A blank price fails without a message.
            if (txtPrice.Text.Trim().Length < 1)
            {
                return false;
            }

            SqlServer SS = new SqlServer();

            // If the database is unreachable, validation fails without a message.
            if(!SS.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                return false;

            if (currentProductPrice != null)
            {
                for (int i = 0; i < currentProductPrice.Items.Count; i++)
                {
                    // An item is a candidate duplicate when it has the same weekday position and
                    // price type. With the time window off, any such item is rejected whatever its
                    // times. With it on, only an exact from/to match is rejected.
                    if (currentProductPrice.Items[i].DayID == cbWeekdayList.SelectedIndex & currentProductPrice.Items[i].ProductPriceTypeID == System.Convert.ToInt32(cmbPriceType.SelectedValue))
                    {
                        if (ckMultipleTP.Checked)
                        {
                            // Builds zero-padded hour and minute, e.g. 9:05 gives "0905".
                            fromtime = dtpFromTime.Value.Hour.ToString("00") + dtpFromTime.Value.Minute.ToString("00");
                            totime = dtpToTime.Value.Hour.ToString("00") + dtpToTime.Value.Minute.ToString("00");
                            if (currentProductPrice.Items[i].FromTime == fromtime & currentProductPrice.Items[i].ToTime == totime)
                            { App.Info("已有此价格了!"); return false; }
                        }
                        else
                        {
                            App.Info("已有此价格了!"); return false;
                        }
                    }
                }
            }
            // Baseline price to compare against; it stays "0" when no query runs.
            string existingPriceText = "0";

            if (ckMultipleTP.Checked)
            {
                // Whole DateTime values are compared, so equal times are rejected as well as
                // reversed ones.
                if (dtpFromTime.Value >= dtpToTime.Value)
                {
                    App.Info(Language.Get("ToTimeMustBeLargerThanFromTime", BELVANIA.Properties.Resources.ToTimeMustBeLargerThanFromTime));
                    return false;
                }

                fromtime = dtpFromTime.Value.Hour.ToString("00") + dtpFromTime.Value.Minute.ToString("00");
                totime = dtpToTime.Value.Hour.ToString("00") + dtpToTime.Value.Minute.ToString("00");

                if (currentProductPrice != null)
                {
                    // Reads the stored price for the same product, weekday position, type and
                    // exact time window.
                    existingPriceText = SS.GetValue(string.Format("Select Price from ProductPrice where ProductID='{0}' and DayID='{1}' and ProductPriceTypeID='{2}' and FromTime='{3}' and ToTime='{4}' ",
                        currentProductPrice.RelatedProduct.Id, cbWeekdayList.SelectedIndex, System.Convert.ToInt32(cmbPriceType.SelectedValue), fromtime, totime));
                }
            }
            else
            {
                if (currentProductPrice != null)
                {
                    existingPriceText = SS.GetValue(string.Format("Select Price from ProductPrice where ProductID='{0}' and DayID='{1}' and ProductPriceTypeID='{2}' ",
                        currentProductPrice.RelatedProduct.Id, cbWeekdayList.SelectedIndex, System.Convert.ToInt32(cmbPriceType.SelectedValue)));
                }
            }

            decimal ncjg;
            try
            {
                // If the stored text does not parse, the inner catch leaves the baseline at -1.
                ncjg = new decimal(-1);
                try
                {
                    ncjg = System.Convert.ToDecimal(existingPriceText);
                }
                catch
                {
                }
                // Non-numeric input throws here and lands in the outer catch, which shows the
                // "must be a number" message.
                price = System.Convert.ToDecimal(txtPrice.Text.Trim());
                // Values at or above this bound are rejected with a message.
                if(price >= 922337203685477.58m)
                {
                    App.Info(Language.Get("PriceValueIsTooMaximum", BELVANIA.Properties.Resources.PriceValueIsTooMaximum));
                    return false;
                }
                // Entering exactly the price already stored for this slot is rejected; a different
                // price passes.
                if (ncjg == price)
                {
                    App.Info("已有此价格了!");
                    return false;
                }

                return true;
            }
            catch
            {
                App.Info(Language.Get("PriceValueMustBeANumberValue", BELVANIA.Properties.Resources.PriceValueMustBeANumberValue));
                return false;
            }
        }

        private void ProductPriceForm_Load(object sender, System.EventArgs e)
        {
            // Lists are filled first so the SelectedIndex assignments below have items to select.
            fillDayDropdownList(cbWeekdayList);
            fillTypeDropdownList(cmbPriceType);

            // The name comes from the caller if given, otherwise from the attached ProductPrice,
            // otherwise from a product lookup by id.
            if (_ProductName.Length > 0)
            {
                txtProductName.Text = _ProductName;
            }
            else
            {
                if (currentProductPrice != null)
                    txtProductName.Text = currentProductPrice.RelatedProduct.Name;
                else
                {
                    Product p = new Product().Get(newProductPriceItem.ProductID);
                    if (p != null)
                        txtProductName.Text = p.Name;
                }
            }
            
            if (!isEditMode)
            {
                // Add-mode defaults: first weekday, a 00:00–23:59 window that starts disabled, and
                // the last-used price type.
                cbWeekdayList.SelectedIndex = 0;
                ckMultipleTP.Checked = false;
                dtpFromTime.Value = DateTime.Today;
                dtpToTime.Value = DateTime.Today + new TimeSpan(23,59,0);
                cmbPriceType.SelectedIndex = App.ProductPriceTypeLastIndex;
                txtPrice.Focus();
            }
            else
            {
                // The stored DayID is used as a list position, mirroring btnOK_Click.
                cbWeekdayList.SelectedIndex = newProductPriceItem.DayID;
                ckMultipleTP.Checked = newProductPriceItem.MultiplyTimePeriodSupport;
                if (ckMultipleTP.Checked)
                {
                    dtpFromTime.Value = newProductPriceItem.FromDateTime;
                    dtpToTime.Value = newProductPriceItem.ToDateTime;
                }
                else
                {
                    // With no window, both pickers are parked at midnight today and stay disabled.
                    dtpFromTime.Value = DateTime.Today;
                    dtpToTime.Value = DateTime.Today;
                }

                txtPrice.Text = ((double)newProductPriceItem.Price).ToString();
                cbWeekdayList.Focus();
            }
        }

        /// <summary>
        /// Lists days from the WeekDay table ordered by id. These bindings replace the designer's
        /// DisplayMember and ValueMember. With no connection the list stays empty.
        /// </summary>
        private void fillDayDropdownList(System.Windows.Forms.ComboBox cbb)
        {
            SqlServer SS = new SqlServer();
            if (!SS.IsConn(DatabaseHelper.GetDatabaseConnectionString())) return;
            SS.CmdText = "Select WeekDayID,WeekDayName from dbo.[WeekDay] Order By WeekDayID";
            DataTable dt = SS.GetTable();

            cbb.DataSource = dt;
            cbb.DisplayMember = "WeekDayName";
            cbb.ValueMember = "WeekDayID";
        }

        private void fillTypeDropdownList(System.Windows.Forms.ComboBox cbb)
        {
            // Finds the list position of the item's current type by counting non-matching types
            // until the first match. For IDs [3,5,8] and item type 5: 3 mismatches so tmpIndex
            // becomes 1, then 5 matches so selindex is 1. If nothing matches, position 0 is used.
            Dictionary<int,ProductPriceType> types = new ProductPriceItem().GetProductPriceTypesForIC();
            List<ProductPriceType> ptypes = new List<ProductPriceType>();
            int selindex = 0;
            int tmpIndex = 0;
            foreach (ProductPriceType type in types.Values)
            {
                ptypes.Add(type);

                if(selindex == 0 && newProductPriceItem != null)
                {
                    if(type.ProductPriceTypeID != newProductPriceItem.ProductPriceTypeID)
                    {
                        tmpIndex ++;
                    }
                    else
                    {
                        selindex = tmpIndex;
                    }
                }
            }
            
            cmbPriceType.DataSource = ptypes;
            cmbPriceType.DisplayMember = "ProductPriceTypeName";
            cmbPriceType.ValueMember = "ProductPriceTypeID";
            
            if( ptypes.Count > 0)
            {
                cmbPriceType.SelectedIndex = selindex;
            }
            
            cmbPriceType.Update();
            cmbPriceType.Refresh();
        }

        private void ckMultipleTP_CheckedChanged(object sender, EventArgs e)
        {
            // The pickers are editable only while a time window is in use.
            if (ckMultipleTP.Checked)
            {
                dtpToTime.Enabled = dtpFromTime.Enabled = true;
            }
            else
            {
                dtpToTime.Enabled = dtpFromTime.Enabled = false;
            }
        }

        public ProductPriceItem NewProductPriceItem
        {
            get {
                if (DialogResult == DialogResult.OK)
                    return newProductPriceItem;
                else
                    return null;
            }
        }

        private void cbWeekdayList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnAddPriceType_Click(object sender, EventArgs e)
        {
            frmPriceType fpt = new frmPriceType();
            fpt.ShowDialog();

            // Reloads after the type dialog closes so new types appear; the selection is
            // recomputed from the item's type.
            fillTypeDropdownList(cmbPriceType);
        }

        
    }
}
