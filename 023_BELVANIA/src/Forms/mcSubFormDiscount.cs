/*
 * Shows every discount in a list view and lets the user add, edit or delete them through the
 * frmDiscountDetail dialog, and toggle the stored FlagPrizeDiscountEnabled setting. Loading, and
 * every successful add, edit or delete, goes through initDiscount, which reloads all discounts and
 * refills the list. Selecting a row sets selectedDiscount, and setDiscountButtonStatus then
 * decides whether Edit and Delete are enabled. The ischange flag is shared by the load handler and
 * the checkbox handler so that setting Checked from code does not save the setting again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public class mcSubFormDiscount : Form
    {
        private GroupBox groupBox1;
        private ListView lvwDiscounts;
        private Button btnNewDiscount;
        private Button btnEditDiscount;
        private Button btnDeleteDiscount;
        private Label label1;
        private Button buttonCancel;
        private CheckBox chkDiscountAuto;
        
        /// <summary>
        /// Replaced with a fresh GetAll result on each initDiscount call.
        /// </summary>
        private List<Discount> discountList = new List<Discount>();
        /// <summary>
        /// Set and cleared only by the list view selection handler and after a delete, and read by
        /// the edit, delete and double-click handlers.
        /// </summary>
        private Discount selectedDiscount = null;        
        private ListViewItem selectedDiscountListViewItem = null;
        /// <summary>
        /// True while code is setting chkDiscountAuto.Checked, so chkDiscountAuto_CheckedChanged
        /// ignores that change.
        /// </summary>
        private bool ischange = false;

        private IContainer components = null;

        public mcSubFormDiscount()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the controls must exist before their text can
            // be set.
            Language.Set(this);
        }

        private void DiscountPromotionForm_Load(object sender, EventArgs e)
        {            
            // Edit and Delete stay disabled until a row is selected and setDiscountButtonStatus
            // allows them.
            btnDeleteDiscount.Enabled = btnEditDiscount.Enabled = false;

            // Without the flag, setting Checked here would raise CheckedChanged and flip the
            // stored setting.
            ischange = true;
            chkDiscountAuto.Checked = AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false);
            ischange = false;

            initDiscount();
        }

        private void initDiscount()
        {
            DiscountManagement.InitDiscountsListView(lvwDiscounts);

            discountList = new Discount().GetAll();
            DiscountManagement.FillDiscountsListview(lvwDiscounts, discountList);

            setDiscountButtonStatus();
        }

        private void setDiscountButtonStatus()
        {
            btnNewDiscount.Enabled = true;

            if (selectedDiscount != null)
            {
                // Edit and Delete share one rule: the user needs Discount Delete permission and
                // the discount must have a positive Id. When nothing is selected, this block is
                // skipped and both buttons keep their current state.
                btnDeleteDiscount.Enabled = btnEditDiscount.Enabled = App.HasPermission("Discount", PermissionType.Delete) && selectedDiscount.Id > 0;
            }
        }

        private void btnNewDiscount_Click(object sender, EventArgs e)
        {
            frmDiscountDetail dialog = new frmDiscountDetail();

            if (dialog.ShowDialog() == DialogResult.OK)
            {                
                Discount discount = dialog.NewDiscount;
                discount.CreateDate = DateTime.Now;
                discount.UpdateDate = DateTime.Now;

                // Insert runs before the reload so the new row appears in the list.
                discount.Insert();                

                initDiscount();
            }
        }

        private void btnDeleteDiscount_Click(object sender, EventArgs e)
        {
            if (selectedDiscount != null)
            {
                if (App.Confirm(Language.Get("ConfirmDeletingTheDiscountItem", Properties.Resources.ConfirmDeletingTheDiscountItem)))
                {
                    // A discount used by a sales order or sales order item is only soft-deleted.
                    // Otherwise its promotions decide the outcome. With no promotions it is
                    // hard-deleted. With promotions but none active it is soft-deleted. With any
                    // active promotion it is kept.
                    List<SalesOrder> sos = new SalesOrder().GetSalesOrders(selectedDiscount);                    

                    if (sos.Count != 0)
                    {
                        selectedDiscount.SoftDelete();
                    }
                    else
                    {
                        List<SalesOrderItem> soiList = new SalesOrderItem().GetSalesOrderItems(selectedDiscount);

                        if (soiList.Count != 0)
                        {
                            selectedDiscount.SoftDelete();
                        }
                        else
                        {
                            List<Promotion> prSSs = Promotion.Get(selectedDiscount);
                            List<Promotion> prTSs = Promotion.GetActivePromotionsByDiscount(selectedDiscount);

                            // For example, 2 promotions, 0 active: the first test fails, the
                            // second passes, and SoftDelete runs.
                            if (prSSs.Count == 0)
                            {
                                selectedDiscount.Delete();
                            }
                            else if(prTSs.Count == 0)
                            {
                                selectedDiscount.SoftDelete();
                            }
                            else
                            {
                                App.Info(Language.Get("CanTDeleteTheDiscountItemWhichIsReferencedByAPromotion", Properties.Resources.CanTDeleteTheDiscountItemWhichIsReferencedByAPromotion));

                                // Returns before the reload, so the list and the current selection
                                // stay unchanged.
                                return;
                            }                            
                        }
                    }
                                      
                    initDiscount();

                    // The reload replaced every row, so the old selection references are dropped.
                    selectedDiscountListViewItem = null;
                    selectedDiscount = null;

                    setDiscountButtonStatus();
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectADiscountItem", Properties.Resources.PleaseFirstSelectADiscountItem));
            }
        }

        private void btnEditDiscount_Click(object sender, EventArgs e)
        {
            if (selectedDiscount != null)
            {
                frmDiscountDetail dialog = new frmDiscountDetail(selectedDiscount);

                if (dialog.ShowDialog() == DialogResult.OK)
                {                    
                    Discount discount = dialog.NewDiscount;
                    discount.UpdateDate = DateTime.Now;

                    discount.Update();

                    initDiscount();
                }
            }
            else
            {
                App.Info(Language.Get("PleaseFirstSelectADiscountItem", Properties.Resources.PleaseFirstSelectADiscountItem));
            }
        }

        private void lvwDiscounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the blue highlight from the previously selected row.
            if (selectedDiscountListViewItem != null)
                selectedDiscountListViewItem.ForeColor = Color.FromName("ControlText");

            if (lvwDiscounts.SelectedItems.Count != 0)
            {
                selectedDiscountListViewItem = lvwDiscounts.SelectedItems[0];
                selectedDiscountListViewItem.ForeColor = Color.Blue;
                // "as" gives null when the Tag holds no Discount, which leaves Edit and Delete
                // unusable.
                selectedDiscount = selectedDiscountListViewItem.Tag as Discount;
            }
            else
            {
                selectedDiscountListViewItem = null;
                selectedDiscount = null;
            }

            setDiscountButtonStatus();
        }

        private void lvwDiscounts_DoubleClick(object sender, EventArgs e)
        {
            // Uses the same permission check as the Edit button, so users without it can't edit by
            // double-clicking.
            if (!App.HasPermission("Discount", PermissionType.Delete))
                return;

            frmDiscountDetail dialog = new frmDiscountDetail(selectedDiscount);

            if (dialog.ShowDialog() == DialogResult.OK)
            {                
                Discount discount = dialog.NewDiscount;
                discount.UpdateDate = DateTime.Now;

                discount.Update();

                initDiscount();
            }

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void chkDiscountAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (ischange)
                return;

            ischange = true;
            // Inverts the stored value, not the checkbox state, so the setting flips on each user
            // click.
            bool op = !AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false);
            new AppConfiguration().Save("FlagPrizeDiscountEnabled", op.ToString());
            // Clears the cached entry so the next GetValue reads the newly saved value.
            Cache.Clear("FlagPrizeDiscountEnabled");
            // Re-syncs the checkbox with the stored value. The flag stops this assignment from
            // re-entering the handler.
            chkDiscountAuto.Checked = AppConfiguration.GetValue("FlagPrizeDiscountEnabled", false);
            ischange = false;
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormDiscount));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEditDiscount = new System.Windows.Forms.Button();
            this.btnDeleteDiscount = new System.Windows.Forms.Button();
            this.btnNewDiscount = new System.Windows.Forms.Button();
            this.lvwDiscounts = new System.Windows.Forms.ListView();
            this.chkDiscountAuto = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkDiscountAuto);
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnEditDiscount);
            this.groupBox1.Controls.Add(this.btnDeleteDiscount);
            this.groupBox1.Controls.Add(this.btnNewDiscount);
            this.groupBox1.Controls.Add(this.lvwDiscounts);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnEditDiscount
            // 
            resources.ApplyResources(this.btnEditDiscount, "btnEditDiscount");
            this.btnEditDiscount.Name = "btnEditDiscount";
            this.btnEditDiscount.UseVisualStyleBackColor = true;
            this.btnEditDiscount.Click += new System.EventHandler(this.btnEditDiscount_Click);
            // 
            // btnDeleteDiscount
            // 
            resources.ApplyResources(this.btnDeleteDiscount, "btnDeleteDiscount");
            this.btnDeleteDiscount.Name = "btnDeleteDiscount";
            this.btnDeleteDiscount.UseVisualStyleBackColor = true;
            this.btnDeleteDiscount.Click += new System.EventHandler(this.btnDeleteDiscount_Click);
            // 
            // btnNewDiscount
            // 
            resources.ApplyResources(this.btnNewDiscount, "btnNewDiscount");
            this.btnNewDiscount.Name = "btnNewDiscount";
            this.btnNewDiscount.UseVisualStyleBackColor = true;
            this.btnNewDiscount.Click += new System.EventHandler(this.btnNewDiscount_Click);
            // 
            // lvwDiscounts
            // 
            resources.ApplyResources(this.lvwDiscounts, "lvwDiscounts");
            this.lvwDiscounts.MultiSelect = false;
            this.lvwDiscounts.Name = "lvwDiscounts";
            this.lvwDiscounts.UseCompatibleStateImageBehavior = false;
            this.lvwDiscounts.SelectedIndexChanged += new System.EventHandler(this.lvwDiscounts_SelectedIndexChanged);
            this.lvwDiscounts.DoubleClick += new System.EventHandler(this.lvwDiscounts_DoubleClick);
            // 
            // chkDiscountAuto
            // 
            resources.ApplyResources(this.chkDiscountAuto, "chkDiscountAuto");
            this.chkDiscountAuto.Name = "chkDiscountAuto";
            this.chkDiscountAuto.UseVisualStyleBackColor = true;
            this.chkDiscountAuto.CheckedChanged += new System.EventHandler(this.chkDiscountAuto_CheckedChanged);
            // 
            // mcSubFormDiscount
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormDiscount";
            this.Load += new System.EventHandler(this.DiscountPromotionForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
