namespace BELVANIA.Forms
{
    public partial class mcSubFormTax
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mcSubFormTax));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gpTaxGroupDetail = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtExamplePrice = new System.Windows.Forms.TextBox();
            this.btnCalcTotalTax = new System.Windows.Forms.Button();
            this.lvwTaxGroupDetails = new System.Windows.Forms.ListView();
            this.btnEditTaxGroupDetail = new System.Windows.Forms.Button();
            this.btnDeleteTaxGroupDetail = new System.Windows.Forms.Button();
            this.btnNewTaxGroupDetail = new System.Windows.Forms.Button();
            this.btnEditTaxGroup = new System.Windows.Forms.Button();
            this.btnDeleteTaxGroup = new System.Windows.Forms.Button();
            this.lvwTaxGroups = new System.Windows.Forms.ListView();
            this.btnNewTaxGroup = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnEditTaxItem = new System.Windows.Forms.Button();
            this.btnDeleteTaxItem = new System.Windows.Forms.Button();
            this.btnNewTaxItem = new System.Windows.Forms.Button();
            this.cbTaxAuthority = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lvwTaxItems = new System.Windows.Forms.ListView();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gpTaxGroupDetail.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gpTaxGroupDetail);
            this.groupBox3.Controls.Add(this.btnEditTaxGroup);
            this.groupBox3.Controls.Add(this.btnDeleteTaxGroup);
            this.groupBox3.Controls.Add(this.lvwTaxGroups);
            this.groupBox3.Controls.Add(this.btnNewTaxGroup);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // gpTaxGroupDetail
            // 
            this.gpTaxGroupDetail.Controls.Add(this.label1);
            this.gpTaxGroupDetail.Controls.Add(this.label2);
            this.gpTaxGroupDetail.Controls.Add(this.txtExamplePrice);
            this.gpTaxGroupDetail.Controls.Add(this.btnCalcTotalTax);
            this.gpTaxGroupDetail.Controls.Add(this.lvwTaxGroupDetails);
            this.gpTaxGroupDetail.Controls.Add(this.btnEditTaxGroupDetail);
            this.gpTaxGroupDetail.Controls.Add(this.btnDeleteTaxGroupDetail);
            this.gpTaxGroupDetail.Controls.Add(this.btnNewTaxGroupDetail);
            resources.ApplyResources(this.gpTaxGroupDetail, "gpTaxGroupDetail");
            this.gpTaxGroupDetail.Name = "gpTaxGroupDetail";
            this.gpTaxGroupDetail.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtExamplePrice
            // 
            resources.ApplyResources(this.txtExamplePrice, "txtExamplePrice");
            this.txtExamplePrice.Name = "txtExamplePrice";
            // 
            // btnCalcTotalTax
            // 
            resources.ApplyResources(this.btnCalcTotalTax, "btnCalcTotalTax");
            this.btnCalcTotalTax.Name = "btnCalcTotalTax";
            this.btnCalcTotalTax.UseVisualStyleBackColor = true;
            this.btnCalcTotalTax.Click += new System.EventHandler(this.btnCalcTotalTax_Click);
            // 
            // lvwTaxGroupDetails
            // 
            resources.ApplyResources(this.lvwTaxGroupDetails, "lvwTaxGroupDetails");
            this.lvwTaxGroupDetails.MultiSelect = false;
            this.lvwTaxGroupDetails.Name = "lvwTaxGroupDetails";
            this.lvwTaxGroupDetails.UseCompatibleStateImageBehavior = false;
            this.lvwTaxGroupDetails.SelectedIndexChanged += new System.EventHandler(this.lvwTaxGroupDetails_SelectedIndexChanged);
            this.lvwTaxGroupDetails.DoubleClick += new System.EventHandler(this.lvwTaxGroupDetails_DoubleClick);
            // 
            // btnEditTaxGroupDetail
            // 
            resources.ApplyResources(this.btnEditTaxGroupDetail, "btnEditTaxGroupDetail");
            this.btnEditTaxGroupDetail.Name = "btnEditTaxGroupDetail";
            this.btnEditTaxGroupDetail.UseVisualStyleBackColor = true;
            this.btnEditTaxGroupDetail.Click += new System.EventHandler(this.btnEditTaxGroupDetail_Click);
            // 
            // btnDeleteTaxGroupDetail
            // 
            resources.ApplyResources(this.btnDeleteTaxGroupDetail, "btnDeleteTaxGroupDetail");
            this.btnDeleteTaxGroupDetail.Name = "btnDeleteTaxGroupDetail";
            this.btnDeleteTaxGroupDetail.UseVisualStyleBackColor = true;
            this.btnDeleteTaxGroupDetail.Click += new System.EventHandler(this.btnDeleteTaxGroupDetail_Click);
            // 
            // btnNewTaxGroupDetail
            // 
            resources.ApplyResources(this.btnNewTaxGroupDetail, "btnNewTaxGroupDetail");
            this.btnNewTaxGroupDetail.Name = "btnNewTaxGroupDetail";
            this.btnNewTaxGroupDetail.UseVisualStyleBackColor = true;
            this.btnNewTaxGroupDetail.Click += new System.EventHandler(this.btnNewTaxGroupDetail_Click);
            // 
            // btnEditTaxGroup
            // 
            resources.ApplyResources(this.btnEditTaxGroup, "btnEditTaxGroup");
            this.btnEditTaxGroup.Name = "btnEditTaxGroup";
            this.btnEditTaxGroup.UseVisualStyleBackColor = true;
            this.btnEditTaxGroup.Click += new System.EventHandler(this.btnEditTaxGroup_Click);
            // 
            // btnDeleteTaxGroup
            // 
            resources.ApplyResources(this.btnDeleteTaxGroup, "btnDeleteTaxGroup");
            this.btnDeleteTaxGroup.Name = "btnDeleteTaxGroup";
            this.btnDeleteTaxGroup.UseVisualStyleBackColor = true;
            this.btnDeleteTaxGroup.Click += new System.EventHandler(this.btnDeleteTaxGroup_Click);
            // 
            // lvwTaxGroups
            // 
            resources.ApplyResources(this.lvwTaxGroups, "lvwTaxGroups");
            this.lvwTaxGroups.MultiSelect = false;
            this.lvwTaxGroups.Name = "lvwTaxGroups";
            this.lvwTaxGroups.UseCompatibleStateImageBehavior = false;
            this.lvwTaxGroups.SelectedIndexChanged += new System.EventHandler(this.lvwTaxGroups_SelectedIndexChanged);
            this.lvwTaxGroups.DoubleClick += new System.EventHandler(this.lvwTaxGroups_DoubleClick);
            // 
            // btnNewTaxGroup
            // 
            resources.ApplyResources(this.btnNewTaxGroup, "btnNewTaxGroup");
            this.btnNewTaxGroup.Name = "btnNewTaxGroup";
            this.btnNewTaxGroup.UseVisualStyleBackColor = true;
            this.btnNewTaxGroup.Click += new System.EventHandler(this.btnNewTaxGroup_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnEditTaxItem);
            this.groupBox2.Controls.Add(this.btnDeleteTaxItem);
            this.groupBox2.Controls.Add(this.btnNewTaxItem);
            this.groupBox2.Controls.Add(this.cbTaxAuthority);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lvwTaxItems);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnEditTaxItem
            // 
            resources.ApplyResources(this.btnEditTaxItem, "btnEditTaxItem");
            this.btnEditTaxItem.Name = "btnEditTaxItem";
            this.btnEditTaxItem.UseVisualStyleBackColor = true;
            this.btnEditTaxItem.Click += new System.EventHandler(this.btnEditTaxItem_Click);
            // 
            // btnDeleteTaxItem
            // 
            resources.ApplyResources(this.btnDeleteTaxItem, "btnDeleteTaxItem");
            this.btnDeleteTaxItem.Name = "btnDeleteTaxItem";
            this.btnDeleteTaxItem.UseVisualStyleBackColor = true;
            this.btnDeleteTaxItem.Click += new System.EventHandler(this.btnDeleteTaxItem_Click);
            // 
            // btnNewTaxItem
            // 
            resources.ApplyResources(this.btnNewTaxItem, "btnNewTaxItem");
            this.btnNewTaxItem.Name = "btnNewTaxItem";
            this.btnNewTaxItem.UseVisualStyleBackColor = true;
            this.btnNewTaxItem.Click += new System.EventHandler(this.btnNewTaxItem_Click);
            // 
            // cbTaxAuthority
            // 
            this.cbTaxAuthority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaxAuthority.FormattingEnabled = true;
            resources.ApplyResources(this.cbTaxAuthority, "cbTaxAuthority");
            this.cbTaxAuthority.Name = "cbTaxAuthority";
            this.cbTaxAuthority.SelectedIndexChanged += new System.EventHandler(this.cbTaxAuthority_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lvwTaxItems
            // 
            resources.ApplyResources(this.lvwTaxItems, "lvwTaxItems");
            this.lvwTaxItems.MultiSelect = false;
            this.lvwTaxItems.Name = "lvwTaxItems";
            this.lvwTaxItems.UseCompatibleStateImageBehavior = false;
            this.lvwTaxItems.SelectedIndexChanged += new System.EventHandler(this.lvwTaxItems_SelectedIndexChanged);
            this.lvwTaxItems.DoubleClick += new System.EventHandler(this.lvwTaxItems_DoubleClick);
            // 
            // mcSubFormTax
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mcSubFormTax";
            this.Load += new System.EventHandler(this.TaxForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.gpTaxGroupDetail.ResumeLayout(false);
            this.gpTaxGroupDetail.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvwTaxItems;
        private System.Windows.Forms.ListView lvwTaxGroups;
        private System.Windows.Forms.Button btnNewTaxItem;
        private System.Windows.Forms.ComboBox cbTaxAuthority;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnEditTaxItem;
        private System.Windows.Forms.Button btnDeleteTaxItem;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnEditTaxGroup;
        private System.Windows.Forms.Button btnDeleteTaxGroup;
        private System.Windows.Forms.Button btnNewTaxGroup;
        private System.Windows.Forms.Button btnEditTaxGroupDetail;
        private System.Windows.Forms.Button btnDeleteTaxGroupDetail;
        private System.Windows.Forms.Button btnNewTaxGroupDetail;
        private System.Windows.Forms.ListView lvwTaxGroupDetails;
        private System.Windows.Forms.GroupBox gpTaxGroupDetail;
        private System.Windows.Forms.TextBox txtExamplePrice;
        private System.Windows.Forms.Button btnCalcTotalTax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
