/*
 * Collects the fields of one promotion in a modal dialog, either blank for a new promotion or
 * prefilled from an existing one passed to the constructor. On load, init fills the promotion-type
 * and discount-type lists, and then either fillPromotionInfo or the default dates prepare the
 * controls. Changing the promotion type or discount type rebuilds the discount list, and choosing
 * a discount shows its value text. On OK, validateInput reads and checks every control into
 * private fields, which btnOK_Click copies onto the Promotion exposed by NewPromotion before
 * closing with DialogResult.OK; nothing is saved here, as the caller persists the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
	public class frmPromotionDetail : System.Windows.Forms.Form
	{
		private TextBox txtPromotionDesc;
		private Label label1;
		private TextBox txtPromotionName;
		private Label label4;
		private ComboBox cbPromotionType;
		private Label label2;
		private Label label3;
		private ComboBox cbDiscount;
		private DateTimePicker dtpToTime;
		private DateTimePicker dtpFromTime;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private DateTimePicker dtpStartDate;
		private DateTimePicker dtpEndDate;
		private Button btnOK;
		private Button btnCancel;
		private Label lblErrMsg;
		private Label label9;
		private ComboBox cbDiscountType;
		private Label label10;
		private TextBox txtDiscountValue;
		private Button btnMorePromotionType;
		/// <summary>
		/// Copies of the validated input, written by validateInput and copied onto newPromotion by
		/// btnOK_Click; they only hold current values after validateInput has returned true.
		/// </summary>
		private string promotionName;
		private string promotionDesc;
		private string sFromTime;
		private string sToTime;
		private int promotionTypeId;
		private int discountId;
		private DateTime startDate;
		private DateTime endDate;

		#region Constructor & Dispose

		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The promotion the dialog writes into: the instance given to the edit constructor, or a
        /// new Promotion created on Load when none was given.
        /// </summary>
        Promotion newPromotion = null;
        /// <summary>
        /// Set only by the edit constructor; it makes the duplicate-name check ignore the
        /// promotion's own Id.
        /// </summary>
        bool isEditMode = false;
        PromotionType selectedPromotionType = null;
        DiscountType selectedDiscountType = null;
        Discount selecctedDiscount = null;
        
		public frmPromotionDetail()
		{				
			InitializeComponent();
			//for Multi-Language
			Language.Set(this);
		}

        /// <summary>
        /// Opens the dialog for editing; the passed object itself receives the edited values when
        /// OK succeeds, so the caller sees the changes through the same reference.
        /// </summary>
        public frmPromotionDetail(Promotion promotion)
            : this()
        {
            this.newPromotion = promotion;
            this.isEditMode = true;
        }
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPromotionDetail));
            this.txtPromotionDesc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPromotionName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbPromotionType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDiscount = new System.Windows.Forms.ComboBox();
            this.dtpToTime = new System.Windows.Forms.DateTimePicker();
            this.dtpFromTime = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbDiscountType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtDiscountValue = new System.Windows.Forms.TextBox();
            this.btnMorePromotionType = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPromotionDesc
            // 
            resources.ApplyResources(this.txtPromotionDesc, "txtPromotionDesc");
            this.txtPromotionDesc.Name = "txtPromotionDesc";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtPromotionName
            // 
            resources.ApplyResources(this.txtPromotionName, "txtPromotionName");
            this.txtPromotionName.Name = "txtPromotionName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbPromotionType
            // 
            this.cbPromotionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPromotionType.FormattingEnabled = true;
            resources.ApplyResources(this.cbPromotionType, "cbPromotionType");
            this.cbPromotionType.Name = "cbPromotionType";
            this.cbPromotionType.SelectedIndexChanged += new System.EventHandler(this.cbPromotionType_SelectedIndexChanged);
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
            // cbDiscount
            // 
            this.cbDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiscount.FormattingEnabled = true;
            resources.ApplyResources(this.cbDiscount, "cbDiscount");
            this.cbDiscount.Name = "cbDiscount";
            this.cbDiscount.SelectedIndexChanged += new System.EventHandler(this.cbDiscount_SelectedIndexChanged);
            // 
            // dtpToTime
            // 
            this.dtpToTime.Checked = false;
            resources.ApplyResources(this.dtpToTime, "dtpToTime");
            this.dtpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToTime.Name = "dtpToTime";
            this.dtpToTime.ShowUpDown = true;
            // 
            // dtpFromTime
            // 
            this.dtpFromTime.Checked = false;
            resources.ApplyResources(this.dtpFromTime, "dtpFromTime");
            this.dtpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromTime.Name = "dtpFromTime";
            this.dtpFromTime.ShowUpDown = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Checked = false;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpStartDate, "dtpStartDate");
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.ShowUpDown = true;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpEndDate, "dtpEndDate");
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.ShowUpDown = true;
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
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbDiscountType
            // 
            this.cbDiscountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiscountType.FormattingEnabled = true;
            resources.ApplyResources(this.cbDiscountType, "cbDiscountType");
            this.cbDiscountType.Name = "cbDiscountType";
            this.cbDiscountType.SelectedIndexChanged += new System.EventHandler(this.cbDiscountType_SelectedIndexChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtDiscountValue
            // 
            resources.ApplyResources(this.txtDiscountValue, "txtDiscountValue");
            this.txtDiscountValue.Name = "txtDiscountValue";
            this.txtDiscountValue.ReadOnly = true;
            // 
            // btnMorePromotionType
            // 
            resources.ApplyResources(this.btnMorePromotionType, "btnMorePromotionType");
            this.btnMorePromotionType.Name = "btnMorePromotionType";
            this.btnMorePromotionType.UseVisualStyleBackColor = true;
            this.btnMorePromotionType.Click += new System.EventHandler(this.btnMorePromotionType_Click);
            // 
            // frmPromotionDetail
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnMorePromotionType);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.dtpToTime);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dtpFromTime);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbDiscountType);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbDiscount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbPromotionType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDiscountValue);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtPromotionDesc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPromotionName);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmPromotionDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PromotionDetailForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Cart item button

        /// <summary>
        /// Read by the caller after ShowDialog returns OK; in add mode it stays null until Load
        /// runs.
        /// </summary>
        public Promotion NewPromotion
        {
            get
            {
                return newPromotion;
            }
        }
		/// <summary>
		/// init must run before fillPromotionInfo, because the prefill selects entries by Id from
		/// the lists that init builds. A new promotion defaults to a start of today, an end one
		/// month later and a daily window from 00:00 to 23:59.
		/// </summary>
		private void PromotionDetailForm_Load(object sender, System.EventArgs e)
		{
		    init();
            if (isEditMode && newPromotion != null)
            {
                fillPromotionInfo(newPromotion);
            }
            else
            {  
                dtpStartDate.Value = DateTime.Today;
                dtpEndDate.Value = DateTime.Today.AddMonths(1);
                dtpFromTime.Value = DateTime.Today;
                dtpToTime.Value = DateTime.Today + new TimeSpan(23, 59, 0);
                newPromotion = new Promotion();                
            }
            
            // Without Create permission the dialog can still be viewed, but OK and the
            // promotion-type editor are disabled, in edit mode as well.
            if (!App.HasPermission("Promotion", PermissionType.Create))
            {
                btnOK.Enabled = false;
                btnMorePromotionType.Enabled = false;
            }
		}

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure validateInput has already shown the message and focused the field, and
            // the dialog stays open.
            if (validateInput())
            {
                newPromotion.Name = promotionName;
                newPromotion.Description = promotionDesc;
                newPromotion.FromTime = sFromTime;
                newPromotion.ToTime = sToTime;
                newPromotion.PromotionTypeID = promotionTypeId;
                newPromotion.DiscountID = discountId;
                newPromotion.StartDate = startDate;
                newPromotion.EndDate = endDate;

                // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }      
        /// <summary>
        /// Rebuilds cbDiscount with the active discounts of the selected discount type, skipping
        /// those flagged deleted. Nothing happens until a promotion type is chosen, and when no
        /// discount type is selected the old discount items are left in place.
        /// </summary>
        private void cbDiscountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDiscountValue.Text = string.Empty;

            PromotionType selectedPromotionType = cbPromotionType.SelectedItem as PromotionType;
            if (selectedPromotionType == null)
                return;

            selectedDiscountType = cbDiscountType.SelectedItem as DiscountType;
            List<Discount> listDiscount = new List<Discount>();
            if (selectedDiscountType != null)
            {
                // Clearing the items also drops the current discount selection, so a previously
                // chosen discount must be picked again.
                cbDiscount.Items.Clear();
                listDiscount = new Discount().GetActiveDiscountsByType(selectedDiscountType);
                foreach (Discount discount in listDiscount)
                {
                    if (discount.FlagIsDeleted)
                        continue;

                    // For promotion type Id 3 only discounts whose DiscountValueTypeID is also 3
                    // are offered; every other promotion type accepts all of them.
                    if (selectedPromotionType.Id == 3)
                    {
                        if (discount.DiscountValueTypeID != 3)
                            continue;
                    }

                    cbDiscount.Items.Add(discount);
                }
            }
        }

        /// <summary>
        /// Shows the chosen discount's DiscountValueDesc in the read-only value box; with no
        /// selection the box keeps its text, which the type handlers clear.
        /// </summary>
        private void cbDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            selecctedDiscount = cbDiscount.SelectedItem as Discount;
            if (selecctedDiscount != null)
                txtDiscountValue.Text = selecctedDiscount.DiscountValueDesc;

        }

        #endregion   

        /// <summary>
        /// Loads both lookup lists once per dialog. Discount types with Id 0 are left out, while
        /// every promotion type returned is added; a null or empty result leaves that combo box
        /// empty.
        /// </summary>
        private void init()
        {
            List<PromotionType> list = PromotionType.GetAll();
             List<DiscountType> listDiscountType = new DiscountType().GetAll();

            if (list != null && list.Count > 0)
            {
                foreach (PromotionType promotion in list)
                {
                    cbPromotionType.Items.Add(promotion);
                }

            }

            if (listDiscountType != null && listDiscountType.Count > 0)
            {
                foreach (DiscountType discountType in listDiscountType)
                {
                    if (discountType.Id != 0)
                        cbDiscountType.Items.Add(discountType);
                }

            }
        }

        /// <summary>
        /// Selecting the promotion type and then the discount type fires their SelectedIndexChanged
        /// handlers, which rebuild cbDiscount. The discount can only be matched by Id after that
        /// rebuild, so these three steps must stay in this order.
        /// </summary>
        private void fillPromotionInfo(Promotion promotion)
        {
            txtPromotionName.Text = promotion.Name;
            txtPromotionDesc.Text = promotion.Description;
            dtpStartDate.Value = promotion.StartDate;
            dtpEndDate.Value = promotion.EndDate;
            dtpFromTime.Value = promotion.FromDateTime;
            dtpToTime.Value = promotion.ToDateTime;

            if (cbPromotionType != null && cbPromotionType.Items != null && cbPromotionType.Items.Count > 0)
            {
                for(int i = 0; i < cbPromotionType.Items.Count; i++)
                {
                    PromotionType promotionType = cbPromotionType.Items[i] as PromotionType;
                    if(promotionType != null && promotionType.Id == promotion.PromotionTypeID)
                    {
                        cbPromotionType.SelectedIndex = i;
                        break;
                    }
                }

                // Pumps pending window messages so that the events raised by the selection are
                // handled before the next step.
                Application.DoEvents();
            }
            if (cbDiscountType != null && cbDiscountType.Items != null && cbDiscountType.Items.Count > 0)
            {
                // The discount type is taken from RelatedDiscount; when that is null no discount
                // type is selected and cbDiscount stays empty, so the discount is not restored
                // either.
                if (promotion.RelatedDiscount != null)
                {
                    int selectedDiscountTypeId = promotion.RelatedDiscount.DiscountTypeID;
                    for (int i = 0; i < cbDiscountType.Items.Count; i++)
                    {
                        DiscountType discountType = cbDiscountType.Items[i] as DiscountType;
                        if (discountType != null && discountType.Id == selectedDiscountTypeId)
                        {
                            cbDiscountType.SelectedIndex = i;
                            break;
                        }
                    }

                    Application.DoEvents();
                }
            }
            if (cbDiscount != null && cbDiscount.Items != null && cbDiscount.Items.Count > 0)
            {
                // A DiscountID of zero or less means there is no discount to preselect.
                if (promotion.DiscountID > 0)
                {
                    for (int i = 0; i < cbDiscount.Items.Count; i++)
                    {
                        Discount discount = cbDiscount.Items[i] as Discount;
                        if (discount != null && discount.Id == promotion.DiscountID)
                        {
                            cbDiscount.SelectedIndex = i;
                            break;
                        }
                    }

                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Checks the controls in a fixed order and stops at the first problem, putting its
        /// localized message in lblErrMsg and focusing the offending control. As it goes, it stores
        /// the trimmed name and description, the selected ids, the dates and the HHmm time strings
        /// in the fields that btnOK_Click reads.
        /// </summary>
        private bool validateInput()
        {
            promotionName = txtPromotionName.Text.Trim();
            if (promotionName == string.Empty)
            {
                lblErrMsg.Text = Language.Get("PleaseInputAPromotionName", Resources.PleaseInputAPromotionName);
                txtPromotionName.Focus();
                return false;
            }

            // A name may match an existing active promotion only when the match is the promotion
            // being edited, compared by Id.
            Promotion promotionByName = Promotion.GetActivePromotionByName(promotionName);
            if (isEditMode)
            {
                if (promotionByName != null && promotionByName.Id != newPromotion.Id)
                {
                    lblErrMsg.Text = Language.Get("TheSameNamePromotionHasExists", Resources.TheSameNamePromotionHasExists);
                    txtPromotionName.Focus();
                    return false;
                }
            }
            else
            {
                if (promotionByName != null)
                {
                    lblErrMsg.Text = Language.Get("TheSameNamePromotionHasExists", Resources.TheSameNamePromotionHasExists); 
                    txtPromotionName.Focus();
                    return false;
                }
            }

            // The description may be empty.
            promotionDesc = txtPromotionDesc.Text.Trim();
            
            if (cbPromotionType.SelectedIndex != -1)
            {
                selectedPromotionType = cbPromotionType.SelectedItem as PromotionType;
                promotionTypeId = selectedPromotionType.Id;
            }
            else
            {
                lblErrMsg.Text = Language.Get("PleaseSelectAPromotionType", Resources.PleaseSelectAPromotionType);
                cbPromotionType.Focus();
                return false;
            }



            if (cbDiscount.SelectedIndex != -1)
            {
                selecctedDiscount = cbDiscount.SelectedItem as Discount;
                discountId = selecctedDiscount.Id;
            }
            else
            {
                lblErrMsg.Text = Language.Get("PleaseSelectADiscount", Resources.PleaseSelectADiscount);
                cbDiscount.Focus();
                return false;
            }

            startDate = dtpStartDate.Value;
            endDate = dtpEndDate.Value;

            // Times are stored as four digits, hours then minutes, both zero-padded: 9:05 gives
            // "0905" and 23:59 gives "2359".
            sFromTime = dtpFromTime.Value.Hour.ToString("00") + dtpFromTime.Value.Minute.ToString("00");
            sToTime = dtpToTime.Value.Hour.ToString("00") + dtpToTime.Value.Minute.ToString("00");

            // Equal start and end dates pass. The time check instead compares the complete
            // DateTime values of the two pickers, so equal values fail, as does a from-value later
            // than the to-value.
            if (startDate > endDate)
            {
                lblErrMsg.Text = Language.Get("StartDateMustBeLessThanEndDate", Resources.StartDateMustBeLessThanEndDate);
                dtpStartDate.Focus();
                return false;
            }
            else if (dtpFromTime.Value >= dtpToTime.Value)
            {
                lblErrMsg.Text = Language.Get("FromTimeMustBeLessThanToTime", Resources.FromTimeMustBeLessThanToTime);
                dtpFromTime.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the promotion-type editor, prefilled with the selected type if there is one, then
        /// reloads the type list from storage after it closes, skipping Id 0. The reload empties
        /// the combo box, so a type must be selected again.
        /// </summary>
        private void btnMorePromotionType_Click(object sender, EventArgs e)
        {
            frmPromotionType frm;
            PromotionType selectedPromotionType = cbPromotionType.SelectedItem as PromotionType;
            if (selectedPromotionType != null)
                frm = new frmPromotionType(selectedPromotionType);
            else
                frm = new frmPromotionType();

            frm.ShowDialog();

            List<PromotionType> listPromotionType = PromotionType.GetAll();
            cbPromotionType.Items.Clear();
            foreach (PromotionType promotionType in listPromotionType)
            {
                if (promotionType.Id != 0)
                    cbPromotionType.Items.Add(promotionType);
            }
        }

        /// <summary>
        /// The shown discount value is cleared here, and the discount list is rebuilt for the
        /// chosen discount type when one is selected.
        /// </summary>
        private void cbPromotionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDiscountValue.Text = string.Empty;
            // The discount filter depends on the promotion type, so the discount-type handler is
            // rerun for the new type.
            cbDiscountType_SelectedIndexChanged(sender, e);
        }
    }
}
