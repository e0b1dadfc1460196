/*
 * Manages the list of promotions: the form loads every promotion into a ListView and lets the user
 * add, edit or delete one through frmPromotionDetail. Selecting a row records its Promotion and
 * highlights it, and the Modify permission decides whether the edit and delete buttons are usable.
 * Each successful change is written through the Promotion object (Insert, Update, Delete or
 * SoftDelete) and followed by initPromotion, which reloads the whole list from storage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BELVANIA.Business;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
	/// <summary>
	/// Summary description for mcSubFormPromotion.
	/// </summary>
    public class mcSubFormPromotion : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Rebuilt from Promotion.GetAll on every initPromotion, and the ListView is refilled from
		/// it.
		/// </summary>
		private System.Collections.Generic.List<Promotion> promotionList = new List<Promotion>();
		/// <summary>
		/// The Promotion attached to the selected row, or null; the edit, delete and double-click
		/// actions all act on it.
		/// </summary>
		private Promotion selectedPromotion = null;
		/// <summary>
		/// Kept so that its blue highlight can be reset when another row is selected.
		/// </summary>
		private ListViewItem selectedPromotionListViewItem = null;
		private Label label2;
		private Button btnEditPromotion;
		private Button btnDeletePromotion;
		private Button btnNewPromotion;
		private ListView lvwPromotions;
        private Button buttonCancel;

		#region Constructor & Dispose
		public mcSubFormPromotion()
		{
			//
			// Required for Windows Form Designer support
			//			
			InitializeComponent();

			//for Multi-Language
			Language.Set(this);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormPromotion));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEditPromotion = new System.Windows.Forms.Button();
            this.btnDeletePromotion = new System.Windows.Forms.Button();
            this.btnNewPromotion = new System.Windows.Forms.Button();
            this.lvwPromotions = new System.Windows.Forms.ListView();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnEditPromotion);
            this.groupBox1.Controls.Add(this.btnDeletePromotion);
            this.groupBox1.Controls.Add(this.btnNewPromotion);
            this.groupBox1.Controls.Add(this.lvwPromotions);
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnEditPromotion
            // 
            resources.ApplyResources(this.btnEditPromotion, "btnEditPromotion");
            this.btnEditPromotion.Name = "btnEditPromotion";
            this.btnEditPromotion.UseVisualStyleBackColor = true;
            this.btnEditPromotion.Click += new System.EventHandler(this.btnEditPromotion_Click);
            // 
            // btnDeletePromotion
            // 
            resources.ApplyResources(this.btnDeletePromotion, "btnDeletePromotion");
            this.btnDeletePromotion.Name = "btnDeletePromotion";
            this.btnDeletePromotion.UseVisualStyleBackColor = true;
            this.btnDeletePromotion.Click += new System.EventHandler(this.btnDeletePromotion_Click);
            // 
            // btnNewPromotion
            // 
            resources.ApplyResources(this.btnNewPromotion, "btnNewPromotion");
            this.btnNewPromotion.Name = "btnNewPromotion";
            this.btnNewPromotion.UseVisualStyleBackColor = true;
            this.btnNewPromotion.Click += new System.EventHandler(this.btnNewPromotion_Click);
            // 
            // lvwPromotions
            // 
            resources.ApplyResources(this.lvwPromotions, "lvwPromotions");
            this.lvwPromotions.MultiSelect = false;
            this.lvwPromotions.Name = "lvwPromotions";
            this.lvwPromotions.UseCompatibleStateImageBehavior = false;
            this.lvwPromotions.SelectedIndexChanged += new System.EventHandler(this.lvwPromotions_SelectedIndexChanged);
            this.lvwPromotions.DoubleClick += new System.EventHandler(this.lvwPromotions_DoubleClick);
            // 
            // mcSubFormPromotion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormPromotion";
            this.Load += new System.EventHandler(this.PromotionManagementForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Cart item button
		                  
		private void PromotionManagementForm_Load(object sender, System.EventArgs e)
		{
			initPromotion();
		}

		/// <summary>
		/// Called on load and after every add, edit or delete. It does not change
		/// selectedPromotion, which the delete handler clears itself.
		/// </summary>
		private void initPromotion()
		{
			//initctrl
			DiscountManagement.InitPromotionsListView(lvwPromotions);

			//init list and sel item
			promotionList = Promotion.GetAll();

			DiscountManagement.FillPromotionsListview(lvwPromotions, promotionList);

			// init the button status
			this.setPromotionButtonStatus();

		}

		/// <summary>
		/// New is always enabled. Edit and delete follow the Modify permission only while a
		/// promotion is selected; with none selected they keep whatever state they had.
		/// </summary>
		private void setPromotionButtonStatus()
		{
			btnNewPromotion.Enabled = true;

			if (this.selectedPromotion != null)
			{
				if (App.HasPermission("Promotion", PermissionType.Modify))
				{
					btnDeletePromotion.Enabled = btnEditPromotion.Enabled = true;
				}
				else
				{
					btnDeletePromotion.Enabled = btnEditPromotion.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The dialog only fills in the Promotion; the timestamps and the insert happen here, and
		/// nothing is written when the dialog is cancelled.
		/// </summary>
		private void btnNewPromotion_Click(object sender, System.EventArgs e)
		{
            frmPromotionDetail frmPromotion = new frmPromotionDetail();
			if (frmPromotion.ShowDialog() == DialogResult.OK)
			{
                Promotion newPromotion = frmPromotion.NewPromotion;
				newPromotion.CreateDate = DateTime.Now;
				newPromotion.UpdateDate = DateTime.Now;
				newPromotion.Insert();
				initPromotion();
			}
		}

		private void btnDeletePromotion_Click(object sender, System.EventArgs e)
		{
			if( this.selectedPromotion != null )
			{
				if( App.Confirm(Language.Get("ConfirmDeletingThePromotionItem", Resources.ConfirmDeletingThePromotionItem)) == true )
				{
					// Asks a second time only when active products use the promotion; declining
					// stops before anything is changed.
					List<Product> productList = PromotionProductDetail.GetActiveProducts(selectedPromotion);
					if (productList.Count > 0 && !App.Confirm(Language.Get("ThePromotionHasBeenReferencedBySomeProductTheDeleteOptionWillDeleteTheseReferencesBeSureToDeleteThePromotion", Resources.ThePromotionHasBeenReferencedBySomeProductTheDeleteOptionWillDeleteTheseReferencesBeSureToDeleteThePromotion)))
					{
						return;
					}
					// Every associated product, active or not, is detached before the promotion
					// itself is removed.
					List<Product> associationProducts = PromotionProductDetail.GetProducts(selectedPromotion);
					foreach (Product product in associationProducts)
					{
						PromotionProductDetail.SaveAssociation(product, null);
					}

					//check the sales record first, if has, cannot delete but set invalide
					List<SalesOrderItem> soi_list = new SalesOrderItem().GetSalesOrderItems(selectedPromotion);
					if (soi_list.Count == 0)
					{
						selectedPromotion.Delete();
					}
					else
					{
						selectedPromotion.SoftDelete();
					}

					initPromotion();
					// The selection is cleared after the reload so that no later action targets
					// the removed promotion.
					selectedPromotionListViewItem = null;
					selectedPromotion = null;
					setPromotionButtonStatus();
				}
			}
			else
                App.Info(Language.Get("PleaseFirstSelectAPromotionItem", Resources.PleaseFirstSelectAPromotionItem));
		}

		private void btnEditPromotion_Click(object sender, System.EventArgs e)
		{
			if( this.selectedPromotion != null )
			{
                frmPromotionDetail frmPromotion = new frmPromotionDetail(selectedPromotion);
				if (frmPromotion.ShowDialog() == DialogResult.OK)
				{
                    Promotion newPromotion = frmPromotion.NewPromotion;
					// Repeats the duplicate-name check against storage just before saving; a
					// conflict shows a message and skips Update.
					Promotion relatedPromotion = Promotion.GetActivePromotionByName(newPromotion.Name);
					if(relatedPromotion != null && relatedPromotion.Id != newPromotion.Id)
					{
						App.Info(Language.Get("CanTUpdateThePromotionInfoBecauseSameNamePromotionItemHasExisted", Resources.CanTUpdateThePromotionInfoBecauseSameNamePromotionItemHasExisted));
						return;
					}
					newPromotion.UpdateDate = DateTime.Now;
					newPromotion.Update();
					initPromotion();
				}
			}
			else
                App.Info(Language.Get("PleaseFirstSelectAPromotionItem", Resources.PleaseFirstSelectAPromotionItem));
		}

		private void lvwPromotions_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click is an edit shortcut and is ignored entirely without Modify permission.
			if (!App.HasPermission("Promotion", PermissionType.Modify))
			{
				return;
			}
            frmPromotionDetail frmPromotion = new frmPromotionDetail(selectedPromotion);
			if (frmPromotion.ShowDialog() == DialogResult.OK)
			{
				Promotion newPromotion = frmPromotion.NewPromotion;
                Promotion relatedPromotion = Promotion.GetActivePromotionByName(newPromotion.Name);
				if(relatedPromotion != null && relatedPromotion.Id != newPromotion.Id)
				{
					App.Info(Language.Get("CanTUpdateThePromotionInfoBecauseSameNamePromotionItemHasExisted", Resources.CanTUpdateThePromotionInfoBecauseSameNamePromotionItemHasExisted));
					return;
				}
				newPromotion.UpdateDate = DateTime.Now;
				newPromotion.Update();
				initPromotion();
			}
		}

		private void lvwPromotions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Resets the previously highlighted row to the normal text colour before the new one
            // is marked blue.
            if (selectedPromotionListViewItem != null) selectedPromotionListViewItem.ForeColor = Color.FromName("ControlText");

			if(lvwPromotions.SelectedItems.Count > 0)
			{
				selectedPromotionListViewItem = lvwPromotions.SelectedItems[0];
				selectedPromotionListViewItem.ForeColor = Color.Blue;

				// The Promotion is read from the row's Tag; a row whose Tag holds no Promotion
				// yields null.
				selectedPromotion = selectedPromotionListViewItem.Tag as Promotion;
			}
			else
			{
				selectedPromotionListViewItem = null;
				selectedPromotion = null;
			}

			this.setPromotionButtonStatus();
		}

		#endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        
    }
}
